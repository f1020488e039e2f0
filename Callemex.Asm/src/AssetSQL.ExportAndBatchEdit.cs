/*
 * Reads, counts, prints, exports and batch-updates rows of the ASM_A1 asset table. Most queries
 * build a WHERE string that starts with " 1=1 ", may add a data-rights filter for the session
 * user, then append the fragment returned by dealQueryClause. Every comma-separated ID list passes
 * through ToIdList before it is concatenated into SQL. Writes that change rows (delete, batch
 * edit, freeze) log an operation through SysLogInterface only when the database reports at least
 * one affected row. Failures inside a try become an MsResult with resultNum "-990" and the
 * exception message.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.DirectoryServices;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Common;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public partial class AssetSQL:IAsset
    {        
        /// <summary>
        /// Parses the trimmed text as a 64-bit integer with the invariant culture and returns its
        /// canonical form, so " 0042" becomes "42" and "-5" stays "-5". Null, empty or non-integer
        /// input throws ArgumentException.
        /// </summary>
        private static string ToId(string id)
        {
            long value;
            if (id == null || !long.TryParse(id.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                throw new ArgumentException("资产ID格式不正确！");
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Splits on commas and normalises each part through ToId, so "1, 2,3" becomes "1,2,3". An
        /// empty part, as in "1,,2" or "1,2,", throws, and so does an empty string. The result
        /// holds only integer literals and can be placed directly inside an IN (...) list.
        /// </summary>
        private static string ToIdList(string ids)
        {
            if (ids == null)
                throw new ArgumentException("资产ID格式不正确！");
            List<string> lstIds = new List<string>();
            foreach (string part in ids.Split(','))
            {
                lstIds.Add(ToId(part));
            }
            return string.Join(",", lstIds.ToArray());
        }

        //导出Execl
        public void OutAstsExcel(ref StringBuilder sb, DataSet dSet)
        {
            // The markup opens only the body and the table. The header row is opened here, before
            // the DataSet is checked.
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");

            List<MsAssetDict> lstColumns = new List<MsAssetDict>();
            // The dictionary rows for ASM_A1 drive both loops below. A column is emitted only when
            // isLoadColumn accepts its name, so header cells and data cells always line up.
            lstColumns = this.GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' ");
            if ((dSet != null) && (dSet.Tables.Count > 0))
            {
                // 添加表头
                for (int i = 0; i < dSet.Tables[0].Columns.Count; i++)
                {
                    // Only the first table of the DataSet is exported. The header cell shows the
                    // display name that getChineseName looks up in the same dictionary list.
                    if (isLoadColumn(lstColumns, dSet.Tables[0].Columns[i].ColumnName))
                    {
                        sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                        sb.Append(getChineseName(lstColumns, dSet.Tables[0].Columns[i].ColumnName));
                        sb.Append("</td>");
                    }
                }

                sb.Append("</tr>\n");
                //添加数据
                DataTable dTableView = dSet.Tables[0];
                int nRowsCount = dTableView.Rows.Count;
                for (int j = 0; j < nRowsCount; j++)
                {
                    System.Data.DataRow dRow = dTableView.Rows[j];
                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    for (int i = 0; i < dSet.Tables[0].Columns.Count; i++)
                    {
                        if (isLoadColumn(lstColumns, dSet.Tables[0].Columns[i].ColumnName))
                        {
                            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                            // DataRow values are written through ToString, so a DBNull cell comes
                            // out as an empty string.
                            sb.Append(dRow[dSet.Tables[0].Columns[i].ColumnName].ToString());
                            sb.Append("</td>");
                        }
                    }
                    sb.Append("</tr>\n");
                }
                sb.Append("</table>"); // table结束
                sb.Append("</body>");
                sb.Append("</html>\n");
            }
        }

        //获得报表
        public DataSet GetExcelAssetInfo(string operType, MsQuery msAstQuery,string sql)
        {
            SysRightInterface sysRight = new SysRightInterface();
            WorkFlowInterface itWFObj = new WorkFlowInterface();
            DataSet dSet = new DataSet();
            LoginUser msLogUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string strCondition = " 1=1 ";

            //登录用户的数据权限            
            #region 用户查看数据权限
            if (operType != "15" && operType != "99")//注：资产转移也需权限控制
            {
                // Types "15" and "99" skip this check. For any other type, a result of "admin"
                // adds only the ASM_A1_70='0' filter. Any other non-empty result is ANDed in as a
                // raw SQL fragment. An empty result restricts the query to ASM_A1_10 = 0.
                string whereClause = sysRight.SysMenuDataRight(msLogUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(whereClause))
                {
                    if (whereClause == "admin")
                    {
                        strCondition += " AND ASM_A1_70='0'";
                    }
                    else
                    {
                        strCondition = strCondition + " AND ASM_A1_70='0' and " + whereClause;
                    }
                }
                else
                {
                    strCondition += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                strCondition += " AND ASM_A1_70='0'";
            }
            #endregion
            
            #region ==二次删选===
            // dealQueryClause is appended without a separator, so its fragment must begin with its
            // own connector, such as AND.
            strCondition += this.dealQueryClause(msAstQuery);
            #endregion          
            StringBuilder rSql = new StringBuilder();
            // The caller's sql must be a SELECT with no WHERE clause, because " where " and the
            // built condition are appended straight after it.
            rSql.Append(sql).Append(" where ").Append(strCondition);
            dSet = DataAccessor.ExecuteDataSet(rSql.ToString());
            return dSet;
        }

        //打印
        public string GetPrintString(string astIdArray)
        {
            StringBuilder strBuilder = new StringBuilder();

            List<MsAssetDict> lstColumns = new List<MsAssetDict>();
            // Only dictionary columns with DIC_B1_260='1' are selected. BuilderSqlString turns
            // them into the SELECT that the ID filter and ordering are added to.
            lstColumns = this.GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_260='1'");
            string strSql = this.BuilderSqlString(lstColumns);

            StringBuilder rSql = new StringBuilder();
            rSql.Append(strSql).Append(" WHERE ASM_A1_10 in (").Append(ToIdList(astIdArray)).Append(")");
            rSql.Append(" ORDER BY ASM_A1_20");

            DataSet dSet = DataAccessor.ExecuteDataSet(rSql.ToString());
            for (int i = 0; i < dSet.Tables[0].Rows.Count; i++)
            {
                for (int j = 0; j < dSet.Tables[0].Columns.Count; j++)
                {
                    // Every field, including the last one in a row, is followed by "^". Rows are
                    // separated by "|" with no trailing separator. For example, two rows of two
                    // columns give "a^b^|c^d^".
                    strBuilder.Append(dSet.Tables[0].Rows[i][j].ToString()).Append("^");
                }
                if (i != dSet.Tables[0].Rows.Count - 1)
                {
                    strBuilder.Append("|");
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// 更新打印次数
        /// </summary>
        /// <param name="astIdArray"></param>
        public void UpdatePrintCount(string astIdArray)
        {
            List<string> lstSql = new List<string>();
            try
            {
                // A NULL print count is treated as 0 before adding 1. An invalid ID list throws
                // inside the try, and every exception is swallowed, so the caller gets no signal
                // either way.
                string strUpdate = " update ASM_A1 set ASM_A1_820 = isnull(ASM_A1_820,0) + 1 where ASM_A1_10 in (" + ToIdList(astIdArray) + ")  ";
                lstSql.Add(strUpdate);

                DataAccessor.ExecuteNonQuery(lstSql);
            }
            catch
            { }
        }
        
        /// <summary>
        /// 资产标签信息
        /// </summary>
        /// <returns></returns>
        public List<MsAssetDict> GetEditPageLabelInfo()
        {
            // Returns the ASM_A1 dictionary columns that have DIC_B1_90='1'. The view-page variant
            // below differs only in filtering on DIC_B1_100.
            return this.GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_90='1'");
        }

        /// <summary>
        /// 资产标签信息
        /// </summary>
        /// <returns></returns>
        public List<MsAssetDict> GetViewPageLabelInfo()
        {
            return this.GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_100='1'");
        }

        /// <summary>
        /// 批量删除（非删除标签）
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public MsResult DeleteAssets(string assetIds)
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                LoginUser loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string curDate = DateLib.GetSysCurDateTime(FormatType.date);
                // Empty input returns resultBool false with no message or number set.
                if (string.IsNullOrEmpty(assetIds))
                    return msResult;
                assetIds = ToIdList(assetIds);

                StringBuilder strSql = new StringBuilder();
                List<string> lstSql = new List<string>();
                // The first queued statement sets ASM_A1_70 to '1' and writes the session user's
                // UserId and the current date into ASM_A1_230 and ASM_A1_240.
                strSql.Append("UPDATE ASM_A1 SET ASM_A1_70='1' ,ASM_A1_230=" + loginInfo.UserId + ",ASM_A1_240='" + curDate + "' WHERE ASM_A1_10 in (" + assetIds + ")");
                lstSql.Add(strSql.ToString());

                strSql.Clear();

                string flagSql = "SELECT ASM_A1_10,ASM_A1_140,ASM_A1_150 FROM ASM_A1 WHERE ASM_A1_10 in (" + assetIds + ")";
                string isExpand = string.Empty;
                string isSignature = string.Empty;
                string astId = string.Empty;
                // The flags are read before any queued statement runs, so this SELECT sees the
                // rows as they were before the update.
                IDataReader reader = DataAccessor.ExecuteReader(flagSql);
                while (reader.Read())
                {
                    astId = reader["ASM_A1_10"].ToString();
                    isExpand = reader["ASM_A1_140"].ToString();
                    isSignature = reader["ASM_A1_150"].ToString();
                    //扩容
                    if (isExpand.Equals("051001"))
                    {
                        strSql.Append("  UPDATE ASM_R1 SET ASM_R1_30='2' WHERE ASM_R1_20=" + astId);
                        lstSql.Add(strSql.ToString());
                        strSql.Clear();
                    }
                    //副签
                    if (isSignature.Equals("051001"))
                    {
                        strSql.Append("  UPDATE ASM_R1 SET ASM_R1_30='3' WHERE ASM_R1_20=" + astId);
                        lstSql.Add(strSql.ToString());
                        strSql.Clear();
                    }
                }
                reader.Close();

                // All statements go to DataAccessor in one list. Logging and the success result
                // depend only on a positive combined count.
                int nResult = DataAccessor.ExecuteNonQuery(lstSql);

                lstSql = null;
                strSql = null;
                if (nResult > 0)
                {
                    //日志记录
                    List<MsLog> lstLogs = this.AssembleDeleteAssetLog(assetIds, false);
                    if (lstLogs != null && lstLogs.Count > 0)
                    {
                        SysLogInterface logInterface = new SysLogInterface();
                        if (lstLogs != null && lstLogs.Count > 0)
                        {
                            logInterface.AddOperateLog(lstLogs);
                        }
                        lstLogs = null;
                        logInterface = null;
                    }

                    msResult.resultBool = true;
                    msResult.resultNum = "1";
                    msResult.resultMsg = "批量删除成功！";
                }
            }
            catch (Exception exc)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = exc.Message;
            }
            return msResult;
        }

        public MsResult DeleteSign(string assetIds)
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            List<string> lstSql = new List<string>();
            try
            {
                if (string.IsNullOrEmpty(assetIds))
                    return msResult;
                assetIds = ToIdList(assetIds);
                // Sets ASM_A1_70 and deletes the ASM_R1 rows whose ASM_R1_20 is one of the IDs.
                // Unlike DeleteAssets, this method records no user or date and writes no operation
                // log.
                lstSql.Add(" UPDATE ASM_A1 SET ASM_A1_70=1 WHERE ASM_A1_10 IN (" + assetIds + ")");
                lstSql.Add(" DELETE FROM ASM_R1 WHERE ASM_R1_20 IN (" + assetIds + ")");
                int result = DataAccessor.ExecuteNonQuery(lstSql);
                if (result > 0)
                {
                    msResult.resultBool = true;
                    msResult.resultMsg = "删除成功！";
                }
            }
            catch (Exception exc)
            {
                msResult.resultMsg = exc.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 判断生态是否生成或者扩展资产与正式表是否有对应关系
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public bool IsSignOrExpand(string assetId)
        {
            bool result = false;
            StringBuilder strBuilder = new StringBuilder();
            // The inner join returns rows only when at least one ASM_R1 row has ASM_R1_20 equal to
            // the asset ID. That makes the result true exactly when such a row exists.
            strBuilder.Append(" SELECT * FROM ASM_A1 INNER JOIN ASM_R1 ON ASM_A1_10=ASM_R1_20 ");
            strBuilder.Append(" WHERE ASM_A1_10=").Append(ToId(assetId));
            DataSet dSet = new DataSet();
            dSet = DataAccessor.ExecuteDataSet(strBuilder.ToString());
            if (dSet != null && dSet.Tables[0].Rows.Count > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 批量修改资产
        /// </summary>        
        public MsResult BatchEditAssetById(MsAsset msAst, string assetIds)
        {
            string[] astIdArray = assetIds == null ? new string[0] : assetIds.Split(',');
            MsResult msResult = new MsResult();
            // Null msAst or an empty ID string returns "-999" before anything is queried.
            if (msAst == null || string.IsNullOrEmpty(assetIds))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // This normalisation runs outside the try, so a malformed ID list throws
            // ArgumentException to the caller instead of becoming a "-990" result.
            assetIds = ToIdList(assetIds);
            MsQuery msQuery = new MsQuery();
            msQuery.queryText = " AND ASM_A1_10 IN (" + assetIds + ")";
            // The assets are loaded before the update so the single log entry can list their codes
            // and names.
            List<MsAsset> logLstMsAsset = this.GetAssetObjList(msQuery); //目的是防止产生多条日志记录

            string strUpdate = "";
            // Each chosen field adds a "column = 'value'," fragment, and the trailing comma is
            // trimmed later. For example, assetTypeNum "A", status "" and every other field "0"
            // produce only "ASM_A1_60 = 'A'".
            if (!String.IsNullOrEmpty(msAst.assetTypeNum))
            {
                strUpdate = strUpdate + " ASM_A1_60 = '" + SqlText(msAst.assetTypeNum) + "',";
            }
            // Address and str8 exclude each other: ASM_A1_580 is written only when addressId is
            // "0" or empty.
            if (msAst.addressId != "0" && !string.IsNullOrEmpty(msAst.addressId))
            {
                strUpdate = strUpdate + " ASM_A1_260 = '" + SqlText(msAst.addressId) + "',";
            }
            else if (!string.IsNullOrEmpty(msAst.str8))
            {
                strUpdate = strUpdate + " ASM_A1_580 = '" + SqlText(msAst.str8) + "',";
            }
            // The user and department fields are skipped only when they equal "0". Any other
            // value, including an empty string, is written.
            if (msAst.useUserId != "0")
            {
                strUpdate = strUpdate + " ASM_A1_110 = '" + SqlText(msAst.useUserId) + "',";
            }
            if (msAst.useDeptId != "0")
            {
                strUpdate = strUpdate + " ASM_A1_100 = '" + SqlText(msAst.useDeptId) + "',";
            }
            if (!String.IsNullOrEmpty(msAst.status))
            {
                strUpdate = strUpdate + " ASM_A1_120 = '" + SqlText(msAst.status) + "',";
            }
            if (msAst.category != "0" && !String.IsNullOrEmpty(msAst.category))
            {
                strUpdate = strUpdate + " ASM_A1_80 = '" + SqlText(msAst.category) + "',";
            }
            if (msAst.adminDeptId != "0" && !string.IsNullOrEmpty(msAst.adminDeptId))
            {
                strUpdate = strUpdate + " ASM_A1_160 = '" + SqlText(msAst.adminDeptId) + "',";
            }
            try
            {
                strUpdate = strUpdate.TrimEnd(',');
                if (!string.IsNullOrEmpty(strUpdate))
                {
                    string strSql = "update ASM_A1 set " + strUpdate + " where ASM_A1_10 in (" + assetIds + ")";
                    int nResult = DataAccessor.ExecuteNonQuery(strSql);
                    if (nResult > 0)
                    {
                        //日志记录 如果批量修改更新成功生成一条日志记录
                        if (logLstMsAsset != null && (null != msAst))
                        {
                            StringBuilder stringBuilder = new StringBuilder();
                            List<MsLog> lstLogs = new List<MsLog>();
                            foreach (MsAsset msObj in logLstMsAsset)
                            {
                                stringBuilder.Append("资产编号：").Append(msObj.assetCode).Append("、");
                                stringBuilder.Append("资产名称：").Append(msObj.assetName).Append("，");
                            }
                            string assetListText = stringBuilder.ToString().TrimEnd('，');
                            List<MsLog> logs = new List<MsLog>();
                            logs = this.AssembleBatchEditAssetLog(assetListText, msAst);
                            if (logs != null && logs.Count > 0)
                            {
                                lstLogs.AddRange(logs);
                            }
                            logs = null;
                            SysLogInterface logInterface = new SysLogInterface();
                            if (lstLogs != null && lstLogs.Count > 0)
                            {
                                logInterface.AddOperateLog(lstLogs);
                            }
                            lstLogs = null;
                            logInterface = null;
                        }
                    }
                    // "1" is reported whenever the update runs without throwing, even if it
                    // matched no rows. Logging, however, requires a positive count.
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    // Reached when every field was skipped, so no UPDATE is sent.
                    msResult.resultMsg = "请输入要批量修改的字段！";
                }
            }
            catch (Exception exc)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = exc.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 获得资产台账
        /// </summary>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public DataSet GetNoCountAssetList(MsQuery msAstQuery)
        {
            DataSet dSet = new DataSet();
            LoginUser msLogUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string strCondition = " 1=1 ";
            // Sets tableName on the caller's query object before dealQueryClause reads it. No
            // data-rights filter is applied here, unlike GetExcelAssetInfo.
            msAstQuery.tableName = "ASM_A1";
            strCondition += this.dealQueryClause(msAstQuery);
            List<string> lstSql = new List<string>();
            List<MsAssetDict> dictLst = new List<MsAssetDict>();
            // Columns are chosen by DIC_B1_120='1', and rows come back newest first by ASM_A1_20.
            dictLst = this.GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");
            string strSql = this.BuilderSqlString(dictLst);
            StringBuilder rSql = new StringBuilder();
            rSql.Append(strSql).Append(" where ").Append(strCondition);
            rSql.Append(" ORDER BY ASM_A1_20 DESC");
            dSet = DataAccessor.ExecuteDataSet(rSql.ToString());
            return dSet;
        }

        /// <summary>
        /// 查询备品备件的资产履历
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <returns>DataSet</returns>
        public DataSet GetAssetHistoryInfo(string assetId)
        {
            // Reads the V_Asset view for one normalised asset ID, ordered by orderTime.
            string strSql = "SELECT * FROM V_Asset where assetId = " + ToId(assetId) + " order by orderTime";
            return DataAccessor.ExecuteDataSet(strSql);
        }

        /// <summary>
        /// 得到台账清单的总数量
        /// </summary>
        /// <param name="operType">操作类型：99 台账查询</param>     
        /// <returns>string</returns>
        public string GetRealAssetCounts(string operType, MsQuery msAstQuery)
        {
            string result = string.Empty;
            SysRightInterface sysRight = new SysRightInterface();
            WorkFlowInterface itWFObj = new WorkFlowInterface();
            DataSet dSet = new DataSet();
            LoginUser msLogUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string strCondition = " 1=1 ";
            #region 用户查看数据权限
            // The same rights logic as GetExcelAssetInfo, except that type "-2" also bypasses the
            // menu check.
            if (operType != "15" && operType != "99" && operType != "-2")
            {
                string whereClause = sysRight.SysMenuDataRight(msLogUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(whereClause))
                {
                    if (whereClause == "admin")
                    {
                        strCondition += " AND ASM_A1_70='0' ";
                    }
                    else
                    {
                        strCondition = strCondition + " AND ASM_A1_70='0'  and " + whereClause;
                    }
                }
                else
                {
                    strCondition += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                strCondition += " AND ASM_A1_70='0' ";
            }
            #endregion
            //已删除的自编号下次允许提交重复的自编号
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                // When baseMeno3 holds an ID, this excludes every asset that appears as ASM_R1_10
                // or ASM_R1_20 in ASM_R1, and the asset whose ID is in baseMeno3 itself.
                strCondition = strCondition + " AND ASM_A1_10 NOT IN (SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION  SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1) AND ASM_A1_10<>" + ToId(msAstQuery.baseMeno3);
            }
            msAstQuery.tableName = "ASM_A1";
            strCondition += this.dealQueryClause(msAstQuery);
            // The final condition is stored in the excelValue field, so later reads on this
            // instance see the filter of the last count.
            excelValue = strCondition;
            List<string> lstSql = new List<string>();
            List<MsAssetDict> dictLst = new List<MsAssetDict>();
            string strSql = "SELECT COUNT(*) FROM ASM_A1";
            StringBuilder rSql = new StringBuilder();
            rSql.Append(strSql).Append(" where ").Append(strCondition);
            // COUNT(*) always yields one row, so the scalar is returned as text such as "37".
            object obj = DataAccessor.ExecuteScalar(rSql.ToString());
            result = obj.ToString();
            return result;
        }

        #region 固定资产盘点功能需求
        public MsResult FrozenAssetForStock(string assetIds, bool isFrozen)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // True writes '051001' into ASM_A1_330 and false writes '051000'. Logging
                    // happens only when at least one row changed; otherwise the result is "-1".
                    assetIds = ToIdList(assetIds);
                    string strUpdate = string.Empty;
                    if (isFrozen)
                    {
                        strUpdate = " UPDATE ASM_A1 SET ASM_A1_330='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    }
                    else
                    {
                        strUpdate = " UPDATE ASM_A1 SET ASM_A1_330='051000' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    }

                    int nResult = DataAccessor.ExecuteNonQuery(strUpdate);
                    if (nResult > 0)
                    {
                        //日志记录
                        List<MsLog> lstLogs = new List<MsLog>();

                        MsQuery msQuery = new MsQuery();
                        msQuery.queryText = " AND ASM_A1_10 IN (" + assetIds + ")";
                        // Assets are re-read after the update. One MsLog covers the whole batch,
                        // with the entries joined by "、" and "，" and the last full-width comma
                        // trimmed.
                        List<MsAsset> getFromDB = this.GetAssetObjList(msQuery); //目的是防止产生多条日志记录
                        StringBuilder stringBuilder = new StringBuilder();
                        if (null != getFromDB)
                        {
                            foreach (MsAsset msObj in getFromDB)
                            {
                                stringBuilder.Append("资产编号:").Append(msObj.assetCode).Append("、");
                                stringBuilder.Append("资产名称:").Append(msObj.assetName).Append("，");
                            }
                        }
                        MsLog msLog = new MsLog();
                        msLog.logOperaType = "907001"; //手工
                        if (isFrozen)
                        {
                            msLog.functionCode = "908010"; //冻结
                            msLog.detail = "冻结资产";
                            msLog.logDesc = "手工冻结资产： " + stringBuilder.ToString().TrimEnd('，');
                            msResult.resultNum = "1";
                            msResult.resultMsg = "冻结成功！";
                        }
                        else
                        {
                            msLog.functionCode = "908009"; //解冻
                            msLog.logDesc = "手工解冻资产： " + stringBuilder.ToString().TrimEnd('，');
                            msLog.detail = "解冻资产";
                            msResult.resultNum = "1";
                            msResult.resultMsg = "解冻成功！";
                        }
                        lstLogs.Add(msLog);
                        SysLogInterface logInterface = new SysLogInterface();
                        if (lstLogs != null && lstLogs.Count > 0)
                        {
                            logInterface.AddOperateLog(lstLogs);
                        }
                        logInterface = null;
                        stringBuilder = null;
                        lstLogs = null;
                        msLog = null;
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "操作失败！";
                    }
                }
                else
                {
                    // An empty ID string returns "-999" without touching the database.
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
            }
            catch (Exception exc)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = exc.Message;
            }
            return msResult;
        }

        public MsResult isAllFrozen()
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                // One batch returns two tables. The first counts active rows (ASM_A1_70=0) whose
                // ASM_A1_120 is not '001005' and whose ASM_A1_330 is not '051001', NULL or empty.
                // The second returns at most one active row, only to tell whether any active row
                // exists.
                string strSql = " SELECT COUNT(ASM_A1_10) as num FROM ASM_A1 WHERE ASM_A1_70=0 AND ASM_A1_120<>'001005' AND (ASM_A1_330<>'051001'  or ASM_A1_330 IS NULL OR ASM_A1_330='')"
                    + "  SELECT TOP 1 ASM_a1_10 FROM ASM_A1 WHERE  ASM_A1_70=0 ";
                DataSet data = DataAccessor.ExecuteDataSet(strSql);
                if (data != null && data.Tables.Count > 0)
                {
                    int unfrozenCount = 0;
                    int activeRows = 0;
                    // If the batch does not return exactly two tables, the result stays false with
                    // no message.
                    if (data.Tables.Count == 2)
                    {
                        unfrozenCount = Convert.ToInt32(data.Tables[0].Rows[0]["num"].ToString());
                        activeRows = data.Tables[1].Rows.Count;
                        // For example, three non-matching rows give "还有3条资产没有冻结！" and false. A
                        // zero count with no active rows gives false. A zero count with active
                        // rows, which may all be status '001005', gives true.
                        if (unfrozenCount > 0)
                        {
                            msResult.resultMsg = "还有" + unfrozenCount + "条资产没有冻结！";
                        }
                        else if (unfrozenCount == 0 && activeRows == 0)
                        {
                            msResult.resultMsg = "数据库资产表中没有有效的资产记录！";
                        }
                        else
                        {
                            msResult.resultBool = true;
                            msResult.resultMsg = "资产已被全部冻结，不可操作！";
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                msResult.resultMsg = exc.Message;
            }
            return msResult;
        }
        #endregion

        /// <summary>
        /// Adds 42 string-typed columns to the given table. Column names must be unique, so calling
        /// this twice on the same table throws DuplicateNameException.
        /// </summary>
        private void initAssetTableColumns(ref System.Data.DataTable dTable)
        {
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("assetStatus", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("charaTypeName", typeof(string));
            dTable.Columns.Add("statusDesc", typeof(string));
            dTable.Columns.Add("oriWorth", typeof(string));
            dTable.Columns.Add("deptName", typeof(string));
            dTable.Columns.Add("userName", typeof(string));
            dTable.Columns.Add("insDt", typeof(string));
            dTable.Columns.Add("modelNo", typeof(string));
            dTable.Columns.Add("serialNo", typeof(string));
            dTable.Columns.Add("category", typeof(string));
            dTable.Columns.Add("pactNum", typeof(string));
            dTable.Columns.Add("assetType", typeof(string));
            dTable.Columns.Add("currWfmId", typeof(string));
            dTable.Columns.Add("pureWorth", typeof(string));
            dTable.Columns.Add("quantity", typeof(string));
            dTable.Columns.Add("ASM_A1_160", typeof(string));
            dTable.Columns.Add("ASM_A1_170", typeof(string));
            dTable.Columns.Add("ASM_A1_180", typeof(string));
            dTable.Columns.Add("ASM_A1_190", typeof(string));
            dTable.Columns.Add("DANWEI", typeof(string));
            dTable.Columns.Add("ASM_A1_290", typeof(string));
            dTable.Columns.Add("dic2", typeof(string));
            dTable.Columns.Add("dic3", typeof(string));
            dTable.Columns.Add("ASM_A1_420", typeof(string));
            dTable.Columns.Add("ASM_A1_430", typeof(string));
            dTable.Columns.Add("date4", typeof(string));
            dTable.Columns.Add("ASM_A1_500", typeof(string));
            dTable.Columns.Add("ASM_A1_540", typeof(string));
            dTable.Columns.Add("ASM_A1_560", typeof(string));
            dTable.Columns.Add("ASM_A1_590", typeof(string));
            dTable.Columns.Add("ASM_A1_600", typeof(string));
            dTable.Columns.Add("str11_Name", typeof(string));
            dTable.Columns.Add("ASM_A1_630", typeof(string));
            dTable.Columns.Add("ASM_A1_640", typeof(string));
            dTable.Columns.Add("ASM_A1_650", typeof(string));
            dTable.Columns.Add("ASM_A1_660", typeof(string));
            dTable.Columns.Add("addressName", typeof(string));
            dTable.Columns.Add("ASM_A1_780", typeof(string));
            dTable.Columns.Add("num3", typeof(string));
        }
    }
}
