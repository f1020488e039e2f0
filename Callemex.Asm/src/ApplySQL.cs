/*
 * Reads, saves and deletes asset draw (领用) records in ASM_B2 and return (归还) records in ASM_B10.
 * These records are linked to asset rows in ASM_A1 through ASM_R2 and ASM_R10. The list queries
 * swap placeholder tokens in the caller's filter text for column names. They then add either a
 * workflow-id filter or the menu data-right clause, read rows through DataAccessor, and in the
 * workflow branch copy the first node of the matching workflow onto each record. The save entry
 * points pick an insert or update helper by whether the record id is empty. Updates and deletes
 * build SQL text with quotes doubled by EscapeSqlValue and report through an MsResult code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Utils;
using Callemex.Message;
using System.Data;
using System.Web;
using Callemex.Asm.Message;


namespace Callemex.Asm
{
    /// <summary>
    /// 业务处理类
    /// 领用和归还表功能类
    /// </summary>
    public partial class ApplySQL : IApply
    {
        #region IApply 成员
        /// <summary>
        /// 保存领用表信息（1、根据领用Id判断是否为更新操作，2、新增或更新数据。3、返回结果。）
        /// </summary>
        /// <param name="msDrawInfo">领用表实体对象（页面输入）</param>
        /// <returns>操作结果</returns>
        public MsResult SaveDrawInfo(MsDraw msDrawInfo)
        {
            // A null record returns code "-999" without touching the database; otherwise the
            // result comes entirely from the helper chosen below.
            MsResult result = new MsResult();
            if (msDrawInfo == null)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // An empty or null drawRecId means a new record and goes to saveDrawInfo, which
            // differs from this public method only by the case of its first letter. Any non-empty
            // id goes to UpdateDrawInfo, so a caller must clear the id to get an insert.
            if (string.IsNullOrEmpty(msDrawInfo.drawRecId))
            {
                result = saveDrawInfo(msDrawInfo);
            }
            else
            {

                result = UpdateDrawInfo(msDrawInfo);
            }
            return result;
        }

        /// <summary>
        /// 获取领用表实体数据List
        /// </summary>
        /// <param name="msQuery">查询条件实体对象</param>
        /// <returns>领用表实体数据List</returns>
        public List<MsDraw> GetDrawInfoList(MsQuery msQuery)
        {
            try
            {
                Callemex.Interface.SysCommonInterface infoBaseInterface = new Callemex.Interface.SysCommonInterface();
                Callemex.Interface.SysRightInterface sysRightInterface = new Callemex.Interface.SysRightInterface();
                Callemex.Interface.WorkFlowInterface workFlowObj = new Callemex.Interface.WorkFlowInterface();
                // The module id is passed both to WorkFlowTypeValue and, in the workflow branch,
                // to GetAuditPrv. The returned pstring decides below whether rows are limited by
                // workflow ids or by the menu data-right clause.
                string moduleId = "041007";
                string wtfunction = workFlowObj.WorkFlowTypeValue(moduleId).pstring;
                // The logged-in user is read from the session key "LogUserInfo", so this method
                // only works inside a web request that has a session holding a LoginUser.
                LoginUser loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                // The data-right clause for msQuery.menuId is a SQL fragment that is added after "
                // AND " only when the workflow branch is not taken.
                string menuDataRight = sysRightInterface.SysMenuDataRight(loginInfo, msQuery.menuId, "1");
                string queryText = msQuery.queryText;
                // Placeholders in the caller's filter are replaced with ASM_B2 columns. For
                // example, "$$drawUserId$$='7'" becomes "ASM_B2_30='7'". The filter text is placed
                // directly after WHERE and the code adds " AND ..." behind it, so it must begin
                // with a complete condition such as "1=1".
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$drawUserId$$", "ASM_B2_30");
                    queryText = queryText.Replace("$$drawDeptId$$", "ASM_B2_20");
                    queryText = queryText.Replace("$$drawDt$$", "ASM_B2_40");
                }

                // Selects every ASM_B2 column plus display values: the department name from
                // SYS_A2, the drawer and confirmer names from SYS_A1, and the state label from
                // BAS_A1, matched on ASM_B2_80.
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT distinct ASM_B2.*,A.SYS_A2_20 AS drawDeptName,B.SYS_A1_40 AS drawUserName,C.BAS_A1_40  AS applyState, ");
                strSql.Append(" CR.SYS_A1_40 AS confirmPerson ");
                strSql.Append(" FROM ASM_B2");
                // The inner join to ASM_R2 keeps only draw records that have at least one linked
                // asset. One record linked to three assets yields three joined rows, and DISTINCT
                // folds them back to one because no per-asset column is selected.
                strSql.Append(" INNER JOIN ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20 ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B2.ASM_B2_20 = A.SYS_A2_10 ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B2.ASM_B2_30 = B.SYS_A1_10 ");
                strSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B2.ASM_B2_250 = CR.SYS_A1_10 ");
                // The ASM_A1 join under alias S adds no selected column. Filter text may still
                // test S columns, and the extra rows it causes are folded by DISTINCT.
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R2_10 = S.ASM_A1_10 ");
                strSql.Append(" LEFT JOIN BAS_A1 C ON ASM_B2_80 = C.BAS_A1_30 ");
                strSql.Append(" WHERE ");
                List<MsWorkFlow> msWorkFlowlist = new List<MsWorkFlow>();

                // When the workflow type is "2", rows are limited to the workflow ids returned for
                // the user and msQuery.checkState. In this branch the menu data-right clause is
                // not applied. msWorkFlowlist is kept for the per-row lookups further down.
                if (wtfunction.Equals("2"))
                {
                    string FlowIds = string.Empty;
                    //根据登录人的ID，获取待办任一岗位的集合信息。
                    msWorkFlowlist = workFlowObj.GetAuditPrv(loginInfo, moduleId, msQuery.checkState);
                    //获取工作流Id集合信息。
                    FlowIds = workFlowObj.GetAuditFlowId(msWorkFlowlist).pstring;
                    // The ids are placed inside IN ( ... ) exactly as GetAuditFlowId returns them,
                    // so pstring has to be a comma-separated list already written as SQL values.
                    queryText = queryText + " AND ASM_B2_70 in (" + FlowIds + ") ";
                    strSql.Append(queryText);
                }
                else
                {
                    // Example: the filter "1=1 AND ASM_B2_30='7'" with the right fragment R
                    // produces "WHERE 1=1 AND ASM_B2_30='7' AND R".
                    strSql.Append(queryText).Append(" AND ").Append(menuDataRight);
                }
                // Records come back by draw code (ASM_B2_60), highest first.
                strSql.Append(" order by asm_b2_60 desc");
                List<MsDraw> msDrawList = new List<MsDraw>();
                MsDraw msDraw;
                // The using block disposes the reader even if mapping throws. Every column goes
                // through ToString, so a database null becomes an empty string rather than null.
                using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (reader.Read())
                    {
                        msDraw = new MsDraw();
                        msDraw.drawRecId = reader["ASM_B2_10"].ToString();
                        msDraw.drawDeptId = reader["ASM_B2_20"].ToString();
                        msDraw.drawUserId = reader["ASM_B2_30"].ToString();
                        msDraw.drawDt = reader["ASM_B2_40"].ToString();
                        msDraw.drawMemo = reader["ASM_B2_50"].ToString();
                        msDraw.drawCode = reader["ASM_B2_60"].ToString();
                        msDraw.currWfmId = reader["ASM_B2_70"].ToString();
                        // drawStateName holds the BAS_A1 label, while drawState keeps the raw
                        // ASM_B2_80 code it was matched on.
                        msDraw.drawStateName = reader["applyState"].ToString();
                        msDraw.drawState = reader["ASM_B2_80"].ToString();
                        msDraw.string90 = reader["ASM_B2_90"].ToString();
                        msDraw.string120 = reader["ASM_B2_120"].ToString();
                        msDraw.string130 = reader["ASM_B2_130"].ToString();
                        msDraw.int140 = reader["ASM_B2_140"].ToString();
                        msDraw.int150 = reader["ASM_B2_150"].ToString();
                        msDraw.drawUserName = reader["drawUserName"].ToString();
                        msDraw.drawDeptName = reader["drawDeptName"].ToString();
                        msDraw.int160 = reader["ASM_B2_160"].ToString();
                        msDraw.int170 = reader["ASM_B2_170"].ToString();
                        msDraw.int180 = reader["ASM_B2_180"].ToString();
                        msDraw.category190 = reader["ASM_B2_190"].ToString();
                        msDraw.category200 = reader["ASM_B2_200"].ToString();
                        msDraw.modifyUserId = reader["ASM_B2_210"].ToString();
                        msDraw.modifyDate = reader["ASM_B2_220"].ToString();
                        msDraw.saveAddressName = reader["ASM_B2_230"].ToString();
                        msDraw.int240 = reader["ASM_B2_240"].ToString();
                        msDraw.int250 = reader["ASM_B2_250"].ToString();
                        // int250 keeps the confirmer id from ASM_B2_250, and int250Name holds the
                        // name joined through alias CR.
                        msDraw.int250Name = reader["confirmPerson"].ToString();
                        msDraw.string260 = reader["ASM_B2_260"].ToString();
                        msDraw.string270 = reader["ASM_B2_270"].ToString();
                        msDraw.string280 = reader["ASM_B2_280"].ToString();
                        msDraw.string290 = reader["ASM_B2_290"].ToString();
                        msDraw.string300 = reader["ASM_B2_300"].ToString();
                        // Workflow details are filled only in the "2" branch and only for rows
                        // whose ASM_B2_70 is neither empty nor "0". Other rows keep the MsDraw
                        // defaults for these properties.
                        if (wtfunction.Equals("2"))
                        {
                            MsWorkFlow msWorkFlow = new MsWorkFlow();
                            string flowId = reader["ASM_B2_70"].ToString();
                            if ((!string.IsNullOrEmpty(flowId)) && (flowId != "0"))
                            {
                                // The workflow is found by id in msWorkFlowlist, the same list
                                // that produced the IN filter. The first node supplies status,
                                // active step name and step id. Flag, category code string and
                                // step type are derived from the whole node list together with
                                // flowStatus.
                                msWorkFlow = workFlowObj.ShowMsWorkFlowById(msWorkFlowlist, flowId);

                                //返回流程状态
                                List<MsFlowNode> flowNodeList = new List<MsFlowNode>();
                                flowNodeList = msWorkFlow.msFlowNodeList;
                                // A null or empty node list leaves all workflow fields of the
                                // record unset.
                                if (flowNodeList != null && flowNodeList.Count > 0)
                                {
                                    if (null != flowNodeList && flowNodeList.Count > 0)
                                    {
                                        msDraw.currWfmStatus = flowNodeList[0].currWfmStatus;
                                        msDraw.activeTacheName = flowNodeList[0].activeTacheName;
                                        msDraw.tacheId = flowNodeList[0].tacheId;
                                        msDraw.tacheFlag = workFlowObj.GetTacheFlag(flowNodeList, msWorkFlow.flowStatus);
                                        msDraw.categoryCode1 = workFlowObj.GetCategoryCodeString(flowNodeList);
                                        msDraw.tacheType = workFlowObj.GetTacheType(flowNodeList, msWorkFlow.flowStatus);
                                    }
                                }
                            }
                        }
                        msDrawList.Add(msDraw);
                    }
                }
                return msDrawList;
            }
            catch (Exception ex)
            {
                // Unlike the update and delete methods, errors here are not turned into result
                // codes; they reach the caller as exceptions.
                throw ex;
            }
        }


        /// <summary>
        /// 获取归还表实体数据List
        /// </summary>
        /// <param name="msQuery">查询条件实体对象</param>
        /// <returns>归还表实体数据List</returns>
        public List<MsRevert> GetDrawRevertInfoList(MsQuery msQuery)
        {
            try
            {
                Callemex.Interface.SysCommonInterface infoBaseInterface = new Callemex.Interface.SysCommonInterface();
                Callemex.Interface.SysRightInterface sysRightInterface = new Callemex.Interface.SysRightInterface();
                Callemex.Interface.WorkFlowInterface workFlowObj = new Callemex.Interface.WorkFlowInterface();

                string moduleId = "041013";  //模块id 查看工作流类型
                string wtfunction = workFlowObj.WorkFlowTypeValue(moduleId).pstring;   //工作流类型查询
                LoginUser loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string menuDataRight = sysRightInterface.SysMenuDataRight(loginInfo, msQuery.menuId, "1");
                // Follows the same pipeline as GetDrawInfoList, but over return records in
                // ASM_B10. Placeholders map $$retUserId$$ to ASM_B10_20, $$deptId$$ to ASM_B10_50
                // and $$retDt$$ to ASM_B10_30.
                string queryText = msQuery.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$retUserId$$", "ASM_B10_20");
                    queryText = queryText.Replace("$$deptId$$", "ASM_B10_50");
                    queryText = queryText.Replace("$$retDt$$", "ASM_B10_30");
                }
                StringBuilder strSql = new StringBuilder();
                // Only the department name and the returner name are joined in. State, confirmer
                // and modifier names are not selected by this variant.
                strSql.Append(" SELECT distinct ASM_B10.*,A.SYS_A2_20 AS retDeptName,B.SYS_A1_40 AS retUserName ");
                strSql.Append(" FROM ASM_B10 ");
                // As with draws, the inner join to ASM_R10 drops return records with no linked
                // asset, and DISTINCT collapses the repeats from several linked assets.
                strSql.Append("  INNER JOIN ASM_R10 ON ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20 ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_50 = A.SYS_A2_10 ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B10.ASM_B10_20 = B.SYS_A1_10 ");
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R10_10 = S.ASM_A1_10 ");
                strSql.Append(" WHERE ");
                List<MsWorkFlow> msWorkFlowlist = new List<MsWorkFlow>();
                // This method filters on, and later reads the workflow id from, ASM_B10_110.
                // GetRevertInfoList uses ASM_B10_170 for the same purpose.
                if (wtfunction.Equals("2"))
                {
                    string FlowIds = string.Empty;
                    //根据登录人的ID，获取待办任一岗位的集合信息。
                    msWorkFlowlist = workFlowObj.GetAuditPrv(loginInfo, moduleId, msQuery.checkState);
                    //获取工作流Id集合信息。
                    FlowIds = workFlowObj.GetAuditFlowId(msWorkFlowlist).pstring;
                    queryText = queryText + " AND ASM_B10_110 in (" + FlowIds + ") ";
                    strSql.Append(queryText);
                }
                else
                {
                    strSql.Append(queryText).Append(" AND ").Append(menuDataRight);
                }
                // Sorted by record id (ASM_B10_10), highest first, not by record code.
                strSql.Append(" order by ASM_B10_10 desc");
                List<MsRevert> msRevertList = new List<MsRevert>();
                MsRevert msRevert;
                using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (reader.Read())
                    {
                        msRevert = new MsRevert();
                        // Only nine fields are mapped here; the other ASM_B10 columns stay at the
                        // MsRevert defaults.
                        msRevert.retRecId = reader["ASM_B10_10"].ToString();
                        msRevert.retUserId = reader["ASM_B10_20"].ToString();
                        msRevert.retDt = reader["ASM_B10_30"].ToString();
                        msRevert.retMemo = reader["ASM_B10_40"].ToString();
                        msRevert.retDeptId = reader["ASM_B10_50"].ToString();
                        msRevert.retRecCode = reader["ASM_B10_60"].ToString();
                        msRevert.currWfmId = reader["ASM_B10_110"].ToString();
                        msRevert.retUserName = reader["retUserName"].ToString();
                        msRevert.retDeptName = reader["retDeptName"].ToString();
                        if (wtfunction.Equals("2"))
                        {
                            MsWorkFlow msWorkFlow = new MsWorkFlow();
                            // Rows with an empty or "0" workflow id skip the lookup, leaving the
                            // status fields unset.
                            string flowId = reader["ASM_B10_110"].ToString();
                            if ((!string.IsNullOrEmpty(flowId)) && (flowId != "0"))
                            {
                                msWorkFlow = workFlowObj.ShowMsWorkFlowById(msWorkFlowlist, flowId);
                                //返回流程状态
                                List<MsFlowNode> flowNodeList = new List<MsFlowNode>();
                                flowNodeList = msWorkFlow.msFlowNodeList;
                                // Only the first node provides status, step name and id; the
                                // remaining values are computed from the full node list and
                                // flowStatus.
                                if (flowNodeList != null && flowNodeList.Count > 0)
                                {
                                    msRevert.currWfmStatus = flowNodeList[0].currWfmStatus;
                                    msRevert.activeTacheName = flowNodeList[0].activeTacheName;
                                    msRevert.tacheId = flowNodeList[0].tacheId;
                                    msRevert.tacheFlag = workFlowObj.GetTacheFlag(flowNodeList, msWorkFlow.flowStatus);
                                    msRevert.categoryCode1 = workFlowObj.GetCategoryCodeString(flowNodeList);
                                    msRevert.tacheType = workFlowObj.GetTacheType(flowNodeList, msWorkFlow.flowStatus);
                                }
                            }
                        }
                        msRevertList.Add(msRevert);
                    }
                }
                return msRevertList;
            }
            catch (Exception ex)
            {
                // Errors propagate to the caller unchanged in kind, as in the draw list.
                throw ex;
            }
        }
        /// <summary>
        /// 获取领用表对应资产Id
        /// </summary>
        /// <param name="drawRecId">领用流水号</param>
        /// <returns>资产Id字符串,以逗号分隔</returns>
        public string GetDrawAssetIds(string drawRecId)
        {
            try
            {
                // A null or empty id returns "" without running a query.
                string assetsIds = "";
                if (string.IsNullOrEmpty(drawRecId))
                    return assetsIds;

                // The id is quoted and its single quotes doubled, so a value of a'b becomes 'a''b'
                // in the SQL.
                string strSql = "SELECT ASM_R2_10 AS ASTID FROM ASM_R2 WHERE ASM_R2_20='" + EscapeSqlValue(drawRecId) + "'";
                string astId = "";

                using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
                {
                    while (reader.Read())
                    {
                        astId = reader["ASTID"].ToString();
                        // Ids are joined in reader order; rows 5, 9 and 12 give "5,9,12", and no
                        // rows give "". If the first id read is empty, the string stays empty and
                        // the next id is added without a leading comma.
                        assetsIds += string.IsNullOrEmpty(assetsIds) ? astId : "," + astId;
                    }
                }
                return assetsIds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取归还表对应资产Id
        /// </summary>
        /// <param name="revertId">归还Id</param>
        /// <returns>资产Id字符串,以逗号分隔</returns>
        public string GetArrayAstIds(string revertId)
        {
            try
            {
                // Same logic as GetDrawAssetIds, but reads the links in ASM_R10 for a return
                // record and returns the same comma-joined form.
                string assetsIds = "";
                if (string.IsNullOrEmpty(revertId))
                    return assetsIds;

                // The return record id is matched against ASM_R10_20, and the asset id is taken
                // from ASM_R10_10.
                string strSql = "SELECT ASM_R10_10 AS ASTID FROM ASM_R10 WHERE ASM_R10_20='" + EscapeSqlValue(revertId) + "'";
                string astId = "";

                using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
                {
                    while (reader.Read())
                    {
                        astId = reader["ASTID"].ToString();
                        // Rows 3 and 8 give "3,8"; an empty result gives "".
                        assetsIds += string.IsNullOrEmpty(assetsIds) ? astId : "," + astId;
                    }
                }
                return assetsIds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 得到指定资产，已领用记录的领用信息
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public List<MsDraw> GetAstDrawInfo(string mainAstId)
        {
            try
            {
                // The draw records linked to the asset are found through an IN subquery on ASM_R2,
                // so each record appears once even if the link is repeated. A null mainAstId is
                // concatenated as empty text and matches ASM_R2_10=''.
                string strSql = @" SELECT *,U.SYS_A1_40 AS drawUserName ,D.SYS_A2_20 AS drawDeptName FROM ASM_B2  LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_B2.ASM_B2_30  LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ASM_B2.ASM_B2_20  WHERE 1=1 AND ASM_B2_10 IN (SELECT ASM_R2_20 FROM ASM_R2 WHERE ASM_R2_10='" + EscapeSqlValue(mainAstId) + "')";
                List<MsDraw> msDrawList = new List<MsDraw>();
                MsDraw msDraw;
                using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
                {
                    while (reader.Read())
                    {
                        // Only identity, department, user, date, memo, code and workflow id are
                        // mapped. No state or workflow-step details are filled.
                        msDraw = new MsDraw();
                        msDraw.drawRecId = reader["ASM_B2_10"].ToString();
                        msDraw.drawDeptId = reader["ASM_B2_20"].ToString();
                        msDraw.drawDeptName = reader["drawDeptName"].ToString();
                        msDraw.drawUserName = reader["drawUserName"].ToString();
                        msDraw.drawUserId = reader["ASM_B2_30"].ToString();
                        msDraw.drawDt = reader["ASM_B2_40"].ToString();
                        msDraw.drawMemo = reader["ASM_B2_50"].ToString();
                        msDraw.drawCode = reader["ASM_B2_60"].ToString();
                        msDraw.currWfmId = reader["ASM_B2_70"].ToString();
                        msDrawList.Add(msDraw);
                    }
                }
                return msDrawList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取归还表实体数据List
        /// </summary>
        /// <param name="msQuery">查询条件实体对象</param>
        /// <returns>归还表实体数据List</returns>
        public List<MsRevert> GetRevertInfoList(MsQuery msQuery)
        {
            try
            {
                Callemex.Interface.SysRightInterface sysRightInterface = new Callemex.Interface.SysRightInterface();
                Callemex.Interface.WorkFlowInterface workFlowObj = new Callemex.Interface.WorkFlowInterface();
                // Same placeholder mapping as GetDrawRevertInfoList. This is the fuller return
                // list, with labels for state, capital department, modifier and confirmer.
                string queryText = msQuery.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$retUserId$$", "ASM_B10_20");
                    queryText = queryText.Replace("$$deptId$$", "ASM_B10_50");
                    queryText = queryText.Replace("$$retDt$$", "ASM_B10_30");
                }
                string moduleId = "041013";
                string wtfunction = workFlowObj.WorkFlowTypeValue(moduleId).pstring;
                LoginUser loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string menuDataRight = sysRightInterface.SysMenuDataRight(loginInfo, msQuery.menuId, "1");
                StringBuilder strSql = new StringBuilder();
                // Joins: capDeptName from SYS_A2 via ASM_B10_130, returnState from BAS_A1 via
                // ASM_B10_70, modifyPerson via ASM_B10_200, and confirmPerson via ASM_B10_140.
                strSql.Append(" SELECT distinct ASM_B10.*,A.SYS_A2_20 AS retDeptName,B.SYS_A1_40 AS retUserName,C.SYS_A2_20 AS capDeptName, ");
                strSql.Append(" D.BAS_A1_40 AS returnState,M.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 AS confirmPerson FROM ASM_B10 ");
                strSql.Append("  INNER JOIN ASM_R10 on ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20 ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_50 = A.SYS_A2_10 ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B10.ASM_B10_20 = B.SYS_A1_10 ");
                strSql.Append(" LEFT JOIN SYS_A1 M ON ASM_B10.ASM_B10_200 = M.SYS_A1_10 ");
                strSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B10.ASM_B10_140 = CR.SYS_A1_10 ");
                strSql.Append(" LEFT JOIN SYS_A2 C ON ASM_B10.ASM_B10_130=C.SYS_A2_10");
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R10_10 = S.ASM_A1_10 ");
                strSql.Append(" LEFT JOIN BAS_A1 D ON ASM_B10_70 = D.BAS_A1_30 ");
                strSql.Append(" WHERE ");
                List<MsWorkFlow> msWorkFlowlist = new List<MsWorkFlow>();
                // In the workflow branch the allowed ids are matched against ASM_B10_170, which is
                // the column UpdateRetStatus writes.
                if (wtfunction.Equals("2"))
                {
                    string FlowIds = string.Empty;
                    //根据登录人的ID，获取待办任一岗位的集合信息。
                    msWorkFlowlist = workFlowObj.GetAuditPrv(loginInfo, moduleId, msQuery.checkState);
                    //获取工作流Id集合信息。
                    FlowIds = workFlowObj.GetAuditFlowId(msWorkFlowlist).pstring;
                    queryText = queryText + " AND ASM_B10_170 in (" + FlowIds + ") ";
                    strSql.Append(queryText);
                }
                else
                {
                    strSql.Append(queryText).Append(" AND ").Append(menuDataRight);
                }
                // Records are ordered by record code (ASM_B10_60), highest first.
                strSql.Append(" order by asm_b10_60 desc");
                List<MsRevert> msRevertList = new List<MsRevert>();
                MsRevert msRevert;
                using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (reader.Read())
                    {
                        msRevert = new MsRevert();
                        msRevert.retRecId = reader["ASM_B10_10"].ToString();
                        msRevert.retUserId = reader["ASM_B10_20"].ToString();
                        msRevert.retDt = reader["ASM_B10_30"].ToString();
                        msRevert.retMemo = reader["ASM_B10_40"].ToString();
                        msRevert.retDeptId = reader["ASM_B10_50"].ToString();
                        // int130 keeps the raw department id from ASM_B10_130, and int130Name
                        // holds its SYS_A2 name.
                        msRevert.int130 = reader["ASM_B10_130"].ToString();
                        msRevert.int130Name = reader["capDeptName"].ToString();
                        msRevert.retRecCode = reader["ASM_B10_60"].ToString();
                        msRevert.retState = reader["ASM_B10_70"].ToString();
                        msRevert.retStateName = reader["returnState"].ToString();
                        // ASM_B10_110 is always copied into string110, whatever the workflow type.
                        msRevert.string110 = reader["ASM_B10_110"].ToString();
                        msRevert.retUserName = reader["retUserName"].ToString();
                        msRevert.retDeptName = reader["retDeptName"].ToString();
                        msRevert.string80 = reader["ASM_B10_80"].ToString();
                        msRevert.string90 = reader["ASM_B10_90"].ToString();
                        msRevert.string100 = reader["ASM_B10_100"].ToString();
                        msRevert.string120 = reader["ASM_B10_120"].ToString();
                        msRevert.int140 = reader["ASM_B10_140"].ToString();
                        msRevert.int140Name = reader["confirmPerson"].ToString();
                        msRevert.int150 = reader["ASM_B10_150"].ToString();
                        msRevert.int160 = reader["ASM_B10_160"].ToString();
                        // int170 always receives ASM_B10_170, while currWfmId gets the same value
                        // only inside the workflow branch below.
                        msRevert.int170 = reader["ASM_B10_170"].ToString();
                        msRevert.category180 = reader["ASM_B10_180"].ToString();
                        msRevert.category190 = reader["ASM_B10_190"].ToString();
                        msRevert.modifyUserId = reader["ASM_B10_200"].ToString();
                        msRevert.modifyUserName = reader["modifyPerson"].ToString();
                        msRevert.modifyDate = reader["ASM_B10_210"].ToString();
                        msRevert.str220 = reader["ASM_B10_220"].ToString();
                        msRevert.str230 = reader["ASM_B10_230"].ToString();
                        msRevert.str240 = reader["ASM_B10_240"].ToString();
                        msRevert.str250 = reader["ASM_B10_250"].ToString();
                        msRevert.str260 = reader["ASM_B10_260"].ToString();
                        // In the "2" branch currWfmId is set even when the id is empty or "0". The
                        // workflow lookup, however, runs only for other values.
                        if (wtfunction.Equals("2"))      
                        {
                            MsWorkFlow msWorkFlow = new MsWorkFlow();
                            string flowId = reader["ASM_B10_170"].ToString();
                            msRevert.currWfmId = flowId;
                            if ((!string.IsNullOrEmpty(flowId)) && (flowId != "0"))
                            {
                                // The workflow is matched by id within msWorkFlowlist, and its
                                // first node and flowStatus fill the step fields just as they do
                                // for draws.
                                msWorkFlow = workFlowObj.ShowMsWorkFlowById(msWorkFlowlist, flowId);
                                List<MsFlowNode> flowNodeList = new List<MsFlowNode>();
                                flowNodeList = msWorkFlow.msFlowNodeList;
                                if (flowNodeList != null && flowNodeList.Count > 0)
                                {
                                    if (null != flowNodeList && flowNodeList.Count > 0)
                                    {
                                        msRevert.currWfmStatus = flowNodeList[0].currWfmStatus;
                                        msRevert.activeTacheName = flowNodeList[0].activeTacheName;
                                        msRevert.tacheId = flowNodeList[0].tacheId;
                                        msRevert.tacheFlag = workFlowObj.GetTacheFlag(flowNodeList, msWorkFlow.flowStatus);
                                        msRevert.categoryCode1 = workFlowObj.GetCategoryCodeString(flowNodeList);
                                        msRevert.tacheType = workFlowObj.GetTacheType(flowNodeList, msWorkFlow.flowStatus);
                                    }
                                }
                            }
                        }
                        msRevertList.Add(msRevert);
                        msRevert = null;
                    }
                }
                return msRevertList;
            }
            catch (Exception ex)
            {
                // Errors propagate to the caller rather than becoming a result code.
                throw ex;
            }
        }


        /// <summary>
        /// 保存归还表信息
        /// </summary>
        /// <param name="msRevert">归还表实体信息</param>
        /// <returns>保存结果（成功返回Id，失败返回错误代码）</returns>
        public MsResult SaveRevertInfo(MsRevert msRevert)
        {
            // A null record returns "-999" without any database work.
            MsResult result = new MsResult();
            if (msRevert == null)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // An empty retRecId means insert through saveCommonRevert; any other value is treated
            // as an existing record and goes to updateCommonRevert.
            if (string.IsNullOrEmpty(msRevert.retRecId))
            {
                result = saveCommonRevert(msRevert);
            }
            else
            {
                result = updateCommonRevert(msRevert);
            }
            return result;
        }
        /// <summary>
        /// 更新领用主表的状态
        /// </summary>
        /// <param name="drawApplyId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateRegStatus(string drawApplyId, string status)
        {
            // Sets ASM_A1_120 to status on every asset linked to the draw record through ASM_R2.
            // The draw record itself is not changed.
            MsResult msResult = new MsResult();
            try
            {
                //update a1
                StringBuilder sbSql = new StringBuilder();
                // status is quoted inline with its single quotes doubled. A null status throws at
                // Replace, and the catch below reports that as "-990".
                sbSql.Append(" update ASM_A1 set ASM_A1_120 = '").Append(status.Replace("'", "''")).Append("'");
                sbSql.Append(" where ASM_A1_10 in (select ASM_R2_10 from ASM_B2 inner join ASM_R2 ");
                sbSql.Append(" ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20 where ASM_B2_10 = '");
                sbSql.Append(EscapeSqlValue(drawApplyId)).Append("') ");

                int ret = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                // Success means at least one asset row changed, and resultNum then echoes
                // drawApplyId. An unknown id or a record with no linked assets gives "-1".
                if (ret > 0)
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
                // Any exception becomes code "-990" carrying the exception message, so callers
                // must check resultNum rather than catch.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 更新领用表的WorkFlowId字段值
        /// </summary>
        /// <param name="flitRecId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string flitRecId, string workFlowId)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // Writes workFlowId into ASM_B2_70, the column that GetDrawInfoList filters and
                // reads as currWfmId.
                sbSql.Append("UPDATE ASM_B2 SET ASM_B2_70 = '" + EscapeSqlValue(workFlowId) + "' WHERE ASM_B2_10='" + EscapeSqlValue(flitRecId) + "'");

                int ret = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                // On success resultNum echoes flitRecId. If no ASM_B2 row has that id, the result
                // is "-1".
                if (ret > 0)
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
        /// 更新归还表的WorkFlowId字段值
        /// </summary>
        /// <param name="revertId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateRetStatus(string revertId, string workFlowId)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // Writes workFlowId into ASM_B10_170, the column that GetRevertInfoList filters
                // and reads in its workflow branch.
                sbSql.Append("UPDATE ASM_B10 SET ASM_B10_170 = '" + EscapeSqlValue(workFlowId) + "' WHERE ASM_B10_10='" + EscapeSqlValue(revertId) + "'");

                int ret = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                // resultNum echoes revertId when a row changed; otherwise it is "-1".
                if (ret > 0)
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
        /// 根据流程Id删除领用对应单据信息（目前只能统一删除，一般一个领用主要对应一个流程）
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteApplyByFlowId(string workFlowId)
        {
            MsResult msResult = new MsResult();
            try
            {
                // The workflow id is escaped once and reused in all three statements of the batch.
                string flowIdValue = EscapeSqlValue(workFlowId);
                // Order matters. Assets are reset first (ASM_A1_370 to '051000', ASM_A1_380
                // cleared) while the ASM_R2 links still exist to find them; then the links are
                // deleted, then the draw records. The first statement compares with = to a
                // subquery, so it needs at most one ASM_B2 row per workflow id.
                int ret = DataAccessor.ExecuteNonQuery(new List<string> { 
                    " UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R2_10 FROM ASM_R2 WHERE ASM_R2_20=(SELECT ASM_B2_10 FROM ASM_B2 WHERE ASM_B2_70='"+flowIdValue+"') )",
                    "DELETE ASM_R2 WHERE ASM_R2_20 IN (SELECT ASM_B2_10 FROM ASM_B2 WHERE ASM_B2_70 = '"+flowIdValue+"')",
                    "DELETE ASM_B2 WHERE ASM_B2_70 = '"+flowIdValue+"'"
                });
                // Success is judged only by a positive value returned from the batch call; it then
                // reports "1", not an id.
                if (ret > 0)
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
        /// 根据Id删除领用对应单据信息
        /// </summary>
        /// <param name="drawId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string drawId)
        {
            MsResult msResult = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                // The relation rows for drawId supply the assetsId and applyId columns used to
                // build the statements.
                DataTable dtRel = GetRelationInfoByApplyIds(drawId);
                //当前领用有对应资产信息
                if (dtRel != null && dtRel.Rows.Count > 0)
                {
                    // Each relation row adds three statements: reset that asset, delete that one
                    // link, and delete the draw record. The draw delete repeats once per asset,
                    // and later copies simply match nothing.
                    for (int i = 0; i < dtRel.Rows.Count; i++)
                    {
                        // assetsId is inserted unquoted here and in the link delete, so it and
                        // applyId must be numeric text; only the draw delete quotes applyId.
                        sqlList.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL where ASM_A1_10=" + dtRel.Rows[i]["assetsId"].ToString());    
                        sqlList.Add(" DELETE FROM ASM_R2 WHERE ASM_R2_10="+ dtRel.Rows[i]["assetsId"].ToString() +" and ASM_R2_20="+ dtRel.Rows[i]["applyId"].ToString());
                        sqlList.Add("DELETE ASM_B2 WHERE ASM_B2_10 = '" + dtRel.Rows[i]["applyId"].ToString() + "'");
                    }
                }

                // A draw record with no relation rows adds no statements, so this method never
                // deletes a record that has no linked assets.
                int ret = DataAccessor.ExecuteNonQuery(sqlList);
                if (ret > 0)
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
        #endregion

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value fits inside a '...' literal; for example,
            // it's becomes it''s. null passes through as null, and string concatenation then
            // treats it as empty.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
