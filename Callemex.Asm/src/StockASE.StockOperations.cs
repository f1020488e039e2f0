/*
 * Stock-taking operations for StockASE, covering batches, the assets assigned to them, hand
 * counts, reports and post-count handling. Each public method checks its arguments, builds SQL
 * text against the ASM_* and BAS_A1 tables, runs it through DataAccessor and returns either the
 * rows or an MsResult. In MsResult, resultNum "-999" means a missing argument, "-1" means no rows
 * were affected, "-990" means a caught exception and "1" means success. List queries take
 * MsQuery.queryText, swap its $$name$$ tokens for column names and prefix the result with " 1=1
 * AND". GetStockAstList and GetIndexStockAstList also leave that filter in the shared excelValue
 * field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Interface;

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// 盘点操作类
    /// </summary>
    public partial class StockASE : IStock
    {
        #region IStock 成员

        /// <summary>
        /// 删除盘点资产
        /// </summary>
        /// <param name="batchId">批次ID</param>
        /// <param name="assetIds">资产IDS</param>
        public MsResult DeleteStockAssets(string batchId, string assetIds)
        {
            // resultBool starts false, so every early return and the catch report failure; only a
            // positive row count sets it true. resultNum is never set here.
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            // Asset ids are checked before the batch id, so when both are empty the message names
            // the asset ids.
            if (string.IsNullOrEmpty(assetIds))
            {
                msResult.resultMsg = "缺少资产ID，删除失败！";
                return msResult;
            }
            if (string.IsNullOrEmpty(batchId))
            {
                msResult.resultMsg = "缺少盘点批次ID，删除失败！";
                return msResult;
            }
            try
            {
                List<string> sqlLst = new List<string>();
                string tempStr = string.Empty;
                int rowCount = 0;
                // Parsing the batch id as a long and printing it back means only a plain integer
                // reaches the SQL. For example, " 0042 " becomes "42", and "A1" throws a
                // FormatException that the catch turns into resultMsg.
                string batchNo = long.Parse(batchId.Trim()).ToString();
                // Normalises the comma list the same way, so "3, 07" becomes "3,7"; an empty or
                // non-numeric part throws and ends up in the catch.
                string idList = toNumericIdList(assetIds);
                tempStr = "delete from asm_r8 where asm_r8_20=" + batchNo + " and asm_r8_10 in(" + idList + ")";
                sqlLst.Add(tempStr);
                tempStr = "delete from asm_c4 where asm_c4_10=" + batchNo + " and asm_c4_20 in(" + idList + ")";
                sqlLst.Add(tempStr);
                // This ASM_A1 update is not limited to the batch, so the listed assets get
                // ASM_A1_330 = '051000' even if they also belong to other batches.
                tempStr = " UPDATE ASM_A1 SET ASM_A1_330='051000' WHERE ASM_a1_10 IN (" + idList + ") ";
                sqlLst.Add(tempStr);
                // All three statements are passed to DataAccessor as one list. Success depends
                // only on the count that call returns being above zero.
                rowCount = DataAccessor.ExecuteNonQuery(sqlLst);
                if (rowCount > 0)
                {
                    msResult.resultBool = true;
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultMsg = "删除失败！";
                }
                tempStr = null;
                sqlLst = null;
                return msResult;
            }
            catch (Exception ex)
            {
                msResult.resultMsg = ex.Message;
                return msResult;
            }
        }

        /// <summary>
        /// 放盘点加入资产
        /// </summary>
        /// <param name="msStock">盘点对象</param>
        /// <returns></returns>
        public MsResult SaveStockInfo(MsStock msStock)
        {
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                // Only a null object is rejected here; validating the contents is left to
                // addnewStock, which gets the current Common.MsLoginUser.
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            LoginUser loginUser = Common.MsLoginUser;
            msResult = addnewStock(msStock, loginUser);
            loginUser = null;
            return msResult;
        }

        /// <summary>
        /// 获得批次对象
        /// </summary>
        /// <param name="batchId">批次ID</param>
        /// <returns></returns>
        public MsStock GetBatchObject(string batchId)
        {
            MsStock msStock = null;
            if (string.IsNullOrEmpty(batchId))
            {
                // Returns null, not an empty MsStock, for a null or empty id, so callers must
                // check for null.
                return msStock;
            }            
            msStock = getBatchObject(batchId);
            return msStock;
        }

        /// <summary>
        /// 放盘点加入资产
        /// </summary>
        /// <param name="recID">对象Id</param>
        /// <param name="operType">操作类型</param>
        /// <param name="msAstQuery">查询条件</param>
        /// <returns></returns>
        public MsResult SaveAssetListByType(int recID, string operType, MsQuery msAstQuery)
        {
            MsResult msResult = new MsResult();
            if (null == recID.ToString())
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            LoginUser loginUser = Common.MsLoginUser;
            // loginUser is read but not passed on; saveAssetListByType receives only the id,
            // operation type and query.
            msResult = saveAssetListByType(recID, operType, msAstQuery);
            loginUser = null;
            return msResult;
        }

        /// <summary>
        /// 保存盘点批次信息
        /// </summary>
        /// <param name="msStock">盘点批次</param>
        /// <returns></returns>
        public MsResult SaveStockBatchInfo(MsStock msStock)
        {
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            LoginUser loginUser = Common.MsLoginUser;
            // The batch id decides the path. When it is null or empty a new batch is created with
            // addnewStockBatch; otherwise only updateStockMemo runs for the existing batch.
            if (string.IsNullOrEmpty(msStock.batchId))
            {
                msResult = addnewStockBatch(msStock, loginUser);
            }
            else
            {
                msResult = updateStockMemo(msStock, loginUser);
            }
            loginUser = null;
            return msResult;
        }

        /// <summary>
        /// 修改盘点批次
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult UpdateStockBatch(MsStock msStock)
        {
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            LoginUser loginUser = Common.MsLoginUser;
            // Unlike SaveStockBatchInfo, this always takes the update path and calls
            // updateStockBatch, whatever batchId holds.
            msResult = updateStockBatch(msStock, loginUser);
            loginUser = null;
            return msResult;
        }

        /// <summary>
        /// 修改盘点备注
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult UpdateStockMemo(MsStock msStock)
        {
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            LoginUser loginUser = Common.MsLoginUser;
            msResult = updateStockMemo(msStock, loginUser);
            loginUser = null;
            return msResult;
        }

        /// <summary>
        /// 重置资产盘点次数、盘点状态为未盘点
        /// </summary>
        /// <returns></returns>
        public MsResult UpdateResetStock()
        {
            MsResult msResult = new MsResult();
            try
            {
                // There is no WHERE clause, so every ASM_A1 row gets ASM_A1_340 = '034002'.
                // SaveHandStock sets the same column to '034001' for the assets it counts.
                string sqlStr = "UPDATE ASM_A1 SET ASM_A1_340='034002' ";
                int iRes = DataAccessor.ExecuteNonQuery(sqlStr);
                // Any positive count means success; a table with no rows yields resultNum "-1".
                if (iRes > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
                sqlStr = null;
                return msResult;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                return msResult;
            }
        }

        /// <summary>
        /// 获取盘点列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsStock> GetStockList(MsQuery msQuery, bool isMustFlow)
        {
            List<MsStock> lstMsStock = new List<MsStock>();
            // " 1=1 " is the neutral filter, so the SQL below stays valid when no queryText is
            // given.
            string tempStr = " 1=1 ";
            if (msQuery != null)
            {
                if (!string.IsNullOrEmpty(msQuery.queryText))
                {
                    tempStr = msQuery.queryText;
                    tempStr = tempStr.Replace("$$batchNumer$$", "ASM_B8_20");
                    tempStr = tempStr.Replace("$$buildDt$$", "ASM_B8_50");
                    // For example, "$$batchNumer$$='PD01'" becomes " 1=1 AND ASM_B8_20='PD01'".
                    tempStr = " 1=1 " + "AND" + " " + tempStr;
                }
            }
            AssetSQL assetSql = new AssetSQL();
            LoginUser loginUser = Common.MsLoginUser;
            string deptId = loginUser.DeptId;//获取用户科室ID
            SysRightInterface sysRightIF = new SysRightInterface();
            //获取权限
            string right = sysRightIF.SysMenuDataRight(loginUser, msQuery.menuId, "1");
            // A right of "admin" adds no restriction. Any other non-empty right is used as a SQL
            // condition on ASM_A1, keeping only batches that hold at least one matching asset with
            // ASM_A1_70 = 0. An empty right adds ASM_B8_10 = 0 instead of leaving the list
            // unfiltered.
            if (!string.IsNullOrEmpty(right))
            {
                if (right != "admin")
                {
                    tempStr = tempStr + " and ASM_B8_10 IN ( SELECT ASM_C4_10 FROM ASM_C4 WHERE ASM_C4_20 IN  (SELECT ASM_A1_10 FROM ASM_A1 WHERE ASM_A1_70=0 AND " + right + ")) ";
                }
            }
            else
            {
                tempStr += " AND ASM_B8_10 = 0";
            }
            WorkFlowInterface wfi = new WorkFlowInterface();
            String modId = "041020"; //盘点
            string workFlowType = wfi.WorkFlowTypeValue(modId).pstring;
            List<MsWorkFlow> lstWf = new List<MsWorkFlow>();
            // The list is filtered to the flow ids the user may audit only when module "041020"
            // uses workflow type "2" and the caller passes isMustFlow. In that case lstWf is
            // filled here and reused for every row.
            if (workFlowType.Equals("2") && isMustFlow == true)
            {
                string flowId = string.Empty;
                lstWf = wfi.GetAuditPrv(loginUser, modId, msQuery.checkState);
                flowId = wfi.GetAuditFlowId(lstWf).pstring;
                tempStr = tempStr + " AND ASM_B8_150 in (" + flowId + ") ";
            }
            //状态名称
            string sqlStr = " select ASM_B8_10 as recId,ASM_B8_30 as stockCode,u1.username as stockUser,ASM_B8_50 as startDate, ASM_B8_60 as stockMemo,ASM_B8_70 as endDate,u2.username as upLoadUser,ASM_B8_140 AS state, S.BAS_A1_40 AS stateName,ASM_B8_150 AS flowId  from asm_b8 left join V_USER u1 on u1.userid=asm_b8_40 left join V_USER u2 on u2.userid=asm_b8_80 left join BAS_A1 S on S.BAS_A1_30=asm_b8_140 where 1=1 and " + tempStr + "  order by ASM_B8_30 desc";
            using (IDataReader reader = DataAccessor.ExecuteReader(sqlStr))
            {
                while (reader.Read())
                {
                    MsStock msStock = new MsStock();
                    msStock.recId = reader["recId"].ToString();
                    msStock.batchNumer = reader["stockCode"].ToString();
                    msStock.buildUserName = reader["stockUser"].ToString();
                    msStock.buildDt = reader["startDate"].ToString();
                    msStock.stockMemo = reader["stockMemo"].ToString();
                    msStock.batchEndDt = reader["endDate"].ToString();
                    msStock.str140 = reader["state"].ToString();
                    msStock.str140Name = reader["stateName"].ToString();
                    msStock.workFlowId = reader["flowId"].ToString();
                    // Workflow details are added per row whenever the type is "2", even when
                    // isMustFlow was false. In that case the audit list is loaded lazily on the
                    // first row that has a flow id.
                    if (workFlowType.Equals("2"))
                    {
                        MsWorkFlow msWorkFlow = new MsWorkFlow();
                        string workFlowId = reader["flowId"].ToString();
                        // An empty flow id or "0" means the row has no workflow, and its workflow
                        // fields stay unset.
                        if (!string.IsNullOrEmpty(workFlowId) && workFlowId != "0")
                        {
                            if (lstWf.Count == 0)
                            {
                                lstWf = wfi.GetAuditPrv(loginUser, modId, msQuery.checkState);
                            }
                            msWorkFlow = wfi.ShowMsWorkFlowById(lstWf, workFlowId);
                            List<MsFlowNode> lstMsFlowNode = new List<MsFlowNode>();
                            lstMsFlowNode = msWorkFlow.msFlowNodeList;
                            if (lstMsFlowNode != null && lstMsFlowNode.Count > 0)
                            {
                                if (lstMsFlowNode != null && lstMsFlowNode.Count > 0)
                                {
                                    // Only the first node in the workflow's node list feeds the
                                    // status, active step name and step id. Flag, category and
                                    // type are worked out from the whole node list.
                                    msStock.currWfmStatus = lstMsFlowNode[0].currWfmStatus;
                                    msStock.activeTacheName = lstMsFlowNode[0].activeTacheName;
                                    msStock.tacheId = lstMsFlowNode[0].tacheId;
                                    msStock.tacheFlag = wfi.GetTacheFlag(lstMsFlowNode, msWorkFlow.flowStatus);
                                    msStock.categoryCode1 = wfi.GetCategoryCodeString(lstMsFlowNode);
                                    msStock.tacheType = wfi.GetTacheType(lstMsFlowNode, msWorkFlow.flowStatus);
                                }
                            }
                        }
                    }
                    lstMsStock.Add(msStock);
                    msStock = null;
                }
            }
            if (lstMsStock.Count > 0)
            {
                // The list is filled completely before setStockObj runs on each entry, so the
                // reader is closed before any further work per item.
                for (int i = 0, j = lstMsStock.Count; i < j; i++)
                {
                    MsStock mps = lstMsStock[i];
                    setStockObj(ref mps);
                }
            }
            loginUser = null;
            return lstMsStock;
        }

        /// <summary>
        /// 获取盘点批次列表
        /// </summary>
        /// <param name="msQuery">查询条件</param>
        /// <returns></returns>
        public List<MsStock> GetBatchStockList(MsQuery msQuery)
        {
            SysCommonInterface sysCommIf = new SysCommonInterface();
            List<MsStock> lstMsStock = new List<MsStock>();
            string tempStr = " 1=1 ";
            if (msQuery != null)
            {
                if (!string.IsNullOrEmpty(msQuery.queryText))
                {
                    tempStr = msQuery.queryText;
                    tempStr = tempStr.Replace("$$batchNumer$$", "ASM_C3_20");
                    // Both placeholders map to ASM_C3_20, so a date condition is compared against
                    // the same column as the batch number.
                    tempStr = tempStr.Replace("$$buildDt$$", "ASM_C3_20");
                    tempStr = " 1=1 " + "AND" + " " + tempStr;
                }
            }

            SysRightInterface sysRightIF = new SysRightInterface();
            LoginUser loginUser = Common.MsLoginUser;

            StringBuilder sbStr = new StringBuilder();
            // DISTINCT is needed because the left joins through ASM_B8, ASM_C4 and ASM_A1 repeat
            // each ASM_C3 row once per matching stock and asset. Those joins let a filter refer to
            // asset columns.
            sbStr.Append(" SELECT DISTINCT ASM_C3_10,ASM_C3_20,ASM_C3_30,ASM_C3_40,ASM_C3_50, ");
            sbStr.Append(" ASM_C3_9990,ASM_C3_9991,ASM_C3_9992,ASM_C3_9993,ASM_C3_9994,ASM_C3_9995 ");
            sbStr.Append(" FROM ASM_C3  ");
            sbStr.Append(" LEFT JOIN ASM_B8 ON ASM_C3.ASM_C3_10=ASM_B8.ASM_B8_20 ");
            sbStr.Append(" LEFT JOIN ASM_C4 ON ASM_B8.ASM_B8_10=ASM_C4.ASM_C4_10 ");
            sbStr.Append(" LEFT JOIN ASM_A1 ON ASM_C4.ASM_C4_20=ASM_A1.ASM_A1_10 ");
            sbStr.Append(" WHERE 1=1  AND ");
            sbStr.Append(tempStr);
            sbStr.Append(" ORDER BY ASM_C3_10 DESC");
            using (IDataReader reader = DataAccessor.ExecuteReader(sbStr.ToString()))
            {
                while (reader.Read())
                {
                    // No column is read from the reader; one MsStock is added per result row and
                    // each is then passed by ref to setStockObjExpAttr.
                    MsStock msStock = new MsStock();
                    lstMsStock.Add(msStock);
                    msStock = null;
                }
            }
            if (lstMsStock.Count > 0)
            {
                for (int i = 0, j = lstMsStock.Count; i < j; i++)
                {
                    MsStock mps = lstMsStock[i];
                    setStockObjExpAttr(ref mps);
                }
            }
            loginUser = null;
            return lstMsStock;
        }

        /// <summary>
        /// 获取盘点所有资产Id
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <returns></returns>
        public string GetStockAstIds(string stockRecId)
        {
            string ids = "";
            if (string.IsNullOrEmpty(stockRecId))
            {
                return ids;
            }            
            // Returns "" rather than null when stockRecId is empty; otherwise getStockAstIds
            // supplies the result.
            ids = getStockAstIds(stockRecId);
            return ids;
        }

        /// <summary>
        /// 获取盘点批次第一次盘点编号
        /// </summary>
        /// <param name="batchid"></param>
        /// <returns></returns>
        public string GetBatchNumber(string batchid)
        {
            string batchNumber = "";
            if (string.IsNullOrEmpty(batchid))
            {
                return batchNumber;
            }
            // Like the other getters in this region, an empty id returns "" without querying.
            batchNumber = getBatchNumber(batchid);
            return batchNumber;            
        }

        /// <summary>
        /// 获取盘点批次方案
        /// </summary>
        /// <param name="batchid"></param>
        /// <returns></returns>
        public string GetBatchMemo(string batchid)
        {
            string strMemo = "";
            if (string.IsNullOrEmpty(batchid))
            {
                return strMemo;
            }
            strMemo = getBatchMemo(batchid);
            return strMemo;
        }

        /// <summary>
        /// 获取盘点次数
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public string GetStockCount(string batchId)
        {
            // Has no empty-id check, unlike its siblings; whatever GetMaxStockCount returns for
            // the id is turned into text.
            return GetMaxStockCount(batchId).ToString();
        }

        #endregion

        /// <summary>
        /// 盘点数据列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetStockAstList(MsQuery msQuery)
        {
            DataSet ds = new DataSet();
            string strFilter = " 1=1 ";
            if (msQuery != null)
            {
                if (!string.IsNullOrEmpty(msQuery.queryText))
                {
                    string tempStr = msQuery.queryText;
                    // $$stockRecId$$ and $$batchId$$ both map to ASM_R8_20, so either name filters
                    // on the same column.
                    tempStr = tempStr.Replace("$$stockRecId$$", "ASM_R8_20");
                    tempStr = tempStr.Replace("$$stockType$$", "ASM_R8_30");
                    tempStr = tempStr.Replace("$$batchId$$", "ASM_R8_20");
                    strFilter = strFilter + "AND" + " " + tempStr;
                }
            }
            // The filter is stored in excelValue before querying, so the field holds the filter
            // from the latest call of this method or GetIndexStockAstList.
            excelValue = strFilter;
            ds = getStockAsts(strFilter);
            return ds;
        }

        /// <summary>
        /// 获取导出报表资产列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataTable GetStockAstListForReport(MsQuery msQuery)
        {
            string tempStr = " 1=1 ";
            if (msQuery != null)
            {
                if (!string.IsNullOrEmpty(msQuery.queryText))
                {
                    tempStr = msQuery.queryText;
                    // Only $$batchId$$ is mapped, to ASM_C4_10; any other token is left in the SQL
                    // text unchanged.
                    tempStr = tempStr.Replace("$$batchId$$", "ASM_C4_10");
                    tempStr = " 1=1 " + "AND" + " " + tempStr;
                }
            }
            DataTable dtb = new DataTable();
            // initStockReportTable must create every Chinese-named column assigned in the loop
            // below, or the DataRow indexer throws.
            initStockReportTable(ref dtb);
            StringBuilder tempSb = new StringBuilder();
            // The Id column joins batch and asset, so batch 5 and asset 12 give "5_12". Cstr, iif
            // and IsNull are the SQL dialect this query is written in.
            tempSb.Append(" SELECT Cstr(C.ASM_C4_10)+'_'+Cstr(C.ASM_C4_20) as Id, ");
            tempSb.Append(" C.ASM_C4_10, C.ASM_C4_20 AS assetId,C.ASM_C4_30 AS assetCode,");
            tempSb.Append(" C.ASM_C4_40 AS oriAssetCode,C.ASM_C4_70 AS assetTypeName,C.ASM_C4_90 AS categoryName,");
            tempSb.Append(" C.ASM_C4_180 AS adminDeptName,C.ASM_C4_190 AS shebeiCode,C.ASM_C4_200 AS strand, ");
            tempSb.Append(" C.ASM_C4_220 AS savePlace,C.ASM_C4_300 AS providerName,");
            tempSb.Append(" M.BAS_A1_40 AS unitName,C.ASM_C4_250 AS insDT, ");
            tempSb.Append(" C.ASM_C4_50 AS assetName,C.ASM_C4_150 AS statusCode,");
            tempSb.Append(" C.ASM_C4_160 AS statusName,C.ASM_C4_230 AS oriWorth,");
            tempSb.Append(" C.ASM_C4_110 AS useDeptId,C.ASM_C4_120 AS deptName,C.ASM_C4_320 AS jingWorth,");
            tempSb.Append(" C.ASM_C4_280 AS pactNum, C.ASM_C4_130 AS userId,C.ASM_C4_140 AS userName,");
            tempSb.Append(" ASM_R8.ASM_R8_30 AS stockState,K.BAS_A1_40 AS stockStateName,");
            tempSb.Append(" ASM_R8.ASM_R8_40 AS stockDate,ASM_R8.ASM_R8_50 AS stockMemo,");
            // Null counts become 0. DIFFCOUNTS is actual minus expected, so 3 counted against 5
            // expected gives -2.
            tempSb.Append(" iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100) AS YPCOUNTS,");
            tempSb.Append(" iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) AS SPCOUNTS,");
            tempSb.Append(" (iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) - iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100)) AS DIFFCOUNTS ");
            tempSb.Append(" FROM (((ASM_C4 C");
            // The RIGHT JOIN keeps every ASM_R8 row. A result row with no matching ASM_C4 row has
            // empty asset columns and counts of 0.
            tempSb.Append(" RIGHT JOIN ASM_R8 ON C.ASM_C4_20=ASM_R8.ASM_R8_10 AND C.ASM_C4_10=ASM_R8.ASM_R8_20)");
            // BAS_A1 is joined twice: K gives the name for the result state in ASM_R8_30, and M
            // gives the unit name for ASM_C4_330.
            tempSb.Append(" LEFT JOIN BAS_A1 K ON ASM_R8.ASM_R8_30=K.BAS_A1_30)");
            tempSb.Append(" LEFT JOIN BAS_A1 M ON M.BAS_A1_30=C.ASM_C4_330) ");
            tempSb.Append(" WHERE ").Append(tempStr);
            DataSet dsSource = DataAccessor.ExecuteDataSet(tempSb.ToString());
            tempSb.Clear();
            DataTable dtbSource = dsSource.Tables[0];
            DataRow orow;
            DataRow nrow;
            for (int i = 0, j = dtbSource.Rows.Count; i < j; i++)
            {
                // Each source row is copied to the report table as text; a database null becomes
                // an empty string through ToString.
                orow = dtbSource.Rows[i];
                nrow = dtb.NewRow();
                nrow["资产Id"] = orow["assetId"].ToString();
                nrow["资产编号"] = orow["assetCode"].ToString();
                nrow["旧资产编号"] = orow["oriAssetCode"].ToString();
                nrow["资产名称"] = orow["assetName"].ToString();
                nrow["资产类别"] = orow["assetTypeName"].ToString();
                nrow["资产分类"] = orow["categoryName"].ToString();
                nrow["资产状态"] = orow["statusName"].ToString();

                nrow["使用部门"] = orow["deptName"].ToString();
                nrow["使用人员"] = orow["userName"].ToString();

                nrow["原值"] = orow["oriWorth"].ToString();
                nrow["购置日期"] = orow["insDT"].ToString();
                nrow["计量单位"] = orow["unitName"].ToString();
                nrow["管理部门"] = orow["adminDeptName"].ToString();

                nrow["设备编号"] = orow["shebeiCode"].ToString();
                nrow["规格型号"] = orow["strand"].ToString();
                nrow["存放地点"] = orow["savePlace"].ToString();
                nrow["供应商名称"] = orow["providerName"].ToString();

                nrow["盘点状态"] = orow["stockStateName"].ToString();
                nrow["盘点时间"] = orow["stockDate"].ToString();
                nrow["盘点说明"] = orow["stockMemo"].ToString();

                nrow["应盘数量"] = orow["YPCOUNTS"].ToString();
                nrow["实盘数量"] = orow["SPCOUNTS"].ToString();
                nrow["差异数量"] = orow["DIFFCOUNTS"].ToString();
                dtb.Rows.Add(nrow);
            }
            return dtb;
        }

        /// <summary>
        /// 获取首页穿透资产列表
        /// </summary>
        /// <param name="msQuery">查询条件</param>
        /// <param name="unionBatchId">盘点批次</param>
        /// <returns></returns>
        public DataSet GetIndexStockAstList(MsQuery msQuery, string unionBatchId)
        {
            string tempStr = " 1=1 ";
            if (msQuery != null)
            {
                if (!string.IsNullOrEmpty(msQuery.queryText))
                {
                    tempStr = msQuery.queryText;
                    tempStr = tempStr.Replace("$$stockType$$", "STOCKTYPE");
                    tempStr = tempStr.Replace("$$stockStatus$$", "STOCKSTATUS");
                    tempStr = tempStr.Replace("$$batchId$$", "ASM_C4_10");
                    // STOCKTYPE and STOCKSTATUS are column names, not table columns, so the filter
                    // must suit whatever query getIndexStockAsts wraps it in.
                    tempStr = " 1=1 " + " " + "AND" + " " + tempStr;
                }
            }
            // Stores this filter in excelValue before the query, replacing any value set by
            // GetStockAstList.
            excelValue = tempStr;
            return getIndexStockAsts(tempStr, unionBatchId);
        }

        /// <summary>
        /// 获取盘点批次对象
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsStock GetStockObjectByID(string batchId)
        {
            MsStock msStock = null;
            if (string.IsNullOrEmpty(batchId))
            {
                // An empty batch id returns null without querying; otherwise getStockObjectByID
                // looks up the batch.
                return msStock;
            } 
            msStock = getStockObjectByID(batchId);
            return msStock;
        }

        /// <summary>
        /// 获取盘点批次对象
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <returns></returns>
        public MsStock GetStockObject(string stockRecId)
        {
            MsStock msStock = null;
            if (string.IsNullOrEmpty(stockRecId))
            {
                return msStock;
            }
            msStock = getStockObject(stockRecId);
            return msStock;
        }

        /// <summary>
        /// 手工盘点
        /// </summary>
        /// <param name="batAst">盘点资产</param>
        /// <returns></returns>
        public MsResult SaveHandStock(MsBatchAsset batAst)
        {
            MsResult msResult = new MsResult();
            StringBuilder strBuilder = new StringBuilder();
            List<string> lstSql = new List<string>();
            // batAst itself is dereferenced before the try block, so a null argument throws
            // instead of returning an MsResult.
            if (string.IsNullOrEmpty(batAst.assetId) || string.IsNullOrEmpty(batAst.batchId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            try
            {
                LoginUser loginUser = Common.MsLoginUser;
                // A single timestamp is taken once and written to both ASM_A1_440 and ASM_C4_370,
                // so the asset and the batch line share the same count time.
                string sysTime = DateLib.GetSysCurDateTime(FormatType.second);
                string assetIdList = toNumericIdList(batAst.assetId);
                strBuilder.Append("UPDATE ASM_A1 SET ASM_A1_340='034001',ASM_A1_440='" + sysTime + "'" + "  WHERE " + " ASM_A1_10 IN (" + assetIdList + ")");
                lstSql.Add(strBuilder.ToString());
                strBuilder.Clear();

                // The split uses the normalised list, so every id in the loop is a plain integer.
                string[] aryAllAstId = assetIdList.Split(',');
                string astId = string.Empty;
                int iStockTimes = 0;
                for (int i = 0; i < aryAllAstId.Length; i++)
                {
                    astId = aryAllAstId[i];
                    // The count is read now, while the SQL is being built, and incremented in the
                    // text. For example, an asset counted twice before gets ASM_A1_800 = 3. If an
                    // id appears twice in the list, both statements write the same value.
                    iStockTimes = getAssetStockNumber(astId) + 1;
                    strBuilder.Append("UPDATE ASM_A1 SET ASM_A1_800=" + iStockTimes + "" + "  WHERE " + " ASM_A1_10 =" + astId + "");
                    lstSql.Add(strBuilder.ToString());
                    strBuilder.Remove(0, strBuilder.ToString().Length);//使用完myStringBuilder，然后把它重置为空字符串：
                }
                // Marks the batch lines as fully found: the actual quantity ASM_C4_340 is copied
                // from the expected quantity ASM_C4_100. State, remark and extra fields go through
                // toSqlText so embedded quotes stay inside the literal.
                strBuilder.Append("UPDATE ASM_C4 SET ASM_C4_340=ASM_C4_100 ,");
                strBuilder.Append(" ASM_C4_360='" + toSqlText(batAst.stockState) + "',ASM_C4_370='" + sysTime + "',ASM_C4_380='" + toSqlText(batAst.stockRemark) + "' ,");
                strBuilder.Append(" ASM_C4_970='" + toSqlText(loginUser.UserId) + "',ASM_C4_980='" + toSqlText(batAst.str980) + "',ASM_C4_990='" + toSqlText(batAst.str990) + "' ");
                
                strBuilder.Append(" WHERE ASM_C4_10='" + toSqlText(batAst.batchId) + "' AND ASM_C4_20 IN (" + assetIdList + ")");
                lstSql.Add(strBuilder.ToString());
                strBuilder.Clear();
                // The ASM_A1 status update, the per-asset counters and the ASM_C4 update are all
                // handed over together in the order they were added.
                int iRes=DataAccessor.ExecuteNonQuery(lstSql);
                if (iRes > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "手工盘点成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
                lstSql = null;
                strBuilder = null;
                return msResult;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                return msResult;
            }
        }

        /// <summary>
        /// 未盘次数、未盘科室+未盘数量 ，出库资产
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetStockAstForOut(MsQuery msQuery)
        {
            string strFilter = " 1=1 ";
            if (msQuery != null)
            {
                if (!string.IsNullOrEmpty(msQuery.queryText))
                {
                    string tempStr = msQuery.queryText;
                    // $$stockRecId$$ maps to ASM_C4_10, the batch column, and getStockAstForOut
                    // receives the finished filter.
                    tempStr = tempStr.Replace("$$stockRecId$$", "ASM_C4_10");
                    strFilter = strFilter + "AND" + " " + tempStr;
                }
            }
            return getStockAstForOut(strFilter);

        }

        /// <summary>
        /// An updateStatus of "0" returns assets still waiting for changes; any other value,
        /// including null, returns assets already changed.
        /// </summary>
        public List<MsModifyAst> GetStoctUpdateAsts(MsQuery msQuery, string updateStatus)
        {
            List<MsModifyAst> lstAst = new List<MsModifyAst>();
            if (updateStatus == "0")
                lstAst = getPrepareUpdateAsts(msQuery);
            else
                lstAst = getUpdatedAsts(msQuery);
            return lstAst;
        }

        /// <summary>
        /// 修改资产信息
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <param name="assetIds"></param>
        /// <param name="assetCodes"></param>
        /// <returns></returns>
        public MsResult UpdateStockAsts(string stockRecId, string assetIds, string assetCodes)
        {
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(stockRecId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // Only stockRecId is checked; assetIds and assetCodes are passed on to updateStockAst
            // unchecked.
            msResult = updateStockAst(stockRecId, assetIds, assetCodes);
            return msResult;
        }

        public MsResult DealStockInfo(string stockRecId, MsStock msStock, List<MsModifyAst> lstModAst)
        {
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(stockRecId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            LoginUser loginUser = Common.MsLoginUser;
            // Records the current user in ASM_B8_80, the column GetStockList shows as upLoadUser.
            // This runs as its own statement before the later steps.
            string sqlStr = "UPDATE ASM_B8 SET ASM_B8_80='" + toSqlText(loginUser.UserId) + "' WHERE ASM_B8_10='" + toSqlText(stockRecId) + "'";
            int rowCount = DataAccessor.ExecuteNonQuery(sqlStr);
            // If no ASM_B8 row matches the id, processing stops with "-1" and neither later step
            // runs.
            if (!(rowCount > 0))
            {
                msResult.resultNum = "-1";
                msResult.resultMsg = "操作失败！";
                return msResult;
            }
            msResult = dealStockData(stockRecId, msStock);
            // Modified asset data is saved only when dealStockData returns a resultNum that parses
            // to a positive number. A non-numeric resultNum makes int.Parse throw, and it is not
            // caught here.
            if (int.Parse(msResult.resultNum) > 0)
            {
                msResult = saveModifyAstInfo(stockRecId, lstModAst);
            }
            return msResult;
        }

        /// <summary>
        /// 将逗号分隔的ID串规范为数字ID列表
        /// </summary>
        private static string toNumericIdList(string ids)
        {
            // Each part is trimmed and parsed as a long. For example, " 12, 007,3" becomes
            // "12,7,3", while an empty part, as in "12,,3", or a non-numeric one throws a
            // FormatException.
            List<string> lstId = new List<string>();
            foreach (string part in ids.Split(','))
            {
                lstId.Add(long.Parse(part.Trim()).ToString());
            }
            return string.Join(",", lstId);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string toSqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal, for example
            // "O'Neil" becomes "O''Neil". Null is returned unchanged and so adds nothing inside
            // the quotes.
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
