/*
 * Reads users and departments from the database by building SQL text and turning each result row
 * into an MsUser or MsDept message object. User queries only return rows whose SYS_A1_90 is 0, and
 * department queries only return rows whose SYS_A2_70 is '0'. Department queries also join three
 * category names from BAS_A1 and the manager's name from SYS_A1. Two department overloads read the
 * current login user from Common.GetLoginUser and narrow the result with a data-right condition
 * from SysRightInterface, combined with level codes gathered from the permitted departments. Where
 * the selected columns match, row mapping goes through addUserInfo or addDeptInfo; otherwise it is
 * done inline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;


namespace Callemex.SysOrgan
{
    /// <summary>
    /// 系统组织机构接口
    /// </summary>
    public partial class SysOrganInterface
    {
        /// <summary>
        /// 根据输入用户代码获取用户信息
        /// </summary>
        /// <param name="userCode">用户代码</param>
        /// <returns>用户信息</returns>
        public Callemex.Message.MsUser GetMsUserByUserCode(string userCode)
        {
            // The object is created before the input check, but an empty code returns null
            // instead. When no row matches, this blank MsUser is returned, so callers get null
            // only for missing input and an empty object for an unknown code.
            Callemex.Message.MsUser msUser = new Callemex.Message.MsUser();

            if (string.IsNullOrEmpty(userCode))
            {
                return null;
            }


            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(" SELECT DISTINCT SYS_A1_10,SYS_A1_20,SYS_A1_40,SYS_A1_50,SYS_A1_130");
            sbSql.Append(" ,SYS_A2_10,SYS_A2_20,SYS_A3_10,SYS_A3_20,SYS_A4_10,SYS_A4_20,SYS_A5_10,SYS_A5_20");
            sbSql.Append(" from SYS_A1 LEFT JOIN SYS_R1 ON SYS_R1_10 = SYS_A1_10");
            sbSql.Append(" LEFT JOIN SYS_A2 ON SYS_R1_20 = SYS_A2_10");
            sbSql.Append(" LEFT JOIN SYS_R2 ON SYS_R2_10 = SYS_A1_10");
            sbSql.Append(" LEFT JOIN SYS_A3 ON SYS_R2_20 = SYS_A3_10");
            sbSql.Append(" LEFT JOIN SYS_R3 ON SYS_R3_10 = SYS_A1_10");
            sbSql.Append(" LEFT JOIN SYS_A4 ON SYS_R3_20 = SYS_A4_10");
            sbSql.Append(" LEFT JOIN SYS_R8 ON SYS_R8_10 = SYS_A1_10");
            sbSql.Append(" LEFT JOIN SYS_A5 ON SYS_R8_20 = SYS_A5_10 ");
            // Single quotes in the code are doubled so the value stays inside the SQL string
            // literal, e.g. O'B becomes O''B.
            sbSql.Append(" WHERE SYS_A1_90 = 0 AND SYS_A1_50 ='" + userCode.Replace("'", "''") + "'");

            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // DISTINCT still returns one row per combination of department, position, SYS_A4
                // and SYS_A5 links. Each row overwrites the same object, so when a user has
                // several links, the values from the last row read are the ones returned.
                while (reader.Read())
                {
                    msUser.userId = reader["SYS_A1_10"].ToString();
                    msUser.userLgName = reader["SYS_A1_20"].ToString();
                    msUser.userName = reader["SYS_A1_40"].ToString();
                    msUser.userCode = reader["SYS_A1_50"].ToString();
                    msUser.userKeyEffect = reader["SYS_A1_130"].ToString();
                    msUser.relDeptId = reader["SYS_A2_10"].ToString();
                    msUser.relDeptName = reader["SYS_A2_20"].ToString();
                    msUser.relPosId = reader["SYS_A3_10"].ToString();
                    msUser.relPosName = reader["SYS_A3_20"].ToString();
                    msUser.relOrganId = reader["SYS_A4_10"].ToString();
                    msUser.relOrganName = reader["SYS_A4_20"].ToString();
                    msUser.relClassId = reader["SYS_A5_10"].ToString();
                    msUser.relClassName = reader["SYS_A5_20"].ToString();
                }
            }

            return msUser;
        }
        /// <summary>
        ///  提供外部功能的  根据登录名和新密码修改密码
        /// </summary>
        /// <param name="loginName">登录名</param>
        /// <param name="sNewPwd">新密码</param>
        /// <returns>修改结果</returns>
        public bool ModifyPassword(string loginName, string sNewPwd)
        {
            // Delegates entirely to UserBLL, and its result is returned unchanged.
            UserBLL userLibrary = new UserBLL();
            return userLibrary.ModifyPassword(loginName, sNewPwd);
        }
        /// <summary>
        /// 根据条件查询 用户信息
        /// </summary>
        /// <param name="queryMsUser">包含查询条件的用户对象</param>
        /// <returns>返回符合条件的用户列表</returns>
        public List<Callemex.Message.MsUser> GetQueryUserInfo(Callemex.Message.MsUser queryMsUser)
        {
            List<Callemex.Message.MsUser> MsUsers = new List<Callemex.Message.MsUser>();
            // Null criteria give null, while criteria that match nothing give an empty list.
            if (queryMsUser==null)
            {
                return null;
            }
            // Each non-empty field adds an AND'ed contains test, and empty fields add nothing. For
            // example, userName "Li" alone adds " and SYS_A1_40 like '%Li%'". An object with every
            // field empty returns every user whose SYS_A1_90 is 0.
            string strWhere = string.Empty;
            if (!string.IsNullOrEmpty(queryMsUser.userLgName))
            {
                strWhere += " and SYS_A1_20 like '%" + queryMsUser.userLgName.Replace("'", "''") + "%'";
            }

            if (!string.IsNullOrEmpty(queryMsUser.userName))
            {
                strWhere += " and SYS_A1_40 like '%" + queryMsUser.userName.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(queryMsUser.userCode))
            {
                strWhere += " and SYS_A1_50 like '%" + queryMsUser.userCode.Replace("'", "''") + "%'";
            }
            if (!string.IsNullOrEmpty(queryMsUser.userMemo))
            {
                strWhere += " and SYS_A1_190 like '%" + queryMsUser.userMemo.Replace("'", "''") + "%'";
            }
             
            // baseMeno10 is appended verbatim after " and ", without quoting, so it must already
            // be a complete SQL condition.
            if (!string.IsNullOrEmpty(queryMsUser.baseMeno10))
            {
                strWhere += " and " + queryMsUser.baseMeno10;
            }

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
            sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
            sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
            sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            sbSql.Append(" FROM SYS_A1 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            // These two joins select no columns but still multiply rows, so a user linked to two
            // SYS_R1 rows appears twice in the list.
            sbSql.Append(" LEFT JOIN SYS_R1  ON SYS_R1_10 = SYS_A1_10 ");
            sbSql.Append(" LEFT JOIN SYS_A2  ON SYS_A2_10 = SYS_R1_20 ");
            sbSql.Append(" WHERE SYS_A1_90 = 0 " + strWhere);
            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                Callemex.Message.MsUser MsUser = null;//定义一个临时对象

                while (reader.Read())//如果有记录
                {
                    MsUser = new Callemex.Message.MsUser();//面内初始化临时对象
                    // addUserInfo fills the object from the current reader row, so the column list
                    // above has to stay in step with what that method reads.
                    addUserInfo(ref MsUser, reader);
                    MsUsers.Add(MsUser);
                }
            }
            // Never null here: no matches give an empty list.
            return MsUsers;
        }
         
       /// <summary>
       /// strWhere is appended directly after "WHERE SYS_A1_90 = 0 ", so it must begin with a
       /// connector such as " and SYS_A1_50 = 'x'". An empty or null value returns every such user,
       /// because concatenating null adds nothing.
       /// </summary>
       public List<Callemex.Message.MsUser> GetQueryUserInfo(string strWhere)
        {
            List<Callemex.Message.MsUser> MsUsers = new List<Callemex.Message.MsUser>();
            
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
            sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
            sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
            sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3, ");
            // These aliases and the two id columns are read by name in the mapping below, so
            // renaming them here requires the same change there.
            sbSql.Append(" A2.SYS_A2_20 AS deptName,A3.SYS_A3_20 AS posName, A2.SYS_A2_10,A3.SYS_A3_10 ");
            sbSql.Append(" FROM SYS_A1 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            // Department and position links are joined independently, so a user with two
            // departments and three positions yields 2 × 3 = 6 entries.
            sbSql.Append(" LEFT JOIN SYS_R1 R1 ON SYS_A1_10 = R1.SYS_R1_10 ");
            sbSql.Append(" LEFT JOIN SYS_A2 A2 ON SYS_R1_20 = A2.SYS_A2_10 ");
            sbSql.Append(" LEFT JOIN SYS_R2 R2 ON SYS_A1_10 = R2.SYS_R2_10 ");
            sbSql.Append(" LEFT JOIN SYS_A3 A3 ON SYS_R2_20 = A3.SYS_A3_10 ");
            sbSql.Append(" WHERE SYS_A1_90 = 0 " + strWhere);
            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                Callemex.Message.MsUser MsUser = null;//定义一个临时对象

                while (reader.Read())//如果有记录
                {
                    MsUser = new Callemex.Message.MsUser();//面内初始化临时对象
                    
                    // Mapped inline rather than through addUserInfo because this query also
                    // carries department and position columns.
                    MsUser.userId = reader["SYS_A1_10"].ToString();
                    MsUser.userLgName = reader["SYS_A1_20"].ToString();
                    MsUser.userName = reader["SYS_A1_40"].ToString();
                    MsUser.userCode = reader["SYS_A1_50"].ToString();
                    MsUser.userKeyEffect = reader["SYS_A1_60"].ToString();
                    MsUser.userKeyCode = reader["SYS_A1_70"].ToString();
                    MsUser.userOrder = reader["SYS_A1_80"].ToString();
                    MsUser.effect = reader["SYS_A1_90"].ToString();
                    MsUser.userPwdRange = reader["SYS_A1_100"].ToString();
                    MsUser.lastedEditPwdDate = reader["SYS_A1_110"].ToString();
                    MsUser.validateType = reader["SYS_A1_120"].ToString();
                    // The timestamp and validity columns are copied as text, and DBNull becomes an
                    // empty string through ToString.
                    MsUser.startDate = reader["SYS_A1_130"].ToString();
                    MsUser.endDate = reader["SYS_A1_140"].ToString();
                    MsUser.language = reader["SYS_A1_150"].ToString();
                    MsUser.userPhone = reader["SYS_A1_160"].ToString();
                    MsUser.userMobile = reader["SYS_A1_170"].ToString();
                    MsUser.userEmail = reader["SYS_A1_180"].ToString();
                    MsUser.userMemo = reader["SYS_A1_190"].ToString();
                    MsUser.string1 = reader["SYS_A1_200"].ToString();
                    MsUser.string2 = reader["SYS_A1_210"].ToString();
                    MsUser.string3 = reader["SYS_A1_220"].ToString();
                    MsUser.string4 = reader["SYS_A1_230"].ToString();
                    MsUser.string5 = reader["SYS_A1_240"].ToString();
                    MsUser.categoryCode1 = reader["SYS_A1_250"].ToString();
                    MsUser.categoryCode2 = reader["SYS_A1_260"].ToString();
                    MsUser.categoryCode3 = reader["SYS_A1_270"].ToString();
                    MsUser.categoryCode4 = reader["SYS_A1_280"].ToString();
                    MsUser.categoryCode5 = reader["SYS_A1_290"].ToString();
                    MsUser.relDeptId = reader["SYS_A2_10"].ToString();
                    // The department and position names come from the deptName and posName
                    // aliases, not from raw column names.
                    MsUser.relDeptName = reader["deptName"].ToString();
                    MsUser.relPosId = reader["SYS_A3_10"].ToString();
                    MsUser.relPosName = reader["posName"].ToString();

                    MsUsers.Add(MsUser);
                }
            }
            return MsUsers;

        }


        /// <summary>
        /// 根据条件查询 用户信息
        /// </summary>
        /// <param name="queryMsUser">包含查询条件的用户对象</param>
        /// <returns>返回符合条件的用户列表</returns>
        public List<Callemex.Message.MsUser> GetQueryUserInfoByDeptIdAndPosId(Callemex.Message.MsUser queryMsUser)
        {
            List<Callemex.Message.MsUser> MsUsers = new List<Callemex.Message.MsUser>();

            if (queryMsUser == null)
            {
                return null;
            }
            string strWhere = string.Empty;
            // toIdList turns relDeptId into the contents of an IN (...) list. The filter is on the
            // relation table R1, so it matches users linked to any listed department.
            if (!string.IsNullOrEmpty(queryMsUser.relDeptId))
            {
                strWhere += " and R1.sys_r1_20 in (" + toIdList(queryMsUser.relDeptId) + ") ";
            }

            // When both ids are given, a user must have a matching department link and a matching
            // position link.
            if (!string.IsNullOrEmpty(queryMsUser.relPosId))
            {
                strWhere += " and R2.sys_r2_20 in (" + toIdList(queryMsUser.relPosId) + ") ";
            }
 

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            sbSql.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
            sbSql.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
            sbSql.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
            sbSql.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            sbSql.Append(" FROM SYS_A1 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            // The joins serve only the filters. A user matching several listed departments or
            // positions is returned once per matching R1 × R2 pair.
            sbSql.Append(" left join sys_r1 R1 on R1.sys_r1_10=sys_a1_10 ");
            sbSql.Append(" left join sys_r2 R2 on R2.sys_r2_10=sys_a1_10 ");
            sbSql.Append(" WHERE SYS_A1_90 = 0 " + strWhere);
            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                Callemex.Message.MsUser MsUser = null;//定义一个临时对象

                while (reader.Read())//如果有记录
                {
                    MsUser = new Callemex.Message.MsUser();//面内初始化临时对象
                    // Reuses the same mapping as the criteria-based GetQueryUserInfo, since the
                    // selected columns are identical.
                    addUserInfo(ref MsUser, reader);
                    MsUsers.Add(MsUser);
                }
            }
            return MsUsers;
        }
        /// <summary>
        /// 获取所有组织机构信息，并按部门级次码和组织机构建立顺序排序
        /// </summary>
        /// <returns>部门信息列表</returns>
        public List<Callemex.Message.MsDept> GetAllDeptInfo()
        {
            // Returns every department whose SYS_A2_70 is '0', at any depth, with no login-user or
            // data-right restriction.
            List<Callemex.Message.MsDept> MsDepts = new List<Callemex.Message.MsDept>();

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70,  ");
            sbSql.Append(" SYS_A2_80, SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, ");
            // SYS_A2_140 is exposed as isParent. The MsQuery overload reads it by that name into
            // isHasChild, so the alias has to be kept.
            sbSql.Append(" SYS_A2_140 as isParent, SYS_A2_150, SYS_A2_160, SYS_A2_170, SYS_A2_180, SYS_A2_190, ");
            sbSql.Append(" SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
            sbSql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,");
            sbSql.Append(" C.BAS_A1_40 AS categoryName3 ");
            // All joins are LEFT, so a department with no category or manager still appears, and
            // its missing names become empty strings after ToString on DBNull.
            sbSql.Append(" FROM ((((SYS_A2 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
            sbSql.Append(" WHERE SYS_A2_70 = '0' ");
            // Ordering by level code first puts a parent before its descendants when child codes
            // extend the parent code, e.g. "0001" sorts before "00010001". SYS_A2_60 then orders
            // rows that share a code prefix position.
            sbSql.Append(" order by SYS_A2_30,SYS_A2_60 ");

            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                Callemex.Message.MsDept MsDept = null;//定义一个临时对象

                while (reader.Read())//如果有记录
                {
                    MsDept = new Callemex.Message.MsDept();//面内初始化临时对象
                    addDeptInfo(ref MsDept, reader);
                    MsDepts.Add(MsDept);
                }
            }

            return MsDepts;

        }
        /// <summary>
        /// 根据查询参数获取组织机构信息
        /// </summary>
        /// <param name="msquery">请求参数数据</param>
        /// <returns>返回部门列表</returns>
        public List<Callemex.Message.MsDept> GetAllDeptInfo(Callemex.Message.MsQuery msquery)
        {
            // Exceptions raised while building or running the query propagate to the caller.
            List<Callemex.Message.MsDept> MsDepts = new List<Callemex.Message.MsDept>();
      
            // The data-right rules below depend on this user's DeptId.
            LoginUser loginUser = Callemex.Utils.Common.GetLoginUser();

            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sbSql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140 as isParent ,SYS_A2_150, SYS_A2_160,");
                sbSql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                sbSql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sbSql.Append(" FROM ((((SYS_A2 ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
                // Only level codes four characters long are selected, which is the top level.
                // GetAllDeptInfoByLevel uses the same four-characters-per-level rule.
                sbSql.Append(" WHERE SYS_A2_70 = '0' AND LEN(SYS_A2_30)=4 ");


                SysRightInterface pInterface = new SysRightInterface();
                string dataWhere = string.Empty;
                // A login user without a department gets no data-right restriction, so all
                // top-level departments are returned.
                if (!string.IsNullOrEmpty(loginUser.DeptId))
                {
                    // The condition comes from the menu data rights for msquery.menuId. It is SQL
                    // text over SYS_A2, and it is used below both as a WHERE clause and by exact
                    // comparison.
                    dataWhere = pInterface.SysMenuDataRight(loginUser, msquery.menuId, "1");

                    // Narrowing happens only for a real condition. Empty text, the deny-all form
                    // "1 = 0" (compared after Trim), DeptId "0", and the exact allow-all text "(
                    // (1 = 1) )" are all excluded. In every excluded case except deny-all, no
                    // filter is added.
                    if (!string.IsNullOrEmpty(dataWhere) && !dataWhere.Trim().Equals("1 = 0") && !loginUser.DeptId.Equals("0") && !dataWhere.Equals("( (1 = 1) )"))
                    {
                        // Used as a set: only its keys become level codes, so a code reached from
                        // several permitted departments appears once.
                        Hashtable hsDataWhere = new Hashtable();

                        string levelCodes = string.Empty;

                        #region
                        // Collects the level codes of the departments the data-right condition
                        // allows.
                        string sqlstr = "SELECT SYS_A2_30 FROM SYS_A2 WHERE 1=1 AND " + dataWhere;
                        DataTable dt = DataAccessor.ExecuteDataSet(sqlstr).Tables[0];
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int k = 0; k < dt.Rows.Count; k++)
                            {
                                // getUpAllDeptCode adds codes for each permitted department into
                                // the shared table through ref. Because the outer query keeps only
                                // four-character codes, only keys of that length can match, e.g.
                                // "0001" from a set holding "0001" and "00010002".
                                getUpAllDeptCode(dt.Rows[k]["SYS_A2_30"].ToString(), ref hsDataWhere);
                            }

                            StringBuilder sbLevelCodes = new StringBuilder();
                            sbLevelCodes.Append("( ");
                            if (hsDataWhere != null && hsDataWhere.Count > 0)
                            {
                                foreach (DictionaryEntry entry in hsDataWhere)
                                {
                                    sbLevelCodes.Append("'");
                                    sbLevelCodes.Append(entry.Key.ToString());
                                    sbLevelCodes.Append("',");
                                }
                                // Each key is wrapped in quotes followed by a comma, and the last
                                // comma is trimmed. Keys 0001 and 0003 give "( '0001','0003' )".
                                // Hashtable order varies, but it does not matter inside IN.
                                levelCodes = sbLevelCodes.ToString().TrimEnd(',') + " )";
                            }
                            // If the condition matched no departments, or no codes were collected,
                            // no IN filter is appended, and all top-level departments remain.
                            if (!string.IsNullOrEmpty(levelCodes))
                            {
                                sbSql.Append(" and SYS_A2_30 IN ").Append(levelCodes);
                            }
                        }
                        dt = null;
                        hsDataWhere = null;
                        
                        #endregion
                    }
                    else if (!string.IsNullOrEmpty(dataWhere) && dataWhere.Trim().Equals("1 = 0"))
                    {
                        // The deny-all condition is passed through so the query returns no rows
                        // and the list is empty.
                        sbSql.Append(" and 1 = 0 ");
                    }

                }
                else
                {
                    dataWhere = "1=1";
                }
       
                // This overload orders only by SYS_A2_60. Every row is top level, so there is no
                // parent-before-child ordering to preserve.
                sbSql.Append(" order by SYS_A2_60 ");

                // The whole result is loaded into a DataTable, and rows are mapped inline instead
                // of through addDeptInfo.
                DataTable dataTable = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0]; 
                Callemex.Message.MsDept MsDept = null;//定义一个临时对象
                foreach (DataRow dr in dataTable.Rows)
                {
                    MsDept = null;
                    MsDept = new Callemex.Message.MsDept();
                    MsDept.deptId = dr["SYS_A2_10"].ToString();
                    MsDept.deptName = dr["SYS_A2_20"].ToString();
                    MsDept.deptLevelCode = dr["SYS_A2_30"].ToString();
                    MsDept.deptDesc = dr["SYS_A2_40"].ToString();
                    MsDept.deptManagerId = dr["SYS_A2_50"].ToString();
                    MsDept.deptManagerName = dr["managerName"].ToString();
                    MsDept.deptOrder = dr["SYS_A2_60"].ToString();
                    MsDept.effect = dr["SYS_A2_70"].ToString();
                    MsDept.deptCode = dr["SYS_A2_80"].ToString();
                    MsDept.deptShortName = dr["SYS_A2_90"].ToString();
                    MsDept.string1 = dr["SYS_A2_100"].ToString();
                    MsDept.string2 = dr["SYS_A2_110"].ToString();
                    MsDept.string3 = dr["SYS_A2_120"].ToString();
                    MsDept.categoryCode1 = dr["SYS_A2_150"].ToString();
                    MsDept.categoryCode2 = dr["SYS_A2_160"].ToString();
                    MsDept.categoryCode3 = dr["SYS_A2_170"].ToString();
                    MsDept.categoryName1 = dr["categoryName1"].ToString();
                    MsDept.categoryName2 = dr["categoryName2"].ToString();
                    MsDept.categoryName3 = dr["categoryName3"].ToString();
                    // isHasChild takes the SYS_A2_140 value through its isParent alias.
                    MsDept.isHasChild=dr["isParent"].ToString();
                    MsDepts.Add(MsDept);
                }
            }
            catch (Exception ex)
            { 
                throw ex;
            }
             
            return MsDepts;

        }

        /// <summary>
        /// 获取所有组织机构信息
        /// </summary>
        /// <param name="pageUrl"></param>
        /// <returns></returns>
        public List<Callemex.Message.MsDept> GetAllDeptInfo(string pageUrl)
        {
            // pageUrl selects the page whose data rights apply. When it is empty, no data-right
            // condition is used.
            List<Callemex.Message.MsDept> MsDepts = new List<Callemex.Message.MsDept>();

            LoginUser loginUser = Callemex.Utils.Common.GetLoginUser();

            string dataWhere = string.Empty;
            if (!string.IsNullOrEmpty(pageUrl))
            {
                SysRightInterface sysdata = new SysRightInterface();
                // The condition is SQL text over SYS_A2, and it is reused below both as a filter
                // and as a standalone WHERE clause.
                dataWhere = sysdata.SysUserDataRightByPageUrl(loginUser, pageUrl, "");
            }

            string myDataWhere = string.Empty;


            if (!string.IsNullOrEmpty(loginUser.DeptId))
            {
                // DeptId is inserted without quotes, so it is read by the database as a literal of
                // whatever type the text forms.
                object obj = DataAccessor.ExecuteScalar(" select sys_a2_30 from sys_a2 where sys_A2_10 =" + loginUser.DeptId);
                if (null != obj)
                {
                    // The result is placed inside IN (...), so getUpAllLevelCode has to return a
                    // comma-separated list of SQL literals. An empty result adds no extra branch.
                    string levelWhere = getUpAllLevelCode(obj.ToString());
                    if (!string.IsNullOrEmpty(levelWhere))
                    {
                        myDataWhere = " SYS_A2_30 IN (" + levelWhere + ")";
                    }
                }
                
            }

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
            sbSql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
            sbSql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
            sbSql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            sbSql.Append(" FROM ((((SYS_A2 ");
            sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
            // The base query keeps only four-character, top-level codes whose SYS_A2_70 is '0'.
            sbSql.Append(" WHERE SYS_A2_70 = '0' AND LEN(SYS_A2_30)=4");

            if (!string.IsNullOrEmpty(dataWhere))
            {
                sbSql.Append(" and ").Append(dataWhere);
            }
            if (!string.IsNullOrEmpty(myDataWhere))
            {
                // SQL evaluates AND before OR, so the WHERE becomes (SYS_A2_70 = '0' AND
                // LEN(...)=4 AND dataWhere) OR myDataWhere. Rows matched by myDataWhere are
                // therefore included at any level and whatever SYS_A2_70 holds.
                sbSql.Append(" or ").Append(myDataWhere);
            }

            // Level-code ordering keeps parents before children among rows brought in by the OR
            // branch.
            sbSql.Append(" order by SYS_A2_30,SYS_A2_60 ");

            Hashtable hashTable = new Hashtable();
            // The text test is case-sensitive and ignores position 0. It matches "in" anywhere
            // later, including inside longer words, and does not match mixed case such as "In".
            if (!string.IsNullOrEmpty(dataWhere) && (dataWhere.IndexOf("in") > 0 || dataWhere.IndexOf("IN") > 0))
            {
                // Runs the data-right condition on its own, with no level or SYS_A2_70 limits, to
                // gather the codes of every permitted department.
                string sqlstr = " SELECT SYS_A2_30 FROM SYS_A2 WHERE " + dataWhere;
                using (IDataReader levelReader = DataAccessor.ExecuteReader(sqlstr))
                {
                    while (levelReader.Read())
                    {
                        string levelCode = levelReader["SYS_A2_30"].ToString();
                        // Duplicate codes are skipped, because Hashtable.Add would throw on a
                        // repeated key.
                        if (!hashTable.ContainsKey(levelCode))
                        {
                            hashTable.Add(levelCode, levelCode);
                        }
                    }

                    levelReader.Close();
                }
            }

            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                Callemex.Message.MsDept MsDept = null;//定义一个临时对象

                while (reader.Read())//如果有记录
                {
                    MsDept = new Callemex.Message.MsDept();//面内初始化临时对象
                    // The permitted level codes are passed to the mapping with each row. When the
                    // data-right condition has no IN, the table passed is empty.
                    addDeptInfo(ref MsDept, reader, hashTable);
                    MsDepts.Add(MsDept);
                }
                reader.Close();
            }

            // Never null: when no rows match, the list is empty.
            return MsDepts;

        }

        /// <summary>
        /// 根据查询参数获取组织机构层级小于等于level的组织机构信息
        /// </summary>
        /// <param name="level">组织机构级次</param>
        /// <returns>返回部门列表</returns>
        public List<Callemex.Message.MsDept> GetAllDeptInfoByLevel(string level)
        {
            // level counts depth in units of four code characters, and an empty value means no
            // depth limit.
            List<Callemex.Message.MsDept> MsDepts = new List<Callemex.Message.MsDept>();

            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" SELECT SYS_A2_10, SYS_A2_20, SYS_A2_30, SYS_A2_40, SYS_A2_50, SYS_A2_60, SYS_A2_70, SYS_A2_80, ");
                sbSql.Append(" SYS_A2_90, SYS_A2_100, SYS_A2_110, SYS_A2_120, SYS_A2_130, SYS_A2_140  as isParent,SYS_A2_150, SYS_A2_160,");
                sbSql.Append(" SYS_A2_170, SYS_A2_180, SYS_A2_190, SYS_A2_200, SYS_A2_210, SYS_A2_220, SYS_A2_230, SYS_A2_240,");
                sbSql.Append(" D.SYS_A1_40 AS managerName,A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
                sbSql.Append(" FROM ((((SYS_A2 ");
                sbSql.Append(" LEFT JOIN BAS_A1 A ON SYS_A2.SYS_A2_150 = A.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON SYS_A2.SYS_A2_160 = B.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 C ON SYS_A2.SYS_A2_170 = C.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN SYS_A1 D ON SYS_A2.SYS_A2_50 = D.SYS_A1_10)");
                sbSql.Append(" WHERE SYS_A2_70 = '0' ");
                if (!string.IsNullOrEmpty(level))
                {
                    // The limit is LEN(code) <= level × 4. For example, level "2" keeps codes of
                    // up to 8 characters, such as "0001" and "00010003", and drops "000100030001".
                    sbSql.Append(" AND LEN(SYS_A2_30)<="+ToIntegerLiteral(level)+"*4");
                }

                // Ordered by SYS_A2_60 only, so children are not grouped under their parents in
                // the returned order.
                sbSql.Append(" order by SYS_A2_60 ");

                using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
                {
                    Callemex.Message.MsDept MsDept = null;//定义一个临时对象

                    while (reader.Read())//如果有记录
                    {
                        MsDept = new Callemex.Message.MsDept();//面内初始化临时对象
                        // Uses the same mapping as the parameterless GetAllDeptInfo, since the
                        // selected columns are identical.
                        addDeptInfo(ref MsDept, reader);
                        MsDepts.Add(MsDept);
                    }
                    reader.Close();
                }
            }
            catch
            { 
            }

            // Because the catch block is empty, errors are not reported. The caller receives the
            // departments mapped before the failure, or an empty list.
            return MsDepts;

        }

    }
}
