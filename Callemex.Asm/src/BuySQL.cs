/*
 * Reads and writes three tables: purchase plan headers in BUY_B1, their detail lines in BUY_B2,
 * and supplier quotes in BUY_B3, each quote tied to a detail line. It builds SQL text and runs it
 * through DataAccessor. Readers map rows into MsBuy, MsBuyDetail or MsQueryPrice, whose strNN
 * fields mirror the column suffixes, and writers rebuild INSERT or UPDATE text from the same
 * fields. Every Save method looks at str10: empty means insert with a key from DataUtils.GetMaxId,
 * anything else means update by that key. Writers report through MsResult: "-999" for missing
 * input, "-1" when nothing changed, "-990" with the exception message, and the key or "1" on
 * success.
 */
using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace Callemex.Asm
{
    /// <summary>
    /// Implements IBuy with no fields of its own, so each call works only on its own locals. The
    /// shared inputs are the session's LogUserInfo entry and the two private helpers. SqlText
    /// doubles quotes for values placed inside quoted literals. SqlNumberList checks values written
    /// unquoted into numeric comparisons or IN lists.
    /// </summary>
    public class BuySQL : IBuy
    {
        #region 采购计划

        /// <summary>
        /// 查询采购信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsBuy GetBuyInfo(MsQuery msQuery)
        {
            SysRightInterface sysUI = new SysRightInterface();
            // Starting with the always-true ' 1=1 ' lets the optional caller filter be attached
            // with a plain ' AND ', whether or not one was given. A null msQuery or empty
            // queryText leaves a WHERE clause that matches every plan.
            string sqlwhere = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                String query = msQuery.queryText;
                // Callers write $$buyId$$ in queryText where a column name goes; it is swapped for
                // BUY_B1_10, and the rest of the text is used as written. queryText must therefore
                // already be a complete SQL condition: '$$buyId$$=12' becomes ' 1=1  AND
                // BUY_B1_10=12'.
                query = query.Replace("$$buyId$$", "BUY_B1_10");
                sqlwhere += " AND " + query;
            }
            LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            // The five LEFT JOINs add display names beside the codes: the department name for
            // BUY_B1_30, the user name for BUY_B1_40, and BAS_A1_40 texts for the codes in
            // BUY_B1_70, BUY_B1_75 and BUY_B1_80. Because they are left joins, a code with no
            // match still returns the plan row with a null alias, and DBNull.ToString later turns
            // that into an empty string.
            string sql = " SELECT BUY_B1_10, BUY_B1_20, BUY_B1_30, BUY_B1_40, BUY_B1_50, BUY_B1_60,"
                                        + " BUY_B1_70,BUY_B1_75, BUY_B1_80, BUY_B1_90, BUY_B1_100, BUY_B1_110, BUY_B1_120,"
                                        + " BUY_B1_130, BUY_B1_140, BUY_B1_150, BUY_B1_160, BUY_B1_170, BUY_B1_180,"
                                        + " BUY_B1_190, BUY_B1_200, BUY_B1_210, BUY_B1_220, BUY_B1_230, BUY_B1_240, BUY_B1_250, "
                                        + " BUY_B1_260, BUY_B1_270, BUY_B1_280, BUY_B1_290, BUY_B1_300, BUY_B1_310, BUY_B1_320,"
                                        + " BUY_B1_330, BUY_B1_340, BUY_B1_350, BUY_B1_360, BUY_B1_370, BUY_B1_380, BUY_B1_390,"
                                        + "D.SYS_A2_20 AS plydeptName, U.SYS_A1_40 AS plyuserName,A.BAS_A1_40 AS playType,"
                                        + "B.BAS_A1_40 AS buyType,C.BAS_A1_40 AS stateName "
                                        + " from BUY_B1 "
                                        + " LEFT JOIN SYS_A2 D ON D.SYS_A2_10=BUY_B1_30"
                                        + " LEFT JOIN SYS_A1 U ON U.SYS_A1_10=BUY_B1_40"
                                        + " LEFT JOIN BAS_A1 A ON A.BAS_A1_30=BUY_B1_70"
                                        + " LEFT JOIN BAS_A1 B ON B.BAS_A1_30=BUY_B1_75"
                                        + " LEFT JOIN BAS_A1 C ON C.BAS_A1_30=BUY_B1_80 "
                                        + " WHERE " + sqlwhere;

            // Stays null unless a row is read. Callers therefore get null both when nothing
            // matches and when the empty catch below swallows a failure.
            MsBuy msBuy = null;
            try
            {
                using (IDataReader dr = DataAccessor.ExecuteReader(sql))
                {
                    // Only the first row is mapped. If the filter matches several plans the rest
                    // are ignored, and with no ORDER BY the database decides which one comes
                    // first.
                    if (dr.Read())
                    {
                        msBuy = new MsBuy();
                        msBuy.str10 = dr["BUY_B1_10"].ToString();
                        msBuy.str20 = dr["BUY_B1_20"].ToString();
                        msBuy.str30 = dr["BUY_B1_30"].ToString();
                        // The *Name fields come from the join aliases, not from BUY_B1 columns,
                        // and each sits beside the code it describes.
                        msBuy.str30Name = dr["plydeptName"].ToString();
                        msBuy.str40 = dr["BUY_B1_40"].ToString();
                        msBuy.str40Name = dr["plyuserName"].ToString();
                        msBuy.str50 = dr["BUY_B1_50"].ToString();
                        msBuy.str60 = dr["BUY_B1_60"].ToString();
                        msBuy.str70 = dr["BUY_B1_70"].ToString();
                        msBuy.str70Name = dr["playType"].ToString();
                        msBuy.str75 = dr["BUY_B1_75"].ToString();
                        msBuy.str75Name = dr["buyType"].ToString();
                        msBuy.str80 = dr["BUY_B1_80"].ToString();
                        msBuy.str80Name = dr["stateName"].ToString();
                        msBuy.str90 = dr["BUY_B1_90"].ToString();
                        msBuy.str100 = dr["BUY_B1_100"].ToString();
                        msBuy.str110 = dr["BUY_B1_110"].ToString();
                        msBuy.str120 = dr["BUY_B1_120"].ToString();
                        msBuy.str130 = dr["BUY_B1_130"].ToString();
                        msBuy.str140 = dr["BUY_B1_140"].ToString();
                        msBuy.str150 = dr["BUY_B1_150"].ToString();
                        msBuy.str160 = dr["BUY_B1_160"].ToString();
                        msBuy.str170 = dr["BUY_B1_170"].ToString();
                        msBuy.str180 = dr["BUY_B1_180"].ToString();
                        msBuy.str190 = dr["BUY_B1_190"].ToString();
                        msBuy.str200 = dr["BUY_B1_200"].ToString();
                        msBuy.str210 = dr["BUY_B1_210"].ToString();
                        msBuy.str220 = dr["BUY_B1_220"].ToString();
                        msBuy.str230 = dr["BUY_B1_230"].ToString();
                        msBuy.str240 = dr["BUY_B1_240"].ToString();
                        msBuy.str250 = dr["BUY_B1_250"].ToString();
                        msBuy.str260 = dr["BUY_B1_260"].ToString();
                        msBuy.str270 = dr["BUY_B1_270"].ToString();
                        msBuy.str280 = dr["BUY_B1_280"].ToString();
                        msBuy.str290 = dr["BUY_B1_290"].ToString();
                        msBuy.str300 = dr["BUY_B1_300"].ToString();
                        msBuy.str310 = dr["BUY_B1_310"].ToString();
                        msBuy.str320 = dr["BUY_B1_320"].ToString();
                        msBuy.str330 = dr["BUY_B1_330"].ToString();
                        msBuy.str340 = dr["BUY_B1_340"].ToString();
                        msBuy.str350 = dr["BUY_B1_350"].ToString();
                        msBuy.str360 = dr["BUY_B1_360"].ToString();
                        msBuy.str370 = dr["BUY_B1_370"].ToString();
                        msBuy.str380 = dr["BUY_B1_380"].ToString();
                        msBuy.str390 = dr["BUY_B1_390"].ToString();
                    }
                }
            }
            catch
            {
            }

            return msBuy;
        }


        /// <summary>
        /// 更新采购计划状态
        /// </summary>
        /// <param name="buyId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateBuyStatus(string buyId, string status)
        {
            MsResult msResult = new MsResult();
            try
            {
                // Both values are required. A null or empty buyId or status returns -999 before
                // any SQL is built.
                if (string.IsNullOrEmpty(buyId) || string.IsNullOrEmpty(status))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                StringBuilder sqlBuilder = new StringBuilder();

                // Only BUY_B1_80 changes. Both values go through SqlText, so a single quote inside
                // either becomes two and the value stays inside its quoted literal; for example
                // it's becomes 'it''s'.
                sqlBuilder.Append("UPDATE BUY_B1 SET BUY_B1_80 = '" + SqlText(status) + "' WHERE BUY_B1_10='" + SqlText(buyId) + "'");
                int result = DataAccessor.ExecuteNonQuery(sqlBuilder.ToString());
                // Success means at least one row had the given key. An unknown buyId updates
                // nothing and returns -1. On success resultNum echoes the buyId, not a row count.
                if (result > 0)
                {
                    msResult.resultNum = buyId;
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
        /// 更新采购计划审核流程
        /// </summary>
        /// <param name="buyId"></param>
        /// <param name="workflowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string buyId, string workflowId)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(buyId) || string.IsNullOrEmpty(workflowId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                StringBuilder sqlBuilder = new StringBuilder();

                // Writes the workflow reference into BUY_B1_60. GetBuyInfoList filters this column
                // with 'BUY_B1_60 in (...)' and reads it back to look up flow nodes. The plan
                // status in BUY_B1_80 is left untouched.
                sqlBuilder.Append("UPDATE BUY_B1 SET BUY_B1_60 = '" + SqlText(workflowId) + "' WHERE BUY_B1_10='" + SqlText(buyId) + "'");
                int result = DataAccessor.ExecuteNonQuery(sqlBuilder.ToString());
                if (result > 0)
                {
                    msResult.resultNum = buyId;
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
        /// 保存采购信息
        /// </summary>
        /// <param name="msBuy"></param>
        /// <returns></returns>
        public MsResult SaveBuyInfo(MsBuy msBuy)
        {
            MsResult msResult = new MsResult();
            // A null plan is rejected here with -999 before dispatch, so the private writers below
            // never see null from this path.
            if (null == msBuy)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            string assetId = msBuy.str10;
            // str10 carries the BUY_B1_10 key. Empty or null goes to AddNewBuyInfo, which assigns
            // a new key; any other value goes to UpdateBuyInfo, which rewrites the row with that
            // key. On success resultNum is the new or existing key, so callers can use it to
            // reload the plan.
            if (string.IsNullOrEmpty(assetId))
            {
                //ID编号为空，说明是新数据
                msResult = AddNewBuyInfo(msBuy);

            }
            else
            {
                //否则就是更新数据
                msResult = UpdateBuyInfo(msBuy);
            }

            return msResult;
        }

        /// <summary>
        /// 添加新的采购信息
        /// </summary>
        /// <param name="msBuy"></param>
        /// <returns></returns>
        private MsResult AddNewBuyInfo(MsBuy msBuy)
        {
            // The session entry is read before the try. With no logged-in user the cast yields
            // null, and the first use of userInfo.UserId below throws inside the try; that is
            // reported as -990 and nothing is inserted.
            LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult msResult = new MsResult();
            try
            {
                if (null == msBuy)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                List<string> sqlList = new List<string>();
                StringBuilder sqlBuilder = new StringBuilder();
                int newMaxId = 0;
                // GetSysFieldSQL returns two fragments for the table. Element 0 is appended after
                // the fixed column list and element 1 after the fixed values, so both halves must
                // name the same extra columns in the same order.
                string[] strSql = SessionExt.GetSysFieldSQL("BUY_B1");
                CommonCodeInterface codeInterface = new CommonCodeInterface();
                string buyCode = string.Empty;
                // The plan code comes from CommonCodeInterface: CreateCode builds an XElement for
                // the code rule '052106', and ParseCode turns it into the text stored in
                // BUY_B1_20. This code is separate from the numeric key in BUY_B1_10.
                XElement Elm = codeInterface.CreateCode("052106");
                buyCode = codeInterface.ParseCode(Elm);

                string curTime = DateLib.GetSysCurDateTime();

                // The column list is written in the same order as the VALUES below, one value per
                // column, so adding or removing a column means changing both places. The fixed
                // list ends with a comma so that the strSql[0] fragment continues it.
                sqlBuilder.Append(" INSERT INTO BUY_B1 (BUY_B1_10,BUY_B1_20,BUY_B1_30,BUY_B1_40,BUY_B1_50,BUY_B1_60,");
                sqlBuilder.Append(" BUY_B1_70,BUY_B1_75, BUY_B1_80, BUY_B1_90, BUY_B1_100, BUY_B1_110, BUY_B1_120,");
                sqlBuilder.Append(" BUY_B1_130, BUY_B1_140, BUY_B1_150, BUY_B1_160, BUY_B1_170, BUY_B1_180,");
                sqlBuilder.Append(" BUY_B1_190, BUY_B1_200, BUY_B1_210, BUY_B1_220, BUY_B1_230, BUY_B1_240, BUY_B1_250, ");
                sqlBuilder.Append(" BUY_B1_260, BUY_B1_270, BUY_B1_280, BUY_B1_290, BUY_B1_300, BUY_B1_310, BUY_B1_320,");
                sqlBuilder.Append(" BUY_B1_330, BUY_B1_340, BUY_B1_350, BUY_B1_360, BUY_B1_370, BUY_B1_380, BUY_B1_390,");
                sqlBuilder.Append(strSql[0]);
                sqlBuilder.Append(" )");
                sqlBuilder.Append(" VALUES (  ");

                //流水号生成
                newMaxId = DataUtils.GetMaxId("BUY_B1", "BUY_B1_10");
                // The key comes from DataUtils.GetMaxId for BUY_B1_10 and is fetched right before
                // the values are written. It is quoted like the other values and returned in
                // resultNum on success.
                sqlBuilder.Append("'").Append(newMaxId.ToString()).Append("',");

                sqlBuilder.Append("'").Append(buyCode).Append("',");
                // User fields are embedded by doubling single quotes. Each strNN used this way
                // must be non-null: Replace on a null field throws a NullReferenceException, and
                // the catch reports it as -990.
                sqlBuilder.Append("'").Append(msBuy.str30.Replace("'", "''")).Append("',");//采购计划提出部门
                sqlBuilder.Append("'").Append(msBuy.str40.Replace("'", "''")).Append("',");//采购计划提出人

                sqlBuilder.Append("'").Append(msBuy.str50.Replace("'", "''")).Append("',");//提出时间
                // A new plan always starts with '-1' in the workflow column and '122001' in the
                // status column, whatever msBuy.str60 and str80 hold. GetBuyInfoList treats '-1'
                // in BUY_B1_60 as no flow to look up. UpdateAuditStatus, UpdateBuyStatus and the
                // SetBuy* methods change these two columns later.
                sqlBuilder.Append("'").Append("-1").Append("',");//审核流程
                sqlBuilder.Append("'").Append(msBuy.str70.Replace("'", "''")).Append("',");//采购类别
                sqlBuilder.Append("'").Append(msBuy.str75.Replace("'", "''")).Append("',");//采购类型
                sqlBuilder.Append("'").Append("122001").Append("',");//采购状态
                sqlBuilder.Append("'").Append(msBuy.str90.Replace("'", "''")).Append("',");//采购总预算
                sqlBuilder.Append("'").Append(msBuy.str100.Replace("'", "''")).Append("',");//预算码
                // BUY_B1_110 and BUY_B1_120 get the session user's id and the current server time,
                // so msBuy.str110 and str120 are not used on insert.
                sqlBuilder.Append("'").Append(userInfo.UserId).Append("',");//录入人
                sqlBuilder.Append("'").Append(curTime).Append("',");//录入时间
                sqlBuilder.Append("'").Append(msBuy.str130.Replace("'", "''")).Append("',");//采购目的
                sqlBuilder.Append("'").Append(msBuy.str140.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str150.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str160.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str170.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str180.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str190.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str200.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str210.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str220.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str230.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str240.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str250.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str260.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str270.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str280.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str290.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str300.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str310.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str320.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str330.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str340.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str350.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str360.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str370.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuy.str380.Replace("'", "''")).Append("',");
                // The last fixed value also ends with a comma because strSql[1] follows. That
                // fragment supplies the remaining values, and the closing parenthesis is added
                // after it.
                sqlBuilder.Append("'").Append(msBuy.str390.Replace("'", "''")).Append("',");

                sqlBuilder.Append(strSql[1]).Append(")");
                sqlList.Add(sqlBuilder.ToString());
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);
                // The statement goes through the list overload of ExecuteNonQuery, and any
                // positive return counts as saved.
                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultNum = newMaxId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
                msBuy = null;
                sqlBuilder = null;
                sqlList = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 更新采购信息
        /// </summary>
        /// <param name="msBuy"></param>
        /// <returns></returns>
        private MsResult UpdateBuyInfo(MsBuy msBuy)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (null == msBuy)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                StringBuilder sqlBuilder = new StringBuilder();
                List<string> sqlList = new List<string>();
                LoginUser userinfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string userId = userinfo.UserId;

                // The SET list covers BUY_B1_30 through BUY_B1_390 except BUY_B1_60 and BUY_B1_80,
                // and never touches BUY_B1_10 or BUY_B1_20. Saving a plan therefore keeps its key,
                // its generated code, its workflow reference and its status; those change only
                // through AddNewBuyInfo, UpdateAuditStatus, UpdateBuyStatus and the SetBuy*
                // methods. Unlike the insert, BUY_B1_110 and BUY_B1_120 are taken from msBuy here.
                sqlBuilder.Append(" UPDATE BUY_B1 SET ");
                sqlBuilder.Append(" BUY_B1_30='").Append(msBuy.str30.Replace("'", "''")).Append("',");//提出部门
                sqlBuilder.Append(" BUY_B1_40='").Append(msBuy.str40.Replace("'", "''")).Append("',");//提出人
                sqlBuilder.Append(" BUY_B1_50='").Append(msBuy.str50.Replace("'", "''")).Append("',");
                sqlBuilder.Append(" BUY_B1_70='").Append(msBuy.str70.Replace("'", "''")).Append("',");
                sqlBuilder.Append(" BUY_B1_75='").Append(msBuy.str75.Replace("'", "''")).Append("',");
                sqlBuilder.Append(" BUY_B1_90='").Append(msBuy.str90.Replace("'", "''")).Append("',");
                sqlBuilder.Append(" BUY_B1_100='").Append(msBuy.str100.Replace("'", "''")).Append("',");
                sqlBuilder.Append(" BUY_B1_110='").Append(msBuy.str110.Replace("'", "''")).Append("',");
                sqlBuilder.Append(" BUY_B1_120='").Append(msBuy.str120.Replace("'", "''")).Append("',");

                sqlBuilder.Append(" BUY_B1_130='").Append(msBuy.str130.Replace("'", "''")).Append("',"); ;
                sqlBuilder.Append(" BUY_B1_140='").Append(msBuy.str140.Replace("'", "''")).Append("',"); ;
                sqlBuilder.Append(" BUY_B1_150='").Append(msBuy.str150.Replace("'", "''")).Append("',");
                sqlBuilder.Append(" BUY_B1_160='").Append(msBuy.str160.Replace("'", "''")).Append("',");
                sqlBuilder.Append(" BUY_B1_170='").Append(msBuy.str170.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_180='").Append(msBuy.str180.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_190='").Append(msBuy.str190.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_200='").Append(msBuy.str200.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_210='").Append(msBuy.str210.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_220='").Append(msBuy.str220.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_230='").Append(msBuy.str230.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_240='").Append(msBuy.str240.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_250='").Append(msBuy.str250.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_260='").Append(msBuy.str260.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_270='").Append(msBuy.str270.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_280='").Append(msBuy.str280.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_290='").Append(msBuy.str290.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_300='").Append(msBuy.str300.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_310='").Append(msBuy.str310.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_320='").Append(msBuy.str320.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_330='").Append(msBuy.str330.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_340='").Append(msBuy.str340.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_350='").Append(msBuy.str350.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_360='").Append(msBuy.str360.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_370='").Append(msBuy.str370.Replace("'", "''")).Append("', ");
                sqlBuilder.Append(" BUY_B1_380='").Append(msBuy.str380.Replace("'", "''")).Append("', ");
                // The final assignment has no trailing comma because the WHERE clause follows
                // directly.
                sqlBuilder.Append(" BUY_B1_390='").Append(msBuy.str390.Replace("'", "''")).Append("' ");
                // The key is written unquoted after SqlNumberList. A value such as '25' passes
                // through unchanged. '25x' becomes NULL, so the UPDATE matches no row and the
                // method returns -1.
                sqlBuilder.Append(" WHERE BUY_B1_10=").Append(SqlNumberList(msBuy.str10));
                sqlList.Add(sqlBuilder.ToString());

                sqlBuilder = null;

                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultNum = msBuy.str10;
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
        #endregion

        #region 辅助方法
        /// <summary>
        /// 采购计划信息列表（包括详细信息）
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsBuy> GetBuyInfoList(MsQuery msQuery, bool isMustFlow, string flowType)
        {
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            SysRightInterface sysUI = new SysRightInterface();
            WorkFlowInterface workFlowInterface = new WorkFlowInterface();
            String flow = flowType;
            // isflow comes from WorkFlowInterface.WorkFlowTypeValue for the given flow type. Only
            // the value '2' switches on both the workflow filter below and the per-row flow lookup
            // in the read loop.
            string isflow = workFlowInterface.WorkFlowTypeValue(flow).pstring;
            LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // afterQuery is the data-right condition that SysMenuDataRight builds for this user
            // and menu. msQuery is dereferenced here outside any try, so a null msQuery throws to
            // the caller.
            string afterQuery = sysUI.SysMenuDataRight(userInfo, msQuery.menuId, "1");

            // Unlike GetBuyInfo there is no ' 1=1 ' prefix. queryText is placed directly after
            // 'where', so it must be a full condition by itself, with $$buyCode$$ standing for
            // BUY_B1_20.
            string sqlwhere = msQuery.queryText;
            if (!string.IsNullOrEmpty(sqlwhere))
            {
                sqlwhere = sqlwhere.Replace("$$buyCode$$", "BUY_B1_20");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT BUY_B1_10, BUY_B1_20, BUY_B1_30, BUY_B1_40, BUY_B1_50, BUY_B1_60,");
            sb.Append(" BUY_B1_70,BUY_B1_75, BUY_B1_80, BUY_B1_90, BUY_B1_100, BUY_B1_110, BUY_B1_120,");
            sb.Append(" BUY_B1_130, BUY_B1_140, BUY_B1_150, BUY_B1_160, BUY_B1_170, BUY_B1_180,");
            sb.Append(" BUY_B1_190, BUY_B1_200, BUY_B1_210, BUY_B1_220, BUY_B1_230, BUY_B1_240, BUY_B1_250, ");
            sb.Append(" BUY_B1_260, BUY_B1_270, BUY_B1_280, BUY_B1_290, BUY_B1_300, BUY_B1_310, BUY_B1_320,");
            sb.Append(" BUY_B1_330, BUY_B1_340, BUY_B1_350, BUY_B1_360, BUY_B1_370, BUY_B1_380, BUY_B1_390,");

            //详细
            sb.Append(" (select count(buy_b2_10) from buy_b2 where buy_b2_20=buy_b1_10 ) as detailCount,");
            // Two correlated subqueries count, for each plan, its detail lines in buy_b2 and the
            // supplier quotes in buy_b3 attached to those lines. The counts land in baseMeno1 and
            // baseMeno2, and a plan with no details gets 0 for both.
            sb.Append(" (select count(buy_b3_10) from buy_b3 left join buy_b2 on buy_b3_20=buy_b2_10 where buy_b2_20=buy_b1_10 ) as providerCount ");

            sb.Append(" FROM BUY_B1 where ");

            List<MsWorkFlow> prvTacheIdList = new List<MsWorkFlow>();

            // With workflow on, prvTacheIdList holds the flow entries the user may audit in
            // msQuery.checkState. GetAuditFlowId reduces them to a list that is placed inside IN
            // (...). The same list is kept for ShowMsWorkFlowById in the read loop.
            if (isflow.Equals("2"))
            {
                string auditFLow = String.Empty;
                prvTacheIdList = workFlowInterface.GetAuditPrv(userInfo, flow, msQuery.checkState);
                auditFLow = workFlowInterface.GetAuditFlowId(prvTacheIdList).pstring;
                // isMustFlow chooses the filter. True limits plans to those whose BUY_B1_60 is
                // among the user's audit flows. False applies the menu data right instead. In this
                // branch the two conditions are never combined.
                if (isMustFlow)
                {
                    sqlwhere = sqlwhere + " AND BUY_B1_60 in (" + auditFLow + ") ";
                }
                else
                {
                    sqlwhere = sqlwhere + " and " + afterQuery;
                }
                sb.Append(sqlwhere);
            }
            else
            {
                // Without workflow, the caller's condition and the data-right condition are always
                // joined with AND.
                sb.Append(sqlwhere).Append(" AND ").Append(afterQuery);
            }


            // Two flow types also narrow BUY_B1_75 to a fixed code: '127001' for '041012' and
            // '127002' for '041019'. Any other flow type adds no such filter.
            if (flowType.Equals("041012"))
            {
                sb.Append(" AND BUY_B1_75='127001' ");
            }
            else if (flowType.Equals("041019"))
            {
                sb.Append(" AND BUY_B1_75='127002' ");
            }

            // Newest key first. Every list query in this class orders by its key in descending
            // order.
            sb.Append(" order by buy_b1_10 desc");

            List<MsBuy> listMsBuy = new List<MsBuy>();
            try
            {
                // Unlike GetBuyInfo, names are not joined in SQL here. Each row triggers several
                // name and dictionary lookups in code below.
                using (IDataReader dr = DataAccessor.ExecuteReader(sb.ToString()))
                {
                    while (dr.Read())
                    {

                        MsBuy msBuy = new MsBuy();
                        msBuy.str10 = dr["BUY_B1_10"].ToString();
                        msBuy.str20 = dr["BUY_B1_20"].ToString();
                        msBuy.str30 = dr["BUY_B1_30"].ToString();
                        msBuy.str40 = dr["BUY_B1_40"].ToString();
                        msBuy.str50 = dr["BUY_B1_50"].ToString();
                        msBuy.str60 = dr["BUY_B1_60"].ToString();
                        msBuy.str70 = dr["BUY_B1_70"].ToString();
                        msBuy.str75 = dr["BUY_B1_75"].ToString();
                        msBuy.str80 = dr["BUY_B1_80"].ToString();
                        msBuy.str90 = dr["BUY_B1_90"].ToString();
                        msBuy.str100 = dr["BUY_B1_100"].ToString();
                        msBuy.str110 = dr["BUY_B1_110"].ToString();
                        msBuy.str120 = dr["BUY_B1_120"].ToString();
                        msBuy.str130 = dr["BUY_B1_130"].ToString();
                        msBuy.str140 = dr["BUY_B1_140"].ToString();
                        msBuy.str150 = dr["BUY_B1_150"].ToString();
                        msBuy.str160 = dr["BUY_B1_160"].ToString();
                        msBuy.str170 = dr["BUY_B1_170"].ToString();
                        msBuy.str180 = dr["BUY_B1_180"].ToString();
                        msBuy.str190 = dr["BUY_B1_190"].ToString();
                        msBuy.str200 = dr["BUY_B1_200"].ToString();
                        msBuy.str210 = dr["BUY_B1_210"].ToString();
                        msBuy.str220 = dr["BUY_B1_220"].ToString();
                        msBuy.str230 = dr["BUY_B1_230"].ToString();
                        msBuy.str240 = dr["BUY_B1_240"].ToString();
                        msBuy.str250 = dr["BUY_B1_250"].ToString();
                        msBuy.str260 = dr["BUY_B1_260"].ToString();
                        msBuy.str270 = dr["BUY_B1_270"].ToString();
                        msBuy.str280 = dr["BUY_B1_280"].ToString();
                        msBuy.str290 = dr["BUY_B1_290"].ToString();
                        msBuy.str300 = dr["BUY_B1_300"].ToString();
                        msBuy.str310 = dr["BUY_B1_310"].ToString();
                        msBuy.str320 = dr["BUY_B1_320"].ToString();
                        msBuy.str330 = dr["BUY_B1_330"].ToString();
                        msBuy.str340 = dr["BUY_B1_340"].ToString();
                        msBuy.str350 = dr["BUY_B1_350"].ToString();
                        msBuy.str360 = dr["BUY_B1_360"].ToString();
                        msBuy.str370 = dr["BUY_B1_370"].ToString();
                        msBuy.str380 = dr["BUY_B1_380"].ToString();
                        msBuy.str390 = dr["BUY_B1_390"].ToString();

                        //详细
                        msBuy.baseMeno1 = dr["detailCount"].ToString();
                        msBuy.baseMeno2 = dr["providerCount"].ToString();


                        // Names are resolved in code through SysCommonInterface.GetNameStrByIdStr:
                        // str30 and str100 as departments, and str40, str90 and str110 as users.
                        msBuy.str40Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str40, NameType.USER, "");//提出人
                        msBuy.str30Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str30, NameType.DEPT, "");//提出部门

                        // A new DictionaryBLL is made for every row. The three dictionary lookups
                        // are skipped for an empty code, and the name stays ''.
                        Callemex.SysDictionary.DictionaryBLL dictionaryBll = new SysDictionary.DictionaryBLL();

                        msBuy.str70Name = string.IsNullOrEmpty(msBuy.str70) ? "" : dictionaryBll.GetNameByCode(msBuy.str70);//采购类别
                        msBuy.str75Name = string.IsNullOrEmpty(msBuy.str75) ? "" : dictionaryBll.GetNameByCode(msBuy.str75);//采购类型
                        msBuy.str80Name = string.IsNullOrEmpty(msBuy.str80) ? "" : dictionaryBll.GetNameByCode(msBuy.str80);//采购状态

                        msBuy.str90Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str90, NameType.USER, "");//录入人
                        msBuy.str100Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str100, NameType.DEPT, "");//录入部门
                        msBuy.str110Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str110, NameType.USER, "");//询价人

                        // Flow details are filled only in workflow mode and only when BUY_B1_60
                        // holds a real reference. The values '', '0' and '-1' (the value
                        // AddNewBuyInfo writes) leave currWfmStatus, tacheId and the related
                        // fields unset.
                        if (isflow.Equals("2"))//审核采购计划
                        {
                            //资产审核流程
                            MsWorkFlow assetFlow = new MsWorkFlow();
                            string assetFlowStr = dr["BUY_B1_60"].ToString();
                            if (!string.IsNullOrEmpty(assetFlowStr) && assetFlowStr != "0" && assetFlowStr != "-1")
                            {
                                assetFlow = workFlowInterface.ShowMsWorkFlowById(prvTacheIdList, assetFlowStr);
                                List<MsFlowNode> flowNode = assetFlow.msFlowNodeList;
                                // Only the first flow node supplies the current status, the active
                                // step name and the step id. tacheFlag, categoryCode1 and
                                // tacheType are computed over the whole node list together with
                                // the flow's status.
                                if (null != flowNode && flowNode.Count > 0)
                                {
                                    msBuy.currWfmStatus = flowNode[0].currWfmStatus;
                                    msBuy.activeTacheName = flowNode[0].activeTacheName;
                                    msBuy.tacheId = flowNode[0].tacheId;
                                    msBuy.tacheFlag = workFlowInterface.GetTacheFlag(flowNode, assetFlow.flowStatus);
                                    msBuy.categoryCode1 = workFlowInterface.GetCategoryCodeString(flowNode);
                                    msBuy.tacheType = workFlowInterface.GetTacheType(flowNode, assetFlow.flowStatus);
                                }
                            }
                        }



                        listMsBuy.Add(msBuy);
                    }
                }
            }
            catch
            {
            }
            // A failure while reading ends the loop silently, and the rows already mapped are
            // still returned, so the caller may get a partial list.
            return listMsBuy;
        }

        /// <summary>
        /// 采购计划选择列表信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsBuy> GetBuySelectInfoList(MsQuery msQuery)
        {


            // Same query and row mapping as GetBuyInfoList, but without the session user, data
            // right or workflow filter. The caller's queryText alone, with $$buyCode$$ mapped to
            // BUY_B1_20, forms the WHERE clause, and msQuery must not be null.
            string sqlwhere = msQuery.queryText;
            if (!string.IsNullOrEmpty(sqlwhere))
            {
                sqlwhere = sqlwhere.Replace("$$buyCode$$", "BUY_B1_20");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT BUY_B1_10, BUY_B1_20, BUY_B1_30, BUY_B1_40, BUY_B1_50, BUY_B1_60,");
            sb.Append(" BUY_B1_70,BUY_B1_75, BUY_B1_80, BUY_B1_90, BUY_B1_100, BUY_B1_110, BUY_B1_120,");
            sb.Append(" BUY_B1_130, BUY_B1_140, BUY_B1_150, BUY_B1_160, BUY_B1_170, BUY_B1_180,");
            sb.Append(" BUY_B1_190, BUY_B1_200, BUY_B1_210, BUY_B1_220, BUY_B1_230, BUY_B1_240, BUY_B1_250, ");
            sb.Append(" BUY_B1_260, BUY_B1_270, BUY_B1_280, BUY_B1_290, BUY_B1_300, BUY_B1_310, BUY_B1_320,");
            sb.Append(" BUY_B1_330, BUY_B1_340, BUY_B1_350, BUY_B1_360, BUY_B1_370, BUY_B1_380, BUY_B1_390,");

            //详细
            sb.Append(" (select count(buy_b2_10) from buy_b2 where buy_b2_20=buy_b1_10 ) as detailCount,");
            sb.Append(" (select count(buy_b3_10) from buy_b3 left join buy_b2 on buy_b3_20=buy_b2_10 where buy_b2_20=buy_b1_10 ) as providerCount ");

            sb.Append(" FROM BUY_B1 where ");
            sb.Append(sqlwhere);

            sb.Append(" order by buy_b1_10 desc");

            List<MsBuy> listMsBuy = new List<MsBuy>();
            try
            {
                using (IDataReader dr = DataAccessor.ExecuteReader(sb.ToString()))
                {
                    while (dr.Read())
                    {

                        MsBuy msBuy = new MsBuy();
                        msBuy.str10 = dr["BUY_B1_10"].ToString();
                        msBuy.str20 = dr["BUY_B1_20"].ToString();
                        msBuy.str30 = dr["BUY_B1_30"].ToString();
                        msBuy.str40 = dr["BUY_B1_40"].ToString();
                        msBuy.str50 = dr["BUY_B1_50"].ToString();
                        msBuy.str60 = dr["BUY_B1_60"].ToString();
                        msBuy.str70 = dr["BUY_B1_70"].ToString();
                        msBuy.str75 = dr["BUY_B1_75"].ToString();
                        msBuy.str80 = dr["BUY_B1_80"].ToString();
                        msBuy.str90 = dr["BUY_B1_90"].ToString();
                        msBuy.str100 = dr["BUY_B1_100"].ToString();
                        msBuy.str110 = dr["BUY_B1_110"].ToString();
                        msBuy.str120 = dr["BUY_B1_120"].ToString();
                        msBuy.str130 = dr["BUY_B1_130"].ToString();
                        msBuy.str140 = dr["BUY_B1_140"].ToString();
                        msBuy.str150 = dr["BUY_B1_150"].ToString();
                        msBuy.str160 = dr["BUY_B1_160"].ToString();
                        msBuy.str170 = dr["BUY_B1_170"].ToString();
                        msBuy.str180 = dr["BUY_B1_180"].ToString();
                        msBuy.str190 = dr["BUY_B1_190"].ToString();
                        msBuy.str200 = dr["BUY_B1_200"].ToString();
                        msBuy.str210 = dr["BUY_B1_210"].ToString();
                        msBuy.str220 = dr["BUY_B1_220"].ToString();
                        msBuy.str230 = dr["BUY_B1_230"].ToString();
                        msBuy.str240 = dr["BUY_B1_240"].ToString();
                        msBuy.str250 = dr["BUY_B1_250"].ToString();
                        msBuy.str260 = dr["BUY_B1_260"].ToString();
                        msBuy.str270 = dr["BUY_B1_270"].ToString();
                        msBuy.str280 = dr["BUY_B1_280"].ToString();
                        msBuy.str290 = dr["BUY_B1_290"].ToString();
                        msBuy.str300 = dr["BUY_B1_300"].ToString();
                        msBuy.str310 = dr["BUY_B1_310"].ToString();
                        msBuy.str320 = dr["BUY_B1_320"].ToString();
                        msBuy.str330 = dr["BUY_B1_330"].ToString();
                        msBuy.str340 = dr["BUY_B1_340"].ToString();
                        msBuy.str350 = dr["BUY_B1_350"].ToString();
                        msBuy.str360 = dr["BUY_B1_360"].ToString();
                        msBuy.str370 = dr["BUY_B1_370"].ToString();
                        msBuy.str380 = dr["BUY_B1_380"].ToString();
                        msBuy.str390 = dr["BUY_B1_390"].ToString();

                        //详细
                        msBuy.baseMeno1 = dr["detailCount"].ToString();
                        msBuy.baseMeno2 = dr["providerCount"].ToString();


                        msBuy.str40Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str40, NameType.USER, "");//提出人
                        msBuy.str30Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str30, NameType.DEPT, "");//提出部门

                        Callemex.SysDictionary.DictionaryBLL dictionaryBll = new SysDictionary.DictionaryBLL();
                        msBuy.str70Name = string.IsNullOrEmpty(msBuy.str70) ? "" : dictionaryBll.GetNameByCode(msBuy.str70);//采购类别
                        msBuy.str75Name = string.IsNullOrEmpty(msBuy.str75) ? "" : dictionaryBll.GetNameByCode(msBuy.str75);//采购类型
                        msBuy.str80Name = string.IsNullOrEmpty(msBuy.str80) ? "" : dictionaryBll.GetNameByCode(msBuy.str80);//采购状态

                        msBuy.str90Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str90, NameType.USER, "");//录入人
                        msBuy.str100Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str100, NameType.DEPT, "");//录入部门
                        msBuy.str110Name = SysCommonInterface.GetNameStrByIdStr(msBuy.str110, NameType.USER, "");//询价人

                        listMsBuy.Add(msBuy);
                    }
                }
            }
            catch
            {
            }
            // Empty when nothing matches or the query fails before any row is read.
            return listMsBuy;
        }

        /// <summary>
        /// 删除采购计划
        /// </summary>
        /// <param name="buyId"></param>
        /// <returns></returns>
        public MsResult DeleteBuy(string buyId)
        {

            MsResult msResult = new MsResult();
            try
            {
                // Nothing is deleted for an empty id, which returns -999.
                if (string.IsNullOrEmpty(buyId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                List<String> sqlList = new List<String>();
                // Deletion runs from the leaves up: first the quotes in buy_b3 for the plans'
                // detail lines, then the detail lines in BUY_B2, then the plans in BUY_B1, so no
                // quote or detail is left pointing at a removed parent. buyId may be a comma list
                // such as '4,9', and the same checked text fills all three IN clauses.
                sqlList.Add(" delete buy_b3 where buy_b3_20 in (select buy_b2_10 from buy_b2 where buy_b2_20 in (" + SqlNumberList(buyId) + "))");
                sqlList.Add(" delete BUY_B2 where BUY_B2_20 in (" + SqlNumberList(buyId) + ")");
                sqlList.Add(" delete BUY_B1 where BUY_B1_10 in (" + SqlNumberList(buyId) + ")");

                int result = DataAccessor.ExecuteNonQuery(sqlList);
                // On success resultNum is '1', not the id. When the list call returns zero or less
                // the result is -1.
                if (result > 0)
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
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit between quotes in a SQL literal: it's
            // becomes it''s. Null stays null, and string concatenation then inserts nothing, which
            // gives ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 校验数值或ID列表，含非法字符时返回NULL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumberList(string value)
        {
            // A null value comes back as null, and concatenation turns it into an empty string.
            if (value == null)
            {
                return null;
            }
            int quoteCount = 0;
            // Every character must be a digit, comma, dot, minus sign, space or single quote. The
            // first other character makes the whole value 'NULL'. '12, 15' and '3.5' pass
            // unchanged; '12;5' and '1a' both become NULL.
            foreach (char c in value)
            {
                if (!char.IsDigit(c) && c != ',' && c != '.' && c != '-' && c != ' ' && c != '\'')
                {
                    return "NULL";
                }
                if (c == '\'')
                {
                    quoteCount++;
                }
            }
            // Quotes are allowed only in pairs: '7','8' (four quotes) passes, while '7 (one quote)
            // becomes NULL. NULL is returned unquoted, so it reaches SQL as the null literal, and
            // = NULL or IN (NULL) then match no rows.
            if (quoteCount % 2 != 0)
            {
                return "NULL";
            }
            return value;
        }

        #endregion

        #region 采购计划详细
        /// <summary>
        /// 查询采购计划详细列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsBuyDetail> GetBuyDetailInfoList(MsQuery msQuery)
        {
            List<MsBuyDetail> msBuyDetailList = new List<MsBuyDetail>();
            try
            {
                string sqlwhere = " 1=1 ";
                // Three placeholders map to BUY_B2 columns: $$buyId$$ to BUY_B2_20 (the parent
                // plan), $$AssetType$$ to BUY_B2_70 and $$BuyDetailName$$ to BUY_B2_60. Each
                // Replace swaps every occurrence, and the rest of queryText is kept as written.
                if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
                {
                    String query = msQuery.queryText;
                    query = query.Replace("$$buyId$$", "BUY_B2_20");
                    query = query.Replace("$$AssetType$$", "BUY_B2_70");
                    query = query.Replace("$$BuyDetailName$$", "BUY_B2_60");
                    sqlwhere += " AND " + query;
                }

                // The left join to BUY_B1 brings the parent plan's code, BUY_B1_20, into
                // str20Code. The BAS_A1 joins give texts for the codes in BUY_B2_30, 40, 50 and
                // 130, and DIC_A4 names the category in BUY_B2_70. A detail whose codes have no
                // match still appears, with those names empty.
                string sql = " SELECT BUY_B2_10, BUY_B2_20, BUY_B2_30, BUY_B2_40, BUY_B2_50, BUY_B2_60, "
                             + " BUY_B2_70, BUY_B2_80, BUY_B2_90, BUY_B2_100, BUY_B2_110, BUY_B2_120, BUY_B2_130, "
                             + " BUY_B2_140, BUY_B2_150, BUY_B2_160, BUY_B2_170, BUY_B2_180, BUY_B2_190, BUY_B2_200, "
                             + " BUY_B2_210, BUY_B2_220, BUY_B2_230, BUY_B2_240, BUY_B2_250, BUY_B2_260, BUY_B2_270, BUY_B2_280, BUY_B2_290, BUY_B2_300, BUY_B2_310, BUY_B2_320, BUY_B2_330, BUY_B2_340, BUY_B2_350, BUY_B2_360, BUY_B2_370, BUY_B2_380, BUY_B2_390, BUY_B2_400, BUY_B2_410, "
                             + " BUY_B2_420, BUY_B2_430, BUY_B2_440, BUY_B2_450, BUY_B2_460, BUY_B2_470,BUY_B1_20,  "
                             + " F.BAS_A1_40 AS budgetType,S.BAS_A1_40 AS stateName,FZ.BAS_A1_40 AS fjstateName, "
                             + " FL.DIC_A4_40 AS flName,YS.BAS_A1_40 AS yusuanCodeName "
                             + " from BUY_B2 "
                             + " left join BUY_B1 on BUY_B2.BUY_B2_20=BUY_B1.BUY_B1_10 "
                             + " left join BAS_A1 F ON F.BAS_A1_30=BUY_B2_30 "
                             + " left join BAS_A1 S ON S.BAS_A1_30=BUY_B2_40 "
                             + " left join BAS_A1 FZ ON FZ.BAS_A1_30=BUY_B2_50 "
                             + " left join DIC_A4 FL ON FL.DIC_A4_10=BUY_B2_70 "
                             + " left join BAS_A1 YS ON YS.BAS_A1_30=BUY_B2_130 "
                             + " WHERE " + sqlwhere;
                sql += " order by buy_b2_10 desc";
                MsBuyDetail msBuyDetail = null;
                using (IDataReader dr = DataAccessor.ExecuteReader(sql))
                {

                    Callemex.SysDictionary.DictionaryBLL dictionaryBll = new SysDictionary.DictionaryBLL();
                    while (dr.Read())
                    {
                        msBuyDetail = new MsBuyDetail();
                        msBuyDetail.str10 = dr["BUY_B2_10"].ToString();
                        msBuyDetail.str20 = dr["BUY_B2_20"].ToString();
                        msBuyDetail.str20Code = dr["BUY_B1_20"].ToString();

                        msBuyDetail.str30 = dr["BUY_B2_30"].ToString();
                        msBuyDetail.str30Name = dr["budgetType"].ToString();
                        msBuyDetail.str40 = dr["BUY_B2_40"].ToString();
                        msBuyDetail.str40Name = dr["stateName"].ToString();
                        msBuyDetail.str50 = dr["BUY_B2_50"].ToString();
                        msBuyDetail.str50Name = dr["fjstateName"].ToString();
                        msBuyDetail.str60 = dr["BUY_B2_60"].ToString();
                        msBuyDetail.str70 = dr["BUY_B2_70"].ToString();
                        msBuyDetail.str70Name = dr["flName"].ToString();
                        msBuyDetail.str80 = dr["BUY_B2_80"].ToString();
                        msBuyDetail.str90 = dr["BUY_B2_90"].ToString();
                        msBuyDetail.str100 = dr["BUY_B2_100"].ToString();
                        msBuyDetail.str110 = dr["BUY_B2_110"].ToString();
                        msBuyDetail.str120 = dr["BUY_B2_120"].ToString();
                        msBuyDetail.str130 = dr["BUY_B2_130"].ToString();
                        msBuyDetail.str130Name = dr["yusuanCodeName"].ToString();
                        msBuyDetail.str140 = dr["BUY_B2_140"].ToString();
                        msBuyDetail.str150 = dr["BUY_B2_150"].ToString();
                        msBuyDetail.str160 = dr["BUY_B2_160"].ToString();
                        msBuyDetail.str170 = dr["BUY_B2_170"].ToString();
                        msBuyDetail.str180 = dr["BUY_B2_180"].ToString();
                        msBuyDetail.str190 = dr["BUY_B2_190"].ToString();
                        msBuyDetail.str200 = dr["BUY_B2_200"].ToString();
                        msBuyDetail.str210 = dr["BUY_B2_210"].ToString();
                        msBuyDetail.str220 = dr["BUY_B2_220"].ToString();
                        msBuyDetail.str230 = dr["BUY_B2_230"].ToString();
                        msBuyDetail.str240 = dr["BUY_B2_240"].ToString();
                        msBuyDetail.str250 = dr["BUY_B2_250"].ToString();
                        msBuyDetail.str260 = dr["BUY_B2_260"].ToString();
                        msBuyDetail.str270 = dr["BUY_B2_270"].ToString();
                        msBuyDetail.str280 = dr["BUY_B2_280"].ToString();
                        msBuyDetail.str290 = dr["BUY_B2_290"].ToString();
                        msBuyDetail.str300 = dr["BUY_B2_300"].ToString();
                        msBuyDetail.str310 = dr["BUY_B2_310"].ToString();
                        msBuyDetail.str320 = dr["BUY_B2_320"].ToString();
                        msBuyDetail.str330 = dr["BUY_B2_330"].ToString();
                        msBuyDetail.str340 = dr["BUY_B2_340"].ToString();
                        msBuyDetail.str350 = dr["BUY_B2_350"].ToString();
                        msBuyDetail.str360 = dr["BUY_B2_360"].ToString();
                        msBuyDetail.str370 = dr["BUY_B2_370"].ToString();
                        msBuyDetail.str380 = dr["BUY_B2_380"].ToString();
                        msBuyDetail.str390 = dr["BUY_B2_390"].ToString();
                        msBuyDetail.str400 = dr["BUY_B2_400"].ToString();
                        msBuyDetail.str410 = dr["BUY_B2_410"].ToString();
                        msBuyDetail.str420 = dr["BUY_B2_420"].ToString();
                        msBuyDetail.str430 = dr["BUY_B2_430"].ToString();
                        msBuyDetail.str440 = dr["BUY_B2_440"].ToString();
                        msBuyDetail.str450 = dr["BUY_B2_450"].ToString();
                        msBuyDetail.str460 = dr["BUY_B2_460"].ToString();
                        msBuyDetail.str470 = dr["BUY_B2_470"].ToString();
                        msBuyDetailList.Add(msBuyDetail);
                        msBuyDetail = null;
                    }
                }
            }
            catch
            {
            }
            // The try also wraps query building, so any failure yields an empty or partial list
            // instead of an exception.
            return msBuyDetailList;
        }

        /// <summary>
        /// 删除采购详细信息
        /// </summary>
        /// <param name="buyDetailId"></param>
        /// <returns></returns>
        public MsResult DeleteBuyDetail(string buyDetailId)
        {

            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(buyDetailId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                List<String> sqlList = new List<String>();
                // Quotes attached to the detail lines go first, then the lines themselves.
                // buyDetailId may hold several comma-separated ids, checked by SqlNumberList.
                sqlList.Add(" delete buy_b3 where buy_b3_20 in (" + SqlNumberList(buyDetailId) + ")");
                sqlList.Add(" delete BUY_B2 where BUY_B2_10 in (" + SqlNumberList(buyDetailId) + ")");

                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultNum = "1";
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
        /// 查询采购计划详细
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsBuyDetail GetBuyDetailInfo(MsQuery msQuery)
        {
            string sqlwhere = " 1=1 ";
            // Only $$buyDetailId$$ is recognised here, mapped to BUY_B2_10. A null msQuery or
            // empty text leaves ' 1=1 ', so the first detail row the database returns is read.
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                String query = msQuery.queryText;
                query = query.Replace("$$buyDetailId$$", "BUY_B2_10");
                sqlwhere += " AND " + query;
            }

            // Adds two joins that GetBuyDetailInfoList lacks: SYS_A1 for the user in BUY_B2_160
            // and SYS_A2 for the department in BUY_B2_170. They fill str160Name and str170Name.
            string sql = " SELECT BUY_B2_10, BUY_B2_20, BUY_B2_30, BUY_B2_40, BUY_B2_50, BUY_B2_60, "
                         + " BUY_B2_70, BUY_B2_80, BUY_B2_90, BUY_B2_100, BUY_B2_110, BUY_B2_120, BUY_B2_130, "
                         + " BUY_B2_140, BUY_B2_150, BUY_B2_160, BUY_B2_170, BUY_B2_180, BUY_B2_190, BUY_B2_200, "
                         + " BUY_B2_210, BUY_B2_220, BUY_B2_230, BUY_B2_240, BUY_B2_250, BUY_B2_260, BUY_B2_270, BUY_B2_280, BUY_B2_290, BUY_B2_300, BUY_B2_310, BUY_B2_320, BUY_B2_330, BUY_B2_340, BUY_B2_350, BUY_B2_360, BUY_B2_370, BUY_B2_380, BUY_B2_390, BUY_B2_400, BUY_B2_410, "
                         + " BUY_B2_420, BUY_B2_430, BUY_B2_440, BUY_B2_450, BUY_B2_460, BUY_B2_470,BUY_B1_20,  "
                         + " F.BAS_A1_40 AS budgetType,S.BAS_A1_40 AS stateName,FZ.BAS_A1_40 AS fjstateName,U.SYS_A1_40 AS userName, "
                         + " D.SYS_A2_20 AS deptName,FL.DIC_A4_40 AS flName,YS.BAS_A1_40 AS yusuanCodeName "
                         + " from BUY_B2 "
                        + " left join BUY_B1 on BUY_B2.BUY_B2_20=BUY_B1.BUY_B1_10 "
                        + " left join BAS_A1 F ON F.BAS_A1_30=BUY_B2_30 "
                        + " left join BAS_A1 S ON S.BAS_A1_30=BUY_B2_40 "
                        + " left join BAS_A1 FZ ON FZ.BAS_A1_30=BUY_B2_50 "
                        + " left join DIC_A4 FL ON FL.DIC_A4_10=BUY_B2_70 "
                        + " left join BAS_A1 YS ON YS.BAS_A1_30=BUY_B2_130 "
                        + " left join SYS_A1 U ON U.SYS_A1_10=BUY_B2_160 "
                        + " left join SYS_A2 D ON D.SYS_A2_10=BUY_B2_170 "
                        + " where " + sqlwhere;

            MsBuyDetail msBuyDetail = null;
            try
            {
                using (IDataReader dr = DataAccessor.ExecuteReader(sql))
                {
                    // Single-row read. The result is null when nothing matches or when the read
                    // fails.
                    if (dr.Read())
                    {
                        msBuyDetail = new MsBuyDetail();
                        msBuyDetail.str10 = dr["BUY_B2_10"].ToString();
                        msBuyDetail.str20 = dr["BUY_B2_20"].ToString();
                        msBuyDetail.str20Code = dr["BUY_B1_20"].ToString();

                        msBuyDetail.str30 = dr["BUY_B2_30"].ToString();
                        msBuyDetail.str30Name = dr["budgetType"].ToString();
                        msBuyDetail.str40 = dr["BUY_B2_40"].ToString();
                        msBuyDetail.str40Name = dr["stateName"].ToString();
                        msBuyDetail.str50 = dr["BUY_B2_50"].ToString();
                        msBuyDetail.str50Name = dr["fjstateName"].ToString();
                        msBuyDetail.str60 = dr["BUY_B2_60"].ToString();
                        msBuyDetail.str70 = dr["BUY_B2_70"].ToString();
                        msBuyDetail.str70Name = dr["flName"].ToString();
                        msBuyDetail.str80 = dr["BUY_B2_80"].ToString();
                        msBuyDetail.str90 = dr["BUY_B2_90"].ToString();
                        msBuyDetail.str100 = dr["BUY_B2_100"].ToString();
                        msBuyDetail.str110 = dr["BUY_B2_110"].ToString();
                        msBuyDetail.str120 = dr["BUY_B2_120"].ToString();
                        msBuyDetail.str130 = dr["BUY_B2_130"].ToString();
                        msBuyDetail.str130Name = dr["yusuanCodeName"].ToString();
                        msBuyDetail.str140 = dr["BUY_B2_140"].ToString();
                        msBuyDetail.str150 = dr["BUY_B2_150"].ToString();
                        msBuyDetail.str160 = dr["BUY_B2_160"].ToString();
                        msBuyDetail.str160Name = dr["userName"].ToString();
                        msBuyDetail.str170 = dr["BUY_B2_170"].ToString();
                        msBuyDetail.str170Name = dr["deptName"].ToString();
                        msBuyDetail.str180 = dr["BUY_B2_180"].ToString();
                        msBuyDetail.str190 = dr["BUY_B2_190"].ToString();
                        msBuyDetail.str200 = dr["BUY_B2_200"].ToString();
                        msBuyDetail.str210 = dr["BUY_B2_210"].ToString();
                        msBuyDetail.str220 = dr["BUY_B2_220"].ToString();
                        msBuyDetail.str230 = dr["BUY_B2_230"].ToString();
                        msBuyDetail.str240 = dr["BUY_B2_240"].ToString();
                        msBuyDetail.str250 = dr["BUY_B2_250"].ToString();
                        msBuyDetail.str260 = dr["BUY_B2_260"].ToString();
                        msBuyDetail.str270 = dr["BUY_B2_270"].ToString();
                        msBuyDetail.str280 = dr["BUY_B2_280"].ToString();
                        msBuyDetail.str290 = dr["BUY_B2_290"].ToString();
                        msBuyDetail.str300 = dr["BUY_B2_300"].ToString();
                        msBuyDetail.str310 = dr["BUY_B2_310"].ToString();
                        msBuyDetail.str320 = dr["BUY_B2_320"].ToString();
                        msBuyDetail.str330 = dr["BUY_B2_330"].ToString();
                        msBuyDetail.str340 = dr["BUY_B2_340"].ToString();
                        msBuyDetail.str350 = dr["BUY_B2_350"].ToString();
                        msBuyDetail.str360 = dr["BUY_B2_360"].ToString();
                        msBuyDetail.str370 = dr["BUY_B2_370"].ToString();
                        msBuyDetail.str380 = dr["BUY_B2_380"].ToString();
                        msBuyDetail.str390 = dr["BUY_B2_390"].ToString();
                        msBuyDetail.str400 = dr["BUY_B2_400"].ToString();
                        msBuyDetail.str410 = dr["BUY_B2_410"].ToString();
                        msBuyDetail.str420 = dr["BUY_B2_420"].ToString();
                        msBuyDetail.str430 = dr["BUY_B2_430"].ToString();
                        msBuyDetail.str440 = dr["BUY_B2_440"].ToString();
                        msBuyDetail.str450 = dr["BUY_B2_450"].ToString();
                        msBuyDetail.str460 = dr["BUY_B2_460"].ToString();
                        msBuyDetail.str470 = dr["BUY_B2_470"].ToString();

                    }
                }
            }
            catch
            {
            }
            return msBuyDetail;
        }

        /// <summary>
        /// 保存采购详细
        /// </summary>
        /// <param name="msBuyDetail"></param>
        /// <returns></returns>
        public MsResult SaveBuyDetailInfo(MsBuyDetail msBuyDetail)
        {
            MsResult msResult = new MsResult();
            // Dispatch mirrors SaveBuyInfo, but there is no null check first. A null detail throws
            // a NullReferenceException to the caller instead of returning -999.
            string assetId = msBuyDetail.str10;
            if (string.IsNullOrEmpty(assetId))
            {
                //ID编号为空，说明是新数据
                msResult = AddNewBuyDetailInfo(msBuyDetail);

            }
            else
            {
                msResult = UpdateBuyDetailInfo(msBuyDetail);
            }

            return msResult;
        }

        /// <summary>
        /// 添加新的采购详细信息
        /// </summary>
        /// <param name="msBuyDetail"></param>
        /// <returns></returns>
        public MsResult AddNewBuyDetailInfo(MsBuyDetail msBuyDetail)
        {
            LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult msResult = new MsResult();
            try
            {
                if (null == msBuyDetail)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                int newMaxId = 0;
                string curTime = DateLib.GetSysCurDateTime();

                List<string> sqlList = new List<string>();
                StringBuilder sqlBuilder = new StringBuilder();

                // The same two-part fragment as the plan insert: strSql[0] extends the column list
                // and strSql[1] the values, each after the trailing comma written here.
                string[] strSql = SessionExt.GetSysFieldSQL("BUY_B2");

                sqlBuilder.Append(" INSERT INTO BUY_B2 (BUY_B2_10,BUY_B2_20,BUY_B2_30,BUY_B2_40, BUY_B2_50, BUY_B2_60,");
                sqlBuilder.Append(" BUY_B2_70, BUY_B2_80, BUY_B2_90, BUY_B2_100, BUY_B2_110, BUY_B2_120, ");
                sqlBuilder.Append(" BUY_B2_130, BUY_B2_140, BUY_B2_150, BUY_B2_160, BUY_B2_170, BUY_B2_180, ");
                sqlBuilder.Append(" BUY_B2_190, BUY_B2_200, BUY_B2_210, BUY_B2_220, BUY_B2_230, BUY_B2_240, ");
                sqlBuilder.Append(" BUY_B2_250, BUY_B2_260, BUY_B2_270, BUY_B2_280, BUY_B2_290, BUY_B2_300, ");
                sqlBuilder.Append(" BUY_B2_310, BUY_B2_320, BUY_B2_330, BUY_B2_340, BUY_B2_350, BUY_B2_360,");
                sqlBuilder.Append(" BUY_B2_370, BUY_B2_380, BUY_B2_390, BUY_B2_400, BUY_B2_410, BUY_B2_420, ");
                sqlBuilder.Append(" BUY_B2_430, BUY_B2_440, BUY_B2_450, BUY_B2_460, BUY_B2_470,");
                sqlBuilder.Append(strSql[0]);
                sqlBuilder.Append(" )");
                sqlBuilder.Append(" VALUES (  ");

                //流水号生成
                newMaxId = DataUtils.GetMaxId("BUY_B2", "BUY_B2_10");
                // The new key for BUY_B2_10 comes from DataUtils.GetMaxId and is returned in
                // resultNum on success.
                sqlBuilder.Append("'").Append(newMaxId.ToString()).Append("',");

                // str20 is the parent plan key and goes through SqlText, so a null parent becomes
                // '' instead of throwing. The other text fields use Replace directly and must be
                // non-null.
                sqlBuilder.Append("'").Append(SqlText(msBuyDetail.str20)).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str30.Replace("'", "''")).Append("',");
                // BUY_B2_40 always starts at '122001', the same string AddNewBuyInfo writes into
                // the plan's BUY_B1_80. msBuyDetail.str40 is not used on insert.
                sqlBuilder.Append("'").Append("122001").Append("',");//状态

                sqlBuilder.Append("'").Append(msBuyDetail.str50.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str60.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str70.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str80.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str90.Replace("'", "''")).Append("',");

                // BUY_B2_100 and BUY_B2_110 are written without quotes. An empty string becomes
                // SQL null; anything else goes through SqlNumberList, so '3' is written as 3 and
                // '3 pcs' becomes NULL.
                sqlBuilder.Append(msBuyDetail.str100 == "" ? "null" : SqlNumberList(msBuyDetail.str100)).Append(",");
                sqlBuilder.Append(msBuyDetail.str110 == "" ? "null" : SqlNumberList(msBuyDetail.str110)).Append(",");

                sqlBuilder.Append("'").Append(msBuyDetail.str120.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str130.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str140.Replace("'", "''")).Append("',"); ;
                sqlBuilder.Append("'").Append(msBuyDetail.str150.Replace("'", "''")).Append("',"); ;
                sqlBuilder.Append("'").Append(msBuyDetail.str160.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str170.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str180.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str190.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str200.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str210.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str220.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str230.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str240.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str250.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str260.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str270.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str280.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str290.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str300.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str310.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str320.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str330.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str340.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str350.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str360.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str370.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str380.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str390.Replace("'", "''")).Append("',");

                sqlBuilder.Append("'").Append(msBuyDetail.str400.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str410.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str420.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str430.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str440.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str450.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str460.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBuyDetail.str470.Replace("'", "''")).Append("',");

                // strSql[1] supplies the remaining values, and the closing parenthesis follows it.
                sqlBuilder.Append(strSql[1]).Append(")");
                sqlList.Add(sqlBuilder.ToString());
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);

                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultNum = newMaxId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
                msBuyDetail = null;
                sqlBuilder = null;
                sqlList = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 采购信息名称显示
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MsBuyDetail GetBuyNameObject(string id)
        {
            MsBuyDetail msBuyDetail = null;

            try
            {
                // id may be a single key or a comma list. SqlNumberList keeps it inside IN (...),
                // or turns invalid text into NULL so that nothing matches.
                string sqlwhere = " BUY_B2_10 in (" + SqlNumberList(id) + ") ";

                string sql = " SELECT BUY_B2_10, BUY_B2_20, BUY_B2_30, BUY_B2_40, BUY_B2_50, BUY_B2_60, "
                        + " BUY_B2_70, BUY_B2_80, BUY_B2_90, BUY_B2_100, BUY_B2_110, BUY_B2_120, BUY_B2_130, "
                        + " BUY_B2_140, BUY_B2_150, BUY_B2_160, BUY_B2_170, BUY_B2_180, BUY_B2_190, BUY_B2_200, "
                        + " BUY_B2_210, BUY_B2_220, BUY_B2_230, BUY_B2_240, BUY_B2_250, BUY_B2_260, BUY_B2_270, BUY_B2_280, BUY_B2_290, BUY_B2_300, BUY_B2_310, BUY_B2_320, BUY_B2_330, BUY_B2_340, BUY_B2_350, BUY_B2_360, BUY_B2_370, BUY_B2_380, BUY_B2_390, BUY_B2_400, BUY_B2_410, "
                        + " BUY_B2_420, BUY_B2_430, BUY_B2_440, BUY_B2_450, BUY_B2_460, BUY_B2_470,BUY_B1_20,  "
                        + " F.BAS_A1_40 AS budgetType,S.BAS_A1_40 AS stateName,FZ.BAS_A1_40 AS fjstateName, "
                        + " D.SYS_A2_20 AS deptName,D1.SYS_A1_40 as renyuan, "
                        + " FL.DIC_A4_40 AS flName,YS.BAS_A1_40 AS yusuanCodeName "
                        + " from BUY_B2 "
                        + " left join BUY_B1 on BUY_B2.BUY_B2_20=BUY_B1.BUY_B1_10 "
                        + " left join BAS_A1 F ON F.BAS_A1_30=BUY_B2_30 "
                        + " left join BAS_A1 S ON S.BAS_A1_30=BUY_B2_40 "
                        + " left join BAS_A1 FZ ON FZ.BAS_A1_30=BUY_B2_50 "
                        + " left join DIC_A4 FL ON FL.DIC_A4_10=BUY_B2_70 "
                        + " left join BAS_A1 YS ON YS.BAS_A1_30=BUY_B2_130 "
                        + " left join SYS_A2 D ON D.SYS_A2_10=BUY_B2_170 "
                        + " left join SYS_A1 D1 ON D1.SYS_A1_10=BUY_B2_160 "
                        + " WHERE " + sqlwhere;
                sql += " order by buy_b2_10 desc";
                using (IDataReader dr = DataAccessor.ExecuteReader(sql))
                {

                    Callemex.SysDictionary.DictionaryBLL dictionaryBll = new SysDictionary.DictionaryBLL();
                    // Each row replaces msBuyDetail, so with several ids the last row read wins.
                    // Rows come in descending key order, so ids '3,8' return the detail with key
                    // 3. No match or a failure returns null.
                    while (dr.Read())
                    {
                        msBuyDetail = new MsBuyDetail();
                        msBuyDetail.str10 = dr["BUY_B2_10"].ToString();
                        msBuyDetail.str20 = dr["BUY_B2_20"].ToString();
                        msBuyDetail.str20Code = dr["BUY_B1_20"].ToString();

                        msBuyDetail.str30 = dr["BUY_B2_30"].ToString();
                        msBuyDetail.str30Name = dr["budgetType"].ToString();
                        msBuyDetail.str40 = dr["BUY_B2_40"].ToString();
                        msBuyDetail.str40Name = dr["stateName"].ToString();
                        msBuyDetail.str50 = dr["BUY_B2_50"].ToString();
                        msBuyDetail.str50Name = dr["fjstateName"].ToString();
                        msBuyDetail.str60 = dr["BUY_B2_60"].ToString();
                        msBuyDetail.str70 = dr["BUY_B2_70"].ToString();
                        msBuyDetail.str70Name = dr["flName"].ToString();
                        msBuyDetail.str80 = dr["BUY_B2_80"].ToString();
                        msBuyDetail.str90 = dr["BUY_B2_90"].ToString();
                        msBuyDetail.str100 = dr["BUY_B2_100"].ToString();
                        msBuyDetail.str110 = dr["BUY_B2_110"].ToString();
                        msBuyDetail.str120 = dr["BUY_B2_120"].ToString();
                        msBuyDetail.str130 = dr["BUY_B2_130"].ToString();
                        msBuyDetail.str130Name = dr["yusuanCodeName"].ToString();
                        msBuyDetail.str140 = dr["BUY_B2_140"].ToString();
                        msBuyDetail.str150 = dr["BUY_B2_150"].ToString();
                        msBuyDetail.str160 = dr["BUY_B2_160"].ToString();
                        // Here the user name for BUY_B2_160 comes from the alias renyuan, where
                        // GetBuyDetailInfo reads userName.
                        msBuyDetail.str160Name = dr["renyuan"].ToString();
                        msBuyDetail.str170 = dr["BUY_B2_170"].ToString();
                        msBuyDetail.str170Name = dr["deptName"].ToString();
                        msBuyDetail.str180 = dr["BUY_B2_180"].ToString();
                        msBuyDetail.str190 = dr["BUY_B2_190"].ToString();
                        msBuyDetail.str200 = dr["BUY_B2_200"].ToString();
                        msBuyDetail.str210 = dr["BUY_B2_210"].ToString();
                        msBuyDetail.str220 = dr["BUY_B2_220"].ToString();
                        msBuyDetail.str230 = dr["BUY_B2_230"].ToString();
                        msBuyDetail.str240 = dr["BUY_B2_240"].ToString();
                        msBuyDetail.str250 = dr["BUY_B2_250"].ToString();
                        msBuyDetail.str260 = dr["BUY_B2_260"].ToString();
                        msBuyDetail.str270 = dr["BUY_B2_270"].ToString();
                        msBuyDetail.str280 = dr["BUY_B2_280"].ToString();
                        msBuyDetail.str290 = dr["BUY_B2_290"].ToString();
                        msBuyDetail.str300 = dr["BUY_B2_300"].ToString();
                        msBuyDetail.str310 = dr["BUY_B2_310"].ToString();
                        msBuyDetail.str320 = dr["BUY_B2_320"].ToString();
                        msBuyDetail.str330 = dr["BUY_B2_330"].ToString();
                        msBuyDetail.str340 = dr["BUY_B2_340"].ToString();
                        msBuyDetail.str350 = dr["BUY_B2_350"].ToString();
                        msBuyDetail.str360 = dr["BUY_B2_360"].ToString();
                        msBuyDetail.str370 = dr["BUY_B2_370"].ToString();
                        msBuyDetail.str380 = dr["BUY_B2_380"].ToString();
                        msBuyDetail.str390 = dr["BUY_B2_390"].ToString();
                        msBuyDetail.str400 = dr["BUY_B2_400"].ToString();
                        msBuyDetail.str410 = dr["BUY_B2_410"].ToString();
                        msBuyDetail.str420 = dr["BUY_B2_420"].ToString();
                        msBuyDetail.str430 = dr["BUY_B2_430"].ToString();
                        msBuyDetail.str440 = dr["BUY_B2_440"].ToString();
                        msBuyDetail.str450 = dr["BUY_B2_450"].ToString();
                        msBuyDetail.str460 = dr["BUY_B2_460"].ToString();
                        msBuyDetail.str470 = dr["BUY_B2_470"].ToString();

                    }
                }
            }
            catch
            {
            }
            return msBuyDetail;
        }

        /// <summary>
        /// 更新采购计划详细信息
        /// </summary>
        /// <param name="msBuyDetail"></param>
        /// <returns></returns>
        public MsResult UpdateBuyDetailInfo(MsBuyDetail msBuyDetail)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (null == msBuyDetail)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                string str10 = msBuyDetail.str10;
                List<string> sqlList = new List<string>();
                StringBuilder sqlBuilder = new StringBuilder();

                // The SET list leaves out BUY_B2_10, BUY_B2_20, BUY_B2_40, BUY_B2_50 and
                // BUY_B2_140. An update therefore never moves a detail to another plan and never
                // changes its status column; BUY_B2_40 changes only through SetBuyConfirm and
                // SetBuyComplete.
                sqlBuilder.Append(" UPDATE BUY_B2 SET ");
                sqlBuilder.Append("BUY_B2_30='").Append(msBuyDetail.str30.Replace("'", "''")).Append("',");
                sqlBuilder.Append("BUY_B2_60='").Append(msBuyDetail.str60.Replace("'", "''")).Append("',");
                sqlBuilder.Append("BUY_B2_70='").Append(msBuyDetail.str70.Replace("'", "''")).Append("',");
                sqlBuilder.Append("BUY_B2_80='").Append(msBuyDetail.str80.Replace("'", "''")).Append("',");
                sqlBuilder.Append("BUY_B2_90='").Append(msBuyDetail.str90.Replace("'", "''")).Append("',");
                // Numeric columns follow the same rule as the insert: '' becomes null, and other
                // text is written unquoted after SqlNumberList.
                sqlBuilder.Append("BUY_B2_100=").Append(msBuyDetail.str100 == "" ? "null" : SqlNumberList(msBuyDetail.str100)).Append(",");
                sqlBuilder.Append("BUY_B2_110=").Append(msBuyDetail.str110 == "" ? "null" : SqlNumberList(msBuyDetail.str110)).Append(",");
                sqlBuilder.Append("BUY_B2_120='").Append(msBuyDetail.str120.Replace("'", "''")).Append("',");

                sqlBuilder.Append("BUY_B2_130='").Append(msBuyDetail.str130.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_150='").Append(msBuyDetail.str150.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_160='").Append(msBuyDetail.str160.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_170='").Append(msBuyDetail.str170.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_180='").Append(msBuyDetail.str180.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_190='").Append(msBuyDetail.str190.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_200='").Append(msBuyDetail.str200.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_210='").Append(msBuyDetail.str210.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_220='").Append(msBuyDetail.str220.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_230='").Append(msBuyDetail.str230.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_240='").Append(msBuyDetail.str240.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_250='").Append(msBuyDetail.str250.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_260='").Append(msBuyDetail.str260.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_270='").Append(msBuyDetail.str270.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_280='").Append(msBuyDetail.str280.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_290='").Append(msBuyDetail.str290.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_300='").Append(msBuyDetail.str300.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_310='").Append(msBuyDetail.str310.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_320='").Append(msBuyDetail.str320.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_330='").Append(msBuyDetail.str330.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_340='").Append(msBuyDetail.str340.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_350='").Append(msBuyDetail.str350.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_360='").Append(msBuyDetail.str360.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_370='").Append(msBuyDetail.str370.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_380='").Append(msBuyDetail.str380.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_390='").Append(msBuyDetail.str390.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_400='").Append(msBuyDetail.str400.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_410='").Append(msBuyDetail.str410.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_420='").Append(msBuyDetail.str420.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_430='").Append(msBuyDetail.str430.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_440='").Append(msBuyDetail.str440.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_450='").Append(msBuyDetail.str450.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_460='").Append(msBuyDetail.str460.Replace("'", "''")).Append("', ");
                sqlBuilder.Append("BUY_B2_470='").Append(msBuyDetail.str470.Replace("'", "''")).Append("'  ");

                // The key is matched as a quoted string through SqlText. UpdateBuyInfo, by
                // contrast, writes the plan key unquoted through SqlNumberList.
                sqlBuilder.Append("WHERE BUY_B2_10='").Append(SqlText(str10)).Append("'");
                sqlList.Add(sqlBuilder.ToString());
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);
                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    // str10 is the caller's key and is returned unchanged as the result number on
                    // success.
                    msResult.resultNum = str10.ToString();
                    msResult.resultMsg = "保存成功！";

                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }

                sqlBuilder = null;
                sqlList = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion

        #region 更改方法
        /// <summary>
        /// 删除采购信息
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteBuyByFlowId(string workFlowId)
        {

            MsResult msResult = new MsResult();
            try
            {
                // workFlowId is the reference stored in BUY_B1_60. Every plan that holds it is
                // removed together with its details and quotes.
                if (string.IsNullOrEmpty(workFlowId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                List<String> sqlList = new List<String>();
                // Same leaf-first order as DeleteBuy. The first statement compares BUY_B1_60 with
                // the id unquoted after SqlNumberList; the next two compare it as a quoted string
                // after SqlText.
                sqlList.Add(" delete buy_b3 where buy_b3_20 in (select buy_b2_10 from buy_b2 where buy_b2_20 in ( select buy_b1_10 from buy_b1 where buy_b1_60 =" + SqlNumberList(workFlowId) + "))");
                sqlList.Add(" delete BUY_B2 where BUY_B2_20 = (select BUY_B1_10 from BUY_B1 where BUY_B1_60='" + SqlText(workFlowId) + "' )");
                sqlList.Add(" delete BUY_B1 where BUY_B1_60='" + SqlText(workFlowId) + "'");

                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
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
        /// 设置采购申请单明细确认
        /// </summary>
        /// <param name="buyId"></param>
        /// <returns></returns>
        public MsResult SetBuyConfirm(string buyId)
        {

            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(buyId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                List<String> sqlList = new List<String>();
                // Writes '122003' to the plan status BUY_B1_80 and to BUY_B2_40 on every detail of
                // those plans, in one list, so the plan and its lines carry the same code. buyId
                // may be a comma list.
                sqlList.Add(" update buy_b1 set buy_b1_80='122003' where buy_b1_10 in (" + SqlNumberList(buyId) + ")");
                sqlList.Add(" update buy_b2 set BUY_B2_40='122003' where buy_b2_20 in (" + SqlNumberList(buyId) + ")");

                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "设置成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "设置失败！";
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
        /// 设置采购申请单完成
        /// </summary>
        /// <param name="buyId"></param>
        /// <returns></returns>
        public MsResult SetBuyComplete(string buyId)
        {

            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(buyId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                List<String> sqlList = new List<String>();
                // The same pairing with '122004', but the key is compared with '=' instead of IN,
                // so buyId is a single id. Text that SqlNumberList rejects becomes NULL and
                // matches nothing.
                sqlList.Add(" update buy_b1 set buy_b1_80='122004' where buy_b1_10=" + SqlNumberList(buyId));
                sqlList.Add(" update buy_b2 set BUY_B2_40='122004' where buy_b2_20=" + SqlNumberList(buyId));

                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "设置成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "设置失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        #endregion

        #region 采购计划供应商
        /// <summary>
        /// 查询供应商信息
        /// </summary>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public List<MsQueryPrice> GetProviderInfoList(MsQuery msAstQuery)
        {
            List<MsQueryPrice> MsQueryPriceList = new List<MsQueryPrice>();

            string sqlwhere = " 1=1 ";
            // Placeholders: $$caigouDetailId$$ maps to BUY_B3_20, the detail line a quote belongs
            // to; $$ProviderName$$ maps to BUY_B3_50; $$QueryPerson$$ maps to BUY_B3_140.
            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.queryText))
            {
                String query = msAstQuery.queryText;
                query = query.Replace("$$caigouDetailId$$", "BUY_B3_20");
                query = query.Replace("$$ProviderName$$", "BUY_B3_50");
                query = query.Replace("$$QueryPerson$$", "BUY_B3_140");
                sqlwhere += " AND " + query;
            }

            // SELECT * returns every BUY_B3 column plus the joined columns. The alias state holds
            // the text for the code in BUY_B3_30, and queryPerson holds the user name for
            // BUY_B3_90; both are read by name.
            string sql = " select *,a.bas_a1_40 as state,u.sys_a1_40 as queryPerson "
                       + " from buy_b3 "
                       + "   left join bas_a1 a on a.bas_a1_30=buy_b3_30 "
                       + " left join sys_a1 u on u.sys_a1_10=buy_b3_90 "
                       + " WHERE " + sqlwhere;
            sql += " order by buy_b3_10 desc";
            MsQueryPrice msQueryPrice = null;
            // There is no try here. A bad queryText or a database error propagates to the caller,
            // whereas the plan and detail lists return empty on failure.
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {

                Callemex.SysDictionary.DictionaryBLL dictionaryBll = new SysDictionary.DictionaryBLL();
                while (dr.Read())
                {
                    msQueryPrice = new MsQueryPrice();
                    msQueryPrice.str10 = dr["BUY_B3_10"].ToString();
                    msQueryPrice.str20 = dr["BUY_B3_20"].ToString();
                    msQueryPrice.str30 = dr["BUY_B3_30"].ToString();
                    msQueryPrice.str30Name = dr["state"].ToString();
                    msQueryPrice.str40 = dr["BUY_B3_40"].ToString();
                    msQueryPrice.str50 = dr["BUY_B3_50"].ToString();
                    msQueryPrice.str60 = dr["BUY_B3_60"].ToString();
                    msQueryPrice.str70 = dr["BUY_B3_70"].ToString();
                    msQueryPrice.str80 = dr["BUY_B3_80"].ToString();
                    msQueryPrice.str90 = dr["BUY_B3_90"].ToString();
                    msQueryPrice.str90Name = dr["queryPerson"].ToString();

                    // BUY_B3_100 is turned into display text: '1' becomes 是, and any other value,
                    // including null, becomes 否. The raw flag is not kept in this list;
                    // GetQueryPriceInfo returns it unchanged.
                    msQueryPrice.str100 = dr["BUY_B3_100"].ToString() == "1" ? "是" : "否";

                    msQueryPrice.str110 = dr["BUY_B3_110"].ToString();
                    msQueryPrice.str120 = dr["BUY_B3_120"].ToString();
                    msQueryPrice.str130 = dr["BUY_B3_130"].ToString();
                    msQueryPrice.str140 = dr["BUY_B3_140"].ToString();
                    msQueryPrice.str150 = dr["BUY_B3_150"].ToString();
                    msQueryPrice.str160 = dr["BUY_B3_160"].ToString();
                    msQueryPrice.str170 = dr["BUY_B3_170"].ToString();
                    msQueryPrice.str180 = dr["BUY_B3_180"].ToString();
                    msQueryPrice.str190 = dr["BUY_B3_190"].ToString();
                    msQueryPrice.str200 = dr["BUY_B3_200"].ToString();
                    msQueryPrice.str210 = dr["BUY_B3_210"].ToString();
                    msQueryPrice.str220 = dr["BUY_B3_220"].ToString();
                    msQueryPrice.str230 = dr["BUY_B3_230"].ToString();
                    msQueryPrice.str240 = dr["BUY_B3_240"].ToString();
                    msQueryPrice.str250 = dr["BUY_B3_250"].ToString();
                    msQueryPrice.str260 = dr["BUY_B3_260"].ToString();
                    msQueryPrice.str270 = dr["BUY_B3_270"].ToString();
                    msQueryPrice.str280 = dr["BUY_B3_280"].ToString();
                    msQueryPrice.str290 = dr["BUY_B3_290"].ToString();
                    msQueryPrice.str300 = dr["BUY_B3_300"].ToString();
                    msQueryPrice.str310 = dr["BUY_B3_310"].ToString();
                    msQueryPrice.str320 = dr["BUY_B3_320"].ToString();
                    msQueryPrice.str330 = dr["BUY_B3_330"].ToString();
                    msQueryPrice.str340 = dr["BUY_B3_340"].ToString();
                    msQueryPrice.str350 = dr["BUY_B3_350"].ToString();
                    msQueryPrice.str360 = dr["BUY_B3_360"].ToString();
                    msQueryPrice.str370 = dr["BUY_B3_370"].ToString();
                    msQueryPrice.str380 = dr["BUY_B3_380"].ToString();
                    msQueryPrice.str390 = dr["BUY_B3_390"].ToString();
                    msQueryPrice.str400 = dr["BUY_B3_400"].ToString();
                    msQueryPrice.str410 = dr["BUY_B3_410"].ToString();
                    msQueryPrice.str420 = dr["BUY_B3_420"].ToString();
                    msQueryPrice.str430 = dr["BUY_B3_430"].ToString();
                    msQueryPrice.str440 = dr["BUY_B3_440"].ToString();
                    msQueryPrice.str450 = dr["BUY_B3_450"].ToString();
                    msQueryPrice.str460 = dr["BUY_B3_460"].ToString();
                    msQueryPrice.str470 = dr["BUY_B3_470"].ToString();
                    msQueryPrice.str480 = dr["BUY_B3_480"].ToString();
                    msQueryPrice.str490 = dr["BUY_B3_490"].ToString();
                    msQueryPrice.str500 = dr["BUY_B3_500"].ToString();
                    msQueryPrice.str510 = dr["BUY_B3_510"].ToString();
                    msQueryPrice.str520 = dr["BUY_B3_520"].ToString();

                    MsQueryPriceList.Add(msQueryPrice);
                    msQueryPrice = null;
                }
            }
            return MsQueryPriceList;
        }

        /// <summary>
        /// 根据采购计划ID决定供应商信息
        /// </summary>
        /// <param name="buyId"></param>
        /// <returns></returns>
        public List<MsQueryPrice> GetProviderInfoListbyBuyId(string buyId)
        {
            List<MsQueryPrice> MsQueryPriceList = new List<MsQueryPrice>();
            try
            {
                // An empty buyId skips the query and returns an empty list.
                if (!string.IsNullOrEmpty(buyId))
                {
                    // Selects the quotes of every detail line of one plan through the subquery on
                    // buy_b2_20. buyId is compared with '=', so it is a single id.
                    string sql = " select *,a.bas_a1_40 as state,u.sys_a1_40 as queryPerson "
                               + " from buy_b3 "
                               + "   left join bas_a1 a on a.bas_a1_30=buy_b3_30 "
                               + " left join sys_a1 u on u.sys_a1_10=buy_b3_90 "
                               + " WHERE BUY_B3_20 in (select buy_b2_10 from buy_b2 where buy_b2_20=" + SqlNumberList(buyId) + " )";
                    sql += " order by buy_b3_10 desc";
                    MsQueryPrice msQueryPrice = null;
                    using (IDataReader dr = DataAccessor.ExecuteReader(sql))
                    {

                        Callemex.SysDictionary.DictionaryBLL dictionaryBll = new SysDictionary.DictionaryBLL();
                        while (dr.Read())
                        {
                            msQueryPrice = new MsQueryPrice();
                            msQueryPrice.str10 = dr["BUY_B3_10"].ToString();
                            msQueryPrice.str20 = dr["BUY_B3_20"].ToString();
                            msQueryPrice.str30 = dr["BUY_B3_30"].ToString();
                            msQueryPrice.str30Name = dr["state"].ToString();
                            msQueryPrice.str40 = dr["BUY_B3_40"].ToString();
                            msQueryPrice.str50 = dr["BUY_B3_50"].ToString();
                            msQueryPrice.str60 = dr["BUY_B3_60"].ToString();
                            msQueryPrice.str70 = dr["BUY_B3_70"].ToString();
                            msQueryPrice.str80 = dr["BUY_B3_80"].ToString();
                            msQueryPrice.str90 = dr["BUY_B3_90"].ToString();
                            msQueryPrice.str90Name = dr["queryPerson"].ToString();

                            msQueryPrice.str100 = dr["BUY_B3_100"].ToString() == "1" ? "是" : "否";

                            msQueryPrice.str110 = dr["BUY_B3_110"].ToString();
                            msQueryPrice.str120 = dr["BUY_B3_120"].ToString();
                            msQueryPrice.str130 = dr["BUY_B3_130"].ToString();
                            msQueryPrice.str140 = dr["BUY_B3_140"].ToString();
                            msQueryPrice.str150 = dr["BUY_B3_150"].ToString();
                            msQueryPrice.str160 = dr["BUY_B3_160"].ToString();
                            msQueryPrice.str170 = dr["BUY_B3_170"].ToString();
                            msQueryPrice.str180 = dr["BUY_B3_180"].ToString();
                            msQueryPrice.str190 = dr["BUY_B3_190"].ToString();

                            // Only fields up to str190 are filled here, a shorter view than
                            // GetProviderInfoList, which maps through str520.
                            MsQueryPriceList.Add(msQueryPrice);
                            msQueryPrice = null;
                        }
                    }

                }
            }
            catch
            {
            }
            return MsQueryPriceList;
        }


        /// <summary>
        /// 删除询价信息
        /// </summary>
        /// <param name="queryId"></param>
        /// <returns></returns>
        public MsResult DeleteQueryPriceInfo(string queryId)
        {

            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(queryId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            List<String> sqlList = new List<String>();

            // Removes one or more quotes by key, passed through SqlNumberList. There is no try, so
            // a database error propagates to the caller.
            string sql = "delete BUY_B3 where BUY_B3_10 in (" + SqlNumberList(queryId) + ") ";
            int result = DataAccessor.ExecuteNonQuery(sql);
            if (result > 0)
            {
                msResult.resultNum = "1";
                msResult.resultMsg = "删除成功！";
            }
            else
            {
                msResult.resultNum = "-1";
                msResult.resultMsg = "删除失败！";
            }
            return msResult;

        }

        /// <summary>
        /// 询价记录是否询价
        /// </summary>
        /// <param name="queryId"></param>
        /// <returns></returns>
        public bool validateIsCheckAccept(string queryId)
        {
            // Returns true only when the query succeeds and BUY_B4 has no row whose buy_b4_20
            // equals queryId. An existing row, a DataSet with no tables, or any error all give
            // false, so true means the quote has no BUY_B4 record yet.
            bool isCheck = false;
            try
            {
                string sql = "select buy_b4_10 from buy_b4 where buy_b4_20=" + SqlNumberList(queryId);
                DataSet dataset = DataAccessor.ExecuteDataSet(sql);
                if (null != dataset)
                {
                    if (dataset.Tables.Count > 0)
                    {
                        if (dataset.Tables[0].Rows.Count > 0)
                        {
                            isCheck = false;
                        }
                        else
                        {
                            isCheck = true;
                        }
                    }
                }
            }
            catch
            {
                isCheck = false;
            }
            return isCheck;

        }

        /// <summary>
        /// 查询供应商信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsQueryPrice GetQueryPriceInfo(MsQuery msQuery)
        {
            SysRightInterface sysUI = new SysRightInterface();
            string sqlwhere = " 1=1 ";
            // $$queryPriceId$$ is mapped to BUY_B3_10.
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                String query = msQuery.queryText;
                query = query.Replace("$$queryPriceId$$", "BUY_B3_10");
                sqlwhere += " AND " + query;
            }
            LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // msQuery.menuId is read without a null guard, so a null msQuery throws here even
            // though the filter step above accepts null.
            string afterQuery = sysUI.SysMenuDataRight(userInfo, msQuery.menuId, "1");

            // The join supplies queryPersonName for the user in BUY_B3_90. Ordering by key
            // descending makes the newest matching quote the one that is read.
            string sql = " SELECT *,u.sys_a1_40 as queryPersonName from BUY_B3 "
                      + " left join sys_a1 u on u.sys_a1_10=buy_b3_90"
                      + " WHERE " + sqlwhere;
            sql += " order by buy_b3_10 desc";
            MsQueryPrice msQueryPrice = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read())
                {
                    msQueryPrice = new MsQueryPrice();
                    // str30 is not filled here, and str100 keeps the raw flag value, unlike the
                    // list methods that turn it into 是/否.
                    msQueryPrice.str10 = dr["BUY_B3_10"].ToString();
                    msQueryPrice.str20 = dr["BUY_B3_20"].ToString();
                    msQueryPrice.str40 = dr["BUY_B3_40"].ToString();
                    msQueryPrice.str50 = dr["BUY_B3_50"].ToString();
                    msQueryPrice.str60 = dr["BUY_B3_60"].ToString();
                    msQueryPrice.str70 = dr["BUY_B3_70"].ToString();
                    msQueryPrice.str80 = dr["BUY_B3_80"].ToString();
                    msQueryPrice.str90 = dr["BUY_B3_90"].ToString();
                    msQueryPrice.str90Name = dr["queryPersonName"].ToString();

                    msQueryPrice.str100 = dr["BUY_B3_100"].ToString();
                    msQueryPrice.str110 = dr["BUY_B3_110"].ToString();
                    msQueryPrice.str120 = dr["BUY_B3_120"].ToString();
                    msQueryPrice.str130 = dr["BUY_B3_130"].ToString();
                    msQueryPrice.str140 = dr["BUY_B3_140"].ToString();
                    msQueryPrice.str150 = dr["BUY_B3_150"].ToString();
                    msQueryPrice.str160 = dr["BUY_B3_160"].ToString();
                    msQueryPrice.str170 = dr["BUY_B3_170"].ToString();
                    msQueryPrice.str180 = dr["BUY_B3_180"].ToString();
                    msQueryPrice.str190 = dr["BUY_B3_190"].ToString();
                    msQueryPrice.str200 = dr["BUY_B3_200"].ToString();
                    msQueryPrice.str210 = dr["BUY_B3_210"].ToString();
                    msQueryPrice.str220 = dr["BUY_B3_220"].ToString();
                    msQueryPrice.str230 = dr["BUY_B3_230"].ToString();
                    msQueryPrice.str240 = dr["BUY_B3_240"].ToString();
                    msQueryPrice.str250 = dr["BUY_B3_250"].ToString();
                    msQueryPrice.str260 = dr["BUY_B3_260"].ToString();
                    msQueryPrice.str270 = dr["BUY_B3_270"].ToString();
                    msQueryPrice.str280 = dr["BUY_B3_280"].ToString();
                    msQueryPrice.str290 = dr["BUY_B3_290"].ToString();
                    msQueryPrice.str300 = dr["BUY_B3_300"].ToString();
                    msQueryPrice.str310 = dr["BUY_B3_310"].ToString();
                    msQueryPrice.str320 = dr["BUY_B3_320"].ToString();
                    msQueryPrice.str330 = dr["BUY_B3_330"].ToString();
                    msQueryPrice.str340 = dr["BUY_B3_340"].ToString();
                    msQueryPrice.str350 = dr["BUY_B3_350"].ToString();
                    msQueryPrice.str360 = dr["BUY_B3_360"].ToString();
                    msQueryPrice.str370 = dr["BUY_B3_370"].ToString();
                    msQueryPrice.str380 = dr["BUY_B3_380"].ToString();
                    msQueryPrice.str390 = dr["BUY_B3_390"].ToString();
                    msQueryPrice.str400 = dr["BUY_B3_400"].ToString();
                    msQueryPrice.str410 = dr["BUY_B3_410"].ToString();
                    msQueryPrice.str420 = dr["BUY_B3_420"].ToString();
                    msQueryPrice.str430 = dr["BUY_B3_430"].ToString();
                    msQueryPrice.str440 = dr["BUY_B3_440"].ToString();
                    msQueryPrice.str450 = dr["BUY_B3_450"].ToString();
                    msQueryPrice.str460 = dr["BUY_B3_460"].ToString();
                    msQueryPrice.str470 = dr["BUY_B3_470"].ToString();
                    msQueryPrice.str480 = dr["BUY_B3_480"].ToString();
                    msQueryPrice.str490 = dr["BUY_B3_490"].ToString();
                    msQueryPrice.str500 = dr["BUY_B3_500"].ToString();
                    msQueryPrice.str510 = dr["BUY_B3_510"].ToString();
                    msQueryPrice.str520 = dr["BUY_B3_520"].ToString();
                }
            }
            // Null when nothing matches. Errors are not caught and reach the caller.
            return msQueryPrice;
        }

        /// <summary>
        /// 保存供应商
        /// </summary>
        /// <param name="msqueryPrice"></param>
        /// <returns></returns>
        public MsResult SaveQueryPriceInfo(MsQueryPrice msqueryPrice)
        {
            MsResult msResult = new MsResult();
            if (null == msqueryPrice)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            string assetId = msqueryPrice.str10;
            // The same dispatch on str10: empty inserts through AddNewQueryPriceInfo with a new
            // BUY_B3_10 key, and any other value lets UpdateQueryPriceInfo rewrite that row.
            if (string.IsNullOrEmpty(assetId))
            {
                msResult = AddNewQueryPriceInfo(msqueryPrice);

            }
            else
            {
                msResult = UpdateQueryPriceInfo(msqueryPrice);
            }

            return msResult;
        }

        /// <summary>
        /// 更新供应商
        /// </summary>
        /// <param name="msqueryPrice"></param>
        /// <returns></returns>
        private MsResult UpdateQueryPriceInfo(MsQueryPrice msqueryPrice)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (null == msqueryPrice)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }


                StringBuilder sqlBuilder = new StringBuilder();
                List<string> sqlList = new List<string>();
                // A missing session user makes the UserId read throw inside the try, which is
                // reported as -990.
                LoginUser userinfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string userId = userinfo.UserId;

                string curTime = DateLib.GetSysCurDateTime();

                // BUY_B3_20 and BUY_B3_30 are not in the SET list, so an update keeps the quote's
                // detail line and its state code. String values go through SqlText, so a null text
                // field is stored as '' instead of throwing, unlike the Replace calls in the plan
                // and detail writers.
                sqlBuilder.Append(" UPDATE BUY_B3 SET BUY_B3_40='" + SqlText(msqueryPrice.str40) + "',");
                sqlBuilder.Append(" BUY_B3_50='" + SqlText(msqueryPrice.str50) + "',");
                // BUY_B3_60, 70, 110, 180 and 480 to 520 are written unquoted. '' becomes null;
                // other text must pass SqlNumberList or it becomes NULL.
                sqlBuilder.Append(" BUY_B3_60=").Append(msqueryPrice.str60 == "" ? "null" : SqlNumberList(msqueryPrice.str60)).Append(",");
                sqlBuilder.Append(" BUY_B3_70=").Append(msqueryPrice.str70 == "" ? "null" : SqlNumberList(msqueryPrice.str70)).Append(",");
                sqlBuilder.Append(" BUY_B3_80='" + SqlText(msqueryPrice.str80) + "' ,");
                // BUY_B3_90 is always overwritten with the current user and BUY_B3_300 with the
                // current server time. The last editor and edit time replace whatever msqueryPrice
                // carries.
                sqlBuilder.Append(" BUY_B3_90='" + userId + "' ,");
                sqlBuilder.Append(" BUY_B3_100='" + SqlText(msqueryPrice.str100) + "' ,");
                sqlBuilder.Append(" BUY_B3_110=").Append(msqueryPrice.str110 == "" ? "null" : SqlNumberList(msqueryPrice.str110)).Append(",");
                sqlBuilder.Append(" BUY_B3_120='" + SqlText(msqueryPrice.str120) + "' ,");
                sqlBuilder.Append(" BUY_B3_130='" + SqlText(msqueryPrice.str130) + "' ,");
                sqlBuilder.Append(" BUY_B3_140='" + SqlText(msqueryPrice.str140) + "' ,");
                sqlBuilder.Append(" BUY_B3_150='" + SqlText(msqueryPrice.str150) + "' ,");
                sqlBuilder.Append(" BUY_B3_160='" + SqlText(msqueryPrice.str160) + "' ,");
                sqlBuilder.Append(" BUY_B3_170='" + SqlText(msqueryPrice.str170) + "' ,");
                sqlBuilder.Append(" BUY_B3_180=").Append(msqueryPrice.str180 == "" ? "null" : SqlNumberList(msqueryPrice.str180)).Append(",");
                sqlBuilder.Append(" BUY_B3_190='" + SqlText(msqueryPrice.str190) + "', ");
                sqlBuilder.Append(" BUY_B3_200='" + SqlText(msqueryPrice.str200) + "' ,");
                sqlBuilder.Append(" BUY_B3_210='" + SqlText(msqueryPrice.str210) + "' ,");
                sqlBuilder.Append(" BUY_B3_220='" + SqlText(msqueryPrice.str220) + "' ,");
                sqlBuilder.Append(" BUY_B3_230='" + SqlText(msqueryPrice.str230) + "' ,");
                sqlBuilder.Append(" BUY_B3_240='" + SqlText(msqueryPrice.str240) + "' ,");
                sqlBuilder.Append(" BUY_B3_250='" + SqlText(msqueryPrice.str250) + "' ,");
                sqlBuilder.Append(" BUY_B3_260='" + SqlText(msqueryPrice.str260) + "' ,");
                sqlBuilder.Append(" BUY_B3_270='" + SqlText(msqueryPrice.str270) + "' ,");
                sqlBuilder.Append(" BUY_B3_280='" + SqlText(msqueryPrice.str280) + "' ,");
                sqlBuilder.Append(" BUY_B3_290='" + SqlText(msqueryPrice.str290) + "' ,");
                sqlBuilder.Append(" BUY_B3_300='" + curTime + "' ,");
                sqlBuilder.Append(" BUY_B3_310='" + SqlText(msqueryPrice.str310) + "' ,");
                sqlBuilder.Append(" BUY_B3_320='" + SqlText(msqueryPrice.str320) + "' ,");
                sqlBuilder.Append(" BUY_B3_330='" + SqlText(msqueryPrice.str330) + "' ,");
                sqlBuilder.Append(" BUY_B3_340='" + SqlText(msqueryPrice.str340) + "' ,");
                sqlBuilder.Append(" BUY_B3_350='" + SqlText(msqueryPrice.str350) + "' ,");
                sqlBuilder.Append(" BUY_B3_360='" + SqlText(msqueryPrice.str360) + "' ,");
                sqlBuilder.Append(" BUY_B3_370='" + SqlText(msqueryPrice.str370) + "' ,");
                sqlBuilder.Append(" BUY_B3_380='" + SqlText(msqueryPrice.str380) + "' ,");
                sqlBuilder.Append(" BUY_B3_390='" + SqlText(msqueryPrice.str390) + "' ,");
                sqlBuilder.Append(" BUY_B3_400='" + SqlText(msqueryPrice.str400) + "' ,");
                sqlBuilder.Append(" BUY_B3_410='" + SqlText(msqueryPrice.str410) + "' ,");
                sqlBuilder.Append(" BUY_B3_420='" + SqlText(msqueryPrice.str420) + "' ,");
                sqlBuilder.Append(" BUY_B3_430='" + SqlText(msqueryPrice.str430) + "' ,");
                sqlBuilder.Append(" BUY_B3_440='" + SqlText(msqueryPrice.str440) + "' ,");
                sqlBuilder.Append(" BUY_B3_450='" + SqlText(msqueryPrice.str450) + "' ,");
                sqlBuilder.Append(" BUY_B3_460='" + SqlText(msqueryPrice.str460) + "' ,");
                sqlBuilder.Append(" BUY_B3_470='" + SqlText(msqueryPrice.str470) + "' ,");
                sqlBuilder.Append(" BUY_B3_480=").Append(msqueryPrice.str480 == "" ? "null" : SqlNumberList(msqueryPrice.str480)).Append(",");
                sqlBuilder.Append(" BUY_B3_490=").Append(msqueryPrice.str490 == "" ? "null" : SqlNumberList(msqueryPrice.str490)).Append(",");
                sqlBuilder.Append(" BUY_B3_500=").Append(msqueryPrice.str500 == "" ? "null" : SqlNumberList(msqueryPrice.str500)).Append(",");
                sqlBuilder.Append(" BUY_B3_510=").Append(msqueryPrice.str510 == "" ? "null" : SqlNumberList(msqueryPrice.str510)).Append(",");
                sqlBuilder.Append(" BUY_B3_520=").Append(msqueryPrice.str520 == "" ? "null" : SqlNumberList(msqueryPrice.str520)).Append(" ");
                // The key is written unquoted after SqlNumberList. Invalid text becomes NULL, no
                // row is updated, and the method returns -1.
                sqlBuilder.Append(" WHERE BUY_B3_10=").Append(SqlNumberList(msqueryPrice.str10));
                sqlList.Add(sqlBuilder.ToString());
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);
                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultNum = msqueryPrice.str10;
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
        /// 添加新的供应商信息
        /// </summary>
        /// <param name="msqueryPrice"></param>
        /// <returns></returns>
        private MsResult AddNewQueryPriceInfo(MsQueryPrice msqueryPrice)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (null == msqueryPrice)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string userId = userInfo.UserId;
                string curTime = DateLib.GetSysCurDateTime();

                List<string> sqlList = new List<string>();
                StringBuilder sqlBuilder = new StringBuilder();
                int newMaxId = 0;

                // strSql pairs with the column list and the values exactly as in the other two
                // inserts.
                string[] strSql = SessionExt.GetSysFieldSQL("BUY_B3");
                sqlBuilder.Append("INSERT INTO BUY_B3 (BUY_B3_10,BUY_B3_20,BUY_B3_30,BUY_B3_40,BUY_B3_50,BUY_B3_60,");
                sqlBuilder.Append(" BUY_B3_70,BUY_B3_80,BUY_B3_90,BUY_B3_100,BUY_B3_110,BUY_B3_120,BUY_B3_130,BUY_B3_140,");
                sqlBuilder.Append(" BUY_B3_150,BUY_B3_160,BUY_B3_170,BUY_B3_180,BUY_B3_190,");
                sqlBuilder.Append(" BUY_B3_200, BUY_B3_210, BUY_B3_220, BUY_B3_230, BUY_B3_240, BUY_B3_250,");
                sqlBuilder.Append(" BUY_B3_260, BUY_B3_270, BUY_B3_280, BUY_B3_290, BUY_B3_300, BUY_B3_310,");
                sqlBuilder.Append(" BUY_B3_320, BUY_B3_330, BUY_B3_340, BUY_B3_350, BUY_B3_360, BUY_B3_370, BUY_B3_380, ");
                sqlBuilder.Append(" BUY_B3_390, BUY_B3_400, BUY_B3_410, BUY_B3_420, BUY_B3_430, BUY_B3_440,");
                sqlBuilder.Append(" BUY_B3_450, BUY_B3_460, BUY_B3_470, BUY_B3_480, BUY_B3_490, BUY_B3_500, BUY_B3_510, BUY_B3_520, ");
                sqlBuilder.Append(strSql[0]);
                sqlBuilder.Append(" )");
                sqlBuilder.Append(" VALUES (  ");
                //流水号生成
                newMaxId = DataUtils.GetMaxId("BUY_B3", "BUY_B3_10");
                // The new key for BUY_B3_10 comes from DataUtils.GetMaxId and is returned on
                // success.
                sqlBuilder.Append("'").Append(newMaxId.ToString()).Append("',");

                // Unlike the update, str20 (the detail line) and str30 are written here from
                // msqueryPrice through Replace, so both must be non-null.
                sqlBuilder.Append("'").Append(msqueryPrice.str20.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str30.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str40.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str50.Replace("'", "''")).Append("',");
                sqlBuilder.Append(msqueryPrice.str60 == "" ? "null" : SqlNumberList(msqueryPrice.str60)).Append(",");
                sqlBuilder.Append(msqueryPrice.str70 == "" ? "null" : SqlNumberList(msqueryPrice.str70)).Append(",");
                sqlBuilder.Append("'").Append(msqueryPrice.str80.Replace("'", "''")).Append("',");
                // BUY_B3_90 takes the session user and BUY_B3_300 below takes the server time, the
                // same as in the update.
                sqlBuilder.Append("'").Append(userId).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str100.Replace("'", "''")).Append("',");
                sqlBuilder.Append(msqueryPrice.str110 == "" ? "null" : SqlNumberList(msqueryPrice.str110)).Append(",");
                sqlBuilder.Append("'").Append(msqueryPrice.str120.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str130.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str140.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str150.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str160.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str170.Replace("'", "''")).Append("',");
                sqlBuilder.Append(msqueryPrice.str180 == "" ? "null" : SqlNumberList(msqueryPrice.str180)).Append(",");
                sqlBuilder.Append("'").Append(msqueryPrice.str190.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str200.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str210.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str220.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str230.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str240.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str250.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str260.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str270.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str280.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str290.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(curTime).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str310.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str320.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str330.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str340.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str350.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str360.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str370.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str380.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str390.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str400.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str410.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str420.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str430.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str440.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str450.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str460.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msqueryPrice.str470.Replace("'", "''")).Append("',");
                sqlBuilder.Append(msqueryPrice.str480 == "" ? "null" : SqlNumberList(msqueryPrice.str480)).Append(",");
                sqlBuilder.Append(msqueryPrice.str490 == "" ? "null" : SqlNumberList(msqueryPrice.str490)).Append(",");
                sqlBuilder.Append(msqueryPrice.str500 == "" ? "null" : SqlNumberList(msqueryPrice.str500)).Append(",");
                sqlBuilder.Append(msqueryPrice.str510 == "" ? "null" : SqlNumberList(msqueryPrice.str510)).Append(",");
                // The last numeric value keeps its trailing comma because strSql[1] follows.
                sqlBuilder.Append(msqueryPrice.str520 == "" ? "null" : SqlNumberList(msqueryPrice.str520)).Append(",");
                sqlBuilder.Append(strSql[1]).Append(")");
                sqlList.Add(sqlBuilder.ToString());
                sqlBuilder.Clear();

                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultNum = newMaxId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
                msqueryPrice = null;
                sqlBuilder = null;
                sqlList = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion


        #region 询价结果表
        /// <summary>
        /// 根据采购计划明细ID采购单ID查询询价结果表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetCheckAcceptInfoList(MsQuery msQuery)
        {
            DataSet dataSet = new DataSet();
            string sqlwhere = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                String query = msQuery.queryText;
                query = query.Replace("$$orderCode$$", "BUY_B1_20");
                query = query.Replace("$$yusuanCode$$", "BUY_B3_50");
                query = query.Replace("$$shenqingQaulity$$", "BUY_B3_90");
                query = query.Replace("$$yusuanMoney$$", "BUY_B3_90");
                query = query.Replace("$$category$$", "BUY_B3_90");
                query = query.Replace("$$assetType$$", "BUY_B3_90");
                query = query.Replace("$$providerName$$", "BUY_B3_90");
                query = query.Replace("$$xunJiaXinghao$$", "BUY_B3_90");
                query = query.Replace("$$buyQaulity$$", "BUY_B3_90");
                query = query.Replace("$$unitPrice$$", "BUY_B3_90");
                sqlwhere += " AND " + query;
            }

            string sql = " select *,a.bas_a1_40 as state,u.sys_a1_40 as queryPerson from buy_b3 "
                      + "   left join bas_a1 a on a.bas_a1_30=buy_b3_30 "
                      + " left join sys_a1 u on u.sys_a1_10=buy_b3_90 "
                      + " WHERE " + sqlwhere;
            sql += " order by buy_b3_10 desc";

            return dataSet;
        }




        /// <summary>
        /// 根据采购详细查询出有无推荐供应商以及询价单ID
        /// </summary>
        /// <param name="buyDetailId"></param>
        /// <returns></returns>
        public List<string> GetQueryPriceIdChkAcceptIdbyBuyDetailId(string buyDetailId)
        {
            // The result is a pair: element 0 is the quote key, element 1 the key of the BUY_B4
            // row that points at it, each '' when absent. If an exception occurs before the adds,
            // the list comes back empty, so code that reads [0] and [1] has to allow for that.
            List<string> queryIds = new List<string>();
            try
            {
                // Only recommended quotes (BUY_B3_100=1) of the given detail count, newest first.
                // The left join keeps a quote even when no BUY_B4 row references it. Example:
                // recommended quotes 5 and 9, with BUY_B4 row 2 pointing at 9, give ['9','2'].
                // Quote 9 with no BUY_B4 row gives ['9','']. No recommended quote gives ['','']
                // from the else branch.
                string sql = "select BUY_B3_10 as queryPriceId,BUY_B4_10 as chkAcceptId from BUY_B3 " +
                    " left join BUY_B4 ON BUY_B3_10=BUY_B4_20 WHERE BUY_B3_100=1 and BUY_B3_20=" + SqlNumberList(buyDetailId) + " order by buy_b3_10 desc ";
                DataSet dataSet = DataAccessor.ExecuteDataSet(sql);
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is used. DBNull.ToString gives '', so the IsNullOrEmpty
                    // checks keep an empty value empty.
                    string queryPriceId = dataSet.Tables[0].Rows[0]["queryPriceId"].ToString();
                    string chkAcceptId = dataSet.Tables[0].Rows[0]["chkAcceptId"].ToString();

                    queryIds.Add(string.IsNullOrEmpty(queryPriceId) ? "" : queryPriceId);
                    queryIds.Add(string.IsNullOrEmpty(chkAcceptId) ? "" : chkAcceptId);
                }
                else
                {
                    queryIds.Add("");
                    queryIds.Add("");
                }
            }
            catch
            {
            }

            return queryIds;
        }

        /// <summary>
        /// 是否有推荐供应商
        /// </summary>
        /// <returns></returns>
        public bool ValidateIsHaveTuiJianCompany(string buyDetailId, string queryPriceId)
        {
            bool flag = false;
            try
            {
                string sql = string.Empty;
                // Without queryPriceId, the check asks whether the detail has any recommended
                // quote. With it, the check asks whether some other quote of the detail is
                // recommended, so quote 9 is not counted against itself. buyDetailId is compared
                // as a quoted string, queryPriceId unquoted through SqlNumberList.
                if (string.IsNullOrEmpty(queryPriceId))
                {
                    sql = "SELECT * FROM BUY_B3 WHERE BUY_B3_20='" + SqlText(buyDetailId) + "' AND BUY_B3_100=1";
                }
                else
                {
                    sql = "SELECT * FROM BUY_B3 WHERE BUY_B3_20='" + SqlText(buyDetailId) + "'AND BUY_B3_10<>" + SqlNumberList(queryPriceId) + "  AND BUY_B3_100=1";
                }
                IDataReader dr = DataAccessor.ExecuteReader(sql);
                if (null != dr)
                {
                    // One row is enough: the loop sets flag on the first read and stops. The
                    // reader is closed explicitly because it is not in a using block.
                    while (dr.Read())
                    {
                        flag = true;
                        break;
                    }
                    dr.Close();
                }
            }
            catch
            {
            }
            // Any error returns false, the same answer as no other recommended quote.
            return flag;
        }

        /// <summary>
        /// 验证是否询价完整，没有询价信息，没有推荐的供应商都不允许进行采购审核操作
        /// 检验规则：有询价信息才可以继续下面的检验
        /// 检验：没有推荐供应商则弹出提示
        /// </summary>
        /// <param name="buyId"></param>
        /// <returns></returns>
        public MsResult checkQueryPriceProviderInfo(string buyId)
        {
            MsResult msResult = new MsResult();
            try
            {
                // Two SELECTs run in one batch, so the DataSet holds two tables: the plan's detail
                // keys, and every detail joined with its quotes and their recommendation flags. A
                // detail without quotes appears once in the second table, with a null
                // queryPriceId.
                string sql = "select buy_b2_10 as buyDetailId from buy_b2 where buy_b2_20=" + SqlNumberList(buyId) + " order by buy_b2_10 " +
                  " SELECT BUY_B2_10 as buyDetailId,BUY_B2_20 as buyId,BUY_B3_10 as queryPriceId, BUY_B3_100 as istuiJian " +
                  "  FROM buy_b2 left join buy_b3 on buy_b2_10=buy_b3_20 " +
                  "  where buy_b2_20=" + SqlNumberList(buyId) + " order by buyDetailId";
                DataSet dataset = DataAccessor.ExecuteDataSet(sql);
                DataTable dahuoliebiao = null;
                DataTable xunjiaqueren = null;
                int xunjiaShuliang = 0;
                int shuliang = 0;
                // The counting runs only when exactly two tables come back.
                if (null != dataset && dataset.Tables.Count == 2)
                {
                    dahuoliebiao = dataset.Tables[0];
                    xunjiaqueren = dataset.Tables[1];
                    if (dahuoliebiao.Rows.Count > 0)
                    {
                        for (int i = 0; i < dahuoliebiao.Rows.Count; i++)
                        {
                            // For each detail, rows holds the quotes attached to it.
                            // xunjiaShuliang is overwritten with that count on every pass, so
                            // after the loop it holds the count for the last detail in key order.
                            // shuliang counts the details that have no quote with istuiJian '1'.
                            string buyDetailId = dahuoliebiao.Rows[i]["buyDetailId"].ToString();
                            // Convert.ToInt32 parses the detail key for the filter expression, so
                            // a non-numeric key throws and is reported as -990.
                            DataRow[] rows = xunjiaqueren.Select(" buyDetailId=" + Convert.ToInt32(buyDetailId) + "and queryPriceId is not Null ");
                            int num = rows.Length;
                            xunjiaShuliang = num;
                            bool flag = false;
                            foreach (DataRow dr in rows)
                            {
                                if (dr["istuiJian"].ToString().Equals("1"))
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                shuliang++;
                            }
                        }
                    }
                }
                else
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:没有查到符合条件的信息!";
                }

                // The result code comes from the two counts. Both zero gives -1. Quotes present
                // with at least one detail lacking a recommended quote gives -2. No quotes with
                // such a detail gives -3. Otherwise the result is 1. Example: detail 4 has a
                // recommended quote and detail 7 has one unrecommended quote, so xunjiaShuliang is
                // 1, shuliang is 1, and the result is -2.
                if (xunjiaShuliang < 1 && shuliang == 0)
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "没有询价信息!";
                }
                else if (xunjiaShuliang >= 1 && shuliang > 0)
                {
                    msResult.resultNum = "-2";
                    msResult.resultMsg = "询价没有确认推荐供应商!";
                }
                else if (xunjiaShuliang < 1 && shuliang > 0)
                {
                    msResult.resultNum = "-3";
                    msResult.resultMsg = "没有询价信息!";
                }
                else
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "询价信息完整，可以进行审核操作！";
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
        /// 选择出类型
        /// </summary>
        /// <param name="buyId"></param>
        /// <returns></returns>
        public string GetCategoryTypeForBuyOrder(string buyId)
        {
            string categraoyType = string.Empty;
            try
            {
                // Reads BUY_B2_160 only from the plan's detail with the smallest key, so for
                // details 3 and 8 the value from 3 is returned. The result is '' when the plan has
                // no details or the query fails.
                string sql = "SELECT BUY_B2_160 FROM BUY_B2 WHERE BUY_B2_20=" + SqlNumberList(buyId) + " ORDER BY BUY_B2_10 ASC";
                DataSet dataset = DataAccessor.ExecuteDataSet(sql);
                if (null != dataset && dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0)
                {
                    categraoyType = dataset.Tables[0].Rows[0]["BUY_B2_160"].ToString();
                }
            }
            catch
            {
            }

            return categraoyType;
        }


        #endregion

    }
}
