/*
 * Stores each user's quick-menu entries as PSN_A1 rows, plus a skin setting kept in the PSN_A1 row
 * with key 1 and home-page plate layouts in PSN_C2. Public methods check their input, using
 * IsIdList for numeric id lists and SqlText to double single quotes. They then build SQL text, run
 * it through DataAccessor, and report the outcome in an MsResult: "-999" for missing or invalid
 * parameters, "-990" with the exception message, and otherwise a success or failure code. Entries
 * belong to an owner given by PSN_A1_30 and PSN_A1_35, and within a group they are ordered by
 * PSN_A1_90. SaveQuickFolder, updateOrderNo and FolderMove keep that numbering, while GetStyleList
 * and DeleteFolder read the owner from Common.MsLoginUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.SysLogin
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// 主页操作类，供外部层调用
    /// </summary>
    public class HomePageASE : IHomePage
    {
        /// <summary>
        /// 保存快速菜单
        /// </summary>
        /// <param name="msStyle"></param>
        /// <returns></returns>
        public MsResult SaveQuickFolder(MsStyleSet msStyle)
        {
            // The result object is filled in by exactly one of the branches below and returned as
            // is.
            MsResult result = new MsResult();
            // A null argument is rejected before any field is read, so the private helpers can
            // assume msStyle is not null.
            if (null == msStyle)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // str10 holds the entry's key, so an empty str10 means a new entry to insert and any
            // other value is taken as the key of an existing row to update.
            if (string.IsNullOrEmpty(msStyle.str10))
            {
                result = saveQuickFolder(msStyle);
            }
            else
            {
                result = updateQuickFolder(msStyle);
            }
            return result;
        }
        /// <summary>
        /// 保存快速菜单
        /// </summary>
        /// <param name="msStyle"></param>
        /// <returns></returns>
        private MsResult saveQuickFolder(MsStyleSet msStyle)
        {
            MsResult msR = new MsResult();
            try
            {
                // The value from DataUtils.GetMaxId becomes both the new key PSN_A1_10 and the
                // order number PSN_A1_90, so a new row starts with the two equal.
                string maxNo = DataUtils.GetMaxId("PSN_A1", "PSN_A1_10").ToString();//菜单id               
                string iOrderNo = maxNo;//排序号  
                // fieldArr[0] adds extra column names to the column list and fieldArr[1] adds
                // their matching values to the VALUES list, so the two must stay in the same
                // order.
                string[] fieldArr = SessionExt.GetSysFieldSQL("PSN_A1");
                StringBuilder buildSql = new StringBuilder();
                // The column order here must match the VALUES order below, one value per column;
                // PSN_A1_90 takes iOrderNo rather than msStyle.str90.
                buildSql.Append(" INSERT INTO PSN_A1(PSN_A1_10, PSN_A1_20, PSN_A1_30,PSN_A1_35,");
                buildSql.Append(" PSN_A1_40, PSN_A1_50, PSN_A1_60, PSN_A1_70, PSN_A1_80, PSN_A1_90,");
                buildSql.Append(" PSN_A1_100, PSN_A1_110, PSN_A1_120, PSN_A1_130, PSN_A1_140,");
                buildSql.Append(" PSN_A1_150, PSN_A1_160, PSN_A1_170, PSN_A1_180, PSN_A1_190, PSN_A1_200, PSN_A1_210, ");
                buildSql.Append(" PSN_A1_220, PSN_A1_230, PSN_A1_240, PSN_A1_250, PSN_A1_260, PSN_A1_270,PSN_A1_280,");
                buildSql.Append(fieldArr[0]).Append(" )");
                buildSql.Append(" VALUES(");
                // Each value is wrapped in quotes with its single quotes doubled; a null field
                // makes Replace throw, and the catch below reports that as "-990".
                buildSql.Append("'").Append(maxNo.ToString().Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str20.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str30.Replace("'", "''")).Append("',");//菜单创建人                
                buildSql.Append("'").Append(msStyle.str35.Replace("'", "''")).Append("',");//创建者登录类型
                buildSql.Append("'").Append(msStyle.str40.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str50.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str60.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str70.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str80.Replace("'", "''")).Append("',");
                // On insert the caller's str90 is ignored and the generated order number is stored
                // instead.
                buildSql.Append("'").Append(iOrderNo).Append("',");//排序号
                buildSql.Append("'").Append(msStyle.str100.Replace("'", "''")).Append("',");                
                buildSql.Append("'").Append(msStyle.str110.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str120.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str130.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str140.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str150.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str160.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str170.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str180.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str190.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str200.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str210.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str220.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str230.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str240.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str250.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str260.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str270.Replace("'", "''")).Append("',");
                buildSql.Append("'").Append(msStyle.str280.Replace("'", "''")).Append("',");
                buildSql.Append(fieldArr[1]).Append(" ) ");
                // A positive count means the row was inserted.
                int rel = DataAccessor.ExecuteNonQuery(buildSql.ToString());
                if (rel > 0)
                {
                    msR.resultNum = "1";
                    msR.resultMsg = "收藏成功！";
                }
                else
                {
                    // Both branches set resultNum to "1", so only resultMsg tells a failed insert
                    // apart from a successful one.
                    msR.resultNum = "1";
                    msR.resultMsg = "收藏失败！";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null field or a database error, becomes "-990" with the
                // exception text.
                msR.resultNum = "-990";
                msR.resultMsg = ex.Message;
            }
            return msR;
        }
        /// <summary>
        /// 保存更新菜单
        /// </summary>
        /// <param name="msStyle"></param>
        /// <returns></returns>
        private MsResult updateQuickFolder(MsStyleSet msStyle)
        {
            MsResult msR = new MsResult();
            // str10 is placed unquoted into the WHERE clauses below, so it must match IsIdList, as
            // in "12".
            if (!IsIdList(msStyle.str10))
            {
                msR.resultNum = "-999";
                msR.resultMsg = "操作失败:缺少必要参数!";
                return msR;
            }
            try
            {
                // The stored order number is read first so the code can tell whether the caller is
                // moving the entry.
                string selectStr = "SELECT PSN_A1_90 FROM PSN_A1 WHERE PSN_A1_10=" + msStyle.str10;
                object obj = DataAccessor.ExecuteScalar(selectStr);
                if (null != obj)
                {
                    // The values are compared as strings, so "5" and "05" count as a change.
                    // Sibling rows are shifted before this row is rewritten, so the edited entry
                    // takes the slot str90 while the others move down.
                    if (!obj.ToString().Equals(msStyle.str90))
                    {
                        updateOrderNo(msStyle.str20, msStyle.str10, msStyle.str90);
                    }
                }
                // If the row does not exist, obj is null and no shifting happens; the update then
                // changes nothing and msR keeps its default fields.
                StringBuilder buildSql = new StringBuilder();
                // The key and the owner columns PSN_A1_30 and PSN_A1_35 are not in the SET list,
                // so an entry never changes owner here.
                buildSql.Append(" UPDATE PSN_A1 SET PSN_A1_20='" + SqlText(msStyle.str20) + "', ");
                buildSql.Append(" PSN_A1_40='" + SqlText(msStyle.str40) + "',PSN_A1_50='" + msStyle.str50.Replace("'", "''") + "',PSN_A1_60='" + SqlText(msStyle.str60) + "' ,");
                buildSql.Append(" PSN_A1_70='" + msStyle.str70.Replace("'", "''") + "',PSN_A1_80='" + msStyle.str80.Replace("'", "''") + "',");
                buildSql.Append(" PSN_A1_90='" + msStyle.str90.Replace("'", "''") + "',PSN_A1_100='" + msStyle.str100.Replace("'", "''") + "',");
                buildSql.Append(" PSN_A1_110='" + msStyle.str110.Replace("'", "''") + "',PSN_A1_120='" + msStyle.str120.Replace("'", "''") + "',");
                buildSql.Append(" PSN_A1_130='" + msStyle.str130.Replace("'", "''") + "',PSN_A1_140='" + msStyle.str140.Replace("'", "''") + "',");
                buildSql.Append(" PSN_A1_150='" + msStyle.str150.Replace("'", "''") + "',PSN_A1_160='" + SqlText(msStyle.str160) + "',");
                buildSql.Append(" PSN_A1_170='" + SqlText(msStyle.str170) + "',PSN_A1_180='" + SqlText(msStyle.str180) + "',");
                buildSql.Append(" PSN_A1_190='" + msStyle.str190.Replace("'", "''") + "',PSN_A1_200='" + msStyle.str200.Replace("'", "''") + "',");
                buildSql.Append(" PSN_A1_210='" + msStyle.str210.Replace("'", "''") + "',PSN_A1_220='" + msStyle.str220.Replace("'", "''") + "',");
                buildSql.Append(" PSN_A1_230='" + msStyle.str230.Replace("'", "''") + "',PSN_A1_240='" + msStyle.str240.Replace("'", "''") + "',");
                buildSql.Append(" PSN_A1_250='" + msStyle.str250.Replace("'", "''") + "',PSN_A1_260='" + msStyle.str260.Replace("'", "''") + "',");
                buildSql.Append(" PSN_A1_270='" + msStyle.str270.Replace("'", "''") + "',PSN_A1_280='" + msStyle.str280.Replace("'", "''") + "' ");
                buildSql.Append("  where PSN_A1_10=" + msStyle.str10);
                int result = DataAccessor.ExecuteNonQuery(buildSql.ToString());
                // A zero count sets nothing, so the caller gets MsResult's default values.
                if (result > 0)
                {
                    // On success resultNum carries the updated key rather than "1".
                    msR.resultNum = msStyle.str10;
                    msR.resultMsg = "修改成功！";
                }
            }
            catch (Exception ex)
            {
                msR.resultNum = "-990";
                msR.resultMsg = ex.Message;
            }
            return msR;
        }
        /// <summary>
        /// 修改现存菜单排序号
        /// </summary>
        /// <param name="type">菜单类型</param>
        /// <param name="folderId">菜单ID</param>
        /// <param name="orderNo">菜单排序号</param>
        private void updateOrderNo(string type, string folderId, string orderNo)
        {
            // Renumbers the other rows that share the entry's type (PSN_A1_20) and owner
            // (PSN_A1_30 and PSN_A1_35, both read by subquery from folderId) and sit at or after
            // orderNo. For example, with orderNo 3 and siblings at 3, 4 and 7, ascending order
            // gives them 4, 5 and 6.
            try
            {
                // Convert.ToInt32 throws FormatException on a non-numeric orderNo; the catch below
                // passes that on to updateQuickFolder, which reports it as "-990".
                string sql = "SELECT PSN_A1_10,PSN_A1_90 FROM PSN_A1 WHERE  PSN_A1_10<>" + folderId + " AND PSN_A1_20 = '" + SqlText(type) + "' AND PSN_A1_90>=" + Convert.ToInt32(orderNo)
                    + " AND PSN_A1_30=(SELECT PSN_A1_30 FROM PSN_A1 WHERE PSN_A1_10=" + folderId + ") AND PSN_A1_35=(SELECT PSN_A1_35 FROM PSN_A1 WHERE PSN_A1_10=" + folderId + ") ORDER BY PSN_A1_90 ASC";
                DataTable table = DataAccessor.ExecuteDataSet(sql).Tables[0];
                int iOrderNo = Convert.ToInt32(orderNo);
                List<string> sqlStrArr = new List<string>();
                if (null != table && table.Rows.Count > 0)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // Each sibling takes the next number after orderNo in the ascending order
                        // of its old position, so their relative order is kept.
                        iOrderNo = iOrderNo + 1;
                        string updateStr = "UPDATE PSN_A1 SET PSN_A1_90=" + iOrderNo + " WHERE PSN_A1_10=" + table.Rows[i]["PSN_A1_10"];
                        sqlStrArr.Add(updateStr);
                    }
                    // All renumbering statements go to DataAccessor together as one list.
                    DataAccessor.ExecuteNonQuery(sqlStrArr);
                }
                table = null;
                sqlStrArr = null;
            }
            catch (Exception ex)
            {
                // Errors go back to the caller, whose catch turns them into a "-990" result.
                throw ex;
            }
        }
        /// <summary>
        ///验证是否存在重复的菜单
        /// </summary>
        /// <param name="msStyle"></param>
        /// <returns></returns>
        public MsResult ValidateIsExitRepeatFolder(MsStyleSet msStyle)
        {
            // Reports whether the owner given by str30 and str35 already has an entry for menu
            // str40. When str10 is given, that row is left out of the count, so editing an entry
            // does not clash with itself.
            MsResult msR = new MsResult();
            if (null == msStyle || string.IsNullOrEmpty(msStyle.str40))
            {
                msR.resultNum = "-999";
                msR.resultMsg = "缺少要保存菜单的Id！";
                msR.resultBool = false;
                return msR;
            }
            // str40 and str30 are placed unquoted into the query, so they must be numeric; str10
            // is checked only when present.
            if (!IsIdList(msStyle.str40) || !IsIdList(msStyle.str30) || (!string.IsNullOrEmpty(msStyle.str10) && !IsIdList(msStyle.str10)))
            {
                msR.resultNum = "-999";
                msR.resultMsg = "操作失败:缺少必要参数!";
                msR.resultBool = false;
                return msR;
            }
            try
            {
                StringBuilder buffer = new StringBuilder();
                buffer.Append("select count(psn_a1_10) as scount from psn_a1 ");
                if (string.IsNullOrEmpty(msStyle.str10))
                {
                    buffer.Append(" where psn_a1_40=").Append(msStyle.str40);
                    buffer.Append(" and psn_a1_30=").Append(msStyle.str30);
                    buffer.Append(" and psn_a1_35='").Append(SqlText(msStyle.str35)).Append("' ");
                }
                else
                {
                    buffer.Append(" where psn_a1_40=").Append(msStyle.str40).Append(" and psn_a1_10<>").Append(msStyle.str10);
                    buffer.Append(" and psn_a1_30=").Append(msStyle.str30);
                    buffer.Append(" and psn_a1_35='").Append(SqlText(msStyle.str35)).Append("' ");
                }
                // If the scalar is null, msR keeps its default fields.
                object count = DataAccessor.ExecuteScalar(buffer.ToString());
                if (null != count)
                {
                    int sCount = Convert.ToInt32(count.ToString());
                    // For example, a count of 1 gives "-1" with resultBool false, and the message
                    // names the entry using str50.
                    if (sCount > 0)
                    {
                        msR.resultNum = "-1";
                        msR.resultMsg = "【" + msStyle.str50 + "】菜单已收藏！";
                        msR.resultBool = false;
                    }
                    else
                    {
                        msR.resultNum = "1";
                        msR.resultMsg = "可以收藏！";
                        msR.resultBool = true;
                    }
                }
            }
            catch (Exception ex)
            {
                msR.resultNum = "-990";
                msR.resultMsg = ex.Message;
                msR.resultBool = false;
            }
            return msR;
        }
        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public List<MsStyleSet> GetStyleList(MsQuery msquery)
        {
            // Builds the current user's quick-menu list. Entries come back in PSN_A1_90 order, and
            // each one's URL has its encoded parameter string appended.
            List<MsStyleSet> lstStyleSet = new List<MsStyleSet>();
            try
            {
                LoginUser user = Common.MsLoginUser;
                StringBuilder buildSql = new StringBuilder();
                // Starting from "1=1" lets the optional queryText be added with AND whether or not
                // it is empty; queryText goes in as raw SQL, so it must be a valid condition. A
                // null msquery throws and is rethrown.
                string sql = "1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    sql = sql + " AND " + msquery.queryText;
                }
                buildSql.Append(" SELECT PSN_A1_10, PSN_A1_20, PSN_A1_30,PSN_A1_35, PSN_A1_40, PSN_A1_50, PSN_A1_60, PSN_A1_70,");
                buildSql.Append(" PSN_A1_80, PSN_A1_90, PSN_A1_100, PSN_A1_110, PSN_A1_120, PSN_A1_130, PSN_A1_140,");
                buildSql.Append(" PSN_A1_150, PSN_A1_160, PSN_A1_170, PSN_A1_180, PSN_A1_190, PSN_A1_200, PSN_A1_210, ");
                buildSql.Append(" PSN_A1_220, PSN_A1_230, PSN_A1_240, PSN_A1_250, PSN_A1_260, PSN_A1_270, PSN_A1_280,");
                // The joins add display names: the creator's name from SYS_A1, the page URL from
                // ORG_D1 through PUR_B1, and the icon and both category names from BAS_A1 matched
                // on BAS_A1_30.
                buildSql.Append(" ORG_D1_30 AS PAGEURL,U.SYS_A1_40 AS userName,F1.BAS_A1_40 AS category1,");
                buildSql.Append(" F2.BAS_A1_40 AS category2,S.BAS_A1_40 AS imgSty FROM PSN_A1");
                buildSql.Append(" LEFT JOIN PUR_B1 M ON M.PUR_B1_10=PSN_A1_40 ");//菜单信息
                buildSql.Append(" LEFT JOIN ORG_D1 D ON D.ORG_D1_10=M.PUR_B1_150 ");//功能信息               
                buildSql.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=PSN_A1_30 ");//创建信息
                buildSql.Append(" LEFT JOIN BAS_A1 S ON S.BAS_A1_30=PSN_A1_60 ");//菜单图标
                buildSql.Append(" LEFT JOIN BAS_A1 F1 ON F1.BAS_A1_30=PSN_A1_260 ");//常用菜单类型
                buildSql.Append(" LEFT JOIN BAS_A1 F2 ON F2.BAS_A1_30=PSN_A1_270 ");//菜单卡片位置
                // Only rows owned by the logged-in user's id and type, with PSN_A1_20 equal to
                // '942003', are returned.
                buildSql.Append(" WHERE PSN_A1_30=").Append(user.UserId);
                buildSql.Append(" AND PSN_A1_35='").Append(user.UserType).Append("' ");
                buildSql.Append(" AND PSN_A1_20='942003' ");//大菜单类型
                buildSql.Append(" AND ").Append(sql);
                // A second SELECT is appended to the same command after only a space, so the batch
                // returns two result sets: Tables[0] holds the entries and Tables[1] holds every
                // PUR_B2 parameter row.
                buildSql.Append(" ORDER BY PSN_A1_90 ASC");//获得权限范围内的所有快捷菜单
                //菜单参数信息       
                buildSql.Append(" SELECT PUR_B2_20,PUR_B2_30,PUR_B2_40 FROM PUR_B2 ");
                DataSet ds = DataAccessor.ExecuteDataSet(buildSql.ToString());
                MsStyleSet msStyleSet = null;
                // With fewer than two tables, the method returns an empty list rather than
                // failing.
                if (null != ds && ds.Tables.Count > 1)
                {
                    DataTable dtSource = ds.Tables[0];
                    DataTable paraData = ds.Tables[1];
                    if (null != dtSource && dtSource.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow tr in dtSource.Rows)
                        {
                            msStyleSet = new MsStyleSet();
                            msStyleSet.str10 = tr["PSN_A1_10"].ToString();
                            msStyleSet.str20 = tr["PSN_A1_20"].ToString();
                            msStyleSet.str30 = tr["PSN_A1_30"].ToString();
                            msStyleSet.str30Name = tr["userName"].ToString();
                            msStyleSet.str35 = tr["PSN_A1_35"].ToString();
                            msStyleSet.str40 = tr["PSN_A1_40"].ToString();
                            msStyleSet.str50 = tr["PSN_A1_50"].ToString();
                            msStyleSet.str60 = tr["PSN_A1_60"].ToString();
                            msStyleSet.str60Name = tr["imgSty"].ToString();
                            msStyleSet.str70 = tr["PSN_A1_70"].ToString();
                            msStyleSet.str80 = tr["PSN_A1_80"].ToString();
                            msStyleSet.str90 = tr["PSN_A1_90"].ToString();
                            msStyleSet.str100 = tr["PSN_A1_100"].ToString();
                            msStyleSet.str110 = tr["PSN_A1_110"].ToString();
                            msStyleSet.str120 = tr["PSN_A1_120"].ToString();
                            msStyleSet.str130 = tr["PSN_A1_130"].ToString();
                            msStyleSet.str140 = tr["PSN_A1_140"].ToString();
                            msStyleSet.str150 = tr["PSN_A1_150"].ToString();
                            msStyleSet.str160 = tr["PSN_A1_160"].ToString();
                            msStyleSet.str170 = tr["PSN_A1_170"].ToString();
                            msStyleSet.str180 = tr["PSN_A1_180"].ToString();
                            msStyleSet.str190 = tr["PSN_A1_190"].ToString();
                            msStyleSet.str200 = tr["PSN_A1_200"].ToString();
                            msStyleSet.str210 = tr["PSN_A1_210"].ToString();
                            msStyleSet.str220 = tr["PSN_A1_220"].ToString();
                            msStyleSet.str230 = tr["PSN_A1_230"].ToString();
                            msStyleSet.str240 = tr["PSN_A1_240"].ToString();
                            msStyleSet.str250 = tr["PSN_A1_250"].ToString();
                            msStyleSet.str260 = tr["PSN_A1_260"].ToString();
                            msStyleSet.str260Name = tr["category1"].ToString();
                            msStyleSet.str270 = tr["PSN_A1_270"].ToString();
                            msStyleSet.str270Name = tr["category2"].ToString();
                            // str280 is not the stored PSN_A1_280 but the joined page URL plus the
                            // encoded parameter string built from the entry's PSN_A1_40.
                            string para = getMenuParaInfo(paraData, tr["PSN_A1_40"].ToString());
                            msStyleSet.str280 = tr["PAGEURL"].ToString() + para;
                            lstStyleSet.Add(msStyleSet);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are rethrown rather than turned into an MsResult, so callers of
                // GetStyleList must handle exceptions.
                throw ex;
            }
            return lstStyleSet;
        }
        /// <summary>
        /// 获取给定菜单的参数信息
        /// </summary>
        /// <param name="menuData"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        private string getMenuParaInfo(DataTable menuData, string menuId)
        {
            // Starts with "tabid=<menuId>" and adds "&name=value" for each PUR_B2 row whose
            // PUR_B2_20 equals menuId. For menuId 15 with one row (mode, edit) the text becomes
            // "tabid=15&mode=edit", which is then passed to Base64Lib.Encode and prefixed with
            // "?".
            string paraInfo = "tabid=" + menuId;
            if (null != menuData && menuData.Rows.Count > 0)
            {
                // menuId goes into a DataTable.Select filter expression inside quotes; rows come
                // back in table order, which fixes the order of the parameters.
                DataRow[] menuPara = menuData.Select("PUR_B2_20='" + menuId + "'");
                foreach (DataRow row in menuPara)
                {
                    paraInfo += "&" + row["PUR_B2_30"].ToString() + "=" + row["PUR_B2_40"].ToString();
                }
            }
            return "?" + Base64Lib.Encode(paraInfo);
        }
        /// <summary>
        /// 设置当前对象显示隐藏状态
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public MsResult SetVisibleStatus(string ids, string state)
        {
            // Sets PSN_A1_80 to the given state for every key in a comma-separated id list.
            MsResult msR = new MsResult();
            try
            {
                // ids is placed unquoted inside IN (...), so it must pass IsIdList; for example,
                // "3,7" gives IN (3,7).
                if (string.IsNullOrEmpty(ids) || string.IsNullOrEmpty(state) || !IsIdList(ids))
                {
                    msR.resultNum = "-999";
                    msR.resultMsg = "缺少要保存菜单的Id！";
                    msR.resultBool = false;
                    return msR;
                }
                // After the guard above this condition always holds.
                if (!string.IsNullOrEmpty(ids) && !string.IsNullOrEmpty(state))
                {
                    string updateStr = "UPDATE PSN_A1 SET PSN_A1_80='" + SqlText(state) + "' WHERE PSN_A1_10 IN (" + ids + ")";
                    int rel = DataAccessor.ExecuteNonQuery(updateStr);
                    // Changing any one row counts as success.
                    if (rel > 0)
                    {
                        msR.resultNum = "1";
                        msR.resultMsg = "操作成功！";
                        msR.resultBool = true;
                    }
                    else
                    {
                        msR.resultNum = "-1";
                        msR.resultMsg = "操作失败！";
                        msR.resultBool = false;
                    }
                }
            }
            catch (Exception ex)
            {
                msR.resultNum = "-990";
                msR.resultMsg = ex.Message;
                msR.resultBool = false;
            }
            return msR;
        }
        /// <summary>
        /// 删除当前模块
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public MsResult DeleteFolder(string ids)
        {
            // Deletes the listed entries, but only those owned by the logged-in user's id and
            // type. Listed keys owned by someone else are left alone, and if none match, the
            // result is "-1".
            MsResult msR = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(ids) || !IsIdList(ids))
                {
                    msR.resultNum = "-999";
                    msR.resultMsg = "缺少要保存菜单的Id！";
                    msR.resultBool = false;
                    return msR;
                }
                if (!string.IsNullOrEmpty(ids))
                {
                    LoginUser user = Common.MsLoginUser;
                    string sql = "DELETE FROM  PSN_A1  WHERE PSN_A1_10 IN (" + ids + ")"
                        + " AND PSN_A1_30=" + user.UserId + " AND PSN_A1_35='" + SqlText(user.UserType) + "'";
                    int rel = DataAccessor.ExecuteNonQuery(sql);
                    if (rel > 0)
                    {
                        msR.resultNum = "1";
                        msR.resultMsg = "删除成功！";
                        msR.resultBool = true;
                    }
                    else
                    {
                        msR.resultNum = "-1";
                        msR.resultMsg = "删除失败！";
                        msR.resultBool = false;
                    }
                }
            }
            catch (Exception ex)
            {
                msR.resultNum = "-990";
                msR.resultMsg = ex.Message;
                msR.resultBool = false;
            }
            return msR;
        }
        /// <summary>
        /// 菜单顺序上移下移
        /// </summary>
        /// <param name="msSty"></param>
        /// <returns></returns>
        public MsResult FolderMove(MsStyleSet msSty)
        {
            MsResult msR = new MsResult();
            try
            {
                // str10 is the entry's key, str90 its current order number and str130 the
                // direction: "0" moves up and any other value moves down. A null msSty throws here
                // and is reported as "-990".
                if (string.IsNullOrEmpty(msSty.str10) || string.IsNullOrEmpty(msSty.str90) || string.IsNullOrEmpty(msSty.str130) || !IsIdList(msSty.str10))
                {
                    msR.resultNum = "-999";
                    msR.resultMsg = "缺少要保存菜单的Id！";
                    msR.resultBool = false;
                    return msR;
                }
                // After the guard above this condition always holds.
                if (!(string.IsNullOrEmpty(msSty.str10) && string.IsNullOrEmpty(msSty.str90) && string.IsNullOrEmpty(msSty.str130)))
                {
                    List<string> updateArr = new List<string>();
                    string sql = string.Empty;
                    string aboveId = string.Empty;
                    string belowId = string.Empty;
                    // A non-numeric str90 makes Convert.ToInt32 throw FormatException, which is
                    // reported as "-990".
                    int oldOrderNo = !string.IsNullOrEmpty(msSty.str90) ? Convert.ToInt32(msSty.str90) : 0;
                    if (msSty.str130.Equals("0"))//上移
                    {
                        // The self-join finds a row in the same owner and type group whose order
                        // is one less. For example, if entry 8 at order 4 moves up and entry 5
                        // holds order 3, entry 5 gets 4 and entry 8 gets 3.
                        sql = "select a.psn_a1_10 from psn_a1 a inner join psn_a1 b on a.psn_a1_30=b.psn_a1_30 and a.psn_a1_35=b.psn_a1_35 and a.psn_a1_20=b.psn_a1_20 where b.psn_a1_10=" + msSty.str10 + " and a.psn_a1_90=" + (Convert.ToInt32(msSty.str90) - 1);
                        object obj = DataAccessor.ExecuteScalar(sql);
                        if (null != obj)
                        {
                            aboveId = obj.ToString();
                        }
                        // With no neighbour, because the entry is already first or the numbering
                        // has a gap, nothing is queued and msR keeps its default fields.
                        if (!string.IsNullOrEmpty(aboveId))
                        {
                            sql = "update psn_a1 set psn_a1_90=" + oldOrderNo + " where psn_a1_10=" + aboveId;
                            updateArr.Add(sql);
                            sql = "update psn_a1 set psn_a1_90=" + (oldOrderNo - 1) + " where psn_a1_10=" + msSty.str10;
                            updateArr.Add(sql);
                        }
                    }
                    else
                    {
                        // Mirrors the move-up case, looking for the neighbour whose order is one
                        // greater and swapping with it.
                        sql = "select a.psn_a1_10 from psn_a1 a inner join psn_a1 b on a.psn_a1_30=b.psn_a1_30 and a.psn_a1_35=b.psn_a1_35 and a.psn_a1_20=b.psn_a1_20 where b.psn_a1_10=" + msSty.str10 + " and a.psn_a1_90=" + (Convert.ToInt32(msSty.str90) + 1);
                        object obj = DataAccessor.ExecuteScalar(sql);
                        if (null != obj)
                        {
                            belowId = obj.ToString();
                        }
                        if (!string.IsNullOrEmpty(belowId))
                        {
                            sql = "update psn_a1 set psn_a1_90=" + oldOrderNo + " where psn_a1_10=" + belowId;
                            updateArr.Add(sql);
                            sql = "update psn_a1 set psn_a1_90=" + (oldOrderNo + 1) + " where psn_a1_10=" + msSty.str10;
                            updateArr.Add(sql);
                        }
                    }
                    // Both swap statements are sent together, and only when a neighbour was found.
                    if (updateArr.Count > 0)
                    {
                        int rel = DataAccessor.ExecuteNonQuery(updateArr);
                        if (rel > 0)
                        {
                            msR.resultNum = "1";
                            msR.resultMsg = "移动成功！";
                            msR.resultBool = true;
                        }
                        else
                        {
                            msR.resultNum = "-1";
                            msR.resultMsg = "移动失败！";
                            msR.resultBool = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msR.resultNum = "-990";
                msR.resultMsg = ex.Message;
                msR.resultBool = false;
            }
            return msR;
        }
        /// <summary>
        /// 获取用户类型
        /// </summary>
        /// <returns></returns>
        private string getUserTypeByLoginName(string sLoginName)
        {
            // Compares the login name in upper case, so "superadmin" gives "2" and "Admin" gives
            // "1". Any other non-empty name gives "0", and an empty or null name gives "-999".
            string userType = string.Empty;
            if (string.IsNullOrEmpty(sLoginName))
            {
                userType = "-999";
            }
            else if (sLoginName.ToUpper() == "SUPERADMIN")
            {
                userType = "2";
            }
            else if (sLoginName.ToUpper() == "ADMIN")
            {
                userType = "1";
            }
            else
            {
                userType = "0";
            }
            return userType;
        }
        /// <summary>
        /// 修改换肤主题
        /// </summary>
        /// <param name="msSty"></param>
        /// <returns></returns>
        public MsResult SaveSkinInfo(MsStyleSet msSty)
        {
            // Keeps the skin in the single PSN_A1 row with key 1, which has no owner filter. The
            // first save inserts that row with type str20 and skin str100; later saves update only
            // PSN_A1_100.
            MsResult msResult = new MsResult();
            try
            {
                String maxNo = DataUtils.GetMaxId("PSN_A1", "PSN_A1_10").ToString();
                string[] fieldArr = SessionExt.GetSysFieldSQL("PSN_A1");
                StringBuilder build = new StringBuilder();
                build.Append(" SELECT PSN_A1_10 FROM PSN_A1 WHERE PSN_A1_10=1");
                object obj = DataAccessor.ExecuteScalar(build.ToString());
                build.Clear();
                int id = 0;
                if (null != obj)
                {
                    // A missing row or an empty value leaves id at 0, which selects the insert
                    // branch.
                    id = string.IsNullOrEmpty(obj.ToString()) ? 0 : Convert.ToInt32(obj.ToString());
                }
                if (id == 0)
                {
                    build.Append(" INSERT INTO PSN_A1(PSN_A1_10, PSN_A1_20,PSN_A1_100)");
                    build.Append(" VALUES(");
                    // The key is written as the literal 1 so that later reads by GetSkinInfo and
                    // updates here find the same row.
                    build.Append("").Append("1").Append(",");
                    build.Append("'").Append(msSty.str20.Replace("'", "''")).Append("',");
                    build.Append("'").Append(msSty.str100.Replace("'", "''")).Append("')");
                }
                else
                {
                    build.Append(" UPDATE PSN_A1 SET ");
                    build.Append(" PSN_A1_100='" + msSty.str100.Replace("'", "''") + "' ");
                    build.Append("  where PSN_A1_10=1 ");
                }
                int rel = DataAccessor.ExecuteNonQuery(build.ToString());
                build = null;
                // A positive count means the row was inserted or updated.
                if (rel > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "换肤成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "换肤失败！";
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
        /// 获取换肤主题
        /// </summary>
        /// <returns></returns>
        public MsResult GetSkinInfo()
        {
            // Returns the skin code in pstring, taken from PSN_A1_100 of row 1. It falls back to
            // "MP10" when the query returns null or throws, and resultNum is never set.
            MsResult msResult = new MsResult();
            try
            {
                LoginUser user = Common.MsLoginUser;
                string sql = "select psn_a1_100 from psn_a1 where psn_a1_10=1";
                object iSel = DataAccessor.ExecuteScalar(sql);
                if (null != iSel)
                {
                    msResult.pstring = iSel.ToString();
                }
                else
                {
                    msResult.pstring = "MP10";
                }
            }
            catch (Exception ex)
            {
                msResult.pstring = "MP10";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 更新布局信息
        /// </summary>
        public List<string> UpDateLayOut(MsLayOut msl)
        {
            // Builds one UPDATE per plate from the three lists, each keyed by layoutRecId and
            // plateId. PSN_C2_30 gets the list's column number ("1", "2" or "3") and PSN_C2_40
            // gets the plate's orderNo. All statements are joined into one command string, which
            // is run once.
            List<string> msgList = new List<string>();
            StringBuilder updateQuery = new StringBuilder();
            List<string> querySql = new List<string>();
            try
            {
                for (int i = 0; i < msl.oneSelPlate.Count; i++)
                {
                    // The statements are separated only by a leading space, so running them
                    // depends on the database accepting several statements in one command.
                    updateQuery.Append(" update PSN_C2 set PSN_C2_30='1',PSN_C2_40='");
                    updateQuery.Append(SqlText(msl.oneSelPlate[i].orderNo)).Append("'");
                    updateQuery.Append(" where PSN_C2_10='").Append(SqlText(msl.layoutRecId)).Append("'");
                    updateQuery.Append(" and PSN_C2_20='").Append(SqlText(msl.oneSelPlate[i].plateId)).Append("'");
                }
                for (int i = 0; i < msl.twoSelPlate.Count; i++)
                {
                    updateQuery.Append(" update PSN_C2 set PSN_C2_30='2',PSN_C2_40='");
                    updateQuery.Append(SqlText(msl.twoSelPlate[i].orderNo)).Append("'");
                    updateQuery.Append(" where PSN_C2_10='").Append(SqlText(msl.layoutRecId)).Append("'");
                    updateQuery.Append(" and PSN_C2_20='").Append(SqlText(msl.twoSelPlate[i].plateId)).Append("'");
                }
                for (int i = 0; i < msl.threeSelPlate.Count; i++)
                {
                    updateQuery.Append(" update PSN_C2 set PSN_C2_30='3',PSN_C2_40='");
                    updateQuery.Append(SqlText(msl.threeSelPlate[i].orderNo)).Append("'");
                    updateQuery.Append(" where PSN_C2_10='").Append(SqlText(msl.layoutRecId)).Append("'");
                    updateQuery.Append(" and PSN_C2_20='").Append(SqlText(msl.threeSelPlate[i].plateId)).Append("'");
                }
                // querySql only ever holds this one combined string, and querySql[0] is what runs.
                querySql.Add(updateQuery.ToString());
                updateQuery.Remove(0, updateQuery.ToString().Length);
                int resultInt = DataAccessor.ExecuteNonQuery(querySql[0].ToString());
                // The returned list always has two items: the row count, or "-1" on any exception,
                // followed by a message. A null plate list also ends up in the "-1" case.
                msgList.Add(resultInt.ToString());
                msgList.Add("修改成功");
            }
            catch
            {
                msgList.Add("-1");
                msgList.Add("修改失败");
            }
            return msgList;
        }
        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Returns an empty string for null and otherwise the value's text with single quotes
            // doubled, so O'Neil becomes O''Neil; callers place the result inside '...' literals.
            return null == value ? string.Empty : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// 判断是否为以逗号分隔的数字Id
        /// </summary>
        private static bool IsIdList(string ids)
        {
            // Accepts comma-separated integers with optional minus signs and spaces, such as "1,
            // 2,-3". It rejects "", "1,,2" and "1;2".
            return !string.IsNullOrEmpty(ids) && Regex.IsMatch(ids, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$");
        }
    }
}
