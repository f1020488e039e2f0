/*
 * Maintains a three-level menu tree stored in PUR_B1, plus per-menu parameters in PUR_B2, by
 * building SQL text and running it through DataAccessor. A menu's place in the tree is its code in
 * PUR_B1_30, built from six-character segments, one segment per level. Almost every query finds
 * parents, children or whole subtrees by prefix LIKE matches and LEN checks on that code, so
 * writes must keep codes consistent. AddNew, Update and Delete return MsResult objects, which
 * carry result numbers and messages. The read paths return XML strings, lists or data sets.
 * Permission-aware reads first turn a user into role ids with SysCommonInterface, and role ids
 * into permitted menu ids with RoleBLL. They then walk the levels below each first-level menu,
 * keeping only menus whose ids pass the membership checks.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.SysRight
{
    /// <summary>
    /// Holds no fields, so calls share nothing but the database. Each method opens its own readers
    /// or data sets, and a tree build issues one query per level and per row checked.
    /// </summary>
    public class MenuSQL : IMenu
    {
        #region 保存
        /// <summary>
        /// 插入一条菜单数据
        /// </summary>
        /// <param name="msMenu"></param>
        /// <returns></returns>
        public MsResult AddNew(MsMenu msMenu)
        {
            // Inserts one PUR_B1 row whose values come from child elements of msMenu.MenuXML and
            // from plain fields on msMenu. Success sets resultNum to the new id. Zero affected
            // rows gives "-1", and any exception gives "-990" with the exception message.
            MsResult msResult = new MsResult();
            LoginUser oLgUser = Utils.Common.MsLoginUser;

            List<string> lstCmdText = new List<string>();
            StringBuilder sqlTextSB = new StringBuilder();

            try
            {
                // The value DataUtils.GetMaxId returns for PUR_B1_10 is used unchanged as the new
                // menu id, both in the row and in the result.
                int iMenuId = DataUtils.GetMaxId("PUR_B1", "PUR_B1_10");
                // The first element is appended to the column list and the second to the values
                // list, so the two must describe the same columns in the same order.
                string[] arrSign = SessionExt.GetSysFieldSQL("PUR_B1");

                sqlTextSB.Append(" INSERT INTO PUR_B1(PUR_B1_10,PUR_B1_20,PUR_B1_30,PUR_B1_40,PUR_B1_50,PUR_B1_60,PUR_B1_70,");
                sqlTextSB.Append(" PUR_B1_80,PUR_B1_90,PUR_B1_100,PUR_B1_110,PUR_B1_120,PUR_B1_130,PUR_B1_140,");
                sqlTextSB.Append(" PUR_B1_150,PUR_B1_160,PUR_B1_170,PUR_B1_180,PUR_B1_190,PUR_B1_200,");
                sqlTextSB.Append(arrSign[0]).Append(" )");
                sqlTextSB.Append(" VALUES (  ");

                sqlTextSB.Append("'").Append(iMenuId.ToString()).Append("',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "MENUNAME").Replace("'", "''")).Append("',");
                // The new row's tree code is derived from the parent named in UPMENUID. An empty
                // parent gives a new first-level code, and a parent gives that parent's code plus
                // its next free six-digit segment.
                sqlTextSB.Append("'").Append(GetMenuCode(getElementValueByName(msMenu, "UPMENUID"))).Append("',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "ORDER").Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "EFFECT").Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "SHOW").Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "MENUDESC").Replace("'", "''")).Append("',");
                // PUR_B1_80 (read elsewhere as SYSSIGN) is always stored as '0' for new menus.
                sqlTextSB.Append("'0',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "LEAF").Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "PURVIEWSIGN").Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "MENUPATH").Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "RANGESIGN").Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(getElementValueByName(msMenu, "IMGPATH").Replace("'", "''")).Append("',");
                // PUR_B1_140 (read elsewhere as MENUTYPE) is always stored as '0' for new menus.
                // The tree and child-count queries filter on this value.
                sqlTextSB.Append("'0',");
                // These plain fields go through sqlLiteral, which turns null into an empty
                // literal. The XML values above rely on getElementValueByName returning an empty
                // string for missing elements.
                sqlTextSB.Append("'").Append(sqlLiteral(msMenu.functionId)).Append("',");
                sqlTextSB.Append("'").Append(sqlLiteral(msMenu.key)).Append("',");
                sqlTextSB.Append("'").Append(sqlLiteral(msMenu.remark1)).Append("',");
                sqlTextSB.Append("'").Append(sqlLiteral(msMenu.remark2)).Append("',");
                sqlTextSB.Append("'").Append(sqlLiteral(msMenu.categoryCode1)).Append("',");
                sqlTextSB.Append("'").Append(sqlLiteral(msMenu.categoryCode2)).Append("',");
                sqlTextSB.Append(arrSign[1]).Append(")");

                int iRecord = DataAccessor.ExecuteNonQuery(sqlTextSB.ToString());

                // Only an affected-row count above zero is treated as success, so an insert that
                // reports zero rows is answered with "-1".
                if (iRecord > 0)
                {
                    msResult.resultNum = iMenuId.ToString();
                    msResult.resultMsg = "保存成功！";
                    // baseMeno1 gets the comma list of ids from the top-level ancestor down to
                    // this menu, so a caller can expand the tree to it.
                    string sUpMenuId = getAllUpMenuId(iMenuId.ToString());
                    msResult.baseMeno1 = sUpMenuId;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                // Every failure inside the try, including code generation and XML parsing, is
                // returned here rather than thrown.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 更新菜单
        /// </summary>
        /// <param name="msMenu"></param>
        /// <returns></returns>
        public MsResult Update(MsMenu msMenu)
        {
            // Rewrites one menu and, when its parent changed, moves its whole subtree to new
            // codes. Every statement is collected into lstCmdText and run by a single
            // ExecuteNonQuery call. msMenu.MenuId and UpMenuId drive the move check, while the XML
            // MENUID drives the WHERE clause, so both must name the same menu.
            MsResult msResult = new MsResult();
            List<string> lstCmdText = new List<string>();
            try
            {
                // Without MenuXML every getElementValueByName call would fail, so the method stops
                // at once with "-999".
                if (string.IsNullOrEmpty(msMenu.MenuXML))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                // The code is read before any statement is built. When the menu is not moved, this
                // old code is the prefix used to cascade the show flag.
                string sOldLayCode = getMenuLayCodeById(msMenu.MenuId);
                string sModifiedMenuCode = "";
                bool bIsAlterUpMenu = isAlterUpMenu(msMenu.MenuId, msMenu.UpMenuId);
                // A move is detected by comparing the menu's current parent prefix with the new
                // parent's code, not by comparing ids.
                if (bIsAlterUpMenu)     //修改后菜单级别有改变，菜单编码需修改
                {
                    if (string.IsNullOrEmpty(msMenu.UpMenuId))   //如果修改后为一级菜单
                    {
                        // With no new parent, the menu becomes first-level and takes the next
                        // six-digit top-level code.
                        sModifiedMenuCode = getStairMenuCode();
                    }
                    else
                    {
                        // Under a new parent, the menu takes that parent's code followed by the
                        // next free child segment, for example "000002" plus "000006".
                        sModifiedMenuCode = getSubMenuCode(msMenu.UpMenuId);
                    }

                    // Descendant rewrites go into the list ahead of the menu's own UPDATE. The
                    // menu itself is skipped there, because the main statement writes its new
                    // code.
                    UpdateSubMenu(ref lstCmdText, msMenu.MenuId, sModifiedMenuCode);
                }
                
                StringBuilder sqlTextSB = new StringBuilder();

                sqlTextSB.Append("UPDATE PUR_B1 SET ");
                sqlTextSB.Append("PUR_B1_20='").Append(getElementValueByName(msMenu, "MENUNAME").Replace("'", "''")).Append("',");
                // PUR_B1_30 is written only when a new code was computed. An unmoved menu keeps
                // its code.
                if (!string.IsNullOrEmpty(sModifiedMenuCode))
                {
                    sqlTextSB.Append("PUR_B1_30='").Append(sModifiedMenuCode).Append("',");
                }
                sqlTextSB.Append("PUR_B1_40='").Append(getElementValueByName(msMenu, "ORDER").Replace("'", "''")).Append("',");
                sqlTextSB.Append("PUR_B1_50='").Append(getElementValueByName(msMenu, "EFFECT").Replace("'", "''")).Append("',");
                sqlTextSB.Append("PUR_B1_60='").Append(getElementValueByName(msMenu, "SHOW").Replace("'", "''")).Append("',");
                sqlTextSB.Append("PUR_B1_70='").Append(getElementValueByName(msMenu, "MENUDESC").Replace("'", "''")).Append("',");
                sqlTextSB.Append("PUR_B1_90='").Append(getElementValueByName(msMenu, "LEAF").Replace("'", "''")).Append("',");
                sqlTextSB.Append("PUR_B1_100='").Append(getElementValueByName(msMenu, "PURVIEWSIGN").Replace("'", "''") + "',");
                sqlTextSB.Append("PUR_B1_110='").Append(getElementValueByName(msMenu, "MENUPATH").Replace("'", "''")).Append("',");
                sqlTextSB.Append("PUR_B1_120='").Append(getElementValueByName(msMenu, "RANGESIGN").Replace("'", "''")).Append("',");
                sqlTextSB.Append("PUR_B1_130='").Append(getElementValueByName(msMenu, "IMGPATH").Replace("'", "''")).Append("',");
                sqlTextSB.Append("PUR_B1_150='").Append(sqlLiteral(msMenu.functionId)).Append("',");
                sqlTextSB.Append("PUR_B1_160='").Append(sqlLiteral(msMenu.key)).Append("',");
                sqlTextSB.Append("PUR_B1_170='").Append(sqlLiteral(msMenu.remark1)).Append("',");
                sqlTextSB.Append("PUR_B1_180='").Append(sqlLiteral(msMenu.remark2)).Append("',");
                sqlTextSB.Append("PUR_B1_190='").Append(sqlLiteral(msMenu.categoryCode1)).Append("',");
                sqlTextSB.Append("PUR_B1_200='").Append(sqlLiteral(msMenu.categoryCode2)).Append("'");
                // sqlIdList makes the id numeric, so a non-numeric MENUID throws and is reported
                // as "-990".
                sqlTextSB.Append(" WHERE PUR_B1_10=" + sqlIdList(getElementValueByName(msMenu, "MENUID"))).Append("");

                lstCmdText.Add(sqlTextSB.ToString());

                // The second statement copies the SHOW value to the menu and to every row whose
                // code starts with its code. Hiding a menu therefore hides its whole subtree.
                sqlTextSB.Clear();
                sqlTextSB.Append(" UPDATE PUR_B1 SET ");
                sqlTextSB.Append(" PUR_B1_60='").Append(getElementValueByName(msMenu, "SHOW").Replace("'", "''")).Append("' ");

                // After a move the subtree already carries the new prefix through the earlier
                // statements in the list, so the cascade matches on the new code. Otherwise it
                // matches on the code read at the start.
                if (string.IsNullOrEmpty(sModifiedMenuCode))
                {
                    sqlTextSB.Append(" WHERE PUR_B1_30 LIKE '").Append(sOldLayCode).Append("%' ");
                }
                else
                {
                    sqlTextSB.Append(" WHERE PUR_B1_30 LIKE '").Append(sModifiedMenuCode).Append("%' ");
                }

                lstCmdText.Add(sqlTextSB.ToString());

                // iRecord is whatever count ExecuteNonQuery returns for the whole list. Any
                // positive value is treated as success.
                int iRecord = DataAccessor.ExecuteNonQuery(lstCmdText);
                lstCmdText = null;
                sqlTextSB = null;
                if (iRecord > 0)
                {
                    // On success resultNum is the edited menu id taken from the XML, and baseMeno1
                    // lists its ancestor chain as in AddNew.
                    msResult.resultNum = getElementValueByName(msMenu, "MENUID");
                    msResult.resultMsg = "更新成功！";
                    string sUpMenuId = getAllUpMenuId(getElementValueByName(msMenu, "MENUID"));
                    msResult.baseMeno1 = sUpMenuId;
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

        //更新所选菜单的的子菜单
        private void UpdateSubMenu(ref List<string> lstCmdText, string oldMenuId, string newMenuCode)
        {
            // Queues one UPDATE per descendant that re-bases its code onto newMenuCode. An empty
            // id queues nothing.
            if (string.IsNullOrEmpty(oldMenuId))
            {
                return;
            }

            // Selects the menu and every row whose code starts with the menu's code, sorted by
            // code. The menu's own code is a prefix of all the others, so its row sorts first.
            string sSQLSelect = " select pur_b1_10,pur_b1_30 from pur_b1 where pur_b1_30 like (select pur_b1_30 from pur_b1 where pur_b1_10=" + sqlIdList(oldMenuId) + ")+'%'  order by pur_b1_30 ";

            DataSet dsSelect = DataAccessor.ExecuteDataSet(sSQLSelect);
            if (dsSelect != null && dsSelect.Tables.Count > 0)
            {
                string sSQLUpdate = string.Empty;
                string menuCodeString = string.Empty;
                // The first row's code is the old prefix that every descendant shares, and its
                // length is the part cut off below.
                string parentMenuCode = dsSelect.Tables[0].Rows[0]["pur_b1_30"].ToString();
                foreach (DataRow dr in dsSelect.Tables[0].Rows)
                {
                    // The menu itself is left to the main UPDATE in the caller.
                    if (oldMenuId != dr["pur_b1_10"].ToString())  //跳过当前修改的菜单
                    {
                        // Keeps the descendant's tail after the old prefix. For example, with old
                        // prefix "000001000002" and new code "000003000004", the child
                        // "000001000002000005" becomes "000003000004000005".
                        menuCodeString = newMenuCode + dr["pur_b1_30"].ToString().Substring(parentMenuCode.Length);

                        sSQLUpdate = "update pur_b1 set pur_b1_30='" + menuCodeString + "' where pur_b1_10=" + dr["pur_b1_10"].ToString();

                        lstCmdText.Add(sSQLUpdate);
                    }
                }
            }
        }

        /// <summary>
        /// 获取菜单的所有父级菜单
        /// </summary>
        /// <param name="id">当前菜单ID</param>
        /// <returns></returns>
        private string getAllUpMenuId(string id)
        {
            // Returns the ids of the menu's ancestors and of the menu itself, comma-joined from
            // top level down. Only effective rows (PUR_B1_50=0) are looked up.
            string sUpMenuIds = string.Empty;

            // Any database or parsing exception leaves the result empty instead of propagating.
            try
            {
                if (!string.IsNullOrEmpty(id))
                {
                    // Two SELECTs are sent as one batch. The first returns the menu's own code,
                    // and the second returns every effective menu, which is searched in memory
                    // below.
                    string sqlCodeText = " select pur_b1_30 from pur_B1 where pur_b1_10=" + sqlIdList(id) + " SELECT PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60  FROM PUR_B1 WHERE PUR_B1_50=0  ORDER BY PUR_B1_30 ASC,PUR_B1_40 ASC";
                    DataSet dsMenuList = DataAccessor.ExecuteDataSet(sqlCodeText);

                    DataTable dtMenu = new DataTable();
                    string fullCode = string.Empty;

                    // Both result sets must come back. Otherwise fullCode stays empty and the loop
                    // never runs.
                    if (dsMenuList != null && dsMenuList.Tables.Count == 2)
                    {
                        if (dsMenuList.Tables[0] != null && dsMenuList.Tables[0].Rows.Count > 0)
                        {
                            fullCode = dsMenuList.Tables[0].Rows[0]["PUR_B1_30"].ToString();
                        }

                        dtMenu = dsMenuList.Tables[1];
                    }

                    StringBuilder sbMenuIds = new StringBuilder();
                    // Walks the code in six-character steps. For the code "000001000002000003",
                    // the prefixes are "000001", "000001000002" and the full code, so up to three
                    // ids are collected.
                    for (int i = fullCode.Length, j = 6; j <= i; j += 6)
                    {
                        string code = fullCode.Substring(0, j);
                        // DataTable.Select matches the exact prefix code. A prefix with no
                        // effective menu is simply skipped, which shortens the list.
                        DataRow[] drs = dtMenu.Select(" PUR_B1_30 ='" + code + "'");
                        if (drs != null && drs.Length > 0)
                        {
                            sbMenuIds.Append(drs[0]["PUR_B1_10"]).Append(",");
                        }
                    }

                    if (!string.IsNullOrEmpty(sbMenuIds.ToString()))
                    {
                        sUpMenuIds = sbMenuIds.ToString().TrimEnd(',');
                    }
                }
            }
            catch
            {
            }
            return sUpMenuIds;
        }
        #endregion

        #region 菜单更新
        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="msMenu"></param>
        /// <returns></returns>
        public MsResult Delete(MsMenu msMenu)
        {
            // Deletes a menu together with its whole subtree. An empty MenuId returns "-999"
            // without touching the database.
            MsResult msResult = new MsResult();

            if (string.IsNullOrEmpty(msMenu.MenuId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                // The inner subquery gets the menu's code, and every row whose code starts with it
                // is removed, including the menu itself.
                string strCmdText = "DELETE FROM PUR_B1 WHERE PUR_B1_10 IN " +
                " (SELECT PUR_B1_10 FROM PUR_B1 WHERE PUR_B1_30 LIKE " +
                " (SELECT PUR_B1_30 FROM PUR_B1 WHERE PUR_B1_10=" + sqlIdList(msMenu.MenuId) + ")+'%') ";


                int iRecord = DataAccessor.ExecuteNonQuery(strCmdText);

                // Any positive count reports "1". The count includes descendants, so it is not
                // limited to one.
                if (iRecord > 0)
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

        /// <summary>
        /// 检查修改或保存的菜单数据是否可以正确保存
        /// </summary>
        /// <param name="msMenu"></param>
        /// <returns></returns>
        public string CheckSave(MsMenu msMenu)
        {
            // Checks whether a menu can be saved under its chosen parent. It returns an OPERATE
            // XML fragment whose RESULT is "-999" for go ahead, "-997" for a parent that is too
            // deep, or "-998" for a warning that child menus would be left behind.
            StringBuilder rstSb = new StringBuilder();

            // An empty MenuId is a new menu. Nothing can be orphaned, so saving is allowed
            // straight away.
            if (string.IsNullOrEmpty(msMenu.MenuId))
            {
                rstSb.Append("<OPERATE><RESULT>").Append("-999").Append("</RESULT>");
                rstSb.Append("<MESSAGE>可以进行保存操作！</MESSAGE></OPERATE>");

                return rstSb.ToString();
            }

            string upMenuId = getElementValueByName(msMenu, "UPMENUID");
            string menuId = getElementValueByName(msMenu, "MENUID");
            string menuName = getElementValueByName(msMenu, "MENUNAME");
            string upMenuCode = getMenuCodeById(upMenuId);
            string upMenuName = getMenuNameById(upMenuId);

            // The parent's level is its code length divided by six: "000001" gives 1,
            // "000001000002" gives 2, and an empty parent code gives 0.
            int layCode = (upMenuCode.Length / 6);

            // A parent at level 3 or deeper (an 18-character code) cannot take another child,
            // because the tree is read only down to three levels.
            if (layCode > 2)
            {
                rstSb.Append("<OPERATE><RESULT>").Append("-997").Append("</RESULT>");
                rstSb.Append("<MESSAGE>上级菜单【").Append(upMenuName);
                rstSb.Append("】已经是第三级子菜单，不能再添加子菜单！</MESSAGE></OPERATE>");

                return rstSb.ToString();
            }

            int layCodelength = 0;                                          // 菜单编码长度
            string _menuCode = getMenuCodeById(menuId);                     // 根据Id查询菜单编码
            // Under a level-1 parent, the search looks for rows twelve characters longer than the
            // menu's code. Otherwise, including a level-0 or empty parent, it looks for rows six
            // characters longer.
            if (layCode == 1)       // 1级
            {
                layCodelength = (_menuCode.Length + 12);                    // 比上一级菜单编码多12位
            }
            else                    // 2级
            {
                layCodelength = (_menuCode.Length + 6);                     // 比上一级菜单编码多6位
            }

            // Counts only MENUTYPE '0' rows (PUR_B1_140) at the computed length under the menu's
            // current code.
            string sChildSql = "SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME FROM PUR_B1 WHERE PUR_B1_30 LIKE '" + _menuCode + "%' AND LEN(PUR_B1_30)=" + layCodelength + " AND PUR_B1_140='0'";
            DataSet dsChild = DataAccessor.ExecuteDataSet(sChildSql);             // 子菜单
            // Finding any such child produces the "-998" warning, whose text names the menu and
            // the target parent. The caller decides whether to continue.
            if (dsChild != null && dsChild.Tables[0].Rows.Count > 0)
            {
                if (layCode == 1)
                {
                    rstSb.Append("<OPERATE><RESULT>").Append("-998").Append("</RESULT>");
                    rstSb.Append("<MESSAGE>当前菜单【").Append(menuName).Append("】包含有2级子菜单。");
                    rstSb.Append("\r\n如果将菜单移动到【").Append(upMenuName).Append("】下，则其2级以及后续子菜单将成为无效菜单！");
                    rstSb.Append("\r\n忽略警告继续保存操作点击确定;否则点击取消按钮！</MESSAGE></OPERATE>");
                }
                else
                {
                    rstSb.Append("<OPERATE><RESULT>").Append("-998").Append("</RESULT>");
                    rstSb.Append("<MESSAGE>当前菜单【").Append(menuName).Append("】包含有1级子菜单。");
                    rstSb.Append("\r\n如果将菜单移动到【").Append(upMenuName).Append("】下，则其1级以及后续子菜单将成为无效菜单！");
                    rstSb.Append("\r\n忽略警告继续保存操作点击确定;否则点击取消按钮！</MESSAGE></OPERATE>");
                }

            }
            else
            {
                rstSb.Append("<OPERATE><RESULT>").Append("-999").Append("</RESULT>");
                rstSb.Append("<MESSAGE>可以进行保存操作！</MESSAGE></OPERATE>");

            }
            return rstSb.ToString();
        }
        #endregion

        #region 前台数据处理
        /// <summary>
        ///  获取当前用户的权限Id集合XML
        /// </summary>
        /// <param name="oLgUser"></param>
        /// <returns></returns>
        public string GetPurViewMenusXML(LoginUser oLgUser)
        {
            // Chooses the management menu XML by the user's type. "0" builds from the user's role
            // ids, "1" gives the administrator view, and any other type returns an empty string.
            string xml = string.Empty;
            string userType = oLgUser.UserType;
            switch (userType)
            {
                case "0": //当前账号为普通用户
                    // Role ids are passed into an IN (...) list further on, so the string from
                    // GetRoleIdsByUserId is used exactly as returned.
                    string roleIds = new SysCommonInterface().GetRoleIdsByUserId(oLgUser.UserId, oLgUser.UserType, oLgUser.OrganId);
                    xml = getModManageMenuXML(roleIds);
                    break;
                case "1"://当前账号为管理员
                    xml = getAdminManageMenuXML();
                    break;
                default:
                    break;
            }
            return xml;
        }

        /// <summary>
        /// Wraps the permitted subtree of one first-level menu in MENUS, with permissions resolved
        /// from the user's roles.
        /// </summary>
        public string GetPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId)
        {
            StringBuilder rstMenuXML = new StringBuilder();
            RoleBLL roleBLL = new RoleBLL();
            string roleIds = new SysCommonInterface().GetRoleIdsByUserId(sUserId, sUserType, sOrganId);
            string purViewMenuIdCollection = roleBLL.GetOperMenusByRoleIds(roleIds, sUserType);
            rstMenuXML.Append("<MENUS>");
            // true asks for the full subtree, so level-two and level-three entries are included
            // and filtered by the permitted id list.
            rstMenuXML.Append(getPurviewMenuByModId(sModMenuId, true, purViewMenuIdCollection));
            rstMenuXML.Append("</MENUS>");
            return rstMenuXML.ToString();
        }

        /// <summary>
        /// CSDE0801 --for dynamicAdd  menu-planegame
        /// </summary>
        /// <param name="sModMenuId"></param>
        /// <param name="sUserId"></param>
        /// <param name="sUserType"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public string GetCSPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId)
        {
            // Same as GetPurviewMenuByModMenuId, but built through the getCS chain. That chain
            // takes page URLs from PUR_B1_110 and adds no encoded parameters.
            StringBuilder rstMenuXML = new StringBuilder();
            RoleBLL roleBLL = new RoleBLL();
            string roleIds = new SysCommonInterface().GetRoleIdsByUserId(sUserId, sUserType, sOrganId);
            string purViewMenuIdCollection = roleBLL.GetOperMenusByRoleIds(roleIds, sUserType);
            rstMenuXML.Append("<MENUS>");
            rstMenuXML.Append(getCSPurviewMenuByModId(sModMenuId, true, purViewMenuIdCollection));
            rstMenuXML.Append("</MENUS>");

            return rstMenuXML.ToString();
        }

        /// <summary>
        /// With bContainSub the full filtered subtree is built. Otherwise only the first-level
        /// LAYONE header with id, name and image is returned.
        /// </summary>
        private string getCSPurviewMenuByModId(string sModMenuId, bool bContainSub, string sUserPurviewMenuIds)
        {
            string rstMenuXML = string.Empty;

            string sLayOneXML = string.Empty;

            if (bContainSub)   //CSDE0801 --change
            {
                sLayOneXML = getCSMenuAllSubXMLById(sModMenuId, sUserPurviewMenuIds);
            }
            else
            {
                sLayOneXML = getMenuXMLById(sModMenuId);
            }
            return sLayOneXML;
        }

        /// <summary>
        /// CSDE0801 ---好友动态添加菜单项中 
        /// </summary>
        /// <param name="sMenuId"></param>
        /// <param name="sUserPurviewMenuIds"></param>
        /// <returns></returns>
        private string getCSMenuAllSubXMLById(string sMenuId, string sUserPurviewMenuIds)
        {
            // Builds a LAYONE element for one menu and nests its permitted level-two entries. An
            // empty id returns an empty string.
            StringBuilder rstMenuXMLSB = new StringBuilder();

            if (string.IsNullOrEmpty(sMenuId)) return "";

            string sLayOneCode = string.Empty;
            sLayOneCode = getMenuCodeById(sMenuId);
            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT PUR_B1_20 AS MENUNAME,PUR_B1_130 AS IMGURL FROM PUR_B1 WHERE PUR_B1_10=").Append(sqlIdList(sMenuId));
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {

                // The LAYONE element is written even when no row matches, giving an empty element.
                rstMenuXMLSB.Append("<LAYONE>");
                while (dr.Read())
                {
                    rstMenuXMLSB.Append("<ID>").Append(sMenuId).Append("</ID>");
                    rstMenuXMLSB.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                    rstMenuXMLSB.Append("<IMGURL><![CDATA[").Append(dr["IMGURL"].ToString()).Append("]]></IMGURL>");
                    // The level-two search uses the menu's code looked up before the reader
                    // opened, so the nested query does not depend on the open reader.
                    rstMenuXMLSB.Append(getCSLayTwoByModeCode(sLayOneCode, sUserPurviewMenuIds));
                }
                rstMenuXMLSB.Append("</LAYONE>");
            }
            return rstMenuXMLSB.ToString();
        }

        /// <summary>
        /// CSDE0801 --好友动态添加菜单项中
        /// </summary>
        /// <param name="sModMenuCode"></param>
        /// <param name="sUserPurviewMenuIds"></param>
        /// <returns></returns>
        private string getCSLayTwoByModeCode(string sModMenuCode, string sUserPurviewMenuIds)
        {
            // Lists effective, shown level-two menus (12-character codes) under the given
            // level-one code, sorted by the order column, then by code.
            StringBuilder rstMenuXML = new StringBuilder();

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE,");
            sqlTextSB.Append(" PUR_B1_90 AS LEAF,PUR_B1_110 AS PAGEURL,PUR_B1_130 AS IMGURL ");
            sqlTextSB.Append(" FROM PUR_B1 WHERE PUR_B1_30 LIKE '").Append(sModMenuCode).Append("%'");
            sqlTextSB.Append(" AND LEN(PUR_B1_30)=12 AND PUR_B1_50='0' AND PUR_B1_60='0' ");
            sqlTextSB.Append(" ORDER BY PUR_B1_40 ASC,PUR_B1_30 ASC  ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                bool isExist = false;
                bool bFind = false;
                string csLayThreeXML = string.Empty;
                while (dr.Read())
                {
                    // A level-two menu passes when it or any of its descendants is in the
                    // permitted list. StringIsExistStringArray compares twelve-character code
                    // prefixes, and it runs one query per row.
                    isExist = StringIsExistStringArray(dr["MENUID"].ToString(), sUserPurviewMenuIds); //是否落实到按钮级添加
                    if (isExist)
                    {
                        // A leaf is written with its stored page path. A non-leaf gets its
                        // permitted level-three children nested inside.
                        if (dr["LEAF"].ToString() == "1")
                        {
                            rstMenuXML.Append("<LAYTWO LEAF=\"").Append(dr["LEAF"].ToString()).Append("\">");
                            rstMenuXML.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                            rstMenuXML.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                            rstMenuXML.Append("<PAGEURL><![CDATA[").Append(dr["PAGEURL"].ToString()).Append("]]></PAGEURL>");
                            rstMenuXML.Append("<IMGURL><![CDATA[").Append(dr["IMGURL"].ToString()).Append("]]></IMGURL>");
                            rstMenuXML.Append("</LAYTWO>");
                        }
                        else
                        {

                            // Level-three children are fetched before the LAYTWO element is
                            // opened, then inserted between its IMGURL and closing tag.
                            csLayThreeXML = getCSLayThreeByLayTwoCode(bFind, dr["MENUCODE"].ToString(), sUserPurviewMenuIds);
                            rstMenuXML.Append("<LAYTWO LEAF=\"").Append(dr["LEAF"].ToString()).Append("\">");
                            rstMenuXML.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                            rstMenuXML.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                            rstMenuXML.Append("<IMGURL><![CDATA[").Append(dr["IMGURL"].ToString()).Append("]]></IMGURL>");
                            rstMenuXML.Append(csLayThreeXML);
                            rstMenuXML.Append("</LAYTWO>");
                        }
                    }
                }
            }
            return rstMenuXML.ToString();
        }

        /// <summary>
        /// CSDE0801 --好友动态添加菜单项中
        /// </summary>
        /// <param name="bFind"></param>
        /// <param name="sLayTwoCode"></param>
        /// <param name="sUserPurviewMenuIds"></param>
        /// <returns></returns>
        private string getCSLayThreeByLayTwoCode(bool bFind, string sLayTwoCode, string sUserPurviewMenuIds)
        {
            // Lists effective, shown level-three menus (18-character codes) under a level-two
            // code. Each one is kept only if its id is literally in the permitted list.
            StringBuilder rstMenuXML = new StringBuilder();

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE,");
            sqlTextSB.Append(" PUR_B1_90 AS LEAF,PUR_B1_110 AS PAGEURL,PUR_B1_130 AS IMGURL ");
            sqlTextSB.Append(" FROM PUR_B1 WHERE PUR_B1_30 LIKE '").Append(sLayTwoCode).Append("%'");
            sqlTextSB.Append(" AND LEN(PUR_B1_30)=18 AND PUR_B1_50='0' AND PUR_B1_60='0' ");
            sqlTextSB.Append(" ORDER BY PUR_B1_40 ASC,PUR_B1_30 ASC  ");
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                bool isExist = false;
                bFind = false;
                while (dr.Read())
                {
                    // An exact id match is used here, unlike the prefix check at level two, so an
                    // unpermitted leaf is never shown.
                    isExist = StringIsInStringArray(dr["MENUID"].ToString(), sUserPurviewMenuIds);//-----CSDE0801
                    if (isExist)
                    {
                        rstMenuXML.Append("<LAYTHREE LEAF=\"").Append(dr["LEAF"].ToString()).Append("\">");
                        rstMenuXML.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                        rstMenuXML.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                        rstMenuXML.Append("<PAGEURL><![CDATA[").Append(dr["PAGEURL"].ToString()).Append("]]></PAGEURL>");
                        rstMenuXML.Append("<IMGURL><![CDATA[").Append(dr["IMGURL"].ToString()).Append("]]></IMGURL>");
                        rstMenuXML.Append("</LAYTHREE>");
                    }
                    if (isExist && !bFind)
                        bFind = true;
                }
            }
            return rstMenuXML.ToString();
        }

        /// <summary>
        /// 获取菜单级联数据,用于菜单下拉列表级联展示
        /// </summary>
        /// <param name="sysParam"> 级联条件参数 </param>
        /// <param name="sFilterId"> 需过滤的菜单标识 </param>
        /// <returns></returns>
        public string GetMenusXMLForDDL(string sysParam, string sFilterId)
        {
            // Builds the flat MENUS list for a parent-picker drop-down. It holds only level-one
            // and level-two menus, each indented by its depth.
            StringBuilder rstXMLSB = new StringBuilder();
            string sSQLText = string.Empty;
            string sFilter = string.Empty;

            // Any sysParam other than "999" also requires PUR_B1_80='0'. "999" lists menus
            // whatever their system flag.
            if (sysParam != "999")  //为菜单管理添加的过滤条件且只在最顶要执行，以后递归时就不必执行
            {
                sFilter = " 1=1 AND PUR_B1_80='0' ";
            }
            else
            {
                sFilter = " 1=1 ";
            }

            // The menu being edited and every descendant are left out by code prefix. An empty or
            // unknown sFilterId adds no exclusion.
            sSQLText = getMenuCodeById(sFilterId);
            if (!string.IsNullOrEmpty(sSQLText))
            {
                sFilter = sFilter + " AND PUR_B1_30 NOT LIKE '" + sSQLText + "%'";
            }

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE FROM PUR_B1 ");
            sqlTextSB.Append(" WHERE ").Append(sFilter);
            // LEN(PUR_B1_30) <= 12 keeps levels one and two. A level-three menu cannot be chosen,
            // which matches the depth limit in CheckSave.
            sqlTextSB.Append(" AND LEN(PUR_B1_30) <= 12 ORDER BY PUR_B1_30 ASC,PUR_B1_40 ASC ");


            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                rstXMLSB.Append("<MENUS>");
                while (dr.Read())
                {
                    rstXMLSB.Append("<MENU>");
                    rstXMLSB.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");

                    // The indentation goes inside the CDATA section, so the spaces become part of
                    // the displayed name.
                    rstXMLSB.Append("<NAME><![CDATA[").Append(getPreSpace(dr["MENUCODE"].ToString()));//获取菜单编码长度，确定前面空格长度
                    rstXMLSB.Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                    rstXMLSB.Append("</MENU>");
                }
                rstXMLSB.Append("</MENUS>");
            }

            return rstXMLSB.ToString();
        }

        /// <summary>
        /// 获取所有一级菜单
        /// </summary>
        /// <returns></returns>
        public string GetStairMenusXML()
        {
            // Returns every effective first-level menu of MENUTYPE '0', sorted by the order
            // column, each flagged with whether it has children.
            StringBuilder rstSB = new StringBuilder();

            StringBuilder sqlSB = new StringBuilder();

            // isParent counts the MENUTYPE-0 rows whose codes start with this menu's code and are
            // longer, which covers all descendants, not only direct children.
            sqlSB.Append(" SELECT PUR_B1_10, PUR_B1_80, PUR_B1_30,PUR_B1_20,(select count(P.PUR_B1_10) from PUR_B1 P    where P.PUR_B1_30 like PUR_B1.PUR_B1_30+'%' ");
            sqlSB.Append(" and len(P.PUR_B1_30)>len(PUR_B1.PUR_B1_30) and P.PUR_B1_140=0 ) as isParent ");
            sqlSB.Append(" FROM PUR_B1 WHERE LEN(PUR_B1_30)=6 AND PUR_B1_140='0' AND PUR_B1_50=0 ORDER BY PUR_B1_40 ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                rstSB.Append("<MENUS>");
                while (dr.Read())
                {
                    // HASCHILD runs CheckIsHasChild, a further query for each row, and gives the
                    // same yes or no answer as a non-zero isParent.
                    rstSB.Append("<MENU HASCHILD=\"").Append(CheckIsHasChild(dr["PUR_B1_10"].ToString()));
                    rstSB.Append("\" SYS=\"").Append(dr["PUR_B1_80"].ToString()).Append("\" LAY=\"1\">");
                    rstSB.Append("<ID>").Append(dr["PUR_B1_10"].ToString()).Append("</ID>");
                    rstSB.Append("<LEVELCODE>").Append(dr["PUR_B1_30"].ToString()).Append("</LEVELCODE>");
                    rstSB.Append("<NAME><![CDATA[").Append(dr["PUR_B1_20"].ToString()).Append("]]></NAME>");
                    rstSB.Append("<ISPARENT>").Append(dr["isParent"].ToString()).Append("</ISPARENT>");
                    rstSB.Append("</MENU>");
                }
                rstSB.Append("</MENUS>");
            }

            return rstSB.ToString();
        }

        /// <summary>
        /// 获取所有同级菜单
        /// </summary>
        /// <returns></returns>
        public string GetSubMenus(string sMenuId)
        {
            // Returns the direct children of one menu, sorted by the order column. The menu itself
            // is excluded, and LAY is always written as 1.
            StringBuilder rstSB = new StringBuilder();

            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT PUR_B1_10, PUR_B1_80, PUR_B1_30,PUR_B1_20 FROM PUR_B1 WHERE  PUR_B1_10<>").Append(sqlIdList(sMenuId));
            sqlSB.Append(" AND PUR_B1_30 LIKE (SELECT PUR_B1_30 FROM PUR_B1 WHERE PUR_B1_10=").Append(sqlIdList(sMenuId)).Append(")+'%' ");
            // The length filter keeps exactly one level below. A 6-character parent gives
            // 6*(6/6+1)=12, and a 12-character parent gives 18.
            sqlSB.Append(" AND LEN(PUR_B1_30)=6*(LEN((SELECT PUR_B1_30 FROM PUR_B1 WHERE PUR_B1_10=").Append(sqlIdList(sMenuId)).Append("))/6+1)");
            sqlSB.Append(" ORDER BY PUR_B1_40 ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                rstSB.Append("<MENUS>");
                while (dr.Read())
                {
                    rstSB.Append("<MENU HASCHILD=\"").Append(CheckIsHasChild(dr["PUR_B1_10"].ToString()));
                    rstSB.Append("\" SYS=\"").Append(dr["PUR_B1_80"].ToString()).Append("\" LAY=\"1\">");
                    rstSB.Append("<ID>").Append(dr["PUR_B1_10"].ToString()).Append("</ID>");
                    rstSB.Append("<LEVELCODE>").Append(dr["PUR_B1_30"].ToString()).Append("</LEVELCODE>");
                    rstSB.Append("<NAME><![CDATA[").Append(dr["PUR_B1_20"].ToString()).Append("]]></NAME>");
                    rstSB.Append("</MENU>");
                }
                rstSB.Append("</MENUS>");
            }

            return rstSB.ToString();
        }

        /// <summary>
        /// 根据菜单Id获取所有父菜单
        /// </summary>
        /// <returns></returns>
        public string GetNodeLevelStruct(string subMenuId)
        {
            // Returns the ids of every ancestor of a menu, top level first, each followed by a
            // comma. A first-level or unknown menu gives an empty string.
            string menuIds = string.Empty;
            string layCode = string.Empty;

            layCode = getMenuCodeById(subMenuId);
            int levelLength = layCode.Length;
            int layNum = (levelLength / 6);

            string sCondition = " 1=1 ";

            string currLevelCode = "";
            string upManyLevelCode = "";
            // For an 18-character code, layNum is 3. i=2 takes the first 6 characters and i=1 the
            // first 12, so the condition is IN ('xxxxxx','xxxxxxyyyyyy').
            for (int i = layNum - 1; i > 0; i--)
            {
                currLevelCode = layCode.Substring(0, levelLength - i * 6);
                upManyLevelCode = upManyLevelCode + "'" + currLevelCode + "',";
            }

            if (!string.IsNullOrEmpty(upManyLevelCode))
            {
                sCondition = sCondition + "AND PUR_B1_30 IN (" + upManyLevelCode.TrimEnd(',') + ")";
            }
            else
            {
                // With no ancestors the condition is made always false, so the query returns no
                // rows instead of every menu.
                sCondition += "AND 1>1";
            }

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append("SELECT PUR_B1_10 AS MENUID FROM PUR_B1 WHERE ");
            sqlTextSB.Append(sCondition).Append(" ORDER BY PUR_B1_30 ASC");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                while (dr.Read())
                {
                    // Each id is followed by a comma, including the last, and callers split on
                    // that.
                    menuIds = menuIds + dr["MENUID"].ToString() + ",";
                }
            }

            return menuIds;
        }

        /// <summary>
        /// Returns "1" when any MENUTYPE-0 row has a longer code starting with this menu's code,
        /// and "0" otherwise.
        /// </summary>
        public string CheckIsHasChild(string menuId)
        {
            string hasChild = "0";
            string sLayCode = getMenuCodeById(menuId);
            int ilayCodeLength = sLayCode.Length;
            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS MENUID FROM PUR_B1 WHERE PUR_B1_30 LIKE '");
            sqlTextSB.Append(sLayCode).Append("%' AND LEN(PUR_B1_30) >").Append(ilayCodeLength.ToString());
            sqlTextSB.Append(" AND PUR_B1_140='0'");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                // Reading any row is enough. The loop only drains the reader.
                while (dr.Read())
                {
                    hasChild = "1";
                }
            }
            return hasChild;
        }

        /// <summary>
        /// /根据用户Id获取用户权限菜单XML
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="userType">用户类型</param>
        /// <param name="organId">组织Id</param>
        /// <returns></returns>
        public string GetUserMenusByUserId(string sUserId, string sUserType, string sOrganId)
        {
            // Builds the user's navigation MENUS XML. Only the first permitted first-level menu is
            // expanded with its subtree, and every other first-level menu contributes just its
            // header.
            StringBuilder rstMenuXML = new StringBuilder();

            RoleBLL roleBLL = new RoleBLL();

            rstMenuXML.Append("<MENUS>");

            string roleIds = new SysCommonInterface().GetRoleIdsByUserId(sUserId, sUserType, sOrganId);
            string purViewMenuIdCollection = roleBLL.GetOperMenusByRoleIds(roleIds, sUserType);

            // Permitted ids are reduced to the distinct first-level menus above them, in menu
            // order.
            string layOneMenuIds = getLayOneMenuIds(purViewMenuIdCollection);

            // When no first-level ids are found, Split returns one empty element. The builders
            // return an empty string for an empty id, so the result is an empty MENUS element.
            string[] layOneMenuIdArr = layOneMenuIds.Split(',');

            for (int i = 0; i < layOneMenuIdArr.Length; i++)
            {
                if (i == 0)
                {
                    rstMenuXML.Append(getPurviewMenuByModId(layOneMenuIdArr[i], true, purViewMenuIdCollection));
                }
                else
                {
                    rstMenuXML.Append(getPurviewMenuByModId(layOneMenuIdArr[i], false, purViewMenuIdCollection));
                }
            }
            rstMenuXML.Append("</MENUS>");

            return rstMenuXML.ToString();
        }

        /// <summary>
        /// Same as the string overload, but takes the role ids from the LoginUser object.
        /// </summary>
        public string GetUserMenusByUserId(LoginUser msUser)
        {
            StringBuilder rstMenuXML = new StringBuilder();

            RoleBLL roleBLL = new RoleBLL();

            rstMenuXML.Append("<MENUS>");

            string roleIds = new SysCommonInterface().GetRoleIdsByUserId(msUser);
            string purViewMenuIdCollection = roleBLL.GetOperMenusByRoleIds(roleIds, msUser.UserType);

            string layOneMenuIds = getLayOneMenuIds(purViewMenuIdCollection);

            string[] layOneMenuIdArr = layOneMenuIds.Split(',');

            for (int i = 0; i < layOneMenuIdArr.Length; i++)
            {
                if (i == 0)
                {
                    rstMenuXML.Append(getPurviewMenuByModId(layOneMenuIdArr[i], true, purViewMenuIdCollection));
                }
                else
                {
                    rstMenuXML.Append(getPurviewMenuByModId(layOneMenuIdArr[i], false, purViewMenuIdCollection));
                }
            }
            rstMenuXML.Append("</MENUS>");

            return rstMenuXML.ToString();
        }

        /// <summary>
        /// 根据用户Id获取用户拥有权限的一级菜单
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="userType">用户类型</param>
        /// <param name="organId">组织Id</param>
        /// <returns></returns>
        public List<MsMenuInformation> GetModMenusByUserId(string sUserId, string sUserType, string sOrganId)
        {
            // Returns one MsMenuInformation per permitted first-level menu, holding its id, name,
            // code and image in str10, str20, str30 and str130.
            List<MsMenuInformation> menuInfoList = new List<MsMenuInformation>();
            RoleBLL roleBLL = new RoleBLL();

            string roleIds = new SysCommonInterface().GetRoleIdsByUserId(sUserId, sUserType, sOrganId);
            string purViewMenuIdCollection = roleBLL.GetOperMenusByRoleIds(roleIds, sUserType);

            string layOneMenuIds = getLayOneMenuIds(purViewMenuIdCollection);

            string[] layOneMenuIdArr = layOneMenuIds.Split(',');

            for (int i = 0; i < layOneMenuIdArr.Length; i++)
            {
                // The builder returns null only for an empty id. An id with no row still yields an
                // object with empty fields, which is added.
                MsMenuInformation menu = getPurviewMenuByModId(layOneMenuIdArr[i], purViewMenuIdCollection);
                if (menu != null)
                {
                    menuInfoList.Add(menu);
                }
            }

            return menuInfoList;
        }

        /// <summary>
        /// Same result as the string overload, but it fetches all first-level menus in one IN query
        /// sorted by the order column.
        /// </summary>
        public List<MsMenuInformation> GetModMenusByUserId(LoginUser msUser)
        {
            List<MsMenuInformation> menuInfoList = new List<MsMenuInformation>();
            RoleBLL roleBLL = new RoleBLL();

            string roleIds = new SysCommonInterface().GetRoleIdsByUserId(msUser);
            string purViewMenuIdCollection = roleBLL.GetOperMenusByRoleIds(roleIds, msUser.UserType);

            string layOneMenuIds = getLayOneMenuIds(purViewMenuIdCollection);

            menuInfoList = getMenuInfoByMenuId(layOneMenuIds);

            return menuInfoList;
        }

        /// <summary>
        /// 获取用户拥有权限菜单Id集合
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="userType">用户类型</param>
        /// <param name="organId">组织Id</param>
        /// <returns></returns>
        public string GetOperMenuIdsByUserId(string sUserId, string sUserType, string sOrganId)
        {
            // Returns the raw comma list of menu ids granted to the user's roles, without any tree
            // expansion.
            RoleBLL roleBLL = new RoleBLL();
            string roleIds = new SysCommonInterface().GetRoleIdsByUserId(sUserId, sUserType, sOrganId);
            return roleBLL.GetOperMenusByRoleIds(roleIds, sUserType);
        }

        /// <summary>
        /// Lists the menus a user may see as MENUS XML with indented names. The list includes every
        /// granted menu and all of its ancestors.
        /// </summary>
        public string GetUserPurviewMenuXML(string sUserId, string sUserType, string sOrganId)
        {
            StringBuilder rstXMLSB = new StringBuilder();

            string RoleIds = new SysCommonInterface().GetRoleIdsByUserId(sUserId, sUserType, sOrganId);
            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT PUR_B1_10,PUR_B1_30 FROM PUR_B1 ");
            // Open leaf menus are included for everyone: effective, shown, system flag '0', leaf,
            // and PURVIEWSIGN '0'.
            sqlSB.Append(" WHERE (PUR_B1_50='0' AND PUR_B1_60='0' AND PUR_B1_80='0' AND PUR_B1_90='1' AND PUR_B1_100='0') ");
            // Any menu granted to one of the roles through PUR_R2 is also included.
            sqlSB.Append(" OR PUR_B1_10 IN (SELECT PUR_R2_20 FROM PUR_R2 WHERE PUR_R2_10 IN (").Append(RoleIds).Append(")) ");

            string strFilter = " 1=1 ";
            string sLeafMenuCode = string.Empty;
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                while (dr.Read())
                {
                    // Each matching code is expanded into itself and all its ancestor prefixes as
                    // quoted, comma-terminated literals. The pieces are joined, and duplicates are
                    // harmless inside IN.
                    if (string.IsNullOrEmpty(sLeafMenuCode))
                    {
                        sLeafMenuCode = analysisMenuSQL(dr["PUR_B1_30"].ToString());
                    }
                    else
                    {
                        sLeafMenuCode += analysisMenuSQL(dr["PUR_B1_30"].ToString());
                    }
                }
            }

            // No matches gives the always-false filter, so the XML has an empty MENUS element
            // rather than every menu.
            if (!string.IsNullOrEmpty(sLeafMenuCode))
            {
                strFilter = strFilter + "AND PUR_B1_30 IN (" + sLeafMenuCode.ToString().TrimEnd(',') + ")";
            }
            else
            {
                strFilter = " 1>1 ";
            }

            sqlSB = new StringBuilder();
            // DISTINCT applies to the whole selected row, not only to PUR_B1_10. MENUBM here is
            // PUR_B1_140.
            sqlSB.Append(" SELECT DISTINCT(PUR_B1_10) AS MENUID,PUR_B1_30 AS LAYCODE,PUR_B1_140 AS MENUBM, ");
            sqlSB.Append(" PUR_B1_20 AS MENUNAME FROM PUR_B1 WHERE ").Append(strFilter).Append(" ORDER BY PUR_B1_30 ASC ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                rstXMLSB.Append("<MENUS>");
                while (dr.Read())
                {
                    rstXMLSB.Append("<MENU>");
                    rstXMLSB.Append("<MENUBM><![CDATA[").Append(dr["MENUBM"].ToString()).Append("]]></MENUBM>");
                    rstXMLSB.Append("<MENUNAME>");
                    rstXMLSB.Append("<![CDATA[").Append(getPreSpace(dr["LAYCODE"].ToString()));
                    rstXMLSB.Append(dr["MENUNAME"].ToString()).Append("]]>");
                    rstXMLSB.Append("</MENUNAME>");
                    rstXMLSB.Append("</MENU>");
                }
                rstXMLSB.Append("</MENUS>");
            }
            return rstXMLSB.ToString();
        }

        /// <summary>
        /// Same as the string overload, but takes the role ids from the LoginUser object.
        /// </summary>
        public string GetUserPurviewMenuXML(LoginUser msUser)
        {
            StringBuilder rstXMLSB = new StringBuilder();

            string RoleIds = new SysCommonInterface().GetRoleIdsByUserId(msUser);
            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT PUR_B1_10,PUR_B1_30 FROM PUR_B1 ");
            sqlSB.Append(" WHERE (PUR_B1_50='0' AND PUR_B1_60='0' AND PUR_B1_80='0' AND PUR_B1_90='1' AND PUR_B1_100='0') ");
            sqlSB.Append(" OR PUR_B1_10 IN (SELECT PUR_R2_20 FROM PUR_R2 WHERE PUR_R2_10 IN (").Append(RoleIds).Append(")) ");

            string strFilter = " 1=1 ";
            string sLeafMenuCode = string.Empty;
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                while (dr.Read())
                {
                    if (string.IsNullOrEmpty(sLeafMenuCode))
                    {
                        sLeafMenuCode = analysisMenuSQL(dr["PUR_B1_30"].ToString());
                    }
                    else
                    {
                        sLeafMenuCode += analysisMenuSQL(dr["PUR_B1_30"].ToString());
                    }
                }
            }

            if (!string.IsNullOrEmpty(sLeafMenuCode))
            {
                strFilter = strFilter + "AND PUR_B1_30 IN (" + sLeafMenuCode.ToString().TrimEnd(',') + ")";
            }
            else
            {
                strFilter = " 1>1 ";
            }

            sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT DISTINCT(PUR_B1_10) AS MENUID,PUR_B1_30 AS LAYCODE,PUR_B1_140 AS MENUBM, ");
            sqlSB.Append(" PUR_B1_20 AS MENUNAME FROM PUR_B1 WHERE ").Append(strFilter).Append(" ORDER BY PUR_B1_30 ASC ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                rstXMLSB.Append("<MENUS>");
                while (dr.Read())
                {
                    rstXMLSB.Append("<MENU>");
                    rstXMLSB.Append("<MENUBM><![CDATA[").Append(dr["MENUBM"].ToString()).Append("]]></MENUBM>");
                    rstXMLSB.Append("<MENUNAME>");
                    rstXMLSB.Append("<![CDATA[").Append(getPreSpace(dr["LAYCODE"].ToString()));
                    rstXMLSB.Append(dr["MENUNAME"].ToString()).Append("]]>");
                    rstXMLSB.Append("</MENUNAME>");
                    rstXMLSB.Append("</MENU>");
                }
                rstXMLSB.Append("</MENUS>");
            }
            return rstXMLSB.ToString();
        }

        /// <summary>
        /// Lists effective, shown menus of one organisation, sorted by code. MENUBM here carries
        /// PUR_B1_150 (the FUNCTION column), unlike GetUserPurviewMenuXML.
        /// </summary>
        public string GetAllMenuDicts(string sOrganId)
        {
            StringBuilder rstXML = new StringBuilder();
            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_20 AS MENUNAME,PUR_B1_30 AS LAYCODE,PUR_B1_150 AS MENUBM FROM PUR_B1 ");
            // PUR_B1_9990 is the column exposed as ORGANID in GetMenuDetailXMLById.
            sqlTextSB.Append(" WHERE PUR_B1_50='0' AND PUR_B1_60='0' AND PUR_B1_9990='").Append(sqlLiteral(sOrganId)).Append("' ORDER BY PUR_B1_30 ASC ");
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                rstXML.Append("<MENUS>");
                while (dr.Read())
                {
                    rstXML.Append("<MENU>");
                    rstXML.Append("<MENUBM><![CDATA[").Append(dr["MENUBM"].ToString()).Append("]]></MENUBM>");
                    rstXML.Append("<MENUNAME>");
                    rstXML.Append("<![CDATA[").Append(getPreSpace(dr["LAYCODE"].ToString())).Append(dr["MENUNAME"].ToString()).Append("]]>");
                    rstXML.Append("</MENUNAME>");
                    rstXML.Append("</MENU>");
                }
                rstXML.Append("</MENUS>");
            }
            return rstXML.ToString();
        }

        /// <summary>
        /// Returns every stored attribute of one menu as MENU XML, including looked-up names for
        /// its function and its two category codes.
        /// </summary>
        public string GetMenuDetailXMLById(string menuId)
        {
            StringBuilder rstXML = new StringBuilder();

            // The LEFT JOINs keep the menu row even when a category or function has no match,
            // leaving the joined names empty.
            string sqlText = "SELECT PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE,PUR_B1_40 AS ORDERNO,PUR_B1_50 AS EFFECT," +
                "PUR_B1_60 AS SHOWSIGN,PUR_B1_70 AS MENUDESC,PUR_B1_80 AS SYSSIGN,PUR_B1_90 AS LEAF," +
                "PUR_B1_100 AS PURVIEWSIGN,PUR_B1_110 AS PAGEPATH,PUR_B1_120 AS RANGESIGN,PUR_B1_130 AS IMGPATH," +
                "PUR_B1_140 AS MENUTYPE,PUR_B1_150 AS [FUNCTION],PUR_B1_160 AS [KEY],PUR_B1_170 AS REMARK1," +
                "PUR_B1_180 AS REMARK2,PUR_B1_190 AS CATEGORYCODE1,PUR_B1_200 AS CATEGORYCODE2," +
                "PUR_B1_9990 AS ORGANID,PUR_B1_9991 AS DEPTID,PUR_B1_9992 AS POSID,PUR_B1_9993 AS CLASSID," +
                "PUR_B1_9994 AS USERID,PUR_B1_9995 AS CREATETIME, " +
                "ORG_D1_40 AS FUNCTIONNAME,B1.BAS_A1_40 AS CATEGORYCODENAME1,B2.BAS_A1_40 AS CATEGORYCODENAME2 " +
                "FROM PUR_B1 " +
                "LEFT JOIN BAS_A1 B1 ON PUR_B1_190 = B1.BAS_A1_30 " +
                "LEFT JOIN BAS_A1 B2 ON PUR_B1_200 = B2.BAS_A1_30 " +
                "LEFT JOIN ORG_D1 D1 ON PUR_B1_150 = D1.ORG_D1_10 " +
                "WHERE PUR_B1_10=" + sqlIdList(menuId);//存在不宜修改为非数据库了的地方
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlText))
            {
                string upMenuId = string.Empty;

                rstXML.Append("<MENU>");
                while (dr.Read())
                {
                    // The parent id is not stored. It is found by looking up the code with the
                    // last six characters removed.
                    upMenuId = getUpMenuId(dr["MENUCODE"].ToString());

                    rstXML.Append("<MENUID>").Append(menuId).Append("</MENUID>");
                    rstXML.Append("<MENUNAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></MENUNAME>");
                    rstXML.Append("<MENUCODE>").Append(dr["MENUCODE"].ToString()).Append("</MENUCODE>");
                    rstXML.Append("<ORDER>").Append(dr["ORDERNO"].ToString()).Append("</ORDER>");
                    rstXML.Append("<EFFECT>").Append(dr["EFFECT"].ToString()).Append("</EFFECT>");
                    rstXML.Append("<SHOW>").Append(dr["showSign"].ToString()).Append("</SHOW>");
                    rstXML.Append("<MENUDESC><![CDATA[").Append(dr["MENUDESC"].ToString()).Append("]]></MENUDESC>");
                    rstXML.Append("<SYSSIGN>").Append(dr["sysSign"].ToString()).Append("</SYSSIGN>");
                    rstXML.Append("<LEAF>").Append(dr["LEAF"].ToString()).Append("</LEAF>");
                    rstXML.Append("<PURVIEWSIGN>").Append(dr["PURVIEWSIGN"].ToString()).Append("</PURVIEWSIGN>");
                    rstXML.Append("<MENUPATH><![CDATA[").Append(dr["PAGEPATH"].ToString()).Append("]]></MENUPATH>");
                    rstXML.Append("<RANGESIGN>").Append(dr["RANGESIGN"].ToString()).Append("</RANGESIGN>");
                    rstXML.Append("<IMGPATH><![CDATA[").Append(dr["IMGPATH"].ToString()).Append("]]></IMGPATH>");
                    rstXML.Append("<MENUTYPE>").Append(dr["MENUTYPE"].ToString()).Append("</MENUTYPE>");
                    rstXML.Append("<UPMENUID>").Append(upMenuId).Append("</UPMENUID>");
                    rstXML.Append("<FUNCTION>").Append(dr["FUNCTION"].ToString()).Append("</FUNCTION>");
                    rstXML.Append("<FUNCTIONNAME>").Append(dr["FUNCTIONNAME"].ToString()).Append("</FUNCTIONNAME>");
                    rstXML.Append("<KEY>").Append(dr["KEY"].ToString()).Append("</KEY>");
                    rstXML.Append("<REMARK1>").Append(dr["REMARK1"].ToString()).Append("</REMARK1>");
                    rstXML.Append("<REMARK2>").Append(dr["REMARK2"].ToString()).Append("</REMARK2>");
                    rstXML.Append("<CATEGORYCODE1>").Append(dr["CATEGORYCODE1"].ToString()).Append("</CATEGORYCODE1>");
                    rstXML.Append("<CATEGORYCODENAME1>").Append(dr["CATEGORYCODENAME1"].ToString()).Append("</CATEGORYCODENAME1>");
                    rstXML.Append("<CATEGORYCODE2>").Append(dr["CATEGORYCODE2"].ToString()).Append("</CATEGORYCODE2>");
                    rstXML.Append("<CATEGORYCODENAME2>").Append(dr["CATEGORYCODENAME2"].ToString()).Append("</CATEGORYCODENAME2>");
                    rstXML.Append("<ORGANID>").Append(dr["ORGANID"].ToString()).Append("</ORGANID>");
                    rstXML.Append("<DEPTID>").Append(dr["DEPTID"].ToString()).Append("</DEPTID>");
                    rstXML.Append("<POSID>").Append(dr["POSID"].ToString()).Append("</POSID>");
                    rstXML.Append("<CLASSID>").Append(dr["CLASSID"].ToString()).Append("</CLASSID>");
                    // USERID is always written empty, even though the query reads PUR_B1_9994.
                    rstXML.Append("<USERID></USERID>");
                    rstXML.Append("<CREATETIME>").Append(dr["CREATETIME"].ToString()).Append("</CREATETIME>");
                }
                rstXML.Append("</MENU>");
            }
            return rstXML.ToString();
        }

        /// <summary>
        /// Returns the id of a leaf menu whose MENUTYPE is '1'. If several match, the last one read
        /// wins, and none gives an empty string.
        /// </summary>
        public string GetPurviewMenuId()
        {
            string rstMenuId = string.Empty;
            string strSql = "SELECT PUR_B1_10 AS MENUID FROM PUR_B1 WHERE PUR_B1_90='1' AND PUR_B1_140='1'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                string sLeafMenuCode = string.Empty;
                while (dr.Read())
                {
                    rstMenuId = dr["MENUID"].ToString();
                }
            }

            return rstMenuId;
        }

        /// <summary>
        /// Returns effective, system-flag-0 menus of levels one and two as a DataTable. A missing
        /// data set gives an empty table with no columns.
        /// </summary>
        public DataTable GetAllMenuTable(string sOrganId)
        {
            DataTable dtMenu = new DataTable();
            string strSql = " SELECT PUR_B1_10, PUR_B1_20, PUR_B1_30, PUR_B1_40, PUR_B1_50, PUR_B1_60, PUR_B1_70, PUR_B1_80, PUR_B1_90, PUR_B1_100, PUR_B1_110, PUR_B1_120, PUR_B1_130, PUR_B1_140, PUR_B1_150, PUR_B1_160, PUR_B1_170, PUR_B1_180, PUR_B1_190, PUR_B1_200, PUR_B1_210, PUR_B1_220, PUR_B1_230 FROM PUR_B1 WHERE PUR_B1_50=0 AND PUR_B1_80='0' AND LEN(PUR_B1_30) <= 12 ORDER BY PUR_B1_30 ASC,PUR_B1_40 ASC ";
            DataSet dsMenu = DataAccessor.ExecuteDataSet(strSql);
            if (dsMenu != null && dsMenu.Tables.Count > 0)
            {
                dtMenu = dsMenu.Tables[0];
            }
            return dtMenu;
        }

        /// <summary>
        /// Returns the menu and all its descendants as id/name pairs, because the LIKE prefix also
        /// matches the menu's own code. They are ordered by the order column, not by tree position.
        /// </summary>
        public List<MsMenu> GetSubMenusByUpId(string sMenuId)
        {
            List<MsMenu> subMenuList = new List<MsMenu>();

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10,PUR_B1_20 FROM PUR_B1 WHERE PUR_B1_30 ");
            sqlTextSB.Append(" LIKE (SELECT PUR_B1_30 FROM PUR_B1 WHERE PUR_B1_10=").Append(sqlIdList(sMenuId)).Append(")+'%' ");
            sqlTextSB.Append(" ORDER BY PUR_B1_40 ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                MsMenu menu = null;
                while (dr.Read())
                {
                    menu = new MsMenu();
                    menu.MenuId = dr["PUR_B1_10"].ToString();
                    menu.MenuName = dr["PUR_B1_20"].ToString();
                    subMenuList.Add(menu);
                }
            }
            return subMenuList;
        }

        /// <summary>
        /// An empty menuParamentId means insert, and anything else means update of that PUR_B2 row.
        /// </summary>
        public MsResult SaveMenuParament(MsMenuParament msMenuParament)
        {
            MsResult msResult = new MsResult();

            if (string.IsNullOrEmpty(msMenuParament.menuParamentId))     //新增
            {
                msResult = addMenuParament(msMenuParament);
            }
            else
            {
                msResult = updateMenuParament(msMenuParament);
            }

            return msResult;
        }

        /// <summary>
        /// Reads one parameter with its menu name and the names of its validity flag and
        /// categories. An empty id, or no matching row, returns an empty object.
        /// </summary>
        public MsMenuParament GetMsMenuParamentById(string paramentId)
        {
            MsMenuParament menuParament = new MsMenuParament();            

            if (string.IsNullOrEmpty(paramentId)) return menuParament;
            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B2_10, PUR_B2_20, PUR_B2_30, PUR_B2_40, PUR_B2_50, PUR_B2_60,");
            sqlTextSB.Append(" PUR_B2_70, PUR_B2_80, PUR_B2_90, PUR_B2_100, PUR_B2_110, PUR_B2_120, ");
            sqlTextSB.Append(" PUR_B2_130,P1.PUR_B1_20 AS menuName,B1.BAS_A1_40 as valideFlagName,");
            sqlTextSB.Append(" B2.BAS_A1_40 as categoryName1,B3.BAS_A1_40 as categoryName2 ");
            sqlTextSB.Append(" FROM PUR_B2 ");
            sqlTextSB.Append(" LEFT JOIN BAS_A1 B1 ON PUR_B2_60 = B1.BAS_A1_30 ");
            sqlTextSB.Append(" LEFT JOIN BAS_A1 B2 ON PUR_B2_90 = B2.BAS_A1_30 ");
            sqlTextSB.Append(" LEFT JOIN BAS_A1 B3 ON PUR_B2_100 = B3.BAS_A1_30 ");
            sqlTextSB.Append(" LEFT JOIN PUR_B1 P1 ON PUR_B2_20 = P1.PUR_B1_10 ");
            sqlTextSB.Append(" WHERE PUR_B2_10=").Append(sqlIdList(paramentId));

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {                
                while (dr.Read())
                {   
                    menuParament.menuParamentId = dr["PUR_B2_10"].ToString();
                    menuParament.menuId = dr["PUR_B2_20"].ToString();
                    menuParament.menuName = dr["menuName"].ToString();
                    menuParament.paramentName = dr["PUR_B2_30"].ToString();
                    menuParament.paramentValue = dr["PUR_B2_40"].ToString();
                    menuParament.paramentDesc = dr["PUR_B2_50"].ToString();
                    menuParament.valideFlag = dr["PUR_B2_60"].ToString();
                    menuParament.valideFlagName = dr["valideFlagName"].ToString();
                    menuParament.remark1 = dr["PUR_B2_70"].ToString();
                    menuParament.remark2 = dr["PUR_B2_80"].ToString();
                    menuParament.categoryCode1 = dr["PUR_B2_90"].ToString();
                    menuParament.categoryCode2 = dr["PUR_B2_100"].ToString();
                    menuParament.categoryCodeName1 = dr["categoryName1"].ToString();
                    menuParament.categoryCodeName2 = dr["categoryName2"].ToString();                    
                }
            }
            return menuParament;
        }

        /// <summary>
        /// Deletes PUR_B2 rows by id. A comma list such as "3,4" deletes several, and every part
        /// must parse as a number.
        /// </summary>
        public MsResult DeleteParament(string paramentId)
        {
            MsResult msResult = new MsResult();

            if (string.IsNullOrEmpty(paramentId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                // sqlIdList normalises each part, so " 3, 04" becomes "3,4" inside the IN list.
                string strCmdText = "DELETE FROM PUR_B2 WHERE PUR_B2_10 IN (" + sqlIdList(paramentId) + ")";

                int iRecord = DataAccessor.ExecuteNonQuery(strCmdText);
                if (iRecord > 0)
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

        /// <summary>
        /// Returns every parameter attached to one menu, with the same joined names as
        /// GetMsMenuParamentById. An empty id gives an empty list.
        /// </summary>
        public List<MsMenuParament> GetParamentListByMenuId(string menuId)
        {
            List<MsMenuParament> menuParamenList = new List<MsMenuParament>();

            if (string.IsNullOrEmpty(menuId)) return menuParamenList;
            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B2_10, PUR_B2_20, PUR_B2_30, PUR_B2_40, PUR_B2_50, PUR_B2_60, ");
            sqlTextSB.Append(" PUR_B2_70, PUR_B2_80, PUR_B2_90, PUR_B2_100, PUR_B2_110, PUR_B2_120, PUR_B2_130,");
            sqlTextSB.Append(" P1.PUR_B1_20 AS menuName,B1.BAS_A1_40 as valideFlagName,");
            sqlTextSB.Append(" B2.BAS_A1_40 as categoryName1,B3.BAS_A1_40 as categoryName2 ");
            sqlTextSB.Append(" FROM PUR_B2 ");
            sqlTextSB.Append(" LEFT JOIN BAS_A1 B1 ON PUR_B2_60 = B1.BAS_A1_30 ");
            sqlTextSB.Append(" LEFT JOIN BAS_A1 B2 ON PUR_B2_90 = B2.BAS_A1_30 ");
            sqlTextSB.Append(" LEFT JOIN BAS_A1 B3 ON PUR_B2_100 = B3.BAS_A1_30 ");
            sqlTextSB.Append(" LEFT JOIN PUR_B1 P1 ON PUR_B2_20 = P1.PUR_B1_10 ");
            sqlTextSB.Append(" WHERE PUR_B2_20=").Append(sqlIdList(menuId));

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                MsMenuParament menuParament = null;
                while (dr.Read())
                {
                    menuParament = new MsMenuParament();
                    menuParament.menuParamentId = dr["PUR_B2_10"].ToString();
                    menuParament.menuId = dr["PUR_B2_20"].ToString();
                    menuParament.menuName = dr["menuName"].ToString();
                    menuParament.paramentName = dr["PUR_B2_30"].ToString();
                    menuParament.paramentValue = dr["PUR_B2_40"].ToString();
                    menuParament.paramentDesc = dr["PUR_B2_50"].ToString();
                    menuParament.valideFlag = dr["PUR_B2_60"].ToString();
                    menuParament.valideFlagName = dr["valideFlagName"].ToString();
                    menuParament.remark1 = dr["PUR_B2_70"].ToString();
                    menuParament.remark2 = dr["PUR_B2_80"].ToString();
                    menuParament.categoryCode1 = dr["PUR_B2_90"].ToString();
                    menuParament.categoryCode2 = dr["PUR_B2_100"].ToString();
                    menuParament.categoryCodeName1 = dr["categoryName1"].ToString();
                    menuParament.categoryCodeName2 = dr["categoryName2"].ToString();
                    menuParamenList.Add(menuParament);
                }
            }
            return menuParamenList;
        }

        /// <summary>
        /// Only effective menus with system flag '0' are returned. GetAllMenuData below returns
        /// every row.
        /// </summary>
        public DataSet GetAllParamentData()
        {
            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS menuId,PUR_B1_20 AS menuName,PUR_B1_30 AS menuLayer ");
            sqlTextSB.Append(" FROM PUR_B1 WHERE PUR_B1_50 = 0 AND PUR_B1_80='0' ORDER BY PUR_B1_30 ASC,PUR_B1_40 ASC ");
            return DataAccessor.ExecuteDataSet(sqlTextSB.ToString());
        }

        public DataSet GetAllMenuData()
        {
            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS menuId,PUR_B1_20 AS menuName,PUR_B1_30 AS menuLayer ");
            sqlTextSB.Append(" FROM PUR_B1  ORDER BY PUR_B1_30 ASC,PUR_B1_40 ASC ");
            return DataAccessor.ExecuteDataSet(sqlTextSB.ToString());
        }
        #endregion

        #region 私有方法
        #region 更新或保存之前的操作内部方法
        /// <summary>
        /// 新建菜单参数
        /// </summary>
        /// <param name="msOperate"></param>
        private MsResult addMenuParament(MsMenuParament msOperate)
        {
            // Inserts a PUR_B2 row keyed by the value of DataUtils.GetMaxId. That id is returned
            // as resultNum on success.
            MsResult msResult = new MsResult();

            StringBuilder sqlTextSB = new StringBuilder();
            try
            {
                int iMenuParamentId = DataUtils.GetMaxId("PUR_B2", "PUR_B2_10");

                sqlTextSB.Append("INSERT INTO PUR_B2(");
                sqlTextSB.Append(" PUR_B2_10,PUR_B2_20,PUR_B2_30,PUR_B2_40,PUR_B2_50,PUR_B2_60, ");
                sqlTextSB.Append(" PUR_B2_70,PUR_B2_80,PUR_B2_90,PUR_B2_100) ");
                sqlTextSB.Append(" VALUES (");

                sqlTextSB.Append("'").Append(iMenuParamentId).Append("',");
                sqlTextSB.Append("'").Append(sqlLiteral(msOperate.menuId)).Append("',");
                // Name, value, description and remarks use string.Replace directly. A null in any
                // of them throws inside the try and comes back as "-990".
                sqlTextSB.Append("'").Append(msOperate.paramentName.Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(msOperate.paramentValue.Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(msOperate.paramentDesc.Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(sqlLiteral(msOperate.valideFlag)).Append("',");
                sqlTextSB.Append("'").Append(msOperate.remark1.Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(msOperate.remark2.Replace("'", "''")).Append("',");
                sqlTextSB.Append("'").Append(sqlLiteral(msOperate.categoryCode1)).Append("',");
                sqlTextSB.Append("'").Append(sqlLiteral(msOperate.categoryCode2)).Append("')");

                int iRecord = DataAccessor.ExecuteNonQuery(sqlTextSB.ToString());

                if (iRecord > 0)
                {
                    msResult.resultNum = iMenuParamentId.ToString();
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
        /// 更新菜单参数
        /// </summary>
        /// <param name="msMenuParament"></param>
        private MsResult updateMenuParament(MsMenuParament msMenuParament)
        {
            // Updates the editable columns of one PUR_B2 row. The owning menu id (PUR_B2_20) is
            // never changed here.
            MsResult msResult = new MsResult();

            StringBuilder sqlTextSB = new StringBuilder();
            try
            {
                sqlTextSB.Append(" update PUR_B2 set ");
                sqlTextSB.Append(" PUR_B2_30='").Append(msMenuParament.paramentName.Replace("'", "''")).Append("',");
                sqlTextSB.Append(" PUR_B2_40='").Append(msMenuParament.paramentValue.Replace("'", "''")).Append("',");
                sqlTextSB.Append(" PUR_B2_50='").Append(msMenuParament.paramentDesc.Replace("'", "''")).Append("',");
                sqlTextSB.Append(" PUR_B2_60='").Append(sqlLiteral(msMenuParament.valideFlag)).Append("',");
                sqlTextSB.Append(" PUR_B2_70='").Append(msMenuParament.remark1.Replace("'", "''")).Append("',");
                sqlTextSB.Append(" PUR_B2_80='").Append(msMenuParament.remark2.Replace("'", "''")).Append("',");
                sqlTextSB.Append(" PUR_B2_90='").Append(sqlLiteral(msMenuParament.categoryCode1)).Append("',");
                sqlTextSB.Append(" PUR_B2_100='").Append(sqlLiteral(msMenuParament.categoryCode2)).Append("' ");
                sqlTextSB.Append(" where PUR_B2_10=").Append(sqlIdList(msMenuParament.menuParamentId));

                int iRecord = DataAccessor.ExecuteNonQuery(sqlTextSB.ToString());

                if (iRecord > 0)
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

        /// <summary>
        /// Finds the parent's id by dropping the last six-character segment of a code. An empty
        /// code gives an empty id.
        /// </summary>
        private string getUpMenuId(string sMenuCode)
        {
            string upMenuId = string.Empty;
            if (!string.IsNullOrEmpty(sMenuCode))
            {
                // For "000001000002" the parent code is "000001". For a six-character code the
                // prefix is empty, so only a row with an empty code could match.
                string upCode = sMenuCode.Substring(0, sMenuCode.Length - 6);

                string sSQLText = "SELECT PUR_B1_10 AS MENUID FROM PUR_B1 WHERE PUR_B1_30='" + upCode + "'";

                using (IDataReader dr = DataAccessor.ExecuteReader(sSQLText))
                {
                    while (dr.Read())
                    {
                        upMenuId = dr["MENUID"].ToString();
                    }
                }
            }
            return upMenuId;
        }

        //分析菜单字符
        private string analysisMenuSQL(string sLeafMenuCode)
        {
            // Turns a code into a list of quoted SQL literals for itself and every ancestor, each
            // followed by a comma.
            string rstSQL = string.Empty;
            if (!string.IsNullOrEmpty(sLeafMenuCode))
            {
                int codeLength = sLeafMenuCode.Length;
                int groupNum = codeLength / 6;
                for (int i = 0; i < groupNum; i++)
                {
                    // For "000001000002", i=0 gives '000001000002' and i=1 gives '000001', so the
                    // result is '000001000002','000001', and callers trim the trailing comma.
                    rstSQL = rstSQL + "'" + sLeafMenuCode.Substring(0, codeLength - i * 6) + "',";
                }
            }
            return rstSQL;
        }
        #endregion

        #region 菜单相关
        /// <summary>
        /// Builds the management MENUS XML for non-administrators. Each menu linked to the roles
        /// through PUR_R3 becomes a LAYONE element with OPER="1", and its descendants are nested in
        /// it.
        /// </summary>
        private string getModManageMenuXML(string roleIds)
        {
            StringBuilder xmlSB = new StringBuilder();

            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append("SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE ");
            // The role id string is inserted into the IN list as given, so it must already be a
            // comma list of values.
            sqlSB.Append("FROM PUR_B1 WHERE PUR_B1_10 IN(SELECT PUR_R3_20 FROM PUR_R3 WHERE PUR_R3_10 IN(").Append(roleIds).Append("))");//存在不宜修改 为非数据库模式的地方
            sqlSB.Append("AND PUR_B1_50='0' AND PUR_B1_60='0' AND PUR_B1_140='0' ORDER BY PUR_B1_80 ASC,PUR_B1_40 ASC");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                xmlSB.Append("<MENUS>");
                while (dr.Read())
                {
                    xmlSB.Append("<LAYONE OPER=\"1\">");
                    xmlSB.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                    xmlSB.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                    getSubMenu(dr["MENUCODE"].ToString(), ref xmlSB);
                    xmlSB.Append("</LAYONE>");
                }
                xmlSB.Append("</MENUS>");
            }
            return xmlSB.ToString();
        }

        /// <summary>
        /// Appends the effective, shown, MENUTYPE-0 descendants of one menu into the caller's
        /// builder, as LAYTWO elements with nested LAYTHREE elements.
        /// </summary>
        private void getSubMenu(string sUpMenuCode, ref StringBuilder sbSubMenuXML)
        {
            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE, ");
            sqlSB.Append(" PUR_B1_90 AS LEAF,PUR_B1_100 AS PURSIGN,PUR_B1_120 AS DATARANGESIGN ");
            // Sorting by code places each level-two row directly before its own level-three rows,
            // which the tag nesting below depends on.
            sqlSB.Append(" FROM PUR_B1 WHERE PUR_B1_30 LIKE '").Append(sUpMenuCode).Append("%' AND LEN(PUR_B1_30)>").Append(sUpMenuCode.Length.ToString());
            sqlSB.Append(" AND PUR_B1_50='0' AND PUR_B1_60='0' AND PUR_B1_140='0' ORDER BY PUR_B1_30 ASC,PUR_B1_40 ASC");
            int layTwoMenuHasSub = 0;     //针对第二层菜单是否有子菜单判断
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                string layTwoSign = string.Empty;

                int layerCode = 0;  //用来存储菜单树级层
                string layThreeXML = string.Empty;
                while (dr.Read())
                {
                    layerCode = dr["MENUCODE"].ToString().Length;

                    // A twelve-character code opens a LAYTWO element. Every other code length is
                    // written as a LAYTHREE.
                    if (layerCode == 12)  //二级菜单
                    {
                        layTwoMenuHasSub++;

                        // layThreeXML holds the closing tag of the previous LAYTWO. It is empty
                        // before the first row, so each new level-two element first closes the one
                        // before it.
                        sbSubMenuXML.Append(layThreeXML);
                        sbSubMenuXML.Append("<LAYTWO LEAF=\"").Append(dr["LEAF"].ToString()).Append("\">");
                        sbSubMenuXML.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                        sbSubMenuXML.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                        if (dr["LEAF"].ToString() == "0")
                        {
                            layTwoSign = "0";
                        }
                        else
                        {
                            // Only leaf level-two menus carry PURSIGN, while DATARANGESIGN is
                            // written for both kinds.
                            sbSubMenuXML.Append("<PURSIGN>").Append(dr["PURSIGN"].ToString()).Append("</PURSIGN>");
                        }
                        sbSubMenuXML.Append("<DATARANGESIGN>").Append(dr["DATARANGESIGN"].ToString()).Append("</DATARANGESIGN>");
                    }
                    else//三级菜单
                    {
                        sbSubMenuXML.Append("<LAYTHREE LEAF=\"").Append(dr["LEAF"].ToString()).Append("\">");
                        sbSubMenuXML.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                        sbSubMenuXML.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                        sbSubMenuXML.Append("<PURSIGN>").Append(dr["PURSIGN"].ToString()).Append("</PURSIGN>");
                        sbSubMenuXML.Append("<DATARANGESIGN>").Append(dr["DATARANGESIGN"].ToString()).Append("</DATARANGESIGN>");
                        sbSubMenuXML.Append("</LAYTHREE>");
                    }

                    // Set after every row, so the next level-two element always closes the current
                    // one.
                    layThreeXML = "</LAYTWO>";
                }
                // The last LAYTWO is closed here, and only if at least one was opened.
                if (layTwoMenuHasSub > 0)
                {
                    sbSubMenuXML.Append("</LAYTWO>");
                }
            }
        }

        //管理员菜单列表
        private string getAdminManageMenuXML()
        {
            // Builds the administrator's management MENUS XML from every effective, shown
            // first-level menu. Their SYSSIGN goes into the OPER attribute.
            string rstXML = string.Empty;

            StringBuilder rstMenuXMLSB = new StringBuilder();

            StringBuilder sqlSB = new StringBuilder();

            sqlSB.Append(" SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE,PUR_B1_80 AS SYSSIGN ");
            sqlSB.Append(" FROM PUR_B1 WHERE LEN(PUR_B1_30)=6 AND PUR_B1_50='0' AND PUR_B1_60='0' AND PUR_B1_140='0'");
            sqlSB.Append(" ORDER BY PUR_B1_80 ASC,PUR_B1_40 ASC");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                rstMenuXMLSB.Append("<MENUS>");
                while (dr.Read())
                {
                    string sysSign = dr["SYSSIGN"].ToString();
                    // Menus with SYSSIGN "0" are listed without children. Any other value gets the
                    // full nested subtree from getSubMenu.
                    if (sysSign == "0")
                    {
                        rstMenuXMLSB.Append("<LAYONE OPER=\"").Append(dr["SYSSIGN"].ToString()).Append("\">");
                        rstMenuXMLSB.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                        rstMenuXMLSB.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                        rstMenuXMLSB.Append("</LAYONE>");
                    }
                    else
                    {
                        rstMenuXMLSB.Append("<LAYONE OPER=\"").Append(dr["SYSSIGN"].ToString()).Append("\">");
                        rstMenuXMLSB.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                        rstMenuXMLSB.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                        getSubMenu(dr["MENUCODE"].ToString(), ref rstMenuXMLSB);
                        rstMenuXMLSB.Append("</LAYONE>");
                    }
                }
                rstMenuXMLSB.Append("</MENUS>");
            }
            return rstMenuXMLSB.ToString();
        }

        /// <summary>
        /// Same switch as getCSPurviewMenuByModId, but the full tree comes from
        /// getMenuAllSubXMLById, whose leaf URLs come from ORG_D1 and include encoded parameters.
        /// </summary>
        private string getPurviewMenuByModId(string sModMenuId, bool bContainSub, string sUserPurviewMenuIds)
        {
            string rstMenuXML = string.Empty;

            string sLayOneXML = string.Empty;

            if (bContainSub)
            {
                sLayOneXML = getMenuAllSubXMLById(sModMenuId, sUserPurviewMenuIds);
            }
            else
            {
                sLayOneXML = getMenuXMLById(sModMenuId);
            }
            return sLayOneXML;
        }

        /// <summary>
        /// Reads one first-level menu's name, code and image into an MsMenuInformation. It returns
        /// null only when the id is empty.
        /// </summary>
        private MsMenuInformation getPurviewMenuByModId(string sModMenuId, string sUserPurviewMenuIds)
        {
            MsMenuInformation menuInfo = new MsMenuInformation();

            // The object is created before this check, but an empty id still returns null, which
            // callers use to skip the entry.
            if (string.IsNullOrEmpty(sModMenuId)) return null;

            List<string> lstMenuSQL = new List<string>();
            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_20 AS str20,PUR_B1_30 AS str30,PUR_B1_130 AS str130 ");
            sqlTextSB.Append(" FROM PUR_B1 WHERE PUR_B1_10=").Append(sModMenuId);

            lstMenuSQL.Add(sqlTextSB.ToString());

            sqlTextSB.Clear();

            using (IDataReader dr = DataAccessor.ExecuteReader(lstMenuSQL[0].ToString()))
            {
                while (dr.Read())
                {
                    menuInfo.str10 = sModMenuId;
                    menuInfo.str20 = dr["str20"].ToString();
                    menuInfo.str30 = dr["str30"].ToString();
                    menuInfo.str130 = dr["str130"].ToString();
                }
            }
            return menuInfo;
        }

        /// <summary>
        /// Reads several menus with one IN query, where menuId is a comma list, sorted by the order
        /// column. An empty list returns an empty list without querying.
        /// </summary>
        private List<MsMenuInformation> getMenuInfoByMenuId(string menuId)
        {
            List<MsMenuInformation> menuInfoList = new List<MsMenuInformation>();

            if (string.IsNullOrEmpty(menuId)) return menuInfoList;

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS str10,PUR_B1_20 AS str20,PUR_B1_30 AS str30,PUR_B1_130 AS str130 ");
            sqlTextSB.Append(" FROM PUR_B1 WHERE PUR_B1_10 in (").Append(menuId).Append(")")
            .Append(" ORDER BY PUR_B1_40 ");

            MsMenuInformation menuInfo = null;

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                while (dr.Read())
                {
                    menuInfo = new MsMenuInformation();
                    menuInfo.str10 = dr["str10"].ToString();
                    menuInfo.str20 = dr["str20"].ToString();
                    menuInfo.str30 = dr["str30"].ToString();
                    menuInfo.str130 = dr["str130"].ToString();

                    menuInfoList.Add(menuInfo);
                }
            }

            sqlTextSB.Clear();

            return menuInfoList;
        }

        /// <summary>
        /// Builds the LAYONE XML for one first-level menu with its permitted level-two and
        /// level-three children. Leaf page URLs carry encoded parameters.
        /// </summary>
        private string getMenuAllSubXMLById(string sMenuId, string sUserPurviewMenuIds)
        {
            StringBuilder rstMenuXMLSB = new StringBuilder();

            if (string.IsNullOrEmpty(sMenuId)) return "";

            string sLayOneCode = string.Empty;
            sLayOneCode = getMenuCodeById(sMenuId);
            // All PUR_B2 parameters are loaded once here and filtered in memory for each leaf, so
            // there is no parameter query per menu.
            DataSet menuData = getMenuParamData();

            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT PUR_B1_20 AS MENUNAME,PUR_B1_130 AS IMGURL FROM PUR_B1 WHERE PUR_B1_10=").Append(sqlIdList(sMenuId));
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {

                rstMenuXMLSB.Append("<LAYONE>");
                while (dr.Read())
                {
                    rstMenuXMLSB.Append("<ID>").Append(sMenuId).Append("</ID>");
                    rstMenuXMLSB.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                    rstMenuXMLSB.Append("<IMGURL><![CDATA[").Append(dr["IMGURL"].ToString()).Append("]]></IMGURL>");
                    rstMenuXMLSB.Append(getLayTwoByModeCode(sLayOneCode, sUserPurviewMenuIds, menuData));
                }
                rstMenuXMLSB.Append("</LAYONE>");
            }
            return rstMenuXMLSB.ToString();
        }

        /// <summary>
        /// Returns the permitted direct children of one menu as MsMenuInformation objects, with
        /// permissions resolved from the user's roles. An empty menu id returns null.
        /// </summary>
        public List<MsMenuInformation> getMenuAllSubById(string sMenuId, string sUserId, string sUserType, string sOrganId)
        {
            List<MsMenuInformation> rstMenuXML = new List<MsMenuInformation>();

            RoleBLL roleBLL = new RoleBLL();
            string roleIds = new SysCommonInterface().GetRoleIdsByUserId(sUserId, sUserType, sOrganId);
            string sUserPurviewMenuIds = roleBLL.GetOperMenusByRoleIds(roleIds, sUserType);

            // Role and permission lookups run before this check, so an empty id still costs those
            // queries.
            if (string.IsNullOrEmpty(sMenuId)) return null;

            string sLayOneCode = string.Empty;
            sLayOneCode = getMenuCodeById(sMenuId);
            DataSet menuData = getMenuParamData();

            StringBuilder sqlSB = new StringBuilder();
            rstMenuXML = getLayByModeCode(sLayOneCode, sUserPurviewMenuIds, menuData);

            return rstMenuXML;
        }

        /// <summary>
        /// Same as the overload above, but takes the role ids from the LoginUser object.
        /// </summary>
        public List<MsMenuInformation> getMenuAllSubById(string sMenuId, LoginUser msUser)
        {
            List<MsMenuInformation> rstMenuXML = new List<MsMenuInformation>();

            RoleBLL roleBLL = new RoleBLL();
            string roleIds = new SysCommonInterface().GetRoleIdsByUserId(msUser);
            string sUserPurviewMenuIds = roleBLL.GetOperMenusByRoleIds(roleIds, msUser.UserType);

            if (string.IsNullOrEmpty(sMenuId)) return null;

            string sLayOneCode = string.Empty;
            sLayOneCode = getMenuCodeById(sMenuId);
            DataSet menuData = getMenuParamData();

            StringBuilder sqlSB = new StringBuilder();
            rstMenuXML = getLayByModeCode(sLayOneCode, sUserPurviewMenuIds, menuData);

            return rstMenuXML;
        }

        /// <summary>
        /// Like getCSLayTwoByModeCode, but a leaf's page URL is taken from ORG_D1_30 through the
        /// menu's function id, with the encoded parameter string appended.
        /// </summary>
        private string getLayTwoByModeCode(string sModMenuCode, string sUserPurviewMenuIds, DataSet menuData)
        {
            StringBuilder rstMenuXML = new StringBuilder();

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE,");
            // The LEFT JOIN keeps menus with no function, whose PAGEURL is then empty apart from
            // the appended parameters.
            sqlTextSB.Append(" PUR_B1_90 AS LEAF,ORG_D1_30 AS PAGEURL,PUR_B1_130 AS IMGURL ");
            sqlTextSB.Append(" FROM PUR_B1 LEFT JOIN ORG_D1 ON PUR_B1_150 = ORG_D1_10 ");
            sqlTextSB.Append(" WHERE PUR_B1_30 LIKE '").Append(sModMenuCode).Append("%'");
            sqlTextSB.Append(" AND LEN(PUR_B1_30)=12 AND PUR_B1_50='0' AND PUR_B1_60='0' ");
            sqlTextSB.Append(" ORDER BY PUR_B1_40 ASC,PUR_B1_30 ASC  ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                bool isExist = false;
                bool bFind = false;
                string layThreeXML = string.Empty;
                while (dr.Read())
                {
                    // A level-two menu is shown when it, or any menu below it, is permitted,
                    // because the check compares twelve-character code prefixes of permitted
                    // menus.
                    isExist = StringIsExistStringArray(dr["MENUID"].ToString(), sUserPurviewMenuIds);
                    if (isExist)
                    {
                        if (dr["LEAF"].ToString() == "1")
                        {
                            rstMenuXML.Append("<LAYTWO LEAF=\"").Append(dr["LEAF"].ToString()).Append("\">");
                            rstMenuXML.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                            rstMenuXML.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                            rstMenuXML.Append("<PAGEURL><![CDATA[").Append(dr["PAGEURL"].ToString());
                            // The parameter string starts with "?" and goes straight after the URL
                            // inside the same CDATA section.
                            rstMenuXML.Append(getMenuParaInfo(menuData, dr["MENUID"].ToString())).Append("]]></PAGEURL>");
                            rstMenuXML.Append("<IMGURL><![CDATA[").Append(dr["IMGURL"].ToString()).Append("]]></IMGURL>");
                            rstMenuXML.Append("</LAYTWO>");
                        }
                        else
                        {
                            layThreeXML = getLayThreeByLayTwoCode(bFind, dr["MENUCODE"].ToString(), sUserPurviewMenuIds, menuData);
                            rstMenuXML.Append("<LAYTWO LEAF=\"").Append(dr["LEAF"].ToString()).Append("\">");
                            rstMenuXML.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                            rstMenuXML.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                            rstMenuXML.Append("<IMGURL><![CDATA[").Append(dr["IMGURL"].ToString()).Append("]]></IMGURL>");
                            rstMenuXML.Append(layThreeXML);
                            rstMenuXML.Append("</LAYTWO>");
                        }
                    }
                }
            }
            return rstMenuXML.ToString();
        }

        /// <summary>
        /// Returns the permitted menus exactly one level below the given code as a flat list.
        /// Leaves carry a URL with encoded parameters in str110.
        /// </summary>
        private List<MsMenuInformation> getLayByModeCode(string sModMenuCode, string sUserPurviewMenuIds, DataSet menuData)
        {
            StringBuilder rstMenuXML = new StringBuilder();

            List<MsMenuInformation> menuInfoList = new List<MsMenuInformation>();

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE,");
            sqlTextSB.Append(" PUR_B1_90 AS LEAF,ORG_D1_30 AS PAGEURL,PUR_B1_130 AS IMGURL ");
            sqlTextSB.Append(" FROM PUR_B1 LEFT JOIN ORG_D1 ON PUR_B1_150 = ORG_D1_10 ");
            // Six single-character LIKE wildcards match codes exactly six characters longer than
            // the prefix, so only direct children come back.
            sqlTextSB.Append(" WHERE PUR_B1_30 LIKE '").Append(sModMenuCode).Append("______'");
            sqlTextSB.Append("  AND PUR_B1_50='0' AND PUR_B1_60='0' ");
            sqlTextSB.Append(" ORDER BY PUR_B1_40 ASC,PUR_B1_30 ASC  ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                bool isExist = false;
                string layThreeXML = string.Empty;
                while (dr.Read())
                {
                    MsMenuInformation menuInfo = new MsMenuInformation();
                    // The prefix length passed is twice the parent code length. A six-character
                    // parent gives 12, so a child passes when it or a descendant is permitted.
                    isExist = StringIsExistStringArray(dr["MENUID"].ToString(), sUserPurviewMenuIds, (sModMenuCode.Length * 2).ToString());
                    if (isExist)
                    {
                        if (dr["LEAF"].ToString() == "1")
                        {
                            menuInfo.str10 = dr["MENUID"].ToString();
                            menuInfo.str90 = dr["LEAF"].ToString();
                            menuInfo.str20 = dr["MENUNAME"].ToString();
                            string para = getMenuParaInfo(menuData, dr["MENUID"].ToString());
                            menuInfo.str110 = dr["PAGEURL"].ToString() + para;
                            menuInfo.str130 = dr["IMGURL"].ToString();
                            menuInfo.str30= dr["MENUCODE"].ToString();

                        }
                        else
                        {
                            menuInfo.str10 = dr["MENUID"].ToString();
                            menuInfo.str90 = dr["LEAF"].ToString();
                            menuInfo.str20 = dr["MENUNAME"].ToString();
                            menuInfo.str130 = dr["IMGURL"].ToString();
                            menuInfo.str30 = dr["MENUCODE"].ToString();
                        }
                        menuInfoList.Add(menuInfo);
                    }
                }
            }
            return menuInfoList;
        }

        /// <summary>
        /// Like getCSLayThreeByLayTwoCode, but leaf URLs come from ORG_D1_30 and are followed by
        /// the encoded parameter string.
        /// </summary>
        private string getLayThreeByLayTwoCode(bool bFind, string sLayTwoCode, string sUserPurviewMenuIds, DataSet menuData)
        {
            StringBuilder rstMenuXML = new StringBuilder();

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_10 AS MENUID,PUR_B1_20 AS MENUNAME,PUR_B1_30 AS MENUCODE,");
            sqlTextSB.Append(" PUR_B1_90 AS LEAF,ORG_D1_30 AS PAGEURL,PUR_B1_130 AS IMGURL ");
            sqlTextSB.Append(" FROM PUR_B1 LEFT JOIN ORG_D1 ON PUR_B1_150 = ORG_D1_10 ");
            sqlTextSB.Append(" WHERE PUR_B1_30 LIKE '").Append(sLayTwoCode).Append("%'");
            sqlTextSB.Append(" AND LEN(PUR_B1_30)=18 AND PUR_B1_50='0' AND PUR_B1_60='0' ");
            sqlTextSB.Append(" ORDER BY PUR_B1_40 ASC,PUR_B1_30 ASC  ");
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                bool isExist = false;
                bFind = false;
                while (dr.Read())
                {
                    // Level three uses an exact id match against the permitted list, so only
                    // directly granted leaves appear.
                    isExist = StringIsInStringArray(dr["MENUID"].ToString(), sUserPurviewMenuIds);
                    if (isExist)
                    {
                        rstMenuXML.Append("<LAYTHREE LEAF=\"").Append(dr["LEAF"].ToString()).Append("\">");
                        rstMenuXML.Append("<ID>").Append(dr["MENUID"].ToString()).Append("</ID>");
                        rstMenuXML.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                        rstMenuXML.Append("<PAGEURL><![CDATA[").Append(dr["PAGEURL"].ToString());
                        rstMenuXML.Append(getMenuParaInfo(menuData, dr["MENUID"].ToString())).Append("]]></PAGEURL>");
                        rstMenuXML.Append("<IMGURL><![CDATA[").Append(dr["IMGURL"].ToString()).Append("]]></IMGURL>");
                        rstMenuXML.Append("</LAYTHREE>");
                    }
                    if (isExist && !bFind)
                        bFind = true;
                }
            }
            return rstMenuXML.ToString();
        }

        /// <summary>
        /// Builds "tabid=&lt;menuId&gt;" plus "&amp;name=value" for every PUR_B2 row of that menu,
        /// then returns "?" followed by the Base64Lib encoding of that text.
        /// </summary>
        private string getMenuParaInfo(DataSet menuData, string menuId)
        {
            string paraInfo = "tabid=" + menuId;
            if (menuData != null && menuData.Tables.Count > 0)
            {
                // The filter compares PUR_B2_20 as text. For menu 15 with one parameter a=1,
                // paraInfo becomes "tabid=15&a=1" before encoding.
                DataRow[] rowsList = menuData.Tables[0].Select("PUR_B2_20='" + menuId + "'");
                foreach (DataRow dr in rowsList)
                {
                    paraInfo = paraInfo + "&" + dr["PUR_B2_30"].ToString() + "=" + dr["PUR_B2_40"].ToString();
                }
            }
            return "?" + Callemex.Utils.Base64Lib.Encode(paraInfo);
        }

        /// <summary>
        /// Loads the menu id, name and value of every parameter, for in-memory lookups during one
        /// tree build.
        /// </summary>
        private DataSet getMenuParamData()
        {
            string sqlCmdText = "SELECT PUR_B2_20,PUR_B2_30,PUR_B2_40 FROM PUR_B2 ";

            return DataAccessor.ExecuteDataSet(sqlCmdText);
        }

        /// <summary>
        /// Returns only a LAYONE header with id, name and image for one menu, without children. An
        /// empty id gives an empty string.
        /// </summary>
        private string getMenuXMLById(string sMenuId)
        {
            StringBuilder rstMenuXMLSB = new StringBuilder();
            if (string.IsNullOrEmpty(sMenuId)) return "";
            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT PUR_B1_20 AS MENUNAME,PUR_B1_130 AS IMGURL FROM PUR_B1 WHERE PUR_B1_10=").Append(sqlIdList(sMenuId));
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                rstMenuXMLSB.Append("<LAYONE>");
                while (dr.Read())
                {
                    rstMenuXMLSB.Append("<ID>").Append(sMenuId).Append("</ID>");
                    rstMenuXMLSB.Append("<NAME><![CDATA[").Append(dr["MENUNAME"].ToString()).Append("]]></NAME>");
                    rstMenuXMLSB.Append("<IMGURL><![CDATA[").Append(dr["IMGURL"].ToString()).Append("]]></IMGURL>");
                }
                rstMenuXMLSB.Append("</LAYONE>");
            }
            return rstMenuXMLSB.ToString();
        }

        /// <summary>
        /// Returns true only when menuId equals one whole element of the comma-split list. Either
        /// value being empty gives false.
        /// </summary>
        private bool StringIsInStringArray(string menuId, string userPurviewMenuIds)
        {
            bool bIsInArray = false;

            if (string.IsNullOrEmpty(menuId) || string.IsNullOrEmpty(userPurviewMenuIds)) return false;

            string[] mIdsArr = userPurviewMenuIds.Split(',');

            for (int i = 0; i < mIdsArr.Length; i++)
            {
                if (mIdsArr[i] == menuId)
                {
                    bIsInArray = true;
                    break;
                }
            }
            return bIsInArray;
        }

        //被字符包含即可，而不是完全一致
        private bool StringIsExistStringArray(string menuId, string userPurviewMenuIds)
        {
            // Returns true when menuId belongs to a menu whose code equals the first twelve
            // characters of some permitted menu's code. This covers level-two ancestors and
            // permitted level-one or level-two menus themselves.
            bool bIsExistArray = false;

            if (string.IsNullOrEmpty(menuId) || string.IsNullOrEmpty(userPurviewMenuIds)) return false;

            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT PUR_B1_10 from PUR_B1 WHERE PUR_B1_30 in ");
            // The prefix function depends on the configured database: substring for SQL Server and
            // mid otherwise. Both start at position 1.
            if (Callemex.Utils.DataAccessor.DataBaseType == DataBaseType.SqlServer)  //sql server 数据库模式下
            {
                sqlSB.Append(" (SELECT substring(PUR_B1_30,1,12) as a from PUR_B1 WHERE PUR_B1_10 in  ");

            }
            else//其他数据库模式下
            {
                sqlSB.Append(" (SELECT mid(PUR_B1_30,1,12) as a from PUR_B1 WHERE PUR_B1_10 in  ");
            }
            sqlSB.Append(" ( ").Append(userPurviewMenuIds).Append(" )) ");

            DataSet mDataSet = DataAccessor.ExecuteDataSet(sqlSB.ToString());

            if (mDataSet != null && mDataSet.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < mDataSet.Tables[0].Rows.Count; i++)
                {
                    // The permitted set is re-read from the database on every call, then scanned
                    // for menuId.
                    if (menuId == mDataSet.Tables[0].Rows[i]["PUR_B1_10"].ToString())
                    {
                        bIsExistArray = true;
                        break;
                    }
                }
            }
            return bIsExistArray;
        }

        /// <summary>
        /// Same check, but the prefix length comes from codenub instead of the fixed 12, so the
        /// caller chooses which ancestor level counts.
        /// </summary>
        private bool StringIsExistStringArray(string menuId, string userPurviewMenuIds, string codenub)
        {
            bool bIsExistArray = false;

            if (string.IsNullOrEmpty(menuId) || string.IsNullOrEmpty(userPurviewMenuIds)) return false;

            StringBuilder sqlSB = new StringBuilder();
            sqlSB.Append(" SELECT PUR_B1_10 from PUR_B1 WHERE PUR_B1_30 in ");
            if (Callemex.Utils.DataAccessor.DataBaseType == DataBaseType.SqlServer)  //sql server 数据库模式下
            {
                sqlSB.Append(" (SELECT substring(PUR_B1_30,1," + codenub + ") as a from PUR_B1 WHERE PUR_B1_10 in  ");

            }
            else//其他数据库模式下
            {
                sqlSB.Append(" (SELECT mid(PUR_B1_30,1," + codenub + ") as a from PUR_B1 WHERE PUR_B1_10 in  ");
            }
            sqlSB.Append(" ( ").Append(userPurviewMenuIds).Append(" )) ");

            DataSet mDataSet = DataAccessor.ExecuteDataSet(sqlSB.ToString());

            if (mDataSet != null && mDataSet.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < mDataSet.Tables[0].Rows.Count; i++)
                {
                    if (menuId == mDataSet.Tables[0].Rows[i]["PUR_B1_10"].ToString())
                    {
                        bIsExistArray = true;
                        break;
                    }
                }
            }
            return bIsExistArray;
        }

        /// <summary>
        /// Returns the PUR_B1_30 code for a menu id. An empty or unknown id gives an empty string,
        /// and a non-numeric id throws in sqlIdList.
        /// </summary>
        private string getMenuCodeById(string filterId)
        {
            string rstMenuCode = string.Empty;

            if (!string.IsNullOrEmpty(filterId))
            {
                StringBuilder sqlTextSB = new StringBuilder();
                sqlTextSB.Append(" SELECT PUR_B1_30 AS MENUCODE FROM PUR_B1 WHERE PUR_B1_10=").Append(sqlIdList(filterId));
                using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
                {
                    while (dr.Read())
                    {
                        rstMenuCode = dr["MENUCODE"].ToString();
                    }
                }
            }
            return rstMenuCode;
        }

        /// <summary>
        /// Convert.ToString turns a null object into an empty string, so null fields become ''
        /// literals. Quotes are doubled inside the literal.
        /// </summary>
        private static string sqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Splits on commas, trims each part and reparses it as a long. " 12, 007" becomes "12,7",
        /// and any non-numeric part throws a FormatException.
        /// </summary>
        private static string sqlIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = long.Parse(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Indents a name by its depth with full-width spaces, two per level below the first.
        /// </summary>
        private string getPreSpace(string menuCode)
        {
            string rstPreSpace = string.Empty;

            if (!string.IsNullOrEmpty(menuCode))
            {
                int codeLength = menuCode.Length;

                if (codeLength > 6)
                {
                    // An 18-character code is level 3, giving (3-1)*2 = 4 spaces. A 12-character
                    // code gives 2, and codes of six characters or fewer give none.
                    int spaceCount = codeLength / 6;
                    spaceCount = (spaceCount - 1) * 2;

                    for (int j = 0; j < spaceCount; j++)
                    {
                        rstPreSpace += "　";  //“　”
                    }
                }
            }
            return rstPreSpace;
        }

        /// <summary>
        /// Returns a menu's name, or an empty string when the id is empty or has no row.
        /// </summary>
        private string getMenuNameById(string menuId)
        {
            string rstMenuName = string.Empty;

            if (string.IsNullOrEmpty(menuId)) return string.Empty;
            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append(" SELECT PUR_B1_20 AS MENUNAME FROM PUR_B1 WHERE PUR_B1_10=").Append(sqlIdList(menuId));
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlTextSB.ToString()))
            {
                while (dr.Read())
                {
                    rstMenuName = dr["MENUNAME"].ToString();
                }
            }

            return rstMenuName;
        }

        /// <summary>
        /// Reduces a list of permitted menu ids to the comma-joined ids of their distinct
        /// first-level menus, sorted by the order column. Empty input returns an empty string.
        /// </summary>
        private string getLayOneMenuIds(string sLeafMenuIds)
        {
            string rstMenuIds = string.Empty;

            if (string.IsNullOrEmpty(sLeafMenuIds)) return "";

            StringBuilder sqlSB = new StringBuilder();

            sqlSB.Append(" SELECT PUR_B1_10 AS MENUID FROM PUR_B1 WHERE PUR_B1_30 IN (");
            // In SQL Server, SUBSTRING with start 0 and length 7 yields the first six characters,
            // which is the first-level segment of each code.
            sqlSB.Append(" SELECT distinct substring(PUR_B1_30,0,7) AS MENUCODE FROM PUR_B1 WHERE PUR_B1_10 IN (")
                .Append(sLeafMenuIds).Append(") ");
            sqlSB.Append(" ) ORDER BY PUR_B1_40 ASC ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSB.ToString()))
            {
                string mMenuId = string.Empty;
                while (dr.Read())
                {
                    mMenuId = dr["MENUID"].ToString();
                    if (string.IsNullOrEmpty(rstMenuIds))
                    {
                        rstMenuIds = mMenuId;
                    }
                    else
                    {
                        rstMenuIds = rstMenuIds + "," + mMenuId;
                    }
                }
            }
            return rstMenuIds;
        }

        //根据二级码查找获取一级码
        private string getModMenuCode(string sLeafMenuCode)
        {
            // Returns the first six characters of a code, which is its first-level segment, or an
            // empty string for empty input.
            string rstMenuCode = string.Empty;

            if (!string.IsNullOrEmpty(sLeafMenuCode))
            {
                rstMenuCode = sLeafMenuCode.Substring(0, 6);
            }

            return rstMenuCode;
        }

        /// <summary>
        /// 获取菜单XML中某个节点的值
        /// </summary>
        /// <param name="msMenu"> 菜单对象 </param>
        /// <param name="sElementName"> 节点名称 </param>
        /// <returns></returns>
        private string getElementValueByName(MsMenu msMenu, string sElementName)
        {
            // Parses msMenu.MenuXML again on every call and returns the text of the first direct
            // child with the given name. A missing child gives an empty string, and invalid XML
            // throws.
            string result = "";
            XElement ele = XElement.Parse(msMenu.MenuXML);
            IEnumerable<XElement> eles = from eTag in ele.Elements(sElementName) select eTag;

            if (null != eles)
            {
                foreach (XElement eTag in eles)
                {
                    result = eTag.Value;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取菜单级编码
        /// </summary>
        /// <param name="upMenuId"></param>
        /// <returns></returns>
        private string GetMenuCode(string upMenuId)
        {
            // Chooses the code for a new menu. No parent, or a parent with an empty code, gives
            // the next first-level code. Otherwise the result is the parent code plus its next
            // child segment.
            string menuCode = string.Empty;

            //如果父菜单为空则获取6位新菜单编码
            if (string.IsNullOrEmpty(upMenuId))
            {
                menuCode = GetNewMaxCode();
            }
            else //如果存在父菜单Id则需查询父菜单的菜单编码，有则序列新菜单编码，无则获取6位新菜单编码
            {
                StringBuilder sqlText = new StringBuilder();
                sqlText.Append("SELECT PUR_B1_30 FROM PUR_B1 WHERE PUR_B1_10='").Append(sqlLiteral(upMenuId)).Append("'");
                DataSet dsMenuCode = new DataSet();
                dsMenuCode = DataAccessor.ExecuteDataSet(sqlText.ToString());
                if (dsMenuCode != null)
                {
                    // Reads the parent's code from the first returned row, so the parent id is
                    // expected to exist.
                    string sCode = dsMenuCode.Tables[0].Rows[0]["PUR_B1_30"].ToString();
                    if (string.IsNullOrEmpty(sCode))
                    {
                        menuCode = GetNewMaxCode();
                    }
                    else
                    {
                        menuCode = GetSequenceMaxCode(upMenuId, sCode);
                    }
                }
            }
            return menuCode;
        }

        /// <summary>
        /// 新菜单编码
        /// </summary>
        /// <returns></returns>
        private string GetNewMaxCode()
        {
            // Finds the highest six-character code and adds one, padding with zeros to six digits.
            // An empty table gives "000001".
            string newMenuCode = string.Empty;

            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT MAX(PUR_B1_30) AS maxCount FROM PUR_B1 WHERE LEN(PUR_B1_30)=6 ");
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlText.ToString()))
            {
                while (dr.Read())
                {
                    string mStr = dr["maxCount"].ToString();
                    if (string.IsNullOrEmpty(mStr))
                    {
                        newMenuCode = "000001";
                    }
                    else
                    {
                        StringBuilder sbTemp = new StringBuilder();

                        // "000041" parses to 41 and becomes 42, and four zeros of padding make it
                        // "000042".
                        int nCodeLen = Convert.ToInt32(mStr) + 1;
                        for (int i = 6 - (Convert.ToString(nCodeLen)).Length, j = 0; j < i; j++)
                        {
                            sbTemp.Append("0");
                        }
                        newMenuCode = sbTemp.ToString() + nCodeLen.ToString();
                    }
                }
            }
            return newMenuCode;
        }

        /// <summary>
        /// 序列菜单编码
        /// </summary>
        /// <param name="upMenuId"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetSequenceMaxCode(string upMenuId, string code)
        {
            // Computes the next child code under a parent: the parent code followed by a six-digit
            // segment one above the highest existing child.
            string seqMenuCode = string.Empty;
            string nStr = Convert.ToString(code.Length + 6);
            StringBuilder sqlText = new StringBuilder();
            sqlText.Append(" SELECT MAX(PUR_B1_30) AS maxCount FROM PUR_B1  ");
            // Restricts to codes under the parent, excluding the parent's own code. LEN then keeps
            // exactly the next level.
            sqlText.Append(" WHERE PUR_B1_30 like (SELECT PUR_B1_30 FROM PUR_B1 WHERE PUR_B1_10='").Append(sqlLiteral(upMenuId)).Append("')+'%' ");
            sqlText.Append(" AND PUR_B1_30 NOT IN (SELECT PUR_B1_30 FROM PUR_B1 WHERE PUR_B1_10='").Append(sqlLiteral(upMenuId)).Append("') ");
            sqlText.Append(" AND LEN(PUR_B1_30)=").Append(nStr);

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlText.ToString()))
            {
                while (dr.Read())
                {
                    string mStr = dr["maxCount"].ToString();
                    if (string.IsNullOrEmpty(mStr))
                    {
                        seqMenuCode = "000001";
                    }
                    else
                    {
                        // Only the last six characters are incremented. Under "000001" the highest
                        // child "000001000007" gives "000007", and that becomes "000008".
                        string codeLastStr = mStr.Substring(mStr.Length - 6, 6);

                        StringBuilder sbTemp = new StringBuilder();
                        int nCodeLen = Convert.ToInt32(codeLastStr) + 1;
                        for (int i = 6 - (Convert.ToString(nCodeLen)).Length, j = 0; j < i; j++)
                        {
                            sbTemp.Append("0");
                        }
                        seqMenuCode = sbTemp.ToString() + nCodeLen.ToString();
                    }
                }
            }
            // With no children the segment is "000001", so the first child of "000001" is
            // "000001000001".
            seqMenuCode = code + seqMenuCode;
            return seqMenuCode;
        }

        /// <summary>
        /// 判断菜单是否改动父菜单
        /// </summary>
        /// <param name="sMenuId"></param>
        /// <param name="sAlteredUpMenuId"></param>
        /// <returns></returns>
        private bool isAlterUpMenu(string sMenuId, string sAlteredUpMenuId)
        {
            // Tells whether editing would change a menu's parent, judged by codes. The parent is
            // unchanged only when a first-level menu stays top-level, or when the code minus its
            // last segment equals the new parent's code.
            bool isAltered = default(bool);
            string oldMenuCode = getMenuCodeById(sMenuId);       //修改前菜单编码
            string upMenuCode = string.Empty;
            string newUpMenuCode = string.Empty;           //修改后父菜单编码

            // No new parent means top level, which is a change only if the menu currently sits
            // deeper than six characters.
            if (string.IsNullOrEmpty(sAlteredUpMenuId))
            {
                if (oldMenuCode.Length == 6)
                {
                    isAltered = false;
                }
                else
                {
                    isAltered = true;
                }
            }
            else
            {
                upMenuCode = getMenuCodeById(sAlteredUpMenuId);

                if (oldMenuCode.Length == 6)
                {
                    isAltered = true;
                }
                else
                {
                    // For the current code "000001000002" the present parent prefix is "000001",
                    // and the result is false only if the chosen parent's code is exactly that.
                    newUpMenuCode = oldMenuCode.Substring(0, oldMenuCode.Length - 6);
                    if (newUpMenuCode == upMenuCode)
                    {
                        isAltered = false;
                    }
                    else
                    {
                        isAltered = true;
                    }
                }
            }

            return isAltered;
        }

        /// <summary>
        /// 根据菜单Id获取层级编码
        /// </summary>
        /// <param name="sMenuId">菜单Id</param>
        /// <returns></returns>
        private string getMenuLayCodeById(string sMenuId)
        {
            // Returns a menu's code like getMenuCodeById, but quotes the id with sqlLiteral
            // instead of parsing it as a number.
            string rstMenuCode = string.Empty;

            if (string.IsNullOrEmpty(sMenuId)) return string.Empty;

            string sqlCmdText = "SELECT PUR_B1_30 AS LAYCODE FROM PUR_B1 WHERE PUR_B1_10='" + sqlLiteral(sMenuId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlCmdText))
            {
                while (dr.Read())
                {
                    rstMenuCode = dr["LAYCODE"].ToString();
                }
            }

            return rstMenuCode;
        }

        /// <summary>
        /// 获取顶级菜单编码
        /// </summary>
        /// <returns></returns>
        private string getStairMenuCode()
        {
            // Used when a moved menu becomes first-level: takes the largest six-character code and
            // adds one. An empty table or an all-zero code gives "000001".
            string rstMenuCode = string.Empty;

            //只取前一级菜单最大值序列加1作为新代码
            long lMenuCode = 1;                                                         //存储顶级菜单最大编码
            string strCmdText = "SELECT PUR_B1_30 AS MENUCODE FROM PUR_B1 WHERE LEN(PUR_B1_30)=6 ORDER BY PUR_B1_30 DESC";

            DataSet dsMenuCode = DataAccessor.ExecuteDataSet(strCmdText.ToString());

            //如果存在父级菜单取父级菜单最大值序列加1作为新代码,否则从1开始
            if (dsMenuCode != null && dsMenuCode.Tables[0].Rows.Count > 0)
            {
                string sMenuCode = dsMenuCode.Tables[0].Rows[0]["MENUCODE"].ToString();
                // Skips leading zeros and parses the rest. "000123" gives 123, then 124, formatted
                // back as "000124".
                for (int i = 0; i < sMenuCode.Length; i++)
                {
                    string sMenu = sMenuCode.Substring(i, 1);
                    if (sMenu != "0")
                    {
                        string sMenuPart = sMenuCode.Substring(i);
                        lMenuCode = Convert.ToInt64(sMenuPart) + 1;
                        // The 000000 format pads to at least six digits. A value above 999999
                        // prints all its digits.
                        rstMenuCode = string.Format("{0:000000}", lMenuCode);
                        break;
                    }
                }
            }

            // Covers both no existing rows and a highest code made only of zeros, which leaves
            // lMenuCode at 1.
            if (string.IsNullOrEmpty(rstMenuCode))
            {
                rstMenuCode = string.Format("{0:000000}", lMenuCode);
            }

            return rstMenuCode;
        }

        /// <summary>
        /// 根据父级Id获取子菜单编码
        /// </summary>
        /// <param name="sUpMenuId">父级菜单Id</param>
        /// <returns></returns>
        private string getSubMenuCode(string sUpMenuId)
        {
            // Used when a moved menu goes under a new parent: the parent code followed by the next
            // six-digit segment after its highest child, or "000001" when it has none.
            string rstMenuCode = string.Empty;
            long lMenuCode = 1;

            string upMenuCode = getMenuCodeById(sUpMenuId);

            int upCodeLength = upMenuCode.Length;
            int modCodeLength = upCodeLength + 6;
            string sMenuCode = string.Empty;

            StringBuilder sqlTextSB = new StringBuilder();
            sqlTextSB.Append("SELECT PUR_B1_30 AS MENUCODE FROM PUR_B1 WHERE PUR_B1_30 LIKE '").Append(upMenuCode);
            sqlTextSB.Append("%' AND LEN(PUR_B1_30) =").Append(modCodeLength).Append(" ORDER BY PUR_B1_30 DESC");

            DataSet dsMenuCode = DataAccessor.ExecuteDataSet(sqlTextSB.ToString());

            //如果存在父级菜单取父级菜单最大值序列加1作为新代码,否则从1开始
            if (dsMenuCode != null && dsMenuCode.Tables.Count > 0)
            {
                if (dsMenuCode.Tables[0].Rows.Count > 0)
                {
                    sMenuCode = dsMenuCode.Tables[0].Rows[0]["MENUCODE"].ToString();
                    // The segment right after the parent code is incremented. For parent "000002"
                    // with highest child "000002000005", this gives "000006".
                    long omitValue = Convert.ToInt64(sMenuCode.Substring(upCodeLength, 6));
                    rstMenuCode = string.Format("{0:000000}", omitValue + 1);
                }
                else
                {
                    rstMenuCode = string.Format("{0:000000}", lMenuCode);
                }
            }

            // The parent code is prepended here, so the result is six characters longer than the
            // parent's code.
            rstMenuCode = upMenuCode + rstMenuCode;
            return rstMenuCode;
        }
        #endregion
        #endregion
    }
}
