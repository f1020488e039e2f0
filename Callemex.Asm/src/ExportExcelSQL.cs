/*
 * Reads and writes export templates and the column dictionary behind them, and builds the SELECT
 * text used to pull export data. Template headers live in INP_A2 and their column links in INP_R2,
 * keyed by INP_A2_10 / INP_R2_10. Column metadata comes from DIC_B1, and BuilderSqlString /
 * BuilderSqlStringAllChinese turn a list of those dictionary entries into a SELECT that
 * GetExcelInfo can finish with a WHERE clause. SaveTemplate sends a template either to an insert
 * path or to an update path, and DeleteTemplate removes a template. Every string value placed in
 * SQL text passes through quoteSql, which doubles single quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Callemex.Utils;
using System.Data.SqlClient;
using Callemex.Message;
using Callemex.Common;
using Callemex.Interface;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// Holds no state of its own. Every method builds its SQL as text and runs it through the
    /// static DataAccessor, so each call stands alone and there is no required call order.
    /// </summary>
    public class ExportExcelSQL : IExportExcel
    {
        /// <summary>
        /// 根据表名取模版
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetTemplateByTableName(MsQuery msQuery)
        {
            List<string> sqlList = new List<string>();
            List<MsAssetDict> msAsset = new List<MsAssetDict>();
            DataSet ds = new DataSet();
            //增加默认对应导出列
            string whereStr = " 1=1 and DIC_B1_110='1'  ";
            // The base filter keeps only DIC_B1 rows whose DIC_B1_110 is '1', which is the column
            // GetColumnsByWhereStr loads as isOutput. The caller's queryText is ANDed on as raw
            // SQL and is not escaped.
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryWhere = msQuery.queryText;
                // Callers write the $$tablename$$ token in queryText, and it is swapped for the
                // DIC_B1_20 column. For example, "$$tablename$$='ASM_A1'" becomes
                // "DIC_B1_20='ASM_A1'".
                queryWhere=queryWhere.Replace("$$tablename$$","DIC_B1_20");
                whereStr += " AND " + queryWhere;
            }
            // The result columns are given fixed aliases (ID, tableName, columnName and so on) for
            // consumers of the DataSet, and DIC_B1_180 keeps its raw name. Rows come back ordered
            // by DIC_B1_130, which is the sequence field.
            string sql = "select dic_b1_10 as ID,dic_b1_20 as tableName,dic_b1_30 as columnName,dic_b1_40 as initChineseName,dic_b1_50 as chineseName,dic_b1_60 as engName,dic_b1_70 as columnType,dic_b1_80 as columnDisplayName,dic_b1_180 from dic_b1  where " + whereStr + " order by DIC_B1_130";
            ds = DataAccessor.ExecuteDataSet(sql.ToString());
            return ds;

        }
     
        /// <summary>
        /// 根据模版ID取模版详细内容
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public MsInputTemp GetTemplateByTempID(string tempID)
        {
            MsInputTemp msInputTempl = new MsInputTemp();
            string sql = "SELECT *  FROM INP_A2 WHERE INP_A2_10='" + quoteSql(tempID) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                // If several rows share the id, each row overwrites the previous one, so the last
                // row read wins. If no row matches, a fresh MsInputTemp comes back with its fields
                // left at their defaults.
                while (dr.Read())
                {
                    msInputTempl.tempId = dr["INP_A2_10"].ToString();
                    msInputTempl.tempName = dr["INP_A2_20"].ToString();
                    msInputTempl.tempDesc = dr["INP_A2_30"].ToString();
                    msInputTempl.tempType = dr["INP_A2_40"].ToString();
                    msInputTempl.createUserId = dr["INP_A2_50"].ToString();
                    msInputTempl.createDate = dr["INP_A2_60"].ToString();
                }
            }
            return msInputTempl;
        }
        /// <summary>
        /// 根据TempID取对应的DIC表内部主键
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public string GetDicIDByTempID(string tempID)
        {
            string dicID = string.Empty;
            string sql = "SELECT INP_R2_20  FROM INP_R2 WHERE INP_R2_10='" + quoteSql(tempID) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    // Every INP_R2_20 value for the template is collected with a comma after each
                    // one.
                    dicID += dr["INP_R2_20"].ToString() + ",";
                }
            }
            // Drops the single trailing comma. For example, ids 3 and 7 give "3,7,", which becomes
            // "3,7". With no rows the result stays empty.
            dicID = dicID.Length > 0 ? dicID.Substring(0, dicID.Length - 1) : dicID;
            return dicID;
        }
        /// <summary>
        /// 根据TempID取对应的DIC中的Column
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public string GetDicIDByTemp(string tempID)
        {
            string dicID = string.Empty;
            string al = string.Empty;
            string sql = "SELECT INP_R2_20,INP_R2_50  FROM INP_R2 WHERE INP_R2_10='" + quoteSql(tempID) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    // Builds two parallel comma lists from the same rows, so position n in one
                    // list belongs with position n in the other.
                    dicID += dr["INP_R2_20"].ToString() + ",";
                    al += dr["INP_R2_50"].ToString() + ",";
                }
            }
            dicID = dicID.Length > 0 ? dicID.Substring(0, dicID.Length - 1) : dicID;
            al = al.Length > 0 ? al.Substring(0, al.Length - 1) : al;
            // Returns the two lists joined by '&', for example "3,7&colA,colB". With no rows the
            // result is just "&", so callers should split on '&' and then on ','.
            return dicID + "&" + al;
        }

        /// <summary>
        /// 根据类型编码取表名
        /// </summary>
        /// <param name="typecode"></param>
        /// <returns></returns>
        public string GetTableNameByCode(string typecode)
        {
            string tablename = string.Empty;
            string sql = @"SELECT BAS_A1_50  FROM BAS_A1 WHERE BAS_A1_30='" + quoteSql(typecode) + "'";
            // ExecuteScalar yields the first column of the first row. When no BAS_A1 row matches
            // the type code, the method falls back to ASM_A1.
            object objTemplate = DataAccessor.ExecuteScalar(sql);
            if (objTemplate != null)
            {
                tablename = objTemplate.ToString();
            }
            else
            {
                tablename = "ASM_A1";
            }
            return tablename;

        }

        /// <summary>
        /// 删除模版
        /// </summary>
        /// <param name="tempID"></param>
        /// <returns></returns>
        public MsResult DeleteTemplate(string tempID)
        {
            return deleteTemplate(tempID);
        }

        /// <summary>
        /// 保存模版
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msInputRel"></param>
        /// <returns></returns>
        public MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msInputRel)
        {
            MsResult msResult = new MsResult();
            if (null == msTemp)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            else
            {
                // A non-empty tempId means the template already exists and goes to updateTemplate.
                // Otherwise saveTemplate creates a new id. A null msTemp is turned away earlier
                // with code -999.
                if (!string.IsNullOrEmpty(msTemp.tempId))
                {
                    msResult = updateTemplate(msTemp, msInputRel);
                }
                else
                {
                    msResult = saveTemplate(msTemp, msInputRel);
                }
            }
            return msResult;
        }
        /// <summary>
        /// 根据模版类型编码查询出对应的模版
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        public List<DictLib> GetTempNameByTypeCode(string typeCode)
        {
            List<DictLib> msDictList = new List<DictLib>();
            string sql = @"SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INP_A2 WHERE INP_A2_40='" + quoteSql(typeCode) + "'";
            string tempid = "", tempname = "";
            DictLib dlib;
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    tempid = dr["TEMPID"].ToString();
                    tempname = dr["TEMPNAME"].ToString();
                    // Each template becomes a DictLib built from its name first and its id second,
                    // in the reader's row order. There is no ORDER BY.
                    dlib = new DictLib(tempname, tempid);
                    msDictList.Add(dlib);

                }
            }
            return msDictList;

        }
        /// <summary>
        /// 通过SQL语句查出结果集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet GetExcelInfo(string sql, string whereClause)
        {
            DataSet ds = new DataSet();
            StringBuilder sbSql = new StringBuilder();
            // " where " is always appended, so whereClause must be a non-empty condition for the
            // statement to be valid. The sql argument is usually the SELECT text returned by
            // BuilderSqlString.
            sbSql.Append(sql).Append(" where ").Append(whereClause);
            ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
            return ds;
        }

        /// <summary>
        /// Builds the same SELECT shape as BuilderSqlString, but every plain column and every
        /// joined column is aliased with chineseName.
        /// </summary>
        public string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList, string tablename)
        {
            StringBuilder sbJoinFrom = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            string strFileds = string.Empty;
            string strJoin = string.Empty;
            StringBuilder sbFiledTemp = new StringBuilder();
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                // Entries whose isRelationTable is not "1" are emitted as bare columnName,
                // unqualified, so they resolve against the base table.
                if (msAssetDictList[i].isRelationTable != "1")
                {
                    strFileds += msAssetDictList[i].columnName + " AS " + msAssetDictList[i].chineseName + ",";
                }
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    strFileds += msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].chineseName + ",";
                    // Every relation entry adds a LEFT JOIN that ends with ")" and also adds one "
                    // (" to the prefix placed before the table name. This keeps the parentheses
                    // balanced when several joins are nested.
                    strJoin = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].tableName + "." + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + ") ";
                    sbJoinFrom.Append(strJoin).Append(" ");
                    sbFiledTemp.Append(" (");
                }

            }
            // Removes the trailing comma from the field list. An empty input list leaves " SELECT
            // FROM table", which has no columns.
            strFileds = strFileds.TrimEnd(',');

            sbSql.Append(" SELECT ").Append(strFileds).Append(" FROM ").Append(sbFiledTemp).Append(tablename);
            sbSql.Append(sbJoinFrom.ToString()).Append(" ");
            sbFiledTemp = null;
            sbJoinFrom = null;
            return sbSql.ToString();
        }
        /// <summary>
        /// 根据条件查询DIC字段
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public List<MsAssetDict> GetColumnsByWhereStr(string whereStr)
        {
            List<MsAssetDict> result = new List<MsAssetDict>();
            StringBuilder sbSql = new StringBuilder();
            DataSet ds = new DataSet();

            // A null or empty whereStr selects every DIC_B1 row. Otherwise the text is used as a
            // raw condition, and the result is ordered by DIC_B1_130, which becomes the sequence
            // field.
            sbSql.Append(" select * from DIC_B1 ");
            if (!string.IsNullOrEmpty(whereStr))
            {
                sbSql.Append(" where ").Append(whereStr);
            }
            sbSql.Append(" order by DIC_B1_130 ");
            ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
            if (ds != null)
            {
                // Maps each DIC_B1 column to its MsAssetDict property by name, converting every
                // value to a string, so a DBNull becomes "". Only the first table of the DataSet
                // is read.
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
                    msAssetDict.isRelationTable = ds.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                    msAssetDict.relationTableName = ds.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                    msAssetDict.relationFieldId = ds.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                    msAssetDict.relationFieldName = ds.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                    msAssetDict.relationTableByname = ds.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                    msAssetDict.isDisplay = ds.Tables[0].Rows[i]["DIC_B1_240"].ToString();                                 
                    msAssetDict.displayWidth = ds.Tables[0].Rows[i]["DIC_B1_250"].ToString();
                    result.Add(msAssetDict);
                }
            }
            return result;
        }

        /// <summary>
        /// Produces the SELECT used for export. Plain columns are aliased by engName, and
        /// related-table columns are aliased by columnDisplayName and are pulled in through LEFT
        /// JOINs on relationTableByname.
        /// </summary>
        public string BuilderSqlString(List<MsAssetDict> msAssetDictList, string tableName)
        {
            StringBuilder sbJoinFrom = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            StringBuilder sbFiled = new StringBuilder();
            string strFileds = string.Empty;
            string strJoin = string.Empty;

            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                if (msAssetDictList[i].isRelationTable != "1")
                {
                    strFileds += msAssetDictList[i].columnName + " AS " + msAssetDictList[i].engName + ",";
                }
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    strFileds += msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].columnDisplayName + ",";
                    // Each join links tableName.columnName to alias.relationFieldId and is closed
                    // with ")". Because of this, tableName on relation entries must match the base
                    // table or its alias used in the FROM clause.
                    strJoin = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].tableName + "." + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + ") ";
                    sbJoinFrom.Append(strJoin).Append(" ");
                    sbFiled.Append(" (");
                }

            }
            strFileds = strFileds.TrimEnd(',');

            // For two relation entries on table T this yields " SELECT a AS x,r1.n AS y,r2.m AS z
            // FROM  ( (T LEFT JOIN R1 r1 ON T.c = r1.id)  LEFT JOIN R2 r2 ON T.d = r2.id) ". Each
            // " (" added to sbFiled is matched by a ")" from one join.
            sbSql.Append(" SELECT ").Append(strFileds).Append(" FROM ").Append(sbFiled).Append(tableName);
            sbSql.Append(sbJoinFrom.ToString()).Append(" ");
            return sbSql.ToString();
        }
        private MsResult deleteTemplate(string tempID)
        {
            MsResult msResult = new MsResult();
            List<string> sqlList = new List<string>();
            StringBuilder sbSql = new StringBuilder();
            // The INP_R2 relation rows are queued before the INP_A2 header, so child rows are
            // removed first. Both statements are handed to ExecuteNonQuery together.
            sbSql.Append(" DELETE INP_R2 WHERE INP_R2_10='").Append(quoteSql(tempID)).Append("'");
            sqlList.Add(sbSql.ToString());
            // Clears the builder so that it can be reused for the next statement.
            sbSql.Remove(0, sbSql.ToString().Length);
            sbSql.Append(" DELETE INP_A2 WHERE INP_A2_10='").Append(quoteSql(tempID)).Append("'");
            sqlList.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            //选择数据库
            SqlConnection myConnection = new SqlConnection(DataAccessor.ConnectionString);
            myConnection.Open();

            //开启Transaction
            SqlTransaction myTrans = myConnection.BeginTransaction();

            //建立Command和Transaction的关联
            SqlCommand myCommand = new SqlCommand();
            myCommand.Transaction = myTrans;
            try
            {
                int iRet = DataAccessor.ExecuteNonQuery(sqlList);
                // Any positive total of affected rows counts as success ("1"), so deleting a
                // header with no relation rows still succeeds. Zero gives "-1", and an exception
                // gives "-990" with its message.
                if (iRet > 0)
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
            catch (Exception e)
            {
                myTrans.Rollback();
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
                sqlList = null;
                sbSql = null;
            }
            finally
            {
                myConnection.Close();
            }
            sqlList = null;
            sbSql = null;
            return msResult;
        }
        private MsResult saveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            MsResult msResult = new MsResult();
            List<string> sqlList = new List<string>();
            LoginUser lu = Callemex.Utils.Common.MsLoginUser; //用户基本变量
            StringBuilder sbSql = new StringBuilder();
            // GetSysFieldSQL returns two parts for INP_A2. Element 0 is appended to the column
            // list and element 1 to the VALUES list, so the two must stay paired in count and
            // order.
            string[] strField = SessionExt.GetSysFieldSQL("INP_A2");
            // The id from GetMaxId becomes the new INP_A2_10, is written into every INP_R2_10, and
            // is returned as resultNum on success.
            int titleID = DataUtils.GetMaxId("INP_A2", "INP_A2_10");
            sbSql.Append("INSERT INTO INP_A2");
            sbSql.Append("(INP_A2_10,INP_A2_20,INP_A2_30,INP_A2_40,INP_A2_50,INP_A2_60, ");
            sbSql.Append(strField[0]).Append(" )");
            sbSql.Append(" VALUES (");
            sbSql.Append("'").Append(titleID).Append("',");
            sbSql.Append("'").Append(quoteSql(msTemp.tempName)).Append("',");
            sbSql.Append("'").Append(quoteSql(msTemp.tempDesc)).Append("',");
            sbSql.Append("'").Append(quoteSql(msTemp.tempType)).Append("',");
            sbSql.Append("'").Append(quoteSql(msTemp.createUserId)).Append("',");
            sbSql.Append("'").Append(quoteSql(msTemp.createDate)).Append("',");
            sbSql.Append(strField[1]).Append(")");
            sqlList.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            // Each relation row stores the dictionary id and that entry's DIC_B1_50 text from
            // getDicColumn. An id with no DIC_B1 match stores an empty string.
            if (null != msTempRelList)
            {

                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    string dicColumn = getDicColumn(msTempRelList[i].assetDictId);
                    sbSql.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                    sbSql.Append(" VALUES (");
                    sbSql.Append("'").Append(titleID).Append("',");
                    sbSql.Append("'").Append(quoteSql(msTempRelList[i].assetDictId)).Append("',");
                    sbSql.Append("'").Append(quoteSql(dicColumn)).Append("')");
                    sqlList.Add(sbSql.ToString());
                    sbSql.Remove(0, sbSql.ToString().Length);
                }
            }
            else
            {
                // A null relation list still writes one INP_R2 row with an empty id and column, so
                // every template has at least one relation row.
                sbSql.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                sbSql.Append(" VALUES (");
                sbSql.Append("'").Append(titleID).Append("',");
                sbSql.Append("'").Append("',");
                sbSql.Append("'").Append("')");
                sqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
            }

            //选择数据库
            SqlConnection myConnection = new SqlConnection(DataAccessor.ConnectionString);
            myConnection.Open();

            //开启Transaction
            SqlTransaction myTrans = myConnection.BeginTransaction();

            //建立Command和Transaction的关联
            SqlCommand myCommand = new SqlCommand();
            myCommand.Transaction = myTrans;
            try
            {
                int iRet = DataAccessor.ExecuteNonQuery(sqlList);
                if (iRet > 0)
                {
                    // On success resultNum carries the new template id rather than "1", so callers
                    // can read the created key from it.
                    msResult.resultNum = titleID.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }

            }
            catch (Exception e)
            {
                myTrans.Rollback();
                msResult.resultNum = "-990"; //表示错误
                msResult.resultMsg = e.Message; //记录错误信息
                sqlList = null;
                sbSql = null;
            }
            finally
            {
                myConnection.Close();
            }
            sqlList = null;
            sbSql = null;
            return msResult;
        }
        /// <summary>
        /// 修改模版
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <returns></returns>
        private MsResult updateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            MsResult msResult = new MsResult();
            List<string> sqlList = new List<string>();
            StringBuilder sbSql = new StringBuilder();
            string[] strField = SessionExt.GetSysFieldSQL("INP_A2");
            // Updates the header fields in place and keeps INP_A2_10 unchanged. The system fields
            // from strField are not rewritten here.
            sbSql.Append("UPDATE INP_A2 SET INP_A2_20='" + quoteSql(msTemp.tempName) + "',INP_A2_30='" + quoteSql(msTemp.tempDesc) + "',INP_A2_40='" + quoteSql(msTemp.tempType) + "',INP_A2_50='" + quoteSql(msTemp.createUserId) + "',INP_A2_60='" + quoteSql(msTemp.createDate) + "' WHERE INP_A2_10='" + quoteSql(msTemp.tempId) + "'");
            sqlList.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            // All existing relation rows are deleted before the new inserts are queued, so the
            // saved list replaces the old links instead of adding to them.
            sbSql.Append("DELETE INP_R2 WHERE INP_R2_10='" + quoteSql(msTemp.tempId) + "'");
            sqlList.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            // Uses the same insert rules as saveTemplate, but keyed by the existing tempId. A null
            // list leaves one empty relation row.
            if (null != msTempRelList)
            {
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    string dicColumn = getDicColumn(msTempRelList[i].assetDictId);
                    sbSql.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                    sbSql.Append(" VALUES (");
                    sbSql.Append("'").Append(quoteSql(msTemp.tempId)).Append("',");
                    sbSql.Append("'").Append(quoteSql(msTempRelList[i].assetDictId)).Append("',");
                    sbSql.Append("'").Append(quoteSql(dicColumn)).Append("')");
                    sqlList.Add(sbSql.ToString());
                    sbSql.Remove(0, sbSql.ToString().Length);

                }
            }
            else
            {
                sbSql.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                sbSql.Append(" VALUES (");
                sbSql.Append("'").Append(quoteSql(msTemp.tempId)).Append("',");
                sbSql.Append("'").Append("',");
                sbSql.Append("'").Append("')");
                sqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
            }

            try
            {
                // On success resultNum is the existing tempId, which matches how saveTemplate
                // returns its new id. Zero affected rows gives "-1", and an exception gives
                // "-990".
                int iRet = DataAccessor.ExecuteNonQuery(sqlList);
                if (iRet > 0)
                {
                    msResult.resultNum = msTemp.tempId;
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }

            }
            catch (Exception e)
            {
                msResult.resultNum = "-990"; //表示错误
                msResult.resultMsg = e.Message; //记录错误信息
                sqlList = null;
                sbSql = null;
            }
            finally
            {

            }
            sqlList = null;
            sbSql = null;
            return msResult;


        }
        /// <summary>
        /// 取字典中列名
        /// </summary>
        /// <param name="assetDictId"></param>
        /// <returns></returns>
        private string getDicColumn(string assetDictId)
        {
            string dicColumn = string.Empty;
            string sql = "SELECT DIC_B1_50 FROM DIC_B1 WHERE DIC_B1_10='" + quoteSql(assetDictId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                // Returns the DIC_B1_50 value of the matching row, with the last row winning if
                // there are duplicates. It returns an empty string when the id is not found.
                while (dr.Read())
                {
                    dicColumn = dr["DIC_B1_50"].ToString();
                }
            }
            return dicColumn;

        }
        private List<DictLib> getFieldsDict(string tableName)
        {
            List<DictLib> result = new List<DictLib>();
            DictLib msDict;
            //字段
            string sql = "SELECT DIC_B1_30,DIC_B1_50,DIC_B1_60,DIC_B1_80 FROM DIC_B1 WHERE DIC_B1_20='" + quoteSql(tableName) + "'";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds != null)
            {
                string name = string.Empty;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Each dictionary row becomes a placeholder name wrapped in $$ around
                    // DIC_B1_60, paired with the real column DIC_B1_30. For example, a DIC_B1_60
                    // of assetName maps "$$assetName$$" to that row's column.
                    name = "$$" + ds.Tables[0].Rows[i]["DIC_B1_60"].ToString() + "$$";
                    msDict = new DictLib(name, ds.Tables[0].Rows[i]["DIC_B1_30"].ToString());
                    result.Add(msDict);
                }

                // Two fixed placeholders are always appended after the table's own entries, but
                // only when the query returned a DataSet.
                msDict = new DictLib("$$assetTypeNum$$", "ASM_A1_60");
                result.Add(msDict);

                msDict = new DictLib("$$assetStatus$$", "ASM_A1_120");
                result.Add(msDict);



            }
            return result;

        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string quoteSql(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal; for
            // example, it's becomes it''s. A null value becomes an empty string, so callers never
            // get null back.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
