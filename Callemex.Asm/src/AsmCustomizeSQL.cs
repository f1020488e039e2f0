/*
 * Implements IAsmCustomize with hand-built SQL run through DataAccessor. Several lookups read the
 * last four characters of an existing ASM_A1_20 asset code as a running number. Others map a type
 * code to its DIC_A4 name, read a code by id, check comma-packed asset selections, and export an
 * asset stock report as HTML table markup. The report path runs OutAstsExcel, which writes into
 * the caller's StringBuilder, through GetStockObject, which builds and runs one large union query.
 * No instance state is kept, so calls can come in any order. Text put into quoted SQL literals has
 * its single quotes doubled first, and most lookups turn any exception into 0 or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Message;
using System.Data;
using Callemex.Utils;
using System.Collections;
namespace Callemex.Asm
{
    /// <summary>
    /// Summary description for AsmCustomizeSQL
    /// </summary>
    public class AsmCustomizeSQL : IAsmCustomize
    {
        #region 取得资产编号最大值

        /// <summary>
        /// Returns today's running number, using the ASM_A1_20 read back with rows ordered by
        /// ASM_A1_10 descending. It counts only if its first eight characters equal today's date as
        /// yyyyMMdd, and then its last four characters are parsed. A code that starts with today's
        /// yyyyMMdd and ends in 0042 gives 42. A code from another day gives 0. No row, a code
        /// shorter than eight characters or a non-numeric tail also give 0, because every exception
        /// is caught.
        /// </summary>
        public int GetMaxValue()
        {
            int maxNum = 0;
            string maxAssets = string.Empty;
            string dtNow = string.Empty;
            dtNow = DateTime.Today.ToString("yyyy-MM-dd");
            object objMaxAsset;
            try
            {
                objMaxAsset = DataAccessor.ExecuteScalar("select ASM_A1_20 from ASM_A1 ORDER BY ASM_A1_10 DESC ");
                maxAssets = objMaxAsset.ToString().Trim();
                // Stripping the hyphens gives the date the same eight-character yyyyMMdd form as
                // the code's prefix.
                dtNow = dtNow.Replace("-", "");
                if (maxAssets.Substring(0, 8) == dtNow)
                {
                    maxNum = Convert.ToInt32(maxAssets.Substring(maxAssets.Length - 4, 4));
                }
                else
                {
                    maxNum = 0;
                }
            }
            catch
            {
                maxNum = 0;
            }
            return maxNum;
        }

        #endregion

        #region 根据资产类型编号得到已存在资产编号最大值

        /// <summary>
        /// Returns the last four characters, as a number, of the largest hyphen-free ASM_A1_20 that
        /// starts with tmpType; a null tmpType is taken as empty. The maximum compares text, so
        /// with ABC0099 and ABC0100 present it picks ABC0100 and returns 100. No match or an
        /// unparsable value ends in the catch and returns 0.
        /// </summary>
        public int GetMaxValueByDateTime(string tmpType)
        {
            int maxNum = 0;
            string maxAssets = string.Empty;
            try
            {
                // Appending % makes the LIKE a prefix match, and charindex('-')=0 leaves out every
                // code containing a hyphen.
                object objMaxAsset = DataAccessor.ExecuteScalar("select max(ASM_A1_20) from ASM_A1 where asm_a1_20 like '" + (tmpType ?? string.Empty).Replace("'", "''") + "%' and charindex('-',asm_a1_20)=0 ");
                maxAssets = objMaxAsset.ToString().Trim(); ;
                if (null != maxAssets)
                {
                    maxNum = Convert.ToInt32(maxAssets.Substring(maxAssets.Length - 4, 4));
                }
            }
            catch
            {
                maxNum = 0;
            }
            return maxNum;
        }

        #endregion

        #region 根据编号获取资产类别名称

        /// <summary>
        /// Reads DIC_A4_30 for the row whose DIC_A4_40 equals the trimmed code. A null assetType or
        /// any exception ends in the catch and yields an empty string.
        /// </summary>
        public string GetAssetsTypeNameByCode(string assetType)
        {
            string assetTypeName = string.Empty;
            try
            {
                object obj = DataAccessor.ExecuteScalar("select DIC_A4_30 from DIC_A4 where DIC_A4_40='" + assetType.Trim().Replace("'", "''") + "'");
                assetTypeName = obj.ToString();
            }
            catch
            {
                assetTypeName = "";
            }
            return assetTypeName;
        }

        #endregion

        #region 根据类型编号得到已存在资产编号最大值

        /// <summary>
        /// Parses the last four characters of the ASM_A1_20 read back for typeCode, with rows
        /// ordered by ASM_A1_10 descending. Unlike GetMaxValueByDateTime no % is added, so typeCode
        /// is the whole LIKE pattern and any wildcard must come with the argument. A null typeCode,
        /// no match, or a short or non-numeric code returns 0.
        /// </summary>
        public int GetMaxValueByTypeCode(string typeCode)
        {
            int maxNum = 0;
            string maxAssets = string.Empty;
            try
            {
                object objMaxAsset = DataAccessor.ExecuteScalar("select ASM_A1_20 from ASM_A1 where asm_a1_20 like '" + typeCode.Replace("'", "''") + "' ORDER BY ASM_A1_10 DESC ");
                maxAssets = objMaxAsset.ToString().Trim(); ;
                maxNum = Convert.ToInt32(maxAssets.Substring(maxAssets.Length - 4, 4));
            }
            catch
            {
                maxNum = 0;
            }
            return maxNum;
        }

        #endregion

        #region 报表导出
        /// <summary>
        /// Appends a header row of 21 column titles, then one row per record from GetStockObject
        /// with the same 21 columns in the same order, then closes table, body and html. Only the
        /// body onward is written here, so sb must already hold the opening html and any head
        /// section. The xl25 class is not defined in this method. whereStr goes to GetStockObject
        /// unchanged.
        /// </summary>
        public void OutAstsExcel(ref StringBuilder sb, MsQuery assetQuery, string whereStr)
        {
            sb.Append("<body link=blue vlink=purple>")
                .Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>资产编号</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>旧资产编号</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>资产名称</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>资产类别名称</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>资产分类名称</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>数量</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>计量单位</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>管理部门名称</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>使用人员</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>资产状态名称</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>规格型号</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>存放地点</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>原值</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>净值</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>供应商名称</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>资产盘点状态</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>使用年限</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>资产用途</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>品牌</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>生产厂家</td>")
            .Append(" <td class=xl25 style='border: 0.5pt solid'>购置日期</td>")
            .Append("</tr>\n");
            DataTable dt = GetStockObject(assetQuery, whereStr);
            // Cells read the query's column aliases by name, so renaming an alias in
            // GetStockObject needs the same change here.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sb.Append("<tr height=19 style='height:14.25pt'>");
                sb
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["ASSETCODE"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["ORIASSETCODE"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["ASSETNAME"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["ASSETTYPENAME"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["CATEGORYNAME"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["YPCOUNTS"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["UNITNAME"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["DEPTNAME"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["USERNAME"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["STATUSDESC"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["STANDARDNAME"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["PLACE"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["ORIWORTH"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["JINGVALUE"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["PROVIDERNAME"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["STKTYPEDESC"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["USEYEAR"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["USETU"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["PINPAI"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["FACTORYNAME"].ToString() + "</td>")
                .Append(" <td class=xl25 style='border: 0.5pt solid'>" + dt.Rows[i]["INSDT"].ToString() + "</td>");
                sb.Append("</tr>\n");
            } 
            sb.Append("</table>")
                .Append("</body>")
                .Append("</html>\n");
        }

        #region 报表获取资产数据
        /// <summary>
        /// Unions three SELECTs over ASM_C4 and returns the first result table, or null when
        /// anything throws. Every branch keeps only rows whose ASM_C4_10 has an ASM_B8 row and an
        /// ASM_R13 link with asm_r13_10 equal to msQuery.baseMeno1. Each branch decodes codes
        /// through aliased joins on BAS_A1. The branches split assets by the stock-type codes in
        /// ASM_C4_360: 009001 rows in the first, assets meeting two combined code tests in the
        /// second, and 009003 rows in the third.
        /// </summary>
        private DataTable GetStockObject(MsQuery msQuery, string whereStr)
        {
            DataTable retDataTable = new DataTable();
            DataSet assetsDs = new DataSet();
            // Starting from 1=1 lets the optional whereStr be joined with AND whether or not it is
            // empty.
            string whereString = " 1=1 ";
            // baseMeno1 becomes one quoted literal, with null taken as empty and single quotes
            // doubled. The same literal is reused in every branch and subquery below.
            string baseMeno1Sql = "'" + (msQuery.baseMeno1 ?? string.Empty).Replace("'", "''") + "'";
            if (!string.IsNullOrEmpty(whereStr))
            {
                whereString += " AND " + whereStr;
            }
            StringBuilder sbSQl = new StringBuilder();
            // UNION together with the outer DISTINCT drops rows identical in every column. The
            // derived table is aliased F at the end.
            sbSQl.Append(" SELECT distinct * FROM (");

            // First branch: rows coded 009001, only for assets with no 009002 or 009003 row under
            // the same baseMeno1. Counts read nulls as 0, and DIFFCOUNTS is ASM_C4_340 minus
            // ASM_C4_100, so 3 and null give 3.
            sbSQl.Append(" (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,")
                .Append(" ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,  ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,")
                .Append(" B.BAS_A1_40 AS ISPRINT, D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,E.BAS_A1_40 AS UNITNAME,")
                .Append(" ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,")
                .Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,   ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,")
                .Append(" ASM_C4.ASM_C4_120 AS DEPTNAME,  0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM, ASM_C4.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,")
                .Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS,")
                .Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME ")
                .Append(" FROM ASM_C4")
                .Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240")
                .Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ")
                .Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ")
                .Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ")
                .Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30")
                .Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ")
                .Append(" left join asm_r13 on asm_r13_20=asm_b8.asm_b8_10")
                .Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10=").Append(baseMeno1Sql)
                .Append(" AND  K.BAS_A1_30='009001'  and ASM_C4_20 not in ")
                .Append(" (SELECT DISTINCT ASM_C4_20  FROM ASM_C4 LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30    INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ")
                .Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10=").Append(baseMeno1Sql).Append("))");

            // Second branch: asm_c4_20 NOT IN (A UNION B), where A holds assets lacking a 009002
            // or 009003 row and B holds assets lacking a 009002 or 009001 row. An asset passes
            // only when it is in neither, for example with a 009002 row, or with both a 009001 and
            // a 009003 row. Its stock type, description and counts are fixed literals (009002, the
            // literal text, 1, 1, 0), and rows with an empty or null asm_c4_50 are left out.
            sbSQl.Append(" UNION (")
                .Append(" SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,")
                .Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,")
                .Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT,  ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,   ASM_C4.ASM_C4_150 AS STATUS,")
                .Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,    ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,   ASM_C4.ASM_C4_120 AS DEPTNAME,")
                .Append(" 0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,  '009002' AS STOCKTYPE,'已盘' AS STKTYPEDESC,   '' AS STOCKDT, '' AS STOCKMEMO,  1 AS YPCOUNTS,1 AS SPCOUNTS,   0 AS DIFFCOUNTS, ")
                .Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME ")
                .Append(" FROM ASM_C4")
                .Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ")
                .Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ")
                .Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ")
                .Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ")
                .Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ")
                .Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ")
                .Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10")
                .Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10  and asm_r13_10=").Append(baseMeno1Sql)
                .Append(" and  asm_c4_50 <>'' and")
                .Append(" asm_c4_20 not in")
                .Append("((select DISTINCT asm_c4_20 from asm_c4 where ")
                .Append(" ASM_C4_20 not in (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  ")
                .Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30  ")
                .Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 ")
                .Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ")
                .Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10=").Append(baseMeno1Sql).Append(" ))")
                .Append(" union")
                .Append(" (select DISTINCT asm_c4_20 from asm_c4 where")
                .Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4 ")
                .Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ")
                .Append(" WHERE  (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10=").Append(baseMeno1Sql).Append("))))");

            // Third branch: rows coded 009003 for assets with no 009002 or 009001 row. It alone
            // takes ASSETCODE from ASM_A1.ASM_A1_20, joined on ASM_A1_10 = ASM_C4_20, instead of
            // ASM_C4_30, so ASSETCODE is null when no ASM_A1 row matches.
            sbSQl.Append(" UNION (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,")
                .Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,")
                .Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,ASM_C4.ASM_C4_160 AS STATUSDESC,")
                .Append(" ASM_C4.ASM_C4_230 AS ORIWORTH,  ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,  ASM_C4.ASM_C4_120 AS DEPTNAME,   0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,")
                .Append(" ASM_C4.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,  ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, ")
                .Append(" (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS, ")
                .Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME ")
                .Append(" FROM ASM_C4 ")
                .Append(" LEFT JOIN ASM_A1  ON ASM_A1.ASM_A1_10=ASM_C4_20  ")
                .Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ")
                .Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ")
                .Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ")
                .Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30  ")
                .Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ")
                .Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ")
                .Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ")
                .Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10=").Append(baseMeno1Sql)
                .Append(" AND K.BAS_A1_30 ='009003' AND ")
                .Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4 ")
                .Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 ")
                .Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10  WHERE (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10=").Append(baseMeno1Sql).Append("))")
                .Append(") F");
            // The caller's filter applies only here, in a subquery over asm_C4 joined to asm_b8 as
            // b and asm_r13 as r. whereStr must therefore name those tables' columns and aliases,
            // not F's. An asset qualifies when any of its ASM_C4 rows under baseMeno1 passes the
            // filter.
            sbSQl.Append(" WHERE F.ASSETID IN (");
            sbSQl.Append("select asm_C4_20 as assetid from asm_C4");
            sbSQl.Append(" left join asm_b8 b on b.asm_b8_10=asm_C4_10");
            sbSQl.Append(" left join asm_r13 r on r.asm_r13_20=b.asm_b8_10");
            sbSQl.Append(" where asm_r13_10 =").Append(baseMeno1Sql);
            sbSQl.Append(" and " + whereString);
            sbSQl.Append(")");
            try
            {
                assetsDs = DataAccessor.ExecuteDataSet(sbSQl.ToString(), 3600, 3600);
                sbSQl.Remove(0, sbSQl.ToString().Length);
                retDataTable = assetsDs.Tables[0];
            }
            catch
            {
                retDataTable = null;
            }
            return retDataTable;
        }
        #endregion
        #endregion

        #region 根据ID获取编号

        /// <summary>
        /// Returns asm_a1_20 for the ASM_A1 row with id assetId and asm_a1_70 equal to 0. No such
        /// row, an empty code, a null assetId or a database error all give an empty string.
        /// </summary>
        public string GetCodeById(string assetId)
        {
            string assetsCode = string.Empty;
            try
            {
                object result = DataAccessor.ExecuteScalar("select asm_a1_20 from asm_a1 where asm_a1_10='" + assetId.Replace("'", "''") + "' and asm_a1_70=0 ");
                if (result != null && result.ToString() != "")
                {
                    assetsCode = result.ToString();
                }
            }
            catch (Exception)
            {
                assetsCode = "";
            }
            return assetsCode;
        }
        #endregion

        #region 资产是否能够被处理验证
        /// <summary>
        /// 资产是否能够被处理验证
        /// </summary>
        /// <param name="htIds"></param>
        /// <returns></returns>
        public string ValidateIsCanOperate(Hashtable htIds)
        {
            // Each htIds value must be a comma-separated string of at least five fields: field 1
            // is the name, fields 2 and 3 are compared with 051001, and field 4 is an integer flag
            // where empty counts as 0. Names with 051001 in field 2 or 3 go to the first list, and
            // names whose flag is not 1 go to the second. The result joins both lists with an
            // underscore, each name bracketed and separated by 、. Entries x,A,051001,0,1 and
            // y,B,0,0,0 give [A]_[B]. A null or empty table gives an empty string.
            string errMessage = string.Empty;
            StringBuilder sbErr = new StringBuilder();
            StringBuilder sbRepErr = new StringBuilder();
            if (htIds != null && htIds.Count > 0)
            {
                string[] tmpAssetInfo = null;
                string tmpAssetName = string.Empty;
                int tmpIsOper = 0;
                // Keys are not read, and Hashtable has no defined enumeration order, so names need
                // not appear in insertion order. Fewer than five fields throws
                // IndexOutOfRangeException and a non-numeric flag throws FormatException; neither
                // is caught here.
                foreach (DictionaryEntry dete in htIds)
                {
                    string tmpSelVal = dete.Value.ToString();
                    tmpAssetInfo = tmpSelVal.Split(',');
                    tmpAssetName = tmpAssetInfo[1].ToString();
                    if (tmpAssetInfo[2].ToString().Equals("051001") || tmpAssetInfo[3].Equals("051001"))
                    {
                        if (!string.IsNullOrEmpty(sbErr.ToString()))
                        {
                            sbErr.Append("、[" + tmpAssetName + "]");
                        }
                        else
                        {
                            sbErr.Append("[" + tmpAssetName + "]");
                        }
                    }

                    tmpIsOper = string.IsNullOrEmpty(tmpAssetInfo[4].ToString()) ? 0 : Convert.ToInt32(tmpAssetInfo[4].ToString());
                    if (tmpIsOper != 1)
                    {
                        if (!string.IsNullOrEmpty(sbRepErr.ToString()))
                        {
                            sbRepErr.Append("、[" + tmpAssetName + "]");
                        }
                        else
                        {
                            sbRepErr.Append("[" + tmpAssetName + "]");
                        }
                    }
                }
                // With no hits in either list the result is just the underscore, so a non-empty
                // return does not by itself mean an asset was flagged.
                errMessage = sbErr.ToString().Trim('、') + "_" + sbRepErr.ToString().Trim('、');
            }
            sbErr = null;
            sbRepErr = null;
            return errMessage;
        }
        #endregion

        #region 根据资产类型基础编号得到已存在资产编号最大值

        /// <summary>
        /// Works like GetMaxValueByDateTime, but tests the prefix with charindex(tmpType,
        /// asm_a1_20)=1, which compares tmpType as literal text, so % and _ are not wildcards. The
        /// largest hyphen-free code by text supplies the last four characters. No match, an empty
        /// result or a parse failure returns 0.
        /// </summary>
        public int GetMaxValueByBaseString(string tmpType)
        {
            int maxNum = 0;
            string maxAssets = string.Empty;
            try
            {
                object objMaxAsset = DataAccessor.ExecuteScalar("select max(ASM_A1_20) from ASM_A1 where charindex('" + (tmpType ?? string.Empty).Replace("'", "''") + "',asm_a1_20)=1 and charindex('-',asm_a1_20)=0");
                maxAssets = objMaxAsset.ToString().Trim(); ;
                if (maxAssets != null && !string.IsNullOrEmpty(maxAssets))
                {
                    maxNum = Convert.ToInt32(maxAssets.Substring(maxAssets.Length - 4, 4));
                }
            }
            catch
            {
                maxNum = 0;
            }
            return maxNum;
        }

        #endregion  
    }
}
