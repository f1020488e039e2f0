/*
 * Declares asset move records from save through workflow audit and confirmation. It also has
 * queries for per-asset history, detail and report data sets, and the SQL behind some lists. There
 * are several save paths: SaveFlitInfo with an operType, NewWebFlit returning string messages, and
 * EamNewWebFlit using its own Eam message types.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产转移接口
    /// </summary>
    public interface IMove
    {
        /// <summary>
        /// An operType string is also taken by GetAssetInfobeforMove.
        /// </summary>
        MsResult SaveFlitInfo(MsMove msFlit, string operType);

        /// <summary>
        /// Takes a relation DataTable; GetRelationInfoByFlitIds is the member here that returns
        /// one.
        /// </summary>
        MsResult ConfirmFlit(DataTable dtFlitRelation);

        DataTable GetRelationInfoByFlitIds(string flitIds);

        List<MsMove> GetFlitInfoList(MsQuery msQuery);

        List<MsMove> GetFlitInfoListForEdit(MsQuery msQuery);

        List<MsMove> GetNoCountMsFlitList(MsQuery msQuery);

        string GetFlitAssetIds(string flitRecId);

        List<MsMove> GetAstFlitInfo(string mainAstId);

        MsResult UpdateMoveStatus(string moveId, string status);

        MsResult UpdateAuditStatus(string flitRecId, string workFlowId);

        MsResult DeleteMoveByFlowId(string workFlowId);

        /// <summary>
        /// 根据转移编号删除转移记录
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        MsResult DeleteById(string recordId);

        /// <summary>
        /// 获取转移记录状态
        /// </summary>
        /// <param name="flitId"></param>
        /// <returns></returns>
        string ValidateFlitStatus(string flitId);

        DataSet GetAssetInfobeforMove(string operType, MsQuery msAstQuery);

        /// <summary>
        /// 新增转移调拨记录
        /// </summary>
        /// <param name="msFlit"></param>
        /// <param name="loginUserId"></param>
        List<string> NewWebFlit(MsMove msFlit, string loginUserId); 

        /// <summary>
        /// Mirrors NewWebFlit, with EamMsMove in and EamMsResult out instead of a list of strings.
        /// </summary>
        EamMsResult EamNewWebFlit(EamMsMove msFlit, string loginUserId);

        /// <summary>
        /// 获取调拨明细
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        DataSet GetFlitDetail(MsQuery msQuery);

        /// <summary>
        /// 获取报表Table
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        DataSet GetMoveReport(string recordId);

        /// <summary>
        /// 获取报表模版
        /// </summary>
        /// <returns></returns>
        DataSet GetMoveReportForDesign();

        DataSet GetMoveDetailReport(string assetIds, string moveIds);

        DataSet GetMoveDetailReportForDesign();

        /// <summary>
        /// This member and GetMoveInfoListSQL return SQL text rather than data, so the caller runs
        /// the query itself.
        /// </summary>
        string GetMoveDetailSQL(MsQuery msQuery);

 
        #region 资产转移

        List<MsMove> GetMoveObject(MsQuery msquery);

        string GetMoveInfoListSQL(MsQuery msQuery);
        #endregion
    }
}
