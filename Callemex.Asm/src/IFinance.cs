/*
 * Declares finance-batch operations: listing assets for output and comparison, importing a
 * DataTable with an HDDept value, and listing, updating and deleting batches.
 */
using System.Collections.Generic;
using Callemex.Message;
using System.Data;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public interface IFinance
    {
        #region 财务模块
        DataSet GetOutputAstList(MsQuery msQuery);

        List<DictLib> GetBatchDicts();
        DataSet GetCompareAstsList(MsQuery msQuery);

        MsResult SaveInputData(DataTable datatable,string HDDept);
        List<MsFinBatch> GetBatchInfo(MsQuery msQuery);


        MsResult updateFinanceBatch(MsFinBatch msFinance);

        MsResult updateFinanceBatchInfo(MsFinBatch msFinance);

        MsResult delFinanceBatch(string checkBatchIds);

        /// <summary>
        /// Takes the same id string as delFinanceBatch and returns a string, not a bool.
        /// </summary>
        string CheckFinCheckState(string checkBatchIds);




        #endregion
    }
}
