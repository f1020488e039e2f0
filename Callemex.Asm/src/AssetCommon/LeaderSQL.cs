/*
 * Builds and runs SQL Server queries on the asset table asm_a1 and the category dictionary dic_a4
 * to list assets, total them by category, and look up categories and departments. Category codes
 * in DIC_A4_20 are hierarchical, with each level adding four characters, so parent/child tests are
 * prefix matches through LIKE 'code%' or SUBSTRING(code,0,n+1). The listing and summary methods
 * read the logged-in user from the HTTP session and append the data-right condition from
 * SysRightInterface. GetCategorySumByDeptId runs three per-level category queries and one asset
 * query, then totals assets in memory through sum into a flat id/parentId tree table. Values go
 * through SqlText, SqlNumber or SqlNumberList before being placed in SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using System.Text;
using Callemex.Asm.Message;
using System.Web;

namespace Callemex.Asm.AssetCommon
{
    public class LeaderSQL : ILeader
    {

        #region ILeader 成员

        /// <summary>
        /// Returns asset rows with state, department and category columns, filtered by
        /// msQuery.queryText plus category, department, state and data-right conditions. queryText
        /// is placed straight after WHERE and every added clause begins with " and", so queryText
        /// must be a complete predicate that those clauses can follow.
        /// </summary>
        public DataSet GetAssetInfoList(MsQuery msQuery)
        {
            string sb = msQuery.queryText;
            string sb2 = "";
            // baseMeno1 carries comma-separated category ids and baseMeno2 comma-separated
            // department ids; an empty value skips that filter.
            string categoryIds = msQuery.baseMeno1;
            string deps = msQuery.baseMeno2;
            if (!String.IsNullOrEmpty(categoryIds))
            {
                // Example: categoryIds "3, 7" appends " and asm_a1_80 IN (3,7)"; a non-numeric
                // entry becomes NULL in the list.
                sb = sb + " and asm_a1_80 IN (" + SqlNumberList(categoryIds) + ")";
            }
            List<string> depLayCodes = new List<string>();
            if (!String.IsNullOrEmpty(deps))
            {
                // Department ids are first turned into their deptCode values so the filter below
                // can also match descendant departments by code prefix.
                sb2 = "select deptCode from V_DEPT where deptid in (" + SqlNumberList(deps) + ")";
                using (IDataReader reader = DataAccessor.ExecuteReader(sb2.ToString()))
                {
                    while (reader.Read())
                    {
                        depLayCodes.Add(reader["deptCode"].ToString());
                    }
                }
                // Builds one parenthesized OR group of prefix matches: codes "01" and "0203" give
                // " and (d.deptcode like '01%' or d.deptcode like '0203%')". With one code, the
                // opening and closing parentheses are added in the same pass; with no codes found,
                // nothing is appended.
                for (int i = 0; i < depLayCodes.Count; i++)
                {
                    if (i == 0)
                    {
                        sb = sb + " and (d.deptcode like '" + SqlText(depLayCodes[i]) + "%'";
                    }
                    else
                    {
                        sb = sb + " or d.deptcode like '" + SqlText(depLayCodes[i]) + "%'";
                    }
                    if (i == depLayCodes.Count - 1)
                    {
                        sb = sb + ")";
                    }
                }

            }
            // Placeholders let queryText name fields abstractly, and each one is swapped for its
            // column or expression. This runs after the category and department clauses, which
            // hold no placeholders.
            if (!string.IsNullOrEmpty(sb))
            {
                sb = sb.Replace("$$categoryIds$$", "asm_a1_80");
                // Becomes asm_a1_850 minus asm_a1_860, the same expression the SELECT returns as
                // lastdepTime.
                sb = sb.Replace("$$depLastMounth$$", "(asm_a1_850-asm_a1_860)");
                sb = sb.Replace("$$oriWorth$$", "asm_a1_270");
                sb = sb.Replace("$$stateCode$$", "asm_a1_120");

            }
            // Assets whose asm_a1_120 is '001005' are always left out of this list.
            sb = sb + " AND ASM_A1_120 NOT IN ('001005') ";
            SysRightInterface rightInterface = new SysRightInterface();
            // Needs a live HTTP request whose session holds a LoginUser under "LogUserInfo";
            // outside a request HttpContext.Current is null and this line throws.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // The returned string chooses the filter. "admin" adds only ASM_A1_70='0'. Any other
            // non-empty value is appended as an extra SQL condition after it. An empty result adds
            // ASM_A1_10 = 0, which limits rows to those whose asset id is 0.
            string right = rightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1");
            if (!String.IsNullOrEmpty(right))
            {
                if (right == "admin")
                {
                    sb = sb + " AND ASM_A1_70='0'";
                }
                else
                {
                    sb = sb + " AND ASM_A1_70='0' and " + right;
                }
            }
            else
            {
                sb = sb + " AND ASM_A1_10 = 0";
            }

            // The accumulated filter follows "where" directly. Left joins supply the state name
            // (bas_a1), the department name (sys_a2), the department code (V_DEPT, alias d, which
            // the deptcode filter uses) and the category (dic_a4).
            sb2 = "select asm_a1_10 as assetId,asm_a1_50 as name,asm_a1_90 as count,b1.bas_a1_40 as state,asm_a1_210 as guige,asm_a1_270 as oriWorth, asm_a1_860 as depTime,asm_a1_810 as networth,d.deptcode,asm_a1_290 as buyDate,asm_a1_640 as str14 ,asm_a1_120 as statecode,asm_a1_80 as categoryId, (asm_a1_850-asm_a1_860) as lastdepTime,s.sys_a2_20 as deptname from asm_a1 left join bas_a1 b1 on b1.bas_a1_30=asm_a1_120 left join sys_a2 S  on s.sys_a2_10=asm_a1_100  left join V_DEPT d on d.deptid=asm_a1_100 left join dic_a4 d4 on d4.dic_a4_10=asm_a1_80 where" + sb;
            DataSet dt = DataAccessor.ExecuteDataSet(sb2);

            return dt;
        }

        /// <summary>
        /// Totals quantity, original value and net value per category one level below upLayCode, or
        /// per top-level category when upLayCode is empty, within the user's data right. Grouping
        /// takes the first len characters of the category code: len is 4, or upLayCode.Length + 4.
        /// Example: upLayCode "0001" gives len 8, so assets under "00010002" and "000100020005"
        /// both roll up into "00010002".
        /// </summary>
        public DataTable GetAssetSummaryInfo(string upLayCode, MsQuery msQuery)
        {
            #region 查询条件
            string condition = "";
            int len = 4;
            if (!string.IsNullOrEmpty(upLayCode))
            {
                int ordlen = upLayCode.Length;
                len = upLayCode.Length + 4;
                // In SQL Server, SUBSTRING with start 0 and length ordlen+1 yields the first
                // ordlen characters. This makes a prefix match on upLayCode that leaves out the
                // category equal to upLayCode itself.
                condition = " and substring(d.dic_a4_20,0," + (ordlen + 1) + ")='" + SqlText(upLayCode) + "' and d.dic_a4_20<>'" + SqlText(upLayCode) + "'";
            }
            #endregion
            #region  4//查看本人的或者某个部门的资产（有权限的统计）
            SysRightInterface rightInterface = new SysRightInterface();
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // Same data-right rule as GetAssetInfoList, gathered into condition so both halves of
            // the UNION below receive it.
            string right = rightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1");
            if (!String.IsNullOrEmpty(right))
            {
                if (right == "admin")
                {
                    condition = condition + " AND ASM_A1_70='0'";
                }
                else
                {
                    condition = condition + " AND ASM_A1_70='0' and " + right;
                }
            }
            else
            {
                condition = condition + " AND ASM_A1_10 = 0";
            }
            #endregion
            #region sql
            StringBuilder sqlBuilder = new StringBuilder();
            // The inner query splits assets by bas_a1_80 of the bas_a1 row joined on ASM_A1_250.
            // Where it is not 1 (null counts as 0), worth and net worth are asm_a1_270 and
            // asm_a1_810 multiplied by quantity asm_a1_90; where it is 1, those values are summed
            // as stored. The outer query re-sums both halves per cateLayCode, takes the name and
            // order number from the DIC_A4 row with exactly that code, and orders by that number.
            sqlBuilder.Append("SELECT D.DIC_A4_60 ORDERNUM, V1.cateLayCode, sum(V1.counts) counts,sum(V1.worth) worth,sum(V1.networth) netWorth, D.DIC_A4_40 cateName ");
            sqlBuilder.Append("FROM (select substring(d.dic_a4_20,0," + (len + 1) + ") cateLayCode, sum(a1.asm_a1_90) as counts,sum(a1.asm_a1_90*a1.asm_a1_270) as worth,sum(a1.asm_a1_90*a1.asm_a1_810) netWorth from asm_a1 a1 left join dic_a4 d on a1.asm_a1_80=d.dic_a4_10 left join bas_a1 b1 on a1.ASM_A1_250=b1.bas_a1_30 where isnull(b1.bas_a1_80,0)<>1 " + condition + " group by " +
                    "substring(d.dic_a4_20,0," + (len + 1) + ") " +
                    "UNION " +
                    "select substring(d.dic_a4_20,0," + (len + 1) + ") cateLayCode, sum(a1.asm_a1_90) as counts,sum(a1.asm_a1_270) as worth,sum(a1.asm_a1_810) netWorth from asm_a1 a1 left join dic_a4 d on a1.asm_a1_80=d.dic_a4_10 left join bas_a1 b1 on a1.ASM_A1_250=b1.bas_a1_30   where isnull(b1.bas_a1_80,0)=1 " + condition + " group by " +
                    " substring(d.dic_a4_20,0," + (len + 1) + "))" +
                    " V1 " +
                    " LEFT JOIN DIC_A4 D ON D.DIC_A4_20=V1.cateLayCode " +
                    " Group by V1.cateLayCode,D.DIC_A4_40,D.DIC_A4_60" +
                    " ORDER BY D.DIC_A4_60");
            string sql = sqlBuilder.ToString();
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            #endregion

            // Returns only the first table, with columns ORDERNUM, cateLayCode, counts, worth,
            // netWorth and cateName.
            return ds.Tables[0];
        }


        /// <summary>
        /// True when at least one asset belongs to a category strictly below upLayCode, matched by
        /// the prefix LIKE 'upLayCode%' while leaving out the code itself. An empty or null
        /// upLayCode becomes the pattern '%' and so counts assets in any category with a non-empty
        /// code.
        /// </summary>
        public bool IsHasChildCateAst(string upLayCode)
        {
            bool isHas = false;
            int count = 0;
            string sql = "select count(*) from asm_a1 left join dic_a4 d on dic_a4_10=asm_a1_80 where dic_a4_20 like '" + SqlText(upLayCode) + "%' and dic_a4_20<>'" + SqlText(upLayCode) + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql.ToString()))
            {
                if (reader.Read())
                {
                    // count(*) always returns one row, so count holds the number of matching
                    // assets.
                    count = int.Parse(reader[0].ToString());
                }
            }
            if (count > 0)
            {
                isHas = true;
            }
            else
            {
                isHas = false;
            }

            return isHas;
        }

        /// <summary>
        /// Returns the dic_a4 id for an exact category code, or an empty string when no category
        /// has that code.
        /// </summary>
        public string GetCateIdByCode(string cateCode)
        {
            string cateId = "";
            string sql = "select dic_a4_10 from dic_a4 where dic_a4_20='" + SqlText(cateCode) + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql.ToString()))
            {
                if (reader.Read())
                {
                    cateId = reader[0].ToString();
                }
            }

            return cateId;
        }

        /// <summary>
        /// 统计资产情况
        /// </summary>
        public DataTable GetCategorySumByDeptId(string deptId)
        {
            // Builds a three-level category tree for one department's in-use assets (ASM_A1_70 =
            // 0, state not '001005'). The level lists come from getFirstData, getSecondData and
            // getThirdData, and every total comes from the in-memory asset list through sum, so
            // the database is queried four times however many categories exist.
            DataTable newTable = new DataTable();

            // An empty or null deptId returns null rather than an empty table.
            if (string.IsNullOrEmpty(deptId))
                return null;

            // The columns must exist before NewRow is called below.
            initRetInfoTable(ref newTable);

            DataRow newRow = null;

            ///第一层:查询有资产的分类
            DataSet ds_first = getFirstData(deptId);
            ///第二层:查询有资产的分类
            DataSet ds_second = getSecondData(deptId);
            ///第三层:查询有资产的分类
            DataSet ds_third = getThirdData(deptId);

            //查询出该部门所有在用资产
            DataSet ds_data = getDateByDeptId(deptId);



            // These hold the current level-one and level-two code and id. The code is the prefix
            // for the next level's sum, and the id is the parentId of that level's rows.
            string first = string.Empty;
            string firstId = string.Empty;

            string second = string.Empty;
            string secondId = string.Empty;

            if (ds_first != null && ds_first.Tables.Count > 0)
            {
                foreach (DataRow firstRow in ds_first.Tables[0].Rows)
                {
                    if (ds_data != null && ds_data.Tables.Count > 0)
                    {
                        double quantity = 0;
                        double assetOriWorth = 0;
                        double netWorth = 0;

                        first = firstRow["DIC_A4_20"].ToString();
                        firstId = firstRow["DIC_A4_10"].ToString();

                        // Example: with first "0001" and assets coded "00010002" (quantity 2,
                        // original value 100) and "000100020003" (quantity 1, original value 50),
                        // sum yields quantity 3 and original value 150.
                        sum(ds_data, "", first, ref quantity, ref assetOriWorth, ref netWorth);

                        // A category whose quantity, original value and net value all total zero
                        // is left out together with its whole subtree, because continue skips the
                        // inner loops.
                        if (quantity == 0 && assetOriWorth == 0 && netWorth == 0)
                        {
                            continue;
                        }

                        //第一层
                        newRow = newTable.NewRow();
                        // "Id" resolves to the column created as "id" because DataTable column
                        // lookup falls back to a case-insensitive match. Level-one rows carry
                        // parentId "0" as the root marker.
                        newRow["Id"] = firstRow["DIC_A4_10"].ToString();
                        newRow["parentId"] = "0";
                        newRow["资产分类"] = firstRow["DIC_A4_40"].ToString();
                        newRow["数量"] = quantity;
                        newRow["原值"] = assetOriWorth;
                        newRow["净值"] = netWorth;
                        // The row from NewRow is never added itself; addNewRow copies its values
                        // into a fresh row and adds that one.
                        addNewRow(ref newTable, newRow);


                        // Every level-two category is tried under each level-one category. Passing
                        // first as pcode makes sum count only assets under both codes, so
                        // level-two codes that belong to another parent total zero and are
                        // skipped.
                        foreach (DataRow secondRow in ds_second.Tables[0].Rows)
                        {

                            quantity = 0;
                            assetOriWorth = 0;
                            netWorth = 0;

                            second = secondRow["DIC_A4_20"].ToString();
                            secondId = secondRow["DIC_A4_10"].ToString();

                            sum(ds_data, first, secondRow["DIC_A4_20"].ToString(), ref quantity, ref assetOriWorth, ref netWorth);

                            if (quantity == 0 && assetOriWorth == 0 && netWorth == 0)
                            {
                                continue;
                            }


                            //第二层
                            newRow = newTable.NewRow();
                            newRow["Id"] = secondRow["DIC_A4_10"].ToString();
                            newRow["parentId"] = firstId;
                            newRow["资产分类"] = secondRow["DIC_A4_40"].ToString();
                            newRow["数量"] = quantity;
                            newRow["原值"] = assetOriWorth;
                            newRow["净值"] = netWorth;
                            addNewRow(ref newTable, newRow);


                            // Same pattern one level deeper, with second as the prefix and
                            // secondId as the parent. Each level-three row follows its parent, so
                            // the table is in depth-first order.
                            foreach (DataRow thirdRow in ds_third.Tables[0].Rows)
                            {
                                quantity = 0;
                                assetOriWorth = 0;
                                netWorth = 0;

                                sum(ds_data, second, thirdRow["DIC_A4_20"].ToString(), ref quantity, ref assetOriWorth, ref netWorth);

                                if (quantity == 0 && assetOriWorth == 0 && netWorth == 0)
                                {
                                    continue;
                                }

                                //第三层
                                newRow = newTable.NewRow();
                                newRow["Id"] = thirdRow["DIC_A4_10"].ToString();
                                newRow["parentId"] = secondId;
                                newRow["资产分类"] = thirdRow["DIC_A4_40"].ToString();
                                newRow["数量"] = quantity;
                                newRow["原值"] = assetOriWorth;
                                newRow["净值"] = netWorth;
                                addNewRow(ref newTable, newRow);
                            }
                        }
                    }
                }
            }

            // The table may have no rows when the department has no assets or every total is zero.
            return newTable;
        }


        /// <summary>
        /// Adds to the three ref totals the quantity, original value and net value (num1) of each
        /// row in ds whose categoryCode starts with code, and also with pcode when pcode is not
        /// empty. It only adds, so callers reset the totals to zero before each call. DBNull fields
        /// are skipped.
        /// </summary>
        private void sum(DataSet ds, string pcode, string code, ref double quantity, ref double assetOriWorth, ref double netWorth)
        {

            DataRow[] dr = null;


            if (string.IsNullOrEmpty(pcode))
            {
                // DataTable.Select filters the rows already in memory, with LIKE 'x%' acting as a
                // prefix match, and makes no database round trip.
                dr = ds.Tables[0].Select(" categoryCode like '" + code + "%' ");
            }
            else
            {
                dr = ds.Tables[0].Select(" categoryCode like '" + pcode + "%' and categoryCode like '" + code + "%' ");
            }


            // Each matching asset adds its stored values once; quantity is not multiplied into the
            // values here.
            for (int i = 0; i < dr.Length; i++)
            {
                if (DBNull.Value != dr[i]["quantity"])
                {
                    quantity += Convert.ToDouble(dr[i]["quantity"]);
                }

                if (DBNull.Value != dr[i]["assetOriWorth"])
                {
                    assetOriWorth += Convert.ToDouble(dr[i]["assetOriWorth"]);
                }

                if (DBNull.Value != dr[i]["num1"])
                {
                    netWorth += Convert.ToDouble(dr[i]["num1"]);
                }
            }
        }

        /// <summary>
        /// Defines the result schema: id and parentId link rows into a tree, followed by category
        /// name, quantity, original value and net value. All six columns are typed as string.
        /// </summary>
        private void initRetInfoTable(ref DataTable newTable)
        {
            newTable.Columns.Add("id", Type.GetType("System.String"));
            newTable.Columns.Add("parentId", Type.GetType("System.String"));
            newTable.Columns.Add("资产分类", Type.GetType("System.String"));
            newTable.Columns.Add("数量", Type.GetType("System.String"));
            newTable.Columns.Add("原值", Type.GetType("System.String"));
            newTable.Columns.Add("净值", Type.GetType("System.String"));
        }

        /// <summary>
        /// Copies the six fields of row as text into a fresh row of newTable and adds it, so the
        /// numbers passed in end up as their string form, e.g. quantity 3 as "3".
        /// </summary>
        private void addNewRow(ref DataTable newTable, DataRow row)
        {
            DataRow newRow = newTable.NewRow();

            newRow["id"] = row["id"].ToString();
            newRow["parentId"] = row["parentId"].ToString();
            newRow["资产分类"] = row["资产分类"].ToString();
            newRow["数量"] = row["数量"].ToString();
            newRow["原值"] = row["原值"].ToString();
            newRow["净值"] = row["净值"].ToString();

            newTable.Rows.Add(newRow);
        }

        //第一层:查询有资产的分类
        private DataSet getFirstData(string deptId)
        {
            // Lists level-one categories that hold in-use assets (ASM_A1_70 = 0) of exactly this
            // department. SUBSTRING(DIC_A4_20,0,5) yields the first four characters. The batch
            // gathers the distinct four-character prefixes into a session temp table, returns the
            // DIC_A4 id, code and name for each prefix, then drops the table. The right join keeps
            // a prefix with no DIC_A4 row of its own, with null id, code and name.
            DataSet ds = new DataSet();

            StringBuilder strFirstSql = new StringBuilder();
            strFirstSql.Append(" declare @tempName1 varchar(50)");
            strFirstSql.Append(" set @tempName1='temp_'+CONVERT(varchar(100), GETDATE(), 25); ");
            strFirstSql.Append(" SELECT SUBSTRING(DIC_A4_20,0,5) AS categoryCode into #@tempName1  FROM DIC_A4 B");
            strFirstSql.Append(" INNER JOIN ASM_A1 A ON B.DIC_A4_10=ASM_A1_80  ");
            // A non-numeric deptId becomes NULL, and the comparison with it matches no asset under
            // standard null handling, so the list is empty.
            strFirstSql.Append(" WHERE ASM_A1_70 = 0 AND ASM_A1_100=").Append(SqlNumber(deptId)).Append(" GROUP BY SUBSTRING(DIC_A4_20,0,5)");
            strFirstSql.Append(" SELECT DIC_A4_10,DIC_A4_20,DIC_A4_40 FROM DIC_A4");
            strFirstSql.Append(" right join #@tempName1 on DIC_A4_20 = categoryCode");
            strFirstSql.Append(" drop table #@tempName1");
            ds = DataAccessor.ExecuteDataSet(strFirstSql.ToString());

            return ds;
        }

        //第一层:查询有资产的分类,isContainChild为true代表包含子部门（用于领导提醒）
        private DataSet getFirstData(string deptId, bool isContainChild)
        {
            // Returns null unless isContainChild is true. Otherwise it works like
            // getFirstData(deptId), but over the department and every department whose V_DEPT code
            // starts with its code, and orders the results by category code.
            DataSet ds = new DataSet();
            ds = null;
            if (isContainChild)
            {
                StringBuilder strFirstSql = new StringBuilder();
                strFirstSql.Append(" declare @tempName1 varchar(50)");
                strFirstSql.Append(" set @tempName1='temp_'+CONVERT(varchar(100), GETDATE(), 25); ");
                strFirstSql.Append(" SELECT SUBSTRING(DIC_A4_20,0,5) AS categoryCode into #@tempName1  FROM DIC_A4 B");
                strFirstSql.Append(" INNER JOIN ASM_A1 A ON B.DIC_A4_10=ASM_A1_80");
                strFirstSql.Append(" WHERE ASM_A1_70 = 0 AND ASM_A1_100 in ");
                // The subquery fetches the department's own deptcode, and + '%' makes it a prefix
                // pattern: code "0102" selects "0102", "010201" and so on.
                strFirstSql.Append(" (select deptid from v_dept where deptcode like (select deptcode from v_dept where deptid=").Append(SqlNumber(deptId)).Append(" )+'%')");
                strFirstSql.Append(" GROUP BY SUBSTRING(DIC_A4_20,0,5)");
                strFirstSql.Append(" SELECT DIC_A4_10,DIC_A4_20,DIC_A4_40 FROM DIC_A4 ");
                strFirstSql.Append(" right join #@tempName1 on DIC_A4_20 = categoryCode order by DIC_A4_20");
                strFirstSql.Append(" drop table #@tempName1");
                ds = DataAccessor.ExecuteDataSet(strFirstSql.ToString());
            }
            return ds;
        }
        //第二层:查询有资产的分类
        private DataSet getSecondData(string deptId)
        {
            // Level-two categories are the distinct eight-character code prefixes of in-use assets
            // in this department. LEN(...)=8 drops categories coded shorter than eight characters,
            // which would otherwise return level-one prefixes here.
            DataSet ds = new DataSet();

            StringBuilder strSecondSql = new StringBuilder();
            strSecondSql.Append(" declare @tempName2 varchar(50)");
            strSecondSql.Append(" set @tempName2='temp_'+CONVERT(varchar(100), GETDATE(), 25); ");
            strSecondSql.Append(" SELECT SUBSTRING(DIC_A4_20,0,9) AS categoryCode into #@tempName2 FROM DIC_A4 B");
            strSecondSql.Append(" INNER JOIN ASM_A1 A ON B.DIC_A4_10=ASM_A1_80");
            strSecondSql.Append(" WHERE ASM_A1_70 = 0 AND LEN(SUBSTRING(DIC_A4_20,0,9))=8");
            strSecondSql.Append(" AND ASM_A1_100=").Append(SqlNumber(deptId)).Append(" GROUP BY SUBSTRING(DIC_A4_20,0,9)");
            strSecondSql.Append(" SELECT DIC_A4_10,DIC_A4_20,DIC_A4_40 FROM DIC_A4");
            strSecondSql.Append(" right join #@tempName2 on DIC_A4_20 = categoryCode");
            strSecondSql.Append(" drop table #@tempName2 ");
            ds = DataAccessor.ExecuteDataSet(strSecondSql.ToString());

            return ds;
        }

        //第二层:查询有资产的分类,isContainChild为true代表包含子部门（用于领导提醒）
        private DataSet getSecondData(string deptId, bool isContainChild)
        {
            // Null unless isContainChild is true. Otherwise it stores the department and
            // descendant ids in a temp table, then collects the eight-character prefixes of in-use
            // assets in those departments. The right join to the department table adds rows with
            // null asset columns for departments without assets, but the WHERE test on ASM_A1_70
            // discards them again.
            DataSet ds = new DataSet();
            ds = null;
            if (isContainChild)
            {
                StringBuilder strSecondSql = new StringBuilder();
                strSecondSql.Append(" declare @tempNameDept varchar(50),@tempName2 varchar(50)");
                strSecondSql.Append(" set @tempNameDept='temp_'+CONVERT(varchar(100), GETDATE(), 25)");
                strSecondSql.Append(" set @tempName2='temp_'+CONVERT(varchar(100), GETDATE(), 25)");
                strSecondSql.Append(" select deptid into #@tempNameDept  from v_dept where deptcode like (select deptcode from v_dept where deptid=").Append(SqlNumber(deptId)).Append(" )+'%'");
                strSecondSql.Append(" SELECT SUBSTRING(DIC_A4_20,0,9) AS categoryCode into #@tempName2 FROM DIC_A4 as B ");
                strSecondSql.Append(" INNER JOIN ASM_A1 as A ON B.DIC_A4_10=ASM_A1_80 ");
                strSecondSql.Append(" right join #@tempNameDept on deptId=ASM_A1_100");
                strSecondSql.Append(" WHERE ASM_A1_70 = 0 AND LEN(SUBSTRING(DIC_A4_20,0,9))=8 GROUP BY SUBSTRING(DIC_A4_20,0,9)");
                strSecondSql.Append(" SELECT DIC_A4_10,DIC_A4_20,DIC_A4_40 FROM DIC_A4");
                strSecondSql.Append(" right join #@tempName2 on DIC_A4_20 = categoryCode order by DIC_A4_20");
                // Both temp tables are dropped at the end of the batch, after the final SELECT has
                // produced its result.
                strSecondSql.Append(" drop table #@tempNameDept");
                strSecondSql.Append(" drop table #@tempName2 ");
                ds = DataAccessor.ExecuteDataSet(strSecondSql.ToString());
            }

            return ds;
        }

        //第三层:查询有资产的分类
        private DataSet getThirdData(string deptId)
        {
            // Level-three categories are the twelve-character prefixes of in-use assets of exactly
            // this department, with LEN(...)=12 leaving out shorter codes.
            DataSet ds = new DataSet();

            StringBuilder strThirdSql = new StringBuilder();
            strThirdSql.Append(" declare @tempName3 varchar(50) ");
            strThirdSql.Append(" set @tempName3='temp_'+CONVERT(varchar(100), GETDATE(), 25);  ");
            strThirdSql.Append(" SELECT SUBSTRING(DIC_A4_20,0,13) AS categoryCode into #@tempName3 ");
            strThirdSql.Append(" FROM DIC_A4 B INNER JOIN ASM_A1 A ON B.DIC_A4_10=ASM_A1_80 ");
            strThirdSql.Append(" WHERE ASM_A1_70 = 0 AND LEN(SUBSTRING(DIC_A4_20,0,13))=12 AND ASM_A1_100=").Append(SqlNumber(deptId)).Append(" GROUP BY SUBSTRING(DIC_A4_20,0,13) ");
            strThirdSql.Append(" SELECT DIC_A4_10,DIC_A4_20,DIC_A4_40 FROM DIC_A4 ");
            strThirdSql.Append(" right join #@tempName3 on DIC_A4_20 = categoryCode");
            strThirdSql.Append(" drop table #@tempName3 ");
            ds = DataAccessor.ExecuteDataSet(strThirdSql.ToString());

            return ds;
        }

        //第三层:查询有资产的分类,isContainChild为true代表包含子部门（用于领导提醒）
        private DataSet getThirdData(string deptId, bool isContainChild)
        {
            // Null unless isContainChild is true; otherwise the same level-three list over the
            // department and its descendants, ordered by code.
            DataSet ds = null;
            if (isContainChild)
            {
                StringBuilder strThirdSql = new StringBuilder();
                strThirdSql.Append(" declare @tempName3 varchar(50) ");
                strThirdSql.Append(" set @tempName3='temp_'+CONVERT(varchar(100), GETDATE(), 25);  ");
                strThirdSql.Append(" SELECT SUBSTRING(DIC_A4_20,0,13) AS categoryCode into #@tempName3 ");
                strThirdSql.Append(" FROM DIC_A4 B INNER JOIN ASM_A1 A ON B.DIC_A4_10=ASM_A1_80 ");
                strThirdSql.Append(" WHERE ASM_A1_70 = 0 AND LEN(SUBSTRING(DIC_A4_20,0,13))=12 AND ASM_A1_100 in ");
                strThirdSql.Append(" (select deptid from v_dept where deptcode like (select deptcode from v_dept where deptid=").Append(SqlNumber(deptId)).Append(" )+'%')");
                strThirdSql.Append(" GROUP BY SUBSTRING(DIC_A4_20,0,13) ");
                strThirdSql.Append(" SELECT DIC_A4_10,DIC_A4_20,DIC_A4_40 FROM DIC_A4 ");
                strThirdSql.Append(" right join #@tempName3 on DIC_A4_20 = categoryCode order by DIC_A4_20");
                strThirdSql.Append(" drop table #@tempName3 ");
                ds = DataAccessor.ExecuteDataSet(strThirdSql.ToString());
            }
            return ds;
        }

        /// <summary>
        /// 查询出该部门所有在用资产
        /// </summary>
        private DataSet getDateByDeptId(string deptId)
        {
            // Loads every in-use asset of exactly this department except state '001005'. Each row
            // has its full category code and the values sum reads: quantity, assetOriWorth and
            // num1, which comes from ASM_A1_810.
            DataSet ds = new DataSet();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ASM_A1_10,ASM_A1_80,DIC_A4_20 AS categoryCode,");
            strSql.Append(" ASM_A1_90 AS quantity,ASM_A1_270 AS assetOriWorth,ASM_A1_810 AS num1 ");
            strSql.Append(" FROM ASM_A1 LEFT JOIN DIC_A4 ON DIC_A4_10=ASM_A1_80");
            strSql.Append(" WHERE ASM_A1_70 = 0 AND ASM_A1_100 =").Append(SqlNumber(deptId));
            strSql.Append(" and asm_a1_120 not in ('001005')");

            ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            return ds;
        }

        /// <summary>
        /// 查询出该部门所有在用资产,isContainChild为true代表包含子部门（用于领导提醒）
        /// </summary>
        private DataSet getDateByDeptId(string deptId, bool isContainChild)
        {
            // Returns a DataSet with no tables when isContainChild is false; otherwise covers the
            // department and its descendants.
            DataSet ds = new DataSet();
            if (isContainChild)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT ASM_A1_10,ASM_A1_80,DIC_A4_20 AS categoryCode,");
                strSql.Append(" ASM_A1_90 AS quantity,ASM_A1_270 AS assetOriWorth,ASM_A1_810 AS num1 ");
                strSql.Append(" FROM ASM_A1 LEFT JOIN DIC_A4 ON DIC_A4_10=ASM_A1_80");
                strSql.Append(" WHERE ASM_A1_70 = 0 AND ASM_A1_100 in(");
                strSql.Append("select deptid from v_dept where deptcode like (select deptcode from v_dept where deptid=").Append(SqlNumber(deptId));
                strSql.Append(" )+'%')");
                strSql.Append(" and ASM_A1_120 NOT IN('001005')");

                ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            }
            return ds;
        }


        /// <summary>
        /// 统计资产情况,isContainChild为true代表包含子部门（用于领导提醒）
        /// </summary>
        public DataTable GetCategorySumByDeptId(string deptId, bool isContainChild)
        {
            // Builds the same tree as GetCategorySumByDeptId(deptId), fed by the isContainChild
            // overloads, so assets of descendant departments are included and each level comes in
            // code order. When isContainChild is false, getFirstData returns null and the result
            // is a table with the columns but no rows.
            DataTable newTable = new DataTable();

            if (string.IsNullOrEmpty(deptId))
                return null;

            initRetInfoTable(ref newTable);

            DataRow newRow = null;

            ///第一层:查询有资产的分类
            DataSet ds_first = getFirstData(deptId, isContainChild);
            ///第二层:查询有资产的分类
            DataSet ds_second = getSecondData(deptId, isContainChild);
            ///第三层:查询有资产的分类
            DataSet ds_third = getThirdData(deptId, isContainChild);

            //查询出该部门所有在用资产
            DataSet ds_data = getDateByDeptId(deptId, isContainChild);



            string first = string.Empty;
            string firstId = string.Empty;

            string second = string.Empty;
            string secondId = string.Empty;

            if (ds_first != null && ds_first.Tables.Count > 0)
            {
                foreach (DataRow firstRow in ds_first.Tables[0].Rows)
                {
                    if (ds_data != null && ds_data.Tables.Count > 0)
                    {
                        double quantity = 0;
                        double assetOriWorth = 0;
                        double netWorth = 0;

                        first = firstRow["DIC_A4_20"].ToString();
                        firstId = firstRow["DIC_A4_10"].ToString();

                        sum(ds_data, "", first, ref quantity, ref assetOriWorth, ref netWorth);

                        if (quantity == 0 && assetOriWorth == 0 && netWorth == 0)
                        {
                            continue;
                        }

                        //第一层
                        newRow = newTable.NewRow();
                        newRow["Id"] = firstRow["DIC_A4_10"].ToString();
                        newRow["parentId"] = "0";
                        newRow["资产分类"] = firstRow["DIC_A4_40"].ToString();
                        newRow["数量"] = quantity;
                        newRow["原值"] = assetOriWorth;
                        newRow["净值"] = netWorth;
                        addNewRow(ref newTable, newRow);


                        // ds_second is not null here, since reaching this loop means
                        // isContainChild was true.
                        foreach (DataRow secondRow in ds_second.Tables[0].Rows)
                        {

                            quantity = 0;
                            assetOriWorth = 0;
                            netWorth = 0;

                            second = secondRow["DIC_A4_20"].ToString();
                            secondId = secondRow["DIC_A4_10"].ToString();

                            sum(ds_data, first, secondRow["DIC_A4_20"].ToString(), ref quantity, ref assetOriWorth, ref netWorth);

                            if (quantity == 0 && assetOriWorth == 0 && netWorth == 0)
                            {
                                continue;
                            }


                            //第二层
                            newRow = newTable.NewRow();
                            newRow["Id"] = secondRow["DIC_A4_10"].ToString();
                            newRow["parentId"] = firstId;
                            newRow["资产分类"] = secondRow["DIC_A4_40"].ToString();
                            newRow["数量"] = quantity;
                            newRow["原值"] = assetOriWorth;
                            newRow["净值"] = netWorth;
                            addNewRow(ref newTable, newRow);


                            foreach (DataRow thirdRow in ds_third.Tables[0].Rows)
                            {
                                quantity = 0;
                                assetOriWorth = 0;
                                netWorth = 0;

                                sum(ds_data, second, thirdRow["DIC_A4_20"].ToString(), ref quantity, ref assetOriWorth, ref netWorth);

                                if (quantity == 0 && assetOriWorth == 0 && netWorth == 0)
                                {
                                    continue;
                                }

                                //第三层
                                newRow = newTable.NewRow();
                                newRow["Id"] = thirdRow["DIC_A4_10"].ToString();
                                newRow["parentId"] = secondId;
                                newRow["资产分类"] = thirdRow["DIC_A4_40"].ToString();
                                newRow["数量"] = quantity;
                                newRow["原值"] = assetOriWorth;
                                newRow["净值"] = netWorth;
                                addNewRow(ref newTable, newRow);
                            }
                        }
                    }
                }
            }

            return newTable;
        }

        #endregion

        /// <summary>
        /// 通过DeptId得到该部门及子部门DeptId
        /// </summary>
        /// <returns></returns>
        public string GetDeptIdsByDeptId(string deptId)
        {
            // Returns the sys_a2_10 ids of the department and of every department whose sys_a2_30
            // starts with its sys_a2_30, joined by commas with the trailing comma trimmed, e.g.
            // "5,12,13". Returns an empty string when nothing matches.
            string sqlQueryDeptId = "select sys_a2_10 from sys_a2 where sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10 ='" + SqlText(deptId) + "')+";
            sqlQueryDeptId += "'%'";
            string deptIds = string.Empty;
            using (IDataReader reader = DataAccessor.ExecuteReader(sqlQueryDeptId))
            {
                while (reader.Read())
                {
                    deptIds = deptIds + reader["sys_a2_10"].ToString() + ",";
                }
            }
            deptIds = deptIds.TrimEnd(',');
            return deptIds;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a single-quoted SQL literal, e.g.
        /// O'Neil becomes O''Neil. Null stays null, and string concatenation then treats it as
        /// empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Renders value as an invariant-culture long, or as the keyword NULL when it does not
        /// parse (empty, non-digit or beyond long range). For example " 42" gives "42" because
        /// NumberStyles.Integer allows surrounding whitespace, and "4.2" gives "NULL".
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }

        /// <summary>
        /// Normalizes a comma-separated id list entry by entry, so "3, 7,x" becomes "3,7,NULL" and
        /// an empty entry becomes NULL. values must not be null because Split is called on it; the
        /// callers check IsNullOrEmpty first.
        /// </summary>
        private static string SqlNumberList(string values)
        {
            string[] parts = values.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = SqlNumber(parts[i].Trim());
            }
            return string.Join(",", parts);
        }
    }
}
