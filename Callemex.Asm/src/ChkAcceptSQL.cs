/*
 * Reads and writes asset acceptance documents and asset return documents by building SQL text and
 * running it through DataAccessor. Acceptance documents are ASM_B21 headers linked to ASM_A1
 * assets through ASM_R21, and return documents are ASM_B10 headers linked through ASM_R10.
 * SaveCheckAcceptInfo sends a document either to an insert or to UpdateChkAcceptInfo; both queue
 * the header statement first, then any statements that change the linked asset rows, and hand the
 * list to DataAccessor.ExecuteNonQuery in one call. The list queries take a caller-built condition
 * with $$...$$ placeholders and swap in column names. They then narrow it either by the menu
 * data-right condition or, when the workflow type value is "2", by the flow ids the current user
 * may audit. Many methods read the logged-in user from the HTTP session key "LogUserInfo", so they
 * need a live request, and most write methods report through MsResult with an id or "1", "-1", or
 * "-990" plus the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Asm;
using Callemex.Asm.Message;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using Callemex.Interface;
using System.Web;
using System.Xml.Linq;

namespace Callemex.Asm
{
    /// <summary>
    /// 验收SqlServer类
    /// </summary>
    public class ChkAcceptSQL : IChkAccept
    {
        /// <summary>
        /// 保存验收信息
        /// </summary>
        /// <param name="msChkAcceptInfo"></param>
        /// <returns></returns>
        public MsResult SaveCheckAcceptInfo(MsChkAccept msChkAcceptInfo)
        {
            // A null document is rejected with "-999" before any database work. An empty or null
            // chkAcceptId means a new record handled by saveCheckAcceptInfo. Any other id goes to
            // UpdateChkAcceptInfo, which parses it with long.Parse, so a non-numeric id comes back
            // as "-990" from that method's catch.
            MsResult result = new MsResult();
            if (null == msChkAcceptInfo)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            if (string.IsNullOrEmpty(msChkAcceptInfo.chkAcceptId))
            {
                result = saveCheckAcceptInfo(msChkAcceptInfo);
            }
            else
            {
                result = UpdateChkAcceptInfo(msChkAcceptInfo);
            }
            return result;

        }

        /// <summary>
        /// 根据条件查询所有验收信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsChkAccept> GetChkAcceptInfoList(MsQuery msQuery)
        {
            #region 变量声明
            // The workflow type code "041015" is the same one saveCheckAcceptInfo and
            // GetChkAcceptInfoListForEdit use. The string WorkFlowTypeValue returns for it
            // decides, both in the WHERE clause and again per row, whether rows are filtered and
            // decorated by workflow data or filtered by the menu data-right condition.
            SysCommonInterface syscommon = new SysCommonInterface();
            SysRightInterface sysRight = new SysRightInterface();
            WorkFlowInterface workflow = new WorkFlowInterface();
            string wfType = "041015";
            string isOpenWF = workflow.WorkFlowTypeValue(wfType).pstring;

            // The session entry "LogUserInfo" is cast to LoginUser, which gives null when the key
            // is absent. HttpContext.Current and its Session must exist, so the method can only
            // run inside a request.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            // SysMenuDataRight returns a condition fragment for this user and menu. It is appended
            // after " AND " in the non-workflow branch, so it has to be a complete predicate on
            // its own.
            string strSysRight = sysRight.SysMenuDataRight(user, msQuery.menuId, "1");

            string strRncData = msQuery.queryText;

            #region 替换查询参数
            // Each placeholder is swapped for its ASM_B21 column; for example "$$ChkAcceptUserId$$
            // = 5" becomes "ASM_B21_30 = 5". The text is then placed straight after WHERE and
            // followed by AND, so it must already be a full boolean condition such as "1=1" and
            // must not be empty.
            if (!string.IsNullOrEmpty(strRncData))
            {
                strRncData = strRncData.Replace("$$ChkAcceptUserId$$", "ASM_B21_30");
                strRncData = strRncData.Replace("$$ChkAcceptDeptId$$", "ASM_B21_20");
                strRncData = strRncData.Replace("$$ChkAcceptDt$$", "ASM_B21_40");
            }
            #endregion

            StringBuilder sbSelectSql = new StringBuilder();

            // DISTINCT is needed because the inner join to ASM_R21 produces one row per linked
            // asset, so a header with three assets would otherwise appear three times. SYS_A1 is
            // joined three times under different aliases to name the acceptance user, the modifier
            // in ASM_B21_350 and the confirmer in ASM_B21_270.
            sbSelectSql.Append(" SELECT distinct ASM_B21.*,A.SYS_A2_20 AS ChkAcceptDeptName,B.SYS_A1_40 AS ChkAcceptUserName, ");
            sbSelectSql.Append(" C.BAS_A1_40  AS applyState,M.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 AS confirmPerson ");
            sbSelectSql.Append(" FROM ASM_B21 INNER JOIN ASM_R21 ON ASM_B21.ASM_B21_10 = ASM_R21.ASM_R21_20 ");
            sbSelectSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B21.ASM_B21_20 = A.SYS_A2_10 ");
            sbSelectSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B21.ASM_B21_30 = B.SYS_A1_10 ");
            sbSelectSql.Append(" LEFT JOIN SYS_A1 M ON ASM_B21.ASM_B21_350 = M.SYS_A1_10 ");
            sbSelectSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B21.ASM_B21_270 = CR.SYS_A1_10 ");
            // ASM_A1 is joined as S even though none of its columns are selected, so a condition
            // in queryText can refer to asset columns through that alias.
            sbSelectSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R21_10 = S.ASM_A1_10 ");
            // BAS_A1 is matched on BAS_A1_30 against the state code in ASM_B21_80 to supply the
            // display name returned as applyState.
            sbSelectSql.Append(" LEFT JOIN BAS_A1 C ON ASM_B21_80 = C.BAS_A1_30 ");

            #region 表达式查询
            sbSelectSql.Append(" WHERE ");


            List<MsWorkFlow> lstMsWorkFlow = new List<MsWorkFlow>();
            // When the workflow type value is "2", the data-right condition is not used.
            // GetAuditPrv returns the flows the user may see for msQuery.checkState,
            // GetAuditFlowId turns them into a comma list, and rows are limited to headers whose
            // ASM_B21_70 (the column read into workFlowId) is in that list. lstMsWorkFlow is kept
            // because the per-row lookup searches the same list.
            if (isOpenWF.Equals("2"))
            {
                string workFlowString = string.Empty;
                lstMsWorkFlow = workflow.GetAuditPrv(user, wfType, msQuery.checkState);
                workFlowString = workflow.GetAuditFlowId(lstMsWorkFlow).pstring;
                strRncData = strRncData + " AND ASM_B21_70 in (" + workFlowString + ") ";
                sbSelectSql.Append(strRncData);
            }
            else
            {

                // Outside the workflow case, the caller's condition and the menu data-right
                // condition must both hold.
                sbSelectSql.Append(strRncData).Append(" AND ").Append(strSysRight);
            }
            // Rows are ordered by ASM_B21_60, the column read into chkAcceptCode, in descending
            // order.
            sbSelectSql.Append(" order by ASM_B21_60 desc");

            #endregion
            #endregion

            List<MsChkAccept> lstChkAccept = new List<MsChkAccept>();
            MsChkAccept msChkAccept;
            // The using block disposes the reader even if mapping throws. Every column is
            // converted with ToString, so database NULLs (DBNull) become empty strings rather than
            // null in the returned objects.
            using (IDataReader dataReader = DataAccessor.ExecuteReader(sbSelectSql.ToString()))
            {
                while (dataReader.Read())
                {
                    string chkRecId = string.Empty;
                    msChkAccept = new MsChkAccept();
                    msChkAccept.chkAcceptId = dataReader["ASM_B21_10"].ToString();
                    msChkAccept.chkAcceptDeptId = dataReader["ASM_B21_20"].ToString();
                    msChkAccept.chkAcceptUserId = dataReader["ASM_B21_30"].ToString();
                    msChkAccept.chkAcceptTime = dataReader["ASM_B21_40"].ToString();
                    msChkAccept.chkAcceptMeno = dataReader["ASM_B21_50"].ToString();
                    msChkAccept.chkAcceptCode = dataReader["ASM_B21_60"].ToString();
                    msChkAccept.workFlowId = dataReader["ASM_B21_70"].ToString();
                    msChkAccept.chkAcceptStateName = dataReader["applyState"].ToString();
                    msChkAccept.chkAcceptState = dataReader["ASM_B21_80"].ToString();
                    msChkAccept.accountingPeriod = dataReader["ASM_B21_90"].ToString();
                    msChkAccept.inAccountState = dataReader["ASM_B21_100"].ToString();
                    msChkAccept.approvedByUser = dataReader["ASM_B21_110"].ToString();
                    msChkAccept.approvalDate = dataReader["ASM_B21_120"].ToString();
                    msChkAccept.useOfAssets = dataReader["ASM_B21_130"].ToString();
                    msChkAccept.saveAddressId = dataReader["ASM_B21_140"].ToString();
                    msChkAccept.manageDeptId = dataReader["ASM_B21_150"].ToString();
                    msChkAccept.handlingUserId = dataReader["ASM_B21_160"].ToString();
                    msChkAccept.handlingDeptId = dataReader["ASM_B21_170"].ToString();
                    msChkAccept.chkAcceptUserName = dataReader["ChkAcceptUserName"].ToString();
                    msChkAccept.chkAcceptDeptName = dataReader["ChkAcceptDeptName"].ToString();

                    // The numbered generic properties from string180 to categoryCode340 mirror
                    // ASM_B21 columns 180 to 340 one to one. int270 holds the confirmer id and
                    // int270Name the name resolved through the CR join.
                    msChkAccept.string180 = dataReader["ASM_B21_180"].ToString();
                    msChkAccept.string190 = dataReader["ASM_B21_190"].ToString();
                    msChkAccept.string200 = dataReader["ASM_B21_200"].ToString();
                    msChkAccept.string210 = dataReader["ASM_B21_210"].ToString();
                    msChkAccept.string220 = dataReader["ASM_B21_220"].ToString();
                    msChkAccept.int230 = dataReader["ASM_B21_230"].ToString();
                    msChkAccept.int240 = dataReader["ASM_B21_240"].ToString();
                    msChkAccept.int250 = dataReader["ASM_B21_250"].ToString();
                    msChkAccept.int260 = dataReader["ASM_B21_260"].ToString();
                    msChkAccept.int270 = dataReader["ASM_B21_270"].ToString();
                    msChkAccept.int270Name = dataReader["confirmPerson"].ToString();
                    msChkAccept.dictionary280 = dataReader["ASM_B21_280"].ToString();
                    msChkAccept.dictionary290 = dataReader["ASM_B21_290"].ToString();
                    msChkAccept.dictionary300 = dataReader["ASM_B21_300"].ToString();
                    msChkAccept.dictionary310 = dataReader["ASM_B21_310"].ToString();
                    msChkAccept.dictionary320 = dataReader["ASM_B21_320"].ToString();
                    msChkAccept.categoryCode330 = dataReader["ASM_B21_330"].ToString();
                    msChkAccept.categoryCode340 = dataReader["ASM_B21_340"].ToString();
                    msChkAccept.modifyUserId = dataReader["ASM_B21_350"].ToString();
                    msChkAccept.modifyUserName = dataReader["modifyPerson"].ToString();
                    msChkAccept.modifyDate = dataReader["ASM_B21_360"].ToString();

                    // Workflow details are filled only when the type value is "2". A workflow id
                    // that is empty or "0" leaves these fields unset. Otherwise ShowMsWorkFlowById
                    // is given lstMsWorkFlow, the list fetched for the WHERE clause, together with
                    // the row's id.
                    if (isOpenWF.Equals("2"))
                    {
                        MsWorkFlow workFlow = new MsWorkFlow();
                        string flowid = dataReader["ASM_B21_70"].ToString();
                        if (!string.IsNullOrEmpty(flowid) && flowid != "0")
                        {
                            workFlow = workflow.ShowMsWorkFlowById(lstMsWorkFlow, flowid);

                            List<MsFlowNode> lstMsFlowNode = workFlow.msFlowNodeList;

                            // Index 0 of the node list supplies the current status, active step
                            // name and step id. GetTacheFlag and GetTacheType receive the whole
                            // node list together with the flow status.
                            if (lstMsFlowNode != null && lstMsFlowNode.Count > 0)
                            {
                                //当前节点
                                msChkAccept.currWfmStatus = lstMsFlowNode[0].currWfmStatus;
                                //当前节点处理人
                                msChkAccept.activeTacheName = lstMsFlowNode[0].activeTacheName;
                                //当前节点Id
                                msChkAccept.tacheId = lstMsFlowNode[0].tacheId;
                                //是否当前用户可以审批
                                msChkAccept.tacheFlag = workflow.GetTacheFlag(lstMsFlowNode, workFlow.flowStatus);

                                //工作流单据只有一个类别（动态ID集合）
                                msChkAccept.categoryCode1 = workflow.GetCategoryCodeString(lstMsFlowNode);

                                msChkAccept.tacheType = workflow.GetTacheType(lstMsFlowNode, workFlow.flowStatus);
                            }
                        }
                    }

                    lstChkAccept.Add(msChkAccept);

                }
            }

            return lstChkAccept;
        }

        /// <summary>
        /// 根据条件查询退库验收信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRevert> GetChkAcceptRevertInfoList(MsQuery msQuery)
        {

            #region 变量声明
            // Same shape as GetChkAcceptInfoList, but over return headers in ASM_B10 with workflow
            // type code "041013". The placeholders map to the returning user (ASM_B10_20), the
            // department (ASM_B10_50) and the date (ASM_B10_30). The workflow filter and the
            // per-row lookup use ASM_B10_110.
            SysCommonInterface syscommon = new SysCommonInterface();
            SysRightInterface sysRight = new SysRightInterface();
            WorkFlowInterface workflow = new WorkFlowInterface();
            string wfType = "041013";
            string isOpenWF = workflow.WorkFlowTypeValue(wfType).pstring;
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            string strSysRight = sysRight.SysMenuDataRight(user, msQuery.menuId, "1");

            string strRncData = msQuery.queryText;

            #region 替换查询参数
            if (!string.IsNullOrEmpty(strRncData))
            {
                strRncData = strRncData.Replace("$$retUserId$$", "ASM_B10_20");
                strRncData = strRncData.Replace("$$deptId$$", "ASM_B10_50");
                strRncData = strRncData.Replace("$$retDt$$", "ASM_B10_30");
            }
            #endregion

            StringBuilder strSql = new StringBuilder();
            // DISTINCT collapses the one-row-per-asset fan-out from the inner join to ASM_R10.
            // ASM_A1 is joined as S without being selected, so queryText can filter on asset
            // columns.
            strSql.Append(" SELECT distinct ASM_B10.*,A.SYS_A2_20 AS retDeptName,B.SYS_A1_40 AS retUserName ");
            strSql.Append(" FROM ASM_B10 INNER JOIN ASM_R10 ON ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_50 = A.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B10.ASM_B10_20 = B.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R10_10 = S.ASM_A1_10 ");

            #region 表达式查询
            strSql.Append(" WHERE ");

            List<MsWorkFlow> lstMsWorkFlow = new List<MsWorkFlow>();
            // As in the acceptance list, the workflow branch replaces the data-right condition
            // with an ASM_B10_110 IN (...) list built from the user's auditable flows. The other
            // branch ANDs queryText with SysMenuDataRight, so queryText must be a non-empty
            // predicate in both branches.
            if (isOpenWF.Equals("2"))
            {
                string workFlowString = string.Empty;
                lstMsWorkFlow = workflow.GetAuditPrv(user, wfType, msQuery.checkState);
                workFlowString = workflow.GetAuditFlowId(lstMsWorkFlow).pstring;
                strRncData = strRncData + " AND ASM_B10_110 in (" + workFlowString + ") ";
                strSql.Append(strRncData);
            }
            else
            {
                strSql.Append(strRncData).Append(" AND ").Append(strSysRight);
            }
            // Rows are ordered by the header key ASM_B10_10 in descending order, whereas the
            // acceptance list sorts by code.
            strSql.Append(" order by ASM_B10_10 desc");


            #endregion
            #endregion

            List<MsRevert> lstRevert = new List<MsRevert>();
            MsRevert msr;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    string chkRecId = string.Empty;
                    msr = new MsRevert();
                    msr.retRecId = dataReader["ASM_B10_10"].ToString();
                    msr.retUserId = dataReader["ASM_B10_20"].ToString();
                    msr.retDt = dataReader["ASM_B10_30"].ToString();
                    msr.retMemo = dataReader["ASM_B10_40"].ToString();
                    msr.retDeptId = dataReader["ASM_B10_50"].ToString();
                    msr.retRecCode = dataReader["ASM_B10_60"].ToString();
                    // ASM_B10_110 serves both as currWfmId here and as the flow id looked up
                    // below.
                    msr.currWfmId = dataReader["ASM_B10_110"].ToString();
                    msr.retUserName = dataReader["retUserName"].ToString();
                    msr.retDeptName = dataReader["retDeptName"].ToString();
                    #region 工作流
                    // Per-row workflow fields come from the flow found in lstMsWorkFlow for the
                    // row's ASM_B10_110. The first node supplies the status, step name and step
                    // id. Rows whose flow id is empty or "0" keep these fields unset.
                    if (isOpenWF.Equals("2"))
                    {
                        MsWorkFlow workFlow = new MsWorkFlow();
                        string flowid = dataReader["ASM_B10_110"].ToString();
                        if (!string.IsNullOrEmpty(flowid) && flowid != "0")
                        {
                            workFlow = workflow.ShowMsWorkFlowById(lstMsWorkFlow, flowid);

                            List<MsFlowNode> lstMsFlowNode = workFlow.msFlowNodeList;


                            //当前节点
                            msr.currWfmStatus = lstMsFlowNode[0].currWfmStatus;
                            //当前节点处理人
                            msr.activeTacheName = lstMsFlowNode[0].activeTacheName;
                            //当前节点Id
                            msr.tacheId = lstMsFlowNode[0].tacheId;
                            //是否当前用户可以审批
                            msr.tacheFlag = workflow.GetTacheFlag(lstMsFlowNode, workFlow.flowStatus);

                            //工作流单据只有一个类别（动态ID集合）
                            msr.categoryCode1 = workflow.GetCategoryCodeString(lstMsFlowNode);

                            msr.tacheType = workflow.GetTacheType(lstMsFlowNode, workFlow.flowStatus);
                        }
                    }
                    #endregion
                    lstRevert.Add(msr);

                }
            }

            return lstRevert;
        }

        /// <summary>
        /// 获取验收归属信息
        /// </summary>
        /// <param name="ChkAcceptRecId"></param>
        public string GetChkAcceptAssetIds(string ChkAcceptRecId)
        {
            // Returns the ids of all assets linked to one acceptance header as a comma list, or ""
            // when the argument is empty or no link exists. For example, link rows with asset ids
            // 3 and 8 give "3,8", because the comma is added only once result is non-empty.
            string result = "";
            #region 判断输入参数
            if (string.IsNullOrEmpty(ChkAcceptRecId))
                return result;
            #endregion

            // EscapeSql doubles single quotes so the id can sit inside the quoted literal.
            string strSql = "SELECT ASM_R21_10 AS ASTID FROM ASM_R21 WHERE ASM_R21_20='" + EscapeSql(ChkAcceptRecId) + "'";
            string strTemp = "";
            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql))
            {
                while (dataReader.Read())
                {
                    strTemp = dataReader["ASTID"].ToString();
                    result += string.IsNullOrEmpty(result) ? strTemp : "," + strTemp;
                }

            }

            return result;
        }

        /// <summary>
        /// 获取资产验收信息
        /// </summary>
        /// <param name="mainAstId"></param>
        public List<MsChkAccept> GetAstChkAcceptInfo(string mainAstId)
        {
            // Finds every acceptance header that has a link row for this asset, through a subquery
            // on ASM_R21. Only the seven basic columns, from id to workflow id, are mapped; the
            // other properties keep their defaults.
            string strSql = "SELECT * FROM ASM_B21 WHERE 1=1 AND ASM_B21_10 IN (SELECT ASM_R21_20 FROM ASM_R21 WHERE ASM_R21_10='" + EscapeSql(mainAstId) + "')";

            List<MsChkAccept> lstChkAccept = new List<MsChkAccept>();
            MsChkAccept msChkAccept;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql))
            {
                while (dataReader.Read())
                {
                    msChkAccept = new MsChkAccept();
                    msChkAccept.chkAcceptId = dataReader["ASM_B21_10"].ToString();
                    msChkAccept.chkAcceptDeptId = dataReader["ASM_B21_20"].ToString();
                    msChkAccept.chkAcceptUserId = dataReader["ASM_B21_30"].ToString();
                    msChkAccept.chkAcceptTime = dataReader["ASM_B21_40"].ToString();
                    msChkAccept.chkAcceptMeno = dataReader["ASM_B21_50"].ToString();
                    msChkAccept.chkAcceptCode = dataReader["ASM_B21_60"].ToString();
                    msChkAccept.workFlowId = dataReader["ASM_B21_70"].ToString();

                    lstChkAccept.Add(msChkAccept);
                }
            }

            return lstChkAccept;
        }

        /// <summary>
        /// 根据条件查询退库单信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRevert> GetRevertInfoList(MsQuery msQuery)
        {
            #region 变量声明
            // Lists return headers without any workflow handling. queryText gets the same three
            // placeholder swaps as GetChkAcceptRevertInfoList and is always ANDed with the menu
            // data-right condition, so it must be a non-empty predicate.
            SysCommonInterface syscommon = new SysCommonInterface();
            SysRightInterface sysRight = new SysRightInterface();

            string strRevert = msQuery.queryText;

            #region 替换查询参数
            if (!string.IsNullOrEmpty(strRevert))
            {
                strRevert = strRevert.Replace("$$retUserId$$", "ASM_B10_20");
                strRevert = strRevert.Replace("$$deptId$$", "ASM_B10_50");
                strRevert = strRevert.Replace("$$retDt$$", "ASM_B10_30");
            }
            #endregion

            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string strSysRight = sysRight.SysMenuDataRight(user, msQuery.menuId, "1");
            StringBuilder strSql = new StringBuilder();
            // A second SYS_A2 join turns ASM_B10_130 into a department name (capDeptName), and
            // BAS_A1 turns the state in ASM_B10_70 into returnState. DISTINCT again removes the
            // per-asset duplicates from the ASM_R10 join.
            strSql.Append(" SELECT distinct ASM_B10.*,A.SYS_A2_20 AS retDeptName,B.SYS_A1_40 AS retUserName,C.SYS_A2_20 AS capDeptName, ");
            strSql.Append(" D.BAS_A1_40 AS returnState FROM ASM_B10 INNER JOIN ASM_R10 on ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_50 = A.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B10.ASM_B10_20 = B.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN SYS_A2 C ON ASM_B10.ASM_B10_130=C.SYS_A2_10");
            strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R10_10 = S.ASM_A1_10 ");
            strSql.Append(" LEFT JOIN BAS_A1 D ON ASM_B10_70 = D.BAS_A1_30 ");

            #region 表达式查询
            strSql.Append(" WHERE ").Append(strRevert).Append(" AND ").Append(strSysRight);
            // Sorted by ASM_B10_60, the column read into retRecCode, in descending order.
            strSql.Append(" order by asm_b10_60 desc");
            #endregion
            #endregion

            List<MsRevert> lstRevert = new List<MsRevert>();
            MsRevert msr;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dataReader.Read())
                {
                    msr = new MsRevert();
                    msr.retRecId = dataReader["ASM_B10_10"].ToString();
                    msr.retUserId = dataReader["ASM_B10_20"].ToString();
                    msr.retDt = dataReader["ASM_B10_30"].ToString();
                    msr.retMemo = dataReader["ASM_B10_40"].ToString();
                    msr.retDeptId = dataReader["ASM_B10_50"].ToString();
                    // Compared with the other return list, this mapping also carries ASM_B10_130
                    // into int130, the state code and its name, ASM_B10_110 into string110, and
                    // capDeptName into string80.
                    msr.int130 = dataReader["ASM_B10_130"].ToString();
                    msr.retRecCode = dataReader["ASM_B10_60"].ToString();
                    msr.retState = dataReader["ASM_B10_70"].ToString();
                    msr.retStateName = dataReader["returnState"].ToString();
                    msr.string110 = dataReader["ASM_B10_110"].ToString();
                    msr.retUserName = dataReader["retUserName"].ToString();
                    msr.retDeptName = dataReader["retDeptName"].ToString();
                    msr.string80 = dataReader["capDeptName"].ToString();

                    lstRevert.Add(msr);
                    msr = null;
                }
            }

            return lstRevert;
        }



        /// <summary>
        /// 修改入库单状态
        /// </summary>
        /// <param name="ChkAcceptchkAcceptId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateChkAcceptStatus(string ChkAcceptchkAcceptId, string status)
        {
            // Sets ASM_A1_120 to the given status on every asset linked through ASM_R21 to the
            // acceptance header; the header row itself is not updated. Success returns the header
            // id. "-1" means no asset row changed, which includes a header with no links.
            MsResult result = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" update ASM_A1 set ASM_A1_120 = '").Append(EscapeSql(status)).Append("'");
                strSql.Append(" where ASM_A1_10 in (select ASM_R21_10 from ASM_B21 inner join ASM_R21 ");
                strSql.Append(" ON ASM_B21.ASM_B21_10 = ASM_R21.ASM_R21_20 where ASM_B21_10 = '");
                strSql.Append(EscapeSql(ChkAcceptchkAcceptId)).Append("') ");

                int i = DataAccessor.ExecuteNonQuery(strSql.ToString());

                if (i > 0)
                {
                    result.resultNum = ChkAcceptchkAcceptId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }

            return result;
        }

        /// <summary>
        /// 修改验收更新工作流编号
        /// </summary>
        /// <param name="chkAcceptId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string chkAcceptId, string workFlowId)
        {
            // Writes the workflow id into ASM_B21_70 of one header. saveCheckAcceptInfo inserts
            // "-1" there, and GetChkAcceptInfoListForEdit skips "-1", "0" and empty ids, so a new
            // record shows workflow details only after this column holds a real flow id.
            MsResult result = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("UPDATE ASM_B21 SET ASM_B21_70 = '" + EscapeSql(workFlowId) + "' WHERE ASM_B21_10='" + EscapeSql(chkAcceptId) + "'");

                int i = DataAccessor.ExecuteNonQuery(strSql.ToString());

                if (i > 0)
                {
                    result.resultNum = chkAcceptId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }

            return result;
        }

        /// <summary>
        /// 根据工作流ID删除验收信息
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteChkAcceptByFlowId(string workFlowId)
        {
            // The three statements run in this order because each one finds its rows through
            // ASM_B21_70 and the ASM_R21 links. Assets are reset (ASM_A1_370 to '051000',
            // ASM_A1_380 cleared) while the links still exist, links are removed while the header
            // still exists, and the header goes last.
            MsResult result = new MsResult();
            try
            {
                List<string> lstBatchSql = new List<string>();
                #region 添加执行语句
                lstBatchSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R21_10 FROM ASM_R21 WHERE ASM_R21_20 =(SELECT ASM_B21_10 FROM ASM_B21 WHERE ASM_B21_70='" + EscapeSql(workFlowId) + "'))");
                lstBatchSql.Add(" DELETE ASM_R21 WHERE ASM_R21_20 IN (SELECT ASM_B21_10 FROM ASM_B21 WHERE ASM_B21_70 = '" + EscapeSql(workFlowId) + "')");
                lstBatchSql.Add(" DELETE ASM_B21 WHERE ASM_B21_70 = '" + EscapeSql(workFlowId) + "'");
                #endregion

                // Success depends only on whether the count DataAccessor returns for the batch is
                // positive, and resultNum is then "1" rather than an id.
                int i = DataAccessor.ExecuteNonQuery(lstBatchSql);

                if (i > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }

            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据验收ID删除验收信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            // Looks up the links of the given header ids with GetRelationInfoBychkAcceptIds, which
            // parses each id with long.Parse. A non-numeric id therefore throws and is reported as
            // "-990", while an empty id gets null back and leaves the batch empty.
            MsResult result = new MsResult();
            try
            {
                List<string> lstBatchSql = new List<string>();
                #region 添加执行语句
                DataTable dt1 = GetRelationInfoBychkAcceptIds(recordId);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    // Each link row queues three statements: reset that asset, delete that asset's
                    // link, and delete the header. A header with two linked assets therefore has
                    // its header delete queued twice.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        lstBatchSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL where ASM_A1_10=" + dt1.Rows[i]["assetsId"].ToString() + "");
                        lstBatchSql.Add(" DELETE FROM ASM_R21 WHERE ASM_R21_10=" + dt1.Rows[i]["assetsId"].ToString() + " and ASM_R21_20=" + dt1.Rows[i]["chkAcceptId"].ToString() + "");
                        lstBatchSql.Add(" DELETE ASM_B21 WHERE ASM_B21_10 = '" + dt1.Rows[i]["chkAcceptId"].ToString() + "'");
                    }
                }
                #endregion

                int i1 = DataAccessor.ExecuteNonQuery(lstBatchSql);

                if (i1 > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }

            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }

        #region 私有方法

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so a value can sit between quotes in a SQL literal; for
            // example O'Neil becomes O''Neil. Null passes through, and StringBuilder.Append or
            // string concatenation then add nothing, which leaves an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 资产编号串逐个读作数字；空串原样返回
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string ToIdList(string ids)
        {
            // Rebuilds a comma list of ids by parsing each part as a long and joining the parts
            // again; for example "12, 7" becomes "12,7". long.Parse accepts surrounding spaces,
            // but a non-numeric or empty part, as in "12,,7", throws FormatException. Null or
            // empty input is returned unchanged. The save and update paths place the result
            // unquoted inside IN (...) lists.
            return string.IsNullOrEmpty(ids) ? ids : string.Join(",", Array.ConvertAll(ids.Split(','), long.Parse));
        }

        /// <summary>
        /// 保存通用退库记录
        /// </summary>
        /// <param name="msRevert"></param>
        /// <returns></returns>
        private List<string> saveCommonRevert(MsRevert msRevert)
        {
            // Creates a return document in one batch: the ASM_B10 header, one ASM_R10 link per
            // asset, and one ASM_A1 status update whose values depend on isCheck. Returns a
            // two-item list: the new header id and a message when the batch count is positive,
            // otherwise "-1" and a failure message. Exceptions are not caught here.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            List<string> info = new List<string>();
            List<string> lstBatchSql = new List<string>();
            StringBuilder strSql = new StringBuilder();

            int maxId = 0;

            // GetSysFieldSQL supplies extra column names in [0] and their values in [1]. The first
            // closes the column list and the second closes the VALUES list, so the two must stay
            // aligned.
            string[] sysFieldArray = SessionExt.GetSysFieldSQL("ASM_B10");

            CommonCodeInterface commCode = new CommonCodeInterface();
            string strRetCode = string.Empty;
            // CreateCode with code type "052010", followed by ParseCode, produces the document
            // code stored in ASM_B10_60.
            XElement xelCode = commCode.CreateCode("052010");
            strRetCode = commCode.ParseCode(xelCode);

            // string100 is overwritten with the current accounting date from AssetBLL before the
            // insert, so any value the caller set is discarded.
            msRevert.string100 = new AssetBLL().GetCurrentAccountDate();

            #region 添加执行语句
            strSql.Append(" INSERT INTO ASM_B10 (ASM_B10_10,ASM_B10_20,ASM_B10_30,ASM_B10_40,ASM_B10_50,ASM_B10_60,");
            strSql.Append(" ASM_B10_70,ASM_B10_80,ASM_B10_90,ASM_B10_100,ASM_B10_110,ASM_B10_120,ASM_B10_130,");
            strSql.Append(" ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,ASM_B10_190,ASM_B10_200,ASM_B10_210,");
            strSql.Append(sysFieldArray[0]).Append(" )");
            strSql.Append(" VALUES (  ");
            // The id from DataUtils.GetMaxId is the header key and is written again as ASM_R10_20
            // in every link row, which ties those links to this header.
            maxId = DataUtils.GetMaxId("ASM_B10", "ASM_B10_10");
            strSql.Append("'").Append(maxId).Append("',");
            strSql.Append("'").Append(msRevert.retUserId).Append("',");
            strSql.Append("'").Append(msRevert.retDt.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.retMemo.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msRevert.retDeptId).Append("',");
            strSql.Append("'").Append(strRetCode).Append("',");
            //105001 通过  105002 未通过
            if (msRevert.isCheck.Equals("0"))//清查退库
            {
                // The value written here lands in ASM_B10_70, which GetRevertInfoList reads back
                // as retState and resolves to retStateName through BAS_A1.
                strSql.Append("'").Append("105001").Append("',");
            }
            else if (msRevert.isCheck.Equals("2"))//验收退库
            {
                strSql.Append("'").Append("105002").Append("',");
            }
            // From here on, each string property is quote-doubled with Replace, which throws
            // NullReferenceException on null. string80 through category190 must therefore be set,
            // at least to empty strings.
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
            // The current user id and the current time fill ASM_B10_200 and ASM_B10_210, just
            // before the system columns.
            strSql.Append("'").Append(user.UserId).Append("',");
            strSql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
            strSql.Append(sysFieldArray[1]).Append(")");
            lstBatchSql.Add(strSql.ToString());
            // The builder is emptied so it can be reused for each link statement.
            strSql.Remove(0, strSql.ToString().Length);


            string Aid = "";
            string deptId = string.Empty;
            string userId = string.Empty;
            string assetId = msRevert.assetIds;
            // GetAssetDeptUserById fetches the assets' current ASM_A1_100 and ASM_A1_110 in one
            // call. Each link row copies them into ASM_R10_30 and ASM_R10_40, which GetAstRevInfo
            // later reads back as the department and user the asset had before the return.
            DataSet ds = new AssetBLL().GetAssetDeptUserById(assetId);

            if (!string.IsNullOrEmpty(assetId))
            {
                string[] ids = assetId.Split(',');
                int lengtn = ids.Length;
                for (int i = 0; i < lengtn; i++)
                {
                    Aid = ids[i];
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataRow[] dr = ds.Tables[0].Select(" ASM_A1_10=" + Aid);
                        if (dr.Length > 0)
                        {
                            deptId = dr[0]["ASM_A1_100"].ToString();
                            userId = dr[0]["ASM_A1_110"].ToString();
                        }
                    }
                    Aid = ids[i];
                    strSql.Append("INSERT INTO ASM_R10 (ASM_R10_10,ASM_R10_20,ASM_R10_30,ASM_R10_40) VALUES (");
                    strSql.Append("'").Append(Aid).Append("',");
                    strSql.Append("'").Append(maxId.ToString()).Append("',");
                    strSql.Append("'").Append(deptId).Append("',");
                    strSql.Append("'").Append(userId).Append("')");
                    lstBatchSql.Add(strSql.ToString());
                    strSql.Remove(0, strSql.ToString().Length);


                }
            }

            //退库时修改资产状态
            string sqlsta = string.Empty;
            // For isCheck "2", ASM_A1_120 becomes '001001', the department, user and
            // ASM_A1_380/390 fields are cleared, and ASM_A1_370 is set to '051000'. For "0", the
            // holders are kept and ASM_A1_370/380 become '051001' and '105001'.
            if (msRevert.isCheck.Equals("2"))
            {
                sqlsta = "UPDATE ASM_A1 SET ASM_A1_120='001001',ASM_A1_100=NULL,ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' WHERE ASM_A1_10 IN (" + assetId + ")";
            }
            else if (msRevert.isCheck.Equals("0"))
            {
                sqlsta = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='105001' WHERE ASM_A1_10 IN (" + msRevert.assetIds + ")";
            }
            lstBatchSql.Add(sqlsta);
            #endregion

            // All statements go to DataAccessor as one list with the header first, so the links
            // and the asset update come after the header they reference.
            int i1 = DataAccessor.ExecuteNonQuery(lstBatchSql);

            if (i1 > 0)
            {
                info.Add(maxId.ToString());
                info.Add("退库成功!");
            }
            else
            {
                info.Add("-1");
                info.Add("操作失败:服务器忙,请稍后再试!");
            }

            return info;
        }

        /// <summary>
        /// 保存验收信息
        /// </summary>
        /// <param name="msChkAcceptInfo"></param>
        /// <returns></returns>
        private MsResult saveCheckAcceptInfo(MsChkAccept msChkAcceptInfo)
        {
            // Inserts a new acceptance header and one ASM_R21 link per asset in msChkRel.assetIds.
            // Depending on the workflow type value and isCheck, it also adds one ASM_A1 update for
            // the linked assets, all in a single batch. On success resultNum carries the new
            // header id. Any exception, such as FormatException from ToIdList or
            // NullReferenceException from a null string property, ends in "-990" with its message.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            MsResult result = new MsResult();
            try
            {
                List<string> lstSql = new List<string>();

                StringBuilder sb = new StringBuilder();
                StringBuilder sbSql = new StringBuilder();

                // GetSysFieldSQL("ASM_B21") returns the extra column names in [0] and their values
                // in [1]. They close the column list and the VALUES list respectively and must
                // line up.
                string[] sysFieldArray = SessionExt.GetSysFieldSQL("ASM_B21");

                CommonCodeInterface commCode = new CommonCodeInterface();
                string strRetCode = string.Empty;
                // The acceptance code stored in ASM_B21_60 comes from CreateCode with code type
                // "052019", followed by ParseCode.
                XElement xelCode = commCode.CreateCode("052019");
                strRetCode = commCode.ParseCode(xelCode);

                // accountingPeriod is replaced by the current accounting date before the insert is
                // built, so the caller's value is discarded.
                msChkAcceptInfo.accountingPeriod = new AssetBLL().GetCurrentAccountDate();

                #region 保存
                // The column list places ASM_B21_80, 270, 280, 350 and 360 right after ASM_B21_70,
                // out of numeric order, because the isCheck branch below writes exactly those five
                // values together. Columns 270 and 280 are then left out of the later run from 90
                // to 340.
                sb.Append(" INSERT INTO ASM_B21 (ASM_B21_10,ASM_B21_20,ASM_B21_30,ASM_B21_40,ASM_B21_50,ASM_B21_60,ASM_B21_70,");
                sb.Append(" ASM_B21_80,ASM_B21_270, ASM_B21_280,ASM_B21_350, ASM_B21_360,");
                sb.Append(" ASM_B21_90,ASM_B21_100,ASM_B21_110,ASM_B21_120,ASM_B21_130,");
                sb.Append(" ASM_B21_140,ASM_B21_150,ASM_B21_160,ASM_B21_170,ASM_B21_180,ASM_B21_190,ASM_B21_200,");
                sb.Append(" ASM_B21_210,ASM_B21_220,ASM_B21_230, ASM_B21_240, ASM_B21_250, ASM_B21_260,");
                sb.Append(" ASM_B21_290, ASM_B21_300,ASM_B21_310, ASM_B21_320, ASM_B21_330, ASM_B21_340, ");
                sb.Append(sysFieldArray[0]).Append(" )");
                sb.Append(" VALUES (  ");

                // GetMaxId supplies the new header key, which is written to ASM_B21_10, to
                // ASM_R21_20 of each link, and returned in resultNum. sysDate is captured once for
                // the confirmation date under isCheck "2"; the other branches read the clock again
                // for the modify date.
                int ChkAcceptId = DataUtils.GetMaxId("ASM_B21", "ASM_B21_10");
                string sysDate = DateLib.GetSysCurDateTime(FormatType.second);

                sb.Append("'").Append(ChkAcceptId.ToString()).Append("',");                                     // 记录编号
                sb.Append("'").Append(EscapeSql(msChkAcceptInfo.chkAcceptDeptId)).Append("',");                            // 验收部门
                sb.Append("'").Append(EscapeSql(msChkAcceptInfo.chkAcceptUserId)).Append("',");                            // 验收人
                sb.Append("'").Append(msChkAcceptInfo.chkAcceptTime.Replace("'", "''")).Append("',");           // 验收日期
                sb.Append("'").Append(msChkAcceptInfo.chkAcceptMeno.Replace("'", "''")).Append("',");           // 备注
                sb.Append("'").Append(strRetCode).Append("',");                                                 // 验收单编号

                // The workflow id is stored as "-1". GetChkAcceptInfoListForEdit treats "-1" as no
                // flow, so a new header shows no workflow details until UpdateAuditStatus writes a
                // real id.
                sb.Append("'").Append("-1").Append("',");                                                       // 工作流编号
                // The three isCheck values map to state 121001 (pending review), 121003 (under
                // review) or 121002 (confirmed). For "0" and "1", the confirmer columns 270/280
                // stay null and the current user and time go into the modifier columns 350/360.
                // For "2", the current user and sysDate fill 270/280 and 350/360 stay null.
                if (msChkAcceptInfo.isCheck.Equals("0"))
                {
                    sb.Append("'").Append("121001").Append("',");//单据状态-待审核                              // 验收状态
                    sb.Append("null,");     // 审核人
                    sb.Append("null,");     // 审核日期
                    sb.Append("'").Append(user.UserId).Append("',");     // 修改人
                    sb.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");     // 修改日期
                }
                else if (msChkAcceptInfo.isCheck.Equals("1"))
                {
                    sb.Append("'").Append("121003").Append("',");//单据状态-审核中
                    sb.Append("null,");     // 审核人
                    sb.Append("null,");     // 审核日期
                    sb.Append("'").Append(user.UserId).Append("',");     // 修改人
                    sb.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");     // 修改日期
                }
                else if (msChkAcceptInfo.isCheck.Equals("2"))
                {
                    sb.Append("'").Append("121002").Append("',");//单据状态-已确认
                    sb.Append("'").Append(user.UserId).Append("',");     // 确认人
                    sb.Append("'").Append(sysDate).Append("',");         // 确认日期
                    sb.Append("null,");     // 修改人
                    sb.Append("null,");     // 修改日期
                }

                // From ASM_B21_90 on, values follow the column list in order. Each Replace needs a
                // non-null property, while the EscapeSql fields above turn null into an empty
                // literal.
                sb.Append("'").Append(msChkAcceptInfo.accountingPeriod.Replace("'", "''")).Append("',");        // 会计期间
                sb.Append("'").Append(msChkAcceptInfo.inAccountState.Replace("'", "''")).Append("',");          // 入账状态
                sb.Append("'").Append(msChkAcceptInfo.approvedByUser.Replace("'", "''")).Append("',");          // 批示人
                sb.Append("'").Append(msChkAcceptInfo.approvalDate.Replace("'", "''")).Append("',");            // 批示日期
                sb.Append("'").Append(msChkAcceptInfo.useOfAssets.Replace("'", "''")).Append("',");             // 资产用途
                sb.Append("'").Append(msChkAcceptInfo.saveAddressId.Replace("'", "''")).Append("',");           // 保存地点
                sb.Append("'").Append(msChkAcceptInfo.manageDeptId.Replace("'", "''")).Append("',");            // 管理单位
                sb.Append("'").Append(msChkAcceptInfo.handlingUserId.Replace("'", "''")).Append("',");          // 经办人
                sb.Append("'").Append(msChkAcceptInfo.handlingDeptId.Replace("'", "''")).Append("',");          // 经办部门
                sb.Append("'").Append(msChkAcceptInfo.string180.Replace("'", "''")).Append("',");               // 源资产编号
                sb.Append("'").Append(msChkAcceptInfo.string190.Replace("'", "''")).Append("',");               // 字符串字段
                sb.Append("'").Append(msChkAcceptInfo.string200.Replace("'", "''")).Append("',");               // 备用字段
                sb.Append("'").Append(msChkAcceptInfo.string210.Replace("'", "''")).Append("',");               // 备用字段
                sb.Append("'").Append(msChkAcceptInfo.string220.Replace("'", "''")).Append("',");               // 备用字段
                sb.Append("'").Append(msChkAcceptInfo.int230.Replace("'", "''")).Append("',");                  // 验收数量
                sb.Append("'").Append(msChkAcceptInfo.int240.Replace("'", "''")).Append("',");                  // 验收账面原值
                sb.Append("'").Append(msChkAcceptInfo.int250.Replace("'", "''")).Append("',");                  // 验收预计使用年限
                sb.Append("'").Append(msChkAcceptInfo.int260.Replace("'", "''")).Append("',");                  // 验收预计净残值
                sb.Append("'").Append(msChkAcceptInfo.dictionary290.Replace("'", "''")).Append("',");           // 字典项字段
                sb.Append("'").Append(msChkAcceptInfo.dictionary300.Replace("'", "''")).Append("',");           // 字典项字段
                sb.Append("'").Append(msChkAcceptInfo.dictionary310.Replace("'", "''")).Append("',");           // 字典项字段
                sb.Append("'").Append(msChkAcceptInfo.dictionary320.Replace("'", "''")).Append("',");           // 字典项字段
                sb.Append("'").Append(msChkAcceptInfo.categoryCode330.Replace("'", "''")).Append("',");         // 类别编码字段
                sb.Append("'").Append(msChkAcceptInfo.categoryCode340.Replace("'", "''")).Append("',");         // 类别编码字段
                sb.Append(sysFieldArray[1]).Append(")");
                lstSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);
                #endregion

                // ToIdList normalises the asset list, so "12, 7" becomes "12,7" and a non-numeric
                // entry throws. Without msChkRel the list is "". The same normalised list is
                // reused unquoted in the IN (...) clauses below.
                MsChkAcceptRel relation = msChkAcceptInfo.msChkRel;
                string assetIds = relation != null ? ToIdList(relation.assetIds) : "";//取到关联的资产编号
                // GetAssetDeptUserById returns each asset's current ASM_A1_100 and ASM_A1_110, and
                // each link row copies them into ASM_R21_30 and ASM_R21_40.
                DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);

                string[] assetIdArray = assetIds.Split(',');//把资产编号串分成一条条的节点
                string assetId = "";
                string useDeptId = string.Empty;
                string useUserId = string.Empty;
                //遍历资产编号，同时填充到资产信息表和资产归属表中
                for (int i = 0; i < assetIdArray.Length; i++)
                {
                    assetId = assetIdArray[i];
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataRow[] dr = ds.Tables[0].Select(" ASM_A1_10=" + assetId);
                        if (dr.Length > 0)
                        {
                            useDeptId = dr[0]["ASM_A1_100"].ToString();
                            useUserId = dr[0]["ASM_A1_110"].ToString();
                        }
                    }

                    #region 保存验收关联table
                    sb.Append("INSERT INTO ASM_R21 (ASM_R21_10,ASM_R21_20,ASM_R21_30,ASM_R21_40) VALUES (");
                    sb.Append("'").Append(assetId).Append("',");
                    sb.Append("'").Append(ChkAcceptId.ToString()).Append("',");
                    sb.Append("'").Append(useDeptId).Append("',");
                    sb.Append("'").Append(useUserId).Append("')");
                    lstSql.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                    #endregion
                }

                // The workflow type value for "041015" is read again to decide what happens to the
                // linked assets. When it is not "2": isCheck "2" writes the acceptance values onto
                // the assets and sets ASM_A1_370 to '051000' with ASM_A1_380 cleared, isCheck "0"
                // sets '051001' and '121001', and isCheck "1" leaves the assets alone. When it is
                // "2", the assets get '051001' and '121003' whatever isCheck is.
                WorkFlowInterface workflow = new WorkFlowInterface();
                string wfType = "041015";
                string isOpenWF = workflow.WorkFlowTypeValue(wfType).pstring;

                if (isOpenWF != "2")
                {
                    //如果是已确认标志的话，则更新资产状态
                    if (msChkAcceptInfo.isCheck.Equals("2"))
                    {
                        if (!string.IsNullOrEmpty(assetIds))
                        {
                            // An empty acceptance department or user is turned into "0", and the
                            // checks below skip "0", so the asset keeps its current ASM_A1_100 or
                            // ASM_A1_110. For example, chkAcceptDeptId "" leaves the department
                            // unchanged, while chkAcceptUserId "15" sets ASM_A1_110 to '15'.
                            string acceptUseDeptid = !string.IsNullOrEmpty(msChkAcceptInfo.chkAcceptDeptId) ? msChkAcceptInfo.chkAcceptDeptId : "0";
                            string acceptUserid = !string.IsNullOrEmpty(msChkAcceptInfo.chkAcceptUserId) ? msChkAcceptInfo.chkAcceptUserId : "0";

                            #region 增加资产状态 以及 使用科室和使用人
                            // Every optional assignment ends with a comma because the fixed
                            // ASM_A1_370/ASM_A1_380 assignment is always appended last, which
                            // keeps the SET list well formed whichever options are present.
                            // ASM_A1_120 is set to '001002' unconditionally.
                            sb.Append("UPDATE ASM_A1 SET ASM_A1_120='001002',");
                            //如果不为0，则认为是有值的
                            if (!string.IsNullOrEmpty(acceptUseDeptid) && !acceptUseDeptid.Equals("0"))
                            {
                                sb.Append(" ASM_A1_100='" + EscapeSql(acceptUseDeptid) + "',");
                            }
                            //如果不为0，则认为是有值的
                            if (!string.IsNullOrEmpty(acceptUserid) && !acceptUserid.Equals("0"))
                            {
                                sb.Append(" ASM_A1_110='" + EscapeSql(acceptUserid) + "',");
                            }
                            //如果不为0，则认为是有值的
                            if (!string.IsNullOrEmpty(msChkAcceptInfo.useOfAssets) && !msChkAcceptInfo.useOfAssets.Equals("0"))
                            {
                                sb.Append(" ASM_A1_510='" + msChkAcceptInfo.useOfAssets.Replace("'", "''") + "',");
                            }
                            if (!string.IsNullOrEmpty(msChkAcceptInfo.saveAddressId) && !msChkAcceptInfo.saveAddressId.Equals("0"))
                            {
                                sb.Append(" ASM_A1_260='" + EscapeSql(msChkAcceptInfo.saveAddressId) + "' ,");
                            }
                            // string180 is copied whenever it is non-empty, even when it is "0",
                            // unlike the other optional fields here.
                            if (!string.IsNullOrEmpty(msChkAcceptInfo.string180))
                            {
                                sb.Append(" ASM_A1_580='" + msChkAcceptInfo.string180.Replace("'", "''") + "' ,");
                            }
                            if (!string.IsNullOrEmpty(msChkAcceptInfo.manageDeptId) && !msChkAcceptInfo.manageDeptId.Equals("0"))
                            {
                                sb.Append(" ASM_A1_160='" + EscapeSql(msChkAcceptInfo.manageDeptId) + "', ");
                            }
                            sb.Append(" ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (" + assetIds + ")");
                            lstSql.Add(sb.ToString());
                            sb.Clear();
                            #endregion
                        }
                    }
                    else if (msChkAcceptInfo.isCheck.Equals("0"))
                    {
                        //更新状态
                        //资产编号在in内，表示只锁定当前资产；运营的逻辑
                        sb.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='121001' WHERE ASM_A1_10 IN (" + assetIds + ")");
                        lstSql.Add(sb.ToString());
                        sb.Clear();
                    }
                }
                else if (isOpenWF == "2")
                {
                    //更新状态，只有保存时才进行操作            
                    sb.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='121003' WHERE ASM_A1_10 IN (" + assetIds + ")");
                    lstSql.Add(sb.ToString());
                    sb.Clear();

                }
                // The whole batch, header first and links next, goes to DataAccessor together.
                // resultNum holds the new id only when the returned count is positive.
                int i1 = DataAccessor.ExecuteNonQuery(lstSql);

                if (i1 > 0)
                {
                    result.resultNum = ChkAcceptId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }



        /// <summary>
        /// 获取资产退库信息
        /// </summary>
        /// <param name="mainAstId"></param>
        public List<MsRevert> GetAstRevInfo(string mainAstId)
        {
            // Lists every return header linked to the given asset. The extra ASM_R10_10 condition
            // outside the subquery keeps only this asset's link row in the join. receBeforDeptName
            // and receBeforeUserName therefore come from the ASM_R10_30/ASM_R10_40 stored for this
            // asset, not for other assets on the same document. receDeptName is resolved from
            // ASM_B10_130.
            string strSql = "SELECT distinct ASM_B10.*,A.SYS_A2_20 AS receDeptName,B.SYS_A2_20 AS receBeforDeptName,C.SYS_A1_40 AS receBeforeUserName FROM ASM_B10 INNER JOIN ASM_R10 ON ASM_B10.ASM_B10_10=ASM_R10.ASM_R10_20 LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_130=A.SYS_A2_10 LEFT JOIN SYS_A2 B ON ASM_R10.ASM_R10_30=B.SYS_A2_10 LEFT JOIN SYS_A1 C ON ASM_R10.ASM_R10_40=C.SYS_A1_10 WHERE 1=1 AND ASM_B10_10 IN (SELECT ASM_R10_20 FROM ASM_R10 WHERE ASM_R10_10='" + EscapeSql(mainAstId) + "') and ASM_R10_10='" + EscapeSql(mainAstId) + "'";


            List<MsRevert> lstRevert = new List<MsRevert>();
            MsRevert msr;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql))
            {
                while (dataReader.Read())
                {
                    msr = new MsRevert();
                    msr.retRecId = dataReader["ASM_B10_10"].ToString();
                    msr.retUserId = dataReader["ASM_B10_20"].ToString();
                    msr.retDt = dataReader["ASM_B10_30"].ToString();
                    msr.retMemo = dataReader["ASM_B10_40"].ToString();
                    msr.retDeptId = dataReader["ASM_B10_50"].ToString();
                    msr.retRecCode = dataReader["ASM_B10_60"].ToString();
                    msr.int130 = dataReader["ASM_B10_130"].ToString();
                    // Names travel in the generic string properties: string80 holds the
                    // ASM_B10_130 department name, string90 the earlier user name and string100
                    // the earlier department name. int140 and int150 carry the raw columns.
                    msr.string80 = dataReader["receDeptName"].ToString();

                    msr.int140 = dataReader["ASM_B10_140"].ToString();
                    msr.string90 = dataReader["receBeforeUserName"].ToString();
                    msr.int150 = dataReader["ASM_B10_150"].ToString();
                    msr.string100 = dataReader["receBeforDeptName"].ToString();

                    lstRevert.Add(msr);
                }
            }

            return lstRevert;
        }
        /// <summary>
        /// 根据验收记录ID获取资产关系列表
        /// </summary>
        /// <param name="ChkAcceptId"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoBychkAcceptIds(string ChkAcceptId)
        {

            // Returns null for a null or empty argument. Otherwise each comma part is parsed with
            // long.Parse, where a non-numeric part throws FormatException, and the ids go into an
            // IN list; for example "4, 9" gives IN (4,9). Because of the LEFT JOIN, a header with
            // no links still returns one row with a null assetsId. The aliases are the column
            // names ConfirmChkAccept and DeleteById read.
            DataTable dt = null;
            if (!string.IsNullOrEmpty(ChkAcceptId))
            {
                string strSql = " SELECT ASM_R21_10 AS assetsId,ASM_R21_20 AS chkAcceptId,  ASM_B21_20 as acceptUseDeptId ,ASM_B21_30 as acceptUserId,ASM_B21_130,ASM_B21_140,ASM_B21_150,ASM_B21_180  from ASM_B21 LEFT JOIN ASM_R21 ON ASM_R21_20=ASM_B21_10  where ASM_B21_10 IN (" + string.Join(",", Array.ConvertAll(ChkAcceptId.Split(','), long.Parse)) + ")";
                // Only the first table of the returned DataSet is used.
                dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }
            return dt;
        }

        /// <summary>
        /// 根据条件查询所有验收信息
        /// </summary>
        /// <param name="ChkAcceptId"></param>
        /// <returns></returns>
        public List<MsChkAccept> GetChkAcceptInfoListForEdit(string ChkAcceptId)
        {
            // Loads full acceptance headers for a comma list of ids, with no queryText or
            // data-right filtering. Joins resolve department, user, storage address, management
            // department, state, modifier and confirmer names. Ids are parsed with long.Parse, so
            // a null or non-numeric argument throws, and nothing in this method catches it.
            List<MsChkAccept> lstChkAccept = new List<MsChkAccept>();
            #region sql
            string sbSelectSql = @"  select ASM_B21_10, ASM_B21_20, ASM_B21_30,C.SYS_A2_20 AS acceptDeptName,   A.SYS_A1_40 AS acceptUserName, ASM_B21_40, ASM_B21_50, ASM_B21_60,    ASM_B21_70, ASM_B21_80, ASM_B21_90, ASM_B21_100, ASM_B21_110,   ASM_B21_110 AS pizhunren, ASM_B21_120 AS pizhunDate,ASM_B21_130 AS zcyongtu,  ASM_B21_140 AS saveAddressId,D.DIC_A5_40 AS saveAddress, ASM_B21_150 AS manageDeptId,   M.SYS_A2_20 AS manageDeptName,B1.BAS_A1_40  AS chkAcceptStateName , ASM_B21_160, ASM_B21_170, ASM_B21_180, ASM_B21_190, ASM_B21_200,  ASM_B21_210, ASM_B21_220, ASM_B21_230, ASM_B21_240, ASM_B21_250, ASM_B21_260, ASM_B21_270, ASM_B21_280, ASM_B21_290, ASM_B21_300, ASM_B21_310, ASM_B21_320,  ASM_B21_330, ASM_B21_340, ASM_B21_350, ASM_B21_360,  MD.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 AS confirmPerson   from ASM_B21 B left join SYS_A1 A ON A.SYS_A1_10=B.ASM_B21_30   LEFT JOIN SYS_A2 C ON C.SYS_A2_10=B.ASM_B21_20   LEFT JOIN DIC_A5 D ON D.DIC_A5_10=B.ASM_B21_140  LEFT JOIN SYS_A2 M ON M.SYS_A2_10=B.ASM_B21_150  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B21_80  left join SYS_A1 MD ON MD.SYS_A1_10=B.ASM_B21_350  left join SYS_A1 CR ON CR.SYS_A1_10=B.ASM_B21_270   WHERE ASM_B21_10 in (" + string.Join(",", Array.ConvertAll(ChkAcceptId.Split(','), long.Parse)) + ")";
            #endregion

            using (IDataReader dataReader = DataAccessor.ExecuteReader(sbSelectSql.ToString()))
            {
                while (dataReader.Read())
                {
                    MsChkAccept msChkAccept = new MsChkAccept();
                    msChkAccept.chkAcceptId = dataReader["ASM_B21_10"].ToString();
                    msChkAccept.chkAcceptDeptId = dataReader["ASM_B21_20"].ToString();
                    msChkAccept.chkAcceptDeptName = dataReader["acceptDeptName"].ToString();
                    msChkAccept.chkAcceptUserId = dataReader["ASM_B21_30"].ToString();
                    msChkAccept.chkAcceptUserName = dataReader["acceptUserName"].ToString();
                    msChkAccept.chkAcceptTime = dataReader["ASM_B21_40"].ToString();
                    msChkAccept.chkAcceptMeno = dataReader["ASM_B21_50"].ToString();
                    msChkAccept.chkAcceptCode = dataReader["ASM_B21_60"].ToString();
                    msChkAccept.workFlowId = dataReader["ASM_B21_70"].ToString();
                    msChkAccept.chkAcceptState = dataReader["ASM_B21_80"].ToString();
                    msChkAccept.approvedByUser = dataReader["ASM_B21_110"].ToString();
                    // approvalDate and useOfAssets are read through the aliases pizhunDate and
                    // zcyongtu given in the SELECT, so renaming an alias breaks this mapping.
                    msChkAccept.approvalDate = dataReader["pizhunDate"].ToString();
                    msChkAccept.useOfAssets = dataReader["zcyongtu"].ToString();
                    msChkAccept.saveAddressId = dataReader["saveAddressId"].ToString();
                    msChkAccept.saveAddressName = dataReader["saveAddress"].ToString();
                    msChkAccept.manageDeptId = dataReader["manageDeptId"].ToString();
                    msChkAccept.manageDeptName = dataReader["manageDeptName"].ToString();
                    msChkAccept.chkAcceptStateName = dataReader["chkAcceptStateName"].ToString();
                    msChkAccept.handlingUserId = dataReader["ASM_B21_160"].ToString();
                    msChkAccept.handlingDeptId = dataReader["ASM_B21_170"].ToString();
                    msChkAccept.string180 = dataReader["ASM_B21_180"].ToString();
                    msChkAccept.string190 = dataReader["ASM_B21_190"].ToString();
                    msChkAccept.string200 = dataReader["ASM_B21_200"].ToString();
                    msChkAccept.string210 = dataReader["ASM_B21_210"].ToString();
                    msChkAccept.string220 = dataReader["ASM_B21_220"].ToString();
                    msChkAccept.int230 = dataReader["ASM_B21_230"].ToString();
                    msChkAccept.int240 = dataReader["ASM_B21_240"].ToString();
                    msChkAccept.int250 = dataReader["ASM_B21_250"].ToString();
                    msChkAccept.int260 = dataReader["ASM_B21_260"].ToString();
                    msChkAccept.int270 = dataReader["ASM_B21_270"].ToString();
                    msChkAccept.int270Name = dataReader["confirmPerson"].ToString();
                    msChkAccept.dictionary280 = dataReader["ASM_B21_280"].ToString();
                    msChkAccept.dictionary290 = dataReader["ASM_B21_290"].ToString();
                    msChkAccept.dictionary300 = dataReader["ASM_B21_300"].ToString();
                    msChkAccept.dictionary310 = dataReader["ASM_B21_310"].ToString();
                    msChkAccept.dictionary320 = dataReader["ASM_B21_320"].ToString();
                    msChkAccept.categoryCode330 = dataReader["ASM_B21_330"].ToString();
                    msChkAccept.categoryCode340 = dataReader["ASM_B21_340"].ToString();
                    msChkAccept.modifyUserId = dataReader["ASM_B21_350"].ToString();
                    msChkAccept.modifyUserName = dataReader["modifyPerson"].ToString();
                    msChkAccept.modifyDate = dataReader["ASM_B21_360"].ToString();

                    // The user, the flow list and the workflow type value are fetched inside the
                    // loop, once for each row. GetAuditPrv receives an empty check state here,
                    // whereas the list query passes msQuery.checkState.
                    LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                    string wfType = "041015";
                    WorkFlowInterface workflow = new WorkFlowInterface();
                    List<MsWorkFlow> lstMsWorkFlow = workflow.GetAuditPrv(user, wfType, "");
                    string isOpenWF = workflow.WorkFlowTypeValue(wfType).pstring;
                    if (isOpenWF.Equals("2"))
                    {

                        MsWorkFlow workFlow = new MsWorkFlow();
                        string flowid = dataReader["ASM_B21_70"].ToString();
                        // A flow id of "-1" is skipped here along with empty and "0". That is the
                        // placeholder saveCheckAcceptInfo inserts, so freshly saved records get no
                        // workflow details.
                        if (!string.IsNullOrEmpty(flowid) && flowid != "0" && flowid!="-1")
                        {
                            workFlow = workflow.ShowMsWorkFlowById(lstMsWorkFlow, flowid);

                            List<MsFlowNode> lstMsFlowNode = workFlow.msFlowNodeList;

                            if (lstMsFlowNode != null && lstMsFlowNode.Count > 0)
                            {
                                //当前节点
                                msChkAccept.currWfmStatus = lstMsFlowNode[0].currWfmStatus;
                                //当前节点处理人
                                msChkAccept.activeTacheName = lstMsFlowNode[0].activeTacheName;
                                //当前节点Id
                                msChkAccept.tacheId = lstMsFlowNode[0].tacheId;
                                //是否当前用户可以审批
                                msChkAccept.tacheFlag = workflow.GetTacheFlag(lstMsFlowNode, workFlow.flowStatus);

                                //工作流单据只有一个类别（动态ID集合）
                                msChkAccept.categoryCode1 = workflow.GetCategoryCodeString(lstMsFlowNode);

                                msChkAccept.tacheType = workflow.GetTacheType(lstMsFlowNode, workFlow.flowStatus);
                            }
                        }
                    }
                    lstChkAccept.Add(msChkAccept);
                }
            }

            return lstChkAccept;
        }
        /// <summary>
        /// 修改验收信息
        /// </summary>
        /// <param name="msChkAcceptInfo"></param>
        /// <returns></returns>
        public MsResult UpdateChkAcceptInfo(MsChkAccept msChkAcceptInfo)
        {
            // Builds an UPDATE of the ASM_B21 header whose shape depends on isCheck, plus an
            // UPDATE of the linked assets when isCheck is "2", and runs them as one batch. The
            // WHERE clause applies long.Parse to chkAcceptId, so a non-numeric id throws and the
            // method returns "-990". An isCheck other than "0", "1" or "2" queues no statement.
            MsResult result = new MsResult();
            try
            {
                List<string> lstBatchSql = new List<string>();
                //修改
                LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string sysDate = DateLib.GetSysCurDateTime(FormatType.second);
                StringBuilder sbUpdateSql = new StringBuilder();
                if (null != msChkAcceptInfo)
                {
                    // isCheck "2" sets the state to 121002 and puts the current user and sysDate
                    // into the confirmer columns ASM_B21_270/280; the modifier columns 350/360 are
                    // not written. This header update does not touch ASM_B21_60, 70, 90 or 100.
                    if (msChkAcceptInfo.isCheck.Equals("2"))
                    {
                        sbUpdateSql.Append(" UPDATE ASM_B21 SET ASM_B21_20='")
                                   .Append(msChkAcceptInfo.chkAcceptDeptId.Replace("'", "''"))
                                   .Append("',ASM_B21_30='")
                                   .Append(msChkAcceptInfo.chkAcceptUserId.Replace("'", "''"))
                                   .Append("', ");
                        sbUpdateSql.Append(" ASM_B21_40='")
                                   .Append(msChkAcceptInfo.chkAcceptTime.Replace("'", "''"))
                                   .Append("',ASM_B21_50='")
                                   .Append(msChkAcceptInfo.chkAcceptMeno.Replace("'", "''"))
                                   .Append("',ASM_B21_80='121002' ,");

                        sbUpdateSql.Append(" ASM_B21_110='")
                                  .Append(msChkAcceptInfo.approvedByUser.Replace("'", "''"))
                                  .Append("',ASM_B21_120='")
                                  .Append(msChkAcceptInfo.approvalDate.Replace("'", "''"))
                                  .Append("',");

                        sbUpdateSql.Append(" ASM_B21_130='")
                                   .Append(msChkAcceptInfo.useOfAssets.Replace("'", "''"))
                                   .Append("',ASM_B21_140='")
                                   .Append(EscapeSql(msChkAcceptInfo.saveAddressId))
                                   .Append("',ASM_B21_150='")
                                   .Append(msChkAcceptInfo.manageDeptId.Replace("'", "''"))
                                   .Append("',");

                        sbUpdateSql.Append(" ASM_B21_160='")
                                   .Append(EscapeSql(msChkAcceptInfo.handlingUserId))
                                   .Append("',ASM_B21_170='")
                                   .Append(msChkAcceptInfo.handlingDeptId.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_180='")
                                   .Append(msChkAcceptInfo.string180.Replace("'", "''"))
                                   .Append("',ASM_B21_190='")
                                   .Append(msChkAcceptInfo.string190.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_200='")
                                   .Append(msChkAcceptInfo.string200.Replace("'", "''"))
                                   .Append("',ASM_B21_210='")
                                   .Append(msChkAcceptInfo.string210.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_220='")
                                   .Append(msChkAcceptInfo.string220.Replace("'", "''"))
                                   .Append("',ASM_B21_230='")
                                   .Append(msChkAcceptInfo.int230.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_240='")
                                   .Append(msChkAcceptInfo.int240.Replace("'", "''"))
                                   .Append("',ASM_B21_250='")
                                   .Append(msChkAcceptInfo.int250.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_260='")
                                   .Append(msChkAcceptInfo.int260.Replace("'", "''"))
                                   .Append("',ASM_B21_270='")
                                   .Append(user.UserId).Append("',");
                        sbUpdateSql.Append(" ASM_B21_280='").Append(sysDate)
                                   .Append("',ASM_B21_290='")
                                   .Append(msChkAcceptInfo.dictionary290.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_300='")
                                   .Append(msChkAcceptInfo.dictionary300.Replace("'", "''"))
                                   .Append("',ASM_B21_310='")
                                   .Append(msChkAcceptInfo.dictionary310.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_320='")
                                   .Append(msChkAcceptInfo.dictionary320.Replace("'", "''"))
                                   .Append("',ASM_B21_330='")
                                   .Append(msChkAcceptInfo.categoryCode330.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_340='" + msChkAcceptInfo.categoryCode340.Replace("'", "''") + "' ");
                        // The header id is parsed into a number instead of being quoted, so a
                        // non-numeric id raises FormatException and lands in the catch.
                        sbUpdateSql.Append("  where ASM_B21_10=" + long.Parse(msChkAcceptInfo.chkAcceptId));

                        lstBatchSql.Add(sbUpdateSql.ToString());
                        sbUpdateSql.Clear();//更改验收基本信息的SQl

                        // This mirrors the asset update in saveCheckAcceptInfo. ASM_A1_120 becomes
                        // '001002', each optional value is copied only when non-empty and not "0"
                        // (string180 only needs to be non-empty), and ASM_A1_370/380 close the SET
                        // list. The asset ids come from msChkRel.assetIds through ToIdList, so a
                        // null msChkRel or an unparsable id ends in "-990".
                        sbUpdateSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001002' ,");
                        if (!string.IsNullOrEmpty(msChkAcceptInfo.chkAcceptDeptId) && !msChkAcceptInfo.chkAcceptDeptId.Equals("0"))
                        {
                            sbUpdateSql.Append(" ASM_A1_100='" + EscapeSql(msChkAcceptInfo.chkAcceptDeptId) + "', ");
                        }
                        if (!string.IsNullOrEmpty(msChkAcceptInfo.chkAcceptUserId) && !msChkAcceptInfo.chkAcceptUserId.Equals("0"))
                        {
                            sbUpdateSql.Append(" ASM_A1_110='" + EscapeSql(msChkAcceptInfo.chkAcceptUserId) + "', ");
                        }
                        if (!string.IsNullOrEmpty(msChkAcceptInfo.useOfAssets) && !msChkAcceptInfo.useOfAssets.Equals("0"))
                        {
                            sbUpdateSql.Append(" ASM_A1_510='" + msChkAcceptInfo.useOfAssets.Replace("'", "''") + "',");
                        }
                        if (!string.IsNullOrEmpty(msChkAcceptInfo.saveAddressId) && !msChkAcceptInfo.saveAddressId.Equals("0"))
                        {
                            sbUpdateSql.Append(" ASM_A1_260='" + EscapeSql(msChkAcceptInfo.saveAddressId) + "',");
                        }
                        if (!string.IsNullOrEmpty(msChkAcceptInfo.string180))
                        {
                            sbUpdateSql.Append(" ASM_A1_580='" + msChkAcceptInfo.string180.Replace("'", "''") + "' ,");
                        }
                        if (!string.IsNullOrEmpty(msChkAcceptInfo.manageDeptId) && !msChkAcceptInfo.manageDeptId.Equals("0"))
                        {
                            sbUpdateSql.Append("  ASM_A1_160='" + EscapeSql(msChkAcceptInfo.manageDeptId) + "', ");
                        }
                        sbUpdateSql.Append(" ASM_A1_370='051000' ,ASM_A1_380=NULL WHERE ASM_A1_10 in (" + ToIdList(msChkAcceptInfo.msChkRel.assetIds) + ") ");
                        lstBatchSql.Add(sbUpdateSql.ToString());
                        sbUpdateSql.Clear();//更改资产的SQl
                    }
                    else if (msChkAcceptInfo.isCheck.Equals("0"))
                    {
                        // isCheck "0" rewrites the editable columns with state 121001 and records
                        // the current user and sysDate as modifier in 350/360. The confirmer
                        // columns and the linked assets are left unchanged.
                        sbUpdateSql.Append(" UPDATE ASM_B21 SET ASM_B21_20='")
                                  .Append(msChkAcceptInfo.chkAcceptDeptId.Replace("'", "''"))
                                  .Append("',ASM_B21_30='")
                                  .Append(msChkAcceptInfo.chkAcceptUserId.Replace("'", "''"))
                                  .Append("',ASM_B21_40='")
                                  .Append(msChkAcceptInfo.chkAcceptTime.Replace("'", "''"))
                                  .Append("', ");
                        sbUpdateSql.Append(" ASM_B21_50='" + msChkAcceptInfo.chkAcceptMeno.Replace("'", "''") + "',ASM_B21_80='121001' ,");
                        sbUpdateSql.Append(" ASM_B21_110='" + msChkAcceptInfo.approvedByUser.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_120='" + msChkAcceptInfo.approvalDate.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_130='" + msChkAcceptInfo.useOfAssets.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_140='" + EscapeSql(msChkAcceptInfo.saveAddressId) + "',");
                        sbUpdateSql.Append(" ASM_B21_150='" + EscapeSql(msChkAcceptInfo.manageDeptId) + "', ");
                        sbUpdateSql.Append(" ASM_B21_160='" + EscapeSql(msChkAcceptInfo.handlingUserId) + "',");
                        sbUpdateSql.Append(" ASM_B21_170='" + EscapeSql(msChkAcceptInfo.handlingDeptId) + "', ");

                        sbUpdateSql.Append(" ASM_B21_180='")
                                   .Append(msChkAcceptInfo.string180.Replace("'", "''"))
                                   .Append("',ASM_B21_190='")
                                   .Append(msChkAcceptInfo.string190.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_200='")
                                   .Append(msChkAcceptInfo.string200.Replace("'", "''"))
                                   .Append("',ASM_B21_210='")
                                   .Append(msChkAcceptInfo.string210.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_220='")
                                   .Append(msChkAcceptInfo.string220.Replace("'", "''"))
                                   .Append("',ASM_B21_230='")
                                   .Append(msChkAcceptInfo.int230.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_240='")
                                   .Append(msChkAcceptInfo.int240.Replace("'", "''"))
                                   .Append("',ASM_B21_250='")
                                   .Append(msChkAcceptInfo.int250.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_260='" + msChkAcceptInfo.int260.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_290='" + msChkAcceptInfo.dictionary290.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_300='")
                                   .Append(msChkAcceptInfo.dictionary300.Replace("'", "''"))
                                   .Append("',ASM_B21_310='")
                                   .Append(msChkAcceptInfo.dictionary310.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_320='")
                                   .Append(msChkAcceptInfo.dictionary320.Replace("'", "''"))
                                   .Append("',ASM_B21_330='")
                                   .Append(msChkAcceptInfo.categoryCode330.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_340='" + msChkAcceptInfo.categoryCode340.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_350='" + user.UserId + "', ");
                        sbUpdateSql.Append(" ASM_B21_360='" + sysDate + "' ");

                        sbUpdateSql.Append(" where ASM_B21_10=" + long.Parse(msChkAcceptInfo.chkAcceptId));

                        lstBatchSql.Add(sbUpdateSql.ToString());
                        sbUpdateSql.Clear();//更改验收基本信息的SQl

                    }
                    else if (msChkAcceptInfo.isCheck.Equals("1"))
                    {
                        // isCheck "1" runs the same update as "0" except that the state becomes
                        // 121003. Again only the header changes.
                        sbUpdateSql.Append(" UPDATE ASM_B21 SET ASM_B21_20='")
                                   .Append(msChkAcceptInfo.chkAcceptDeptId.Replace("'", "''"))
                                   .Append("',ASM_B21_30='")
                                   .Append(msChkAcceptInfo.chkAcceptUserId.Replace("'", "''"))
                                   .Append("',ASM_B21_40='")
                                   .Append(msChkAcceptInfo.chkAcceptTime.Replace("'", "''"))
                                   .Append("', ");
                        sbUpdateSql.Append(" ASM_B21_50='" + msChkAcceptInfo.chkAcceptMeno.Replace("'", "''") + "',ASM_B21_80='121003' ,");
                        sbUpdateSql.Append(" ASM_B21_110='" + msChkAcceptInfo.approvedByUser.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_120='" + EscapeSql(msChkAcceptInfo.approvalDate) + "',");
                        sbUpdateSql.Append(" ASM_B21_130='" + msChkAcceptInfo.useOfAssets.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_140='" + EscapeSql(msChkAcceptInfo.saveAddressId) + "',");
                        sbUpdateSql.Append(" ASM_B21_150='" + EscapeSql(msChkAcceptInfo.manageDeptId) + "', ");
                        sbUpdateSql.Append(" ASM_B21_160='" + EscapeSql(msChkAcceptInfo.handlingUserId) + "',");
                        sbUpdateSql.Append(" ASM_B21_170='" + EscapeSql(msChkAcceptInfo.handlingDeptId) + "', ");

                        sbUpdateSql.Append(" ASM_B21_180='")
                                   .Append(msChkAcceptInfo.string180.Replace("'", "''"))
                                   .Append("',ASM_B21_190='")
                                   .Append(msChkAcceptInfo.string190.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_200='")
                                   .Append(msChkAcceptInfo.string200.Replace("'", "''"))
                                   .Append("',ASM_B21_210='")
                                   .Append(msChkAcceptInfo.string210.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_220='")
                                   .Append(msChkAcceptInfo.string220.Replace("'", "''"))
                                   .Append("',ASM_B21_230='")
                                   .Append(msChkAcceptInfo.int230.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_240='")
                                   .Append(msChkAcceptInfo.int240.Replace("'", "''"))
                                   .Append("',ASM_B21_250='")
                                   .Append(msChkAcceptInfo.int250.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_260='" + msChkAcceptInfo.int260.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_290='" + msChkAcceptInfo.dictionary290.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_300='")
                                   .Append(msChkAcceptInfo.dictionary300.Replace("'", "''"))
                                   .Append("',ASM_B21_310='")
                                   .Append(msChkAcceptInfo.dictionary310.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_320='")
                                   .Append(msChkAcceptInfo.dictionary320.Replace("'", "''"))
                                   .Append("',ASM_B21_330='")
                                   .Append(msChkAcceptInfo.categoryCode330.Replace("'", "''"))
                                   .Append("',");
                        sbUpdateSql.Append(" ASM_B21_340='" + msChkAcceptInfo.categoryCode340.Replace("'", "''") + "',");
                        sbUpdateSql.Append(" ASM_B21_350='" + user.UserId + "', ");
                        sbUpdateSql.Append(" ASM_B21_360='" + sysDate + "' ");

                        sbUpdateSql.Append(" where ASM_B21_10=" + long.Parse(msChkAcceptInfo.chkAcceptId));

                        lstBatchSql.Add(sbUpdateSql.ToString());
                        sbUpdateSql.Clear();//更改验收基本信息的SQl
                    }

                }
                // resultNum echoes the given chkAcceptId when the batch count is positive;
                // otherwise it is "-1".
                int i = DataAccessor.ExecuteNonQuery(lstBatchSql);

                if (i > 0)
                {
                    result.resultNum = msChkAcceptInfo.chkAcceptId.ToString();
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }

        /// <summary>
        /// 确认验收记录
        /// </summary>
        /// <param name="dtChkAcceptRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmChkAccept(DataTable dtChkAcceptRelation)
        {
            // Confirms acceptances from a table shaped like the output of
            // GetRelationInfoBychkAcceptIds, with one row per header and linked asset. Each row
            // queues an asset update followed by a header update, and all statements run as one
            // batch. A null or empty table queues nothing and returns the MsResult without setting
            // resultNum or resultMsg.
            MsResult result = new MsResult();
            List<string> lstSql = new List<string>();
            StringBuilder sbSql = new StringBuilder();

            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            try
            {
                if (dtChkAcceptRelation != null && dtChkAcceptRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtChkAcceptRelation.Rows.Count; i++)
                    {
                        #region 修改
                        // Follows the same pattern as the save and edit paths, but takes the
                        // values from the row's header columns, and it skips ASM_B21_180 when it
                        // is "0" as well as when it is empty. The trailing commas rely on the
                        // ASM_A1_370 assignment always closing the SET list.
                        sbSql.Append("  UPDATE ASM_A1 SET ASM_A1_120='001002' ,");
                        if (!string.IsNullOrEmpty(dtChkAcceptRelation.Rows[i]["acceptUseDeptId"].ToString()) && !dtChkAcceptRelation.Rows[i]["acceptUseDeptId"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_100='" + dtChkAcceptRelation.Rows[i]["acceptUseDeptId"].ToString() + "', ");
                        }
                        if (!string.IsNullOrEmpty(dtChkAcceptRelation.Rows[i]["acceptUserId"].ToString()) && !dtChkAcceptRelation.Rows[i]["acceptUserId"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_110='" + dtChkAcceptRelation.Rows[i]["acceptUserId"].ToString() + "', ");
                        }
                        if (!string.IsNullOrEmpty(dtChkAcceptRelation.Rows[i]["ASM_B21_130"].ToString()) && !dtChkAcceptRelation.Rows[i]["ASM_B21_130"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_510='" + dtChkAcceptRelation.Rows[i]["ASM_B21_130"].ToString().Replace("'", "''") + "' ,");
                        }
                        if (!string.IsNullOrEmpty(dtChkAcceptRelation.Rows[i]["ASM_B21_140"].ToString()) && !dtChkAcceptRelation.Rows[i]["ASM_B21_140"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_260='" + dtChkAcceptRelation.Rows[i]["ASM_B21_140"].ToString() + "' ,");
                        }
                        if (!string.IsNullOrEmpty(dtChkAcceptRelation.Rows[i]["ASM_B21_180"].ToString()) && !dtChkAcceptRelation.Rows[i]["ASM_B21_180"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_580='" + dtChkAcceptRelation.Rows[i]["ASM_B21_180"].ToString().Replace("'", "''") + "' ,");
                        }
                        if (!string.IsNullOrEmpty(dtChkAcceptRelation.Rows[i]["ASM_B21_150"].ToString()) && !dtChkAcceptRelation.Rows[i]["ASM_B21_150"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_160='" + dtChkAcceptRelation.Rows[i]["ASM_B21_150"].ToString() + "', ");
                        }
                        sbSql.Append(" ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 =" + dtChkAcceptRelation.Rows[i]["assetsId"].ToString() + " ");
                        lstSql.Add(sbSql.ToString());
                        sbSql.Clear();
                        #endregion

                        #region 同步更新单据状态
                        // The header is set to state 121002, with the current user and time as
                        // confirmer. A header with several linked assets gets this update once per
                        // asset row, and each time the clock is read again.
                        sbSql.Append(" UPDATE ASM_B21 SET ASM_B21_80='121002' ,");
                        sbSql.Append(" ASM_B21_270=" + user.UserId + ",");
                        sbSql.Append(" ASM_B21_280='" + DateLib.GetSysCurDateTime(FormatType.second) + "'");
                        sbSql.Append(" WHERE ASM_B21_10=" + dtChkAcceptRelation.Rows[i]["chkAcceptId"].ToString());

                        lstSql.Add(sbSql.ToString());
                        sbSql.Clear();
                        #endregion

                    }


                    // resultNum is "1" when the combined count is positive and "-1" otherwise.
                    int i1 = DataAccessor.ExecuteNonQuery(lstSql);

                    if (i1 > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "确认成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "确认失败！";
                    }
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }

        /// <summary>
        /// 验收确认校验（是否已进行处理）
        /// </summary>
        /// <param name="chkAcceptIds"></param>
        /// <returns></returns>
        public string ValidateChkAcceptStatus(string chkAcceptIds)
        {
            // Returns the codes of the given headers that are already confirmed (121002) or under
            // review (121003), each wrapped in 【】 and joined with 、, or "" when there are none.
            // Codes follow the order the database returns rows, since the query has no ORDER BY.
            // Ids are parsed with long.Parse, so a null or non-numeric argument throws to the
            // caller.
            string strSql = " SELECT ASM_B21_10 AS chkAcceptId,ASM_B21_60 AS chkAcceptCode,ASM_B21_80 as chkAcceptState  from ASM_B21  where ASM_B21_10 IN (" + string.Join(",", Array.ConvertAll(chkAcceptIds.Split(','), long.Parse)) + ")";
            StringBuilder sb = new StringBuilder();
            string strResult = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //已确认和审核中状态提示信息
                    if (dt.Rows[i]["chkAcceptState"].ToString().Equals("121002") || dt.Rows[i]["chkAcceptState"].ToString().Equals("121003"))
                    {
                        sb.Append("【").Append(dt.Rows[i]["chkAcceptCode"].ToString()).Append("】、");
                    }

                }

                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    // With two matches, codes Y1 and Y2 build "【Y1】、【Y2】、", and cutting at the
                    // last 、 gives "【Y1】、【Y2】".
                    strResult = sb.ToString().Substring(0, sb.ToString().LastIndexOf('、'));
                }
            }
            return strResult;
        }

        #endregion
    }
}
