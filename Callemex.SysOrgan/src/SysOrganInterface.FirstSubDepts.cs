/*
 * Loads the direct children of a department from SYS_A2 as MsDept objects, each with its manager
 * name from SYS_A1 and three category names from BAS_A1 through left joins. A child is a row still
 * marked SYS_A2_70 = '0' whose level code SYS_A2_30 starts with the parent's code and is exactly
 * four characters longer. The GetFistSubDeptInfoByIDInLevel overloads also narrow the rows by the
 * signed-in user's page data rights, by a name search and, in one overload, by hiding a
 * department's subtree, and they mark rows the user may act on through baseMeno1. The
 * GetFistSubDeptInfoById overloads return the same fields without that mark, one of them filtered
 * by menu data rights. Every method swallows exceptions and returns whatever list it has built, so
 * a failed query looks like an empty result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Utils;
using System.Collections;
using System.Text;


namespace Callemex.SysOrgan
{
    public partial class SysOrganInterface
    {
        /// <summary>
        /// Returns the active direct children of the department whose SYS_A2_10 equals id, ordered
        /// by SYS_A2_60; an empty id drops the parent filter and returns every active department. A
        /// non-empty pageUrl limits rows to codes derived from the user's page data rights, and a
        /// non-empty deptName keeps only rows whose codes were recorded for departments with a
        /// matching name.
        /// </summary>
        public List<Callemex.Message.MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl)
        {
            List<Callemex.Message.MsDept> entities = new List<MsDept>();
            // Read before the try block, so an exception thrown here reaches the caller instead of
            // being swallowed like the rest of the method's failures.
            Callemex.Message.LoginUser logUser = Callemex.Utils.Common.GetLoginUser();

            try
            {

                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                sql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                sql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sql.Append(" FROM ((((SYS_A2 ");
                sql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
                sql.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
                sql.Append(" WHERE SYS_A2_70 = '0' ");
                if (!string.IsNullOrEmpty(id))
                {
                    // Direct-child test: the row's code must begin with the parent's code and be
                    // four characters longer. For a parent coded 0001, 00010003 matches (8 = 4 +
                    // 4), while 000100030002 and 0002 do not. Single quotes in id are doubled so
                    // the value stays one string literal.
                    sql.Append(" AND SYS_A2_30 like (select SYS_A2_30 from SYS_A2 where SYS_A2_10='" + id.Replace("'", "''") + "' and SYS_A2_70 = '0')+'%' ");
                    sql.Append(" AND LEN(SYS_A2_30)=(SELECT LEN(SYS_A2_30)+4 FROM SYS_A2 WHERE SYS_A2_10='" + id.Replace("'", "''") + "') ");
                }
                if (!string.IsNullOrEmpty(level))
                {
                    // int.Parse throws on a non-numeric level; the outer catch then turns the
                    // whole call into an empty list.
                    sql.Append(" AND SYS_A2_30 <= ").Append(int.Parse(level)).Append("*4");
                }

                // Holds the codes the user is granted directly. It stays empty when no page
                // restriction applies, and that emptiness is what later gives baseMeno1 = "1" to
                // every row.
                Hashtable hasRightDeptCode = new Hashtable();

                if (!string.IsNullOrEmpty(pageUrl))
                {
                    Hashtable hasHierarchyDeptCode = new Hashtable();
                    string inSql = string.Empty;
                    string sqlDeptStr = string.Empty;
                    SysRightInterface sys = new SysRightInterface();
                    // The rights helper returns a SQL condition over SYS_A2; the exact text "( (1
                    // = 1) )" is treated as unrestricted and skips both the code lookup and the IN
                    // filter.
                    sqlDeptStr = sys.SysUserDataRightByPageUrl(logUser, pageUrl, "");
                    if (!string.IsNullOrEmpty(sqlDeptStr) && !sqlDeptStr.Equals("( (1 = 1) )"))
                    {
                        // The condition is appended as-is after WHERE 1=1 AND, so it must be a
                        // complete boolean expression on SYS_A2 columns.
                        string hierarchyDeptCodeSql = "SELECT SYS_A2_30 FROM SYS_A2 WHERE 1=1 AND " + sqlDeptStr;
                        DataTable dtHierarchy = DataAccessor.ExecuteDataSet(hierarchyDeptCodeSql).Tables[0];
                        if (dtHierarchy != null && dtHierarchy.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtHierarchy.Rows.Count; i++)
                            {
                                // Hashtable.Add throws on a duplicate key, hence the ContainsKey
                                // guard when several returned rows share a code.
                                if (!hasRightDeptCode.ContainsKey(dtHierarchy.Rows[i]["SYS_A2_30"].ToString()))
                                {
                                    hasRightDeptCode.Add(dtHierarchy.Rows[i]["SYS_A2_30"].ToString(), dtHierarchy.Rows[i]["SYS_A2_30"].ToString());
                                }
                                // Every granted code is also passed to getUpAllDeptCode, which
                                // records codes into hasHierarchyDeptCode through ref; that table,
                                // not hasRightDeptCode, decides which rows are visible, so a
                                // visible row may still lack the action mark.
                                getUpAllDeptCode(dtHierarchy.Rows[i]["SYS_A2_30"].ToString(), ref hasHierarchyDeptCode);
                            }
                            StringBuilder codes = new StringBuilder();
                            codes.Append("( ");
                            if (hasHierarchyDeptCode != null && hasHierarchyDeptCode.Count > 0)
                            {
                                foreach (DictionaryEntry de in hasHierarchyDeptCode)
                                {
                                    codes.Append("'").Append(de.Key.ToString()).Append("',");
                                }
                                // Keys become a quoted list with the last comma trimmed, e.g.
                                // codes 0001 and 00010002 give ( '0001','00010002' ). If the table
                                // is empty, inSql stays empty and no IN clause is appended.
                                inSql = codes.ToString().TrimEnd(new char[] { ',' }) + " )";
                            }
                            if (!string.IsNullOrEmpty(inSql))
                            {
                                sql.Append(" and SYS_A2_30 IN ").Append(inSql);
                            }
                        }
                        dtHierarchy = null;
                    }
                    hasHierarchyDeptCode = null;
                }

                // The mapping loop walks rows in table order, so this ordering by SYS_A2_60 sets
                // the order of the returned list.
                sql.Append(" order by SYS_A2_60 ");

                DataTable dtAll = DataAccessor.ExecuteDataSet(sql.ToString()).Tables[0];
                // Clone copies only the column schema, giving an empty table for the name filter
                // to fill; without a name filter it is replaced by dtAll itself.
                DataTable dt = dtAll.Clone();

                Hashtable hasDeptName = new Hashtable();
                if (!string.IsNullOrEmpty(deptName))
                {
                    StringBuilder sqlDeptName = new StringBuilder();
                    sqlDeptName.Append(" SELECT SYS_A2_30 ");
                    sqlDeptName.Append(" FROM SYS_A2 ");
                    // Searches every active department whose name contains deptName anywhere, with
                    // quotes doubled; this lookup is not limited to the parent's children.
                    sqlDeptName.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");

                    using (IDataReader rdr = DataAccessor.ExecuteReader(sqlDeptName.ToString()))
                    {
                        while (rdr.Read())
                        {
                            // Only the codes getUpAllDeptCode records into hasDeptName count; the
                            // fetched children are later matched against those codes, not against
                            // their own names.
                            getUpAllDeptCode(rdr["SYS_A2_30"].ToString(), ref hasDeptName);
                        }
                    }

                    string hierarchyDeptName = string.Empty;
                    if (hasDeptName != null && hasDeptName.Count > 0)
                    {
                        foreach (DictionaryEntry de in hasDeptName)
                        {
                            hierarchyDeptName = hierarchyDeptName + "'" + de.Key.ToString() + "',";
                        }
                        hierarchyDeptName = hierarchyDeptName.TrimEnd(new char[] { ',' });
                    }

                    // DataTable.Select evaluates the IN list in memory over rows already fetched,
                    // so the name filter can only shrink the child set. When no code was recorded
                    // the result is empty rather than unfiltered.
                    DataRow[] deptRows = string.IsNullOrEmpty(hierarchyDeptName) ? new DataRow[0] : dtAll.Select("SYS_A2_30 in (" + hierarchyDeptName + ")");
                    foreach (DataRow dr in deptRows)
                    {
                        // ItemArray copies the values into a new row, because adding a DataRow
                        // that already belongs to dtAll to another table would throw.
                        dt.Rows.Add(dr.ItemArray);
                    }
                }
                else
                {
                    dt = dtAll;
                }

                MsDept msdept;

                foreach (DataRow dr in dt.Rows)
                {
                    msdept = null;
                    msdept = new MsDept();
                    // Every value goes through ToString, so database nulls, including unmatched
                    // left joins, become empty strings rather than null.
                    msdept.deptId = dr["SYS_A2_10"].ToString();
                    msdept.deptName = dr["SYS_A2_20"].ToString();
                    msdept.deptLevelCode = dr["SYS_A2_30"].ToString();
                    msdept.deptDesc = dr["SYS_A2_40"].ToString();
                    msdept.deptManagerId = dr["SYS_A2_50"].ToString();
                    msdept.deptManagerName = dr["managerName"].ToString();
                    msdept.deptOrder = dr["SYS_A2_60"].ToString();
                    msdept.effect = dr["SYS_A2_70"].ToString();
                    msdept.deptCode = dr["SYS_A2_80"].ToString();
                    msdept.deptShortName = dr["SYS_A2_90"].ToString();
                    msdept.string1 = dr["SYS_A2_100"].ToString();
                    msdept.string2 = dr["SYS_A2_110"].ToString();
                    msdept.string3 = dr["SYS_A2_120"].ToString();
                    msdept.categoryCode1 = dr["SYS_A2_150"].ToString();
                    msdept.categoryCode2 = dr["SYS_A2_160"].ToString();
                    msdept.categoryCode3 = dr["SYS_A2_170"].ToString();
                    msdept.categoryName1 = dr["categoryName1"].ToString();
                    msdept.categoryName2 = dr["categoryName2"].ToString();
                    msdept.categoryName3 = dr["categoryName3"].ToString();
                    // SYS_A2_140 is read through its alias isParent given in the SELECT list.
                    msdept.isHasChild = dr["isParent"].ToString();

                    // Action-mark rule: with a non-empty granted set only directly granted codes
                    // get "1"; with no page restriction every row gets it. Other rows are left
                    // without baseMeno1 set by this method.
                    if (hasRightDeptCode != null && hasRightDeptCode.Count > 0)
                    {
                        if (hasRightDeptCode.ContainsKey(dr["SYS_A2_30"].ToString()))
                        {
                            msdept.baseMeno1 = "1";             //允许进行操作
                        }
                    }
                    else
                    {
                        msdept.baseMeno1 = "1";             //允许进行操作
                    }

                    entities.Add(msdept);

                }
            }
            catch
            {
            }

            // Also reached after a swallowed exception, in which case the list holds only the
            // departments mapped before the failure.
            return entities;

        }

        /// <summary>
        /// Works like the four-argument overload, then drops every row whose code lies in the
        /// subtree of hidDeptId: that department's own code and every active code starting with it.
        /// With hidDeptId coded 0001, rows 0001 and 00010005 are hidden and 0002 is kept.
        /// </summary>
        public List<Callemex.Message.MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl, string hidDeptId)
        {
            List<Callemex.Message.MsDept> entities = new List<MsDept>();
            Callemex.Message.LoginUser logUser = Callemex.Utils.Common.GetLoginUser();

            try
            {

                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                sql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                sql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sql.Append(" FROM ((((SYS_A2 ");
                sql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
                sql.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
                sql.Append(" WHERE SYS_A2_70 = '0' ");
                if (!string.IsNullOrEmpty(id))
                {
                    // Same direct-child rule: code prefix equal to the parent's and length exactly
                    // four greater.
                    sql.Append(" AND SYS_A2_30 like (select SYS_A2_30 from SYS_A2 where SYS_A2_10='" + id.Replace("'", "''") + "' and SYS_A2_70 = '0')+'%' ");
                    sql.Append(" AND LEN(SYS_A2_30)=(SELECT LEN(SYS_A2_30)+4 FROM SYS_A2 WHERE SYS_A2_10='" + id.Replace("'", "''") + "') ");
                }
                if (!string.IsNullOrEmpty(level))
                {
                    // A non-numeric level throws here and the call returns an empty list.
                    sql.Append(" AND SYS_A2_30 <= ").Append(int.Parse(level)).Append("*4");
                }

                Hashtable hasRightDeptCode = new Hashtable();

                if (!string.IsNullOrEmpty(pageUrl))
                {
                    Hashtable hasHierarchyDeptCode = new Hashtable();
                    string inSql = string.Empty;
                    string sqlDeptStr = string.Empty;
                    SysRightInterface sys = new SysRightInterface();
                    sqlDeptStr = sys.SysUserDataRightByPageUrl(logUser, pageUrl, "");
                    // The unrestricted rights text skips the lookup, leaving hasRightDeptCode
                    // empty so every returned row is marked.
                    if (!string.IsNullOrEmpty(sqlDeptStr) && !sqlDeptStr.Equals("( (1 = 1) )"))
                    {
                        string hierarchyDeptCodeSql = "SELECT SYS_A2_30 FROM SYS_A2 WHERE 1=1 AND " + sqlDeptStr;
                        DataTable dtHierarchy = DataAccessor.ExecuteDataSet(hierarchyDeptCodeSql).Tables[0];
                        if (dtHierarchy != null && dtHierarchy.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtHierarchy.Rows.Count; i++)
                            {
                                if (!hasRightDeptCode.ContainsKey(dtHierarchy.Rows[i]["SYS_A2_30"].ToString()))
                                {
                                    hasRightDeptCode.Add(dtHierarchy.Rows[i]["SYS_A2_30"].ToString(), dtHierarchy.Rows[i]["SYS_A2_30"].ToString());
                                }
                                // Visibility comes from the codes recorded here, the action mark
                                // from hasRightDeptCode, as in the four-argument overload.
                                getUpAllDeptCode(dtHierarchy.Rows[i]["SYS_A2_30"].ToString(), ref hasHierarchyDeptCode);
                            }
                            StringBuilder codes = new StringBuilder();
                            codes.Append("( ");
                            if (hasHierarchyDeptCode != null && hasHierarchyDeptCode.Count > 0)
                            {
                                foreach (DictionaryEntry de in hasHierarchyDeptCode)
                                {
                                    codes.Append("'").Append(de.Key.ToString()).Append("',");
                                }
                                inSql = codes.ToString().TrimEnd(new char[] { ',' }) + " )";
                            }
                            if (!string.IsNullOrEmpty(inSql))
                            {
                                // Appended before ORDER BY, which must stay the last clause of the
                                // query.
                                sql.Append(" and SYS_A2_30 IN ").Append(inSql);
                            }
                        }
                        dtHierarchy = null;
                    }
                    hasHierarchyDeptCode = null;
                }

                sql.Append(" order by SYS_A2_60 ");

                DataTable dtAll = DataAccessor.ExecuteDataSet(sql.ToString()).Tables[0];
                // Empty copy of the schema, filled only when a name filter is given.
                DataTable dt = dtAll.Clone();

                Hashtable hasDeptName = new Hashtable();
                if (!string.IsNullOrEmpty(deptName))
                {
                    StringBuilder sqlDeptName = new StringBuilder();
                    sqlDeptName.Append(" SELECT SYS_A2_30 ");
                    sqlDeptName.Append(" FROM SYS_A2 ");
                    sqlDeptName.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");

                    using (IDataReader rdr = DataAccessor.ExecuteReader(sqlDeptName.ToString()))
                    {
                        while (rdr.Read())
                        {
                            // Codes recorded for matching names decide which fetched children
                            // survive.
                            getUpAllDeptCode(rdr["SYS_A2_30"].ToString(), ref hasDeptName);
                        }
                    }
                    sqlDeptName.Clear();
                    sqlDeptName = null;

                    string hierarchyDeptName = string.Empty;
                    if (hasDeptName != null && hasDeptName.Count > 0)
                    {
                        foreach (DictionaryEntry de in hasDeptName)
                        {
                            hierarchyDeptName = hierarchyDeptName + "'" + de.Key.ToString() + "',";
                        }
                        hierarchyDeptName = hierarchyDeptName.TrimEnd(new char[] { ',' });
                    }

                    // No recorded codes means no rows, not all rows.
                    DataRow[] deptRows = string.IsNullOrEmpty(hierarchyDeptName) ? new DataRow[0] : dtAll.Select("SYS_A2_30 in (" + hierarchyDeptName + ")");
                    foreach (DataRow dr in deptRows)
                    {
                        // Copied by value, since a row cannot belong to two tables.
                        dt.Rows.Add(dr.ItemArray);
                    }
                }
                else
                {
                    dt = dtAll;
                }
                // The builder is reused for the exclusion query; Clear must come first or the new
                // text would be appended to the finished department query.
                sql.Clear();
                Hashtable hasExcludedDeptCode = new Hashtable();
                if (!string.IsNullOrEmpty(hidDeptId))
                {
                    sql.Append(" SELECT SYS_A2_30 FROM SYS_A2 where ");
                    // Prefix match with no length limit, so the hidden department and all its
                    // descendants at any depth are collected, not just its direct children.
                    sql.Append(" SYS_A2_30 LIKE (select SYS_A2_30 from SYS_A2 where SYS_A2_10='" + hidDeptId.Replace("'", "''") + "')+'%' and SYS_A2_70='0'");
                    using (DataTable dtId = Callemex.Utils.DataAccessor.ExecuteDataSet(sql.ToString()).Tables[0])
                    {
                        if (dtId != null && dtId.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtId.Rows)
                            {
                                // Guards Hashtable.Add against duplicate codes, which would throw.
                                if (!hasExcludedDeptCode.ContainsKey(dr["SYS_A2_30"].ToString()))
                                {
                                    hasExcludedDeptCode.Add(dr["SYS_A2_30"].ToString(), dr["SYS_A2_30"].ToString());
                                }
                            }
                        }
                    }
                }


                MsDept msdept;

                foreach (DataRow dr in dt.Rows)
                {
                    // Exclusion is checked per row before mapping, so hidden rows are never built,
                    // marked or returned.
                    if (!hasExcludedDeptCode.ContainsKey(dr["SYS_A2_30"].ToString()))
                    {
                        msdept = null;
                        msdept = new MsDept();
                        msdept.deptId = dr["SYS_A2_10"].ToString();
                        msdept.deptName = dr["SYS_A2_20"].ToString();
                        msdept.deptLevelCode = dr["SYS_A2_30"].ToString();
                        msdept.deptDesc = dr["SYS_A2_40"].ToString();
                        msdept.deptManagerId = dr["SYS_A2_50"].ToString();
                        msdept.deptManagerName = dr["managerName"].ToString();
                        msdept.deptOrder = dr["SYS_A2_60"].ToString();
                        msdept.effect = dr["SYS_A2_70"].ToString();
                        msdept.deptCode = dr["SYS_A2_80"].ToString();
                        msdept.deptShortName = dr["SYS_A2_90"].ToString();
                        msdept.string1 = dr["SYS_A2_100"].ToString();
                        msdept.string2 = dr["SYS_A2_110"].ToString();
                        msdept.string3 = dr["SYS_A2_120"].ToString();
                        msdept.categoryCode1 = dr["SYS_A2_150"].ToString();
                        msdept.categoryCode2 = dr["SYS_A2_160"].ToString();
                        msdept.categoryCode3 = dr["SYS_A2_170"].ToString();
                        msdept.categoryName1 = dr["categoryName1"].ToString();
                        msdept.categoryName2 = dr["categoryName2"].ToString();
                        msdept.categoryName3 = dr["categoryName3"].ToString();
                        msdept.isHasChild = dr["isParent"].ToString();

                        // Same action-mark rule as the four-argument overload, applied only to
                        // rows that passed the exclusion.
                        if (hasRightDeptCode != null && hasRightDeptCode.Count > 0)
                        {
                            if (hasRightDeptCode.ContainsKey(dr["SYS_A2_30"].ToString()))
                            {
                                msdept.baseMeno1 = "1";             //允许进行操作
                            }
                        }
                        else
                        {
                            msdept.baseMeno1 = "1";             //允许进行操作
                        }
                        entities.Add(msdept);
                    }

                }
                hasExcludedDeptCode = null;
                sql = null;
            }
            catch
            {
            }

            // After a swallowed exception this holds only the departments mapped before the
            // failure.
            return entities;

        }

        /// <summary>
        /// Plain variant with the same columns and direct-child rule but no rights, level or name
        /// filters and no action mark; an empty id returns every active department ordered by
        /// SYS_A2_60.
        /// </summary>
        public List<Callemex.Message.MsDept> GetFistSubDeptInfoById(string id)
        {
            List<Callemex.Message.MsDept> entities = new List<MsDept>();
            try
            {

                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                sql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                sql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sql.Append(" FROM ((((SYS_A2 ");
                sql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
                sql.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
                sql.Append(" WHERE SYS_A2_70 = '0' ");
                if (!string.IsNullOrEmpty(id))
                {
                    // The id is quoted with single quotes doubled, and the two subqueries give the
                    // parent's code and its length plus four.
                    sql.Append(" AND SYS_A2_30 like (select SYS_A2_30 from SYS_A2 where SYS_A2_10='" + id.Replace("'", "''") + "' and SYS_A2_70 = '0')+'%' ");
                    sql.Append(" AND LEN(SYS_A2_30)=(SELECT LEN(SYS_A2_30)+4 FROM SYS_A2 WHERE SYS_A2_10='" + id.Replace("'", "''") + "') ");
                }
                sql.Append(" order by SYS_A2_60 ");



                // Rows are read one at a time with a data reader because no in-memory filtering
                // follows; the using block closes the reader even when mapping throws.
                using (IDataReader rdr = DataAccessor.ExecuteReader(sql.ToString()))
                {
                    Callemex.Message.MsDept msdept = null;
                    while (rdr.Read())
                    {
                        msdept = new MsDept();
                        msdept.deptId = rdr["SYS_A2_10"].ToString();
                        msdept.deptName = rdr["SYS_A2_20"].ToString();
                        msdept.deptLevelCode = rdr["SYS_A2_30"].ToString();
                        msdept.deptDesc = rdr["SYS_A2_40"].ToString();
                        msdept.deptManagerId = rdr["SYS_A2_50"].ToString();
                        msdept.deptManagerName = rdr["managerName"].ToString();
                        msdept.deptOrder = rdr["SYS_A2_60"].ToString();
                        msdept.effect = rdr["SYS_A2_70"].ToString();
                        msdept.deptCode = rdr["SYS_A2_80"].ToString();
                        msdept.deptShortName = rdr["SYS_A2_90"].ToString();
                        msdept.string1 = rdr["SYS_A2_100"].ToString();
                        msdept.string2 = rdr["SYS_A2_110"].ToString();
                        msdept.string3 = rdr["SYS_A2_120"].ToString();
                        msdept.categoryCode1 = rdr["SYS_A2_150"].ToString();
                        msdept.categoryCode2 = rdr["SYS_A2_160"].ToString();
                        msdept.categoryCode3 = rdr["SYS_A2_170"].ToString();
                        msdept.categoryName1 = rdr["categoryName1"].ToString();
                        msdept.categoryName2 = rdr["categoryName2"].ToString();
                        msdept.categoryName3 = rdr["categoryName3"].ToString();
                        // The isParent alias carries SYS_A2_140, and null values come back as
                        // empty strings through ToString.
                        msdept.isHasChild = rdr["isParent"].ToString();

                        entities.Add(msdept);
                    }
                }




            }
            catch
            {
            }

            // An exception during the query or mapping leaves the list with only the rows read
            // before it.
            return entities;

        }



        /// <summary>
        /// Direct children of id restricted by the signed-in user's menu data rights for
        /// msquery.menuId; no action mark is set on the results.
        /// </summary>
        public List<Callemex.Message.MsDept> GetFistSubDeptInfoById(string id, MsQuery msquery)
        {
            List<Callemex.Message.MsDept> entities = new List<MsDept>();
            try
            {
                StringBuilder sql = new StringBuilder();
                Hashtable hasHierarchyDeptCode = new Hashtable();
                sql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                sql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240 ,");
                sql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sql.Append(" FROM ((((SYS_A2 ");
                sql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
                sql.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
                sql.Append(" WHERE SYS_A2_70 = '0' ");
                if (!string.IsNullOrEmpty(id))
                {
                    // Same direct-child rule: code prefix equal to the parent's and length exactly
                    // four greater.
                    sql.Append(" AND SYS_A2_30 like (select SYS_A2_30 from SYS_A2 where SYS_A2_10='" + id.Replace("'", "''") + "' and SYS_A2_70 = '0')+'%' ");
                    sql.Append(" AND LEN(SYS_A2_30)=(SELECT LEN(SYS_A2_30)+4 FROM SYS_A2 WHERE SYS_A2_10='" + id.Replace("'", "''") + "') ");
                }
                string inSql = string.Empty;
                string sqlDeptStr = string.Empty;
                SysRightInterface sys = new SysRightInterface();
                // Fetched inside try here, so an exception from GetLoginUser or from reading
                // logUser or msquery is swallowed and yields an empty list.
                Callemex.Message.LoginUser logUser = Callemex.Utils.Common.GetLoginUser();
                // A user without DeptId gets the condition 1=1, which still runs the code lookup
                // over all departments; the page-rights path instead skips the lookup for its
                // unrestricted text.
                if (!string.IsNullOrEmpty(logUser.DeptId))
                {
                    sqlDeptStr = sys.SysMenuDataRight(logUser, msquery.menuId, "1");
                }
                else
                {
                    sqlDeptStr = "1=1";
                }
                if (!string.IsNullOrEmpty(sqlDeptStr))
                {
                    // The rights condition is appended verbatim after WHERE 1=1 AND and must be a
                    // complete expression on SYS_A2 columns.
                    string hierarchyDeptCodeSql = "SELECT SYS_A2_30 FROM SYS_A2 WHERE 1=1 AND " + sqlDeptStr;
                    DataTable dtHierarchy = DataAccessor.ExecuteDataSet(hierarchyDeptCodeSql).Tables[0];
                    if (dtHierarchy != null && dtHierarchy.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtHierarchy.Rows.Count; i++)
                        {
                            // Only the visibility table is filled; no directly granted set is kept
                            // because this method sets no action mark.
                            getUpAllDeptCode(dtHierarchy.Rows[i]["SYS_A2_30"].ToString(), ref hasHierarchyDeptCode);
                        }
                        StringBuilder codes = new StringBuilder();
                        codes.Append("( ");
                        if (hasHierarchyDeptCode != null && hasHierarchyDeptCode.Count > 0)
                        {
                            foreach (DictionaryEntry de in hasHierarchyDeptCode)
                            {
                                codes.Append("'").Append(de.Key.ToString()).Append("',");
                            }
                            // Codes become a quoted list such as ( '0001','00010002' ) with the
                            // last comma trimmed.
                            inSql = codes.ToString().TrimEnd(new char[] { ',' }) + " )";
                        }
                        // With no recorded codes no IN clause is appended.
                        if (!string.IsNullOrEmpty(inSql))
                        {
                            sql.Append(" and SYS_A2_30 IN ").Append(inSql);
                        }
                    }
                    dtHierarchy = null;
                }
                hasHierarchyDeptCode = null;
                sql.Append(" order by SYS_A2_60 ");

                // The full result is mapped directly; no name filter or exclusion applies in this
                // overload.
                DataTable dt = DataAccessor.ExecuteDataSet(sql.ToString()).Tables[0];
                Callemex.Message.MsDept msdept;

                foreach (DataRow dr in dt.Rows)
                {
                    msdept = null;
                    msdept = new MsDept();
                    msdept.deptId = dr["SYS_A2_10"].ToString();
                    msdept.deptName = dr["SYS_A2_20"].ToString();
                    msdept.deptLevelCode = dr["SYS_A2_30"].ToString();
                    msdept.deptDesc = dr["SYS_A2_40"].ToString();
                    msdept.deptManagerId = dr["SYS_A2_50"].ToString();
                    msdept.deptManagerName = dr["managerName"].ToString();
                    msdept.deptOrder = dr["SYS_A2_60"].ToString();
                    msdept.effect = dr["SYS_A2_70"].ToString();
                    msdept.deptCode = dr["SYS_A2_80"].ToString();
                    msdept.deptShortName = dr["SYS_A2_90"].ToString();
                    msdept.string1 = dr["SYS_A2_100"].ToString();
                    msdept.string2 = dr["SYS_A2_110"].ToString();
                    msdept.string3 = dr["SYS_A2_120"].ToString();
                    msdept.categoryCode1 = dr["SYS_A2_150"].ToString();
                    msdept.categoryCode2 = dr["SYS_A2_160"].ToString();
                    msdept.categoryCode3 = dr["SYS_A2_170"].ToString();
                    msdept.categoryName1 = dr["categoryName1"].ToString();
                    msdept.categoryName2 = dr["categoryName2"].ToString();
                    msdept.categoryName3 = dr["categoryName3"].ToString();
                    msdept.isHasChild = dr["isParent"].ToString();
                    entities.Add(msdept);
                }

            }
            catch
            {
            }

            // After a swallowed exception this holds only the departments mapped before the
            // failure, usually none.
            return entities;

        }
    }
}
