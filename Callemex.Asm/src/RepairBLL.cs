/*
 * Business layer for ordinary and heavy repair records that forwards nearly every call to an
 * IRepair processor created once in the constructor through Factory.CreateObject. Some methods
 * guard their input first: an empty id or a null entity yields an empty string, null, or an
 * MsResult with resultNum "-999" without reaching the processor. The rest pass arguments straight
 * through, so their empty-input behaviour is the processor's. Release drops the processor, after
 * which any call that gets past its own guard throws NullReferenceException.
 */
using System.Collections.Generic;
using System.Web;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 设备维修保养管理
    /// </summary>
    public class RepairBLL : BaseBLL
    {
        #region 属性区
        /// <summary>
        /// Shared by every method below; set only by the constructor and cleared only by Release.
        /// </summary>
        private IRepair assetProcessor = null;
        #endregion
        #region 框架生成区，请不要修改此区任何代码。
        public RepairBLL()
        {
            string dllName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.Repair";
            // The explicit cast throws InvalidCastException if the created object does not
            // implement IRepair.
            assetProcessor = (IRepair)Factory.CreateObject(dllName, className, ImportComponentType.DotNetDll);
        }
        public void Release()
        {
            // No reload exists, so the instance is unusable for forwarding calls after this.
            assetProcessor = null;
        }
        public string GetAstNamesByIds(string assetIds, eSeparator enSeparator)
        {
            string strReultAssetName = "";
            // Null or empty assetIds returns "" without a processor call; otherwise the
            // processor's string is returned unchanged, including a null one.
            if (string.IsNullOrEmpty(assetIds))
                return strReultAssetName;
            strReultAssetName = assetProcessor.GetAstNamesByIds(assetIds, enSeparator);
            return strReultAssetName;
        }
        #endregion
        #region  维修申请相关操作方法
        /// <summary>
        /// 返回处理状态项集合
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetRepDealDictItems()
        {
            // A new list is built on every call, in a fixed order with the "全部" entry first: label
            // "全部" with "2", "待维修" with "0", "已维修" with "1".
            List<DictLib> list = new List<DictLib>();
            DictLib entity = new DictLib("全部", "2");
            list.Add(entity);
            entity = new DictLib("待维修", "0");
            list.Add(entity);
            entity = new DictLib("已维修", "1");
            list.Add(entity);
            return list;
        }
        /// <summary>
        /// 保存维修申请信息
        /// </summary>
        /// <param name="msRepairReg"></param>
        /// <returns></returns>
        public MsResult SaveRepairRegInfo(MsRepairReg msRepairReg)
        {
            MsResult msResult = new MsResult();
            // A null entity returns resultNum "-999" with a missing-parameter message instead of
            // calling the processor. SaveHeavyRepairInfo, SetRepairComplete, SetHeavyComplete,
            // DeleteRegRepair and DeleteHeavyRepair use the same code and text.
            if (null == msRepairReg)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SaveRepairRegInfo(msRepairReg);
            return msResult;
        }
        /// <summary>
        /// 根据ID查找MsRepairReg实体对象
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public MsRepairReg GetRegRepairObject(MsQuery msquery)
        {
            MsRepairReg msRepairReg = null;
            // Only queryText is checked: empty text returns null, and a null msquery throws
            // NullReferenceException on this line.
            if (string.IsNullOrEmpty(msquery.queryText))
                return msRepairReg;
            msRepairReg = assetProcessor.GetRegRepairObject(msquery);
            return msRepairReg;
        }
        /// <summary>
        /// 设置维修已经完成
        /// </summary>
        /// <param name="regRecId"></param>
        /// <returns></returns>
        public MsResult SetRepairComplete(string regRecId)
        {
            MsResult msResult = new MsResult();
            // Empty or null id gives the "-999" result; any other string, even whitespace, goes to
            // the processor.
            if (string.IsNullOrEmpty(regRecId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SetRepairComplete(regRecId);
            return msResult;
        }
        /// <summary>
        /// 根据条件查询维修申请信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRepairReg> GetRepairRegInfoList(MsQuery msQuery)
        {
            // No guard, so a null or empty query is handled entirely by the processor.
            return assetProcessor.GetRepairRegInfoList(msQuery);
        }
        /// <summary>
        /// 获取设备ID串
        /// </summary>
        /// <param name="regRecId"></param>
        /// <returns></returns>
        public string GetRepairRegAstIds(string regRecId)
        {
            string strResult = "";
            // Empty or null id returns "" rather than null, so callers can test with
            // string.IsNullOrEmpty either way.
            if (string.IsNullOrEmpty(regRecId))
                return strResult;
            strResult = assetProcessor.GetRepairRegAstIds(regRecId);
            return strResult;
        }
        /// <summary>
        /// 获取维修申请列表
        /// </summary>
        /// <param name="sAstId"></param>
        /// <returns></returns>
        public List<MsRepairReg> GetRepairRegListByAstId(string sAstId)
        {
            // Unguarded, unlike GetRepairRegAstIds: an empty sAstId is passed to the processor.
            return assetProcessor.GetRepairRegListByAstId(sAstId);
        }
        /// <summary>
        /// 根据维修申请ID获取维修申请实体
        /// </summary>
        /// <param name="sId"></param>
        /// <returns></returns>
        public MsRepairReg GetRepRegById(string sId)
        {
            return assetProcessor.GetRepRegById(sId);
        }
        /// <summary>
        /// 更新维修状态
        /// </summary>
        /// <param name="repairId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateRepairStatus(string repairId, string status)
        {
            // A null returned by the server reaches the caller.
            return assetProcessor.UpdateRepairStatus(repairId, status);
        }
        /// <summary>
        /// 更新工作流程中状态和批复工作流ID
        /// </summary>
        /// <param name="idleRecId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string idleRecId, string workFlowId)
        {
            // Arguments are forwarded in the same order, with idleRecId as the first.
            return assetProcessor.UpdateAuditStatus(idleRecId, workFlowId);
        }
        /// <summary>
        /// 根据流程ID批量删除并保留上一流程
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteRepairByFlowId(string workFlowId)
        {
            return assetProcessor.DeleteRepairByFlowId(workFlowId);
        }
        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            // Unguarded delete; DeleteRegRepair calls the same processor method but first rejects
            // an empty id with "-999".
            return assetProcessor.DeleteById(recordId);
        }
        /// <summary>
        /// 通过申请单号获得设备ID
        /// </summary>
        /// <param name="regRecId"></param>
        /// <returns></returns>
        public string GetRepairAssetsID(string regRecId)
        {
            // Same guard as GetRepairRegAstIds, but it calls the processor's GetRepairAssetsID
            // instead.
            string strResult = "";
            if (string.IsNullOrEmpty(regRecId))
                return strResult;
            strResult = assetProcessor.GetRepairAssetsID(regRecId);
            return strResult;
        }
        /// <summary>
        /// 根据ID删除维修申请信息
        /// </summary>
        /// <param name="recId"></param>
        /// <returns></returns>
        public MsResult DeleteRegRepair(string recId)
        {
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(recId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // Delegates to the same processor DeleteById that the public DeleteById uses, so both
            // remove records the same way once the id is non-empty.
            msResult = assetProcessor.DeleteById(recId);
            return msResult;
        }
        /// <summary>
        /// 验证维修状态
        /// </summary>
        /// <param name="repairIds"></param>
        /// <returns></returns>
        public string ValidateRepairStatus(string repairIds)
        {
            // The processor's string is returned unchanged, with no local interpretation.
            return assetProcessor.ValidateRepairStatus(repairIds);
        }
        public DataTable GetRepairRegAstIdsRelationDt(string repairIds)
        {
            // Ordinary-repair counterpart of GetHeavyRepairRegAstIdsRelationDt; ids go to the
            // processor unchecked.
            return assetProcessor.GetRepairRegAstIdsRelationDt(repairIds);
        }
        /// <summary>
        /// 循环完成多记录的维修确认
        /// </summary>
        /// <param name="dtRepair"></param>
        /// <returns></returns>
        public MsResult ConfirmRepair(System.Data.DataTable dtRepair)
        {
            // The whole table goes to the processor in one call, so nothing happens row by row
            // here.
            return assetProcessor.ConfirmRepair(dtRepair);
        }

        #endregion
        #region 重大维修维护相关
        /// <summary>
        /// 保存重大维修记录
        /// </summary>
        /// <param name="msHeavyRepair"></param>
        /// <returns></returns>
        public MsResult SaveHeavyRepairInfo(MsHeavyRepair msHeavyRepair)
        {
            MsResult msResult = new MsResult();
            // Same null guard and "-999" result as SaveRepairRegInfo, applied to heavy-repair
            // entities.
            if (null == msHeavyRepair)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SaveHeavyRepairInfo(msHeavyRepair);
            return msResult;
        }
        /// <summary>
        /// 根据条件查询重大维修记录
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsHeavyRepair> GetHeavyRepairInfoList(MsQuery msQuery)
        {
            // No guard; the list returned is whatever the processor produces.
            return assetProcessor.GetHeavyRepairInfoList(msQuery);
        }
        /// <summary>
        /// 根据ID查找MsHeavyRepair实体对象
        /// </summary>
        /// <param name="heavyId"></param>
        /// <returns></returns>
        public MsHeavyRepair GetHeavyRepairObject(string heavyId)
        {
            MsHeavyRepair msHeavyRepair = null;
            // Empty or null heavyId returns null without a processor call, so callers must
            // null-check.
            if (string.IsNullOrEmpty(heavyId))
                return msHeavyRepair;
            msHeavyRepair = assetProcessor.GetHeavyRepairObject(heavyId);
            return msHeavyRepair;
        }
        /// <summary>
        /// 设置维修已经完成
        /// </summary>
        /// <param name="regRecId"></param>
        /// <returns></returns>
        public MsResult SetHeavyComplete(string regRecId)
        {
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(regRecId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // Calls SetHeavyComplete, not the ordinary SetRepairComplete, after the same guard.
            msResult = assetProcessor.SetHeavyComplete(regRecId);
            return msResult;
        }
        /// <summary>
        /// 根据ID删除重大维修申请信息
        /// </summary>
        /// <param name="heavyRecId"></param>
        /// <returns></returns>
        public MsResult DeleteHeavyRepair(string heavyRecId)
        {
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(heavyRecId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // Uses the processor's DeleteHeavyRepair, whereas the unguarded DeleteByHeavyRepairId
            // below calls DeleteByHeavyRepairId.
            msResult = assetProcessor.DeleteHeavyRepair(heavyRecId);
            return msResult;
        }
        /// <summary>
        /// 根据申请ID获取设备ID
        /// </summary>
        /// <param name="heavyRecId"></param>
        /// <returns></returns>
        public string GetHeavyRepairAssetsID(string heavyRecId)
        {
            //返回结果
            string strResult = "";
            // An empty or null id gives "" at once, matching GetRepairAssetsID.
            if (string.IsNullOrEmpty(heavyRecId))
                return strResult;
            //调用设备申请业务处理类
            strResult = assetProcessor.GetHeavyRepairAssetsID(heavyRecId);
            return strResult;
        }
        /// <summary>
        /// 获取重大申请列表
        /// </summary>
        /// <param name="sAstId"></param>
        /// <returns></returns>
        public List<MsHeavyRepair> GetHeavyRepairListByAstId(string sAstId)
        {
            // Unguarded, mirroring GetRepairRegListByAstId for heavy repairs.
            return assetProcessor.GetHeavyRepairListByAstId(sAstId);
        }
        public DataTable GetHeavyRepairIdAndAssetsId(string havRepairId)
        {
            // The processor's DataTable is returned as is.
            return assetProcessor.GetHeavyRepairIdAndAssetsId(havRepairId);
        }

        /// <summary>
        /// 更新工作流程中状态和批复工作流ID
        /// </summary>
        /// <param name="idleRecId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateHeavyRepairAuditStatus(string idleRecId, string workFlowId)
        {
            // Heavy-repair twin of UpdateAuditStatus, with identical argument order.
            return assetProcessor.UpdateHeavyRepairAuditStatus(idleRecId, workFlowId);
        }
        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteByHeavyRepairId(string recordId)
        {
            // No empty-id check, unlike DeleteHeavyRepair.
            return assetProcessor.DeleteByHeavyRepairId(recordId);
        }
        public DataTable GetHeavyRepairRegAstIdsRelationDt(string repairIds)
        {
            // Heavy-repair twin of GetRepairRegAstIdsRelationDt.
            return assetProcessor.GetHeavyRepairRegAstIdsRelationDt(repairIds);
        }
        public string ValidateHeavyRepairStatus(string repairIds)
        {
            // Heavy-repair twin of ValidateRepairStatus; the string result is not checked here.
            return assetProcessor.ValidateHeavyRepairStatus(repairIds);
        }
        public MsResult ConfirmHeavyRepair(System.Data.DataTable dtRepair)
        {
            // Heavy-repair twin of ConfirmRepair; the table goes to the processor in a single
            // call.
            return assetProcessor.ConfirmHeavyRepair(dtRepair);
        }
        /// <summary>
        /// 根据流程ID批量删除并保留上一流程
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteHeavyRepairByFlowId(string workFlowId)
        {
            // Heavy-repair twin of DeleteRepairByFlowId, forwarding workFlowId unchecked.
            return assetProcessor.DeleteHeavyRepairByFlowId(workFlowId);
        }
        #endregion
        #region 维修报表相关
        public DataSet GetRepairDetail(MsQuery msQuery)
        {
            // The query goes to the processor unchanged; the DataSet it returns reaches the caller
            // untouched.
            return assetProcessor.GetRepairDetail(msQuery);
        }
        public DataSet GetHeavyDetail(MsQuery msQuery)
        {
            // Heavy-repair counterpart of GetRepairDetail.
            return assetProcessor.GetHeavyDetail(msQuery);
        }
        public List<string> NewWebRepair(MsRepairReg MsRepairReg, string UserId, string loginDeptId)
        {
            // Returns the processor's string list directly; no guard on the entity or either id.
            return assetProcessor.NewWebRepair(MsRepairReg, UserId,loginDeptId);
        }
        public EamMsResult EamNewWebRepair(EamMsRepairReg MsRepairReg, string UserId, string loginDeptId)
        {
            // Same shape as NewWebRepair but with EamMsRepairReg in and EamMsResult out.
            return assetProcessor.EamNewWebRepair(MsRepairReg, UserId, loginDeptId);
        }
        public DataSet GetRepairReport(string recordId)
        {
            // Only recordId is passed; no local check on it.
            return assetProcessor.GetRepairReport(recordId);
        }
        public DataSet GetRepairReportForDesign()
        {
            // Takes no arguments and returns whatever DataSet the processor builds.
            return assetProcessor.GetRepairReportForDesign();
        }
        public DataSet GetRepairDetailReport(string assetIds, string reportIds)
        {
            // Both id strings reach the processor unchecked and in the same order.
            return assetProcessor.GetRepairDetailReport(assetIds, reportIds);
        }
        public DataSet GetRepairDetailReportForDesign()
        {
            // Parameterless counterpart of GetRepairDetailReport.
            return assetProcessor.GetRepairDetailReportForDesign();
        }
        /// <summary>
        /// 获取导出源数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRepairDetailSQL(MsQuery msQuery)
        {
            // Takes the same MsQuery as GetRepairDetail but yields a string instead of a DataSet.
            return assetProcessor.GetRepairDetailSQL(msQuery);
        }

        public string GetRepairRegInfoListSQL(MsQuery msQuery)
        {
            // String-returning counterpart of GetRepairRegInfoList, given the same MsQuery.
            return assetProcessor.GetRepairRegInfoListSQL(msQuery);
        }
        #endregion
    }
}
