/*
 * Builds and runs the SQL behind stocktaking. It covers a listing query over ASM_C4 and ASM_R8
 * with BAS_A1 lookups, manual stocktaking updates, cancelling batches, a download query and
 * handling uploads. Caller query text is spliced into WHERE clauses after placeholder
 * substitution. Id parameters must pass IsIdList before they are concatenated into statements.
 * Writes are collected into a list and handed together to DataAccessor.ExecuteNonQuery, and the
 * returned row count decides success. Outcomes come back as MsResult codes: "1" success, "-1" no
 * rows affected, "-999" bad input, "-990" exception text.
 */
namespace Callemex.Asm
{
    #region 引用
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using Callemex.Interface;
    using Callemex.Utils;
    using Callemex.Message;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxEditors;
    using DevExpress.Web.ASPxGridView;
    using Callemex.Asm.Message;
    #endregion


    /// <summary>
    /// 盘点SQL
    /// </summary>
    public partial class StockSQL : IStock
    {
        //公共接口
        SysCommonInterface sysCommonInterface = new SysCommonInterface();

        /// <summary>
        /// 获取盘点基本信息sql,EXCEL导出要用.
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetStockAstListSQL(MsQuery msQuery)
        {
            // Starting with the always-true " 1=1 " lets a filter be appended with AND without
            // checking whether one exists; its trailing space separates it from the "AND" added
            // below.
            string sqlwhere = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string querySql = msQuery.queryText;
                // Placeholders in the caller's filter are mapped to ASM_R8 columns, and both
                // $$stockRecId$$ and $$batchId$$ become ASM_R8_20, so "$$batchId$$=5" turns into
                // "ASM_R8_20=5".
                querySql = querySql.Replace("$$stockRecId$$","ASM_R8_20");
                querySql = querySql.Replace("$$stockType$$", "ASM_R8_30");
                querySql = querySql.Replace("$$batchId$$", "ASM_R8_20");
                sqlwhere = sqlwhere + "AND " + querySql;
            }
            // The finished WHERE clause is kept in the static excelValue, which is overwritten on
            // every call.
            excelValue = sqlwhere;
            StringBuilder sqlString = new StringBuilder();
            // The row key joins batch and asset ids with an underscore, so batch 5 and asset 12
            // give "5_12"; Cstr, iif and IsNull are Access SQL functions, so the whole statement
            // is in that dialect.
            sqlString.Append(" (SELECT Cstr(C.ASM_C4_10)+'_'+Cstr(C.ASM_C4_20) as Id,");
            sqlString.Append(" C.ASM_C4_10, C.ASM_C4_20 AS ASSETID,C.ASM_C4_30 AS ASSETCODE, ");
            sqlString.Append(" C.ASM_C4_40 AS ORIASSETCODE,C.ASM_C4_70 AS ASSETTYPENAME,C.ASM_C4_90 AS CATEGORYNAME,");
            sqlString.Append(" C.ASM_C4_180 AS ADMINDEPTNAME,C.ASM_C4_190 AS EQUIPNUMBER,C.ASM_C4_200 AS STANDARDNAME, ");
            sqlString.Append(" C.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, "); 
            sqlString.Append(" C.ASM_C4_290 AS INPUTNUMBER,C.ASM_C4_300 AS PROVIDERNAME,");
            sqlString.Append(" M.BAS_A1_40 AS UNITNAME,C.ASM_C4_250 AS INSDT, ");

            sqlString.Append("C.ASM_C4_50 AS ASSETNAME,C.ASM_C4_150 AS STATUS,");
            sqlString.Append("C.ASM_C4_160 AS STATUSDESC,C.ASM_C4_230 AS ORIWORTH,");
            sqlString.Append("C.ASM_C4_110 AS USEDEPTID,C.ASM_C4_320 AS PUREWORTH,");
            sqlString.Append ("C.ASM_C4_280 AS PACTNUM, C.ASM_C4_130 AS USEUSERID,");
            sqlString.Append("C.ASM_C4_140 AS USERNAME,C.ASM_C4_120 AS DEPTNAME,");

            // ASM_R8_30 is selected twice, once as STOCKTYPE and once as STOCKSTATUSDIC, and K
            // supplies its display text.
            sqlString.Append("ASM_R8.ASM_R8_30 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,ASM_R8_30 as STOCKSTATUSDIC,");
            sqlString.Append("ASM_R8.ASM_R8_40 AS STOCKDT,ASM_R8.ASM_R8_50 AS STOCKMEMO,");

