/*
 * Generates and looks up asset codes in ASM_A1, checks a selection of asset entries, and renders
 * an asset list as an HTML table. The numbering methods share one rule: a code's running number is
 * its last four characters parsed as an int, and any failure (no row, short code, non-numeric
 * tail) falls back to 0. OutAstsExcel writes a header, then calls the private GetStockObject,
 * which builds one large UNION query scoped by the query's baseMeno1 value, and writes one row per
 * result. Every database read goes through DataAccessor with SQL assembled as text, and string
 * values have their single quotes doubled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Message;
using Callemex.Utils;
using System.Data;
using System.Collections;

namespace Callemex.Asm
{
   /// <summary>
   /// Implements IAsmCustomize with no fields, so each method is independent and reads the database
   /// on every call.
   /// </summary>
   public  class AsmCustomizeASE : IAsmCustomize
    {


        #region IAsmCustomize 成员
        /// <summary>
        /// 得到最大数据
        /// </summary>
        /// <returns></returns>
       public int GetMaxValue()
        {
            // The result stays 0 unless the newest code starts with today's date, so the count
            // starts again from 0 each day.
            int intValue = 0;
            string maxValue = string.Empty;         
            // Formatted with dashes and stripped below, giving the eight-digit yyyyMMdd form that
            // is compared with the first eight characters of the code.
            string yearMonthDay = DateTime.Today.ToString("yyyy-MM-dd");
            try
            {

                // Only the first value returned is used, so ordering by ASM_A1_10 descending picks
                // the code of the row with the largest ASM_A1_10, not the largest code.
                object obj = DataAccessor.ExecuteScalar("select ASM_A1_20 from ASM_A1 ORDER BY ASM_A1_10 DESC ");
                maxValue = obj.ToString().Trim();
                yearMonthDay = yearMonthDay.Replace("-","");
                // Example: for a code made of today's eight date digits followed by '0042', the
                // tail parses to 42; any other date prefix gives 0, and a code shorter than eight
                // characters makes Substring throw into the catch.
                if (maxValue.Substring(0,8) == yearMonthDay)
                {
                    // Exactly the last four characters are taken, so a non-digit tail throws a
                    // FormatException and ends in the catch.
                    intValue = Convert.ToInt32(maxValue.Substring(maxValue.Length - 4, 4));
                }
                else
                {
                    intValue = 0;
                }
            }
            catch
            {
                
                // Also reached when the query yields null, because obj.ToString() then throws.
                intValue = 0;
            }

            return intValue;
        }

       /// <summary>
        /// 以时间为key到数据库中取最大值
        /// </summary>
        /// <param name="tmpType"></param>
        /// <returns></returns>
        public int GetMaxValueByDateTime(string tmpType)
        {
            // Returns the numeric tail of the greatest code that starts with tmpType and contains
            // no '-', or 0 when nothing can be parsed.
            int intValue = 0;
            string maxValue = string.Empty;

            try
            {

                // The trailing % makes tmpType a prefix, and a null tmpType becomes an empty
                // prefix that matches every dash-free code. MAX compares the codes as text, so for
                // prefix 'AB' and codes 'AB0009' and 'AB0012' it picks 'AB0012' and the result is
                // 12.
                object obj = DataAccessor.ExecuteScalar("select max(ASM_A1_20) from ASM_A1 where asm_a1_20 like '" + (tmpType ?? string.Empty).Replace("'", "''") + "%' and charindex('-',asm_a1_20)=0 ");
                maxValue = obj.ToString().Trim();
                if (null != maxValue)
                {
                    // With no matching code the value is empty or null, and either this Substring
                    // or the ToString above throws, so the catch returns 0.
                    intValue = Convert.ToInt32(maxValue.Substring(maxValue.Length - 4, 4));
                }
            }

            catch
            {
                intValue = 0;
            }

            return intValue;



        }


       /// <summary>
       /// 通过资产类型代码得到相应名称
       /// </summary>
       /// <param name="assetType"></param>
       /// <returns></returns>
       public string GetAssetsTypeNameByCode(string assetType)
        {

            // Returns the DIC_A4_30 text of the row whose DIC_A4_40 equals the trimmed code; a
            // null assetType or a failed read ends as an empty string through the catch.
            string value = string.Empty;

            try
            {

                // Trim runs before quote doubling, so ' 01 ' and '01' look up the same row.
                object obj = DataAccessor.ExecuteScalar("select DIC_A4_30 from DIC_A4 where DIC_A4_40='" + assetType.Trim().Replace("'", "''") + "'");
                value = obj.ToString();
            }
            catch
            {
                value = "";
            }

            return value;
        }


        /// <summary>
        /// 得到最大数据
        /// </summary>
        /// <returns></returns>
        public int GetMaxValueByTypeCode(string typeCode)
        {
            // Unlike GetMaxValueByDateTime, no % is appended, so typeCode is the whole LIKE
            // pattern: a plain value matches only equal codes, and a family of codes is matched
            // only if the caller puts wildcards in typeCode.
            int intValue = 0;
            string maxValue = string.Empty;

            try
            {

                // Among matching rows, the one with the largest ASM_A1_10 supplies the code, not
                // the largest code; a null typeCode, no match or a short or non-numeric tail all
                // give 0 through the catch.
                object obj = DataAccessor.ExecuteScalar("select ASM_A1_20 from ASM_A1 where asm_a1_20 like '" + typeCode.Replace("'","''") + "' ORDER BY ASM_A1_10 DESC ");
                maxValue = obj.ToString().Trim();
                intValue = Convert.ToInt32(maxValue.Substring(maxValue.Length - 4, 4));
            }

            catch
            {
                intValue = 0;
            }

            return intValue;
        }


       /// <summary>
       /// 导出盘点清单
       /// </summary>
       /// <param name="sb"></param>
       /// <param name="assetQuery"></param>
       /// <param name="whereStr"></param>
        public void OutAstsExcel(ref StringBuilder sb, MsQuery assetQuery, string whereStr)
        {
            // Only the body and table are written here; the closing html tag is appended at the
            // end, so sb is expected to already hold the opening html and head, including whatever
            // defines class xl25.
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");           

            // Header row of 21 columns; each header cell must sit at the same position as its data
            // cell in the loop below, so a column is added or removed in both places together.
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



            // GetStockObject returns null when its query fails, and reading Rows then throws, so
            // the exception reaches the caller with the header already in sb.
            System.Data.DataTable dtAssets = GetStockObject(assetQuery, whereStr);


            for (int i = 0; i < dtAssets.Rows.Count; i++)
            {
                sb.Append("<tr height=19 style='height:14.25pt'>");
                // Columns are read by the aliases of GetStockObject's outer SELECT, so renaming an
                // alias there makes this indexer throw; a database NULL is written as an empty
                // cell because DBNull.ToString() gives an empty string.
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["ASSETCODE"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["ORIASSETCODE"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["ASSETNAME"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["ASSETTYPENAME"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["CATEGORYNAME"].ToString() + "</td>");
                // YPCOUNTS is the fixed 1 for rows from the second part of the query and the
                // stored count, or 0 when null, for the other parts.
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["YPCOUNTS"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["UNITNAME"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["DEPTNAME"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["USERNAME"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["STATUSDESC"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["STANDARDNAME"].ToString() + "</td>");


                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["PLACE"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["ORIWORTH"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["JINGVALUE"].ToString() + "</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["PROVIDERNAME"].ToString() + "</td>");
                // STKTYPEDESC is the fixed text '已盘' for rows from the second part of the query
                // and the joined BAS_A1_40 description otherwise.
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["STKTYPEDESC"].ToString() + "</td>");

                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["USEYEAR"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["USETU"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["PINPAI"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["FACTORYNAME"].ToString() + "</td>");
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtAssets.Rows[i]["INSDT"].ToString() + "</td>");

                sb.Append("</tr>\n");

            }

            // Closes the table, the body and the html document that the caller opened.
            sb.Append("</table>");
            sb.Append("</body>");
            sb.Append("</html>\n");
        }


        /// <summary>
        /// 提供给资产盘点使用的资产查询
        /// </summary>
        /// <param name="msQuery"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        private System.Data.DataTable GetStockObject(MsQuery msQuery, string whereStr)
        {

            // Returns one row per asset in the asm_r13_10 scope given by baseMeno1, or null when
            // the query throws.
            DataTable dataTable = new DataTable();
            DataSet ds = new DataSet();
            // whereStr is appended as raw SQL after '1=1 AND' inside the final ASSETID subquery,
            // so it must be a valid predicate over what is visible there (asm_C4, asm_b8 as b,
            // asm_r13 as r); a null or empty whereStr leaves only 1=1.
            string _sqlWhere = " 1=1 ";
            // baseMeno1 becomes a quoted literal with doubled quotes, and null becomes ''; the
            // same literal scopes every part of the query through asm_r13_10.
            string baseMeno1Sql = "'" + (msQuery.baseMeno1 ?? string.Empty).Replace("'", "''") + "'";

            if (!string.IsNullOrEmpty(whereStr))
            {
                _sqlWhere = _sqlWhere + " AND " + whereStr;
            }

            StringBuilder strSql = new StringBuilder();
            // UNION pairs columns by position, so the three parts below must list the same columns
            // in the same order. Together they split assets by their STOCKTYPE codes: an asset
            // with only '009001' rows goes to the first part, one with only '009003' rows goes to
            // the third, and one with a '009002' row or with both '009001' and '009003' rows goes
            // to the second.
            strSql.Append(" SELECT distinct * FROM (");        
            
            //盘亏部分的数据显示通过库存调整单审核的相关数据
            strSql.Append(" (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,");
            strSql.Append(" ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,  ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,");
            strSql.Append(" B.BAS_A1_40 AS ISPRINT, D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,E.BAS_A1_40 AS UNITNAME,");
            strSql.Append(" ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,");
            strSql.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,   ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,");
            strSql.Append(" ASM_C4.ASM_C4_120 AS DEPTNAME,  0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM, ASM_C4.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,");
            strSql.Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS,");
            strSql.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME ");
            strSql.Append(" FROM ASM_C4");    
        
            strSql.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240");
            strSql.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            strSql.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            strSql.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");        
            strSql.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30");       
                strSql.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
                strSql.Append(" left join asm_r13 on asm_r13_20=asm_b8.asm_b8_10");

            // The WHERE equality makes the ASM_B8 join act as an inner join, and it also makes
            // joining asm_r13 on asm_b8_10 here equal to joining on ASM_C4_10 as in the other
            // parts.
            strSql.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10=" + baseMeno1Sql);

            //盘点状态为未审核通过的数据不显示
            strSql.Append(" AND  K.BAS_A1_30='009001'  and ASM_C4_20 not in ");
            // First part: rows coded '009001' for assets with no row coded '009002' or '009003' in
            // the same scope; these keep their stored counts and their difference.
            strSql.Append(" (SELECT DISTINCT ASM_C4_20  FROM ASM_C4 LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30" );         
            strSql.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            strSql.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10=" + baseMeno1Sql).Append("))");


            strSql.Append(" UNION (");

            
            //盘盈盘亏全显示的对应代码
            strSql.Append(" SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            strSql.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            strSql.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT,  ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,   ASM_C4.ASM_C4_150 AS STATUS,");
            strSql.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,    ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,   ASM_C4.ASM_C4_120 AS DEPTNAME,");
            strSql.Append(" 0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,  '009002' AS STOCKTYPE,'已盘' AS STKTYPEDESC,   '' AS STOCKDT, '' AS STOCKMEMO,  1 AS YPCOUNTS,1 AS SPCOUNTS,   0 AS DIFFCOUNTS, ");
            strSql.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME ");
            strSql.Append(" FROM ASM_C4");

            strSql.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            strSql.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            strSql.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            strSql.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            strSql.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10");

            strSql.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10  and asm_r13_10=" + baseMeno1Sql);
            
            //为已经盘点通过的数据
            strSql.Append(" and  asm_c4_50 <>'' and");		
            // The excluded set is the union of assets lacking a '009002' or '009003' row and
            // assets lacking a '009002' or '009001' row, so an asset passes only when it has both
            // kinds. Example: rows coded '009001' and '009003' pass, as does a single '009002'
            // row; a lone '009001' or a lone '009003' does not.
            strSql.Append(" asm_c4_20 not in");
		
            //已经盘点的资产除开盘点通过的盘盈盘亏的资产
            strSql.Append("((select DISTINCT asm_c4_20 from asm_c4 where ");
            //已经盘点的资产除开盘点通过的盘盈盘亏的资产
            strSql.Append(" ASM_C4_20 not in (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  ");
            strSql.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30  ");
            strSql.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 ");
            strSql.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            strSql.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10=" + baseMeno1Sql).Append(" ))");
            strSql.Append(" union");
            strSql.Append(" (select DISTINCT asm_c4_20 from asm_c4 where");
            strSql.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4 ");
            strSql.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            strSql.Append(" WHERE  (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10=" + baseMeno1Sql).Append("))))");
           
             //未盘点的部分asm_c4内没有数据
            strSql.Append(" UNION (");
            // Third part: rows coded '009003' for assets with no '009002' or '009001' row; here
            // ASSETCODE comes from ASM_A1_20 through the join on ASM_A1_10 instead of ASM_C4_30,
            // and it is null when ASM_A1 has no such row.
            strSql.Append("SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            strSql.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            strSql.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,ASM_C4.ASM_C4_160 AS STATUSDESC,");
            strSql.Append(" ASM_C4.ASM_C4_230 AS ORIWORTH,  ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,  ASM_C4.ASM_C4_120 AS DEPTNAME,   0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,");
            strSql.Append(" ASM_C4.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,  ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, ");
            strSql.Append(" (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS, ");
            strSql.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME ");
            strSql.Append(" FROM ASM_C4 ");
            strSql.Append(" LEFT JOIN ASM_A1  ON ASM_A1.ASM_A1_10=ASM_C4_20  ");
            strSql.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            strSql.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            strSql.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            strSql.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30  ");
            strSql.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            strSql.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            strSql.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10=" + baseMeno1Sql);
            strSql.Append(" AND K.BAS_A1_30 ='009003' AND ");
            strSql.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4 ");
            strSql.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 ");
            strSql.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10  WHERE (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10=" + baseMeno1Sql);
            strSql.Append(")))");         

            strSql.Append(" F");
            // The outer filter keeps only assets that appear in asm_C4 under this scope and
            // satisfy whereStr, so whereStr narrows the final list without entering the three
            // parts.
            strSql.Append(" WHERE F.ASSETID IN (");
            strSql.Append("select asm_C4_20 as assetid from asm_C4");
            strSql.Append(" left join asm_b8 b on b.asm_b8_10=asm_C4_10");
            strSql.Append(" left join asm_r13 r on r.asm_r13_20=b.asm_b8_10");
            strSql.Append(" where asm_r13_10 =").Append(baseMeno1Sql);
            strSql.Append(" and " + _sqlWhere);
            strSql.Append(")");

             try
            {
                // Only the first table is used; an exception from the call or a DataSet with no
                // tables ends in the catch and gives null.
                ds = DataAccessor.ExecuteDataSet(strSql.ToString(), 3600, 3600);
                strSql.Remove(0, strSql.ToString().Length);
                dataTable = ds.Tables[0];
            }
            catch
            {
                dataTable = null;
            }

            return dataTable;
        }


        /// <summary>
        /// 通过id得到编号
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public string GetCodeById(string assetId)
        {
            // Returns the ASM_A1_20 code of the row whose ASM_A1_10 equals assetId and whose
            // asm_a1_70 is 0, or an empty string otherwise.
            string returnStr = string.Empty;

            long numericId;
            // Parsing first means only a number is placed in the SQL text, and input such as 'abc'
            // or '' returns an empty string without running a query.
            if (!long.TryParse(assetId, out numericId))
            {
                return returnStr;
            }

            string commandText = " select asm_a1_20 from asm_a1 where asm_a1_10= " + numericId + " and asm_a1_70=0 ";

            try
            {
                object o = DataAccessor.ExecuteScalar(commandText);
                // A missing row, a null value or an empty value all leave the empty string.
                if (o != null && o.ToString() != "")
                {
                    returnStr = o.ToString();
                }
              
            }
            catch (Exception)
            {
                returnStr = "";
            }


            return returnStr;

        }

        /// <summary>
        /// 验证选择中是否包含借用状态下的数据，也要不能选择含有出差、保养的数据
        /// </summary>
        /// <param name="htIds">选择的卡片及d8的id</param>
        /// <returns>返回的弹出框说明</returns>
        public string ValidateIsCanOperate(Hashtable htIds)
        {
            // Returns two lists of bracketed ids joined by '_': the first names entries with
            // '051001' in field 2 or 3, and the second names entries whose field 4 is not 1. A
            // null or empty table returns an empty string with no '_'.
            string strecode = string.Empty;


            StringBuilder strb1 = new StringBuilder();
            StringBuilder strb2 = new StringBuilder();

            if (htIds != null && htIds.Count > 0)
            {
                //验证借用情况
                string[] stringArray = null;
                string iAssetId;
                // Each value must be a comma-separated string with at least five fields: index 1
                // is the id shown, indexes 2 and 3 are compared with '051001', index 4 is an int
                // flag, and index 0 is not read. Fewer fields throw IndexOutOfRangeException,
                // which is not caught here.
                foreach (DictionaryEntry aHT in htIds)
                {                    
                    //验证是否存在借出状态的固定资产
                    stringArray = aHT.Value.ToString().Split(',');
                    iAssetId = stringArray[1].ToString();

                    if (stringArray[2].ToString().Equals("051001")
                        || stringArray[3].Equals("051001"))
                    {
                        // Ids are joined with '、', so matches 7 and 8 give '[7]、[8]'; Hashtable
                        // enumeration order is not defined, so the list order can differ from the
                        // order the entries were added.
                        strb1.Append((!string.IsNullOrEmpty(strb1.ToString())) ? "、[" + iAssetId + "]" : "[" + iAssetId + "]");
                    }

                    //为验证出差情况增加的查询
                    int genSign = string.IsNullOrEmpty(stringArray[4].ToString()) ? 0 : Convert.ToInt32(stringArray[4].ToString());
                    // An empty field 4 counts as 0 and so puts the id in the second list, while a
                    // non-numeric one throws FormatException; only exactly 1 keeps the id out.
                    if (genSign != 1)
                    {
                        strb2.Append((!string.IsNullOrEmpty(strb2.ToString())) ? "、[" + iAssetId + "]" : "[" + iAssetId + "]");
                    }
                }

                // Example: values 'a,7,051001,0,1' and 'b,8,0,0,0' give '[7]_[8]'; when one list
                // is empty, its side of '_' is empty, as in '_[8]'.
                strecode = strb1.ToString().Trim('、') + "_" + strb2.ToString().Trim('、');
            }

            strb1 = null;
            strb2 = null;


            return strecode;
          
        }

        /// <summary>
        /// 以固定的值为key到数据库中取最大值
        /// </summary>
        /// <param name="tmpType"></param>
        /// <returns></returns>
        public int GetMaxValueByBaseString(string tmpType)
        {
            // Same rule as GetMaxValueByDateTime expressed with instr: position 1 means the code
            // starts with tmpType, and position 0 for '-' means the code has no dash.
            int intValue = 0;
            string maxValue = string.Empty;

            try
            {

                object obj = DataAccessor.ExecuteScalar("select max(ASM_A1_20) from ASM_A1 where instr(asm_a1_20,'" + (tmpType ?? string.Empty).Replace("'", "''") + "')=1 and instr(asm_a1_20,'-')=0");
                maxValue = obj.ToString().Trim();
                // An empty value leaves 0 without reaching Substring, and a null one throws
                // earlier and also ends in 0; otherwise the tail is parsed, so a greatest code
                // 'XY0103' gives 103.
                if(maxValue!=null && !string.IsNullOrEmpty(maxValue))
                {
                    intValue = Convert.ToInt32(maxValue.Substring(maxValue.Length - 4, 4));
                }        
            }

            catch
            {
                intValue = 0;
            }

            return intValue;



        }


        #endregion
    }
}
