/*
 * Confirms, deletes, reads and saves asset in-store orders held in ASM_A3, whose line items sit in
 * ASM_A2 and are linked to the order through ASM_R23. Confirmation reads every link row of the
 * given orders and copies each ASM_A2 item into ASM_A1 once per unit of its quantity, through
 * InsertTempAstToASMA1. It then re-points the links at the new assets, stamps the order with the
 * confirming user and time, and writes an operation log of the created assets. Deletion removes
 * items, attachments, orders and links in one batch; both confirm and delete first filter the
 * caller's id list through SafeIdList. Reading maps placeholder field names to ASM_A3 columns, and
 * saving sends orders without an id to an insert that generates the order code. SQL is built as
 * text and run through DataAccessor, and the user comes from the "LogUserInfo" session entry, so
 * these methods need a live HTTP context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Utils;
using System.Data;
using System.Text;
using Callemex.Interface;
using System.Xml.Linq;

namespace Callemex.Asm
{

    /// <summary>
    /// 功能摘要：入库逻辑简要
    /// 1、删除时：同时删除ASM_A2、ASM_A3、ASM_R23 及入库单附件数据。
    /// 2、确认时：
    /// 操作内容： 1、将ASM_A2 中数据逐条插入 ASM_A1 并生成资产编码
    /// 2、修改 ASM_R23 中关联数据。
    /// 3、更新  ASM_A3 中状态为 已确认 
    ///    
    /// </summary>
   public partial class AssetSQL:IAsset
    {

        #region 入库 确认 ConfirmInStore
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="inStoreIds"></param>
        /// <returns></returns>
        public MsResult ConfirmInStore(string inStoreIds)
        {
            // With no link rows the result is returned as constructed. Otherwise every row
            // iteration overwrites it, so only the check made after the last row decides the
            // returned outcome.
            MsResult msResult = new MsResult();
            try
            {
                // Yields one row per ASM_R23 link of the requested orders, carrying the linked
                // ASM_A2 item's quantity in ASM_A2_90. The LEFT JOIN keeps a link whose item row
                // is absent, and its quantity then reads as empty text.
                string allSql = " select ASM_R23_10,ASM_R23_20,ASM_R23_30,A2.ASM_A2_90 from ASM_R23  LEFT JOIN ASM_A2 A2 ON A2.ASM_A2_10=ASM_R23_10  where ASM_R23_20 in (" + SafeIdList(inStoreIds) + ")";
                DataTable dtAllRecord = DataAccessor.ExecuteDataSet(allSql).Tables[0];
                // sql集合
                StringBuilder strSql = new StringBuilder();
                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                // Taken once, so every order updated in this call gets the same confirmation time.
                string confirmDate = DateLib.GetSysCurDateTime(FormatType.second);
                // Holds the statements of one row only; they are sent as a batch and cleared
                // before the next row starts.
                List<string> lstSql = new List<string>();
                // Comma-joined ASM_A1 ids of all assets created in this call, used after the last
                // row to load those assets for the log.
                StringBuilder newAssetIds = new StringBuilder();

                List<string> lstInfo = new List<string>();
                // Counts successful asset inserts across all rows. It is compared with
                // totalQuantity at the end, and only equality reports success.
                int insertedCount = 0;
                //总数量
                int totalQuantity = 0;
                if (dtAllRecord != null && dtAllRecord.Rows.Count > 0)
                {
                    for (int j = 0; j < dtAllRecord.Rows.Count; j++)
                    {
                        //数量
                        int quantity = Convert.ToInt16(dtAllRecord.Rows[j]["ASM_A2_90"].ToString());
                        // Convert.ToInt16 parses the quantity text: an empty value from a missing
                        // item row, or a number outside the Int16 range, throws, and the outer
                        // catch returns -990.
                        totalQuantity = totalQuantity + quantity;
                        // Quantities above one create that many copies of the item. Only when all
                        // copies succeed is the single link row replaced by one link per new
                        // asset.
                        if (quantity > 1)
                        {
                            string insertedIds = string.Empty;
                            // 插入资产成功数量
                            int insertedForRow = 0;
                            // Each call inserts one asset. lstInfo[0] is the new ASM_A1 id on
                            // success or a negative code on failure, which the > 0 test tells
                            // apart.
                            for (int copy = 0; copy < quantity; copy++)//循环插入
                            {
                                lstInfo = InsertTempAstToASMA1(dtAllRecord.Rows[j]["ASM_R23_10"].ToString(), dtAllRecord.Rows[j]["ASM_R23_20"].ToString());
                                int insertResult = Convert.ToInt16(lstInfo[0]);
                                if (insertResult > 0)
                                {
                                    // Per-row list of the new ids, used below to write one link
                                    // row for each copy.
                                    insertedIds = insertedIds + (string.IsNullOrEmpty(insertedIds) ? lstInfo[0] : "," + lstInfo[0]);
                                    newAssetIds.Append(string.IsNullOrEmpty(newAssetIds.ToString()) ? lstInfo[0] : "," + lstInfo[0]);
                                    insertedCount++;
                                    insertedForRow++;
                                }

                            }
                            // If any copy failed, this row's ASM_A2, ASM_R23 and ASM_A3 statements
                            // are skipped. The copies that did insert stay in ASM_A1 and still
                            // count in insertedCount.
                            if (insertedForRow == quantity)//插入资产数量与子表记录数量相同
                            {
                                // ASM_A2_910 = '1' marks the item row as turned into assets.
                                strSql.Append("update ASM_A2 set ASM_A2_910 = '1' where ASM_A2_10='" + dtAllRecord.Rows[j]["ASM_R23_10"].ToString() + "'");
                                lstSql.Add(strSql.ToString());
                                strSql.Clear();
                                // The original link is deleted before the per-asset links are
                                // inserted, so the item/order pair ends with exactly one link per
                                // new asset. For example, item 11 on order 5 with quantity 3 and
                                // new ids 100,101,102 ends with links (11,5,100), (11,5,101) and
                                // (11,5,102).
                                strSql.Append(" DELETE FROM ASM_R23 WHERE ASM_R23_10=").Append(dtAllRecord.Rows[j]["ASM_R23_10"].ToString()).Append("  AND ASM_R23_20=").Append(dtAllRecord.Rows[j]["ASM_R23_20"].ToString());
                                lstSql.Add(strSql.ToString());
                                strSql.Clear();
                                string[] strArr = insertedIds.Split(',');
                                for (int k = 0; k < strArr.Length; k++)
                                {
                                    strSql.Append(" INSERT INTO ASM_R23(ASM_R23_10,ASM_R23_20,ASM_R23_30) VALUES (");
                                    strSql.Append(dtAllRecord.Rows[j]["ASM_R23_10"].ToString()).Append(",");
                                    strSql.Append(dtAllRecord.Rows[j]["ASM_R23_20"].ToString()).Append(",");
                                    strSql.Append(strArr[k]);
                                    strSql.Append(")");
                                    lstSql.Add(strSql.ToString());
                                    strSql.Clear();
                                }
                                // Sets ASM_A3_100 to '132002', ASM_A3_240 to the user id and
                                // ASM_A3_250 to the timestamp. GetMsInStoreObj later resolves 240
                                // to confirmPerson and 100 to Status. An order with several items
                                // receives this same update once per item row.
                                strSql.Append(" UPDATE ASM_A3 SET ASM_A3_100='132002',ASM_A3_240='" + loginUser.UserId + "',ASM_A3_250='" + confirmDate + "' WHERE ASM_A3_10 IN (" + dtAllRecord.Rows[j]["ASM_R23_20"].ToString() + ")");
                                lstSql.Add(strSql.ToString());
                                strSql.Clear();
                                // This row's statements run before the next row is processed, so
                                // rows already sent stay applied even if a later row fails.
                                DataAccessor.ExecuteNonQuery(lstSql);
                                lstSql.Clear();
                            }

                        }
                        else//数量为1时
                        {
                            // A single unit keeps its existing link and only fills in its asset
                            // id. A quantity of zero or less also lands here and inserts one
                            // asset, while adding nothing to totalQuantity.
                            lstInfo = InsertTempAstToASMA1(dtAllRecord.Rows[j]["ASM_R23_10"].ToString(), dtAllRecord.Rows[j]["ASM_R23_20"].ToString());
                            //插入资产是否成功返回值
                            int insertResult = Convert.ToInt16(lstInfo[0]);
                            if (insertResult > 0)
                            {
                                insertedCount++;
                                newAssetIds.Append(string.IsNullOrEmpty(newAssetIds.ToString()) ? lstInfo[0] : "," + lstInfo[0]);
                                strSql.Append("update ASM_A2 set ASM_A2_910 = '1' where ASM_A2_10='" + dtAllRecord.Rows[j]["ASM_R23_10"].ToString() + "'");
                                lstSql.Add(strSql.ToString());
                                strSql.Clear();
                                // ASM_R23_30 receives the new ASM_A1 id, tying the link to the
                                // created asset.
                                strSql.Append(" UPDATE ASM_R23 SET ASM_R23_30=").Append(lstInfo[0]).Append(" WHERE ASM_R23_10=").Append(dtAllRecord.Rows[j]["ASM_R23_10"].ToString()).Append(" AND ASM_R23_20=").Append(dtAllRecord.Rows[j]["ASM_R23_20"].ToString());
                                lstSql.Add(strSql.ToString());
                                strSql.Clear();
                                strSql.Append(" UPDATE ASM_A3 SET ASM_A3_100='132002',ASM_A3_240='" + loginUser.UserId + "',ASM_A3_250='" + confirmDate + "' WHERE ASM_A3_10 IN (" + dtAllRecord.Rows[j]["ASM_R23_20"].ToString() + ")");
                                lstSql.Add(strSql.ToString());
                                strSql.Clear();
                                DataAccessor.ExecuteNonQuery(lstSql);
                                lstSql.Clear();
                            }
                        }
                        // 最后一行处理后，判断是否全部成功执行
                        if (j == dtAllRecord.Rows.Count - 1 && insertedCount == totalQuantity)
                        {
                            MsQuery msquery = new MsQuery();
                            // With new ids 100,101,102,103 the filter becomes " AND ASM_A1_10 IN
                            // (100,101,102,103)".
                            msquery.queryText = " AND ASM_A1_10 IN (" + newAssetIds.ToString().TrimEnd(',') + ")";
                            //获得新增资产的对象集合
                            List<MsAsset> newAssets = this.GetAssetObjList(msquery);
                            StringBuilder assetListText = new StringBuilder();
                            if (newAssets != null && newAssets.Count > 0)
                            {
                                foreach (MsAsset asset in newAssets)
                                {
                                    // Each asset adds " 资产编号:code、 资产名称:name，". The trailing
                                    // full-width comma left after the last asset is trimmed when
                                    // logDesc is built.
                                    assetListText.Append(" 资产编号:").Append(asset.assetCode).Append("、");
                                    assetListText.Append(" 资产名称:").Append(asset.assetName).Append("，");
                                }
                                List<MsLog> logList = new List<MsLog>();
                                MsLog msLog = new MsLog();
                                // The operation-type and function codes are fixed values passed
                                // through to AddOperateLog as they are.
                                msLog.logOperaType = "907001";
                                msLog.functionCode = "908001";
                                msLog.detail = "新增资产";
                                msLog.logDesc = " 单据新增资产如下：" + assetListText.ToString().TrimEnd('，');
                                logList.Add(msLog);
                                SysLogInterface syslog = new SysLogInterface();
                                if (logList != null && logList.Count > 0)
                                {
                                    syslog.AddOperateLog(logList);
                                }
                                logList = null;
                                msLog = null;
                                syslog = null;
                            }

                            msquery = null;
                            newAssets = null;
                            assetListText = null;
                            msResult.resultNum = "1";
                            msResult.resultMsg = "确认成功！";
                        }
                        else
                        {
                            // Reached for every row but the last, and for the last row when the
                            // counts differ. Only the last row's assignment survives.
                            msResult.resultNum = "-1";
                            msResult.resultMsg = "确认失败！";
                        }
                    
                    }
                }

            }

            catch (Exception ex)
            {
                // Any exception, including parse errors and DataAccessor failures, comes back as
                // -990 with its message. Statement batches already executed for earlier rows are
                // not undone here.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 插入单个资产到A1表中
        /// </summary>
        /// <param name="tempAstId"></param>
        /// <returns></returns>
        private List<string> InsertTempAstToASMA1(string tempAstId, string inStoreId)
        {
            // Returns [new id, message] on success or [negative code, message] on failure. The
            // list stays empty when no row was copied or when code generation yields an empty
            // code.
            List<String> lstData = new List<string>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                CommonCodeInterface codeInterface = new CommonCodeInterface();
                //ASM_A2_20 资产编码
                XElement element = null;
                //获得ASM_A1表中的max（id）
                int maxId = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");
                // The value from DataUtils.GetMaxId is used unchanged as the new ASM_A1_10, as the
                // seed for code generation, and as the key for the later update or DeleteAsset.
                List<string> lstInsert = new List<string>();
                // INSERT ... SELECT copies the ASM_A2 row into ASM_A1 column by position, so both
                // lists must stay aligned. Three positions are replaced: the key by maxId,
                // ASM_A1_90 by the constant '1', and ASM_A1_320 by inStoreId. ASM_A1_20 first
                // receives asm_a2_20 and is overwritten with the generated code after the insert.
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
                strSql.Append(" " + maxId + ",asm_a2_20,asm_a2_30,asm_a2_35,asm_a2_40,asm_a2_50,asm_a2_60,asm_a2_70,asm_a2_80,");
                strSql.Append(" '1', asm_a2_100, asm_a2_110,asm_a2_120,asm_a2_130,asm_a2_140,asm_a2_150,asm_a2_160, ");

                strSql.Append(" asm_a2_170,asm_a2_180,asm_a2_190,asm_a2_200,asm_a2_210,asm_a2_220,asm_a2_230,asm_a2_240,");
                // inStoreId stands in the position of asm_a2_320, so the new asset records the
                // order it came from in ASM_A1_320.
                strSql.Append(" asm_a2_250,asm_a2_260,asm_a2_270,asm_a2_280,asm_a2_290,asm_a2_300,asm_a2_310," + inStoreId + ",asm_a2_330,");
                strSql.Append(" asm_a2_340,asm_a2_350,asm_a2_360,asm_a2_370,asm_a2_380,asm_a2_390,asm_a2_400,asm_a2_410,asm_a2_420,");
                strSql.Append(" asm_a2_430,asm_a2_440,asm_a2_450,asm_a2_460,asm_a2_470,asm_a2_480,asm_a2_490,asm_a2_500,asm_a2_510,");
                strSql.Append(" asm_a2_520,asm_a2_530,asm_a2_540,asm_a2_550,asm_a2_560,asm_a2_570,asm_a2_580,asm_a2_590,asm_a2_600,");
                strSql.Append(" asm_a2_610,asm_a2_620,asm_a2_630,asm_a2_640,asm_a2_650,asm_a2_660,asm_a2_670,asm_a2_680,asm_a2_690,");
                strSql.Append(" asm_a2_700,asm_a2_710,asm_a2_720,asm_a2_730,asm_a2_740,asm_a2_750,asm_a2_760,asm_a2_770,asm_a2_780,");
                strSql.Append(" asm_a2_790,asm_a2_800,asm_a2_810,asm_a2_820,asm_a2_830,asm_a2_840,asm_a2_850,asm_a2_860,asm_a2_870,");
                strSql.Append(" asm_a2_880,asm_a2_890,asm_a2_900,asm_a2_910,asm_a2_920,asm_a2_930,asm_a2_940,asm_A2_9990,asm_A2_9991,");
                strSql.Append(" asm_A2_9992,asm_A2_9993,asm_A2_9994,asm_A2_9995");     
                // tempAstId is appended unquoted as a numeric key taken from the link row.
                strSql.Append(" FROM  asm_A2 where asm_a2_10=").Append(tempAstId);

                lstInsert.Add(strSql.ToString());
                strSql.Clear();
                //插入表内容
                int insertstatus = DataAccessor.ExecuteNonQuery(lstInsert);
                lstInsert.Clear();
                if (insertstatus > 0)
                {
                    #region 获取系统和自动编码 ，保存后写入资产编码并更新临时表其他信息（defrule为空值为手动）

                    try
                    {
                        // Requests a code of kind "052005" for the new id and parses the returned
                        // element to text. An empty string is treated as no code.
                        element = codeInterface.CreateCode("052005", maxId.ToString(), true);
                        string code = codeInterface.ParseCode(element);

                        if (!string.IsNullOrEmpty(code))
                        {
                            AssetBLL bll = new AssetBLL();
                            MsAsset msAsset = new MsAsset();
                            msAsset.assetCode = code;
                            // The code is written only when checkCode returns true. Otherwise the
                            // copied row goes to DeleteAsset and the caller gets -990 with the
                            // duplicate-code message.
                            if (checkCode(msAsset))  //如果不存在则插入新的资产编码
                            {
                                // Single quotes in the code are doubled so that it stays one SQL
                                // string literal.
                                strSql.Append(" update ASM_A1 set ASM_A1_20 = '" + code.Replace("'", "''") + "' where ASM_A1_10='" + maxId + "'");
                                lstInsert.Add(strSql.ToString());
                                strSql.Clear();
                                int status = DataAccessor.ExecuteNonQuery(lstInsert);
                                lstInsert.Clear();
                               
                                strSql.Clear();
                                // A failed code update hands the new id to DeleteAsset and returns
                                // -1, as every failure after the insert does.
                                if (status > 0)
                                {
                                    lstData.Add(maxId.ToString());
                                    lstData.Add("插入成功！");
                                }
                                else
                                {
                                    DeleteAsset(maxId.ToString());
                                    lstData.Add("-1");
                                    lstData.Add("插入失败！");
                                }
                                msAsset = null;
                            }
                            else
                            {
                                DeleteAsset(maxId.ToString());
                                lstData.Add("-990");
                                lstData.Add("资产编号重复！");
                            }
                        }
                        else
                        {
                            // No code was produced: the row is handed to DeleteAsset and nothing
                            // is added, so the caller receives an empty list.
                            DeleteAsset(maxId.ToString());
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception during code generation or the update also passes the new
                        // id to DeleteAsset before reporting -999.
                        DeleteAsset(maxId.ToString());
                        lstData.Add("-999");
                        lstData.Add(e.Message);
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                // Failures before or during the copy report -999 without calling DeleteAsset,
                // because no new key has been confirmed as inserted.
                lstData.Add("-999");
                lstData.Add(e.Message);
            }
            return lstData;
        }

        /// <summary>
        /// 只保留由数字组成的编号（可带单引号），防止SQL注入
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SafeIdList(string ids)
        {
            // Null or empty input gives an empty string, so callers get an empty IN list.
            if (string.IsNullOrEmpty(ids))
            {
                return string.Empty;
            }
            List<string> safeIds = new List<string>();
            foreach (string id in ids.Split(','))
            {
                string trimmed = id.Trim();
                string bare = trimmed.Trim('\'');
                // An entry survives only if, after trimming spaces, it is all digits or all digits
                // wrapped in exactly one pair of single quotes. Example: "12, '34',5a,'7" keeps
                // "12" and "'34'", drops "5a" and the unbalanced "'7", and returns "12,'34'".
                if (bare.Length > 0 && bare.All(c => c >= '0' && c <= '9') && (trimmed == bare || trimmed == "'" + bare + "'"))
                {
                    safeIds.Add(trimmed);
                }
            }
            return string.Join(",", safeIds);
        }

        #endregion

        #region 入库 删除 DeleteInStoreById
        /// <summary>
        /// 获取入库单后 删除该入库单 
        /// </summary>
        /// <param name="inStoreId"></param>
        /// <returns></returns>
        public MsResult DeleteInStoreById(string inStoreId)
        {
            MsResult deleteResult = new MsResult();
            List<string> deleteSqlList = new List<string>();
            try
            {
                // A null or empty id returns -999 before any SQL is built.
                if (!string.IsNullOrEmpty(inStoreId))
                {
                    string safeIds = SafeIdList(inStoreId);
                    // Item rows are found through ASM_R23, so this delete must run before the link
                    // rows are removed at the end of the batch.
                    deleteSqlList.Add(" DELETE FROM ASM_A2 WHERE ASM_A2_10 IN (SELECT ASM_R23_10 FROM ASM_R23 WHERE ASM_R23_20 IN (" + safeIds + "))");
                    // Removes attachments stored under type '006016' whose ATT_B1_30 holds one of
                    // the order ids.
                    deleteSqlList.Add(" DELETE FROM ATT_B1 WHERE ATT_B1_20='006016' AND ATT_B1_30 IN (" + safeIds + ")");
                    deleteSqlList.Add(" DELETE FROM ASM_A3 WHERE ASM_A3_10 IN (" + safeIds + ")");
                    deleteSqlList.Add(" DELETE FROM ASM_R23 WHERE ASM_R23_20 IN (" + safeIds + ")");
                }
                else
                {
                    deleteResult.resultNum = "-999";
                    deleteResult.resultMsg = "操作失败:缺少必要参数!";
                    return deleteResult;
                }
                // All four deletes go to DataAccessor in one call, and any positive count it
                // returns is reported as success.
                int i = DataAccessor.ExecuteNonQuery(deleteSqlList);
                deleteSqlList = null;
                if (i > 0)
                {
                    deleteResult.resultNum = "1";
                    deleteResult.resultMsg = "删除成功！";
                }
                else
                {
                    deleteResult.resultNum = "-1";
                    deleteResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception e)
            {
                deleteResult.resultNum = "-990";
                deleteResult.resultMsg = e.Message;
            }
            return deleteResult;
        }

        #endregion

        #region 入库单主信息 GetMsInStoreObj
        /// <summary>
        /// 获取入库单信息
        /// </summary>
        /// <param name="msquery"></param> 
        public MsInStorage GetMsInStoreObj(MsQuery msquery)
        {
            //查询语句
            string queryText = msquery.queryText;
            // Callers write filters with placeholders such as $$instoreid$$. These are replaced by
            // the matching ASM_A3 columns, so "$$instoreid$$=5" becomes "ASM_A3_10=5".
            if (!string.IsNullOrEmpty(queryText))
            {
                queryText = queryText.Replace("$$inUserId$$", "ASM_A3_30");
                queryText = queryText.Replace("$$inDeptId$$", "ASM_A3_40");
                queryText = queryText.Replace("$$inDt$$", "ASM_A3_70");
                queryText = queryText.Replace("$$instoreid$$", "ASM_A3_10");
            }
            MsInStorage msinstore = null;
            StringBuilder strSql = new StringBuilder();
            // DISTINCT collapses the duplicates that the ASM_R23 join produces when an order has
            // several links.
            strSql.Append(" SELECT distinct ASM_A3_10, ASM_A3_20, ASM_A3_30, ASM_A3_40, ASM_A3_50, ASM_A3_60, ");
            strSql.Append(" ASM_A3_70, ASM_A3_80, ASM_A3_90, ASM_A3_100, ASM_A3_110,ASM_A3_120, ASM_A3_130, ");
            strSql.Append(" ASM_A3_140, ASM_A3_150, ASM_A3_160, ASM_A3_170, ASM_A3_180, ASM_A3_190, ASM_A3_200,");
            strSql.Append(" ASM_A3_210,ASM_A3_220,ASM_A3_230,ASM_A3_240,ASM_A3_250,");
            strSql.Append(" D.SYS_A2_20 AS inDeptName,U.SYS_A1_40 AS inUserName,S.BAS_A1_40 AS Status, ");
            // SYS_A1 is joined three times: U names ASM_A3_30, JU names ASM_A3_50, and QR names
            // the confirmer in ASM_A3_240.
            strSql.Append(" JU.SYS_A1_40 AS JBUserName,QR.SYS_A1_40 AS confirmPerson ");
            strSql.Append(" FROM ASM_A3  A");
            strSql.Append(" LEFT JOIN ASM_R23 R ON A.ASM_A3_10 = R.ASM_R23_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A3_40 = D.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 U ON A.ASM_A3_30 = U.SYS_A1_10 ");
            // The status text is found by matching ASM_A3_100 against BAS_A1_30.
            strSql.Append(" LEFT JOIN BAS_A1 S ON A.ASM_A3_100=S.BAS_A1_30");
            strSql.Append(" LEFT JOIN SYS_A1 JU ON A.ASM_A3_50 = JU.SYS_A1_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 QR ON A.ASM_A3_240 = QR.SYS_A1_10 ");
            strSql.Append(" WHERE ");
            // The filter is appended directly after WHERE, so it must be a complete condition in
            // its own right.
            strSql.Append(queryText);

            strSql.Append(" order by ASM_A3_20 desc");
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // Each row replaces msinstore, so the last row read is returned, which is the
                // lowest ASM_A3_20 under the descending order. With no rows the result is null.
                while (dr.Read())
                {
                    string str = string.Empty;

                    msinstore = new MsInStorage();

                    msinstore.str10 = dr["ASM_A3_10"].ToString();
                    msinstore.str20 = dr["ASM_A3_20"].ToString();
                    msinstore.str30 = dr["ASM_A3_30"].ToString();
                    msinstore.str30Name = dr["inUserName"].ToString();
                    msinstore.str40 = dr["ASM_A3_40"].ToString();
                    msinstore.str40Name = dr["inDeptName"].ToString();
                    msinstore.str50 = dr["ASM_A3_50"].ToString();
                    msinstore.str50Name = dr["JBUserName"].ToString();
                    msinstore.str60 = dr["ASM_A3_60"].ToString();
                    msinstore.str70 = dr["ASM_A3_70"].ToString();
                    msinstore.str80 = dr["ASM_A3_80"].ToString();
                    msinstore.str90 = dr["ASM_A3_90"].ToString();
                    msinstore.str100 = dr["ASM_A3_100"].ToString();
                    msinstore.str100Name = dr["Status"].ToString();
                    msinstore.str110 = dr["ASM_A3_110"].ToString();
                    msinstore.str120 = dr["ASM_A3_120"].ToString();
                    msinstore.str130 = dr["ASM_A3_130"].ToString();
                    msinstore.str140 = dr["ASM_A3_140"].ToString();
                    msinstore.str150 = dr["ASM_A3_150"].ToString();
                    msinstore.str160 = dr["ASM_A3_160"].ToString();
                    msinstore.str170 = dr["ASM_A3_170"].ToString();
                    msinstore.str180 = dr["ASM_A3_180"].ToString();
                    msinstore.str190 = dr["ASM_A3_190"].ToString();
                    msinstore.str200 = dr["ASM_A3_200"].ToString();
                    msinstore.str210 = dr["ASM_A3_210"].ToString();
                    msinstore.str220 = dr["ASM_A3_220"].ToString();
                    msinstore.str230 = dr["ASM_A3_230"].ToString();
                    msinstore.str240 = dr["ASM_A3_240"].ToString();
                    msinstore.str240Name = dr["confirmPerson"].ToString();
                    msinstore.str250 = dr["ASM_A3_250"].ToString();
                }
            }

            return msinstore;
        }
        #endregion

        #region 入库单主信息 SaveMsInStoreObj
        /// <summary>
        /// 保存入库单主信息
        /// </summary>
        /// <param name="msInStore"></param>
        /// <returns></returns>
        public MsResult SaveInStoreObj(MsInStorage msInStore)
        {
            MsResult msResult = new MsResult();
            // A null order returns -999. An empty str10 means a new order to insert, and any other
            // value is passed to updateMsInStore.
            if (null == msInStore)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            if (string.IsNullOrEmpty(msInStore.str10))
            {
                msResult = saveMsInStore(msInStore);
            }
            else
            {
                msResult = updateMsInStore(msInStore);
            }

            return msResult;
        }
        /// <summary>
        /// 保存入库单
        /// </summary>
        /// <param name="msinstore"></param>
        /// <returns></returns>
        private MsResult saveMsInStore(MsInStorage msinstore)
        {
            LoginUser user_info = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            int insertkey = 0;
            // Element 0 is appended after the trailing comma of the column list and element 1
            // after the trailing comma of the values list, so the two must supply matching columns
            // and values.
            string[] sysGrantFiledSQL = SessionExt.GetSysFieldSQL("ASM_A3");
            
            if (null == msinstore)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            try
            {
                //生成入库编码
                CommonCodeInterface codeInterface = new CommonCodeInterface();
                string assetStoreCode = string.Empty;
                // The order code stored in ASM_A3_20 is generated with kind "052021".
                XElement element = codeInterface.CreateCode("052021");
                assetStoreCode = codeInterface.ParseCode(element);
                string confirmDate = DateLib.GetSysCurDateTime(FormatType.second);
                strSql.Append(" INSERT INTO ASM_A3 (ASM_A3_10, ASM_A3_20, ASM_A3_30, ASM_A3_40, ASM_A3_50, ASM_A3_60, ASM_A3_70,");
                strSql.Append(" ASM_A3_80, ASM_A3_90, ASM_A3_100, ASM_A3_110, ASM_A3_120, ASM_A3_130, ASM_A3_140,ASM_A3_150,");
                strSql.Append("  ASM_A3_160, ASM_A3_170, ASM_A3_180, ASM_A3_190, ASM_A3_200,ASM_A3_210,ASM_A3_220,ASM_A3_230,");
                strSql.Append(" ASM_A3_240,ASM_A3_250,");

                strSql.Append(sysGrantFiledSQL[0] + " )");
                strSql.Append(" VALUES (  ");
                // The insert key comes from DataUtils.GetMaxId and is also returned to the caller
                // on success.
                insertkey = DataUtils.GetMaxId("ASM_A3", "ASM_A3_10");
                strSql.Append("'" + insertkey + "',");
                strSql.Append("'" + assetStoreCode + "',");
                strSql.Append("'" + (msinstore.str30 ?? string.Empty).Replace("'", "''") + "',");
                strSql.Append("'" + (msinstore.str40 ?? string.Empty).Replace("'", "''") + "',");
                // baseMeno1 decides which pair gets the user and the timestamp. Any value but "1"
                // fills ASM_A3_50/60, while "1" fills ASM_A3_240/250, which GetMsInStoreObj shows
                // as the confirmer. The pair not chosen gets null and an empty string.
                if (!msinstore.baseMeno1.Equals("1"))
                {
                    strSql.Append("'" + user_info.UserId + "',");
                    strSql.Append("'" + confirmDate + "',");
                }
                else
                {
                    strSql.Append("null,");
                    strSql.Append("'',");
                }
                strSql.Append("'" + msinstore.str70.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str80.Replace("'", "''") + "',");
                // ASM_A3_90 is always saved as '-1' and the status ASM_A3_100 as '132001'.
                // Confirmation later changes the status to '132002'.
                strSql.Append("'-1',");
                strSql.Append("'" + "132001" + "',");
                strSql.Append("'" + msinstore.str110.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str120.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str130.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str140.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str150.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str160.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str170.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str180.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str190.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str200.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str210.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str220.Replace("'", "''") + "',");
                strSql.Append("'" + msinstore.str230.Replace("'", "''") + "',");
                if (msinstore.baseMeno1.Equals("1"))
                {
                    strSql.Append("'" + user_info.UserId + "',");
                    strSql.Append("'" + confirmDate + "',");
                }
                else
                {
                    strSql.Append("null,");
                    strSql.Append("'',");
                }
                // The closing parenthesis follows element 1, completing the values list.
                strSql.Append(sysGrantFiledSQL[1] + ")");
                int rowCount = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (rowCount > 0)
                {
                    // On success resultNum carries the new ASM_A3_10 key rather than "1", so
                    // callers can read the created order's id from it.
                    msResult.resultNum = insertkey.ToString();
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
                // Any exception, including a failure in code generation, is returned as -990 with
                // its message.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion
    }
}
