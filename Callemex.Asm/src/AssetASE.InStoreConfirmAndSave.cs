/*
 * Manages asset in-store orders (ASM_A3) and the temporary asset rows (ASM_A2) linked to them
 * through ASM_R23. Callers save an order with SaveInStoreObj, which inserts or updates depending
 * on whether an ID is present. ConfirmInStore copies every linked temporary row into ASM_A1 and
 * gives it a generated code, and marks the order confirmed only when every row succeeds. Other
 * methods delete orders or temporary assets, split a multi-quantity temporary asset into single
 * units, read one order with its joined display names, or set an order's status. Every statement
 * is built as SQL text, so raw ID input passes through CheckIdList and text values through
 * EscapeSqlText or a quote-doubling Replace.
 */
using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产单据业务层扩张类 
    /// </summary>
    public partial class AssetASE : IAsset
    {
        /// <summary>
        /// 确认暂态资产，将暂态资产转变为资产信息
        /// </summary>
        /// <param name="inStoreIds">入库单ID</param>
        /// <returns>MsResult操作结果对象</returns>
        public MsResult ConfirmInStore(string inStoreIds)
        {
            // Turns every temporary asset linked to the given orders into an asset row, one row
            // per iteration, and returns "1" only if all of them made it. Each row is inserted
            // first and then given a code. A row that fails after its insert is passed to
            // DeleteAsset, and the loop moves on to the next row. The order status update rides
            // along with the last row's batch, so an order whose rows do not all succeed is never
            // marked confirmed.
            MsResult msResult = new MsResult();
            try
            {
                // Throws ArgumentException if any comma-separated part is not numeric. The outer
                // catch turns that into a "-990" result before any SQL runs.
                inStoreIds = CheckIdList(inStoreIds);
                #region 得到入库单关联的暂态资产
                // ASM_R23_10 is the temporary asset ID, ASM_R23_20 the owning order ID, and
                // ASM_R23_30 receives the new ASM_A1 ID once the row is confirmed.
                string listSql = " select ASM_R23_10,ASM_R23_20,ASM_R23_30 from ASM_R23 where ASM_R23_20 in ("+inStoreIds+")";
                DataTable changeData = DataAccessor.ExecuteDataSet(listSql).Tables[0];
                #endregion
                StringBuilder strSql = new StringBuilder();       //定义sql字符串
                CommonCodeInterface codeInterface = new CommonCodeInterface();
                System.Xml.Linq.XElement paramXElement = null;
                //新增资产ID
                StringBuilder newAssetIds = new StringBuilder();
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

                // A single timestamp, taken once, is stamped on the order as its confirm time,
                // whichever row triggers the status update.
                string sysdate = DateLib.GetSysCurDateTime(FormatType.second);
                // Counts rows whose whole batch succeeded. It gates both the order status update
                // on the last row and the final success result.
                int confirmedCount = 0;
                if ((null != changeData) && (changeData.Rows.Count > 0))
                {
                    for (int i = 0; i < changeData.Rows.Count; i++)
                    {
                        // The new ID is fetched before the INSERT. The same value is then used in
                        // the INSERT, the code generator, the code UPDATE, the ASM_R23 link and
                        // newAssetIds.
                        int newAssetID = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");
                        List<string> listSqls = new List<string>();//存放 sql列队
                        // INSERT ... SELECT maps columns by position, so the ASM_A1 column list
                        // and the asm_a2 select list below must stay the same length and order.
                        strSql.Append(" INSERT INTO ASM_A1 (   ");
                        strSql.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80, ");
                        strSql.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
                        strSql.Append("  ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
                        strSql.Append("  ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
                        strSql.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
                        strSql.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
                        strSql.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
                        strSql.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
                        strSql.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
                        strSql.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
                        strSql.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
                        strSql.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
                        strSql.Append(" select ");
                        // The literal ID takes the place of asm_a2_10 in the first position, so
                        // the asset gets its new ID rather than the temporary one.
                        strSql.Append(" "+newAssetID+",asm_a2_20,asm_a2_30,asm_a2_35,asm_a2_40,asm_a2_50,asm_a2_60,asm_a2_70,asm_a2_80,"); 
                        strSql.Append(" asm_a2_90, asm_a2_100, asm_a2_110,asm_a2_120,asm_a2_130,asm_a2_140,asm_a2_150,asm_a2_160, ");
                        strSql.Append(" asm_a2_170,asm_a2_180,asm_a2_190,asm_a2_200,asm_a2_210,asm_a2_220,asm_a2_230,asm_a2_240,");
                        strSql.Append(" asm_a2_250,asm_a2_260,asm_a2_270,asm_a2_280,asm_a2_290,asm_a2_300,");
                        // In the ASM_A1_310 position the order ID from ASM_R23_20 is written
                        // instead of asm_a2_310, which ties the new asset to its order.
                        strSql.Append(changeData.Rows[i]["ASM_R23_20"].ToString()).Append(", ");
                        strSql.Append(" asm_a2_320,asm_a2_330,");
                        strSql.Append(" asm_a2_340,asm_a2_350,asm_a2_360,asm_a2_370,asm_a2_380,asm_a2_390,asm_a2_400,asm_a2_410,asm_a2_420,");
                        strSql.Append(" asm_a2_430,asm_a2_440,asm_a2_450,asm_a2_460,asm_a2_470,asm_a2_480,asm_a2_490,asm_a2_500,asm_a2_510,");
                        strSql.Append(" asm_a2_520,asm_a2_530,asm_a2_540,asm_a2_550,asm_a2_560,asm_a2_570,asm_a2_580,asm_a2_590,asm_a2_600,");
                        strSql.Append(" asm_a2_610,asm_a2_620,asm_a2_630,asm_a2_640,asm_a2_650,asm_a2_660,asm_a2_670,asm_a2_680,asm_a2_690,");
                        strSql.Append(" asm_a2_700,asm_a2_710,asm_a2_720,asm_a2_730,asm_a2_740,asm_a2_750,asm_a2_760,asm_a2_770,asm_a2_780,");
                        strSql.Append(" asm_a2_790,asm_a2_800,asm_a2_810,asm_a2_820,asm_a2_830,asm_a2_840,asm_a2_850,asm_a2_860,asm_a2_870,");
                        strSql.Append(" asm_a2_880,asm_a2_890,asm_a2_900,asm_a2_910,asm_a2_920,asm_a2_930,asm_a2_940,asm_A2_9990,asm_A2_9991,");
                        strSql.Append(" asm_A2_9992,asm_A2_9993,asm_A2_9994,asm_A2_9995");
                        // Copies exactly the one temporary row named by this link's ASM_R23_10.
                        strSql.Append(" FROM  asm_A2 where asm_a2_10=" + changeData.Rows[i]["ASM_R23_10"].ToString() + "");
                        listSqls.Add(strSql.ToString());
                        strSql.Clear();

                        // When nothing is inserted, the row is skipped without cleanup and
                        // confirmedCount stays short, so the method ends with "-1".
                        int inResult = DataAccessor.ExecuteNonQuery(listSqls);//成功返回[1]
                        listSqls.Clear();
                        if (inResult > 0)
                        {
                            #region  更新资产单号

                            try
                            {
                                // The code is generated from the new asset's ID. An empty result
                                // leads to the DeleteAsset branch below, and the row counts as
                                // failed.
                                paramXElement = codeInterface.CreateCode("052005", newAssetID.ToString(), true);
                                var newCode = codeInterface.ParseCode(paramXElement);
                                if (!string.IsNullOrEmpty(newCode))
                                {
                                    AssetBLL asstBLL = new AssetBLL();
                                    Callemex.Asm.Message.MsAsset msAsset = new Callemex.Asm.Message.MsAsset();
                                    msAsset.assetCode = newCode;
                                    // The generated code must pass this.checkCode before any
                                    // follow-up statement runs. Otherwise the inserted row is
                                    // passed to DeleteAsset.
                                    if (this.checkCode(msAsset))
                                    {
                                        // Quotes in the generated code are doubled so the string
                                        // literal stays intact.
                                        strSql.Append("update ASM_A1 set ASM_A1_20 = '" + newCode.Replace("'", "''") + "' where ASM_A1_10='" + newAssetID + "'");
                                        listSqls.Add(strSql.ToString());
                                        strSql.Clear();

                                        // Sets flag ASM_A2_910 to '1' on the source temporary row
                                        // once its copy exists.
                                        strSql.Append("update ASM_A2 set ASM_A2_910 = '1' where ASM_A2_10='" + changeData.Rows[i]["ASM_R23_10"].ToString() + "'");
                                        listSqls.Add(strSql.ToString());
                                        strSql.Clear();
                                        #region
                                        // Records the new asset ID on the link row, so the link
                                        // now points to both the temporary and the confirmed
                                        // asset.
                                        strSql.Append(" update ASM_R23 set ASM_R23_30 =").Append(newAssetID).Append(" where ASM_R23_10=")
                                            .Append(changeData.Rows[i]["ASM_R23_10"].ToString());
                                        listSqls.Add(strSql.ToString());
                                        strSql.Clear();
                                        #endregion

                                        #region   更新入库单状态
                                        // This is true only on the last row when every earlier row
                                        // was counted. For example, with 3 rows, i is 2 and
                                        // confirmedCount must already be 2. Because the statement
                                        // joins this row's batch, a failure here also leaves the
                                        // row uncounted.
                                        if (i == changeData.Rows.Count - 1 && confirmedCount == i)
                                        {
                                            strSql.Append(" UPDATE ASM_A3 SET ASM_A3_100='132002',ASM_A3_240='" + loginUser.UserId + "',ASM_A3_250='" + sysdate + "'" +
                                              " WHERE ASM_A3_10 IN (" + inStoreIds + ")");
                                            listSqls.Add(strSql.ToString());
                                            strSql.Clear();
                                        }
                                        #endregion

                                        // Up to four statements run in a single call, and only a
                                        // positive count marks the row confirmed.
                                        int count = DataAccessor.ExecuteNonQuery(listSqls);
                                        listSqls.Clear();
                                        strSql.Clear();
                                        if (count > 0)
                                        {
                                            confirmedCount++;
                                            newAssetIds.Append(newAssetID.ToString()).Append(",");
                                        }
                                        else
                                        {
                                            // When the follow-up batch reports nothing, the new
                                            // asset ID is passed to DeleteAsset and the row stays
                                            // uncounted.
                                            DeleteAsset(newAssetID.ToString());
                                        }
                                        msAsset = null;
                                    }
                                    else
                                    {
                                        // These result fields are set here but are always replaced
                                        // by the final verdict after the loop.
                                        DeleteAsset(newAssetID.ToString());
                                        msResult.resultNum = "-1";
                                        msResult.resultMsg = "资产编号重复!";
                                    }
                                }
                                else
                                {
                                    // With no code generated, the inserted row is passed to
                                    // DeleteAsset and the loop continues.
                                    DeleteAsset(newAssetID.ToString());
                                }
                            }
                            catch (Exception ee)
                            {
                                // An exception for one row is contained here. The loop goes on
                                // with the next row, and the message set here is later replaced.
                                DeleteAsset(newAssetID.ToString());
                                msResult.resultNum = "-990";
                                msResult.resultMsg = ee.Message;
                            }
                            #endregion
                        }
                    }
                    // Success requires every linked row to be confirmed. If there were no linked
                    // rows, this block is never reached and msResult keeps its default fields.
                    if (confirmedCount == changeData.Rows.Count)
                    {
                        #region 添加资产新增记录
                        MsQuery msQuery = new MsQuery();
                        // The trailing comma is trimmed, so IDs 101 and 102 give " AND ASM_A1_10
                        // IN (101,102)".
                        msQuery.queryText = " AND ASM_A1_10 IN (" + newAssetIds.ToString().TrimEnd(',') + ")";
                        List<MsAsset> listAssets = GetAssetObjList(msQuery);
                        StringBuilder strDesc = new StringBuilder();
                        if (null != listAssets && listAssets.Count > 0)
                        {
                            foreach (MsAsset item in listAssets)
                            {
                                // Each asset adds " 资产编号:code、 资产名称:name，". The last full-width
                                // comma is trimmed when the log text is built.
                                strDesc.Append(" 资产编号:").Append(item.assetCode).Append("、");
                                strDesc.Append(" 资产名称:").Append(item.assetName).Append("，");
                            }
                            List<MsLog> listLogs = new List<MsLog>();
                            // One operation log entry covers the whole confirmation, using fixed
                            // operation type and function codes.
                            MsLog log = new MsLog()
                            {
                                logOperaType = "907001",
                                functionCode = "908001",
                                detail = "新增资产",
                                logDesc = " 单据新增资产如下：" + strDesc.ToString().TrimEnd('，')
                            };
                            listLogs.Add(log);
                            SysLogInterface syslogInterface = new SysLogInterface();
                            if (null != listLogs && listLogs.Count > 0)
                            {
                                syslogInterface.AddOperateLog(listLogs);
                            }
                            listLogs = null;
                            log = null;
                            syslogInterface = null;
                        }
                        msQuery = null;
                        listAssets = null;
                        strDesc = null;
                        #endregion

                        // Whatever per-row messages were set earlier, this block or the else
                        // branch always decides the final result.
                        msResult.resultNum = "1";
                        msResult.resultMsg = "确认成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "确认失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches errors outside the per-row try, such as an invalid ID list or a failed
                // initial query.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 通过入库单据ID 删除资产入库单
        /// </summary>
        /// <param name="inStoreId">入库单ID</param>
        /// <returns>MsResult操作结果对象</returns>
        public MsResult DeleteInStoreById(string inStoreId)
        {
            // Deletes the given orders and everything tied to them as one list of statements run
            // by a single ExecuteNonQuery call. Input that is empty gets "-999".
            MsResult msResult = new MsResult();
            List<string> listSql = new List<string>();
            try
            {
                if (!string.IsNullOrEmpty(inStoreId))
                {
                    inStoreId = CheckIdList(inStoreId);
                    // Temporary assets are found through ASM_R23, so this statement must run
                    // before the ASM_R23 rows are deleted at the end.
                    listSql.Add(" DELETE FROM ASM_A2 WHERE ASM_A2_10 IN (SELECT ASM_R23_10 FROM ASM_R23 WHERE ASM_R23_20 IN ("+inStoreId+"))");
                    // Removes attachment rows of type '006016' whose ATT_B1_30 holds one of the
                    // order IDs.
                    listSql.Add(" DELETE FROM ATT_B1 WHERE ATT_B1_20='006016' AND ATT_B1_30 IN ("+inStoreId+")");
                    listSql.Add(" DELETE FROM ASM_A3 WHERE ASM_A3_10 IN ("+inStoreId+")");
                    listSql.Add(" DELETE FROM ASM_R23 WHERE ASM_R23_20 IN (" + inStoreId + ")");
                }
                else
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                // Success is judged only by the count returned for the batch, not by each
                // statement.
                int result = DataAccessor.ExecuteNonQuery(listSql);
                listSql = null;
                if (result > 0)//成功返回[1]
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
        /// 根据传入查询条件返回入库单实体
        /// </summary>
        /// <param name="msquery">包含查询条件对象的查询类</param>
        /// <returns>MsInStorage入库单对象</returns>
        public MsInStorage GetMsInStoreObj(MsQuery msquery)
        {
            // Callers write $$placeholder$$ names in queryText, and these are swapped for real
            // ASM_A3 column names before the text is used as the WHERE clause.
            String strQuery = msquery.queryText;
            MsInStorage inStore = null;
            if (!string.IsNullOrEmpty(strQuery))
            {
                strQuery = strQuery.Replace("$$inUserId$$", "ASM_A3_30");
                strQuery = strQuery.Replace("$$inDeptId$$", "ASM_A3_40");
                strQuery = strQuery.Replace("$$inDt$$", "ASM_A3_70");
                strQuery = strQuery.Replace("$$instoreid$$", "ASM_A3_10");
            }
            StringBuilder strSql = new StringBuilder();
            // DISTINCT is needed because the LEFT JOIN to ASM_R23 repeats the order once per
            // linked asset, and no ASM_R23 columns are selected.
            strSql.Append(" SELECT distinct ASM_A3_10, ASM_A3_20, ASM_A3_30, ASM_A3_40, ASM_A3_50, ASM_A3_60, ");
            strSql.Append(" ASM_A3_70, ASM_A3_80, ASM_A3_90, ASM_A3_100, ASM_A3_110,ASM_A3_120, ASM_A3_130, ");
            strSql.Append(" ASM_A3_140, ASM_A3_150, ASM_A3_160, ASM_A3_170, ASM_A3_180, ASM_A3_190, ASM_A3_200,");
            strSql.Append(" ASM_A3_210,ASM_A3_220,ASM_A3_230,ASM_A3_240,ASM_A3_250,");
            // Status comes from BAS_A1 matched on ASM_A3_100. The person names come from three
            // separate joins to SYS_A1, for ASM_A3_30, ASM_A3_50 and ASM_A3_240.
            strSql.Append(" D.SYS_A2_20 AS inDeptName,U.SYS_A1_40 AS inUserName,S.BAS_A1_40 AS Status, ");
            strSql.Append(" JU.SYS_A1_40 AS JBUserName,QR.SYS_A1_40 AS confirmPerson ");
            strSql.Append(" FROM ASM_A3  A");
            strSql.Append(" LEFT JOIN ASM_R23 R ON A.ASM_A3_10 = R.ASM_R23_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A3_40 = D.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 U ON A.ASM_A3_30 = U.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN BAS_A1 S ON A.ASM_A3_100=S.BAS_A1_30");
            strSql.Append(" LEFT JOIN SYS_A1 JU ON A.ASM_A3_50 = JU.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 QR ON A.ASM_A3_240 = QR.SYS_A1_10 ");
            strSql.Append(" WHERE ");
            strSql.Append(strQuery);
            strSql.Append(" order by ASM_A3_20 desc");

            // Each row overwrites inStore, so when the condition matches several orders the last
            // one wins, which is the one with the smallest ASM_A3_20 under the descending sort.
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    inStore = new MsInStorage();
                    inStore.str10 = dr["ASM_A3_10"].ToString();
                    inStore.str20 = dr["ASM_A3_20"].ToString();
                    inStore.str30 = dr["ASM_A3_30"].ToString();
                    inStore.str30Name = dr["inUserName"].ToString();
                    inStore.str40 = dr["ASM_A3_40"].ToString();
                    inStore.str40Name = dr["inDeptName"].ToString();
                    inStore.str50 = dr["ASM_A3_50"].ToString();
                    inStore.str50Name = dr["JBUserName"].ToString();
                    inStore.str60 = dr["ASM_A3_60"].ToString();
                    inStore.str70 = dr["ASM_A3_70"].ToString();
                    inStore.str80 = dr["ASM_A3_80"].ToString();
                    inStore.str90 = dr["ASM_A3_90"].ToString();
                    inStore.str100 = dr["ASM_A3_100"].ToString();
                    inStore.str100Name = dr["Status"].ToString();
                    inStore.str110 = dr["ASM_A3_110"].ToString();
                    inStore.str120 = dr["ASM_A3_120"].ToString();
                    inStore.str130 = dr["ASM_A3_130"].ToString();
                    inStore.str140 = dr["ASM_A3_140"].ToString();
                    inStore.str150 = dr["ASM_A3_150"].ToString();
                    inStore.str160 = dr["ASM_A3_160"].ToString();
                    inStore.str170 = dr["ASM_A3_170"].ToString();
                    inStore.str180 = dr["ASM_A3_180"].ToString();
                    inStore.str190 = dr["ASM_A3_190"].ToString();
                    inStore.str200 = dr["ASM_A3_200"].ToString();
                    inStore.str210 = dr["ASM_A3_210"].ToString();
                    inStore.str220 = dr["ASM_A3_220"].ToString();
                    inStore.str230 = dr["ASM_A3_230"].ToString();
                    inStore.str240 = dr["ASM_A3_240"].ToString();
                    inStore.str240Name = dr["confirmPerson"].ToString();
                    inStore.str250 = dr["ASM_A3_250"].ToString();
                }
            }
            // Returns null when no row matches.
            return inStore;
        }
        /// <summary>
        /// 保存资产入库单对象
        /// </summary>
        /// <param name="msInStore">资产入库单对象</param>
        /// <returns>MsResult操作结果对象</returns>
        public MsResult SaveInStoreObj(MsInStorage msInStore)
        {
            var msResult = new MsResult();
            // A null order gets "-999" here. Otherwise an empty str10 means insert and a filled
            // one means update.
            if (null == msInStore)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            if (string.IsNullOrEmpty(msInStore.str10))
            {
                msResult = this.saveMsInStore(msInStore);
            }
            else//不为空的话 说明是更新操作
            {
                msResult = this.updateMsInStore(msInStore);
            }
            return msResult;
        }
        #region
        /// <summary>
        /// 保存资产入库单对象
        /// </summary>
        /// <param name="msinstore">资产入库单对象</param>
        /// <returns>MsResult操作结果对象</returns>
        private MsResult saveMsInStore(MsInStorage msinstore)
        {
            // Inserts a new order with a fresh ID, a generated order code and status 132001. On
            // success resultNum carries the new ID rather than "1".
            LoginUser user = Callemex.Utils.Common.MsLoginUser;//获取会话对象
            var msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();//拼接Sql查询字符串
            int resultId = 0;
            // Element 0 is extra column names and element 1 their values. Both are appended after
            // the regular lists, so they must line up in count.
            string[] sysFieldSql = SessionExt.GetSysFieldSQL("ASM_A3");//获取安全机制的字段SQL
            if (null == msinstore)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            else
            {
                try
                {
                    //生成单据编码
                    CommonCodeInterface codeInterface = new CommonCodeInterface();
                    string code = string.Empty;
                    // The order code comes from the code service before the ID is fetched. It is
                    // written without quote escaping.
                    var paramXElement = codeInterface.CreateCode("052021");
                    code = codeInterface.ParseCode(paramXElement);

                    String sysdate = DateLib.GetSysCurDateTime(FormatType.second);

                    strSql.Append(" INSERT INTO ASM_A3 (ASM_A3_10, ASM_A3_20, ASM_A3_30, ASM_A3_40, ASM_A3_50, ASM_A3_60, ASM_A3_70,");
                    strSql.Append(" ASM_A3_80, ASM_A3_90, ASM_A3_100, ASM_A3_110, ASM_A3_120, ASM_A3_130, ASM_A3_140,ASM_A3_150,");
                    strSql.Append("  ASM_A3_160, ASM_A3_170, ASM_A3_180, ASM_A3_190, ASM_A3_200,ASM_A3_210,ASM_A3_220,ASM_A3_230,");
                    strSql.Append(" ASM_A3_240,ASM_A3_250,");
                    // The 25 columns ASM_A3_10 to ASM_A3_250 are matched by position with the 25
                    // values appended below.
                    strSql.Append(sysFieldSql[0]).Append(" )");
                    strSql.Append(" VALUES (  ");
                    // The ID is taken just before the INSERT and returned to the caller on
                    // success.
                    resultId = DataUtils.GetMaxId("ASM_A3", "ASM_A3_10");
                    strSql.Append("'").Append(resultId.ToString()).Append("',");//入库单ID
                    strSql.Append("'").Append(code).Append("',");//入库单单号
                    strSql.Append("'").Append(EscapeSqlText(msinstore.str30)).Append("',");//入库人
                    strSql.Append("'").Append(EscapeSqlText(msinstore.str40)).Append("',");//入库部门
                    // baseMeno1 picks which pair gets the current user and time. "1" fills
                    // ASM_A3_240/250 and leaves ASM_A3_50 null with an empty ASM_A3_60. Any other
                    // value does the reverse.
                    if (!(msinstore.baseMeno1.Equals("1")))
                    {
                        strSql.Append("'").Append(user.UserId).Append("',");//经办人
                        strSql.Append("'").Append(sysdate).Append("',");//经办日期
                    }
                    else
                    {
                        strSql.Append("null,");//经办人
                        strSql.Append("'',");//经办日期
                    }
                    // These fields are read with Replace, so each one must be non-null. A null
                    // field, or a null baseMeno1 above, throws and the catch reports "-990".
                    strSql.Append("'").Append(msinstore.str70.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str80.Replace("'", "''")).Append("',");
                    // ASM_A3_90 always starts as '-1' on insert.
                    strSql.Append("'-1',");
                    strSql.Append("'").Append("132001").Append("',");//初始状态
                    strSql.Append("'").Append(msinstore.str110.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str120.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str130.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str140.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str150.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str160.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str170.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str180.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str190.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str200.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str210.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str220.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msinstore.str230.Replace("'", "''")).Append("',");
                    if (msinstore.baseMeno1.Equals("1"))
                    {
                        strSql.Append("'").Append(user.UserId).Append("',");
                        strSql.Append("'").Append(sysdate).Append("',");
                    }
                    else
                    {
                        strSql.Append("null,");
                        strSql.Append("'',");
                    }
                    // Closes the VALUES list with the values that match sysFieldSql[0].
                    strSql.Append(sysFieldSql[1]).Append(")");//获取安全机制在保存数据时的数据拼接

                    int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                    if (result > 0)//成功返回[1]
                    {
                        // The new order ID is returned in resultNum so the caller can use it for
                        // follow-up calls.
                        msResult.resultNum = resultId.ToString();
                        msResult.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "保存失败！";
                    }
                }
                catch (Exception ex)
                {
                    msResult.resultNum = "-990";
                    msResult.resultMsg = ex.Message;
                }
                return msResult;
            }
        }
        /// <summary>
        /// 更新资产入库单对象
        /// </summary>
        /// <param name="msinstore">资产入库单对象</param>
        /// <returns>MsResult操作结果对象</returns>
        private MsResult updateMsInStore(MsInStorage msinstore)
        {
            // Rewrites every editable column of an existing order, keyed by str10, and returns
            // str10 in resultNum on success.
            var msResult = new MsResult();
            if (null == msinstore)//空对象
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            LoginUser user = Callemex.Utils.Common.MsLoginUser;
            List<string> listSql = new List<string>();
            StringBuilder strSql = new StringBuilder();//拼接Sql查询字符串
            String sysdate = DateLib.GetSysCurDateTime(FormatType.second);
            try
            {
                //对象不为空
                if (null != msinstore)
                {
                    strSql.Append(" UPDATE ASM_A3 SET ");
                    strSql.Append(" ASM_A3_30='" + EscapeSqlText(msinstore.str30) + "',ASM_A3_40='" + EscapeSqlText(msinstore.str40) + "',");
                    // As on insert, baseMeno1 "1" nulls ASM_A3_50 and fills ASM_A3_240. Unlike
                    // insert, ASM_A3_60 and ASM_A3_250 always get the current time.
                    if (!(msinstore.baseMeno1.Equals("1")))
                    {
                        strSql.Append(" ASM_A3_50='" + user.UserId + "',ASM_A3_60='" + sysdate + "',");
                    }
                    else
                    {
                        strSql.Append(" ASM_A3_50=null,ASM_A3_60='" + sysdate + "',");
                    }
                    strSql.Append(" ASM_A3_70='" + EscapeSqlText(msinstore.str70) + "' " +
                    ",ASM_A3_80='" + msinstore.str80.Replace("'", "''") + "',");
                    // isCheck "0" sets status 132001, while "1" and "2" both set 132002. Any other
                    // value leaves ASM_A3_100 unchanged.
                    if (msinstore.isCheck.Equals("0"))
                    {
                        strSql.Append(" ASM_A3_100='132001',");
                    }
                    else if (msinstore.isCheck.Equals("1"))
                    {
                        strSql.Append(" ASM_A3_100='132002',");
                    }
                    else if (msinstore.isCheck.Equals("2"))
                    {
                        strSql.Append(" ASM_A3_100='132002',");
                    }
                    strSql.Append(" ASM_A3_110='" + msinstore.str110.Replace("'", "''") + "' ,");
                    strSql.Append(" ASM_A3_120='" + msinstore.str120.Replace("'", "''") + "',ASM_A3_130='" + msinstore.str130.Replace("'", "''") + "' ,");
                    strSql.Append(" ASM_A3_140='" + msinstore.str140.Replace("'", "''") + "',ASM_A3_150='" + msinstore.str150.Replace("'", "''") + "' ,");
                    strSql.Append(" ASM_A3_160='" + msinstore.str160.Replace("'", "''") + "',ASM_A3_170='" + msinstore.str170.Replace("'", "''") + "' ,");
                    strSql.Append("  ASM_A3_180='" + msinstore.str180.Replace("'", "''") + "',");
                    strSql.Append(" ASM_A3_190='" + msinstore.str190.Replace("'", "''") + "',ASM_A3_200='" + msinstore.str200.Replace("'", "''") + "',");
                    strSql.Append(" ASM_A3_210='" + msinstore.str210.Replace("'", "''") + "',ASM_A3_220='" + msinstore.str220.Replace("'", "''") + "',");
                    strSql.Append(" ASM_A3_230='" + msinstore.str230.Replace("'", "''") + "', ");
                    if (msinstore.baseMeno1.Equals("1"))
                    {
                        strSql.Append(" ASM_A3_240='" + user.UserId + "',ASM_A3_250='" + sysdate + "' ");
                    }
                    else
                    {
                        strSql.Append(" ASM_A3_240=null,ASM_A3_250='" + sysdate + "' ");
                    }
                    // str10 is checked as numeric here. A non-numeric ID throws, and the catch
                    // reports "-990".
                    strSql.Append(" where ASM_A3_10=" + CheckIdList(msinstore.str10));
                }
                var rowCount = DataAccessor.ExecuteNonQuery(strSql.ToString());
                strSql.Clear();

                if (rowCount > 0)//成功返回[1]
                {
                    // The order ID is echoed back on success, matching saveMsInStore returning the
                    // new ID.
                    msResult.resultNum = msinstore.str10.ToString();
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
        #endregion
        /// <summary>
        /// 删除资产基本信息
        /// </summary>
        /// <param name="assetId">资产基本信息Id</param>
        /// <returns>MsResult操作结果对象</returns>
        public MsResult DeleteTempAsset(string assetId)
        {
            // Deletes temporary assets and their order links by ID. Input that is empty gets
            // "-999", and a non-numeric list throws inside the try, reported as "-990".
            var msResult = new MsResult();
            if (string.IsNullOrEmpty(assetId))//空对象
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            try
            {
                #region 步骤                 
                assetId = CheckIdList(assetId);
                // Both DELETE statements go to the database as one command text. The link rows are
                // matched on ASM_R23_10, the temporary asset ID, so the order itself is untouched.
                string strSql = "DELETE FROM ASM_A2 WHERE ASM_A2_10 in(" + assetId + ")  DELETE FROM ASM_R23 WHERE ASM_R23_10 in (" + assetId + ")";
                int result = DataAccessor.ExecuteNonQuery(strSql);
                #endregion

                if (result > 0)//成功返回[1]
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
        /// 拆分资产基本信息
        /// </summary>
        /// <param name="assetId">暂态资产Id</param>
        /// <returns>MsResult操作结果对象</returns>
        public MsResult SplitTempAsset(string assetId)
        {
            // Replaces one temporary asset whose quantity is above 1 with that many
            // single-quantity temporary assets, then deletes the original.
            MsAsset msAsset = new MsAsset();
            MsResult msResult = new MsResult();
            LoginUser user = Callemex.Utils.Common.MsLoginUser;
            MsOpinion msOpinion = new MsOpinion();
            WorkFlowInterface workflowInterface = new WorkFlowInterface();

            // When no temporary asset is found, msResult is returned with its default fields.
            msAsset = getTempAssetObject(assetId);
            if (null != msAsset)
            {
                #region 步骤
                // Convert.ToInt32 on a double rounds to the nearest integer, with ties to even. A
                // quantity of "3" gives 3 copies, and "2.5" gives 2.
                double quantity = System.Convert.ToDouble(msAsset.quantity);
                int splitCount = System.Convert.ToInt32(quantity);
                if (splitCount > 1)
                {
                    StringBuilder splitIds = new StringBuilder();
                    bool splitOk = true;
                    // The same msAsset is reused for every copy, with quantity, dic4 and assetCode
                    // reset each time. The code is cleared so it is not carried over to the
                    // copies.
                    for (int index = 0; index < splitCount; index++)
                    {
                        msAsset.quantity = "1";//设置数量为1
                        msAsset.dic4 = "0";//设置为暂存资产
                        msAsset.assetCode = "";

                        msResult = addOneAssetTemp(msAsset, user);
                        long newTempId;
                        // A copy counts as created only when resultNum parses as a positive
                        // number. Anything else stops the loop.
                        if (!long.TryParse(msResult.resultNum, out newTempId) || newTempId <= 0)
                        {
                            splitOk = false;
                            break;
                        }
                        splitIds.Append(msResult.resultNum).Append(",");
                        // Copies ASM_A2_40 from the original temporary row onto the new one, since
                        // addOneAssetTemp is given only msAsset.
                        string copyImageSql = "update ASM_A2 set ASM_A2_40=(select ASM_A2_40 from asm_a2 where asm_a2_10='" + EscapeSqlText(assetId) + "') where asm_a2_10='" + msResult.resultNum + "'";
                        DataAccessor.ExecuteNonQuery(copyImageSql);
                    }
                    // The original is deleted only after every copy succeeds. On failure, the
                    // copies made so far are deleted and the original is kept. The returned result
                    // is the last addOneAssetTemp result.
                    if (splitOk)
                    {
                        DeleteTempAsset(assetId);
                    }
                    else if (splitIds.Length > 0)
                    {
                        DeleteTempAsset(splitIds.ToString().TrimEnd(','));
                    }
                }
                else
                {
                    // A quantity of 1 or less returns "0" and nothing is changed.
                    msResult.resultNum = "0";
                    msResult.resultMsg = "资产的数量小于或等于1,不需要再拆分!";
                }
                #endregion
            }
            return msResult;
        }
        /// <summary>
        /// 更改入库单状态
        /// </summary>
        /// <param name="isStoreId">入库单Id</param>
        /// <param name="state">状态码</param>
        /// <returns>MsResult操作结果对象</returns>
        public MsResult UpdateInStoreStatus(string isStoreId, string state)
        {
            // Writes the given status code to a single order. On success it returns the order ID
            // in resultNum, and it returns "-999" when either argument is empty.
            MsResult msresult = new MsResult();//操作结果
            try
            {
                if (string.IsNullOrEmpty(isStoreId) || string.IsNullOrEmpty(state))
                {
                    msresult.resultNum = "-999";
                    msresult.resultMsg = "操作失败:缺少必要参数!";
                    return msresult;
                }
                StringBuilder strSql = new StringBuilder();
                // Both values are quote-escaped, and the ID is compared as a quoted literal rather
                // than checked as numeric.
                strSql.Append("UPDATE ASM_A3 SET ASM_A3_100 = '" + EscapeSqlText(state) + "' WHERE ASM_A3_10='" + EscapeSqlText(isStoreId) + "'");

                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)//成功返回[1]
                {
                    msresult.resultNum = isStoreId;
                    msresult.resultMsg = "保存成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Null becomes an empty string, and a'b becomes a''b.
            return (value ?? string.Empty).Replace("'", "''");
        }
        /// <summary>
        /// 校验逗号分隔的ID列表只包含数字
        /// </summary>
        private static string CheckIdList(string ids)
        {
            // Null or empty input is returned unchanged, so callers still have to handle an empty
            // list themselves.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            foreach (string id in ids.Split(','))
            {
                long number;
                // Spaces and single quotes around each part are ignored, so "12, '34'" passes. A
                // trailing comma leaves an empty part, which fails, so "12," throws.
                if (!long.TryParse(id.Trim().Trim('\''), out number))
                {
                    throw new ArgumentException("非法的ID列表!");
                }
            }
            // The original string is returned as is, spaces and quotes included, not a rebuilt
            // list.
            return ids;
        }
    }
}
