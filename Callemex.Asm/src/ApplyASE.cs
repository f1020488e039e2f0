/*
 * Reads and writes asset draw (领用) and return (退库) documents: draw headers in ASM_B2 with asset
 * links in ASM_R2, return headers in ASM_B10 with asset links in ASM_R10, and the asset rows in
 * ASM_A1 whose holder and status columns each operation rewrites. Nearly every method builds SQL
 * by string concatenation and passes it to DataAccessor, either as one reader or data-set query or
 * as a list of statements sent in a single ExecuteNonQuery call, where a positive count means
 * success. SaveDrawInfo and SaveRevertInfo choose insert or update by whether the record id is
 * empty. Confirmation, deletion and workflow-id updates are separate calls that take ids or the
 * relation tables from GetRelationInfoByApplyIds and GetRelationInfoByReturnIds. Write failures
 * mostly come back as code -990 in MsResult, while the query and report methods mostly rethrow,
 * and the current user is read from MsLoginUser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysLogin;
using Callemex.SysDictionary;
using Callemex.Asm.Message;
namespace Callemex.Asm
{
    #region 领用、退库
    /// <summary>
    /// 资产领用
    /// </summary>
    public class ApplyASE:IApply
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a single-quoted SQL literal
            // without closing it early; for example O'Neil becomes O''Neil. A null input returns
            // null, and concatenating that null adds nothing, so the literal it was meant to fill
            // ends up as ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 保存领用信息
        /// </summary>
        /// <returns></returns>
        public MsResult SaveDrawInfo(MsDraw msDrawInfo)
        {
            // Chooses the path from drawRecId: a null or empty id means a new draw and goes to the
            // private saveDrawInfo, which allocates an id and inserts the header and links; any
            // other value goes to UpdateDrawInfo, which rewrites the row with that id. The
            // MsResult returned is the one the chosen method builds, so callers see its codes: the
            // id on success, -1 when nothing was written, -990 on an exception.
            MsResult msResult = new MsResult();
            // A null argument is rejected before any database work, with the code -999, which
            // neither save path produces, so callers can tell a missing argument apart from a
            // failed save.
            if (null == msDrawInfo)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            if (string.IsNullOrEmpty(msDrawInfo.drawRecId))
            {
                msResult = saveDrawInfo(msDrawInfo);
            }
            else
            {
                msResult = UpdateDrawInfo(msDrawInfo);
            }
            return msResult;
        }

        /// <summary>
        /// 获得领用信息
        /// </summary>
        public List<MsDraw> GetDrawInfoList(MsQuery msQuery)
        {
            // Lists draw headers for a condition the caller builds. The condition text in
            // msQuery.queryText may use the tokens $$drawUserId$$, $$drawDeptId$$ and $$drawDt$$,
            // which are replaced by the ASM_B2 columns ASM_B2_30, ASM_B2_20 and ASM_B2_40 before
            // the text goes after WHERE, so callers do not write those column names themselves.
            try
            {
                string sqlQuery = msQuery.queryText;
                // Replacement is plain text substitution of every occurrence. Everything else in
                // the text, operators and literals included, is used exactly as written, so it
                // must already be a complete SQL condition; it is placed directly between WHERE
                // and ORDER BY.
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    sqlQuery = sqlQuery.Replace("$$drawUserId$$", "ASM_B2_30");
                    sqlQuery = sqlQuery.Replace("$$drawDeptId$$", "ASM_B2_20");
                    sqlQuery = sqlQuery.Replace("$$drawDt$$", "ASM_B2_40");
                }
                StringBuilder strSql = new StringBuilder();
                // DISTINCT is needed because the INNER JOIN on ASM_R2 produces one row per linked
                // asset; a draw with three assets would otherwise be listed three times. The same
                // INNER JOIN also means a draw without any ASM_R2 row never appears in this list.
                strSql.Append(" SELECT distinct ASM_B2.*,A.SYS_A2_20 AS drawDeptName,B.SYS_A1_40 AS drawUserName,");
                strSql.Append(" C.BAS_A1_40  AS applyState, CR.SYS_A1_40 AS confirmPerson ");
                strSql.Append(" FROM ((((((ASM_B2");
                // Each join closes one of the parentheses opened after FROM; adding a join here
                // needs one more opening parenthesis there as well, or the statement no longer
                // parses.
                strSql.Append(" INNER JOIN ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20) ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B2.ASM_B2_20 = A.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B2.ASM_B2_30 = B.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B2.ASM_B2_250 = CR.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R2.ASM_R2_10 = S.ASM_A1_10) ");
                // BAS_A1 is matched on its BAS_A1_30 code against the draw state ASM_B2_80 to give
                // the display text returned as applyState. SYS_A2 and SYS_A1 supply the department
                // and user names, and ASM_B2_250 is resolved separately under the name
                // confirmPerson.
                strSql.Append(" LEFT JOIN BAS_A1 C ON ASM_B2.ASM_B2_80 = C.BAS_A1_30) ");
                strSql.Append(" WHERE ").Append(sqlQuery);
                // Newest first by ASM_B2_60, the generated document code that saveDrawInfo and the
                // other inserts store, so the order follows that code rather than the date.
                strSql.Append(" order by asm_b2_60 desc");
                List<MsDraw> listMsDraw = new List<MsDraw>();
                MsDraw msDraw;
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (dr.Read())
                    {
                        // Every column is read with ToString, so a database NULL arrives as an
                        // empty string rather than null, and later code in this class tests for
                        // empty strings, not for null.
                        msDraw = new MsDraw();
                        msDraw.drawRecId = dr["ASM_B2_10"].ToString();
                        msDraw.drawDeptId = dr["ASM_B2_20"].ToString();
                        msDraw.drawUserId = dr["ASM_B2_30"].ToString();
                        msDraw.drawDt = dr["ASM_B2_40"].ToString();
                        msDraw.drawMemo = dr["ASM_B2_50"].ToString();
                        msDraw.drawCode = dr["ASM_B2_60"].ToString();
                        msDraw.currWfmId = dr["ASM_B2_70"].ToString();
                        // drawStateName carries the BAS_A1 display text while drawState keeps the
                        // raw ASM_B2_80 code; both come from the same row, so a code with no
                        // BAS_A1 entry gives an empty name but a filled code.
                        msDraw.drawStateName = dr["applyState"].ToString();
                        msDraw.drawState = dr["ASM_B2_80"].ToString();
                        msDraw.string90 = dr["ASM_B2_90"].ToString();
                        msDraw.string120 = dr["ASM_B2_120"].ToString();
                        msDraw.string130 = dr["ASM_B2_130"].ToString();
                        msDraw.int140 = dr["ASM_B2_140"].ToString();
                        msDraw.int150 = dr["ASM_B2_150"].ToString();
                        msDraw.drawUserName = dr["drawUserName"].ToString();
                        msDraw.drawDeptName = dr["drawDeptName"].ToString();
                        msDraw.int160 = dr["ASM_B2_160"].ToString();
                        msDraw.int170 = dr["ASM_B2_170"].ToString();
                        msDraw.int180 = dr["ASM_B2_180"].ToString();
                        msDraw.category190 = dr["ASM_B2_190"].ToString();
                        msDraw.category200 = dr["ASM_B2_200"].ToString();
                        msDraw.modifyUserId = dr["ASM_B2_210"].ToString();
                        msDraw.modifyDate = dr["ASM_B2_220"].ToString();
                        msDraw.saveAddressName = dr["ASM_B2_230"].ToString();
                        msDraw.int240 = dr["ASM_B2_240"].ToString();
                        msDraw.int250 = dr["ASM_B2_250"].ToString();
                        // int250 holds the user id in ASM_B2_250 and int250Name the matching
                        // SYS_A1 name. saveDrawInfo fills ASM_B2_250 with the creating user, and
                        // ConfirmApply and the direct branch of UpdateDrawInfo overwrite it with
                        // the user who confirms.
                        msDraw.int250Name = dr["confirmPerson"].ToString();
                        msDraw.string260 = dr["ASM_B2_260"].ToString();
                        msDraw.string270 = dr["ASM_B2_270"].ToString();
                        msDraw.string280 = dr["ASM_B2_280"].ToString();
                        msDraw.string290 = dr["ASM_B2_290"].ToString();
                        msDraw.string300 = dr["ASM_B2_300"].ToString();

                        listMsDraw.Add(msDraw);
                    }
                }
                return listMsDraw;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// 返回退库MsRevert对象列表
        /// </summary>
        /// <returns></returns>
        public List<MsRevert> GetDrawRevertInfoList(MsQuery msQuery)
        {
            try
            {
                // Lists return headers for an approval view. The workflow type configured for
                // category code 041013 decides how rows are restricted: type 2 limits them to the
                // workflow ids the current user may audit, and any other type adds the menu
                // data-right condition that SysMenuDataRight builds for msQuery.menuId.
                Interface.SysCommonInterface sysCommon = new Interface.SysCommonInterface();
                Interface.SysRightInterface sysRightInterface = new Interface.SysRightInterface();
                WorkFlowInterface workFlowInterface = new WorkFlowInterface();
                string catoryCode = "041013";
                string strFlowType = workFlowInterface.WorkFlowTypeValue(catoryCode).pstring;
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                // The data-right fragment is built up front but appended only on the non-workflow
                // branch below; on the workflow branch it has no effect on the query.
                string sqlRightString = sysRightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1");
                string sqlQuery = msQuery.queryText;
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    // $$retUserId$$, $$deptId$$ and $$retDt$$ map to ASM_B10_20, ASM_B10_50 and
                    // ASM_B10_30. $$retState$$ is not replaced here, unlike in GetRevertInfoList,
                    // so a condition using it would reach the database as written.
                    sqlQuery = sqlQuery.Replace("$$retUserId$$", "ASM_B10_20");
                    sqlQuery = sqlQuery.Replace("$$deptId$$", "ASM_B10_50");
                    sqlQuery = sqlQuery.Replace("$$retDt$$", "ASM_B10_30");
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT distinct ASM_B10.*,");
                strSql.Append(" A.SYS_A2_20 AS retDeptName,");
                strSql.Append(" B.SYS_A1_40 AS retUserName ");
                strSql.Append(" FROM ASM_B10 ");
                // INNER JOIN on ASM_R10 keeps only returns that have at least one linked asset,
                // and the DISTINCT in the SELECT folds the per-asset duplicates back into one row
                // per return.
                strSql.Append("  INNER JOIN ASM_R10 ON ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20 ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_50 = A.SYS_A2_10 ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B10.ASM_B10_20 = B.SYS_A1_10 ");
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R10_10 = S.ASM_A1_10 ");
                strSql.Append(" WHERE ");
                List<MsWorkFlow> listMsWorkFlow = new List<MsWorkFlow>();
                // For workflow type 2 the list of auditable workflows for the user and
                // msQuery.checkState is loaded once here and reused for every row below.
                // GetAuditFlowId turns it into a comma list for the IN filter on ASM_B10_110, the
                // column UpdateRetStatus writes.
                if (strFlowType.Equals("2"))
                {
                    string strWorkFlowId = string.Empty;
                    listMsWorkFlow = workFlowInterface.GetAuditPrv(loginUser, catoryCode, msQuery.checkState);   //流程权限
                    strWorkFlowId = workFlowInterface.GetAuditFlowId(listMsWorkFlow).pstring;
                    // The workflow filter is joined to the caller's condition with AND, so the
                    // caller's text comes first and must be a condition that AND can follow.
                    sqlQuery = sqlQuery + " AND ASM_B10_110 in (" + strWorkFlowId + ") ";
                    strSql.Append(sqlQuery);
                }
                else
                {
                    // Non-workflow branch: the caller's condition and the data-right fragment are
                    // joined with AND, so both must be non-empty conditions for the WHERE clause
                    // to be complete.
                    strSql.Append(sqlQuery).Append(" AND ").Append(sqlRightString);
                }
                // Ordered by the id column ASM_B10_10 descending, not by the document code used in
                // GetRevertInfoList.
                strSql.Append(" order by ASM_B10_10 desc");
                List<MsRevert> listMsRevert = new List<MsRevert>();
                MsRevert msRevert;
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (dr.Read())
                    {
                        msRevert = new MsRevert();
                        msRevert.retRecId = dr["ASM_B10_10"].ToString();
                        msRevert.retUserId = dr["ASM_B10_20"].ToString();
                        msRevert.retDt = dr["ASM_B10_30"].ToString();
                        msRevert.retMemo = dr["ASM_B10_40"].ToString();
                        msRevert.retDeptId = dr["ASM_B10_50"].ToString();
                        msRevert.retRecCode = dr["ASM_B10_60"].ToString();
                        msRevert.currWfmId = dr["ASM_B10_110"].ToString();
                        msRevert.retUserName = dr["retUserName"].ToString();
                        msRevert.retDeptName = dr["retDeptName"].ToString();

                        // Workflow details are filled only for type 2 and only when ASM_B10_110
                        // holds an id; empty and 0 are skipped and leave currWfmStatus,
                        // activeTacheName, tacheId and the other step fields unset.
                        if (strFlowType.Equals("2"))
                        {
                            MsWorkFlow msWorkFlow = new MsWorkFlow();
                            string flowId = dr["ASM_B10_110"].ToString();
                            if (!String.IsNullOrEmpty(flowId) && flowId != "0")
                            {
                                // The lookup runs against the list loaded before the loop instead
                                // of a new query, and the fields are copied only when the returned
                                // workflow has at least one node.
                                msWorkFlow = workFlowInterface.ShowMsWorkFlowById(listMsWorkFlow, flowId);
                                List<MsFlowNode> ListFlowNode = new List<MsFlowNode>();
                                ListFlowNode = msWorkFlow.msFlowNodeList;
                                if (ListFlowNode != null && ListFlowNode.Count > 0)
                                {
                                    // The first node supplies the status, the active step name and
                                    // the step id; GetTacheFlag, GetCategoryCodeString and
                                    // GetTacheType derive the remaining fields from the whole node
                                    // list and the workflow status.
                                    msRevert.currWfmStatus = ListFlowNode[0].currWfmStatus;
                                    msRevert.activeTacheName = ListFlowNode[0].activeTacheName;
                                    msRevert.tacheId = ListFlowNode[0].tacheId;
                                    msRevert.tacheFlag = workFlowInterface.GetTacheFlag(ListFlowNode, msWorkFlow.flowStatus);
                                    msRevert.categoryCode1 = workFlowInterface.GetCategoryCodeString(ListFlowNode);
                                    msRevert.tacheType = workFlowInterface.GetTacheType(ListFlowNode, msWorkFlow.flowStatus);
                                }
                            }
                        }
                        listMsRevert.Add(msRevert);
                    }
                }
                return listMsRevert;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// 获取资产编号数组
        /// </summary>
        /// <returns></returns>
        public String GetDrawAssetIds(String drawRecId)
        {
            try
            {
                // Builds a comma list of the asset ids linked to one draw in ASM_R2. A null or
                // empty id returns an empty string without a query.
                String assetIds = "";
                if (String.IsNullOrEmpty(drawRecId)) return assetIds;
                // drawRecId is escaped and compared as a quoted literal, so the id is matched by
                // its text.
                String strSql = "SELECT ASM_R2_10 AS ASTID FROM ASM_R2 WHERE ASM_R2_20='" + EscapeSqlText(drawRecId) + "'";
                String strAssetId = "";
                using (IDataReader sdr = DataAccessor.ExecuteReader(strSql))
                {
                    while (sdr.Read())
                    {
                        strAssetId = sdr["ASTID"].ToString();
                        // The comma is added only once the list is non-empty, so rows 5, 7 and 9
                        // give 5,7,9 with no leading or trailing comma; a draw without links gives
                        // an empty string.
                        assetIds += String.IsNullOrEmpty(assetIds) ? strAssetId : "," + strAssetId;
                    }
                }
                return assetIds;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 获取资产编号数组
        /// </summary>
        /// <returns></returns>
        public String GetArrayAstIds(String revertId)
        {
            try
            {
                // Same accumulation as GetDrawAssetIds, over ASM_R10 for one return id. The result
                // has the comma-separated form that the asset updates in this class put inside IN
                // lists, for example with msRevert.assetIds.
                String assetIds = "";
                if (String.IsNullOrEmpty(revertId)) return assetIds;
                String strSql = "SELECT ASM_R10_10 AS ASTID FROM ASM_R10 WHERE ASM_R10_20='" + EscapeSqlText(revertId) + "'";
                String strAssetId = "";
                using (IDataReader sdr = DataAccessor.ExecuteReader(strSql))
                {
                    while (sdr.Read())
                    {
                        strAssetId = sdr["ASTID"].ToString();
                        assetIds += String.IsNullOrEmpty(assetIds) ? strAssetId : "," + strAssetId;
                    }
                }
                return assetIds;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 根据资产编号查询领用信息
        /// </summary>
        /// <returns></returns>
        public List<MsDraw> GetAstDrawInfo(string assetId)
        {
            try
            {
                // Finds every draw that links the given asset: the subquery collects the ASM_R2_20
                // draw ids whose ASM_R2_10 equals assetId, and the outer query loads those headers
                // with state text, user name and department name. assetId is placed unquoted, so
                // it must be a numeric id string.
                String strsql = " SELECT *,A.BAS_A1_40 AS applyState,B.SYS_A1_40 AS SYS_A1_40,C.SYS_A2_20 AS SYS_A2_20 FROM (((ASM_B2 "
                         + " LEFT JOIN BAS_A1 A ON A.BAS_A1_30=ASM_B2.ASM_B2_80) LEFT JOIN SYS_A1 B ON B.SYS_A1_10=ASM_B2.ASM_B2_30) "
                         + " LEFT JOIN SYS_A2 C ON C.SYS_A2_10=ASM_B2.ASM_B2_20) WHERE "
                         + " ASM_B2_10 IN (SELECT ASM_R2_20 FROM ASM_R2 WHERE ASM_R2_10=" + assetId + ")";

                List<MsDraw> listMsDraw = new List<MsDraw>();
                MsDraw msDraw;
                using (IDataReader dr = DataAccessor.ExecuteReader(strsql))
                {
                    while (dr.Read())
                    {
                        // Only part of MsDraw is filled here: ids, user and department names,
                        // state text, date, memo, code, workflow id and ASM_B2_260. The other
                        // fields keep the values a new MsDraw starts with.
                        msDraw = new MsDraw();
                        msDraw.drawRecId = dr["ASM_B2_10"].ToString();
                        msDraw.drawDeptId = dr["ASM_B2_20"].ToString();
                        msDraw.drawUserId = dr["ASM_B2_30"].ToString();
                        msDraw.drawStateName = dr["applyState"].ToString();
                        msDraw.drawDt = dr["ASM_B2_40"].ToString();
                        msDraw.drawMemo = dr["ASM_B2_50"].ToString();
                        msDraw.drawCode = dr["ASM_B2_60"].ToString();
                        msDraw.currWfmId = dr["ASM_B2_70"].ToString();
                        msDraw.string260 = dr["ASM_B2_260"].ToString();
                        msDraw.drawUserName = dr["SYS_A1_40"].ToString();
                        msDraw.drawDeptName = dr["SYS_A2_20"].ToString();

                        listMsDraw.Add(msDraw);
                    }
                }
                return listMsDraw;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 返回退库MsRevert对象列表
        /// </summary>
        /// <returns></returns>
        public List<MsRevert> GetRevertInfoList(MsQuery msQuery)
        {
            try
            {
                // Lists return headers for the return management view. Besides the three tokens
                // also used by GetDrawRevertInfoList, $$retState$$ maps to the state column
                // ASM_B10_70. No data-right or workflow filter is applied, so the caller's
                // condition is the whole WHERE clause.
                string sqlQuery = msQuery.queryText;
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    sqlQuery = sqlQuery.Replace("$$retUserId$$", "ASM_B10_20");
                    sqlQuery = sqlQuery.Replace("$$deptId$$", "ASM_B10_50");
                    sqlQuery = sqlQuery.Replace("$$retDt$$", "ASM_B10_30");
                    // The token is replaced with the bare column name, so the caller writes the
                    // comparison and the value, for example $$retState$$='105002'.
                    sqlQuery = sqlQuery.Replace("$$retState$$", "ASM_B10_70");//状态在专用参数里拼放
                }
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                StringBuilder strSql = new StringBuilder();
                // This query uses LEFT JOIN to ASM_R10, so a return with no linked assets still
                // appears once, and DISTINCT removes the repetition when a return has several.
                strSql.Append(" SELECT distinct ASM_B10.*,A.SYS_A2_20 AS retDeptName,B.SYS_A1_40 AS retUserName,");
                strSql.Append(" C.SYS_A2_20 AS capDeptName, D.BAS_A1_40 AS returnState,M.SYS_A1_40 AS modifyPerson,");
                strSql.Append(" CR.SYS_A1_40 AS confirmPerson FROM ((((((((ASM_B10 ");
                strSql.Append(" LEFT JOIN ASM_R10 on ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20) ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_50 = A.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B10.ASM_B10_20 = B.SYS_A1_10) ");
                // SYS_A1 is joined three times under different aliases, for the return user
                // (ASM_B10_20), the last modifier (ASM_B10_200) and the confirmer (ASM_B10_140);
                // SYS_A2 twice, for the handling department (ASM_B10_50) and the department in
                // ASM_B10_130.
                strSql.Append(" LEFT JOIN SYS_A1 M ON ASM_B10.ASM_B10_200 = M.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B10.ASM_B10_140 = CR.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A2 C ON ASM_B10.ASM_B10_130=C.SYS_A2_10)");
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R10.ASM_R10_10 = S.ASM_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 D ON ASM_B10.ASM_B10_70 = D.BAS_A1_30) ");
                strSql.Append(" WHERE ").Append(sqlQuery);
                // Ordered by ASM_B10_60, the generated document code stored at insert time,
                // highest first.
                strSql.Append(" order by asm_b10_60 desc");
                List<MsRevert> listMsRevert = new List<MsRevert>();
                MsRevert msRevert;
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (dr.Read())
                    {
                        msRevert = new MsRevert();
                        msRevert.retRecId = dr["ASM_B10_10"].ToString();
                        msRevert.retUserId = dr["ASM_B10_20"].ToString();
                        msRevert.retDt = dr["ASM_B10_30"].ToString();
                        msRevert.retMemo = dr["ASM_B10_40"].ToString();
                        msRevert.retDeptId = dr["ASM_B10_50"].ToString();

                        // int130 keeps the department id from ASM_B10_130 and int130Name its name;
                        // GetReturnInfoListForEdit and GetRevertObject use the same pairing.
                        msRevert.int130 = dr["ASM_B10_130"].ToString();
                        msRevert.int130Name = dr["capDeptName"].ToString();

                        msRevert.retRecCode = dr["ASM_B10_60"].ToString();
                        // retState holds the raw ASM_B10_70 code and retStateName the BAS_A1 text.
                        // ConfirmReturn writes 105002 into this column and ValidateReturnStatus
                        // reads it to block a second confirmation.
                        msRevert.retState = dr["ASM_B10_70"].ToString();
                        msRevert.retStateName = dr["returnState"].ToString();
                        msRevert.string110 = dr["ASM_B10_110"].ToString();
                        msRevert.retUserName = dr["retUserName"].ToString();
                        msRevert.retDeptName = dr["retDeptName"].ToString();

                        msRevert.string80 = dr["ASM_B10_80"].ToString();
                        msRevert.string90 = dr["ASM_B10_90"].ToString();
                        msRevert.string100 = dr["ASM_B10_100"].ToString();

                        msRevert.string120 = dr["ASM_B10_120"].ToString();
                        // int140 is the confirming user id: ConfirmReturn and the direct-return
                        // branch of updateCommonRevert write the login user into ASM_B10_140, and
                        // int140Name shows that user's name.
                        msRevert.int140 = dr["ASM_B10_140"].ToString();
                        msRevert.int140Name = dr["confirmPerson"].ToString();

                        msRevert.int150 = dr["ASM_B10_150"].ToString();
                        msRevert.int160 = dr["ASM_B10_160"].ToString();
                        msRevert.int170 = dr["ASM_B10_170"].ToString();

                        msRevert.category180 = dr["ASM_B10_180"].ToString();
                        msRevert.category190 = dr["ASM_B10_190"].ToString();

                        // modifyUserId and modifyDate come from ASM_B10_200 and ASM_B10_210, which
                        // saveCommonRevert sets at insert and the save-only branch of
                        // updateCommonRevert sets on edit.
                        msRevert.modifyUserId = dr["ASM_B10_200"].ToString();
                        msRevert.modifyUserName = dr["modifyPerson"].ToString();//修改人
                        msRevert.modifyDate = dr["ASM_B10_210"].ToString();

                        // str220 to str260 carry ASM_B10_220 to ASM_B10_260 as stored; only
                        // ASM_B10_260 is written by the save methods in this class, from str260.
                        msRevert.str220 = dr["ASM_B10_220"].ToString();
                        msRevert.str230 = dr["ASM_B10_230"].ToString();
                        msRevert.str240 = dr["ASM_B10_240"].ToString();
                        msRevert.str250 = dr["ASM_B10_250"].ToString();
                        msRevert.str260 = dr["ASM_B10_260"].ToString();

                        listMsRevert.Add(msRevert);
                        msRevert = null;
                    }
                }
                return listMsRevert;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// 保存退库信息
        /// </summary>
        /// <returns></returns>
        public MsResult SaveRevertInfo(MsRevert msRevert)
        {
            // Same dispatch as SaveDrawInfo for returns: a null argument returns -999 without
            // touching the database, an empty retRecId inserts through saveCommonRevert, and any
            // other value updates the existing return through updateCommonRevert.
            MsResult msResult = new MsResult();
            if (null == msRevert)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // The id test is the only thing that decides between insert and update, so an object
            // loaded for editing must keep its retRecId or saving it creates a second return.
            if (string.IsNullOrEmpty(msRevert.retRecId))
            {
                msResult = saveCommonRevert(msRevert);
            }
            else
            {
                msResult = updateCommonRevert(msRevert);
            }
            return msResult;
        }
        /// <summary>
        /// 更新领用单据所含资产的状态
        /// </summary>
        /// <param name="drawApplyId"></param>
        /// <returns></returns>
        public MsResult UpdateRegStatus(string drawApplyId, string status)
        {
            // Writes one status value into ASM_A1_120 for every asset linked to the given draw,
            // found through a subquery that joins ASM_B2 to ASM_R2. A positive affected-row count
            // returns the draw id as resultNum; zero rows, for a draw without links or an unknown
            // id, returns -1.
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // status is quote-doubled inline; a null status throws here, and the catch reports
                // -990 with the exception message.
                strSql.Append(" update ASM_A1 set ASM_A1_120 = '").Append(status.Replace("'", "''")).Append("'");
                strSql.Append(" where ASM_A1_10 in (select ASM_R2_10 from ASM_B2 inner join ASM_R2 ");
                strSql.Append(" ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20 where ASM_B2_10 = '");
                strSql.Append(EscapeSqlText(drawApplyId)).Append("') ");
                // The count covers asset rows, so a draw linking three assets reports 3 and is
                // judged a success even if some of those assets already had the status.
                int rowCount = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (rowCount > 0)
                {
                    msResult.resultNum = drawApplyId;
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
                // Database and argument failures become code -990 with the message text rather
                // than propagating, so callers must inspect resultNum instead of relying on an
                // exception.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 更新领用单据的流程状态
        /// </summary>
        /// <param name="flitRecId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string flitRecId, string workFlowId)
        {
            // Stores the workflow id in ASM_B2_70 of one draw. GetApplyInfoListForEdit reads this
            // column to look up workflow nodes and DeleteApplyByFlowId finds the draw by it; the
            // inserts in this class start it at -1, which the edit view skips.
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Both values are escaped and quoted, so the draw id is compared by its text and
                // the workflow id stored as given.
                strSql.Append("UPDATE ASM_B2 SET ASM_B2_70 = '" + EscapeSqlText(workFlowId) + "' WHERE ASM_B2_10='" + EscapeSqlText(flitRecId) + "'");
                int rowCount = DataAccessor.ExecuteNonQuery(strSql.ToString());
                // A positive count returns the draw id, zero rows (no draw with that id) returns
                // -1, and exceptions return -990.
                if (rowCount > 0)
                {
                    msResult.resultNum = flitRecId;
                    msResult.resultMsg = "流程Id更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "流程Id更新失败！";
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
        /// 更新退库单据的流程状态
        /// </summary>
        /// <param name="revertId"></param>
        /// <returns></returns>
        public MsResult UpdateRetStatus(string revertId, string workFlowId)
        {
            // Return counterpart of UpdateAuditStatus: the workflow id goes into ASM_B10_110, the
            // column that GetDrawRevertInfoList filters on and reads back into currWfmId.
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Result codes follow UpdateAuditStatus: the return id on success, -1 when no row
                // matched, -990 on an exception.
                strSql.Append("UPDATE ASM_B10 SET ASM_B10_110 = '" + EscapeSqlText(workFlowId) + "' WHERE ASM_B10_10='" + EscapeSqlText(revertId) + "'");
                int rowCount = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (rowCount > 0)
                {
                    msResult.resultNum = revertId;
                    msResult.resultMsg = "流程Id更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "流程Id更新失败！";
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
        /// 拒绝领用审批后,根据流程Id删除领用单据
        /// </summary>
        /// <param name="workFlowId">流程Id</param>
        /// <returns></returns>
        public MsResult DeleteApplyByFlowId(string workFlowId)
        {
            // Removes a draw found by its workflow id in ASM_B2_70 with three statements sent
            // together. Their order matters: the asset update and the relation delete both reach
            // their rows through ASM_B2, so the header must go last or the first two statements
            // would match nothing.
            MsResult msResult = new MsResult();
            try
            {
                List<string> listSql = new List<string>();

                // Sets ASM_A1_370 back to 051000 and clears ASM_A1_380 on each linked asset; the
                // Eam inserts put a code into ASM_A1_380 when flagging assets. The inner subquery
                // is compared with =, so it must return at most one draw id for the statement to
                // run.
                listSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R2_10 FROM ASM_R2 WHERE "
                                 + "ASM_R2_20=(SELECT ASM_B2_10 FROM ASM_B2 WHERE ASM_B2_70='" + EscapeSqlText(workFlowId) + "') )");

                // Relation rows are deleted before the header so that this IN subquery can still
                // find the draw ids.
                listSql.Add("DELETE ASM_R2 WHERE ASM_R2_20 IN (SELECT ASM_B2_10 FROM ASM_B2 WHERE ASM_B2_70 = '" + EscapeSqlText(workFlowId) + "')");   //删除领用关系

                // The header is deleted last, by the same workflow-id match as the two statements
                // before it.
                listSql.Add("DELETE ASM_B2 WHERE ASM_B2_70 = '" + EscapeSqlText(workFlowId) + "'");    //删除领用单据主表

                // Success is judged on the count returned for the whole list; any positive value
                // reports 1, and an unknown workflow id, matching nothing, reports -1.
                int rowCount = DataAccessor.ExecuteNonQuery(listSql);
                if (rowCount > 0)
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
        /// 领用审批界面删除领用单据
        /// </summary>
        /// <param name="drawId">单据ID</param>
        /// <returns></returns>
        public MsResult DeleteById(string drawId)
        {
            MsResult msResult = new MsResult();
            try
            {
                // Deletes draws from the approval screen, starting from the relation rows that
                // GetRelationInfoByApplyIds returns. drawId is placed inside an IN list there, so
                // several comma-separated ids delete several draws at once.
                List<string> listSql = new List<string>();
                // The relation table is read before any statement is built, so the asset ids to
                // reset are known even though their links are deleted in the same batch.
                DataTable dtApplyRelation = GetRelationInfoByApplyIds(drawId);
                if (null != dtApplyRelation && dtApplyRelation.Rows.Count > 0)
                {
                    // Each relation row adds three statements: reset that asset's ASM_A1_370 to
                    // 051000, remove that single asset link, and delete the header. The header
                    // delete repeats once per asset and matches nothing after the first time,
                    // which does not matter because only the count for the whole list is tested.
                    for (int i = 0; i < dtApplyRelation.Rows.Count; i++)
                    {
                        // Ids from the DataTable are written unquoted, as numeric values the way
                        // they are stored.
                        listSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000' where ASM_A1_10=" + dtApplyRelation.Rows[i]["assetsId"].ToString() + " ");
                        listSql.Add(" DELETE FROM ASM_R2 WHERE ASM_R2_10=" + dtApplyRelation.Rows[i]["assetsId"].ToString() + " and ASM_R2_20=" + dtApplyRelation.Rows[i]["applyId"].ToString());
                        listSql.Add(" DELETE FROM ASM_B2 WHERE ASM_B2_10 = " + dtApplyRelation.Rows[i]["applyId"].ToString() + " ");
                    }
                }
                // The list is sent in one call; a positive count returns 1 in both inum and
                // resultNum.
                int rowCount = DataAccessor.ExecuteNonQuery(listSql);
                if (rowCount > 0)
                {
                    msResult.inum = 1;
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        
        /// <summary>
        /// 退库界面删除退库单据
        /// </summary>
        /// <param name="revertId">单据ID</param>
        /// <returns></returns>
        public MsResult DeleteByRetId(string revertId)
        {
            MsResult msResult = new MsResult();
            try
            {
                // Mirror of DeleteById for returns, driven by GetRelationInfoByReturnIds: per
                // asset it resets ASM_A1_370 to 051000, deletes the ASM_R10 link and deletes the
                // ASM_B10 header.
                List<string> listSql = new List<string>();
                // A comma list of return ids is accepted, because the helper puts the argument
                // into an IN list.
                DataTable dtRevertRelation = GetRelationInfoByReturnIds(revertId);
                if (null != dtRevertRelation && dtRevertRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtRevertRelation.Rows.Count; i++)
                    {
                        listSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000' WHERE ASM_A1_10=" + dtRevertRelation.Rows[i]["assetsId"].ToString() + " ");
                        listSql.Add(" DELETE FROM ASM_R10 WHERE ASM_R10_10=" + dtRevertRelation.Rows[i]["assetsId"].ToString() + " and ASM_R10_20=" + dtRevertRelation.Rows[i]["returnId"].ToString());
                        listSql.Add(" DELETE FROM ASM_B10 WHERE ASM_B10_10 = " + dtRevertRelation.Rows[i]["returnId"].ToString() + " ");
                    }
                }
                int rowCount = DataAccessor.ExecuteNonQuery(listSql);
                if (rowCount > 0)
                {
                    msResult.inum = 1;
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 拒绝退库审批后,根据流程Id删除退库单据
        /// </summary>
        /// <param name="workFlowId">流程Id</param>
        /// <returns></returns>
        public MsResult DeleteRevertByFlowId(string workFlowId)
        {
            // Removes a return and its asset links found by workflow id, with the same three
            // statements in the same order, and for the same reason, as DeleteApplyByFlowId.
            MsResult msResult = new MsResult();
            try
            {
                List<string> listSql = new List<string>();

                // The match is made on ASM_B10_170, so the id passed must be the value held in
                // that column. The inner subquery uses =, so at most one return may hold that
                // value.
                listSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R10_10 FROM ASM_R10 WHERE "
                                 + "ASM_R10_20=(SELECT ASM_B10_10 FROM ASM_B10 WHERE ASM_B10_170='" + EscapeSqlText(workFlowId) + "') )");

                // Links first, while the header can still be found by the subquery.
                listSql.Add("DELETE ASM_R10 WHERE ASM_R10_20 IN (SELECT ASM_B10_10 FROM ASM_B10 WHERE ASM_B10_170 = '" + EscapeSqlText(workFlowId) + "')");   //删除退库关系

                // Header last; result codes follow DeleteApplyByFlowId: 1 on a positive count, -1
                // when nothing matched, -990 on an exception.
                listSql.Add("DELETE ASM_B10 WHERE ASM_B10_170 = '" + EscapeSqlText(workFlowId) + "'");    //删除退库单据主表

                int rowCount = DataAccessor.ExecuteNonQuery(listSql);
                if (rowCount > 0)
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
        /// 创建新的退库信息
        /// </summary>
        /// <returns></returns>
        private MsResult saveCommonRevert(MsRevert msRevert)
        {
            // Creates a new return: one ASM_B10 header, one ASM_R10 link per asset in
            // msRevert.assetIds, and one asset update chosen by isCheck, all sent as one statement
            // list. The header id comes from DataUtils.GetMaxId and the document code from
            // CommonCodeInterface for code type 052010, both obtained before the insert is sent.
            MsResult msResult = new MsResult();
            try
            {
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                // strSysTime is the current date formatted by DateLib and is stored as the modify
                // date ASM_B10_210.
                string strSysTime = DateLib.GetSysCurDateTime(FormatType.date);
                List<string> listSql = new List<string>();
                StringBuilder strSql = new StringBuilder();
                int revertId = 0;
                // GetSysFieldSQL supplies extra system columns for ASM_B10 as two fragments:
                // element 0 is appended to the column list and element 1 to the value list.
                string[] strField = SessionExt.GetSysFieldSQL("ASM_B10");
                CommonCodeInterface csInterface = new CommonCodeInterface();
                string strCode = string.Empty;
                // CreateCode returns an XML element for code type 052010 and ParseCode turns it
                // into the text stored in ASM_B10_60, the column GetRevertInfoList sorts on.
                System.Xml.Linq.XElement element = csInterface.CreateCode("052010");
                strCode = csInterface.ParseCode(element);

                AssetBLL asmBll = new AssetBLL();
                // string100 and string120 on the incoming object are overwritten, so values the
                // caller set for ASM_B10_100 and ASM_B10_120 are replaced: the first by the
                // current account date from AssetBLL, the second by the current local time as
                // text.
                msRevert.string100 = asmBll.GetCurrentAccountDate();//审批日期      
                msRevert.string120 = System.DateTime.Now.ToString();

                strSql.Append("INSERT INTO ASM_B10 (ASM_B10_10,ASM_B10_20,ASM_B10_30,ASM_B10_40,ASM_B10_50,ASM_B10_60,");
                strSql.Append(" ASM_B10_70,ASM_B10_80,ASM_B10_90,ASM_B10_100,ASM_B10_110,ASM_B10_120,ASM_B10_130,");
                strSql.Append(" ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,ASM_B10_190,ASM_B10_200,ASM_B10_210,ASM_B10_260,");
                // The fixed column list ends with a comma, so strField[0] must begin directly with
                // a column name, and strField[1] must list matching values in the same order.
                strSql.Append(strField[0]).Append(" )");
                strSql.Append(" VALUES (  ");
                // The id is taken once and reused for the header, every ASM_R10 row and the
                // result, so header and links agree.
                revertId = DataUtils.GetMaxId("ASM_B10", "ASM_B10_10");   //退库表主键
                strSql.Append(revertId).Append(",");
                // retUserId and retDeptId are written unquoted and must be numeric id strings. The
                // text fields are quote-doubled with Replace, which throws on a null field; the
                // catch then reports -990 and nothing is sent.
                strSql.Append(msRevert.retUserId).Append(",");
                strSql.Append("'").Append(msRevert.retDt.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msRevert.retMemo.Replace("'", "''")).Append("',");
                strSql.Append(msRevert.retDeptId).Append(",");
                strSql.Append("'").Append(strCode.Replace("'", "''")).Append("',");
                // ASM_B10_70 starts at 0; ConfirmReturn later sets 105002.
                strSql.Append("'0',");//分配状态
                strSql.Append("'").Append(msRevert.string80.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msRevert.string90.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msRevert.string100.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msRevert.string110.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msRevert.string120.Replace("'", "''")).Append("',");
                // Empty numeric fields default to 0: an empty int150, for example, stores 0 in
                // ASM_B10_150.
                strSql.Append(string.IsNullOrEmpty(msRevert.int130) ? "0" : msRevert.int130).Append(",");
                strSql.Append(string.IsNullOrEmpty(msRevert.int140) ? "0" : msRevert.int140).Append(",");
                strSql.Append(string.IsNullOrEmpty(msRevert.int150) ? "0" : msRevert.int150).Append(",");
                strSql.Append(string.IsNullOrEmpty(msRevert.int160) ? "0" : msRevert.int160).Append(",");
                strSql.Append(string.IsNullOrEmpty(msRevert.int170) ? "0" : msRevert.int170).Append(",");
                strSql.Append("'").Append(msRevert.category180.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msRevert.category190.Replace("'", "''")).Append("',");
                // ASM_B10_200 records the creating user as last modifier, while the confirmer
                // column ASM_B10_140 takes int140 as supplied.
                strSql.Append(loginUser.UserId).Append(",");
                strSql.Append("'").Append(strSysTime).Append("',");
                // ASM_B10_260 stores str260 escaped; the direct-return update below also copies it
                // to ASM_A1_580 when it is non-empty.
                strSql.Append("'" + EscapeSqlText(msRevert.str260) +"',");
                // strField[1] closes the value list to match the column fragment.
                strSql.Append(strField[1]).Append(")");
                listSql.Add(strSql.ToString());
                // The builder is emptied so the same instance can build each relation insert.
                strSql.Remove(0, strSql.ToString().Length);

                string assetId = "";//资产Id
                string retInstUserId = string.Empty;
                string retUserId = string.Empty;
                string assetIds = string.Empty;
                // msRevert.assetIds is used both for the links and, unquoted, inside the IN lists
                // of the asset update, so it must be a comma list of numeric ids.
                assetIds = msRevert.assetIds;
                //为了司机退库，退库前使用人默认为针对资产的最新领用人（变更、报废、盘点、维修都会转移领用关系）
                System.Data.DataSet dsAsset = new AssetBLL().GetAssetDeptUserById(assetIds);    //获取资产使用人信息
                // dsAsset, loaded just above in one call, holds each asset's current department
                // (ASM_A1_100) and user (ASM_A1_110). Each link stores them in ASM_R10_30 and
                // ASM_R10_40 so that the holder before the return is kept after the asset's own
                // columns are cleared.
                if (!string.IsNullOrEmpty(assetIds))
                {
                    string[] assetIdArray = assetIds.Split(',');
                    int iLength = assetIdArray.Length;
                    for (int n = 0; n < iLength; n++)
                    {
                        assetId = assetIdArray[n];
                        if (null != dsAsset && dsAsset.Tables.Count > 0)   //找出退库申请的资产所对应最新使用关系数据
                        {
                            // DataTable.Select filters the table already in memory, so no query is
                            // issued per asset; the id is placed unquoted in the filter
                            // expression.
                            DataRow[] drAsset = dsAsset.Tables[0].Select(" ASM_A1_10="+assetId);
                            if (drAsset.Length > 0)
                            {
                                retInstUserId = drAsset[0]["ASM_A1_100"].ToString();//资产表退库前使用人所属部门
                                retUserId = drAsset[0]["ASM_A1_110"].ToString();//资产表退库前使用人
                            }
                        }
                        strSql.Append("INSERT INTO ASM_R10 (ASM_R10_10,ASM_R10_20,ASM_R10_30,ASM_R10_40) VALUES (");
                        strSql.Append(assetId).Append(",");
                        strSql.Append(revertId.ToString()).Append(",");
                        // An empty department or user is written as SQL null rather than an empty
                        // literal.
                        strSql.Append(string.IsNullOrEmpty(retInstUserId) ? "null" : retInstUserId).Append(",");
                        strSql.Append(string.IsNullOrEmpty(retUserId) ? "null" : retUserId).Append(")");
                        listSql.Add(strSql.ToString());
                        strSql.Remove(0, strSql.ToString().Length);
                    }
                }
                string re_Sql = string.Empty;
                // isCheck 2 returns the assets at once: ASM_A1_120 becomes 001001, ASM_A1_100,
                // 110, 130, 380 and 390 are cleared, and ASM_A1_370 goes back to 051000.
                if (msRevert.isCheck.Equals("2"))   //直接退库
                {
                    // When str260 is non-empty it is also copied to ASM_A1_580; when it is empty
                    // that column keeps its value.
                    if (msRevert.str260 == "")
                    {
                        re_Sql = "UPDATE ASM_A1 SET  ASM_A1_120='001001',ASM_A1_130='', ASM_A1_100=NULL,ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    }
                    else
                    {
                        re_Sql = "UPDATE ASM_A1 SET  ASM_A1_120='001001',ASM_A1_130='', ASM_A1_100=NULL,ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000',ASM_A1_580='" + EscapeSqlText(msRevert.str260) + "' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    }
                }
                else if (msRevert.isCheck.Equals("1"))    //创建单据未提交
                {
                    // isCheck 1 only marks the assets with ASM_A1_370 051001 and leaves their
                    // holder in place until ConfirmReturn or a direct save clears it.
                    re_Sql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + msRevert.assetIds + ")";
                }
                listSql.Add(re_Sql);
                // Header, links and asset update go in one call, in that order.
                int rowCount = DataAccessor.ExecuteNonQuery(listSql);

                // A positive count returns the new id in inum and resultNum with resultBool true;
                // zero returns -1, an exception -990.
                if (rowCount > 0)
                {
                    msResult.resultBool = true;
                    msResult.inum = revertId;
                    msResult.resultNum = revertId.ToString();
                    msResult.resultMsg = "退库成功！";
                }
                else
                {
                    msResult.resultBool = false;
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "退库失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 创建新的领用信息
        /// </summary>
        /// <returns></returns>
        private MsResult saveDrawInfo(MsDraw msDrawInfo)
        {
            // Creates a new draw: the ASM_B2 header, one ASM_R2 link per asset in
            // drawRel.assetIds, and for isCheck 2 or 1 one update of those assets, all sent as one
            // statement list. The id comes from DataUtils.GetMaxId on ASM_B2_10 and the document
            // code from code type 052009.
            MsResult msResult = new MsResult();
            try
            {
                AssetBLL asmLL = new AssetBLL();
                string strSysTime = DateLib.GetSysCurDateTime(FormatType.date);
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                StringBuilder strInsert = new StringBuilder();
                List<string> listSql = new List<string>();
                StringBuilder strSql = new StringBuilder();

                // System columns for ASM_B2 come as a column fragment and a value fragment,
                // appended at the ends of the two lists.
                string[] strField = SessionExt.GetSysFieldSQL("ASM_B2");
                CommonCodeInterface csInterface = new CommonCodeInterface();
                string strCode = string.Empty;
                System.Xml.Linq.XElement element = csInterface.CreateCode("052009");
                strCode = csInterface.ParseCode(element);

                AssetBLL asmBll = new AssetBLL();
                // string100 on the caller's object is overwritten with the current account date
                // from AssetBLL before the insert is built.
                msDrawInfo.string100 = asmBll.GetCurrentAccountDate();//审批日期

                // The column list is not in numeric order: after ASM_B2_70 come 80, 210, 220, 250
                // and 260, then 90 onward. The values below follow that exact order, so a column
                // added here must be added at the same position among the values.
                strInsert.Append(" INSERT INTO ASM_B2 (ASM_B2_10,ASM_B2_20,ASM_B2_30,ASM_B2_40,ASM_B2_50,ASM_B2_60,ASM_B2_70,");
                strInsert.Append(" ASM_B2_80,ASM_B2_210,ASM_B2_220,ASM_B2_250,ASM_B2_260,");
                strInsert.Append(" ASM_B2_90,ASM_B2_100,ASM_B2_110,ASM_B2_120,ASM_B2_130,");
                strInsert.Append(" ASM_B2_140,ASM_B2_150,ASM_B2_160,ASM_B2_170,ASM_B2_180,ASM_B2_190,ASM_B2_200,");
                strInsert.Append(" ASM_B2_230,ASM_B2_240,ASM_B2_270,ASM_B2_280,ASM_B2_290,ASM_B2_300,");
                strInsert.Append(strField[0]).Append(" )");
                strInsert.Append(" VALUES (  ");
                // The id is allocated once and reused for every ASM_R2 row and for the result.
                int drawId = DataUtils.GetMaxId("ASM_B2", "ASM_B2_10");
                strInsert.Append(drawId.ToString()).Append(",");
                strInsert.Append(msDrawInfo.drawDeptId).Append(",");
                strInsert.Append(msDrawInfo.drawUserId).Append(",");
                strInsert.Append("'").Append(msDrawInfo.drawDt.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.drawMemo.Replace("'", "''")).Append("',");
                // ASM_B2_70 starts at -1; GetApplyInfoListForEdit treats -1 like an empty id and
                // skips the workflow lookup until UpdateAuditStatus stores a real one.
                strInsert.Append("'").Append(strCode.Replace("'", "''")).Append("',").Append("'-1',");
                // ASM_B2_80 starts at 0, the modify columns ASM_B2_210 and ASM_B2_220 are null,
                // and ASM_B2_250 and ASM_B2_260 take the creating user and date.
                strInsert.Append("'0',");
                strInsert.Append("null,");
                strInsert.Append("null,");
                strInsert.Append(loginUser.UserId).Append(",");
                strInsert.Append("'").Append(strSysTime).Append("',");
                strInsert.Append("'").Append(msDrawInfo.string90.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.string100.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.string110.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.string120.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.string130.Replace("'", "''")).Append("',");
                // Numeric fields default to -1 here, whereas saveCommonRevert uses 0: an empty
                // int140 stores -1 in ASM_B2_140.
                strInsert.Append(string.IsNullOrEmpty(msDrawInfo.int140) ? "-1" : msDrawInfo.int140).Append(",");
                strInsert.Append(string.IsNullOrEmpty(msDrawInfo.int150) ? "-1" : msDrawInfo.int150).Append(",");
                strInsert.Append(string.IsNullOrEmpty(msDrawInfo.int160) ? "-1" : msDrawInfo.int160).Append(",");
                strInsert.Append(string.IsNullOrEmpty(msDrawInfo.int170) ? "-1" : msDrawInfo.int170).Append(",");
                strInsert.Append(string.IsNullOrEmpty(msDrawInfo.int180) ? "-1" : msDrawInfo.int180).Append(",");
                strInsert.Append("'").Append(msDrawInfo.category190.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.category200.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.string230.Replace("'", "''")).Append("',");
                strInsert.Append(string.IsNullOrEmpty(msDrawInfo.int240) ? "-1" : msDrawInfo.int240).Append(",");
                strInsert.Append("'").Append(msDrawInfo.string270.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.string280.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.string290.Replace("'", "''")).Append("',");
                strInsert.Append("'").Append(msDrawInfo.string300.Replace("'", "''")).Append("',");
                // strField[1] closes the value list in step with strField[0] in the column list.
                strInsert.Append(strField[1]).Append(")");
                listSql.Add(strInsert.ToString());
                strInsert.Remove(0, strInsert.ToString().Length);

                MsDrawRel drawRel = msDrawInfo.drawRel;
                // A null drawRel is read as an empty asset list rather than throwing at this
                // point.
                string assetIds = drawRel != null ? drawRel.assetIds : "";
                //为了司机退库，退库前使用人默认为针对资产的最新领用人（变更、报废、盘点、维修都会转移领用关系）
                System.Data.DataSet dsAsset = asmLL.GetAssetDeptUserById(assetIds);    //获取资产使用人信息
                // dsAsset holds the current department and user of every listed asset. Each link
                // stores them in ASM_R2_30 and ASM_R2_40 as the holder before the draw, and the
                // report methods read them back as 领用前使用部门 and 领用前使用人员.
                string[] assetIdArray = assetIds.Split(',');
                string assetId = "";//资产Id
                string retInstUserId = string.Empty;
                string retUserId = string.Empty;
                for (int n = 0; n < assetIdArray.Length; n++)
                {
                    assetId = assetIdArray[n];
                    if (null != dsAsset && dsAsset.Tables.Count > 0)   //找出领用申请的资产所对应最新使用关系数据
                    {
                        // Select runs on the cached table; assetId goes unquoted into the filter
                        // expression, so it must be numeric.
                        DataRow[] drAsset = dsAsset.Tables[0].Select(" ASM_A1_10=" + assetId);
                        if (drAsset.Length > 0)
                        {
                            retInstUserId = drAsset[0]["ASM_A1_100"].ToString();//资产表领用前使用人所属部门
                            retUserId = drAsset[0]["ASM_A1_110"].ToString();//资产表领用前使用人
                        }
                    }
                    // One link per element of the split list, with the asset and draw ids unquoted
                    // and missing holders written as null.
                    strInsert.Append("INSERT INTO ASM_R2 (ASM_R2_10,ASM_R2_20,ASM_R2_30,ASM_R2_40) VALUES (");
                    strInsert.Append(assetId).Append(",");
                    strInsert.Append(drawId.ToString()).Append(",");
                    strInsert.Append(string.IsNullOrEmpty(retInstUserId) ? "null" : retInstUserId).Append(",");
                    strInsert.Append(string.IsNullOrEmpty(retUserId) ? "null" : retUserId).Append(")");
                    listSql.Add(strInsert.ToString());
                    strInsert.Remove(0, strInsert.ToString().Length);
                }
                //直接领用
                if (msDrawInfo.isCheck.Equals("2"))
                {
                    if (!string.IsNullOrEmpty(assetIds))
                    {
                        // A missing department or user becomes 0, which the checks below treat
                        // like empty, so those asset columns keep their values.
                        string drawDeptId = (!string.IsNullOrEmpty(msDrawInfo.drawDeptId)) ? msDrawInfo.drawDeptId : "0";
                        string drawUserId = (!string.IsNullOrEmpty(msDrawInfo.drawUserId)) ? msDrawInfo.drawUserId : "0";
                        // Direct-draw asset update: ASM_A1_120 becomes 001002, and each optional
                        // column is added only when its source is non-empty and not 0, each piece
                        // ending in a comma that the final ASM_A1_370 assignment closes.
                        // Department 12, empty user, empty string130, int140 3, empty string230
                        // and int150 0 give SET ASM_A1_120='001002', ASM_A1_100=12, ASM_A1_260=3,
                        // ASM_A1_370='051000' WHERE ASM_A1_10 IN (...).
                        strSql.Append("UPDATE ASM_A1 SET ASM_A1_120='001002',");
                        if (!string.IsNullOrEmpty(drawDeptId) && !drawDeptId.Equals("0"))
                        {
                            strSql.Append(" ASM_A1_100=" + drawDeptId + ", ");
                        }
                        if (!string.IsNullOrEmpty(drawUserId) && !drawUserId.Equals("0"))
                        {
                            strSql.Append(" ASM_A1_110=" + drawUserId + ", ");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.string130) && !msDrawInfo.string130.Equals("0"))
                        {
                            // string130 goes to ASM_A1_510, int140 to ASM_A1_260, string230 to
                            // ASM_A1_580 and int150 to ASM_A1_160; text values are quoted, the int
                            // ones written raw.
                            strSql.Append(" ASM_A1_510='" + msDrawInfo.string130.Replace("'", "''") + "', ");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int140) && !msDrawInfo.int140.Equals("0"))
                        {
                            strSql.Append(" ASM_A1_260=" + msDrawInfo.int140 + ", ");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.string230) && !msDrawInfo.string230.Equals("0"))
                        {
                            strSql.Append(" ASM_A1_580='" + msDrawInfo.string230.Replace("'", "''") + "' , ");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int150) && !msDrawInfo.int150.Equals("0"))
                        {
                            strSql.Append("ASM_A1_160=" + msDrawInfo.int150 + ",");
                        }
                        // ASM_A1_370 is always the last assignment, so the statement stays valid
                        // whichever optional columns were added.
                        strSql.Append("ASM_A1_370='051000' WHERE ASM_A1_10 IN (" + assetIds + ")");
                        listSql.Add(strSql.ToString());
                        strSql.Clear();
                    }
                }
                //待领用
                else if (msDrawInfo.isCheck.Equals("1"))
                {
                    // isCheck 1 only flags the assets with ASM_A1_370 051001; their holder and
                    // status stay as they are until ConfirmApply.
                    strSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")");
                    listSql.Add(strSql.ToString());
                    strSql.Clear();
                }

                // A positive count returns the new id in inum and resultNum with resultBool true;
                // zero gives -1 and an exception -990.
                int rowCount = DataAccessor.ExecuteNonQuery(listSql);
                if (rowCount > 0)
                {
                    msResult.resultBool = true;
                    msResult.inum = drawId;
                    msResult.resultNum = drawId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultBool = false;
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 根据资产编号查询退库单据关系数据
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public List<MsRevert> GetAstRevInfo(string assetId)
        {
            try
            {
                // Lists every return that includes the given asset, one row per return. The final
                // filter ASM_R10_10 = assetId keeps only this asset's link row from the LEFT JOIN,
                // so the joins on ASM_R10_30 and ASM_R10_40 give the department and user recorded
                // for this asset, not for the other assets on the same return. assetId is placed
                // unquoted twice.
                String strsql = " SELECT distinct ASM_B10.*,A.SYS_A2_20 AS receDeptName,B.SYS_A2_20 AS receBeforDeptName, "
                              + " C.SYS_A1_40 AS receBeforeUserName,JD.SYS_A2_20 AS jingbanDept,JU.SYS_A1_40 AS jingbanUser, "
                              + "  S.BAS_A1_40 AS stateName FROM (((((((ASM_B10 "
                              + " LEFT JOIN ASM_R10 ON ASM_B10.ASM_B10_10=ASM_R10.ASM_R10_20) "
                              + " LEFT JOIN SYS_A2 JD ON ASM_B10.ASM_B10_50=JD.SYS_A2_10) "
                              + " LEFT JOIN SYS_A1 JU ON ASM_B10.ASM_B10_20=JU.SYS_A1_10) "
                              + " LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_130=A.SYS_A2_10) "
                              + " LEFT JOIN SYS_A2 B ON ASM_R10.ASM_R10_30=B.SYS_A2_10) "
                              + " LEFT JOIN SYS_A1 C ON ASM_R10.ASM_R10_40=C.SYS_A1_10) "
                              + " LEFT JOIN BAS_A1 S ON ASM_B10.ASM_B10_70=S.BAS_A1_30) "
                              + " WHERE ASM_B10_10 IN "
                              + " (SELECT ASM_R10_20 FROM ASM_R10 WHERE ASM_R10_10=" + assetId + ") "
                              + " and ASM_R10_10=" + assetId;

                List<MsRevert> listMsRevert = new List<MsRevert>();
                MsRevert msRevert;
                using (IDataReader dr = DataAccessor.ExecuteReader(strsql))
                {
                    while (dr.Read())
                    {
                        msRevert = new MsRevert();
                        // The header fields map as in GetRevertInfoList; jingbanUser and
                        // jingbanDept are the names for ASM_B10_20 and ASM_B10_50.
                        msRevert.retRecId = dr["ASM_B10_10"].ToString();//记录号
                        msRevert.retUserId = dr["ASM_B10_20"].ToString();//退库人
                        msRevert.retUserName = dr["jingbanUser"].ToString();
                        msRevert.retDt = dr["ASM_B10_30"].ToString();//退库日期
                        msRevert.retMemo = dr["ASM_B10_40"].ToString();//退库备注
                        msRevert.retStateName = dr["stateName"].ToString();
                        msRevert.retDeptId = dr["ASM_B10_50"].ToString();//经办人所属部门
                        msRevert.retDeptName = dr["jingbanDept"].ToString();
                        msRevert.retRecCode = dr["ASM_B10_60"].ToString();

                        // Several string fields carry names here: string80 the name of the
                        // department in ASM_B10_130, string90 the user name from ASM_R10_40 and
                        // string100 the department name from ASM_R10_30, not the raw ASM_B10_80,
                        // 90 and 100 values they hold in other methods.
                        msRevert.int130 = dr["ASM_B10_130"].ToString();//退还部门
                        msRevert.string80 = dr["receDeptName"].ToString();

                        msRevert.int140 = dr["ASM_B10_140"].ToString();//退还人
                        msRevert.string90 = dr["receBeforeUserName"].ToString();

                        msRevert.int150 = dr["ASM_B10_150"].ToString();//使用人原所属部门
                        msRevert.string100 = dr["receBeforDeptName"].ToString();

                        msRevert.string120 = dr["ASM_B10_120"].ToString();
                        msRevert.str260 = dr["ASM_B10_260"].ToString();
                        
                        listMsRevert.Add(msRevert);
                    }
                }
                return listMsRevert;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 根据单据ID查询领用和资产关系数据
        /// </summary>
        /// <param name="applyIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByApplyIds(string applyIds)
        {
            try
            {
                // Returns one row per draw-asset link for a comma list of draw ids, or null when
                // the argument is empty. DeleteById and ConfirmApply read these aliases and
                // columns by name, so renaming any of them breaks those callers.
                DataTable dtResult = null;
                if (!string.IsNullOrEmpty(applyIds))
                {
                    // The LEFT JOIN keeps a draw that has no links as a single row whose assetsId
                    // is DBNull; applyIds is placed unquoted in the IN list.
                    string strSql = " SELECT ASM_R2_10 AS assetsId,ASM_R2_20 AS applyId,  ASM_B2_20 as acceptUseDeptId" +
                        ",ASM_B2_30 as acceptUserId, ASM_B2_130,ASM_B2_140,ASM_B2_150,ASM_B2_230 " +
                        " from (ASM_B2 LEFT JOIN ASM_R2 ON ASM_R2.ASM_R2_20=ASM_B2.ASM_B2_10) "
                    + "  where ASM_B2_10 IN (" + applyIds + ")";
                    // Tables[0] is taken directly; a query that matches nothing still yields one
                    // empty table.
                    dtResult = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                }
                return dtResult;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 根据ID获得领用单编辑信息
        /// </summary>
        /// <param name="drawId"></param>
        /// <returns></returns>
        public List<MsDraw> GetApplyInfoListForEdit(string drawId)
        {
            try
            {
                // Loads full draw rows for the edit form. drawId goes unquoted into an IN list, so
                // one id or a comma list both work. The joins add names for the receiving
                // department and user, the storage place (DIC_A5 on ASM_B2_140), the managing
                // department (ASM_B2_150), the state text, the confirmer (ASM_B2_250) and the last
                // modifier (ASM_B2_210).
                List<MsDraw> listReturn = new List<MsDraw>();
                // The joins are written without parentheses here, unlike the list queries above,
                // and several ON clauses use unqualified ASM_B2 columns, which resolve to the
                // aliased table B.
                string strSql = "  select ASM_B2_10, ASM_B2_20, ASM_B2_30,C.SYS_A2_20 AS acceptDeptName, "
                                + "  A.SYS_A1_40 AS acceptUserName, ASM_B2_40, ASM_B2_50, ASM_B2_60,  "
                                + "  ASM_B2_70, ASM_B2_80, ASM_B2_90, ASM_B2_100, ASM_B2_110, "
                                + "  ASM_B2_90 AS pizhunren, ASM_B2_120 AS pizhunDate,ASM_B2_130 AS zcyongtu, "
                                + "  ASM_B2_140 AS saveAddressId,D.DIC_A5_40 AS saveAddress, ASM_B2_150 AS manageDeptId, "
                                + "  M.SYS_A2_20 AS manageDeptName,B1.BAS_A1_40 AS drawStateName,ASM_B2_60 AS drawCode, "
                                + "  ASM_B2_160, ASM_B2_170, ASM_B2_180, ASM_B2_190, ASM_B2_200, ASM_B2_210, "
                                + "  ASM_B2_220, ASM_B2_230, ASM_B2_240, ASM_B2_250, ASM_B2_260, ASM_B2_270,  "
                                + "  ASM_B2_280, ASM_B2_290, ASM_B2_300 ,E.SYS_A1_40 AS confirmUser,F.SYS_A1_40 AS updateUser "
                                + "  from ASM_B2 B left join SYS_A1 A ON A.SYS_A1_10=B.ASM_B2_30 "
                                + "  LEFT JOIN SYS_A2 C ON C.SYS_A2_10=B.ASM_B2_20 "
                                + "  LEFT JOIN DIC_A5 D ON D.DIC_A5_10=B.ASM_B2_140"
                                + "  LEFT JOIN SYS_A2 M ON M.SYS_A2_10=B.ASM_B2_150"
                                + "  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B2_80 "
                                + "  LEFT JOIN SYS_A1 E ON E.SYS_A1_10=ASM_B2_250  "
                                + "  LEFT JOIN SYS_A1 F ON F.SYS_A1_10=ASM_B2_210  "
                                + "  WHERE ASM_B2_10 in (" + drawId + ")";
                using (IDataReader sdr = DataAccessor.ExecuteReader(strSql))
                {
                    while (sdr.Read())
                    {
                        MsDraw model = new MsDraw();
                        model.drawRecId = sdr["ASM_B2_10"].ToString();
                        model.drawDeptId = sdr["ASM_B2_20"].ToString();
                        model.drawDeptName = sdr["acceptDeptName"].ToString();
                        model.drawUserId = sdr["ASM_B2_30"].ToString();
                        model.drawUserName = sdr["acceptUserName"].ToString();
                        model.drawDt = sdr["ASM_B2_40"].ToString();
                        model.drawMemo = sdr["ASM_B2_50"].ToString();
                        model.drawCode = sdr["ASM_B2_60"].ToString();
                        model.currWfmId = sdr["ASM_B2_70"].ToString();
                        model.drawState = sdr["ASM_B2_80"].ToString();
                        model.string90 = sdr["ASM_B2_90"].ToString();
                        model.string100 = sdr["ASM_B2_100"].ToString();
                        model.string110 = sdr["ASM_B2_110"].ToString();
                        // string120 and string130 are read through the aliases pizhunDate and
                        // zcyongtu, which are ASM_B2_120 and ASM_B2_130 under other names; int140
                        // is the storage place id and int150 the managing department id.
                        model.string120 = sdr["pizhunDate"].ToString();
                        model.string130 = sdr["zcyongtu"].ToString();
                        model.int140 = sdr["saveAddressId"].ToString();
                        model.saveAddressName = sdr["saveAddress"].ToString();
                        model.int150 = sdr["manageDeptId"].ToString();
                        model.manageDeptName = sdr["manageDeptName"].ToString();
                        model.drawStateName = sdr["drawStateName"].ToString();
                        // drawCode is assigned a second time from the drawCode alias of ASM_B2_60,
                        // the same value as before.
                        model.drawCode = sdr["drawCode"].ToString();
                        model.int160 = sdr["ASM_B2_160"].ToString();
                        model.int170 = sdr["ASM_B2_170"].ToString();
                        model.int180 = sdr["ASM_B2_180"].ToString();
                        model.category190 = sdr["ASM_B2_190"].ToString();
                        model.category200 = sdr["ASM_B2_200"].ToString();
                        model.modifyUserId = sdr["ASM_B2_210"].ToString();
                        model.modifyDate = sdr["ASM_B2_220"].ToString();
                        model.modifyUserName = sdr["updateUser"].ToString();
                        model.string230 = sdr["ASM_B2_230"].ToString();
                        model.int240 = sdr["ASM_B2_240"].ToString();
                        model.int250 = sdr["ASM_B2_250"].ToString();
                        model.int250Name = sdr["confirmUser"].ToString();
                        model.string260 = sdr["ASM_B2_260"].ToString();
                        model.string270 = sdr["ASM_B2_270"].ToString();
                        model.string280 = sdr["ASM_B2_280"].ToString();
                        model.string290 = sdr["ASM_B2_290"].ToString();
                        model.string300 = sdr["ASM_B2_300"].ToString();

                        // The workflow data is fetched inside the read loop, so GetAuditPrv and
                        // WorkFlowTypeValue for category 041007 run once for every row read, with
                        // an empty check state passed to GetAuditPrv.
                        LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                        string catoryCode = "041007";
                        Interface.WorkFlowInterface workFlowInterface = new WorkFlowInterface();
                        List<MsWorkFlow> listMsWorkFlow = new List<MsWorkFlow>();
                        listMsWorkFlow = workFlowInterface.GetAuditPrv(loginUser, catoryCode, string.Empty);   //流程权限
                        // Only workflow type 2 fills the step fields; for other types the model
                        // keeps them unset.
                        string strFlowType = workFlowInterface.WorkFlowTypeValue(catoryCode).pstring;
                        if (strFlowType.Equals("2"))
                        {
                            MsWorkFlow msWorkFlow = new MsWorkFlow();
                            string flowId = sdr["ASM_B2_70"].ToString();
                            // Besides empty and 0, -1 is skipped because the inserts in this class
                            // put -1 into ASM_B2_70 before any workflow exists.
                            if (!String.IsNullOrEmpty(flowId) && flowId != "0" && flowId != "-1")
                            {
                                msWorkFlow = workFlowInterface.ShowMsWorkFlowById(listMsWorkFlow, flowId);
                                List<MsFlowNode> ListFlowNode = new List<MsFlowNode>();
                                ListFlowNode = msWorkFlow.msFlowNodeList;
                                if (ListFlowNode != null && ListFlowNode.Count > 0)
                                {
                                    model.currWfmStatus = ListFlowNode[0].currWfmStatus;
                                    model.activeTacheName = ListFlowNode[0].activeTacheName;
                                    model.tacheId = ListFlowNode[0].tacheId;
                                    model.tacheFlag = workFlowInterface.GetTacheFlag(ListFlowNode, msWorkFlow.flowStatus);
                                    model.categoryCode1 = workFlowInterface.GetCategoryCodeString(ListFlowNode);
                                    model.tacheType = workFlowInterface.GetTacheType(ListFlowNode, msWorkFlow.flowStatus);
                                }
                            }
                        }
                        listReturn.Add(model);
                    }
                    sdr.Close();
                }
                return listReturn;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 领用单更新
        /// </summary>
        /// <param name="msDrawInfo"></param>
        /// <returns></returns>
        public MsResult UpdateDrawInfo(MsDraw msDrawInfo)
        {
            MsResult msResult = new MsResult();
            try
            {
                // Rewrites an existing draw chosen by drawRecId. isCheck 2 updates the header and
                // applies the draw to the assets at once; isCheck 1 updates the header only and
                // sets its state to 104001. All statements go in one call and the result reports
                // the draw id on a positive count.
                List<string> listSql = new List<string>();
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                string strSysTime = DateLib.GetSysCurDateTime(FormatType.date);
                StringBuilder strBarrowUpdate = new StringBuilder();
                // A null argument skips both branches; SaveDrawInfo already rejects null before
                // calling here.
                if (null != msDrawInfo)
                {
                    // Direct draw: the header gets ASM_B2_80 0 and the login user and date in
                    // ASM_B2_250 and ASM_B2_260; ASM_B2_20 and ASM_B2_30 take the department and
                    // user ids unquoted, so both must be numeric.
                    if (msDrawInfo.isCheck.Equals("2"))
                    {
                        //直接领用
                        //修改领用单

                        strBarrowUpdate.Append(" UPDATE ASM_B2 SET ASM_B2_20="+msDrawInfo.drawDeptId+",ASM_B2_30="+msDrawInfo.drawUserId+", ");
                        // Text fields are quote-doubled, some through EscapeSqlText and some
                        // through Replace; Replace throws on a null field, which ends in -990 with
                        // nothing sent.
                        strBarrowUpdate.Append(" ASM_B2_40='"+EscapeSqlText(msDrawInfo.drawDt)+"',ASM_B2_50='"+msDrawInfo.drawMemo.Replace("'", "''")+"',ASM_B2_80='0' ,");
                        strBarrowUpdate.Append(" ASM_B2_90='"+msDrawInfo.string90.Replace("'", "''")+"',ASM_B2_120='"+msDrawInfo.string120.Replace("'", "''") + "',");
                        strBarrowUpdate.Append(" ASM_B2_130='" + EscapeSqlText(msDrawInfo.string130) + "',");
                        strBarrowUpdate.Append(" ASM_B2_190='" + msDrawInfo.category190.Replace("'", "''") + "',ASM_B2_200='" + EscapeSqlText(msDrawInfo.category200) + "',");
                        // This branch writes the confirm columns and not the modify columns
                        // ASM_B2_210 and ASM_B2_220.
                        strBarrowUpdate.Append(" ASM_B2_250="+loginUser.UserId+",ASM_B2_260='"+strSysTime+"',");

                        // An empty int240 is written as SQL null here, whereas saveDrawInfo stores
                        // -1 for the same field.
                        string int240Value = string.IsNullOrEmpty(msDrawInfo.int240) ? "null" : msDrawInfo.int240;
                        
                        strBarrowUpdate.Append(" ASM_B2_230='" + msDrawInfo.string230.Replace("'", "''") + "',ASM_B2_240=" + int240Value + ",");
                        strBarrowUpdate.Append(" ASM_B2_270='" + msDrawInfo.string270.Replace("'", "''") + "',ASM_B2_280='" + msDrawInfo.string280.Replace("'", "''") + "',");
                        strBarrowUpdate.Append(" ASM_B2_290='" + msDrawInfo.string290.Replace("'", "''") + "',ASM_B2_300='" + msDrawInfo.string300.Replace("'", "''") + "'");
                        
                        // drawRecId is appended unquoted and must be the numeric id; it is parsed
                        // again with Convert.ToInt32 for the result.
                        strBarrowUpdate.Append("  where ASM_B2_10=" + msDrawInfo.drawRecId);
                        listSql.Add(strBarrowUpdate.ToString());
                        strBarrowUpdate.Clear();
                        //修改资产
                        strBarrowUpdate.Append(" UPDATE ASM_A1 SET  ASM_A1_120='001002' ,");
                        // The asset update repeats the one in saveDrawInfo: status 001002,
                        // optional columns only for non-empty, non-zero values, closed by
                        // ASM_A1_370 051000. The target ids come from drawRel.assetIds, so drawRel
                        // must be set; a null drawRel throws and is reported as -990.
                        if (!string.IsNullOrEmpty(msDrawInfo.drawDeptId) && !msDrawInfo.drawDeptId.Equals("0"))
                        {
                            strBarrowUpdate.Append(" ASM_A1_100=" + msDrawInfo.drawDeptId + ", ");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.drawUserId) && !msDrawInfo.drawUserId.Equals("0"))
                        {
                            strBarrowUpdate.Append(" ASM_A1_110=" + msDrawInfo.drawUserId + ", ");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.string130) && !msDrawInfo.string130.Equals("0"))
                        {
                            strBarrowUpdate.Append(" ASM_A1_510='" + msDrawInfo.string130.Replace("'", "''") + "',");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int140) && !msDrawInfo.int140.Equals("0"))
                        {
                            strBarrowUpdate.Append(" ASM_A1_260=" + msDrawInfo.int140.Replace("'", "''") + ",");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.string230) && !msDrawInfo.string230.Equals("0"))
                        {
                            strBarrowUpdate.Append(" ASM_A1_580='" + msDrawInfo.string230.Replace("'", "''") + "' , ");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int150) && !msDrawInfo.int150.Equals("0"))
                        {
                            strBarrowUpdate.Append("  ASM_A1_160=" + msDrawInfo.int150.Replace("'", "''") + ", ");
                        }
                        // The asset list goes unquoted into the IN list; the ASM_R2 links are not
                        // rewritten, so the set of linked assets stays as it was created.
                        strBarrowUpdate.Append(" ASM_A1_370='051000'  WHERE ASM_A1_10 in (" + msDrawInfo.drawRel.assetIds + ") ");
                        listSql.Add(strBarrowUpdate.ToString());
                        strBarrowUpdate.Clear();
                    }
                    else if (msDrawInfo.isCheck.Equals("1"))
                    {
                        //保存状态，修改领用单
                        strBarrowUpdate.Append(" UPDATE ASM_B2 SET ASM_B2_20=" + msDrawInfo.drawDeptId + ",ASM_B2_30=" + msDrawInfo.drawUserId + ",");
                        // Save-only branch: the state is set to 104001 and the header fields are
                        // rewritten from the object.
                        strBarrowUpdate.Append("ASM_B2_40='" + EscapeSqlText(msDrawInfo.drawDt) + "', ");
                        // This branch stamps ASM_B2_210 and ASM_B2_220 as modifier and date rather
                        // than the confirm columns, and leaves ASM_B2_240, 250 and 260 and all
                        // assets unchanged.
                        strBarrowUpdate.Append(" ASM_B2_50='" + msDrawInfo.drawMemo.Replace("'", "''") + "',ASM_B2_80='104001' ,");
                        strBarrowUpdate.Append(" ASM_B2_90='" + msDrawInfo.string90.Replace("'", "''") + "',");
                        strBarrowUpdate.Append(" ASM_B2_120='" + msDrawInfo.string120.Replace("'", "''") + "',");
                        strBarrowUpdate.Append(" ASM_B2_130='" + msDrawInfo.string130.Replace("'", "''") + "',");
                        strBarrowUpdate.Append(" ASM_B2_190='" + msDrawInfo.category190.Replace("'", "''") + "',");
                        strBarrowUpdate.Append(" ASM_B2_200='" + msDrawInfo.category200.Replace("'", "''") + "',");
                        strBarrowUpdate.Append(" ASM_B2_210=" + loginUser.UserId + ", ");
                        strBarrowUpdate.Append(" ASM_B2_220='" + strSysTime + "', ");
                        strBarrowUpdate.Append(" ASM_B2_230='" + msDrawInfo.string230.Replace("'", "''") + "', ");
                        strBarrowUpdate.Append(" ASM_B2_270='" + msDrawInfo.string270.Replace("'", "''") + "', ");
                        strBarrowUpdate.Append(" ASM_B2_280='" + msDrawInfo.string280.Replace("'", "''") + "', ");
                        strBarrowUpdate.Append(" ASM_B2_290='" + msDrawInfo.string290.Replace("'", "''") + "' ,");
                        strBarrowUpdate.Append(" ASM_B2_300='" + msDrawInfo.string300.Replace("'", "''") + "' ");
                        // Same unquoted id match as the direct branch.
                        strBarrowUpdate.Append(" where ASM_B2_10=" + msDrawInfo.drawRecId);
                        listSql.Add(strBarrowUpdate.ToString());
                        strBarrowUpdate.Clear();
                        
                    }
                }
                //更新关键数据
                int iRslt = DataAccessor.ExecuteNonQuery(listSql);
                if (iRslt > 0)
                {
                    msResult.resultBool = true;
                    // Convert.ToInt32 throws on a non-numeric drawRecId, and the catch then
                    // returns -990 with the exception text.
                    msResult.inum = Convert.ToInt32(msDrawInfo.drawRecId);
                    msResult.resultNum = msDrawInfo.drawRecId;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultBool = false;
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 直接领用操作,更改资产相关属性
        /// </summary>
        /// <param name="dtApplyRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmApply(DataTable dtApplyRelation)
        {
            // Confirms draws from rows shaped like the output of GetRelationInfoByApplyIds. For
            // each row it applies the draw to that asset and stamps the header with state 104002,
            // the login user in ASM_B2_250 and the date in ASM_B2_260.
            MsResult msResult = new MsResult();
            
            List<string> listSql = new List<string>();
            StringBuilder strSql = new StringBuilder();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string strSysTime = DateLib.GetSysCurDateTime(FormatType.date);
            try
            {
                // A null or empty table adds no statement and returns the MsResult untouched, with
                // no resultNum set by this method.
                if (null != dtApplyRelation && dtApplyRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtApplyRelation.Rows.Count; i++)
                    {   //领用资产
                        // Same optional-column pattern as the direct-draw update in saveDrawInfo,
                        // with values from the header columns carried in each row: acceptUseDeptId
                        // to ASM_A1_100, acceptUserId to ASM_A1_110, ASM_B2_130 to ASM_A1_510,
                        // ASM_B2_140 to ASM_A1_260, ASM_B2_230 to ASM_A1_580 and ASM_B2_150 to
                        // ASM_A1_160; each is skipped when empty or 0.
                        strSql.Append(" UPDATE ASM_A1 SET  ASM_A1_120='001002' ,");
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[i]["acceptUseDeptId"].ToString()) && !dtApplyRelation.Rows[i]["acceptUseDeptId"].ToString().Equals("0"))
                        {
                            strSql.Append(" ASM_A1_100=" + dtApplyRelation.Rows[i]["acceptUseDeptId"].ToString() + ", ");
                        }
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[i]["acceptUserId"].ToString()) && !dtApplyRelation.Rows[i]["acceptUserId"].ToString().Equals("0"))
                        {
                            strSql.Append(" ASM_A1_110=" + dtApplyRelation.Rows[i]["acceptUserId"].ToString() + ", ");
                        }
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[i]["ASM_B2_130"].ToString()) && !dtApplyRelation.Rows[i]["ASM_B2_130"].ToString().Equals("0"))
                        {
                            strSql.Append(" ASM_A1_510='" + dtApplyRelation.Rows[i]["ASM_B2_130"].ToString().Replace("'", "''") + "' ,");
                        }
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[i]["ASM_B2_140"].ToString()) && !dtApplyRelation.Rows[i]["ASM_B2_140"].ToString().Equals("0"))
                        {
                            strSql.Append(" ASM_A1_260=" + dtApplyRelation.Rows[i]["ASM_B2_140"].ToString().Replace("'", "''") + " ,");
                        }
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[i]["ASM_B2_230"].ToString()) && !dtApplyRelation.Rows[i]["ASM_B2_230"].ToString().Equals("0"))
                        {
                            strSql.Append(" ASM_A1_580='" + dtApplyRelation.Rows[i]["ASM_B2_230"].ToString().Replace("'", "''") + "' , ");
                        }
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[i]["ASM_B2_150"].ToString()) && !dtApplyRelation.Rows[i]["ASM_B2_150"].ToString().Equals("0"))
                        {
                            strSql.Append(" ASM_A1_160=" + dtApplyRelation.Rows[i]["ASM_B2_150"].ToString().Replace("'", "''") + ", ");
                        }
                        // Each asset is updated by its own id, so a draw with three assets yields
                        // three asset updates and three identical header updates.
                        strSql.Append(" ASM_A1_370='051000'  WHERE ASM_A1_10 =" + dtApplyRelation.Rows[i]["assetsId"].ToString() + " ");
                        listSql.Add(strSql.ToString());
                        strSql.Clear();
                        //确认单据
                        strSql.Append(" UPDATE ASM_B2 SET ASM_B2_80='104002' ,");
                        strSql.Append(" ASM_B2_250=" + loginUser.UserId + ",");
                        strSql.Append(" ASM_B2_260='" + strSysTime + "'");
                        strSql.Append(" WHERE ASM_B2_10=" + dtApplyRelation.Rows[i]["applyId"].ToString());
                        listSql.Add(strSql.ToString());
                        strSql.Clear();
                    }
                    // All statements go in one call; a positive count returns 1, zero returns -1,
                    // and an exception -990.
                    int iRslt = DataAccessor.ExecuteNonQuery(listSql);
                    if (iRslt > 0)
                    {
                        msResult.resultNum = "1";
                        msResult.resultMsg="保存成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg="保存失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg=ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 验证资产能否确认领用
        /// </summary>
        /// <returns></returns>
        public string ValidateFlitStatus(string applyIds)
        {
            // Returns the codes of draws in applyIds whose state is 104002 or 104003, formatted
            // for a message, or an empty string when none are. It changes nothing and has no try
            // block, so a database error reaches the caller.
            string strSqlApply = "SELECT ASM_B2_10 AS applyId,ASM_B2_60 AS applyCode,ASM_B2_80 as applyState  from ASM_B2  where ASM_B2_10 IN (" + applyIds + ")";
            StringBuilder strMsg = new StringBuilder();
            string strReturn = string.Empty;
            // applyIds is placed unquoted in an IN list, so it must be a comma list of numeric
            // ids.
            DataTable dtApply = DataAccessor.ExecuteDataSet(strSqlApply).Tables[0];
            if (null != dtApply && dtApply.Rows.Count > 0)
            {
                for (int i = 0; i < dtApply.Rows.Count; i++)
                {
                    // Any other state, including 0, 104001 or an empty value, passes.
                    if (dtApply.Rows[i]["applyState"].ToString().Equals("104002")
                            || dtApply.Rows[i]["applyState"].ToString().Equals("104003"))    //已领用或已拒绝,不能再确认领用
                    {
                        // Each code is wrapped in 【】 and followed by 、; for codes X1 and X3 the
                        // builder holds 【X1】、【X3】、.
                        strMsg.Append("【").Append(dtApply.Rows[i]["applyCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(strMsg.ToString()))
                {
                    // Cutting at the last 、 drops the trailing separator, giving 【X1】、【X3】.
                    strReturn = strMsg.ToString().Substring(0, strMsg.ToString().LastIndexOf('、'));
                }
            }
            return strReturn;

        }

        /// <summary>
        /// 获取退库人员关系表
        /// </summary>
        /// <param name="retIds">退库单ID串</param>
        /// <returns></returns>
        public DataTable GetRelationInfoByReturnIds(string retIds)
        {
            try
            {
                // Returns one row per return-asset link for a comma list of return ids, or null
                // for an empty argument. DeleteByRetId and ConfirmReturn read only assetsId and
                // returnId.
                DataTable dtResult = null;
                if (!string.IsNullOrEmpty(retIds))
                {
                    // The other columns carry ASM_R10_30, ASM_R10_40 and ASM_B10_130 under the
                    // aliases written here; the LEFT JOIN keeps a return without links as one row
                    // with a DBNull assetsId.
                    string strSql = "  SELECT ASM_R10_10 AS assetsId,ASM_R10_20 AS returnId, "
                        + "  ASM_R10_30 as usePersonId,ASM_R10_40 as useSYS_A2_10,ASM_B10_130 as tukuSYS_A2_10 "
                        + "  from (ASM_B10 LEFT JOIN ASM_R10 ON ASM_R10.ASM_R10_20=ASM_B10.ASM_B10_10)   "
                        + "  where ASM_B10_10 IN (" + retIds + ")";
                    dtResult = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                }
                return dtResult;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 退库替换资产领用人信息
        /// </summary>
        /// <param name="dtRevertRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmReturn(DataTable dtRevertRelation)
        {
            // Confirms returns from rows shaped like the output of GetRelationInfoByReturnIds: for
            // each row the asset's holder columns are cleared, ASM_A1_120 becomes 001001 and
            // ASM_A1_370 051000, and the return header gets state 105002, the login user in
            // ASM_B10_140 and the date in ASM_B10_120.
            MsResult msResult = new MsResult();

            List<string> listSql = new List<string>();
            StringBuilder strSql = new StringBuilder();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string strSysTime = DateLib.GetSysCurDateTime(FormatType.date);
            try
            {
                // Null or empty input adds nothing and returns the MsResult untouched.
                if (null != dtRevertRelation && dtRevertRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtRevertRelation.Rows.Count; i++)
                    {
                        //修改资产领用人、领用部门
                        strSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001001', ");
                        // Unlike the direct-return updates in saveCommonRevert and
                        // updateCommonRevert, this update leaves ASM_A1_130 and ASM_A1_580 as they
                        // are.
                        strSql.Append(" ASM_A1_100=NULL, ");
                        strSql.Append(" ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' ");
                        strSql.Append(" WHERE ASM_A1_10 =" + dtRevertRelation.Rows[i]["assetsId"].ToString() + " ");
                        listSql.Add(strSql.ToString());
                        strSql.Remove(0, strSql.Length);

                        //确认退库单
                        strSql.Append(" UPDATE ASM_B10 SET ASM_B10_70='105002',ASM_B10_140=" + loginUser.UserId + ",ASM_B10_120='" + strSysTime + "' WHERE ASM_B10_10=" + dtRevertRelation.Rows[i]["returnId"].ToString());
                        // The header update is added once per asset row; the repeats write the
                        // same values.
                        listSql.Add(strSql.ToString());
                        strSql.Remove(0, strSql.Length);
                    }
                    // One call for all statements; 1 on a positive count, -1 on zero, -990 on an
                    // exception, each in both inum and resultNum.
                    int iRslt = DataAccessor.ExecuteNonQuery(listSql);
                    if (iRslt > 0)
                    {
                        msResult.inum = 1;
                        msResult.resultNum = "1";
                        msResult.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msResult.inum = -1;
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 验证资产能否确认退库
        /// </summary>
        /// <returns></returns>
        public string ValidateReturnStatus(string returnIds)
        {
            // Same check as ValidateFlitStatus for returns: the codes of returns in state 105002
            // or 105003 are joined as 【code】 separated by 、, with the trailing 、 removed, and an
            // empty string means none of them is blocked.
            string strSqlReturn = "SELECT ASM_B10_10 AS returnId,ASM_B10_60 AS returnCode,ASM_B10_70 as returnState  from ASM_B10  where ASM_B10_10 IN (" + returnIds + ")";
            StringBuilder strMsg = new StringBuilder();
            string strReturn = string.Empty;
            DataTable dtApply = DataAccessor.ExecuteDataSet(strSqlReturn).Tables[0];
            if (null != dtApply && dtApply.Rows.Count > 0)
            {
                for (int i = 0; i < dtApply.Rows.Count; i++)
                {
                    // 105002 is the state ConfirmReturn writes, so a return it confirmed shows up
                    // here; every other state passes.
                    if (dtApply.Rows[i]["returnState"].ToString().Equals("105002")
                            || dtApply.Rows[i]["returnState"].ToString().Equals("105003"))    //已退库或已拒绝,不能再确认退库
                    {
                        strMsg.Append("【").Append(dtApply.Rows[i]["returnCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(strMsg.ToString()))
                {
                    strReturn = strMsg.ToString().Substring(0, strMsg.ToString().LastIndexOf('、'));
                }
            }
            return strReturn;

        }

        /// <summary>
        /// 更新退库信息
        /// </summary>
        /// <returns></returns>
        private MsResult updateCommonRevert(MsRevert msRevert)
        {
            // Rewrites an existing return. isCheck 2 clears the holder of every asset in
            // msRevert.assetIds and updates the header with the confirm user and time; isCheck 1
            // updates the header only and stamps modifier and time. Neither branch touches the
            // ASM_R10 links, so the asset set and the previous holders stay as created.
            MsResult msResult = new MsResult();
            try
            {
                List<string> listSql = new List<string>();
                StringBuilder strSql = new StringBuilder();
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                string strSysTime = DateLib.GetSysCurDateTime(FormatType.date);

                // SaveRevertInfo rejects null before calling here, so this check does not come
                // into play on that path.
                if (null != msRevert)
                {
                    // Direct return: the asset update comes first in the list, then the header
                    // update.
                    if (msRevert.isCheck.Equals("2"))
                    {
                        //修改资产属性
                        if (msRevert.str260 =="")
                        {
                            // When str260 is empty the asset update leaves ASM_A1_580 alone.
                            strSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001001', ASM_A1_130='', ");
                            strSql.Append(" ASM_A1_100=NULL, ");
                            strSql.Append(" ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' ");
                            strSql.Append(" WHERE ASM_A1_10 in (" + msRevert.assetIds + ") ");
                            listSql.Add(strSql.ToString());
                            strSql.Clear();
                        }
                        else
                        {
                            // Otherwise str260 is also written to ASM_A1_580, as saveCommonRevert
                            // does at insert.
                            strSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001001', ASM_A1_130='', ");
                            strSql.Append(" ASM_A1_100=NULL, ");
                            strSql.Append(" ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000',ASM_A1_580='" + EscapeSqlText(msRevert.str260) + "' ");
                            strSql.Append(" WHERE ASM_A1_10 in (" + msRevert.assetIds + ") ");
                            listSql.Add(strSql.ToString());
                            strSql.Clear();
                        }
                        //修改退库单
                        strSql.Append(" UPDATE ASM_B10 SET ASM_B10_20=" + msRevert.retUserId + ",");
                        // retUserId and retDeptId are appended unquoted; the text fields use
                        // Replace, so a null among them throws and the method returns -990 with
                        // nothing sent.
                        strSql.Append(" ASM_B10_30='" + msRevert.retDt.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_40='" + msRevert.retMemo.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_50=" + msRevert.retDeptId + ",");
                        // ASM_B10_70 is set to 0 on both branches, so an edited return shows state
                        // 0 even after a direct return.
                        strSql.Append(" ASM_B10_70='0' ,");//0 编辑
                        strSql.Append(" ASM_B10_80='" + msRevert.string80.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_90='" + msRevert.string90.Replace("'", "''") + "',");

                        // Empty numeric ids default to 0, as at insert; ASM_B10_170 and
                        // ASM_B10_140 are not taken from the object on this branch.
                        string str130 = string.IsNullOrEmpty(msRevert.int130) ? "0" : msRevert.int130;
                        strSql.Append(" ASM_B10_130=" + str130 + ",");

                        string str150 = string.IsNullOrEmpty(msRevert.int150) ? "0" : msRevert.int150;
                        strSql.Append(" ASM_B10_150=" + str150 + ",");
                        string str160 = string.IsNullOrEmpty(msRevert.int160) ? "0" : msRevert.int160;
                        strSql.Append(" ASM_B10_160=" + str160 + ",");

                        strSql.Append(" ASM_B10_180='" + msRevert.category180.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_190='" + msRevert.category190.Replace("'", "''") + "',");
                        // The direct branch records the login user and date as confirmer in
                        // ASM_B10_140 and ASM_B10_120; the save-only branch writes the modifier
                        // columns ASM_B10_200 and ASM_B10_210 instead.
                        strSql.Append(" ASM_B10_140=" + loginUser.UserId + ",");
                        strSql.Append(" ASM_B10_120='" + strSysTime + "', ");
                        // str260 is stored on the header as well, so the header and the assets
                        // carry the same value after a direct return.
                        strSql.Append(" ASM_B10_260='" + EscapeSqlText(msRevert.str260) + "' ");
                        strSql.Append(" WHERE ASM_B10_10=" + msRevert.retRecId);
                        listSql.Add(strSql.ToString());
                        strSql.Clear();
                    }
                    else if (msRevert.isCheck.Equals("1"))
                    {
                        // Save-only branch: the header fields are rewritten with the same unquoted
                        // ids and quote-doubled text as the direct branch.
                        strSql.Append("  UPDATE ASM_B10 SET ASM_B10_20=" + msRevert.retUserId + ", ASM_B10_30='" + msRevert.retDt.Replace("'", "''") + "', ASM_B10_40='" + msRevert.retMemo.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_50=" + msRevert.retDeptId + ", ASM_B10_70='0', ");
                        strSql.Append(" ASM_B10_80='" + msRevert.string80.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_90='" + msRevert.string90.Replace("'", "''") + "',");

                        string str130 = string.IsNullOrEmpty(msRevert.int130) ? "0" : msRevert.int130;
                        strSql.Append(" ASM_B10_130=" + str130 + ",");

                        string str150 = string.IsNullOrEmpty(msRevert.int150) ? "0" : msRevert.int150;
                        strSql.Append(" ASM_B10_150=" + str150 + ",");
                        string str160 = string.IsNullOrEmpty(msRevert.int160) ? "0" : msRevert.int160;
                        strSql.Append(" ASM_B10_160=" + str160 + ",");

                        strSql.Append(" ASM_B10_180='" + msRevert.category180.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_190='" + msRevert.category190.Replace("'", "''") + "',");
                        // No asset statement is added here, so the assets keep their state until a
                        // direct save or ConfirmReturn.
                        strSql.Append("  ASM_B10_200=" + loginUser.UserId + ",");
                        strSql.Append(" ASM_B10_210='" + strSysTime + "'");
                        strSql.Append(" WHERE ASM_B10_10=" + msRevert.retRecId);
                        listSql.Add(strSql.ToString());
                        strSql.Remove(0, strSql.Length);
                    }
                }
                // Only statements built above are sent; success is any positive count.
                int iRslt = DataAccessor.ExecuteNonQuery(listSql);
                if (iRslt > 0)
                {
                    msResult.resultBool = true;
                    // retRecId is parsed for inum; a non-numeric id throws and is reported as
                    // -990.
                    msResult.inum = Convert.ToInt32(msRevert.retRecId);
                    msResult.resultNum = msRevert.retRecId;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultBool = false;
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 根据ID获得退库单编辑信息
        /// </summary>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public List<MsRevert> GetReturnInfoListForEdit(string returnId)
        {
            // Loads one return for the edit form by id, placed unquoted in the WHERE.
            List<MsRevert> listReturn = new List<MsRevert>();
            try
            {
                // ASM_B10_120 appears twice in the select list; the reader takes one of the
                // identical values.
                string strSql = "  SELECT ASM_B10_10, ASM_B10_20, ASM_B10_30, ASM_B10_40, ASM_B10_50,ASM_B10_130,ASM_B10_80,ASM_B10_120,ASM_B10_210, "
                                    + "  ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,ASM_B10_190,ASM_B10_200,ASM_B10_120,ASM_B10_230, "
                                    + "  ASM_B10_240,ASM_B10_250,ASM_B10_260, "
                                    + "  U.SYS_A1_40 AS userName, D.SYS_A2_20 AS useDept,T.SYS_A2_20 AS tukuDeptName,  "
                                    + "  B1.BAS_A1_40 AS retStat,ASM_B10_60 AS retRecCode,E.SYS_A1_40 AS modifyUser,F.SYS_A1_40 AS confirmUser " 
                                    + "  from ASM_B10 A  "
                                    + "  LEFT JOIN SYS_A1 U ON A.ASM_B10_20=U.SYS_A1_10  "
                                    + "  LEFT JOIN SYS_A2 D ON A.ASM_B10_50=D.SYS_A2_10 "
                                    + "  LEFT JOIN SYS_A2 T ON A.ASM_B10_130=T.SYS_A2_10 "
                                    + "  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B10_70 "
                                    + "  LEFT JOIN SYS_A1 E ON A.ASM_B10_200=E.SYS_A1_10  "
                                    + "  LEFT JOIN SYS_A1 F ON A.ASM_B10_140=F.SYS_A1_10  "
                                    + "  WHERE ASM_B10_10=" + returnId;
                using (IDataReader sdr = DataAccessor.ExecuteReader(strSql))
                {
                    MsRevert msRevert = null;
                    while (sdr.Read())
                    {
                        msRevert = new MsRevert();
                        msRevert.retRecId = sdr["ASM_B10_10"].ToString();
                        msRevert.retUserId = sdr["ASM_B10_20"].ToString();
                        msRevert.retUserName = sdr["userName"].ToString();
                        msRevert.retDeptId = sdr["ASM_B10_50"].ToString();
                        msRevert.retDeptName = sdr["useDept"].ToString();
                        msRevert.retDt = sdr["ASM_B10_30"].ToString();
                        msRevert.retMemo = sdr["ASM_B10_40"].ToString();
                        // int130 and int140 are paired with the names of the department in
                        // ASM_B10_130 and the confirming user in ASM_B10_140 through the
                        // tukuDeptName and confirmUser aliases.
                        msRevert.int130 = sdr["ASM_B10_130"].ToString();
                        msRevert.int130Name = sdr["tukuDeptName"].ToString();
                        msRevert.retRecCode = sdr["retRecCode"].ToString();
                        // retState here receives the BAS_A1 display text through the retStat
                        // alias, not the ASM_B10_70 code that GetRevertInfoList puts in the same
                        // field.
                        msRevert.retState = sdr["retStat"].ToString();
                        msRevert.string80 = sdr["ASM_B10_80"].ToString();
                        msRevert.modifyDate = sdr["ASM_B10_210"].ToString();
                        msRevert.modifyUserName = sdr["modifyUser"].ToString();
                        msRevert.string120 = sdr["ASM_B10_120"].ToString();
                        msRevert.int140 = sdr["ASM_B10_140"].ToString();
                        msRevert.int140Name = sdr["confirmUser"].ToString();
                        listReturn.Add(msRevert);
                    }
                    sdr.Close();
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return listReturn;
        }

        /// <summary>
        /// 获取领用明细记录
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetApplyDetail(MsQuery msQuery)
        {
            try
            {
                // Lists one row per draw and linked asset for detail views, as a DataSet. The draw
                // tokens map as in GetDrawInfoList, and the caller's condition follows a fixed
                // test and AND, so it must be a complete condition.
                string sqlQuery = msQuery.queryText;
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    sqlQuery = sqlQuery.Replace("$$drawUserId$$", "ASM_B2_30");
                    sqlQuery = sqlQuery.Replace("$$drawDeptId$$", "ASM_B2_20");
                    sqlQuery = sqlQuery.Replace("$$drawDt$$", "ASM_B2_40");
                }
                StringBuilder strBillSql = new StringBuilder();
                strBillSql.Append(" SELECT  ");
                // CStr joins the asset id and draw id into a composite key, for example 15_3 for
                // asset 15 on draw 3, giving each row a unique ID even though a draw repeats once
                // per asset.
                strBillSql.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B2_10) AS ID, ");
                strBillSql.Append(" A.ASM_A1_10 AS assetId,A.ASM_A1_20 AS assetCode,A.ASM_A1_50 AS assetName,");
                strBillSql.Append(" B.ASM_B2_60 AS applyCode,B.ASM_B2_10 AS applyId,B.ASM_B2_50 AS applyMemo,");
                strBillSql.Append(" B.ASM_B2_40 AS signDate,B.ASM_B2_260 as confirmTime, ");
                strBillSql.Append(" S2.SYS_A2_20 AS applySYS_A2_20,S1.SYS_A1_40 AS applySYS_A1_40,");
                strBillSql.Append(" C.BAS_A1_40 AS applyState,D.DIC_A4_40 AS assetCategory ");
                strBillSql.Append(" FROM ((((((ASM_B2 B  ");
                strBillSql.Append(" LEFT JOIN ASM_R2 R ON   R.ASM_R2_20=B.ASM_B2_10)");
                strBillSql.Append(" LEFT JOIN ASM_A1 A ON  A.ASM_A1_10=R.ASM_R2_10)");
                strBillSql.Append(" LEFT JOIN SYS_A2 S2 ON   B.ASM_B2_20 = S2.SYS_A2_10) ");
                strBillSql.Append(" LEFT JOIN SYS_A1 S1 ON   B.ASM_B2_30 = S1.SYS_A1_10) ");
                strBillSql.Append(" LEFT JOIN BAS_A1 C ON    B.ASM_B2_80 = C.BAS_A1_30) ");
                strBillSql.Append(" LEFT JOIN DIC_A4 D ON    A.ASM_A1_80=D.DIC_A4_10)");
                // ASM_A1_70 = '0' tests the left-joined asset table, so rows without a matching
                // asset, and assets with any other ASM_A1_70, are left out; in effect the joins to
                // ASM_R2 and ASM_A1 act as inner joins.
                strBillSql.Append(" WHERE A.ASM_A1_70='0' AND ");
                strBillSql.Append(sqlQuery);
                // Sorted by the draw code ASM_B2_60, highest first, so rows of one draw stay
                // together.
                strBillSql.Append(" ORDER BY B.ASM_B2_60 DESC");

                return DataAccessor.ExecuteDataSet(strBillSql.ToString());
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 获取退库明细记录
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetRevertDetail(MsQuery msQuery)
        {
            try
            {
                // Return counterpart of GetApplyDetail: one row per return and linked asset, with
                // upper-case aliases and the composite ID assetId_returnId.
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                string sqlQuery = msQuery.queryText;
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    sqlQuery = sqlQuery.Replace("$$revertUserId$$", "ASM_B10_20");
                    sqlQuery = sqlQuery.Replace("$$revertDeptId$$", "ASM_B10_50");
                    sqlQuery = sqlQuery.Replace("$$revertDt$$", "ASM_B10_30");
                    sqlQuery = sqlQuery.Replace("$$revertState$$", "ASM_B10_70");
                    // The tokens here differ from the return list methods: $$revertUserId$$,
                    // $$revertDeptId$$, $$revertDt$$ and $$revertState$$ map to ASM_B10 columns,
                    // and $$assetType$$ to the asset column ASM_A1_60.
                    sqlQuery = sqlQuery.Replace("$$assetType$$", "ASM_A1_60");
                }

                StringBuilder strBillSql = new StringBuilder();
                strBillSql.Append(" SELECT ");
                // The composite ID follows the same pattern as the draw detail, so asset 15 on
                // return 4 gives 15_4.
                strBillSql.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B10_10) AS ID, ");
                strBillSql.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
                strBillSql.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B10_60 AS REVERTCODE,B.ASM_B10_10 AS REVERTID,");
                strBillSql.Append(" S2.SYS_A2_20 AS REVERTEPTNAME,S1.SYS_A1_40 AS REVERTUSERNAME,B.ASM_B10_30 AS REVERTDATE,");
                strBillSql.Append(" B.ASM_B10_40 AS REVERTMEMO,C.BAS_A1_40 AS REVERTSTATE,B.ASM_B10_120 AS CONFIRMTIME");
                strBillSql.Append("  FROM ((((((ASM_B10 B");
                strBillSql.Append(" LEFT JOIN ASM_R10 R ON B.ASM_B10_10=R.ASM_R10_20)");
                strBillSql.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R10_10=A.ASM_A1_10)");
                strBillSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B10_50 = S2.SYS_A2_10) ");
                strBillSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B10_20 = S1.SYS_A1_10) ");
                strBillSql.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B10_70 = C.BAS_A1_30) ");
                strBillSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
                // The same ASM_A1_70 = '0' test drops rows without a matching asset.
                strBillSql.Append(" WHERE A.ASM_A1_70='0' AND ");
                strBillSql.Append(sqlQuery);
                // Sorted by ASM_B10_30, the value stored from retDt, newest first.
                strBillSql.Append(" ORDER BY B.ASM_B10_30 DESC");

                return DataAccessor.ExecuteDataSet(strBillSql.ToString());
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }


        /// <summary>
        /// 创建新的领用信息
        /// </summary>
        /// <returns>List<string>(List[0]-操作编号;List[1]-操作信息)</returns>
        public List<string> NewWebApply(MsDraw msDrawInfo, string loginUserId)
        {
            // Creates a draw and reports the outcome as a two-item list: the new id or -1, then a
            // message. Compared with saveDrawInfo it takes the user id as a parameter, quotes
            // every value including numeric ids, stores state 104001 in ASM_B2_80, and checks each
            // asset before saving. There is no try block, so exceptions from code generation, data
            // access or null fields reach the caller.
            List<string> list = new List<string>();
            StringBuilder strInsert = new StringBuilder();
            List<string> listSql = new List<string>();
            StringBuilder strSql = new StringBuilder();
            
            CommonCodeInterface csInterface = new CommonCodeInterface();
            string strCode = string.Empty;
            // The document code comes from code type 052009, the same type saveDrawInfo uses.
            System.Xml.Linq.XElement element = csInterface.CreateCode("052009");
            strCode = csInterface.ParseCode(element);

            AssetBLL asmBll = new AssetBLL();
            msDrawInfo.string100 = asmBll.GetCurrentAccountDate();//审批日期
            // isCheck on the caller's object is overwritten with 0 before any code below reads it.
            msDrawInfo.isCheck = "0";
            strInsert.Append("INSERT INTO ASM_B2 (ASM_B2_10,ASM_B2_20,ASM_B2_30,ASM_B2_40,ASM_B2_50,ASM_B2_60,");
            strInsert.Append(" ASM_B2_70,ASM_B2_80,ASM_B2_90,ASM_B2_100,ASM_B2_110,ASM_B2_120,ASM_B2_130,");
            strInsert.Append(" ASM_B2_140,ASM_B2_150,ASM_B2_160,ASM_B2_170,ASM_B2_180,ASM_B2_190,ASM_B2_200,ASM_B2_210,ASM_B2_220,");
            strInsert.Append(" ASM_B2_230,ASM_B2_240,ASM_B2_250,ASM_B2_260,ASM_B2_270,ASM_B2_280,ASM_B2_290,ASM_B2_300");
            strInsert.Append(" ) VALUES (  ");
            int drawId = Callemex.Utils.DataUtils.GetMaxId("ASM_B2", "ASM_B2_10");
            // Every value, the GetMaxId result included, is written as a quoted literal, and the
            // columns run ASM_B2_10 to ASM_B2_300 one for one in numeric order.
            strInsert.Append("'").Append(drawId.ToString().Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.drawDeptId.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.drawUserId.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.drawDt.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.drawMemo.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(strCode.Replace("'", "''")).Append("',").Append("'-1',");
            // The header starts in state 104001, the state UpdateDrawInfo also sets on its
            // save-only branch, and ASM_B2_70 starts at -1.
            strInsert.Append("'").Append("104001").Append("',");
            strInsert.Append("'").Append(msDrawInfo.string90.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string100.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string110.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string120.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string130.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.int140.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.int150.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.int160.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.int170.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.int180.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.category190.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.category200.Replace("'", "''")).Append("',");
            // ASM_B2_210 takes the loginUserId argument as text and ASM_B2_220 the current local
            // time; no SessionExt system columns are added here.
            strInsert.Append("'").Append(loginUserId).Append("',");
            strInsert.Append("'").Append(System.DateTime.Now.ToString()).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string230.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.int240.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.int250.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string260.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string270.Replace("'", "''")).Append("',");          
            strInsert.Append("'").Append(msDrawInfo.string280.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string290.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string300.Replace("'", "''")).Append("' )");
            listSql.Add(strInsert.ToString());
            strInsert.Remove(0, strInsert.ToString().Length);

            string assetId = "";//资产Id
            MsDrawRel drawRel = msDrawInfo.drawRel;
            // A null drawRel gives an empty asset list, whose split still yields one empty
            // element.
            string assetIds = drawRel != null ? drawRel.assetIds : "";
            //为了司机退库，退库前使用人默认为针对资产的最新领用人（变更、报废、盘点、维修都会转移领用关系）            
            System.Data.DataSet dsAsset = asmBll.GetAssetDeptUserById(assetIds);    //获取资产使用人信息
            // assetIdArray and assetCodeArray are paired by position; an id of 0 means the asset
            // is identified by the code at the same position in string300. For assetIds 8,0 and
            // string300 C8,C9, the first entry uses id 8 and the second is looked up by code C9.
            string[] assetIdArray=assetIds.Split(',');
            string assetCodes = msDrawInfo.string300;
            string[] assetCodeArray = assetCodes.Split(',');
            
            #region 循环添加保存领用和资产关系表
            string retInstUserId = "";
            string retUserId = string.Empty;
            for (int n = 0; n < assetIdArray.Length; n++)
            {
                assetId = assetIdArray[n];
                // A known id takes its current department and user from the cached dsAsset rows,
                // which become the previous holder on the link.
                if (assetId != "0")//是否已登记 0：未登记 1：已登记
                {
                    if (null != dsAsset && dsAsset.Tables.Count > 0)
                    {
                        DataRow[] drAsset = dsAsset.Tables[0].Select(" ASM_A1_10=" + assetId);
                        if (drAsset.Length > 0)
                        {
                            retInstUserId = drAsset[0]["ASM_A1_100"].ToString();//资产表领用前使用人所属部门
                            retUserId = drAsset[0]["ASM_A1_110"].ToString();//资产表领用前使用人
                        }
                    }
                }
                // The code is read only when the id is 0, so string300 needs an entry at that
                // position only then; a missing position throws IndexOutOfRangeException. The
                // reader keeps the last row it reads, so with a duplicate code the last row
                // returned wins, and no match leaves assetId at 0.
                if (assetId == "0" && assetCodeArray[n] != "")
                {
                    System.Data.IDataReader dr = Callemex.Utils.DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + EscapeSqlText(assetCodeArray[n]) + "'");
                    while (dr.Read())
                    {
                        assetId = dr["asm_a1_10"].ToString();
                        retInstUserId = dr["ASM_A1_100"].ToString();
                        retUserId = dr["ASM_A1_110"].ToString();
                    }
                    // The reader is closed explicitly because it is not in a using block.
                    dr.Close();
                }
                //资产领用关系
                strInsert.Append("INSERT INTO ASM_R2 (ASM_R2_10,ASM_R2_20,ASM_R2_30,ASM_R2_40) VALUES (");
                // Link values are quoted, including the empty strings left when no holder was
                // found.
                strInsert.Append("'").Append(assetId).Append("',");
                strInsert.Append("'").Append(drawId.ToString()).Append("',");
                strInsert.Append("'").Append(retInstUserId).Append("',");
                strInsert.Append("'").Append(retUserId).Append("')");

                // Each asset must exist with ASM_A1_70 0 and have ASM_A1_120 001001; only then are
                // its link insert and its ASM_A1_370 051001 flag queued.
                if (this.IsCheckAsset(assetId) && this.GetStatusById(assetId) == "001001")//是否审核 1:审核
                {
                    listSql.Add(strInsert.ToString());
                    strSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetId + ")");
                    listSql.Add(strSql.ToString());
                    strSql.Clear();
                }
                else
                {
                    // The first asset that fails clears everything queued, header included, and
                    // stops the loop, so nothing at all is saved for this draw.
                    listSql.Clear();
                    break;
                }
                strInsert.Remove(0, strInsert.ToString().Length);
            }
            #endregion
            #region 是否直接领用,修改资产状态
            string strCheck = String.Empty;
            strCheck = "";
            if (strCheck != "2")
            {
                //直接领用
                if (msDrawInfo.isCheck.Equals("2"))     
                {
                    if (!string.IsNullOrEmpty(assetIds))
                    {
                        string drawDeptId = (!string.IsNullOrEmpty(msDrawInfo.drawDeptId)) ? msDrawInfo.drawDeptId : "0";//定义添加使用部门默认值是否0
                        string drawUserId = (!string.IsNullOrEmpty(msDrawInfo.drawUserId)) ? msDrawInfo.drawUserId : "0";//定义添加使用人默认值是否0
                        strSql.Append("UPDATE ASM_A1 SET ASM_A1_120='001002',");
                        if (!string.IsNullOrEmpty(drawDeptId) && !drawDeptId.Equals("0"))
                        {
                            strSql.Append(" ASM_A1_100='" + drawDeptId + "', ");//使用部门
                        }
                        if (!string.IsNullOrEmpty(drawUserId) && !drawUserId.Equals("0"))
                        {
                            strSql.Append(" ASM_A1_110='" + drawUserId + "', ");//使用人
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.string130) && !msDrawInfo.string130.Equals("0"))
                        {
                            strSql.Append(" ASM_A1_510='" + msDrawInfo.string130.Replace("'", "''") + "', ");//资产用途
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int140) && !msDrawInfo.int140.Equals("0"))
                        {
                            strSql.Append(" ASM_A1_260='" + msDrawInfo.int140.Replace("'", "''") + "' , ");//存放地点ID
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.string230) && !msDrawInfo.string230.Equals("0"))
                        {
                            strSql.Append(" ASM_A1_580='" + msDrawInfo.string230.Replace("'", "''") + "' , ");//存放地点
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int150) && !msDrawInfo.int150.Equals("0"))
                        {
                            strSql.Append("ASM_A1_160='" + msDrawInfo.int150.Replace("'", "''") + "',");//管理部门
                        }
                        strSql.Append("ASM_A1_370='051000' WHERE ASM_A1_10 IN (" + assetIds + ")");
                        listSql.Add(strSql.ToString());
                        strSql.Clear();
                    }
                }
                //待领用
                else if (msDrawInfo.isCheck.Equals("0"))     
                {
                }
            }
            else if (strCheck == "2")//待领用状态
            {
                strSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")");
                listSql.Add(strSql.ToString());
                strSql.Clear();
            }
            #endregion
            // An empty list, as left by a failed asset check, is not executed and counts as -1,
            // giving the busy-server message.
            int rowCount = listSql.Count > 0 ? DataAccessor.ExecuteNonQuery(listSql) : -1;
            if (rowCount > 0)
            {
                list.Add(drawId.ToString());
                list.Add("保存成功!");
            }
            else
            {
                list.Add("-1");
                list.Add("操作失败:服务器忙,请稍后再试!");
            }
            return list;
        }

        /// <summary>
        /// 创建新的退库信息
        /// </summary>
        /// <returns>List<string>(List[0]-操作编号;List[1]-操作信息)</returns>
        public List<string> NewWebAppRevert(MsRevert msRevert, string loginUserId, string loginDeptId)
        {
            // Creates a return with the same shape as NewWebApply: a header, per-asset links with
            // a check on each asset, and a two-item result list. It has no try block, so
            // exceptions reach the caller.
            List<string> list = new List<string>();
            List<string> listSql = new List<string>();
            StringBuilder strSql = new StringBuilder();
            int revertId = 0;
            // isCheck on the caller's object is set to 0 before it is read.
            msRevert.isCheck = "0";//资产未审核
            CommonCodeInterface csInterface = new CommonCodeInterface();
            string strCode = string.Empty;
            System.Xml.Linq.XElement element = csInterface.CreateCode("052010");
            strCode = csInterface.ParseCode(element);
            AssetBLL asmBll = new AssetBLL();
            msRevert.string100 = asmBll.GetCurrentAccountDate();//审批日期
            
            #region 保存主表
            strSql.Append("INSERT INTO ASM_B10 (ASM_B10_10,ASM_B10_20,ASM_B10_30,ASM_B10_40,ASM_B10_50,ASM_B10_60,");
            strSql.Append(" ASM_B10_70,ASM_B10_80,ASM_B10_90,ASM_B10_100,ASM_B10_110,ASM_B10_120,ASM_B10_130,");
            strSql.Append(" ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,ASM_B10_190,ASM_B10_200,ASM_B10_210 ");
            strSql.Append(" )  VALUES (  ");
            // The id is fetched after the column prefix is written, then reused for every link and
            // for the result.
            revertId = Callemex.Utils.DataUtils.GetMaxId("ASM_B10", "ASM_B10_10");   //退库表主键
            strSql.Append("'").Append(revertId).Append("',");
            strSql.Append("'").Append(loginUserId.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.retDt.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.retMemo.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(loginDeptId.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(strCode.Replace("'", "''")).Append("',");
            // The header starts in state 105001; ASM_B10_20 and ASM_B10_200 take loginUserId, and
            // ASM_B10_50 takes loginDeptId.
            strSql.Append("'").Append("105001").Append("',");//单据状态退库
            strSql.Append("'").Append(msRevert.string80.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.string90.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.string100.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.string110.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.string120.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.int130.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.int140.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.int150.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.int160.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.int170.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.category180.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.category190.Replace("'", "''")).Append("',");
            // The last two values fill ASM_B10_200 and ASM_B10_210 with the user and the current
            // local time; no SessionExt columns and no ASM_B10_260 are written here.
            strSql.Append("'").Append(loginUserId.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");
            listSql.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            #endregion
            #region 保存资产关系表
            string assetId = "";//资产Id
            string retInstUserId = string.Empty;
            string retUserId = string.Empty;
            MsRentRel msRentRel = msRevert.msRentRel;
            // Asset ids come from msRevert.msRentRel, so that object must be set; a null msRentRel
            // throws here.
            string assetIds =msRentRel.assetIds;
            // dsAsset supplies the previous department and user per asset, as in saveCommonRevert.
            System.Data.DataSet dsAsset = asmBll.GetAssetDeptUserById(assetIds);    //获取资产使用人信息
            string assetCodes = msRevert.string120;
            string[] assetCodeArray = assetCodes.Split(',');
            string re_Sql = string.Empty;

            #region 循环添加--保存退库和资产关系表
            //为了司机退库，退库前使用人默认为针对资产的最新领用人（变更、报废、盘点、维修都会转移领用关系）
            if (!string.IsNullOrEmpty(assetIds))
            {
                // An empty asset list skips the loop, so only the header insert is sent.
                string[] assetIdArray = assetIds.Split(',');  //资产ID
                int iLength = assetIdArray.Length;
                for (int n = 0; n < iLength; n++)
                {
                    assetId = assetIdArray[n];
                    if (assetId != "0")//是否已登记 0：未登记 1：已登记
                    {
                        if (null != dsAsset && dsAsset.Tables.Count > 0)   //找出退库申请的资产所对应最新使用关系数据
                        {
                            DataRow[] drAsset = dsAsset.Tables[0].Select(" ASM_A1_10=" + assetId);
                            if (drAsset.Length > 0)
                            {
                                retInstUserId = drAsset[0]["ASM_A1_100"].ToString();//资产表退库前使用人所属部门
                                retUserId = drAsset[0]["ASM_A1_110"].ToString();//资产表退库前使用人
                            }
                        }
                    }
                    // An id of 0 is resolved by the asset code at the same position in string120,
                    // the same field that was written to ASM_B10_120 in the header.
                    if (assetId == "0" && assetCodeArray[n] != "")
                    {
                        System.Data.IDataReader dr = Callemex.Utils.DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + EscapeSqlText(assetCodeArray[n]) + "'");
                        while (dr.Read())
                        {
                            assetId = dr["asm_a1_10"].ToString();
                            retInstUserId = dr["ASM_A1_100"].ToString();
                            retUserId = dr["ASM_A1_110"].ToString();
                        }
                        dr.Close();
                    }
                    strSql.Append("INSERT INTO ASM_R10 (ASM_R10_10,ASM_R10_20,ASM_R10_30,ASM_R10_40) VALUES (");
                    strSql.Append("'").Append(assetId).Append("',");
                    strSql.Append("'").Append(revertId.ToString()).Append("',");
                    strSql.Append("'").Append(retInstUserId).Append("',");
                    strSql.Append("'").Append(retUserId).Append("')");


                    // Returns require ASM_A1_120 001002, the status the direct-draw updates write,
                    // while NewWebApply requires 001001.
                    if (this.IsCheckAsset(assetId) && this.GetStatusById(assetId) == "001002")//是否审核 1:审核 001002领用
                    {
                        listSql.Add(strSql.ToString());
                        re_Sql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetId + ")";
                        listSql.Add(re_Sql);
                        re_Sql = "";
                    }
                    else
                    {
                        // A failing asset clears the whole batch, header included, and stops, so
                        // the method returns -1.
                        listSql.Clear();
                        break;
                    }
                    strSql.Remove(0, strSql.ToString().Length);
                }
            }
            #endregion

            //是否直接退库
            if (msRevert.isCheck.Equals("2"))
            {
                re_Sql = "UPDATE ASM_A1 SET  ASM_A1_120='001001',ASM_A1_130='', ASM_A1_100=NULL,ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' WHERE ASM_A1_10 IN (" + assetIds + ")";
                listSql.Add(re_Sql);
            }
            else if (msRevert.isCheck.Equals("0"))     //创建单据未提交
            {
            }
            #endregion
            // An empty list is not executed and counts as -1.
            int rowCount = listSql.Count > 0 ? DataAccessor.ExecuteNonQuery(listSql) : -1;
            if (rowCount > 0)
            {
                list.Add(revertId.ToString());
                list.Add("退库成功!");
            }
            else
            {
                list.Add("-1");
                list.Add("操作失败:服务器忙,请稍后再试!");
            }
            return list;
        }
        
        /// <summary>
        /// 验证资产是否审核
        /// </summary>
        /// <returns></returns>
        private bool IsCheckAsset(string assetId)
        {
            // True when at least one asm_a1 row has an id in the given IN list and asm_a1_70 equal
            // to 0. The id is placed unquoted, so a comma list passes if any one of its ids
            // qualifies.
            bool result = true;
            // string.Format is given no arguments, so the text passes through unchanged as long as
            // it contains no braces.
            string sql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' "
                , new object[0]);
            System.Data.DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sql);
            // An empty result table gives false; any row gives true.
            if (!(ds.Tables[0].Rows.Count < 1))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 获取资产状态
        /// </summary>
        /// <returns></returns>
        private string GetStatusById(string assetId)
        {
            // Returns asm_a1_120 of the first qualifying row, or an empty string when none match.
            // Callers compare the result with 001001 or 001002, so an empty result fails both
            // checks.
            string status = string.Empty;
            string sql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' "
                , new object[0]);
            System.Data.DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sql);
            // With a comma list only the first row's status is returned, in whatever order the
            // database gives the rows.
            if (!(ds.Tables[0].Rows.Count < 1))
                status = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
            else
                status = "";
            return status;
        }

        #region EAM

        /// <summary>
        /// 创建新的领用信息
        /// </summary>
        /// <param name="msDrawInfo"></param>
        /// <returns></returns>
        public EamMsResult EamNewWebApply(EamMsDraw msDrawInfo, string assetIds)
        {
            // Creates a draw for a given asset list and reports through EamMsResult, with the
            // generated code in ResultCode on success. Most optional header columns are empty
            // literals, ASM_B2_70 starts at -1 and ASM_B2_80 at 104001 as in NewWebApply. There is
            // no try block, so failures reach the caller.
            EamMsResult eamMsResult = new EamMsResult();
            StringBuilder strInsert = new StringBuilder();
            List<string> listSql = new List<string>();
            StringBuilder strSql = new StringBuilder();
            
            // Code type 052009 is shared with the other draw inserts, so all draws draw codes from
            // the same sequence that CommonCodeInterface manages.
            CommonCodeInterface csInterface = new CommonCodeInterface();  //联动获得编号
            string strCode = string.Empty;
            System.Xml.Linq.XElement element = csInterface.CreateCode("052009");
            strCode = csInterface.ParseCode(element);
      
            strInsert.Append("INSERT INTO ASM_B2 (ASM_B2_10,ASM_B2_20,ASM_B2_30,ASM_B2_40,ASM_B2_50,ASM_B2_60,");
            strInsert.Append(" ASM_B2_70,ASM_B2_80,ASM_B2_90,ASM_B2_100,ASM_B2_110,ASM_B2_120,ASM_B2_130,");
            strInsert.Append(" ASM_B2_140,ASM_B2_150,ASM_B2_160,ASM_B2_170,ASM_B2_180,ASM_B2_190,ASM_B2_200,ASM_B2_210,ASM_B2_220,");
            strInsert.Append(" ASM_B2_230,ASM_B2_240,ASM_B2_250,ASM_B2_260,ASM_B2_270,ASM_B2_280,ASM_B2_290,ASM_B2_300");
            strInsert.Append(" ) VALUES (  ");
            // The id is fetched between writing the column list and the first value, then reused
            // for every link.
            int drawId = Callemex.Utils.DataUtils.GetMaxId("ASM_B2", "ASM_B2_10");  //获得领用ID
            strInsert.Append("'").Append(drawId.ToString().Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.drawDeptId.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.drawUserId.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.drawDt.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.drawMemo.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(strCode.Replace("'", "''")).Append("',").Append("'-1',");
            // State 104001 is written to the header here and to each passing asset's ASM_A1_380
            // below.
            strInsert.Append("'").Append("104001").Append("',");
            // Fields map from EamMsDraw: ratifyName to ASM_B2_90, ratifyDt to ASM_B2_120, assetUse
            // to ASM_B2_130, saveAddressId to ASM_B2_140, and drawDeptId a second time to
            // ASM_B2_150.
            strInsert.Append("'").Append(msDrawInfo.ratifyName.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append("").Append("',");
            strInsert.Append("'").Append("").Append("',");
            strInsert.Append("'").Append(msDrawInfo.ratifyDt.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.assetUse.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.saveAddressId.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.drawDeptId.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append("").Append("',");
            strInsert.Append("'").Append("").Append("',");
            strInsert.Append("'").Append("").Append("',");
            strInsert.Append("'").Append("").Append("',");
            strInsert.Append("'").Append("").Append("',");

            
            // ASM_B2_210 is the literal 0 and ASM_B2_220 the current local time; ASM_B2_230 takes
            // saveAddressName, and ASM_B2_240, 250 and 260 are empty.
            strInsert.Append("'").Append("0").Append("',");
            strInsert.Append("'").Append(System.DateTime.Now.ToString()).Append("',");
            strInsert.Append("'").Append(msDrawInfo.saveAddressName.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append("").Append("',");
            strInsert.Append("'").Append("").Append("',");
            strInsert.Append("'").Append("").Append("',");

            strInsert.Append("'").Append(msDrawInfo.string270.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string280.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string290.Replace("'", "''")).Append("',");
            strInsert.Append("'").Append(msDrawInfo.string300.Replace("'", "''")).Append("' )");
            listSql.Add(strInsert.ToString());
            strInsert.Remove(0, strInsert.ToString().Length);

            // assetIds is passed in separately rather than taken from a relation object.
            System.Data.DataSet dsAsset = new AssetBLL().GetAssetDeptUserById(assetIds);    //获取资产使用人信息
            // Split on a non-null string returns at least one element, so the loop runs at least
            // once.
            string[] assetIdArray = assetIds.Split(',');//由于是一个一个申领，始终会有一个ID
            
            #region 循环添加保存领用和资产关系表
            string assetId = "";//资产Id
            string retInstUserId = "";
            string retUserId = string.Empty;
            for (int n = 0; n < assetIdArray.Length; n++)
            {
                assetId = assetIdArray[n];
                //资产领用关系
                strInsert.Append("INSERT INTO ASM_R2 (ASM_R2_10,ASM_R2_20,ASM_R2_30,ASM_R2_40) VALUES (");
                strInsert.Append("'").Append(assetId).Append("',");
                strInsert.Append("'").Append(drawId.ToString()).Append("',");
                // The previous-holder values are never filled in this method, so each link stores
                // empty literals in ASM_R2_30 and ASM_R2_40.
                strInsert.Append("'").Append(retInstUserId).Append("',");
                strInsert.Append("'").Append(retUserId).Append("')");

                // Each asset must exist with ASM_A1_70 0 and status 001001; passing assets get
                // ASM_A1_370 051001 and ASM_A1_380 104001.
                if (this.EamIsCheckAsset(assetId) && this.EamGetStatusById(assetId) == "001001")//是否审核 1:审核
                {
                    listSql.Add(strInsert.ToString());
                    strSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='104001' WHERE ASM_A1_10 IN (" + assetId + ")");
                    listSql.Add(strSql.ToString());
                    strSql.Clear();
                }
                else
                {
                    // A failing asset clears the batch, header included, and stops, so ResultNum
                    // comes back -1.
                    listSql.Clear();
                    break;
                }
                strInsert.Remove(0, strInsert.ToString().Length);
            }
            #endregion
            #region 是否直接领用,修改资产状态
            String strCheck = String.Empty;
            strCheck = "";
            if (strCheck !="2")
            {
            }
            else if (strCheck == "2")
            {
                strSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='104001'  WHERE ASM_A1_10 IN (" + assetIds + ")");
                listSql.Add(strSql.ToString());
                strSql.Clear();
            }
            #endregion

            // Only a non-empty list runs; on success ResultNum is 1 and ResultCode carries the new
            // document code rather than the id.
            int rowCount = listSql.Count > 0 ? DataAccessor.ExecuteNonQuery(listSql) : -1;
            if (rowCount > 0)
            {
                eamMsResult.ResultNum = "1";
                eamMsResult.ResultMsg = "保存成功";
                eamMsResult.ResultCode = strCode;
            }
            else
            {
                eamMsResult.ResultNum = "-1";
                eamMsResult.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            return eamMsResult;
        }

        /// <summary>
        /// 创建新的退库信息
        /// </summary>
        /// <returns></returns>
        public EamMsResult EamNewWebAppRevert(EamMsRevert msRevert, string assetIds, string loginDeptId)
        {
            // Creates a return for a given asset list and reports through EamMsResult. Each asset
            // must have status 001002; passing assets get ASM_A1_370 051001 and ASM_A1_380 105001.
            // There is no try block, so failures reach the caller.
            EamMsResult eamMsResult = new EamMsResult();

            List<string> listSql = new List<string>();
            StringBuilder strSql = new StringBuilder();
            int revertId = 0;
            CommonCodeInterface csInterface = new CommonCodeInterface();
            string strCode = string.Empty;
            System.Xml.Linq.XElement element = csInterface.CreateCode("052010");
            strCode = csInterface.ParseCode(element);
            
            #region 保存主表
            strSql.Append("INSERT INTO ASM_B10 (ASM_B10_10,ASM_B10_20,ASM_B10_30,ASM_B10_40,ASM_B10_50,ASM_B10_60,");
            strSql.Append(" ASM_B10_70,ASM_B10_80,ASM_B10_90,ASM_B10_100,ASM_B10_110,ASM_B10_120,ASM_B10_130,");
            strSql.Append(" ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,ASM_B10_190,ASM_B10_200,ASM_B10_210 ");
            strSql.Append(" )  VALUES (  ");
            // The id is allocated once and reused for all links; the result reports the code, not
            // the id.
            revertId = Callemex.Utils.DataUtils.GetMaxId("ASM_B10", "ASM_B10_10");   //退库表主键
            strSql.Append("'").Append(revertId).Append("',");
            strSql.Append("'").Append(msRevert.retUserId.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.retDt.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.retMemo.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.retDeptId.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(strCode.Replace("'", "''")).Append("',");
            // Header state starts at 105001; ASM_B10_80 to ASM_B10_120 are empty literals.
            strSql.Append("'").Append("105001").Append("',");//单据状态退库
            strSql.Append("'").Append("").Append("',");
            strSql.Append("'").Append("").Append("',");
            strSql.Append("'").Append("").Append("',");
            strSql.Append("'").Append("").Append("',");
            strSql.Append("'").Append("").Append("',");
            // retHandleDeptID goes to ASM_B10_130, int150 and int160 to ASM_B10_150 and
            // ASM_B10_160; ASM_B10_140 and 170 to 190 stay empty.
            strSql.Append("'").Append(msRevert.retHandleDeptID.Replace("'", "''")).Append("',");
            strSql.Append("'").Append("").Append("',");
            strSql.Append("'").Append(msRevert.int150.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.int160.Replace("'", "''")).Append("',");
            strSql.Append("'").Append("").Append("',");
            strSql.Append("'").Append("").Append("',");
            strSql.Append("'").Append("").Append("',");
            // retUserId fills both ASM_B10_20 and ASM_B10_200, with the current local time in
            // ASM_B10_210.
            strSql.Append("'").Append(msRevert.retUserId.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");
            listSql.Add(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            #endregion

            #region 保存资产关系表
            string assetId = "";//资产Id
            string retInstUserId = string.Empty;
            string retUserId = string.Empty;
            // Links store empty previous holders, since retInstUserId and retUserId are never
            // assigned in this method.
            System.Data.DataSet dsAsset = new AssetBLL().GetAssetDeptUserById(assetIds);    //获取资产使用人信息
            string re_Sql = string.Empty;

            #region 循环添加--保存退库和资产关系表
            // With an empty assetIds the loop is skipped and only the header insert runs, so a
            // return without links is created and reported as success.
            if (!string.IsNullOrEmpty(assetIds))
            {
                string[] assetIdArray = assetIds.Split(',');  //资产ID
                int iLength = assetIdArray.Length;
                for (int n = 0; n < iLength; n++)
                {
                    assetId = assetIdArray[n];
                    strSql.Append("INSERT INTO ASM_R10 (ASM_R10_10,ASM_R10_20,ASM_R10_30,ASM_R10_40) VALUES (");
                    strSql.Append("'").Append(assetId).Append("',");
                    strSql.Append("'").Append(revertId.ToString()).Append("',");
                    strSql.Append("'").Append(retInstUserId).Append("',");
                    strSql.Append("'").Append(retUserId).Append("')");


                    // A failing asset clears the batch, header included, and stops.
                    if (this.EamIsCheckAsset(assetId) && this.EamGetStatusById(assetId) == "001002")//是否审核 1:审核 001002领用
                    {
                        listSql.Add(strSql.ToString());
                        re_Sql = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='105001' WHERE ASM_A1_10 IN (" + assetId + ")";
                        listSql.Add(re_Sql);
                        re_Sql = "";
                    }
                    else
                    {
                        listSql.Clear();
                        break;
                    }
                    strSql.Remove(0, strSql.ToString().Length);
                }
            }
            #endregion

            #endregion

            // An empty list is not executed and counts as -1; success returns 1 with the document
            // code.
            int rowCount = listSql.Count > 0 ? DataAccessor.ExecuteNonQuery(listSql) : -1;
            if (rowCount > 0)
            {
                eamMsResult.ResultNum = "1";
                eamMsResult.ResultMsg = "保存成功";
                eamMsResult.ResultCode = strCode;
            }
            else
            {
                eamMsResult.ResultNum = "-1";
                eamMsResult.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            return eamMsResult;
        }

        /// <summary>
        /// 验证资产是否审核
        /// </summary>
        /// <returns></returns>
        private bool EamIsCheckAsset(string assetId)
        {
            // Same query and result as IsCheckAsset: true when any id in the list names a row with
            // asm_a1_70 0.
            bool result = true;
            string sql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' "
                , new object[0]);
            System.Data.DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sql);
            if (!(ds.Tables[0].Rows.Count < 1))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 获取资产状态
        /// </summary>
        /// <returns></returns>
        private string EamGetStatusById(string assetId)
        {
            // Same as GetStatusById: the first qualifying row's asm_a1_120, or an empty string.
            string status = string.Empty;
            string sql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' "
                , new object[0]);
            System.Data.DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sql);
            if (!(ds.Tables[0].Rows.Count < 1))
                status = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
            else
                status = "";
            return status;
        }
        #endregion

        /// <summary>
        /// 根据查询条件获得领用单信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public List<MsDraw> GetApplyObject(MsQuery msquery)
        {
            try
            {
                // Loads draws for a caller condition in which $$applyId$$ maps to ASM_B2_10.
                List<MsDraw> list = new List<MsDraw>();
                // The WHERE starts from 1=1 so the caller's condition can always be added with
                // AND, and an empty condition returns every draw.
                string strwhere = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    string sqlQuery = msquery.queryText;
                    // Only this one token is replaced; the draw list tokens of GetDrawInfoList are
                    // not recognised here.
                    sqlQuery = sqlQuery.Replace("$$applyId$$", "ASM_B2_10");

                    strwhere = strwhere + " AND " + sqlQuery;
                }
                string strSql = "  select ASM_B2_10, ASM_B2_20, ASM_B2_30,C.SYS_A2_20 AS acceptSYS_A2_20, "
                                + "  A.SYS_A1_40 AS acceptSYS_A1_40, ASM_B2_40, ASM_B2_50, ASM_B2_60,  "
                                + "  ASM_B2_70, ASM_B2_80, ASM_B2_90, ASM_B2_100, ASM_B2_110, "
                                + "  ASM_B2_90 AS pizhunren, ASM_B2_120 AS pizhunDate,ASM_B2_130 AS zcyongtu, "
                                + "  ASM_B2_140 AS saveAddressId,D.DIC_A5_40 AS saveAddress, ASM_B2_150 AS manageSYS_A2_10, "
                                + "  M.SYS_A2_20 AS manageDeptName,B1.BAS_A1_40 AS drawStateName,ASM_B2_60 AS drawCode, "
                                + "  ASM_B2_160, ASM_B2_170, ASM_B2_180, ASM_B2_190, ASM_B2_200, ASM_B2_210, "
                                + "  ASM_B2_220, ASM_B2_230, ASM_B2_240, ASM_B2_250, ASM_B2_260, ASM_B2_270,  "
                                + "  ASM_B2_280, ASM_B2_290, ASM_B2_300 ,E.SYS_A1_40 AS confirmUser,F.SYS_A1_40 AS updateUser "
                                + "  from (((((((ASM_B2 B "
                                + "  LEFT JOIN SYS_A1 A ON A.SYS_A1_10=B.ASM_B2_30) "
                                + "  LEFT JOIN SYS_A2 C ON C.SYS_A2_10=B.ASM_B2_20) "
                                + "  LEFT JOIN DIC_A5 D ON D.DIC_A5_10=B.ASM_B2_140)"
                                + "  LEFT JOIN SYS_A2 M ON M.SYS_A2_10=B.ASM_B2_150)"
                                + "  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B.ASM_B2_80) "
                                + "  LEFT JOIN SYS_A1 E ON E.SYS_A1_10=B.ASM_B2_250)  "
                                + "  LEFT JOIN SYS_A1 F ON F.SYS_A1_10=B.ASM_B2_210)  "
                                + "  WHERE " + strwhere;
                // Field mapping matches GetApplyInfoListForEdit, but no workflow data is loaded
                // and the joins are parenthesised one per join.
                using (IDataReader sdr = DataAccessor.ExecuteReader(strSql))
                {
                    while (sdr.Read())
                    {
                        MsDraw model = new MsDraw();
                        model.drawRecId = sdr["ASM_B2_10"].ToString();
                        model.drawDeptId = sdr["ASM_B2_20"].ToString();
                        model.drawDeptName = sdr["acceptSYS_A2_20"].ToString();
                        model.drawUserId = sdr["ASM_B2_30"].ToString();
                        model.drawUserName = sdr["acceptSYS_A1_40"].ToString();
                        model.drawDt = sdr["ASM_B2_40"].ToString();
                        model.drawMemo = sdr["ASM_B2_50"].ToString();
                        model.drawCode = sdr["ASM_B2_60"].ToString();
                        model.currWfmId = sdr["ASM_B2_70"].ToString();
                        model.drawState = sdr["ASM_B2_80"].ToString();
                        model.string90 = sdr["ASM_B2_90"].ToString();
                        model.string100 = sdr["ASM_B2_100"].ToString();
                        model.string110 = sdr["ASM_B2_110"].ToString();
                        // pizhunDate and zcyongtu are ASM_B2_120 and ASM_B2_130 under other names,
                        // as in the edit loader.
                        model.string120 = sdr["pizhunDate"].ToString();
                        model.string130 = sdr["zcyongtu"].ToString();
                        model.int140 = sdr["saveAddressId"].ToString();
                        model.saveAddressName = sdr["saveAddress"].ToString();
                        // The managing department id comes through the manageSYS_A2_10 alias, and
                        // the receiving department and user names through acceptSYS_A2_20 and
                        // acceptSYS_A1_40.
                        model.int150 = sdr["manageSYS_A2_10"].ToString();
                        model.manageDeptName = sdr["manageDeptName"].ToString();
                        model.drawStateName = sdr["drawStateName"].ToString();
                        model.drawCode = sdr["drawCode"].ToString();
                        model.int160 = sdr["ASM_B2_160"].ToString();
                        model.int170 = sdr["ASM_B2_170"].ToString();
                        model.int180 = sdr["ASM_B2_180"].ToString();
                        model.category190 = sdr["ASM_B2_190"].ToString();
                        model.category200 = sdr["ASM_B2_200"].ToString();
                        model.modifyUserId = sdr["ASM_B2_210"].ToString();
                        model.modifyDate = sdr["ASM_B2_220"].ToString();
                        model.modifyUserName = sdr["updateUser"].ToString();
                        model.string230 = sdr["ASM_B2_230"].ToString();
                        model.int240 = sdr["ASM_B2_240"].ToString();
                        model.int250 = sdr["ASM_B2_250"].ToString();
                        model.int250Name = sdr["confirmUser"].ToString();
                        model.string260 = sdr["ASM_B2_260"].ToString();
                        model.string270 = sdr["ASM_B2_270"].ToString();
                        model.string280 = sdr["ASM_B2_280"].ToString();
                        model.string290 = sdr["ASM_B2_290"].ToString();
                        model.string300 = sdr["ASM_B2_300"].ToString();
                        list.Add(model);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// 获取领用明细记录SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetApplyDetailSQL(MsQuery msQuery)
        {
            try
            {

                // Builds the same detail query as GetApplyDetail and returns its text without
                // running it.
                string sqlQuery = msQuery.queryText;
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    sqlQuery = sqlQuery.Replace("$$drawUserId$$", "ASM_B2_30");
                    sqlQuery = sqlQuery.Replace("$$drawDeptId$$", "ASM_B2_20");
                    sqlQuery = sqlQuery.Replace("$$drawDt$$", "ASM_B2_40");
                }
                StringBuilder strBillSql = new StringBuilder();
                // The whole statement, ORDER BY included, is wrapped in parentheses.
                strBillSql.Append(" ( SELECT  ");
                strBillSql.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B2_10) AS ID, ");
                strBillSql.Append(" A.ASM_A1_10 AS assetId,A.ASM_A1_20 AS assetCode,A.ASM_A1_50 AS assetName,");
                strBillSql.Append(" B.ASM_B2_60 AS applyCode,B.ASM_B2_10 AS applyId,B.ASM_B2_50 AS applyMemo,");
                strBillSql.Append(" B.ASM_B2_40 AS signDate,B.ASM_B2_260 as confirmTime, ");
                // The name aliases are APPLYDEPTNAME and APPLYUSERNAME here, not the
                // applySYS_A2_20 and applySYS_A1_40 of GetApplyDetail, so code reading the result
                // must use these names.
                strBillSql.Append(" S2.SYS_A2_20 AS APPLYDEPTNAME,S1.SYS_A1_40 AS APPLYUSERNAME,");
                strBillSql.Append(" C.BAS_A1_40 AS applyState,D.DIC_A4_40 AS assetCategory");
                strBillSql.Append(" FROM ((((((ASM_B2 B  ");
                strBillSql.Append(" LEFT JOIN ASM_R2 R ON   R.ASM_R2_20=B.ASM_B2_10)");
                strBillSql.Append(" LEFT JOIN ASM_A1 A ON  A.ASM_A1_10=R.ASM_R2_10)");

                strBillSql.Append(" LEFT JOIN SYS_A2 S2 ON   B.ASM_B2_20 = S2.SYS_A2_10) ");
                strBillSql.Append(" LEFT JOIN SYS_A1 S1 ON   B.ASM_B2_30 = S1.SYS_A1_10) ");
                strBillSql.Append(" LEFT JOIN BAS_A1 C ON    B.ASM_B2_80 = C.BAS_A1_30) ");
                strBillSql.Append(" LEFT JOIN DIC_A4 D ON    A.ASM_A1_80=D.DIC_A4_10)");
                strBillSql.Append(" WHERE A.ASM_A1_70='0' AND ");
                strBillSql.Append(sqlQuery);
                // The closing parenthesis follows ORDER BY, so the ordering stays inside the
                // returned text.
                strBillSql.Append(" ORDER BY B.ASM_B2_60 DESC )");
                return strBillSql.ToString();

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 获取领用信息SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetDrawInfoSQL(MsQuery msQuery)
        {
            try
            {
                // Returns the GetDrawInfoList query text in parentheses, unexecuted, with the same
                // token mapping and joins.
                string sqlQuery = msQuery.queryText;
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    sqlQuery = sqlQuery.Replace("$$drawUserId$$", "ASM_B2_30");
                    sqlQuery = sqlQuery.Replace("$$drawDeptId$$", "ASM_B2_20");
                    sqlQuery = sqlQuery.Replace("$$drawDt$$", "ASM_B2_40");
                }
                StringBuilder strSql = new StringBuilder();
                // The opening parenthesis here and the closing one at the end bracket the whole
                // SELECT, ORDER BY included.
                strSql.Append(" (");
                strSql.Append(" SELECT distinct ASM_B2.*,A.SYS_A2_20 AS drawDeptName,B.SYS_A1_40 AS drawUserName,");
                strSql.Append(" C.BAS_A1_40  AS applyState, CR.SYS_A1_40 AS confirmPerson ");
                strSql.Append(" FROM ((((((ASM_B2");
                strSql.Append(" INNER JOIN ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20) ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B2.ASM_B2_20 = A.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B2.ASM_B2_30 = B.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B2.ASM_B2_250 = CR.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R2.ASM_R2_10 = S.ASM_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 C ON ASM_B2.ASM_B2_80 = C.BAS_A1_30) ");
                strSql.Append(" WHERE ").Append(sqlQuery);
                strSql.Append(" order by asm_b2_60 desc");
                strSql.Append(" ) ");

                return strSql.ToString();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// 根据查询条件获得退库单信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRevert> GetRevertObject(MsQuery msQuery)
        {
            List<MsRevert> list = new List<MsRevert>();
            try
            {
                // Loads returns for a condition in which $$revertId$$ maps to ASM_B10_10, on top
                // of 1=1 as in GetApplyObject; an empty condition returns every return.
                string strwhere = " 1=1 ";
                if (!string.IsNullOrEmpty(msQuery.queryText))
                {
                    string sqlQuery = msQuery.queryText;
                    // Only this token is replaced; the list tokens of GetRevertInfoList are not
                    // recognised here.
                    sqlQuery = sqlQuery.Replace("$$revertId$$", "ASM_B10_10");

                    strwhere = strwhere + " AND " + sqlQuery;
                }
                // ASM_B10_120 appears twice in the select list, as in GetReturnInfoListForEdit,
                // and the reader takes one of the identical values.
                string strSql = "  SELECT ASM_B10_10, ASM_B10_20, ASM_B10_30, ASM_B10_40, ASM_B10_50,ASM_B10_130,ASM_B10_70,ASM_B10_80, "
                                    + "  ASM_B10_120,ASM_B10_210,ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180, "
                                    + "  ASM_B10_190,ASM_B10_200,ASM_B10_120,ASM_B10_230,ASM_B10_240,ASM_B10_250,ASM_B10_260, "
                                    + "  U.SYS_A1_40 AS SYS_A1_40, D.SYS_A2_20 AS useDept,T.SYS_A2_20 AS tukuSYS_A2_20, "
                                    + "  B1.BAS_A1_40 AS retStateName,ASM_B10_60 AS retRecCode,E.SYS_A1_40 AS modifyUser,F.SYS_A1_40 AS confirmUser "
                                    + "  from ((((((ASM_B10 A  "
                                    + "  LEFT JOIN SYS_A1 U ON A.ASM_B10_20=U.SYS_A1_10)  "
                                    + "  LEFT JOIN SYS_A2 D ON A.ASM_B10_50=D.SYS_A2_10) "
                                    + "  LEFT JOIN SYS_A2 T ON A.ASM_B10_130=T.SYS_A2_10)"
                                    + "  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=A.ASM_B10_70)"
                                    + "  LEFT JOIN SYS_A1 E ON A.ASM_B10_200=E.SYS_A1_10)  "
                                    + "  LEFT JOIN SYS_A1 F ON A.ASM_B10_140=F.SYS_A1_10)  "
                                    + "  WHERE " + strwhere;
                using (IDataReader sdr = DataAccessor.ExecuteReader(strSql))
                {
                    MsRevert model = null;
                    while (sdr.Read())
                    {
                        model = new MsRevert();
                        model.retRecId = sdr["ASM_B10_10"].ToString();
                        model.retUserId = sdr["ASM_B10_20"].ToString();
                        model.retUserName = sdr["SYS_A1_40"].ToString();
                        model.retDeptId = sdr["ASM_B10_50"].ToString();
                        model.retDeptName = sdr["useDept"].ToString();
                        model.retDt = sdr["ASM_B10_30"].ToString();
                        model.retMemo = sdr["ASM_B10_40"].ToString();
                        model.int130 = sdr["ASM_B10_130"].ToString();
                        model.int130Name = sdr["tukuSYS_A2_20"].ToString();
                        model.retRecCode = sdr["retRecCode"].ToString();
                        // retState here is the raw ASM_B10_70 code and retStateName the BAS_A1
                        // text, unlike GetReturnInfoListForEdit, which puts the text in retState.
                        model.retState = sdr["ASM_B10_70"].ToString();
                        model.retStateName = sdr["retStateName"].ToString();
                        model.string80 = sdr["ASM_B10_80"].ToString();
                        model.modifyDate = sdr["ASM_B10_210"].ToString();
                        model.modifyUserName = sdr["modifyUser"].ToString();
                        model.string120 = sdr["ASM_B10_120"].ToString();
                        model.int140 = sdr["ASM_B10_140"].ToString();
                        model.int140Name = sdr["confirmUser"].ToString();
                        // str260 is filled here as well, which the edit loader does not do.
                        model.str260 = sdr["ASM_B10_260"].ToString();
                        list.Add(model);
                    }
                    sdr.Close();
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return list;
        }


        /// <summary>
        /// 获取退库信息SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRevertInfoListSQL(MsQuery msQuery)
        {
            try
            {
                // Returns the GetRevertInfoList query text in parentheses, unexecuted, with the
                // same four tokens.
                string sqlQuery = msQuery.queryText;
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    sqlQuery = sqlQuery.Replace("$$retUserId$$", "ASM_B10_20");
                    sqlQuery = sqlQuery.Replace("$$deptId$$", "ASM_B10_50");
                    sqlQuery = sqlQuery.Replace("$$retDt$$", "ASM_B10_30");
                    // The login user is read but the text built does not depend on it.
                    sqlQuery = sqlQuery.Replace("$$retState$$", "ASM_B10_70");
                }
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" (SELECT distinct ASM_B10.*,A.SYS_A2_20 AS retDeptName,B.SYS_A1_40 AS retUserName,");
                strSql.Append(" C.SYS_A2_20 AS capDeptName, D.BAS_A1_40 AS returnState,M.SYS_A1_40 AS modifyPerson,");
                strSql.Append(" CR.SYS_A1_40 AS confirmPerson FROM ((((((((ASM_B10 ");
                strSql.Append(" LEFT JOIN ASM_R10 on ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20) ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_50 = A.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B10.ASM_B10_20 = B.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 M ON ASM_B10.ASM_B10_200 = M.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B10.ASM_B10_140 = CR.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A2 C ON ASM_B10.ASM_B10_130=C.SYS_A2_10)");
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R10.ASM_R10_10 = S.ASM_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 D ON ASM_B10.ASM_B10_70 = D.BAS_A1_30) ");
                strSql.Append(" WHERE ").Append(sqlQuery);
                strSql.Append(" order by asm_b10_60 desc ) ");
                return strSql.ToString();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 获取退库明细记录SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRevertDetailSQL(MsQuery msQuery)
        {
            try
            {

                // Text-only version of GetRevertDetail, wrapped in parentheses.
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                string sqlQuery = msQuery.queryText;
                if (!string.IsNullOrEmpty(sqlQuery))
                {
                    sqlQuery = sqlQuery.Replace("$$revertUserId$$", "ASM_B10_20");
                    sqlQuery = sqlQuery.Replace("$$revertDeptId$$", "ASM_B10_50");
                    sqlQuery = sqlQuery.Replace("$$revertDt$$", "ASM_B10_30");
                    sqlQuery = sqlQuery.Replace("$$revertState$$", "ASM_B10_70");
                    // Same five tokens as GetRevertDetail, including $$assetType$$ for ASM_A1_60.
                    sqlQuery = sqlQuery.Replace("$$assetType$$", "ASM_A1_60");
                }
                StringBuilder strBillSql = new StringBuilder();
                strBillSql.Append(" ( SELECT ");
                strBillSql.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B10_10) AS ID, ");
                strBillSql.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
                strBillSql.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B10_60 AS REVERTCODE,B.ASM_B10_10 AS REVERTID,");
                strBillSql.Append(" S2.SYS_A2_20 AS REVERTEPTNAME,S1.SYS_A1_40 AS REVERTUSERNAME,B.ASM_B10_30 AS REVERTDATE,");
                strBillSql.Append(" B.ASM_B10_40 AS REVERTMEMO,C.BAS_A1_40 AS REVERTSTATE,B.ASM_B10_120 AS CONFIRMTIME,");
                // Two more columns than GetRevertDetail: the previous user and department recorded
                // on each link.
                strBillSql.Append(" SA1.SYS_A1_40 AS receBeforeUserName,SA2.SYS_A2_20 AS receBeforDeptName ");
                strBillSql.Append("  FROM ((((((((ASM_B10 B");
                strBillSql.Append(" LEFT JOIN ASM_R10 R ON B.ASM_B10_10=R.ASM_R10_20)");
                strBillSql.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R10_10=A.ASM_A1_10)");
                strBillSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B10_50 = S2.SYS_A2_10) ");
                strBillSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B10_20 = S1.SYS_A1_10) ");
                strBillSql.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B10_70 = C.BAS_A1_30) ");
                strBillSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
                // These joins read ASM_R10_40 as the user and ASM_R10_30 as the department, the
                // order in which saveCommonRevert writes them.
                strBillSql.Append(" LEFT JOIN SYS_A1 SA1 ON R.ASM_R10_40=SA1.SYS_A1_10)");
                strBillSql.Append(" LEFT JOIN SYS_A2 SA2 ON R.ASM_R10_30=SA2.SYS_A2_10) ");
                strBillSql.Append(" WHERE A.ASM_A1_70='0' AND ");
                strBillSql.Append(sqlQuery);
                strBillSql.Append(" ORDER BY B.ASM_B10_30 DESC )");
                return strBillSql.ToString();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 获取退库单据报表数据集
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataSet GetRevertDataTable(string recordId)
        {
            // Assembles a report DataSet for one or more returns, with recordId a comma list: a
            // revert table of headers, a revertRel table of previous holders per asset, and an
            // asset table built through AssetBLL.GetAssetSQL with two columns added for the
            // previous department and user. Nothing is caught, so query errors reach the caller.
            DataSet ds = new DataSet();

            //单据
            StringBuilder strBillSql = new StringBuilder();
            // strAssetIds lists every asset linked to these returns and narrows the relation query
            // below.
            string strAssetIds = GetAssetIdForByRevertId(recordId);
            strBillSql.Append(" select ");
            // The header columns carry Chinese aliases that the report binds to; ASM_B10_9991,
            // 9994 and 9995 are read from the header and joined for the department and entry user
            // names.
            strBillSql.Append(" B.ASM_B10_60 as 单据编号,B.ASM_B10_70 as 单据状态,");
            strBillSql.Append(" D.SYS_A2_20 as 经办部门,U.SYS_A1_40 as 经办人员 ,E.SYS_A2_20 AS 退库部门,");
            strBillSql.Append(" B.ASM_B10_30 as 登记时间,B.ASM_B10_40 as 退库备注,s1.SYS_A1_40 as 录入人员,");
            strBillSql.Append(" B.ASM_B10_210 as 修改时间,B.ASM_B10_120 as 确认时间,S2.SYS_A2_20 as 所属部门,");
            strBillSql.Append(" B.ASM_B10_9995 as 创建时间,B.ASM_B10_10 AS id  ");
            strBillSql.Append(" from (((((ASM_B10 B ");
            strBillSql.Append(" left join SYS_A2 D on D.SYS_A2_10=B.ASM_B10_50)");
            // 退库部门 is joined on ASM_B10_50, the same column as 经办部门, so both show the same name.
            strBillSql.Append(" left join SYS_A2 E on E.SYS_A2_10=B.ASM_B10_50)");
            strBillSql.Append(" left join SYS_A1 U on U.SYS_A1_10=B.ASM_B10_20) ");
            strBillSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B10_9994 = S1.SYS_A1_10) ");
            strBillSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B10_9991 = S2.SYS_A2_10) ");
            // recordId goes unquoted into the IN list.
            strBillSql.Append(" where ASM_B10_10 in (").Append(recordId).Append(") ");
            strBillSql.Append(";");
            DataTable dtBill = DataAccessor.ExecuteDataSet(strBillSql.ToString()).Tables[0];
            strBillSql.Clear();

            //退库前关系
            strBillSql.Append(" SELECT U.SYS_A1_40 AS 退库前使用人员,D.SYS_A2_20 as 退库前使用部门,A.ASM_A1_20 as 资产编号");
            strBillSql.Append(" FROM (((ASM_R10  R ");
            strBillSql.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R10_40 = U.SYS_A1_10) ");
            strBillSql.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R10_30 = D.SYS_A2_10) ");
            strBillSql.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R10_10) ");
            // The closing parenthesis depends on the branch: with ids 8,9 on return 4 the clause
            // reads where R.ASM_R10_20 in (4) and R.ASM_R10_10 in (8,9); with no ids the ternary
            // adds nothing and the next Append closes the first list.
            strBillSql.Append(" where R.ASM_R10_20 in (").Append(recordId).Append(string.IsNullOrEmpty(strAssetIds) ? "" : ") and R.ASM_R10_10 in (" + strAssetIds);
            strBillSql.Append(") ");
            strBillSql.Append(";");
            DataTable dtRelation = DataAccessor.ExecuteDataSet(strBillSql.ToString()).Tables[0];
            strBillSql.Clear();


            //资产
            DataTable dtAsset = null;
            // Each return id is queried on its own so that its asset rows can be tagged with that
            // id in the added column.
            string[] billIds = recordId.Split(',');
            if (billIds.Length > 0)
            {
                AssetBLL assetBll = new AssetBLL();
                for (int i = 0; i < billIds.Length; i++)
                {
                    // The return id is placed unquoted into the subquery passed to GetAssetSQL.
                    string strAssetQuery = "SELECT ASM_R10_10 FROM ASM_R10 WHERE ASM_R10_20=" + billIds[i];
                    // GetAssetSQL receives a subquery selecting the asset ids on one return; the
                    // 资产编号 column used below must be among the columns its SQL returns.
                    string strAssetSql = assetBll.GetAssetSQL(strAssetQuery);
                    DataTable dt = DataAccessor.ExecuteDataSet(strAssetSql).Tables[0];
                    DataColumn dc = new DataColumn("id");
                    dc.DataType = typeof(System.String);
                    // The id column is added to the fetched table before it is cloned, so the
                    // template for dtAsset includes it.
                    dt.Columns.Add(dc);

                    if (null == dtAsset)
                    {
                        // The first table's schema becomes the template; rows from later tables
                        // are copied by ItemArray, so every result of GetAssetSQL must have the
                        // same columns in the same order.
                        dtAsset = dt.Clone();
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["id"] = billIds[i];
                        // ItemArray copies the values, so dtAsset rows are independent of the
                        // per-return tables.
                        dtAsset.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }

            // Each table is added only when it has rows, so callers must check which of revert,
            // revertRel and asset are present.
            if (null != dtBill && dtBill.Rows.Count > 0)
            {
                dtBill.TableName = "revert";
                ds.Tables.Add(dtBill.Copy());
            }
            if (null != dtRelation && dtRelation.Rows.Count > 0)
            {
                dtRelation.TableName = "revertRel";
                ds.Tables.Add(dtRelation.Copy());
            }
            // The two previous-holder columns are filled by matching each asset row's 资产编号 against
            // the relation table and taking the first match; assets with no match keep DBNull in
            // both.
            if (null != dtRelation && null != dtAsset)
            {
                //添加使用部门,使用人
                DataColumn dc1 = new DataColumn("退库前使用部门");
                dc1.DataType = typeof(System.String);
                dtAsset.Columns.Add(dc1);

                DataColumn dc2 = new DataColumn("退库前使用人员");
                dc2.DataType = typeof(System.String);
                dtAsset.Columns.Add(dc2);

                DataRow[] drUseRelation = null;

                // The new columns are added after all rows were copied, so every row starts with
                // DBNull there before the fill.
                for (int i = 0; i < dtAsset.Rows.Count; i++)
                {
                    string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
                    drUseRelation = dtRelation.Select(" 资产编号='" + assetCode + "'");
                    if (null != drUseRelation && drUseRelation.Length > 0)
                    {
                        dtAsset.Rows[i]["退库前使用部门"] = drUseRelation[0]["退库前使用部门"].ToString();
                        dtAsset.Rows[i]["退库前使用人员"] = drUseRelation[0]["退库前使用人员"].ToString();

                    }
                }
            }

            // Copy places independent tables into the returned DataSet.
            if (null != dtAsset && dtAsset.Rows.Count > 0)
            {
                dtAsset.TableName = "asset";
                ds.Tables.Add(dtAsset.Copy());
            }

            strBillSql = null;
            return ds;
        }

        /// <summary>
        /// 获取退库单里面的资产ID组
        /// </summary>
        /// <param name="recordId">退库ID</param>
        /// <returns></returns>
        private string GetAssetIdForByRevertId(string recordId)
        {
            // Comma list of asset ids linked to any return in recordId, which goes unquoted into
            // an IN list.
            string strSql = "select ASM_R10_10 from ASM_R10 where ASM_R10_20 in (" + recordId + ")";
            StringBuilder strbAssetIds = new StringBuilder();
            string assetIds = "";
            using (IDataReader sdr = DataAccessor.ExecuteReader(strSql))
            {
                while (sdr.Read())
                {
                    // The comma is added only after the first value, so rows 8 and 9 give 8,9.
                    strbAssetIds.Append(string.IsNullOrEmpty(strbAssetIds.ToString()) ? sdr["ASM_R10_10"].ToString()
                        : "," + sdr["ASM_R10_10"].ToString());
                }
                sdr.Close();
            }
            // Trim(',') removes any comma left at either end; no rows give an empty string.
            assetIds = strbAssetIds.ToString().Trim(',');
            strbAssetIds = null;
            return assetIds;
        }

        /// <summary>
        /// 获取资产退库详细
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public DataSet GetRevertDetailReport(string assetId,string revertId)
        {
            // Builds one table, named asset, with full asset details, the previous holder from the
            // link row and the return header fields, for the given asset ids on the given returns.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                strSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                strSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                strSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                // 是否扩容资产, 是否副签资产 and 是否盘点 are returned as stored values here, while the draw
                // report looks them up in BAS_A1.
                strSql.Append(" A.ASM_A1_140 AS 是否扩容资产,A.ASM_A1_150 AS 是否副签资产,");
                strSql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                strSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,");
                strSql.Append(" EU.SYS_A1_40 AS 修改人员,ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                strSql.Append(" A.ASM_A1_580 AS 存放地点,A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                strSql.Append(" A.ASM_A1_290 AS 购置日期,A.ASM_A1_540 AS 供应商,K.BAS_A1_40 AS 是否打印标签,");
                strSql.Append(" A.ASM_A1_340 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 报废日期,");
                strSql.Append(" A.ASM_A1_500 AS 使用月限,ASM_A1_450 AS 最后标签打印时间,");
                strSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                strSql.Append(" A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                strSql.Append(" A.ASM_A1_600 AS 备用1,A.ASM_A1_610 AS 备用2,A.ASM_A1_620 AS 备用3,");
                strSql.Append(" A.ASM_A1_630 AS 备用4,A.ASM_A1_640 AS 备用5,A.ASM_A1_650 AS 备用6,");
                strSql.Append(" A.ASM_A1_660 AS 备用7,A.ASM_A1_670 AS 备用8,A.ASM_A1_680 AS 备用9,");
                strSql.Append(" A.ASM_A1_690 AS 备用10,");
                strSql.Append(" SYS_A1.SYS_A1_40 AS 退库前使用人员,SYS_A2.SYS_A2_20 as 退库前使用部门,");
                strSql.Append(" ASM_B10.ASM_B10_30 as 登记时间,ASM_B10.ASM_B10_40 as 退库备注,");
                strSql.Append(" ASM_B10.ASM_B10_60 as 单据编号,ASM_B10.ASM_B10_70 as 单据状态,");
                strSql.Append(" ASM_B10.ASM_B10_210 as 修改时间,de.SYS_A2_20 as 经办部门, ");
                strSql.Append("  u.SYS_A1_40 as 经办人员 ,s1.SYS_A1_40 as 录入人员,ASM_B10_9995 as 创建时间,");
                strSql.Append(" S2.SYS_A2_20 as 所属部门 ");
                // Each join closes one parenthesis opened after FROM; adding a join needs one more
                // opening parenthesis there.
                strSql.Append(" FROM ((((((((((((((((((((ASM_A1 A ");
                strSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                strSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 T ON A.ASM_A1_180 = T.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                strSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30)  ");
                strSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30)  ");
                strSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN ASM_R10 ON ASM_R10.ASM_R10_10=A.ASM_A1_10)");
                strSql.Append(" LEFT JOIN SYS_A1  ON ASM_R10.ASM_R10_40 = SYS_A1.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A2  ON ASM_R10.ASM_R10_30 = SYS_A2.SYS_A2_10)  ");
                strSql.Append(" LEFT JOIN ASM_b10  ON ASM_b10.ASM_b10_10 = ASM_R10.ASM_R10_20)");
                strSql.Append(" LEFT JOIN SYS_A2 de on de.SYS_A2_10=ASM_B10.ASM_B10_50)  ");
                strSql.Append(" LEFT JOIN SYS_A1 u on u.SYS_A1_10=ASM_B10.ASM_B10_20)  ");
                strSql.Append(" LEFT JOIN SYS_A1 S1 ON ASM_B10.ASM_B10_9994 = S1.SYS_A1_10)  ");
                strSql.Append(" LEFT JOIN SYS_A2 S2 ON ASM_B10.ASM_B10_9991 = S2.SYS_A2_10) ");
                // Both id lists are placed unquoted, and the asm_a1_70 = '0' test drops assets
                // with any other value in that column.
                strSql.Append(" where ASM_R10_10 in (").Append(assetId).Append(") and asm_a1_70='0' and ASM_R10_20 in (").Append(revertId);
                strSql.Append(")");
                ds = DataAccessor.ExecuteDataSet(strSql.ToString());
                // Any exception is swallowed and the DataSet built so far is returned, so a failed
                // query yields an empty DataSet with no error.
                ds.Tables[0].TableName = "asset";
            }
            catch (Exception)
            {
            }
            return ds;
        }

        public DataSet GetApplyReport(string recordId)
        {
            // Draw counterpart of GetRevertDataTable, in a DataSet named applyDataSet: an apply
            // header table and an asset table whose previous department and user are filled from
            // the ASM_R2 links. The relation query is used only for that fill and is not added as
            // a table of its own. Errors reach the caller.
            DataSet dataSet = new DataSet();
            dataSet.DataSetName = "applyDataSet";
            //单据
            StringBuilder strBillSql = new StringBuilder();
            // strAssetIds lists every asset linked to these draws and narrows the relation query.
            string strAssetIds = GetAssetIdByApplyId(recordId);
            strBillSql.Append(" SELECT distinct ASM_B2.ASM_B2_60 as 单据编号,");
            strBillSql.Append(" A.SYS_A2_20 AS 领用部门,B.SYS_A1_40 AS 领用人员,   ");
            strBillSql.Append(" ASM_B2.ASM_B2_40 as 登记时间,b1.BAS_A1_40 as 单据状态,");
            strBillSql.Append(" ASM_B2.ASM_B2_50 as 领用备注,");
            strBillSql.Append(" ASM_B2.ASM_B2_220 as 修改时间,ASM_B2.ASM_B2_260 AS 确认时间, ");
            strBillSql.Append(" c2.SYS_A2_20 as 所属部门,B2.SYS_A1_40 as  录入人员 ,");
            strBillSql.Append(" ASM_B2.ASM_B2_9995 as 创建时间,ASM_B2.ASM_B2_10 AS id  ");
            strBillSql.Append(" FROM ((((((ASM_B2 ");
            // The INNER JOIN to ASM_R2 plus DISTINCT returns one header row per draw that has at
            // least one link; a draw without links yields no apply row.
            strBillSql.Append(" INNER JOIN ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20) ");
            strBillSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B2.ASM_B2_20 = A.SYS_A2_10) ");
            strBillSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B2.ASM_B2_30 = B.SYS_A1_10) ");
            strBillSql.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = ASM_B2.ASM_B2_80) ");
            strBillSql.Append(" LEFT JOIN SYS_A1 B2 ON ASM_B2.ASM_B2_9994 = B2.SYS_A1_10) ");
            strBillSql.Append(" LEFT JOIN SYS_A2 c2 ON ASM_B2.ASM_B2_9991 = c2.SYS_A2_10) ");
            strBillSql.Append(" WHERE ASM_B2_10 in (").Append(recordId).Append(")");
            strBillSql.Append(";");
            DataTable dtBill = DataAccessor.ExecuteDataSet(strBillSql.ToString()).Tables[0];
            strBillSql.Clear();

            //领用前关系
            strBillSql.Append(" SELECT SYS_A1.SYS_A1_40 AS 领用前使用人员,SYS_A2.SYS_A2_20 as 领用前使用部门,");
            // The relation rows carry the draw id as id alongside the asset code used for
            // matching.
            strBillSql.Append(" ASM_A1.ASM_A1_20 as 资产编号,ASM_R2.ASM_R2_20 as id ");
            strBillSql.Append(" FROM (((ASM_R2 ");
            strBillSql.Append(" LEFT JOIN SYS_A1  ON ASM_R2.ASM_R2_40 = SYS_A1.SYS_A1_10) ");
            strBillSql.Append(" LEFT JOIN SYS_A2  ON ASM_R2.ASM_R2_30 = SYS_A2.SYS_A2_10) ");
            strBillSql.Append(" LEFT JOIN ASM_A1 ON ASM_A1.ASM_A1_10=ASM_R2.ASM_R2_10) ");
            // Same parenthesis pattern as in GetRevertDataTable: the ternary inserts either ) and
            // ASM_R2_10 in (ids or nothing, and the following Append closes whichever list is
            // open.
            strBillSql.Append(" where ASM_R2_20 in (").Append(recordId).Append(string.IsNullOrEmpty(strAssetIds) ? "" : ") and ASM_R2_10 in (" + strAssetIds);
            strBillSql.Append(" ) ");
            strBillSql.Append(";");
            DataTable dtRelation = DataAccessor.ExecuteDataSet(strBillSql.ToString()).Tables[0];
            strBillSql.Clear();

            //资产
            DataTable dtAsset = null;
            // Each draw id is queried separately so its asset rows can be tagged with it.
            string[] billIds = recordId.Split(',');
            if (billIds.Length > 0)
            {
                AssetBLL assetBll = new AssetBLL();
                for (int i = 0; i < billIds.Length; i++)
                {
                    string strAssetQuery = "SELECT ASM_R2_10 FROM ASM_R2 WHERE ASM_R2_20=" + billIds[i];
                    string strAssetSql = assetBll.GetAssetSQL(strAssetQuery);
                    DataTable dt = DataAccessor.ExecuteDataSet(strAssetSql).Tables[0];
                    DataColumn dc = new DataColumn("id");
                    dc.DataType = typeof(System.String);
                    dt.Columns.Add(dc);

                    if (null == dtAsset)
                    {
                        dtAsset = dt.Clone();
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["id"] = billIds[i];
                        dtAsset.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }

            // The apply table is added only when it has rows.
            if (null != dtBill && dtBill.Rows.Count > 0)
            {
                dtBill.TableName = "apply";
                dataSet.Tables.Add(dtBill.Copy());
            }

            // Previous holders are matched by asset code, first match wins, exactly as in the
            // return report.
            if (null != dtRelation && null != dtAsset)
            {
                //添加使用部门,使用人
                DataColumn dc1 = new DataColumn("领用前使用部门");
                dc1.DataType = typeof(System.String);
                dtAsset.Columns.Add(dc1);

                DataColumn dc2 = new DataColumn("领用前使用人员");
                dc2.DataType = typeof(System.String);
                dtAsset.Columns.Add(dc2);

                DataRow[] drUseRelation = null;

                for (int i = 0; i < dtAsset.Rows.Count; i++)
                {
                    string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
                    drUseRelation = dtRelation.Select(" 资产编号='" + assetCode + "'");
                    if (null != drUseRelation && drUseRelation.Length > 0)
                    {
                        dtAsset.Rows[i]["领用前使用部门"] = drUseRelation[0]["领用前使用部门"].ToString();
                        dtAsset.Rows[i]["领用前使用人员"] = drUseRelation[0]["领用前使用人员"].ToString();

                    }
                }
            }

            // The asset table is added only when it has rows, under the name asset.
            if (null != dtAsset && dtAsset.Rows.Count > 0)
            {
                dtAsset.TableName = "asset";
                dataSet.Tables.Add(dtAsset.Copy());
            }

            strBillSql = null;
            return dataSet;
        }

        public DataSet GetApplyReportForDesign()
        {
            // Produces the same DataSet shape as GetApplyReport, using the first draw header
            // returned by a TOP 1 query.
            DataSet dataSet = new DataSet();
            dataSet.DataSetName = "applyDataSet";
            //单据
            StringBuilder strBillSql = new StringBuilder();
            // TOP 1 without ORDER BY takes whichever qualifying draw the database returns first.
            strBillSql.Append(" SELECT distinct  top 1 ASM_B2.ASM_B2_60 as 单据编号,");
            strBillSql.Append(" A.SYS_A2_20 AS 领用部门,B.SYS_A1_40 AS 领用人员,   ");
            strBillSql.Append(" ASM_B2.ASM_B2_40 as 登记时间,b1.BAS_A1_40 as 单据状态,");
            strBillSql.Append(" ASM_B2.ASM_B2_50 as 领用备注,");
            strBillSql.Append(" ASM_B2.ASM_B2_220 as 修改时间,ASM_B2.ASM_B2_260 AS 确认时间, ");
            strBillSql.Append(" c2.SYS_A2_20 as 所属部门,B2.SYS_A1_40 as  录入人员 ,");
            strBillSql.Append(" ASM_B2.ASM_B2_9995 as 创建时间,ASM_B2.ASM_B2_10 AS id  ");
            strBillSql.Append(" FROM ((((((ASM_B2 ");
            strBillSql.Append(" INNER JOIN ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20) ");
            strBillSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B2.ASM_B2_20 = A.SYS_A2_10) ");
            strBillSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B2.ASM_B2_30 = B.SYS_A1_10) ");
            strBillSql.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = ASM_B2.ASM_B2_80) ");
            strBillSql.Append(" LEFT JOIN SYS_A1 B2 ON ASM_B2.ASM_B2_9994 = B2.SYS_A1_10) ");
            strBillSql.Append(" LEFT JOIN SYS_A2 c2 ON ASM_B2.ASM_B2_9991 = c2.SYS_A2_10) ");
            strBillSql.Append(";");
            DataTable dtBill = DataAccessor.ExecuteDataSet(strBillSql.ToString()).Tables[0];
            strBillSql.Clear();

            //资产
            string strApplyId = String.Empty;
            string strAssetIdForBill = String.Empty;
            // Only that single draw id and its linked assets are used below.
            if (dtBill.Rows.Count > 0)
            {
                strApplyId = dtBill.Rows[0]["id"].ToString();
                strAssetIdForBill = GetAssetIdByApplyId(strApplyId);
            }

            // Every further query and every table addition, the apply table included, happens only
            // when a draw id was found; with no draw the DataSet is returned with its name and no
            // tables.
            if (!String.IsNullOrEmpty(strApplyId))
            {
                //领用前关系
                strBillSql.Append(" SELECT SYS_A1.SYS_A1_40 AS 领用前使用人员,SYS_A2.SYS_A2_20 as 领用前使用部门,");
                strBillSql.Append(" ASM_A1.ASM_A1_20 as 资产编号,ASM_R2.ASM_R2_20 as id ");
                strBillSql.Append(" FROM (((ASM_R2 ");
                strBillSql.Append(" LEFT JOIN SYS_A1  ON ASM_R2.ASM_R2_40 = SYS_A1.SYS_A1_10) ");
                strBillSql.Append(" LEFT JOIN SYS_A2  ON ASM_R2.ASM_R2_30 = SYS_A2.SYS_A2_10) ");
                strBillSql.Append(" LEFT JOIN ASM_A1 ON ASM_A1.ASM_A1_10=ASM_R2.ASM_R2_10) ");
                // Same parenthesis pattern as in GetApplyReport.
                strBillSql.Append(" where ASM_R2_20 in (").Append(strApplyId).Append(string.IsNullOrEmpty(strAssetIdForBill) ? "" : ") and ASM_R2_10 in (" + strAssetIdForBill);
                strBillSql.Append(" ) ");
                strBillSql.Append(";");
                DataTable dtRelation = DataAccessor.ExecuteDataSet(strBillSql.ToString()).Tables[0];
                strBillSql.Clear();
                DataTable dtAsset = null;
                string[] billIds = strApplyId.Split(',');
                if (billIds.Length > 0)
                {
                    AssetBLL assetBll = new AssetBLL();
                    for (int i = 0; i < billIds.Length; i++)
                    {
                        string strAssetQuery = "SELECT ASM_R2_10 FROM ASM_R2 WHERE ASM_R2_20=" + billIds[i];
                        string strAssetSql = assetBll.GetAssetSQL(strAssetQuery);
                        DataTable dt = DataAccessor.ExecuteDataSet(strAssetSql).Tables[0];
                        DataColumn dc = new DataColumn("id");
                        dc.DataType = typeof(System.String);
                        dt.Columns.Add(dc);

                        if (null == dtAsset)
                        {
                            dtAsset = dt.Clone();
                        }
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr["id"] = billIds[i];
                            dtAsset.Rows.Add(dr.ItemArray);
                        }
                        dc = null;
                    }
                }
                // The apply table is added inside this block, so it is absent whenever no draw was
                // found.
                if (null != dtBill && dtBill.Rows.Count > 0)
                {
                    dtBill.TableName = "apply";
                    dataSet.Tables.Add(dtBill.Copy());
                }

                if (null != dtRelation && null != dtAsset)
                {
                    //添加使用部门,使用人
                    DataColumn dc1 = new DataColumn("领用前使用部门");
                    dc1.DataType = typeof(System.String);
                    dtAsset.Columns.Add(dc1);

                    DataColumn dc2 = new DataColumn("领用前使用人员");
                    dc2.DataType = typeof(System.String);
                    dtAsset.Columns.Add(dc2);

                    DataRow[] drUseRelation = null;

                    for (int i = 0; i < dtAsset.Rows.Count; i++)
                    {
                        string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
                        drUseRelation = dtRelation.Select(" 资产编号='" + assetCode + "'");
                        if (null != drUseRelation && drUseRelation.Length > 0)
                        {
                            dtAsset.Rows[i]["领用前使用部门"] = drUseRelation[0]["领用前使用部门"].ToString();
                            dtAsset.Rows[i]["领用前使用人员"] = drUseRelation[0]["领用前使用人员"].ToString();

                        }
                    }
                }

                if (null != dtAsset && dtAsset.Rows.Count > 0)
                {
                    dtAsset.TableName = "asset";
                    dataSet.Tables.Add(dtAsset.Copy());
                }

                strBillSql = null;
            }
            return dataSet;
        }

        /// <summary>
        /// 获取领用里面的资产ID组
        /// </summary>
        /// <param name="recordId">领用ID</param>
        /// <returns></returns>
        private string GetAssetIdByApplyId(string recordId)
        {
            // Comma list of asset ids linked to the draws in recordId, built like
            // GetAssetIdForByRevertId over ASM_R2.
            string strSql = "select ASM_R2_10 from ASM_R2 where ASM_R2_20 in (" + recordId + ")";
            string assetIds = "";
            StringBuilder strbAssetIds = new StringBuilder();
            using (IDataReader sdr = DataAccessor.ExecuteReader(strSql))
            {
                while (sdr.Read())
                {
                    strbAssetIds.Append(string.IsNullOrEmpty(strbAssetIds.ToString()) ? sdr["ASM_R2_10"].ToString()
                        : "," + sdr["ASM_R2_10"].ToString());
                }
                sdr.Close();
            }
            // Trim removes any edge comma; no links give an empty string.
            assetIds = strbAssetIds.ToString().Trim(',');
            strbAssetIds = null;
            return assetIds;
        }

        /// <summary>
        /// 获取资产领用详细
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public DataSet GetApplyDetailReport(string assetId, string applyId)
        {
            // Builds one table, named asset, with full asset details plus the draw header fields
            // for the given asset ids on the given draws.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                strSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                strSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                strSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                // Unlike the return detail report, 是否扩容资产, 是否副签资产 and 是否盘点 are looked up in BAS_A1
                // for display text.
                strSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                strSql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                strSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,");
                strSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                strSql.Append(" A.ASM_A1_580 AS 存放地点,A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                strSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                strSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 处置日期,");
                strSql.Append(" A.ASM_A1_500 AS 使用月限,A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,");
                strSql.Append(" A.ASM_A1_530 AS 生产厂家,A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,");
                strSql.Append(" A.ASM_A1_590 AS 序列号, A.ASM_A1_450 AS 最后标签打印时间,");
                strSql.Append(" A.ASM_A1_600 AS 备用1,A.ASM_A1_610 AS 备用2,A.ASM_A1_620 AS 备用3,");
                strSql.Append(" A.ASM_A1_630 AS 备用4,A.ASM_A1_640 AS 备用5,A.ASM_A1_650 AS 备用6,");
                strSql.Append(" A.ASM_A1_660 AS 备用7,A.ASM_A1_670 AS 备用8,A.ASM_A1_680 AS 备用9,");
                strSql.Append(" A.ASM_A1_690 AS 备用10,");
                strSql.Append(" ASM_B2.ASM_B2_60 as 单据编号,b1.BAS_A1_40 as 单据状态,");
                strSql.Append(" SYS_A2.SYS_A2_20 AS 领用部门,SYS_A1.SYS_A1_40 AS 领用人员,");
                strSql.Append(" ASM_B2.ASM_B2_40 as 登记时间,ASM_B2.ASM_B2_50 as 领用备注,");
                strSql.Append(" ASM_B2.ASM_B2_220 as 修改时间,ASM_B2_9995 as 创建时间 , ");
                strSql.Append("  c2.SYS_A2_20 as 所属部门, B2.SYS_A1_40 as  录入人员  ");
                // Each join closes one parenthesis opened after FROM; keep the opening count in
                // step when adding or removing a join.
                strSql.Append(" FROM ((((((((((((((((((((((ASM_A1  A");
                strSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                strSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                strSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30)  ");
                strSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30)  ");
                strSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN ASM_R2  on A.asm_a1_10=ASM_R2.asm_r2_10)");
                strSql.Append(" LEFT JOIN asm_b2 on ASM_R2.asm_r2_20=asm_b2.asm_b2_10)");
                strSql.Append(" LEFT JOIN SYS_A2  ON ASM_B2.ASM_B2_20 = SYS_A2.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1  ON ASM_B2.ASM_B2_30 = SYS_A1.SYS_A1_10)  ");
                strSql.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = ASM_B2.ASM_B2_80) ");
                strSql.Append(" LEFT JOIN SYS_A1 B2 ON ASM_B2.ASM_B2_9994 = B2.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A2 c2 ON ASM_B2.ASM_B2_9991 = c2.SYS_A2_10)");
                // Both id lists are placed unquoted, and only assets with asm_a1_70 0 are
                // returned.
                strSql.Append(" where asm_r2_10 in (").Append(assetId).Append(") and asm_a1_70='0' and asm_r2_20 in (").Append(applyId);
                strSql.Append(")");
                ds = DataAccessor.ExecuteDataSet(strSql.ToString());
                // Exceptions here are rethrown rather than swallowed as in the return version.
                ds.Tables[0].TableName = "asset";
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return ds;
        }

        /// <summary>
        /// 获取领用数据集列表用于报表设计
        /// </summary>
        /// <returns></returns>
        public DataSet GetApplyDetailReportForDesign()
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                // Runs the GetApplyDetailReport query for the first ASM_R2 link returned by a TOP
                // 1 query, giving one asset row with its draw fields.
                string strAssetId = string.Empty;
                string strApplyId = string.Empty;
                // TOP 1 without ORDER BY takes whichever link the database returns first.
                string strReportApplySql = "SELECT TOP 1 ASM_R2_10,ASM_R2_20 FROM ASM_R2";
                using (IDataReader sdr = Callemex.Utils.DataAccessor.ExecuteReader(strReportApplySql))
                {
                    // The loop reads at most one row because of TOP 1.
                    while (sdr.Read())
                    {
                        strAssetId = sdr["ASM_R2_10"].ToString();
                        strApplyId = sdr["ASM_R2_20"].ToString();
                    }
                    sdr.Close();
                }
                // With no links the DataSet stays empty, with no tables; errors are rethrown.
                if (!String.IsNullOrEmpty(strAssetId) && !String.IsNullOrEmpty(strApplyId))
                {
                    strSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                    strSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                    strSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                    strSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                    strSql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                    strSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,");
                    strSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                    strSql.Append(" A.ASM_A1_580 AS 存放地点,A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                    strSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                    strSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 处置日期,");
                    strSql.Append(" A.ASM_A1_500 AS 使用月限,A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,");
                    strSql.Append(" A.ASM_A1_530 AS 生产厂家,A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,");
                    strSql.Append(" A.ASM_A1_590 AS 序列号, A.ASM_A1_450 AS 最后标签打印时间,");
                    strSql.Append(" A.ASM_A1_600 AS 备用1,A.ASM_A1_610 AS 备用2,A.ASM_A1_620 AS 备用3,");
                    strSql.Append(" A.ASM_A1_630 AS 备用4,A.ASM_A1_640 AS 备用5,A.ASM_A1_650 AS 备用6,");
                    strSql.Append(" A.ASM_A1_660 AS 备用7,A.ASM_A1_670 AS 备用8,A.ASM_A1_680 AS 备用9,");
                    strSql.Append(" A.ASM_A1_690 AS 备用10,");
                    strSql.Append(" ASM_B2.ASM_B2_60 as 单据编号,b1.BAS_A1_40 as 单据状态,");
                    strSql.Append(" SYS_A2.SYS_A2_20 AS 领用部门,SYS_A1.SYS_A1_40 AS 领用人员,");
                    strSql.Append(" ASM_B2.ASM_B2_40 as 登记时间,ASM_B2.ASM_B2_50 as 领用备注,");
                    strSql.Append(" ASM_B2.ASM_B2_220 as 修改时间,ASM_B2_9995 as 创建时间 , ");
                    strSql.Append("  c2.SYS_A2_20 as 所属部门, B2.SYS_A1_40 as  录入人员  ");
                    strSql.Append(" FROM ((((((((((((((((((((((ASM_A1  A");
                    strSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                    strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                    strSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                    strSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                    strSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                    strSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30)  ");
                    strSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30)  ");
                    strSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN ASM_R2  on A.asm_a1_10=ASM_R2.asm_r2_10)");
                    strSql.Append(" LEFT JOIN asm_b2 on ASM_R2.asm_r2_20=asm_b2.asm_b2_10)");
                    strSql.Append(" LEFT JOIN SYS_A2  ON ASM_B2.ASM_B2_20 = SYS_A2.SYS_A2_10) ");
                    strSql.Append(" LEFT JOIN SYS_A1  ON ASM_B2.ASM_B2_30 = SYS_A1.SYS_A1_10)  ");
                    strSql.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = ASM_B2.ASM_B2_80) ");
                    strSql.Append(" LEFT JOIN SYS_A1 B2 ON ASM_B2.ASM_B2_9994 = B2.SYS_A1_10) ");
                    strSql.Append(" LEFT JOIN SYS_A2 c2 ON ASM_B2.ASM_B2_9991 = c2.SYS_A2_10)");
                    strSql.Append(" where asm_r2_10 in (").Append(strAssetId).Append(") and asm_a1_70='0' and asm_r2_20 in (").Append(strApplyId);
                    strSql.Append(")");
                    ds = DataAccessor.ExecuteDataSet(strSql.ToString());
                    ds.Tables[0].TableName = "asset";
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return ds;
        }

        /// <summary>
        /// 获取退库数据集列表用于报表设计
        /// </summary>
        /// <returns></returns>
        public DataSet GetRevertDetailReportForDesign()
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                // Same query as GetRevertDetailReport for the first ASM_R10 link returned by TOP
                // 1.
                string strAssetId = string.Empty;
                string strRevertId = string.Empty;
                // TOP 1 without ORDER BY picks whichever link the database returns first.
                string strReportReturnSql = "SELECT TOP 1 ASM_R10_10,ASM_R10_20 FROM ASM_R10";
                using (IDataReader sdr = Callemex.Utils.DataAccessor.ExecuteReader(strReportReturnSql))
                {
                    while (sdr.Read())
                    {
                        strAssetId = sdr["ASM_R10_10"].ToString();
                        strRevertId = sdr["ASM_R10_20"].ToString();
                    }
                    sdr.Close();
                }
                // With no links, or on any exception, which the catch below swallows, an empty
                // DataSet is returned.
                if (!String.IsNullOrEmpty(strAssetId) && !String.IsNullOrEmpty(strRevertId))
                {
                    strSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                    strSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                    strSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                    strSql.Append(" A.ASM_A1_140 AS 是否扩容资产,A.ASM_A1_150 AS 是否副签资产,");
                    strSql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                    strSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,");
                    strSql.Append(" EU.SYS_A1_40 AS 修改人员,ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                    strSql.Append(" A.ASM_A1_580 AS 存放地点,A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                    strSql.Append(" A.ASM_A1_290 AS 购置日期,A.ASM_A1_540 AS 供应商,K.BAS_A1_40 AS 是否打印标签,");
                    strSql.Append(" A.ASM_A1_340 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 报废日期,");
                    strSql.Append(" A.ASM_A1_500 AS 使用月限,ASM_A1_450 AS 最后标签打印时间,");
                    strSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                    strSql.Append(" A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                    strSql.Append(" A.ASM_A1_600 AS 备用1,A.ASM_A1_610 AS 备用2,A.ASM_A1_620 AS 备用3,");
                    strSql.Append(" A.ASM_A1_630 AS 备用4,A.ASM_A1_640 AS 备用5,A.ASM_A1_650 AS 备用6,");
                    strSql.Append(" A.ASM_A1_660 AS 备用7,A.ASM_A1_670 AS 备用8,A.ASM_A1_680 AS 备用9,");
                    strSql.Append(" A.ASM_A1_690 AS 备用10,");
                    strSql.Append(" SYS_A1.SYS_A1_40 AS 退库前使用人员,SYS_A2.SYS_A2_20 as 退库前使用部门,");
                    strSql.Append(" ASM_B10.ASM_B10_30 as 登记时间,ASM_B10.ASM_B10_40 as 退库备注,");
                    strSql.Append(" ASM_B10.ASM_B10_60 as 单据编号,ASM_B10.ASM_B10_70 as 单据状态,");
                    strSql.Append(" ASM_B10.ASM_B10_210 as 修改时间,de.SYS_A2_20 as 经办部门, ");
                    strSql.Append("  u.SYS_A1_40 as 经办人员 ,s1.SYS_A1_40 as 录入人员,ASM_B10_9995 as 创建时间,");
                    strSql.Append(" S2.SYS_A2_20 as 所属部门 ");
                    strSql.Append(" FROM ((((((((((((((((((((ASM_A1 A ");
                    strSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                    strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                    strSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                    strSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 T ON A.ASM_A1_180 = T.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                    strSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                    strSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30)  ");
                    strSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30)  ");
                    strSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN ASM_R10 ON ASM_R10.ASM_R10_10=A.ASM_A1_10)");
                    strSql.Append(" LEFT JOIN SYS_A1  ON ASM_R10.ASM_R10_40 = SYS_A1.SYS_A1_10) ");
                    strSql.Append(" LEFT JOIN SYS_A2  ON ASM_R10.ASM_R10_30 = SYS_A2.SYS_A2_10)  ");
                    strSql.Append(" LEFT JOIN ASM_b10  ON ASM_b10.ASM_b10_10 = ASM_R10.ASM_R10_20)");
                    strSql.Append(" LEFT JOIN SYS_A2 de on de.SYS_A2_10=ASM_B10.ASM_B10_50)  ");
                    strSql.Append(" LEFT JOIN SYS_A1 u on u.SYS_A1_10=ASM_B10.ASM_B10_20)  ");
                    strSql.Append(" LEFT JOIN SYS_A1 S1 ON ASM_B10.ASM_B10_9994 = S1.SYS_A1_10)  ");
                    strSql.Append(" LEFT JOIN SYS_A2 S2 ON ASM_B10.ASM_B10_9991 = S2.SYS_A2_10) ");
                    strSql.Append(" where ASM_R10_10 in (").Append(strAssetId).Append(") and asm_a1_70='0' and ASM_R10_20 in (").Append(strRevertId);
                    strSql.Append(")");
                    ds = DataAccessor.ExecuteDataSet(strSql.ToString());
                    ds.Tables[0].TableName = "asset";
                }
            }
            catch (Exception)
            {
            }
            return ds;
        }

        /// <summary>
        /// 获取退库数据集列表用于报表设计
        /// </summary>
        /// <returns></returns>
        public DataSet GetRevertDataTableForDesign()
        {
            // Builds the GetRevertDataTable shape for the first return header returned by TOP 1:
            // revert and asset tables only, since the previous-holder rows feed the two added
            // asset columns but are not added as a revertRel table here.
            DataSet ds = new DataSet();

            //单据
            StringBuilder strBillSql = new StringBuilder();
            // TOP 1 without ORDER BY takes whichever return the database returns first.
            strBillSql.Append(" select top 1 ");
            strBillSql.Append(" B.ASM_B10_60 as 单据编号,B.ASM_B10_70 as 单据状态,");
            strBillSql.Append(" D.SYS_A2_20 as 经办部门,U.SYS_A1_40 as 经办人员 ,E.SYS_A2_20 AS 退库部门,");
            strBillSql.Append(" B.ASM_B10_30 as 登记时间,B.ASM_B10_40 as 退库备注,s1.SYS_A1_40 as 录入人员,");
            strBillSql.Append(" B.ASM_B10_210 as 修改时间,B.ASM_B10_120 as 确认时间,S2.SYS_A2_20 as 所属部门,");
            strBillSql.Append(" B.ASM_B10_9995 as 创建时间,B.ASM_B10_10 AS id  ");
            strBillSql.Append(" from (((((ASM_B10 B ");
            strBillSql.Append(" left join SYS_A2 D on D.SYS_A2_10=B.ASM_B10_50)");
            // As in GetRevertDataTable, 退库部门 is joined on ASM_B10_50, the same column as 经办部门.
            strBillSql.Append(" left join SYS_A2 E on E.SYS_A2_10=B.ASM_B10_50)");
            strBillSql.Append(" left join SYS_A1 U on U.SYS_A1_10=B.ASM_B10_20) ");
            strBillSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B10_9994 = S1.SYS_A1_10) ");
            strBillSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B10_9991 = S2.SYS_A2_10) ");
            strBillSql.Append(";");
            DataTable dtBill = DataAccessor.ExecuteDataSet(strBillSql.ToString()).Tables[0];

            string strRevertId = string.Empty;
            string strAssetIdForBill = string.Empty;
            // The header's id column gives the single return id used for the rest of the method.
            if (dtBill.Rows.Count > 0)
            {
                strRevertId = dtBill.Rows[0]["id"].ToString();
                strAssetIdForBill = GetAssetIdForByRevertId(strRevertId);
            }

            // The builder is cleared only after the header id is read, then reused for the
            // relation query.
            strBillSql.Clear();
            // Without any return header the DataSet comes back empty.
            if (!String.IsNullOrEmpty(strRevertId))
            {
                //退库前关系
                strBillSql.Append(" SELECT U.SYS_A1_40 AS 退库前使用人员,D.SYS_A2_20 as 退库前使用部门,A.ASM_A1_20 as 资产编号");
                strBillSql.Append(" FROM (((ASM_R10  R ");
                strBillSql.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R10_40 = U.SYS_A1_10) ");
                strBillSql.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R10_30 = D.SYS_A2_10) ");
                strBillSql.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R10_10) ");
                strBillSql.Append(" where R.ASM_R10_20 in (").Append(strRevertId).Append(string.IsNullOrEmpty(strAssetIdForBill) ? "" : ") and R.ASM_R10_10 in (" + strAssetIdForBill);
                strBillSql.Append(") ");
                strBillSql.Append(";");
                DataTable dtRelation = DataAccessor.ExecuteDataSet(strBillSql.ToString()).Tables[0];
                strBillSql.Clear();


                //资产
                DataTable dtAsset = null;
                string[] billIds = strRevertId.Split(',');
                if (billIds.Length > 0)
                {
                    AssetBLL assetBll = new AssetBLL();
                    for (int i = 0; i < billIds.Length; i++)
                    {
                        string strAssetQuery = "SELECT ASM_R10_10 FROM ASM_R10 WHERE ASM_R10_20=" + billIds[i];
                        string strAssetSql = assetBll.GetAssetSQL(strAssetQuery);
                        DataTable dt = DataAccessor.ExecuteDataSet(strAssetSql).Tables[0];
                        DataColumn dc = new DataColumn("id");
                        dc.DataType = typeof(System.String);
                        dt.Columns.Add(dc);

                        if (null == dtAsset)
                        {
                            dtAsset = dt.Clone();
                        }
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr["id"] = billIds[i];
                            dtAsset.Rows.Add(dr.ItemArray);
                        }
                        dc = null;
                    }
                }

                // The revert table is added inside this block, so it is absent whenever no return
                // was found.
                if (null != dtBill && dtBill.Rows.Count > 0)
                {
                    dtBill.TableName = "revert";
                    ds.Tables.Add(dtBill.Copy());
                }
                // Previous holders are matched by asset code, first match wins, as in
                // GetRevertDataTable.
                if (null != dtRelation && null != dtAsset)
                {
                    //添加使用部门,使用人
                    DataColumn dc1 = new DataColumn("退库前使用部门");
                    dc1.DataType = typeof(System.String);
                    dtAsset.Columns.Add(dc1);

                    DataColumn dc2 = new DataColumn("退库前使用人员");
                    dc2.DataType = typeof(System.String);
                    dtAsset.Columns.Add(dc2);

                    DataRow[] drUseRelation = null;

                    for (int i = 0; i < dtAsset.Rows.Count; i++)
                    {
                        string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
                        drUseRelation = dtRelation.Select(" 资产编号='" + assetCode + "'");
                        if (null != drUseRelation && drUseRelation.Length > 0)
                        {
                            dtAsset.Rows[i]["退库前使用部门"] = drUseRelation[0]["退库前使用部门"].ToString();
                            dtAsset.Rows[i]["退库前使用人员"] = drUseRelation[0]["退库前使用人员"].ToString();

                        }
                    }
                }

                if (null != dtAsset && dtAsset.Rows.Count > 0)
                {
                    dtAsset.TableName = "asset";
                    ds.Tables.Add(dtAsset.Copy());
                }
                strBillSql = null;
            }
            // The DataSet holds at most the revert and asset tables, each present only when it has
            // rows.
            return ds;
        }
        
        #endregion
    }
}
