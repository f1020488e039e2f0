/*
 * Holds the private helpers behind StockSQL's stock-count batches. They build INSERT and UPDATE
 * text for batch rows in ASM_C3 and run rows in ASM_B8, read single values and id lists back
 * through DataAccessor, and turn counted-asset rows into a DataSet or an HTML table for export.
 * Every statement is built as a string, and text values go through EscapeSqlValue or an inline
 * quote-doubling Replace. Writers report through MsResult: the affected id on success, "-1" when
 * no row changed, and "-990" with the exception message when anything throws. The query helpers
 * read the logged-in user from the web session, so they need a live HttpContext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;
using System.Web;
using System.Text;
using Callemex.Interface;


namespace Callemex.Asm
{
    /**
    功能概述：盘点批次维护和处理逻辑实现。
    */
    public partial class StockSQL:IStock
    {
       
        #region 设置时用于存储查询结果数据的变量

         //字段合并用的函数
        private List<DictLib> getFieldsDict()
        {
            // Builds the placeholder-to-column table for ASM_A1, where each DictLib pairs a
            // $$token$$ with an asset column. Both $$assetStatus$$ and $$status$$ resolve to
            // ASM_A1_120, so either token yields the same column. The list is rebuilt on every
            // call, and its order follows the Add calls.
            List<DictLib> listDicts = new List<DictLib>();
            DictLib dictObj = new DictLib("$$assetId$$", "ASM_A1_10");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$assetCode$$", "ASM_A1_20");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$assetName$$", "ASM_A1_50");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$assetTypeNum$$", "ASM_A1_60");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$category$$", "ASM_A1_80");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$useDeptId$$", "ASM_A1_100");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$useUserId$$", "ASM_A1_110");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$addMode$$", "ASM_A1_170");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$assetStatus$$", "ASM_A1_120");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$status$$", "ASM_A1_120");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$addressId$$", "ASM_A1_260");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$supplierId$$", "ASM_A1_300");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$str9$$", "ASM_A1_590");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$str11$$", "ASM_A1_610");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$standard$$", "ASM_A1_210");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$assetOriWorth$$", "ASM_A1_270");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$num0$$", "ASM_A1_800");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$date1$$", "ASM_A1_410");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$date2$$", "ASM_A1_420");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$date3$$", "ASM_A1_430");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$dic3$$", "ASM_A1_330");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$dic2$$", "ASM_A1_320");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$str13$$", "ASM_A1_630");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$str12$$", "ASM_A1_620");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$purchaseDt$$", "ASM_A1_500");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$str7$$", "ASM_A1_570");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$isExpand$$", "ASM_A1_140");
            listDicts.Add(dictObj);
            dictObj = new DictLib("$$isSignature$$", "ASM_A1_150");
            listDicts.Add(dictObj);
            return listDicts;
        }

        #endregion

        #region 新增批次时用到的相关方法
         //获得资产最大的盘点次数
        private int GetMaxStockCount(string batchId)
        {
            // Starts at 0 so that a batch with no ASM_B8 rows yields 1 after the increment below.
            int maxCount = 0;
            // MAX over no matching rows still returns one row whose value is NULL. That is why the
            // result is tested for DBNull rather than for an empty table.
            string sSql = "SELECT MAX(ASM_B8_30) AS ASM_B8_30 FROM ASM_B8 WHERE ASM_B8_20='" + EscapeSqlValue(batchId) + "'";
            using (DataSet dSet = DataAccessor.ExecuteDataSet(sSql))
            {
                if (dSet.Tables[0].Rows[0][0] != DBNull.Value)
                {
                    maxCount = Convert.ToInt32(dSet.Tables[0].Rows[0][0]);
                }
               
            }

            // Returns the next count number, not the current maximum. With ASM_B8_30 values 1, 2
            // and 3 for the batch this gives 4; with no rows it gives 1.
            return maxCount + 1;
        }
        //执行添加新盘点批次的相关SQL语句
        private MsResult addnewStockBatch(MsStock msStock, LoginUser loginUser)
        {
            // Inserts one ASM_C3 row for a new batch and reports its id. Every branch below sets
            // both resultNum and resultMsg.
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                //存放sql语句的List对象
                List<string> sqlList = new List<string>();
                // Index 0 holds the extra system column names and index 1 their matching values.
                // They are appended at the ends of the column list and the VALUES list, so the two
                // stay aligned.
                string[] sSysField = SessionExt.GetSysFieldSQL("ASM_C3");
                int newId = 0;
                string dbUserId = loginUser.UserId;
                string dateNow = DateLib.GetSysCurDateTime();
                //插入盘点表
                sbSql.Append("INSERT INTO ASM_C3 (ASM_C3_10,ASM_C3_20,ASM_C3_30,ASM_C3_40,ASM_C3_50, ");
                sbSql.Append(sSysField[0]);
                sbSql.Append(" )");
                sbSql.Append(" VALUES (");
                // The id from DataUtils.GetMaxId becomes both the ASM_C3_10 key and, on success,
                // resultNum, which callers use to address the new batch.
                newId = DataUtils.GetMaxId("ASM_C3", "ASM_C3_10");
                sbSql.Append("'").Append(newId.ToString()).Append("',");
                sbSql.Append("'").Append(EscapeSqlValue(msStock.batchNumer)).Append("',");  //批次编号
                sbSql.Append("'").Append(dbUserId).Append("',");
                // stockMemo and batchEndDt are dereferenced directly. A null in either throws
                // NullReferenceException here, which ends in the "-990" branch with that message.
                sbSql.Append("'").Append(msStock.stockMemo.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msStock.batchEndDt.Replace("'", "''")).Append("',");
                sbSql.Append(sSysField[1]).Append(")");
                sqlList.Add(sbSql.ToString());
                //清空sbSql
                sbSql.Remove(0, sbSql.ToString().Length);

                // Any positive affected-row count counts as success; zero gives "-1".
                int iret = DataAccessor.ExecuteNonQuery(sqlList);
                if (iret > 0)
                {
                    msResult.resultNum = newId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }

                sqlList = null;
                sbSql = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// Returns true when at least one ASM_C3 row has ASM_C3_20 equal to the given batch number.
        /// A null number is escaped to an empty string and compared as such.
        /// </summary>
        public bool HasExistBatch(string batchNumer)
        {
            bool result = false;
            string sql = "SELECT * FROM ASM_C3 WHERE ASM_C3_20='" + EscapeSqlValue(batchNumer) + "'";
            DataSet dSet = DataAccessor.ExecuteDataSet(sql);
            // The null check guards the DataSet itself; an empty result table leaves the answer
            // false.
            if (dSet != null && dSet.Tables[0].Rows.Count > 0)
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region 导出到EXCEL的方法
        /// <summary>
        /// Appends to the given builder an HTML body with one table: a fixed header row of 23
        /// cells, then one row per record of the first table. It writes a closing html tag but no
        /// opening one, so sb is expected to already hold the document's opening part.
        /// </summary>
        public void OutAstsExcel(ref StringBuilder sb,System.Data.DataSet dSet)
        {
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");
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
            // Every cell is read by column name, so the first table must contain all 23 columns
            // used below, or the DataRow indexer throws ArgumentException. When the DataSet has no
            // tables, only the header row is written and the closing table, body and html tags are
            // left out.
            if (dSet.Tables.Count > 0)
            {
                System.Data.DataTable dt = dSet.Tables[0];
                int cnt = dt.Rows.Count;
                System.Data.DataRow dr;

                for (int i = 0; i < cnt; i++)
                {
                    dr = dt.Rows[i];
                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    // Cell order here must match the header order above. Values are written as
                    // their ToString text, so DBNull becomes an empty cell.
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["assetCode"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["ORIASSETCODE"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["ASSETNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["assetTypeName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["categoryName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["ypCounts"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["useDeptName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["useUserName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["statusDesc"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["ADMINDEPTNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["EQUIPNUMBER"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["STANDARDNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["PLACE"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["assetOriWorth"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["ISPRINT"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["INSDT"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["ISFIXEDASSET"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["PACTNUM"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["INPUTNUMBER"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["PROVIDERNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["PUREWORTH"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["UNITNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dr["SPCOUNTS"].ToString() + "</td>");
                    sb.Append("</tr>\n");
                }
                sb.Append("</table>");
                sb.Append("</body>");
                sb.Append("</html>\n");
            }
        }

        #endregion
        #region 更新批次时用到的相关方法

        /// <summary>
        /// Closes a count run in three steps: it marks the ASM_B8 record named by batchId, updates
        /// every asset listed for that run in ASM_C4, then writes an operation log. batchId must
        /// parse as an int; otherwise Convert.ToInt32 throws and the result carries -990.
        /// </summary>
        private MsResult updateStockBatch(MsStock msStock, LoginUser loginUser)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                //存放sql语句的List对象
                List<string> RunSql = new List<string>();
                int recId = Convert.ToInt32(msStock.batchId);
                string dbUserId = loginUser.UserId;
                string dateNow = DateLib.GetSysCurDateTime();
                //更新状态
                sbSql.Append("UPDATE ASM_B8 SET ASM_B8_70='" + dateNow + "',ASM_B8_80=" + dbUserId + ",ASM_B8_140='148002'" + " WHERE ASM_B8_10='" + recId + "'");
                RunSql.Add(sbSql.ToString());
                sbSql.Clear();

                //完成盘点后，将相关资产的状态变更为在库
                sbSql.Append(" UPDATE ASM_A1 SET ASM_A1_330='051000',ASM_A1_800=ASM_A1_800+1,ASM_A1_440= '")
                    .Append(dateNow).Append("' ");
                sbSql.Append(" WHERE ASM_a1_10 IN ");
                sbSql.Append(" (SELECT ASM_C4_20 FROM ASM_C4 WHERE ASM_C4_10=" + recId + ") ");
                RunSql.Add(sbSql.ToString());
                sbSql.Clear();

                // Both statements go into one ExecuteNonQuery call in list order, so the run
                // record is updated before its assets.
                int iret = DataAccessor.ExecuteNonQuery(RunSql);
                if (iret > 0)
                {
                    // The log entry is written only after a positive row count, so a call that
                    // changed nothing leaves no log.
                    List<MsLog> logList = new List<MsLog>();
                    MsLog logObj = new MsLog();
                    logObj.logOperaType = "907001";
                    logObj.functionCode = "908001";
                    logObj.detail = "解冻资产";
                    logObj.logDesc = "盘点完成解冻资产，被解冻的盘点批次为："+msStock.batchNumer;
                    logList.Add(logObj);                  
                    Callemex.Interface.SysLogInterface syslogObj = new Callemex.Interface.SysLogInterface();
                    if (logList != null && logList.Count > 0)
                    {
                        syslogObj.AddOperateLog(logList);
                    }

                    syslogObj = null;
                    logList = null;
                    logObj = null;
                    // On success inum and resultNum both carry recId. Failure puts -1 in both, and
                    // an exception puts -990 in both.
                    msResult.inum = recId;
                    msResult.resultNum = recId.ToString();
                    msResult.resultMsg = "完成盘点！";
                }
                else
                {
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }

                RunSql = null;
                sbSql = null;
            }
            catch (Exception ex)
            {
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// Changes only the memo column ASM_C3_40 of the batch whose ASM_C3_10 equals batchId; no
        /// other batch field is touched. On success, the batchId string itself is returned as
        /// resultNum.
        /// </summary>
        private MsResult updateStockMemo(MsStock msStock, LoginUser loginUser)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                //存放sql语句的List对象
                List<string> RunSql = new List<string>();
                string strRecIds = msStock.batchId;
                string dbUserId = loginUser.UserId;
                string dateNow = DateLib.GetSysCurDateTime();
                //更新状态
                sbSql.Append("UPDATE ASM_C3 SET ASM_C3_40='" + msStock.stockMemo.Replace("'", "''") + "' WHERE ASM_C3_10='" + EscapeSqlValue(msStock.batchId) + "'");

                RunSql.Add(sbSql.ToString());
                //清空sbSql
                sbSql.Remove(0, sbSql.ToString().Length);

                int iret = DataAccessor.ExecuteNonQuery(RunSql);
                if (iret > 0)
                {
                    msResult.resultNum = strRecIds.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }

                RunSql = null;
                sbSql = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion

        #region 查询时用到的方法
        /// <summary>
        /// Fills display attributes of a batch object in place. User names are resolved from their
        /// id strings through SysCommonInterface, assetIds come from recId, and the count and batch
        /// number are looked up by batchId. Each lookup is its own database query, so one call
        /// makes several round trips.
        /// </summary>
        private void setStockObjExpAttr(ref MsStock msStock)
        {
            string recId = msStock.recId;
            msStock.buildUserName = SysCommonInterface.GetNameStrByIdStr(msStock.buildUserId, NameType.USER, "");
            msStock.stockUserName = SysCommonInterface.GetNameStrByIdStr(msStock.stockUserId, NameType.USER, "");
            msStock.upLoadUserName = SysCommonInterface.GetNameStrByIdStr(msStock.upLoadUserId, NameType.USER, "");

            // Asset ids are keyed by recId, while the count and number below are keyed by batchId.
            // Both fields must be set on msStock before this call.
            msStock.assetIds = getStockAstIds(recId);

            string stockBatchId = msStock.batchId;
            msStock.stockCount = getStockCount(stockBatchId);
            msStock.batchNumer = getBatchNumber(stockBatchId);
        }

        /// <summary>
        /// Lighter variant used for list rows: it fills only assetIds from recId, with one query
        /// per object.
        /// </summary>
        private void setStockObj(ref MsStock msStock)
        {
            string recId = msStock.recId;
            msStock.assetIds = getStockAstIds(recId);
        }

        //根据盘点批次id获取此次盘点对应的资产Id
        private string getStockAstIds(string stockRecId)
        {
            // Collects the ASM_C4_20 asset ids recorded under the given ASM_C4_10 key into a
            // comma-separated string, in reader order. Rows 5, 8 and 9 give "5,8,9"; no rows give
            // an empty string.
            string strSql = "SELECT ASM_C4_20 AS ASTID FROM ASM_C4 WHERE ASM_C4_10 ='" + EscapeSqlValue(stockRecId) + "'";
            string strIds = "";
            string strId = "";
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql))
            {
                while (idr.Read())
                {
                    strId = idr["ASTID"].ToString();
                    // The first id goes in without a leading comma; each later one is prefixed
                    // with one.
                    strIds += String.IsNullOrEmpty(strIds) ? strId : "," + strId;
                }
            }

            return strIds;
        }

        /// <summary>
        /// Returns the current maximum ASM_B8_30 for the batch as text, without the +1 that
        /// GetMaxStockCount adds. When no rows match, MAX yields NULL, and ToString of DBNull gives
        /// an empty string.
        /// </summary>
        private string getStockCount(string stockBatchId)
        {
            string strSql = "SELECT max(ASM_B8_30) as COUNT FROM ASM_B8 WHERE ASM_B8_20='" + EscapeSqlValue(stockBatchId) + "'";
            string strCount = "";
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql))
            {
                while (idr.Read())
                {
                    strCount = idr["COUNT"].ToString();
                }
            }

            return strCount;
        }

        /// <summary>
        /// Looks up the ASM_C3_20 batch number for an ASM_C3_10 key. If several rows match, the
        /// last one read wins; none gives an empty string.
        /// </summary>
        private string getBatchNumber(string batchid)
        {
            string strSql = "SELECT ASM_C3_20 FROM ASM_C3 WHERE ASM_C3_10='" + EscapeSqlValue(batchid) + "'";
            string strResult = "";
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql))
            {
                while (idr.Read())
                {
                    strResult = idr["ASM_C3_20"].ToString();
                }
            }

            return strResult;
        }

        /// <summary>
        /// Same lookup pattern as getBatchNumber, but returns the ASM_C3_40 memo text.
        /// </summary>
        private string getBatchMemo(string batchid)
        {
            string strSql = "SELECT ASM_C3_40 FROM ASM_C3 WHERE ASM_C3_10='" + EscapeSqlValue(batchid) + "'";
            string strResult = "";
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql))
            {
                while (idr.Read())
                {
                    strResult = idr["ASM_C3_40"].ToString();
                }
            }

            return strResult;
        }

        /// <summary>
        /// Loads counted-asset rows from ASM_C4 that match whereClause, optionally narrowed by the
        /// data-right filter configured for pageUrl. It copies them into a table shaped by
        /// initStockAstTbl and returns that as the only table of a new DataSet. whereClause is
        /// inserted verbatim after WHERE, so it must be valid SQL such as " 1=1 AND ASM_C4_10=12".
        /// </summary>
        private DataSet getStockAsts(string whereClause,string pageUrl)
        {
            DataSet dSet = new DataSet();
            DataTable dTable = new DataTable();
            initStockAstTbl(ref dTable);

            StringBuilder sbSql = new StringBuilder();
            // The session user is read before the pageUrl check, so this line throws without a
            // current HttpContext and session.
            LoginUser user=(LoginUser)HttpContext.Current.Session["LogUserInfo"];

            //如果所在的页面有自己配置的数据范围，则拼接自定义的数据范围sql到where过滤条件后
            string datarightSql = string.Empty;
            if (!string.IsNullOrEmpty(pageUrl))
            {
                SysRightInterface _iRight = new SysRightInterface();
                datarightSql = _iRight.SysUserDataRightByPageUrl(user, pageUrl, "");
                // The data-right text refers to asset-table columns. These replacements point it
                // at the ASM_C4 columns that UpdNewStockAssets fills from those same asset
                // columns, so the filter runs against ASM_C4 alone. For example, ASM_A1_100 = 3
                // becomes ASM_C4_110 = 3.
                datarightSql = datarightSql.Replace("ASM_A1_110", "ASM_C4_130");
                datarightSql = datarightSql.Replace("ASM_A1_100", "ASM_C4_110");
                datarightSql = datarightSql.Replace("ASM_A1_160", "ASM_C4_170");
                datarightSql = datarightSql.Replace("ASM_A1_80", "ASM_C4_310");
                if (!string.IsNullOrEmpty(datarightSql))
                {
                    whereClause = whereClause + " AND " + datarightSql;
                }
            }
            // The final filter, data rights included, is kept in excelValue before the query runs.
            excelValue = whereClause;
            sbSql.Append(" SELECT C.ASM_C4_10, C.ASM_C4_20 AS ASSETID,C.ASM_C4_30 AS ASSETCODE,");
            sbSql.Append(" C.ASM_C4_40 AS ORIASSETCODE,C.ASM_C4_50 AS assetName,");
            sbSql.Append(" C.ASM_C4_70 AS ASSETTYPENAME,C.ASM_C4_90 AS CATEGORYNAME,C.ASM_C4_110 AS USEDEPTID,");
            sbSql.Append(" C.ASM_C4_120 AS DEPTNAME,C.ASM_C4_130 AS USEUSERID,C.ASM_C4_140 AS USERNAME,C.ASM_C4_150 AS STATUS,");
            sbSql.Append(" C.ASM_C4_160 AS STATUSDESC,C.ASM_C4_180 AS ADMINDEPTNAME,");
            sbSql.Append(" C.ASM_C4_190 AS serialNo,C.ASM_C4_200 AS standard, ");
            sbSql.Append(" C.ASM_C4_220 AS addressName,C.ASM_C4_230 AS ORIWORTH,B.BAS_A1_40 AS ISPRINT,");
            sbSql.Append(" C.ASM_C4_250 AS INSDT, D.BAS_A1_40 AS ISFIXEDASSET,C.ASM_C4_280 AS PACTNUM, ");
            sbSql.Append(" C.ASM_C4_290 AS INPUTNUMBER,C.ASM_C4_300 AS PROVIDERNAME,C.ASM_C4_320 AS PUREWORTH, ");
            sbSql.Append(" C.ASM_C4_350 AS memo,");
            sbSql.Append(" C.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,");
            sbSql.Append(" C.ASM_C4_370 AS STOCKDT,C.ASM_C4_380 AS STOCKMEMO,");
            sbSql.Append(" C.ASM_C4_400 AS qiyongDate,C.ASM_C4_410 AS purchaseDt,");
            sbSql.Append(" C.ASM_C4_420 AS assetPurpose,C.ASM_C4_430 AS brand,");
            sbSql.Append(" C.ASM_C4_440 AS factoryName,C.ASM_C4_450 AS depreciationDt,");
            sbSql.Append(" C.ASM_C4_460 AS str7,C.ASM_C4_470 AS addModeName,");
            sbSql.Append(" C.ASM_C4_480 AS exitModeName,C.ASM_C4_490 AS measureUnitName,");
            sbSql.Append(" C.ASM_C4_500 AS oriWorthDesc,C.ASM_C4_540 AS dic5Name,");
            sbSql.Append(" C.ASM_C4_550 AS dic6Name,C.ASM_C4_580 AS dic7Name,");
            sbSql.Append(" C.ASM_C4_590 AS str9,C.ASM_C4_600 AS str10,");
            sbSql.Append(" C.ASM_C4_610 AS str11,C.ASM_C4_620 AS str12,");
            sbSql.Append(" C.ASM_C4_630 AS str13,C.ASM_C4_640 AS str14,");
            sbSql.Append(" C.ASM_C4_650 AS str15,C.ASM_C4_660 AS str16,");
            sbSql.Append(" C.ASM_C4_670 AS str17,C.ASM_C4_680 AS str18,");
            sbSql.Append(" C.ASM_C4_690 AS str19,C.ASM_C4_700 AS str20,");
            sbSql.Append(" C.ASM_C4_710 AS str21,C.ASM_C4_720 AS str22,");
            sbSql.Append(" C.ASM_C4_730 AS str23,C.ASM_C4_740 AS str24,");
            sbSql.Append(" C.ASM_C4_750 AS str25,C.ASM_C4_760 AS str26,");
            sbSql.Append(" C.ASM_C4_770 AS str27,C.ASM_C4_780 AS str28,");
            sbSql.Append(" C.ASM_C4_790 AS str29,C.ASM_C4_800 AS date2,");
            // Null quantities count as 0, and DIFFCOUNTS is counted minus expected. ASM_C4_100 of
            // 5 with ASM_C4_340 NULL gives 0 - 5 = -5.
            sbSql.Append(" ISNULL(C.ASM_C4_100,0) AS YPCOUNTS,ISNULL(C.ASM_C4_340,0) AS SPCOUNTS,");
            sbSql.Append(" (ISNULL(C.ASM_C4_340,0)-ISNULL(C.ASM_C4_100,0)) AS DIFFCOUNTS ");
            sbSql.Append(" FROM ASM_C4 C");
            // The three BAS_A1 joins turn codes into BAS_A1_40 text: K for the state in
            // ASM_C4_360, B for ASM_C4_240 and D for ASM_C4_260. LEFT JOIN keeps rows whose code
            // has no match and leaves that text null.
            sbSql.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=C.ASM_C4_240 ");
            sbSql.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=C.ASM_C4_260 ");
            sbSql.Append(" WHERE ").Append(whereClause);
            DataSet tempDs = DataAccessor.ExecuteDataSet(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);

            DataTable tempDt = tempDs.Tables[0];
            DataRow tempDr, dr;
            int cnt = tempDt.Rows.Count;
            for (int i = 0; i < cnt; i++)
            {
                // Every value is stored as its ToString text, so NULLs become empty strings.
                // Target names must exist in the table from initStockAstTbl, and source names must
                // match the aliases above; DataTable column lookup ignores case.
                tempDr = tempDt.Rows[i];
                dr = dTable.NewRow();
                dr["assetId"] = tempDr["ASSETID"].ToString();
                dr["assetCode"] = tempDr["ASSETCODE"].ToString();
                dr["assetOriCode"] = tempDr["ORIASSETCODE"].ToString();
                dr["assetName"] = tempDr["assetName"].ToString();
                dr["assetStatus"] = tempDr["STATUS"].ToString();
                dr["assetTypeName"] = tempDr["ASSETTYPENAME"].ToString();
                dr["categoryName"] = tempDr["CATEGORYNAME"].ToString();
                dr["ypCounts"] = tempDr["YPCOUNTS"].ToString();
                dr["useDeptName"] = tempDr["DEPTNAME"].ToString();
                dr["useUserName"] = tempDr["USERNAME"].ToString();
                dr["adminDeptName"] = tempDr["ADMINDEPTNAME"].ToString();
                dr["addModeName"] = tempDr["addModeName"].ToString();
                dr["exitModeName"] = tempDr["exitModeName"].ToString();
                dr["standard"] = tempDr["standard"].ToString();
                dr["serialNo"] = tempDr["serialNo"].ToString();
                dr["measureUnitName"] = tempDr["measureUnitName"].ToString();
                dr["addressName"] = tempDr["addressName"].ToString();
                dr["assetOriWorth"] = tempDr["ORIWORTH"].ToString();
                dr["oriWorthDesc"] = tempDr["oriWorthDesc"].ToString();
                dr["insDt"] = tempDr["INSDT"].ToString();
                dr["supplierName"] = tempDr["PROVIDERNAME"].ToString();
                dr["inStoreCode"] = tempDr["INPUTNUMBER"].ToString();
                dr["statusDesc"] = tempDr["STATUSDESC"].ToString();
                dr["pureWorth"] = tempDr["PUREWORTH"].ToString();
                dr["pactNum"] = tempDr["PACTNUM"].ToString();
                dr["stockType"] = tempDr["STOCKTYPE"].ToString();
                dr["stockStatusDesc"] = tempDr["STKTYPEDESC"].ToString();
                dr["stockDt"] = tempDr["STOCKDT"].ToString();
                dr["stockMemo"] = tempDr["STOCKMEMO"].ToString();
                dr["spCounts"] = tempDr["SPCOUNTS"].ToString();
                dr["diffCounts"] = tempDr["DIFFCOUNTS"].ToString();
                dr["isprint"] = tempDr["ISPRINT"].ToString();
                dr["isfixedasset"] = tempDr["ISFIXEDASSET"].ToString();
                dr["purchaseDt"] = tempDr["purchaseDt"].ToString();
                dr["assetPurpose"] = tempDr["assetPurpose"].ToString();
                dr["brand"] = tempDr["brand"].ToString();
                dr["factoryName"] = tempDr["factoryName"].ToString();
                dr["depreciationDt"] = tempDr["depreciationDt"].ToString();
                dr["memo"] = tempDr["memo"].ToString();
                dr["str7"] = tempDr["str7"].ToString();
                dr["str9"] = tempDr["str9"].ToString();
                dr["str10"] = tempDr["str10"].ToString();
                dr["str11"] = tempDr["str11"].ToString();
                dr["str12"] = tempDr["str12"].ToString();
                dr["str13"] = tempDr["str13"].ToString();
                dr["str14"] = tempDr["str14"].ToString();
                dr["str15"] = tempDr["str15"].ToString();
                dr["str16"] = tempDr["str16"].ToString();
                dr["str17"] = tempDr["str17"].ToString();
                dr["str18"] = tempDr["str18"].ToString();

                dTable.Rows.Add(dr);

            }

            tempDs = null;
            sbSql = null;

            dSet.Tables.Add(dTable);
            return dSet;
        }

        #endregion

        //转义SQL字符串中的单引号
        private static string EscapeSqlValue(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal: a'b
            // becomes a''b. A null becomes an empty string, so the query then compares against ''.
            if (value == null)
            {
                return string.Empty;
            }
            return value.Replace("'", "''");
        }
    }
}
