/*
 * Stores, reads, copies and deletes roles, each kept as one PUR_A1 row plus child rows in PUR_R3
 * (one per MOD entry) and PUR_R2 (one per menu with its data-range scope), all keyed by the role
 * id. AddNew and Update read an MsRole whose RoleXML holds the role fields and a PURVIEW element
 * with MOD and OPER/MENU children. They queue every statement in one list and hand it to
 * DataAccessor.ExecuteNonQuery in a single call. GetRoleXMLById emits XML in that same shape, so
 * its output can be edited and passed back to Update. Text values go through escapeSql and ids
 * through toSqlNumber before being concatenated into SQL.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Message;
using Callemex.Utils;
using System.Data;
using Callemex.Interface;
using System.Collections.Generic;

namespace Callemex.SysRight
{
    public class RoleASE : IRole
    {
        #region 角色增删修改操作
        /// <summary>
        /// 新增业务角色
        /// </summary>
        public MsResult AddNew(MsRole msRole)
        {
            // Each outcome is reported through this object rather than by throwing. resultNum is
            // the new role id on success, "-1" when the execution reports no affected rows, and
            // "-990" with the exception message for any exception, including malformed RoleXML.
            MsResult msResult = new MsResult();
            try
            {
                LoginUser lu = Callemex.Utils.Common.MsLoginUser;
                List<string> sqlArr = new List<string>();

                StringBuilder sbSql = new StringBuilder();
                int nMaxId;
                // This id keys the PUR_A1 row and every PUR_R3 and PUR_R2 row queued below, so all
                // of them refer to the same role.
                nMaxId = DataUtils.GetMaxId("PUR_A1", "PUR_A1_10");

                // The pair from GetSysFieldSQL is used as [0] = extra column names appended to the
                // column list and [1] = the matching values appended to the VALUES list. Both must
                // be appended at the same position in each statement.
                string[] strArrSQL = SessionExt.GetSysFieldSQL("PUR_A1");
                sbSql.Append("INSERT INTO PUR_A1 (PUR_A1_10,PUR_A1_20,PUR_A1_30,PUR_A1_40,PUR_A1_50,PUR_A1_60,PUR_A1_70,");
                sbSql.Append(strArrSQL[0]).Append(" )");
                sbSql.Append(" VALUES (  ");
                sbSql.Append("").Append(nMaxId.ToString()).Append(",");
                // Each field is the first direct child of the RoleXML root with that name, or an
                // empty string when absent. getElementValueByName re-parses the XML on every call.
                sbSql.Append("'").Append(escapeSql(this.getElementValueByName(msRole, "ROLENAME"))).Append("',");
                sbSql.Append("'").Append(escapeSql(this.getElementValueByName(msRole, "ROLEDESC"))).Append("',");
                sbSql.Append("'").Append(escapeSql(this.getElementValueByName(msRole, "USERRANGEID"))).Append("',");
                sbSql.Append("'").Append(escapeSql(this.getElementValueByName(msRole, "USERSIGN"))).Append("',");
                sbSql.Append("'").Append(escapeSql(this.getElementValueByName(msRole, "ROLETYPE"))).Append("',");
                // PUR_A1_70 is always written as '0'. GetRoles only returns roles with this value,
                // so a role saved here is listed there at once.
                sbSql.Append("'0',");
                sbSql.Append(strArrSQL[1]).Append(")");
                sqlArr.Add(sbSql.ToString());

                //3.主管隐含角色
                string strPur = this.getElementValueByName(msRole, "PURVIEW");
                // If the root has no PURVIEW child, purView is null and the lookup on the next
                // line throws. The outer catch then returns "-990" and nothing is saved, so
                // PURVIEW is effectively required.
                XElement purView = XElement.Parse(msRole.RoleXML).Element("PURVIEW");
                string strMod = this.getElementValueByName(purView, "MOD");
                if (!string.IsNullOrEmpty(strMod))
                {
                    strArrSQL = SessionExt.GetSysFieldSQL("PUR_R3");
                    // MOD is a comma list. For example, "12,15" yields two PUR_R3 rows, (id,'12')
                    // and (id,'15'). An empty entry such as the middle one in "12,,15" still
                    // becomes a row with an empty value.
                    string[] strArr = strMod.Split(',');
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        sbSql = new StringBuilder();
                        sbSql.Append("INSERT INTO PUR_R3(PUR_R3_10,PUR_R3_20,");
                        sbSql.Append(strArrSQL[0]).Append(" )");
                        sbSql.Append(" VALUES (  ");
                        sbSql.Append("'").Append(nMaxId).Append("',");
                        sbSql.Append("'").Append(escapeSql(strArr[i])).Append("',");
                        sbSql.Append(strArrSQL[1]).Append(")");
                        sqlArr.Add(sbSql.ToString());
                    }
                }

                //4.功能菜单内容
                strArrSQL = SessionExt.GetSysFieldSQL("PUR_R2");
                // Any exception while reading OPER/MENU is swallowed. The MENU rows queued before
                // the failure are kept, the remaining ones are dropped, and the role itself is
                // still saved.
                try
                {
                    XElement purXML = XElement.Parse(msRole.RoleXML);

                    // A missing OPER element makes Element return null and throws into the empty
                    // catch below, so no menu rows are queued.
                    IEnumerable<XElement> elements =
                        from ele in purXML.Element("PURVIEW").Element("OPER").Elements("MENU")
                        select ele;
                    foreach (XElement element in elements)
                    {
                        sbSql = new StringBuilder();
                        sbSql.Append("INSERT INTO PUR_R2 (PUR_R2_10,PUR_R2_20,PUR_R2_30,PUR_R2_40,PUR_R2_50,");
                        sbSql.Append(strArrSQL[0]).Append(" )");
                        sbSql.Append(" VALUES (  ");
                        sbSql.Append("'").Append(nMaxId).Append("',");
                        sbSql.Append("'").Append(escapeSql(element.Element("MENUID").Value)).Append("',");
                        // A DATARANGESIGN of "0" stores three empty scope columns. Otherwise the
                        // range type is stored in PUR_R2_30.
                        string sDataRangeSign = element.Element("DATARANGESIGN").Value;
                        //sign=0,代表无数据范围限制
                        if (sDataRangeSign == "0")
                        {
                            sbSql.Append("'','','',");
                        }
                        else
                        {
                            // DATARANGETYPE goes into PUR_R2_30. GetRoleXMLById later derives
                            // DATARANGESIGN from whether this column is empty.
                            sbSql.Append("'").Append(escapeSql(element.Element("DATARANGETYPE").Value)).Append("',");
                            //type=5为自定义范围，若是其它范围，则无关范围ID
                            if (element.Element("DATARANGETYPE").Value == "5")
                            {
                                // For a custom range (type "5"), CUSTOM/TYPE is stored in
                                // PUR_R2_40 and CUSTOM/RANGEID in PUR_R2_50. A missing CUSTOM
                                // element throws into the empty catch.
                                sbSql.Append("'").Append(escapeSql(element.Element("CUSTOM").Element("TYPE").Value)).Append("',");
                                sbSql.Append("'").Append(escapeSql(element.Element("CUSTOM").Element("RANGEID").Value)).Append("',");
                            }
                            else
                            {
                                sbSql.Append("'','',");
                            }
                        }
                        sbSql.Append(strArrSQL[1]).Append(")");
                        sqlArr.Add(sbSql.ToString());
                    }
                }
                catch { }

                //5。如果是权限角色新增权限菜单追加权限菜单ID如果是权限角色并且有勾选权限菜单，默认追加权限菜单
                if (!string.IsNullOrEmpty(strMod))
                {
                    // The role gets one extra PUR_R2 row for the menu id returned by
                    // MenuBLL.GetPurviewMenuId. This row is only added when at least one MOD entry
                    // exists.
                    string sPurMenuId = new MenuBLL().GetPurviewMenuId();
                    sbSql = new StringBuilder();
                    sbSql.Append("INSERT INTO PUR_R2 (PUR_R2_10,PUR_R2_20,PUR_R2_30,PUR_R2_40,PUR_R2_50,");
                    sbSql.Append(strArrSQL[0]).Append(" )");
                    sbSql.Append(" VALUES (  ");
                    sbSql.Append("").Append(nMaxId).Append(",");
                    sbSql.Append("'").Append(sPurMenuId).Append("',");
                    sbSql.Append("'null','null','null',");
                    sbSql.Append(strArrSQL[1]).Append(")");
                    sqlArr.Add(sbSql.ToString());
                }

                // All statements, including the PUR_A1 insert, go to ExecuteNonQuery together in
                // list order. The role row therefore precedes its child rows.
                int nResult = DataAccessor.ExecuteNonQuery(sqlArr);
                if (nResult > 0)
                {
                    msResult.resultNum = nMaxId.ToString();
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
        /// 更新业务角色
        /// </summary>
        public MsResult Update(MsRole msRole)
        {
            // resultBool starts false and becomes true only on a positive execution result.
            // Callers can check it instead of parsing resultNum.
            MsResult msResult = new MsResult();
            msResult.resultBool = false;

            try
            {
                // An empty RoleXML is rejected with "-999" before any SQL is built.
                if (string.IsNullOrEmpty(msRole.RoleXML))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                List<string> sqlArr = new List<string>();

                StringBuilder sbSql = new StringBuilder();
                string sSql = string.Empty;
                // ROLEID must parse as an integer. Otherwise toSqlNumber throws and the outer
                // catch returns "-990" without touching the database.
                string sRoleId = toSqlNumber(this.getElementValueByName(msRole, "ROLEID"));

                sbSql.Append("UPDATE PUR_A1 SET ");
                sbSql.Append("PUR_A1_20='").Append(escapeSql(this.getElementValueByName(msRole, "ROLENAME"))).Append("',");
                sbSql.Append("PUR_A1_30='").Append(escapeSql(this.getElementValueByName(msRole, "ROLEDESC"))).Append("',");
                sbSql.Append("PUR_A1_40='").Append(escapeSql(this.getElementValueByName(msRole, "USERRANGEID"))).Append("',");
                sbSql.Append("PUR_A1_50='").Append(escapeSql(this.getElementValueByName(msRole, "USERSIGN"))).Append("',");
                sbSql.Append("PUR_A1_60='").Append(escapeSql(this.getElementValueByName(msRole, "ROLETYPE"))).Append("',");
                sbSql.Append("PUR_A1_70='0' ");
                // The WHERE clause uses the normalised number, e.g. ROLEID " 007 " becomes "7".
                sbSql.Append(" WHERE PUR_A1_10=").Append(sRoleId);
                sqlArr.Add(sbSql.ToString());

                //3.主管隐含角色
                string strPur = this.getElementValueByName(msRole, "PURVIEW");
                XElement purView = XElement.Parse(msRole.RoleXML).Element("PURVIEW");
                string strMod = this.getElementValueByName(purView, "MOD");

                // The DELETE is queued ahead of the inserts, so the role's PUR_R3 rows are fully
                // replaced by the current MOD list. An empty MOD leaves the role with none.
                sSql = "DELETE FROM PUR_R3 WHERE PUR_R3_10=" + sRoleId;
                sqlArr.Add(sSql);
                if (!string.IsNullOrEmpty(strMod))
                {
                    // This is the same column/value pair convention as in AddNew, here for PUR_R3.
                    string[] strArrSQL = SessionExt.GetSysFieldSQL("PUR_R3");
                    string[] strArr = strMod.Split(',');
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        sbSql = new StringBuilder();
                        sbSql.Append("INSERT INTO PUR_R3(PUR_R3_10,PUR_R3_20,");
                        sbSql.Append(strArrSQL[0]).Append(" )");
                        sbSql.Append(" VALUES (  ");
                        // Unlike the PUR_A1 statement, the role id is written here as a quoted
                        // value.
                        sbSql.Append("'").Append(sRoleId).Append("',");
                        sbSql.Append("'").Append(escapeSql(strArr[i])).Append("',");
                        sbSql.Append(strArrSQL[1]).Append(")");
                        sqlArr.Add(sbSql.ToString());
                    }
                }

                //4.菜单与功能范围            
                string[] strArrSQL1 = SessionExt.GetSysFieldSQL("PUR_R2");
                // The PUR_R2 rows are cleared before the menus are re-inserted. If OPER parsing
                // fails inside the try below, the whole update fails and nothing is executed.
                sSql = "DELETE FROM PUR_R2 WHERE PUR_R2_10=" + sRoleId;
                sqlArr.Add(sSql);
                try
                {
                    // RoleXML is parsed again here. PURVIEW and OPER must both exist, or a
                    // NullReferenceException is raised and rethrown.
                    XElement purXML = XElement.Parse(msRole.RoleXML);

                    IEnumerable<XElement> elements =
                        from ele in purXML.Element("PURVIEW").Element("OPER").Elements("MENU")
                        select ele;

                    foreach (XElement element in elements)
                    {
                        sbSql = new StringBuilder();
                        sbSql.Append("INSERT INTO PUR_R2 (PUR_R2_10,PUR_R2_20,PUR_R2_30,PUR_R2_40,PUR_R2_50,");
                        sbSql.Append(strArrSQL1[0]).Append(" )");
                        sbSql.Append(" VALUES (  ");
                        sbSql.Append("'").Append(sRoleId).Append("',");
                        sbSql.Append("'").Append(escapeSql(element.Element("MENUID").Value)).Append("',");
                        string sDataRangeSign = element.Element("DATARANGESIGN").Value;
                        //sign=0,代表无数据范围限制
                        if (sDataRangeSign == "0")
                        {
                            sbSql.Append("'','','',");
                        }
                        else
                        {
                            // These are the same column rules as AddNew: PUR_R2_30 receives the
                            // range type, and PUR_R2_40/PUR_R2_50 are filled only for type "5".
                            sbSql.Append("'").Append(escapeSql(element.Element("DATARANGETYPE").Value)).Append("',");
                            //type=5为自定义范围，若是其它范围，则无关范围ID
                            if (element.Element("DATARANGETYPE").Value == "5")
                            {
                                sbSql.Append("'").Append(escapeSql(element.Element("CUSTOM").Element("TYPE").Value)).Append("',");
                                sbSql.Append("'").Append(escapeSql(element.Element("CUSTOM").Element("RANGEID").Value)).Append("',");
                            }
                            else
                            {
                                sbSql.Append("'','',");
                            }
                        }

                        sbSql.Append(strArrSQL1[1]).Append(")");
                        sqlArr.Add(sbSql.ToString());
                    }
                }
                catch { throw; }

                //5。如果是权限角色修改权限菜单追加权限菜单ID如果是权限角色并且有勾选权限菜单，默认追加权限菜单
                if (!string.IsNullOrEmpty(strMod))
                {
                    // The purview menu row is re-added with three empty scope columns. When read
                    // back by GetRoleXMLById, it appears with DATARANGESIGN "0".
                    string sPurMenuId = new MenuBLL().GetPurviewMenuId();
                    sbSql = new StringBuilder();
                    sbSql.Append("INSERT INTO PUR_R2 (PUR_R2_10,PUR_R2_20,PUR_R2_30,PUR_R2_40,PUR_R2_50,");
                    sbSql.Append(strArrSQL1[0]).Append(" )");
                    sbSql.Append(" VALUES (  ");
                    sbSql.Append("'").Append(sRoleId).Append("',");
                    sbSql.Append("'").Append(sPurMenuId).Append("',");
                    sbSql.Append("'','','',");
                    sbSql.Append(strArrSQL1[1]).Append(")");
                    sqlArr.Add(sbSql.ToString());
                }

                // Nothing runs until this single call. Every DELETE and INSERT queued above is
                // passed at once, in list order.
                int nResult = DataAccessor.ExecuteNonQuery(sqlArr);
                if (nResult > 0)
                {
                    msResult.resultBool = true;
                    msResult.resultMsg = "更新成功！";
                    msResult.resultNum = "1";
                }
                else
                {
                    msResult.resultMsg = "更新失败！";
                    msResult.resultNum = "-1";
                }
            }
            catch (Exception ex)
            {
                msResult.resultMsg = ex.Message;
                msResult.resultNum = "-990";
            }

            return msResult;
        }

        /// <summary>
        /// 删除业务角色
        /// </summary>
        public MsResult Delete(MsRole msRole)
        {
            // resultBool stays false unless the delete reports a positive count.
            MsResult msResult = new MsResult();
            msResult.resultBool = false;

            // A missing RoleId returns "-999" before any database work.
            if (string.IsNullOrEmpty(msRole.RoleId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            try
            {
                // The id is parsed inside the try, so a non-numeric RoleId is returned as "-990"
                // with the parse message.
                string sRoleId = toSqlNumber(msRole.RoleId);
                // The role's PUR_A1, PUR_R2 and PUR_R3 rows are removed (the next role takes the same
                // id). A positive total across the statements counts as success.
                int nResult = DataAccessor.ExecuteNonQuery(new List<string>() {
                                        " DELETE FROM PUR_A1 WHERE PUR_A1_10="+sRoleId+" ",
                                        " DELETE FROM PUR_R2 WHERE PUR_R2_10="+sRoleId+" ",
                                        " DELETE FROM PUR_R3 WHERE PUR_R3_10="+sRoleId+" "});
                // A positive result yields resultNum "1". Otherwise "-1" is returned.
                if (nResult > 0)
                {
                    msResult.resultBool = true;
                    msResult.resultMsg = "删除成功！";
                    msResult.resultNum = "1";
                }
                else
                {
                    msResult.resultMsg = "删除失败！";
                    msResult.resultNum = "-1";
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
        /// 获取某组织下某类型的角色集
        /// </summary>
        /// <param name="sOrganId">组织ID</param>
        /// <param name="sRoleType">角色类型</param>
        /// <param name="sCurUserId">当前操作员ID</param>
        public string GetRoles(string sOrganId, string sRoleType, string sCurUserId)
        {
            // Output shape: <ROLES><ROLE EDIT="0|1"><ROLEID/><ROLENAME/></ROLE>...</ROLES>. With
            // no matching rows the result is just "<ROLES></ROLES>".
            StringBuilder sbRes = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();

            // This lists roles of the organisation in PUR_A1_9990 whose PUR_A1_70 is '0' and whose
            // PUR_A1_60 equals the requested type.
            sbSql.Append(" SELECT PUR_A1_10 AS ROLEID,PUR_A1_20 AS ROLENAME,PUR_A1_9994 AS CREATEUSER FROM PUR_A1 WHERE PUR_A1_9990=").Append(toSqlNumber(sOrganId));
            sbSql.Append(" AND PUR_A1_70='0' ");
            sbSql.Append(" AND PUR_A1_60='").Append(escapeSql(sRoleType)).Append("'");


            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                string sEdit = string.Empty;
                sbRes.Append("<ROLES>");
                while (dr.Read())
                {
                    // For role type "0", EDIT is "0" only when the creator column equals
                    // sCurUserId and "1" otherwise. For any other type, EDIT is always "0". For
                    // example, a type-"0" role created by user 8 and read by user 9 gets EDIT="1".
                    if (sRoleType == "0")
                    {
                        if (dr["CREATEUSER"].ToString() == sCurUserId)
                            sEdit = "0";
                        else
                            sEdit = "1";
                    }
                    else
                    {
                        sEdit = "0";
                    }

                    sbRes.Append("<ROLE EDIT=\"").Append(sEdit).Append("\">");
                    sbRes.Append("<ROLEID>").Append(dr["ROLEID"].ToString()).Append("</ROLEID>");
                    // The name is wrapped in CDATA so characters such as < or & in a role name do
                    // not break the XML.
                    sbRes.Append("<ROLENAME><![CDATA[").Append(dr["ROLENAME"].ToString()).Append("]]></ROLENAME>");
                    sbRes.Append("</ROLE>");
                }
                sbRes.Append("</ROLES>");
            }

            return sbRes.ToString();
        }

        /// <summary>
        /// 检查是否重名
        /// </summary>
        public bool CheckRoleNameExist(string sRoleName, string sRoleId, string sOrganId)
        {
            // The result depends only on the last row read. With no same-named role it is false.
            // With one match it is true unless that row's id equals sRoleId, so an edited role
            // keeping its own name is not reported as a duplicate.
            bool bExist = false;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT PUR_A1_10 AS ROLEID FROM PUR_A1 WHERE PUR_A1_20='");
            // The search is restricted to one organisation. A name used in another organisation
            // does not count.
            sbSql.Append(escapeSql(sRoleName)).Append("' AND PUR_A1_9990=").Append(toSqlNumber(sOrganId));
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    // This is a plain string comparison with the id as the database returns it, so
                    // sRoleId must be written the same way, e.g. "7", not "07".
                    if (dr["ROLEID"].ToString() == sRoleId)
                    {
                        bExist = false;
                    }
                    else
                    {
                        bExist = true;
                    }
                }
            }

            return bExist;
        }

        /// <summary>
        /// 根据权限角色ID集得到相应的菜单Id串（","隔开）
        /// </summary>
        /// <param name="roleIdStr"></param>
        /// <param name="sUserType"></param>
        public string GetOperMenusByRoleIds(string roleIdStr, string sUserType)
        {
            // Combines the menu ids of the given roles with the common menus. For example, role
            // menus "3,5" and common menus "9" give "3,5,9". Duplicates are not removed, and if
            // both parts are empty the result is "".
            string roleMenu = string.Empty;
            string sCommonMenu = string.Empty;
            string sResult = string.Empty;
            //获取业务角色
            if (!string.IsNullOrEmpty(roleIdStr))
            {
                // roleIdStr is a comma list of numeric ids. Any non-numeric or empty entry makes
                // toSqlNumberList throw.
                roleMenu = this.getPurMenuByRoleId(roleIdStr);
            }
            //获取公共菜单、admin,专业版独有
            if (sUserType == "0")
            {
                // Common menus are only added when sUserType is "0".
                sCommonMenu = this.getCommonMenu();
            }
            if (string.IsNullOrEmpty(roleMenu))
            {
                sResult = sCommonMenu;
            }
            else
            {
                if (string.IsNullOrEmpty(sCommonMenu))
                {
                    sResult = roleMenu;
                }
                else
                {
                    sResult = roleMenu + "," + sCommonMenu;
                }

            }
            return sResult;
        }

        /// <summary>
        /// 获取角色代码
        /// </summary>
        public string GetRoleXMLById(string sRoleId)
        {
            // Rejects a non-integer id with an exception before any query is built, and normalises
            // the value echoed into ROLEID.
            sRoleId = toSqlNumber(sRoleId);
            StringBuilder sbRes = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT PUR_A1_20 AS ROLENAME,PUR_A1_30 AS ROLEDESC,PUR_A1_40 AS USERRANGEID,PUR_A1_50 AS USERSIGN, ");
            sbSql.Append(" PUR_A1_60 AS ROLETYPE,PUR_A1_70 AS EFFECT,PUR_A1_9990 AS ORGANID,PUR_A1_9991 AS DEPTID,PUR_A1_9992 AS POSID,");
            sbSql.Append(" PUR_A1_9993 AS CLASSID,PUR_A1_9994 AS USERID,PUR_A1_9995 AS CREATETIME FROM PUR_A1 WHERE PUR_A1_10=");
            sbSql.Append(sRoleId);
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // If no PUR_A1 row matches, the ROLE element is still emitted with no field
                // children, and the PURVIEW part below is built as usual.
                sbRes.Append("<ROLE>");
                while (dr.Read())
                {
                    sbRes.Append("<ROLEID>").Append(sRoleId).Append("</ROLEID>");
                    sbRes.Append("<ROLENAME><![CDATA[").Append(dr["ROLENAME"].ToString()).Append("]]></ROLENAME>");
                    sbRes.Append("<ROLEDESC><![CDATA[").Append(dr["ROLEDESC"].ToString()).Append("]]></ROLEDESC>");
                    sbRes.Append("<USERSIGN>").Append(dr["USERSIGN"].ToString()).Append("</USERSIGN>");
                    string sEffectIds = "";
                    // USERRANGEID is returned after passing through FilterEffectIds with the
                    // stored USERSIGN, not as the raw column. The range names are then looked up
                    // from that filtered list and joined with newlines.
                    sEffectIds = SysRightInterface.FilterEffectIds(dr["USERSIGN"].ToString(), dr["USERRANGEID"].ToString());

                    sbRes.Append("<USERRANGEID>").Append(sEffectIds).Append("</USERRANGEID>");
                    sbRes.Append("<USERRANGENAME><![CDATA[").Append(SysRightInterface.GetRangeNamesByType(dr["USERSIGN"].ToString(), sEffectIds, "\n")).Append("]]></USERRANGENAME>");
                    sbRes.Append("<ROLETYPE>").Append(dr["ROLETYPE"].ToString()).Append("</ROLETYPE>");
                    sbRes.Append("<EFFECT>").Append(dr["EFFECT"].ToString()).Append("</EFFECT>");
                    sbRes.Append("<ORGANID>").Append(dr["ORGANID"].ToString()).Append("</ORGANID>");
                    sbRes.Append("<DEPTID>").Append(dr["DEPTID"].ToString()).Append("</DEPTID>");
                    sbRes.Append("<POSID>").Append(dr["POSID"].ToString()).Append("</POSID>");
                    sbRes.Append("<CLASSID>").Append(dr["CLASSID"].ToString()).Append("</CLASSID>");
                    sbRes.Append("<USERID>").Append(dr["USERID"].ToString()).Append("</USERID>");
                    sbRes.Append("<CREATETIME>").Append(dr["CREATETIME"].ToString()).Append("</CREATETIME>");
                }
            }
            //3。主管角色
            string sModString = string.Empty;
            sbRes.Append("<PURVIEW>");
            sbSql = new StringBuilder();
            sbSql.Append("SELECT PUR_R3_20 AS MENUID FROM PUR_R3 WHERE PUR_R3_10=").Append(sRoleId);
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    // Collects PUR_R3 values into a comma list, e.g. rows '12' and '15' give
                    // "12,15", matching the MOD format AddNew and Update split on.
                    sModString += dr["MENUID"].ToString() + ",";
                }
                sModString = sModString.TrimEnd(',').TrimStart(',');
            }
            sbRes.Append("<MOD>").Append(sModString).Append("</MOD>");

            //菜单与功能范围
            sbRes.Append("<OPER>");
            sbSql = new StringBuilder();
            sbSql.Append(" SELECT PUR_R2_20 AS MENUID,PUR_R2_30 AS DATARANGETYPE,PUR_R2_40 AS TYPE,PUR_R2_50 AS RANGEID ");
            sbSql.Append(" FROM PUR_R2 WHERE PUR_R2_10=").Append(sRoleId);
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                string sType = string.Empty;
                while (dr.Read())
                {
                    sbRes.Append("<MENU>");
                    sbRes.Append("<MENUID>").Append(dr["MENUID"].ToString()).Append("</MENUID>");
                    // DATARANGESIGN is rebuilt from the stored type: an empty PUR_R2_30 gives "0"
                    // and any value gives "1". This mirrors how AddNew and Update write the
                    // column.
                    sType = dr["DATARANGETYPE"].ToString();
                    if (string.IsNullOrEmpty(sType))
                        sType = "0";
                    else
                        sType = "1";
                    sbRes.Append("<DATARANGESIGN>").Append(sType).Append("</DATARANGESIGN>");
                    sbRes.Append("<DATARANGETYPE>").Append(dr["DATARANGETYPE"].ToString()).Append("</DATARANGETYPE>");
                    // CUSTOM/TYPE and RANGEID are emitted for every menu, empty when no custom
                    // range was stored. The range names are joined with spaces.
                    sbRes.Append("<CUSTOM><TYPE>").Append(dr["Type"].ToString()).Append("</TYPE>");
                    sbRes.Append("<RANGEID>").Append(dr["RANGEID"].ToString()).Append("</RANGEID>");
                    sbRes.Append("<RANGENAME>");
                    sbRes.Append(SysRightInterface.GetRangeNamesByType(dr["Type"].ToString(), dr["RANGEID"].ToString(), " "));
                    sbRes.Append("</RANGENAME></CUSTOM></MENU>");
                }
            }
            // This closes the OPER, PURVIEW and ROLE elements opened above, in reverse order.
            sbRes.Append("</OPER></PURVIEW></ROLE>");
            return sbRes.ToString();
        }
        #endregion
        /// <summary>
        /// 由菜单获取Id
        /// </summary>
        /// <param name="menuXML"></param>
        private string GetMenuInfo(XElement menuXML)
        {
            // Returns the MENUID of the last MENU child, or "0" when there is none. A MENU without
            // MENUID yields an empty string.
            string sMenuId = "0";
            IEnumerable<XElement> elements =
                from name in menuXML.Elements("MENU")
                select name;

            foreach (XElement element in elements)
            {
                sMenuId = this.getElementValueByName(element, "MENUID");
            }
            return sMenuId;
        }

        /// <summary>
        /// 根据关键字获取XML中相应的节点值
        /// </summary>
        /// <param name="menuXML"></param>
        /// <param name="sElementName"></param>
        private string getElementValueByName(XElement menuXML, string sElementName)
        {
            // Returns the value of the first direct child with the given name, or an empty string
            // when none exists. A null menuXML throws.
            string sValue = string.Empty;
            IEnumerable<XElement> elements =
                from eTag in menuXML.Elements(sElementName)
                select eTag;

            if (null != elements)
            {
                foreach (XElement element in elements)
                {
                    sValue = element.Value;
                    break;
                }
            }
            return sValue;
        }

        /// <summary>
        /// 获取角色XML中的某项的值
        /// </summary>
        /// <param name="msRole"></param>
        /// <param name="sElementName"></param>
        private string getElementValueByName(MsRole msRole, string sElementName)
        {
            string strValue = "";
            // RoleXML is parsed on every call. Malformed XML throws here and surfaces in the
            // caller's catch.
            XElement strXEle = XElement.Parse(msRole.RoleXML);
            IEnumerable<XElement> elements =
                from eTag in strXEle.Elements(sElementName)
                select eTag;

            if (null != elements)
            {
                foreach (XElement element in elements)
                {
                    strValue = element.Value;
                    break;
                }
            }

            return strValue;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string escapeSql(string sValue)
        {
            // Doubles each single quote so the value fits inside a quoted SQL literal. For
            // example, O'Neil becomes O''Neil. Null is returned unchanged.
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 将数字ID转换为SQL中的整数文本
        /// </summary>
        private static string toSqlNumber(string sValue)
        {
            // Trims, parses as a 64-bit integer with an optional sign, and re-formats, so only an
            // integer literal reaches the SQL. For example, " 0042 " becomes "42". Text, decimals
            // or out-of-range values throw FormatException or OverflowException, and a null input
            // throws as well.
            return long.Parse(sValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 将逗号分隔的数字ID串转换为SQL中的整数列表
        /// </summary>
        private static string toSqlNumberList(string sValues)
        {
            // Each element is normalised separately. For example, "3, 07" becomes "3,7". An empty
            // element, as in "3," or an empty input, fails to parse and throws.
            string[] arr = sValues.Split(',');
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = toSqlNumber(arr[i]);
            }
            return string.Join(",", arr);
        }

        /// <summary>
        /// 获取权限角色菜单ID
        /// </summary>
        /// <param name="roleIds"></param>
        private string getPurMenuByRoleId(string roleIds)
        {
            string sMenuId = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            // Reads the menu ids of every listed role in one query. A menu shared by two roles
            // appears twice in the result.
            sbSql.Append(" SELECT PUR_R2_20 AS MENUID FROM PUR_R2 WHERE PUR_R2_10 IN (").Append(toSqlNumberList(roleIds)).Append(")");

            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    sMenuId += dr["MENUID"].ToString() + ",";
                }
                // Only trailing commas are trimmed. With no rows the result is an empty string.
                sMenuId = sMenuId.TrimEnd(',');
            }

            return sMenuId;
        }

        /// <summary>
        /// 获取公共菜单
        /// </summary>
        private string getCommonMenu()
        {
            string sMenuId = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT PUR_B1_10 AS MENUID FROM PUR_B1 ");
            // Common menus are the PUR_B1 rows matching all five fixed flag values in this filter.
            sbSql.Append(" WHERE PUR_B1_50='0' AND PUR_B1_60='0' AND PUR_B1_80='0' AND PUR_B1_90='1' AND PUR_B1_100='0'");
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    sMenuId += dr["MENUID"].ToString() + ",";
                }
                sMenuId = sMenuId.TrimEnd(',');
            }

            return sMenuId;
        }
        /// <summary>
        /// 角色复制
        /// </summary>
        /// <param name="roleId"></param>
        public string CopyAddRole(string roleId)
        {
            // The source id is normalised first because it is concatenated into all five
            // statements below.
            roleId = toSqlNumber(roleId);
            int nMaxId;
            // The new role id keys every copied row.
            nMaxId = DataUtils.GetMaxId("pur_a1", "pur_a1_10");
            // Copies the PUR_A1 row under the new id, appending '1' to the name. For example, role
            // "Sales" is copied as "Sales1".
            string strSql = @"INSERT INTO [PUR_A1]
           ([PUR_A1_10]
           ,[PUR_A1_20]
           ,[PUR_A1_30]
           ,[PUR_A1_40]
           ,[PUR_A1_50]
           ,[PUR_A1_60]
           ,[PUR_A1_70]
           ,[PUR_A1_80]
           ,[PUR_A1_90]
           ,[PUR_A1_100]
           ,[PUR_A1_110]
           ,[PUR_A1_120]
           ,[PUR_A1_9990]
           ,[PUR_A1_9991]
           ,[PUR_A1_9992]
           ,[PUR_A1_9993]
           ,[PUR_A1_9994]
           ,[PUR_A1_9995])
      select "
        + nMaxId + @" as [PUR_A1_10]
           , ([PUR_A1_20]+'1') as [PUR_A1_20]
           ,[PUR_A1_30]
           ,[PUR_A1_40]
           ,[PUR_A1_50]
           ,[PUR_A1_60]
           ,[PUR_A1_70]
           ,[PUR_A1_80]
           ,[PUR_A1_90]
           ,[PUR_A1_100]
           ,[PUR_A1_110]
           ,[PUR_A1_120]
           ,[PUR_A1_9990]
           ,[PUR_A1_9991]
           ,[PUR_A1_9992]
           ,[PUR_A1_9993]
           ,[PUR_A1_9994]
           ,[PUR_A1_9995]
           from [PUR_A1] where [PUR_A1_10]=" + roleId + ";";

            // ORG_C4 and ORG_C3 rows keyed by the source id in their _10 column are copied under
            // the new id with every other column unchanged.
            strSql = strSql + @" INSERT INTO [ORG_C4]
           ([ORG_C4_10]
           ,[ORG_C4_20]
           ,[ORG_C4_30]
           ,[ORG_C4_40]
           ,[ORG_C4_50]
           ,[ORG_C4_60]
           ,[ORG_C4_70]
           ,[ORG_C4_80]
           ,[ORG_C4_90])
     select " + nMaxId + @" as [ORG_C4_10],[ORG_C4_20]
           ,[ORG_C4_30]
           ,[ORG_C4_40]
           ,[ORG_C4_50]
           ,[ORG_C4_60]
           ,[ORG_C4_70]
           ,[ORG_C4_80]
           ,[ORG_C4_90]
           from [ORG_C4] where [ORG_C4_10]=" + roleId + ";";

            strSql = strSql + @" INSERT INTO [ORG_C3]
           ([ORG_C3_10]
           ,[ORG_C3_20]
           ,[ORG_C3_30]
           ,[ORG_C3_40]
           ,[ORG_C3_50]
           ,[ORG_C3_60]
           ,[ORG_C3_70]
           ,[ORG_C3_80]
           ,[ORG_C3_90])
    select " + nMaxId + @" as [ORG_C3_10],[ORG_C3_20]
           ,[ORG_C3_30]
           ,[ORG_C3_40]
           ,[ORG_C3_50]
           ,[ORG_C3_60]
           ,[ORG_C3_70]
           ,[ORG_C3_80]
           ,[ORG_C3_90]
           from [ORG_C3] where [ORG_C3_10]=" + roleId + ";";

            // The role's menu rows are copied as is, including their data-range scope columns.
            strSql = strSql + @"  INSERT INTO [PUR_R2]
           ([PUR_R2_10]
           ,[PUR_R2_20]
           ,[PUR_R2_30]
           ,[PUR_R2_40]
           ,[PUR_R2_50]
           ,[PUR_R2_60]
           ,[PUR_R2_70]
           ,[PUR_R2_80]
           ,[PUR_R2_90]
           ,[PUR_R2_100]
           ,[PUR_R2_9990]
           ,[PUR_R2_9991]
           ,[PUR_R2_9992]
           ,[PUR_R2_9993]
           ,[PUR_R2_9994]
           ,[PUR_R2_9995])
     select " + nMaxId + @" as [PUR_R2_10]
           ,[PUR_R2_20]
           ,[PUR_R2_30]
           ,[PUR_R2_40]
           ,[PUR_R2_50]
           ,[PUR_R2_60]
           ,[PUR_R2_70]
           ,[PUR_R2_80]
           ,[PUR_R2_90]
           ,[PUR_R2_100]
           ,[PUR_R2_9990]
           ,[PUR_R2_9991]
           ,[PUR_R2_9992]
           ,[PUR_R2_9993]
           ,[PUR_R2_9994]
           ,[PUR_R2_9995]
           from [PUR_R2] where [PUR_R2_10]=" + roleId + ";";

            // The MOD rows are copied last. The five statements are joined with semicolons into
            // one batch.
            strSql = strSql + @"  INSERT INTO [PUR_R3]
           ([PUR_R3_10]
           ,[PUR_R3_20]
           ,[PUR_R3_30]
           ,[PUR_R3_40]
           ,[PUR_R3_50]
           ,[PUR_R3_60]
           ,[PUR_R3_70]
           ,[PUR_R3_9990]
           ,[PUR_R3_9991]
           ,[PUR_R3_9992]
           ,[PUR_R3_9993]
           ,[PUR_R3_9994]
           ,[PUR_R3_9995]
           )
    select " + nMaxId + @" as [PUR_R3_10]
		   , [PUR_R3_20]
           ,[PUR_R3_30]
           ,[PUR_R3_40]
           ,[PUR_R3_50]
           ,[PUR_R3_60]
           ,[PUR_R3_70]
           ,[PUR_R3_9990]
           ,[PUR_R3_9991]
           ,[PUR_R3_9992]
           ,[PUR_R3_9993]
           ,[PUR_R3_9994]
           ,[PUR_R3_9995]
           from [PUR_R3] where [PUR_R3_10]=" + roleId;

            // The whole batch runs in one ExecuteNonQuery call. Any positive count gives "true"
            // and otherwise "false" is returned, as strings rather than an MsResult.
            int result = DataAccessor.ExecuteNonQuery(strSql);
            if (result > 0)
            {
                return "true";
            }
            else
                return "false";
        }
    }
}
