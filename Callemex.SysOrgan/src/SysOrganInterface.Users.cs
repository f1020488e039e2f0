/*
 * Reads user records from the SYS_A1 table and turns result rows into MsUser objects, either a
 * single user or a list. Each public method builds SQL text in a StringBuilder with its argument
 * spliced in, runs it through DataAccessor.ExecuteReader, and copies columns out of the reader
 * while a using block keeps it open. Id arguments must pass IsNumericIdList before they are
 * spliced in, and text arguments go through EscapeSqlLiteral, which doubles single quotes. Every
 * query keeps only rows with SYS_A1_90 = 0. Most queries join BAS_A1 three times so that
 * addUserInfo can read the names behind three code columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysOrgan
{
    #region 用户警务信息接口
    /// <summary>
    /// 组织机构相关接口
    /// </summary>
    public partial class SysOrganInterface
    {
        /// <summary>
        /// 获取用户信息(所属部门id)
        /// </summary>
        /// <param name="parentDeptId"></param>
        /// <returns></returns>
        public List<MsUser> GetAllUserInfoByParentDeptId(string parentDeptId)
        {
            // The list is created up front but returned only when both input checks pass. Rejected
            // input yields null rather than an empty list, so callers must test for both.
            List<MsUser> msUserList = new List<MsUser>();

            if (string.IsNullOrEmpty(parentDeptId))
                return null;
            // The id is appended to the SQL below without quotes, so only input whose
            // comma-separated parts all parse as long gets this far. For example, "42" passes and
            // "42a" returns null.
            if (!IsNumericIdList(parentDeptId))
                return null;
            StringBuilder builder = new StringBuilder();
            // addUserInfo reads columns from this list by name, together with the three
            // categoryName aliases. Removing one of those columns or renaming an alias makes the
            // lookup by name fail for every row.
            builder.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            builder.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140,");
            builder.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210,");
            builder.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280,");
            builder.Append(" SYS_A1_290, A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 FROM SYS_A1");
            // The inner join drops users with no SYS_R1 row. A user with several SYS_R1 rows whose
            // SYS_R1_20 falls in the subquery set appears once per such row, so the list can hold
            // the same user more than once.
            builder.Append(" INNER JOIN SYS_R1 ON SYS_A1_10 = SYS_R1_10 ");
            // Each left join resolves one code column to the BAS_A1_40 text of the BAS_A1 row
            // whose BAS_A1_30 equals it. A user with no matching row is still returned; the alias
            // reads as DBNull, which ToString turns into an empty string. Duplicate BAS_A1_30
            // values multiply the rows.
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            builder.Append(" WHERE SYS_A1_90 = 0 AND SYS_R1_20 IN ( ");
            builder.Append(" SELECT SYS_A2_10 FROM SYS_A2 WHERE SYS_A2_30");
            // The subquery reads SYS_A2_30 of the given row and appends '%', so every SYS_A2 row
            // whose SYS_A2_30 starts with that value matches, including the given row. With a
            // value of 001, rows holding 001, 001002 and 0015 all qualify. If no SYS_A2 row has
            // that id, the subquery yields NULL, and under SQL Server's default null concatenation
            // the LIKE matches nothing.
            builder.Append(" LIKE (SELECT SYS_A2_30 FROM SYS_A2 WHERE SYS_A2_10=" + parentDeptId + ")+'%')");

            // The list is filled inside the using block because the reader is disposed when the
            // block exits, even if mapping a row throws.
            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                MsUser user = null;
                while (reader.Read())
                {
                    // A fresh MsUser per row keeps the entries independent. Reusing one object
                    // would leave every list entry holding the last row's values.
                    user = new MsUser();
                    addUserInfo(ref user,reader);
                    msUserList.Add(user);
                }
            }
            builder = null;
            return msUserList;
        }
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsUser GetUserInfoById(string userId)
        {
            // Once the checks pass, this method does not return null. When no row matches, the
            // freshly constructed MsUser is returned with only its constructor defaults.
            MsUser msUser = new MsUser();
            if (string.IsNullOrEmpty(userId))
                return null;
            // Only text whose parts all parse as long reaches the SQL below, where it is appended
            // without quotes.
            if (!IsNumericIdList(userId))
                return null;

            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            builder.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
            builder.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
            builder.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
            builder.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM SYS_A1 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            // The id is compared as a bare number; for "17" the clause ends in SYS_A1_10 =17.
            builder.Append(" WHERE SYS_A1_90 = 0 AND SYS_A1_10 =").Append(userId);

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                // Each row read overwrites the same object. If several rows come back, for
                // instance through duplicate BAS_A1_30 codes in the joins, the last one wins.
                while (reader.Read())
                {
                    addUserInfo(ref msUser, reader);
                }
            }

            return msUser;
        }
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="loginName"></param>
        /// <returns></returns>
        public MsUser GetUserInfoByLoginName(string loginName)
        {
            // The login name is not checked for digits; it is escaped and quoted instead. A login
            // name that matches no active user still yields an empty MsUser, not null.
            MsUser msUser = new MsUser();
            if (string.IsNullOrEmpty(loginName))
                return null;


            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            builder.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
            builder.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
            builder.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
            builder.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM SYS_A1 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            // EscapeSqlLiteral doubles embedded quotes so the name stays inside the literal:
            // O'Neil becomes 'O''Neil'.
            builder.Append(" WHERE SYS_A1_90 = 0 AND SYS_A1_20 ='").Append(EscapeSqlLiteral(loginName)).Append("'");

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                while (reader.Read())
                {
                    // If more than one row has this SYS_A1_20 value, only the last row read is
                    // kept.
                    addUserInfo(ref msUser, reader);
                }
            }

            return msUser;
        }
        /// <summary>
        /// 获取所有用户列表
        /// </summary>
        /// <returns></returns>
        public List<MsUser> GetAllUserInfo()
        {
            // There is no argument and so no early return: the list is empty, never null, when no
            // row qualifies.
            List<MsUser> msUserList = new List<MsUser>();

            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            builder.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
            builder.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
            builder.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
            builder.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM SYS_A1 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            // Only the SYS_A1_90 = 0 filter applies, so the result covers every such user, one
            // entry per joined row.
            builder.Append(" WHERE SYS_A1_90 = 0 ");

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                MsUser user = null;
                while (reader.Read())
                {
                    user = new MsUser();
                    addUserInfo(ref user, reader);
                    msUserList.Add(user);
                }
            }
            return msUserList;
        }
        /// <summary>
        /// 获取用户信息列表(无部门信息)
        /// </summary>
        /// <returns></returns>
        public List<MsUser> GetNoDeptUserInfo()
        {
            // Like GetAllUserInfo, this returns an empty list rather than null when nothing
            // matches.
            List<MsUser> msUserList = new List<MsUser>();

            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            builder.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
            builder.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
            builder.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
            builder.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM SYS_A1 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            // ISNULL folds NULL into '' so that a single comparison catches both missing and empty
            // DEPTID values. A user matches if any of its V_UDP rows lacks a department, even when
            // another row has one. Users absent from V_UDP are not returned.
            builder.Append(" WHERE SYS_A1_90 = 0 AND SYS_A1_10 IN (SELECT USERID FROM V_UDP WHERE ISNULL(DEPTID,'')='') ");

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                MsUser user = null;
                while (reader.Read())
                {
                    user = new MsUser();
                    addUserInfo(ref user,reader);
                    msUserList.Add(user);
                }
            }
            return msUserList;
        }
        /// <summary>
        /// 添加用户警务信息到实体
        /// </summary>
        /// <param name="msUser"></param>
        /// <param name="iReader"></param>
        private void addUserInfo(ref MsUser msUser, IDataReader iReader)
        {
            //主键ID
            msUser.userId = iReader["SYS_A1_10"].ToString();
            //警号
            msUser.userLgName = iReader["SYS_A1_20"].ToString();
            //登录密码
            msUser.userPwd = iReader["SYS_A1_30"].ToString();
            //用户姓名
            msUser.userName = iReader["SYS_A1_40"].ToString();
            //用户代码
            msUser.userCode = iReader["SYS_A1_50"].ToString();
            //用户代码有效标识
            msUser.userKeyEffect = iReader["SYS_A1_60"].ToString();
            //用户专用代码
            msUser.userKeyCode = iReader["SYS_A1_70"].ToString();
            //用户排序码
            msUser.userOrder = iReader["SYS_A1_80"].ToString();
            //用户有效标识
            msUser.effect = iReader["SYS_A1_90"].ToString();
            //警衔
            msUser.string1 = iReader["SYS_A1_200"].ToString();
            //身份编码
            msUser.string2 = iReader["SYS_A1_210"].ToString();
            //字典ID号
            msUser.string3 = iReader["SYS_A1_220"].ToString();
            //警卡号
            msUser.categoryCode1 = iReader["SYS_A1_250"].ToString();
            //短号
            msUser.categoryCode2 = iReader["SYS_A1_260"].ToString();
            //街镇
            msUser.categoryCode3 = iReader["SYS_A1_270"].ToString();
            //(警卡号)名称
            msUser.categoryName1 = iReader["categoryName1"].ToString();
            //(短号)名称
            msUser.categoryName2 = iReader["categoryName2"].ToString();
            //(街镇)名称
            msUser.categoryName3 = iReader["categoryName3"].ToString();
        }

        /// <summary>
        /// 根据用户警卡号获取用户信息
        /// </summary>
        /// <param name="categoryCode"></param>
        /// <returns></returns>
        public List<MsUser> GetUserListByCategoryCode(string categoryCode)
        {
            // This overload does not test categoryCode. A null value escapes to null, which string
            // concatenation treats as empty, so the query looks for SYS_A1_250 = '' rather than
            // failing.
            List<MsUser> msUserList = new List<MsUser>();

            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            builder.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
            builder.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
            builder.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
            builder.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM SYS_A1 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            // The code is quoted and escaped, so it is compared as text; A'1 becomes 'A''1'.
            builder.Append(" WHERE SYS_A1_90 = 0 AND SYS_A1_250 = '" + EscapeSqlLiteral(categoryCode) + "'");

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                MsUser user = null;
                while (reader.Read())
                {
                    user = new MsUser();
                    addUserInfo(ref user, reader);
                    msUserList.Add(user);
                }
            }
            return msUserList;
        }

        /// <summary>
        /// 根据用户警卡号,短号或街镇获取用户信息
        /// </summary>
        /// <param name="categoryCode"></param>
        /// <param name="number">2:短号 3:街镇 其他:警卡号</param>
        /// <returns></returns>
        public List<MsUser> GetUserListByCategoryCode(string categoryCode, string number)
        {
            // Returns null for an empty or null code, but number is not checked. Null, empty or
            // any value other than "2" and "3" falls through to the SYS_A1_250 branch.
            List<MsUser> msUserList = new List<MsUser>();

            if (string.IsNullOrEmpty(categoryCode))
                return null;
            string sqlWhere = string.Empty;
            // number is compared as a string, so " 2" or "02" takes the default branch, not this
            // one.
            if (number == "2")
            {
                // Filters on SYS_A1_260, the column joined to alias B.
                sqlWhere = " AND SYS_A1_260 = '" + EscapeSqlLiteral(categoryCode) + "'";
            }
            else if (number == "3")
            {
                // Filters on SYS_A1_270, the column joined to alias C.
                sqlWhere = " AND SYS_A1_270 = '" + EscapeSqlLiteral(categoryCode) + "'";
            }
            else
            {
                // Filters on SYS_A1_250, the same filter that the one-argument overload builds.
                sqlWhere = " AND SYS_A1_250 = '" + EscapeSqlLiteral(categoryCode) + "'";
            }
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT SYS_A1_10, SYS_A1_20, SYS_A1_30, SYS_A1_40, SYS_A1_50, SYS_A1_60, SYS_A1_70,");
            builder.Append(" SYS_A1_80, SYS_A1_90, SYS_A1_100, SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, ");
            builder.Append(" SYS_A1_150, SYS_A1_160, SYS_A1_170, SYS_A1_180, SYS_A1_190, SYS_A1_200, SYS_A1_210, ");
            builder.Append(" SYS_A1_220, SYS_A1_230, SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
            builder.Append(" A.BAS_A1_40 AS categoryName1,B.BAS_A1_40 AS categoryName2,C.BAS_A1_40 AS categoryName3 ");
            builder.Append(" FROM SYS_A1 ");
            builder.Append(" LEFT JOIN BAS_A1 A ON SYS_A1_250 = A.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 B ON SYS_A1_260 = B.BAS_A1_30 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON SYS_A1_270 = C.BAS_A1_30 ");
            // sqlWhere already starts with AND, so it follows the fixed condition directly, giving
            // for example WHERE SYS_A1_90 = 0  AND SYS_A1_260 = 'x'.
            builder.Append(" WHERE SYS_A1_90 = 0 ").Append(sqlWhere);

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                MsUser user = null;
                while (reader.Read())
                {
                    user = new MsUser();
                    addUserInfo(ref user, reader);
                    msUserList.Add(user);
                }
            }

            return msUserList;
        }
        #region 获取用户

        /// <summary>
        /// 根据用户Id(userId)获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsUser GetMsUserByUserId(string userId)
        {
            // Reads a wider record than addUserInfo. It adds the linked SYS_A2, SYS_A3, SYS_A4 and
            // SYS_A5 rows through the SYS_R1, SYS_R2, SYS_R3 and SYS_R8 link tables, and maps the
            // row inline. A valid id with no match returns an empty MsUser.
            MsUser msUser = new MsUser();

            if (string.IsNullOrEmpty(userId))
                return null;
            if (!IsNumericIdList(userId))
                return null;

            StringBuilder builder = new StringBuilder();
            //获取数据库类型判断
            string dbTypeStr = new ConnectionInfo().GetDataBaseTypeNumber();
            string databaseType = string.Empty;

            #region 取得数据库类型
            // Maps the configured database type number to a short tag. Only "3" has its own
            // query form below; every other value uses the SQL form.
            switch (dbTypeStr)
            {
                case "1":
                    databaseType = "SQL";
                    break;
                case "2":
                    databaseType = "ORA";
                    break;
                case "3":
                    databaseType = "ASE";
                    break;
                default:
                    break;
            }
            #endregion
            // Both branches select the same columns through the same joins. The ASE form nests
            // each join in parentheses and gives every joined table an alias, while the other form
            // writes the joins flat.
            if (databaseType.Equals("ASE"))
            {
                builder.Append(" SELECT DISTINCT SYS_A1_10,SYS_A1_20,SYS_A1_40,A2.SYS_A2_10,A2.SYS_A2_20,");
                builder.Append(" SYS_A1_30, SYS_A1_50, SYS_A1_60, SYS_A1_70, SYS_A1_80, SYS_A1_90, SYS_A1_100,");
                builder.Append(" SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, SYS_A1_150, SYS_A1_160, ");
                builder.Append(" SYS_A1_170, SYS_A1_180,SYS_A1_190, SYS_A1_200, SYS_A1_210, SYS_A1_220, SYS_A1_230, ");
                builder.Append(" SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
                builder.Append(" A3.SYS_A3_10,A3.SYS_A3_20,A4.SYS_A4_10,A4.SYS_A4_20,A5.SYS_A5_10,A5.SYS_A5_20");
                // The eight opening parentheses match the eight join clauses that follow, each of
                // which closes one. Adding or removing a join means changing this count and a
                // closing parenthesis together.
                builder.Append(" from ((((((((SYS_A1 ");
                builder.Append(" LEFT JOIN SYS_R1 R1 ON R1.SYS_R1_10 = SYS_A1.SYS_A1_10)");
                builder.Append(" LEFT JOIN SYS_A2 A2 ON R1.SYS_R1_20 = A2.SYS_A2_10)");
                builder.Append(" LEFT JOIN SYS_R2 R2 ON R2.SYS_R2_10 = SYS_A1.SYS_A1_10)");
                builder.Append(" LEFT JOIN SYS_A3 A3 ON R2.SYS_R2_20 = A3.SYS_A3_10)");
                builder.Append(" LEFT JOIN SYS_R3 R3 ON R3.SYS_R3_10 = SYS_A1.SYS_A1_10)");
                builder.Append(" LEFT JOIN SYS_A4 A4 ON R3.SYS_R3_20 = A4.SYS_A4_10)");
                builder.Append(" LEFT JOIN SYS_R8 R8 ON R8.SYS_R8_10 = SYS_A1.SYS_A1_10)");
                builder.Append(" LEFT JOIN SYS_A5 A5 ON R8.SYS_R8_20 = A5.SYS_A5_10) ");
                // Here SYS_A1_90 is compared with the quoted '0', where most other queries in this
                // class use a bare 0.
                builder.Append(" WHERE SYS_A1_90 = '0' AND SYS_A1_10 =").Append(userId);
            }
            else
            {
                // Columns are written without table names, which works because each table's
                // columns carry that table's name as a prefix.
                builder.Append(" SELECT DISTINCT SYS_A1_10,SYS_A1_20,SYS_A1_40,SYS_A2_10,SYS_A2_20,");
                builder.Append(" SYS_A1_30, SYS_A1_50, SYS_A1_60, SYS_A1_70, SYS_A1_80, SYS_A1_90, SYS_A1_100,");
                builder.Append(" SYS_A1_110, SYS_A1_120, SYS_A1_130, SYS_A1_140, SYS_A1_150, SYS_A1_160, ");
                builder.Append(" SYS_A1_170, SYS_A1_180,SYS_A1_190, SYS_A1_200, SYS_A1_210, SYS_A1_220, SYS_A1_230, ");
                builder.Append(" SYS_A1_240, SYS_A1_250, SYS_A1_260, SYS_A1_270, SYS_A1_280, SYS_A1_290,");
                builder.Append(" SYS_A3_10,SYS_A3_20,SYS_A4_10,SYS_A4_20,SYS_A5_10,SYS_A5_20");
                // Left joins keep the user even with no link rows, in which case the rel fields
                // read as empty strings. A user linked to two departments or two positions
                // produces several rows that DISTINCT does not merge, because they differ in the
                // joined columns.
                builder.Append(" from SYS_A1 LEFT JOIN SYS_R1 ON SYS_R1_10 = SYS_A1_10");
                builder.Append(" LEFT JOIN SYS_A2 ON SYS_R1_20 = SYS_A2_10");
                builder.Append(" LEFT JOIN SYS_R2 ON SYS_R2_10 = SYS_A1_10");
                builder.Append(" LEFT JOIN SYS_A3 ON SYS_R2_20 = SYS_A3_10");
                builder.Append(" LEFT JOIN SYS_R3 ON SYS_R3_10 = SYS_A1_10");
                builder.Append(" LEFT JOIN SYS_A4 ON SYS_R3_20 = SYS_A4_10");
                builder.Append(" LEFT JOIN SYS_R8 ON SYS_R8_10 = SYS_A1_10");
                builder.Append(" LEFT JOIN SYS_A5 ON SYS_R8_20 = SYS_A5_10 ");
                builder.Append(" WHERE SYS_A1_90 = '0' AND SYS_A1_10 =").Append(userId);
            }

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                // The loop overwrites msUser with each row, so for a user with several links only
                // the last row's relations survive. The database decides which row comes last,
                // since the query has no ORDER BY.
                while (reader.Read())
                {
                    // SYS_A1_30 is selected, but unlike in addUserInfo it is not copied into
                    // userPwd. The category name fields are not assigned here because this query
                    // has no BAS_A1 joins.
                    msUser.userId = reader["SYS_A1_10"].ToString();
                    msUser.userLgName = reader["SYS_A1_20"].ToString();
                    msUser.userName = reader["SYS_A1_40"].ToString();
                    msUser.userCode = reader["SYS_A1_50"].ToString();
                    msUser.userKeyEffect = reader["SYS_A1_60"].ToString();
                    msUser.userKeyCode = reader["SYS_A1_70"].ToString();
                    msUser.userOrder = reader["SYS_A1_80"].ToString();
                    msUser.effect = reader["SYS_A1_90"].ToString();
                    // The SYS_A1 columns 100 through 290 are copied in order, which fills several
                    // fields that addUserInfo does not.
                    msUser.userPwdRange = reader["SYS_A1_100"].ToString();
                    msUser.lastedEditPwdDate = reader["SYS_A1_110"].ToString();
                    msUser.validateType = reader["SYS_A1_120"].ToString();
                    msUser.startDate = reader["SYS_A1_130"].ToString();
                    msUser.endDate = reader["SYS_A1_140"].ToString();
                    msUser.language = reader["SYS_A1_150"].ToString();
                    msUser.userPhone = reader["SYS_A1_160"].ToString();
                    msUser.userMobile = reader["SYS_A1_170"].ToString();
                    msUser.userEmail = reader["SYS_A1_180"].ToString();
                    msUser.userMemo = reader["SYS_A1_190"].ToString();
                    msUser.string1 = reader["SYS_A1_200"].ToString();
                    msUser.string2 = reader["SYS_A1_210"].ToString();
                    msUser.string3 = reader["SYS_A1_220"].ToString();
                    msUser.string4 = reader["SYS_A1_230"].ToString();
                    msUser.string5 = reader["SYS_A1_240"].ToString();
                    msUser.categoryCode1 = reader["SYS_A1_250"].ToString();
                    msUser.categoryCode2 = reader["SYS_A1_260"].ToString();
                    msUser.categoryCode3 = reader["SYS_A1_270"].ToString();
                    msUser.categoryCode4 = reader["SYS_A1_280"].ToString();
                    msUser.categoryCode5 = reader["SYS_A1_290"].ToString();
                    // The rel fields come from the joined tables; each holds an empty string when
                    // the corresponding link is absent.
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
        /// 根据用户Id(userIds)获取用户信息
        /// </summary>
        /// <param name="userIds">用逗号间隔的Ids</param>
        /// <returns></returns>
        public List<MsUser> GetMsUserListByUserId(string userIds)
        {
            // Takes a comma-separated id list such as "3,7". Empty or non-numeric input returns
            // null; otherwise the result is a list that may be empty.
            List<MsUser> msUserList = new List<MsUser>();

            if (string.IsNullOrEmpty(userIds))
                return null;
            if (!IsNumericIdList(userIds))
                return null;

            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT DISTINCT SYS_A1_10,SYS_A1_20,SYS_A1_40,SYS_A2_10,SYS_A2_20");
            builder.Append(" ,SYS_A3_10,SYS_A3_20,SYS_A4_10,SYS_A4_20,SYS_A5_10,SYS_A5_20");
            builder.Append(" from SYS_A1 LEFT JOIN SYS_R1 ON SYS_R1_10 = SYS_A1_10");
            builder.Append(" LEFT JOIN SYS_A2 ON SYS_R1_20 = SYS_A2_10");
            builder.Append(" LEFT JOIN SYS_R2 ON SYS_R2_10 = SYS_A1_10");
            builder.Append(" LEFT JOIN SYS_A3 ON SYS_R2_20 = SYS_A3_10");
            builder.Append(" LEFT JOIN SYS_R3 ON SYS_R3_10 = SYS_A1_10");
            builder.Append(" LEFT JOIN SYS_A4 ON SYS_R3_20 = SYS_A4_10");
            builder.Append(" LEFT JOIN SYS_R8 ON SYS_R8_10 = SYS_A1_10");
            builder.Append(" LEFT JOIN SYS_A5 ON SYS_R8_20 = SYS_A5_10 ");
            // The checked list goes inside IN unchanged, so "3, 7" yields IN (3, 7). Spaces are
            // tolerated because IsNumericIdList trims each part before parsing.
            builder.Append(" WHERE SYS_A1_90 = 0 AND SYS_A1_10 in (").Append(userIds).Append(")");

            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                // One MsUser is created per row, not per user. A user with several SYS_A2, SYS_A3,
                // SYS_A4 or SYS_A5 links appears once for each distinct combination.
                while (reader.Read())
                {
                    MsUser msUser = new MsUser();
                    // Only the identity columns and the four relation pairs are mapped; all other
                    // MsUser fields keep their defaults.
                    msUser.userId = reader["SYS_A1_10"].ToString();
                    msUser.userLgName = reader["SYS_A1_20"].ToString();
                    msUser.userName = reader["SYS_A1_40"].ToString();
                    msUser.relDeptId = reader["SYS_A2_10"].ToString();
                    msUser.relDeptName = reader["SYS_A2_20"].ToString();
                    msUser.relPosId = reader["SYS_A3_10"].ToString();
                    msUser.relPosName = reader["SYS_A3_20"].ToString();
                    msUser.relOrganId = reader["SYS_A4_10"].ToString();
                    msUser.relOrganName = reader["SYS_A4_20"].ToString();
                    msUser.relClassId = reader["SYS_A5_10"].ToString();
                    msUser.relClassName = reader["SYS_A5_20"].ToString();
                    msUserList.Add(msUser);
                }
            }
            return msUserList;
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling a quote is how an SQL string literal represents one, so ab'c becomes ab''c.
            // Null passes through as null, which the string concatenation at the call sites
            // renders as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断是否为用逗号间隔的数字Id
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static bool IsNumericIdList(string ids)
        {
            // Split keeps empty pieces, so "1,,2", a trailing comma or a lone comma fails the
            // parse and returns false. The argument must not be null; every caller tests
            // IsNullOrEmpty first.
            foreach (string id in ids.Split(','))
            {
                long value;
                // Trim strips surrounding whitespace. long.TryParse with its default style also
                // accepts a leading sign, so " 5", "-5" and "+5" pass while "5.0" and "1e3" do
                // not. Values beyond the long range fail too.
                if (!long.TryParse(id.Trim(), out value))
                    return false;
            }
            // Reached only when every part has parsed.
            return true;
        }
    }
    #endregion
}
