/*
 * Reads and writes departments stored in sys_a2, their link to an organisation in sys_r5
 * (sys_r5_10 organisation, sys_r5_20 department) and user memberships in sys_r1 (sys_r1_10 user,
 * sys_r1_20 department), all as SQL text run through DataAccessor. The tree is kept in the level
 * code sys_a2_30, where each generation appends four characters to its parent's code. Direct
 * children are therefore found by a prefix LIKE plus a length of parent length + 4, and all
 * descendants by the prefix alone. The menu-aware overloads send two SELECTs in one batch and read
 * them as two DataSet tables: every candidate department, and the rows the login user's data-right
 * filter allows. They then widen the allowed rows to all their ancestors through getUpAllDeptCode
 * so the tree stays connected. Writes queue statements in a list that DataAccessor.ExecuteNonQuery
 * runs in one call, and Delete only sets sys_a2_70 to '1', which is why reads keep rows where it
 * is '0'.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Callemex.Utils;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 部门管理
    /// </summary>
    public class DeptASE : IDept
    {
        /// <summary>
        /// 根据部门ID获取该节点下所有一级子节点
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public string GetNodeLevelStruct(string deptId)
        {
            // Collects the ids as a comma-separated string, with the trailing comma cut off after
            // the loop.
            string nodeStruct = "";
            // getDeptLayCodeById returns "" for an empty or unknown id, and the query then matches
            // every active code of length 4, i.e. the top level.
            string layCode = getDeptLayCodeById(deptId);
            // Direct children only: for layCode "0001" this matches "00010003" but neither "0001"
            // itself nor the grandchild "000100030002".
            string sqlCommand = "select * from sys_a2 where sys_a2_30 like '" + layCode + "%' and sys_a2_30<>'" + layCode + "' and len(sys_a2_30)=" + (layCode.Length + 4).ToString() + " and sys_a2_70='0'";
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                while (provider.Read())
                {
                    nodeStruct = nodeStruct + provider["sys_a2_10"].ToString() + ",";
                }
            }

            // With no children the result stays "", so callers get an empty string rather than a
            // lone comma.
            if (!string.IsNullOrEmpty(nodeStruct))
            {
                nodeStruct = nodeStruct.Substring(0, nodeStruct.Length - 1);
            }

            return nodeStruct;
        }

        public Callemex.Message.MsDept GetDeptInfoById(string deptId)
        {
            Callemex.Message.MsDept dept = new Callemex.Message.MsDept();
            // Normalises the id before it is put into SQL, e.g. " 007 " becomes "7"; a non-numeric
            // id throws FormatException, which this method does not catch.
            deptId = long.Parse(deptId.Trim()).ToString();
            // The left join to sys_a1 gives managerName as DBNull (read as "") when sys_a2_50
            // matches no user.
            string sqlCommand = "select sys_a2_10,sys_a2_20,sys_a2_30,sys_a2_40,sys_a2_50,sys_a1_40 as managerName,sys_a2_60,sys_a2_80,sys_a2_90 "
                + " from sys_a2 "
                + " left join sys_a1 on sys_a1.sys_a1_10=sys_a2.sys_a2_50 "
                + " where sys_a2_70='0' and sys_a2_10="
                 + deptId;

            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                // If no active row exists, dept keeps its default fields, but the user, parent and
                // organisation queries below still run with the same id.
                if (provider.Read())
                {
                    dept.deptId = provider["sys_a2_10"].ToString();
                    dept.deptName = provider["sys_a2_20"].ToString();
                    dept.deptDesc = provider["sys_a2_40"].ToString();
                    dept.deptManagerId = provider["sys_a2_50"].ToString();
                    // A manager id of "0" means no manager, which is what AddNew writes when none
                    // is chosen. The name is copied only when UserBLL's lookup for that sys_a1_10
                    // returns a non-empty string; otherwise deptManagerId is filled but
                    // deptManagerName is left unset.
                    if (provider["sys_a2_50"].ToString() != "0")
                    {
                        string sDeptId = new UserBLL().GetAllUsersByWhereSQL("1", "0", " and sys_a1_10=" + provider["sys_a2_50"].ToString());
                        if (!string.IsNullOrEmpty(sDeptId))
                        {
                            dept.deptManagerName = provider["managerName"].ToString();
                        }
                    }
                    dept.deptOrder = provider["sys_a2_60"].ToString();
                    dept.deptCode = provider["sys_a2_80"].ToString();
                    dept.deptShortName = provider["sys_a2_90"].ToString();
                }
            }

            //查询部门用户
            List<Callemex.Message.MsUser> lstUsers = new List<Callemex.Message.MsUser>();
            // The WHERE clause tests sys_a1_90 on the left-joined user table, so membership rows
            // without a matching user, or whose sys_a1_90 is not '0', are dropped.
            sqlCommand = "select sys_r1_10,sys_a1_40 from sys_r1 "
                + " left join sys_a1 on sys_a1.sys_a1_10=sys_r1.sys_r1_10"
                + " where sys_a1_90='0' AND sys_r1_20=" + deptId;
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                while (provider.Read())
                {
                    Callemex.Message.MsUser user = new Callemex.Message.MsUser();
                    user.userId = provider["sys_r1_10"].ToString();
                    user.userName = provider["sys_a1_40"].ToString();
                    lstUsers.Add(user);
                }
            }
            // The list is always assigned, possibly empty, so callers never see a null lstUser
            // from this method.
            dept.lstUser = lstUsers;

            string upDeptId = "";
            string layCode = "";
            string upLayCode = "";

            // Reads the department's level code again; the parent is derived from it by cutting
            // off the last four characters.
            sqlCommand = "select sys_a2_30 from sys_a2 where sys_a2_70='0' and sys_a2_10=" + deptId;
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                if (provider.Read())
                {
                    layCode = provider["sys_a2_30"].ToString();
                }
            }
            // A code of four characters or fewer has no parent, so upDeptId stays unset. For
            // "00010003", upLayCode is "0001" and the parent is the active row with that code.
            if (layCode.Length > 4)
            {
                upLayCode = layCode.Substring(0, layCode.Length - 4);
                sqlCommand = "select sys_a2_10 from sys_a2 where sys_a2_70='0' and sys_a2_30='" + upLayCode + "'";
                using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
                {
                    if (provider.Read())
                    {
                        upDeptId = provider["sys_a2_10"].ToString();
                    }
                }
                dept.upDeptId = upDeptId;
            }



            // Only the first sys_r5 row is read, so a department linked to several organisations
            // reports just one.
            sqlCommand = "select sys_a4_10,sys_a4_20 from sys_r5 left join sys_a4 on sys_a4.sys_a4_10=sys_r5.sys_r5_10 where sys_r5_20=" + deptId;
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                if (provider.Read())
                {
                    Callemex.Message.MsOrgan relOrgan = new Callemex.Message.MsOrgan();
                    relOrgan.organId = provider["sys_a4_10"].ToString();
                    relOrgan.organName = provider["sys_a4_20"].ToString();
                    dept.relOrgan = relOrgan;
                }

            }
            return dept;
        }
        /// <summary>
        /// 根据单位ID获取所有第一级部门
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        public List<Callemex.Message.MsDept> GetStairDeptByOrganId(string organId)
        {
            // First-level departments of one organisation: the code length must equal
            // GetFirstLayCodeLength for that organisation, and the result is ordered by sys_a2_60.
            List<Callemex.Message.MsDept> lstDepts = new List<Callemex.Message.MsDept>();
            // The left joins mean a missing organisation name comes back as "" rather than
            // dropping the row.
            string sqlCommand = "select a4.sys_a4_20 organName,a2.sys_a2_10 deptId,a2.sys_a2_20 deptName,a2.sys_a2_30 levelCode "
                 + " from sys_r5 "
                 + " left join sys_a4 a4 on a4.sys_a4_10=sys_r5_10 "
                 + " left join sys_a2 a2 on a2.sys_a2_10=sys_r5_20 where len(a2.sys_a2_30)=" + GetFirstLayCodeLength(organId)
                 + " and  sys_a2_70='0' and sys_r5_10=" + organId
                 + " order by sys_a2_60 ";


            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                while (provider.Read())
                {
                    Callemex.Message.MsOrgan organ = new Callemex.Message.MsOrgan();
                    organ.organName = provider["organName"].ToString();

                    Callemex.Message.MsDept dept = new Callemex.Message.MsDept();
                    dept.relOrgan = organ;
                    dept.deptId = provider["deptId"].ToString();
                    dept.deptName = provider["deptName"].ToString();
                    dept.deptLevelCode = provider["levelCode"].ToString();

                    lstDepts.Add(dept);
                }
            }

            // A second pass runs one COUNT query per department to set isHasChild; the count looks
            // only at the code prefix and length, not at the organisation.
            string deptCode = "";
            string childCounts = "";
            for (int i = 0; i < lstDepts.Count; i++)
            {
                deptCode = lstDepts[i].deptLevelCode;
                sqlCommand = "select count(*) counts from sys_a2 where  sys_a2_70='0' and sys_a2_30 like '" + deptCode + "%' and len(sys_a2_30)=(len('" + deptCode + "')+4)";
                using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
                {
                    if (provider.Read())
                    {
                        childCounts = provider["counts"].ToString();
                    }
                }
                // A count of "0" gives isHasChild "0", and any other count gives "1".
                if (childCounts.Equals("0"))
                {
                    lstDepts[i].isHasChild = "0";
                }
                else
                {
                    lstDepts[i].isHasChild = "1";
                }


            }

            return lstDepts;
        }

        /// <summary>
        /// 根据机构ID和菜单ID获取部门
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public List<Callemex.Message.MsDept> GetStairDeptByOrganId(string organId, string menuId)
        {
            // Menu-aware version of the first-level query. dtAll receives every active department
            // of the organisation, and dtAll2 receives either the rows the data-right filter
            // permits or the plain first-level rows. dtList holds the first-level rows to return,
            // and dtList2 holds all permitted-or-ancestor rows for the child test.
            List<Callemex.Message.MsDept> lstDepts = new List<Callemex.Message.MsDept>();
            Hashtable codeHashtable = new Hashtable();
            DataTable dtAll = new DataTable();
            DataTable dtList = new DataTable();
            DataTable dtAll2 = new DataTable();
            DataTable dtList2 = new DataTable();
            string upCodeList = string.Empty;
            StringBuilder sbSql = new StringBuilder();

            string sqlCommand = "";

            
            // First statement of the batch: every active department of the organisation at any
            // depth; it becomes ds.Tables[0].
            sqlCommand = @"  select a4.sys_a4_20 organName,a2.sys_a2_10 deptId,a2.sys_a2_20 deptName,a2.sys_a2_30 levelCode 
 from sys_r5 
 left join sys_a4 a4 on a4.sys_a4_10=sys_r5_10 
 left join sys_a2 a2 on a2.sys_a2_10=sys_r5_20
 where 
 sys_a2_70='0' and sys_r5_10=" + organId + @" order by sys_a2_60 ";

            sbSql.Append(sqlCommand);

            

            Callemex.Interface.SysRightInterface syssri = new Callemex.Interface.SysRightInterface();
            Callemex.Message.LoginUser logInfo = Callemex.Utils.Common.GetLoginUser();
            string filter = string.Empty;
            // Only a user with a DeptId gets a filter from SysMenuDataRight for this menu; a user
            // without one falls back to "1=1".
            if (!string.IsNullOrEmpty(logInfo.DeptId))
            {
                filter = syssri.SysMenuDataRight(logInfo, menuId, "1");
            }
            else
            {
                filter = "1=1";
            }


            // The restricted path is used when the filter is non-empty, is not exactly "1 = 0"
            // after trimming, and the user's DeptId is not "0". In that path the filter text is
            // spliced in as an SQL condition.
            if (!string.IsNullOrEmpty(filter) && !filter.Trim().Equals("1 = 0") && !"0".Equals(logInfo.DeptId))
            {
                sqlCommand = "select a4.sys_a4_20 organName,a2.sys_a2_10 deptId,a2.sys_a2_20 deptName,a2.sys_a2_30 levelCode "
                + " from sys_r5 "
                + " left join sys_a4 a4 on a4.sys_a4_10=sys_r5_10 "
                + " left join sys_a2 a2 on a2.sys_a2_10=sys_r5_20 where "
                + " sys_a2_70='0' and sys_r5_10=" + organId
                + " and " + filter
                + " order by sys_a2_60 ";

                sbSql.Append(sqlCommand);
            }
            else
            {
                // Otherwise the second statement returns just the first-level departments, so
                // dtAll2 always has the shape the code below expects.
                sqlCommand = "select a4.sys_a4_20 organName,a2.sys_a2_10 deptId,a2.sys_a2_20 deptName,a2.sys_a2_30 levelCode "
                 + " from sys_r5 "
                 + " left join sys_a4 a4 on a4.sys_a4_10=sys_r5_10 "
                 + " left join sys_a2 a2 on a2.sys_a2_10=sys_r5_20 where len(a2.sys_a2_30)=" + GetFirstLayCodeLength(organId)
                 + " and  sys_a2_70='0' and sys_r5_10=" + organId
                 + " order by sys_a2_60 ";
                sbSql.Append(sqlCommand);
            }
            try
            {
                // Both statements run as one batch; if the result does not have exactly two
                // tables, dtAll and dtAll2 stay empty and the method returns an empty list.
                DataSet ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
                if (null != ds && ds.Tables.Count > 0)
                {
                    if (ds.Tables.Count == 2)
                    {
                        dtAll = ds.Tables[0];
                        dtAll2 = ds.Tables[1];
                    }
                }


                if (null != dtAll2 && dtAll2.Rows.Count > 0)
                {
                    //获取当前所有部门层级编码
                    for (int k = 0; k < dtAll2.Rows.Count; k++)
                    {
                        // Adds every prefix of every permitted code to the set, so the ancestors
                        // of a permitted department are kept even when the filter itself does not
                        // allow them.
                        getUpAllDeptCode(dtAll2.Rows[k]["levelCode"].ToString(), ref codeHashtable);

                    }

                    StringBuilder sbCode = new StringBuilder();
                    sbCode.Append("( ");
                    if (null != codeHashtable && codeHashtable.Count > 0)
                    {
                        foreach (DictionaryEntry de in codeHashtable)
                        {

                            sbCode.Append("'").Append(de.Key.ToString()).Append("',");
                        }
                        // Builds an SQL-style IN list for DataTable.Select. Codes "00010002" and
                        // "0003" yield the keys "0001", "00010002" and "0003", in Hashtable
                        // enumeration order, which does not matter for IN.
                        upCodeList = sbCode.ToString().TrimEnd(',') + " )";
                    }

                    dtList = dtAll.Clone();
                    // Keeps only first-level rows from the widened set. Any exception here, for
                    // instance from an empty upCodeList, is swallowed by the catch below and
                    // leaves dtList empty.
                    DataRow[] drs = dtAll.Select(" levelCode in " + upCodeList + " and len(levelCode)=" + GetFirstLayCodeLength(organId));
                    if (null != drs && drs.Length > 0)
                    {
                        foreach (DataRow dr in drs)
                        {
                            dtList.Rows.Add(dr.ItemArray);
                        }
                    }

                    dtList2 = dtAll.Clone();
                    // dtList2 holds every permitted or ancestor row at any depth; the restricted
                    // child test counts only within this table.
                    DataRow[] drs2 = dtAll.Select(" levelCode in " + upCodeList);
                    if (null != drs2 && drs2.Length > 0)
                    {
                        foreach (DataRow dr in drs2)
                        {
                            dtList2.Rows.Add(dr.ItemArray);
                        }
                    }

                }
            }
            catch
            {
            }

            // In the unrestricted path the same prefix logic runs on the plain first-level rows,
            // so dtList ends up holding exactly those rows.
            if (null != dtList && dtList.Rows.Count > 0)
            {
                for (int i = 0; i < dtList.Rows.Count; i++)
                {
                    Callemex.Message.MsOrgan organ = new Callemex.Message.MsOrgan();
                    organ.organName = dtList.Rows[i]["organName"].ToString();

                    Callemex.Message.MsDept dept = new Callemex.Message.MsDept();
                    dept.relOrgan = organ;
                    dept.deptId = dtList.Rows[i]["deptId"].ToString();
                    dept.deptName = dtList.Rows[i]["deptName"].ToString();
                    dept.deptLevelCode = dtList.Rows[i]["levelCode"].ToString();

                    lstDepts.Add(dept);
                }
            }
            

            string deptCode = "";
            string childCounts = "";
            for (int i = 0; i < lstDepts.Count; i++)
            {
                deptCode = lstDepts[i].deptLevelCode;

                DataRow[] drcount = null;
                // The child test must use the same branch condition as above. Restricted users
                // count children only in dtList2, so a department shows as expandable only if a
                // permitted or ancestor child exists; other users count in dtAll.
                if (!string.IsNullOrEmpty(filter) && !filter.Trim().Equals("1 = 0") && !"0".Equals(logInfo.DeptId))
                {
                    drcount = dtList2.Select(" levelCode like '" + deptCode + "%' and len(levelCode)=(len('" + deptCode + "')+4)");
                }
                else
                {
                    drcount = dtAll.Select(" levelCode like '" + deptCode + "%' and len(levelCode)=(len('" + deptCode + "')+4)");
                }

                if (null != drcount)
                {
                    // DataTable.Select returns an empty array rather than null, so childCounts is
                    // the number of matching direct children.
                    childCounts = drcount.Length.ToString();
                }
                if (childCounts.Equals("0"))
                {
                    lstDepts[i].isHasChild = "0";
                }
                else
                {
                    lstDepts[i].isHasChild = "1";
                }
            }
            codeHashtable = null;
            dtAll = null;
            dtAll2 = null;
            dtList = null;
            sbSql = null;
            return lstDepts;


        }
        
        /// <summary>
        /// 根据单位ID获取第一级部门编码长度
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        public string GetFirstLayCodeLength(string organId)
        {
            // "4" is the fallback when the organisation has no active departments.
            string firstLayCodeLength = "4";
            // Takes the length of the smallest code as a string. For example, codes "0001",
            // "00010001" and "0002" give a minimum of "0001", so the result is "4".
            string sqlCommand = " select len(min(sys_a2_30)) as minCodeLen "
                + " from sys_a2 left join sys_r5 on sys_a2.sys_a2_10=sys_r5.sys_r5_20 "
                + " where sys_a2_70='0' and sys_r5_10=" + organId;
            DataSet ds = DataAccessor.ExecuteDataSet(sqlCommand);
            if (null != ds && ds.Tables.Count > 0)
            {
                // An aggregate always returns one row; a NULL minimum reads as "" and keeps the
                // default of "4".
                string strFirstCodeLength = ds.Tables[0].Rows[0]["minCodeLen"].ToString();
                if (!string.IsNullOrEmpty(strFirstCodeLength))
                {
                    firstLayCodeLength = strFirstCodeLength;
                }
            }
            return firstLayCodeLength;
        }



        /// <summary>
        /// 根据部门ID查找所有下级部门
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        public List<Callemex.Message.MsDept> GetSubDepts(string sDeptId)
        {
            // Direct children of one department, found by the level-code prefix plus length + 4.
            // Each entry also gets isHasChild from one COUNT query per child.
            List<Callemex.Message.MsDept> lstDepts = new List<Callemex.Message.MsDept>();
            string deptCode = "";
            // The lookup of the parent's code has no sys_a2_70 condition, so it also works for a
            // flagged department. An unknown id leaves deptCode "", which then matches every
            // active top-level code of length 4.
            string sqlCommand = "select SYS_A2_30 from SYS_A2 where SYS_A2_10=" + sDeptId;
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                if (provider.Read())
                {
                    deptCode = provider["SYS_A2_30"].ToString();

                }
            }

            sqlCommand = "select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 sLevelCode from sys_a2 where  sys_a2_70='0' and sys_a2_30 like '"
                + deptCode + "%' and len(sys_a2_30)=(len('" + deptCode + "')+4)";

            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                while (provider.Read())
                {
                    Callemex.Message.MsDept dept = new Callemex.Message.MsDept();
                    dept.deptId = provider["deptId"].ToString();
                    dept.deptName = provider["deptName"].ToString();
                    dept.deptLevelCode = provider["sLevelCode"].ToString();
                    lstDepts.Add(dept);
                }
            }


            //判断该级部门是否有子部门
            deptCode = "";
            string childCounts = "";
            for (int i = 0; i < lstDepts.Count; i++)
            {
                deptCode = lstDepts[i].deptLevelCode;
                // Counts direct children exactly like the query above, one round trip per listed
                // department.
                sqlCommand = "select count(*) counts from sys_a2 where  sys_a2_70='0' and sys_a2_30 like '" + deptCode + "%' and len(sys_a2_30)=(len('" + deptCode + "')+4)";
                using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
                {
                    if (provider.Read())
                    {
                        childCounts = provider["counts"].ToString();
                    }
                }
                if (childCounts.Equals("0"))
                {
                    lstDepts[i].isHasChild = "0";
                }
                else
                {
                    lstDepts[i].isHasChild = "1";
                }


            }

            return lstDepts;
        }

        /// <summary>
        /// 根据菜单和部门ID获取部门数据
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public List<Callemex.Message.MsDept> GetSubDepts(string sDeptId, string menuId)
        {
            // Menu-aware version of GetSubDepts. dtAll holds every active department in every
            // organisation. dtAll2 holds either every row the filter permits or the plain direct
            // children of sDeptId. dtList and dtList2 play the same roles as in the menu-aware
            // GetStairDeptByOrganId.
            StringBuilder sbSql = new StringBuilder();
            StringBuilder subSql = new StringBuilder();
            Hashtable codeHashtable = new Hashtable();
            DataTable dtAll = new DataTable();
            DataTable dtAll2 = new DataTable();
            DataTable dtList = new DataTable();
            DataTable dtList2 = new DataTable();
            List<Callemex.Message.MsDept> lstDepts = new List<Callemex.Message.MsDept>();
            string upCodeList = string.Empty;

            subSql.Append("select SYS_A2_30 from SYS_A2 where SYS_A2_10=" + sDeptId);
            string deptCode = "";
            using (IDataReader provider = DataAccessor.ExecuteReader(subSql.ToString()))
            {
                if (provider.Read())
                {
                    deptCode = provider["SYS_A2_30"].ToString();
                }
                // The reader is closed and the builder cleared so that subSql can be reused for
                // the batch statements below.
                provider.Close();
                subSql.Clear();
            }

            // First statement of the batch, with no ordering and no organisation limit; it becomes
            // dtAll and is the pool from which ancestors and children are picked.
            subSql.Append("select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 sLevelCode from sys_a2");
            subSql.Append(" where  sys_a2_70='0' ");

            sbSql.Append(subSql.ToString());
            subSql.Clear();


            //根据是否配置数据权限来选择返回的权限的部门
            Callemex.Interface.SysRightInterface syssri = new Callemex.Interface.SysRightInterface();
            Callemex.Message.LoginUser logInfo = Callemex.Utils.Common.GetLoginUser();
            string filter = string.Empty;
            if (!string.IsNullOrEmpty(logInfo.DeptId))
            {
                filter = syssri.SysMenuDataRight(logInfo, menuId, "1");
            }
            else
            {
                filter = "1=1";
            }

            // Same branch condition as the other menu overloads. In the restricted branch the
            // second statement is only the filter, with no sys_a2_70 or parent condition, so
            // parent and children are narrowed later in memory.
            if (!string.IsNullOrEmpty(filter) && !filter.Trim().Equals("1 = 0") && !"0".Equals(logInfo.DeptId))
            {
                subSql.Append("select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 sLevelCode from sys_a2");
                subSql.Append(" where  " + filter);
                subSql.Append(" order by sys_a2_60 ");

                sbSql.Append(subSql.ToString());
                subSql.Clear();
            }
            else
            {

                subSql.Append("select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 sLevelCode from sys_a2");
                subSql.Append(" where  sys_a2_70='0' and sys_a2_30 like '"
                      + deptCode + "%' and len(sys_a2_30)=(len('" + deptCode + "')+4)"
                      );

                sbSql.Append(subSql.ToString());
                subSql.Clear();
            }

            try
            {
                DataSet ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
                if (null != ds && ds.Tables.Count == 2)
                {
                    dtAll = ds.Tables[0];
                    dtAll2 = ds.Tables[1];

                }
                if (null != dtAll2 && dtAll2.Rows.Count > 0)
                {
                    //获取当前所有部门层级编码
                    for (int k = 0; k < dtAll2.Rows.Count; k++)
                    {
                        // Collects all prefixes of permitted codes; this reads the sLevelCode
                        // alias, which must match the SELECT lists above.
                        getUpAllDeptCode(dtAll2.Rows[k]["sLevelCode"].ToString(), ref codeHashtable);
                    }

                    StringBuilder sbCode = new StringBuilder();
                    sbCode.Append("( ");
                    if (null != codeHashtable && codeHashtable.Count > 0)
                    {
                        foreach (DictionaryEntry de in codeHashtable)
                        {

                            sbCode.Append("'").Append(de.Key.ToString()).Append("',");
                        }
                        upCodeList = sbCode.ToString().TrimEnd(',') + " )";
                    }

                    dtList = dtAll.Clone();
                    // Returns only direct children of deptCode that are permitted or are ancestors
                    // of a permitted row. For deptCode "0001" with a permitted "000100020003",
                    // "00010002" qualifies.
                    DataRow[] drs = dtAll.Select(" sLevelCode in " + upCodeList + " and sLevelCode like '"
                        + deptCode + "%' and len(sLevelCode)=(len('" + deptCode + "')+4)");
                    if (null != drs && drs.Length > 0)
                    {
                        foreach (DataRow dr in drs)
                        {
                            dtList.Rows.Add(dr.ItemArray);
                        }
                    }

                    dtList2 = dtAll.Clone();
                    DataRow[] drs2 = dtAll.Select(" sLevelCode in " + upCodeList);
                    if (null != drs2 && drs2.Length > 0)
                    {
                        foreach (DataRow dr in drs2)
                        {
                            dtList2.Rows.Add(dr.ItemArray);
                        }
                    }

                }
                else
                {
                    // When the second statement returned no rows, dtList becomes that empty table
                    // and the method returns an empty list.
                    dtList = dtAll2;
                }
            }
            catch
            {
            }

            // If an exception stopped the work above, dtList may be a fresh table without rows,
            // and the loop simply does nothing.
            for (int i = 0; i < dtList.Rows.Count; i++)
            {
                Callemex.Message.MsDept dept = new Callemex.Message.MsDept();
                dept.deptId = dtList.Rows[i]["deptId"].ToString();
                dept.deptName = dtList.Rows[i]["deptName"].ToString();
                dept.deptLevelCode = dtList.Rows[i]["sLevelCode"].ToString();

                lstDepts.Add(dept);
            }

            //判断该级部门是否有子部门
            deptCode = "";
            string childCounts = "";
            for (int i = 0; i < lstDepts.Count; i++)
            {
                deptCode = lstDepts[i].deptLevelCode;
                DataRow[] drcount = null;
                // The restricted child count uses dtList2, so only permitted or ancestor
                // grandchildren make a child expandable. Unrestricted users are counted against
                // all active departments in dtAll.
                if (!string.IsNullOrEmpty(filter) && !filter.Trim().Equals("1 = 0") && !"0".Equals(logInfo.DeptId))
                {
                    drcount = dtList2.Select(" sLevelCode like '" + deptCode + "%'  and len(sLevelCode)=(len('" + deptCode + "')+4)");
                }
                else
                {
                    drcount = dtAll.Select(" sLevelCode like '" + deptCode + "%'  and len(sLevelCode)=(len('" + deptCode + "')+4)");
                }
                if (null != drcount)
                {
                    childCounts = drcount.Length.ToString();
                }
                if (childCounts.Equals("0"))
                {
                    lstDepts[i].isHasChild = "0";
                }
                else
                {
                    lstDepts[i].isHasChild = "1";
                }
            }
            sbSql = null;
            subSql = null;
            codeHashtable = null;
            dtAll = null;
            dtAll2 = null;
            dtList = null;
            dtList2 = null;
            return lstDepts;
        }

        /// <summary>
        /// 根据单位ID获取所有单位和部门
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public List<Callemex.Message.MsDept> GetAllDeptForDDL(string organId, string deptId)
        {
            // Flat list for a drop-down: active departments ordered by level code, so each parent
            // comes before its children.
            List<Callemex.Message.MsDept> lstDepts = new List<Callemex.Message.MsDept>();

            // Starting with " and 1=1 " lets each optional condition be appended with a leading
            // "and".
            string strFilter = " and 1=1 ";
            if (!string.IsNullOrEmpty(organId))
            {
                strFilter += " and r5.sys_r5_10=" + organId;
            }
            if (!string.IsNullOrEmpty(deptId))
            {
                // Excludes the department being edited, so it cannot be offered as its own parent.
                strFilter += " and sys_a2_10<>" + deptId;
            }

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 layCode,sys_a2_60 orderNum from sys_a2 ");
            // This is a left join, so with no organId a department without an organisation link is
            // still listed, and one linked to several organisations appears once per link.
            sbSql.Append(" left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 ");
            sbSql.Append(" where sys_a2_70='0' ").Append(strFilter);
            sbSql.Append(" order by sys_a2_30 ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    Callemex.Message.MsDept dept = new Callemex.Message.MsDept();
                    dept.deptId = dr["deptId"].ToString();
                    dept.deptName = dr["deptName"].ToString();
                    dept.deptLevelCode = dr["layCode"].ToString();

                    dept.deptOrder = dr["orderNum"].ToString();
                    lstDepts.Add(dept);
                }
            }


            return lstDepts;
        }
        /// <summary>
        /// 根据自己的菜单权限显示该单位下可授权访问菜单的组织机构
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="deptId">部门ID【当为增加的时候，传入”“，当为修改的时候出入编辑的部门ID】</param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public List<Callemex.Message.MsDept> GetAllDeptForDDL(string organId, string deptId, string menuId)
        {
            // Menu-aware version of the drop-down list. dtAll is every active department with no
            // organisation or exclusion condition, dtAll2 is the filtered set, and dtList is the
            // result after ancestor widening.
            StringBuilder sbSql = new StringBuilder();
            StringBuilder subSql = new StringBuilder();
            List<Callemex.Message.MsDept> lstDepts = new List<Callemex.Message.MsDept>();
            DataTable dtAll = new DataTable();
            DataTable dtAll2 = new DataTable();
            DataTable dtList = new DataTable();
            Hashtable codeHashtable = new Hashtable();

            // First statement of the batch; it becomes ds.Tables[0], the pool from which ancestor
            // rows are taken.
            subSql.Append(" select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 layCode,sys_a2_60 orderNum from sys_a2 ");
            subSql.Append(" left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 ");
            subSql.Append(" where sys_a2_70='0' ");
            subSql.Append(" order by sys_a2_30 ");

            sbSql.Append(subSql.ToString());
            subSql.Clear();

            string strFilter = " and 1=1 ";
            if (!string.IsNullOrEmpty(organId))
            {
                strFilter += " and r5.sys_r5_10=" + organId;
            }
            if (!string.IsNullOrEmpty(deptId))
            {
                strFilter += " and sys_a2_10<>" + deptId;
            }

            Callemex.Interface.SysRightInterface syssri = new Callemex.Interface.SysRightInterface();
            Callemex.Message.LoginUser logInfo = Callemex.Utils.Common.GetLoginUser();
            string filter = string.Empty;
            if (!string.IsNullOrEmpty(logInfo.DeptId))
            {
                filter = syssri.SysMenuDataRight(logInfo, menuId, "1");
            }
            else
            {
                filter = "1=1";
            }

            if (!string.IsNullOrEmpty(filter) && !filter.Trim().Equals("1 = 0") && !"0".Equals(logInfo.DeptId))
            {
                // In the restricted branch the data-right filter is added to the organisation and
                // exclusion conditions.
                strFilter += " and " + filter;
                subSql.Append(" select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 layCode,sys_a2_60 orderNum from sys_a2 ");
                subSql.Append(" left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 ");
                subSql.Append(" where sys_a2_70='0' ").Append(strFilter);
                subSql.Append(" order by sys_a2_30 ");

                sbSql.Append(subSql.ToString());
                subSql.Clear();
            }
            else
            {
                subSql.Append(" select sys_a2_10 deptId,sys_a2_20 deptName,sys_a2_30 layCode,sys_a2_60 orderNum from sys_a2 ");
                subSql.Append(" left join sys_r5 r5 on r5.sys_r5_20=sys_a2_10 ");
                subSql.Append(" where sys_a2_70='0' ").Append(strFilter);
                subSql.Append(" order by sys_a2_30 ");

                sbSql.Append(subSql.ToString());
                subSql.Clear();
            }


            try
            {
                DataSet ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
                if (null != ds && ds.Tables.Count == 2)
                {
                    dtAll = ds.Tables[0];
                    dtAll2 = ds.Tables[1];
                }

                if (null != dtAll2 && dtAll2.Rows.Count > 0)
                {
                    //获取当前所有部门层级编码
                    for (int k = 0; k < dtAll2.Rows.Count; k++)
                    {
                        // Every prefix of every row in the filtered set goes into the set, so each
                        // listed department brings its ancestors along.
                        getUpAllDeptCode(dtAll2.Rows[k]["layCode"].ToString(), ref codeHashtable);
                    }

                    StringBuilder sbCode = new StringBuilder();
                    string upCodeList = string.Empty;
                    sbCode.Append("( ");
                    if (null != codeHashtable && codeHashtable.Count > 0)
                    {
                        foreach (DictionaryEntry de in codeHashtable)
                        {
                            sbCode.Append("'").Append(de.Key.ToString()).Append("',");
                        }
                        upCodeList = sbCode.ToString().TrimEnd(',') + " )";
                    }

                    dtList = dtAll.Clone();
                    // Ancestors are taken from dtAll, which has neither the organisation nor the
                    // deptId condition, so an ancestor row appears even when those conditions
                    // alone would have dropped it. The order follows dtAll's ORDER BY sys_a2_30.
                    DataRow[] drs = dtAll.Select(" layCode in " + upCodeList);
                    if (null != drs && drs.Length > 0)
                    {
                        foreach (DataRow dr in drs)
                        {
                            dtList.Rows.Add(dr.ItemArray);
                        }
                    }
                }


                // If the filtered set is empty, dtList stays empty and an empty list is returned;
                // unlike GetSubDepts, there is no fallback table here.
                if (null != dtList && dtList.Rows.Count > 0)
                {
                    for (int i = 0; i < dtList.Rows.Count; i++)
                    {
                        Callemex.Message.MsDept dept = new Callemex.Message.MsDept();
                        dept.deptId = dtList.Rows[i]["deptId"].ToString();
                        dept.deptName = dtList.Rows[i]["deptName"].ToString();
                        dept.deptLevelCode = dtList.Rows[i]["layCode"].ToString();

                        dept.deptOrder = dtList.Rows[i]["orderNum"].ToString();
                        lstDepts.Add(dept);
                    }
                }

            }
            catch
            {
            }
            return lstDepts;
        }

        /// <summary>
        /// 获取上级节点层级编码
        /// </summary>
        /// <param name="deptCode"></param>
        private void getUpAllDeptCode(string deptCode, ref Hashtable codeHashtable)
        {


            // Adds every four-character prefix of deptCode to the table, keyed and valued by the
            // prefix. For "000100020003", levelCount is 3, giving "0001", "00010002" and
            // "000100020003"; a trailing remainder shorter than four characters is ignored.
            if (!string.IsNullOrEmpty(deptCode))
            {
                string newDeptCode = string.Empty;
                int levelCount = deptCode.Length / 4;
                for (int i = 1; i <= levelCount; i++)
                {
                    newDeptCode = deptCode.Substring(0, i * 4);
                    if (!codeHashtable.ContainsKey(newDeptCode))
                    {
                        codeHashtable[newDeptCode] = newDeptCode;
                    }
                }
            }
        }

        /// <summary>
        /// 增加部门
        /// </summary>
        /// <param name="msDept"></param>
        /// <returns></returns>
        public Callemex.Message.MsResult AddNew(Callemex.Message.MsDept msDept)
        {
            // Builds the sys_a2 insert, an optional sys_r5 link and one sys_r1 row per listed
            // user, then runs them in one ExecuteNonQuery call. The code must be computed before
            // the insert because buildSubLayCodeByUpTypeId reads the parent's existing children.
            Callemex.Message.MsResult rs = new Callemex.Message.MsResult();
            try
            {
                List<string> lstCmdText = new List<string>();
                StringBuilder sbSql = new StringBuilder();
                // The id is taken from DataUtils.GetMaxId on sys_a2_10 and is reused as the
                // department id in the sys_r5 and sys_r1 rows.
                string sMaxId = DataUtils.GetMaxId("sys_a2", "sys_a2_10").ToString();
                // An empty upDeptId produces the next top-level code; otherwise the next free
                // child code under that parent.
                string sMaxLevelCode = buildSubLayCodeByUpTypeId(msDept.upDeptId);
                string sDeptorder = msDept.deptOrder;
                if (string.IsNullOrEmpty(sDeptorder))
                {
                    // When no order is given, the value from GetMaxId on sys_a2_60 is used as the
                    // order number.
                    sDeptorder = DataUtils.GetMaxId("sys_a2", "sys_a2_60").ToString();
                }
                //部门基本信息
                sbSql.Append("insert into sys_a2(sys_a2_10,sys_a2_20,sys_a2_30,sys_a2_40,sys_a2_50,sys_a2_60,sys_a2_70,sys_a2_80,sys_a2_90)");
                sbSql.Append(" values(");
                sbSql.Append(sMaxId).Append(",");
                // Text fields are quoted by doubling single quotes. deptName, deptDesc, deptCode
                // and deptShortName must be non-null, since a null reaches the catch and returns
                // "-990".
                sbSql.Append("'").Append(msDept.deptName.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(sMaxLevelCode).Append("',");
                sbSql.Append("'").Append(msDept.deptDesc.Replace("'", "''")).Append("',");
                //如果没有选择，部门负责人设置为0
                if (string.IsNullOrEmpty(msDept.deptManagerId))
                {
                    sbSql.Append("0,");
                }
                else
                {
                    // The manager id is parsed as a long, so a non-numeric value throws and ends
                    // in the "-990" branch.
                    sbSql.Append(long.Parse(msDept.deptManagerId.Trim()).ToString()).Append(",");
                }
                
                sbSql.Append(sDeptorder).Append(",");
                // New rows are written with sys_a2_70 '0', the status every read filters on.
                sbSql.Append("'0',");
                sbSql.Append("'").Append(msDept.deptCode.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msDept.deptShortName.Replace("'", "''")).Append("'");
                sbSql.Append(")");
                lstCmdText.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                //部门所属单位
                Callemex.Message.MsOrgan organ = msDept.relOrgan;
                // relOrgan and relUser must be non-null; only a non-empty organId adds the sys_r5
                // link.
                if (!string.IsNullOrEmpty(organ.organId))
                {
                    sbSql.Append("insert into sys_r5(sys_r5_10,sys_r5_20)");
                    sbSql.Append(" values(");
                    sbSql.Append(long.Parse(organ.organId.Trim()).ToString()).Append(",");
                    sbSql.Append(sMaxId);
                    sbSql.Append(" )");
                    lstCmdText.Add(sbSql.ToString());
                    sbSql.Remove(0, sbSql.ToString().Length);
                }
                //部门用户
                Callemex.Message.MsUser rsUser = msDept.relUser;
                if (!string.IsNullOrEmpty(rsUser.userIds))
                {
                    // userIds is a comma-separated list; each entry is trimmed and parsed, so an
                    // empty entry such as in "1,,2" throws.
                    string[] userIds = rsUser.userIds.Split(',');
                    for (int i = 0; i < userIds.Length; i++)
                    {
                        userIds[i] = long.Parse(userIds[i].Trim()).ToString();
                        sbSql.Append("insert into sys_r1(sys_r1_10,sys_r1_20,sys_r1_30)");
                        sbSql.Append(" values(");
                        sbSql.Append(userIds[i]).Append(",");
                        sbSql.Append(sMaxId).Append(",");
                        sbSql.Append("'0'");
                        sbSql.Append(" )");
                        lstCmdText.Add(sbSql.ToString());
                        sbSql.Remove(0, sbSql.ToString().Length);
                    }
                }
                int count = DataAccessor.ExecuteNonQuery(lstCmdText);
                // On success, resultNum carries the new id and baseMeno1 the order number used. On
                // failure, resultNum is "-1" and baseMeno1 is "-111".
                if (count > 0)
                {
                    rs.resultNum = sMaxId;
                    rs.resultMsg = msDept.deptName;
                    rs.baseMeno1 = sDeptorder;
                }
                else
                {
                    rs.resultNum = "-1";
                    rs.resultMsg = "保存失败！";
                    rs.baseMeno1 = "-111";//后续判断条件
                }
                sbSql = null;
                lstCmdText = null;
            }
            catch (Exception ex)
            {
                rs.resultNum = "-990";
                rs.resultMsg = ex.Message;
                rs.baseMeno1 = "-111";//后续判断条件
            }

            return rs;
        }

        /// <summary>
        /// 编辑部门
        /// </summary>
        /// <param name="msDept"></param>
        /// <returns></returns>
        public Callemex.Message.MsResult Update(Callemex.Message.MsDept msDept)
        {
            // Queues all statements first and runs them in one ExecuteNonQuery call, in this
            // order: descendant code rewrites, the department update, the organisation link, then
            // the membership changes.
            Callemex.Message.MsResult rs = new Callemex.Message.MsResult();
            try
            {
                List<string> lstCmdText = new List<string>();
                StringBuilder sbSql = new StringBuilder();
                string sMaxId = long.Parse(msDept.deptId.Trim()).ToString();
                // An empty parent id is kept as it is, meaning top level; otherwise it is
                // normalised through long.Parse.
                string upDeptId = string.IsNullOrEmpty(msDept.upDeptId) ? msDept.upDeptId : long.Parse(msDept.upDeptId.Trim()).ToString();
                string sMaxLevelCode = string.Empty;
                //如果修改的上级部门id不同则修改其下属节点编码，否则不修改
                if (!isChangeUpDept(upDeptId, sMaxId))
                {
                    sMaxLevelCode = buildSubLayCodeByUpTypeId(upDeptId);
                    UpdateSubDept(ref lstCmdText, sMaxId, sMaxLevelCode);
                }
                string sDeptorder = msDept.deptOrder;
                if (string.IsNullOrEmpty(sDeptorder))
                {
                    sDeptorder = DataUtils.GetMaxId("sys_a2", "sys_a2_60").ToString();
                }
                //部门基本信息
                sbSql.Append("update sys_a2 set ");
                sbSql.Append(" sys_a2_20 ='").Append(quoteSqlText(msDept.deptName)).Append("',");
                // sys_a2_30 is written only when a new code was built, so an unchanged parent
                // keeps the existing code.
                if (!string.IsNullOrEmpty(sMaxLevelCode))
                {
                    sbSql.Append(" sys_a2_30 ='").Append(quoteSqlText(sMaxLevelCode)).Append("',");
                }
                sbSql.Append(" sys_a2_40 ='").Append(quoteSqlText(msDept.deptDesc)).Append("',");
                // quoteSqlText passes null through; appending null adds nothing, so an unset
                // manager id is written as ''.
                sbSql.Append(" sys_a2_50 ='").Append(quoteSqlText(msDept.deptManagerId)).Append("',");
                sbSql.Append(" sys_a2_60 ='").Append(quoteSqlText(sDeptorder)).Append("',");
                sbSql.Append(" sys_a2_80 ='").Append(quoteSqlText(msDept.deptCode)).Append("',");
                sbSql.Append(" sys_a2_90 ='").Append(quoteSqlText(msDept.deptShortName)).Append("'");
                sbSql.Append(" where sys_a2_10=").Append(sMaxId);

                lstCmdText.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                //部门所属单位
                Callemex.Message.MsOrgan organ = msDept.relOrgan;
                // This updates an existing sys_r5 row; a department that has no link row gets none
                // here.
                if (!string.IsNullOrEmpty(organ.organId))
                {
                    sbSql.Append("update sys_r5 ");
                    sbSql.Append(" set sys_r5_10=").Append(long.Parse(organ.organId.Trim()).ToString());
                    sbSql.Append(" where sys_r5_20=").Append(sMaxId);
                    lstCmdText.Add(sbSql.ToString());
                    sbSql.Remove(0, sbSql.ToString().Length);
                }
                //部门用户
                Callemex.Message.MsUser rsUser = msDept.relUser;
                // Clears every membership of this department, so the new list fully replaces the
                // old one.
                sbSql.Append("delete from sys_r1 ");
                sbSql.Append(" where sys_r1_20 =").Append(sMaxId);
                lstCmdText.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                if (!string.IsNullOrEmpty(rsUser.userIds))
                {
                    string[] userIds = rsUser.userIds.Split(',');
                    for (int i = 0; i < userIds.Length; i++)
                    {
                        userIds[i] = long.Parse(userIds[i].Trim()).ToString();
                    }
                    // Also removes the listed users' memberships in any other department, so after
                    // the inserts each listed user belongs only to this one.
                    sbSql.Append("delete from sys_r1 ");
                    sbSql.Append(" where sys_r1_10 in(").Append(string.Join(",", userIds)).Append(")");
                    lstCmdText.Add(sbSql.ToString());
                    sbSql.Remove(0, sbSql.ToString().Length);
                    for (int i = 0; i < userIds.Length; i++)
                    {
                        sbSql.Append("insert into sys_r1(sys_r1_10,sys_r1_20,sys_r1_30)");
                        sbSql.Append(" values(");
                        sbSql.Append(userIds[i]).Append(",");
                        sbSql.Append(sMaxId).Append(",");
                        sbSql.Append("'0'");
                        sbSql.Append(" )");
                        lstCmdText.Add(sbSql.ToString());
                        sbSql.Remove(0, sbSql.ToString().Length);
                    }
                }
                int count = DataAccessor.ExecuteNonQuery(lstCmdText);
                // The same result codes as AddNew: the id on success, "-1"/"-111" when nothing was
                // affected, and "-990" with the exception message on failure.
                if (count > 0)
                {
                    rs.resultNum = sMaxId;
                    rs.resultMsg = "保存成功！";
                    rs.baseMeno1 = sDeptorder;
                }
                else
                {
                    rs.resultNum = "-1";
                    rs.resultMsg = "保存失败！";
                    rs.baseMeno1 = "-111";
                }
                sbSql = null;
                lstCmdText = null;
            }
            catch (Exception ex)
            {
                rs.resultNum = "-990";
                rs.resultMsg = ex.Message;
                rs.baseMeno1 = "-111";//后续判断条件
            }

            return rs;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal; null is returned unchanged.
        /// </summary>
        private static string quoteSqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        public Callemex.Message.MsResult Delete(string sDeptId)
        {
            // Collects the department and all of its descendants first, then blocks the delete if
            // any of them has users or if the optional asset check forbids it. Only after both
            // checks pass does it flag the rows and remove their links.
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                bool deleteFlag = true;
                // The id list includes the department itself and every department whose code
                // starts with its code.
                string sSubDeptIds = GetAllSubDept(sDeptId);
                //判断是否含有下级用户，有则提示不能删除
                string usersByDeptIds = getUsersByDeptIds(sSubDeptIds);
                // Any user in the subtree stops the delete with inum and resultNum -2.
                if (!string.IsNullOrEmpty(usersByDeptIds))
                {
                    msResult.inum = -2;
                    msResult.resultNum = "-2";
                    msResult.resultMsg = "请先删除部门下的人员！";
                    deleteFlag = false;
                }

                //---删除之前，判断是否存在资产，有则提示不能删除
                if (deleteFlag)
                {
                    
                    #region 判断是通过数据库配置接口还是通过DataAccessor.ExecuteDataSet中拉结果集
                    
                    Callemex.Interface.DictionaryInterface inter = new Callemex.Interface.DictionaryInterface();
                    // The dictionary entry decides whether an external asset check runs: dicValue
                    // must be "1", and string1 and string2 must name an assembly and class.
                    Callemex.Message.MsDict msg = inter.GetDictObject("040011");
                    
                    string dicValue = string.Empty;
                    string dllName = string.Empty;
                    string className = string.Empty;

                    if (null != msg)
                    {
                        dicValue = msg.dicValue;
                        dllName = msg.string1;
                        className = msg.string2;
                        if (dicValue.Equals("1") && !string.IsNullOrEmpty(dllName)
                            && !string.IsNullOrEmpty(className))
                        {
                            //获取记录集，进行验证
                            StringBuilder xmlBuilder = new StringBuilder();
                            xmlBuilder.Append("<LOGININFO>");
                            xmlBuilder.Append("<DLLNAME><![CDATA[").Append(dllName).Append("]]></DLLNAME>");
                            xmlBuilder.Append("<CLASSNAME><![CDATA[").Append(className).Append("]]></CLASSNAME>");
                            // The subtree ids are passed to the check inside the XML, together
                            // with the names read from the dictionary.
                            xmlBuilder.Append("<DEPTID><![CDATA[").Append(sSubDeptIds).Append("]]></DEPTID>");
                            xmlBuilder.Append("</LOGININFO>");
                            // The check's result replaces msResult, so its resultNum drives the
                            // decision below.
                            msResult = doCheckIsExitAssetInDept(xmlBuilder.ToString());
                            if (string.IsNullOrEmpty(msResult.resultNum) && !msResult.resultNum.Equals("-990"))
                            {
                                msResult.inum = 5;
                                msResult.resultNum = "5";
                                msResult.resultMsg = "数据库虽做了配制，资产代码并未实现接口！";
                            }
                            xmlBuilder = null;
                        }
                        else
                        {
                            // When no check is configured, status 5 is set, which lets the delete
                            // proceed.
                            msResult.inum = 5;
                            msResult.resultNum = "5";
                            msResult.resultMsg = "数据库未配制040001字典，无需验证！";
                        }
                    }
                    else
                    {
                        msResult.inum = 5;
                        msResult.resultNum = "5";
                        msResult.resultMsg = "数据库未配制字典040相关的字典，无需验证！";
                    }
                    inter = null;
                    msg = null;
                    #endregion
                    // Only "-5" from the check or "-990" stops the delete; any other code,
                    // including 5, lets it proceed.
                    if (msResult.resultNum.Equals("-5") || msResult.resultNum.Equals("-990"))
                    {
                        deleteFlag = false;
                    }
                    else
                    {
                        deleteFlag = true;
                    }
                }
                //---
                
                if (deleteFlag)
                {
                    List<string> lstCmdText = new List<string>();
                    //更新部门属性
                    string cmdText = "update sys_a2 set sys_a2_70='1' where sys_a2_10 in(" + sSubDeptIds + ")";
                    lstCmdText.Add(cmdText);

                    //删除部门人员对应关系
                    cmdText = "DELETE FROM SYS_R1 WHERE SYS_R1_20 in (" + sSubDeptIds + ")"; ;
                    lstCmdText.Add(cmdText);

                    //删除部门单位对应关系
                    cmdText = "DELETE FROM SYS_R5 WHERE SYS_R5_20 in(" + sSubDeptIds + ")";
                    lstCmdText.Add(cmdText);
                    // All three statements run in one ExecuteNonQuery call, and a positive count
                    // is treated as success.
                    int count = DataAccessor.ExecuteNonQuery(lstCmdText);
                    if (count > 0)
                    {
                        msResult.inum = Convert.ToInt32(sDeptId);
                        msResult.resultNum = sDeptId;
                        msResult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msResult.inum = -1;
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 根据部门ids获取部门负责人ids
        /// </summary>
        /// <param name="deptIdStr"></param>
        /// <returns></returns>
        private string getUsersByDeptIds(string deptIdStr)
        {
            // Returns the ids of the users that SysOrganInterface reports for these departments,
            // comma-separated; an empty input returns "" without querying.
            string uids = string.Empty;
            if (string.IsNullOrEmpty(deptIdStr))
                return string.Empty;

            List<Callemex.Message.MsUser> lstUsers = new List<Callemex.Message.MsUser>();
            SysOrganInterface soBLL = new SysOrganInterface();
            // NameType.DEPT tells the lookup that the ids are department ids; a null list leaves
            // uids "".
            lstUsers = soBLL.GetUserInfoByTypeId(Callemex.Utils.NameType.DEPT, deptIdStr);
            if (lstUsers != null)
            {
                foreach (Callemex.Message.MsUser user in lstUsers)
                {
                    uids += user.userId + ",";
                }
                uids = uids.TrimEnd(',');
            }

            return uids;
        }
        #region 反射调用接口
        /// <summary>
        /// Loads a fixed assembly, class and static method by reflection and passes the XML as the
        /// single argument. The result is cast to MsResult, so any other return type throws into
        /// Delete's catch.
        /// </summary>
        private static Callemex.Message.MsResult doCheckIsExitAssetInDept(string strParamsXML)
        {
            #region 加载接口
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            Object[] objParam = { strParamsXML };
            Reflector reflector = new Reflector("Callemex.SysOrgan.dll", "Callemex.SysOrgan.CheckIsExistAssetInDept", "isHasAssetInDept", objParam,
                ImportComponentType.DotNetDll, InstanceType.STATIC, objParam);
            msResult = (Callemex.Message.MsResult)reflector.InvokeMethod();
            reflector = null;
            #endregion
            return msResult;
        }
        #endregion

        /// <summary>
        /// 判断部门下属是否有子节点
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        public string CheckIsHasChild(string sDeptId)
        {
            // Returns "1" when at least one direct child exists and "0" otherwise.
            string isHasChild = "0";
            string deptLayCode = "";
            // Neither query filters on sys_a2_70, so flagged children still count. An unknown id
            // leaves the code "", and the count then covers all codes of length 4.
            string sqlCommand = "select sys_a2_30 layCode from sys_a2 where sys_a2_10=" + sDeptId;
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                if (provider.Read())
                {
                    deptLayCode = provider["layCode"].ToString();
                }
            }
            string count = "";
            // Direct children only, e.g. code "0001" counts "00010002" but not "000100020001".
            sqlCommand = "select count(*) counts from sys_a2 where sys_a2_30 like '" + deptLayCode + "%' and len(sys_a2_30)=(len('" + deptLayCode + "')+4)";
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                if (provider.Read())
                {
                    count = provider["counts"].ToString();
                }
            }
            if (count.Equals("0"))
            {
                isHasChild = "0";
            }
            else
            {
                isHasChild = "1";
            }
            return isHasChild;
        }
        /// <summary>
        /// 检查部门名称是否已经存在【有问题：没有考虑父节点的问题】
        /// </summary>
        /// <param name="sDeptName"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public bool CheckDeptNameExist(string sDeptId, string sDeptName, string sOrganId)
        {
            // Returns true if any active department of the organisation, other than sDeptId, has
            // the same trimmed name. The comparison is ordinal and case-sensitive, and parents are
            // not considered.
            bool isExist = false;
            string sDeptXMLName = "";
            string sqlCommand = "select sys_a2_20 from sys_a2 left join sys_r5 r5 on r5.sys_r5_20=sys_a2.sys_a2_10 where sys_a2_70='0' and r5.sys_r5_10=" + sOrganId;
            if (!string.IsNullOrEmpty(sDeptId))
            {
                // When editing, the department's own row is excluded so that keeping its name does
                // not count as a clash.
                sqlCommand += " and sys_a2_10<>" + long.Parse(sDeptId.Trim()).ToString();
            }
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                while (provider.Read())
                {
                    sDeptXMLName = provider["sys_a2_20"].ToString();
                    if (sDeptName.Trim().Equals(sDeptXMLName.Trim()))
                    {
                        isExist = true;
                        break;
                    }
                }
            }
            return isExist;
        }
        /// <summary>
        /// 检查部门名称是否已经存在【编辑、增加】
        /// </summary>
        /// <param name="sUpDeptId"></param>
        /// <param name="sDeptName"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public bool CheckDeptNameExistInSameLevel(string sUpDeptId, string sDeptName, string sOrganId)
        {
            // Checks the name only among siblings: the children of sUpDeptId within the
            // organisation, or, with no parent, the codes of length 4. An empty organisation id
            // returns false without querying, and any exception also gives false.
            bool isExist = false;
            try
            {
                if (!string.IsNullOrEmpty(sOrganId))
                {
                    string sDeptXMLName = "";
                    //【增加】
                    string sqlCommand = string.Empty;
                    if (!string.IsNullOrEmpty(sUpDeptId))
                    {
                        // Subqueries read the parent's code, so siblings are rows with that prefix
                        // and exactly four more characters.
                        sqlCommand = " select sys_a2_20,sys_a2_30 from sys_a2 "
                            + "  left join sys_r5  on sys_r5.sys_r5_20=sys_a2.sys_a2_10  where sys_a2_70='0' and sys_r5.sys_r5_10="
                            + sOrganId + "  and sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10=" + sUpDeptId + ")+'%'  "
                            + " and len(sys_a2_30)=(select len(sys_a2_30) from sys_a2 where sys_a2_10=" + sUpDeptId + ")+4";
                    }
                    else
                    {
                        sqlCommand = " select sys_a2_20,sys_a2_30 from sys_a2 "
                            + "  left join sys_r5 on sys_r5.sys_r5_20=sys_a2.sys_a2_10  where sys_a2_70='0' and sys_r5.sys_r5_10="
                            + sOrganId + "  and len(sys_a2_30)=4";
                    }
                    using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
                    {
                        while (provider.Read())
                        {
                            sDeptXMLName = provider["sys_a2_20"].ToString();
                            if (sDeptName.Trim().Equals(sDeptXMLName.Trim()))
                            {
                                isExist = true;
                                break;
                            }
                        }
                    }


                }

            }
            catch
            {
            }

            return isExist;
        }

        /// <summary>
        /// 检查部门名称是否已经存在【编辑、增加】
        /// </summary>
        /// <param name="sUpDeptId"></param>
        /// <param name="sDeptName"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public bool CheckDeptNameExistInSameLevel(string sUpDeptId, string deptId, string sDeptName, string sOrganId)
        {
            // Same sibling check as the three-argument overload, but deptId excludes the row being
            // edited. Here a failure returns true, so an error blocks the save as if the name were
            // taken.
            bool isExist = false;
            try
            {
                if (!string.IsNullOrEmpty(sOrganId))
                {
                    string sDeptXMLName = "";
                    //【增加】
                    string sqlCommand = string.Empty;
                    if (!string.IsNullOrEmpty(sUpDeptId))
                    {
                        if (string.IsNullOrEmpty(deptId))
                        {
                            sqlCommand = " select sys_a2_20,sys_a2_30 from sys_a2 "
                        + "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2.sys_a2_10  where sys_a2.sys_a2_70='0' and r5.sys_r5_10="
                        + sOrganId + "  and sys_a2.sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10=" + sUpDeptId + ")+'%'  "
                        + " and len(sys_a2_30)=(select len(sys_a2_30) from sys_a2 where sys_a2_10=" + sUpDeptId + ")+4";

                        }
                        else
                        {
                            // Editing with a parent: the department's own row is left out of the
                            // sibling set.
                            sqlCommand = " select sys_a2_20,sys_a2_30 from sys_a2 "
                        + "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2.sys_a2_10  where sys_a2.sys_a2_70='0' and r5.sys_r5_10="
                        + sOrganId + " and sys_a2.sys_a2_10<>" + deptId
                        + "  and sys_a2.sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10=" + sUpDeptId + ")+'%'  "
                        + " and len(sys_a2_30)=(select len(sys_a2_30) from sys_a2 where sys_a2_10=" + sUpDeptId + ")+4";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(deptId))
                        {
                            sqlCommand = " select sys_a2_20,sys_a2_30 from (sys_a2 "
                        + "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2.sys_a2_10)  where sys_a2.sys_a2_70='0' and r5.sys_r5_10="
                        + sOrganId + "  and len(sys_a2.sys_a2_30)=4";

                        }
                        else
                        {
                            // Editing at top level: the top level is fixed here as codes of length
                            // 4.
                            sqlCommand = " select sys_a2_20,sys_a2_30 from (sys_a2 "
                       + "  left join sys_r5 r5 on r5.sys_r5_20=sys_a2.sys_a2_10)  where sys_a2.sys_a2_70='0' and r5.sys_r5_10="
                       + sOrganId + "  and len(sys_a2.sys_a2_30)=4 and sys_a2.sys_a2_10<>" + deptId;
                        }
                    }
                    using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
                    {
                        while (provider.Read())
                        {
                            sDeptXMLName = provider["sys_a2_20"].ToString();
                            if (sDeptName.Trim().Equals(sDeptXMLName.Trim()))
                            {
                                isExist = true;
                                break;
                            }
                        }
                    }


                }

            }
            catch
            {
                isExist = true;
            }

            return isExist;
        }

        /// <summary>
        /// 获取Dept相关信息,与SYS_A2表相关
        /// 描述：组织机构查询模块
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeptInfo()
        {
            // Returns all active departments with the manager's name from sys_a1 through a left
            // join, under upper-case column aliases.
            string sbSql = string.Empty;

            sbSql = " SELECT SYS_A2_10 AS DEPTID,SYS_A2_20 AS DEPTNAME,SYS_A2_30 AS DEPTLAYERCODE,SYS_A2_40 AS DEPTDESC,";
            sbSql += " S.SYS_A1_40 AS RESPONSEPERSON,SYS_A2_80 AS DEPTCODE,SYS_A2_90 AS ABBREVIATION,SYS_A2_100 AS DEPTLAYERNAME FROM SYS_A2 ";
            sbSql += " LEFT JOIN SYS_A1 S ON S.SYS_A1_10=SYS_A2_50 ";
            sbSql += " WHERE SYS_A2_70='0'";


            return DataAccessor.ExecuteDataSet(sbSql.ToString());

        }

        /// <summary>
        /// 获取并导出数据 中文标题
        /// 描述：组织机构查询模块 高级查询获取数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeptInfoChineseHeader(Callemex.Message.MsQuery msquery)
        {
            // Builds an export query for active departments whose aliases are Chinese column
            // titles. The two BAS_A1 joins translate sys_a2_150 and sys_a2_160 into display names
            // through BAS_A1_30.
            string sbSql = string.Empty;

            sbSql = " SELECT SYS_A2_30 AS 部门层级编码,SYS_A2_20 AS 部门名称,SYS_A2_40 AS 部门描述,SYS_A2_60 AS 顺序号,SYS_A2_80 AS 部门编码,";
            sbSql += "SYS_A2_90 AS 部门简称, SYS_A2_110 AS 备用1, SYS_A2_120 AS 备用2,SYS_A2_130 AS 备用3,SYS_A2_140 AS 备用4, ";
            sbSql += "A.BAS_A1_40 AS 分类码1,B.BAS_A1_40 AS 分类码2 FROM SYS_A2";
            sbSql += " LEFT JOIN BAS_A1 A ON A.BAS_A1_30=SYS_A2_150 ";
            sbSql += " LEFT JOIN BAS_A1 B ON B.BAS_A1_30=SYS_A2_160 ";

            sbSql += " WHERE SYS_A2_70='0' ";

            return DataAccessor.ExecuteDataSet(sbSql.ToString());
        }

        /// <summary>
        /// 根据部门Ids获取部门XML
        /// </summary>
        /// <param name="sDeptIds"></param>
        /// <returns></returns>
        public string GetDeptsXMLByIds(string sDeptIds)
        {
            // Returns an XML list of the given departments, comma-separated ids in sDeptIds,
            // whatever their sys_a2_70 status.
            StringBuilder rsXML = new StringBuilder();
            rsXML.Append("<DEPTS></DEPTS>");
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select sys_a2_10,sys_a2_20,sys_a2_30,sys_a2_60 from sys_a2 where sys_a2_10 in (").Append(sDeptIds).Append(")");
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // The builder is reset once the reader is open, and the root element is rebuilt
                // around the rows; with no matching rows the result is "<DEPTS></DEPTS>".
                rsXML.Clear().Append("<DEPTS>");
                while (dr.Read())
                {
                    rsXML.Append("<DEPT>");
                    rsXML.Append("<ID>").Append(dr["sys_a2_10"].ToString()).Append("</ID>");
                    // Names are wrapped in CDATA so that markup characters in them do not break
                    // the XML.
                    rsXML.Append("<NAME><![CDATA[").Append(dr["sys_a2_20"].ToString()).Append("]]></NAME>");
                    rsXML.Append("<BM>").Append(dr["sys_a2_30"].ToString()).Append("</BM>");
                    rsXML.Append("<ORDER>").Append(dr["sys_a2_60"].ToString()).Append("</ORDER>");
                    rsXML.Append("</DEPT>");
                }
                rsXML.Append("</DEPTS>");
            }
            return rsXML.ToString();
        }

        /// <summary>
        /// 根据部门ID查找该部门及下属部门ID
        /// </summary>
        /// <param name="sDeptIds"></param>
        /// <returns></returns>
        public string GetAllSubDept(string sDeptIds)
        {
            // Expands each comma-separated id into itself plus its descendants and joins the
            // results. An id that lies under another listed id appears twice, which has no effect
            // inside an SQL IN list.
            string deptIdStr = string.Empty;
            if (!string.IsNullOrEmpty(sDeptIds))
            {
                string[] deptIds = sDeptIds.Split(',');
                for (int i = 0; i < deptIds.Length; i++)
                {
                    deptIdStr += GetAllSubDeptIds(deptIds[i]) + ",";
                }
                deptIdStr = deptIdStr.TrimEnd(',');
            }
            return deptIdStr;
        }
        /// <summary>
        /// 根据部门名称查找部门
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType"></param>
        /// <returns></returns>
        public string GetDeptXMLByName(string queryName, string sMatchType)
        {
            return string.Empty;
        }
        /// <summary>
        /// 获取单位下所有部门
        /// </summary>
        /// <param name="sOrganId"></param>
        /// <param name="sFilterDeptId"></param>
        /// <returns></returns>
        public string GetAllDeptsByOrganId(string sOrganId, string sFilterDeptId)
        {
            // Builds an XML list of the organisation's active departments ordered by code, leaving
            // out the ids in sFilterDeptId. Each name is prefixed with getPreSpace indentation.
            StringBuilder sbRsXML = new StringBuilder();
            string deptCondition = string.Empty;
            if (!string.IsNullOrEmpty(sFilterDeptId))
            {
                // sFilterDeptId is a comma-separated id list placed directly inside NOT IN(...).
                deptCondition = " AND SYS_A2_10 NOT IN(" + sFilterDeptId + ") ";
            }
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A2_10 AS DEPTID,SYS_A2_20 AS DEPTNAME,SYS_A2_30 AS DEPTBM,SYS_A2_60 AS ORDERNO FROM SYS_A2 ");
            sbSql.Append(" WHERE SYS_A2_10 IN(SELECT SYS_R5_20 FROM SYS_R5 WHERE SYS_R5_10=").Append(sOrganId);
            sbSql.Append(" ) AND SYS_A2_70='0' ").Append(deptCondition);
            sbSql.Append(" ORDER BY SYS_A2_30 ASC ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                sbRsXML.Append("<DEPTS>");
                while (dr.Read())
                {
                    sbRsXML.Append("<DEPT>");
                    sbRsXML.Append("<ID>").Append(dr["DEPTID"].ToString()).Append("</ID>");
                    sbRsXML.Append("<NAME><![CDATA[");
                    sbRsXML.Append(getPreSpace(dr["DEPTBM"].ToString())).Append(dr["DEPTNAME"].ToString());
                    sbRsXML.Append("]]></NAME>");
                    sbRsXML.Append("<BM>").Append(dr["DEPTBM"].ToString()).Append("</BM>");
                    sbRsXML.Append("<ORDER>").Append(dr["ORDERNO"].ToString()).Append("</ORDER>");
                    sbRsXML.Append("</DEPT>");
                }
                sbRsXML.Append("</DEPTS>");
            }
            return sbRsXML.ToString();
        }
        /// <summary>
        /// 添加根据菜单过滤功能
        /// </summary>
        /// <param name="sOrganId"></param>
        /// <param name="sFilterDeptId"></param>
        /// <param name="pageUrl"></param>
        /// <returns></returns>
        public string GetAllDeptsByOrganId(string sOrganId, string sFilterDeptId, string pageUrl)
        {
            // Same query and XML shape as the two-argument overload.
            StringBuilder sbRsXML = new StringBuilder();
            string deptCondition = string.Empty;

            if (!string.IsNullOrEmpty(sFilterDeptId))
            {
                deptCondition = " AND SYS_A2_10 NOT IN(" + sFilterDeptId + ") ";
            }

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A2_10 AS DEPTID,SYS_A2_20 AS DEPTNAME,SYS_A2_30 AS DEPTBM,SYS_A2_60 AS ORDERNO FROM SYS_A2 ");
            sbSql.Append(" WHERE SYS_A2_10 IN(SELECT SYS_R5_20 FROM SYS_R5 WHERE SYS_R5_10=").Append(sOrganId);
            sbSql.Append(" ) AND SYS_A2_70='0' ").Append(deptCondition);
            sbSql.Append(" ORDER BY SYS_A2_30 ASC ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                sbRsXML.Append("<DEPTS>");
                while (dr.Read())
                {
                    sbRsXML.Append("<DEPT>");
                    sbRsXML.Append("<ID>").Append(dr["DEPTID"].ToString()).Append("</ID>");
                    sbRsXML.Append("<NAME><![CDATA[");
                    sbRsXML.Append(getPreSpace(dr["DEPTBM"].ToString())).Append(dr["DEPTNAME"].ToString());
                    sbRsXML.Append("]]></NAME>");
                    sbRsXML.Append("<BM>").Append(dr["DEPTBM"].ToString()).Append("</BM>");
                    sbRsXML.Append("<ORDER>").Append(dr["ORDERNO"].ToString()).Append("</ORDER>");
                    sbRsXML.Append("</DEPT>");
                }
                sbRsXML.Append("</DEPTS>");
            }
            return sbRsXML.ToString();
        }
        /// <summary>
        /// 修改下级部门编码
        /// </summary>
        /// <param name="oldDeptId"></param>
        /// <param name="newDeptCode"></param>
        private void UpdateSubDept(ref List<string> lstCmdText, string oldDeptId, string newDeptCode)
        {
            // Returns the moved department and all rows whose code starts with its current code,
            // in code order. Because a prefix sorts before its extensions, Rows[0] is the moved
            // department itself. If the department does not exist, Rows[0] throws and Update
            // returns "-990".
            string sqlCmd = " select sys_a2_10,sys_a2_30 from sys_a2 where sys_a2_30 like (select sys_a2_30 from sys_a2 where sys_a2_10="
                + oldDeptId + ")+'%'" + " order by sys_a2_30 ";
            DataSet ds = DataAccessor.ExecuteDataSet(sqlCmd);
            if (null != ds && ds.Tables.Count > 0)
            {
                string updateSql = string.Empty;
                string lastLevelCode = string.Empty;
                //获取修改部门级次编码
                string oldDeptLevelCode = ds.Tables[0].Rows[0]["sys_a2_30"].ToString();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Skips the moved department itself; Update writes its new code separately.
                    if (oldDeptId != dr["sys_a2_10"].ToString())
                    {
                        // Swaps the old prefix for the new one. For example, with old "00010002"
                        // and new "0003", "000100020005" becomes "00030005".
                        lastLevelCode = newDeptCode + dr["sys_a2_30"].ToString().Substring(oldDeptLevelCode.Length);
                        updateSql = "update sys_a2 set sys_a2_30='" + lastLevelCode + "' where sys_a2_10=" + dr["sys_a2_10"].ToString();
                        lstCmdText.Add(updateSql);
                    }

                }
            }
        }
        /// <summary>
        /// 根据单位部门Id获取所有下级部门
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        private string GetAllSubDeptIds(string sDeptId)
        {
            // The prefix LIKE includes the department itself and every descendant, whatever their
            // sys_a2_70 status, ordered by sys_a2_60.
            string deptStr = string.Empty;
            string sDeptCode = GetDeptCodeById(sDeptId);
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT SYS_A2_10 AS DEPTID FROM SYS_A2 WHERE SYS_A2_30 LIKE '");
            sbSql.Append(sDeptCode).Append("%' ORDER BY SYS_A2_60 ASC");
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    deptStr += dr["DEPTID"].ToString() + ",";
                }
                deptStr = deptStr.TrimEnd(',');
            }
            return deptStr;
        }
        /// <summary>
        /// 根据部门Id获取部门层级编码
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string GetDeptCodeById(string deptId)
        {
            // If several rows matched, the last one read would win; with no row the result is "".
            string deptCode = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT SYS_A2_30 AS DEPTCODE FROM SYS_A2 WHERE SYS_A2_10=").Append(deptId);
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    deptCode = dr["DEPTCODE"].ToString();
                }
            }
            return deptCode;
        }
        /// <summary>
        /// 根据全编码设置空格键
        /// </summary>
        /// <param name="menuCode"></param>
        /// <returns></returns>
        private string getPreSpace(string menuCode)
        {
            // Indents a name by the length of its code: lengths up to 6 get no indent, otherwise
            // (length / 6 − 1) × 2 ideographic spaces. For example, length 8 gives (1 − 1) × 2 =
            // 0, length 12 gives 2, and length 24 gives 6.
            string space = string.Empty;
            if (!string.IsNullOrEmpty(menuCode))
            {
                int codeLength = menuCode.Length;
                if (codeLength > 6)
                {
                    int spaceCount = codeLength / 6;
                    spaceCount = (spaceCount - 1) * 2;
                    for (int i = 0; i < spaceCount; i++)
                    {
                        space += "\u3000";
                    }
                }
            }
            return space;
        }
        /// <summary>
        /// 根据上级ID编码下级类型码
        /// </summary>
        /// <param name="upDeptId"></param>
        /// <returns></returns>
        private string buildSubLayCodeByUpTypeId(string upDeptId)
        {
            // Returns the next free child code under upDeptId, or the next top-level code when
            // upDeptId is empty. The highest existing child code is found first and then
            // incremented.
            string curLayCode = "";
            string deptLayCode = getDeptLayCodeById(upDeptId);
            int codeLength = deptLayCode.Length;
            //取得最大值

            string sqlCommand = " SELECT sys_a2_30 AS MAXLAYCODE FROM sys_a2 WHERE INSTR(sys_a2_30,'" + deptLayCode + "')=1"
                + "AND LEN(sys_a2_30)=" + (codeLength + 4).ToString() + " ORDER BY SYS_A2_30 DESC "; ;

            string maxLayCode = "";
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                if (provider.Read() && null != provider[0])
                {
                    maxLayCode = provider["MAXLAYCODE"].ToString();
                }
            }

            // "0" marks the case where no child exists yet.
            if (string.IsNullOrEmpty(maxLayCode))
            {
                maxLayCode = "0";
            }

            if (string.IsNullOrEmpty(upDeptId))
            {
                // Top level: the whole code is the number, e.g. "0007" gives 8, formatted "0008".
                // Past 9999 the format yields five digits.
                curLayCode = (int.Parse(maxLayCode) + 1).ToString("0000");
            }
            else
            {
                if (maxLayCode == "0")
                {
                    // The first child of parent "0001" gets "00010001".
                    curLayCode = deptLayCode + "0001";
                }
                else
                {
                    // Increments only the last four characters of the highest child, e.g. parent
                    // "0001" with "00010009" gives "00010010"; a non-numeric segment makes
                    // int.Parse throw.
                    int intLayCode = int.Parse(maxLayCode.Substring(codeLength, 4)) + 1;
                    curLayCode = deptLayCode + intLayCode.ToString("0000");
                }
            }
            return curLayCode;
        }
        /// <summary>
        /// 根据部门ID
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string getDeptLayCodeById(string deptId)
        {
            // Returns "" for an empty id without querying, and also when no row matches; a DBNull
            // code reads as "".
            string deptCode = "";
            if (string.IsNullOrEmpty(deptId)) return deptCode;
            string sqlCommand = "SELECT sys_a2_30 AS LAYCODE FROM sys_a2 WHERE sys_a2_10=" + deptId;
            using (IDataReader provider = DataAccessor.ExecuteReader(sqlCommand))
            {
                if (provider.Read() && null != provider[0])
                {
                    deptCode = provider["LAYCODE"].ToString();
                }
            }
            return deptCode;
        }
        /// <summary>
        /// 编辑的时候判断是否修改上级部门
        /// </summary>
        /// <param name="upDeptId"></param>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private bool isChangeUpDept(string upDeptId, string deptId)
        {
            // Returns true when the department's current parent id equals upDeptId, that is, when
            // the parent is unchanged; Update negates it.
            bool isChange = false;
            string oldUpDeptId = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A2_10 FROM SYS_A2 WHERE SYS_A2_30=");
            // The parent is the row whose code equals this department's code minus its last four
            // characters. A top-level department has no such row, so oldUpDeptId stays "" and
            // matches an empty upDeptId.
            sbSql.Append("(SELECT mid(SYS_A2_30,1,LEN(SYS_A2_30)-4) AS UPDEPTCODE FROM SYS_A2 WHERE SYS_A2_10=");
            sbSql.Append(deptId).Append(") ");
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                if (dr.Read() && null != dr[0])
                {
                    oldUpDeptId = dr["SYS_A2_10"].ToString();
                }
            }
            // Compares the ids as plain strings, which is why Update normalises upDeptId through
            // long.Parse before calling.
            if (oldUpDeptId == upDeptId)
            {
                isChange = true;
            }
            return isChange;
        }
    }
}
