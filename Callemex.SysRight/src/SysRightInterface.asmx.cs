/*
 * Resolves range-type codes ("0" to "3" for company, department, post and person tables, "9" for
 * everyone) into filtered id lists or display names. The static helpers run SQL through
 * DataAccessor, and every caller-supplied id list first passes through QuoteIdList, which turns it
 * into a quoted value list for an IN clause. The instance methods keep no state: each one creates
 * a new MenuBLL and forwards its arguments to it, so the menu and permission logic lives there.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;

using Callemex.Utils;


namespace Callemex.SysRight
{
    public class SysRightInterface
    {

        /// <summary>
        /// 根据多个ID和范围类型固定后的ids返回范围内的id集合
        /// </summary>
        /// <param name="sRangeType">范围类型</param>
        /// <param name="sRangeIds">范围Ids</param>
        public static string FilterEffectIds(string sRangeType, string sRangeIds) {
            // Accumulates matching ids as "id," pieces. It stays empty when the type code is
            // unknown or no row matches.
            string ids = string.Empty;
            string strSql = string.Empty;
            // Normalises the raw list before it goes into SQL. For example, "a, 'b',c" becomes
            // "'a','b','c'".
            string sIdList = QuoteIdList(sRangeIds);
            switch (sRangeType) {
                case "0": //公司
                    // Only ids whose status column equals '0' survive. The output is therefore a
                    // subset of the input, in whatever order the database returns the rows rather
                    // than the input order.
                    strSql = "SELECT SYS_A1_10 AS KEYID FROM SYS_A1 WHERE SYS_A1_10 IN (" + sIdList + ") AND SYS_A1_90='0'"; //公司状态(0;正常;1:封存)
                    break;
                case "1": //部门
                    strSql = "SELECT SYS_A2_10 AS KEYID FROM SYS_A2 WHERE SYS_A2_10 IN (" + sIdList + ") AND SYS_A2_70='0'"; //部门状态(0;正常;1:封存)
                    break;
                case "2": //岗位
                    strSql = "SELECT SYS_A3_10 AS KEYID FROM SYS_A3 WHERE SYS_A3_10 IN (" + sIdList + ") AND SYS_A3_60='0'"; //岗位状态(0;正常;1:封存)
                    break;
                case "3": //人员
                    strSql = "SELECT SYS_A5_10 AS KEYID FROM SYS_A5 WHERE SYS_A5_10 IN (" + sIdList + ") AND SYS_A5_60='0'"; //人员状态(0;正常,1:封存)
                    break;
                // Code "9" returns the caller's original string unchanged: unquoted, unfiltered
                // and not checked against any table. Any code not listed here returns an empty
                // string.
                case "9":     //全部人员
                    ids = sRangeIds;
                    break;
                default:
                    break;
            }
            // Skipping the query when no SQL was built keeps "9" and unknown codes away from the
            // database.
            if (!string.IsNullOrEmpty(strSql)) {
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql)) {
                    while (dr.Read()) {
                        ids += dr["KEYID"].ToString() + ",";
                    }
                    // Removes the trailing comma left by the loop. For example, rows A and B give
                    // "A,B," and then "A,B"; no rows stay "".
                    ids = ids.TrimEnd(',');
                }
            }
            return ids;
        }

        /// <summary>
        /// 根据范围类型和范围ID得到范围名称
        /// </summary>
        /// <param name="sRangeType">范围类型</param>
        /// <param name="sRangeIds">范围ID</param>
        /// <param name="separator">连接字符</param>
        /// <returns>范围名称</returns>
        public static string GetRangeNamesByType(string sRangeType, string sRangeIds, string separator) {
            string names = string.Empty;
            string sTableName = string.Empty;
            string sIdField = string.Empty;
            string sNameField = string.Empty;
            switch (sRangeType) {
                case "0": //公司
                    sTableName = "SYS_A1";
                    sIdField = "SYS_A1_10";
                    sNameField = "SYS_A1_40";
                    break;
                case "1": //部门
                    sTableName = "SYS_A2";
                    sIdField = "SYS_A2_10";
                    sNameField = "SYS_A2_20";
                    break;
                case "2": //岗位
                    sTableName = "SYS_A3";
                    sIdField = "SYS_A3_10";
                    sNameField = "SYS_A3_20";
                    break;
                case "3": //人员
                    sTableName = "SYS_A5";
                    sIdField = "SYS_A5_10";
                    sNameField = "SYS_A5_20";
                    break;
            }
            // Code "9" bypasses the database and returns a fixed label. Every other code,
            // including unrecognised ones, goes to the lookup with whatever table and column names
            // the switch set.
            if (sRangeType != "9") {
                names = GetNameStrByIdStr(sTableName, sIdField, sNameField, sRangeIds, separator);
            } else {
                names = "全部人员";
            }
            return names;
        }

        /// <summary>
        /// 根据Id字符串获取名称的字符串
        /// </summary>
        /// <param name="sTableName">表名</param>
        /// <param name="sIdField">Id字段</param>
        /// <param name="sNameField">名称字段</param>
        /// <param name="sIdStr">Id字符串</param>
        /// <param name="separator">连接字符串</param>
        /// <returns>名称字符串</returns>
        public static string GetNameStrByIdStr(string sTableName, string sIdField, string sNameField, string sIdStr, string separator) {
            string names = string.Empty;
            // Returns before any query when there are no ids, so the IN clause is never built
            // empty.
            if (string.IsNullOrEmpty(sIdStr)) return string.Empty;
            // A null or empty separator falls back to a single space. Without this, the EndsWith
            // and Substring trimming below would misbehave on an empty string.
            if (string.IsNullOrEmpty(separator)) {
                separator = " ";
            }
            try {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT ").Append(sNameField);
                sql.Append(" FROM ").Append(sTableName);
                sql.Append(" WHERE ").Append(sIdField).Append(" IN (").Append(QuoteIdList(sIdStr)).Append(") ");
                DataSet ds = DataAccessor.ExecuteDataSet(sql.ToString());
                if (ds != null) {
                    // Names are joined in the row order of the first result table. Ids with no
                    // matching row simply contribute nothing.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++) {
                        names += ds.Tables[0].Rows[i][sNameField].ToString() + separator;
                    }
                    // Strips exactly one trailing separator. For example, with separator ";" and
                    // rows X and Y, "X;Y;" becomes "X;Y".
                    if (names.EndsWith(separator)) {
                        names = names.Substring(0, names.Length - separator.Length);
                    }
                }
            } catch {
            }
            return names;
        }

        /// <summary>
        /// 将逗号分隔的Id字符串转换为带引号的SQL值列表
        /// </summary>
        private static string QuoteIdList(string sIds) {
            // A null or empty input is returned as is. Callers therefore receive null back for
            // null.
            if (string.IsNullOrEmpty(sIds)) return sIds;
            StringBuilder sb = new StringBuilder();
            foreach (string item in sIds.Split(',')) {
                string id = item.Trim();
                // Removes one pair of enclosing quotes so ids that arrive already quoted are not
                // wrapped twice. For example, "'a'" becomes a and then 'a'.
                if (id.Length >= 2 && id.StartsWith("'") && id.EndsWith("'")) {
                    id = id.Substring(1, id.Length - 2);
                }
                if (sb.Length > 0) sb.Append(",");
                // Embedded quotes are doubled, so o'k becomes 'o''k'. An empty item, as in "a,,b",
                // still yields ''.
                sb.Append("'").Append(id.Replace("'", "''")).Append("'");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取某人的操作权限(以按钮来区分)
        /// 1.先得到自己所属的岗位或兼职岗
        /// 2.根据范围类型得到所属岗位关联的新增加的角色
        /// 3.根据模块和角色得到可操作的菜单
        /// 4.根据菜单和个人权限得到可操作的菜单
        /// 5.根据以上范围得到可操作的菜单
        /// </summary>
        /// <param name="sUserId">操作员Id</param>
        /// <param name="sUserType">系统类型(0:ERP,1:CPS)</param>
        /// <returns>按钮权限Id</returns>
        public string GetOperMenuIdsByUserId(string sUserId, string sUserType, string sOrganId) {
            // A fresh MenuBLL per call means nothing is cached between requests on this class.
            MenuBLL menuBLL = new MenuBLL();
            return menuBLL.GetOperMenuIdsByUserId(sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 根据人员获取该人有权操作的菜单Xml
        /// </summary> 
        /// <param name="sUserId">人员ID</param>
        /// <param name="sUserType">人员类型</param>
        /// <param name="sOrganId">当前帐套</param>
        public string GetUserPurviewMenuXML(string sUserId, string sUserType, string sOrganId) {
            MenuBLL menuBLL = new MenuBLL();
            return menuBLL.GetUserMenusByUserId(sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 获取指定模块菜单下的子菜单
        /// </summary>
        /// <param name="sUserId">登录人ID</param>
        /// <param name="sModMenuId">父节点</param>
        /// <param name="sUserType">人员类型(0:ERP,1:CPS)</param>
        /// <param name="sOrganId">帐套id</param>
        public string GetPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId) {
            // The module menu id comes first here, unlike the user-first order of the methods
            // above. It is passed on in the same position, so callers must match this order.
            MenuBLL menuBLL = new MenuBLL();
            return menuBLL.GetPurviewMenuByModMenuId(sModMenuId, sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 获取指定模块菜单下的子菜单
        /// </summary>
        /// <param name="sUserId">登录人ID</param>
        /// <param name="sModMenuId">父节点</param>
        /// <param name="sUserType">人员类型(0:ERP,1:CPS)</param>
        /// <param name="sOrganId">帐套id</param>
        public string GetCSPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId) {
            // Same parameter order and forwarding as the method above, but it reaches MenuBLL's
            // separate CS variant of the lookup.
            MenuBLL menuBLL = new MenuBLL();
            return menuBLL.GetCSPurviewMenuByModMenuId(sModMenuId, sUserId, sUserType, sOrganId);
        }
    }
}
