using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 模板
    /// </summary>
    public interface IExportExcel
    {
        /// <summary>
        /// 获取显示项子表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        DataSet GetTemplateByTableName(MsQuery msQuery);

        /// <summary>
        /// 查询用户定制模板信息
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        MsInputTemp GetTemplateByTempID(string tempID);

        /// <summary>
        /// 通过模板ID 获取对应的字典ID
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        string GetDicIDByTempID(string tempID);

        /// <summary>
        /// 通过模板ID，获取模板主表对象信息
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        string GetDicIDByTemp(string tempID);

        /// <summary>
        /// 通过模板CODE 获取对应的子表的表名
        /// </summary>
        /// <param name="typecode"></param>
        /// <returns></returns>
        string GetTableNameByCode(string typecode);

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        MsResult DeleteTemplate(string tempID);

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msInputRel"></param>
        /// <returns></returns>
        MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msInputRel);

        /// <summary>
        /// 根据数据字典类型获取模板列表
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        List<DictLib> GetTempNameByTypeCode(string typeCode);

        /// <summary>
        /// 通过where语句获得字典项列表
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        List<MsAssetDict> GetColumnsByWhereStr(string whereStr);

        /// <summary>
        /// 创建查询的SQL语句
        /// </summary>
        /// <param name="msAssetDictList"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        string BuilderSqlString(List<MsAssetDict> msAssetDictList, string tableName);
        /// <summary>
        /// 创建查询的SQL语句，使EXCEL列名为中文
        /// </summary>
        /// <param name="msAssetDictList"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList,string tablename);

        /// <summary>
        /// 通过语句创建并返回数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        DataSet GetExcelInfo(string sql,string whereClause);
    }
}
