/*
 * Produces stock-count data for one count batch. getIndexStockAsts runs a single three-branch
 * UNION query over ASM_C4, joined to ASM_B8, ASM_R13 and BAS_A1 code lookups, then copies each
 * result row into an all-string table whose columns initStockAstTbl defines. getStockObject and
 * GetStockInfo each read one ASM_B8 record into an MsStock. Every numeric id that is spliced into
 * SQL text first goes through toSqlNumeric, which turns a non-integer id into the literal NULL.
 * initStockReportTable defines a second table shape with Chinese column headings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using Callemex.Utils;
using Callemex.Asm.Message;


namespace Callemex.Asm
{
    public partial class StockASE : IStock
    {
        #region 盘点操作

        /// <summary>
        /// 获取盘点快照(未整理)
        /// </summary>
        private DataSet getIndexStockAsts(string whereClause,string unionBatchId)
        {
            // The result is a DataSet holding exactly one table, which is built here and filled by
            // the copy loop below, whatever the query returns.
            DataSet retValue = new DataSet();
            DataTable retTable = new DataTable();
            // The columns must exist before the loop, because every assignment below looks a
            // column up by name and would throw if it were missing.
            initStockAstTbl(ref retTable);
            // The batch id is normalised once and reused in every subquery. If it is not an
            // integer, each filter becomes asm_r13_10=NULL, which matches no rows under standard
            // SQL null comparison, so the table comes back empty.
            unionBatchId = toSqlNumeric(unionBatchId);
            StringBuilder sqlStr = new StringBuilder();
            // The outer query wraps three branches as derived table F, so that one final ASSETID
            // filter applies to all of them. Both UNION and the outer DISTINCT drop identical
            // rows.
            sqlStr.Append(" SELECT distinct * FROM (");
            // Branch one takes rows whose stock-status code (ASM_C4_360, looked up through alias
            // K) is 009001. It keeps their own expected, counted and difference figures.
            sqlStr.Append(" (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,");
            sqlStr.Append(" ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,  ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,");
            sqlStr.Append(" B.BAS_A1_40 AS ISPRINT, D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,E.BAS_A1_40 AS UNITNAME,");
            sqlStr.Append(" ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,");
            sqlStr.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,   ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,");
            sqlStr.Append(" ASM_C4.ASM_C4_120 AS DEPTNAME,  0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM, ASM_C4.ASM_C4_360 AS STOCKSTATUS,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,");
            // Null counts are read as 0. DIFFCOUNTS is counted minus expected: for example,
            // ASM_C4_100 = 3 and ASM_C4_340 = 2 give -1, and ASM_C4_100 = 3 with a null ASM_C4_340
            // gives -3.
            sqlStr.Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS, ");
            sqlStr.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME, ");
            sqlStr.Append(" ASM_C4.ASM_C4_990 AS STOCKTYPE ");
            sqlStr.Append(" FROM ASM_C4 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240");
            sqlStr.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30");
            // These are written as LEFT JOINs, but the WHERE clause requires ASM_C4_10 to equal
            // ASM_B8_10, fixes asm_r13_10 and fixes K's code, so rows with no match in these
            // tables never reach the result.
            sqlStr.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sqlStr.Append(" left join asm_r13 on asm_r13_20=asm_b8.asm_b8_10");
            sqlStr.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10  and  asm_r13_10=" + unionBatchId);
            // An asset is dropped from branch one if any of its rows in the same batch carries
            // code 009002 or 009003, so those assets are handled by the other branches.
            sqlStr.Append(" AND  K.BAS_A1_30='009001'  and ASM_C4_20 not in ");
            sqlStr.Append(" (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30    INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sqlStr.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10=" + unionBatchId).Append("))");
            // Branch two reports assets that have rows in the batch both in {009002, 009003} and
            // in {009001, 009002}. This is expressed as NOT IN the union of the two complements
            // built below.
            sqlStr.Append(" UNION (");
            sqlStr.Append(" SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            sqlStr.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            sqlStr.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT,  ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,   ASM_C4.ASM_C4_150 AS STATUS,");
            sqlStr.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,    ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,   ASM_C4.ASM_C4_120 AS DEPTNAME,");
            // Rows from this branch always carry status 009002 with its fixed description,
            // expected and counted figures of 1, and a difference of 0, whatever ASM_C4_100 and
            // ASM_C4_340 hold.
            sqlStr.Append(" 0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,  '009002' AS STOCKSTATUS,'已盘' AS STKTYPEDESC,   '' AS STOCKDT, '' AS STOCKMEMO,  1 AS YPCOUNTS,1 AS SPCOUNTS,   0 AS DIFFCOUNTS,    ");
            sqlStr.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME, ");
            sqlStr.Append("  ASM_C4.ASM_C4_990 AS STOCKTYPE ");
            sqlStr.Append(" FROM ASM_C4 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sqlStr.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sqlStr.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and asm_r13_10=" + unionBatchId);
            // Rows with an empty ASM_C4_50 (mapped to ASSETNAME) are left out of this branch only.
            sqlStr.Append(" and  asm_c4_50 <>'' and");
            // Worked case: asset X has one 009001 row and one 009003 row in the batch. It is in
            // neither complement set, so it appears here. Branch one skips it because of the
            // 009003 row, and branch three skips it because of the 009001 row.
            sqlStr.Append(" asm_c4_20 not in");
            sqlStr.Append("((select DISTINCT asm_c4_20 from asm_c4 where ");
            sqlStr.Append(" ASM_C4_20 not in (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  ");
            sqlStr.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30  ");
            sqlStr.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 ");
            sqlStr.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sqlStr.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10=" + unionBatchId).Append(" ))");
            sqlStr.Append(" union");
            sqlStr.Append(" (select DISTINCT asm_c4_20 from asm_c4 where");
            sqlStr.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4  ");
            sqlStr.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sqlStr.Append(" WHERE  (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10=" + unionBatchId).Append("))))");
            // Branch three takes rows coded 009003. Unlike the other branches, it reads ASSETCODE
            // from ASM_A1.ASM_A1_20, matched on the asset id, rather than from ASM_C4_30, so the
            // code is empty when ASM_A1 has no matching row.
            sqlStr.Append(" UNION (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            sqlStr.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            sqlStr.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,ASM_C4.ASM_C4_160 AS STATUSDESC,");
            sqlStr.Append(" ASM_C4.ASM_C4_230 AS ORIWORTH,  ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,  ASM_C4.ASM_C4_120 AS DEPTNAME,   0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,");
            sqlStr.Append(" ASM_C4.ASM_C4_360 AS STOCKSTATUS,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,  ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, ");
            sqlStr.Append(" (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS ,     ");
            sqlStr.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME, ");
            sqlStr.Append(" ASM_C4.ASM_C4_990 AS STOCKTYPE ");
            sqlStr.Append(" FROM ASM_C4 ");
            sqlStr.Append(" LEFT JOIN ASM_A1  ON ASM_A1.ASM_A1_10=ASM_C4_20  ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30  ");
            sqlStr.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sqlStr.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10");
            sqlStr.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10=" + unionBatchId);
            sqlStr.Append(" AND K.BAS_A1_30 ='009003' AND ");
            // An asset is dropped here if any of its rows in the batch is coded 009001 or 009002.
            // So an asset seen only with 009003 appears once through this branch, with its own
            // counts.
            sqlStr.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM  ASM_C4  ");
            sqlStr.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 ");
            sqlStr.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10  WHERE (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10=" + unionBatchId);
            sqlStr.Append("))) F");
            // The final filter keeps only assets that belong to the batch and also satisfy
            // whereClause. The caller's text is appended verbatim after "and", so it must be a
            // complete SQL predicate over asm_C4, b or r columns; without one, the trailing "and"
            // makes the statement invalid.
            sqlStr.Append(" WHERE F.ASSETID IN (");
            sqlStr.Append("select asm_C4_20 as assetid from asm_C4");
            sqlStr.Append(" left join asm_b8 b on b.asm_b8_10=asm_C4_10");
            sqlStr.Append(" left join asm_r13 r on r.asm_r13_20=b.asm_b8_10");
            sqlStr.Append(" where asm_r13_10 =").Append(unionBatchId);
            sqlStr.Append(" and " + whereClause);
            sqlStr.Append(")");

            // Only the first table of the returned DataSet is read. Column names are matched
            // against the aliases given in the query.
            DataSet queryResult = DataAccessor.ExecuteDataSet(sqlStr.ToString());
            // This clears the builder's text once the statement has been sent, and the reference
            // is dropped below.
            sqlStr.Remove(0, sqlStr.ToString().Length);

            DataTable tblResource = queryResult.Tables[0];
            DataRow resRow,conRow;
            int tblResLen = tblResource.Rows.Count;
            // Each value is copied as text through ToString, so a DBNull from a LEFT JOIN or null
            // column becomes an empty string. Numbers and dates are formatted by the runtime's
            // current culture.
            for (int i = 0; i < tblResLen;i++ )
            {
                resRow = tblResource.Rows[i];
                conRow = retTable.NewRow();
                // Each assignment is an explicit mapping from a query alias to a table column. A
                // column added in initStockAstTbl shows up in rows only if a line is added here
                // and the query selects a matching alias.
                conRow["assetId"] = resRow["ASSETID"].ToString();
                conRow["assetCode"] = resRow["ASSETCODE"].ToString();
                conRow["assetStatus"] = resRow["STATUS"].ToString();
                conRow["assetName"] = resRow["ASSETNAME"].ToString();
                conRow["statusDesc"] = resRow["STATUSDESC"].ToString();
                conRow["assetOriWorth"] = resRow["ORIWORTH"].ToString();
                conRow["useDeptName"] = resRow["DEPTNAME"].ToString();
                conRow["useUserName"] = resRow["USERNAME"].ToString();
                conRow["stockType"] = resRow["STOCKTYPE"].ToString();
                conRow["stockStatusDesc"] = resRow["STKTYPEDESC"].ToString();
                conRow["stockDt"] = resRow["STOCKDT"].ToString();
                conRow["stockMemo"] = resRow["STOCKMEMO"].ToString();
                // PUREWORTH is selected as a constant 0 in every branch, so both this column and
                // the upper-case PUREWORTH column below always hold "0".
                conRow["pureWorth"] = resRow["PUREWORTH"].ToString();
                conRow["pactNum"] = resRow["PACTNUM"].ToString();
                conRow["ypCounts"] = resRow["YPCOUNTS"].ToString();
                conRow["spCounts"] = resRow["SPCOUNTS"].ToString();
                conRow["diffCounts"] = resRow["DIFFCOUNTS"].ToString();
                conRow["ORIASSETCODE"] = resRow["ORIASSETCODE"].ToString();
                conRow["ASSETTYPENAME"] = resRow["ASSETTYPENAME"].ToString();
                conRow["CATEGORYNAME"] = resRow["CATEGORYNAME"].ToString();
                conRow["ADMINDEPTNAME"] = resRow["ADMINDEPTNAME"].ToString();
                conRow["EQUIPNUMBER"] = resRow["EQUIPNUMBER"].ToString();
                conRow["STANDARDNAME"] = resRow["STANDARDNAME"].ToString();
                conRow["PLACE"] = resRow["PLACE"].ToString();
                conRow["ISPRINT"] = resRow["ISPRINT"].ToString();
                conRow["ISFIXEDASSET"] = resRow["ISFIXEDASSET"].ToString();
                conRow["INPUTNUMBER"] = resRow["INPUTNUMBER"].ToString();
                conRow["PROVIDERNAME"] = resRow["PROVIDERNAME"].ToString();
                conRow["INSDT"] = resRow["INSDT"].ToString();
                conRow["PUREWORTH"] = resRow["PUREWORTH"].ToString();
                conRow["UNITNAME"] = resRow["UNITNAME"].ToString();
                retTable.Rows.Add(conRow);
            }
            queryResult = null;
            sqlStr = null;
            // The caller receives the freshly built table inside a new DataSet. No query objects
            // are returned with it.
            retValue.Tables.Add(retTable);
            return retValue;
        }

        /// <summary>
        /// Adds every column as a string to the table passed in, changing it in place. It must run
        /// once on a fresh table, because adding a name that already exists throws.
        /// getIndexStockAsts fills all of these columns except purId, purCode, stockStatusDic,
        /// ISSCRAP and ISMOVE, which stay DBNull in the rows it adds.
        /// </summary>
        private void initStockAstTbl(ref DataTable dTable)
        {
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("purId", typeof(string));
            dTable.Columns.Add("purCode", typeof(string));
            dTable.Columns.Add("assetStatus", typeof(string));
            dTable.Columns.Add("stockType", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("useDeptName", typeof(string));
            dTable.Columns.Add("useUserName", typeof(string));
            dTable.Columns.Add("statusDesc", typeof(string));
            dTable.Columns.Add("assetOriWorth", typeof(string));
            dTable.Columns.Add("stockStatusDesc", typeof(string));
            dTable.Columns.Add("stockDt", typeof(string));
            dTable.Columns.Add("stockMemo", typeof(string));
            dTable.Columns.Add("pureWorth", typeof(string));
            dTable.Columns.Add("pactNum", typeof(string));
            dTable.Columns.Add("ypCounts", typeof(string));
            dTable.Columns.Add("spCounts", typeof(string));
            dTable.Columns.Add("diffCounts", typeof(string));
            dTable.Columns.Add("stockStatusDic", typeof(string));
            dTable.Columns.Add("ORIASSETCODE", typeof(string));
            dTable.Columns.Add("ASSETTYPENAME", typeof(string));
            dTable.Columns.Add("CATEGORYNAME", typeof(string));
            dTable.Columns.Add("ADMINDEPTNAME", typeof(string));
            dTable.Columns.Add("EQUIPNUMBER", typeof(string));
            dTable.Columns.Add("STANDARDNAME", typeof(string));
            dTable.Columns.Add("PLACE", typeof(string));
            dTable.Columns.Add("ISPRINT", typeof(string));
            dTable.Columns.Add("ISFIXEDASSET", typeof(string));
            dTable.Columns.Add("INPUTNUMBER", typeof(string));
            dTable.Columns.Add("PROVIDERNAME", typeof(string));
            dTable.Columns.Add("INSDT", typeof(string));
            dTable.Columns.Add("PUREWORTH", typeof(string));
            dTable.Columns.Add("UNITNAME", typeof(string));
            dTable.Columns.Add("ISSCRAP", typeof(string));
            dTable.Columns.Add("ISMOVE", typeof(string));
        }

        /// <summary>
        /// 初始化盘点报表表
        /// </summary>
        /// <param name="dTable">数据表</param>
        private void initStockReportTable(ref DataTable dTable) {
            // Adds 23 string columns whose names are the Chinese display headings, in display
            // order. Any code that fills rows by name must use exactly this text. The mixed-case
            // names of initStockAstTbl will not match.
            dTable.Columns.Add("资产Id", typeof(string));
            dTable.Columns.Add("资产编号", typeof(string));
            dTable.Columns.Add("旧资产编号", typeof(string));
            dTable.Columns.Add("资产名称", typeof(string));

            dTable.Columns.Add("资产类别", typeof(string));
            dTable.Columns.Add("资产分类", typeof(string));
            dTable.Columns.Add("资产状态", typeof(string));
            dTable.Columns.Add("使用部门", typeof(string));

            dTable.Columns.Add("使用人员", typeof(string));
            dTable.Columns.Add("原值", typeof(string));
            dTable.Columns.Add("购置日期", typeof(string));
            dTable.Columns.Add("计量单位", typeof(string));

            dTable.Columns.Add("管理部门", typeof(string));
            dTable.Columns.Add("设备编号", typeof(string));
            dTable.Columns.Add("规格型号", typeof(string));
            dTable.Columns.Add("存放地点", typeof(string));

            dTable.Columns.Add("供应商名称", typeof(string));
            dTable.Columns.Add("盘点状态", typeof(string));
            dTable.Columns.Add("盘点时间", typeof(string));
            dTable.Columns.Add("盘点说明", typeof(string));

            dTable.Columns.Add("应盘数量", typeof(string));
            dTable.Columns.Add("实盘数量", typeof(string));
            dTable.Columns.Add("差异数量", typeof(string));
        }

        /// <summary>
        /// 获取盘点任务
        /// </summary>
        private MsStock getStockObject(string stockRecId)
        {
            // Returns null when no ASM_B8 row has the given id. An id that is not an integer also
            // returns null, since it becomes ASM_B8_10=NULL.
            MsStock retValue = null;
            string strSql = "SELECT * FROM ASM_B8 WHERE ASM_B8_10=" + toSqlNumeric(stockRecId);
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
            {
                // Only the first row is read. ASM_B8_10 is queried by equality, so further rows
                // are expected only if that column holds duplicate values.
                if (reader.Read())
                {
                    if (null != reader[0])
                    {
                        retValue = new MsStock();
                        retValue.recId = reader["ASM_B8_10"].ToString();
                        retValue.batchId = reader["ASM_B8_20"].ToString();
                        // Here ASM_B8_30 is stored in stockCount, while GetStockInfo stores the
                        // same column in batchNumer. Callers of each method must read the matching
                        // field.
                        retValue.stockCount = reader["ASM_B8_30"].ToString();
                        retValue.stockUserId = reader["ASM_B8_40"].ToString();
                        retValue.buildDt = reader["ASM_B8_50"].ToString();
                        retValue.stockMemo = reader["ASM_B8_60"].ToString();
                        retValue.upLoadDt = reader["ASM_B8_70"].ToString();
                        retValue.upLoadUserId = reader["ASM_B8_80"].ToString();
                    }
                }
            }
            if (null != retValue)
            {
                // setStockObjExpAttr runs only on a found record and receives it by reference, so
                // it can fill further members or replace the object before it is returned.
                setStockObjExpAttr(ref retValue);
            }
            return retValue;
        }

        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="stockRecId">记录ID</param>
        public MsStock GetStockInfo(string stockRecId) {
            // Reads the same single ASM_B8 row as getStockObject and returns null in the same
            // cases. It does not call setStockObjExpAttr, so only the eight fields copied below
            // are set.
            MsStock retValue = null;
            string strSql = "SELECT * FROM ASM_B8 WHERE ASM_B8_10=" + toSqlNumeric(stockRecId);
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
            {
                if (reader.Read())
                {
                    if (null != reader[0])
                    {
                        retValue = new MsStock();
                        retValue.recId = reader["ASM_B8_10"].ToString();
                        retValue.batchId = reader["ASM_B8_20"].ToString();
                        // ASM_B8_30 goes into batchNumer here, not into stockCount as in
                        // getStockObject.
                        retValue.batchNumer = reader["ASM_B8_30"].ToString();
                        retValue.stockUserId = reader["ASM_B8_40"].ToString();
                        retValue.buildDt = reader["ASM_B8_50"].ToString();
                        retValue.stockMemo = reader["ASM_B8_60"].ToString();
                        retValue.upLoadDt = reader["ASM_B8_70"].ToString();
                        retValue.upLoadUserId = reader["ASM_B8_80"].ToString();
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// 数值型ID转换为SQL文本,非数值时返回NULL
        /// </summary>
        private static string toSqlNumeric(string value)
        {
            // Trims the value and parses it as a signed 64-bit integer using invariant-culture
            // rules, then writes it back out in canonical form. Examples: " 42 " becomes "42",
            // "-7" stays "-7", and "abc", "1.5", a value beyond the long range, or null all become
            // NULL. The returned text is therefore only digits with an optional minus sign, or the
            // word NULL.
            long number;
            if (null != value && long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }
        #endregion
    }
}
