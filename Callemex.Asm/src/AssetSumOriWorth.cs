/*
 * Sums ASM_A2_270 over the ASM_A2 items linked through ASM_R23 to the ASM_A3 rows whose ASM_A3_90
 * equals a workflow id, and returns that sum in an XML reply after the workflow node completes.
 * When the sum is below 5000, CopyAssetInfoToAsmA1 copies each linked item that is not yet copied
 * into ASM_A1. It then gives the item a code from CommonCodeInterface, checks that code with
 * checkCode, and writes the new id back into ASM_R23. Once every pending item succeeds, the ASM_A3
 * rows are updated and one operation log entry is written. IsNumericId checks the workflow id
 * before any SQL runs, and the other interface methods do nothing.
 */
namespace Callemex.Asm
{
    using Callemex.Interface;
    using Callemex.Message;
    using Callemex.Utils;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Xml.Linq;
    using Callemex.Asm.Message;

    public class AssetSumOriWorth : BizInterface
    {
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 执行业务流程执行完成点之后的业务方法    资产主动计价
        /// </summary>
        /// <param name="workFlowId">工作流ID</param>
        /// <returns>XML格式返回值</returns>
        public XElement DoAfterNode(string workFlowId)
        {
            // t stays "0" when the id is not numeric or the sum is null, so the reply then carries
            // "0" and nothing is copied.
            string t = "0";

            DataSet ds = new DataSet();
            StringBuilder strSql = new StringBuilder();
            // The WHERE test on A.ASM_A3_90 drops rows where the left joins found no ASM_A3 match,
            // so in effect only linked items are summed. With no linked items, SQL SUM yields
            // NULL, which arrives here as DBNull.
            strSql.Append(" select sum(ASM_A2_270) from ASM_A2 ");
            strSql.Append(" LEFT JOIN ASM_R23 R ON R.ASM_R23_10=ASM_A2_10 ");
            strSql.Append(" LEFT JOIN ASM_A3   A ON A.ASM_A3_10=R.ASM_R23_20 ");
            strSql.Append(" where A.ASM_A3_90= " + workFlowId);


            // The workflow id is spliced into the SQL text, so only ids made of digits are
            // queried. Any other id leaves o null and skips both the sum and the copy.
            object o = IsNumericId(workFlowId) ? DataAccessor.ExecuteScalar(strSql.ToString()) : null;
            strSql.Clear();
            decimal d = 0;

            if (null != o && !(o is DBNull))
            {
                t = o.ToString();
                // Example: a sum of 4999.50 triggers the copy. A sum of 5000 does not, but "5000"
                // is still returned in the reply.
                d = Convert.ToDecimal(t);
                if (d < (decimal)5000)           //原值小于5000的，复制资产信息到资产台帐
                {
                    // The MsResult is discarded, so the reply reports only the sum and not whether
                    // the copy succeeded.
                    CopyAssetInfoToAsmA1(workFlowId);
                }
            }

            StringBuilder returnStr = new StringBuilder();
            returnStr.Append("<ReturnValue>");
            returnStr.Append("<Parameters>");
            // t is the text of a number, so it holds no XML markup characters and XElement.Parse
            // below accepts the string.
            returnStr.Append("<parameter paraType=\"079001\">" + t + "</parameter>");
            returnStr.Append("</Parameters>");
            returnStr.Append("<OperateType></OperateType>");
            returnStr.Append("<ReturnMsg></ReturnMsg>");
            returnStr.Append("</ReturnValue>");
            return XElement.Parse(returnStr.ToString());
        }


        /// <summary>
        /// 执行业务流程撤消之后的业务方法
        /// </summary>
        /// <param name="workFlowId">工作流ID</param>
        /// <returns>null</returns>
        public XElement UndoNode(string workFlowId)
        {
            // No undo work is done, so ASM_A1 rows copied by DoAfterNode stay in place when the
            // workflow is undone.
            return null;
        }

        /// <summary>
        /// 执行业务流程执行异常之后的业务方法
        /// </summary>
        /// <param name="workFlowId">工作流ID</param>
        /// <returns>null</returns>
        public XElement DoException(string workFlowId)
        {
            return null;
        }


