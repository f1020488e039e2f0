#region 文件描述
/**************************************************************
 * 
 * 功能说明  ：
 *   
 *   资产盘点业务类
 *   
 **************************************************************/
#endregion 

#region 命名空间
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text;
using Callemex.Interface;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
#endregion

namespace Callemex.Asm
{
    public partial class StockSQL : IStock
    {
        /// <summary>
        /// Builds the asset list for one stock-count batch and loads single stock records, both by
        /// running SQL text through DataAccessor. getIndexStockAsts merges three SELECTs over
        /// ASM_C4 with UNION, one per stock-status code read from ASM_C4_360. Their exclusion
        /// subqueries put each asset into at most one branch. It keeps only assets that also pass
        /// the caller's whereClause and copies each result row into a string-typed table whose
        /// columns initStockAstTbl declares. getStockObject reads one ASM_B8 row into an MsStock
        /// and passes it to setStockObjExpAttr only after the reader has been disposed.
        /// </summary>
        private DataSet getIndexStockAsts(string whereClause, string unionBatchId)
        {
            // The caller always gets a DataSet holding exactly one table, even when the query
            // returns no rows.
            DataSet returnValue = new DataSet();
            System.Data.DataTable dTable = new System.Data.DataTable();
            // The columns must exist before the loop below, because assigning newRow by a column
            // name the table lacks throws ArgumentException.
            initStockAstTbl(ref dTable);
            // Doubling quotes keeps the id inside one SQL string literal, so A'1 becomes 'A''1'. A
            // null id is turned into an empty literal instead of throwing. This literal is spliced
            // into every batch filter below.
            string batchIdLiteral = "'" + (unionBatchId ?? string.Empty).Replace("'", "''") + "'";

            //构建相应SQL语句
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            // The outer DISTINCT runs over the union of three branches aliased F. UNION pairs
            // columns by position, so all three SELECT lists must keep the same column count and
            // order.
            sBuilder.Append(" SELECT distinct * FROM (");
            sBuilder.Append(" (");
            // The first branch holds rows whose status code is 009001, for assets that have no
            // 009002 or 009003 row in this batch.
            sBuilder.Append("SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,");
            sBuilder.Append(" ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,  ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,");
            sBuilder.Append(" B.BAS_A1_40 AS ISPRINT, D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,E.BAS_A1_40 AS UNITNAME,");
            sBuilder.Append(" ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,");
            sBuilder.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,   ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,");
            sBuilder.Append(" ASM_C4.ASM_C4_120 AS DEPTNAME,  0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM, ASM_C4.ASM_C4_360 AS STOCKSTATUS,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,");
            // Missing counts are read as 0 before subtracting. For example, ASM_C4_100 = 3 and
            // ASM_C4_340 = 1 give DIFFCOUNTS = 1 - 3 = -2, and a null ASM_C4_100 with ASM_C4_340 =
            // 2 gives 2.
            sBuilder.Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS, ");
            sBuilder.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME, ");
            sBuilder.Append(" ASM_C4.ASM_C4_990 AS STOCKTYPE ");
            sBuilder.Append(" FROM ASM_C4 ");
            // B, D, E and K turn the codes in ASM_C4_240, ASM_C4_260, ASM_C4_330 and ASM_C4_360
            // into the labels selected as ISPRINT, ISFIXEDASSET, UNITNAME and STKTYPEDESC. A code
            // with no BAS_A1 match yields null.
            sBuilder.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240");
            sBuilder.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30");
            sBuilder.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sBuilder.Append(" left join asm_r13 on asm_r13_20=asm_b8.asm_b8_10");
            // Requiring ASM_C4_10 = ASM_B8_10 in WHERE drops ASM_C4 rows without an ASM_B8 match.
            // The asm_r13 join then limits the rows to the requested batch.
            sBuilder.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10  and  asm_r13_10=" + batchIdLiteral);
            // The comparison on K.BAS_A1_30 also drops rows whose ASM_C4_360 has no BAS_A1 entry,
            // because the left join leaves K null for them.
            sBuilder.Append(" AND  K.BAS_A1_30='009001'  and ASM_C4_20 not in ");
            sBuilder.Append(" (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30    INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sBuilder.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10=" + batchIdLiteral).Append("))");
            // The second branch reports an asset once as status 009002. It uses constant counts of
            // 1 counted, 1 expected and 0 difference, whatever its stored counts are.
            sBuilder.Append(" UNION (");
            sBuilder.Append(" SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            sBuilder.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            sBuilder.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT,  ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,   ASM_C4.ASM_C4_150 AS STATUS,");
            sBuilder.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,    ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,   ASM_C4.ASM_C4_120 AS DEPTNAME,");
            sBuilder.Append(" 0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,  '009002' AS STOCKSTATUS,'已盘' AS STKTYPEDESC,   '' AS STOCKDT, '' AS STOCKMEMO,  1 AS YPCOUNTS,1 AS SPCOUNTS,   0 AS DIFFCOUNTS,    ");
            sBuilder.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME, ");
            sBuilder.Append("  ASM_C4.ASM_C4_990 AS STOCKTYPE ");
            sBuilder.Append(" FROM ASM_C4 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            sBuilder.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            // This branch joins asm_r13 on ASM_C4_10 rather than ASM_B8_10. The WHERE equality
            // makes both keys the same value, so the batch filter matches the first branch.
            sBuilder.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sBuilder.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and asm_r13_10=" + batchIdLiteral);
            // A null name also fails the <> test, so rows with a null or empty ASM_C4_50 never
            // appear in this branch.
            sBuilder.Append(" and  asm_c4_50 <>'' and");
            // An asset is dropped here if it lacks any 009002/009003 row in the batch, or if it
            // lacks any 009002/009001 row. So it stays only when it has a 009002 row, or has both
            // a 009001 and a 009003 row. For example, an asset with one 009001 and one 009003 row
            // fails the first and third branches but appears here as 009002.
            sBuilder.Append(" asm_c4_20 not in");
            sBuilder.Append("((select DISTINCT asm_c4_20 from asm_c4 where ");
            sBuilder.Append(" ASM_C4_20 not in (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  ");
            sBuilder.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30  ");
            sBuilder.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 ");
            sBuilder.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sBuilder.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10=" + batchIdLiteral).Append(" ))");
            sBuilder.Append(" union");
            sBuilder.Append(" (select DISTINCT asm_c4_20 from asm_c4 where");
            sBuilder.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4  ");
            sBuilder.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sBuilder.Append(" WHERE  (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10=" + batchIdLiteral).Append("))))");

