/*
 * Runs the asset stock-taking operations of StockSQL: manual stock marking, stock record lookups
 * and updates, finishing a stock run, exporting a stock sheet as HTML table markup, and freezing
 * or unfreezing assets. Public methods check their inputs, read the current user from the ASP.NET
 * session key "LogUserInfo", build SQL text by concatenation and run it through
 * DataAccessor.ExecuteNonQuery. Each reports back in an MsResult whose resultNum is positive on
 * success, "-1" when no row changed, "-999" for a missing parameter, or "-990" with the caught
 * exception message. escapeSqlText and toIdList keep the concatenated values in shape. The private
 * helpers create a stock record, copy matching assets into ASM_C4 and build the asset WHERE
 * fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using System.Web;

using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Asm.Message;


namespace Callemex.Asm
{
    /// <summary>
    /// 资产盘点
    /// </summary>
    public partial class StockSQL : IStock
    {

        /// <summary>
        /// 获取盘点记录实体
        /// </summary>
        /// <param name="stockRecId">盘点记录Id</param>
        /// <returns></returns>
        public MsStock GetStockObject(string stockRecId)
        {
            MsStock msStock = null;
            // An empty or null id returns null without querying, so callers must handle a null
            // result.
            if (string.IsNullOrEmpty(stockRecId)) return msStock;

            msStock = getStockObject(stockRecId);

            return msStock;
        }

        #region 手工盘点
        /// <summary>
        /// 保存手工盘点
        /// </summary>
        /// <param name="batAst"></param>
        /// <returns></returns>
        public MsResult SaveHandStock(MsBatchAsset batAst)
        {
            // Results use fixed resultNum codes rather than exceptions; callers compare the string
            // code, and only positive values mean success.
            MsResult rMsg = new MsResult();
            StringBuilder sbSQLs = new StringBuilder();
            List<string> list = new List<string>();
            // batAst is dereferenced here, outside the try block, so it must not be null; only
            // assetId and batchId are required, the other fields are read later.
            if (string.IsNullOrEmpty(batAst.assetId) ||
                string.IsNullOrEmpty(batAst.batchId))
            {
                rMsg.resultNum = "-999";
                rMsg.resultMsg = "操作失败:缺少必要参数!";
                return rMsg;
            }

            try
            {
                // If the session lacks this entry, loginUser is null and the later UserId read
                // throws inside the try, which reports "-990".
                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string curDateTime = DateLib.GetSysCurDateTime(FormatType.second);

                // Every id is reparsed as a number before any SQL is built, so a bad list such as
                // "12,,7" throws FormatException and no statement runs.
                string assetIdList = toIdList(batAst.assetId);

                #region sql
                //资产盘点为正常
                sbSQLs.Append("UPDATE ASM_A1 SET ASM_A1_340='" + "034001" + "',ASM_A1_440='" + curDateTime + "'  WHERE  ASM_A1_10 IN (" + assetIdList + ")");
                // Statements are collected in list and passed together to one ExecuteNonQuery call
                // at the end, so nothing is sent while the batch is still being built.
                list.Add(sbSQLs.ToString());
                sbSQLs.Clear();

                //盘点次数加1
                string[] assetIds = assetIdList.Split(',');
                string assetId = string.Empty;
                int stockNumber = 0;
                for (int i = 0; i < assetIds.Length; i++)
                {
                    assetId = assetIds[i];
                    // The count is read now, before any statement in the batch runs; a stored
                    // value of 3 produces ASM_A1_800=4. If the same id appears twice, both
                    // statements carry the same value and the count rises by one only.
                    stockNumber = getAssetStockNumber(assetId) + 1;
                    sbSQLs.Append("UPDATE ASM_A1 SET ASM_A1_800=" + stockNumber + "  WHERE  ASM_A1_10 =" + assetId + "");
                    list.Add(sbSQLs.ToString());
                    // Removing the whole length empties the builder, the same as Clear, so the
                    // next statement starts fresh.
                    sbSQLs.Remove(0, sbSQLs.ToString().Length);
                }

                //更新盘点资产记录表
                sbSQLs.Append("UPDATE ASM_C4 SET ASM_C4_340=ASM_C4_100 ,");
                // stockState overwrites the '009001' placed in ASM_C4_360 when the list was built;
                // stockRemark is quoted with an inline Replace, so a null remark throws and is
                // reported as "-990".
                sbSQLs.Append(" ASM_C4_360='"+ escapeSqlText(batAst.stockState) +"',ASM_C4_370='"+ curDateTime +"',ASM_C4_380='" + batAst.stockRemark.Replace("'", "''") + "' ,");
                sbSQLs.Append(" ASM_C4_970='" + escapeSqlText(loginUser.UserId) + "',ASM_C4_980='"+escapeSqlText(batAst.str980)+"',ASM_C4_990='"+escapeSqlText(batAst.str990)+"' ");
                sbSQLs.Append(" WHERE ASM_C4_10='" + escapeSqlText(batAst.batchId) + "' AND ASM_C4_20 IN (" + assetIdList + ")");
                list.Add(sbSQLs.ToString());
                sbSQLs.Clear();
                #endregion sql

                int result = DataAccessor.ExecuteNonQuery(list);
                // Any positive return counts as success; zero is reported as "-1" even though the
                // statements ran.
                if (result > 0)  
                {
                    rMsg.resultNum = "1";
                    rMsg.resultMsg = "手工盘点成功！";
                }
                else
                {
                    rMsg.resultNum = "-1";
                    rMsg.resultMsg = "操作失败！";
                }
                list = null;
                sbSQLs = null;
            }
            catch (Exception ex)
            {
                rMsg.resultNum = "-990";
                // The raw exception message is handed back to the caller as resultMsg.
                rMsg.resultMsg = ex.Message;
            }
            return rMsg;
        }
        #endregion

        #region 盘库
        /// <summary>
        /// 获取盘库的数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetStockAstForOut(MsQuery msQuery)
        {
            // " 1=1 " lets the optional condition always be appended with AND. For example
            // queryText "$$stockRecId$$='5'" becomes " 1=1 AND ASM_C4_10='5'"; apart from that one
            // placeholder the text is used unchanged.
            string query = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string whereText = msQuery.queryText;
                whereText = whereText.Replace("$$stockRecId$$", "ASM_C4_10");
                query += "AND " + whereText;
            }
            // With a null query or empty queryText the condition is just 1=1, so no stock rows are
            // filtered out.
            return getStockAstForOut(query);
        }

        /// <summary>
        /// 获取盘库更新状态的资产记录
        /// </summary>
        /// <param name="msQuery"></param>
        /// <param name="updateStatus">待处理:0;已更新:1</param>
        /// <returns></returns>
        public List<MsModifyAst> GetStoctUpdateAsts(MsQuery msQuery, string updateStatus)
        {
            List<MsModifyAst> listAsts = new List<MsModifyAst>();

            // Only the exact string "0" selects pending records; any other value, including null,
            // returns the already-updated ones.
            if (updateStatus == "0")
                listAsts = getPrepareUpdateAsts(msQuery);
            else
                listAsts = getUpdatedAsts(msQuery);

            return listAsts;
        }

        /// <summary>
        /// 更新资产信息
        /// </summary>
        /// <param name="stockRecId">盘点记录Id</param>
        /// <param name="assetIds">需要更新的资产主键</param>
        /// <param name="assetCodes">需要更新的原值</param>
        /// <returns></returns>
        public MsResult UpdateStockAsts(string stockRecId, string assetIds, string assetCodes)
        {
            MsResult rMsg = new MsResult();
            // Only stockRecId is checked; assetIds and assetCodes are passed on as given, even if
            // empty.
            if (string.IsNullOrEmpty(stockRecId))
            {
                rMsg.resultNum = "-999";
                rMsg.resultMsg = "操作失败:缺少必要参数!";
                return rMsg;
            }
            rMsg = updateStockAst(stockRecId, assetIds, assetCodes);
            return rMsg;
        }

        #endregion

        /// <summary>
        /// 完成盘点处理
        /// </summary>
        /// <param name="stockRecId">盘点记录Id</param>
        /// <param name="msStock">盘点记录实体</param>
        /// <param name="lstModAst">修改资产实体</param>
        /// <returns></returns>
        public MsResult DealStockInfo(string stockRecId, MsStock msStock, List<MsModifyAst> lstModAst)
        {
            MsResult rMsg = new MsResult();
            if (string.IsNullOrEmpty(stockRecId))
            {
                rMsg.resultNum = "-999";
                rMsg.resultMsg = "操作失败:缺少必要参数!";
                return rMsg;
            }

            #region 更新盘点处理人
            // Finishing runs three steps in order: store the current user in ASM_B8_80, then
            // dealStockData, then saveModifyAstInfo. Each step runs only if the one before
            // succeeded, and this method has no try block, so exceptions reach the caller.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string sql = "UPDATE ASM_B8 SET ASM_B8_80='" + escapeSqlText(loginUser.UserId) + "' WHERE ASM_B8_10='" + escapeSqlText(stockRecId) + "'";
            int resultNum = DataAccessor.ExecuteNonQuery(sql);
            // Zero rows means no ASM_B8 record has this id, and the run stops before the stock
            // data is touched.
            if (resultNum <= 0)
            {
                rMsg.resultNum = "-1";
                rMsg.resultMsg = "操作失败！";
                return rMsg;
            }
            #endregion
            rMsg = dealStockData(stockRecId, msStock);
            // resultNum must be numeric text here or int.Parse throws; when saveModifyAstInfo
            // runs, its result replaces that of dealStockData.
            if (int.Parse(rMsg.resultNum) > 0)
            {
                rMsg = saveModifyAstInfo(stockRecId, lstModAst);
            }

            return rMsg;
        }

        /// <summary>
        /// 导出资产记录
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="msBthAst"></param>
        /// <param name="stockId"></param>
         public void OutAstsExcel(ref StringBuilder sb, MsBatchAsset msBthAst, string stockId)
         {
             // Appends to the caller's builder and ends with a closing </html> it never opens, so
             // the caller writes the document start before calling.
             sb.Append("<body link=blue vlink=purple>");
             sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");

             // The department row shows the exporting user's DeptName from the session, not a
             // value stored with the stock record.
             LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
             List<MsBatchAsset> lstMsBthAst = GetStockInfo(msBthAst, stockId);
             // Header rows are written only when GetStockInfo returns a list; the header spans 11
             // columns, one label cell plus a COLSPAN=10 cell.
             if (lstMsBthAst != null)
             {

                 sb.Append("<tr height=19 style='height:14.25pt'>"); //name
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("盘点部门 ");
                 sb.Append("</td>");
                 sb.Append(" <th COLSPAN=10 class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(loginUser.DeptName);
                 sb.Append("</th>");
                 sb.Append("</tr>\n");

                 sb.Append("<tr height=19 style='height:14.25pt'>"); //name
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("盘点时间 ");
                 sb.Append("</td>");
                 sb.Append(" <th COLSPAN=10  style='border: 0.25pt solid'>");
                 // The time row shows the moment of export, taken from the system clock.
                 sb.Append(DateLib.GetSysCurDateTime(FormatType.standard));
                 sb.Append("</th>");
                 sb.Append("</tr>\n");

                 // An empty row serves as a spacer between the title rows and the column headings.
                 sb.Append("<tr height=19 style='height:14.25pt'>");
                 sb.Append("</tr>\n");

                 sb.Append("<tr height=19 style='height:14.25pt'>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("类别编码");
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("类别名称");
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("资产名称");
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("规格型号");
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("计量单位");
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("使用部门");
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("原值");
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("数量");
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("盘点数量");
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append("差异数量");
                 sb.Append("</td>");
                 sb.Append("</tr>\n");
             }


             // One row per asset, with cells in the same order as the headings, from category
             // through diffQuantity; every field is converted with ToString.
             for (int i = 0; i < lstMsBthAst.Count; i++)
             {
                 sb.Append("<tr height=19 style='height:14.25pt'>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].category.ToString());
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].categoryName.ToString());
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].assetName.ToString());
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].standard.ToString());
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].measureUnit.ToString());
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].useDeptName.ToString());
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].assetOriWorth.ToString());
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].quantity.ToString());
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].hasStockCount.ToString());
                 sb.Append("</td>");
                 sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                 sb.Append(lstMsBthAst[i].diffQuantity.ToString());
                 sb.Append("</td>");
                 sb.Append("</tr>\n");
             }

             // Spacer row, then the signature row: blank, label, 4 merged blanks, label, 4 merged
             // blanks, which adds up to the same 11 columns as the title rows.
             sb.Append("<tr height=19 style='height:14.25pt'>");
             sb.Append("</tr>\n");

             sb.Append("<tr height=19 style='height:14.25pt'>");
             sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
             sb.Append("</td>");
             sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
             sb.Append("部门经理 ");
             sb.Append("</td>");
             sb.Append(" <td colspan=4 class=xl25 style='border: 0.25pt solid'>");
             sb.Append("</td>");

             sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
             sb.Append("资产管理员 ");
             sb.Append("</td>");
             sb.Append(" <td colspan=4 class=xl25 style='border: 0.25pt solid'>");
             sb.Append("</td>");
             sb.Append("</tr>\n");

             sb.Append("</table>");
             sb.Append("</body>");
             sb.Append("</html>\n");
         }

        /// <summary>
        /// 盘点冻结/解冻资产
        /// </summary>
        /// <param name="assetIds">资产主键</param>
        /// <param name="isFrozen">true:冻结;false:解冻</param>
        /// <returns></returns>
        public MsResult FrozenAssetForStock(string assetIds, bool isFrozen)
        {
            MsResult rMsg = new MsResult();
            try
            {
                // An empty or null id list is reported as "-999" without touching the database.
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // toIdList makes every id numeric before it is placed in the unquoted IN list;
                    // a non-number throws and is reported as "-990".
                    string assetIdList = toIdList(assetIds);
                    string sql = string.Empty;
                    // The flag only selects which code is written to ASM_A1_330: 051001 when
                    // freezing, 051000 when unfreezing.
                    if (isFrozen)
                    {
                        sql = " UPDATE ASM_A1 SET ASM_A1_330='051001' WHERE ASM_A1_10 IN (" + assetIdList + ")";
                    }
                    else
                    {
                        sql = " UPDATE ASM_A1 SET ASM_A1_330='051000' WHERE ASM_A1_10 IN (" + assetIdList + ")";
                    }
                    int result = DataAccessor.ExecuteNonQuery(sql);
                    // The log entry is written only when at least one asset row changed; otherwise
                    // the result is "-1" and nothing is logged.
                    if (result > 0)
                    {
                        MsQuery msQuery = new MsQuery();
                        msQuery.queryText = " AND ASM_A1_10 IN (" + assetIdList + ")";
                        // The changed assets are read back so the log can name them by code and
                        // name rather than by key.
                        List<MsAsset> lstAsts = new AssetBLL().GetAssetObjList(msQuery);
                        StringBuilder sbDesc = new StringBuilder();
                        if (lstAsts != null)
                        {
                            foreach (MsAsset item in lstAsts)
                            {
                                // Each asset adds "资产编号:code、资产名称:name，"; for two assets the text
                                // holds two such pairs, and the final full-width comma is trimmed
                                // when the description is built.
                                sbDesc.Append("资产编号:").Append(item.assetCode).Append("、");
                                sbDesc.Append("资产名称:").Append(item.assetName).Append("，");
                            }
                        }

                        //记录操作日志
                        List<MsLog> lstLogs = new List<MsLog>();
                        MsLog msLog = new MsLog();
                        // Both branches share the same operation and function codes; only the
                        // description, detail and returned message differ.
                        msLog.logOperaType = "907001";
                        if (isFrozen)
                        {
                            msLog.functionCode = "908001";
                            msLog.logDesc = "盘点冻结资产： " + sbDesc.ToString().TrimEnd('，');
                            msLog.detail = "冻结资产";
                            rMsg.resultNum = "1";
                            rMsg.resultMsg = "冻结成功！";
                        }
                        else
                        {
                            msLog.functionCode = "908001";
                            msLog.logDesc = "盘点解冻资产： " + sbDesc.ToString().TrimEnd('，');
                            msLog.detail = "解冻资产";
                            rMsg.resultNum = "1";
                            rMsg.resultMsg = "解冻成功！";
                        }
                        lstLogs.Add(msLog);
                        SysLogInterface logInst = new SysLogInterface();
                        if (lstLogs != null && lstLogs.Count > 0)
                        {
                            logInst.AddOperateLog(lstLogs);
                        }
                        logInst = null;
                        lstLogs = null;
                        msLog = null;
                    }
                    else
                    {
                        rMsg.resultNum = "-1";
                        rMsg.resultMsg = "操作失败！";
                    }
                }
                else
                {
                    rMsg.resultNum = "-999";
                    rMsg.resultMsg = "操作失败:缺少必要参数!";
                }
            }
            catch (Exception ex)
            {
                rMsg.resultNum = "-990";
                rMsg.resultMsg = ex.Message;
            }
            return rMsg;
        }

        #region 私有方法

        /// <summary>
        /// 新增盘点记录
        /// </summary>
        /// <returns></returns>
        private MsResult addnewStock(MsStock msStock, LoginUser loginUser)
        {
            MsResult rMsg = new MsResult();
            try
            {
                StringBuilder sbSQLs = new StringBuilder();
                List<string> list = new List<string>();
                // fieldSQL[0] holds extra column names and fieldSQL[1] their values, appended at
                // the end of the column and value lists, so their orders must match.
                string[] fieldSQL = SessionExt.GetSysFieldSQL("ASM_B8");
                int recId = 0;

                string userId = loginUser.UserId;
                string curDateTime = DateLib.GetSysCurDateTime(FormatType.second);

                sbSQLs.Append("INSERT INTO ASM_B8 (ASM_B8_10,ASM_B8_30,ASM_B8_40,ASM_B8_50,ASM_B8_60,ASM_B8_140,ASM_B8_150,");
                sbSQLs.Append(fieldSQL[0]).Append(" )");
                sbSQLs.Append(" VALUES (  ");
                // The key comes from DataUtils.GetMaxId before the insert, and on success it is
                // returned as resultNum, so a positive result is the new record's id.
                recId = DataUtils.GetMaxId("ASM_B8", "ASM_B8_10");
                sbSQLs.Append("'").Append(recId.ToString()).Append("',");
                // The same timestamp fills both ASM_B8_30 and ASM_B8_50.
                sbSQLs.Append("'").Append(curDateTime).Append("',");
                sbSQLs.Append("'").Append(escapeSqlText(msStock.stockUserId)).Append("',");
                sbSQLs.Append("'").Append(curDateTime).Append("',");
                // stockMemo is quoted with an inline Replace, so a null memo throws and is
                // reported as "-990".
                sbSQLs.Append("'").Append(msStock.stockMemo.Replace("'","''")).Append("',");
                // Fixed values are written to ASM_B8_140 ('148001') and ASM_B8_150 ('-1').
                sbSQLs.Append("'").Append("148001").Append("','-1',");
                sbSQLs.Append(fieldSQL[1]).Append(")");

                list.Add(sbSQLs.ToString());
                sbSQLs.Remove(0, sbSQLs.ToString().Length);

                int result = DataAccessor.ExecuteNonQuery(list);
                if (result > 0)
                {
                    rMsg.resultNum = recId.ToString();
                    rMsg.resultMsg = "保存成功！";
                }
                else
                {
                    rMsg.resultNum = "-1";
                    rMsg.resultMsg = "保存失败！";
                }
                list = null;
                sbSQLs = null;
            }
            catch (Exception ex)
            {
                rMsg.resultNum = "-990";
                rMsg.resultMsg = ex.Message;
            }
            return rMsg;
        }

        /// <summary>
        /// 提取全部的资产列表，按不同的类型
        /// </summary>
        /// <param name="recID"></param>
        /// <param name="operType"></param>
        /// <returns></returns>
        private MsResult saveAssetListByType(int recID, string operType, MsQuery msAstQuery)
        {
            MsResult rMsg = new MsResult();

            try
            {
                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

                string whereClause = " 1=1 ";
                // operType "-1" leaves out the ASM_A1_70='0' filter; every other value, including
                // null, adds it.
                if (operType != "-1")
                {
                    whereClause += " AND ASM_A1_70='0' ";//冻结资产不允许盘点
                }
                // dealQueryClause returns either an empty string or text starting with "AND ", so
                // it follows " 1=1 " directly.
                whereClause += dealQueryClause(msAstQuery);

                loginUser = null;

                StringBuilder sbSQLs = new StringBuilder();
                string[] fieldSQL = SessionExt.GetSysFieldSQL("ASM_C4");
                sbSQLs.Append(" INSERT INTO ASM_C4 (ASM_C4_10,ASM_C4_20,");
                sbSQLs.Append(" ASM_C4_30,ASM_C4_40,ASM_C4_50,");
                sbSQLs.Append(" ASM_C4_60,ASM_C4_70,ASM_C4_80,");
                sbSQLs.Append(" ASM_C4_90,ASM_C4_100,ASM_C4_110,");
                sbSQLs.Append(" ASM_C4_120,ASM_C4_130,ASM_C4_140,");
                sbSQLs.Append(" ASM_C4_150,ASM_C4_160,ASM_C4_170,");
                sbSQLs.Append(" ASM_C4_180,ASM_C4_190,ASM_C4_200,");
                sbSQLs.Append(" ASM_C4_210,ASM_C4_220,ASM_C4_230,");
                sbSQLs.Append(" ASM_C4_240,ASM_C4_250,ASM_C4_260,");
                sbSQLs.Append(" ASM_C4_270,ASM_C4_280,ASM_C4_290,");
                sbSQLs.Append(" ASM_C4_300,ASM_C4_310,ASM_C4_320,");
                sbSQLs.Append(" ASM_C4_330,ASM_C4_350,ASM_C4_360,");
                sbSQLs.Append(" ASM_C4_390,ASM_C4_400,ASM_C4_410,");
                sbSQLs.Append(" ASM_C4_420,ASM_C4_430,ASM_C4_440,");
                sbSQLs.Append(" ASM_C4_450,ASM_C4_460,ASM_C4_470,");
                sbSQLs.Append(" ASM_C4_480,ASM_C4_490,ASM_C4_500,");
                sbSQLs.Append(" ASM_C4_510,ASM_C4_520,ASM_C4_530,");
                sbSQLs.Append(" ASM_C4_540,ASM_C4_550,ASM_C4_560,");
                sbSQLs.Append(" ASM_C4_570,ASM_C4_580,ASM_C4_590,");
                sbSQLs.Append(" ASM_C4_600,ASM_C4_610,ASM_C4_620,");
                sbSQLs.Append(" ASM_C4_630,ASM_C4_640,ASM_C4_650,");
                sbSQLs.Append(" ASM_C4_660,ASM_C4_670,ASM_C4_680,");
                sbSQLs.Append(" ASM_C4_690,ASM_C4_700,ASM_C4_710,");
                sbSQLs.Append(" ASM_C4_720,ASM_C4_730,ASM_C4_740,");
                sbSQLs.Append(" ASM_C4_750,ASM_C4_760,ASM_C4_770,");
                sbSQLs.Append(" ASM_C4_780,ASM_C4_790,ASM_C4_800,");
                sbSQLs.Append(" ASM_C4_810,");
                sbSQLs.Append(fieldSQL[0]).Append(" )");
                // INSERT … SELECT copies one ASM_C4 row per matching asset, with recID as the
                // constant ASM_C4_10. Values pair with columns by position, not alias; for example
                // ASM_A1_90 lands in ASM_C4_100, '0','','' fill ASM_C4_270–290, '009001' fills
                // ASM_C4_360 and ASM_A1_800 lands in ASM_C4_800.
                sbSQLs.Append(" SELECT ").Append(recID.ToString()).Append(",ASM_A1.ASM_A1_10 AS ASSETID,");
                sbSQLs.Append(" ASM_A1.ASM_A1_20 AS ASSETCODE,ASM_A1.ASM_A1_30 AS ASSETOLDCODE,ASM_A1.ASM_A1_50 AS ASSETNAME,");
                sbSQLs.Append(" ASM_A1.ASM_A1_60 AS ASSETTYPE,F.BAS_A1_40 AS ASSETTYPENAME,S.DIC_A4_30 AS ASSETCATECODE,");
                sbSQLs.Append(" S.DIC_A4_40 AS ASSETCATENAME,ASM_A1.ASM_A1_90 AS AMOUNT,ASM_A1.ASM_A1_100 AS USEDEPTID,");
                sbSQLs.Append(" I.DEPTNAME AS USEDEPTNAME,ASM_A1.ASM_A1_110 AS USEUSERID,H.USERNAME AS USEUSERNAME,");
                sbSQLs.Append(" ASM_A1.ASM_A1_120 AS ASSETSTATUS,G.BAS_A1_40 AS ASSETSTATUSNAME,ASM_A1.ASM_A1_160 AS ADMINDEPTID,");
                sbSQLs.Append(" K.DEPTNAME AS ADMINDEPTNAME,ASM_A1.ASM_A1_220 AS SERIALNO,ASM_A1.ASM_A1_210 AS MODELNO,");
                // isnull turns a missing part into '' before concatenating, so an address with no
                // DIC_A5 match still keeps its ASM_A1_580 text instead of becoming NULL.
                sbSQLs.Append(" ASM_A1.ASM_A1_260 AS ADDRESSID,isnull(L.DIC_A5_40,'')+isnull(ASM_A1.ASM_A1_580,'') AS ADDRESSNAME,ASM_A1.ASM_A1_270 AS ORIWORTH,");
                sbSQLs.Append(" ASM_A1.ASM_A1_320 AS DIC2,ASM_A1.ASM_A1_290 AS DRAWDT,ASM_A1.ASM_A1_330 AS DIC3,");
                sbSQLs.Append(" '0','','',");
                sbSQLs.Append(" isnull(P.PVD_A1_20,'')+isnull(ASM_A1.ASM_A1_540,'') AS SUPPLYUNITS,ASM_A1.ASM_A1_80 AS ASSETCATEID,ASM_A1.ASM_A1_810 AS PUREWORTH,");
                sbSQLs.Append(" ASM_A1.ASM_A1_250 AS UNIT,ASM_A1.ASM_A1_560 AS memo,'009001',");
                sbSQLs.Append(" ASM_A1.ASM_A1_360 AS dic6,ASM_A1.ASM_A1_410 AS date1,ASM_A1.ASM_A1_500 AS purchaseDt,");
                sbSQLs.Append(" ASM_A1.ASM_A1_510,ASM_A1.ASM_A1_520,ASM_A1.ASM_A1_530,");
                sbSQLs.Append(" ASM_A1.ASM_A1_550 AS depreciationDt,ASM_A1.ASM_A1_570 AS str7,A170.BAS_A1_40 AS addModeName,");
                sbSQLs.Append(" A180.BAS_A1_40 AS exitModeName,A250.BAS_A1_40 AS measureUnitName,ASM_A1.ASM_A1_280 AS oriWorthDesc,");
                sbSQLs.Append(" ASM_A1.ASM_A1_300 AS supplierId,'',ASM_A1.ASM_A1_350 AS dic5,");
                sbSQLs.Append(" A350.BAS_A1_40 AS dic5Name,A360.BAS_A1_40 AS dic6Name,ASM_A1.ASM_A1_170 AS addMode,");
                sbSQLs.Append(" ASM_A1.ASM_A1_180 AS exitMode,ASM_A1.ASM_A1_370 AS dic7,ASM_A1.ASM_A1_590 AS str9,");
                sbSQLs.Append(" ASM_A1.ASM_A1_600 AS str10,ASM_A1.ASM_A1_610 AS str11,ASM_A1.ASM_A1_620 AS str12,");
                sbSQLs.Append(" ASM_A1.ASM_A1_630 AS str13,ASM_A1.ASM_A1_640 AS str14,ASM_A1.ASM_A1_650 AS str15,");
                sbSQLs.Append(" ASM_A1.ASM_A1_660 AS str16,ASM_A1.ASM_A1_670 AS str17,ASM_A1.ASM_A1_680 AS str18,");
                sbSQLs.Append(" ASM_A1.ASM_A1_690 AS str19,ASM_A1.ASM_A1_700 AS str20,ASM_A1.ASM_A1_710 AS str21,");
                sbSQLs.Append(" ASM_A1.ASM_A1_720 AS str22,ASM_A1.ASM_A1_730 AS str23,ASM_A1.ASM_A1_740 AS str24,");
                sbSQLs.Append(" ASM_A1.ASM_A1_750 AS str25,ASM_A1.ASM_A1_760 AS str26,ASM_A1.ASM_A1_770 AS str27,");
                sbSQLs.Append(" ASM_A1.ASM_A1_780 AS str28,ASM_A1.ASM_A1_790 AS str29,ASM_A1.ASM_A1_800 AS str30,");
                sbSQLs.Append(" ASM_A1.ASM_A1_420 AS date2,");
                sbSQLs.Append(fieldSQL[1]);
                sbSQLs.Append(" FROM ASM_A1 ");
                // LEFT JOINs keep assets with no lookup match, whose looked-up names come through
                // as NULL; BAS_A1 is joined under several aliases, once per code column it
                // resolves.
                sbSQLs.Append(" LEFT JOIN BAS_A1 F ON ASM_A1_60=F.BAS_A1_30 ");
                sbSQLs.Append(" LEFT JOIN BAS_A1 G ON ASM_A1_120=G.BAS_A1_30 ");
                sbSQLs.Append(" LEFT JOIN DIC_A4 S ON ASM_A1_80=S.DIC_A4_10 ");
                sbSQLs.Append(" LEFT JOIN DIC_A5 L ON ASM_A1_260=L.DIC_A5_10 ");
                sbSQLs.Append(" LEFT JOIN V_USER H ON ASM_A1_110=H.USERID ");
                sbSQLs.Append(" LEFT JOIN V_DEPT I ON ASM_A1_100=I.DEPTID ");
                sbSQLs.Append(" LEFT JOIN V_DEPT K ON ASM_A1_160=K.DEPTID ");
                sbSQLs.Append(" LEFT JOIN PVD_A1 P ON ASM_A1_300=P.PVD_A1_10 ");
                sbSQLs.Append(" LEFT JOIN BAS_A1 A170 ON ASM_A1_170=A170.BAS_A1_30");
                sbSQLs.Append(" LEFT JOIN BAS_A1 A180 ON ASM_A1_180=A180.BAS_A1_30");
                sbSQLs.Append(" LEFT JOIN BAS_A1 A250 ON ASM_A1_250=A250.BAS_A1_30");
                sbSQLs.Append(" LEFT JOIN BAS_A1 A350 ON ASM_A1_350=A350.BAS_A1_30");
                sbSQLs.Append(" LEFT JOIN BAS_A1 A360 ON ASM_A1_360=A360.BAS_A1_30 ");
                sbSQLs.Append("WHERE ").Append(whereClause).Append(" ORDER BY ASM_A1_10 DESC");
                int result = DataAccessor.ExecuteNonQuery(sbSQLs.ToString());

                // If no asset matches the filter, nothing is inserted and the result is "-1" even
                // though the statement ran.
                if (result > 0)
                {
                    rMsg.resultNum = recID.ToString();
                    rMsg.resultMsg = "保存成功！";
                }
                else
                {
                    rMsg.resultNum = "-1";
                    rMsg.resultMsg = "保存失败！";
                }
                sbSQLs = null;
            }
            catch (Exception ex)
            {
                rMsg.resultNum = "-990";
                rMsg.resultMsg = ex.Message;
            }
            return rMsg;

        }

        /// <summary>
        /// 构造列属性
        /// </summary>
        /// <returns></returns>
        private void initAssetTableColumns(ref DataTable dTable)
        {
            // Adds 31 string columns; calling it again on the same table throws
            // DuplicateNameException, because DataTable rejects repeated column names.
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("assetOldCode", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("assetType", typeof(string));
            dTable.Columns.Add("assetTypeName", typeof(string));
            dTable.Columns.Add("assetCateID", typeof(string));
            dTable.Columns.Add("assetCateCode", typeof(string));
            dTable.Columns.Add("assetCateName", typeof(string));
            dTable.Columns.Add("amount", typeof(string));
            dTable.Columns.Add("useDeptID", typeof(string));
            dTable.Columns.Add("useDeptName", typeof(string));
            dTable.Columns.Add("useUserID", typeof(string));
            dTable.Columns.Add("useUserName", typeof(string));
            dTable.Columns.Add("assetStatus", typeof(string));
            dTable.Columns.Add("assetStatusName", typeof(string));
            dTable.Columns.Add("adminDeptID", typeof(string));
            dTable.Columns.Add("adminDeptName", typeof(string));
            dTable.Columns.Add("modelno", typeof(string));
            dTable.Columns.Add("serialno", typeof(string));
            dTable.Columns.Add("oriWorth", typeof(string));
            dTable.Columns.Add("addressID", typeof(string));
            dTable.Columns.Add("addressName", typeof(string));
            dTable.Columns.Add("dicTwo", typeof(string));
            dTable.Columns.Add("drawDT", typeof(string));
            dTable.Columns.Add("dicThree", typeof(string));
            dTable.Columns.Add("record", typeof(string));
            dTable.Columns.Add("contractCode", typeof(string));
            dTable.Columns.Add("storageCode", typeof(string));
            dTable.Columns.Add("supplyUnits", typeof(string));
            dTable.Columns.Add("assetPureWorth", typeof(string));
        }

        /// <summary>
        /// 动态生成资产查询条件
        /// </summary>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        private string dealQueryClause(MsQuery msAstQuery)
        {
            // Returns either "" or a fragment starting with "AND ", ready to append after another
            // condition.
            string query = "";
            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.queryText))
            {
                query = msAstQuery.queryText;
                //替换动态查询语句中包含的系统字段
                int indexOf = query.IndexOf("$$");
                // Placeholders are replaced only when "$$" appears, each dictText swapped for its
                // dictValue in list order, so a placeholder that contains another must come first
                // in the list.
                if (indexOf != -1)
                {
                    List<DictLib> lstFieldsDict = getFieldsDict();
                    int listCount = lstFieldsDict.Count;
                    for (int i = 0; i < listCount; i++)
                    {
                        DictLib fieldDict = lstFieldsDict[i];
                        query = query.Replace(fieldDict.dictText, fieldDict.dictValue);
                    }
                }
            }

            // baseMeno2 is a comma-separated list of department ids. For departments "3,8", where
            // only 3 has users 11 and 12, the condition becomes ASM_A1_110 IN (11,12).
            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.baseMeno2))
            {
                string userIds = "";
                string userId = "";
                string[] deptIds = msAstQuery.baseMeno2.Split(',');
                string deptId = "";
                int listCount = deptIds.Length;
                for (int i = 0; i < listCount; i++)
                {
                    deptId = deptIds[i];
                    userId = getUserByDeptId(deptId);
                    if (!string.IsNullOrEmpty(userId))
                        userIds += string.IsNullOrEmpty(userIds) ? userId : "," + userId;
                }
                // With no users found the list becomes IN (NULL), which matches no row, so the
                // filter returns nothing rather than everything.
                if (string.IsNullOrEmpty(userIds))
                    userIds = "NULL";
                query += string.IsNullOrEmpty(query) ? "ASM_A1_110 IN (" + userIds + ") " : " AND ASM_A1_110 IN (" + userIds + ") ";
            }

            // For queryText "X" with users 11 the result is "AND X AND ASM_A1_110 IN (11) "; with
            // neither input it stays "".
            if (!string.IsNullOrEmpty(query)) query = "AND " + query;
            return query;

        }

        /// <summary>
        /// Returns the department's user ids joined by commas, or "" for an empty deptId or a
        /// department with no users; the ids go into an IN list unquoted.
        /// </summary>
        private string getUserByDeptId(string deptId)
        {
            string deptUsers = string.Empty;
            if (string.IsNullOrEmpty(deptId)) return string.Empty;
            SysCommonInterface commInst = new SysCommonInterface();
            List<MsUser> listUsers = new List<MsUser>();
            listUsers = commInst.GetUserInfoByTypeId(NameType.DEPT, deptId);
            foreach (MsUser item in listUsers)
            {
                deptUsers = deptUsers + item.userId + ",";
            }
            // Each id was appended with a trailing comma, so only the last one is trimmed off.
            deptUsers = deptUsers.TrimEnd(',');
            return deptUsers;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string escapeSqlText(string value)
        {
            // A null value comes back as null; otherwise each single quote is doubled, so "a'b"
            // becomes "a''b" and stays inside its quoted SQL literal.
            if (value == null) return value;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 规范化逗号分隔的数字主键列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private string toIdList(string ids)
        {
            // " 12, 007 ,5" becomes "12,7,5"; a null list throws NullReferenceException, an empty
            // part throws FormatException and a value beyond long range throws OverflowException.
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = long.Parse(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }
        #endregion

    }
}
