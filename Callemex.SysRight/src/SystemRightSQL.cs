/*
 * Turns a user's roles into SQL WHERE fragments that limit which rows a page may show, and edits
 * the ORG_, PUR_ and related tables that hold functions, operations, data rights, combinations and
 * role grants. Menu and function paths first resolve the user's role ids, then find the
 * combination stored for the requested slot, and getRightInfoByCombinateId expands that
 * combination's options into one clause joined by and/or. Asset paths instead collect ORG_C2 rows
 * and join ASM_A1 conditions with or, using the text admin to mean unrestricted. The class keeps
 * no state: every query is concatenated text sent to DataAccessor, and save methods queue
 * statements and pass the whole list in one call.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Utils;
using System.Linq;
using Callemex.Interface;




namespace Callemex.SysRight
 {
    /// <summary>
    /// Implements ISystemRight with no fields, so one instance can serve any number of calls. Each
    /// public method runs its own queries through DataAccessor and returns plain strings, lists,
    /// hashtables, data sets or MsResult objects. Nothing is cached, so every call reads the
    /// current table contents.
    /// </summary>
    public class SystemRightSQL : ISystemRight
    {
        /**菜单数据权限**/
        #region 菜单数据权限
        /// <summary>
        /// 获取菜单数据权限
        /// </summary>
        /// <param name="loginUser">登录人</param>
        /// <param name="msMenu">菜单Id</param>
        /// <returns>返回一个where子句,如果子句为空表示添加菜单时无权限设置</returns>
        public string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence)
        {
            // An empty sequence selects slot '1'. addRightSql writes ORG_C3_40 as '1', '2' or '3',
            // one row per filled combination slot, so the sequence chooses which of a role's up to
            // three combinations applies to this menu.
            if (string.IsNullOrEmpty(sequence))
            {
                sequence = "1";
            }
            // Role ids arrive as a comma-joined list such as '3,7' and are pasted into the IN list
            // below. If the user matches no role, or no menu id is given, the method stops here
            // instead of sending an empty IN list to the database.
            string userRoleIds = getUserRoleIds(loginUser);
            if (string.IsNullOrEmpty(userRoleIds) || string.IsNullOrEmpty(menuId))
            {
                // This clause can never be true, so a caller that appends it to its WHERE gets no
                // rows rather than every row. Every "no access" path in the data-right methods
                // returns this same shape.
                return " 1 = 0  ";
            }
            // Both values stay empty when no ORG_C3 row matches. getRightInfoByCombinateId then
            // sees an empty combination id and returns the no-rows clause.
            string menuData = string.Empty;
            string functionTableName = string.Empty;
            StringBuilder sbSqlText = new StringBuilder();
            // Reads the combination id held in the slot. Through PUR_B1_150 and ORG_D1 it also
            // reads ORG_D1_100, which later serves as the column prefix for the _9990 to _9994
            // conditions. Both joins are LEFT joins, so a menu without a linked function still
            // yields its combination id, just with an empty prefix.
            sbSqlText.Append(" select ORG_C3_30,ORG_D1_100 from ORG_C3 ");
            sbSqlText.Append(" left join PUR_B1 ON ORG_C3_20 = PUR_B1_10 ");
            sbSqlText.Append(" left join ORG_D1 ON ORG_D1_10 = PUR_B1_150 ");
            sbSqlText.Append(" where ORG_C3_10 in (").Append(userRoleIds).Append(") ");
            sbSqlText.Append(" and ORG_C3_20 = '").Append(menuId).Append("'");
            sbSqlText.Append(" and ORG_C3_40 = '").Append(sequence).Append("'");
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sbSqlText.ToString()))
            {
                // When several of the user's roles grant a combination for this menu and slot,
                // each row overwrites the previous values and only the final row read is used. The
                // query sets no order, so which role decides is not fixed.
                while (idrResult.Read())
                {
                    menuData = idrResult["ORG_C3_30"].ToString();
                    functionTableName = idrResult["ORG_D1_100"].ToString();
                }

            }
            // Passing an empty table name makes the column-based options fall back to the
            // ORG_D1_100 prefix read above; if that is empty too, those options become the no-rows
            // clause.
            return getRightInfoByCombinateId(loginUser, menuData, functionTableName, string.Empty);
        }

        /// <summary>
        /// 获取菜单数据权限
        /// </summary>
        /// <param name="loginUser">登录人</param>
        /// <param name="msMenu">菜单Id</param>
        /// <param name="tableName">菜单中所有的字段名</param>
        /// <returns>返回一个where子句,如果子句为空表示添加菜单时无权限设置</returns>

        public string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence, string tableName)
        {
            // Same slot default as the three-argument overload: an empty sequence reads slot '1'.
            if (string.IsNullOrEmpty(sequence))
            {
                sequence = "1";
            }
            string userRoleIds = getUserRoleIds(loginUser);
            // Unlike the three-argument overload, a missing tableName also closes access here,
            // because this overload hands tableName on as the prefix every column-based option
            // will use.
            if (string.IsNullOrEmpty(userRoleIds) || string.IsNullOrEmpty(menuId) || string.IsNullOrEmpty(tableName))
            {
                return " 1 = 0 " ;
            }

            string menuData = string.Empty;
            string functionTableName = string.Empty;
            StringBuilder sbSqlText = new StringBuilder();
            // Same lookup as the three-argument overload: the combination in the slot and the
            // function's ORG_D1_100 prefix, through the menu's PUR_B1_150 link.
            sbSqlText.Append(" select ORG_C3_30,ORG_D1_100 from ORG_C3 ");
            sbSqlText.Append(" left join PUR_B1 ON ORG_C3_20 = PUR_B1_10 ");
            sbSqlText.Append(" left join ORG_D1 ON ORG_D1_10 = PUR_B1_150 ");
            sbSqlText.Append(" where ORG_C3_10 in (").Append(userRoleIds).Append(") ");
            sbSqlText.Append(" and ORG_C3_20 = '").Append(menuId).Append("'");
            sbSqlText.Append(" and ORG_C3_40 = '").Append(sequence).Append("'");
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sbSqlText.ToString()))
            {
                // Last row wins when several roles supply a combination. functionTableName is
                // still read, but with a non-empty tableName getRightInfoByCombinateId never
                // consults it.
                while (idrResult.Read())
                {
                    menuData = idrResult["ORG_C3_30"].ToString();
                    functionTableName = idrResult["ORG_D1_100"].ToString();
                }
            }

            // tableName is non-empty here, so getRightInfoByCombinateId uses it for every
            // column-based option instead of the stored prefix.
            return getRightInfoByCombinateId(loginUser, menuData, functionTableName, tableName);
        }

        /// <summary>
        /// 获取菜单操作权限
        /// </summary>
        /// <param name="loginUser">登录人</param>
        /// <param name="msMenu">菜单Id</param>
        /// <returns>返回一个操作类型和权限操作信息对象的List</returns>

        public List<MsOperateLib> SysMenuOperateRight(LoginUser loginUser, string menuId)
        {
            // Callers always get a list back, never null: empty when the user has no role, the
            // menu id is missing, or nothing matches.
            List<MsOperateLib> listOperateLib = new List<MsOperateLib>();

            string userRoleIds = getUserRoleIds(loginUser);

            if (string.IsNullOrEmpty(userRoleIds) || string.IsNullOrEmpty(menuId))
            {
                return listOperateLib;
            }

            StringBuilder sbSqlText = new StringBuilder();
            // ORG_C4 rows are the per-role operation grants written by SaveRoleMenuRightFunction;
            // the join to ORG_D2 adds type, name and sequence, and ORG_D2_50 = '051001' keeps only
            // operations whose valid-flag column holds that value. A user in two roles that both
            // grant an operation gets it twice, once per role, possibly with different statuses,
            // and the caller has to reconcile them.
            string sqlText = "select ORG_D2_30,ORG_D2_40,ORG_D2_60,ORG_C4_40 from ORG_C4 inner join ORG_D2 on ORG_D2_10 = ORG_C4_30 where ORG_D2_50 = '051001' and ORG_C4_10 in (" + userRoleIds + ") and ORG_C4_20 = '" + menuId + "'";
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                while (idrResult.Read())
                {
                    // Each row becomes one MsOperateLib; OperateStatus is the role's ORG_C4_40
                    // value, not a default taken from ORG_D2.
                    MsOperateLib operateLib = new MsOperateLib();
                    operateLib.OperateType = idrResult["ORG_D2_30"].ToString();
                    operateLib.OperateName = idrResult["ORG_D2_40"].ToString();
                    operateLib.Sequence = idrResult["ORG_D2_60"].ToString();
                    operateLib.OperateStatus = idrResult["ORG_C4_40"].ToString();
                    listOperateLib.Add(operateLib);
                }

            }

            return listOperateLib;
        }


        /// <summary>
        /// 获取菜单操作权限
        /// </summary>
        /// <param name="loginUser">登录人</param>
        /// <param name="msMenu">菜单Url</param>
        /// <returns>返回一个操作类型和权限操作信息对象的List</returns>

        public List<MsOperateLib> SysMenuDetailRight(LoginUser loginUser, string pageUrl)
        {
            // Only the role check guards this method. An empty pageUrl still runs the query and
            // simply matches functions whose stored path is empty.
            List<MsOperateLib> listOperateLib = new List<MsOperateLib>();

            string userRoleIds = getUserRoleIds(loginUser);

            if (string.IsNullOrEmpty(userRoleIds))
            {
                return listOperateLib;
            }

            StringBuilder sbSqlText = new StringBuilder();
            // The page is resolved by the scalar subquery on ORG_D1_30 among rows with ORG_D1_90 =
            // '0', the column the readers map to deleteFlag. SQL Server raises an error if that
            // subquery yields more than one row, so page paths must stay unique among undeleted
            // functions, which CheckPagePathExist tests for. escapeSqlValue doubles any single
            // quote in the path before it is placed inside the literal.
            string sqlText = "select ORG_D4_20,"
                + "ORG_D4_30,ORG_D4_40,ORG_D2_40,ORG_D2_30,ORG_D2_60 "
                + "from ORG_D4 inner join ORG_D2 on ORG_D2_10 = ORG_D4_30 where ORG_D2_50 = '051001' and ORG_D4_10 in (" + userRoleIds + ")  and ORG_D4_20 = (SELECT ORG_D1_10 FROM ORG_D1 WHERE ORG_D1_30 = '" + escapeSqlValue(pageUrl) + "' AND ORG_D1_90='0')";
                

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                while (idrResult.Read())
                {
                    MsOperateLib operateLib = new MsOperateLib();
                    // Same field mapping as the menu variant, but the status comes from ORG_D4_40,
                    // the role-function grant written by SaveRoleFunction, not from ORG_C4.
                    operateLib.OperateType = idrResult["ORG_D2_30"].ToString();
                    operateLib.OperateName = idrResult["ORG_D2_40"].ToString();
                    operateLib.Sequence = idrResult["ORG_D2_60"].ToString();
                    operateLib.OperateStatus = idrResult["ORG_D4_40"].ToString();
                    listOperateLib.Add(operateLib);
                }

            }

            return listOperateLib;
        }


        #endregion

        /**功能点数据权限**/
        #region 功能点数据权限

        /// <summary>
        /// 获取菜单数据权限
        /// </summary>
        /// <param name="loginUser">登录人</param>
        /// <param name="msMenu">菜单Id</param>
        /// <returns>返回一个where子句,如果子句为空表示添加菜单时无权限设置</returns>
        public string SysUserDataRight(LoginUser loginUser, string functionId, string sequence)
        {
            // Function-level twin of SysMenuDataRight: the same default slot, but the combination
            // comes from ORG_D3, the role-function table filled by addFunctionRightSql.
            if (string.IsNullOrEmpty(sequence))
            {
                sequence = "1";
            }
            // Same role resolution as the menu methods; an empty result or missing function id
            // closes access below.
            string userRoleIds = getUserRoleIds(loginUser);
            if (string.IsNullOrEmpty(userRoleIds) || string.IsNullOrEmpty(functionId))
            {
                return " 1 = 0 "; ;
            }

            string menuData = string.Empty;
            string functionTableName = string.Empty;
            StringBuilder sbSqlText = new StringBuilder();
            // ORG_D3_20 joins straight to ORG_D1, so the ORG_D1_100 prefix belongs to the function
            // itself rather than to a menu. ORG_D1_40 is selected but not read.
            sbSqlText.Append(" select ORG_D3_30,ORG_D1_40,ORG_D1_100 from ORG_D3 ");
            sbSqlText.Append(" left join ORG_D1 ON ORG_D1_10 = ORG_D3_20 ");
            sbSqlText.Append(" where ORG_D3_10 in (").Append(userRoleIds).Append(") ");
            sbSqlText.Append(" and ORG_D3_20 = '").Append(functionId).Append("' ");
            sbSqlText.Append(" and ORG_D3_40 = '").Append(sequence).Append("' ");
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sbSqlText.ToString()))
            {
                // Last row wins when several roles map a combination to this function and slot; no
                // order is imposed.
                while (idrResult.Read())
                {
                    menuData = idrResult["ORG_D3_30"].ToString();
                    functionTableName = idrResult["ORG_D1_100"].ToString();
                }

            }


            // An empty tableName lets the column-based options use the function's ORG_D1_100
            // prefix, or fall to the no-rows clause if that prefix is empty as well.
            return getRightInfoByCombinateId(loginUser, menuData, functionTableName, string.Empty);
        }

        /// <summary>
        /// 获取菜单数据权限
        /// </summary>
        /// <param name="loginUser">登录人</param>
        /// <param name="msMenu">菜单Id</param>
        /// <param name="tableName">菜单中所有的字段名</param>
        /// <returns>返回一个where子句,如果子句为空表示添加菜单时无权限设置</returns>

        public string SysUserDataRight(LoginUser loginUser, string functionId, string sequence, string tableName)
        {
            if (string.IsNullOrEmpty(sequence))
            {
                sequence = "1";
            }
            string userRoleIds = getUserRoleIds(loginUser);
            // This overload does not reject an empty tableName. In that case
            // getRightInfoByCombinateId falls back to the function's own ORG_D1_100 prefix,
            // exactly as the three-argument form does.
            if (string.IsNullOrEmpty(userRoleIds) || string.IsNullOrEmpty(functionId))
            {
                return " 1 = 0 "; ;
            }

            string menuData = string.Empty;
            string functionTableName = string.Empty;

            StringBuilder sbSqlText = new StringBuilder();
            // Same ORG_D3 lookup as the three-argument overload, keyed by role list, function id
            // and slot.
            sbSqlText.Append(" select ORG_D3_30,ORG_D1_40,ORG_D1_100 from ORG_D3 ");
            sbSqlText.Append(" left join ORG_D1 ON ORG_D1_10 = ORG_D3_20 ");
            sbSqlText.Append(" where ORG_D3_10 in (").Append(userRoleIds).Append(") ");
            sbSqlText.Append(" and ORG_D3_20 = '").Append(functionId).Append("' ");
            sbSqlText.Append(" and ORG_D3_40 = '").Append(sequence).Append("' ");
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sbSqlText.ToString()))
            {
                while (idrResult.Read())
                {
                    menuData = idrResult["ORG_D3_30"].ToString();
                    functionTableName = idrResult["ORG_D1_100"].ToString();
                }
            }

            // A non-empty tableName overrides the function's stored prefix in every column-based
            // option.
            return getRightInfoByCombinateId(loginUser, menuData, functionTableName, tableName);
        }

        /// <summary>
        /// 获取菜单操作权限
        /// </summary>
        /// <param name="loginUser">登录人</param>
        /// <param name="msMenu">菜单Id</param>
        /// <returns>返回一个操作类型和权限操作信息对象的List</returns>

        public List<MsOperateLib> UserOperateRight(LoginUser loginUser, string functionId)
        {
            // Returns an empty list rather than null whenever the role list or the function id is
            // missing.
            List<MsOperateLib> listOperateLib = new List<MsOperateLib>();

            string userRoleIds = getUserRoleIds(loginUser);

            if (string.IsNullOrEmpty(userRoleIds) || string.IsNullOrEmpty(functionId))
            {
                return listOperateLib;
            }

            StringBuilder sbSqlText = new StringBuilder();
            // Same shape as the menu operation query, but grants come from ORG_D4 keyed by
            // function id. Rows are limited to operations whose ORG_D2_50 valid-flag is '051001',
            // and one entry is produced per granting role.
            string sqlText = "select ORG_D2_30,ORG_D2_40,ORG_D2_60,ORG_D4_40 from ORG_D4 inner join ORG_D2 on ORG_D2_10 = ORG_D4_30 where ORG_D2_50 = '051001' and ORG_D4_10 in (" + userRoleIds + ") and ORG_D4_20 = '" + functionId + "'";
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                while (idrResult.Read())
                {
                    MsOperateLib operateLib = new MsOperateLib();
                    operateLib.OperateType = idrResult["ORG_D2_30"].ToString();
                    operateLib.OperateName = idrResult["ORG_D2_40"].ToString();
                    operateLib.Sequence = idrResult["ORG_D2_60"].ToString();
                    operateLib.OperateStatus = idrResult["ORG_D4_40"].ToString();
                    listOperateLib.Add(operateLib);
                }

            }

            return listOperateLib;
        }

        /// <summary>
        /// 通过功能点Url获取菜单数据权限
        /// </summary>
        /// <param name="loginUser">登录人</param>
        /// <param name="msMenu">菜单Id</param>
        /// <returns>返回一个where子句,如果子句为空表示添加菜单时无权限设置</returns>
        public string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence)
        {
            // Identical to SysUserDataRight except that the function is found from its page path
            // instead of its id.
            if (string.IsNullOrEmpty(sequence))
            {
                sequence = "1";
            }
            string userRoleIds = getUserRoleIds(loginUser);
            // A missing role list or page path both give the no-rows clause.
            if (string.IsNullOrEmpty(userRoleIds) || string.IsNullOrEmpty(pageUrl))
            {
                return " 1 = 0 ";
            }

            string menuData = string.Empty;
            string functionTableName = string.Empty;
            StringBuilder sbSqlText = new StringBuilder();
            sbSqlText.Append(" select ORG_D3_30,ORG_D1_40,ORG_D1_100 from ORG_D3 ");
            sbSqlText.Append(" left join ORG_D1 ON ORG_D1_10 = ORG_D3_20 ");
            sbSqlText.Append(" where ORG_D3_10 in (").Append(userRoleIds).Append(") ");
            sbSqlText.Append(" and ORG_D3_20 = ");
            // The function id comes from the page path through a scalar subquery restricted to
            // undeleted rows. More than one match makes SQL Server raise an error; no match makes
            // the comparison with NULL fail, so no slot row is read and the result is the no-rows
            // clause.
            sbSqlText.Append("  (SELECT ORG_D1_10 FROM ORG_D1 WHERE ORG_D1_30 = '" + escapeSqlValue(pageUrl) + "' AND ORG_D1_90='0')");
            sbSqlText.Append(" and ORG_D3_40 = '").Append(sequence).Append("' ");
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sbSqlText.ToString()))
            {
                while (idrResult.Read())
                {
                    // If several roles have a combination on this function and slot, the last row
                    // read decides.
                    menuData = idrResult["ORG_D3_30"].ToString();
                    functionTableName = idrResult["ORG_D1_100"].ToString();
                }

            }
            // Empty tableName: column-based options use the function's ORG_D1_100 prefix.
            return getRightInfoByCombinateId(loginUser, menuData, functionTableName, string.Empty);
        }

        /// <summary>
        /// 通过功能点Url获取菜单数据权限
        /// </summary>
        /// <param name="loginUser">登录人</param>
        /// <param name="msMenu">菜单Id</param>
        /// <param name="tableName">菜单中所有的字段名</param>
        /// <returns>返回一个where子句,如果子句为空表示添加菜单时无权限设置</returns>

        public string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence, string tableName)
        {
            // Same slot default as the other page-path overload.
            if (string.IsNullOrEmpty(sequence))
            {
                sequence = "1";
            }
            string userRoleIds = getUserRoleIds(loginUser);
            // tableName is not checked here; an empty one falls back to the function's stored
            // prefix just like the three-argument form.
            if (string.IsNullOrEmpty(userRoleIds) || string.IsNullOrEmpty(pageUrl))
            {
                return " 1 = 0 ";
            }

            string menuData = string.Empty;
            string functionTableName = string.Empty;
            StringBuilder sbSqlText = new StringBuilder();
            sbSqlText.Append(" select ORG_D3_30,ORG_D1_40,ORG_D1_100 from ORG_D3 ");
            sbSqlText.Append(" left join ORG_D1 ON ORG_D1_10 = ORG_D3_20 ");
            sbSqlText.Append(" where ORG_D3_10 in (").Append(userRoleIds).Append(") ");
            sbSqlText.Append(" and ORG_D3_20 = ");
            // Same path-to-id subquery as above, with the path's quotes doubled by escapeSqlValue.
            sbSqlText.Append("  (SELECT ORG_D1_10 FROM ORG_D1 WHERE ORG_D1_30 = '" + escapeSqlValue(pageUrl) + "' AND ORG_D1_90='0')");
            sbSqlText.Append(" and ORG_D3_40 = '").Append(sequence).Append("' ");
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sbSqlText.ToString()))
            {
                while (idrResult.Read())
                {
                    // Last row read decides when several roles qualify.
                    menuData = idrResult["ORG_D3_30"].ToString();
                    functionTableName = idrResult["ORG_D1_100"].ToString();
                }

            }

            // A non-empty tableName replaces the function's prefix for all column-based options.
            return getRightInfoByCombinateId(loginUser, menuData, functionTableName, tableName);
        }

        #endregion


        /// <summary>
        /// 获取某个权限组合下的数据
        /// 当参数functionTableName和tableName都为空的情况下，表示在添加菜单权限，则菜单数据权限不应该使用功能点数据权限和菜单操作数据权限
        /// </summary>
        /// <param name="combinateId">权限组合Id</param>
        /// <returns>返回一个where子句</returns>
        private string getRightInfoByCombinateId(LoginUser loginUser, string combinateId, string functionTableName, string tableName)
        {
            // Stays empty, and is returned unchanged, when the data set is null or has no table;
            // in that case the caller receives an empty string rather than the no-rows clause.
            string rightData = string.Empty;
            // An empty combination id means no slot row was found for the user, so access is
            // closed.
            if (string.IsNullOrEmpty(combinateId))
            {
                return " 1 = 0 ";
            }

            // Pulls every ORG_C2 option of the combination together with its ORG_C5 definition:
            // ORG_C5_40 is a SQL template containing the token PARAM1, ORG_C2_40 holds the chosen
            // values, and ORG_C2_60 the connector to the next option. The inner join to ORG_C1
            // requires the combination row to exist, only ORG_C5 rows with valid-flag '051001' are
            // kept, and ORG_C5_80 fixes the order in which options are chained.
            string sqlText = " select ORG_C1_20,ORG_C5_20,ORG_C5_30,ORG_C5_40,ORG_C5_80,ORG_C2_40,ORG_C2_50,ORG_C2_60  from ORG_C2 inner join ORG_C5 on ORG_C5_10 = ORG_C2_30  inner join ORG_C1 on ORG_C1_10 = ORG_C2_20  where ORG_C5_70 = '051001' and ORG_C2_20 = '" + combinateId + "' order by ORG_C5_80";

            DataSet dsResult = DataAccessor.ExecuteDataSet(sqlText);
            if (dsResult != null && dsResult.Tables.Count > 0)
            {
                // logicStr is the connector produced by the previous row and role3SeachStr the
                // value list computed for a previous row. Both carry over between iterations, so
                // the order of the options changes the result.
                string logicStr = string.Empty;
                string sParam = string.Empty;
                string rightCode = string.Empty;
                string sRightSqlText = string.Empty;
                string rightType = string.Empty;
                string role3SeachStr = string.Empty;

                DataRow dr = null;
                // The whole result is wrapped in one pair of parentheses so a caller can append it
                // with AND without the internal ORs leaking out of the group.
                rightData = "(";
                for (int i = 0; i < dsResult.Tables[0].Rows.Count; i++)
                {
                    dr = dsResult.Tables[0].Rows[i];
                    sParam = dr["ORG_C2_40"].ToString();
                    sRightSqlText = dr["ORG_C5_40"].ToString();
                    rightCode = dr["ORG_C5_20"].ToString();
                    rightType = dr["ORG_C5_30"].ToString();
                    if (rightCode == "044001")
                    {
                        // Code '044001' reuses whatever role3SeachStr an earlier row produced, or
                        // '0' if none has, instead of computing its own list; it therefore depends
                        // on being ordered after a row that fills that value.
                        rightData += logicStr + " (" + sRightSqlText.Replace("PARAM1", string.IsNullOrEmpty(role3SeachStr) ? "0" : role3SeachStr) + ") ";
                    }
                    else
                    {
                        // These five types compute a value list from the user's profile via
                        // getRightDataByType and substitute it for PARAM1. An empty list becomes
                        // '0' so the template still reads as valid SQL: 'X IN (PARAM1)' turns into
                        // 'X IN (0)', which matches nothing.
                        if (rightType == "912001" || rightType == "912002" || rightType == "912014" || rightType == "912015" || rightType == "912016")
                        {
                            role3SeachStr = getRightDataByType(loginUser, dr["ORG_C5_20"].ToString(), rightType);
                            rightData += logicStr + " (" + sRightSqlText.Replace("PARAM1", string.IsNullOrEmpty(role3SeachStr) ? "0" : role3SeachStr) + ") ";
                        }
                        else if (rightType == "912009" || rightType == "912010" || rightType == "912011" || rightType == "912012" || rightType == "912013")
                        {
                            // These five types ignore the template and build a column test
                            // '<prefix>_999n IN (...)' through getMenuRightByType. The prefix is
                            // the caller's tableName when given, otherwise the function's
                            // ORG_D1_100, and with neither the option becomes the no-rows clause.
                            if (!string.IsNullOrEmpty(tableName))
                            {
                                role3SeachStr = getMenuRightByType(loginUser, rightType, tableName);
                                rightData += logicStr + " (" + role3SeachStr + ") ";
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(functionTableName))
                                {
                                    role3SeachStr = getMenuRightByType(loginUser, rightType, functionTableName);
                                    rightData += logicStr + " (" + role3SeachStr + ") ";
                                }
                                else
                                {
                                    // No prefix is available, so this option alone can match
                                    // nothing; when it is joined with or, the other options can
                                    // still admit rows.
                                    rightData += logicStr + " 1 = 0 ";
                                }
                            }

                        }
                        else if (rightType == "912017")
                        {
                            // Type '912017' follows the same substitute-the-profile-list path as
                            // the first group of types.
                            role3SeachStr = getRightDataByType(loginUser, dr["ORG_C5_20"].ToString(), rightType);
                            rightData += logicStr + " (" + sRightSqlText.Replace("PARAM1", string.IsNullOrEmpty(role3SeachStr) ? "0" : role3SeachStr) + ") ";
                        }
                        else
                        {
                            // Every other type substitutes the stored values directly. One value
                            // replaces PARAM1 once; several comma-separated values produce one
                            // copy of the template per value joined by or. With template 'C IN
                            // (PARAM1)' and values '4,5' the appended text is '( (C IN (4)) or  (C
                            // IN (5)))'.
                            string[] arrParam = sParam.Split(',');
                            if (arrParam.Length == 1)
                            {
                                rightData += logicStr + " (" + sRightSqlText.Replace("PARAM1", sParam) + ") ";
                            }
                            else
                            {
                                string conditions = string.Empty;

                                foreach (var item in arrParam)
                                {
                                    // Each copy ends with '@' as a temporary separator; trimming
                                    // the last one and replacing the rest by ' or ' leaves no
                                    // trailing connector. Any '@' already in a template is also
                                    // turned into ' or ', so templates must not contain that
                                    // character.
                                    conditions += " (" + sRightSqlText.Replace("PARAM1", item) + ")@";
                                }
                                conditions = conditions.TrimEnd('@');
                                conditions = conditions.Replace("@", " or ");
                                rightData += logicStr + "(" + conditions + ")";

                            }

                        }
                    }
                    // The connector read from this row is stored for the next row, so the first
                    // option has none and the last row's connector is never used. Options A (and),
                    // B (or), C give '( (A) and (B) or (C) )' with no inner grouping, which SQL
                    // evaluates as (A and B) or C.
                    logicStr = getLogicStr(dr["ORG_C2_60"].ToString());
                }
                rightData += ")";
                // Length 2 means only the opening and closing parentheses were written, i.e. the
                // combination had no qualifying option. An empty pair would not parse, so the
                // no-rows clause replaces it.
                if (rightData.Length == 2)
                {
                    rightData = " 1 = 0 ";
                }
            }

            return rightData;
        }

        /// <summary>
        /// Chooses the column suffix and the user attribute for a column-based option and hands
        /// both to getRightData. With tableName 'ASM_A1', type '912010' and DeptId '12' the result
        /// is 'ASM_A1_9991 IN (12)'. The prefix comes from the caller or from ORG_D1_100, so the
        /// target table must carry the matching _999n columns.
        /// </summary>
        private string getMenuRightByType(LoginUser loginUser, string rightType, string tableName)
        {
            string rightData = string.Empty;

            if (rightType == "912009") //All
            {
                rightData = getRightData(tableName, "_9990", loginUser.OrganId);
            }
            else if (rightType == "912010") //Local
            {
                rightData = getRightData(tableName, "_9991", loginUser.DeptId);
            }
            else if (rightType == "912011") //LocalOrAll
            {
                // Expands the user's department to itself and every descendant via
                // GetAllSubDeptInfoById, still tested against the _9991 column, e.g. 'ASM_A1_9991
                // IN (12,15,16)'.
                string dSubDeptIds = getAllSubDeptById(loginUser.DeptId);
                rightData = getRightData(tableName, "_9991", dSubDeptIds);
            }
            else if (rightType == "912012") //Position
            {
                rightData = getRightData(tableName, "_9992", loginUser.PosId);
            }
            else //rightType 是912013时或未知值 Self
            {
                // Every value not matched above, including an empty type, ends here and limits
                // rows to the user's own id in the _9994 column.
                rightData = getRightData(tableName, "_9994", loginUser.UserId);
            }
            return rightData;

        }

        /// <summary>
        /// Builds '&lt;tableName&gt;&lt;fieldName&gt; IN (...)', where fieldName already carries
        /// the leading underscore. Values are inserted without quotes, so data must be a bare comma
        /// list of numbers such as '5' or '5,8'.
        /// </summary>
        private string getRightData(string tableName, string fieldName, string data)
        {
            string returnStr = string.Empty;

            if (string.IsNullOrEmpty(data))
            {
                // An empty value still yields a test that parses, IN (0), matching only id 0.
                returnStr = tableName + fieldName + " IN (0)";
            }
            else
            {
                returnStr = tableName + fieldName + " IN (" + data + ")";
            }

            return returnStr;
        }

        /// <summary>
        /// Resolves which id list a profile-based option substitutes for PARAM1. The ORG_C5_20 code
        /// is looked up as a dictionary entry, and its categoryCode2 picks department, position,
        /// organ, a stored department list or the user id; only the '927001' family also looks at
        /// rightType to decide how far up the department tree to go.
        /// </summary>
        private string getRightDataByType(LoginUser loginUser, string rightCode, string rightType)
        {
            string returnStr = string.Empty;
            DictionaryInterface dictInterface = new DictionaryInterface();


            // categoryCode2 is read straight away, so every code stored in ORG_C5_20 for these
            // types needs a dictionary entry that GetDictObject returns.
            MsDict rightDict = dictInterface.GetDictObject(rightCode);

            if (rightDict.categoryCode2 == "927001") //指旧的下拉权限
            {
                if (rightType == "912001") //all
                {
                    // '912001' uses the user's department id alone; the next three branches widen
                    // the scope by cutting 1, 2 or 3 segments off the department code before
                    // collecting every department under that ancestor.
                    returnStr = loginUser.DeptId;
                }
                else if (rightType == "912014") //up0
                {
                    returnStr = getAllSubDeptById(loginUser.DeptId, 1);
                }
                else if (rightType == "912015") //up1
                {
                    returnStr = getAllSubDeptById(loginUser.DeptId, 2);
                }
                else if (rightType == "912016") //up2
                {
                    returnStr = getAllSubDeptById(loginUser.DeptId, 3);
                }
                else //local 默认
                {
                    // Any other rightType in this family takes the department plus all its
                    // descendants as returned by GetAllSubDeptInfoById.
                    returnStr = getAllSubDeptById(loginUser.DeptId);

                }
            }
            else if (rightDict.categoryCode2 == "927003") //position
            {
                returnStr = loginUser.PosId;
            }
            else if (rightDict.categoryCode2 == "927004") //organ
            {
                returnStr = loginUser.OrganId;
            }
            else if (rightDict.categoryCode2 == "927005") //locallike
            {
                // Reads a department list stored on the user's own row; whatever text is there is
                // substituted for PARAM1 verbatim.
                returnStr = getSetDeptIdByLoginUserId(loginUser.UserId);
            }
            else //self 默认
            {
                // Anything not covered above restricts to the user's own id.
                returnStr = loginUser.UserId;
            }

            return returnStr;
        }

        /// <summary>
        /// Finds the ancestor that lies level segments above deptId and returns every department
        /// whose level code starts with the ancestor's code, as a comma list. Level codes are
        /// treated as 4-character segments. Code '000100020003' with level 1 cuts 4 characters,
        /// leaving prefix '00010002', which matches that node and everything beneath it.
        /// </summary>
        private string getAllSubDeptById(string deptId, int level)
        {
            string returnStr = string.Empty;

            SysCommonInterface commonInterface = new SysCommonInterface();
            // An unknown department leaves the result empty; callers turn that into '0'.
            MsDept deptBaseInfo = commonInterface.GetDeptInfoById(deptId);
            if (null != deptBaseInfo)
            {
                int substringLen = level * 4;
                string deptLayLike = string.Empty;
                // When the cut would remove the whole code or more, for example level 3 on a
                // 12-character code, the first 4-character segment is used instead, so the scope
                // becomes everything under the top segment. A code shorter than 4 characters would
                // make Substring throw.
                if (substringLen < deptBaseInfo.deptLevelCode.Length)
                {
                    deptLayLike = deptBaseInfo.deptLevelCode.Substring(0, deptBaseInfo.deptLevelCode.Length - substringLen);
                }
                else
                {
                    deptLayLike = deptBaseInfo.deptLevelCode.Substring(0, 4);
                }

                // LIKE with a trailing % keeps the ancestor itself as well as all descendants at
                // any depth.
                string sWhere = " SYS_A2_30 LIKE '" + deptLayLike + "%' ";

                List<MsDept> listDeptId = new List<MsDept>();
                listDeptId = commonInterface.GetDeptInfoByWhere(sWhere);
                // Ids are joined with commas and the trailing one trimmed, e.g. '4,9,12'; no rows
                // leave the result empty.
                if (listDeptId != null && listDeptId.Count > 0)
                {
                    foreach (MsDept dept in listDeptId)
                    {
                        returnStr += dept.deptId + ",";
                    }
                    returnStr = returnStr.TrimEnd(',');
                }
            }
            deptBaseInfo = null;
            commonInterface = null;
            return returnStr;
        }

        /// <summary>
        /// Same comma-list shape as the level overload, but the set of departments is whatever
        /// SysCommonInterface.GetAllSubDeptInfoById returns for deptId.
        /// </summary>
        private string getAllSubDeptById(string deptId)
        {
            string returnStr = string.Empty;

            List<MsDept> listDeptId = new List<MsDept>();
            listDeptId = new SysCommonInterface().GetAllSubDeptInfoById(deptId);
            if (listDeptId != null && listDeptId.Count > 0)
            {
                foreach (MsDept dept in listDeptId)
                {
                    returnStr += dept.deptId + ",";
                }
                returnStr = returnStr.TrimEnd(',');
            }

            return returnStr;
        }

        /// <summary>
        /// Returns the SYS_A1_230 text of the user unchanged. userId is pasted unquoted, so it must
        /// be numeric.
        /// </summary>
        private string getSetDeptIdByLoginUserId(string userId)
        {
            string returnStr = string.Empty;

            string sqlText = "SELECT SYS_A1_230 FROM SYS_A1 WHERE SYS_A1_10=" + userId;
            object result = DataAccessor.ExecuteScalar(sqlText);

            if (null != result)
            {
                returnStr = result.ToString();
            }
            else
            {
                // With no row the method returns the text ' 1=0 ', which the caller then
                // substitutes for PARAM1 like any other value.
                returnStr = " 1=0 ";
            }

            return returnStr;
        }



        /// <summary>
        /// '078002' is the only code read as OR; any other value, the empty string included, joins
        /// with AND.
        /// </summary>
        private string getLogicStr(string logicCode)
        {
            string strLogic = string.Empty;

            if (logicCode == "078002")
            {
                strLogic = " or ";
            }
            else
            {
                strLogic = " and ";
            }

            return strLogic;
        }


        private string getUserRoleIds(string sUserId)
        {
            string filter = string.Empty;

            StringBuilder sbSqlText = new StringBuilder();
            sbSqlText.Append("SELECT PUR_A1_10 AS ROLEID,PUR_A1_40 AS RANGE,PUR_A1_50 AS RANGETYPE FROM PUR_A1 WHERE PUR_A1_70='0'");

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sbSqlText.ToString()))
            {
                string sUserIdStr = string.Empty;
                while (idrResult.Read())
                {
                    sUserIdStr = getUserRangeIdsByType(idrResult["RANGETYPE"].ToString(), idrResult["RANGE"].ToString());

                    if (StringIsInStringArray(sUserId, sUserIdStr))
                    {
                        filter += idrResult["ROLEID"].ToString() + ",";
                    }
                }
                filter = filter.TrimEnd(',');
            }
            return filter;
        }

        /// <summary>
        /// Collects every PUR_A1 role whose range includes this user, matching the range against a
        /// different profile field per range type, and returns their ids as a comma list. Only rows
        /// with PUR_A1_70 = '0' are considered, and each role appears at most once because each row
        /// is visited once.
        /// </summary>
        private string getUserRoleIds(LoginUser msUser)
        {
            string filter = string.Empty;

            StringBuilder sbSqlText = new StringBuilder();
            sbSqlText.Append("SELECT PUR_A1_10 AS ROLEID,PUR_A1_40 AS RANGE,PUR_A1_50 AS RANGETYPE FROM PUR_A1 WHERE PUR_A1_70='0' ");

            // Tables[0] is read before any null test, so ExecuteDataSet must return a data set
            // with at least one table; the check below then covers only the table's rows.
            System.Data.DataTable roleTable = DataAccessor.ExecuteDataSet(sbSqlText.ToString()).Tables[0];
            sbSqlText.Clear();
            if (roleTable != null && roleTable.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in roleTable.Rows)
                {
                    // The range type selects which field of the login user is searched for in the
                    // comma-separated PUR_A1_40 list: user id, department, position or class.
                    switch (dr["RANGETYPE"].ToString())
                    {
                        case "0":
                            //全部
                            if (StringIsInStringArray(msUser.UserId, dr["RANGE"].ToString()))
                            {
                                filter += dr["ROLEID"].ToString() + ",";
                            }
                            break;
                        case "1":
                            //按部门
                            if (StringIsInStringArray(msUser.DeptId, dr["RANGE"].ToString()))
                            {
                                filter += dr["ROLEID"].ToString() + ",";
                            }
                            break;
                        case "2":
                            //按岗位
                            if (StringIsInStringArray(msUser.PosId, dr["RANGE"].ToString()))
                            {
                                filter += dr["ROLEID"].ToString() + ",";
                            }
                            break;
                        case "3":
                            //按班组
                            if (StringIsInStringArray(msUser.ClassId, dr["RANGE"].ToString()))
                            {
                                filter += dr["ROLEID"].ToString() + ",";
                            }
                            break;
                        // Type '9' adds the role for every user without looking at the range.
                        case "9":
                            //个人
                            filter += dr["ROLEID"].ToString() + ",";
                            break;
                        // Unknown range types add nothing.
                        default:
                            break;
                    }

                }
                // A list such as '3,7,' loses its trailing comma. No matching role leaves the
                // string empty, which every public data-right method treats as no access.
                filter = filter.TrimEnd(',');
            }
            return filter;
        }

        private string getUserRangeIdsByType(string sRangeType, string sRangeIds)
        {
            string filter = string.Empty;

            string sqlText = string.Empty;

            switch (sRangeType)
            {
                case "0":
                    filter = sRangeIds;
                    break;
                case "1":
                    sqlText = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R1_10 FROM SYS_R1 WHERE SYS_R1_20 IN(" + sRangeIds + ")) AND SYS_A1_90='0'";
                    break;
                case "2":
                    sqlText = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R2_10 FROM SYS_R2 WHERE SYS_R2_20 IN(" + sRangeIds + ")) AND SYS_A1_90='0'";
                    break;
                case "3":
                    sqlText = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R8_10 FROM SYS_R8 WHERE SYS_R8_20 IN(" + sRangeIds + ")) AND SYS_A1_90='0'";
                    break;
                case "9":
                    sqlText = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_90='0'";
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(sqlText))
            {
                using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
                {
                    while (idrResult.Read())
                    {
                        filter += idrResult["USERID"].ToString() + ",";
                    }
                    filter = filter.TrimEnd(',');
                }
            }
            return filter;

        }


        /// <summary>
        /// 给定用户Id在给定的字符串数组中是否存在
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="userIdStr">逗号分隔的字符串集合</param>
        /// <returns>存在返回true，不存在返回false</returns>
        private static bool StringIsInStringArray(string userId, string userIdStr)
        {
            // Exact, case-sensitive match against each comma-separated item; spaces are not
            // trimmed, so '5, 6' does not contain '6'.
            bool isExist = false;

            // An empty id or an empty list never matches, so a user without a department, position
            // or class gains no role through that range type.
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(userIdStr))
            {
                return false;
            }

            string[] arrStr = userIdStr.Split(',');
            for (int i = 0; i < arrStr.Length; i++)
            {
                if (arrStr[i] == userId)
                {
                    isExist = true;
                    break;
                }
            }

            return isExist;
        }


        /// <summary>
        /// 资产系统取用户的数据权限
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public  string GetDataPrvForAsset(string userId)
        {
            // Builds the asset-system restriction for a user from the ORG_C1 data rights whose
            // ranges include the user, their department, position or class. Returns admin for
            // unrestricted access, an empty string when no rule applies, or ' (c1 or c2 ...) '
            // over ASM_A1 columns for the wrappers to place inside a subquery.
            string userPrv = string.Empty;

            string deptId = getDeptByUserId(userId);    //获取部门ID
            string positionId = getPositionByUserId(userId);    //获取岗位ID
            string classId = getClassByUserId(userId);     //获取班组ID
            List<string> roleIdList = new List<string>();          //所有的数据权限范围ID
            // Each call appends, without duplicates, the ORG_C1_10 ids whose ORG_C1_50 equals the
            // given type and whose ORG_C1_40 range contains the given id.
            GetUserRoleIds(ref roleIdList, "0", userId);            //获取UserId和权限范围ID维护表中类型为0的角色ID（全部）
            GetUserRoleIds(ref roleIdList, "1", deptId);            //获取部门和权限范围ID维护表中类型为1的角色ID
            GetUserRoleIds(ref roleIdList, "2", positionId);        //获取岗位和权限范围ID维护表中类型为2的角色ID
            GetUserRoleIds(ref roleIdList, "3", classId);           //获取班组和权限范围ID维护表中类型为3的角色ID
            //roleIdList就是当前人能看到所有的权限数据
            List<MsDataRightInfo> rightList = new List<MsDataRightInfo>();          //用户所拥有的数据权限范围集合
            string dataRightIds = string.Empty;                     //当前用户拥有的所有的权限
            // Produces e.g. '2,5,9'; an empty list is turned into '0' inside GetDataRightInfoList
            // so the IN clause still parses.
            for (int i = 0; i < roleIdList.Count; i++)
            {
                dataRightIds = dataRightIds + roleIdList[i] + ",";  //拼接所有的数据权限范围ID
            }
            dataRightIds = dataRightIds.TrimEnd(',');              //去掉最后一个多余的逗号
            rightList = GetDataRightInfoList(dataRightIds);     //获取所有的数据权限范围信息
            
            List<string> result = new List<string>();               //存放构建SQL片段的数据
            Boolean flag = false;                                   //判断有没有全部这个权限
            // Each data right carries its own ORG_C2 rows. Every row contributes one condition,
            // and any '044001' row makes the final answer admin.
            for (int i = 0; i < rightList.Count; i++)
            {
                List<MsRoleRight> roleRightList = rightList[i].msRoleRightList;
                for (int j = 0; j < roleRightList.Count; j++)
                {
                    if (roleRightList[j].rightCode == "044001")
                    {
                        flag = true;
                        // break leaves only the inner loop; later data rights are still walked,
                        // but once flag is set their conditions are discarded.
                        break;                                      //当班组下的权限维护数据有044001（全部）类型时，则退出
                    }

                    else if (roleRightList[j].rightCode == "044002") //机构
                    {
                    }
                    else if (roleRightList[j].rightCode == "044003" || roleRightList[j].rightCode == "044004" || roleRightList[j].rightCode == "044008") //默认权限是否只看自己拥有的权限还是登录人所在的层级以下的部门   
                    {
                        // rightFlag '0' means the stored defaultRange ids are used as they are;
                        // other flags derive the ids from the user.
                        if (roleRightList[j].rightFlag == "0") //默认
                        {
                            // GetRoleString maps the code to an ASM_A1 column: '044003' with range
                            // '4,6' gives ' ASM_A1_160 in (4,6) '.
                            result.Add(GetRoleString(roleRightList[j].rightCode, roleRightList[j].defaultRange));
                        }
                        else if (roleRightList[j].rightCode == "044008") //本人
                        {
                            // With a non-zero flag, code '044008' limits rows to the user's own id
                            // in ASM_A1_110.
                            result.Add(GetSelfUser(userId));
                        }
                        else  //本部门
                        {
                            // Codes '044003' and '044004' with flag '1' use the user's department;
                            // any other non-zero flag uses the department with all descendants.
                            result.Add(GetLocalDept(roleRightList[j].rightFlag, userId, roleRightList[j].rightCode));
                        }
                    }
                    else
                    {
                        // All remaining codes are handled as category or place restrictions
                        // through GetTypeCodeString.
                        result.Add(GetTypeCodeString(roleRightList[j]));
                    }
                }
            }
            //拼接SQL
            if (!flag)
            {
                // Conditions are ORed, so each additional rule widens rather than narrows what the
                // user sees. Two results 'A' and 'B' become ' (A or B ) '.
                if (result.Count > 0)
                {
                    userPrv = " (";
                    for (int i = 0; i < result.Count; i++)
                    {
                        if (i == 0)
                        {
                            userPrv += result[i];
                        }
                        else
                        {
                            userPrv = userPrv + " or " + result[i];
                        }
                    }
                    userPrv += " ) ";
                }
                else
                {
                    // No rule produced a condition; the wrappers turn an empty value into a
                    // subquery that matches nothing.
                    userPrv = string.Empty;
                }                
            }
            else//如果用户组下面存在全部权限，则直接返回admin
            {
                // The literal admin is a marker that the wrappers test with Contains, not SQL.
                userPrv = "admin";
            }
            return userPrv;
        }

        /// <summary>
        /// 资产系统取用户进行数据操作的数据权限
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="field">数据字段名</param>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public string GetDataPrvForOprateAsset(string tableName, string field, string userId)
        {
            // Wraps the asset restriction as ' AND field IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE
            // ...)' ready to append to an existing WHERE. The three outcomes are a real clause, a
            // restriction that matches nothing, or one that matches every asset.
            string userPrv = string.Empty;
            try
            {
                string dataPrv = GetDataPrvForAsset(userId);
                // Any text containing admin, even inside a condition, is treated as full access;
                // the non-empty test keeps an empty string out of this branch.
                if (!dataPrv.Contains("admin") && !string.IsNullOrEmpty(dataPrv))
                {
                    userPrv = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE " + dataPrv + " )";
                }
                else if (string.IsNullOrEmpty(dataPrv))
                {
                    // No rule at all closes access: WHERE 1=0 returns no asset ids.
                    userPrv = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=0 )";
                }
                else
                {
                    // The admin marker opens every asset through WHERE 1=1.
                    userPrv = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=1 )"; //配admin权限
                }
            }
            catch
            {
                
            }        
            return userPrv;
        }

        /// <summary>
        /// 资产系统取菜单的数据权限
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="rangType">操作类型</param>
        /// <returns></returns>
        public string GetDataPrvForAsset(string menuId, string userId, string rangType,string rangeStep)
        {
            // Needs an HTTP request whose session holds a LoginUser under 'LogUserInfo'; outside a
            // request HttpContext.Current is null and this line throws. The session user, not the
            // userId parameter, is what the right builders below receive.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string mResultString = string.Empty;
            DataSet dsResult = new DataSet();

            // Role ids come from PUR_A1 ranges matched against the user's id, department, position
            // and class, joined with commas.
            string roleIdStr = GetRoleListByUserId(userId);       


            StringBuilder sbSqlText = new StringBuilder();
            // Finds the combination (ORG_C1_10) a role assigned to this menu and slot, limited to
            // combinations whose ORG_C1_40 equals rangType. menuId is pasted unquoted, so it must
            // be numeric.
            sbSqlText.Append(" select ORG_C1_10 from ORG_C3 inner join ORG_C1 ON ORG_C1.ORG_C1_10=ORG_C3.ORG_C3_30 ");
            sbSqlText.Append(" where ORG_C3_10 in (").Append(roleIdStr).Append(") and ORG_C3_20=").Append(menuId);
            sbSqlText.Append(" AND ORG_C1_40='").Append(rangType).Append("' ");
            sbSqlText.Append(" AND ORG_C3_40='").Append(rangeStep).Append("' ");
            dsResult = DataAccessor.ExecuteDataSet(sbSqlText.ToString());


            // Tables[0] is read without a table-count check, and only the first matching row is
            // used even when several roles supply a combination.
            if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
            {
                if (rangType == "028001")
                {
                    // '028001' and every type other than '028002' are expanded by
                    // GetAssetRightByRightId with an empty table prefix.
                    mResultString = GetAssetRightByRightId(dsResult.Tables[0].Rows[0]["ORG_C1_10"].ToString(),loginUser.UserId,"");                    
                }
                else if (rangType == "028002")
                {
                    mResultString = GetWmsRightByRightId(dsResult.Tables[0].Rows[0]["ORG_C1_10"].ToString(),loginUser.UserId);                    
                }
                else
                {
                    mResultString = GetAssetRightByRightId(dsResult.Tables[0].Rows[0]["ORG_C1_10"].ToString(),loginUser.UserId,"");                    
                }
            }
            // Empty when no combination matches; the wrappers treat that as no access.
            return mResultString;
        }

        

        public string GetDataPrvForAsset(string menuId, string userId, string rangType, string rangeStep, string tableName)
        {
            // Same session requirement and lookup as the four-argument overload; the difference is
            // that tableName is passed through so '044007' rows can build table-prefixed column
            // tests.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string mResultString = string.Empty;
            DataSet dsResult = new DataSet();

            // Role ids are gathered from PUR_A1 ranges exactly as in the other overload.
            string roleIdStr = GetRoleListByUserId(userId);


            StringBuilder sbSqlText = new StringBuilder();
            sbSqlText.Append(" select ORG_C1_10 from ORG_C3 inner join ORG_C1 ON ORG_C1.ORG_C1_10=ORG_C3.ORG_C3_30 ");
            sbSqlText.Append(" where ORG_C3_10 in (").Append(roleIdStr).Append(") and ORG_C3_20=").Append(menuId);
            sbSqlText.Append(" AND ORG_C1_40='").Append(rangType).Append("' ");
            sbSqlText.Append(" AND ORG_C3_40='").Append(rangeStep).Append("' ");
            dsResult = DataAccessor.ExecuteDataSet(sbSqlText.ToString());


            // Only the first matching combination is used; every branch below makes the same call,
            // so the range type only matters for the ORG_C1_40 filter.
            if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
            {
                if (rangType == "028001")
                {
                    mResultString = GetAssetRightByRightId(dsResult.Tables[0].Rows[0]["ORG_C1_10"].ToString(), loginUser.UserId, tableName);
                }
                else if (rangType == "028002")
                {
                    mResultString = GetAssetRightByRightId(dsResult.Tables[0].Rows[0]["ORG_C1_10"].ToString(), loginUser.UserId, tableName);
                }
                else
                {
                    mResultString = GetAssetRightByRightId(dsResult.Tables[0].Rows[0]["ORG_C1_10"].ToString(), loginUser.UserId, tableName);
                }
            }
            return mResultString;
        }
        /// <summary>
        /// 资产系统取菜单进行数据操作的数据权限
        /// </summary>
        /// <param name="tableName">数据表名</param>
        /// <param name="field">数据字段名</param>
        /// <param name="userId">用户ID</param>
        /// <param name="rangType">操作类型</param>
        /// <returns></returns>
        public string GetDataPrvForOprateAsset(string tableName, string field, string menuId, string userId, string rangType, string rangeStep)
        {
            // Same wrapping as the single-user overload, but the restriction comes from the menu's
            // combination for the given range type and slot.
            string userPrv = string.Empty;
            try
            {
                string dataPrv = GetDataPrvForAsset(menuId, userId, rangType,rangeStep);

                // admin anywhere in the text opens every asset; an empty text closes them all.
                if (!dataPrv.Contains("admin") && !string.IsNullOrEmpty(dataPrv))
                {
                    userPrv = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE " + dataPrv + " )";
                }
                else if (string.IsNullOrEmpty(dataPrv))
                {
                    userPrv = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=0 )";
                }
                else
                {
                    userPrv = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=1 )"; //配admin权限
                }
            }
            catch
            {

                // Any failure while building the restriction falls back to the subquery that
                // matches nothing.
                userPrv = " AND " + field + " IN (SELECT ASM_A1_10 FROM ASM_A1 WHERE 1=0 )";
            }
            return userPrv;
        }

        /// <summary>
        /// 查询权限信息维护表的相关信息
        /// </summary>
        /// <returns></returns>
        public List<DictLib> FormatRightInfo()
        {
            MsDataRightInfo dataRight = new MsDataRightInfo();
            List<DictLib> dictList = new List<DictLib>();
            // Lists every combination ordered by ORG_C1_30, treated here as a layer code; ordering
            // by that code puts children right after their parent.
            string sqlText = " SELECT ORG_C1_30,ORG_C1_20 FROM ORG_C1 ORDER BY ORG_C1_30 ";

            string addr = string.Empty;
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                while (idrResult.Read())
                {
                    DictLib dict = null;

                    // dealAddrName indents the name by one full-width space per 4-character level
                    // below the first; the indented name and the ORG_C1_30 code are handed to
                    // DictLib, so a drop-down shows the list as a tree.
                    addr = dealAddrName(idrResult["ORG_C1_30"].ToString(), idrResult["ORG_C1_20"].ToString());
                    dict = new DictLib(addr, idrResult["ORG_C1_30"].ToString());

                    dictList.Add(dict);
                }
            }

            return dictList;
        }

        /// <summary>
        /// 取数据权限相关数据
        /// </summary>
        /// <returns></returns>
        public DataSet DataRightDataSet()
        {
            // Same ORG_C1 rows as FormatRightInfo, returned unshaped with column aliases for data
            // binding.
            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT ORG_C1_10 AS dataRightId,ORG_C1_20 AS dataRightName, ");
            sqlText.Append(" ORG_C1_30 AS rightGradeNum,ORG_C1_40 AS appRangeNumber ");
            sqlText.Append(" FROM ORG_C1 ORDER BY ORG_C1_30 ");
            return DataAccessor.ExecuteDataSet(sqlText.ToString());
        }

        public string GetSystemDataRight(LoginUser loginUser, NameType nameType)
        {
            // Builds an IN filter on department ids or user ids from the district lookup of the
            // login user's department. The result is an empty string when the user has no
            // department, the lookup returns null, nothing is found, or another NameType is
            // passed.
            StringBuilder sbFilter = new StringBuilder();
            SysCommonInterface commonInterface = new SysCommonInterface();
            StringBuilder sbDeptTable = new StringBuilder();
            DataSet dsResult = new DataSet();
            string deptId = loginUser.DeptId;
            if (!string.IsNullOrEmpty(deptId))
            {
                if (nameType == NameType.DistrictDeptType)
                {
                    // DistrictDeptType filters SYS_A2_10 by every department id in the first table
                    // of the returned data set.
                    dsResult = commonInterface.GetDistrictDeptTableById(deptId);
                    if (dsResult != null)
                    {
                        for (int i = 0; i < dsResult.Tables[0].Rows.Count; i++)
                        {
                            sbDeptTable.Append(dsResult.Tables[0].Rows[i]["SYS_A2_10"].ToString()).Append(",");
                        }

                        // The trailing comma is trimmed; no rows leave the builder empty, so no
                        // clause is written.
                        string strTable = sbDeptTable.ToString().TrimEnd(',');
                        if (!string.IsNullOrEmpty(strTable))
                        {
                            sbFilter.Append(" SYS_A2_10 IN (").Append(strTable).Append(")");
                        }
                    }
                }
                else if (nameType == NameType.DistrictDeptUserType)
                {
                    // DistrictDeptUserType filters SYS_A1_10 by the USERID column of the returned
                    // table.
                    dsResult = commonInterface.GetDistrictDeptUserTableById(deptId);
                    if (dsResult != null)
                    {
                        for (int i = 0; i < dsResult.Tables[0].Rows.Count; i++)
                        {
                            sbDeptTable.Append(dsResult.Tables[0].Rows[i]["USERID"].ToString()).Append(",");
                        }
                        string strTable = sbDeptTable.ToString().TrimEnd(',');
                        if (!string.IsNullOrEmpty(strTable))
                        {
                            sbFilter.Append(" SYS_A1_10 IN (").Append(strTable).Append(")");
                        }
                    }
                }
            }

            // The fragment has no leading AND, so the caller decides how to join it.
            return sbFilter.ToString();
        }

        /// <summary>
        /// 处理地址名
        /// </summary>
        /// <param name="addrLayCode"></param>
        /// <param name="addrName"></param>
        /// <returns></returns>
        private string dealAddrName(string addrLayCode, string addrName)
        {
            // Prefixes the name with (length / 4) - 1 full-width spaces: a 4-character code gets
            // none, 8 gets one, 12 gets two. An empty name returns an empty string whatever the
            // code.
            string addr = string.Empty;

            if (!string.IsNullOrEmpty(addrName))
            {
                int layCodeLen = addrLayCode.Length;
                int times = layCodeLen / 4;

                // i is fixed at times - 1 and j counts from 1 up to it, so with times 0 or 1 the
                // loop does not run.
                for (int i = times - 1, j = 1; j <= i; j++)
                    addr += "　";

                addr += addrName;
            }

            return addr;
        }

        #region 加载菜单层级数据辅助方法


        private string GetMenuSql(string rightFlag, string defaultRange, string userId, string tableName)
        {
            // Turns a '044007' option into a condition on the table's own _999n columns, driven by
            // the option's flag. Flag '0' uses the stored 'layer|ids' value; flags '1' to '5'
            // derive an organ, department, department tree, position or user id from userId.
            // Nothing is appended when a needed id is missing.
            System.Text.StringBuilder sqlbuilder = new StringBuilder();
            // The non-short-circuit & evaluates all four tests; the early exit happens only when
            // every argument is empty.
            if (string.IsNullOrEmpty(rightFlag) & string.IsNullOrEmpty(defaultRange) & string.IsNullOrEmpty(userId) & string.IsNullOrEmpty(tableName))
            {

                return string.Empty;
            }


            try
            {
                if (rightFlag == "0")
                {
                    //默认
                    string[] valArray = defaultRange.Split('|');
                    // defaultRange must look like 'layer|ids', e.g. '1|5,6'; without a '|' the
                    // second index throws, the catch below absorbs it and the method returns an
                    // empty string. An empty id part becomes '0'.
                    string rightLayer = valArray[0];
                    string rightId = string.IsNullOrEmpty(valArray[1]) ? "0" : valArray[1];
                    // Layer '0' tests _9994, '1' and any unknown layer _9991, '2' _9992. With
                    // tableName 'ASM_A1' and '1|5,6' the output is ' ASM_A1_9991 in (5,6) '.
                    switch (rightLayer)
                    {
                        case "0":
                            sqlbuilder.Append(" ").Append(tableName).Append("_9994 in (").Append(rightId).Append(") ");
                            break;
                        case "1":
                            sqlbuilder.Append(" ").Append(tableName).Append("_9991 in (").Append(rightId).Append(") ");
                            break;
                        case "2":
                            sqlbuilder.Append(" ").Append(tableName).Append("_9992 in (").Append(rightId).Append(") ");
                            break;
                        default:
                            sqlbuilder.Append(" ").Append(tableName).Append("_9991 in (").Append(rightId).Append(") ");
                            break;
                    }
                }
                else
                {
                    switch (rightFlag)
                    {
                        case "1":
                            //机构
                            MsOrgan organ = new MsOrgan();
                            organ = new SysCommonInterface().GetOrganByUserId(userId);
                            string organId = string.Empty;
                            if (organ != null)
                            {
                                organId = organ.organId;
                            }
                            if (!string.IsNullOrEmpty(organId))
                            {
                                // The organ id is compared with =, so exactly one value is
                                // expected; no organ leaves the builder empty.
                                sqlbuilder.Append(" ").Append(tableName).Append("_9990 = ").Append(organId);
                            }
                            break;
                        case "2":
                            //本部门
                            string deptId = getDeptByUserId(userId);
                            if (!string.IsNullOrEmpty(deptId))
                            {
                                // Flag '2' compares the _9991 column with the user's first
                                // department only.
                                sqlbuilder.Append(" ").Append(tableName).Append("_9991 = ").Append(deptId);
                            }
                            break;
                        case "3":
                            //本部门及下级
                            string uDeptId = getDeptByUserId(userId);
                            string dSubDeptIds = getAllSubDeptById(uDeptId);
                            if (!string.IsNullOrEmpty(dSubDeptIds))
                            {
                                // Flag '3' takes the department and all descendants as a comma
                                // list; an empty list writes nothing.
                                sqlbuilder.Append(" ").Append(tableName).Append("_9991 in (").Append(dSubDeptIds).Append(") ");
                            }
                            break;
                        case "4":
                            //岗位
                            MsPosition position = new MsPosition();
                            position = new SysCommonInterface().GetPositionInfoByUserId(userId);
                            string positionId = string.Empty;
                            if (position != null)
                            {
                                positionId = position.posId;
                            }
                            if (!string.IsNullOrEmpty(positionId))
                            {
                                // Flag '4' compares the _9992 column with the user's position id.
                                sqlbuilder.Append(" ").Append(tableName).Append("_9992 = ").Append(positionId);
                            }
                            break;
                        case "5":
                            //个人
                            sqlbuilder.Append(" ").Append(tableName).Append("_9994 = ").Append(userId);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {

            }
            // Empty for unknown flags, missing ids, or when an exception was raised above.
            return sqlbuilder.ToString();
        }

        /// <summary>
        /// 取WMS系统类别和选中的类别ID串
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="wmsTableName"></param>
        /// <returns></returns>
        private string GetWmsRightByRightId(string dataRightId, string userId)
        {
            return string.Empty;
        }

        /// <summary>
        /// 根据Id查询权限信息
        /// </summary>
        /// <param name="dataRigthId"></param>
        /// <returns></returns>
        private List<MsRoleRight> GetRightById(string dataRightId)
        {
            // Reads the ORG_C2 rows whose first column equals dataRightId and copies the nine
            // columns positionally into MsRoleRight; it returns an empty list when none match.
            List<MsRoleRight> roleRightList = new List<MsRoleRight>();
            MsRoleRight info = null;
            string sqlText = "SELECT ORG_C2_10, ORG_C2_20, ORG_C2_30, ORG_C2_40, ORG_C2_50, ORG_C2_60, ORG_C2_70, ORG_C2_80, ORG_C2_90 FROM ORG_C2 where ORG_C2_10 = '" + dataRightId + "'";
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                while (idrResult.Read())
                {
                    info = new MsRoleRight();
                    info.roleId = idrResult["ORG_C2_10"].ToString();
                    info.rightCode = idrResult["ORG_C2_20"].ToString();
                    info.rightFlag = idrResult["ORG_C2_30"].ToString();
                    info.defaultRange = idrResult["ORG_C2_40"].ToString();
                    info.typeCode1 = idrResult["ORG_C2_50"].ToString();
                    info.typeCode2 = idrResult["ORG_C2_60"].ToString();
                    info.typeCode3 = idrResult["ORG_C2_70"].ToString();
                    info.typeCode4 = idrResult["ORG_C2_80"].ToString();
                    info.typeCode5 = idrResult["ORG_C2_90"].ToString();

                    roleRightList.Add(info);
                }
            }

            return roleRightList;
        }
        /// <summary>
        /// 取资产系统类别和选中的类别ID串
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private string GetAssetRightByRightId(string dataRightId, string userId, string tableName)
        {
            // Builds the asset restriction for one combination id: each ORG_C2 row adds a
            // condition chosen by its rightCode, the conditions are ORed, and any '044001' row
            // turns the answer into admin.
            string userPrv = string.Empty;
            List<string> result = new List<string>();
            bool isAll = false;
            List<MsRoleRight> roleRightList = new List<MsRoleRight>();
            roleRightList = GetRightById(dataRightId);
            for(int i=0;i<roleRightList.Count;i++)
            {
               if (roleRightList[i].rightCode == "044001")
                {
                    // There is no break here; the remaining rows are still turned into conditions,
                    // but they are discarded once isAll is true.
                    isAll = true;
                }

                else if (roleRightList[i].rightCode == "044002") //机构
                {
                }
                else if (roleRightList[i].rightCode == "044003" || roleRightList[i].rightCode == "044004") //默认权限是否只看自己拥有的权限还是登录人所在的层级以下的部门   
                {
                    // Flag '0' uses the stored ids; flag '1' limits to the user's department and
                    // any other flag to the department tree.
                    if (roleRightList[i].rightFlag == "0") //默认
                    {
                        result.Add(GetRoleString(roleRightList[i].rightCode, roleRightList[i].defaultRange));
                    }
                    else  //本部门
                    {
                        result.Add(GetLocalDept(roleRightList[i].rightFlag, userId, roleRightList[i].rightCode));
                    }
                }
                else if (roleRightList[i].rightCode == "044007") //表内数据
                {
                    // '044007' conditions use the caller's tableName as column prefix through
                    // GetMenuSql.
                    result.Add(GetMenuSql(roleRightList[i].rightFlag, roleRightList[i].defaultRange, userId, tableName));
                }
                else if (roleRightList[i].rightCode == "044008") //创建人
                {
                    // '044008' restricts ASM_A1_110 either to the stored ids (flag '0') or to the
                    // user's own id.
                    if (roleRightList[i].rightFlag == "0") //默认
                    {
                        result.Add(GetRoleString(roleRightList[i].rightCode, roleRightList[i].defaultRange));
                    }
                    else //本人
                    {
                        result.Add(GetSelfUser(userId));
                    }
                }
                else if (roleRightList[i].rightCode == "044005" || roleRightList[i].rightCode == "044006") //类别 存放
                {
                    // Category and place codes go through GetTypeCodeString, which resolves code
                    // prefixes to id lists.
                    result.Add(GetTypeCodeString(roleRightList[i]));
                }
                else if (roleRightList[i].rightCode == "044009")//存放地点
                {
                    // '044009' filters on DIC_Z5_10 through GetStorePlaceString. Codes not listed
                    // in this chain, '044002' included, add nothing.
                    result.Add(GetStorePlaceString(roleRightList[i]));
                }
            }
            
            //拼接SQL
            if (!isAll)
            {
                // Conditions are ORed inside one pair of parentheses; no conditions give an empty
                // string, which the wrappers turn into WHERE 1=0.
                if (result.Count > 0)
                {
                    userPrv = " (";
                    for (int i = 0; i < result.Count; i++)
                    {
                        if (i == 0)
                        {
                            userPrv += result[i];
                        }
                        else
                        {
                            userPrv = userPrv + " or " + result[i];
                        }
                    }
                    userPrv += " ) ";
                }
                else
                {
                    userPrv = string.Empty;
                }                   
            }
            else
            {
                userPrv = "admin";
            }
            return userPrv;
        }

        /// <summary>
        /// 只看登录人自己的数据
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private string GetSelfUser(string userId)
        {
            // Restricts ASM_A1_110 to the given user id; an empty id gives IN (0), so the clause
            // still parses and matches only id 0.
            string mResultStr = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(userId))
                {
                    mResultStr = " ASM_A1_110 in (" + userId + ") ";
                }
                else
                {
                    mResultStr = " ASM_A1_110 in (0) ";
                }
            }
            catch { }
            return mResultStr;
        } 

        /// <summary>
        /// 获取存放地点的代码串
        /// </summary>
        /// <param name="msRoleRight"></param>
        /// <returns></returns>
        private string GetStorePlaceString(MsRoleRight msRoleRight)
        {
            // Turns the stored place ids into a DIC_Z5_10 test. Flag '1' first widens the ids to
            // every place under them through getStoreCodeString; other flags use the ids as
            // stored.
            string mAllCode = string.Empty;
            try
            {
                string storeIdStr = msRoleRight.defaultRange;

                if (!string.IsNullOrEmpty(storeIdStr))
                {
                    if (msRoleRight.rightFlag == "1")   //静态权限
                    {
                        string codeSqlStr = getStoreCodeString(storeIdStr);
                        mAllCode = " DIC_Z5_10 IN (" + codeSqlStr + ") ";
                    }
                    else
                    {
                        mAllCode = " DIC_Z5_10 IN (" + storeIdStr + ") ";
                    }
                }
                else
                {
                    // No stored ids still yield a valid clause that matches only id 0.
                    mAllCode = " DIC_Z5_10 IN (0) ";
                }            
            }
            catch
            {
            }
            return mAllCode;
        }

        /// <summary>
        /// 取存放地点的编码
        /// </summary>
        /// <param name="mStoreId">存放地点ID串</param>
        /// <returns>存放地点编码串</returns>
        private string getStoreCodeString(string storeId)
        {
            // Two queries: the codes (DIC_Z5_20) of the given ids, then the ids of every place
            // whose code starts with one of them. Ids '3,4' with codes '01' and '0203' produce
            // DIC_Z5_20 LIKE '01%' or DIC_Z5_20 LIKE '0203%', whose result includes the two places
            // themselves.
            string mStoreCodeStr = string.Empty;
            try
            {
                string sqlStr1 = string.Empty;
                string sqlStr = "select DIC_Z5_20 from DIC_Z5 where DIC_Z5_10 IN (" + storeId + ")";
                using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr))
                {
                    while (idrResult.Read())
                    {
                        sqlStr1 = sqlStr1 + " DIC_Z5_20 LIKE '" + idrResult["DIC_Z5_20"].ToString() + "%'," ;
                    }
                }
                // Commas separate the LIKE pieces only until this replace; a code that itself
                // contained a comma would be split as well.
                sqlStr1 = sqlStr1.TrimEnd(',');
                //替换逗号为or符号
                sqlStr1 = sqlStr1.Replace(",", " or ");

                sqlStr = " select DIC_Z5_10 from DIC_Z5 where " + sqlStr1;
                using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr))
                {
                    while (idrResult.Read())
                    {
                        // Ids are collected in database order and joined with commas; the trailing
                        // comma is trimmed after the loop.
                        mStoreCodeStr = mStoreCodeStr + idrResult["DIC_Z5_10"].ToString() + ",";
                    }
                }
                mStoreCodeStr = mStoreCodeStr.TrimEnd(',');             
            }
            catch
            {
 
            }
            return mStoreCodeStr;
        }
        #endregion


        #region 以前权限写法
        /// <summary>
        /// 取系统角色
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private string GetRoleListByUserId(string userId)
        {
            // Gathers role ids from PUR_A1 whose range lists the user's id, department, position
            // or class, in that order, without duplicates, and joins them with commas; no match
            // gives an empty string.
            List<string> roleIdList = new List<string>();
            string roleString = string.Empty;
            GetRoleListByType(ref roleIdList, "0", userId);
            GetRoleListByType(ref roleIdList, "1", getDeptByUserId(userId));
            GetRoleListByType(ref roleIdList, "2", getPositionByUserId(userId));
            GetRoleListByType(ref roleIdList, "3", getClassByUserId(userId));
            for (int i = 0; i < roleIdList.Count; i++)
            {
                roleString = roleString + roleIdList[i] + ",";
            }
            roleString = roleString.TrimEnd(',');
            return roleString;
        }


        /// <summary>
        /// 根据类型，获取用户角色序列串
        /// </summary>
        /// <param name="roleIdList"></param>
        /// <param name="type"></param>
        /// <param name="idstr"></param>
        private void GetRoleListByType(ref List<string> roleIdList, string type, string idstr)
        {
            // Reads every PUR_A1 row of one range type (PUR_A1_50) and adds the roles whose
            // PUR_A1_40 range holds idstr. This query does not filter on PUR_A1_70, unlike
            // getUserRoleIds.
            System.Text.StringBuilder mSqlText = new StringBuilder();
            mSqlText.Append(" select PUR_A1_10 as roleId,PUR_A1_20 as roleName,PUR_A1_40 as Range ");
            mSqlText.Append(" from PUR_A1 ");
            mSqlText.Append(" where PUR_A1_50 = '" + type + "'");

            DataSet dsResult = new DataSet();
            dsResult = DataAccessor.ExecuteDataSet(mSqlText.ToString());

            if (dsResult != null && dsResult.Tables[0] != null)
            {

                for (int i = 0; i < dsResult.Tables[0].Rows.Count; i++)
                {
                    string mRange = dsResult.Tables[0].Rows[i]["Range"].ToString();
                    // Column 0 is PUR_A1_10, aliased roleId in the select.
                    string mRoleId = dsResult.Tables[0].Rows[i][0].ToString();
                    // IsExist keeps the list free of duplicates when the same role matches through
                    // several range types.
                    if (HasExistId(mRange, idstr) && !IsExist(roleIdList, mRoleId))
                    {
                        roleIdList.Add(mRoleId);
                    }
                }
            }
        }

        /// <summary>
        /// 判断范围串中是否包含指定Id
        /// </summary>
        /// <param name="range">范围串</param>
        /// <param name="id">指定Id</param>
        /// <returns></returns>
        private bool HasExistId(string range, string id)
        {
            // Exact, case-sensitive match of id against each comma item. An empty id matches an
            // empty range or an empty item such as the end of '4,5,', so a user without a class or
            // position can pick up such rows. A null range makes Split throw, which ends in false.
            bool flag = false;
            try
            {
                string[] array = range.Split(',');
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] == id)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 判断列表中是否已存在指定Id
        /// </summary>
        /// <param name="list">Id列表</param>
        /// <param name="dataRightId">指定Id</param>
        /// <returns></returns>
        private bool IsExist(List<string> list, string dataRightId)
        {
            // Linear scan, called once per candidate role, so the cost grows with list size times
            // role count.
            bool flag = false;
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] == dataRightId)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// 按权限代码取默认范围的条件串
        /// </summary>
        /// <param name="roleType">权限代码</param>
        /// <param name="rights">范围Id串</param>
        /// <returns></returns>
        private string GetRoleString(string roleType, string rights)
        {
            // Maps a right code to the ASM_A1 column it restricts and builds 'column in (ids)'.
            // Empty ids become '0'. '044007' yields a single space, and any code not listed yields
            // an empty string.
            string mResultStr = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(rights))
                {
                    rights = "0";
                }
                switch (roleType)
                {
                    case "044002":
                        mResultStr = " ASM_A1_9990 in (" + rights + ") ";
                        break;
                    case "044003":
                        mResultStr = " ASM_A1_160 in (" + rights + ") ";
                        break;
                    case "044004":
                        mResultStr = " ASM_A1_100 in (" + rights + ") ";
                        break;
                    case "044005":
                        mResultStr = " ASM_A1_80 in (" + rights + ") ";
                        break;
                    case "044006":
                        mResultStr = " ASM_A1_260 in (" + rights + ") ";
                        break;
                    case "044008":
                        mResultStr = " ASM_A1_110 in (" + rights + ") ";
                        break;
                    case "044007":
                        mResultStr = " ";
                        break;
                }
            }
            catch
            {
            }
            return mResultStr;
        }

        /// <summary>
        /// 取登录人所在部门（或部门及下级）的条件串
        /// </summary>
        /// <param name="rightFlag">1:本部门,其他:本部门及下级</param>
        /// <param name="userId"></param>
        /// <param name="rightType">权限代码</param>
        /// <returns></returns>
        private string GetLocalDept(string rightFlag, string userId, string rightType)
        {
            // Restricts ASM_A1_160 for code '044003' and ASM_A1_100 for any other code. Flag '1'
            // takes only the user's department; other flags its whole subtree. With department 8
            // and children 11 and 12 the subtree form gives ' ASM_A1_100  in (8,11,12) '.
            string mResultStr = string.Empty;
            string deptIds = string.Empty;
            try
            {
                string fieldName = string.Empty;
                if (rightType == "044003")
                {
                    fieldName = " ASM_A1_160 ";
                }
                else
                {
                    fieldName = " ASM_A1_100 ";
                }

                if (rightFlag == "1")
                {
                    deptIds += getDeptByUserId(userId);
                }
                else
                {
                    string deptId = getDeptByUserId(userId);
                    deptIds = getAllSubDeptById(deptId);
                }

                if (!string.IsNullOrEmpty(deptIds))
                {
                    mResultStr = fieldName + " in (" + deptIds + ") ";
                }
                else
                {
                    // No department found still gives a clause that parses and matches only id 0.
                    mResultStr = fieldName + " in (0) ";
                }
            }
            catch
            {
            }
            return mResultStr;
        }

        /// <summary>
        /// 取类别代码的条件串
        /// </summary>
        /// <param name="msRoleRight"></param>
        /// <returns></returns>
        private string GetTypeCodeString(MsRoleRight msRoleRight)
        {
            // Flag '0' resolves the comma list in defaultRange; other flags resolve the five
            // typeCode prefixes.
            string mAllCode = string.Empty;
            try
            {
                if (msRoleRight.rightFlag == "0")
                {
                    mAllCode = GetAllCodeByDefault(msRoleRight);
                }
                else
                {
                    mAllCode = GetAllCodeByCode(msRoleRight);
                }
            }
            catch
            {
            }
            return mAllCode;
        }

        /// <summary>
        /// 取数据权限范围信息
        /// </summary>
        /// <param name="dataRightIds">数据权限范围Id串</param>
        /// <returns></returns>
        private List<MsDataRightInfo> GetDataRightInfoList(string dataRightIds)
        {
            // Loads each ORG_C1 data right in the id list together with all its ORG_C2 rows. An
            // empty list is replaced by '0' so the IN clause stays valid and finds only id 0.
            List<MsDataRightInfo> dataRightList = new List<MsDataRightInfo>();
            if (string.IsNullOrEmpty(dataRightIds))
            {
                dataRightIds = "0";
            }

            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" select ORG_C1_10, ORG_C1_20, ORG_C1_30, ORG_C1_40, ORG_C1_50, ORG_C1_60 from ORG_C1 ");
            sqlText.Append(" where ORG_C1_10 in (" + dataRightIds + ") ");

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText.ToString()))
            {
                List<MsRoleRight> roleRightList = null;
                while (idrResult.Read())
                {
                    roleRightList = new List<MsRoleRight>();
                    // One extra query per data right, issued while the outer reader is still open.
                    roleRightList = GetRangByRoleId(idrResult["ORG_C1_10"].ToString());

                    MsDataRightInfo info = new MsDataRightInfo();
                    info.dataRightId = idrResult["ORG_C1_10"].ToString();
                    info.dataRightName = idrResult["ORG_C1_20"].ToString();
                    info.rightGradeNum = idrResult["ORG_C1_30"].ToString();
                    info.appRangeNumber = idrResult["ORG_C1_40"].ToString();
                    info.categoryCode1 = idrResult["ORG_C1_50"].ToString();
                    info.categoryCode2 = idrResult["ORG_C1_60"].ToString();
                    info.msRoleRightList = roleRightList;
                    dataRightList.Add(info);
                }
            }

            return dataRightList;
        }

        /// <summary>
        /// 取用户部门ID
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private string getDeptByUserId(string userId)
        {
            // Only the first department returned is used, so a user in several departments is
            // treated as belonging to that one; empty when none.
            string mDeptId = string.Empty;
            List<MsDept> deptList = new List<MsDept>();
            deptList = new SysCommonInterface().GetDeptInfoByUserIds(userId);
            if (deptList != null && deptList.Count > 0)
            {
                mDeptId = deptList[0].deptId;
            }

            return mDeptId;
        }

        /// <summary>
        /// 取用户岗位Id
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private string getPositionByUserId(string userId)
        {
            // Empty string when the user has no position.
            string mPositionId = string.Empty;
            
            MsPosition positionInfo = new MsPosition();
            positionInfo = new SysCommonInterface().GetPositionInfoByUserId(userId);
            if (positionInfo != null)
            {
                mPositionId = positionInfo.posId;
            }

            return mPositionId;
        }

        /// <summary>
        /// 取用户班组Id
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private string getClassByUserId(string userId)
        {

            // Empty string when the user has no class.
            string mClassId = string.Empty;
            
            MsClass classInfo = new MsClass();
            classInfo = new SysCommonInterface().GetClassInfoByUserId(userId);
            if (classInfo != null)
            {
                mClassId = classInfo.classId;
            }
            return mClassId;
        }

        /// <summary>
        /// 根据类型，取用户角色序列串
        /// </summary>
        /// <param name="roleIdList"></param>
        /// <param name="type"></param>
        /// <param name="idstr"></param>
        private void GetUserRoleIds(ref List<string> roleIdList, string type, string idstr)
        {
            // Same matching as GetRoleListByType but over ORG_C1: ORG_C1_50 selects the range
            // type, ORG_C1_40 holds the comma range, and column 0 (ORG_C1_10) is the id added.
            System.Text.StringBuilder mSqlText = new StringBuilder();
            mSqlText.Append(" select ORG_C1_10 as dataRightId,ORG_C1_20 as roleCode,ORG_C1_40 as Range ");
            mSqlText.Append(" from ORG_C1 ");
            mSqlText.Append(" where ORG_C1_50 = '" + type + "'");

            DataSet dsResult = new DataSet();
            dsResult = DataAccessor.ExecuteDataSet(mSqlText.ToString());

            if (dsResult != null && dsResult.Tables[0] != null)
            {

                for (int i = 0; i < dsResult.Tables[0].Rows.Count; i++)
                {
                    string mRange = dsResult.Tables[0].Rows[i]["Range"].ToString();
                    string mRoleId = dsResult.Tables[0].Rows[i][0].ToString();
                    if (HasExistId(mRange, idstr) && !IsExist(roleIdList, mRoleId))
                    {
                        roleIdList.Add(mRoleId);
                    }
                }
            }
        }


        /// <summary>
        /// 取默认权限代码串
        /// </summary>
        /// <param name="msRoleRight"></param>
        /// <returns></returns>
        private string GetAllCodeByDefault(MsRoleRight msRoleRight)
        {
            // Resolves defaultRange code prefixes to ids. For '044005' codes '01,02' become
            // DIC_A4_30 like '01%' or DIC_A4_30 like '02%', the matching DIC_A4_10 ids are
            // fetched, and the result is ' ASM_A1_80 IN (ids) '; other codes use DIC_A5 and
            // ASM_A1_260.
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            string mAllCode = string.Empty;
            string tempCode = string.Empty;
            string customCode = msRoleRight.defaultRange;
            if (!string.IsNullOrEmpty(customCode))
            {
                string[] customCodeArray = customCode.Split(',');
                for (int i = 0; i < customCodeArray.Length; i++)
                {
                    if (msRoleRight.rightCode == "044005")
                    {
                        tempCode = tempCode + " DIC_A4_30 like '" + customCodeArray[i] + "%',";
                    }
                    else
                    {
                        tempCode = tempCode + " DIC_A5_30 like '" + customCodeArray[i] + "%',";
                    }
                }
                // The comma separators between LIKE pieces are replaced with or after the last one
                // is trimmed.
                tempCode = tempCode.TrimEnd(',');
                //替换逗号为or符号
                tempCode = tempCode.Replace(",", " or ");
            }

            if (msRoleRight.rightCode == "044005")
            {
                mAllCode = " ASM_A1_80 IN (" + GetCategoryIdsByCodes(tempCode) + ") ";
            }
            else
            {
                mAllCode = " ASM_A1_260 IN (" + GetPlaceIdsByCodes(tempCode) + ") ";
            }

            return mAllCode;
        }

        /// <summary>
        /// 查询某个数据类型对应的所有范围数据
        /// </summary>
        /// <param name="dataRigthId"></param>
        /// <returns></returns>
        private List<MsRoleRight> GetRangByRoleId(string dataRightId)
        {
            // Same column mapping as GetRightById; each data right gets its own list.
            List<MsRoleRight> roleRightList = new List<MsRoleRight>();
            MsRoleRight info = null;
            string sqlText = "SELECT ORG_C2_10, ORG_C2_20, ORG_C2_30, ORG_C2_40, ORG_C2_50, ORG_C2_60, ORG_C2_70, ORG_C2_80, ORG_C2_90 FROM ORG_C2 where ORG_C2_10 = '" + dataRightId + "'";
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                while (idrResult.Read())
                {
                    info = new MsRoleRight();
                    info.roleId = idrResult["ORG_C2_10"].ToString();
                    info.rightCode = idrResult["ORG_C2_20"].ToString();
                    info.rightFlag = idrResult["ORG_C2_30"].ToString();
                    info.defaultRange = idrResult["ORG_C2_40"].ToString();
                    info.typeCode1 = idrResult["ORG_C2_50"].ToString();
                    info.typeCode2 = idrResult["ORG_C2_60"].ToString();
                    info.typeCode3 = idrResult["ORG_C2_70"].ToString();
                    info.typeCode4 = idrResult["ORG_C2_80"].ToString();
                    info.typeCode5 = idrResult["ORG_C2_90"].ToString();

                    roleRightList.Add(info);
                }
            }

            return roleRightList;
        }

        /// <summary>
        /// 根据条件取资产类别
        /// </summary>
        /// <param name="codeSql">条件</param>
        /// <returns>资产Id串</returns>
        public string GetCategoryIdsByCodes(string codeSql)
        {
            // codeSql must be a complete condition, as built by GetAllCodeByDefault; returns the
            // matching DIC_A4_10 ids joined by commas, empty when none.
            string mCategoryIds = string.Empty;
            string strSql = "SELECT DIC_A4_10 FROM DIC_A4 WHERE " + codeSql;
            using (IDataReader dReader = DataAccessor.ExecuteReader(strSql))
            {
                while (dReader.Read())
                {
                    mCategoryIds = mCategoryIds + dReader["DIC_A4_10"].ToString() + ",";
                }
            }
            mCategoryIds = mCategoryIds.TrimEnd(',');

            return mCategoryIds;
        }

        /// <summary>
        /// 根据条件取资产存放地点
        /// </summary>
        /// <param name="codeSql">条件</param>
        /// <returns>地点Id串</returns>
        public string GetPlaceIdsByCodes(string codeSql)
        {
            // Place counterpart of GetCategoryIdsByCodes: the condition is applied to DIC_A5 and
            // the DIC_A5_10 ids come back as a comma list.
            string mPlaceIds = string.Empty;
            string strSql = "SELECT DIC_A5_10 FROM DIC_A5 WHERE " + codeSql;
            using (IDataReader dReader = DataAccessor.ExecuteReader(strSql))
            {
                while (dReader.Read())
                {
                    mPlaceIds = mPlaceIds + dReader["DIC_A5_10"].ToString() + ",";
                }
            }
            mPlaceIds = mPlaceIds.TrimEnd(',');

            return mPlaceIds;
        }

        /// <summary>
        /// 获取自定义权限代码串
        /// </summary>
        /// <param name="msDataRight"></param>
        /// <returns></returns>
        private string GetAllCodeByCode(MsRoleRight msRoleRight)
        {
            // Each non-empty typeCode1 to typeCode5 becomes a BAS_A1_30 prefix test; the tests are
            // ORed and passed to GetDictIdsByCodes, and the ids it returns fill the ASM_A1_80
            // ('044005') or ASM_A1_260 IN list.
            SysCommonInterface sysCommonInterface = new SysCommonInterface();

            string mAllCode = string.Empty;

            //存放自定义权限代码查询的条件
            string tempCode = string.Empty;

            //存放自定义代码（001）类别的
            List<string> codeList = new List<string>();

            string conditionName = " BAS_A1_30 ";
         
            // Empty type codes are skipped, so any subset of the five can be set.
            if (!string.IsNullOrEmpty(msRoleRight.typeCode1))
            {
                tempCode = tempCode + conditionName + " like '" + msRoleRight.typeCode1 + "%',";
            }

            if (!string.IsNullOrEmpty(msRoleRight.typeCode2))
            {
                tempCode = tempCode + conditionName + " like '" + msRoleRight.typeCode2 + "%',";
            }

            if (!string.IsNullOrEmpty(msRoleRight.typeCode3))
            {
                tempCode = tempCode + conditionName + " like '" + msRoleRight.typeCode3 + "%',";
            }

            if (!string.IsNullOrEmpty(msRoleRight.typeCode4))
            {
                tempCode = tempCode + conditionName + " like '" + msRoleRight.typeCode4 + "%',";
            }

            if (!string.IsNullOrEmpty(msRoleRight.typeCode5))
            {
                tempCode = tempCode + conditionName + " like '" + msRoleRight.typeCode5 + "%',";
            }

            tempCode = tempCode.TrimEnd(',');
            //替换逗号为or符号
            tempCode = tempCode.Replace(",", " or ");

            string tempId = new DictionaryInterface().GetDictIdsByCodes(tempCode);

            if (msRoleRight.rightCode == "044005")
            {
                mAllCode = " ASM_A1_80 IN (" + tempId + ") ";
            }
            else
            {
                mAllCode = " ASM_A1_260 IN (" + tempId + ") ";
            }

            return mAllCode;
        }        

        #endregion

        #region 数据权限设置相关操作
        #region 数据权限内容的相关操作
        
        #region 系统功能设置

        /// <summary>
        /// 保存系统功能信息
        /// </summary>
        /// <param name="msFunction">系统功能model</param>
        /// <returns></returns>
        public MsResult SaveFunction(MsFunction msFunction)
        {
            // An empty functionId inserts a new ORG_D1 row; otherwise the existing row is updated.
            // Both paths report '-1' when no row changed and '-990' with the exception message on
            // error.
            MsResult result = new MsResult();
            if (string.IsNullOrEmpty(msFunction.functionId))
            {
                result = addFunction(msFunction);
            }
            else
            {
                result = updateFunction(msFunction);
            }

            return result;
        }     

        /// <summary>
        /// 删除功能信息
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public MsResult DeleteFunction(string functionId)
        {
            MsResult mResult = new MsResult();
            try
            {
                // '-999' marks missing input, distinct from '-1' (nothing updated) and '-990'
                // (exception).
                if (string.IsNullOrEmpty(functionId))
                {
                    mResult.resultNum = "-999";
                    mResult.resultMsg = "操作失败:缺少必要参数!"; 
                    return mResult;
                }

                // Soft delete: ORG_D1_90 is set to '1' on the function and on every row whose
                // layer code starts with its code, so descendants at any depth go too. Deleting
                // '000001' also flags '000001000003'. Rows are not removed, and the readers filter
                // on ORG_D1_90 = '0'.
                string sqlStr = "UPDATE ORG_D1 SET ORG_D1_90 = '1' WHERE ORG_D1_10 IN  (SELECT ORG_D1_10 FROM ORG_D1 WHERE ORG_D1_20 LIKE  (SELECT ORG_D1_20 FROM ORG_D1 WHERE ORG_D1_10="+functionId+")+'%') ";
                int result = DataAccessor.ExecuteNonQuery(sqlStr);
                if (result > 0)
                {
                    // Success reports the deleted id, not the number of rows flagged.
                    mResult.resultNum = functionId;
                    mResult.resultMsg = "删除成功！";
                }
                else
                {
                    mResult.resultNum = "-1";
                    mResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                mResult.resultNum = "-990";
                mResult.resultMsg = ex.Message;
            }

            return mResult;
        }

        /// <summary>
        /// 得到系统功能点
        /// </summary>
        /// <param name="functionId">功能id</param>
        /// <returns></returns>
        public MsFunction GetMsFunctionById(string functionId)
        {
            // Returns an empty MsFunction, never null, for an empty id or when the row is missing
            // or flagged deleted.
            MsFunction msFunction = new MsFunction();
            if (string.IsNullOrEmpty(functionId))
            {
                return msFunction;
            }


            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ");
            sqlStr.Append(" ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90, ORG_D1_100, ORG_D1_110, ");
            sqlStr.Append(" ORG_D1_120, ORG_D1_130,B1.BAS_A1_40 as productLineName,B2.BAS_A1_40 as valideFlagName, ");
            sqlStr.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 FROM ORG_D1 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_D1_60 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_D1_70 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_D1_120 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_D1_130 = B4.BAS_A1_30 ");
            sqlStr.Append(" WHERE ORG_D1_90='0' and ORG_D1_10=").Append(functionId);

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    msFunction.functionId = idrResult["ORG_D1_10"].ToString();
                    msFunction.functionLayer = idrResult["ORG_D1_20"].ToString();
                    string funLayer = msFunction.functionLayer;
                    // upFunctionId receives the parent's layer code, not its id: '000002000005'
                    // gives '000002'. Top-level codes of 6 characters leave it unset. addFunction
                    // and isAlterUpFunction read it back as a code.
                    if (funLayer.Length > 6)
                    {
                        msFunction.upFunctionId = funLayer.Substring(0, funLayer.Length - 6);
                    }
                    msFunction.functionPath = idrResult["ORG_D1_30"].ToString(); ;
                    msFunction.functionName = idrResult["ORG_D1_40"].ToString();
                    msFunction.functionDesc = idrResult["ORG_D1_50"].ToString();
                    msFunction.productLine = idrResult["ORG_D1_60"].ToString();
                    msFunction.productLineName = idrResult["productLineName"].ToString();
                    msFunction.valideFlag = idrResult["ORG_D1_70"].ToString();
                    msFunction.valideFlagName = idrResult["valideFlagName"].ToString();
                    msFunction.sequence = idrResult["ORG_D1_80"].ToString();

                    msFunction.deleteFlag = idrResult["ORG_D1_90"].ToString();
                    msFunction.remark1 = idrResult["ORG_D1_100"].ToString();
                    msFunction.remark2 = idrResult["ORG_D1_110"].ToString();

                    msFunction.categoryCode1 = idrResult["ORG_D1_120"].ToString();
                    msFunction.categoryCode2 = idrResult["ORG_D1_130"].ToString();
                    msFunction.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msFunction.categoryCodeName2 = idrResult["categoryName2"].ToString();          
                }
            }

            return msFunction;
        }

        /// <summary>
        /// 查看icon是否含有子
        /// </summary>
        /// <param name="sDeptId"></param>
        /// <returns></returns>
        public string CheckIsHasChild(string sDeptId)
        {
            // Returns '1' when the department has at least one direct child and '0' otherwise. A
            // direct child's SYS_A2_30 code starts with the parent's and is exactly 4 characters
            // longer.
            string result = "0";
            string layCode = "";
            string sqlText = "select sys_a2_30 layCode from sys_a2 where sys_a2_10=" + sDeptId;
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                // If the id is not found, layCode stays empty and the next query counts the
                // departments whose code is 4 characters long.
                if (idrResult.Read())
                {
                    layCode = idrResult["layCode"].ToString();
                }
            }

            string counts = "";
            sqlText = "select count(*) counts from sys_a2 where sys_a2_30 like '" + layCode + "%' and len(sys_a2_30)=(len('" + layCode + "')+4)";
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                if (idrResult.Read())
                {
                    counts = idrResult["counts"].ToString();
                }
            }


            if (counts.Equals("0"))
            {
                result = "0";
            }
            else
            {
                result = "1";
            }
            return result;
        }

        /// <summary>
        /// 取系统功能树
        /// </summary>
        /// <returns></returns>
        public DataSet FunctionDataSet(string TypeNumber)
        {
            StringBuilder sqlText = new StringBuilder();
            TypeNumber = "931001";
            try
            {
                TypeNumber = DataAccessor.ExecuteScalar("select TOP 1 BAS_A1_30 FROM BAS_A1 WHERE BAS_A1_20 = '931' AND BAS_A1_50 = '1'").ToString();
                
            }
            catch
            { }
            // isParent counts undeleted rows whose layer code extends this one at any depth; a
            // value above 0 means the node has children.
            sqlText.Append(" SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName, ");
            sqlText.Append(" (select count(P.ORG_D1_10) from ORG_D1 P    where P.ORG_D1_20 like ORG_D1.ORG_D1_20+'%' ");
            sqlText.Append(" and len(P.ORG_D1_20)>len(ORG_D1.ORG_D1_20) and P.ORG_D1_90=0 ) as isParent ");
            sqlText.Append(" FROM ORG_D1 WHERE ORG_D1_90 = 0 and ORG_D1_120='" + TypeNumber + "' ORDER BY ORG_D1_80,ORG_D1_30 ");
            return DataAccessor.ExecuteDataSet(sqlText.ToString());

        }

        /// <summary>
        /// 取系统功能树
        /// </summary>
        /// <returns></returns>
        public DataSet FunctionDataSet()
        {
            // Same tree query as the other FunctionDataSet, without the ORG_D1_120 filter, so
            // every undeleted function is returned.
            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName, ");
            sqlText.Append(" (select count(P.ORG_D1_10) from ORG_D1 P    where P.ORG_D1_20 like ORG_D1.ORG_D1_20+'%' ");
            sqlText.Append(" and len(P.ORG_D1_20)>len(ORG_D1.ORG_D1_20) and P.ORG_D1_90=0 ) as isParent ");
            sqlText.Append(" FROM ORG_D1 WHERE ORG_D1_90 = 0  ORDER BY ORG_D1_80,ORG_D1_30 ");
            return DataAccessor.ExecuteDataSet(sqlText.ToString());

        }

        /// <summary>
        /// 取系统功能树
        /// </summary>
        /// <returns></returns>
        public DataSet SelectFunctionDataSet()
        {
            // Limited to undeleted functions whose ORG_D1_70 valid-flag is '051001'; no child
            // count is computed.
            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName ");
            sqlText.Append(" FROM ORG_D1 WHERE ORG_D1_90 = 0 AND ORG_D1_70='051001' ORDER BY ORG_D1_80,ORG_D1_30 ");
            return DataAccessor.ExecuteDataSet(sqlText.ToString());

        }

        /// <summary>
        /// 取仓储系统功能树
        /// </summary>
        /// <returns></returns>
        public List<MsFunction> GetAllFunctionForDDL(string organId, string functionId)
        {
            List<MsFunction> functionList = new List<MsFunction>();
            string sqlWhere = " and 1=1 ";

            if (!string.IsNullOrEmpty(functionId))
            {
                // Leaving out the given function means a function being edited is not offered as a
                // parent of itself.
                sqlWhere = sqlWhere + " and ORG_D1_10 <> " + functionId;
            }

            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName,ORG_D1_80 AS orderNum ");
            sqlText.Append(" FROM ORG_D1 WHERE ORG_D1_90 = '0' ").Append(sqlWhere);
            // Sorting by layer code lists each parent directly before its children, since a code
            // sorts ahead of any longer code that starts with it.
            sqlText.Append(" ORDER BY ORG_D1_20 ");

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText.ToString()))
            {
                MsFunction msFunction = null;
                while (idrResult.Read())
                {
                    msFunction = new MsFunction();
                    msFunction.functionId = idrResult["functionId"].ToString();
                    msFunction.functionName = idrResult["functionName"].ToString();
                    msFunction.functionLayer = idrResult["functionLayer"].ToString();
                    msFunction.sequence = idrResult["orderNum"].ToString();
                    functionList.Add(msFunction);
                }
            }

            return functionList;
        }

        /// <summary>
        /// 查看功能点名称是否存在
        /// </summary>
        /// <param name="functionId"></param>
        /// <param name="sFunctionName"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public bool CheckFunctionNameExist(string functionId, string sFunctionName, string sOrganId)
        {
            // Loads every undeleted name and compares in memory after trimming both sides; the
            // comparison is case-sensitive. When functionId is given that row is skipped, so an
            // unchanged name is not reported as a duplicate. sFunctionName must not be null.
            bool mResult = false;
            string curSql = string.Empty;
            if (string.IsNullOrEmpty(functionId))
            {
                curSql = "select ORG_D1_40 from ORG_D1 where ORG_D1_90='0' ";
            }
            else
            {
                curSql = "select ORG_D1_40 from ORG_D1 where ORG_D1_90='0' and ORG_D1_10 <> " + functionId;
            }

            using (IDataReader idrResult = DataAccessor.ExecuteReader(curSql))
            {
                while (idrResult.Read())
                {
                    string mRightResult = idrResult["ORG_D1_40"].ToString();
                    if (sFunctionName.Trim().Equals(mRightResult.Trim()))
                    {
                        mResult = true;
                        break;
                    }
                }
            }
            return mResult;
        }

        /// <summary>
        /// 查看功能点Url路径是否存在
        /// </summary>
        /// <param name="functionId"></param>
        /// <param name="sPagePath"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public bool CheckPagePathExist(string functionId, string sPagePath, string sOrganId)
        {
            // Same in-memory, trimmed, case-sensitive check against page paths; unique paths are
            // what the page-URL lookups rely on.
            bool mResult = false;
            string curSql = string.Empty;
            if (string.IsNullOrEmpty(functionId))
            {
                curSql = "select ORG_D1_30 from ORG_D1 where ORG_D1_90='0' ";
            }
            else
            {
                curSql = "select ORG_D1_30 from ORG_D1 where ORG_D1_90='0' and ORG_D1_10 <> " + functionId;
            }

            using (IDataReader idrResult = DataAccessor.ExecuteReader(curSql))
            {
                while (idrResult.Read())
                {
                    string mPageResult = idrResult["ORG_D1_30"].ToString();
                    if (sPagePath.Trim().Equals(mPageResult.Trim()))
                    {
                        mResult = true;
                        break;
                    }
                }
            }
            return mResult;
        }

        /// <summary>
        /// Turns a comma list of ids into a comma list of names sorted by page path; deleted ids
        /// and those whose ORG_D1_70 is not '051001' drop out silently, so the output can be
        /// shorter than the input.
        /// </summary>
        public string GetFunctionNamesByIdStr(string sFunctionIdStr)
        {
            string functionName = string.Empty;
            if (string.IsNullOrEmpty(sFunctionIdStr))
            {
                return functionName;
            }
            string sqlText = " SELECT ORG_D1_40 AS functionName FROM ORG_D1 " +
                             " WHERE ORG_D1_90 = 0 AND ORG_D1_70 = '051001' AND ORG_D1_10 IN (" + sFunctionIdStr + ") " +
                             " ORDER BY ORG_D1_30 ";

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                while (idrResult.Read())
                {
                    functionName = functionName + idrResult["functionName"].ToString()+",";
                }
            }

            functionName = functionName.TrimEnd(',');

            return functionName;
        }


        public List<MsFunction> GetAllMsFunction()
        {
            List<MsFunction> functionList = new List<MsFunction>();

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_D1_10, ORG_D1_20, ORG_D1_30, ORG_D1_40, ORG_D1_50, ORG_D1_60, ORG_D1_70, ORG_D1_80, ORG_D1_90, ORG_D1_100, ORG_D1_110, ORG_D1_120, ORG_D1_130,");
            sqlStr.Append(" B1.BAS_A1_40 as productLineName,B2.BAS_A1_40 as valideFlagName, ");
            sqlStr.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 , ");
            sqlStr.Append(" (select count(P.ORG_D1_10) from ORG_D1 P    where P.ORG_D1_20 like ORG_D1.ORG_D1_20+'%' ");
            sqlStr.Append(" and len(P.ORG_D1_20)>len(ORG_D1.ORG_D1_20) and P.ORG_D1_90=0 ) as isParent ");
            sqlStr.Append(" FROM ORG_D1 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_D1_60 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_D1_70 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_D1_120 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_D1_130 = B4.BAS_A1_30 ");
            sqlStr.Append(" WHERE ORG_D1_90 = '0' ORDER BY ORG_D1_20,ORG_D1_80 ");

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                MsFunction msFunction = null;
                while (idrResult.Read())
                {
                    msFunction = new MsFunction();
                    msFunction.functionId = idrResult["ORG_D1_10"].ToString();
                    msFunction.functionLayer = idrResult["ORG_D1_20"].ToString();
                    string funLayer = msFunction.functionLayer;
                    // upFunctionId again holds the parent's layer code, derived by cutting the
                    // last 6-character segment.
                    if (funLayer.Length > 6)
                    {
                        msFunction.upFunctionId = funLayer.Substring(0, funLayer.Length - 6);
                    }
                    msFunction.functionPath = idrResult["ORG_D1_30"].ToString(); ;
                    msFunction.functionName = idrResult["ORG_D1_40"].ToString();
                    msFunction.functionDesc = idrResult["ORG_D1_50"].ToString();
                    msFunction.productLine = idrResult["ORG_D1_60"].ToString();
                    msFunction.productLineName = idrResult["productLineName"].ToString();
                    msFunction.valideFlag = idrResult["ORG_D1_70"].ToString();
                    msFunction.valideFlagName = idrResult["valideFlagName"].ToString();
                    msFunction.sequence = idrResult["ORG_D1_80"].ToString();

                    msFunction.deleteFlag = idrResult["ORG_D1_90"].ToString();
                    msFunction.remark1 = idrResult["ORG_D1_100"].ToString();
                    msFunction.remark2 = idrResult["ORG_D1_110"].ToString();

                    msFunction.categoryCode1 = idrResult["ORG_D1_120"].ToString();
                    msFunction.categoryCode2 = idrResult["ORG_D1_130"].ToString();

                    msFunction.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msFunction.categoryCodeName2 = idrResult["categoryName2"].ToString();
                    // baseMeno1 carries the descendant count from the isParent subquery as text.
                    msFunction.baseMeno1 = idrResult["isParent"].ToString();
                    functionList.Add(msFunction);
                }
            }

            return functionList;
        }

        /// <summary>
        /// 保存系统功能信息
        /// </summary>
        /// <param name="msFunction">系统功能model</param>
        /// <returns></returns>
        private MsResult addFunction(MsFunction msFunction)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sqlStr = new StringBuilder();
                // GetSysFieldSQL returns a column list and a matching value list for ORG_D1,
                // appended after the fixed columns; the two must stay aligned.
                string[] fieldName = SessionExt.GetSysFieldSQL("ORG_D1");

                //取得最大id
                int maxId = DataUtils.GetMaxId("ORG_D1", "ORG_D1_10");

                // No parent code means a new top-level code; otherwise the next free child code
                // under upFunctionId, which holds the parent's layer code.
                if (string.IsNullOrEmpty(msFunction.upFunctionId))
                {
                    msFunction.functionLayer = getStairFunctionCode();
                }
                else
                {
                    msFunction.functionLayer = getSubFunctionCode(msFunction.upFunctionId);
                }

                sqlStr.Append("INSERT INTO ORG_D1(");
                sqlStr.Append(" ORG_D1_10,ORG_D1_20,ORG_D1_30,ORG_D1_40,ORG_D1_50,ORG_D1_60, ");
                sqlStr.Append(" ORG_D1_70,ORG_D1_80,ORG_D1_90,ORG_D1_100,ORG_D1_110,ORG_D1_120,ORG_D1_130, ");
                sqlStr.Append(fieldName[0]).Append(" )");

                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(maxId).Append("',");
                sqlStr.Append("'").Append(msFunction.functionLayer).Append("',");
                sqlStr.Append("'").Append(msFunction.functionPath).Append("',");
                sqlStr.Append("'").Append(msFunction.functionName).Append("',");
                sqlStr.Append("'").Append(msFunction.functionDesc).Append("',");
                sqlStr.Append("'").Append(msFunction.productLine).Append("',");
                sqlStr.Append("'").Append(msFunction.valideFlag).Append("',");
                sqlStr.Append("'").Append(msFunction.sequence).Append("',");
                // New rows are written with ORG_D1_90 = '0', the value every reader filters on.
                sqlStr.Append("'0',");
                sqlStr.Append("'").Append(msFunction.remark1).Append("',");
                sqlStr.Append("'").Append(msFunction.remark2).Append("',");
                sqlStr.Append("'").Append(msFunction.categoryCode1).Append("',");
                sqlStr.Append("'").Append(msFunction.categoryCode2).Append("',");
                sqlStr.Append(fieldName[1]).Append(")");

                int resultNum = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (resultNum > 0)
                {
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                    // baseMeno1 returns a comma list of ids from the top-level ancestor down to
                    // the new node itself, e.g. '3,17,42'.
                    string mAllUpId = getAllUpFunctionId(maxId.ToString());
                    result.baseMeno1 = mAllUpId; 
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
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
        /// 更新功能点信息
        /// </summary>
        /// <param name="msFunction"></param>
        /// <returns></returns>
        private MsResult updateFunction(MsFunction msFunction)
        {
            MsResult result = new MsResult();
            StringBuilder sqlStr = new StringBuilder();
            List<string> cmdTexts = new List<string>();
            try
            {
                string functionLay = string.Empty;
                // A new layer code is computed only when the parent changed; otherwise ORG_D1_20
                // is left out of the update.
                bool isAlterUpFun = isAlterUpFunction(msFunction.functionId, msFunction.upFunctionId);
                if (isAlterUpFun)
                {
                    if (string.IsNullOrEmpty(msFunction.upFunctionId))
                    {
                        functionLay = getStairFunctionCode();
                    }
                    else
                    {
                        functionLay = getSubFunctionCode(msFunction.upFunctionId);
                    }

                    // Descendant re-coding statements are queued first, while the old codes are
                    // still in the table, because UpdateSubFun reads them to compute the new ones.
                    UpdateSubFun(ref cmdTexts, msFunction.functionId, functionLay);
                }

                sqlStr.Append("update ORG_D1 set ");

                if (!string.IsNullOrEmpty(functionLay))
                {
                    sqlStr.Append("ORG_D1_20='" + functionLay + "',");
                }

                sqlStr.Append("ORG_D1_30='" + msFunction.functionPath + "',");
                sqlStr.Append("ORG_D1_40='" + msFunction.functionName + "',");
                sqlStr.Append("ORG_D1_50='" + msFunction.functionDesc + "',");
                sqlStr.Append("ORG_D1_60='" + msFunction.productLine + "',");
                sqlStr.Append("ORG_D1_70='" + msFunction.valideFlag + "',");
                sqlStr.Append("ORG_D1_80='" + msFunction.sequence + "',");
                sqlStr.Append("ORG_D1_100='" + msFunction.remark1 + "',");
                sqlStr.Append("ORG_D1_110='" + msFunction.remark2 + "',");
                sqlStr.Append("ORG_D1_120='" + msFunction.categoryCode1 + "',");
                sqlStr.Append("ORG_D1_130='" + msFunction.categoryCode2 + "' ");
                sqlStr.Append(" where ORG_D1_10=" + msFunction.functionId);

                // The descendants and the function are written by one ExecuteNonQuery call over
                // the list; a count above 0 counts as success.
                cmdTexts.Add(sqlStr.ToString());
                int resultnum = DataAccessor.ExecuteNonQuery(cmdTexts);
                cmdTexts = null;
                sqlStr = null;

                if (resultnum > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "更新成功！";

                    // baseMeno1 holds the ancestor id chain as it stands after any move.
                    string mAllUpId = getAllUpFunctionId(msFunction.functionId); 
                    result.baseMeno1 = mAllUpId; // 注意这应该返回ID串                 
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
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
        /// 更新功能点编码
        /// </summary>
        /// <param name="oldFunCode"></param>
        /// <param name="newFunCode"></param>
        private void UpdateSubFun(ref List<string> lstCmdText, string oldFunId, string newFunCode)
        {
            // Queues an update for every descendant of oldFunId that swaps its old prefix for
            // newFunCode; the function itself is skipped because updateFunction writes its code.
            if (string.IsNullOrEmpty(oldFunId))
            {
                return;
            }

            // Ordering by code puts the function's own row first, so row 0 carries the old prefix.
            // Deleted rows are included and re-coded too.
            string sqlStr = " select org_d1_10,org_d1_20 from org_d1 where org_d1_20 like (select org_d1_20 from org_d1 where org_d1_10=" + oldFunId + ")+'%'  order by org_d1_20 ";

            DataSet ds = DataAccessor.ExecuteDataSet(sqlStr);
            if (ds != null && ds.Tables.Count > 0)
            {
                string updCmdText = string.Empty;
                string newFuncCode = string.Empty;
                string oldFuncCode = ds.Tables[0].Rows[0]["org_d1_20"].ToString();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (oldFunId != dr["org_d1_10"].ToString())
                    {
                        // Old '000001', new '000003000002', child '000001000004' becomes
                        // '000003000002000004'.
                        newFuncCode = newFunCode + dr["org_d1_20"].ToString().Substring(oldFuncCode.Length);
                        updCmdText = "update org_d1 set org_d1_20='" + newFuncCode + "' where org_d1_10=" + dr["org_d1_10"].ToString();
                        lstCmdText.Add(updCmdText);
                    }
                }
            }

        }

        /// <summary>
        /// 获取某子节点上的所有父节点ID
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        private string getAllUpFunctionId(string funId)
        {
            string retResult = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(funId))
                {
                    // Two SELECT statements in one batch fill two tables: table 0 holds the node's
                    // layer code, table 1 every undeleted function.
                    string sqlStr = " SELECT ORG_D1_20 from ORG_D1 where ORG_D1_10=" + funId + " SELECT ORG_D1_10 AS functionId,ORG_D1_20 AS functionLayer,ORG_D1_40 AS functionName "
                                   + " FROM ORG_D1 WHERE ORG_D1_90 = 0  ORDER BY ORG_D1_30,ORG_D1_80 ";
                    DataSet ds = DataAccessor.ExecuteDataSet(sqlStr);
                    DataTable funTable = new DataTable();
                    string funLayer = string.Empty;
                    if (ds != null && ds.Tables.Count == 2)
                    {
                        if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                        {
                            funLayer = ds.Tables[0].Rows[0]["ORG_D1_20"].ToString();
                        }
                        funTable = ds.Tables[1];
                    }

                    string funcLayer = string.Empty;
                    DataRow[] drs = null;
                    StringBuilder sbRet = new StringBuilder();
                    // Walks prefixes of 6, 12, 18 characters and so on; for '000002000005' it
                    // looks up '000002' and then the full code, so the result lists ancestors root
                    // first and ends with the node itself.
                    for (int i = 6; i <= funLayer.Length; i = i + 6)
                    {
                        funcLayer = funLayer.Substring(0, i);
                        drs = funTable.Select(" functionLayer ='" + funcLayer + "'");
                        // A prefix whose function is deleted is skipped rather than ending the
                        // chain.
                        if (drs != null && drs.Length > 0)
                        {
                            sbRet.Append(drs[0]["functionId"]).Append(",");
                        }
                    }

                    if (!string.IsNullOrEmpty(sbRet.ToString()))
                    {
                        // Empty when the function was not found or the lookup raised an exception.
                        retResult = sbRet.ToString().TrimEnd(',');
                    }
                }
            }
            catch
            { 
            
            }

            return retResult;
        }

        /// <summary>
        /// 判断是否更改了上级功能点
        /// </summary>
        /// <param name="sFunctionId"></param>
        /// <param name="sUpFunctionCode"></param>
        /// <returns></returns>
        private bool isAlterUpFunction(string sFunctionId, string sUpFunctionCode)
        {
            // Compares the parent implied by the stored code with the requested parent code. Codes
            // are built from 6-character segments, so a 6-character code is top-level. Stored
            // '000002000005' with requested '000002' gives false; requested '000007' or empty
            // gives true.
            bool retFlag = false;   //没有更改

            string funCode = getFunctionCodeById(sFunctionId);

            int len = 6;
            string tempUpFunCode = string.Empty;
            string upFuncCode = string.Empty;
            if (string.IsNullOrEmpty(sUpFunctionCode))
            {
                if (funCode.Length == len)
                {
                    retFlag = false;
                }
                else
                {
                    retFlag = true;
                }
            }
            else
            {
                if (funCode.Length == len)
                {
                    // A top-level node given any parent has moved.
                    retFlag = true;
                }
                else
                {
                    tempUpFunCode = sUpFunctionCode;
                    // If the function is not found the stored code is empty and Substring with a
                    // negative length throws; updateFunction reports that as '-990'.
                    upFuncCode = funCode.Substring(0, funCode.Length - len);

                    if (upFuncCode == tempUpFunCode)
                    {
                        retFlag = false;
                    }
                    else
                    {
                        retFlag = true;
                    }
                }
            }

            return retFlag;
        }

        /// <summary>
        /// 通过功能点Id取编码
        /// </summary>
        /// <param name="sFunctionId"></param>
        /// <returns></returns>
        private string getFunctionLayCodeById(string sFunctionId)
        {
            string retResult = string.Empty;

            if (string.IsNullOrEmpty(sFunctionId))
                return string.Empty;

            string strSql = "SELECT ORG_D1_20 AS LAYCODE FROM ORG_D1 WHERE ORG_D1_10='" + sFunctionId + "'";

            using (IDataReader idrResult = DataAccessor.ExecuteReader(strSql))
            {
                while (idrResult.Read())
                {
                    retResult = idrResult["LAYCODE"].ToString();
                }
            }

            return retResult;
        }

        /// <summary>
        /// 取一级权限功能编码
        /// </summary>
        /// <returns></returns>
        private string getStairFunctionCode()
        {
            // Next free top-level code: the largest 6-character code plus one, zero-padded.
            // '000012' yields '000013'; an empty table yields '000001'.
            string retResult = string.Empty;
            long nextFunctionCode = 1;
            

            //1.查询表中最大6位编码（最大的一级节点编码）             
            string sqlStr = "SELECT ORG_D1_20 AS FUNCTIONCODE FROM ORG_D1 WHERE LEN(ORG_D1_20)=6 ORDER BY ORG_D1_20 DESC";
            DataSet ds = DataAccessor.ExecuteDataSet(sqlStr.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string dbFunCode = ds.Tables[0].Rows[0]["FUNCTIONCODE"].ToString();

                // Skips leading zeros before parsing; an all-zero code finds no digit, leaves
                // retResult empty and falls through to '000001'.
                for (int i = 0; i < dbFunCode.Length; i++)
                {
                    string digit = dbFunCode.Substring(i, 1);
                    if (digit != "0")
                    {
                        string serial = dbFunCode.Substring(i);
                        nextFunctionCode = Convert.ToInt64(serial) + 1;
                        // Past 999999 the number has seven digits and no longer fits a 6-character
                        // segment.
                        retResult = string.Format("{0:000000}", nextFunctionCode);
                        break;
                    }
                }
            }

            if (string.IsNullOrEmpty(retResult))
            {
                retResult = string.Format("{0:000000}", nextFunctionCode);
            }

            return retResult;
        }

        /// <summary>
        /// 取子节点的编码
        /// </summary>
        /// <param name="sCurUpFunctionCode"></param>
        /// <returns></returns>
        private string getSubFunctionCode(string sCurUpFunctionCode)
        {
            // Next free child code: among codes that start with the parent's code and are exactly
            // 6 characters longer, take the highest, add one to its last segment and append to the
            // parent. Parent '000002' with highest child '000002000007' gives '000002000008'; no
            // child gives '000002000001'.
            string retResult = string.Empty;

            long nextFunctionCode = 1;

            int len = sCurUpFunctionCode.Length;
            int subCodeLength = len + 6;

            string dbFunCode = string.Empty;
            StringBuilder sbSqlText = new StringBuilder();
            sbSqlText.Append("SELECT ORG_D1_20 AS FUNCTIONCODE FROM ORG_D1 WHERE ORG_D1_20 LIKE '").Append(sCurUpFunctionCode);
            sbSqlText.Append("%' AND LEN(ORG_D1_20) =").Append(subCodeLength).Append(" ORDER BY ORG_D1_20 DESC");

            DataSet ds = DataAccessor.ExecuteDataSet(sbSqlText.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    dbFunCode = ds.Tables[0].Rows[0]["FUNCTIONCODE"].ToString();
                    // The segment after the parent is parsed as a number, so child codes must be
                    // digits.
                    long v = Convert.ToInt64(dbFunCode.Substring(len, 6));
                    retResult = string.Format("{0:000000}", (v + 1));
                }
                else
                {
                    retResult = string.Format("{0:000000}", nextFunctionCode);
                }
            }

            retResult = sCurUpFunctionCode + retResult;

            return retResult;
        }

        /// <summary>
        /// 通过功能点Id取编码
        /// </summary>
        /// <param name="filterId"></param>
        /// <returns></returns>
        private string getFunctionCodeById(string filterId)
        {
            // Empty id returns empty; otherwise the ORG_D1_20 of that id, deleted rows included,
            // with the last row read winning.
            string retResult = string.Empty;
            if (!string.IsNullOrEmpty(filterId))
            {
                StringBuilder sbSqlText = new StringBuilder();

                sbSqlText.Append(" SELECT ORG_D1_20 AS FUNCTIONCODE FROM ORG_D1 WHERE ORG_D1_10=").Append(filterId);

                using (IDataReader idrResult = DataAccessor.ExecuteReader(sbSqlText.ToString()))
                {
                    while (idrResult.Read())
                    {
                        retResult = idrResult["FUNCTIONCODE"].ToString();
                    }
                }
            }

            return retResult;
        }


        #endregion

        #region 功能操作类型设置
        /// <summary>
        /// 保存功能操作类型信息
        /// </summary>
        /// <param name="msOperate"></param>
        /// <returns></returns>
        public MsResult SaveOperate(MsOperate msOperate)
        {
            // Empty operateId inserts; anything else updates the existing ORG_D2 row.
            MsResult result = new MsResult();
            if (string.IsNullOrEmpty(msOperate.operateId))
            {
                result = addOperate(msOperate);
            }
            else
            {
                result = updateOperate(msOperate);
            }

            return result;
        }

        /// <summary>
        /// 取得功能操作类型表信息
        /// </summary>
        /// <param name="msOperate"></param>
        /// <returns></returns>
        public MsOperate GetMsOperateById(string operateId)
        {
            MsOperate msOperate = new MsOperate();
            if (string.IsNullOrEmpty(operateId))
            {
                return msOperate;
            }

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_D2_10, ORG_D2_20, ORG_D2_30, ORG_D2_40, ORG_D2_50, ORG_D2_60, ORG_D2_70, ORG_D2_80, ORG_D2_90, ORG_D2_100,B2.BAS_A1_40 as valideFlagName, ");
            sqlStr.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2,D.ORG_D1_40 as functionName ");
            sqlStr.Append(" FROM ORG_D2 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_D2_30 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_D2_50 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_D2_90 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_D2_100 = B4.BAS_A1_30 ");
            // The INNER JOIN to ORG_D1 means an operation whose function row is missing comes back
            // as an empty MsOperate.
            sqlStr.Append(" INNER JOIN ORG_D1 D ON ORG_D2_20 = D.ORG_D1_10 ");
            sqlStr.Append(" WHERE ORG_D2_10=").Append(operateId);

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    msOperate.operateId = idrResult["ORG_D2_10"].ToString();
                    msOperate.functionId = idrResult["ORG_D2_20"].ToString();
                    msOperate.functionName = idrResult["functionName"].ToString();
                    msOperate.operateType = idrResult["ORG_D2_30"].ToString();
                    msOperate.operateName = idrResult["ORG_D2_40"].ToString();
                    msOperate.valideFlag = idrResult["ORG_D2_50"].ToString();
                    msOperate.valideFlagName = idrResult["valideFlagName"].ToString();
                    msOperate.sequence = idrResult["ORG_D2_60"].ToString();
                    msOperate.remark1 = idrResult["ORG_D2_70"].ToString();
                    msOperate.remark2 = idrResult["ORG_D2_80"].ToString();
                    msOperate.categoryCode1 = idrResult["ORG_D2_90"].ToString();
                    msOperate.categoryCode2 = idrResult["ORG_D2_100"].ToString();
                    msOperate.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msOperate.categoryCodeName2 = idrResult["categoryName2"].ToString();
                }
            }

            return msOperate;
        }

        /// <summary>
        /// 查看功能点下的操作类型是否已存在
        /// </summary>
        /// <returns></returns>
        public bool CheckOperateNameExist(string operateId, string functionId, string sOPerateName, string sOrganId)
        {
            // Checks sOPerateName against ORG_D2_30, the column the readers map to operateType,
            // among operations of the same function; when editing, the operation's own row is
            // excluded. Returns false when functionId is empty.
            bool mResult = false;
            if (string.IsNullOrEmpty(functionId))
                return mResult;

            string cursql = string.Empty;
            if (string.IsNullOrEmpty(operateId))
            {
                cursql = "select ORG_D2_30 from ORG_D2 where ORG_D2_20 = " + functionId;
            }
            else
            {
                cursql = "select ORG_D2_30 from ORG_D2 where ORG_D2_10 <> " + operateId + " and ORG_D2_20 = " + functionId;
            }

            using (IDataReader idrResult = DataAccessor.ExecuteReader(cursql))
            {
                while (idrResult.Read())
                {
                    string mRightResult = idrResult["ORG_D2_30"].ToString();
                    if (sOPerateName.Trim().Equals(mRightResult.Trim()))
                    {
                        mResult = true;
                        break;
                    }
                }
            }

            return mResult;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="operateId"></param>
        /// <returns></returns>
        public MsResult DeleteOperate(string operateId)
        {
            MsResult mResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(operateId))
                {
                    mResult.resultNum = "-999";
                    mResult.resultMsg = "操作失败:缺少必要参数!";
                    return mResult;
                }

                // Hard delete; operateId may be a comma list since it sits in IN. Grants in
                // ORG_C4, ORG_D4 and PUR_R4 that name these ids are not touched here.
                string sqlStr = "DELETE FROM ORG_D2 WHERE ORG_D2_10 IN (" + operateId + ")";
                int result = DataAccessor.ExecuteNonQuery(sqlStr);
                if (result > 0)
                {
                    mResult.resultNum = "1";
                    mResult.resultMsg = "删除成功！";
                }
                else
                {
                    mResult.resultNum = "-1";
                    mResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                mResult.resultNum = "-990";
                mResult.resultMsg = ex.Message;
            }

            return mResult;
        }

        /// <summary>
        /// 按功能点获取操作类型信息
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public List<MsOperate> GetMsOperateListByFunId(string functionId)
        {
            List<MsOperate> msOperateList = new List<MsOperate>();

            if (string.IsNullOrEmpty(functionId))
                return msOperateList;

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_D2_10, ORG_D2_20, ORG_D2_30, ORG_D2_40, ORG_D2_50, ORG_D2_60, ORG_D2_70, ORG_D2_80, ORG_D2_90, ORG_D2_100,B2.BAS_A1_40 as valideFlagName, ");
            sqlStr.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2,D.ORG_D1_40 as functionName ");
            sqlStr.Append(" FROM ORG_D2 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_D2_50 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_D2_90 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_D2_100 = B4.BAS_A1_30 ");
            sqlStr.Append(" INNER JOIN ORG_D1 D ON ORG_D2_20 = D.ORG_D1_10 ");
            sqlStr.Append(" WHERE ORG_D2_20=").Append(functionId);
            // Sorted by ORG_D2_60, the column mapped to sequence.
            sqlStr.Append(" ORDER BY ORG_D2_60 ");


            MsOperate msOperate = null;
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    msOperate = new MsOperate();
                    msOperate.operateId = idrResult["ORG_D2_10"].ToString();
                    msOperate.functionId = idrResult["ORG_D2_20"].ToString();
                    msOperate.functionName = idrResult["functionName"].ToString();
                    msOperate.operateType = idrResult["ORG_D2_30"].ToString();
                    msOperate.operateName = idrResult["ORG_D2_40"].ToString();
                    msOperate.valideFlag = idrResult["ORG_D2_50"].ToString();
                    msOperate.valideFlagName = idrResult["valideFlagName"].ToString();
                    msOperate.sequence = idrResult["ORG_D2_60"].ToString();
                    msOperate.remark1 = idrResult["ORG_D2_70"].ToString();
                    msOperate.remark2 = idrResult["ORG_D2_80"].ToString();
                    msOperate.categoryCode1 = idrResult["ORG_D2_90"].ToString();
                    msOperate.categoryCode2 = idrResult["ORG_D2_100"].ToString();
                    msOperate.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msOperate.categoryCodeName2 = idrResult["categoryName2"].ToString();
                    msOperateList.Add(msOperate);
                }
            }

            return msOperateList;
        }

        /// <summary>
        /// 获取所有的操作类型信息
        /// </summary>
        /// <returns></returns>
        public List<MsOperate> GetAllMsOperateList(string menuId)
        {
            List<MsOperate> msOperateList = new List<MsOperate>();
            if (string.IsNullOrEmpty(menuId))
            {
                return msOperateList;
            }

            StringBuilder sqlStr = new StringBuilder();
            // Operations of the function a menu points at through PUR_B1_150, limited to
            // valid-flag '051001' and ordered by sequence; only id, type and name are filled.
            sqlStr.Append(" SELECT ORG_D2_10,ORG_D2_30,ORG_D2_40 FROM ORG_D2 ");
            sqlStr.Append(" WHERE ORG_D2_50='051001' AND ORG_D2_20 IN  ");
            sqlStr.Append(" (SELECT PUR_B1_150 FROM PUR_B1 WHERE PUR_B1_10=").Append(menuId).Append(") ");
            sqlStr.Append(" ORDER BY ORG_D2_60 ");

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                MsOperate msOperate = null;
                while (idrResult.Read())
                {

                    msOperate = new MsOperate();
                    msOperate.operateId = idrResult["ORG_D2_10"].ToString();
                    msOperate.operateType = idrResult["ORG_D2_30"].ToString();
                    msOperate.operateName = idrResult["ORG_D2_40"].ToString();
                    msOperateList.Add(msOperate);
                }
            }

            return msOperateList;
        }

        /// <summary>
        /// 保存功能操作类型表信息
        /// </summary>
        /// <param name="msOperate"></param>
        /// <returns></returns>
        private MsResult addOperate(MsOperate msOperate)
        {
            MsResult result = new MsResult();
            try
            {

                StringBuilder sqlStr = new StringBuilder();
                //取得最大id
                int maxId = DataUtils.GetMaxId("ORG_D2", "ORG_D2_10");

                sqlStr.Append("INSERT INTO ORG_D2(");
                sqlStr.Append(" ORG_D2_10,ORG_D2_20,ORG_D2_30,ORG_D2_40,ORG_D2_50,ORG_D2_60, ");
                sqlStr.Append(" ORG_D2_70,ORG_D2_80,ORG_D2_90,ORG_D2_100) ");
                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(maxId).Append("',");
                sqlStr.Append("'").Append(msOperate.functionId).Append("',");
                sqlStr.Append("'").Append(msOperate.operateType).Append("',");
                sqlStr.Append("'").Append(msOperate.operateName).Append("',");
                sqlStr.Append("'").Append(msOperate.valideFlag).Append("',");
                sqlStr.Append("'").Append(msOperate.sequence).Append("',");
                sqlStr.Append("'").Append(msOperate.remark1).Append("',");
                sqlStr.Append("'").Append(msOperate.remark2).Append("',");
                sqlStr.Append("'").Append(msOperate.categoryCode1).Append("',");
                sqlStr.Append("'").Append(msOperate.categoryCode2).Append("')");

                int resultNum = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (resultNum > 0)
                {
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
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
        /// 更新功能操作类型表信息
        /// </summary>
        /// <param name="msOperate"></param>
        /// <returns></returns>
        private MsResult updateOperate(MsOperate msOperate)
        {
            MsResult result = new MsResult();
            StringBuilder sqlStr = new StringBuilder();
            try
            {
                sqlStr.Append(" update ORG_D2 set ");
                sqlStr.Append(" ORG_D2_30='").Append(msOperate.operateType).Append("',");
                sqlStr.Append(" ORG_D2_40='").Append(msOperate.operateName).Append("',");
                sqlStr.Append(" ORG_D2_50='").Append(msOperate.valideFlag).Append("',");
                sqlStr.Append(" ORG_D2_60='").Append(msOperate.sequence).Append("',");
                sqlStr.Append(" ORG_D2_70='").Append(msOperate.remark1).Append("',");
                sqlStr.Append(" ORG_D2_80='").Append(msOperate.remark2).Append("',");
                sqlStr.Append(" ORG_D2_90='").Append(msOperate.categoryCode1).Append("',");
                sqlStr.Append(" ORG_D2_100='").Append(msOperate.categoryCode2).Append("' ");

                // Both id and function must match, so an operation cannot move to another function
                // here; a mismatch updates nothing and reports '-1'.
                sqlStr.Append(" where ORG_D2_10=").Append(msOperate.operateId);
                sqlStr.Append(" and ORG_D2_20=").Append(msOperate.functionId);

                int resultnum = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (resultnum > 0)
                {
                    // Success reports the operation id.
                    result.resultNum = msOperate.operateId;
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        #endregion

        #region 数据权限设置信息

        /// <summary>
        /// 保存数据权限信息
        /// </summary>
        /// <param name="msDataRight"></param>
        /// <returns></returns>
        public MsResult SaveDataRight(MsDataRight msDataRight)
        {
            // Empty dataRightId inserts a new ORG_C5 definition; otherwise the existing one is
            // updated.
            MsResult result = new MsResult();
            if (string.IsNullOrEmpty(msDataRight.dataRightId))
            {
                result = addDataRight(msDataRight);
            }
            else
            {
                result = updateDataRight(msDataRight);
            }

            return result;
        }

        /// <summary>
        /// 取得数据权限表信息
        /// </summary>
        /// <param name="msDataRight"></param>
        /// <returns></returns>
        public MsDataRight GetMsDataRightById(string dataRightId)
        {
            // Returns an empty object for an empty or unknown id; the BAS_A1 joins add display
            // names for the code columns.
            MsDataRight msDataRight = new MsDataRight();
            if (string.IsNullOrEmpty(dataRightId))
            {
                return msDataRight;
            }

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_C5_10, ORG_C5_20, ORG_C5_30, ORG_C5_40, ORG_C5_50, ");
            sqlStr.Append(" ORG_C5_60, ORG_C5_70, ORG_C5_80, ORG_C5_90, ORG_C5_100, ");
            sqlStr.Append(" ORG_C5_110, ORG_C5_120,B1.BAS_A1_40 as dataRightCodeName,");
            sqlStr.Append(" B2.BAS_A1_40 as dataRightTypeName, ");
            sqlStr.Append(" B3.BAS_A1_40 as productLineName,B4.BAS_A1_40 as valideFlagName,");
            sqlStr.Append(" B5.BAS_A1_40 as categoryName1,B6.BAS_A1_40 as categoryName2 ");
            sqlStr.Append(" FROM ORG_C5 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C5_20 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C5_30 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C5_60 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C5_70 = B4.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B5 ON ORG_C5_110 = B5.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B6 ON ORG_C5_120 = B6.BAS_A1_30 ");
            sqlStr.Append(" WHERE ORG_C5_10=").Append(dataRightId);

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    msDataRight.dataRightId = idrResult["ORG_C5_10"].ToString();
                    msDataRight.dataRightCode = idrResult["ORG_C5_20"].ToString();
                    msDataRight.dataRightCodeName = idrResult["dataRightCodeName"].ToString();
                    msDataRight.dataRightType = idrResult["ORG_C5_30"].ToString();
                    msDataRight.dataRightTypeName = idrResult["dataRightTypeName"].ToString();
                    // rightResult is the SQL template with PARAM1 that getRightInfoByCombinateId
                    // fills in; selectRightPage comes from ORG_C5_50, also read by
                    // GetRightPageById.
                    msDataRight.rightResult = idrResult["ORG_C5_40"].ToString();
                    msDataRight.selectRightPage = idrResult["ORG_C5_50"].ToString();
                    msDataRight.productLine = idrResult["ORG_C5_60"].ToString();
                    msDataRight.productLineName = idrResult["productLineName"].ToString();
                    msDataRight.valideFlag = idrResult["ORG_C5_70"].ToString();
                    msDataRight.valideFlagName = idrResult["valideFlagName"].ToString();
                    msDataRight.sequence = idrResult["ORG_C5_80"].ToString();
                    msDataRight.remark1 = idrResult["ORG_C5_90"].ToString();
                    msDataRight.remark2 = idrResult["ORG_C5_100"].ToString();
                    msDataRight.categoryCode1 = idrResult["ORG_C5_110"].ToString();
                    msDataRight.categoryCode2 = idrResult["ORG_C5_120"].ToString();
                    msDataRight.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msDataRight.categoryCodeName2 = idrResult["categoryName2"].ToString();
                }
            }

            return msDataRight;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="dataRightId"></param>
        /// <returns></returns>
        public MsResult DeleteDataRight(string dataRightId)
        {
            MsResult mResult = new MsResult();
            if (string.IsNullOrEmpty(dataRightId))
            {
                mResult.resultNum = "-999";
                mResult.resultMsg = "操作失败:缺少必要参数!";
                return mResult;
            }

            try
            {
                // Hard delete, comma list allowed; ORG_C2 options that reference these ids remain.
                string sqlStr = "DELETE FROM ORG_C5 WHERE ORG_C5_10 IN (" + dataRightId + ")";
                int result = DataAccessor.ExecuteNonQuery(sqlStr);
                if (result > 0)
                {
                    mResult.resultNum = "1";
                    mResult.resultMsg = "删除成功！";
                }
                else
                {
                    mResult.resultNum = "-1";
                    mResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                mResult.resultNum = "-990";
                mResult.resultMsg = ex.Message;
            }

            return mResult;
        }

        /// <summary>
        /// 按产品线获取数据类型信息
        /// </summary>
        /// <param name="productLine"></param>
        /// <returns></returns>
        public List<MsDataRight> GetMsDataRightListByProdId(string productLine)
        {
            List<MsDataRight> msDataRightList = new List<MsDataRight>();

            if (string.IsNullOrEmpty(productLine))
                return msDataRightList;

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_C5_10, ORG_C5_20, ORG_C5_30, ORG_C5_40, ORG_C5_50, ");
            sqlStr.Append(" ORG_C5_60, ORG_C5_70, ORG_C5_80, ORG_C5_90, ORG_C5_100, ORG_C5_110, ORG_C5_120,");
            sqlStr.Append(" B1.BAS_A1_40 as dataRightCodeName,B2.BAS_A1_40 as dataRightTypeName, ");
            sqlStr.Append(" B3.BAS_A1_40 as productLineName,B4.BAS_A1_40 as valideFlagName,");
            sqlStr.Append(" B5.BAS_A1_40 as categoryName1,B6.BAS_A1_40 as categoryName2 ");
            sqlStr.Append(" FROM ORG_C5 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C5_20 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C5_30 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C5_60 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C5_70 = B4.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B5 ON ORG_C5_110 = B5.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B6 ON ORG_C5_120 = B6.BAS_A1_30 ");
            sqlStr.Append(" WHERE ORG_C5_60='").Append(productLine).Append("'");
            // Sorted by ORG_C5_80, the same column that orders options inside
            // getRightInfoByCombinateId.
            sqlStr.Append(" ORDER BY ORG_C5_80 ");

            
            MsDataRight msDataRight = null;
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {

                    msDataRight = new MsDataRight();
                    msDataRight.dataRightId = idrResult["ORG_C5_10"].ToString();
                    msDataRight.dataRightCode = idrResult["ORG_C5_20"].ToString();
                    msDataRight.dataRightCodeName = idrResult["dataRightCodeName"].ToString();
                    msDataRight.dataRightType = idrResult["ORG_C5_30"].ToString();
                    msDataRight.dataRightTypeName = idrResult["dataRightTypeName"].ToString();
                    msDataRight.rightResult = idrResult["ORG_C5_40"].ToString();
                    msDataRight.selectRightPage = idrResult["ORG_C5_50"].ToString();
                    msDataRight.productLine = idrResult["ORG_C5_60"].ToString();
                    msDataRight.productLineName = idrResult["productLineName"].ToString();
                    msDataRight.valideFlag = idrResult["ORG_C5_70"].ToString();
                    msDataRight.valideFlagName = idrResult["valideFlagName"].ToString();
                    msDataRight.sequence = idrResult["ORG_C5_80"].ToString();
                    msDataRight.remark1 = idrResult["ORG_C5_90"].ToString();
                    msDataRight.remark2 = idrResult["ORG_C5_100"].ToString();
                    msDataRight.categoryCode1 = idrResult["ORG_C5_110"].ToString();
                    msDataRight.categoryCode2 = idrResult["ORG_C5_120"].ToString();
                    msDataRight.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msDataRight.categoryCodeName2 = idrResult["categoryName2"].ToString();
                    msDataRightList.Add(msDataRight);
                }
            }

            return msDataRightList;
        }

        /// <summary>
        /// 保存数据权限表信息
        /// </summary>
        /// <param name="msDataRight"></param>
        /// <returns></returns>
        private MsResult addDataRight(MsDataRight msDataRight)
        {
            MsResult result = new MsResult();

            StringBuilder sqlStr = new StringBuilder();
            
            try
            {
                string[] fieldName = SessionExt.GetSysFieldSQL("ORG_C5");
                //取得最大id
                int maxId = DataUtils.GetMaxId("ORG_C5", "ORG_C5_10");

                sqlStr.Append("INSERT INTO ORG_C5(");
                sqlStr.Append(" ORG_C5_10,ORG_C5_20,ORG_C5_30,ORG_C5_40,ORG_C5_50,ORG_C5_60, ");
                sqlStr.Append(" ORG_C5_70,ORG_C5_80,ORG_C5_90,ORG_C5_100,ORG_C5_110,ORG_C5_120, ");
                sqlStr.Append(fieldName[0]).Append(" )");

                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(maxId).Append("',");
                sqlStr.Append("'").Append(msDataRight.dataRightCode).Append("',");
                sqlStr.Append("'").Append(msDataRight.dataRightType).Append("',");
                // Only the template and page fields have quotes doubled, since they are free text
                // that holds SQL; a null in either makes Replace throw, reported as '-990'.
                sqlStr.Append("'").Append(msDataRight.rightResult.Replace("'","''")).Append("',");
                sqlStr.Append("'").Append(msDataRight.selectRightPage.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msDataRight.productLine).Append("',");
                sqlStr.Append("'").Append(msDataRight.valideFlag).Append("',");
                sqlStr.Append("'").Append(msDataRight.sequence).Append("',");
                sqlStr.Append("'").Append(msDataRight.remark1).Append("',");
                sqlStr.Append("'").Append(msDataRight.remark2).Append("',");
                sqlStr.Append("'").Append(msDataRight.categoryCode1).Append("',");
                sqlStr.Append("'").Append(msDataRight.categoryCode2).Append("',");
                sqlStr.Append(fieldName[1]).Append(")");

                int resultNum = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (resultNum > 0)
                {
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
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
        /// 更新数据权限表信息
        /// </summary>
        /// <param name="msDataRight"></param>
        /// <returns></returns>
        private MsResult updateDataRight(MsDataRight msDataRight)
        {
            MsResult result = new MsResult();
            StringBuilder sqlStr = new StringBuilder();
            try
            {
                sqlStr.Append(" update ORG_C5 set ");
                sqlStr.Append(" ORG_C5_20='").Append(msDataRight.dataRightCode).Append("',");
                sqlStr.Append(" ORG_C5_30='").Append(msDataRight.dataRightType).Append("',");
                sqlStr.Append(" ORG_C5_40='").Append(msDataRight.rightResult.Replace("'", "''")).Append("',");
                sqlStr.Append(" ORG_C5_50='").Append(msDataRight.selectRightPage.Replace("'", "''")).Append("',");
                sqlStr.Append(" ORG_C5_60='").Append(msDataRight.productLine).Append("',");
                sqlStr.Append(" ORG_C5_70='").Append(msDataRight.valideFlag).Append("',");
                sqlStr.Append(" ORG_C5_80='").Append(msDataRight.sequence).Append("',");
                sqlStr.Append(" ORG_C5_90='").Append(msDataRight.remark1).Append("',");
                sqlStr.Append(" ORG_C5_100='").Append(msDataRight.remark2).Append("',");
                sqlStr.Append(" ORG_C5_110='").Append(msDataRight.categoryCode1).Append("',");
                sqlStr.Append(" ORG_C5_120='").Append(msDataRight.categoryCode2).Append("' ");

                // Because ORG_C5_60 appears in both SET and WHERE with the same value, only rows
                // already in that product line are updated; a changed product line matches nothing
                // and returns '-1'.
                sqlStr.Append(" where ORG_C5_10=").Append(msDataRight.dataRightId);
                sqlStr.Append(" and ORG_C5_60='").Append(msDataRight.productLine).Append("'");

                int resultnum = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (resultnum > 0)
                {
                    result.resultNum = msDataRight.dataRightId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }


        #endregion

        #region 权限组合信息
        /// <summary>
        /// 保存权限组合信息
        /// </summary>
        /// <param name="msCombinationRight"></param>
        /// <returns></returns>
        public MsResult SaveCombinationRight(MsCombinationRight msCombinationRight)
        {
            MsResult result = new MsResult();
            // Empty combinationRightId inserts a new ORG_C1 row; otherwise it updates.
            if (string.IsNullOrEmpty(msCombinationRight.combinationRightId))
            {
                result = addCombinationRight(msCombinationRight);
            }
            else
            {
                result = updateCombinationRight(msCombinationRight);
            }

            return result;
        }

        /// <summary>
        /// 更取得权限组合信息
        /// </summary>
        /// <param name="msCombinationRight"></param>
        /// <returns></returns>
        public MsCombinationRight GetMsCombinationRightById(string combinationRightId)
        {
            MsCombinationRight msCombinationRight = new MsCombinationRight();
            if (string.IsNullOrEmpty(combinationRightId))
            {
                return msCombinationRight;
            }

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_C1_10, ORG_C1_20, ORG_C1_30, ORG_C1_40, ORG_C1_50, ORG_C1_60,");
            sqlStr.Append(" B1.BAS_A1_40 as rightLayerCodeName,B2.BAS_A1_40 as productLineName, ");
            sqlStr.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 ");
            sqlStr.Append(" FROM ORG_C1 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C1_20 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C1_30 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C1_50 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C1_60 = B4.BAS_A1_30 ");
            // An empty object comes back when the id is unknown.
            sqlStr.Append(" WHERE ORG_C1_10=").Append(combinationRightId);

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    msCombinationRight.combinationRightId = idrResult["ORG_C1_10"].ToString();
                    msCombinationRight.combinationRightName = idrResult["ORG_C1_20"].ToString();
                    msCombinationRight.rightLayerCode = idrResult["ORG_C1_30"].ToString();
                    msCombinationRight.rightLayerCodeName = idrResult["rightLayerCodeName"].ToString();
                    msCombinationRight.productLine = idrResult["ORG_C1_40"].ToString();
                    msCombinationRight.productLineName = idrResult["productLineName"].ToString();
                    msCombinationRight.categoryCode1 = idrResult["ORG_C1_50"].ToString();
                    msCombinationRight.categoryCode2 = idrResult["ORG_C1_60"].ToString();
                    msCombinationRight.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msCombinationRight.categoryCodeName2 = idrResult["categoryName2"].ToString();
                }
            }

            return msCombinationRight;
        }

        /// <summary>
        /// 删除权限组合信息
        /// </summary>
        /// <param name="combinationRightId"></param>
        /// <returns></returns>
        public MsResult DeleteCombinationRight(string combinationRightId)
        {
            MsResult mResult = new MsResult();
            if (string.IsNullOrEmpty(combinationRightId))
            {
                mResult.resultNum = "-999";
                mResult.resultMsg = "操作失败:缺少必要参数!";
                return mResult;
            }

            try
            {
                List<string> cmdTextList = new List<string>();
                // Options (ORG_C2 by combination id) are queued before the combination itself.
                // Role slots in ORG_C3 and ORG_D3 that point at it stay in place;
                // getRightInfoByCombinateId then finds no options for them and returns the no-rows
                // clause.
                cmdTextList.Add("DELETE FROM ORG_C2 WHERE ORG_C2_20='" + combinationRightId + "'");
                cmdTextList.Add("DELETE FROM ORG_C1 WHERE ORG_C1_10='" + combinationRightId + "'");

                // One call over both statements; success when the total count is above zero.
                int result = DataAccessor.ExecuteNonQuery(cmdTextList);
                if (result > 0)
                {
                    mResult.resultNum = "1";
                    mResult.resultMsg = "删除成功！";
                }
                else
                {
                    mResult.resultNum = "-1";
                    mResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                mResult.resultNum = "-990";
                mResult.resultMsg = ex.Message;
            }

            return mResult;
        }


        /// <summary>
        /// 按产品线获取数据类型信息
        /// </summary>
        /// <param name="productLine"></param>
        /// <returns></returns>
        public List<MsCombinationRight> GetMsCombinationRightListById(string combinationRight)
        {
            // Filters on ORG_C1_40, the column mapped to productLine, so the argument is a product
            // line value.
            List<MsCombinationRight> msCombinationRightList = new List<MsCombinationRight>();

            if (string.IsNullOrEmpty(combinationRight))
                return msCombinationRightList;

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_C1_10, ORG_C1_20, ORG_C1_30, ORG_C1_40, ORG_C1_50, ORG_C1_60,");
            sqlStr.Append(" B1.BAS_A1_40 as rightLayerCodeName,B2.BAS_A1_40 as productLineName, ");
            sqlStr.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 ");
            sqlStr.Append(" FROM ORG_C1 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C1_30 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C1_30 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C1_50 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C1_60 = B4.BAS_A1_30 ");
            sqlStr.Append(" WHERE ORG_C1_40='").Append(combinationRight).Append("'");

           
            MsCombinationRight msCombinationRight = null;
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    msCombinationRight = new MsCombinationRight();
                    msCombinationRight.combinationRightId = idrResult["ORG_C1_10"].ToString();
                    msCombinationRight.combinationRightName = idrResult["ORG_C1_20"].ToString();
                    msCombinationRight.rightLayerCode = idrResult["ORG_C1_30"].ToString();
                    msCombinationRight.rightLayerCodeName = idrResult["rightLayerCodeName"].ToString();
                    msCombinationRight.productLine = idrResult["ORG_C1_40"].ToString();
                    msCombinationRight.productLineName = idrResult["productLineName"].ToString();
                    msCombinationRight.categoryCode1 = idrResult["ORG_C1_50"].ToString();
                    msCombinationRight.categoryCode2 = idrResult["ORG_C1_60"].ToString();
                    msCombinationRight.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msCombinationRight.categoryCodeName2 = idrResult["categoryName2"].ToString();
                    msCombinationRightList.Add(msCombinationRight);
                }
            }

            return msCombinationRightList;
        }

        /// <summary>
        /// 取得权限组合（只有Id和名称）
        /// </summary>
        /// <returns></returns>
        public DataSet GetCombinationRightData()
        {
            // Returns id, name and ORG_C1_30 as combineId, combineName and combineLayer for
            // binding.
            string sqlText = " SELECT ORG_C1_10 as combineId,ORG_C1_20 as combineName,ORG_C1_30 as combineLayer FROM ORG_C1 "; 

            return DataAccessor.ExecuteDataSet(sqlText);
        }

        /// <summary>
        /// 取得权限组合（Id和代码）
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetCombinationRightDict()
        {
            List<DictLib> dictList = new List<DictLib>();

            string sqlText = " SELECT ORG_C1_10,ORG_C1_20 FROM ORG_C1 "; 

            DictLib dict = null;
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                while (idrResult.Read())
                {
                    dict = new DictLib();
                    // dictValue holds the combination id and dictText its name.
                    dict.dictValue = idrResult["ORG_C1_10"].ToString();
                    dict.dictText = idrResult["ORG_C1_20"].ToString();
                    dictList.Add(dict);
                }
            }

            return dictList;
        }

        /// <summary>
        /// 获取所有的权限组合信息
        /// </summary>
        /// <returns></returns>
        public List<MsCombinationRight> GetAllMsCombinationRightList()
        {
            List<MsCombinationRight> msCombinationRightInfoList = new List<MsCombinationRight>();

            StringBuilder sqlStr = new StringBuilder();
            // Same mapping as GetMsCombinationRightListById, without any filter.
            sqlStr.Append(" SELECT ORG_C1_10, ORG_C1_20, ORG_C1_30, ORG_C1_40, ORG_C1_50, ORG_C1_60,");
            sqlStr.Append(" B1.BAS_A1_40 as rightLayerCodeName,B2.BAS_A1_40 as productLineName, ");
            sqlStr.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2 ");
            sqlStr.Append(" FROM ORG_C1 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C1_30 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C1_30 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C1_50 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C1_60 = B4.BAS_A1_30 ");

            MsCombinationRight msCombinationRight = null;
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {

                    msCombinationRight = new MsCombinationRight();
                    msCombinationRight.combinationRightId = idrResult["ORG_C1_10"].ToString();
                    msCombinationRight.combinationRightName = idrResult["ORG_C1_20"].ToString();
                    msCombinationRight.rightLayerCode = idrResult["ORG_C1_30"].ToString();
                    msCombinationRight.rightLayerCodeName = idrResult["rightLayerCodeName"].ToString();
                    msCombinationRight.productLine = idrResult["ORG_C1_40"].ToString();
                    msCombinationRight.productLineName = idrResult["productLineName"].ToString();
                    msCombinationRight.categoryCode1 = idrResult["ORG_C1_50"].ToString();
                    msCombinationRight.categoryCode2 = idrResult["ORG_C1_60"].ToString();
                    msCombinationRight.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msCombinationRight.categoryCodeName2 = idrResult["categoryName2"].ToString();
                    msCombinationRightInfoList.Add(msCombinationRight);
                }
            }

            return msCombinationRightInfoList;
        }

        /// <summary>
        /// 保存权限组合表信息
        /// </summary>
        /// <param name="msCombinationRight"></param>
        /// <returns></returns>
        private MsResult addCombinationRight(MsCombinationRight msCombinationRight)
        {
            MsResult result = new MsResult();

            StringBuilder sqlStr = new StringBuilder();
           
            try
            {
                // System columns from GetSysFieldSQL are appended after the six fixed ones.
                string[] fieldName = SessionExt.GetSysFieldSQL("ORG_C1");
                //取得最大id
                int maxId = DataUtils.GetMaxId("ORG_C1", "ORG_C1_10");

                sqlStr.Append("INSERT INTO ORG_C1(");
                sqlStr.Append(" ORG_C1_10,ORG_C1_20,ORG_C1_30,ORG_C1_40,ORG_C1_50,ORG_C1_60, ");
                sqlStr.Append(fieldName[0]).Append(" )");

                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(maxId).Append("',");
                sqlStr.Append("'").Append(msCombinationRight.combinationRightName).Append("',");
                sqlStr.Append("'").Append(msCombinationRight.rightLayerCode).Append("',");
                sqlStr.Append("'").Append(msCombinationRight.productLine).Append("',");
                sqlStr.Append("'").Append(msCombinationRight.categoryCode1).Append("',");
                sqlStr.Append("'").Append(msCombinationRight.categoryCode2).Append("',");
                sqlStr.Append(fieldName[1]).Append(")");

                int resultNum = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (resultNum > 0)
                {
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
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
        /// 更新权限组合表信息
        /// </summary>
        /// <param name="msCombinationRight"></param>
        /// <returns></returns>
        private MsResult updateCombinationRight(MsCombinationRight msCombinationRight)
        {
            MsResult result = new MsResult();
            StringBuilder sqlStr = new StringBuilder();
            try
            {
                sqlStr.Append(" update ORG_C1 set ");
                sqlStr.Append(" ORG_C1_20='").Append(msCombinationRight.combinationRightName).Append("',");
                sqlStr.Append(" ORG_C1_30='").Append(msCombinationRight.rightLayerCode).Append("',");
                sqlStr.Append(" ORG_C1_40='").Append(msCombinationRight.productLine).Append("',");
                sqlStr.Append(" ORG_C1_50='").Append(msCombinationRight.categoryCode1).Append("',");
                sqlStr.Append(" ORG_C1_60='").Append(msCombinationRight.categoryCode2).Append("' ");
                // The id is pasted unquoted into the WHERE, so it must be numeric.
                sqlStr.Append(" where ORG_C1_10=").Append(msCombinationRight.combinationRightId);

                int resultnum = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (resultnum > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        #endregion

        #region 权限选项信息
        /// <summary>
        /// 保存权限选项表信息
        /// </summary>
        /// <param name="msSelectRight"></param>
        /// <returns></returns>
        public MsResult SaveSelectRight(MsSelectRight msSelectRight)
        {
            MsResult result = new MsResult();
            // Empty selectRightId inserts a new ORG_C2 option; otherwise it updates.
            if (string.IsNullOrEmpty(msSelectRight.selectRightId))
            {
                result = addSelectRight(msSelectRight);
            }
            else
            {
                result = updateSelectRight(msSelectRight);
            }

            return result;
        }

        /// <summary>
        /// 取得权限选项表信息
        /// </summary>
        /// <param name="msSelectRight"></param>
        /// <returns></returns>
        public MsSelectRight GetMsSelectRightById(string selectRightId)
        {
            MsSelectRight msSelectRight = new MsSelectRight();
            if (string.IsNullOrEmpty(selectRightId))
            {
                return msSelectRight;
            }

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_C2_10, ORG_C2_20, ORG_C2_30, ORG_C2_40, ORG_C2_50, ORG_C2_60, ");
            sqlStr.Append(" ORG_C2_70, ORG_C2_80, ORG_C2_90, ORG_C2_100,");
            sqlStr.Append(" C1.ORG_C1_20 as combinationRightName,C5.ORG_C5_20,C5.ORG_C5_30,C5.ORG_C5_50, ");
            sqlStr.Append(" B1.BAS_A1_40 as dataRightCodeName,B2.BAS_A1_40 as combinationStyleName, ");
            sqlStr.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2,B5.BAS_A1_40 as dataRightTypeName ");
            sqlStr.Append(" FROM ORG_C2 ");
            sqlStr.Append(" LEFT JOIN ORG_C1 C1 ON ORG_C2_20 = C1.ORG_C1_10 ");
            sqlStr.Append(" LEFT JOIN ORG_C5 C5 ON ORG_C2_30 = C5.ORG_C5_10 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C2_30 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C5_60 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C2_90 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C2_100 = B4.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B5 ON ORG_C5_30 = B5.BAS_A1_30 ");
            sqlStr.Append(" WHERE ORG_C2_10=").Append(selectRightId);

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    msSelectRight.selectRightId = idrResult["ORG_C2_10"].ToString();
                    msSelectRight.combinationRightId = idrResult["ORG_C2_20"].ToString();
                    msSelectRight.combinationRightName = idrResult["combinationRightName"].ToString();
                    msSelectRight.dataRightId = idrResult["ORG_C2_30"].ToString();
                    msSelectRight.dataRightCode = idrResult["ORG_C5_20"].ToString();
                    msSelectRight.dataRightCodeName = idrResult["dataRightCodeName"].ToString();
                    msSelectRight.dataRightType = idrResult["ORG_C5_30"].ToString();
                    msSelectRight.dataRightTypeName = idrResult["dataRightTypeName"].ToString();
                    msSelectRight.selectRightData = idrResult["ORG_C2_40"].ToString();
                    msSelectRight.selectRightFlag = idrResult["ORG_C2_50"].ToString();
                    // The id list in ORG_C2_40 is turned into display names by source: '044053'
                    // categories, '044054' places, '044075' LVC_A4 entries; anything else goes to
                    // SysRightInterface.GetRangeNamesByType keyed by the ORG_C2_50 flag, and if
                    // that throws the name is left unset.
                    if (idrResult["ORG_C5_20"].ToString() == "044053")
                    {
                        msSelectRight.selectRightDataName = GetCategoryNamesByIds(idrResult["ORG_C2_40"].ToString());
                    }
                    else if (idrResult["ORG_C5_20"].ToString() == "044054")
                    {
                        msSelectRight.selectRightDataName = GetPlaceNamesByIds(idrResult["ORG_C2_40"].ToString());
                    }
                    else if (idrResult["ORG_C5_20"].ToString() == "044075")
                    {
                        msSelectRight.selectRightDataName = GetLVCCategoryNamesByIds(idrResult["ORG_C2_40"].ToString());
                    }
                    else
                    {
                        try
                        {
                            msSelectRight.selectRightDataName = SysRightInterface.GetRangeNamesByType(idrResult["ORG_C2_50"].ToString(), idrResult["ORG_C2_40"].ToString(), ",");
                        }
                        catch
                        { }
                    }
                    msSelectRight.selectRightPage = idrResult["ORG_C5_50"].ToString();
                    msSelectRight.combinationStyle = idrResult["ORG_C2_60"].ToString();
                    msSelectRight.combinationStyleName = idrResult["combinationStyleName"].ToString();
                    msSelectRight.remark1 = idrResult["ORG_C2_70"].ToString();
                    msSelectRight.remark2 = idrResult["ORG_C2_80"].ToString();
                    msSelectRight.categoryCode1 = idrResult["ORG_C2_90"].ToString();
                    msSelectRight.categoryCode2 = idrResult["ORG_C2_100"].ToString();
                    msSelectRight.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msSelectRight.categoryCodeName2 = idrResult["categoryName2"].ToString();
                }
            }

            return msSelectRight;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="selectRightId"></param>
        /// <returns></returns>
        public MsResult DeleteSelectRight(string selectRightId, string combinationRightId)
        {
            MsResult mResult = new MsResult();
            if (string.IsNullOrEmpty(selectRightId))
            {
                mResult.resultNum = "-999";
                mResult.resultMsg = "操作失败:缺少必要参数!";
                return mResult;
            }

            try
            {
                // Both ids are pasted unquoted, so combinationRightId must be supplied and numeric
                // too; otherwise the statement fails and '-990' is returned.
                string sqlStr = "DELETE FROM ORG_C2 WHERE ORG_C2_10 = " + selectRightId + " AND ORG_C2_20 = " + combinationRightId;
                int result = DataAccessor.ExecuteNonQuery(sqlStr);
                if (result > 0)
                {
                    mResult.resultNum = "1";
                    mResult.resultMsg = "删除成功！";
                }
                else
                {
                    mResult.resultNum = "-1";
                    mResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                mResult.resultNum = "-990";
                mResult.resultMsg = ex.Message;
            }

            return mResult;
        }


        /// <summary>
        /// 按权限组合获取权限选项信息
        /// </summary>
        /// <param name="productLine"></param>
        /// <returns></returns>
        public List<MsSelectRight> GetMsSelectRightListByProdId(string combinationRight)
        {
            List<MsSelectRight> msSelectRightList = new List<MsSelectRight>();

            if (string.IsNullOrEmpty(combinationRight))
                return msSelectRightList;

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_C2_10, ORG_C2_20, ORG_C2_30, ORG_C2_40, ORG_C2_50, ORG_C2_60, ");
            sqlStr.Append(" ORG_C2_70, ORG_C2_80, ORG_C2_90, ORG_C2_100,");
            sqlStr.Append(" C1.ORG_C1_20 as combinationRightName,C5.ORG_C5_20,C5.ORG_C5_30, ");
            sqlStr.Append(" B1.BAS_A1_40 as dataRightCodeName,B2.BAS_A1_40 as combinationStyleName, ");
            sqlStr.Append(" B3.BAS_A1_40 as categoryName1,B4.BAS_A1_40 as categoryName2,B5.BAS_A1_40 as dataRightTypeName ");
            sqlStr.Append(" FROM ORG_C2 ");
            sqlStr.Append(" LEFT JOIN ORG_C1 C1 ON ORG_C2_20 = C1.ORG_C1_10 ");
            sqlStr.Append(" LEFT JOIN ORG_C5 C5 ON ORG_C2_30 = C5.ORG_C5_10 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B1 ON ORG_C5_20 = B1.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B2 ON ORG_C5_60 = B2.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B3 ON ORG_C2_90 = B3.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B4 ON ORG_C2_100 = B4.BAS_A1_30 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 B5 ON ORG_C5_30 = B5.BAS_A1_30 ");
            // Rows are selected by combination id in ORG_C2_20.
            sqlStr.Append(" WHERE ORG_C2_20='").Append(combinationRight).Append("'");

            MsSelectRight msSelectRight = null;
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    msSelectRight = new MsSelectRight();
                    msSelectRight.selectRightId = idrResult["ORG_C2_10"].ToString();
                    msSelectRight.combinationRightId = idrResult["ORG_C2_20"].ToString();
                    msSelectRight.combinationRightName = idrResult["combinationRightName"].ToString();
                    msSelectRight.dataRightId = idrResult["ORG_C2_30"].ToString();
                    msSelectRight.dataRightCode = idrResult["ORG_C5_20"].ToString();
                    msSelectRight.dataRightCodeName = idrResult["dataRightCodeName"].ToString();
                    msSelectRight.dataRightType = idrResult["ORG_C5_30"].ToString();
                    msSelectRight.dataRightTypeName = idrResult["dataRightTypeName"].ToString();
                    msSelectRight.selectRightData = idrResult["ORG_C2_40"].ToString();
                    msSelectRight.selectRightFlag = idrResult["ORG_C2_50"].ToString();
                    // Same name resolution by ORG_C5_20 code as GetMsSelectRightById, applied to
                    // each option of the combination.
                    if (idrResult["ORG_C5_20"].ToString() == "044053")
                    {
                        msSelectRight.selectRightDataName = GetCategoryNamesByIds(idrResult["ORG_C2_40"].ToString());
                    }
                    else if (idrResult["ORG_C5_20"].ToString() == "044054")
                    {
                        msSelectRight.selectRightDataName = GetPlaceNamesByIds(idrResult["ORG_C2_40"].ToString());
                    }
                    else if (idrResult["ORG_C5_20"].ToString() == "044075")
                    {
                        msSelectRight.selectRightDataName = GetLVCCategoryNamesByIds(idrResult["ORG_C2_40"].ToString());
                    }
                    else
                    {
                        try
                        {
                            msSelectRight.selectRightDataName = SysRightInterface.GetRangeNamesByType(idrResult["ORG_C2_50"].ToString(), idrResult["ORG_C2_40"].ToString(), ",");
                        }
                        catch
                        { }
                    }
                    msSelectRight.combinationStyle = idrResult["ORG_C2_60"].ToString();
                    msSelectRight.combinationStyleName = idrResult["combinationStyleName"].ToString();
                    msSelectRight.remark1 = idrResult["ORG_C2_70"].ToString();
                    msSelectRight.remark2 = idrResult["ORG_C2_80"].ToString();
                    msSelectRight.categoryCode1 = idrResult["ORG_C2_90"].ToString();
                    msSelectRight.categoryCode2 = idrResult["ORG_C2_100"].ToString();
                    msSelectRight.categoryCodeName1 = idrResult["categoryName1"].ToString();
                    msSelectRight.categoryCodeName2 = idrResult["categoryName2"].ToString();
                    msSelectRightList.Add(msSelectRight);
                }
            }

            return msSelectRightList;
        }

        /// <summary>
        /// 按权限组合Id获取选中的所有数据权限类型信息
        /// </summary>
        /// <param name="combinatioinId">权限组合Id</param>
        /// <returns></returns>
        public List<DictLib> GetMsDataRightByCombineId(string combinatioinId)
        {
            List<DictLib> dataRightType = new List<DictLib>();

            if (string.IsNullOrEmpty(combinatioinId))
                return dataRightType;

            StringBuilder sqlStr = new StringBuilder();
            // Distinct data-right codes offered for a combination: those of valid-flag '051001'
            // definitions in the combination's product line (ORG_C1_40).
            sqlStr.Append(" SELECT distinct ORG_C5_20,B1.BAS_A1_40 as dataRightCodeName ");
            sqlStr.Append(" FROM ORG_C5 LEFT JOIN BAS_A1 B1 ON ORG_C5_20 = B1.BAS_A1_30 ");
            sqlStr.Append(" WHERE ORG_C5_70 = '051001' AND ORG_C5_60 IN (SELECT ORG_C1_40 FROM ORG_C1 ");
            sqlStr.Append(" WHERE ORG_C1_10=").Append(combinatioinId).Append(") ");

            DictLib dict = null;
            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    
                    dict = new DictLib();
                    dict.dictValue = idrResult["ORG_C5_20"].ToString();
                    dict.dictText = idrResult["dataRightCodeName"].ToString();
                    dataRightType.Add(dict);
                }
            }
            
            return dataRightType;
        }

        /// <summary>
        /// 按权限组合Id获取选中的数据权限类型信息
        /// </summary>
        /// <param name="rightCode">数据权限代码</param>
        /// <param name="combinationId">权限组合Id</param>
        /// <returns></returns>
        public string GetRightTypeByRightCode(string rightCode, string combinationRight)
        {
            string rightType = string.Empty;

            if (string.IsNullOrEmpty(rightCode) || string.IsNullOrEmpty(combinationRight))
                return rightType;

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT distinct ORG_C5_10,B1.BAS_A1_40 as dataRightTypeName ");
            sqlStr.Append(" FROM ORG_C5 LEFT JOIN BAS_A1 B1 ON ORG_C5_30 = B1.BAS_A1_30 ");
            sqlStr.Append(" WHERE ORG_C5_70 = '051001' AND ORG_C5_60 IN (SELECT ORG_C1_40 FROM ORG_C1 ");
            sqlStr.Append(" WHERE ORG_C1_10=").Append(combinationRight).Append(") ");
            sqlStr.Append(" AND ORG_C5_20='").Append(rightCode).Append("' ");

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    // Output format 'id#typeName|id#typeName', e.g. '12#A|15#B'; empty when
                    // nothing matches.
                    rightType += idrResult["ORG_C5_10"].ToString() + "#" + idrResult["dataRightTypeName"].ToString()+"|";
                }
                rightType = rightType.TrimEnd('|');
            }

            return rightType;
        }

        /// <summary>
        /// 按数据权限Id获取选中的数据权限页面
        /// </summary>
        /// <param name="dataRightId">数据权限Id</param>
        /// <returns></returns>
        public string GetRightPageById(string dataRightId)
        {
            string rightPage = string.Empty;

            if (string.IsNullOrEmpty(dataRightId))
                return rightPage;

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_C5_50 FROM ORG_C5 ");
            sqlStr.Append(" WHERE ORG_C5_10=").Append(dataRightId);

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idrResult.Read())
                {
                    // Last row read wins; empty when the id is unknown.
                    rightPage = idrResult["ORG_C5_50"].ToString();
                }
            }

            return rightPage;
        }

        /// <summary>
        /// 保存权限选项表信息
        /// </summary>
        /// <param name="msDataRight"></param>
        /// <returns></returns>
        private MsResult addSelectRight(MsSelectRight msDataRight)
        {
            MsResult result = new MsResult();

            StringBuilder sqlStr = new StringBuilder();
           
            try
            {
                // System columns from GetSysFieldSQL are appended after the ten fixed ones.
                string[] fieldName = SessionExt.GetSysFieldSQL("ORG_C2");
                //取得最大id
                int maxId = DataUtils.GetMaxId("ORG_C2", "ORG_C2_10");

                sqlStr.Append("INSERT INTO ORG_C2(");
                sqlStr.Append(" ORG_C2_10,ORG_C2_20,ORG_C2_30,ORG_C2_40,ORG_C2_50,ORG_C2_60, ");
                sqlStr.Append(" ORG_C2_70,ORG_C2_80,ORG_C2_90,ORG_C2_100, ");
                sqlStr.Append(fieldName[0]).Append(" )");

                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(maxId).Append("',");
                sqlStr.Append("'").Append(msDataRight.combinationRightId).Append("',");
                sqlStr.Append("'").Append(msDataRight.dataRightId).Append("',");
                sqlStr.Append("'").Append(msDataRight.selectRightData).Append("',");
                sqlStr.Append("'").Append(msDataRight.selectRightFlag).Append("',");
                sqlStr.Append("'").Append(msDataRight.combinationStyle).Append("',");
                sqlStr.Append("'").Append(msDataRight.remark1).Append("',");
                sqlStr.Append("'").Append(msDataRight.remark2).Append("',");
                sqlStr.Append("'").Append(msDataRight.categoryCode1).Append("',");
                sqlStr.Append("'").Append(msDataRight.categoryCode2).Append("',");
                sqlStr.Append(fieldName[1]).Append(")");

                int resultNum = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (resultNum > 0)
                {
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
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
        /// 更新权限选项表信息
        /// </summary>
        /// <param name="msDataRight"></param>
        /// <returns></returns>
        private MsResult updateSelectRight(MsSelectRight msSelectRight)
        {
            MsResult result = new MsResult();
             StringBuilder sqlStr = new StringBuilder();
            try
            {
                sqlStr.Append(" update ORG_C2 set ");
                sqlStr.Append(" ORG_C2_30='").Append(msSelectRight.dataRightId).Append("',");
                sqlStr.Append(" ORG_C2_40='").Append(msSelectRight.selectRightData).Append("',");
                sqlStr.Append(" ORG_C2_50='").Append(msSelectRight.selectRightFlag).Append("',");
                sqlStr.Append(" ORG_C2_60='").Append(msSelectRight.combinationStyle).Append("',");
                sqlStr.Append(" ORG_C2_70='").Append(msSelectRight.remark1).Append("',");
                sqlStr.Append(" ORG_C2_80='").Append(msSelectRight.remark2).Append("',");
                sqlStr.Append(" ORG_C2_90='").Append(msSelectRight.categoryCode1).Append("',");
                sqlStr.Append(" ORG_C2_100='").Append(msSelectRight.categoryCode2).Append("' ");

                // The combination id is part of the key, so an option cannot change combination
                // through this update.
                sqlStr.Append(" where ORG_C2_10=").Append(msSelectRight.selectRightId);
                sqlStr.Append(" and ORG_C2_20='").Append(msSelectRight.combinationRightId).Append("'");

                int resultnum = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (resultnum > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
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
        /// 取类别名称
        /// </summary>
        /// <param name="idString"></param>
        /// <returns></returns>
        private string GetCategoryNamesByIds(string idString)
        {
            string mAllName = string.Empty;
            if (string.IsNullOrEmpty(idString))
                return mAllName;

            // Comma list of names in database order; ids are pasted into IN unquoted.
            string sqlStr = "SELECT DIC_A4_40 FROM DIC_A4 WHERE DIC_A4_10 IN (" + idString + ")";
            using (IDataReader dReader = DataAccessor.ExecuteReader(sqlStr))
            {
                while (dReader.Read())
                {
                    mAllName = mAllName + dReader["DIC_A4_40"].ToString() + ",";
                }
                mAllName = mAllName.TrimEnd(',');
            }

            return mAllName;
        }

        /// <summary>
        /// 取设备类别名称
        /// </summary>
        /// <param name="idString"></param>
        /// <returns></returns>
        private string GetLVCCategoryNamesByIds(string idString)
        {
            string mAllName = string.Empty;
            if (string.IsNullOrEmpty(idString))
                return mAllName;

            // Same shape as GetCategoryNamesByIds, over LVC_A4.
            string sqlStr = "SELECT LVC_A4_40 FROM LVC_A4 WHERE LVC_A4_10 IN (" + idString + ")";
            using (IDataReader dReader = DataAccessor.ExecuteReader(sqlStr))
            {
                while (dReader.Read())
                {
                    mAllName = mAllName + dReader["LVC_A4_40"].ToString() + ",";
                }
                mAllName = mAllName.TrimEnd(',');
            }

            return mAllName;
        }

        /// <summary>
        /// 取存放地点名称
        /// </summary>
        /// <param name="idString"></param>
        /// <returns></returns>
        private string GetPlaceNamesByIds(string idString)
        {
            string mAllName = string.Empty;
            if (string.IsNullOrEmpty(idString))
                return mAllName;

            // Same shape as GetCategoryNamesByIds, over DIC_A5.
            string sqlStr = "SELECT DIC_A5_40 FROM DIC_A5 WHERE DIC_A5_10 IN (" + idString + ")";
            using (IDataReader dReader = DataAccessor.ExecuteReader(sqlStr))
            {
                while (dReader.Read())
                {
                    mAllName = mAllName + dReader["DIC_A5_40"].ToString() + ",";
                }
                mAllName = mAllName.TrimEnd(',');
            }

            return mAllName;
        }

        #endregion

        #endregion

        #region 权限设置信息

        /// <summary>
        /// 保存某角色某菜单下的权限
        /// </summary>
        /// <param name="msRightRelation"></param>
        /// <returns></returns>
        public MsResult SaveRoleMenuRightFunction(MsRightRelation msRightRelation, string roleMenuIds)
        {
            MsResult result = new MsResult();
            StringBuilder sqlStr = new StringBuilder();
            if (string.IsNullOrEmpty(msRightRelation.roleId) || string.IsNullOrEmpty(msRightRelation.menuId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            try
            {
                // 此时MenuId是多个id以逗号分隔
                Hashtable menuIdHash = new Hashtable();
                // roleMenuIds is the set of menus ticked in the form; only submenus found here
                // receive the combination slots when hasSub is '1'.
                if (!string.IsNullOrEmpty(roleMenuIds))
                {
                    string[] roleMenuId = roleMenuIds.Split(',');
                    foreach (string sMenuId in roleMenuId)
                    {
                        // Indexer assignment makes duplicates harmless; the hashtable only serves
                        // as a set for ContainsKey below. Items are not trimmed, so '5, 6' stores
                        // ' 6'.
                        menuIdHash[sMenuId]=sMenuId;
                    }
                }

                List<string> cmdTextList = new List<string>();

                #region 保存操作类型信息
                // Format 'opId,status|opId,status'; every pair needs a comma or valueArray[1]
                // throws and the save reports '-990'.
                string allOperateIds = msRightRelation.operateId; // 类型：类型,是否默认||类型,是否默认
                // With no operation pairs the existing ORG_C4 grants are kept, not cleared.
                if (!string.IsNullOrEmpty(allOperateIds))
                {
                    sqlStr = new StringBuilder();
                    // The role's grants for this menu are deleted before the new pairs are
                    // inserted, so the list replaces rather than merges.
                    sqlStr.Append("DELETE FROM ORG_C4 WHERE ORG_C4_10=").Append(msRightRelation.roleId);
                    sqlStr.Append(" AND ORG_C4_20=").Append(msRightRelation.menuId);
                    cmdTextList.Add(sqlStr.ToString());

                    string[] valueArray = null;
                    string[] valueArray1 = allOperateIds.Split('|');
                    foreach (string valueStr in valueArray1)
                    {
                        valueArray = valueStr.Split(',');
                        sqlStr = new StringBuilder();
                        sqlStr.Append("INSERT INTO ORG_C4(ORG_C4_10,ORG_C4_20,ORG_C4_30,ORG_C4_40) ");
                        sqlStr.Append(" VALUES (");
                        sqlStr.Append("'").Append(msRightRelation.roleId).Append("',");
                        sqlStr.Append("'").Append(msRightRelation.menuId).Append("',");
                        sqlStr.Append("'").Append(valueArray[0]).Append("',");
                        sqlStr.Append("'").Append(valueArray[1]).Append("')");

                        cmdTextList.Add(sqlStr.ToString());
                    }
                }
                #endregion

                #region 保存权限维护信息
                string currentMenuId = msRightRelation.menuId; //如果更改了菜单Id,那么下级菜单也需要更改
                // hasSub '1' applies the slots to the menu's submenus from
                // MenuBLL.GetSubMenusByUpId, limited to those listed in roleMenuIds; otherwise
                // only to this menu.
                if (msRightRelation.hasSub == "1")
                {
                    MenuBLL menuInterface = new MenuBLL();
                    List<MsMenu> menuList = menuInterface.GetSubMenusByUpId(currentMenuId);
                    foreach (MsMenu menu in menuList)
                    {
                        //只有选中的菜单才会保存其下级菜单的权限配置
                        if (menuIdHash.ContainsKey(menu.MenuId))
                        {
                            addRightSql(ref cmdTextList, msRightRelation, menu.MenuId);
                        }
                    }
                }
                else
                {
                    addRightSql(ref cmdTextList, msRightRelation, msRightRelation.menuId);
                }
                #endregion

                // All deletes and inserts go to DataAccessor in one list.
                int resultnum = DataAccessor.ExecuteNonQuery(cmdTextList);
                if (resultnum > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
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
        /// Replaces the role's ORG_C3 slots for one menu: all existing rows are deleted, then up to
        /// three rows are inserted with ORG_C3_40 '1', '2', '3'. These are the values the sequence
        /// argument of SysMenuDataRight selects; a slot left empty has no row, and that sequence
        /// then yields the no-rows clause.
        /// </summary>
        private void addRightSql(ref List<string> sbCmdTextList, MsRightRelation msRightRelation, string menuId)
        {
            StringBuilder sqlStr = new StringBuilder();
            sqlStr = new StringBuilder();
            sqlStr.Append("DELETE FROM ORG_C3 WHERE ORG_C3_10=").Append(msRightRelation.roleId);
            sqlStr.Append(" AND ORG_C3_20=").Append(menuId);
            sbCmdTextList.Add(sqlStr.ToString());

            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId1))
            {
                sqlStr = new StringBuilder();
                sqlStr.Append("INSERT INTO ORG_C3(ORG_C3_10,ORG_C3_20,ORG_C3_30,ORG_C3_40) ");
                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(msRightRelation.roleId).Append("',");
                sqlStr.Append("'").Append(menuId).Append("',");
                sqlStr.Append("'").Append(msRightRelation.combinationRightId1).Append("',");
                sqlStr.Append("'1')");
                sbCmdTextList.Add(sqlStr.ToString());
            }

            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId2))
            {
                sqlStr = new StringBuilder();
                sqlStr.Append("INSERT INTO ORG_C3(ORG_C3_10,ORG_C3_20,ORG_C3_30,ORG_C3_40) ");
                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(msRightRelation.roleId).Append("',");
                sqlStr.Append("'").Append(menuId).Append("',");
                sqlStr.Append("'").Append(msRightRelation.combinationRightId2).Append("',");
                sqlStr.Append("'2')");
                sbCmdTextList.Add(sqlStr.ToString());
            }

            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId3))
            {
                sqlStr = new StringBuilder();
                sqlStr.Append("INSERT INTO ORG_C3(ORG_C3_10,ORG_C3_20,ORG_C3_30,ORG_C3_40) ");
                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(msRightRelation.roleId).Append("',");
                sqlStr.Append("'").Append(menuId).Append("',");
                sqlStr.Append("'").Append(msRightRelation.combinationRightId3).Append("',");
                sqlStr.Append("'3')");
                sbCmdTextList.Add(sqlStr.ToString());
            }
        }

        /// <summary>
        /// 通过角色和菜单取菜单下的所有功能操作类型默认和显示禁用信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="menuId"></param>
        /// <returns>返回List<MsRightRelation> ================调用方:分别给MsRightRelation对象的operateId传递功能点操作类型Id,给operateStauts传递默认或者显示/禁用</returns>
        public List<MsRightRelation> GetAllOperateListByRoleMenuId(string roleId, string menuId)
        {
            List<MsRightRelation> optList = new List<MsRightRelation>();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(menuId))
                return optList;

            string sqlText = string.Empty;
            // One entry per granted operation of this role and menu, with its status.
            sqlText = " SELECT ORG_C4_10, ORG_C4_20, ORG_C4_30, ORG_C4_40 FROM ORG_C4 "
                        + " WHERE ORG_C4_10=" + roleId + " AND ORG_C4_20=" + menuId;

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                MsRightRelation optLink = null;
                while (idrResult.Read())
                {
                    optLink = new MsRightRelation();
                    optLink.roleId = idrResult["ORG_C4_10"].ToString();
                    optLink.menuId = idrResult["ORG_C4_20"].ToString();
                    optLink.operateId = idrResult["ORG_C4_30"].ToString();
                    optLink.operateStatus = idrResult["ORG_C4_40"].ToString();
                    optList.Add(optLink);
                }
            }
            return optList;
        }

        /// <summary>
        /// 通用角色和菜单取权限维护表数据信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public List<MsRightRelation> GetAllRightListByRoleMenuId(string roleId, string menuId)
        {
            List<MsRightRelation> rightList = new List<MsRightRelation>();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(menuId))
                return rightList;

            string sqlText = string.Empty;
            // combinationRightId1 receives whichever slot's combination the row holds and order
            // its slot number, one entry per slot.
            sqlText = " SELECT ORG_C3_10, ORG_C3_20, ORG_C3_30, ORG_C3_40 FROM ORG_C3 "
                        + " WHERE ORG_C3_10=" + roleId + " AND ORG_C3_20=" + menuId;

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                MsRightRelation rightLink = null;
                while (idrResult.Read())
                {
                    rightLink = new MsRightRelation();
                    rightLink.roleId = idrResult["ORG_C3_10"].ToString();
                    rightLink.menuId = idrResult["ORG_C3_20"].ToString();
                    rightLink.combinationRightId1 = idrResult["ORG_C3_30"].ToString();
                    rightLink.order = idrResult["ORG_C3_40"].ToString();
                    rightList.Add(rightLink);
                }
            }
            return rightList;
        }

        /// <summary>
        /// 通用角色Id获取该角色设置了权限的所有菜单下的所有功能操作的权限维护信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public Hashtable GetSetRoleMenuOperateInfo(string roleId)
        {
            // Builds a summary per menu: key is the menu id, value two lines listing operation
            // names with status '913001' after the first label and '913003' after the second.
            // Other statuses are not shown.
            Hashtable htTextLib = new Hashtable();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(roleId))
                return htTextLib;

            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT ORG_C4_20,ORG_C4_30,ORG_D2_40,ORG_C4_40,B1.BAS_A1_40 AS operateStatus");
            sqlText.Append(" FROM ORG_C4 INNER JOIN ORG_D2 ON ORG_D2_10 = ORG_C4_30");
            sqlText.Append(" LEFT JOIN BAS_A1 B1 ON BAS_A1_30 = ORG_C4_40");
            sqlText.Append(" WHERE ORG_D2_50 = '051001' AND ORG_C4_10=").Append(roleId);
            sqlText.Append(" ORDER BY ORG_C4_20 ");

            DataSet resultDs = DataAccessor.ExecuteDataSet(sqlText.ToString());
            if (resultDs != null && resultDs.Tables.Count > 0)
            {
                string temEventId = string.Empty;
                string showEventName = string.Empty;
                string disabledEventName = string.Empty;

                DataRow[] rightRows = null;
                foreach (DataRow drow in resultDs.Tables[0].Rows)
                {
                    // Rows are sorted by menu, so a change of menu id marks the first row of a
                    // group and each group is summarised once.
                    if (temEventId != drow["ORG_C4_20"].ToString())
                    {
                        showEventName = "[显示]:";
                        disabledEventName = "[禁用]:";
                        // DataTable.Select with an unquoted id needs numeric menu ids.
                        rightRows = resultDs.Tables[0].Select("ORG_C4_20=" + drow["ORG_C4_20"].ToString());
                        foreach (DataRow eventName in rightRows)
                        {
                            
                            if (eventName["ORG_C4_40"].ToString() == "913001")
                            {
                                showEventName = showEventName + eventName["ORG_D2_40"].ToString()+",";
                            }
                            else if (eventName["ORG_C4_40"].ToString() == "913003")
                            {
                                disabledEventName = disabledEventName + eventName["ORG_D2_40"].ToString()+",";
                            }
                        }
                        // Value shape: first label plus 'a,b', a newline, then second label plus
                        // 'c'; trailing commas are trimmed.
                        htTextLib[drow["ORG_C4_20"].ToString()] = showEventName.TrimEnd(',') + "\n" + disabledEventName.TrimEnd(',');
                    }
                    temEventId = drow["ORG_C4_20"].ToString();
                }
            }
            
            return htTextLib;
        }


        /// <summary>
        /// 通用角色Id获取该角色设置了权限的所有菜单下的权限维护信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public Hashtable GetSetRoleMenuRightInfo(string roleId)
        {
            // Per menu, lists each slot label from getShowLayer with its combination name, e.g.
            // '权限1:X;权限3:Y;', keyed by menu id.
            Hashtable htTextLib = new Hashtable();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(roleId))
                return htTextLib;

            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT ORG_C3_20,ORG_C3_40,ORG_C1_20");
            sqlText.Append(" FROM ORG_C3 INNER JOIN ORG_C1 ON ORG_C1_10 = ORG_C3_30");
            sqlText.Append(" WHERE ORG_C3_10=").Append(roleId);
            sqlText.Append(" ORDER BY ORG_C3_20 ");

            DataSet resultDs = DataAccessor.ExecuteDataSet(sqlText.ToString());
            if (resultDs != null && resultDs.Tables.Count > 0)
            {
                string temEventId = string.Empty;
                string rowValue = string.Empty;
                DataRow[] rightRows = null;

                string showLayer = string.Empty;

                foreach (DataRow drow in resultDs.Tables[0].Rows)
                {
                    if (temEventId != drow["ORG_C3_20"].ToString())
                    {
                        rowValue = string.Empty;
                        rightRows = resultDs.Tables[0].Select("ORG_C3_20=" + drow["ORG_C3_20"].ToString());
                        foreach (DataRow eventName in rightRows)
                        {

                            showLayer = getShowLayer(eventName["ORG_C3_40"].ToString());
                            rowValue = rowValue + showLayer + ":" + eventName["ORG_C1_20"].ToString() + ";";
                        }
                        htTextLib[drow["ORG_C3_20"].ToString()] = rowValue;
                    }
                    temEventId = drow["ORG_C3_20"].ToString();
                }
            }

            return htTextLib;
        }


        /// <summary>
        /// 保存角色的某个系统功能点的操作类型和权限类别(删除角色对应的功能点已配置的操作类型和权限类别，插入新的设置的操作类型和权限类别)
        /// </summary>
        /// <param name="msRightRelation"></param>
        /// <returns></returns>
        public MsResult SaveRoleFunction(MsRightRelation msRightRelation)
        {
            MsResult result = new MsResult();
            StringBuilder sqlStr = new StringBuilder();
            if (string.IsNullOrEmpty(msRightRelation.roleId) || string.IsNullOrEmpty(msRightRelation.functionId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!"; 
                return result;
            }

            try
            {

                List<string> cmdTextList = new List<string>();
                #region 保存操作类型信息
                // Same 'opId,status|opId,status' format as the menu save, written to ORG_D4 keyed
                // by function.
                string allOperateIds = msRightRelation.operateId; // 类型：类型,是否默认||类型,是否默认
                if (!string.IsNullOrEmpty(allOperateIds))
                {
                    sqlStr = new StringBuilder();
                    sqlStr.Append("DELETE FROM ORG_D4 WHERE ORG_D4_10=").Append(msRightRelation.roleId);
                    sqlStr.Append(" AND ORG_D4_20=").Append(msRightRelation.functionId);
                    cmdTextList.Add(sqlStr.ToString());

                    string[] valueArray = null;
                    string[] valueArray1 = allOperateIds.Split('|');
                    foreach (string valueStr in valueArray1)
                    {
                        valueArray = valueStr.Split(',');
                        sqlStr = new StringBuilder();
                        sqlStr.Append("INSERT INTO ORG_D4(ORG_D4_10,ORG_D4_20,ORG_D4_30,ORG_D4_40) ");
                        sqlStr.Append(" VALUES (");
                        sqlStr.Append("'").Append(msRightRelation.roleId).Append("',");
                        sqlStr.Append("'").Append(msRightRelation.functionId).Append("',");
                        sqlStr.Append("'").Append(valueArray[0]).Append("',");
                        sqlStr.Append("'").Append(valueArray[1]).Append("')");

                        cmdTextList.Add(sqlStr.ToString());
                    }
                }
                #endregion

                #region 保存权限维护信息
                string currentFunctionId = msRightRelation.functionId; //如果更改了菜单Id,那么下级菜单也需要更改
                // hasSub '1' applies the slots to the function and every function whose code
                // starts with its code, deleted ones included; there is no selection filter as in
                // the menu variant.
                if (msRightRelation.hasSub == "1")
                {
                    List<MsFunction> functionList = getSubFunctionListByUpId(currentFunctionId);
                    foreach (MsFunction function in functionList)
                    {
                        addFunctionRightSql(ref cmdTextList, msRightRelation, function.functionId);
                    }
                }
                else
                {
                    addFunctionRightSql(ref cmdTextList, msRightRelation, msRightRelation.functionId);
                }
                #endregion

                // Grants and slots for all affected functions go to DataAccessor in one list.
                int resultnum = DataAccessor.ExecuteNonQuery(cmdTextList);
                if (resultnum > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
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
        /// 通过角色和系统功能点取功能点下的所有功能操作类型默认和显示禁用信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="functionId"></param>
        /// <returns>返回List<MsRightRelation> ================调用方:分别给MsRightRelation对象的operateId传递功能点操作类型Id,给operateStauts传递默认或者显示/禁用</returns>
        public List<MsRightRelation> GetAllOperateListByRoleFunctionId(string roleId, string functionId)
        {
            List<MsRightRelation> optList = new List<MsRightRelation>();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(functionId))
                return optList;

            string sqlText = string.Empty;
            // One entry per granted operation of this role and function, with its status.
            sqlText = " SELECT ORG_D4_10, ORG_D4_20, ORG_D4_30, ORG_D4_40 FROM ORG_D4 "
                        + " WHERE ORG_D4_10=" + roleId + " AND ORG_D4_20=" + functionId;

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                MsRightRelation optLink = null;
                while (idrResult.Read())
                {
                    optLink = new MsRightRelation();
                    optLink.roleId = idrResult["ORG_D4_10"].ToString();
                    optLink.functionId = idrResult["ORG_D4_20"].ToString();
                    optLink.operateId = idrResult["ORG_D4_30"].ToString();
                    optLink.operateStatus = idrResult["ORG_D4_40"].ToString();
                    optList.Add(optLink);
                }
            }
            return optList;
        }

        /// <summary>
        /// 通过角色Id取所有设置过功能权限的操作类型
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public Hashtable GetOperateInfoByRoleId(string roleId)
        {
            // Per function: 'name:statusName;' for each granted operation, with '913001' entries
            // wrapped in <b> tags, keyed by function id. No valid-flag filter is applied here,
            // unlike the menu summary.
            Hashtable htTextLib = new Hashtable();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(roleId))
                return htTextLib;

            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT ORG_D4_20,ORG_D4_30,ORG_D2_40,ORG_D4_40,B1.BAS_A1_40 AS operateStatus");
            sqlText.Append(" FROM ORG_D4 INNER JOIN ORG_D2 ON ORG_D2_10 = ORG_D4_30");
            sqlText.Append(" LEFT JOIN BAS_A1 B1 ON BAS_A1_30 = ORG_D4_40");
            sqlText.Append(" WHERE ORG_D4_10=").Append(roleId);
            sqlText.Append(" ORDER BY ORG_D4_20 ");

            DataSet resultDs = DataAccessor.ExecuteDataSet(sqlText.ToString());
            if (resultDs != null && resultDs.Tables.Count > 0)
            {
                string temEventId = string.Empty;
                string rowvalue = string.Empty;
                DataRow[] rightRows = null;
                foreach (DataRow drow in resultDs.Tables[0].Rows)
                {
                    if (temEventId != drow["ORG_D4_20"].ToString())
                    {
                        rowvalue = string.Empty;
                        rightRows = resultDs.Tables[0].Select("ORG_D4_20=" + drow["ORG_D4_20"].ToString());
                        foreach (DataRow eventName in rightRows)
                        {

                            if (eventName["ORG_D4_40"].ToString() == "913001")
                            {
                                rowvalue = rowvalue 
                                    + "<b>" 
                                    + eventName["ORG_D2_40"].ToString() 
                                    + ":"
                                    + eventName["operateStatus"].ToString()
                                    + "</b>;";
                            }
                            else
                            {
                                rowvalue = rowvalue + eventName["ORG_D2_40"].ToString() + ":" + eventName["operateStatus"].ToString()+";";
                            }
                        }
                        htTextLib[drow["ORG_D4_20"].ToString()] = rowvalue;
                    }
                    temEventId = drow["ORG_D4_20"].ToString();
                }
            }

            return htTextLib;
        }

        /// <summary>
        /// 通用角色和系统功能点取权限维护表数据信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public List<MsRightRelation> GetAllRightListByRoleFunctionId(string roleId, string functionId)
        {
            List<MsRightRelation> rightList = new List<MsRightRelation>();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(functionId))
                return rightList;

            string sqlText = string.Empty;
            sqlText = " SELECT ORG_D3_10, ORG_D3_20, ORG_D3_30, ORG_D3_40 FROM ORG_D3 "
                        + " WHERE ORG_D3_10=" + roleId + " AND ORG_D3_20=" + functionId;

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                MsRightRelation rightLink = null;
                while (idrResult.Read())
                {
                    rightLink = new MsRightRelation();
                    rightLink.roleId = idrResult["ORG_D3_10"].ToString();
                    // The function id is stored in the menuId property of MsRightRelation.
                    rightLink.menuId = idrResult["ORG_D3_20"].ToString();
                    rightLink.combinationRightId1 = idrResult["ORG_D3_30"].ToString();
                    rightLink.order = idrResult["ORG_D3_40"].ToString();
                    rightList.Add(rightLink);
                }
            }
            return rightList;
        }

        /// <summary>
        /// Same slot replacement as addRightSql, on ORG_D3 keyed by function; SysUserDataRight's
        /// sequence picks among these slots.
        /// </summary>
        private void addFunctionRightSql(ref List<string> sbCmdTextList, MsRightRelation msRightRelation, string functionId)
        {
            StringBuilder sqlStr = new StringBuilder();
            sqlStr = new StringBuilder();
            sqlStr.Append("DELETE FROM ORG_D3 WHERE ORG_D3_10=").Append(msRightRelation.roleId);
            sqlStr.Append(" AND ORG_D3_20=").Append(functionId);
            sbCmdTextList.Add(sqlStr.ToString());

            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId1))
            {
                sqlStr = new StringBuilder();
                sqlStr.Append("INSERT INTO ORG_D3(ORG_D3_10,ORG_D3_20,ORG_D3_30,ORG_D3_40) ");
                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(msRightRelation.roleId).Append("',");
                sqlStr.Append("'").Append(functionId).Append("',");
                sqlStr.Append("'").Append(msRightRelation.combinationRightId1).Append("',");
                sqlStr.Append("'1')");
                sbCmdTextList.Add(sqlStr.ToString());
            }

            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId2))
            {
                sqlStr = new StringBuilder();
                sqlStr.Append("INSERT INTO ORG_D3(ORG_D3_10,ORG_D3_20,ORG_D3_30,ORG_D3_40) ");
                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(msRightRelation.roleId).Append("',");
                sqlStr.Append("'").Append(functionId).Append("',");
                sqlStr.Append("'").Append(msRightRelation.combinationRightId2).Append("',");
                sqlStr.Append("'2')");
                sbCmdTextList.Add(sqlStr.ToString());
            }

            if (!string.IsNullOrEmpty(msRightRelation.combinationRightId3))
            {
                sqlStr = new StringBuilder();
                sqlStr.Append("INSERT INTO ORG_D3(ORG_D3_10,ORG_D3_20,ORG_D3_30,ORG_D3_40) ");
                sqlStr.Append(" VALUES (");
                sqlStr.Append("'").Append(msRightRelation.roleId).Append("',");
                sqlStr.Append("'").Append(functionId).Append("',");
                sqlStr.Append("'").Append(msRightRelation.combinationRightId3).Append("',");
                sqlStr.Append("'3')");
                sbCmdTextList.Add(sqlStr.ToString());
            }
        }

        /// <summary>
        /// 通过系统功能点Id获取下级的所有功能点Id
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns>功能点的上下级关系是通过功能点编码来确定的，别的地方如果不按照这里的确定方式设置编号，则这里的获取结果将不与预期相同</returns>
        private List<MsFunction> getSubFunctionListByUpId(string functionId)
        {
            // The LIKE prefix matches the function itself plus all descendants; ORG_D1_90 is not
            // checked.
            List<MsFunction> resultList = new List<MsFunction>();
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT ORG_D1_10,ORG_D1_20,ORG_D1_40 FROM ORG_D1 WHERE ORG_D1_20 ");
            sqlStr.Append(" LIKE (SELECT ORG_D1_20 FROM ORG_D1 WHERE ORG_D1_10=").Append(functionId).Append(")+'%' ");
            sqlStr.Append(" ORDER BY ORG_D1_80 ");

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                MsFunction msFunction = null;
                while (idrResult.Read())
                {
                    msFunction = new MsFunction();
                    msFunction.functionId = idrResult["ORG_D1_10"].ToString();
                    msFunction.functionLayer = idrResult["ORG_D1_20"].ToString();
                    msFunction.functionName = idrResult["ORG_D1_40"].ToString();
                    resultList.Add(msFunction);
                }
            }
            return resultList;
        }

        /// <summary>
        /// 通用角色Id获取该角色设置了权限的所有系统功能点下的权限维护信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public Hashtable GetSetRoleFunctionRightInfo(string roleId)
        {
            // Per function, lists each slot label with its combination name, keyed by function id,
            // built the same way as the menu summary.
            Hashtable htTextLib = new Hashtable();
            if (string.IsNullOrEmpty(roleId) || string.IsNullOrEmpty(roleId))
                return htTextLib;

            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT ORG_D3_20,ORG_D3_40,ORG_C1_20");
            sqlText.Append(" FROM ORG_D3 INNER JOIN ORG_C1 ON ORG_C1_10 = ORG_D3_30");
            sqlText.Append(" WHERE ORG_D3_10=").Append(roleId);
            sqlText.Append(" ORDER BY ORG_D3_20 ");

            DataSet resultDs = DataAccessor.ExecuteDataSet(sqlText.ToString());
            if (resultDs != null && resultDs.Tables.Count > 0)
            {
                string temEventId = string.Empty;
                string rowValue = string.Empty;
                DataRow[] rightRows = null;

                string showLayer = string.Empty;

                foreach (DataRow drow in resultDs.Tables[0].Rows)
                {
                    if (temEventId != drow["ORG_D3_20"].ToString())
                    {
                        rowValue = string.Empty;
                        rightRows = resultDs.Tables[0].Select("ORG_D3_20=" + drow["ORG_D3_20"].ToString());
                        foreach (DataRow eventName in rightRows)
                        {

                            showLayer = getShowLayer(eventName["ORG_D3_40"].ToString());
                            rowValue = rowValue + showLayer + ":" + eventName["ORG_C1_20"].ToString()+";";
                        }

                        htTextLib[drow["ORG_D3_20"].ToString()] = rowValue;
                    }
                    temEventId = drow["ORG_D3_20"].ToString();
                }
            }

            return htTextLib;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a '...' literal; null is returned
        /// as null, which string concatenation then treats as empty.
        /// </summary>
        private static string escapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Slot numbers '1' to '3' map to labels; other values give an empty label.
        /// </summary>
        private string getShowLayer(string num)
        {
            string showLayer = string.Empty;
            switch (num)
            {
                case "1":
                    showLayer = "权限1";
                    break;
                case "2":
                    showLayer = "权限2";
                    break;
                case "3":
                    showLayer = "权限3";
                    break;
                default:
                    break;
            }

            return showLayer;
        }

        /// <summary>
        /// 通过菜单系统功能点Id取功能点下的所有操作类型的默认信息
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <param name="functionId">功能ID</param>
        /// <returns></returns>
        public List<MsRightRelation> GetMenuDefaultOperateByMenuId(string menuId, string functionId)
        {
            // Default operation statuses of a menu's function from PUR_R4; the order property is
            // reused to carry the operation name from ORG_D2_40.
            List<MsRightRelation> optList = new List<MsRightRelation>();
            if (string.IsNullOrEmpty(menuId) || string.IsNullOrEmpty(functionId))
                return optList;

            string sqlText = string.Empty;
            sqlText = " SELECT PUR_R4_10, PUR_R4_20, PUR_R4_30, PUR_R4_40,ORG_D2_40 FROM PUR_R4 INNER JOIN ORG_D2 ON PUR_R4_30 = ORG_D2_10 "
                        + " WHERE PUR_R4_10 = " + menuId + " AND PUR_R4_20 = " + functionId;

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                MsRightRelation optLink = null;
                while (idrResult.Read())
                {
                    optLink = new MsRightRelation();
                    optLink.menuId = idrResult["PUR_R4_10"].ToString();
                    optLink.functionId = idrResult["PUR_R4_20"].ToString();
                    optLink.operateId = idrResult["PUR_R4_30"].ToString();
                    optLink.operateStatus = idrResult["PUR_R4_40"].ToString();
                    optLink.order = idrResult["ORG_D2_40"].ToString();
                    optList.Add(optLink);
                }
            }
            return optList;
        }

        /// <summary>
        /// 取出所有的菜单功能点默认操作信息
        /// </summary>
        /// <returns></returns>
        public List<MsRightRelation> GetAllMenuDefaultOperate()
        {
            List<MsRightRelation> optList = new List<MsRightRelation>();

            //由于是以菜单分组拼接的方式查询所有的系统菜单功能点操作类型默认显示禁用信息所以以操作类型Id做为第一排序是无意义的
            string sqlText = " SELECT PUR_R4_10, PUR_R4_20, PUR_R4_30, PUR_R4_40 FROM PUR_R4 order by PUR_R4_10 "; 

            using (IDataReader idrResult = DataAccessor.ExecuteReader(sqlText))
            {
                MsRightRelation optLink = null;
                while (idrResult.Read())
                {
                    optLink = new MsRightRelation();
                    optLink.menuId = idrResult["PUR_R4_10"].ToString();
                    optLink.functionId = idrResult["PUR_R4_20"].ToString();
                    optLink.operateId = idrResult["PUR_R4_30"].ToString();
                    optLink.operateStatus = idrResult["PUR_R4_40"].ToString();
                    optList.Add(optLink);
                }
            }

            return optList;
        }
        /// <summary>
        /// Replaces the default statuses for one menu and function in PUR_R4, using the same
        /// 'opId,status|...' format as the role grants.
        /// </summary>
        public MsResult SaveMenuDefaultOperate(MsRightRelation msRightRelation)
        {
            MsResult result = new MsResult();
            StringBuilder sqlStr =new StringBuilder();
            if (string.IsNullOrEmpty(msRightRelation.menuId) || string.IsNullOrEmpty(msRightRelation.functionId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!"; 
                return result;
            }

            try
            {
                List<string> cmdTextList = new List<string>();

                #region 保存操作类型信息
                string allOperateIds = msRightRelation.operateId; // 类型：类型,是否默认||类型,是否默认
                // With no pairs nothing is queued, so the list passed to ExecuteNonQuery is empty
                // and nothing is deleted.
                if (!string.IsNullOrEmpty(allOperateIds))
                {
                    sqlStr = new StringBuilder();
                    sqlStr.Append("DELETE FROM PUR_R4 WHERE PUR_R4_10=").Append(msRightRelation.menuId);
                    sqlStr.Append(" AND PUR_R4_20=").Append(msRightRelation.functionId);
                    cmdTextList.Add(sqlStr.ToString());

                    string[] valueArray = null;
                    string[] valueArray1 = allOperateIds.Split('|');
                    foreach (string valueStr in valueArray1)
                    {
                        valueArray = valueStr.Split(',');
                        sqlStr = new StringBuilder();
                        sqlStr.Append("INSERT INTO PUR_R4(PUR_R4_10,PUR_R4_20,PUR_R4_30,PUR_R4_40) ");
                        sqlStr.Append(" VALUES (");
                        sqlStr.Append("'").Append(msRightRelation.menuId).Append("',");
                        sqlStr.Append("'").Append(msRightRelation.functionId).Append("',");
                        sqlStr.Append("'").Append(valueArray[0]).Append("',");
                        sqlStr.Append("'").Append(valueArray[1]).Append("')");

                        cmdTextList.Add(sqlStr.ToString());
                    }
                }
                #endregion

                int resultnum = DataAccessor.ExecuteNonQuery(cmdTextList);
                if (resultnum > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }
        #endregion
        #endregion
    }
}
