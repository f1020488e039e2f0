/*
 * Implements the public IStock members for stock-count batches and the assets listed in them. Most
 * methods check their input, read the logged-in LoginUser from the web session and hand off to
 * private helpers of this partial class, which build SQL text and run it through DataAccessor.
 * Query methods take an MsQuery whose queryText carries $$placeholder$$ tokens. Each method swaps
 * those tokens for its own table's column names, appends the result verbatim to a " 1=1 " filter,
 * then narrows it by data rights and, for run lists, by workflow approval. Write methods report
 * through MsResult, using "-999" for a missing argument, "-1" when nothing changed and "-990" for
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Text.RegularExpressions;

using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产盘点管理
    /// </summary>
    public partial class StockSQL : IStock
    {
        #region  实现资产盘点管理接口

        /// <summary>
        /// 增加盘点资产
        /// </summary>
        public MsResult UpdNewStockAssets(string batchId,string assetIds)
        {
            // Copies the given assets from ASM_A1 into the batch as new ASM_C4 rows, resolving
            // lookup texts through joins at copy time. Both arguments are pasted into SQL
            // unquoted, so they must pass isSqlIdList first. An empty or rejected argument returns
            // resultBool false with no message.
            MsResult msResult = new MsResult();
            msResult.resultBool = false;

            if (string.IsNullOrEmpty(assetIds)) { return msResult; }
            if (string.IsNullOrEmpty(batchId)) { return msResult; }
            if (!isSqlIdList(batchId) || !isSqlIdList(assetIds)) { return msResult; }
            try
            {
                List<string> sqlList = new List<string>();
                StringBuilder strBuilder = new StringBuilder();
                string[] sysFields = SessionExt.GetSysFieldSQL("ASM_C4");
                //必须添加的参数判断
                int rowCount = -1;
                // Counts how many of the listed assets are already in this batch; rowCount stays
                // -1 if the reader yields no row.
                string querySql = "select count(*) from asm_c4 where asm_c4_10=" + batchId + " and asm_c4_20 in (" + assetIds + ")";
                using (IDataReader idr = DataAccessor.ExecuteReader(querySql))
                {
                    if (idr.Read())
                    {
                        rowCount = int.Parse(idr[0].ToString());
                    }
                }
                // Rows are inserted only when none of the listed assets is present. For batch 12
                // and ids "3,7", if 7 is already recorded the count is 1, neither asset is added,
                // and the else branch supplies the message.
                if (rowCount == 0)
                {
                    strBuilder.Append(" INSERT INTO ASM_C4 (ASM_C4_10,ASM_C4_20, ASM_C4_30,ASM_C4_40,ASM_C4_50, ");
                    strBuilder.Append(" ASM_C4_60,ASM_C4_70,ASM_C4_80, ASM_C4_90,ASM_C4_100,ASM_C4_110, ASM_C4_120,");
                    strBuilder.Append(" ASM_C4_130,ASM_C4_140, ASM_C4_150,ASM_C4_160,ASM_C4_170, ");
                    strBuilder.Append(" ASM_C4_180,ASM_C4_190,ASM_C4_200, ASM_C4_210,ASM_C4_220,");
                    strBuilder.Append(" ASM_C4_230,ASM_C4_240,ASM_C4_250,");
                    strBuilder.Append(" ASM_C4_260, ASM_C4_300,ASM_C4_310,ASM_C4_320, ");
                    strBuilder.Append(" ASM_C4_330,ASM_C4_350,ASM_C4_360, ASM_C4_390,ASM_C4_400,");
                    strBuilder.Append(" ASM_C4_410, ASM_C4_420, ASM_C4_430, ASM_C4_440,");
                    strBuilder.Append(" ASM_C4_450,ASM_C4_460,ASM_C4_470, ASM_C4_480,ASM_C4_490,");
                    strBuilder.Append(" ASM_C4_500, ASM_C4_510, ASM_C4_520, ASM_C4_530,");
                    strBuilder.Append(" ASM_C4_540,ASM_C4_550,ASM_C4_560, ASM_C4_570,ASM_C4_580,");
                    strBuilder.Append(" ASM_C4_590, ASM_C4_600, ASM_C4_610, ASM_C4_620,");
                    strBuilder.Append(" ASM_C4_630,ASM_C4_640,ASM_C4_650, ASM_C4_660,ASM_C4_670,");
                    strBuilder.Append(" ASM_C4_680, ASM_C4_690, ASM_C4_700, ASM_C4_710,");
                    strBuilder.Append(" ASM_C4_720,ASM_C4_730,ASM_C4_740, ASM_C4_750,ASM_C4_760,");
                    strBuilder.Append(" ASM_C4_770, ASM_C4_780, ASM_C4_790, ASM_C4_800,");
                    strBuilder.Append(" ASM_C4_810,");
                    strBuilder.Append(sysFields[0]);
                    // INSERT ... SELECT matches columns by position, not by the AS aliases, so
                    // each SELECT item must keep the same place as its target column above. Adding
                    // a column means adding it to both lists at the same index. The sysFields pair
                    // closes both lists the same way.
                    strBuilder.Append(")  SELECT ");
                    strBuilder.Append(batchId);
                    strBuilder.Append(',');
                    strBuilder.Append("ASM_A1.ASM_A1_10 AS ASSETID, ASM_A1.ASM_A1_20 AS ASSETCODE,");
                    strBuilder.Append(" ASM_A1.ASM_A1_30 AS ASSETOLDCODE,ASM_A1.ASM_A1_50 AS ASSETNAME, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_60 AS ASSETTYPE, F.BAS_A1_40 AS ASSETTYPENAME,");
                    strBuilder.Append(" S.DIC_A4_30 AS ASSETCATECODE, S.DIC_A4_40 AS ASSETCATENAME,");
                    strBuilder.Append(" ASM_A1.ASM_A1_90 AS AMOUNT,ASM_A1.ASM_A1_100 AS USEDEPTID, ");
                    strBuilder.Append(" I.DEPTNAME AS USEDEPTNAME,ASM_A1.ASM_A1_110 AS USEUSERID,");
                    strBuilder.Append("H.USERNAME AS USEUSERNAME, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_120 AS ASSETSTATUS,");
                    strBuilder.Append("G.BAS_A1_40 AS ASSETSTATUSNAME, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_160 AS ADMINDEPTID, ");
                    strBuilder.Append(" K.DEPTNAME AS ADMINDEPTNAME,");
                    strBuilder.Append("ASM_A1.ASM_A1_220 AS SERIALNO,ASM_A1.ASM_A1_210 AS MODELNO, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_260 AS ADDRESSID,");
                    // isnull on both parts keeps the concatenation from becoming NULL when either
                    // the lookup text or the free-text part is missing.
                    strBuilder.Append("isnull(L.DIC_A5_40,'')+isnull(ASM_A1.ASM_A1_580,'') AS ADDRESSNAME,");
                    strBuilder.Append(" ASM_A1.ASM_A1_270 AS ORIWORTH, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_320 AS DIC2, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_290 AS DRAWDT, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_330 AS DIC3, ");
                    strBuilder.Append("isnull(P.PVD_A1_20,'')+isnull(ASM_A1.ASM_A1_540,'') AS SUPPLYUNITS,");
                    strBuilder.Append("ASM_A1.ASM_A1_80 AS ASSETCATEID,");
                    strBuilder.Append("ASM_A1.ASM_A1_800 AS PUREWORTH, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_250 AS UNIT, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_560 AS memo, ");
                    // By position this constant lands in ASM_C4_360, so every newly added asset
                    // starts with '009001' there. That is the column getStockAsts reads as
                    // STOCKTYPE.
                    strBuilder.Append("'009001' AS STOCKSTATE, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_360 AS dic6,");
                    strBuilder.Append(" ASM_A1.ASM_A1_410 AS date1,ASM_A1.ASM_A1_500 AS purchaseDt, ");
                    strBuilder.Append("ASM_A1.ASM_A1_510 AS assetPurpose,ASM_A1.ASM_A1_520 AS brand,");
                    strBuilder.Append("ASM_A1.ASM_A1_530 AS factoryName, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_550 AS depreciationDt,");
                    strBuilder.Append("ASM_A1.ASM_A1_570 AS str7,");
                    strBuilder.Append(" A170.BAS_A1_40 AS addModeName, ");
                    strBuilder.Append(" A180.BAS_A1_40 AS exitModeName,");
                    strBuilder.Append("A250.BAS_A1_40 AS measureUnitName,");
                    strBuilder.Append(" ASM_A1.ASM_A1_280 AS oriWorthDesc, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_300 AS supplierId,");
                    // The empty literal fills ASM_C4_520 so that the later items keep their
                    // positions.
                    strBuilder.Append("'',ASM_A1.ASM_A1_350 AS dic5, ");
                    strBuilder.Append("A350.BAS_A1_40 AS dic5Name,A360.BAS_A1_40 AS dic6Name,");
                    strBuilder.Append(" ASM_A1.ASM_A1_170 AS addMode, ASM_A1.ASM_A1_180 AS exitMode,");
                    strBuilder.Append("ASM_A1.ASM_A1_370 AS dic7,");
                    strBuilder.Append("ASM_A1.ASM_A1_590 AS str9, ASM_A1.ASM_A1_600 AS str10,");
                    strBuilder.Append("ASM_A1.ASM_A1_610 AS str11,ASM_A1.ASM_A1_620 AS str12, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_630 AS str13,");
                    strBuilder.Append("ASM_A1.ASM_A1_640 AS str14,ASM_A1.ASM_A1_650 AS str15, ");
                    strBuilder.Append("ASM_A1.ASM_A1_660 AS str16,ASM_A1.ASM_A1_670 AS str17,");
                    strBuilder.Append("ASM_A1.ASM_A1_680 AS str18, ASM_A1.ASM_A1_690 AS str19,");
                    strBuilder.Append("ASM_A1.ASM_A1_700 AS str20,ASM_A1.ASM_A1_710 AS str21, ");
                    strBuilder.Append(" ASM_A1.ASM_A1_720 AS str22,ASM_A1.ASM_A1_730 AS str23,");
                    strBuilder.Append("ASM_A1.ASM_A1_740 AS str24, ASM_A1.ASM_A1_750 AS str25,");
                    strBuilder.Append("ASM_A1.ASM_A1_760 AS str26,ASM_A1.ASM_A1_770 AS str27, ");
                    strBuilder.Append("ASM_A1.ASM_A1_780 AS str28,ASM_A1.ASM_A1_790 AS str29,");
                    strBuilder.Append("ASM_A1.ASM_A1_800 AS str30,");
                    strBuilder.Append("ASM_A1.ASM_A1_420 AS date2,");
                    strBuilder.Append(sysFields[1]);
                    strBuilder.Append(" FROM ASM_A1 ");
                    strBuilder.Append(" LEFT JOIN BAS_A1 F ON ASM_A1_60=F.BAS_A1_30 ");
                    strBuilder.Append(" LEFT JOIN BAS_A1 G ON ASM_A1_120=G.BAS_A1_30 ");
                    strBuilder.Append(" LEFT JOIN DIC_A4 S ON ASM_A1_80=S.DIC_A4_10 ");
                    strBuilder.Append(" LEFT JOIN DIC_A5 L ON ASM_A1_260=L.DIC_A5_10 ");
                    strBuilder.Append(" LEFT JOIN V_USER H ON ASM_A1_110=H.USERID ");
                    strBuilder.Append(" LEFT JOIN V_DEPT I ON ASM_A1_100=I.DEPTID ");
                    strBuilder.Append(" LEFT JOIN V_DEPT K ON ASM_A1_160=K.DEPTID ");
                    strBuilder.Append(" LEFT JOIN PVD_A1 P ON ASM_A1_300=P.PVD_A1_10 ");
                    strBuilder.Append(" LEFT JOIN BAS_A1 A170 ON ASM_A1_170=A170.BAS_A1_30  ");
                    strBuilder.Append(" LEFT JOIN BAS_A1 A180 ON ASM_A1_180=A180.BAS_A1_30  ");
                    strBuilder.Append(" LEFT JOIN BAS_A1 A250 ON ASM_A1_250=A250.BAS_A1_30  ");
                    strBuilder.Append(" LEFT JOIN BAS_A1 A350 ON ASM_A1_350=A350.BAS_A1_30  ");
                    strBuilder.Append(" LEFT JOIN BAS_A1 A360 ON ASM_A1_360=A360.BAS_A1_30  ");
                    strBuilder.Append(" where asm_a1_10 in(");
                    strBuilder.Append(assetIds);
                    strBuilder.Append(")");

                    querySql = strBuilder.ToString();
                    sqlList.Add(querySql);
                    // A zero count here leaves resultBool false and produces the duplicate-insert
                    // message.
                    rowCount = DataAccessor.ExecuteNonQuery(sqlList);

                    if (rowCount > 0)
                    {
                        msResult.resultBool = true;
                        msResult.resultMsg = "增加盘点资产成功！";
                    }
                    else
                    {
                        msResult.resultMsg = "插入重复资产，增加盘点资产失败!";
                    }
                }
                else
                {
                    msResult.resultMsg = "不存在这个盘点批次！";
                }

            }
            catch (Exception ex)
            {
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 删除盘点资产
        /// </summary>
        public MsResult DeleteStockAssets(string batchId, string assetIds)
        {
            // Removes the listed assets from one batch with a single DELETE, after the same empty
            // and isSqlIdList checks as the insert. Success needs at least one removed row, so ids
            // that are not in the batch give the failure message.
            MsResult msResult = new MsResult();
            msResult.resultBool = false;

            if (string.IsNullOrEmpty(assetIds)) { return msResult; }
            if (string.IsNullOrEmpty(batchId)) { return msResult; }
            if (!isSqlIdList(batchId) || !isSqlIdList(assetIds)) { return msResult; }

            try
            {
                List<string> sqlList = new List<string>();
                string querySql = "delete asm_c4 where asm_c4_10=" + batchId + " and asm_c4_20 in(" + assetIds + ")";
                sqlList.Add(querySql);
                int rowCount = DataAccessor.ExecuteNonQuery(sqlList);

                if (rowCount > 0)
                {
                    msResult.resultBool = true;
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultMsg = "删除失败！";
                }

            }
            catch (Exception ex)
            {
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 判断是否仅由数字、逗号、引号和空白组成的编号列表
        /// </summary>
        private static bool isSqlIdList(string value)
        {
            // Accepts only digits, commas, single quotes and whitespace. "3,7" and "'3','7'" pass,
            // while anything containing letters, semicolons or dashes fails, and so does an empty
            // or null string.
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^[0-9,'\s]+$");
        }

        /// <summary>
        /// 保存资产盘点批次信息
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult SaveStockInfo(MsStock msStock)
        {
            // Rejects a null object with "-999"; otherwise passes it with the session user to
            // addnewStock and returns that result unchanged.
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            LoginUser lgUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            msResult = addnewStock(msStock, lgUser);

            lgUser = null;

            return msResult;
        }

        /// <summary>
        /// 获取资产盘点批次信息
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsStock GetBatchObject(string batchId)
        {
            // Returns null for an empty id without querying; otherwise returns whatever
            // getBatchObject builds.
            MsStock msStock = null;
            if (string.IsNullOrEmpty(batchId)) return msStock;
            msStock = getBatchObject(batchId);

            return msStock;
        }
        /// <summary>
        /// 把选择对象 或查询获取到的资产保存到 盘点资产表中
        /// </summary>
        /// <param name="recID"></param>
        /// <param name="operType"></param>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public MsResult SaveAssetListByType(int recID, string operType, MsQuery msAstQuery)
        {
            // Hands recID, operType and msAstQuery to saveAssetListByType and returns its result
            // unchanged.
            MsResult msResult = new MsResult();
            if (null == recID.ToString())
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            LoginUser lgUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            msResult = saveAssetListByType(recID, operType, msAstQuery);

            lgUser = null;

            return msResult;
            
        }

        /// <summary>
        /// 添加新的资产盘点批次信息
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult SaveStockBatchInfo(MsStock msStock)
        {
            // An empty batchId means a new batch and goes to addnewStockBatch. Otherwise only the
            // memo of the existing batch changes, through updateStockMemo, so other fields of
            // msStock are ignored on edit.
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            LoginUser lgUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            if(string.IsNullOrEmpty(msStock.batchId))
            {
                msResult = addnewStockBatch(msStock, lgUser);
            }
            else
            {//修改

                msResult = updateStockMemo(msStock, lgUser);
            }

            lgUser = null;

            return msResult;
        }

        /// <summary>
        /// Same null guard as the other save methods; the close-out work, including the asset
        /// updates and the log, happens in updateStockBatch.
        /// </summary>
        public MsResult UpdateStockBatch(MsStock msStock)
        {
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            LoginUser lgUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            msResult = updateStockBatch(msStock, lgUser);

            lgUser = null;
            return msResult;
        }

        /// <summary>
        /// 修改资产盘点批次信息：仅修改说明字符串
        /// </summary>
        /// <param name="msStock"></param>
        /// <returns></returns>
        public MsResult UpdateStockMemo(MsStock msStock)
        {
            // Same path as the edit branch of SaveStockBatchInfo.
            MsResult msResult = new MsResult();
            if (null == msStock)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            LoginUser lgUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            msResult = updateStockMemo(msStock, lgUser);

            lgUser = null;
            return msResult;
        }

        /// <summary>
        /// 重置资产表中的盘点状态
        /// </summary>
        public MsResult UpdateResetStock()
        {
            // The statement has no WHERE clause, so every ASM_A1 row gets ASM_A1_340 = '034002'.
            // Only an empty asset table yields zero affected rows and the "-1" result.
            MsResult msResult = new MsResult();
            try
            {
                string sqlText = "UPDATE ASM_A1 SET ASM_A1_340='034002' ";
                int rowCount = DataAccessor.ExecuteNonQuery(sqlText);

                if (rowCount > 0)
                {
                    msResult.resultNum = "1";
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
        /// 获取资产盘点批次列表
        /// </summary>
        public List<MsStock> GetStockList(MsQuery msQuery,bool isMustFlow)
        {
            // Lists count runs from ASM_B8, highest ASM_B8_30 first. Results are restricted by the
            // query text, by the user's menu data rights and, when requested, by the workflows the
            // user may approve.
            List<MsStock> msStockList = new List<MsStock>();

            string querySql = " 1=1 ";
            //搜索替换
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                // Placeholders map to ASM_B8 columns, and the rest of queryText enters the SQL
                // unchanged.
                queryText = queryText.Replace("$$batchNumer$$", "ASM_B8_20");
                queryText = queryText.Replace("$$buildDt$$", "ASM_B8_50");
                queryText = queryText.Replace("$$stockUserId$$", "ASM_B8_40");
                queryText = queryText.Replace("$$stockPiCi$$", "ASM_B8_30");
                querySql = querySql + "AND " + queryText;
            }

            MsStock msa;
            AssetSQL astSql = new AssetSQL();
            
            LoginUser lgUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string userDeptStr = lgUser.DeptId;
            SysRightInterface sysRit = new SysRightInterface();
            string dataRightStr = sysRit.SysMenuDataRight(lgUser, msQuery.menuId,"1");

            // There are three outcomes. "admin" or the literal "( (1 = 1) )" adds nothing; any
            // other right keeps only runs containing at least one asset with ASM_A1_70 = 0 that
            // satisfies the right; an empty right adds ASM_B8_10 = 0.
            if (!string.IsNullOrEmpty(dataRightStr))
            {
                if (dataRightStr == "admin")
                {
                }
                else
                {
                    if (dataRightStr.Equals("( (1 = 1) )"))
                    {
                    }
                    else
                    {
                        querySql += " and ASM_B8_10 IN ( SELECT ASM_C4_10 FROM ASM_C4 WHERE ASM_C4_20 IN " +
                            " (SELECT ASM_A1_10 FROM ASM_A1 WHERE ASM_A1_70=0 AND " + dataRightStr + ")) ";
                    }
                }
            }
            else
            { //如果没有配置权限则不允许操作任何数据
                querySql += " AND ASM_B8_10 = 0";
            }
            
            #region  工作流

            WorkFlowInterface workflowitem = new WorkFlowInterface();
            List<MsWorkFlow> msWorkFlowList = new List<MsWorkFlow>();
            string typeId="041020";
            string flowFlage = workflowitem.WorkFlowTypeValue(typeId).pstring;
            // The approval filter applies only when the workflow type value is "2" and isMustFlow
            // is true. The per-row workflow details below need only the "2" value.
            if (flowFlage.Equals("2") && isMustFlow)
            {//前提 ：公司默认审批 并且判断 该类型是否层审批(值：2)
                string workFlowIds = string.Empty;
                msWorkFlowList = workflowitem.GetAuditPrv(lgUser, typeId, msQuery.checkState);
                workFlowIds = workflowitem.GetAuditFlowId(msWorkFlowList).pstring;
                // workFlowIds is pasted inside IN ( ), so the statement parses only when it is a
                // non-empty comma list.
                querySql = querySql + " AND ASM_B8_150 in (" + workFlowIds + ") ";
            }
            #endregion

            string sqlText = " select ASM_B8_10 as recId,ASM_B8_30 as stockCode,u1.username as stockUser,"
                            + "ASM_B8_50 as startDate, ASM_B8_60 as stockMemo,ASM_B8_70 as endDate,u2.username as upLoadUser,"
                            + "ASM_B8_140 AS state, S.BAS_A1_40 AS stateName,ASM_B8_150 AS flowId "
                            + " from asm_b8 left join V_USER u1 on u1.userid=asm_b8_40 left join V_USER u2 on u2.userid=asm_b8_80 "
                            + "left join BAS_A1 S on S.BAS_A1_30=asm_b8_140 where 1=1 and " + querySql + "  order by ASM_B8_30 desc";
            // Columns are read back by the aliases in sqlText, so renaming an alias means changing
            // the matching idr read below.
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlText))
            {
                while (idr.Read())
                {
                    MsStock msStock = new MsStock();
                    msStock.recId = idr["recId"].ToString();
                    msStock.batchNumer = idr["stockCode"].ToString();
                    msStock.buildUserName = idr["stockUser"].ToString();
                    msStock.buildDt = idr["startDate"].ToString();
                    msStock.stockMemo = idr["stockMemo"].ToString();
                    msStock.batchEndDt = idr["endDate"].ToString();
                    // str140 and str140Name hold the ASM_B8_140 state code and its BAS_A1_40 text;
                    // updateStockBatch sets that same column when a run is closed.
                    msStock.str140 = idr["state"].ToString();
                    msStock.str140Name = idr["stateName"].ToString();
                    msStock.workFlowId = idr["flowId"].ToString();

                    // This applies to rows tied to a workflow, meaning flowId is neither empty nor
                    // "0". The audit list is fetched once, lazily, when the filter step above did
                    // not load it, and the first flow node supplies the status, step name and
                    // flags.
                    if (flowFlage.Equals("2"))
                    {
                        MsWorkFlow msWorkFlow = new MsWorkFlow();
                        string workFlowId = idr["flowId"].ToString();
                        if (!string.IsNullOrEmpty(workFlowId) && workFlowId != "0")
                        {
                            if (msWorkFlowList.Count == 0)
                            {
                                msWorkFlowList = workflowitem.GetAuditPrv(lgUser, typeId, msQuery.checkState);
                            }
                            // ShowMsWorkFlowById picks this row's flow out of the audit list; the
                            // node list is then checked before element 0 is read.
                            msWorkFlow = workflowitem.ShowMsWorkFlowById(msWorkFlowList, workFlowId);

                            List<MsFlowNode> msFlowNodeList = new List<MsFlowNode>();
                            msFlowNodeList = msWorkFlow.msFlowNodeList;
                            if (msFlowNodeList != null && msFlowNodeList.Count > 0)
                            {
                                if (msFlowNodeList != null && msFlowNodeList.Count > 0)
                                {
                                    msStock.currWfmStatus = msFlowNodeList[0].currWfmStatus;
                                    msStock.activeTacheName = msFlowNodeList[0].activeTacheName;
                                    msStock.tacheId = msFlowNodeList[0].tacheId;
                                    msStock.tacheFlag = workflowitem.GetTacheFlag(msFlowNodeList, msWorkFlow.flowStatus);
                                    msStock.categoryCode1 = workflowitem.GetCategoryCodeString(msFlowNodeList);//审批表类型
                                    msStock.tacheType = workflowitem.GetTacheType(msFlowNodeList, msWorkFlow.flowStatus);//表类型（是否需要授权处理人）
                                }
                            }
                        }
                    }
                    msStockList.Add(msStock);
                    msStock = null;
                }
            }

            // Each run then gets its asset ids through setStockObj, which costs one extra query
            // per run.
            if (msStockList.Count > 0)
            {
                for (int i = msStockList.Count, k = 0; k < i; k++)
                {
                    msa = msStockList[k];
                    setStockObj(ref msa);
                }
            }
            lgUser = null;

            return msStockList;

        }

        /// <summary>
        /// 获取资产盘点批次列表
        /// </summary>
        public List<MsStock> GetBatchStockList(MsQuery msQuery)
        {
            // Lists batches from ASM_C3. The joins through ASM_B8, ASM_C4 and ASM_A1 let queryText
            // filter on run, counted-asset or asset columns, and DISTINCT folds the duplicate rows
            // those joins create.
            SysCommonInterface sysCommIt = new SysCommonInterface();
            List<MsStock> msStockList = new List<MsStock>();

            string querySql = " 1=1 ";
            //搜索替换
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                queryText = queryText.Replace("$$batchNumer$$", "ASM_C3_20");
                queryText = queryText.Replace("$$buildDt$$", "ASM_C3_20");
                querySql = querySql + "AND " + queryText;
            }
            SysRightInterface sysRit = new SysRightInterface();
            LoginUser lgUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            StringBuilder strBuilder = new StringBuilder();
            // DISTINCT compares every selected column, the ASM_C3_999x columns included.
            strBuilder.Append(" SELECT DISTINCT ASM_C3_10,ASM_C3_20,ASM_C3_30,ASM_C3_40,ASM_C3_50, ");
            strBuilder.Append(" ASM_C3_9990,ASM_C3_9991,ASM_C3_9992,ASM_C3_9993,ASM_C3_9994,ASM_C3_9995 ");
            strBuilder.Append(" FROM ASM_C3  ");
            strBuilder.Append(" LEFT JOIN ASM_B8 ON ASM_C3.ASM_C3_10=ASM_B8.ASM_B8_20 ");
            strBuilder.Append(" LEFT JOIN ASM_C4 ON ASM_B8.ASM_B8_10=ASM_C4.ASM_C4_10 ");
            strBuilder.Append(" LEFT JOIN ASM_A1 ON ASM_C4.ASM_C4_20=ASM_A1.ASM_A1_10 ");
            strBuilder.Append(" WHERE 1=1  AND ");
            strBuilder.Append(querySql);
            strBuilder.Append(" ORDER BY ASM_C3_10 DESC");
            using (IDataReader dr = DataAccessor.ExecuteReader(strBuilder.ToString()))
            {
                while (dr.Read())
                {
                    MsStock msStckItem =new MsStock ();
                    msStockList.Add (msStckItem );
                    msStckItem = null;
                }
            }

            // Each entry is then completed by setStockObjExpAttr, which runs several queries per
            // entry.
            if (msStockList.Count > 0)
            {
                for (int i = msStockList.Count, k = 0; k < i; k++)
                {
                    MsStock  msa = msStockList[k];
                    setStockObjExpAttr(ref msa);
                }
            }
            lgUser = null;
            return msStockList;
        }

        /// <summary>
        /// 获取资产盘点批次流水号
        /// </summary>
        /// <param name="stockRecId"></param>
        /// <returns></returns>
        public string GetStockAstIds(string stockRecId)
        {
            // Empty input returns "" without touching the database; otherwise the result is the
            // comma-joined id string from getStockAstIds.
            string result = "";
            if (string.IsNullOrEmpty(stockRecId)) return result;
            result = getStockAstIds(stockRecId);
            return result;
        }

        /// <summary>
        /// 获取资产盘点批次序列号
        /// </summary>
        /// <param name="batchid"></param>
        /// <returns></returns>
        public string GetBatchNumber(string batchid)
        {
            // Same empty-input shortcut, followed by the ASM_C3_20 lookup.
            string result = "";
            if (string.IsNullOrEmpty(batchid)) return result;
            result = getBatchNumber(batchid);
            return result;
        }

        /// <summary>
        /// 获取资产盘点批次说明
        /// </summary>
        /// <param name="batchid"></param>
        /// <returns></returns>
        public string GetBatchMemo(string batchid)
        {
            // Same pattern, returning the ASM_C3_40 memo.
            string result = "";
            if (string.IsNullOrEmpty(batchid)) return result;
            result = getBatchMemo(batchid);
            return result;
        }

        /// <summary>
        /// 返回批次中下一次盘点的次数
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public string GetStockCount(string batchId)
        {
            // Unlike getStockCount, this returns the next number. A batch whose highest ASM_B8_30
            // is 3 yields "4", and one without runs yields "1". There is no empty-input shortcut
            // here.
            int stockCount = 0;

            //获取当前资产盘点最大次数
            stockCount = GetMaxStockCount(batchId);
            return stockCount.ToString();
        }

        /// <summary>
        /// 获取资产盘点批次数据
        /// </summary>
        public DataSet GetStockAstList(MsQuery msQuery)
        {
            // Chooses between two sources. A non-empty baseMeno1 sends the query to
            // GetIndexStockAstList, which builds its own filter from msQuery. The querySql built
            // here is used only on the other path, where baseMeno2 serves as the page URL for data
            // rights.
            DataSet dsStock = new DataSet(); ;
            
            string querySql =" 1=1 ";
            //搜索替换
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                // $$stockRecId$$ and $$batchId$$ both become ASM_C4_10.
                queryText = queryText.Replace("$$stockRecId$$", "ASM_C4_10");
                queryText = queryText.Replace("$$stockType$$", "ASM_C4_990");
                queryText = queryText.Replace("$$stockStatus$$", "ASM_C4_360");
                queryText = queryText.Replace("$$batchId$$", "ASM_C4_10");
                querySql = querySql + "AND " + queryText;
            }

            string unionBatchId = msQuery.baseMeno1;
            if (!string.IsNullOrEmpty(unionBatchId))
            {
                dsStock = GetIndexStockAstList(msQuery, unionBatchId);
            }
            else
            {
                dsStock = getStockAsts(querySql, msQuery.baseMeno2);
            }
            return dsStock;
        }

        /// <summary>
        /// 得到盘点资产报表DataTable，与资产查看报表有区别
        /// 资产查看报表是单个的查询，而此是合并查询
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataTable GetStockAstListForReport(MsQuery msQuery)
        {
            // Builds a report table with the Chinese headers from initStockReportTable, holding
            // one row per ASM_C4 record that matches the filter.
            string querySql = " 1=1 ";
            //搜索替换
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                queryText = queryText.Replace("$$stockRecId$$", "ASM_R8_20");
                queryText = queryText.Replace("$$stockType$$", "ASM_R8_30");
                queryText = queryText.Replace("$$batchId$$", "ASM_R8_20");
                querySql = querySql + "AND " + queryText;
            }
            DataTable dstReport = new DataTable();
            initStockReportTable(ref dstReport);

            StringBuilder sbSql = new StringBuilder();
            // This statement uses Access-style syntax (Cstr, iif, one-argument IsNull and
            // parenthesised joins) instead of the ISNULL(a,b) form in getStockAsts. It therefore
            // needs a provider that accepts that dialect.
            sbSql.Append(" SELECT Cstr(C.ASM_C4_10)+'_'+Cstr(C.ASM_C4_20) as Id, ");
            sbSql.Append(" C.ASM_C4_10, C.ASM_C4_20 AS assetId,C.ASM_C4_30 AS assetCode,");
            sbSql.Append(" C.ASM_C4_40 AS oriAssetCode,C.ASM_C4_70 AS assetTypeName,C.ASM_C4_90 AS categoryName,");
            sbSql.Append(" C.ASM_C4_180 AS adminDeptName,C.ASM_C4_190 AS shebeiCode,C.ASM_C4_200 AS strand, ");
            sbSql.Append(" C.ASM_C4_220 AS savePlace,C.ASM_C4_300 AS providerName,");
            sbSql.Append(" M.BAS_A1_40 AS unitName,C.ASM_C4_250 AS insDT, ");
            sbSql.Append(" C.ASM_C4_50 AS assetName,C.ASM_C4_150 AS statusCode,");
            sbSql.Append(" C.ASM_C4_160 AS statusName,C.ASM_C4_230 AS oriWorth,");
            sbSql.Append(" C.ASM_C4_110 AS useDeptId,C.ASM_C4_120 AS deptName,C.ASM_C4_320 AS jingWorth,");
            sbSql.Append(" C.ASM_C4_280 AS pactNum, C.ASM_C4_130 AS userId,C.ASM_C4_140 AS userName,");
            sbSql.Append(" C.ASM_C4_360 AS stockState,K.BAS_A1_40 AS stockStateName,");
            sbSql.Append(" C.ASM_C4_370 AS stockDate,C.ASM_C4_380 AS stockMemo,");
            sbSql.Append(" iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100) AS YPCOUNTS,");
            sbSql.Append(" iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) AS SPCOUNTS,");
            // DIFFCOUNTS is counted minus expected, with nulls as 0: expected 4 and counted 6 give
            // 2.
            sbSql.Append(" (iif(IsNull(C.ASM_C4_340), 0, C.ASM_C4_340) - iif(IsNull(C.ASM_C4_100), 0, C.ASM_C4_100)) AS DIFFCOUNTS ");
            sbSql.Append(" FROM ((ASM_C4 C");
            sbSql.Append(" LEFT JOIN BAS_A1 K ON C.ASM_C4_360=K.BAS_A1_30)");
            sbSql.Append(" LEFT JOIN BAS_A1 M ON M.BAS_A1_30=C.ASM_C4_330) ");
            sbSql.Append(" WHERE ").Append(querySql);

            DataSet resultDst = DataAccessor.ExecuteDataSet(sbSql.ToString());
            sbSql.Clear();
            DataTable dtbl = resultDst.Tables[0];
            DataRow stockRow, reportRow;
            int m = dtbl.Rows.Count;
            for (int i = 0; i < m; i++)
            {
                stockRow = dtbl.Rows[i];
                reportRow = dstReport.NewRow();
                // Target names must match the headers added by initStockReportTable; an unknown
                // name makes the DataRow indexer throw ArgumentException.
                reportRow["资产Id"] = stockRow["assetId"].ToString();
                reportRow["资产编号"] = stockRow["assetCode"].ToString();
                reportRow["旧资产编号"] = stockRow["oriAssetCode"].ToString();
                reportRow["资产名称"] = stockRow["assetName"].ToString();
                reportRow["资产类别"] = stockRow["assetTypeName"].ToString();
                reportRow["资产分类"] = stockRow["categoryName"].ToString();
                reportRow["资产状态"] = stockRow["statusName"].ToString();
                reportRow["使用部门"] = stockRow["deptName"].ToString();
                reportRow["使用人员"] = stockRow["userName"].ToString();
                reportRow["原值"] = stockRow["oriWorth"].ToString();
                reportRow["购置日期"] = stockRow["insDT"].ToString();
                reportRow["计量单位"] = stockRow["unitName"].ToString();
                reportRow["管理部门"] = stockRow["adminDeptName"].ToString();
                reportRow["设备编号"] = stockRow["shebeiCode"].ToString();
                reportRow["规格型号"] = stockRow["strand"].ToString();
                reportRow["存放地点"] = stockRow["savePlace"].ToString();
                reportRow["供应商名称"] = stockRow["providerName"].ToString();
                reportRow["盘点状态"] = stockRow["stockStateName"].ToString();
                reportRow["盘点时间"] = stockRow["stockDate"].ToString();
                reportRow["盘点说明"] = stockRow["stockMemo"].ToString();
                reportRow["应盘数量"] = stockRow["YPCOUNTS"].ToString();
                reportRow["实盘数量"] = stockRow["SPCOUNTS"].ToString();
                reportRow["差异数量"] = stockRow["DIFFCOUNTS"].ToString();

                dstReport.Rows.Add(reportRow);
            }

            return dstReport;
        }


        /// <summary>
        /// 初始化导出Excel格式
        /// </summary>
        /// <param name="dTable"></param>
        private void initStockReportTable(ref DataTable dTable)
        {
            // Adds 23 string columns. Their order is the column order of the report, and their
            // names are the keys GetStockAstListForReport uses when filling rows.
            dTable.Columns.Add("资产Id", typeof(string));
            dTable.Columns.Add("资产编号", typeof(string));
            dTable.Columns.Add("旧资产编号", typeof(string));
            dTable.Columns.Add("资产名称", typeof(string));
            dTable.Columns.Add("资产类别", typeof(string));
            dTable.Columns.Add("资产分类", typeof(string));
            dTable.Columns.Add("资产状态", typeof(string));
            dTable.Columns.Add("使用部门", typeof(string));
            dTable.Columns.Add("使用人员", typeof(string));
            dTable.Columns.Add("原值", typeof(string));
            dTable.Columns.Add("购置日期", typeof(string));
            dTable.Columns.Add("计量单位", typeof(string));
            dTable.Columns.Add("管理部门", typeof(string));
            dTable.Columns.Add("设备编号", typeof(string));
            dTable.Columns.Add("规格型号", typeof(string));
            dTable.Columns.Add("存放地点", typeof(string));
            dTable.Columns.Add("供应商名称", typeof(string));
            dTable.Columns.Add("盘点状态", typeof(string));
            dTable.Columns.Add("盘点时间", typeof(string));
            dTable.Columns.Add("盘点说明", typeof(string));
            dTable.Columns.Add("应盘数量", typeof(string));
            dTable.Columns.Add("实盘数量", typeof(string));
            dTable.Columns.Add("差异数量", typeof(string));
        }

        /// <summary>
        /// 索引方式查询生成盘点表中的数据信息
        /// </summary>
        public DataSet GetIndexStockAstList(MsQuery msQuery, string unionBatchId)
        {
            // Builds the filter for the index-style listing. Placeholders become STOCKTYPE,
            // STOCKSTATUS and ASM_C4_10; then the page data right for baseMeno2 is translated to
            // ASM_C4 columns and appended, as in getStockAsts.
            string querySql = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                queryText = queryText.Replace("$$stockType$$", "STOCKTYPE");
                queryText = queryText.Replace("$$stockStatus$$", "STOCKSTATUS");
                queryText = queryText.Replace("$$batchId$$", "ASM_C4_10");
                querySql = querySql + " AND " + queryText;
            }

            LoginUser lgUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string dataRightStr = string.Empty;
            // msQuery is read here without a null check, so this method requires a non-null query
            // object.
            if (!string.IsNullOrEmpty(msQuery.baseMeno2))
            {
                SysRightInterface sysRit = new SysRightInterface();

                //权限转换
                dataRightStr = sysRit.SysUserDataRightByPageUrl(lgUser, msQuery.baseMeno2, "");
                dataRightStr = dataRightStr.Replace("ASM_A1_110", "ASM_C4_130");
                dataRightStr = dataRightStr.Replace("ASM_A1_100", "ASM_C4_110");
                dataRightStr = dataRightStr.Replace("ASM_A1_160", "ASM_C4_170");
                dataRightStr = dataRightStr.Replace("ASM_A1_80", "ASM_C4_310");
                if (!string.IsNullOrEmpty(dataRightStr))
                {
                    querySql = querySql + " AND " + dataRightStr;
                }
            }
            // excelValue receives the full filter before getIndexStockAsts loads the rows for
            // unionBatchId.
            excelValue = querySql;
            return getIndexStockAsts(querySql, unionBatchId);
        }


        /// <summary>
        /// 获得资产盘点批次信息
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsStock GetStockObjectByID(string batchId)
        {
            // An empty id returns null without a query; otherwise the result comes from
            // getStockObjectByID.
            MsStock msStock = null;
            if (string.IsNullOrEmpty(batchId)) return msStock;
            msStock = getStockObjectByID(batchId);

            return msStock;
        }

        #endregion
    }
}
