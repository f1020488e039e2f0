/*
 * Stores and reads panels, organisation layouts, per-user layouts and style attributes by building
 * SQL text and running it through DataAccessor. PSN_C3 rows become MsPlate objects. PSN_C1 rows
 * hold layout settings, and PSN_C2 rows link a layout to its panels by cell number and order.
 * PSN_B1 and PSN_B2 hold a user's own layout and panel copies, and PSN_P1 holds style attributes.
 * A layout read from PSN_C1 carries sysSign "1" and one read from PSN_B1 carries "2"; most layout
 * methods branch on that flag. Multi-statement changes are gathered into a list and sent in one
 * ExecuteNonQuery call, and success is judged by a result above zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;
using System.Web;
using System.Xml.Linq;

namespace Callemex.SysPlate
{
    /// <summary>
    /// Has no fields, so each call stands alone and reads the current database state. Layout
    /// writers take the organisation and audit columns from a LoginUser, passed in or fetched
    /// through Common.GetLoginUser. Most layout and attribute writers return a two-item list: a
    /// status code or new ID first, then a message. "-999" means a required argument was missing.
    /// </summary>
    public class PlateSQL:IPlate
    {
        #region IPlate 成员

        /// <summary>
        /// 根据条件读取平台列表
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="whereXML">条件参数XML</param>
        /// <returns>返回平台实体列表</returns>
        public List<MsPlate> GetPlatesByWhere(string organId, string whereXML)
        {
            // An empty list, not null, is returned for a missing organisation, so callers can loop
            // over the result without a null check.
            List<MsPlate> lstMsPlate = new List<MsPlate>();
            if (String.IsNullOrEmpty(organId)) return lstMsPlate;
            // The organisation ID is escaped by sqlText, so a quote inside it is doubled and stays
            // inside the literal.
            string strCmdText = "SELECT * FROM PSN_C3 WHERE PSN_C3_80='" + sqlText(organId) + "'";
            MsPlate msPlate;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    // The last two constructor arguments carry a cell number and order number when
                    // panels are read from layout tables; a plain PSN_C3 row has neither, so both
                    // are empty strings.
                    msPlate = new MsPlate(dr["PSN_C3_10"].ToString(), dr["PSN_C3_20"].ToString(), dr["PSN_C3_30"].ToString(),
                        dr["PSN_C3_40"].ToString(), dr["PSN_C3_50"].ToString(), dr["PSN_C3_60"].ToString(),
                        dr["PSN_C3_70"].ToString(), dr["PSN_C3_80"].ToString(), "", "");
                    lstMsPlate.Add(msPlate);
                }
            }
            return lstMsPlate;
        }


        /// <summary>
        /// 根据标识ID删除平台
        /// </summary>
        /// <param name="keyIdArray">标识ID数组</param>
        /// <returns>返回布尔值</returns>
        public bool Delete(string keyIdArray)
        {
            // sqlInList turns a comma-separated string into quoted, escaped items, so "3,5"
            // becomes '3','5' inside the IN clause.
            string strCmdText = "DELETE FROM PSN_C3 WHERE PSN_C3_10 IN (" + sqlInList(keyIdArray) + ")";
            int iRs = DataAccessor.ExecuteNonQuery(strCmdText);
            // True when at least one row was removed; unknown IDs in the list are ignored by the
            // IN clause rather than reported.
            return iRs > 0;
        }


        /// <summary>
        /// 设置平台状态
        /// </summary>
        /// <param name="keyIdArray">标识ID数组</param>
        /// <param name="effect">1为正常0为已删除</param>
        /// <returns>布尔值</returns>
        public bool SetEffectStatus(string keyIdArray, string effect)
        {
            // Both the new value and the ID list are escaped before being spliced in. Every listed
            // row gets the same PSN_C3_60 value.
            string strCmdText = "UPDATE PSN_C3 SET PSN_C3_60='" + sqlText(effect) + "' WHERE PSN_C3_10 IN (" + sqlInList(keyIdArray) + ")";
            int iRs = DataAccessor.ExecuteNonQuery(strCmdText);
            return iRs > 0;
        }


        /// <summary>
        /// 根据平台ID读取平台对象
        /// </summary>
        /// <param name="plateId">平台ID</param>
        /// <returns>返回平台对象</returns>
        public MsPlate GetPlateObject(string plateId)
        {
            MsPlate msPlate = null;
            // Null is returned both for an empty ID and for an ID with no row, so callers cannot
            // tell the two apart.
            if (String.IsNullOrEmpty(plateId)) return msPlate;
            string strCmdText = "SELECT * FROM PSN_C3 WHERE PSN_C3_10='" + sqlText(plateId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                // Only the first row is read; PSN_C3_10 is treated as unique here.
                if (dr.Read() && null != dr[0])
                {
                    msPlate = new MsPlate(dr["PSN_C3_10"].ToString(), dr["PSN_C3_20"].ToString(), dr["PSN_C3_30"].ToString(),
                        dr["PSN_C3_40"].ToString(), dr["PSN_C3_50"].ToString(), dr["PSN_C3_60"].ToString(),
                        dr["PSN_C3_70"].ToString(), dr["PSN_C3_80"].ToString(), "", "");
                }
            }
            return msPlate;
        }

        /// <summary>
        /// 保存平台
        /// </summary>
        /// <param name="msPlate">平台对象</param>
        /// <returns>大于0成功保存,其他不成功</returns>
        public string Save(MsPlate msPlate)
        {
            // An empty plateId selects insert, anything else selects update. The returned string
            // is the new or existing ID on success and "0" when no row changed.
            string plateId = msPlate.plateId;
            string strRs = "";
            if (String.IsNullOrEmpty(plateId))
                strRs = addnewPlate(msPlate);
            else
                strRs = updatePlate(msPlate);
            return strRs;
        }

        /// <summary>
        /// 获取系统级平台字典表
        /// </summary>
        /// <returns>返回字典表列表</returns>
        public List<DictLib> GetAllSysPlateDicts()
        {
            List<DictLib> lstDictLib = new List<DictLib>();
            // Unlike GetAllPlateDicts, this reads every PSN_C3 row with no organisation or status
            // filter.
            string strCmdText = "SELECT PSN_C3_10 AS PLATEID,PSN_C3_20 AS PLATETITLE FROM PSN_C3 ORDER BY PSN_C3_10 ASC";
            DictLib dictLib;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    // DictLib takes the title first and the ID second; the column aliases keep
                    // that order readable.
                    dictLib = new DictLib(dr["PLATETITLE"].ToString(), dr["PLATEID"].ToString());
                    lstDictLib.Add(dictLib);
                }
            }
            return lstDictLib;
        }

        /// <summary>
        /// 获取系统级风格列表
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <returns>返回系统级风格列表</returns>
        public DataSet GetSysLayOutList(string organId)
        {
            return getSysLayOuts(organId);
        }

        /// <summary>
        /// 判断机构级是否已经设定了风格方案
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <returns>是否已设定默认风格方案</returns>
        public bool IsExistDefLayOut(string organId)
        {
            bool blnIsExist = false;
            if (String.IsNullOrEmpty(organId)) return blnIsExist;
            // Only a row whose PSN_C1_90 is '1' counts, which is the flag SetDefLayOut writes for
            // the default layout.
            string strCmdText = "SELECT PSN_C1_10 AS LAYOUTID FROM PSN_C1 WHERE PSN_C1_20='" + sqlText(organId) + "' AND PSN_C1_90='1'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                // One matching row is enough; several default rows for one organisation still give
                // true.
                if (dr.Read() && null != dr[0]) blnIsExist = true;
            }
            return blnIsExist;
        }

        /// <summary>
        /// 设置默认风格
        /// </summary>
        /// <param name="layoutRecId">风格设置记录ID</param>
        /// <returns>返回操作结果集结果集0长度为操作标识(1成功-1失败);1长度为描述信息</returns>
        public List<string> SetDefLayOut(string layoutRecId)
        {
            List<string> lstResult = new List<string>();
            if (String.IsNullOrEmpty(layoutRecId))
            {
                // "-999" is the status code shared by the other list-returning methods for a
                // missing required argument.
                lstResult.Add("-999");
                lstResult.Add("操作失败:缺少必要参数!");
                return lstResult;
            }
            List<string> lstCmdText = new List<string>();
            // The organisation comes from the login user, not from the record.
            LoginUser loginUser = Callemex.Utils.Common.GetLoginUser();
            string organId = loginUser.OrganId;
            // Clearing the flag for the whole organisation must come before setting it on the
            // chosen record. In the other order, the second statement would wipe out the flag just
            // set.
            string strCmdText = "UPDATE PSN_C1 SET PSN_C1_90='0' WHERE PSN_C1_20='"+sqlText(organId)+"'";
            lstCmdText.Add(strCmdText);
            // This statement matches on the record ID alone, so the record need not belong to the
            // organisation cleared above.
            strCmdText = "UPDATE PSN_C1 SET PSN_C1_90='1' WHERE PSN_C1_10='" + sqlText(layoutRecId) + "'";
            lstCmdText.Add(strCmdText);
            // Both statements go in one call. A positive count reports success, and the count from
            // the clearing statement alone can already make it positive.
            int iRs = DataAccessor.ExecuteNonQuery(lstCmdText);
            if (iRs > 0)
            {
                lstResult.Add("1");
                lstResult.Add("设置成功!");
            }
            else
            {
                lstResult.Add("-1");
                lstResult.Add("操作失败:服务器忙,请稍后再试!");
            }
            loginUser = null;
            return lstResult;
        }

        /// <summary>
        /// 根据机构ID 用户ID返回风格设置对象(先取个人风格,再取系统级风格)
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="userId">用户ID</param>
        /// <returns>返回风格设置</returns>
        public MsLayOut GetSysLayOutObject(string organId, string userId)
        {
            MsLayOut msLayOut = null;
            if (String.IsNullOrEmpty(organId)) return msLayOut;
            // The first pass reads only ID, range type and range for every layout of the
            // organisation, to find one whose audience includes the user.
            string strCmdText = "SELECT PSN_C1_10 AS LAYOUTID,PSN_C1_70 AS RANGETYPE,PSN_C1_80 AS RANGE FROM PSN_C1 WHERE PSN_C1_20='" + sqlText(organId) + "'";
            string layoutRecId = "";
            string rangeIds = "";
            StringLib sLib;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    // The range type and range are expanded into user IDs by SysCommonInterface,
                    // and StringLib then tests whether userId is among them.
                    rangeIds = SysCommonInterface.GetUserIdsByRangeType(dr["RANGETYPE"].ToString(), dr["RANGE"].ToString(), organId);
                    sLib = new StringLib(rangeIds);
                    if (sLib.Contains(userId))
                    {
                        layoutRecId = dr["LAYOUTID"].ToString();
                        // The first matching layout in reader order wins; later layouts whose
                        // range also includes the user are not considered.
                        break;
                    }
                }
            }
            sLib = null;
            // If no range matched, the organisation's default layout (PSN_C1_90 = '1') is loaded
            // instead. If there is no default either, null comes back.
            if (String.IsNullOrEmpty(layoutRecId))
            {
                strCmdText = "SELECT PSN_C1_10 AS LAYOUTRECID,PSN_C1_20 AS ORGANID,PSN_C1_30 AS CELLCOUNT,PSN_C1_40 AS ONEWIDTH,ISNULL(PSN_C1_50,'') AS TWOWIDTH,ISNULL(PSN_C1_60,'') AS THREEWIDTH,PSN_C1_70 AS RANGETYPE,PSN_C1_80 AS RANGE,PSN_C1_90 AS DEFSIGN FROM PSN_C1 WHERE PSN_C1_20='" + sqlText(organId) + "' AND PSN_C1_90='1'";
            }
            else
            {
                strCmdText = "SELECT PSN_C1_10 AS LAYOUTRECID,PSN_C1_20 AS ORGANID,PSN_C1_30 AS CELLCOUNT,PSN_C1_40 AS ONEWIDTH,ISNULL(PSN_C1_50,'') AS TWOWIDTH,ISNULL(PSN_C1_60,'') AS THREEWIDTH,PSN_C1_70 AS RANGETYPE,PSN_C1_80 AS RANGE,PSN_C1_90 AS DEFSIGN FROM PSN_C1 WHERE PSN_C1_10='" + sqlText(layoutRecId) + "'";
            }
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                if (dr.Read() && null != dr[0])
                {
                    // The second argument, the user ID, is empty and the eleventh, sysSign, is
                    // "1", which marks the object as an organisation layout for SaveLayOut and the
                    // dictionary methods. The three panel lists stay null until GetLayOutFromSys
                    // fills them.
                    msLayOut = new MsLayOut(dr["LAYOUTRECID"].ToString(),"", dr["ORGANID"].ToString(), dr["CELLCOUNT"].ToString(), dr["ONEWIDTH"].ToString(),
                        dr["TWOWIDTH"].ToString(), dr["THREEWIDTH"].ToString(), dr["RANGETYPE"].ToString(), dr["RANGE"].ToString(), dr["DEFSIGN"].ToString(),
                        "1", null, null, null);
                }
            }
            return msLayOut;
        }

        /// <summary>
        /// 通过风格方案ID读取风格方案对象
        /// </summary>
        /// <param name="layoutRecId">风格方案记录ID</param>
        /// <returns>返回风格方案对象</returns>
        public MsLayOut GetSysLayOutObjById(string layoutRecId)
        {
            MsLayOut msLayOut = null;
            if (String.IsNullOrEmpty(layoutRecId)) return msLayOut;
            // ISNULL turns missing second and third cell widths into empty strings, so a one-cell
            // layout gives "" rather than DBNull for those fields.
            string strCmdText = "SELECT PSN_C1_10 AS LAYOUTRECID,PSN_C1_20 AS ORGANID,PSN_C1_30 AS CELLCOUNT,PSN_C1_40 AS ONEWIDTH,ISNULL(PSN_C1_50,'') AS TWOWIDTH,ISNULL(PSN_C1_60,'') AS THREEWIDTH,PSN_C1_70 AS RANGETYPE,PSN_C1_80 AS RANGE,PSN_C1_90 AS DEFSIGN FROM PSN_C1 WHERE PSN_C1_10='" + sqlText(layoutRecId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                if (dr.Read() && null != dr[0])
                {
                    // Built the same way as in GetSysLayOutObject, with sysSign "1" and null panel
                    // lists.
                    msLayOut = new MsLayOut(dr["LAYOUTRECID"].ToString(),"", dr["ORGANID"].ToString(), dr["CELLCOUNT"].ToString(), dr["ONEWIDTH"].ToString(),
                        dr["TWOWIDTH"].ToString(), dr["THREEWIDTH"].ToString(), dr["RANGETYPE"].ToString(), dr["RANGE"].ToString(), dr["DEFSIGN"].ToString(),
                        "1", null, null, null);
                }
            }
            return msLayOut;
        }

        /// <summary>
        /// 通过用户ID返回用户个人风格设置
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>返回风格设置的摘要信息列</returns>
        public MsLayOut GetUserLayOutObject(string userId)
        {
            MsLayOut msLayOut = null;
            if (String.IsNullOrEmpty(userId)) return msLayOut;
            // PSN_B1 is keyed by user ID, so this reads at most one personal layout. PSN_B1_9990
            // holds the organisation written when the row was created.
            string strCmdText = "SELECT PSN_B1_10 AS USERID,PSN_B1_20 AS CELLCOUNT,PSN_B1_30 AS ONEWIDTH,ISNULL(PSN_B1_40,'') AS TWOWIDTH,ISNULL(PSN_B1_50,'') AS THREEWIDTH,PSN_B1_9990 AS ORGANID FROM PSN_B1 WHERE PSN_B1_10='" + sqlText(userId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                if (dr.Read() && null != dr[0])
                {
                    // The layout record ID is empty and sysSign is "2", so later saves of this
                    // object go through saveUserLayOut. Range type, range and default flag have no
                    // meaning for a personal layout and are left empty.
                    msLayOut = new MsLayOut("", dr["USERID"].ToString(), dr["ORGANID"].ToString(), dr["CELLCOUNT"].ToString(), dr["ONEWIDTH"].ToString(),
                        dr["TWOWIDTH"].ToString(), dr["THREEWIDTH"].ToString(), "", "", "", "2", null, null, null);
                }
            }
            return msLayOut;
        }

        /// <summary>
        /// 拷贝系统级风格到用户个人级
        /// </summary>
        /// <param name="msLayOut">风格对象</param>
        /// <param name="loginUser">登陆用户身份对象</param>
        /// <returns>是否成功拷贝</returns>
        public bool CopySysLayOutToUser(MsLayOut msLayOut, LoginUser loginUser)
        {
            // A null layout, as GetSysLayOutObject returns when the organisation has no match and
            // no default, makes the copy fail without touching the database.
            if (null == msLayOut) return false;
            // A null user falls back to the login user.
            if (null == loginUser) loginUser = Callemex.Utils.Common.GetLoginUser();
            // copySysLayOut inserts the PSN_B1 row and one PSN_B2 row per linked panel. It returns
            // true when the combined execution reports any changed rows.
            return copySysLayOut(msLayOut, loginUser);
        }

        /// <summary>
        /// 获取整个机构的平台字典表
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <returns>返回平台字典表</returns>
        public List<DictLib> GetAllPlateDicts(string organId)
        {
            List<DictLib> lstDictLib = new List<DictLib>();
            if (String.IsNullOrEmpty(organId)) return lstDictLib;
            // Only panels of this organisation with PSN_C3_60 = '0' are offered; addnewPlate
            // writes '0' there for new panels.
            string strCmdText = "SELECT PSN_C3_10 AS PLATEID,PSN_C3_20 AS TITLE FROM PSN_C3 WHERE PSN_C3_60='0' AND PSN_C3_80='"+sqlText(organId)+"' ORDER BY PSN_C3_10 ASC";
            DictLib dict;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    dict = new DictLib(dr["TITLE"].ToString(), dr["PLATEID"].ToString());
                    lstDictLib.Add(dict);
                }
            }
            return lstDictLib;
        }

        /// <summary>
        /// 获取尚未用于系统风格的平台列表
        /// </summary>
        /// <param name="layoutRecId">风格方案记录ID</param>
        /// <param name="organId">机构ID</param>
        /// <returns>返回尚未选用的平台列表</returns>
        public List<DictLib> GetSysUnSelPlateDicts(string layoutRecId, string organId)
        {
            List<DictLib> lstDictLib = new List<DictLib>();
            if (string.IsNullOrEmpty(layoutRecId) || string.IsNullOrEmpty(organId)) return lstDictLib;
            // The NOT IN subquery drops panels already linked to this layout in PSN_C2 in any
            // cell. The result is what can still be added to the organisation layout.
            string strCmdText = "SELECT PSN_C3_10 AS PLATEID,PSN_C3_20 AS TITLE FROM PSN_C3 WHERE PSN_C3_10 NOT IN (SELECT PSN_C2_20 FROM PSN_C2 WHERE PSN_C2_10='" + sqlText(layoutRecId) + "') AND PSN_C3_60='0' AND PSN_C3_80='" + sqlText(organId) + "' ORDER BY PSN_C3_10 ASC";
            DictLib dict;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    dict = new DictLib(dr["TITLE"].ToString(), dr["PLATEID"].ToString());
                    lstDictLib.Add(dict);
                }
            }
            return lstDictLib;
        }

        /// <summary>
        /// 获取可用但未选中的平台字典
        /// </summary>
        /// <param name="msLayOut">风格对象</param>
        /// <returns>返回平台字典</returns>
        public List<DictLib> GetUnSelPlateDict(MsLayOut msLayOut)
        {
            if (null == msLayOut) return new List<DictLib>();
            // sysSign "1" means the layout came from PSN_C1, keyed by layoutRecId. Any other value
            // is treated as personal, keyed by userId.
            string sysSign = msLayOut.sysSign;
            string strCmdText="";
            string organId = msLayOut.organId;
            string userId = msLayOut.userId;
            List<DictLib> lstResult = new List<DictLib>();
            DictLib dict;
            if (sysSign == "1")
            {
                // For an organisation layout, the result is the organisation's active panels not
                // yet linked to it in PSN_C2.
                strCmdText = "SELECT PSN_C3_20 AS TITLE,PSN_C3_10 AS PLATEID FROM PSN_C3 WHERE PSN_C3_10 NOT IN (SELECT PSN_C2_20 FROM PSN_C2 WHERE PSN_C2_10='" + sqlText(msLayOut.layoutRecId) + "') AND PSN_C3_60='0' AND PSN_C3_80='" + sqlText(organId) + "'";
                using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
                {
                    while (dr.Read())
                    {
                        dict = new DictLib(dr["TITLE"].ToString(), dr["PLATEID"].ToString());
                        lstResult.Add(dict);
                    }
                }
            }
            else
            {
                // For a personal layout, the first query gives the organisation's active panels
                // that have no PSN_B2 row for this user at all.
                strCmdText = "SELECT PSN_C3_20 AS TITLE,PSN_C3_10 AS PLATEID FROM PSN_C3 WHERE PSN_C3_10 NOT IN (SELECT PSN_B2_10 FROM PSN_B2 WHERE PSN_B2_20='" + sqlText(userId) + "') AND PSN_C3_60='0' AND PSN_C3_80='" + sqlText(organId) + "'";
                using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
                {
                    while (dr.Read())
                    {
                        dict = new DictLib(dr["TITLE"].ToString(), dr["PLATEID"].ToString());
                        lstResult.Add(dict);
                    }
                }
                // The second query adds the user's own PSN_B2 rows whose cell number (PSN_B2_50)
                // is '0' or empty, so a panel kept but not placed in a cell still shows as
                // selectable. Its title comes from the user's copy in PSN_B2_30, not from PSN_C3.
                strCmdText = "SELECT PSN_B2_30 AS TITLE,PSN_B2_10 AS PLATEID FROM PSN_B2 WHERE PSN_B2_20='" + sqlText(userId) + "' AND (PSN_B2_50='0' OR (ISNULL(PSN_B2_50,'')=''))";//拉下状态
                using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
                {
                    while (dr.Read())
                    {
                        dict = new DictLib(dr["TITLE"].ToString(), dr["PLATEID"].ToString());
                        lstResult.Add(dict);
                    }
                }
            }
            // The two personal queries cannot return the same panel, because the first excludes
            // every panel the user has a PSN_B2 row for.
            return lstResult;
        }

        /// <summary>
        /// 获取已选平台的字典列表
        /// </summary>
        /// <param name="msLayOut">风格对象</param>
        /// <param name="cellIndex">格子索引</param>
        /// <returns>平台字典列表</returns>
        public List<DictLib> GetSelPlateDict(MsLayOut msLayOut,string cellIndex)
        {
            List<DictLib> lstResult = new List<DictLib>();
            if (null == msLayOut || string.IsNullOrEmpty(cellIndex)) return lstResult;
            string sysSign = msLayOut.sysSign;
            string layoutRecId = msLayOut.layoutRecId;
            string strCmdText = "";
            string organId = msLayOut.organId;
            string userId = msLayOut.userId;
            DictLib dict;
            if (sysSign == "1")
            {
                // The LEFT JOIN keeps a link whose panel is missing from PSN_C3; its title then
                // reads as DBNull, whose ToString gives an empty string. Rows come in PSN_C2_40
                // order, the 1-based position written by insertSysLayOutSet.
                strCmdText = "SELECT A.PSN_C2_20 AS PLATEID,B.PSN_C3_20 AS TITLE FROM PSN_C2 A LEFT JOIN PSN_C3 B ON A.PSN_C2_20=B.PSN_C3_10 WHERE A.PSN_C2_10='" + sqlText(layoutRecId) + "' AND A.PSN_C2_30='" + sqlText(cellIndex) + "' ORDER BY A.PSN_C2_40 ASC";
            }
            else
            {
                // Personal rows are filtered by the cell number in PSN_B2_50 and sorted by the
                // order number in PSN_B2_60, both written by insertUserLayOutSet or copySysLayOut.
                strCmdText = "SELECT PSN_B2_10 AS PLATEID,PSN_B2_30 AS TITLE FROM PSN_B2 WHERE PSN_B2_20='" + sqlText(userId) + "' AND PSN_B2_50='" + sqlText(cellIndex) + "' ORDER BY PSN_B2_60 ASC";
            }
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    dict = new DictLib(dr["TITLE"].ToString(), dr["PLATEID"].ToString());
                    lstResult.Add(dict);
                }
            }
            return lstResult;
        }

        /// <summary>
        /// 获取个人可选中的并尚未使用的平台字典列表
        /// </summary>
        /// <param name="msLayOut">个人风格</param>
        /// <param name="logninUser">登陆用户身份</param>
        /// <returns>返回个人可选中的并尚未使用的平台字典列表</returns>
        public List<DictLib> GetUserUnSelPlateDicts(MsLayOut msLayOut,LoginUser logninUser)
        {
            List<DictLib> lstResult = new List<DictLib>();
            if (null == msLayOut) return lstResult;
            string sysSign = msLayOut.sysSign;
            // logninUser is dereferenced without a check, so it must not be null. Its organisation
            // and user, not the layout's, decide which panels the user may choose from.
            string organId = logninUser.OrganId;
            string userId = logninUser.UserId;
            // getUserPlateRangeIds gives the raw IDs of panels linked to every layout whose range
            // includes the user. sqlInList then quotes them for the IN clause; an empty result
            // means nothing is allowed.
            string rangeIds = sqlInList(getUserPlateRangeIds(userId, organId));
            if (String.IsNullOrEmpty(rangeIds)) return lstResult;
            string strCmdText = "";
            if (sysSign == "1")
            {
                string layoutRecId = msLayOut.layoutRecId;
                // For an organisation layout, the allowed panels are narrowed to those not yet
                // linked to that layout. PSN_C3_60 is not checked here, unlike GetAllPlateDicts.
                strCmdText = "SELECT PSN_C3_10 AS PLATEID,PSN_C3_20 AS TITLE FROM PSN_C3 WHERE PSN_C3_10 IN (" + rangeIds + ") AND PSN_C3_10 NOT IN (SELECT PSN_C2_20 FROM PSN_C2 WHERE PSN_C2_10='" + sqlText(layoutRecId) + "') ORDER BY PSN_C3_10 ASC";
            }
            else
            {
                // For a personal layout, the allowed panels are narrowed to those the user has no
                // PSN_B2 row for.
                strCmdText = "SELECT PSN_C3_10 AS PLATEID,PSN_C3_20 AS TITLE FROM PSN_C3 WHERE PSN_C3_10 IN (" + rangeIds + ") AND PSN_C3_10 NOT IN (SELECT PSN_B2_10 FROM PSN_B2 WHERE PSN_B2_20='" + sqlText(userId) + "') ORDER BY PSN_C3_10 ASC";
            }
            DictLib dict;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    dict = new DictLib(dr["TITLE"].ToString(), dr["PLATEID"].ToString());
                    lstResult.Add(dict);
                }
            }
            return lstResult;
        }

        /// <summary>
        /// 保存风格
        /// </summary>
        /// <param name="msLayOut">风格对象</param>
        /// <returns>返回操作结果集结果集0长度为操作标识(-999表无必要参数,-1失败,其他为成功);1长度为操作描述</returns>
        public List<string> SaveLayOut(MsLayOut msLayOut)
        {
            List<string> lstRet = new List<string>();
            if (null == msLayOut)
            {
                lstRet.Add("-999");
                lstRet.Add("操作失败:缺少必要参数!");
                return lstRet;
            }
            // The login user is fetched once and passed down. saveSysLayOut uses its organisation
            // for new PSN_C1 rows and its users for the range clean-up; saveUserLayOut uses it for
            // the audit columns.
            LoginUser loginUser = Callemex.Utils.Common.GetLoginUser();
            string sysSign = msLayOut.sysSign;
            // An object read by GetUserLayOutObject has sysSign "2" and goes to saveUserLayOut;
            // one read from PSN_C1 has "1". A new object must set the flag itself.
            if (sysSign == "1")
                lstRet = saveSysLayOut(msLayOut, loginUser);
            else
                lstRet = saveUserLayOut(msLayOut, loginUser);
            loginUser = null;
            return lstRet;
        }

        /// <summary>
        /// 根据记录ID删除系统风格
        /// </summary>
        /// <param name="layoutRecId">风格方案标识ID</param>
        /// <returns>返回操作结果集结果集0长度为操作标识(-999表无必要参数,-998为默认风格,1成功 -1失败);1长度为操作描述</returns>
        public List<string> DeleteSysLayOut(string layoutRecId)
        {
            List<string> lstRecId = new List<string>();
            if (String.IsNullOrEmpty(layoutRecId))
            {
                lstRecId.Add("-999");
                lstRecId.Add("操作失败:缺少必要参数!");
                return lstRecId;
            }
            // The default layout cannot be deleted, which keeps the fallback that
            // GetSysLayOutObject and getUserPlateRangeIds rely on.
            bool blnIsSysLayOut = isSysDefaultLayOut(layoutRecId);
            if (blnIsSysLayOut)
            {
                // "-998" is a separate code so callers can tell this refusal from a missing
                // argument or a failed statement.
                lstRecId.Add("-998");
                lstRecId.Add("当前系统风格为默认风格,不能删除!");
                return lstRecId;
            }
            List<string> lstCmdText = new List<string>();
            // The layout row and its PSN_C2 panel links are removed in one call, so links are not
            // left pointing at a deleted layout. Personal copies in PSN_B2 are not touched.
            string strCmdText = "DELETE FROM PSN_C1 WHERE PSN_C1_10='" + sqlText(layoutRecId) + "'";
            lstCmdText.Add(strCmdText);
            strCmdText = "DELETE FROM PSN_C2 WHERE PSN_C2_10='" + sqlText(layoutRecId) + "'";
            lstCmdText.Add(strCmdText);
            int iRs = DataAccessor.ExecuteNonQuery(lstCmdText);
            if (iRs > 0)
            {
                lstRecId.Add("1");
                lstRecId.Add("删除成功!");
            }
            else
            {
                lstRecId.Add("-1");
                lstRecId.Add("操作失败:服务器忙请稍后再试!");
            }
            lstCmdText = null;
            return lstRecId;
        }

        /// <summary>
        /// 删除风格属性
        /// </summary>
        /// <param name="attributeId">属性ID</param>
        /// <returns>结果集0长度为操作标识;1长度为反馈信息(-999缺少参数 1为成功 -1为失败)</returns>
        public List<string> DeleteAttribute(string attributeId)
        {
            List<string> lstData = new List<string>();
            if (string.IsNullOrEmpty(attributeId))
            {
                lstData.Add("-999");
                lstData.Add("操作失败:缺少必要参数!");
                return lstData;
            }
            // Deletes a single PSN_P1 row by its ID; "-1" also covers an ID that matched nothing.
            string strCmdText = "DELETE FROM PSN_P1 WHERE PSN_P1_10='" + sqlText(attributeId) + "'";
            int iRs = DataAccessor.ExecuteNonQuery(strCmdText);
            if (iRs > 0)
            {
                lstData.Add("1");
                lstData.Add("删除成功!");
            }
            else
            {
                lstData.Add("-1");
                lstData.Add("删除失败:服务器忙请稍后再试!");
            }
            return lstData;
        }

        /// <summary>
        /// 获取风格属性
        /// </summary>
        /// <returns>结果集包含:attrId属性ID,xh序号,imgPath显示图片,title属性标题,attrDesc属性描述,attrType属性类型,showSign显示标识(0:显示 1:不显示),ctrlTypeDesc组件类型描述</returns>
        public DataSet GetStyleAttributes()
        {
            return getStyleAttributes();
        }

        /// <summary>
        /// 设置属性显示状态
        /// </summary>
        /// <param name="attrId">属性ID</param>
        /// <param name="curShowStatus">当前状态0:显示 1:不显示</param>
        /// <returns>返回处理后的结果集</returns>
        public List<string> SetAttrShowStatus(string attrId,string curShowStatus)
        {
            List<string> lstResult = new List<string>();
            if (string.IsNullOrEmpty(attrId) || string.IsNullOrEmpty(curShowStatus))
            {
                lstResult.Add("-999");
                lstResult.Add("缺少必要参数!");
                return lstResult;
            }
            // The stored flag is the opposite of the one passed in. Example: "0" gives "1" and "1"
            // gives "0"; any other non-empty value also gives "0".
            string strStatus = curShowStatus == "0" ? "1" : "0";//当前为显示则设置为不显示,反之亦然
            // strStatus is always "0" or "1", so it is put into the literal without sqlText.
            string strCmdText = "UPDATE PSN_P1 SET PSN_P1_80='"+strStatus+"' WHERE PSN_P1_10='"+sqlText(attrId)+"'";
            int iRs = DataAccessor.ExecuteNonQuery(strCmdText);
            if (iRs > 0)
            {
                lstResult.Add("1");
                lstResult.Add("设置成功!");
            }
            else
            {
                lstResult.Add("-1");
                lstResult.Add("操作异常:服务器忙,请稍后再试!");
            }
            return lstResult;
        }

        /// <summary>
        /// 获取风格属性对象
        /// </summary>
        /// <param name="attrId">属性ID</param>
        /// <returns>返回风格属性对象</returns>
        public MsStyleAttr GetAttrObject(string attrId)
        {
            MsStyleAttr msStyle = null;
            if (string.IsNullOrEmpty(attrId)) return msStyle;
            // getAttrObject returns null when the ID has no PSN_P1 row.
            msStyle = getAttrObject(attrId);
            return msStyle;
        }

        /// <summary>
        /// 自动生成属性类型编号
        /// </summary>
        /// <returns>根据推算生成编号</returns>
        public string BuildAttrTypeCode()
        {
            string strTypeCode = "";
            // Rows are scanned newest first by PSN_P1_10, so the code of the latest matching
            // record decides the next number, not the largest serial seen.
            string strCmdText = "SELECT PSN_P1_20 AS TYPECODE FROM PSN_P1 ORDER BY PSN_P1_10 DESC";
            string tempCode="";
            string[] arrTempCode;
            string strSerial = "";
            int iSerial = 0;
            bool blnFound = false;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    tempCode = dr["TYPECODE"].ToString();
                    // Only codes longer than three characters starting with "PSA" qualify; other
                    // type codes in PSN_P1 are skipped.
                    if (tempCode.Length > 3 && tempCode[0] == 'P' && tempCode[1] == 'S' && tempCode[2] == 'A')
                    {
                        // The serial is the text between the first and second underscore. A code
                        // without an underscore is passed over and the scan goes on to older rows.
                        arrTempCode = tempCode.Split('_');
                        if (arrTempCode.Length > 1)
                        {
                            strSerial = arrTempCode[1];
                            // int.Parse throws FormatException when that segment is not a whole
                            // number, for example "PSA_X", and the exception leaves this method.
                            iSerial = int.Parse(strSerial);
                            // Format "0#" pads to at least two digits. Example: "PSA_07" gives 7 +
                            // 1 = 8, shown as "PSA_08"; "PSA_09" gives "PSA_10"; "PSA_99" gives
                            // "PSA_100".
                            strTypeCode = "PSA_" + (iSerial + 1).ToString("0#");
                            blnFound = true;
                            break;
                        }
                    }
                }
            }
            if (!blnFound)
                strTypeCode = "PSA_01";
            return strTypeCode;
        }

        /// <summary>
        /// 保存风格属性
        /// </summary>
        /// <param name="msAttr">风格属性对象</param>
        /// <returns>0长度记录ID(-999缺少参数,0保存失败);1长度为操作描述</returns>
        public List<string> SaveAttribute(MsStyleAttr msAttr)
        {
            List<string> lstResult = new List<string>();
            if (null == msAttr)
            {
                lstResult.Add("-999");
                lstResult.Add("操作异常:缺少参数!");
                return lstResult;
            }
            string attrId = msAttr.attrId;
            // An empty attrId selects insert and the new ID is returned first. Otherwise the row
            // is updated and attrId is returned; "0" first means no row changed.
            if (string.IsNullOrEmpty(attrId))
                lstResult = addnewAttribute(msAttr);
            else
                lstResult = updateAttribute(msAttr);
            return lstResult;
        }

        /// <summary>
        /// 根据用户ID返回用户风格设置平台对象列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>返回用户风格设置平台对象</returns>
        public List<MsPlate> GetUserLayOutSet(string userId)
        {
            List<MsPlate> lstMsPlate = new List<MsPlate>();
            if (string.IsNullOrEmpty(userId)) return lstMsPlate;
            // Reads the user's PSN_B2 panel copies, each carrying its cell number and order
            // number.
            lstMsPlate = getUserLayOutPlates(userId);
            return lstMsPlate;
        }

        /// <summary>
        /// 根据风格方案的摘要信息返回风格设置列表
        /// </summary>
        /// <param name="layoutRecId">风格设置记录ID</param>
        /// <returns>平台列表</returns>
        public List<MsPlate> GetSysLayOutPlates(string layoutRecId)
        {
            List<MsPlate> lstMsPlate = new List<MsPlate>();
            if (string.IsNullOrEmpty(layoutRecId)) return lstMsPlate;
            // Reads the PSN_C2 links of one organisation layout joined to their active panels.
            lstMsPlate = getSysLayOutPlates(layoutRecId);
            return lstMsPlate;
        }

        /// <summary>
        /// 根据用户ID返回用户风格对象
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>返回个人风格对象</returns>
        public MsLayOut GetUserLayOut(string userId)
        {
            MsLayOut msLayOut = null;
            if (string.IsNullOrEmpty(userId)) return msLayOut;
            // Without a PSN_B1 row the user has no personal layout, and null is returned so the
            // caller can fall back to the organisation layout.
            msLayOut = GetUserLayOutObject(userId);
            if (null == msLayOut)
            {
                return null;
            }
            List<MsPlate> lstPlate = GetUserLayOutSet(userId);
            // The flat panel list is split into the three cell lists by cell number "1", "2" and
            // "3", each sorted by order number. A panel with cell '0' or empty lands in none of
            // them.
            msLayOut.oneSelPlate = getPlatesByCell(lstPlate,"1");
            msLayOut.twoSelPlate = getPlatesByCell(lstPlate,"2");
            msLayOut.threeSelPlate = getPlatesByCell(lstPlate,"3");
            return msLayOut;
        }

        /// <summary>
        /// 返回某机构的风格方案
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="userId">用户ID 确定具体风格</param>
        /// <returns>返回方案</returns>
        public MsLayOut GetLayOutFromSys(string organId, string userId)
        {
            MsLayOut msLayOut = null;
            PlateBLL plateBLL = new PlateBLL();
            // GetSysLayOutObject picks the first layout whose range includes the user, or else the
            // organisation default; null means neither exists and is passed straight back.
            msLayOut = GetSysLayOutObject(organId, userId);
            if (null != msLayOut)
            {
                string layoutRecId = msLayOut.layoutRecId;
                List<MsPlate> lstPlate = GetSysLayOutPlates(layoutRecId);
                // The panel lists are filled the same way as in GetUserLayOut, but from the
                // layout's PSN_C2 links.
                msLayOut.oneSelPlate = getPlatesByCell(lstPlate, "1");
                msLayOut.twoSelPlate = getPlatesByCell(lstPlate, "2");
                msLayOut.threeSelPlate = getPlatesByCell(lstPlate, "3");
            }
            return msLayOut;
        }

        /// <summary>
        /// 拷贝系统级风格方案
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="loginUser">登陆用户身份对象</param>
        public MsLayOut CopySysLayOutToUser(string organId, LoginUser loginUser)
        {
            // loginUser must not be null here, because its UserId is read before the other
            // overload's null fallback would apply.
            MsLayOut msLayOut = GetSysLayOutObject(organId, loginUser.UserId);
            // A null layout from the lookup makes the copy return false, so null is returned.
            bool blnRs = CopySysLayOutToUser(msLayOut, loginUser);
            if(blnRs)
            {
                // After a successful copy, the personal layout is read back with sysSign "2". On
                // failure the caller gets the organisation layout, so the flag on the result shows
                // which one it is.
                msLayOut = GetUserLayOut(loginUser.UserId);
            }
            return msLayOut;
        }

        #endregion

        #region 私有函数

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private string sqlText(string value)
        {
            // Null is passed through unchanged. The string builders that append the result then
            // add nothing, so the literal becomes empty quotes.
            if (null == value) return value;
            // Doubling each single quote keeps it inside a SQL string literal. Example: O'Brien
            // becomes O''Brien.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 把逗号分隔的ID串转成带引号的SQL列表
        /// </summary>
        /// <param name="ids">ID串</param>
        /// <returns>SQL列表</returns>
        private string sqlInList(string ids)
        {
            // A null or empty input comes back as it is, not as an empty quoted item.
            if (String.IsNullOrEmpty(ids)) return ids;
            string[] arrIds = ids.Split(',');
            for (int iLoop = 0; iLoop < arrIds.Length; iLoop++)
            {
                // Spaces and any surrounding single quotes are trimmed first, so already-quoted
                // input is not quoted twice. Example: "3, '5'" gives "'3','5'".
                arrIds[iLoop] = "'" + sqlText(arrIds[iLoop].Trim().Trim('\'')) + "'";
            }
            return String.Join(",", arrIds);
        }

        private string addnewPlate(MsPlate msPlate)
        {
            int newId = 0;
            // The ID from DataUtils.GetMaxId is used as the new PSN_C3_10 value and is returned to
            // the caller on success.
            newId = DataUtils.GetMaxId("PSN_C3", "PSN_C3_10");
            StringBuilder cmdText = new StringBuilder();
            cmdText.Append("INSERT INTO PSN_C3 (PSN_C3_10,PSN_C3_20,PSN_C3_30,PSN_C3_40,PSN_C3_50,PSN_C3_60,PSN_C3_70,PSN_C3_80) VALUES(");
            cmdText.Append("'").Append(newId.ToString()).Append("',");
            // Title, logo, style XML, data source XML and description are escaped with Replace,
            // which throws on null, so all five must be non-null.
            cmdText.Append("'").Append(msPlate.plateTitle.Replace("'","''")).Append("',");
            cmdText.Append("'").Append(msPlate.logo.Replace("'","''")).Append("',");
            cmdText.Append("'").Append(msPlate.styleXML.Replace("'", "''")).Append("',");
            cmdText.Append("'").Append(msPlate.dataSourceXML.Replace("'", "''")).Append("',");
            // A new panel starts with PSN_C3_60 = '0', the value the dictionary queries and
            // getSysLayOutPlates filter on.
            cmdText.Append("'0',");
            cmdText.Append("'").Append(msPlate.desc.Replace("'", "''")).Append("',");
            cmdText.Append("'").Append(sqlText(msPlate.organId)).Append("')");
            int iRs = DataAccessor.ExecuteNonQuery(cmdText.ToString());
            if (iRs > 0)
                return newId.ToString();
            else
                return "0";
        }

        private string updatePlate(MsPlate msPlate)
        {
            string plateId = msPlate.plateId;
            StringBuilder cmdText = new StringBuilder();
            // Status PSN_C3_60 and organisation PSN_C3_80 are not in the SET list, so an update
            // keeps both. The same five text fields as in addnewPlate must be non-null.
            cmdText.Append("UPDATE PSN_C3 SET PSN_C3_20='").Append(msPlate.plateTitle.Replace("'","''")).Append("'");
            cmdText.Append(",PSN_C3_30='").Append(msPlate.logo.Replace("'","''")).Append("'");
            cmdText.Append(",PSN_C3_40='").Append(msPlate.styleXML.Replace("'", "''")).Append("'");
            cmdText.Append(",PSN_C3_50='").Append(msPlate.dataSourceXML.Replace("'", "''")).Append("'");
            cmdText.Append(",PSN_C3_70='").Append(msPlate.desc.Replace("'", "''")).Append("' ");
            cmdText.Append("WHERE PSN_C3_10='").Append(sqlText(plateId)).Append("'");
            int iRs = DataAccessor.ExecuteNonQuery(cmdText.ToString());
            // Returns the caller's ID unchanged on success, so Save gives the same kind of result
            // for insert and update.
            if (iRs > 0)
                return plateId;
            else
                return "0";
        }

        /// <summary>
        /// 获取某个机构的系统级风格列表
        /// </summary>
        /// <returns>系统级风格取多条</returns>
        private DataSet getSysLayOuts(string organId)
        {
            DataSet dsResult = new DataSet();
            DataTable dTable = new DataTable();
            // The columns are defined before the organisation check, so an empty organisation
            // still yields a DataSet with one empty table of the expected shape.
            initSysLayOutTbl(ref dTable);
            if (string.IsNullOrEmpty(organId))
            {
                dsResult.Tables.Add(dTable);
                return dsResult;
            }
            string strCmdText = "SELECT PSN_C1_10 AS LAYOUTRECID,PSN_C1_20 AS ORGANID,PSN_C1_30 AS CELLCOUNT,PSN_C1_40 AS ONEWIDTH,ISNULL(PSN_C1_50,'') AS TWOWIDTH,ISNULL(PSN_C1_60,'') AS THREEWIDTH,PSN_C1_70 AS RANGETYPE,PSN_C1_80 AS RANGE,PSN_C1_90 AS DEFSIGN FROM PSN_C1 WHERE PSN_C1_20='" + sqlText(organId) + "'";
            DataSet dsSet = DataAccessor.ExecuteDataSet(strCmdText);
            if (dsSet.Tables.Count > 0)
            {
                DataTable dTableTemp = dsSet.Tables[0];
                int iRows = dTableTemp.Rows.Count;
                DataRow rowTemp,rowNew;
                string rangeType="";
                string range="";
                string defSign = "";
                for (int iLoop = 0; iLoop < iRows;iLoop++ )
                {
                    rowTemp = dTableTemp.Rows[iLoop];
                    rowNew = dTable.NewRow();
                    rowNew["layoutRecId"] = rowTemp["LAYOUTRECID"].ToString();
                    // "no" is a 1-based running number in reader order, not a stored value.
                    rowNew["no"] = (iLoop + 1).ToString();
                    rowNew["cellCount"] = rowTemp["CELLCOUNT"].ToString();
                    rowNew["oneCellWidth"] = rowTemp["ONEWIDTH"].ToString();
                    rowNew["twoCellWidth"] = rowTemp["TWOWIDTH"].ToString();
                    rowNew["threeCellWidth"] = rowTemp["THREEWIDTH"].ToString();
                    rangeType = rowTemp["RANGETYPE"].ToString();
                    range = rowTemp["RANGE"].ToString();
                    // The range type code and the ID list in the range are turned into display
                    // text by SysCommonInterface; names are joined with a space.
                    rowNew["rangeTypeDesc"] = SysCommonInterface.GetRangeTypeDesc(rangeType);
                    rowNew["rangeDesc"] = SysCommonInterface.GetNameStrByIdStr(range, rangeType, " ");
                    defSign = rowTemp["DEFSIGN"].ToString();
                    rowNew["defSign"] = defSign;
                    // An empty flag or "0" is shown as 否 (no); any other value as 是 (yes).
                    rowNew["defSignDesc"] = String.IsNullOrEmpty(defSign)||defSign=="0"?"否":"是";
                    dTable.Rows.Add(rowNew);
                }
            }
            dsResult.Tables.Add(dTable);
            return dsResult;
        }

        private void initSysLayOutTbl(ref DataTable dTable)
        {
            dTable.Columns.Add("layoutRecId", typeof(string));//风格设置记录ID
            // Holds the raw PSN_C1_90 value next to its display text in defSignDesc.
            dTable.Columns.Add("defSign",typeof(string));//默认标识:0为非默认1为默认
            dTable.Columns.Add("no",typeof(string));//序号
            dTable.Columns.Add("cellCount",typeof(string));//格子总数
            dTable.Columns.Add("oneCellWidth",typeof(string));//第一格的宽度
            dTable.Columns.Add("twoCellWidth",typeof(string));//第二个格子的宽度
            dTable.Columns.Add("threeCellWidth",typeof(string));//第三个格子的宽度
            dTable.Columns.Add("rangeTypeDesc",typeof(string));//范围类型描述
            dTable.Columns.Add("rangeDesc",typeof(string));//范围 含员工/岗位/群组/机构/部门
            dTable.Columns.Add("defSignDesc", typeof(string));//当前标识的描述
        }

        #region 将系统级风格拷贝到个人级中..
        /// <summary>
        /// 拷贝系统级设置到个人级别,成功返回true 不成功返回false
        /// </summary>
        /// <param name="msLayOut">系统风格对象</param>
        /// <param name="loginUser">登陆用户身份对象</param>
        /// <returns>返回拷贝结果</returns>
        private bool copySysLayOut(MsLayOut msLayOut,LoginUser loginUser)
        {
            List<string> lstCmdText = new List<string>();
            StringBuilder cmdText = new StringBuilder();
            string strCmdText = "";
            //把当前风格设置拷入到个人风格设置中
            cmdText.Append("INSERT INTO PSN_B1 (PSN_B1_10,PSN_B1_20,PSN_B1_30,PSN_B1_40,PSN_B1_50,PSN_B1_9990,");
            cmdText.Append("PSN_B1_9991,PSN_B1_9992,PSN_B1_9993,PSN_B1_9994,PSN_B1_9995) VALUES(");
            // The PSN_B1 key is the login user's ID, not anything in the layout, so the copy
            // belongs to whoever is passed in.
            cmdText.Append("'").Append(sqlText(loginUser.UserId)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.cellCount)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.oneCellWidth)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.twoCellWidth)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.threeCellWidth)).Append("',");
            cmdText.Append("'").Append(sqlText(loginUser.OrganId)).Append("',");
            // Department, position and class IDs are written as SQL null when empty, instead of an
            // empty string.
            if (String.IsNullOrEmpty(loginUser.DeptId)) 
                cmdText.Append("null,");
            else
                cmdText.Append("'").Append(sqlText(loginUser.DeptId)).Append("',");
            if (String.IsNullOrEmpty(loginUser.PosId))
                cmdText.Append("null,");
            else
                cmdText.Append("'").Append(sqlText(loginUser.PosId)).Append("',");
            if (String.IsNullOrEmpty(loginUser.ClassId))
                cmdText.Append("null,");
            else
                cmdText.Append("'").Append(sqlText(loginUser.ClassId)).Append("',");
            if (String.IsNullOrEmpty(loginUser.UserId))
                cmdText.Append("null,");
            else
                cmdText.Append("'").Append(sqlText(loginUser.UserId)).Append("',");
            cmdText.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("')");
            lstCmdText.Add(cmdText.ToString());
            // Removing the whole content lets the same builder be reused for each PSN_B2 statement
            // below.
            cmdText.Remove(0, cmdText.ToString().Length);
            //得到插入个人风格时插入的数据
            string organId = sqlText(loginUser.OrganId);
            string deptId=sqlText(loginUser.DeptId);
            string posId = sqlText(loginUser.PosId);
            string classId=sqlText(loginUser.ClassId);
            string userId=sqlText(loginUser.UserId);
            // One timestamp is taken for all copied panel rows, so they share the same record
            // time.
            string recordTime = DateLib.GetSysCurDateTime(FormatType.second);
            // The LEFT JOIN keeps links to panels missing from PSN_C3; their title, logo, style
            // and data source then come through as empty strings.
            strCmdText = "SELECT A.PSN_C2_20 AS PLATEID,A.PSN_C2_30 AS CELLNO,A.PSN_C2_40 AS ORDERNO,B.PSN_C3_20 AS TITLE,B.PSN_C3_30 AS LOGO,B.PSN_C3_40 AS STYLE,B.PSN_C3_50 AS DATASOURCE FROM PSN_C2 A LEFT JOIN PSN_C3 B ON A.PSN_C2_20=B.PSN_C3_10 WHERE A.PSN_C2_10='"+sqlText(msLayOut.layoutRecId)+"'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    // Each link becomes a PSN_B2 row holding a snapshot of the panel's title,
                    // logo, style and data source, plus the same cell and order number as in the
                    // organisation layout.
                    cmdText.Append("INSERT INTO PSN_B2 (PSN_B2_10,PSN_B2_20,PSN_B2_30,PSN_B2_40,PSN_B2_50,PSN_B2_60,PSN_B2_70,PSN_B2_80,");
                    cmdText.Append("PSN_B2_9990,PSN_B2_9991,PSN_B2_9992,PSN_B2_9993,PSN_B2_9994,PSN_B2_9995) VALUES (");
                    cmdText.Append("'").Append(sqlText(dr["PLATEID"].ToString())).Append("',");
                    cmdText.Append("'").Append(userId).Append("',");
                    cmdText.Append("'").Append(dr["TITLE"].ToString().Replace("'","''")).Append("',");
                    cmdText.Append("'").Append(dr["LOGO"].ToString().Replace("'", "''")).Append("',");
                    cmdText.Append("'").Append(sqlText(dr["CELLNO"].ToString())).Append("',");
                    cmdText.Append("'").Append(sqlText(dr["ORDERNO"].ToString())).Append("',");
                    cmdText.Append("'").Append(dr["STYLE"].ToString().Replace("'", "''")).Append("',");
                    cmdText.Append("'").Append(dr["DATASOURCE"].ToString().Replace("'", "''")).Append("',");
                    cmdText.Append("'").Append(organId).Append("',");
                    if (String.IsNullOrEmpty(deptId)) cmdText.Append("null,"); else cmdText.Append("'").Append(deptId).Append("',");
                    if(String.IsNullOrEmpty(posId))cmdText.Append("null,"); else  cmdText.Append("'").Append(posId).Append("',");
                    if(String.IsNullOrEmpty(classId))cmdText.Append("null,"); else cmdText.Append("'").Append(classId).Append("',");
                    cmdText.Append("'").Append(userId).Append("',");
                    cmdText.Append("'").Append(recordTime).Append("')");
                    lstCmdText.Add(cmdText.ToString());
                    cmdText.Remove(0, cmdText.ToString().Length);
                }
            }
            // The statements run only after the reader is disposed. The PSN_B1 insert and all
            // PSN_B2 inserts are sent together in one call.
            int iRs = DataAccessor.ExecuteNonQuery(lstCmdText);
            lstCmdText = null;
            cmdText = null;
            if (iRs > 0)
                return true;
            else
                return false;
        }
        #endregion

        #region 保存风格设置
        /// <summary>
        /// 保存风格
        /// </summary>
        /// <param name="msLayOut">风格设置对象</param>
        /// <returns>返回操作结果集</returns>
        private List<string> saveSysLayOut(MsLayOut msLayOut, LoginUser loginUser)
        {
            List<string> lstRet = new List<string>();
            string layoutRecId = msLayOut.layoutRecId;
            // An empty layoutRecId means a new organisation layout; otherwise the existing record
            // is rewritten.
            if (string.IsNullOrEmpty(layoutRecId))
                lstRet = addnewSysLayOut(msLayOut, loginUser);
            else
                lstRet = updateSysLayOut(msLayOut, loginUser);
            return lstRet;
        }
        /// <summary>
        /// 添加新的系统级风格
        /// </summary>
        /// <param name="msLayOut">风格对象</param>
        /// <param name="loginUser">登陆用户对象</param>
        /// <returns>返回操作结果集</returns>
        private List<string> addnewSysLayOut(MsLayOut msLayOut, LoginUser loginUser)
        {
            List<string> lstRet = new List<string>();
            List<string> lstCmdText = new List<string>();
            // The ID from DataUtils.GetMaxId is used both as the PSN_C1 key and as the layout ID
            // in each PSN_C2 link row built below.
            int newId = DataUtils.GetMaxId("PSN_C1", "PSN_C1_10");
            StringBuilder cmdText = new StringBuilder();
            cmdText.Append("INSERT INTO PSN_C1 (PSN_C1_10,PSN_C1_20,PSN_C1_30,PSN_C1_40,PSN_C1_50,PSN_C1_60,PSN_C1_70,PSN_C1_80,");
            cmdText.Append("PSN_C1_90) VALUES (");
            cmdText.Append("'").Append(newId.ToString()).Append("',");
            // The organisation comes from the login user, not from the layout object.
            cmdText.Append("'").Append(sqlText(loginUser.OrganId)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.cellCount)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.oneCellWidth)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.twoCellWidth)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.threeCellWidth)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.rangeType)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.range)).Append("',");
            cmdText.Append("'").Append(sqlText(msLayOut.defSign)).Append("')");
            lstCmdText.Add(cmdText.ToString());
            //处理对照表
            List<MsPlate> lstSel;
            lstSel = msLayOut.oneSelPlate;
            if (null != lstSel && lstSel.Count > 0)
            {
                insertSysLayOutSet(ref lstCmdText, lstSel, "1", newId.ToString());
            }
            lstSel = msLayOut.twoSelPlate;
            // Cell 2 links are written only when cellCount is above 1, and cell 3 only above 2.
            // Example: cellCount "2" writes cells 1 and 2 and ignores threeSelPlate. int.Parse
            // runs only when the list is non-null, and throws if cellCount is not a whole number.
            if (null != lstSel && int.Parse(msLayOut.cellCount) > 1 && lstSel.Count > 0)
            {
                insertSysLayOutSet(ref lstCmdText, lstSel, "2", newId.ToString());
            }
            lstSel = msLayOut.threeSelPlate;
            if (null != lstSel && int.Parse(msLayOut.cellCount) > 2 && lstSel.Count > 0)
            {
                insertSysLayOutSet(ref lstCmdText, lstSel, "3", newId.ToString());
            }
            int iRs = DataAccessor.ExecuteNonQuery(lstCmdText);
            if (iRs > 0)
            {
                // On success the first item is the new layout ID instead of "1", so callers can
                // continue with the saved record.
                lstRet.Add(newId.ToString());
                lstRet.Add("保存成功!");
            }
            else
            {
                lstRet.Add("-1");
                lstRet.Add("操作失败:服务器忙请稍后再试!");
            }
            cmdText = null;
            return lstRet;
        }

        /// <summary>
        /// 更新系统级风格
        /// </summary>
        /// <param name="msLayOut">风格对象</param>
        /// <param name="loginUser">登陆用户对象</param>
        /// <returns>返回操作结果集</returns>
        private List<string> updateSysLayOut(MsLayOut msLayOut,LoginUser loginUser)
        {
            List<string> lstRet = new List<string>();
            List<string> lstCmdText = new List<string>();
            StringBuilder cmdText = new StringBuilder();
            string strCmdText = "";
            string layoutRecId = msLayOut.layoutRecId;
            // The old record is read before the update, so the clean-up below uses the old
            // audience. The record must exist, because its fields are read without a null check.
            MsLayOut msLayOutOld = GetSysLayOutObjById(layoutRecId);
            // The old range is expanded to user IDs and quoted for an IN list. These are the users
            // whose personal panel rows may be pruned.
            string rangeIds = sqlInList(SysCommonInterface.GetUserIdsByRangeType(msLayOutOld.rangeType, msLayOutOld.range,loginUser.OrganId));//查询个人风格的时候确认影响范围
            msLayOutOld = null;
            cmdText.Append("UPDATE PSN_C1 SET PSN_C1_30='").Append(sqlText(msLayOut.cellCount)).Append("',");
            cmdText.Append("PSN_C1_40='").Append(sqlText(msLayOut.oneCellWidth)).Append("',");
            cmdText.Append("PSN_C1_50='").Append(sqlText(msLayOut.twoCellWidth)).Append("',");
            cmdText.Append("PSN_C1_60='").Append(sqlText(msLayOut.threeCellWidth)).Append("',");
            cmdText.Append("PSN_C1_70='").Append(sqlText(msLayOut.rangeType)).Append("',");
            cmdText.Append("PSN_C1_80='").Append(sqlText(msLayOut.range)).Append("',");
            cmdText.Append("PSN_C1_90='").Append(sqlText(msLayOut.defSign)).Append("' ");
            cmdText.Append("WHERE PSN_C1_10='").Append(sqlText(layoutRecId)).Append("'");
            lstCmdText.Add(cmdText.ToString());
            cmdText.Remove(0, cmdText.ToString().Length);
            //删掉风格
            strCmdText = "DELETE FROM PSN_C2 WHERE PSN_C2_10='" + sqlText(layoutRecId) + "'";
            lstCmdText.Add(strCmdText);
            string setSysPlateIds = "";
            //处理新的选中对照
            List<MsPlate> lstSel;
            lstSel = msLayOut.oneSelPlate;
            if (null != lstSel && lstSel.Count > 0)
            {
                insertSysLayOutSet(ref lstCmdText, lstSel, "1", layoutRecId);
                // setSysPlateIds collects the quoted IDs of every panel kept in any cell, for the
                // NOT IN clause below.
                getSetSysPlateIds(ref setSysPlateIds, lstSel);
            }
            lstSel = msLayOut.twoSelPlate;
            // The same cellCount rule as in addnewSysLayOut applies: cells 2 and 3 are kept only
            // when the count allows them.
            if (null != lstSel && int.Parse(msLayOut.cellCount) > 1 && lstSel.Count > 0)
            {
                insertSysLayOutSet(ref lstCmdText, lstSel, "2", layoutRecId);
                getSetSysPlateIds(ref setSysPlateIds, lstSel);
            }
            lstSel = msLayOut.threeSelPlate;
            if (null != lstSel && int.Parse(msLayOut.cellCount) > 2 && lstSel.Count > 0)
            {
                insertSysLayOutSet(ref lstCmdText, lstSel, "3", layoutRecId);
                getSetSysPlateIds(ref setSysPlateIds, lstSel);
            }
            // Nothing is pruned when the old range expands to no users.
            if (!String.IsNullOrEmpty(rangeIds))
            {
                //个人users_id属于该系统风格制定的影响范围时，users_id拥有删除该个性化平台的权限
                if (!String.IsNullOrEmpty(setSysPlateIds))
                    strCmdText = "DELETE FROM PSN_B2 WHERE PSN_B2_20 IN (" + rangeIds + ") AND PSN_B2_10 NOT IN ("+setSysPlateIds+")";
                else
                    strCmdText = "DELETE FROM PSN_B2 WHERE PSN_B2_20 IN (" + rangeIds + ")";
                lstCmdText.Add(strCmdText);
            }
            int iRs = DataAccessor.ExecuteNonQuery(lstCmdText);
            if (iRs > 0)
            {
                // On success the first item is the existing layout ID.
                lstRet.Add(layoutRecId);
                lstRet.Add("保存成功!");
            }
            else
            {
                lstRet.Add("-1");
                lstRet.Add("操作失败:服务器忙请稍后再试!");
            }
            cmdText = null;
            lstCmdText = null;
            return lstRet;
        }

        /// <summary>
        /// 写入系统风格对照SQL
        /// </summary>
        private void insertSysLayOutSet(ref List<string> lstCmdText, List<MsPlate> lstSel, string cellIndex, string layoutRecId)
        {
            StringBuilder cmdText = new StringBuilder();
            int iCount = lstSel.Count;
            MsPlate ePlate;
            for (int iLoop = 0; iLoop < iCount; iLoop++)
            {
                ePlate = lstSel[iLoop];
                cmdText.Append("INSERT INTO PSN_C2 (PSN_C2_10,PSN_C2_20,PSN_C2_30,PSN_C2_40) VALUES (");
                cmdText.Append("'").Append(sqlText(layoutRecId)).Append("',");
                cmdText.Append("'").Append(sqlText(ePlate.plateId)).Append("',");
                // cellIndex is appended unescaped; the callers in this class pass only "1", "2" or
                // "3".
                cmdText.Append("'").Append(cellIndex).Append("',");
                // The order number is the 1-based list position. Example: three panels get 1, 2
                // and 3, matching the ORDER BY on PSN_C2_40 when read back.
                cmdText.Append("'").Append((iLoop+1).ToString()).Append("')");
                lstCmdText.Add(cmdText.ToString());
                cmdText.Remove(0, cmdText.ToString().Length);
            }
            ePlate = null;
            cmdText = null;
        }

        /// <summary>
        /// 拼出起始系统风格平台ID
        /// </summary>
        /// <param name="plateIds">自定义ID串</param>
        /// <param name="lstSel">自平台对象列表</param>
        private void getSetSysPlateIds(ref string plateIds, List<MsPlate> lstSel)
        {
            // A null or empty list leaves plateIds unchanged.
            if (null == lstSel || lstSel.Count == 0) return;
            string plateId="";
            foreach (MsPlate ePlate in lstSel)
            {
                plateId = "'" + sqlText(ePlate.plateId) + "'";
                // A comma goes in only after the first item. Example: starting empty with panels 3
                // and 5 gives '3','5'; a later call with 8 gives '3','5','8'.
                plateIds += (String.IsNullOrEmpty(plateIds) ? plateId : "," + plateId);
            }
        }

        /// <summary>
        /// 保存个人风格
        /// </summary>
        /// <param name="msLayOut">风格对象</param>
        /// <param name="loginUser">登陆身份对象</param>
        /// <returns>返回操作结果集</returns>
        private List<string> saveUserLayOut(MsLayOut msLayOut, LoginUser loginUser)
        {
            List<string> lstRet = new List<string>();
            // The user comes from the layout object, while the audit columns of a new PSN_B1 row
            // come from the login user.
            string userId = msLayOut.userId;
            List<string> lstCmdText = new List<string>();
            StringBuilder cmdText = new StringBuilder();
            string strCmdText = "";
            // PSN_B1 has one row per user, so an existing row is updated and a missing one is
            // inserted.
            bool blnIsExist = isExistUserLayOut(userId);
            if (blnIsExist)
            {//修改
                cmdText.Append("UPDATE PSN_B1 SET PSN_B1_20='").Append(sqlText(msLayOut.cellCount)).Append("',");
                cmdText.Append("PSN_B1_30='").Append(sqlText(msLayOut.oneCellWidth)).Append("',");
                cmdText.Append("PSN_B1_40='").Append(sqlText(msLayOut.twoCellWidth)).Append("',");
                cmdText.Append("PSN_B1_50='").Append(sqlText(msLayOut.threeCellWidth)).Append("' ");
                cmdText.Append("WHERE PSN_B1_10='").Append(sqlText(userId)).Append("'");
                lstCmdText.Add(cmdText.ToString());
                cmdText.Remove(0, cmdText.ToString().Length);
            }
            else
            {
                cmdText.Append("INSERT INTO PSN_B1 (PSN_B1_10,PSN_B1_20,PSN_B1_30,PSN_B1_40,PSN_B1_50,PSN_B1_9990,PSN_B1_9991,");
                cmdText.Append("PSN_B1_9992,PSN_B1_9993,PSN_B1_9994,PSN_B1_9995) VALUES (");
                cmdText.Append("'").Append(sqlText(userId)).Append("',");
                cmdText.Append("'").Append(sqlText(msLayOut.cellCount)).Append("',");
                cmdText.Append("'").Append(sqlText(msLayOut.oneCellWidth)).Append("',");
                cmdText.Append("'").Append(sqlText(msLayOut.twoCellWidth)).Append("',");
                cmdText.Append("'").Append(sqlText(msLayOut.threeCellWidth)).Append("',");
                cmdText.Append("'").Append(sqlText(loginUser.OrganId)).Append("',");
                if (String.IsNullOrEmpty(loginUser.DeptId)) cmdText.Append("NULL,"); else cmdText.Append("'").Append(sqlText(loginUser.DeptId)).Append("',");
                if (String.IsNullOrEmpty(loginUser.PosId)) cmdText.Append("NULL,"); else cmdText.Append("'").Append(sqlText(loginUser.PosId)).Append("',");
                if (String.IsNullOrEmpty(loginUser.ClassId)) cmdText.Append("NULL,"); else cmdText.Append("'").Append(sqlText(loginUser.ClassId)).Append("',");
                if (String.IsNullOrEmpty(loginUser.UserId)) cmdText.Append("NULL,"); else cmdText.Append("'").Append(sqlText(loginUser.UserId)).Append("',");
                cmdText.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("')");
                lstCmdText.Add(cmdText.ToString());
                cmdText.Remove(0, cmdText.ToString().Length);
            }
            //删掉风格
            strCmdText = "DELETE FROM PSN_B2 WHERE PSN_B2_20='" + sqlText(userId) + "'";
            lstCmdText.Add(strCmdText);
            //处理新的选中对照
            List<MsPlate> lstSel;
            lstSel = msLayOut.oneSelPlate;
            if (null != lstSel && lstSel.Count > 0)
            {
                insertUserLayOutSet(ref lstCmdText, lstSel, "1", userId,loginUser);
            }
            lstSel = msLayOut.twoSelPlate;
            // The same cellCount rule applies as for organisation layouts: cell 2 only above 1
            // cell, cell 3 only above 2.
            if (null != lstSel && int.Parse(msLayOut.cellCount) > 1 && lstSel.Count > 0)
            {
                insertUserLayOutSet(ref lstCmdText, lstSel, "2", userId,loginUser);
            }
            lstSel = msLayOut.threeSelPlate;
            if (null != lstSel && int.Parse(msLayOut.cellCount) > 2 && lstSel.Count > 0)
            {
                insertUserLayOutSet(ref lstCmdText, lstSel, "3", userId,loginUser);
            }
            int iRs = DataAccessor.ExecuteNonQuery(lstCmdText);
            if (iRs > 0)
            {
                // Success is reported as "1", not as an ID, because a personal layout is keyed by
                // the user ID the caller already has.
                lstRet.Add("1");
                lstRet.Add("保存成功!");
            }
            else
            {
                lstRet.Add("-1");
                lstRet.Add("操作失败:服务器忙请稍后再试!");
            }
            return lstRet;
        }

        /// <summary>
        /// 判断用户风格是否存在
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>是否存在</returns>
        private bool isExistUserLayOut(string userId)
        {
            bool blnIsExist = false;
            // Only the key column is read; any row counts as existing.
            string strCmdText = "SELECT PSN_B1_10 FROM PSN_B1 WHERE PSN_B1_10='" + sqlText(userId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                if (dr.Read() && null != dr[0]) blnIsExist = true;
            }
            return blnIsExist;
        }
        /// <summary>
        /// 读取个人风格设置对照表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>返回对应的列表</returns>
        private List<MsPlate> getUserLayOutPlates(string userId)
        {
            List<MsPlate> lstMsPlate = new List<MsPlate>();
            if (string.IsNullOrEmpty(userId)) return lstMsPlate;
            // PSN_B2_50 and PSN_B2_60 are read as the cell and order number, which getPlatesByCell
            // uses to split and sort the list.
            string strCmdText = "SELECT PSN_B2_10 AS PLATEID,PSN_B2_20 AS USERID,PSN_B2_30 AS TITLE,PSN_B2_40 AS LOGO,PSN_B2_50 AS CELLNO,PSN_B2_60 AS ORDERNO,PSN_B2_70 AS STYLE,PSN_B2_80 AS DATASOURCE FROM PSN_B2 WHERE PSN_B2_20='" + sqlText(userId) + "'";
            MsPlate msPlate;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    // The panel fields come from the user's own copy in PSN_B2, so later changes
                    // to the PSN_C3 panel are not seen here.
                    msPlate = new MsPlate(dr["PLATEID"].ToString(), dr["TITLE"].ToString(),dr["LOGO"].ToString(),
                        dr["STYLE"].ToString(), dr["DATASOURCE"].ToString(),"","","", dr["CELLNO"].ToString(),dr["ORDERNO"].ToString());
                    lstMsPlate.Add(msPlate);
                }
            }
            return lstMsPlate;
        }

        /// <summary>
        /// 读取系统风格中设置的平台列表
        /// </summary>
        /// <param name="layoutRecId">层设置记录ID</param>
        /// <returns>返回对应的列表</returns>
        private List<MsPlate> getSysLayOutPlates(string layoutRecId)
        {
            List<MsPlate> lstMsPlate = new List<MsPlate>();
            if (string.IsNullOrEmpty(layoutRecId)) return lstMsPlate;
            // The WHERE filter on PSN_C3_60 also drops links whose panel is missing from PSN_C3,
            // because the joined column is then NULL and the comparison fails.
            string strCmdText = "SELECT A.PSN_C2_20 AS PLATEID,A.PSN_C2_30 AS CELLNO,A.PSN_C2_40 AS ORDERNO,B.PSN_C3_20 AS TITLE,B.PSN_C3_30 AS LOGO,PSN_C3_40 AS STYLE,B.PSN_C3_50 AS DATASOURCE FROM PSN_C2 A LEFT JOIN PSN_C3 B ON A.PSN_C2_20=B.PSN_C3_10 WHERE PSN_C3_60=0 AND A.PSN_C2_10='"+sqlText(layoutRecId)+"'";
            MsPlate msPlate;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    msPlate = new MsPlate(dr["PLATEID"].ToString(), dr["TITLE"].ToString(), dr["LOGO"].ToString(),
                        dr["STYLE"].ToString(), dr["DATASOURCE"].ToString(), "", "", "", dr["CELLNO"].ToString(),dr["ORDERNO"].ToString());
                    lstMsPlate.Add(msPlate);
                }
            }
            return lstMsPlate;
        }
        /// <summary>
        /// 写入用户个性风格SQL语句
        /// </summary>
        private void insertUserLayOutSet(ref List<string> lstCmdText, List<MsPlate> lstSel,string cellIndex, string userId,LoginUser loginUser)
        {
            StringBuilder cmdText = new StringBuilder();
            int iCount = lstSel.Count;
            MsPlate ePlate,ePlateOld;
            for (int iLoop = 0; iLoop < lstSel.Count; iLoop++)
            {
                ePlate = lstSel[iLoop];
                // Title, logo, style and data source are re-read from PSN_C3, so only plateId is
                // taken from the passed object. Each ID must exist in PSN_C3, because the lookup
                // result is used without a null check.
                ePlateOld = GetPlateObject(ePlate.plateId);
                cmdText.Append("INSERT INTO PSN_B2 (PSN_B2_10,PSN_B2_20,PSN_B2_30,PSN_B2_40,PSN_B2_50,PSN_B2_60,PSN_B2_70,");
                cmdText.Append("PSN_B2_80,PSN_B2_9990,PSN_B2_9991,PSN_B2_9992,PSN_B2_9993,PSN_B2_9994,PSN_B2_9995) VALUES(");
                cmdText.Append("'").Append(sqlText(ePlate.plateId)).Append("',");
                cmdText.Append("'").Append(sqlText(userId)).Append("',");
                cmdText.Append("'").Append(ePlateOld.plateTitle.Replace("'", "''")).Append("',");
                cmdText.Append("'").Append(ePlateOld.logo.Replace("'", "''")).Append("',");
                cmdText.Append("'").Append(cellIndex).Append("',");
                // The order number is the 1-based list position, read back through PSN_B2_60 in
                // GetSelPlateDict and getPlatesByCell.
                cmdText.Append("'").Append((iLoop + 1).ToString()).Append("',");
                cmdText.Append("'").Append(ePlateOld.styleXML.Replace("'", "''")).Append("',");
                cmdText.Append("'").Append(ePlateOld.dataSourceXML.Replace("'", "''")).Append("',");
                cmdText.Append("'").Append(sqlText(loginUser.OrganId)).Append("',");
                if (String.IsNullOrEmpty(loginUser.DeptId)) cmdText.Append("null,"); else cmdText.Append("'").Append(sqlText(loginUser.DeptId)).Append("',");
                if (String.IsNullOrEmpty(loginUser.PosId)) cmdText.Append("null,"); else cmdText.Append("'").Append(sqlText(loginUser.PosId)).Append("',");
                if (String.IsNullOrEmpty(loginUser.ClassId)) cmdText.Append("null,"); else cmdText.Append("'").Append(sqlText(loginUser.ClassId)).Append("',");
                cmdText.Append("'").Append(sqlText(loginUser.UserId)).Append("',");
                // The timestamp is taken again for each row, so rows written in one save can
                // differ by a second.
                cmdText.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("')");
                lstCmdText.Add(cmdText.ToString());
                cmdText.Remove(0, cmdText.ToString().Length);
            }
            ePlate = null;
            ePlateOld = null;
            cmdText = null;
        }
        #endregion

        #region 根据ID查找系统平台对象
        /// <summary>
        /// 根据ID查找系统平台对象
        /// </summary>
        /// <param name="plateId">平台ID</param>
        /// <param name="lstPlate">平台列表</param>
        /// <returns>返回平台对象</returns>
        private MsPlate findPlateObject(string plateId,List<MsPlate> lstPlate)
        {
            MsPlate msPlate = null;
            // Returns null for a null or empty list as well as for an ID with no match.
            if (null == lstPlate || lstPlate.Count == 0) return msPlate;
            var matches = from ePlate in lstPlate where ePlate.plateId == plateId select ePlate;
            // Only the first matching panel is taken; later duplicates of the same ID are ignored.
            foreach (MsPlate ePlate in matches)
            {
                msPlate = ePlate;
                break;
            }
            return msPlate;
        }
        #endregion

        #region 根据用户ID,组织机构ID获取用户可用平台ID串
        /// <summary>
        /// 根据用户ID返回用户可用的平台ID串
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="organId">机构ID</param>
        /// <returns>返回平台ID串</returns>
        private string getUserPlateRangeIds(string userId, string organId)
        {
            string plateIds = "";
            string strCmdText = "";
            // Unlike GetSysLayOutObject, this loop does not stop at the first match. It collects
            // the IDs of every layout whose range includes the user.
            strCmdText = "SELECT PSN_C1_10 AS LAYOUTID,PSN_C1_70 AS RANGETYPE,PSN_C1_80 AS RANGE FROM PSN_C1 WHERE PSN_C1_20='" + sqlText(organId) + "'";
            string layoutIds = "";
            string layoutIdTemp = "";
            string rangeIds = "";
            StringLib sLib;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    rangeIds = SysCommonInterface.GetUserIdsByRangeType(dr["RANGETYPE"].ToString(), dr["RANGE"].ToString(), organId);
                    sLib = new StringLib(rangeIds);
                    if (sLib.Contains(userId))
                    {
                        layoutIdTemp = dr["LAYOUTID"].ToString();
                        // Example: layouts 4 and 6 both include the user, so layoutIds becomes
                        // "4,6".
                        layoutIds += String.IsNullOrEmpty(layoutIds) ? layoutIdTemp : "," + layoutIdTemp;
                    }
                }
            }
            sLib = null;
            // When no range matches, only the organisation default layout counts. When there is no
            // default either, layoutIds stays empty and an empty panel ID string is returned.
            if (String.IsNullOrEmpty(layoutIds))
            {//如果个人没有设置风格,则读取机构默认风格设置
                strCmdText = "SELECT PSN_C1_10 FROM PSN_C1 WHERE PSN_C1_20='" + sqlText(organId) + "' AND PSN_C1_90='1'";
                using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
                {
                    if (dr.Read() && null != dr[0]) layoutIds = dr["PSN_C1_10"].ToString();
                }
                if (String.IsNullOrEmpty(layoutIds)) return plateIds;
            }
            // Panel IDs are collected from the links of all chosen layouts. A panel linked in more
            // than one of them appears more than once, which the IN clauses of the callers
            // tolerate.
            strCmdText = "SELECT PSN_C2_20 AS PLATEID FROM PSN_C2 WHERE PSN_C2_10 IN (" + sqlInList(layoutIds) + ")";
            string plateId = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                while (dr.Read())
                {
                    plateId = dr["PLATEID"].ToString();
                    // The result is a plain comma-separated string without quotes;
                    // GetUserUnSelPlateDicts quotes it through sqlInList.
                    plateIds += string.IsNullOrEmpty(plateIds) ? plateId : "," + plateId;
                }
            }
            return plateIds;
        }
        #endregion

        #region 判断风格记录是否是默认风格
        /// <summary>
        /// 判断风格记录是否是默认风格
        /// </summary>
        /// <param name="layoutRecId">风格记录ID</param>
        /// <returns>是返回true,否则返回false</returns>
        private bool isSysDefaultLayOut(string layoutRecId)
        {
            bool blnIsSysLayOut = false;
            string strCmdText = "SELECT PSN_C1_90 AS DEFSIGN FROM PSN_C1 WHERE PSN_C1_10='" + sqlText(layoutRecId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                if (dr.Read() && null != dr[0])
                {
                    // Only the exact value "1" counts as default; a missing record gives false.
                    if (dr["DEFSIGN"].ToString() == "1") blnIsSysLayOut = true;
                }
            }
            return blnIsSysLayOut;
        }
        #endregion

        #region 处理风格属性
        /// <summary>
        /// 返回属性列表
        /// </summary>
        /// <returns>结果集</returns>
        private DataSet getStyleAttributes()
        {
            DataSet dsResult = new DataSet();
            DataTable dTable = new DataTable();
            addAttrTableColumns(ref dTable);

            // Rows are numbered in PSN_P1_10 order, and "xh" is that 1-based position.
            string strCmdText = "SELECT * FROM PSN_P1 ORDER BY PSN_P1_10 ASC";
            DataSet ds = DataAccessor.ExecuteDataSet(strCmdText);
            DataTable dt = ds.Tables[0];
            int iRows = dt.Rows.Count;
            DataRow rowTemp,rowNew;
            string strCtrlType = "";
            for (int iLoop = 0; iLoop < iRows; iLoop++)
            {
                rowTemp = dt.Rows[iLoop];
                rowNew = dTable.NewRow();
                rowNew["xh"] = (iLoop + 1).ToString();
                // Every row gets the same fixed image markup; it does not depend on the attribute.
                rowNew["imgPath"] = "<img src='../images/toolbar/position.gif'>";
                rowNew["attrId"] = rowTemp["PSN_P1_10"].ToString();
                rowNew["title"] = rowTemp["PSN_P1_40"].ToString();
                rowNew["attrDesc"] = rowTemp["PSN_P1_30"].ToString();
                rowNew["attrType"] = rowTemp["PSN_P1_20"].ToString();
                rowNew["showSign"] = rowTemp["PSN_P1_80"].ToString();
                strCtrlType = rowTemp["PSN_P1_70"].ToString();
                // Enum.Parse accepts either a member name or a numeric string. Any other value in
                // PSN_P1_70, empty included, throws ArgumentException and the whole list fails.
                eStyleCtrlType ctrlType = (eStyleCtrlType)Enum.Parse(typeof(eStyleCtrlType), strCtrlType);
                rowNew["ctrlTypeDesc"] = PlateEnum.GetStyleCtrlTypeDesc(ctrlType);
                dTable.Rows.Add(rowNew);
            }
            dsResult.Tables.Add(dTable);
            ds = null;
            return dsResult;
        }

        private void addAttrTableColumns(ref DataTable dTable)
        {
            dTable.Columns.Add("attrId", typeof(string));//属性ID
            dTable.Columns.Add("xh", typeof(string));//序号
            dTable.Columns.Add("imgPath", typeof(string));//样式显示图片
            dTable.Columns.Add("title", typeof(string));//属性名
            dTable.Columns.Add("attrDesc", typeof(string));//属性描述
            dTable.Columns.Add("attrType", typeof(string));//属性类型
            // Same meaning as for SetAttrShowStatus: 0 shown, 1 hidden.
            dTable.Columns.Add("showSign", typeof(string));//0可以显示 1不能显示
            dTable.Columns.Add("ctrlTypeDesc",typeof(string));//属性显示类型
        }

        /// <summary>
        /// 取属性
        /// </summary>
        /// <param name="attrId">属性ID</param>
        /// <returns>属性对象</returns>
        private MsStyleAttr getAttrObject(string attrId)
        {
            string strCmdText = "SELECT * FROM PSN_P1 WHERE PSN_P1_10='" + sqlText(attrId) + "'";
            MsStyleAttr msAttr = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(strCmdText))
            {
                if (dr.Read() && null != dr[0])
                {
                    // The constructor takes columns PSN_P1_10 to PSN_P1_80 in order; PSN_P1_90 is
                    // not read.
                    msAttr = new MsStyleAttr(dr["PSN_P1_10"].ToString(), dr["PSN_P1_20"].ToString(), dr["PSN_P1_30"].ToString(), dr["PSN_P1_40"].ToString(), dr["PSN_P1_50"].ToString(),
                        dr["PSN_P1_60"].ToString(), dr["PSN_P1_70"].ToString(), dr["PSN_P1_80"].ToString());
                }
            }
            return msAttr;
        }

        /// <summary>
        /// 添加新的属性
        /// </summary>
        /// <param name="msAttr">属性对象</param>
        /// <returns>结果集</returns>
        private List<string> addnewAttribute(MsStyleAttr msAttr)
        {
            List<string> lstResult = new List<string>();
            StringBuilder cmdText = new StringBuilder();
            int iNewId = 0;
            cmdText.Append("INSERT INTO PSN_P1 (PSN_P1_10,PSN_P1_20,PSN_P1_30,PSN_P1_40,PSN_P1_50,PSN_P1_60,PSN_P1_70,PSN_P1_80,");
            cmdText.Append("PSN_P1_90) VALUES (");
            // The ID from DataUtils.GetMaxId becomes the new PSN_P1_10 and is returned first on
            // success.
            iNewId = DataUtils.GetMaxId("PSN_P1", "PSN_P1_10");
            cmdText.Append("'").Append(iNewId.ToString()).Append("',");
            cmdText.Append("'").Append(sqlText(msAttr.attrType)).Append("',");
            // Description, title and set value are escaped with Replace, which throws on null, so
            // these three fields must be non-null.
            cmdText.Append("'").Append(msAttr.attrDesc.Replace("'", "''")).Append("',");
            cmdText.Append("'").Append(msAttr.title.Replace("'", "''")).Append("',");
            cmdText.Append("'").Append(msAttr.setValue.Replace("'", "''")).Append("',");
            cmdText.Append("'").Append(sqlText(msAttr.editSign)).Append("',");
            cmdText.Append("'").Append(sqlText(msAttr.ctrlType)).Append("',");
            cmdText.Append("'").Append(sqlText(msAttr.showSign)).Append("',");
            // PSN_P1_90 is written as an empty string on insert, and updateAttribute resets it to
            // empty too.
            cmdText.Append("'')");
            int iRs = DataAccessor.ExecuteNonQuery(cmdText.ToString());
            if (iRs > 0)
            {
                lstResult.Add(iNewId.ToString());
                lstResult.Add("保存成功!");
            }
            else
            {
                // Failure is reported as "0" here, not "-1" as in the layout methods.
                lstResult.Add("0");
                lstResult.Add("操作异常:服务器忙,请稍后再试!");
            }
            cmdText = null;
            return lstResult;
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="msAttr">更新的属性对象</param>
        /// <returns>结果集</returns>
        private List<string> updateAttribute(MsStyleAttr msAttr)
        {
            List<string> lstResult = new List<string>();
            StringBuilder cmdText = new StringBuilder();
            string attrId = msAttr.attrId;
            cmdText.Append("UPDATE PSN_P1 SET PSN_P1_20='").Append(sqlText(msAttr.attrType)).Append("',");
            cmdText.Append("PSN_P1_30='").Append(msAttr.attrDesc.Replace("'", "''")).Append("',");
            cmdText.Append("PSN_P1_40='").Append(msAttr.title.Replace("'", "''")).Append("',");
            cmdText.Append("PSN_P1_50='").Append(msAttr.setValue.Replace("'", "''")).Append("',");
            cmdText.Append("PSN_P1_60='").Append(sqlText(msAttr.editSign)).Append("',");
            cmdText.Append("PSN_P1_70='").Append(sqlText(msAttr.ctrlType)).Append("',");
            cmdText.Append("PSN_P1_80='").Append(sqlText(msAttr.showSign)).Append("',");
            // Each update overwrites PSN_P1_90 with an empty string, whatever it held before.
            cmdText.Append("PSN_P1_90='' ");
            cmdText.Append("WHERE PSN_P1_10='").Append(sqlText(attrId)).Append("'");
            int iRs = DataAccessor.ExecuteNonQuery(cmdText.ToString());
            if (iRs > 0)
            {
                lstResult.Add(attrId);
                lstResult.Add("保存成功!");
            }
            else
            {
                lstResult.Add("0");
                lstResult.Add("操作异常:服务器忙,请稍后再试!");
            }
            cmdText = null;
            return lstResult;
        }

        #endregion

        private IPlate createObject(string componentName, string className)
        {
            // The created object is cast to IPlate; a type that does not implement IPlate makes
            // the cast throw InvalidCastException.
            return (IPlate)Factory.CreateObject(componentName, className, ImportComponentType.DotNetDll);
        }

        #region 根据设置格子号获取平台对象列表
        /// <summary>
        /// 根据设置格子号获取平台对象列表
        /// </summary>
        /// <param name="lstPlate">风格平台列表</param>
        /// <param name="cellIndex">"1","2","3"分别对应平台总的第一,二,三个格子</param>
        /// <returns>返回平台列表</returns>
        private List<MsPlate> getPlatesByCell(List<MsPlate> lstPlate,string cellIndex)
        {
            List<MsPlate> lstResult = new List<MsPlate>();
            // A null or empty list gives an empty list, so the layout's cell lists are never null
            // after GetUserLayOut or GetLayOutFromSys.
            if (null == lstPlate || lstPlate.Count == 0) return lstResult;
            // The cell number is compared as a string, so "1" does not match "01". Matches come
            // out ordered by orderNo.
            var matches = from ePlate in lstPlate where ePlate.cellIndex == cellIndex orderby ePlate.orderNo ascending select ePlate;
            MsPlate msPlate;
            foreach (MsPlate ePlate in matches)
            {
                msPlate = ePlate;
                lstResult.Add(msPlate);
            }
            return lstResult;
        }
        #endregion

        #endregion

    }
}
