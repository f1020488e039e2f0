/*
 * Holds one IBudget processor, created in the constructor from Callemex.Asm.Budget in
 * Callemex.Asm.dll, and forwards each call to it. The save, delete-by-id, lose, finish and copy
 * methods first reject a null object or a null or empty id with resultNum "-999" and never reach
 * the processor. The remaining methods pass their arguments through unchecked. After Release
 * clears the processor, any further call throws NullReferenceException, so Release belongs last.
 * The Excel export methods write into a StringBuilder that the caller passes by ref.
 */
using System.Collections.Generic;
using System.Text;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// Business facade for budgets and budget items; most methods pass straight through to a
    /// processor loaded from Callemex.Asm.dll.
    /// </summary>
    public class BudgetBLL : BaseBLL
    {
        /// <summary>
        /// Set once by the constructor and shared by every method; it is null only after Release.
        /// </summary>
        private IBudget assetProcessor;
        /// <summary>
        /// 实例化组件
        /// </summary>
        public BudgetBLL()
        {
            string asmPath = "Callemex.Asm.dll";
            object[] loadParams = null;
            string className = "Callemex.Asm.Budget";
            // The cast throws InvalidCastException if the created object does not implement
            // IBudget.
            assetProcessor = (IBudget)Factory.CreateObject(asmPath,
                        className, ImportComponentType.DotNetDll, loadParams);
        }

        /// <summary>
        /// 显式关闭对象
        /// </summary>
        public void Release()
        {
            // Clearing the reference only drops this object's hold on the processor; no other
            // cleanup runs here, and later calls on this instance fail.
            assetProcessor = null;
        }

        /// <summary>
        /// 获取预算列表
        /// </summary>
        /// <param name="msQuery">查询对象</param>
        /// <param name="isMustFlow">是否必须有单头流程</param>
        public List<MsBudget> GetBudgetInfoList(MsQuery msQuery,bool isMustFlow)
        {
            // isMustFlow is forwarded as is; how it filters the list is decided by the processor.
            return assetProcessor.GetBudgetInfoList(msQuery, isMustFlow);
        }

        /// <summary>
        /// 获取预算项目列表
        /// </summary>
        /// <param name="msQuery">查询对象</param>
        public List<MsBudgetDetail> GetBudgetDetailInfoList(MsQuery msQuery)
        {
            return assetProcessor.GetBudgetDetailInfoList(msQuery);
        }

        /// <summary>
        /// 获取预算对象
        /// </summary>
        /// <param name="msQuery">查询对象</param>
        /// <returns>预算对象</returns>
        public MsBudget GetBudgetInfo(MsQuery msQuery)
        {
            return assetProcessor.GetBudgetInfo(msQuery);
        }

        /// <summary>
        /// 获取预算项对象
        /// </summary>
        /// <param name="msQuery">查询对象</param>
        /// <returns>预算项对象</returns>
        public MsBudgetDetail GetBudgetDetailInfo(MsQuery msQuery)
        {
            return assetProcessor.GetBudgetDetailInfo(msQuery);
        }

        /// <summary>
        /// 保存预算对象
        /// </summary>
        /// <param name="msBudget">预算对象</param>
        /// <returns>返回消息对象</returns>
        public MsResult SaveBudgetInfo(MsBudget msBudget)
        {
            MsResult result = new MsResult();
            // A null budget returns a fresh MsResult with code -999 and a failure message, and the
            // processor is not called.
            if (null == msBudget)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // The processor's result replaces the local one, so the caller gets whatever code and
            // message the save produced.
            result = assetProcessor.SaveBudgetInfo(msBudget);
            return result;
        }

        /// <summary>
        /// 保存预算项对象
        /// </summary>
        /// <param name="msBudgetDetail">预算项对象</param>
        /// <returns>返回消息对象</returns>
        public MsResult SaveBudgetDetailInfo(MsBudgetDetail msBudgetDetail)
        {
            MsResult result = new MsResult();
            if (null == msBudgetDetail)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // Same guard as SaveBudgetInfo: a null item yields -999 before the processor is
            // touched.
            result = assetProcessor.SaveBudgetDetailInfo(msBudgetDetail);
            return result;
        }

        /// <summary>
        /// 删除预算及预算项
        /// </summary>
        /// <param name="budgetId">预算单ID</param>
        /// <returns>返回消息对象</returns>
        public MsResult DeleteBudget(string budgetId)
        {
            MsResult result = new MsResult();
            // IsNullOrEmpty rejects both null and "", but a whitespace id such as " " passes
            // through to the processor.
            if (string.IsNullOrEmpty(budgetId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = assetProcessor.DeleteBudget(budgetId);
            return result;
        }

        /// <summary>
        /// 流程作废删除预算及预算项
        /// </summary>
        /// <param name="workflowId">流程ID</param>
        /// <returns>返回消息对象</returns>
        public MsResult DeleteBudgetByFlowId(string workflowId)
        {
            // Unlike DeleteBudget there is no guard here, so a null or empty workflow id reaches
            // the processor unchanged.
            return assetProcessor.DeleteBudgetByFlowId(workflowId);
        }

        /// <summary>
        /// 删除预算项
        /// </summary>
        /// <param name="budgetDetailId">预算项ID</param>
        /// <returns>返回消息对象</returns>
        public MsResult DeleteBudgetDetail(string budgetDetailId)
        {
            MsResult result = new MsResult();
            // A null or empty item id returns -999 at once, the same as the budget-level delete.
            if (string.IsNullOrEmpty(budgetDetailId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = assetProcessor.DeleteBudgetDetail(budgetDetailId);
            return result;
        }

        /// <summary>
        /// 失效
        /// </summary>
        /// <param name="budgetId">预算单ID</param>
        /// <returns>返回消息对象</returns>
        public MsResult LoseBudget(string budgetId)
        {
            MsResult result = new MsResult();
            // Same guard as DeleteBudget; a non-empty id goes straight to the processor.
            if (string.IsNullOrEmpty(budgetId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = assetProcessor.LoseBudget(budgetId);
            return result;
        }

        /// <summary>
        /// 完结
        /// </summary>
        /// <param name="budgetId">预算单ID</param>
        /// <returns>返回消息对象</returns>
        public MsResult FinishBudget(string budgetId)
        {
            MsResult result = new MsResult();
            // Same -999 guard for a missing id before the processor call.
            if (string.IsNullOrEmpty(budgetId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = assetProcessor.FinishBudget(budgetId);
            return result;
        }

        /// <summary>
        /// 复制预算
        /// </summary>
        /// <param name="budgetId">预算单ID</param>
        /// <returns>返回消息对象</returns>
        public MsResult CopyBudget(string budgetId)
        {
            MsResult result = new MsResult();
            // Same -999 guard; the copy's MsResult comes back from the processor unchanged.
            if (string.IsNullOrEmpty(budgetId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = assetProcessor.CopyBudget(budgetId);
            return result;
        }

        /// <summary>
        /// 更新审核状态
        /// </summary>
        /// <param name="BudgetId">预算ＩＤ</param>
        /// <param name="workFlowId">流程ＩＤ</param>
        public MsResult UpdateAuditStatus(string BudgetId, string workFlowId)
        {
            // Both ids go to the processor without checks, so the processor alone decides what
            // null or empty values do.
            return assetProcessor.UpdateAuditStatus(BudgetId, workFlowId);
        }

        /// <summary>
        /// 获得资产类别的最大层级数
        /// </summary>
        public string GetMaxAssetTypeLevel()
        {
            // The level count is returned as a string, not a number, exactly as the processor
            // gives it.
            return assetProcessor.GetMaxAssetTypeLevel();
        }

        /// <summary>
        /// 获取预算统计报表数据
        /// </summary>
        public DataSet GetBudgetReportData(MsQuery msQuery)
        {
            return assetProcessor.GetBudgetReportData(msQuery);
        }

        /// <summary>
        /// 预算表报表Excel导出
        /// </summary>
        public void OutBudgetReportExcel(ref StringBuilder sb, DataSet dSet)
        {
             // Because sb is passed by ref, the processor may append to it or replace it, and the
             // caller sees either outcome.
             assetProcessor.OutBudgetReportExcel(ref sb, dSet);
        }
        /// <summary>
        /// 获取预算汇总表报表数据
        /// </summary>
        public DataSet GetSumBudgetReportData(MsQuery msQuery)
        {
            // Same pass-through as GetBudgetReportData, with the query sent to the summary-report
            // call instead.
            return assetProcessor.GetSumBudgetReportData(msQuery);
        }

        /// <summary>
        /// 预算汇总表报表Excel导出
        /// </summary>
        public void OutSumBudgetReportExcel(ref StringBuilder sb, DataSet dSet)
        {
             // As in OutBudgetReportExcel, the output goes into the ref StringBuilder, not into a
             // return value.
             assetProcessor.OutSumBudgetReportExcel(ref sb, dSet);
        }

        /// <summary>
        /// 据预算单I获取预算明细列表
        /// </summary>
        /// <param name="Id">预算单ID</param>
        public DataSet GetBudgetDetailById(string Id)
        {
            // Id is forwarded unchecked; a null or empty id is left to the processor.
            return assetProcessor.GetBudgetDetailById(Id);
        }

        /// <summary>
        /// 预算明细报表Excel导出
        /// </summary>
        public void OutBuggetsExcel(ref StringBuilder sb, DataSet dSet)
        {
            // Passes dSet and the ref builder straight through; nothing is returned.
            assetProcessor.OutBuggetsExcel(ref sb, dSet);
        }
    }
}
