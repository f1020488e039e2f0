/*
 * Records asset transfer slips ("flits") and applies them to asset rows. A slip is one ASM_B4
 * header plus one ASM_R4 row per asset. That row holds the asset id, the header id, and the
 * asset's department and user as they were before the move. Confirming a slip, or saving it
 * directly, copies the receiver fields from the header onto the ASM_A1 asset rows. Every query is
 * built as text and run through DataAccessor, and writes that need several statements are queued
 * in a list and sent in one ExecuteNonQuery call. Query methods take MsQuery.queryText as a WHERE
 * fragment whose $$name$$ placeholders are replaced by real column names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Callemex.Utils;
using Callemex.Interface;
using System.Data;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Xml.Linq;

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// MoveASE holds no fields. Methods that need the operator read it from Common.MsLoginUser at
    /// call time, so each result depends only on the arguments, that user and the database.
    /// </summary>
    public class MoveASE:IMove
    {
        /// <summary>
        /// 保存 | 修改 调拨单
        /// </summary>
        /// <param name="msFlit">调拨单信息</param>
        /// <returns></returns>
        public MsResult SaveFlitInfo(MsMove msFlit, string operType)
        {
            // SaveFlitInfo routes on flitRecId alone. A null or empty id means a new slip and goes
            // to saveFlitInfo together with operType. Any other id is taken as an existing
            // ASM_B4_10 key and goes to updateFlitInfo, which does not receive operType. A null
            // argument is the only case reported as "-999".
            MsResult result = new MsResult();

            if (null == msFlit)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            if (string.IsNullOrEmpty(msFlit.flitRecId))
            {
                result = saveFlitInfo(msFlit, operType);
            }
            else
            {
                result = updateFlitInfo(msFlit);
            }

            return result;
        }

        /// <summary>
        /// 调拨信息列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsMove> GetFlitInfoList(Callemex.Message.MsQuery msQuery)
        {
            // queryText becomes the whole WHERE clause, so it must be a complete, non-empty
            // condition. Placeholders are swapped by plain text replacement. For example,
            // "$$receUserId$$=12 and $$moveState$$='106002'" becomes "ASM_B4_30=12 and
            // ASM_B4_100='106002'".
            List<MsMove> rst = new List<MsMove>();
            try
            {
                string strQuery = msQuery.queryText;

                if (!string.IsNullOrEmpty(strQuery))
                {
                    // $$assetId$$ maps to ASM_R4_10, a column of the link table, which is why the
                    // query joins ASM_R4 even though it selects only header columns.
                    strQuery = strQuery.Replace("$$receUserId$$", "ASM_B4_30");
                    strQuery = strQuery.Replace("$$receDeptId$$", "ASM_B4_20");
                    strQuery = strQuery.Replace("$$moveDt$$", "ASM_B4_60");
                    strQuery = strQuery.Replace("$$assetId$$", "ASM_R4_10");
                    strQuery = strQuery.Replace("$$moveState$$", "ASM_B4_100");
                }

                StringBuilder strSql = new StringBuilder();
                // DISTINCT is needed because the LEFT JOIN to ASM_R4 yields one row per linked
                // asset. Collapsing those rows leaves one row per slip, because every selected
                // column comes from the header or from a lookup keyed on the header.
                strSql.Append(" SELECT distinct ASM_B4.* ,");
                strSql.Append(" A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName,C.BAS_A1_40 AS flitStatus, ");
                strSql.Append(" M.SYS_A2_20 AS manageDeptName,D.DIC_A5_40 AS saveAddressName, ");
                strSql.Append(" MD.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 AS confirmPerson ");
                // The parentheses wrap the joins one by one so the chain is built left to right.
                // The same chain appears in GetMoveInfoListSQL, so a change to joins or aliases
                // has to be made in both places.
                strSql.Append(" FROM (((((((((ASM_B4 ");
                strSql.Append(" LEFT JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20) ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 MD ON ASM_B4.ASM_B4_230 = MD.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B4.ASM_B4_200 = CR.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R4.ASM_R4_10 = S.ASM_A1_10) ");
                // C, M, D, MD and CR turn codes and ids on the header into display text: status
                // from BAS_A1, departments from SYS_A2, users from SYS_A1 and the storage place
                // from DIC_A5. The aliases, such as receDeptName, are read by name in the loop
                // below.
                strSql.Append(" LEFT JOIN BAS_A1 C ON C.BAS_A1_30=ASM_B4.ASM_B4_100)");
                strSql.Append(" LEFT JOIN SYS_A2 M ON ASM_B4.ASM_B4_50=M.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN DIC_A5 D ON ASM_B4.ASM_B4_40=D.DIC_A5_10)");
                strSql.Append(" WHERE ");
                strSql.Append(strQuery);
                // The result is sorted by the slip code in ASM_B4_90, newest code first; codes are
                // generated by CommonCodeInterface when a slip is created.
                strSql.Append(" order by asm_b4_90 desc");
                MsMove msFilt;
                // Every column is read with ToString, so a database NULL arrives as an empty
                // string (DBNull.ToString returns ""), and all numeric ids travel as strings
                // inside MsMove.
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (dr.Read())
                    {
                        string strContent = string.Empty;
                        msFilt = new MsMove();
                        msFilt.flitRecId = dr["ASM_B4_10"].ToString();
                        msFilt.receDeptId = dr["ASM_B4_20"].ToString();
                        msFilt.receUserId = dr["ASM_B4_30"].ToString();
                        msFilt.flitAddress = dr["ASM_B4_40"].ToString();  //存放地点

                        msFilt.flitAddressName = dr["saveAddressName"].ToString();  //名称
                        msFilt.manageDeptId = dr["ASM_B4_50"].ToString();   //管控部门
                        msFilt.manageDeptName = dr["manageDeptName"].ToString();   //管控部门名称
                        msFilt.flitDt = dr["ASM_B4_60"].ToString();
                        msFilt.flitMemo = dr["ASM_B4_70"].ToString();
                        msFilt.currWfmId = dr["ASM_B4_80"].ToString();
                        msFilt.flitCode = dr["ASM_B4_90"].ToString();
                        msFilt.flitStateCode = dr["ASM_B4_100"].ToString();

                        msFilt.flitStateName = dr["flitStatus"].ToString();  //名称
                        msFilt.receUserName = dr["receUserName"].ToString();
                        msFilt.receDeptName = dr["receDeptName"].ToString();
                        msFilt.string110 = dr["ASM_B4_110"].ToString();
                        msFilt.string120 = dr["ASM_B4_120"].ToString();
                        msFilt.string130 = dr["ASM_B4_130"].ToString();
                        msFilt.string140 = dr["ASM_B4_140"].ToString();
                        msFilt.string150 = dr["ASM_B4_150"].ToString();
                        // int160 to int190 are copied as text; saveFlitInfo and updateFlitInfo
                        // turn an empty value back into SQL null when writing.
                        msFilt.int160 = dr["ASM_B4_160"].ToString();
                        msFilt.int170 = dr["ASM_B4_170"].ToString();
                        msFilt.int180 = dr["ASM_B4_180"].ToString();
                        msFilt.int190 = dr["ASM_B4_190"].ToString();

                        msFilt.int200 = dr["ASM_B4_200"].ToString();  //确认调拨人
                        msFilt.int200Name = dr["confirmPerson"].ToString();  //确认调拨人

                        msFilt.category210 = dr["ASM_B4_210"].ToString();
                        msFilt.category220 = dr["ASM_B4_220"].ToString();
                        msFilt.modifyUserId = dr["ASM_B4_230"].ToString();   //修改人

                        msFilt.modifyUserName = dr["modifyPerson"].ToString(); //修改人名称
                        msFilt.string250 = dr["ASM_B4_250"].ToString();
                        msFilt.string260 = dr["ASM_B4_260"].ToString();
                        msFilt.string270 = dr["ASM_B4_270"].ToString();
                        msFilt.string280 = dr["ASM_B4_280"].ToString();
                        msFilt.string290 = dr["ASM_B4_290"].ToString();

                        rst.Add(msFilt);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rst;
        }

        /// <summary>
        /// 编辑时取调拨信息列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsMove> GetFlitInfoListForEdit(MsQuery msQuery)
        {
            // $$flitId$$ maps to ASM_R4_20, so the caller selects slips through their link rows.
            // The INNER JOIN below drops slips that have no ASM_R4 row.
            String strQuery = msQuery.queryText;
            if (!string.IsNullOrEmpty(strQuery))
            {
                strQuery = strQuery.Replace("$$flitId$$", "ASM_R4_20");
            }
            LoginUser logUser = Common.MsLoginUser;
            WorkFlowInterface wfF = new WorkFlowInterface();
            // "041006" is the workflow type key handed to WorkFlowInterface. The pstring returned
            // by WorkFlowTypeValue decides whether workflow filtering applies, and only the value
            // "2" turns it on.
            string strWorkId = "041006";
            List<MsWorkFlow> mswkf = new List<MsWorkFlow>();
            string isFlow = wfF.WorkFlowTypeValue(strWorkId).pstring;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct ASM_B4.* ");
            strSql.Append(" ,A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName,C.BAS_A1_40 AS flitStatus ");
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
            // When workflow applies, the user's audit rights for this key and msQuery.checkState
            // become a list of workflow ids, appended as " AND ASM_B4_80 in (...)". Because that
            // text starts with AND, queryText must already hold a condition. For example,
            // "$$flitId$$=7" with ids "3,4" gives "WHERE ASM_R4_20=7 AND ASM_B4_80 in (3,4)".
            if (isFlow.Equals("2"))
            {
                string auditFlowIds = string.Empty;
                mswkf = wfF.GetAuditPrv(logUser, strWorkId, msQuery.checkState);//获取当前用户审批权限
                auditFlowIds = wfF.GetAuditFlowId(mswkf).pstring;
                strQuery += " AND ASM_B4_80 in (" + auditFlowIds + ") ";
                strSql.Append(strQuery);
            }
            else
            {
                strSql.Append(strQuery);
            }
            strSql.Append(" order by asm_b4_90 desc");
            List<MsMove> rst = new List<MsMove>();
            MsMove msFilt;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    string strContent = string.Empty;
                    msFilt = new MsMove();
                    msFilt.flitRecId = dr["ASM_B4_10"].ToString();
                    msFilt.receDeptId = dr["ASM_B4_20"].ToString();
                    msFilt.receUserId = dr["ASM_B4_30"].ToString();
                    msFilt.flitAddress = dr["ASM_B4_40"].ToString();  //存放地点

                    msFilt.flitAddressName = dr["saveAddressName"].ToString();  //名称
                    msFilt.manageDeptId = dr["ASM_B4_50"].ToString();   //管控部门
                    msFilt.manageDeptName = dr["manageDeptName"].ToString();   //管控部门名称
                    msFilt.flitDt = dr["ASM_B4_60"].ToString();
                    msFilt.flitMemo = dr["ASM_B4_70"].ToString();
                    msFilt.currWfmId = dr["ASM_B4_80"].ToString();
                    msFilt.flitCode = dr["ASM_B4_90"].ToString();
                    msFilt.flitStateCode = dr["ASM_B4_100"].ToString();

                    msFilt.flitStateName = dr["flitStatus"].ToString();  //名称
                    msFilt.receUserName = dr["receUserName"].ToString();
                    msFilt.receDeptName = dr["receDeptName"].ToString();
                    msFilt.string110 = dr["ASM_B4_110"].ToString();
                    msFilt.string120 = dr["ASM_B4_120"].ToString();
                    msFilt.string130 = dr["ASM_B4_130"].ToString();
                    msFilt.string140 = dr["ASM_B4_140"].ToString();
                    msFilt.string150 = dr["ASM_B4_150"].ToString();
                    msFilt.int160 = dr["ASM_B4_160"].ToString();
                    msFilt.int170 = dr["ASM_B4_170"].ToString();
                    msFilt.int180 = dr["ASM_B4_180"].ToString();
                    msFilt.int190 = dr["ASM_B4_190"].ToString();

                    msFilt.int200 = dr["ASM_B4_200"].ToString();  //确认调拨人
                    msFilt.int200Name = dr["confirmUser"].ToString();  //确认调拨人

                    msFilt.category210 = dr["ASM_B4_210"].ToString();
                    msFilt.category220 = dr["ASM_B4_220"].ToString();
                    msFilt.modifyUserId = dr["ASM_B4_230"].ToString();   //修改人

                    msFilt.modifyUserName = dr["updateUser"].ToString(); //修改人名称
                    // Unlike GetFlitInfoList, this reader also fills modifyDate from ASM_B4_240.
                    // It names the modifier and confirmer through the aliases updateUser and
                    // confirmUser.
                    msFilt.modifyDate = dr["ASM_B4_240"].ToString();
                    msFilt.string250 = dr["ASM_B4_250"].ToString();
                    msFilt.string260 = dr["ASM_B4_260"].ToString();
                    msFilt.string270 = dr["ASM_B4_270"].ToString();
                    msFilt.string280 = dr["ASM_B4_280"].ToString();
                    msFilt.string290 = dr["ASM_B4_290"].ToString();

                    // Workflow details are filled only when workflow filtering is on and ASM_B4_80
                    // is neither empty nor "0". The lookup searches mswkf, the audit list loaded
                    // above, so each slip is resolved against the same workflows that admitted it.
                    if (isFlow.Equals("2"))
                    {
                        MsWorkFlow msworkflow = new MsWorkFlow();
                        string flowId = dr["ASM_B4_80"].ToString();
                        if (!string.IsNullOrEmpty(flowId) && flowId != "0")
                        {
                            msworkflow = wfF.ShowMsWorkFlowById(mswkf, flowId);
                            List<MsFlowNode> listNodes = msworkflow.msFlowNodeList;
                            // The status, active step name and step id come from the first node of
                            // msFlowNodeList. tacheFlag, categoryCode1 and tacheType are computed
                            // by WorkFlowInterface from the whole node list and the flow status.
                            msFilt.currWfmStatus = listNodes[0].currWfmStatus;
                            msFilt.activeTacheName = listNodes[0].activeTacheName;   //节点名称
                            msFilt.tacheId = listNodes[0].tacheId;
                            msFilt.tacheFlag = wfF.GetTacheFlag(listNodes, msworkflow.flowStatus);
                            msFilt.categoryCode1 = wfF.GetCategoryCodeString(listNodes);
                            msFilt.tacheType = wfF.GetTacheType(listNodes, msworkflow.flowStatus);
                        }
                    }

                    rst.Add(msFilt);
                }
            }
            return rst;
        }

        /// <summary>
        /// 获取无盘点的调拨信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsMove> GetNoCountMsFlitList(MsQuery msQuery)
        {
            // Placeholders map to receiver user, receiver department, slip date and ASM_B4_140.
            // saveFlitInfo and NewWebFlit write '116001' into ASM_B4_140 when a slip is created.
            List<MsMove> rst = new List<MsMove>();
            String strQuery = msQuery.queryText;
            if (!string.IsNullOrEmpty(strQuery))
            {
                strQuery = strQuery.Replace("$$receUserId$$", "ASM_B4_30");
                strQuery = strQuery.Replace("$$receDeptId$$", "ASM_B4_20");
                strQuery = strQuery.Replace("$$flitDt$$", "ASM_B4_60");
                strQuery = strQuery.Replace("$$countStatus$$", "ASM_B4_140");
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct ASM_B4.* ");
            strSql.Append(" ,A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName ");
            // The MIN subqueries pick one original department and one original user per slip, even
            // when the linked assets had different owners, so DISTINCT still yields one row per
            // slip. For example, assets owned by departments 4 and 9 give oriDeptId 4.
            strSql.Append(" ,(SELECT MIN(R.ASM_R4_30) FROM ASM_R4 R WHERE R.ASM_R4_20=ASM_B4.ASM_B4_10) AS oriDeptId ");
            strSql.Append(" ,(SELECT MIN(R.ASM_R4_40) FROM ASM_R4 R WHERE R.ASM_R4_20=ASM_B4.ASM_B4_10) AS oriUserId ");
            strSql.Append(" FROM ASM_B4 ");
            // The INNER JOIN keeps only slips with at least one link row. S is joined but none of
            // its columns is selected, so it only matters if queryText refers to S.
            strSql.Append(" INNER JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R4_10 = S.ASM_A1_10 ");
            strSql.Append(" WHERE ").Append(strQuery);
            strSql.Append(" order by asm_b4_90 desc");

            MsMove msFilt;
            // Only the summary fields are filled here; the other MsMove members keep their default
            // values.
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    msFilt = new MsMove();
                    msFilt.flitRecId = dr["ASM_B4_10"].ToString();
                    msFilt.receDeptId = dr["ASM_B4_20"].ToString();
                    msFilt.receUserId = dr["ASM_B4_30"].ToString();
                    msFilt.oriDeptId = dr["oriDeptId"].ToString();
                    msFilt.oriUserId = dr["oriUserId"].ToString();
                    msFilt.flitDt = dr["ASM_B4_60"].ToString();
                    msFilt.flitMemo = dr["ASM_B4_70"].ToString();
                    msFilt.currWfmId = dr["ASM_B4_80"].ToString();
                    msFilt.flitCode = dr["ASM_B4_90"].ToString();
                    msFilt.receUserName = dr["receUserName"].ToString();
                    msFilt.receDeptName = dr["receDeptName"].ToString();

                    rst.Add(msFilt);
                }
            }
            return rst;
        }


        /// <summary>
        /// 工作流中调拨单状态更新
        /// </summary>
        /// <param name="flitRecId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string flitRecId, string workFlowId)
        {
            // Binds a slip to a workflow: ASM_B4_80 receives workFlowId and ASM_B4_100 becomes
            // '106003', one of the two statuses ValidateFlitStatus reports. Null is treated as
            // empty and single quotes are doubled in both values, so an apostrophe stays inside
            // its literal.
            MsResult rst = new MsResult();
            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("UPDATE ASM_B4 SET ASM_B4_80 = '" + (workFlowId ?? string.Empty).Replace("'", "''") + "',ASM_B4_100='106003' WHERE ASM_B4_10='" + (flitRecId ?? string.Empty).Replace("'", "''") + "'");
                int ret = DataAccessor.ExecuteNonQuery(sb.ToString());

                // ret counts updated rows. Zero means no slip has that id, and this is reported as
                // "-1". On success resultNum echoes flitRecId. Exceptions are caught and reported
                // as "-990" with their message, not rethrown.
                if (ret > 0)
                {
                    rst.resultNum = flitRecId;
                    rst.resultMsg = "保存成功！";
                }
                else
                {
                    rst.resultNum = "-1";
                    rst.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                rst.resultNum = "-990";
                rst.resultMsg = ex.Message;
            }

            return rst;
        }

        /// <summary>
        /// Returns the asset ids linked to one slip as a comma list; for example, link rows for
        /// assets 12 and 15 give "12,15". A null or empty flitRecId returns "" without querying.
        /// </summary>
        public string GetFlitAssetIds(string flitRecId)
        {
            string ids = "";
            if (string.IsNullOrEmpty(flitRecId))
                return ids;
            string sc = "SELECT ASM_R4_10 AS ASTID FROM ASM_R4 WHERE ASM_R4_20 in ('" + flitRecId.Replace("'", "''") + "')";
            string currId = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sc))
            {
                while (dr.Read())
                {
                    currId = dr["ASTID"].ToString();
                    // Only ids after the first get a leading comma, so the list has no leading or
                    // trailing separator.
                    ids += String.IsNullOrEmpty(ids) ? currId : "," + currId;
                }
            }

            return ids;
        }

        /// <summary>
        /// 根据资产ID获取调拨记录
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public List<MsMove> GetAstFlitInfo(string assetId)
        {
            // Lists every slip an asset has ever been linked to, starting from ASM_R4_10.
            // Convert.ToInt64 turns the id into a number before it enters the SQL. A null id
            // becomes 0, and text that is not a whole number throws FormatException, which is not
            // caught here.
            List<MsMove> rst = new List<MsMove>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct ASM_B4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_60,ASM_B4_70,ASM_B4_80,ASM_B4_90,ASM_R4_30,ASM_R4_40 ");
            strSql.Append(" ,A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName,ASM_B4_250 ");
            // ASM_R4_30 and ASM_R4_40 hold the asset's owner before this slip. C and D resolve
            // them to oriDeptName and oriUserName, and S gives the slip status text as moveState.
            strSql.Append(" ,C.SYS_A2_20 AS oriDeptName,D.SYS_A1_40 AS oriUserName,S.BAS_A1_40 AS moveState ");
            strSql.Append(" FROM ((((((ASM_B4 ");
            strSql.Append(" LEFT JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20) ");
            strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10) ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10) ");
            strSql.Append(" LEFT JOIN SYS_A2 C ON ASM_R4.ASM_R4_30 = C.SYS_A2_10) ");
            strSql.Append(" LEFT JOIN SYS_A1 D ON ASM_R4.ASM_R4_40 = D.SYS_A1_10) ");
            strSql.Append(" LEFT JOIN BAS_A1 S ON ASM_B4.ASM_B4_100 = S.BAS_A1_30) ");
            strSql.Append(" WHERE ASM_R4_10=").Append(Convert.ToInt64(assetId));

            MsMove msFilt;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    msFilt = new MsMove();
                    msFilt.flitRecId = dr["ASM_B4_10"].ToString();
                    msFilt.receDeptId = dr["ASM_B4_20"].ToString();
                    msFilt.receUserId = dr["ASM_B4_30"].ToString();
                    msFilt.oriDeptId = dr["ASM_R4_30"].ToString();
                    msFilt.oriUserId = dr["ASM_R4_40"].ToString();
                    msFilt.flitDt = dr["ASM_B4_60"].ToString();
                    msFilt.flitMemo = dr["ASM_B4_70"].ToString();
                    msFilt.currWfmId = dr["ASM_B4_80"].ToString();
                    msFilt.flitCode = dr["ASM_B4_90"].ToString();
                    msFilt.flitStateName = dr["moveState"].ToString();
                    msFilt.receUserName = dr["receUserName"].ToString();
                    msFilt.receDeptName = dr["receDeptName"].ToString();
                    msFilt.oriUserName = dr["oriUserName"].ToString();
                    msFilt.oriDeptName = dr["oriDeptName"].ToString();
                    msFilt.string250 = dr["ASM_B4_250"].ToString();

                    rst.Add(msFilt);
                }
            }
            return rst;
        }

        /// <summary>
        /// 工作流中资产状态更新
        /// </summary>
        /// <param name="moveId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateMoveStatus(string moveId, string status)
        {
            // Writes status into ASM_A1_120 for every asset linked to moveId through ASM_R4; the
            // subquery only counts links whose header exists. ret is the number of assets changed,
            // so a slip with no linked assets reports "-1" although no error occurred.
            MsResult rst = new MsResult();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" update ASM_A1 set ASM_A1_120 = '").Append((status ?? string.Empty).Replace("'", "''")).Append("'");
                sb.Append(" where ASM_A1_10 in (select ASM_R4_10 from ASM_B4 inner join ASM_R4 ");
                sb.Append(" ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20 where ASM_B4_10 = '");
                sb.Append((moveId ?? string.Empty).Replace("'", "''")).Append("') ");

                int ret = DataAccessor.ExecuteNonQuery(sb.ToString());
                if (ret > 0)
                {
                    rst.resultNum = moveId;
                    rst.resultMsg = "保存成功！";
                }
                else
                {
                    rst.resultNum = "-1";
                    rst.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                rst.resultNum = "-990";
                rst.resultMsg = ex.Message;
            }
            return rst;
        }

        /// <summary>
        /// 删除调拨单
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteMoveByFlowId(string workFlowId)
        {
            // Removes every slip whose ASM_B4_80 equals workFlowId, together with its links, and
            // releases its assets. The three statements must stay in this order. The asset update
            // finds its rows through ASM_R4 and ASM_B4, and the ASM_R4 delete finds its rows
            // through ASM_B4, so deleting ASM_B4 earlier would leave nothing to match.
            MsResult rst = new MsResult();
            try
            {
                string safeFlowId = (workFlowId ?? string.Empty).Replace("'", "''");
                List<string> strSqlList = new List<string>();
                // This statement sets ASM_A1_370 back to '051000' and clears ASM_A1_380, undoing
                // the two values EamNewWebFlit writes when it links an asset. The innermost
                // subquery is compared with "=", so it expects at most one slip per workflow id.
                strSqlList.Add(" Update ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R4_10 FROM ASM_R4 WHERE ASM_R4_20=(SELECT ASM_B4_10 FROM ASM_B4 WHERE ASM_B4_80='" + safeFlowId + "')) ");
                strSqlList.Add(" DELETE ASM_R4 WHERE ASM_R4_20 IN (SELECT ASM_B4_10 FROM ASM_B4 WHERE ASM_B4_80 = '" + safeFlowId + "')");
                strSqlList.Add(" DELETE ASM_B4 WHERE ASM_B4_80 = '" + safeFlowId + "'");

                // Any positive row count is success, reported with resultNum "1" rather than an
                // id.
                int ret = DataAccessor.ExecuteNonQuery(strSqlList);

                if (ret > 0)
                {
                    rst.resultNum = "1";
                    rst.resultMsg = "删除成功！";
                }
                else
                {
                    rst.resultNum = "-1";
                    rst.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                rst.resultNum = "-990";
                rst.resultMsg = ex.Message;
            }

            return rst;
        }

        /// <summary>
        /// 删除调拨单因素|调拨单ID删除
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            // Deletes slips by id through GetRelationInfoByFlitIds, so recordId may be a comma
            // list of ASM_B4_10 values. For each link row three statements are queued: reset
            // ASM_A1_370 on the asset, delete that one link, and delete the header. A slip with
            // three assets therefore queues its header delete three times, and the repeats find
            // nothing left to delete.
            MsResult rst = new MsResult();
            List<string> DelSql = new List<string>();
            try
            {
                //反写资产状态
                DataTable dtMoveRelation = GetRelationInfoByFlitIds(recordId);
                // A null table and an empty one both leave DelSql empty before it reaches
                // ExecuteNonQuery.
                if (dtMoveRelation != null && dtMoveRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtMoveRelation.Rows.Count; i++)
                    {
                        DelSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000' where ASM_A1_10=" + dtMoveRelation.Rows[i]["assetsId"].ToString());
                        DelSql.Add(" DELETE FROM ASM_R4 WHERE ASM_R4_10=" + dtMoveRelation.Rows[i]["assetsId"].ToString() + " and ASM_R4_20=" + dtMoveRelation.Rows[i]["flitId"].ToString());
                        DelSql.Add(" DELETE FROM ASM_B4 WHERE ASM_B4_10=" + dtMoveRelation.Rows[i]["flitId"].ToString());

                    }
                }

                int ret = DataAccessor.ExecuteNonQuery(DelSql);

                if (ret > 0)
                {
                    // inum mirrors resultNum as an int: 1, -1 or -990.
                    rst.inum = 1;
                    rst.resultNum = "1";
                    rst.resultMsg = "删除成功！";
                }
                else
                {
                    rst.inum = -1;
                    rst.resultNum = "-1";
                    rst.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                rst.inum = -990;
                rst.resultNum = "-990";
                rst.resultMsg = ex.Message;
            }

            return rst;
        }

        /// <summary>
        /// 保存调拨单
        /// </summary>
        /// <param name="msmove">调拨单信息</param>
        /// <returns></returns>
        private MsResult saveFlitInfo(MsMove msmove, string operType)
        {
            // Inserts a new slip and everything it implies. All statements are built first and run
            // in one call at the end, so an exception while building leaves the database untouched
            // and yields "-990". One example is a null text field such as flitMemo, whose Replace
            // throws.
            LoginUser logUser = Common.MsLoginUser;
            // One timestamp, at second precision, is used for every operator-time column this call
            // writes.
            string strOpertime = DateLib.GetSysCurDateTime(FormatType.second);

            MsResult rst = new MsResult();
            try
            {
                List<string> strSql = new List<string>();
                StringBuilder strB = new StringBuilder();
                StringBuilder strAsset = new StringBuilder();

                //调拨编号规则
                int pkid = 0;

                //可修改常规
                string[] sysFieldSQL = SessionExt.GetSysFieldSQL("ASM_B4");

                CommonCodeInterface cci = new CommonCodeInterface();
                string filtCode = string.Empty;
                // "052013" is the code rule passed to CreateCode. The parsed code becomes
                // ASM_B4_90, the column the list queries sort on.
                XElement XEl = cci.CreateCode("052013");
                filtCode = cci.ParseCode(XEl);

                msmove.string140 = "116001";//在用
                msmove.string150 = new AssetBLL().GetCurrentAccountDate();//财务记账日期
                // Column order and value order must match exactly. The fixed part runs from 10 to
                // 90. It continues with 100, 200, 250, 230 and 240, which the isCheck branch
                // fills. Then come 110 to 150, 160 to 190, 210, 220 and 260 to 290.
                strB.Append("INSERT INTO ASM_B4 (ASM_B4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_60, ");
                strB.Append(" ASM_B4_70,ASM_B4_80,ASM_B4_90,");
                strB.Append(" ASM_B4_100,ASM_B4_200,ASM_B4_250,ASM_B4_230,ASM_B4_240,");
                strB.Append(" ASM_B4_110,ASM_B4_120,ASM_B4_130,ASM_B4_140, ");
                strB.Append(" ASM_B4_150,ASM_B4_160,ASM_B4_170,ASM_B4_180,ASM_B4_190,ASM_B4_210,");
                strB.Append(" ASM_B4_220,ASM_B4_260,ASM_B4_270,ASM_B4_280,ASM_B4_290,");
                strB.Append(sysFieldSQL[0]).Append(" )");
                strB.Append(" VALUES (  ");

                //主表主键ID
                pkid = DataUtils.GetMaxId("ASM_B4", "ASM_B4_10");
                // pkid becomes the header key, becomes ASM_R4_20 on every link row, and is
                // returned to the caller. receDeptId and receUserId are inserted without quotes,
                // so they must be numeric text.
                strB.Append(pkid.ToString()).Append(",");
                strB.Append(msmove.receDeptId).Append(",");
                strB.Append(msmove.receUserId).Append(",");
                // An empty storage place or managing department is stored as 0. The "empty or 0"
                // checks used before copying fields onto assets treat that as absent.
                strB.Append(string.IsNullOrEmpty(msmove.flitAddress) ? "0" : msmove.flitAddress).Append(",");
                strB.Append(string.IsNullOrEmpty(msmove.manageDeptId) ? "0" : msmove.manageDeptId).Append(",");
                strB.Append("'").Append((msmove.flitDt ?? string.Empty).Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.flitMemo.Replace("'", "''")).Append("',");
                // ASM_B4_80 starts as '-1'. UpdateAuditStatus later replaces it with a workflow
                // id, and DeleteMoveByFlowId matches slips on it.
                strB.Append("'-1','").Append(filtCode).Append("',");
                // isCheck decides which columns receive the current user and time. "1" writes them
                // into ASM_B4_230/240 and leaves 200/250 null. "2" writes them into ASM_B4_200/250
                // and leaves 230/240 null. Both set ASM_B4_100 to 0. For example, user 8 with
                // isCheck "1" appends 0,null,null,8,'time'.
                if (msmove.isCheck.Equals("1"))
                {
                    strB.Append("0,");
                    strB.Append("null,");
                    strB.Append("null,");
                    strB.Append(logUser.UserId).Append(",");
                    strB.Append("'").Append(strOpertime).Append("',");
                }
                else if (msmove.isCheck.Equals("2"))
                {
                    strB.Append("0,");
                    strB.Append(logUser.UserId).Append(",");
                    strB.Append("'").Append(strOpertime).Append("',");
                    strB.Append("null,");
                    strB.Append("null,");
                }

                strB.Append("'").Append(msmove.string110.Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.string120.Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.string130.Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.string140.Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.string150.Replace("'", "''")).Append("',");
                // An empty integer field becomes SQL null rather than '', so the numeric columns
                // always receive a valid value.
                strB.Append(string.IsNullOrEmpty(msmove.int160)?"null":msmove.int160).Append(",");
                strB.Append(string.IsNullOrEmpty(msmove.int170) ? "null" : msmove.int170).Append(",");
                strB.Append(string.IsNullOrEmpty(msmove.int180) ? "null" : msmove.int180).Append(",");
                strB.Append(string.IsNullOrEmpty(msmove.int190) ? "null" : msmove.int190).Append(",");
                strB.Append("'").Append(msmove.category210.Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.category220.Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.string260.Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.string270.Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.string280.Replace("'", "''")).Append("',");
                strB.Append("'").Append(msmove.string290.Replace("'", "''")).Append("',");
                strB.Append(sysFieldSQL[1]).Append(")");
                strSql.Add(strB.ToString());
                // Clearing the builder lets it be reused for the link inserts without carrying
                // over the header text.
                strB.Remove(0, strB.ToString().Length);

                Asm.Message.MsMoveRel mRel = msmove.flitRel;
                // assetIds is a comma list of ASM_A1_10 values. Without flitRel it is "", and
                // Split then yields one empty element. So one link row with a null asset id is
                // still queued, while the asset updates further down are skipped.
                string arrAssetIds = mRel != null ? mRel.assetIds : "";
                string assetDeptId = string.Empty;
                string assetUserId = string.Empty;
                string assetId = string.Empty;

                //取资产的部门人员
                DataSet ads = new AssetBLL().GetAssetDeptUserById(arrAssetIds);

                string[] assetIdList = arrAssetIds.Split(',');
                int len = assetIdList.Length;
                for (int i = 0; i < len; i++)
                {
                    assetId = assetIdList[i];
                    if (ads != null && ads.Tables.Count > 0)
                    {
                        // DataTable.Select filters the rows fetched above in memory, so the loop
                        // needs no query per asset.
                        DataRow[] drs = ads.Tables[0].Select(" ASM_A1_10=" + assetId);
                        if (drs.Length > 0)
                        {
                            assetDeptId = drs[0]["ASM_A1_100"].ToString();
                            assetUserId = drs[0]["ASM_A1_110"].ToString();
                        }
                    }

                    strB.Append("INSERT INTO ASM_R4 (ASM_R4_10,ASM_R4_20,ASM_R4_30,ASM_R4_40) VALUES (");
                    strB.Append(string.IsNullOrEmpty(assetId) ? "null" : assetId).Append(",");
                    strB.Append(pkid.ToString()).Append(",");
                    strB.Append(string.IsNullOrEmpty(assetDeptId) ? "null" : assetDeptId).Append(",");
                    strB.Append(string.IsNullOrEmpty(assetUserId) ? "null" : assetUserId).Append(")");
                    strSql.Add(strB.ToString());
                    strB.Remove(0, strB.ToString().Length);
                }


                //判断是确认直接调拨还是保存直接调拨

                if (!string.IsNullOrEmpty(arrAssetIds))
                {
                    // With "1" the assets are only marked: ASM_A1_370 becomes '051001' and the
                    // owners stay as they are. ConfirmFlit later copies the receiver fields from
                    // the header and resets the mark.
                    if (msmove.isCheck.Equals("1"))
                    {
                        strAsset.Append("UPDATE ASM_A1 SET ASM_A1_370='051001'  WHERE ASM_A1_10 IN (" + arrAssetIds + ")");
                        strSql.Add(strAsset.ToString());
                        strAsset.Clear();
                    }
                    else if (msmove.isCheck.Equals("2"))
                    {
                        strAsset.Append("UPDATE ASM_A1 SET ");
                        strAsset.Append("ASM_A1_120='001002',");

                        if (!string.IsNullOrEmpty(msmove.receDeptId) && !msmove.receDeptId.Equals("0"))
                        {
                            strAsset.Append(" ASM_A1_100=" + msmove.receDeptId + ", ");
                        }
                        if (!string.IsNullOrEmpty(msmove.receUserId) && !msmove.receUserId.Equals("0"))
                        {
                            strAsset.Append(" ASM_A1_110=" + msmove.receUserId + ", ");
                        }
                        if (!string.IsNullOrEmpty(msmove.flitAddress) && !msmove.flitAddress.Equals("0"))
                        {
                            strAsset.Append(" ASM_A1_260=" + msmove.flitAddress + ", ");
                        }
                        if (!string.IsNullOrEmpty(msmove.string130) && !msmove.string130.Equals("0"))
                        {
                            strAsset.Append(" ASM_A1_580='" + msmove.string130.Replace("'", "''") + "', ");
                        }
                        //管控部门
                        if (!string.IsNullOrEmpty(msmove.manageDeptId) && !msmove.manageDeptId.Equals("0"))
                        {
                            strAsset.Append("ASM_A1_160=" + msmove.manageDeptId + ", ");
                        }
                        strAsset.Append(" ASM_A1_370='051000'   WHERE ASM_A1_10 IN (" + arrAssetIds + ")");
                        strSql.Add(strAsset.ToString());
                        strAsset.Clear();
                    }

                    //盘点止动
                    if (operType == "8")
                    {
                        strAsset.Append("UPDATE ASM_C4 SET ASM_C4_1240='1' WHERE ASM_C4_20 IN (" + arrAssetIds + ")");
                        strSql.Add(strAsset.ToString());
                        strAsset.Clear();
                    }
                }

                // Statements run in the order they were queued: header, then links, then asset
                // changes. Any positive result is success, and pkid is reported through inum and
                // resultNum.
                int ret = DataAccessor.ExecuteNonQuery(strSql);

                if (ret > 0)
                {
                    rst.resultBool = true;
                    rst.inum = pkid;
                    rst.resultNum = pkid.ToString();
                    rst.resultMsg = "保存成功！";
                }
                else
                {
                    rst.resultBool = false;
                    rst.inum = -1;
                    rst.resultNum = "-1";
                    rst.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                rst.resultBool = false;
                rst.inum = -990;
                rst.resultNum = "-990";
                rst.resultMsg = ex.Message;
            }
            return rst;
        }

        /// <summary>
        /// 更新调拨单
        /// </summary>
        /// <param name="msmove">调拨单信息</param>
        /// <returns></returns>
        private MsResult updateFlitInfo(MsMove msmove)
        {
            // Rewrites an existing header keyed by flitRecId, which is inserted without quotes and
            // so must be numeric. Link rows are not rewritten; the asset ids from flitRel only
            // pick which ASM_A1 rows the "2" branch updates.
            string strOpertime = DateLib.GetSysCurDateTime(FormatType.second);
            LoginUser logUser = Common.MsLoginUser;
            MsResult rst = new MsResult();
            try
            {
                List<string> strSql = new List<string>();
                StringBuilder strB = new StringBuilder();
                //更新子表的调拨关系
                Asm.Message.MsMoveRel mRel = msmove.flitRel;
                string arrAssetIds = mRel != null ? mRel.assetIds : "";
                if (null != msmove)
                {
                    // Empty integer fields are turned into SQL null once here and shared by both
                    // branches.
                    string int160 = string.IsNullOrEmpty(msmove.int160) ? "null" : msmove.int160;
                    string int170 = string.IsNullOrEmpty(msmove.int170) ? "null" : msmove.int170;
                    string int180 = string.IsNullOrEmpty(msmove.int180) ? "null" : msmove.int180;
                    string int190 = string.IsNullOrEmpty(msmove.int190) ? "null" : msmove.int190;
                    //修改
                    if (msmove.isCheck.Equals("1"))
                    {
                        strB.Append(" UPDATE ASM_B4 SET ASM_B4_20=" + msmove.receDeptId + ",ASM_B4_30=" + msmove.receUserId + ", ");

                        strB.Append(" ASM_B4_40=" + (string.IsNullOrEmpty(msmove.flitAddress) ? "null" : msmove.flitAddress) + ",ASM_B4_50=" + (string.IsNullOrEmpty(msmove.manageDeptId) ? "null" : msmove.manageDeptId) + ",");

                        strB.Append(" ASM_B4_60='").Append(msmove.flitDt.Replace("'", "''")).Append("',ASM_B4_70='").Append(msmove.flitMemo.Replace("'", "''")).Append("',");

                        strB.Append(" ASM_B4_100='0' ,ASM_B4_110='" + msmove.string110.Replace("'", "''") + "',");

                        strB.Append(" ASM_B4_120='").Append(msmove.string120.Replace("'", "''")).Append("',ASM_B4_130='").Append(msmove.string130.Replace("'", "''")).Append("' ,");

                        strB.Append(" ASM_B4_160=" + int160 + ",ASM_B4_170=" + int170 + " ,");

                        strB.Append(" ASM_B4_180=" + int180 + ",ASM_B4_190=" + int190 + " ,");

                        strB.Append(" ASM_B4_210='" + msmove.category210.Replace("'", "''") + "' ,");
                        strB.Append(" ASM_B4_220='" + msmove.category220.Replace("'", "''") + "',");
                        strB.Append(" ASM_B4_230=" + logUser.UserId + ",ASM_B4_240='" + strOpertime + "',");
                        strB.Append(" ASM_B4_260='" + msmove.string260.Replace("'", "''") + "' ,");
                        strB.Append(" ASM_B4_270='" + msmove.string270.Replace("'", "''") + "',ASM_B4_280='" + msmove.string280.Replace("'", "''") + "' ,");
                        strB.Append(" ASM_B4_290='" + msmove.string290.Replace("'", "''") + "' ");
                        strB.Append(" where ASM_B4_10=" + msmove.flitRecId);

                        strSql.Add(strB.ToString());
                        strB.Clear();
                    }
                    else if (msmove.isCheck.Equals("2"))//保存
                    {
                        strB.Append(" UPDATE ASM_B4 SET ASM_B4_20=" + msmove.receDeptId + ",ASM_B4_30=" + msmove.receUserId + ", ");

                        strB.Append(" ASM_B4_40=" + (string.IsNullOrEmpty(msmove.flitAddress) ? "null" : msmove.flitAddress) + ",ASM_B4_50=" + (string.IsNullOrEmpty(msmove.manageDeptId) ? "null" : msmove.manageDeptId) + ",");

                        strB.Append(" ASM_B4_60='").Append(msmove.flitDt.Replace("'", "''")).Append("',ASM_B4_70='").Append(msmove.flitMemo.Replace("'", "''")).Append("',");

                        strB.Append(" ASM_B4_100='0' ,ASM_B4_110='" + msmove.string110.Replace("'", "''") + "',");

                        strB.Append(" ASM_B4_120='").Append(msmove.string120.Replace("'", "''")).Append("',ASM_B4_130='").Append(msmove.string130.Replace("'", "''")).Append("' ,");

                        strB.Append(" ASM_B4_160=" + int160 + ",ASM_B4_170=" + int170 + ",");

                        strB.Append(" ASM_B4_180=" + int180 + ",ASM_B4_190=" + int190 + " ,");

                        strB.Append(" ASM_B4_210='" + msmove.category210.Replace("'", "''") + "' ,");
                        strB.Append(" ASM_B4_220='" + msmove.category220.Replace("'", "''") + "',");
                        strB.Append(" ASM_B4_200=" + logUser.UserId + ",ASM_B4_250='" + strOpertime + "',");
                        strB.Append(" ASM_B4_260='" + msmove.string260.Replace("'", "''") + "' ,");
                        strB.Append(" ASM_B4_270='" + msmove.string270.Replace("'", "''") + "',ASM_B4_280='" + msmove.string280.Replace("'", "''") + "' ,");
                        strB.Append(" ASM_B4_290='" + msmove.string290.Replace("'", "''") + "' ");
                        strB.Append(" where ASM_B4_10=" + msmove.flitRecId);

                        strSql.Add(strB.ToString());
                        strB.Clear();

                        // The "2" branch also applies the transfer to the assets, using the same
                        // comma-ended fragments and the closing ASM_A1_370='051000'. The owner
                        // snapshot in ASM_R4 is left unchanged.
                        strB.Append(" UPDATE ASM_A1 SET ASM_A1_120='001002',");

                        if (!string.IsNullOrEmpty(msmove.receDeptId) && !msmove.receDeptId.Equals("0"))
                        {
                            strB.Append(" ASM_A1_100=" + msmove.receDeptId + ",");
                        }
                        if (!string.IsNullOrEmpty(msmove.receUserId) && !msmove.receUserId.Equals("0"))
                        {
                            strB.Append(" ASM_A1_110=" + msmove.receUserId + ", ");
                        }
                        if (!string.IsNullOrEmpty(msmove.flitAddress) && !msmove.flitAddress.Equals("0"))
                        {
                            strB.Append(" ASM_A1_260=" + msmove.flitAddress + ",");
                        }
                        if (!string.IsNullOrEmpty(msmove.string130) && !msmove.string130.Equals("0"))
                        {
                            strB.Append(" ASM_A1_580='" + msmove.string130.Replace("'", "''") + "', ");
                        }
                        //管控部门
                        if (!string.IsNullOrEmpty(msmove.manageDeptId) && !msmove.manageDeptId.Equals("0"))
                        {
                            strB.Append(" ASM_A1_160=" + msmove.manageDeptId + ",");
                        }

                        strB.Append(" ASM_A1_370='051000' WHERE ASM_A1_10 IN (" + arrAssetIds + ")");
                        strSql.Add(strB.ToString());
                        strB.Clear();

                    }
                }

                // On success, inum and resultNum carry the slip id back, taken from flitRecId
                // rather than from the database.
                int ret = DataAccessor.ExecuteNonQuery(strSql);

                if (ret > 0)
                {
                    rst.resultBool = true;
                    rst.inum = Convert.ToInt32(msmove.flitRecId);
                    rst.resultNum = msmove.flitRecId.ToString();
                    rst.resultMsg = "更新成功！";
                }
                else
                {
                    rst.resultBool = false;
                    rst.inum = -1;
                    rst.resultNum = "-1";
                    rst.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                rst.resultBool = false;
                rst.inum = -990;
                rst.resultNum = "-990";
                rst.resultMsg = ex.Message;
            }

            return rst;
        }

        /// <summary>
        /// 根据调拨单ID检索资产调拨关联数据
        /// </summary>
        /// <param name="moveId"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByFlitIds(string moveId)
        {
            // Expands one or more slip ids (a comma list placed in IN) into rows of asset id plus
            // the header's receiver fields. The LEFT JOIN gives one row per linked asset, and one
            // row with an empty assetsId for a slip without links. ConfirmFlit and DeleteById read
            // the aliases and the raw ASM_B4_40/50/130 columns by name. A null or empty id returns
            // null without querying.
            DataTable dt = null;
            if (!string.IsNullOrEmpty(moveId))
            {
                string strSql = "  select ASM_R4_10 as assetsId, ASM_R4_20 as flitId,   ASM_B4_20 as receiveDeptId ,ASM_B4_30 as receivePersonId,ASM_B4_40,ASM_B4_50,ASM_B4_130   from (ASM_B4 left join ASM_R4 on ASM_R4.ASM_R4_20=ASM_B4.ASM_B4_10)   where ASM_B4_10 IN (" + moveId + ")";
                dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }

            return dt;
        }

        /// <summary>
        /// 确认调拨
        /// </summary>
        /// <param name="dtMoveRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmFlit(DataTable dtMoveRelation)
        {
            // Expects the table produced by GetRelationInfoByFlitIds. For each row it queues an
            // asset update that copies the receiver fields, and a header update that sets
            // ASM_B4_100 to '106002' with the confirmer and time. A slip with n assets thus gets
            // the same header update n times. A null or empty table runs nothing and returns the
            // MsResult unfilled.
            LoginUser logUser = Common.MsLoginUser;
            string strOpertime = DateLib.GetSysCurDateTime(FormatType.second);
            MsResult rst = new MsResult();
            List<string> strSql = new List<string>();
            StringBuilder strB = new StringBuilder();
            try
            {
                if (dtMoveRelation != null && dtMoveRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtMoveRelation.Rows.Count; i++)
                    {
                        // Same SET rule as saveFlitInfo: each present field adds "column=value,",
                        // and the closing ASM_A1_370 assignment absorbs the last comma. Values
                        // that are empty or "0" count as absent, so they never overwrite an
                        // asset's current data. ASM_B4_130 is text and has its quotes doubled.
                        strB.Append(" UPDATE ASM_A1 SET ASM_A1_120='001002' ,  ");
                        if (!string.IsNullOrEmpty(dtMoveRelation.Rows[i]["receiveDeptId"].ToString()) && !dtMoveRelation.Rows[i]["receiveDeptId"].ToString().Equals("0"))
                        {
                            strB.Append(" ASM_A1_100=" + dtMoveRelation.Rows[i]["receiveDeptId"].ToString() + ",");
                        }
                        if (!string.IsNullOrEmpty(dtMoveRelation.Rows[i]["receivePersonId"].ToString()) && !dtMoveRelation.Rows[i]["receivePersonId"].ToString().Equals("0"))
                        {
                            strB.Append(" ASM_A1_110=" + dtMoveRelation.Rows[i]["receivePersonId"].ToString() + ", ");
                        }
                        if (!string.IsNullOrEmpty(dtMoveRelation.Rows[i]["ASM_B4_40"].ToString()) && !dtMoveRelation.Rows[i]["ASM_B4_40"].ToString().Equals("0"))
                        {
                            strB.Append(" ASM_A1_260=" + dtMoveRelation.Rows[i]["ASM_B4_40"].ToString() + ",");
                        }
                        if (!string.IsNullOrEmpty(dtMoveRelation.Rows[i]["ASM_B4_130"].ToString()) && !dtMoveRelation.Rows[i]["ASM_B4_130"].ToString().Equals("0"))
                        {
                            strB.Append(" ASM_A1_580='" + dtMoveRelation.Rows[i]["ASM_B4_130"].ToString().Replace("'", "''") + "', ");
                        }
                        //管控部门
                        if (!string.IsNullOrEmpty(dtMoveRelation.Rows[i]["ASM_B4_50"].ToString()) && !dtMoveRelation.Rows[i]["ASM_B4_50"].ToString().Equals("0"))
                        {
                            strB.Append(" ASM_A1_160=" + dtMoveRelation.Rows[i]["ASM_B4_50"].ToString() + ",");
                        }

                        strB.Append(" ASM_A1_370='051000' WHERE ASM_A1_10 =" + dtMoveRelation.Rows[i]["assetsId"].ToString());
                        strSql.Add(strB.ToString());
                        // Remove(0, Length) empties the builder so the header update does not
                        // start with the asset update's text.
                        strB.Remove(0, strB.Length);

                        // strOpertime is taken once before the loop, so every slip confirmed in
                        // one call gets the same confirmation time.
                        strB.Append(" UPDATE ASM_B4 SET ASM_B4_100='106002',ASM_B4_200='" + logUser.UserId + "',ASM_B4_250='" + strOpertime + "' WHERE ASM_B4_10=" + dtMoveRelation.Rows[i]["flitId"].ToString());
                        strSql.Add(strB.ToString());
                        strB.Remove(0, strB.Length);
                    }

                    int ret = DataAccessor.ExecuteNonQuery(strSql);
                    if (ret > 0)
                    {
                        rst.resultBool = true;
                        rst.inum = 1;
                        rst.resultNum = "1";
                        rst.resultMsg = "确认成功！";
                    }
                    else
                    {
                        rst.resultBool = false;
                        rst.inum = -1;
                        rst.resultNum = "-1";
                        rst.resultMsg = "确认失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                rst.resultBool = false;
                rst.inum = -990;
                rst.resultNum = "-990";
                rst.resultMsg = ex.Message;
            }
            return rst;
        }

        #region 相关函数
        /// <summary>
        /// Returns the codes of the given slips (flitId may be a comma list) whose status is
        /// '106002' or '106003', the values ConfirmFlit and UpdateAuditStatus write. An empty
        /// string means none matched. Each code is wrapped in 【】 and followed by 、; for example,
        /// codes A1 and B2 give "【A1】、【B2】".
        /// </summary>
        public string ValidateFlitStatus(string flitId)
        {
            string strSql = "SELECT ASM_B4_10 as flitId,ASM_B4_90 as flitCode,ASM_B4_100 as filtStatus  from ASM_B4  where ASM_B4_10 IN (" + flitId + ")";
            StringBuilder strMessage = new StringBuilder();
            string Msg = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["filtStatus"].ToString().Equals("106002") || dt.Rows[i]["filtStatus"].ToString().Equals("106003"))
                    {
                        strMessage.Append("【").Append(dt.Rows[i]["flitCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(strMessage.ToString()))
                {
                    // LastIndexOf finds the separator written after the final code, and Substring
                    // keeps everything before it.
                    Msg = strMessage.ToString().Substring(0, strMessage.ToString().LastIndexOf('、'));
                }
            }
            return Msg;
        }
        #region 调拨添加中的资产信息
        /// <summary>
        /// 调拨信息
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public DataSet GetAssetInfobeforMove(string operType, MsQuery msAstQuery)
        {
            // Lists live assets (ASM_A1_70='0') with their names resolved. Through the derived
            // table P it adds the department and user names recorded in each ASM_R4 link. An asset
            // linked to several slips appears once per link; an asset never linked appears once
            // with empty old-owner columns. Any exception is swallowed and the empty DataSet is
            // returned.
            DataSet filtList = new DataSet();

            SysRightInterface sri = new SysRightInterface();

            LoginUser loginUser = Common.MsLoginUser;

            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" SELECT ASM_A1_10 AS assetId,ASM_A1_20 AS assetCode,ASM_A1_50 AS assetName,A.BAS_A1_40 AS assetCate, ");
                strSql.Append(" B.DIC_A4_40 AS assetFenlei,ASM_A1_90 AS quantity,D.SYS_A2_20 AS CurDept, ");
                strSql.Append(" U.SYS_A1_40 AS CurUser,ASM_A1_270 AS assetOriWorth,ASM_A1_290 AS buyDate, ");
                strSql.Append(" P.oldDept AS OldDept,P.oldUser AS OldUser ");
                strSql.Append(" FROM ASM_A1 LEFT JOIN BAS_A1 A ON A.BAS_A1_30=ASM_A1_60 ");
                strSql.Append(" LEFT JOIN DIC_A4 B ON B.DIC_A4_10=ASM_A1_80 ");
                strSql.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ASM_A1_100 ");
                strSql.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_A1_110 ");
                strSql.Append(" LEFT JOIN ( ");
                strSql.Append(" SELECT ASM_R4_10,ASM_R4_20,OD.SYS_A2_20 AS oldDept,OU.SYS_A1_40 AS oldUser");
                strSql.Append(" FROM ASM_R4 LEFT JOIN SYS_A2 OD ON OD.SYS_A2_10=ASM_R4_30 ");
                strSql.Append(" LEFT JOIN SYS_A1 OU ON OU.SYS_A1_10=ASM_R4_40");
                strSql.Append(" ) AS P ON P.ASM_R4_10=ASM_A1_10  WHERE ASM_A1_70='0' ");
                string strFilter = string.Empty;
                // queryText is attached with a leading AND after the fixed condition. $$assetId$$
                // becomes ASM_A1_10 and $$flitId$$ becomes P.ASM_R4_20, so filtering by slip goes
                // through the derived table; for example, "$$flitId$$=7" gives " AND
                // P.ASM_R4_20=7".
                if (!string.IsNullOrEmpty(msAstQuery.queryText))
                {
                    strFilter += " AND " + msAstQuery.queryText;
                }
                strFilter = strFilter.Replace("$$assetId$$", "ASM_A1_10");
                strFilter = strFilter.Replace("$$flitId$$", "P.ASM_R4_20");

                if (!string.IsNullOrEmpty(strFilter))
                {
                    strSql.Append(strFilter);
                }
                strSql.Append(" ORDER BY ASM_A1_10 DESC");
                filtList = DataAccessor.ExecuteDataSet(strSql.ToString());
                strSql.Clear();
            }
            catch { }

            return filtList;

        }
        #endregion

        public DataSet GetFlitDetail(MsQuery msQuery)
        {
            // Returns one row per asset on each slip, not one row per slip. queryText is appended
            // after "WHERE A.ASM_A1_70='0' AND", so it must be a non-empty condition. Its
            // placeholders map to receiver, date, status and the asset's ASM_A1_60. Exceptions are
            // rethrown to the caller.
            DataSet dt = new DataSet();
            try
            {
                string strQuery = msQuery.queryText;

                if (!string.IsNullOrEmpty(strQuery))
                {
                    strQuery = strQuery.Replace("$$filtUserId$$", "ASM_B4_30");
                    strQuery = strQuery.Replace("$$filtDeptId$$", "ASM_B4_20");
                    strQuery = strQuery.Replace("$$flitDt$$", "ASM_B4_60");
                    strQuery = strQuery.Replace("$$moveState$$", "ASM_B4_100");
                    strQuery = strQuery.Replace("$$assetType$$", "ASM_A1_60");
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT  ");
                // ID joins the asset id and the slip id with an underscore; for example, asset 12
                // on slip 5 gives "12_5". This gives every detail row its own key as long as an
                // asset appears only once per slip.
                strSql.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B4_10) AS ID, ");
                strSql.Append(" A.ASM_A1_10 AS ASSETID,A.ASM_A1_20 AS ASSETCODE,A.ASM_A1_50 AS ASSETNAME,");
                strSql.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B4_90 AS FILTCODE, B.ASM_B4_10 as MOVEID,");
                strSql.Append(" S2.SYS_A2_20 AS FILTDEPTNAME,S1.SYS_A1_40 AS FILTUSERNAME,B.ASM_B4_60 AS FILTDATE,");
                strSql.Append(" B.ASM_B4_70 AS FILTMEMO,C.BAS_A1_40 AS FILTSTATE,B.ASM_B4_250 AS CONFIRMTIME ");
                strSql.Append(" FROM (((((( ASM_B4 B");
                strSql.Append(" LEFT JOIN ASM_R4 R ON B.ASM_B4_10 = R.ASM_R4_20)");
                strSql.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R4_10=A.ASM_A1_10)");
                strSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B4_20 = S2.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B4_30 = S1.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 C ON  B.ASM_B4_100 = C.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80 = D.DIC_A4_10) ");
                // Because the ASM_A1_70 test sits in WHERE, rows where the LEFT JOIN found no
                // asset are dropped, so the joins to A act as inner joins.
                strSql.Append(" WHERE A.ASM_A1_70='0' AND ");
                strSql.Append(strQuery);
                strSql.Append(" ORDER BY B.ASM_B4_60 DESC");

                dt = DataAccessor.ExecuteDataSet(strSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        public List<string> NewWebFlit(MsMove msFlit, string loginUserId)
        {
            // Creates a slip for the given assets and marks each asset, but only if every asset
            // passes the checks; otherwise nothing is written. The result holds two strings: the
            // new slip id and a message, or "-1" and a failure message. There is no try/catch, so
            // an exception such as Replace on a null text field reaches the caller.
            List<string> strString = new List<string>();
            List<string> strSql = new List<string>();
            StringBuilder strB = new StringBuilder();
            //调拨编号规则
            int pkid = 0;

            CommonCodeInterface cci = new CommonCodeInterface();
            string filtCode = string.Empty;
            XElement XEl = cci.CreateCode("052013");
            filtCode = cci.ParseCode(XEl);

            msFlit.string140 = "116001";//在用
            msFlit.string150 = new AssetBLL().GetCurrentAccountDate();//财务记账日期
            //试用期调拨不分临时和正式，需要财务二次处理；直接作为正式来处理
            msFlit.isCheck = "0";//待确认    
            // Every value, ids included, is written inside quotes, and ASM_B4_100 is fixed at
            // '106001'. The column list names 22 columns, matching the 22 values appended below.
            strB.Append("INSERT INTO ASM_B4 (ASM_B4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_60, ");
            strB.Append(" ASM_B4_70,ASM_B4_80,ASM_B4_90,ASM_B4_100,ASM_B4_110,ASM_B4_120,ASM_B4_130,ASM_B4_140,");
            strB.Append(" ASM_B4_150,ASM_B4_160,ASM_B4_170,ASM_B4_180,ASM_B4_190,ASM_B4_200,ASM_B4_210,");
            strB.Append(" ASM_B4_220)");
            strB.Append(" VALUES (  ");

            //主表主键ID
            pkid = DataUtils.GetMaxId("ASM_B4", "ASM_B4_10");
            strB.Append("'").Append(pkid.ToString()).Append("',");
            strB.Append("'").Append(msFlit.receDeptId).Append("',");
            strB.Append("'").Append(msFlit.receUserId).Append("',");
            strB.Append("'").Append(msFlit.flitAddress).Append("',");
            strB.Append("'").Append(msFlit.manageDeptId).Append("',");
            strB.Append("'").Append(msFlit.flitDt.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.flitMemo.Replace("'", "''")).Append("',");
            strB.Append("'-1','").Append(filtCode).Append("',");
            strB.Append("'").Append("106001").Append("',");
            strB.Append("'").Append(msFlit.string110.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.string120.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.string130.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.string140.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.string150.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.int160.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.int170.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.int180.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.int190.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.int200.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.category210.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.category220.Replace("'", "''")).Append("')");
            strSql.Add(strB.ToString());
            strB.Remove(0, strB.ToString().Length);

            Asm.Message.MsMoveRel mRel = msFlit.flitRel;
            string arrAssetIds = mRel != null ? mRel.assetIds : "";
            string assetDeptId = string.Empty;
            string assetUserId = string.Empty;
            string assetId = string.Empty;

            //取资产的部门人员
            DataSet ads = new AssetBLL().GetAssetDeptUserById(arrAssetIds);

            // assetIds and string290 are read as parallel comma lists: an id of "0" means "look
            // the asset up by the code at the same position". For example, assetIds "0,15" with
            // string290 "A001" resolves the first entry by code A001 and takes 15 as given. The
            // code list needs an element at every position whose id is "0".
            string[] assetIdList = arrAssetIds.Split(',');
            string AssetCode = msFlit.string290;
            string[] assetCodeList = AssetCode.Split(',');
            StringBuilder AssetIdToWriteBackNo = new StringBuilder();
            int len = assetIdList.Length;
            for (int i = 0; i < len; i++)
            {
                assetId = assetIdList[i];
                // An id of "0" skips the prefetched-owner lookup; its owner comes from the lookup
                // by code below.
                if (assetId != "0")
                {
                    if (ads != null && ads.Tables.Count > 0)
                    {
                        DataRow[] drs = ads.Tables[0].Select(" ASM_A1_10=" + assetId);
                        if (drs.Length > 0)
                        {
                            assetDeptId = drs[0]["ASM_A1_100"].ToString();
                            assetUserId = drs[0]["ASM_A1_110"].ToString();
                        }
                    }
                }

                if (assetId == "0" && assetCodeList[i].ToString() != "")
                {
                    // The lookup matches ASM_A1_20 among live assets. If several rows match, the
                    // last one read wins; if none match, assetId stays "0". The reader is closed
                    // explicitly because it is not in a using block.
                    IDataReader dr = DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + assetCodeList[i].ToString().Replace("'", "''") + "'");
                    while (dr.Read())
                    {
                        assetId = dr["asm_a1_10"].ToString();
                        assetDeptId = dr["ASM_A1_100"].ToString();
                        assetUserId = dr["ASM_A1_110"].ToString();

                    }
                    dr.Close();
                }
                strB.Append("INSERT INTO ASM_R4 (ASM_R4_10,ASM_R4_20,ASM_R4_30,ASM_R4_40) VALUES (");
                strB.Append("'").Append(assetId).Append("',");
                strB.Append("'").Append(pkid.ToString()).Append("',");
                strB.Append("'").Append(assetDeptId).Append("',");
                strB.Append("'").Append(assetUserId).Append("')");
                // Each asset must exist, be live, and have ASM_A1_120 equal to '001002', the value
                // saveFlitInfo and ConfirmFlit write when a transfer takes effect. One failing
                // asset clears the whole queue, header insert included, and stops the loop, so
                // nothing is written.
                if (IsCheckAsset(assetId) && GetStatusById(assetId) == "001002")
                {
                    strSql.Add(strB.ToString());
                    // Passing assets get ASM_A1_370 = '051001' straight away, the same mark
                    // saveFlitInfo sets when isCheck is "1".
                    AssetIdToWriteBackNo.Append("UPDATE ASM_A1 SET ASM_A1_370='051001'  WHERE ASM_A1_10 IN (" + assetId + ")");
                    strSql.Add(AssetIdToWriteBackNo.ToString());
                    AssetIdToWriteBackNo.Clear();
                }
                else
                {
                    strSql.Clear();
                    strB.Clear();
                    break;
                }
                strB.Remove(0, strB.ToString().Length);
            }

            //判断是确认直接调拨还是保存直接调拨

            if (!string.IsNullOrEmpty(arrAssetIds))
            {
                if (msFlit.isCheck.Equals("0") || msFlit.isCheck.Equals("1"))
                {
                    //安全管理员不写 资产状态与责任人
                }
                else if (msFlit.isCheck.Equals("2"))
                {
                    strB.Append("UPDATE ASM_A1 SET ");
                    strB.Append("ASM_A1_120='001002',");

                    if (!string.IsNullOrEmpty(msFlit.receDeptId) && !msFlit.receDeptId.Equals("0"))
                    {
                        strB.Append(" ASM_A1_100='" + msFlit.receDeptId + "', ");
                    }
                    if (!string.IsNullOrEmpty(msFlit.receUserId) && !msFlit.receUserId.Equals("0"))
                    {
                        strB.Append(" ASM_A1_110='" + msFlit.receUserId + "', ");
                    }
                    if (!string.IsNullOrEmpty(msFlit.flitAddress) && !msFlit.flitAddress.Equals("0"))
                    {
                        strB.Append(" ASM_A1_260='" + msFlit.flitAddress + "', ");
                    }
                    if (!string.IsNullOrEmpty(msFlit.string130) && !msFlit.string130.Equals("0"))
                    {
                        strB.Append(" ASM_A1_580='" + msFlit.string130.Replace("'", "''") + "', ");
                    }
                    //管控部门
                    if (!string.IsNullOrEmpty(msFlit.manageDeptId) && !msFlit.manageDeptId.Equals("0"))
                    {
                        strB.Append("ASM_A1_160='" + msFlit.manageDeptId + "', ");
                    }
                    strB.Append(" ASM_A1_370='051000'   WHERE ASM_A1_10 IN (" + arrAssetIds + ")");
                    strSql.Add(strB.ToString());
                    strB.Clear();
                }
            }

            // An empty queue is never sent to the database; -1 records the failure directly.
            int ret = strSql.Count > 0 ? DataAccessor.ExecuteNonQuery(strSql) : -1;

            if (ret > 0)
            {
                strString.Add(pkid.ToString());
                strString.Add("保存成功!");
            }
            else
            {
                strString.Add("-1");
                strString.Add("操作失败:服务器忙,请稍后再试!");
            }

            return strString;
        }


        /// <summary>
        /// 判断资产是否存在且未删除
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private bool IsCheckAsset(string assetId)
        {
            // Returns true when the id matches at least one live asset. The id is placed inside an
            // IN list, so a comma list would pass if any one of its ids exists.
            bool isCheck = true;

            //资产范围
            string comSql = string.Format(@"select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet comDt = DataAccessor.ExecuteDataSet(comSql);
            if (comDt.Tables[0].Rows.Count < 1)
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
        /// 获取资产状态
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private string GetStatusById(string assetId)
        {
            // Uses the same filter as IsCheckAsset and returns the first matching row's
            // ASM_A1_120, or "" when nothing matches.
            string status = string.Empty;

            //资产范围
            string comSql = string.Format(@"select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet comDt = DataAccessor.ExecuteDataSet(comSql);
            if (comDt.Tables[0].Rows.Count < 1)
            {
                status = "";
            }
            else
            {
                status = comDt.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }

            return status;
        }
        #endregion

        #region 调拨报表

        public DataSet GetMoveReport(string recordId)
        {
            // Builds the data for the slip report from one or more slip ids in recordId (a comma
            // list). It returns up to three tables: "move" with one row per slip, "moveRel" with
            // each link's asset code and original owner names, and "asset" with full asset rows
            // tagged by slip id plus the original owner. A table with no rows is left out, so
            // callers must check which names exist.
            DataSet ds = new DataSet();

            StringBuilder strSql = new StringBuilder();
            // The asset id list limits the link query to assets linked to these slips; it comes
            // from the same ASM_R4 rows, so every link of these slips is included.
            string arrAssetId = GetAssetIdForMove(recordId);
            strSql.Append(" SELECT distinct ");
            strSql.Append(" B.ASM_B4_90 as 调拨单编号,B1.BAS_A1_40 as 调拨状态,");
            strSql.Append(" U.SYS_A1_40 as 接收方人员,D3.SYS_A2_20 as 接收方部门,");
            strSql.Append(" B.ASM_B4_60 as 登记时间,B.ASM_B4_130 as 接收方存放地点,");
            strSql.Append(" B.ASM_B4_70 as 调拨备注,S1.SYS_A1_40 as 修改人员 ,");
            strSql.Append(" B.ASM_B4_240 as 修改时间,B2.SYS_A1_40 as 录入人员,");
            strSql.Append(" B.ASM_B4_9995 as 创建时间, C2.SYS_A2_20 as 所属部门,B.ASM_B4_10 AS id ");
            strSql.Append(" FROM (((((((ASM_B4 B");
            strSql.Append(" LEFT JOIN SYS_A2 D ON B.ASM_B4_20 =D.SYS_A2_10 ) ");
            strSql.Append(" LEFT JOIN SYS_A1 U ON B.ASM_B4_30 =U.SYS_A1_10 ) ");
            // D and D3 join the same department row; only D3's name is selected.
            strSql.Append(" LEFT JOIN SYS_A2 D3 ON B.ASM_B4_20 =D3.SYS_A2_10 ) ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON B.ASM_B4_100 =B1.BAS_A1_30 ) ");
            strSql.Append(" LEFT JOIN SYS_A1 B2 ON B.ASM_B4_9994 = B2.SYS_A1_10) ");
            strSql.Append(" LEFT JOIN SYS_A2 C2 ON B.ASM_B4_9991 = C2.SYS_A2_10) ");
            strSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B4_230 = S1.SYS_A1_10) ");
            strSql.Append(" where B.ASM_B4_10 IN (").Append(recordId).Append(")");
            strSql.Append(";");

            DataTable dt = DataAccessor.ExecuteDataSet(strSql.ToString()).Tables[0];

            StringBuilder strSql2 = new StringBuilder();

            strSql2.Append(" SELECT U.SYS_A1_40 AS 调出方人员,D.SYS_A2_20 as 调出方部门,A.ASM_A1_20 as 资产编号,");
            strSql2.Append(" R.ASM_R4_10 AS 资产Id,R.ASM_R4_20 AS id ");
            strSql2.Append(" FROM (((ASM_R4 R");
            strSql2.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R4_40 = U.SYS_A1_10) ");
            strSql2.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R4_30 = D.SYS_A2_10) ");
            strSql2.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R4_10) ");
            strSql2.Append(" where R.ASM_R4_20 in (").Append(recordId).Append(") and R.ASM_R4_10 in (").Append(arrAssetId).Append(") ");
            strSql2.Append(";");

            DataTable dt2 = DataAccessor.ExecuteDataSet(strSql2.ToString()).Tables[0];

            DataTable dtAsset = null;

            string[] arrFlitIds = recordId.Split(',');
            if (arrFlitIds.Length > 0)
            {
                AssetBLL rb = new AssetBLL();
                for (int i = 0; i < arrFlitIds.Length; i++)
                {
                    // For each slip, AssetBLL.GetAssetSQL receives a subquery listing that slip's
                    // assets and returns the asset query to run. An "id" column holding the slip
                    // id is added so each asset row can be related to its "move" row.
                    string strSql3 = "SELECT ASM_R4_10 FROM ASM_R4 WHERE ASM_R4_20=" + arrFlitIds[i];
                    string strSql4 = rb.GetAssetSQL(strSql3);
                    DataTable dtA = DataAccessor.ExecuteDataSet(strSql4).Tables[0];
                    DataColumn dcID = new DataColumn("id", typeof(System.String));
                    dtA.Columns.Add(dcID);

                    if (null == dtAsset)
                    {
                        // The first result's schema is cloned to make the combined table. Rows are
                        // copied in through ItemArray because a DataRow that already belongs to
                        // dtA cannot be added to another table. This relies on GetAssetSQL
                        // returning the same columns for every slip.
                        dtAsset = dtA.Clone();
                    }

                    foreach (DataRow dr in dtA.Rows)
                    {
                        dr["id"] = arrFlitIds[i];
                        dtAsset.Rows.Add(dr.ItemArray);
                    }

                    dcID = null;
                }
            }

            if (dt != null && dt.Rows.Count > 0)
            {
                dt.TableName = "move";
                // A copy is added rather than dt itself, because dt still belongs to the DataSet
                // returned by ExecuteDataSet, and a DataTable can belong to only one DataSet at a
                // time.
                ds.Tables.Add(dt.Copy());
            }

            if (dt2 != null && dt2.Rows.Count > 0)
            {
                dt2.TableName = "moveRel";
                ds.Tables.Add(dt2.Copy());
            }

            // Each asset row's original department and user are looked up in dt2 by asset code.
            // The first matching link wins, so an asset on two of the requested slips gets the
            // owner from whichever link dt2 lists first.
            if (dt2 != null && null != dtAsset)
            {
                //添加转入与转出人员
                DataColumn newColumn1 = new DataColumn("调出方部门", typeof(System.String));
                dtAsset.Columns.Add(newColumn1);
                DataColumn newColumn2 = new DataColumn("调出方人员", typeof(System.String));
                dtAsset.Columns.Add(newColumn2);
                DataRow[] drr = null;
                for (int i = 0; i < dtAsset.Rows.Count; i++)
                {
                    string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
                    drr = dt2.Select(" 资产编号='" + assetCode + "'");
                    if (drr != null && drr.Length > 0)
                    {
                        dtAsset.Rows[i]["调出方部门"] = drr[0]["调出方部门"].ToString();
                        dtAsset.Rows[i]["调出方人员"] = drr[0]["调出方人员"].ToString();
                    }
                }
            }

            if (dtAsset != null && dtAsset.Rows.Count > 0)
            {
                dtAsset.TableName = "asset";
                ds.Tables.Add(dtAsset.Copy());
            }
            strSql = null;

            return ds;
        }

        /// <summary>
        /// 获取报表设计器的调拨单明细报表数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetMoveReportForDesign()
        {
            // Produces sample data for the report designer. It takes one slip (TOP 1, no filter)
            // and builds the "move" and "asset" tables as GetMoveReport does. It does not add
            // "moveRel"; here dt2 only feeds the two original-owner columns. With no slips at all,
            // an empty DataSet is returned.
            DataSet ds = new DataSet();

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct  top 1 ");
            strSql.Append(" B.ASM_B4_90 as 调拨单编号,B1.BAS_A1_40 as 调拨状态,");
            strSql.Append(" U.SYS_A1_40 as 接收方人员,D3.SYS_A2_20 as 接收方部门,");
            strSql.Append(" B.ASM_B4_60 as 登记时间,B.ASM_B4_130 as 接收方存放地点,");
            strSql.Append(" B.ASM_B4_70 as 调拨备注,S1.SYS_A1_40 as 修改人员 ,");
            strSql.Append(" B.ASM_B4_240 as 修改时间,B2.SYS_A1_40 as 录入人员,");
            strSql.Append(" B.ASM_B4_9995 as 创建时间, C2.SYS_A2_20 as 所属部门,B.ASM_B4_10 AS id ");
            strSql.Append(" FROM (((((((ASM_B4 B");
            strSql.Append(" LEFT JOIN SYS_A2 D ON B.ASM_B4_20 =D.SYS_A2_10 ) ");
            strSql.Append(" LEFT JOIN SYS_A1 U ON B.ASM_B4_30 =U.SYS_A1_10 ) ");
            strSql.Append(" LEFT JOIN SYS_A2 D3 ON B.ASM_B4_20 =D3.SYS_A2_10 ) ");
            strSql.Append(" LEFT JOIN BAS_A1 B1 ON B.ASM_B4_100 =B1.BAS_A1_30 ) ");
            strSql.Append(" LEFT JOIN SYS_A1 B2 ON B.ASM_B4_9994 = B2.SYS_A1_10) ");
            strSql.Append(" LEFT JOIN SYS_A2 C2 ON B.ASM_B4_9991 = C2.SYS_A2_10) ");
            strSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B4_230 = S1.SYS_A1_10) ");
            strSql.Append(";");

            DataTable dt = DataAccessor.ExecuteDataSet(strSql.ToString()).Tables[0];

            string recordId = string.Empty;
            string arrAssetId = string.Empty;
            if (dt.Rows.Count > 0)
            {
                recordId = dt.Rows[0]["id"].ToString();
                // recordId holds a single id here, so the per-slip loop below runs exactly once.
                arrAssetId = GetAssetIdForMove(recordId);
            }

            if (!string.IsNullOrEmpty(recordId))
            {
                StringBuilder strSql2 = new StringBuilder();

                strSql2.Append(" SELECT U.SYS_A1_40 AS 调出方人员,D.SYS_A2_20 as 调出方部门,A.ASM_A1_20 as 资产编号,");
                strSql2.Append(" R.ASM_R4_10 AS 资产Id,R.ASM_R4_20 AS id ");
                strSql2.Append(" FROM (((ASM_R4 R");
                strSql2.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R4_40 = U.SYS_A1_10) ");
                strSql2.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R4_30 = D.SYS_A2_10) ");
                strSql2.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R4_10) ");
                strSql2.Append(" where R.ASM_R4_20 in (").Append(recordId).Append(") and R.ASM_R4_10 in (").Append(arrAssetId).Append(") ");
                strSql2.Append(";");

                DataTable dt2 = DataAccessor.ExecuteDataSet(strSql2.ToString()).Tables[0];

                DataTable dtAsset = null;

                string[] arrFlitIds = recordId.Split(',');
                if (arrFlitIds.Length > 0)
                {
                    AssetBLL rb = new AssetBLL();
                    for (int i = 0; i < arrFlitIds.Length; i++)
                    {
                        string strSql3 = "SELECT ASM_R4_10 FROM ASM_R4 WHERE ASM_R4_20=" + arrFlitIds[i];
                        string strSql4 = rb.GetAssetSQL(strSql3);
                        DataTable dtA = DataAccessor.ExecuteDataSet(strSql4).Tables[0];
                        DataColumn dcID = new DataColumn("id", typeof(System.String));
                        dtA.Columns.Add(dcID);

                        if (null == dtAsset)
                        {
                            dtAsset = dtA.Clone();
                        }

                        foreach (DataRow dr in dtA.Rows)
                        {
                            dr["id"] = arrFlitIds[i];
                            dtAsset.Rows.Add(dr.ItemArray);
                        }

                        dcID = null;
                    }
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    dt.TableName = "move";
                    ds.Tables.Add(dt.Copy());
                }

                if (dt2 != null && null != dtAsset)
                {
                    //添加转入与转出人员
                    DataColumn newColumn1 = new DataColumn("调出方部门", typeof(System.String));
                    dtAsset.Columns.Add(newColumn1);
                    DataColumn newColumn2 = new DataColumn("调出方人员", typeof(System.String));
                    dtAsset.Columns.Add(newColumn2);
                    DataRow[] drr = null;
                    for (int i = 0; i < dtAsset.Rows.Count; i++)
                    {
                        string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
                        drr = dt2.Select(" 资产编号='" + assetCode + "'");
                        if (drr != null && drr.Length > 0)
                        {
                            dtAsset.Rows[i]["调出方部门"] = drr[0]["调出方部门"].ToString();
                            dtAsset.Rows[i]["调出方人员"] = drr[0]["调出方人员"].ToString();
                        }
                    }
                }

                if (dtAsset != null && dtAsset.Rows.Count > 0)
                {
                    dtAsset.TableName = "asset";
                    ds.Tables.Add(dtAsset.Copy());
                }
                strSql = null;
            }

            return ds;

        }

        /// <summary>
        /// 获取资产Id
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        private string GetAssetIdForMove(string recordId)
        {
            // Collects all ASM_R4_10 values for the given slip ids into a comma list, for example
            // "12,15", with no leading or trailing comma; with no links it returns "".
            string strSql = "select ASM_R4_10 from ASM_R4 where ASM_R4_20 in (" + recordId + ")";
            string arrAssetId = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    arrAssetId += arrAssetId == "" ? dr["ASM_R4_10"].ToString() : "," + dr["ASM_R4_10"].ToString();
                }
            }

            return arrAssetId;
        }

        /// <summary>
        /// 获取移动资产操作明细（明细报表版本）
        /// </summary>
        /// <param name="assetIds"></param>
        /// <param name="moveIds"></param>
        /// <returns></returns>
        public DataSet GetMoveDetailReport(string assetIds, string moveIds)
        {
            // Returns one row per asset-and-slip pair for the two comma lists, with full asset
            // details plus slip header, original owner and receiver. The table is renamed "asset"
            // so the report can bind to it. Any exception is swallowed, and the DataSet is
            // returned as it stood, possibly empty.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                strSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                strSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                strSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                strSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                strSql.Append(" M.BAS_A1_40 AS 增加方式,TC.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                strSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                strSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                strSql.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                strSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                strSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                strSql.Append(" A.ASM_A1_400 AS 报废日期,A.ASM_A1_500 AS 使用月限,");
                strSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                strSql.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                strSql.Append(" A.ASM_A1_450 AS 最后标签打印时间,");
                strSql.Append(" B4.ASM_B4_90 as 调拨单编号,b1.BAS_A1_40 as 调拨状态,");
                strSql.Append(" S1.SYS_A1_40 AS 调出方人员,S2.SYS_A2_20 as 调出方部门,");
                strSql.Append(" U.SYS_A1_40 as 接收方人员,D3.SYS_A2_20 as 接收方部门,");
                strSql.Append(" B4.ASM_B4_130 as 接收方存放地点,B4.ASM_B4_60 as 调拨时间,");
                strSql.Append(" B4.ASM_B4_70 as 调拨说明,B4.ASM_B4_110 as 批准人, ");
                strSql.Append(" B4.ASM_B4_120 as 批准日期,");
                strSql.Append(" B4.ASM_B4_240 as 修改时间, B2.SYS_A1_40 as 录入人员,");
                strSql.Append(" C2.SYS_A2_20 as 所属部门,B4.ASM_B4_9995 as 创建时间 ");
                // Each join closes one of the opening parentheses, so adding or removing a join
                // needs a matching change to the run of parentheses after FROM.
                strSql.Append(" FROM ((((((((((((((((((((((((ASM_A1  A");
                strSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 TC ON A.ASM_A1_180 = TC.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN ASM_R4 R4 ON A.ASM_A1_10 = R4.ASM_R4_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 S1 ON R4.ASM_R4_40 = S1.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A2 S2 ON R4.ASM_R4_30 = S2.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN ASM_B4 B4 ON B4.ASM_b4_10 =R4.ASM_R4_20) ");
                strSql.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10 = B4.ASM_B4_30)  ");
                strSql.Append(" LEFT JOIN SYS_A2 D3 ON D3.SYS_A2_10 = B4.ASM_B4_20) ");
                strSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 = B4.ASM_B4_100) ");
                strSql.Append(" LEFT JOIN SYS_A1 B2 ON B4.ASM_B4_9994 = B2.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A2 C2 ON B4.ASM_B4_9991 = C2.SYS_A2_10) ");
                strSql.Append(" where ASM_R4_10 in (").Append(assetIds).Append(") and asm_a1_70='0' and ASM_R4_20 in (").Append(moveIds);
                strSql.Append(")");
                ds = DataAccessor.ExecuteDataSet(strSql.ToString());
                // Only the first table exists in the result, and naming it "asset" is what the
                // report expects.
                ds.Tables[0].TableName = "asset";
            }
            catch (Exception)
            {
            }
            return ds;
        }

        /// <summary>
        /// 获取移动资产操作明细（明细报表版本)
        /// </summary>
        /// <returns></returns>
        public DataSet GetMoveDetailReportForDesign()
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                string assetId = string.Empty;
                string moveId = string.Empty;
                // Uses the first ASM_R4 link as sample input and runs the same query as
                // GetMoveDetailReport. When ASM_R4 is empty, both ids stay empty and an empty
                // DataSet is returned; exceptions are swallowed.
                string strFSql = "SELECT TOP 1 ASM_R4_10,ASM_R4_20 FROM ASM_R4";
                using (IDataReader dr = DataAccessor.ExecuteReader(strFSql))
                {
                    while (dr.Read())
                    {
                        assetId = dr["ASM_R4_10"].ToString();
                        // TOP 1 returns at most one row, so these assignments happen at most once.
                        moveId = dr["ASM_R4_20"].ToString();
                    }
                    dr.Close();
                }

                if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(moveId))
                {
                    strSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                    strSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                    strSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                    strSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                    strSql.Append(" M.BAS_A1_40 AS 增加方式,TC.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                    strSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                    strSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                    strSql.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                    strSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                    strSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                    strSql.Append(" A.ASM_A1_400 AS 报废日期,A.ASM_A1_500 AS 使用月限,");
                    strSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                    strSql.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                    strSql.Append(" A.ASM_A1_450 AS 最后标签打印时间,");
                    strSql.Append(" B4.ASM_B4_90 as 调拨单编号,b1.BAS_A1_40 as 调拨状态,");
                    strSql.Append(" S1.SYS_A1_40 AS 调出方人员,S2.SYS_A2_20 as 调出方部门,");
                    strSql.Append(" U.SYS_A1_40 as 接收方人员,D3.SYS_A2_20 as 接收方部门,");
                    strSql.Append(" B4.ASM_B4_130 as 接收方存放地点,B4.ASM_B4_60 as 调拨时间,");
                    strSql.Append(" B4.ASM_B4_70 as 调拨说明,B4.ASM_B4_110 as 批准人, ");
                    strSql.Append(" B4.ASM_B4_120 as 批准日期,");
                    strSql.Append(" B4.ASM_B4_240 as 修改时间, B2.SYS_A1_40 as 录入人员,");
                    strSql.Append(" C2.SYS_A2_20 as 所属部门,B4.ASM_B4_9995 as 创建时间 ");
                    strSql.Append(" FROM ((((((((((((((((((((((((ASM_A1  A");
                    strSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                    strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                    strSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10) ");
                    strSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 TC ON A.ASM_A1_180 = TC.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                    strSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");
                    strSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                    strSql.Append(" LEFT JOIN ASM_R4 R4 ON A.ASM_A1_10 = R4.ASM_R4_10) ");
                    strSql.Append(" LEFT JOIN SYS_A1 S1 ON R4.ASM_R4_40 = S1.SYS_A1_10) ");
                    strSql.Append(" LEFT JOIN SYS_A2 S2 ON R4.ASM_R4_30 = S2.SYS_A2_10) ");
                    strSql.Append(" LEFT JOIN ASM_B4 B4 ON B4.ASM_b4_10 =R4.ASM_R4_20) ");
                    strSql.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10 = B4.ASM_B4_30)  ");
                    strSql.Append(" LEFT JOIN SYS_A2 D3 ON D3.SYS_A2_10 = B4.ASM_B4_20) ");
                    strSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 = B4.ASM_B4_100) ");
                    strSql.Append(" LEFT JOIN SYS_A1 B2 ON B4.ASM_B4_9994 = B2.SYS_A1_10) ");
                    strSql.Append(" LEFT JOIN SYS_A2 C2 ON B4.ASM_B4_9991 = C2.SYS_A2_10) ");
                    strSql.Append(" where ASM_R4_10 in (").Append(assetId).Append(") and asm_a1_70='0' and ASM_R4_20 in (").Append(moveId);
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

        public string GetMoveDetailSQL(MsQuery msQuery)
        {
            // Returns the detail query of GetFlitDetail as text, without running it. The query
            // adds the original department and user names from the link row and is wrapped in
            // parentheses with its ORDER BY inside. Its placeholders match GetFlitDetail, so the
            // two should change together; exceptions are rethrown.
            string sqlStr = string.Empty;
            try
            {
                string strQuery = msQuery.queryText;

                if (!string.IsNullOrEmpty(strQuery))
                {
                    strQuery = strQuery.Replace("$$filtUserId$$", "ASM_B4_30");
                    strQuery = strQuery.Replace("$$filtDeptId$$", "ASM_B4_20");
                    strQuery = strQuery.Replace("$$flitDt$$", "ASM_B4_60");
                    strQuery = strQuery.Replace("$$moveState$$", "ASM_B4_100");
                    strQuery = strQuery.Replace("$$assetType$$", "ASM_A1_60");
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" (SELECT  ");
                strSql.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B4_10) AS ID, ");
                strSql.Append(" A.ASM_A1_10 AS ASSETID,A.ASM_A1_20 AS ASSETCODE,A.ASM_A1_50 AS ASSETNAME,");
                strSql.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B4_90 AS FILTCODE, B.ASM_B4_10 as MOVEID,");
                strSql.Append(" S2.SYS_A2_20 AS FILTDEPTNAME,S1.SYS_A1_40 AS FILTUSERNAME,B.ASM_B4_60 AS FILTDATE,");
                strSql.Append(" B.ASM_B4_70 AS FILTMEMO,C.BAS_A1_40 AS FILTSTATE,B.ASM_B4_250 AS CONFIRMTIME, ");
                strSql.Append(" od.SYS_A2_20 AS oriDeptName, ou.SYS_A1_40 AS oriUserName ");
                strSql.Append(" FROM (((((((( ASM_B4 B");
                strSql.Append(" LEFT JOIN ASM_R4 R ON B.ASM_B4_10 = R.ASM_R4_20)");
                strSql.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R4_10=A.ASM_A1_10)");
                strSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B4_20 = S2.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B4_30 = S1.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 C ON  B.ASM_B4_100 = C.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80 = D.DIC_A4_10) ");
                strSql.Append(" LEFT JOIN SYS_A2 od ON R.ASM_R4_30 = od.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 ou ON R.ASM_R4_40 = ou.SYS_A1_10) ");
                strSql.Append(" WHERE A.ASM_A1_70='0' AND ");
                strSql.Append(strQuery);
                strSql.Append(" ORDER BY B.ASM_B4_60 DESC) ");
                sqlStr = strSql.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sqlStr;
        }

        public string GetMoveInfoListSQL(MsQuery msQuery)
        {
            // Returns the GetFlitInfoList query as text, with the same placeholders and joins,
            // wrapped in parentheses and not executed. A change to one should be made in the
            // other.
            string sqlStr = string.Empty;
            try
            {
                string strQuery = msQuery.queryText;

                if (!string.IsNullOrEmpty(strQuery))
                {
                    strQuery = strQuery.Replace("$$receUserId$$", "ASM_B4_30");
                    strQuery = strQuery.Replace("$$receDeptId$$", "ASM_B4_20");
                    strQuery = strQuery.Replace("$$moveDt$$", "ASM_B4_60");
                    strQuery = strQuery.Replace("$$assetId$$", "ASM_R4_10");
                    strQuery = strQuery.Replace("$$moveState$$", "ASM_B4_100");
                }

                StringBuilder strSql = new StringBuilder();
                strSql.Append(" (SELECT distinct ASM_B4.* ,");
                strSql.Append(" A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName,C.BAS_A1_40 AS flitStatus, ");
                strSql.Append(" M.SYS_A2_20 AS manageDeptName,D.DIC_A5_40 AS saveAddressName, ");
                strSql.Append(" MD.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 AS confirmPerson ");
                strSql.Append(" FROM (((((((((ASM_B4 ");
                strSql.Append(" LEFT JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20) ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 MD ON ASM_B4.ASM_B4_230 = MD.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 CR ON ASM_B4.ASM_B4_200 = CR.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R4.ASM_R4_10 = S.ASM_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 C ON C.BAS_A1_30=ASM_B4.ASM_B4_100)");
                strSql.Append(" LEFT JOIN SYS_A2 M ON ASM_B4.ASM_B4_50=M.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN DIC_A5 D ON ASM_B4.ASM_B4_40=D.DIC_A5_10)");
                strSql.Append(" WHERE ");
                strSql.Append(strQuery);
                strSql.Append(" order by asm_b4_90 desc) ");

                sqlStr = strSql.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sqlStr;
        }

        public List<MsMove> GetMoveObject(MsQuery msquery)
        {
            // Reads slips like GetFlitInfoListForEdit but without workflow data. $$moveId$$ maps
            // to ASM_R4_20, and the link join is LEFT rather than INNER, so the caller's condition
            // alone decides whether slips without assets appear. It fills modifyDate and uses the
            // updateUser and confirmUser aliases.
            List<MsMove> rst = new List<MsMove>();
            try
            {
                string strQuery = msquery.queryText;
                if (!string.IsNullOrEmpty(strQuery))
                {
                    strQuery = strQuery.Replace("$$moveId$$", "ASM_R4_20");
                }

                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT distinct ASM_B4.* ");
                strSql.Append(" ,A.SYS_A2_20 AS receDeptName,B.SYS_A1_40 AS receUserName,C.BAS_A1_40 AS flitStatus ");
                strSql.Append(" ,M.SYS_A2_20 AS manageDeptName,D.DIC_A5_40 AS saveAddressName ,E.SYS_A1_40 AS updateUser,F.SYS_A1_40 AS confirmUser ");
                strSql.Append(" FROM ((((((((ASM_B4 ");
                strSql.Append(" LEFT JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20) ");
                strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B4.ASM_B4_20 = A.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B4.ASM_B4_30 = B.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 C ON C.BAS_A1_30=ASM_B4.ASM_B4_100)");
                strSql.Append(" LEFT JOIN SYS_A2 M ON ASM_B4.ASM_B4_50=M.SYS_A2_10)");
                strSql.Append(" LEFT JOIN DIC_A5 D ON ASM_B4.ASM_B4_40=D.DIC_A5_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 E ON ASM_B4.ASM_B4_230=E.SYS_A1_10)");
                strSql.Append(" LEFT JOIN SYS_A1 F ON ASM_B4.ASM_B4_200=F.SYS_A1_10)");
                strSql.Append(" WHERE ");
                strSql.Append(strQuery);
                strSql.Append(" order by asm_b4_90 desc");
                MsMove msFilt;
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (dr.Read())
                    {
                        string strContent = string.Empty;
                        msFilt = new MsMove();
                        msFilt.flitRecId = dr["ASM_B4_10"].ToString();
                        msFilt.receDeptId = dr["ASM_B4_20"].ToString();
                        msFilt.receUserId = dr["ASM_B4_30"].ToString();
                        msFilt.flitAddress = dr["ASM_B4_40"].ToString();  //存放地点

                        msFilt.flitAddressName = dr["saveAddressName"].ToString();  //名称
                        msFilt.manageDeptId = dr["ASM_B4_50"].ToString();   //管控部门
                        msFilt.manageDeptName = dr["manageDeptName"].ToString();   //管控部门名称
                        msFilt.flitDt = dr["ASM_B4_60"].ToString();
                        msFilt.flitMemo = dr["ASM_B4_70"].ToString();
                        msFilt.currWfmId = dr["ASM_B4_80"].ToString();
                        msFilt.flitCode = dr["ASM_B4_90"].ToString();
                        msFilt.flitStateCode = dr["ASM_B4_100"].ToString();

                        msFilt.flitStateName = dr["flitStatus"].ToString();  //名称
                        msFilt.receUserName = dr["receUserName"].ToString();
                        msFilt.receDeptName = dr["receDeptName"].ToString();
                        msFilt.string110 = dr["ASM_B4_110"].ToString();
                        msFilt.string120 = dr["ASM_B4_120"].ToString();
                        msFilt.string130 = dr["ASM_B4_130"].ToString();
                        msFilt.string140 = dr["ASM_B4_140"].ToString();
                        msFilt.string150 = dr["ASM_B4_150"].ToString();
                        msFilt.int160 = dr["ASM_B4_160"].ToString();
                        msFilt.int170 = dr["ASM_B4_170"].ToString();
                        msFilt.int180 = dr["ASM_B4_180"].ToString();
                        msFilt.int190 = dr["ASM_B4_190"].ToString();

                        msFilt.int200 = dr["ASM_B4_200"].ToString();  //确认调拨人
                        msFilt.int200Name = dr["confirmUser"].ToString();  //确认调拨人

                        msFilt.category210 = dr["ASM_B4_210"].ToString();
                        msFilt.category220 = dr["ASM_B4_220"].ToString();
                        msFilt.modifyUserId = dr["ASM_B4_230"].ToString();   //修改人

                        msFilt.modifyUserName = dr["updateUser"].ToString(); //修改人名称
                        msFilt.modifyDate = dr["ASM_B4_240"].ToString();
                        msFilt.string250 = dr["ASM_B4_250"].ToString();
                        msFilt.string260 = dr["ASM_B4_260"].ToString();
                        msFilt.string270 = dr["ASM_B4_270"].ToString();
                        msFilt.string280 = dr["ASM_B4_280"].ToString();
                        msFilt.string290 = dr["ASM_B4_290"].ToString();

                        rst.Add(msFilt);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rst;
        }
        

        #endregion

        #region eam调用
        public EamMsResult EamNewWebFlit(EamMsMove msFlit, string assetIds)
        {
            // Creates a slip from an EamMsMove and a comma list of asset ids, with the same
            // all-or-nothing rule as NewWebFlit but without the lookup by asset code. On success
            // ResultCode carries the generated slip code and ResultNum is "1", not the new key;
            // there is no try/catch.
            EamMsResult EamRst = new EamMsResult();
            List<string> strSql = new List<string>();
            StringBuilder strB = new StringBuilder();
            //调拨编号规则
            int pkid = 0;

            CommonCodeInterface cci = new CommonCodeInterface();
            string filtCode = string.Empty;
            XElement XEl = cci.CreateCode("052013");
            filtCode = cci.ParseCode(XEl);
            strB.Append("INSERT INTO ASM_B4 (ASM_B4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_60, ");
            strB.Append(" ASM_B4_70,ASM_B4_80,ASM_B4_90,ASM_B4_100,ASM_B4_110,ASM_B4_120,ASM_B4_130,ASM_B4_140,");
            strB.Append(" ASM_B4_150,ASM_B4_160,ASM_B4_170,ASM_B4_180,ASM_B4_190,ASM_B4_200,ASM_B4_210,");
            strB.Append(" ASM_B4_220)");
            strB.Append(" VALUES (  ");

            //主表主键ID
            pkid = DataUtils.GetMaxId("ASM_B4", "ASM_B4_10");
            strB.Append("'").Append(pkid.ToString()).Append("',");
            strB.Append("'").Append(msFlit.receDeptId).Append("',");
            strB.Append("'").Append(msFlit.receUserId).Append("',");
            strB.Append("'").Append(msFlit.flitAddress).Append("',");
            strB.Append("'").Append(msFlit.manageDeptId).Append("',");
            strB.Append("'").Append(msFlit.flitDt.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.flitMemo.Replace("'", "''")).Append("',");
            // ASM_B4_110 and 120 get ratifyperson and ratifydt, ASM_B4_130 gets flitAddressName
            // and ASM_B4_140 the fixed '116001'. ASM_B4_150 and 190 to 220 are written as empty
            // strings, so the 22 values still match the 22 columns.
            strB.Append("'-1','").Append(filtCode).Append("',");
            //录入状态明细状态为待确认
            strB.Append("'").Append("106001").Append("',");
            strB.Append("'").Append(msFlit.ratifyperson.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.ratifydt.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.flitAddressName.Replace("'", "''")).Append("',");
            strB.Append("'").Append("116001").Append("',");
            strB.Append("'").Append("").Append("',");
            strB.Append("'").Append(msFlit.int160.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.int170.Replace("'", "''")).Append("',");
            strB.Append("'").Append(msFlit.int180.Replace("'", "''")).Append("',");
            strB.Append("'").Append("").Append("',");
            strB.Append("'").Append("").Append("',");
            strB.Append("'").Append("").Append("',");
            strB.Append("'").Append("").Append("')");
            strSql.Add(strB.ToString());
            strB.Remove(0, strB.ToString().Length);

            string assetDeptId = string.Empty;
            string assetUserId = string.Empty;
            string assetId = string.Empty;

            //取资产的部门人员
            DataSet ads = new AssetBLL().GetAssetDeptUserById(assetIds);

            string[] assetIdList = assetIds.Split(',');
            StringBuilder AssetIdToWriteBackNo = new StringBuilder();
            int len = assetIdList.Length;
            for (int i = 0; i < len; i++)
            {
                assetId = assetIdList[i];
                if (assetId != "0")
                {
                    if (ads != null && ads.Tables.Count > 0)
                    {
                        DataRow[] drs = ads.Tables[0].Select(" ASM_A1_10=" + assetId);
                        if (drs.Length > 0)
                        {
                            assetDeptId = drs[0]["ASM_A1_100"].ToString();
                            assetUserId = drs[0]["ASM_A1_110"].ToString();
                        }
                    }
                }
                strB.Append("INSERT INTO ASM_R4 (ASM_R4_10,ASM_R4_20,ASM_R4_30,ASM_R4_40) VALUES (");
                strB.Append("'").Append(assetId).Append("',");
                strB.Append("'").Append(pkid.ToString()).Append("',");
                strB.Append("'").Append(assetDeptId).Append("',");
                strB.Append("'").Append(assetUserId).Append("')");
                // An asset passes only if it is live and its ASM_A1_120 is '001002'. The first
                // failure empties the queue and stops the loop, so the header is not inserted
                // either. Passing assets also get ASM_A1_380 = '106001', which DeleteMoveByFlowId
                // clears again.
                if (EamIsCheckAsset(assetId) && EamGetStatusById(assetId) == "001002")
                {
                    strSql.Add(strB.ToString());
                    AssetIdToWriteBackNo.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='106001'  WHERE ASM_A1_10 IN (" + assetId + ")");
                    strSql.Add(AssetIdToWriteBackNo.ToString());
                    AssetIdToWriteBackNo.Clear();
                }
                else
                {
                    strSql.Clear();
                    break;
                }
                strB.Remove(0, strB.ToString().Length);
            }

            int ret = strSql.Count > 0 ? DataAccessor.ExecuteNonQuery(strSql) : -1;
            if (ret > 0)
            {
                EamRst.ResultNum = "1";
                EamRst.ResultMsg = "保存成功";
                EamRst.ResultCode = filtCode;
            }
            else
            {
                EamRst.ResultNum = "-1";
                EamRst.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            return EamRst;
        }
        /// <summary>
        /// Runs the same query as IsCheckAsset: true when at least one live asset matches the id
        /// placed in the IN list; EamGetStatusById likewise mirrors GetStatusById.
        /// </summary>
        private bool EamIsCheckAsset(string assetId)
        {
            bool isCheck = true;

            //资产范围
            string comSql = string.Format(@"select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet comDt = DataAccessor.ExecuteDataSet(comSql);
            if (comDt.Tables[0].Rows.Count < 1)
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
        /// 获取资产状态
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private string EamGetStatusById(string assetId)
        {
            string status = string.Empty;

            //资产范围
            string comSql = string.Format(@"select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet comDt = DataAccessor.ExecuteDataSet(comSql);
            if (comDt.Tables[0].Rows.Count < 1)
            {
                status = "";
            }
            else
            {
                status = comDt.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }

            return status;
        }
        #endregion
    }
}
