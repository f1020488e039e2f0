/*
 * Forwards every template, dictionary and export call to an IExportExcel processor and adds no
 * logic of its own, so each result, null return and exception comes straight from that processor.
 * The constructor obtains the processor once, and the instance keeps it for its whole lifetime.
 * The signatures fit together: the column list from GetColumnsByWhereStr can be passed to
 * BuilderSqlString or BuilderSqlStringAllChinese, and their string result matches the sql
 * parameter of GetExcelInfo.
 */
using System.Collections.Generic;
using System.Data;
using Callemex;
using Callemex.Asm;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Asm {
    public class ExportExcelBLL {
        /// <summary>
        /// Only the constructor sets this field. Every public method uses it without a null check,
        /// so a null here shows up as a NullReferenceException on the first call.
        /// </summary>
        IExportExcel processor = null;

        public ExportExcelBLL()
        {
            string dllName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.ExportExcel";
            // The explicit cast throws InvalidCastException if the created object does not
            // implement IExportExcel, while a null result passes the cast and stays null. The
            // assembly and type names are fixed here, so using another implementation means
            // changing these two strings.
            processor = (IExportExcel)Factory.CreateObject(dllName, className, ImportComponentType.DotNetDll, null);
        }
        /// <summary>
        /// 根据忙生成表名称查询模本信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetTemplateByTableName(MsQuery msQuery) {
            return processor.GetTemplateByTableName(msQuery);
        }
        /// <summary>
        /// 根据模版ID查询模本
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public MsInputTemp GetTemplateByTempID(string tempID) { 
            return processor.GetTemplateByTempID(tempID);
        }

        /// <summary>
        /// 根据模板ID查询当前DictionaryID
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public string GetDicIDByTempID(string tempID) { 
            return processor.GetDicIDByTempID(tempID);
        }
        /// <summary>
        /// 根据模板ID查询当前类型
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public string GetDicIDByTemp(string tempID)
        {
            // Takes the same tempID argument as GetDicIDByTempID but calls a separate processor
            // member, so each method maps to its own implementation.
            return processor.GetDicIDByTemp(tempID);
        }
         /// <summary>
        /// 根据忙模板ID删除模本
        /// </summary>
        /// <param name="tempID"></param>
        public MsResult DeleteTemplate(string tempID)
        {
            return processor.DeleteTemplate(tempID);
        }
         /// <summary>
        /// 保留模
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msInputRel"></param>
        /// <returns></returns>
        public MsResult SaveTemplate(MsInputTemp msTemp,List<MsInputTempRel> msInputRel)
        {
            return processor.SaveTemplate(msTemp,msInputRel);
        }
        /// <summary>
        /// 根据类型查询模版名称
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public List<DictLib> GetTempNameByTypeCode(string typeCode)
        {
            return processor.GetTempNameByTypeCode(typeCode);
        }

        public string GetTableNameByCode(string typecode)
        {
            return processor.GetTableNameByCode(typecode);
        }
         /// <summary>
        /// 根据W条件
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public List<MsAssetDict> GetColumnsByWhereStr(string whereStr)
        {
            // whereStr goes to the processor unchanged.
            return processor.GetColumnsByWhereStr(whereStr);
        }
         /// <summary>
        /// 据列拼接字符串
        /// </summary>
        /// <param name="msAssetDictList"></param>
        /// <returns></returns>
        public string BuilderSqlString(List<MsAssetDict> msAssetDictList,string tableName)
        {
            return processor.BuilderSqlString(msAssetDictList,tableName);
        }
         /// <summary>
        /// 据字段和表名返回数据
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet GetExcelInfo(string sql, string whereClause)
        {
            // Both sql and whereClause reach the processor exactly as the caller supplied them.
            return processor.GetExcelInfo(sql,whereClause);
        }

        public string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList, string tableName)
        {
            // Takes the same inputs as BuilderSqlString but calls a separate processor member, so
            // the two may build different strings from one column list.
            return processor.BuilderSqlStringAllChinese(msAssetDictList,tableName);

        }
    }
}
