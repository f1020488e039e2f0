/*
 * Declares stock-taking operations over batches, union batches that list batches, and the assets
 * in each batch. They cover creating and updating these, recording counted assets, freezing
 * assets, workflow audit, deletion, and output to Excel, XML, reports and download tables. Batches
 * and union batches are addressed by string ids, and writes return either MsResult or bool
 * depending on the member. Query members take an MsQuery. Several come in sibling forms where one
 * returns the data and another returns SQL text or a different container, such as DataTable
 * instead of DataSet.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using Callemex.Message;
using Callemex.Asm.Message;
namespace Callemex.Asm
{
   public interface IStock
    {    
       /// <summary>
       /// 更新批次信息
       /// </summary>
       /// <param name="msStock"></param>
       /// <returns></returns>
        MsResult UpdBatchInfo(MsStock msStock);

        /// <summary>
        /// 获取台账明细信息
        /// </summary>
        /// <param name="msBthAst"></param>
        MsBatchAsset GetStockDetail(MsBatchAsset msBthAst);

        /// <summary>
        /// 删除批次
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <param name="unionBatchId"></param>
        /// <returns></returns>
        MsResult DelBatch(string stockRecId, string unionBatchId);

        /// <summary>
        /// Returns a bool for the given key ids and union batch id; AddNewBatchForUnion takes the
        /// same two arguments and returns an MsResult.
        /// </summary>
        bool checkReBatch(string keyIds, string unionBatchId);

        MsResult AddNewBatchForUnion(string keyIds, string unionBatchId);

        #region "Istock 成员"
        List<MsStock> GetBatchListByUnion(string unionBatchId, MsQuery msquery);
        /// <summary>
        /// Overload without the MsQuery, taking only the union batch id.
        /// </summary>
        List<MsStock> GetBatchListByUnion(string unionBatchId);
        #endregion

        #region "Istock 成员"
        MsResult AddNewUnionBatch(MsUnionBatch msUBatch);
        MsResult UpdUnionBatch(MsUnionBatch msUBatch);
        List<MsUnionBatch> GetUnionBatchList(MsUnionBatch msUBatch, MsQuery msQuery);

        string CheckStockState(string astIds,string batchId);

        MsResult UpdNewStockAssets(string batchId, string assetIds);

        MsResult DeleteStockAssets(string batchId,string assetIds);

        MsResult SaveStockInfo(MsStock msStock);

        /// <summary>
        /// The record id is an int here, unlike the string ids used elsewhere in this interface.
        /// </summary>
        MsResult SaveAssetListByType(int recID, string operType, MsQuery msAstQuery);

        MsResult SaveStockBatchInfo(MsStock msStock);

        MsResult UpdateStockBatch(MsStock msStock);

        MsResult UpdateStockMemo(MsStock msStock);

        MsStock GetBatchObject(string batchId);

        List<MsStock> GetStockList(MsQuery msQuery, bool isMustFlow);

        List<MsStock> GetBatchStockList(MsQuery msQuery);
        #endregion


        #region "Istock 成员"

         DataTable  GetStockAstListForReport(MsQuery msQuery);

        MsResult UpdateResetStock();

        #endregion

        #region IStock 成员


        string GetStockAstIds(string stockRecId);

        #endregion

        #region IStock 成员


        string GetBatchNumber(string batchid);

        string GetBatchMemo(string batchid);

        string GetStockCount(string batchid);

        DataSet GetStockAstList(MsQuery msQuery);

        DataSet GetIndexStockAstList(MsQuery msQuery, string batchId);

        MsStock GetStockObjectByID(string batchId);

        MsStock GetStockObject(string stockRecId);

        MsStock GetStockInfo(string stockRecId);

        #endregion

        #region Istock 成员

        MsResult SaveHandStock(MsBatchAsset batAst);

        #endregion

        #region Istock 成员

        DataSet GetStockAstForOut(MsQuery msQuery);

        #endregion

        #region Istock 成员

        List<MsModifyAst> GetStoctUpdateAsts(MsQuery msQuery, string updateStatus);

        MsResult UpdateStockAsts(string stockRecId, string assetIds, string assetCodes);

        /// <summary>
        /// GetStoctUpdateAsts returns the List&lt;MsModifyAst&gt; type this overload takes; the
        /// other DealStockInfo overload takes a user id instead of that list.
        /// </summary>
        MsResult DealStockInfo(string stockRecId, MsStock msStock, List<MsModifyAst> lstModAst);
        #endregion

        #region Istock 成员

        bool HasExistBatch(string batchNumer);

        /// <summary>
        /// The StringBuilder is passed by ref and the method returns void, so output reaches the
        /// caller only through that builder, which the method is also able to replace.
        /// </summary>
        void OutAstsExcel(ref StringBuilder sb, DataSet dSet);

        List<MsBatchAsset> GetStockInfo(MsBatchAsset msBthAst, string stockId);

        /// <summary>
        /// Overload that takes the batch-asset object and a stock id instead of a DataSet; ref on
        /// the builder has the same effect.
        /// </summary>
        void OutAstsExcel(ref StringBuilder sb, MsBatchAsset msBthAst, string stockId);


        #endregion

        #region IStock 成员

        bool GetBatTypeDesc(string batId, string assetId);

        bool GetBatTypeAdd(string batId, string assetId);

        #endregion

        #region IStock 成员

        string WriteXMLFile(string strConfigFileName, string fullpathFilename, string dicCode, string parentNode);

        #endregion

        #region IStock 成员

        string GetExcelClause();

        #endregion

        #region IStock 成员
               
        List<string> DealStockInfoWeb(string stockRecId, MsStock msStock, string userId);
        #endregion



        #region IStock 成员

        bool UpdNewStockAllAssets();

        #endregion

        #region IStock 成员

        bool deleteStockByRecID(string batchId);

        #endregion

        #region IStock 成员

        bool delStockBatchInUnion(string stockRecId, string unionBatchId);

        bool delStockUnionBatch(string unionBatchIds);

        #endregion


        #region IStock 成员

        /// <summary>
        /// Also writes into the caller's builder by ref, from an MsQuery plus a ready-made where
        /// clause string.
        /// </summary>
        void OutAstsExcelForUnit(ref StringBuilder sb, MsQuery assetQuery, string whereStr);

        #endregion

        #region "Istock 成员"
        /// <summary>
        /// 检查盘点批次是否已经执行实盘,不执行实盘的批次不能执行盘点结果生成，分为盘点状态和即时盘点
        /// </summary>
        /// <returns></returns>
        string CheckStockBatchState(string BatchIds);
        #endregion

        #region "Istock 成员"
        /// <summary>
        /// 更新盘点资产冻结状态
        /// </summary>
        /// <returns></returns>
        MsResult FrozenAssetForStock(string assetIds, bool isFrozen);
        #endregion


        #region IStock 成员

        MsResult UpdateAuditStatus(string batchId, string workFlowId);

        MsResult DeleteFlowByStockId(string recId);

        #endregion

        #region IStock 成员

        DataTable QueryDownFiled(string tableName, string showFiled, string orderFiled);

        /// <summary>
        /// Takes the same three arguments as QueryDownFiled and returns MsAssetDict objects instead
        /// of a DataTable; that list is the type GetStockAstForDownLoad takes.
        /// </summary>
        List<MsAssetDict> QueryDownFiledMs(string tableName, string showFiled, string orderFiled);       
        #endregion
        #region IStock 成员

        /// <summary>
        /// Combines the dictionary list from QueryDownFiledMs with an MsQuery and returns a
        /// DataTable.
        /// </summary>
        DataTable GetStockAstForDownLoad(List<MsAssetDict> lstDict, MsQuery msquery);

        #endregion


        #region IStock 成员

        /// <summary>
        /// Same name as the GetStockList that also takes an isMustFlow flag; this one takes only
        /// the MsQuery.
        /// </summary>
        List<MsStock> GetStockList(MsQuery msQuery);

        #endregion
        #region IStock 成员

        string GetStockListSQL(MsQuery msQuery);

        string GetStockAstListSQL(MsQuery msQuery);

        #endregion


        #region IStock 成员

        /// <summary>
        /// Returns the sums as a string array; GetStockAstSumCountT takes the same MsQuery and
        /// returns a DataTable instead.
        /// </summary>
        string[] GetStockAstSumCount(MsQuery msQuery);

        DataTable GetStockAstSumCountT(MsQuery msQuery);

        #endregion


        #region IStock 成员

        MsResult DoHandStock(string batchId, string assetIds);

        /// <summary>
        /// Takes a batch id like deleteStockByRecID but reports through MsResult instead of a bool.
        /// </summary>
        MsResult deleteStockByBatchId(string batchId);

        #endregion


        #region IStock 成员


        /// <summary>
        /// Its name differs from GetStockAstForDownLoad only by letter case; this one takes only an
        /// MsQuery and returns a DataSet.
        /// </summary>
        DataSet GetStockAstForDownload(MsQuery msQuery);


        #endregion


        #region IStock 成员

        MsResult DealStockInfo(string stockId, MsStock msStock, string userId);

        string checkAssectCode(string batchId, string selId);

        /// <summary>
        /// Takes query text as baseSql rather than an MsQuery; GetStockListSQL and
        /// GetStockAstListSQL return strings of that type.
        /// </summary>
        DataSet GetGirdSumAndCount(string baseSql);

        #endregion
    }
}
