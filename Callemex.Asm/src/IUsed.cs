/*
 * Declares an internal interface for used records: save, add and update with a LoginUser, lookups
 * by MsQuery, and delete by id, with writes returning MsResult.
 */
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    interface IUsed
    {
        #region IUsed 成员

        MsResult SaveUsedInfo(MsUsed msUsed);

        #endregion

        #region IUsed 成员

        MsResult AddNewUsedInfo(MsUsed msUsed, LoginUser loginUser);


        MsResult UpdateUsedInfo(MsUsed msUsed, LoginUser loginUser);

        string GetAstArrayIdsByUsedId(MsQuery msQuery);

        MsUsed GetUsedInfo(MsQuery msQuery);

        List<MsUsed> GetUsedInfoList(MsQuery msQuery);

        MsResult DeleteUsed(string usedId);
        #endregion
    }
}
