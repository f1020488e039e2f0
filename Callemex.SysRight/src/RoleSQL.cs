/*
 * Stores, edits, deletes, copies and reads back role definitions and their permission rows using
 * SQL text built by string concatenation. AddNew and Update take the role as XML in
 * msRole.RoleXML: the top-level fields come from getElementValueByName, and the PURVIEW part
 * supplies a comma-separated MOD list and OPER/MENU entries. The resulting statements are queued
 * in a list and passed to DataAccessor.ExecuteNonQuery in one call, and the outcome is reported
 * through MsResult codes. GetRoleXMLById emits XML in the same ROLE/PURVIEW/MOD/OPER shape that
 * AddNew and Update parse. Every table touched is keyed by the role id in its first column, and
 * text values pass through escapeSql before being placed between single quotes.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;

using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.SysRight
{
    /// <summary>
    /// The class has no fields, so instances carry no state between calls. Each public method runs
    /// its own reader or its own ExecuteNonQuery call.
    /// </summary>
    public class RoleSQL : IRole
    {
        #region 接口实现
        /// <summary>
        /// 增加角色，及其权限设置
        /// </summary>
        /// <param name="msRole"></param>
        /// <returns></returns>
        public MsResult AddNew(MsRole msRole)
        {
            // A successful save puts the new role id into resultNum. Failure gives "-1" when the
            // execution result is not positive, or "-990" with the exception message. Unlike
            // Update and Delete, this method never sets resultBool, so callers read success from
            // resultNum.
            MsResult rMessage = new MsResult();

            try
            {
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

                List<string> listsql = new List<string>();
                StringBuilder strsql = new StringBuilder();
                int roleId;               
                // The id is fetched before any statement is built. The same value becomes the key
                // of the PUR_A1 row and of every PUR_R3, PUR_R2 and ORG_C4 row queued below.
                roleId =roleId = DataUtils.GetMaxId("PUR_A1", "PUR_A1_10");

                // Element 0 is appended after the fixed column list and element 1 after the fixed
                // values. The two must be appended at matching positions so that the extra columns
                // and their values line up.
                string[] sysFieldA1 = SessionExt.GetSysFieldSQL("PUR_A1");

                //角色信息
                strsql.Append("INSERT INTO PUR_A1 (PUR_A1_10,PUR_A1_20,PUR_A1_30,PUR_A1_40,PUR_A1_50,PUR_A1_60,PUR_A1_70,PUR_A1_80,");
                strsql.Append(sysFieldA1[0] + " )");
                strsql.Append(" VALUES (  ");                
                strsql.Append("'" + roleId.ToString() + "',");
                strsql.Append("'" + escapeSql(getElementValueByName(msRole, "ROLENAME")) + "',");
                strsql.Append("'" + escapeSql(getElementValueByName(msRole, "ROLEDESC")) + "',");
                strsql.Append("'" + escapeSql(getElementValueByName(msRole, "USERRANGEID")) + "',");
                strsql.Append("'" + escapeSql(getElementValueByName(msRole, "USERSIGN")) + "',");
                strsql.Append("'" + escapeSql(getElementValueByName(msRole, "ROLETYPE")) + "',");
                // PUR_A1_70 is written as '0' because GetRoles lists only rows with PUR_A1_70=0. A
                // role saved here therefore shows up in that list.
                strsql.Append("'0',");
                // PUR_A1_80 is the column GetRoles sorts by, and GetRoleXMLById returns it as
                // DATARIGHTNUM.
                strsql.Append("'" + escapeSql(Convert.ToString(msRole.dataRightNum)) + "',");
                strsql.Append( sysFieldA1[1] + ")");

                // The role row is queued first, so it comes before all of its child rows in the
                // list.
                listsql.Add(strsql.ToString());

                //module info
                string sPurview = getElementValueByName(msRole, "PURVIEW");
                // If the XML has no PURVIEW child, purview is null and the next call throws a
                // NullReferenceException. The outer catch turns that into "-990", and nothing is
                // executed.
                XElement purview = XElement.Parse(msRole.RoleXML).Element("PURVIEW");

                // MOD is split on commas without trimming. For example, "3,7" queues two PUR_R3
                // rows, (id,'3') and (id,'7'), while "3, 7" stores the second item as " 7".
                string sModId = getElementValueByName(purview, "MOD");
                if (!string.IsNullOrEmpty(sModId))
                {
                    string[] sysFieldR3 = SessionExt.GetSysFieldSQL("PUR_R3");
                    string[] sMenus = sModId.Split(',');
                    for (int i = 0; i < sMenus.Length; i++)
                    {
                        strsql = new StringBuilder();
                        strsql.Append("INSERT INTO PUR_R3(PUR_R3_10,PUR_R3_20,");
                        strsql.Append(sysFieldR3[0] + " )");
                        strsql.Append(" VALUES (  ");
                        strsql.Append("'" + roleId + "',");
                        strsql.Append("'" + escapeSql(sMenus[i]) + "',");
                        strsql.Append(sysFieldR3[1] + ")");
                        listsql.Add(strsql.ToString());
                    }
                }
                //menu info
                string[] sysFieldR2 = SessionExt.GetSysFieldSQL("PUR_R2");

                // An exception in this block is discarded by the empty catch. MENU rows queued
                // before the failing element stay in the list, later ones are not added, and the
                // save continues. A missing OPER element therefore yields no OPER-based PUR_R2
                // rows. Update rethrows in the same situation.
                try
                {
                    //operate
                    XElement purXML = XElement.Parse(msRole.RoleXML);
                    // Each MENU needs MENUID and DATARANGESIGN. DATARANGETYPE is needed when the
                    // sign is not "0", and CUSTOM/TYPE and CUSTOM/RANGEID when the type is "5". A
                    // missing element throws when .Value is read.
                    IEnumerable<XElement> kidsMods = purXML.Element("PURVIEW").Element("OPER").Elements("MENU");
                    foreach (XElement eModule in kidsMods)
                    {
                        strsql = new StringBuilder();
                        strsql.Append("INSERT INTO PUR_R2 (PUR_R2_10,PUR_R2_20,PUR_R2_30,PUR_R2_40,PUR_R2_50,");
                        strsql.Append(sysFieldR2[0] + " )");
                        strsql.Append(" VALUES (  ");
                        strsql.Append("'" + roleId + "',");
                        strsql.Append("'" + escapeSql(eModule.Element("MENUID").Value) + "',");
                        string sDataRangeSign = eModule.Element("DATARANGESIGN").Value;
                        // Only the exact string "0" writes three empty range columns. Any other
                        // sign, including an empty one, takes the else branch. For example, sign
                        // "1" with type "5", CUSTOM TYPE "t" and RANGEID "r" produces
                        // ('id','menu','5','t','r', …).
                        if (sDataRangeSign == "0")
                        {
                            strsql.Append("'','','',");
                        }
                        else
                        {
                            // The range type is stored in PUR_R2_30. GetRoleXMLById turns any
                            // non-empty PUR_R2_30 back into sign "1".
                            strsql.Append("'" + escapeSql(eModule.Element("DATARANGETYPE").Value) + "',");
                            // Only type "5" carries the CUSTOM values into PUR_R2_40 and
                            // PUR_R2_50. Every other type leaves both columns as empty strings.
                            if (eModule.Element("DATARANGETYPE").Value == "5")
                            {
                                strsql.Append("'" + escapeSql(eModule.Element("CUSTOM").Element("TYPE").Value) + "',");
                                strsql.Append("'" + escapeSql(eModule.Element("CUSTOM").Element("RANGEID").Value) + "',");
                            }
                            else
                            {
                                strsql.Append("'','',");
                            }
                        }
                        strsql.Append(sysFieldR2[1] + ")");
                        listsql.Add(strsql.ToString());
                    }
                }
                catch
                {

                }

                // When any module was given, one more PUR_R2 row is added for the menu id returned
                // by MenuBLL().GetPurviewMenuId(), with null range columns. GetRoleXMLById reads
                // the nulls back as empty strings, so this menu appears with DATARANGESIGN 0.
                if (!string.IsNullOrEmpty(sModId))
                {
                    string sPurMenu = new MenuBLL().GetPurviewMenuId();
                    strsql = new StringBuilder();
                    strsql.Append("INSERT INTO PUR_R2 (PUR_R2_10,PUR_R2_20,PUR_R2_30,PUR_R2_40,PUR_R2_50,");
                    strsql.Append(sysFieldR2[0] + " )");
                    strsql.Append(" VALUES (  ");
                    strsql.Append("'" + roleId + "',");
                    strsql.Append("'" + sPurMenu + "',");
                    strsql.Append("null,null,null,");
                    strsql.Append(sysFieldR2[1] + ")");
                    listsql.Add(strsql.ToString());
                }

                //保存所有菜单的默认审核权限

                List<MsRightRelation> defaultMenu = new SystemRightBLL().GetAllMenuDefaultOperate();
                // A DELETE for (role, menu) is queued each time the menu id differs from the
                // previous entry, followed by an INSERT for every entry. For example, entries
                // m1,m1,m2 queue DELETE m1, INSERT, INSERT, DELETE m2, INSERT. Entries for one
                // menu must be adjacent: a menu id that reappears after another one gets a second
                // DELETE queued after its earlier INSERT.
                if (defaultMenu != null)
                {
                    string sMenuId = string.Empty;
                    foreach (MsRightRelation mRight in defaultMenu)
                    {
                        // sMenuId starts empty, so the first entry gets a DELETE unless its menu
                        // id is itself empty.
                        if (sMenuId != mRight.menuId)
                        {
                            strsql = new StringBuilder();
                            strsql.Append("DELETE FROM ORG_C4 WHERE ORG_C4_10=" + roleId);
                            strsql.Append(" AND ORG_C4_20='" + escapeSql(mRight.menuId) + "'");
                            listsql.Add(strsql.ToString());
                        }
                        strsql = new StringBuilder();
                        strsql.Append("INSERT INTO ORG_C4(ORG_C4_10,ORG_C4_20,ORG_C4_30,ORG_C4_40) ");
                        strsql.Append(" VALUES (");
                        strsql.Append("'" + roleId.ToString() + "',");
                        strsql.Append("'" + escapeSql(mRight.menuId) + "',");
                        strsql.Append("'" + escapeSql(Convert.ToString(mRight.operateId)) + "',");
                        strsql.Append("'" + escapeSql(Convert.ToString(mRight.operateStatus)) + "')");
                        listsql.Add(strsql.ToString());

                        sMenuId = mRight.menuId;

                    }
                }
                // Every queued statement goes to a single ExecuteNonQuery call, and its returned
                // number alone decides success or failure.
                int result = DataAccessor.ExecuteNonQuery(listsql);
                if (result > 0)
                {
                    rMessage.resultNum = roleId.ToString();
                    rMessage.resultMsg = "保存成功！";
                }
                else
                {
                    rMessage.resultNum = "-1";
                    rMessage.resultMsg = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                // This catch covers XML parse errors, a missing PURVIEW element and database
                // errors. In each case the message is returned and no id is reported.
                rMessage.resultNum = "-990";
                rMessage.resultMsg = ex.Message;
                return rMessage;
            }
            return rMessage;
        }
        /// <summary>
        /// 修改角色及其菜单权限
        /// </summary>
        /// <param name="msRole"></param>
        /// <returns></returns>
        public MsResult Update(MsRole msRole)
        {
            // resultBool stays false except on success. resultNum is "1" on success, "-999" for
            // missing XML, "-1" for a non-positive result and "-990" for an exception.
            MsResult rMessage = new MsResult();
            rMessage.resultBool = false;
            try
            {
                //msg is null
                if (string.IsNullOrEmpty(msRole.RoleXML))
                {
                    rMessage.resultNum = "-999";
                    rMessage.resultMsg = "操作失败:缺少必要参数!";
                    return rMessage;
                }

                List<string> listsql = new List<string>();
                StringBuilder strsql = new StringBuilder();
                string sSql = string.Empty;

                // The role id comes from the ROLEID element of the XML, not from msRole.RoleId as
                // in Delete. An absent ROLEID yields an empty string, which is still used in every
                // WHERE clause and insert below.
                string sRoleId = escapeSql(getElementValueByName(msRole, "ROLEID"));

                strsql.Append("UPDATE PUR_A1 SET ");
                strsql.Append("PUR_A1_20='" + escapeSql(getElementValueByName(msRole, "ROLENAME")) + "',");
                strsql.Append("PUR_A1_30='" + escapeSql(getElementValueByName(msRole, "ROLEDESC")) + "',");
                strsql.Append("PUR_A1_40='" + escapeSql(getElementValueByName(msRole, "USERRANGEID")) + "',");
                strsql.Append("PUR_A1_50='" + escapeSql(getElementValueByName(msRole, "USERSIGN")) + "',");
                strsql.Append("PUR_A1_60='" + escapeSql(getElementValueByName(msRole, "ROLETYPE")) + "',");
                // PUR_A1_70 is reset to '0' on every update, which keeps the role visible to
                // GetRoles.
                strsql.Append("PUR_A1_70='0', ");
                strsql.Append("PUR_A1_80='" + escapeSql(Convert.ToString(msRole.dataRightNum)) + "' ");
                strsql.Append(" WHERE PUR_A1_10='" + sRoleId + "'");

                listsql.Add(strsql.ToString());

                //角色模块
                string sPurview = getElementValueByName(msRole, "PURVIEW");
                XElement purView = XElement.Parse(msRole.RoleXML).Element("PURVIEW");
                string sModId = getElementValueByName(purView, "MOD");

                // PUR_R3 rows are replaced as a whole: all rows for the role are deleted and then
                // rebuilt from MOD. An empty MOD leaves the role with no PUR_R3 rows.
                sSql = "DELETE FROM PUR_R3 WHERE PUR_R3_10='" + sRoleId + "'";
                listsql.Add(sSql);

                if (!string.IsNullOrEmpty(sModId))
                {
                    string[] sysFieldR3 = SessionExt.GetSysFieldSQL("PUR_R3");
                    string[] sMenus = sModId.Split(',');
                    for (int i = 0; i < sMenus.Length; i++)
                    {
                        strsql = new StringBuilder();
                        strsql.Append("INSERT INTO PUR_R3(PUR_R3_10,PUR_R3_20,");
                        strsql.Append(sysFieldR3[0] + " )");
                        strsql.Append(" VALUES (  ");
                        strsql.Append("'" + sRoleId + "',");
                        strsql.Append("'" + escapeSql(sMenus[i]) + "',");
                        strsql.Append(sysFieldR3[1] + ")");
                        listsql.Add(strsql.ToString());
                    }
                }

                //角色菜单
                string[] sysFieldR2 = SessionExt.GetSysFieldSQL("PUR_R2");
                try
                {
                    // The PUR_R2 DELETE is queued before the XML is parsed. A failure in the OPER
                    // part aborts the whole update, so nothing in the list is executed.
                    sSql = "DELETE FROM PUR_R2 WHERE PUR_R2_10='" + sRoleId + "'";
                    listsql.Add(sSql);

                    XElement purXML = XElement.Parse(msRole.RoleXML);
                    // Unlike AddNew, a missing OPER or a malformed MENU propagates through the
                    // rethrow. The method then reports "-990" without executing the list.
                    IEnumerable<XElement> kidsMods = purXML.Element("PURVIEW").Element("OPER").Elements("MENU");
                    foreach (XElement eModule in kidsMods)
                    {
                        strsql = new StringBuilder();
                        strsql.Append("INSERT INTO PUR_R2 (PUR_R2_10,PUR_R2_20,PUR_R2_30,PUR_R2_40,PUR_R2_50,");
                        strsql.Append(sysFieldR2[0] + " )");
                        strsql.Append(" VALUES (  ");
                        strsql.Append("'" + sRoleId + "',");
                        strsql.Append("'" + escapeSql(eModule.Element("MENUID").Value) + "',");
                        string sDataRangeSign = eModule.Element("DATARANGESIGN").Value;
                        // Uses the same column encoding as AddNew, so GetRoleXMLById returns what
                        // was saved here.
                        if (sDataRangeSign == "0")
                        {
                            strsql.Append("'','','',");
                        }
                        else
                        {
                            strsql.Append("'" + escapeSql(eModule.Element("DATARANGETYPE").Value) + "',");
                            if (eModule.Element("DATARANGETYPE").Value == "5")
                            {
                                strsql.Append("'" + escapeSql(eModule.Element("CUSTOM").Element("TYPE").Value) + "',");
                                strsql.Append("'" + escapeSql(eModule.Element("CUSTOM").Element("RANGEID").Value) + "',");
                            }
                            else
                            {
                                strsql.Append("'','',");
                            }
                        }
                        strsql.Append(sysFieldR2[1] + ")");
                        listsql.Add(strsql.ToString());
                    }
                }
                catch
                {
                    throw;
                }

                // The extra menu row here uses empty strings where AddNew writes nulls.
                // GetRoleXMLById treats both as empty, so the round trip gives DATARANGESIGN 0
                // either way.
                if (!string.IsNullOrEmpty(sModId))
                {
                    string sPurMenu = new MenuBLL().GetPurviewMenuId();
                    strsql = new StringBuilder();
                    strsql.Append("INSERT INTO PUR_R2 (PUR_R2_10,PUR_R2_20,PUR_R2_30,PUR_R2_40,PUR_R2_50,");
                    strsql.Append(sysFieldR2[0] + " )");
                    strsql.Append(" VALUES (  ");
                    strsql.Append("'" + sRoleId + "',");
                    strsql.Append("'" + sPurMenu + "',");
                    strsql.Append("'','','',");
                    strsql.Append(sysFieldR2[1] + ")");
                    listsql.Add(strsql.ToString());
                }

                // Update rewrites only PUR_A1, PUR_R3 and PUR_R2. ORG_C4 rows written by AddNew
                // are left as they are.
                int result = DataAccessor.ExecuteNonQuery(listsql);

                if (result > 0)
                {
                    rMessage.resultNum = "1";
                    rMessage.resultBool = true;
                    rMessage.resultMsg = "更新成功！";
                }
                else
                {
                    rMessage.resultNum = "-1";
                    rMessage.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                rMessage.resultNum = "-990";
                rMessage.resultMsg = ex.Message;
                return rMessage;
            }

            return rMessage;
        }

        /// <summary>
        /// 删除角色及其权限
        /// </summary>
        /// <param name="msRole"></param>
        /// <returns></returns>
        public MsResult Delete(MsRole msRole)
        {
            // Delete is keyed by msRole.RoleId and does not read RoleXML.
            MsResult rMessage = new MsResult();
            rMessage.resultBool = false;
            // A null or empty RoleId returns "-999" before any SQL is built. The check runs before
            // the try, so a null msRole throws to the caller.
            if (string.IsNullOrEmpty(msRole.RoleId))
            {
                rMessage.resultNum = "-999";
                rMessage.resultMsg = "操作失败:缺少必要参数!";
                return rMessage;
            }
            try
            {
                string sRoleId = escapeSql(msRole.RoleId);
                List<string> listsql = new List<string>();
                // All seven deletes run as one list. A positive result needs only one of them to
                // affect a row.
                listsql.Add(" DELETE FROM PUR_A1 WHERE PUR_A1_10='" + sRoleId + "' ");
                // These are the same seven tables that CopyAddRole copies, each matched on its
                // first column.
                listsql.Add(" DELETE FROM PUR_R2 WHERE PUR_R2_10='" + sRoleId + "' ");
                listsql.Add(" DELETE FROM PUR_R3 WHERE PUR_R3_10='" + sRoleId + "' ");
                listsql.Add(" DELETE FROM ORG_C3 WHERE ORG_C3_10='" + sRoleId + "' ");
                listsql.Add(" DELETE FROM ORG_C4 WHERE ORG_C4_10='" + sRoleId + "' ");
                listsql.Add(" DELETE FROM ORG_D3 WHERE ORG_D3_10='" + sRoleId + "' ");
                listsql.Add(" DELETE FROM ORG_D4 WHERE ORG_D4_10='" + sRoleId + "' ");
                int result = DataAccessor.ExecuteNonQuery(listsql);

                if (result > 0)
                {
                    rMessage.resultNum = "1";
                    rMessage.resultBool = true;
                    rMessage.resultMsg = "删除成功！";
                }
                else
                {
                    rMessage.resultNum = "-1";
                    rMessage.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                rMessage.resultNum = "-990";
                rMessage.resultMsg = ex.Message;
                return rMessage;
            }
            return rMessage;
        }

        /// <summary>
        /// 获取角色列表
        /// </summary>
        /// <param name="sOrganId">机构id</param>
        /// <param name="sRoleType">角色类型（系统级还是管理员级）</param>
        /// <param name="sCurUserId">当前登录用户id</param>
        /// <returns></returns>
        public string GetRoles(string sOrganId, string sRoleType, string sCurUserId)
        {
            // Returns <ROLES> with one <ROLE EDIT=".."> per row, holding ROLEID and a CDATA
            // ROLENAME. No matching rows gives "<ROLES></ROLES>".
            StringBuilder rStrBuilder = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            // Rows are filtered by the organisation column PUR_A1_9990, by PUR_A1_70=0 and by the
            // role type in PUR_A1_60, then sorted on PUR_A1_80.
            sbSql.Append(" SELECT PUR_A1_10 AS ROLEID,PUR_A1_20 AS ROLENAME,PUR_A1_9994 AS CREATEUSER FROM PUR_A1 WHERE PUR_A1_9990='" + escapeSql(sOrganId) + "'");
            sbSql.Append(" AND PUR_A1_70=0 " + " AND PUR_A1_60='" + escapeSql(sRoleType) + "'");
            sbSql.Append(" order by PUR_A1_80 asc");
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                string sEdit = string.Empty;
                rStrBuilder.Append("<ROLES>");
                while (dr.Read())
                {
                    // For role type "0", EDIT is "0" when the creator column PUR_A1_9994 equals
                    // sCurUserId and "1" otherwise. For example, creator "u1" with current user
                    // "u2" gives EDIT="1". Every other role type gives "0".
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
                    rStrBuilder.Append("<ROLE EDIT=\"" + sEdit + "\">");
                    rStrBuilder.Append("<ROLEID>" + dr["ROLEID"].ToString() + "</ROLEID>");
                    rStrBuilder.Append("<ROLENAME><![CDATA[" + dr["ROLENAME"].ToString() + "]]></ROLENAME>");
                    rStrBuilder.Append("</ROLE>");
                }
                rStrBuilder.Append("</ROLES>");
            }

            return rStrBuilder.ToString();
        }

        /// <summary>
        ///  检查角色是否重名
        /// </summary>
        /// <param name="sRoleName"></param>
        /// <param name="sRoleId"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public bool CheckRoleNameExist(string sRoleName, string sRoleId, string sOrganId)
        {
            // Returns true when a role with this name exists in the same organisation under a
            // different id. Pass the role's own id when editing so that its own row does not
            // count. Role type and PUR_A1_70 are not filtered here.
            bool bFlag = false;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT PUR_A1_10 AS ROLEID FROM PUR_A1 WHERE PUR_A1_20='");
            sbSql.Append(escapeSql(sRoleName) + "' AND PUR_A1_9990='" + escapeSql(sOrganId) + "'");
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // Each row overwrites bFlag, so the value returned is decided by the last row the
                // reader yields. For example, rows with ids 5 then 8 and sRoleId "8" return false;
                // rows 8 then 5 return true.
                while (dr.Read())
                {
                    if (dr["ROLEID"].ToString() == sRoleId)
                    {
                        bFlag = false;
                    }
                    else
                    {
                        bFlag = true;
                    }
                }
            }
            return bFlag;
        }

        /// <summary>
        /// 批量获取多个角色的菜单权限
        /// </summary>
        /// <param name="roleIdStr"></param>
        /// <returns></returns>
        public string GetOperMenusByRoleIds(string roleIdStr,string sUserType)
        {
            // Merges menu ids from PUR_R2 for the given roles with the common menus, which are
            // added only for user type "0". For example, role menus "1,2" and common "9" give
            // "1,2,9". Either part alone is returned as is, and both empty give "". Duplicates are
            // not removed.
            string defaultMenu = string.Empty;
            string commonMenu = string.Empty;
            string purMenu = string.Empty;

            // The role query runs only for a non-empty id list, which also keeps quoteSqlList from
            // receiving null.
            if (!string.IsNullOrEmpty(roleIdStr))
            {
                defaultMenu = getPurMenuByRoleId(roleIdStr);
            }
            if (sUserType == "0")
            {
                commonMenu = getCommonMenu();
            }            

            if (string.IsNullOrEmpty(defaultMenu))
            {
                purMenu = commonMenu;
            }
            else
            {
                if (string.IsNullOrEmpty(commonMenu))
                {
                    purMenu = defaultMenu;
                }
                else
                {
                    purMenu = defaultMenu + "," + commonMenu;
                }
            }

            return purMenu;
        }

        /// <summary>
        /// roleIds is a comma list such as "3, 4", which quoteSqlList turns into '3','4' for the IN
        /// clause. The result is every matching PUR_R2_20 joined by commas, with repeats across
        /// roles kept.
        /// </summary>
        private string getPurMenuByRoleId(string roleIds)
        {
            string strResult = string.Empty;

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT PUR_R2_20 AS MENUID FROM PUR_R2 WHERE PUR_R2_10 IN (" + quoteSqlList(roleIds) + ")");
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    strResult = strResult + dr["MENUID"].ToString() + ",";
                }
                // Each id is followed by a comma, so the trailing one is trimmed. No rows leave an
                // empty string.
                strResult = strResult.TrimEnd(',');
            }

            return strResult;

        }
        /// <summary>
        /// Returns the PUR_B1_10 ids of rows matching the fixed flag values in the WHERE clause,
        /// joined by commas. No matches give an empty string.
        /// </summary>
        private string getCommonMenu()
        {
            string strResult = string.Empty;

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT PUR_B1_10 AS MENUID FROM PUR_B1 ");
            sbSql.Append(" WHERE PUR_B1_50='0' AND PUR_B1_60='0' AND PUR_B1_80='0' AND PUR_B1_90='1' AND PUR_B1_100='0'");
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    strResult = strResult + dr["MENUID"].ToString() + ",";
                }
                strResult = strResult.TrimEnd(',');
            }

            return strResult;
        }

        /// <summary>
        /// 根据角色id获取相关权限信息
        /// </summary>
        /// <param name="sRoleId"></param>
        /// <returns></returns>
        public string GetRoleXMLById(string sRoleId)
        {
            // Builds the XML that AddNew and Update parse. If no PUR_A1 row matches, ROLE holds
            // only the PURVIEW part.
            StringBuilder rStringBuffer = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT PUR_A1_20 AS ROLENAME,PUR_A1_30 AS ROLEDESC,PUR_A1_40 AS USERRANGEID,PUR_A1_50 AS USERSIGN, ");
            sbSql.Append(" PUR_A1_60 AS ROLETYPE,PUR_A1_70 AS EFFECT,PUR_A1_80 AS EFFASC,PUR_A1_9990 AS ORGANID,PUR_A1_9991 AS DEPTID,PUR_A1_9992 AS POSID,");
            sbSql.Append(" PUR_A1_9993 AS CLASSID,PUR_A1_9994 AS USERID,PUR_A1_9995 AS CREATETIME FROM PUR_A1 WHERE PUR_A1_10='" + escapeSql(sRoleId) + "'");

            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                rStringBuffer.Append("<ROLE>");
                while (dr.Read())
                {
                    // ROLEID echoes the argument rather than a column value.
                    rStringBuffer.Append("<ROLEID>" + sRoleId + "</ROLEID>");
                    rStringBuffer.Append("<ROLENAME><![CDATA[" + dr["ROLENAME"].ToString() + "]]></ROLENAME>");
                    rStringBuffer.Append("<ROLEDESC><![CDATA[" + dr["ROLEDESC"].ToString() + "]]></ROLEDESC>");
                    rStringBuffer.Append("<USERSIGN>" + dr["USERSIGN"].ToString() + "</USERSIGN>");
                    string sFilter = "";
                    // USERRANGEID is passed through FilterEffectIds with USERSIGN before it is
                    // emitted. The filtered list is also what GetRangeNamesByType names, joined by
                    // newlines.
                    sFilter = SysRightInterface.FilterEffectIds(dr["USERSIGN"].ToString(), dr["USERRANGEID"].ToString());
                    rStringBuffer.Append("<USERRANGEID>" + sFilter + "</USERRANGEID>");
                    rStringBuffer.Append("<USERRANGENAME><![CDATA[" + SysRightInterface.GetRangeNamesByType(dr["USERSIGN"].ToString(), sFilter, "\n") + "]]></USERRANGENAME>");
                    rStringBuffer.Append("<ROLETYPE>" + dr["ROLETYPE"].ToString() + "</ROLETYPE>");
                    rStringBuffer.Append("<EFFECT>" + dr["EFFECT"].ToString() + "</EFFECT>");
                    rStringBuffer.Append("<ORGANID>" + dr["ORGANID"].ToString() + "</ORGANID>");
                    rStringBuffer.Append("<DEPTID>" + dr["DEPTID"].ToString() + "</DEPTID>");
                    rStringBuffer.Append("<POSID>" + dr["POSID"].ToString() + "</POSID>");
                    rStringBuffer.Append("<CLASSID>" + dr["CLASSID"].ToString() + "</CLASSID>");
                    rStringBuffer.Append("<USERID>" + dr["USERID"].ToString() + "</USERID>");
                    rStringBuffer.Append("<CREATETIME>" + dr["CREATETIME"].ToString() + "</CREATETIME>");
                    // Emitted as DATARIGHTNUM, the value AddNew and Update write from
                    // msRole.dataRightNum.
                    rStringBuffer.Append("<DATARIGHTNUM>" + dr["EFFASC"].ToString() + "</DATARIGHTNUM>");
                }
            }

            //module
            string sModule = string.Empty;
            rStringBuffer.Append("<PURVIEW>");
            sbSql = new StringBuilder();
            sbSql.Append("SELECT PUR_R3_20 AS MENUID FROM PUR_R3 WHERE PUR_R3_10='" + escapeSql(sRoleId) + "'");

            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dr.Read())
                {
                    sModule = sModule + dr["MENUID"].ToString() + ",";
                }
                // Empty menu ids leave stray commas at either end, so both ends are trimmed. No
                // rows produce an empty <MOD>.
                sModule = sModule.TrimEnd(',').TrimStart(',');
            }
            rStringBuffer.Append("<MOD>" + sModule + "</MOD>");
            //menu
            rStringBuffer.Append("<OPER>");
            sbSql = new StringBuilder();
            sbSql.Append(" SELECT PUR_R2_20 AS MENUID,PUR_R2_30 AS DATARANGETYPE,PUR_R2_40 AS TYPE,PUR_R2_50 AS RANGEID ");
            sbSql.Append(" FROM PUR_R2 WHERE PUR_R2_10='" + escapeSql(sRoleId) + "'");

            using (IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                string sSign = string.Empty;
                while (dr.Read())
                {
                    rStringBuffer.Append("<MENU>");
                    rStringBuffer.Append("<MENUID>" + dr["MENUID"].ToString() + "</MENUID>");
                    // DATARANGESIGN is derived rather than stored. A database null reads as an
                    // empty string through ToString, so both AddNew's nulls and Update's empty
                    // strings map to "0", and any stored type maps to "1".
                    sSign = dr["DATARANGETYPE"].ToString();
                    if (string.IsNullOrEmpty(sSign))
                    {
                        sSign = "0";
                    }
                    else
                    {
                        sSign = "1";
                    }
                    rStringBuffer.Append("<DATARANGESIGN>" + sSign + "</DATARANGESIGN>");
                    rStringBuffer.Append("<DATARANGETYPE>" + dr["DATARANGETYPE"].ToString() + "</DATARANGETYPE>");
                    // CUSTOM is written for every menu, with empty TYPE and RANGEID when none were
                    // stored.
                    rStringBuffer.Append("<CUSTOM><TYPE>" + dr["Type"].ToString() + "</TYPE>");
                    rStringBuffer.Append("<RANGEID>" + dr["RANGEID"].ToString() + "</RANGEID>");
                    rStringBuffer.Append("<RANGENAME>");
                    // Range names for a menu are joined with spaces, unlike the newline join used
                    // for USERRANGENAME.
                    rStringBuffer.Append(SysRightInterface.GetRangeNamesByType(dr["Type"].ToString(), dr["RANGEID"].ToString(), " "));
                    rStringBuffer.Append("</RANGENAME></CUSTOM></MENU>");
                }
            }

            rStringBuffer.Append("</OPER></PURVIEW></ROLE>");
            return rStringBuffer.ToString();
        }

        /// <summary>
        /// 复制权限
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public string CopyAddRole(string roleId)
        {
            // Copies a role into a new id taken from GetMaxId. Seven INSERT…SELECT statements are
            // joined by semicolons into one batch, each copying the source rows with the first
            // column replaced by newId. There is no try/catch, so database errors reach the
            // caller. The method returns the string "true" or "false".
            int newId = DataUtils.GetMaxId("pur_a1", "pur_a1_10");
            string quotedRoleId = "'" + escapeSql(roleId) + "'";
            // The copied role name gets "1" appended, so "Sales" becomes "Sales1". All other
            // PUR_A1 columns are copied unchanged, including the organisation and creator columns.
            string sql = @"INSERT INTO [PUR_A1]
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
      select " + newId + @" as [PUR_A1_10]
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
           from [PUR_A1] where [PUR_A1_10]=" + quotedRoleId;
            sql += ";";
            // ORG_C4 rows are copied from the source role, whereas AddNew fills ORG_C4 from the
            // default operate list.
            sql += @" INSERT INTO [ORG_C4]
           ([ORG_C4_10]
           ,[ORG_C4_20]
           ,[ORG_C4_30]
           ,[ORG_C4_40]
           ,[ORG_C4_50]
           ,[ORG_C4_60]
           ,[ORG_C4_70]
           ,[ORG_C4_80]
           ,[ORG_C4_90])
     select " + newId + @" as [ORG_C4_10],[ORG_C4_20]
           ,[ORG_C4_30]
           ,[ORG_C4_40]
           ,[ORG_C4_50]
           ,[ORG_C4_60]
           ,[ORG_C4_70]
           ,[ORG_C4_80]
           ,[ORG_C4_90]
           from [ORG_C4] where [ORG_C4_10]=" + quotedRoleId;
            sql += ";";
            sql += @" INSERT INTO [ORG_C3]
           ([ORG_C3_10]
           ,[ORG_C3_20]
           ,[ORG_C3_30]
           ,[ORG_C3_40]
           ,[ORG_C3_50]
           ,[ORG_C3_60]
           ,[ORG_C3_70]
           ,[ORG_C3_80]
           ,[ORG_C3_90])
    select " + newId + @" as [ORG_C3_10],[ORG_C3_20]
           ,[ORG_C3_30]
           ,[ORG_C3_40]
           ,[ORG_C3_50]
           ,[ORG_C3_60]
           ,[ORG_C3_70]
           ,[ORG_C3_80]
           ,[ORG_C3_90]
           from [ORG_C3] where [ORG_C3_10]=" + quotedRoleId;
            sql += ";";
            sql += @"  INSERT INTO [PUR_R2]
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
     select " + newId + @" as [PUR_R2_10]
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
           from [PUR_R2] where [PUR_R2_10]=" + quotedRoleId;
            sql += ";";
            sql += @"  INSERT INTO [PUR_R3]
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
    select " + newId + @" as [PUR_R3_10]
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
           from [PUR_R3] where [PUR_R3_10]=" + quotedRoleId;
            sql += ";";
            sql += @"insert into ORG_D3(ORG_D3_10,ORG_D3_20,ORG_D3_30,ORG_D3_40)
     select " + newId + @" as ORG_D3_10,ORG_D3_20,ORG_D3_30,ORG_D3_40 from ORG_D3 where ORG_D3_10=" + quotedRoleId;
            sql += ";";

            sql += @"insert into ORG_D4(ORG_D4_10,ORG_D4_20,ORG_D4_30,ORG_D4_40)
     select " + newId + @" as ORG_D4_10,ORG_D4_20,ORG_D4_30,ORG_D4_40 from ORG_D4 where ORG_D4_10=" + quotedRoleId;

            // The whole batch goes to ExecuteNonQuery as one string, and only a positive return
            // gives "true".
            int result = DataAccessor.ExecuteNonQuery(sql);
            if (result > 0)
            {
                return "true";
            }
            else
                return "false";
        }
        /// <summary>
        /// Returns the MENUID of the last MENU child, or "0" when there are none.
        /// </summary>
        private string GetMenuInfo(XElement menuXML)
        {
            string sMenuInfo = "0";
            IEnumerable<XElement> eMenus = from name in menuXML.Elements("MENU")
                                           select name;
            foreach (XElement eMenu in eMenus)
            {
                sMenuInfo = getElementValueByName(eMenu, "MENUID");
            }
            return sMenuInfo;
        }
       

        #endregion

        #region 内部私有公共方法

        /// <summary>
        /// 根据结点值名获取结点值
        /// </summary>
        /// <param name="menuXML"></param>
        /// <param name="sElementName"></param>
        /// <returns></returns>
        private string getElementValueByName(XElement menuXML, string sElementName)
        {
            // Returns the value of the first direct child with the given name, or an empty string
            // when there is none. Value joins all descendant text. A null element throws, which is
            // how a missing PURVIEW fails in AddNew and Update.
            string sElementValue = string.Empty;
            IEnumerable<XElement> eElements = from eTag in menuXML.Elements(sElementName)
                                              select eTag;
            if (null != eElements)
            {
                foreach (XElement e in eElements)
                {
                    sElementValue = e.Value;
                    break;
                }
            }
            return sElementValue;
        }

        /// <summary>
        /// 根据结点值名获取结点值
        /// （param：sElementName）
        /// </summary>
        /// <param name="msRole"></param>
        /// <param name="sElementName"></param>
        /// <returns></returns>
        private string getElementValueByName(MsRole msRole, string sElementName)
        {
            // RoleXML is parsed again on every call, so each field read in AddNew and Update
            // reparses the whole document. Only direct children of the root are searched.
            string sElementValue = "";
            XElement menuXML = XElement.Parse(msRole.RoleXML);

            IEnumerable<XElement> eElements = from eTag in menuXML.Elements(sElementName)
                                              select eTag;
            if (null != eElements)
            {
                foreach (XElement e in eElements)
                {
                    sElementValue = e.Value;
                    break;
                }
            }
            return sElementValue;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private static string escapeSql(string sValue)
        {
            // A null input is returned as null, and concatenating it gives an empty literal ''.
            // Otherwise each quote is doubled, so O'Neil becomes O''Neil.
            if (sValue == null)
            {
                return sValue;
            }
            return sValue.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值转为带引号的SQL列表
        /// </summary>
        /// <param name="sValues"></param>
        /// <returns></returns>
        private static string quoteSqlList(string sValues)
        {
            // Each item is trimmed, escaped and quoted, so "3, 4" becomes '3','4'. An empty string
            // gives a single '' item, and a null input throws on Split.
            string[] sItems = sValues.Split(',');
            for (int i = 0; i < sItems.Length; i++)
            {
                sItems[i] = "'" + escapeSql(sItems[i].Trim()) + "'";
            }
            return string.Join(",", sItems);
        }
        #endregion
    }


}
