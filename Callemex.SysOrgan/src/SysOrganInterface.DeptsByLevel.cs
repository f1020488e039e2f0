/*
 * Builds SQL text against SYS_A2 and its joined lookup tables, and maps each row into an MsDept
 * through the shared addDeptInfo. Codes in SYS_A2_30 are treated as chains of four-character
 * segments, one per level. So level limits use LEN(...)<=level*4, subtrees use LIKE code+'%', and
 * ancestors are the 4-, 8- and 12-character prefixes. The three GetAllDeptInfoByLevel overloads
 * share one flow: append filters, read every row into deptList, then optionally narrow that list
 * to codes collected from a name search. ToIntegerLiteral parses numeric inputs before they are
 * placed in SQL.
 */
using Callemex.Utils;
using System.Collections.Generic;
using Callemex.Message;
using System.Data;
using System.Text;
using System.Web;
using System.Collections;
using System;
using System.Globalization;
using Callemex.Interface;


namespace Callemex.SysOrgan
{
    public partial class SysOrganInterface
    {
        /// <summary>
        /// 获取所有部门信息
        /// </summary>
        /// <param name="isctrlUser">控制字（当前登录人部门）第几级</param>
        /// <param name="categoryCode">单位分类代码</param>
        /// <param name="level">级数</param>
        /// <param name="deptName">部门名称</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName)
        {
            List<MsDept> deptList = new List<MsDept>();    //存储所有部门信息
            List<MsDept> reDeptList = new List<MsDept>();  //存储需返回的部门信息
            Hashtable ht = new Hashtable();                //存储所有满足条件部分编码


            // The logged-in user is read once; only its UserId is used, and only when isctrlUser
            // is set.
            LoginUser userInfo = Callemex.Utils.Common.GetLoginUser();

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // This column list, with its aliases isParent, managerName and categoryName1 to 3, is
            // kept identical across the queries in this file, which all map rows with addDeptInfo.
            builder.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
            builder.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
            builder.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
            builder.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            // The parentheses nest the LEFT JOINs. A, B and C look up SYS_A2_150, 160 and 170 in
            // BAS_A1, and D supplies managerName from SYS_A1 by SYS_A2_50.
            builder.Append(" FROM ((((SYS_A2 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
            builder.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
            builder.Append(" WHERE SYS_A2_70 = '0' ");

            // Any non-empty isctrlUser enables this filter. SUBSTRING(code,0,9) returns the first
            // eight characters, so rows are limited to codes that start with the first two levels
            // of the department linked to the user in sys_r1; top 1 picks one link if there are
            // several.
            if (!string.IsNullOrEmpty(isctrlUser))
            {
                builder.Append(" and SYS_A2_30 LIKE ");
                builder.Append(" (select substring(sys_a2_30,0,9) from sys_a2 where ");
                builder.Append(" sys_a2_10=(select top  1  sys_r1_20 from sys_r1 where sys_r1_10=" + userInfo.UserId + "))+'%'");
            }

            if (!string.IsNullOrEmpty(categoryCode))
            {
                // Limits rows to the subtree under the first department whose SYS_A2_150 equals
                // categoryCode; quotes are doubled so the value stays one SQL literal.
                builder.Append(" and SYS_A2_30 LIKE (select top 1 sys_a2_30 from sys_a2 where sys_a2_150='" + categoryCode.Replace("'", "''") + "')+'%'");
            }

            if (!string.IsNullOrEmpty(level))
            {
                // Each level adds four characters, so level "2" keeps codes of up to eight
                // characters. A non-integer level makes ToIntegerLiteral throw before any query
                // runs.
                builder.Append(" AND LEN(SYS_A2_30)<=" + ToIntegerLiteral(level) + "*4");
            }
            // AND binds tighter than OR, so this row, whose code is the four-character prefix of
            // the first active department, is returned whatever the filters above say.
            builder.Append(" or SYS_A2_30=(select top 1 substring(sys_a2_30,0,5) from sys_a2 where SYS_A2_70 = '0' ) ");
            builder.Append(" order by SYS_A2_60 ");
            // Every row is mapped by addDeptInfo into a new MsDept in SYS_A2_60 order.
            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                MsDept msDept = null;
                while (reader.Read())
                {
                    msDept = new MsDept();
                    addDeptInfo(ref msDept, reader);
                    deptList.Add(msDept);
                }
                reader.Close();
            }

            //如果部门名称查询值不为空，则去查对应的满足条件的部门信息及上级部门信息
            if (!string.IsNullOrEmpty(deptName))
            {
                System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
                sqlBuilder.Append(" SELECT SYS_A2_30 ");
                sqlBuilder.Append(" FROM SYS_A2 ");
                // The name is matched anywhere in SYS_A2_20. Each hit's code is passed to
                // getUpAllDeptCode, which collects codes into ht as its keys.
                sqlBuilder.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");
                using (IDataReader reader = DataAccessor.ExecuteReader(sqlBuilder.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllDeptCode(reader["SYS_A2_30"].ToString(), ref ht);
                    }
                }
                string deptCodes = string.Empty;
                if (ht != null && ht.Count > 0)
                {
                    foreach (DictionaryEntry entry in ht)
                    {
                        // Keys are joined and split again. Hashtable enumeration order is
                        // unspecified, so reDeptList follows that order rather than SYS_A2_60.
                        deptCodes += entry.Key.ToString() + ",";
                    }
                    deptCodes = deptCodes.TrimEnd(',');
                }

                // With no name hits, deptCodes is empty and Split yields one empty string, so
                // reDeptList normally comes back empty rather than falling back to deptList.
                string[] deptCodeArray = deptCodes.Split(',');
                foreach (string code in deptCodeArray)
                {
                    foreach (MsDept dept in deptList)
                    {
                        // Only departments already loaded by the main query are kept, so a name
                        // hit outside the filters is dropped.
                        if (dept.deptLevelCode.Equals(code))
                        {
                            reDeptList.Add(dept);
                        }
                    }
                }
            }
            else
            {
                // Without a name search the loaded list itself is returned.
                reDeptList = deptList;
            }
            return reDeptList;
        }

