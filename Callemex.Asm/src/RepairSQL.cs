/*
 * Implements IRepair over SQL Server for two parallel record kinds: repair forms in ASM_B11 linked
 * to assets through ASM_R11, and heavy-repair forms in ASM_B19 linked through ASM_R19, with the
 * assets in ASM_A1. Every method assembles SQL text by concatenation and runs it through
 * DataAccessor; writes are queued in a List<string> and sent in one ExecuteNonQuery call, where a
 * positive result means success. Saving, completing, confirming and deleting also rewrite the
 * linked assets' ASM_A1_120/130/370/380 columns. Many methods read the session user under
 * "LogUserInfo" and ask WorkFlowInterface whether the form type uses workflow type "2".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Interface;
using System.Xml.Linq;


namespace Callemex.Asm
{
    /// <summary>
    /// 维修相关业务逻辑(Sql Server 实现)
    /// </summary>
    public class RepairSQL : IRepair
    {
        /// <summary>
        /// 根据资产Id获取资产名称
        /// </summary>
        /// <param name="assetIds">资产Ids</param>
        /// <param name="enSeparator">分隔符</param>
        /// <returns>资产名称,以分隔符分隔</returns>
        public string GetAstNamesByIds(string assetIds, eSeparator enSeparator)
        {
            // A null or empty id list returns "" at once, so no query runs. Otherwise assetIds
            // goes unquoted into IN (...), so it must be a comma-separated list of ids such as
            // "5,9".
            string strReturn = "";
            //条件判断
            if (string.IsNullOrEmpty(assetIds))
                return strReturn;

            // Every eSeparator value except COMMA falls back to a single space: the names Desk and
            // Chair come out as "Desk,Chair" with COMMA and as "Desk Chair" otherwise.
            string strSeparator = " ";
            if (enSeparator == eSeparator.COMMA)
                strSeparator = ",";

            //查询语句
            string strSQL = "SELECT ASM_A1_50 AS ASTNAME FROM ASM_A1 WHERE ASM_A1_10 IN (" + assetIds + ")";
            string strName = "";

            // The reader is disposed in the finally block even when reading a row throws. Names
            // come back in whatever order the database returns them, because the query has no
            // ORDER BY.
            IDataReader dr = DataAccessor.ExecuteReader(strSQL);
            try
            {
                while (dr.Read())
                {
                    strName = dr["ASTNAME"].ToString();
                    // The separator goes before every name except the first, and "first" means
                    // strReturn is still empty. If the first name read is itself empty, the next
                    // name is appended with no separator in front of it.
                    strReturn += string.IsNullOrEmpty(strReturn) ? strName : strSeparator + strName;
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

            return strReturn;
        }

        #region 维修登记实现
        /// <summary>
        /// 保存维修登记信息
        /// </summary>
        /// <param name="msRepairReg">维修登记DTO</param>
        /// <returns>返回操作结果
        /// 一般情况下返回 
        /// resultNum = -999:操作失败
        /// 或  resultNum = -1:操作失败
        /// 或  resultNum = -990:服务器忙异常：resultMsg返回服务器错误提示
        /// 成功时返回：
        /// resultNum = 大于的当前维修登记数
        /// resultMsg = 保存成功！
        /// </returns>
        public MsResult SaveRepairRegInfo(MsRepairReg msRepairReg)
        {
            // Dispatches on regRecId. A null or empty id means a new form and goes to
            // saveRepairRegInfo; any other value rewrites that form through updateRepairRegInfo. A
            // null DTO returns "-999" before either helper runs, and the chosen helper's MsResult
            // is returned unchanged.
            MsResult result = new MsResult();

            if (null == msRepairReg)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            if (string.IsNullOrEmpty(msRepairReg.regRecId))//_recordId为空，添加
            {
                result = saveRepairRegInfo(msRepairReg);
            }
            else//保存
            {
                result = updateRepairRegInfo(msRepairReg);
            }

            return result;
        }

        /// <summary>
        /// 强制设置维修完成(管理员操作)
        /// </summary>
        /// <param name="regRecId">维修登记Id</param>
        /// <returns>返回操作结果
        /// 一般情况下返回 
        /// resultNum = -999:操作失败
        /// 或  resultNum = -1:操作失败
        /// 或  resultNum = -990:服务器忙异常：resultMsg返回服务器错误提示
        /// 成功时返回：
        /// resultNum = 维修登记Id
        /// resultMsg = 设置成功！
        /// </returns>
        public MsResult SetRepairComplete(string regRecId)
        {
            // Closes a repair form by hand: the form gets an end time and state '089002', and
            // every linked asset gets back the status parked in ASM_A1_130. Both statements go in
            // one ExecuteNonQuery call. A positive result gives resultNum "1", and an exception
            // gives "-990" with its message.
            MsResult result = new MsResult();
            if (string.IsNullOrEmpty(regRecId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            try
            {
                List<string> ListStr = new List<string>();
                string sql = "";


                // Minute-precision server time from DateLib, written as the completion time
                // ASM_B11_40.
                string cDateTime = DateLib.GetSysCurDateTime(FormatType.minute);
                sql = "UPDATE ASM_B11 SET ASM_B11_40='" + cDateTime + "',ASM_B11_150='089002' WHERE ASM_B11_10='" + regRecId + "'";
                ListStr.Add(sql);

                // Linked asset ids come back as a comma list such as "4,11". A form with no links
                // yields "", which is replaced by "0" so the IN (...) below stays well formed and
                // matches only an asset whose id is 0.
                string strAssetIds = GetRepairRegAstIds(regRecId);
                if (string.IsNullOrEmpty(strAssetIds))
                {
                    strAssetIds = "0";
                }
                // Undoes the parking done by a forced completion: ASM_A1_130 is copied back to
                // ASM_A1_120 and cleared, ASM_A1_370 becomes '051000' and ASM_A1_380 becomes NULL.
                // E.g. ASM_A1_120='X' with ASM_A1_130='Y' ends as ASM_A1_120='Y' with
                // ASM_A1_130=''. Assets whose ASM_A1_130 is empty or NULL are skipped entirely, so
                // an asset whose status was never parked keeps all three columns as they are.
                sql = "UPDATE ASM_A1 SET ASM_A1_120=ASM_A1_130,ASM_A1_130='',ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (" + strAssetIds + ") and ASM_A1_130<>'' AND ASM_A1_130 IS NOT NULL";
                ListStr.Add(sql);


                // k is the value DataAccessor returns for the whole batch, and only a positive
                // value counts as success.
                int k = DataAccessor.ExecuteNonQuery(ListStr);
                if (k > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "设置成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "设置失败！";
                }

                ListStr = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 获取维修登记信息列表
        /// </summary>
        /// <param name="msQuery">查询DTO</param>
        /// <returns>返回维修登记信息列表</returns>
        public List<MsRepairReg> GetRepairRegInfoList(MsQuery msQuery)
        {
            SysCommonInterface sysCommonInterf = new SysCommonInterface();
            SysRightInterface sysRightInterface = new SysRightInterface();
            List<MsRepairReg> repairRegInfoList = new List<MsRepairReg>();
            // The clause starts as " 1=1 " so each later condition can be appended with a leading
            // " AND " without checking whether it is the first.
            string whereClause = " 1=1 ";
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                // The caller's query text uses placeholders instead of column names, and they are
                // swapped here: "$$scrapUserId$$='7'" becomes "ASM_B11_20='7'". Everything else in
                // the text is appended verbatim, so it must already be valid SQL for the joined
                // tables.
                queryText = queryText.Replace("$$scrapUserId$$", "ASM_B11_20");
                queryText = queryText.Replace("$$scrapDeptIds$$", "ASM_B11_110");
                queryText = queryText.Replace("$$scrapDt$$", "ASM_B11_30");
                whereClause += " AND " + queryText;////查询条件语句
            }

            // The session must hold a LoginUser under "LogUserInfo", and msQuery must not be null
            // here because its menuId and checkState are read below. The data-right fragment comes
            // from SysRightInterface with right "1" (query) and is used only outside workflow
            // mode.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            //获取菜单数据权限
            string sysMenuDataRight = sysRightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1");//"1" 查询权限


            // Form type "041005" selects the repair form's workflow setting. Its pstring decides
            // below between audit-flow filtering (value "2") and menu data-right filtering (any
            // other value). l_msworkflow stays empty unless the workflow branch fills it, and the
            // per-row workflow lookup runs only under that same condition.
            WorkFlowInterface WFInterface = new WorkFlowInterface();
            string FromTypeId = "041005";
            List<MsWorkFlow> l_msworkflow = new List<MsWorkFlow>();
            string WorkFlowType = WFInterface.WorkFlowTypeValue(FromTypeId).pstring;

            StringBuilder strSqlBuilder = new StringBuilder();
            // The INNER JOIN to ASM_R11 drops forms with no linked asset and repeats a form once
            // per linked asset. DISTINCT folds those repeats back into one row, because no column
            // of the asset alias S is selected. The LEFT JOINs only add display names: registrant,
            // department, modifier (ASM_B11_300), confirmer (ASM_B11_270) and the state name from
            // BAS_A1.
            strSqlBuilder.Append(" SELECT distinct  ASM_B11.*,U.SYS_A1_40 AS regUserName,B.BAS_A1_40 AS repairState, ");
            strSqlBuilder.Append(" D.SYS_A2_20 as jingbanDept,MD.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 as confirmPerson ");
            strSqlBuilder.Append(" FROM ASM_B11");
            strSqlBuilder.Append(" INNER JOIN ASM_R11 ON ASM_B11.ASM_B11_10 = ASM_R11.ASM_R11_20  ");
            strSqlBuilder.Append("  LEFT JOIN ASM_A1 S ON ASM_R11_10 = S.ASM_A1_10 ");
            strSqlBuilder.Append("  LEFT JOIN SYS_A1 U ON ASM_B11_20 = U.SYS_A1_10  ");
            strSqlBuilder.Append("  LEFT JOIN SYS_A2 D ON ASM_B11_110 = D.SYS_A2_10  ");
            strSqlBuilder.Append("  LEFT JOIN SYS_A1 MD ON ASM_B11_300 = MD.SYS_A1_10  ");
            strSqlBuilder.Append("  LEFT JOIN SYS_A1 CR ON ASM_B11_270 = CR.SYS_A1_10  ");
            strSqlBuilder.Append(" LEFT JOIN BAS_A1 B ON ASM_B11_150=B.BAS_A1_30 ");
            strSqlBuilder.Append("  WHERE ");
            // In workflow mode the list is limited to forms whose ASM_B11_120 flow id is among the
            // flows the user may audit for msQuery.checkState. GetAuditFlowId supplies those flows
            // as a comma list, and the menu data right is not applied in this case. Otherwise the
            // data-right fragment is ANDed onto the caller's clause.
            if (WorkFlowType.Equals("2"))
            {
                string strAuditPrv = string.Empty;
                l_msworkflow = WFInterface.GetAuditPrv(loginUser, FromTypeId, msQuery.checkState);
                strAuditPrv = WFInterface.GetAuditFlowId(l_msworkflow).pstring;
                whereClause = whereClause + " AND ASM_B11_120 in (" + strAuditPrv + ") ";
                strSqlBuilder.Append(whereClause);
            }
            else {
                strSqlBuilder.Append(whereClause).Append(" AND ").Append(sysMenuDataRight);
            }
            // Rows are sorted by the form code ASM_B11_100, descending, as compared by the
            // column's own type.
            strSqlBuilder.Append(" order by ASM_B11_100 desc");

            MsRepairReg msRepairReg;
            // The reader is disposed in finally. Every column is copied with ToString, so a
            // database NULL (DBNull) arrives in the DTO as an empty string rather than null.
            IDataReader dr = DataAccessor.ExecuteReader(strSqlBuilder.ToString());
            try
            {
                while (dr.Read())
                {
                    msRepairReg = new MsRepairReg();
                    msRepairReg.regRecId = dr["ASM_B11_10"].ToString();
                    msRepairReg.regUserId = dr["ASM_B11_20"].ToString();
                    msRepairReg.regUserName = dr["regUserName"].ToString();
                    msRepairReg.regDt = dr["ASM_B11_30"].ToString();
                    msRepairReg.regEndDt = dr["ASM_B11_40"].ToString();
                    msRepairReg.regDesc = dr["ASM_B11_50"].ToString();
                    msRepairReg.companyName = dr["ASM_B11_60"].ToString();
                    msRepairReg.compUserName = dr["ASM_B11_70"].ToString();
                    msRepairReg.compContactWay = dr["ASM_B11_80"].ToString();
                    msRepairReg.compAddress = dr["ASM_B11_90"].ToString();
                    msRepairReg.regCode = dr["ASM_B11_100"].ToString();
                    msRepairReg.regDeptId = dr["ASM_B11_110"].ToString();
                    msRepairReg.regDeptName = dr["jingbanDept"].ToString();
                    msRepairReg.currWfmId = dr["ASM_B11_120"].ToString();
                    msRepairReg.regCharge = dr["ASM_B11_130"].ToString();
                    msRepairReg.regStateCode = dr["ASM_B11_150"].ToString();
                    msRepairReg.regStateName = dr["repairState"].ToString();
                    // Columns 180 to 400 land in generically named DTO fields (string180, int230,
                    // category280, str320 and so on). The int-named ones still receive text,
                    // because every value is converted with ToString.
                    msRepairReg.string180 = dr["ASM_B11_180"].ToString();
                    msRepairReg.string190 = dr["ASM_B11_190"].ToString();
                    msRepairReg.string210 = dr["ASM_B11_210"].ToString();
                    msRepairReg.string220 = dr["ASM_B11_220"].ToString();
                    msRepairReg.int230 = dr["ASM_B11_230"].ToString();

                    msRepairReg.int240 = dr["ASM_B11_240"].ToString();
                    msRepairReg.int250 = dr["ASM_B11_250"].ToString();
                    msRepairReg.int260 = dr["ASM_B11_260"].ToString();
                    msRepairReg.int270 = dr["ASM_B11_270"].ToString();
                    // int270Name is the confirmer's display name, resolved from ASM_B11_270
                    // through the CR join.
                    msRepairReg.int270Name = dr["confirmPerson"].ToString();
                    msRepairReg.category280 = dr["ASM_B11_280"].ToString();
                    msRepairReg.category290 = dr["ASM_B11_290"].ToString();
                    msRepairReg.modifyUserId = dr["ASM_B11_300"].ToString();
                    msRepairReg.modifyUserName = dr["modifyPerson"].ToString();
                    msRepairReg.modifyDate = dr["ASM_B11_310"].ToString();

                    msRepairReg.str320 = dr["ASM_B11_320"].ToString();
                    msRepairReg.str330 = dr["ASM_B11_330"].ToString();
                    msRepairReg.str340 = dr["ASM_B11_340"].ToString();
                    msRepairReg.str350 = dr["ASM_B11_350"].ToString();
                    msRepairReg.str360 = dr["ASM_B11_360"].ToString();
                    msRepairReg.str370 = dr["ASM_B11_370"].ToString();
                    msRepairReg.str380 = dr["ASM_B11_380"].ToString();
                    msRepairReg.str390 = dr["ASM_B11_390"].ToString();
                    msRepairReg.str400 = dr["ASM_B11_400"].ToString();



                    // For workflow forms, the row's flow id is looked up among the flows fetched
                    // before the query. Ids that are empty or "0" skip this, and a flow with no
                    // nodes leaves the workflow fields unset. Otherwise node 0 supplies current
                    // status, active step name and step id, and WFInterface derives tacheFlag,
                    // categoryCode1 and tacheType from the whole node list and the flow status.
                    if (WorkFlowType.Equals("2"))
                    {
                        MsWorkFlow m_msworkflow = new MsWorkFlow();
                        string strTemp = dr["ASM_B11_120"].ToString();
                        if (!string.IsNullOrEmpty(strTemp) && strTemp != "0")
                        {
                            m_msworkflow = WFInterface.ShowMsWorkFlowById(l_msworkflow, strTemp);
                            List<MsFlowNode> flowNodeList = m_msworkflow.msFlowNodeList;
                            if (flowNodeList != null && flowNodeList.Count > 0)
                            {
                                msRepairReg.currWfmStatus = flowNodeList[0].currWfmStatus;
                                msRepairReg.activeTacheName = flowNodeList[0].activeTacheName;
                                msRepairReg.tacheId = flowNodeList[0].tacheId;
                                msRepairReg.tacheFlag = WFInterface.GetTacheFlag(flowNodeList, m_msworkflow.flowStatus);
                                msRepairReg.categoryCode1 = WFInterface.GetCategoryCodeString(flowNodeList);
                                msRepairReg.tacheType = WFInterface.GetTacheType(flowNodeList, m_msworkflow.flowStatus);
                            }
                        }

                    }
                    repairRegInfoList.Add(msRepairReg);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            return repairRegInfoList;
        }

        /// <summary>
        /// 根据登记Id串获取维修资产Id串
        /// </summary>
        /// <param name="regRecId">登记Id串</param>
        /// <returns>维修资产Id串</returns>
        public string GetRepairRegAstIds(string regRecId)
        {
            string strReturn = "";

            //条件判断
            if (string.IsNullOrEmpty(regRecId))
                return strReturn;

            //查询语句
            string strSQL = "SELECT ASM_R11_10 AS ASTID FROM ASM_R11 WHERE ASM_R11_20='" + regRecId + "'";
            string strAssetId = "";

            // Collects the asset ids linked to one form as a comma list: link rows 4 and 11 give
            // "4,11". A null or empty regRecId returns "" without a query, and so does a form with
            // no links. The id is quoted in the WHERE, so only a single form id matches, not a
            // list. SetRepairComplete and updateRepairRegInfo both use this result.
            IDataReader dr = DataAccessor.ExecuteReader(strSQL);
            try
            {
                while (dr.Read())
                {
                    strAssetId = dr["ASTID"].ToString();
                    // A comma is added before every id but the first, so no trailing comma needs
                    // trimming.
                    strReturn += string.IsNullOrEmpty(strReturn) ? strAssetId : ("," + strAssetId);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

            return strReturn;
        }

        /// <summary>
        /// 根据资产Id获取维修登记列表
        /// </summary>
        /// <param name="sAstId">资产Id</param>
        /// <returns>登记信息List列表</returns>
        public List<MsRepairReg> GetRepairRegListByAstId(string sAstId)
        {
            // Only the exact empty string skips the query. A null sAstId is not equal to "" and
            // runs the query with '' as the asset id. An empty list is returned, never null.
            List<MsRepairReg> listRepair = new List<MsRepairReg>();
            //条件判断
            if (sAstId != "")
            {
                string strSQL = "SELECT A.*,B.USERNAME FROM ASM_B11 A LEFT JOIN V_USER B ON A.ASM_B11_20=B.USERID";
                // The subquery keeps every form that has a link row for this asset. Forms come
                // back newest registration date (ASM_B11_30) first, with ties broken by form id
                // descending. The registrant's name comes from the V_USER view rather than SYS_A1
                // as in the list query.
                strSQL += " WHERE ASM_B11_10 IN (SELECT ASM_R11_20 FROM ASM_R11 WHERE ASM_R11_10='" + sAstId + "') ORDER BY A.ASM_B11_30 DESC,A.ASM_B11_10 DESC";

                MsRepairReg MsRegRepair;

                IDataReader dr = DataAccessor.ExecuteReader(strSQL);
                try
                {
                    while (dr.Read())
                    {
                        MsRegRepair = new MsRepairReg();
                        MsRegRepair.regRecId = dr["ASM_B11_10"].ToString();
                        MsRegRepair.regUserId = dr["ASM_B11_20"].ToString();
                        MsRegRepair.regDt = dr["ASM_B11_30"].ToString();
                        MsRegRepair.regEndDt = dr["ASM_B11_40"].ToString();
                        MsRegRepair.regDesc = dr["ASM_B11_50"].ToString();
                        MsRegRepair.companyName = dr["ASM_B11_60"].ToString();
                        MsRegRepair.compUserName = dr["ASM_B11_70"].ToString();
                        MsRegRepair.compContactWay = dr["ASM_B11_80"].ToString();
                        MsRegRepair.compAddress = dr["ASM_B11_90"].ToString();
                        MsRegRepair.regCode = dr["ASM_B11_100"].ToString();
                        MsRegRepair.regDeptId = dr["ASM_B11_110"].ToString();
                        MsRegRepair.currWfmId = dr["ASM_B11_120"].ToString();
                        MsRegRepair.regCharge = dr["ASM_B11_130"].ToString();
                        // Fewer fields are filled than in GetRepairRegInfoList: there is no state,
                        // department name or workflow data, but the actual charge ASM_B11_140 is
                        // read here.
                        MsRegRepair.regActualCharge = dr["ASM_B11_140"].ToString();
                        MsRegRepair.regUserName = dr["USERNAME"].ToString();
                        listRepair.Add(MsRegRepair);
                        MsRegRepair = null;
                    }
                }
                finally
                {
                    if (dr != null)
                        dr.Dispose();
                }
            }

            return listRepair;
        }

        /// <summary>
        /// 根据登记Id获取登记信息
        /// </summary>
        /// <param name="sId">登记Id</param>
        /// <returns>登记信息DTO</returns>
        public MsRepairReg GetRepRegById(string sId)
        {
            // Looks one form up by id through the same V_USER join as GetRepairRegListByAstId.
            // Only the first row is read, and null is returned when none matches; the using block
            // disposes the reader on every path.
            string strSQL = "SELECT A.*,B.USERNAME FROM ASM_B11 A LEFT JOIN V_USER B ON A.ASM_B11_20=B.USERID";
            strSQL += " WHERE ASM_B11_10='" + sId + "' ORDER BY A.ASM_B11_30 DESC,A.ASM_B11_10 DESC";

            MsRepairReg MsRegRepair = null;

            using (IDataReader dr = DataAccessor.ExecuteReader(strSQL))
            {
                if (dr.Read())
                {
                    MsRegRepair = new MsRepairReg();
                    MsRegRepair.regRecId = dr["ASM_B11_10"].ToString();
                    MsRegRepair.regUserId = dr["ASM_B11_20"].ToString();
                    MsRegRepair.regDt = dr["ASM_B11_30"].ToString();
                    MsRegRepair.regEndDt = dr["ASM_B11_40"].ToString();
                    MsRegRepair.regDesc = dr["ASM_B11_50"].ToString();
                    MsRegRepair.companyName = dr["ASM_B11_60"].ToString();
                    MsRegRepair.compUserName = dr["ASM_B11_70"].ToString();
                    MsRegRepair.compContactWay = dr["ASM_B11_80"].ToString();
                    MsRegRepair.compAddress = dr["ASM_B11_90"].ToString();
                    MsRegRepair.regCode = dr["ASM_B11_100"].ToString();
                    MsRegRepair.regDeptId = dr["ASM_B11_110"].ToString();
                    MsRegRepair.currWfmId = dr["ASM_B11_120"].ToString();
                    MsRegRepair.regCharge = dr["ASM_B11_130"].ToString();
                    MsRegRepair.regUserName = dr["USERNAME"].ToString();

                }
            }
            return MsRegRepair;
        }

        /// <summary>
        /// 更新维修状态
        /// </summary>
        /// <param name="scrapId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateRepairStatus(string scrapId, string status)
        {
            MsResult result = new MsResult();
            try
            {
                // Sets ASM_A1_120 to status on every asset linked to form scrapId through ASM_R11.
                // Success returns the form id in resultNum. No affected rows (an unknown form, or
                // a form without links) gives "-1", and a database error gives "-990" with the
                // exception text.
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(" update ASM_A1 set ASM_A1_120 = '").Append(status).Append("'");
                strSQL.Append(" where ASM_A1_10 in (select ASM_R11_10 from ASM_B11 inner join ASM_R11 ");
                strSQL.Append(" ON ASM_B11.ASM_B11_10 = ASM_R11.ASM_R11_20 where ASM_B11_10 = '");
                strSQL.Append(scrapId).Append("') ");

                int k = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                if (k > 0)
                {
                    result.resultNum = scrapId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 更新流程状态
        /// </summary>
        /// <param name="idleRecId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string idleRecId, string workFlowId)
        {
            MsResult result = new MsResult();
            try
            {
                // Stores the workflow instance id in the form's ASM_B11_120, replacing the '-1'
                // written at creation. That column is what the list query matches against
                // auditable flows and what DeleteRepairByFlowId searches by; an unknown form id
                // gives "-1".
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("UPDATE ASM_B11 SET ASM_B11_120 = '" + workFlowId + "' WHERE ASM_B11_10='" + idleRecId + "'");
                int k = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                if (k > 0)
                {
                    result.resultNum = idleRecId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 删除流程与维修单的关系
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteRepairByFlowId(string workFlowId)
        {
            MsResult result = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                // Order matters: the assets are reset first while the ASM_R11 links can still find
                // them, then the links are removed, then the form itself. The asset step clears
                // ASM_A1_130 without copying it back to ASM_A1_120. It compares ASM_R11_20 with
                // '=' against the form subquery, so it expects at most one form per workflow id;
                // more than one raises a database error reported as "-990".
                sqlList.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_130='',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R11_10 FROM ASM_R11 WHERE ASM_R11_20=(SELECT ASM_B11_10 FROM ASM_B11 WHERE ASM_B11_120='" + workFlowId + "'))");
                sqlList.Add(" DELETE ASM_R11 WHERE ASM_R11_20 IN (SELECT ASM_B11_10 FROM ASM_B11 WHERE ASM_B11_120 = '" + workFlowId + "')");
                sqlList.Add(" DELETE ASM_B11 WHERE ASM_B11_120 = '" + workFlowId + "'");

                int k = DataAccessor.ExecuteNonQuery(sqlList);
                if (k > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 删除维修
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            MsResult result = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                // recordId may be a comma list of form ids, because GetRepairRegAstIdsRelationDt
                // places it inside IN (...). Each link row queues three statements: reset that
                // asset, delete that link, delete the form. A form with several assets gets its
                // DELETE queued several times, and the later copies find nothing. Forms with no
                // link rows queue nothing and are not deleted here.
                DataTable dtAssetsIdAndRepairId = GetRepairRegAstIdsRelationDt(recordId);
                if (null != dtAssetsIdAndRepairId && dtAssetsIdAndRepairId.Rows.Count > 0)
                {
                    for (int i = 0; i < dtAssetsIdAndRepairId.Rows.Count; i++)
                    {
                        // The asset id is appended without quotes, so it must be a plain number as
                        // stored in ASM_R11_10. The reset clears ASM_A1_370, ASM_A1_380 and
                        // ASM_A1_130 but leaves ASM_A1_120 as it is.
                        sqlList.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_130='' where ASM_A1_10=" + dtAssetsIdAndRepairId.Rows[i]["assetsId"].ToString());
                        sqlList.Add(" DELETE ASM_R11 WHERE ASM_R11_20='" + dtAssetsIdAndRepairId.Rows[i]["repairIds"].ToString() + "' and ASM_R11_10='" + dtAssetsIdAndRepairId.Rows[i]["assetsId"].ToString() + "' ");
                        sqlList.Add(" DELETE ASM_B11 WHERE ASM_B11_10 = '" + dtAssetsIdAndRepairId.Rows[i]["repairIds"].ToString() + "'");
                    }
                }

                int k = DataAccessor.ExecuteNonQuery(sqlList);
                if (k > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }



        /// <summary>
        /// Returns the ids of the users in the departments that GetAllSubDeptInfoById returns for
        /// deptId, as one comma list. The department ids are first joined and trimmed, e.g.
        /// "3,7,9". Users of type DEPT for those ids are then joined the same way. No departments
        /// gives "".
        /// </summary>
        private string getAllSubUserByDeptId(string deptId)
        {
            string result = string.Empty;
            string deptIds = string.Empty;

            List<MsDept> dept = new List<MsDept>();
            SysCommonInterface common = new SysCommonInterface();
            dept = common.GetAllSubDeptInfoById(deptId);
            if (dept != null)
            {
                foreach (MsDept msdept in dept)
                {
                    deptIds += msdept.deptId + ",";
                }
                deptIds = deptIds.TrimEnd(new char[] { ',' });
            }

            if (!string.IsNullOrEmpty(deptIds))
            {
                //下面的所有部门里面的人员
                List<MsUser> user = common.GetUserInfoByTypeId(NameType.DEPT, deptIds);
                foreach (MsUser msuser in user)
                {
                    result += msuser.userId + ",";
                }
                result = result.TrimEnd(new char[] { ',' });
            }
            return result;


        }
        #endregion


        #region 返回维修资产Id串
        /// <summary>
        /// 根据维修登记Id串获取资产Id串(设置维修完成或删除资产关系时调用)
        /// </summary>
        /// <param name="regRecId">维修登记Id串</param>
        /// <returns>资产Id串</returns>
        public string GetRepairAssetsID(string regRecId)
        {
            string strReturn = "";

            //条件判断
            if (string.IsNullOrEmpty(regRecId))
                return strReturn;

            //查询语句
            StringBuilder strSqlBuilder = new StringBuilder();
            // Returns the same asset list as GetRepairRegAstIds, but reached through ASM_B11. The
            // WHERE on B turns the LEFT JOIN into an inner match, so link rows whose form row no
            // longer exists are not returned.
            strSqlBuilder.Append("  SELECT ASM_R11_10 as ASTIDS FROM ASM_R11 A ");
            strSqlBuilder.Append("  LEFT JOIN ASM_B11 B ON A.ASM_R11_20=B.ASM_B11_10 ");
            strSqlBuilder.Append("  WHERE B.ASM_B11_10='").Append(regRecId).Append("'");

            IDataReader dr = DataAccessor.ExecuteReader(strSqlBuilder.ToString());
            try
            {
                while (dr.Read())
                {
                    strReturn += string.IsNullOrEmpty(strReturn) ? dr["ASTIDS"].ToString() : ("," + dr["ASTIDS"].ToString());
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

            // A non-empty regRecId with no linked assets returns "0" instead of "", so the result
            // can go straight into IN (...). A null or empty regRecId still returns "" from the
            // early exit.
            if (string.IsNullOrEmpty(strReturn))
            {
                strReturn = "0";
            }

            return strReturn;
        }
        #endregion

        #region private method
        /// <summary>
        /// 添加维修登记
        /// </summary>
        /// <param name="msReapirReg">维修登记DTO</param>
        /// <returns>返回添加结果</returns>
        private MsResult saveRepairRegInfo(MsRepairReg msReapirReg)
        {
            // Inserts a new form, one ASM_R11 link per asset and the matching asset status
            // updates, all in one ExecuteNonQuery batch. This minute-precision server time stamps
            // whichever modifier or confirmer columns isCheck selects.
            string strSysCurTime = DateLib.GetSysCurDateTime(FormatType.minute);//获取服务器当前时间
            // The session must hold "LogUserInfo"; its UserId is written as modifier or confirmer
            // below.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            AssetBLL assetBLL = new AssetBLL();
            DataSet ds = null;

            MsResult result = new MsResult();
            try
            {
                List<string> strSqlList = new List<string>();
                StringBuilder strSQL = new StringBuilder();
                int iMaxId = 0;
                // GetSysFieldSQL supplies two fragments for the system columns: [0] is appended to
                // the column list and [1] to the VALUES list, so they must match in count and
                // order. Both are appended right after a trailing comma.
                string[] strArrySysFieldSQL = SessionExt.GetSysFieldSQL("ASM_B11");
                CommonCodeInterface comnCodeInterface = new CommonCodeInterface();



                ////生成编码
                string strCode = string.Empty;
                // A fresh form code is generated from rule "052014". It goes into ASM_B11_100 and
                // is handed back in baseMeno1 on success.
                XElement CodeElement = comnCodeInterface.CreateCode("052014");
                strCode = comnCodeInterface.ParseCode(CodeElement);

                // string200 is overwritten with the current account date from AssetBLL, whatever
                // the caller sent, and is saved in ASM_B11_200.
                msReapirReg.string200 = assetBLL.GetCurrentAccountDate();

                // The column list and the VALUES below are positional. There are 14 fixed columns,
                // then five that depend on isCheck (ASM_B11_150, 270, 320, 300, 310), then 13 more
                // up to ASM_B11_290, then the system fields. That makes 32 values before the
                // system part, and any column added here needs a value at the same position.
                strSQL.Append(" INSERT INTO ASM_B11  (ASM_B11_10,ASM_B11_20,ASM_B11_30,ASM_B11_40,ASM_B11_50,");
                strSQL.Append(" ASM_B11_60,ASM_B11_70,ASM_B11_80,ASM_B11_90,ASM_B11_100,ASM_B11_110,ASM_B11_120,");
                strSQL.Append(" ASM_B11_130,ASM_B11_140,");
                strSQL.Append(" ASM_B11_150,ASM_B11_270,ASM_B11_320,ASM_B11_300,ASM_B11_310,");
                strSQL.Append(" ASM_B11_160,ASM_B11_170,ASM_B11_180,ASM_B11_190,");
                strSQL.Append(" ASM_B11_200,ASM_B11_210,ASM_B11_220,ASM_B11_230,ASM_B11_240,ASM_B11_250,ASM_B11_260,");
                strSQL.Append(" ASM_B11_280,ASM_B11_290,");
                //系统字段
                strSQL.Append(strArrySysFieldSQL[0]).Append(" )");

                strSQL.Append(" VALUES (  ");

                // The id comes from DataUtils.GetMaxId before anything is written. The same number
                // keys every ASM_R11 link in this batch and is returned as resultNum on success.
                iMaxId = DataUtils.GetMaxId("ASM_B11", "ASM_B11_10");
                strSQL.Append("'").Append(iMaxId.ToString()).Append("',");
                strSQL.Append("'").Append(msReapirReg.regUserId).Append("',");
                strSQL.Append("'").Append(msReapirReg.regDt.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.regEndDt.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.regDesc.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.companyName.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.compUserName.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.compContactWay.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.compAddress.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(strCode).Append("',");
                strSQL.Append("'").Append(msReapirReg.regDeptId).Append("',");
                // '-1' fills the workflow id ASM_B11_120 until UpdateAuditStatus stores a real
                // instance; getRegRepairObject skips the workflow lookup for this value.
                strSQL.Append("'-1',");

                strSQL.Append("'").Append(msReapirReg.regCharge).Append("',");
                strSQL.Append("'").Append(msReapirReg.regActualCharge).Append("',");
                // isCheck picks the state and which person/time pair is filled. "0" (state
                // '089001') and "1" ('089003') fill modifier ASM_B11_300/310 and leave confirmer
                // 270/320 NULL, while "2" ('089004') does the opposite. Any other value appends
                // nothing here, so five values are missing and the INSERT fails, ending in "-990".
                // A null isCheck throws at this point and also ends in "-990".
                if (msReapirReg.isCheck.Equals("0"))
                {
                    strSQL.Append("'").Append("089001").Append("',");//operateType:"089001" 维修确认
                    strSQL.Append("null,");
                    strSQL.Append("null,");
                    strSQL.Append("'").Append(loginUser.UserId).Append("',");//操作人
                    strSQL.Append("'").Append(strSysCurTime).Append("',");//操作时间
                }
                else if (msReapirReg.isCheck.Equals("2"))
                {
                    strSQL.Append("'").Append("089004").Append("',");//operateType:"089004" 强制完成
                    strSQL.Append("'").Append(loginUser.UserId).Append("',");//操作人
                    strSQL.Append("'").Append(strSysCurTime).Append("',");//操作时间
                    strSQL.Append("null,");
                    strSQL.Append("null,");

                }
                if (msReapirReg.isCheck.Equals("1"))
                {
                    strSQL.Append("'").Append("089003").Append("',");//operateType:"089003" 登记确认
                    strSQL.Append("null,");
                    strSQL.Append("null,");
                    strSQL.Append("'").Append(loginUser.UserId).Append("',");//操作人
                    strSQL.Append("'").Append(strSysCurTime).Append("',");//操作时间
                }
                // Actual handler and contact go to ASM_B11_160 and ASM_B11_170, the columns after
                // the state-dependent five.
                strSQL.Append("'").Append(msReapirReg.regActualUserId).Append("',");
                strSQL.Append("'").Append(msReapirReg.regActualContact).Append("',");

                strSQL.Append("'").Append(msReapirReg.string180.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.string190.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.string200.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.string210.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.string220.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.int230.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.int240.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.int250.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.int260.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.category280.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msReapirReg.category290.Replace("'", "''")).Append("',");
                //系统字段
                strSQL.Append(strArrySysFieldSQL[1]).Append(")");

                // Each finished statement is queued and the builder emptied, so the same builder
                // can be reused for the link rows.
                strSqlList.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);



                MsRepairRel msRepairRel = msReapirReg.repRel;
                // A missing repRel gives an empty id string; Split then yields one empty element,
                // so the loop below still runs once.
                string assetIds = msRepairRel == null ? "" : msRepairRel.assetIds;
                string strDeptId = String.Empty;
                string strUserId = string.Empty;
                string regRelString = string.Empty;
                // The department and user of every listed asset are fetched in one query and
                // matched per asset with DataTable.Select, instead of one query per asset.
                ds = assetBLL.GetAssetDeptUserById(assetIds);//根据资产Id获取资产的部门和领用人
                string[] assetIdArray = assetIds.Split(new char[] { ',' });
                int assetCount = assetIdArray.Length;
                for (int i = 0; i < assetCount; i++)
                {
                    regRelString = assetIdArray[i];
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // ASM_R11_30 and 40 keep the asset's department and user as they were at
                        // registration; GetRepairReport later shows them as the pre-repair
                        // department and user.
                        DataRow[] rows = ds.Tables[0].Select(" ASM_A1_10=" + assetIdArray[i]);
                        if(rows.Length >0)
                        {
                            strDeptId = rows[0]["ASM_A1_100"].ToString();
                            strUserId = rows[0]["ASM_A1_110"].ToString();
                        }
                    }
                    strSQL.Append("INSERT INTO ASM_R11 (ASM_R11_10,ASM_R11_20,ASM_R11_30,ASM_R11_40) VALUES (");
                    strSQL.Append("'").Append(regRelString).Append("',");
                    strSQL.Append("'").Append(iMaxId.ToString()).Append("',");
                    strSQL.Append("'").Append(strDeptId).Append("',");
                    strSQL.Append("'").Append(strUserId).Append("')");

                    strSqlList.Add(strSQL.ToString());
                    strSQL.Remove(0, strSQL.ToString().Length);
                }



                // Repair forms use workflow form type "041005" here, as in the list query.
                WorkFlowInterface WFInterface = new WorkFlowInterface();
                string FromTypeId = "041005";
                string WorkFlowType = WFInterface.WorkFlowTypeValue(FromTypeId).pstring;

                ////当资产Id串不为空时，才做资产状态引用操作
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // Asset updates are queued only when ids were given. In workflow mode every
                    // asset gets ASM_A1_370='051001' and ASM_A1_380='089003' whatever isCheck is.
                    // Otherwise "0" writes '089001', "2" parks each asset's status, and "1" leaves
                    // the assets untouched.
                    if (WorkFlowType.Equals("2"))
                    {
                        string strSQLAsset021 = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='089003' WHERE ASM_A1_10 IN (" + assetIds + ")";
                        strSqlList.Add(strSQLAsset021);
                    }
                    else
                    {
                        if (msReapirReg.isCheck.Equals("0"))
                        {
                            //维修状态为:维修确认

                            string strSQLAsset03 = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='089001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                            strSqlList.Add(strSQLAsset03);
                        }
                        else if (msReapirReg.isCheck.Equals("2"))
                        {
                            //维修状态为:强制完成

                            string[] strId = assetIds.Split(new char[] { ',' });
                            for (int i = 0; i < strId.Length; i++)
                            {
                                // The 'if exists' guard acts only when ASM_A1_130 is still empty
                                // or NULL; the current ASM_A1_120 is then parked in ASM_A1_130 and
                                // replaced by '001004'. An asset that already holds a parked value
                                // is not updated at all, so its first parked status survives for
                                // SetRepairComplete to restore. Using one statement per asset
                                // applies the guard to each asset separately.
                                string strSQLAsset05 = " if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + strId[i] + "' and (asm_a1_130 is null or asm_a1_130='')) UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001004',ASM_A1_370='051001',ASM_A1_380='089004' WHERE ASM_A1_10=" + strId[i];
                                strSqlList.Add(strSQLAsset05);
                            }

                        }
                    }
                }
                // All queued statements go to DataAccessor in one call. Success returns the new id
                // as resultNum and the generated code in baseMeno1.
                int k = DataAccessor.ExecuteNonQuery(strSqlList);
                if (k > 0)
                {
                    result.resultNum = iMaxId.ToString();
                    result.resultMsg = "保存成功！";
                    result.baseMeno1 = strCode;
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }



                msRepairRel = null;
                strSQL = null;
                strSqlList = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 更新维修登记信息
        /// </summary>
        /// <param name="msRepairReg">维修登记DTO</param>
        /// <returns>返回操作结果</returns>
        private MsResult updateRepairRegInfo(MsRepairReg msRepairReg)
        {
            // Rewrites an existing form's fields and then sets the linked assets' status to match
            // isCheck, all in one batch. The asset set is read from ASM_R11 and not changed, and
            // success returns the form id.
            MsResult result = new MsResult();

            try
            {
                List<string> strSqlList = new List<string>();
                StringBuilder strSQL = new StringBuilder();
                LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                string strSysCurTime = DateLib.GetSysCurDateTime(FormatType.minute);//获取服务器当前时间
                string strRepairId = msRepairReg.regRecId;

                // ASM_B11_100 (code), ASM_B11_120 (workflow id) and ASM_B11_140 (actual charge)
                // are not in the SET list, so an update never changes them.
                strSQL.Append("update ASM_B11 set ");
                strSQL.Append("ASM_B11_20='" + msRepairReg.regUserId.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_30='" + msRepairReg.regDt.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_40='" + msRepairReg.regEndDt.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_50='" + msRepairReg.regDesc.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_60='" + msRepairReg.companyName.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_70='" + msRepairReg.compUserName.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_80='" + msRepairReg.compContactWay.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_90='" + msRepairReg.compAddress.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_110='" + msRepairReg.regDeptId.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_130='" + msRepairReg.regCharge.Replace("'", "''") + "',");

                // "0" and "1" set state '089001' or '089003' and stamp the modifier. "2" sets
                // '089004' and stamps the confirmer (ASM_B11_270/320). "3" stamps the confirmer
                // but keeps the stored state. Any other value changes none of these columns.
                if (msRepairReg.isCheck.Equals("0"))
                {
                    strSQL.Append("ASM_B11_150='089001',");
                    strSQL.Append("ASM_B11_300='" + loginUser.UserId + "',");
                    strSQL.Append("ASM_B11_310='" + strSysCurTime + "', ");
                }
                else if (msRepairReg.isCheck.Equals("1"))
                {
                    strSQL.Append("ASM_B11_150='089003',");
                    strSQL.Append("ASM_B11_300='" + loginUser.UserId + "',");
                    strSQL.Append("ASM_B11_310='" + strSysCurTime + "', ");
                }
                else if (msRepairReg.isCheck.Equals("2"))
                {
                    strSQL.Append("ASM_B11_150='089004', ASM_B11_270='" + loginUser.UserId + "',ASM_B11_320='" + strSysCurTime + "',");
                }
                else if (msRepairReg.isCheck.Equals("3"))
                {
                    strSQL.Append(" ASM_B11_270='" + loginUser.UserId + "',ASM_B11_320='" + strSysCurTime + "',");
                }

                strSQL.Append("ASM_B11_160='" + msRepairReg.regActualUserId + "',");
                strSQL.Append("ASM_B11_170='" + msRepairReg.regActualContact + "',");

                strSQL.Append("ASM_B11_180='" + msRepairReg.string180.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_190='" + msRepairReg.string190.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_200='" + msRepairReg.string200.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_210='" + msRepairReg.string210.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_220='" + msRepairReg.string220.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_230='" + msRepairReg.int230.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_240='" + msRepairReg.int240.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_250='" + msRepairReg.int250.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_260='" + msRepairReg.int260.Replace("'", "''") + "',");
                strSQL.Append("ASM_B11_280='" + msRepairReg.category280.Replace("'", "''") + "',");
                // The last SET item has no trailing comma because the WHERE follows directly.
                strSQL.Append("ASM_B11_290='" + msRepairReg.category290.Replace("'", "''") + "' ");
                strSQL.Append(" where ASM_B11_10='" + msRepairReg.regRecId.Replace("'", "''") + "'");

                strSqlList.Add(strSQL.ToString());
                strSQL.Clear();


                // The asset list comes from the form's existing ASM_R11 links; a form without
                // links skips every asset update.
                string strAssetIdStr = GetRepairRegAstIds(strRepairId);
                if (!string.IsNullOrEmpty(strAssetIdStr))
                {
                    // Asset updates follow isCheck alone, with no workflow-type check. "2" parks
                    // each asset's status as in saveRepairRegInfo, "0" writes ASM_A1_380='089001'
                    // and "1" writes '089003'. "3" and any other value leave the assets unchanged.
                    if (msRepairReg.isCheck.Equals("2"))
                    {
                        //维修状态为:强制完成
                        string[] strId = strAssetIdStr.Split(new char[] { ',' });
                        for (int i = 0; i < strId.Length; i++)
                        {
                            strSQL.Append(" if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + strId[i] + "' and (asm_a1_130 is null or asm_a1_130=''))");
                            strSQL.Append("UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001004',ASM_A1_370='051001',ASM_A1_380='089004' WHERE ASM_A1_10=" + strId[i]);
                            strSqlList.Add(strSQL.ToString());
                            strSQL.Clear();
                        }
                    }
                    else if (msRepairReg.isCheck.Equals("0"))
                    {
                        //维修状态为:维修确认
                        strSQL.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='089001' WHERE ASM_A1_10 IN (" + strAssetIdStr + ")");
                        strSqlList.Add(strSQL.ToString());
                        strSQL.Clear();
                    }
                    else if (msRepairReg.isCheck.Equals("1"))
                    {
                        //维修状态为:登记确认
                        strSQL.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='089003' WHERE ASM_A1_10 IN (" + strAssetIdStr + ")");
                        strSqlList.Add(strSQL.ToString());
                        strSQL.Clear();
                    }
                }
                // The form update and the asset updates go in one batch, and a positive result
                // returns the form id.
                int k = DataAccessor.ExecuteNonQuery(strSqlList);
                strSQL.Remove(0, strSQL.ToString().Length);
                if (k > 0)
                {
                    result.resultNum = strRepairId;
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                }

                strSQL = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 获取维修单对象
        /// </summary>
        /// <param name="msquery">前台查询条件</param>
        /// <returns>对象返回</returns>
        public MsRepairReg GetRegRepairObject(MsQuery msquery)
        {
            MsRepairReg regRepairObj = null; //返回维修单记录

            // msquery itself must not be null, and an empty queryText returns null with no query.
            // $$repairId$$ is replaced by ASM_B11_10, so "$$repairId$$='15'" selects form 15; the
            // rest of the text is used verbatim as the WHERE clause.
            if (string.IsNullOrEmpty(msquery.queryText))
            {
                return regRepairObj;
            }
            string whereClause = msquery.queryText;
            if (!string.IsNullOrEmpty(whereClause))
            {
                whereClause = whereClause.Replace("$$repairId$$", "ASM_B11_10");
            }
            regRepairObj = getRegRepairObject(whereClause);

            return regRepairObj;
        }

        /// <summary>
        /// 获取维修单记录对象
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>维修单对象</returns>
        private MsRepairReg getRegRepairObject(string whereClause)
        {
            StringBuilder strSqlBuilder = new StringBuilder();
            // The joins resolve the state name, registrant, department, modifier (updateUser, from
            // ASM_B11_300) and confirmer (confirmUser, from ASM_B11_270), which are read below by
            // alias.
            strSqlBuilder.Append("  SELECT *,B1.BAS_A1_40 AS state,B.USERNAME as userName,C.DEPTNAME as deptName,E.SYS_A1_40 AS updateUser,F.SYS_A1_40 AS confirmUser FROM ASM_B11 A ");
            strSqlBuilder.Append("  LEFT JOIN V_USER B ON A.ASM_B11_20=B.USERID ");
            strSqlBuilder.Append("  LEFT JOIN V_DEPT C ON A.ASM_B11_110=C.DEPTID ");
            strSqlBuilder.Append("  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B11_150 ");
            strSqlBuilder.Append("  LEFT JOIN SYS_A1 E ON E.SYS_A1_10=ASM_B11_300 ");
            strSqlBuilder.Append("  LEFT JOIN SYS_A1 F ON F.SYS_A1_10=ASM_B11_270 ");
            strSqlBuilder.Append("  WHERE ").Append(whereClause);

            MsRepairReg regRepairObj = null; //返回维修单记录

            using (IDataReader dr = DataAccessor.ExecuteReader(strSqlBuilder.ToString()))
            {
                // The loop overwrites regRepairObj on every row, so when the clause matches
                // several forms the last row read is returned; no match returns null.
                while (dr.Read())
                {
                    regRepairObj = new MsRepairReg();
                    regRepairObj.regRecId = dr["ASM_B11_10"].ToString();
                    regRepairObj.regUserId = dr["ASM_B11_20"].ToString();
                    regRepairObj.regUserName = dr["userName"].ToString();
                    regRepairObj.regDt = dr["ASM_B11_30"].ToString();
                    regRepairObj.regEndDt = dr["ASM_B11_40"].ToString();
                    regRepairObj.regDesc = dr["ASM_B11_50"].ToString();
                    regRepairObj.companyName = dr["ASM_B11_60"].ToString();
                    regRepairObj.compUserName = dr["ASM_B11_70"].ToString();
                    regRepairObj.compContactWay = dr["ASM_B11_80"].ToString();
                    regRepairObj.compAddress = dr["ASM_B11_90"].ToString();
                    regRepairObj.regCode = dr["ASM_B11_100"].ToString();
                    regRepairObj.regDeptId = dr["ASM_B11_110"].ToString();
                    regRepairObj.regDeptName = dr["deptName"].ToString();
                    regRepairObj.currWfmId = dr["ASM_B11_120"].ToString();
                    regRepairObj.regCharge = dr["ASM_B11_130"].ToString();
                    regRepairObj.regActualCharge = dr["ASM_B11_140"].ToString();

                    regRepairObj.regStateCode = dr["ASM_B11_150"].ToString();
                    regRepairObj.regStateName = dr["state"].ToString();
                    regRepairObj.regActualUserId = dr["ASM_B11_160"].ToString();
                    regRepairObj.regActualContact = dr["ASM_B11_170"].ToString();
                    regRepairObj.string180 = dr["ASM_B11_180"].ToString();
                    regRepairObj.string190 = dr["ASM_B11_190"].ToString();
                    regRepairObj.string200 = dr["ASM_B11_200"].ToString();
                    regRepairObj.string210 = dr["ASM_B11_210"].ToString();
                    regRepairObj.string220 = dr["ASM_B11_220"].ToString();

                    regRepairObj.int230 = dr["ASM_B11_230"].ToString();
                    regRepairObj.int240 = dr["ASM_B11_240"].ToString();
                    regRepairObj.int250 = dr["ASM_B11_250"].ToString();
                    regRepairObj.int260 = dr["ASM_B11_260"].ToString();
                    regRepairObj.int270 = dr["ASM_B11_270"].ToString();
                    regRepairObj.category280 = dr["ASM_B11_280"].ToString();
                    regRepairObj.category290 = dr["ASM_B11_290"].ToString();
                    regRepairObj.modifyDate = dr["ASM_B11_310"].ToString();
                    regRepairObj.modifyUserName = dr["updateUser"].ToString();
                    regRepairObj.str320 = dr["ASM_B11_320"].ToString();

                    regRepairObj.int270Name = dr["confirmUser"].ToString();


                    // The session user, the auditable flows (with an empty checkState) and the
                    // workflow type are fetched again for every row read.
                    LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                    string FromTypeId = "041005";
                    WorkFlowInterface WFInterface = new WorkFlowInterface();
                    List<MsWorkFlow> l_msworkflow = WFInterface.GetAuditPrv(loginUser, FromTypeId, "");
                    string WorkFlowType = WFInterface.WorkFlowTypeValue(FromTypeId).pstring;
                    if (WorkFlowType.Equals("2"))
                    {
                        MsWorkFlow m_msworkflow = new MsWorkFlow();
                        string strTemp = dr["ASM_B11_120"].ToString();
                        // Flow ids "", "0" and "-1" (the value a new form is created with) skip
                        // the lookup. Any other id reads node 0 of the flow found, so
                        // ShowMsWorkFlowById must return a flow with at least one node.
                        if (!string.IsNullOrEmpty(strTemp) && strTemp != "0" && strTemp != "-1")
                        {
                            m_msworkflow = WFInterface.ShowMsWorkFlowById(l_msworkflow, strTemp);
                            List<MsFlowNode> flowNodeList = m_msworkflow.msFlowNodeList;

                            regRepairObj.currWfmStatus = flowNodeList[0].currWfmStatus;
                            regRepairObj.activeTacheName = flowNodeList[0].activeTacheName;
                            regRepairObj.tacheId = flowNodeList[0].tacheId;
                            regRepairObj.tacheFlag = WFInterface.GetTacheFlag(flowNodeList, m_msworkflow.flowStatus);
                            regRepairObj.categoryCode1 = WFInterface.GetCategoryCodeString(flowNodeList);
                            regRepairObj.tacheType = WFInterface.GetTacheType(flowNodeList, m_msworkflow.flowStatus);
                        }

                    }

                }
            }

            return regRepairObj;
        }

        /// <summary>
        /// 获取状态名称
        /// </summary>
        /// <param name="type">状态编码</param>
        /// <returns></returns>
        private string GetStuesType(string type)
        {
            // Returns the name bas_a1_40 for a code in bas_a1_30. With several matches the last
            // one read wins, and with none it returns "". Returning inside the using block still
            // disposes the reader.
            string typeString = string.Empty;
            StringBuilder strSqlBuilder = new StringBuilder();
            strSqlBuilder.Append(" select bas_a1_40 from bas_a1");
            strSqlBuilder.Append(" where bas_a1_30 =").Append("'").Append(type).Append("'");

            using (IDataReader dr = DataAccessor.ExecuteReader(strSqlBuilder.ToString()))
            {
                while (dr.Read())
                {
                    typeString = dr["bas_a1_40"].ToString();
                }
                return typeString;
            }
        }
        /// <summary>
        /// 验证维修状态状态，验证结果：
        /// 可维修、维修完成确认通过、维修完成强制完成的不允许编辑和删除
        /// </summary>
        /// <param name="repairIds">维修单id 如:111,222,333</param>
        public string ValidateRepairStatus(string repairIds)
        {
            // repairIds goes unquoted into IN (...), so it must be a non-empty comma list such as
            // "111,222,333".
            string repairSQL = "SELECT ASM_B11_10 AS repairId,ASM_B11_100 AS repairCode,ASM_B11_150 as repairState  from ASM_B11  where ASM_B11_10 IN (" + repairIds + ")";
            //把维修单编号拼接成字符串，存储到这里
            StringBuilder strBudiler = new StringBuilder();
            string strResult = string.Empty;
            DataTable dtRepair = DataAccessor.ExecuteDataSet(repairSQL).Tables[0];
            if (dtRepair != null && dtRepair.Rows.Count > 0)
            {
                for (int i = 0; i < dtRepair.Rows.Count; i++)
                {
                    // States '089002', '089003' and '089004' are the ones the summary says block
                    // editing and deleting; each such form's code is appended as "【code】、".
                    if (dtRepair.Rows[i]["repairState"].ToString().Equals("089002") || dtRepair.Rows[i]["repairState"].ToString().Equals("089003") || dtRepair.Rows[i]["repairState"].ToString().Equals("089004"))
                    {
                        strBudiler.Append("【").Append(dtRepair.Rows[i]["repairCode"].ToString()).Append("】、");
                    }
                }
                //去掉最后一个分隔符“、”
                if (!string.IsNullOrEmpty(strBudiler.ToString()))
                {
                    // Cutting at the last '、' removes only the trailing separator: "【A】、【B】、"
                    // becomes "【A】、【B】". An empty result means none of the listed forms is
                    // blocked.
                    strResult = strBudiler.ToString().Substring(0, strBudiler.ToString().LastIndexOf('、'));
                }
            }
            return strResult;
        }
        /// <summary>
        /// 维修单确认状态
        /// </summary>
        /// <param name="dtRepair">维修单相关表数据集合</param>
        public MsResult ConfirmRepair(DataTable dtRepair)
        {
            MsResult result = new MsResult();
            List<string> sqlList = new List<string>();
            StringBuilder strSQL = new StringBuilder();
            // The session user is read before the try, so a missing session throws to the caller
            // rather than returning "-990".
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            try
            {
                // dtRepair needs the columns assetsId and repairIds, as returned by
                // GetRepairRegAstIdsRelationDt. A null or empty table writes nothing and returns
                // an MsResult whose resultNum and resultMsg were never set here.
                if (dtRepair != null && dtRepair.Rows.Count > 0)
                {
                    for (int i = 0; i < dtRepair.Rows.Count; i++)
                    {
                        // For each link row, the asset's status is parked under the same guard as
                        // a forced completion, with '001004' going into ASM_A1_120. The form is
                        // then set to '089004' with the current user as confirmer and a
                        // second-precision time. A form with several assets has its update queued
                        // once per asset.
                        strSQL.Append(" if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + dtRepair.Rows[i]["assetsId"].ToString() + "' and (asm_a1_130 is null or asm_a1_130=''))");
                        strSQL.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001004', ");
                        strSQL.Append(" ASM_A1_370='051001',ASM_A1_380='089004' WHERE ASM_A1_10 IN (" + dtRepair.Rows[i]["assetsId"].ToString() + ") ");
                        sqlList.Add(strSQL.ToString());
                        strSQL.Remove(0, strSQL.Length);

                        // The user id and the form id are appended without quotes, so both must be
                        // plain numbers.
                        strSQL.Append(" UPDATE ASM_B11 SET ASM_B11_150='089004',ASM_B11_270=" + loginUser.UserId + ",ASM_B11_320='" + DateLib.GetSysCurDateTime(FormatType.second) + "' WHERE ASM_B11_10=" + dtRepair.Rows[i]["repairIds"].ToString());
                        sqlList.Add(strSQL.ToString());
                        strSQL.Remove(0, strSQL.Length);
                    }

                    int k = DataAccessor.ExecuteNonQuery(sqlList);
                    if (k > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 根据维修Ids获取 维修datatable
        /// </summary>
        /// <param name="repairIds">维修ids</param>
        /// <returns></returns>
        public DataTable GetRepairRegAstIdsRelationDt(string repairIds)
        {
            // A null or empty id list returns null. Otherwise repairIds goes into IN (...) and the
            // link rows come back with the aliases assetsId, repairIds, beforRepDeptId and
            // beforRepUserId, which DeleteById and ConfirmRepair read by name.
            DataTable dtReturn = null;
            if (!string.IsNullOrEmpty(repairIds))
            {
                string sql = "SELECT ASM_R11_10 AS assetsId,ASM_R11_20 as repairIds,   ASM_R11_30 as beforRepDeptId,ASM_R11_40 as beforRepUserId   from ASM_R11  where ASM_R11_20 IN (" + repairIds + ")";
                dtReturn = DataAccessor.ExecuteDataSet(sql).Tables[0];
            }
            return dtReturn;
        }

        #region IRepair 成员


        public MsResult SaveHeavyRepairInfo(MsHeavyRepair msHeavyRepair)
        {
            // Same dispatch as SaveRepairRegInfo, keyed on heavyRecId. Empty inserts through
            // saveNewHeavyRepairInfo, anything else updates through updateHeavyRepairInfo, and a
            // null DTO returns "-999".
            MsResult result = new MsResult();

            if (null == msHeavyRepair)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            if (string.IsNullOrEmpty(msHeavyRepair.heavyRecId))//_recordId为空，添加
            {
                result = saveNewHeavyRepairInfo(msHeavyRepair);
            }
            else//保存
            {
                result = updateHeavyRepairInfo(msHeavyRepair);
            }

            return result;
        }

        private MsResult saveNewHeavyRepairInfo(MsHeavyRepair msHeavyRepair)
        {
            // Inserts a heavy-repair form, one ASM_R19 link per asset and the asset status updates
            // in one batch. It mirrors saveRepairRegInfo with ASM_B19 columns, code rule "052017"
            // and form type "041014". The session must hold "LogUserInfo".
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string strSysCurTime = DateLib.GetSysCurDateTime(FormatType.minute);//获取服务器当前时间
            MsResult result = new MsResult();
            try
            {
                List<string> strSqlList = new List<string>();
                StringBuilder strSQL = new StringBuilder();
                int iMaxId = 0;
                // System-field fragments for ASM_B19: [0] joins the column list and [1] the VALUES
                // list, so the two must correspond.
                string[] strArrySysFieldSQL = SessionExt.GetSysFieldSQL("ASM_B19");

                CommonCodeInterface comnCodeInterface = new CommonCodeInterface();
                ////生成编码
                string strCode = string.Empty;
                XElement CodeElement = comnCodeInterface.CreateCode("052017");
                strCode = comnCodeInterface.ParseCode(CodeElement);

                AssetBLL assetBLL = new AssetBLL();
                // string150 is replaced by the current account date and saved in ASM_B19_150.
                msHeavyRepair.string150 = assetBLL.GetCurrentAccountDate();
                // Positional column list: ASM_B19_110 gets '-1' as the workflow id, ASM_B19_120
                // the generated code, ASM_B19_130 the state, 260/270 the modifier and time, and
                // 220/280 the confirmer and time. 28 values precede the system fields.
                strSQL.Append("INSERT INTO ASM_B19 (ASM_B19_10,ASM_B19_20,ASM_B19_30,ASM_B19_40,ASM_B19_50,");
                strSQL.Append("ASM_B19_60,ASM_B19_70,ASM_B19_80,ASM_B19_90,ASM_B19_100,ASM_B19_110,ASM_B19_120,");
                strSQL.Append("ASM_B19_130,ASM_B19_220,ASM_B19_280,ASM_B19_260,ASM_B19_270,");
                strSQL.Append(" ASM_B19_140,ASM_B19_150,ASM_B19_160,ASM_B19_170,ASM_B19_180,ASM_B19_190,");
                strSQL.Append("ASM_B19_200,ASM_B19_210,ASM_B19_230,ASM_B19_240,ASM_B19_250,");
                //系统字段
                strSQL.Append(strArrySysFieldSQL[0]).Append(" )");
                strSQL.Append(" VALUES (  ");

                // GetMaxId runs before any write; the id keys every ASM_R19 link and is returned
                // on success.
                iMaxId = DataUtils.GetMaxId("ASM_B19", "ASM_B19_10");
                strSQL.Append("'").Append(iMaxId.ToString()).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.heavyUserId).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.heavyDt.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.heavyEndDt.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.heavyDesc.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.heavyContent.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.companyName.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.heavyCharge.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.heavyMemo.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.heavyDeptId.Replace("'", "''")).Append("',");
                strSQL.Append("'-1',");
                strSQL.Append("'").Append(strCode.Replace("'", "''")).Append("',");
                // Three separate ifs on isCheck. "0" writes state '112001' and "1" writes
                // '112003', both with the modifier pair set and the confirmer pair NULL. "2"
                // writes '112004' with the confirmer pair set. Any other value leaves five values
                // missing, so the INSERT fails and "-990" is returned.
                if (msHeavyRepair.isCheck.Equals("0"))
                {
                    strSQL.Append("'").Append("112001").Append("',");//operateType:"112001" 大修确认
                    strSQL.Append("null,");
                    strSQL.Append("null,");
                    strSQL.Append("'").Append(loginUser.UserId).Append("',");//操作人
                    strSQL.Append("'").Append(strSysCurTime).Append("',");//操作时间
                }
                if (msHeavyRepair.isCheck.Equals("1"))
                {
                    strSQL.Append("'").Append("112003").Append("',");//operateType:"112003" 登记确认
                    strSQL.Append("null,");
                    strSQL.Append("null,");
                    strSQL.Append("'").Append(loginUser.UserId).Append("',");//操作人
                    strSQL.Append("'").Append(strSysCurTime).Append("',");//操作时间
                }

                if (msHeavyRepair.isCheck.Equals("2"))
                {
                    strSQL.Append("'").Append("112004").Append("',");//operateType:"112004" 强制完成
                    strSQL.Append("'").Append(loginUser.UserId).Append("',");//操作人
                    strSQL.Append("'").Append(strSysCurTime).Append("',");//操作时间
                    strSQL.Append("null,");
                    strSQL.Append("null,");

                }


                strSQL.Append("'").Append(msHeavyRepair.string140.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.string150.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.string160.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.string170.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.int180.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.int190.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.int200.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.int210.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.category230.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.category240.Replace("'", "''")).Append("',");
                strSQL.Append("'").Append(msHeavyRepair.changeParts.Replace("'", "''")).Append("',");
                //系统字段
                strSQL.Append(strArrySysFieldSQL[1]).Append(")");
                strSqlList.Add(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);


                MsHeavyRel msHeavyrel = msHeavyRepair.heavyRel;
                // A missing heavyRel yields "" and one empty element after Split, so the link loop
                // still runs once.
                string assetIds = msHeavyrel == null ? "" : msHeavyrel.assetIds;
                string strDeptId = String.Empty;
                string strUserId = string.Empty;
                string heavyRelString = string.Empty;
                DataSet ds = assetBLL.GetAssetDeptUserById(assetIds);//根据资产Id获取资产的部门和领用人
                string[] assetIdArray = assetIds.Split(new char[] { ',' });
                int assetCount = assetIdArray.Length;
                for (int i = 0; i < assetCount; i++)
                {
                    heavyRelString = assetIdArray[i];
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // Each asset's pre-repair department and user go into ASM_R19_30/40,
                        // looked up in the single query above.
                        DataRow[] rows = ds.Tables[0].Select(" ASM_A1_10=" + assetIdArray[i]);
                        if (rows.Length > 0)
                        {
                            strDeptId = rows[0]["ASM_A1_100"].ToString();
                            strUserId = rows[0]["ASM_A1_110"].ToString();
                        }
                    }
                    strSQL.Append("INSERT INTO ASM_R19 (ASM_R19_10,ASM_R19_20,ASM_R19_30,ASM_R19_40) VALUES (");
                    strSQL.Append("'").Append(heavyRelString).Append("',");
                    strSQL.Append("'").Append(iMaxId.ToString()).Append("',");
                    strSQL.Append("'").Append(strDeptId).Append("',");
                    strSQL.Append("'").Append(strUserId).Append("')");

                    strSqlList.Add(strSQL.ToString());
                    strSQL.Remove(0, strSQL.ToString().Length);
                }

                WorkFlowInterface WFInterface = new WorkFlowInterface();
                string FromTypeId = "041014";
                string WorkFlowType = WFInterface.WorkFlowTypeValue(FromTypeId).pstring;

                // Under type "2" assets get ASM_A1_370='051001' and ASM_A1_380='112003'. Otherwise
                // "0" writes '112001', "2" parks each asset's status and puts '001012' into
                // ASM_A1_120 (the repair path uses '001004'), and "1" leaves the assets alone.
                if (WorkFlowType.Equals("2"))
                {
                    string strSQLAsset021 = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='112003' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    strSqlList.Add(strSQLAsset021);
                }
                else
                {
                    if (msHeavyRepair.isCheck.Equals("0"))
                    {
                        string strSQLAsset021 = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='112001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                        strSqlList.Add(strSQLAsset021);

                    }
                    if (msHeavyRepair.isCheck.Equals("2"))
                    {
                        string[] strId = assetIds.Split(new char[] { ',' });
                        for (int i = 0; i < strId.Length; i++)
                        {
                            string strSQLAsset05 = " if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + strId[i] + "' and (asm_a1_130 is null or asm_a1_130='')) UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001012',ASM_A1_370='051001',ASM_A1_380='112004' WHERE ASM_A1_10=" + strId[i];
                            strSqlList.Add(strSQLAsset05);
                        }

                    }

                }

                // Success returns the new id; unlike the repair save, the generated code is not
                // returned.
                int k = DataAccessor.ExecuteNonQuery(strSqlList);
                if (k > 0)
                {
                    result.resultNum = iMaxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }



                msHeavyrel = null;
                strSQL = null;
                strSqlList = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        private MsResult updateHeavyRepairInfo(MsHeavyRepair msHeavyRepair)
        {
            // Rewrites a heavy-repair form and its assets' status in one batch. The workflow type
            // for "041014" is read first because it overrides isCheck in both the form step and
            // the asset step.
            MsResult result = new MsResult();
            try
            {
                List<string> strSqlList = new List<string>();
                StringBuilder strSQL = new StringBuilder();
                LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                string strSysCurTime = DateLib.GetSysCurDateTime(FormatType.minute);//获取服务器当前时间
                WorkFlowInterface WFInterface = new WorkFlowInterface();
                string FromTypeId = "041014";

                string WorkFlowType = WFInterface.WorkFlowTypeValue(FromTypeId).pstring;
                string strHeavyRepairId = msHeavyRepair.heavyRecId;
                // Only user, dates, description, content, company, charge, memo, department,
                // ASM_B19_140, 170 and 250 are rewritten. Columns 150, 160, 180 to 210 and 230/240
                // keep their stored values.
                strSQL.Append("update ASM_B19 set ");
                strSQL.Append("ASM_B19_20='" + msHeavyRepair.heavyUserId + "',");
                strSQL.Append("ASM_B19_30='" + msHeavyRepair.heavyDt.Replace("'", "''") + "',");
                strSQL.Append("ASM_B19_40='" + msHeavyRepair.heavyEndDt.Replace("'", "''") + "',");
                strSQL.Append("ASM_B19_50='" + msHeavyRepair.heavyDesc.Replace("'", "''") + "',");
                strSQL.Append("ASM_B19_60='" + msHeavyRepair.heavyContent.Replace("'", "''") + "',");
                strSQL.Append("ASM_B19_70='" + msHeavyRepair.companyName.Replace("'", "''") + "',");
                strSQL.Append("ASM_B19_80='" + msHeavyRepair.heavyCharge.Replace("'", "''") + "',");
                strSQL.Append("ASM_B19_90='" + msHeavyRepair.heavyMemo.Replace("'", "''") + "',");
                strSQL.Append("ASM_B19_100='" + msHeavyRepair.heavyDeptId + "',");
                strSQL.Append("ASM_B19_140='" + msHeavyRepair.string140.Replace("'", "''") + "',");
                strSQL.Append("ASM_B19_170='" + msHeavyRepair.string170.Replace("'", "''") + "',");
                strSQL.Append("ASM_B19_250='" + msHeavyRepair.changeParts.Replace("'", "''") + "',");

                // Under type "2" the state is always '112003' with a modifier stamp. Otherwise "0"
                // gives '112001' with a modifier stamp and "2" gives '112004' with a confirmer
                // stamp. Any other isCheck appends nothing, leaving the trailing comma after
                // ASM_B19_250 for the next step.
                if (WorkFlowType.Equals("2"))
                {
                    strSQL.Append("ASM_B19_260='" + loginUser.UserId + "',");
                    strSQL.Append("ASM_B19_270='" + strSysCurTime + "',");
                    strSQL.Append("ASM_B19_130='112003' ");

                }
                else
                {
                    if (msHeavyRepair.isCheck.Equals("0"))
                    {
                        strSQL.Append("ASM_B19_260='" + loginUser.UserId + "',");
                        strSQL.Append("ASM_B19_270='" + strSysCurTime + "',");
                        strSQL.Append("ASM_B19_130='112001' ");
                    }

                    else if (msHeavyRepair.isCheck.Equals("2"))
                    {
                        strSQL.Append("ASM_B19_130='112004',ASM_B19_220='" + loginUser.UserId + "',ASM_B19_280='" + strSysCurTime + "' ");

                    }
                }
                // Drops that trailing comma when no state branch ran, so "…ASM_B19_250='x',"
                // becomes "…ASM_B19_250='x'" before the WHERE. The branches end with a space, so
                // their text is left alone.
                if (strSQL[strSQL.Length - 1] == ',') strSQL.Remove(strSQL.Length - 1, 1);
                // heavyRecId is appended without quotes, so it must be a plain number.
                strSQL.Append(" where ASM_B19_10=" + msHeavyRepair.heavyRecId);
                strSqlList.Add(strSQL.ToString());
                strSQL.Clear();



                // Asset ids come from the existing ASM_R19 links as a comma list; unlike
                // GetRepairAssetsID, a form with no links gives "" rather than "0".
                string strAssetIdStr = GetHeavyRepairAssetsID(msHeavyRepair.heavyRecId);
                // The asset update mirrors the state branch above. Type "2" writes '112003';
                // otherwise "0" writes '112001' and "2" parks each asset's status with '001012'.
                // Other isCheck values leave the assets unchanged.
                if (WorkFlowType.Equals("2"))
                {

                    strSQL.Append(" UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='112003' where ASM_A1_10 IN (" + strAssetIdStr + ")");
                    strSqlList.Add(strSQL.ToString());
                    strSQL.Clear();
                }
                else
                {
                    if (msHeavyRepair.isCheck.Equals("0"))
                    {

                        strSQL.Append(" UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='112001' where ASM_A1_10 IN (" + strAssetIdStr + ")");
                        strSqlList.Add(strSQL.ToString());
                        strSQL.Clear();
                    }
                    else if (msHeavyRepair.isCheck.Equals("2"))
                    {

                        string[] strId = strAssetIdStr.Split(new char[] { ',' });
                        for (int i = 0; i < strId.Length; i++)
                        {
                            strSQL.Append(" if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + strId[i] + "' and (asm_a1_130 is null or asm_a1_130=''))");
                            strSQL.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001012',ASM_A1_370='051001',ASM_A1_380='112004'  where ASM_A1_10=" + strId[i]);
                            strSqlList.Add(strSQL.ToString());
                            strSQL.Clear();
                        }

                    }
                }



                int k = DataAccessor.ExecuteNonQuery(strSqlList);
                strSQL.Clear();
                if (k > 0)
                {
                    result.resultNum = strHeavyRepairId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }

                strSQL = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        public List<MsHeavyRepair> GetHeavyRepairInfoList(MsQuery msQuery)
        {
            SysCommonInterface sysCommonInterf = new SysCommonInterface();
            SysRightInterface sysRightInterface = new SysRightInterface();
            List<MsHeavyRepair> heavyRepairInfoList = new List<MsHeavyRepair>();
            string whereClause = " 1=1 ";
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                // Heavy-repair placeholders: $$heavyUserId$$ becomes ASM_B19_20, $$scrapDeptIds$$
                // becomes ASM_B19_100 and $$scrapDt$$ becomes ASM_B19_30. The rest of the text is
                // appended verbatim after " AND ".
                queryText = queryText.Replace("$$heavyUserId$$", "ASM_B19_20");
                queryText = queryText.Replace("$$scrapDeptIds$$", "ASM_B19_100");
                queryText = queryText.Replace("$$scrapDt$$", "ASM_B19_30");
                whereClause += " AND " + queryText;////查询条件语句
            }

            // msQuery must not be null here, and the session must hold "LogUserInfo"; the menu
            // data right is fetched for the non-workflow branch.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            //获取菜单数据权限
            string sysMenuDataRight = sysRightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1");//"1" 查询权限


            WorkFlowInterface WFInterface = new WorkFlowInterface();
            string FromTypeId = "041014";
            List<MsWorkFlow> l_msworkflow = new List<MsWorkFlow>();

            string WorkFlowType = WFInterface.WorkFlowTypeValue(FromTypeId).pstring;

            StringBuilder strSqlBuilder = new StringBuilder();
            // The INNER JOIN to ASM_R19 keeps only forms with links, and DISTINCT folds the
            // per-asset repeats. Alias MD resolves ASM_B19_220 and is named confirmPerson, while
            // CR resolves ASM_B19_260 and is named modifyPerson. The reader uses these aliases,
            // not the table letters.
            strSqlBuilder.Append(" SELECT distinct ASM_B19.*,BAS_A1_40 AS heavyRepairState,U.SYS_A1_40 AS jingbanPerson,  ");
            strSqlBuilder.Append(" D.SYS_A2_20 AS jingbanDept,MD.SYS_A1_40 AS confirmPerson,CR.SYS_A1_40 AS modifyPerson ");
            strSqlBuilder.Append(" FROM ASM_B19 ");
            strSqlBuilder.Append(" INNER JOIN ASM_R19 ON ASM_B19_10 = ASM_R19_20 ");
            strSqlBuilder.Append(" LEFT JOIN ASM_A1 ON ASM_A1_10 = ASM_R19_10 ");

            strSqlBuilder.Append(" LEFT JOIN BAS_A1 ON BAS_A1_30=ASM_B19_130 ");
            strSqlBuilder.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_B19_20 ");
            strSqlBuilder.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ASM_B19_100 ");
            strSqlBuilder.Append(" LEFT JOIN SYS_A1 MD ON MD.SYS_A1_10=ASM_B19_220 ");
            strSqlBuilder.Append(" LEFT JOIN SYS_A1 CR ON CR.SYS_A1_10=ASM_B19_260 ");
            strSqlBuilder.Append(" WHERE ");
            // Workflow type "2" limits rows to forms whose ASM_B19_110 is among the user's
            // auditable flows for msQuery.checkState; otherwise the menu data-right fragment is
            // ANDed instead.
            if (WorkFlowType.Equals("2"))
            {
                string strAuditPrv = string.Empty;
                l_msworkflow = WFInterface.GetAuditPrv(loginUser, FromTypeId, msQuery.checkState);

                strAuditPrv = WFInterface.GetAuditFlowId(l_msworkflow).pstring;
                whereClause = whereClause + " AND ASM_B19_110 in (" + strAuditPrv + ") ";

                strSqlBuilder.Append(whereClause);
            }
            else {
                strSqlBuilder.Append(whereClause).Append(" AND ").Append(sysMenuDataRight);
            }
            
            // Rows are sorted newest id first, unlike the repair list, which sorts by form code.
            strSqlBuilder.Append(" order by ASM_B19_10 desc");

            MsHeavyRepair msHeavyRepair;
            IDataReader dr = DataAccessor.ExecuteReader(strSqlBuilder.ToString());
            try
            {
                while (dr.Read())
                {
                    msHeavyRepair = new MsHeavyRepair();
                    msHeavyRepair.heavyRecId = dr["ASM_B19_10"].ToString();
                    msHeavyRepair.heavyUserId = dr["ASM_B19_20"].ToString();
                    msHeavyRepair.heavyUserName = dr["jingbanPerson"].ToString();
                    msHeavyRepair.heavyDt = dr["ASM_B19_30"].ToString();
                    msHeavyRepair.heavyEndDt = dr["ASM_B19_40"].ToString();
                    msHeavyRepair.heavyDesc = dr["ASM_B19_50"].ToString();
                    msHeavyRepair.heavyContent = dr["ASM_B19_60"].ToString();
                    msHeavyRepair.companyName = dr["ASM_B19_70"].ToString();
                    msHeavyRepair.heavyCharge = dr["ASM_B19_80"].ToString();
                    msHeavyRepair.heavyMemo = dr["ASM_B19_90"].ToString();
                    msHeavyRepair.heavyDeptId = dr["ASM_B19_100"].ToString();
                    msHeavyRepair.heavyDeptName = dr["jingbanDept"].ToString();

                    msHeavyRepair.currWfmId = dr["ASM_B19_110"].ToString();
                    msHeavyRepair.heavyCord = dr["ASM_B19_120"].ToString();

                    // string130 carries the state code, and heavyRepairStateName carries its
                    // display name from BAS_A1.
                    msHeavyRepair.string130 = dr["ASM_B19_130"].ToString();
                    msHeavyRepair.string140 = dr["ASM_B19_140"].ToString();
                    msHeavyRepair.heavyRepairStateName = dr["heavyRepairState"].ToString();
                    msHeavyRepair.string150 = dr["ASM_B19_150"].ToString();
                    msHeavyRepair.string160 = dr["ASM_B19_160"].ToString();
                    msHeavyRepair.string170 = dr["ASM_B19_170"].ToString();
                    msHeavyRepair.int180 = dr["ASM_B19_180"].ToString();
                    msHeavyRepair.int190 = dr["ASM_B19_190"].ToString();
                    msHeavyRepair.int200 = dr["ASM_B19_200"].ToString();
                    msHeavyRepair.int210 = dr["ASM_B19_210"].ToString();
                    msHeavyRepair.int220 = dr["ASM_B19_220"].ToString();

                    msHeavyRepair.int220Name = dr["confirmPerson"].ToString();
                    msHeavyRepair.category230 = dr["ASM_B19_230"].ToString();
                    msHeavyRepair.category240 = dr["ASM_B19_240"].ToString();
                    msHeavyRepair.changeParts = dr["ASM_B19_250"].ToString();


                    msHeavyRepair.modifyUserId = dr["ASM_B19_260"].ToString();
                    msHeavyRepair.modifyUserName = dr["modifyPerson"].ToString();
                    msHeavyRepair.modifyDate = dr["ASM_B19_270"].ToString();
                    msHeavyRepair.str280 = dr["ASM_B19_280"].ToString();
                    msHeavyRepair.str290 = dr["ASM_B19_290"].ToString();
                    msHeavyRepair.str300 = dr["ASM_B19_300"].ToString();
                    msHeavyRepair.str310 = dr["ASM_B19_310"].ToString();
                    msHeavyRepair.str320 = dr["ASM_B19_320"].ToString();
                    msHeavyRepair.str330 = dr["ASM_B19_330"].ToString();
                    msHeavyRepair.str340 = dr["ASM_B19_340"].ToString();
                    msHeavyRepair.str350 = dr["ASM_B19_350"].ToString();
                    msHeavyRepair.str360 = dr["ASM_B19_360"].ToString();
                    msHeavyRepair.str370 = dr["ASM_B19_370"].ToString();

                    // Same workflow enrichment as the repair list. Ids "" and "0" skip it, and an
                    // empty node list leaves the fields unset. Otherwise node 0 and the
                    // WFInterface helpers fill the status, step and flag fields.
                    if (WorkFlowType.Equals("2"))
                    {
                        MsWorkFlow m_msworkflow = new MsWorkFlow();
                        string strTemp = dr["ASM_B19_110"].ToString();
                        if (!string.IsNullOrEmpty(strTemp) && strTemp != "0")
                        {
                            m_msworkflow = WFInterface.ShowMsWorkFlowById(l_msworkflow, strTemp);
                            List<MsFlowNode> flowNodeList = m_msworkflow.msFlowNodeList;
                            if (flowNodeList != null && flowNodeList.Count > 0)
                            {


                                msHeavyRepair.currWfmStatus = flowNodeList[0].currWfmStatus;
                                msHeavyRepair.activeTacheName = flowNodeList[0].activeTacheName;
                                msHeavyRepair.tacheId = flowNodeList[0].tacheId;
                                msHeavyRepair.tacheFlag = WFInterface.GetTacheFlag(flowNodeList, m_msworkflow.flowStatus);
                                msHeavyRepair.categoryCode1 = WFInterface.GetCategoryCodeString(flowNodeList);
                                msHeavyRepair.tacheType = WFInterface.GetTacheType(flowNodeList, m_msworkflow.flowStatus);
                            }
                        }

                    }

                    heavyRepairInfoList.Add(msHeavyRepair);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            return heavyRepairInfoList;
        }

        public MsResult SetHeavyComplete(string regRecId)
        {
            // Completes a heavy-repair form: it gets an end time plus state '112002', the assets
            // get their parked status back, and a non-empty charge is added to each linked asset's
            // ASM_A1_270. Everything runs in one batch, returning "1" on success.
            MsResult result = new MsResult();
            if (string.IsNullOrEmpty(regRecId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            try
            {
                List<string> ListStr = new List<string>();
                string sql = "";


                string cDateTime = DateLib.GetSysCurDateTime(FormatType.minute);
                sql = "UPDATE ASM_B19 SET ASM_B19_40='" + cDateTime + "',ASM_B19_130='112002' WHERE ASM_B19_10='" + regRecId + "'";
                ListStr.Add(sql);

                // Linked asset ids, with "0" substituted when there are none, so each IN (...)
                // below stays well formed.
                string strAssetIds = GetHeavyIds(regRecId);
                if (string.IsNullOrEmpty(strAssetIds))
                {
                    strAssetIds = "0";
                }

                // Restores parked statuses exactly as SetRepairComplete does, skipping assets
                // whose ASM_A1_130 is empty or NULL.
                sql = "UPDATE ASM_A1 SET ASM_A1_120=ASM_A1_130,ASM_A1_130='',ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (" + strAssetIds + ") and ASM_A1_130<>'' AND ASM_A1_130 IS NOT NULL";
                ListStr.Add(sql);

                // Reads the form's charge ASM_B19_80. A NULL value arrives as DBNull, whose text
                // is empty, so no charge statement is queued in that case.
                var value = "select asm_b19_80 from asm_b19 where asm_b19_10='" + regRecId + "'";
                object filedvalue = DataAccessor.ExecuteScalar(value);
                if (!string.IsNullOrEmpty(filedvalue.ToString()))
                {
                    decimal dtempchage = 0;
                    try
                    {
                        // Text that cannot be converted to decimal is swallowed and leaves 0, so
                        // the statement below then adds 0.
                        dtempchage = Convert.ToDecimal(filedvalue);
                    }
                    catch { }
                    // The charge is embedded as a quoted literal after "ASM_A1_270+", and the same
                    // amount is applied to every linked asset. With "0" as the id list the
                    // statement matches nothing.
                    string sqlupcharge = "UPDATE ASM_A1 SET ASM_A1_270=ASM_A1_270+'" + dtempchage + "' WHERE ASM_A1_10 IN (" + strAssetIds + ")";
                    ListStr.Add(sqlupcharge);
                }

                int k = DataAccessor.ExecuteNonQuery(ListStr);
                if (k > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "设置成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "设置失败！";
                }

                ListStr = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 根据登记Id串获取资产Id串
        /// </summary>
        /// <param name="regRecId">登记Id串</param>
        /// <returns>资产Id串</returns>
        public string GetHeavyIds(string regRecId)
        {
            string strReturn = "";

            //条件判断
            if (string.IsNullOrEmpty(regRecId))
                return strReturn;

            //查询语句
            string strSQL = "SELECT ASM_R19_10 AS ASTID FROM ASM_R19 WHERE ASM_R19_20='" + regRecId + "'";
            string strAssetId = "";

            // Heavy-repair counterpart of GetRepairRegAstIds: the ASM_R19 links for one quoted
            // form id, joined with commas, e.g. "4,11". It returns "" for no links or an empty id,
            // and SetHeavyComplete then replaces "" with "0".
            IDataReader dr = DataAccessor.ExecuteReader(strSQL);
            try
            {
                while (dr.Read())
                {
                    strAssetId = dr["ASTID"].ToString();
                    strReturn += string.IsNullOrEmpty(strReturn) ? strAssetId : ("," + strAssetId);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }

            return strReturn;
        }

        public MsResult DeleteHeavyRepair(string heavyRecId)
        {
            MsResult result = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                // Link rows come from GetHeavyRepairIdAndAssetsId, which takes exactly one form
                // id. Each row queues an asset reset, a link delete and a form delete. Only
                // ASM_A1_370 and ASM_A1_380 are reset; ASM_A1_130 and ASM_A1_120 stay as they are.
                // A form without links queues nothing and is not deleted.
                DataTable dtAssetsIdAndRepairId = GetHeavyRepairIdAndAssetsId(heavyRecId);
                if (null != dtAssetsIdAndRepairId && dtAssetsIdAndRepairId.Rows.Count > 0)
                {
                    for (int i = 0; i < dtAssetsIdAndRepairId.Rows.Count; i++)
                    {
                        sqlList.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL where ASM_A1_10=" + dtAssetsIdAndRepairId.Rows[i]["assetsId"].ToString());
                        sqlList.Add(" DELETE ASM_R19  WHERE ASM_R19_20='" + dtAssetsIdAndRepairId.Rows[i]["heavyRepId"].ToString() + "' and ASM_R19_10='" + dtAssetsIdAndRepairId.Rows[i]["assetsId"].ToString() + "'");
                        sqlList.Add(" DELETE ASM_B19  WHERE ASM_B19_10='" + dtAssetsIdAndRepairId.Rows[i]["heavyRepId"].ToString() + "'");

                    }
                }

                int k = DataAccessor.ExecuteNonQuery(sqlList);
                if (k > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }
                sqlList = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        public MsResult DeleteHeavyRepairByFlowId(string workFlowId)
        {
            MsResult result = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                // Same order as DeleteRepairByFlowId: the assets are reset while the ASM_R19 links
                // still exist, then the links are deleted, then the form. The '=' against the form
                // subquery expects at most one heavy-repair form per workflow id.
                sqlList.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_130='',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R19_10 FROM ASM_R19 WHERE ASM_R19_20=(SELECT ASM_B19_10 FROM ASM_B19 WHERE ASM_B19_110='" + workFlowId + "'))");
                sqlList.Add(" DELETE ASM_R19 WHERE ASM_R19_20 IN (SELECT ASM_B19_10 FROM ASM_B19 WHERE ASM_B19_110 = '" + workFlowId + "')");
                sqlList.Add(" DELETE ASM_B19 WHERE ASM_B19_110 = '" + workFlowId + "'");


                int k = DataAccessor.ExecuteNonQuery(sqlList);
                if (k > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        public MsHeavyRepair GetHeavyRepairObject(string heavyRecId)
        {
            MsHeavyRepair heavyRepairObj = null;

            // A null or empty id returns null without querying.
            if (string.IsNullOrEmpty(heavyRecId))
            {
                return heavyRepairObj;
            }
            heavyRepairObj = getHeavyRepairObject(heavyRecId);

            return heavyRepairObj;


        }
        /// <summary>
        /// 获取大修单记录对象
        /// </summary>
        /// <param name="heavyRecId">大修单Id</param>
        /// <returns>大修单对象</returns>
        private MsHeavyRepair getHeavyRepairObject(string heavyRecId)
        {
            StringBuilder strSqlBuilder = new StringBuilder();

            // The joins resolve registrant and department through V_USER/V_DEPT, the modifier
            // (ASM_B19_260) as updateUser, the confirmer (ASM_B19_220) as confirmUser and the
            // state name as orderState. The id is quoted in the WHERE.
            strSqlBuilder.Append("  SELECT *,B.USERNAME as userName,C.DEPTNAME as deptName, ");
            strSqlBuilder.Append(" E.SYS_A1_40 AS updateUser,F.SYS_A1_40 AS confirmUser,S.BAS_A1_40 AS orderState FROM ASM_B19 A");
            strSqlBuilder.Append("  LEFT JOIN V_USER B ON A.ASM_B19_20=B.USERID ");
            strSqlBuilder.Append("  LEFT JOIN V_DEPT C ON A.ASM_B19_100=C.DEPTID ");
            strSqlBuilder.Append("  LEFT JOIN SYS_A1 E ON A.ASM_B19_260=E.SYS_A1_10");
            strSqlBuilder.Append("  LEFT JOIN SYS_A1 F ON A.ASM_B19_220=F.SYS_A1_10");
            strSqlBuilder.Append("  LEFT JOIN BAS_A1 S ON A.ASM_B19_130=S.BAS_A1_30 ");
            strSqlBuilder.Append("  WHERE ASM_B19_10='").Append(heavyRecId).Append("'");

            MsHeavyRepair heavyRepairObj = null; //返回大修单记录

            using (IDataReader dr = DataAccessor.ExecuteReader(strSqlBuilder.ToString()))
            {
                // When more than one row comes back, the last one read is returned; no row returns
                // null.
                while (dr.Read())
                {
                    heavyRepairObj = new MsHeavyRepair();
                    heavyRepairObj.heavyRecId = dr["ASM_B19_10"].ToString();
                    heavyRepairObj.heavyUserId = dr["ASM_B19_20"].ToString();
                    heavyRepairObj.heavyUserName = dr["userName"].ToString();
                    heavyRepairObj.heavyDt = dr["ASM_B19_30"].ToString();
                    heavyRepairObj.heavyEndDt = dr["ASM_B19_40"].ToString();
                    heavyRepairObj.heavyDesc = dr["ASM_B19_50"].ToString();
                    heavyRepairObj.heavyContent = dr["ASM_B19_60"].ToString();
                    heavyRepairObj.companyName = dr["ASM_B19_70"].ToString();
                    heavyRepairObj.heavyCharge = dr["ASM_B19_80"].ToString();
                    heavyRepairObj.heavyMemo = dr["ASM_B19_90"].ToString();
                    heavyRepairObj.heavyDeptId = dr["ASM_B19_100"].ToString();
                    heavyRepairObj.heavyDeptName = dr["deptName"].ToString();
                    heavyRepairObj.currWfmId = dr["ASM_B19_110"].ToString();
                    heavyRepairObj.heavyCord = dr["ASM_B19_120"].ToString();
                    heavyRepairObj.string130 = dr["ASM_B19_130"].ToString();
                    heavyRepairObj.heavyRepairStateName = dr["orderState"].ToString();
                    heavyRepairObj.string140 = dr["ASM_B19_140"].ToString();
                    heavyRepairObj.string150 = dr["ASM_B19_150"].ToString();
                    heavyRepairObj.string160 = dr["ASM_B19_160"].ToString();
                    heavyRepairObj.string170 = dr["ASM_B19_170"].ToString();
                    heavyRepairObj.int180 = dr["ASM_B19_180"].ToString();
                    heavyRepairObj.int190 = dr["ASM_B19_190"].ToString();
                    heavyRepairObj.int200 = dr["ASM_B19_200"].ToString();
                    heavyRepairObj.int210 = dr["ASM_B19_210"].ToString();
                    heavyRepairObj.int220 = dr["ASM_B19_220"].ToString();
                    heavyRepairObj.category230 = dr["ASM_B19_230"].ToString();
                    heavyRepairObj.category240 = dr["ASM_B19_240"].ToString();
                    heavyRepairObj.changeParts = dr["ASM_B19_250"].ToString();
                    heavyRepairObj.modifyDate = dr["ASM_B19_270"].ToString();

                    heavyRepairObj.str280 = dr["ASM_B19_280"].ToString();
                    heavyRepairObj.modifyUserName = dr["updateUser"].ToString();

                    heavyRepairObj.int220Name = dr["confirmUser"].ToString();



                    // Workflow data is fetched again for every row, for form type "041014". Ids
                    // "", "0" and "-1" skip the lookup; any other id reads node 0 directly, so the
                    // flow found must have at least one node.
                    LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                    string FromTypeId = "041014";
                    WorkFlowInterface WFInterface = new WorkFlowInterface();
                    List<MsWorkFlow> l_msworkflow = WFInterface.GetAuditPrv(loginUser, FromTypeId, "");
                    string WorkFlowType = WFInterface.WorkFlowTypeValue(FromTypeId).pstring;
                    if (WorkFlowType.Equals("2"))
                    {
                        MsWorkFlow m_msworkflow = new MsWorkFlow();
                        string strTemp = dr["ASM_B19_110"].ToString();
                        if (!string.IsNullOrEmpty(strTemp) && strTemp != "0" && strTemp != "-1")
                        {
                            m_msworkflow = WFInterface.ShowMsWorkFlowById(l_msworkflow, strTemp);
                            List<MsFlowNode> flowNodeList = m_msworkflow.msFlowNodeList;

                            heavyRepairObj.currWfmStatus = flowNodeList[0].currWfmStatus;
                            heavyRepairObj.activeTacheName = flowNodeList[0].activeTacheName;
                            heavyRepairObj.tacheId = flowNodeList[0].tacheId;
                            heavyRepairObj.tacheFlag = WFInterface.GetTacheFlag(flowNodeList, m_msworkflow.flowStatus);
                            heavyRepairObj.categoryCode1 = WFInterface.GetCategoryCodeString(flowNodeList);
                            heavyRepairObj.tacheType = WFInterface.GetTacheType(flowNodeList, m_msworkflow.flowStatus);
                        }

                    }

                }
            }
            return heavyRepairObj;
        }

        public string GetHeavyRepairAssetsID(string heavyRecId)
        {
            string strReturn = "";

            //条件判断
            if (string.IsNullOrEmpty(heavyRecId))
                return strReturn;

            //查询语句
            StringBuilder strSqlBuilder = new StringBuilder();
            strSqlBuilder.Append("  SELECT ASM_R19_10 as ASTIDS FROM ASM_R19 A ");
            strSqlBuilder.Append("  LEFT JOIN ASM_B19 B ON A.ASM_R19_20=B.ASM_B19_10 ");
            strSqlBuilder.Append("  WHERE B.ASM_B19_10='").Append(heavyRecId).Append("'");

            IDataReader dr = DataAccessor.ExecuteReader(strSqlBuilder.ToString());
            try
            {
                while (dr.Read())
                {
                    // Each id is followed by a comma and the trailing one is trimmed: rows 4 and
                    // 11 give "4,11," and then "4,11". No rows give "", not "0". The join to
                    // ASM_B19 drops links whose form row is gone.
                    strReturn += dr["ASTIDS"].ToString() + ",";
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            return strReturn.TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// 根据资产Id获取大修登记列表
        /// </summary>
        /// <param name="sAstId">资产Id</param>
        /// <returns>登记信息List列表</returns>
        public List<MsHeavyRepair> GetHeavyRepairListByAstId(string sAstId)
        {
            // Heavy-repair counterpart of GetRepairRegListByAstId: only an exact "" skips the
            // query. Forms linked to the asset come back newest registration date first, with ties
            // broken by id descending.
            List<MsHeavyRepair> listHeavyRepair = new List<MsHeavyRepair>();
            //条件判断
            if (sAstId != "")
            {
                string strSQL = "SELECT A.*,B.USERNAME FROM ASM_B19 A LEFT JOIN V_USER B ON A.ASM_B19_20=B.USERID";
                strSQL += " WHERE ASM_B19_10 IN (SELECT ASM_R19_20 FROM ASM_R19 WHERE ASM_R19_10='" + sAstId + "') ORDER BY A.ASM_B19_30 DESC,A.ASM_B19_10 DESC";

                MsHeavyRepair MsHeavRepair;

                IDataReader dr = DataAccessor.ExecuteReader(strSQL);
                try
                {
                    while (dr.Read())
                    {
                        MsHeavRepair = new MsHeavyRepair();
                        MsHeavRepair.heavyRecId = dr["ASM_B19_10"].ToString();
                        MsHeavRepair.heavyUserId = dr["ASM_B19_20"].ToString();
                        MsHeavRepair.heavyUserName = dr["USERNAME"].ToString();
                        MsHeavRepair.heavyDt = dr["ASM_B19_30"].ToString();
                        MsHeavRepair.heavyEndDt = dr["ASM_B19_40"].ToString();
                        MsHeavRepair.heavyDesc = dr["ASM_B19_50"].ToString();
                        MsHeavRepair.heavyContent = dr["ASM_B19_60"].ToString();
                        MsHeavRepair.companyName = dr["ASM_B19_70"].ToString();
                        MsHeavRepair.heavyCharge = dr["ASM_B19_80"].ToString();
                        MsHeavRepair.heavyMemo = dr["ASM_B19_90"].ToString();
                        MsHeavRepair.heavyDeptId = dr["ASM_B19_100"].ToString();
                        MsHeavRepair.currWfmId = dr["ASM_B19_110"].ToString();
                        MsHeavRepair.heavyCord = dr["ASM_B19_120"].ToString();
                        MsHeavRepair.string130 = dr["ASM_B19_130"].ToString();
                        MsHeavRepair.string140 = dr["ASM_B19_140"].ToString();
                        MsHeavRepair.string150 = dr["ASM_B19_150"].ToString();
                        MsHeavRepair.string160 = dr["ASM_B19_160"].ToString();
                        MsHeavRepair.string170 = dr["ASM_B19_170"].ToString();
                        MsHeavRepair.int180 = dr["ASM_B19_180"].ToString();
                        MsHeavRepair.int190 = dr["ASM_B19_190"].ToString();
                        MsHeavRepair.int200 = dr["ASM_B19_200"].ToString();
                        MsHeavRepair.int210 = dr["ASM_B19_210"].ToString();
                        MsHeavRepair.int220 = dr["ASM_B19_220"].ToString();
                        MsHeavRepair.category230 = dr["ASM_B19_230"].ToString();
                        MsHeavRepair.category240 = dr["ASM_B19_240"].ToString();
                        listHeavyRepair.Add(MsHeavRepair);
                        MsHeavRepair = null;
                    }
                }
                finally
                {
                    if (dr != null)
                        dr.Dispose();
                }
            }

            return listHeavyRepair;
        }

        /// <summary>
        /// 取得大修单和对应的资产Id
        /// </summary>
        /// <param name="havRepairId">大修单Id</param>
        /// <returns>datatable集合</returns>
        public DataTable GetHeavyRepairIdAndAssetsId(string havRepairId)
        {
            // havRepairId is appended unquoted after '=', so it must be a single plain number; an
            // empty value leaves the WHERE incomplete and the query fails. The columns assetsId
            // and heavyRepId are what DeleteHeavyRepair reads.
            string strSql = "select ASM_R19_10 as assetsId, ASM_R19_20 as heavyRepId from ASM_R19 WHERE ASM_R19_20=" + havRepairId;
            return DataAccessor.ExecuteDataSet(strSql).Tables[0];
        }

        public MsResult UpdateHeavyRepairAuditStatus(string idleRecId, string workFlowId)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                // Stores the workflow instance id in ASM_B19_110. That is the column
                // GetHeavyRepairInfoList matches against auditable flows and the one
                // DeleteHeavyRepairByFlowId searches by.
                strSQL.Append("UPDATE ASM_B19 SET ASM_B19_110 = '" + workFlowId + "' WHERE ASM_B19_10='" + idleRecId + "'");
                int k = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                if (k > 0)
                {
                    result.resultNum = idleRecId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除大修
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteByHeavyRepairId(string recordId)
        {
            MsResult result = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                // Unlike DeleteHeavyRepair, the links come from GetHeavyRepairRegAstIdsRelationDt,
                // so recordId may be a comma list of form ids. Each link row queues the asset
                // reset, the link delete and the form delete; forms without links are not deleted.
                DataTable dtAssetsIdAndRepairId = GetHeavyRepairRegAstIdsRelationDt(recordId);
                if (null != dtAssetsIdAndRepairId && dtAssetsIdAndRepairId.Rows.Count > 0)
                {
                    for (int i = 0; i < dtAssetsIdAndRepairId.Rows.Count; i++)
                    {
                        sqlList.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL where ASM_A1_10=" + dtAssetsIdAndRepairId.Rows[i]["assetsId"].ToString());
                        sqlList.Add(" DELETE ASM_R19 WHERE ASM_R19_20='" + dtAssetsIdAndRepairId.Rows[i]["heavyRepairIds"].ToString() + "' and ASM_R19_10='" + dtAssetsIdAndRepairId.Rows[i]["assetsId"].ToString() + "' ");
                        sqlList.Add(" DELETE ASM_B19 WHERE ASM_B19_10 = '" + dtAssetsIdAndRepairId.Rows[i]["heavyRepairIds"].ToString() + "'");
                    }
                }

                int k = DataAccessor.ExecuteNonQuery(sqlList);
                if (k > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 根据大修Ids获取 大修datatable
        /// </summary>
        /// <param name="repairIds">大修ids</param>
        /// <returns></returns>
        public DataTable GetHeavyRepairRegAstIdsRelationDt(string repairIds)
        {
            DataTable dtReturn = null;
            if (!string.IsNullOrEmpty(repairIds))
            {
                // An empty id list returns null. Otherwise the ASM_R19 link rows come back with
                // the aliases assetsId, heavyRepairIds, beforRepDeptId and beforRepUserId, which
                // DeleteByHeavyRepairId and ConfirmHeavyRepair read.
                string sql = "SELECT ASM_R19_10 AS assetsId,ASM_R19_20 as heavyRepairIds,   ASM_R19_30 as beforRepDeptId,ASM_R19_40 as beforRepUserId   from ASM_R19  where ASM_R19_20 IN (" + repairIds + ")";
                dtReturn = DataAccessor.ExecuteDataSet(sql).Tables[0];
            }
            return dtReturn;
        }


        /// <summary>
        /// 验证大修状态，验证结果：
        /// 可大修、大修完成确认通过、大修完成强制完成的不允许编辑和删除
        /// </summary>
        /// <param name="repairIds">大修单id 如:111,222,333</param>
        public string ValidateHeavyRepairStatus(string repairIds)
        {
            // repairIds goes unquoted into IN (...), so it must be a non-empty comma list of ids.
            string heavySql = "SELECT ASM_B19_10 AS heavyrepairId,ASM_B19_120 AS heavyRepairCode,ASM_B19_130 as heavyRepairState  from ASM_B19  where ASM_B19_10 IN (" + repairIds + ")";
            //把大修单编号拼接成字符串，存储到这里
            StringBuilder strBudiler = new StringBuilder();
            string strResult = string.Empty;
            DataTable dtHeavyRepair = DataAccessor.ExecuteDataSet(heavySql).Tables[0];
            if (dtHeavyRepair != null && dtHeavyRepair.Rows.Count > 0)
            {
                for (int i = 0; i < dtHeavyRepair.Rows.Count; i++)
                {
                    // States '112002', '112003' and '112004' block editing per the summary, and
                    // the form code ASM_B19_120 is collected for each such form.
                    if (dtHeavyRepair.Rows[i]["heavyRepairState"].ToString().Equals("112002") ||
                        dtHeavyRepair.Rows[i]["heavyRepairState"].ToString().Equals("112003") ||
                        dtHeavyRepair.Rows[i]["heavyRepairState"].ToString().Equals("112004"))
                    {
                        strBudiler.Append("【").Append(dtHeavyRepair.Rows[i]["heavyRepairCode"].ToString()).Append("】、");
                    }
                }
                //去掉最后一个分隔符“、”
                if (!string.IsNullOrEmpty(strBudiler.ToString()))
                {
                    // The trailing '、' is removed, so "【A】、【B】、" becomes "【A】、【B】". An empty
                    // result means nothing is blocked.
                    strResult = strBudiler.ToString().Substring(0, strBudiler.ToString().LastIndexOf('、'));
                }
            }
            return strResult;

        }

        /// <summary>
        /// 大修单确认状态
        /// </summary>
        /// <param name="dtRepair">大修单相关表数据集合</param>
        public MsResult ConfirmHeavyRepair(DataTable dtRepair)
        {
            MsResult result = new MsResult();
            List<string> sqlList = new List<string>();
            StringBuilder strSQL = new StringBuilder();
            // The session user is read before the try, so a missing session throws to the caller.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            try
            {
                // dtRepair needs the columns assetsId and heavyRepairIds. Null or empty input
                // writes nothing and returns an MsResult with no result set.
                if (dtRepair != null && dtRepair.Rows.Count > 0)
                {
                    for (int i = 0; i < dtRepair.Rows.Count; i++)
                    {
                        // For each link row, the asset's status is parked with '001012' under the
                        // usual guard. The form is then set to '112004' with the current user as
                        // confirmer (ASM_B19_220, quoted here) and a second-precision time in
                        // ASM_B19_280.
                        strSQL.Append(" if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + dtRepair.Rows[i]["assetsId"].ToString() + "' and (asm_a1_130 is null or asm_a1_130=''))");
                        strSQL.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001012', ");
                        strSQL.Append(" ASM_A1_370='051001',ASM_A1_380='112004' WHERE ASM_A1_10 IN (" + dtRepair.Rows[i]["assetsId"].ToString() + ") ");
                        sqlList.Add(strSQL.ToString());
                        strSQL.Remove(0, strSQL.Length);

                        strSQL.Append(" UPDATE ASM_B19 SET ASM_B19_130='112004',ASM_B19_220='" + loginUser.UserId + "',ASM_B19_280='" + DateLib.GetSysCurDateTime(FormatType.second) + "' WHERE ASM_B19_10=" + dtRepair.Rows[i]["heavyRepairIds"].ToString());
                        sqlList.Add(strSQL.ToString());
                        strSQL.Remove(0, strSQL.Length);
                    }

                    int k = DataAccessor.ExecuteNonQuery(sqlList);
                    if (k > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }
        #endregion


        /// <summary>
        /// 获取维修明细
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetRepairDetail(MsQuery msQuery)
        {
            SysCommonInterface sysCommonInterf = new SysCommonInterface();
            SysRightInterface sysRightInterface = new SysRightInterface();

            WorkFlowInterface WFInterface = new WorkFlowInterface();

            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            // msQuery must not be null. The menu data right with right "1" is always ANDed here,
            // because this query has no workflow branch.
            string sysMenuDataRight = sysRightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1");//"1" 查询权限

            //查询条件语句
            string whereClause = msQuery.queryText;
            if (!string.IsNullOrEmpty(whereClause))
            {
                // Detail placeholders: $$repairUserId$$ becomes ASM_B11_20, $$repairDeptId$$
                // becomes ASM_B11_110 and $$repairDt$$ becomes ASM_B11_30.
                whereClause = whereClause.Replace("$$repairUserId$$", "ASM_B11_20");
                whereClause = whereClause.Replace("$$repairDeptId$$", "ASM_B11_110");
                whereClause = whereClause.Replace("$$repairDt$$", "ASM_B11_30");
            }
            StringBuilder strSqlBuilder = new StringBuilder();

            // ID joins asset and form ids as "assetId_formId", so asset 12 in form 5 gives "12_5",
            // one key per asset-form pair; VARCHAR(10) fits ids of up to ten digits.
            strSqlBuilder.Append(" SELECT  cast(ASM_A1_10 AS VARCHAR(10))+'_'+cast(B.ASM_B11_10 AS VARCHAR(10)) AS ID, ");
            strSqlBuilder.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B11_100 AS REPAIRCODE,B.ASM_B11_10 as REPAIRID,");
            strSqlBuilder.Append(" S2.SYS_A2_20 AS REPAIRDEPTNAME,S1.SYS_A1_40 AS REPAIRUSERNAME,B.ASM_B11_30 AS REPAIRDATE,");
            strSqlBuilder.Append(" B.ASM_B11_50 AS REPAIRMEMO,C.BAS_A1_40 AS REPAIRSTATE FROM ASM_A1 A");
            // The LEFT JOIN followed by the RIGHT JOIN keeps every form. The WHERE on
            // A.ASM_A1_70='0' then drops rows without a linked asset, since their A columns are
            // NULL.
            strSqlBuilder.Append(" LEFT JOIN ASM_R11 R ON R.ASM_R11_10=A.ASM_A1_10");
            strSqlBuilder.Append(" RIGHT JOIN ASM_B11 B ON B.ASM_B11_10=R.ASM_R11_20");
            strSqlBuilder.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B11_110 = S2.SYS_A2_10 ");
            strSqlBuilder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B11_20 = S1.SYS_A1_10 ");
            strSqlBuilder.Append(" LEFT JOIN BAS_A1 C ON ASM_B11_150 = C.BAS_A1_30 ");
            strSqlBuilder.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10");
            strSqlBuilder.Append(" WHERE A.ASM_A1_70='0' AND ");
            // An empty caller clause becomes " 1=1 " so the following " AND " stays valid.
            strSqlBuilder.Append(string.IsNullOrEmpty(whereClause) ? " 1=1 " : whereClause).Append(" AND ").Append(sysMenuDataRight);
            strSqlBuilder.Append(" ORDER BY B.ASM_B11_30 DESC");

            return DataAccessor.ExecuteDataSet(strSqlBuilder.ToString());
        }

        /// <summary>
        /// 获取大修明细
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetHeavyDetail(MsQuery msQuery)
        {
            SysCommonInterface sysCommonInterf = new SysCommonInterface();
            SysRightInterface sysRightInterface = new SysRightInterface();
            WorkFlowInterface WFInterface = new WorkFlowInterface();

            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string sysMenuDataRight = sysRightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1");//"1" 查询权限

            //查询条件语句
            string whereClause = msQuery.queryText;
            if (!string.IsNullOrEmpty(whereClause))
            {
                // Heavy-repair placeholders map to ASM_B19_20, ASM_B19_100 and ASM_B19_30. Unlike
                // GetRepairDetail, the clause is appended as is, so queryText must be non-empty.
                whereClause = whereClause.Replace("$$heavyUserId$$", "ASM_B19_20");
                whereClause = whereClause.Replace("$$heavyDeptId$$", "ASM_B19_100");
                whereClause = whereClause.Replace("$$heavyDt$$", "ASM_B19_30");
            }
            StringBuilder strSqlBuilder = new StringBuilder();

            strSqlBuilder.Append(" SELECT  cast(ASM_A1_10 AS VARCHAR(10))+'_'+cast(B.ASM_B19_10 AS VARCHAR(10)) AS ID, ");
            // Same "assetId_formId" ID scheme and join pattern as GetRepairDetail, over ASM_R19
            // and ASM_B19; the output names keep the HEAVEY spelling.
            strSqlBuilder.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B19_120 AS HEAVEYCODE,B.ASM_B19_10 as HEAVYID,");
            strSqlBuilder.Append(" S2.SYS_A2_20 AS HEAVEYDEPTNAME,S1.SYS_A1_40 AS HEAVEYUSERNAME,B.ASM_B19_30 AS HEAVEYDATE,");
            strSqlBuilder.Append(" B.ASM_B19_90 AS HEAVEYMEMO,C.BAS_A1_40 AS HEAVEYSTATE FROM ASM_A1 A");
            strSqlBuilder.Append(" LEFT JOIN ASM_R19 R ON R.ASM_R19_10=A.ASM_A1_10");
            strSqlBuilder.Append(" RIGHT JOIN ASM_B19 B ON B.ASM_B19_10=R.ASM_R19_20");
            strSqlBuilder.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B19_100 = S2.SYS_A2_10 ");
            strSqlBuilder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B19_20 = S1.SYS_A1_10 ");
            strSqlBuilder.Append(" LEFT JOIN BAS_A1 C ON ASM_B19_130 = C.BAS_A1_30 ");
            strSqlBuilder.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10");
            strSqlBuilder.Append(" WHERE A.ASM_A1_70='0' AND ");
            strSqlBuilder.Append(whereClause).Append(" AND ").Append(sysMenuDataRight);
            strSqlBuilder.Append(" ORDER BY B.ASM_B19_30 DESC");

            return DataAccessor.ExecuteDataSet(strSqlBuilder.ToString());
        }

        //web端的新增维修单
        public List<string> NewWebRepair(MsRepairReg msReapirReg, string UserId, string loginDeptId)
        {
            // Web entry for creating a repair form. The result list holds [new id, message, code]
            // on success and ["-1", message] otherwise. The form is saved only if every listed
            // asset passes the status check in the loop below.
            List<string> strSqlList = new List<string>();
            List<string> result = new List<string>();
            StringBuilder strSQL = new StringBuilder();
            int iMaxId = 0;

            CommonCodeInterface comnCodeInterface = new CommonCodeInterface();
            ////生成编码
            string strCode = string.Empty;
            XElement CodeElement = comnCodeInterface.CreateCode("052014");
            strCode = comnCodeInterface.ParseCode(CodeElement);

            AssetBLL assetBLL = new AssetBLL();
            msReapirReg.string200 = assetBLL.GetCurrentAccountDate();

            // isCheck is forced to "0", so the caller's value is ignored and the state is
            // '089001'.
            msReapirReg.isCheck = "0";

            // 31 explicit columns with no system-field fragment. UserId fills both registrant
            // ASM_B11_20 and modifier ASM_B11_300, and loginDeptId fills the department.
            // DateTime.Now.ToString(), in the server culture's format, becomes the modification
            // time ASM_B11_310.
            strSQL.Append("INSERT INTO ASM_B11  (ASM_B11_10,ASM_B11_20,ASM_B11_30,ASM_B11_40,ASM_B11_50,");
            strSQL.Append("ASM_B11_60,ASM_B11_70,ASM_B11_80,ASM_B11_90,ASM_B11_100,ASM_B11_110,ASM_B11_120,");
            strSQL.Append("ASM_B11_130,ASM_B11_140,ASM_B11_150,ASM_B11_160,ASM_B11_170,ASM_B11_180,ASM_B11_190,");
            strSQL.Append("ASM_B11_200,ASM_B11_210,ASM_B11_220,ASM_B11_230,ASM_B11_240,ASM_B11_250,ASM_B11_260,");
            strSQL.Append("ASM_B11_270,ASM_B11_280,ASM_B11_290,ASM_B11_300,ASM_B11_310 ");
            strSQL.Append(" ) VALUES (  ");

            iMaxId = DataUtils.GetMaxId("ASM_B11", "ASM_B11_10");
            strSQL.Append("'").Append(iMaxId.ToString()).Append("',");
            strSQL.Append("'").Append(UserId).Append("',");
            strSQL.Append("'").Append(msReapirReg.regDt.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.regEndDt.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.regDesc.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.companyName.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.compUserName.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.compContactWay.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.compAddress.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(strCode).Append("',");
            strSQL.Append("'").Append(loginDeptId).Append("',");
            strSQL.Append("'-1',");
            strSQL.Append("'").Append(msReapirReg.regCharge.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.regActualCharge.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append("089001").Append("',");//operateType:"089001" 维修待确认
            strSQL.Append("'").Append(msReapirReg.regActualUserId.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.regActualContact.Replace("'", "''")).Append("',");

            strSQL.Append("'").Append(msReapirReg.string180.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.string190.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.string200.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.string210.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.string220.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.int230.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.int240.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.int250.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.int260.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.int270.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.category280.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.category290.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(UserId).Append("',");
            strSQL.Append("'").Append(System.DateTime.Now.ToString()).Append("')");
            
            strSqlList.Add(strSQL.ToString());
            strSQL.Remove(0, strSQL.ToString().Length);


            MsRepairRel msRepairRel = msReapirReg.repRel;
            string assetIds = msRepairRel == null ? "" : msRepairRel.assetIds;
            string strDeptId = String.Empty;
            string strUserId = string.Empty;
            string regRelString = string.Empty;
            DataSet ds = assetBLL.GetAssetDeptUserById(assetIds);//根据资产Id获取资产的部门和领用人
            string[] assetIdArray = assetIds.Split(new char[] { ',' });
            // string220 doubles as a comma list of asset codes parallel to repRel.assetIds: where
            // an id is "0", the code at the same position is used to find the asset. E.g. assetIds
            // "15,0" with string220 ",A-002" links asset 15 and the asset coded A-002. Both lists
            // need the same number of entries, or assetIdother[i] throws.
            string[] assetIdother = msReapirReg.string220.Split(new char[] { ',' });
            int assetCount = assetIdArray.Length;
            for (int i = 0; i < assetCount; i++)
            {
                regRelString = assetIdArray[i];
                if (regRelString != "0")
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataRow[] rows = ds.Tables[0].Select(" ASM_A1_10=" + assetIdArray[i]);
                        if (rows.Length > 0)
                        {
                            strDeptId = rows[0]["ASM_A1_100"].ToString();
                            strUserId = rows[0]["ASM_A1_110"].ToString();
                        }
                    }
                }
                // The code lookup only considers assets with ASM_A1_70=0. If several match, the
                // last row read supplies id, department and user; if none match, regRelString
                // stays "0".
                if (regRelString == "0" && assetIdother[i].ToString() != "")
                {
                    IDataReader dr = DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + assetIdother[i].ToString().Replace("'", "''") + "'");
                    while (dr.Read())
                    {
                        regRelString = dr["asm_a1_10"].ToString();
                        strDeptId = dr["ASM_A1_100"].ToString();
                        strUserId = dr["ASM_A1_110"].ToString();
                    }
                    dr.Close();
                }
                strSQL.Append("INSERT INTO ASM_R11 (ASM_R11_10,ASM_R11_20,ASM_R11_30,ASM_R11_40) VALUES (");
                strSQL.Append("'").Append(regRelString).Append("',");
                strSQL.Append("'").Append(iMaxId.ToString()).Append("',");
                strSQL.Append("'").Append(strDeptId).Append("',");
                strSQL.Append("'").Append(strUserId).Append("')");
                // Each asset must exist with ASM_A1_70='0' and have an ASM_A1_120 other than
                // '001004' and '001006'. The first asset that fails clears every queued statement,
                // the form INSERT included, and leaves the loop, so nothing is saved and "-1" is
                // returned.
                string a_Sttus = GetStatusById(regRelString).ToString();
                if (IsCheckAsset(regRelString))
                {
                    if (a_Sttus != "001004" && a_Sttus != "001006")
                    {
                        strSqlList.Add(strSQL.ToString());
                        // Only ASM_A1_370 is set for each accepted asset and ASM_A1_380 is left as
                        // it is; the EAM variant also writes '089001' there.
                        string strSQLAsset021 = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + regRelString + ")";
                        strSqlList.Add(strSQLAsset021);
                        a_Sttus = "";
                    }
                    else
                    {
                        strSqlList.Clear();
                        break;
                    }
                }
                else { strSqlList.Clear(); break; }
                strSQL.Remove(0, strSQL.ToString().Length);
            }

            WorkFlowInterface WFInterface = new WorkFlowInterface();
            string WorkFlowType = "";
            ////当资产Id串不为空时，才做资产状态引用操作
            if (!string.IsNullOrEmpty(assetIds))
            {
                if (WorkFlowType.Equals("2"))
                {
                    string strSQLAsset021 = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    strSqlList.Add(strSQLAsset021);
                }
                else
                {
                    if (msReapirReg.isCheck.Equals("0"))
                    {
                        //维修状态为:维修确认
                    }

                    else if (msReapirReg.isCheck.Equals("2"))
                    {
                        //维修状态为:强制完成

                        string[] strId = assetIds.Split(new char[] { ',' });
                        for (int i = 0; i < strId.Length; i++)
                        {
                            string strSQLAsset05 = " if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + strId[i] + "' and (asm_a1_130 is null or asm_a1_130='')) UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001004',ASM_A1_370='051001' WHERE ASM_A1_10=" + strId[i];
                            strSqlList.Add(strSQLAsset05);
                        }

                    }
                }
            }
            // An empty list skips the database call and sets k to -1, so a rejected asset ends in
            // the same "操作失败" reply as a failed write.
            int k = strSqlList.Count > 0 ? DataAccessor.ExecuteNonQuery(strSqlList) : -1;
            if (k > 0)
            {
                result.Add(iMaxId.ToString());
                result.Add("保存成功!");
                result.Add(strCode);
            }
            else
            {
                result.Add("-1");
                result.Add("操作失败:服务器忙,请稍后再试!");
            }



            msRepairRel = null;
            strSQL = null;
            strSqlList = null;

            return result;

        }

        private  bool IsCheckAsset(string assetId)
        {
            // True when the id list matches at least one asset with ASM_A1_70='0'. NewWebRepair
            // passes one id at a time, so this tests that single asset.
            bool b = true;
            var strsql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet dt = DataAccessor.ExecuteDataSet(strsql);
            if (dt.Tables[0].Rows.Count >= 1)
            {
                b = true;
            }
            else
            {
                b = false;
            }
            return b;

        }
        private  string GetStatusById(string assetId)
        {
            // Returns the ASM_A1_120 of the first asset in the list with ASM_A1_70='0', or "" when
            // none matches.
            string status = string.Empty;
            var strsql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet dt = DataAccessor.ExecuteDataSet(strsql);
            if (dt.Tables[0].Rows.Count >= 1)
            {
                status = dt.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else
            {
                status = "";
            }
            return status;

        }

        //通过Eam模块传过来的数据保存到维修表

        public EamMsResult EamNewWebRepair(EamMsRepairReg msReapirReg, string UserId, string assetIds)
        {
            // Creates a repair form from EAM data with the same acceptance rules as NewWebRepair.
            // The asset ids arrive as their own parameter and must all be real ids, since there is
            // no code lookup. Success returns ResultNum "1" and the generated code in ResultCode,
            // not the new id.
            EamMsResult result = new EamMsResult();
            List<string> strSqlList = new List<string>();
            StringBuilder strSQL = new StringBuilder();
            int iMaxId = 0;
            CommonCodeInterface comnCodeInterface = new CommonCodeInterface();
            ////生成编码
            string strCode = string.Empty;
            XElement CodeElement = comnCodeInterface.CreateCode("052014");
            strCode = comnCodeInterface.ParseCode(CodeElement);
            // Same 31 columns as NewWebRepair. Fault cause, repair method and replaced parts go to
            // ASM_B11_180, 190 and 210, the fields the report queries label 故障原因, 维修方法 and 更换配件.
            // Columns 160, 200, 220 and 260 to 290 get empty strings, and the account date is not
            // set.
            strSQL.Append("INSERT INTO ASM_B11  (ASM_B11_10,ASM_B11_20,ASM_B11_30,ASM_B11_40,ASM_B11_50,");
            strSQL.Append("ASM_B11_60,ASM_B11_70,ASM_B11_80,ASM_B11_90,ASM_B11_100,ASM_B11_110,ASM_B11_120,");
            strSQL.Append("ASM_B11_130,ASM_B11_140,ASM_B11_150,ASM_B11_160,ASM_B11_170,ASM_B11_180,ASM_B11_190,");
            strSQL.Append("ASM_B11_200,ASM_B11_210,ASM_B11_220,ASM_B11_230,ASM_B11_240,ASM_B11_250,ASM_B11_260,");
            strSQL.Append("ASM_B11_270,ASM_B11_280,ASM_B11_290,ASM_B11_300,ASM_B11_310 ");
            strSQL.Append(" ) VALUES (  ");

            iMaxId = DataUtils.GetMaxId("ASM_B11", "ASM_B11_10");
            strSQL.Append("'").Append(iMaxId.ToString()).Append("',");
            strSQL.Append("'").Append(msReapirReg.regUserId.Replace("'","''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.regDt.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.regEndDt.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.regDesc.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.companyName.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.compUserName.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.compContactWay.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.compAddress.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(strCode).Append("',");
            strSQL.Append("'").Append(msReapirReg.regDeptId.Replace("'", "''")).Append("',");
            strSQL.Append("'-1',");
            strSQL.Append("'").Append(msReapirReg.regCharge).Append("',");
            strSQL.Append("'").Append(msReapirReg.regActualCharge).Append("',");
            strSQL.Append("'").Append("089001").Append("',");//operateType:"089001" 维修待确认
            strSQL.Append("'").Append("").Append("',");
            strSQL.Append("'").Append(msReapirReg.regActualContact).Append("',");
            strSQL.Append("'").Append(msReapirReg.failurecause.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.repairmethod.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append("").Append("',");
            strSQL.Append("'").Append(msReapirReg.replaceparts.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append("").Append("',");
            strSQL.Append("'").Append(msReapirReg.int230.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.int240.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msReapirReg.int250.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append("").Append("',");
            strSQL.Append("'").Append("").Append("',");
            strSQL.Append("'").Append("").Append("',");
            strSQL.Append("'").Append("").Append("',");
            strSQL.Append("'").Append(UserId).Append("',");
            strSQL.Append("'").Append(System.DateTime.Now.ToString()).Append("')");
            strSqlList.Add(strSQL.ToString());
            strSQL.Remove(0, strSQL.ToString().Length);
            string strDeptId = string.Empty;
            string strUserId = string.Empty;
            string regRelString = string.Empty;
            DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);//根据资产Id获取资产的部门和领用人
            string[] assetIdArray = assetIds.Split(new char[] { ',' });
            int assetCount = assetIdArray.Length;
            for (int i = 0; i < assetCount; i++)
            {
                regRelString = assetIdArray[i];
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataRow[] rows = ds.Tables[0].Select(" ASM_A1_10=" + assetIdArray[i]);
                    if (rows.Length > 0)
                    {
                        strDeptId = rows[0]["ASM_A1_100"].ToString();
                        strUserId = rows[0]["ASM_A1_110"].ToString();
                    }
                }
                strSQL.Append("INSERT INTO ASM_R11 (ASM_R11_10,ASM_R11_20,ASM_R11_30,ASM_R11_40) VALUES (");
                strSQL.Append("'").Append(regRelString).Append("',");
                strSQL.Append("'").Append(iMaxId.ToString()).Append("',");
                strSQL.Append("'").Append(strDeptId).Append("',");
                strSQL.Append("'").Append(strUserId).Append("')");
                string a_Sttus = EamGetStatusById(regRelString).ToString();
                // Same acceptance rule as NewWebRepair: every asset must exist with ASM_A1_70='0'
                // and a status other than '001004' and '001006', or the whole batch is dropped.
                // Accepted assets also get ASM_A1_380='089001'.
                if (EamIsCheckAsset(regRelString))
                {
                    if (a_Sttus != "001004"&&a_Sttus!="001006")
                    {
                        strSqlList.Add(strSQL.ToString());
                        string strSQLAsset021 = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='089001' WHERE ASM_A1_10 IN (" + regRelString + ")";
                        strSqlList.Add(strSQLAsset021);
                        a_Sttus = "";
                    }
                    else
                    {
                        strSqlList.Clear();
                        break;
                    }
                }
                else
                {
                    strSqlList.Clear();
                    break;
                }

                strSQL.Remove(0, strSQL.ToString().Length);
            }

            WorkFlowInterface WFInterface = new WorkFlowInterface();
            string WorkFlowType = "";

            ////当资产Id串不为空时，才做资产状态引用操作
            if (!string.IsNullOrEmpty(assetIds))
            {
                if (WorkFlowType.Equals("2"))
                {
                    string strSQLAsset021 = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    strSqlList.Add(strSQLAsset021);
                }
            }
            int k = strSqlList.Count > 0 ? DataAccessor.ExecuteNonQuery(strSqlList) : -1;
            if (k > 0)
            {
                result.ResultNum = "1";
                result.ResultMsg = "保存成功";
                result.ResultCode = strCode;
            }
            else
            {
                result.ResultNum = "-1";
                result.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            strSQL = null;
            strSqlList = null;
            return result;
        }

        private  bool EamIsCheckAsset(string assetId)
        {
            // Same test as IsCheckAsset: true when the id list matches at least one asset with
            // ASM_A1_70='0'.
            bool b = true;
            var strsql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet dt = DataAccessor.ExecuteDataSet(strsql);
            if (dt.Tables[0].Rows.Count >= 1)
            {
                b = true;
            }
            else
            {
                b = false;
            }
            return b;

        }
        private  string EamGetStatusById(string assetId)
        {
            // Same lookup as GetStatusById: the first matching asset's ASM_A1_120, or "".
            string status = string.Empty;
            var strsql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet dt = DataAccessor.ExecuteDataSet(strsql);
            if (dt.Tables[0].Rows.Count >= 1)
            {
                status = dt.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else
            {
                status = "";
            }
            return status;

        }

        /// <summary>
        /// 单条维修单据Html预览 打印 导出
        /// </summary>
        /// <param name="recordId">维修单据Id</param>
        /// <returns></returns>
        public DataSet GetRepairReport(string recordId)
        {
            // Builds the DataSet for a repair-form report. Table "repair" has one row per form,
            // "repairRel" has the pre-repair department and user per link, and "asset" has asset
            // details tagged by form id. recordId is a comma list of form ids used unquoted, and
            // tables that come back empty are left out.
            DataSet dataSet = new DataSet();
            StringBuilder strSQL = new StringBuilder();

            // Comma list of all asset ids linked to the forms, used to restrict the relation
            // query.
            string assetId = GetAssetIdForRepair(recordId);
            // The Chinese aliases become the column names of the returned tables; 资产编号, 维修前使用部门
            // and 维修前使用人 are also read by name further down. ASM_B11_9994, 9991 and 9995 supply
            // the registrant, registering department and creation time.
            strSQL.Append(" SELECT B.ASM_B11_100 as 维修单编号,B1.BAS_A1_40 as 维修状态,");
            strSQL.Append(" D.SYS_A2_20 as 经办部门,U.SYS_A1_40 as 经办人,");
            strSQL.Append(" B.ASM_B11_30 as 登记时间,B.ASM_B11_40 as 维修完成时间,");
            strSQL.Append(" B.ASM_B11_60 as 送修单位,B.ASM_B11_70 as 单位联系人,");
            strSQL.Append(" B.ASM_B11_80 as 单位联系方式,B.ASM_B11_90 as 单位地址,");
            strSQL.Append(" B.ASM_B11_130 as 维修费用,B.ASM_B11_180 as 故障原因,");
            strSQL.Append(" B.ASM_B11_190 as 维修方法,B.ASM_B11_210 as 更换配件,");
            strSQL.Append(" B.ASM_B11_50 as 维修备注,S1.SYS_A1_40 as 修改人,");
            strSQL.Append(" B.ASM_B11_310 as 修改时间,S2.SYS_A1_40 as 登记人员,");
            strSQL.Append(" B.ASM_B11_9995 as 创建时间, S3.SYS_A2_20 as 登记部门, B.ASM_B11_10 AS id ");
            // Each LEFT JOIN closes one of the opening parentheses, so adding a join needs one
            // more '(' here.
            strSQL.Append(" FROM ((((((ASM_B11 B ");
            strSQL.Append(" LEFT JOIN SYS_A2 D on D.SYS_A2_10=B.ASM_B11_110)");
            strSQL.Append(" LEFT JOIN SYS_A1 U on U.SYS_A1_10=B.ASM_B11_20) ");
            strSQL.Append(" LEFT JOIN SYS_A1 S1 ON S1.SYS_A1_10=B.ASM_B11_300) ");
            strSQL.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B.ASM_B11_150) ");
            strSQL.Append(" LEFT JOIN SYS_A1 S2 ON B.ASM_B11_9994 = S2.SYS_A1_10) ");
            strSQL.Append(" LEFT JOIN SYS_A2 S3 ON B.ASM_B11_9991 = S3.SYS_A2_10) ");
            strSQL.Append("where asm_b11_10 IN (").Append(recordId).Append(")");
            strSQL.Append(";");

            DataTable dt = DataAccessor.ExecuteDataSet(strSQL.ToString()).Tables[0];

            strSQL.Clear();
            strSQL.Append(" SELECT SYS_A1_40 AS 维修前使用人,SYS_A2_20 as 维修前使用部门,ASM_A1_20 as 资产编号,");
            strSQL.Append(" R.ASM_R11_10 AS 资产Id,R.ASM_R11_20 AS id ");
            strSQL.Append(" FROM (((ASM_R11 R");
            strSQL.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R11_40 = U.SYS_A1_10) ");
            strSQL.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R11_30 = D.SYS_A2_10) ");
            strSQL.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R11_10) ");
            strSQL.Append(" where ASM_R11_20 IN (").Append(recordId).Append(") and ASM_R11_10 in (").Append(assetId);
            strSQL.Append(") ");
            strSQL.Append(";");

            DataTable dtRelation = DataAccessor.ExecuteDataSet(strSQL.ToString()).Tables[0];

            strSQL.Clear();

            //维修对应的资产明细信息
            DataTable dtAsset = null;
            // Runs one asset query per form: the id subquery is passed to AssetBLL.GetAssetSQL,
            // each result gets a new "id" column holding the form id, and the rows are copied into
            // dtAsset.
            string[] arrIds = recordId.Split(new char[] { ',' });
            if (arrIds.Length > 0)
            {
                AssetBLL assetBll = new AssetBLL();
                for (int i = 0; i < arrIds.Length; i++)
                {
                    string strSql = "SELECT ASM_R11_10 FROM ASM_R11 WHERE ASM_R11_20=" + arrIds[i];
                    string strTempSql = assetBll.GetAssetSQL(strSql);
                    DataTable dtTemp = DataAccessor.ExecuteDataSet(strTempSql).Tables[0];
                    DataColumn DC = new DataColumn("id", typeof(string));
                    dtTemp.Columns.Add(DC);
                    if (null == dtAsset)
                    {
                        // dtAsset takes its schema from the first form's table through Clone. Rows
                        // are added by ItemArray because a DataRow cannot belong to two tables.
                        dtAsset = dtTemp.Clone();
                    }
                    foreach (DataRow row in dtTemp.Rows)
                    {
                        row["id"] = arrIds[i];
                        dtAsset.Rows.Add(row.ItemArray);
                    }
                    DC = null;
                }
            }


            if (null != dt && dt.Rows.Count > 0)
            {
                dt.TableName = "repair";
                dataSet.Tables.Add(dt.Copy());
            }

            if (null != dtRelation && dtRelation.Rows.Count > 0)
            {
                dtRelation.TableName = "repairRel";
                dataSet.Tables.Add(dtRelation.Copy());
            }

            // Fills each asset's pre-repair department and user by matching its asset code in
            // dtRelation. The first matching relation row is used, so an asset that appears in
            // several forms gets the same values in each.
            if (null != dtRelation && null != dtAsset)
            {
                DataColumn dc1 = new DataColumn("维修前使用部门", typeof(string));
                dtAsset.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("维修前使用人", typeof(string));
                dtAsset.Columns.Add(dc2);
                DataRow[] drTemps = null;
                for (int i = 0; i < dtAsset.Rows.Count; i++)
                {
                    // 资产编号 must be a column of the table GetAssetSQL produces, or this lookup
                    // throws.
                    string strAssetCode = dtAsset.Rows[i]["资产编号"].ToString();
                    drTemps = dtRelation.Select(" 资产编号='" + strAssetCode + "'");
                    if (null != drTemps && drTemps.Length > 0)
                    {
                        dtAsset.Rows[i]["维修前使用部门"] = drTemps[0]["维修前使用部门"].ToString();
                        dtAsset.Rows[i]["维修前使用人"] = drTemps[0]["维修前使用人"].ToString();
                    }

                }

            }

            // Each table is added as a copy and only when it has rows, so consumers must check by
            // name which of "repair", "repairRel" and "asset" exist.
            if (null != dtAsset && dtAsset.Rows.Count > 0)
            {
                dtAsset.TableName = "asset";
                dataSet.Tables.Add(dtAsset.Copy());
            }

            strSQL = null;
            return dataSet;
        }


        /// <summary>
        /// 报表设计时使用
        /// </summary>
        /// <returns></returns>
        public DataSet GetRepairReportForDesign()
        {
            // Supplies sample data for designing the report layout: the form returned by TOP 1 and
            // its assets, shaped like GetRepairReport. There is no ORDER BY, so the database
            // decides which form is picked. With no forms an empty DataSet is returned, and the
            // relation table is used for filling but not added.
            DataSet dataSet = new DataSet();
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT top 1 B.ASM_B11_100 as 维修单编号,B1.BAS_A1_40 as 维修状态,");
            strSQL.Append(" D.SYS_A2_20 as 经办部门,U.SYS_A1_40 as 经办人,");
            strSQL.Append(" B.ASM_B11_30 as 登记时间,B.ASM_B11_40 as 维修完成时间,");
            strSQL.Append(" B.ASM_B11_60 as 送修单位,B.ASM_B11_70 as 单位联系人,");
            strSQL.Append(" B.ASM_B11_80 as 单位联系方式,B.ASM_B11_90 as 单位地址,");
            strSQL.Append(" B.ASM_B11_130 as 维修费用,B.ASM_B11_180 as 故障原因,");
            strSQL.Append(" B.ASM_B11_190 as 维修方法,B.ASM_B11_210 as 更换配件,");
            strSQL.Append(" B.ASM_B11_50 as 维修备注,S1.SYS_A1_40 as 修改人,");
            strSQL.Append(" B.ASM_B11_310 as 修改时间,S2.SYS_A1_40 as 登记人员,");
            strSQL.Append(" B.ASM_B11_9995 as 创建时间, S3.SYS_A2_20 as 登记部门, B.ASM_B11_10 AS id ");
            strSQL.Append(" FROM ((((((ASM_B11 B ");
            strSQL.Append(" LEFT JOIN SYS_A2 D on D.SYS_A2_10=B.ASM_B11_110)");
            strSQL.Append(" LEFT JOIN SYS_A1 U on U.SYS_A1_10=B.ASM_B11_20) ");
            strSQL.Append(" LEFT JOIN SYS_A1 S1 ON S1.SYS_A1_10=B.ASM_B11_300) ");
            strSQL.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B.ASM_B11_150) ");
            strSQL.Append(" LEFT JOIN SYS_A1 S2 ON B.ASM_B11_9994 = S2.SYS_A1_10) ");
            strSQL.Append(" LEFT JOIN SYS_A2 S3 ON B.ASM_B11_9991 = S3.SYS_A2_10) ");
            strSQL.Append(";");

            DataTable dt = DataAccessor.ExecuteDataSet(strSQL.ToString()).Tables[0];

            if (dt.Rows.Count == 0) return dataSet;
            string str = dt.Rows[0]["id"].ToString();
            string assetId = GetAssetIdForRepair(str);
            strSQL.Clear();
            strSQL.Append(" SELECT SYS_A1_40 AS 维修前使用人,SYS_A2_20 as 维修前使用部门,ASM_A1_20 as 资产编号,");
            strSQL.Append(" R.ASM_R11_10 AS 资产Id,R.ASM_R11_20 AS id ");
            strSQL.Append(" FROM (((ASM_R11 R");
            strSQL.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R11_40 = U.SYS_A1_10) ");
            strSQL.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R11_30 = D.SYS_A2_10) ");
            strSQL.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R11_10) ");
            strSQL.Append(" where ASM_R11_20 IN (").Append(str).Append(") and ASM_R11_10 in (").Append(assetId);
            strSQL.Append(") ");
            strSQL.Append(";");

            DataTable dtRelation = DataAccessor.ExecuteDataSet(strSQL.ToString()).Tables[0];

            strSQL.Clear();

            //维修对应的资产明细信息
            DataTable dtAsset = null;
            string[] arrIds = str.Split(new char[] { ',' });
            if (arrIds.Length > 0)
            {
                AssetBLL assetBll = new AssetBLL();
                for (int i = 0; i < arrIds.Length; i++)
                {
                    string strSql = "SELECT ASM_R11_10 FROM ASM_R11 WHERE ASM_R11_20=" + arrIds[i];
                    string strTempSql = assetBll.GetAssetSQL(strSql);
                    DataTable dtTemp = DataAccessor.ExecuteDataSet(strTempSql).Tables[0];
                    DataColumn DC = new DataColumn("id", typeof(string));
                    dtTemp.Columns.Add(DC);
                    if (null == dtAsset)
                    {
                        dtAsset = dtTemp.Clone();
                    }
                    foreach (DataRow row in dtTemp.Rows)
                    {
                        row["id"] = arrIds[i];
                        dtAsset.Rows.Add(row.ItemArray);
                    }
                    DC = null;
                }
            }

            if (null != dt && dt.Rows.Count > 0)
            {
                dt.TableName = "repair";
                dataSet.Tables.Add(dt.Copy());
            }

            if (null != dtRelation && null != dtAsset)
            {
                DataColumn dc1 = new DataColumn("维修前使用部门", typeof(string));
                dtAsset.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("维修前使用人", typeof(string));
                dtAsset.Columns.Add(dc2);
                DataRow[] drTemps = null;
                for (int i = 0; i < dtAsset.Rows.Count; i++)
                {
                    string strAssetCode = dtAsset.Rows[i]["资产编号"].ToString();
                    drTemps = dtRelation.Select(" 资产编号='" + strAssetCode + "'");
                    if (null != drTemps && drTemps.Length > 0)
                    {
                        dtAsset.Rows[i]["维修前使用部门"] = drTemps[0]["维修前使用部门"].ToString();
                        dtAsset.Rows[i]["维修前使用人"] = drTemps[0]["维修前使用人"].ToString();
                    }

                }

            }

            if (null != dtAsset && dtAsset.Rows.Count > 0)
            {
                dtAsset.TableName = "asset";
                dataSet.Tables.Add(dtAsset.Copy());
            }

            strSQL = null;
            return dataSet;
        }

        /// <summary>
        /// 根据维修单号获取维修单相应的资产
        /// </summary>
        /// <param name="recordId">维修单ID</param>
        /// <returns></returns>
        private string GetAssetIdForRepair(string recordId)
        {
            // Comma list of asset ids linked to the given forms (recordId unquoted in IN), e.g.
            // "4,11"; "" when there are none.
            string sql = "select ASM_R11_10 from ASM_R11 where ASM_R11_20 IN (" + recordId + ")";
            string strReturnId = "";
            using (IDataReader idr = DataAccessor.ExecuteReader(sql.ToString()))
            {
                while (idr.Read())
                {
                    strReturnId += strReturnId == "" ? idr["ASM_R11_10"].ToString() : ("," + idr["ASM_R11_10"].ToString());
                }
            }
            return strReturnId;

        }

        /// <summary>
        /// 前台报表查询：
        /// 获取  维修单信息（单号，状态，登记时间，登记人）
        /// 对应资产信息列表（资产编号，资产状态，资产原值，规格型号，计量单位）
        /// </summary>
        /// <param name="assetIds">资产Ids</param>
        /// <param name="reportIds">维修单Ids</param>
        /// <returns></returns>
        public DataSet GetRepairDetailReport(string assetIds, string reportIds)
        {
            // Returns one row per asset-form link, restricted to both assetIds and reportIds (each
            // a comma list used unquoted) and to assets with ASM_A1_70='0'. The WHERE on ASM_R11
            // columns makes the R11 LEFT JOIN act as an inner match. The result table is renamed
            // "asset", and exceptions propagate to the caller.
            StringBuilder strSQL = new StringBuilder();
            DataSet ds = new DataSet();

            try
            {
                //sql 语句
                strSQL.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                strSQL.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                strSQL.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                strSQL.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                strSQL.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                strSQL.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                strSQL.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                strSQL.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                strSQL.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                strSQL.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 报废日期,");
                strSQL.Append(" A.ASM_A1_410 AS 启用日期,A.ASM_A1_500 AS 使用月限,");
                strSQL.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                strSQL.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                strSQL.Append(" A.ASM_A1_450 AS 最后标签打印时间,");

                strSQL.Append(" B11.ASM_B11_100 as 维修单编号,B1.BAS_A1_40 as 维修状态, ");
                strSQL.Append(" S6.SYS_A2_20 as 经办部门, U.SYS_A1_40 as 经办人员,");
                // The pre-repair user and department come from the link row (ASM_R11_40/30), not
                // from the asset's current values.
                strSQL.Append(" S1.SYS_A1_40 AS 维修前使用人,S2.SYS_A2_20 as 维修前使用部门,");

                strSQL.Append(" B11.ASM_B11_30 as 登记时间,B11.ASM_B11_40 as 维修完成时间,");
                strSQL.Append(" B11.ASM_B11_60 as 送修单位,B11.ASM_B11_70 as 单位联系人,");
                strSQL.Append(" B11.ASM_B11_80 as 单位联系方式,B11.ASM_B11_90 as 单位地址,");
                strSQL.Append(" B11.ASM_B11_130 as 维修费用,B11.ASM_B11_50 as 维修说明,");
                strSQL.Append(" B11.ASM_B11_180 as 故障原因,B11.ASM_B11_190 as 维修方法,");
                strSQL.Append(" B11.ASM_B11_210 as 更换配件,S4.SYS_A1_40 as 修改人,");
                strSQL.Append(" S5.SYS_A1_40 as 登记人员,S6.SYS_A2_20 as 登记部门, ");
                strSQL.Append(" B11.ASM_B11_310 as 修改时间,ASM_B11_9995 as 创建时间 ");

                // Twenty-five leading parentheses, one closed by each LEFT JOIN below; adding a
                // join needs one more.
                strSQL.Append(" FROM (((((((((((((((((((((((((ASM_A1  A");
                strSQL.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                strSQL.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                strSQL.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                strSQL.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                strSQL.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                strSQL.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");

                strSQL.Append(" LEFT JOIN ASM_R11 R11 ON A.ASM_A1_10=R11.ASM_R11_10) ");
                strSQL.Append(" LEFT JOIN SYS_A1 S1 ON R11.ASM_R11_40 = S1.SYS_A1_10) ");
                strSQL.Append(" LEFT JOIN SYS_A2 S2 ON R11.ASM_R11_30 = S2.SYS_A2_10) ");
                strSQL.Append(" LEFT JOIN ASM_B11 B11 ON B11.ASM_B11_10=R11.ASM_R11_20)  ");
                strSQL.Append(" LEFT JOIN SYS_A2 S3 ON S3.SYS_A2_10=B11.ASM_B11_110)  ");
                strSQL.Append(" LEFT JOIN SYS_A1 U  ON  U.SYS_A1_10=B11.ASM_B11_20)  ");
                strSQL.Append(" LEFT JOIN SYS_A1 S4 ON S4.SYS_A1_10=B11.ASM_B11_300)  ");
                strSQL.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B11.ASM_B11_150)   ");
                strSQL.Append(" LEFT JOIN SYS_A1 S5 ON B11.ASM_B11_9994 = S5.SYS_A1_10) ");
                strSQL.Append(" LEFT JOIN SYS_A2 S6 ON B11.ASM_B11_9991 = S6.SYS_A2_10)  ");
                strSQL.Append(" where ASM_R11_10 in (").Append(assetIds);
                strSQL.Append(") and asm_a1_70='0' and ASM_R11_20 in (").Append(reportIds);
                strSQL.Append(")");

                ds = DataAccessor.ExecuteDataSet(strSQL.ToString());
                ds.Tables[0].TableName = "asset";

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds;
        }

        public DataSet GetRepairDetailReportForDesign()
        {
            StringBuilder strSQL = new StringBuilder();
            DataSet ds = new DataSet();

            try
            {
                string assetIds = string.Empty;
                string reportIds = string.Empty;
                // Takes one arbitrary link row (TOP 1, no ORDER BY) as the sample asset and form
                // ids. ASM_R11 must have at least one row; otherwise both ids stay "" and the IN
                // () lists make the query fail.
                string sql = "SELECT TOP 1 ASM_R11_10,ASM_R11_20 FROM ASM_R11";
                using (IDataReader idr = DataAccessor.ExecuteReader(sql))
                {
                    while (idr.Read())
                    {
                        assetIds = idr["ASM_R11_10"].ToString();
                        reportIds = idr["ASM_R11_20"].ToString();
                    }
                    idr.Close();
                }
                //sql 语句
                strSQL.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                strSQL.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                strSQL.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                strSQL.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                strSQL.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                strSQL.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                strSQL.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                strSQL.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                strSQL.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                strSQL.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 报废日期,");
                strSQL.Append(" A.ASM_A1_410 AS 启用日期,A.ASM_A1_500 AS 使用月限,");
                strSQL.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                strSQL.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                strSQL.Append(" A.ASM_A1_450 AS 最后标签打印时间,");

                strSQL.Append(" B11.ASM_B11_100 as 维修单编号,B1.BAS_A1_40 as 维修状态, ");
                strSQL.Append(" S6.SYS_A2_20 as 经办部门, U.SYS_A1_40 as 经办人员,");
                strSQL.Append(" S1.SYS_A1_40 AS 维修前使用人,S2.SYS_A2_20 as 维修前使用部门,");

                strSQL.Append(" B11.ASM_B11_30 as 登记时间,B11.ASM_B11_40 as 维修完成时间,");
                strSQL.Append(" B11.ASM_B11_60 as 送修单位,B11.ASM_B11_70 as 单位联系人,");
                strSQL.Append(" B11.ASM_B11_80 as 单位联系方式,B11.ASM_B11_90 as 单位地址,");
                strSQL.Append(" B11.ASM_B11_130 as 维修费用,B11.ASM_B11_50 as 维修说明,");
                strSQL.Append(" B11.ASM_B11_180 as 故障原因,B11.ASM_B11_190 as 维修方法,");
                strSQL.Append(" B11.ASM_B11_210 as 更换配件,S4.SYS_A1_40 as 修改人,");
                strSQL.Append(" S5.SYS_A1_40 as 登记人员,S6.SYS_A2_20 as 登记部门, ");
                strSQL.Append(" B11.ASM_B11_310 as 修改时间,ASM_B11_9995 as 创建时间 ");

                strSQL.Append(" FROM (((((((((((((((((((((((((ASM_A1  A");
                strSQL.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                strSQL.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                strSQL.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                strSQL.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");

                strSQL.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                strSQL.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                strSQL.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                strSQL.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");

                strSQL.Append(" LEFT JOIN ASM_R11 R11 ON A.ASM_A1_10=R11.ASM_R11_10) ");
                strSQL.Append(" LEFT JOIN SYS_A1 S1 ON R11.ASM_R11_40 = S1.SYS_A1_10) ");
                strSQL.Append(" LEFT JOIN SYS_A2 S2 ON R11.ASM_R11_30 = S2.SYS_A2_10) ");
                strSQL.Append(" LEFT JOIN ASM_B11 B11 ON B11.ASM_B11_10=R11.ASM_R11_20)  ");
                strSQL.Append(" LEFT JOIN SYS_A2 S3 ON S3.SYS_A2_10=B11.ASM_B11_110)  ");
                strSQL.Append(" LEFT JOIN SYS_A1 U  ON  U.SYS_A1_10=B11.ASM_B11_20)  ");
                strSQL.Append(" LEFT JOIN SYS_A1 S4 ON S4.SYS_A1_10=B11.ASM_B11_300)  ");
                strSQL.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B11.ASM_B11_150)   ");
                strSQL.Append(" LEFT JOIN SYS_A1 S5 ON B11.ASM_B11_9994 = S5.SYS_A1_10) ");
                strSQL.Append(" LEFT JOIN SYS_A2 S6 ON B11.ASM_B11_9991 = S6.SYS_A2_10)  ");
                strSQL.Append(" where ASM_R11_10 in (").Append(assetIds);
                strSQL.Append(") and asm_a1_70='0' and ASM_R11_20 in (").Append(reportIds);
                strSQL.Append(")");

                ds = DataAccessor.ExecuteDataSet(strSQL.ToString());
                ds.Tables[0].TableName = "asset";

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds;
        }


        /// <summary>
        /// 维修明细查询语句
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRepairDetailSQL(MsQuery msQuery)
        {
            // Returns a parenthesized detail SELECT as text, without running it, for the caller to
            // embed. whereClause follows "AND" directly, so msQuery.queryText must be non-empty.
            // The placeholders also cover $$repairState$$ (ASM_B11_150) and $$assetType$$
            // (ASM_A1_60).
            string strSql = string.Empty;

            //查询条件语句
            string whereClause = msQuery.queryText;
            if (!string.IsNullOrEmpty(whereClause))
            {
                whereClause = whereClause.Replace("$$repairUserId$$", "ASM_B11_20");
                whereClause = whereClause.Replace("$$repairDeptId$$", "ASM_B11_110");
                whereClause = whereClause.Replace("$$repairDt$$", "ASM_B11_30");
                whereClause = whereClause.Replace("$$repairState$$", "ASM_B11_150");
                whereClause = whereClause.Replace("$$assetType$$", "ASM_A1_60");
            }

            StringBuilder strSqlBuilder = new StringBuilder();

            strSqlBuilder.Append(" (SELECT   ");
            strSqlBuilder.Append("  CStr(A.ASM_A1_10)+'_'+CStr(B.ASM_B11_10) AS ID,");
            strSqlBuilder.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
            strSqlBuilder.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B11_100 AS REPAIRCODE,B.ASM_B11_10 as REPAIRID,");
            strSqlBuilder.Append(" S2.SYS_A2_20 AS REPAIRDEPTNAME,S1.SYS_A1_40 AS REPAIRUSERNAME,B.ASM_B11_30 AS REPAIRDATE,B.ASM_B11_40 AS REPAIRcompleted,");
            strSqlBuilder.Append(" B.ASM_B11_50 AS REPAIRMEMO,C.BAS_A1_40 AS REPAIRSTATE,ASM_B11_320 AS CONFIRMTIME, ");
            strSqlBuilder.Append(" SA1.SYS_A1_40 AS UserName, SA2.SYS_A2_20 AS UserDeptName ");
            // Starts from ASM_B11 and left-joins links and assets; the WHERE on A.ASM_A1_70='0'
            // then keeps only forms with a linked asset. There are eight leading parentheses, one
            // per join.
            strSqlBuilder.Append(" FROM ((((((((ASM_B11 B ");
            strSqlBuilder.Append(" LEFT JOIN ASM_R11 R ON B.ASM_B11_10=R.ASM_R11_20)");
            strSqlBuilder.Append(" LEFT JOIN ASM_A1 A ON  R.ASM_R11_10=A.ASM_A1_10 )");
            strSqlBuilder.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B11_110 = S2.SYS_A2_10) ");
            strSqlBuilder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B11_20 = S1.SYS_A1_10) ");
            strSqlBuilder.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B11_150 = C.BAS_A1_30) ");
            strSqlBuilder.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
            strSqlBuilder.Append(" LEFT JOIN SYS_A2 SA2 ON SA2.SYS_A2_10=A.ASM_A1_100 )");
            strSqlBuilder.Append(" LEFT JOIN SYS_A1 SA1 ON SA1.SYS_A1_10=A.ASM_A1_110 ) ");

            strSqlBuilder.Append(" WHERE A.ASM_A1_70='0' AND ");
            strSqlBuilder.Append(whereClause);
            strSqlBuilder.Append(" ORDER BY B.ASM_B11_30 DESC) ");

            strSql = strSqlBuilder.ToString();
            return strSql;
        }

        /// <summary>
        /// 获取维修单登记查询语句
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRepairRegInfoListSQL(MsQuery msQuery)
        {
            // Returns the repair-list SELECT as text in parentheses instead of running it. Unlike
            // GetRepairRegInfoList it LEFT JOINs ASM_R11, so forms without linked assets are
            // included, and it applies neither workflow nor menu data-right filtering.
            // Placeholders use the $$repair…$$ names, including $$repairState$$ for ASM_B11_150.
            string strSql = string.Empty;
            try
            {
                string whereClause = " 1=1 ";
                if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
                {
                    string queryText = msQuery.queryText;
                    queryText = queryText.Replace("$$repairUserId$$", "ASM_B11_20");
                    queryText = queryText.Replace("$$repairDeptIds$$", "ASM_B11_110");
                    queryText = queryText.Replace("$$repairDt$$", "ASM_B11_30");
                    queryText = queryText.Replace("$$repairState$$", "ASM_B11_150");
                    whereClause += " AND " + queryText;////查询条件语句
                }

                StringBuilder strSqlBuilder = new StringBuilder();
                strSqlBuilder.Append(" (SELECT distinct  ASM_B11.*,U.SYS_A1_40 AS regUserName,B.BAS_A1_40 AS repairState, ");
                strSqlBuilder.Append(" D.SYS_A2_20 AS jingbanDept,MD.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 as confirmPerson ");
                strSqlBuilder.Append(" FROM (((((((ASM_B11 ");
                strSqlBuilder.Append(" LEFT JOIN ASM_R11 ON ASM_B11.ASM_B11_10 = ASM_R11.ASM_R11_20)  ");
                strSqlBuilder.Append(" LEFT JOIN ASM_A1 S ON ASM_R11.ASM_R11_10 = S.ASM_A1_10) ");
                strSqlBuilder.Append(" LEFT JOIN SYS_A1 U ON ASM_B11.ASM_B11_20 = U.SYS_A1_10)  ");
                strSqlBuilder.Append(" LEFT JOIN SYS_A2 D ON ASM_B11.ASM_B11_110 = D.SYS_A2_10)  ");
                strSqlBuilder.Append(" LEFT JOIN SYS_A1 MD ON ASM_B11.ASM_B11_300 = MD.SYS_A1_10)  ");
                strSqlBuilder.Append(" LEFT JOIN SYS_A1 CR ON ASM_B11.ASM_B11_270 = CR.SYS_A1_10)  ");
                strSqlBuilder.Append(" LEFT JOIN BAS_A1 B ON ASM_B11.ASM_B11_150=B.BAS_A1_30)");
                strSqlBuilder.Append(" WHERE ");
                strSqlBuilder.Append(whereClause);
                strSqlBuilder.Append(" order by ASM_B11_100 desc) ");

                strSql = strSqlBuilder.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return strSql;
        }

    }
}
