/*
 * Reads and writes a department tree stored in table SYS_A2. Each department's level code in
 * SYS_A2_30 is its parent's code plus one 4-character segment, so subtree and child queries
 * combine a prefix LIKE with a code-length test, and SYS_A2_70 = '0' marks active rows. Read
 * methods build SQL text, run it through DataAccessor, and map the rows onto MsDept objects or XML
 * strings; the variants taking a menu ID or page URL also read the LoginUser from the HTTP session
 * and narrow results with a SQL predicate from SysRightInterface. AddNew, Update and Delete queue
 * their statements in a list and pass them to DataAccessor.ExecuteNonQuery together, keeping moved
 * level codes, the dash-joined full name in SYS_A2_100 and each ancestor's descendant counter in
 * SYS_A2_140 in step. Sibling order shifts run earlier, in their own call, and string values enter
 * SQL through sqlValue and escapeSql, which double single quotes.
 */
#region 类：命名空间依赖

using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Collections;

using Callemex.Message;
using Callemex.Interface;
using Callemex.Utils;
using System.Web;
#endregion

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 部门信息数据访问
    /// </summary>
    public class DeptSQL : IDept
    {
        #region "接口实现" 

        #region "Gerneral Dept Methods"
        /// <summary>
        /// 根据部门ID，返回当前部门所有下级部门ID串,形式如下：1,2,3
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns></returns>
        public string GetNodeLevelStruct(string deptId)
        {
            // Empty input returns an empty string before any query runs, so callers can always
            // split the result on commas without a null check.
            if (string.IsNullOrEmpty(deptId))
            { return ""; }

            string retStr = "";
            // getDeptLayCodeById does not filter on the deleted flag, so a deleted department
            // still yields the IDs of any active descendants it has.
            string layCode = getDeptLayCodeById(deptId);

            // All active descendants, excluding the node itself, sorted by order. An unknown ID
            // gives an empty code, which matches every other active department.
            string strSQL = "select sys_a2_10 from sys_a2 where sys_a2_30 like '" + layCode + "%' and sys_a2_30<>'" + layCode + "' and sys_a2_70='0' order by sys_a2_60 asc";

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                while (reader.Read())
                {
                    // Every ID is followed by a comma while reading. Example: rows 5 and 9 build
                    // "5,9,", and the trim below turns it into "5,9".
                    retStr += reader["sys_a2_10"].ToString() + ",";
                }
            }
            // The guard matters for the no-descendant case: Substring with a length of -1 on an
            // empty string would throw.
            if (!string.IsNullOrEmpty(retStr))
            {
                retStr = retStr.Substring(0, retStr.Length - 1);
            }
            return retStr;
        }

        /// <summary>
        /// 根据传入部门ID获得部门信息对象
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns></returns>
        public MsDept GetDeptInfoById(string deptId)
        {
            // Only an empty ID gives null. An unknown or deleted ID still returns a new MsDept
            // object, with the fields below left unset.
            if (string.IsNullOrEmpty(deptId))
            { return null; }

            // The object is created before the lookup so the later queries for users, parent and
            // unit can attach to it even when the main row is not found.
            MsDept retDept = new MsDept();

            //查询部门数据
            StringBuilder strSQL = new StringBuilder();
            // managerName comes from the user table joined on SYS_A2_50, and the three category
            // names come from BAS_A1 joined on the three category codes. All joins are LEFT JOINs,
            // so a department with no manager or category still returns one row, and the missing
            // names read back as empty strings.
            strSQL.Append(" SELECT SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40,SYS_A2_50,SYS_A1_40 managerName,SYS_A2_60,SYS_A2_80,SYS_A2_90,");
            strSQL.Append(" SYS_A2_100,SYS_A2_110,SYS_A2_120,SYS_A2_150,SYS_A2_160,SYS_A2_170,");
            strSQL.Append(" B1.BAS_A1_40 AS categoryName1,B2.BAS_A1_40 AS categoryName2,B3.BAS_A1_40 AS categoryName3 ");
            strSQL.Append(" FROM SYS_A2 ");
            strSQL.Append(" LEFT JOIN SYS_A1 A1 ON A1.SYS_A1_10 = SYS_A2_50");
            strSQL.Append(" LEFT JOIN BAS_A1 B1 ON SYS_A2_150 = B1.BAS_A1_30 ");
            strSQL.Append(" LEFT JOIN BAS_A1 B2 ON SYS_A2_160 = B2.BAS_A1_30 ");
            strSQL.Append(" LEFT JOIN BAS_A1 B3 ON SYS_A2_170 = B3.BAS_A1_30 ");
            strSQL.Append(" WHERE SYS_A2_70='0' and SYS_A2_10=" + sqlValue(deptId));

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL.ToString()))
            {
                // Only the first row is read, which assumes SYS_A2_10 identifies one department.
                if (reader.Read())
                {
                    retDept.deptId = reader["SYS_A2_10"].ToString();
                    retDept.deptName = reader["SYS_A2_20"].ToString();
                    retDept.deptDesc = reader["SYS_A2_40"].ToString();
                    retDept.deptManagerId = reader["SYS_A2_50"].ToString();
                    retDept.deptManagerName = reader["managerName"].ToString();
                    retDept.deptOrder = reader["SYS_A2_60"].ToString();
                    retDept.deptCode = reader["SYS_A2_80"].ToString();
                    retDept.deptShortName = reader["SYS_A2_90"].ToString();

                    retDept.string1 = reader["SYS_A2_100"].ToString();
                    retDept.string2 = reader["SYS_A2_110"].ToString();
                    retDept.string3 = reader["SYS_A2_120"].ToString();

                    retDept.categoryCode1 = reader["SYS_A2_150"].ToString();
                    retDept.categoryCode2 = reader["SYS_A2_160"].ToString();
                    retDept.categoryCode3 = reader["SYS_A2_170"].ToString();

                    retDept.categoryName1 = reader["categoryName1"].ToString();
                    retDept.categoryName2 = reader["categoryName2"].ToString();
                    retDept.categoryName3 = reader["categoryName3"].ToString();
                }
            }

            //查询部门对应的人员信息
            List<MsUser> listUser = new List<MsUser>();
            // Users are found through link table sys_r1, where sys_r1_20 holds the department ID.
            // The condition on a1.sys_a1_90 sits in the WHERE clause, so link rows whose user
            // record is missing or fails that test are dropped.
            string cmdText = "select sys_r1_10,a1.sys_a1_40 from sys_r1 left join sys_a1 a1 on a1.sys_a1_10=sys_r1_10 where a1.sys_a1_90='0' AND sys_r1_20=" + sqlValue(deptId);
            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(cmdText))
            {
                while (reader.Read())
                {
                    MsUser tmpUser = new MsUser();
                    tmpUser.userId = reader["sys_r1_10"].ToString();
                    tmpUser.userName = reader["sys_a1_40"].ToString();
                    listUser.Add(tmpUser);
                }
            }
            // lstUser is always assigned, so callers get an empty list rather than null when no
            // user is linked.
            retDept.lstUser = listUser;

            //查询上级部门信息
            cmdText = "select sys_a2_30 from sys_a2 where sys_a2_70='0' and sys_a2_10=" + sqlValue(deptId);
            string codeForSearch = "";
            string upTypeId = "";
            string upTypeName = "";
            string upTypeCode = "";

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(cmdText))
            {
                if (reader.Read())
                {
                    // upTypeCode holds the department's own level code, not the parent's. It stays
                    // "" when the department is missing or deleted, and the length test below then
                    // treats it as top-level.
                    upTypeCode = reader["sys_a2_30"].ToString();
                }
            }

            // A code of 4 characters or fewer is top-level, so it has no parent and upDeptId stays
            // unset.
            if (upTypeCode.Length > 4)
            {
                // The parent's code is this code with its last 4 characters removed. Example:
                // "00030005" gives "0003".
                codeForSearch = upTypeCode.Substring(0, upTypeCode.Length - 4);

                // The parent lookup also requires an active row. If the parent's row is deleted,
                // no row is read and upDeptId and baseMeno1 are set to empty strings.
                cmdText = "select sys_a2_10,sys_a2_20 from sys_a2 where sys_a2_70='0' and sys_a2_30='" + codeForSearch + "'";

                using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(cmdText))
                {
                    if (reader.Read())
                    {
                        upTypeId = reader["sys_a2_10"].ToString();
                        upTypeName = reader["sys_a2_20"].ToString();
                    }
                }
                retDept.upDeptId = upTypeId;
                // In this result, baseMeno1 carries the parent department's name.
                retDept.baseMeno1 = upTypeName;
            }

            //查询单位
            cmdText = "select a4.sys_a4_10,a4.sys_a4_20 from sys_r5 left join sys_a4 a4 on a4.sys_a4_10=sys_r5_10 where sys_r5_20=" + sqlValue(deptId);
            // Only the first sys_r5 link row is used. With no link, relOrgan is not assigned here.
            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(cmdText))
            {
                if (reader.Read())
                {
                    MsOrgan retOrgan = new MsOrgan();
                    retOrgan.organId = reader["sys_a4_10"].ToString();
                    retOrgan.organName = reader["sys_a4_20"].ToString();
                    retDept.relOrgan = retOrgan;
                }
            }

            return retDept;
        }


        /// <summary>
        /// 根据传入单位ID获得该单位第一层级部门信息集
        /// </summary>
        /// <param name="organId">单位ID</param>
        /// <returns>MsDep[]部门信息对象实体数组</returns>
        public List<MsDept> GetStairDeptByOrganId(string organId)
        {
            // Empty input returns null, whereas a unit with no matching departments returns an
            // empty list.
            if (string.IsNullOrEmpty(organId))
            { return null; }

            List<MsDept> retListDept = new List<MsDept>();
            //查询一级的部门信息
            string strSQL;
            // The first level is taken as the shortest code length within the unit, not a fixed 4.
            // This lets a unit's tree start below the global top level.
            strSQL = " select a4.sys_a4_20 organName,a2.sys_a2_10 deptId,a2.sys_a2_20 deptName,a2.sys_a2_30 levelCode from sys_r5 left join sys_a4 a4 on a4.sys_a4_10=sys_r5_10 left join sys_a2 a2 on a2.sys_a2_10=sys_r5_20 where len(a2.sys_a2_30)="
                + GetFirstLayCodeLength(organId) + " and  sys_a2_70='0' and sys_r5_10=" + sqlValue(organId) + " order by sys_a2_60 asc";
            // Rows come from the unit link table sys_r5. The length condition on the joined
            // department column drops link rows whose department does not exist, because LEN of
            // NULL never equals a number.
            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                while (reader.Read())
                {
                    MsOrgan msOrgan = new MsOrgan();
                    // Only the unit name is copied into relOrgan. Its organId is not filled from
                    // this query.
                    msOrgan.organName = reader["organName"].ToString();

                    MsDept msDept = new MsDept();
                    msDept.relOrgan = msOrgan;
                    msDept.deptId = reader["deptId"].ToString();
                    msDept.deptName = reader["deptName"].ToString();
                    msDept.deptLevelCode = reader["levelCode"].ToString();
                    retListDept.Add(msDept);
                }
            }

            //检查当前部门下是否有下级部门
            string upLayCode = "";
            string DeptChildCounts = "";
            // Child detection runs one count query per returned department, after the reader above
            // is closed.
            for (int i = 0; i < retListDept.Count; i++)
            {
                // The department's own code serves as the prefix for its direct children.
                upLayCode = retListDept[i].deptLevelCode;
                // Direct child count: same prefix and exactly 4 characters longer. Deleted rows
                // are excluded here but not in CheckIsHasChild.
                strSQL = " select count(*) counts from sys_a2 where  sys_a2_70='0' and sys_a2_30 like '" + upLayCode + "%' and len(sys_a2_30)=(len('" + upLayCode + "')+4)";
                using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
                {
                    if (reader.Read())
                    {
                        // An aggregate query without GROUP BY returns exactly one row, so
                        // DeptChildCounts is always refreshed for each department.
                        DeptChildCounts = reader["counts"].ToString();
                    }
                }
                // isHasChild is a string flag: "0" when no active direct child exists, and "1"
                // otherwise.
                if (DeptChildCounts.Equals("0"))
                {
                    retListDept[i].isHasChild = "0";
                }
                else
                {
                    retListDept[i].isHasChild = "1";
                }
            }
            return retListDept;
        }

        /// <summary>
        /// 根据传入单位ID获得该单位第一层级部门信息集
        /// </summary>
        /// <param name="organId">单位ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <returns>MsDep[]部门信息对象实体数组</returns>
        public List<MsDept> GetStairDeptByOrganId(string organId, string menuId)
        {
            List<MsDept> retListDept = new List<MsDept>();
            // Precondition: the session must hold a LoginUser under "LogUserInfo". Without it,
            // user is null, and reading user.DeptId throws inside the try, which the catch
            // rethrows.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            try
            {
                StringBuilder sbSQL = new StringBuilder();

                sbSQL.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                // SYS_A2_140 is the descendant counter that AddNew, Update and Delete adjust. It
                // is read back under the alias isParent.
                sbSQL.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140 as isParent,SYS_A2_150, SYS_A2_160,");
                sbSQL.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                sbSQL.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sbSQL.Append(" FROM ((((SYS_A2 ");
                sbSQL.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
                sbSQL.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
                sbSQL.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
                sbSQL.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
                // Here the top level is a fixed code length of 4, unlike the unit-based overload,
                // which asks GetFirstLayCodeLength.
                sbSQL.Append(" WHERE SYS_A2_70 = '0' AND LEN(SYS_A2_30)=4 ");
                //权限过滤
                SysRightInterface right = new SysRightInterface();
                // hlstDept holds the codes the user is directly permitted to see. It stays empty
                // when no restriction applies, and that emptiness later decides how baseMeno1 is
                // marked.
                Hashtable hlstDept = new Hashtable();
                string deptRight = string.Empty;
                if (!string.IsNullOrEmpty(user.DeptId))
                {
                    // SysMenuDataRight returns SQL predicate text for this user and menu, and it
                    // is tested as text in the condition below.
                    deptRight = right.SysMenuDataRight(user, menuId, "1");

                    // The filter applies only when rights are restrictive. An empty result, "1 =
                    // 0", the exact "( (1 = 1) )" form, or a user in department "0" leaves the
                    // list unfiltered.
                    if (!string.IsNullOrEmpty(deptRight) && !deptRight.Trim().Equals("1 = 0") && !(user.DeptId.Equals("0")) && !deptRight.Equals("( (1 = 1) )"))
                    { 
                        Hashtable hParentDept=new Hashtable();
                        string parentCodeStr=string.Empty;

                        // The rights text is appended to the query as a raw SQL predicate over the
                        // department table.
                        string sql = "SELECT SYS_A2_30 FROM SYS_A2 WHERE 1=1 AND " + deptRight;
                        // Only the first table is used, and each row contributes one permitted
                        // level code.
                        DataTable dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
                        if (dt != null && dt.Rows.Count > 0)
                        { 
                            for(int i=0;i<dt.Rows.Count;i++)
                            {
                                // The hashtable keys are codes, so a code returned twice is stored
                                // once.
                                if (!hlstDept.ContainsKey(dt.Rows[i]["SYS_A2_30"].ToString()))
                                {
                                    hlstDept.Add(dt.Rows[i]["SYS_A2_30"].ToString(), dt.Rows[i]["SYS_A2_30"].ToString());
                                }
                                // All ancestors of every permitted department are collected, so
                                // the path leading to a permitted node stays visible.
                                this.getUpAllDeptCode(dt.Rows[i]["SYS_A2_30"].ToString(), ref hParentDept);
                            }

                            StringBuilder sbParentCode = new StringBuilder();

                            // The list is built as "( 'code1','code2' )". Example: permitted code
                            // "00010002" contributes "0001" and "00010002", giving "(
                            // '0001','00010002' )" in hashtable order, which IN does not depend
                            // on.
                            sbParentCode.Append("( ");
                            if (hParentDept != null && hParentDept.Count > 0)
                            {
                                foreach (DictionaryEntry item in hParentDept)
                                {
                                    sbParentCode.Append("'").Append(item.Key.ToString()).Append("',");
                                }
                                parentCodeStr = sbParentCode.ToString().TrimEnd(',') + " )";
                            }

                            // When the rights query returns no rows, hParentDept is empty, no IN
                            // clause is added, and hlstDept also stays empty.
                            if (!string.IsNullOrEmpty(parentCodeStr))
                            {
                                // Because ancestors are included, top-level nodes above any
                                // permitted department are returned as well.
                                sbSQL.Append(" and SYS_A2_30 IN ").Append(parentCodeStr);
                            }
                        }  
                        // The locals are cleared after use. The hashtable of permitted codes is
                        // kept for marking rows below.
                        dt = null;
                        hParentDept = null;
                    }
                }
                else
                {
                    // A user with no department gets no filtering.
                    deptRight="1=1";
                }
                // The final list is ordered by the order column SYS_A2_60, not by code.
                sbSQL.Append(" order by SYS_A2_60 ");

                // Tables[0] is the single result of the query assembled above, including the
                // optional IN clause.
                DataTable dtManyOrgan = DataAccessor.ExecuteDataSet(sbSQL.ToString()).Tables[0];
                foreach (DataRow dr in dtManyOrgan.Rows)
                {
                    MsDept msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = dr["SYS_A2_10"].ToString();
                    msDept.deptName = dr["SYS_A2_20"].ToString();
                    msDept.deptLevelCode = dr["SYS_A2_30"].ToString();
                    msDept.deptDesc = dr["SYS_A2_40"].ToString();
                    msDept.deptManagerId = dr["SYS_A2_50"].ToString();
                    msDept.deptManagerName = dr["managerName"].ToString();
                    msDept.deptOrder = dr["SYS_A2_60"].ToString();
                    msDept.effect = dr["SYS_A2_70"].ToString();
                    msDept.deptCode = dr["SYS_A2_80"].ToString();
                    msDept.deptShortName = dr["SYS_A2_90"].ToString();
                    msDept.string1 = dr["SYS_A2_100"].ToString();
                    msDept.string2 = dr["SYS_A2_110"].ToString();
                    msDept.string3 = dr["SYS_A2_120"].ToString();
                    msDept.categoryCode1 = dr["SYS_A2_150"].ToString();
                    msDept.categoryCode2 = dr["SYS_A2_160"].ToString();
                    msDept.categoryCode3 = dr["SYS_A2_170"].ToString();
                    msDept.categoryName1 = dr["categoryName1"].ToString();
                    msDept.categoryName2 = dr["categoryName2"].ToString();
                    msDept.categoryName3 = dr["categoryName3"].ToString();
                    // isHasChild receives the raw SYS_A2_140 counter text, for example "3", rather
                    // than the "0"/"1" flag set by the unfiltered overload.
                    msDept.isHasChild = dr["isParent"].ToString();
                    
                    // baseMeno1 = "1" marks a department as directly permitted. Ancestors shown
                    // only to reach one are left unmarked. With no filter, every node is marked.
                    if (hlstDept != null && hlstDept.Count > 0)
                    {
                        if (hlstDept.ContainsKey(dr["SYS_A2_30"].ToString()))
                        {
                            msDept.baseMeno1 = "1";
                        }
                    }
                    else
                    { 
                        msDept.baseMeno1 = "1";
                    }

                    retListDept.Add(msDept);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing session user, propagates to the caller.
                throw ex;
            }
            return retListDept; 
        }

        /// <summary>
        /// 获取部门编码第一层级编码长度
        /// </summary>
        /// <param name="organId">单位ID</param>
        /// <returns></returns>
        public string GetFirstLayCodeLength(string organId)
        {
            // Empty input returns "", which the unit-based caller never reaches because it checks
            // the same ID first.
            if (string.IsNullOrEmpty(organId))
            { return ""; }

            string firstLayCodeLength = "4";
            // MIN is taken on the code string, so the length is that of the lexically smallest
            // code. Where no rows exist, the default "4" is kept.
            string strSQL = " select len(min(sys_a2_30)) as minCodeLen  from sys_a2 left join sys_r5 on sys_a2_10=sys_r5_20  where sys_a2_70='0' and sys_r5_10=" + sqlValue(organId);
            // The left join from departments to links is filtered on sys_r5_10, so only
            // departments linked to this unit are considered.
            DataSet ds = DataAccessor.ExecuteDataSet(strSQL);
            if (ds != null && ds.Tables.Count > 0)
            {
                // An aggregate without GROUP BY always yields one row, so Rows[0] exists. Its
                // value is DBNull when nothing matched, and ToString turns that into "".
                string minLen = ds.Tables[0].Rows[0]["minCodeLen"].ToString();
                if (!string.IsNullOrEmpty(minLen))
                {
                    firstLayCodeLength = minLen; 
                }
            }
            // The length is returned as text because the caller concatenates it straight into a
            // LEN(...) = comparison.
            return firstLayCodeLength;
        }


        /// <summary>
        /// 根据传入部门ID获得所有下级部门信息集
        /// </summary>
        /// <param name="sDeptId">传入部门ID，格式：Id</param>
        /// <returns>MsDepts[]部门信息对象实体数组</returns>
        public List<MsDept> GetSubDepts(string sDeptId)
        {
            if (string.IsNullOrEmpty(sDeptId))
            { return null; }

            List<MsDept> retListDept = new List<MsDept>();

            //取父部门层级编码
            string upLayCode = "";
            // The parent's code is read without a deleted-flag filter. For an unknown ID,
            // upLayCode stays "", and the query below then becomes LIKE '%' with length 4, which
            // lists the active top-level departments.
            string strSQL = " select SYS_A2_30 from SYS_A2 where SYS_A2_10=" + sqlValue(sDeptId); 
            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                if (reader.Read())
                {
                    upLayCode = reader["SYS_A2_30"].ToString();
                }
            }
            // Direct children only: same prefix and exactly 4 more characters. Example: parent
            // "0003" matches "00030001" but not "000300010001".
            strSQL = " select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 sLevelCode,SYS_A2_60 as orderNum from sys_a2 where  sys_a2_70='0' and sys_a2_30 like '" + upLayCode
             + "%' and len(sys_a2_30)=(len('" + upLayCode + "')+4) ";
            strSQL += " order by sys_a2_60 asc";
            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                while (reader.Read())
                {
                    MsDept msDept = new MsDept();
                    msDept.deptId = reader["deptId"].ToString();
                    msDept.deptName = reader["deptName"].ToString();
                    msDept.deptLevelCode = reader["sLevelCode"].ToString();

                    retListDept.Add(msDept);
                }
            }

            //检查当前部门下是否又下级部门
            string curLayCode = "";
            string DeptChildCounts = "";
            for (int i = 0; i < retListDept.Count; i++)
            {
                // Each child is checked for active children of its own with the same
                // prefix-plus-four pattern, one query per child.
                curLayCode = retListDept[i].deptLevelCode;
                strSQL = "select count(*) counts from sys_a2 where  sys_a2_70='0' and sys_a2_30 like '" + curLayCode
                + "%' and len(sys_a2_30)=(len('" + curLayCode + "')+4)";

                using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
                {
                    if (reader.Read())
                    {
                        DeptChildCounts = reader["counts"].ToString();
                    }
                }

                // The same "0"/"1" flag convention as the unit-based first-level list is used.
                if (DeptChildCounts.Equals("0"))
                {
                    retListDept[i].isHasChild = "0";
                }
                else
                {
                    retListDept[i].isHasChild = "1";
                }
            }
            return retListDept;
        }

        /// <summary>
        /// 根据传入部门ID获得所有下级部门信息集
        /// </summary>
        /// <param name="sDeptId">传入部门ID，格式：Id</param>
        /// <param name="menuId">菜单ID</param>
        /// <returns>MsDepts[]部门信息对象实体数组</returns>
        public List<MsDept> GetSubDepts(string sDeptId, string menuId)
        {
            List<MsDept> retListDept = new List<MsDept>();
            // The same session precondition as the rights-aware first-level list applies here.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            try
            {
                StringBuilder sbSQL = new StringBuilder();

                sbSQL.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sbSQL.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140 as isParent,SYS_A2_150, SYS_A2_160,");
                sbSQL.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                sbSQL.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sbSQL.Append(" FROM ((((SYS_A2 ");
                sbSQL.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
                sbSQL.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
                sbSQL.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
                sbSQL.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
                sbSQL.Append(" WHERE SYS_A2_70 = '0' ");
                // With no parent ID, no parent condition is added, and every active department is
                // a candidate before rights filtering.
                if (!string.IsNullOrEmpty(sDeptId))
                {
                    // Direct children only: the code starts with the parent's code and is exactly
                    // 4 characters longer.
                    sbSQL.Append(" AND SYS_A2_30 like (select SYS_A2_30 from SYS_A2 where SYS_A2_10=" + sqlValue(sDeptId) + " and SYS_A2_70 = '0')+'%' ");
                    // The length subquery has no active-flag test, but the LIKE subquery above
                    // does. If the parent is deleted or missing, that subquery yields NULL, and no
                    // row matches.
                    sbSQL.Append(" AND LEN(SYS_A2_30)=(SELECT LEN(SYS_A2_30)+4 FROM SYS_A2 WHERE SYS_A2_10=" + sqlValue(sDeptId) + ") ");
                }
                //权限过滤
                SysRightInterface right = new SysRightInterface();
                Hashtable hlstDept = new Hashtable();
                string deptRight = string.Empty;
                if (!string.IsNullOrEmpty(user.DeptId))
                {
                    // The rights predicate is fetched and judged exactly as in the first-level
                    // variant.
                    deptRight = right.SysMenuDataRight(user, menuId, "1");

                    // Same rule as the top-level list: only restrictive rights narrow the children
                    // list, and their ancestors are kept visible.
                    if (!string.IsNullOrEmpty(deptRight) && !deptRight.Trim().Equals("1 = 0") && !(user.DeptId.Equals("0")) && !deptRight.Equals("( (1 = 1) )"))
                    {
                        Hashtable hParentDept = new Hashtable();
                        string parentCodeStr = string.Empty;

                        // The predicate text is appended after "WHERE 1=1 AND", so it must be a
                        // complete boolean SQL expression over SYS_A2.
                        string sql = "SELECT SYS_A2_30 FROM SYS_A2 WHERE 1=1 AND " + deptRight;
                        DataTable dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (!hlstDept.ContainsKey(dt.Rows[i]["SYS_A2_30"].ToString()))
                                {
                                    hlstDept.Add(dt.Rows[i]["SYS_A2_30"].ToString(), dt.Rows[i]["SYS_A2_30"].ToString());
                                }
                                // Ancestors of each permitted department are gathered into
                                // hParentDept.
                                this.getUpAllDeptCode(dt.Rows[i]["SYS_A2_30"].ToString(), ref hParentDept);
                            }

                            StringBuilder sbParentCode = new StringBuilder();

                            sbParentCode.Append("( ");
                            if (hParentDept != null && hParentDept.Count > 0)
                            {
                                foreach (DictionaryEntry item in hParentDept)
                                {
                                    sbParentCode.Append("'").Append(item.Key.ToString()).Append("',");
                                }
                                parentCodeStr = sbParentCode.ToString().TrimEnd(',') + " )";
                            }

                            if (!string.IsNullOrEmpty(parentCodeStr))
                            {
                                // Combined with the parent condition, only children that are
                                // permitted, or that lead down to a permitted department, remain.
                                sbSQL.Append(" and SYS_A2_30 IN ").Append(parentCodeStr);
                            }
                        }
                        dt = null;
                        hParentDept = null;
                    }
                }
                else
                {
                    // A user with no department gets no filtering, and hlstDept stays empty, so
                    // every row is marked below.
                    deptRight = "1=1";
                }
                sbSQL.Append(" order by SYS_A2_60 ");

                DataTable dtManyOrgan = DataAccessor.ExecuteDataSet(sbSQL.ToString()).Tables[0];
                foreach (DataRow dr in dtManyOrgan.Rows)
                {
                    MsDept msDept = null;
                    msDept = new MsDept();
                    msDept.deptId = dr["SYS_A2_10"].ToString();
                    msDept.deptName = dr["SYS_A2_20"].ToString();
                    msDept.deptLevelCode = dr["SYS_A2_30"].ToString();
                    msDept.deptDesc = dr["SYS_A2_40"].ToString();
                    msDept.deptManagerId = dr["SYS_A2_50"].ToString();
                    msDept.deptManagerName = dr["managerName"].ToString();
                    msDept.deptOrder = dr["SYS_A2_60"].ToString();
                    msDept.effect = dr["SYS_A2_70"].ToString();
                    msDept.deptCode = dr["SYS_A2_80"].ToString();
                    msDept.deptShortName = dr["SYS_A2_90"].ToString();
                    msDept.string1 = dr["SYS_A2_100"].ToString();
                    msDept.string2 = dr["SYS_A2_110"].ToString();
                    msDept.string3 = dr["SYS_A2_120"].ToString();
                    msDept.categoryCode1 = dr["SYS_A2_150"].ToString();
                    msDept.categoryCode2 = dr["SYS_A2_160"].ToString();
                    msDept.categoryCode3 = dr["SYS_A2_170"].ToString();
                    msDept.categoryName1 = dr["categoryName1"].ToString();
                    msDept.categoryName2 = dr["categoryName2"].ToString();
                    msDept.categoryName3 = dr["categoryName3"].ToString();
                    // As in the first-level variant, isHasChild carries the counter text from
                    // SYS_A2_140.
                    msDept.isHasChild = dr["isParent"].ToString();

                    // Rows whose code is in hlstDept get baseMeno1 = "1". Ancestors shown only for
                    // navigation keep the default.
                    if (hlstDept != null && hlstDept.Count > 0)
                    {
                        if (hlstDept.ContainsKey(dr["SYS_A2_30"].ToString()))
                        {
                            msDept.baseMeno1 = "1";
                        }
                    }
                    else
                    {
                        msDept.baseMeno1 = "1";
                    }

                    retListDept.Add(msDept);
                }
            }
            catch
            {
            }
            // The catch block discards errors, so callers get whatever rows were added before a
            // failure, possibly none.
            return retListDept;
        }

        /// <summary>
        /// 根据传入层级编码获得所有父节点层级编码字符串
        /// </summary>
        /// <param name="levelCode">层级编码</param>
        /// <returns></returns>
        public string getUpAllLevelCode(string levelCode)
        {
            // Empty input returns "" without building any list.
            string strRet = string.Empty;
            Hashtable htb = new Hashtable(); 
            
            if (!string.IsNullOrEmpty(levelCode))
            {
                StringBuilder sbCodeStr = new StringBuilder();
                //先把所有 父/父父/父父父的层级编码查询出来
                string subLayCode = string.Empty;
                // Same prefix expansion as getUpAllDeptCode. The result is a quoted,
                // comma-separated list whose order follows the hashtable, not the depth.
                int counts = levelCode.Length / 4;
                // Integer division ignores a trailing partial segment. Example: "000100" has
                // length 6, so counts is 1 and only "0001" is added.
                for (int i = 1; i <= counts; i++)
                {
                    subLayCode = levelCode.Substring(0, i * 4);
                    if (!htb.ContainsKey(subLayCode))
                    {
                        htb[subLayCode] = subLayCode;
                    }
                }
                //以下代码为构造结果集
                if (htb.Count > 0)
                {
                    foreach (DictionaryEntry item in htb)
                    {
                        // Each code is wrapped in single quotes and followed by a comma, and the
                        // last comma is trimmed. Example: "00010002" gives "'0001','00010002'" in
                        // hashtable order.
                        sbCodeStr.Append("'").Append(item.Key.ToString()).Append("',");
                    }
                    if (!string.IsNullOrEmpty(sbCodeStr.ToString()))
                    {
                        strRet = sbCodeStr.ToString().TrimEnd(',');
                    }
                }
                sbCodeStr = null;
            }
            htb = null;
            return strRet;
        }

        /// <summary>
        /// 根据单位ID和部门ID获得所有部门集合（不包含当前部门）
        /// 下拉框专用
        /// </summary>
        /// <param name="organId">单位ID</param>
        /// <param name="deptId">部门ID</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptForDDL(string organId,string deptId)
        {
            List<MsDept> retListDept = new List<MsDept>();

            // The filter starts with "and 1=1" so each optional clause below can be appended with
            // a leading "and".
            string filter = " and 1=1 ";
            if(!string.IsNullOrEmpty(organId))
            {
                // Restricting to a unit goes through the joined link table, so departments with no
                // unit link drop out whenever organId is given.
                filter = filter + " and r5.sys_r5_10=" + sqlValue(organId);
            }
            if (!string.IsNullOrEmpty(deptId))
            {
                // Excluding deptId keeps the department being edited out of its own parent
                // drop-down.
                filter = filter + " and sys_a2_10<>" + sqlValue(deptId);
            }
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 layCode,sys_a2_60 orderNum from sys_a2 ");
            // With no unit filter, a department linked to several units appears once per link row.
            strSQL.Append(" left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 ");
            strSQL.Append(" where sys_a2_70='0' ").Append(filter);
            strSQL.Append(" order by sys_a2_60 asc");

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL.ToString()))
            {
                while (reader.Read())
                {
                    MsDept msDept = new MsDept();
                    msDept.deptId = reader["deptId"].ToString();
                    msDept.deptName = reader["deptName"].ToString();
                    msDept.deptLevelCode = reader["layCode"].ToString();
                    msDept.deptOrder = reader["orderNum"].ToString();

                    retListDept.Add(msDept);
                }
                // The reader is closed explicitly before the using block also disposes it.
                reader.Close();
            }
            return retListDept;
        }


        /// <summary>
        /// 根据单位ID和部门ID获得所有部门集合（不包含当前部门）
        /// 权限控制
        /// 下拉框专用
        /// </summary>
        /// <param name="organId">单位ID</param>
        /// <param name="deptId">部门ID</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptForDDL(string organId, string deptId, string menuId)
        {

            // The method runs two SELECTs in one batch: the first lists all active departments,
            // and the second lists the unit-, exclusion- and rights-filtered set. Permitted codes
            // from the second are expanded to their ancestors, which are then picked from the
            // first.
            StringBuilder strSQL = new StringBuilder();
            StringBuilder tempSql = new StringBuilder();
            List<MsDept> retListDept = new List<MsDept>();
            DataTable dtDeptInfo = new DataTable();
            DataTable dtLayCode = new DataTable();
            DataTable dtLayCodeInfo = new DataTable();
            Hashtable hCode = new Hashtable();
            
                // The first SELECT applies no unit, exclusion or rights condition, so ancestors
                // can be found even outside the filtered set.
                tempSql.Append(" select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 layCode,sys_a2_60 orderNum from sys_a2 ");
                tempSql.Append(" left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 ");
                tempSql.Append(" where sys_a2_70='0' ");
                tempSql.Append(" order by sys_a2_60  asc");
                // The query text holds two SELECTs. The first returns all active departments, and
                // the second returns the filtered set. The code expects exactly two tables.
                strSQL.Append(tempSql.ToString());
                tempSql.Clear();

            // The filter is built the same way as in the two-argument overload.
            string filter = " and 1=1 ";
            if (!string.IsNullOrEmpty(organId))
            {
                filter = filter + " and r5.sys_r5_10=" + sqlValue(organId);
            }
            if (!string.IsNullOrEmpty(deptId))
            {
                filter = filter + " and sys_a2_10<>" + sqlValue(deptId);
            }
            SysRightInterface sysRight = new SysRightInterface();
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string deptRight = string.Empty;
            // Users with a department get a rights predicate. Users without one get "1=1", which
            // still passes the test below and is appended as a harmless condition.
            if (!string.IsNullOrEmpty(user.DeptId))
            {
                deptRight = sysRight.SysMenuDataRight(user, menuId, "1");
            }
            else
            {
                deptRight = "1=1";
            }

            string strDeptRight = string.Empty;
            // This rights check, unlike the others, does not test the "( (1 = 1) )" form.
            if (!string.IsNullOrEmpty(deptRight) && !deptRight.Trim().Equals("1 = 0") && !("0".Equals(user.DeptId)))
            {
                // The rights text is appended as a raw predicate after the unit and exclusion
                // conditions.
                filter = filter + " and " + deptRight;

                tempSql.Append(" select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 layCode,sys_a2_60 orderNum from sys_a2 ");
                tempSql.Append(" left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 ");
                tempSql.Append(" where sys_a2_70='0' ").Append(filter);
                tempSql.Append(" order by sys_a2_60  asc");
                strSQL.Append(tempSql.ToString());
                // strDeptRight keeps the filtered SELECT text so it can be re-run without the
                // exclusion if needed.
                strDeptRight = tempSql.ToString();
                tempSql.Clear();
            }
            else
            {
                // In the unrestricted case, the second SELECT carries only the unit and exclusion
                // conditions.
                tempSql.Append(" select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 layCode,sys_a2_60 orderNum from sys_a2 ");
                tempSql.Append(" left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 ");
                tempSql.Append(" where sys_a2_70='0' ").Append(filter);
                tempSql.Append(" order by sys_a2_60 asc");
                strSQL.Append(tempSql.ToString());
                tempSql.Clear();
            }
            try
            {
                string rightDeptId = string.Empty;
                // The two SELECTs are sent as one command text, and the data set is expected to
                // hold one table per SELECT, in that order.
                DataSet dsDept = DataAccessor.ExecuteDataSet(strSQL.ToString());
                // If the batch does not return two tables, both stay empty and the result is
                // empty.
                if (dsDept != null && dsDept.Tables.Count == 2)
                {
                    dtDeptInfo = dsDept.Tables[0];
                    dtLayCode = dsDept.Tables[1];
                }

                // Rights text of the form "SYS_A2_10 IN (x)" is stripped down to x. The result is
                // compared with deptId to see whether the only permitted department is the
                // excluded one.
                rightDeptId = deptRight.ToUpper().Replace("SYS_A2_10 IN ", "").Replace("(", "").Replace(")", "").Trim();

                // Example: deptRight "SYS_A2_10 IN (12)" strips to "12". If deptId is also "12",
                // the filtered query excluded the only permitted department, leaving no codes to
                // expand.
                if (rightDeptId == deptId) //与默认部门重复
                {
                    if (!string.IsNullOrEmpty(strDeptRight))
                    {
                        //不包含默认部门
                        string deptRightSql = strDeptRight.Replace("and sys_a2_10<>" + sqlValue(deptId), "");
                        // This re-run holds only one SELECT, so its single table replaces
                        // dtLayCode.
                        dtLayCode = DataAccessor.ExecuteDataSet(deptRightSql).Tables[0];
                    }

                }

                if (dtLayCode != null && dtLayCode.Rows.Count > 0)
                {
                    for (int i = 0; i < dtLayCode.Rows.Count; i++)
                    {
                        // All prefixes of every code in the filtered set go into hCode, so each
                        // permitted department brings its whole chain of ancestors.
                        getUpAllDeptCode(dtLayCode.Rows[i]["layCode"].ToString(), ref hCode);
                    }

                    StringBuilder sbParentCode = new StringBuilder();
                    string parentCodeStr = string.Empty;

                    sbParentCode.Append("( ");
                    if (hCode != null && hCode.Count > 0)
                    {
                        foreach (DictionaryEntry item in hCode)
                        {
                            sbParentCode.Append("'").Append(item.Key.ToString()).Append("',");
                        }
                        parentCodeStr = sbParentCode.ToString().TrimEnd(',') + " )";
                    }
                    // Clone copies the column schema only, giving an empty table to receive the
                    // selected rows.
                    dtLayCodeInfo = dtDeptInfo.Clone();
                    // Permitted departments plus their ancestors are selected from the full list,
                    // sorted by order. parentCodeStr is empty when no codes were gathered, which
                    // makes the filter expression invalid.
                    DataRow[] drR = dtDeptInfo.Select(" layCode in " + parentCodeStr, "orderNum asc");
                    if (drR != null && drR.Length > 0)
                    {
                        foreach (DataRow item in drR)
                        {
                            // ItemArray copies the row values, because a DataRow cannot be added
                            // directly to another table.
                            dtLayCodeInfo.Rows.Add(item.ItemArray);
                        }
                    }
                }
               
                // The same equality test as above runs again, now to drop the excluded department
                // after its ancestors have been collected.
                if (rightDeptId == deptId)//与默认部门重复
                {
                    //按原表结构建新表
                    DataTable dtNew = new DataTable();
                    dtNew = dtLayCodeInfo.Clone();
                    //将与默认部门不同的数据复制到新表
                    DataRow[] drR = dtLayCodeInfo.Select();
                    foreach (DataRow item in drR)
                    {
                        // The excluded department is removed from the final list after its
                        // ancestors have been kept.
                        if (item["deptId"].ToString() != deptId)
                        {
                            dtNew.Rows.Add(item.ItemArray);
                        }
                    }
                    dtLayCodeInfo = dtNew;
                    dtNew = null;
                    drR = null;
                }

                // Only the four selected columns are mapped, so the other MsDept fields stay
                // unset.
                if (dtLayCodeInfo != null && dtLayCodeInfo.Rows.Count > 0)
                {
                    for (int i = 0; i < dtLayCodeInfo.Rows.Count; i++)
                    {
                        MsDept msDept = new MsDept();
                        msDept.deptId = dtLayCodeInfo.Rows[i]["deptId"].ToString();
                        msDept.deptName = dtLayCodeInfo.Rows[i]["deptName"].ToString();
                        msDept.deptLevelCode = dtLayCodeInfo.Rows[i]["layCode"].ToString();
                        msDept.deptOrder = dtLayCodeInfo.Rows[i]["orderNum"].ToString();
                        retListDept.Add(msDept);
                    }
                }
            }
            catch
            { 
            
            }
            return retListDept;
        }

        /// <summary>
        /// 获取所有父节点的层级编码，加到Hashtable中
        /// </summary>
        /// <param name="deptCode">部门编码</param>
        /// <param name="codeHashtable">接受返回的数据</param>
        private void getUpAllDeptCode(string deptCode, ref Hashtable codeHashtable)
        {
            // An empty code adds nothing, and the caller's hashtable is left unchanged.
            if (!string.IsNullOrEmpty(deptCode))
            { 
                string subLayCode = string.Empty;
                // Every prefix in 4-character steps is added, including the code itself. Example:
                // "00010002" adds "0001" and "00010002". Duplicates across calls are skipped.
                int counts = deptCode.Length / 4;
                for (int i = 1; i <= counts; i++)
                {
                    subLayCode = deptCode.Substring(0, i * 4);
                    if (!codeHashtable.ContainsKey(subLayCode))
                    {
                        codeHashtable[subLayCode] = subLayCode;
                    }
                }
            }
        }

        /// <summary>
        /// 新增部门录入
        /// 补充权限(部门，人员，菜单)
        /// </summary>
        /// <param name="msDept">部门对象</param>
        /// <returns></returns>
        public MsResult AddNew(MsDept msDept)
        {
            // Every outcome is reported through the MsResult. Exceptions are caught below and
            // turned into result codes instead of propagating.
            MsResult result = new MsResult();
            try
            {
                List<string> lstCmdText = new List<string>();
                StringBuilder sbcmdText = new StringBuilder();
                // The new ID is read from the current maximum before insert. Two concurrent adds
                // can be given the same value.
                string newId = DataUtils.GetMaxId("sys_a2", "sys_a2_10").ToString();

                // An empty upDeptId yields a new top-level code. Otherwise the code is the
                // parent's code plus the next free 4-character suffix.
                string newLayCode = buildSubLayCodeByUpTypeId(msDept.upDeptId);
                // The full name is the parent's stored full name, a "-", and the new name, or just
                // the name for a top-level department.
                string newLayChineseName = this.buildSubLayChineseNameByUpTypeId(msDept);
                string orderNo = msDept.deptOrder;
                if (string.IsNullOrEmpty(orderNo))
                {
                    // With no order given, the department goes after its existing siblings.
                    orderNo = this.buildSubLayOrderNo(msDept.upDeptId);
                }
                else
                {
                    // With an explicit order, siblings at or after that position are pushed down
                    // before the insert is queued.
                    this.updateSameLevelOrderNo(msDept.upDeptId, newId.ToString(), orderNo);
                }

                sbcmdText.Append(" insert into sys_a2(sys_a2_10,sys_a2_20,sys_a2_30,sys_a2_40,sys_a2_50,sys_a2_60,sys_a2_70,sys_a2_80,sys_a2_90");
                sbcmdText.Append(" ,SYS_A2_100,SYS_A2_110,SYS_A2_120,SYS_A2_150,SYS_A2_160,SYS_A2_170) ");
                sbcmdText.Append(" values(");
                // The numeric ID is written unquoted. The order column receives orderNo whether it
                // was generated or supplied.
                sbcmdText.Append(newId).Append(",");
                // Direct Replace calls throw if these fields are null. The fields below go through
                // escapeSql, which passes null on.
                sbcmdText.Append("'").Append(msDept.deptName.Replace("'", "''")).Append("',");
                sbcmdText.Append("'").Append(newLayCode).Append("',");
                sbcmdText.Append("'").Append(msDept.deptDesc.Replace("'", "''")).Append("',");
                sbcmdText.Append("'").Append(msDept.deptManagerId.Replace("'", "''")).Append("',");
                sbcmdText.Append("'").Append(orderNo.Replace("'", "''")).Append("',");
                // New rows start active, with the deleted flag set to '0'.
                sbcmdText.Append("'0',");
                sbcmdText.Append("'").Append(msDept.deptCode.Replace("'", "''")).Append("',");
                sbcmdText.Append("'").Append(msDept.deptShortName.Replace("'", "''")).Append("',");
                // Column SYS_A2_100 receives the built full name, so msDept.string1 is not written
                // by an insert.
                sbcmdText.Append("'").Append(escapeSql(newLayChineseName)).Append("',");
                sbcmdText.Append("'").Append(escapeSql(msDept.string2)).Append("',");
                sbcmdText.Append("'").Append(escapeSql(msDept.string3)).Append("',");
                sbcmdText.Append("'").Append(escapeSql(msDept.categoryCode1)).Append("',");
                sbcmdText.Append("'").Append(escapeSql(msDept.categoryCode2)).Append("',");
                sbcmdText.Append("'").Append(escapeSql(msDept.categoryCode3)).Append("'");
                sbcmdText.Append(")");
                lstCmdText.Add(sbcmdText.ToString());

                // Remove empties the builder so it can be reused for the next statement.
                sbcmdText.Remove(0, sbcmdText.ToString().Length);

                //录入单位关联信息
                MsOrgan retOrgan = msDept.relOrgan;
                // Precondition: relOrgan must be non-null. A unit link row is added only when its
                // organId is set.
                if (!string.IsNullOrEmpty(retOrgan.organId))
                {
                    sbcmdText.Append(" insert into sys_r5(sys_r5_10,sys_r5_20)");
                    sbcmdText.Append(" values(");
                    sbcmdText.Append(sqlValue(retOrgan.organId)).Append(",");
                    sbcmdText.Append(newId);
                    sbcmdText.Append(" )");
                    lstCmdText.Add(sbcmdText.ToString());

                    sbcmdText.Remove(0, sbcmdText.ToString().Length);
                }

                //录入人部门关联信息
                if (null != msDept.relUser)
                {
                    MsUser relUser = msDept.relUser;

                    if (!string.IsNullOrEmpty(relUser.userIds))
                    {
                        // Each comma-separated user ID gets its own link row to the new
                        // department, with sys_r1_30 set to '0'.
                        string[] userIds = relUser.userIds.Split(',');
                        for (int i = 0; i < userIds.Length; i++)
                        {
                            sbcmdText.Append(" insert into sys_r1(sys_r1_10,sys_r1_20,sys_r1_30)");
                            sbcmdText.Append(" values(");
                            sbcmdText.Append(sqlValue(userIds[i])).Append(",");
                            sbcmdText.Append(newId).Append(",");
                            sbcmdText.Append("'0'");
                            sbcmdText.Append(" )");
                            lstCmdText.Add(sbcmdText.ToString());

                            sbcmdText.Remove(0, sbcmdText.ToString().Length);
                        }
                    }
                }

                // Every ancestor's descendant counter is incremented by one. The new node itself
                // starts with no counter value set.
                if (!string.IsNullOrEmpty(newLayCode) && newLayCode.Length > 4)
                {
                    int curLen = newLayCode.Length;
                    int nextLen = curLen - 4;
                    string subLayCode = string.Empty;
                    // The walk starts one level above the new node and stops at length 4. Example:
                    // new code "000100020003" queues increments for "00010002" and then "0001".
                    while (nextLen >= 4)
                    {
                        subLayCode = newLayCode.Substring(0, nextLen);
                        sbcmdText.Append(" UPDATE dbo.SYS_A2 SET SYS_A2_140=CAST((CAST(ISNULL(SYS_A2_140,0) AS INT)+1) AS VARCHAR(20)) WHERE SYS_A2_30='")
                            .Append(subLayCode).Append("'");
                        lstCmdText.Add(sbcmdText.ToString());
                        sbcmdText.Clear();
                        nextLen -= 4;
                    }

                }

                // A positive return from ExecuteNonQuery is treated as success.
                int resultInt = DataAccessor.ExecuteNonQuery(lstCmdText);

                if (resultInt > 0)
                {
                    // On success, resultNum carries the new ID, resultMsg the name, baseMeno1 the
                    // order used and baseMeno2 the comma-separated ancestor IDs.
                    result.resultNum = newId;
                    result.resultMsg = msDept.deptName;
                    result.baseMeno1 = orderNo;

                    // The ancestor chain is read back after commit to return IDs from the top
                    // level down to the new node.
                    string allUpId = this.getAllUpDeptId(newId);

                    result.baseMeno2 = allUpId;
                }
                else
                {
                    // The fixed negative strings in baseMeno1 and baseMeno2 distinguish a failed
                    // save from a successful one for callers reading those fields.
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                    result.baseMeno1 = "-111";
                    result.baseMeno2 = "-1111";
                }
                sbcmdText = null;
                lstCmdText = null;
            }
            catch (Exception ex)
            {
                // "-990" marks an exception, with the exception's message passed back in
                // resultMsg.
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
                result.baseMeno1 = "-111";
                result.baseMeno2 = "-1111";
            }
            return result;
        }

        //根据ID，获得所有上级部门ID串
        private string getAllUpDeptId(string id)
        {
            string retStr=string.Empty;

            if (!string.IsNullOrEmpty(id))
            {
                // The code is read without an active-flag test. ExecuteScalar yields null when the
                // ID has no row, and deptLayCode then stays "", so the loop below does not run.
                object obj = DataAccessor.ExecuteScalar("select sys_a2_30 from sys_a2 where sys_a2_10=" + sqlValue(id));
                string deptLayCode = string.Empty;
                if (!(null == obj))
                {
                    deptLayCode = obj.ToString();
                }
                SysOrganInterface organDB = new SysOrganInterface();
                // The whole department list is loaded once and searched in memory for each level,
                // instead of running one query per level.
                List<MsDept> lstDept = organDB.GetAllDeptInfo();
                StringBuilder sb = new StringBuilder(); 
                //串成树形结构 层次 层级编码
                int counts = deptLayCode.Length;
                // Prefixes are walked from the top level down, so IDs come out root-first and end
                // with the department itself.
                for (int levelCounts = 4; levelCounts <= counts; levelCounts = levelCounts + 4)
                {
                    string curlayCode = deptLayCode.Substring(0, levelCounts);

                    // Example: code "00010002", where "0001" belongs to ID 3 and "00010002" to ID
                    // 8, builds "3,8,", which is then trimmed to "3,8".
                    for (int i = 0; i < lstDept.Count; i++)
                    {
                        // The first match wins. Duplicate codes, for example from deleted rows,
                        // may return either ID.
                        if (lstDept[i].deptLevelCode.Equals(curlayCode))
                        {
                            sb.Append(lstDept[i].deptId).Append(",");
                            break;
                        }
                    }
                }
                // An empty builder means no level matched, and "" is returned.
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    retStr = sb.ToString().TrimEnd(',');
                }
            }
            return retStr;
        }

        /// <summary>
        /// 修改部门信息
        /// </summary>
        /// <param name="msDept">部门对象</param>
        /// <returns></returns>
        public MsResult Update(MsDept msDept)
        {
            MsResult result = new MsResult();
            try
            {
                List<string> lstCmdText = new List<string>();
                StringBuilder sbCmdText = new StringBuilder();

                // The department keeps its ID through a move, and all statements below address it
                // by this value.
                string oldId = msDept.deptId;
                string newLayCode = string.Empty;

                //如果发生了上退转移，串联修改其下级部门层级编码
                if (!isChangeUpDept(msDept.upDeptId, msDept.deptId))
                {
                    // The new code is built before any statement runs, so it is computed from the
                    // tree as it stands before the move.
                    newLayCode = buildSubLayCodeByUpTypeId(msDept.upDeptId);

                    //修改子层级编码
                    this.UpdateSubDept(ref lstCmdText, msDept.deptId, newLayCode);

                    //获得所有上级的”直系子孙“数，为修改数据库用 update sys_a2 set sys_a2_140=sys_a2_140-该count where left(SYS_A2_30,层级编码长度)=sys_a2_30
                    object curDeptCode = DataAccessor.ExecuteScalar(" SELECT sys_A2_30 FROM sys_a2 WHERE SYS_A2_10=" + sqlValue(oldId));
                    // downCounts covers the node itself plus all of its active descendants. The
                    // same number is subtracted from every old ancestor and added to every new
                    // ancestor.
                    int downCounts = (int)DataAccessor.ExecuteScalar("  SELECT COUNT(1) FROM dbo.SYS_A2 WHERE SYS_A2_30 LIKE (SELECT sys_A2_30 FROM sys_a2 WHERE SYS_A2_10=" + sqlValue(oldId) + ")+'%' and sys_a2_70='0' ");


                    // The counter walk uses the code stored before the move, because the queued
                    // code change has not run yet.
                    string upLayCode = string.Empty;
                    // A DBNull code skips the decrement walk entirely.
                    if (!(curDeptCode is DBNull))
                    {
                        string curDeptLayCode = curDeptCode.ToString();
                        int strLen = curDeptLayCode.Length;
                        int UpDeptLen = strLen - 4;
                        // Each step walks up one 4-character level. The walk stops before the
                        // empty prefix, so top-level nodes never adjust any parent. Example: code
                        // "000100020003" updates "00010002" and then "0001".
                        while (UpDeptLen >= 4)
                        {
                            upLayCode = curDeptLayCode.Substring(0, UpDeptLen);

                            // Example: moving a node with two active descendants gives downCounts
                            // 3, so each old ancestor's counter drops by 3.
                            sbCmdText.Append(" UPDATE dbo.SYS_A2 SET SYS_A2_140=CAST((CAST(ISNULL(SYS_A2_140,0) AS INT)-"
                                 + downCounts + ") AS VARCHAR(20)) WHERE SYS_A2_30='").Append(upLayCode).Append("'");
                            lstCmdText.Add(sbCmdText.ToString());
                            sbCmdText.Clear();
                            UpDeptLen -= 4;
                        }

                    }


                    // Codes of length 4 or less have no ancestors, so nothing is added for them.
                    if (!string.IsNullOrEmpty(newLayCode) && newLayCode.Length > 4)
                    {
                        int curLen = newLayCode.Length;
                        int nextLen = curLen - 4;
                        string subLayCode = string.Empty;
                        // The increment mirrors the decrement over the new code's ancestors.
                        // Example: new code "00050001" adds downCounts to "0005" only.
                        while (nextLen >= 4)
                        {
                            subLayCode = newLayCode.Substring(0, nextLen);
                            sbCmdText.Append(" UPDATE dbo.SYS_A2 SET SYS_A2_140=CAST((CAST(ISNULL(SYS_A2_140,0) AS INT)+" 
                                + downCounts + ") AS VARCHAR(20)) WHERE SYS_A2_30='").Append(subLayCode).Append("'");
                            lstCmdText.Add(sbCmdText.ToString());
                            sbCmdText.Clear();
                            nextLen -= 4;
                        }
                    }
                    
                }

                //覆盖原有的层级名称
                string newLayChineseName=string.Empty;
                // The full name is rebuilt from the submitted parent's stored full name, which
                // also covers a rename without a move.
                newLayChineseName = buildSubLayChineseNameByUpTypeId(msDept);
                
                // The full layer name is rewritten on every update, even when nothing moved, so
                // renames propagate down to descendants.
                this.UpdateSubDeptChineseName(ref lstCmdText, msDept.deptId, newLayChineseName);

                string orderNo = msDept.deptOrder;
                // With no order given, buildSubLayOrderNo takes the maximum among the parent's
                // active children. When the department stays under the same parent, that maximum
                // includes its own order, so it is placed after its siblings.
                if (string.IsNullOrEmpty(orderNo))
                {
                    orderNo = this.buildSubLayOrderNo(msDept.upDeptId);
                }
                else
                {
                    // Sibling orders are shifted right away in their own batch, before and apart
                    // from the main batch. A later failure leaves them shifted.
                    this.updateSameLevelOrderNo(msDept.upDeptId, msDept.deptId, orderNo);
                }
                
                //修改部门信息
                sbCmdText.Append("update sys_a2 set ");
                sbCmdText.Append(" sys_a2_20 ='").Append(escapeSql(msDept.deptName)).Append("',");
                // The code column is written only on a move, when newLayCode is non-empty.
                // Otherwise the stored code is kept.
                if (!string.IsNullOrEmpty(newLayCode))
                {
                    sbCmdText.Append(" sys_a2_30 ='").Append(newLayCode).Append("',");
                }
                sbCmdText.Append(" sys_a2_40 ='").Append(escapeSql(msDept.deptDesc)).Append("',");
                sbCmdText.Append(" sys_a2_50 ='").Append(escapeSql(msDept.deptManagerId)).Append("',");
                // The stored order is orderNo, which is the submitted value or, when none was
                // given, the generated one.
                sbCmdText.Append(" sys_a2_60 ='").Append(escapeSql(orderNo)).Append("',");
                sbCmdText.Append(" sys_a2_80 ='").Append(escapeSql(msDept.deptCode)).Append("',");
                sbCmdText.Append(" sys_a2_90 ='").Append(escapeSql(msDept.deptShortName)).Append("',");
                sbCmdText.Append(" sys_a2_100 ='").Append(escapeSql(newLayChineseName)).Append("',");
                sbCmdText.Append(" sys_a2_110 ='").Append(escapeSql(msDept.string2)).Append("',");
                sbCmdText.Append(" sys_a2_120 ='").Append(escapeSql(msDept.string3)).Append("',");
                sbCmdText.Append(" sys_a2_150 ='").Append(escapeSql(msDept.categoryCode1)).Append("',");
                sbCmdText.Append(" sys_a2_160 ='").Append(escapeSql(msDept.categoryCode2)).Append("',");
                sbCmdText.Append(" sys_a2_170 ='").Append(escapeSql(msDept.categoryCode3)).Append("'");
                sbCmdText.Append(" where sys_a2_10=").Append(sqlValue(oldId));

                lstCmdText.Add(sbCmdText.ToString());

                sbCmdText.Remove(0, sbCmdText.ToString().Length);

                //修改单位关联信息
                MsOrgan retOrgan = msDept.relOrgan;
                // relOrgan must be non-null. An existing unit link is rewritten, and no link is
                // created when none exists.
                if (!string.IsNullOrEmpty(retOrgan.organId))
                {
                    sbCmdText.Append("update sys_r5 ");
                    sbCmdText.Append(" set sys_r5_10=").Append(sqlValue(retOrgan.organId));
                    sbCmdText.Append(" where sys_r5_20=").Append(sqlValue(oldId));

                    lstCmdText.Add(sbCmdText.ToString());

                    sbCmdText.Remove(0, sbCmdText.ToString().Length);
                }

                //录入人部门关联信息
                if (null!=msDept.relUser)
                {
                    // A null relUser leaves all user links untouched. A non-null one with an empty
                    // list removes every link to this department.
                    MsUser relUser = msDept.relUser;
                    // All current links to this department are removed before being re-added, so
                    // the submitted list replaces the old one.
                    sbCmdText.Append("delete from sys_r1 ");
                    sbCmdText.Append(" where sys_r1_20 =").Append(sqlValue(oldId));

                    lstCmdText.Add(sbCmdText.ToString());
                    sbCmdText.Remove(0, sbCmdText.ToString().Length);

                    if (!string.IsNullOrEmpty(relUser.userIds))
                    {
                        string[] userIds = relUser.userIds.Split(',');
                        sbCmdText.Append("delete from sys_r1 ");
                        // Submitted users are first removed from any other department, so each
                        // user ends up linked to this one department only.
                        sbCmdText.Append(" where sys_r1_10 in(").Append(sqlValueList(relUser.userIds)).Append(")");
                        lstCmdText.Add(sbCmdText.ToString());
                        sbCmdText.Remove(0, sbCmdText.ToString().Length);

                        // Each submitted user is relinked to this department, with sys_r1_30 set
                        // to '0', as in AddNew.
                        for (int i= 0; i < userIds.Length; i++)
                        {
                            sbCmdText.Append(" insert into sys_r1(sys_r1_10,sys_r1_20,sys_r1_30)");
                            sbCmdText.Append(" values(");
                            sbCmdText.Append(sqlValue(userIds[i])).Append(",");
                            sbCmdText.Append(sqlValue(oldId)).Append(",");
                            sbCmdText.Append("'0'");
                            sbCmdText.Append(" )");
                            lstCmdText.Add(sbCmdText.ToString());

                            sbCmdText.Remove(0, sbCmdText.ToString().Length);
                        }
                    }
                }

                // All statements are sent together after being queued in order. Re-coding and
                // counter updates are placed before the row update that writes the new code.
                int resultInt = DataAccessor.ExecuteNonQuery(lstCmdText);

                // Success and failure fields follow the same convention as AddNew, with the
                // existing ID in resultNum.
                if (resultInt > 0)
                {
                    result.resultNum = oldId;
                    result.resultMsg = msDept.deptName;
                    result.baseMeno1 = orderNo;

                    // The ancestor IDs are read after the batch, so they reflect the new position
                    // after a move.
                    string allUpId = this.getAllUpDeptId(oldId);

                    result.baseMeno2 = allUpId;
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                    result.baseMeno1 = "-111";
                    result.baseMeno2 = "-1111";
                }
                sbCmdText = null;
                lstCmdText = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
                result.baseMeno1 = "-111";
                result.baseMeno2 = "-1111";
            }
            return result;
        }

        /// <summary>
        /// SQL字符串值中的单引号转义
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns></returns>
        private static string escapeSql(string value)
        {
            // Null passes through unchanged. sqlValue then yields "''", an empty string literal.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成带单引号的SQL字符串值
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns></returns>
        private static string sqlValue(string value)
        {
            // Example: O'Hare becomes 'O''Hare', a single SQL string literal.
            return "'" + escapeSql(value) + "'";
        }

        /// <summary>
        /// 生成逗号分隔的SQL字符串值列表
        /// </summary>
        /// <param name="values">逗号分隔的值</param>
        /// <returns></returns>
        private static string sqlValueList(string values)
        {
            // Each comma-separated item is quoted on its own. Spaces around items are kept.
            string[] items = values.Split(',');
            // Example: "3, 5" becomes "'3',' 5'". Callers pass non-empty text, because Split on
            // null would throw.
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = sqlValue(items[i]);
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// 修改子层级编码；
        /// </summary>
        /// <param name="lstCmdText"></param>
        /// <param name="oldDeptId"></param>
        /// <param name="newDeptCode"></param>
        private void UpdateSubDept(ref List<string> lstCmdText,string oldDeptId, string newDeptCode)
        {
            
            // Without an ID, nothing is queued and the caller's list is unchanged.
            if (string.IsNullOrEmpty(oldDeptId))
            {
                return;
            }
            // The LIKE on the node's own code also returns deleted rows, so those are re-coded as
            // well.
            string cmdText = " select sys_a2_10,sys_a2_30 from sys_a2 where sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10=" + sqlValue(oldDeptId) + ")+'%'  order by sys_a2_30 ";
            
            // The query reads the current codes. In Update, this runs before any queued statement
            // executes, so it sees the tree as it was before the move.
            DataSet ds = DataAccessor.ExecuteDataSet(cmdText);
            if (ds != null && ds.Tables.Count > 0)
            {
                string retStr = string.Empty;
                string newLevelCode = string.Empty;
                // The first row sorted by code is taken as the moved node itself, because its code
                // is a prefix of every other row returned. This holds only if no other department
                // shares that exact code.
                string oldDeptCode = ds.Tables[0].Rows[0]["sys_a2_30"].ToString();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // IDs are compared as strings. The moved node itself is skipped here, because
                    // the caller's row update writes its new code.
                    if (oldDeptId != dr["sys_a2_10"].ToString())
                    {
                        // Each descendant keeps its suffix below the moved node and gets the new
                        // code as its prefix. Example: old "00020003", new "00050001", child
                        // "000200030004" becomes "000500010004".
                        newLevelCode = newDeptCode + dr["sys_a2_30"].ToString().Substring(oldDeptCode.Length);
                        // Row IDs are written unquoted into the update, taken as read from the
                        // database.
                        retStr = "update sys_a2 set sys_a2_30='" + newLevelCode + "' where sys_a2_10=" + dr["sys_a2_10"].ToString();
                        lstCmdText.Add(retStr);
                    }
                }
                
            }
        }

        /// <summary>
        /// Queues updates of the full-name column SYS_A2_100 for a department and every row whose
        /// code starts with its code. The edited node gets the new name, and descendants get their
        /// old name with the node's old full-name prefix replaced. Rows are read by the current
        /// code, so this works for a move as well, because the queued code changes have not run
        /// yet.
        /// </summary>
        private void UpdateSubDeptChineseName(ref List<string> lstCmdText, string oldDeptId, string newDeptChName)
        {
            if (string.IsNullOrEmpty(oldDeptId))
            {
                return;
            }
            
            //更改选中节点的层级代码记录的中文名称
            //查找选中节点下的所有子节点，包含选中节点；
            string cmdText = " select sys_a2_10,sys_a2_20,sys_a2_30,sys_a2_100 from sys_a2 where sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10=" + sqlValue(oldDeptId) + ")+'%'  order by sys_a2_30 ";
            
            DataSet ds = DataAccessor.ExecuteDataSet(cmdText);
            if (ds != null && ds.Tables.Count > 0)
            {
                string retStr = string.Empty;
                string newChineseName = string.Empty;
                // The first row sorted by code is taken as the edited node, so its old full name
                // and code serve as the prefix and anchor for every descendant.
                string oldDeptChName = ds.Tables[0].Rows[0]["sys_a2_100"].ToString();
                string selDeptCode = ds.Tables[0].Rows[0]["sys_a2_30"].ToString();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (oldDeptId != dr["sys_a2_10"].ToString())//遍历子节点，并且修改他们的名字
                    {
                        //保留子节点的名称信息
                        if (!string.IsNullOrEmpty(dr["sys_a2_100"].ToString()))
                        {
                            // The old full name of the edited node is cut off as a prefix. The
                            // remainder normally starts with "-", which is kept. Otherwise a "-"
                            // is inserted between the new name and the remainder.
                            string deptChineseName = dr["sys_a2_100"].ToString().Substring(oldDeptChName.Length);
                            if (deptChineseName.IndexOf('-') == 0)
                            {
                                // Example: old node name "A-B", new "A-C", and descendant "A-B-D".
                                // The remainder is "-D", giving "A-C-D".
                                newChineseName = newDeptChName + dr["sys_a2_100"].ToString().Substring(oldDeptChName.Length);
                                retStr = "update sys_a2 set sys_a2_100='" + escapeSql(newChineseName) + "' where sys_a2_10=" + dr["sys_a2_10"].ToString();
                                lstCmdText.Add(retStr);
                            }
                            else
                            {
                                // When the remainder lacks a leading "-", one is inserted.
                                // Example: remainder "D" gives "A-C-D".
                                newChineseName = newDeptChName + "-" + dr["sys_a2_100"].ToString().Substring(oldDeptChName.Length);
                                retStr = "update sys_a2 set sys_a2_100='" + escapeSql(newChineseName) + "' where sys_a2_10=" + dr["sys_a2_10"].ToString();
                                lstCmdText.Add(retStr);
                            }
                        }
                        else
                        {
                            //不存在层级名称时，按层级编码重新组合
                            string curDeptCode = dr["sys_a2_30"].ToString();
                            string allParentName = string.Empty;                    //所有父节点层级名称集合
                            string partName = string.Empty;

                            // Descendants with no stored full name have it rebuilt from ancestor
                            // names, found by trimming the code 4 characters at a time. Parts
                            // collected above the edited node are prepended, and the edited node's
                            // new full name leads.
                            for (int i = 1; i <= (curDeptCode.Length / 4); i++)
                            {
                                // Example: edited code "0001" and descendant "000100020003". For
                                // i=1, the part is "00010002", whose name X is prepended, giving
                                // "X-". For i=2, the part is "0001", which matches, and the result
                                // is the new name + "-X-" + the descendant's own name.
                                partName = curDeptCode.Substring(0, curDeptCode.Length - i * 4);
                                string subDeptName = string.Empty;
                                if (partName != selDeptCode && partName.Length >= 4)
                                {
                                    // The ancestor is looked up in the rows already loaded. It
                                    // therefore has to lie within the edited node's subtree, which
                                    // it does by construction.
                                    subDeptName = ds.Tables[0].Select("sys_a2_30='" + partName + "'")[0]["sys_a2_20"].ToString();
                                    allParentName = subDeptName + "-" + allParentName;
                                }
                                else if (partName == selDeptCode)
                                {
                                    // The descendant's own short name SYS_A2_20 closes the rebuilt
                                    // full name.
                                    newChineseName = newDeptChName + "-" + allParentName + dr["sys_a2_20"].ToString();
                                    break;
                                }
                            }
                            retStr = "update sys_a2 set sys_a2_100='" + escapeSql(newChineseName) + "' where sys_a2_10=" + dr["sys_a2_10"].ToString();
                            lstCmdText.Add(retStr);
                        }
                    }
                    else//修改的节点名称
                    {
                        // The edited node gets the new full name exactly as built by the caller.
                        newChineseName = newDeptChName;
                        retStr = "update sys_a2 set sys_a2_100='" + escapeSql(newChineseName) + "' where sys_a2_10=" + dr["sys_a2_10"].ToString();
                        lstCmdText.Add(retStr);
                    }
                }

            }
        }
        //生成同级部门的排序号
        private string buildSubLayOrderNo(string upTypeId)
        {
            
            // Generates the next sibling order under the given parent. An empty parent ID gives an
            // empty code, so the query covers the top-level departments, which have length 4.
            string retStr = "";
            string upLayCode = GetDeptCodeById(upTypeId);
            int curLen = upLayCode.Length;

            // The highest order among active direct children under the parent, plus one. "1" is
            // used when none exist. MAX is taken on the column as stored, so the result depends on
            // its type.
            string strSQL = "SELECT MAX(SYS_A2_60) AS MAXORDER FROM SYS_A2 WHERE SYS_A2_70=0 AND SYS_A2_30 LIKE '" + upLayCode.Replace("'","''") + "%' AND LEN(SYS_A2_30)=" + (curLen + 4).ToString();
            string maxOrder = "";

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                // reader[0] is DBNull rather than null when MAX finds no rows. Its ToString is "",
                // which leads to the "1" default below.
                if (reader.Read() && null!=reader[0])
                {
                    maxOrder = reader["MAXORDER"].ToString();
                }
            }

            if (string.IsNullOrEmpty(maxOrder))
            {
                // Example: siblings with orders 2 and 7 give "8". No siblings give "1".
                retStr = "1";
            }
            else
            {
                // int.Parse throws when the maximum order is not numeric.
                retStr = (int.Parse(maxOrder) + 1).ToString();
            }
            return retStr;
        }

        /// <summary>
        /// 根据父部门和子部门ID，调整排序号，影响排序号相同的
        /// </summary>
        /// <param name="upAstTypeId">父部门ID，如果为NULL,则是顶层部门</param>
        /// <param name="curTypeId">当前部门ID</param>
        /// <param name="orderNo">排序号</param>
        private void updateSameLevelOrderNo(string upAstTypeId, string curTypeId, string orderNo)
        {
            try
            {
                // An empty parent ID yields "", so the siblings considered are the top-level
                // departments.
                string upLayCode = GetDeptCodeById(upAstTypeId);

                int CodeLen = upLayCode.Length;

                // orderNo must parse as an integer, otherwise Convert throws. Siblings at or above
                // the requested order are renumbered starting one past it. Example: order 3 with
                // siblings at 3, 4 and 7 gives 4, 5 and 6.
                int newOrderNo = System.Convert.ToInt32(orderNo);

                // The department itself is excluded, so its own current order is never shifted.
                string selectSql =
                     "SELECT SYS_A2_10,SYS_A2_60 FROM SYS_A2 WHERE SYS_A2_70=0 AND SYS_A2_10<>"
                    + sqlValue(curTypeId) + " AND SYS_A2_30 LIKE '" + escapeSql(upLayCode) + "%' AND LEN(SYS_A2_30)=" + CodeLen + "+4  AND SYS_A2_60>=" + newOrderNo + " ORDER BY SYS_A2_60 ASC";

                DataTable dt = DataAccessor.ExecuteDataSet(selectSql).Tables[0];
                List<string> lstCmdText = new List<string>();
                if (dt != null && dt.Rows.Count > 0)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The counter is incremented before each write, so the first shifted
                        // sibling lands at orderNo + 1, and later ones follow consecutively in
                        // their old order.
                        newOrderNo += 1;
                        string sqlUpdate = "UPDATE SYS_A2 SET SYS_A2_60=" + newOrderNo + " WHERE SYS_A2_10=" + dt.Rows[i]["SYS_A2_10"];
                        lstCmdText.Add(sqlUpdate);
                    }
                    // These updates run immediately in their own ExecuteNonQuery call, separate
                    // from the caller's main batch.
                    DataAccessor.ExecuteNonQuery(lstCmdText);
                }
                dt = null;
                lstCmdText = null;
            }
            catch (Exception exp)
            {
                // Errors from parsing, querying or updating propagate to AddNew or Update, whose
                // own catch turns them into "-990".
                throw exp;
            }
        }

        /// <summary>
        /// 删除部门信息
        /// 如果有权限，则不能删除；
        /// </summary>
        /// <param name="sDeptId">部门ID</param>
        public MsResult Delete(string sDeptId)
        {
            // resultNum codes used here: "-999" for a missing ID, "-2" for attached users, "-5"
            // for an asset check refusal, "-1" for a failed batch, "-990" for an exception, and
            // the submitted ID for success.
            MsResult result = new MsResult();
            try
            {
                bool canDelete = true;
                if (string.IsNullOrEmpty(sDeptId))
                {
                    result.resultNum = "-999";
                    result.resultMsg = "操作失败:缺少必要参数!";
                    return result;
                }
                //将该部门及其子部门对应的资源权限删除
                //将部门及其对应的子部门删除

                string deptIdStr = this.GetAllSubDept(sDeptId);
                // Deletion is refused while any user is attached anywhere in the subtree.
                string userIds = this.getUsersByDeptIds(deptIdStr);
                // Any user linked anywhere in the subtree stops the delete before the asset check
                // runs.
                if (!string.IsNullOrEmpty(userIds))
                {
                        result.resultNum = "-2";
                        result.resultMsg = "请先删除部门下的人员！";
                        canDelete = false;
                }
                else
                {
                    DictionaryInterface dictBll = new DictionaryInterface();
                    // The dictionary entry read here switches the asset check: dicValue "1" with
                    // both string1 and string2 set enables it.
                    MsDict DictObj = dictBll.GetDictObject("040011");

                    string DictStr = string.Empty;
                    string classStr = string.Empty;
                    string funcStr = string.Empty;

                    if (!(null == DictObj))
                    {
                        DictStr = DictObj.dicValue;
                        classStr = DictObj.string1;
                        funcStr = DictObj.string2;
                        if (DictStr.Equals("1") && !string.IsNullOrEmpty(classStr) && !string.IsNullOrEmpty(funcStr))
                        {

                            //以下利用上面获取的 类型的名称("组件.类；函数")构造参数
                            System.Text.StringBuilder sbParam = new System.Text.StringBuilder();
                            // The configured names and the subtree IDs are passed as XML, with
                            // each value in a CDATA section.
                            sbParam.Append("<LOGININFO><DLLNAME><![CDATA[").Append(classStr).Append("]]></DLLNAME>");
                            sbParam.Append("<CLASSNAME><![CDATA[").Append(funcStr).Append("]]></CLASSNAME>");
                            sbParam.Append("<DEPTID><![CDATA[").Append(deptIdStr).Append("]]></DEPTID>");
                            sbParam.Append("</LOGININFO>");

                            // An optional external check, configured through a dictionary entry,
                            // decides whether assets block deletion. It is loaded by reflection,
                            // and "-5" means refused.
                            result = doCheckIsExitAssetInDept(sbParam.ToString());

                            // An empty resultNum from the check is replaced with "5", which allows
                            // the delete.
                            if (string.IsNullOrEmpty(result.resultNum))
                            {
                                result.resultNum = "5";
                                result.resultMsg = "数据库虽做了配制，资产代码并未实现接口！";
                            }
                            sbParam = null;
                        }
                        else
                        {
                            result.resultNum = "5";
                            result.resultMsg = "数据库未配制040001字典，无需验证！";
                        }

                    }
                    else
                    {
                        result.resultNum = "5";
                        result.resultMsg = "数据库未配制字典040相关的字典，无需验证！";
                    }
                    dictBll = null;
                    DictObj = null;


                    // Only a result of "-5" blocks deletion. Any other outcome, including "5" for
                    // "not configured", allows it.
                    if (result.resultNum.Equals("-5"))
                    {
                        canDelete = false;
                    }
                    else
                    {
                        canDelete = true;
                    }
                }
                

                // canDelete is false after either the user check or a "-5" asset result. In those
                // cases result keeps that outcome.
                if (canDelete)
                {
                    List<string> lstCmdText = new List<string>();

                    // This test always passes here, because an empty ID already returned earlier.
                    if (!string.IsNullOrEmpty(sDeptId))
                    {
                        // Departments are soft-deleted by setting the flag to '1'. Their user and
                        // unit links are removed outright.
                        string deleteSql = "update sys_a2 set sys_a2_70='1' where sys_a2_10 in(" + deptIdStr + ")";
                        lstCmdText.Add(deleteSql);

                        deleteSql = "DELETE FROM SYS_R1 WHERE SYS_R1_20 in (" + deptIdStr + ")";
                        lstCmdText.Add(deleteSql);

                        deleteSql = "DELETE FROM SYS_R5 WHERE SYS_R5_20 in(" + deptIdStr + ")";
                        lstCmdText.Add(deleteSql);

                        // Counters are decremented per ID in the submitted list. downCounts is
                        // read before the batch runs, while the subtree is still active.
                        string[] deptIdArray = sDeptId.Split(',');
                        // The counter walk uses the IDs as submitted, not the expanded subtree, so
                        // only the submitted roots adjust their ancestors.
                        for (int i = 0; i < deptIdArray.Length; i++)
                        {
                            //得到先在所有上级部门的”直系子孙“个数，为修改数据库准备 update sys_a2 set sys_a2_140=sys_a2_140-该count where left(SYS_A2_30,层级编码长度)=sys_A2_30
                            object curDeptCode = DataAccessor.ExecuteScalar(" SELECT sys_A2_30 FROM sys_a2 WHERE SYS_A2_10=" + sqlValue(deptIdArray[i]));
                            // downCounts covers the root and all of its active descendants,
                            // counted before the batch deactivates them.
                            int downCounts = (int)DataAccessor.ExecuteScalar("  SELECT COUNT(1) FROM dbo.SYS_A2 WHERE SYS_A2_30 LIKE (SELECT sys_A2_30 FROM sys_a2 WHERE SYS_A2_10=" + sqlValue(deptIdArray[i]) + ")+'%'  and sys_a2_70='0' ");


                            string upLayCode = string.Empty;
                            if (!(curDeptCode is DBNull))
                            {
                                string curDeptLayCode = curDeptCode.ToString();
                                int strLen = curDeptLayCode.Length;
                                int UpDeptLen = strLen - 4;
                                // Every ancestor of the removed node has its descendant counter
                                // reduced by the subtree size.
                                while (UpDeptLen >= 4)
                                {
                                    // Example: root "000100020003" with downCounts 4 queues
                                    // "00010002" minus 4 and then "0001" minus 4.
                                    upLayCode = curDeptLayCode.Substring(0, UpDeptLen);
                                    deleteSql = " UPDATE dbo.SYS_A2 SET SYS_A2_140=CAST((CAST(ISNULL(SYS_A2_140,0) AS INT)-"
                                        + downCounts + ") AS VARCHAR(20)) WHERE SYS_A2_30='" + upLayCode + "'";
                                    lstCmdText.Add(deleteSql);
                                    UpDeptLen -= 4;
                                }

                            }
                        }

                        int resultInt = DataAccessor.ExecuteNonQuery(lstCmdText);

                        if (resultInt > 0)
                        {
                            // On success, resultNum echoes the submitted ID list.
                            result.resultNum = sDeptId;
                            result.resultMsg = "删除成功！";
                        }
                        else
                        {
                            result.resultNum = "-1";
                            result.resultMsg = "删除失败！";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据传入部门字符串，查询所有部门下的人员
        /// </summary>
        /// <param name="deptIdStr">传入部门ID字符串</param>
        /// <returns></returns>
        private string getUsersByDeptIds(string deptIdStr)
        {
            string retStr=string.Empty;
            if (string.IsNullOrEmpty(deptIdStr))
            { return string.Empty; }

            List<MsUser> tmplstAnne=new List<MsUser>();
            SysOrganInterface organDB= new SysOrganInterface();
            // The user lookup is delegated to SysOrganInterface, keyed by department type and the
            // comma-separated ID list.
            tmplstAnne = organDB.GetUserInfoByTypeId(NameType.DEPT, deptIdStr);
           
            if (tmplstAnne!=null)
            {
                foreach (MsUser itemAnne in tmplstAnne)
                {
                    // User IDs are joined with commas. An empty or null list gives "".
                    retStr = retStr + itemAnne.userId + ",";
                }
                retStr = retStr.TrimEnd(',');
            }

            return retStr;
        }

        /// <summary>
        /// 核对改部门是否关联到资产，存在则返回错误，不允许删除；不存在则允许删除
        /// </summary>
        /// <param name="strParamsXML"></param>
        /// <returns></returns>
        private static MsResult doCheckIsExitAssetInDept(string strParamsXML)
        {
            MsResult result = new MsResult();
            object[] param = new object[] { strParamsXML };
            // The assembly, type and method names are fixed here. The names read from the
            // dictionary travel only inside the XML argument.
            Reflector invoker = new Reflector("Callemex.SysOrgan.dll", "Callemex.SysOrgan.CheckIsExistAssetInDept", "isHasAssetInDept", param, ImportComponentType.DotNetDll, InstanceType.STATIC, param);
            // The cast assumes the invoked method returns an MsResult.
            result = (MsResult)invoker.InvokeMethod();
            invoker = null;
            return result;
        }

        /// <summary>
        /// 检测部门下是否含有下级部门
        /// </summary>
        /// <param name="sDeptId">部门ID</param>
        /// <returns></returns>
        public string CheckIsHasChild(string sDeptId)
        {
            if (string.IsNullOrEmpty(sDeptId))
            { return "";}

            // The default "0" is overwritten below in every path that reaches the count.
            string strRet = "0";

            //取当前部门层次编码
            string layCode = "";
            string strSQL = "select sys_a2_30 layCode from sys_a2 where sys_a2_10=" + sqlValue(sDeptId);
            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                if (reader.Read())
                {
                    // The code is read without an active-flag test. An unknown ID leaves layCode
                    // "", and the count then covers all 4-character codes.
                    layCode = reader["layCode"].ToString();
                }
            }
            string DeptChildCounts = "";
            //判断当前部门下级部门的个数
            strSQL = " select count(*) counts from sys_a2 where sys_a2_30 like '" + layCode
            + "%' and len(sys_a2_30)=(len('" + layCode + "')+4)";

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                if (reader.Read())
                {
                    DeptChildCounts = reader["counts"].ToString();
                }
            }
            // Example: code "0003" counts rows like "00030001". Any non-zero count, including
            // deleted children, gives "1".
            if (DeptChildCounts.Equals("0"))
            {
                strRet = "0";
            }
            else
            {
                strRet = "1";
            }
            return strRet; 
        }

        /// <summary>
        /// 检测部门名称是否存在
        /// </summary>
        /// <param name="sDeptId">部门id</param>
        /// <param name="sOrganId">单位ID</param>
        /// <returns></returns>
        public bool CheckDeptNameExist(string sDeptId, string sDeptName, string sOrganId)
        {
            bool retFlage = false;

            // Without a unit ID, no query runs and the answer is false.
            if (!string.IsNullOrEmpty(sOrganId))
            {
                string curDeptName = "";
                string strSQL = " select sys_a2_20 from sys_a2 left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 where sys_a2_70='0' and r5.sys_r5_10=" + sqlValue(sOrganId);
                if (!string.IsNullOrEmpty(sDeptId))
                {
                    // Excluding the department's own ID lets an edit keep its current name without
                    // a false duplicate.
                    strSQL += " and sys_a2_10<>" + sqlValue(sDeptId);
                }
                using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
                {
                    while (reader.Read())
                    {
                        curDeptName = reader["sys_a2_20"].ToString();
                        // Names are compared after trimming and are case-sensitive. The query
                        // covers every active department in the unit, not just siblings.
                        if (sDeptName.Trim().Equals(curDeptName.Trim()))
                        {
                            retFlage = true;
                            break;
                        }
                    }
                }
            }
            return retFlage;
        }
        /// <summary>
        /// 检测部门节点名称是否存在同级
        /// </summary>
        /// <param name="sUpDeptId">上级部门id</param>
        /// <param name="sDeptName">部门名</param>
        /// <param name="sOrganId">单位ID</param>
        /// <returns></returns>
        public bool CheckDeptNameExistInSameLevel(string sUpDeptId, string sDeptName, string sOrganId)
        {
            bool retFlage = false;

            try
            {
                if (!string.IsNullOrEmpty(sOrganId))
                {
                    string curDeptName = "";
                    string strSQL = string.Empty;

                    // With a parent, only its direct children within the unit are compared,
                    // matched by prefix and parent length plus 4.
                    if (!string.IsNullOrEmpty(sUpDeptId))
                    {
                        //此计算方式不适用于部门删除后留下编码空白位；
                        strSQL = " select sys_a2_20,sys_a2_30 from sys_a2 " + 
                            "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 " +
                            "  where sys_a2_70='0' and r5.sys_r5_10=" + sqlValue(sOrganId) + 
                            "  and sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10=" + sqlValue(sUpDeptId) + ")+'%' " + 
                            "  and len(sys_a2_30)=(select len(sys_a2_30) from sys_a2 where sys_a2_10=" + sqlValue(sUpDeptId) + ")+4";
                    }
                    else
                    {
                        // Without a parent, top-level departments are taken as those with code
                        // length 4.
                        strSQL = " select sys_a2_20,sys_a2_30 from sys_a2 " +
                           "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 " +
                           "  where sys_a2_70='0' and r5.sys_r5_10=" + sqlValue(sOrganId) + 
                           "  and len(sys_a2_30)=4";
                    }
                    using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
                    {
                        while (reader.Read())
                        {
                            curDeptName = reader["sys_a2_20"].ToString();
                            if (sDeptName.Trim().Equals(curDeptName.Trim()))
                            {
                                retFlage = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
 
            }

            // Any exception during the check is discarded, and the result stays false.
            return retFlage;
        }

        /// <summary>
        /// Works like the three-argument check, but a non-empty deptId is excluded from the
        /// compared siblings, so renaming a department does not match its own current name. Without
        /// a unit ID, or on any exception, it returns false.
        /// </summary>
        public bool CheckDeptNameExistInSameLevel(string sUpDeptId, string deptId, string sDeptName, string sOrganId)
        {
            bool retFlage = false;

            try
            {
                if (!string.IsNullOrEmpty(sOrganId))
                {
                    string curDeptName = "";
                    string strSQL = string.Empty;

                    if (!string.IsNullOrEmpty(sUpDeptId))
                    {

                        //此计算方式不适用于部门删除后留下编码空白位；

                        if (string.IsNullOrEmpty(deptId))
                        {
                            // No department to exclude: all direct children of the parent in the
                            // unit are compared.
                            strSQL = " select sys_a2_20,sys_a2_30 from sys_a2 " + 
                           "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 " +
                           "  where sys_a2_70='0' and r5.sys_r5_10=" + sqlValue(sOrganId) + 
                           "  and sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10=" + sqlValue(sUpDeptId) + ")+'%' " + 
                           "  and len(sys_a2_30)=(select len(sys_a2_30) from sys_a2 where sys_a2_10=" + sqlValue(sUpDeptId) + ")+4";
                        }
                        else
                        { 
                            // The edited department is left out of the sibling set.
                            strSQL = " select sys_a2_20,sys_a2_30 from sys_a2 " + 
                           "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 " +
                           "  where sys_a2_70='0' and r5.sys_r5_10=" + sqlValue(sOrganId) + " and sys_a2_10<>" + sqlValue(deptId) + 
                           "  and sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10=" + sqlValue(sUpDeptId) + ")+'%' " + 
                           "  and len(sys_a2_30)=(select len(sys_a2_30) from sys_a2 where sys_a2_10=" + sqlValue(sUpDeptId) + ")+4";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(deptId))
                        {
                            strSQL = " select sys_a2_20,sys_a2_30 from sys_a2 " +
                                   "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 " +
                                   "  where sys_a2_70='0' and r5.sys_r5_10=" + sqlValue(sOrganId) + 
                                   "  and len(sys_a2_30)=4";
                        }
                        else
                        { 
                            // Top-level case: code length 4 within the unit, minus the edited
                            // department.
                            strSQL = " select sys_a2_20,sys_a2_30 from sys_a2 " +
                                   "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 " +
                                   "  where sys_a2_70='0' and r5.sys_r5_10=" + sqlValue(sOrganId) + 
                                   "  and len(sys_a2_30)=4 and sys_a2_10<>" + sqlValue(deptId);
                        }
                    }
                    using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
                    {
                        while (reader.Read())
                        {
                            curDeptName = reader["sys_a2_20"].ToString();
                            if (sDeptName.Trim().Equals(curDeptName.Trim()))
                            {
                                retFlage = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            return retFlage;
        }

        /// <summary>
        /// 根据部门ID组，获取其XML格式
        /// </summary>
        /// <param name="sDeptIds">选择的部门ID组</param>
        /// <returns>xml</returns>
        public string GetDeptsXMLByIds(string sDeptIds)
        {
            if (string.IsNullOrEmpty(sDeptIds))
            { return "";}

            StringBuilder sbXML = new StringBuilder();

            StringBuilder sbSQL = new StringBuilder();
            // The ID list is quoted item by item. No active-flag test is applied, and row order is
            // whatever the database returns.
            sbSQL.Append("select sys_a2_10,sys_a2_20,sys_a2_30,sys_a2_60 from sys_a2 where sys_a2_10 in (").Append(sqlValueList(sDeptIds)).Append(")");
            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(sbSQL.ToString()))
            {
                // An empty result still yields the wrapper "<DEPTS></DEPTS>".
                sbXML.Append("<DEPTS>");
                while (reader.Read())
                {
                    sbXML.Append("<DEPT>");
                    // Only the name sits inside CDATA. The ID, code and order are written as read.
                    sbXML.Append("<ID>").Append(reader["sys_a2_10"].ToString()).Append("</ID>");
                    sbXML.Append("<NAME><![CDATA[").Append(reader["sys_a2_20"].ToString()).Append("]]></NAME>");
                    sbXML.Append("<BM>").Append(reader["sys_a2_30"].ToString()).Append("</BM>");
                    sbXML.Append("<ORDER>").Append(reader["sys_a2_60"].ToString()).Append("</ORDER>");
                    sbXML.Append("</DEPT>");
                }
                sbXML.Append("</DEPTS>");
            }
            return sbXML.ToString();
        }

        /// <summary>
        /// 得到所有的下级部门ID
        /// </summary>
        /// <param name="sDeptIds">选择的部门ID组</param>
        /// <returns></returns>
        public string GetAllSubDept(string sDeptIds)
        {
            string retStr = string.Empty;

            //分割传入的部门ID组，逐个取得其下所有的部门
            if (!string.IsNullOrEmpty(sDeptIds))
            {
                string[] ids = sDeptIds.Split(',');

                // Example: "3,7" gives the subtree IDs of 3, a comma, then the subtree IDs of 7.
                for (int i = 0; i < ids.Length; i++)
                {
                    // Subtree IDs for each input are joined with commas. Overlapping inputs
                    // produce duplicate IDs.
                    retStr += GetAllSubDeptIds(ids[i]) + ",";
                }
                retStr = retStr.TrimEnd(',');
            }

            return retStr;
        }

        /// <summary>
        /// 根据部门名称查询部分，获取其XML格式
        /// </summary>
        /// <param name="queryName">部门名称模糊查询</param>
        /// <param name="sMatchType">匹配方式</param>
        /// <returns>xml</returns>
        public string GetDeptXMLByName(string queryName,string sMatchType)
        {
            return string.Empty;
        }

        /// <summary>
        /// 根据单位ID获得POST格式的数据
        /// </summary>
        /// <param name="sOrganId">当前登录单位ID</param>
        /// <param name="sFilterDeptId">被过滤的部门</param>
        /// <returns></returns>
        public string GetAllDeptsByOrganId(string sOrganId,string sFilterDeptId)
        {
            StringBuilder xml = new StringBuilder();
            string where = string.Empty;

            // Listed departments are excluded by ID. Each item is quoted through sqlValueList.
            if (!string.IsNullOrEmpty(sFilterDeptId))
            {
                where = " AND SYS_A2_10 NOT IN(" + sqlValueList(sFilterDeptId) + ") ";
            }
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT SYS_A2_10 AS DEPTID,SYS_A2_20 AS DEPTNAME,SYS_A2_30 AS DEPTBM,SYS_A2_60 AS ORDERNO FROM SYS_A2 ");
            strSQL.Append(" WHERE SYS_A2_10 IN(SELECT SYS_R5_20 FROM SYS_R5 WHERE SYS_R5_10=").Append(sqlValue(sOrganId));
            strSQL.Append(" ) AND SYS_A2_70='0' ").Append(where);
            // Sorting by code places every parent before its descendants, because a prefix sorts
            // before any longer code that starts with it.
            strSQL.Append(" ORDER BY SYS_A2_30 ASC ");

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL.ToString()))
            {
                xml.Append("<DEPTS>");
                while (reader.Read())
                {
                    xml.Append("<DEPT>");
                    xml.Append("<ID>").Append(reader["DEPTID"].ToString()).Append("</ID>");
                    xml.Append("<NAME><![CDATA[");
                    // Leading full-width spaces from getPreSpace indent the name by code length.
                    xml.Append(getPreSpace(reader["DEPTBM"].ToString())).Append(reader["DEPTNAME"].ToString());
                    xml.Append("]]></NAME>");
                    xml.Append("<BM>").Append(reader["DEPTBM"].ToString()).Append("</BM>");
                    xml.Append("<ORDER>").Append(reader["ORDERNO"].ToString()).Append("</ORDER>");
                    xml.Append("</DEPT>");
                }
                xml.Append("</DEPTS>");
            }
            return xml.ToString();
        }

        /// <summary>
        /// 根据单位ID获得POST格式的数据
        /// </summary>
        /// <param name="sOrganId">当前登录单位ID</param>
        /// <param name="sFilterDeptId">被过滤的部门</param>
        /// <param name="pageUrl">页面地址</param>
        /// <returns></returns>
        public string GetAllDeptsByOrganId(string sOrganId, string sFilterDeptId,string pageUrl)
        {
            StringBuilder xml = new StringBuilder();
            // The session user is read only to pass to the page-based rights lookup.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string where = string.Empty;

            if (!string.IsNullOrEmpty(sFilterDeptId))
            {
                where = " AND SYS_A2_10 NOT IN(" + sqlValueList(sFilterDeptId) + ") ";
            }
            // With a page URL, the rights predicate for that page is appended as raw SQL. An empty
            // predicate adds no condition.
            if(!string.IsNullOrEmpty(pageUrl))
            {
                string sysUserRight=string.Empty;
                SysRightInterface sysRight=new SysRightInterface();
                sysUserRight=sysRight.SysUserDataRightByPageUrl(user,pageUrl,"");
                if(!string.IsNullOrEmpty(sysUserRight))
                {
                    where=where+" AND "+sysUserRight;
                }
                sysRight=null;
            }
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT SYS_A2_10 AS DEPTID,SYS_A2_20 AS DEPTNAME,SYS_A2_30 AS DEPTBM,SYS_A2_60 AS ORDERNO FROM SYS_A2 ");
            strSQL.Append(" WHERE SYS_A2_10 IN(SELECT SYS_R5_20 FROM SYS_R5 WHERE SYS_R5_10=").Append(sqlValue(sOrganId));
            strSQL.Append(" ) AND SYS_A2_70='0' ").Append(where);
            strSQL.Append(" ORDER BY SYS_A2_30 ASC ");

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL.ToString()))
            {
                xml.Append("<DEPTS>");
                while (reader.Read())
                {
                    xml.Append("<DEPT>");
                    xml.Append("<ID>").Append(reader["DEPTID"].ToString()).Append("</ID>");
                    xml.Append("<NAME><![CDATA[");
                    xml.Append(getPreSpace(reader["DEPTBM"].ToString())).Append(reader["DEPTNAME"].ToString());
                    xml.Append("]]></NAME>");
                    xml.Append("<BM>").Append(reader["DEPTBM"].ToString()).Append("</BM>");
                    xml.Append("<ORDER>").Append(reader["ORDERNO"].ToString()).Append("</ORDER>");
                    xml.Append("</DEPT>");
                }
                xml.Append("</DEPTS>");
            }
            user = null;
            return xml.ToString();
        }

        /// <summary>
        /// 得到部门本身及下属的所有部门ID
        /// </summary>
        /// <param name="sDeptId">部门ID</param>
        /// <returns>ID,ID...</returns>
        private string GetAllSubDeptIds(string sDeptId)
        {
            // An empty ID returns "" without a query, so GetAllSubDept still gets a string to
            // join.
            if (string.IsNullOrEmpty(sDeptId))
            { return "";  }

            string retStr = string.Empty;
            // The LIKE on the code includes the department itself and deleted descendants. An
            // empty code matches every row.
            string layCode = GetDeptCodeById(sDeptId); ;

            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append(" SELECT SYS_A2_10 AS DEPTID FROM SYS_A2 WHERE SYS_A2_30 LIKE '");
            // Results are ordered by SYS_A2_60, not by code, so parents are not guaranteed to come
            // first.
            sbSQL.Append(layCode).Append("%' ORDER BY SYS_A2_60 ASC");

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(sbSQL.ToString()))
            {
                while (reader.Read())
                {
                    retStr += reader["DEPTID"].ToString() + ",";
                }
                // The trailing comma is trimmed. No rows give "".
                retStr = retStr.TrimEnd(',');
            }

            return retStr;
        }

        /// <summary>
        /// 根据部门ID获取部门层级编码
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns>层级编码</returns>
        private string GetDeptCodeById(string deptId)
        {
            if (string.IsNullOrEmpty(deptId))
            {
                return "";
            }
            string retStr = string.Empty;

            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT SYS_A2_30 AS DEPTCODE FROM SYS_A2 WHERE SYS_A2_10=").Append(sqlValue(deptId));

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(sbSQL.ToString()))
            {
                // Every row is read, and the last code wins. No active-flag test is applied.
                while (reader.Read())
                {
                    retStr = reader["DEPTCODE"].ToString();
                }
            }
            return retStr;
        }

        /// <summary>
        /// 根据编码层级生成前置空格
        /// </summary>
        /// <param name="menuCode"></param>
        /// <returns></returns>
        private string getPreSpace(string menuCode)
        {
            string retStr = string.Empty;

            // Null or empty codes return "" without indenting.
            if (!string.IsNullOrEmpty(menuCode))
            {
                int combCounts = menuCode.Length;

                // Lengths 7 to 11 give baseCounts 1, and then 0 spaces. Example: an 8-character
                // code is not indented.
                if (combCounts > 6)
                {
                    //菜单层级层数字符串长度
                    int baseLen = 6;
                    // Indentation uses 6-character steps, while department codes grow 4 characters
                    // per level. Example: a 12-character code gives (2-1)*2 = 2 full-width spaces,
                    // and codes of 6 or fewer get none.
                    int baseCounts = combCounts / baseLen;
                    baseCounts = (baseCounts - 1) * 2;

                    for (int i = 0; i < baseCounts; i++)
                    {
                        retStr += "　";
                    }
                }
            }
            return retStr;
        }    


        /// <summary>
        /// 根据上级部门生成新的下级部门层级编码
        /// </summary>
        /// <param name="upDeptId"></param>
        /// <returns></returns>
        private string buildSubLayCodeByUpTypeId(string upDeptId)
        {
            string retStr = "";
            // An empty parent ID gives "", so the sibling query below scans 4-character codes.
            string upLayCode = getDeptLayCodeById(upDeptId);
            
            int curLen = upLayCode.Length;

            // Rows are sorted by code in descending order, so the first row read is the highest
            // sibling code. The query does not filter on the deleted flag, so codes of deleted
            // departments are still counted and never reused.
            string strSQL = " SELECT sys_a2_30 AS MAXLAYCODE FROM sys_a2 WHERE sys_a2_30 LIKE '" + upLayCode + "%' AND LEN(sys_a2_30)="
                + (curLen + 4).ToString() + " ORDER BY sys_a2_30 DESC";
            string maxLayCode = "";

            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                // Only the first row is read. Because it is sorted descending, that row is the
                // highest code at the target length under the prefix.
                if (reader.Read() && null!=reader[0])
                {
                    maxLayCode = reader["MAXLAYCODE"].ToString();
                }
            }

            // "0" stands in for "no sibling yet". The checks below rely on this exact value.
            if (string.IsNullOrEmpty(maxLayCode))
            {
                maxLayCode = "0";
            }

            if (string.IsNullOrEmpty(upDeptId))
            {
                // With no parent, the highest 4-character code is parsed whole and incremented.
                // Example: "0012" becomes "0013". A database with no rows yields "0001".
                retStr =(int.Parse(maxLayCode) + 1).ToString().PadLeft(4,'0');
            }
            else
            {
                if (maxLayCode == "0")
                {
                    retStr = upLayCode + "0001";
                }
                else
                {
                    
                    // The new child code takes the last 4 characters of the highest existing child
                    // code under the parent and adds one. Example: parent "0003" with highest
                    // child "00030007" gives "00030008". When the parent has no children yet, the
                    // result is parent + "0001".
                    int iLen = int.Parse(maxLayCode.Substring(curLen, 4)) + 1;
                    // A suffix of 9999 plus one gives "10000", which is five characters long, and
                    // PadLeft leaves it unchanged.
                    retStr = upLayCode + iLen.ToString().PadLeft(4,'0');
                }
            }

            return retStr;
        }

        /// <summary>
        /// Builds a department's full name from its submitted parent. Example: parent full name
        /// "A-B" and name "C" give "A-B-C". An empty or missing parent name leaves just "C".
        /// </summary>
        private string buildSubLayChineseNameByUpTypeId(MsDept msDept)
        {
            string retStr = "";
            string upLayNameChinaese = getDeptLayChineseNameById(msDept.upDeptId);

            if (string.IsNullOrEmpty(upLayNameChinaese))
            {
                retStr = msDept.deptName;
            }
            else
            {
                retStr = upLayNameChinaese + "-" + msDept.deptName;
            }
            return retStr;
        }

        /// <summary>
        /// Returns the stored level code for an ID, or "" for an empty or unknown ID. No
        /// active-flag test is applied, and only the first row is read.
        /// </summary>
        private string getDeptLayCodeById(string deptId)
        {
            string retStr = "";

            if (string.IsNullOrEmpty(deptId)) return retStr;

            string strSQL = "SELECT sys_a2_30 AS LAYCODE FROM sys_a2 WHERE sys_a2_10=" + sqlValue(deptId);
            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                if (reader.Read() && null != reader[0])
                {
                    retStr = reader["LAYCODE"].ToString();
                }
            }
            return retStr;
        }

        /// <summary>
        /// Returns the stored full name from SYS_A2_100, or "" when the ID is empty, unknown or the
        /// value is DBNull.
        /// </summary>
        private string getDeptLayChineseNameById(string deptId)
        {
            string retStr = "";

            if (string.IsNullOrEmpty(deptId)) return retStr;

            string strSQL = "SELECT sys_a2_100 AS LayChineseName FROM sys_a2 WHERE sys_a2_10=" + sqlValue(deptId);
            using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(strSQL))
            {
                if (reader.Read() && null != reader[0])
                {
                    retStr = reader["LayChineseName"].ToString();
                }
            }
            return retStr;
        }


        /// <summary>
        /// 判断部门的上级部门是否发生改变
        /// </summary>
        /// <param name="upDeptId">前台提交的新上级部门ID</param>
        /// <param name="deptId">部门自己的ID</param>
        /// <returns>true:【不】改变 false:改变</returns>
        private bool isChangeUpDept(string upDeptId, string deptId)
        {
            // The default false means "changed", which is also what an empty deptId returns.
            bool retFlag = false;
            string sysOldUpdeptid = string.Empty;

            if (!string.IsNullOrEmpty(deptId))
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT SYS_A2_10 FROM SYS_A2 WHERE SYS_A2_30=");
                // The old parent is found from the stored code minus its last 4 characters. A
                // top-level node has no match, so the result is true only if upDeptId is also
                // empty.
                sbSql.Append(" (SELECT SUBSTRING(SYS_A2_30,1,LEN(SYS_A2_30)-4) AS UPDEPTCODE FROM SYS_A2 WHERE SYS_A2_10=");
                sbSql.Append(sqlValue(deptId)).Append(") ");

                using (IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader(sbSql.ToString()))
                {
                    if (reader.Read() && null != reader[0])
                    {
                        sysOldUpdeptid = reader["SYS_A2_10"].ToString();
                    }
                }
                // The comparison is ordinal string equality, so a null upDeptId never equals the
                // "" default, and that case counts as a change.
                if (sysOldUpdeptid == upDeptId)
                {
                    retFlag = true;
                }
            }
            return retFlag;
        }
        #endregion


        #region Report Methods
        /// <summary>
        /// 获取部门报表数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeptInfo()
        {
            // The report covers every active department, with the manager name taken through a
            // LEFT JOIN on SYS_A2_50.
            string cmdText = string.Empty;

            cmdText = " SELECT SYS_A2_10 AS DEPTID,SYS_A2_20 AS DEPTNAME,SYS_A2_30 AS DEPTLAYERCODE,SYS_A2_40 AS DEPTDESC,";
            cmdText += " S.SYS_A1_40 AS RESPONSEPERSON,SYS_A2_80 AS DEPTCODE,SYS_A2_90 AS ABBREVIATION,SYS_A2_100 AS DEPTLAYERNAME FROM SYS_A2 ";
            cmdText += " LEFT JOIN SYS_A1 S ON S.SYS_A1_10=SYS_A2_50 ";
            cmdText += " WHERE SYS_A2_70='0'";
            return DataAccessor.ExecuteDataSet(cmdText.ToString());
        }

        /// <summary>
        /// 获取部门汉字报表数据
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataSet GetDeptInfoChineseHeader(MsQuery msquery)
        {
            string cmdText = string.Empty;

            // Columns are aliased with display headers. Only the first two category names are
            // joined in.
            cmdText = " SELECT SYS_A2_30 AS 部门层级编码,SYS_A2_20 AS 部门名称,SYS_A2_40 AS 部门描述,SYS_A2_60 AS 顺序号,SYS_A2_80 AS 部门编码,";
            cmdText += "SYS_A2_90 AS 部门简称, SYS_A2_110 AS 备用1, SYS_A2_120 AS 备用2,SYS_A2_130 AS 备用3,SYS_A2_140 AS 备用4, ";
            cmdText += "A.BAS_A1_40 AS 分类码1,B.BAS_A1_40 AS 分类码2 FROM SYS_A2";
            cmdText += " LEFT JOIN BAS_A1 A ON A.BAS_A1_30=SYS_A2_150 ";
            cmdText += " LEFT JOIN BAS_A1 B ON B.BAS_A1_30=SYS_A2_160 ";
            cmdText += " WHERE SYS_A2_70='0' ";

            #region 部门权限
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            SysRightInterface sri = new SysRightInterface();
            string deptRight = string.Empty;

            if (!string.IsNullOrEmpty(user.DeptId))
            {
                // The menu ID for the rights lookup comes from the query object.
                deptRight = sri.SysMenuDataRight(user, msquery.menuId, "1");
            }
            else
            {
                deptRight = "1=1";
            }

            // A user with no department gets "1=1", so the report is unfiltered.
            cmdText = cmdText + " and " + deptRight;

            #endregion

            return DataAccessor.ExecuteDataSet(cmdText.ToString());
        }
        #endregion

        #endregion
    }
}
