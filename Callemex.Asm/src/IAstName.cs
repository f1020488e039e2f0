/*
 * Contract for self-built asset names, each carried in an MsAssetsName: reading one by sample or
 * by id, querying by condition into DataSets, saving new or changed names through AddNewAstName,
 * and deleting.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using System;
using System.Data;

namespace Callemex.Asm
{
    public interface IAstName
    {
        MsAssetsName GetAstNameMessageDAL(MsAssetsName ms);

        DataSet GetConditionAstNameDAL(MsAssetsName ms);

        //添加或者修改
        MsResult AddNewAstName(Callemex.Asm.Message.MsAssetsName ms);

        MsAssetsName GetAstNameObject(String AstNameId);

        MsResult DeleteAstNameDAL(MsAssetsName ms);

        /// <summary>
        /// 查询常规类自建名称
        /// </summary>
        DataSet GetCSAstNameDAL(MsAssetsName ms);

    }
}
