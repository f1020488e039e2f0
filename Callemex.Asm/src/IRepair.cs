/*
 * Declares the repair operations an implementing class must supply. They fall into ordinary repair
 * registrations and a parallel heavy-repair set, with matching save, list, complete, delete,
 * validate and confirm members. Writes return MsResult, and reads return model objects, lists,
 * DataTable or DataSet, with ids passed as strings. Two members return query text built from an
 * MsQuery, next to the DataSet and list readers that take the same MsQuery.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;
using System.Data.SqlClient;
namespace Callemex.Asm
{
    /// <summary>
    /// 维修维修的所有的业务逻辑操作
    /// </summary>
    public interface IRepair
    {
        #region "IRepair 成员"
        /// <summary>
        /// Takes the asset ids as one string with an eSeparator value and returns the names as a
        /// single string, not as a list.
        /// </summary>
        string GetAstNamesByIds(string assetIds, eSeparator enSeparator);
        MsResult SaveRepairRegInfo(MsRepairReg msRepairReg);
        MsResult SetRepairComplete(string regRecId);
        List<MsRepairReg> GetRepairRegInfoList(MsQuery msQuery);
        MsRepairReg GetRegRepairObject(MsQuery msquery);
        string GetRepairRegAstIds(string regRecId);
        #endregion


        #region "IRepair 成员"
        List<MsRepairReg> GetRepairRegListByAstId(string sAstId);
        MsRepairReg GetRepRegById(string sId);
        MsResult UpdateRepairStatus(string scrapId, string status);
        MsResult UpdateAuditStatus(string idleRecId, string workFlowId);
        MsResult DeleteRepairByFlowId(string workFlowId);
        MsResult DeleteById(string recordId);
        #endregion


        #region IRepair 成员


      string GetRepairAssetsID(string regRecId);

        #endregion

        #region IRepair 成员

        /// <summary>
        /// Returns a string rather than a bool or MsResult, so callers read the outcome of the
        /// status check from text; ValidateHeavyRepairStatus has the same shape for heavy repairs.
        /// </summary>
        string ValidateRepairStatus(string repairIds);

        #endregion

        #region IRepair 成员

        /// <summary>
        /// Takes a DataTable of the same type that GetRepairRegAstIdsRelationDt returns;
        /// ConfirmHeavyRepair and GetHeavyRepairRegAstIdsRelationDt pair up the same way.
        /// </summary>
        MsResult ConfirmRepair(DataTable dtRepair);

        DataTable GetRepairRegAstIdsRelationDt(string repairIds);

        #endregion

        #region IHeavyRepair 成员

        MsResult SaveHeavyRepairInfo(MsHeavyRepair msHeavyRepair);

        List<MsHeavyRepair> GetHeavyRepairInfoList(MsQuery msQuery);

        MsResult SetHeavyComplete(string regRecId);

        MsHeavyRepair GetHeavyRepairObject(string heavyRecId);

        MsResult DeleteHeavyRepair(string heavyRecId);

        string GetHeavyRepairAssetsID(string heavyRecId);

        List<MsHeavyRepair> GetHeavyRepairListByAstId(string sAstId);

        DataTable GetHeavyRepairIdAndAssetsId(string havRepairId);

        MsResult UpdateHeavyRepairAuditStatus(string idleRecId, string workFlowId);

        MsResult DeleteByHeavyRepairId(string recordId);

        DataTable GetHeavyRepairRegAstIdsRelationDt(string repairIds);

        string ValidateHeavyRepairStatus(string repairIds);

        MsResult ConfirmHeavyRepair(DataTable dtRepair);

        MsResult DeleteHeavyRepairByFlowId(string workFlowId);


        #endregion

        #region IRepair 成员


        DataSet GetRepairDetail(MsQuery msQuery);

        DataSet GetHeavyDetail(MsQuery msQuery);

        /// <summary>
        /// Unlike SaveRepairRegInfo, it also needs the user id and the login department id, and it
        /// returns a list of strings instead of an MsResult.
        /// </summary>
        List<string> NewWebRepair(MsRepairReg MsRepairReg, string UserId,string loginDeptId);
        #endregion

        #region IRepair 成员


        /// <summary>
        /// Same arguments as NewWebRepair but with the Eam-prefixed registration type, and the
        /// result comes back as an EamMsResult.
        /// </summary>
        EamMsResult EamNewWebRepair(EamMsRepairReg MsRepairReg, string UserId, string loginDeptId);

        #endregion

        #region IRepair 成员

        DataSet GetRepairReport(string recordId);

        DataSet GetRepairReportForDesign();

        DataSet GetRepairDetailReport(string assetIds, string reportIds);

        DataSet GetRepairDetailReportForDesign();

        #endregion

        #region 取得维修明细报表sql语句
        /// <summary>
        ///   取得维修明细报表sql语句，如果报表明细查看权限受限制时拼出此权限控制条件sql
        /// </summary>
        /// <returns></returns>
        string GetRepairDetailSQL(MsQuery msQuery);

        /// <summary>
        /// 取得维修登记的sql
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        string GetRepairRegInfoListSQL(MsQuery msQuery);
        #endregion
    }
}
