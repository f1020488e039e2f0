/*
 * Builds the data behind the asset screens: a stock listing, per-department and per-category
 * summaries of quantity, original value and net value, and newly generated asset codes. Each
 * summary is produced in three calls made in order: GetDeptDataTable or GetAssetDataTable runs a
 * hierarchical UNION query; GetDeptTotal or GetTotal sums the resulting rows into three formatted
 * strings; GetAllDeptData or GetAllData appends those strings as a "合计" row. Department and
 * category codes are strings made of 4-character segments, one segment per level. The code
 * generators read the largest existing code with a given prefix and add one to its trailing
 * serial. All database access goes through DataAccessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using Sys = Callemex.Message;
using System.Data.SqlClient;
using System.Data.OleDb;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.SysDictionary;
using System.Web;

//资产显示界面
namespace Callemex.Asm
{
    public partial class AssetASE : IAsset
    {
        /// <summary>
        /// Runs a fixed join of ASM_A1 against its lookup tables, then copies each result row into
        /// a new table shaped by initStockAstTbl. Every value is converted to a string, so a DBNull
        /// arrives as "". The caller's whereClause is appended as raw SQL text right after WHERE,
        /// so it must be a complete, non-empty predicate. Returns a new DataSet holding only the
        /// copied table.
        /// </summary>
        private DataSet getStockAsts(string whereClause)
        {
            DataSet ds;
            ds = new DataSet();
            DataTable dTable = new DataTable();

            // Columns must exist before NewRow is called below, because each new row takes its
            // schema from the table's columns at that moment.
            this.initStockAstTbl(ref  dTable);

            StringBuilder strSql = new StringBuilder();
            // The aliases chosen here are read back by name in the copy loop; DataRow lookup by
            // column name falls back to a case-insensitive match, so "ASSETID" finds the alias
            // assetId.
            strSql.Append(" SELECT ASM_A1_10 AS assetId,ASM_A1_20 AS assetCode,ASM_A1_50 AS assetName,B.BAS_A1_40 AS assetType,");
            strSql.Append("C.DIC_A4_40 AS category,D.DEPTNAME AS useDeptName,E.USERNAME AS useUserName,");
            strSql.Append("F.BAS_A1_40 AS assetstatus,G.DEPTNAME AS adminDeptName,M.BAS_A1_40 AS addMode, ");
            // CONVERT with style 120 into varchar(7) keeps only the year-month part (yyyy-mm) of
            // ASM_A1_200.
            strSql.Append("Q.BAS_A1_40 AS exitMode,CONVERT(varchar(7),ASM_A1_200,120) AS addnewDt,ASM_A1_220 AS serialNo, ");

            strSql.Append(" ASM_A1_270 AS assetOriWorth ");
            
            strSql.Append(" FROM ASM_A1  ");
            // Some of these joins (NU, EU, N, I, P) supply no selected column, but their aliases
            // can still be referenced by the caller's whereClause.
            strSql.Append(" LEFT JOIN BAS_A1 B ON ASM_A1_60 = B.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN DIC_A4 C ON ASM_A1_80 = C.DIC_A4_10 ");
            strSql.Append(" LEFT JOIN V_DEPT D ON ASM_A1_100 = D.DEPTID ");
            strSql.Append(" LEFT JOIN V_USER E ON ASM_A1_110 = E.USERID ");
            strSql.Append(" LEFT JOIN BAS_A1 F ON ASM_A1_120 = F.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN V_DEPT G ON ASM_A1_160 = G.DEPTID ");
            strSql.Append(" LEFT JOIN BAS_A1 M ON ASM_A1_170 = M.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1_180 = Q.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN V_USER NU ON ASM_A1_190 = NU.USERID ");
            strSql.Append("  LEFT JOIN V_USER EU ON ASM_A1_230 = EU.USERID ");
            strSql.Append(" LEFT JOIN BAS_A1 N ON ASM_A1_250 = N.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN DIC_A5 I ON ASM_A1_260 = I.DIC_A5_10  ");
            strSql.Append(" LEFT JOIN BAS_A1 P ON ASM_A1_360 = P.BAS_A1_30  ");

            // whereClause is inserted verbatim, so any aliases it uses must match the ones
            // declared in the joins above.
            strSql.Append(" WHERE ").Append(whereClause);

            DataSet queryDs = DataAccessor.ExecuteDataSet(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);

            DataTable pDTable = queryDs.Tables[0];
            DataRow pRow;
            DataRow cRow;

            int pCount = pDTable.Rows.Count;
            int i = 0;
            // Copies the rows one by one so the result always has exactly the columns defined in
            // initStockAstTbl, whatever extra columns the query returned.
            for (; i < pCount; i++)
            {
                pRow = pDTable.Rows[i];
                cRow = dTable.NewRow();
                cRow["assetId"] = pRow["ASSETID"].ToString();
                cRow["assetCode"] = pRow["ASSETCODE"].ToString();
                cRow["assetStatus"] = pRow["ASSETSTATUS"].ToString();
                cRow["assetName"] = pRow["ASSETNAME"].ToString();
                cRow["assetOriWorth"] = pRow["ASSETORIWORTH"].ToString();
                cRow["assetType"] = pRow["ASSETTYPE"].ToString();
                cRow["category"] = pRow["CATEGORY"].ToString();
                cRow["useDeptName"] = pRow["USEDEPTNAME"].ToString();
                cRow["useUserName"] = pRow["USEUSERNAME"].ToString();
                cRow["adminDeptName"] = pRow["ADMINDEPTNAME"].ToString();
                cRow["addMode"] = pRow["ADDMODE"].ToString();
                cRow["exitMode"] = pRow["EXITMODE"].ToString();
                cRow["addnewDt"] = pRow["ADDNEWDT"].ToString();
                cRow["serialNo"] = pRow["SERIALNO"].ToString();

                dTable.Rows.Add(cRow);
            }
            queryDs = null;
            strSql = null;
            ds.Tables.Add(dTable);
            return ds;
        }
        /// <summary>
        /// Defines the 14 string columns of the stock table; the names must match the keys written
        /// in getStockAsts. The table passed in must have no columns of these names yet, or Add
        /// throws.
        /// </summary>
        private void initStockAstTbl(ref DataTable dTable)//创建库存界面的表
        {
            dTable.Columns.Add("assetId", typeof(String));
            dTable.Columns.Add("assetCode", typeof(String));
            dTable.Columns.Add("assetStatus", typeof(String));
            dTable.Columns.Add("assetName", typeof(String));
            dTable.Columns.Add("assetOriWorth", typeof(String));
            dTable.Columns.Add("assetType", typeof(String));
            dTable.Columns.Add("category", typeof(String));
            dTable.Columns.Add("useDeptName", typeof(String));
            dTable.Columns.Add("useUserName", typeof(String));
            dTable.Columns.Add("adminDeptName", typeof(String));
            dTable.Columns.Add("addMode", typeof(String));
            dTable.Columns.Add("exitMode", typeof(String));
            dTable.Columns.Add("addnewDt", typeof(String));
            dTable.Columns.Add("serialNo", typeof(String));
        }

        /// <summary>
        /// Takes the longest SYS_A2_30 among rows with SYS_A2_70='0' and divides its length by 4
        /// (integer division in SQL) to get the deepest department level. For example, a longest
        /// code of 12 characters gives 3. If the query returns no value, or the value cannot be
        /// converted, the empty catch leaves the result at 0.
        /// </summary>
        public int GetMaxDeptLevel()
        {
            int maxlevel = 0;
            //获取部门最大级别
            string sql = "SELECT MAX(LEN(SYS_A2_30))/4 as MAXLEVEL FROM SYS_A2 WHERE SYS_A2_70='0' ";
            IDataReader dataReader = DataAccessor.ExecuteReader(sql);
            using (dataReader)
            {
                try
                {
                    if (dataReader.Read())
                    {
                        maxlevel = System.Convert.ToInt16(dataReader["MAXLEVEL"].ToString());
                    }
                }
                catch
                {
                }
            }
            sql = null;
            return maxlevel;
        }

        /// <summary>
        /// 获取部门表
        /// </summary>
        /// <param name="level">级数</param>
        /// <returns></returns>
        public DataTable GetDeptDataTable(string level)
        {
            // Builds an optional filter on the final department rows that keeps code lengths 4, 8,
            // …, 4×level. For example, level "2" gives " where  LEN(V2.SYS_A2_30)=4  or
            // LEN(V2.SYS_A2_30)=8". A null or empty level adds no filter, so every level is
            // returned. A non-numeric level throws from int.Parse.
            string whereClause = "";
            if (!string.IsNullOrEmpty(level))
            {
                whereClause += " where ";
                int levelCount = int.Parse(level);
                for (int i = 1; i <= levelCount; i++)
                {
                    if (i == 1)
                    {
                        whereClause += " LEN(V2.SYS_A2_30)=4 ";
                    }
                    else
                    {
                        whereClause = whereClause + " or LEN(V2.SYS_A2_30)=" + (4 * i).ToString();
                    }
                }
            }
            // Excludes assets whose ASM_A1_120 is '001005'. The text is added to every subquery,
            // so it must begin with " and".
            string strWhere = " and asm_a1_120 not in ('001005')";
            // For each prefix length 4, 8, 12 and 16, assets are grouped by their department's
            // code truncated to that length, so an ancestor's row accumulates all of its
            // descendants. The len(...)<>4/8/12 tests drop short codes that a longer LEFT leaves
            // unchanged, so a code is not grouped again at a deeper prefix. The first half covers
            // assets whose BAS_A1_80 (looked up through ASM_A1_250) is not '1', with values
            // multiplied by quantity ASM_A1_90. The second half covers '1', with values summed
            // directly. The outer query adds both halves per code. Only ASM_A1_70='0' assets
            // count.
            string strSql = "SELECT V3.DEPTCODE,V3.DEPTNAME,SUM(V3.COUNTS) AS COUNTS,SUM(V3.WORTH) AS WORTH, SUM(V3.NETWORTH) AS NETWORTH FROM( " +
                        "SELECT V1.DEPTCODE, V2.SYS_A2_20 AS DEPTNAME,V1.COUNTS,V1.WORTH,V1.NETWORTH " +
                              "FROM ( " +
	                           "select left(v.SYS_A2_30,4) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_90*a.asm_a1_270) as worth,sum(a.asm_a1_90*a.asm_a1_810) as networth from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (iif(IsNull(b.BAS_A1_80),'0',b.BAS_A1_80) <> '1') " + strWhere + " group by left(v.SYS_A2_30,4) " +
                            "union select left(v.SYS_A2_30,8) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_90*a.asm_a1_270) as worth,sum(a.asm_a1_90*a.asm_a1_810) as networth from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (iif(IsNull(b.BAS_A1_80),'0',b.BAS_A1_80) <> '1') and len(left(v.SYS_A2_30,8))<>4" + strWhere + " group by left(v.SYS_A2_30,8)  " +
                                "union select left(v.SYS_A2_30,12) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_90*a.asm_a1_270) as worth,sum(a.asm_a1_90*a.asm_a1_810) as networth from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (iif(IsNull(b.BAS_A1_80),'0',b.BAS_A1_80) <> '1')  and len(left(v.SYS_A2_30,12))<>4" + strWhere + " and len(left(v.SYS_A2_30,12))<>8 group by left(v.SYS_A2_30,12) " +
                           "union select left(v.SYS_A2_30,16) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_90*a.asm_a1_270) as worth,sum(a.asm_a1_90*a.asm_a1_810) as networth from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (iif(IsNull(b.BAS_A1_80),'0',b.BAS_A1_80) <> '1') and len(left(v.SYS_A2_30,16))<>4" + strWhere + " and len(left(v.SYS_A2_30,16))<>8 and len(left(v.SYS_A2_30,16))<>12 group by left(v.SYS_A2_30,16) " +
                           ") AS V1 LEFT JOIN SYS_A2 V2 ON V2.SYS_A2_30=V1.deptcode" + whereClause +

                        " UNION  " +
                            "SELECT V1.DEPTCODE, V2.SYS_A2_20 AS DEPTNAME,V1.COUNTS,V1.WORTH,V1.NETWORTH " +
                             "FROM( " +
                                "select left(v.SYS_A2_30,4) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_270) as worth,sum(a.asm_a1_810) as networth from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (iif(IsNull(b.BAS_A1_80),'0',b.BAS_A1_80) = '1')  " + strWhere + " group by left(v.SYS_A2_30,4) "+
                            "union select left(v.SYS_A2_30,8) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_270) as worth,sum(a.asm_a1_810) as networth from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (iif(IsNull(b.BAS_A1_80),'0',b.BAS_A1_80) = '1') and len(left(v.SYS_A2_30,8))<>4" + strWhere + " group by left(v.SYS_A2_30,8) " +
                                "union select left(SYS_A2_30,12) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_270) as worth,sum(a.asm_a1_810) as networth from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (iif(IsNull(b.BAS_A1_80),'0',b.BAS_A1_80) = '1')  and len(left(v.SYS_A2_30,12))<>4" + strWhere + " and len(left(v.SYS_A2_30,12))<>8 group by left(v.SYS_A2_30,12) " +
                           "union select left(v.SYS_A2_30,16) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_270) as worth,sum(a.asm_a1_810) as networth from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (iif(IsNull(b.BAS_A1_80),'0',b.BAS_A1_80) = '1') and len(left(v.SYS_A2_30,16))<>4" + strWhere + " and len(left(v.SYS_A2_30,16))<>8 and len(left(v.SYS_A2_30,16))<>12 group by left(v.SYS_A2_30,16) " +
                           ") AS V1 LEFT JOIN SYS_A2 V2 ON V2.SYS_A2_30=V1.DEPTCODE" + whereClause +
            " ) V3 GROUP BY V3.DEPTCODE,V3.DEPTNAME ORDER BY DEPTCODE";

            // COUNTS is typed int and the value columns are typed decimal; the Chinese captions
            // are display headers only and are not used for lookup.
            DataTable table = new DataTable();
            table.Columns.Add("ORDER", typeof(string));
            table.Columns.Add("DEPTCODE", typeof(string));
            table.Columns.Add("DEPTNAME", typeof(System.String));
            table.Columns.Add("COUNTS", typeof(int));
            table.Columns.Add("WORTH", typeof(decimal));
            table.Columns.Add("NETWORTH", typeof(decimal));

            table.Columns["ORDER"].Caption = "序号";
            table.Columns["DEPTCODE"].Caption = "部门编号";
            table.Columns["DEPTNAME"].Caption = "部门名称";
            table.Columns["COUNTS"].Caption = "数量";
            table.Columns["WORTH"].Caption = "原值";
            table.Columns["NETWORTH"].Caption = "净值";

            string worth = "0";
            string networth = "0";

            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql))
            {
                int orderId = 0;
                while (dataReader.Read())
                {
                    // Departments with no counted assets are skipped before orderId is
                    // incremented, so ORDER stays a gapless 1, 2, 3… over the rows actually added.
                    if (string.IsNullOrEmpty(dataReader["COUNTS"].ToString()) || dataReader["COUNTS"].ToString() == "0")
                    {
                        continue;
                    }
                    orderId++;
                    DataRow dr = table.NewRow();
                    dr["ORDER"] = orderId.ToString();
                    dr["DEPTCODE"] = dataReader["DEPTCODE"].ToString();
                    dr["DEPTNAME"] = dataReader["DEPTNAME"].ToString();
                    dr["COUNTS"] = dataReader["COUNTS"].ToString();
                    // An empty (DBNull) sum is replaced by "0" so that double.Parse below does not
                    // throw.
                    worth = string.Empty != dataReader["WORTH"].ToString() ? dataReader["WORTH"].ToString() : "0";
                    networth = string.Empty != dataReader["NETWORTH"].ToString() ? dataReader["NETWORTH"].ToString() : "0";
                    // "{0:n}" rounds to two decimals with group separators (1234.567 →
                    // "1,234.57"), and the decimal column then stores that rounded value.
                    dr["WORTH"] = string.Format("{0:n}", double.Parse(worth));
                    dr["NETWORTH"] = string.Format("{0:n}", double.Parse(networth));
                    table.Rows.Add(dr);
                }
            }

            return table;
        }
        /// <summary>
        /// Sums only rows whose DEPTCODE is 4 characters long, i.e. top-level departments. Each of
        /// those rows already includes all of its descendants, so adding deeper rows would count an
        /// asset once per level. Returns count, original value and net value, in that order, as
        /// "{0:n}" strings. An empty table yields three "0.00".
        /// </summary>
        public List<string> GetDeptTotal(DataTable dTable)
        {
            List<string> theList = new List<string>();
            double allcounts = 0;
            double allworth = 0;
            double allnetworth = 0;
            for (int i = 0; i < dTable.Rows.Count; i++)
            {
                DataRow dr = dTable.Rows[i];
                if (dr["DEPTCODE"].ToString().Length == 4)
                {
                    allcounts += double.Parse(dr["counts"].ToString());
                    allworth += double.Parse(dr["worth"].ToString());
                    allnetworth += double.Parse(dr["networth"].ToString());
                } 
            }
            theList.Add(string.Format("{0:n}", allcounts));
            theList.Add(string.Format("{0:n}", allworth));
            theList.Add(string.Format("{0:n}", allnetworth));
            return theList;
        }
        /// <summary>
        /// Appends a "合计" row to the same table and returns it, but only when the table has rows.
        /// The list must come from GetDeptTotal: index 0 is the count, 1 the original value, 2 the
        /// net value. The formatted count (e.g. "1,234.00") is parsed back, thousands separator
        /// included, and rounded to int for the COUNTS column.
        /// </summary>
        public DataTable GetAllDeptData(DataTable dTable, List<string> lstAllCountAndWorth)
        {
            if (dTable != null && dTable.Rows.Count > 0)
            {
                DataRow dr = dTable.NewRow();
                dr["order"] = "";
                dr["DEPTCODE"] = "";
                dr["DEPTNAME"] = "合计";

                dr["COUNTS"] = Convert.ToInt32(double.Parse(lstAllCountAndWorth[0]));
                dr["WORTH"] = lstAllCountAndWorth[1];
                dr["NETWORTH"] = lstAllCountAndWorth[2];
                dTable.Rows.Add(dr);
            }
            return dTable;
        }
        #region 快速查询
        /// <summary>
        /// Same 4-characters-per-level rule, applied to category codes DIC_A4_20 among rows with
        /// DIC_A4_110='0'. For example, a longest code of 16 gives 4. A null result leaves 0;
        /// conversion failures propagate to the caller.
        /// </summary>
        public int GetMaxCategoryGrade()
        {
            try
            {
                int maxLength = 0;
                string strSql = "select max(len(dic_a4_20)) from dic_a4 where dic_a4_110='0' ";

                object obj = DataAccessor.ExecuteScalar(strSql);
                if (null != obj)
                {
                    maxLength = Convert.ToInt16(obj.ToString()) / 4;
                }
                return maxLength;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取资产分类表
        /// </summary>
        public DataTable GetAssetDataTable(MsQuery msQuery)
        {
            // queryText holds extra predicates that contain the placeholders $$deptIds$$ and
            // $$assetTypeCode$$. Those placeholders are replaced by real column names, and the
            // text must start with " and" because it follows other predicates.
            string condition = msQuery.queryText;
            string keyCode = msQuery.baseMeno1;
            if (!string.IsNullOrEmpty(condition))
            {
                condition = condition.Replace("$$deptIds$$", "a.asm_a1_100");
                condition = condition.Replace("$$assetTypeCode$$", "a.asm_a1_60");
            }
            // Appended even when queryText is null or empty (null += string yields just the
            // string), so every subquery always filters by asm_a1_70 and the excluded status.
            condition += "  and asm_a1_70='0' and asm_a1_120 not in ('001005') ";
            // baseMeno1 is appended after the final join and filters category rows. Its
            // $$categoryCodeLength$$ placeholder becomes the length of the grouped code prefix,
            // which lets callers limit the levels shown.
            if (!string.IsNullOrEmpty(keyCode))
            {
                keyCode = keyCode.Replace("$$categoryCodeLength$$", "LEN(v1.dicsubcode)");
            }
            // Same two-half structure as the department report, but grouped on prefixes of
            // category code DIC_A4_20 and joined back to DIC_A4 for display code DIC_A4_30 and
            // name DIC_A4_40. iif(isnull(...)) turns missing sums into 0. The second half aliases
            // its net value as networth, yet the outer SUM(pnetworth) still works because a UNION
            // takes its column names from the first SELECT. Rows come out ordered by DIC_A4_10.
            string strSql = "SELECT V4.code,V4.name,SUM(V4.counts) as counts ,SUM(V4.worth) as worth,SUM(pnetworth) as networth FROM ( " +
               "SELECT d.dic_a4_10, d.dic_a4_30 as code,d.dic_a4_40 as name,iif(IsNull(v1.counts), 0, v1.counts) as counts, iif(isnull(v1.worth),0,v1.worth) as worth,iif(isnull(v1.pnetworth),0,v1.pnetworth) as pnetworth " +
                    "FROM  " +
                    "(select left(dic_a4_20,4) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_90*asm_a1_270) as worth,sum(asm_a1_90*asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where 1=1 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)<>1 " + condition + " group by left(dic_a4_20,4) " +
                    "union  select left(dic_a4_20,8) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_90*asm_a1_270) as worth,sum(asm_a1_90*asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,8))<>4 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)<>1" + condition + " group by left(dic_a4_20,8) " +
                    "union  select left(dic_a4_20,12) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_90*asm_a1_270) as worth,sum(asm_a1_90*asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,12))<>4 and len(left(dic_a4_20,12))<>8 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)<>1 " + condition + " group by left(dic_a4_20,12) " +
                    "union  select left(dic_a4_20,16) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_90*asm_a1_270) as worth,sum(asm_a1_90*asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,16))<>4 and len(left(dic_a4_20,16))<>8 and len(left(dic_a4_20,16))<>12 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)<>1 " + condition + " group by left(dic_a4_20,16)) as v1 " +
                  "LEFT JOIN DIC_A4 as D ON v1.dicsubcode=D.DIC_A4_20" + keyCode +
              " UNION  " +
                   "SELECT d.dic_a4_10, d.dic_a4_30 as code,d.dic_a4_40 as name,iif(isnull(v1.counts),0,v1.counts) as counts,iif(isnull(v1.worth),0,v1.worth) as worth,iif(isnull(v1.pnetworth),0,v1.pnetworth) as networth " +
                   "FROM (select left(dic_a4_20,4) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_270) as worth,sum(asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where 1=1 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)=1 " + condition + " group by left(dic_a4_20,4) " +
                          "union  select left(dic_a4_20,8) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_270) as worth,sum(asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,8))<>4 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)=1 " + condition + " group by left(dic_a4_20,8) " +
                          "union  select left(dic_a4_20,12) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_270) as worth,sum(asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,12))<>4 and len(left(dic_a4_20,12))<>8 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)=1 " + condition + " group by left(dic_a4_20,12) " +
                          "union  select left(dic_a4_20,16) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_270) as worth,sum(asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,16))<>4 and len(left(dic_a4_20,16))<>8 and len(left(dic_a4_20,16))<>12 and  iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)=1 " + condition + " group by left(dic_a4_20,16) " +
                          ") as v1 " +
                         "LEFT JOIN DIC_A4 as D ON v1.dicsubcode=D.DIC_A4_20" + keyCode +
                    ")  as V4 GROUP BY v4.dic_a4_10,V4.code,V4.name order by v4.dic_a4_10";
            DataTable table = new DataTable();
            table.Columns.Add("order", typeof(string));
            table.Columns.Add("code", typeof(string));
            table.Columns.Add("name", typeof(System.String));
            table.Columns.Add("counts", typeof(int));
            table.Columns.Add("worth", typeof(decimal));
            table.Columns.Add("networth", typeof(decimal));

            table.Columns["order"].Caption = "序号";
            table.Columns["code"].Caption = "资产分类编码";
            table.Columns["name"].Caption = "资产分类名称";
            table.Columns["counts"].Caption = "数量";
            table.Columns["worth"].Caption = "原值";
            table.Columns["networth"].Caption = "净值";

            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql))
            {
                int orderId = 0;
                while (dataReader.Read())
                {
                    // As in the department report, zero or empty counts are skipped before
                    // numbering, keeping "order" gapless.
                    if (string.IsNullOrEmpty(dataReader["counts"].ToString()) || dataReader["counts"].ToString() == "0")
                    {
                        continue;
                    }
                    DataRow dr = table.NewRow();

                    orderId++;
                    dr["order"] = orderId.ToString();

                    dr["code"] = dataReader["code"].ToString();
                    dr["name"] = dataReader["name"].ToString();
                    dr["counts"] = dataReader["counts"].ToString();
                    // No empty-string guard is needed here because the query already maps null
                    // sums to 0.
                    dr["worth"] = string.Format("{0:n}", double.Parse(dataReader["worth"].ToString()));
                    dr["networth"] = string.Format("{0:n}", double.Parse(dataReader["networth"].ToString()));
                    table.Rows.Add(dr);
                }
            }

            return table;
        }

        /// <summary>
        /// Sums every row whose code is non-empty, which leaves out a "合计" row appended by
        /// GetAllData, since that row's code is "". Returns count, original value and net value as
        /// "{0:n}" strings, in that order.
        /// </summary>
        public List<string> GetTotal(DataTable dTable)
        {
            List<string> theList = new List<string>();
            double allcounts = 0;
            double allworth = 0;
            double allnetworth = 0;
            for (int i = 0; i < dTable.Rows.Count; i++)
            {
                DataRow dr = dTable.Rows[i];
                if (dr["code"].ToString() != ""){
                    allcounts += double.Parse(dr["counts"].ToString());
                    allworth += double.Parse(dr["worth"].ToString());
                    allnetworth += double.Parse(dr["networth"].ToString());
                } 
            }
            theList.Add(string.Format("{0:n}", allcounts));
            theList.Add(string.Format("{0:n}", allworth));
            theList.Add(string.Format("{0:n}", allnetworth));
            return theList;
        }
        /// <summary>
        /// Category counterpart of GetAllDeptData: it appends a "合计" row to a non-empty table using
        /// the three strings from GetTotal, with the count parsed back and rounded to int.
        /// </summary>
        public DataTable GetAllData(DataTable dTable, List<string> lstAllCountAndWorth)
        {
            if (dTable != null && dTable.Rows.Count > 0)
            {
                DataRow dr = dTable.NewRow();
                dr["order"] = "";
                dr["code"] = "";
                dr["name"] = "合计";

                dr["counts"] = Convert.ToInt32(double.Parse(lstAllCountAndWorth[0]));
                dr["worth"] = lstAllCountAndWorth[1];
                dr["networth"] = lstAllCountAndWorth[2];
                dTable.Rows.Add(dr);
            }
            return dTable;
        }

        /// <summary>
        /// 根据日期生成资产编码
        /// </summary>
        /// <returns>资产编码</returns>
        public string CreatAssetCodeByDate()
        {
            string code = string.Empty;

            string prefix = DateTime.Now.ToString("yyyyMMdd");
            int code_int = 0;
            try
            {
                string sql = "select max(asm_a1_20) from asm_a1 where instr(asm_a1_20,'" + prefix + "')=1 and instr(asm_a1_20,'-')=0";
                string retStr = DataAccessor.ExecuteScalar(sql).ToString();//找到以当天起始的，且不正常级次的编码
                if (null != retStr)
                {
                    code_int = Convert.ToInt32(retStr.Substring(retStr.Length - 4, 4));//如果编码有，则把后四位编码转换为INT,作为流水码
                }
            }
            catch
            {

            }
            // The serial is zero-padded to at least four digits.
            code = prefix + string.Format("{0:0000}", code_int + 1);//流水码加一

            return code;
        }

        /// <summary>
        /// 根据资产分类编号生成资产编码
        /// </summary>
        /// <returns>资产编码</returns>
        public string CreatAssetCodeByCategoryCode(string categoryId)
        {
            string code = string.Empty;
            int code_int = 0;
            string tempCode = string.Empty;
            try
            {
                tempCode = DataAccessor.ExecuteScalar("SELECT DIC_A4_30 FROM DIC_A4 WHERE DIC_A4_10=" + categoryId).ToString();
                string sql = "select max(asm_a1_20) from asm_a1 where instr(asm_a1_20,'" + tempCode + "')=1 and instr(asm_a1_20,'-')=0 ";
                string retStr = DataAccessor.ExecuteScalar(sql).ToString();
                if (null != retStr)
                {
                    code_int = Convert.ToInt32(retStr.Substring(retStr.Length - 4, 4));
                }
            }
            catch
            {

            }
            code = tempCode + string.Format("{0:0000}", code_int + 1);

            return code;
        }

        /// <summary>
        /// 根据资产分类名称生成资产编码
        /// </summary>
        /// <returns>资产编码</returns>
        public string CreatAssetCodeByCategoryName(string categoryName)
        {
            string code = string.Empty;
            int code_int = 0;
            string tempCode = string.Empty;
            try
            {
                tempCode = DataAccessor.ExecuteScalar("SELECT TOP 1 DIC_A4_30 FROM DIC_A4 WHERE DIC_A4_110='0' AND DIC_A4_40='" + categoryName.Replace("'", "''") + "'").ToString();
                string sql = "select max(asm_a1_20) from asm_a1 where instr(asm_a1_20,'" + tempCode + "')=1 and instr(asm_a1_20,'-')=0 ";
                string retStr = DataAccessor.ExecuteScalar(sql).ToString();
                if (null != retStr)
                {
                    code_int = Convert.ToInt32(retStr.Substring(retStr.Length - 4, 4));
                }
            }
            catch
            {

            }
            code = tempCode + string.Format("{0:0000}", code_int + 1);

            return code;
        }

        /// <summary>
        /// 生成从从物品编码
        /// </summary>
        /// <returns>从属物资编码</returns>
        public string CreatSignAssetCode(string mainAstId)
        {
            string code = string.Empty;
            int code_int = 0;
            string assetCode = string.Empty;
            try
            {
                string sql = string.Empty;
                if (!string.IsNullOrEmpty(mainAstId))
                {
                    assetCode = DataAccessor.ExecuteScalar("SELECT ASM_A1_20 FROM ASM_A1 WHERE ASM_A1_10=" + mainAstId).ToString();
                    sql = "select max(asm_a1_20) from asm_a1 where instr(asm_a1_20,'" + assetCode + "-')=1 and instr(asm_a1_20,'-')>0";
                }
                string retStr = DataAccessor.ExecuteScalar(sql).ToString();
                if (null != retStr)
                {
                    // Only the last two characters are read, matching the two-digit format used
                    // when the code is built below.
                    code_int = Convert.ToInt32(retStr.Substring(retStr.Length - 2, 2));
                }
            }
            catch
            {

            }
            code = assetCode + "-" + string.Format("{0:00}", code_int + 1);

            return code;
        }

        /// <summary>
        /// Builds, but does not run, a SELECT over ASM_A1. Its columns are the dictionary entries
        /// returned for DIC_B1_100='1' and DIC_B1_20='ASM_A1'. assetId is placed inside IN (...),
        /// so it may be a single id or a comma-separated list. Only rows with asm_a1_70='0' are
        /// selected.
        /// </summary>
        public string GetAssetSQL(string assetId)
        {
            List<MsAssetDict> columnList = new List<MsAssetDict>();
            columnList = GetColumnsByWhereStr("DIC_B1_100='1' and DIC_B1_20='ASM_A1'");
            string strSql = BuilderSqlStringAllChinese(columnList, "ASM_A1");
            StringBuilder sb = new StringBuilder();

            //基础数据表获取
            sb.Append(strSql).Append(" where ASM_A1_10 in (" + assetId.ToString() + ") ").Append("and asm_a1_70='0'");

            return sb.ToString();
        }

        /// <summary>
        /// Turns each dictionary entry into a select item aliased by its chineseName. A relation
        /// entry instead selects relationTableByname.relationFieldName and adds a LEFT JOIN ending
        /// in ")". For each join, one "(" is placed before the base table name, giving the nested
        /// form "FROM ( (ASM_A1 LEFT JOIN T1 a ON …) LEFT JOIN T2 b ON …)". The count of "(" and
        /// ")" must therefore stay equal.
        /// </summary>
        public string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList, string tablename)
        {
            StringBuilder sbJoinTable = new StringBuilder();
            StringBuilder sbColumnName = new StringBuilder();
            string joinString = string.Empty;
            string strJoinTable = string.Empty;
            StringBuilder sbRelationTable = new StringBuilder();
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                if (msAssetDictList[i].isRelationTable != "1")
                {
                    // The alias is written unquoted, so each chineseName must be a valid bare
                    // identifier in the query.
                    joinString += msAssetDictList[i].columnName + " AS " + msAssetDictList[i].chineseName + ",";
                }

                if (msAssetDictList[i].isRelationTable == "1")
                {
                    joinString += msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].chineseName + ",";
                    // The ON clause qualifies the column with the entry's own tableName, so it
                    // must match the tablename passed in, or the name of the base table.
                    strJoinTable = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].tableName + "." + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + ") ";
                    sbJoinTable.Append(strJoinTable).Append(" ");
                    sbRelationTable.Append(" (");
                }
            }

            // Removes the comma left after the last select item.
            joinString = joinString.TrimEnd(',');
            sbColumnName.Append(" SELECT ").Append(joinString).Append(" FROM ").Append(sbRelationTable).Append(tablename);
            sbColumnName.Append(sbJoinTable.ToString()).Append(" ");
            sbRelationTable = null;
            sbJoinTable = null;
            return sbColumnName.ToString();
        }
        #endregion
    }
}
