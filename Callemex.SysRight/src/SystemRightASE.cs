/*
 * Turns a login user's roles into SQL WHERE fragments and button-state lists, and maintains the
 * ORG_ and PUR_ tables that hold those rules. Read paths first expand every role's range into
 * users to find the user's roles. They then pick combination rights from ORG_C3 for menus or
 * ORG_D3 for functions, and expand a combination into one parenthesised condition. A fragment that
 * must match nothing is " 1 = 0 ", and the asset path returns the marker "admin" for full access.
 * Maintenance methods build SQL text, run it through DataAccessor and report in MsResult: -999 for
 * missing input, -1 when no row changed, -990 with the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Interface;

namespace Callemex.SysRight
{
    /// <summary>
    /// SysRight接口实现类
    /// </summary>
    public class SystemRightASE:ISystemRight
    {
        #region 菜单明细按钮权限

        /// <summary>
        /// 当前页面数据权限
        /// <remarks>
        /// <para>【参数】功能模块ID为菜单ID</para>
        /// <para>【返回】功能数据权限的SQL</para>
        /// </remarks>
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="menuId">菜单ID</param>
        /// <param name="sequence">序号（序号1：某功能权限；序号2：控制审核部分的权限）</param>
        /// <returns>当前页面数据权限</returns>
        public string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence)
        {
            // An empty sequence falls back to "1". That is the ORG_C3_40 value addRightSql writes
            // for a role's first combination right on a menu; "2" and "3" select the second and
            // third combination stored by the same save.
            if (string.IsNullOrEmpty(sequence)) sequence = "1";

            // getUserRoleIds reads every active role and may run one extra query per role, so this
            // call costs several round trips before the permission query itself. The result is a
            // comma list of role ids spliced bare into the IN clause below.
            string roleIds = getUserRoleIds(loginUser.UserId);

            // With no roles or no menu the method returns " 1 = 0 ", a condition that is always
            // false, so a caller that appends it to its WHERE clause gets no rows at all.
            if (string.IsNullOrEmpty(roleIds) || 
                string.IsNullOrEmpty(menuId)) return " 1 = 0  ";

            string combinationId = string.Empty;
            string functionTableName = string.Empty;

            StringBuilder sbSql = new StringBuilder();
            // The join walks from menu to function: ORG_C3_20 is the menu id, PUR_B1 maps the menu
            // to its function through PUR_B1_150, and ORG_D1_100 of that function supplies the
            // column prefix that the 912009-912013 range rules use.
            sbSql.Append(" select ORG_C3_30,ORG_D1_100 from ORG_C3 ");
            sbSql.Append(" left join PUR_B1 ON ORG_C3_20 = PUR_B1_10 ");
            sbSql.Append(" left join ORG_D1 ON ORG_D1_10 = PUR_B1_150 ");
            // roleIds is inserted without quotes because it is already a comma list of ids, while
            // menuId and sequence are wrapped as quoted literals on the next lines.
            sbSql.Append(" where ORG_C3_10 in (").Append(roleIds).Append(") ");
            sbSql.Append(" and ORG_C3_20 = '").Append(menuId).Append("'");
            sbSql.Append(" and ORG_C3_40 = '").Append(sequence).Append("'");
            using (IDataReader myReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // Each matching row overwrites both values, so when several of the user's roles
                // grant this menu at this sequence, only the last row read decides which
                // combination right is expanded.
                while (myReader.Read())
                {
                    combinationId = myReader["ORG_C3_30"].ToString();
                    functionTableName = myReader["ORG_D1_100"].ToString();
                }
            }

            // An empty tableName tells getRightInfoByCombinateId to fall back to the function's
            // own ORG_D1_100 prefix for range rules. If no grant row was found, combinationId is
            // still empty and the result is " 1 = 0 ".
            return getRightInfoByCombinateId(loginUser, combinationId, functionTableName, "");
        }

        /// <summary>
        /// 当前页面数据权限,以表名补充,当表名存在才能返回正确的值
        /// <remarks>
        /// <para>【参数】功能模块ID为菜单ID</para>
        /// <para>【返回】功能数据权限的SQL</para>
        /// </remarks>
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="menuId">菜单ID</param>
        /// <param name="sequence">序号（序号1：某功能权限；序号2：控制审核部分的权限）</param>
        /// <param name="tableName">表明(要带上数据表对应的字段) 例如:tableName =COM_A1，则:(COM_A1_9990 in (2928)or COM_A1_9991 in (2187)or COM_A1_9992 in (3733))</param>
        /// <returns>当前页面数据权限</returns>
        public string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence, string tableName)
        {
            // Same default as the three-argument form: sequence "1" reads the first combination
            // stored for the role and menu.
            if (string.IsNullOrEmpty(sequence)) sequence = "1";

            string roleIds = getUserRoleIds(loginUser.UserId);

            // Unlike the three-argument form, an empty tableName also returns " 1 = 0 " here. Past
            // this check tableName is never empty, so getRightInfoByCombinateId always builds
            // range rules on this prefix and ignores the function's ORG_D1_100 prefix.
            if (string.IsNullOrEmpty(roleIds) ||
                string.IsNullOrEmpty(menuId) ||
                string.IsNullOrEmpty(tableName)) return " 1 = 0 ";

            string combinationId = string.Empty;
            string functionTableName = string.Empty;

            // Identical grant lookup to the three-argument overload: roles, then menu, then
            // function through PUR_B1, filtered on the requested sequence.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select ORG_C3_30,ORG_D1_100 from ORG_C3 ");
            sbSql.Append(" left join PUR_B1 ON ORG_C3_20 = PUR_B1_10 ");
            sbSql.Append(" left join ORG_D1 ON ORG_D1_10 = PUR_B1_150 ");
            sbSql.Append(" where ORG_C3_10 in (").Append(roleIds).Append(") ");
            sbSql.Append(" and ORG_C3_20 = '").Append(menuId).Append("'");
            sbSql.Append(" and ORG_C3_40 = '").Append(sequence).Append("'");
            using (IDataReader myReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // As above, the last row read wins when more than one of the user's roles grants
                // the menu at this sequence.
                while (myReader.Read())
                {
                    combinationId = myReader["ORG_C3_30"].ToString();
                    functionTableName = myReader["ORG_D1_100"].ToString();
                }
            }

            // The caller's tableName is passed through; it takes precedence over functionTableName
            // inside getRightInfoByCombinateId for 912009-912013 rules.
            return getRightInfoByCombinateId(loginUser, combinationId, functionTableName, tableName);
        }

        /// <summary>
        /// 当前菜单页面下操作按钮权限
        /// <remarks>
        /// <para>【参数】功能模块ID为菜单ID</para>
        /// <para>【返回】0:不显示该操作,1:按钮显示,2:按钮置灰</para>
        /// </remarks>
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="menuId">功能模块ID</param>
        /// <returns>按钮权限集合</returns>
        public List<MsOperateLib> SysMenuOperateRight(LoginUser loginUser, string menuId)
        {
            // Returns an empty list, never null, when the user has no roles or the menu id is
            // empty, so callers can iterate the result directly.
            List<MsOperateLib> returnValue = new List<MsOperateLib>();

            string roleIds = getUserRoleIds(loginUser.UserId);
            if (string.IsNullOrEmpty(roleIds) ||
                string.IsNullOrEmpty(menuId)) return returnValue;

            // ORG_C4 holds the per-role, per-menu button grants that SaveRoleMenuRightFunction
            // writes. The join to ORG_D2 keeps only operations whose ORG_D2_50 is 051001, and
            // ORG_C4_40 carries the status the role gave that button.
            string sql =
                "select ORG_D2_30,ORG_D2_40,ORG_D2_60,ORG_C4_40 " +
                "from ORG_C4 inner join ORG_D2 on ORG_D2_10 = ORG_C4_30 " +
                "where ORG_D2_50 = '051001' and ORG_C4_10 in (" + roleIds + ") " +
                "and ORG_C4_20 = '" + menuId + "'";
            using (IDataReader myReader = DataAccessor.ExecuteReader(sql))
            {
                // One entry is added per grant row, so an operation granted through two of the
                // user's roles appears twice, possibly with different statuses; no merging or
                // precedence is applied here.
                while (myReader.Read())
                {
                    MsOperateLib msOperateLib = new MsOperateLib();

                    msOperateLib.OperateType = myReader["ORG_D2_30"].ToString();
                    msOperateLib.OperateName = myReader["ORG_D2_40"].ToString();
                    msOperateLib.Sequence = myReader["ORG_D2_60"].ToString();
                    // The status comes from the grant row (ORG_C4_40), while type, name and
                    // sequence come from the button definition in ORG_D2.
                    msOperateLib.OperateStatus = myReader["ORG_C4_40"].ToString();

                    returnValue.Add(msOperateLib);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 当前明细页面按钮权限
        /// <remarks>
        /// <para>【参数】pageUrl：页面URL</para>
        /// <para>【返回】0:不显示该操作,1:按钮显示,2:按钮置灰</para>
        /// </remarks>
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="pageUrl">页面地址</param>
        /// <returns>按钮权限集合</returns>
        public List<MsOperateLib> SysMenuDetailRight(LoginUser loginUser, string pageUrl)
        {
            // Only the role list is checked. A null or empty pageUrl is not rejected:
            // escapeSqlText passes null through, string concatenation turns it into an empty
            // literal, and the subquery then looks for a function whose path is empty.
            List<MsOperateLib> returnValue = new List<MsOperateLib>();

            string roleIds = getUserRoleIds(loginUser.UserId);
            if (string.IsNullOrEmpty(roleIds)) return returnValue;
            
            // The page path is matched against ORG_D1_30 of functions not soft-deleted (ORG_D1_90
            // '0'), and ORG_D4 holds the per-role, per-function button grants that
            // SaveRoleFunction writes. A path matching no function gives NULL in the comparison
            // and an empty list.
            string sql =
                "select ORG_D4_20,ORG_D4_30,ORG_D4_40,ORG_D2_40,ORG_D2_30,ORG_D2_60 " +
                "from ORG_D4 inner join ORG_D2 on ORG_D2_10 = ORG_D4_30 " +
                "where ORG_D2_50 = '051001' and ORG_D4_10 in (" + roleIds + ") " +
                " and ORG_D4_20 = (SELECT ORG_D1_10 FROM ORG_D1 WHERE ORG_D1_30 = '" + escapeSqlText(pageUrl) + "' AND ORG_D1_90='0')";
            using (IDataReader myReader = DataAccessor.ExecuteReader(sql))
            {
                // As in SysMenuOperateRight, one entry per grant row; duplicates across roles are
                // kept.
                while (myReader.Read())
                {
                    MsOperateLib msOperateLib = new MsOperateLib();

                    msOperateLib.OperateType = myReader["ORG_D2_30"].ToString();
                    msOperateLib.OperateName = myReader["ORG_D2_40"].ToString();
                    msOperateLib.Sequence = myReader["ORG_D2_60"].ToString();
                    // Here the status is the per-function grant from ORG_D4_40, not the per-menu
                    // grant from ORG_C4.
                    msOperateLib.OperateStatus = myReader["ORG_D4_40"].ToString();

                    returnValue.Add(msOperateLib);
                }
            }

            return returnValue;
        }

        #endregion

        #region 功能按钮权限

        /// <summary>
        /// 当前页面数据权限
        /// <remarks>
        /// <para>【参数】sFunctionId:功能模块ID</para>
        /// <para>【返回】功能数据权限的SQL</para>
        /// </remarks>
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="functionId">功能模块ID</param>
        /// <param name="sequence">序号（序号1：某功能权限；序号2：控制审核部分的权限）</param>
        /// <returns>当前页面数据权限</returns>
        public string SysUserDataRight(LoginUser loginUser, string functionId, string sequence)
        {
            // Same default as the menu variant: sequence "1" selects the combination that
            // addFunctionRightSql stored first for the role and function.
            if (string.IsNullOrEmpty(sequence)) sequence = "1";

            string roleIds = getUserRoleIds(loginUser.UserId);

            // No roles or no function id gives the always-false fragment, so the caller's query
            // returns nothing.
            if (string.IsNullOrEmpty(roleIds) ||
                string.IsNullOrEmpty(functionId)) return " 1 = 0 ";

            string combinationId = string.Empty;
            string functionTableName = string.Empty;

            StringBuilder sbSql = new StringBuilder();
            // The grant is read from ORG_D3 keyed directly by function id, and the function's
            // ORG_D1_100 prefix comes from a plain join with no PUR_B1 menu hop as in the menu
            // variant.
            sbSql.Append(" select ORG_D3_30,ORG_D1_40,ORG_D1_100 from ORG_D3 ");
            sbSql.Append(" left join ORG_D1 ON ORG_D1_10 = ORG_D3_20 ");
            sbSql.Append(" where ORG_D3_10 in (").Append(roleIds).Append(") ");
            sbSql.Append(" and ORG_D3_20 = '").Append(functionId).Append("' ");
            sbSql.Append(" and ORG_D3_40 = '").Append(sequence).Append("' ");
            using (IDataReader myReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // Last row read wins when several roles grant the same function at this sequence.
                while (myReader.Read())
                {
                    combinationId = myReader["ORG_D3_30"].ToString();
                    functionTableName = myReader["ORG_D1_100"].ToString();
                }
            }

            // With an empty tableName the function's ORG_D1_100 prefix is used for the range rules
            // of the combination.
            return getRightInfoByCombinateId(loginUser, combinationId, functionTableName, "");
        }

        /// <summary>
        /// 当前页面数据权限
        /// <remarks>
        /// <para>【参数】sFunctionId:功能模块ID</para>
        /// <para>【返回】功能数据权限的SQL</para>
        /// </remarks>
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="functionId">功能模块ID</param>
        /// <param name="sequence">序号（序号1：某功能权限；序号2：控制审核部分的权限）</param>
        /// <param name="tableName">表明(要带上数据表对应的字段) 例如:tableName =COM_A1，则:(COM_A1_9990 in (2928)or COM_A1_9991 in (2187)or COM_A1_9992 in (3733))</param>
        /// <returns></returns>
        public string SysUserDataRight(LoginUser loginUser, string functionId, string sequence,string tableName)
        {
            // Default sequence "1" as in the other data-right readers.
            if (string.IsNullOrEmpty(sequence)) sequence = "1";

            string roleIds = getUserRoleIds(loginUser.UserId);

            // Unlike the menu overload with tableName, an empty tableName is not rejected here; it
            // simply makes getRightInfoByCombinateId fall back to the function's ORG_D1_100
            // prefix.
            if (string.IsNullOrEmpty(roleIds) ||
                string.IsNullOrEmpty(functionId)) return " 1 = 0 ";

            string combinationId = string.Empty;
            string functionTableName = string.Empty;

            // Identical lookup to the three-argument SysUserDataRight.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select ORG_D3_30,ORG_D1_40,ORG_D1_100 from ORG_D3 ");
            sbSql.Append(" left join ORG_D1 ON ORG_D1_10 = ORG_D3_20 ");
            sbSql.Append(" where ORG_D3_10 in (").Append(roleIds).Append(") ");
            sbSql.Append(" and ORG_D3_20 = '").Append(functionId).Append("' ");
            sbSql.Append(" and ORG_D3_40 = '").Append(sequence).Append("' ");
            using (IDataReader myReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // Last row read wins across the user's roles.
                while (myReader.Read())
                {
                    combinationId = myReader["ORG_D3_30"].ToString();
                    functionTableName = myReader["ORG_D1_100"].ToString();
                }
            }

            // A non-empty tableName overrides functionTableName for 912009-912013 rules.
            return getRightInfoByCombinateId(loginUser, combinationId, functionTableName, tableName);
        }

        /// <summary>
        /// 当前功能模块下操作按钮权限
        /// <remarks>
        /// <para>【参数】sFunctionId:功能模块ID</para>
        /// <para>【返回】0:不显示该操作,1:按钮显示,2:按钮置灰</para>
        /// </remarks>
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="functionId">功能模块ID</param>
        /// <returns>按钮权限集合</returns>
        public List<MsOperateLib> UserOperateRight(LoginUser loginUser, string functionId)
        {
            // Function-level counterpart of SysMenuOperateRight: an empty role list or function id
            // returns an empty list instead of running a query.
            List<MsOperateLib> returnValue = new List<MsOperateLib>();

            string roleIds = getUserRoleIds(loginUser.UserId);
            if (string.IsNullOrEmpty(roleIds) ||
                string.IsNullOrEmpty(functionId)) return returnValue;

            // Reads ORG_D4 grants for the function joined to ORG_D2 button definitions with
            // ORG_D2_50 051001; the per-function status is ORG_D4_40.
            string sql =
                "select ORG_D2_30,ORG_D2_40,ORG_D2_60,ORG_D4_40 " +
                "from ORG_D4 inner join ORG_D2 on ORG_D2_10 = ORG_D4_30 " +
                "where ORG_D2_50 = '051001' and ORG_D4_10 in (" + roleIds + ") " +
                "and ORG_D4_20 = '" + functionId + "'";
            using (IDataReader myReader = DataAccessor.ExecuteReader(sql))
            {
                // One entry per grant row, so the same button can appear once for each of the
                // user's roles that grants it.
                while (myReader.Read())
                {
                    MsOperateLib msOperateLib = new MsOperateLib();

                    msOperateLib.OperateType = myReader["ORG_D2_30"].ToString();
                    msOperateLib.OperateName = myReader["ORG_D2_40"].ToString();
                    msOperateLib.Sequence = myReader["ORG_D2_60"].ToString();
                    msOperateLib.OperateStatus = myReader["ORG_D4_40"].ToString();

                    returnValue.Add(msOperateLib);
                }
            }

            return returnValue;
        }

        #endregion

        #region 根据pageUrl取菜单权限

        /// <summary>
        /// 当前页面数据权限
        /// <remarks>
        /// <para>【参数】功能模块pageUrl 例如:/EnumStyle/enumstyle/MES_9020_EnumStyleList.aspx </para>
        /// <para>【返回】功能数据权限的SQL</para>
        /// </remarks>
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="pageUrl">页面地址</param>
        /// <param name="sequence">序号（序号1：某功能权限；序号2：控制审核部分的权限）</param>
        /// <returns>当前页面数据权限</returns>
        public string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence)
        {
            // Default sequence "1" as in the other data-right readers.
            if (string.IsNullOrEmpty(sequence)) sequence = "1";

            string roleIds = getUserRoleIds(loginUser.UserId);

            // An empty page path is rejected here, unlike SysMenuDetailRight, and yields the
            // always-false fragment.
            if (string.IsNullOrEmpty(roleIds) ||
                string.IsNullOrEmpty(pageUrl)) return " 1 = 0 ";

            string combinationId = string.Empty;
            string functionTableName = string.Empty;

            // The function id comes from a scalar subquery on the page path, so once the path
            // resolves this is the same lookup as SysUserDataRight; a path naming no active
            // function makes the comparison NULL, no row is read and the result is " 1 = 0 ".
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select ORG_D3_30,ORG_D1_40,ORG_D1_100 from ORG_D3 ");
            sbSql.Append(" left join ORG_D1 ON ORG_D1_10 = ORG_D3_20 ");
            sbSql.Append(" where ORG_D3_10 in (").Append(roleIds).Append(") ");
            sbSql.Append(" and ORG_D3_20 = ");
            // The path is escaped by doubling single quotes so it stays inside the quoted literal.
            sbSql.Append("  (SELECT ORG_D1_10 FROM ORG_D1 WHERE ORG_D1_30 = '" + escapeSqlText(pageUrl) + "' AND ORG_D1_90='0')");
            sbSql.Append(" and ORG_D3_40 = '").Append(sequence).Append("' ");
            using (IDataReader myReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // Last row read wins across the user's roles.
                while (myReader.Read())
                {
                    combinationId = myReader["ORG_D3_30"].ToString();
                    functionTableName = myReader["ORG_D1_100"].ToString();
                }
            }

            // No explicit prefix, so range rules use the function's ORG_D1_100 prefix.
            return getRightInfoByCombinateId(loginUser, combinationId, functionTableName, "");
        }

        /// <summary>
        /// 当前页面数据权限
        /// <remarks>
        /// <para>【参数】功能模块pageUrl 例如:/EnumStyle/enumstyle/MES_9020_EnumStyleList.aspx </para>
        /// <para>【返回】功能数据权限的SQL</para>
        /// </remarks>
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="pageUrl">页面地址</param>
        /// <param name="sequence">序号（序号1：某功能权限；序号2：控制审核部分的权限）</param>
        /// <param name="tableName">表明(要带上数据表对应的字段) 例如:tableName =COM_A1，则:(COM_A1_9990 in (2928)or COM_A1_9991 in (2187)or COM_A1_9992 in (3733))</param>
        /// <returns></returns>
        public string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence, string tableName)
        {
            // Default sequence "1".
            if (string.IsNullOrEmpty(sequence)) sequence = "1";

            string roleIds = getUserRoleIds(loginUser.UserId);

            // As in SysUserDataRight with tableName, an empty tableName is accepted and later
            // falls back to the function's prefix.
            if (string.IsNullOrEmpty(roleIds) ||
                string.IsNullOrEmpty(pageUrl)) return " 1 = 0 ";

            string combinationId = string.Empty;
            string functionTableName = string.Empty;

            // Same path-based lookup as the three-argument ByPageUrl overload.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select ORG_D3_30,ORG_D1_40,ORG_D1_100 from ORG_D3 ");
            sbSql.Append(" left join ORG_D1 ON ORG_D1_10 = ORG_D3_20 ");
            sbSql.Append(" where ORG_D3_10 in (").Append(roleIds).Append(") ");
            sbSql.Append(" and ORG_D3_20 = ");
            sbSql.Append("  (SELECT ORG_D1_10 FROM ORG_D1 WHERE ORG_D1_30 = '" + escapeSqlText(pageUrl) + "' AND ORG_D1_90='0')");
            sbSql.Append(" and ORG_D3_40 = '").Append(sequence).Append("' ");
            using (IDataReader myReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // Last row read wins.
                while (myReader.Read())
                {
                    combinationId = myReader["ORG_D3_30"].ToString();
                    functionTableName = myReader["ORG_D1_100"].ToString();
                }
            }

            // A non-empty tableName overrides the function's own prefix for 912009-912013 rules.
            return getRightInfoByCombinateId(loginUser, combinationId, functionTableName, tableName);
        }

        #endregion

        #region private method

        /// <summary>
        /// 根据组合权限ID取组合权限
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="combinateId">组合权限ID</param>
        /// <param name="functionTableName">模块相关的数据表的简称:(例如:物料:COM_A1) </param>
        /// <param name="tableName">表名</param>
        /// <returns>SQL语句</returns>
        private string getRightInfoByCombinateId(LoginUser loginUser,string combinateId, string functionTableName, string tableName)
        {
            // Expands one combination right into a single parenthesised WHERE fragment. Each
            // ORG_C2 selection row, in ORG_C5_80 order, contributes one sub-condition, and
            // consecutive sub-conditions are joined by and/or. Returns " 1 = 0 " for an empty id
            // or a combination with no qualifying rows, and an empty string when the data set
            // comes back null or without tables.
            string returnValue = string.Empty;

            // An empty id means no grant row was found by the caller, so nothing is allowed.
            if (string.IsNullOrEmpty(combinateId)) return " 1 = 0 ";

            // ORG_C5_70 = '051001' keeps only data-right definitions with that flag. ORG_C5_40 is
            // the SQL template whose PARAM1 placeholder receives the values, ORG_C5_20 the right
            // code, ORG_C5_30 the range type, ORG_C2_40 the stored selection and ORG_C2_60 the
            // connector code. The combination id is quoted and not escaped.
            string sqlString =
                " select ORG_C1_20,ORG_C5_20,ORG_C5_30,ORG_C5_40,ORG_C5_80,ORG_C2_40,ORG_C2_50,ORG_C2_60 " +
                " from ORG_C2 inner join ORG_C5 on ORG_C5_10 = ORG_C2_30 " +
                " inner join ORG_C1 on ORG_C1_10 = ORG_C2_20 " +
                " where ORG_C5_70 = '051001' and ORG_C2_20 = '" + combinateId + "' order by ORG_C5_80";
            DataSet ds = DataAccessor.ExecuteDataSet(sqlString);
            if (ds != null && ds.Tables.Count > 0)
            {
                // logicStr is the connector placed before the current sub-condition; it starts
                // empty so the first sub-condition has no leading and/or. rightData is declared
                // outside the loop and keeps its value from one row to the next.
                string logicStr = string.Empty;
                string typeValue = string.Empty;
                string typeCode = string.Empty;
                string selectPage = string.Empty;
                string rightTypeCode = string.Empty;
                string rightData = string.Empty;

                DataRow dr = null;
                // The opening parenthesis is written before the loop and the closing one after it,
                // so the whole expression can be appended with AND to a caller's WHERE without the
                // inner ors changing precedence.
                returnValue = "(";
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    dr = ds.Tables[0].Rows[i];
                    typeValue = dr["ORG_C2_40"].ToString();
                    selectPage = dr["ORG_C5_40"].ToString();
                    typeCode = dr["ORG_C5_20"].ToString();
                    rightTypeCode = dr["ORG_C5_30"].ToString();

                    //管理员
                    if (typeCode == "044001")
                    {
                        // For this right code the template gets rightData as it stands after
                        // earlier rows; no value is fetched for this row.
                        returnValue += logicStr + " (" + selectPage.Replace("PARAM1", rightData) + ") ";
                    }
                    else
                    {
                        //主键ID
                        if (rightTypeCode == "912001" || rightTypeCode == "912002")
                        {
                            // Range types 912001 and 912002 take their value from the session
                            // through getRightDataByType, passing the row's right code for the
                            // dictionary lookup. E.g. template "T.DEPT IN (PARAM1)" with a dept
                            // list "3,7" becomes " (T.DEPT IN (3,7)) ".
                            rightData = getRightDataByType(loginUser, dr["ORG_C5_20"].ToString(), rightTypeCode);

                            returnValue += logicStr + " (" + selectPage.Replace("PARAM1", rightData) + ") ";
                        }
                        else if (rightTypeCode == "912009" || rightTypeCode == "912010" ||
                            rightTypeCode == "912011" || rightTypeCode == "912012" || rightTypeCode=="912013")
                        {
                            // Types 912009-912013 ignore the template and build a column IN list
                            // from the user's organ, dept, dept tree, position or id. An explicit
                            // tableName wins over the function's ORG_D1_100 prefix.
                            if (!string.IsNullOrEmpty(tableName))
                            {
                                rightData = getMenuRightByType(loginUser, rightTypeCode, tableName);

                                returnValue += logicStr + " (" + rightData + ") ";
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(functionTableName))
                                {
                                    rightData = getMenuRightByType(loginUser, rightTypeCode, functionTableName);

                                    returnValue += logicStr + " (" + rightData + ") ";
                                }
                                else
                                {
                                    // Without any prefix no column can be named, so the row
                                    // contributes a false condition. Joined with and it blocks the
                                    // whole expression; joined with or it only removes this
                                    // branch.
                                    returnValue += logicStr + " 1 = 0 ";
                                }
                            }
                        }
                        else
                        {
                            //编码
                            string[] arrTypeValue = typeValue.Split(',');

                            // Other types substitute the stored selection from ORG_C2_40. A single
                            // value replaces PARAM1 once; a comma list yields one copy of the
                            // template per value, ORed together. E.g. template "X = PARAM1" with
                            // "3,5" appends "( (X = 3) or  (X = 5))".
                            if (arrTypeValue.Length == 1)
                            {
                                returnValue += logicStr + " (" + selectPage.Replace("PARAM1", typeValue) + ") ";
                            }
                            else
                            {
                                string sql = string.Empty;
                                foreach (string s in arrTypeValue)
                                {
                                    // '@' marks the end of each copy so the trailing marker can be
                                    // trimmed before all markers become " or ".
                                    sql += " (" + selectPage.Replace("PARAM1", s) + ")@";
                                }
                                sql = sql.TrimEnd('@');

                                sql = sql.Replace("@", " or ");

                                returnValue += logicStr + "(" + sql + ")";
                            }
                        }
                    }

                    // The connector is read from the current row's ORG_C2_60 but applied before
                    // the next row's sub-condition, so each row decides how it links to the row
                    // after it; the last row's connector is never used.
                    logicStr = getLogicStr(dr["ORG_C2_60"].ToString());
                }
                returnValue += ")";

                // A length of 2 means only "(" and ")" were written because the table had no rows.
                // The empty parentheses would not parse as SQL, so the false condition replaces
                // them.
                if (returnValue.Length == 2)
                {
                    returnValue = " 1 = 0 ";
                }
            }

            return returnValue;
        }


        /// <summary>
        /// 根据类型取菜单数据权限
        /// </summary>
        /// <param name="loginUser">用户登录信息</param>
        /// <param name="rightType">类型编码</param>
        /// <param name="tableName">表字段头</param>
        /// <returns>SQL</returns>
        private string getMenuRightByType(LoginUser loginUser, string rightType, string tableName)
        {
            // Maps the range type to a column suffix and a session value: 912009 organ to _9990,
            // 912010 dept to _9991, 912011 dept plus sub-depts to _9991, 912012 position to _9992,
            // and every other code, 912013 included, user id to _9994. With prefix COM_A1 and
            // DeptId 12, type 912010 gives "COM_A1_9991 IN (12)".
            string returnValue = string.Empty;
            if (rightType == "912009")
            {
                returnValue = getRightData(tableName, "_9990", loginUser.OrganId);
            }
            else if (rightType == "912010")
            {
                returnValue = getRightData(tableName, "_9991", loginUser.DeptId);
            }
            else if (rightType == "912011")
            {
                // getAllSubDeptById returns a comma list, so this IN clause can hold many ids; an
                // empty list becomes IN (0) in getRightData.
                string deptIds = getAllSubDeptById(loginUser.DeptId);

                returnValue = getRightData(tableName, "_9991", deptIds);
            }
            else if (rightType == "912012")
            {
                returnValue = getRightData(tableName, "_9992", loginUser.PosId);
            }
            else
            {
                returnValue = getRightData(tableName, "_9994", loginUser.UserId);
            }

            return returnValue;
        }

        /// <summary>
        /// 取得菜单的数据权限
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="data">数据</param>
        /// <returns>数据权限SQL</returns>
        private string getRightData(string tableName, string fieldName, string data)
        {
            // Concatenates prefix, suffix and the id list into an IN test. An empty list becomes
            // IN (0) because an empty IN () does not parse. The data is placed as is, so it must
            // already be a comma list of numeric ids or quoted literals.
            string returnValue = string.Empty;

            if (string.IsNullOrEmpty(data))
            {
                returnValue = tableName + fieldName + " IN (0)";
            }
            else
            {
                returnValue = tableName + fieldName + " IN (" + data + ")";
            }

            return returnValue;
        }

        /// <summary>
        /// 根据类型取数据
        /// </summary>
        /// <param name="loginUser">登录用户信息</param>
        /// <param name="rightCode">权限编码</param>
        /// <param name="rightType">类型</param>
        /// <returns>返回类型对应的数据</returns>
        private string getRightDataByType(LoginUser loginUser, string rightCode, string rightType)
        {
            // Looks up the right code in the dictionary and branches on its categoryCode2: 927001
            // gives the user's dept or dept tree, 927003 the position, 927004 the organ, and any
            // other category the user id. The value is later spliced into a template's PARAM1.
            string returnValue = string.Empty;

            DictionaryInterface msInterface = new DictionaryInterface();
            MsDict msDict = msInterface.GetDictObject(rightCode);

            if (msDict.categoryCode2 == "927001")
            {
                if (rightType == "912001")
                {
                    // Type 912001 restricts to the user's own dept; the other type that reaches
                    // this method, 912002, widens to that dept and its sub-depts.
                    returnValue = loginUser.DeptId;
                }
                else
                {
                    returnValue = getAllSubDeptById(loginUser.DeptId);
                }
                
            }
            else if (msDict.categoryCode2 == "927003")
            {
                returnValue = loginUser.PosId;
            }
            else if (msDict.categoryCode2 == "927004")
            {
                returnValue = loginUser.OrganId;
            }
            else 
            {
                returnValue = loginUser.UserId;
            }

            return returnValue;
        }

        /// <summary>
        /// 根据部门ID取所有子部门
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns>部门ID,部门ID,部门ID</returns>
        private string getAllSubDeptById(string deptId)
        {
            // Joins the deptId of every MsDept that SysCommonInterface returns into "a,b,c". A
            // null or empty list gives an empty string, which getRightData and GetLocalDept turn
            // into IN (0).
            string returnValue = string.Empty;

            List<MsDept> lstDept = new List<MsDept>();
            SysCommonInterface scInterface = new SysCommonInterface();
            lstDept = scInterface.GetAllSubDeptInfoById(deptId);

            if (lstDept != null && lstDept.Count > 0)
            {
                foreach (MsDept msDept in lstDept)
                {
                    returnValue += msDept.deptId + ",";
                }
                // TrimEnd removes the comma left after the last id; e.g. ids 3, 7 and 9 give
                // "3,7,9".
                returnValue = returnValue.TrimEnd(',');
            }

            return returnValue;
        }

        /// <summary>
        /// 根据编码取得逻辑
        /// </summary>
        /// <param name="logicCode">逻辑编码</param>
        /// <returns>逻辑</returns>
        private string getLogicStr(string logicCode)
        {
            // Only 078002 yields " or "; every other code, an empty one included, yields " and ",
            // so a missing connector combines the next sub-condition by intersection.
            string returnValue = string.Empty;

            if (logicCode == "078002")
            {
                returnValue = " or ";
            }
            else
            {
                returnValue = " and ";
            }

            return returnValue;
        }

        /// <summary>
        /// 根据用户ID取得权限ID
        /// </summary>
        /// <param name="sUserId">用户ID</param>
        /// <returns>权限ID</returns>
        private string getUserRoleIds(string sUserId)
        {
            // Finds the user's roles by brute force: it reads every role with PUR_A1_70 '0',
            // expands each role's range into the users it covers and keeps the role if the user id
            // is among them. The result is a comma list of role ids such as "4,9", empty when
            // nothing matches.
            string returnValue = string.Empty;

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT PUR_A1_10 AS ROLEID,PUR_A1_40 AS RANGE,PUR_A1_50 AS RANGETYPE FROM PUR_A1 WHERE PUR_A1_70='0'");

            using (IDataReader myReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                string range = string.Empty;
                while (myReader.Read())
                {
                    // Each role with range type 1, 2, 3 or 9 costs one extra query, run while this
                    // reader is still open, so the method's cost grows with the number of active
                    // roles.
                    range = getUserRangeIdsByType(myReader["RANGETYPE"].ToString(), myReader["RANGE"].ToString());

                    // The match is an exact string compare against each comma item, so stored ids
                    // must not carry spaces or padding.
                    if (StringIsInStringArray(sUserId, range))
                    {
                        // The role id is appended as read, then joined with commas; the caller
                        // splices the list unquoted into IN clauses.
                        returnValue += myReader["ROLEID"].ToString() + ",";
                    }
                }

                // TrimEnd drops the trailing comma left by the loop; with no match the string
                // stays empty and callers return their false fragment.
                returnValue = returnValue.TrimEnd(',');
            }

            return returnValue;
        }

        /// <summary>
        /// 根据数据类型获取相应的UserId
        /// </summary>
        /// <param name="sRangeType">数据类型</param>
        /// <param name="sRangeIds">数据ID</param>
        /// <returns>UserId</returns>
        private string getUserRangeIdsByType(string sRangeType, string sRangeIds)
        {
            // Converts a role's range into a comma list of user ids by range type: "0" means the
            // range already lists users, "1", "2" and "3" list depts, positions and classes whose
            // members are found through SYS_R1, SYS_R2 and SYS_R8, and "9" means every user with
            // SYS_A1_90 '0'. An unknown type returns an empty string, so that role matches no one.
            string returnValue = string.Empty;
            string sqlString = string.Empty;

            switch (sRangeType)
            {
                //指定生效人员
                case "0":
                    returnValue = sRangeIds;
                    break;
                //指定部门生效
                case "1":
                    // The range ids are spliced unquoted into IN (...), so they must be a comma
                    // list of numeric ids; an empty range makes the statement unparsable and the
                    // exception leaves getUserRoleIds.
                    sqlString = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R1_10 FROM SYS_R1 WHERE SYS_R1_20 IN(" + sRangeIds + ")) AND SYS_A1_90='0'";
                    break;
                //指定职位生效
                case "2":
                    sqlString = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R2_10 FROM SYS_R2 WHERE SYS_R2_20 IN(" + sRangeIds + ")) AND SYS_A1_90='0'";
                    break;
                //指定班组生效
                case "3":
                    sqlString = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R8_10 FROM SYS_R8 WHERE SYS_R8_20 IN(" + sRangeIds + ")) AND SYS_A1_90='0'";
                    break;
                //全体生效
                case "9":
                    // Type "9" ignores the stored range and covers every user with SYS_A1_90 '0'.
                    sqlString = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_90='0'";
                    break;
                default :
                    break;
            }

            // Type "0" leaves sqlString empty and returns the range untouched; only the lookup
            // types reach the database.
            if (!string.IsNullOrEmpty(sqlString))
            {
                using (IDataReader myReader = DataAccessor.ExecuteReader(sqlString))
                {
                    while (myReader.Read())
                    {
                        returnValue += myReader["USERID"].ToString() + ",";
                    }

                    // Same join-and-trim pattern: user ids 11 and 15 give "11,15".
                    returnValue = returnValue.TrimEnd(',');
                }
            }


            return returnValue;
        }

        /// <summary>
        /// 判断此用户是否存在于指定的人员集合中
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="userIdStr">用户ID拼接字符串</param>
        /// <returns>True为存在,False为不存在</returns>
        private static bool StringIsInStringArray(string userId, string userIdStr)
        {
            // Returns true when userId equals one comma-separated item of userIdStr exactly. There
            // is no trimming, so "5" matches "3,5" but not "3, 5", and an empty userId or list is
            // always false.
            bool result = false;

            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(userIdStr)) return false;

            string[] strs = userIdStr.Split(',');
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i] == userId)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
        #endregion

        #region 设备的数据权限
        /// <summary>
        /// 取得设备数据权限
        /// <remarks>
        /// <para>【参数】用户ID</para>
        /// <para>【输出】返回设备数据权限SQL条件</para>
        /// <para>【函数】EAM_A1(设备表名)</para>
        /// </remarks>
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>返回设备数据权限SQL条件</returns>
        public string GetDataPrvForAsset(string userId)
        {
            // Builds the asset condition from every combination right whose range type (ORG_C1_50)
            // and range (ORG_C1_40) include the user, the user's first dept, position or class.
            // Returns "admin" when any rule carries 044001, an empty string when no rule yields a
            // condition, and otherwise the rule conditions ORed together in parentheses.
            string returnValue = string.Empty;

            //员工所属部门
            string deptId = getDeptByUserId(userId);
            //员工所属职位
            string posId = getPositionByUserId(userId);
            //员工所属班组
            string sClassId = getClassByUserId(userId);
            
            //根据用户情况获取设备预设权限角色
            List<string> roles = new List<string>();
            //当前用户有效权限角色
            GetUserRoleIds(ref roles, "0", userId);
            //当前用户部门有效权限角色
            GetUserRoleIds(ref roles, "1", deptId);
            //当前用户职位有效权限角色
            GetUserRoleIds(ref roles, "2", posId);
            //当前用户班组有效权限角色
            GetUserRoleIds(ref roles, "3", sClassId);
            
            //根据用户查询的权限角色获取设备权限
            List<MsDataRightInfo> dataRightInfos = new List<MsDataRightInfo>();
            // Combination ids from the four lookups are already de-duplicated by IsExist, so the
            // joined list has no repeats; an empty list is turned into "0" by
            // GetDataRightInfoList.
            string roleIds = string.Empty;
            for (int i = 0; i < roles.Count; i++)
            {
                roleIds = roleIds + roles[i] + ",";
            }
            roleIds = roleIds.TrimEnd(',');//去除最后一个,

            //根据权限获取权限详细信息
            dataRightInfos = GetDataRightInfoList(roleIds);

            //根据权限信息获取权限条件
            List<string> whereSqlList = new List<string>();

            bool isAdmin = false;//管理员赋予所有权限，即无需条件
            int j = 0;
            // j is declared outside the loop; each combination right's rule list is walked in the
            // order GetRangByRoleId read the rows.
            for (; j < dataRightInfos.Count; j++)
            {
                //得到每个权限的权限类别列表
                List<MsRoleRight> roleRightList = dataRightInfos[j].msRoleRightList;
                for (int i = 0; i < roleRightList.Count; i++)
                {
                    // A 044001 rule stops scanning this combination's remaining rules, but the
                    // outer loop still visits the other combinations; their conditions are
                    // collected and then discarded because isAdmin wins.
                    if (roleRightList[i].rightCode == "044001")
                    {
                        isAdmin = true;
                        break;
                    }
                    else if (roleRightList[i].rightCode == "044002")
                    {
                        //菜单类别不做处理
                        continue;
                    }
                    else if (roleRightList[i].rightCode == "044003" ||
                        roleRightList[i].rightCode == "044004" ||
                        roleRightList[i].rightCode == "044008")
                    {
                        //当角色是否预置为默认，0标识默认，1标识动态
                        if (roleRightList[i].rightFlag == "0")
                        {
                            // For 044003, 044004 and 044008 a rightFlag of "0" uses the stored
                            // defaultRange ids through GetRoleString. Otherwise 044008 limits to
                            // the user's own records, and the other two to the user's dept or dept
                            // tree through GetLocalDept.
                            whereSqlList.Add(GetRoleString(roleRightList[i].rightCode, roleRightList[i].defaultRange));
                        }
                        else if (roleRightList[i].rightCode == "044008")
                        {
                            whereSqlList.Add(GetSelfUser(userId));
                        }
                        else
                        {
                            whereSqlList.Add(GetLocalDept(roleRightList[i].rightFlag, userId, roleRightList[i].rightCode));
                        }
                    }
                    else
                    {
                        // All remaining codes, 044005 and 044006 among them but any other code
                        // too, go to GetTypeCodeString, which always produces a category
                        // (ASM_A1_80) or placement (ASM_A1_260) IN list.
                        whereSqlList.Add(GetTypeCodeString(roleRightList[i]));
                    }
                }
            }

            if (!isAdmin)
            {
                if (whereSqlList.Count > 0)
                {
                    // Conditions are ORed, so each rule widens access. E.g. two rules give " (
                    // ASM_A1_160 in (3)  or  ASM_A1_110 in (15)  ) ".
                    returnValue = " (";
                    for (int i = 0; i < whereSqlList.Count; i++)
                    {
                        if (i == 0)
                        {
                            returnValue += whereSqlList[i];
                        }
                        else
                        {
                            returnValue = returnValue + " or " + whereSqlList[i];
                        }
                    }
                    returnValue += " ) ";
                }
                else
                {
                    returnValue = string.Empty;//无权限
                }
            }
            else
            {
                returnValue = "admin";//管理员
            }

            //返回权限条件
            return returnValue;
        }

        /// <summary>
        /// 取得资产数据权限(一般查询用)
        /// <remarks>
        /// <para>【参数】用户ID,表名， 操作字段名</para>
        /// <para>【输出】返回资产数据权限SQL条件</para>
        /// <para>【函数】ASM_A1(设备表名), 使用例子:GetDataPrvForOprateAsset("表名","Or_A1_10",userId)</para>
        /// </remarks>
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="userId">用户ID</param>
        /// <returns>返回资产数据权限SQL条件</returns>
        public string GetDataPrvForOprateAsset(string tableName, string field, string userId)
        {
            // Wraps the asset condition in an AND clause restricting field to asset ids from
            // ASM_A1: the "admin" marker becomes WHERE 1=1, an empty condition WHERE 1=0, anything
            // else is used as the WHERE body. The result starts with " AND " so it can be appended
            // to a caller's existing WHERE.
            string returnValue = string.Empty;
            try
            {
                // The condition is built for userId through every matching combination right, not
                // through a menu grant.
                string dataSql = GetDataPrvForAsset(userId);
                if (!dataSql.Contains("admin") && !string.IsNullOrEmpty(dataSql))
                {
                    returnValue = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE " + dataSql + " )";
                }
                else if (string.IsNullOrEmpty(dataSql))
                {
                    // An empty condition means the user has no asset rule at all, which becomes a
                    // subquery matching no asset.
                    returnValue = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=0 )";
                }
                else
                {
                    // The admin marker becomes a subquery returning every ASM_A1_10, so field only
                    // has to be a known asset id.
                    returnValue = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=1 )";
                }
            }
            catch
            {

            }

            // If building the condition throws, the exception is swallowed and the empty string
            // set at the start is returned.
            return returnValue;
        }

        /// <summary>
        /// 取得设备数据权限
        /// <remarks>
        /// <para>【参数】 菜单ID 用户ID 类型 权限</para>
        /// <para>【输出】返回设备数据权限SQL条件</para>
        /// <para>【函数】EAM_A1(设备表名)</para>
        /// </remarks>
        /// </summary>
        /// <param name="menuId">菜单ID function==menuID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="rangType">类型</param>
        /// <param name="rangeStep">权限</param>
        /// <returns></returns>
        public string GetDataPrvForAsset(string menuId, string userId, string rangType, string rangeStep)
        {
            // Resolves the condition through a menu grant instead of all combinations: the user's
            // PUR_A1 roles pick ORG_C3 rows for the menu at sequence rangeStep, joined to ORG_C1
            // combinations whose ORG_C1_40 equals rangType. The condition is built for the user in
            // Common.MsLoginUser; the userId argument only selects the roles.
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string returnStr = string.Empty;
            DataSet ds = new DataSet();
            //user所拥有的role的字符串
            string roleListStr = GetRoleListByUserId(userId);

            StringBuilder sbSql = new StringBuilder();

            //通过菜单获得当前菜单下的所有功能
            sbSql.Append(" select * from ORG_C3 inner join ORG_C1 ON ORG_C1.ORG_C1_10=ORG_C3.ORG_C3_30 ");
            // menuId is appended without quotes, so it must be numeric text; the role list is
            // spliced bare into the IN clause.
            sbSql.Append(" where ORG_C3_10 in (").Append(roleListStr).Append(") and ORG_C3_20=").Append(menuId);
            sbSql.Append(" AND ORG_C1_40='").Append(rangType).Append("' ");
            sbSql.Append(" AND ORG_C3_40='").Append(rangeStep).Append("' ");
            // select * brings both ORG_C3 and ORG_C1 columns; only ORG_C1_10, the combination id,
            // is read below.
            ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
            //是否存在对应的记录
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                if (rangType == "028001")
                {
                    // Only the first matching row is used. 028001 and any other value build the
                    // asset condition with an empty table prefix.
                    returnStr = GetAssetRightByRightId(ds.Tables[0].Rows[0]["ORG_C1_10"].ToString(), loginUser.UserId, "");
                }
                else if (rangType == "028002")
                {
                    // 028002 goes to GetWmsRightByRightId, which always returns an empty string,
                    // so GetDataPrvForOprateAsset turns it into WHERE 1=0.
                    returnStr = GetWmsRightByRightId(ds.Tables[0].Rows[0]["ORG_C1_10"].ToString(), loginUser.UserId);
                }
                else
                {
                    returnStr = GetAssetRightByRightId(ds.Tables[0].Rows[0]["ORG_C1_10"].ToString(), loginUser.UserId, "");
                }
            }
            return returnStr;
        }

        /// <summary>
        /// 取得设备数据权限
        /// <remarks>
        /// <para>【参数】 菜单ID 用户ID 类型 权限</para>
        /// <para>【输出】返回设备数据权限SQL条件</para>
        /// <para>【函数】EAM_A1(设备表名)</para>
        /// </remarks>
        /// </summary>
        /// <param name="menuId">菜单ID function==menuID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="rangType">类型</param>
        /// <param name="rangeStep">权限</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public string GetDataPrvForAsset(string menuId, string userId, string rangType, string rangeStep, string tableName)
        {
            // Same lookup as the four-argument form, but tableName is passed on as the column
            // prefix used by 044007 menu rules.
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string returnStr = string.Empty;
            DataSet ds = new DataSet();
            //user所拥有的role的字符串
            string roleListStr = GetRoleListByUserId(userId);

            StringBuilder sbSql = new StringBuilder();

            //通过菜单获得当前菜单下的所有功能
            sbSql.Append(" select * from ORG_C3 inner join ORG_C1 ON ORG_C1.ORG_C1_10=ORG_C3.ORG_C3_30 ");
            // menuId unquoted, role list bare, as in the four-argument form.
            sbSql.Append(" where ORG_C3_10 in (").Append(roleListStr).Append(") and ORG_C3_20=").Append(menuId);
            sbSql.Append(" AND ORG_C1_40='").Append(rangType).Append("' ");
            sbSql.Append(" AND ORG_C3_40='").Append(rangeStep).Append("' ");
            ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
            //是否存在对应的记录
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                if (rangType == "028001")
                {
                    // Every rangType, 028002 included, builds the asset condition here; the three
                    // branches make the same call.
                    returnStr = GetAssetRightByRightId(ds.Tables[0].Rows[0]["ORG_C1_10"].ToString(), loginUser.UserId, tableName);
                }
                else if (rangType == "028002")
                {
                    returnStr = GetAssetRightByRightId(ds.Tables[0].Rows[0]["ORG_C1_10"].ToString(), loginUser.UserId, tableName);
                }
                else
                {
                    returnStr = GetAssetRightByRightId(ds.Tables[0].Rows[0]["ORG_C1_10"].ToString(), loginUser.UserId, tableName);
                }
            }
            return returnStr;
        }

        /// <summary>
        /// 取得资产数据权限(一般查询用)
        /// <remarks>
        /// <para>【参数】菜单ID 用户ID 类型 权限 表名， 操作字段名</para>
        /// <para>【输出】返回资产数据权限SQL条件</para>
        /// <para>【函数】ASM_A1(设备表名), 使用例子:GetDataPrvForOprateAsset("表名","Or_A1_10",userId)</para>
        /// </remarks>
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="field">表名字段</param>
        /// <param name="menuId">菜单ID function==menuID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="rangType">类型</param>
        /// <param name="rangeStep">权限</param>
        /// <returns></returns>
        public string GetDataPrvForOprateAsset(string tableName, string field, string menuId, string userId, string rangType, string rangeStep)
        {
            // Menu-scoped counterpart of the three-argument wrapper with the same three outcomes;
            // it uses the four-argument lookup, so no table prefix reaches 044007 rules.
            string returnStr = string.Empty;
            try
            {
                string dataSql = GetDataPrvForAsset(menuId, userId, rangType, rangeStep);
                if (!dataSql.Contains("admin") && !string.IsNullOrEmpty(dataSql))
                {
                    // A real condition is embedded as the WHERE body of the ASM_A1 subquery.
                    returnStr = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE " + dataSql + " )";
                }
                else if (string.IsNullOrEmpty(dataSql))
                {
                    returnStr = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=0 )";
                }
                else
                {
                    returnStr = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=1 )";
                }
            }
            catch
            {

                // Unlike the three-argument wrapper, a failure here yields the WHERE 1=0 clause,
                // so field matches no asset id.
                returnStr = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=0 )";
            }

            return returnStr;
        }

        /// <summary>
        /// 根据对应的编码获得相关的数据类型
        /// </summary>
        /// <returns>对应的编码获得相关的数据类型</returns>
        public List<DictLib> FormatRightInfo()
        {
            // Lists every combination right as a DictLib for a dropdown, ordered by ORG_C1_30,
            // with ORG_C1_30 as the value and ORG_C1_20 indented by dealAddrName as the text.
            MsDataRightInfo msDataRightInfo = new MsDataRightInfo();
            List<DictLib> lstRightInfos = new List<DictLib>();
            DictLib dictLib = null;
            string cmdText = " SELECT * FROM ORG_C1 ORDER BY ORG_C1_30 ";
            string addrName = string.Empty;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                while (dataReader.Read())
                {
                    dictLib = null;
                    // The indentation depth comes from the length of ORG_C1_30; a row with an
                    // empty ORG_C1_20 gets an empty text.
                    addrName = dealAddrName(dataReader["ORG_C1_30"].ToString(), dataReader["ORG_C1_20"].ToString());
                    dictLib = new DictLib(addrName, dataReader["ORG_C1_30"].ToString());
                    lstRightInfos.Add(dictLib);
                }
            }
            return lstRightInfos;
        }

        /// <summary>
        /// 获得相关数据权限的DataSet
        /// </summary>
        /// <returns>相关数据权限的DataSet</returns>
        public DataSet DataRightDataSet()
        {
            // Returns ORG_C1 under the aliases dataRightId, dataRightName, rightGradeNum and
            // appRangeNumber, the names GetDataRightInfoList uses for MsDataRightInfo, ordered by
            // ORG_C1_30.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ORG_C1_10 AS dataRightId,ORG_C1_20 AS dataRightName, ");
            strSql.Append(" ORG_C1_30 AS rightGradeNum,ORG_C1_40 AS appRangeNumber ");
            strSql.Append(" FROM ORG_C1 ORDER BY ORG_C1_30 ");
            return DataAccessor.ExecuteDataSet(strSql.ToString());
        }

        /// <summary>
        /// 数据权限(管理系统人员、机构、地址)
        /// </summary>
        /// <param name="loginUser">用户登录信息</param>
        /// <param name="nameType">类型</param>
        /// <returns>数据权限(管理系统人员、机构、地址)</returns>
        public string GetSystemDataRight(LoginUser loginUser, NameType nameType)
        {
            // Builds an IN condition from the user's dept: for NameType.Address the SYS_A2_10 ids
            // from GetDistrictDeptTableById, for NameType.USER the SYS_A1_10 ids from
            // GetDistrictDeptUserTableById. An empty DeptId, another NameType, a null data set or
            // no ids all give an empty string.
            StringBuilder strSysDataRight = new StringBuilder();
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            StringBuilder strSqlWhere = new StringBuilder();
            DataSet ds = new DataSet();

            string deptId = loginUser.DeptId;
            if (!string.IsNullOrEmpty(deptId))
            {
                if (nameType == NameType.Address)
                {
                    ds = sysCommonInterface.GetDistrictDeptTableById(deptId);

                    if (ds != null)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Ids are joined with commas and TrimEnd removes the final one, e.g.
                            // rows 4 and 9 give "4,9" and the fragment " SYS_A2_10 IN (4,9)".
                            strSqlWhere.Append(ds.Tables[0].Rows[i]["SYS_A2_10"].ToString()).Append(",");
                        }
                        string dataRightIds = strSqlWhere.ToString().TrimEnd(',');
                        if (!string.IsNullOrEmpty(dataRightIds))
                        {
                            strSysDataRight.Append(" SYS_A2_10 IN (").Append(dataRightIds).Append(")");
                        }
                    }
                }
                else if (nameType == NameType.USER)
                {
                    ds = sysCommonInterface.GetDistrictDeptUserTableById(deptId);

                    if (ds != null)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // The user table is read through its USERID column and filtered on
                            // SYS_A1_10.
                            strSqlWhere.Append(ds.Tables[0].Rows[i]["USERID"].ToString()).Append(",");
                        }
                        string dataRightIds = strSqlWhere.ToString().TrimEnd(',');
                        if (!string.IsNullOrEmpty(dataRightIds))
                        {
                            strSysDataRight.Append(" SYS_A1_10 IN (").Append(dataRightIds).Append(")");
                        }
                    }
                }
            }
            return strSysDataRight.ToString();
        }

        /// <summary>
        /// 处理地址名称
        /// </summary>
        /// <param name="addrLayCode">编码</param>
        /// <param name="addrName">名称</param>
        /// <returns>处理后名称</returns>
        private string dealAddrName(string addrLayCode, string addrName)
        {
            // Indents a name by its depth in a code with four characters per level: code length /
            // 4 levels, minus one, ideographic spaces (U+3000). A 12-character code gives 3 levels
            // and 2 leading spaces; a code shorter than 8 characters gives none. An empty name
            // returns an empty string regardless of the code.
            string resultStr = string.Empty;
            if (!string.IsNullOrEmpty(addrName))
            {
                int len = addrLayCode.Length;
                int num = len / 4;
                for (int i = num - 1; i > 0; i--)
                    resultStr += "\u3000";
                resultStr += addrName;
            }
            return resultStr;
        }

        /// <summary>
        /// 取得菜单查询条件
        /// </summary>
        /// <param name="rightFlag">权限标识</param>
        /// <param name="defaultRange">权限范围</param>
        /// <param name="userId">登录用户ID</param>
        /// <param name="tableName">表名</param>
        /// <returns>拼接的字符串</returns>
        private string GetMenuSql(string rightFlag, string defaultRange, string userId, string tableName)
        {
            // Builds the condition for a 044007 menu rule on columns named tableName + suffix.
            // rightFlag "0" reads a stored "type|ids" pair; any other flag derives the value from
            // the user's organ, dept, dept tree, position or id. Any exception is swallowed and
            // whatever was appended so far is returned.
            StringBuilder sb = new StringBuilder();

            // The non-short-circuit & evaluates all four tests; the early exit happens only when
            // all four inputs are empty, so one missing value does not stop the method.
            if (string.IsNullOrEmpty(rightFlag) & string.IsNullOrEmpty(defaultRange) & string.IsNullOrEmpty(userId) & string.IsNullOrEmpty(tableName))
            {
                return string.Empty;
            }
            try
            {
                if (rightFlag == "0")
                {
                    // defaultRange must contain '|'. E.g. "1|12,15" gives type 1 and " T_9991 in
                    // (12,15) " for prefix T. Without '|', strArr[1] throws and the catch returns
                    // an empty string; an empty id part becomes 0.
                    string[] strArr = defaultRange.Split('|');
                    string rangeType = strArr[0];
                    string range = !string.IsNullOrEmpty(strArr[1]) ? strArr[1] : "0";
                    switch (rangeType)
                    {
                        //指定生效人员
                        case "0":
                            sb.Append(" " + tableName + "_9994 in (" + range + ") ");
                            break;
                        //指定生效部门
                        case "1":
                            sb.Append(" " + tableName + "_9991 in (" + range + ") ");
                            break;
                        //指定生效职位
                        case "2":
                            sb.Append(" " + tableName + "_9992 in (" + range + ") ");
                            break;
                        default:
                            // Unknown stored types fall back to the dept column _9991.
                            sb.Append(" " + tableName + "_9991 in (" + range + ") ");
                            break;
                    }
                }
                else
                {
                    // Flags map to single-value tests with "=", except "3" which uses an IN list
                    // of the dept tree. When the looked-up id is empty nothing is appended, and an
                    // unknown flag also appends nothing.
                    switch (rightFlag)
                    {
                        //限制为本人所在机构
                        case "1":
                            // The organ comes from SysCommonInterface by user id, not from the
                            // session.
                            MsOrgan msOrgan = new SysCommonInterface().GetOrganByUserId(userId);
                            string organId = string.Empty;
                            if (msOrgan != null)
                            {
                                organId = msOrgan.organId;
                            }
                            if (!string.IsNullOrEmpty(organId))
                            {
                                sb.Append(" " + tableName + "_9990 = " + organId);
                            }
                            break;
                        //限制为本人所在部门
                        case "2":
                            string deptId = getDeptByUserId(userId);
                            if (!string.IsNullOrEmpty(deptId))
                            {
                                sb.Append(" " + tableName + "_9991 = " + deptId);
                            }
                            break;
                        //本人部门及其下级部门
                        case "3":
                            // The user's first dept is expanded to its tree through
                            // getAllSubDeptById.
                            string msDeptId = getDeptByUserId(userId);
                            string deptIds = getAllSubDeptById(msDeptId);

                            if (!string.IsNullOrEmpty(deptIds))
                            {
                                sb.Append(" " + tableName + "_9991 in (" + deptIds + ") ");
                            }
                            break;
                        //限制为本人所在职位
                        case "4":
                            MsPosition position = new MsPosition();
                            position = new SysCommonInterface().GetPositionInfoByUserId(userId);
                            string posId = string.Empty;
                            if (position != null)
                            {
                                posId = position.posId;
                            }
                            if (!string.IsNullOrEmpty(posId))
                            {
                                sb.Append(" " + tableName + "_9992 = " + posId);
                            }
                            break;
                        //限制为本人
                        case "5":
                            sb.Append(" " + tableName + "_9994 = " + userId);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
            }

            return sb.ToString();
        }

        /// <summary>
        /// 根据权限ID取得权限条件
        /// </summary>
        /// <param name="dataRightId">权限ID</param>
        /// <param name="userId">用户ID</param>
        /// <returns>权限条件</returns>
        private string GetWmsRightByRightId(string dataRightId, string userId)
        { 
            // Always returns an empty string; GetDataPrvForOprateAsset turns an empty result into
            // the WHERE 1=0 clause.
            return string.Empty;
        }

        /// <summary>
        /// 根据权限ID得到权限明细
        /// <remarks>
        /// <para>【参数】权限ID</para>
        /// <para>【输出】权限明细</para>
        /// <para>【函数】无</para>
        /// </remarks>
        /// </summary>
        /// <param name="dataRightId">权限ID</param>
        /// <returns>权限明细List</returns>
        private List<MsRoleRight> GetRightById(string dataRightId)
        {
            // Reads the ORG_C2 rows whose ORG_C2_10 equals the id and copies ORG_C2_10 to
            // ORG_C2_90 in order onto roleId, rightCode, rightFlag, defaultRange and typeCode1-5.
            // The id is quoted in the query.
            List<MsRoleRight> roleRightList = new List<MsRoleRight>();
            MsRoleRight msRoleRight = null;

            string cmdText = "SELECT * FROM ORG_C2 where ORG_C2_10 = '" + dataRightId + "'";
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                while (dataReader.Read())
                {
                    msRoleRight = new MsRoleRight();
                    msRoleRight.roleId = dataReader["ORG_C2_10"].ToString();
                    msRoleRight.rightCode = dataReader["ORG_C2_20"].ToString();
                    msRoleRight.rightFlag = dataReader["ORG_C2_30"].ToString();
                    msRoleRight.defaultRange = dataReader["ORG_C2_40"].ToString();
                    msRoleRight.typeCode1 = dataReader["ORG_C2_50"].ToString();
                    msRoleRight.typeCode2 = dataReader["ORG_C2_60"].ToString();
                    msRoleRight.typeCode3 = dataReader["ORG_C2_70"].ToString();
                    msRoleRight.typeCode4 = dataReader["ORG_C2_80"].ToString();
                    msRoleRight.typeCode5 = dataReader["ORG_C2_90"].ToString();
                    roleRightList.Add(msRoleRight);
                }
            }
            return roleRightList;
        }

        /// <summary>
        /// 根据权限ID取得设备权限条件
        /// </summary>
        /// <param name="dataRightId">权限ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="tableName">表名</param>
        /// <returns>权限条件</returns>
        private string GetAssetRightByRightId(string dataRightId, string userId, string tableName)
        {
            // Turns one combination's rules into a single asset condition. Each rule code chooses
            // a builder: 044003/044004 dept columns, 044007 the prefixed columns through
            // GetMenuSql, 044008 the owner column, 044005/044006 category or placement, 044009
            // storage places, 044002 and unknown codes nothing. Conditions are ORed; any 044001
            // rule makes the result "admin".
            string resultStr = string.Empty;

            //根据权限信息获取权限条件
            List<string> whereSqlList = new List<string>();
            //设置管理员部分的IsAdmin为false
            bool isAdmin = false;
            List<MsRoleRight> roleRightList = new List<MsRoleRight>();
            roleRightList = GetRightById(dataRightId);

            for (int i = 0; i < roleRightList.Count; i++)
            {
                // Unlike GetDataPrvForAsset, a 044001 rule does not break the loop; the remaining
                // rules are still built but discarded.
                if (roleRightList[i].rightCode == "044001")
                {
                    isAdmin = true;
                }
                else if (roleRightList[i].rightCode == "044002")
                {
                    //不作处理
                    continue;
                }
                else if (roleRightList[i].rightCode == "044003" || roleRightList[i].rightCode == "044004")
                {
                    if (roleRightList[i].rightFlag == "0")
                    {
                        // rightFlag "0" uses the stored ids on the rule's own column; any other
                        // flag uses the user's dept (flag "1") or dept tree.
                        whereSqlList.Add(GetRoleString(roleRightList[i].rightCode, roleRightList[i].defaultRange));
                    }
                    else
                    {
                        whereSqlList.Add(GetLocalDept(roleRightList[i].rightFlag, userId, roleRightList[i].rightCode));
                    }
                }
                else if (roleRightList[i].rightCode == "044007")
                {
                    // tableName is the prefix the menu rule's columns are built on; the
                    // four-argument entry point passes an empty one.
                    whereSqlList.Add(GetMenuSql(roleRightList[i].rightFlag, roleRightList[i].defaultRange, userId, tableName));
                }
                else if (roleRightList[i].rightCode == "044008")
                {
                    // For 044008 a rightFlag "0" uses the stored ids on ASM_A1_110; any other flag
                    // restricts to the user's own id.
                    if (roleRightList[i].rightFlag == "0")
                    {
                        whereSqlList.Add(GetRoleString(roleRightList[i].rightCode, roleRightList[i].defaultRange));
                    }
                    else
                    {
                        whereSqlList.Add(GetSelfUser(userId));
                    }
                }
                else if (roleRightList[i].rightCode == "044005" || roleRightList[i].rightCode == "044006")
                {
                    whereSqlList.Add(GetTypeCodeString(roleRightList[i]));
                }
                //存放点
                else if (roleRightList[i].rightCode == "044009")
                {
                    // Storage-place rules restrict DIC_Z5_10, so the caller's query must expose
                    // that column.
                    whereSqlList.Add(GetStorePlaceString(roleRightList[i]));
                }
            }

            if (!isAdmin)
            {
                if (whereSqlList.Count > 0)
                {
                    // Joined the same way as GetDataPrvForAsset: " (" then the conditions
                    // separated by " or " then " ) ".
                    resultStr = " (";
                    for (int i = 0; i < whereSqlList.Count; i++)
                    {
                        if (i == 0)
                        {
                            resultStr += whereSqlList[i];
                        }
                        else
                        {
                            resultStr = resultStr + " or " + whereSqlList[i];
                        }
                    }
                    resultStr += " ) ";
                }
                else
                {
                    resultStr = string.Empty;
                }
            }
            else
            {
                // The marker "admin" is returned instead of a condition; the wrappers turn it into
                // WHERE 1=1.
                resultStr = "admin";
            }

            //返回权限条件
            return resultStr;
        }

        /// <summary>
        /// 取得设备物料对应的用户条件
        /// <remarks>
        /// <para>【参数】登录用户</para>
        /// <para>【输出】ASM_A1_110 in (151640)</para>
        /// <para>【函数】GetAssetRightByRightId</para>
        /// </remarks>
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>拼接sql条件语句</returns>
        private string GetSelfUser(string userId)
        {
            // Restricts ASM_A1_110 to the given user id; an empty id becomes IN (0) so the
            // fragment still parses.
            string returnValue = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(userId))
                {
                    returnValue = " ASM_A1_110 in (" + userId + ") ";
                }
                else
                {
                    returnValue = " ASM_A1_110 in (0) ";
                }
            }
            catch
            {
            }

            return returnValue;
        }

        /// <summary>
        /// 取得设施物料存储地点对应的数据权限条件
        /// <remarks>
        /// <para>【参数】MsRoleRight权限类</para>
        /// <para>【输出】返回设备物料存储点对应的数据权限条件</para>
        /// <para>【函数】GetAssetRightByRightId</para>
        /// </remarks>
        /// </summary>
        /// <param name="msRoleRight">权限角色</param>
        /// <returns>返回设备物料存储点对应的数据权限条件</returns>
        private string GetStorePlaceString(MsRoleRight msRoleRight)
        {
            // Builds a DIC_Z5_10 IN list for storage places. rightFlag "1" treats defaultRange as
            // selected store ids and widens it to every store whose code starts with a selected
            // store's code; any other flag uses the ids as stored. An empty defaultRange gives IN
            // (0).
            string returnValue = string.Empty;
            try
            {
                string defaultRang = msRoleRight.defaultRange;
                if (!string.IsNullOrEmpty(defaultRang))
                {
                    if (msRoleRight.rightFlag == "1")
                    {
                        //根据选中仓库的编码取出其下所有仓库ID
                        string storeSql = getStoreCodeString(defaultRang);
                        returnValue = " DIC_Z5_10 IN (" + storeSql + ") ";
                    }
                    else
                    {
                        returnValue = " DIC_Z5_10 IN ("+defaultRang+") ";
                    }
                }
                else
                {
                    returnValue = " DIC_Z5_10 IN (0) ";
                }
            }
            catch
            {
            }
            return returnValue;
        }

        /// <summary>
        /// 根据选中仓库的编码取出其下所有仓库ID
        /// </summary>
        /// <param name="storeId">仓库ID</param>
        /// <returns>仓库ID</returns>
        private string getStoreCodeString(string storeId)
        {
            // Two queries: the first reads the DIC_Z5_20 codes of the given ids and turns each
            // into a LIKE 'code%' test, the second returns the ids of every store matching any of
            // those tests. E.g. id 4 with code 0102 returns the ids of stores coded 0102, 010201
            // and deeper. Exceptions are swallowed and the ids gathered so far are returned.
            string storeCodeTempStr = string.Empty;
            string storeCodeStr = string.Empty;
            try
            {
                //选中对应的仓库
                string cmdText = "select DIC_Z5_20 from DIC_Z5 where DIC_Z5_10 IN (" + storeId + ")";

                using (IDataReader orderReader = DataAccessor.ExecuteReader(cmdText))
                {
                    while (orderReader.Read())
                    {
                        storeCodeTempStr += " DIC_Z5_20 LIKE '" + orderReader["DIC_Z5_20"].ToString() + "%',";
                    }
                    storeCodeTempStr = storeCodeTempStr.TrimEnd(',');
                }
                // TrimEnd runs before the comma replace so the list of LIKE tests does not end
                // with a dangling " or ".
                storeCodeTempStr = storeCodeTempStr.Replace(",", " or ");
                //取出编码匹配的仓库
                cmdText = " select DIC_Z5_10 from DIC_Z5 where " + storeCodeTempStr;
                using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
                {
                    while (dataReader.Read())
                    {
                        // Matching ids are joined with commas for use in an IN list.
                        storeCodeStr += dataReader["DIC_Z5_10"].ToString() + ",";
                    }
                    storeCodeStr = storeCodeStr.TrimEnd(',');
                }
            }
            catch
            { 
            }
            return storeCodeStr;
        }

        /// <summary>
        /// 通过对应的User得到相应的菜单RoleList
        /// </summary>
        /// <param name="userId">User对应的ID</param>
        /// <returns>通过对应的User得到相应的菜单RoleList</returns>
        private string GetRoleListByUserId(string userId)
        {
            // Collects the roles whose range holds the user id (type "0"), the user's first dept
            // ("1"), position ("2") or class ("3"), skipping duplicates, and joins them as
            // "a,b,c". It matches those ids against each range directly instead of expanding
            // ranges into users, and reads roles without the PUR_A1_70 filter used by
            // getUserRoleIds.
            List<string> roleIdList = new List<string>();
            string strVal = string.Empty;
            GetRoleListByType(ref roleIdList, "0", userId);
            GetRoleListByType(ref roleIdList, "1", getDeptByUserId(userId));
            GetRoleListByType(ref roleIdList, "2", getPositionByUserId(userId));
            GetRoleListByType(ref roleIdList, "3", getClassByUserId(userId));
            
            for (int i = 0; i < roleIdList.Count; i++)
            {
                strVal = strVal + roleIdList[i] + ",";
            }
            // The trailing comma is removed; no match leaves an empty string.
            strVal = strVal.TrimEnd(',');
            return strVal;
        }

        /// <summary>
        /// 根据权限类型，查找正确的权限RoleListS
        /// </summary>
        /// <param name="roleIdList">所有的Role集合</param>
        /// <param name="type">权限类型</param>
        /// <param name="idstr">权限ids</param>
        private void GetRoleListByType(ref List<string> roleIdList, string type, string idstr)
        {
            // Reads every role of the given range type and appends those whose comma range
            // contains idstr and that are not yet in the list; the list is changed in place.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select PUR_A1_10 as roleId,PUR_A1_20 as roleName,PUR_A1_40 as Range ");
            strSql.Append(" from PUR_A1 ");
            strSql.Append(" where PUR_A1_50 = '" + type + "'");
            DataSet ds = new DataSet();
            ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            if (ds != null && ds.Tables[0] != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string range = ds.Tables[0].Rows[i]["Range"].ToString();
                    // Column 0 of each row is the role id, PUR_A1_10, selected first.
                    string roleid = ds.Tables[0].Rows[i][0].ToString();
                    // HasExistId compares exact strings, so an empty idstr, e.g. for a user
                    // without a class, matches a role whose range is empty.
                    if (HasExistId(range, idstr) && !IsExist(roleIdList, roleid))
                    {
                        roleIdList.Add(roleid);
                    }
                }
            }
        }

        /// <summary>
        /// 根据userId取得所在的Dept
        /// </summary>
        /// <param name="userId">userId</param>
        /// <returns>根据userId取得所在的Dept</returns>
        private string getDeptByUserId(string userId)
        {
            // Takes the first dept SysCommonInterface reports for the user; a user in several
            // depts is treated as a member of the first only, and none gives an empty string.
            string deptId = string.Empty;

            List<MsDept> deptList = new List<MsDept>();
            SysCommonInterface msSysCommon = new SysCommonInterface();
            deptList = msSysCommon.GetDeptInfoByUserIds(userId);
            if (deptList != null && deptList.Count > 0)
            {
                deptId = deptList[0].deptId;
            }

            return deptId;
        }

        /// <summary>
        /// 根据UserId取得对应的Position
        /// </summary>
        /// <param name="userId">UserId对应的ID</param>
        /// <returns>根据userId取得对应的Position</returns>
        private string getPositionByUserId(string userId)
        {
            // The new MsPosition is replaced by the interface result at once; a null result gives
            // an empty string.
            string positionId = string.Empty;

            MsPosition msPosition = new MsPosition();
            SysCommonInterface msSysCommon = new SysCommonInterface();
            msPosition = msSysCommon.GetPositionInfoByUserId(userId);
            if (msPosition != null)
            {
                positionId = msPosition.posId;
            }

            return positionId;
        }

        /// <summary>
        /// 根据userId取得所在class
        /// </summary>
        /// <param name="userId">userId对应的ID</param>
        /// <returns>根据userId取得所在class</returns>
        private string getClassByUserId(string userId)
        {
            // Same pattern for the user's class: a null result gives an empty string.
            string classId = string.Empty;

            MsClass msClass = new MsClass();
            SysCommonInterface msSysCommon = new SysCommonInterface();
            msClass = msSysCommon.GetClassInfoByUserId(userId);
            if (msClass != null)
            {
                classId = msClass.classId;
            }

            return classId;
        }

        /// <summary>
        /// 根据权限类型，查找正确的权限集合
        /// </summary>
        /// <param name="roleIdList">权限集合</param>
        /// <param name="type">权限类型</param>
        /// <param name="idstr">拥有的权限ids</param>
        private void GetUserRoleIds(ref List<string> roleIdList, string type, string idstr)
        {
            // Same matching as GetRoleListByType but over combination rights: ORG_C1_50 is the
            // range type, ORG_C1_40 the comma range, and the collected ids are ORG_C1_10
            // combination ids.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select ORG_C1_10 as dataRightId,ORG_C1_20 as roleCode,ORG_C1_40 as Range ");
            strSql.Append(" from ORG_C1 ");
            strSql.Append(" where ORG_C1_50 = '" + type + "'");
            DataSet ds = new DataSet();
            ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            if (ds != null && ds.Tables[0] != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string range = ds.Tables[0].Rows[i]["Range"].ToString();
                    string roleid = ds.Tables[0].Rows[i][0].ToString();

                    // Duplicates are skipped, so a combination reached through both the user and
                    // the dept is listed once.
                    if (HasExistId(range, idstr) && !IsExist(roleIdList, roleid))
                    {
                        roleIdList.Add(roleid);
                    }
                }
            }
        }

        /// <summary>
        /// 查询用户的权限范围中是否存在id（如用户的id是否存在range中）
        /// </summary>
        /// <param name="range">用户的权限范围</param>
        /// <param name="id">用户拥有的权限</param>
        /// <returns>bool值</returns>
        private bool HasExistId(string range, string id)
        {
            // Splits range on commas and compares each item with id exactly. The catch covers a
            // null range, for which Split throws and the result is false.
            bool returnValue = false;
            try
            {
                string[] _range = range.Split(',');

                for (int i = 0; i < _range.Length; i++)
                {
                    if (_range[i] == id)
                    {
                        returnValue = true;
                        break;
                    }
                }
            }
            catch
            {
            }

            return returnValue;
        }

        /// <summary>
        /// 判断此权限是否在用户的权限集合中
        /// </summary>
        /// <param name="list">用户所有范围</param>
        /// <param name="dataRightId">某一范围</param>
        /// <returns>bool值</returns>
        private bool IsExist(List<string> list, string dataRightId)
        {
            // Linear search for an exact string; a null list throws inside the try and yields
            // false.
            bool result = false;
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] == dataRightId)
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 根据权限获取制定类型的拼接条件
        /// 拼接时获取最后一个值前面都要加","
        /// </summary>
        /// <param name="roleType">权限的类型</param>
        /// <param name="rights">权限ids</param>
        /// <returns>根据权限获取制定类型的拼接条件</returns>
        private string GetRoleString(string roleType, string rights)
        {
            // Maps an asset rule code to an ASM_A1 column and wraps the stored ids: 044002
            // ASM_A1_9990, 044003 ASM_A1_160, 044004 ASM_A1_100, 044005 ASM_A1_80, 044006
            // ASM_A1_260, 044008 ASM_A1_110. Empty ids become "0"; 044007 yields a single space
            // and any other code an empty string.
            string ReValue = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(rights))
                {
                    rights = "0";
                }

                switch (roleType)
                {
                    //机构
                    case "044002":
                        ReValue = " ASM_A1_9990 in (" + rights + ") ";
                        break;
                    //使用部门
                    case "044003":
                        ReValue = " ASM_A1_160 in (" + rights + ") ";
                        break;
                    //管理部门
                    case "044004":
                        ReValue = " ASM_A1_100 in (" + rights + ") ";
                        break;
                    //物料大类
                    case "044005":
                        ReValue = " ASM_A1_80 in (" + rights + ") ";
                        break;
                    //存放点
                    case "044006":
                        ReValue = " ASM_A1_260 in (" + rights + ") ";
                        break;
                    case "044008":
                        ReValue = " ASM_A1_110 in (" + rights + ") ";
                        break;
                    //菜单数据权限
                    case "044007":
                        ReValue = " ";
                        break;
                    default:
                        break;
                }
            }
            catch
            { 
            }

            return ReValue;
        }

        /// <summary>
        /// 根据权限标识取设备所属部门的相应条件
        /// </summary>
        /// <param name="rightFlag">权限标识 1为仅本部门，否则包含下级部门</param>
        /// <param name="userId">user的Id</param>
        /// <param name="rightType">权限类型，使用部门、管理部门</param>
        /// <returns>部门对应的权限条件</returns>
        private string GetLocalDept(string rightFlag, string userId, string rightType)
        {
            // Picks the column from the rule code (044003 ASM_A1_160, anything else ASM_A1_100)
            // and the dept list from the flag: "1" only the user's first dept, any other value
            // that dept's full tree. No dept gives IN (0).
            string sqlWhere = string.Empty;
            string childDepts = string.Empty;

            try
            {
                string strCol = string.Empty;

                //判断权限类型
                if (rightType == "044003")
                {
                    strCol = " ASM_A1_160 ";//使用部门
                }
                else
                {
                    strCol = " ASM_A1_100 ";//管理部门
                }

                //仅本级部门
                if (rightFlag == "1")
                {
                    // childDepts starts empty, so += just assigns the single dept id.
                    childDepts += getDeptByUserId(userId);
                }
                else
                {
                    string functionDeparts = getDeptByUserId(userId);
                    // The tree comes from getAllSubDeptById on the user's first dept.
                    childDepts = getAllSubDeptById(functionDeparts);
                }

                if (!string.IsNullOrEmpty(childDepts))
                {
                    sqlWhere = strCol + " in (" + childDepts + ") ";
                }
                else
                {
                    sqlWhere = strCol + " in (0) ";
                }
            }
            catch
            { 
            }
            return sqlWhere;
        }

        /// <summary>
        /// 根据权限取得条件
        /// </summary>
        /// <param name="msRoleRight">权限角色</param>
        /// <returns>权限条件</returns>
        private string GetTypeCodeString(MsRoleRight msRoleRight)
        {
            // Dispatches on rightFlag: "0" expands the stored defaultRange codes, anything else
            // the five typeCode fields. A failure in either is swallowed and returns an empty
            // string.
            string returnValue = string.Empty;

            try
            { 
                if (msRoleRight.rightFlag == "0")
                {
                    returnValue = GetAllCodeByDefault(msRoleRight);
                }
                else
                {
                    returnValue = GetAllCodeByCode(msRoleRight);
                }
                
            }
            catch
            {
            }

            return returnValue;
        }
       
        /// <summary>
        /// 获取相关数据权限的对应List
        /// </summary>
        /// <param name="dataRgihtIds">相关数据权限的Ids</param>
        /// <returns>相关数据权限的对应List</returns>
        private List<MsDataRightInfo> GetDataRightInfoList(string dataRgihtIds)
        {
            // Loads each listed combination right with its rule rows. An empty id list becomes "0"
            // so the IN clause still parses; the ids are spliced unquoted.
            List<MsDataRightInfo> lstRightInfos = new List<MsDataRightInfo>();
            MsDataRightInfo msDataRightInfo = null;
            if (string.IsNullOrEmpty(dataRgihtIds))
            {
                dataRgihtIds = "0";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ORG_C1 ");
            strSql.Append(" where ORG_C1_10 in (" + dataRgihtIds + ") ");

            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                List<MsRoleRight> lstRoleRights = null;
                while (dataReader.Read())
                {
                    lstRoleRights = new List<MsRoleRight>();
                    // For every combination GetRangByRoleId opens a second reader while this one
                    // is still open.
                    lstRoleRights = GetRangByRoleId(dataReader["ORG_C1_10"].ToString());

                    MsDataRightInfo msCombinationRight = new MsDataRightInfo();
                    msCombinationRight.dataRightId = dataReader["ORG_C1_10"].ToString();
                    msCombinationRight.dataRightName = dataReader["ORG_C1_20"].ToString();

                    msCombinationRight.rightGradeNum = dataReader["ORG_C1_30"].ToString();
                    msCombinationRight.appRangeNumber = dataReader["ORG_C1_40"].ToString();

                    msCombinationRight.categoryCode1 = dataReader["ORG_C1_50"].ToString();
                    msCombinationRight.categoryCode2 = dataReader["ORG_C1_60"].ToString();
                    msCombinationRight.msRoleRightList = lstRoleRights;

                    msDataRightInfo = msCombinationRight;
                    lstRightInfos.Add(msDataRightInfo);
                }
            }
            return lstRightInfos;
        }

        /// <summary>
        /// 根据默认权限取得相关的条件
        /// </summary>
        /// <param name="msRoleRight">权限角色</param>
        /// <returns>权限相关的条件</returns>
        private string GetAllCodeByDefault(MsRoleRight msRoleRight)
        {
            // Turns the comma list of code prefixes in defaultRange into LIKE tests on DIC_A4_30
            // (044005) or DIC_A5_30 (other codes), ORed, then resolves them to ids wrapped in
            // ASM_A1_80 or ASM_A1_260. E.g. "01,03" with 044005 gives " DIC_A4_30 like '01%' or
            // DIC_A4_30 like '03%'" before the id lookup.
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            string strCode = string.Empty;
            string strCodeWhere = string.Empty;
            string typeCodes = msRoleRight.defaultRange;

            if (!string.IsNullOrEmpty(typeCodes))
            {
                string[] codeArr = typeCodes.Split(new char[] { ',' });//分隔符
                for (int i = 0; i < codeArr.Length; i++)
                {
                    if (msRoleRight.rightCode == "044005")
                    {
                        strCodeWhere = strCodeWhere + " DIC_A4_30 like '" + codeArr[i] + "%',";
                    }
                    else
                    {
                        strCodeWhere = strCodeWhere + " DIC_A5_30 like '" + codeArr[i] + "%',";
                    }
                }
                strCodeWhere = strCodeWhere.TrimEnd(',');//去除最后一个,
                strCodeWhere = strCodeWhere.Replace(",", " or ");
            }
            // The id lookup runs even when defaultRange was empty, passing an empty condition on.
            if (msRoleRight.rightCode == "044005")
            {
                strCode = " ASM_A1_80 IN (" + GetCategoryIdsByCodes(strCodeWhere) + ") ";
            }
            else
            {
                strCode = " ASM_A1_260 IN (" + GetPlaceIdsByCodes(strCodeWhere) + ") ";
            }

            return strCode;
        }

        /// <summary>
        /// 根据权限Id得到权限角色集合
        /// </summary>
        /// <param name="dataRightId">权限Id</param>
        /// <returns>权限角色集合</returns>
        private List<MsRoleRight> GetRangByRoleId(string dataRightId)
        {
            // Same query and mapping as GetRightById; used while building MsDataRightInfo lists.
            List<MsRoleRight> roleRightList = new List<MsRoleRight>();
            MsRoleRight msRoleRight = null;

            string cmdText = "SELECT * FROM ORG_C2 where ORG_C2_10 = '" + dataRightId + "'";
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                while (dataReader.Read())
                {
                    msRoleRight = new MsRoleRight();
                    msRoleRight.roleId = dataReader["ORG_C2_10"].ToString();
                    msRoleRight.rightCode = dataReader["ORG_C2_20"].ToString();
                    msRoleRight.rightFlag = dataReader["ORG_C2_30"].ToString();
                    msRoleRight.defaultRange = dataReader["ORG_C2_40"].ToString();
                    msRoleRight.typeCode1 = dataReader["ORG_C2_50"].ToString();
                    msRoleRight.typeCode2 = dataReader["ORG_C2_60"].ToString();
                    msRoleRight.typeCode3 = dataReader["ORG_C2_70"].ToString();
                    msRoleRight.typeCode4 = dataReader["ORG_C2_80"].ToString();
                    msRoleRight.typeCode5 = dataReader["ORG_C2_90"].ToString();
                    roleRightList.Add(msRoleRight);
                }
            }

            return roleRightList;
        }

        /// <summary>
        /// 根据CodeSql条件语句查询CategoryIds
        /// <para>获取物料大类Ids</para>
        /// </summary>
        /// <param name="codeSql">CodeSql条件语句:spsdf like '0101%' or xxxxx like '8745%'</param>
        /// <returns>物料大类Ids</returns>
        public string GetCategoryIdsByCodes(string codeSql)
        { 
            //将每个按照编码取得大类id才能生效
            string returnValue = string.Empty;
            // Runs the caller's condition against DIC_A4 and joins the matching ids as "a,b,c".
            // The text is the whole WHERE body, so it must not be empty; no match returns an empty
            // string.
            string cmdText = "SELECT DIC_A4_10 FROM DIC_A4 WHERE " + codeSql;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                while (dataReader.Read())
                {
                    returnValue += dataReader["DIC_A4_10"].ToString() + ",";
                }
            }
            returnValue=returnValue.TrimEnd(',');//去除最后一个,
            return returnValue;
        }

        /// <summary>
        /// 根据上个方法取得地点的ID
        /// </summary>
        /// <param name="codeSql">Sql语句</param>
        /// <returns>物料地点的Ids</returns>
        public string GetPlaceIdsByCodes(string codeSql)
        {
            //按照编码取得地点id
            string returnValue = string.Empty;
            // Same as GetCategoryIdsByCodes but on DIC_A5, returning place ids.
            string cmdText = "SELECT DIC_A5_10 FROM DIC_A5 WHERE " + codeSql;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                while (dataReader.Read())
                {
                    returnValue += dataReader["DIC_A5_10"].ToString() + ",";
                }
            }
            returnValue = returnValue.TrimEnd(',');//去除最后一个,
            return returnValue;
        }

        /// <summary>
        /// 取得权限的对应相关条件
        /// </summary>
        /// <param name="msRoleRight">权限实体</param>
        /// <returns>权权限的对应相关条件</returns>
        private string GetAllCodeByCode(MsRoleRight msRoleRight)
        {
            // Builds one LIKE 'code%' test on BAS_A1_30 for each non-empty typeCode1-5, ORs them,
            // and lets GetDictIdsByCodes turn them into ids wrapped in ASM_A1_80 for 044005,
            // ASM_A1_260 otherwise. E.g. typeCode1 "01" and typeCode3 "0105" give " BAS_A1_30
            // like '01%' or  BAS_A1_30  like '0105%'".
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            string strCode = string.Empty;
            string strWhere = string.Empty;
            List<string> artIdList = new List<string>();
            string where1 = " BAS_A1_30 ";
            //物料大类
            if (!string.IsNullOrEmpty(msRoleRight.typeCode1))
            {
                strWhere = strWhere + where1 + " like '" + msRoleRight.typeCode1 + "%',";
            }
            //产品族
            if (!string.IsNullOrEmpty(msRoleRight.typeCode2))
            {
                strWhere = strWhere + where1 + " like '" + msRoleRight.typeCode2 + "%',";
            }
            //大分类
            if (!string.IsNullOrEmpty(msRoleRight.typeCode3))
            {
                strWhere = strWhere + where1 + " like '" + msRoleRight.typeCode3 + "%',";
            }
            //中分类
            if (!string.IsNullOrEmpty(msRoleRight.typeCode4))
            {
                strWhere = strWhere + where1 + " like '" + msRoleRight.typeCode4 + "%',";
            }
            //小分类
            if (!string.IsNullOrEmpty(msRoleRight.typeCode5))
            {
                strWhere = strWhere + where1 + " like '" + msRoleRight.typeCode5 + "%',";
            }

            // Trimming the last comma before replacing keeps the OR list from ending in " or ".
            strWhere = strWhere.TrimEnd(',');//去除最后一个,
            strWhere = strWhere.Replace(",", " or ");

           
            strCode = new DictionaryInterface().GetDictIdsByCodes(strWhere);

            if (msRoleRight.rightCode == "044005")
            {
                strCode = " ASM_A1_80 IN (" + strCode + ") ";
            }
            else
            {
                strCode = " ASM_A1_260 IN (" + strCode + ") ";
            }

            return strCode;
        }
        #endregion
        #region 权限管理维护 功能维护

        #region 保存 功能维护

        /// <summary>
        /// 保存 功能维护
        /// </summary>
        /// <param name="msFunction">声明实体类的实体msFunction</param>
        /// <returns>功能维护实体msResult</returns>
        public MsResult SaveFunction(MsFunction msFunction)
        {
            // An empty functionId means a new row; otherwise the row with that id is updated. Both
            // paths return MsResult with baseMeno1 holding the ancestor ids on success.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(msFunction.functionId))
            {
                msResult = addFunction(msFunction);
            }
            else
            {
                msResult = updateFunction(msFunction);
            }
            return msResult;
        }

        #endregion

        #region 删除 功能维护

        /// <summary>
        /// 删除 功能维护
        /// </summary>
        /// <param name="functionId">功能ID</param>
        /// <returns>功能维护删除的实体msResult</returns>
        public MsResult DeleteFunction(string functionId)
        {
            // Soft-deletes a function and its whole subtree by setting ORG_D1_90 to '1' on every
            // row whose layer code starts with this function's code. Rows stay in the table, and
            // every reader that filters on ORG_D1_90 '0' stops seeing them. On success resultNum
            // is the deleted id.
            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(functionId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                // The T-SQL '+' appends '%' to the looked-up layer code, so code 000002 matches
                // 000002, 000002000001 and deeper. functionId goes in unquoted and must be numeric
                // text.
                string cmdText = "UPDATE ORG_D1 SET ORG_D1_90 = '1' WHERE ORG_D1_10 IN " +
                    " (SELECT ORG_D1_10 FROM ORG_D1 WHERE ORG_D1_20 LIKE " +
                    " (SELECT ORG_D1_20 FROM ORG_D1 WHERE ORG_D1_10=" + functionId + ")+'%') ";
                int result = DataAccessor.ExecuteNonQuery(cmdText);
                // Any positive count is success, whether one row or a whole subtree was flagged.
                if (result > 0)
                {
                    msResult.resultNum = functionId;
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        #endregion

        #region 取得功能维护 by id

        /// <summary>
        /// 取得功能维护 by id
        /// </summary>
        /// <param name="functionId">功能ID</param>
        /// <returns>功能维护类集get(id)</returns>
        public MsFunction GetMsFunctionById(string functionId)
        {
            // Reads an active function with display names for product line, valid flag and two
            // category codes from BAS_A1. An empty or unknown id returns a blank MsFunction, not
            // null.
            MsFunction msFunction = new MsFunction();
            if (string.IsNullOrEmpty(functionId)) return msFunction;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT *,B1.BAS_A1_40 as productLineName,B2.BAS_A1_40 as valideFlagName, ");
            strSql.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 FROM ORG_D1 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_D1_60 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_D1_70 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_D1_120 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_D1_130 = B4.BAS_A1_30 ");
            // Only rows with ORG_D1_90 '0' are found, so a soft-deleted function comes back blank.
            strSql.Append(" WHERE ORG_D1_90='0' and ORG_D1_10=").Append(functionId);
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msFunction.functionId = orderReader["ORG_D1_10"].ToString();
                    msFunction.functionLayer = orderReader["ORG_D1_20"].ToString();
                    string functionLayer = msFunction.functionLayer;
                    // Layer codes grow six characters per level, so the parent's code is the code
                    // minus its last six characters; e.g. 000002000005 gives 000002. Top-level
                    // codes leave upFunctionId empty, which SaveFunction and isAlterUpFunction
                    // treat as no parent.
                    if (functionLayer.Length > 6)
                    {
                        msFunction.upFunctionId = functionLayer.Substring(0, functionLayer.Length - 6);
                    }
                    msFunction.functionPath = orderReader["ORG_D1_30"].ToString();
                    msFunction.functionName = orderReader["ORG_D1_40"].ToString();
                    msFunction.functionDesc = orderReader["ORG_D1_50"].ToString();
                    msFunction.productLine = orderReader["ORG_D1_60"].ToString();
                    msFunction.productLineName = orderReader["productLineName"].ToString();
                    msFunction.valideFlag = orderReader["ORG_D1_70"].ToString();
                    msFunction.valideFlagName = orderReader["valideFlagName"].ToString();
                    msFunction.sequence = orderReader["ORG_D1_80"].ToString();
                    msFunction.deleteFlag = orderReader["ORG_D1_90"].ToString();
                    msFunction.remark1 = orderReader["ORG_D1_100"].ToString();
                    msFunction.remark2 = orderReader["ORG_D1_110"].ToString();
                    msFunction.categoryCode1 = orderReader["ORG_D1_120"].ToString();
                    msFunction.categoryCode2 = orderReader["ORG_D1_130"].ToString();
                    msFunction.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msFunction.categoryCodeName2 = orderReader["categoryName2"].ToString();
                }
            }

            return msFunction;
        }
        #endregion

        #region 检查菜单有无子菜单

        /// <summary>
        /// 检查菜单有无子菜单
        /// <remarks>
        /// <para>【参数】菜单ID</para> 
        /// <para>【返回】1:有子菜单；0:无子菜单</para>
        /// </remarks>
        /// </summary>
        /// <param name="sDeptId">菜单ID</param>
        /// <returns>菜单有无子菜单0:无子菜单；1:有子菜单</returns>
        public string CheckIsHasChild(string sDeptId)
        {
            // Works on sys_a2, whose layer codes grow four characters per level: it reads the code
            // of row sDeptId, then counts rows whose code starts with it and is exactly four
            // characters longer. E.g. code 0101 counts 0101xxxx rows only, not deeper ones.
            // Returns "1" for any count other than "0".
            string returnValue = "0";
            //第一步:判断是否是叶子节点
            string laycode = "";
            //获取部门的组织结构码
            string cmdText = "select sys_a2_30 layCode from sys_a2 where sys_a2_10=" + sDeptId;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                if (dataReader.Read())
                {
                    laycode = dataReader["layCode"].ToString();
                }
            }
            string count = "";
            //获取下级部门个数
            cmdText = "select count(*) counts from sys_a2 where sys_a2_30 like '" + laycode + "%' and len(sys_a2_30)=(len('" + laycode + "')+4)";
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                if (dataReader.Read())
                {
                    count = dataReader["counts"].ToString();
                }
            }

            // The count is compared as text, so only the exact string "0" means no children.
            if (count.Equals("0"))
            {
                //如果个数为零则没有下级部门
                returnValue = "0";
            }
            else
            { 
                //如果个数不为零则有下级部门
                returnValue="1";
            }

            return returnValue;
        }
        #endregion

        #region 功能维护 FunctionDataSet
        /// <summary>
        /// 功能维护 FunctionDataSet
        /// </summary>
        /// <param name="TypeNumber">主菜单参数</param>
        /// <returns>功能维护DataSet</returns>
        public DataSet FunctionDataSet(string TypeNumber)
        {
            StringBuilder strSql = new StringBuilder();
            // The filter starts as 931001 and is replaced by the first BAS_A1_30 whose BAS_A1_20
            // is '931' and BAS_A1_50 is '1'; if the lookup or its ToString throws, the catch keeps
            // 931001.
            TypeNumber = "931001";
            try
            {
                TypeNumber = DataAccessor.ExecuteScalar("select TOP 1 BAS_A1_30 FROM BAS_A1 WHERE BAS_A1_20 = '931' AND BAS_A1_50 = '1'").ToString();
            }
            catch 
            { 
            }
            
            
            strSql.Append(" SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName, ");
            // isParent counts active rows whose code starts with this row's code and is longer,
            // i.e. all live descendants, not only direct children; a value above 0 marks a node
            // with children.
            strSql.Append(" (select count(P.ORG_D1_10) from ORG_D1 P    where P.ORG_D1_20 like ORG_D1.ORG_D1_20+'%' ");
            strSql.Append(" and len(P.ORG_D1_20)>len(ORG_D1.ORG_D1_20) and P.ORG_D1_90=0 ) as isParent ");
            // Rows are ordered by ORG_D1_80, then by path, and limited to functions whose
            // ORG_D1_120 equals the chosen type.
            strSql.Append(" FROM ORG_D1 WHERE ORG_D1_90 = 0 and ORG_D1_120='" + TypeNumber + "' ORDER BY ORG_D1_80,ORG_D1_30 ");

            return DataAccessor.ExecuteDataSet(strSql.ToString());
        }
        #endregion

        #region 功能维护 FunctionDataSet

        /// <summary>
        /// 功能维护 FunctionDataSet
        /// </summary>
        /// <returns>功能维护DataSet</returns>
        public DataSet FunctionDataSet()
        {
            // Same tree listing with isParent, without the ORG_D1_120 filter.
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName, ");
            strSql.Append(" (select count(P.ORG_D1_10) from ORG_D1 P    where P.ORG_D1_20 like ORG_D1.ORG_D1_20+'%' ");
            strSql.Append(" and len(P.ORG_D1_20)>len(ORG_D1.ORG_D1_20) and P.ORG_D1_90=0 ) as isParent ");
            strSql.Append(" FROM ORG_D1 WHERE ORG_D1_90 = 0  ORDER BY ORG_D1_80,ORG_D1_30 ");
            return DataAccessor.ExecuteDataSet(strSql.ToString());
        }

        #endregion

        #region 功能维护选择父菜单 DataSet
        /// <summary>
        /// 功能维护选择父菜单 DataSet
        /// <remarks>
        /// <para>【参数】无参数</para>
        /// <para>【返回】功能模块列表DataSet,共有三个字段 </para>
        /// <para>ORG_D1_10 as functionId,</para>
        /// <para>ORG_D1_20 as functionLayer,</para>
        /// <para>ORG_D1_40 as functionName</para>
        /// </remarks>
        /// </summary>
        /// <returns>功能模块列表DataSet</returns>
        public DataSet SelectFunctionDataSet()
        {
            // Offers only functions that are active and whose ORG_D1_70 is 051001 as parent
            // choices.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName ");
            strSql.Append(" FROM ORG_D1 WHERE ORG_D1_90 = 0 AND ORG_D1_70='051001' ORDER BY ORG_D1_80,ORG_D1_30 ");
            return DataAccessor.ExecuteDataSet(strSql.ToString());
        }
        #endregion

        #region 列表展现 功能维护

        /// <summary>
        /// 列表展现 功能维护
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="functionId">排除的功能ID</param>
        /// <returns>返回一个功能维护LIST</returns>
        public List<MsFunction> GetAllFunctionForDDL(string organId, string functionId)
        {
            // Lists active functions ordered by layer code, so each parent precedes its children.
            // A non-empty functionId leaves out that one function, while its descendants stay in
            // the list.
            List<MsFunction> lstFunctions = new List<MsFunction>();
            string strWhere = " and 1=1 ";
            if (!string.IsNullOrEmpty(functionId))
            {
                strWhere = strWhere + " and ORG_D1_10 <> " + functionId;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName,ORG_D1_80 AS orderNum ");
            strSql.Append(" FROM ORG_D1 WHERE ORG_D1_90 = '0' ").Append(strWhere);
            strSql.Append(" ORDER BY ORG_D1_20 ");

            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                MsFunction msFunction = null;
                while (orderReader.Read())
                {
                    msFunction = new MsFunction();
                    msFunction.functionId = orderReader["functionId"].ToString();
                    msFunction.functionName = orderReader["functionName"].ToString();
                    msFunction.functionLayer = orderReader["functionLayer"].ToString();
                    msFunction.sequence = orderReader["orderNum"].ToString();
                    lstFunctions.Add(msFunction);
                }
            }
            return lstFunctions;
        }

        /// <summary>
        /// 列表展现 功能维护
        /// </summary>
        /// <returns>返回一个功能维护LIST</returns>
        public List<MsFunction> GetAllMsFunction()
        {
            // Full listing of active functions with display names; baseMeno1 carries the isParent
            // descendant count as text.
            List<MsFunction> lstFunctions = new List<MsFunction>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT *,B1.BAS_A1_40 as productLineName,B2.BAS_A1_40 as valideFlagName, ");
            strSql.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 , ");
            strSql.Append(" (select count(P.ORG_D1_10) from ORG_D1 P    where P.ORG_D1_20 like ORG_D1.ORG_D1_20+'%' ");
            strSql.Append(" and len(P.ORG_D1_20)>len(ORG_D1.ORG_D1_20) and P.ORG_D1_90=0 ) as isParent ");
            strSql.Append(" FROM ORG_D1 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_D1_60 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_D1_70 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_D1_120 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_D1_130 = B4.BAS_A1_30 ");
            strSql.Append(" WHERE ORG_D1_90 = '0' ORDER BY ORG_D1_20,ORG_D1_80 ");

            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                MsFunction msFunction = null;
                while (orderReader.Read())
                {
                    msFunction = new MsFunction();
                    msFunction.functionId = orderReader["ORG_D1_10"].ToString();
                    msFunction.functionLayer = orderReader["ORG_D1_20"].ToString();
                    string functionLayer = msFunction.functionLayer;
                    // Same parent-code derivation as GetMsFunctionById: the layer code minus its
                    // last six characters.
                    if (functionLayer.Length > 6)
                    {
                        msFunction.upFunctionId = functionLayer.Substring(0, functionLayer.Length - 6);
                    }
                    msFunction.functionPath = orderReader["ORG_D1_30"].ToString();
                    msFunction.functionName = orderReader["ORG_D1_40"].ToString();
                    msFunction.functionDesc = orderReader["ORG_D1_50"].ToString();
                    msFunction.productLine = orderReader["ORG_D1_60"].ToString();
                    msFunction.productLineName = orderReader["productLineName"].ToString();
                    msFunction.valideFlag = orderReader["ORG_D1_70"].ToString();
                    msFunction.valideFlagName = orderReader["valideFlagName"].ToString();
                    msFunction.sequence = orderReader["ORG_D1_80"].ToString();
                    msFunction.deleteFlag = orderReader["ORG_D1_90"].ToString();
                    msFunction.remark1 = orderReader["ORG_D1_100"].ToString();
                    msFunction.remark2 = orderReader["ORG_D1_110"].ToString();
                    msFunction.categoryCode1 = orderReader["ORG_D1_120"].ToString();
                    msFunction.categoryCode2 = orderReader["ORG_D1_130"].ToString();
                    msFunction.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msFunction.categoryCodeName2 = orderReader["categoryName2"].ToString();
                    msFunction.baseMeno1 = orderReader["isParent"].ToString();
                    lstFunctions.Add(msFunction);
                }
            }
            return lstFunctions;
        }
        #endregion

        #region 检查是否存在功能名称

        /// <summary>
        /// 检查是否存在功能名称
        /// </summary>
        /// <param name="functionId">功能ID</param>
        /// <param name="sFunctionName">功能名</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>检查是否存在功能名称True or False</returns>
        public bool CheckFunctionNameExist(string functionId, string sFunctionName, string sOrganId)
        {
            // Compares the trimmed name with every active function name, trimmed, using
            // case-sensitive ordinal equality. When editing, the function itself is excluded so
            // keeping its own name is no clash. All names are read and matched in memory.
            bool result = false;
            string sqlString = string.Empty;
            if (string.IsNullOrEmpty(functionId))
            {
                sqlString = "select ORG_D1_40 from ORG_D1 where ORG_D1_90='0' ";
            }
            else
            {
                sqlString = "select ORG_D1_40 from ORG_D1 where ORG_D1_90='0' and ORG_D1_10 <> " + functionId;
            }

            using (IDataReader orderReader = DataAccessor.ExecuteReader(sqlString))
            {
                while (orderReader.Read())
                {
                    string sFunctionName_T = orderReader["ORG_D1_40"].ToString();
                    if (sFunctionName.Trim().Equals(sFunctionName_T.Trim()))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
        #endregion

        #region 检查是否存在页面路径

        /// <summary>
        /// 检查是否存在页面路径
        /// </summary>
        /// <param name="functionId">功能Id</param>
        /// <param name="sPagePath">页面地址</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>检查是否存在页面路径True or False</returns>
        public bool CheckPagePathExist(string functionId, string sPagePath, string sOrganId)
        {
            // Same duplicate check for the page path in ORG_D1_30: trimmed, case-sensitive, the
            // edited function excluded.
            bool result = false;
            string sqlString = string.Empty;
            if (string.IsNullOrEmpty(functionId))
            {
                sqlString = "select ORG_D1_30 from ORG_D1 where ORG_D1_90='0' ";
            }
            else
            {
                sqlString = "select ORG_D1_30 from ORG_D1 where ORG_D1_90='0' and ORG_D1_10 <> " + functionId;
            }

            using (IDataReader orderReader = DataAccessor.ExecuteReader(sqlString))
            {
                while (orderReader.Read())
                {
                    string sPagePath_T = orderReader["ORG_D1_30"].ToString();
                    if (sPagePath.Trim().Equals(sPagePath_T.Trim()))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 根据功能Id数组得到功能名称列表
        /// <remarks>
        /// <para>【参数】菜单IdString字符串:spsdf,xxxxx,8745</para>
        /// <para>【返回】返回菜单名称字符串:菜单名称,菜单名称,菜单名称</para>
        /// </remarks>
        /// </summary>
        /// <param name="sFunctionIdStr">菜单IdString:spsdf,xxxxx,8745</param>
        /// <returns>返回菜单名称字符串:菜单名称,菜单名称,菜单名称</returns>
        public string GetFunctionNamesByIdStr(string sFunctionIdStr)
        {
            // Returns the names of active functions with ORG_D1_70 051001 among the comma id list,
            // ordered by path, e.g. ids "3,8" give "Name3,Name8"; inactive or missing ids are left
            // out.
            string returnValue = string.Empty;
            if (string.IsNullOrEmpty(sFunctionIdStr)) return returnValue;

            string sqlString = " SELECT ORG_D1_40 AS functionName FROM ORG_D1 "
                + " WHERE ORG_D1_90 = 0 AND ORG_D1_70 = '051001' AND ORG_D1_10 IN (" + sFunctionIdStr + ") "
                + " ORDER BY ORG_D1_30 ";
            using (IDataReader orderReader = DataAccessor.ExecuteReader(sqlString))
            {
                while (orderReader.Read())
                {
                    returnValue += orderReader["functionName"].ToString() + ",";
                }
                returnValue = returnValue.TrimEnd(',');
            }

            return returnValue;
        }

        /// <summary>
        /// 添加 功能维护 插入
        /// </summary>
        /// <param name="msFunction">功能维护实体msFunction</param>
        /// <returns>功能维护添加的实体msResult</returns>
        private MsResult addFunction(MsFunction msFunction)
        {
            // Inserts a new function: GetMaxId supplies the key, the layer code is derived from
            // the parent code in upFunctionId or made a new top-level code, and GetSysFieldSQL
            // supplies extra column names in [0] with matching values in [1]. On success resultNum
            // is the new id and baseMeno1 lists its ancestors and itself.
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                string[] sysField = SessionExt.GetSysFieldSQL("ORG_D1");
                int maxId = DataUtils.GetMaxId("ORG_D1", "ORG_D1_10");

                // The layer code computed here overwrites anything the caller put in
                // functionLayer.
                if (string.IsNullOrEmpty(msFunction.upFunctionId))
                {
                    msFunction.functionLayer = getStairFunctionCode();
                }
                else
                {
                    msFunction.functionLayer = getSubFunctionCode(msFunction.upFunctionId);
                }

                strSql.Append("INSERT INTO ORG_D1(");
                strSql.Append(" ORG_D1_10,ORG_D1_20,ORG_D1_30,ORG_D1_40,ORG_D1_50,ORG_D1_60, ");
                strSql.Append(" ORG_D1_70,ORG_D1_80,ORG_D1_90,ORG_D1_100,ORG_D1_110,ORG_D1_120,ORG_D1_130, ");
                strSql.Append(sysField[0]).Append(" )");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(maxId).Append("',");
                strSql.Append("'").Append(msFunction.functionLayer).Append("',");
                strSql.Append("'").Append(msFunction.functionPath).Append("',");
                strSql.Append("'").Append(msFunction.functionName).Append("',");
                strSql.Append("'").Append(msFunction.functionDesc).Append("',");
                strSql.Append("'").Append(msFunction.productLine).Append("',");
                strSql.Append("'").Append(msFunction.valideFlag).Append("',");
                strSql.Append("'").Append(msFunction.sequence).Append("',");
                // New rows always start with ORG_D1_90 '0', the value every reader treats as not
                // deleted.
                strSql.Append("'0',");
                strSql.Append("'").Append(msFunction.remark1).Append("',");
                strSql.Append("'").Append(msFunction.remark2).Append("',");
                strSql.Append("'").Append(msFunction.categoryCode1).Append("',");
                strSql.Append("'").Append(msFunction.categoryCode2).Append("',");
                strSql.Append(sysField[1]).Append(")");
                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    msResult.resultNum = maxId.ToString();
                    msResult.resultMsg = "保存成功！";
                    // getAllUpFunctionId runs after the insert, so the new row's own code is found
                    // and its id is included last.
                    string funAllIds = this.getAllUpFunctionId(maxId.ToString());
                    //baseMeno1保存的为所有上级关联Id
                    msResult.baseMeno1 = funAllIds;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 更新 功能维护 插入
        /// </summary>
        /// <param name="msFunction">功能维护实体msFunction</param>
        /// <returns>功能维护更新实体msResult</returns>
        private MsResult updateFunction(MsFunction msFunction)
        {
            // Updates a function. When its parent changed, it first computes a new layer code
            // under the new parent and queues UPDATEs that rewrite every descendant's code prefix,
            // then queues the row's own UPDATE, and sends the whole list in one ExecuteNonQuery
            // call.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            List<string> cmdTextList = new List<string>();
            try
            {
                string newFunLayerCode = string.Empty;
                // isAlterUpFunction compares the stored code with the parent code held in
                // upFunctionId; only a change triggers renumbering.
                bool isUpdUp=isAlterUpFunction(msFunction.functionId, msFunction.upFunctionId);
                if (isUpdUp)
                {
                    //先更新成新功能ID,并层层往下递归
                    if (string.IsNullOrEmpty(msFunction.upFunctionId))
                    {
                        // A move to the top level gets the next free six-digit code.
                        newFunLayerCode = getStairFunctionCode();
                    }
                    else
                    {
                        newFunLayerCode = getSubFunctionCode(msFunction.upFunctionId);
                    }
                    //在写到递归更新子菜单功能编码
                    UpdateSubFun(ref cmdTextList, msFunction.functionId, newFunLayerCode);
                }

                strSql.Append("update ORG_D1 set ");
                // The layer column is written only when renumbering happened; otherwise the row
                // keeps its code.
                if (!string.IsNullOrEmpty(newFunLayerCode))
                {
                    strSql.Append("ORG_D1_20='" + newFunLayerCode + "',");
                }
                strSql.Append("ORG_D1_30='" + msFunction.functionPath + "',");
                strSql.Append("ORG_D1_40='" + msFunction.functionName + "',");
                strSql.Append("ORG_D1_50='" + msFunction.functionDesc + "',");
                strSql.Append("ORG_D1_60='" + msFunction.productLine + "',");
                strSql.Append("ORG_D1_70='" + msFunction.valideFlag + "',");
                strSql.Append("ORG_D1_80='" + msFunction.sequence + "',");
                strSql.Append("ORG_D1_100='" + msFunction.remark1 + "',");
                strSql.Append("ORG_D1_110='" + msFunction.remark2 + "',");
                strSql.Append("ORG_D1_120='" + msFunction.categoryCode1 + "',");
                strSql.Append("ORG_D1_130='" + msFunction.categoryCode2 + "' ");
                strSql.Append(" where ORG_D1_10=" + msFunction.functionId);

                cmdTextList.Add(strSql.ToString());
                //执行更新语句
                int result = DataAccessor.ExecuteNonQuery(cmdTextList);
                cmdTextList = null;
                strSql = null;

                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                    // Ancestor ids are read after the update, so they follow the new parent.
                    string funAllIds = this.getAllUpFunctionId(msFunction.functionId);
                    //baseMeno1保存的为所有上级关联Id
                    msResult.baseMeno1 = funAllIds;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 将文本中的单引号转义为两个单引号
        /// </summary>
        /// <param name="text">文本</param>
        /// <returns>转义后的文本</returns>
        private static string escapeSqlText(string text)
        {
            // Doubling each single quote keeps the text inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null passes through as null.
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// 递归仅仅更改子功能的ORG_D1_20编码
        /// </summary>
        /// <param name="lstCmdText">生成更新SQL语句的语句集</param>
        /// <param name="oldFunId">原功能Id</param>
        /// <param name="newFunCode">新功能编码</param>
        private void UpdateSubFun(ref List<string> lstCmdText, string oldFunId, string newFunCode)
        {
            // Queues one UPDATE per descendant of oldFunId that swaps its old prefix for
            // newFunCode. The function's own code is a prefix of all the others, so it sorts first
            // and gives the old prefix length; that row is skipped. E.g. old 000002, new
            // 000005000003: child 000002000001 becomes 000005000003000001.
            if (string.IsNullOrEmpty(oldFunId))
            {
                return;
            }
            string sqlStr = " select org_d1_10,org_d1_20 from org_d1 where org_d1_20 like (select org_d1_20 from org_d1 where org_d1_10=" + oldFunId + ")+'%'  order by org_d1_20 ";
            DataSet ds = DataAccessor.ExecuteDataSet(sqlStr);
            if (ds != null && ds.Tables.Count > 0)
            {
                string cmdText = string.Empty;
                string newLayerCode = string.Empty;

                string oldFunCode = ds.Tables[0].Rows[0]["org_d1_20"].ToString();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The function's own row is left for updateFunction's main UPDATE, which
                    // writes its new code.
                    if (oldFunId != dr["org_d1_10"].ToString())
                    {
                        // Only the old prefix is replaced; the rest of the code, which encodes the
                        // path below the function, is kept.
                        newLayerCode = newFunCode + dr["org_d1_20"].ToString().Substring(oldFunCode.Length);
                        cmdText = "update org_d1 set org_d1_20='" + newLayerCode + "' where org_d1_10=" + dr["org_d1_10"].ToString();
                        lstCmdText.Add(cmdText);
                    }
                }
            }
        }

        /// <summary>
        /// 根据功能ID得到它所有上级Id的组合,中间用逗号隔开
        /// </summary>
        /// <param name="funId">上级功能样本ID</param>
        /// <returns>所有上级功能ID</returns>
        private string getAllUpFunctionId(string funId)
        {
            // Returns the ids of the function and all its ancestors, root first, as "a,b,c". One
            // batch runs two SELECTs: the function's layer code, then all active functions. E.g.
            // code 000002000005 gives the id of 000002, then of 000002000005. Failures are
            // swallowed and give an empty string.
            string returnValue = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(funId))
                {
                    string cmdText = " SELECT ORG_D1_20 from ORG_D1 where ORG_D1_10=" + funId
                        + " SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName"
                        + "  FROM ORG_D1 WHERE ORG_D1_90 = 0  ORDER BY ORG_D1_30,ORG_D1_80 ";
                    DataSet ds = DataAccessor.ExecuteDataSet(cmdText);
                    DataTable dt = new DataTable();
                    string upFunCode = string.Empty;
                    // Both result tables are needed; otherwise dt stays an empty table without
                    // columns and the lookup yields nothing.
                    if (ds != null && ds.Tables.Count == 2)
                    {
                        if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                        {
                            upFunCode = ds.Tables[0].Rows[0]["ORG_D1_20"].ToString();
                        }
                        dt = ds.Tables[1];
                    }
                    StringBuilder sb = new StringBuilder();
                    // j walks the prefix lengths 6, 12, ... up to the full code length, so the
                    // function itself is included.
                    for (int i = upFunCode.Length, j = 6; j <= i; j += 6)
                    {
                        string layerCode = upFunCode.Substring(0, j);
                        // A prefix with no active row, e.g. a soft-deleted ancestor, is skipped
                        // and leaves a gap in the list.
                        DataRow[] drs = dt.Select(" functionLayer ='" + layerCode + "'");
                        if (drs != null && drs.Length > 0)
                        {
                            sb.Append(drs[0]["functionId"]).Append(",");
                        }
                    }
                    if (!string.IsNullOrEmpty(sb.ToString()))
                    {
                        returnValue = sb.ToString().TrimEnd(',');
                    }
                }
            }
            catch
            { 
            }
            return returnValue;
        }

        /// <summary>
        /// 判断菜单的父菜单是否调整,true为调整，false为不调整
        /// </summary>
        /// <param name="sFunctionId">菜单ID</param>
        /// <param name="sUpFunctionCode">父菜单编码</param>
        /// <returns>bool值</returns>
        private bool isAlterUpFunction(string sFunctionId, string sUpFunctionCode)
        {
            // Decides whether the parent changed by comparing codes, not ids. With no parent
            // given, the function moved only if its code is longer than six characters; with a
            // parent given, a top-level function always moved, and a deeper one moved when its
            // code minus the last six characters differs from sUpFunctionCode. E.g. code
            // 000002000005 with parent 000002 is false, with 000003 true.
            bool result = false;

            string curFunCode = getFunctionCodeById(sFunctionId);
            int level = 6;
            string upCodeOrSelf = string.Empty;
            string curCodeOrSelf = string.Empty;

            //为顶层菜单时
            if (string.IsNullOrEmpty(sUpFunctionCode))
            {
                //并且为最顶层
                if (curFunCode.Length == level)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                //为顶层菜单
                if (curFunCode.Length == level)
                {
                    result = true;
                }
                else
                {
                    upCodeOrSelf = sUpFunctionCode;
                    // The current parent code is the stored code without its last six characters.
                    curCodeOrSelf = curFunCode.Substring(0, curFunCode.Length - level);
                    if (curCodeOrSelf == upCodeOrSelf)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据功能ID得到功能编号
        /// <remarks>
        /// <para>【参数】菜单ID</para> 
        /// <para>【返回】菜单编码</para>
        /// </remarks>
        /// </summary>
        /// <param name="sFunctionId">菜单ID</param>
        /// <returns>菜单编码</returns>
        private string getFunctionLayCodeById(string sFunctionId)
        {
            // Returns the layer code of the given id, quoted in the query, or an empty string;
            // with several rows the last read wins.
            string returnValue = string.Empty;
            if (string.IsNullOrEmpty(sFunctionId)) return string.Empty;

            string cmdText = "SELECT ORG_D1_20 AS LAYCODE FROM ORG_D1 WHERE ORG_D1_10='"
            + sFunctionId + "'";
            using (IDataReader orderReader = DataAccessor.ExecuteReader(cmdText))
            {
                while (orderReader.Read())
                {
                    returnValue = orderReader["LAYCODE"].ToString();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 取得一级菜单的菜单编码
        /// <remarks>
        /// <para>【参数】无参数</para> 
        /// <para>【返回】功能模块功能编码</para>
        /// </remarks> 
        /// </summary>
        /// <returns>功能模块功能编码</returns>
        private string getStairFunctionCode()
        {
            // Next top-level code: takes the highest six-character code, soft-deleted rows
            // included since ORG_D1_90 is not filtered, strips leading zeros, adds one and pads to
            // six digits. E.g. 000012 gives 000013; no rows or 000000 give 000001.
            string functionCode = string.Empty;
            long nextFunctionCode = 1;
            //取得最大的一级菜单的功能编码
            string cmdText = "SELECT ORG_D1_20 AS FUNCTIONCODE FROM ORG_D1 WHERE LEN(ORG_D1_20)=6 ORDER BY ORG_D1_20 DESC";
            DataSet dsResults = DataAccessor.ExecuteDataSet(cmdText.ToString());
            if (dsResults != null && dsResults.Tables[0].Rows.Count > 0)
            {
                string maxFunctionCode = dsResults.Tables[0].Rows[0]["FUNCTIONCODE"].ToString();
                for (int i = 0; i < maxFunctionCode.Length; i++)
                {
                    string digit = maxFunctionCode.Substring(i, 1);
                    if (digit != "0")
                    {
                        string serial = maxFunctionCode.Substring(i);
                        // The substring from the first non-zero digit is parsed, so 000120 becomes
                        // 120 and the next code is 000121.
                        nextFunctionCode = Convert.ToInt64(serial) + 1;
                        functionCode = string.Format("{0:000000}", nextFunctionCode);
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(functionCode))
            {
                // Reached when there are no top-level rows or the highest code is all zeros;
                // nextFunctionCode is still 1.
                functionCode = string.Format("{0:000000}", nextFunctionCode);
            }
            return functionCode;
        }

        /// <summary>
        /// 取得下级菜单的菜单编码
        /// <remarks>
        /// <para>【参数】上级菜单编码</para> 
        /// <para>【返回】功能模块功能编码</para>
        /// </remarks> 
        /// </summary>
        /// <param name="sCurUpFunctionCode">上级菜单编码</param>
        /// <returns>下级菜单编码</returns>
        private string getSubFunctionCode(string sCurUpFunctionCode)
        {
            // Next child code: among codes starting with the parent and exactly six characters
            // longer, the highest one's last six digits plus one, padded to six, are appended to
            // the parent. E.g. parent 000003 with highest child 000003000007 gives 000003000008;
            // with no children, 000003000001. Soft-deleted children count too.
            string functionCode = string.Empty;
            long msgId = 1;
            int upLength = sCurUpFunctionCode.Length;
            int queryLength = upLength + 6;
            string maxFunctionCode = string.Empty;

            //取得下级菜单的功能编码
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ORG_D1_20 AS FUNCTIONCODE FROM ORG_D1 WHERE ORG_D1_20 LIKE '").Append(sCurUpFunctionCode);
            strSql.Append("%' AND LEN(ORG_D1_20) =");
            strSql.Append(queryLength).Append(" ORDER BY ORG_D1_20 DESC");
            DataSet dsResults = DataAccessor.ExecuteDataSet(strSql.ToString());
            if (dsResults != null && dsResults.Tables.Count > 0)
            {
                if (dsResults.Tables[0].Rows.Count > 0)
                {
                    maxFunctionCode = dsResults.Tables[0].Rows[0]["FUNCTIONCODE"].ToString();
                    // The six digits after the parent prefix are the child's serial number.
                    msgId = Convert.ToInt64(maxFunctionCode.Substring(upLength, 6));
                    functionCode = string.Format("{0:000000}", (msgId + 1));
                }
                else
                {
                    functionCode = string.Format("{0:000000}", msgId);
                }
            }
            functionCode = sCurUpFunctionCode + functionCode;
            return functionCode;
        }

        /// <summary>
        /// 根据功能ID取得功能编号
        /// </summary>
        /// <param name="filterId">功能ID</param>
        /// <returns>功能编码</returns>
        private string getFunctionCodeById(string filterId)
        {
            // Same lookup as getFunctionLayCodeById with the id unquoted; an empty id returns an
            // empty string without a query.
            string returnValue = string.Empty;
            if (!string.IsNullOrEmpty(filterId))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT ORG_D1_20 AS FUNCTIONCODE FROM ORG_D1 WHERE ORG_D1_10=").Append(filterId);
                using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (orderReader.Read())
                    {
                        returnValue = orderReader["FUNCTIONCODE"].ToString();
                    }
                }
            }
            return returnValue;
        }
        #endregion

        #region 保存 操作按钮维护

        /// <summary>
        /// 保存 操作按钮维护
        /// </summary>
        /// <param name="msOperate">操作按钮维护实体msOperate</param>
        /// <returns>操作按钮维护实体msResult</returns>
        public MsResult SaveOperate(MsOperate msOperate)
        {
            // An empty operateId inserts a new button definition; otherwise the existing one is
            // updated.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(msOperate.operateId))
            {
                msResult = addOperate(msOperate);
            }
            else
            {
                msResult = updateOperate(msOperate);
            }
            return msResult;
        }
        #endregion

        #region 取得操作按钮维护 by id

        /// <summary>
        /// 取得操作按钮维护 by id
        /// </summary>
        /// <param name="operateId">操作按钮ID</param>
        /// <returns>操作按钮类集</returns>
        public MsOperate GetMsOperateById(string operateId)
        {
            // The INNER JOIN to ORG_D1 means a button whose function row is missing is not found
            // and a blank MsOperate comes back. An empty id returns blank at once.
            MsOperate msOperate = new MsOperate();
            if (string.IsNullOrEmpty(operateId)) return msOperate;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ORG_D2.*,B2.BAS_A1_40 as valideFlagName, ");
            strSql.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2,D.ORG_D1_40 as functionName ");
            strSql.Append(" FROM ORG_D2 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_D2_30 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_D2_50 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_D2_90 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_D2_100 = B4.BAS_A1_30 ");
            strSql.Append(" INNER JOIN ORG_D1 D ON ORG_D2_20 = D.ORG_D1_10 ");
            strSql.Append(" WHERE ORG_D2_10=").Append(operateId);
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msOperate.operateId = orderReader["ORG_D2_10"].ToString();
                    msOperate.functionId = orderReader["ORG_D2_20"].ToString();
                    msOperate.functionName = orderReader["functionName"].ToString();
                    msOperate.operateType = orderReader["ORG_D2_30"].ToString();
                    msOperate.operateName = orderReader["ORG_D2_40"].ToString();
                    msOperate.valideFlag = orderReader["ORG_D2_50"].ToString();
                    msOperate.valideFlagName = orderReader["valideFlagName"].ToString();
                    msOperate.sequence = orderReader["ORG_D2_60"].ToString();
                    msOperate.remark1 = orderReader["ORG_D2_70"].ToString();
                    msOperate.remark2 = orderReader["ORG_D2_80"].ToString();
                    msOperate.categoryCode1 = orderReader["ORG_D2_90"].ToString();
                    msOperate.categoryCode2 = orderReader["ORG_D2_100"].ToString();
                    msOperate.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msOperate.categoryCodeName2 = orderReader["categoryName2"].ToString();
                }
            }
            return msOperate;
        }
        #endregion

        #region 检查是否存在操作按钮名称
        /// <summary>
        /// 检查是否存在操作按钮名称
        /// </summary>
        /// <param name="operateId">操作按钮ID</param>
        /// <param name="functionId">功能ID</param>
        /// <param name="sOPerateName">操作按钮名</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns></returns>
        public bool CheckOperateNameExist(string operateId, string functionId, string sOPerateName, string sOrganId)
        {
            // Scans the function's buttons, excluding operateId when editing, and compares trimmed
            // ORG_D2_30 values, the column the readers map to operateType, with sOPerateName. An
            // empty functionId returns false without a query.
            bool result = false;
            if (string.IsNullOrEmpty(functionId)) return result;
            string sqlString = string.Empty;
            if (string.IsNullOrEmpty(operateId))
            {
                sqlString = "select ORG_D2_30 from ORG_D2 where ORG_D2_20 = " + functionId;
            }
            else
            {
                sqlString = "select ORG_D2_30 from ORG_D2 where ORG_D2_10 <> " + operateId + " and ORG_D2_20 = " + functionId;
            }

            using (IDataReader orderReader = DataAccessor.ExecuteReader(sqlString))
            {
                while (orderReader.Read())
                {
                    string sOperateName_T = orderReader["ORG_D2_30"].ToString();
                    if (sOPerateName.Trim().Equals(sOperateName_T.Trim()))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        #endregion

        #region 删除 操作按钮维护

        /// <summary>
        /// 删除 操作按钮维护
        /// </summary>
        /// <param name="operateId">操作按钮ID</param>
        /// <returns>操作按钮维护删除model</returns>
        public MsResult DeleteOperate(string operateId)
        {
            // Deletes button rows outright, unlike functions which are only flagged. operateId is
            // spliced into IN (...), so a comma list such as "3,4" removes several. Grants in
            // ORG_C4, ORG_D4 and PUR_R4 pointing at the removed ids are not touched here.
            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(operateId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                string cmdText = "DELETE FROM ORG_D2 WHERE ORG_D2_10 IN (" + operateId + ")";
                int result = DataAccessor.ExecuteNonQuery(cmdText);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion

        #region 列表展现 操作按钮维护（by菜单ID） 取得操作按钮List
        /// <summary>
        /// 列表展现 操作按钮维护（by菜单ID） 取得操作按钮List
        /// </summary>
        /// <param name="functionId">功能ID</param>
        /// <returns>返回一个操作按钮LIST</returns>
        public List<MsOperate> GetMsOperateListByFunId(string functionId)
        {
            // Lists a function's buttons in ORG_D2_60 order with display names, regardless of
            // their ORG_D2_50 flag.
            List<MsOperate> lstOperates = new List<MsOperate>();

            if (string.IsNullOrEmpty(functionId)) return lstOperates;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ORG_D2.*,B2.BAS_A1_40 as valideFlagName, ");
            strSql.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2,D.ORG_D1_40 as functionName ");
            strSql.Append(" FROM ORG_D2 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_D2_50 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_D2_90 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_D2_100 = B4.BAS_A1_30 ");
            strSql.Append(" INNER JOIN ORG_D1 D ON ORG_D2_20 = D.ORG_D1_10 ");
            strSql.Append(" WHERE ORG_D2_20=").Append(functionId);
            strSql.Append(" ORDER BY ORG_D2_60 ");
            MsOperate msOperate = null;
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msOperate = new MsOperate();
                    msOperate.operateId = orderReader["ORG_D2_10"].ToString();
                    msOperate.functionId = orderReader["ORG_D2_20"].ToString();
                    msOperate.functionName = orderReader["functionName"].ToString();
                    msOperate.operateType = orderReader["ORG_D2_30"].ToString();
                    msOperate.operateName = orderReader["ORG_D2_40"].ToString();
                    msOperate.valideFlag = orderReader["ORG_D2_50"].ToString();
                    msOperate.valideFlagName = orderReader["valideFlagName"].ToString();
                    msOperate.sequence = orderReader["ORG_D2_60"].ToString();
                    msOperate.remark1 = orderReader["ORG_D2_70"].ToString();
                    msOperate.remark2 = orderReader["ORG_D2_80"].ToString();
                    msOperate.categoryCode1 = orderReader["ORG_D2_90"].ToString();
                    msOperate.categoryCode2 = orderReader["ORG_D2_100"].ToString();
                    msOperate.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msOperate.categoryCodeName2 = orderReader["categoryName2"].ToString();

                    lstOperates.Add(msOperate);
                }
            }

            return lstOperates;
        }
        #endregion

        #region 列表展现 操作按钮维护（by菜单ID） 取得操作按钮List
        /// <summary>
        /// 列表展现 操作按钮维护（by菜单ID） 取得操作按钮List
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <returns>返回一个操作按钮LIST</returns>
        public List<MsOperate> GetAllMsOperateList(string menuId)
        {
            // Resolves the menu to its function through PUR_B1_150 and lists only buttons whose
            // ORG_D2_50 is 051001, in ORG_D2_60 order; only id, type and name are filled.
            List<MsOperate> lstOperates = new List<MsOperate>();

            if (string.IsNullOrEmpty(menuId)) return lstOperates;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ORG_D2_10,ORG_D2_30,ORG_D2_40 FROM ORG_D2 ");
            strSql.Append(" WHERE ORG_D2_50='051001' AND ORG_D2_20 IN  ");
            strSql.Append(" (SELECT PUR_B1_150 FROM PUR_B1 WHERE PUR_B1_10=").Append(menuId).Append(") ");
            strSql.Append(" ORDER BY ORG_D2_60 ");

            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                MsOperate msOperate = null;
                while (orderReader.Read())
                {
                    msOperate = new MsOperate();
                    msOperate.operateId = orderReader["ORG_D2_10"].ToString();
                    msOperate.operateType = orderReader["ORG_D2_30"].ToString();
                    msOperate.operateName = orderReader["ORG_D2_40"].ToString();
                    lstOperates.Add(msOperate);
                }
            }
            return lstOperates;
        }

        #endregion

        #region 添加 操作按钮维护

        /// <summary>
        /// 添加 操作按钮维护
        /// </summary>
        /// <param name="msOperate">操作按钮维护实体msOperate</param>
        /// <returns>操作按钮维护实体msResult</returns>
        private MsResult addOperate(MsOperate msOperate)
        {
            // Inserts a button with a key from GetMaxId; unlike the function and data-right
            // inserts, it writes no system fields from GetSysFieldSQL.
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();

                int maxId = DataUtils.GetMaxId("ORG_D2", "ORG_D2_10");

                strSql.Append("INSERT INTO ORG_D2(");
                strSql.Append(" ORG_D2_10,ORG_D2_20,ORG_D2_30,ORG_D2_40,ORG_D2_50,ORG_D2_60, ");
                strSql.Append(" ORG_D2_70,ORG_D2_80,ORG_D2_90,ORG_D2_100) ");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(maxId).Append("',");
                strSql.Append("'").Append(msOperate.functionId).Append("',");
                strSql.Append("'").Append(msOperate.operateType).Append("',");
                strSql.Append("'").Append(msOperate.operateName).Append("',");
                strSql.Append("'").Append(msOperate.valideFlag).Append("',");
                strSql.Append("'").Append(msOperate.sequence).Append("',");
                strSql.Append("'").Append(msOperate.remark1).Append("',");
                strSql.Append("'").Append(msOperate.remark2).Append("',");
                strSql.Append("'").Append(msOperate.categoryCode1).Append("',");
                strSql.Append("'").Append(msOperate.categoryCode2).Append("')");

                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    msResult.resultNum = maxId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        #endregion

        #region 更新 操作按钮维护

        /// <summary>
        /// 更新 操作按钮维护
        /// </summary>
        /// <param name="msOperate">操作按钮维护实体msOperate</param>
        /// <returns>操作按钮维护实体msResult</returns>
        private MsResult updateOperate(MsOperate msOperate)
        {
            // The WHERE also requires ORG_D2_20 to equal functionId, so a button cannot be moved
            // to another function this way; a mismatch updates nothing and returns -1.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" update ORG_D2 set ");
                strSql.Append(" ORG_D2_30='").Append(msOperate.operateType).Append("',");
                strSql.Append(" ORG_D2_40='").Append(msOperate.operateName).Append("',");
                strSql.Append(" ORG_D2_50='").Append(msOperate.valideFlag).Append("',");
                strSql.Append(" ORG_D2_60='").Append(msOperate.sequence).Append("',");
                strSql.Append(" ORG_D2_70='").Append(msOperate.remark1).Append("',");
                strSql.Append(" ORG_D2_80='").Append(msOperate.remark2).Append("',");
                strSql.Append(" ORG_D2_90='").Append(msOperate.categoryCode1).Append("',");
                strSql.Append(" ORG_D2_100='").Append(msOperate.categoryCode2).Append("' ");
                strSql.Append(" where ORG_D2_10=").Append(msOperate.operateId);
                strSql.Append(" and ORG_D2_20=").Append(msOperate.functionId);

                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    msResult.resultNum = msOperate.operateId;
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        #endregion

        #region 权限管理维护 数据权限

        #region 保存 数据权限
        /// <summary>
        /// 保存 数据权限
        /// </summary>
        /// <param name="msDataRight">数据权限实体msDataRight</param>
        /// <returns>数据权限实体msResult</returns>
        public MsResult SaveDataRight(MsDataRight msDataRight)
        {
            // An empty dataRightId inserts a new data-right definition; otherwise the existing row
            // is updated.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(msDataRight.dataRightId))
            {
                msResult = addDataRight(msDataRight);
            }
            else
            {
                msResult = updateDataRight(msDataRight);
            }
            return msResult;
        }
        #endregion

        #region 取得数据权限 by id
        /// <summary>
        /// 取得数据权限 by id
        /// </summary>
        /// <param name="dataRightId">权限ID</param>
        /// <returns>数据权限类集get(id)</returns>
        public MsDataRight GetMsDataRightById(string dataRightId)
        {
            // Fields that getRightInfoByCombinateId relies on: ORG_C5_40 (rightResult) is the SQL
            // template with PARAM1, ORG_C5_20 the right code, ORG_C5_30 the range type, ORG_C5_70
            // the valid flag and ORG_C5_80 the order in which rules are combined.
            MsDataRight msDataRight = new MsDataRight();
            if (string.IsNullOrEmpty(dataRightId)) return msDataRight;

            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ORG_C5.*,B1.BAS_A1_40 as dataRightCodeName,B2.BAS_A1_40 as dataRightTypeName, ");
            strSql.Append(" B3.BAS_A1_40 as productLineName,B4.BAS_A1_40 as valideFlagName,");
            strSql.Append(" B5.BAS_A1_40 as categoryName1,B6.BAS_A1_40 as categoryName2 ");
            strSql.Append(" FROM ORG_C5 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C5_20 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C5_30 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C5_60 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C5_70 = B4.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B5 ON ORG_C5_110 = B5.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B6 ON ORG_C5_120 = B6.BAS_A1_30 ");
            strSql.Append(" WHERE ORG_C5_10=").Append(dataRightId);
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msDataRight.dataRightId = orderReader["ORG_C5_10"].ToString();
                    msDataRight.dataRightCode = orderReader["ORG_C5_20"].ToString();
                    msDataRight.dataRightCodeName = orderReader["dataRightCodeName"].ToString();
                    msDataRight.dataRightType = orderReader["ORG_C5_30"].ToString();
                    msDataRight.dataRightTypeName = orderReader["dataRightTypeName"].ToString();
                    msDataRight.rightResult = orderReader["ORG_C5_40"].ToString();
                    msDataRight.selectRightPage = orderReader["ORG_C5_50"].ToString();
                    msDataRight.productLine = orderReader["ORG_C5_60"].ToString();
                    msDataRight.productLineName = orderReader["productLineName"].ToString();
                    msDataRight.valideFlag = orderReader["ORG_C5_70"].ToString();
                    msDataRight.valideFlagName = orderReader["valideFlagName"].ToString();
                    msDataRight.sequence = orderReader["ORG_C5_80"].ToString();
                    msDataRight.remark1 = orderReader["ORG_C5_90"].ToString();
                    msDataRight.remark2 = orderReader["ORG_C5_100"].ToString();
                    msDataRight.categoryCode1 = orderReader["ORG_C5_110"].ToString();
                    msDataRight.categoryCode2 = orderReader["ORG_C5_120"].ToString();
                    msDataRight.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msDataRight.categoryCodeName2 = orderReader["categoryName2"].ToString();
                }
            }

            return msDataRight;
        }
        #endregion

        #region 删除 数据权限
        /// <summary>
        /// 删除 数据权限
        /// </summary>
        /// <param name="dataRightId">权限ID</param>
        /// <returns>数据权限维护删除model</returns>
        public MsResult DeleteDataRight(string dataRightId)
        {
            // Deletes definitions outright through an IN list, so "5,6" removes two. Selection
            // rows in ORG_C2 that reference them stay and drop out of getRightInfoByCombinateId
            // through its inner join.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(dataRightId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                string cmdText = "DELETE FROM ORG_C5 WHERE ORG_C5_10 IN (" + dataRightId + ")";
                int result = DataAccessor.ExecuteNonQuery(cmdText);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion

        #region 列表展现 数据权限（by菜单ID）
        /// <summary>
        /// 列表展现 数据权限（by菜单ID）
        /// </summary>
        /// <param name="productLine">产品线</param>
        /// <returns>返回一个菜单维护LIST</returns>
        public List<MsDataRight> GetMsDataRightListByProdId(string productLine)
        {
            // Lists the definitions of one product line in ORG_C5_80 order, the same order used
            // when combining rules.
            List<MsDataRight> lstDataRights = new List<MsDataRight>();

            if (string.IsNullOrEmpty(productLine)) return lstDataRights;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ORG_C5.*,B1.BAS_A1_40 as dataRightCodeName,B2.BAS_A1_40 as dataRightTypeName, ");
            strSql.Append(" B3.BAS_A1_40 as productLineName,B4.BAS_A1_40 as valideFlagName,");
            strSql.Append(" B5.BAS_A1_40 as categoryName1,B6.BAS_A1_40 as categoryName2 ");
            strSql.Append(" FROM ORG_C5 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C5_20 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C5_30 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C5_60 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C5_70 = B4.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B5 ON ORG_C5_110 = B5.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B6 ON ORG_C5_120 = B6.BAS_A1_30 ");
            strSql.Append(" WHERE ORG_C5_60='").Append(productLine).Append("'");
            strSql.Append(" ORDER BY ORG_C5_80 ");

            MsDataRight msDataRight = null;
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msDataRight = new MsDataRight();
                    msDataRight.dataRightId = orderReader["ORG_C5_10"].ToString();
                    msDataRight.dataRightCode = orderReader["ORG_C5_20"].ToString();
                    msDataRight.dataRightCodeName = orderReader["dataRightCodeName"].ToString();
                    msDataRight.dataRightType = orderReader["ORG_C5_30"].ToString();
                    msDataRight.dataRightTypeName = orderReader["dataRightTypeName"].ToString();
                    msDataRight.rightResult = orderReader["ORG_C5_40"].ToString();
                    msDataRight.selectRightPage = orderReader["ORG_C5_50"].ToString();
                    msDataRight.productLine = orderReader["ORG_C5_60"].ToString();
                    msDataRight.productLineName = orderReader["productLineName"].ToString();
                    msDataRight.valideFlag = orderReader["ORG_C5_70"].ToString();
                    msDataRight.valideFlagName = orderReader["valideFlagName"].ToString();
                    msDataRight.sequence = orderReader["ORG_C5_80"].ToString();
                    msDataRight.remark1 = orderReader["ORG_C5_90"].ToString();
                    msDataRight.remark2 = orderReader["ORG_C5_100"].ToString();
                    msDataRight.categoryCode1 = orderReader["ORG_C5_110"].ToString();
                    msDataRight.categoryCode2 = orderReader["ORG_C5_120"].ToString();
                    msDataRight.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msDataRight.categoryCodeName2 = orderReader["categoryName2"].ToString();

                    lstDataRights.Add(msDataRight);
                }
            }

            return lstDataRights;
        }
        #endregion

        #region 添加 数据权限
        /// <summary>
        /// 添加 数据权限
        /// </summary>
        /// <param name="msDataRight">数据权限实体msDataRight</param>
        /// <returns>数据权限实体msResult</returns>
        private MsResult addDataRight(MsDataRight msDataRight)
        {
            // Inserts a definition with a key from GetMaxId and system fields from GetSysFieldSQL.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                string[] sysField = SessionExt.GetSysFieldSQL("ORG_C5");
                int maxId = DataUtils.GetMaxId("ORG_C5", "ORG_C5_10");

                strSql.Append("INSERT INTO ORG_C5(");
                strSql.Append(" ORG_C5_10,ORG_C5_20,ORG_C5_30,ORG_C5_40,ORG_C5_50,ORG_C5_60, ");
                strSql.Append(" ORG_C5_70,ORG_C5_80,ORG_C5_90,ORG_C5_100,ORG_C5_110,ORG_C5_120, ");
                strSql.Append(sysField[0]).Append(" )");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(maxId).Append("',");
                strSql.Append("'").Append(msDataRight.dataRightCode).Append("',");
                strSql.Append("'").Append(msDataRight.dataRightType).Append("',");
                // rightResult and selectRightPage hold SQL text that may contain quotes, so their
                // quotes are doubled; both must be non-null, or Replace throws and the catch
                // reports -990.
                strSql.Append("'").Append(msDataRight.rightResult.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msDataRight.selectRightPage.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msDataRight.productLine).Append("',");
                strSql.Append("'").Append(msDataRight.valideFlag).Append("',");
                strSql.Append("'").Append(msDataRight.sequence).Append("',");
                strSql.Append("'").Append(msDataRight.remark1).Append("',");
                strSql.Append("'").Append(msDataRight.remark2).Append("',");
                strSql.Append("'").Append(msDataRight.categoryCode1).Append("',");
                strSql.Append("'").Append(msDataRight.categoryCode2).Append("',");
                strSql.Append(sysField[1]).Append(")");
                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    msResult.resultNum = maxId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion

        #region 更新 数据权限
        /// <summary>
        /// 更新 数据权限
        /// </summary>
        /// <param name="msDataRight">数据权限实体msDataRight</param>
        /// <returns>数据权限实体msResult</returns>
        private MsResult updateDataRight(MsDataRight msDataRight)
        {
            // Rewrites every column except the key; the two SQL-text fields are escaped as in the
            // insert.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" update ORG_C5 set ");
                strSql.Append(" ORG_C5_20='").Append(msDataRight.dataRightCode).Append("',");
                strSql.Append(" ORG_C5_30='").Append(msDataRight.dataRightType).Append("',");
                strSql.Append(" ORG_C5_40='").Append(msDataRight.rightResult.Replace("'", "''")).Append("',");
                strSql.Append(" ORG_C5_50='").Append(msDataRight.selectRightPage.Replace("'", "''")).Append("',");
                strSql.Append(" ORG_C5_60='").Append(msDataRight.productLine).Append("',");
                strSql.Append(" ORG_C5_70='").Append(msDataRight.valideFlag).Append("',");
                strSql.Append(" ORG_C5_80='").Append(msDataRight.sequence).Append("',");
                strSql.Append(" ORG_C5_90='").Append(msDataRight.remark1).Append("',");
                strSql.Append(" ORG_C5_100='").Append(msDataRight.remark2).Append("',");
                strSql.Append(" ORG_C5_110='").Append(msDataRight.categoryCode1).Append("',");
                strSql.Append(" ORG_C5_120='").Append(msDataRight.categoryCode2).Append("' ");
                strSql.Append(" where ORG_C5_10=").Append(msDataRight.dataRightId);
                // The WHERE also requires the product line to match, so the product line cannot be
                // changed through this update; a different value updates nothing and returns -1.
                strSql.Append(" and ORG_C5_60='").Append(msDataRight.productLine).Append("'");

                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    msResult.resultNum = msDataRight.dataRightId;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion
        #endregion

        #region 权限管理维护 组合权限

        #region 保存 组合权限
        /// <summary>
        /// 保存 组合权限
        /// </summary>
        /// <param name="msCombinationRight">组合权限实体msCombinationRight</param>
        /// <returns>组合权限实体msResult</returns>
        public MsResult SaveCombinationRight(MsCombinationRight msCombinationRight)
        {
            // An empty combinationRightId inserts a new combination; otherwise the existing one is
            // updated.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(msCombinationRight.combinationRightId))
            {
                msResult = addCombinationRight(msCombinationRight);
            }
            else
            {
                msResult = updateCombinationRight(msCombinationRight);
            }
            return msResult;
        }
        #endregion

        #region 取得组合权限 by id
        
        /// <summary>
        /// 取得组合权限 by id
        /// </summary>
        /// <param name="combinationRightId">权限ID</param>
        /// <returns>组合权限类集get(id)</returns>
        public MsCombinationRight GetMsCombinationRightById(string combinationRightId)
        {
            // Reads one ORG_C1 combination with display names; an empty or unknown id returns a
            // blank object.
            MsCombinationRight msCombinationRight = new MsCombinationRight();
            if (string.IsNullOrEmpty(combinationRightId)) return msCombinationRight;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ORG_C1.*,B1.BAS_A1_40 as rightLayerCodeName,B2.BAS_A1_40 as productLineName, ");
            strSql.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 ");
            strSql.Append(" FROM ORG_C1 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C1_20 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C1_30 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C1_50 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C1_60 = B4.BAS_A1_30 ");
            strSql.Append(" WHERE ORG_C1_10=").Append(combinationRightId);
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msCombinationRight.combinationRightId = orderReader["ORG_C1_10"].ToString();
                    msCombinationRight.combinationRightName = orderReader["ORG_C1_20"].ToString();
                    msCombinationRight.rightLayerCode = orderReader["ORG_C1_30"].ToString();
                    msCombinationRight.rightLayerCodeName = orderReader["rightLayerCodeName"].ToString();
                    msCombinationRight.productLine = orderReader["ORG_C1_40"].ToString();
                    msCombinationRight.productLineName = orderReader["productLineName"].ToString();
                    msCombinationRight.categoryCode1 = orderReader["ORG_C1_50"].ToString();
                    msCombinationRight.categoryCode2 = orderReader["ORG_C1_60"].ToString();
                    msCombinationRight.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msCombinationRight.categoryCodeName2 = orderReader["categoryName2"].ToString();
                }
            }

            return msCombinationRight;
        }
        #endregion

        #region 删除 组合权限
        /// <summary>
        /// 删除 组合权限
        /// </summary>
        /// <param name="combinationRightId">权限ID</param>
        /// <returns>组合权限维护删除model</returns>
        public MsResult DeleteCombinationRight(string combinationRightId)
        {
            // Sends both deletes in one list, the ORG_C2 selection rows first and then the ORG_C1
            // combination, so no selection row is left pointing at a removed combination. Grants
            // in ORG_C3 and ORG_D3 that name this combination are not removed.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(combinationRightId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                int result = DataAccessor.ExecuteNonQuery(new List<string> { 
                    "DELETE FROM ORG_C2 WHERE ORG_C2_20='" + combinationRightId + "'",
                    "DELETE FROM ORG_C1 WHERE ORG_C1_10='" + combinationRightId + "'"
                });
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion

        #region 列表展现 组合权限（by菜单ID）
        /// <summary>
        /// 列表展现 组合权限（by菜单ID）
        /// </summary>
        /// <param name="combinationRight">职务ID</param>
        /// <returns>返回一个组合权限LIST</returns>
        public List<MsCombinationRight> GetMsCombinationRightListById(string combinationRight)
        {
            // The filter is on ORG_C1_40, the column the readers map to productLine.
            List<MsCombinationRight> lstCombinationRights = new List<MsCombinationRight>();

            if (string.IsNullOrEmpty(combinationRight)) return lstCombinationRights;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ORG_C1.*,B1.BAS_A1_40 as rightLayerCodeName,B2.BAS_A1_40 as productLineName, ");
            strSql.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 ");
            strSql.Append(" FROM ORG_C1 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C1_30 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C1_30 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C1_50 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C1_60 = B4.BAS_A1_30 ");
            strSql.Append(" WHERE ORG_C1_40='").Append(combinationRight).Append("'");

            MsCombinationRight msCombinationRight = null;
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msCombinationRight = new MsCombinationRight();
                    msCombinationRight.combinationRightId = orderReader["ORG_C1_10"].ToString();
                    msCombinationRight.combinationRightName = orderReader["ORG_C1_20"].ToString();
                    msCombinationRight.rightLayerCode = orderReader["ORG_C1_30"].ToString();
                    msCombinationRight.rightLayerCodeName = orderReader["rightLayerCodeName"].ToString();
                    msCombinationRight.productLine = orderReader["ORG_C1_40"].ToString();
                    msCombinationRight.productLineName = orderReader["productLineName"].ToString();
                    msCombinationRight.categoryCode1 = orderReader["ORG_C1_50"].ToString();
                    msCombinationRight.categoryCode2 = orderReader["ORG_C1_60"].ToString();
                    msCombinationRight.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msCombinationRight.categoryCodeName2 = orderReader["categoryName2"].ToString();

                    lstCombinationRights.Add(msCombinationRight);
                }
            }

            return lstCombinationRights;
        }
        #endregion

        #region 组合权限 取得DataSet
        /// <summary>
        /// 组合权限 取得DataSet
        /// </summary>
        /// <returns>组合权限DataSet</returns>
        public DataSet GetCombinationRightData()
        {
            // Returns all combinations under the aliases combineId, combineName and combineLayer,
            // in no specified order.
            string cmdText = " SELECT ORG_C1_10 as combineId,ORG_C1_20 as combineName,ORG_C1_30 as combineLayer FROM ORG_C1 ";
            return DataAccessor.ExecuteDataSet(cmdText);
        }
        #endregion

        #region 组合权限 取得DictLib

        /// <summary>
        /// 组合权限 取得DictLib
        /// </summary>
        /// <returns>组合权限DictLib</returns>
        public List<DictLib> GetCombinationRightDict()
        {
            // One DictLib per combination, with the id as value and ORG_C1_20 as text, for
            // dropdowns.
            List<DictLib> lstDictlib = new List<DictLib>();
            string cmdText = " SELECT ORG_C1_10,ORG_C1_20 FROM ORG_C1 ";

            DictLib dictLib = null;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                while (dataReader.Read())
                {
                    dictLib = new DictLib();
                    dictLib.dictValue = dataReader["ORG_C1_10"].ToString();
                    dictLib.dictText = dataReader["ORG_C1_20"].ToString();

                    lstDictlib.Add(dictLib);
                }
            }
            return lstDictlib;
        }

        #endregion

        #region 取得组合权限 by id

        /// <summary>
        /// 取得所有权限List
        /// </summary>
        /// <returns>返回组合权限List</returns>
        public List<MsCombinationRight> GetAllMsCombinationRightList()
        {
            // Same mapping as GetMsCombinationRightListById without the ORG_C1_40 filter.
            List<MsCombinationRight> lstCombinationRights = new List<MsCombinationRight>();

            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ORG_C1.*,B1.BAS_A1_40 as rightLayerCodeName,B2.BAS_A1_40 as productLineName, ");
            strSql.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 ");
            strSql.Append(" FROM ORG_C1 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C1_30 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C1_30 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C1_50 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C1_60 = B4.BAS_A1_30 ");

            MsCombinationRight msCombinationRight = null;
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msCombinationRight = new MsCombinationRight();
                    msCombinationRight.combinationRightId = orderReader["ORG_C1_10"].ToString();
                    msCombinationRight.combinationRightName = orderReader["ORG_C1_20"].ToString();
                    msCombinationRight.rightLayerCode = orderReader["ORG_C1_30"].ToString();
                    msCombinationRight.rightLayerCodeName = orderReader["rightLayerCodeName"].ToString();
                    msCombinationRight.productLine = orderReader["ORG_C1_40"].ToString();
                    msCombinationRight.productLineName = orderReader["productLineName"].ToString();
                    msCombinationRight.categoryCode1 = orderReader["ORG_C1_50"].ToString();
                    msCombinationRight.categoryCode2 = orderReader["ORG_C1_60"].ToString();
                    msCombinationRight.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msCombinationRight.categoryCodeName2 = orderReader["categoryName2"].ToString();
                    lstCombinationRights.Add(msCombinationRight);
                }
            }

            return lstCombinationRights;
        }
        #endregion

        #region 添加 组合权限
        /// <summary>
        /// 添加 组合权限
        /// </summary>
        /// <param name="msCombinationRight">组合权限实体msCombinationRight</param>
        /// <returns>组合权限实体msResult</returns>
        private MsResult addCombinationRight(MsCombinationRight msCombinationRight)
        {
            // Inserts a combination with a key from GetMaxId and system fields from
            // GetSysFieldSQL; the rules are added later as ORG_C2 selection rows.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                string[] sysField = SessionExt.GetSysFieldSQL("ORG_C1");
                int maxId = DataUtils.GetMaxId("ORG_C1", "ORG_C1_10");

                strSql.Append("INSERT INTO ORG_C1(");
                strSql.Append(" ORG_C1_10,ORG_C1_20,ORG_C1_30,ORG_C1_40,ORG_C1_50,ORG_C1_60, ");
                strSql.Append(sysField[0]).Append(" )");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(maxId).Append("',");
                strSql.Append("'").Append(msCombinationRight.combinationRightName).Append("',");
                strSql.Append("'").Append(msCombinationRight.rightLayerCode).Append("',");
                strSql.Append("'").Append(msCombinationRight.productLine).Append("',");
                strSql.Append("'").Append(msCombinationRight.categoryCode1).Append("',");
                strSql.Append("'").Append(msCombinationRight.categoryCode2).Append("',");
                strSql.Append(sysField[1]).Append(")");

                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    msResult.resultNum = maxId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion

        #region 更新 组合权限
        /// <summary>
        /// 更新 组合权限
        /// </summary>
        /// <param name="msCombinationRight">组合权限实体msCombinationRight</param>
        /// <returns>组合权限实体msResult</returns>
        private MsResult updateCombinationRight(MsCombinationRight msCombinationRight)
        {
            // Updates name, layer code, product line and category codes of the combination with
            // the given id.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" update ORG_C1 set ");
                strSql.Append(" ORG_C1_20='").Append(msCombinationRight.combinationRightName).Append("',");
                strSql.Append(" ORG_C1_30='").Append(msCombinationRight.rightLayerCode).Append("',");
                strSql.Append(" ORG_C1_40='").Append(msCombinationRight.productLine).Append("',");
                strSql.Append(" ORG_C1_50='").Append(msCombinationRight.categoryCode1).Append("',");
                strSql.Append(" ORG_C1_60='").Append(msCombinationRight.categoryCode2).Append("' ");
                strSql.Append(" where ORG_C1_10=").Append(msCombinationRight.combinationRightId);
                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion
        #endregion

        #region 权限管理维护 选择权限

        #region 保存 选择权限
        /// <summary>
        /// 保存 选择权限
        /// </summary>
        /// <param name="msSelectRight">选择权限实体msSelectRight</param>
        /// <returns>选择权限实体msResult</returns>
        public MsResult SaveSelectRight(MsSelectRight msSelectRight)
        {
            // An empty selectRightId inserts a new selection row; otherwise the existing one is
            // updated.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(msSelectRight.selectRightId))
            {
                msResult = addSelectRight(msSelectRight);
            }
            else
            {
                msResult = updateSelectRight(msSelectRight);
            }
            return msResult;
        }
        #endregion

        #region 取得选择权限 by id
        /// <summary>
        /// 取得选择权限 by id
        /// </summary>
        /// <param name="selectRightId">选择权限Id</param>
        /// <returns>选择权限类集get(id)</returns>
        public MsSelectRight GetMsSelectRightById(string selectRightId)
        {
            // Loads one selection row with its combination name and the data right's code, type
            // and template, then resolves the stored ids in ORG_C2_40 to names: category names for
            // 044053, place names for 044054, and for other codes
            // SysRightInterface.GetRangeNamesByType keyed by the ORG_C2_50 flag.
            MsSelectRight msSelectRight = new MsSelectRight();
            if (string.IsNullOrEmpty(selectRightId)) return msSelectRight;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ORG_C2.*,C1.ORG_C1_20 as combinationRightName,C5.ORG_C5_20,C5.ORG_C5_30,C5.ORG_C5_50, ");
            strSql.Append(" B1.BAS_A1_40 as dataRightCodeName,B2.BAS_A1_40 as combinationStyleName, ");
            strSql.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2,B5.BAS_A1_40 as dataRightTypeName ");
            strSql.Append(" FROM ORG_C2 ");
            strSql.Append(" LEFT JOIN ORG_C1 C1 ON ORG_C2_20 = C1.ORG_C1_10 ");
            strSql.Append(" LEFT JOIN ORG_C5 C5 ON ORG_C2_30 = C5.ORG_C5_10 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C2_30 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C5_60 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C2_90 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C2_100 = B4.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B5 ON ORG_C5_30 = B5.BAS_A1_30 ");
            strSql.Append(" WHERE ORG_C2_10=").Append(selectRightId);
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msSelectRight.selectRightId = orderReader["ORG_C2_10"].ToString();
                    msSelectRight.combinationRightId = orderReader["ORG_C2_20"].ToString();
                    msSelectRight.combinationRightName = orderReader["combinationRightName"].ToString();
                    msSelectRight.dataRightId = orderReader["ORG_C2_30"].ToString();
                    msSelectRight.dataRightCode = orderReader["ORG_C5_20"].ToString();
                    msSelectRight.dataRightCodeName = orderReader["dataRightCodeName"].ToString();
                    msSelectRight.dataRightType = orderReader["ORG_C5_30"].ToString();
                    msSelectRight.dataRightTypeName = orderReader["dataRightTypeName"].ToString();
                    msSelectRight.selectRightData = orderReader["ORG_C2_40"].ToString();
                    msSelectRight.selectRightFlag = orderReader["ORG_C2_50"].ToString();

                    if (orderReader["ORG_C5_20"].ToString() == "044053")
                    {
                        //物料大类
                        msSelectRight.selectRightDataName = GetCategoryNamesByIds(orderReader["ORG_C2_40"].ToString());
                    }
                    else if (orderReader["ORG_C5_20"].ToString() == "044054")
                    {
                        //存放点
                        msSelectRight.selectRightDataName = GetPlaceNamesByIds(orderReader["ORG_C2_40"].ToString());
                    }
                    else
                    {
                        try
                        {
                            // A failure while resolving names is swallowed and leaves
                            // selectRightDataName empty; the other fields are still filled.
                            msSelectRight.selectRightDataName = SysRightInterface.GetRangeNamesByType(orderReader["ORG_C2_50"].ToString(), orderReader["ORG_C2_40"].ToString(), ",");
                        }
                        catch
                        {
                        }
                    }
                    msSelectRight.selectRightPage = orderReader["ORG_C5_50"].ToString();
                    msSelectRight.combinationStyle = orderReader["ORG_C2_60"].ToString();
                    msSelectRight.combinationStyleName = orderReader["combinationStyleName"].ToString();
                    msSelectRight.remark1 = orderReader["ORG_C2_70"].ToString();
                    msSelectRight.remark2 = orderReader["ORG_C2_80"].ToString();
                    msSelectRight.categoryCode1 = orderReader["ORG_C2_90"].ToString();
                    msSelectRight.categoryCode2 = orderReader["ORG_C2_100"].ToString();
                    msSelectRight.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msSelectRight.categoryCodeName2 = orderReader["categoryName2"].ToString();
                }
            }
            return msSelectRight;
        }
        #endregion

        #region 删除 选择权限
        /// <summary>
        /// 删除 选择权限
        /// </summary>
        /// <param name="selectRightId">选择权限Id</param>
        /// <param name="combinationRightId">组合权限Id</param>
        /// <returns>选择权限维护删除model</returns>
        public MsResult DeleteSelectRight(string selectRightId, string combinationRightId)
        {
            // Both ids go unquoted into the WHERE, and the row is removed only when it belongs to
            // the given combination.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(selectRightId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                string cmdText = "DELETE FROM ORG_C2 WHERE ORG_C2_10 = " + selectRightId + " AND ORG_C2_20 = " + combinationRightId;
                int result = DataAccessor.ExecuteNonQuery(cmdText);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion

        #region 列表展现 选择权限（by菜单ID）
        /// <summary>
        /// 列表展现 选择权限（by菜单ID）
        /// </summary>
        /// <param name="combinationRight">组合权限</param>
        /// <returns>返回一个选择权限LIST</returns>
        public List<MsSelectRight> GetMsSelectRightListByProdId(string combinationRight)
        {
            // Lists the selection rows of one combination by ORG_C2_20; unlike the by-id reader it
            // does not fill selectRightPage.
            List<MsSelectRight> lstSelectRights = new List<MsSelectRight>();

            if (string.IsNullOrEmpty(combinationRight)) return lstSelectRights;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ORG_C2.*,C1.ORG_C1_20 as combinationRightName,C5.ORG_C5_20,C5.ORG_C5_30, ");
            strSql.Append(" B1.BAS_A1_40 as dataRightCodeName,B2.BAS_A1_40 as combinationStyleName, ");
            strSql.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2,B5.BAS_A1_40 as dataRightTypeName ");
            strSql.Append(" FROM ORG_C2 ");
            strSql.Append(" LEFT JOIN ORG_C1 C1 ON ORG_C2_20 = C1.ORG_C1_10 ");
            strSql.Append(" LEFT JOIN ORG_C5 C5 ON ORG_C2_30 = C5.ORG_C5_10 ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C5_20 = B1.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C5_60 = B2.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C2_90 = B3.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C2_100 = B4.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B5 ON ORG_C5_30 = B5.BAS_A1_30 ");
            strSql.Append(" WHERE ORG_C2_20='").Append(combinationRight).Append("'");

            MsSelectRight msSelectRight = null;
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    msSelectRight = new MsSelectRight();
                    msSelectRight.selectRightId = orderReader["ORG_C2_10"].ToString();
                    msSelectRight.combinationRightId = orderReader["ORG_C2_20"].ToString();
                    msSelectRight.combinationRightName = orderReader["combinationRightName"].ToString();
                    msSelectRight.dataRightId = orderReader["ORG_C2_30"].ToString();
                    msSelectRight.dataRightCode = orderReader["ORG_C5_20"].ToString();
                    msSelectRight.dataRightCodeName = orderReader["dataRightCodeName"].ToString();
                    msSelectRight.dataRightType = orderReader["ORG_C5_30"].ToString();
                    msSelectRight.dataRightTypeName = orderReader["dataRightTypeName"].ToString();
                    msSelectRight.selectRightData = orderReader["ORG_C2_40"].ToString();
                    msSelectRight.selectRightFlag = orderReader["ORG_C2_50"].ToString();

                    if (orderReader["ORG_C5_20"].ToString() == "044053")
                    {
                        //物料大类
                        msSelectRight.selectRightDataName = GetCategoryNamesByIds(orderReader["ORG_C2_40"].ToString());
                    }
                    else if (orderReader["ORG_C5_20"].ToString() == "044054")
                    {
                        //存放点
                        msSelectRight.selectRightDataName = GetPlaceNamesByIds(orderReader["ORG_C2_40"].ToString());
                    }
                    else
                    {
                        try
                        {
                            msSelectRight.selectRightDataName = SysRightInterface.GetRangeNamesByType(orderReader["ORG_C2_50"].ToString(), orderReader["ORG_C2_40"].ToString(), ",");
                        }
                        catch
                        {
                        }
                    }
                    msSelectRight.combinationStyle = orderReader["ORG_C2_60"].ToString();
                    msSelectRight.combinationStyleName = orderReader["combinationStyleName"].ToString();
                    msSelectRight.remark1 = orderReader["ORG_C2_70"].ToString();
                    msSelectRight.remark2 = orderReader["ORG_C2_80"].ToString();
                    msSelectRight.categoryCode1 = orderReader["ORG_C2_90"].ToString();
                    msSelectRight.categoryCode2 = orderReader["ORG_C2_100"].ToString();
                    msSelectRight.categoryCodeName1 = orderReader["categoryName1"].ToString();
                    msSelectRight.categoryCodeName2 = orderReader["categoryName2"].ToString();

                    lstSelectRights.Add(msSelectRight);
                }
            }
            return lstSelectRights;
        }

        #endregion

        #region 列表展现 数据权限（by菜单ID）
        /// <summary>
        /// 列表展现 选择权限（by菜单ID）
        /// </summary>
        /// <param name="combinatioinId">组合权限</param>
        /// <returns>返回一个选择权限LIST</returns>
        public List<DictLib> GetMsDataRightByCombineId(string combinatioinId)
        {
            // Returns the distinct right codes, with names, of valid data rights (ORG_C5_70
            // 051001) in the combination's product line, for choosing a rule code.
            List<DictLib> lstDictLibs = new List<DictLib>();

            if (string.IsNullOrEmpty(combinatioinId)) return lstDictLibs;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT distinct ORG_C5_20,B1.BAS_A1_40 as dataRightCodeName ");
            strSql.Append(" FROM ORG_C5 LEFT JOIN BAS_A1 B1 ON ORG_C5_20 = B1.BAS_A1_30 ");
            strSql.Append(" WHERE ORG_C5_70 = '051001' AND ORG_C5_60 IN (SELECT ORG_C1_40 FROM ORG_C1 ");
            strSql.Append(" WHERE ORG_C1_10=").Append(combinatioinId).Append(") ");

            DictLib dictLib = null;
            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    dictLib = new DictLib();
                    dictLib.dictValue = orderReader["ORG_C5_20"].ToString();
                    dictLib.dictText = orderReader["dataRightCodeName"].ToString();

                    lstDictLibs.Add(dictLib);
                }
            }

            return lstDictLibs;
        }

        /// <summary>
        /// 通过权限、组合权限获取权限类型
        /// </summary>
        /// <param name="rightCode">权限编码</param>
        /// <param name="combinationRight">共选权限</param>
        /// <returns>权限类型,描述和权限类型的集合Value!Name,id|Name</returns>
        public string GetRightTypeByRightCode(string rightCode, string combinationRight)
        {
            // Returns the data rights in the combination's product line with the given code as
            // "id#typeName" pairs joined by "|", e.g. "5#TypeA|7#TypeB"; empty when either
            // argument is empty or nothing matches.
            string returnValue = string.Empty;

            if (string.IsNullOrEmpty(rightCode) || string.IsNullOrEmpty(combinationRight)) return returnValue;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT distinct ORG_C5_10,B1.BAS_A1_40 as dataRightTypeName ");
            strSql.Append(" FROM ORG_C5 LEFT JOIN BAS_A1 B1 ON ORG_C5_30 = B1.BAS_A1_30 ");
            strSql.Append(" WHERE ORG_C5_70 = '051001' AND ORG_C5_60 IN (SELECT ORG_C1_40 FROM ORG_C1 ");
            strSql.Append(" WHERE ORG_C1_10=").Append(combinationRight).Append(") ");
            strSql.Append(" AND ORG_C5_20='").Append(rightCode).Append("' ");

            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    returnValue += orderReader["ORG_C5_10"].ToString() + "#" + orderReader["dataRightTypeName"].ToString() + "|";
                }

                returnValue = returnValue.TrimEnd('|');
            }

            return returnValue;
        }

        /// <summary>
        /// 获取权限页面
        /// </summary>
        /// <param name="dataRightId">相关数据权限ID</param>
        /// <returns>权限类型,描述和权限类型的集合Value!Name,id|Name</returns>
        public string GetRightPageById(string dataRightId)
        {
            // Returns ORG_C5_50 of the given data right, or an empty string; the id is spliced
            // unquoted.
            string returnValue = string.Empty;

            if (string.IsNullOrEmpty(dataRightId)) return returnValue;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ORG_C5_50 FROM ORG_C5 ");
            strSql.Append(" WHERE ORG_C5_10=").Append(dataRightId);

            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (orderReader.Read())
                {
                    returnValue = orderReader["ORG_C5_50"].ToString();
                }
            }

            return returnValue;
        }
        #endregion

        #region 添加 选择权限

        /// <summary>
        /// 添加 选择权限
        /// </summary>
        /// <param name="msDataRight">选择权限实体msSelectRight</param>
        /// <returns>选择权限实体msResult</returns>
        private MsResult addSelectRight(MsSelectRight msDataRight)
        {
            // The new row ties the combination (ORG_C2_20) to a data right (ORG_C2_30) with the
            // chosen values in ORG_C2_40 and the and/or connector code in ORG_C2_60, which
            // getRightInfoByCombinateId reads.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                string[] sysField = SessionExt.GetSysFieldSQL("ORG_C2");
                int maxId = DataUtils.GetMaxId("ORG_C2", "ORG_C2_10");

                strSql.Append("INSERT INTO ORG_C2(");
                strSql.Append(" ORG_C2_10,ORG_C2_20,ORG_C2_30,ORG_C2_40,ORG_C2_50,ORG_C2_60, ");
                strSql.Append(" ORG_C2_70,ORG_C2_80,ORG_C2_90,ORG_C2_100, ");
                strSql.Append(sysField[0]).Append(" )");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(maxId).Append("',");
                strSql.Append("'").Append(msDataRight.combinationRightId).Append("',");
                strSql.Append("'").Append(msDataRight.dataRightId).Append("',");
                strSql.Append("'").Append(msDataRight.selectRightData).Append("',");
                strSql.Append("'").Append(msDataRight.selectRightFlag).Append("',");
                strSql.Append("'").Append(msDataRight.combinationStyle).Append("',");
                strSql.Append("'").Append(msDataRight.remark1).Append("',");
                strSql.Append("'").Append(msDataRight.remark2).Append("',");
                strSql.Append("'").Append(msDataRight.categoryCode1).Append("',");
                strSql.Append("'").Append(msDataRight.categoryCode2).Append("',");
                strSql.Append(sysField[1]).Append(")");
                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    msResult.resultNum = maxId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        #endregion

        #region 更新 选择权限

        /// <summary>
        /// 更新 选择权限
        /// </summary>
        /// <param name="msSelectRight">选择权限实体msSelectRight</param>
        /// <returns>选择权限实体msResult</returns>
        private MsResult updateSelectRight(MsSelectRight msSelectRight)
        {
            // ORG_C2_20 is not in the SET list and the WHERE requires the stored combination id,
            // so the row cannot be moved to another combination.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" update ORG_C2 set ");
                strSql.Append(" ORG_C2_30='").Append(msSelectRight.dataRightId).Append("',");
                strSql.Append(" ORG_C2_40='").Append(msSelectRight.selectRightData).Append("',");
                strSql.Append(" ORG_C2_50='").Append(msSelectRight.selectRightFlag).Append("',");
                strSql.Append(" ORG_C2_60='").Append(msSelectRight.combinationStyle).Append("',");
                strSql.Append(" ORG_C2_70='").Append(msSelectRight.remark1).Append("',");
                strSql.Append(" ORG_C2_80='").Append(msSelectRight.remark2).Append("',");
                strSql.Append(" ORG_C2_90='").Append(msSelectRight.categoryCode1).Append("',");
                strSql.Append(" ORG_C2_100='").Append(msSelectRight.categoryCode2).Append("' ");
                strSql.Append(" where ORG_C2_10=").Append(msSelectRight.selectRightId);
                strSql.Append(" and ORG_C2_20='").Append(msSelectRight.combinationRightId).Append("'");

                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        #endregion

        #region 读取物料大类、存放点对应的Name

        /// <summary>
        /// 查询物料大类对应的Name
        ///  <remarks>
        /// <para>【参数】物料大类Ids拼接字符串</para>
        /// <para>【输出】输出物料大类对应的Name，以“,”隔开</para>
        /// <para>【函数】</para>
        /// </remarks>
        /// </summary>
        /// <param name="idString">物料大类ids拼出来的字符串 xxx,xsdf,...</param>
        /// <returns>物料大类对应的Name，以“,”隔开</returns>
        private string GetCategoryNamesByIds(string idString)
        {
            // Resolves a comma list of category ids to their names, e.g. "2,5" to "NameA,NameB";
            // an empty list returns an empty string without a query.
            string nameList = string.Empty;
            if (string.IsNullOrEmpty(idString)) return nameList;
            string cmdText = "SELECT DIC_A4_40 FROM DIC_A4 WHERE DIC_A4_10 IN (" + idString + ")";
            using (IDataReader orderReader = DataAccessor.ExecuteReader(cmdText))
            {
                while (orderReader.Read())
                {
                    nameList = nameList + orderReader["DIC_A4_40"].ToString() + ",";
                }
                nameList = nameList.TrimEnd(',');//去除最后一个,
            }
            return nameList;
        }

        /// <summary>
        /// 查询存放点对应的Name
        /// <remarks>
        /// <para>【参数】存放点Ids拼接字符串</para>
        /// <para>【输出】存放点对应的Name，,</para>
        /// <para>【函数】</para>
        /// </remarks>
        /// </summary>
        /// <param name="idString">存放点ids拼出来的字符串 xxx,xsdf,...</param>
        /// <returns>存放点对应的Name，以","隔开</returns>
        private string GetPlaceNamesByIds(string idString)
        {
            // Same for placement ids in DIC_A5.
            string nameList = string.Empty;
            if (string.IsNullOrEmpty(idString)) return nameList;
            string cmdText = "SELECT DIC_A5_40 FROM DIC_A5 WHERE DIC_A5_10 IN (" + idString + ")";
            using (IDataReader orderReader = DataAccessor.ExecuteReader(cmdText))
            {
                while (orderReader.Read())
                {
                    nameList = nameList + orderReader["DIC_A5_40"].ToString() + ",";
                }
                nameList = nameList.TrimEnd(',');//去除最后一个,
            }
            return nameList;
        }
        #endregion
        #endregion

        #region 权限管理维护 权限关系设定

        #region 保存 菜单维护权限
        /// <summary>
        /// 保存 菜单维护权限
        /// </summary>
        /// <param name="msRightRelation">菜单维护权限实体msRightRelation</param>
        /// <param name="roleMenuIds">菜单ids</param>
        /// <returns>菜单维护权限实体msResult</returns>
        public MsResult SaveRoleMenuRightFunction(MsRightRelation msRightRelation, string roleMenuIds)
        {
            // Saves one role's rights on a menu as a single batch: button grants in ORG_C4 and
            // combination grants in ORG_C3, optionally copied to the menu's checked sub-menus.
            // Statements are collected first and executed in one ExecuteNonQuery call.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            if (string.IsNullOrEmpty(msRightRelation.roleId) || string.IsNullOrEmpty(msRightRelation.menuId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                #region 取得勾选的菜单集合;
                // The checked menu ids go into a Hashtable used as a set; duplicate ids collapse
                // to one key.
                Hashtable menuHT = new Hashtable();
                if (!string.IsNullOrEmpty(roleMenuIds))
                {
                    String[] menuids = roleMenuIds.Split(',');
                    foreach (string item in menuids)
                    {
                        menuHT[item] = item;
                    }
                }
                #endregion

                #region 设置当前功能的权限设定SQL
                List<string> sbCmdTextList = new List<string>();
                string currentOperateIds = msRightRelation.operateId;
                // Existing button grants are deleted only when new ones are supplied, so an empty
                // operateId leaves the role's current grants on this menu unchanged.
                if (!string.IsNullOrEmpty(currentOperateIds))
                {
                    strSql = new StringBuilder();
                    strSql.Append("DELETE FROM ORG_C4 WHERE ORG_C4_10=").Append(msRightRelation.roleId);
                    strSql.Append(" AND ORG_C4_20=").Append(msRightRelation.menuId);
                    sbCmdTextList.Add(strSql.ToString());

                    string[] roleMenuIdsV = null;
                    // operateId is a "|"-separated list of "operateId,status" pairs, e.g.
                    // "7,913001|8,913003" inserts two grants. An item without a comma makes index
                    // 1 throw, and the save reports -990 with nothing executed.
                    string[] currentOperateIdsV = currentOperateIds.Split('|');
                    foreach (string item in currentOperateIdsV)
                    {
                        roleMenuIdsV = item.Split(',');
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO ORG_C4(ORG_C4_10,ORG_C4_20,ORG_C4_30,ORG_C4_40) ");
                        strSql.Append(" VALUES (");
                        strSql.Append("'").Append(msRightRelation.roleId).Append("',");
                        strSql.Append("'").Append(msRightRelation.menuId).Append("',");
                        strSql.Append("'").Append(roleMenuIdsV[0]).Append("',");
                        strSql.Append("'").Append(roleMenuIdsV[1]).Append("')");
                        sbCmdTextList.Add(strSql.ToString());
                    }
                }
                #endregion

                #region 统一设置当有下级时其他菜单的权限

                string funMenuId = msRightRelation.menuId;

                // With hasSub "1" the combination grants go to each sub-menu from
                // MenuBLL.GetSubMenusByUpId that is in the checked set; otherwise only this menu
                // is written. Button grants above always apply to this menu only.
                if (msRightRelation.hasSub == "1")
                {
                    MenuBLL menuBLL = new MenuBLL();
                    List<MsMenu> currentLstMenu = menuBLL.GetSubMenusByUpId(funMenuId);
                    //循环下级菜单
                    foreach (MsMenu item in currentLstMenu)
                    {
                        //如果包含在选中菜单内
                        if (menuHT.ContainsKey(item.MenuId))
                        {
                            addRightSql(ref sbCmdTextList, msRightRelation, item.MenuId);
                        }
                    }
                }
                else
                {
                    addRightSql(ref sbCmdTextList, msRightRelation, msRightRelation.menuId);
                }
                #endregion

                // All queued statements run in one call; any positive result counts as success.
                int result = DataAccessor.ExecuteNonQuery(sbCmdTextList);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 拼接SQL
        /// </summary>
        /// <param name="sbCmdTextList">sql语句集合</param>
        /// <param name="msRightRelation">权限维护关系</param>
        /// <param name="menuId">菜单ID</param>
        private void addRightSql(ref List<string> sbCmdTextList, MsRightRelation msRightRelation, string menuId)
        {
            // Queues a delete of the role's ORG_C3 rows for menuId, then up to three inserts, one
            // per non-empty combination id, tagged with sequence '1', '2' or '3'. SysMenuDataRight
            // later selects a row by that sequence, and clearing all three ids removes every data
            // grant for the menu.
            StringBuilder strSql = new StringBuilder();
            #region 设置当前功能的数据权限设定SQL
            strSql = new StringBuilder();
            strSql.Append("DELETE FROM ORG_C3 WHERE ORG_C3_10=").Append(msRightRelation.roleId);
            strSql.Append(" AND ORG_C3_20=").Append(menuId);
            sbCmdTextList.Add(strSql.ToString());

            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId1))
            {
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ORG_C3(ORG_C3_10,ORG_C3_20,ORG_C3_30,ORG_C3_40) ");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(msRightRelation.roleId).Append("',");
                strSql.Append("'").Append(menuId).Append("',");
                strSql.Append("'").Append(msRightRelation.combinationRightId1).Append("',");
                strSql.Append("'1')");
                sbCmdTextList.Add(strSql.ToString());
            }
            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId2))
            {
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ORG_C3(ORG_C3_10,ORG_C3_20,ORG_C3_30,ORG_C3_40) ");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(msRightRelation.roleId).Append("',");
                strSql.Append("'").Append(menuId).Append("',");
                strSql.Append("'").Append(msRightRelation.combinationRightId2).Append("',");
                strSql.Append("'2')");
                sbCmdTextList.Add(strSql.ToString());
            }
            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId3))
            {
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ORG_C3(ORG_C3_10,ORG_C3_20,ORG_C3_30,ORG_C3_40) ");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(msRightRelation.roleId).Append("',");
                strSql.Append("'").Append(menuId).Append("',");
                strSql.Append("'").Append(msRightRelation.combinationRightId3).Append("',");
                strSql.Append("'3')");
                sbCmdTextList.Add(strSql.ToString());
            }

            #endregion
        }
        #endregion

        #region 取得菜单维护权限集合 by菜单ID&&权限ID
        /// <summary>
        /// 取得菜单维护权限集合 by菜单ID&&权限ID
        /// </summary>
        /// <param name="roleId">权限ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <returns>菜单维护权限集合</returns>
        public List<MsRightRelation> GetAllOperateListByRoleMenuId(string roleId, string menuId)
        {
            // Returns the role's button grants on one menu; ids are spliced unquoted.
            List<MsRightRelation> lstRightRelations = new List<MsRightRelation>();

            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(menuId))
                return lstRightRelations;

            string cmdText = " SELECT * FROM ORG_C4  WHERE ORG_C4_10=" + roleId + " AND ORG_C4_20=" + menuId;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                MsRightRelation msRightRelation = null;
                while (dataReader.Read())
                {
                    msRightRelation = new MsRightRelation();
                    msRightRelation.roleId = dataReader["ORG_C4_10"].ToString();
                    msRightRelation.menuId = dataReader["ORG_C4_20"].ToString();
                    msRightRelation.operateId = dataReader["ORG_C4_30"].ToString();
                    msRightRelation.operateStatus = dataReader["ORG_C4_40"].ToString();
                    lstRightRelations.Add(msRightRelation);
                }
            }
            return lstRightRelations;
        }
        #endregion

        #region 取得功能维护权限集合 by菜单ID&&权限ID
        /// <summary>
        /// 取得功能维护权限集合 by菜单ID&&权限ID
        /// </summary>
        /// <param name="roleId">权限ID</param>
        /// <param name="menuId">菜单ID</param>
        /// <returns>功能维护权限集合</returns>
        public List<MsRightRelation> GetAllRightListByRoleMenuId(string roleId, string menuId)
        {
            // Each row's combination id lands in combinationRightId1 and its sequence in order,
            // whatever the sequence value.
            List<MsRightRelation> lstRightRelations = new List<MsRightRelation>();

            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(menuId))
                return lstRightRelations;

            string cmdText = " SELECT * FROM ORG_C3  WHERE ORG_C3_10=" + roleId + " AND ORG_C3_20=" + menuId;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                MsRightRelation msRightRelation = null;
                while (dataReader.Read())
                {
                    msRightRelation = new MsRightRelation();
                    msRightRelation.roleId = dataReader["ORG_C3_10"].ToString();
                    msRightRelation.menuId = dataReader["ORG_C3_20"].ToString();
                    msRightRelation.combinationRightId1 = dataReader["ORG_C3_30"].ToString();
                    msRightRelation.order = dataReader["ORG_C3_40"].ToString();
                    lstRightRelations.Add(msRightRelation);
                }
            }
            return lstRightRelations;
        }

        #endregion

        #region 取得 菜单维护权限集合 by 权限ID
        /// <summary>
        /// 取得 菜单维护权限集合 by 权限ID
        /// </summary>
        /// <param name="roleId">权限ID</param>
        /// <returns>菜单维护权限集合</returns>
        public Hashtable GetSetRoleMenuOperateInfo(string roleId)
        {
            // Summarises a role's button grants per menu, keyed by menu id: "[显示]:" with buttons
            // of status 913001, a newline, then "[禁用]:" with those of 913003; other statuses are
            // left out. E.g. menu 5 with Add shown and Edit disabled maps to
            // "[显示]:Add\n[禁用]:Edit".
            Hashtable operateHT = new Hashtable();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(roleId)) return operateHT;

            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ORG_C4_20,ORG_C4_30,ORG_D2_40,ORG_C4_40,B1.BAS_A1_40 AS operateStatus");
            sb.Append(" FROM ORG_C4 INNER JOIN ORG_D2 ON ORG_D2_10 = ORG_C4_30");
            sb.Append(" LEFT JOIN BAS_A1 B1 ON BAS_A1_30 = ORG_C4_40");
            sb.Append(" WHERE ORG_D2_50 = '051001' AND ORG_C4_10=").Append(roleId);
            sb.Append(" ORDER BY ORG_C4_20 ");
            DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                string menuIdStr = string.Empty;
                string showBtnStr = string.Empty;
                string dislikeBtnStr = string.Empty;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rows are ordered by menu id, so only the first row of each menu builds the
                    // summary; later rows of that menu are skipped by comparing with the previous
                    // id.
                    if (menuIdStr != dr["ORG_C4_20"].ToString())
                    {
                        showBtnStr = "[显示]:";
                        dislikeBtnStr = "[禁用]:";
                        // The DataTable filter compares the menu column with an unquoted value, so
                        // menu ids must be numeric.
                        DataRow[] drArr = ds.Tables[0].Select("ORG_C4_20=" + dr["ORG_C4_20"].ToString());
                        foreach (DataRow childDr in drArr)
                        {
                            if (childDr["ORG_C4_40"].ToString() == "913001")
                            {
                                showBtnStr = showBtnStr + childDr["ORG_D2_40"].ToString() + ",";
                            }
                            else if (childDr["ORG_C4_40"].ToString() == "913003")
                            {
                                dislikeBtnStr = dislikeBtnStr + childDr["ORG_D2_40"].ToString() + ",";
                            }
                        }
                        operateHT[dr["ORG_C4_20"].ToString()] = showBtnStr.TrimEnd(',') + "\n" + dislikeBtnStr.TrimEnd(',');
                    }
                    menuIdStr = dr["ORG_C4_20"].ToString();
                }
            }

            return operateHT;
        }
        #endregion

        #region 取得 功能维护权限集合 by 权限ID
        /// <summary>
        /// 取得 功能维护权限集合 by 权限ID
        /// </summary>
        /// <param name="roleId">权限ID</param>
        /// <returns>功能维护权限集合</returns>
        public Hashtable GetSetRoleMenuRightInfo(string roleId)
        {
            // Per menu: "权限N:name;" for every combination grant, where N comes from the sequence
            // through getShowLayer; e.g. sequences 1 and 2 give "权限1:A;权限2:B;".
            Hashtable rightHT = new Hashtable();

            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(roleId)) return rightHT;

            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ORG_C3_20,ORG_C3_40,ORG_C1_20");
            sb.Append(" FROM ORG_C3 INNER JOIN ORG_C1 ON ORG_C1_10 = ORG_C3_30");
            sb.Append(" WHERE ORG_C3_10=").Append(roleId);
            sb.Append(" ORDER BY ORG_C3_20 ");
            DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                string menuIdStr = string.Empty;
                string rightStr = string.Empty;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (menuIdStr != dr["ORG_C3_20"].ToString())
                    {
                        rightStr = string.Empty;
                        DataRow[] drArr = ds.Tables[0].Select("ORG_C3_20=" + dr["ORG_C3_20"].ToString());
                        foreach (DataRow childDr in drArr)
                        {
                            rightStr += getShowLayer(childDr["ORG_C3_40"].ToString()) + ":" + childDr["ORG_C1_20"].ToString() + ";";
                        }
                        rightHT[dr["ORG_C3_20"].ToString()] = rightStr;
                    }
                    menuIdStr = dr["ORG_C3_20"].ToString();
                }
            }
            return rightHT;
        }

        /// <summary>
        /// 取得权限层次名称
        /// </summary>
        /// <param name="num">编码</param>
        /// <returns>权限层次名称</returns>
        private string getShowLayer(string num)
        {
            // Sequences "1" to "3" get a label; any other value gets an empty label.
            String returnValue = string.Empty;
            switch (num)
            {
                case "1":
                    returnValue = "权限1";
                    break;
                case "2":
                    returnValue = "权限2";
                    break;
                case "3":
                    returnValue = "权限3";
                    break;
                default:
                    break;
            }

            return returnValue;
        }
        #endregion

        #region 保存 功能维护权限
        /// <summary>
        /// 保存 功能维护权限
        /// </summary>
        /// <param name="msRightRelation">功能维护权限实体msRightRelation</param>
        /// <returns>功能维护权限实体msResult</returns>
        public MsResult SaveRoleFunction(MsRightRelation msRightRelation)
        {
            // Same batch pattern as SaveRoleMenuRightFunction, but on ORG_D4 for buttons and
            // ORG_D3 for combinations, keyed by function id. With hasSub "1" the combination
            // grants go to every function from getSubFunctionListByUpId, with no checked-set
            // filter.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            if (string.IsNullOrEmpty(msRightRelation.roleId) || string.IsNullOrEmpty(msRightRelation.functionId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                //SQL语句集合
                List<string> sbCmdTextList = new List<string>();
                //一个角色对一个功能所具有的操作权限
                string currentOperateIds = msRightRelation.operateId; 
                if (!string.IsNullOrEmpty(currentOperateIds))
                {
                    strSql = new StringBuilder();
                    strSql.Append("DELETE FROM ORG_D4 WHERE ORG_D4_10=").Append(msRightRelation.roleId);
                    strSql.Append(" AND ORG_D4_20=").Append(msRightRelation.functionId);
                    sbCmdTextList.Add(strSql.ToString());

                    string[] roleMenuIdsV = null;
                    // Same "operateId,status|operateId,status" format; an item without a comma
                    // throws and the save reports -990.
                    string[] currentOperateIdsV = currentOperateIds.Split('|');
                    foreach (string item in currentOperateIdsV)
                    {
                        roleMenuIdsV = item.Split(',');
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO ORG_D4(ORG_D4_10,ORG_D4_20,ORG_D4_30,ORG_D4_40) ");
                        strSql.Append(" VALUES (");
                        strSql.Append("'").Append(msRightRelation.roleId).Append("',");
                        strSql.Append("'").Append(msRightRelation.functionId).Append("',");
                        strSql.Append("'").Append(roleMenuIdsV[0]).Append("',");
                        strSql.Append("'").Append(roleMenuIdsV[1]).Append("')");
                        sbCmdTextList.Add(strSql.ToString());
                    }
                }

                #region 统一设置当有下级时其他菜单的权限
                //设置当前功能的数据权限设定SQL
                string funMenuId = msRightRelation.functionId;
                if (msRightRelation.hasSub == "1")
                {
                    // The list holds the function itself and every row below it, so this branch
                    // also writes the function's own grants.
                    List<MsFunction> msFunctionList = getSubFunctionListByUpId(funMenuId);
                    //循环下级菜单
                    foreach (MsFunction item in msFunctionList)
                    {
                        addFunctionRightSql(ref sbCmdTextList, msRightRelation, item.functionId);
                    }
                }
                else
                {
                    addFunctionRightSql(ref sbCmdTextList, msRightRelation, msRightRelation.functionId);
                }
                #endregion 统一设置当有下级时其他菜单的权限

                // All queued statements run in one call; any positive result counts as success.
                int result = DataAccessor.ExecuteNonQuery(sbCmdTextList);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        #endregion

        #region 取得功能维护操作权限集合 by功能ID&&权限ID
        /// <summary>
        /// 取得功能维护操作权限集合 by功能ID&&权限ID
        /// </summary>
        /// <param name="roleId">权限ID</param>
        /// <param name="functionId">菜单ID</param>
        /// <returns>功能维护权限集合</returns>
        public List<MsRightRelation> GetAllOperateListByRoleFunctionId(string roleId, string functionId)
        {
            // Returns the role's button grants on one function from ORG_D4; ids are spliced
            // unquoted.
            List<MsRightRelation> lstRightRelations = new List<MsRightRelation>();

            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(functionId))
                return lstRightRelations;

            string cmdText = " SELECT * FROM ORG_D4  WHERE ORG_D4_10=" + roleId + " AND ORG_D4_20=" + functionId;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                MsRightRelation msRightRelation = null;
                while (dataReader.Read())
                {
                    msRightRelation = new MsRightRelation();
                    msRightRelation.roleId = dataReader["ORG_D4_10"].ToString();
                    msRightRelation.functionId = dataReader["ORG_D4_20"].ToString();
                    msRightRelation.operateId = dataReader["ORG_D4_30"].ToString();
                    msRightRelation.operateStatus = dataReader["ORG_D4_40"].ToString();
                    lstRightRelations.Add(msRightRelation);
                }
            }

            return lstRightRelations;
        }

        #endregion

        #region 取得功能维护权限集合 by 权限ID
        /// <summary>
        /// 取得 菜单维护权限集合 by 权限ID
        /// </summary>
        /// <param name="roleId">权限ID</param>
        /// <returns>菜单维护权限集合</returns>
        public Hashtable GetOperateInfoByRoleId(string roleId)
        {
            // Summary per function: each granted button as "name:status name;", with 913001 grants
            // wrapped in <b></b>. Rows are ordered by function id and only the first row of each
            // function builds its entry.
            Hashtable operateHT = new Hashtable();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(roleId)) return operateHT;
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ORG_D4_20,ORG_D4_30,ORG_D2_40,ORG_D4_40,B1.BAS_A1_40 AS operateStatus");
            sb.Append(" FROM ORG_D4 INNER JOIN ORG_D2 ON ORG_D2_10 = ORG_D4_30");
            sb.Append(" LEFT JOIN BAS_A1 B1 ON BAS_A1_30 = ORG_D4_40");
            sb.Append(" WHERE ORG_D4_10=").Append(roleId);
            sb.Append(" ORDER BY ORG_D4_20 ");
            DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                string menuIdStr = string.Empty;
                string rightStr = string.Empty;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (menuIdStr != dr["ORG_D4_20"].ToString())
                    {
                        rightStr = string.Empty;
                        // Unquoted filter value, so function ids must be numeric.
                        DataRow[] drArr = ds.Tables[0].Select("ORG_D4_20=" + dr["ORG_D4_20"].ToString());
                        foreach (DataRow childDr in drArr)
                        {
                            if (childDr["ORG_D4_40"].ToString() == "913001")
                            {
                                rightStr = rightStr + "<b>" + childDr["ORG_D2_40"].ToString() + ":" + childDr["operateStatus"].ToString() + "</b>;";
                            }
                            else
                            {
                                rightStr = rightStr + childDr["ORG_D2_40"].ToString() + ":" + childDr["operateStatus"].ToString() + ";";
                            }
                        }
                        operateHT[dr["ORG_D4_20"].ToString()] = rightStr;
                    }
                    menuIdStr = dr["ORG_D4_20"].ToString();
                }
            }
            return operateHT;
        }
        #endregion

        #region 取得功能维护权限集合 by功能ID&&权限ID
        /// <summary>
        /// 取得功能维护权限集合 by功能ID&&权限ID
        /// </summary>
        /// <param name="roleId">权限ID</param>
        /// <param name="functionId">功能ID</param>
        /// <returns>功能维护权限集合</returns>
        public List<MsRightRelation> GetAllRightListByRoleFunctionId(string roleId, string functionId)
        {
            // The function id is returned in the menuId field, the combination id in
            // combinationRightId1 and the sequence in order.
            List<MsRightRelation> lstRightRelations = new List<MsRightRelation>();

            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(functionId))
                return lstRightRelations;

            string cmdText = " SELECT * FROM ORG_D3  WHERE ORG_D3_10=" + roleId + " AND ORG_D3_20=" + functionId;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                MsRightRelation msRightRelation = null;
                while (dataReader.Read())
                {
                    msRightRelation = new MsRightRelation();
                    msRightRelation.roleId = dataReader["ORG_D3_10"].ToString();
                    msRightRelation.menuId = dataReader["ORG_D3_20"].ToString();
                    msRightRelation.combinationRightId1 = dataReader["ORG_D3_30"].ToString();
                    msRightRelation.order = dataReader["ORG_D3_40"].ToString();
                    lstRightRelations.Add(msRightRelation);
                }
            }
            return lstRightRelations;
        }
        #endregion

        #region 保存 功能维护权限SQL
        /// <summary>
        /// 保存 功能维护权限SQL
        /// </summary>
        /// <param name="sbCmdTextList">语句集合</param>
        /// <param name="msRightRelation">权限Model</param>
        /// <param name="functionId">权限Id</param>
        private void addFunctionRightSql(ref List<string> sbCmdTextList, MsRightRelation msRightRelation, string functionId)
        {
            // Function-level counterpart of addRightSql: delete the role's ORG_D3 rows for
            // functionId, then insert each non-empty combination with sequence '1', '2' or '3',
            // the value SysUserDataRight matches on ORG_D3_40.
            StringBuilder strSql = new StringBuilder();

            //设置当前功能的数据权限设定SQL

            strSql = new StringBuilder();
            strSql.Append("DELETE FROM ORG_D3 WHERE ORG_D3_10=").Append(msRightRelation.roleId);
            strSql.Append(" AND ORG_D3_20=").Append(functionId);
            sbCmdTextList.Add(strSql.ToString());

            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId1))
            {
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ORG_D3(ORG_D3_10,ORG_D3_20,ORG_D3_30,ORG_D3_40) ");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(msRightRelation.roleId).Append("',");
                strSql.Append("'").Append(functionId).Append("',");
                strSql.Append("'").Append(msRightRelation.combinationRightId1).Append("',");
                strSql.Append("'1')");
                sbCmdTextList.Add(strSql.ToString());
            }
            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId2))
            {
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ORG_D3(ORG_D3_10,ORG_D3_20,ORG_D3_30,ORG_D3_40) ");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(msRightRelation.roleId).Append("',");
                strSql.Append("'").Append(functionId).Append("',");
                strSql.Append("'").Append(msRightRelation.combinationRightId2).Append("',");
                strSql.Append("'2')");
                sbCmdTextList.Add(strSql.ToString());
            }
            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId3))
            {
                strSql = new StringBuilder();
                strSql.Append("INSERT INTO ORG_D3(ORG_D3_10,ORG_D3_20,ORG_D3_30,ORG_D3_40) ");
                strSql.Append(" VALUES (");
                strSql.Append("'").Append(msRightRelation.roleId).Append("',");
                strSql.Append("'").Append(functionId).Append("',");
                strSql.Append("'").Append(msRightRelation.combinationRightId3).Append("',");
                strSql.Append("'3')");
                sbCmdTextList.Add(strSql.ToString());
            }
        }

        #endregion

        #region 根据功能Id得到一个菜单下所有的菜单
        /// <summary>
        /// 根据功能Id得到一个菜单下所有的功能
        /// <remarks>
        /// <para>【参数】功能ID</para>
        /// <para>【输出】功能集合</para>
        /// <para>【函数】功能维护权限页面</para>
        /// </remarks>
        /// </summary>
        /// <param name="functionId">功能ID</param>
        /// <returns>功能的List集合</returns>
        private List<MsFunction> getSubFunctionListByUpId(string functionId)
        {
            // Returns the function and every row under it, since the LIKE prefix also matches the
            // function's own code; soft-deleted rows are included because ORG_D1_90 is not
            // filtered. Ordered by ORG_D1_80.
            List<MsFunction> returnList = new List<MsFunction>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ORG_D1_10,ORG_D1_20,ORG_D1_40 FROM ORG_D1 WHERE ORG_D1_20 ");
            strSql.Append(" LIKE (SELECT ORG_D1_20 FROM ORG_D1 WHERE ORG_D1_10=").Append(functionId).Append(")+'%' ");
            strSql.Append(" ORDER BY ORG_D1_80 ");

            using (IDataReader orderReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                MsFunction msFunction = null;
                while (orderReader.Read())
                {
                    msFunction = new MsFunction();
                    msFunction.functionId = orderReader["ORG_D1_10"].ToString();
                    msFunction.functionLayer = orderReader["ORG_D1_20"].ToString();
                    msFunction.functionName = orderReader["ORG_D1_40"].ToString();
                    returnList.Add(msFunction);
                }
            }
            return returnList;
        }
        #endregion

        #region 取得 功能权限集合 by 权限ID
        /// <summary>
        /// 取得 功能权限集合 by 权限ID
        /// </summary>
        /// <param name="roleId">权限ID</param>
        /// <returns>功能权限集合</returns>
        public Hashtable GetSetRoleFunctionRightInfo(string roleId)
        {
            // Per function: "权限N:name;" for every combination grant, built the same way as
            // GetSetRoleMenuRightInfo.
            Hashtable rightHT = new Hashtable();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(roleId)) return rightHT;

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ORG_D3_20,ORG_D3_40,ORG_C1_20");
            sb.Append(" FROM ORG_D3 INNER JOIN ORG_C1 ON ORG_C1_10 = ORG_D3_30");
            sb.Append(" WHERE ORG_D3_10=").Append(roleId);
            sb.Append(" ORDER BY ORG_D3_20 ");
            DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                string menuIdStr = string.Empty;
                string rightStr = string.Empty;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (menuIdStr != dr["ORG_D3_20"].ToString())
                    {
                        rightStr = string.Empty;
                        DataRow[] drArr = ds.Tables[0].Select("ORG_D3_20=" + dr["ORG_D3_20"].ToString());
                        foreach (DataRow childDr in drArr)
                        {
                            rightStr += getShowLayer(childDr["ORG_D3_40"].ToString()) + ":" + childDr["ORG_C1_20"].ToString() + ";";
                        }
                        rightHT[dr["ORG_D3_20"].ToString()] = rightStr;
                    }
                    menuIdStr = dr["ORG_D3_20"].ToString();
                }
            }

            return rightHT;
        }
        #endregion

        #region 取得选定功能的默认操作权限集合 by 功能ID&&菜单ID

        /// <summary>
        /// 取得选定功能的默认操作权限集合 by模块Id
        /// </summary>
        /// <param name="menuId">模块Id</param>
        /// <param name="functionId">功能Id</param>
        /// <returns>功能维护权限集合</returns>
        public List<MsRightRelation> GetMenuDefaultOperateByMenuId(string menuId, string functionId)
        {
            // Reads the default buttons stored for a menu and function in PUR_R4; the button name
            // from ORG_D2 is returned in the order field.
            List<MsRightRelation> lstRightRelations = new List<MsRightRelation>();

            if (string.IsNullOrEmpty(menuId) || string.IsNullOrEmpty(functionId))
                return lstRightRelations;

            string cmdText = " SELECT PUR_R4.*,ORG_D2_40 FROM PUR_R4 " +
                "INNER JOIN ORG_D2 ON PUR_R4_30 = ORG_D2_10  WHERE PUR_R4_10 = " + menuId + " AND PUR_R4_20 = " + functionId;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                MsRightRelation msRightRelation = null;
                while (dataReader.Read())
                {
                    msRightRelation = new MsRightRelation();
                    msRightRelation.menuId = dataReader["PUR_R4_10"].ToString();
                    msRightRelation.functionId = dataReader["PUR_R4_20"].ToString();
                    msRightRelation.operateId = dataReader["PUR_R4_30"].ToString();
                    msRightRelation.operateStatus = dataReader["PUR_R4_40"].ToString();
                    msRightRelation.order = dataReader["ORG_D2_40"].ToString();
                    lstRightRelations.Add(msRightRelation);
                }
            }
            return lstRightRelations;
        }

        /// <summary>
        /// 取得选定所有功能的默认操作权限集合
        /// </summary>
        /// <returns>全部功能默认集合</returns>
        public List<MsRightRelation> GetAllMenuDefaultOperate()
        {
            // Returns every default-button row ordered by menu id; the button name is not joined
            // here.
            List<MsRightRelation> lstRightRelations = new List<MsRightRelation>();
            string cmdText = " SELECT PUR_R4.* FROM PUR_R4 order by PUR_R4_10 ";
            using (IDataReader dataReader = DataAccessor.ExecuteReader(cmdText))
            {
                MsRightRelation msRightRelation = null;
                while (dataReader.Read())
                {
                    msRightRelation = new MsRightRelation();
                    msRightRelation.menuId = dataReader["PUR_R4_10"].ToString();
                    msRightRelation.functionId = dataReader["PUR_R4_20"].ToString();
                    msRightRelation.operateId = dataReader["PUR_R4_30"].ToString();
                    msRightRelation.operateStatus = dataReader["PUR_R4_40"].ToString();
                    lstRightRelations.Add(msRightRelation);
                }
            }
            return lstRightRelations;
        }

        /// <summary>
        /// 保存菜单管理中模块的默认操作权限
        /// </summary>
        /// <param name="msRightRelation">权限集合</param>
        /// <returns>菜单维护权限</returns>
        public MsResult SaveMenuDefaultOperate(MsRightRelation msRightRelation)
        {
            // Replaces the default buttons for a menu and function in PUR_R4 with the pairs in
            // operateId, using the same delete-then-insert batch as the role savers. An empty
            // operateId queues no statement.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            if (string.IsNullOrEmpty(msRightRelation.menuId) || string.IsNullOrEmpty(msRightRelation.functionId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                #region 设置当前功能的权限设定SQL
                List<string> sbCmdTextList = new List<string>();
                string currentOperateIds = msRightRelation.operateId;
                if (!string.IsNullOrEmpty(currentOperateIds))
                {
                    strSql = new StringBuilder();
                    strSql.Append("DELETE FROM PUR_R4 WHERE PUR_R4_10=").Append(msRightRelation.menuId);
                    strSql.Append(" AND PUR_R4_20=").Append(msRightRelation.functionId);
                    sbCmdTextList.Add(strSql.ToString());

                    string[] roleMenuIdsV = null;
                    string[] currentOperateIdsV = currentOperateIds.Split('|');
                    // Each "operateId,status" item becomes one insert; an item without a comma
                    // throws and the save reports -990.
                    foreach (string item in currentOperateIdsV)
                    {
                        roleMenuIdsV = item.Split(',');
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO PUR_R4(PUR_R4_10,PUR_R4_20,PUR_R4_30,PUR_R4_40) ");
                        strSql.Append(" VALUES (");
                        strSql.Append("'").Append(msRightRelation.menuId).Append("',");
                        strSql.Append("'").Append(msRightRelation.functionId).Append("',");
                        strSql.Append("'").Append(roleMenuIdsV[0]).Append("',");
                        strSql.Append("'").Append(roleMenuIdsV[1]).Append("')");
                        sbCmdTextList.Add(strSql.ToString());
                    }
                }
                #endregion
                int result = DataAccessor.ExecuteNonQuery(sbCmdTextList);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        #endregion
        #endregion
    }
}
