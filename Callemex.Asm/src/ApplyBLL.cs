/*
 * Presents the requisition (draw) and return (revert) operations of the asset module as one facade
 * over an IApply object that the constructor loads from Callemex.Asm.dll under the class name
 * Callemex.Asm.Apply. Almost every method passes its arguments to processor and returns the result
 * untouched. Only the two save methods and the two asset-ID lookups check their input first, and
 * they answer on their own without calling processor when it is missing. GetInsPageQueryStatus is
 * built entirely in this class. The object works from construction until Release, and after
 * Release every forwarding call throws NullReferenceException.
 */
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data;
using System.Collections.Generic;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 功能摘要: 领用调配BLL类
    /// </summary>
    public class ApplyBLL : BaseBLL
    {
        #region 私有字段

        /// <summary>
        /// Set once by the constructor and cleared by Release; every public method except
        /// GetInsPageQueryStatus goes through it.
        /// </summary>
        private IApply processor;

        #endregion

        #region 构造函数

        /// <summary>
        /// 负责动态连接dll并创建接口
        /// </summary>
        public ApplyBLL ( )
		{
            //本dll的名称
            string dllName = "Callemex.Asm.dll";
            //连接本dll后需要调用的class的名称
            string nameSpace = "Callemex.Asm.Apply";

            // The cast throws InvalidCastException if the loaded object does not implement IApply,
            // so the class named here must implement that interface.
            this.processor = (IApply)Factory.CreateObject ( dllName, nameSpace );
		}

        #endregion

        /// <summary>
        /// 释放BLL组件资源
        /// </summary>
		public void Release ( )
		{
            // Nothing is disposed; only the reference is dropped, so any later call on this
            // instance fails with NullReferenceException.
            this.processor = null;
		}

        /// <summary>
        /// 获得查询时申请状态的下拉框数据源
        /// </summary>
        /// <returns>状态集合</returns>
        public List<DictLib> GetInsPageQueryStatus()
        {
            // Built fresh on each call, so callers may change the list. Order sets the dropdown
            // order: all (value "2") first, then pending review ("0") and reviewed ("1"). "2" is a
            // filter choice that is not one of the two review states.
            List<DictLib> insStatus = new List<DictLib>();

            DictLib dictLib = new DictLib("全部", "2");
            insStatus.Add(dictLib);
            dictLib = new DictLib("待审核", "0");
            insStatus.Add(dictLib);
            dictLib = new DictLib("已审核", "1");
            insStatus.Add(dictLib);

            return insStatus;
        }

        /// <summary>
        /// 保存申请信息
        /// </summary>
        /// <param name="msDrawInfo"></param>
        /// <returns></returns>
        public MsResult SaveDrawInfo(MsDraw msDrawInfo)
        {
            MsResult msResult = new MsResult();
            // A null draw is refused here with -999 and never reaches processor; all other
            // validation of its fields is left to processor.
            if (null == msDrawInfo)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            msResult = this.processor.SaveDrawInfo(msDrawInfo);
            return msResult;
        }

        /// <summary>
        /// 获取领用单据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsDraw> GetDrawInfoList(MsQuery msQuery)
        {
            // msQuery is passed on without a null check; paging and filtering are applied by
            // processor.
            return this.processor.GetDrawInfoList(msQuery);
        }

        /// <summary>
        /// 获取退库单据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRevert> GetDrawRevertInfoList(MsQuery msQuery)
        {
            // Same query object as GetDrawInfoList, but the result is typed as return records
            // (MsRevert).
            return this.processor.GetDrawRevertInfoList(msQuery);
        }

        /// <summary>
        /// 获取关联申请单资产ID数组
        /// </summary>
        /// <param name="drawRecId">关联申请单ID</param>
        /// <returns></returns>
        public string GetDrawAstIds(string drawRecId)
        {
            string assetIdArray = "";
            // A null or empty ID returns an empty string without a processor call, so the guard
            // itself never yields null.
            if (string.IsNullOrEmpty(drawRecId)) return assetIdArray;

            assetIdArray = this.processor.GetDrawAssetIds(drawRecId);
            return assetIdArray;
        }

        /// <summary>
        /// 获取退库的所有资产IDList
        /// </summary>
        /// <param name="drawRecId"></param>
        /// <returns></returns>
        public string GetArrayAstIds(string drawRecId)
        {
            string assetIdArray = "";
            // Same guard as GetDrawAstIds, used for the return-side ID lookup.
            if (string.IsNullOrEmpty(drawRecId)) return assetIdArray;

            assetIdArray = this.processor.GetArrayAstIds(drawRecId);
            return assetIdArray;
        }
        /// <summary>
        /// 获取资产的领用情况
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public List<MsDraw> GetAstDrawInfo(string mainAstId)
        {
            // Draw history for one asset; mainAstId is not checked here, so an empty ID goes
            // straight to processor.
            return this.processor.GetAstDrawInfo(mainAstId);
        }
        /// <summary>
        /// 获取资产的退库情况
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public List<MsRevert> GetAstRevInfo(string mainAstId)
        {
            // Return-side counterpart of GetAstDrawInfo, with the same lack of checks.
            return this.processor.GetAstRevInfo(mainAstId);
        }

        /// <summary>
        /// 获取申请单据的列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRevert> GetRevertInfoList(MsQuery msQuery)
        {
            // Takes the same MsQuery shape as the draw list methods and yields return records.
            return this.processor.GetRevertInfoList(msQuery);
        }

        /// <summary>
        /// 保存退库单信息
        /// </summary>
        /// <param name="msRevert"></param>
        /// <returns></returns>
        public MsResult SaveRevertInfo(MsRevert msRevert)
        {
            MsResult msResult = new MsResult();
            // Mirrors SaveDrawInfo: a null return record gets -999 with the same message and never
            // reaches processor.
            if (null == msRevert)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            msResult = this.processor.SaveRevertInfo(msRevert);
            return msResult;
        }

        /// <summary>
        /// 更新领用单登记状态
        /// </summary>
        /// <param name="applyId"></param>
        /// <returns></returns>
        public MsResult UpdateRegStatus(string applyId, string status)
        {
            // status is passed as text, unchanged; which values are accepted is up to processor.
            return this.processor.UpdateRegStatus(applyId, status);
        }

        /// <summary>
        /// 更新领用单审批状态
        /// </summary>
        /// <param name="flitRecId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string flitRecId, string workFlowId)
        {
            // Takes both the record ID and the workflow ID, so the record can be matched to its
            // workflow.
            return this.processor.UpdateAuditStatus(flitRecId, workFlowId);
        }

        /// <summary>
        /// 更新退货单审核状态
        /// </summary>
        /// <param name="flitRecId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateRetStatus(string flitRecId, string workFlowId)
        {
            // Return-side counterpart of UpdateAuditStatus, with the same pair of IDs.
            return this.processor.UpdateRetStatus(flitRecId, workFlowId);
        }

        /// <summary>
        /// 删除领用单资产
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteApplyByFlowId(string workFlowId)
        {
            // Deletes by workflow ID, whereas DeleteById below deletes by the main record ID.
            return this.processor.DeleteApplyByFlowId(workFlowId);
        }

        /// <summary>
        /// 删除领用单资产
        /// </summary>
        /// <param name="recordId">主单Id</param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            // No empty-ID guard here, unlike GetDrawAstIds; an empty recordId goes straight to
            // processor.
            return this.processor.DeleteById(recordId);
        }

        /// <summary>
        /// 删除退库单资产
        /// </summary>
        /// <param name="recordId">主单Id</param>
        /// <returns></returns>
        public MsResult DeleteByRetId(string recordId)
        {
            // Return-record counterpart of DeleteById, keyed by the main return record ID.
            return this.processor.DeleteByRetId(recordId);
        }

        /// <summary>
        /// 删除退库单资产
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteRevertByFlowId(string workFlowId)
        {
            // Return-record counterpart of DeleteApplyByFlowId, keyed by workflow ID.
            return this.processor.DeleteRevertByFlowId(workFlowId);
        }

        /// <summary>
        /// 根据申请单Id获取资产与申请单领用信息
        /// </summary>
        /// <param name="flitIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByApplyIds(string flitIds)
        {
            // Several apply IDs travel as one string; how it is split is decided by processor.
            return this.processor.GetRelationInfoByApplyIds(flitIds);
        }

        /// <summary>
        /// 修改领用审批资产
        /// </summary>
        /// <param name="msDrawInfo"></param>
        /// <returns></returns>
        public MsResult UpdateDrawInfo(MsDraw msDrawInfo)
        {
            // Passes the whole draw object to processor; unlike SaveDrawInfo there is no null
            // guard here.
            return this.processor.UpdateDrawInfo(msDrawInfo);
        }

        /// <summary>
        /// 获取待调配单据，记录等待修改审批页面领用调配资产
        /// </summary>
        /// <param name="drawId"></param>
        /// <returns></returns>
        public List<MsDraw> GetApplyInfoListForEdit(string drawId)
        {
            return this.processor.GetApplyInfoListForEdit(drawId);
        }

        /// <summary>
        /// 调配确认,在关联领用单记录中记下责任人，使用人,地址信息，部门 (修改表IM_DRAW_INFO)
        /// </summary>
        /// <param name="dtApplyRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmApply(DataTable dtApplyRelation)
        {
            // No check on dtApplyRelation here; a null or empty table goes straight to processor.
            return this.processor.ConfirmApply(dtApplyRelation);
        }

        /// <summary>
        /// 验证领用单是否已经完成
        /// </summary>
        /// <param name="applyIds"></param>
        /// <returns>0已领用，1待领用，2已缴还待登记，3已缴还已登记</returns>
        public string ValidateFlitStatus(string applyIds)
        {
            return this.processor.ValidateFlitStatus(applyIds);
        }


        /// <summary>
        /// 根据申请单Id获取资产与申请单领用信息
        /// </summary>
        /// <param name="returnIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByReturnIds(string returnIds)
        {
            // Return-side counterpart of GetRelationInfoByApplyIds, again taking several IDs as
            // one string.
            return this.processor.GetRelationInfoByReturnIds(returnIds);
        }

        /// <summary>
        /// 退库确认
        /// </summary>
        /// <param name="dtReturnRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmReturn(DataTable dtReturnRelation)
        {
            // No check on dtReturnRelation here; processor decides what an empty table means.
            return this.processor.ConfirmReturn(dtReturnRelation);
        }

        /// <summary>
        /// 验证退库单是否已经完成
        /// </summary>
        /// <param name="returnIds"></param>
        /// <returns>0已在库，1待入库，2已入库待付账处置，3已登记</returns>
        public string ValidateReturnStatus(string returnIds)
        {
            // Yields one status code string for the given IDs, produced entirely by processor.
            return this.processor.ValidateReturnStatus(returnIds);
        }

        /// <summary>
        /// 获取待退库单据，记录等待修改审批页面领用调配资产
        /// </summary>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public List<MsRevert> GetReturnInfoListForEdit(string returnId)
        {
            return this.processor.GetReturnInfoListForEdit(returnId);
        }

        /// <summary>
        /// 查询领用调配详细信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetApplyDetail(MsQuery msQuery)
        {
            // Returns a DataSet rather than typed objects, so the result tables and columns are
            // defined by processor.
            return this.processor.GetApplyDetail(msQuery);
        }

        /// <summary>
        /// 退库详细信息查询
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetRevertDetail(MsQuery msQuery)
        {
            // Return-side counterpart of GetApplyDetail, with the same query object.
            return this.processor.GetRevertDetail(msQuery);
        }

        /// <summary>
        /// 开放WEB接口 --新增领用调配
        /// </summary>
        /// <param name="msDrawInfo"></param>
        /// <returns></returns>
        public List<string> NewWebApply(MsDraw msDrawInfo, string loginUserId)
        {
            // The user ID is forwarded for processor to use and is not checked against anything
            // here; the result is a list of strings, not an MsResult.
            return this.processor.NewWebApply(msDrawInfo, loginUserId);
        }

        /// <summary>
        /// 开放WEB接口 --新增退库
        /// </summary>
        /// <param name="msRevert"></param>
        /// <returns></returns>
        public List<string> NewWebAppRevert(MsRevert msRevert, string loginUserId, string loginDeptId)
        {
            // Like NewWebApply, but for returns, and it also carries the department ID.
            return this.processor.NewWebAppRevert(msRevert, loginUserId, loginDeptId);
        }

        /// <summary>
        /// Eam WebService接口 --新增领用单
        /// </summary>
        /// <param name="msDrawInfo"></param>
        /// <param name="loginUserId"></param>
        /// <returns></returns>
        public EamMsResult EamNewWebApply( EamMsDraw msDrawInfo, string loginUserId)
        {
            // Takes and returns the Eam types rather than MsDraw and MsResult, so results of this
            // path are read through EamMsResult.
            return this.processor.EamNewWebApply(msDrawInfo, loginUserId);
        }

        /// <summary>
        /// Eam WebService接口 --新增退库单
        /// </summary>
        /// <param name="msRevert"></param>
        /// <param name="loginUserId"></param>
        /// <param name="loginDeptId"></param>
        /// <returns></returns>
        public EamMsResult EamNewWebAppRevert(EamMsRevert msRevert, string loginUserId, string loginDeptId)
        {
            // Return-side counterpart of EamNewWebApply, with user and department IDs passed
            // through.
            return this.processor.EamNewWebAppRevert ( msRevert, loginUserId, loginDeptId);
        }
        /// <summary>
        /// 获取单据
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public List<MsDraw>GetApplyObject(MsQuery msquery)
        {
            // Yields draw objects for msQuery; the query is not checked in this layer.
            return this.processor.GetApplyObject(msquery);
        }

        /// <summary>
        /// 获取详情数据SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetApplyDetailSQL(MsQuery msQuery)
        {
            // Returns query text, not data; processor builds it from msQuery.
            return this.processor.GetApplyDetailSQL(msQuery);
        }

        /// <summary>
        /// 获取领用数据SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetDrawInfoSQL(MsQuery msQuery)
        {
            // Like GetApplyDetailSQL, this returns text built by processor rather than rows.
            return this.processor.GetDrawInfoSQL(msQuery);
        }

        /// <summary>
        /// 获取退库单对象
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRevert> GetRevertObject(MsQuery msQuery)
        {
            // Return-side counterpart of GetApplyObject.
            return this.processor.GetRevertObject(msQuery);
        }

        /// <summary>
        /// 获取退库单数据SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRevertInfoListSQL(MsQuery msQuery)
        {
            // Text-returning counterpart of GetRevertInfoList.
            return this.processor.GetRevertInfoListSQL(msQuery);
        }

        /// <summary>
        /// 获取退库详情数据SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRevertDetailSQL(MsQuery msQuery)
        {
            // Text-returning counterpart of GetRevertDetail.
            return this.processor.GetRevertDetailSQL(msQuery);
        }

        /// <summary>
        /// 调配与退库打印使用的显示退库单明细表
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataSet GetRevertDataTable(string recordId)
        {
            // Report data for one return record, fetched as a DataSet by processor.
            return this.processor.GetRevertDataTable(recordId);
        }

        /// <summary>
        /// 调配与退库打印使用的显示退库详细表
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="revertId"></param>
        /// <returns></returns>
        public DataSet GetRevertDetailReport(string assetId, string revertId)
        {
            // Needs both the asset ID and the return ID to pick a single line of one return.
            return this.processor.GetRevertDetailReport(assetId, revertId);
        }

        /// <summary>
        /// 调配与退库打印使用的显示调配单明细表
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataSet GetApplyReport(string recordId)
        {
            // Report data for one apply record; its design-time counterpart takes no record ID.
            return this.processor.GetApplyReport(recordId);
        }

        /// <summary>
        /// 设计报表打印使用的调配单明细表报表
        /// </summary>
        /// <returns></returns>
        public DataSet GetApplyReportForDesign()
        {
            // Takes no ID, so the data it returns does not depend on any particular record.
            return this.processor.GetApplyReportForDesign();
        }

        /// <summary>
        /// 调配与退库打印使用的内外标签打印
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="applyId"></param>
        /// <returns></returns>
        public DataSet GetApplyDetailReport(string assetId, string applyId)
        {
            // Needs both the asset ID and the apply ID, like GetRevertDetailReport on the return
            // side.
            return this.processor.GetApplyDetailReport(assetId,applyId);
        }

        /// <summary>
        /// 调配单外标签的设计报表打印使用
        /// </summary>
        /// <returns></returns>
        public DataSet GetApplyDetailReportForDesign()
        {
            // Argument-free design-time version of GetApplyDetailReport.
            return this.processor.GetApplyDetailReportForDesign();
        }

        /// <summary>
        /// 退库单外标签的设计报表打印使用
        /// </summary>
        /// <returns></returns>
        public DataSet GetRevertDetailReportForDesign()
        {
            // Argument-free design-time version of GetRevertDetailReport.
            return this.processor.GetRevertDetailReportForDesign();
        }

        /// <summary>
        /// 退库单明细表的设计报表打印使用
        /// </summary>
        /// <returns></returns>
        public DataSet GetRevertDataTableForDesign()
        {
            // Argument-free design-time version of GetRevertDataTable.
            return this.processor.GetRevertDataTableForDesign();
        }
    }
}
