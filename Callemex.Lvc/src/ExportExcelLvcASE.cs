/*
 * Reads export metadata from the database and builds the SQL that pulls export rows. A type code
 * leads to a table name and its templates, and a template ID leads to its header row and to the
 * dictionary and column IDs linked to it. DIC_B1 rows describe each exportable column, and as
 * MsAssetDict objects they feed BuilderSqlStringAllChinese, which returns a SELECT with no WHERE.
 * GetExcelInfo then appends the caller's condition and runs the query. Each method builds its SQL
 * by concatenation and runs it through DataAccessor: quoted literal values go through EscapeSql
 * first, while query fragments are inserted exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Lvc
{
    /// <summary>
    /// Implements IExportExcelLvc and holds no fields, so every call is independent of earlier
    /// ones.
    /// </summary>
    public class ExportExcelLvcASE : IExportExcelLvc
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value cannot end the surrounding '...' literal,
            // e.g. a'b becomes a''b; null stays null, and concatenating null into the SQL yields
            // an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 根据类型编号获取表名
        /// </summary>
        /// <param name="typecode"></param>
        /// <returns></returns>
        public string GetTableNameByCode(string typecode)
        {

            string tablename = string.Empty;
            // Looks up BAS_A1_50 for the row whose BAS_A1_30 equals the type code.
            string sql = "SELECT BAS_A1_50  FROM BAS_A1 WHERE BAS_A1_30='" + EscapeSql(typecode) + "'";
            object obj = DataAccessor.ExecuteScalar(sql);
            // A null scalar result, as when no row matches, falls back to the default table LVC_A1
            // rather than leaving the empty string.
            if (obj != null)
            {
                tablename = obj.ToString();
            }
            else
            {
                tablename = "LVC_A1";
            }
            return tablename;
        }
        /// <summary>
        /// 根据类型编号获取模板
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public List<DictLib> GetTempNameByTypeCode(string typeCode)
        {
            List<DictLib> dirlist = new List<DictLib>();
            // Every INPLVC_A2 row whose INP_A2_40 matches the type code becomes one DictLib; no
            // match gives an empty list, not null.
            string sql = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INPLVC_A2 WHERE INP_A2_40='" + EscapeSql(typeCode) + "'";
            string key = "";
            string value = "";
            DictLib dic;
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    key = dr["TEMPID"].ToString();
                    value = dr["TEMPNAME"].ToString();
                    // The DictLib constructor receives the template name first and the template ID
                    // second.
                    dic = new DictLib(value, key);
                    dirlist.Add(dic);
                }
            }
            return dirlist;
        }
        /// <summary>
        /// 获取数据字典
        /// </summary>
        /// <returns></returns>
        public DataSet GetTemplateByTableName(MsQuery msQuery)
        {
            List<string> displayColumns = new List<string>();
            //查所有字段列表

            string whereStr = " 1=1 and DIC_B1_110='1'  ";
            // A null query or empty queryText leaves only the fixed filter on DIC_B1_110.
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                var queryText = msQuery.queryText;
                // $$tablename$$ is a placeholder in the caller's condition, rewritten to the
                // DIC_B1_20 column, e.g. "$$tablename$$='LVC_A1'" becomes "DIC_B1_20='LVC_A1'";
                // the rest of the condition is appended as written.
                queryText = queryText.Replace("$$tablename$$", "DIC_B1_20");
                whereStr += " AND " + queryText;
            }
            // Only rows with DIC_B1_110='1', the column GetColumnsByWhereStr maps to isOutput, are
            // returned, ordered by DIC_B1_130 (sequence) and aliased so callers can read the
            // columns by name.
            string sql = "select dic_b1_10 as ID,dic_b1_20 as tableName,dic_b1_30 as columnName,dic_b1_40 as initChineseName,dic_b1_50 as chineseName,dic_b1_60 as engName,dic_b1_70 as columnType,dic_b1_80 as columnDisplayName,dic_b1_180 from dic_b1  where " + whereStr + " order by DIC_B1_130";

            return DataAccessor.ExecuteDataSet(sql);
        }
        /// <summary>
        /// 根据ID得到模板
        /// </summary>
        /// <param name="tempID"></param>
        public MsInputTemp GetTemplateByTempID(string tempID)
        {
            MsInputTemp tmp = new MsInputTemp();
            string sql = "SELECT *  FROM INPLVC_A2 WHERE INP_A2_10='" + EscapeSql(tempID) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                // If several rows share the ID, the last one's values remain; with no row, the
                // returned MsInputTemp keeps its default field values rather than being null.
                while (dr.Read())
                {

                    tmp.tempId = dr["INP_A2_10"].ToString();
                    tmp.tempName = dr["INP_A2_20"].ToString();
                    tmp.tempDesc = dr["INP_A2_30"].ToString();
                    tmp.tempType = dr["INP_A2_40"].ToString();
                    tmp.createUserId = dr["INP_A2_50"].ToString();
                    tmp.createDate = dr["INP_A2_60"].ToString();
                }
            }
            return tmp;
        }
        /// <summary>
        /// 得到相应模板的ID
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public string GetDicIDByTemp(string tempID)
        {
            string res = string.Empty;
            string ids = string.Empty;
            string columnids = string.Empty;
            // Builds two parallel comma lists from the same rows, so the nth ID pairs with the nth
            // column ID, e.g. rows (a,x) and (b,y) give "a,b&x,y"; with no rows the result is just
            // "&".
            string sql = "SELECT INP_R2_20,INP_R2_50  FROM INPLVC_R2 WHERE INP_R2_10='" + EscapeSql(tempID) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    ids += dr["INP_R2_20"].ToString() + ",";
                    columnids += dr["INP_R2_50"].ToString() + ",";
                }
            }
            if (ids.Length > 0)
            {
                // Removes the trailing comma that the loop leaves after the last value.
                ids = ids.Substring(0, ids.Length - 1);
            }
            if (columnids.Length > 0)
            {
                columnids = columnids.Substring(0, columnids.Length - 1);
            }
            return ids + "&" + columnids;
        }
        /// <summary>
        /// 根据传入的str得到所对应的字段
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public List<MsAssetDict> GetColumnsByWhereStr(string whereStr)
        {
            List<MsAssetDict> assetlist = new List<MsAssetDict>();
            StringBuilder sql = new StringBuilder();
            DataSet ds = new DataSet();
            sql.Append(" select * from DIC_B1 ");
            // whereStr is inserted verbatim after WHERE; null or empty returns every DIC_B1 row.
            if (!string.IsNullOrEmpty(whereStr))
            {
                sql.Append(" where ").Append(whereStr);
            }
            sql.Append(" order by DIC_B1_130 ");
           
            ds = DataAccessor.ExecuteDataSet(sql.ToString());
            // Only the first table of the DataSet is read; a null DataSet yields an empty list.
            if (ds != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    MsAssetDict dict = new MsAssetDict();
                    // Copies every DIC_B1 column as a string; BuilderSqlStringAllChinese later
                    // reads columnName, chineseName, tableName and the relation fields set here.
                    dict.assetDictId = ds.Tables[0].Rows[i]["DIC_B1_10"].ToString();
                    dict.tableName = ds.Tables[0].Rows[i]["DIC_B1_20"].ToString();
                    dict.columnName = ds.Tables[0].Rows[i]["DIC_B1_30"].ToString();
                    dict.initChineseName = ds.Tables[0].Rows[i]["DIC_B1_40"].ToString();
                    dict.chineseName = ds.Tables[0].Rows[i]["DIC_B1_50"].ToString();
                    dict.engName = ds.Tables[0].Rows[i]["DIC_B1_60"].ToString();
                    dict.columnType = ds.Tables[0].Rows[i]["DIC_B1_70"].ToString();
                    dict.columnDisplayName = ds.Tables[0].Rows[i]["DIC_B1_80"].ToString();
                    dict.isView = ds.Tables[0].Rows[i]["DIC_B1_90"].ToString();
                    dict.isViewControl = ds.Tables[0].Rows[i]["DIC_B1_100"].ToString();
                    dict.isOutput = ds.Tables[0].Rows[i]["DIC_B1_110"].ToString();
                    dict.isListView = ds.Tables[0].Rows[i]["DIC_B1_120"].ToString();
                    dict.sequence = ds.Tables[0].Rows[i]["DIC_B1_130"].ToString();
                    dict.importChineseName = ds.Tables[0].Rows[i]["DIC_B1_140"].ToString();
                    dict.importIsEffect = ds.Tables[0].Rows[i]["DIC_B1_150"].ToString();
                    dict.importSequence = ds.Tables[0].Rows[i]["DIC_B1_160"].ToString();
                    dict.tempTableName = ds.Tables[0].Rows[i]["DIC_B1_170"].ToString();
                    dict.tempTableColumnName = ds.Tables[0].Rows[i]["DIC_B1_180"].ToString();
                    dict.isRelationTable = ds.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                    dict.relationTableName = ds.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                    dict.relationFieldId = ds.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                    dict.relationFieldName = ds.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                    dict.relationTableByname = ds.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                    dict.isDisplay = ds.Tables[0].Rows[i]["DIC_B1_240"].ToString();
                    dict.displayWidth = ds.Tables[0].Rows[i]["DIC_B1_250"].ToString();
                    assetlist.Add(dict);
                }
            }
            return assetlist;
        }
        /// <summary>
        /// 拼导出源查询语句通用用的
        /// </summary>
        /// <param name="msAssetDictList"></param>
        /// <returns></returns>
        public string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList, string tablename)
        {
            StringBuilder fieldStr = new StringBuilder();
            StringBuilder sqlStr = new StringBuilder();
            string findStr = string.Empty;
            string joinStr = string.Empty;

            StringBuilder innerStr = new StringBuilder();
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                // A plain column is selected under its chineseName alias; a relation column ("1")
                // instead selects the lookup field through the join alias, under the same
                // chineseName.
                if (msAssetDictList[i].isRelationTable != "1")
                {
                    findStr += msAssetDictList[i].columnName + " AS " + msAssetDictList[i].chineseName + ",";
                }
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    findStr += msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].chineseName + ",";
                    // Each LEFT JOIN ends with ')' and adds one ' (' to innerStr, which goes
                    // before the base table, so the parentheses balance and the joins nest: two
                    // relation columns give FROM ( ( T LEFT JOIN A a ON ...) LEFT JOIN B b ON
                    // ...). The ON side uses each item's own tableName, not the tablename
                    // parameter.
                    joinStr = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].tableName + "." + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + ") ";
                    fieldStr.Append(joinStr).Append(" ");
                    innerStr.Append(" (");
                }
            }
            // Removes the comma left after the last selected field.
            findStr = findStr.TrimEnd(',');
            // The statement ends after the joins with no WHERE; GetExcelInfo adds one.
            sqlStr.Append(" SELECT ").Append(findStr).Append(" FROM ").Append(innerStr).Append(tablename);
            sqlStr.Append(fieldStr.ToString()).Append(" ");
            innerStr = null;
            fieldStr = null;
            return sqlStr.ToString();
        }
        /// <summary>
        /// 得到导出明细
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet GetExcelInfo(string sql, string whereClause)
        {
            StringBuilder strSql = new StringBuilder();
            // " where " is always appended, so whereClause must be a non-empty condition such as
            // "1=1", and sql must not already contain a WHERE.
            strSql.Append(sql).Append(" where ").Append(whereClause);
            return DataAccessor.ExecuteDataSet(strSql.ToString());
        }
    }
}
