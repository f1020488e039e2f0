/*
 * Contract for the asset register and its temporary and in-store records. It covers querying,
 * counting and summing assets; saving, batch editing, splitting and deleting them; sign and expand
 * links to a main asset; printing and Excel export; the account date; in-store records; and totals
 * by department or category. Many reads take an operType string together with an MsQuery, and some
 * have a sibling that returns SQL text instead of data. Exports and view builders write into a
 * StringBuilder passed by ref.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;
using System.Data;
namespace Callemex.Asm
{
    public interface IAsset
    {
        DataSet GetAssetList(MsQuery msAstQuery);
        /// <summary>
        /// GetAssetList has three overloads: query only, query with an operType, and query with an
        /// operType and an isRight flag.
        /// </summary>
        DataSet GetAssetList(string operType, MsQuery msAstQuery);
        DataSet GetAssetSum(string operType, MsQuery msAstQuery);
        string GetAllAssetId(string operType, MsQuery msAstQuery);
        DataSet GetAssetList(string operType, MsQuery msAstQuery, bool isRight);
        //获取资产详细信息的SQL
        string GetAssetListSQL(MsQuery msQuery);
        List<MsAsset> GetAssetObjList(MsQuery msAstQuery);
        DataSet GetAssetDynamicFieldInfo(string fieldStr, MsQuery msAstQuery);
        MsAsset GetAssetObject(string assetId, Callemex.Asm.Message.eGetAstOper enOperType);
        MsResult DelErrorBill(string billNum, string billType);
        List<MsAsset> GetErrorBill(string billNum, string billType);
        /// <summary>
        /// Save takes a main asset id along with the asset. SaveTemp and SaveModifyBatchAsset
        /// differ from it by dropping that id or by keeping the same shape.
        /// </summary>
        MsResult Save(MsAsset msAst, string mainAstId);
        //批量变更用的
        MsResult SaveModifyBatchAsset(MsAsset msAst, string mainAstId);

        MsResult SaveTemp(MsAsset msAst);
        MsResult Delete(string assetId);
        /// <summary>
        /// SaveSignInfo and SaveExpandInfo each take a main asset id and a string of key asset ids.
        /// GetExpSignAstsByMain is keyed by the same main id.
        /// </summary>
        MsResult SaveSignInfo(string mainAstId, string keyAstIds);
        MsResult SaveExpandInfo(string mainAstId, string keyAstIds);
        string GetAllAstIds(MsQuery msQuery);

        DataSet GetExpSignAstsByMain(string mainAstId);
        MsResult UpdateAssetStatus(string assetId, string status);
        MsResult UpdateIsPrintLable(string assetId, string isPrint);
        bool IsHasImage(string assetId);
        string GetExpSignAstIds();

        DataSet GetOutPutAsts(MsQuery msQuery);

        MsResult SplitAsset(string assetId);

        void UpdatePrintCount(string astIdArray);
        DataSet GetAuditInfoList(string auditStatus);

        /// <summary>
        /// Two overloads take a DevExpress ASPxGridView by ref and load its columns from a view
        /// control name, one of them also from a field string. Both take an isCheck flag.
        /// </summary>
        void LoadASPxGridViewColumns(ref DevExpress.Web.ASPxGridView.ASPxGridView grid, string viewCtlName, bool isCheck);

        void LoadASPxGridViewColumns(ref DevExpress.Web.ASPxGridView.ASPxGridView grid, string fieldString, string viewCtlName, bool isCheck); 

        void OutAstsExcel(ref System.Text.StringBuilder sb, MsQuery msQuery, string operType);
        void OutAstsExcel(ref System.Text.StringBuilder sb, DataSet dSet);
        void GetAssetViewInfo(ref System.Text.StringBuilder sb, string assetId);
        string GetPrintString(string astIdArray);
        MsResult DeleteAssets(string assetIds);
        MsResult DeleteSign(string assetIds);
        bool IsSignOrExpand(string assetId);
        List<MsAssetDict> GetEditPageLabelInfo();
        List<MsAssetDict> GetViewPageLabelInfo();

        MsResult BatchEditAssetById(MsAsset msAst, string assetIds);

        void GetPrintCardViewInfo(ref System.Text.StringBuilder sb, string assetId);

        DataSet GetNoCountAssetList(MsQuery msAstQuery);
        DataSet GetAssetHistoryInfo(string assetId);
        string ValidateIsContainExpandOrSignature(string assetIds);
        string GetRealAssetCounts(string operType, MsQuery msAstQuery);
        /// <summary>
        /// FrozenAssetForStock uses a single bool to freeze or unfreeze a string of asset ids.
        /// isAllFrozen takes no input and answers through an MsResult.
        /// </summary>
        MsResult FrozenAssetForStock(string assetIds, bool isFrozen);
        MsResult isAllFrozen();
        string GetExcelClause();
        string GetAssetIdByWhere(string strwhere);
        List<DictLib> GetAssetFieldDict();
        string GetAssetFieldStr(string fieldIds);
        string GetFieldNameById(string fieldIds);
        DataSet GetAssetDeptUserById(string assetIds);
        string GetCurrentAccountDate();
        MsResult SaveAccountDate(string accountDate);

        //查询可验收资产
        DataSet GetAssetListForAaccept(MsQuery msAstQuery);

        MsAsset GetTempAssetObject(string assetId, eGetAstOper enOperType);

        /// <summary>
        /// In-store methods pass ids as one string. ValidateInStoreStatus returns a string and
        /// takes an isdelete flag, and GetNewAssetInfoByInStoreIds also names the table to read.
        /// </summary>
        List<MsInStorage> GetInStoreInfoList(MsQuery msQuery, bool isMustFlow);
        string ValidateInStoreStatus(string inStoreIds, bool isdelete);
        DataTable GetNewAssetInfoByInStoreIds(string inStoreIds, string tableName);
        MsResult ConfirmInStore(string inStoreIds);
        MsResult DeleteInStoreById(string inStoreId);
        MsInStorage GetMsInStoreObj(MsQuery msquery);
        MsResult DeleteTempAsset(string assetId);
        MsResult SplitTempAsset(string assetId);
        MsResult SaveInStoreObj(MsInStorage msinStore);
        MsResult UpdateInStoreStatus(string isStoreId, string state);
        MsResult DeleteInStore(string inStoreId);
        MsResult SaveBillInStoreAsset(Callemex.Asm.Message.MsAsset msAst);
        MsResult BatchEditTempAssetById(Callemex.Asm.Message.MsAsset msAst, string assetIds);
        MsResult DeleteInStoreByFlowId(string workFlowId);
        MsResult UpdateInStoreWorkflowId(string instoreId, string workFlowId);

        //登记卡片查询
        DataSet GetAssetAstList(MsQuery msQuery);
        /// <summary>
        /// GetAssetCount returns an int. The statistics methods that follow chain by type:
        /// GetDeptDataTable returns a DataTable; GetDeptTotal turns it into a list of strings;
        /// GetAllDeptData takes back both the table and that list. GetAssetDataTable, GetTotal and
        /// GetAllData follow the same shape for categories.
        /// </summary>
        int GetAssetCount(string operType, MsQuery msAstQuery);
        //查询按部门级次统计取得最大部门级次
        int GetMaxDeptLevel();

        //查询按部门分类统计取得当前级次部门
        DataTable GetDeptDataTable(string level);

        //查询按部门分类统计取得各部门资产数量和金额总数
        List<string> GetDeptTotal(DataTable dTable);

        //查询按部门分类统计取得各部门资产数量和金额总数
        DataTable GetAllDeptData(DataTable dTable, List<string> lstAllCountAndWorth);

        //查询按类别统计取得类别级次
        int GetMaxCategoryGrade();

        //查询按类别统计取得类别数据
        DataTable GetAssetDataTable(MsQuery msQuery);

        //查询按部门分类统计取得各部门资产数量和金额总数
        List<string> GetTotal(DataTable dTable);

        //查询按部门分类统计取得各部门资产数量和金额总数
        DataTable GetAllData(DataTable dTable, List<string> lstAllCountAndWorth);

        //生成资产按照自定义编码
        string CreatAssetCodeByDate();

        //生成资产按照自定义编码
        string CreatAssetCodeByCategoryCode(string categoryId);
        /// <summary>
        /// These code builders return a new code string from a category name or a main asset id,
        /// alongside the date and category id forms above.
        /// </summary>
        string CreatAssetCodeByCategoryName(string categoryName);
        string CreatSignAssetCode(string mainAstId);

        string GetAssetSQL(string assetId);
        /// <summary>
        /// Takes a list of EamMsAsset under one main asset id and returns EamMsResult, where Save
        /// takes a single MsAsset.
        /// </summary>
        EamMsResult EamSaveAsset(List<EamMsAsset> msAst, string mainAstId);
        MsResult UpdateIsWriteLable(string assetId, string isPrint);
        /// <summary>
        /// Takes SQL text as its only input and returns a DataSet.
        /// </summary>
        DataSet GetGirdSumAndCount(string baseSql);
    }
}
