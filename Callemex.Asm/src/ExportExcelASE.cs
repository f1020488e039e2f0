/*
 * Serves export templates and export queries from a field dictionary kept in DIC_B1. A template is
 * one INP_A2 header row plus INP_R2 rows, each naming a dictionary entry and the DIC_B1_50 text
 * copied from it. GetColumnsByWhereStr turns DIC_B1 rows into MsAssetDict objects, which is the
 * list both BuilderSqlString methods take to produce SELECT and LEFT JOIN text. GetExcelInfo then
 * adds a WHERE clause and runs the query. SaveTemplate chooses between insert and update depending
 * on whether the template already has an ID. The sqlText and sqlNumber helpers format every value
 * that is pasted into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Asm;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 导出excel自定义接口
    /// </summary>
    public class ExportExcelASE : IExportExcel
    {
        /// <summary>
        /// 获取资产类型
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetTemplateByTableName(MsQuery msQuery)
        {
            List<string> sqlStringList = new List<string>();
            List<MsAssetDict> msAssetDictList = new List<MsAssetDict>();
            DataSet ds = new DataSet();
            // Only dictionary rows whose DIC_B1_110 is '1' are returned. GetColumnsByWhereStr maps
            // that column to isOutput.
            string strWhere = " 1=1 and DIC_B1_110='1'  ";
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                // The caller writes $$tablename$$ in place of the column name, so
                // "$$tablename$$='ASM_A1'" becomes "DIC_B1_20='ASM_A1'" before it is ANDed onto
                // the filter.
                queryText = queryText.Replace("$$tablename$$", "DIC_B1_20");
                strWhere += " AND " + queryText;
            }
            // Rows are ordered by DIC_B1_130, the column GetColumnsByWhereStr reads as sequence.
            string strSql = "select dic_b1_10 as ID,dic_b1_20 as tableName,dic_b1_30 as columnName,dic_b1_40 as initChineseName,dic_b1_50 as chineseName,dic_b1_60 as engName,dic_b1_70 as columnType,dic_b1_80 as columnDisplayName,dic_b1_180 from dic_b1  where " + strWhere + " order by DIC_B1_130";
            ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            return ds;
        }

        /// <summary>
        /// 根据模板ID查询
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public MsInputTemp GetTemplateByTempID(string tempID)
        {
            MsInputTemp msTemp = new MsInputTemp();
            // A non-numeric tempID becomes NULL, and standard SQL never counts a comparison with
            // NULL as a match, so the query returns no row.
            string strSql = "SELECT *  FROM INP_A2 WHERE INP_A2_10=" + sqlNumber(tempID);
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                // If several rows match, the last one read wins. With no row, the returned object
                // keeps its default fields and has an empty tempId.
                while (dr.Read())
                {
                    msTemp.tempId = dr["INP_A2_10"].ToString();
                    msTemp.tempName = dr["INP_A2_20"].ToString();
                    msTemp.tempDesc = dr["INP_A2_30"].ToString();
                    msTemp.tempType = dr["INP_A2_40"].ToString();
                    msTemp.createUserId = dr["INP_A2_50"].ToString();
                    msTemp.createDate = dr["INP_A2_60"].ToString();
                }
                
            }
            return msTemp;
        }

        /// <summary>
        /// 根据tempID查询字段ID组
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public string GetDicIDByTempID(string tempID)
        {
            string dicIDs = string.Empty;
            string strSql = "SELECT INP_R2_20  FROM INP_R2 WHERE INP_R2_10=" + sqlNumber(tempID);
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    // Relation rows 12 and 15 produce "12,15," here, and the trailing comma is
                    // removed below. No rows produce an empty string.
                    dicIDs += dr["INP_R2_20"].ToString() + ",";
                }
            }
            if (dicIDs.Length > 0)
            {
                dicIDs = dicIDs.Substring(0, dicIDs.Length - 1);
            }
            return dicIDs;
        }

        /// <summary>
        /// 根据tempID查询字段ID组
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public string GetDicIDByTemp(string tempID)
        {
            string dicIDs = string.Empty;
            string errorDesc = string.Empty;
            // Builds the same ID list as GetDicIDByTempID, plus a parallel list of INP_R2_50
            // values in the same row order.
            string strSql = "SELECT INP_R2_20,INP_R2_50  FROM INP_R2 WHERE INP_R2_10=" + sqlNumber(tempID);
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    dicIDs += dr["INP_R2_20"].ToString() + ",";
                    errorDesc += dr["INP_R2_50"].ToString() + ",";
                }
            }
            if (dicIDs.Length > 0)
            {
                dicIDs = dicIDs.Substring(0, dicIDs.Length - 1);
            }
            if (errorDesc.Length > 0)
            {
                errorDesc = errorDesc.Substring(0, errorDesc.Length - 1);
            }
            // Two rows give something like "12,15&descA,descB", and no rows give "&". A caller
            // that splits on '&' and then ',' depends on neither character appearing inside the
            // values.
            return dicIDs + "&" + errorDesc;
        }

        /// <summary>
        /// 根据资产类型查表名
        /// </summary>
        /// <returns></returns>
        public string GetTableNameByCode(string typecode)
        {
            string tableName = string.Empty;
            // BAS_A1_30 holds the type code and BAS_A1_50 holds the table name.
            string sql = "SELECT BAS_A1_50  FROM BAS_A1 WHERE BAS_A1_30='" + sqlText(typecode) + "'";
            object strTableName = DataAccessor.ExecuteScalar(sql);
            if (null != strTableName)
            {
                tableName = strTableName.ToString();
            }
            else
            {
                // An unknown type code, or one with no row, falls back to the ASM_A1 table.
                tableName = "ASM_A1";
            }
            return tableName;
        }

        /// <summary>
        /// 根据模板ID删除
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public MsResult DeleteTemplate(string tempID)
        {
            return deleteTemplate(tempID);
        }

        /// <summary>
        ///  保存和修改模板
        /// </summary>
        /// <param name="msTemp"></param>
        public MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msInputRel)
        {
            MsResult msResult = new MsResult();
            // A missing template is rejected with code -999 before any database work is done.
            if (null == msTemp)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // A non-empty tempId means the template already exists, and its relation rows are
            // fully replaced. An empty tempId means a new ID is allocated.
            if (!string.IsNullOrEmpty(msTemp.tempId))
            {
                msResult = updateTemplate(msTemp, msInputRel);
            }
            else
            {
                msResult = saveTemplate(msTemp, msInputRel);
            }
            return msResult;
        }

        /// <summary>
        /// 获取模版名称
        /// </summary>
        public List<DictLib> GetTempNameByTypeCode(string typeCode)
        {
            List<DictLib> list = new List<DictLib>();
            string sql = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INP_A2 WHERE INP_A2_40='" + sqlText(typeCode) + "'";
            string tempId = "";
            string tempName = "";
            DictLib p;
            // The finally block disposes the reader even when reading throws.
            IDataReader dr = DataAccessor.ExecuteReader(sql);
            try
            {
                while (dr.Read())
                {
                    tempId = dr["TEMPID"].ToString();
                    tempName = dr["TEMPNAME"].ToString();
                    // Each DictLib is built with the template name first and the template ID
                    // second.
                    p = new DictLib(tempName, tempId);
                    list.Add(p);
                }
            }
            finally
            {
               if (dr != null) dr.Dispose();
            }
            return list;
        }

        /// <summary>
        /// 根据dicid构建sql语句并得出数据
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        public DataSet GetExcelInfo(string sql, string whereClause)
        {
            DataSet ds = new DataSet();
            StringBuilder strSql = new StringBuilder();
            // " where " is always appended, so whereClause must not be empty; "1=1" is enough to
            // select all rows. The sql argument must end where a WHERE can follow, as the text
            // from the BuilderSqlString methods does.
            strSql.Append(sql).Append(" where ").Append(whereClause);
            ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            return ds;
        }
        /// <summary>
        /// 根据模板查询构建全中文sql语句
        /// </summary>
        /// <param name="msAssetDictList"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList,string tablename)
        {
            StringBuilder selectSql = new StringBuilder();
            StringBuilder joinSql = new StringBuilder();
            string strColumn = string.Empty;
            string strLeftTableJoin = string.Empty;
            StringBuilder openParens = new StringBuilder();
            // Plain columns are aliased by chineseName. Relation columns are read from the joined
            // table's alias and field name, and are also aliased by chineseName.
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                if (msAssetDictList[i].isRelationTable != "1")
                {
                    strColumn += msAssetDictList[i].columnName + " AS " + msAssetDictList[i].chineseName + ",";
                }
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    strColumn += msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].chineseName + ",";
                    // Each join ends with ")", and a matching " (" is added to openParens. With
                    // two relation entries the FROM clause reads "( (T LEFT JOIN A a ON T.c =
                    // a.id) LEFT JOIN B b ON T.d = b.id)", which is the nested form for chaining
                    // several joins. The ON side uses the entry's own tableName, not the tablename
                    // argument.
                    strLeftTableJoin = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].tableName + "." + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + ") ";
                    //多级左连接
                    joinSql.Append(strLeftTableJoin).Append(" ");
                    openParens.Append(" (");
                }
            }
            // For ASM_C4, when column ASM_C4_340 is already selected, an extra 数量差异 column is
            // added: ASM_C4_340 minus ASM_C4_100, with nulls read as 0. For example, 5 and 3 give
            // 2, and null and 3 give -3.
            if (tablename == "ASM_C4" && strColumn.IndexOf("ASM_C4_340") > -1)
            {
                strColumn += "(iif(IsNull(ASM_C4_340), 0, ASM_C4_340) - iif(IsNull(ASM_C4_100), 0, ASM_C4_100)) AS 数量差异";
            }
            // The extra ASM_C4 expression has no trailing comma, so TrimEnd only strips a comma
            // when that expression was not added.
            strColumn = strColumn.TrimEnd(',');

            // StringBuilder.ToString gives openParens as text here, so every opening parenthesis
            // comes before the base table name.
            selectSql.Append(" SELECT " + strColumn + " FROM " + openParens + tablename);
            selectSql.Append(joinSql).Append(" ");
            openParens = null;
            joinSql = null;
            return selectSql.ToString();
        }
        /// <summary>
        /// 根据条件获取字段数据源
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public List<MsAssetDict> GetColumnsByWhereStr(string whereStr)
        {
            List<MsAssetDict> list = new List<MsAssetDict>();
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            // Without a filter, every dictionary row is returned. With one, whereStr is used
            // verbatim after WHERE.
            strSql.Append(" select * from DIC_B1 ");
            if (!string.IsNullOrEmpty(whereStr))
            {
                strSql.Append(" where ").Append(whereStr);
            }
            strSql.Append(" order by DIC_B1_130 ");
            ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            // A null DataSet gives an empty list. Otherwise only the first table is read, and
            // every DIC_B1 column is copied as text in DIC_B1_130 order.
            if (null != ds)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    MsAssetDict msAssetDict = new MsAssetDict();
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
                    // isRelationTable together with the four relation fields below is what makes
                    // the BuilderSqlString methods emit a LEFT JOIN for this entry.
                    msAssetDict.isRelationTable = ds.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                    msAssetDict.relationTableName = ds.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                    msAssetDict.relationFieldId = ds.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                    msAssetDict.relationFieldName = ds.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                    msAssetDict.relationTableByname = ds.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                    msAssetDict.isDisplay = ds.Tables[0].Rows[i]["DIC_B1_240"].ToString();
                    msAssetDict.displayWidth = ds.Tables[0].Rows[i]["DIC_B1_250"].ToString();
                    list.Add(msAssetDict);
                }
            }
            return list;
        }
        /// <summary>
        /// 根据模板查询构建sql语句
        /// </summary>
        /// <param name="msAssetDictList"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string BuilderSqlString(List<MsAssetDict> msAssetDictList, string tableName)
        {
            StringBuilder selectSql = new StringBuilder();
            StringBuilder joinSql = new StringBuilder();
            StringBuilder openParens = new StringBuilder();
            string strColumn = string.Empty;
            string strLeftTableJoin = string.Empty;
            // Uses the same join nesting as BuilderSqlStringAllChinese. Plain columns are aliased
            // by engName and relation columns by columnDisplayName, and no ASM_C4 difference
            // column is added.
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                if (msAssetDictList[i].isRelationTable != "1")
                {
                    strColumn += msAssetDictList[i].columnName + " AS " + msAssetDictList[i].engName + ",";
                }
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    strColumn += msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].columnDisplayName + ",";
                    strLeftTableJoin = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].tableName + "." + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + ") ";
                    //多级左连接
                    joinSql.Append(strLeftTableJoin).Append(" ");
                    openParens.Append(" (");
                }
            }
            strColumn = strColumn.TrimEnd(',');

            selectSql.Append(" SELECT " + strColumn + " FROM " + openParens + tableName);
            selectSql.Append(joinSql).Append(" ");
            return selectSql.ToString();
        }
        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        private MsResult deleteTemplate(string tempID)
        {
            MsResult msResult = new MsResult();
            List<string> sqlStringList = new List<string>();
            StringBuilder strSql = new StringBuilder();
            // The relation rows in INP_R2 are deleted before the INP_A2 header, and both
            // statements go to DataAccessor.ExecuteNonQuery as one list.
            strSql.Append(" DELETE INP_R2 WHERE INP_R2_10=").Append(sqlNumber(tempID));
            sqlStringList.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            strSql.Append(" DELETE INP_A2 WHERE INP_A2_10=").Append(sqlNumber(tempID));
            sqlStringList.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            IDbConnection myConnection = DataAccessor.GetDbConnection();
            myConnection.Open();
            IDbTransaction myTrans = myConnection.BeginTransaction();
            IDbCommand myCommand = myConnection.CreateCommand();
            myCommand.Transaction = myTrans;
            try
            {
                int nCode = DataAccessor.ExecuteNonQuery(sqlStringList);
                // A positive count returns code "1". A zero count, for instance when the ID
                // matches nothing, returns "-1".
                if (nCode > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                myTrans.Rollback();
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                sqlStringList = null;
                strSql = null;
            }
            finally
            {
                myConnection.Close();
            }
            sqlStringList = null;
            strSql = null;
            return msResult;
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="msTemp"></param>
        private MsResult saveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            MsResult msResult = new MsResult();
            List<string> sqlStringList = new List<string>();
            LoginUser logUser = Callemex.Utils.Common.MsLoginUser;
            StringBuilder strSql = new StringBuilder();
            // Inferred from how it is used below, element 0 holds extra column names for the
            // column list and element 1 holds their values.
            string[] strFields = SessionExt.GetSysFieldSQL("INP_A2");
            // The ID from DataUtils.GetMaxId becomes the key of the header row and of every
            // relation row added below.
            int nTempID = DataUtils.GetMaxId("INP_A2", "INP_A2_10");
            strSql.Append("INSERT INTO INP_A2");
            strSql.Append("(INP_A2_10,INP_A2_20,INP_A2_30,INP_A2_40,INP_A2_50,INP_A2_60, ");
            strSql.Append(strFields[0]).Append(" )");
            strSql.Append(" VALUES (");
            // The numeric ID is written as a quoted literal, like every other value in these
            // inserts.
            strSql.Append("'").Append(nTempID).Append("',");
            strSql.Append("'").Append(sqlText(msTemp.tempName)).Append("',");
            strSql.Append("'").Append(sqlText(msTemp.tempDesc)).Append("',");
            strSql.Append("'").Append(sqlText(msTemp.tempType)).Append("',");
            strSql.Append("'").Append(sqlText(msTemp.createUserId)).Append("',");
            strSql.Append("'").Append(sqlText(msTemp.createDate)).Append("',");
            strSql.Append(strFields[1]).Append(")");
            sqlStringList.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            // Each dictionary entry in the list becomes one INP_R2 row that also stores its
            // DIC_B1_50 text, which getDicColumn reads. An empty list adds no relation rows.
            if (null != msTempRelList)
            {
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    string dicColumn = getDicColumn(msTempRelList[i].assetDictId);
                    strSql.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                    strSql.Append(" VALUES (");
                    strSql.Append("'").Append(nTempID).Append("',");
                    strSql.Append("'").Append(sqlText(msTempRelList[i].assetDictId)).Append("',");
                    strSql.Append("'").Append(sqlText(dicColumn)).Append("')");
                    sqlStringList.Add(strSql.ToString());
                    strSql.Remove(0, strSql.ToString().Length);
                }
            }
            else
            {
                // When the list is null, a single relation row with empty field values is stored,
                // so the template still has one INP_R2 row.
                strSql.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(nTempID).Append("',");
                strSql.Append("'").Append("',");
                strSql.Append("'").Append("')");
                sqlStringList.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
            }
            IDbConnection myConnection = DataAccessor.GetDbConnection();
            myConnection.Open();
            IDbTransaction myTrans = myConnection.BeginTransaction();
            IDbCommand myCommand = myConnection.CreateCommand();
            myCommand.Transaction = myTrans;
            try
            {
                int nCode = DataAccessor.ExecuteNonQuery(sqlStringList);
                if (nCode > 0)
                {
                    // On success, resultNum carries the new template ID instead of "1", so callers
                    // can use the ID that was created.
                    msResult.resultNum = nTempID.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                myTrans.Rollback();
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                sqlStringList = null;
                strSql = null;
            }
            finally
            {
                myConnection.Close();
            }
            sqlStringList = null;
            strSql = null;
            return msResult;
        }
        /// <summary>
        /// 修改模板
        /// </summary>
        /// <param name="msTemp"></param>
        private MsResult updateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            MsResult msResult = new MsResult();
            List<string> sqlStringList = new List<string>();
            StringBuilder strSql = new StringBuilder();
            string[] strFields = SessionExt.GetSysFieldSQL("INP_A2");
            // Every header field except the key is overwritten. The key is formatted by sqlNumber,
            // so a non-numeric tempId matches no row.
            strSql.Append("UPDATE INP_A2 SET INP_A2_20='" + sqlText(msTemp.tempName) + "',INP_A2_30='" + sqlText(msTemp.tempDesc) + "',INP_A2_40='" + sqlText(msTemp.tempType) + "',INP_A2_50='" + sqlText(msTemp.createUserId) + "',INP_A2_60='" + sqlText(msTemp.createDate) + "' WHERE INP_A2_10=" + sqlNumber(msTemp.tempId));
            sqlStringList.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            // All existing relation rows are deleted and the list is inserted again, so the update
            // is a full replacement rather than a merge.
            strSql.Append("DELETE INP_R2 WHERE INP_R2_10=" + sqlNumber(msTemp.tempId));
            sqlStringList.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            if (null != msTempRelList)
            {
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    string dicColumn = getDicColumn(msTempRelList[i].assetDictId);
                    strSql.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                    strSql.Append(" VALUES (");
                    strSql.Append("'").Append(sqlText(msTemp.tempId)).Append("',");
                    strSql.Append("'").Append(sqlText(msTempRelList[i].assetDictId)).Append("',");
                    strSql.Append("'").Append(sqlText(dicColumn)).Append("')");
                    sqlStringList.Add(strSql.ToString());
                    strSql.Remove(0, strSql.ToString().Length);
                }
            }
            else
            {
                strSql.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(sqlText(msTemp.tempId)).Append("',");
                strSql.Append("'").Append("',");
                strSql.Append("'").Append("')");
                sqlStringList.Add(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
            }
            try
            {
                int nCode = DataAccessor.ExecuteNonQuery(sqlStringList);
                if (nCode > 0)
                {
                    // On success, resultNum echoes the existing template ID, mirroring
                    // saveTemplate.
                    msResult.resultNum = msTemp.tempId;
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                sqlStringList = null;
                strSql = null;
            }
            sqlStringList = null;
            strSql = null;
            return msResult;
        }

        /// <summary>
        /// Returns DIC_B1_50 for one dictionary ID, taken from the last matching row, or an empty
        /// string when no row matches.
        /// </summary>
        private string getDicColumn(string assetDictId)
        {
            string dicColumn = string.Empty;
            string strSql = "SELECT DIC_B1_50 FROM DIC_B1 WHERE DIC_B1_10='" + sqlText(assetDictId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    dicColumn = dr["DIC_B1_50"].ToString();
                }
            }
            return dicColumn;
        }

        /// <summary>
        /// Maps placeholders of the form $$engName$$ to real column names for one table. An engName
        /// of "price" on column X_30 gives ("$$price$$", "X_30").
        /// </summary>
        private List<DictLib> getFieldsDict(string tableName)
        {
            List<DictLib> list = new List<DictLib>();
            DictLib p;
            string strSql = "SELECT DIC_B1_30,DIC_B1_50,DIC_B1_60,DIC_B1_80 FROM DIC_B1 WHERE DIC_B1_20='" + sqlText(tableName) + "'";
            DataSet ds = DataAccessor.ExecuteDataSet(strSql);
            if (null != ds)
            {
                string strValue = string.Empty;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    strValue = "$$" + ds.Tables[0].Rows[i]["DIC_B1_60"].ToString() + "$$";
                    p = new DictLib(strValue, ds.Tables[0].Rows[i]["DIC_B1_30"].ToString());
                    list.Add(p);
                }
                // Two fixed placeholders for ASM_A1 columns are always added after the table's own
                // entries, but only when the query returned a DataSet.
                p = new DictLib("$$assetTypeNum$$", "ASM_A1_60");
                list.Add(p);
                p = new DictLib("$$assetStatus$$", "ASM_A1_120");
                list.Add(p);
            }
            return list;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string sqlText(string value)
        {
            // "a'b" becomes "a''b", so the value stays inside its quoted SQL literal. A null value
            // stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 数字ID转为SQL文本，非数字时为NULL
        /// </summary>
        private static string sqlNumber(string value)
        {
            long number;
            // "42" gives "42" and "abc" gives "NULL". The value is re-emitted from the parsed
            // long, so only digits and an optional sign reach the SQL.
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }
    }
}
