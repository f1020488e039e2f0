/*
 * Declares idle-asset records: save, list, browse, audit by workflow id and a status check. It
 * also covers confirmation from a relation DataTable and deletion by idle id or flow id.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 闲置资产接口
    /// </summary>
    public interface IIdle
    {
        MsResult SaveIdleInfo(MsIdle msIdle);

        List<MsIdle> GetIdleInfoList(MsQuery msQuery);

        string GetIdleAstIds(string RecId);

        MsIdle GetBrowseIdleInfo(string RecId);

        MsResult UpdateAuditStatus(string idleRecId, string workFlowId);

        DataTable GetRelationInfoByIdleIds(string idleId);

        string ValidateIdleStatus(string idleIds);

        /// <summary>
        /// Takes a DataTable; GetRelationInfoByIdleIds is the member here that yields one.
        /// </summary>
        MsResult ConfirmIdle(DataTable dtIdleRelation);

        MsResult DeleteByIdleId(string idleIds);

        MsResult DeleteIdleByFlowId(string workflowId);

        MsIdle GetMsIdleInfobyIdleId(string idleId);

        List<MsIdle> GetAstIdleInfo(string mainAstId);
    }
}