        /// <summary>
        /// 复制资产信息到资产台帐 
        /// 根据入库审批ID查询
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        private MsResult CopyAssetInfoToAsmA1(string workFlowId)
        {
            MsResult ret = new MsResult();
            StringBuilder strSql = new StringBuilder();
            // Each ASM_R23 row links an ASM_A2 item (ASM_R23_10) to an ASM_A3 row (ASM_R23_20).
            // Once the item is copied, ASM_R23_30 holds its ASM_A1 id.
            string _strSql = @" select ASM_R23_10,ASM_R23_20,ASM_R23_30 from ASM_R23 where ASM_R23_20 in  ( SELECT ASM_A3_10 FROM ASM_A3 WHERE ASM_A3_90=" + workFlowId + ")";
            DataTable dtAccep = DataAccessor.ExecuteDataSet(_strSql).Tables[0];
            // nullCode counts the items still pending. At the end it is compared with nInsert, the
            // number copied in this call, so the ASM_A3 update needs every pending item to
            // succeed. Example: 3 links with 1 already copied gives nullCode 2; if only 1 of the 2
            // succeeds, ASM_A3 is left unchanged.
            int nullCode = dtAccep.Select(" ASM_R23_30 IS NULL").Length;
            CommonCodeInterface ccInterface = new CommonCodeInterface();
            XElement msg = null;

            StringBuilder sbCodes = new StringBuilder();
            // user is read from the session and used only for the ASM_A3 update after the loop.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string logDate = DateLib.GetSysCurDateTime(FormatType.standard);

            int nInsert = 0;

            if (dtAccep != null && dtAccep.Rows.Count > 0)
            {
                for (int i = 0; i < dtAccep.Rows.Count; i++)
                {
                    // DBNull.ToString() is empty, so rows whose ASM_R23_30 is already filled are
                    // skipped. A second run therefore copies only the items still pending.
                    if (!string.IsNullOrEmpty(dtAccep.Rows[i]["ASM_R23_30"].ToString())) continue;

                    // This one id serves as the new ASM_A1_10, as the seed for the code request,
                    // and as the value later written into ASM_R23_30.
                    int newAssetID = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");
                    List<string> sqlList = new List<string>();
                    // The INSERT ... SELECT pairs columns by position, so each ASM_A1_x takes
                    // asm_a2_x. Two columns differ: the first takes newAssetID and ASM_A1_310
                    // takes the ASM_A3 id of this workflow.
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
                    strSql.Append(" " + newAssetID + ",asm_a2_20,asm_a2_30,asm_a2_35,asm_a2_40,asm_a2_50,asm_a2_60,asm_a2_70,asm_a2_80,");
                    strSql.Append(" asm_a2_90, asm_a2_100, asm_a2_110,asm_a2_120,asm_a2_130,asm_a2_140,asm_a2_150,asm_a2_160, ");
                    strSql.Append(" asm_a2_170,asm_a2_180,asm_a2_190,asm_a2_200,asm_a2_210,asm_a2_220,asm_a2_230,asm_a2_240,");
                    strSql.Append(" asm_a2_250,asm_a2_260,asm_a2_270,asm_a2_280,asm_a2_290,asm_a2_300,");
                    // This scalar subquery needs at most one ASM_A3 row per workflow id. In SQL,
                    // several matching rows make the INSERT fail.
                    strSql.Append(" (select asm_a3_10 from asm_a3 where asm_a3_90=" + workFlowId + ") as asm_a1_310, ");
                    strSql.Append(" asm_a2_320,asm_a2_330,");
                    strSql.Append(" asm_a2_340,asm_a2_350,asm_a2_360,asm_a2_370,asm_a2_380,asm_a2_390,asm_a2_400,asm_a2_410,asm_a2_420,");
                    strSql.Append(" asm_a2_430,asm_a2_440,asm_a2_450,asm_a2_460,asm_a2_470,asm_a2_480,asm_a2_490,asm_a2_500,asm_a2_510,");
                    strSql.Append(" asm_a2_520,asm_a2_530,asm_a2_540,asm_a2_550,asm_a2_560,asm_a2_570,asm_a2_580,asm_a2_590,asm_a2_600,");
                    strSql.Append(" asm_a2_610,asm_a2_620,asm_a2_630,asm_a2_640,asm_a2_650,asm_a2_660,asm_a2_670,asm_a2_680,asm_a2_690,");
                    strSql.Append(" asm_a2_700,asm_a2_710,asm_a2_720,asm_a2_730,asm_a2_740,asm_a2_750,asm_a2_760,asm_a2_770,asm_a2_780,");
                    strSql.Append(" asm_a2_790,asm_a2_800,asm_a2_810,asm_a2_820,asm_a2_830,asm_a2_840,asm_a2_850,asm_a2_860,asm_a2_870,");
                    strSql.Append(" asm_a2_880,asm_a2_890,asm_a2_900,asm_a2_910,asm_a2_920,asm_a2_930,asm_a2_940,asm_A2_9990,asm_A2_9991,");
                    strSql.Append(" asm_A2_9992,asm_A2_9993,asm_A2_9994,asm_A2_9995");
                    strSql.Append(" FROM  asm_A2 where asm_a2_10=" + dtAccep.Rows[i]["ASM_R23_10"].ToString());

                    sqlList.Add(strSql.ToString());
                    strSql.Clear();

                    // The insert runs outside the try below. If it reports 0 rows, nothing is
                    // cleaned up, the link stays pending and nInsert falls short of nullCode.
                    int res = DataAccessor.ExecuteNonQuery(sqlList);
                    sqlList.Clear();
                    if (res > 0)
                    {
                        try
                        {
                            // The code is requested only after the row exists, because the new
                            // asset id is passed in as its seed.
                            msg = ccInterface.CreateCode("052005", newAssetID.ToString(), true);
                            string curCode = ccInterface.ParseCode(msg);
                            if (!string.IsNullOrEmpty(curCode))
                            {
                                AssetBLL assetBLL = new AssetBLL();
                                MsAsset msAst = new MsAsset();
                                msAst.assetCode = curCode;
                                // checkCode returns true when no asset with ASM_A1_70 = 0 already
                                // holds this code. Only then are the three updates below built.
                                if (this.checkCode(msAst))//验证是否有重复
                                {
                                    // These updates set the code on the new ASM_A1 row, mark the
                                    // source ASM_A2 row with '1' in ASM_A2_910, and link
                                    // ASM_R23_30 to the new id. All three go to one
                                    // ExecuteNonQuery call.
                                    strSql.Append("update ASM_A1 set ASM_A1_20 = '" + curCode.Replace("'", "''") + "' where ASM_A1_10='" + newAssetID + "'");
                                    sqlList.Add(strSql.ToString());
                                    strSql.Clear();
                                    strSql.Append("update ASM_A2 set ASM_A2_910 = '1' where ASM_A2_10='" + dtAccep.Rows[i]["ASM_R23_10"].ToString() + "'");
                                    sqlList.Add(strSql.ToString());
                                    strSql.Clear();

                                    //修改入库单关系表
                                    strSql.Append(" update ASM_R23 set ASM_R23_30 =").Append(newAssetID).Append(" where ASM_R23_10=").Append(dtAccep.Rows[i]["ASM_R23_10"].ToString());
                                    sqlList.Add(strSql.ToString());
                                    strSql.Clear();

                                    int insertRes = DataAccessor.ExecuteNonQuery(sqlList);
                                    sqlList.Clear();
                                    strSql.Clear();
                                    if (insertRes > 0)
                                    {
                                        nInsert++;
                                        // sbCodes collects the ids that succeeded, for example
                                        // "101,102,", for the log query after the loop.
                                        sbCodes.Append(newAssetID.ToString()).Append(",");
                                    }
                                    else
                                    {
                                        AssetSQL assetSql = new AssetSQL();
                                        // On failure the new id is passed to DeleteAsset and
                                        // nInsert is not counted, so the final status update is
                                        // skipped.
                                        assetSql.DeleteAsset(newAssetID.ToString());
                                    }
                                    msAst = null;
                                }
                                else
                                {
                                    AssetSQL assetSql = new AssetSQL();
                                    // The same cleanup runs when the code is already taken by
                                    // another asset.
                                    assetSql.DeleteAsset(newAssetID.ToString());
                                }
                            }
                            else
                            {
                                // An empty code also drops the new ledger row, and the item
                                // stays pending.
                                AssetSQL assetSql = new AssetSQL();
                                assetSql.DeleteAsset(newAssetID.ToString());
                            }
                        }
                        catch
                        {
                            // Any exception while creating the code or running the updates also
                            // leads to DeleteAsset for the new id.
                            AssetSQL assetSql = new AssetSQL();
                            assetSql.DeleteAsset(newAssetID.ToString());
                        }
                    }
                }

                // The nInsert > 0 test means a run with nothing pending does not touch ASM_A3. ret
                // then keeps its default values.
                if (nInsert == nullCode && nInsert > 0)
                {
                    strSql.Clear();
                    // Stamps every ASM_A3 row of the workflow with the status value, the session
                    // user's id and the time taken at the start of this method.
                    strSql.Append(" UPDATE ASM_A3 SET ASM_A3_100='132002',ASM_A3_240='" + user.UserId + "',ASM_A3_250='" + logDate + "' WHERE ASM_A3_90=" + workFlowId);
                    DataAccessor.ExecuteNonQuery(strSql.ToString());
                    strSql.Clear();

                    ret.resultBool = true;
                    ret.resultMsg = "保存成功！";

                    //记录日志开始
                    MsQuery msQuery = new MsQuery();

                    // TrimEnd drops the last comma, so "101,102," becomes the IN list "101,102".
                    msQuery.queryText = @" AND ASM_A1_10 IN (" + sbCodes.ToString().TrimEnd(',') + ")";
                    List<MsAsset> lstData = new AssetBLL().GetAssetObjList(msQuery);
                    StringBuilder addData = new StringBuilder();
                    if (lstData != null && lstData.Count > 0)
                    {
                        foreach (MsAsset pt in lstData)
                        {
                            // Each asset adds its code and name. The trailing full-width comma is
                            // removed when logDesc is built below.
                            addData.Append(" 资产编号:").Append(pt.assetCode).Append("、");
                            addData.Append(" 资产名称:").Append(pt.assetName).Append("，");
                        }

                        // A single log entry lists all the new assets, rather than one entry per
                        // asset.
                        List<MsLog> lsLog = new List<MsLog>();
                        MsLog msLog = new MsLog();
                        msLog.logOperaType = "907001";
                        msLog.functionCode = "908001";
                        msLog.detail = "新增资产";
                        msLog.logDesc = " 入库单据审核通过新增资产如下：" + addData.ToString().TrimEnd('，');
                        lsLog.Add(msLog);

                        SysLogInterface syslog = new SysLogInterface();
                        if (lsLog != null && lsLog.Count > 0)
                        {
                            syslog.AddOperateLog(lsLog);
                        }
                        lsLog = null;
                        msLog = null;
                    }
                    msQuery = null;
                    lstData = null;
                    addData = null;
                    //记录日志结束
                }
            }
            return ret;
        }

        //检查相同资产编码
        private bool checkCode(MsAsset msAst)
        {
            // A true result means no match was found. It turns false when a live asset with
            // ASM_A1_70 = 0 already uses the code.
            bool haveSameCode = true;

            //ASM_A1_70=0排除损毁和报废的资产
            string strSql = " select ASM_A1_20 from ASM_A1 where ASM_A1_20= '" + msAst.assetCode.Replace("'", "''") + "' and asm_a1_70=0 ";
            // Single quotes in the code were doubled above, so the code can sit inside the SQL
            // string literal.
            DataSet ds = DataAccessor.ExecuteDataSet(strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                haveSameCode = false;
            }
            return haveSameCode;
        }

        //工作流ID只允许数字
        private static bool IsNumericId(string value)
        {
            // A null or empty id is rejected, so DoAfterNode then returns "0" without querying.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            foreach (char c in value)
            {
                // Only ASCII '0' to '9' pass. "12a" and "-5" are rejected, while "007" is
                // accepted.
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
