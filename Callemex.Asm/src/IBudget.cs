/*
 * Contract for budgets and their detail lines. Having no access modifier, it is internal to its
 * assembly. Budgets are listed with an isMustFlow flag, read, saved, deleted by id or workflow id,
 * lost, finished, copied and tied to a workflow. Details have their own list, read, save and
 * delete. Report reads return DataSets, and the Excel writers fill a StringBuilder passed by ref.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;
using System.Data;

namespace Callemex.Asm
{
    interface IBudget
    {
        //预算处理
        List<MsBudget> GetBudgetInfoList(MsQuery msQuery, bool isMustFlow);
        MsBudget GetBudgetInfo(MsQuery msQuery);

        MsResult SaveBudgetInfo(MsBudget msBudget);
        MsResult DeleteBudget(string budgetId);

        MsResult DeleteBudgetByFlowId(string workflowId);

        MsResult LoseBudget(string budgetId);
        MsResult FinishBudget(string budgetId);

        MsResult CopyBudget(string budgetId);

        //预算明细处理
        List<MsBudgetDetail> GetBudgetDetailInfoList(MsQuery msQuery);
        MsBudgetDetail GetBudgetDetailInfo(MsQuery msQuery);

        MsResult SaveBudgetDetailInfo(MsBudgetDetail msBudgetDetail);
        MsResult DeleteBudgetDetail(string budgetDetailId);

        MsResult UpdateAuditStatus(string BudgetId, string workFlowId);


        string GetMaxAssetTypeLevel();
        /// <summary>
        /// 预算分解表
        /// </summary>
        DataSet GetBudgetReportData(MsQuery msQuery);

        /// <summary>
        /// Takes an already loaded DataSet, such as the one GetBudgetReportData returns, not a
        /// query. OutSumBudgetReportExcel and OutBuggetsExcel have the same shape.
        /// </summary>
        void OutBudgetReportExcel(ref System.Text.StringBuilder sb, DataSet dSet);

        /// <summary>
        /// 预算分解汇总表
        /// </summary>
        DataSet GetSumBudgetReportData(MsQuery msQuery);

        void OutSumBudgetReportExcel(ref System.Text.StringBuilder sb, DataSet dSet);

        /// <summary>
        /// 预算明细表
        /// </summary>
        DataSet GetBudgetDetailById(string Id);

        void OutBuggetsExcel(ref System.Text.StringBuilder sb, DataSet dSet);
    }
}
