using System.Collections.Generic;

using Callemex.Message;
using Callemex.Asm.Message;

using System.Data;

namespace Callemex.Lvc
{
    /// <summary>
    /// Builds Excel exports from ledger data: resolves a category code to its table and templates,
    /// then the template's dictionary columns, and assembles a query whose column headings are all
    /// in Chinese before fetching the rows.
    /// </summary>
    public interface IExportExcelLvc
    {

        /// <summary>
        /// 批量从LVC表中得到低值易耗品的CODENAME
        /// </summary>
        /// <param name="typecode">低值易耗品的类别</param>
        /// <returns>CODENAME</returns>
        string GetTableNameByCode(string typecode);

        /// <summary>
        /// 通过LVC_CATEGORY.CODE查询LVC_CATEGORY.DESCRIPTION
        /// </summary>
        /// <param name="typeCode">低值易耗品分类编码</param>
        /// <returns>低值易耗品分类描述</returns>
        List<DictLib> GetTempNameByTypeCode(string typeCode);

        /// <summary>
        /// 根据查水条件查询LVC_EXPORT_QUERY的记录
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns>收到的查询结果</returns>
        DataSet GetTemplateByTableName(MsQuery msQuery);

        /// <summary>
        /// 通过模板TEMP_ID查询模板名称
        /// </summary>
        /// <param name="tempID">模板TEMP_ID</param>
        /// <returns>模板名称</returns>
        MsInputTemp GetTemplateByTempID(string tempID);

        /// <summary>
        /// 得到指定模板表里的模板DIC_ID
        /// </summary>
        /// <param name="tempID">TEMP_ID</param>
        /// <returns>DIC_ID字符串</returns>
        string GetDicIDByTemp(string tempID);

        /// <summary>
        /// 返回与模板表里的DIC_ID相匹配的FIELD_CODE和FIELD_DESC，存入List集合
        /// </summary>
        /// <param name="whereStr">过滤条件SQL语句</param>
        /// <returns>List集合</returns>
        List<MsAssetDict> GetColumnsByWhereStr(string whereStr);

		/// <summary>
		/// 拼装导出Excel所需要的SQL语句（纯中文）
		/// </summary>
		/// <param name="msAssetDictList">字典表信息</param>
		/// <param name="tablename">要导出的数据表信息</param>
		/// <returns>禹出要的sql</returns>
		string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList, string tablename);
		/// <summary>
		/// 获取exel到ds
		/// </summary>
		/// <param name="sql">查询语句</param>
		/// <param name="whereClause">过滤语句</param>
		/// <returns>要导出的dataset</returns>
		DataSet GetExcelInfo(string sql, string whereClause);

    }
}
