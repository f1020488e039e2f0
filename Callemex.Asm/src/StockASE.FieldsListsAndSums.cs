/*
 * Builds and runs the SQL behind stock-take batches: listing batches, producing subquery text for
 * asset grids, summing expected and counted quantities, marking assets as counted by hand,
 * deleting a whole batch, and checking asset codes. Filter text from MsQuery.queryText has its
 * $$…$$ placeholders swapped for column names and is appended after a " 1=1 " seed, so the WHERE
 * clause stays valid when no filter is given. Write operations collect several statements in a
 * list and pass them to DataAccessor.ExecuteNonQuery in one call. Outcomes go back through
 * MsResult codes: 1 for success, -1 when no rows changed, -999 for rejected input and -990 for an
 * exception. IsSafeIdList screens every id before it is concatenated into SQL.
 */
using Callemex.Message;
using Callemex.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Interface;
using System.Data;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    public partial class StockASE : IStock
    {
        #region 字段
        private SysCommonInterface sysCommonInterface = new SysCommonInterface();
        //excel 导出
        private static String excelValue = string.Empty;
        #endregion

        public StockASE()
        {
        }

        #region IStock 成员

        /// <summary>
        /// 获取盘点列表
        /// </summary>
        /// <returns></returns>
        public List<MsStock> GetStockList(MsQuery msQuery)
        {
            // Holds one MsStock per batch row. It is filled by the reader loop and then handed,
            // entry by entry, to setStockObj.
            List<MsStock> stockList = new List<MsStock>();
            // The seed keeps "where 1=1 and" valid when no filter is given. It also supplies the
            // trailing space that separates "1=1" from the "AND" appended below.
            string qryStr = " 1=1 ";
            // A null msQuery or empty queryText leaves only the seed, so every batch is returned.
            if (msQuery != null && !String.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                // Placeholders are plain text substitutions. For example, "$$batchNumer$$ = 'X'"
                // becomes "ASM_B8_20 = 'X'". Any text outside the placeholders is spliced into the
                // SQL unchanged.
                queryText = queryText.Replace("$$batchNumer$$", "ASM_B8_20");
                queryText = queryText.Replace("$$buildDt$$", "ASM_B8_50");
                qryStr = qryStr + "AND " + queryText;
            }
      
            // SYS_A1 is joined twice, on ASM_B8_40 and on ASM_B8_80, to get two user names. Both
            // joins are LEFT joins, so a batch with no matching user still appears with an empty
            // name.
            string sql = " select ASM_B8_10 as recId,ASM_B8_30 as stockCode," +
                        "u1.SYS_A1_40 as stockUser,ASM_B8_50 as startDate, ASM_B8_60 as stockMemo," +
                        "ASM_B8_70 as endDate,u2.SYS_A1_40 as upLoadUser from ((asm_b8 left join SYS_A1 u1 on u1.SYS_A1_10=asm_b8.asm_b8_40) left join SYS_A1 u2 on u2.SYS_A1_10=asm_b8.asm_b8_80) " +
                        "where 1=1 and " + qryStr + "  order by ASM_B8_30 desc";

            // The using block disposes the reader even if a row read throws. The exception still
            // propagates, because this method has no catch.
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    MsStock msStock = new MsStock();
                    // A NULL column yields DBNull, and DBNull.ToString() returns an empty string.
                    // So missing values arrive as "" rather than null.
                    msStock.recId = reader["recId"].ToString();
                    msStock.batchNumer = reader["stockCode"].ToString();
                    msStock.buildUserName = reader["stockUser"].ToString();
                    msStock.buildDt = reader["startDate"].ToString();
                    msStock.stockMemo = reader["stockMemo"].ToString();
                    msStock.batchEndDt = reader["endDate"].ToString();

                    stockList.Add(msStock);
                    msStock = null;
                }
            }
            //绑定度量
            MsStock stock = null;
            // The second pass runs only after the reader has been disposed. Each entry is passed
            // by ref through the local stock, so a new object assigned to that ref changes the
            // local and not the list slot. Only changes made to the existing object reach the
            // returned list.
            if (stockList.Count > 0)
            {
                int countNum = stockList.Count;
                for (int i = 0; i < countNum; i++)
                {
                    stock = stockList[i];
                    setStockObj(ref stock);
                }
            }

            return stockList;
        }
                
        /// <summary>
        /// 获取盘点列表
        /// </summary>
        /// <returns></returns>
        public string GetStockListSQL(MsQuery msQuery)
        {            
            // Uses the same filter building as GetStockList, but returns only the SQL text and
            // does not run it.
            string qryStr = " 1=1 ";
            if (msQuery != null && !String.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                queryText = queryText.Replace("$$batchNumer$$", "ASM_B8_20");
                queryText = queryText.Replace("$$buildDt$$", "ASM_B8_50");
                qryStr = qryStr + "AND " + queryText;
            }

            // The outer parentheses let a caller use this text as a derived table, for example in
            // a FROM clause. The ORDER BY therefore sits inside the subquery.
            string sql = " (select ASM_B8_10 as recId,ASM_B8_30 as stockCode," +
                        "u1.SYS_A1_40 as stockUser,ASM_B8_50 as startDate, ASM_B8_60 as stockMemo," +
                        "ASM_B8_70 as endDate,u2.SYS_A1_40 as upLoadUser from ((asm_b8 left join SYS_A1 u1 on u1.SYS_A1_10=asm_b8.asm_b8_40) left join SYS_A1 u2 on u2.SYS_A1_10=asm_b8.asm_b8_80) " +
                        "where 1=1 and " + qryStr + "  order by ASM_B8_30 desc) ";

            return sql;
        }

        /// <summary>
        /// 获取盘点资产列表sql
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetStockAstListSQL(MsQuery msQuery)
        {
            // Both $$stockRecId$$ and $$batchId$$ map to ASM_R8_20, so either placeholder filters
            // by batch.
            string qryStr = " 1=1 ";
            if (msQuery != null && !String.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                queryText = queryText.Replace("$$stockRecId$$", "ASM_R8_20");
                queryText = queryText.Replace("$$stockType$$", "ASM_R8_30");
                queryText = queryText.Replace("$$batchId$$", "ASM_R8_20");//盘点批次id
                qryStr = qryStr + "AND " + queryText;
            }

            // excelValue is static, so it is shared by every instance and every call. It holds
            // whatever filter this method or one of the two sum methods built most recently.
            excelValue = qryStr;

            StringBuilder sbSql = new StringBuilder();
            // Id joins the batch id and asset id with an underscore, giving one key per row. For
            // example, batch 12 and asset 345 give "12_345". Cstr, iif and IsNull are Access (Jet)
            // SQL functions.
            sbSql.Append(" (SELECT Cstr(C.ASM_C4_10)+'_'+Cstr(C.ASM_C4_20) as Id,");
            sbSql.Append(" C.ASM_C4_10, C.ASM_C4_20 AS ASSETID,C.ASM_C4_30 AS ASSETCODE, ");
            sbSql.Append(" C.ASM_C4_40 AS ORIASSETCODE,C.ASM_C4_70 AS ASSETTYPENAME,C.ASM_C4_90 AS CATEGORYNAME,C.ASM_C4_150 AS assetStatus,");
            sbSql.Append(" C.ASM_C4_180 AS ADMINDEPTNAME,C.ASM_C4_190 AS EQUIPNUMBER,C.ASM_C4_200 AS STANDARDNAME, ");
            sbSql.Append(" C.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ");
            sbSql.Append(" C.ASM_C4_290 AS INPUTNUMBER,C.ASM_C4_300 AS PROVIDERNAME,");
            sbSql.Append(" M.BAS_A1_40 AS UNITNAME,C.ASM_C4_250 AS INSDT, ");
            sbSql.Append("C.ASM_C4_50 AS ASSETNAME,C.ASM_C4_150 AS STATUS,");
            sbSql.Append("C.ASM_C4_160 AS STATUSDESC,C.ASM_C4_230 AS ORIWORTH,");
            sbSql.Append("C.ASM_C4_110 AS USEDEPTID,C.ASM_C4_320 AS PUREWORTH,");
            sbSql.Append("C.ASM_C4_280 AS PACTNUM, C.ASM_C4_130 AS USEUSERID,");
            sbSql.Append("C.ASM_C4_140 AS USERNAME,C.ASM_C4_120 AS DEPTNAME,");
            sbSql.Append("C.ASM_C4_1230 AS ISSCRAP,C.ASM_C4_1240 AS ISMOVE,");
            // ASM_R8_30 is selected twice: once as STOCKTYPE, and again as STOCKSTATUSDIC next to
            // its BAS_A1 description.
            sbSql.Append("ASM_R8.ASM_R8_30 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,ASM_R8_30 as STOCKSTATUSDIC,");
            sbSql.Append("ASM_R8.ASM_R8_40 AS STOCKDT,ASM_R8.ASM_R8_50 AS STOCKMEMO,");

            // NULL quantities are read as 0, so DIFFCOUNTS is always a number. For example,
            // expected 5 and counted 3 give DIFFCOUNTS -2; with no counted value, expected 5 gives
            // -5.
            sbSql.Append(" iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100) AS YPCOUNTS,");
            sbSql.Append(" iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) AS SPCOUNTS,");
            sbSql.Append(" (iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) - iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100)) AS DIFFCOUNTS ");

            // Access requires each additional join to be nested in parentheses, which is why the
            // FROM opens five brackets. The RIGHT JOIN keeps every ASM_R8 row, even one with no
            // ASM_C4 match; such rows get NULL C columns and zero counts.
            sbSql.Append(" FROM (((((ASM_C4 C");
            sbSql.Append(" RIGHT JOIN ASM_R8 ON C.ASM_C4_20=ASM_R8.ASM_R8_10 AND C.ASM_C4_10=ASM_R8.ASM_R8_20)");
            // BAS_A1 is joined four times under separate aliases. Each join looks up BAS_A1_40 for
            // a different code column.
            sbSql.Append(" LEFT JOIN BAS_A1 K ON ASM_R8.ASM_R8_30=K.BAS_A1_30)");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=C.ASM_C4_240) ");
            sbSql.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=C.ASM_C4_260) ");
            sbSql.Append(" LEFT JOIN BAS_A1 M ON M.BAS_A1_30=C.ASM_C4_330) ");
            // The WHERE applies the built filter to the joined rows. The ORDER BY and the closing
            // parenthesis make this a sortable derived table, like GetStockListSQL.
            sbSql.Append(" WHERE ").Append(qryStr).Append(" order by C.ASM_C4_20 desc) ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 获取盘点资产总数
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string[] GetStockAstSumCount(MsQuery msQuery)
        {
            // The array layout is: [0] = [1] + [3], [1] = sum of ASM_C4_100, [2] = sum of
            // ASM_C4_340, [3] = sum of differences on the rows matching the ASM_C4_360 condition.
            // Every slot starts at "0" and keeps that value if its query fails.
            string[] sumCount = { "0", "0", "0", "0" };
            // The empty catch swallows every error, so the result can be partly filled. If the
            // second query throws, [1] and [2] hold real sums while [0] and [3] stay "0".
            try
            {
                string qryStr = " 1=1 ";
                if (msQuery != null && !String.IsNullOrEmpty(msQuery.queryText))
                {
                    string queryText = msQuery.queryText;
                    queryText = queryText.Replace("$$stockRecId$$", "ASM_R8_20");
                    queryText = queryText.Replace("$$stockType$$", "ASM_R8_30");
                    queryText = queryText.Replace("$$batchId$$", "ASM_R8_20");//盘点批次id
                    qryStr = qryStr + "AND " + queryText;
                }

                excelValue = qryStr;

                StringBuilder sbSql = new StringBuilder();                
                sbSql.Append(" SELECT ");
                sbSql.Append(" sum(iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100)) AS YPCOUNTS,");
                sbSql.Append(" sum(iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340)) AS SPCOUNTS");
                sbSql.Append(" FROM ASM_C4 C");
                // With a single join, Access needs no extra parentheses here.
                sbSql.Append(" RIGHT JOIN ASM_R8 ON C.ASM_C4_20=ASM_R8.ASM_R8_10 AND C.ASM_C4_10=ASM_R8.ASM_R8_20");
                sbSql.Append(" WHERE ").Append(qryStr);

                StringBuilder sbPYSql = new StringBuilder();
                sbPYSql.Append(" SELECT ");
                sbPYSql.Append(" sum((iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) - iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100))) AS PYCOUNTS ");
                sbPYSql.Append(" FROM ASM_C4 C");
                sbPYSql.Append(" RIGHT JOIN ASM_R8 ON C.ASM_C4_20=ASM_R8.ASM_R8_10 AND C.ASM_C4_10=ASM_R8.ASM_R8_20");
                // This difference sum counts only rows whose ASM_C4_360 equals the literal code.
                // The main sums above cover every matching row.
                sbPYSql.Append(" WHERE C.ASM_C4_360='009003' and ").Append(qryStr);

                DataSet ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // SUM over zero rows yields NULL, which becomes "" through DBNull. The ternary
                    // turns that "" into "0" so the Convert.ToInt32 calls below can parse it.
                    string ypnum = ds.Tables[0].Rows[0]["YPCOUNTS"].ToString()==string.Empty?"0":ds.Tables[0].Rows[0]["YPCOUNTS"].ToString();
                    string spnum = ds.Tables[0].Rows[0]["SPCOUNTS"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[0]["SPCOUNTS"].ToString();
                    sumCount[1] = ypnum;
                    sumCount[2] = spnum;
                }
                DataSet dspy = DataAccessor.ExecuteDataSet(sbPYSql.ToString());
                if (dspy != null && dspy.Tables.Count > 0 && dspy.Tables[0].Rows.Count > 0)
                {
                    string ypnum = sumCount[1];
                    string pynum = dspy.Tables[0].Rows[0]["PYCOUNTS"].ToString() == string.Empty ? "0" : dspy.Tables[0].Rows[0]["PYCOUNTS"].ToString();
                    // The total adds the two sums as integers. For example, 10 and -2 give "8". A
                    // decimal text such as "2.5" makes Convert.ToInt32 throw; the catch then
                    // leaves [0] and [3] at "0".
                    string sumnum = (Convert.ToInt32(ypnum) + Convert.ToInt32(pynum)).ToString();
                    sumCount[0] = sumnum;
                    sumCount[3] = pynum;
                }

            }
            catch
            {
            }
            return sumCount;
        }


        /// <summary>
        /// 获取盘点资产总数
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataTable GetStockAstSumCountT(MsQuery msQuery)
        {
            // Matches GetStockAstSumCount, but filters ASM_C4 alone with no join to ASM_R8. Here
            // $$batchId$$ maps to ASM_C4_10.
            string[] sumCount = { "0", "0", "0","0" };
            try
            { 
                string qryStr = " 1=1 ";
                if (msQuery != null && !String.IsNullOrEmpty(msQuery.queryText))
                {
                    string queryText = msQuery.queryText;
                    queryText = queryText.Replace("$$batchId$$", "ASM_C4_10");//盘点批次id
                    qryStr = qryStr + "AND " + queryText;
                }

                // Overwrites the shared static excelValue with this filter.
                excelValue = qryStr;

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT ");
                sbSql.Append(" sum(iif(IsNull(ASM_C4_100), 0, ASM_C4_100)) AS YPCOUNTS,");
                sbSql.Append(" sum(iif(IsNull(ASM_C4_340), 0, ASM_C4_340)) AS SPCOUNTS");
                sbSql.Append(" FROM ASM_C4");
                sbSql.Append(" WHERE ").Append(qryStr);

                StringBuilder sbPYSql = new StringBuilder();
                sbPYSql.Append(" SELECT ");
                sbPYSql.Append(" sum((iif(IsNull(ASM_C4_340), 0, ASM_C4_340) - iif(IsNull(ASM_C4_100), 0, ASM_C4_100))) AS PYCOUNTS ");
                sbPYSql.Append(" FROM ASM_C4");
                sbPYSql.Append(" WHERE ASM_C4_360='009003' and ").Append(qryStr);

                // Runs the two sums in the same order and with the same "" → "0" handling as
                // GetStockAstSumCount.
                DataSet ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    string ypnum = ds.Tables[0].Rows[0]["YPCOUNTS"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[0]["YPCOUNTS"].ToString();
                    string spnum = ds.Tables[0].Rows[0]["SPCOUNTS"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[0]["SPCOUNTS"].ToString();
                    sumCount[1] = ypnum;
                    sumCount[2] = spnum;
                }
                DataSet dspy = DataAccessor.ExecuteDataSet(sbPYSql.ToString());
                if (dspy != null && dspy.Tables.Count > 0 && dspy.Tables[0].Rows.Count > 0)
                {
                    string ypnum = sumCount[1];
                    string pynum = dspy.Tables[0].Rows[0]["PYCOUNTS"].ToString() == string.Empty ? "0" : dspy.Tables[0].Rows[0]["PYCOUNTS"].ToString();
                    string sumnum = (Convert.ToInt32(ypnum) + Convert.ToInt32(pynum)).ToString();
                    sumCount[0] = sumnum;
                    sumCount[3] = pynum;
                }

            }
            catch
            {
            }
            // The table is built after the try/catch, so the caller always gets exactly one row,
            // even when both queries fail and every column holds "0".
            DataTable dt = new DataTable();
            dt.Columns.Add("sumCounts", typeof(string));
            dt.Columns.Add("YPCOUNTS", typeof(string));
            dt.Columns.Add("SPCOUNTS", typeof(string));
            dt.Columns.Add("PYCOUNTS", typeof(string));
            DataRow dr = dt.NewRow();
            dr["sumCounts"] = sumCount[0];
            dr["YPCOUNTS"] = sumCount[1];
            dr["SPCOUNTS"] = sumCount[2];
            dr["PYCOUNTS"] = sumCount[3];
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// 手工盘点
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public MsResult DoHandStock(string batchId, string assetIds)
        {
            // The list of statements is filled in order: the ASM_R8 update, the ASM_A1 status
            // update, one count update per asset, then the ASM_C4 update. It is sent as a single
            // ExecuteNonQuery call.
            MsResult msResult = new MsResult();
            StringBuilder sbSql = new StringBuilder();
            List<string> sqlLists = new List<string>();
            // Both ids must be non-empty and contain only digits, commas and spaces. Otherwise the
            // method returns -999 before any database access.
            if (string.IsNullOrEmpty(batchId) || string.IsNullOrEmpty(assetIds) || !IsSafeIdList(batchId) || !IsSafeIdList(assetIds))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            try
            {
                // If MsLoginUser is null, reading UserName throws; the catch below turns that into
                // -990.
                LoginUser userInfo = Common.MsLoginUser;
                string currDt = DateLib.GetSysCurDateTime(FormatType.second);
                // The memo is written into two tables. Its single quotes are doubled before it is
                // concatenated into a literal.
                string resultMemo = currDt + " " + userInfo.UserName + " 进行手工盘点.";
                //更新盘点表ASM_R8
                sbSql.Append("UPDATE ASM_R8 SET ASM_R8_30='009002',ASM_R8_40='" + currDt + "',ASM_R8_50='" + resultMemo.Replace("'", "''") + "' WHERE ASM_R8_20=" + batchId + " AND ASM_R8_10 IN (" + assetIds + ")");
                sqlLists.Add(sbSql.ToString());
                // Clears the builder so the next statement starts empty. The same reset follows
                // every statement below.
                sbSql.Remove(0, sbSql.ToString().Length);

                //更新资产表 ASM_A1 盘点状态和明细
                sbSql.Append("UPDATE ASM_A1 SET ASM_A1_340='034001',ASM_A1_440='" + currDt + "'  WHERE  ASM_A1_10 IN (" + assetIds + ")");//更改盘点状态,盘点时间
                sqlLists.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                //更新资产表 ASM_A1 盘点次数
                string[] assetIdArray = assetIds.Split(',');
                // Splitting on ',' keeps any spaces, so "3, 4" yields "3" and " 4". Both are
                // spliced into the WHERE as they stand.
                string astId = string.Empty;
                int num = 0;
                // Each new count is read through getAssetStockNumber and incremented before any
                // statement in the list runs. For example, a stored count of 2 writes 3. A
                // duplicated id such as "5,5" produces two statements with the same value, so the
                // count rises by one.
                for (int i = 0; i < assetIdArray.Length; i++)
                {
                    astId = assetIdArray[i];
                    num = getAssetStockNumber(astId) + 1;
                    sbSql.Append("UPDATE ASM_A1 SET ASM_A1_800=" + num + "  WHERE  ASM_A1_10 =" + astId);//更改盘点次数
                    sqlLists.Add(sbSql.ToString());
                    sbSql.Remove(0, sbSql.ToString().Length);
                }

                
                // Setting the counted quantity equal to the expected quantity makes DIFFCOUNTS
                // zero for these rows in the list and sum queries.
                sbSql.Append("UPDATE ASM_C4 SET ASM_C4_340=ASM_C4_100 ,");//更改盘点数量为资产数量
                sbSql.Append(" ASM_C4_360='009002',ASM_C4_370='" + currDt + "',ASM_C4_380='" + resultMemo.Replace("'", "''") + "' ");
                sbSql.Append(" WHERE ASM_C4_10=" + batchId + " AND ASM_C4_20 IN (" + assetIds + ")");
                sqlLists.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);

                // The return value decides the outcome: anything above 0 is reported as success,
                // and 0 or less as -1.
                int result = DataAccessor.ExecuteNonQuery(sqlLists);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "手工盘点成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
                sqlLists=null;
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
        /// 根据盘点批次删除盘点的数据
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsResult deleteStockByBatchId(string batchId)
        {
            // batchId may be a comma-separated list, because every statement here uses IN (...).
            MsResult msResult = new MsResult();
            try
            {
                // Rejects null, empty or non-numeric input with -999 before any SQL is built.
                if (string.IsNullOrEmpty(batchId) || !IsSafeIdList(batchId))
                {
                    msResult.inum = -999;
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "缺少盘点批次，删除失败！";
                    return msResult;
                }
                StringBuilder sbSql = new StringBuilder();
                List<string> sqlLists = new List<string>();

                // Deletes the batch's ASM_C4 detail rows first.
                sbSql.Append("delete from ASM_C4  where ASM_C4_10 in (" + batchId + ")");
                sqlLists.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);

                //更改资产表中的资产状态
                sbSql.Append(" UPDATE ASM_A1 SET ASM_A1_330='051000' ");
                sbSql.Append(" WHERE ASM_a1_10 IN ");
                sbSql.Append(" (SELECT ASM_R8_10 FROM ASM_R8 WHERE ASM_R8_20 in (" + batchId + ")) ");
                // The ASM_A1 update finds its assets through ASM_R8, so it has to come before the
                // ASM_R8 delete.
                sqlLists.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);

                // Deleting ASM_R8 after the update is what lets the subquery above still find the
                // batch's assets. If the two statements were swapped, the update would match
                // nothing.
                sbSql.Append("delete from ASM_R8  where ASM_R8_20 in (" + batchId + ")");
                sqlLists.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);

                // Deletes the batch header rows, keyed by ASM_B8_10.
                sbSql.Append("delete from ASM_B8  where ASM_B8_10 in (" + batchId + ")");
                sqlLists.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);


                // Also deletes ASM_R13 rows for the batch, keyed by ASM_R13_20.
                sbSql.Append("delete from ASM_R13  where ASM_R13_20 in (" + batchId + ")");
                sqlLists.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);

                // inum mirrors resultNum as an int, here and in the failure branches.
                int result = DataAccessor.ExecuteNonQuery(sqlLists);
                if (result > 0)
                {
                    msResult.inum = 1;
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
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
        /// 获取盘点资产列表导出excel
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetStockAstForDownload(MsQuery msQuery)
        {
            // Stays an empty DataSet when there is no filter, because the query is built and run
            // only inside the if below.
            DataSet ds = new DataSet();
            try
            {
                string qryStr = " 1=1 ";
                if (msQuery != null && !String.IsNullOrEmpty(msQuery.queryText))
                {
                    string queryText = msQuery.queryText;
                    // $$stockRecId$$ maps to ASM_C4_10, so the export is filtered by batch on the
                    // detail table alone.
                    queryText = queryText.Replace("$$stockRecId$$", "ASM_C4_10");
                    qryStr = qryStr + "AND " + queryText;

                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append(" SELECT  ");
                    sbSql.Append(" ASM_C4_10, ASM_C4_20, ASM_C4_30, ASM_C4_40, ASM_C4_50, ASM_C4_60, ASM_C4_70, ASM_C4_80,");
                    sbSql.Append(" ASM_C4_90, ASM_C4_100, ASM_C4_110, ASM_C4_120, ASM_C4_130, ASM_C4_140, ASM_C4_150,");
                    sbSql.Append(" ASM_C4_160, ASM_C4_170, ASM_C4_180, ASM_C4_190, ASM_C4_200, ASM_C4_210, ASM_C4_220, ");
                    sbSql.Append(" ASM_C4_230, ASM_C4_240, ASM_C4_250, ASM_C4_260, ASM_C4_270, ASM_C4_280, ASM_C4_290,");
                    sbSql.Append(" ASM_C4_300, ASM_C4_310, ASM_C4_320, ASM_C4_330, ASM_C4_340, ASM_C4_350, ASM_C4_360, ");
                    sbSql.Append(" ASM_C4_370, ASM_C4_380, ASM_C4_390, ASM_C4_400, ASM_C4_410, ASM_C4_420, ASM_C4_430, ");
                    sbSql.Append(" ASM_C4_440,ASM_C4_450, ASM_C4_460, ASM_C4_470, ASM_C4_480, ASM_C4_490, ASM_C4_500, ");
                    sbSql.Append(" ASM_C4_510, ASM_C4_520, ASM_C4_530, ASM_C4_540, ASM_C4_550, ASM_C4_560, ASM_C4_570,");
                    sbSql.Append(" ASM_C4_580, ASM_C4_590, ASM_C4_600, ASM_C4_610, ASM_C4_620, ASM_C4_630, ASM_C4_640, ");
                    sbSql.Append(" ASM_C4_650, ASM_C4_660, ASM_C4_670, ASM_C4_680, ASM_C4_690, ASM_C4_700, ASM_C4_710,");
                    sbSql.Append(" ASM_C4_720, ASM_C4_730, ASM_C4_740, ASM_C4_750, ASM_C4_760, ASM_C4_770, ASM_C4_780, ");
                    sbSql.Append(" ASM_C4_790, ASM_C4_800, ASM_C4_810, ASM_C4_820, ASM_C4_830, ASM_C4_840, ASM_C4_850,");
                    sbSql.Append(" ASM_C4_860, ASM_C4_870, ASM_C4_880, ASM_C4_890, ASM_C4_900, ASM_C4_910, ASM_C4_920,");
                    sbSql.Append(" ASM_C4_930, ASM_C4_940, ASM_C4_950, ASM_C4_960, ASM_C4_970, ASM_C4_980, ASM_C4_990, ");
                    sbSql.Append(" ASM_C4_1000, ASM_C4_1010, ASM_C4_1020, ASM_C4_1030, ASM_C4_1040, ASM_C4_1050,");
                    sbSql.Append(" ASM_C4_1060, ASM_C4_1070, ASM_C4_1080, ASM_C4_1090, ASM_C4_1100, ASM_C4_1110, ");
                    sbSql.Append(" ASM_C4_1180, ASM_C4_1190, ASM_C4_1200, ASM_C4_1210, ASM_C4_1220, ASM_C4_1230, ASM_C4_1240 ");
                    sbSql.Append(" FROM ASM_C4");
                    sbSql.Append(" WHERE ").Append(qryStr);
                    // Returns every listed ASM_C4 column under its raw name, with no joins or
                    // aliases.
                    ds =DataAccessor.ExecuteDataSet(sbSql.ToString());
                }                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// 处理盘点扫描信息
        /// </summary>
        /// <param name="stockId"></param>
        /// <param name="msStock"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsResult DealStockInfo(string stockId,MsStock msStock, string userId)
        {
            // The batch id is checked first, then the user id, then the uploader is written, and
            // only then is dealStockData called.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(stockId) || !IsSafeIdList(stockId))
            {
                msResult.inum = -999;
                msResult.resultNum = "-999";
                msResult.resultMsg = "缺少盘点批次Id，处理上传数据时出错！";
                return msResult;
            }
            // A null or empty userId also fails this check, so it returns -1 with the ASM_B8
            // message.
            if (!IsSafeIdList(userId))
            {
                msResult.inum = -1;
                msResult.resultNum = "-1";
                msResult.resultMsg = "更新ASM_B8盘点人时出错！";
                return msResult;
            }
            //修改盘点批次盘点人员
            string sqlUserUpdate = "UPDATE ASM_B8 SET ASM_B8_80="+userId+" WHERE ASM_B8_10="+stockId;
            // The uploader update runs on its own, before dealStockData. A batch id that matches
            // no ASM_B8 row gives 0 rows, and the method stops with -1.
            int rowCount = DataAccessor.ExecuteNonQuery(sqlUserUpdate);

            if (!(rowCount > 0))
            {
                msResult.inum = -1;
                msResult.resultNum = "-1";
                msResult.resultMsg = "更新ASM_B8盘点人时出错！";
                return msResult;
            }
            // dealStockData's MsResult replaces this one and becomes the return value.
            msResult = dealStockData(stockId,msStock);
            
            return msResult;
        }
        

        /// <summary>
        /// Returns an empty string when every selected asset has a code found in ASM_A1; otherwise
        /// it returns the concatenated messages. A null selIds makes Split throw, the empty catch
        /// swallows it, and the result is also "".
        /// </summary>
        public string checkAssectCode(string batchId, string selIds)
        {
            string result = string.Empty;

            try
            {
                string[] arrIds = selIds.Split(',');
                //读取盘点资产
                for (int i = 0; i < arrIds.Length; i++)
                {
                    // Ids that fail the check are skipped without adding any message.
                    if (!IsSafeIdList(batchId) || !IsSafeIdList(arrIds[i]))
                    {
                        continue;
                    }
                    // Only the first matching ASM_C4 row is examined for each id.
                    string sqlCount = string.Format("select * from ASM_C4 where ASM_C4_10={0} and ASM_C4_20={1}",batchId,arrIds[i]);
                    DataSet dsNowCount = DataAccessor.ExecuteDataSet(sqlCount);
                    if (dsNowCount != null && dsNowCount.Tables.Count > 0 && dsNowCount.Tables[0].Rows.Count > 0)
                    {
                        string assetCode = dsNowCount.Tables[0].Rows[0]["ASM_C4_30"].ToString().Trim();
                        string assetName = dsNowCount.Tables[0].Rows[0]["ASM_C4_50"].ToString().Trim();
                        if (assetCode == string.Empty)
                        {
                            // The empty-code message has no line break, unlike the not-found
                            // message below.
                            result += string.Format("'{0}'资产编号为空!",assetName);
                        }
                        else
                        {
                            // The lookup matches ASM_A1_20 against the trimmed code, with single
                            // quotes doubled.
                            string sqlAsset = string.Format("select * from ASM_A1 where ASM_A1_20='{0}'", assetCode.Replace("'", "''"));
                            DataSet dsAssetInfo = DataAccessor.ExecuteDataSet(sqlAsset);
                            if (dsAssetInfo != null && dsAssetInfo.Tables.Count > 0 && dsAssetInfo.Tables[0].Rows.Count > 0)
                            {
                                continue;
                            }
                            else
                            {
                                // For example, code "A01" with name "Desk" adds
                                // "'A01-Desk'不在资产系统内!" followed by CRLF.
                                result += string.Format("'{0}'不在资产系统内!\r\n", (assetCode+"-"+assetName));
                                continue;
                            }
                        }
                       
                    }
                }
            }
            catch 
            {
            }
            return result;
        }

        #endregion
        #region 扩展方法
        /// <summary>
        /// baseSql must expose YPCOUNTS and ORIWORTH columns, as GetStockAstListSQL's output does.
        /// The result is one row with two unnamed columns. For example, rows (2, 100) and (3, 50)
        /// give 5 and 350.
        /// </summary>
        public DataSet GetGirdSumAndCount(string baseSql)
            {
            string sqlGirdTotal = string.Format("select sum(YPCOUNTS),sum(YPCOUNTS*ORIWORTH) from ({0})",baseSql);
            return DataAccessor.ExecuteDataSet(sqlGirdTotal);            
            }

        /// <summary>
        /// Allows only digits, commas and spaces, and returns false for null or empty input. It
        /// does not check structure: "12, 34" and ",,," both pass, while "12;" or "-1" fail.
        /// </summary>
        private static bool IsSafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return false;
            }
            foreach (char ch in ids)
            {
                if ((ch < '0' || ch > '9') && ch != ',' && ch != ' ')
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
