/*
 * Manages system user rows in sys_a1 and their links to departments, positions, classes and
 * organizations (sys_r1/sys_a2, sys_r2/sys_a3, sys_r8/sys_a5, sys_r3/sys_a4) by building SQL text
 * and passing it to DataAccessor. The queries share one left-join shape and a where clause that
 * starts as " 1=1 " and grows with effect, organization, data-permission and caller fragments,
 * where $$name$$ placeholders are swapped for column names. Writes mark users deleted or active
 * through sys_a1_90, replace relation rows by deleting and then inserting, and report outcomes
 * through MsResult codes. Login support combines a user type taken from the login name, the lock
 * type and date window, password expiry from a dictionary value, and a comparison of
 * EncryptLib.MD5Encrypt hashes, then builds session XML and role id lists for the logged-in user.
 */
using System; 
using System.Data;
using System.Collections.Generic;
using System.Text;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// Implements IUser without instance fields. Each call builds its SQL from its arguments, from
    /// dictionary lookups and, for data-permission queries, from the current login user returned by
    /// Common.GetLoginUser. Most MsResult-returning methods use resultNum "1" for success, "-1"
    /// when the executed statements report zero, and "-990" for a caught exception.
    /// Missing-argument checks use "-999", except BatchEdit, which swaps those two codes.
    /// </summary>
    public class UserASE : IUser
    {
        #region 方法定义

        /// <summary>
        /// 根据条件获取已定义用户信息
        /// </summary>
        /// <param name="organId">机构Id</param>
        /// <param name="effect">启用状态</param>
        /// <param name="whereXML">查询XML</param>
        /// <returns></returns>
        public List<MsUser> GetAllUsersByWhereXML(String organId, String effect, String whereXML)
        {
            List<MsUser> msUserList = new List<MsUser>();
            // The clause starts as " 1=1 " so that every later condition can be appended with a
            // leading " and ", whichever filters are present. With no filters the query simply
            // returns every user.
            String whereClause = " 1=1 ";

            //判断是否启用
            if (!String.IsNullOrEmpty(effect))
            {
                // effect is compared with sys_a1_90, the column that Delete sets to '1' and Resume
                // sets back to '0'. Single quotes are doubled so the value stays inside the
                // literal. "0" lists active users, "1" lists deleted ones, and an empty effect
                // lists both.
                whereClause = whereClause + " and sys_a1_90='" + effect.Replace("'", "''") + "'";
            }
            //追加查询条件
            if (!String.IsNullOrEmpty(whereXML))
            {
                // whereXML is SQL text, not parsed XML. The placeholders are replaced by column
                // names and the result is appended directly after the existing conditions, so it
                // must begin with its own " and ". For example, " and $$userName$$ like '%li%'"
                // becomes " and sys_a1_40 like '%li%'". Placeholders other than these three are
                // left untouched.
                whereXML = whereXML.Replace("$$userId$$", "sys_a1_10");
                whereXML = whereXML.Replace("$$userLgName$$", "sys_a1_20");
                whereXML = whereXML.Replace("$$userName$$", "sys_a1_40");
                whereClause += whereXML;
            }

            // Each relation table is left-joined to its target (sys_r1 to sys_a2, sys_r2 to
            // sys_a3, sys_r8 to sys_a5, sys_r3 to sys_a4). Users with no link therefore still
            // appear, with empty related columns, and a user with two rows in one relation table
            // appears twice. Rows are ordered by sys_a1_80, the order value that MoveUp and
            // MoveDown swap.
            String sqlSelect = "select sys_a1_10 as userId,sys_a1_20 as userLgName,"
                         + "sys_a1_40 as userName,"
                         + "sys_a1_50 as userCode,"
                         + "sys_a1_60 as userKeyEffect,"
                         + "sys_a1_70 as userKeyCode, "
                         + "sys_a1_80 as userOrder,"
                         + "sys_a1_90 as isDel,"
                         + "sys_a2.sys_a2_20 as deptName,"
                         + "sys_a3.sys_a3_20 as posName,"
                         + "sys_a5.sys_a5_20 as className,"
                         + "sys_a4.sys_a4_20 as organName,"
                         + "sys_a2.sys_a2_10 as deptId,"
                         + "sys_a3.sys_a3_10 as posId,"
                         + "sys_a5.sys_a5_10 as classId,"
                         + "sys_a4.sys_a4_10 as organId "
                         + "from (((((((sys_a1 left join sys_r1 on sys_r1.sys_r1_10=sys_a1.sys_a1_10) left join sys_a2 on sys_a2.sys_a2_10=sys_r1.sys_r1_20) "
                         + "left join sys_r2 on sys_r2.sys_r2_10=sys_a1.sys_a1_10) left join sys_a3 on sys_a3.sys_a3_10=sys_r2.sys_r2_20) "
                         + "left join sys_r8 on sys_r8.sys_r8_10=sys_a1.sys_a1_10) left join sys_a5 on sys_a5.sys_a5_10=sys_r8.sys_r8_20) "
                         + "left join sys_r3 on sys_r3.sys_r3_10=sys_a1.sys_a1_10) left join sys_a4 on sys_a4.sys_a4_10=sys_r3.sys_r3_20 where " + whereClause + "  order by sys_a1_80 asc";

            // The using block disposes the reader even if a column lookup throws. Exceptions are
            // not caught in this method and reach the caller.
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                while (dr.Read())
                {
                    // 添加返回值列表
                    MsUser msUserTemp = new MsUser();
                    // ToString on each column turns database nulls from the left joins into empty
                    // strings, because DBNull.ToString returns an empty string. Unlinked users
                    // therefore get empty relation fields rather than nulls.
                    msUserTemp.userId = dr["userId"].ToString();
                    msUserTemp.userLgName = dr["userLgName"].ToString();
                    msUserTemp.userName = dr["userName"].ToString();
                    msUserTemp.userCode = dr["userCode"].ToString();
                    msUserTemp.userKeyEffect = dr["userKeyEffect"].ToString();
                    msUserTemp.userKeyCode = dr["userKeyCode"].ToString();
                    msUserTemp.userOrder = dr["userOrder"].ToString();
                    msUserTemp.effect = dr["isDel"].ToString();
                    // effectName is derived here from isDel. Only the exact text "1" reads as
                    // deleted; any other value, including an empty one, reads as normal.
                    if (msUserTemp.effect == "1")
                    {
                        msUserTemp.effectName = "已删除";
                    }
                    else
                    {
                        msUserTemp.effectName = "正常";
                    }
                    
                    msUserTemp.relDeptName = dr["deptName"].ToString();
                    msUserTemp.relPosName = dr["posName"].ToString();     
                    msUserTemp.relClassName = dr["className"].ToString();
                    msUserTemp.relOrganName = dr["organName"].ToString(); 
                    msUserTemp.relDeptId = dr["deptId"].ToString();
                    msUserTemp.relPosId = dr["posId"].ToString();     
                    msUserTemp.relClassId = dr["classId"].ToString(); 
                    msUserTemp.relOrganId = dr["organId"].ToString(); 
                    msUserList.Add(msUserTemp);
                }
            }
            return msUserList;
        }


        /// <summary>
        /// 根据条件获取已定义用户信息SQL
        /// </summary>
        /// <param name="organId">机构Id</param>
        /// <param name="effect">启用状态</param>
        /// <param name="whereXML">查询XML</param>
        /// <returns></returns>
        public String GetAllUsersByWhereXMLSQL(String organId, String effect, String whereXML)
        {
            String whereClause = " 1=1 ";

            //判断是否启用
            if (!String.IsNullOrEmpty(effect))
            {
                whereClause = whereClause + " and sys_a1_90='" + effect.Replace("'", "''") + "'";
            }
            //追加查询条件
            if (!String.IsNullOrEmpty(whereXML))
            {
                whereXML = whereXML.Replace("$$userId$$", "sys_a1_10");
                whereXML = whereXML.Replace("$$userLgName$$", "sys_a1_20");
                whereXML = whereXML.Replace("$$userName$$", "sys_a1_40");
                whereClause += whereXML;
            }

            // The text is returned wrapped in parentheses so a caller can embed it as a subquery
            // or derived table. effectName is computed in SQL with iif, using the same rule as the
            // reader-based overload. The ordering here is by sys_a1_10 descending rather than by
            // sys_a1_80.
            String sqlSelect = " (select sys_a1_10 as userId,sys_a1_20 as userLgName,sys_a1_40 as userName,"
                         + " sys_a1_50 as userCode,"
                         + "sys_a1_60 as userKeyEffect,"
                         + "sys_a1_70 as userKeyCode, "
                         + "sys_a1_80 as userOrder,"
                         + "sys_a1_90 as isDel,"
                         + "iif(sys_a1_90='1','已删除','正常') as effectName, "
                         + "sys_a2.sys_a2_20 as deptName,"
                         + "sys_a3.sys_a3_20 as posName, "
                         + "sys_a5.sys_a5_20 as className,"
                         + "sys_a4.sys_a4_20 as organName, "
                         + "sys_a2.sys_a2_10 as deptId,"
                         + "sys_a3.sys_a3_10 as posId,"
                         + "sys_a5.sys_a5_10 as classId, "
                         + "sys_a4.sys_a4_10 as organId "
                         + "from (((((((sys_a1 left join sys_r1 on sys_r1.sys_r1_10=sys_a1.sys_a1_10) left join sys_a2 on sys_a2.sys_a2_10=sys_r1.sys_r1_20) "
                         + "left join sys_r2 on sys_r2.sys_r2_10=sys_a1.sys_a1_10) left join sys_a3 on sys_a3.sys_a3_10=sys_r2.sys_r2_20) "
                         + "left join sys_r8 on sys_r8.sys_r8_10=sys_a1.sys_a1_10) left join sys_a5 on sys_a5.sys_a5_10=sys_r8.sys_r8_20) "
                         + "left join sys_r3 on sys_r3.sys_r3_10=sys_a1.sys_a1_10) left join sys_a4 on sys_a4.sys_a4_10=sys_r3.sys_r3_20 where " + whereClause + " order by sys_a1_10 DESC ) ";

            return sqlSelect;
        }


        /// <summary>
        /// 根据条件获取已定义用户信息SQL
        /// </summary>
        /// <param name="organId">机构Id</param>
        /// <param name="effect">启用状态</param>
        /// <param name="whereXML">查询XML</param>
        /// <returns></returns>
        public String GetAllUsersByWhereXMLSQLCS(String organId, String effect, String whereXML)
        {
            return String.Empty;
        }

        /// <summary>
        /// 更新用户
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <returns></returns>
        public MsResult Delete(String sUserId)
        {
            // sUserId may be a comma-separated list, since it goes through toIdList. An optional
            // check configured in the dictionary runs before the soft delete.
            MsResult msRst = new MsResult();
            try
            {
                // Dictionary entry 040012 decides whether the check runs. It runs only when
                // dicValue is "1" and both string1 and string2 are filled. Those two strings and
                // the ids are wrapped in CDATA inside a LOGININFO XML string that is handed to the
                // check.
                DictionaryInterface diaceClient = new DictionaryInterface();
                MsDict msDict = diaceClient.GetDictObject("040012");
                string dicValue = string.Empty;
                string dicString1 = string.Empty;
                string dicString2 = string.Empty;
                // Every path that skips the check sets resultNum to "5". That value is positive,
                // so the deletion below still goes ahead; the message only records why no check
                // ran.
                if (null != msDict)
                {
                    dicValue = msDict.dicValue;
                    dicString1 = msDict.string1;
                    dicString2 = msDict.string2;
                    if (dicValue.Equals("1") && !string.IsNullOrEmpty(dicString1) && !string.IsNullOrEmpty(dicString2))
                    {
                        //动态调用接口
                        StringBuilder sb = new StringBuilder();
                        sb.Append("<LOGININFO><DLLNAME><![CDATA[").Append(dicString1).Append("]]></DLLNAME>");
                        sb.Append("<CLASSNAME><![CDATA[").Append(dicString2).Append("]]></CLASSNAME>");
                        sb.Append("<USERID><![CDATA[").Append(sUserId).Append("]]></USERID>");
                        sb.Append("</LOGININFO>");
                        // The check's MsResult replaces msRst entirely. If it returns "0" or
                        // below, the deletion is skipped and that result, including its message,
                        // is returned unchanged.
                        msRst = doCheckIsExitAssetBelongToUser(sb.ToString());
                        // An empty resultNum from the check is replaced by "5", which lets the
                        // deletion proceed.
                        if (String.IsNullOrEmpty(msRst.resultNum))
                        {
                            msRst.resultNum = "5";
                            msRst.resultMsg = "数据库进行了配制，但相应组件并未实现该接口！";
                        }
                        sb = null;
                    }
                    else
                    {
                        msRst.resultNum = "5";
                        msRst.resultMsg = "数据库未配制040001字典，无需验证！";
                    }
                }
                else
                {
                    msRst.resultNum = "5";
                    msRst.resultMsg = "数据库未配制字典040相关的字典，无需验证！";
                }
                diaceClient = null;
                msDict = null;

                // Convert.ToInt32 throws on a non-numeric resultNum, and the catch below reports
                // that as "-990". For example, a check result of "2" leads on to the updates,
                // while "-3" is returned to the caller as it is.
                if (Convert.ToInt32(msRst.resultNum) > 0 && !(msRst.resultNum.Equals("-5")))
                {
                    List<String> arrSql = new List<String>();
                    // Both statements go to DataAccessor.ExecuteNonQuery in one list. The first
                    // marks the users deleted (sys_a1_90='1'). The second resets sys_a2_50 to '0'
                    // on sys_a2 rows whose sys_a2_50 holds one of the same ids. toIdList parses
                    // each id as a long, so a non-numeric id throws before any SQL runs.
                    String sqlDelete = "update sys_a1 set sys_a1_90='1' where sys_a1_10 in (" + toIdList(sUserId) + ")";
                    arrSql.Add(sqlDelete);
                    sqlDelete = "update sys_a2 set sys_a2_50='0' where sys_a2_50 in (" + toIdList(sUserId) + ")";
                    arrSql.Add(sqlDelete);
                    Int32 intRst = DataAccessor.ExecuteNonQuery(arrSql);
                    // An intRst above zero counts as success. Zero means the statements reported
                    // no affected rows and gives "-1".
                    if (intRst > 0)
                    {
                        msRst.resultNum = "1";
                        msRst.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msRst.resultNum = "-1";
                        msRst.resultMsg = "删除失败！";
                    }
                    sqlDelete = null;
                }
            }
            catch (Exception ex)
            {
                msRst.resultNum = "-990";
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }

        /// <summary>
        /// 更新单个用户
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <returns></returns>
        public MsResult DeleteSingle(String sUserId)
        {
            MsResult msRst = new MsResult();
            try
            {
                // Unlike Delete, this method rejects an empty id with "-999" before the dictionary
                // is read.
                if(string.IsNullOrEmpty(sUserId))
                {
                    msRst.resultNum = "-999";
                    msRst.resultMsg = "操作失败:缺少必要参数!";
                    return msRst;
                }

                DictionaryInterface diaceClient = new DictionaryInterface();
                // The check is selected exactly as in Delete, with the same fallback code "5" when
                // no check applies.
                MsDict msDict = diaceClient.GetDictObject("040012");
                string dicValue = string.Empty;
                string dicString1 = string.Empty;
                string dicString2 = string.Empty;
                if (null != msDict)
                {
                    dicValue = msDict.dicValue;
                    dicString1 = msDict.string1;
                    dicString2 = msDict.string2;
                    if (dicValue.Equals("1") && !string.IsNullOrEmpty(dicString1) && !string.IsNullOrEmpty(dicString2))
                    {
                        //动态调用接口
                        StringBuilder sb = new StringBuilder();
                        sb.Append("<LOGININFO><DLLNAME><![CDATA[").Append(dicString1).Append("]]></DLLNAME>");
                        sb.Append("<CLASSNAME><![CDATA[").Append(dicString2).Append("]]></CLASSNAME>");
                        sb.Append("<USERID><![CDATA[").Append(sUserId).Append("]]></USERID>");
                        sb.Append("</LOGININFO>");
                        msRst = doCheckIsExitAssetBelongToUser(sb.ToString());
                        if (String.IsNullOrEmpty(msRst.resultNum))
                        {
                            msRst.resultNum = "5";
                            msRst.resultMsg = "数据库虽做了配制，资产代码并未实现接口！";
                        }
                        sb = null;
                    }
                    else
                    {
                        msRst.resultNum = "5";
                        msRst.resultMsg = "数据库未配制040001字典，无需验证！";
                    }
                }
                else
                {
                    msRst.resultNum = "5";
                    msRst.resultMsg = "数据库未配制字典040相关的字典，无需验证！";
                }
                diaceClient = null;
                msDict = null;
                // A check result of zero or below is returned as it is, so the caller sees the
                // check's own code and message.
                if (Convert.ToInt32(msRst.resultNum) <= 0)
                {
                    return msRst;
                }

                List<String> arrSql = new List<String>();
                // long.Parse limits this method to one numeric id; a list such as "3,4" throws and
                // is reported as "-990". Unlike Delete, sys_a2_50 is not reset here.
                String sqlDelete = "update sys_a1 set sys_a1_90='1' where sys_a1_10=" + long.Parse(sUserId);
                arrSql.Add(sqlDelete);
                Int32 intRst = DataAccessor.ExecuteNonQuery(arrSql);
                sqlDelete = null;
                if (intRst > 0)
                {
                    msRst.resultNum = "1";
                    msRst.resultMsg = "删除成功！";
                }
                else
                {
                    msRst.resultNum = "-1";
                    msRst.resultMsg = "删除失败！";
                }

            }
            catch (Exception ex)
            {
                msRst.resultNum = "-990";
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }

        /// <summary>
        /// 根据条件获取已定义用户信息
        /// </summary>
        /// <param name="organId">机构Id</param>
        /// <param name="effect">启用状态</param>
        /// <param name="whereXML">查询XML</param>
        /// <returns></returns>
        public List<MsUser> GetAllUsersByWhereXML(String organId, String effect, String menuId, String whereXML)
        {
            List<MsUser> msUserList = new List<MsUser>();
            String whereClause = " 1=1 ";

            if (!String.IsNullOrEmpty(organId))
            {
                // organId is parsed as a long, so only a number reaches the SQL. It filters on the
                // organization joined through sys_r3 (alias a4), so users without an organization
                // link are excluded whenever organId is set.
                whereClause = whereClause + " and a4.sys_a4_10=" + long.Parse(organId);
            }
            //判断是否启用
            if (!String.IsNullOrEmpty(effect))
            {
                whereClause = whereClause + " and sys_a1_90='" + effect.Replace("'", "''") + "'";
            }

            //获取数据权限信息
            SysRightInterface srInter = new SysRightInterface();
            // The data-permission clause depends on the current login user. When the user has a
            // DeptId, the clause comes from SysMenuDataRight for menuId; otherwise it is "1=1".
            LoginUser lgUser = Callemex.Utils.Common.GetLoginUser();
            string strRight = string.Empty;
            if (!string.IsNullOrEmpty(lgUser.DeptId))
            {
                strRight = srInter.SysMenuDataRight(lgUser, menuId, "1");
            }
            else
            {
                strRight = "1=1";
            }
            // The clause is appended only when it is non-empty, does not trim to exactly "1 = 0",
            // and the user's DeptId is not "0". A user whose DeptId is "0" therefore sees every
            // row the other filters allow. The comparison is on exact text, so "1=0" written
            // without spaces is still appended.
            if (!string.IsNullOrEmpty(strRight) && !strRight.Trim().Equals("1 = 0")&& !lgUser.DeptId.Equals("0"))   
            {
                whereClause = whereClause + " and " + strRight;
            }
            
            //追加查询条件
            if (!String.IsNullOrEmpty(whereXML))
            {
                // Besides the three placeholders of the shorter overload, $$deptIds$$ and
                // $$posId$$ map to the department and position id columns, so callers can filter
                // on those links.
                whereXML = whereXML.Replace("$$userId$$", "sys_a1_10");
                whereXML = whereXML.Replace("$$userLgName$$", "sys_a1_20");
                whereXML = whereXML.Replace("$$userName$$", "sys_a1_40");
                whereXML = whereXML.Replace("$$deptIds$$", "sys_a2_10");
                whereXML = whereXML.Replace("$$posId$$", "sys_a3_10");
                whereClause += whereXML;
            }

            // distinct removes only exact duplicate rows. Because deptName, posName and the other
            // joined columns are selected, a user with two department links still yields two rows.
            // BAS_A1 is joined four times as B1 to B4, matching sys_a1_250, 260, 270 and
            // sys_a1_150 against BAS_A1_30 to fetch their BAS_A1_40 display text.
            string sqlSelect = "select distinct sys_a1_10 userId,sys_a1_20 userLgName,"
                  + "sys_a1_40 userName,"
                  + "sys_a1_50 userCode,"
                  + "sys_a1_60 userKeyEffect,"
                  + "sys_a1_70 userKeyCode, "
                  + "SYS_A1_100 as usrPwdRange,SYS_A1_110 as lastedEditPwdDate,"
                  + "SYS_A1_120 as isLock,SYS_A1_130 as startDate,SYS_A1_140 as endDate,"
                  + "SYS_A1_150 as language,B4.BAS_A1_40 AS languageName,"
                  + "SYS_A1_160 as userPhone,SYS_A1_170 as userMobile,SYS_A1_180 as userEmail,"
                  + "sys_a1_80 userOrder,"
                  + "sys_a1_90 isDel,"
                  + "a2.sys_a2_20 deptName,"
                  + "a3.sys_a3_20 posName,"
                  + "a5.sys_a5_20 className,"
                  + "a4.sys_a4_20 organName,"
                  + "a2.sys_a2_10 deptId,"
                  + "a3.sys_a3_10 posId,"
                  + "a5.sys_a5_10 classId,"
                  + "a4.sys_a4_10 organId ,"
                  + "SYS_A1_200,SYS_A1_210,SYS_A1_220,SYS_A1_250,"
                  + "SYS_A1_260,SYS_A1_270,B1.BAS_A1_40 AS categoryName1,"
                  + "B2.BAS_A1_40 AS categoryName2,"
                  + "B3.BAS_A1_40 AS categoryName3 "
                  + "from sys_a1 left join sys_r1 r1 on r1.sys_r1_10=sys_a1_10 "
                  + "left join sys_a2 a2 on a2.sys_a2_10=r1.sys_r1_20 "
                  + "left join sys_r2 r2 on r2.sys_r2_10=sys_a1_10 "
                  + "left join sys_a3 a3 on a3.sys_a3_10=r2.sys_r2_20 "
                  + "left join sys_r8 r8 on r8.sys_r8_10=sys_a1_10 "
                  + "left join sys_a5 a5 on a5.sys_a5_10=r8.sys_r8_20 "
                  + "left join sys_r3 r3 on r3.sys_r3_10=sys_a1_10 "
                  + "left join sys_a4 a4 on a4.sys_a4_10=r3.sys_r3_20"
                  + " LEFT JOIN BAS_A1 B1 ON SYS_A1_250 = B1.BAS_A1_30 " 
                  + " LEFT JOIN BAS_A1 B2 ON SYS_A1_260 = B2.BAS_A1_30 " 
                  + " LEFT JOIN BAS_A1 B3 ON SYS_A1_270 = B3.BAS_A1_30 " 
                  + " LEFT JOIN BAS_A1 B4 ON SYS_A1_150 = B4.BAS_A1_30 "
                  + " where " + whereClause + "  order by sys_a1_80 asc";

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                while (dr.Read())
                {
                    // 添加返回值列表
                    MsUser msUserTemp = new MsUser();
                    msUserTemp.userId = dr["userId"].ToString();
                    msUserTemp.userLgName = dr["userLgName"].ToString();
                    msUserTemp.userName = dr["userName"].ToString();
                    msUserTemp.userCode = dr["userCode"].ToString();
                    msUserTemp.userKeyEffect = dr["userKeyEffect"].ToString();
                    msUserTemp.userKeyCode = dr["userKeyCode"].ToString();
                    msUserTemp.userOrder = dr["userOrder"].ToString();
                    msUserTemp.effect = dr["isDel"].ToString();
                    if (msUserTemp.effect == "1")
                    {
                        msUserTemp.effectName = "已删除";
                    }
                    else
                    {
                        msUserTemp.effectName = "正常";
                    }

                    msUserTemp.relDeptName = dr["deptName"].ToString();
                    msUserTemp.relPosName = dr["posName"].ToString();
                    msUserTemp.relClassName = dr["className"].ToString();
                    msUserTemp.relOrganName = dr["organName"].ToString();
                    msUserTemp.relDeptId = dr["deptId"].ToString();
                    msUserTemp.relPosId = dr["posId"].ToString();
                    msUserTemp.relClassId = dr["classId"].ToString();
                    msUserTemp.relOrganId = dr["organId"].ToString();

                    // These fields exist only in this overload's query. isLock (sys_a1_120) is
                    // stored in validateType, the same field that BatchEdit writes back to
                    // SYS_A1_120. The three category codes are read raw, and their names come from
                    // the BAS_A1 joins.
                    msUserTemp.lastedEditPwdDate = dr["lastedEditPwdDate"].ToString();
                    msUserTemp.startDate = dr["startDate"].ToString();
                    msUserTemp.endDate = dr["endDate"].ToString();
                    msUserTemp.language = dr["language"].ToString();
                    msUserTemp.languageName = dr["languageName"].ToString();
                    msUserTemp.userPwdRange = dr["usrPwdRange"].ToString();
                    msUserTemp.userPhone = dr["userPhone"].ToString();
                    msUserTemp.userMobile = dr["userMobile"].ToString();
                    msUserTemp.userEmail = dr["userEmail"].ToString();
                    msUserTemp.validateType = dr["isLock"].ToString();
                    msUserTemp.string1 = dr["SYS_A1_200"].ToString();
                    msUserTemp.string2 = dr["SYS_A1_210"].ToString();
                    msUserTemp.string3 = dr["SYS_A1_220"].ToString();
                    msUserTemp.categoryCode1 = dr["SYS_A1_250"].ToString();
                    msUserTemp.categoryCode2 = dr["SYS_A1_260"].ToString();
                    msUserTemp.categoryCode3 = dr["SYS_A1_270"].ToString();
                    msUserTemp.categoryName1 = dr["categoryName1"].ToString();
                    msUserTemp.categoryName2 = dr["categoryName2"].ToString();
                    msUserTemp.categoryName3 = dr["categoryName3"].ToString();
                    
                    msUserList.Add(msUserTemp);
                }
            }
            return msUserList;
        }

        /// <summary>
        /// 恢复删除用户
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <returns></returns>
        public MsResult Resume(String sUserId)
        {
            MsResult msRst = new MsResult();
            msRst.resultBool = false;
            try
            {
                // Reverses the soft delete by setting sys_a1_90 back to '0' for one numeric id.
                // Delete never removes relation rows, so the user's links are still in place
                // afterwards. A non-numeric id throws in long.Parse and is reported as "-990".
                String sqlUpdate = "update sys_a1 set sys_a1_90='0' where sys_a1_10=" + long.Parse(sUserId);
                Int32 intRst = DataAccessor.ExecuteNonQuery(sqlUpdate);
                if (intRst > 0)
                {
                    msRst.resultBool = true;
                    msRst.resultNum = "1";
                    msRst.resultMsg = "恢复成功！";
                }
                else
                {
                    msRst.resultBool = false;
                    msRst.resultNum = "-1";
                    msRst.resultMsg = "恢复失败！";
                }
                sqlUpdate = null;
            }
            catch (Exception ex)
            {
                msRst.resultBool = false;
                msRst.resultNum = "-990";
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }
        /// <summary>
        /// 批量删除用户
        /// </summary>
        /// <param name="sUserIds">用户Ids</param>
        /// <returns></returns>
        public MsResult BatDelete(String sUserIds)
        {
            MsResult msRst = new MsResult();
            msRst.resultBool = false;
            try
            {
                List<String> arrSql = new List<String>();
                // Soft-deletes every id in the comma list with a single update. There is no
                // empty-list guard and no dictionary-configured check here, unlike BatchDelete and
                // Delete. resultBool mirrors the success of the update.
                String sqlDelete = "update sys_a1 set sys_a1_90='1' where sys_a1_10 in (" + toIdList(sUserIds) + ")";
                arrSql.Add(sqlDelete);
                Int32 intRst = DataAccessor.ExecuteNonQuery(arrSql);
                if (intRst > 0)
                {
                    msRst.resultBool = true;
                    msRst.resultNum = "1";
                    msRst.resultMsg = "批量删除成功！";
                
                }
                else
                {
                    msRst.resultBool = false;
                    msRst.resultNum = "-1";
                    msRst.resultMsg = "批量删除失败！";
                }
                sqlDelete = null;
            }
            catch (Exception ex)
            {
                msRst.resultNum = "-990";
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }

        /// <summary>
        /// 用户批量编辑
        /// </summary>
        /// <param name="msUser">用户信息</param>
        /// <returns></returns>
        public MsResult BatchEdit(MsUser msUser)
        {
            MsResult msRst = new MsResult();
            try
            {
                // Only userIds is required. validateType, relDeptId and relPosId are each applied
                // only when non-empty, so a blank field leaves that attribute unchanged for every
                // user in the list.
                if (!String.IsNullOrEmpty(msUser.userIds))
                {
                    List<String> arrSql = new List<String>();
                    StringBuilder sb = new StringBuilder();
                    // toIdList validates and normalizes the ids. The result is then split again so
                    // it can be joined into IN lists and also iterated for the inserts.
                    string[] ids = toIdList(msUser.userIds).Split(',');
                    if (!String.IsNullOrEmpty(msUser.validateType))
                    {
                        // The lock or validation type is written for all listed users in one
                        // statement, with single quotes doubled inside the literal.
                        sb.Append(" UPDATE SYS_A1 SET SYS_A1_120='" + msUser.validateType.Replace("'", "''") + "' WHERE SYS_A1_10 IN (" + String.Join(",", ids) + ")");
                        arrSql.Add(sb.ToString());

                        sb.Clear();
                    }
                    if (!String.IsNullOrEmpty(msUser.relDeptId))
                    {
                        // The department link is replaced, not added to. All existing sys_r1 rows
                        // for the users are deleted first, then one statement inserts a row per
                        // user from selects joined by union. For example, ids 5,6 with department
                        // 3 give "insert into SYS_R1(...) select 5,3,'0' union select 6,3,'0'".
                        // Because union drops duplicate rows, ids 5,5 insert one row.
                        sb.Append(" DELETE FROM SYS_R1 WHERE SYS_R1_10 IN (" + String.Join(",", ids) + ")");
                        arrSql.Add(sb.ToString());
                        sb.Clear();

                        sb.Append("insert into SYS_R1(SYS_R1_10,SYS_R1_20,SYS_R1_30)");
                        for (int i = 0; i < ids.Length; i++)
                        {
                            // The last id gets no trailing " union ", which keeps the insert
                            // statement well formed.
                            if (i == ids.Length - 1)
                            {
                                sb.Append(" select ").Append(ids[i]).Append(",").Append(msUser.relDeptId).Append(",").Append("'0'");
                            }
                            else
                            {
                                sb.Append(" select ").Append(ids[i]).Append(",").Append(msUser.relDeptId).Append(",").Append("'0'").Append(" union ");
                            }

                        }
                        arrSql.Add(sb.ToString());
                        sb.Clear();

                    }
                    if (!String.IsNullOrEmpty(msUser.relPosId))
                    {
                        // Position links in sys_r2 are replaced in the same way as the department
                        // links above, using relPosId appended unquoted as the second column.
                        sb.Append(" DELETE FROM SYS_R2 WHERE SYS_R2_10 IN (" + String.Join(",", ids) + ")");
                        arrSql.Add(sb.ToString());
                        sb.Clear();

                        sb.Append("insert into SYS_R2(SYS_R2_10,SYS_R2_20,SYS_R2_30)");
                        for (int i = 0; i < ids.Length; i++)
                        {
                            if (i == ids.Length - 1)
                            {
                                sb.Append(" select ").Append(ids[i]).Append(",").Append(msUser.relPosId).Append(",").Append("'0'");
                            }
                            else
                            {
                                sb.Append(" select ").Append(ids[i]).Append(",").Append(msUser.relPosId).Append(",").Append("'0'").Append(" union ");
                            }

                        }
                        arrSql.Add(sb.ToString());
                        sb.Clear();
                    }
                    // All generated statements are passed in one call, in the order they were
                    // added, so each delete comes before its matching insert.
                    Int32 intRst = DataAccessor.ExecuteNonQuery(arrSql);
                    if (intRst > 0)
                    {
                        msRst.resultNum = "1";
                        msRst.resultMsg = "修改成功！";
                       
                    }
                    else
                    {
                        msRst.resultNum = "-1";
                        msRst.resultMsg = "修改失败！";
                    }
                }
                else
                {
                    msRst.resultNum = "-990";
                    msRst.resultMsg = "缺少要更新的用户信息，操作失败！";
                }

            }
            catch (Exception ex)
            {
                msRst.resultNum = "-999";
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }

        /// <summary>
        /// 批量删除用户
        /// </summary>
        /// <param name="sUserIds">用户Ids</param>
        /// <returns></returns>
        public MsResult BatchDelete(String sUserIds)
        {
            MsResult msRst = new MsResult();
            try
            {
                // Performs the same soft delete as BatDelete, but rejects an empty list with
                // "-999" before building any SQL and never sets resultBool.
                if (string.IsNullOrEmpty(sUserIds))
                {
                    msRst.resultNum = "-999";
                    msRst.resultMsg = "操作失败:缺少必要参数!";
                    return msRst;
                }

                List<String> arrSql = new List<String>();
                String sqlDelete = "update sys_a1 set sys_a1_90='1' where sys_a1_10 in (" + toIdList(sUserIds) + ")";
                arrSql.Add(sqlDelete);
                Int32 intRst = DataAccessor.ExecuteNonQuery(arrSql);
                if (intRst > 0)
                {
                    msRst.resultNum = "1";
                    msRst.resultMsg = "删除成功！";
                }
                else
                {
                    msRst.resultNum = "-1";
                    msRst.resultMsg = "删除失败！";
                }
                sqlDelete = null;
            }
            catch (Exception ex)
            {
                msRst.resultNum = "-990";
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }

        #region 静态方法
        /// <summary>
        /// 判断当前用户是否存在资产
        /// </summary>
        /// <returns></returns>
        private static MsResult doCheckIsExitAssetBelongToUser(string strParamsXML)
        {
            MsResult result = new MsResult();
            // Reflector loads Callemex.SysOrgan.dll and calls the static isHasAssetBelongToUser on
            // CheckIsExistAssetBelongToUser, with the XML string as its only argument. The return
            // value is cast to MsResult, so the target must return that type. The DLL and class
            // names inside the XML are data for that method, not what Reflector loads.
            object[] reParam = new object[] { strParamsXML };
            Reflector reflector = new Reflector("Callemex.SysOrgan.dll", "Callemex.SysOrgan.CheckIsExistAssetBelongToUser", "isHasAssetBelongToUser", reParam, ImportComponentType.DotNetDll, InstanceType.STATIC, reParam);
            result = (MsResult)reflector.InvokeMethod();
            reflector = null;
            return result;
        }

        /// <summary>
        /// 将用户ID列表（逗号分隔）转换为数值形式的SQL文字列表，非数值的ID抛出FormatException；
        /// 空列表原样返回（与转换前一样成为 in ()）
        /// </summary>
        /// <param name="ids">用户ID列表（逗号分隔）</param>
        /// <returns></returns>
        private static String toIdList(String ids)
        {
            // For example, "7, 12" becomes "7,12", because long.Parse accepts surrounding
            // whitespace. "7,x" throws FormatException, and a null list is returned as null.
            return String.IsNullOrEmpty(ids) ? ids : String.Join(",", Array.ConvertAll(ids.Split(','), long.Parse));
        }
        #endregion


        /// <summary>
        /// 验证组织中用户登录名是否已存在
        /// </summary>
        /// <returns></returns>
        public MsResult CheckLoginNameExist(String sUserId, String sULgName)
        {
            MsResult msRst = new MsResult();
            // resultBool is true when a clash is found and also stays true after an exception. It
            // becomes false only when the name is free.
            msRst.resultBool = true;
            try
            {
                Int32 userCount = 0;
                // Only active users (SYS_A1_90 = '0') are counted, so the login name of a
                // soft-deleted user can be reused.
                String sqlSelect = " 1=1 and SYS_A1_90 = '0' ";

                //判断用户Id是否存在
                if (!String.IsNullOrEmpty(sUserId))
                {
                    // When editing, the user's own row is excluded, so saving without renaming
                    // reports no clash. For example, user 12 keeping the name "li" skips row 12,
                    // gets a count of 0 and is reported free.
                    sqlSelect = sqlSelect + " and sys_a1_10<>" + long.Parse(sUserId);
                }
                // With an empty login name no name condition is added. The count then covers all
                // other active users, and any one of them reports a clash.
                if (!String.IsNullOrEmpty(sULgName))
                {
                    sqlSelect = sqlSelect + " and sys_a1_20='" + sULgName.Replace("'", "''") + "'";
                }
                string sqlStr = "select count(*) as uCount from sys_a1 where " + sqlSelect;
                using (IDataReader drRst = DataAccessor.ExecuteReader(sqlStr))
                {
                    if (drRst.Read())
                    {
                        userCount = ((Int32.Parse(drRst["uCount"].ToString())));
                    }
                }
                if (userCount > 0)
                {
                    msRst.resultNum = "-1";
                    msRst.resultMsg = "有效用户中已存在相同登录名！";
                }
                else
                {
                    msRst.resultBool = false;
                    msRst.resultNum = "1";
                    msRst.resultMsg = "无同名用户！";
                }

                sqlStr = null;

            }
            catch (Exception ex)
            {
                msRst.resultNum = "-990";
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }

        /// <summary>
        /// 保存用户信息
        /// </summary>
        /// <returns></returns>
        public MsResult AddNew(MsUser oUser)
        {
            MsResult msRst = new MsResult();
            try
            {
                if (oUser != null)
                {
                    List<String> arrSql = new List<String>();
                    StringBuilder sb = new StringBuilder();
                    // The new id comes from DataUtils.GetMaxId on sys_a1_10. When the caller
                    // supplied no order, the order value comes from the same call on sys_a1_80.
                    String UserId = DataUtils.GetMaxId("sys_a1", "sys_a1_10").ToString();
                    String UserOrder = oUser.userOrder;

                    
                    if (String.IsNullOrEmpty(UserOrder))
                    {
                        UserOrder = DataUtils.GetMaxId("sys_a1", "sys_a1_80").ToString();
                    }

                    //新增系统用户时进行相应的密码初始化操作，参考来源为字典表sys_a6_10来源于数据字典的sysCode=906005
                    String initPwd = "kkkkkk";
                    // The starting password is the dicValue of dictionary entry 906005 when that
                    // entry exists, otherwise the built-in default above. ResumeDefaultPwd uses
                    // the same source, so a reset yields the password a new user starts with. Only
                    // the EncryptLib.MD5Encrypt result is stored.
                    DictionaryInterface diaceClient = new DictionaryInterface();
                    MsDict msDict = diaceClient.GetMsDictObject("906005");
                    if (null != msDict)
                    {
                        initPwd = msDict.dicValue;
                    }
                    String UserPwd = EncryptLib.MD5Encrypt(initPwd,EncryptLib.KeyMD5);
                    // The user row is inserted with sys_a1_90 '0', meaning active. Text fields are
                    // quoted with single quotes doubled. A null userLgName, userName, userCode,
                    // userKeyEffect or userKeyCode throws on Replace and is reported as "-990".
                    sb.Append("insert into sys_a1(sys_a1_10,sys_a1_20,sys_a1_30,sys_a1_40,sys_a1_50,sys_a1_60,sys_a1_70,sys_a1_80,sys_a1_90)");
                    sb.Append(" values(");
                    sb.Append(UserId).Append(",");
                    sb.Append("'").Append(oUser.userLgName.Replace("'", "''")).Append("',");
                    sb.Append("'").Append(UserPwd).Append("',");
                    sb.Append("'").Append(oUser.userName.Replace("'", "''")).Append("',");
                    sb.Append("'").Append(oUser.userCode.Replace("'", "''")).Append("',");
                    sb.Append("'").Append(oUser.userKeyEffect.Replace("'", "''")).Append("',");
                    sb.Append("'").Append(oUser.userKeyCode.Replace("'", "''")).Append("',");
                    sb.Append("").Append(UserOrder).Append(",");
                    sb.Append("'0'");
                    sb.Append(")");
                    arrSql.Add(sb.ToString());
                    // Clearing the builder between statements lets one StringBuilder be reused for
                    // each relation insert.
                    sb.Remove(0, sb.ToString().Length);


                    // Each relation row is written only when its id is given, and the id is
                    // appended unquoted, so it must be numeric text. sys_r1 and sys_r2 rows carry
                    // a third column set to '0'; sys_r3 and sys_r8 rows have only two columns.
                    if (!String.IsNullOrEmpty(oUser.relDeptId))
                    {
                        sb.Append("insert into sys_r1(sys_r1_10,sys_r1_20,sys_r1_30)");
                        sb.Append(" values(");
                        sb.Append(UserId).Append(",");
                        sb.Append(oUser.relDeptId).Append(",");
                        sb.Append("'0'");
                        sb.Append(" )");
                        arrSql.Add(sb.ToString());
                        sb.Remove(0, sb.ToString().Length);
                    }

                    if (!String.IsNullOrEmpty(oUser.relPosId))
                    {
                        sb.Append("insert into sys_r2(sys_r2_10,sys_r2_20,sys_r2_30)");
                        sb.Append(" values(");
                        sb.Append(UserId).Append(",");
                        sb.Append(oUser.relPosId).Append(",");
                        sb.Append("'0'");
                        sb.Append(" )");
                        arrSql.Add(sb.ToString());
                        sb.Remove(0, sb.ToString().Length);
                    }

                    if (!String.IsNullOrEmpty(oUser.relOrganId))
                    {
                        sb.Append("insert into sys_r3(sys_r3_10,sys_r3_20)");
                        sb.Append(" values(");
                        sb.Append(UserId).Append(",");
                        sb.Append(oUser.relOrganId);
                        sb.Append(" )");
                        arrSql.Add(sb.ToString());
                        sb.Remove(0, sb.ToString().Length);
                    }

                    if (!String.IsNullOrEmpty(oUser.relClassId))
                    {
                        sb.Append("insert into sys_r8(sys_r8_10,sys_r8_20)");
                        sb.Append(" values(");
                        sb.Append(UserId).Append(",");
                        sb.Append(oUser.relClassId);
                        sb.Append(" )");
                        arrSql.Add(sb.ToString());
                        sb.Remove(0, sb.ToString().Length);
                    }
                    Int32 intRst = DataAccessor.ExecuteNonQuery(arrSql);
                    if (intRst > 0)
                    {
                        // On success resultNum holds the new user id rather than "1", so callers
                        // read the id from it.
                        msRst.resultNum = UserId;
                        msRst.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msRst.resultNum = "-1";
                        msRst.resultMsg = "保存失败！";
                    }
                    sb = null;
                }
                else
                {
                    msRst.resultNum = "-999";
                    msRst.resultMsg = "操作失败:缺少必要参数!";
                }
            }
            catch (Exception ex)
            {
                msRst.resultNum = "-990";
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }

        /// <summary>
        /// 更新用户
        /// </summary>
        /// <param name="oUser">用户信息</param>
        /// <returns></returns>
        public MsResult Update(MsUser oUser)
        {
            MsResult msRst = new MsResult();
            msRst.resultBool = false;
            try
            {
                // With an empty userId nothing runs. The result keeps resultBool false, and no
                // code or message is assigned.
                if (!String.IsNullOrEmpty(oUser.userId))
                {
                    List<String> arrSql = new List<String>();
                    // Parsing and then converting back to text normalizes the id, so " 012"
                    // becomes "12". A non-numeric id throws here and is reported through the
                    // catch.
                    String UserId = long.Parse(oUser.userId).ToString();
                    // Only the login name, name, code and the two key fields are updated;
                    // password, order and the deleted flag are left as they were. A null in any of
                    // these five fields throws on Replace.
                    String sqlUpdate = "update sys_a1 set sys_a1_20='" + oUser.userLgName.Replace("'", "''")
                        + "', sys_a1_40='" + oUser.userName.Replace("'", "''")
                        + "', sys_a1_50='" + oUser.userCode.Replace("'", "''")
                        + "', sys_a1_60='" + oUser.userKeyEffect.Replace("'", "''")
                        + "', sys_a1_70='" + oUser.userKeyCode.Replace("'", "''") + "' where sys_a1_10=" + UserId;
                    arrSql.Add(sqlUpdate);

                    // Every relation is rewritten by a delete followed by an insert, even when it
                    // is unchanged. An empty relation id is stored as 0 instead of removing the
                    // link. After a successful run, each of the four relation tables holds one row
                    // for the user.
                    String DeptId = String.IsNullOrEmpty(oUser.relDeptId) ? "0" : oUser.relDeptId;
                    sqlUpdate = "delete from sys_r1 where sys_r1_10=" + UserId;
                    arrSql.Add(sqlUpdate);
                    sqlUpdate = "insert into sys_r1(sys_r1_10,sys_r1_20,sys_r1_30) values(" + UserId + "," + DeptId + ",'0')";
                    arrSql.Add(sqlUpdate);

                    String PosId = String.IsNullOrEmpty(oUser.relPosId) ? "0" : oUser.relPosId;
                    sqlUpdate = "delete from sys_r2 where sys_r2_10=" + UserId;
                    arrSql.Add(sqlUpdate);
                    sqlUpdate = "insert into sys_r2(sys_r2_10,sys_r2_20,sys_r2_30) values(" + UserId + "," + PosId + ",'0')";
                    arrSql.Add(sqlUpdate);

                    String OrganId = String.IsNullOrEmpty(oUser.relOrganId) ? "0" : oUser.relOrganId;
                    sqlUpdate = "delete from sys_r3 where sys_r3_10=" + UserId;
                    arrSql.Add(sqlUpdate);
                    sqlUpdate = "insert into sys_r3(sys_r3_10,sys_r3_20) values(" + UserId + "," + OrganId + ")";
                    arrSql.Add(sqlUpdate);

                    String ClassId = String.IsNullOrEmpty(oUser.relClassId) ? "0" : oUser.relClassId;
                    sqlUpdate = "delete from sys_r8 where sys_r8_10=" + UserId;
                    arrSql.Add(sqlUpdate);
                    sqlUpdate = "insert into sys_r8(sys_r8_10,sys_r8_20) values(" + UserId + "," + ClassId + ")";
                    arrSql.Add(sqlUpdate);

                    Int32 intRst = DataAccessor.ExecuteNonQuery(arrSql);
                    if (intRst > 0)
                    {
                        msRst.resultBool = true;
                        // On success resultNum carries the caller's userId text.
                        msRst.resultNum = oUser.userId;
                        msRst.resultMsg = "更新成功！";
                    }
                    else
                    {
                        msRst.resultBool = false;
                        msRst.resultNum = "-1";
                        msRst.resultMsg = "更新失败！";
                    }
                    sqlUpdate = null;
                }
            }
            catch (Exception ex)
            {
                msRst.resultNum = "-990";
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }

        /// <summary>
        /// 批量恢复初始密码
        /// </summary>
        /// <param name="sUserIds">用户Ids</param>
        /// <returns></returns>
        public MsResult ResumeDefaultPwd(String sUserIds)
        {
            MsResult msRst = new MsResult();
            msRst.resultBool = false;
            try
            {
                String defPwd = "kkkkkk";

                DictionaryInterface diaceClient = new DictionaryInterface();
                MsDict msDict = diaceClient.GetMsDictObject("906005");
                if (null != msDict)
                {
                    defPwd = msDict.dicValue;
                }
                String initPwd = EncryptLib.MD5Encrypt(defPwd,EncryptLib.KeyMD5);
                // The same hash is written for every id in the comma list in one statement.
                // Success needs only one changed row, so a list with some unknown ids still
                // reports success.
                String sqlUpdate = "update sys_a1 set sys_a1_30='" + initPwd + "' where sys_a1_10 in (" + toIdList(sUserIds) + ")";
                Int32 intRst = DataAccessor.ExecuteNonQuery(sqlUpdate);
                if (intRst > 0)
                {
                    msRst.resultNum = "1";
                    msRst.resultBool = true;
                    msRst.resultMsg = "恢复成功！";

                }
                else
                {
                    msRst.resultNum = "-1";
                    msRst.resultBool = false;
                    msRst.resultMsg = "恢复失败！";
                }
            }
            catch (Exception ex)
            {
                msRst.resultNum = "-990";
                msRst.resultBool = false;
                msRst.resultMsg = ex.Message;
            }
            return msRst;
        }

        /// <summary>
        /// 修改用户密码时验证老密码是否正确
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sUserType"></param>
        /// <param name="sOriginPwd"></param>
        /// <returns></returns>
        public bool CheckUserPassWord(String sUserId, String sUserType, String sOriginPwd)
        {
            bool isCanModify = false;
            // The input goes through the same EncryptLib.MD5Encrypt call with KeyMD5 that is used
            // when passwords are stored, and the two hash strings are compared for equality.
            String inputPwd = EncryptLib.MD5Encrypt(sOriginPwd,EncryptLib.KeyMD5);
            String oldPwd = "";
            String sqlSelect = "";
            // sUserType "0" reads a regular user from sys_a1 and "1" reads an administrator from
            // sys_a6. In both cases the id must be numeric for long.Parse.
            if (sUserType == "0")
            {
                sqlSelect = "select sys_a1_30 from sys_a1 where sys_a1_10=" + long.Parse(sUserId);
            }
            else if (sUserType == "1")
            {
                sqlSelect = "select sys_a6_30 from sys_a6 where sys_a6_10=" + long.Parse(sUserId);
            }
           
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
               
                if (dr.Read())
                {
                    if (sUserType == "0")
                    {
                        oldPwd = dr["sys_a1_30"].ToString();
                    }
                    else if (sUserType == "1")
                    {
                        oldPwd = dr["sys_a6_30"].ToString();
                    }
                }
            }
            // If no row was found oldPwd stays empty, so an unknown id fails the comparison
            // whenever the hash text is non-empty.
            if (oldPwd.Equals(inputPwd))
            {
                isCanModify = true;
            }
            else
            {
                isCanModify = false;
            }
            return isCanModify;
        }

        /// <summary>
        /// 修改用户密码时
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sNewPwd"></param>
        /// <returns></returns>
        public bool ModifyPwd(String sUserId, String sNewPwd)
        {
            bool isModifyOK = false;
            // Stores the hash of the new password for a sys_a1 user found by numeric id. Unlike
            // ModifyPassword, it does not stamp sys_a1_110. It returns true when at least one row
            // changed.
            String newPwd = EncryptLib.MD5Encrypt(sNewPwd, EncryptLib.KeyMD5);

            String sqlUpdate = "update sys_a1 set sys_a1_30='" + newPwd + "' where sys_a1_10=" + long.Parse(sUserId);
            Int32 intRst = DataAccessor.ExecuteNonQuery(sqlUpdate);
            if (intRst > 0)
            {
                isModifyOK = true;
            }
            else
            {
                isModifyOK = false;
            }
            sqlUpdate = null;
            return isModifyOK;
        }
        /// <summary>
        /// 管理员修改密码时
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sNewPwd"></param>
        /// <returns></returns>
        public bool ModifyAdminPwd(String sUserId, String sNewPwd)
        {
            bool isModifyOK = false;
            // Works like ModifyPwd but on sys_a6, the table read by the type "1" branch of
            // CheckUserPassWord.
            String newPwd = EncryptLib.MD5Encrypt(sNewPwd, EncryptLib.KeyMD5);

            String sqlUpdate = "update sys_a6 set sys_a6_30='" + newPwd + "' where sys_a6_10=" + long.Parse(sUserId);
            Int32 intRst = DataAccessor.ExecuteNonQuery(sqlUpdate);
            if (intRst > 0)
            {
                isModifyOK = true;
            }
            else
            {
                isModifyOK = false;
            }
            sqlUpdate = null;
            return isModifyOK;
        }

        /// <summary>
        /// 用户上移
        /// </summary>
        /// <param name="sUserId"></param>
        /// <returns></returns>
        public bool MoveUp(String sUserId)
        {
            bool isMoveUpOK = false;
            List<String> arrSql = new List<String>();
            Int32 userOrder = 0;
            String toOrderId = "";
            // The user's current order comes from sys_a1_80. If the id matches no row, userOrder
            // stays 0 and the neighbour lookup searches for order -1. An empty sys_a1_80 makes
            // Int32.Parse throw, and because this method has no catch, the exception reaches the
            // caller.
            String sqlSelect = "select * from sys_a1  where sys_a1_10=" + long.Parse(sUserId);
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                if (dr.Read())
                {
                    userOrder = Int32.Parse(dr["sys_a1_80"].ToString());
                }
            }

            // The neighbour is any row whose order is exactly one less, whatever its sys_a1_90
            // value. With a gap, for example orders 3 and 5, no neighbour is found and the method
            // returns false without changing anything.
            sqlSelect = "select * from sys_a1  where sys_a1_80=" + (userOrder - 1);
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                if (dr.Read())
                {
                    toOrderId = dr["sys_a1_10"].ToString();
                }
            }
            if (!String.IsNullOrEmpty(toOrderId))
            {
                // This is the swap. With the user at 5 and the neighbour at 4, the neighbour
                // receives 5 and the user receives 4. Both updates are passed in one call.
                sqlSelect = "update sys_a1 set sys_a1_80=" + userOrder + " where sys_a1_10=" + toOrderId;
                arrSql.Add(sqlSelect);
                sqlSelect = "update sys_a1 set sys_a1_80=" + (userOrder - 1) + " where sys_a1_10=" + long.Parse(sUserId);
                arrSql.Add(sqlSelect);
                Int32 intRst = DataAccessor.ExecuteNonQuery(arrSql);
                if (intRst > 0)
                {
                    isMoveUpOK = true;
                }
                else
                {
                    isMoveUpOK = false;
                }
            }
            sqlSelect = null;
            arrSql = null;
            return isMoveUpOK;
        }

        /// <summary>
        /// 用户下移
        /// </summary>
        /// <param name="sUserId"></param>
        /// <returns></returns>
        public bool MoveDown(String sUserId)
        {
            bool isMoveDownOK = false;
            List<String> arrSql = new List<String>();
            Int32 userOrder = 0;
            String toOrderId = "";
            String sqlSelect = "select * from sys_a1  where sys_a1_10=" + long.Parse(sUserId);
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                if (dr.Read())
                {
                    userOrder = Int32.Parse(dr["sys_a1_80"].ToString());
                }
            }

            // Mirrors MoveUp but looks for the order one greater. For example, a user at 5 and a
            // neighbour at 6 end up at 6 and 5.
            sqlSelect = "select * from sys_a1  where sys_a1_80=" + (userOrder + 1);
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                if (dr.Read())
                {
                    toOrderId = dr["sys_a1_10"].ToString();
                }
            }
            if (!String.IsNullOrEmpty(toOrderId))
            {
                sqlSelect = "update sys_a1 set sys_a1_80=" + userOrder + " where sys_a1_10=" + toOrderId;
                arrSql.Add(sqlSelect);
                sqlSelect = "update sys_a1 set sys_a1_80=" + (userOrder + 1) + " where sys_a1_10=" + long.Parse(sUserId);
                arrSql.Add(sqlSelect);
                Int32 intRst = DataAccessor.ExecuteNonQuery(arrSql);
                if (intRst > 0)
                {
                    isMoveDownOK = true;
                }
                else
                {
                    isMoveDownOK = false;
                }
            }
            sqlSelect = null;
            arrSql = null;
            return isMoveDownOK;    
        }

        /// <summary>
        /// 修改用户密码时验证老密码是否正确
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="sOriginPwd"></param>
        /// <returns></returns>
        public bool CheckUserPassWord(string loginName, String sOriginPwd)
        {
            bool isCanModify = false;
            String inputPwd = EncryptLib.MD5Encrypt(sOriginPwd,EncryptLib.KeyMD5);
            String oldPwd = "";
            // The stored hash is looked up by login name instead of id, across any sys_a1 row with
            // that name whatever its sys_a1_90. Only the first row read is used, and a null
            // loginName is treated as empty.
            String sqlSelect = "select sys_a1_30 from sys_a1 where sys_a1_20='" + (loginName ?? "").Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect)) 
            {
                if (dr.Read())
                {
                    oldPwd = dr["sys_a1_30"].ToString();                
                }
             }
            if (oldPwd.Equals(inputPwd))
            {
                isCanModify = true;
            }
            else
            {
                isCanModify = false;
            }
            return isCanModify;
        }

        /// <summary>
        /// 修改用户密码时
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="sNewPwd"></param>
        /// <returns></returns>
        public bool ModifyPassword(string loginName, String sNewPwd)
        {
            bool isModifyOK = false;
            String newPwd = EncryptLib.MD5Encrypt(sNewPwd, EncryptLib.KeyMD5);
            // Besides the new hash, the current time from DateLib.GetSysCurDateTime with
            // FormatType.second is written to sys_a1_110, the column the list queries expose as
            // lastedEditPwdDate. Every row with this login name is updated.
            String changedate = DateLib.GetSysCurDateTime(FormatType.second);

            String sqlUpdate = "update sys_a1 set sys_a1_30='" + newPwd + "',sys_a1_110='"+changedate+"' where sys_a1_20='" + (loginName ?? "").Replace("'", "''") + "'";
            Int32 intRst = DataAccessor.ExecuteNonQuery(sqlUpdate);
            if (intRst > 0) isModifyOK = true;
            return isModifyOK;
        }

        /// <summary>
        /// 验证新密码是否与之前使用过的密码重复
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="sNewPwd"></param>
        /// <param name="repeat"></param>
        /// <returns></returns>
        public bool CheckedUseNewPwd(string loginName, String sNewPwd,string repeat)
        {
            bool isCanUse = true;
            // The new password is hashed like stored ones and compared with the detail field of
            // the log entries returned by SysLogInterface.GetBeforThirdPassword. repeat is handed
            // to that lookup in functionCode. The first match returns false; a null or empty list
            // returns true.
            String newPwd = EncryptLib.MD5Encrypt(sNewPwd, EncryptLib.KeyMD5);//新密码的加密

            MsLog entity_log = new MsLog();
            entity_log.loginName = loginName;
            entity_log.functionCode = repeat;// 验证个数
            List<MsLog> list = new SysLogInterface().GetBeforThirdPassword(entity_log);
            if (list != null)
            {
                foreach (MsLog entity in list)
                {
                    if (entity.detail == newPwd)
                    {
                        isCanUse = false; break;
                    }
                }
            }
            return isCanUse;
        }

        /// <summary>
        /// 根据条件获取已定义用户信息
        /// </summary>
        /// <param name="organId">机构Id</param>
        /// <param name="effect">启用状态</param>
        /// <param name="whereXML">查询XML</param>
        /// <returns></returns>
        public DataSet GetUserInfo(String organId, String effect, String menuId, String whereXML)
        {
            List<MsUser> msUserList = new List<MsUser>();
            String whereClause = " 1=1 ";

            if (!String.IsNullOrEmpty(organId))
            {
                whereClause = whereClause + " and a4.sys_a4_10=" + long.Parse(organId);
            }
            //判断是否启用
            if (!String.IsNullOrEmpty(effect))
            {
                whereClause = whereClause + " and sys_a1_90='" + effect.Replace("'", "''") + "'";
            }

            //获取数据权限信息
            SysRightInterface srInter = new SysRightInterface();
            LoginUser lgUser = Callemex.Utils.Common.GetLoginUser();
            string strRight = string.Empty;
            if (!string.IsNullOrEmpty(lgUser.DeptId))
            {
                strRight = srInter.SysMenuDataRight(lgUser, menuId, "1");
            }
            else
            {
                strRight = "1=1";
            }
            if (!string.IsNullOrEmpty(strRight) && !strRight.Trim().Equals("1 = 0") && !lgUser.DeptId.Equals("0"))
            {
                whereClause = whereClause + " and " + strRight;
            }

            //追加查询条件
            if (!String.IsNullOrEmpty(whereXML))
            {
                whereXML = whereXML.Replace("$$userId$$", "sys_a1_10");
                whereXML = whereXML.Replace("$$userLgName$$", "sys_a1_20");
                whereXML = whereXML.Replace("$$userName$$", "sys_a1_40");
                whereXML = whereXML.Replace("$$deptIds$$", "sys_a2_10");
                whereXML = whereXML.Replace("$$posId$$", "sys_a3_10");
                whereClause += whereXML;
            }

            // Applies the same filters, placeholders and permission rule as the list-returning
            // four-argument overload. The rows come back as a DataSet with two extra columns,
            // deptcode (sys_a2_80) and posCode (sys_a3_30).
            String sqlSelect = "select distinct sys_a1_10 userId,sys_a1_20 userLgName,"
                  + "sys_a1_40 userName,"
                  + "sys_a1_50 userCode,"
                  + "sys_a1_60 userKeyEffect,"
                  + "sys_a1_70 userKeyCode, "
                  + "SYS_A1_100 as usrPwdRange,SYS_A1_110 as lastedEditPwdDate,"
                  + "SYS_A1_120 as isLock,SYS_A1_130 as startDate,SYS_A1_140 as endDate,"
                  + "SYS_A1_150 as language,B4.BAS_A1_40 AS languageName,"
                  + "SYS_A1_160 as userPhone,SYS_A1_170 as userMobile,SYS_A1_180 as userEmail,"
                  + "sys_a1_80 userOrder,"
                  + "sys_a1_90 isDel,"
                  + "a2.sys_a2_20 deptName,a2.sys_a2_80 as deptcode,"
                  + "a3.sys_a3_20 posName,a3.sys_a3_30 as posCode,"
                  + "a5.sys_a5_20 className,"
                  + "a4.sys_a4_20 organName,"
                  + "a2.sys_a2_10 deptId,"
                  + "a3.sys_a3_10 posId,"
                  + "a5.sys_a5_10 classId,"
                  + "a4.sys_a4_10 organId ,"
                  + "SYS_A1_200,SYS_A1_210,SYS_A1_220,SYS_A1_250,"
                  + "SYS_A1_260,SYS_A1_270,B1.BAS_A1_40 AS categoryName1,"
                  + "B2.BAS_A1_40 AS categoryName2,"
                  + "B3.BAS_A1_40 AS categoryName3 "
                  + "from sys_a1 left join sys_r1 r1 on r1.sys_r1_10=sys_a1_10 "
                  + "left join sys_a2 a2 on a2.sys_a2_10=r1.sys_r1_20 "
                  + "left join sys_r2 r2 on r2.sys_r2_10=sys_a1_10 "
                  + "left join sys_a3 a3 on a3.sys_a3_10=r2.sys_r2_20 "
                  + "left join sys_r8 r8 on r8.sys_r8_10=sys_a1_10 "
                  + "left join sys_a5 a5 on a5.sys_a5_10=r8.sys_r8_20 "
                  + "left join sys_r3 r3 on r3.sys_r3_10=sys_a1_10 "
                  + "left join sys_a4 a4 on a4.sys_a4_10=r3.sys_r3_20"
                  + " LEFT JOIN BAS_A1 B1 ON SYS_A1_250 = B1.BAS_A1_30 "
                  + " LEFT JOIN BAS_A1 B2 ON SYS_A1_260 = B2.BAS_A1_30 "
                  + " LEFT JOIN BAS_A1 B3 ON SYS_A1_270 = B3.BAS_A1_30 "
                  + " LEFT JOIN BAS_A1 B4 ON SYS_A1_150 = B4.BAS_A1_30 "
                  + " where " + whereClause + "  order by sys_a1_80 asc";

            return DataAccessor.ExecuteDataSet(sqlSelect.ToString());
        }

        /// <summary>
        /// 根据条件获取已定义用户信息
        /// </summary>
        /// <param name="organId">机构Id</param>
        /// <param name="effect">启用状态</param>
        /// <param name="whereXML">查询XML</param>
        /// <returns></returns>
        public DataSet GetUserInfoChineseHeader(String organId, String effect, String menuId, String whereXML)
        {
            String whereClause = " 1=1 ";

            if (!String.IsNullOrEmpty(organId))
            {
                whereClause = whereClause + " and a4.sys_a4_10=" + long.Parse(organId);
            }
            //判断是否启用
            if (!String.IsNullOrEmpty(effect))
            {
                whereClause = whereClause + " and sys_a1_90='" + effect.Replace("'", "''") + "'";
            }

            //获取数据权限信息
            SysRightInterface srInter = new SysRightInterface();
            LoginUser lgUser = Callemex.Utils.Common.GetLoginUser();
            string strRight = string.Empty;
            if (!string.IsNullOrEmpty(lgUser.DeptId))
            {
                strRight = srInter.SysMenuDataRight(lgUser, menuId, "1");
            }
            else
            {
                strRight = "1=1";
            }
            if (!string.IsNullOrEmpty(strRight) && !strRight.Trim().Equals("1 = 0") && !lgUser.DeptId.Equals("0"))
            {
                whereClause = whereClause + " and " + strRight;
            }

            //追加查询条件
            if (!String.IsNullOrEmpty(whereXML))
            {
                whereXML = whereXML.Replace("$$userId$$", "sys_a1_10");
                whereXML = whereXML.Replace("$$userLgName$$", "sys_a1_20");
                whereXML = whereXML.Replace("$$userName$$", "sys_a1_40");
                whereXML = whereXML.Replace("$$deptIds$$", "sys_a2_10");
                whereXML = whereXML.Replace("$$posId$$", "sys_a3_10");
                whereClause += whereXML;
            }

            // The column aliases are Chinese display headers and no id columns are selected, so
            // the DataSet can be shown without renaming. B5 joins sys_a1_120 to BAS_A1 to give the
            // lock type's display text, and SYS_A1_190 appears under the remark header.
            String sqlSelect = "select distinct sys_a1_50 as 编码, sys_a1_20 as 登录名,"
                  + "sys_a1_40 as 姓名,"
                  + "sys_a1_80 as 顺序号, "
                  + "a2.sys_a2_20 as 部门,"
                  + "a3.sys_a3_20 as 职位,"
                  + "B5.BAS_A1_40 AS 启用方式,"
                  + "SYS_A1_130 as 生效时间,"
                  + "SYS_A1_140 as 失效时间, "
                  + "B4.BAS_A1_40 AS 语言,"
                  + "SYS_A1_160 as 办公电话,"
                  + "SYS_A1_170 as 手机,"
                  + "SYS_A1_180 as 电子邮箱,"
                  + "SYS_A1_190 as 备注, "
                  + "SYS_A1_200 as 备用1,"
                  + "SYS_A1_210 as 备用2,"
                  + "SYS_A1_220 as 备用3, "
                  + "B1.BAS_A1_40 AS 分类码1,"
                  + "B2.BAS_A1_40 AS 分类码2,"
                  + "B3.BAS_A1_40 AS 分类码3  "
                  + "from sys_a1 left join sys_r1 r1 on r1.sys_r1_10=sys_a1_10 "
                  + "left join sys_a2 a2 on a2.sys_a2_10=r1.sys_r1_20 "
                  + "left join sys_r2 r2 on r2.sys_r2_10=sys_a1_10 "
                  + "left join sys_a3 a3 on a3.sys_a3_10=r2.sys_r2_20 "
                  + "left join sys_r8 r8 on r8.sys_r8_10=sys_a1_10 "
                  + "left join sys_a5 a5 on a5.sys_a5_10=r8.sys_r8_20 "
                  + "left join sys_r3 r3 on r3.sys_r3_10=sys_a1_10 "
                  + "left join sys_a4 a4 on a4.sys_a4_10=r3.sys_r3_20"
                  + " LEFT JOIN BAS_A1 B1 ON SYS_A1_250 = B1.BAS_A1_30 "
                  + " LEFT JOIN BAS_A1 B2 ON SYS_A1_260 = B2.BAS_A1_30 "
                  + " LEFT JOIN BAS_A1 B3 ON SYS_A1_270 = B3.BAS_A1_30 "
                  + " LEFT JOIN BAS_A1 B4 ON SYS_A1_150 = B4.BAS_A1_30 " 
                  + " LEFT JOIN BAS_A1 B5 ON SYS_A1_120 = B5.BAS_A1_30 "
                  + " where " + whereClause + " order by sys_a1_80 asc";

            return DataAccessor.ExecuteDataSet(sqlSelect.ToString());
        }

        /// <summary>
        /// 检测用户是否有头像
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool IsHasImage(string userId)
        {
            bool IsHasImageFlag = false;
            if (string.IsNullOrEmpty(userId)) return IsHasImageFlag;
           
            // Unlike the other lookups, the id is quoted here as a string literal.
            string sqlSelect = "SELECT SYS_A1_10,SYS_A1_240 FROM SYS_A1 WHERE SYS_A1_10='"+ userId.Replace("'", "''") +"'";
            
            int imageLength = 0;
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                if (dr.Read())
                {
                    if (null != dr[0])
                    {
                        try
                        {
                            // SYS_A1_240 is cast to byte[]. A database null makes the cast throw;
                            // the empty catch absorbs that, so the length stays 0 and the method
                            // returns false.
                            byte[] imageBytes = (byte[])dr["SYS_A1_240"];
                            imageLength = imageBytes.Length;
                        }
                        catch
                        {                        
                        }
                    }                    
                }
            }
            IsHasImageFlag = imageLength > 0;
            return IsHasImageFlag;
        }

        /// <summary>
        /// 根据用户ID字符串联合用户名称XML
        /// </summary>
        /// <param name="sUserIds"></param>
        /// <returns></returns>
        public String GetUsersXMLByIds(String sUserIds)
        {
            String retXml = "<USERS>";
            String tempId = "";
            String tempName = "";

            // Ids pass through toIdList, so a non-numeric id throws FormatException out of this
            // method. Each user found adds a USER element with ID and USERNAME (sys_a1_40). Rows
            // with an empty id are skipped, and an id list matching nothing yields
            // "<USERS></USERS>".
            String sqlSelect = "select sys_a1_10,sys_a1_40 from sys_a1 where sys_a1_10 in (" + toIdList(sUserIds) + ")";
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect))
            {
                while (dr.Read())
                {
                    tempId = dr[0].ToString();
                    tempName = dr[1].ToString();
                    if (!String.IsNullOrEmpty(tempId))
                    {
                        retXml += "<USER>";
                        retXml += "<ID>";
                        retXml += tempId;
                        retXml += "</ID>";
                        retXml += "<USERNAME>";
                        retXml += tempName;
                        retXml += "</USERNAME>";
                        retXml += "</USER>";
                    }
                }
            }
            retXml += "</USERS>";
            return retXml;
        }

        /// <summary>
        /// 根据用户Id 获取该用户的所有角色Id
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sUserType"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public String GetRoleIdsByUserId(String sUserId,String sUserType, String sOrganId)
        {
            String retStr = string.Empty;
            // Only type "0" resolves roles by range. Every other type, including "1" and "2", gets
            // the single role returned by GetAdminRoleId.
            if (sUserType == "0")
            {
                retStr = GetUserRoleIds(sUserId,sOrganId);
            }
            else
            {
                retStr = GetAdminRoleId();
            }
            return retStr;
        }

        /// <summary>
        /// 根据用户Id 获取该用户的所有角色Id
        /// </summary>
        /// <param name="msUser"></param>
        /// <returns></returns>
        public String GetRoleIdsByUserId(LoginUser msUser)
        {
            String retStr = string.Empty;
            // This overload checks the login user's own user, department, position and class ids
            // against each role's range list. It does not expand ranges into user ids, so it needs
            // no extra query per role.
            if (msUser.UserType == "0")
            {
                retStr = GetUserRoleIds(msUser);
            }
            else
            {
                retStr = GetAdminRoleId();
            }
            return retStr;
        }

        /// <summary>
        /// 通过名称获取用户Id和用户名称及
        /// </summary>
        /// <param name="queryName">查询关键字</param>
        /// <param name="sMatchType">查询类型
        ///             1前部匹配 2后部匹配 3全部匹配
        ///     </param>
        /// <returns></returns>
        public String GetUserXMLByName(String queryName, String sMatchType)
        {
            String retXml = "<USERS>";
            String whereClause = " 1=1 ";
            // Only "1" selects a prefix match; any other value, including "2" and "3", gives a
            // contains match. The pattern is applied to sys_a1_20 even though it is returned under
            // the userName alias. Any % or _ in queryName acts as a LIKE wildcard.
            if (sMatchType == "1")
            {
                whereClause = whereClause + " and sys_a1_20 like '" + (queryName ?? "").Replace("'", "''") + "%'";
            }
            else 
            {
                whereClause = whereClause + " and sys_a1_20 like '%" + (queryName ?? "").Replace("'", "''") + "%'";

            }

            String tempId = "";
            String tempName = "";

            // No sys_a1_90 condition is applied, so soft-deleted users are listed as well.
            string sqlSelect = "select sys_a1_10 userId,sys_a1_20 userName from sys_a1 where " + whereClause;
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSelect.ToString()))
            {
                while (dr.Read())
                {
                    tempId = dr["userId"].ToString();
                    tempName = dr["userName"].ToString();
                    if (!String.IsNullOrEmpty(tempId))
                    {
                        retXml += "<USER>";
                        retXml += "<USERID>";
                        retXml += tempId;
                        retXml += "</USERID>";
                        retXml += "<USERNAME>";
                        retXml += tempName;
                        retXml += "</USERNAME>";
                        retXml += "</USER>";
                    }

                }
            }

            retXml += "</USERS>";
            return retXml;
        }

        /// <summary>
        /// 根据条件获取已定义用户Id和名称XML
        /// </summary>
        /// <param name="sOrganId">机构Id</param>
        /// <param name="sEffect">启用状态</param>
        /// <param name="sWhereClause">附加条件（SQL）</param>
        /// <returns></returns>
        public String GetAllUsersByWhereSQL(String sOrganId, String sEffect, String sWhereClause)
        {
            StringBuilder sbXML = new StringBuilder();
            sbXML.Append("<USERS></USERS>");

            StringBuilder sbSQL = new StringBuilder();
            // sOrganId is appended unquoted, so it must be numeric text. sEffect is compared with
            // SYS_A1_90, and sWhereClause follows directly after that literal, so it must start
            // with its own " AND ". User names are wrapped in CDATA so that characters such as <
            // and & keep their meaning in the XML.
            sbSQL.Append(" SELECT SYS_A1_10 AS USERID,SYS_A1_40 AS USERNAME FROM (((((((SYS_A1 ")
                .Append(" LEFT JOIN SYS_R1 ON SYS_A1.SYS_A1_10=SYS_R1.SYS_R1_10) LEFT JOIN SYS_A2 ON SYS_A2.SYS_A2_10=SYS_R1.SYS_R1_20) ")
                .Append(" LEFT JOIN SYS_R2 ON SYS_A1.SYS_A1_10=SYS_R2.SYS_R2_10) LEFT JOIN SYS_A3 ON SYS_A3.SYS_A3_10=SYS_R2.SYS_R2_20) ")
                .Append(" LEFT JOIN SYS_R8 ON SYS_A1.SYS_A1_10=SYS_R8.SYS_R8_10) LEFT JOIN SYS_A5 ON SYS_A5.SYS_A5_10=SYS_R8.SYS_R8_20) ")
                .Append(" LEFT JOIN SYS_R3 ON SYS_A1.SYS_A1_10=SYS_R3.SYS_R3_10) LEFT JOIN SYS_A4 ON SYS_A4.SYS_A4_10=SYS_R3.SYS_R3_20 ")
                .Append(" WHERE SYS_A4_10=").Append(sOrganId).Append(" AND SYS_A1_90='").Append((sEffect ?? "").Replace("'", "''")).Append("' ").Append(sWhereClause)
                .Append(" ORDER BY SYS_A1_80 ASC ");

            using (IDataReader dr = DataAccessor.ExecuteReader(sbSQL.ToString()))
            {
                sbXML.Append("<USERS>");
                while (dr.Read())
                {
                    sbXML.Append("<USER>");
                    sbXML.Append("<ID>").Append(dr["USERID"].ToString()).Append("</ID>");
                    sbXML.Append("<USERNAME><![CDATA[").Append(dr["USERNAME"].ToString()).Append("]]></USERNAME>");
                    sbXML.Append("</USER>");
                }
                sbXML.Append("</USERS>");
            }



            return sbXML.ToString();
        }


        #region 静态方法
        /// <summary>
        /// 根据用户类型来获取用户角色ID
        /// </summary>
        /// <param name="sUserId"></param>
        /// <returns></returns>
        private String GetUserRoleIds(String sUserId,String sOrganId)
        {
            String retStr = string.Empty;
            StringBuilder sqlSql = new StringBuilder();
            // Reads every role of the organization whose PUR_A1_70 is '0'. PUR_A1_40 holds the
            // range ids and PUR_A1_50 the range type.
            sqlSql.Append("SELECT PUR_A1_10 AS ROLEID,PUR_A1_40 AS RANGE,PUR_A1_50 AS RANGETYPE FROM PUR_A1 WHERE PUR_A1_70='0' AND PUR_A1_9990=").Append(sOrganId);
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlSql.ToString()))
            {
                string usersConditon = string.Empty;
                while (dr.Read())
                {
                    // Each role's range is expanded to a comma list of user ids, and the role is
                    // kept if sUserId is in that list. For example, type "1" with range "3,4"
                    // collects active users linked to department 3 or 4. If user 12 is among them,
                    // that role id is appended. Types 1, 2, 3 and 9 each cost one extra query per
                    // role.
                    usersConditon = GetUserRangeIdsByType(dr["RANGETYPE"].ToString(), dr["RANGE"].ToString(),sOrganId);
                    if (StringIsInStringArray(sUserId, usersConditon))
                    {
                        retStr = retStr + dr["ROLEID"].ToString() +",";
                    }
                }

                // TrimEnd drops the trailing comma, giving text such as "2,5". With no matching
                // role the result is empty.
                retStr =retStr.TrimEnd(',');
            }

            return retStr;
        }

        /// <summary>
        /// 根据用户类型来获取用户角色ID
        /// </summary>
        /// <param name="msUser"></param>
        /// <returns></returns>
        private String GetUserRoleIds(LoginUser msUser)
        {
            String retStr = string.Empty;
            StringBuilder sqlSql = new StringBuilder();
            sqlSql.Append("SELECT PUR_A1_10 AS ROLEID,PUR_A1_40 AS RANGE,PUR_A1_50 AS RANGETYPE FROM PUR_A1 WHERE PUR_A1_70='0' AND PUR_A1_9990=").Append(msUser.OrganId);
            // The role list is loaded into a DataTable, and each row is decided from the login
            // user's fields alone.
            DataTable dt = DataAccessor.ExecuteDataSet(sqlSql.ToString()).Tables[0];
            sqlSql.Clear();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Range type "0" compares the user id, "1" the department id, "2" the position
                    // id and "3" the class id against the role's comma list; "9" grants the role
                    // to everyone in the organization. Other types match nothing. For example,
                    // DeptId "4" with range "3,4" and type "1" includes the role.
                    switch (dr["RANGETYPE"].ToString())
                    {
                        case "0":
                            if (StringIsInStringArray(msUser.UserId, dr["RANGE"].ToString()))
                            {
                                retStr = retStr + dr["ROLEID"].ToString() + ",";
                            }
                            break;
                        case "1":
                            if (StringIsInStringArray(msUser.DeptId, dr["RANGE"].ToString()))
                            {
                                retStr = retStr + dr["ROLEID"].ToString() + ",";
                            }
                            break;
                        case "2":
                            if (StringIsInStringArray(msUser.PosId, dr["RANGE"].ToString()))
                            {
                                retStr = retStr + dr["ROLEID"].ToString() + ",";
                            }
                            break;
                        case "3":
                            if (StringIsInStringArray(msUser.ClassId, dr["RANGE"].ToString()))
                            {
                                retStr = retStr + dr["ROLEID"].ToString() + ",";
                            }
                            break;
                        case "9":
                            retStr = retStr + dr["ROLEID"].ToString() + ",";
                            break;
                    }
                }

                retStr =retStr.TrimEnd(',');
            }

            return retStr;
        }

        /// <summary>
        /// 根据用户类型来获取管理员角色ID
        /// </summary>
        /// <returns></returns>
        private String GetAdminRoleId()
        {
            String retStr = string.Empty;
            // Selects roles with PUR_A1_60 '2' and PUR_A1_70 '0'. The loop overwrites retStr, so
            // with several such roles only the last one read is returned, and with none the result
            // is empty.
            String sqlStr = "SELECT PUR_A1_10 AS ROLEID FROM PUR_A1 WHERE PUR_A1_60='2' AND PUR_A1_70='0'";

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlStr))
            {
                while (dr.Read())
                {
                    retStr = dr["ROLEID"].ToString();
                }
            }
            return retStr;
        }

        /// <summary>
        /// 根据用户类型来返回用户角色ID
        /// </summary>
        /// <param name="sRangeType"></param>
        /// <param name="sRangeIds"></param>
        /// <returns></returns>
        private static String GetUserRangeIdsByType(string sRangeType, string sRangeIds,string sOrganId)
        {
            string sUserIds = string.Empty;
            string sqlUser = string.Empty;
            // A type "0" range already lists user ids and is returned as given. Types "1", "2" and
            // "3" find users linked through sys_r1, sys_r2 or sys_r8 to any range id, and "9"
            // finds users linked through sys_r3 to the organization. The queries return only
            // active users, and sRangeIds goes unquoted into IN (...).
            switch (sRangeType)
            {
                case "0":
                    sUserIds = sRangeIds;
                    break;
                case "1":
                    sqlUser = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R1_10 FROM SYS_R1 WHERE SYS_R1_20 IN(" + sRangeIds + ")) AND SYS_A1_90='0'";
                    break;
                case "2":
                    sqlUser = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R2_10 FROM SYS_R2 WHERE SYS_R2_20 IN(" + sRangeIds + ")) AND SYS_A1_90='0'";
                    break;
                case "3":
                    sqlUser = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R8_10 FROM SYS_R8 WHERE SYS_R8_20 IN(" + sRangeIds + ")) AND SYS_A1_90='0'";
                    break;
                case "9":
                    sqlUser = "SELECT SYS_A1_10 AS USERID FROM SYS_A1 WHERE SYS_A1_10 IN (SELECT SYS_R3_10 FROM SYS_R3 WHERE SYS_R3_20=" + sOrganId + ") AND SYS_A1_90='0'";
                    break;
            }
            if (!string.IsNullOrEmpty(sqlUser))
            {
                using (IDataReader dr = DataAccessor.ExecuteReader(sqlUser))
                {
                    while (dr.Read())
                    {
                        // Ids are joined with commas and the trailing comma is trimmed, so users 7
                        // and 9 give "7,9". No users gives an empty string, which
                        // StringIsInStringArray treats as no match.
                        sUserIds = sUserIds + dr["USERID"].ToString() + ",";
                    }

                    sUserIds = sUserIds.TrimEnd(',');
                }
            }
            return sUserIds;
        }

        /// <summary>
        /// 指定字符串是否在字符串数组中
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="userPurviewMenuIds"></param>
        /// <returns></returns>
        private static bool StringIsInStringArray(string menuId, string userPurviewMenuIds)
        {
            bool retBool = false;

            // An empty value on either side means no match.
            if (string.IsNullOrEmpty(menuId) || string.IsNullOrEmpty(userPurviewMenuIds)) return false;

            string[] menu = userPurviewMenuIds.Split(',');
            for (int i = 0; i < menu.Length; i++)
            {  
                // The comparison is exact and items are not trimmed, so "3" matches "1,3" but not
                // "1, 3".
                if (menu[i] == menuId)
                {
                    retBool = true;
                    break;
                }
            }

            return retBool;
        }
        #endregion

        /// <summary>
        /// 登录验证
        /// </summary>
        /// <returns></returns>
        public List<string> VerifyUserLoginInfo(string sLoginName, string sPassWord, string sEpass)
        {
            // Callers read the list as code, message, user id and user type. The id and type are
            // filled only when the code is "1".
            List<string> loginRst = new List<string>();

            //必要输入参数检查
            if (string.IsNullOrEmpty(sLoginName) || string.IsNullOrEmpty(sPassWord))
            {
                loginRst.Add("-999");
                loginRst.Add("登录验证失败:缺少必要参数!");
                loginRst.Add("");
                loginRst.Add("");
                return loginRst;
            }

            //验证用户登录类型
            string userType = getUserTypeByLoginName(sLoginName);
            StringBuilder sbSQL = new StringBuilder();
            if (userType == "1")
            {
                sbSQL.Append(" SELECT SYS_A6_10 AS USERID,SYS_A6_30 AS PWD, ");
                // The administrator query returns empty ISLOCK, STARTDATE and ENDDATE columns, so
                // the reader code below can read both result shapes.
                sbSQL.Append(" '' AS ISLOCK,'' AS STARTDATE,'' AS ENDDATE FROM SYS_A6 ");
                sbSQL.Append(" WHERE SYS_A6_20='").Append(sLoginName.Replace("'", "''")).Append("' AND SYS_A6_60='0'");
            }
            else
            {
                sbSQL.Append(" SELECT SYS_A1_10 AS USERID,SYS_A1_30 AS PWD,SYS_A1_60 AS  EPASSSIGN, SYS_A1_70 AS EPASS, ");
                sbSQL.Append(" SYS_A1_120 AS ISLOCK,SYS_A1_130 AS STARTDATE,SYS_A1_140 AS ENDDATE ");
                sbSQL.Append(" FROM SYS_A1 WHERE SYS_A1_20='").Append(sLoginName.Replace("'", "''")).Append("' AND SYS_A1_90='0'");
            }

            string userId = string.Empty;
            string userPwd = string.Empty;
            string enableFlag = string.Empty;
            string epass = string.Empty;
            string lockTyp = string.Empty;
            string startDate = string.Empty;
            string endDate = string.Empty;
            
            using (IDataReader dr = DataAccessor.ExecuteReader(sbSQL.ToString()))
            {
                // If several rows match, the last one read supplies the values. If none match,
                // every value stays empty.
                while (dr.Read())
                {
                    userId = dr["USERID"].ToString();
                    userPwd = dr["PWD"].ToString();
                    lockTyp = dr["ISLOCK"].ToString();
                    startDate = dr["STARTDATE"].ToString();
                    endDate = dr["ENDDATE"].ToString();
                    // Only type "0" reads the e-pass columns. For types "1" and "2", enableFlag is
                    // "0", which skips the e-pass comparison below.
                    if (userType == "0")
                    {
                        enableFlag = dr["EPASSSIGN"].ToString();
                        epass = dr["EPASS"].ToString();
                    }
                    else
                    {
                        enableFlag = "0";
                        epass = "";
                    }
                }
            }

            //进行是否启用识别码验证
            switch (lockTyp)
            {
                case "910002":
                    loginRst.Add("-995");
                    loginRst.Add("系统没有启用用户，请系统管理帮忙!");
                    loginRst.Add("");
                    loginRst.Add("");
                    return loginRst;
                case "910003":
                    if (!isValidate(startDate, endDate))
                    {
                        loginRst.Add("-993");
                        loginRst.Add("无效用户，请与管理员联系!");
                        loginRst.Add("");
                        loginRst.Add("");
                        return loginRst;
                    }
                    break;
                default:
                    break;
            }

            //验证密码是否过期
            
            if (!InefficacyPassword(sLoginName))
            {
                if (!string.IsNullOrEmpty(userId) && !string.IsNullOrEmpty(userPwd))
                {
                    // Success requires the hash of the typed password to equal the stored hash.
                    // When enableFlag is "1", sEpass must also equal the stored EPASS text
                    // exactly, otherwise the result is "-996".
                    string enString = EncryptLib.MD5Encrypt(sPassWord, EncryptLib.KeyMD5);
                    if (enString == userPwd)
                    {
                        if (enableFlag == "1")
                        {
                            if (epass != sEpass)
                            {
                                loginRst.Add("-996");
                                loginRst.Add("身份校验不合法!");
                                loginRst.Add("");
                                loginRst.Add("");
                            }
                            else
                            {
                                loginRst.Add("1");
                                loginRst.Add("合法用户!");
                                loginRst.Add(userId);
                                loginRst.Add(userType);
                            }
                        }
                        else
                        {
                            loginRst.Add("1");
                            loginRst.Add("合法用户!");
                            loginRst.Add(userId);
                            loginRst.Add(userType);
                        }
                    }
                    else
                    {
                        loginRst.Add("-997");
                        loginRst.Add("登录口令错误!");
                        loginRst.Add("");
                        loginRst.Add("");
                    }
                }
                else if (string.IsNullOrEmpty(userId))
                {
                    loginRst.Add("-998");
                    loginRst.Add("无效用户!");
                    loginRst.Add("");
                    loginRst.Add("");
                }
            }
            else
            {
                loginRst.Add("-994");
                loginRst.Add("用户密码已经过期，请重新设置密码!");
                loginRst.Add("");
                loginRst.Add("");
            }
            return loginRst;
        }

        /// <summary>
        /// Checks DateTime.Now against an inclusive window. With both dates, start ≤ now ≤ end;
        /// with only an end, now ≤ end; with only a start, now ≥ start; with neither, the user is
        /// valid. Convert.ToDateTime throws on text it cannot parse, and nothing here or in
        /// VerifyUserLoginInfo catches it.
        /// </summary>
        private bool isValidate(String startDate, String endDate)
        {
            bool retBool = false;
            if (!String.IsNullOrEmpty(startDate) && !String.IsNullOrEmpty(endDate))
            {
                DateTime _startDate = Convert.ToDateTime(startDate);
                DateTime _endDate = Convert.ToDateTime(endDate);
                if (DateTime.Now.CompareTo(_startDate) >= 0 && DateTime.Now.CompareTo(_endDate) <= 0)
                {
                    retBool = true;
                }
            }
            else if (String.IsNullOrEmpty(startDate) && !String.IsNullOrEmpty(endDate))
            {
                DateTime _endDate = Convert.ToDateTime(endDate);
                if (!(DateTime.Now.CompareTo(_endDate) > 0))
                {
                    retBool = true;
                }
            }
            else if (!String.IsNullOrEmpty(startDate) && String.IsNullOrEmpty(endDate))
            {
                DateTime _startDate = Convert.ToDateTime(startDate);
                if (!(DateTime.Now.CompareTo(_startDate) < 0))
                {
                    retBool = true;
                }
            }
            else
            {
                retBool = true;
            }
            return retBool;
        }

        private string getUserValidDictValue(String isLock)
        {
            string retStr = "910001";
            if (string.IsNullOrEmpty(isLock) || isLock.Length < 6)
            {
                return retStr;
            }
            else
            {
                retStr = isLock;
                DictionaryInterface diaceClient = new DictionaryInterface();
                List<MsDict> LstDict = diaceClient.GetMsDictList("910", "");
                if (null != LstDict)
                {
                    foreach (MsDict msDict in LstDict)
                    {
                        if (msDict.dicValue == "1")
                        {
                            retStr = msDict.engCode;
                        }
                    }
                }
            }
            return retStr;
        }

        /// <summary>
        /// 是否有失效日期的拼接条件
        /// </summary>
        /// <returns></returns>
        public bool InefficacyPassword(string loginUserName)
        {
            // Returns true when the password counts as expired. It returns false when no
            // last-change date is stored, when dictionary entry 906003 is missing or its value is
            // "0", or when parsing fails and the empty catch absorbs the error.
            bool flag = false;

            //得到最后编辑密码时间
            string value = getLastedPwdDate(loginUserName);
            if (string.IsNullOrEmpty(value)) return flag;


            //得到密码有效天数，转换成时间
            DictionaryInterface diaceClient = new DictionaryInterface();
            MsDict msDict = diaceClient.GetMsDictObject("906003");
            if (null != msDict)
            {
                string validity_day = string.Empty;

                try
                {
                    // dicValue is the validity period in days, and an empty value falls back to
                    // 90.
                    if (msDict.dicValue != "0")
                    {
                        if (!string.IsNullOrEmpty(msDict.dicValue))
                        {
                            validity_day = msDict.dicValue;
                        }
                        else//如果为空，设置90天
                        {
                            validity_day = "90";
                        }
                        DateTime dt = Convert.ToDateTime(value);
                        TimeSpan ts = DateTime.Now.Subtract(dt);
                        // For example, a last change 100 days ago with a 90-day period gives 100 −
                        // 90 = 10 > 0, so the password is expired. Exactly 90 days gives 0 and is
                        // still valid. Fractions count, so 90 days and one hour is already
                        // expired.
                        if (ts.TotalDays - Convert.ToDouble(validity_day) > 0)//说明密码失效
                        {
                            flag = true;
                        }
                    }
                }
                catch
                { }
            }

            return flag;
        }
        
        /// <summary>
        /// 组装登录 用户的SESSIONXML信息
        /// </summary>
        /// <returns></returns>
        public String GetLoginUserSessionInfo(String sUserId,String sUserType)
        {
            StringBuilder sbXml = new StringBuilder();
            StringBuilder sbSQL = new StringBuilder();
            // Type "1" reads the administrator from SYS_A6, with its organization joined through
            // SYS_A6_40. Any other type reads the SYS_A1 user with department, position, class and
            // organization through the relation joins. The id must be numeric for long.Parse.
            if (sUserType == "1")
            {
                sbSQL.Append(" SELECT A.SYS_A6_10 AS USERID,B.SYS_A4_10 AS ORGANID,B.SYS_A4_20 AS ORGANNAME FROM SYS_A6 A  ");
                sbSQL.Append(" LEFT JOIN SYS_A4 B ON A.SYS_A6_40=B.SYS_A4_10 WHERE A.SYS_A6_10=").Append(long.Parse(sUserId));
            }
            else
            {
                sbSQL.Append(" SELECT SYS_A1_10 AS USERID, SYS_A1_20 AS LOGNAME,SYS_A1_40 AS USERNAME,SYS_A4_10 AS ORGANID,SYS_A4_20 AS ORGANNAME,");
                sbSQL.Append(" SYS_A2_10 AS DEPTID,SYS_A2_20 AS DEPTNAME,SYS_A3_10 AS POSID,SYS_A3_20 AS POSNAME,");
                sbSQL.Append(" SYS_A5_10 AS CLASSID,SYS_A5_20 AS CLASSNAME  ");
                sbSQL.Append(" FROM    (((((((SYS_A1 ");
                sbSQL.Append(" LEFT JOIN SYS_R1 ON SYS_A1.SYS_A1_10=SYS_R1.SYS_R1_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A2 ON SYS_A2.SYS_A2_10=SYS_R1.SYS_R1_20) ");
                sbSQL.Append(" LEFT JOIN SYS_R2 ON SYS_A1.SYS_A1_10=SYS_R2.SYS_R2_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A3 ON SYS_A3.SYS_A3_10=SYS_R2.SYS_R2_20) ");
                sbSQL.Append(" LEFT JOIN SYS_R8 ON SYS_A1.SYS_A1_10=SYS_R8.SYS_R8_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A5 ON SYS_A5.SYS_A5_10=SYS_R8.SYS_R8_20) ");
                sbSQL.Append(" LEFT JOIN SYS_R3 ON SYS_A1.SYS_A1_10=SYS_R3.SYS_R3_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A4 ON SYS_A4.SYS_A4_10=SYS_R3.SYS_R3_20 ");
                sbSQL.Append(" WHERE SYS_A1_10 =").Append(long.Parse(sUserId));
            }

            // These defaults cover fields the administrator query does not return: ids of "0", a
            // fixed login name and user name, and empty names. For type "0" they are overwritten
            // from the row.
            string organId = "";
            string deptId = "0";
            string posId = "0";
            string classId = "0";
            string loginName = "admin";
            string userName = "机构管理员";
            string deptName = "";
            string posName = "";
            string className = "";
            string organName = "";

            using (IDataReader dr = DataAccessor.ExecuteReader(sbSQL.ToString()))
            {
                // The preference query and the XML are both built inside this read loop. Each row
                // read adds one LOGINUSER block, and when no row is found the method returns an
                // empty string.
                while (dr.Read())
                {
                    organId = dr["ORGANID"].ToString();
                    organName = dr["ORGANNAME"].ToString();
                    if (sUserType == "0")
                    {
                        deptId = dr["DEPTID"].ToString();
                        deptName = dr["DEPTNAME"].ToString();
                        userName = dr["USERNAME"].ToString();
                        posId = dr["POSID"].ToString();
                        posName = dr["POSNAME"].ToString();
                        classId = dr["CLASSID"].ToString();
                        className = dr["CLASSNAME"].ToString();
                        loginName = dr["LOGNAME"].ToString();
                    }
                
                // sbSQL is cleared and reused for the PSN_A1 query. That query selects rows
                // matching this user id in PSN_A1_30 and this user type in PSN_A1_35, joined to
                // SYS_A6 or SYS_A1 by type and ordered by PSN_A1_90.
                sbSQL.Clear();
                string skinPath = "";
                StringBuilder sbSQLSecond = new StringBuilder();
                StringBuilder sbWhere = new StringBuilder();
                if (sUserType == "1")
                {
                    sbSQL.Append(" SELECT PSN_A1_10, PSN_A1_20, PSN_A1_30, PSN_A1_40, PSN_A1_50, PSN_A1_60, PSN_A1_70,");
                    sbSQL.Append(" PSN_A1_80, PSN_A1_90, PSN_A1_100, PSN_A1_110, PSN_A1_120, PSN_A1_130, PSN_A1_140,");
                    sbSQL.Append(" PSN_A1_150, PSN_A1_160, PSN_A1_170, PSN_A1_180, PSN_A1_190, PSN_A1_200, PSN_A1_210, ");
                    sbSQL.Append(" PSN_A1_220, PSN_A1_230, PSN_A1_240, PSN_A1_250, PSN_A1_260, PSN_A1_270, PSN_A1_280 ");
                    sbSQL.Append(" FROM PSN_A1 ");
                    sbSQL.Append(" LEFT JOIN SYS_A6 ON SYS_A6.SYS_A6_10=PSN_A1.PSN_A1_30 ");
                    sbSQL.Append(" WHERE PSN_A1_30=").Append(long.Parse(sUserId)).Append(" AND PSN_A1_35='").Append(sUserType).Append("' ");
                    sbSQL.Append(" ORDER BY PSN_A1_90 ASC");
                }
                else
                {
                    sbSQL.Append(" SELECT PSN_A1_10, PSN_A1_20, PSN_A1_30, PSN_A1_40, PSN_A1_50, PSN_A1_60, PSN_A1_70,");
                    sbSQL.Append(" PSN_A1_80, PSN_A1_90, PSN_A1_100, PSN_A1_110, PSN_A1_120, PSN_A1_130, PSN_A1_140,");
                    sbSQL.Append(" PSN_A1_150, PSN_A1_160, PSN_A1_170, PSN_A1_180, PSN_A1_190, PSN_A1_200, PSN_A1_210, ");
                    sbSQL.Append(" PSN_A1_220, PSN_A1_230, PSN_A1_240, PSN_A1_250, PSN_A1_260, PSN_A1_270, PSN_A1_280 ");
                    sbSQL.Append(" FROM PSN_A1");
                    sbSQL.Append(" LEFT JOIN SYS_A1 ON SYS_A1.SYS_A1_10=PSN_A1.PSN_A1_30 ");
                    sbSQL.Append(" WHERE PSN_A1_30=").Append(long.Parse(sUserId)).Append(" AND PSN_A1_35='").Append(sUserType).Append("' ");
                    sbSQL.Append(" ORDER BY PSN_A1_90 ASC");
                }
                DataSet ds = DataAccessor.ExecuteDataSet(sbSQL.ToString());
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr1 in ds.Tables[0].Rows)
                    {
                        // Only rows whose PSN_A1_20 equals 942004 supply the skin path from
                        // PSN_A1_100. With several such rows the last in PSN_A1_90 order wins;
                        // with none, skinPath stays empty.
                        if (dr1["PSN_A1_20"].ToString().Equals("942004"))
                        {
                            skinPath = dr1["PSN_A1_100"].ToString();
                        }
                    }
                }
                

                    // Names are wrapped in CDATA, while ids and the user type are written as they
                    // are.
                    sbXml.Append("<LOGINUSER>");
                    sbXml.Append("<USERID>").Append(sUserId).Append("</USERID>");
                    sbXml.Append("<LOGINNAME><![CDATA[").Append(loginName).Append("]]></LOGINNAME>");
                    sbXml.Append("<USERNAME><![CDATA[").Append(userName).Append("]]></USERNAME>");
                    sbXml.Append("<USERTYPE>").Append(sUserType).Append("</USERTYPE>");
                    sbXml.Append("<ORGANID>").Append(organId).Append("</ORGANID>");
                    sbXml.Append("<ORGANNAME><![CDATA[").Append(organName).Append("]]></ORGANNAME>");
                    sbXml.Append("<DEPTID>").Append(deptId).Append("</DEPTID>");
                    sbXml.Append("<DEPTNAME><![CDATA[").Append(deptName).Append("]]></DEPTNAME>");
                    sbXml.Append("<POSID>").Append(posId).Append("</POSID>");
                    sbXml.Append("<POSNAME><![CDATA[").Append(posName).Append("]]></POSNAME>");
                    sbXml.Append("<CLASSID>").Append(classId).Append("</CLASSID>");
                    sbXml.Append("<CLASSNAME><![CDATA[").Append(className).Append("]]></CLASSNAME>");
                    sbXml.Append("<SKINPATH><![CDATA[").Append(skinPath).Append("]]></SKINPATH>");
                    sbXml.Append("</LOGINUSER>");
                }
            }

            return sbXml.ToString();
        }

        /// <summary>
        /// Comparison uses ToUpper, so "admin" and "Admin" both give "1". An empty name gives
        /// "-999", but VerifyUserLoginInfo rejects empty names before calling this method.
        /// </summary>
        private String getUserTypeByLoginName(String sLoginName)
        {
            String retStr = string.Empty;
            if (string.IsNullOrEmpty(sLoginName))
            {
                retStr = "-999";
            }
            else
            {
                if (sLoginName.ToUpper() == "SUPERADMIN")
                {
                    retStr = "2";
                }
                else if (sLoginName.ToUpper() == "ADMIN")
                {
                    retStr = "1";
                }
                else
                {
                    retStr = "0";
                }
            }

            return retStr;
        }

        private static string builderPasswordXml(string password)
        {
            StringBuilder sbXml = new StringBuilder();
            sbXml.Append("<EncryptInfo>");
            sbXml.Append("<encryptContent>").Append(password).Append("</encryptContent>");
            sbXml.Append("<encryptType>MD5</encryptType>");
            sbXml.Append("</EncryptInfo>");
            return sbXml.ToString();
        }

        /// <summary>
        /// Reads SYS_A1_190 for the login name. With several matching rows the last read wins. With
        /// none the result is empty, which InefficacyPassword treats as not expired.
        /// </summary>
        private string getLastedPwdDate(string loginName)
        {
            String retStr = string.Empty;
            string sqlStr = "select SYS_A1_190 from SYS_A1 where SYS_A1_20='" + loginName.Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlStr))
            {
                while (dr.Read())
                {
                    retStr = dr["SYS_A1_190"].ToString();
                }
            }

            return retStr;
        }

        #endregion
    }
}
