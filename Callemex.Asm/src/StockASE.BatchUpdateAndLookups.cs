using System;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Asm.Message;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Data.Common;
using System.Globalization;
                  

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    public partial class StockASE : IStock
    {
        /// <summary>
        /// Writes an Excel-readable HTML table of stock-take asset rows into the caller's builder,
        /// appending after whatever text it already holds. It writes one header row of 23 columns,
        /// then one row per row of the first table in dSet, in the same column order. The column
        /// names read here match those that getStockAsts writes into its result table, so a DataSet
        /// returned by either getStockAsts overload can be passed in directly.
        /// </summary>
        public void OutAstsExcel(ref StringBuilder sb, DataSet dSet)
        {
            // The body and table tags open here, but the html element is closed later with no
            // matching opening tag in this method, so the builder is expected to hold the document
            // start already.
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");
            // Each header cell must stay in the same position as the data cell for that field in
            // the loop below; adding or moving a column means changing both places.
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产编号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>旧资产编号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产类别</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产分类</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>数量</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>使用部门</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>使用人员</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产状态名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产管理部门</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>设备编号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>规格型号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>存放地点</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产原值</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>是否打印标签</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>验收日期</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>是否固定资产</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>合同号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>入库单号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>供应商名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>净值</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>计量单位</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>实盘数量</td>");
            sb.Append("</tr>\n");
            // With no tables in the DataSet, only the header row is written and the closing table,
            // body and html tags are not appended.
            if (dSet.Tables.Count > 0)
            {
                DataTable tbl = dSet.Tables[0];
                int count = tbl.Rows.Count;
                DataRow tblRow;
                for (int i = 0; i < count; i++)
                {
                    tblRow = tbl.Rows[i];
                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    // Cell values are appended as their raw ToString text, so DBNull fields become
                    // empty cells; a column missing from the table throws ArgumentException here.
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["assetCode"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["ORIASSETCODE"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["ASSETNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["assetTypeName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["categoryName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["ypCounts"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["useDeptName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["useUserName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["statusDesc"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["ADMINDEPTNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["EQUIPNUMBER"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["STANDARDNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["PLACE"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["assetOriWorth"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["ISPRINT"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["INSDT"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["ISFIXEDASSET"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["PACTNUM"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["INPUTNUMBER"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["PROVIDERNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["PUREWORTH"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["UNITNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + tblRow["SPCOUNTS"].ToString() + "</td>");
                    sb.Append("</tr>\n");
                }
                // These closing tags come after the last data row, so an empty table still gets a
                // closed table with only its header.
                sb.Append("</table>");
                sb.Append("</body>");
                sb.Append("</html>\n");
            }
        }

        /// <summary>
        /// 完成盘点-解冻资产
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        private MsResult updateStockBatch(MsStock msStock, LoginUser loginUser)
        {
            // Failures never escape this method: a bad id or a database error is caught below and
            // turned into resultNum "-990" with the exception message.
            MsResult res = new MsResult();
            try
            {
                StringBuilder sb = new StringBuilder();
                List<string> sqlArr = new List<string>();
                // counts is never changed after this point, so a successful call reports resultNum
                // "0".
                int counts = 0;
                string userId = loginUser.UserId;
                // The same date string is written to both the batch row and every released asset,
                // so they carry one matching timestamp.
                string sysDate = DateLib.GetSysCurDateTime(FormatType.date);

                //批次表更新
                sb.Append("UPDATE ASM_B8 SET ASM_B8_70='" + escapeSql(sysDate) + "',ASM_B8_80=" + toSqlInteger(userId) + " WHERE ASM_B8_10=" + toSqlInteger(msStock.batchId));
                sqlArr.Add(sb.ToString());
                sb.Clear();
                //解冻资产
                sb.Append(" UPDATE ASM_A1 SET ASM_A1_330='051000',ASM_A1_800=ASM_A1_800+1,ASM_A1_440= '").Append(sysDate).Append("' ");
                sb.Append(" WHERE ASM_a1_10 IN ");
                // The subquery picks the assets through ASM_R8_20, the same column getStockAstIds
                // filters on, so the rows changed here are the ones that method lists.
                sb.Append(" (SELECT ASM_R8_10 FROM ASM_R8 WHERE ASM_R8_20=" + toSqlInteger(msStock.batchId) + ") ");
                sqlArr.Add(sb.ToString());
                sb.Clear();

                //运行SQL
                int count = DataAccessor.ExecuteNonQuery(sqlArr);
                if (count > 0)
                {
                    //日志
                    #region 操作日志
                    List<MsLog> logArr = new List<MsLog>();
                    MsLog log = new MsLog();
                    // The operation type and function codes are fixed values passed through to the
                    // log as they are.
                    log.logOperaType = "907001";
                    log.functionCode = "908001";
                    log.detail = "解冻资产";
                    // The log text names the batch by msStock.batchNumer, so setStockObjExpAttr or
                    // the caller must fill that field first or the log gets an empty number.
                    log.logDesc = "盘点完成解冻资产，被解冻的盘点批次为：" + msStock.batchNumer;
                    logArr.Add(log);
                    SysLogInterface logFacade = new SysLogInterface();
                    if (logArr != null && logArr.Count > 0)
                    {
                        logFacade.AddOperateLog(logArr);
                    }
                    logFacade = null;
                    logArr = null;
                    log = null;
                    #endregion

                    res.resultNum = counts.ToString();
                    res.resultMsg = "完成盘点！";
                }
                else
                {
                    res.resultNum = "-1";
                    res.resultMsg = "操作失败！";
                }
                sqlArr = null;
                sb = null;
            }
            catch (Exception ex)
            {
                res.resultNum = "-990";
                res.resultMsg = ex.Message;
            }
            return res;
        }
        /// <summary>
        /// 保存盘点批次备注
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        private MsResult updateStockMemo(MsStock msStock, LoginUser loginUser)
        {
            // Like updateStockBatch, this never throws: database errors, or a null stockMemo, end
            // in resultNum "-990" with the exception message.
            MsResult res = new MsResult();
            try
            {
                StringBuilder sb = new StringBuilder();
                List<string> sqlArr = new List<string>();
                string batchId = msStock.batchId;
                string userId = loginUser.UserId;
                string sysDate = DateLib.GetSysCurDateTime(FormatType.date);

                //更新批次明细
                sb.Append("UPDATE ASM_C3 SET ASM_C3_40='" + msStock.stockMemo.Replace("'", "''") + "' WHERE ASM_C3_10='" + escapeSql(msStock.batchId) + "'");
                sqlArr.Add(sb.ToString());
                // Clears the builder by removing its whole length, which gives the same result as
                // sb.Clear().
                sb.Remove(0, sb.ToString().Length);

                //运行SQL
                int count = DataAccessor.ExecuteNonQuery(sqlArr);
                if (count > 0)
                {
                    // On success the batch id itself is returned as resultNum, unlike the fixed
                    // "-1" and "-990" codes used for failures.
                    res.resultNum = batchId.ToString();
                    res.resultMsg = "保存成功！";
                }
                else
                {
                    res.resultNum = "-1";
                    res.resultMsg = "保存失败！";
                }
                sqlArr = null;
                sb = null;
            }
            catch (Exception ex)
            {
                res.resultNum = "-990";
                res.resultMsg = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// 设置EXCEL与实盘的盘点信息
        /// </summary>
        /// <param name="msStock"></param>
        private void setStockObjExpAttr(ref MsStock msStock)
        {
            // Fills the names and totals used for export: user names are resolved from the stored
            // ids, the asset list is looked up by recId, and the count and batch number are looked
            // up by batchId, so both ids must be set before calling.
            string recId = msStock.recId;
            // An empty string is passed as the last argument of each name lookup.
            msStock.buildUserName = SysCommonInterface.GetNameStrByIdStr(msStock.buildUserId, NameType.USER, "");
            msStock.stockUserName = SysCommonInterface.GetNameStrByIdStr(msStock.stockUserId, NameType.USER, "");
            msStock.upLoadUserName = SysCommonInterface.GetNameStrByIdStr(msStock.upLoadUserId, NameType.USER, "");
            msStock.assetIds = getStockAstIds(recId);
            string batchId = msStock.batchId;
            // getStockCount, getBatchNumber and getStockAstIds each run their own query, so this
            // method makes three database round trips beyond the name lookups.
            msStock.stockCount = getStockCount(batchId);
            msStock.batchNumer = getBatchNumber(batchId);
        }
        /// <summary>
        /// 完成实盘的初始化（简版）
        /// </summary>
        /// <param name="msStock"></param>
        private void setStockObj(ref MsStock msStock)
        {
            // Only assetIds is refreshed here; the user names, stockCount and batchNumer on
            // msStock keep whatever values they had before.
            string recId = msStock.recId;
            msStock.assetIds = getStockAstIds(recId);
        }
        /// <summary>
        /// 获取实盘的资产ID串
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <returns></returns>
        private string getStockAstIds(string stockRecId)
        {
            // Returns the ids of every ASM_R8 row whose ASM_R8_20 equals the given id;
            // toSqlInteger throws FormatException for a non-numeric id, and nothing here catches
            // it.
            string sql = "SELECT ASM_R8_10 AS ASTID FROM ASM_R8 WHERE ASM_R8_20=" + toSqlInteger(stockRecId);
            string astIds = "";
            string astId = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    astId = reader["ASTID"].ToString();
                    // Joins the ids with commas and no trailing separator: rows 12, 15 and 20 give
                    // "12,15,20", one row gives "12", and no rows give "".
                    if (!string.IsNullOrEmpty(astIds))
                        astIds += "," + astId;
                    else
                        astIds = astId;
                }
                return astIds;
            }
        }
        /// <summary>
        /// 获取盘点批次的盘点数量
        /// </summary>
        /// <param name="stockBatchId"></param>
        /// <returns></returns>
        private string getStockCount(string stockBatchId)
        {
            // MAX returns one row even when nothing matches; in that case its value is NULL, whose
            // ToString is "", so the method returns "" either way for an unknown batch.
            string sql = "SELECT max(ASM_B8_30) as COUNT FROM ASM_B8 WHERE ASM_B8_20='" + escapeSql(stockBatchId) + "'";
            string counts = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                // The loop keeps the last value read, which here is the single aggregate row.
                while (reader.Read())
                {
                    counts = reader["COUNT"].ToString();
                }
                return counts;
            }
        }
        /// <summary>
        /// 获取批次编号
        /// </summary>
        /// <param name="batchid"></param>
        /// <returns></returns>
        private string getBatchNumber(string batchid)
        {
            // The batch id is matched as a quoted string after escapeSql doubles any quotes in it.
            string sql = "SELECT ASM_C3_20 FROM ASM_C3 WHERE ASM_C3_10='" + escapeSql(batchid) + "'";
            string batchNumers = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                // If several ASM_C3 rows share the id, the last one read wins; if none match, ""
                // is returned.
                while (reader.Read())
                {
                    batchNumers = reader["ASM_C3_20"].ToString();
                }
                return batchNumers;
            }
        }
        /// <summary>
        /// 取得批次备注
        /// </summary>
        /// <param name="batchid"></param>
        /// <returns></returns>
        private string getBatchMemo(string batchid)
        {
            // Reads the memo that updateStockMemo writes to ASM_C3_40, using the same key column
            // and quoting.
            string sql = "SELECT ASM_C3_40 FROM ASM_C3 WHERE ASM_C3_10='" + escapeSql(batchid) + "'";
            string batchMemo = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    // A NULL memo reads back as "" because DBNull.ToString returns an empty
                    // string.
                    batchMemo = reader["ASM_C3_40"].ToString();
                }
                return batchMemo;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, for
            // example O'Brien becomes O''Brien; null is returned unchanged as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将数字ID转换为SQL整数文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string toSqlInteger(string value)
        {
            // Parses and re-prints the id so that only digits and an optional sign reach the SQL
            // text: " 0042 " becomes "42" and "-7" stays "-7".
            long number;
            // NumberStyles.Integer accepts leading and trailing white space and a leading sign but
            // no decimal point or thousands separator, so "12.0", "1,200", "12a", null, and values
            // outside the long range all throw.
            if (value == null || !long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                // The thrown message includes the rejected input, which the catch blocks of
                // updateStockBatch pass back as resultMsg.
                throw new FormatException("无效的数字ID：" + value);
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 取得批次资产明细
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="pageUrl"></param>
        /// <returns></returns>
        private DataSet getStockAsts(string whereClause, string pageUrl)
        {
            // Builds a result table of string columns through initStockAstTbl, fills it from the
            // asset snapshot table ASM_C4 and returns it as the only table of a new DataSet;
            // whereClause is inserted after WHERE as it stands, so it must be complete SQL and not
            // empty.
            DataSet dSet = new DataSet();
            DataTable tmpTbl = new DataTable();
            initStockAstTbl(ref tmpTbl);
            StringBuilder sb = new StringBuilder();
            LoginUser loginUser = Common.MsLoginUser;
            string strAstDataRule = string.Empty;
            // Without a page URL no data-right filter is added and the caller's whereClause alone
            // limits the rows.
            if (!string.IsNullOrEmpty(pageUrl))
            {
                SysRightInterface rightFacade = new SysRightInterface();
                strAstDataRule = rightFacade.SysUserDataRightByPageUrl(loginUser, pageUrl, "");
                // The rule returned for the page refers to ASM_A1 columns; these plain text
                // replacements map three of them to the matching ASM_C4 columns so the rule can be
                // applied to alias-free names in this query. Any other ASM_A1 column in the rule
                // is left as it is.
                strAstDataRule = strAstDataRule.Replace("ASM_A1_110", "ASM_C4_130");
                strAstDataRule = strAstDataRule.Replace("ASM_A1_100", "ASM_C4_110");
                strAstDataRule = strAstDataRule.Replace("ASM_A1_160", "ASM_C4_170");
                if (!string.IsNullOrEmpty(strAstDataRule))
                {
                    // The rule is joined with AND, so it can only narrow the caller's filter; an
                    // OR inside the rule is not wrapped in parentheses here.
                    whereClause = whereClause + " AND " + strAstDataRule;
                }
            }
            sb.Append("SELECT C.ASM_C4_10, C.ASM_C4_20 AS ASSETID,C.ASM_C4_30 AS ASSETCODE,");
            sb.Append(" C.ASM_C4_40 AS ORIASSETCODE,C.ASM_C4_70 AS ASSETTYPENAME,C.ASM_C4_90 AS CATEGORYNAME,");
            sb.Append(" C.ASM_C4_180 AS ADMINDEPTNAME,C.ASM_C4_190 AS EQUIPNUMBER,C.ASM_C4_200 AS STANDARDNAME, ");
            sb.Append(" C.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ");
            sb.Append(" C.ASM_C4_290 AS INPUTNUMBER,C.ASM_C4_300 AS PROVIDERNAME, ");
            sb.Append(" M.BAS_A1_40 AS UNITNAME,C.ASM_C4_250 AS INSDT, ");
            sb.Append("C.ASM_C4_50 AS ASSETNAME,C.ASM_C4_150 AS STATUS,");
            sb.Append("C.ASM_C4_160 AS STATUSDESC,C.ASM_C4_230 AS ORIWORTH,");
            sb.Append("C.ASM_C4_110 AS USEDEPTID,C.ASM_C4_320 AS PUREWORTH,");
            sb.Append("C.ASM_C4_280 AS PACTNUM, C.ASM_C4_130 AS USEUSERID,");
            sb.Append("C.ASM_C4_140 AS USERNAME,C.ASM_C4_120 AS DEPTNAME,");
            sb.Append("C.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,ASM_C4_360 as STOCKSTATUSDIC,");
            sb.Append("C.ASM_C4_370 AS STOCKDT,C.ASM_C4_380 AS STOCKMEMO,");
            // iif and IsNull are Access SQL functions: a NULL expected count or counted quantity
            // is read as 0, so the result columns are never DBNull.
            sb.Append(" iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100) AS YPCOUNTS,iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) AS SPCOUNTS,");
            // DIFFCOUNTS is counted minus expected; for example 3 counted against 5 expected gives
            // -2, and a NULL counted value with 5 expected gives -5.
            sb.Append(" (iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) - iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100)) AS DIFFCOUNTS ");
            // The nested parentheses are needed because Access SQL only accepts several joins when
            // each one is wrapped; adding a join means adding one more opening bracket here.
            sb.Append(" FROM ((((ASM_C4 C");
            // BAS_A1 is joined four times under different aliases, each matching BAS_A1_30 and
            // reading BAS_A1_40 as the display text; LEFT JOIN keeps the asset row when a code has
            // no entry, and that text then becomes "".
            sb.Append(" LEFT JOIN BAS_A1 K ON C.ASM_C4_360=K.BAS_A1_30)");
            sb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=C.ASM_C4_240) ");
            sb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=C.ASM_C4_260) ");
            sb.Append(" LEFT JOIN BAS_A1 M ON M.BAS_A1_30=C.ASM_C4_330) ");
            sb.Append(" WHERE ").Append(whereClause);
            DataSet astDSet = DataAccessor.ExecuteDataSet(sb.ToString());
            sb.Remove(0, sb.ToString().Length);

            // The query result is assumed to have one table; its rows are copied one by one into
            // tmpTbl, converting every value to a string.
            DataTable astTbl = astDSet.Tables[0];
            DataRow dr, astRow;
            int count = astTbl.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                dr = astTbl.Rows[i];
                astRow = tmpTbl.NewRow();
                // The names on the left are the result-table columns that OutAstsExcel and other
                // readers use, and the names on the right are the aliases from the SELECT; a
                // change to one side needs the same change on the other.
                astRow["assetId"] = dr["ASSETID"].ToString();
                astRow["assetCode"] = dr["ASSETCODE"].ToString();
                astRow["assetStatus"] = dr["STATUS"].ToString();
                astRow["assetName"] = dr["ASSETNAME"].ToString();
                astRow["statusDesc"] = dr["STATUSDESC"].ToString();
                astRow["stockStatusDic"] = dr["STOCKSTATUSDIC"].ToString();
                astRow["assetOriWorth"] = dr["ORIWORTH"].ToString();
                astRow["pureWorth"] = dr["PUREWORTH"].ToString();
                astRow["pactNum"] = dr["PACTNUM"].ToString();
                astRow["useDeptName"] = dr["DEPTNAME"].ToString();
                astRow["useUserName"] = dr["USERNAME"].ToString();
                astRow["stockType"] = dr["STOCKTYPE"].ToString();
                // stockStatusDesc takes the dictionary text joined through alias K, while
                // stockType and stockStatusDic both hold the raw ASM_C4_360 code.
                astRow["stockStatusDesc"] = dr["STKTYPEDESC"].ToString();
                astRow["stockDt"] = dr["STOCKDT"].ToString();
                astRow["stockMemo"] = dr["STOCKMEMO"].ToString();
                astRow["ypCounts"] = dr["YPCOUNTS"].ToString();
                astRow["spCounts"] = dr["SPCOUNTS"].ToString();
                astRow["diffCounts"] = dr["DIFFCOUNTS"].ToString();
                astRow["ORIASSETCODE"] = dr["ORIASSETCODE"].ToString();
                astRow["ASSETTYPENAME"] = dr["ASSETTYPENAME"].ToString();
                astRow["CATEGORYNAME"] = dr["CATEGORYNAME"].ToString();
                astRow["ADMINDEPTNAME"] = dr["ADMINDEPTNAME"].ToString();
                astRow["EQUIPNUMBER"] = dr["EQUIPNUMBER"].ToString();
                astRow["STANDARDNAME"] = dr["STANDARDNAME"].ToString();
                astRow["PLACE"] = dr["PLACE"].ToString();
                astRow["ISPRINT"] = dr["ISPRINT"].ToString();
                astRow["ISFIXEDASSET"] = dr["ISFIXEDASSET"].ToString();
                astRow["INPUTNUMBER"] = dr["INPUTNUMBER"].ToString();
                astRow["PROVIDERNAME"] = dr["PROVIDERNAME"].ToString();
                astRow["INSDT"] = dr["INSDT"].ToString();
                // PUREWORTH is copied here a second time under the upper-case name, after
                // pureWorth above.
                astRow["PUREWORTH"] = dr["PUREWORTH"].ToString();
                astRow["UNITNAME"] = dr["UNITNAME"].ToString();
                tmpTbl.Rows.Add(astRow);
            }
            astDSet = null;
            sb = null;
            // The filled table is attached to a new DataSet, so callers read it as Tables[0], as
            // OutAstsExcel does.
            dSet.Tables.Add(tmpTbl);
            return dSet;
        }
        /// <summary>
        /// 返回盘点批次明细
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        private DataSet getStockAsts(string whereClause)
        {
            // Unlike the overload above, this one applies no data rights and starts from the stock
            // records in ASM_R8, adding ISSCRAP and ISMOVE to the result table.
            DataSet dSet = new DataSet();
            DataTable tmpTbl = new DataTable();
            initStockAstTbl(ref tmpTbl);
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT Cstr(C.ASM_C4_10)+'_'+Cstr(C.ASM_C4_20) as Id, ");
            sb.Append(" C.ASM_C4_10, C.ASM_C4_20 AS ASSETID,C.ASM_C4_30 AS ASSETCODE,");
            sb.Append(" C.ASM_C4_40 AS ORIASSETCODE,C.ASM_C4_70 AS ASSETTYPENAME,C.ASM_C4_90 AS CATEGORYNAME,");
            sb.Append(" C.ASM_C4_180 AS ADMINDEPTNAME,C.ASM_C4_190 AS EQUIPNUMBER,C.ASM_C4_200 AS STANDARDNAME, ");
            sb.Append(" C.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ");
            sb.Append(" C.ASM_C4_290 AS INPUTNUMBER,C.ASM_C4_300 AS PROVIDERNAME,");
            sb.Append(" M.BAS_A1_40 AS UNITNAME,C.ASM_C4_250 AS INSDT, ");
            sb.Append("C.ASM_C4_50 AS ASSETNAME,C.ASM_C4_150 AS STATUS,");
            sb.Append("C.ASM_C4_160 AS STATUSDESC,C.ASM_C4_230 AS ORIWORTH,");
            sb.Append("C.ASM_C4_110 AS USEDEPTID,C.ASM_C4_320 AS PUREWORTH,");
            sb.Append("C.ASM_C4_280 AS PACTNUM, C.ASM_C4_130 AS USEUSERID,");
            sb.Append("C.ASM_C4_140 AS USERNAME,C.ASM_C4_120 AS DEPTNAME,");
            // ISSCRAP and ISMOVE are extra columns that only this overload returns; OutAstsExcel
            // does not write them.
            sb.Append("C.ASM_C4_1230 AS ISSCRAP,C.ASM_C4_1240 AS ISMOVE,");
            // Stock type, date and memo come from the ASM_R8 record here, not from the ASM_C4
            // snapshot columns the other overload uses.
            sb.Append("ASM_R8.ASM_R8_30 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,ASM_R8_30 as STOCKSTATUSDIC,");
            sb.Append("ASM_R8.ASM_R8_40 AS STOCKDT,ASM_R8.ASM_R8_50 AS STOCKMEMO,");
            sb.Append(" iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100) AS YPCOUNTS,");
            sb.Append(" iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) AS SPCOUNTS,");
            sb.Append(" (iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) - iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100)) AS DIFFCOUNTS ");
            // Five opening brackets pair with the five joins below, as Access SQL requires for
            // several joins.
            sb.Append(" FROM (((((ASM_C4 C");
            // The RIGHT JOIN keeps every ASM_R8 row even with no snapshot row for the same asset
            // id and batch; for such a row the ASM_C4 fields come back as NULL, turn into ""
            // below, and the counts become 0 through iif.
            sb.Append(" RIGHT JOIN ASM_R8 ON C.ASM_C4_20=ASM_R8.ASM_R8_10 AND C.ASM_C4_10=ASM_R8.ASM_R8_20)");
            sb.Append(" LEFT JOIN BAS_A1 K ON ASM_R8.ASM_R8_30=K.BAS_A1_30)");
            sb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=C.ASM_C4_240) ");
            sb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=C.ASM_C4_260) ");
            sb.Append(" LEFT JOIN BAS_A1 M ON M.BAS_A1_30=C.ASM_C4_330) ");
            // whereClause may refer to ASM_R8 columns as well as alias C, because both tables are
            // in scope here.
            sb.Append(" WHERE ").Append(whereClause);
            DataSet astDSet = DataAccessor.ExecuteDataSet(sb.ToString());
            sb.Clear();

            // The same row-by-row string copy as in the other overload, so both return tables with
            // the same column names apart from the two extra flags.
            DataTable astTbl = astDSet.Tables[0];
            DataRow dr, astRow;
            int count = astTbl.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                dr = astTbl.Rows[i];
                astRow = tmpTbl.NewRow();
                astRow["assetId"] = dr["ASSETID"].ToString();
                astRow["assetCode"] = dr["ASSETCODE"].ToString();
                astRow["assetStatus"] = dr["STATUS"].ToString();
                astRow["assetName"] = dr["ASSETNAME"].ToString();
                astRow["statusDesc"] = dr["STATUSDESC"].ToString();
                astRow["stockStatusDic"] = dr["STOCKSTATUSDIC"].ToString();
                astRow["assetOriWorth"] = dr["ORIWORTH"].ToString();
                astRow["pureWorth"] = dr["PUREWORTH"].ToString();
                astRow["pactNum"] = dr["PACTNUM"].ToString();
                astRow["useDeptName"] = dr["DEPTNAME"].ToString();
                astRow["useUserName"] = dr["USERNAME"].ToString();
                astRow["stockType"] = dr["STOCKTYPE"].ToString();
                astRow["stockStatusDesc"] = dr["STKTYPEDESC"].ToString();
                astRow["stockDt"] = dr["STOCKDT"].ToString();
                astRow["stockMemo"] = dr["STOCKMEMO"].ToString();
                astRow["ypCounts"] = dr["YPCOUNTS"].ToString();
                astRow["spCounts"] = dr["SPCOUNTS"].ToString();
                astRow["diffCounts"] = dr["DIFFCOUNTS"].ToString();
                astRow["ORIASSETCODE"] = dr["ORIASSETCODE"].ToString();
                astRow["ASSETTYPENAME"] = dr["ASSETTYPENAME"].ToString();
                astRow["CATEGORYNAME"] = dr["CATEGORYNAME"].ToString();
                astRow["ADMINDEPTNAME"] = dr["ADMINDEPTNAME"].ToString();
                astRow["EQUIPNUMBER"] = dr["EQUIPNUMBER"].ToString();
                astRow["STANDARDNAME"] = dr["STANDARDNAME"].ToString();
                astRow["PLACE"] = dr["PLACE"].ToString();
                astRow["ISPRINT"] = dr["ISPRINT"].ToString();
                astRow["ISFIXEDASSET"] = dr["ISFIXEDASSET"].ToString();
                astRow["INPUTNUMBER"] = dr["INPUTNUMBER"].ToString();
                astRow["PROVIDERNAME"] = dr["PROVIDERNAME"].ToString();
                astRow["INSDT"] = dr["INSDT"].ToString();
                astRow["PUREWORTH"] = dr["PUREWORTH"].ToString();
                astRow["UNITNAME"] = dr["UNITNAME"].ToString();
                // These two fields are filled only by this overload; rows from the other overload
                // leave them at the default of initStockAstTbl.
                astRow["ISSCRAP"] = dr["ISSCRAP"].ToString();
                astRow["ISMOVE"] = dr["ISMOVE"].ToString();
                tmpTbl.Rows.Add(astRow);
            }
            astDSet = null;
            sb = null;
            // Returned as the only table of a new DataSet, in the same shape OutAstsExcel reads.
            dSet.Tables.Add(tmpTbl);
            return dSet;
        }
    }
}