        /// <summary>
        /// 登录后各页面根据功能操作及部门级数查询
        /// </summary>
        /// <param name="isctrlUser">控制字(是否只能管控当前登录人部门)1：是 其他：否</param>
        /// <param name="categoryCode">单位分类代码</param>
        /// <param name="level">级数</param>
        /// <param name="deptName">部门名称</param>
        /// <param name="pageUrl">操作请求的url链接即操作按钮文件地址</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl)
        {
            List<MsDept> deptList = new List<MsDept>();    //存储所有部门信息
            List<MsDept> reDeptList = new List<MsDept>();  //存储需返回的部门信息
            Hashtable ht = new Hashtable();                //存储所有满足条件部分编码


            LoginUser userInfo = Callemex.Utils.Common.GetLoginUser();

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
            builder.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
            builder.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
            builder.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM ((((SYS_A2 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
            builder.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
            builder.Append(" WHERE SYS_A2_70 = '0' ");

            if (!string.IsNullOrEmpty(isctrlUser))
            {
                builder.Append(" and SYS_A2_30 LIKE ");
                builder.Append(" (select substring(sys_a2_30,0,9) from sys_a2 where ");
                builder.Append(" sys_a2_10=(select top  1  sys_r1_20 from sys_r1 where sys_r1_10=" + userInfo.UserId + "))+'%'");
            }

            if (!string.IsNullOrEmpty(categoryCode))
            {
                builder.Append(" and SYS_A2_30 LIKE (select top 1 sys_a2_30 from sys_a2 where sys_a2_150='" + categoryCode.Replace("'", "''") + "')+'%'");
            }

            if (!string.IsNullOrEmpty(level))
            {
                builder.Append(" AND LEN(SYS_A2_30)<=" + ToIntegerLiteral(level) + "*4");
            }

            #region 得到数据权限

            string sysdataright = string.Empty;
            // SysUserDataRightByPageUrl gives a SQL condition for this user and page, which is
            // ANDed into the main query as raw text; an empty result adds nothing.
            if (!string.IsNullOrEmpty(pageUrl))
            {
                SysRightInterface sysRight = new SysRightInterface();
                sysdataright = sysRight.SysUserDataRightByPageUrl(userInfo, pageUrl, "");
                if (!string.IsNullOrEmpty(sysdataright))
                {
                    builder.Append(" and ").Append(sysdataright);
                }
            }

            #endregion

            string deptCodes = string.Empty;

            //读取用户部门
            if (!string.IsNullOrEmpty(userInfo.DeptId))
            {
                // Loads the user's own department code; getUpAllLevelCode turns it into a quoted
                // list of that code and all its prefixes for an IN clause.
                object result = DataAccessor.ExecuteScalar(" select sys_a2_30 from sys_a2 where sys_A2_10 =" + userInfo.DeptId);
                if (null != result)
                {
                    string parentCode = getUpAllLevelCode(result.ToString());
                    if (!string.IsNullOrEmpty(parentCode))
                    {
                        deptCodes = " SYS_A2_30 IN (" + parentCode + ")";
                    }
                }
            }

            if (!string.IsNullOrEmpty(deptCodes))    //避免因为管控内原因造成用户看不到自己部门的情况
            {
                // This OR comes after all the ANDed filters, so these ancestor rows also bypass
                // the level, category and isctrlUser limits.
                builder.Append(" or ").Append(deptCodes);
            }

            builder.Append(" or SYS_A2_30=(select top 1 substring(sys_a2_30,0,5) from sys_a2 where SYS_A2_70 = '0' ) ");
            builder.Append(" order by SYS_A2_60 ");



            //获取有数据权限的部门
            Hashtable keydeptHt = new Hashtable();
            // A separate set of codes is loaded only when the rights text contains "in" or "IN"
            // after its first character. IndexOf is case-sensitive, so mixed case such as "In"
            // does not match. The set is handed to addDeptInfo with every row.
            if (!string.IsNullOrEmpty(sysdataright) && (sysdataright.IndexOf("in") > 0 || sysdataright.IndexOf("IN") > 0))
            {
                string sql = " SELECT SYS_A2_30 FROM SYS_A2 WHERE " + sysdataright;
                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        // ContainsKey guards against duplicate codes, since Hashtable.Add throws
                        // on an existing key.
                        if (!keydeptHt.ContainsKey(reader["SYS_A2_30"].ToString()))
                        {
                            keydeptHt.Add(reader["SYS_A2_30"].ToString(), reader["SYS_A2_30"].ToString());
                        }
                    }
                    reader.Close();
                }
            }

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                MsDept msDept = null;
                while (reader.Read())
                {
                    msDept = new MsDept();
                    // This addDeptInfo overload also receives keydeptHt, which is empty when no
                    // rights query ran.
                    addDeptInfo(ref msDept, reader, keydeptHt);
                    deptList.Add(msDept);
                }
            }

            //如果部门名称查询值不为空，则去查对应的满足条件的部门信息及上级部门信息
            if (!string.IsNullOrEmpty(deptName))
            {
                System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
                sqlBuilder.Append(" SELECT SYS_A2_30 ");
                sqlBuilder.Append(" FROM SYS_A2 ");
                sqlBuilder.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");
                using (IDataReader reader = DataAccessor.ExecuteReader(sqlBuilder.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllDeptCode(reader["SYS_A2_30"].ToString(), ref ht);
                    }
                }
                string deptCode = string.Empty;
                if (ht != null && ht.Count > 0)
                {
                    foreach (DictionaryEntry entry in ht)
                    {
                        deptCode += entry.Key.ToString() + ",";
                    }
                    deptCode = deptCode.TrimEnd(',');
                }

                string[] deptCodeArray = deptCode.Split(',');
                foreach (string code in deptCodeArray)
                {
                    foreach (MsDept dept in deptList)
                    {
                        if (dept.deptLevelCode.Equals(code))
                        {
                            reDeptList.Add(dept);
                        }
                    }
                }
            }
            else
            {
                reDeptList = deptList;
            }
            return reDeptList;
        }


        /// <summary>
        /// 登录后各页面根据功能操作及部门级数查询
        /// </summary>
        /// <param name="isctrlUser">控制字(是否只能管控当前登录人部门)1：是 其他：否</param>
        /// <param name="categoryCode">单位分类代码</param>
        /// <param name="level">级数</param>
        /// <param name="deptName">部门名称</param>
        /// <param name="pageUrl">操作请求的url链接即操作按钮文件地址</param>
        /// <param name="hidDeptId">需要排除在外的部门ID</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl, string hidDeptId)
        {
            List<MsDept> deptList = new List<MsDept>();  //存储所有部门信息
            List<MsDept> reDeptList = new List<MsDept>();  //存储需返回的部门信息
            Hashtable ht = new Hashtable();  //存储所有满足条件的部门

            LoginUser userInfo = null;

            //BS模式从Session获取登录用户，否则取通用登录用户
            string FrameType = Callemex.Utils.Common.FrameType;
            // In BS mode the user comes from the ASP.NET session key LogUserInfo, which needs a
            // current HttpContext; otherwise the shared MsLoginUser is used. A null user makes the
            // UserId and DeptId reads below throw.
            if (FrameType.Equals("BS"))
            {
                userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            }
            else
            {
                userInfo = Callemex.Utils.Common.MsLoginUser;
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // Maps the configured database type number to a tag. Only "SQL" is tested later, and
            // an unknown number leaves strdbType empty.
            string dbType = new ConnectionInfo().GetDataBaseTypeNumber();
            string strdbType = string.Empty;
            switch (dbType)
            {
                case "1":
                    strdbType = "SQL";
                    break;
                case "2":
                    strdbType = "ORA";
                    break;
                case "3":
                    strdbType = "ASE";
                    break;
                default:
                    break;
            }

            builder.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
            builder.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
            builder.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
            builder.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM ((((SYS_A2 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
            builder.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
            builder.Append(" WHERE SYS_A2_70 = '0' ");

            if (!string.IsNullOrEmpty(isctrlUser))
            {
                builder.Append(" and SYS_A2_30 LIKE ");
                builder.Append(" (select substring(sys_a2_30,0,9) from sys_a2 where ");
                builder.Append(" sys_a2_10=(select top  1  sys_r1_20 from sys_r1 where sys_r1_10=" + userInfo.UserId + "))+'%'");
            }

            if (!string.IsNullOrEmpty(categoryCode))
            {
                builder.Append(" and SYS_A2_30 LIKE (select top 1 sys_a2_30 from sys_a2 where sys_a2_150='" + categoryCode.Replace("'", "''") + "')+'%'");
            }

            if (!string.IsNullOrEmpty(level))
            {
                builder.Append(" AND LEN(SYS_A2_30)<=" + ToIntegerLiteral(level) + "*4");
            }

            #region 需要排除的部门

            // Collects the hidden department's code and every active code that starts with it, so
            // the whole subtree is excluded with NOT IN; hidDeptId must parse as an integer.
            if (!string.IsNullOrEmpty(hidDeptId))
            {
                System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder();
                queryBuilder.Append(" SELECT SYS_A2_30 FROM SYS_A2 where ");
                queryBuilder.Append(" SYS_A2_30 LIKE (select SYS_A2_30 from SYS_A2 where SYS_A2_10=" + ToIntegerLiteral(hidDeptId) + ")+'%' and SYS_A2_70='0'");
                string strSql = string.Empty;
                DataTable deptDt = null;
                // The using disposes the DataTable, the first table of the returned DataSet, once
                // the codes are gathered.
                using (deptDt = DataAccessor.ExecuteDataSet(queryBuilder.ToString()).Tables[0])
                {
                    if (deptDt != null && deptDt.Rows.Count > 0)
                    {
                        foreach (DataRow reader in deptDt.Rows)
                        {
                            // Builds 'c1','c2',... without a trailing comma by putting a comma
                            // before every item after the first.
                            strSql += string.IsNullOrEmpty(strSql) ? "'" + reader["SYS_A2_30"].ToString() + "'" : ",'" + reader["SYS_A2_30"].ToString() + "'";
                        }
                    }
                }
                if (!string.IsNullOrEmpty(strSql))
                {
                    builder.Append(" and SYS_A2_30 not in (").Append(strSql).Append(") ");
                }
            }

            #endregion

            #region 得到数据权限

            string sysdataright = string.Empty;
            if (!string.IsNullOrEmpty(pageUrl))
            {
                SysRightInterface sysRight = new SysRightInterface();
                sysdataright = sysRight.SysUserDataRightByPageUrl(userInfo, pageUrl, "");
                if (!string.IsNullOrEmpty(sysdataright))
                {
                    builder.Append(" and ").Append(sysdataright);
                }
            }

            #endregion

            // The ancestor rows, the root row and the ordering are appended only for database type
            // "1". For other types the query ends after the filters, and rows come back in no set
            // order.
            if (strdbType.Equals("SQL"))
            {
                string deptCodes = string.Empty;
                //读取用户部门
                if (!string.IsNullOrEmpty(userInfo.DeptId))
                {
                    // Same ancestor expansion as in the five-argument overload, built from the
                    // user's DeptId.
                    object result = DataAccessor.ExecuteScalar(" select sys_a2_30 from sys_a2 where sys_A2_10 =" + userInfo.DeptId);
                    if (null != result)
                    {
                        string parentCode = getUpAllLevelCode(result.ToString());
                        if (!string.IsNullOrEmpty(parentCode))
                        {
                            deptCodes = " SYS_A2_30 IN (" + parentCode + ")";
                        }
                    }
                }

                if (!string.IsNullOrEmpty(deptCodes))   //避免因为管控内原因造成用户看不到自己部门的情况
                {
                    builder.Append(" or ").Append(deptCodes);
                }

                builder.Append(" or SYS_A2_30=(select top 1 substring(sys_a2_30,0,5) from sys_a2 where SYS_A2_70 = '0' ) ");
                builder.Append(" order by SYS_A2_60 ");
            }

            //获取有数据权限的部门
            Hashtable keydeptHt = new Hashtable();
            // Same rights-code set as in the five-argument overload, built only when the rights
            // text contains "in" or "IN".
            if (!string.IsNullOrEmpty(sysdataright) && (sysdataright.IndexOf("in") > 0 || sysdataright.IndexOf("IN") > 0))
            {
                string sql = " SELECT SYS_A2_30 FROM SYS_A2 WHERE " + sysdataright;
                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        if (!keydeptHt.ContainsKey(reader["SYS_A2_30"].ToString()))
                        {
                            keydeptHt.Add(reader["SYS_A2_30"].ToString(), reader["SYS_A2_30"].ToString());
                        }
                    }
                    reader.Close();
                }
            }

            // The query differs by database type only in the tail appended above; the row mapping
            // is the same.
            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                MsDept msDept = null;
                while (reader.Read())
                {
                    msDept = new MsDept();
                    addDeptInfo(ref msDept, reader, keydeptHt);
                    deptList.Add(msDept);
                }
            }

            //如果部门名称查询值不为空，则去查对应的满足条件的部门信息及上级部门信息
            if (!string.IsNullOrEmpty(deptName))
            {
                System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();
                sqlBuilder.Append(" SELECT SYS_A2_30 ");
                sqlBuilder.Append(" FROM SYS_A2 ");
                sqlBuilder.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_20 LIKE '%").Append(deptName.Replace("'", "''")).Append("%'");
                using (IDataReader reader = DataAccessor.ExecuteReader(sqlBuilder.ToString()))
                {
                    while (reader.Read())
                    {
                        getUpAllDeptCode(reader["SYS_A2_30"].ToString(), ref ht);
                    }
                }
                string deptCode = string.Empty;
                if (ht != null && ht.Count > 0)
                {
                    foreach (DictionaryEntry entry in ht)
                    {
                        deptCode += entry.Key.ToString() + ",";
                    }
                    deptCode = deptCode.TrimEnd(',');
                }

                string[] deptCodeArray = deptCode.Split(',');
                foreach (string code in deptCodeArray)
                {
                    foreach (MsDept dept in deptList)
                    {
                        if (dept.deptLevelCode.Equals(code))
                        {
                            reDeptList.Add(dept);
                        }
                    }
                }
            }
            else
            {
                reDeptList = deptList;
            }

            return reDeptList;
        }

        /// <summary>
        /// 按条件检索部门信息
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        public List<MsDept> GetDeptInfoByWhere(string whereClause)
        {
            // whereClause is ANDed in verbatim, so callers must pass a complete SQL condition;
            // exceptions from the query propagate unchanged through the catch.
            List<MsDept> deptList = new List<MsDept>();
            try
            {
                StringBuilder  strBuilder = new StringBuilder();
                strBuilder.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                strBuilder.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                strBuilder.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                strBuilder.Append(" D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                strBuilder.Append(" FROM SYS_A2 ");
                strBuilder.Append(" LEFT JOIN BAS_A1 A ON SYS_A2_150 = A.BAS_A1_30 ");
                strBuilder.Append(" LEFT JOIN BAS_A1 B ON SYS_A2_160 = B.BAS_A1_30 ");
                strBuilder.Append(" LEFT JOIN BAS_A1 C ON SYS_A2_170 = C.BAS_A1_30 ");
                strBuilder.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = SYS_A2_50");
                strBuilder.Append(" WHERE SYS_A2_70 = 0 ");
                if (!string.IsNullOrEmpty(whereClause))
                {
                    strBuilder.Append(" AND ").Append(whereClause);
                }
                strBuilder.Append(" order by SYS_A2_60 ");
                using (IDataReader reader = DataAccessor.ExecuteReader(strBuilder.ToString()))
                {
                    MsDept msDept = null;
                    while (reader.Read())
                    {
                        msDept = new MsDept();
                        addDeptInfo(ref msDept, reader);
                        deptList.Add(msDept);
                    }
                }
            }
            catch
            {
                throw;
            }
            return deptList;
        }

        #region 根据部门层级章节码获取所有上级层级码
        /// <summary>
        /// Returns every prefix of levelCode in four-character steps as a quoted, comma-joined list
        /// for an IN clause. For example, "000100020003" gives '0001', '00010002' and
        /// '000100020003', in Hashtable order. Characters past the last full group are dropped, and
        /// a code shorter than four characters, or an empty one, gives an empty string.
        /// </summary>
        public string getUpAllLevelCode(string levelCode)
        {
            string deptCode = string.Empty;
            Hashtable hash = new Hashtable();
            if (!string.IsNullOrEmpty(levelCode))
            {
                System.Text.StringBuilder sqlBuilder = new System.Text.StringBuilder();

                string strLevel = string.Empty;
                // Integer division sets the number of whole segments: a code of ten characters
                // gives 2, so only its 4- and 8-character prefixes are listed.
                int intLevel = levelCode.Length / 4;
                for (int j = 1; j <= intLevel; j++)
                {
                    strLevel = levelCode.Substring(0, j * 4);
                    if (!hash.ContainsKey(strLevel))
                    {
                        hash[strLevel] = strLevel;
                    }
                }

                if (hash.Count > 0)
                {
                    foreach (DictionaryEntry entry in hash)
                    {
                        sqlBuilder.Append("'").Append(entry.Key.ToString()).Append("',");
                    }
                    if (!string.IsNullOrEmpty(sqlBuilder.ToString()))
                    {
                        deptCode = sqlBuilder.ToString().TrimEnd(',');
                    }
                }
                sqlBuilder = null;

            }
            hash = null;
            return deptCode;
        }
        #endregion

        /// <summary>
        /// Parses the trimmed text as a 64-bit integer with the invariant culture and prints it
        /// back, so " 3 " and "+3" both become "3". Anything else throws FormatException or
        /// OverflowException, which stops the caller before its query is sent.
        /// </summary>
        private static string ToIntegerLiteral(string value)
        {
            return long.Parse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 根据ID获取部门信息
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public MsDept GetDeptInfoById(string deptId)
        {
            // An empty deptId returns null, but an id with no matching row returns the new,
            // unfilled MsDept, so callers must handle both.
            MsDept dept = new MsDept();
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if (string.IsNullOrEmpty(deptId))
            {
                return null;
            }
            builder.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
            builder.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
            builder.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
            builder.Append(" D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM SYS_A2 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A2_150 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A2_160 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A2_170 = C.BAS_A1_30 ");
            builder.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = SYS_A2_50");
            builder.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_10 =").Append(ToIntegerLiteral(deptId));
            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                // If several rows match, each is mapped into the same object in turn.
                while (reader.Read())
                {
                    addDeptInfo(ref dept, reader);
                }
            }
            return dept;
        }

        /// <summary>
        /// 根据部门ID获取部门信息及全部上级部门信息
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public List<MsDept> GetDeptInfoAndUpDeptById(string deptId)
        {
            List<MsDept> deptList = new List<MsDept>();
            MsDept depInfo = new MsDept();
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if (string.IsNullOrEmpty(deptId))
            {
                return null;
            }
            // The id goes through ToIntegerLiteral, so a non-numeric deptId throws here.
            builder.Append(" select sys_a2_30 from sys_a2 where sys_a2_10 =").Append(ToIntegerLiteral(deptId));
            object result = DataAccessor.ExecuteScalar(builder.ToString());
            builder.Clear();

            //查询上级机构编码及当前机构编码
            string deptCode = string.Empty;
            string deptCodes = string.Empty;
            if (null != result)
            {
                deptCodes = result.ToString();
                string upCode = string.Empty;
                int codeLength = deptCodes.Length;
                // Walks down from the full code in four-character steps: "000100020003" gives
                // '000100020003', '00010002' and '0001'. Unlike getUpAllLevelCode, it starts from
                // the full length, so a ten-character code gives prefixes of 10 and 6 characters.
                for (; codeLength >= 4; codeLength -= 4)
                {
                    upCode = deptCodes.Substring(0, codeLength);
                    deptCode += string.IsNullOrEmpty(deptCode) ? "'" + upCode + "'" : ",'" + upCode + "'";
                }
            }

            //查询需要选中的部门ID
            Hashtable idHt = new Hashtable();
            // idHt holds only the department's own code, or an empty string when no row was found,
            // and is passed to addDeptInfo with every row.
            idHt.Add(deptCodes.ToString(), deptCodes.ToString());  

            builder.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
            builder.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
            builder.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
            builder.Append(" D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM SYS_A2 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A2_150 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A2_160 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A2_170 = C.BAS_A1_30 ");
            builder.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = SYS_A2_50");
            builder.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_30 in (").Append(deptCode).Append(")");
            // Sorting by code puts shorter ancestor codes before the department itself, because a
            // prefix sorts ahead of its extensions.
            builder.Append("  order by SYS_A2_30 ,SYS_A2_60");
            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                while (reader.Read())
                {
                    depInfo = new MsDept();
                    addDeptInfo(ref depInfo, reader, idHt);
                    deptList.Add(depInfo);
                }
            }
            return deptList;
        }
        /// <summary>
        /// 根据部门编码获取部门信息
        /// </summary>
        /// <param name="deptCode"></param>
        /// <returns></returns>
        public MsDept GetDeptInfoByCode(string deptCode)
        {
            MsDept dept = new MsDept();
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
            builder.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
            builder.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
            builder.Append(" D.SYS_A1_40 managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM SYS_A2 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A2_150 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A2_160 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A2_170 = C.BAS_A1_30 ");
            builder.Append(" LEFT JOIN SYS_A1 D ON D.SYS_A1_10 = SYS_A2_50");
            // A null deptCode appends nothing, so the query compares with an empty literal. When
            // nothing matches, the unfilled MsDept is returned, never null.
            builder.Append(" WHERE SYS_A2_70 = 0 AND SYS_A2_30 = '").Append(deptCode == null ? null : deptCode.Replace("'", "''")).Append("'");
            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                while (reader.Read())
                {
                    addDeptInfo(ref dept, reader);
                }
            }
            return dept;
        }
    }
}