            // The third branch holds rows whose status code is 009003, for assets with no 009002
            // or 009001 row in the batch. Here ASSETCODE comes from ASM_A1.ASM_A1_20 rather than
            // ASM_C4_30.
            sBuilder.Append(" UNION (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            sBuilder.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            sBuilder.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,ASM_C4.ASM_C4_160 AS STATUSDESC,");
            sBuilder.Append(" ASM_C4.ASM_C4_230 AS ORIWORTH,  ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,  ASM_C4.ASM_C4_120 AS DEPTNAME,   0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,");
            sBuilder.Append(" ASM_C4.ASM_C4_360 AS STOCKSTATUS,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,  ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, ");
            sBuilder.Append(" (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS ,     ");
            sBuilder.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME, ");
            sBuilder.Append(" ASM_C4.ASM_C4_990 AS STOCKTYPE ");
            sBuilder.Append(" FROM ASM_C4 ");
            // When no ASM_A1 row matches the asset id, ASSETCODE is null and ends up as an empty
            // string in the copied row.
            sBuilder.Append(" LEFT JOIN ASM_A1  ON ASM_A1.ASM_A1_10=ASM_C4_20  ");
            sBuilder.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sBuilder.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30  ");
            sBuilder.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            sBuilder.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sBuilder.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10");
            sBuilder.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10=" + batchIdLiteral);
            sBuilder.Append(" AND K.BAS_A1_30 ='009003' AND ");
            sBuilder.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM  ASM_C4  ");
            sBuilder.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 ");
            sBuilder.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10  WHERE (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10=" + batchIdLiteral);
            // The closing parentheses end the third branch, the union and the derived table F.
            // Everything after this filters the merged rows.
            sBuilder.Append("))) F");
            // Only assets returned by this batch-scoped subquery survive. This is where the
            // caller's filter takes effect, not inside the three branches.
            sBuilder.Append(" WHERE F.ASSETID IN (");
            //获取批次资产ID
            sBuilder.Append("select asm_C4_20 as assetid from asm_C4");
            sBuilder.Append(" left join asm_b8 b on b.asm_b8_10=asm_C4_10");
            sBuilder.Append(" left join asm_r13 r on r.asm_r13_20=b.asm_b8_10");
            sBuilder.Append(" where asm_r13_10 =").Append(batchIdLiteral);
            // whereClause is appended verbatim after "and". It must therefore be a complete
            // predicate over the columns of asm_C4, b and r. An empty or null value leaves a
            // dangling "and", and the query fails.
            sBuilder.Append(" and " + whereClause);
            sBuilder.Append(")");
            // Only the first result table is read, because the statement is a single SELECT.
            DataSet uSet = DataAccessor.ExecuteDataSet(sBuilder.ToString());
            // Emptying the builder drops the long SQL text now that it has been executed.
            sBuilder.Remove(0, sBuilder.ToString().Length);
            DataTable tbl = uSet.Tables[0];
            DataRow uRow,newRow;
            // The row count is read once, and each result row maps to exactly one new row, in
            // result order.
            int count = tbl.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                uRow = tbl.Rows[i];
                newRow = dTable.NewRow();
                // Every value goes through ToString, so database nulls (DBNull) become empty
                // strings and numbers become their text. The whole table stays string-typed, as
                // initStockAstTbl declares it.
                newRow["assetId"] = uRow["ASSETID"].ToString();
                newRow["assetCode"] = uRow["ASSETCODE"].ToString();
                newRow["assetOriCode"] = uRow["ORIASSETCODE"].ToString();
                // The result column is named ASSETNAME. The lowercase lookup still finds it
                // because a DataRow falls back to a case-insensitive column match.
                newRow["assetName"] = uRow["assetName"].ToString();
                newRow["assetStatus"] = uRow["STATUS"].ToString();
                newRow["assetTypeName"] = uRow["ASSETTYPENAME"].ToString();
                newRow["categoryName"] = uRow["CATEGORYNAME"].ToString();
                // Counts are stored as text, so a difference of -2 is stored as "-2". Consumers
                // must parse these before doing arithmetic.
                newRow["ypCounts"] = uRow["YPCOUNTS"].ToString();
                newRow["useDeptName"] = uRow["DEPTNAME"].ToString();
                newRow["useUserName"] = uRow["USERNAME"].ToString();
                newRow["adminDeptName"] = uRow["ADMINDEPTNAME"].ToString();
                newRow["standard"] = uRow["STANDARDNAME"].ToString();
                newRow["serialNo"] = uRow["EQUIPNUMBER"].ToString();
                newRow["addressName"] = uRow["PLACE"].ToString();
                newRow["assetOriWorth"] = uRow["ORIWORTH"].ToString();
                newRow["insDt"] = uRow["INSDT"].ToString();
                newRow["supplierName"] = uRow["PROVIDERNAME"].ToString();
                newRow["inStoreCode"] = uRow["INPUTNUMBER"].ToString();
                newRow["statusDesc"] = uRow["STATUSDESC"].ToString();
                newRow["pureWorth"] = uRow["PUREWORTH"].ToString();
                newRow["pactNum"] = uRow["PACTNUM"].ToString();
                newRow["stockType"] = uRow["STOCKTYPE"].ToString();
                newRow["stockStatusDesc"] = uRow["STKTYPEDESC"].ToString();
                newRow["stockDt"] = uRow["STOCKDT"].ToString();
                newRow["stockMemo"] = uRow["STOCKMEMO"].ToString();
                newRow["spCounts"] = uRow["SPCOUNTS"].ToString();
                newRow["diffCounts"] = uRow["DIFFCOUNTS"].ToString();
                newRow["isprint"] = uRow["ISPRINT"].ToString();
                newRow["isfixedasset"] = uRow["ISFIXEDASSET"].ToString();
                newRow["assetPurpose"] = uRow["USETU"].ToString();
                newRow["brand"] = uRow["PINPAI"].ToString();
                newRow["factoryName"] = uRow["FACTORYNAME"].ToString();
                // Columns not assigned above, such as the dic, date and str columns, stay DBNull
                // in every row.
                dTable.Rows.Add(newRow);
            }
            uSet = null;
            sBuilder = null;
            // Adding the table makes the returned DataSet its owner. A DataTable can belong to
            // only one DataSet, so this same instance cannot be added to another set.
            returnValue.Tables.Add(dTable);
            return returnValue;
        }

