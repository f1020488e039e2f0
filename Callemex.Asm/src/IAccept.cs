/*
 * Contract for acceptance data: contracts with their detail, an acceptance loaded or saved
 * together with temporary asset ids, and an id lookup whose answer comes back inside an MsResult.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;
using System.Data;

namespace Callemex.Asm
{
    public interface IAccept
    {
        List<MsContract> GetContractAndByDetailInfo(string contId);
        DataTable GetAcceptEditObj(MsQuery msquery);
        MsResult SaveAcceptInfo(MsAccept msaccept, string tempAstIds);
        MsAccept GetAcceptInfo(MsQuery msquery);
        MsResult GetAssetIdByTempAstId(MsQuery msquery);
    }
}
