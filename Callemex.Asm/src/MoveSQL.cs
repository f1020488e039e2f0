/*
 * Stores and reads asset transfer records: one header row in ASM_B4, one link row per asset in
 * ASM_R4, and the linked ASM_A1 asset rows, which change as a transfer is saved, submitted,
 * confirmed or deleted. Every statement is built as text, with quotes doubled by SqlText or
 * SqlInList where applied. Multi-statement changes are collected in a list and passed to
 * DataAccessor.ExecuteNonQuery in one call. Write methods report through result codes: an id or
 * "1" on success, "-1" when no row changed, "-990" with the exception message when something
 * throws. Query methods turn $$name$$ placeholders in client text into real column names.
 */
#region 引用命名空间
using Callemex.Message;
using Callemex.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Callemex.Interface;
using System.Web;
using System.Xml.Linq;
using Callemex.Asm.Message;
#endregion
namespace Callemex.Asm
{
    /// <summary>
    /// Implements IMove and keeps no instance state, so each call creates its own helpers
    /// (WorkFlowInterface, AssetBLL, SysRightInterface) and its own readers, and methods can be
    /// called in any order. The current user always comes from the session key "LogUserInfo".
    /// Methods above saveFlitInfo serve the PC pages and those below serve the tablet client. Both
    /// sides read and write the same tables and status codes, so a status written by one side is
    /// read by the other.
    /// </summary>
    public class MoveSQL :IMove
    {
        //===========================================PC端使用的方法==================================================
        /// <summary>
        ///保存或修改移交信息
        /// </summary>
        /// <param name="msFlit">资产移动实体</param>
        /// <param name="operType">操作类型（1-保存，2-修改）</param>
        /// <returns>移交结果实体</returns>
        public MsResult SaveFlitInfo(MsMove msFlit, string operType)
        {
            // Dispatches on flitRecId alone: an empty id sends a new record through saveFlitInfo,
            // and any other value changes the existing header with that id through updateFlitInfo.
            // operType takes no part in the choice. A null entity returns at once with code "-999"
            // and touches no table.
            MsResult result = new MsResult();
            if (null == msFlit)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            //保存操作
            if (string.IsNullOrEmpty(msFlit.flitRecId))
            {
                result = saveFlitInfo(msFlit);
            }
            else //修改操作
            {
                result = updateFlitInfo(msFlit);
            }
            return result;
        }

        /// <summary>
        /// 查询移交信息
        /// </summary>
        /// <param name="msQuery">移交查询实体</param>
        /// <returns>移交信息集合</returns>
        public List<MsMove> GetFlitInfoList(MsQuery msQuery)
        { 
            // Builds one list query over transfer headers joined to their asset links, adds either
            // the workflow-audit filter or the menu data-right filter, then maps each row to
            // MsMove. The INNER JOIN on ASM_R4 drops headers that have no linked asset. DISTINCT
            // folds the one-row-per-asset result back to one row per header, because only ASM_B4
            // columns and lookup names are selected.
            SysCommonInterface sci = new SysCommonInterface();
            SysRightInterface sri = new SysRightInterface();
            string sqlWhere = msQuery.queryText;
           
            // Client query text names columns by placeholder, and each placeholder is swapped for
            // the real column. For example, "$$receUserId$$ = '5'" becomes "ASM_B4_30 = '5'".
            // $$assetId$$ maps to the link column ASM_R4_10, which resolves only because ASM_R4 is
            // joined. The text is later placed straight after WHERE, so it must be a complete
            // condition on its own.
            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sqlWhere=sqlWhere.Replace("$$receUserId$$", "ASM_B4_30");
                sqlWhere = sqlWhere.Replace("$$receDeptId$$", "ASM_B4_20");
                sqlWhere = sqlWhere.Replace("$$flitDt$$",    "ASM_B4_60");
                sqlWhere = sqlWhere.Replace("$$assetId$$", "ASM_R4_10");
            }
            // The session user drives both the data-right condition and the audit list below, so a
            // session without "LogUserInfo" gives neither filter a user.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            //ASM_02_01_03-移交数据
            string sqlRight = sri.SysMenuDataRight(loginUser, msQuery.menuId, "1");
             WorkFlowInterface wfi = new WorkFlowInterface();
             //从移交信息查询页面菜单控制表中获取信息，获取流程类型
             string wfmId = "041006";

             System.Collections.Generic.List<Callemex.Message.MsWorkFlow> msWorkFlowList = new System.Collections.Generic.List<Callemex.Message.MsWorkFlow>();
            //判断是否是当前审核页
             string flowTag = wfi.WorkFlowTypeValue(wfmId).pstring;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct ASM_B4.* ,");
            strSql.Append(" A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName,C.BAS_A1_40 AS flitStatus, ");
            strSql.Append(" M.SYS_A2_20 AS manageDeptName,D.DIC_A5_40 AS saveAddressName, ");
            strSql.Append(" MD.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 AS confirmPerson ");
            strSql.Append(" FROM ASM_B4 ");
            strSql.Append(" INNER JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 MD ON ASM_B4.ASM_B4_230 = MD.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B4.ASM_B4_200 = CR.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R4_10 = S.ASM_A1_10 ");
            strSql.Append(" LEFT JOIN BAS_A1 C ON BAS_A1_30=ASM_B4_100");
            strSql.Append(" LEFT JOIN SYS_A2 M ON ASM_B4_50=M.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN DIC_A5 D ON ASM_B4_40=D.DIC_A5_10");
            strSql.Append(" WHERE ");
            if (flowTag.Equals("2"))
            {
                
                string flowIdstr = string.Empty;
                // msWorkFlowList is kept for the row loop, where each row's flow is looked up in
                // it by id, so it must be filled before the reader runs.
                msWorkFlowList = wfi.GetAuditPrv(loginUser, wfmId, msQuery.checkState);

                flowIdstr = wfi.GetAuditFlowId(msWorkFlowList).pstring;
                // Restricts rows to headers whose workflow instance id (ASM_B4_80) is in the
                // comma-separated list built from the user's audit flows. The data-right condition
                // is not added in this branch.
                sqlWhere += " AND ASM_B4_80 in (" + flowIdstr + ") ";
                strSql.Append(sqlWhere);
            }
            else
            {
                // Non-workflow branch: query text and data right are joined with AND, so both must
                // be complete, non-empty conditions.
                strSql.Append(sqlWhere).Append(" AND ").Append(sqlRight);
            }
            
            // Newest first by ASM_B4_90, the generated record code that is mapped to flitCode.
            strSql.Append(" order by asm_b4_90 desc");

            

            List<MsMove> list = new List<MsMove>();
            MsMove msFlit;
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                    string flowId = string.Empty;//获取流程编号

                    msFlit = new MsMove();
                    // Each column is copied as text, and DBNull.ToString() yields an empty string,
                    // so a missing value arrives as "" rather than null.
                    msFlit.flitRecId = reader["ASM_B4_10"].ToString();
                    msFlit.receDeptId = reader["ASM_B4_20"].ToString();
                    msFlit.receUserId = reader["ASM_B4_30"].ToString();
                    msFlit.flitAddress = reader["ASM_B4_40"].ToString();
                    msFlit.flitAddressName = reader["saveAddressName"].ToString();
                    msFlit.manageDeptId = reader["ASM_B4_50"].ToString();
                    msFlit.manageDeptName = reader["manageDeptName"].ToString();
                    msFlit.flitDt = reader["ASM_B4_60"].ToString();
                    msFlit.flitMemo = reader["ASM_B4_70"].ToString();
                    msFlit.currWfmId = reader["ASM_B4_80"].ToString();
                    msFlit.flitCode = reader["ASM_B4_90"].ToString();
                    msFlit.flitStateCode = reader["ASM_B4_100"].ToString();
                    msFlit.flitStateName = reader["flitStatus"].ToString();
                    msFlit.receUserName = reader["receUserName"].ToString();
                    msFlit.receDeptName = reader["receDeptName"].ToString();

                    msFlit.string110 = reader["ASM_B4_110"].ToString();
                    msFlit.string120 = reader["ASM_B4_120"].ToString();
                    msFlit.string130 = reader["ASM_B4_130"].ToString();
                    msFlit.string140 = reader["ASM_B4_140"].ToString();
                    msFlit.string150 = reader["ASM_B4_150"].ToString();
                    msFlit.int160 = reader["ASM_B4_160"].ToString();
                    msFlit.int170 = reader["ASM_B4_170"].ToString();
                    msFlit.int180 = reader["ASM_B4_180"].ToString();
                    msFlit.int190 = reader["ASM_B4_190"].ToString();
                    msFlit.int200 = reader["ASM_B4_200"].ToString();
                    // int200 holds the confirming user id from ASM_B4_200 and int200Name that
                    // user's name through the CR join. The modifier fields come through the MD
                    // join on ASM_B4_230.
                    msFlit.int200Name = reader["confirmPerson"].ToString();
                    msFlit.category210 = reader["ASM_B4_210"].ToString();
                    msFlit.category220 = reader["ASM_B4_220"].ToString();
                    msFlit.modifyUserId = reader["ASM_B4_230"].ToString();
                    msFlit.modifyUserName = reader["modifyPerson"].ToString();
                    msFlit.string250 = reader["ASM_B4_250"].ToString();
                    msFlit.string260 = reader["ASM_B4_260"].ToString();
                    msFlit.string270 = reader["ASM_B4_270"].ToString();
                    msFlit.string280 = reader["ASM_B4_280"].ToString();
                    msFlit.string290 = reader["ASM_B4_290"].ToString();
                    if (flowTag.Equals("2"))
                    {
                        MsWorkFlow msWfm = new MsWorkFlow();
                        flowId = reader["ASM_B4_80"].ToString();
                        // Workflow fields are filled only when the header carries a real instance
                        // id. For "" or "0" the entity keeps its default workflow values.
                        if (!string.IsNullOrEmpty(flowId) && flowId != "0")
                        {
                            msWfm = wfi.ShowMsWorkFlowById(msWorkFlowList, flowId);

                            List<MsFlowNode> msFlowNodelist = msWfm.msFlowNodeList;

                            // The node list is read only when it holds nodes. The first node
                            // supplies the current status, step name and step id.
                            if (msFlowNodelist != null && msFlowNodelist.Count > 0)
                            {
                                msFlit.currWfmStatus = msFlowNodelist[0].currWfmStatus;
                                msFlit.activeTacheName = msFlowNodelist[0].activeTacheName;
                                msFlit.tacheId = msFlowNodelist[0].tacheId;
                                // Flag, category string and step type are worked out by
                                // WorkFlowInterface from the whole node list together with the
                                // flow's overall status.
                                msFlit.tacheFlag = wfi.GetTacheFlag(msFlowNodelist, msWfm.flowStatus);
                                msFlit.categoryCode1 = wfi.GetCategoryCodeString(msFlowNodelist);
                                msFlit.tacheType = wfi.GetTacheType(msFlowNodelist, msWfm.flowStatus);
                            }
                        }
                    }