        /// <summary>
        /// Declares the full set of string columns that the stock list table exposes, in this
        /// order. Callers reading columns by index depend on this order. getIndexStockAsts fills
        /// only part of them. The table is changed in place, and calling this twice on the same
        /// table throws DuplicateNameException for the repeated names.
        /// </summary>
        private void initStockAstTbl(ref DataTable dTable)
        {
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("assetOriCode", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("assetTypeName", typeof(string));
            dTable.Columns.Add("categoryName", typeof(string));
            dTable.Columns.Add("useDeptName", typeof(string));
            dTable.Columns.Add("useUserName", typeof(string));
            dTable.Columns.Add("adminDeptName", typeof(string));
            // These columns get no values from getIndexStockAsts, so they remain DBNull there.
            dTable.Columns.Add("addModeName", typeof(string));
            dTable.Columns.Add("exitModeName", typeof(string));
            dTable.Columns.Add("standard", typeof(string));
            dTable.Columns.Add("serialNo", typeof(string));
            dTable.Columns.Add("measureUnitName", typeof(string));
            dTable.Columns.Add("addressName", typeof(string));
            dTable.Columns.Add("assetOriWorth", typeof(string));
            dTable.Columns.Add("oriWorthDesc", typeof(string));
            dTable.Columns.Add("insDt", typeof(string));
            dTable.Columns.Add("supplierName", typeof(string));
            dTable.Columns.Add("inStoreCode", typeof(string));
            dTable.Columns.Add("dic2", typeof(string));
            dTable.Columns.Add("dic3", typeof(string));
            dTable.Columns.Add("dic4", typeof(string));
            dTable.Columns.Add("dic5", typeof(string));
            dTable.Columns.Add("dic6", typeof(string));
            dTable.Columns.Add("dic7", typeof(string));
            dTable.Columns.Add("dic8", typeof(string));
            dTable.Columns.Add("dic9", typeof(string));
            dTable.Columns.Add("drawDt", typeof(string));
            dTable.Columns.Add("date1", typeof(string));
            dTable.Columns.Add("date2", typeof(string));
            dTable.Columns.Add("date3", typeof(string));
            dTable.Columns.Add("date4", typeof(string));
            dTable.Columns.Add("date5", typeof(string));
            dTable.Columns.Add("date6", typeof(string));
            dTable.Columns.Add("date7", typeof(string));
            dTable.Columns.Add("date8", typeof(string));
            dTable.Columns.Add("date9", typeof(string));
            dTable.Columns.Add("purchaseDt", typeof(string));
            dTable.Columns.Add("assetPurpose", typeof(string));
            dTable.Columns.Add("brand", typeof(string));
            dTable.Columns.Add("factoryName", typeof(string));
            dTable.Columns.Add("depreciationDt", typeof(string));
            dTable.Columns.Add("memo", typeof(string));
            dTable.Columns.Add("str7", typeof(string));
            dTable.Columns.Add("str8", typeof(string));
            dTable.Columns.Add("str9", typeof(string));
            dTable.Columns.Add("str10", typeof(string));
            dTable.Columns.Add("str11", typeof(string));
            dTable.Columns.Add("str12", typeof(string));
            dTable.Columns.Add("str13", typeof(string));
            dTable.Columns.Add("str14", typeof(string));
            dTable.Columns.Add("str15", typeof(string));
            dTable.Columns.Add("str16", typeof(string));
            dTable.Columns.Add("str17", typeof(string));
            dTable.Columns.Add("str18", typeof(string));
            dTable.Columns.Add("purId", typeof(string));
            dTable.Columns.Add("purCode", typeof(string));
            dTable.Columns.Add("assetStatus", typeof(string));
            dTable.Columns.Add("stockType", typeof(string));
            dTable.Columns.Add("statusDesc", typeof(string));
            dTable.Columns.Add("stockStatusDesc", typeof(string));
            dTable.Columns.Add("stockDt", typeof(string));
            dTable.Columns.Add("stockMemo", typeof(string));
            dTable.Columns.Add("pureWorth", typeof(string));
            dTable.Columns.Add("pactNum", typeof(string));
            dTable.Columns.Add("ypCounts", typeof(string));
            dTable.Columns.Add("spCounts", typeof(string));
            dTable.Columns.Add("diffCounts", typeof(string));
            dTable.Columns.Add("stockStatusDic", typeof(string));
            dTable.Columns.Add("equipnumber", typeof(string));
            dTable.Columns.Add("standardname", typeof(string));
            dTable.Columns.Add("isprint", typeof(string));
            dTable.Columns.Add("isfixedasset", typeof(string));
            dTable.Columns.Add("inputnumber", typeof(string));
        }

        /// <summary>
        /// 根据盘点记录主键查找所有相关字段，构造成一个盘点实体对象返回
        /// </summary>
        /// <param name="stockRecId">盘点记录主键</param>
        /// <returns>盘点实体对象</returns>
        private MsStock getStockObject(string stockRecId)
        {
            MsStock stockObject = null;
            // The key is quote-doubled into a single literal. A null key becomes an empty literal
            // rather than throwing.
            string sql = @"SELECT * FROM ASM_B8 WHERE ASM_B8_10='" + (stockRecId ?? string.Empty).Replace("'", "''") + "'";
            // The using block disposes the reader before setStockObjExpAttr runs, so that call
            // never shares the open reader.
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                // Only the first row is read. When the key matches nothing, stockObject stays null
                // and null is returned.
                if (reader.Read() && null != reader[0])
                {
                    stockObject = new MsStock();
                    // ToString turns database nulls into empty strings, so every MsStock field set
                    // here is non-null text.
                    stockObject.recId = reader["ASM_B8_10"].ToString();
                    stockObject.batchId = reader["ASM_B8_20"].ToString();
                    stockObject.stockCount = reader["ASM_B8_30"].ToString();
                    stockObject.stockUserId = reader["ASM_B8_40"].ToString();
                    stockObject.buildDt = reader["ASM_B8_50"].ToString();
                    stockObject.stockMemo = reader["ASM_B8_60"].ToString();
                    stockObject.upLoadDt = reader["ASM_B8_70"].ToString();
                    stockObject.upLoadUserId = reader["ASM_B8_80"].ToString();
                    stockObject.str140 = reader["ASM_B8_140"].ToString();
                }
            }
            // setStockObjExpAttr is called only with a populated object, and never when no row was
            // found.
            if (null != stockObject)
            {
                setStockObjExpAttr(ref stockObject);
            }
            return stockObject;
        }


        public MsStock GetStockInfo(string stockRecId)
        {
            return null;
        }
    }
}
