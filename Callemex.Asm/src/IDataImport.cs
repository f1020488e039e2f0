using System.Collections.Generic;
using Callemex.Message;
using Callemex.Asm.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 批量导入接口
    /// </summary>
    public interface IDataImport
    {
        /// <summary>
        /// 插入单位部门信息到服务器临时表（注意批次）
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="lotId"></param>
        /// <returns>操作结果集</returns>
        MsResult InsertForDepartment(string sExcelPath, string sSheetName, int lotId, string fileType);
        /// <summary>
        /// 插入存放地点信息到服务器临时表（注意批次）
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="lotId"></param>
        /// <returns>操作结果集</returns>
        MsResult InsertForSavePlace(string sExcelPath, string sSheetName, int lotId, string fileType);
        /// <summary>
        /// 插入资产类别信息到服务器临时表（注意批次）
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="lotId"></param>
        /// <returns>操作结果集</returns>
        MsResult InsertForAssetClass(string sExcelPath, string sSheetName, int lotId, string fileType);
        /// <summary>
        /// 插入资产目录信息到服务器临时表（注意批次）
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="lotId"></param>
        /// <returns>操作结果集</returns>
        MsResult InsertForAssetCategory(string sExcelPath, string sSheetName, int lotId, string fileType);
        /// <summary>
        /// 通过计量单位名称获取计量单位编码
        /// </summary>
        /// <param name="unitName"></param>
        /// <returns></returns>
        string GetUnitCodeByName(string unitName);
        /// <summary>
        /// 插入区域信息到服务器临时表（注意批次）
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="lotId"></param>
        /// <returns>操作结果集</returns>
        MsResult InsertForArea(string sExcelPath, string sSheetName, int lotId, string fileType);
        /// <summary>
        /// 插入供应商信息到服务器临时表（注意批次）
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="lotId"></param>
        /// <returns>操作结果集</returns>
        MsResult InsertForSupply(string sExcelPath, string sSheetName, int lotId, string fileType);
        /// <summary>
        /// 插入财务部门信息到服务器临时表（注意批次）
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="lotId"></param>
        /// <returns>操作结果集</returns>
        MsResult InsertForFinanceDeptment(string sExcelPath, string sSheetName, int lotId, string fileType);
        /// <summary>
        /// 将一个数字字符左边补齐成4位字符
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        string TransTo4Len(string number);
        /// <summary>
        /// 插入职位信息到服务器临时表（注意批次）
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="lotId"></param>
        /// <returns>操作结果集</returns>
        MsResult InsertForPosition(string sExcelPath, string sSheetName, int lotId, string fileType);
        /// <summary>
        /// 插入用户角色信息到服务器临时表（注意批次）
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="lotId"></param>
        /// <returns>操作结果集</returns>
        MsResult InsertForUser(string sExcelPath, string sSheetName, int lotId, string fileType);

        /// <summary>
        /// 取得Excel内容
        /// </summary>
        /// <param name="sExcelPath">Excel文件路径</param>
        /// <param name="sSheetName">Excel中的子表名称</param>
        /// <param name="fileType"></param>
        /// <returns>Excel内容的DataSet集合</returns>
        DataSet GetExcelToDS(string sExcelPath, string sSheetName, string fileType);

        /// <summary>
        /// 清空临时表数据
        /// </summary>
        /// <param name="tableName">完全限定的表名</param>
        /// <returns></returns>
        bool DeleteTable(string tableName);

        #region 导入批次部分

        /// <summary>
        /// Returns the new lot number as an int. The Insert* methods take that same int as lotId,
        /// so create the lot before importing any sheet and pass its number to each of them.
        /// </summary>
        int AddImportLot(string sExcelPath, string fileName, string strImportType, string desc);

        /// <summary>
        /// Lists every import lot with no filter, for example so that a lot can be picked for
        /// DeleteLot.
        /// </summary>
        List<MsImportLot> GetAllImportLot();

        /// <summary>
        /// Takes the lot id as a string, while AddImportLot returns it as an int and the Insert*
        /// methods take an int; callers convert between the two.
        /// </summary>
        MsResult DeleteLot(string lotId);

        /// <summary>
        /// Returns the query text for the lot listing rather than the rows themselves, so the
        /// caller runs it, for example for paging.
        /// </summary>
        string GetAllImportLotSQL();
        #endregion
    }
}
