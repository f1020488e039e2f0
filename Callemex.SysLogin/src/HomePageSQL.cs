/*
 * Stores and maintains per-user rows in table PSN_A1 with SQL built as strings and run by
 * DataAccessor. It covers entries of type 942003, a skin value of type 942004, and a batch update
 * of layout rows in PSN_C2. The caller comes from the LoginUser kept in the web session under
 * "LogUserInfo", or from Common.MsLoginUser for the skin read, so calls need an active HttpContext
 * with a logged-in user. Entries are ordered by PSN_A1_90; saving, editing and moving keep that
 * number consistent by shifting or swapping neighbours, and an empty list triggers a one-time copy
 * of rows marked 945001 to the user. Public methods mostly report through MsResult: "1" success,
 * "-1" refused or failed, "-999" missing input, "-990" caught exception with its message.
 */
using System;
using System.Text;
using Callemex.Utils;
using Callemex.CommonCrypt;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.SysRight;
using Callemex.Interface;
using System.Web;
using System.Data;
namespace Callemex.SysLogin
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// Implements IHomePage and holds no fields, so every bit of state lives in the database or the
    /// current session.
    /// </summary>
    public class HomePageSQL : IHomePage
    {
        #region  个人收藏夹
        /// <summary>
        /// 保存我的收藏夹
        /// </summary>
        /// <param name="msStyle"></param>
        /// <returns></returns>
        public MsResult SaveQuickFolder(MsStyleSet msStyle)
        {
            var msg = new MsResult();
            // A null argument is rejected before any database access, with "-999".
            if (null == msStyle)
            {
                msg.resultNum = "-999";
                msg.resultMsg = "操作失败:缺少必要参数!";
                return msg;
            }
            // An empty str10 means the entry has no id yet, so a new row is inserted; otherwise
            // str10 names the existing PSN_A1_10 row to overwrite.
            if (string.IsNullOrEmpty(msStyle.str10))
            {
                msg = saveQuickFolder(msStyle);
            }
            else
            {
                msg = updateQuickFolder(msStyle);
            }
            return msg;
        }

        /// <summary>
        /// 保存我的收藏夹
        /// </summary>
        /// <param name="msStyle"></param>
        /// <returns></returns>
        private MsResult saveQuickFolder(MsStyleSet msStyle)
        {
            var msg = new MsResult();
            try
            {
                // The new key comes from DataUtils.GetMaxId on PSN_A1_10, and the same value is
                // written to the order column PSN_A1_90 below.
                string id = DataUtils.GetMaxId("PSN_A1", "PSN_A1_10").ToString();

                // If the session holds no user, loginUser is null and the resulting exception ends
                // in the "-990" branch.
                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                // Reads PSN_A1_60 from the user's row with the highest PSN_A1_90 among rows of
                // type 942003 whose PSN_A1_80 is 0, so the next style code can follow on from it.
                string sSql = @" SELECT  TOP 1 PSN_A1_60 FROM PSN_A1 WHERE PSN_A1_30=" + loginUser.UserId + @" AND PSN_A1_35='" + loginUser.UserType + @"'   AND PSN_A1_20='942003' AND PSN_A1_80=0  ORDER BY PSN_A1_90 DESC";
                object obj = DataAccessor.ExecuteScalar(sSql);
                string imgStyleCode = string.Empty;
                if (null != obj)
                {
                    string resultData = obj.ToString();
                    // Style codes rotate by their last digit. A previous "943005" gives "943006",
                    // and "943008" wraps to "943001". A previous value not six characters long
                    // leaves imgStyleCode empty. A non-digit last character makes Convert.ToInt16
                    // throw into the catch.
                    if (resultData.Length == 6)
                    {
                        var num = Convert.ToInt16(resultData.Substring(resultData.Length - 1, 1));
                        if (num == 8)
                        {
                            imgStyleCode = "943001";
                        }
                        else
                        {
                            imgStyleCode = "94300" + (num + 1).ToString();
                        }
                    }
                }
                else
                {
                    // With no earlier row for this user the rotation starts at "943001".
                    imgStyleCode = "943001";
                }

                string psnId = id;
                // sysSql[0] is appended to the column list and sysSql[1] to the value list, so the
                // two parts returned by SessionExt.GetSysFieldSQL must line up column for column.
                var sysSql = SessionExt.GetSysFieldSQL("PSN_A1");
                var sbSql = new StringBuilder();
                sbSql.Append(" INSERT INTO PSN_A1(PSN_A1_10, PSN_A1_20, PSN_A1_30,PSN_A1_35,");
                sbSql.Append(" PSN_A1_40, PSN_A1_50, PSN_A1_60, PSN_A1_70, PSN_A1_80, PSN_A1_90,");
                sbSql.Append(" PSN_A1_100, PSN_A1_110, PSN_A1_120, PSN_A1_130, PSN_A1_140,");
                sbSql.Append(" PSN_A1_150, PSN_A1_160, PSN_A1_170, PSN_A1_180, PSN_A1_190, PSN_A1_200, PSN_A1_210, ");
                sbSql.Append(" PSN_A1_220, PSN_A1_230, PSN_A1_240, PSN_A1_250, PSN_A1_260, PSN_A1_270,PSN_A1_280,");
                sbSql.Append(sysSql[0]).Append(" )");
                sbSql.Append(" VALUES(");
                // Every str field is dereferenced by Replace, so any null field on msStyle throws
                // and the method returns "-990". Doubling single quotes keeps each value within
                // its quoted SQL literal.
                sbSql.Append("'").Append(id.ToString().Replace("'", "''")).Append("',");//PSN_A1_10
                sbSql.Append("'").Append(msStyle.str20.Replace("'", "''")).Append("',");//PSN_A1_20
                sbSql.Append("'").Append(msStyle.str30.Replace("'", "''")).Append("',");//PSN_A1_30
                sbSql.Append("'").Append(msStyle.str35.Replace("'", "''")).Append("',");//PSN_A1_35
                sbSql.Append("'").Append(msStyle.str40.Replace("'", "''")).Append("',");//PSN_A1_40
                sbSql.Append("'").Append(msStyle.str50.Replace("'", "''")).Append("',");//PSN_A1_50
                // The incoming str60 is not used on insert; the rotated style code computed above
                // is stored instead.
                sbSql.Append("'").Append(imgStyleCode).Append("',");//PSN_A1_60
                sbSql.Append("'").Append(msStyle.str70.Replace("'", "''")).Append("',");//PSN_A1_70
                sbSql.Append("'").Append(msStyle.str80.Replace("'", "''")).Append("',");//PSN_A1_80
                // The order number is the same value as the new id.
                sbSql.Append("'").Append(psnId).Append("',");//PSN_A1_90
                sbSql.Append("'").Append(msStyle.str100.Replace("'", "''")).Append("',");//PSN_A1_100
                sbSql.Append("'").Append(msStyle.str110.Replace("'", "''")).Append("',");//PSN_A1_110
                sbSql.Append("'").Append(msStyle.str120.Replace("'", "''")).Append("',");//PSN_A1_120
                sbSql.Append("'").Append(msStyle.str130.Replace("'", "''")).Append("',");//PSN_A1_130
                sbSql.Append("'").Append(msStyle.str140.Replace("'", "''")).Append("',");//PSN_A1_140
                sbSql.Append("'").Append(msStyle.str150.Replace("'", "''")).Append("',");//PSN_A1_150
                sbSql.Append("'").Append(msStyle.str160.Replace("'", "''")).Append("',");//PSN_A1_160
                sbSql.Append("'").Append(msStyle.str170.Replace("'", "''")).Append("',");//PSN_A1_170
                sbSql.Append("'").Append(msStyle.str180.Replace("'", "''")).Append("',");//PSN_A1_180
                sbSql.Append("'").Append(msStyle.str190.Replace("'", "''")).Append("',");//PSN_A1_190
                sbSql.Append("'").Append(msStyle.str200.Replace("'", "''")).Append("',");//PSN_A1_200
                sbSql.Append("'").Append(msStyle.str210.Replace("'", "''")).Append("',");//PSN_A1_210
                sbSql.Append("'").Append(msStyle.str220.Replace("'", "''")).Append("',");//PSN_A1_220
                sbSql.Append("'").Append(msStyle.str230.Replace("'", "''")).Append("',");//PSN_A1_230
                sbSql.Append("'").Append(msStyle.str240.Replace("'", "''")).Append("',");//PSN_A1_240
                sbSql.Append("'").Append(msStyle.str250.Replace("'", "''")).Append("',");//PSN_A1_250
                sbSql.Append("'").Append(msStyle.str260.Replace("'", "''")).Append("',");//PSN_A1_260
                sbSql.Append("'").Append(msStyle.str270.Replace("'", "''")).Append("',");//PSN_A1_270
                sbSql.Append("'").Append(msStyle.str280.Replace("'", "''")).Append("',");//PSN_A1_280
                sbSql.Append(sysSql[1]).Append(" ) ");
                int result = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                if (result > 0)
                {
                    msg.resultNum = "1";
                    msg.resultMsg = "收藏成功！";
                }
                else
                {
                    msg.resultNum = "1";
                    msg.resultMsg = "收藏失败！";
                }

            }
            catch (Exception ex)
            {
                // Any failure, SQL errors and missing session state included, is reported as
                // "-990" with the exception text instead of being thrown.
                msg.resultNum = "-990";
                msg.resultMsg = ex.Message;
            }
            return msg;
        }

        /// <summary>
        /// 保存我的收藏夹
        /// </summary>
        /// <param name="msStyle"></param>
        /// <returns></returns>
        private MsResult updateQuickFolder(MsStyleSet msStyle)
        {
            var msg = new MsResult();
            try
            {
                // str10 is trimmed and parsed as a 64-bit integer before it is placed in SQL; a
                // non-numeric id throws FormatException and lands in the "-990" branch.
                string folderId = Convert.ToInt64(msStyle.str10.Trim()).ToString();
                // Reads the stored order number so that renumbering runs only when the caller
                // changed it.
                string sql = @"SELECT PSN_A1_90 FROM PSN_A1 WHERE PSN_A1_10=" + folderId;
                object obj = DataAccessor.ExecuteScalar(sql);
                if (null != obj)
                {
                    // Neighbours are shifted before the UPDATE below writes str90, so the target
                    // order slot is already free when this row takes it. If the row does not
                    // exist, obj is null and the UPDATE simply matches nothing.
                    if (!obj.ToString().Equals(msStyle.str90))
                    {
                        updateOrderNo(msStyle.str20, folderId, msStyle.str90);
                    }
                }

                // Unlike the insert path, the update writes str60 as given and leaves PSN_A1_30
                // and PSN_A1_35 unchanged; those are the columns matched against the session's
                // UserId and UserType elsewhere.
                var sbSql = new StringBuilder();
                sbSql.Append(" UPDATE PSN_A1 SET PSN_A1_20='" + msStyle.str20.Replace("'", "''") + "', ");
                sbSql.Append(" PSN_A1_40='" + msStyle.str40.Replace("'", "''") + "',PSN_A1_50='" + msStyle.str50.Replace("'", "''") + "',PSN_A1_60='" + msStyle.str60.Replace("'", "''") + @"' ,");
                sbSql.Append(" PSN_A1_70='" + msStyle.str70.Replace("'", "''") + "',PSN_A1_80='" + msStyle.str80.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_90='" + msStyle.str90.Replace("'", "''") + "',PSN_A1_100='" + msStyle.str100.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_110='" + msStyle.str110.Replace("'", "''") + "',PSN_A1_120='" + msStyle.str120.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_130='" + msStyle.str130.Replace("'", "''") + "',PSN_A1_140='" + msStyle.str140.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_150='" + msStyle.str150.Replace("'", "''") + "',PSN_A1_160='" + msStyle.str160.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_170='" + msStyle.str170.Replace("'", "''") + "',PSN_A1_180='" + msStyle.str180.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_190='" + msStyle.str190.Replace("'", "''") + "',PSN_A1_200='" + msStyle.str200.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_210='" + msStyle.str210.Replace("'", "''") + "',PSN_A1_220='" + msStyle.str220.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_230='" + msStyle.str230.Replace("'", "''") + "',PSN_A1_240='" + msStyle.str240.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_250='" + msStyle.str250.Replace("'", "''") + "',PSN_A1_260='" + msStyle.str260.Replace("'", "''") + "',");
                sbSql.Append(" PSN_A1_270='" + msStyle.str270.Replace("'", "''") + "',PSN_A1_280='" + msStyle.str280.Replace("'", "''") + "' ");
                sbSql.Append("  where PSN_A1_10=" + folderId);
                int result = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                // On success resultNum echoes the original str10; when no row matched, msg keeps
                // the values it was constructed with.
                if (result > 0)
                {
                    msg.resultNum = msStyle.str10;
                    msg.resultMsg = "修改成功！";
                }

            }
            catch (Exception ex)
            {
                msg.resultNum = "-990";
                msg.resultMsg = ex.Message;
            }
            return msg;
        }

        /// <summary>
        /// Renumbers the other rows that share the edited row's PSN_A1_20, PSN_A1_30 and PSN_A1_35
        /// and sit at or after orderNo, giving them consecutive numbers from orderNo + 1. Example:
        /// orderNo "3" with neighbours at 3, 4 and 7 makes them 4, 5 and 6, leaving 3 free. Gaps
        /// after orderNo close up as a side effect. orderNo must parse as Int32, and any failure is
        /// rethrown to the caller.
        /// </summary>
        private void updateOrderNo(string type, string folderId, string orderNo)
        {
            try
            {
                int number = Convert.ToInt32(orderNo);
                // The subqueries read PSN_A1_30 and PSN_A1_35 from the edited row itself, so only
                // that user's entries are touched. Ascending PSN_A1_90 order is what preserves the
                // existing sequence during renumbering.
                string sSql = @"SELECT PSN_A1_10,PSN_A1_90 FROM PSN_A1 WHERE  PSN_A1_10<>" + Convert.ToInt64(folderId) + " AND PSN_A1_20 = '" + type.Replace("'", "''") + "' AND PSN_A1_90>=" + number
                    + " AND PSN_A1_30=(SELECT PSN_A1_30 FROM PSN_A1 WHERE PSN_A1_10=" + Convert.ToInt64(folderId) + ") AND PSN_A1_35=(SELECT PSN_A1_35 FROM PSN_A1 WHERE PSN_A1_10=" + Convert.ToInt64(folderId) + ")" + @" ORDER BY PSN_A1_90 ASC";
                DataTable dt = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                var sList = new List<string>();

                // With no qualifying neighbour, nothing is executed.
                if (null != dt && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        number++;
                        string sSql_a = "UPDATE PSN_A1 SET PSN_A1_90=" + number + " WHERE PSN_A1_10=" + dt.Rows[i]["PSN_A1_10"];
                        sList.Add(sSql_a);
                    }
                    // All updates run together through the ExecuteNonQuery overload that takes a
                    // list of statements.
                    DataAccessor.ExecuteNonQuery(sList);
                }
                dt = null;
                sList = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 验证收藏菜单是保存合法性
        /// </summary>
        /// <param name="msStyle"></param>
        /// <returns></returns>
        public MsResult ValidateIsExitRepeatFolder(MsStyleSet msStyle)
        {
            var msg = new MsResult();
            // str40, matched against PSN_A1_40, must be present; without it the check fails at
            // once with resultBool false.
            if (null == msStyle || string.IsNullOrEmpty(msStyle.str40))
            {
                msg.resultNum = "-999";
                msg.resultMsg = "缺少要保存菜单的Id！";
                msg.resultBool = false;
                return msg;
            }
            try
            {
                // First count: every row with the given PSN_A1_20, PSN_A1_30 and PSN_A1_35, hidden
                // ones included because PSN_A1_80 is not filtered. str30 must parse as Int64 or
                // the catch returns "-990".
                StringBuilder sb = new StringBuilder();
                sb.Append(@"select count(psn_a1_10) as scount from psn_a1 ");
                sb.Append(@" where psn_a1_20='").Append(sqlText(msStyle.str20)).Append("' ");
                sb.Append(@" and psn_a1_30=").Append(Convert.ToInt64(msStyle.str30));
                sb.Append(@" and psn_a1_35='").Append(sqlText(msStyle.str35)).Append("' ");
                object count = DataAccessor.ExecuteScalar(sb.ToString());
                sb.Clear();
                int iCount = 0;
                if (null != count)
                {
                    iCount = Convert.ToInt32(count.ToString());
                }

                // Ten is the cap. With 9 existing rows the save may proceed and reach 10; with 10
                // or more it is refused with "-1" before the duplicate check runs.
                if (iCount < 10)
                {
                    sb.Append(@"select count(psn_a1_10) as scount from psn_a1 ");
                    // For a new entry, any existing row with the same PSN_A1_40 counts as a
                    // duplicate. When str10 is set, the row being edited is excluded, so re-saving
                    // it unchanged is allowed.
                    if (string.IsNullOrEmpty(msStyle.str10))
                    {
                        sb.Append(@" where psn_a1_40=").Append(Convert.ToInt64(msStyle.str40));
                        sb.Append(@" and psn_a1_20='").Append(sqlText(msStyle.str20)).Append("' ");
                        sb.Append(@" and psn_a1_30=").Append(Convert.ToInt64(msStyle.str30));
                        sb.Append(@" and psn_a1_35='").Append(sqlText(msStyle.str35)).Append("' ");
                    }
                    else
                    {
                        sb.Append(@" where psn_a1_40=").Append(Convert.ToInt64(msStyle.str40)).Append(" and psn_a1_10<>").Append(Convert.ToInt64(msStyle.str10));
                        sb.Append(@" and psn_a1_20='").Append(sqlText(msStyle.str20)).Append("' ");
                        sb.Append(@" and psn_a1_30=").Append(Convert.ToInt64(msStyle.str30));
                        sb.Append(@" and psn_a1_35='").Append(sqlText(msStyle.str35)).Append("' ");
                    }
                    // The builder was cleared after the first query, so this runs only the
                    // duplicate count.
                    count = DataAccessor.ExecuteScalar(sb.ToString());
                    sb.Clear();
                    if (null != count)
                    {
                        iCount = Convert.ToInt32(count.ToString());
                        if (iCount > 0)
                        {
                            msg.resultNum = "-1";
                            msg.resultMsg = "【" + msStyle.str50 + "】菜单已收藏！";
                            msg.resultBool = false;
                        }
                        else
                        {
                            msg.resultNum = "1";
                            msg.resultMsg = "可以收藏！";
                            msg.resultBool = true;
                        }
                    }
                }
                else
                {
                    msg.resultNum = "-1";
                    msg.resultMsg = "您的收藏夹已满10个！";
                    msg.resultBool = false;
                }
            }
            catch (Exception ex)
            {
                // Parse errors from the Convert calls end here as well, always with resultBool
                // false.
                msg.resultNum = "-990";
                msg.resultMsg = ex.Message;
                msg.resultBool = false;
            }
            return msg;
        }

        /// <summary>
        /// 查询我的收藏夹
        /// </summary>
        /// <returns></returns>
        public List<MsStyleSet> GetStyleList(MsQuery msquery)
        {
            // Returns the session user's rows of type 942003 in ascending PSN_A1_90 order, with
            // display texts joined in; exceptions are rethrown rather than wrapped in MsResult.
            List<MsStyleSet> msStyleList = new List<MsStyleSet>();
            try
            {
                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                StringBuilder sb = new StringBuilder();
                string strWhere = "1=1 ";
                // queryText is appended verbatim after "AND" as an extra SQL condition, so it must
                // be a complete condition; when empty, only "1=1" remains.
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    strWhere = strWhere + " AND " + msquery.queryText;
                }
                sb.Append(@" SELECT PSN_A1_10, PSN_A1_20, PSN_A1_30,PSN_A1_35, PSN_A1_40, PSN_A1_50, PSN_A1_60, PSN_A1_70,");
                sb.Append(@" PSN_A1_80, PSN_A1_90, PSN_A1_100, PSN_A1_110, PSN_A1_120, PSN_A1_130, PSN_A1_140,");
                sb.Append(@" PSN_A1_150, PSN_A1_160, PSN_A1_170, PSN_A1_180, PSN_A1_190, PSN_A1_200, PSN_A1_210, ");
                sb.Append(@" PSN_A1_220, PSN_A1_230, PSN_A1_240, PSN_A1_250, PSN_A1_260, PSN_A1_270, PSN_A1_280,");
                // The left joins add the page address ORG_D1_30 via PUR_B1, the user name from
                // SYS_A1, and BAS_A1 texts for PSN_A1_60, PSN_A1_260 and PSN_A1_270. A missing
                // match yields nulls rather than dropping the row.
                sb.Append(@" ORG_D1_30 AS PAGEURL,U.SYS_A1_40 AS userName,F1.BAS_A1_40 AS category1,");
                sb.Append(@" F2.BAS_A1_40 AS category2,S.BAS_A1_40 AS imgSty FROM PSN_A1");
                sb.Append(@" LEFT JOIN PUR_B1 M ON M.PUR_B1_10=PSN_A1_40 ");
                sb.Append(@" LEFT JOIN ORG_D1 D ON D.ORG_D1_10=M.PUR_B1_150 ");
                sb.Append(@" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=PSN_A1_30 ");
                sb.Append(@" LEFT JOIN BAS_A1 S ON S.BAS_A1_30=PSN_A1_60 ");
                sb.Append(@" LEFT JOIN BAS_A1 F1 ON F1.BAS_A1_30=PSN_A1_260 ");
                sb.Append(@" LEFT JOIN BAS_A1 F2 ON F2.BAS_A1_30=PSN_A1_270 ");
                sb.Append(@" WHERE PSN_A1_30=").Append(loginUser.UserId);
                sb.Append(@" AND PSN_A1_35='").Append(loginUser.UserType).Append("' ");
                sb.Append(@" AND PSN_A1_20='942003' AND ");
                sb.Append(strWhere);
                sb.Append(@" ORDER BY PSN_A1_90 ASC");
                // A second SELECT in the same batch returns every PUR_B2 row as a second table,
                // which is why the check below requires more than one table.
                sb.Append(" SELECT PUR_B2_20,PUR_B2_30,PUR_B2_40 FROM PUR_B2 ");
                DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
                if (null != ds && ds.Tables.Count > 1)
                {
                    DataTable dtStyle = ds.Tables[0];
                    DataTable dtParams = ds.Tables[1];
                    if (null != dtStyle && dtStyle.Rows.Count > 0)
                    {
                        // The parameter table is handed along so each entry's link can carry its
                        // own parameters.
                        msStyleList = packBagStyleMsObj(dtStyle, dtParams);
                    }
                    else
                    {
                        // No rows yet: rows marked 945001 are copied to this user and the
                        // identical batch is run again. If the copy fails or finds nothing, the
                        // empty list is returned.
                        var msResult = copySystemFolder(loginUser);
                        if (msResult.resultBool)
                        {
                            ds = DataAccessor.ExecuteDataSet(sb.ToString());
                            if (null != ds && ds.Tables.Count > 1)
                            {
                                dtStyle = ds.Tables[0];
                                dtParams = ds.Tables[1];
                                msStyleList = packBagStyleMsObj(dtStyle, dtParams);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return msStyleList;
        }

        /// <summary>
        /// 封装列表实体
        /// </summary>
        /// <param name="dtStyle"></param>
        /// <returns></returns>
        private List<MsStyleSet> packBagStyleMsObj(DataTable dtStyle, DataTable dtParams)
        {
            // Maps each joined row onto an MsStyleSet; DBNull values become empty strings through
            // ToString. The *Name fields carry the joined texts next to their codes.
            List<MsStyleSet> msStyleList = new List<MsStyleSet>();
            if (null != dtStyle && dtStyle.Rows.Count > 0)
            {
                MsStyleSet msStyle = null;
                foreach (DataRow dr in dtStyle.Rows)
                {
                    msStyle = new MsStyleSet();
                    msStyle.str10 = dr["PSN_A1_10"].ToString();
                    msStyle.str20 = dr["PSN_A1_20"].ToString();
                    msStyle.str30 = dr["PSN_A1_30"].ToString();
                    msStyle.str30Name = dr["userName"].ToString();
                    msStyle.str35 = dr["PSN_A1_35"].ToString();
                    msStyle.str40 = dr["PSN_A1_40"].ToString();
                    msStyle.str50 = dr["PSN_A1_50"].ToString();
                    msStyle.str60 = dr["PSN_A1_60"].ToString();
                    msStyle.str60Name = dr["imgSty"].ToString();
                    msStyle.str70 = dr["PSN_A1_70"].ToString();
                    msStyle.str80 = dr["PSN_A1_80"].ToString();
                    msStyle.str90 = dr["PSN_A1_90"].ToString();
                    msStyle.str100 = dr["PSN_A1_100"].ToString();
                    msStyle.str110 = dr["PSN_A1_110"].ToString();
                    msStyle.str120 = dr["PSN_A1_120"].ToString();
                    msStyle.str130 = dr["PSN_A1_130"].ToString();
                    msStyle.str140 = dr["PSN_A1_140"].ToString();
                    msStyle.str150 = dr["PSN_A1_150"].ToString();
                    msStyle.str160 = dr["PSN_A1_160"].ToString();
                    msStyle.str170 = dr["PSN_A1_170"].ToString();
                    msStyle.str180 = dr["PSN_A1_180"].ToString();
                    msStyle.str190 = dr["PSN_A1_190"].ToString();
                    msStyle.str200 = dr["PSN_A1_200"].ToString();
                    msStyle.str210 = dr["PSN_A1_210"].ToString();
                    msStyle.str220 = dr["PSN_A1_220"].ToString();
                    msStyle.str230 = dr["PSN_A1_230"].ToString();
                    msStyle.str240 = dr["PSN_A1_240"].ToString();
                    msStyle.str250 = dr["PSN_A1_250"].ToString();
                    msStyle.str260 = dr["PSN_A1_260"].ToString();
                    msStyle.str260Name = dr["category1"].ToString();
                    msStyle.str270 = dr["PSN_A1_270"].ToString();
                    msStyle.str270Name = dr["category2"].ToString();
                    // The stored PSN_A1_280 is not returned. str280 becomes the joined page
                    // address followed by getMenuParaInfo's result, for example "/page.aspx" plus
                    // "?" and the encoded parameters.
                    string sParam = getMenuParaInfo(dtParams, dr["PSN_A1_40"].ToString());
                    msStyle.str280 = dr["PAGEURL"].ToString() + sParam;
                    msStyleList.Add(msStyle);
                }
            }
            return msStyleList;
        }

        /// <summary>
        /// 复制系统文件夹到
        /// </summary>
        /// <param name="logUser">访问人对象</param>
        private MsResult copySystemFolder(LoginUser logUser)
        {
            // Copies every row with PSN_A1_260 = 945001 and PSN_A1_80 = 0, whoever owns it, into
            // new rows for logUser marked 945002. With no user or no source rows it returns a
            // fresh MsResult with nothing set, and GetStyleList then does not rerun its query.
            MsResult msgResult = new MsResult();
            if (null != logUser)
            {
                var sb = new StringBuilder();
                sb.Append(" SELECT PSN_A1_10, PSN_A1_20, PSN_A1_30,PSN_A1_35, PSN_A1_40, PSN_A1_50, PSN_A1_60, ");
                sb.Append(" PSN_A1_70, PSN_A1_80, PSN_A1_90, PSN_A1_100, PSN_A1_110, PSN_A1_120, PSN_A1_130, PSN_A1_140,");
                sb.Append(" PSN_A1_150, PSN_A1_160, PSN_A1_170, PSN_A1_180, PSN_A1_190, PSN_A1_200, PSN_A1_210,  ");
                sb.Append(" PSN_A1_220, PSN_A1_230, PSN_A1_240, PSN_A1_250, PSN_A1_260, PSN_A1_270, PSN_A1_280 FROM PSN_A1");
                sb.Append(" WHERE PSN_A1_260='945001' AND PSN_A1_80=0 ");
                DataTable dt = DataAccessor.ExecuteDataSet(sb.ToString()).Tables[0];
                sb.Clear();
                List<string> iSqlList = new List<string>();
                if (null != dt && dt.Rows.Count > 0)
                {
                    // Ids are handed out consecutively from one GetMaxId call: if it returns 120,
                    // idVal starts at 119 and the rows get 120, 121, 122. Each row's PSN_A1_90
                    // takes the same number, so the copies are ordered as the SELECT returned
                    // them.
                    int idVal = DataUtils.GetMaxId("PSN_A1", "PSN_A1_10") - 1;
                    foreach (DataRow rs in dt.Rows)
                    {
                        idVal = idVal + 1;
                        string psnId = idVal.ToString();
                        // The system-field SQL is fetched again for every row, and its two parts
                        // must match as in saveQuickFolder.
                        var sysSql = SessionExt.GetSysFieldSQL("PSN_A1");
                        sb.Append(" INSERT INTO PSN_A1(PSN_A1_10, PSN_A1_20, PSN_A1_30,PSN_A1_35,");
                        sb.Append(" PSN_A1_40, PSN_A1_50, PSN_A1_60, PSN_A1_70, PSN_A1_80, PSN_A1_90,");
                        sb.Append(" PSN_A1_100, PSN_A1_110, PSN_A1_120, PSN_A1_130, PSN_A1_140,");
                        sb.Append(" PSN_A1_150, PSN_A1_160, PSN_A1_170, PSN_A1_180, PSN_A1_190, PSN_A1_200, PSN_A1_210, ");
                        sb.Append(" PSN_A1_220, PSN_A1_230, PSN_A1_240, PSN_A1_250, PSN_A1_260, PSN_A1_270,PSN_A1_280,");
                        sb.Append(sysSql[0]).Append(" )");
                        sb.Append(" VALUES(");
                        sb.Append("'").Append(idVal.ToString().Replace("'", "''")).Append("',");//PSN_A1_10
                        sb.Append("'").Append(rs["PSN_A1_20"].ToString().Replace("'", "''")).Append("',");//PSN_A1_20
                        // PSN_A1_30 and PSN_A1_35 are replaced with the target user's UserId and
                        // UserType; all other columns come from the source row.
                        sb.Append("'").Append(logUser.UserId).Append("',");//PSN_A1_30
                        sb.Append("'").Append(logUser.UserType).Append("',");//PSN_A1_35
                        sb.Append("'").Append(rs["PSN_A1_40"].ToString().Replace("'", "''")).Append("',");//PSN_A1_40
                        sb.Append("'").Append(rs["PSN_A1_50"].ToString().Replace("'", "''")).Append("',");//PSN_A1_50
                        sb.Append("'").Append(rs["PSN_A1_60"].ToString().Replace("'", "''")).Append("',");//PSN_A1_60
                        sb.Append("'").Append(rs["PSN_A1_70"].ToString().Replace("'", "''")).Append("',");//PSN_A1_70
                        sb.Append("'").Append(rs["PSN_A1_80"].ToString().Replace("'", "''")).Append("',");//PSN_A1_80
                        sb.Append("'").Append(psnId).Append("',");//PSN_A1_90
                        sb.Append("'").Append(rs["PSN_A1_100"].ToString().Replace("'", "''")).Append("',");//PSN_A1_100
                        sb.Append("'").Append(rs["PSN_A1_110"].ToString().Replace("'", "''")).Append("',");//PSN_A1_110
                        sb.Append("'").Append(rs["PSN_A1_120"].ToString().Replace("'", "''")).Append("',");//PSN_A1_120
                        sb.Append("'").Append(rs["PSN_A1_130"].ToString().Replace("'", "''")).Append("',");//PSN_A1_130
                        sb.Append("'").Append(rs["PSN_A1_140"].ToString().Replace("'", "''")).Append("',");//PSN_A1_140
                        sb.Append("'").Append(rs["PSN_A1_150"].ToString().Replace("'", "''")).Append("',");//PSN_A1_150
                        sb.Append("'").Append(rs["PSN_A1_160"].ToString().Replace("'", "''")).Append("',");//PSN_A1_160
                        sb.Append("'").Append(rs["PSN_A1_170"].ToString().Replace("'", "''")).Append("',");//PSN_A1_170
                        sb.Append("'").Append(rs["PSN_A1_180"].ToString().Replace("'", "''")).Append("',");//PSN_A1_180
                        sb.Append("'").Append(rs["PSN_A1_190"].ToString().Replace("'", "''")).Append("',");//PSN_A1_190
                        sb.Append("'").Append(rs["PSN_A1_200"].ToString().Replace("'", "''")).Append("',");//PSN_A1_200
                        sb.Append("'").Append(rs["PSN_A1_210"].ToString().Replace("'", "''")).Append("',");//PSN_A1_210
                        sb.Append("'").Append(rs["PSN_A1_220"].ToString().Replace("'", "''")).Append("',");//PSN_A1_220
                        sb.Append("'").Append(rs["PSN_A1_230"].ToString().Replace("'", "''")).Append("',");//PSN_A1_230
                        sb.Append("'").Append(rs["PSN_A1_240"].ToString().Replace("'", "''")).Append("',");//PSN_A1_240
                        sb.Append("'").Append(rs["PSN_A1_250"].ToString().Replace("'", "''")).Append("',");//PSN_A1_250
                        // The copy is marked 945002, so the copy query, which filters on 945001,
                        // never selects it again.
                        sb.Append("'").Append("945002").Append("',");//PSN_A1_260
                        sb.Append("'").Append(rs["PSN_A1_270"].ToString().Replace("'", "''")).Append("',");//PSN_A1_270
                        sb.Append("'").Append(rs["PSN_A1_280"].ToString().Replace("'", "''")).Append("',");//PSN_A1_280
                        sb.Append(sysSql[1]).Append(" ) ");
                        // Each row becomes its own INSERT statement, and the builder is cleared so
                        // the next row starts empty.
                        iSqlList.Add(sb.ToString());
                        sb.Clear();
                    }
                    //预插入收藏夹条数
                    var iResult = DataAccessor.ExecuteNonQuery(iSqlList);
                    // A positive count from the combined inserts sets resultBool true, which lets
                    // GetStyleList rerun its query.
                    if (iResult > 0)
                    {
                        msgResult.resultBool = true;
                        msgResult.resultNum = "1";
                        msgResult.resultMsg = "复制系统收藏夹成功！";

                    }
                    else
                    {
                        msgResult.resultBool = false;
                        msgResult.resultNum = "-1";
                        msgResult.resultMsg = "复制系统收藏夹失败！";
                    }
                }
            }
            return msgResult;
        }

        /// <summary>
        /// 拼接当前菜单参数字符串
        /// </summary>
        /// <param name="menuId">菜单Id</param>
        /// <returns></returns>
        private string getMenuParaInfo(DataTable menuData, string menuId)
        {
            // Builds "tabid=<menuId>" plus one "&name=value" pair per PUR_B2 row whose PUR_B2_20
            // equals menuId. Example: menuId "25" with rows (25, mode, edit) and (25, id, 3) gives
            // "tabid=25&mode=edit&id=3". An empty menuId or table leaves only the tabid part.
            string paraInfo = "tabid=" + menuId;
            if (null != menuData && menuData.Rows.Count > 0 && !string.IsNullOrEmpty(menuId))
            {
                // DataTable.Select takes a filter expression, so menuId, read from PSN_A1_40, is
                // placed in quotes within it.
                var rows = menuData.Select("PUR_B2_20='" + menuId + "'");
                foreach (var row in rows)
                {
                    paraInfo += "&" + row["PUR_B2_30"].ToString() + "=" + row["PUR_B2_40"].ToString();
                }
            }
            // The whole parameter text goes through Base64Lib.Encode, and "?" is prefixed so it
            // can follow the page address directly.
            return "?" + Base64Lib.Encode(paraInfo);
        }

        /// <summary>
        /// 设置菜单显示/隐藏状态
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public MsResult SetVisibleStatus(string ids, string state)
        {
            // Writes state into PSN_A1_80 for every listed id. A PSN_A1_80 other than 0 excludes a
            // row from the checks in this class that filter on 0, such as the style lookup in
            // saveQuickFolder and the count in DeleteFolder.
            var msg = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(ids) || string.IsNullOrEmpty(state))
                {
                    msg.resultNum = "-999";
                    msg.resultMsg = "缺少要保存菜单的Id！";
                    msg.resultBool = false;
                    return msg;
                }
                if (!string.IsNullOrEmpty(ids) && !string.IsNullOrEmpty(state))
                {
                    // joinIdList parses each id as Int64, so one non-numeric entry aborts the
                    // whole update through the "-990" branch.
                    string sSql = "UPDATE PSN_A1 SET PSN_A1_80='" + state.Replace("'", "''") + "' WHERE PSN_A1_10 IN (" + joinIdList(ids) + ")";
                    int result = DataAccessor.ExecuteNonQuery(sSql);
                    // Success means at least one listed id matched a row.
                    if (result > 0)
                    {
                        msg.resultNum = "1";
                        msg.resultMsg = "操作成功！";
                        msg.resultBool = true;
                    }
                    else
                    {
                        msg.resultNum = "-1";
                        msg.resultMsg = "操作失败！";
                        msg.resultBool = false;
                    }
                }
            }
            catch (Exception ex)
            {
                msg.resultNum = "-990";
                msg.resultMsg = ex.Message;
                msg.resultBool = false;
            }
            return msg;
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="ids">菜单编码集</param>
        /// <returns></returns>
        public MsResult DeleteFolder(string ids)
        {
            // Deletes only listed rows whose PSN_A1_30 and PSN_A1_35 match the session user, so
            // ids of other users match nothing; if no row is deleted, "-1" is returned.
            var msg = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(ids))
                {
                    msg.resultNum = "-999";
                    msg.resultMsg = "缺少要保存菜单的Id！";
                    msg.resultBool = false;
                    return msg;
                }
                if (!string.IsNullOrEmpty(ids))
                {
                    LoginUser delUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                    string sSql = "DELETE FROM  PSN_A1  WHERE PSN_A1_10 IN (" + joinIdList(ids) + ")"
                        + " AND PSN_A1_30=" + delUser.UserId + " AND PSN_A1_35='" + delUser.UserType + "'";
                    // Ids go through joinIdList, so a malformed list fails before any row is
                    // removed.
                    int result = DataAccessor.ExecuteNonQuery(sSql);
                    if (result > 0) //删除成功再验证
                    {
                        //查询个数
                        LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                        // After a delete it counts the user's remaining rows of type 942003 that
                        // are marked 945002 and have PSN_A1_80 of '0'. Both outcomes report
                        // success; the zero case only changes the message. GetStyleList copies
                        // rows marked 945001 when its own query next comes back empty.
                        sSql = @" SELECT count(PSN_A1_10) FROM PSN_A1 WHERE PSN_A1_30=" + loginUser.UserId
                            + @" AND PSN_A1_35=" + loginUser.UserType + @" AND PSN_A1_20='942003' AND  PSN_A1_260='945002' AND PSN_A1_80='0' ";
                        object count = DataAccessor.ExecuteScalar(sSql);
                        if (null != count)
                        {
                            int folderCount = Convert.ToInt16(count.ToString());
                            if (folderCount > 0)
                            {
                                msg.resultNum = "1";
                                msg.resultMsg = "删除成功！";
                                msg.resultBool = true;
                            }
                            else
                            {
                                msg.resultNum = "1";
                                msg.resultMsg = "您已没有个人收藏夹，系统会为您添加默认收藏夹！";
                                msg.resultBool = true;
                            }
                        }

                    }
                    else
                    {
                        msg.resultNum = "-1";
                        msg.resultMsg = "删除失败！";
                        msg.resultBool = false;
                    }
                }
            }
            catch (Exception ex)
            {
                msg.resultNum = "-990";
                msg.resultMsg = ex.Message;
                msg.resultBool = false;
            }
            return msg;
        }

        /// <summary>
        /// 菜单向上或向下移动
        /// </summary>
        /// <param name="msSty"></param>
        /// <returns></returns>
        public MsResult FolderMove(MsStyleSet msSty)
        {
            // Swaps an entry's order number with its immediate neighbour among rows sharing its
            // PSN_A1_20, PSN_A1_30 and PSN_A1_35. str10 is the id, str90 the current order and
            // str130 the direction: "0" moves up, anything else moves down. A null msSty or an
            // unparsable number ends in "-990".
            var msg = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(msSty.str10) || string.IsNullOrEmpty(msSty.str90) || string.IsNullOrEmpty(msSty.str130))
                {
                    msg.resultNum = "-999";
                    msg.resultMsg = "缺少要保存菜单的Id！";
                    msg.resultBool = false;
                    return msg;
                }
                if (!string.IsNullOrEmpty(msSty.str10) && !string.IsNullOrEmpty(msSty.str90) && !string.IsNullOrEmpty(msSty.str130))
                {
                    List<string> sList = new List<string>();
                    string sSql = string.Empty;
                    // Parsing str10 as Int64 keeps the id numeric before it is spliced into the
                    // subqueries.
                    string folderId = Convert.ToInt64(msSty.str10.Trim()).ToString();
                    string aboveId = string.Empty;
                    string belowId = string.Empty;
                    string newStrNo = string.Empty;
                    int oldOrderNo = (!string.IsNullOrEmpty(msSty.str90)) ? Convert.ToInt32(msSty.str90) : 0;
                    if (msSty.str130.Equals("0"))
                    {
                        //菜单向上移动
                        sSql = "select psn_a1_10 from psn_a1  where psn_a1_90=" + (Convert.ToInt32(msSty.str90) - 1)
                            + " and psn_a1_20=(select psn_a1_20 from psn_a1 where psn_a1_10=" + folderId + ") and psn_a1_30=(select psn_a1_30 from psn_a1 where psn_a1_10=" + folderId + ") and psn_a1_35=(select psn_a1_35 from psn_a1 where psn_a1_10=" + folderId + ")";
                        // Up means the neighbour at exactly str90 - 1. Example: the entry at 4
                        // finds the row at 3; that row becomes 4 and the entry becomes 3.
                        object obj = DataAccessor.ExecuteScalar(sSql);
                        if (null != obj)
                        {
                            aboveId = obj.ToString();
                        }
                        // Without a neighbour at exactly that number, as at the top or after a gap
                        // (orders 1, 2, 5 moving 5 up), nothing is queued and msg keeps its
                        // defaults.
                        if (!string.IsNullOrEmpty(aboveId))
                        {
                            sSql = "update psn_a1 set psn_a1_90=" + oldOrderNo + " where psn_a1_10=" + aboveId;
                            sList.Add(sSql);
                            sSql = "update psn_a1 set psn_a1_90=" + (oldOrderNo - 1) + " where psn_a1_10=" + folderId;
                            sList.Add(sSql);
                        }
                    }
                    else
                    {
                        //菜单向下移动                    
                        sSql = "select psn_a1_10 from psn_a1  where psn_a1_90=" + (Convert.ToInt32(msSty.str90) + 1)
                            + " and psn_a1_20=(select psn_a1_20 from psn_a1 where psn_a1_10=" + folderId + ") and psn_a1_30=(select psn_a1_30 from psn_a1 where psn_a1_10=" + folderId + ") and psn_a1_35=(select psn_a1_35 from psn_a1 where psn_a1_10=" + folderId + ")";
                        // Down mirrors this with str90 + 1: the entry at 4 swaps with the row at
                        // 5.
                        object obj = DataAccessor.ExecuteScalar(sSql);
                        if (null != obj)
                        {
                            belowId = obj.ToString();
                        }
                        if (!string.IsNullOrEmpty(belowId))
                        {
                            sSql = "update psn_a1 set psn_a1_90=" + oldOrderNo + " where psn_a1_10=" + belowId;
                            sList.Add(sSql);
                            sSql = "update psn_a1 set psn_a1_90=" + (oldOrderNo + 1) + " where psn_a1_10=" + folderId;
                            sList.Add(sSql);
                        }
                    }
                    if (sList.Count > 0)
                    {
                        // Both updates of the swap run in one call through the list overload.
                        int result = DataAccessor.ExecuteNonQuery(sList);
                        if (result > 0)
                        {
                            msg.resultNum = "1";
                            msg.resultMsg = "移动成功！";
                            msg.resultBool = true;
                        }
                        else
                        {
                            msg.resultNum = "-1";
                            msg.resultMsg = "移动失败！";
                            msg.resultBool = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msg.resultNum = "-990";
                msg.resultMsg = ex.Message;
                msg.resultBool = false;
            }
            return msg;
        }
        /// <summary>
        /// Turns a comma list into integers for an IN clause. Each part is trimmed of spaces and
        /// then of single quotes, and parsed as Int64, so "12, '7'" becomes "12,7". An empty part,
        /// such as one from a trailing comma, throws FormatException.
        /// </summary>
        private static string joinIdList(string ids)
        {
            var idList = new List<string>();
            foreach (var part in ids.Split(','))
            {
                idList.Add(Convert.ToInt64(part.Trim().Trim('\'')).ToString());
            }
            return string.Join(",", idList);
        }

        /// <summary>
        /// Converts any value to text and doubles single quotes for use within a quoted SQL
        /// literal; Convert.ToString(object) returns an empty string for null.
        /// </summary>
        private static string sqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 获取当前登陆账号类型
        /// </summary>
        /// <param name="sLoginName"></param>
        /// <returns></returns>
        private string getUserTypeByLoginName(string sLoginName)
        {
            // Maps a login name regardless of case: "superadmin" gives "2", "admin" gives "1", any
            // other name "0", and null or empty "-999".
            string resultType = string.Empty;
            if (string.IsNullOrEmpty(sLoginName))
            {
                resultType = "-999";//参数异常
            }
            else if (sLoginName.ToUpper() == "SUPERADMIN")
            {
                resultType = "2";
            }
            else if (sLoginName.ToUpper() == "ADMIN")
            {
                resultType = "1";
            }
            else
            {
                resultType = "0";
            }
            return resultType;
        }

        /// <summary>
        /// 保存个人皮肤信息
        /// </summary>
        /// <param name="msSty"></param>
        /// <returns></returns>
        public MsResult SaveSkinInfo(MsStyleSet msSty)
        {
            // Saves PSN_A1_100 in a single SQL batch. IF NOT EXISTS inserts a row holding only id,
            // PSN_A1_20, PSN_A1_30, PSN_A1_35, PSN_A1_100 and the system fields; otherwise it
            // updates PSN_A1_100 on the matching rows. The id is fetched before the branch is
            // known, so it goes unused when the row already exists.
            var msg = new MsResult();
            try
            {
                string id = DataUtils.GetMaxId("PSN_A1", "PSN_A1_10").ToString();
                var sysSql = SessionExt.GetSysFieldSQL("PSN_A1");
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" IF NOT EXISTS  ( ");
                // The existence test uses type 942004, while the insert and the update use str20
                // as the type. str30 must parse as Int64, and str20, str30, str35 and str100 must
                // be non-null for the Replace calls.
                sbSql.Append(@" SELECT * FROM PSN_A1 WHERE PSN_A1_30=").Append(Convert.ToInt64(msSty.str30));
                sbSql.Append(@" AND PSN_A1_35='").Append(sqlText(msSty.str35)).Append("'");
                sbSql.Append(@" AND PSN_A1_20='942004' )");
                sbSql.Append(@" BEGIN ");
                sbSql.Append(" INSERT INTO PSN_A1(PSN_A1_10, PSN_A1_20, PSN_A1_30,PSN_A1_35,");
                sbSql.Append(" PSN_A1_100,");
                sbSql.Append(sysSql[0]).Append(" )");
                sbSql.Append(" VALUES(");
                sbSql.Append("'").Append(id.ToString().Replace("'", "''")).Append("',");//PSN_A1_10
                sbSql.Append("'").Append(msSty.str20.Replace("'", "''")).Append("',");//PSN_A1_20
                sbSql.Append("'").Append(msSty.str30.Replace("'", "''")).Append("',");//PSN_A1_30
                sbSql.Append("'").Append(msSty.str35.Replace("'", "''")).Append("',");//PSN_A1_35
                sbSql.Append("'").Append(msSty.str100.Replace("'", "''")).Append("',");//PSN_A1_100
                sbSql.Append(sysSql[1]).Append(" ) ");
                sbSql.Append(" END");
                sbSql.Append(" ELSE ");
                sbSql.Append(" BEGIN");
                sbSql.Append(" UPDATE PSN_A1 SET ");
                sbSql.Append(" PSN_A1_100='" + msSty.str100.Replace("'", "''") + "' ");
                sbSql.Append("  where PSN_A1_20='" + sqlText(msSty.str20) + "' ");
                sbSql.Append(" AND PSN_A1_30=").Append(Convert.ToInt64(msSty.str30));
                sbSql.Append(" AND PSN_A1_35='").Append(sqlText(msSty.str35)).Append("' ");
                sbSql.Append(" END ");
                int result = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                // A positive count means one of the two branches changed a row.
                if (result > 0)
                {
                    msg.resultNum = "1";
                    msg.resultMsg = "换肤成功！";
                }
                else
                {
                    msg.resultNum = "-1";
                    msg.resultMsg = "换肤失败！";
                }

            }
            catch (Exception ex)
            {
                msg.resultNum = "-990";
                msg.resultMsg = ex.Message;
            }
            return msg;
        }

        /// <summary>
        /// 获取个人皮肤信息
        /// </summary>
        /// <returns></returns>
        public MsResult GetSkinInfo()
        {
            // Returns the session user's PSN_A1_100 of type 942004 in pstring. It falls back to
            // "MSN" when no row exists or the query throws; in the latter case the exception text
            // goes to resultMsg and resultNum is left unset.
            MsResult msResult = new MsResult();
            try
            {
                // The user is read from Common.MsLoginUser here, not from the "LogUserInfo"
                // session entry the other methods cast.
                LoginUser loginUser = Common.MsLoginUser;
                string sSql = "select psn_a1_100 from psn_a1 where psn_a1_30=" + loginUser.UserId + " and psn_a1_35=" + loginUser.UserType + " and psn_a1_20='942004'";
                object obj = DataAccessor.ExecuteScalar(sSql);
                if (null != obj)
                {
                    msResult.pstring = obj.ToString();
                }
                else
                {
                    msResult.pstring = "MSN";
                }
            }
            catch (Exception ex)
            {
                msResult.pstring = "MSN";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion


        #region 桌面布局

        /// <summary>
        /// Updates the PSN_C2 rows of layout record layoutRecId, one UPDATE per plate, concatenated
        /// into a single batch. PSN_C2_30 becomes '1', '2' or '3' according to whether the plate
        /// came from oneSelPlate, twoSelPlate or threeSelPlate, and PSN_C2_40 takes its orderNo.
        /// Returns two strings: the affected-row count and a success text, or "-1" and a failure
        /// text when anything throws, a null plate list included.
        /// </summary>
        public List<string> UpDateLayOut(MsLayOut msl)
        {
            List<string> lLst = new List<string>();
            StringBuilder sbSql = new StringBuilder();
            List<string> sSqlList = new List<string>();
            try
            {
                for (int i = 0; i < msl.oneSelPlate.Count; i++)
                {
                    sbSql.Append(" update PSN_C2 set PSN_C2_30='1',PSN_C2_40='" + sqlText(msl.oneSelPlate[i].orderNo) + "'");
                    sbSql.Append(" where PSN_C2_10='" + sqlText(msl.layoutRecId) + "'");
                    sbSql.Append(" and PSN_C2_20='" + sqlText(msl.oneSelPlate[i].plateId) + "'");
                }
                for (int i = 0; i < msl.twoSelPlate.Count; i++)
                {
                    sbSql.Append(" update PSN_C2 set PSN_C2_30='2',PSN_C2_40='" + sqlText(msl.twoSelPlate[i].orderNo) + "'");
                    sbSql.Append(" where PSN_C2_10='" + sqlText(msl.layoutRecId) + "'");
                    sbSql.Append(" and PSN_C2_20='" + sqlText(msl.twoSelPlate[i].plateId) + "'");
                }
                for (int i = 0; i < msl.threeSelPlate.Count; i++)
                {
                    sbSql.Append(" update PSN_C2 set PSN_C2_30='3',PSN_C2_40='" + sqlText(msl.threeSelPlate[i].orderNo) + "'");
                    sbSql.Append(" where PSN_C2_10='" + sqlText(msl.layoutRecId) + "'");
                    sbSql.Append(" and PSN_C2_20='" + sqlText(msl.threeSelPlate[i].plateId) + "'");
                }
                // The whole batch is stored as one string and run once, so the returned count is
                // whatever DataAccessor reports for the combined statements.
                sSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                int result = DataAccessor.ExecuteNonQuery(sSqlList[0]);
                lLst.Add(result.ToString());
                lLst.Add("修改成功");
            }
            catch
            {
                lLst.Add("-1");
                lLst.Add("修改失败");
            }
            return lLst;
        }
        #endregion

    }
}
