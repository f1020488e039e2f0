/*
 * Holds part of ApplySQL for revert (退库) bills and draw (领用) bills. EamNewWebAppRevert creates a
 * revert bill, its detail rows and the matching asset status changes as one list of statements. It
 * accepts each asset through EamIsCheckAsset and EamGetStatusById before that list is executed.
 * The list and detail methods take a condition in MsQuery.queryText, swap its $$name$$ tokens for
 * column names and append it to a WHERE clause. Some of them run the query and map rows into
 * message objects; others only return the SQL text. GetRevertDataTable assembles revert bills,
 * their detail rows and their assets into a DataSet for export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;
using System.Xml.Linq;

namespace Callemex.Asm
{
    public partial class ApplySQL : IApply
    {
        #region 创建退库单和退库明细

        /// <summary>
        /// 退库单创建
        /// </summary>
        /// <param name="msRevert"></param>
        /// <param name="assetIds"></param>
        /// <param name="loginDeptId"></param>
        /// <returns></returns>
        public EamMsResult EamNewWebAppRevert(EamMsRevert msRevert,string assetIds,string loginDeptId)
        {
            // The result fields are filled only at the end, from the row count of the whole batch.
            EamMsResult result = new EamMsResult();
            List<string> oSQLList = new List<string>();
            StringBuilder oSB = new StringBuilder();
            //获取最大ID
            int iRetMaxID = 0;
            CommonCodeInterface codeInterface = new CommonCodeInterface();
            string retCode = string.Empty;
            // The bill code comes from the common code service for rule "052010". It is stored in
            // ASM_B10_60 and returned in ResultCode on success.
            XElement xml = codeInterface.CreateCode("052010");
            retCode = codeInterface.ParseCode(xml);

            #region 退库单主表操作语句

            // The 21 values below follow these columns in order. ASM_B10_60 gets retCode,
            // ASM_B10_130 gets retHandleDeptID, ASM_B10_200 gets retUserId again and ASM_B10_210
            // gets the current time. The blank columns are written as empty strings, not NULL.
            oSB.Append("INSERT INTO ASM_B10 (ASM_B10_10,ASM_B10_20,ASM_B10_30,ASM_B10_40,ASM_B10_50,ASM_B10_60,");
            oSB.Append(" ASM_B10_70,ASM_B10_80,ASM_B10_90,ASM_B10_100,ASM_B10_110,ASM_B10_120,ASM_B10_130,");
            oSB.Append(" ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,ASM_B10_190,ASM_B10_200,ASM_B10_210 ");
            oSB.Append(" )  VALUES (  ");
            // The same id becomes ASM_R10_20 of every detail row built below, which links those
            // rows to this bill.
            iRetMaxID = DataUtils.GetMaxId("ASM_B10", "ASM_B10_10");
            oSB.Append("'" + iRetMaxID + "',");
            oSB.Append("'" + msRevert.retUserId.Replace("'", "''") + "',");
            oSB.Append("'" + msRevert.retDt.Replace("'", "''") + "',");
            oSB.Append("'" + msRevert.retMemo.Replace("'", "''") + "',");
            oSB.Append("'" + msRevert.retDeptId.Replace("'", "''") + "',");
            oSB.Append("'" + retCode.Replace("'", "''") + "',");
            // The same state value is written to ASM_A1_380 of each accepted asset below.
            oSB.Append("'" + "105001" + "',");//退库状态,
            oSB.Append("'" + "" + "',");
            oSB.Append("'" + "" + "',");
            oSB.Append("'" + "" + "',");
            oSB.Append("'" + "" + "',");
            oSB.Append("'" + "" + "',");
            oSB.Append("'" + msRevert.retHandleDeptID.Replace("'", "''") + "',");
            oSB.Append("'" + "" + "',");
            oSB.Append("'" + msRevert.int150.Replace("'", "''") + "',");
            oSB.Append("'" + msRevert.int160.Replace("'", "''") + "',");
            oSB.Append("'" + "" + "',");
            oSB.Append("'" + "" + "',");
            oSB.Append("'" + "" + "',");
            oSB.Append("'" + msRevert.retUserId.Replace("'", "''") + "',");
            oSB.Append("'" + DateTime.Now.ToString() + "' )");
            oSQLList.Add(oSB.ToString());
            // Empties the builder so the loop can reuse it for each detail INSERT.
            oSB.Remove(0, oSB.ToString().Length);

            #endregion

            #region 退库明细表操作语句
            string assetId = "";

            string assetDeptId = string.Empty;
            string assetUserId = string.Empty;

            // Department and user for all listed assets are fetched once and matched per asset
            // below. They are stored in ASM_R10_30 and ASM_R10_40, which the export reads back as
            // the department and user from before the return.
            DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);
            string updateSql = string.Empty;
            //退库单明细信息

            if (!string.IsNullOrEmpty(assetIds))
            {
                // Every part is checked on its own. A bad part, an unknown asset or an asset in
                // another status empties the whole list, the master INSERT included, so nothing of
                // the bill is passed on. For example, "5,x" is refused, and so is "5,6" when asset
                // 6 is not in status 001002.
                string[] assetIdsArray = assetIds.Split(',');
                foreach (string s in assetIdsArray)
                {
                    // A single part holds no comma here, so this only checks that it parses as a
                    // long.
                    if (!IsIdList(s))
                    {
                        oSQLList.Clear();
                        break;
                    }
                    assetId = s;
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // The filter compares numerically and is safe to build from assetId
                        // because the part was validated just above.
                        DataRow[] dr = ds.Tables[0].Select(" ASM_A1_10=" + assetId);
                        if (dr.Length > 0)
                        {
                            assetDeptId = dr[0]["ASM_A1_100"].ToString();
                            assetUserId = dr[0]["ASM_A1_110"].ToString();
                        }
                    }

                    oSB.Append("INSERT INTO ASM_R10 (ASM_R10_10,ASM_R10_20,ASM_R10_30,ASM_R10_40) VALUES (");
                    oSB.Append("'" + assetId + "',");
                    oSB.Append("'" + iRetMaxID.ToString() + "',");
                    oSB.Append("'" + assetDeptId + "',");
                    oSB.Append("'" + assetUserId + "')");
                    // The asset must have a row with ASM_A1_70='0', and its ASM_A1_120 must be
                    // 001002. The && keeps EamGetStatusById from running on an id that
                    // EamIsCheckAsset rejected.
                    if (EamIsCheckAsset(assetId) && EamGetStatusById(assetId) == "001002")
                    {
                        oSQLList.Add(oSB.ToString());

                        // Each accepted asset gets ASM_A1_370 = 051001 and ASM_A1_380 = 105001 in
                        // the same batch as its detail row.
                        updateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='105001' WHERE ASM_A1_10 IN (" + assetId + ")";

                        oSQLList.Add(updateSql);

                        updateSql = "";
                    }
                    else
                    {
                        oSQLList.Clear();
                        break;
                    }
                    oSB.Remove(0, oSB.ToString().Length);
                }
            }

            #endregion
            //退库单,退库单明细.资产状态
            int rowCount = DataAccessor.ExecuteNonQuery(oSQLList);
            // A count of zero or less is reported with the busy message, whatever the cause. That
            // includes a list cleared by a rejected asset. With an empty assetIds the loop is
            // skipped and only the master INSERT is sent.
            if (rowCount > 0)
            {
                result.ResultNum = "1";
                result.ResultMsg = "保存成功";
                result.ResultCode = retCode;
            }
            else
            {
                result.ResultNum = "-1";
                result.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            return result;
        }
        /// <summary>
        /// 判断是否为逗号分隔的数字ID列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static bool IsIdList(string ids)
        {
            // Null or empty input is rejected outright.
            if (string.IsNullOrEmpty(ids))
            {
                return false;
            }
            long id;
            foreach (string part in ids.Split(','))
            {
                // With the default integer style, surrounding spaces and a leading sign are
                // accepted. An empty part fails, as in "1,,2" or a trailing comma. For example,
                // "12,30" passes and "12,a" does not.
                if (!long.TryParse(part, out id))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 判断退库是否重复
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private bool EamIsCheckAsset(string assetId)
        {
            bool exists = true;
            // A non-numeric list returns false before any SQL exists, which is what lets assetId
            // go straight into the IN clause below.
            if (!IsIdList(assetId))
            {
                return false;
            }
            string sQuery = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = DataAccessor.ExecuteDataSet(sQuery);
            // One matching row with ASM_A1_70='0' is enough for true.
            if (ds.Tables[0].Rows.Count > 0)
            {
                exists = true;
            }
            else
            {
                exists = false;
            }
            return exists;
        }
        /// <summary>
        /// Has no id check of its own. In EamNewWebAppRevert it runs only after EamIsCheckAsset has
        /// accepted the same id.
        /// </summary>
        private string EamGetStatusById(string assetId)
        {
            string status = string.Empty;
            string sQuery = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = DataAccessor.ExecuteDataSet(sQuery);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row's ASM_A1_120 is returned. With no row the result is empty,
                // which never equals 001002.
                status = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else
            {
                status = "";
            }
            return status;
        }
        #endregion

        #region 低值易耗品领用管理

        /// <summary>
        /// 取得领用单列表的基础信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public List<Callemex.Asm.Message.MsDraw> GetApplyObject(MsQuery msquery)
        {
            List<Callemex.Asm.Message.MsDraw> msDrawList = new List<Callemex.Asm.Message.MsDraw>();
            try
            {
                // The constant 1=1 lets the optional condition be joined with AND. Only
                // $$applyId$$ is replaced here, so "$$applyId$$=3" becomes "ASM_B2_10=3".
                string strWhere = " 1=1 ";
                string queryText;
                if (!string.IsNullOrEmpty(msquery.queryText)) //过滤标志
                {
                    queryText = msquery.queryText;
                    queryText = queryText.Replace("$$applyId$$", "ASM_B2_10");
                    strWhere += " AND " + queryText;
                }
                #region SQL
                // Each of the seven joins is wrapped in parentheses around the ones before it, so
                // the count of opening parentheses after FROM must match the join count. LEFT JOIN
                // keeps a bill whose user, department, place or state has no match. Those name
                // columns then read as empty strings, because DBNull converts to "".
                string strSQL = "  select ASM_B2_10, ASM_B2_20, ASM_B2_30,C.SYS_A2_20 AS acceptSYS_A2_20, " +
                                " A.SYS_A1_40 AS acceptSYS_A1_40, ASM_B2_40, ASM_B2_50, ASM_B2_60,  " +
                                "  ASM_B2_70, ASM_B2_80, ASM_B2_90, ASM_B2_100, ASM_B2_110, " +
                                "   ASM_B2_90 AS pizhunren, ASM_B2_120 AS pizhunDate,ASM_B2_130 AS zcyongtu,  "+
                                "  ASM_B2_140 AS saveAddressId,D.DIC_A5_40 AS saveAddress, ASM_B2_150 AS manageSYS_A2_10, " +
                                "   M.SYS_A2_20 AS manageDeptName,B1.BAS_A1_40 AS drawStateName,ASM_B2_60 AS drawCode, " +
                                "  ASM_B2_160, ASM_B2_170, ASM_B2_180, ASM_B2_190, ASM_B2_200, ASM_B2_210, " +
                                "  ASM_B2_220, ASM_B2_230, ASM_B2_240, ASM_B2_250, ASM_B2_260, ASM_B2_270, " +
                                "   ASM_B2_280, ASM_B2_290, ASM_B2_300 ,E.SYS_A1_40 AS confirmUser,F.SYS_A1_40 AS updateUser "+
                                "  from (((((((ASM_B2 B "+
                                "  LEFT JOIN SYS_A1 A ON A.SYS_A1_10=B.ASM_B2_30) "+
                                "  LEFT JOIN SYS_A2 C ON C.SYS_A2_10=B.ASM_B2_20) "+
                                " LEFT JOIN DIC_A5 D ON D.DIC_A5_10=B.ASM_B2_140) "+
                                " LEFT JOIN SYS_A2 M ON M.SYS_A2_10=B.ASM_B2_150) "+
                                " LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B.ASM_B2_80) "+
                                "  LEFT JOIN SYS_A1 E ON E.SYS_A1_10=B.ASM_B2_250) "+
                                "   LEFT JOIN SYS_A1 F ON F.SYS_A1_10=B.ASM_B2_210) "+ 
                                "   WHERE " + strWhere;
                #endregion
                // The reader is disposed when the block ends, even if mapping throws.
                using (IDataReader idReader = DataAccessor.ExecuteReader(strSQL))
                {
                    while (idReader.Read())
                    {
                        Callemex.Asm.Message.MsDraw msDraw = new MsDraw();
                        msDraw.drawRecId = idReader["ASM_B2_10"].ToString();
                        msDraw.drawDeptId = idReader["ASM_B2_20"].ToString();
                        // drawDeptName comes from C, joined on ASM_B2_20. drawUserName comes from
                        // A, joined on ASM_B2_30.
                        msDraw.drawDeptName = idReader["acceptSYS_A2_20"].ToString();
                        msDraw.drawUserId = idReader["ASM_B2_30"].ToString();
                        msDraw.drawUserName = idReader["acceptSYS_A1_40"].ToString();
                        msDraw.drawDt = idReader["ASM_B2_40"].ToString();
                        msDraw.drawMemo = idReader["ASM_B2_50"].ToString();
                        msDraw.drawCode = idReader["ASM_B2_60"].ToString();
                        msDraw.currWfmId = idReader["ASM_B2_70"].ToString();
                        msDraw.drawState = idReader["ASM_B2_80"].ToString();
                        msDraw.string90 = idReader["ASM_B2_90"].ToString();
                        msDraw.string100 = idReader["ASM_B2_100"].ToString();
                        msDraw.string110 = idReader["ASM_B2_110"].ToString();
                        msDraw.string120 = idReader["pizhunDate"].ToString();
                        msDraw.string130 = idReader["zcyongtu"].ToString();
                        msDraw.int140 = idReader["saveAddressId"].ToString();
                        msDraw.saveAddressName = idReader["saveAddress"].ToString();
                        msDraw.int150 = idReader["manageSYS_A2_10"].ToString();
                        msDraw.manageDeptName = idReader["manageDeptName"].ToString();
                        // drawStateName is looked up in BAS_A1 by matching BAS_A1_30 to ASM_B2_80.
                        msDraw.drawStateName = idReader["drawStateName"].ToString();
                        // drawCode is written a second time from the alias of the same ASM_B2_60
                        // column, so its value does not change.
                        msDraw.drawCode = idReader["drawCode"].ToString();
                        msDraw.int160 = idReader["ASM_B2_160"].ToString();
                        msDraw.int170 = idReader["ASM_B2_170"].ToString();
                        msDraw.int180 = idReader["ASM_B2_180"].ToString();
                        msDraw.category190 = idReader["ASM_B2_190"].ToString();
                        msDraw.category200 = idReader["ASM_B2_200"].ToString();
                        msDraw.modifyUserId = idReader["ASM_B2_210"].ToString();
                        msDraw.modifyDate = idReader["ASM_B2_220"].ToString(); 
                        // modifyUserName comes from F, joined on ASM_B2_210. int250Name comes from
                        // E, joined on ASM_B2_250.
                        msDraw.modifyUserName = idReader["updateUser"].ToString();
                        msDraw.string230 = idReader["ASM_B2_230"].ToString();
                        msDraw.int240 = idReader["ASM_B2_240"].ToString();
                        msDraw.int250 = idReader["ASM_B2_250"].ToString();
                        msDraw.int250Name = idReader["confirmUser"].ToString();
                        msDraw.string260 = idReader["ASM_B2_260"].ToString();
                        msDraw.string270 = idReader["ASM_B2_270"].ToString();
                        msDraw.string280 = idReader["ASM_B2_280"].ToString();
                        msDraw.string290 = idReader["ASM_B2_290"].ToString();
                        msDraw.string300 = idReader["ASM_B2_300"].ToString();
                        
                        msDrawList.Add(msDraw);
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return msDrawList;
        }
        /// <summary>
        /// 取得领用单明细SQL语句
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetApplyDetailSQL(MsQuery msQuery)
        {
            try
            {
                // Nothing is executed here; callers get a parenthesized SELECT text. queryText
                // must be a non-empty condition, because it follows "AND" with no 1=1 fallback.
                string queryText = msQuery.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$drawUserId$$", "ASM_B2_30");
                    queryText = queryText.Replace("$$drawDeptId$$", "ASM_B2_20");
                    queryText = queryText.Replace("$$drawDt$$", "ASM_B2_40");
                }
                #region SQL
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append(" ( SELECT  ");
                // One key per asset within a bill: asset 15 in draw 3 gives "15_3".
                sbSQL.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B2_10) AS ID, ");
                sbSQL.Append(" A.ASM_A1_10 AS assetId,A.ASM_A1_20 AS assetCode,A.ASM_A1_50 AS assetName,");
                sbSQL.Append(" B.ASM_B2_60 AS applyCode,B.ASM_B2_10 AS applyId,B.ASM_B2_50 AS applyMemo,");
                sbSQL.Append(" B.ASM_B2_40 AS signDate,B.ASM_B2_260 as confirmTime, ");
                sbSQL.Append(" S2.SYS_A2_20 AS applySYS_A2_20,S1.SYS_A1_40 AS applySYS_A1_40,");
                sbSQL.Append(" C.BAS_A1_40 AS applyState,D.DIC_A4_40 AS assetCategory ");
                sbSQL.Append(" FROM ((((((ASM_B2 B ");
                sbSQL.Append(" LEFT JOIN ASM_R2 R ON "); 
                sbSQL.Append("  R.ASM_R2_20=B.ASM_B2_10)");
                sbSQL.Append(" LEFT JOIN ASM_A1 A ON ");
                sbSQL.Append(" A.ASM_A1_10=R.ASM_R2_10)");
                sbSQL.Append(" LEFT JOIN SYS_A2 S2 ON "); 
                sbSQL.Append("  B.ASM_B2_20 = S2.SYS_A2_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A1 S1 ON "); 
                sbSQL.Append("  B.ASM_B2_30 = S1.SYS_A1_10) ");
                sbSQL.Append(" LEFT JOIN BAS_A1 C ON " ); 
                sbSQL.Append("  B.ASM_B2_80 = C.BAS_A1_30) ");
                sbSQL.Append(" LEFT JOIN DIC_A4 D ON ");
                sbSQL.Append("  A.ASM_A1_80=D.DIC_A4_10)");
                // Testing a column of the LEFT JOINed asset drops draws with no linked asset row,
                // since NULL never equals '0'.
                sbSQL.Append(" WHERE A.ASM_A1_70='0' AND ");
                sbSQL.Append(queryText);
                sbSQL.Append(" ORDER BY B.ASM_B2_60 DESC )");
                #endregion
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 领用单列表 - 查询领用单基本信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetDrawInfoSQL(MsQuery msQuery)
        {
            try
            {
                // Uses the same tokens as GetApplyDetailSQL. An empty queryText leaves "WHERE"
                // with nothing after it, so callers must supply a condition.
                string queryText = msQuery.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$drawUserId$$", "ASM_B2_30");
                    queryText = queryText.Replace("$$drawDeptId$$", "ASM_B2_20");
                    queryText = queryText.Replace("$$drawDt$$", "ASM_B2_40");
                }

                #region  SQL
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append(" (");
                sbSQL.Append(" SELECT distinct ASM_B2.*,A.SYS_A2_20 AS drawDeptName,B.SYS_A1_40 AS drawUserName,");
                sbSQL.Append(" C.BAS_A1_40  AS applyState, CR.SYS_A1_40 AS confirmPerson ");
                sbSQL.Append(" FROM ((((((ASM_B2");
                // INNER JOIN lists only draws with at least one ASM_R2 row. DISTINCT folds the
                // copy that each detail row produces back into one row per bill, since no selected
                // column comes from ASM_R2 or S.
                sbSQL.Append(" INNER JOIN ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20) ");
                sbSQL.Append(" LEFT JOIN SYS_A2 A ON ASM_B2.ASM_B2_20 = A.SYS_A2_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A1 B ON ASM_B2.ASM_B2_30 = B.SYS_A1_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A1 CR ON ASM_B2.ASM_B2_250 = CR.SYS_A1_10) ");
                // None of S's columns is selected; only a condition in queryText can make use of
                // it.
                sbSQL.Append(" LEFT JOIN ASM_A1 S ON ASM_R2.ASM_R2_10 = S.ASM_A1_10) ");
                sbSQL.Append(" LEFT JOIN BAS_A1 C ON ASM_B2.ASM_B2_80 = C.BAS_A1_30) ");
                sbSQL.Append(" WHERE "+queryText);
		        sbSQL.Append(" order by asm_b2_60 desc");
                sbSQL.Append(" ) ");
                #endregion
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion
       
        #region  退库单据列表
        /// <summary>
        /// 取得退库单基本信息List对象
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRevert> GetRevertObject(MsQuery msQuery)
        {
            List<MsRevert> msRevertList = new List<MsRevert>();
            try
            {
                // The constant 1=1 lets the optional condition be joined with AND. Only
                // $$revertId$$ is replaced, for example "$$revertId$$=4" becomes "ASM_B10_10=4".
                string strWhere = " 1=1 ";
                string queryText;
                if (!string.IsNullOrEmpty(msQuery.queryText)) //过滤标志
                {
                    queryText = msQuery.queryText;
                    queryText = queryText.Replace("$$revertId$$", "ASM_B10_10");
                    strWhere += " AND " + queryText;
                }
                #region SQL
                // Each of the six joins is wrapped in parentheses around the ones before it. The
                // LEFT JOINs keep bills whose referenced users, departments or state have no
                // match, and those names then read as empty strings.
                string strSQL = "  SELECT ASM_B10_10, ASM_B10_20, ASM_B10_30, ASM_B10_40, ASM_B10_50,ASM_B10_130,ASM_B10_70,ASM_B10_80, "+	  
                                "   ASM_B10_120,ASM_B10_210,ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,"+
                                "  ASM_B10_190,ASM_B10_200,ASM_B10_120,ASM_B10_230,ASM_B10_240,ASM_B10_250,ASM_B10_260,"+
                                "  U.SYS_A1_40 AS SYS_A1_40, D.SYS_A2_20 AS useDept, T.SYS_A2_20 AS tukuSYS_A2_20,"+ 
                                "   B1.BAS_A1_40 AS retStateName,ASM_B10_60 AS retRecCode,E.SYS_A1_40 AS modifyUser,F.SYS_A1_40 AS confirmUser "+
                                "  from ((((((ASM_B10 A "+
                                "   LEFT JOIN SYS_A1 U ON A.ASM_B10_20=U.SYS_A1_10) "+
                                "   LEFT JOIN SYS_A2 D ON A.ASM_B10_50=D.SYS_A2_10) "+
                                "  LEFT JOIN SYS_A2 T ON A.ASM_B10_130=T.SYS_A2_10) "+
                                " LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=A.ASM_B10_70) "+   
                                "   LEFT JOIN SYS_A1 E ON A.ASM_B10_200=E.SYS_A1_10) "+
                                "   LEFT JOIN SYS_A1 F ON A.ASM_B10_140=F.SYS_A1_10) "+
                                "   WHERE " + strWhere;
                #endregion
                using (IDataReader idReader = DataAccessor.ExecuteReader(strSQL))
                {
                    MsRevert msRevert = null;
                    while (idReader.Read())
                    {
                        msRevert = new MsRevert();
                        msRevert.retRecId = idReader["ASM_B10_10"].ToString();//退库单ID
                        msRevert.retUserId = idReader["ASM_B10_20"].ToString();//负责人
                        // The name comes from U, joined on ASM_B10_20.
                        msRevert.retUserName = idReader["SYS_A1_40"].ToString();//经办人
                        msRevert.retDeptId = idReader["ASM_B10_50"].ToString();
                        // The department name comes from D, joined on ASM_B10_50.
                        msRevert.retDeptName = idReader["useDept"].ToString();
                        msRevert.retDt = idReader["ASM_B10_30"].ToString();
                        msRevert.retMemo = idReader["ASM_B10_40"].ToString();
                        msRevert.int130 = idReader["ASM_B10_130"].ToString();//存放机构ID
                        msRevert.int130Name = idReader["tukuSYS_A2_20"].ToString();//存放机构
                        msRevert.retRecCode = idReader["retRecCode"].ToString();//单据编号
                        msRevert.retState = idReader["ASM_B10_70"].ToString();//单据状态
                        msRevert.retStateName = idReader["retStateName"].ToString();//单据状态名称
                        msRevert.string80 = idReader["ASM_B10_80"].ToString();
                        // EamNewWebAppRevert writes the creation time to ASM_B10_210 and the
                        // creating user to ASM_B10_200. For a bill it creates, these two fields
                        // read the creation time and the creator.
                        msRevert.modifyDate = idReader["ASM_B10_210"].ToString();
                        msRevert.modifyUserName = idReader["modifyUser"].ToString();//修改人
                        msRevert.string120 = idReader["ASM_B10_120"].ToString();//确认时间
                        msRevert.int140 = idReader["ASM_B10_140"].ToString();//确认人ID
                        msRevert.int140Name = idReader["confirmUser"].ToString();//确认人

                        msRevertList.Add(msRevert);
                    }
                    idReader.Close();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return msRevertList;
        }

        /// <summary>
        /// 取得退库单列表的SQL语句
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRevertInfoListSQL(MsQuery msQuery)
        {
            try
            {
                // queryText must be a non-empty condition, because it is appended directly after
                // WHERE. For example, "$$retState$$='105001'" becomes "ASM_B10_70='105001'".
                string queryText = msQuery.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$retUserId$$", "ASM_B10_20");
                    queryText = queryText.Replace("$$DeptId$$", "ASM_B10_50");
                    queryText = queryText.Replace("$$retDt$$", "ASM_B10_30");
                    queryText = queryText.Replace("$$retState$$", "ASM_B10_70");
                }
                LoginUser user = Callemex.Utils.Common.MsLoginUser;

                #region  SQL
                StringBuilder sbSQL = new StringBuilder();
                // LEFT JOIN ASM_R10 keeps bills that have no detail rows. DISTINCT folds the extra
                // row that each detail produces back into one row per bill, since no column of
                // ASM_R10 or S is selected.
                sbSQL.Append(" (SELECT distinct ASM_B10.*,A.SYS_A2_20 AS retDeptName,B.SYS_A1_40 AS retUserName,");
                sbSQL.Append(" C.SYS_A2_20 AS capDeptName, D.BAS_A1_40 AS returnState,M.SYS_A1_40 AS modifyPerson,");
                sbSQL.Append(" CR.SYS_A1_40 AS confirmPerson FROM ((((((((ASM_B10 ");
                sbSQL.Append(" LEFT JOIN ASM_R10 on ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20) ");
                sbSQL.Append(" LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_50 = A.SYS_A2_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A1 B ON ASM_B10.ASM_B10_20 = B.SYS_A1_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A1 M ON ASM_B10.ASM_B10_200 = M.SYS_A1_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A1 CR ON ASM_B10.ASM_B10_140 = CR.SYS_A1_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A2 C ON ASM_B10.ASM_B10_130=C.SYS_A2_10)");
                sbSQL.Append(" LEFT JOIN ASM_A1 S ON ASM_R10.ASM_R10_10 = S.ASM_A1_10) ");
                sbSQL.Append(" LEFT JOIN BAS_A1 D ON ASM_B10.ASM_B10_70 = D.BAS_A1_30) ");
                sbSQL.Append(" WHERE " + queryText);
                // Newest bill codes come first, ordered by ASM_B10_60 descending.
                sbSQL.Append(" order by asm_b10_60 desc ) ");
                #endregion
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {

                throw ex;
            }
           
        }

        /// <summary>
        /// 退库单列表详细SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRevertDetailSQL(MsQuery msQuery)
        {
            try
            {
                LoginUser user = Callemex.Utils.Common.MsLoginUser;
                // $$assetType$$ maps to ASM_A1_60 of the joined asset. The other tokens map to
                // bill columns. queryText must be non-empty, because it follows "AND".
                string queryText = msQuery.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$revertUserId$$", "ASM_B10_20");
                    queryText = queryText.Replace("$$revertDeptId$$", "ASM_B10_50");
                    queryText = queryText.Replace("$$revertDt$$", "ASM_B10_30");
                    queryText = queryText.Replace("$$revertState$$", "ASM_B10_70");
                    queryText = queryText.Replace("$$assetType$$", "ASM_A1_60");
                }
                #region SQL
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append(" ( SELECT ");
                // One key per asset within a bill: asset 15 in revert bill 4 gives "15_4".
                sbSQL.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B10_10) AS ID, ");
                sbSQL.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
                sbSQL.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B10_60 AS REVERTCODE,B.ASM_B10_10 AS REVERTID,");
                sbSQL.Append(" S2.SYS_A2_20 AS REVERTEPTNAME,S1.SYS_A1_40 AS REVERTUSERNAME,B.ASM_B10_30 AS REVERTDATE,");
                sbSQL.Append(" B.ASM_B10_40 AS REVERTMEMO,C.BAS_A1_40 AS REVERTSTATE,B.ASM_B10_120 AS CONFIRMTIME");
                sbSQL.Append("  FROM ((((((ASM_B10 B");
                sbSQL.Append(" LEFT JOIN ASM_R10 R ON ");
                sbSQL.Append("  B.ASM_B10_10=R.ASM_R10_20)");
                sbSQL.Append(" LEFT JOIN ASM_A1 A ON ");
                sbSQL.Append("  R.ASM_R10_10=A.ASM_A1_10)");
                sbSQL.Append(" LEFT JOIN SYS_A2 S2 ON ");
                sbSQL.Append("  B.ASM_B10_50 = S2.SYS_A2_10) ");
                sbSQL.Append(" LEFT JOIN SYS_A1 S1 ON ");
                sbSQL.Append("  B.ASM_B10_20 = S1.SYS_A1_10) ");
                sbSQL.Append(" LEFT JOIN BAS_A1 C ON ");
                sbSQL.Append("  B.ASM_B10_70 = C.BAS_A1_30) ");
                sbSQL.Append(" LEFT JOIN DIC_A4 D ON ");
                sbSQL.Append("  A.ASM_A1_80=D.DIC_A4_10)");
                // Bills with no linked asset row drop out here, because the LEFT JOINed ASM_A1_70
                // is NULL for them.
                sbSQL.Append(" WHERE A.ASM_A1_70='0' AND ");
                sbSQL.Append(queryText);
                sbSQL.Append(" ORDER BY B.ASM_B10_30 DESC )");
                #endregion
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion
        #region 数据导出(领用退库)
        /// <summary>
        /// 获取退库单导出需要的DataTable
        /// </summary>
        public DataSet GetRevertDataTable(string recordId)
        {
            // The ids are later placed directly into IN lists, so an invalid list throws before
            // any SQL is built.
            if (!IsIdList(recordId))
            {
                throw new ArgumentException("recordId");
            }
            DataSet dsResult = new DataSet();
            StringBuilder sbQuerrySQL = new StringBuilder();
            // Holds the ids of all assets on these bills, comma-joined. It is empty when no detail
            // rows exist.
            string assetIds = GetAssetIdForByRevertId(recordId);
            // The Chinese aliases become the column names of the exported table.
            sbQuerrySQL.Append(" select ");
            sbQuerrySQL.Append(" B.ASM_B10_60 as 单据编号,B.ASM_B10_70 as 单据状态,");
            sbQuerrySQL.Append(" D.SYS_A2_20 as 经办部门,U.SYS_A1_40 as 经办人员 ,E.SYS_A2_20 AS 退库部门,");
            sbQuerrySQL.Append(" B.ASM_B10_30 as 登记时间,B.ASM_B10_40 as 退库备注,s1.SYS_A1_40 as 录入人员,");
            sbQuerrySQL.Append(" B.ASM_B10_210 as 修改时间,B.ASM_B10_120 as 确认时间,S2.SYS_A2_20 as 所属部门,");
            sbQuerrySQL.Append(" B.ASM_B10_9995 as 创建时间,B.ASM_B10_10 AS id  ");
            sbQuerrySQL.Append(" from (((((ASM_B10 B ");
            sbQuerrySQL.Append(" left join SYS_A2 D on D.SYS_A2_10=B.ASM_B10_50)");
            sbQuerrySQL.Append(" left join SYS_A2 E on E.SYS_A2_10=B.ASM_B10_130)");
            sbQuerrySQL.Append(" left join SYS_A1 U on U.SYS_A1_10=B.ASM_B10_20) ");
            sbQuerrySQL.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B10_9994 = S1.SYS_A1_10) ");
            sbQuerrySQL.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B10_9991 = S2.SYS_A2_10) ");
            sbQuerrySQL.Append(" where ASM_B10_10 in (").Append(recordId).Append(") ");
            sbQuerrySQL.Append(";");
            // ExecuteDataSet is expected to return a table here. The builder is then cleared so
            // the detail query can reuse it.
            DataTable dtRevert = DataAccessor.ExecuteDataSet(sbQuerrySQL.ToString()).Tables[0];
            sbQuerrySQL.Clear();
            // Each detail row carries the department and user stored in ASM_R10 when the bill was
            // created, together with the asset code used for matching below.
            sbQuerrySQL.Append(" SELECT U.SYS_A1_40 AS 退库前使用人员,D.SYS_A2_20 as 退库前使用部门,A.ASM_A1_20 as 资产编号");
            sbQuerrySQL.Append(" FROM (((ASM_R10  R ");
            sbQuerrySQL.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R10_40 = U.SYS_A1_10) ");
            sbQuerrySQL.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R10_30 = D.SYS_A2_10) ");
            sbQuerrySQL.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R10_10) ");
            sbQuerrySQL.Append(" where R.ASM_R10_20 in (").Append(recordId).Append(") ");
            // When assetIds is empty, the asset filter is left out instead of writing an empty IN
            // list.
            if (!string.IsNullOrEmpty(assetIds))
            {
                sbQuerrySQL.Append(" and R.ASM_R10_10 in (").Append(assetIds).Append(") ");
            }
            sbQuerrySQL.Append(";");
            DataTable dtRevertRel = DataAccessor.ExecuteDataSet(sbQuerrySQL.ToString()).Tables[0];
            sbQuerrySQL.Clear();
            DataTable dtAssetResult = null;
            // Assets are fetched one bill at a time so that each row can be tagged with its bill
            // id.
            string[] recordIdsArray = recordId.Split(',');
            if (recordIdsArray.Length > 0)
            {
                AssetBLL assetBLL = new AssetBLL();
                for (int i = 0; i < recordIdsArray.Length; i++)
                {
                    // The part is safe to concatenate because the whole recordId passed IsIdList
                    // above.
                    string querrySql = "SELECT ASM_R10_10 FROM ASM_R10 WHERE ASM_R10_20=" + recordIdsArray[i];
                    // The subquery of this bill's asset ids is handed to GetAssetSQL, and the SQL
                    // it returns is executed.
                    string sql = assetBLL.GetAssetSQL(querrySql);
                    DataTable dtTemp = DataAccessor.ExecuteDataSet(sql).Tables[0];
                    // The id column is added before the first Clone, so the accumulated table's
                    // schema includes it. Every later dtTemp gets the same column so the row
                    // values line up.
                    DataColumn dc = new System.Data.DataColumn("id", typeof(string));
                    dtTemp.Columns.Add(dc);
                    if (null == dtAssetResult)
                    {
                        dtAssetResult = dtTemp.Clone();
                    }

                    foreach (DataRow dr in dtTemp.Rows)
                    {
                        dr["id"] = recordIdsArray[i];
                        // Values are copied through ItemArray because a DataRow can belong to only
                        // one table.
                        dtAssetResult.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
        }
            // A table is added only when it has rows, so callers must look up "revert",
            // "revertRel" and "asset" by name and allow for missing ones.
            if (null != dtRevert && dtRevert.Rows.Count > 0)
            {
                dtRevert.TableName = "revert";
                // Copy is needed because dtRevert already belongs to the DataSet that
                // ExecuteDataSet returned, and a table can be in only one DataSet.
                dsResult.Tables.Add(dtRevert.Copy());
            }
            if (null != dtRevertRel && dtRevertRel.Rows.Count > 0)
            {
                dtRevertRel.TableName = "revertRel";
                dsResult.Tables.Add(dtRevertRel.Copy());
            }

            // Adds the pre-return department and user to each asset row, matched on asset code.
            if ((dtRevertRel != null) && (null != dtAssetResult))
            {
                DataColumn dcDept = new DataColumn("退库前使用部门", typeof(string));
                dtAssetResult.Columns.Add(dcDept);
                DataColumn dcUser = new DataColumn("退库前使用人员", typeof(string));
                dtAssetResult.Columns.Add(dcUser);
                DataRow[] drRel = null;
                for (int i = 0; i < dtAssetResult.Rows.Count; i++)
                {
                    // Relies on the asset SQL producing a column named 资产编号. When one asset code
                    // appears under several bills, every such row takes the first matching detail
                    // row's values.
                    string assetCode = dtAssetResult.Rows[i]["资产编号"].ToString();
                    // Single quotes are doubled so the code stays a valid literal in the DataTable
                    // filter expression.
                    drRel = dtRevertRel.Select(" 资产编号='" + assetCode.Replace("'", "''") + "'");
                    if(null != drRel && drRel.Length >0)
                    {
                        dtAssetResult.Rows[i]["退库前使用部门"] = drRel[0]["退库前使用部门"].ToString();
                        dtAssetResult.Rows[i]["退库前使用人员"] = drRel[0]["退库前使用人员"].ToString();
                    }

                }
            }
            // The asset table is named "asset" only here, after the two merged columns have been
            // added.
            if (null != dtAssetResult && dtAssetResult.Rows.Count > 0)
            {
                dtAssetResult.TableName = "asset";
                dsResult.Tables.Add(dtAssetResult.Copy());
            }
            sbQuerrySQL = null;
            return dsResult;
        }
        /// <summary>
        /// 根据RecordID查找出所有相关资产
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        private string GetAssetIdForByRevertId(string recordId)
        {
            if (!IsIdList(recordId))
            {
                throw new ArgumentException("recordId");
            }
            // recordId has passed IsIdList just above, so it goes straight into the IN list.
            string querySql = "select ASM_R10_10 from ASM_R10 where ASM_R10_20 in (" + recordId + ")";
            StringBuilder assetIds = new StringBuilder();
            string assetIdStr = "";
            using (IDataReader dataReader = DataAccessor.ExecuteReader(querySql))
            {
                while (dataReader.Read())
                {
                    // A comma is added before every value except the first. For example, rows 4
                    // and 9 give "4,9".
                    assetIds.Append(string.IsNullOrEmpty(assetIds.ToString()) ? dataReader["ASM_R10_10"].ToString() : "," + dataReader["ASM_R10_10"].ToString());
                }
                dataReader.Close();
            }
            // Trimming removes any comma left at either end. The result is empty when the bills
            // have no detail rows.
            assetIdStr = assetIds.ToString().Trim(',');
            assetIds = null;
            return assetIdStr;
        }
        #endregion
    }
}
