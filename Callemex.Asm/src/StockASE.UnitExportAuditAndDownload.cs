/*
 * Implements parts of asset stocktaking: deleting batches, exporting a batch's stock rows as an
 * HTML table for a spreadsheet, submitting a batch to a workflow, deleting stock sheets with their
 * detail rows, and dictionary-driven lookup and download queries. OutAstsExcelForUnit gets its
 * rows from GetStockObjectForUnit, which builds one large UNION query keyed by msQuery.baseMeno1.
 * GetStockAstForDownLoad builds its column list through BuilderSqlString from MsAssetDict entries,
 * the same shape QueryDownFiledMs produces from DIC_B1. Every statement is built as text;
 * SqlLiteralList, SqlIdentifier and SqlOrderBy format or check caller values before they are
 * concatenated. Most methods catch failures and report them through an empty table, null or an
 * MsResult code rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using Callemex.Message;
using Callemex.Utils;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产盘点
    /// </summary>
    public partial class StockASE : IStock
    {

        /// <summary>
        /// 删除批次
        /// </summary>
        /// <param name="unionBatchIds"></param>
        /// <returns></returns>
        public bool delStockUnionBatch(string unionBatchIds)
        {
            bool isResult = false;
            // A null or empty id list returns false before any SQL is built, so nothing is
            // deleted.
            if (string.IsNullOrEmpty(unionBatchIds)) return false;
            StringBuilder sb = new StringBuilder();
            List<string> sqlList = new List<string>();
            // Both statements use the same id list: ASM_C3 rows are matched on ASM_C3_10 and
            // asm_r13 rows on ASM_R13_10. For example, "a, 'b'" becomes the values
            // ToSqlLiteral("a") and ToSqlLiteral("b").
            sb.Append("delete ASM_C3  where ASM_C3_10 in(" + SqlLiteralList(unionBatchIds) + ")");
            sqlList.Add(sb.ToString());
            // Clearing the builder keeps the second DELETE from being appended to the first.
            sb.Remove(0, sb.ToString().Length);
            sb.Append("delete asm_r13  where ASM_R13_10 in(" + SqlLiteralList(unionBatchIds) + ")");
            sqlList.Add(sb.ToString());
            sb.Remove(0, sb.ToString().Length);
            // Both statements go to DataAccessor in one call. The method reports true only when
            // the returned count is above zero, so a list that matched no rows returns false even
            // though nothing failed.
            int rowCount = DataAccessor.ExecuteNonQuery(sqlList);

            if (rowCount > 0)
            {
                isResult = true;
            }
            sb = null;
            sqlList = null;

            return isResult;
        }

        /// <summary>
        /// 按单位导出xml
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="assetQuery"></param>
        /// <param name="whereStr"></param>
        public void OutAstsExcelForUnit(ref StringBuilder sb, MsQuery assetQuery, string whereStr)
        {
            // The opening html and head are expected to be in sb already, because this method
            // appends only the body and then closes the html element at the end.
            sb.Append("<body link=blue vlink=purple>");
            // The x:str attribute and the xl25 class are Office spreadsheet HTML markup. The 21
            // header cells must stay in the same order as the 21 cells written for each data row
            // below.
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产编号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>旧资产编号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产类别名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产分类名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>数量</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>计量单位</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>管理部门名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>使用人员</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产状态名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>规格型号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>存放地点</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>原值</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>净值</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>供应商名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产盘点状态</td>"); 
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>使用年限</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产用途</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>品牌</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>生产厂家</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>购置日期</td>");          
           
            sb.Append("</tr>\n");
            DataTable dt = new DataTable();
            // The empty DataTable created on the previous line is replaced by the query result.
            dt = GetStockObjectForUnit(assetQuery, whereStr);
            // Each cell is looked up by the alias assigned in GetStockObjectForUnit. Renaming an
            // alias there breaks the lookup here. DBNull values print as empty cells because
            // ToString returns an empty string for them.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<tr height=19 style='height:14.25pt'>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["ASSETCODE"].ToString());
                sb.Append("</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["ORIASSETCODE"].ToString());
                sb.Append("</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["ASSETNAME"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["ASSETTYPENAME"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["CATEGORYNAME"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                // YPCOUNTS is ISNULL(ASM_C4_100,0) in two branches of the query and the constant 1
                // in the other, so this cell is never empty.
                sb.Append(dt.Rows[i]["YPCOUNTS"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["UNITNAME"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["DEPTNAME"].ToString());
                sb.Append("</td>");


                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["USERNAME"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["STATUSDESC"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["STANDARDNAME"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["PLACE"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["ORIWORTH"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["JINGVALUE"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["PROVIDERNAME"].ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                // STKTYPEDESC comes from the BAS_A1 row joined on ASM_C4_360, except in the second
                // query branch, where it is the literal '已盘'.
                sb.Append(dt.Rows[i]["STKTYPEDESC"].ToString());
                sb.Append("</td>");
                
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["USEYEAR"].ToString());
                sb.Append("</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["USETU"].ToString());
                sb.Append("</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["PINPAI"].ToString());
                sb.Append("</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["FACTORYNAME"].ToString());
                sb.Append("</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(dt.Rows[i]["INSDT"].ToString());
                sb.Append("</td>");
                
             

                sb.Append("</tr>\n");
            }
            // The table, body and html elements are closed here, so nothing should be appended to
            // sb after this call.
            sb.Append("</table>");
            sb.Append("</body>");
            sb.Append("</html>\n");
        }

        /// <summary>
        /// 根据查询条件查询所有资产盘点数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        private DataTable GetStockObjectForUnit(MsQuery msQuery, string whereStr)
        {

             // Builds SELECT DISTINCT * over a derived table F that is the UNION of three
             // branches, all limited to the batch whose asm_r13_10 equals msQuery.baseMeno1. F is
             // then filtered to the asset ids of that batch that also meet whereClause. The first
             // table of the result is returned; any exception returns null rather than an empty
             // table.
             DataTable dt = new DataTable();
            DataSet ds = new DataSet();
             // Starting with 1=1 lets the optional condition always be joined with AND. whereStr
             // is inserted verbatim as SQL, so it must be a complete condition that is valid
             // against asm_C4, asm_b8 b and asm_r13 r in the final subquery.
             string whereClause = " 1=1 ";
            if (!string.IsNullOrEmpty(whereStr))
            {
                whereClause += " AND " + whereStr;
            }
            StringBuilder sb = new StringBuilder();
            // First branch: rows whose ASM_C4_360 joins BAS_A1 K with code '009001'. An asset id
            // is excluded when the same batch also holds a row for it with code '009002' or
            // '009003', so an asset with mixed codes surfaces through the later branches instead.
            sb.Append(" SELECT distinct * FROM (");
            sb.Append(" (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME, ");
            sb.Append(" ASM_C4.ASM_C4_90 AS CATEGORYNAME,ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER, ");
            sb.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT, ");
            sb.Append(" D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME, ");
            sb.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE, ");
            sb.Append(" ASM_C4.ASM_C4_50 AS ASSETNAME, ASM_C4.ASM_C4_150 AS STATUS,ASM_C4.ASM_C4_160 AS STATUSDESC,");
            sb.Append(" ASM_C4.ASM_C4_230 AS ORIWORTH, ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,");
            sb.Append(" ASM_C4.ASM_C4_140 AS USERNAME, ASM_C4.ASM_C4_120 AS DEPTNAME, 0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,");
            sb.Append(" ASM_C4.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC, '' AS STOCKDT, '' AS STOCKMEMO, ");
            // Example: ASM_C4_340 = 3 and ASM_C4_100 null give SPCOUNTS 3, YPCOUNTS 0 and
            // DIFFCOUNTS 3 - 0 = 3.
            sb.Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS, ");/*盘盈(+)盘亏(-)*/
            sb.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME ");/*规格（使用年限、资产用途、品牌、生产厂家）*/
            sb.Append(" FROM ASM_C4");
            sb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240");
            sb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sb.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sb.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30");
            sb.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=asm_b8.asm_b8_10");
            // Requiring ASM_C4_10 to equal ASM_B8_10, and asm_r13_10 to equal the batch id, turns
            // the LEFT JOINs to ASM_B8 and asm_r13 into matched rows only. ASM_C4 rows outside the
            // batch drop out here.
            sb.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10=" + ToSqlLiteral(msQuery.baseMeno1));
            sb.Append(" AND  K.BAS_A1_30='009001'  and ASM_C4_20 not in ");
            sb.Append(" (SELECT DISTINCT ASM_C4_20  FROM ASM_C4");
            sb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30 ");
            sb.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            // The trailing "))" closes the NOT IN subquery and the first branch.
            sb.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003') and asm_r13_10=" + ToSqlLiteral(msQuery.baseMeno1)).Append("))");

            // Second branch: fixed STOCKTYPE '009002' and counts 1/1/0, with a non-empty
            // asm_c4_50. It excludes the union of two id sets, so an asset is kept only when the
            // batch holds a row for it coded '009002' or '009003' and also a row coded '009002' or
            // '009001'. For example, rows coded 009001 and 009003 are kept; a lone 009003 row is
            // not.
            sb.Append(" UNION (");
            sb.Append(" SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME, ");
            sb.Append(" ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER, ");
            sb.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT, ");
            sb.Append(" D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME, ");
            sb.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE, ");
            sb.Append(" ASM_C4.ASM_C4_50 AS ASSETNAME, ASM_C4.ASM_C4_150 AS STATUS,ASM_C4.ASM_C4_160 AS STATUSDESC,");
            sb.Append(" ASM_C4.ASM_C4_230 AS ORIWORTH, ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,");
            sb.Append(" ASM_C4.ASM_C4_140 AS USERNAME, ASM_C4.ASM_C4_120 AS DEPTNAME, 0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,");
            sb.Append(" '009002' AS STOCKTYPE,'已盘' AS STKTYPEDESC, '' AS STOCKDT, '' AS STOCKMEMO, 1 AS YPCOUNTS,1 AS SPCOUNTS,  0 AS DIFFCOUNTS, ");/*盘盈(+)盘亏(-)*/
            sb.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME ");/*规格（使用年限、资产用途、品牌、生产厂家）*/
            sb.Append(" FROM ASM_C4");
            sb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            sb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sb.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sb.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            sb.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10");
            sb.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10  and asm_r13_10=" + ToSqlLiteral(msQuery.baseMeno1));
            sb.Append(" and  asm_c4_50 <>'' and");
            sb.Append(" asm_c4_20 not in");
            sb.Append("((select DISTINCT asm_c4_20 from asm_c4 where ");
            sb.Append(" ASM_C4_20 not in (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  ");
            sb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30  ");
            sb.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sb.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10=" + ToSqlLiteral(msQuery.baseMeno1)).Append(" ))");
            sb.Append(" union");
            sb.Append(" (select DISTINCT asm_c4_20 from asm_c4 where");
            sb.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20  ");
            sb.Append(" FROM  ASM_C4 ");
            sb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30  ");
            sb.Append(" INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            // The "))))" closes the second NOT IN set, the union of the two id sets, the outer NOT
            // IN, and the second branch.
            sb.Append(" WHERE  (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10=" + ToSqlLiteral(msQuery.baseMeno1)).Append("))))");

            /*盘盈*/
            sb.Append(" UNION (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME, ");
            sb.Append(" ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER, ");
            sb.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ");
            sb.Append(" ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME, E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT, ");
            // In this branch ASSETCODE comes from ASM_A1.ASM_A1_20, joined on ASM_A1_10 =
            // ASM_C4_20, instead of ASM_C4_30. It is null when no ASM_A1 row exists.
            sb.Append(" ASM_C4.ASM_C4_20 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,");
            sb.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,  ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,");
            sb.Append(" ASM_C4.ASM_C4_140 AS USERNAME,  ASM_C4.ASM_C4_120 AS DEPTNAME,   0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,");
            sb.Append(" ASM_C4.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO, ");
            sb.Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, ");
            sb.Append(" (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS, ");/*盘盈(+)盘亏(-)*/
            sb.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME ");/*规格（使用年限、资产用途、品牌、生产厂家）*/
            sb.Append(" FROM ASM_C4 ");
            sb.Append(" LEFT JOIN ASM_A1  ON ASM_A1.ASM_A1_10=ASM_C4_20  ");
             sb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            sb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sb.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sb.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30  ");
            sb.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            sb.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sb.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10="+ToSqlLiteral(msQuery.baseMeno1));
            // Third branch: rows coded '009003' for assets that have no '009002' or '009001' row
            // in the batch. This is the complement of the 009003 case kept by the second branch.
            sb.Append(" AND K.BAS_A1_30 ='009003' AND ");
            sb.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4  ");
            sb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10"); 
            sb.Append("  WHERE (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10="+ToSqlLiteral(msQuery.baseMeno1));            

            // "))) F" closes the third NOT IN, the third branch, and the derived table aliased F.
            sb.Append("))) F");
            // whereClause is applied only in this id subquery, not inside the branches. whereStr
            // can therefore filter only on columns reachable from asm_C4, b and r here, not on the
            // aliases of F.
            sb.Append(" WHERE F.ASSETID IN (");
            sb.Append("select asm_C4_20 as assetid from asm_C4");
            sb.Append(" left join asm_b8 b on b.asm_b8_10=asm_C4_10");
            sb.Append(" left join asm_r13 r on r.asm_r13_20=b.asm_b8_10");
            sb.Append(" where asm_r13_10 =").Append(ToSqlLiteral(msQuery.baseMeno1));
              sb.Append(" and "+whereClause);
            sb.Append(")");

            try
            {
                // On failure the catch below sets dt to null, so callers receive null instead of a
                // table with zero rows.
                ds = DataAccessor.ExecuteDataSet(sb.ToString(),3600,3600);
                sb.Remove(0, sb.ToString().Length);
                dt = ds.Tables[0];
            }
            catch
            {
                dt = null;
            }
            return dt;

        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="batchId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string batchId, string workFlowId)
        {
            // A single UPDATE sets ASM_B8_150 to workFlowId and ASM_B8_140 to '148003' on the
            // ASM_B8 row whose ASM_B8_10 equals batchId. On success resultNum is the batch id
            // itself, so callers detect failure by the codes "-1" (no row matched) and "-990"
            // (exception, with its message).
            MsResult result = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append("UPDATE ASM_B8 SET ASM_B8_150 = " + ToSqlLiteral(workFlowId) + ",ASM_B8_140='148003' WHERE ASM_B8_10=" + ToSqlLiteral(batchId));

                int res = DataAccessor.ExecuteNonQuery(strSql.ToString());

                if (res > 0)
                {
                    result.resultNum = batchId;
                    result.resultMsg = "提交成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "提交失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }

        #region 删除盘点单和盘点明细
        /// <summary>
        /// 删除盘点单和明细
        /// 根据盘点编号ID
        /// </summary>
        /// <param name="recId"></param>
        /// <returns></returns>
        public MsResult DeleteFlowByStockId(string recId)
        {
            // recId is a comma-separated list of sheet ids, matched as ASM_C4_10, ASM_B8_10 and
            // ASM_R13_20. A null recId makes Split throw, which the catch reports as "-990".
            MsResult result = new MsResult();           
            try
            {
                List<string> sqlList = new List<string>();

                StringBuilder strSql = new StringBuilder();

                // This UPDATE must come before the ASM_C4 delete, because its subquery reads
                // ASM_C4 to find the asset ids. In the other order no ASM_A1 row would get
                // '051000'.
                strSql.Append(" UPDATE ASM_A1 SET ASM_A1_330='051000' WHERE ASM_A1_10 IN ");
                strSql.Append(" (SELECT ASM_C4_20 FROM ASM_C4 WHERE ASM_C4_10 in (" + SqlLiteralList(recId) + "))");

                sqlList.Add(strSql.ToString());

                strSql.Clear(); 

                strSql.Append("delete ASM_C4  where ASM_C4_10 in (" + SqlLiteralList(recId) + ")");

                sqlList.Add(strSql.ToString());

                strSql.Clear(); 

                strSql.Append("delete ASM_B8  where ASM_B8_10 in(" + SqlLiteralList(recId) + ")");
                
                sqlList.Add(strSql.ToString());

                strSql.Clear(); 

                // Here ASM_R13 rows are removed by ASM_R13_20, the sheet side, whereas
                // delStockUnionBatch removes them by ASM_R13_10.
                strSql.Append("delete ASM_R13  where ASM_R13_20 in(" + SqlLiteralList(recId) + ")");

                sqlList.Add(strSql.ToString());

                strSql.Clear();

                // Success ("1") requires only that the returned count is above zero; "-1" means
                // the statements ran but matched nothing.
                int res = DataAccessor.ExecuteNonQuery(sqlList);

                if (res > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";

                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }

            }
             catch (Exception e)
             {
                 result.resultNum = "-990";
                 result.resultMsg = e.Message;
             }
            return result;

        }
        #endregion

        /// <summary>
        /// 页面下拉框数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="showFiled"></param>
        /// <param name="orderFiled"></param>
        /// <returns></returns>
        public DataTable QueryDownFiled(string tableName, string showFiled, string orderFiled)
        {
            // Returns the DIC_B1 rows for tableName where the column named by showFiled equals
            // '1', ordered by orderFiled. Names that SqlIdentifier or SqlOrderBy reject throw
            // ArgumentException, which the empty catch absorbs. The caller then gets an empty
            // DataTable with no columns.
            DataTable dt = new DataTable();

            try
            {
                string strSql = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, "
                    + " DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140, DIC_B1_150, "
                    + " DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210, DIC_B1_220, DIC_B1_230, "
                    + " DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280 FROM DIC_B1  WHERE DIC_B1_20=" + ToSqlLiteral(tableName) + " AND "
                    + SqlIdentifier(showFiled) + "='1' ORDER BY " + SqlOrderBy(orderFiled);
                dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }
            catch
            {
            }
            return dt;
        }

        /// <summary>
        /// 页面下拉框数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="showFiled"></param>
        /// <param name="orderFiled"></param>
        /// <returns></returns>
        public List<Message.MsAssetDict> QueryDownFiledMs(string tableName, string showFiled, string orderFiled)
        {
            // Runs the same query text as QueryDownFiled, which must be kept in step with it, and
            // maps each row to an MsAssetDict. An exception partway through the loop leaves the
            // entries added so far in the returned list.
            List<Message.MsAssetDict> msAssetDictList = new List<Message.MsAssetDict>();

            try
            {
                string strSql = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, "
                    + " DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140, DIC_B1_150, "
                    + " DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210, DIC_B1_220, DIC_B1_230, "
                    + " DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280 FROM DIC_B1  WHERE DIC_B1_20=" + ToSqlLiteral(tableName) + " AND "
                    + SqlIdentifier(showFiled) + "='1' ORDER BY " + SqlOrderBy(orderFiled);
                DataSet ds = DataAccessor.ExecuteDataSet(strSql);
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        Message.MsAssetDict msAstDict = new Message.MsAssetDict();
                        // BuilderSqlString reads the fields filled from DIC_B1_30, 80, 190, 200,
                        // 210, 220 and 230, so those columns decide the shape of the download
                        // query.
                        msAstDict.assetDictId = ds.Tables[0].Rows[i]["DIC_B1_10"].ToString();
                        msAstDict.tableName = ds.Tables[0].Rows[i]["DIC_B1_20"].ToString();
                        msAstDict.columnName = ds.Tables[0].Rows[i]["DIC_B1_30"].ToString();
                        msAstDict.initChineseName = ds.Tables[0].Rows[i]["DIC_B1_40"].ToString();
                        msAstDict.chineseName = ds.Tables[0].Rows[i]["DIC_B1_50"].ToString();
                        msAstDict.engName = ds.Tables[0].Rows[i]["DIC_B1_60"].ToString();
                        msAstDict.columnType = ds.Tables[0].Rows[i]["DIC_B1_70"].ToString();
                        msAstDict.columnDisplayName = ds.Tables[0].Rows[i]["DIC_B1_80"].ToString();
                        msAstDict.isView = ds.Tables[0].Rows[i]["DIC_B1_90"].ToString();
                        msAstDict.isViewControl = ds.Tables[0].Rows[i]["DIC_B1_100"].ToString();
                        msAstDict.isOutput = ds.Tables[0].Rows[i]["DIC_B1_110"].ToString();
                        msAstDict.isListView = ds.Tables[0].Rows[i]["DIC_B1_120"].ToString();
                        msAstDict.sequence = ds.Tables[0].Rows[i]["DIC_B1_130"].ToString();
                        msAstDict.importChineseName = ds.Tables[0].Rows[i]["DIC_B1_140"].ToString();
                        msAstDict.importIsEffect = ds.Tables[0].Rows[i]["DIC_B1_150"].ToString();
                        msAstDict.importSequence = ds.Tables[0].Rows[i]["DIC_B1_160"].ToString();
                        msAstDict.tempTableName = ds.Tables[0].Rows[i]["DIC_B1_170"].ToString();
                        msAstDict.tempTableColumnName = ds.Tables[0].Rows[i]["DIC_B1_180"].ToString();
                        msAstDict.isRelationTable = ds.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                        msAstDict.relationTableName = ds.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                        msAstDict.relationFieldId = ds.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                        msAstDict.relationFieldName = ds.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                        msAstDict.relationTableByname = ds.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                        msAstDict.isDisplay = ds.Tables[0].Rows[i]["DIC_B1_240"].ToString();
                        msAstDict.displayWidth = ds.Tables[0].Rows[i]["DIC_B1_250"].ToString();
                        msAssetDictList.Add(msAstDict);
                    }
                }
            }
            catch
            {
            }
            return msAssetDictList;
        }

        /// <summary>
        /// 导出资产盘点数据
        /// </summary>
        /// <param name="lstDict"></param>
        /// <param name="msquery"></param>
        /// <returns></returns> 
        public DataTable GetStockAstForDownLoad(List<Message.MsAssetDict> lstDict, MsQuery msquery)
        {
            // Combines the SELECT from BuilderSqlString with "where 1=1" and an optional
            // condition. For example, queryText "$$stockRecId$$='x'" becomes "... where 1=1 AND
            // ASM_C4_10='x'". A null msquery or empty queryText returns every ASM_C4 row. Any
            // failure, including an empty lstDict (which leaves the select list blank), returns an
            // empty DataTable.
            DataTable dt = new DataTable();
            try
            {
                string strWhere = " 1=1 ";
                string strSql = BuilderSqlString(lstDict);
                if (msquery != null && !string.IsNullOrEmpty(msquery.queryText))
                {
                    string wherestr = msquery.queryText;
                    wherestr = wherestr.Replace("$$stockRecId$$", "ASM_C4_10");
                    strWhere += "AND " + wherestr;
                }
                // No space is needed before "where" because BuilderSqlString ends its text with a
                // space.
                strSql += "where" + strWhere;

                dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }
            catch
            {
            }
            return dt;
        }

        /// <summary>
        /// 拼接sql字符串
        /// </summary>
        /// <param name="msAssetDictList"></param>
        /// <returns></returns>
        private string BuilderSqlString(List<Message.MsAssetDict> msAssetDictList)
        {
            // Every entry contributes its columnName. An entry whose isRelationTable is "1" also
            // adds alias.field AS displayName and its own LEFT JOIN. For example, ASM_C4_150 with
            // BAS_A1, alias G1, id BAS_A1_30, name BAS_A1_40 and display STATUSNAME yields
            // "ASM_C4_150,G1.BAS_A1_40 AS STATUSNAME" and " LEFT JOIN BAS_A1 G1 ON ASM_C4_150 =
            // G1.BAS_A1_30". Aliases must differ across entries.
            StringBuilder strTable = new StringBuilder();
            StringBuilder strSql = new StringBuilder();
            string columns = string.Empty;
            string strRelationTable = string.Empty;
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                columns += msAssetDictList[i].columnName + ",";
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    columns += msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].columnDisplayName + ",";
                    strRelationTable = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname +
                        " ON " + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId;
                    strTable.Append(strRelationTable).Append(" ");
                }
            }
            // Removes the trailing comma left by the last entry.
            columns = columns.TrimEnd(',');
            strSql.Append(" SELECT ").Append(columns).Append(" FROM ASM_C4 ");
            // The trailing space lets GetStockAstForDownLoad append "where" directly.
            strSql.Append(strTable.ToString()).Append(" ");
            return strSql.ToString();
        }

        /// <summary>
        /// Splits on commas, trims whitespace and then single quotes from each piece, renders each
        /// through ToSqlLiteral, and rejoins them with commas. For example, " 'a', b" becomes the
        /// pieces "a" and "b". A null argument throws from Split.
        /// </summary>
        private static string SqlLiteralList(string ids)
        {
            return string.Join(",", ids.Split(',').Select(s => ToSqlLiteral(s.Trim().Trim('\''))).ToArray());
        }

        /// <summary>
        /// Accepts only word characters, dots and square brackets, so "DIC_B1_90" or "[dbo].[X]"
        /// passes, while "a b" or "x=1" throws an ArgumentException naming showFiled.
        /// </summary>
        private static string SqlIdentifier(string name)
        {
            if (name == null || !Regex.IsMatch(name, @"^[\w\.\[\]]+$"))
                throw new ArgumentException("showFiled");
            return name;
        }

        /// <summary>
        /// Accepts a comma-separated list of such names, each optionally followed by ASC or DESC in
        /// any case. For example, "DIC_B1_130 asc, DIC_B1_10" passes, while "DIC_B1_130;" throws.
        /// </summary>
        private static string SqlOrderBy(string orderBy)
        {
            if (orderBy == null || !Regex.IsMatch(orderBy, @"^\s*[\w\.\[\]]+(\s+(ASC|DESC))?(\s*,\s*[\w\.\[\]]+(\s+(ASC|DESC))?)*\s*$", RegexOptions.IgnoreCase))
                throw new ArgumentException("orderFiled");
            return orderBy;
        }

    }
}
