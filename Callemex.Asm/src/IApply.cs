/*
 * Contract for draw and revert records: lookups, saves, status and workflow updates, deletes,
 * confirmation and report data. Several reads come in two forms, one returning SQL text (such as
 * GetDrawInfoSQL or GetRevertDetailSQL) and one returning data. GetRelationInfoByApplyIds and
 * GetRelationInfoByReturnIds return DataTables, which are the input type of ConfirmApply and
 * ConfirmReturn. The Validate methods return strings, not booleans.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;
using System.Data;

namespace Callemex.Asm
{
    public interface IApply
    {
        /// <summary>
        /// GetDrawAssetIds and GetArrayAstIds take the same drawRecId and both return ids as a
        /// single string, not as a list.
        /// </summary>
        string GetDrawAssetIds(string drawRecId);


        List<MsDraw> GetApplyInfoListForEdit(string drawId);
        List<MsDraw> GetAstDrawInfo(string mainAstId);
        List<MsDraw> GetDrawInfoList(MsQuery msQuery);
        List<MsRevert> GetAstRevInfo(string mainAstId);
        List<MsRevert> GetDrawRevertInfoList(MsQuery msQuery);
        List<MsRevert> GetRevertInfoList(MsQuery msQuery);
        List<MsRevert> GetReturnInfoListForEdit(string returnId);
        string GetArrayAstIds(string drawRecId);
        MsResult UpdateDrawInfo(Callemex.Asm.Message.MsDraw msDrawInfo);
        MsResult DeleteApplyByFlowId(string workFlowId);
        MsResult DeleteById(string recordId);
        MsResult DeleteByRetId(string recordId);
        MsResult DeleteRevertByFlowId(string recordId);
        MsResult UpdateAuditStatus(string flitRecId, string workFlowId);
        MsResult UpdateRetStatus(string flitRecId, string workFlowId);
        MsResult UpdateRegStatus(string applyId, string status);
        System.Data.DataTable GetRelationInfoByApplyIds(string flitIds);
        MsResult ConfirmApply(DataTable dtApplyRelation);
        string ValidateFlitStatus(string applyIds);
        System.Data.DataTable GetRelationInfoByReturnIds(string returnIds);
        MsResult ConfirmReturn(DataTable dtApplyRelation);
        string ValidateReturnStatus(string returnIds);
        MsResult SaveDrawInfo(Callemex.Asm.Message.MsDraw msDrawInfo);
        MsResult SaveRevertInfo(Callemex.Asm.Message.MsRevert msRevert);
        DataSet GetApplyDetail(MsQuery msQuery);
        DataSet GetRevertDetail(MsQuery msQuery);
        /// <summary>
        /// NewWebApply and NewWebAppRevert answer with a list of strings. The Eam forms below take
        /// Eam message types and return an EamMsResult.
        /// </summary>
        List<string> NewWebApply(MsDraw msDrawInfo, string loginUserId);
        List<string> NewWebAppRevert(MsRevert msRevert, string loginUserId,string loginDeptId);
        EamMsResult EamNewWebApply(Callemex.Asm.Message.EamMsDraw msDrawInfo, string loginUserId);
        EamMsResult EamNewWebAppRevert(EamMsRevert msRevert, string loginUserId, string loginDeptId);
        List<MsDraw> GetApplyObject(MsQuery msquery);
        string GetApplyDetailSQL(MsQuery msQuery);
        string GetDrawInfoSQL(MsQuery msQuery);
        List<MsRevert> GetRevertObject(MsQuery msQuery);
        string GetRevertInfoListSQL(MsQuery msQuery); 
        string GetRevertDetailSQL(MsQuery msQuery);
        DataSet GetRevertDataTable(string recordId);
        DataSet GetRevertDetailReport(string assetId,string revertId);
        DataSet GetApplyReport(string recordId);
        /// <summary>
        /// The ForDesign report methods take no arguments, unlike their counterparts, which need a
        /// record id or asset and record ids.
        /// </summary>
        DataSet GetApplyReportForDesign();
        DataSet GetApplyDetailReport(string assetId,string applyId);
        DataSet GetApplyDetailReportForDesign();
        DataSet GetRevertDetailReportForDesign();
        DataSet GetRevertDataTableForDesign();

    }
}
