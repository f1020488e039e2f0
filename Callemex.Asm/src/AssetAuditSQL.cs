/*
 * Builds the reminder fragments for a portal page: pending approvals, check lists, maintenance
 * alerts, recent asset lists and vehicle expiry lists, all scoped to the user stored in the
 * session under "LogUserInfo". Each public method builds a SQL string and adds a data-right
 * condition, from SysRightInterface directly or from GetRoleRightString, which turns workflow
 * audit privileges into an IN list. It runs the query through DataAccessor and renders the rows in
 * one of two shapes. One is HTML tables, from GetAuditInfo, BuildDataTable and BuildCarDataTable,
 * that become an empty string when nothing was rendered. The other is plate XML that
 * buildPlateXMLHeader opens and the caller closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Message;
using Callemex.SysDictionary;
using Callemex.Interface;
using Callemex.Utils;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// Holds no fields, so every call rebuilds its lists, queries and output from scratch. Every
    /// public method reads the current user from the session entry "LogUserInfo" through
    /// HttpContext.Current, so these methods need to run inside a web request where that entry is
    /// set.
    /// </summary>
    public class AssetAuditSQL : IAssetAudit
    {
        #region  操作类型审批查询方法
        /// <summary>
        /// 操作类型审批查询方法
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="operType"></param>
        /// <returns></returns>
        public string GetAuditInfo(string userId, string operType)
        {
            // Renders one HTML table that gathers pending approvals from ten document kinds. Each
            // section follows the same recipe: pick a menu id and a workflow type code, get the
            // approval condition, build a DISTINCT query joined to ASM_A1, then let
            // GetShowDataInfo append one row per run of equal workflow ids. The table is returned
            // only when at least one section rendered a row; otherwise the method returns the
            // empty string.
            StringBuilder strHtml = new StringBuilder();

            // A direct cast: a session value of another type throws InvalidCastException, and a
            // missing entry gives null.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            string strRoleRight = string.Empty;

            StringBuilder strSQL = new StringBuilder();

            string menuId = string.Empty;

            string workFlowType = string.Empty;

            // Passed by ref to every GetShowDataInfo call. Once any section renders a row it stays
            // true, and the final check uses it to decide whether the table is returned at all.
            bool isData = false;

            // 审批项目头部

            strHtml.Append("<table class=\"remindcss\" cellspacing=\"0\" width=\"100%\" align=\"center\">");

            // The header has four cells, matching the four cells that GetShowDataInfo writes for
            // each data row.
            strHtml.Append("<tr colspan='5'>");

            strHtml.Append("<th align='center' width='15%'>").Append("单据编号").Append("</th>");

            strHtml.Append("<th align='center' width='22%'>").Append("业务类型").Append("</th>");

            strHtml.Append("<th align='center' width='20%'>").Append("流程名称").Append("</th>");

            strHtml.Append("<th align='center' width='25%'>").Append("活动环节名称").Append("</th>");

            strHtml.Append("</tr>");

            // Dictionary entries of type "041", loaded once and shared by all sections.
            // GetShowDataInfo finds each section's workflow type code among their engCode values
            // to get the business-type label and the approval page prefix (remark2).
            List<MsDict> msDictList = GetDictListByType("041");

            // Shared by all sections. GetRoleRightString replaces it by ref only when the workflow
            // type is in approval mode, so after a section whose type is not, it still holds an
            // earlier section's list. That section's query then ends in WHERE 1>1 and returns no
            // rows, so the carried-over list is never consulted for it.
            List<MsWorkFlow> msWorkFlowList = new List<MsWorkFlow>();

            string workFlowField = string.Empty;

            #region 资产盘点审批结果查询

            strSQL = new StringBuilder();

            // menuId feeds both the data-right lookup inside GetRoleRightString and the tabid in
            // the approval link that GetShowDataInfo builds.
            menuId = "257";

            workFlowType = "041001";

            // The condition comes back as " 1=1 AND ASM_A3_90 IN (...) " in approval mode, or
            // empty otherwise. The last argument names the column holding the workflow id for this
            // document kind, and it must match the column passed to GetShowDataInfo below, which
            // groups rows on it.
            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R23", "ASM_R23_20", "ASM_A3_90");

            // The bill number is aliased to orderNum because GetShowDataInfo reads that alias for
            // the link text, so every section's query needs an orderNum column.
            strSQL.Append(" SELECT distinct ASM_A3_10,ASM_A3_20 as orderNum,ASM_A3_90,ASM_A1_50,ASM_A3_70 AS RETAIRTIME ");

            strSQL.Append(" FROM ASM_A3 INNER JOIN ASM_R23 ON ASM_A3_10 =ASM_R23_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R23_30 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                // An empty condition means the workflow type is not in approval mode for this
                // section. 1>1 is always false, so the query still runs but yields no rows and the
                // section adds nothing.
                strSQL.Append(" WHERE 1>1 ");
            }

            // Appends zero or more <tr> rows for this section straight into the open table, and
            // may set isData.
            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_A3_90", ref isData));

            #endregion

            #region  资产领用审批结果查询

            strSQL = new StringBuilder();

            menuId = "93";

            workFlowType = "041007";

            // Same recipe for the next document kind: ASM_B2 joins ASM_R2 on ASM_R2_20, and
            // ASM_R2_10 joins ASM_A1.
            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R2", "ASM_R2_10", "ASM_B2_70");

            strSQL.Append(" SELECT distinct ASM_B2_10,ASM_B2_60 as orderNum,ASM_B2_70,ASM_A1_50,ASM_B2_40 AS RETAIRTIME ");

            strSQL.Append(" FROM ASM_B2 INNER JOIN ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R2_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                strSQL.Append(" WHERE 1>1 ");
            }

            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_B2_70", ref isData));

            #endregion

            #region  资产退还审批结果查询

            strSQL = new StringBuilder();

            menuId = "382";

            workFlowType = "041013";

            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R10", "ASM_R10_10", "ASM_B10_170");

            // The column order differs from the other sections, which does not matter:
            // GetShowDataInfo reads columns by name (orderNum and the workflow field), never by
            // position.
            strSQL.Append(" SELECT distinct ASM_B10_10,ASM_B10_60 AS orderNum,ASM_A1_50,ASM_B10_30 AS RETAIRTIME,ASM_B10_170 FROM ASM_B10 ");

            strSQL.Append(" INNER JOIN ASM_R10 ON ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R10_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                strSQL.Append(" WHERE 1>1 ");
            }

            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_B10_170", ref isData));

            #endregion

            #region  资产借用审批结果查询

            strSQL = new StringBuilder();

            menuId = "35";

            workFlowType = "041003";

            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R3", "ASM_R3_10", "ASM_B3_80");

            strSQL.Append(" SELECT distinct ASM_B3_10,ASM_B3_80,ASM_B3_90 AS orderNum,ASM_A1_50,ASM_B3_40 AS RETAIRTIME FROM ASM_B3 ");

            strSQL.Append(" INNER JOIN ASM_R3 ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R3_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                strSQL.Append(" WHERE 1>1 ");
            }

            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_B3_80", ref isData));

            #endregion

            #region  资产归还审批结果查询

            strSQL = new StringBuilder();

            menuId = "41";

            workFlowType = "041006";

            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R4", "ASM_R4_10", "ASM_B4_80");

            strSQL.Append(" SELECT distinct ASM_B4_10,ASM_B4_80,ASM_B4_90 AS orderNum,ASM_A1_50,ASM_B4_60 AS RETAIRTIME FROM ASM_B4 ");

            strSQL.Append(" INNER JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R4_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                strSQL.Append(" WHERE 1>1 ");
            }

            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_B4_80", ref isData));

            #endregion

            #region 资产调拨审批结果查询

            strSQL = new StringBuilder();

            // This section reuses menu 41, the same ASM_B4 query and the same workflow column as
            // the previous one. Only the workflow type code differs, so what changes is the
            // condition and the dictionary label, both looked up by that code.
            menuId = "41";

            workFlowType = "041011";

            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R4", "ASM_R4_10", "ASM_B4_80");

            strSQL.Append(" SELECT distinct ASM_B4_10,ASM_B4_80,ASM_B4_90 AS orderNum,ASM_A1_50,ASM_B4_60 AS RETAIRTIME FROM ASM_B4 ");

            strSQL.Append(" INNER JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R4_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                strSQL.Append(" WHERE 1>1 ");
            }

            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_B4_80", ref isData));

            #endregion

            #region  资产报废审批结果查询

            strSQL = new StringBuilder();

            menuId = "44";

            workFlowType = "041004";

            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R5", "ASM_R5_10", "ASM_B5_60");

            strSQL.Append(" SELECT distinct ASM_B5_10,ASM_B5_60,ASM_B5_70 AS orderNum,ASM_A1_50,ASM_B5_40 AS RETAIRTIME ");

            strSQL.Append(" FROM ASM_B5 INNER JOIN ASM_R5 ON ASM_B5.ASM_B5_10 = ASM_R5.ASM_R5_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R5_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                strSQL.Append(" WHERE 1>1 ");
            }

            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_B5_60", ref isData));

            #endregion

            #region  送修审批结果查询

            strSQL = new StringBuilder();

            menuId = "50";

            workFlowType = "041005";

            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R11", "ASM_R11_10", "ASM_B11_120");

            // Here orderNum is aliased from ASM_B11_100 and sits last in the list; position does
            // not matter to the renderer.
            strSQL.Append(" SELECT distinct ASM_B11_10,ASM_B11_120,ASM_A1_50,ASM_B11_40 AS RETAIRTIME,ASM_B11_100 AS orderNum FROM ASM_B11 ");

            strSQL.Append(" INNER JOIN ASM_R11 ON ASM_B11_10 = ASM_R11.ASM_R11_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R11_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                strSQL.Append(" WHERE 1>1 ");
            }

            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_B11_120", ref isData));

            #endregion

            #region  送检审批结果查询

            strSQL = new StringBuilder();

            menuId = "189";

            workFlowType = "041014";

            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R19", "ASM_R19_10", "ASM_B19_110");

            strSQL.Append(" SELECT distinct ASM_B19_10,ASM_B19_110,ASM_A1_50,ASM_B19_40 AS RETAIRTIME,ASM_B19_120 AS orderNum FROM ASM_B19 ");

            strSQL.Append(" INNER JOIN ASM_R19 ON ASM_B19_10 = ASM_R19.ASM_R19_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R19_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                strSQL.Append(" WHERE 1>1 ");
            }

            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_B19_110", ref isData));

            #endregion

            #region 领用登记查询
            strSQL = new StringBuilder();

            menuId = "294";

            workFlowType = "041020";

            // Empty strings for the table and relation arguments: only the workflow column
            // ASM_B8_150 enters the returned condition.
            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, string.Empty, string.Empty, "ASM_B8_150");

            // Joins ASM_C4 on ASM_C4_10 = ASM_B8_10 instead of the asset table, so this query
            // selects no ASM_A1_50.
            strSQL.Append(" SELECT distinct ASM_B8_10,ASM_B8_30 AS orderNum,ASM_B8_150,ASM_B8_50,ASM_B8_70,ASM_C4_50 FROM ASM_B8 ");

            strSQL.Append(" inner join ASM_C4 on ASM_C4_10=ASM_B8_10");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight);
            }
            else
            {
                strSQL.Append(" WHERE 1>1 ");
            }

            strHtml.Append(GetShowDataInfo(menuId, msDictList, workFlowType, strSQL.ToString(), msWorkFlowList, "ASM_B8_150", ref isData));

            #endregion

            strHtml.Append("</table>");

            // When no section rendered a row, the header is discarded as well, so the caller
            // receives an empty string rather than an empty table.
            if (!isData)
            {
                strHtml.Clear();
            }

            return strHtml.ToString();
        }
        #endregion

        #region 维修核查结果查询

        /// <summary>
        /// 维修核查结果查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetRepiarInfo(string userId)
        {
            // Produces plate XML with one RECORD per run of consecutive rows that share a bill id
            // (ASM_B11_10). Each record is titled with the comma-joined asset names of that bill
            // and the bill's ASM_B11_30 value, and all records link to the same check page.
            StringBuilder strHtml = new StringBuilder();

            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            string strRoleRight = string.Empty;

            StringBuilder strSQL = new StringBuilder();

            string menuId = string.Empty;

            string workFlowType = string.Empty;

            // Opens <PLATEDATA> and <RECORDS> with the default settings. This method must close
            // both tags before it returns.
            buildPlateXMLHeader(ref strHtml, "", "", "", "");

            List<MsDict> msDictList = GetDictListByType("041");

            List<MsWorkFlow> msWorkFlowList = new List<MsWorkFlow>();

            string workFlowField = string.Empty;

            strSQL = new StringBuilder();

            menuId = "50";

            workFlowType = "041005";

            // Unlike GetAuditInfo, an empty condition does not block the query here: the else
            // branch keeps only the asm_a1_70=0 filter.
            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R11", "ASM_R11_10", "ASM_B11_120");

            strSQL.Append(" SELECT distinct ASM_B11_10,ASM_B11_120,ASM_A1_50,ASM_B11_30,ASM_B11_40 AS RETAIRTIME FROM ASM_B11 ");

            strSQL.Append(" INNER JOIN ASM_R11 ON ASM_B11_10 = ASM_R11.ASM_R11_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R11_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                // asm_a1_70=0 is appended in both branches, so the filter on the joined asset rows
                // holds whether or not a role condition exists.
                strSQL.Append(" WHERE ").Append(strRoleRight).Append(" and asm_a1_70=0");
            }
            else
            {
                strSQL.Append(" WHERE 1=1  and asm_a1_70=0");
            }

            //-------构建数据 */

            string strTitle = string.Empty;

            string strTabId = "tabid=" + menuId;

            string strTabParam = Base64Lib.Encode(strTabId);

            // This link carries the tabid pair in plain text together with at=1, while the other
            // plate methods pass it Base64-encoded.
            string pageURL = "./repair/asm_repairaudit_check.aspx?at=1&" + strTabId;

            // Only the first table of the DataSet is read; a null DataSet gives a plate with no
            // records.
            DataSet ds = DataAccessor.ExecuteDataSet(strSQL.ToString());

            if (ds != null)
            {
                string tempOut = string.Empty;

                string assetName = string.Empty;

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    assetName = ds.Tables[0].Rows[i]["ASM_B11_10"].ToString();

                    // tempOut holds the bill id of the last emitted record, so a bill is emitted
                    // once per consecutive run. Example: ids 5,5,6 give two records; ids 5,6,5
                    // give three, because the second 5 is no longer adjacent.
                    if (string.IsNullOrEmpty(tempOut) || tempOut != assetName)
                    {
                        string assets = string.Empty;

                        // Select gathers every row of the bill, not only the current run. With
                        // rows (5,A),(6,C),(5,B), each emission for bill 5 is titled "[A,B]".
                        DataRow[] dr = ds.Tables[0].Select(" ASM_B11_10=" + ds.Tables[0].Rows[i]["ASM_B11_10"].ToString());

                        for (int j = 0; j < dr.Length; j++)
                        {
                            assets += dr[j]["ASM_A1_50"].ToString() + ",";
                        }

                        // TrimEnd removes the trailing comma the loop leaves, e.g. "A,B," becomes
                        // "A,B".
                        assets = assets.TrimEnd(',');

                        strHtml.Append("<RECORD>");
                        // Title format is [asset names]维修核查: [ASM_B11_30], e.g. "[A,B]维修核查: [x]"
                        // when ASM_B11_30 holds x.
                        strTitle = "[" + assets + "]维修核查: [" + ds.Tables[0].Rows[i]["ASM_B11_30"].ToString() + "]";
                        strHtml.Append("<TITLE><![CDATA[").Append(strTitle).Append("]]></TITLE>");
                        strHtml.Append("<LINKADDRESS><![CDATA[").Append(pageURL).Append("]]></LINKADDRESS>");
                        strHtml.Append("</RECORD>");

                        // Updated only after a record is written, so only the first row of each
                        // run triggers one.
                        tempOut = ds.Tables[0].Rows[i]["ASM_B11_10"].ToString();
                    }
                }
            }

            // Closes the two elements opened by buildPlateXMLHeader. This runs whether or not a
            // record was added, so an empty result is still a plate with an empty RECORDS element.
            strHtml.Append("</RECORDS></PLATEDATA>");

            return strHtml.ToString();
        }
        #endregion

        #region 调拨核查结果查询

        /// <summary>
        /// 调拨核查结果查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetMoveInfo(string userId)
        {
            // Same plate-XML grouping as GetRepiarInfo, applied to ASM_B4 bills under menu 41. It
            // adds a department filter that depends on the user's position category.
            StringBuilder strHtml = new StringBuilder();

            SysCommonInterface sci = new SysCommonInterface();

            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            string strRoleRight = string.Empty;

            StringBuilder strSQL = new StringBuilder();

            string menuId = string.Empty;

            string workFlowType = string.Empty;

            buildPlateXMLHeader(ref strHtml, "", "", "", "");

            List<MsDict> msDictList = GetDictListByType("041");

            List<MsWorkFlow> msWorkFlowList = new List<MsWorkFlow>();

            string workFlowField = string.Empty;

            strSQL = new StringBuilder();

            menuId = "41";

            workFlowType = "041006";

            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R4", "ASM_R4_10", "ASM_B4_80");

            strSQL.Append(" SELECT distinct ASM_B4_10,ASM_B4_80,ASM_A1_50,ASM_B4_60 AS RETAIRTIME FROM ASM_B4 ");

            strSQL.Append(" INNER JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R4_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSQL.Append(" WHERE ").Append(strRoleRight).Append(" and asm_a1_70=0");
            }
            else
            {
                strSQL.Append(" WHERE 1=1 and asm_a1_70=0");
            }

            // The position category decides the scope. For category 103002 no department clause is
            // added, so every matching bill is listed; for any other category only bills whose
            // asm_b4_20 equals the user's DeptId are listed.
            MsPosition msPosition = sci.GetPositionInfoByUserId(loginUser.UserId);
            if (msPosition.categoryCode1 != "103002")
            {
                // Concatenating with "" turns a null DeptId into an empty string, and doubling
                // single quotes keeps the value inside the SQL string literal.
                strSQL.Append(" and asm_b4_20='" + (loginUser.DeptId + "").Replace("'", "''") + "'");
            }
            //-------构建数据 */

            string strTitle = string.Empty;

            string strTabId = "tabid=" + menuId;

            string strTabParam = Base64Lib.Encode(strTabId);

            string pageURL = "./move/asm_flitaudit_check.aspx?" + strTabParam;

            DataSet ds = DataAccessor.ExecuteDataSet(strSQL.ToString());

            if (ds != null)
            {
                string tempOut = string.Empty;

                string assetName = string.Empty;

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    assetName = ds.Tables[0].Rows[i]["ASM_B4_10"].ToString();

                    if (string.IsNullOrEmpty(tempOut) || tempOut != assetName)
                    {
                        string assets = string.Empty;

                        // Collects all rows of this bill for the comma-joined asset list, as in
                        // GetRepiarInfo.
                        DataRow[] dr = ds.Tables[0].Select(" ASM_B4_10=" + ds.Tables[0].Rows[i]["ASM_B4_10"].ToString());

                        for (int j = 0; j < dr.Length; j++)
                        {
                            assets += dr[j]["ASM_A1_50"].ToString() + ",";
                        }

                        assets = assets.TrimEnd(',');

                        strHtml.Append("<RECORD>");
                        // The title uses RETAIRTIME, which this query aliases from ASM_B4_60.
                        strTitle = "[" + assets + "]调拨核查: [" + ds.Tables[0].Rows[i]["RETAIRTIME"].ToString() + "]";
                        strHtml.Append("<TITLE><![CDATA[").Append(strTitle).Append("]]></TITLE>");
                        strHtml.Append("<LINKADDRESS><![CDATA[").Append(pageURL).Append("]]></LINKADDRESS>");
                        strHtml.Append("</RECORD>");

                        tempOut = ds.Tables[0].Rows[i]["ASM_B4_10"].ToString();
                    }
                }
            }

            strHtml.Append("</RECORDS></PLATEDATA>");

            return strHtml.ToString();
        }
        #endregion

        #region 报废核查查询

        /// <summary>
        /// 报废核查查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetRetireInfo(string userId)
        {
            // Same grouping and plate output for ASM_B5 bills under menu 44. The title shows
            // RETAIRTIME, aliased from ASM_B5_40, and the link carries the Base64 tabid.
            StringBuilder strHtml = new StringBuilder();
            SysCommonInterface sci = new SysCommonInterface();
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = string.Empty;
            StringBuilder strSQL = new StringBuilder();
            string menuId = string.Empty;
            string workFlowType = string.Empty;
            buildPlateXMLHeader(ref strHtml, "", "", "", "");
            List<MsDict> msDictList = GetDictListByType("041");
            List<MsWorkFlow> msWorkFlowList = new List<MsWorkFlow>();
            string workFlowField = string.Empty;

            strSQL = new StringBuilder();

            menuId = "44";

            workFlowType = "041004";

            strRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "ASM_R5", "ASM_R5_10", "ASM_B5_60");

            strSQL.Append(" SELECT distinct ASM_B5_10,ASM_B5_60,ASM_A1_50,ASM_B5_40 AS RETAIRTIME ");

            strSQL.Append(" FROM ASM_B5 INNER JOIN ASM_R5 ON ASM_B5.ASM_B5_10 = ASM_R5.ASM_R5_20 ");

            strSQL.Append(" LEFT JOIN ASM_A1 ON ASM_R5_10 = ASM_A1_10 ");

            if (!string.IsNullOrEmpty(strRoleRight))
            {
                // As in the other check methods, the role condition, when present, is combined
                // with asm_a1_70=0; when absent, only that filter remains.
                strSQL.Append(" WHERE ").Append(strRoleRight).Append(" and asm_a1_70=0");
            }
            else
            {
                strSQL.Append(" WHERE 1=1 and asm_a1_70=0");
            }

            //-------构建数据 */

            string strTitle = string.Empty;

            string strTabId = "tabid=" + menuId;

            string strTabParam = Base64Lib.Encode(strTabId);

            string pageURL = "./retire/asm_scrapaudit_check.aspx?" + strTabParam;

            DataSet ds = DataAccessor.ExecuteDataSet(strSQL.ToString());

            if (ds != null)
            {
                string tempOut = string.Empty;

                string assetName = string.Empty;

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    assetName = ds.Tables[0].Rows[i]["ASM_B5_10"].ToString();

                    if (string.IsNullOrEmpty(tempOut) || tempOut != assetName)
                    {
                        string assets = string.Empty;

                        // Gathers every ASM_B5 row of this bill so the title lists all its asset
                        // names, not only those in the current run.
                        DataRow[] dr = ds.Tables[0].Select(" ASM_B5_10=" + ds.Tables[0].Rows[i]["ASM_B5_10"].ToString());

                        for (int j = 0; j < dr.Length; j++)
                        {
                            assets += dr[j]["ASM_A1_50"].ToString() + ",";
                        }

                        assets = assets.TrimEnd(',');

                        strHtml.Append("<RECORD>");
                        strTitle = "[" + assets + "]报废核查: [" + ds.Tables[0].Rows[i]["RETAIRTIME"].ToString() + "]";
                        strHtml.Append("<TITLE><![CDATA[").Append(strTitle).Append("]]></TITLE>");
                        strHtml.Append("<LINKADDRESS><![CDATA[").Append(pageURL).Append("]]></LINKADDRESS>");
                        strHtml.Append("</RECORD>");

                        tempOut = ds.Tables[0].Rows[i]["ASM_B5_10"].ToString();
                    }
                }
            }

            strHtml.Append("</RECORDS></PLATEDATA>");

            return strHtml.ToString();
        }
        #endregion

        #region 采购核查查询
        /// <summary>
        /// 采购核查查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetBuyInfo(string userId)
        {
            // Lists purchase rows for two workflow types that share menu 162. The two queries are
            // identical apart from the condition, and every row of either result becomes its own
            // RECORD without grouping, so a row matched by both queries appears twice.
            StringBuilder strHtml = new StringBuilder();
            SysCommonInterface sci = new SysCommonInterface();
            SysRightInterface sri = new SysRightInterface();

            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            string strQRoleRight = string.Empty;
            string strZRoleRight = string.Empty;
            StringBuilder strQSql = new StringBuilder();
            StringBuilder strZSql = new StringBuilder();
            string menuId = string.Empty;
            string workFlowType = string.Empty;
            string str28Name = string.Empty;
            buildPlateXMLHeader(ref strHtml, "", "", "", "");
            List<MsDict> msDictList = GetDictListByType("041");
            List<MsWorkFlow> msWorkFlowList = new List<MsWorkFlow>();
            string workFlowField = string.Empty;

            menuId = "162";
            workFlowType = "041016";
            // Only BUY_B1_60 shapes the returned condition. If the condition is empty, the query
            // keeps only WHERE 1=1 and returns every BUY_B1 row.
            strQRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "", "", "BUY_B1_60");
            strQSql.Append(" SELECT distinct BUY_B1_10,BUY_B1_20 as RETAIRTIME,BUY_B1_30,BUY_B1_40 ");
            // WHERE 1=1 lets the optional condition be attached with AND whether or not one
            // exists.
            strQSql.Append(" FROM BUY_B1  WHERE 1=1");
            if (!string.IsNullOrEmpty(strQRoleRight))
            {
                strQSql.Append(" AND ").Append(strQRoleRight);
            }

            workFlowType = "041017";
            // The second workflow type under the same menu gets its condition computed
            // independently and attached to its own copy of the query.
            strZRoleRight = GetRoleRightString(menuId, ref msWorkFlowList, workFlowType, loginUser, "", "", "BUY_B1_60");
            strZSql.Append(" SELECT distinct BUY_B1_10,BUY_B1_20 as RETAIRTIME,BUY_B1_30,BUY_B1_40 ");
            strZSql.Append(" FROM BUY_B1  WHERE 1=1");
            if (!string.IsNullOrEmpty(strZRoleRight))
            {
                strZSql.Append(" AND ").Append(strZRoleRight);
            }
            //-------构建数据 */
            string strTitle = string.Empty;
            string strTabId = "tabid=" + menuId;
            string strTabParam = Base64Lib.Encode(strTabId);
            string pageURL = "./buy/asm_buycheck_list.aspx?" + strTabParam;
            // Both queries run before any record is written. Records from the first workflow type
            // come first, then those from the second.
            DataSet ds = DataAccessor.ExecuteDataSet(strQSql.ToString());
            DataSet ds1 = DataAccessor.ExecuteDataSet(strZSql.ToString());

            if (ds != null)
            {
                string tempOut = string.Empty;

                string assetName = string.Empty;

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    strHtml.Append("<RECORD>");
                    // The title is the fixed label plus BUY_B1_20 (aliased RETAIRTIME); every
                    // record links to the same list page.
                    strTitle = "采购核查: [" + ds.Tables[0].Rows[i]["RETAIRTIME"].ToString() + "]";
                    strHtml.Append("<TITLE><![CDATA[").Append(strTitle).Append("]]></TITLE>");
                    strHtml.Append("<LINKADDRESS><![CDATA[").Append(pageURL).Append("]]></LINKADDRESS>");
                    strHtml.Append("</RECORD>");

                    tempOut = ds.Tables[0].Rows[i]["BUY_B1_10"].ToString();
                }
            }

            if (ds1 != null)
            {
                string tempOut = string.Empty;

                string assetName = string.Empty;

                for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                {
                    strHtml.Append("<RECORD>");
                    strTitle = "采购核查: [" + ds1.Tables[0].Rows[i]["RETAIRTIME"].ToString() + "]";
                    strHtml.Append("<TITLE><![CDATA[").Append(strTitle).Append("]]></TITLE>");
                    strHtml.Append("<LINKADDRESS><![CDATA[").Append(pageURL).Append("]]></LINKADDRESS>");
                    strHtml.Append("</RECORD>");

                    tempOut = ds1.Tables[0].Rows[i]["BUY_B1_10"].ToString();
                }
            }


            strHtml.Append("</RECORDS></PLATEDATA>");

            return strHtml.ToString();
        }
        #endregion

        #region 车辆保养查里

        /// <summary>
        /// 车辆保养查里
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetMaintainInfo(string userId)
        {
            // Emits a plate RECORD for each ASM_G1 row whose latest matching ASM_G4 reading
            // exceeds that row's ASM_G1_80 value. The outer query lists candidates. For each one,
            // a second query fetches the newest ASM_G4 row by ASM_G4_9995 of kind '072001', linked
            // through ASM_G5 to the same ASM_G2_10.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            string pageId = "141";

            buildPlateXMLHeader(ref strHtml, "", "", "", "");

            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            // Data right for page 141 in mode "1". GetDecompoundInfo uses the same page id, so
            // both apply the same right condition.
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ASM_G2_10,ASM_A1_50,ASM_G1_80 FROM ASM_G1 ");
            strSql.Append(" LEFT JOIN ASM_G2 ON ASM_G1_10=ASM_G2_20 ");
            strSql.Append(" LEFT JOIN ASM_A1 ON ASM_A1_10=ASM_G2_10 ");
            // Only ASM_G1 rows with ASM_G1_70 '071001' and ASM_G1_50 '069002' are candidates;
            // GetDecompoundInfo differs only in the first code.
            strSql.Append(" WHERE 1=1 AND ASM_G1_70='071001' AND ASM_G1_50='069002' ");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                // With no right condition, the query is pinned to ASM_G1_10 = 0 instead of being
                // left open, unlike the check methods above that fall back to 1=1.
                strSql.Append(" AND ASM_G1_10 = 0 ");
            }

            // Newest ASM_G1_110 first, which is also the order of the emitted records.
            strSql.Append(" ORDER BY ASM_G1_110 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId + "&operatetype=21";
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./maintain/asm_maintain_search.aspx?" + strAssetParam;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {

                    // strSql is reused for the inner query. The outer query has already been sent,
                    // so rebuilding the builder does not affect the open reader.
                    strSql = new StringBuilder();
                    strSql.Append(" SELECT TOP 1 ASM_G4_50,ASM_G4_60 FROM ASM_G4 INNER JOIN ASM_G5 ON ASM_G4_10=ASM_G5_20 ");
                    strSql.Append(" WHERE ASM_G4_40='072001' AND ASM_G5_10=").Append(dr["ASM_G2_10"].ToString());
                    strSql.Append(" ORDER BY  ASM_G4_9995 DESC ");
                    // TOP 1 with the DESC order means dr1 yields at most one row, so each outer
                    // row produces at most one record.
                    using (IDataReader dr1 = DataAccessor.ExecuteReader(strSql.ToString()))
                    {
                        while (dr1.Read())
                        {
                            decimal kilometer = new decimal(0);
                            decimal kilometer1 = new decimal(0);
                            try
                            {
                                // Both values go through Convert.ToDecimal. A DBNull or
                                // non-numeric value throws, the empty catch absorbs it, and that
                                // row produces no record. Example: ASM_G1_80 = 5000 with ASM_G4_50
                                // = 5200 emits a record; 5000 with 4800 does not, and neither do
                                // equal values.
                                kilometer = Convert.ToDecimal(dr["ASM_G1_80"]);
                                kilometer1 = Convert.ToDecimal(dr1["ASM_G4_50"]);
                                if (kilometer1 > kilometer)
                                {
                                    strHtml.Append("<RECORD>");
                                    strTitle = "[" + dr["ASM_A1_50"].ToString() + "]车辆保养: [" + dr1["ASM_G4_60"].ToString() + "]";
                                    strHtml.Append("<TITLE><![CDATA[").Append(strTitle).Append("]]></TITLE>");
                                    strHtml.Append("<LINKADDRESS><![CDATA[").Append(pageURL).Append("]]></LINKADDRESS>");
                                    strHtml.Append("</RECORD>");

                                }
                            }
                            catch { }
                        }

                    }
                }
                // The closing tags are appended while the outer reader is still open; returning
                // inside using still disposes the reader after the string is built.
                strHtml.Append("</RECORDS></PLATEDATA>");
                return strHtml.ToString();
            }
        }
        #endregion

        #region 报废资产查询

        /// <summary>
        /// 报废资产查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetScrapInfo(string userId)
        {
            // Shows up to six rows in an HTML table through BuildDataTable, newest ASM_B5_40
            // first. The aliases assetCode, assetName, userName, deptName and scrapDt must stay as
            // they are, because BuildDataTable reads columns by these names and pageId 232 makes
            // it add the scrapDt column.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            string pageId = "232";
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT top(6) ASM_R5_10 AS assetId,ASM_R5_20 AS scrapId,A.ASM_A1_50 AS assetName, ");
            strSql.Append(" A.ASM_A1_20 AS assetCode,S.SYS_A1_40 AS userName,S1.SYS_A2_20 AS deptName,B.ASM_B5_40 AS scrapDt");
            strSql.Append(" FROM ASM_R5  ");
            strSql.Append(" LEFT JOIN ASM_B5 B ON B.ASM_B5_10=ASM_R5_20 ");
            strSql.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=ASM_R5_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 S ON S.SYS_A1_10=A.ASM_A1_110 ");
            strSql.Append(" LEFT JOIN SYS_A2 S1 ON S1.SYS_A2_10=A.ASM_A1_100 ");
            // The WHERE clause tests columns of A, so rows without a matching ASM_A1 row are
            // dropped despite the LEFT JOIN.
            strSql.Append(" WHERE A.ASM_A1_70='0' AND A.ASM_A1_120='001006'");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                // Falls back to ASM_R5_10 = 0 when no right condition is returned.
                strSql.Append(" AND ASM_R5_10 = 0 ");
            }
            strSql.Append(" ORDER BY B.ASM_B5_40 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId + "&operatetype=1";
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./scrap/asm_scrapdetail_list.aspx?" + strAssetParam;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // BuildDataTable writes the table into strHtml, or clears strHtml when the reader
                // has no rows. strHtml is empty beforehand, so clearing removes nothing else.
                BuildDataTable(ref strHtml, dr, pageURL, pageId);
            }
            strHtml.Append("</RECORDS></PLATEDATA>");
            return strHtml.ToString();
        }

        #endregion

        #region 领用资产查询

        /// <summary>
        /// 领用资产查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetBorrowInfo(string userId)
        {
            // Same layout as GetScrapInfo for ASM_R3/ASM_B3 rows whose asset has ASM_A1_120 =
            // '001003'. pageId 34 makes BuildDataTable add the borrowDt column, aliased from
            // ASM_B3_40.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            string pageId = "34";
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT top(6) ASM_R3_10 AS assetId,ASM_R3_20 AS borrowId,A.ASM_A1_50 AS assetName, ");
            strSql.Append(" A.ASM_A1_20 AS assetCode,S.SYS_A1_40 AS userName,S1.SYS_A2_20 AS deptName,B.ASM_B3_40 AS borrowDt");
            strSql.Append(" FROM ASM_R3  ");
            strSql.Append(" LEFT JOIN ASM_B3 B ON B.ASM_B3_10=ASM_R3_20 ");
            strSql.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=ASM_R3_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 S ON S.SYS_A1_10=A.ASM_A1_110 ");
            strSql.Append(" LEFT JOIN SYS_A2 S1 ON S1.SYS_A2_10=A.ASM_A1_100 ");
            strSql.Append(" WHERE A.ASM_A1_70='0' AND A.ASM_A1_120='001003'");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                strSql.Append(" AND ASM_R3_10 = 0 ");
            }
            strSql.Append(" ORDER BY B.ASM_B3_40 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId + "&operatetype=30";
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./borrow/asm_borrowdetail_list.aspx?" + strAssetParam;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                BuildDataTable(ref strHtml, dr, pageURL, pageId);
            }
            strHtml.Append("</RECORDS></PLATEDATA>");
            return strHtml.ToString();
        }

        #endregion

        #region  当月新增资产查询

        /// <summary>
        /// 当月新增资产查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetNewAddInfo(string userId)
        {
            // Lists up to six ASM_A1 assets whose ASM_A1_290 falls in the current or the previous
            // calendar month, newest first, through BuildDataTable with pageId 19.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            string sysDate = System.DateTime.Now.ToString("yyyy-MM-dd");
            string pageId = "19";
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT top(6) ASM_A1_10 AS assetId,ASM_A1_50 AS assetName, ");
            strSql.Append(" ASM_A1_20 AS assetCode,S.SYS_A1_40 AS userName,S1.SYS_A2_20 AS deptName,ASM_A1_290 AS insDt");
            strSql.Append(" FROM ASM_A1  ");
            strSql.Append(" LEFT JOIN SYS_A1 S ON S.SYS_A1_10=ASM_A1_110 ");
            strSql.Append(" LEFT JOIN SYS_A2 S1 ON S1.SYS_A2_10=ASM_A1_100 ");
            // datediff(month, ...) counts month boundaries crossed, not elapsed 30-day spans. Any
            // day of the previous calendar month gives 1 and passes, anything two months back
            // gives 2 and fails, and a date later than today gives a negative number and also
            // passes.
            strSql.Append(" WHERE ASM_A1_70='0' AND  datediff(month,ASM_A1_290,getdate())<=1");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                strSql.Append(" AND ASM_A1_10 = 0 ");
            }
            strSql.Append(" ORDER BY ASM_A1_290 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId + "&newAddParam=1&at=1";
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./asset/asm_mgt_list.aspx?" + strAssetParam;
            // The reader is disposed in the finally block, which also covers BuildDataTable
            // throwing; the effect matches the using blocks in the sibling methods.
            IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString());

            try
            {
                BuildDataTable(ref strHtml, dr, pageURL, pageId);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            // No plate tags here: the output is the HTML from BuildDataTable, or an empty string
            // when it found no rows.
            return strHtml.ToString();
        }

        #endregion

        #region 资产待维修查询

        /// <summary>
        /// 资产待维修查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetWaitRepairInfo(string userId)
        {
            // Lists up to six ASM_R11 rows whose bill has ASM_B11_150 = '089001', newest
            // ASM_B11_30 first. pageId 49 makes BuildDataTable add the repairDt column.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            string pageId = "49";
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT top(6) ASM_R11_10 AS assetId,ASM_R11_20 AS repairId,A.ASM_A1_50 AS assetName, ");
            strSql.Append(" A.ASM_A1_20 AS assetCode,S.SYS_A1_40 AS userName,S1.SYS_A2_20 AS deptName,B.ASM_B11_30 AS repairDt");
            strSql.Append(" FROM ASM_R11  ");
            strSql.Append(" LEFT JOIN ASM_B11 B ON B.ASM_B11_10=ASM_R11_20 ");
            strSql.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=ASM_R11_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 S ON S.SYS_A1_10=A.ASM_A1_110 ");
            strSql.Append(" LEFT JOIN SYS_A2 S1 ON S1.SYS_A2_10=A.ASM_A1_100 ");
            strSql.Append(" WHERE A.ASM_A1_70='0' AND  B.ASM_B11_150='089001'");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                strSql.Append(" AND ASM_R11_10 = 0 ");
            }
            strSql.Append(" ORDER BY B.ASM_B11_30 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId;
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./repair/asm_repairdetail_list.aspx?" + strAssetParam;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                BuildDataTable(ref strHtml, dr, pageURL, pageId);
            }
            // Returns BuildDataTable's output alone, without plate tags.
            return strHtml.ToString();
        }

        #endregion

        #region 分拣设备保养查里

        /// <summary>
        /// 分拣设备保养查里
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetDecompoundInfo(string userId)
        {
            // Same two-level check as GetMaintainInfo, using '071002' for the outer rows and
            // '072002' for the readings. The record label differs, and the link points to the same
            // maintenance search page.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            string pageId = "141";

            buildPlateXMLHeader(ref strHtml, "", "", "", "");

            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ASM_G2_10,ASM_A1_50,ASM_G1_80 FROM ASM_G1 ");
            strSql.Append(" LEFT JOIN ASM_G2 ON ASM_G1_10=ASM_G2_20 ");
            strSql.Append(" LEFT JOIN ASM_A1 ON ASM_A1_10=ASM_G2_10 ");
            strSql.Append(" WHERE 1=1 AND ASM_G1_70='071002' AND ASM_G1_50='069002' ");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                strSql.Append(" AND ASM_G1_10 = 0 ");
            }

            strSql.Append(" ORDER BY ASM_G1_110 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId + "&operatetype=21";
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./maintain/asm_maintain_search.aspx?" + strAssetParam;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {

                    strSql = new StringBuilder();
                    strSql.Append(" SELECT TOP 1 ASM_G4_50,ASM_G4_60 FROM ASM_G4 INNER JOIN ASM_G5 ON ASM_G4_10=ASM_G5_20 ");
                    // Fetches the newest '072002' reading linked through ASM_G5 to this row's
                    // ASM_G2_10; TOP 1 keeps it to a single row.
                    strSql.Append(" WHERE ASM_G4_40='072002' AND ASM_G5_10=").Append(dr["ASM_G2_10"].ToString());
                    strSql.Append(" ORDER BY  ASM_G4_9995 DESC ");
                    using (IDataReader dr1 = DataAccessor.ExecuteReader(strSql.ToString()))
                    {
                        while (dr1.Read())
                        {
                            decimal kilometer = new decimal(0);
                            decimal kilometer1 = new decimal(0);
                            try
                            {
                                // Failed conversions are absorbed as in GetMaintainInfo, and the
                                // comparison is strictly greater.
                                kilometer = Convert.ToDecimal(dr["ASM_G1_80"]);
                                kilometer1 = Convert.ToDecimal(dr1["ASM_G4_50"]);
                                if (kilometer1 > kilometer)
                                {
                                    strHtml.Append("<RECORD>");
                                    strTitle = "[" + dr["ASM_A1_50"].ToString() + "]分拣设备保养: [" + dr1["ASM_G4_60"].ToString() + "]";
                                    strHtml.Append("<TITLE><![CDATA[").Append(strTitle).Append("]]></TITLE>");
                                    strHtml.Append("<LINKADDRESS><![CDATA[").Append(pageURL).Append("]]></LINKADDRESS>");
                                    strHtml.Append("</RECORD>");

                                }
                            }
                            catch { }
                        }

                    }

                }
            }
            // Here the closing tags are appended after the outer reader is disposed; the output is
            // the same as if they were appended inside.
            strHtml.Append("</RECORDS></PLATEDATA>");
            return strHtml.ToString();
        }
        #endregion

        #region 超出周转使用期限

        /// <summary>
        /// 超出周转使用期限
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetOutRetairTimeData(string userId)
        {
            // Lists up to six ASM_A1 assets for which the days since ASM_A1_290, minus asm_a1_500
            // times 30, reach the threshold zzDay. Rows are newest ASM_A1_290 first and are
            // rendered with the insDt column.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            // sysDate is the DateLib current time text, formatted to seconds; it is embedded as a
            // quoted literal, so datediff converts it on the database side.
            string sysDate = DateLib.GetSysCurDateTime(Callemex.Utils.FormatType.second);
            string pageId = "19";
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");

            // The threshold defaults to 5 days and is replaced by the bas_a1_50 value of the
            // bas_a1 row coded '040016' when that lookup returns something non-empty.
            int zzDay = 5;//当前周转预警值
            string sqlWarn = "select bas_a1_50 from bas_a1 where bas_a1_30='040016'";
            object obj = DataAccessor.ExecuteScalar(sqlWarn);
            // A null result keeps the default, and so does DBNull, whose ToString is empty.
            if (obj != null && obj.ToString() != "")
            {
                // Convert.ToInt32 throws on a non-numeric setting, and nothing in this method
                // catches it.
                zzDay = Convert.ToInt32(obj.ToString());
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT top(6) ASM_A1_10 AS assetId,ASM_A1_50 AS assetName, ");
            strSql.Append(" ASM_A1_20 AS assetCode,S.SYS_A1_40 AS userName,S1.SYS_A2_20 AS deptName,ASM_A1_290 AS insDt");
            strSql.Append(" FROM ASM_A1  ");
            strSql.Append(" LEFT JOIN SYS_A1 S ON S.SYS_A1_10=ASM_A1_110 ");
            strSql.Append(" LEFT JOIN SYS_A2 S1 ON S1.SYS_A2_10=ASM_A1_100 ");
            // Worked example with zzDay 5: ASM_A1_290 400 days before sysDate and asm_a1_500 = 12
            // gives 400 - 360 = 40, which passes. With 13 the result is 10, which still passes;
            // with 14 it is -20, which fails.
            strSql.Append(" WHERE ASM_A1_70='0' AND (datediff(day,ASM_A1_290,'" + sysDate + "')-");
            strSql.Append(" cast(asm_a1_500 as int)*30)>=" + zzDay);
            // Rows with asm_a1_500 or asm_a1_290 null or empty are excluded by these conditions.
            strSql.Append(" and asm_a1_500 is not null and asm_a1_500!=''and asm_a1_290!='' and asm_a1_290 is not null");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                strSql.Append(" AND ASM_A1_10 = 0 ");
            }
            strSql.Append(" ORDER BY ASM_A1_290 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId + "&newAddParam=1&at=1";
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./asset/asm_mgt_list.aspx?" + strAssetParam;
            // pageId 19 makes BuildDataTable show insDt, which is ASM_A1_290, the same date the
            // threshold is measured from.
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                BuildDataTable(ref strHtml, dr, pageURL, pageId);
            }
            return strHtml.ToString();
        }

        #endregion

        #region 保险到期查询

        /// <summary>
        /// 保险到期查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarInsuranceInfo(string userId)
        {
            // Lists every ASM_J3 row whose ASM_J3_80 date lies between today and a configured
            // number of days ahead. BuildCarDataTable renders it with no row limit.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            string pageId = "353";
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            // ASM_J3_30 and ASM_J3_80 are aliased to carinsuranceCode and insuranceTime, the names
            // BuildCarDataTable reads for page 353; it also reads carCard, carModel and carColor
            // from ASM_J1.
            strSql.Append(" SELECT ASM_J3_10, ASM_J3_20, ASM_J3_30 as carinsuranceCode, ASM_J3_40, ASM_J3_50, ASM_J3_60, ASM_J3_70, ASM_J3_80 as insuranceTime, ASM_J3_90, ASM_J3_100, ASM_J3_110, ASM_J3_120, ASM_J3_130, ASM_J3_140, ASM_J3_150,J1.ASM_J1_100 AS carCard,J1.ASM_J1_60 AS carModel,J1.ASM_J1_340 AS carColor,A1.BAS_A1_40 AS str50Name ");
            strSql.Append(" FROM ASM_J3 ");
            // The inner joins drop ASM_J3 rows that have no ASM_J1 match or no BAS_A1 row for
            // ASM_J3_50.
            strSql.Append(" INNER JOIN ASM_J1 J1 ON J1.ASM_J1_10=ASM_J3_20 ");
            strSql.Append(" INNER JOIN BAS_A1 A1 ON A1.BAS_A1_30=ASM_J3_50 ");
            // The window is 0 <= datediff(day, today, ASM_J3_80) <= the BAS_A1_50 of the row coded
            // '173001'. With that value at 30, a date 10 days ahead gives 10 and is listed, while
            // yesterday (-1) and 45 days ahead are dropped. If the setting row is missing, the
            // subquery yields NULL and no row passes.
            strSql.Append(" where datediff(day,getdate(),ASM_J3_80)<=(SELECT BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30='173001') and datediff(day,getdate(),ASM_J3_80)>=0");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                strSql.Append(" AND ASM_J3_10 = 0 ");
            }
            // Descending order puts the latest expiry first, so the nearest expiries come last in
            // the table.
            strSql.Append(" ORDER BY ASM_J3_80 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId;
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./car/asm_carInsurance_list.aspx?" + strAssetParam;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // pageId 353 selects the insurance number and date columns and their header labels
                // in BuildCarDataTable.
                BuildCarDataTable(ref strHtml, dr, pageURL, pageId);
            }
            return strHtml.ToString();
        }

        #endregion


        #region 年检到期查询

        /// <summary>
        /// 年检到期查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarSurveyInfo(string userId)
        {
            // Same window logic as GetCarInsuranceInfo, applied to ASM_J2_70 with threshold row
            // '173002'. Only the vehicle join is present, so no BAS_A1 match is needed.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            string pageId = "349";
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            // ASM_J2_40 and ASM_J2_70 are aliased to carsurveyCode and surveyTime, the names
            // BuildCarDataTable reads for page 349.
            strSql.Append(" SELECT ASM_J2_10, ASM_J2_20, ASM_J2_30, ASM_J2_40 as carsurveyCode, ASM_J2_50, ASM_J2_60, ASM_J2_70 as surveyTime, ASM_J2_80, ASM_J2_90,J1.ASM_J1_100 AS carCard,J1.ASM_J1_60 AS carModel,J1.ASM_J1_340 AS carColor ");
            strSql.Append(" FROM ASM_J2  ");
            strSql.Append(" INNER JOIN ASM_J1 J1 ON J1.ASM_J1_10=ASM_J2_20 ");
            strSql.Append(" where datediff(day,getdate(),ASM_J2_70)<=(SELECT BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30='173002') and datediff(day,getdate(),ASM_J2_70)>=0 ");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                strSql.Append(" AND ASM_J2_10 = 0 ");
            }
            strSql.Append(" ORDER BY ASM_J2_70 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId;
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./car/asm_carSurvey_list.aspx?" + strAssetParam;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // pageId 349 makes BuildCarDataTable write the survey number and date columns.
                BuildCarDataTable(ref strHtml, dr, pageURL, pageId);
            }
            return strHtml.ToString();
        }

        #endregion

        #region 租赁到期查询

        /// <summary>
        /// 租赁到期查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarRentInfo(string userId)
        {
            // Window over ASM_J9_220 with threshold row '173003', limited to rows with ASM_J9_30
            // in '170001' or '170002' and a non-empty ASM_J9_220.
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            string pageId = "380";
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ASM_J9_10, ASM_J9_20 as carrentCode, ASM_J9_30, ASM_J9_40, ASM_J9_50, ASM_J9_60, ASM_J9_70, ASM_J9_80, ASM_J9_90, ASM_J9_100, ASM_J9_105, ASM_J9_110, ASM_J9_120, ASM_J9_130, ASM_J9_140, ASM_J9_150, ASM_J9_160, ASM_J9_170, ASM_J9_180, ASM_J9_190, ASM_J9_200, ASM_J9_210, ASM_J9_220 as rentTime, ASM_J9_230,J1.ASM_J1_100 AS carCard,J1.ASM_J1_60 AS carModel,J1.ASM_J1_340 AS carColor, A1.BAS_A1_40 AS str30Name ");
            strSql.Append(" FROM ASM_J9  ");
            strSql.Append(" INNER JOIN ASM_J1 J1 ON J1.ASM_J1_10=ASM_J9_90 ");
            strSql.Append(" INNER JOIN BAS_A1 A1 ON A1.BAS_A1_30=ASM_J9_30 ");
            // The ASM_J9_30 filter runs after the inner join on the same column, so only rows
            // whose ASM_J9_30 has a BAS_A1 entry and is one of the two codes are listed.
            strSql.Append(" where datediff(day,getdate(),ASM_J9_220)<=(SELECT BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30='173003') and datediff(day,getdate(),ASM_J9_220)>=0 and ASM_J9_220<>'' and ASM_J9_30 in ('170001','170002') ");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                strSql.Append(" AND ASM_J9_10 = 0 ");
            }
            strSql.Append(" ORDER BY ASM_J9_220 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId;
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./car/asm_carrent_list.aspx?" + strAssetParam;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // pageId "380" reads carrentCode and rentTime. rentTime is aliased from ASM_J9_220,
                // the same column the window filters on.
                BuildCarDataTable(ref strHtml, dr, pageURL, pageId);
            }
            return strHtml.ToString();
        }

        #endregion
        #region 合同到期查询

        /// <summary>
        /// 合同到期查询
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarContractInfo(string userId)
        {
            StringBuilder strHtml = new StringBuilder();
            SysRightInterface sri = new SysRightInterface();
            // Same tables as GetCarRentInfo, but the window runs on ASM_J9_120 with threshold row
            // '173004' and excludes rows whose ASM_J9_30 is '170004'.
            string pageId = "378";
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strRoleRight = sri.SysMenuDataRight(loginUser, pageId, "1");
            StringBuilder strSql = new StringBuilder();
            // ASM_J9_20 and ASM_J9_120 are aliased to carcontractCode and contractTime for
            // BuildCarDataTable; the plain ASM_J9_220 is still selected but not rendered for this
            // page.
            strSql.Append(" SELECT ASM_J9_10, ASM_J9_20 as carcontractCode, ASM_J9_30, ASM_J9_40, ASM_J9_50, ASM_J9_60, ASM_J9_70, ASM_J9_80, ASM_J9_90, ASM_J9_100, ASM_J9_105, ASM_J9_110, ASM_J9_120 as contractTime, ASM_J9_130, ASM_J9_140, ASM_J9_150, ASM_J9_160, ASM_J9_170, ASM_J9_180, ASM_J9_190, ASM_J9_200, ASM_J9_210, ASM_J9_220, ASM_J9_230,J1.ASM_J1_100 AS carCard,J1.ASM_J1_60 AS carModel,J1.ASM_J1_340 AS carColor, A1.BAS_A1_40 AS str30Name ");
            strSql.Append(" FROM ASM_J9  ");
            strSql.Append(" INNER JOIN ASM_J1 J1 ON J1.ASM_J1_10=ASM_J9_90 ");
            strSql.Append(" INNER JOIN BAS_A1 A1 ON A1.BAS_A1_30=ASM_J9_30 ");
            strSql.Append(" where datediff(day,getdate(),ASM_J9_120)<=(SELECT BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30='173004') and datediff(day,getdate(),ASM_J9_120)>=0 and ASM_J9_120<>'' and ASM_J9_30<>'170004' ");
            if (!string.IsNullOrEmpty(strRoleRight))
            {
                strSql.Append(" AND ").Append(strRoleRight);
            }
            else
            {
                strSql.Append(" AND ASM_J9_10 = 0 ");
            }
            strSql.Append(" ORDER BY ASM_J9_120 DESC ");
            string strTitle = string.Empty;
            string menuId = "tabid=" + pageId;
            string strAssetParam = Base64Lib.Encode(menuId);
            string pageURL = "./car/asm_carcontract_list.aspx?" + strAssetParam;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // pageId 378 reads carcontractCode and contractTime, and its number column header
                // has the same label as page 380's.
                BuildCarDataTable(ref strHtml, dr, pageURL, pageId);
            }
            return strHtml.ToString();
        }

        #endregion
        #region 私有方法

        /// <summary>
        /// 获取角色权限的方法
        /// </summary>
        /// <returns></returns>
        private string GetRoleRightString(string menuId, ref List<MsWorkFlow> msWorkFlowList, string workFlowType, LoginUser loginUser, string rightTabelName, string rightRelationField, string workFlowField)
        {
            // Builds the approval condition for one workflow type. WorkFlowTypeValue reports the
            // type's mode in pstring, and only mode "2" produces output. In that mode the user's
            // audit privileges for the type replace the caller's msWorkFlowList, and their flow
            // ids become an IN list on workFlowField. Any other mode returns an empty string and
            // leaves msWorkFlowList untouched.
            StringBuilder rightString = new StringBuilder();

            string strRoleRight = string.Empty;

            WorkFlowInterface wfi = new WorkFlowInterface();

            SysRightInterface sri = new SysRightInterface();

            strRoleRight = sri.SysMenuDataRight(loginUser, menuId, "1");

            string flowId = string.Empty;

            string inUpState = wfi.WorkFlowTypeValue(workFlowType).pstring;

            if (inUpState.Equals("2"))
            {
                msWorkFlowList = wfi.GetAuditPrv(loginUser, workFlowType, "031001");

                // GetAuditFlowId turns the privilege list into text that is placed verbatim
                // between IN ( and ).
                flowId = wfi.GetAuditFlowId(msWorkFlowList).pstring;

                // Example: workFlowField ASM_B5_60 with ids "3,8" gives " 1=1 AND ASM_B5_60 IN
                // (3,8) ", which callers place after WHERE or AND.
                rightString.Append(" 1=1 AND ").Append(workFlowField).Append(" IN (").Append(flowId).Append(") ");
            }

            return rightString.ToString();
        }

        /// <summary>
        /// 获取数据源的方法
        /// </summary>
        /// <returns></returns>
        private string GetShowDataInfo(string menuId, List<MsDict> msDictList, string workFlowType, string cmdText, List<MsWorkFlow> msWorkFlowList, string workFlowField, ref bool bResult)
        {
            // Runs one section's query and returns its <tr> rows for the approval table. The
            // dictionary entry for workFlowType supplies the business-type label and the URL
            // prefix remark2. The Base64 of "tabid=<menuId>" is appended to that prefix, and every
            // row in the section links to this same URL.
            StringBuilder strHtml = new StringBuilder();

            MsDict msDict = GetAuditInfo(msDictList, workFlowType);

            MsWorkFlow msWorkFlow = null;

            string workFlowId = string.Empty;

            //构建工作流审批链接

            string menuIdKey1 = "tabid=" + menuId;

            string strBase64Key1 = Base64Lib.Encode(menuIdKey1);

            string Url = msDict.remark2 + strBase64Key1;

            DataSet ds = DataAccessor.ExecuteDataSet(cmdText.ToString());

            // Rows come only from a non-null DataSet whose first table has rows. Otherwise the
            // result is empty and bResult keeps its incoming value.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string tempDictString = string.Empty;

                string tempDictString1 = string.Empty;

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    tempDictString = ds.Tables[0].Rows[i][workFlowField].ToString();

                    // Rows are grouped by the workFlowField value: a row is rendered only when
                    // that value differs from the previous row's. Example: values 7,7,9 render two
                    // rows, using orderNum from the first and third rows. Values 7,9,7 render
                    // three, because no ORDER BY brings equal values together.
                    if (tempDictString1 != tempDictString)
                    {
                        msWorkFlow = new MsWorkFlow();

                        // The workflow is matched by templateId against the row's workflow field;
                        // with no match a fresh MsWorkFlow comes back.
                        msWorkFlow = GetMsWorkFlowObject(msWorkFlowList, tempDictString);

                        // Only workflows with at least one flow node are shown, and the fourth
                        // cell reads the first node's activeTacheName. bResult is set only here,
                        // so a section whose matched workflows have no nodes leaves it unchanged.
                        if (msWorkFlow.msFlowNodeList.Count > 0)
                        {
                            strHtml.Append("<tr colspan='5'>");

                            // Each text cell is HTML-encoded, and an empty value becomes &nbsp; so
                            // the cell never renders empty.
                            strHtml.Append("<td align='center' width='15%'>").Append("<a href='" + Url + "'target='_self'>").Append(ds.Tables[0].Rows[i]["orderNum"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["orderNum"].ToString()) : "&nbsp;").Append("</a>").Append("</td>");

                            strHtml.Append("<td align='center' width='22%'>").Append(msDict.dicName != "" ? System.Web.HttpUtility.HtmlEncode(msDict.dicName) : "&nbsp;").Append("</td>");

                            strHtml.Append("<td align='center' width='20%'>").Append(msWorkFlow.flowName != "" ? System.Web.HttpUtility.HtmlEncode(msWorkFlow.flowName) : "&nbsp;").Append("</td>");

                            strHtml.Append("<td align='center' width='25%'>").Append(msWorkFlow.msFlowNodeList[0].activeTacheName != "" ? System.Web.HttpUtility.HtmlEncode(msWorkFlow.msFlowNodeList[0].activeTacheName) : "&nbsp;").Append("</td>");

                            strHtml.Append("</tr>");

                            bResult = true;
                        }
                    }

                    // Updated on every row, rendered or not, so grouping always compares against
                    // the immediately preceding row.
                    tempDictString1 = ds.Tables[0].Rows[i][workFlowField].ToString();
                }
            }

            return strHtml.ToString();
        }

        /// <summary>
        /// Joins the ASM_A1_50 values of all rows whose workFlowField equals workFlowId into a
        /// comma list. Rows A and B give "A,B", and no match gives an empty string. It does the
        /// same thing the plate methods write inline.
        /// </summary>
        private string ShowAssetName(string workFlowId, DataSet ds, string workFlowField)
        {
            string assets = string.Empty;

            DataRow[] dr = ds.Tables[0].Select(" " + workFlowField + "=" + workFlowId + " ");

            for (int j = 0; j < dr.Length; j++)
            {
                assets += dr[j]["ASM_A1_50"].ToString() + ",";
            }

            assets = assets.TrimEnd(',');

            return assets;
        }

        /// <summary>
        /// Opens the plate document by writing PLATEDATA with four settings and then opening
        /// RECORDS. Both elements stay open, so each caller appends RECORD elements and then
        /// "&lt;/RECORDS&gt;&lt;/PLATEDATA&gt;".
        /// </summary>
        private void buildPlateXMLHeader(ref StringBuilder sbPlateData,
                string showTotal, string totalRecCount, string moreAddress, string popMode)
        {
            /*----------------------------------------*/
            /*--输入数值状态--*/
            string showTmp = string.IsNullOrEmpty(showTotal) ? "1" : showTotal;
            // Empty arguments fall back to SHOWTOTAL 1, TOTAL 7, an empty MOREADDRESS and POPMODE
            // 1. Every caller in this class passes empty strings, so these defaults always apply.
            string recCountTmp = string.IsNullOrEmpty(totalRecCount) ? "7" : totalRecCount;
            string moreAddrTmp = string.IsNullOrEmpty(moreAddress) ? "" : moreAddress;
            string popTmp = string.IsNullOrEmpty(popMode) ? "1" : popMode;
            /*--数据---*/
            sbPlateData.Append("<PLATEDATA>");
            sbPlateData.Append("<SHOWTOTAL>").Append(showTmp).Append("</SHOWTOTAL>");
            sbPlateData.Append("<TOTAL>").Append(recCountTmp).Append("</TOTAL>");
            sbPlateData.Append("<MOREADDRESS>").Append(moreAddrTmp).Append("</MOREADDRESS>");
            sbPlateData.Append("<POPMODE>").Append(popTmp).Append("</POPMODE>");
            sbPlateData.Append("<RECORDS>");

        }

        /// <summary>
        /// 查询审批字典
        /// </summary>
        /// <param name="dictType"></param>
        /// <returns></returns>
        private List<MsDict> GetDictListByType(string dictType)
        {
            // Loads all dictionary entries of the given type through DictionaryBLL, with an empty
            // second argument.
            List<MsDict> msDictList = new List<MsDict>();

            DictionaryBLL dictBLL = new DictionaryBLL();

            msDictList = dictBLL.GetMsDictList(dictType, "");

            return msDictList;
        }

        /// <summary>
        /// 根据字典编码获取业务类型名称
        /// </summary>
        /// <param name="msDictList"></param>
        /// <param name="dictCode"></param>
        /// <returns></returns>
        private MsDict GetAuditInfo(List<MsDict> msDictList, string dictCode)
        {
            // Linear search for the first entry whose engCode equals dictCode. A null or empty
            // list, or no match, yields a new MsDict, so this method never returns null.
            MsDict msDict = new MsDict();

            if (msDictList != null && msDictList.Count > 0)
            {
                for (int i = 0; i < msDictList.Count; i++)
                {
                    if (msDictList[i].engCode == dictCode)
                    {
                        msDict = msDictList[i];
                        break;
                    }
                }
            }

            return msDict;
        }

        /// <summary>
        /// 指定模版模型
        /// </summary>
        /// <param name="msWorkFlowList"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        private MsWorkFlow GetMsWorkFlowObject(List<MsWorkFlow> msWorkFlowList, string workFlowId)
        {
            // Returns the first workflow whose templateId equals workFlowId, or a new MsWorkFlow
            // when none matches. The list must not be null, since its Count is read directly.
            MsWorkFlow msWorkFlow = new MsWorkFlow();

            for (int i = 0; i < msWorkFlowList.Count; i++)
            {
                if (msWorkFlowList[i].templateId == workFlowId)
                {
                    msWorkFlow = msWorkFlowList[i];
                    break;
                }
            }

            return msWorkFlow;
        }

        /// <summary>
        /// 显示长度处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ShowFormatLength(string str)
        {
            // Cuts the text to its first 10 characters plus "..." when it is longer than 10. A
            // 12-character string becomes 13 characters; a string of exactly 10 comes back
            // unchanged; a null argument throws on the Length check.
            string tempStr = string.Empty;

            if (str.Length > 10)
            {
                tempStr = str.Substring(0, 10) + "...";
            }
            else
            {
                tempStr = str;
            }
            return tempStr;
        }

        /// <summary>
        /// 构建资产台帐数据
        /// </summary>
        /// <param name="sbData"></param>
        /// <param name="iReader"></param>
        /// <param name="pageURL"></param>
        private void BuildDataTable(ref StringBuilder sbData, IDataReader iReader, string pageURL, string menuId)
        {
            // Writes an asset table into sbData with four fixed columns plus one date column
            // chosen by menuId: 19 insDt, 49 repairDt, 34 borrowDt, 232 scrapDt. The reader must
            // expose assetCode, assetName, userName, deptName and that date alias. With at least
            // one row, a right-aligned "更多>>" link to pageURL follows the table; with none, sbData
            // is cleared.
            bool isData = false;

            //添加表头
            sbData.Append("<table class=\"remindcss\" cellspacing=\"0\" width=\"100%\" align=\"center\">");
            sbData.Append("<tr colsan='5'>").Append("<th align='center' width='18%'>").Append("资产编号").Append("</th>");
            sbData.Append("<th align='center' width='20%'>").Append("资产名称").Append("</th>");
            sbData.Append("<th align='center' width='16%'>").Append("使用人员").Append("</th>");
            sbData.Append("<th align='center' width='18%'>").Append("使用部门").Append("</th>");
            // Only these four ids append the </tr> that closes the header row, so the menuId
            // passed in must be one of them.
            if (menuId == "19")
            {
                sbData.Append("<th align='center' width='18%'>").Append("购置日期").Append("</th>").Append("</tr>");
            }
            if (menuId == "49")
            {
                sbData.Append("<th align='center' width='18%'>").Append("维修时间").Append("</th>").Append("</tr>");
            }
            if (menuId == "34")
            {
                sbData.Append("<th align='center' width='18%'>").Append("借用时间").Append("</th>").Append("</tr>");
            }
            if (menuId == "232")
            {
                sbData.Append("<th align='center' width='18%'>").Append("处置时间").Append("</th>").Append("</tr>");
            }

            string strAssetName = string.Empty;

            //添加数据
            while (iReader.Read())
            {
                // An exception while writing a row is absorbed and reading moves on to the next
                // row.
                try
                {
                    sbData.Append("<tr colsan='5'>");

                    strAssetName = "<a href='" + pageURL + "' target='_self'>";
                    // The asset code cell always links to pageURL, the same target as the "更多>>"
                    // link. Its text is encoded but never replaced by &nbsp;.
                    sbData.Append("<td align='center' width='18%'>").Append(strAssetName).Append(System.Web.HttpUtility.HtmlEncode(iReader["assetCode"].ToString())).Append("</a>").Append("</td>");//资产编码
                    sbData.Append("<td align='center' width='20%'>").Append(iReader["assetName"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["assetName"].ToString()) : "&nbsp;").Append("</td>");
                    sbData.Append("<td align='center' width='16%'>").Append(iReader["userName"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["userName"].ToString()) : "&nbsp;").Append("</td>");
                    sbData.Append("<td align='center' width='18%'>").Append(iReader["deptName"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["deptName"].ToString()) : "&nbsp;").Append("</td>");
                    if (menuId == "19")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(iReader["insDt"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["insDt"].ToString()) : "&nbsp;").Append("</td>");
                    }
                    if (menuId == "49")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(iReader["repairDt"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["repairDt"].ToString()) : "&nbsp;").Append("</td>");
                    }
                    if (menuId == "34")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(iReader["borrowDt"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["borrowDt"].ToString()) : "&nbsp;").Append("</td>");
                    }
                    if (menuId == "232")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(iReader["scrapDt"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["scrapDt"].ToString()) : "&nbsp;").Append("</td>");
                    }
                    sbData.Append("</tr>");
                }
                catch { }

                // Set after the try block, so a row counts as data even when writing it threw.
                isData = true;
            }

            sbData.Append("</table>");

            if (isData)
            {
                //添加更多链接
                sbData.Append("<table width='100%'>");
                sbData.Append("<tr colsan='5' align='right'>");
                sbData.Append("<th align='right'>").Append("<a href='").Append(pageURL).Append("'target='_self'><strong>").Append("更多>>").Append("</strong></a>").Append("</th>");
                sbData.Append("</tr>");
                sbData.Append("</table>");
            }
            else
            {
                // Clear removes everything in sbData, including anything the caller appended
                // earlier. Every caller here passes an empty builder, so the result is an empty
                // string.
                sbData.Clear();
            }
        }

        /// <summary>
        /// 构建车辆到期数据
        /// </summary>
        /// <param name="sbData"></param>
        /// <param name="iReader"></param>
        /// <param name="pageURL"></param>
        private void BuildCarDataTable(ref StringBuilder sbData, IDataReader iReader, string pageURL, string menuId)
        {
            // Vehicle variant of BuildDataTable. menuId selects the number column (353
            // carinsuranceCode, 349 carsurveyCode, 380 carrentCode, 378 carcontractCode) and the
            // matching date column (insuranceTime, surveyTime, rentTime, contractTime). The header
            // row is opened and closed only for these four ids.
            bool isData = false;

            //添加表头
            sbData.Append("<table class=\"remindcss\" cellspacing=\"0\" width=\"100%\" align=\"center\">");
            //添加编码名称
            if (menuId == "353")
            {
                sbData.Append("<tr colsan='5'>").Append("<th align='center' width='18%'>").Append("保险单号").Append("</th>");
            }

            if (menuId == "349")
            {
                sbData.Append("<tr colsan='5'>").Append("<th align='center' width='18%'>").Append("年检单号").Append("</th>");
            }
            if (menuId == "380")
            {
                sbData.Append("<tr colsan='5'>").Append("<th align='center' width='18%'>").Append("合同单号").Append("</th>");
            }
            if (menuId == "378")
            {
                sbData.Append("<tr colsan='5'>").Append("<th align='center' width='18%'>").Append("合同单号").Append("</th>");
            }
            // Plate, model and colour columns are common to all four pages and read carCard,
            // carModel and carColor.
            sbData.Append("<th align='center' width='20%'>").Append("车牌").Append("</th>");
            sbData.Append("<th align='center' width='16%'>").Append("车型").Append("</th>");
            sbData.Append("<th align='center' width='18%'>").Append("颜色").Append("</th>");
            //添加日期
            if (menuId == "353")
            {
                sbData.Append("<th align='center' width='18%'>").Append("保险日期").Append("</th>").Append("</tr>");
            }

            if (menuId == "349")
            {
                sbData.Append("<th align='center' width='18%'>").Append("年检日期").Append("</th>").Append("</tr>");
            }
            if (menuId == "380")
            {
                sbData.Append("<th align='center' width='18%'>").Append("租金日期").Append("</th>").Append("</tr>");
            }
            if (menuId == "378")
            {
                sbData.Append("<th align='center' width='18%'>").Append("合同日期").Append("</th>").Append("</tr>");
            }

            string strAssetName = string.Empty;

            //添加数据
            while (iReader.Read())
            {
                try
                {
                    sbData.Append("<tr colsan='5'>");

                    strAssetName = "<a href='" + pageURL + "' target='_self'>";
                    if (menuId == "353")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(strAssetName).Append(System.Web.HttpUtility.HtmlEncode(iReader["carinsuranceCode"].ToString())).Append("</a>").Append("</td>");
                    }
                    if (menuId == "349")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(strAssetName).Append(System.Web.HttpUtility.HtmlEncode(iReader["carsurveyCode"].ToString())).Append("</a>").Append("</td>");
                    }
                    if (menuId == "380")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(strAssetName).Append(System.Web.HttpUtility.HtmlEncode(iReader["carrentCode"].ToString())).Append("</a>").Append("</td>");
                    }
                    if (menuId == "378")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(strAssetName).Append(System.Web.HttpUtility.HtmlEncode(iReader["carcontractCode"].ToString())).Append("</a>").Append("</td>");
                    }
                    // An empty plate, model or colour value becomes &nbsp;, while the number cell
                    // above is always a link even when empty.
                    sbData.Append("<td align='center' width='20%'>").Append(iReader["carCard"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["carCard"].ToString()) : "&nbsp;").Append("</td>");
                    sbData.Append("<td align='center' width='16%'>").Append(iReader["carModel"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["carModel"].ToString()) : "&nbsp;").Append("</td>");
                    sbData.Append("<td align='center' width='18%'>").Append(iReader["carColor"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["carColor"].ToString()) : "&nbsp;").Append("</td>");
                    if (menuId == "353")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(iReader["insuranceTime"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["insuranceTime"].ToString()) : "&nbsp;").Append("</td>");
                    }
                    if (menuId == "349")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(iReader["surveyTime"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["surveyTime"].ToString()) : "&nbsp;").Append("</td>");
                    }
                    if (menuId == "380")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(iReader["rentTime"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["rentTime"].ToString()) : "&nbsp;").Append("</td>");
                    }
                    if (menuId == "378")
                    {
                        sbData.Append("<td align='center' width='18%'>").Append(iReader["contractTime"].ToString() != "" ? System.Web.HttpUtility.HtmlEncode(iReader["contractTime"].ToString()) : "&nbsp;").Append("</td>");
                    }
                    sbData.Append("</tr>");
                }
                catch { }

                // As in BuildDataTable, a row that threw still marks the table as having data.
                isData = true;
            }

            sbData.Append("</table>");

            // With rows, a right-aligned "更多>>" link to the same pageURL follows the table.
            if (isData)
            {
                //添加更多链接
                sbData.Append("<table width='100%'>");
                sbData.Append("<tr colsan='5' align='right'>");
                sbData.Append("<th align='right'>").Append("<a href='").Append(pageURL).Append("'target='_self'><strong>").Append("更多>>").Append("</strong></a>").Append("</th>");
                sbData.Append("</tr>");
                sbData.Append("</table>");
            }
            else
            {
                // No rows: the builder is cleared, so the calling method returns an empty string.
                sbData.Clear();
            }
        }
        #endregion
    }
}
