/*
 * Turns each pending row of a flow's intake document into a real asset when the flow's last node
 * completes. DoAfterNode reads the ASM_R23 rows tied to the flow's ASM_A3 header and copies each
 * unconverted ASM_A2 record into ASM_A1 under a new id. It then asks CommonCodeInterface for an
 * asset code and checks it with checkCode before writing it back. Any failure after the insert
 * deletes the new ASM_A1 row through AssetSQL. Only when every pending row converts does it stamp
 * the header and write one operation log entry. The other node hooks do nothing and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产验收流程接口（流程最后节点进行验收）
    /// </summary>
    public class AssetBizInterLast:Callemex.Interface.BizInterface
    {
        /// <summary>
        /// 流程结点前置处理
        /// </summary>
        /// <param name="workFlowId">流程编号</param>
        /// <returns>状态级</returns>
        public System.Xml.Linq.XElement DoBeforeNode(string workFlowId) { 
            return null;
        }
        /// <summary>
        /// 流程结点后置处理
        /// </summary>
        /// <param name="workFlowId">流程编号</param>
        /// <returns>状态级</returns>
        public System.Xml.Linq.XElement DoAfterNode(string workFlowId) {
            // One builder is reused for every statement below, and each block clears it after
            // taking its text; a missed Clear would prepend the previous statement to the next
            // one.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Throws FormatException or OverflowException before any query runs if the id is not a
            // whole number within long range.
            string strFlowId = FormatFlowId(workFlowId);
            // ASM_R23_10 is used below as the ASM_A2 id to copy, and ASM_R23_30 receives the new
            // ASM_A1 id once the row is converted.
            string strQuery = " select ASM_R23_10,ASM_R23_20,ASM_R23_30 from ASM_R23 where ASM_R23_20 in "+
                " ( SELECT ASM_A3_10 FROM ASM_A3 WHERE ASM_A3_90=" + strFlowId + ")";
           
            System.Data.DataTable dtResult = Callemex.Utils.DataAccessor.ExecuteDataSet(strQuery).Tables[0];
            // Counts rows still lacking an ASM_A1 id, which are the same rows the loop processes,
            // so the final all-converted test compares like with like. Example: 3 rows with one
            // already holding an id gives 2.
            int iselRow = dtResult.Select(" ASM_R23_30 IS NULL").Length; //入库单单据记录数量总计
            
            Callemex.Interface.CommonCodeInterface bll = new Callemex.Interface.CommonCodeInterface();
            System.Xml.Linq.XElement xNode = null;
            System.Text.StringBuilder strIds = new System.Text.StringBuilder();
            //流程实例验收人信息
            Callemex.Message.LoginUser LogUserInfo = (Callemex.Message.LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];          
            // The session LoginUser read above and this timestamp are both fixed before the loop
            // and used only in the header update after it, so the session must hold a LoginUser by
            // the time that update runs.
            string strTime = Callemex.Utils.DateLib.GetSysCurDateTime(Callemex.Utils.FormatType.millisecond);
            // Counts rows whose insert and all three follow-up updates succeeded; after the loop
            // it is compared against iselRow.
            int icountN = 0;
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                for (int iRow = 0; iRow < dtResult.Rows.Count; iRow++)
                {
                    // Skips rows that already carry an ASM_A1 id, so running this hook again does
                    // not copy the same source record twice.
                    if (string.IsNullOrEmpty(dtResult.Rows[iRow]["ASM_R23_30"].ToString()))
                    {                      
                        // The id is taken before the insert and reused for the code request, the
                        // write-back updates and any rollback delete.
                        int ID = Utils.DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");
                        List<string> sqls = new List<string>();
                        // Copies the source ASM_A2 record column by column into ASM_A1, replacing
                        // the first value with the new id and ASM_A1_310 with this flow's
                        // ASM_A3_10. The two column lists must keep the same order and length.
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
                        strSql.Append(" " + ID + ",asm_a2_20,asm_a2_30,asm_a2_35,asm_a2_40,asm_a2_50,asm_a2_60,asm_a2_70,asm_a2_80,");
                        strSql.Append(" asm_a2_90, asm_a2_100, asm_a2_110,asm_a2_120,asm_a2_130,asm_a2_140,asm_a2_150,asm_a2_160, ");
                        strSql.Append(" asm_a2_170,asm_a2_180,asm_a2_190,asm_a2_200,asm_a2_210,asm_a2_220,asm_a2_230,asm_a2_240,");
                        strSql.Append(" asm_a2_250,asm_a2_260,asm_a2_270,asm_a2_280,asm_a2_290,asm_a2_300,");
                        // This scalar subquery must yield a single value, so the flow has to match
                        // exactly one ASM_A3 row or the database rejects the insert.
                        strSql.Append(" (select asm_a3_10 from asm_a3 where asm_a3_90=" + strFlowId).Append(") as asm_a1_310, ");
                        strSql.Append(" asm_a2_320,asm_a2_330,");
                        strSql.Append(" asm_a2_340,asm_a2_350,asm_a2_360,asm_a2_370,asm_a2_380,asm_a2_390,asm_a2_400,asm_a2_410,asm_a2_420,");
                        strSql.Append(" asm_a2_430,asm_a2_440,asm_a2_450,asm_a2_460,asm_a2_470,asm_a2_480,asm_a2_490,asm_a2_500,asm_a2_510,");
                        strSql.Append(" asm_a2_520,asm_a2_530,asm_a2_540,asm_a2_550,asm_a2_560,asm_a2_570,asm_a2_580,asm_a2_590,asm_a2_600,");
                        strSql.Append(" asm_a2_610,asm_a2_620,asm_a2_630,asm_a2_640,asm_a2_650,asm_a2_660,asm_a2_670,asm_a2_680,asm_a2_690,");
                        strSql.Append(" asm_a2_700,asm_a2_710,asm_a2_720,asm_a2_730,asm_a2_740,asm_a2_750,asm_a2_760,asm_a2_770,asm_a2_780,");
                        strSql.Append(" asm_a2_790,asm_a2_800,asm_a2_810,asm_a2_820,asm_a2_830,asm_a2_840,asm_a2_850,asm_a2_860,asm_a2_870,");
                        strSql.Append(" asm_a2_880,asm_a2_890,asm_a2_900,asm_a2_910,asm_a2_920,asm_a2_930,asm_a2_940,asm_A2_9990,asm_A2_9991,");
                        strSql.Append(" asm_A2_9992,asm_A2_9993,asm_A2_9994,asm_A2_9995");               
                        strSql.Append(" FROM  asm_A2 where asm_a2_10=").Append(dtResult.Rows[iRow]["ASM_R23_10"].ToString());
                                            
                        sqls.Add(strSql.ToString());
                        strSql.Clear();
                        // The insert runs on its own. A zero count, meaning no ASM_A2 row had that
                        // id, leaves nothing to delete, and the row is neither counted nor rolled
                        // back.
                        int iExeCount = Callemex.Utils.DataAccessor.ExecuteNonQuery(sqls);
                        sqls.Clear();
                        if (iExeCount > 0)
                        {
                            //获取缓存生成值（生成编号）
                            try
                            {
                                //资产验收时,自动生成资产编码
                                xNode = bll.CreateCode("052005", ID.ToString(), true);
                                // CreateCode receives the fixed value "052005", the new id and
                                // true. ParseCode pulls the code text out of the returned node,
                                // and an empty result is treated as a failure.
                                string strAssetCode = bll.ParseCode(xNode);
                                if (!string.IsNullOrEmpty(strAssetCode))
                                {                                    
                                    AssetBLL assetBLL = new AssetBLL();
                                    Message.MsAsset msAst = new Message.MsAsset();
                                    msAst.assetCode = strAssetCode;
                                    // checkCode rejects a code already present on an ASM_A1 row
                                    // whose asm_a1_70 is 0, and a duplicate leads to deleting the
                                    // freshly inserted asset. Single quotes in the code are
                                    // doubled when the update below is built.
                                    if (checkCode(msAst))
                                    {
                                        //更新资产编码
                                        strSql.Append("update ASM_A1 set ASM_A1_20 = '" + strAssetCode.Replace("'", "''") +
                                            "' where ASM_A1_10='" + ID + "'");
                                        sqls.Add(strSql.ToString());

                                        strSql.Clear();
                                        //更新资产信息是否生成资产
                                        strSql.Append("update ASM_A2 set ASM_A2_910 = '1' where ASM_A2_10='"
                                            + dtResult.Rows[iRow]["ASM_R23_10"].ToString() + "'");
                                        sqls.Add(strSql.ToString());

                                        strSql.Clear();
                                        ////生成资产后，将对于于的资产编码保存起来
                                        strSql.Append(" update ASM_R23 set ASM_R23_30 =").Append(ID).Append(
                                            " where ASM_R23_10=").Append(dtResult.Rows[iRow]["ASM_R23_10"].ToString());

                                        sqls.Add(strSql.ToString());
                                        strSql.Clear();

                                        // Sends the code write-back, the ASM_A2_910 flag and the
                                        // ASM_R23_30 link as one batch. Only a positive count
                                        // marks the row converted. Otherwise the new asset is
                                        // deleted and the row stays pending for a later run.
                                        int iResult = Utils.DataAccessor.ExecuteNonQuery(sqls);
                                        sqls.Clear();
                                        strSql.Clear();
                                        if (iResult > 0)
                                        {
                                            icountN += 1;
                                            // Ids accumulate as "15,16,"; the trailing comma is
                                            // trimmed before the log query uses them.
                                            strIds.Append(ID.ToString()).Append(",");
                                        }
                                        else
                                        {
                                            new AssetSQL().DeleteAsset(ID.ToString());
                                        }
                                        msAst = null;
                                    }
                                    else
                                    {
                                         //验收失败，将生成的资产信息进行删除
                                        new AssetSQL().DeleteAsset(ID.ToString());
                                    }
                                }
                                else
                                {
                                    //验收失败，将生成的资产信息进行删除
                                    new AssetSQL().DeleteAsset(ID.ToString());
                                }
                            }
                            catch
                            {
                                //验收失败，将生成的资产信息进行删除
                                new AssetSQL().DeleteAsset(ID.ToString());             
                            }   
                        }
                    }
                }
                //入库单流程内全部验收通过
                if (icountN == iselRow && icountN > 0)
                {
                    // Reached only when every pending row converted, and the icountN > 0 test
                    // keeps a flow with no pending rows from being stamped. Example: 2 pending and
                    // 1 converted leaves the header unchanged, while the converted asset stays.
                    strSql.Clear();
                    // Stamps the header with the fixed status value, the session user's id and the
                    // timestamp taken before the loop.
                    strSql.Append(" UPDATE ASM_A3 SET ASM_A3_100='132002',ASM_A3_240='"
                        + LogUserInfo.UserId + "',ASM_A3_250='" + strTime + "' WHERE ASM_A3_90=" + strFlowId);
                    Callemex.Utils.DataAccessor.ExecuteNonQuery(strSql.ToString());
                    
                    strSql.Clear();
                    //记录资产验收新增日志
                    Callemex.Message.MsQuery msQuery = new Callemex.Message.MsQuery();
                    // Because icountN > 0 here, strIds holds at least one id, so the IN list is
                    // never empty.
                    msQuery.queryText = " AND ASM_A1_10 IN (" + strIds.ToString().TrimEnd(',') + ")";
                    List<Callemex.Asm.Message.MsAsset> retLst = new AssetBLL().GetAssetObjList(msQuery);
                    System.Text.StringBuilder strBuilder = new StringBuilder();
                    if (retLst != null && retLst.Count > 0)
                    {
                        foreach (Callemex.Asm.Message.MsAsset item in retLst)
                        {
                            // Each asset adds its code and name, and the final full-width comma is
                            // trimmed when the log text is built, so two assets give one line
                            // listing both without a trailing separator.
                            strBuilder.Append(" 资产编号:").Append(item.assetCode).Append("、");
                            strBuilder.Append(" 资产名称:").Append(item.assetName).Append("，");
                        }

                        List<Callemex.Message.MsLog> logLst = new List<Callemex.Message.MsLog>();
                        Callemex.Message.MsLog msLog = new Callemex.Message.MsLog();
                        msLog.logOperaType = "907001";//操作类型为新增
                        msLog.functionCode = "908001";//功能编号
                        msLog.detail = "新增资产";

                        msLog.logDesc = " 入库单据审核通过新增资产如下：" + strBuilder.ToString().TrimEnd('，');
                        logLst.Add(msLog);
                        Callemex.Interface.SysLogInterface sysLogBll = new Callemex.Interface.SysLogInterface();

                        if (logLst != null && logLst.Count > 0)
                        {
                            sysLogBll.AddOperateLog(logLst);
                        }
                        logLst = null;
                        msLog = null;
                        sysLogBll = null;
                    }
                    msQuery = null;
                    retLst = null;
                    strBuilder = null;
                }
            }
            // Always returns null whether or not any asset was created. Failures show only as
            // deleted ASM_A1 rows and an unchanged header.
            return null; 
         }
         /// <summary>
         /// 流程驳回处理
         /// </summary>
         /// <param name="workFlowId">流程编号</param>
         /// <returns>状态级</returns>
        public System.Xml.Linq.XElement UndoNode(string workFlowId)
        {
            // Rejection leaves the intake rows and any assets created by DoAfterNode untouched.
            return null; 
        } 
        /// <summary>
        /// 流程异常处理
        /// </summary>
        /// <param name="workFlowId">流程编号</param>
        /// <returns>状态级</returns>
        public System.Xml.Linq.XElement DoException(string workFlowId)
        {
            return null; 
        }
        /// <summary>
        /// 判断资产编码唯一性
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        private bool checkCode(Callemex.Asm.Message.MsAsset msAst)
        {
            // Returns true when no row with asm_a1_70 equal to 0 holds the code. A query error
            // propagates to DoAfterNode, whose catch deletes the new asset.
            bool isSuccessful = true;
            // Doubling quotes keeps a code that contains ' inside the SQL string literal.
            string strCode = msAst.assetCode == null ? null : msAst.assetCode.Replace("'", "''");
            string strQuery = " select ASM_A1_20 from ASM_A1 where ASM_A1_20= '" + strCode + "' and asm_a1_70=0 ";
            System.Data.DataSet dataSet = Utils.DataAccessor.ExecuteDataSet(strQuery);
            //如果包含资产编码，则返回false
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                isSuccessful = false;
            }
            return isSuccessful;
        }

        private static string FormatFlowId(string workFlowId)
        {
            // Parses with invariant culture, allowing surrounding spaces and a leading sign, then
            // prints the number again. For example, " +42 " becomes "42", so only a plain integer
            // reaches the SQL text.
            return long.Parse(workFlowId, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture)
                .ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