                    list.Add(msFlit);
                }
            }          
            // The list is empty when no header matches; it is never null.
            return list;
        }

        /// <summary>
        ///根据查询条件查询移交信息
        /// </summary>
        /// <param name="msQuery">按客户端条件传递</param>
        /// <returns>符合条件的移交信息集合</returns>
        public List<MsMove> GetFlitInfoListForEdit(MsQuery msQuery)
        {
            #region 根据sql公共条件添加修改过滤条件

            // Follows the same path as GetFlitInfoList with three differences. Only $$flitId$$ is
            // replaced, by ASM_R4_20, the link's record id. The non-workflow branch adds no
            // data-right filter, so the query text alone limits the rows. modifyDate is also
            // returned from ASM_B4_240.
            string sqlWhere = msQuery.queryText;


            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sqlWhere = sqlWhere.Replace("$$flitId$$", "ASM_R4_20");           
            }

            #endregion

            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            WorkFlowInterface wfi = new WorkFlowInterface();

            //从移交信息查询页面菜单控制表中获取信息，获取流程类型
            string wfmId = "041006";

            System.Collections.Generic.List<Callemex.Message.MsWorkFlow> msWorkFlowList = new System.Collections.Generic.List<Callemex.Message.MsWorkFlow>();
            //判断是否是当前审核页
            string flowTag = wfi.WorkFlowTypeValue(wfmId).pstring;

            #region

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct ASM_B4.* ");
            strSql.Append(" ,A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName,C.BAS_A1_40 AS flitStatus ");
            // The aliases here are updateUser and confirmUser, not modifyPerson and confirmPerson
            // as in GetFlitInfoList. The reader keys further down must follow these aliases.
            strSql.Append(" ,M.SYS_A2_20 AS manageDeptName,D.DIC_A5_40 AS saveAddressName ,E.SYS_A1_40 AS updateUser,F.SYS_A1_40 AS confirmUser ");
            strSql.Append(" FROM ASM_B4 ");
            strSql.Append(" INNER JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN BAS_A1 C ON C.BAS_A1_30=ASM_B4_100");
            strSql.Append(" LEFT JOIN SYS_A2 M ON ASM_B4_50=M.SYS_A2_10");
            strSql.Append(" LEFT JOIN DIC_A5 D ON ASM_B4_40=D.DIC_A5_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 E ON ASM_B4_230=E.SYS_A1_10");
            strSql.Append(" LEFT JOIN SYS_A1 F ON ASM_B4_200=F.SYS_A1_10");
            strSql.Append(" WHERE ");
            if (flowTag.Equals("2"))
            {
                string flowIdstr = string.Empty;

                msWorkFlowList = wfi.GetAuditPrv(loginUser, wfmId, msQuery.checkState);

                flowIdstr = wfi.GetAuditFlowId(msWorkFlowList).pstring;
                // Same audit filter on ASM_B4_80 as the PC list, built from the same helper
                // output.
                sqlWhere += " AND ASM_B4_80 in (" + flowIdstr + ") ";
                strSql.Append(sqlWhere);
            }
            else
            {
                // Without the workflow flag, the query text is the entire WHERE condition.
                strSql.Append(sqlWhere);
            }

            strSql.Append(" order by asm_b4_90 desc");
            #endregion

            List<MsMove> list = new List<MsMove>();
            MsMove msFlit;
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                    string flowId = string.Empty;//获取流程编号

                    msFlit = new MsMove();
                    msFlit.flitRecId = reader["ASM_B4_10"].ToString();
                    msFlit.receDeptId = reader["ASM_B4_20"].ToString();
                    msFlit.receUserId = reader["ASM_B4_30"].ToString();
                    msFlit.flitAddress = reader["ASM_B4_40"].ToString();
                    msFlit.flitAddressName = reader["saveAddressName"].ToString();
                    msFlit.manageDeptId = reader["ASM_B4_50"].ToString();
                    msFlit.manageDeptName = reader["manageDeptName"].ToString();
                    msFlit.flitDt = reader["ASM_B4_60"].ToString();
                    msFlit.flitMemo = reader["ASM_B4_70"].ToString();
                    msFlit.currWfmId = reader["ASM_B4_80"].ToString();
                    msFlit.flitCode = reader["ASM_B4_90"].ToString();
                    msFlit.flitStateCode = reader["ASM_B4_100"].ToString();
                    msFlit.flitStateName = reader["flitStatus"].ToString();
                    msFlit.receUserName = reader["receUserName"].ToString();
                    msFlit.receDeptName = reader["receDeptName"].ToString();

                    msFlit.string110 = reader["ASM_B4_110"].ToString();
                    msFlit.string120 = reader["ASM_B4_120"].ToString();
                    msFlit.string130 = reader["ASM_B4_130"].ToString();
                    msFlit.string140 = reader["ASM_B4_140"].ToString();
                    msFlit.string150 = reader["ASM_B4_150"].ToString();
                    msFlit.int160 = reader["ASM_B4_160"].ToString();
                    msFlit.int170 = reader["ASM_B4_170"].ToString();
                    msFlit.int180 = reader["ASM_B4_180"].ToString();
                    msFlit.int190 = reader["ASM_B4_190"].ToString();
                    msFlit.int200 = reader["ASM_B4_200"].ToString();
                    msFlit.int200Name = reader["confirmUser"].ToString();
                    msFlit.category210 = reader["ASM_B4_210"].ToString();
                    msFlit.category220 = reader["ASM_B4_220"].ToString();
                    msFlit.modifyUserId = reader["ASM_B4_230"].ToString();
                    msFlit.modifyUserName = reader["updateUser"].ToString();
                    msFlit.modifyDate = reader["ASM_B4_240"].ToString();
                    msFlit.string250 = reader["ASM_B4_250"].ToString();
                    msFlit.string260 = reader["ASM_B4_260"].ToString();
                    msFlit.string270 = reader["ASM_B4_270"].ToString();
                    msFlit.string280 = reader["ASM_B4_280"].ToString();
                    msFlit.string290 = reader["ASM_B4_290"].ToString();

                    if (flowTag.Equals("2"))
                    {
                        MsWorkFlow msWfm = new MsWorkFlow();
                        flowId = reader["ASM_B4_80"].ToString();
                        // Same per-row workflow fill as GetFlitInfoList, keyed by the header's
                        // ASM_B4_80.
                        if (!string.IsNullOrEmpty(flowId) && flowId != "0")
                        {
                            msWfm = wfi.ShowMsWorkFlowById(msWorkFlowList, flowId);

                            List<MsFlowNode> msFlowNodelist = msWfm.msFlowNodeList;

                            msFlit.currWfmStatus = msFlowNodelist[0].currWfmStatus;
                            msFlit.activeTacheName = msFlowNodelist[0].activeTacheName;
                            msFlit.tacheId = msFlowNodelist[0].tacheId;
                            msFlit.tacheFlag = wfi.GetTacheFlag(msFlowNodelist, msWfm.flowStatus);
                            msFlit.categoryCode1 = wfi.GetCategoryCodeString(msFlowNodelist);
                            msFlit.tacheType = wfi.GetTacheType(msFlowNodelist, msWfm.flowStatus);
                        }
                    }

                    list.Add(msFlit);
                }
            }
            return list;
        }

        /// <summary>
        /// 根据查询条件查询移交信息，且查询出来的资产变动状态非库管复核的
        /// </summary>
        /// <param name="msQuery">按客户端条件传递</param>
        /// <returns>符合条件的移交信息集合</returns>
        public List<MsMove> GetNoCountMsFlitList(MsQuery msQuery)
        {
            // Lighter list used to filter by count status. $$countStatus$$ maps to ASM_B4_140, the
            // column the save paths preset with a fixed code. No workflow or data-right filter is
            // applied.
            List<MsMove> lists = new List<MsMove>();
            #region 获取sql过滤条件

            string sqlWhere = msQuery.queryText;

            if (!string.IsNullOrEmpty(sqlWhere))
            {
                sqlWhere = sqlWhere.Replace("$$receUserId$$", "ASM_B4_30");
                sqlWhere = sqlWhere.Replace("$$receDeptId$$", "ASM_B4_20");
                sqlWhere = sqlWhere.Replace("$$flitDt$$", "ASM_B4_60");
                sqlWhere = sqlWhere.Replace("$$countStatus$$", "ASM_B4_140");
            }

            #endregion

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct ASM_B4.* ");
            strSql.Append(" ,A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName ");
            // The correlated subqueries return one original department and one original user per
            // header even when the header has several links. MIN picks the smallest value: links
            // with departments 4 and 9 give oriDeptId 4.
            strSql.Append(" ,(SELECT MIN(R.ASM_R4_30) FROM ASM_R4 R WHERE R.ASM_R4_20=ASM_B4.ASM_B4_10) AS oriDeptId ");
            strSql.Append(" ,(SELECT MIN(R.ASM_R4_40) FROM ASM_R4 R WHERE R.ASM_R4_20=ASM_B4.ASM_B4_10) AS oriUserId ");
            strSql.Append(" FROM ASM_B4 ");
            strSql.Append(" INNER JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R4_10 = S.ASM_A1_10 ");
            // The query text follows WHERE with nothing before it, so it must hold the full
            // condition.
            strSql.Append(" WHERE ").Append(sqlWhere);
            strSql.Append(" order by asm_b4_90 desc");

            MsMove msFlit;
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                    msFlit = new MsMove();
                    msFlit.flitRecId = reader["ASM_B4_10"].ToString();
                    msFlit.receDeptId = reader["ASM_B4_20"].ToString();
                    msFlit.receUserId = reader["ASM_B4_30"].ToString();
                    msFlit.oriDeptId = reader["oriDeptId"].ToString();
                    msFlit.oriUserId = reader["oriUserId"].ToString();
                    msFlit.flitDt = reader["ASM_B4_60"].ToString();
                    msFlit.flitMemo = reader["ASM_B4_70"].ToString();
                    msFlit.currWfmId = reader["ASM_B4_80"].ToString();
                    msFlit.flitCode = reader["ASM_B4_90"].ToString();
                    msFlit.receUserName = reader["receUserName"].ToString();
                    msFlit.receDeptName = reader["receDeptName"].ToString();

                    lists.Add(msFlit);
                }

            }
            return lists;
        }

      
        /// <summary>
        /// 根据移交框内记录ID修改状态为提交审核
        /// </summary>
        /// <param name="flitRecId">移交记录ID</param>
        /// <param name="workFlowId">流程实例ID</param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string flitRecId, string workFlowId)
        {
            // Attaches a workflow instance to a header and sets its status to 106003 in one
            // UPDATE. On success resultNum carries the record id back. "-1" means no header
            // matched that id.
            MsResult result = new MsResult(); 
            try
            { 
                StringBuilder strSql=new StringBuilder();
                    // Both values pass through SqlText, so quotes in either id are doubled before
                    // they are placed in the quoted literals.
                    strSql.Append("UPDATE ASM_B4 SET ASM_B4_80 = '" + SqlText(workFlowId) + "',ASM_B4_100='106003' WHERE ASM_B4_10='"+SqlText(flitRecId)+"'");  

                int rsCount = Callemex.Utils.DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (rsCount > 0)
                {
                    result.resultNum = flitRecId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including a failed connection, is returned as code "-990" with
                // its message and is not thrown to the caller.
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// 获取移交页面用于移交的资产Id 传入为移交流水号
        /// </summary>
        /// <param name="flitRecId">移交流水号</param>
        /// <returns></returns>
        public string GetFlitAssetIds(string flitRecId)
        {
            // Returns the asset ids linked to one record as a comma-separated list in reader
            // order. For example, links to assets 12 and 15 give "12,15". An empty record id or a
            // record with no links gives "". The result fits straight into an SQL IN clause.
            string assetIds = "";

            if (string.IsNullOrEmpty(flitRecId))
                return assetIds;

            string flitRecSql = "SELECT ASM_R4_10 AS ASTID FROM ASM_R4 WHERE ASM_R4_20 in ('" + SqlText(flitRecId) + "')";

            string mainAssetId = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(flitRecSql))
            {
                while (reader.Read())
                {
                    mainAssetId = reader["ASTID"].ToString();

                    // A comma is added only before the second and later ids, so the result never
                    // starts or ends with a comma.
                    assetIds += string.IsNullOrEmpty(assetIds) ? mainAssetId : "," + mainAssetId;
                }

            }
            return assetIds;
        }

        /// <summary>
        /// 根据移交记录获取资产移交信息
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public List<MsMove> GetAstFlitInfo(string mainAstId)
        {
            // History of one asset: every header it is linked to, with the receiving side from
            // ASM_B4 and the sending side (ASM_R4_30 and ASM_R4_40) that was stored on the link
            // when it was made.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct ASM_B4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_60,ASM_B4_70,ASM_B4_80,ASM_B4_90,ASM_R4_30,ASM_R4_40 ");
            strSql.Append(" ,A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName ");
            strSql.Append(" ,C.SYS_A2_20 AS oriDeptName,D.SYS_A1_40 AS oriUserName ");
            strSql.Append(" FROM ASM_B4 ");
            strSql.Append(" INNER JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN SYS_A2 C ON ASM_R4.ASM_R4_30 = C.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 D ON ASM_R4.ASM_R4_40 = D.SYS_A1_10 ");
            // The id is parsed with Convert.ToInt64, so a non-numeric value throws FormatException
            // before any query runs, and null becomes 0.
            strSql.Append(" WHERE ASM_R4_10=").Append(Convert.ToInt64(mainAstId));
            List<MsMove> list = new List<MsMove>();
            MsMove msFlit;
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {

                    msFlit = new MsMove();
                    msFlit.flitRecId = reader["ASM_B4_10"].ToString();
                    msFlit.receDeptId = reader["ASM_B4_20"].ToString();
                    msFlit.receUserId = reader["ASM_B4_30"].ToString();
                    msFlit.oriDeptId = reader["ASM_R4_30"].ToString();
                    msFlit.oriUserId = reader["ASM_R4_40"].ToString();
                    msFlit.flitDt = reader["ASM_B4_60"].ToString();
                    msFlit.flitMemo = reader["ASM_B4_70"].ToString();
                    msFlit.currWfmId = reader["ASM_B4_80"].ToString();
                    msFlit.flitCode = reader["ASM_B4_90"].ToString();

                    msFlit.receUserName = reader["receUserName"].ToString();
                    msFlit.receDeptName = reader["receDeptName"].ToString();
                    msFlit.oriUserName = reader["oriUserName"].ToString();
                    msFlit.oriDeptName = reader["oriDeptName"].ToString();

                    list.Add(msFlit);
                }
            }
            return list;
        }

        /// <summary>
        /// 更新资产变动工作流状态
        /// </summary>
        /// <param name="moveId">移交Id</param>
        /// <param name="status">资产变动工作流状态</param>
        /// <returns></returns>
        public MsResult UpdateMoveStatus(string moveId,string status)
        {
            // Writes the given status into ASM_A1_120 for every asset linked to the header. On
            // success moveId is returned. "-1" means no asset row changed, which includes a header
            // with no links.
            MsResult result = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" update ASM_A1 set ASM_A1_120 = '").Append(SqlText(status)).Append("'");
                sbSql.Append(" where ASM_A1_10 in (select ASM_R4_10 from ASM_B4 inner join ASM_R4 ");
                sbSql.Append(" ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 where ASM_B4_10 = '");
                sbSql.Append(SqlText(moveId)).Append("') ");

                int rsCount = Callemex.Utils.DataAccessor.ExecuteNonQuery(sbSql.ToString());
                if (rsCount > 0)
                {
                    result.resultNum = moveId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (System.Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据流程实例删除移交记录
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteMoveByFlowId(string workFlowId)
        {
            MsResult result = new MsResult();
            try
            {
                List<string> strlist = new List<string>();

                // Resets ASM_A1_370 and ASM_A1_380 of the linked assets to the same values the
                // approval paths write. This statement must run first because it finds its assets
                // through ASM_R4 and ASM_B4, which the next two statements delete.
                string backUpSql = " Update ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R4_10 FROM ASM_R4 WHERE ASM_R4_20=(SELECT ASM_B4_10 FROM ASM_B4 WHERE ASM_B4_80='" + SqlText(workFlowId) + "')) ";
                // Links are deleted before headers because they are found through the header's
                // ASM_B4_80. If the header went first, this subquery would match nothing.
                string strSql = " DELETE ASM_R4 WHERE ASM_R4_20 IN (SELECT ASM_B4_10 FROM ASM_B4 WHERE ASM_B4_80 = '" + SqlText(workFlowId) + "')";
                string strSql2 = " DELETE ASM_B4 WHERE ASM_B4_80 = '" + SqlText(workFlowId) + "'";

                strlist.Add(backUpSql);
                strlist.Add(strSql);
                strlist.Add(strSql2);

                // The three statements are passed in one call, and a positive count is read as
                // success.
                int rsCount = Callemex.Utils.DataAccessor.ExecuteNonQuery(strlist);
                if (rsCount > 0)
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
            catch (System.Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据移交记录ID删除移交记录
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            MsResult result = new MsResult();
            List<string> sqlStringList = new List<string>();
            try
            {
                // recordId may be one id or a comma-separated list, because the lookup goes
                // through SqlInList.
                DataTable dt = GetRelationInfoByFlitIds(recordId);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    { 
                        // Each link row yields three statements: reset the asset, delete that
                        // exact asset-and-record link, delete the header. A header with several
                        // assets gets the same header DELETE several times, and the later copies
                        // match no row.
                        sqlStringList.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL where ASM_A1_10=" + dt.Rows[i]["assetsId"].ToString() + "");
                        sqlStringList.Add(" DELETE FROM ASM_R4 WHERE ASM_R4_10=" + dt.Rows[i]["assetsId"].ToString() + " and ASM_R4_20=" + dt.Rows[i]["flitId"].ToString());
                        sqlStringList.Add(" DELETE FROM ASM_B4 WHERE ASM_B4_10='" + dt.Rows[i]["flitId"].ToString() + "'");
                         
                    }
                }
        
                int rsCount = Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlStringList);
                if (rsCount > 0)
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
            catch (System.Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        //===================================================================== 小平板端调用的方法 ============================================================
        
        #region SaveFlit
        /// <summary>
        /// 保存操作
        /// </summary>
        /// <param name="msFlit"></param>
        /// <returns></returns>
        private MsResult saveFlitInfo(MsMove msFlit)
        {
        
            // Builds every statement for a new record in memory and runs them in one call: the
            // header INSERT, one ASM_R4 link per asset, then one UPDATE of the linked assets.
            // isCheck picks the stage: "0" save, "1" submit, "2" approve. The stage sets the
            // header status and decides whether the current user is stored as modifier or as
            // confirmer.
            LoginUser currUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            // Date only, as FormatType.date asks. It is stored as the modify date or the confirm
            // date depending on isCheck.
            string currentDt = DateLib.GetSysCurDateTime(FormatType.date);
            MsResult result = new MsResult();

            try
            {
                List<string> sqlStringList = new List<string>();

                StringBuilder sbSql = new StringBuilder();
                StringBuilder updateSql = new StringBuilder();
                int maxId = 0;

                #region 20150527添加隐藏字段 4-5行
                //通过更新隐藏的系统字段
                string[] sysFieldsSplits = Callemex.Interface.SessionExt.GetSysFieldSQL("ASM_B4");
                #endregion
                #region 20150601添加隐藏页面3号数据集 5-6行
                // A new record code is generated from a fixed template id and parsed to text. It
                // goes into ASM_B4_90, which the lists show as flitCode and sort by.
                Callemex.Interface.CommonCodeInterface cci = new Callemex.Interface.CommonCodeInterface();
                string code3 = string.Empty;
                System.Xml.Linq.XElement xe3 = cci.CreateCode("052013");
                code3 = cci.ParseCode(xe3);
                #endregion
                // ASM_B4_140 and ASM_B4_150 on the entity are overwritten before the INSERT, with
                // a fixed code and with the current accounting date from AssetBLL, whatever the
                // client sent.
                msFlit.string140 = "116001";
                msFlit.string150 = new AssetBLL().GetCurrentAccountDate();
                sbSql.Append("INSERT INTO ASM_B4 (ASM_B4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_60, ");
                sbSql.Append(" ASM_B4_70,ASM_B4_80,ASM_B4_90,");//------
                sbSql.Append(" ASM_B4_100,ASM_B4_200,ASM_B4_250,ASM_B4_230,ASM_B4_240,");
                sbSql.Append(" ASM_B4_110,ASM_B4_120,ASM_B4_130,ASM_B4_140, ");//------
                sbSql.Append(" ASM_B4_150,ASM_B4_160,ASM_B4_170,ASM_B4_180,ASM_B4_190,ASM_B4_210,");//------
                sbSql.Append(" ASM_B4_220,ASM_B4_260,ASM_B4_270,ASM_B4_280,ASM_B4_290,");//-------
                // The two elements from SessionExt.GetSysFieldSQL form a pair. Element 0 extends
                // the column list here, and element 1 extends the VALUES list at the end. Both
                // must therefore name the same fields in the same order.
                sbSql.Append(sysFieldsSplits[0]).Append(" )");//----1
                sbSql.Append(" VALUES (  ");
                // The id is fetched before any statement runs and is reused as ASM_R4_20 in every
                // link row, so header and links agree without reading the new row back.
                maxId = Callemex.Utils.DataUtils.GetMaxId("ASM_B4", "ASM_B4_10");
                sbSql.Append("'").Append(maxId.ToString()).Append("',");
                sbSql.Append("'").Append(msFlit.receDeptId).Append("',");
                sbSql.Append("'").Append(msFlit.receUserId).Append("',");
                sbSql.Append("'").Append(msFlit.flitAddress.Replace("'","''")).Append("',");
                sbSql.Append("'").Append(msFlit.manageDeptId).Append("',");
                sbSql.Append("'").Append(msFlit.flitDt).Append("',");
                sbSql.Append("'").Append(msFlit.flitMemo.Replace("'","''")).Append("',");
                // '-1' goes into ASM_B4_80 until UpdateAuditStatus writes a workflow instance id
                // there. code3 goes into ASM_B4_90.
                sbSql.Append("'-1','").Append(code3).Append("',");
                // Each branch adds five values, for ASM_B4_100, 200, 250, 230 and 240 in the
                // column order above. Save: status 0, no confirmer, current user and date as
                // modifier. Submit: the same, with status 106003. Approve: status 106002, the
                // current user as confirmer (200) with the date (250), and null modifier fields.
                if (msFlit.isCheck.Equals("0"))//保存
                {
                    sbSql.Append("0,");
                    sbSql.Append("null,");
                    sbSql.Append("null,");
                    sbSql.Append("'").Append(currUser.UserId).Append("',");
                    sbSql.Append("'").Append(currentDt).Append("',");
                }
                else if (msFlit.isCheck.Equals("1"))//提交
                {
                    sbSql.Append("'").Append("106003").Append("',");
                    sbSql.Append("null,");
                    sbSql.Append("null,");
                    sbSql.Append("'").Append(currUser.UserId).Append("',");
                    sbSql.Append("'").Append(currentDt).Append("',");
                }
                else if (msFlit.isCheck.Equals("2"))//审核
                {
                    sbSql.Append("'").Append("106002").Append("',");
                    sbSql.Append(currUser.UserId).Append(",");
                    sbSql.Append("'").Append(currentDt).Append("',");
                    sbSql.Append("null,");
                    sbSql.Append("null,");
                }
                // Free-text fields have single quotes doubled before being wrapped in quotes, so
                // a'b is stored as a'b and does not end the literal early.
                sbSql.Append("'").Append(msFlit.string110.Replace("'","''")).Append("',");
                sbSql.Append("'").Append(msFlit.string120.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.string130.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.string140.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.string150.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.int160.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.int170.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.int180.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.int190.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.category210.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.category220.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.string260.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.string270.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.string280.Replace("'", "''")).Append("',");
                sbSql.Append("'").Append(msFlit.string290.Replace("'", "''")).Append("',");
                sbSql.Append(sysFieldsSplits[1]).Append(")");
                sqlStringList.Add(sbSql.ToString());   //================ 添加主表操作 ======
                // The builder is emptied so the same instance can hold each link INSERT in turn.
                sbSql.Remove(0, sbSql.ToString().Length);

                MsMoveRel msFlitRel = msFlit.flitRel;
                // assetIds is a comma-separated id list. A missing flitRel gives "".
                string assetIds = (null != msFlitRel) ? msFlitRel.assetIds : "";

                string deptId = string.Empty;
                string userId = string.Empty;
                string assetId = string.Empty;

                // One lookup fetches every listed asset. Each asset's current department
                // (ASM_A1_100) and user (ASM_A1_110) are then found in memory and stored on its
                // link as the sending side.
                System.Data.DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);

                //==========  添加资产关联信息操作  =============
                string[] htmlTagAssetIdAndDataSetNumber = assetIds.Split(',');

                for (int j = 0; j < htmlTagAssetIdAndDataSetNumber.Length; j++)
                {
                    assetId = htmlTagAssetIdAndDataSetNumber[j];

                    #region ===拿到资产的部门和使用人

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // The filter reads like " ASM_A1_10=12", and the first matching row is
                        // used.
                        DataRow[] rows = ds.Tables[0].Select(" ASM_A1_10=" + assetId + "");
                        if (rows.Length > 0)
                        {
                            deptId = rows[0]["ASM_A1_100"].ToString();
                            userId = rows[0]["ASM_A1_110"].ToString();
                        }
                    }

                    #endregion

                    // Link columns in order: asset id, record id, sending department, sending
                    // user. These feed oriDeptId and oriUserId in the list queries and the sending
                    // columns in the reports.
                    sbSql.Append("INSERT INTO ASM_R4 (ASM_R4_10,ASM_R4_20,ASM_R4_30,ASM_R4_40) VALUES (");
                    sbSql.Append("'").Append(assetId).Append("',");
                    sbSql.Append("'").Append(maxId.ToString()).Append("',");
                    sbSql.Append("'").Append(deptId).Append("',");
                    sbSql.Append("'").Append(userId).Append("')");
                    sqlStringList.Add(sbSql.ToString());//================ 添加主表操作 ======
                    sbSql.Remove(0, sbSql.ToString().Length);
                }

                // ===================更改资产的最新记录
                if (!string.IsNullOrEmpty(assetIds))
                {
                    #region  是否审核操作false  提交和保存
                    // Save and submit only mark the assets through ASM_A1_370 and ASM_A1_380. The
                    // receiving department, user and location reach the assets only on approval.
                    if (msFlit.isCheck.Equals("0") || msFlit.isCheck.Equals("1"))
                    {
                       updateSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='106001'  WHERE ASM_A1_10 IN (" + assetIds + ")");
                       sqlStringList.Add(updateSql.ToString());
                       updateSql.Clear();
                    }
                    #endregion
                    #region  是否审核操作true
                    else if (msFlit.isCheck.Equals("2"))
                    {
                        // Approve copies each non-empty receiving value onto the assets, and "0"
                        // counts as empty, so receUserId "0" leaves ASM_A1_110 as it was. Every
                        // SET part ends with a comma and the fixed ASM_A1_370/380 part closes the
                        // list, so the statement stays well formed whichever parts are skipped.
                        updateSql.Append("UPDATE ASM_A1 SET ");
                        if (!string.IsNullOrEmpty(msFlit.receDeptId) && !msFlit.receDeptId.Equals("0"))
                        {
                            updateSql.Append(" ASM_A1_100='" + msFlit.receDeptId + "', ");
                        }
                        if (!string.IsNullOrEmpty(msFlit.receUserId) && !msFlit.receUserId.Equals("0"))
                        {
                            updateSql.Append(" ASM_A1_110='" + msFlit.receUserId + "', ");
                        }
                        if (!string.IsNullOrEmpty(msFlit.flitAddress) && !msFlit.flitAddress.Equals("0"))
                        {
                            updateSql.Append(" ASM_A1_260='" + msFlit.flitAddress + "', ");
                        }
                        if (!string.IsNullOrEmpty(msFlit.string130) && !msFlit.string130.Equals("0"))
                        {
                            updateSql.Append(" ASM_A1_580='" + msFlit.string130.Replace("'","''") + "', ");
                        }
                        if (!string.IsNullOrEmpty(msFlit.manageDeptId) && !msFlit.manageDeptId.Equals("0"))
                        {
                            updateSql.Append("ASM_A1_160='" + msFlit.manageDeptId + "', ");
                        }
                        updateSql.Append(" ASM_A1_370='051000',ASM_A1_380=NULL   WHERE ASM_A1_10 IN (" + assetIds + ")");  

                        sqlStringList.Add(updateSql.ToString());
                        updateSql.Clear();
                    }
                    #endregion
                }

                // A positive count, as DataAccessor reports it for the whole list, is read as
                // success, and the new header id is returned as resultNum.
                int rsCount = Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlStringList);
                if (rsCount > 0)
                {
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (System.Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// 修改操作
        /// </summary>
        /// <param name="msFlit"></param>
        /// <returns></returns>
        private MsResult updateFlitInfo(MsMove msFlit)
        {
            // Rewrites an existing header in place. isCheck picks the status written and which
            // user-and-date pair is stamped. ASM_B4_140, ASM_B4_150 and the link rows are not
            // touched, so the asset set cannot change here. Only approval writes to the asset
            // rows, using the ids in flitRel.
            string currentDt = DateLib.GetSysCurDateTime(FormatType.date);
            LoginUser currUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            MsResult result = new MsResult();
            try
            {
                List<string> sqlStringList = new List<string>();

                StringBuilder sbSql = new StringBuilder();

                MsMoveRel msFlitRel = msFlit.flitRel;
                string assetIds = (null != msFlitRel) ? msFlitRel.assetIds : "";

                if (null != msFlit)
                { 
                    // Save: status 106001, with the current user and date stamped as modifier
                    // (ASM_B4_230 and ASM_B4_240).
                    if (msFlit.isCheck.Equals("0"))//保存
                    {
                        sbSql.Append(" UPDATE ASM_B4 SET ASM_B4_20='" + msFlit.receDeptId + "',ASM_B4_30='" + msFlit.receUserId + "', ");//收方人员
                        
                            sbSql.Append(" ASM_B4_40='" + msFlit.flitAddress.Replace("'", "''") + "',ASM_B4_50='" + msFlit.manageDeptId + "',");
                            sbSql.Append(" ASM_B4_60='" + msFlit.flitDt.Replace("'", "''") + "',ASM_B4_70='" + msFlit.flitMemo.Replace("'", "''") + "',");
                        sbSql.Append(" ASM_B4_100='106001' ,ASM_B4_110='" + msFlit.string110.Replace("'", "''") + "',");//安装人
                        sbSql.Append(" ASM_B4_120='" + msFlit.string120.Replace("'", "''") + "',ASM_B4_130='" + msFlit.string130.Replace("'", "''") + "' ,");//安装单位
                        sbSql.Append(" ASM_B4_160='" + msFlit.int160.Replace("'", "''") + "',ASM_B4_170='" + msFlit.int170.Replace("'", "''") + "' ,");//合同附件
                        sbSql.Append(" ASM_B4_180='" + msFlit.int180.Replace("'", "''") + "',ASM_B4_190='" + msFlit.int190.Replace("'", "''") + "' ,");//验收附件
                        sbSql.Append(" ASM_B4_210='" + msFlit.category210.Replace("'", "''") + "' ,");//质保期限
                        sbSql.Append(" ASM_B4_220='" + msFlit.category220.Replace("'", "''") + "',");//是否重要物资
                        sbSql.Append(" ASM_B4_230='" + currUser.UserId + "',ASM_B4_240='" + currentDt + "',");//更改人员和更改时间
                        sbSql.Append(" ASM_B4_260='" + msFlit.string260.Replace("'", "''") + "' ,");//保修联系人
                        sbSql.Append(" ASM_B4_270='" + msFlit.string270.Replace("'", "''") + "',ASM_B4_280='" + msFlit.string280.Replace("'", "''") + "' ,");//保修联系人电话，保修联系地址
                        sbSql.Append(" ASM_B4_290='" + msFlit.string290.Replace("'", "''") + "' ");//资产编号
                         
                        // flitRecId is appended without quotes, so it must be a bare numeric id.
                        sbSql.Append(" where ASM_B4_10=" + msFlit.flitRecId);
                        sqlStringList.Add(sbSql.ToString());
                        sbSql.Clear();
                    }
                    else if (msFlit.isCheck.Equals("1"))//提交
                    {
                        // Submit: the same columns as save, but with status 106003.
                        sbSql.Append(" UPDATE ASM_B4 SET ASM_B4_20='" + msFlit.receDeptId + "',ASM_B4_30='" + msFlit.receUserId + "', ");//收方人员
                        
                            sbSql.Append(" ASM_B4_40='" + msFlit.flitAddress + "',ASM_B4_50='" + msFlit.manageDeptId + "',");
                            sbSql.Append(" ASM_B4_60='" + msFlit.flitDt.Replace("'", "''") + "',ASM_B4_70='" + msFlit.flitMemo.Replace("'", "''") + "',");
                     
                        sbSql.Append(" ASM_B4_100='106003' ,ASM_B4_110='" + msFlit.string110.Replace("'", "''") + "',");//安装人
                        sbSql.Append(" ASM_B4_120='" + msFlit.string120.Replace("'", "''") + "',ASM_B4_130='" + msFlit.string130.Replace("'", "''") + "' ,");//安装单位
                        sbSql.Append(" ASM_B4_160='" + msFlit.int160.Replace("'", "''") + "',ASM_B4_170='" + msFlit.int170.Replace("'", "''") + "' ,");//合同附件
                        sbSql.Append(" ASM_B4_180='" + msFlit.int180.Replace("'", "''") + "',ASM_B4_190='" + msFlit.int190.Replace("'", "''") + "' ,");//验收附件
                        sbSql.Append(" ASM_B4_210='" + msFlit.category210.Replace("'", "''") + "' ,");//质保期限
                        sbSql.Append(" ASM_B4_220='" + msFlit.category220.Replace("'", "''") + "',");//是否重要物资
                        sbSql.Append(" ASM_B4_230='" + currUser.UserId + "',ASM_B4_240='" + currentDt + "',");//更改人员和更改时间
                        sbSql.Append(" ASM_B4_260='" + msFlit.string260.Replace("'", "''") + "' ,");//保修联系人
                        sbSql.Append(" ASM_B4_270='" + msFlit.string270.Replace("'", "''") + "',ASM_B4_280='" + msFlit.string280.Replace("'", "''") + "' ,");//保修联系人电话，保修联系地址
                        sbSql.Append(" ASM_B4_290='" + msFlit.string290.Replace("'", "''") + "' ");//关联资产编号

                        sbSql.Append(" where ASM_B4_10=" + msFlit.flitRecId);
                        sqlStringList.Add(sbSql.ToString());
                        sbSql.Clear();

                    }
                    else if (msFlit.isCheck.Equals("2"))//审核
                    {
                        // Approve: status 106002, stamped with the confirmer pair ASM_B4_200 and
                        // ASM_B4_250 instead of the modifier pair. A second UPDATE then copies the
                        // receiving values onto the assets.
                        sbSql.Append(" UPDATE ASM_B4 SET ASM_B4_20='" + msFlit.receDeptId + "',ASM_B4_30='" + msFlit.receUserId + "', ");//收方人员
                       
                            sbSql.Append(" ASM_B4_40='" + msFlit.flitAddress + "',ASM_B4_50='" + msFlit.manageDeptId + "',");
                            sbSql.Append(" ASM_B4_60='" + msFlit.flitDt.Replace("'", "''") + "',ASM_B4_70='" + msFlit.flitMemo.Replace("'", "''") + "',");
                     
                        sbSql.Append(" ASM_B4_100='106002' ,ASM_B4_110='" + msFlit.string110.Replace("'", "''") + "',");//安装人
                        sbSql.Append(" ASM_B4_120='" + msFlit.string120.Replace("'", "''") + "',ASM_B4_130='" + msFlit.string130.Replace("'", "''") + "' ,");//安装单位
                        sbSql.Append(" ASM_B4_160='" + msFlit.int160.Replace("'", "''") + "',ASM_B4_170='" + msFlit.int170.Replace("'", "''") + "' ,");//合同附件
                        sbSql.Append(" ASM_B4_180='" + msFlit.int180.Replace("'", "''") + "',ASM_B4_190='" + msFlit.int190.Replace("'", "''") + "' ,");//验收附件
                        sbSql.Append(" ASM_B4_210='" + msFlit.category210.Replace("'", "''") + "' ,");//质保期限
                        sbSql.Append(" ASM_B4_220='" + msFlit.category220.Replace("'", "''") + "',");//是否重要物资
                        sbSql.Append(" ASM_B4_200='" + currUser.UserId + "',ASM_B4_250='" + currentDt + "',");//审核人员和时间
                        sbSql.Append(" ASM_B4_260='" + msFlit.string260.Replace("'", "''") + "' ,");//保修联系人
                        sbSql.Append(" ASM_B4_270='" + msFlit.string270.Replace("'", "''") + "',ASM_B4_280='" + msFlit.string280.Replace("'", "''") + "' ,");//保修联系人电话，保修联系地址
                        sbSql.Append(" ASM_B4_290='" + msFlit.string290.Replace("'", "''") + "' ");//关联资产编号
                        sbSql.Append(" where ASM_B4_10=" + msFlit.flitRecId);
                        sqlStringList.Add(sbSql.ToString());
                        sbSql.Clear();

                        // Same rule as in saveFlitInfo: each non-empty, non-"0" value adds one SET
                        // part ending with a comma, and the fixed ASM_A1_370/380 part ends the
                        // list.
                        sbSql.Append(" UPDATE ASM_A1 SET ");

                        if (!string.IsNullOrEmpty(msFlit.receDeptId) && !msFlit.receDeptId.Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_100='" + msFlit.receDeptId + "',");
                        }
                        if (!string.IsNullOrEmpty(msFlit.receUserId) && !msFlit.receUserId.Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_110='" + msFlit.receUserId + "', ");
                        }
                        if (!string.IsNullOrEmpty(msFlit.flitAddress) && !msFlit.flitAddress.Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_260='" + msFlit.flitAddress + "',");
                        }
                        if (!string.IsNullOrEmpty(msFlit.string130) && !msFlit.string130.Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_580='" + msFlit.string130.Replace("'", "''") + "', ");
                        }
                        if (!string.IsNullOrEmpty(msFlit.manageDeptId) && !msFlit.manageDeptId.Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_160='" + msFlit.manageDeptId + "',");
                        }
                        sbSql.Append(" ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (" + assetIds + ")");
                        sqlStringList.Add(sbSql.ToString());
                        sbSql.Clear();

                    }
                }

                int rsCount = Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlStringList);
                if (rsCount > 0)
                {
                    // On success resultNum carries back the id of the header that was updated.
                    result.resultNum = msFlit.flitRecId.ToString();
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                }
            }
            catch (System.Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        #endregion


        /// <summary>
        /// 根据移交Id获取移交相关信息
        /// </summary>
        /// <param name="flitIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByFlitIds(string flitIds)
        {
           
            // Returns one row per link of each requested header, with the header fields repeated
            // on every row. flitIds "3,7" becomes IN ('3','7'). The LEFT JOIN keeps a header with
            // no links as a row whose assetsId is DBNull. Empty or null input returns null without
            // a query, so callers test for null first.
            DataTable dataTable = null;
            if (!string.IsNullOrEmpty(flitIds))
            {
                string sql = "  select ASM_R4_10 as assetsId, ASM_R4_20 as flitId,"+
                    "   ASM_B4_20 as receiveDeptId ,ASM_B4_30 as receivePersonId,ASM_B4_40,ASM_B4_50,ASM_B4_130 "+
                    "  from ASM_B4 left join ASM_R4 on ASM_R4_20=ASM_B4_10 "+
                    "  where ASM_B4_10 IN (" + SqlInList(flitIds) + ")";

                 // Only the first result table is kept.
                 dataTable = Callemex.Utils.DataAccessor.ExecuteDataSet(sql).Tables[0];
            }
            return dataTable;
        }

        /// <summary>
        /// 确认移交资产操作
        /// </summary>
        /// <param name="dtFlitRelation">移交相关信息</param>
        /// <performance>
        /// 1.根据移交Id获取移交相关信息
        /// 2.根据相关信息来更新资产相关信息 状态为库管复核
        /// </performance>
        /// <returns></returns>
        public MsResult ConfirmFlit(DataTable dtFlitRelation)
        {
            // Expects the column layout that GetRelationInfoByFlitIds returns: assetsId, flitId,
            // receiveDeptId, receivePersonId, ASM_B4_40, ASM_B4_50, ASM_B4_130. Each row updates
            // one asset and then its header, so a header with several assets is updated once per
            // row with the same values. A null or empty table runs nothing and returns an MsResult
            // with no fields set.
            LoginUser loginUserInfo = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string currentDt = DateLib.GetSysCurDateTime(FormatType.date);

            MsResult result = new MsResult();

            List<string> sql = new List<string>();
            StringBuilder sbSql = new StringBuilder();
        
            try
            {
                if (dtFlitRelation != null && dtFlitRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtFlitRelation.Rows.Count; i++)
                    {
                        // The status part comes first so the SET list never starts with a comma.
                        // The optional parts follow it.
                        sbSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001002' ,  ");//资产状态为入库

                        if (!string.IsNullOrEmpty(dtFlitRelation.Rows[i]["receiveDeptId"].ToString()) && !dtFlitRelation.Rows[i]["receiveDeptId"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_100='" + dtFlitRelation.Rows[i]["receiveDeptId"].ToString() + "',");
                        }
                        if (!string.IsNullOrEmpty(dtFlitRelation.Rows[i]["receivePersonId"].ToString()) && !dtFlitRelation.Rows[i]["receivePersonId"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_110='" + dtFlitRelation.Rows[i]["receivePersonId"].ToString() + "', ");
                        }
                        // Header-to-asset mapping: ASM_B4_40 to ASM_A1_260, ASM_B4_130 to
                        // ASM_A1_580, ASM_B4_50 to ASM_A1_160. Each part is skipped when its value
                        // is empty or "0".
                        if (!string.IsNullOrEmpty(dtFlitRelation.Rows[i]["ASM_B4_40"].ToString()) && !dtFlitRelation.Rows[i]["ASM_B4_40"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_260='" + dtFlitRelation.Rows[i]["ASM_B4_40"].ToString() + "',");
                        }
                        if (!string.IsNullOrEmpty(dtFlitRelation.Rows[i]["ASM_B4_130"].ToString()) && !dtFlitRelation.Rows[i]["ASM_B4_130"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_580='" + dtFlitRelation.Rows[i]["ASM_B4_130"].ToString().Replace("'","''") + "', ");
                        }
                        if (!string.IsNullOrEmpty(dtFlitRelation.Rows[i]["ASM_B4_50"].ToString()) && !dtFlitRelation.Rows[i]["ASM_B4_50"].ToString().Equals("0"))
                        {
                            sbSql.Append(" ASM_A1_160='" + dtFlitRelation.Rows[i]["ASM_B4_50"].ToString() + "',");
                        }
                        sbSql.Append(" ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 =" + dtFlitRelation.Rows[i]["assetsId"].ToString() + " ");
                        sql.Add(sbSql.ToString());//================ 添加更新资产操作 ======
                        // The builder is emptied before the header statement for the same row is
                        // built.
                        sbSql.Remove(0, sbSql.Length);

                        // The header gets status 106002, with the current user as confirmer and
                        // today's date. flitId is appended without quotes.
                        sbSql.Append(" UPDATE ASM_B4 SET ASM_B4_100='106002',ASM_B4_200='" + loginUserInfo.UserId + "',ASM_B4_250='" + currentDt + "' WHERE ASM_B4_10=" + dtFlitRelation.Rows[i]["flitId"].ToString() + "");
                        sql.Add(sbSql.ToString());//================ 添加更新移交操作 ======
                        sbSql.Remove(0, sbSql.Length);
                    }

                    int rsCount = Callemex.Utils.DataAccessor.ExecuteNonQuery(sql);
                    if (rsCount > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "保存成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "保存失败！";
                    }
                }
            }
            catch (System.Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// 根据移交ID验证是否已经提交过移交过数据
        /// </summary>
        /// <param name="flitId"></param>
        /// <returns></returns>
        public string ValidateFlitStatus(string flitId)
        {
            // Returns the codes of the given headers that are already in status 106002 or 106003,
            // so a caller can refuse to submit them again. For two such headers with codes X1 and
            // X2 the builder holds "【X1】、【X2】、", and cutting the trailing separator gives
            // "【X1】、【X2】". With no such header the result is "".
            string sql = "SELECT ASM_B4_10 as flitId,ASM_B4_90 as flitCode,ASM_B4_100 as filtStatus "+
                         " from ASM_B4  where ASM_B4_10 IN (" + SqlInList(flitId) + ")";
            StringBuilder sb = new StringBuilder();
            string flitCode = string.Empty;

            DataTable dt = Callemex.Utils.DataAccessor.ExecuteDataSet(sql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["filtStatus"].ToString().Equals("106002") || dt.Rows[i]["filtStatus"].ToString().Equals("106003"))
                    {
                        sb.Append("【").Append(dt.Rows[i]["flitCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    // LastIndexOf finds the separator after the last code, and Substring keeps
                    // everything before it.
                    flitCode = sb.ToString().Substring(0, sb.ToString().LastIndexOf('、'));
                }
            }
            return flitCode;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal: a'b becomes
        /// a''b. null stays null, which string concatenation then treats as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlInList(string ids)
        {
            // Turns a comma-separated list into quoted literals for IN. Each part is trimmed and
            // quote-doubled, so "3, 7" becomes "'3','7'". An empty string gives "''", which
            // matches only empty values.
            return ids == null ? null : "'" + string.Join("','", ids.Split(',').Select(id => SqlText(id.Trim())).ToArray()) + "'";
        }

        /// <summary>
        /// 获取移动前资产信息列表
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public DataSet GetAssetInfobeforMove(string operType,MsQuery msAstQuery) 
        {
            // Returns current asset data together with the department and user each asset had
            // before a move, taken from the link rows. Derived table P holds every link, so an
            // asset linked to several moves yields one row per link unless the query text
            // restricts $$flitId$$. Any exception is swallowed and an empty DataSet is returned.
            DataSet dsResult = new DataSet();
         
            SysRightInterface sri = new SysRightInterface();
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append(" SELECT ASM_A1_10 AS assetId,ASM_A1_20 AS assetCode,ASM_A1_50 AS assetName,A.BAS_A1_40 AS assetCate, ");
                sb.Append(" B.DIC_A4_40 AS assetFenlei,ASM_A1_90 AS quantity,D.SYS_A2_20 AS CurDept, ");
                sb.Append(" U.SYS_A1_40 AS CurUser,ASM_A1_270 AS assetOriWorth,ASM_A1_290 AS buyDate, ");
                sb.Append(" P.oldDept AS OldDept,P.oldUser AS OldUser ");
                sb.Append(" FROM ASM_A1 LEFT JOIN BAS_A1 A ON A.BAS_A1_30=ASM_A1_60 ");
                sb.Append(" LEFT JOIN DIC_A4 B ON B.DIC_A4_10=ASM_A1_80 ");
                sb.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ASM_A1_100 ");
                sb.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_A1_110 ");
                sb.Append(" LEFT JOIN ( ");
                sb.Append(" SELECT ASM_R4_10,ASM_R4_20,OD.SYS_A2_20 AS oldDept,OU.SYS_A1_40 AS oldUser");
                sb.Append(" FROM ASM_R4 LEFT JOIN SYS_A2 OD ON OD.SYS_A2_10=ASM_R4_30 ");
                sb.Append(" LEFT JOIN SYS_A1 OU ON OU.SYS_A1_10=ASM_R4_40");
                sb.Append(" ) AS P ON P.ASM_R4_10=ASM_A1_10  WHERE ASM_A1_70='0' ");

                string queryWhere = string.Empty;
                if (!string.IsNullOrEmpty(msAstQuery.queryText))
                {

                    // The query text gets its own leading AND because the fixed WHERE already
                    // holds ASM_A1_70='0'. The placeholders are replaced afterwards, which changes
                    // nothing on an empty string.
                    queryWhere += " AND " + msAstQuery.queryText;
                }

                queryWhere = queryWhere.Replace("$$assetId$$", "ASM_A1_10");

                // $$flitId$$ maps to the derived table's record column, so "$$flitId$$ = 5"
                // becomes "P.ASM_R4_20 = 5".
                queryWhere = queryWhere.Replace("$$flitId$$", "P.ASM_R4_20");

                if (!string.IsNullOrEmpty(queryWhere))
                {
                    sb.Append(queryWhere);
                }
                sb.Append(" ORDER BY ASM_A1_10 DESC");
                dsResult = DataAccessor.ExecuteDataSet(sb.ToString());
                sb.Clear();
            }
            catch
            {

            }
            return dsResult;
        }

        /// <summary>
        /// 获取资产移交信息
        /// </summary>
        /// <param name="msQuery">按客户端条件传递</param>
        /// <returns>符合条件的移交信息集合</returns>
        public DataSet GetFlitDetail(MsQuery msQuery)
        {
            // Returns one row per asset per move for the detail grid, filtered by the query text
            // and the menu data right. ID joins both keys, so asset 12 in move 5 gives "12_5",
            // which stays unique when one asset appears in several moves. The RIGHT JOIN keeps
            // every move, but the WHERE test on A.ASM_A1_70 drops rows without an asset.
            SysCommonInterface sci = new SysCommonInterface();
            SysRightInterface sri = new SysRightInterface();
            WorkFlowInterface wfi = new WorkFlowInterface();
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            string sqlRight = sri.SysMenuDataRight(loginUser, msQuery.menuId, "1");

            string sqlWhere = msQuery.queryText;

            if (!string.IsNullOrEmpty(sqlWhere))
            {
                // These placeholders carry filt names but still map to the receiving user and
                // department columns ASM_B4_30 and ASM_B4_20.
                sqlWhere = sqlWhere.Replace("$$filtUserId$$", "ASM_B4_30");
                sqlWhere = sqlWhere.Replace("$$filtDeptId$$", "ASM_B4_20");
                sqlWhere = sqlWhere.Replace("$$flitDt$$", "ASM_B4_60");
            }
            #region Sql语句

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT  cast(ASM_A1_10 AS VARCHAR(10))+'_'+cast(B.ASM_B4_10 AS VARCHAR(10)) AS ID, ");
            sb.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
            sb.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B4_90 AS FILTCODE, B.ASM_B4_10 as MOVEID,");
            sb.Append(" S2.SYS_A2_20 AS FILTDEPTNAME,S1.SYS_A1_40 AS FILTUSERNAME,B.ASM_B4_60 AS FILTDATE,");
            sb.Append(" B.ASM_B4_70 AS FILTMEMO,C.BAS_A1_40 AS FILTSTATE FROM ASM_A1 A");
            sb.Append(" LEFT JOIN ASM_R4 R ON R.ASM_R4_10=A.ASM_A1_10");
            sb.Append(" RIGHT JOIN ASM_B4 B ON B.ASM_B4_10 = R.ASM_R4_20");
            sb.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B4_20 = S2.SYS_A2_10 ");
            sb.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B4_30 = S1.SYS_A1_10 ");
            sb.Append(" LEFT JOIN BAS_A1 C ON ASM_B4_100 = C.BAS_A1_30 ");
            sb.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80 = D.DIC_A4_10");
            sb.Append(" WHERE A.ASM_A1_70='0' AND ");
            sb.Append(sqlWhere).Append(" AND ").Append(sqlRight);
            sb.Append(" ORDER BY B.ASM_B4_60 DESC");

            #endregion
            // The query runs with no catch, so database errors reach the caller.
            return DataAccessor.ExecuteDataSet(sb.ToString());
        }
 
        /// <summary>
        /// 保存调拨单(小平板)
        /// </summary>
        /// <param name="msFlit">调拨单实体</param>
        /// <param name="loginUserId">登录者ID</param>
        public List<string> NewWebFlit(MsMove msFlit, string loginUserId)
        {
            // Tablet save of a new transfer. isCheck is forced to "0", the header is written with
            // status 106001, and one link plus one asset mark is added per asset. The list runs
            // only if every asset passes the stock check; a single failure empties it and nothing
            // is written. The result has two items: the new id and a message, or "-1" and a
            // failure message.
            List<string> msResult = new List<string>();//返回值
            List<string> sqlList = new List<string>();//储存SQL语句

            StringBuilder strSqlA4 = new StringBuilder();
            StringBuilder strSqlB4 = new StringBuilder();

            int moveId = 0;

            #region 20150601添加隐藏页面3号数据集 5-6行
            Callemex.Interface.CommonCodeInterface cci = new Callemex.Interface.CommonCodeInterface();
            string code3 = string.Empty;
            System.Xml.Linq.XElement xe3 = cci.CreateCode("052013");
            code3 = cci.ParseCode(xe3);
            #endregion

            msFlit.string140 = "116001";

            // As in saveFlitInfo, ASM_B4_140 and ASM_B4_150 take a fixed code and the current
            // accounting date regardless of input.
            msFlit.string150 = new AssetBLL().GetCurrentAccountDate();

            msFlit.isCheck = "0";

            #region 添加主表语句

            // The column list differs from saveFlitInfo: ASM_B4_200 is filled from int200, and
            // there are no modifier, system or 250 to 290 columns.
            strSqlB4.Append("INSERT INTO ASM_B4 (ASM_B4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_60, ");
            strSqlB4.Append(" ASM_B4_70,ASM_B4_80,ASM_B4_90,ASM_B4_100,ASM_B4_110,ASM_B4_120,ASM_B4_130,ASM_B4_140,");
            strSqlB4.Append(" ASM_B4_150,ASM_B4_160,ASM_B4_170,ASM_B4_180,ASM_B4_190,ASM_B4_200,ASM_B4_210,");
            strSqlB4.Append(" ASM_B4_220)");
            strSqlB4.Append(" VALUES (  ");
            moveId = Callemex.Utils.DataUtils.GetMaxId("ASM_B4", "ASM_B4_10");
            strSqlB4.Append("'").Append(moveId.ToString()).Append("',");
            strSqlB4.Append("'").Append(msFlit.receDeptId).Append("',");
            strSqlB4.Append("'").Append(msFlit.receUserId).Append("',");
            strSqlB4.Append("'").Append(msFlit.flitAddress).Append("',");//调入方存放地点
            strSqlB4.Append("'").Append(msFlit.manageDeptId).Append("',");
            strSqlB4.Append("'").Append(msFlit.flitDt.Replace("'", "''")).Append("',");//调拨时间
            strSqlB4.Append("'").Append(msFlit.flitMemo.Replace("'", "''")).Append("',");//调拨备注
            strSqlB4.Append("'-1','").Append(code3).Append("',");
            //新平板===状态管理    106001=已登记 106002=已确认（库管复核） 106003=已登记（待复核） 
            strSqlB4.Append("'").Append("106001").Append("',");
            strSqlB4.Append("'").Append(msFlit.string110.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.string120.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.string130.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.string140.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.string150.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.int160.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.int170.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.int180.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.int190.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.int200.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.category210.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.category220.Replace("'", "''")).Append("')");//资产备注

            sqlList.Add(strSqlB4.ToString());
            strSqlB4.Remove(0, strSqlB4.ToString().Length);

            #endregion

            #region 添加明细语句

            string deptId = string.Empty;
            string userId = string.Empty;
            string assetId = string.Empty;

            // 移交功能关联资产表编号集合
            MsMoveRel msFlitRel = msFlit.flitRel;
            string assetIds = (null != msFlitRel) ? msFlitRel.assetIds : "";

            //获取资产信息
            DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);

            // assetIds and string290 are read side by side: part i of string290 is the asset code
            // used when asset id i is "0". For assetIds "12,0" and string290 ",A-7", asset 12 is
            // found by id and the second asset by code A-7. string290 therefore needs at least as
            // many parts as assetIds.
            string[] htmlTagAssetIdAndDataSetNumber = assetIds.Split(',');
            string[] htmlTagNumbers = msFlit.string290.Split(',');
            StringBuilder updateSql = new StringBuilder();
            int j = htmlTagAssetIdAndDataSetNumber.Length;
            for (int i = 0; i < j; i++)
            {
                assetId = htmlTagAssetIdAndDataSetNumber[i];

                #region ===小平板之外的拿到资产的部门和使用人

                // Any id other than "0" takes its department and user from the DataSet fetched
                // above.
                if (assetId != "0")
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataRow[] rows = ds.Tables[0].Select(" ASM_A1_10=" + assetId + "");
                        if (rows.Length > 0)
                        {
                            deptId = rows[0]["ASM_A1_100"].ToString();
                            userId =  rows[0]["ASM_A1_110"].ToString();
                        }
                    }
                }

                #endregion
                #region ===小平板里的根据编号拿到和部门和使用人

                // For id "0" the asset is looked up by code among rows with asm_a1_70=0. If
                // several rows match, the last one read wins. If none match, assetId stays "0".
                if (assetId == "0" && htmlTagNumbers[i].ToString() != "")
                {
                    IDataReader reader = Callemex.Utils.DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + htmlTagNumbers[i].ToString().Replace("'", "''") + "'");
                    while (reader.Read())
                    {
                        assetId = reader["asm_a1_10"].ToString(); //----gets the asstID
                        deptId = reader["ASM_A1_100"].ToString();
                        userId = reader["ASM_A1_110"].ToString();
                    }
                    // This reader sits outside a using block, so it is closed here by hand before
                    // the next asset is handled.
                    reader.Close();
                }

                #endregion

                // The link INSERT is built before the check but is added to the list only if the
                // asset passes.
                strSqlA4.Append("INSERT INTO ASM_R4 (ASM_R4_10,ASM_R4_20,ASM_R4_30,ASM_R4_40) VALUES (");
                strSqlA4.Append("'").Append(assetId).Append("',");//资产ID
                strSqlA4.Append("'").Append(moveId.ToString()).Append("',");
                strSqlA4.Append("'").Append(deptId).Append("',");
                strSqlA4.Append("'").Append(userId).Append("')");

                //验证资产状态是否为在库并且添加
                if (IsCheckAsset(assetId) && GetStatusById(assetId) == "001002")
                {
                    sqlList.Add(strSqlA4.ToString());

                    //因为导拨的第一步保存只是把资产登入了数据库里，所以不用更新到资产表去.到了最后确认的时候才更新到资产表
                    updateSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001'  WHERE ASM_A1_10 IN (" + assetId + ")");
                    sqlList.Add(updateSql.ToString());
                    updateSql.Clear();
                }
                //如果资产状态不是入库，直接清除sql列表,避免影响事务的安全性
                else
                {
                    // Clearing and breaking leaves an empty list, which the final step treats as
                    // failure without calling the database, so the batch is saved whole or not at
                    // all.
                    sqlList.Clear();
                    break;
                }

                strSqlA4.Remove(0, strSqlA4.ToString().Length);
            }
            #endregion

            #region 更改资产状态

            if (!string.IsNullOrEmpty(assetIds))
            {
                #region  是否审核操作false  提交和保存
                if (msFlit.isCheck.Equals("0") || msFlit.isCheck.Equals("1"))
                {
                }
                #endregion
                #region  是否审核操作true
                else if (msFlit.isCheck.Equals("2"))
                {
                    updateSql.Append("UPDATE ASM_A1 SET ");
                    updateSql.Append("ASM_A1_120='" + "001002" + "',");
                    if (!string.IsNullOrEmpty(msFlit.receDeptId) && !msFlit.receDeptId.Equals("0"))
                    {
                        updateSql.Append(" ASM_A1_100='" + msFlit.receDeptId + "', ");
                    }
                    if (!string.IsNullOrEmpty(msFlit.receUserId) && !msFlit.receUserId.Equals("0"))
                    {
                        updateSql.Append(" ASM_A1_110='" + msFlit.receUserId + "', ");
                    }
                    if (!string.IsNullOrEmpty(msFlit.flitAddress) && !msFlit.flitAddress.Equals("0"))
                    {
                        updateSql.Append(" ASM_A1_260='" + msFlit.flitAddress + "', ");
                    }
                    if (!string.IsNullOrEmpty(msFlit.string130) && !msFlit.string130.Equals("0"))
                    {
                        updateSql.Append(" ASM_A1_580='" + msFlit.string130.Replace("'", "''") + "', ");
                    }
                    if (!string.IsNullOrEmpty(msFlit.manageDeptId) && !msFlit.manageDeptId.Equals("0"))
                    {
                        updateSql.Append("ASM_A1_160='" + msFlit.manageDeptId + "', ");
                    }
                    updateSql.Append(" ASM_A1_370='051000'   WHERE ASM_A1_10 IN (" + assetIds + ")");
                    //没有审核过程所以此处不需要设置为NULL
                    sqlList.Add(updateSql.ToString());
                    updateSql.Clear();
                }
                #endregion
            }

            #endregion

            // An empty list yields -1 without touching the database. Otherwise a positive count
            // from the single call counts as success.
            int isSuccess = sqlList.Count > 0 ? Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlList) : -1;

            if (isSuccess > 0)
            {
                msResult.Add(moveId.ToString());//第一个返回值为调拨单ID
                msResult.Add("保存成功!");//第二个返回值为处理信息
            }
            else
            {
                msResult.Add("-1");
                msResult.Add("操作失败:服务器忙,请稍后再试!");
            }

            return msResult;
        }

        /// <summary>
        /// 判断资产编号是否存在
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <returns>如存在返回true，不存在返回false</returns>
        private bool IsCheckAsset(string assetId)
        {
            // Returns true when at least one asset row has this id and asm_a1_70='0'. The id is
            // placed inside IN (...), so a comma list passes if any one of its ids exists.
            bool isCheck = true;          
            string sql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sql);

            if (ds.Tables[0].Rows.Count < 1)
            {
                isCheck = false;
            }
            else
            {               
                isCheck = true;
            }

            return isCheck;
        }

        /// <summary>
        /// 根据资产ID获取资产状态
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <returns>资产状态</returns>
        private string GetStatusById(string assetId)
        {
            // Returns ASM_A1_120 of the first matching asset with asm_a1_70='0', or "" when
            // nothing matches. "" never equals 001002, so a missing asset fails the caller's
            // check.
            string assetCode = string.Empty;
            string sql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sql);

            if (ds.Tables[0].Rows.Count < 1)
            {
                assetCode = "";
            }
            else
            {
                assetCode = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }

            return assetCode;
        }



        /// <summary>
        /// 小平板端使用的资产调拨(折迁资产调拨)
        /// </summary>
        /// <param name="msFlit">调拨单实体</param>
        /// <param name="assetIds">资产Id集合</param>
        public EamMsResult EamNewWebFlit(EamMsMove msFlit,string assetIds)
        {
            //返回值
            EamMsResult eamMsResult=new EamMsResult();

            //储存SQL语句
            List<string> sqlList = new List<string>();

            
            // Tablet variant that takes the asset ids as a separate argument. It follows the same
            // header-then-links flow and the same all-or-nothing stock check as NewWebFlit. There
            // is no lookup by asset code, so every id must be a real asset id. On success
            // ResultCode also returns the generated record code.
            StringBuilder strSqlB4 = new StringBuilder();

            int moveId = 0;

            #region 20150601添加隐藏页面3号数据集 5-6行
            Callemex.Interface.CommonCodeInterface cci = new Callemex.Interface.CommonCodeInterface();
            string code3 = string.Empty;
            System.Xml.Linq.XElement xe3 = cci.CreateCode("052013");
            code3 = cci.ParseCode(xe3);
            #endregion



            #region 添加移交主表语句

            strSqlB4.Append("INSERT INTO ASM_B4 (ASM_B4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_60, ");
            strSqlB4.Append(" ASM_B4_70,ASM_B4_80,ASM_B4_90,ASM_B4_100,ASM_B4_110,ASM_B4_120,ASM_B4_130,ASM_B4_140,");
            strSqlB4.Append(" ASM_B4_150,ASM_B4_160,ASM_B4_170,ASM_B4_180,ASM_B4_190,ASM_B4_200,ASM_B4_210,");
            strSqlB4.Append(" ASM_B4_220)");
            strSqlB4.Append(" VALUES (  ");
            moveId = Callemex.Utils.DataUtils.GetMaxId("ASM_B4", "ASM_B4_10");
            strSqlB4.Append("'").Append(moveId.ToString()).Append("',");
            strSqlB4.Append("'").Append(msFlit.receDeptId).Append("',");
            strSqlB4.Append("'").Append(msFlit.receUserId).Append("',");
            strSqlB4.Append("'").Append(msFlit.flitAddress).Append("',");//调入方存放地点
            strSqlB4.Append("'").Append(msFlit.manageDeptId).Append("',");
            strSqlB4.Append("'").Append(msFlit.flitDt.Replace("'", "''")).Append("',");//调拨时间
            strSqlB4.Append("'").Append(msFlit.flitMemo.Replace("'", "''")).Append("',");//调拨备注
            strSqlB4.Append("'-1','").Append(code3).Append("',");
            //新平板===状态管理    106001=已登记 106002=已确认（库管复核） 106003=已登记（待复核） 
            strSqlB4.Append("'").Append("106001").Append("',");
            // Here ASM_B4_110 to ASM_B4_130 take the ratifying person, the ratifying date and the
            // address name. ASM_B4_140 gets the fixed code, and ASM_B4_150, 190, 200, 210 and 220
            // are stored as empty strings.
            strSqlB4.Append("'").Append(msFlit.ratifyperson.Replace("'", "''")).Append("',");//批准人
            strSqlB4.Append("'").Append(msFlit.ratifydt.Replace("'", "''")).Append("',");//批准时间
            strSqlB4.Append("'").Append(msFlit.flitAddressName.Replace("'", "''")).Append("',");//调入方存放地点
            strSqlB4.Append("'").Append("116001").Append("',");
            strSqlB4.Append("'").Append("").Append("',");
            strSqlB4.Append("'").Append(msFlit.int160.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.int170.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append(msFlit.int180.Replace("'", "''")).Append("',");
            strSqlB4.Append("'").Append("").Append("',");
            strSqlB4.Append("'").Append("").Append("',");
            strSqlB4.Append("'").Append("").Append("',");
            strSqlB4.Append("'").Append("").Append("')");//资产备注

            sqlList.Add(strSqlB4.ToString());
            strSqlB4.Remove(0, strSqlB4.ToString().Length);

            #endregion

            #region 添加明细语句

            string deptId = string.Empty;
            string userId = string.Empty;
            string assetId = string.Empty;
            
            //获取资产信息
            DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);

            //资产Id集合
            string[] htmlTagAssetIdAndDataSetNumber = assetIds.Split(',');
 
            StringBuilder updateSql = new StringBuilder();
            int j = htmlTagAssetIdAndDataSetNumber.Length;
            for (int i = 0; i < j; i++)
            {
                assetId = htmlTagAssetIdAndDataSetNumber[i];

                #region ===小平板之外的拿到资产的部门和使用人

                // Department and user come only from the DataSet here, and there is no code-based
                // fallback for "0".
                if (assetId != "0")
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataRow[] rows = ds.Tables[0].Select(" ASM_A1_10=" + assetId + "");
                        if (rows.Length > 0)
                        {
                            deptId = rows[0]["ASM_A1_100"].ToString();
                            userId = rows[0]["ASM_A1_110"].ToString();
                        }
                    }
                }

                #endregion

                strSqlB4.Append("INSERT INTO ASM_R4 (ASM_R4_10,ASM_R4_20,ASM_R4_30,ASM_R4_40) VALUES (");
                strSqlB4.Append("'").Append(assetId).Append("',");//资产ID
                strSqlB4.Append("'").Append(moveId.ToString()).Append("',");
                strSqlB4.Append("'").Append(deptId).Append("',");
                strSqlB4.Append("'").Append(userId).Append("')");

                //验证资产状态是否为在库并且添加
                if (EamIsCheckAsset(assetId) && EamGetStatusById(assetId) == "001002")
                {
                    sqlList.Add(strSqlB4.ToString());

                    //因为导拨的第一步保存只是把资产登入了数据库里，所以不用更新到资产表去.到了最后确认的时候才更新到资产表
                    updateSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='106001'  WHERE ASM_A1_10 IN (" + assetId + ")");
                    sqlList.Add(updateSql.ToString());
                    updateSql.Clear();
                }
                //如果资产状态不是入库，直接清除sql列表,避免影响事务的安全性
                else
                {
                    // Same all-or-nothing rule as NewWebFlit: one failed asset empties the list,
                    // and the final step reports failure without a database call.
                    sqlList.Clear();
                    break;
                }

                strSqlB4.Remove(0, strSqlB4.ToString().Length);
            }
            #endregion

            int isSuccess = sqlList.Count > 0 ? Callemex.Utils.DataAccessor.ExecuteNonQuery(sqlList) : -1;

            if (isSuccess > 0)
            {
                eamMsResult.ResultNum = "1";
                eamMsResult.ResultMsg = "保存成功";//处理信息
                // code3 is returned only on success, so the caller can show the new record code.
                eamMsResult.ResultCode = code3;
            }
            else
            {
                eamMsResult.ResultNum = "-1";
                eamMsResult.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }

            return eamMsResult;
        }
        /// <summary>
        /// 判断资产编号是否存在
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <returns>如存在返回true，不存在返回false</returns>
        private bool EamIsCheckAsset(string assetId)
        {
            // Same test as IsCheckAsset: true when a row with this id and asm_a1_70='0' exists.
            bool isCheck = true;          
            string sql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count < 1)
            {
                isCheck = false;
            }
            else
            {               
                isCheck = true;
            }
            return isCheck;
        }

        /// <summary>
        /// 根据资产ID获取资产状态
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <returns>资产状态</returns>
        private string EamGetStatusById(string assetId)
        {
            // Same lookup as GetStatusById: the first matching row's ASM_A1_120, or "" when
            // nothing matches.
            string assetCode = string.Empty;
            string sql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sql);

            if (ds.Tables[0].Rows.Count < 1)
            {
                assetCode = "";
            }
            else
            {
                assetCode = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }

            return assetCode;
        }
        #region 明细查询

        #region 调拨Report报表移动框
        /// <summary>
        /// 获取Move数据集
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns>数据集</returns>
        public DataSet GetMoveReport(string recordId)
        {            
            //为报表创建新的数据集
            DataSet newDS = new DataSet();

            #region 调出资产信息查询
                // Builds a report DataSet for one or more headers, with recordId as an unquoted
                // comma list of ASM_B4 ids. "move" holds header fields, "moveRel" the link rows
                // with sending department and user, and "asset" the asset columns from
                // AssetBLL.GetAssetSQL plus the record id and sending side. Each table is added
                // only when it has rows, so a report layout must cope with missing tables.
                StringBuilder strsqlB4 = new StringBuilder();
                StringBuilder strsqlR4 = new StringBuilder();

                #region===主表移动框信息

                strsqlB4.Append(" SELECT distinct ");
                strsqlB4.Append(" B.ASM_B4_90 as 调拨单编号,B1.BAS_A1_40 as 调拨状态,");
                strsqlB4.Append(" U.SYS_A1_40 as 接收方人员,D3.SYS_A2_20 as 接收方部门,");
                strsqlB4.Append(" B.ASM_B4_60 as 登记时间,B.ASM_B4_40 as 接收方存放地点,");
                strsqlB4.Append(" B.ASM_B4_70 as 调拨备注,S1.SYS_A1_40 as 修改人员 ,");
                strsqlB4.Append(" B.ASM_B4_240 as 修改时间,B2.SYS_A1_40 as 录入人员,");
                strsqlB4.Append(" B.ASM_B4_9995 as 创建时间, C2.SYS_A2_20 as 所属部门,B.ASM_B4_10 AS id ");
                // Each join sits in its own parentheses. The seven opening parentheses after FROM
                // match the seven joins, so adding a join needs one more parenthesis here.
                strsqlB4.Append(" FROM (((((((ASM_B4 B");
                strsqlB4.Append(" LEFT JOIN SYS_A2 D ON B.ASM_B4_20 =D.SYS_A2_10 ) ");
                strsqlB4.Append(" LEFT JOIN SYS_A1 U ON B.ASM_B4_30 =U.SYS_A1_10 ) ");
                strsqlB4.Append(" LEFT JOIN SYS_A2 D3 ON B.ASM_B4_20 =D3.SYS_A2_10 ) ");
                strsqlB4.Append(" LEFT JOIN BAS_A1 B1 ON B.ASM_B4_100 =B1.BAS_A1_30 ) ");
                strsqlB4.Append(" LEFT JOIN SYS_A1 B2 ON B.ASM_B4_9994 = B2.SYS_A1_10) ");
                strsqlB4.Append(" LEFT JOIN SYS_A2 C2 ON B.ASM_B4_9991 = C2.SYS_A2_10) ");
                strsqlB4.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B4_230 = S1.SYS_A1_10) ");
                strsqlB4.Append(" where B.ASM_B4_10 IN (").Append(recordId).Append(")");
                strsqlB4.Append(";");
                
                #endregion

                System.Data.DataTable dataTable1 = DataAccessor.ExecuteDataSet(strsqlB4.ToString()).Tables[0];
                strsqlB4.Clear();

                #region===资产移动映射信息
                strsqlR4.Append(" SELECT U.SYS_A1_40 AS 调出方人员,D.SYS_A2_20 as 调出方部门,A.ASM_A1_20 as 资产编号,");
                strsqlR4.Append(" R.ASM_R4_10 AS 资产Id,R.ASM_R4_20 AS id ");
                strsqlR4.Append(" FROM (((ASM_R4 R");
                strsqlR4.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R4_40 = U.SYS_A1_10) ");
                strsqlR4.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R4_30 = D.SYS_A2_10) ");
                strsqlR4.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R4_10) ");
                // The asset filter comes from GetAssetIdForMove for the same records, so it
                // repeats the record filter through a second query.
                strsqlR4.Append(" where R.ASM_R4_20 in (").Append(recordId).Append(") and R.ASM_R4_10 in (").Append(GetAssetIdForMove(recordId));
                strsqlR4.Append(") ");
                strsqlR4.Append(";");
                System.Data.DataTable dataTable3 = DataAccessor.ExecuteDataSet(strsqlR4.ToString()).Tables[0];
                strsqlR4.Clear();
                #endregion

                System.Data.DataTable dataTable2 = null;
                // For each record id, GetAssetSQL wraps a subquery of that record's asset ids into
                // a full asset query. An id column is then appended so every asset row carries its
                // record.
                string[] tempIds = recordId.Split(',');
                if (tempIds.Length > 0)
                {
                    AssetBLL assetBLL=new AssetBLL();

                    for(int i=0;i<tempIds.Length;i++)
                    {
                        string sqlText2="SELECT ASM_R4_10 FROM ASM_R4 WHERE ASM_R4_20=" + tempIds[i] + "";
                        string tempSql = assetBLL.GetAssetSQL(sqlText2);

                        System.Data.DataTable assetTable = DataAccessor.ExecuteDataSet(tempSql).Tables[0];
                        System.Data.DataColumn dataC = new System.Data.DataColumn("id", typeof(System.String));
                        assetTable.Columns.Add(dataC);

                        if (null ==dataTable2)
                        {
                            // The combined table takes its schema from the first record's result
                            // through Clone, which copies columns only. Every record uses the same
                            // query shape, so the columns line up.
                            dataTable2 = assetTable.Clone();
                        }


                        foreach (System.Data.DataRow dr in assetTable.Rows)
                        {
                            dr["id"] = tempIds[i];
                            // Rows are added through ItemArray because a DataRow that already
                            // belongs to assetTable cannot be added to another table.
                            dataTable2.Rows.Add(dr.ItemArray);
                        }
                        dataC = null;
                    }
                }

                if (dataTable1 != null && dataTable1.Rows.Count > 0)
                {
                    #region== 调拨信息移动框
                    dataTable1.TableName = "move";
                    // Copy is needed because the table already belongs to the DataSet returned by
                    // ExecuteDataSet, and a DataTable can belong to only one DataSet.
                    newDS.Tables.Add(dataTable1.Copy());
                    #endregion
                }
                if (dataTable3 != null && dataTable3.Rows.Count > 0)
                {
                    #region== 关联资产所属部门信息移动框
                    dataTable3.TableName = "moveRel";
                    newDS.Tables.Add(dataTable3.Copy());
                    #endregion
                }
                // Sending department and user are matched into the asset rows by asset code. If
                // one asset is linked to several selected records, the first link row found
                // supplies the values for all of them.
                if (dataTable3 != null && null != dataTable2)
                {
                    System.Data.DataColumn codeName, nameName;
                    codeName = new System.Data.DataColumn("调出方部门", typeof(System.String));
                    dataTable2.Columns.Add(codeName);
                    nameName = new System.Data.DataColumn("调出方人员", typeof(System.String));
                    dataTable2.Columns.Add(nameName);

                    System.Data.DataRow[] rows = null;
                    for (int i = 0; i < dataTable2.Rows.Count; i++)
                    {
                        string assetCode = dataTable2.Rows[i]["资产编号"].ToString(); 
                        rows = dataTable3.Select(" 资产编号='" + assetCode + "'");
                        if (rows != null && rows.Length > 0)
                        {
                           dataTable2.Rows[i]["调出方部门"] = rows[0]["调出方部门"].ToString();
                           dataTable2.Rows[i]["调出方人员"] = rows[0]["调出方人员"].ToString();
                        }
                    }
                }

                if (null !=dataTable2 && dataTable2.Rows.Count > 0)
                {
                    dataTable2.TableName = "asset";
                    newDS.Tables.Add(dataTable2.Copy());
                }

            #endregion
             

            return newDS;
        }

        /// <summary>
        /// 获取Move数据集
        /// </summary>
        ///设计输出
        /// <returns>数据集</returns>
        public DataSet GetMoveReportForDesign()
        {
            //为报表创建新的数据集
            DataSet newDS = new DataSet();

            StringBuilder strsqlB4 = new StringBuilder();
            StringBuilder strsqlR4 = new StringBuilder();

            #region===主表移动框信息

            // Produces the same move and asset tables from a single header, so a report layout can
            // be designed against real columns. TOP 1 without ORDER BY takes whichever header the
            // database returns first. No header gives an empty DataSet. Unlike GetMoveReport, the
            // link rows only feed the matching and are not added as moveRel.
            strsqlB4.Append(" SELECT distinct  top 1 ");
            strsqlB4.Append(" B.ASM_B4_90 as 调拨单编号,B1.BAS_A1_40 as 调拨状态,");
            strsqlB4.Append(" U.SYS_A1_40 as 接收方人员,D3.SYS_A2_20 as 接收方部门,");
            strsqlB4.Append(" B.ASM_B4_60 as 登记时间,B.ASM_B4_40 as 接收方存放地点,");
            strsqlB4.Append(" B.ASM_B4_70 as 调拨备注,S1.SYS_A1_40 as 修改人员 ,");
            strsqlB4.Append(" B.ASM_B4_240 as 修改时间,B2.SYS_A1_40 as 录入人员,");
            strsqlB4.Append(" B.ASM_B4_9995 as 创建时间, C2.SYS_A2_20 as 所属部门,B.ASM_B4_10 AS id ");
            strsqlB4.Append(" FROM (((((((ASM_B4 B");
            strsqlB4.Append(" LEFT JOIN SYS_A2 D ON B.ASM_B4_20 =D.SYS_A2_10 ) ");
            strsqlB4.Append(" LEFT JOIN SYS_A1 U ON B.ASM_B4_30 =U.SYS_A1_10 ) ");
            strsqlB4.Append(" LEFT JOIN SYS_A2 D3 ON B.ASM_B4_20 =D3.SYS_A2_10 ) ");
            strsqlB4.Append(" LEFT JOIN BAS_A1 B1 ON B.ASM_B4_100 =B1.BAS_A1_30 ) ");
            strsqlB4.Append(" LEFT JOIN SYS_A1 B2 ON B.ASM_B4_9994 = B2.SYS_A1_10) ");
            strsqlB4.Append(" LEFT JOIN SYS_A2 C2 ON B.ASM_B4_9991 = C2.SYS_A2_10) ");
            strsqlB4.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B4_230 = S1.SYS_A1_10) ");
            strsqlB4.Append(";");

            #endregion

            System.Data.DataTable dataTable1 = DataAccessor.ExecuteDataSet(strsqlB4.ToString()).Tables[0];
            strsqlB4.Clear();

            if (dataTable1.Rows.Count == 0) return newDS;
            // The id of the chosen header drives both the link query and the per-record asset
            // query below.
            string recordId = dataTable1.Rows[0]["id"].ToString();
            string assetIds = GetAssetIdForMove(recordId);

            #region===资产移动映射信息
            strsqlR4.Append(" SELECT U.SYS_A1_40 AS 调出方人员,D.SYS_A2_20 as 调出方部门,A.ASM_A1_20 as 资产编号,");
            strsqlR4.Append(" R.ASM_R4_10 AS 资产Id,R.ASM_R4_20 AS id ");
            strsqlR4.Append(" FROM (((ASM_R4 R");
            strsqlR4.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R4_40 = U.SYS_A1_10) ");
            strsqlR4.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R4_30 = D.SYS_A2_10) ");
            strsqlR4.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R4_10) ");
            strsqlR4.Append(" where R.ASM_R4_20 in (").Append(recordId).Append(") and R.ASM_R4_10 in (").Append(assetIds);
            strsqlR4.Append(") ");
            strsqlR4.Append(";");
            System.Data.DataTable dataTable3 = DataAccessor.ExecuteDataSet(strsqlR4.ToString()).Tables[0];
            strsqlR4.Clear();
            #endregion

            System.Data.DataTable dataTable2 = null;
            string[] tempIds = recordId.Split(',');
            if (tempIds.Length > 0)
            {
                AssetBLL assetBLL = new AssetBLL();

                for (int i = 0; i < tempIds.Length; i++)
                {
                    string sqlText2 = "SELECT ASM_R4_10 FROM ASM_R4 WHERE ASM_R4_20=" + tempIds[i];
                    string tempSql = assetBLL.GetAssetSQL(sqlText2);

                    System.Data.DataTable assetTable = DataAccessor.ExecuteDataSet(tempSql).Tables[0];
                    System.Data.DataColumn dataC = new System.Data.DataColumn("id", typeof(System.String));
                    assetTable.Columns.Add(dataC);

                    if (null == dataTable2)
                    {
                        dataTable2 = assetTable.Clone();
                    }

                    foreach (System.Data.DataRow dr in assetTable.Rows)
                    {
                        dr["id"] = tempIds[i];
                        dataTable2.Rows.Add(dr.ItemArray);
                    }
                    dataC = null;
                }
            }

            if (dataTable1 != null && dataTable1.Rows.Count > 0)
            {
                #region== 调拨信息移动框
                dataTable1.TableName = "move";
                newDS.Tables.Add(dataTable1.Copy());
                #endregion
            }
            if (dataTable3 != null && null != dataTable2)
            {
                System.Data.DataColumn codeName, nameName;
                codeName = new System.Data.DataColumn("调出方部门", typeof(System.String));
                dataTable2.Columns.Add(codeName);
                nameName = new System.Data.DataColumn("调出方人员", typeof(System.String));
                dataTable2.Columns.Add(nameName);

                System.Data.DataRow[] rows = null;
                for (int i = 0; i < dataTable2.Rows.Count; i++)
                {
                    string assetCode = dataTable2.Rows[i]["资产编号"].ToString();
                    rows = dataTable3.Select(" 资产编号='" + assetCode + "'");
                    if (rows != null && rows.Length > 0)
                    {
                        dataTable2.Rows[i]["调出方部门"] = rows[0]["调出方部门"].ToString();
                        dataTable2.Rows[i]["调出方人员"] = rows[0]["调出方人员"].ToString();
                    }
                }
            }

            if (null != dataTable2 && dataTable2.Rows.Count > 0)
            {
                dataTable2.TableName = "asset";
                newDS.Tables.Add(dataTable2.Copy());
            }

            return newDS;
        }

        /// <summary>
        /// 获取调拨关联的资产IDS
        /// </summary>
        /// <param name="recordId">调拨记录ID</param>
        /// <returns></returns>
        private string GetAssetIdForMove(string recordId)
        {
            // Collects the asset ids linked to the given records into a comma list for use inside
            // an IN clause. For example, links to 12 and 15 give "12,15".
            string sqlText2 = "select ASM_R4_10 from ASM_R4 where ASM_R4_20 in (" + recordId + ")";
          
            string switchAssetId = "";
            using (IDataReader reader2 = DataAccessor.ExecuteReader(sqlText2.ToString()))
            {
                while (reader2.Read())
                {
                    switchAssetId += (switchAssetId == "") ? reader2["ASM_R4_10"].ToString() : "," + reader2["ASM_R4_10"].ToString();
                }
            }

            return switchAssetId;
        }

        #endregion

        #region 数据集作抽出条件所选出来的单据
        /// <summary>
        /// 获取资产明细数据集
        /// </summary>
        /// <param name="assetIds">资产Id</param>
        /// <param name="moveIds">调拨Id</param>
        /// <returns></returns>
        public System.Data.DataSet GetMoveDetailReport(string assetIds, string moveIds)
        {
            // Builds the flat report table "asset": one row per asset link, with asset fields,
            // their lookups and the move header fields. Rows are limited to the given asset ids,
            // the given move ids and asm_a1_70='0'. Both id lists are inserted unquoted into IN
            // clauses. Any exception is swallowed and the DataSet is returned as it stands.
            System.Data.DataSet newDS = new DataSet();
            StringBuilder sbAssetSql = new StringBuilder();
            try
            {
                sbAssetSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                sbAssetSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                sbAssetSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                sbAssetSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                sbAssetSql.Append(" M.BAS_A1_40 AS 增加方式,TC.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                sbAssetSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                sbAssetSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                sbAssetSql.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                sbAssetSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                sbAssetSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                sbAssetSql.Append(" A.ASM_A1_400 AS 报废日期,A.ASM_A1_500 AS 使用月限,");
                sbAssetSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                sbAssetSql.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                sbAssetSql.Append(" A.ASM_A1_450 AS 最后标签打印时间,");
                sbAssetSql.Append(" B4.ASM_B4_90 as 调拨单编号,b1.BAS_A1_40 as 调拨状态,");
                sbAssetSql.Append(" S1.SYS_A1_40 AS 调出方人员,S2.SYS_A2_20 as 调出方部门,");
                sbAssetSql.Append(" U.SYS_A1_40 as 接收方人员,D3.SYS_A2_20 as 接收方部门,");
                sbAssetSql.Append(" B4.ASM_B4_130 as 接收方存放地点,B4.ASM_B4_60 as 调拨时间,");
                sbAssetSql.Append(" B4.ASM_B4_70 as 调拨说明,B4.ASM_B4_110 as 批准人, ");
                sbAssetSql.Append(" B4.ASM_B4_120 as 批准日期,");
                sbAssetSql.Append(" B4.ASM_B4_240 as 修改时间, B2.SYS_A1_40 as 录入人员,");
                sbAssetSql.Append(" C2.SYS_A2_20 as 所属部门,B4.ASM_B4_9995 as 创建时间 ");
                // Twenty-four joins, each closed by its own parenthesis, so the opening run after
                // FROM holds twenty-four parentheses.
                sbAssetSql.Append(" FROM ((((((((((((((((((((((((ASM_A1  A");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 TC ON A.ASM_A1_180 = TC.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN ASM_R4 R4 ON A.ASM_A1_10 = R4.ASM_R4_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 S1 ON R4.ASM_R4_40 = S1.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A2 S2 ON R4.ASM_R4_30 = S2.SYS_A2_10) ");
                sbAssetSql.Append(" LEFT JOIN ASM_B4 B4 ON B4.ASM_b4_10 =R4.ASM_R4_20) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10 = B4.ASM_B4_30)  ");
                sbAssetSql.Append(" LEFT JOIN SYS_A2 D3 ON D3.SYS_A2_10 = B4.ASM_B4_20) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 = B4.ASM_B4_100) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 B2 ON B4.ASM_B4_9994 = B2.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A2 C2 ON B4.ASM_B4_9991 = C2.SYS_A2_10) ");
                // The WHERE conditions on ASM_R4 columns drop rows without a link, so for these
                // rows the R4 and B4 joins act like inner joins.
                sbAssetSql.Append(" where ASM_R4_10 in (").Append(assetIds).Append(") and asm_a1_70='0' and ASM_R4_20 in (").Append(moveIds);

                sbAssetSql.Append(")");

                newDS = Callemex.Utils.DataAccessor.ExecuteDataSet(sbAssetSql.ToString());

                // The result table is renamed "asset", the name the report binds to.
                newDS.Tables[0].TableName = "asset";

            }
            catch (Exception )
            {

            }
            return newDS;
        }
        //=====================
        /// <summary>
        /// 获取资产明细数据集
        /// </summary>
        ///设计输出
        /// <returns></returns>
        public System.Data.DataSet GetMoveDetailReportForDesign()
        {
            System.Data.DataSet newDS = new DataSet();
            StringBuilder sbAssetSql = new StringBuilder();
            try
            {
                // Takes the first ASM_R4 row the database returns and uses its asset id and record
                // id as the two filters, so the design table holds the data of that one link. Any
                // error is caught and newDS is returned as it stands.
                string ASMR410 = string.Empty;
                string ADER=string.Empty;
                 string tempSql="SELECT TOP 1 ASM_R4_10,ASM_R4_20 FROM ASM_R4";
                            using (IDataReader infoReader = DataAccessor.ExecuteReader(tempSql))
                            {
                                while (infoReader.Read())
                                {
                                    ASMR410 = infoReader["ASM_R4_10"].ToString();
                                    ADER = infoReader["ASM_R4_20"].ToString();
                                }
                                infoReader.Close();
                            }

                sbAssetSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                sbAssetSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                sbAssetSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                sbAssetSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                sbAssetSql.Append(" M.BAS_A1_40 AS 增加方式,TC.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                sbAssetSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                sbAssetSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                sbAssetSql.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                sbAssetSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                sbAssetSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                sbAssetSql.Append(" A.ASM_A1_400 AS 报废日期,A.ASM_A1_500 AS 使用月限,");
                sbAssetSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                sbAssetSql.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                sbAssetSql.Append(" A.ASM_A1_450 AS 最后标签打印时间,");
                sbAssetSql.Append(" B4.ASM_B4_90 as 调拨单编号,b1.BAS_A1_40 as 调拨状态,");
                sbAssetSql.Append(" S1.SYS_A1_40 AS 调出方人员,S2.SYS_A2_20 as 调出方部门,");
                sbAssetSql.Append(" U.SYS_A1_40 as 接收方人员,D3.SYS_A2_20 as 接收方部门,");
                sbAssetSql.Append(" B4.ASM_B4_130 as 接收方存放地点,B4.ASM_B4_60 as 调拨时间,");
                sbAssetSql.Append(" B4.ASM_B4_70 as 调拨说明,B4.ASM_B4_110 as 批准人, ");
                sbAssetSql.Append(" B4.ASM_B4_120 as 批准日期,");
                sbAssetSql.Append(" B4.ASM_B4_240 as 修改时间, B2.SYS_A1_40 as 录入人员,");
                sbAssetSql.Append(" C2.SYS_A2_20 as 所属部门,B4.ASM_B4_9995 as 创建时间 ");
                sbAssetSql.Append(" FROM ((((((((((((((((((((((((ASM_A1  A");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 TC ON A.ASM_A1_180 = TC.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                sbAssetSql.Append(" LEFT JOIN ASM_R4 R4 ON A.ASM_A1_10 = R4.ASM_R4_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 S1 ON R4.ASM_R4_40 = S1.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A2 S2 ON R4.ASM_R4_30 = S2.SYS_A2_10) ");
                sbAssetSql.Append(" LEFT JOIN ASM_B4 B4 ON B4.ASM_b4_10 =R4.ASM_R4_20) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10 = B4.ASM_B4_30)  ");
                sbAssetSql.Append(" LEFT JOIN SYS_A2 D3 ON D3.SYS_A2_10 = B4.ASM_B4_20) ");
                sbAssetSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 = B4.ASM_B4_100) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A1 B2 ON B4.ASM_B4_9994 = B2.SYS_A1_10) ");
                sbAssetSql.Append(" LEFT JOIN SYS_A2 C2 ON B4.ASM_B4_9991 = C2.SYS_A2_10) ");
                sbAssetSql.Append(" where ASM_R4_10 in (").Append(ASMR410).Append(") and asm_a1_70='0' and ASM_R4_20 in (").Append(ADER);

                sbAssetSql.Append(")");

                newDS = Callemex.Utils.DataAccessor.ExecuteDataSet(sbAssetSql.ToString());

                newDS.Tables[0].TableName = "asset";

            }
            catch (Exception )
            {

            }
            return newDS;
        }

        #endregion 

        /// <summary>
        /// 根据用户输入查询条件生成查询语句
        /// </summary>
        /// <param name="msQuery">包含查询条件的查询对象实体MsQuery</param>
        /// <returns>根据用户输入查询条件生成的查询SQL语句</returns>
        public string GetMoveDetailSQL(MsQuery msQuery)
        {
            // Returns, without running it, a parenthesized SELECT for a caller to embed. It yields
            // one row per asset per move, with an ID such as "12_5" for asset 12 in move 5.
            // Placeholders map the filt user and department to the receiving columns,
            // $$moveState$$ to ASM_B4_100 and $$assetType$$ to ASM_A1_60.
            string retSql = string.Empty;
            try
            {
                #region 根据sql公共条件添加修改过滤条件

                string queryWhere = msQuery.queryText;

                if (!string.IsNullOrEmpty(queryWhere))
                {
                    queryWhere = queryWhere.Replace("$$filtUserId$$", "ASM_B4_30");
                    queryWhere = queryWhere.Replace("$$filtDeptId$$", "ASM_B4_20");
                    queryWhere = queryWhere.Replace("$$flitDt$$", "ASM_B4_60");
                    queryWhere = queryWhere.Replace("$$moveState$$", "ASM_B4_100");
                    queryWhere = queryWhere.Replace("$$assetType$$", "ASM_A1_60");
                }
                #endregion

                StringBuilder sb = new StringBuilder();
                sb.Append(" (SELECT  ");
                sb.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B4_10) AS ID, ");
                sb.Append(" A.ASM_A1_10 AS ASSETID,A.ASM_A1_20 AS ASSETCODE,A.ASM_A1_50 AS ASSETNAME,");
                sb.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B4_90 AS FILTCODE, B.ASM_B4_10 as MOVEID,");
                sb.Append(" S2.SYS_A2_20 AS FILTDEPTNAME,S1.SYS_A1_40 AS FILTUSERNAME,B.ASM_B4_60 AS FILTDATE,");
                sb.Append(" B.ASM_B4_70 AS FILTMEMO,C.BAS_A1_40 AS FILTSTATE,B.ASM_B4_250 AS CONFIRMTIME ");
                // Six opening parentheses, one for each of the six joins that follow.
                sb.Append(" FROM (((((( ASM_B4 B");
                sb.Append(" LEFT JOIN ASM_R4 R ON B.ASM_B4_10 = R.ASM_R4_20)");
                sb.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R4_10=A.ASM_A1_10)");
                sb.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B4_20 = S2.SYS_A2_10) ");
                sb.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B4_30 = S1.SYS_A1_10) ");
                sb.Append(" LEFT JOIN BAS_A1 C ON  B.ASM_B4_100 = C.BAS_A1_30) ");
                sb.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80 = D.DIC_A4_10) ");
                // The query text follows a fixed AND, so it must be a full condition. The test on
                // A.ASM_A1_70 drops moves with no asset despite the LEFT JOINs.
                sb.Append(" WHERE A.ASM_A1_70='0' AND ");
                sb.Append(queryWhere);
                sb.Append(" ORDER BY B.ASM_B4_60 DESC) ");

                retSql = sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retSql;
        }

        /// <summary>
        /// 根据查询条件实体重资产移动对象
        /// </summary>
        /// <param name="msquery">查询条件查询实体</param>
        /// <returns>资产移动对象集合</returns>
        public List<Callemex.Asm.Message.MsMove> GetMoveObject(MsQuery msquery)
        {
            // Reads full headers matching the query text, with $$moveId$$ mapped to ASM_R4_20. The
            // LEFT JOIN to ASM_R4 keeps headers with no asset, and DISTINCT leaves one row per
            // header. No workflow fields are filled, and exceptions go back to the caller.
            List<Callemex.Asm.Message.MsMove> lists = new List<Callemex.Asm.Message.MsMove>();
            try
            {
                string queryWhere = msquery.queryText;

                if (!string.IsNullOrEmpty(queryWhere))
                {
                    queryWhere = queryWhere.Replace("$$moveId$$", "ASM_R4_20");                  
                }
                StringBuilder sb=new StringBuilder();
                sb.Append(" SELECT distinct ASM_B4.* ");
                sb.Append(" ,A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName,C.BAS_A1_40 AS flitStatus ");
                sb.Append(" ,M.SYS_A2_20 AS manageDeptName,D.DIC_A5_40 AS saveAddressName ,E.SYS_A1_40 AS updateUser,F.SYS_A1_40 AS confirmUser ");
                // Eight opening parentheses, one for each of the eight joins.
                sb.Append(" FROM ((((((((ASM_B4 ");
                sb.Append(" LEFT JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20) ");
                sb.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10) ");
                sb.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10) ");
                sb.Append(" LEFT JOIN BAS_A1 C ON C.BAS_A1_30=ASM_B4.ASM_B4_100)");
                sb.Append(" LEFT JOIN SYS_A2 M ON ASM_B4.ASM_B4_50=M.SYS_A2_10)");
                sb.Append(" LEFT JOIN DIC_A5 D ON ASM_B4.ASM_B4_40=D.DIC_A5_10) ");
                sb.Append(" LEFT JOIN SYS_A1 E ON ASM_B4.ASM_B4_230=E.SYS_A1_10)");
                sb.Append(" LEFT JOIN SYS_A1 F ON ASM_B4.ASM_B4_200=F.SYS_A1_10)");
                sb.Append(" WHERE ");
                sb.Append(queryWhere);
                sb.Append(" order by asm_b4_90 desc");
                Callemex.Asm.Message.MsMove msFlit;
                using (IDataReader reader = DataAccessor.ExecuteReader(sb.ToString()))
                {
                    while (reader.Read())
                    {
                        string flowId = string.Empty;//获取流程编号

                        msFlit = new Callemex.Asm.Message.MsMove();
                        msFlit.flitRecId = reader["ASM_B4_10"].ToString();
                        msFlit.receDeptId = reader["ASM_B4_20"].ToString();
                        msFlit.receUserId = reader["ASM_B4_30"].ToString();
                        msFlit.flitAddress = reader["ASM_B4_40"].ToString();
                        msFlit.flitAddressName = reader["saveAddressName"].ToString();
                        msFlit.manageDeptId = reader["ASM_B4_50"].ToString();
                        msFlit.manageDeptName = reader["manageDeptName"].ToString();
                        msFlit.flitDt = reader["ASM_B4_60"].ToString();
                        msFlit.flitMemo = reader["ASM_B4_70"].ToString();
                        msFlit.currWfmId = reader["ASM_B4_80"].ToString();
                        msFlit.flitCode = reader["ASM_B4_90"].ToString();
                        msFlit.flitStateCode = reader["ASM_B4_100"].ToString();
                        msFlit.flitStateName = reader["flitStatus"].ToString();
                        msFlit.receUserName = reader["receUserName"].ToString();
                        msFlit.receDeptName = reader["receDeptName"].ToString();

                        msFlit.string110 = reader["ASM_B4_110"].ToString();
                        msFlit.string120 = reader["ASM_B4_120"].ToString();
                        msFlit.string130 = reader["ASM_B4_130"].ToString();
                        msFlit.string140 = reader["ASM_B4_140"].ToString();
                        msFlit.string150 = reader["ASM_B4_150"].ToString();
                        msFlit.int160 = reader["ASM_B4_160"].ToString();
                        msFlit.int170 = reader["ASM_B4_170"].ToString();
                        msFlit.int180 = reader["ASM_B4_180"].ToString();
                        msFlit.int190 = reader["ASM_B4_190"].ToString();
                        msFlit.int200 = reader["ASM_B4_200"].ToString();
                        msFlit.int200Name = reader["confirmUser"].ToString();
                        msFlit.category210 = reader["ASM_B4_210"].ToString();
                        msFlit.category220 = reader["ASM_B4_220"].ToString();
                        msFlit.modifyUserId = reader["ASM_B4_230"].ToString();
                        msFlit.modifyUserName = reader["updateUser"].ToString();
                        msFlit.modifyDate = reader["ASM_B4_240"].ToString();
                        msFlit.string250 = reader["ASM_B4_250"].ToString();
                        msFlit.string260 = reader["ASM_B4_260"].ToString();
                        msFlit.string270 = reader["ASM_B4_270"].ToString();
                        msFlit.string280 = reader["ASM_B4_280"].ToString();
                        msFlit.string290 = reader["ASM_B4_290"].ToString();                   
                        lists.Add(msFlit);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lists;
        }

        /// <summary>
        /// 根据用户输入查询条件生成查询移交信息的查询语句
        /// </summary>
        /// <param name="msQuery">包含查询条件的查询对象实体MsQuery</param>
        /// <returns>根据用户输入查询条件生成的查询SQL语句</returns>
        public string GetMoveInfoListSQL(MsQuery msQuery)
        {
            // Returns the list query of GetFlitInfoList as a parenthesized string, without the
            // workflow or data-right filters. It uses a LEFT join to ASM_R4 instead of INNER, so
            // headers without assets are kept. The placeholder names differ: the date is
            // $$moveDt$$ and the status is $$moveState$$.
            string retSql = string.Empty;
            try
            {
                #region 根据sql公共条件添加修改过滤条件

                string queryWhere = msQuery.queryText;

                if (!string.IsNullOrEmpty(queryWhere))
                {
                    queryWhere = queryWhere.Replace("$$receUserId$$", "ASM_B4_30");
                    queryWhere = queryWhere.Replace("$$receDeptId$$", "ASM_B4_20");
                    queryWhere = queryWhere.Replace("$$moveDt$$", "ASM_B4_60");
                    queryWhere = queryWhere.Replace("$$assetId$$", "ASM_R4_10");
                    queryWhere = queryWhere.Replace("$$moveState$$", "ASM_B4_100");
                }
                #endregion

                StringBuilder sb = new StringBuilder();


                // The column aliases match those read by GetFlitInfoList, so a caller can map the
                // rows with the same keys.
                sb.Append(" (SELECT distinct ASM_B4.* ,");
                sb.Append(" A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName,C.BAS_A1_40 AS flitStatus, ");
                sb.Append(" M.SYS_A2_20 AS manageDeptName,D.DIC_A5_40 AS saveAddressName, ");
                sb.Append(" MD.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 AS confirmPerson ");
                sb.Append(" FROM (((((((((ASM_B4 ");
                sb.Append(" LEFT JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20) ");
                sb.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10) ");
                sb.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10) ");
                sb.Append(" LEFT JOIN SYS_A1 MD ON ASM_B4.ASM_B4_230 = MD.SYS_A1_10) ");
                sb.Append(" LEFT JOIN SYS_A1 CR ON ASM_B4.ASM_B4_200 = CR.SYS_A1_10) ");
                sb.Append(" LEFT JOIN ASM_A1 S ON ASM_R4.ASM_R4_10 = S.ASM_A1_10) ");
                sb.Append(" LEFT JOIN BAS_A1 C ON C.BAS_A1_30=ASM_B4.ASM_B4_100)");
                sb.Append(" LEFT JOIN SYS_A2 M ON ASM_B4.ASM_B4_50=M.SYS_A2_10) ");
                sb.Append(" LEFT JOIN DIC_A5 D ON ASM_B4.ASM_B4_40=D.DIC_A5_10)");
                sb.Append(" WHERE ");
                sb.Append(queryWhere);
                sb.Append(" order by asm_b4_90 desc) ");

                retSql = sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retSql;
        }
        #endregion


    }
}