            // Null counts read as 0, and DIFFCOUNTS is actual minus expected: ASM_C4_340=3 with
            // ASM_C4_100 null gives 3-0=3.
            sqlString.Append(" iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100) AS YPCOUNTS,");
            sqlString.Append(" iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) AS SPCOUNTS,");
            sqlString.Append(" (iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) - iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100)) AS DIFFCOUNTS ");
            // The nested parentheses around each join are needed because Access accepts several
            // joins only when each pair is bracketed.
            sqlString.Append(" FROM (((((ASM_C4 C");
            // The RIGHT JOIN keeps every ASM_R8 row even without a matching ASM_C4 row; the two
            // are paired on asset id (ASM_C4_20=ASM_R8_10) and batch id (ASM_C4_10=ASM_R8_20).
            sqlString.Append(" RIGHT JOIN ASM_R8 ON C.ASM_C4_20=ASM_R8.ASM_R8_10 AND C.ASM_C4_10=ASM_R8.ASM_R8_20)");
            // BAS_A1 is joined four times under the aliases K, B, D and M; each one matches a code
            // against BAS_A1_30 and returns its text in BAS_A1_40.
            sqlString.Append(" LEFT JOIN BAS_A1 K ON ASM_R8.ASM_R8_30=K.BAS_A1_30)"); 
            sqlString.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=C.ASM_C4_240) ");
            sqlString.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=C.ASM_C4_260) ");
            sqlString.Append(" LEFT JOIN BAS_A1 M ON M.BAS_A1_30=C.ASM_C4_330) ");
            // The query is returned inside parentheses so callers can embed it as a subquery, as
            // GetGirdSumAndCount does with its baseSql.
            sqlString.Append(" WHERE ").Append(sqlwhere).Append(" ) ");
             
            return sqlString.ToString();
        }

        /// <summary>
        /// 手工盘点-修改盘点记录
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public MsResult DoHandStock(string batchId, string assetIds)
        {
            MsResult result = new MsResult();
            StringBuilder builder = new StringBuilder();
            List<string> strList = new List<string>();
            if (string.IsNullOrEmpty(batchId) || string.IsNullOrEmpty(assetIds))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // IsIdList allows only digits, commas, minus signs and whitespace, so the values can
            // be placed unquoted into the = and IN conditions below.
            if (!IsIdList(batchId) || !IsIdList(assetIds))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:参数格式不正确!";
                return result;
            }
            try
            {
                LoginUser user = Common.MsLoginUser;
                // One timestamp is reused for every statement, so ASM_R8, ASM_A1 and ASM_C4 all
                // record the same date and memo.
                string currentDate = DateLib.GetSysCurDateTime(FormatType.second);
                string memo = currentDate + " " + user.UserName + " 进行手工盘点.";
                //更新ASM_R8(盘点状态、盘点日期、备注)
                builder.Append("UPDATE ASM_R8 SET ASM_R8_30='009002',ASM_R8_40='" + currentDate + "',ASM_R8_50='" + memo.Replace("'","''") + "' WHERE ASM_R8_20=" + batchId + " AND ASM_R8_10 IN (" + assetIds + ")");
                strList.Add(builder.ToString());
                // The builder is emptied after each statement so it can be reused for the next
                // one.
                builder.Remove(0, builder.ToString().Length);

                //更新ASM_A1(盘点日期,资产状态)
                builder.Append("UPDATE ASM_A1 SET ASM_A1_340='034001',ASM_A1_440='" + currentDate + "'  WHERE  ASM_A1_10 IN (" + assetIds + ")");
                strList.Add(builder.ToString());
                builder.Remove(0, builder.ToString().Length);

                //【ASM_A1】更新盘点次数
                string[] assetIdArray = assetIds.Split(',');
                string assetId = string.Empty;
                int stockNum = 0;
                for (int i = 0; i < assetIdArray.Length; i++)
                {
                    assetId = assetIdArray[i];
                    stockNum = getAssetStockNumber(assetId) + 1;
                    builder.Append("UPDATE ASM_A1 SET ASM_A1_800=" + stockNum + "  WHERE  ASM_A1_10 =" + assetId + "");
                    strList.Add(builder.ToString());
                    builder.Remove(0, builder.ToString().Length);
                }

                //更新ASM_C4(原盘数量赋给实盘数量,盘点状态,盘点时间,备注)
                builder.Append("UPDATE ASM_C4 SET ASM_C4_340=ASM_C4_100 ,");
                builder.Append(" ASM_C4_360='009002',ASM_C4_370='" + currentDate + "',ASM_C4_380='" + memo.Replace("'", "''") + "' ");
                builder.Append(" WHERE ASM_C4_10=" + batchId + " AND ASM_C4_20 IN (" + assetIds + ")");
                strList.Add(builder.ToString());
                builder.Remove(0, builder.ToString().Length);

                //批量执行sql
                int rowCount = DataAccessor.ExecuteNonQuery(strList);
                if (rowCount > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "手工盘点成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "操作失败！";
                }
                strList = null;
                builder = null;
            }
            catch (Exception ex)
            {
                // The exception message goes back to the caller in resultMsg instead of being
                // thrown.
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
       }

        /// <summary>
        /// 手工盘点-取消某次盘点记录
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsResult deleteStockByBatchId(string batchId)
        {
            MsResult result = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(batchId))
                {
                    // This method also sets inum, mirroring resultNum as an integer.
                    result.inum = -999;
                    result.resultNum = "-999";
                    result.resultMsg = "缺少盘点批次，删除失败！";
                    return result;
                }
                // A comma list is accepted here, so the IN clauses below remove several batches in
                // one call.
                if (!IsIdList(batchId))
                {
                    result.inum = -999;
                    result.resultNum = "-999";
                    result.resultMsg = "盘点批次格式不正确，删除失败！";
                    return result;
                }
                StringBuilder sql = new StringBuilder();
                List<string> strList = new List<string>();
                //删除ASM_C4
                sql.Append("delete from ASM_C4  where ASM_C4_10 in (" + batchId + ")");
                strList.Add(sql.ToString());
                sql.Remove(0, sql.ToString().Length);

                //删除ASM_R8
                sql.Append("delete from ASM_R8  where ASM_R8_20 in (" + batchId + ")");
                strList.Add(sql.ToString());
                sql.Remove(0, sql.ToString().Length);

                //删除ASM_B8
                sql.Append("delete from ASM_B8  where ASM_B8_10 in (" + batchId + ")");
                strList.Add(sql.ToString());
                sql.Remove(0, sql.ToString().Length);

                //删除ASM_R13
                sql.Append("delete from ASM_R13  where ASM_R13_20 in (" + batchId + ")");
                strList.Add(sql.ToString());
                sql.Remove(0, sql.ToString().Length);

                // Success means any row was deleted in any of the four tables.
                int rowCount = DataAccessor.ExecuteNonQuery(strList);
                if (rowCount > 0)
                {
                    result.inum = 1;
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                result.inum = -990;
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取需下载的资产数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetStockAstForDownload(MsQuery msQuery)
        {
            DataSet ds = new DataSet();
            try
            {
                string sqlwhere = " 1=1 ";
                // Without query text no query runs, and an empty DataSet is returned.
                if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
                {
                    string querySql = msQuery.queryText;
                    // Only $$stockRecId$$ is substituted here, with the ASM_C4 batch column
                    // ASM_C4_10.
                    querySql = querySql.Replace("$$stockRecId$$", "ASM_C4_10");
                    sqlwhere = sqlwhere + "AND " + querySql;
                    StringBuilder sqlString = new StringBuilder();
                    sqlString.Append(" SELECT  ");
                    // The column list is explicit, and ASM_C4_1120 through ASM_C4_1170 are not
                    // included.
                    sqlString.Append(" ASM_C4_10, ASM_C4_20, ASM_C4_30, ASM_C4_40, ASM_C4_50, ASM_C4_60, ASM_C4_70, ASM_C4_80,");
                    sqlString.Append(" ASM_C4_90, ASM_C4_100, ASM_C4_110, ASM_C4_120, ASM_C4_130, ASM_C4_140, ASM_C4_150,");
                    sqlString.Append(" ASM_C4_160, ASM_C4_170, ASM_C4_180, ASM_C4_190, ASM_C4_200, ASM_C4_210, ASM_C4_220, ");
                    sqlString.Append(" ASM_C4_230, ASM_C4_240, ASM_C4_250, ASM_C4_260, ASM_C4_270, ASM_C4_280, ASM_C4_290,");
                    sqlString.Append(" ASM_C4_300, ASM_C4_310, ASM_C4_320, ASM_C4_330, ASM_C4_340, ASM_C4_350, ASM_C4_360, ");
                    sqlString.Append(" ASM_C4_370, ASM_C4_380, ASM_C4_390, ASM_C4_400, ASM_C4_410, ASM_C4_420, ASM_C4_430, ");
                    sqlString.Append(" ASM_C4_440,ASM_C4_450, ASM_C4_460, ASM_C4_470, ASM_C4_480, ASM_C4_490, ASM_C4_500, ");
                    sqlString.Append(" ASM_C4_510, ASM_C4_520, ASM_C4_530, ASM_C4_540, ASM_C4_550, ASM_C4_560, ASM_C4_570,");
                    sqlString.Append(" ASM_C4_580, ASM_C4_590, ASM_C4_600, ASM_C4_610, ASM_C4_620, ASM_C4_630, ASM_C4_640, ");
                    sqlString.Append(" ASM_C4_650, ASM_C4_660, ASM_C4_670, ASM_C4_680, ASM_C4_690, ASM_C4_700, ASM_C4_710,");
                    sqlString.Append(" ASM_C4_720, ASM_C4_730, ASM_C4_740, ASM_C4_750, ASM_C4_760, ASM_C4_770, ASM_C4_780, ");
                    sqlString.Append(" ASM_C4_790, ASM_C4_800, ASM_C4_810, ASM_C4_820, ASM_C4_830, ASM_C4_840, ASM_C4_850,");
                    sqlString.Append(" ASM_C4_860, ASM_C4_870, ASM_C4_880, ASM_C4_890, ASM_C4_900, ASM_C4_910, ASM_C4_920,");
                    sqlString.Append(" ASM_C4_930, ASM_C4_940, ASM_C4_950, ASM_C4_960, ASM_C4_970, ASM_C4_980, ASM_C4_990, ");
                    sqlString.Append(" ASM_C4_1000, ASM_C4_1010, ASM_C4_1020, ASM_C4_1030, ASM_C4_1040, ASM_C4_1050,");
                    sqlString.Append(" ASM_C4_1060, ASM_C4_1070, ASM_C4_1080, ASM_C4_1090, ASM_C4_1100, ASM_C4_1110, ");
                    sqlString.Append(" ASM_C4_1180, ASM_C4_1190, ASM_C4_1200, ASM_C4_1210, ASM_C4_1220, ASM_C4_1230, ASM_C4_1240 ");
                    sqlString.Append(" FROM ASM_C4");
                    sqlString.Append(" WHERE ").Append(sqlwhere);
                    ds = DataAccessor.ExecuteDataSet(sqlString.ToString());
                }
            }
            catch (Exception ex)
            {
                // Errors reach the caller as exceptions, unlike the methods that report through
                // MsResult.
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// 盘点-盘点资产处理。
        /// </summary>
        /// <param name="stockId"></param>
        /// <param name="msStock"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsResult DealStockInfo(string stockId, MsStock msStock,string userId)
        {
            MsResult result = new MsResult();
            if (string.IsNullOrEmpty(stockId))
            {
                result.inum = -999;
                result.resultNum = "-999";
                result.resultMsg = "缺少盘点批次Id，处理上传数据时出错！";
                return result;
            }
            // userId must also be numeric because it goes unquoted into the UPDATE.
            if (!IsIdList(stockId) || !IsIdList(userId))
            {
                result.inum = -999;
                result.resultNum = "-999";
                result.resultMsg = "盘点批次Id或盘点人格式不正确，处理上传数据时出错！";
                return result;
            }

            // The uploading user is stored on the batch row before the uploaded data is processed.
            string sql = "UPDATE ASM_B8 SET ASM_B8_80=" + userId + " WHERE ASM_B8_10=" + stockId + "";
            int rowCount = DataAccessor.ExecuteNonQuery(sql);
            // If no ASM_B8 row matches the batch, processing stops and dealStockData is never
            // called.
            if (rowCount <= 0)
            {
                result.inum = -1;
                result.resultNum = "-1";
                result.resultMsg = "更新ASM_B8盘点人时出错！";
                return result;
            }
            else
            {
                // The batch id and uploaded data go to dealStockData, whose MsResult is returned
                // unchanged.
                result = dealStockData(stockId, msStock);
            }
            return result;
        }

        /// <summary>
        /// 验证资产编码资产可用性
        /// </summary>
        public string checkAssectCode(string batchId, string selIds)
        {
            // Returns an empty string for every input.
            return string.Empty;
        }

        public string[] GetStockAstSumCount(MsQuery msQuery)
        {
            // Returns null for every input.
            return null;
        }

        public DataTable GetStockAstSumCountT(MsQuery msQuery)
        {
            // Returns null for every input.
            return null;
        }

        public DataSet GetGirdSumAndCount(string baseSql)
        {
            // Wraps baseSql as a derived table and sums YPCOUNTS and YPCOUNTS*ORIWORTH, so baseSql
            // must expose both columns. For example, counts 2 and 3 at worths 100 and 50 give 5
            // and 350.
            string sqlGirdTotal = string.Format("select sum(YPCOUNTS),sum(YPCOUNTS*ORIWORTH) from ({0}) t", baseSql);
            return DataAccessor.ExecuteDataSet(sqlGirdTotal);
        }

        #region 辅助
       
        /// <summary>
        /// 导出用查询条件
        /// </summary>
        private static string excelValue = string.Empty;

        /// <summary>
        /// 是否为逗号分隔的数字Id
        /// </summary>
        private static bool IsIdList(string value)
        {
            // Accepts one or more integers separated by commas, with optional spaces and minus
            // signs: " 12, -3 ,4" matches, while "12,,3", "12;3" and empty input do not.
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$");
        }

        #endregion
    }

}
