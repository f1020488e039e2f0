/*
 * A business-layer front for IExportExcelLvc. The constructor loads an implementation by type name
 * from Callemex.Lvc.dll through Factory.CreateObject. Each public method then passes its arguments
 * unchanged to that single processor and returns its result as is, adding no validation or caching
 * of its own.
 */
using System.Collections.Generic;
using Callemex.Message;
using System.Data;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Lvc
{
    public class ExportExcelLvcBLL
    {
        /// <summary>
        /// Set once in the constructor and shared by every method; the explicit cast throws
        /// InvalidCastException if the created object does not implement IExportExcelLvc.
        /// </summary>
        private IExportExcelLvc processor;

        public ExportExcelLvcBLL()
        {
            string dllPath = "Callemex.Lvc.dll";
            string type = "Callemex.Lvc.ExportExcelLvc";
            // The type is resolved at run time from the assembly and type name strings, so
            // renaming either breaks construction without any compile error.
            processor = (IExportExcelLvc)Factory.CreateObject(dllPath, type, (ImportComponentType.DotNetDll));
        }
        /// <summary>
        /// 根据typecode获取表名
        /// </summary>
        /// <returns></returns>
        public string GetTableNameByCode(string typecode)
        {
            return processor.GetTableNameByCode(typecode);

        }
        /// <summary>
        /// 根据类型编号获取模板
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetTempNameByTypeCode(string typeCode)
        {
            return processor.GetTempNameByTypeCode(typeCode);
        }
        /// <summary>
        /// 获取数据字典
        /// </summary>
        /// <returns></returns>
        public DataSet GetTemplateByTableName(MsQuery msQuery)
        {
            return processor.GetTemplateByTableName(msQuery);
        }
        /// <summary>
        /// 根据ID得到模板
        /// </summary>
        /// <param name="tempID"></param>
        public MsInputTemp GetTemplateByTempID(string tempID)
        {
            return processor.GetTemplateByTempID(tempID);
        }
        /// <summary>
        /// 根据模板ID得到相应的DictID
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public string GetDicIDByTemp(string tempID)
        {
            return processor.GetDicIDByTemp(tempID);
        }
        /// <summary>
        /// 根据传入的str得到所对应的字段
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public List<MsAssetDict> GetColumnsByWhereStr(string whereStr)
        {
            return processor.GetColumnsByWhereStr(whereStr);
        }

        /// <summary>
        /// 拼导出源查询语句通用用的
        /// </summary>
        /// <param name="msAssetDictList"></param>
        /// <returns></returns>
        public string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList, string tableName)
        {
            return processor.BuilderSqlStringAllChinese(msAssetDictList, tableName);
        }

        /// <summary>
        /// 得到导出明细
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet GetExcelInfo(string sql, string whereClause)
        {
            // sql and whereClause are forwarded exactly as given; how they are combined is up to
            // the processor.
            return processor.GetExcelInfo(sql, whereClause);
        }
    }
}
