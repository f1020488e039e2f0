using System;
using System.Collections.Generic;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using System.Data;
using System.Data.SqlClient;
using Callemex.Interface;
using System.Web;
using System.Text;
using System.Xml.Linq;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产闲置SQL语句类
    /// </summary>
    public class IdleSQL : IIdle
    {
        /// <summary>
        /// 保存资产闲置信息
        /// </summary>
        /// <param name="msIdle">实体对像</param>
        /// <returns>保存状态</returns>
        public MsResult SaveIdleInfo(MsIdle msIdle)
        {
            // Every path sets resultNum and resultMsg. Both private helpers report success with
            // the record id, report "-1" when no row was written, and report "-990" with the
            // exception text when an exception is thrown. The "-999" set below is used only here,
            // so a caller can tell a missing argument apart from a failed write.
            MsResult msResult = new MsResult();
            if (null == msIdle)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // An empty or null idleId means the record is new: saveIdleInfo builds the id itself
            // with GetMaxId. Any other value is treated as the key of an existing row. For
            // example, idleId "" goes to saveIdleInfo, and idleId "15" goes to updateIdleInfo,
            // which updates the row whose ASM_B14_10 is 15.
            if (string.IsNullOrEmpty(msIdle.idleId))//新增
            {
                msResult = saveIdleInfo(msIdle);
            }
            else//修改
            {
                msResult = updateIdleInfo(msIdle);
            }
            return msResult;
        }

        /// <summary>
        /// 根据记录id获取闲置登记记录明细
        /// </summary>
        /// <param name="RecId">主键</param>
        /// <returns>实体对象集合</returns>
        public MsIdle GetBrowseIdleInfo(string RecId)
        {
            MsIdle msIdle = null;
            // An empty id returns null without a query. getIdleObject also returns null when no
            // row matches, so callers must handle null in both cases.
            if (string.IsNullOrEmpty(RecId))
                return msIdle;
            msIdle = getIdleObject(RecId);
            return msIdle;
        }

        /// <summary>
        /// 根据查询条件获取闲置资产记录集合
        /// </summary>
        /// <param name="msQuery">查询参数</param>
        /// <returns>实体对象集合</returns>
        public List<MsIdle> GetIdleInfoList(MsQuery msQuery)
        {
            SysCommonInterface syscomFace = new SysCommonInterface();
            WorkFlowInterface workFlowFace = new WorkFlowInterface();
            SysRightInterface rightFace = new SysRightInterface();
            //工作流业务类别
            string moType = "041008";
            //1:旧审批流程 2:新审批流程
            string auditFlag = workFlowFace.WorkFlowTypeValue(moType).pstring;
            // The session must hold a LoginUser under "LogUserInfo". HttpContext.Current is null
            // outside a web request, so this method cannot run outside one.
            LoginUser loginUser = (LoginUser)(HttpContext.Current.Session["LogUserInfo"]);
            //数据级权限过滤
            string dataRightSql = rightFace.SysMenuDataRight(loginUser, msQuery.menuId, "1");
            string queryText = msQuery.queryText;
            // Callers write filters against placeholder names, and these are swapped for the
            // physical columns. For example, "$$idleUserId$$='7'" becomes "ASM_B14_50='7'". The
            // text is otherwise appended as it is.
            if (!string.IsNullOrEmpty(queryText))
            {
                  queryText = queryText.Replace("$$idleUserId$$", "ASM_B14_50");
                  queryText = queryText.Replace("$$idleDeptId$$", "ASM_B14_80");
                  queryText = queryText.Replace("$$idleDt$$", "ASM_B14_40");
            }
            StringBuilder sbSql = new StringBuilder();
            // The statement ends with an open WHERE at the last join. queryText is appended
            // directly after it, so queryText must begin with a condition rather than with AND.
            sbSql.Append(" SELECT distinct A.* ,B.USERNAME as dengjiUser,C.DEPTNAME as dengjiDept,Z.BAS_A1_40 AS idleStateName, ");
            sbSql.Append(" MD.USERNAME AS modifyPerson,CR.USERNAME AS confirmPerson FROM ASM_B14 A");
            // The inner join keeps only registrations that have at least one linked asset. A
            // registration with several assets would produce one row per asset. Only A.* and
            // joined names are selected, so those rows are identical and DISTINCT collapses them
            // to one.
            sbSql.Append(" INNER JOIN ASM_R14 ON A.ASM_B14_10 = ASM_R14.ASM_R14_20 ");
            sbSql.Append(" LEFT JOIN V_USER B ON B.USERID=A.ASM_B14_50  ");
            sbSql.Append(" LEFT JOIN V_USER MD ON MD.USERID=A.ASM_B14_260  ");
            sbSql.Append(" LEFT JOIN V_USER CR ON CR.USERID=A.ASM_B14_280  ");
            // S adds no selected columns. Its columns can still be referenced by conditions in
            // queryText or dataRightSql.
            sbSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R14_10 = S.ASM_A1_10 ");
            sbSql.Append(" LEFT JOIN BAS_A1 Z ON ASM_B14_130=Z.BAS_A1_30");
            sbSql.Append(" LEFT JOIN V_DEPT C ON C.DEPTID=A.ASM_B14_80 WHERE ");
            List<MsWorkFlow> listMsWorkFlow = new List<MsWorkFlow>();
            //新审批流程
            if (auditFlag.Equals("2"))
            {
                string auditFlowSql = string.Empty;
                // listMsWorkFlow holds the workflows the user may act on for this business type
                // and checkState. It is kept for the per-row lookup in the read loop, so the same
                // list drives both the filter and the node details.
                listMsWorkFlow = workFlowFace.GetAuditPrv(loginUser, moType, msQuery.checkState);
                auditFlowSql = workFlowFace.GetAuditFlowId(listMsWorkFlow).pstring;
                // The IN list restricts results to registrations whose current workflow id
                // (ASM_B14_60) is one the user is allowed to see.
                queryText = queryText + " AND ASM_B14_60 in (" + auditFlowSql + ") ";
                sbSql.Append(queryText).Append(" AND ").Append(dataRightSql);
            }
            else
            {
                sbSql.Append(queryText).Append(" AND ").Append(dataRightSql);
            }
            // ASM_B14_70 holds the code generated by CreateCode in saveIdleInfo, so the newest
            // codes come first.
            sbSql.Append(" order by asm_b14_70 desc");
            List<MsIdle> data = new List<MsIdle>();
            MsIdle idle;
            // The using block disposes the reader even when mapping a row throws.
            using (IDataReader dataReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (dataReader.Read())
                {
                    idle = new MsIdle();
                    // DBNull.ToString() returns an empty string, so every NULL column arrives in
                    // the entity as "" rather than null.
                    idle.idleId = dataReader["ASM_B14_10"].ToString();
                    idle.idleReason = dataReader["ASM_B14_20"].ToString();
                    idle.idleRemark = dataReader["ASM_B14_30"].ToString();
                    idle.idleDt = dataReader["ASM_B14_40"].ToString();
                    idle.idleUserId = dataReader["ASM_B14_50"].ToString();
                    idle.idleUserName = dataReader["dengjiUser"].ToString();
                    idle.currWfmId = dataReader["ASM_B14_60"].ToString();
                    idle.idleCode = dataReader["ASM_B14_70"].ToString();
                    idle.idleDeptId = dataReader["ASM_B14_80"].ToString();
                    idle.idleDeptName = dataReader["dengjiDept"].ToString();
                    idle.idleDeadline = dataReader["ASM_B14_90"].ToString();
                    idle.applyFileName = dataReader["ASM_B14_100"].ToString();
                    idle.idleMeasures = dataReader["ASM_B14_110"].ToString();
                    idle.applyFileCode = dataReader["ASM_B14_120"].ToString();
                    idle.alternate1 = dataReader["ASM_B14_130"].ToString();
                    idle.idleStateName = dataReader["idleStateName"].ToString();
                    idle.alternate2 = dataReader["ASM_B14_140"].ToString();
                    idle.alternate3 = dataReader["ASM_B14_150"].ToString();
                    idle.str160 = dataReader["ASM_B14_160"].ToString();
                    idle.str170 = dataReader["ASM_B14_170"].ToString();
                    idle.str180 = dataReader["ASM_B14_180"].ToString();
                    idle.str190 = dataReader["ASM_B14_190"].ToString();
                    idle.str200 = dataReader["ASM_B14_200"].ToString();
                    idle.str210 = dataReader["ASM_B14_210"].ToString();
                    idle.str220 = dataReader["ASM_B14_220"].ToString();
                    idle.str230 = dataReader["ASM_B14_230"].ToString();
                    idle.str240 = dataReader["ASM_B14_240"].ToString();
                    idle.str250 = dataReader["ASM_B14_250"].ToString();
                    idle.str260 = dataReader["ASM_B14_260"].ToString();
                    idle.str260Name = dataReader["modifyPerson"].ToString();
                    idle.str270 = dataReader["ASM_B14_270"].ToString();
                    idle.str280 = dataReader["ASM_B14_280"].ToString();
                    idle.str280Name = dataReader["confirmPerson"].ToString();
                    idle.str290 = dataReader["ASM_B14_290"].ToString();
                    //新审批流程
                    if (auditFlag.Equals("2"))
                    {
                       MsWorkFlow workFlow = new MsWorkFlow();
                       // The row's workflow id is looked up in the list fetched earlier. No extra
                       // query is made per row.
                       string workFlowId = dataReader["ASM_B14_60"].ToString();
                       workFlow = workFlowFace.ShowMsWorkFlowById(listMsWorkFlow, workFlowId);
                       List<MsFlowNode> flowNodeData = workFlow.msFlowNodeList;
                       // Only the first flow node supplies the status, active step name and step
                       // id. When the node list is null or empty, these fields keep the defaults
                       // of a new MsIdle.
                       if (flowNodeData != null && flowNodeData.Count > 0)
                       {
                          idle.currWfmStatus = flowNodeData[0].currWfmStatus;
                          idle.activeTacheName = flowNodeData[0].activeTacheName;
                          idle.tacheId = flowNodeData[0].tacheId;
                          // GetTacheFlag combines all nodes with the workflow's overall status,
                          // while GetCategoryCodeString flattens the node list into one string.
                          idle.tacheFlag = workFlowFace.GetTacheFlag(flowNodeData,
                            workFlow.flowStatus);
                          idle.categoryCode1 = workFlowFace.GetCategoryCodeString(flowNodeData);
                       }
                    }
                    data.Add(idle);
                }
            }
            return data;
        }

        /// <summary>
        /// 根据闲置登记id获得关联的资产id
        /// </summary>
        /// <param name="idleRecId">闲置登记id</param>
        /// <returns>关联资产id</returns>
        public string GetIdleAstIds(string idleRecId)
        {
            // Returns the ids of the assets linked to a registration as one comma-separated
            // string. For example, rows 3, 8 and 12 give "3,8,12". It returns "" for an empty id
            // or when there are no links.
            string assetIds = "";
            if (string.IsNullOrEmpty(idleRecId))
                return assetIds;
            // SqlText doubles any single quote, so the id stays inside the quoted literal.
            string selectSql = "SELECT ASM_R14_10 AS ASTID FROM ASM_R14 WHERE ASM_R14_20='" + SqlText(idleRecId) + "'";
            string astId = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(selectSql))
            {
                while (reader.Read())
                {
                    astId = reader["ASTID"].ToString();
                    // Only the first id is added without a comma. Each later id gets a leading
                    // comma, so there is no trailing separator.
                    assetIds += string.IsNullOrEmpty(assetIds) ? astId : "," + astId;
                }
            }
            return assetIds;
        }

        /// <summary>
        /// 更新闲置流程状态
        /// </summary>
        /// <param name="idleRecId">闲置登记id</param>
        /// <param name="workFlowId">流程状态</param>
        /// <returns>操作状态</returns>
        public MsResult UpdateAuditStatus(string idleRecId, string workFlowId)
        {
            MsResult ms = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Only the workflow column changes, and no other field of the registration is
                // touched.
                strSql.Append("UPDATE ASM_B14 SET ASM_B14_60 = '" + SqlText(workFlowId) + "' WHERE ASM_B14_10='" + SqlText(idleRecId) + "'");
                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                // The value is the number of affected rows. It is 0 when no registration has this
                // id, and that case is reported as "-1". On success resultNum echoes the
                // registration id.
                if (result > 0)
                {
                    ms.resultNum = idleRecId;
                    ms.resultMsg = "保存成功！";
                }
                else
                {
                    ms.resultNum = "-1";
                    ms.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }

        /// <summary>
        /// 保存资产闲置登记信息
        /// </summary>
        /// <param name="msIdle">资产闲置实体对象</param>
        /// <returns>操作状态</returns>
        private MsResult saveIdleInfo(MsIdle msIdle)
        {
            // Builds the whole save as a list of statements, run together at the end: one INSERT
            // for the registration, one INSERT into ASM_R14 per linked asset, and at most one
            // UPDATE of ASM_A1.
            LoginUser loginUser = (LoginUser)(HttpContext.Current.Session["LogUserInfo"]);
            MsResult ms = new MsResult();
            try
            {
                List<string> listSql = new List<string>();
                StringBuilder strSql = new StringBuilder();
                string resultSql = "";
                int idleIds = 0;
                // sysField[0] closes the column list and sysField[1] closes the value list. Both
                // follow text that already ends with a comma. Each must therefore be a non-empty
                // fragment, and the two must match in number and order.
                string[] sysField = SessionExt.GetSysFieldSQL("ASM_B14");
                string dtNow = DateLib.GetSysCurDateTime(FormatType.date);
                CommonCodeInterface ccFace = new CommonCodeInterface();
                string CodeValue = string.Empty;
				// The generated code is stored in ASM_B14_70, which is the column GetIdleInfoList
				// sorts by.
				XElement xe = ccFace.CreateCode("052100");
                CodeValue = ccFace.ParseCode(xe);
                strSql.Append(" INSERT INTO ASM_B14 (ASM_B14_10,ASM_B14_20,ASM_B14_30,ASM_B14_40,ASM_B14_50,");
                strSql.Append(" ASM_B14_60,ASM_B14_70,ASM_B14_80,ASM_B14_90,ASM_B14_100,ASM_B14_110,ASM_B14_120,");
                strSql.Append(" ASM_B14_130,ASM_B14_260,ASM_B14_270,ASM_B14_280,ASM_B14_290,");
                strSql.Append(" ASM_B14_140,ASM_B14_150,");
                strSql.Append(sysField[0]).Append(" )");
                strSql.Append(" VALUES (  ");
                // The new id is computed once here. It is reused in the main row and in every
                // ASM_R14 row, and it is returned as resultNum.
                idleIds = DataUtils.GetMaxId("ASM_B14", "ASM_B14_10");
                strSql.Append("'").Append(idleIds.ToString()).Append("',");
                // These text fields are escaped by calling Replace directly. A null value throws
                // NullReferenceException, which the catch turns into "-990".
                strSql.Append("'").Append(msIdle.idleReason.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msIdle.idleRemark.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msIdle.idleDt.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(SqlText(msIdle.idleUserId)).Append("',");
                strSql.Append("'").Append(SqlText(msIdle.currWfmId)).Append("',");
                strSql.Append("'").Append(CodeValue).Append("',");
                strSql.Append("'").Append(SqlText(msIdle.idleDeptId)).Append("',");
                strSql.Append("'").Append(msIdle.idleDeadline.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msIdle.applyFileName.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msIdle.idleMeasures.Replace("'", "''")).Append("',");
                strSql.Append("'").Append(msIdle.applyFileCode.Replace("'", "''")).Append("',");
                //无需审批流程直接确认
                if (msIdle.isCheck.Equals("0"))
                {
                  strSql.Append("'").Append("110001").Append("',");
                  // The user id is written without quotes, so it must be numeric.
                  strSql.Append(loginUser.UserId).Append(",");
                  strSql.Append("'").Append(dtNow).Append("',");
                  strSql.Append("null,");
                  strSql.Append("null,");
                }
                //仅保存
                else if (msIdle.isCheck.Equals("2"))
                {
                  strSql.Append("'").Append("110002").Append("',");
                  strSql.Append("null,");
                  strSql.Append("null,");
                  strSql.Append(loginUser.UserId).Append(",");
                  strSql.Append("'").Append(dtNow).Append("',");
                }
                strSql.Append("'").Append(SqlText(msIdle.alternate2)).Append("',");
                strSql.Append("'").Append(SqlText(msIdle.alternate3)).Append("',");
                strSql.Append(sysField[1]).Append(")");
                listSql.Add(strSql.ToString());
                // Empties the builder so it can be reused for the per-asset statements.
                strSql.Remove(0, strSql.ToString().Length);
                MsIdleRel msRel = msIdle.idleRel;
                // SqlIds keeps only digits and commas, so assetIds can be placed unquoted into IN
                // lists and Select filters. Without idleRel it is "", and no links or asset
                // updates are produced.
                string    assetIds = msRel != null ? SqlIds(msRel.assetIds) : "";
                string deptID = string.Empty;
                string userID = string.Empty;
                string assetID=string.Empty;
                // The returned DataSet supplies each asset's ASM_A1_100 and ASM_A1_110 values.
                // These are copied into the link rows.
                DataSet myDataSet = new AssetBLL().GetAssetDeptUserById(assetIds);
                // RemoveEmptyEntries drops empty pieces. For example, "5,,9," becomes ["5","9"],
                // so no link row is written for an empty id.
                string[] ids = assetIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                int i = ids.Length;
                for (int j = 0; j < i; j++)
                {
                    assetID = ids[j];
                    if (myDataSet != null && myDataSet.Tables.Count > 0)
                    {
                        // assetID contains only digits after SqlIds, so a numeric comparison in
                        // the DataTable filter expression works.
                        DataRow[] dataRow = myDataSet.Tables[0].Select(" ASM_A1_10=" + assetID);
                        if (dataRow.Length > 0)
                        {
                            deptID = dataRow[0]["ASM_A1_100"].ToString();
                            userID = dataRow[0]["ASM_A1_110"].ToString();
                        }
                    }
                    // The columns are filled in this order: asset id, registration id, then the
                    // dept and user taken from ASM_A1_100 and ASM_A1_110.
                    strSql.Append("INSERT INTO ASM_R14 (ASM_R14_10,ASM_R14_20,ASM_R14_30,ASM_R14_40) VALUES (");
                    strSql.Append("'").Append(assetID).Append("',");
                    strSql.Append("'").Append(idleIds.ToString()).Append("',");
                    strSql.Append("'").Append(deptID).Append("',");
                    strSql.Append("'").Append(userID).Append("')");
                    listSql.Add(strSql.ToString());
                    strSql.Remove(0, strSql.ToString().Length);
                }

                // The asset table is changed only when at least one asset id survived filtering.
                // Otherwise the IN list would be empty.
                if (!string.IsNullOrEmpty(assetIds))
                {
                  if (msIdle.isCheck.Equals("0"))
                  {
                    resultSql = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='110001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    listSql.Add(resultSql);
                  }
                  else if (msIdle.isCheck.Equals("2"))
                  {
                    resultSql = "UPDATE ASM_A1 SET ASM_A1_120='001001',ASM_A1_380=NULL WHERE ASM_A1_10 IN (" + assetIds + ")";
                    listSql.Add(resultSql);
                  }
                }
                // All statements in listSql are passed in one call. resultNum is set from idleIds
                // only when the reported count is positive.
                int result = DataAccessor.ExecuteNonQuery(listSql);
                if (result > 0)
                {
                    ms.resultNum = idleIds.ToString();
                    ms.resultMsg = "保存成功！";
                }
                else
                {
                    ms.resultNum = "-1";
                    ms.resultMsg = "保存失败！";
                }
                msRel = null;
                strSql = null;
                listSql = null;
            }
            catch (Exception ex)
            {
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }

        /// <summary>
        /// 获取闲置登记记录明细
        /// </summary>
        /// <param name="RecId">闲置登记id</param>
        /// <returns>实体对象</returns>
        private MsIdle getIdleObject(string RecId)
        {
            // Joins the same name lookups as GetIdleInfoList. It has no inner join to ASM_R14, so
            // a registration without linked assets is still found.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ASM_B14_10,ASM_B14_20,ASM_B14_30,ASM_B14_40,ASM_B14_50,ASM_B14_60,ASM_B14_70,ASM_B14_80, ");
            strSql.Append(" ASM_B14_90,ASM_B14_100,ASM_B14_110,ASM_B14_120,ASM_B14_130,ASM_B14_140,ASM_B14_150, ");
            strSql.Append(" ASM_B14_160,ASM_B14_170,ASM_B14_180,ASM_B14_190,ASM_B14_200,ASM_B14_210,ASM_B14_220,");
            strSql.Append(" ASM_B14_230,ASM_B14_240,ASM_B14_250,ASM_B14_260,ASM_B14_270,ASM_B14_280,ASM_B14_290,");
            strSql.Append(" Z.BAS_A1_40 AS idleStateName, MD.USERNAME AS modifyPerson,CR.USERNAME AS confirmPerson,");
            strSql.Append(" B.USERNAME as dengjiUser,C.DEPTNAME as dengjiDept FROM ASM_B14 A ");
            strSql.Append(" LEFT JOIN V_USER B ON B.USERID=A.ASM_B14_50");
            strSql.Append(" LEFT JOIN V_DEPT C ON C.DEPTID=A.ASM_B14_80  ");
            strSql.Append(" LEFT JOIN V_USER MD ON MD.USERID=A.ASM_B14_260  ");
            strSql.Append(" LEFT JOIN V_USER CR ON CR.USERID=A.ASM_B14_280  ");
            strSql.Append(" LEFT JOIN BAS_A1 Z ON ASM_B14_130=Z.BAS_A1_30");
            strSql.Append(" WHERE ASM_B14_10='").Append(SqlText(RecId)).Append("'");
            MsIdle msIdle = null;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // If no row matches, msIdle stays null. If several rows came back, the last one
                // would win, since each row replaces msIdle.
                while (dataReader.Read())
                {
                    msIdle = new MsIdle();
                    msIdle.idleId = dataReader["ASM_B14_10"].ToString();
                    msIdle.idleReason = dataReader["ASM_B14_20"].ToString();
                    msIdle.idleRemark = dataReader["ASM_B14_30"].ToString();
                    msIdle.idleDt = dataReader["ASM_B14_40"].ToString();
                    msIdle.idleUserId = dataReader["ASM_B14_50"].ToString();
                    msIdle.idleUserName = dataReader["dengjiUser"].ToString();
                    msIdle.currWfmId = dataReader["ASM_B14_60"].ToString();
                    msIdle.idleCode = dataReader["ASM_B14_70"].ToString();
                    msIdle.idleDeptId = dataReader["ASM_B14_80"].ToString();
                    msIdle.idleDeptName = dataReader["dengjiDept"].ToString();
                    msIdle.idleDeadline = dataReader["ASM_B14_90"].ToString();
                    msIdle.applyFileName = dataReader["ASM_B14_100"].ToString();
                    msIdle.idleMeasures = dataReader["ASM_B14_110"].ToString();
                    msIdle.applyFileCode = dataReader["ASM_B14_120"].ToString();
                    msIdle.alternate1 = dataReader["ASM_B14_130"].ToString();
                    msIdle.idleStateName = dataReader["idleStateName"].ToString();
                    msIdle.alternate2 = dataReader["ASM_B14_140"].ToString();
                    msIdle.alternate3 = dataReader["ASM_B14_150"].ToString();
                    msIdle.str160 = dataReader["ASM_B14_160"].ToString();
                    msIdle.str170 = dataReader["ASM_B14_170"].ToString();
                    msIdle.str180 = dataReader["ASM_B14_180"].ToString();
                    msIdle.str190 = dataReader["ASM_B14_190"].ToString();
                    msIdle.str200 = dataReader["ASM_B14_200"].ToString();
                    msIdle.str210 = dataReader["ASM_B14_210"].ToString();
                    msIdle.str220 = dataReader["ASM_B14_220"].ToString();
                    msIdle.str230 = dataReader["ASM_B14_230"].ToString();
                    msIdle.str240 = dataReader["ASM_B14_240"].ToString();
                    msIdle.str250 = dataReader["ASM_B14_250"].ToString();
                    msIdle.str260 = dataReader["ASM_B14_260"].ToString();
                    msIdle.str260Name = dataReader["modifyPerson"].ToString();
                    msIdle.str270 = dataReader["ASM_B14_270"].ToString();
                    msIdle.str280 = dataReader["ASM_B14_280"].ToString();
                    msIdle.str280Name = dataReader["confirmPerson"].ToString();
                    msIdle.str290 = dataReader["ASM_B14_290"].ToString();
                }
            }
            return msIdle;
        }

        /// <summary>
        /// 初始化闲置登记搜索    
        /// </summary>
        /// <param name="dTable">搜索对象</param>
        private void initRetInfoTable(ref DataTable dTable)
        {
            // Adds eight string columns to the table the caller passes in.
            // DataColumnCollection.Add throws DuplicateNameException if a column with the same
            // name already exists.
            dTable.Columns.Add("idleRecId", typeof(string));
            dTable.Columns.Add("idleDeptName", typeof(string));
            dTable.Columns.Add("idleUserName", typeof(string));
            dTable.Columns.Add("idleDt", typeof(string));
            dTable.Columns.Add("idleReason", typeof(string));
            dTable.Columns.Add("idleMemo", typeof(string));
            dTable.Columns.Add("idleCode", typeof(string));
            dTable.Columns.Add("currWfmId", typeof(string));
        }

        /// <summary>
        /// 获取闲置资产与登记的关系
        /// </summary>
        /// <param name="idleId">闲置Ids</param>
        /// <returns>关系对象</returns>
        public DataTable GetRelationInfoByIdleIds(string idleId)
        {
            DataTable dataTable = null;
            // An empty id returns null instead of an empty table, so callers must check for null.
            if (!string.IsNullOrEmpty(idleId))
            {
                // The LEFT JOIN returns at least one row for every matching registration. A
                // registration with no assets gives one row with a DBNull assetsId. A registration
                // with n assets gives n rows, each carrying the registration's dept and user ids.
                string select = "SELECT ASM_R14_10 AS assetsId,ASM_R14_20 AS idleId,  ASM_B14_80 as idleOpetDeptId ,ASM_B14_50 as idleOpetUserId   from ASM_B14 LEFT JOIN ASM_R14 ON ASM_R14_20=ASM_B14_10   where ASM_B14_10 IN (" + SqlIds(idleId) + ")";
                dataTable = DataAccessor.ExecuteDataSet(select).Tables[0];
            }
            return dataTable;
        }

        /// <summary>
        /// 验证资产闲置是否可以进行处理
        /// </summary>
        /// <param name="idleIds">资产闲置Id集合</param>
        /// <returns>验证状态</returns>
        public string ValidateIdleStatus(string idleIds)
        {
          // Collects the codes of the given registrations whose state is 110002 or 110003. It
          // returns them as one string, or "" when there are none. For example, codes A1 and B2
          // give "【A1】、【B2】".
          string select = "SELECT ASM_B14_10 AS idleId,ASM_B14_70 AS idleCode,ASM_B14_130 as idleState  from ASM_B14  where ASM_B14_10 IN (" + SqlIds(idleIds) + ")";
            StringBuilder sbIdleCode = new StringBuilder();
            string returnMsg = string.Empty;
            DataTable myDataSet = DataAccessor.ExecuteDataSet(select).Tables[0];
            if (myDataSet != null && myDataSet.Rows.Count > 0)
            {
                for (int i = 0; i < myDataSet.Rows.Count; i++)
                {
                    //审批通过和重审通过可以处理
                    if (myDataSet.Rows[i]["idleState"].ToString().Equals("110002") || myDataSet.Rows[i]["idleState"].ToString().Equals("110003"))
                    {
                        sbIdleCode.Append("【").Append(myDataSet.Rows[i]["idleCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(sbIdleCode.ToString()))
                {
                    // Cutting at the last '、' removes the separator left after the final code.
                    returnMsg = sbIdleCode.ToString().Substring(0, sbIdleCode.ToString().LastIndexOf('、'));
                }
            }
            return returnMsg;
        }

        /// <summary>
        /// 确认闲置资产
        /// </summary>
        /// <param name="dtIdleRelation">资产闲置关联表</param>
        /// <returns>确认状态</returns>
        public MsResult ConfirmIdle(DataTable dtIdleRelation)
        {
            // Expects rows shaped like the output of GetRelationInfoByIdleIds, with columns
            // assetsId and idleId. Each row adds two UPDATEs: one resets the asset and one marks
            // the registration confirmed with the user and date. A registration with n assets is
            // therefore updated n times with the same values.
            MsResult ms = new MsResult();
            List<string> listSql = new List<string>();
            StringBuilder strSql = new StringBuilder();
            LoginUser loginUser = (LoginUser)(HttpContext.Current.Session["LogUserInfo"]);
            string dtNow = DateLib.GetSysCurDateTime(FormatType.date);
            try
            {
                // With a null or empty table, no statement runs and ms is returned without a
                // result code being set.
                if (dtIdleRelation != null && dtIdleRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtIdleRelation.Rows.Count; i++)
                    {
                        //资产
                        strSql.Append(" UPDATE ASM_A1 SET ASM_A1_100=NULL, ");
                        strSql.Append("  ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,");
                        strSql.Append(" ASM_A1_120='001001' ,ASM_A1_370=NULL ");
                        // The id is appended without quotes or filtering, so it must be numeric.
                        strSql.Append(" WHERE ASM_A1_10 =" + dtIdleRelation.Rows[i]["assetsId"].ToString() + " ");
                        listSql.Add(strSql.ToString());
                        strSql.Clear();
                        //闲置登记
                        strSql.Append(" UPDATE ASM_B14 SET ASM_B14_130='110002', ");
                        // ASM_B14_280 and ASM_B14_290 receive the confirming user and date, as in
                        // saveIdleInfo with isCheck "2".
                        strSql.Append(" ASM_B14_280=" + loginUser.UserId + ",");
                        strSql.Append(" ASM_B14_290='" + dtNow + "' ");
                        strSql.Append(" WHERE ASM_B14_10=" + dtIdleRelation.Rows[i]["idleId"].ToString());
                        listSql.Add(strSql.ToString());
                        strSql.Clear();
                    }
                    int result = DataAccessor.ExecuteNonQuery(listSql);//执行列表里面的语句 
                    if (result > 0)
                    {
                        ms.resultNum = "1";
                        ms.resultMsg = "保存成功！";
                    }
                    else
                    {
                        ms.resultNum = "-1";
                        ms.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }

        /// <summary>
        /// 根据闲置Id删除资产闲置记录
        /// </summary>
        /// <param name="idleIds">以‘,'分割的资产闲置Id</param>
        /// <returns>删除状态</returns>
        public MsResult DeleteByIdleId(string idleIds)
        {
            // For each relation row, three statements are queued in this order: reset the asset,
            // delete the link row, then delete the registration. For a registration with several
            // assets, the DELETE of ASM_B14 is queued once per asset, and the repeats match no
            // rows.
            MsResult ms = new MsResult();
            try
            {
                List<string> listSql = new List<string>();
                //闲置关系信息
                DataTable dtIdleRel = GetRelationInfoByIdleIds(idleIds);
                if (dtIdleRel != null && dtIdleRel.Rows.Count > 0)
                {
                    for (int i = 0; i < dtIdleRel.Rows.Count; i++)
                    {
                        //更新资产信息
                        listSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10=" +
                            dtIdleRel.Rows[i]["assetsId"].ToString());
                        //删除闲置与资产关系
                        listSql.Add(" DELETE ASM_R14 WHERE ASM_R14_10='" + dtIdleRel.Rows[i]["assetsId"].ToString() +
                            "' and ASM_R14_20='" + dtIdleRel.Rows[i]["idleId"].ToString() + "' ");
                        //删闲置信息   
                        listSql.Add(" DELETE ASM_B14 WHERE ASM_B14_10 = '" + dtIdleRel.Rows[i]["idleId"].ToString() + "'");

                    }
                }
                int result = DataAccessor.ExecuteNonQuery(listSql);//执行列表里面的语句 
               
                if (result > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "删除成功！";
                }
                else
                {
                    ms.resultNum = "-1";
                    ms.resultMsg = "删除失败！";
                }
               
            }
            catch (Exception ex)
            {
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }
        /// <summary>
        /// 根据流程Id删除资产闲置记录
        /// </summary>
        /// <param name="workflowId">流程Id</param>
        /// <returns>删除状态</returns>
        public MsResult DeleteIdleByFlowId(string workflowId)
        {
            // The three statements must stay in this order. The asset UPDATE finds its rows
            // through ASM_R14 and ASM_B14, and the ASM_R14 DELETE finds its rows through ASM_B14.
            // Running a later delete first would leave nothing for the earlier statements to
            // match.
            MsResult ms = new MsResult();
            try
            {
                List<string> listSql = new List<string>();
                //更新资产信息
                listSql.Add(" update ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN " +
                //闲置关系信息
                " (SELECT ASM_R14_10 FROM ASM_R14 WHERE ASM_R14_20 IN   " +
                " (SELECT ASM_B14_10 FROM ASM_B14 WHERE ASM_B14_60='" + SqlText(workflowId) + "'))");
                //删除闲置与资产关系
                listSql.Add(" DELETE ASM_R14 WHERE ASM_R14_20 IN (SELECT ASM_B14_10 FROM ASM_B14 WHERE ASM_B14_60 = '" + SqlText(workflowId) + "')");
                //删闲置信息   
                listSql.Add(" DELETE ASM_B14 WHERE ASM_B14_60 = '" + SqlText(workflowId) + "'");
                int result = DataAccessor.ExecuteNonQuery(listSql);//执行列表里面的语句 
               
                if (result > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "删除成功！";
                }
                else
                {
                    ms.resultNum = "-1";
                    ms.resultMsg = "删除失败！";
                }
               
            }
            catch (Exception ex)
            {
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }
        /// <summary>
        /// 更新资产闲置
        /// </summary>
        /// <param name="msIdle">实体对像</param>
        /// <returns>保存状态</returns>
        private MsResult updateIdleInfo(MsIdle msIdle)
        {
            // With isCheck "2", the linked assets are reset and the registration gets state
            // 110002, plus the user and date in ASM_B14_280 and 290. With "0", only the
            // registration changes, to state 110001 with the user and date in ASM_B14_260 and 270.
            // Any other value queues no statement. ASM_B14_90 to 150 and the ASM_R14 links are
            // never changed here.
            MsResult msResult = new MsResult();
            try
            {
                List<string> listSql = new List<string>();
                StringBuilder strSql = new StringBuilder();
                LoginUser loginUser = (LoginUser)(HttpContext.Current.Session["LogUserInfo"]);
                string dtNow = DateLib.GetSysCurDateTime(FormatType.date);
                if (null != msIdle)
                {
                    if (msIdle.isCheck.Equals("2"))
                    {
                      //资产
                      strSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001001', ");
                      strSql.Append(" ASM_A1_100=NULL, ASM_A1_110=NULL,");
                      strSql.Append(" ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' ");
                      // With isCheck "2", msIdle.idleRel must not be null. A null idleRel throws
                      // here, and the catch reports it as "-990".
                      strSql.Append(" WHERE ASM_A1_10 in (" + SqlIds(msIdle.idleRel.assetIds) + ") ");
                      listSql.Add(strSql.ToString());
                      strSql.Clear();
                      //闲置登记
                      strSql.Append(" UPDATE ASM_B14 SET ASM_B14_50='" + SqlText(msIdle.idleUserId) + "',");
                      strSql.Append(" ASM_B14_80='" + SqlText(msIdle.idleDeptId) + "',");
                      strSql.Append(" ASM_B14_20='" + msIdle.idleReason.Replace("'", "''") + "',");
                      strSql.Append(" ASM_B14_30='" + msIdle.idleRemark.Replace("'", "''") + "',");
                      strSql.Append(" ASM_B14_40='" + msIdle.idleDt.Replace("'", "''") + "',");
                      strSql.Append(" ASM_B14_130='110002', ");
                      strSql.Append(" ASM_B14_280='" + loginUser.UserId + "',");
                      strSql.Append(" ASM_B14_290='" + dtNow + "' ");
                      // SqlIds strips the id to digits and commas, and the id is compared without
                      // quotes. For example, "12" stays "12".
                      strSql.Append(" WHERE ASM_B14_10=" + SqlIds(msIdle.idleId));
                      listSql.Add(strSql.ToString());
                      strSql.Clear();
                    }
                    //无需审批流程直接确认
                    else if (msIdle.isCheck.Equals("0"))
                    {
                      //闲置登记
                      strSql.Append(" UPDATE ASM_B14 SET ASM_B14_50='" + SqlText(msIdle.idleUserId) + "',");
                      strSql.Append(" ASM_B14_80='" + SqlText(msIdle.idleDeptId) + "',");
                      strSql.Append(" ASM_B14_20='" + msIdle.idleReason.Replace("'", "''") + "',");
                      strSql.Append(" ASM_B14_30='" + msIdle.idleRemark.Replace("'", "''") + "',");
                      strSql.Append(" ASM_B14_40='" + msIdle.idleDt.Replace("'", "''") + "',");
                      strSql.Append(" ASM_B14_260='" + loginUser.UserId + "',");
                      strSql.Append(" ASM_B14_270='" + dtNow + "' ,");
                      strSql.Append(" ASM_B14_130='110001' WHERE ASM_B14_10=" + SqlIds(msIdle.idleId));
                      listSql.Add(strSql.ToString());
                      strSql.Remove(0, strSql.Length);
                    }
                }
                int result = DataAccessor.ExecuteNonQuery(listSql);//执行列表里面的语句
                if (result > 0)
                {
                    // Success returns the existing id, just as saveIdleInfo returns the new one.
                    // This way SaveIdleInfo always reports the record id on success.
                    msResult.resultNum = msIdle.idleId;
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
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 获取单个闲置的登记详细信息
        /// </summary>
        /// <param name="idleId">闲置单Id</param>
        /// <returns>实体对像</returns>
        public MsIdle GetMsIdleInfobyIdleId(string idleId)
        {
            // Names come from SYS_A1 and SYS_A2 rather than the V_USER and V_DEPT views used
            // elsewhere. Only the core fields up to ASM_B14_130 are mapped.
            string strSql = @"select ASM_B14_10, ASM_B14_20, ASM_B14_30, ASM_B14_40, ASM_B14_50, ASM_B14_60, ASM_B14_70,
                                    ASM_B14_80, ASM_B14_90, ASM_B14_100, ASM_B14_110, ASM_B14_120, ASM_B14_130, ASM_B14_140,
                                    ASM_B14_150,U.SYS_A1_40 AS idleUserName, D.SYS_A2_20 AS idleDeptName from dbo.ASM_B14 I
                                    LEFT JOIN SYS_A1 U ON U.SYS_A1_10=I.ASM_B14_50
                                    LEFT JOIN SYS_A2 D ON D.SYS_A2_10=I.ASM_B14_80
                                    where ASM_B14_10=" + SqlIds(idleId);
            MsIdle msIdle = null;
            IDataReader dataReader = DataAccessor.ExecuteReader(strSql);
            // A null reader returns null, the same result as when no row matches.
            if (null == dataReader) return msIdle;
            while (dataReader.Read())
            {
                msIdle = new MsIdle();
                msIdle.idleId = dataReader["ASM_B14_10"].ToString();
                msIdle.idleReason = dataReader["ASM_B14_20"].ToString();
                msIdle.idleRemark = dataReader["ASM_B14_30"].ToString();
                msIdle.idleDt = dataReader["ASM_B14_40"].ToString();
                msIdle.idleUserId = dataReader["ASM_B14_50"].ToString();
                msIdle.idleUserName = dataReader["idleUserName"].ToString();
                msIdle.currWfmId = dataReader["ASM_B14_60"].ToString();
                msIdle.idleCode = dataReader["ASM_B14_70"].ToString();
                msIdle.idleDeptId = dataReader["ASM_B14_80"].ToString();
                msIdle.idleDeptName = dataReader["idleDeptName"].ToString();
                msIdle.idleDeadline = dataReader["ASM_B14_90"].ToString();
                msIdle.applyFileName = dataReader["ASM_B14_100"].ToString();
                msIdle.applyFileCode = dataReader["ASM_B14_120"].ToString();
                msIdle.idleMeasures = dataReader["ASM_B14_110"].ToString();
                msIdle.alternate1 = dataReader["ASM_B14_130"].ToString();
            }
            // The reader is closed by an explicit call here, not by a using block.
            dataReader.Close();
            return msIdle;
        }
        
        /// <summary>
        /// 获取资产的闲置登记信息
        /// </summary>
        /// <param name="mainAstId">资产id</param>
        /// <returns>闲置登记记录集合</returns>
        public List<MsIdle> GetAstIdleInfo(string mainAstId)
        {
            string strSql = " SELECT ASM_B14_10,ASM_B14_20,ASM_B14_30,ASM_B14_40,ASM_B14_50,ASM_B14_60,ASM_B14_70,ASM_B14_80, ";
            strSql += " ASM_B14_90,ASM_B14_100,ASM_B14_110,ASM_B14_120,ASM_B14_130,ASM_B14_140,ASM_B14_150, B.USERNAME,";
            strSql += " C.DEPTNAME FROM ASM_B14 A LEFT JOIN V_USER B ON B.USERID=A.ASM_B14_50  ";
            strSql += " LEFT JOIN V_DEPT C ON C.DEPTID=A.ASM_B14_80  ";
            // The subquery selects every registration that has a link row for this asset. The same
            // asset can therefore return several registrations.
            strSql = strSql + " WHERE ASM_B14_10 in (SELECT ASM_R14_20 FROM ASM_R14 WHERE ASM_R14_10='" + SqlText(mainAstId) + "')";
            List<MsIdle> listData = new List<MsIdle>();
            MsIdle idle;
            using (IDataReader dataReader = DataAccessor.ExecuteReader(strSql))
            {
                while (dataReader.Read())
                {
                    idle = new MsIdle();
                    idle.idleId = dataReader["ASM_B14_10"].ToString();
                    idle.idleReason = dataReader["ASM_B14_20"].ToString();
                    idle.idleRemark = dataReader["ASM_B14_30"].ToString();
                    idle.idleDt = dataReader["ASM_B14_40"].ToString();
                    idle.idleUserId = dataReader["ASM_B14_50"].ToString();
                    idle.currWfmId = dataReader["ASM_B14_60"].ToString();
                    idle.idleCode = dataReader["ASM_B14_70"].ToString();
                    idle.idleDeptId = dataReader["ASM_B14_80"].ToString();
                    idle.idleDeadline = dataReader["ASM_B14_90"].ToString();
                    idle.applyFileName = dataReader["ASM_B14_100"].ToString();
                    idle.idleMeasures = dataReader["ASM_B14_110"].ToString();
                    idle.applyFileCode = dataReader["ASM_B14_120"].ToString();
                    idle.alternate1 = dataReader["ASM_B14_130"].ToString();
                    idle.alternate2 = dataReader["ASM_B14_140"].ToString();
                    idle.alternate3 = dataReader["ASM_B14_150"].ToString();
                    // Names are resolved per row through GetNameStrByIdStr from the stored ids,
                    // not from the joined USERNAME and DEPTNAME columns.
                    idle.idleUserName = SysCommonInterface.GetNameStrByIdStr(idle.idleUserId, NameType.USER, "");
                    idle.idleDeptName = SysCommonInterface.GetNameStrByIdStr(idle.idleDeptId, NameType.DEPT, "");
                    listData.Add(idle);
                }
            }
            return listData;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns>转义后的字符串</returns>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value stays inside one quoted SQL literal. For
            // example, O'Neil becomes O''Neil. A null value is returned as null, and both string
            // concatenation and StringBuilder.Append add nothing for it.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 只保留以','分割的数字Id
        /// </summary>
        /// <param name="ids">Id集合</param>
        /// <returns>过滤后的Id集合</returns>
        private static string SqlIds(string ids)
        {
            // Keeps only digits and commas, so the result can be placed unquoted into IN lists.
            // For example, "12, 7" becomes "12,7". Removed characters do not separate digits, so
            // "7;3" becomes "73". A null input returns null.
            if (ids == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (char c in ids)
            {
                if ((c >= '0' && c <= '9') || c == ',')
                    sb.Append(c);
            }
            return sb.ToString();
        }
          
    }
}
