/*
 * Declares acceptance records: saving and editing them, and listing them with their revert
 * records. It also ties them to workflow audit by workflow id and confirms them from a relation
 * table.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 验收入库
    /// </summary>
    public interface IChkAccept
    {
        MsResult SaveCheckAcceptInfo(MsChkAccept msChkAcceptInfo);

        List<MsChkAccept> GetChkAcceptInfoList(MsQuery msQuery);

        List<MsRevert> GetChkAcceptRevertInfoList(MsQuery msQuery);

        string GetChkAcceptAssetIds(string ChkAcceptRecId);

        List<MsChkAccept> GetAstChkAcceptInfo(string mainAstId);

        List<MsRevert> GetAstRevInfo(string mainAstId);

        MsResult UpdateChkAcceptStatus(string chkAcceptId, string status);

        MsResult UpdateAuditStatus(string chkAcceptId, string workFlowId);

        MsResult DeleteChkAcceptByFlowId(string workFlowId);

        MsResult DeleteById(string recordId);

        DataTable GetRelationInfoBychkAcceptIds(string ChkAcceptId);

        List<MsChkAccept> GetChkAcceptInfoListForEdit(string ChkAcceptId);

        MsResult UpdateChkAcceptInfo(MsChkAccept MsChkAcceptInfo);

        /// <summary>
        /// Takes a DataTable rather than ids; GetRelationInfoBychkAcceptIds is the member here that
        /// returns one.
        /// </summary>
        MsResult ConfirmChkAccept(DataTable dtChkAcceptRelation);

        /// <summary>
        /// Returns a string, not a bool or MsResult, so the caller interprets the text itself.
        /// </summary>
        string ValidateChkAcceptStatus(string chkAcceptIds);
    }
}
