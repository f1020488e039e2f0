/*
 * Builds and runs the SQL that reads and writes stock-count data for the partial StockSQL class.
 * GetStockObject merges three UNION branches over ASM_C4 to list the counted rows of one baseMeno1
 * scope, getStockObjectByID loads a batch header from ASM_B8, and getStockAstForOut returns raw
 * ASM_C4 rows. getPrepareUpdateAsts and getUpdatedAsts share one placeholder filter over ASM_C2:
 * the first returns the values stored there, the second the current ASM_A1 values for the same
 * asset codes. dealStockData drives the write path, calling GetStockRelForUpd for each submitted
 * relation and queuing ASM_A1 and ASM_C4 updates that run in a single ExecuteNonQuery call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public partial class StockSQL: IStock
    {
        #region GetStockObject
        /// <summary>
        /// 得到待盘点资产主体，资产与盘点数据库分离开,返回盘点数据集
        /// </summary>
        DataTable GetStockObject(MsQuery msQuery, string whereStr)
        {
            DataTable dtReturn = new DataTable();
            DataSet dsReturn = new DataSet();
            // Starts with an always-true condition so whereStr can be appended with a leading AND;
            // with an empty whereStr the final subquery filters only on the baseMeno1 scope.
            string myWhereStr = " 1=1 ";
            string myQueryTxt = "";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                myQueryTxt = msQuery.queryText;
            }
            if (!string.IsNullOrEmpty(whereStr))
            {
                myWhereStr += " AND " + whereStr;
            }
            
            StringBuilder strSb = new StringBuilder();
            // baseMeno1 becomes a quoted SQL literal with embedded single quotes doubled, e.g.
            // ab'c becomes 'ab''c', and null becomes an empty literal; the same literal scopes
            // every branch and subquery through asm_r13_10.
            string baseMeno1Sql = "'" + (msQuery.baseMeno1 ?? "").Replace("'", "''") + "'";
            // The outer SELECT wraps three UNIONed branches as derived table F; each branch covers
            // a different mix of status codes in ASM_C4_360, and UNION plus DISTINCT drop rows
            // repeated across branches.
            strSb.Append(" SELECT distinct * FROM (");
            // First branch: rows whose status code is '009001', for assets with no '009002' or
            // '009003' row in the same scope, keeping the stored counts.
            strSb.Append(" (SELECT DISTINCT ASM_C4.ASM_C4_10, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,");
            strSb.Append("  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_50 AS assetName,");
            strSb.Append(" ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,ASM_C4.ASM_C4_110 AS USEDEPTID,");
            strSb.Append(" ASM_C4.ASM_C4_120 AS DEPTNAME,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,ASM_C4.ASM_C4_150 AS STATUS,");
            strSb.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,");
            strSb.Append(" ASM_C4.ASM_C4_190 AS serialNo,ASM_C4.ASM_C4_200 AS standard,");
            strSb.Append(" ASM_C4.ASM_C4_220 AS addressName,ASM_C4.ASM_C4_230 AS ORIWORTH,B.BAS_A1_40 AS ISPRINT,");
            strSb.Append(" ASM_C4.ASM_C4_250 AS INSDT, D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_280 AS PACTNUM, ");
            strSb.Append(" ASM_C4.ASM_C4_290 AS INPUTNUMBER,ASM_C4.ASM_C4_300 AS PROVIDERNAME,ASM_C4.ASM_C4_320 AS PUREWORTH, ");
            strSb.Append(" ASM_C4.ASM_C4_350 AS memo,");
            strSb.Append(" ASM_C4.ASM_C4_360 AS STOCKSTATUS,K.BAS_A1_40 AS STKTYPEDESC,");
            strSb.Append(" ASM_C4.ASM_C4_370 AS STOCKDT,ASM_C4.ASM_C4_380 AS STOCKMEMO,");
            strSb.Append(" ASM_C4.ASM_C4_400 AS qiyongDate,ASM_C4.ASM_C4_410 AS purchaseDt,");
            strSb.Append(" ASM_C4.ASM_C4_420 AS assetPurpose,ASM_C4.ASM_C4_430 AS brand,");
            strSb.Append(" ASM_C4.ASM_C4_440 AS factoryName,ASM_C4.ASM_C4_450 AS depreciationDt,");
            strSb.Append(" ASM_C4.ASM_C4_460 AS str7,ASM_C4.ASM_C4_470 AS addModeName,");
            strSb.Append(" ASM_C4.ASM_C4_480 AS exitModeName,ASM_C4.ASM_C4_490 AS measureUnitName,");
            strSb.Append(" ASM_C4.ASM_C4_500 AS oriWorthDesc,ASM_C4.ASM_C4_540 AS dic5Name,");
            strSb.Append(" ASM_C4.ASM_C4_550 AS dic6Name,ASM_C4.ASM_C4_580 AS dic7Name,");
            strSb.Append(" ASM_C4.ASM_C4_590 AS str9,ASM_C4.ASM_C4_600 AS str10,");
            strSb.Append(" ASM_C4.ASM_C4_610 AS str11,ASM_C4.ASM_C4_620 AS str12,");
            strSb.Append(" ASM_C4.ASM_C4_630 AS str13,ASM_C4.ASM_C4_640 AS str14,");
            strSb.Append(" ASM_C4.ASM_C4_650 AS str15,ASM_C4.ASM_C4_660 AS str16,");
            strSb.Append(" ASM_C4.ASM_C4_670 AS str17,ASM_C4.ASM_C4_680 AS str18,");
            strSb.Append(" ASM_C4.ASM_C4_690 AS str19,ASM_C4.ASM_C4_700 AS str20,");
            strSb.Append(" ASM_C4.ASM_C4_710 AS str21,ASM_C4.ASM_C4_720 AS str22,");
            strSb.Append(" ASM_C4.ASM_C4_730 AS str23,ASM_C4.ASM_C4_740 AS str24,");
            strSb.Append(" ASM_C4.ASM_C4_750 AS str25,ASM_C4.ASM_C4_760 AS str26,");
            strSb.Append(" ASM_C4.ASM_C4_770 AS str27,ASM_C4.ASM_C4_780 AS str28,");
            strSb.Append(" ASM_C4.ASM_C4_790 AS str29,ASM_C4.ASM_C4_800 AS date2,");
            strSb.Append(" ASM_C4.ASM_C4_990 AS STOCKTYPE,");
            // Missing counts read as 0, and DIFFCOUNTS is SPCOUNTS minus YPCOUNTS, e.g.
            // ASM_C4_340=3 with a null ASM_C4_100 gives 3-0=3.
            strSb.Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,");
            strSb.Append(" ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, ");
            strSb.Append(" (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS ");
            strSb.Append(" FROM ASM_C4 ");
            // The BAS_A1 aliases look up code descriptions; B, D and K feed selected columns, and
            // K also supplies the status filter.
            strSb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240");
            strSb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            strSb.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            strSb.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            strSb.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30");
            // ASM_B8 and asm_r13 tie each ASM_C4 row to its batch and to the baseMeno1 scope; the
            // WHERE on ASM_B8 keeps only rows whose batch exists.
            strSb.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            strSb.Append(" left join asm_r13 on asm_r13_20=asm_b8.asm_b8_10");
            strSb.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10  and  asm_r13_10="+baseMeno1Sql);
            // The subquery collects assets that have any '009002' or '009003' row in this scope;
            // excluding them keeps an asset out of this branch once any of its rows carries one of
            // those codes.
            strSb.Append(" AND  K.BAS_A1_30='009001'  and ASM_C4_20 not in ");
            strSb.Append(" (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30    INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            strSb.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10="+baseMeno1Sql).Append("))");
            strSb.Append(" UNION (");
            // Second branch: assets that have a row at '009002' or '009003' and also a row at
            // '009002' or '009001' in this scope. Example: an asset with one '009001' row and one
            // '009003' row fails the first and third branches but passes here.
            strSb.Append(" SELECT DISTINCT ASM_C4.ASM_C4_10, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,");
            strSb.Append(" ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_50 AS assetName,");
            strSb.Append(" ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,ASM_C4.ASM_C4_110 AS USEDEPTID,");
            strSb.Append(" ASM_C4.ASM_C4_120 AS DEPTNAME,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,ASM_C4.ASM_C4_150 AS STATUS,");
            strSb.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,");
            strSb.Append(" ASM_C4.ASM_C4_190 AS serialNo,ASM_C4.ASM_C4_200 AS standard,");
            strSb.Append(" ASM_C4.ASM_C4_220 AS addressName,ASM_C4.ASM_C4_230 AS ORIWORTH,B.BAS_A1_40 AS ISPRINT,");
            strSb.Append(" ASM_C4.ASM_C4_250 AS INSDT, D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_280 AS PACTNUM, ");
            strSb.Append(" ASM_C4.ASM_C4_290 AS INPUTNUMBER,ASM_C4.ASM_C4_300 AS PROVIDERNAME,ASM_C4.ASM_C4_320 AS PUREWORTH, ");
            strSb.Append(" ASM_C4.ASM_C4_350 AS memo,");
            // The status code and its description are written as literals rather than read through
            // K, so every row of this branch shows the same status.
            strSb.Append(" '009002' AS STOCKSTATUS,'已盘' AS STKTYPEDESC,");
            strSb.Append(" ASM_C4.ASM_C4_370 AS STOCKDT,ASM_C4.ASM_C4_380 AS STOCKMEMO,");
            strSb.Append(" ASM_C4.ASM_C4_400 AS qiyongDate,ASM_C4.ASM_C4_410 AS purchaseDt,");
            strSb.Append(" ASM_C4.ASM_C4_420 AS assetPurpose,ASM_C4.ASM_C4_430 AS brand,");
            strSb.Append(" ASM_C4.ASM_C4_440 AS factoryName,ASM_C4.ASM_C4_450 AS depreciationDt,");
            strSb.Append(" ASM_C4.ASM_C4_460 AS str7,ASM_C4.ASM_C4_470 AS addModeName,");
            strSb.Append(" ASM_C4.ASM_C4_480 AS exitModeName,ASM_C4.ASM_C4_490 AS measureUnitName,");
            strSb.Append(" ASM_C4.ASM_C4_500 AS oriWorthDesc,ASM_C4.ASM_C4_540 AS dic5Name,");
            strSb.Append(" ASM_C4.ASM_C4_550 AS dic6Name,ASM_C4.ASM_C4_580 AS dic7Name,");
            strSb.Append(" ASM_C4.ASM_C4_590 AS str9,ASM_C4.ASM_C4_600 AS str10,");
            strSb.Append(" ASM_C4.ASM_C4_610 AS str11,ASM_C4.ASM_C4_620 AS str12,");
            strSb.Append(" ASM_C4.ASM_C4_630 AS str13,ASM_C4.ASM_C4_640 AS str14,");
            strSb.Append(" ASM_C4.ASM_C4_650 AS str15,ASM_C4.ASM_C4_660 AS str16,");
            strSb.Append(" ASM_C4.ASM_C4_670 AS str17,ASM_C4.ASM_C4_680 AS str18,");
            strSb.Append(" ASM_C4.ASM_C4_690 AS str19,ASM_C4.ASM_C4_700 AS str20,");
            strSb.Append(" ASM_C4.ASM_C4_710 AS str21,ASM_C4.ASM_C4_720 AS str22,");
            strSb.Append(" ASM_C4.ASM_C4_730 AS str23,ASM_C4.ASM_C4_740 AS str24,");
            strSb.Append(" ASM_C4.ASM_C4_750 AS str25,ASM_C4.ASM_C4_760 AS str26,");
            strSb.Append(" ASM_C4.ASM_C4_770 AS str27,ASM_C4.ASM_C4_780 AS str28,");
            strSb.Append(" ASM_C4.ASM_C4_790 AS str29,ASM_C4.ASM_C4_800 AS date2,");
            strSb.Append(" ASM_C4.ASM_C4_990 AS STOCKTYPE,");
            // Counts are fixed at 1, 1 and 0 for this branch instead of the stored values.
            strSb.Append(" 1 AS YPCOUNTS,1 AS SPCOUNTS,   0 AS DIFFCOUNTS ");
            strSb.Append(" FROM ASM_C4 ");
            strSb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            strSb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            strSb.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            strSb.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            strSb.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            strSb.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            strSb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            strSb.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and asm_r13_10="+baseMeno1Sql);
            // Rows with an empty ASM_C4_50 are dropped in this branch only.
            strSb.Append(" and  asm_c4_50 <>'' and");
            strSb.Append(" asm_c4_20 not in");
            // The two inner sets are assets lacking a '009002'/'009003' row and assets lacking a
            // '009002'/'009001' row; NOT IN their union leaves only assets found in both status
            // sets.
            strSb.Append("((select DISTINCT asm_c4_20 from asm_c4 where ");
            strSb.Append(" ASM_C4_20 not in (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  ");
            strSb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30  ");
            strSb.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 ");
            strSb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            strSb.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10="+baseMeno1Sql).Append(" ))");
            strSb.Append(" union");
            strSb.Append(" (select DISTINCT asm_c4_20 from asm_c4 where");
            strSb.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4  ");
            strSb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            strSb.Append(" WHERE  (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10="+baseMeno1Sql).Append("))))");
            // Third branch: rows at '009003' for assets with no '009002' or '009001' row in this
            // scope, keeping the stored counts.
            strSb.Append("UNION (SELECT DISTINCT ASM_C4.ASM_C4_10, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,");
            strSb.Append("  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_50 AS assetName,");
            strSb.Append(" ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,ASM_C4.ASM_C4_110 AS USEDEPTID,");
            strSb.Append(" ASM_C4.ASM_C4_120 AS DEPTNAME,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,ASM_C4.ASM_C4_150 AS STATUS,");
            strSb.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,");
            strSb.Append(" ASM_C4.ASM_C4_190 AS serialNo,ASM_C4.ASM_C4_200 AS standard,");
            strSb.Append(" ASM_C4.ASM_C4_220 AS addressName,ASM_C4.ASM_C4_230 AS ORIWORTH,B.BAS_A1_40 AS ISPRINT,");
            strSb.Append(" ASM_C4.ASM_C4_250 AS INSDT, D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_280 AS PACTNUM, ");
            strSb.Append(" ASM_C4.ASM_C4_290 AS INPUTNUMBER,ASM_C4.ASM_C4_300 AS PROVIDERNAME,ASM_C4.ASM_C4_320 AS PUREWORTH, ");
            strSb.Append(" ASM_C4.ASM_C4_350 AS memo,");
            strSb.Append(" ASM_C4.ASM_C4_360 AS STOCKSTATUS,K.BAS_A1_40 AS STKTYPEDESC,");
            strSb.Append(" ASM_C4.ASM_C4_370 AS STOCKDT,ASM_C4.ASM_C4_380 AS STOCKMEMO,");
            strSb.Append(" ASM_C4.ASM_C4_400 AS qiyongDate,ASM_C4.ASM_C4_410 AS purchaseDt,");
            strSb.Append(" ASM_C4.ASM_C4_420 AS assetPurpose,ASM_C4.ASM_C4_430 AS brand,");
            strSb.Append(" ASM_C4.ASM_C4_440 AS factoryName,ASM_C4.ASM_C4_450 AS depreciationDt,");
            strSb.Append(" ASM_C4.ASM_C4_460 AS str7,ASM_C4.ASM_C4_470 AS addModeName,");
            strSb.Append(" ASM_C4.ASM_C4_480 AS exitModeName,ASM_C4.ASM_C4_490 AS measureUnitName,");
            strSb.Append(" ASM_C4.ASM_C4_500 AS oriWorthDesc,ASM_C4.ASM_C4_540 AS dic5Name,");
            strSb.Append(" ASM_C4.ASM_C4_550 AS dic6Name,ASM_C4.ASM_C4_580 AS dic7Name,");
            strSb.Append(" ASM_C4.ASM_C4_590 AS str9,ASM_C4.ASM_C4_600 AS str10,");
            strSb.Append(" ASM_C4.ASM_C4_610 AS str11,ASM_C4.ASM_C4_620 AS str12,");
            strSb.Append(" ASM_C4.ASM_C4_630 AS str13,ASM_C4.ASM_C4_640 AS str14,");
            strSb.Append(" ASM_C4.ASM_C4_650 AS str15,ASM_C4.ASM_C4_660 AS str16,");
            strSb.Append(" ASM_C4.ASM_C4_670 AS str17,ASM_C4.ASM_C4_680 AS str18,");
            strSb.Append(" ASM_C4.ASM_C4_690 AS str19,ASM_C4.ASM_C4_700 AS str20,");
            strSb.Append(" ASM_C4.ASM_C4_710 AS str21,ASM_C4.ASM_C4_720 AS str22,");
            strSb.Append(" ASM_C4.ASM_C4_730 AS str23,ASM_C4.ASM_C4_740 AS str24,");
            strSb.Append(" ASM_C4.ASM_C4_750 AS str25,ASM_C4.ASM_C4_760 AS str26,");
            strSb.Append(" ASM_C4.ASM_C4_770 AS str27,ASM_C4.ASM_C4_780 AS str28,");
            strSb.Append(" ASM_C4.ASM_C4_790 AS str29,ASM_C4.ASM_C4_800 AS date2,");
            strSb.Append(" ASM_C4.ASM_C4_990 AS STOCKTYPE,");
            strSb.Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, ");
            strSb.Append(" (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS");
            strSb.Append(" FROM ASM_C4 ");
            strSb.Append(" LEFT JOIN ASM_A1  ON ASM_A1.ASM_A1_10=ASM_C4_20  ");
            strSb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            strSb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            strSb.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            strSb.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30  ");
            strSb.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            strSb.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            strSb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10");
            strSb.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10="+baseMeno1Sql);
            strSb.Append(" AND K.BAS_A1_30 ='009003' AND ");
            strSb.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM  ASM_C4  ");
            strSb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 ");
            strSb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10  WHERE (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10="+baseMeno1Sql);
            strSb.Append("))) F");
            // The final filter applies whereStr to asm_C4 rows in the same scope and keeps only
            // matching assets, so qualified column names in whereStr must use asm_C4 or the
            // aliases b and r.
            strSb.Append(" WHERE F.ASSETID IN (");
            strSb.Append("select asm_C4_20 as assetid from asm_C4");
            strSb.Append(" left join asm_b8 b on b.asm_b8_10=asm_C4_10");
            strSb.Append(" left join asm_r13 r on r.asm_r13_20=b.asm_b8_10");
            strSb.Append(" where asm_r13_10 ="+baseMeno1Sql);
            strSb.Append(" and "+myWhereStr);
            strSb.Append(")");
            try
            {
                // Runs with the two 3600 arguments; only the first table of the result set is
                // returned.
                dsReturn = DataAccessor.ExecuteDataSet(strSb.ToString(), 3600, 3600);
                strSb.Remove(0, strSb.ToString().Length);
                dtReturn = dsReturn.Tables[0];
            }
            catch {
                // Any failure, including a SQL error from a malformed whereStr, returns null
                // instead of throwing, so callers must test for null.
                dtReturn = null;
            }
            return dtReturn;
        }
        #endregion
        #region getStockObjectByID
        /// <summary>
        /// Returns null when ASM_B8 has no row with this id; the id is quoted with single quotes
        /// doubled, and null is treated as an empty id.
        /// </summary>
        Callemex.Asm.Message.MsStock getStockObjectByID(string stockBatchId)
        {
            MsStock _msBatchStock = null;
            // The left join to v_user supplies buildUserName from ASM_B8_40; when no user matches,
            // that field becomes an empty string because DBNull converts to an empty string.
            string currSql = "SELECT ASM_B8_10,ASM_B8_30,ASM_B8_40,u.username as buildUserName,ASM_B8_60,ASM_B8_70,ASM_B8_50 FROM ASM_B8 left join v_user u on ASM_B8_40=u.userid WHERE ASM_B8_10='"+(stockBatchId ?? "").Replace("'", "''")+"'";
            using (IDataReader currDr = DataAccessor.ExecuteReader(currSql)) { 
                // Only the first matching row is read.
                if(currDr.Read()){
                    if (null != currDr[0])
                    {
                        _msBatchStock = new MsStock();
                        
                        _msBatchStock.recId = currDr["ASM_B8_10"].ToString();
                        _msBatchStock.batchNumer = currDr["ASM_B8_30"].ToString();
                        _msBatchStock.buildDt = currDr["ASM_B8_50"].ToString();
                        _msBatchStock.buildUserId = currDr["ASM_B8_40"].ToString();
                        _msBatchStock.buildUserName = currDr["buildUserName"].ToString();
                        _msBatchStock.stockMemo = currDr["ASM_B8_60"].ToString();
                        _msBatchStock.batchEndDt = currDr["ASM_B8_70"].ToString();
                        
                    }
                }
            }
            // setStockObj receives the object by reference only when a batch row was found, so a
            // missing batch is never passed to it.
            if (null != _msBatchStock)
            {
                setStockObj(ref _msBatchStock);
            }
            return _msBatchStock;
        }
        #endregion

        #region getStockAstForOut
        /// <summary>
        /// whereClause is appended verbatim after WHERE, so it must be a complete, non-empty
        /// condition on ASM_C4 columns; an empty string leaves a bare WHERE and invalid SQL.
        /// </summary>
        DataSet getStockAstForOut(string whereClause)
        { 
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM ASM_C4 ");
            sb.Append("WHERE ").Append(whereClause);
            return Callemex.Utils.DataAccessor.ExecuteDataSet(sb.ToString());
        }
        #endregion

        #region   执行完盘点后是否需要更新资产数据
        /// <summary>
        /// Reads ASM_C2 rows matching the caller's filter and returns the values stored there,
        /// adding the matching ASM_A1 id as assetId.
        /// </summary>
        List<MsModifyAst> getPrepareUpdateAsts(Callemex.Message.MsQuery msQuery)
        {
            List<MsModifyAst> tempList = new List<MsModifyAst>();
            string whereStr = " 1=1 ";
            string queryTxt = "";
            // queryText is written against placeholders that are swapped for ASM_C2 columns, e.g.
            // "$$stockRecId$$='B1' AND $$updateStatus$$='0'" becomes "ASM_C2_10='B1' AND
            // ASM_C2_100='0'"; without queryText every ASM_C2 row is returned.
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                queryTxt = msQuery.queryText;
                queryTxt = queryTxt.Replace("$$stockRecId$$", "ASM_C2_10");
                queryTxt = queryTxt.Replace("$$updateStatus$$", "ASM_C2_100");
                queryTxt = queryTxt.Replace("$$assetCode$$", "ASM_C2_20");
                whereStr += "AND " + queryTxt;
            }
            // The left join keeps ASM_C2 rows whose code has no ASM_A1 match, giving them an empty
            // assetId; a code shared by several ASM_A1 rows yields one entry per row.
            string strSql = "SELECT A.*,B.ASM_A1_10 AS ASTID FROM ASM_C2 A LEFT JOIN ASM_A1 B ON A.ASM_C2_20=B.ASM_A1_20 WHERE " + whereStr;
            MsModifyAst msModifyAst;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    msModifyAst = new MsModifyAst();
                    msModifyAst.assetCode = dr["ASM_C2_20"].ToString();
                    msModifyAst.assetName = dr["ASM_C2_30"].ToString();
                    msModifyAst.useDeptName = dr["ASM_C2_40"].ToString();
                    msModifyAst.userLoginName = dr["ASM_C2_50"].ToString();
                    msModifyAst.useUserName = dr["ASM_C2_60"].ToString();
                    msModifyAst.assetOriWorth = dr["ASM_C2_70"].ToString();
                    msModifyAst.statusDesc = dr["ASM_C2_80"].ToString();
                    msModifyAst.purDt = dr["ASM_C2_90"].ToString();
                    msModifyAst.assetId = dr["ASTID"].ToString();
                    tempList.Add(msModifyAst);
                    msModifyAst = null;
                }
            }
            return tempList;
        }
        /// <summary>
        /// Uses the same placeholder filter as getPrepareUpdateAsts but returns the current ASM_A1
        /// data for the asset codes it selects, so both lists cover the same codes.
        /// </summary>
        List<MsModifyAst> getUpdatedAsts(Callemex.Message.MsQuery msQuery)
        {
            List<MsModifyAst> tempList = new List<MsModifyAst>();
            string whereStr = " 1=1 ";
            string queryTxt = "";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                queryTxt = msQuery.queryText;
                queryTxt = queryTxt.Replace("$$stockRecId$$", "ASM_C2_10");
                queryTxt = queryTxt.Replace("$$updateStatus$$", "ASM_C2_100");
                queryTxt = queryTxt.Replace("$$assetCode$$", "ASM_C2_20");
                whereStr += "AND " + queryTxt;
            }
            // The filter runs inside the IN subquery over ASM_C2, so several ASM_C2 rows sharing a
            // code do not repeat the asset; department, user and status text come from V_DEPT,
            // V_USER and BAS_A1 and are empty when no match exists.
            string strSql = @" SELECT ASM_A1_10 AS ASTID,ASM_A1_20 AS ASTCODE,ASM_A1_50 AS ASTNAME,DEPTNAME,LOGINNAME, USERNAME,ASM_A1_270 AS ASTORIWORTH,BAS_A1_40 AS STATUSDESC,ASM_A1_290 AS INSDT  FROM ASM_A1 LEFT JOIN V_DEPT ON ASM_A1_380=DEPTID  LEFT JOIN V_USER ON ASM_A1_390=USERID  LEFT JOIN BAS_A1 ON ASM_A1_120=BAS_A1_30  WHERE ASM_A1_20 IN (SELECT ASM_C2_20 FROM ASM_C2 WHERE" + whereStr + ")";
            MsModifyAst msModifyAst;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    msModifyAst = new MsModifyAst();
                    // purDt is filled from ASM_A1_290 here, while getPrepareUpdateAsts fills it
                    // from ASM_C2_90.
                    msModifyAst.assetCode = dr["ASTCODE"].ToString();
                    msModifyAst.assetName = dr["ASTNAME"].ToString();
                    msModifyAst.useDeptName = dr["DEPTNAME"].ToString();
                    msModifyAst.userLoginName = dr["LOGINNAME"].ToString();
                    msModifyAst.useUserName = dr["USERNAME"].ToString();
                    msModifyAst.assetOriWorth = dr["ASTORIWORTH"].ToString();
                    msModifyAst.statusDesc = dr["STATUSDESC"].ToString();
                    msModifyAst.purDt = dr["INSDT"].ToString();
                    msModifyAst.assetId = dr["ASTID"].ToString();
                    tempList.Add(msModifyAst);
                    msModifyAst = null;
                }
            }
            return tempList;
        }
        #endregion
        #region dealStockData
        /// <summary>
        /// Applies the counts in msStock.stockRel to batch stockRecId and reports resultNum "1" on
        /// success or "-2" on failure.
        /// </summary>
        MsResult dealStockData(string stockRecId, MsStock msStock)
        {
            MsResult results = new MsResult();
            // This list is only handed to compareAst for each relation that needs an update.
            List<MsStockRel> stockIdRelList = getStockRelList(stockRecId);
            List<MsStockRel> msStockRelLt = msStock.stockRel;
            // Starts at 1 so a request with no relations reports success without touching the
            // database.
            int returnValue = 1;
            if (null != msStockRelLt && msStockRelLt.Count > 0)
            {
                int rellSize = msStockRelLt.Count;
                MsStockRel msStockRel;
                // Statements are queued here and sent together after the loop, so every read
                // inside the loop sees the data as it was before this call.
                List<string> strSqlLt = new List<string>();

                List<string> listStkStatusRlt = new List<string>();
                StringBuilder updateStrSb = new StringBuilder();
                string strStockStatus = "";
                string astId = "";
                string tempStatus="";
                int stockNum = 0;
                for (int i = 0; i < rellSize; i++)
                {
                    msStockRel = msStockRelLt[i];
                    // Relations whose stored count date already equals the submitted one are
                    // skipped and add no statement.
                    bool updFlag = GetStockRelForUpd(stockRecId, msStockRel); //判断是否需要重新插入
                    if (updFlag)//需要重新插入
                    {
                        // compareAst returns the status code at index 0 and the asset id at index
                        // 1.
                        listStkStatusRlt = compareAst(stockRecId, msStockRel, stockIdRelList);
                        strStockStatus = listStkStatusRlt[0];
                        astId = listStkStatusRlt[1];

                        // The number comes from stored data this loop has not yet changed, so an
                        // asset listed twice gets the same number twice, e.g. a stored 4 makes
                        // both statements write 5.
                        stockNum = getAssetStockNumber(astId) + 1;
                        // Every relation that passes the check updates ASM_A1 with code '034001',
                        // the count date and the new number, whatever status compareAst returned.
                        updateStrSb.Append("UPDATE ASM_A1 SET ASM_A1_340='034001',ASM_A1_440='" + (msStockRel.stockDt ?? "").Replace("'", "''") + "',ASM_A1_800=" + stockNum + "  WHERE  ASM_A1_10='" + astId + "'");
                        strSqlLt.Add(updateStrSb.ToString());
                        // The builder is reused, so it must be emptied; otherwise the next
                        // relation's statement would be appended to this one.
                        updateStrSb.Remove(0, updateStrSb.ToString().Length);
                        // Only codes '009002' and '009003' rewrite the ASM_C4 row for this asset
                        // and batch; any other code leaves ASM_C4 unchanged.
                        if (strStockStatus == "009002" || strStockStatus == "009003") {
                            updateStrSb = new StringBuilder("UPDATE ASM_C4 SET ASM_C4_360='" + strStockStatus + "',ASM_C4_370='" + (msStockRel.stockDt ?? "").Replace("'", "''") + "',ASM_C4_380='" + (msStockRel.stockMemo ?? "").Replace("'", "''") + "' WHERE ASM_C4_20='" + astId + "' AND ASM_C4_10='" + stockRecId + "'");
                            strSqlLt.Add(updateStrSb.ToString());

                            updateStrSb.Remove(0, updateStrSb.ToString().Length);
                        }
                        listStkStatusRlt = null;
                    } else
                    {
                        listStkStatusRlt = null;
                    }
                }
                // All queued statements go in one ExecuteNonQuery call whose return decides the
                // result; when no relation needed an update the list is empty and the outcome
                // rests on what that call returns for an empty list.
                returnValue = DataAccessor.ExecuteNonQuery(strSqlLt);
                strSqlLt = null;
            }
            // Any positive return counts as success.
            if (returnValue > 0)
            {
                results.resultNum = "1";
                results.resultMsg = "盘点成功!";
            }
            else
            {
                results.resultNum = "-2";
                results.resultMsg = "盘点失败!";
            }
            stockIdRelList = null;
            msStockRelLt = null;
            return results;
        }
        #endregion
        #region GetStockRelForUpd
        /// <summary>
        /// Returns true when the asset, found by code through ASM_A1, has no stored count date in
        /// batch stockRecId, or has one that differs from stockRel.stockDt after trimming both.
        /// </summary>
        bool GetStockRelForUpd(string stockRecId, MsStockRel stockRel)
        {
            bool bResult = false;
            string stockDt = stockRel.stockDt;
            string assetCode = stockRel.assetCode;
            string orgStockDt = "";
            // Only the first row read is compared; a missing row and a NULL or empty ASM_C4_370
            // both leave orgStockDt empty, which forces true.
            string currSql = "select asm_c4_370 from asm_c4  left join asm_a1 a on a.asm_a1_10=asm_c4_20 where a.asm_a1_20='" + (assetCode ?? "").Replace("'", "''") + "' and asm_c4_10='" + (stockRecId ?? "").Replace("'", "''") + "'";
            using (IDataReader currDr = DataAccessor.ExecuteReader(currSql))
            {
                if (currDr.Read())
                {
                    orgStockDt = currDr[0].ToString();
                }
            }
            if (!string.IsNullOrEmpty(orgStockDt))
            {
                // Example: stored " X " and incoming "X" are equal after trimming, so the relation
                // is skipped; a null stockDt throws here when a stored date exists.
                if (!orgStockDt.Trim().Equals(stockDt.Trim()))
                {
                    bResult = true;
                }
            }
            else
            {
                bResult = true;
            }
            return bResult;
        }
        #endregion
    }
}
