/*
 * Reads template and column-dictionary data from the database and builds the SELECT statements
 * used for Excel export. It resolves an asset type code to a table name, lists a type's templates,
 * loads one template and its column-dictionary IDs, and reads dictionary rows from DIC_B1. Those
 * rows are turned into MsAssetDict objects, which BuilderSqlStringAllChinese joins into a SELECT
 * with Chinese column aliases and nested LEFT JOINs. GetExcelInfo then runs that statement with a
 * WHERE clause. All queries are built as strings and run through DataAccessor, and the string
 * arguments are quoted inline.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Lvc;

namespace Callemex.Lvc
{
    /// <summary>
    /// 导出Excel要用到的SQL语句实现方法
    /// </summary>
    public class ExportExcelLvcSQL : IExportExcelLvc
    {
        #region IExportExcel 成员

        #region 根据资产类型编码获取表名
        /// <summary>
        /// Looks up the table name for an asset type code in BAS_A1 and falls back to LVC_A1 when
        /// the query returns null. A non-null result is converted with ToString, so a database null
        /// would come back as an empty name rather than the fallback.
        /// </summary>
        public string GetTableNameByCode(string typecode)
        {
            string tableName = string.Empty;
            // Single quotes are doubled so the code stays inside the SQL string literal, and a
            // null code is treated as an empty string.
            string sql = "SELECT BAS_A1_50  FROM BAS_A1 WHERE BAS_A1_30='" + (typecode ?? string.Empty).Replace("'", "''") + "'";

            object result = DataAccessor.ExecuteScalar(sql);
            if (result != null)
            {
                tableName = result.ToString();
            }
            else
            {
                // Falls back to LVC_A1 when the lookup gives nothing.
                tableName = "LVC_A1";
            }
            return tableName;
        }
        #endregion
        /// <summary>
        /// 根据资产事务代码返回对应预先导入模板
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public List<DictLib> GetTempNameByTypeCode(string typeCode)
        {
            // One DictLib is added per INPLVC_A2 row whose INP_A2_40 matches, with the name first
            // and the ID second. No match gives an empty list.
            List<DictLib> tempList = new List<DictLib>();
            string sql = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INPLVC_A2 WHERE INP_A2_40='" + (typeCode ?? string.Empty).Replace("'", "''") + "'";
            string tempId = "";
            string tempName = "";
            DictLib tempDict;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(sql))
            {
                while (dataReader.Read())
                {
                    tempId = dataReader["TEMPID"].ToString();
                    tempName = dataReader["TEMPNAME"].ToString();
                    // The DictLib constructor takes the template name before the ID, the reverse
                    // of the column order in the query.
                    tempDict = new DictLib(tempName, tempId);
                    tempList.Add(tempDict);
                }
            }
            return tempList;
        }
        #region 根据资产表中文名,字段条件获取字段信息
        /// <summary>
        /// 根据查询条件取得字典表中的字段
        /// </summary>
        public DataSet GetTemplateByTableName(MsQuery msQuery)
        {
            List<string> columnList = new List<string>();
            // The DIC_B1_110='1' condition is always applied, so only columns with that flag set
            // are returned. The 1=1 prefix lets further conditions be appended with AND.
            string whereStr = " 1=1 and DIC_B1_110='1'  ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryStr = msQuery.queryText;
                // A caller's query text can use the placeholder $$tablename$$, which is replaced
                // with the DIC_B1_20 column before it is appended as an AND condition.
                queryStr = queryStr.Replace("$$tablename$$", "DIC_B1_20");
                whereStr = whereStr + " AND " + queryStr;
            }
            // Rows are ordered by DIC_B1_130, the same column GetColumnsByWhereStr maps to
            // sequence.
            string sql = "select dic_b1_10 as ID,dic_b1_20 as tableName,dic_b1_30 as columnName,dic_b1_40 as initChineseName,dic_b1_50 as chineseName,dic_b1_60 as engName,dic_b1_70 as columnType,dic_b1_80 as columnDisplayName,dic_b1_180 from dic_b1  where " + whereStr + " order by DIC_B1_130";

            return DataAccessor.ExecuteDataSet(sql);
        }
        #endregion

        #region 根据模板ID获取模板信息需要的SQL语句
        public MsInputTemp GetTemplateByTempID(string tempID)
        {
            // When no row matches, the returned object is a new MsInputTemp with its fields left
            // unset rather than null. When several rows match, the last one read overwrites the
            // earlier ones.
            MsInputTemp tempVO = new MsInputTemp();
            string strSql = "SELECT *  FROM INPLVC_A2 WHERE INP_A2_10='" + (tempID ?? string.Empty).Replace("'", "''") + "'";
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql))
            {
                while (idr.Read())
                {
                    tempVO.tempId = idr["INP_A2_10"].ToString();
                    tempVO.tempName = idr["INP_A2_20"].ToString();
                    tempVO.tempDesc = idr["INP_A2_30"].ToString();
                    tempVO.tempType = idr["INP_A2_40"].ToString();
                    tempVO.createUserId = idr["INP_A2_50"].ToString();
                    tempVO.createDate = idr["INP_A2_60"].ToString();
                }
            }

            return tempVO;
        }

        /// <summary>
        /// 根据对应的模板ID获取对应的列字典ID
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public string GetDicIDByTemp(string tempID)
        {
            // Returns two comma-separated lists joined by an ampersand: dictionary IDs from
            // INP_R2_20, then column IDs from INP_R2_50. For rows (5,A) and (7, empty), the result
            // is "5,7&A,". With no rows the result is just "&".
            string ids = string.Empty;
            string columnIds = string.Empty;
            string strSql = "SELECT INP_R2_20,INP_R2_50  FROM INPLVC_R2 WHERE INP_R2_10='" + (tempID ?? string.Empty).Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    ids = ids + dr["INP_R2_20"].ToString() + ",";

                    //可以为空值
                    columnIds = columnIds + dr["INP_R2_50"].ToString() + ",";
                }
            }
            // Removes the trailing comma left by the loop. The length check keeps Substring from
            // failing when no rows were read.
            ids = ids.Length > 0 ? ids.Substring(0, ids.Length - 1) : ids;
            // Empty INP_R2_50 values still add a comma during the loop, so both lists keep the
            // same number of positions.
            columnIds = columnIds.Length > 0 ? columnIds.Substring(0, columnIds.Length - 1) : columnIds;
            return ids + "&" + columnIds;
        }

        /// <summary>
        /// 实现填充 MsAssetDictList
        /// 根据条件获取DIC中的数据
        /// </summary>
        /// <returns></returns>
        public List<MsAssetDict> GetColumnsByWhereStr(string whereStr)
        {
            // An empty or null whereStr selects every DIC_B1 row. Only the first table of the
            // DataSet is read, and a null DataSet yields an empty list.
            List<MsAssetDict> msAssetDictList = new List<MsAssetDict>();
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select * from DIC_B1 ");
            if (!string.IsNullOrEmpty(whereStr))
            {
                strSql.Append(" where ").Append(whereStr);
            }
            // Ordering by DIC_B1_130 fixes the column order that BuilderSqlStringAllChinese later
            // uses in the SELECT list.
            strSql.Append(" order by DIC_B1_130 ");
            ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            if (ds != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    MsAssetDict msAssetDict = new MsAssetDict();
                    // Every column is read into a string with ToString, so the flags such as
                    // isRelationTable are compared as text later on.
                    msAssetDict.assetDictId = ds.Tables[0].Rows[i]["DIC_B1_10"].ToString();
                    msAssetDict.tableName = ds.Tables[0].Rows[i]["DIC_B1_20"].ToString();
                    msAssetDict.columnName = ds.Tables[0].Rows[i]["DIC_B1_30"].ToString();
                    msAssetDict.initChineseName = ds.Tables[0].Rows[i]["DIC_B1_40"].ToString();
                    msAssetDict.chineseName = ds.Tables[0].Rows[i]["DIC_B1_50"].ToString();
                    msAssetDict.engName = ds.Tables[0].Rows[i]["DIC_B1_60"].ToString();
                    msAssetDict.columnType = ds.Tables[0].Rows[i]["DIC_B1_70"].ToString();
                    msAssetDict.columnDisplayName = ds.Tables[0].Rows[i]["DIC_B1_80"].ToString();
                    msAssetDict.isView = ds.Tables[0].Rows[i]["DIC_B1_90"].ToString();
                    msAssetDict.isViewControl = ds.Tables[0].Rows[i]["DIC_B1_100"].ToString();
                    msAssetDict.isOutput = ds.Tables[0].Rows[i]["DIC_B1_110"].ToString();
                    msAssetDict.isListView = ds.Tables[0].Rows[i]["DIC_B1_120"].ToString();
                    msAssetDict.sequence = ds.Tables[0].Rows[i]["DIC_B1_130"].ToString();
                    msAssetDict.importChineseName = ds.Tables[0].Rows[i]["DIC_B1_140"].ToString();
                    msAssetDict.importIsEffect = ds.Tables[0].Rows[i]["DIC_B1_150"].ToString();
                    msAssetDict.importSequence = ds.Tables[0].Rows[i]["DIC_B1_160"].ToString();
                    msAssetDict.tempTableName = ds.Tables[0].Rows[i]["DIC_B1_170"].ToString();
                    msAssetDict.tempTableColumnName = ds.Tables[0].Rows[i]["DIC_B1_180"].ToString();
                    msAssetDict.isRelationTable = ds.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                    msAssetDict.relationTableName = ds.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                    msAssetDict.relationFieldId = ds.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                    msAssetDict.relationFieldName = ds.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                    msAssetDict.relationTableByname = ds.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                    msAssetDict.isDisplay = ds.Tables[0].Rows[i]["DIC_B1_240"].ToString();
                    msAssetDict.displayWidth = ds.Tables[0].Rows[i]["DIC_B1_250"].ToString();
                    msAssetDictList.Add(msAssetDict);
                }
            }
            return msAssetDictList;
        }
        #endregion
        #region 根据DIC构建SQL
        /// <summary>
        /// 功能说明：根据表名以及需要显示的字段名生成sql语句
        /// </summary>
        /// <param name="msAssetDictList">要显示的字段</param>
        /// <param name="tablename" >表名</param>
        /// <returns></returns>
        public string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList, string tablename)
        {
            StringBuilder sbJoin = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            string retSql = string.Empty;
            string strCol = string.Empty;
            string strTable = string.Empty;
            StringBuilder tabSb = new StringBuilder();

            // Plain columns are selected by name. Columns with isRelationTable set to "1" instead
            // take the related table's field through a LEFT JOIN on that table's alias.
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                if (msAssetDictList[i].isRelationTable != "1")
                {
                    strCol = strCol + msAssetDictList[i].columnName + " AS " + msAssetDictList[i].chineseName + ",";
                }
                else
                {
                    // The related field is selected through the alias relationTableByname, which
                    // is also the alias given to the joined table on the next line.
                    strCol = strCol + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].chineseName + ",";
                    // Each join ends with a closing parenthesis, so a matching opening parenthesis
                    // is added to tabSb for every relation column.
                    strTable = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].tableName + "."
                        + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + ") ";
                    sbJoin.Append(strTable).Append(" ");
                    tabSb.Append(" (");
                }
            }
            // Removes the trailing comma. An empty list would leave nothing between SELECT and
            // FROM.
            strCol = strCol.TrimEnd(',');
            // The opening parentheses go in front of the base table, which nests the joins. For
            // two relation columns, the result reads FROM ( ( T LEFT JOIN R1 a ON T.c = a.id) LEFT
            // JOIN R2 b ON T.d = b.id).
            sbSql.Append(" SELECT ").Append(strCol).Append(" FROM ").Append(tabSb).Append(tablename);

            sbSql.Append(sbJoin.ToString()).Append(" ");
            tabSb = null;
            sbJoin = null;
            return sbSql.ToString();
        }
        /// <summary>
        /// 根据SQL语句和条件获取数据
        /// </summary>
        public DataSet GetExcelInfo(string sql, string whereClause)
        {
            StringBuilder sbSql = new StringBuilder();
            // " where " is always appended, so whereClause must hold a condition. The sql argument
            // is meant to be the statement from BuilderSqlStringAllChinese, which ends after its
            // joins and has no WHERE of its own.
            sbSql.Append(sql).Append(" where ").Append(whereClause);
            return DataAccessor.ExecuteDataSet(sbSql.ToString());
        }
        #endregion
    }
        #endregion
}
