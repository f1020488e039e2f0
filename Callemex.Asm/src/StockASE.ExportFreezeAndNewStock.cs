/*
 * Builds the stock-count side of the asset module: it renders a count sheet as an HTML table for
 * Excel preview, freezes or unfreezes assets by rewriting ASM_A1_330 and logging the change, and
 * creates count records. A single count is one ASM_B8 header plus one ASM_R8 row per asset, all
 * sharing the id from DataUtils.GetMaxId. A batch count is an ASM_C3 header, and
 * saveAssetListByType copies matching ASM_A1 assets into ASM_C4 under a batch id. Asset filters
 * arrive as MsQuery text with $$name$$ placeholders, which dealQueryClause rewrites to ASM_A1
 * columns and extends with the users of chosen departments. Comma-separated asset id lists pass
 * element by element through toIdLiteral before entering SQL, and write methods catch exceptions
 * and return them as "-990" in MsResult instead of throwing.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// 描述：资产库存管理-盘点管理业务逻辑类
    /// </summary>
    public partial class StockASE : IStock
    {
        #region 无流程

        #region 资产领用盘点表预览导出
        /// <summary>
        /// 预览导出Excel文件
        /// </summary>
        /// <param name="sb">用于输出的StringBuilder</param>
        /// <param name="msBthAst">资产盘点条件对象</param>
        /// <param name="stockId">盘点单ID</param>
        public void OutAstsExcel(ref StringBuilder sb, MsBatchAsset msBthAst, String stockId)
        {
            // The department name in the title row comes from the current login user, not from
            // msBthAst or the count sheet data.
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            // The method writes no opening html element or style block, only body content followed
            // by closing body and html tags, so it appends to whatever sb already holds rather
            // than replacing it.
            sb.Append("<body link=blue vlink=purple>");

            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            //构建预览表格
            List<MsBatchAsset> li = GetStockInfo(msBthAst, stockId);
            // The title rows and the column heading row are written only when GetStockInfo returns
            // a list; an empty list still gets them, while null leaves a table with only the
            // footer rows.
            if (li != null)
            {
                sb.Append("<tr height=19 style='height:14.25pt'>");
                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append("盘点部门 ");
                sb.Append("</td>");
                // Each title row is one label cell plus a cell spanning 10 columns, 11 columns in
                // all, one wider than the 10 data columns below.
                sb.Append(" <th COLSPAN=10 class=xl25 style='border: 0.25pt solid'>");
                sb.Append(loginUser.DeptName);
                sb.Append("</th>");
                sb.Append("</tr>\n");
                sb.Append("<tr height=19 style='height:14.25pt'>");
                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append("盘点时间 ");
                sb.Append("</td>");
                sb.Append(" <th COLSPAN=10  style='border: 0.25pt solid'>");
                // The count time shown is the current time when the preview is built, formatted by
                // DateLib at minute precision, not a time stored with the count sheet.
                sb.Append(DateLib.GetSysCurDateTime(FormatType.minute));
                sb.Append("</th>");
                sb.Append("</tr>\n");
                // An empty row separates the title block from the column headings.
                sb.Append("<tr height=19 style='height:14.25pt'>");
                sb.Append("</tr>\n");
                // The heading order here must match the order in which the data loop below writes
                // each record's fields; both produce ten cells per row.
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

            // The null check is repeated so a null list skips the loop instead of reading Count;
            // an empty list writes no data rows.
            for (int i = 0; li != null && i < li.Count; i++)
            {
                sb.Append("<tr height=19 style='height:14.25pt'>");
                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                // Each field is written in its default ToString form, with no number or date
                // formatting applied here.
                sb.Append(li[i].category.ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append(li[i].categoryName.ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append(li[i].assetName.ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append(li[i].standard.ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append(li[i].measureUnit.ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append(li[i].useDeptName.ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append(li[i].assetOriWorth.ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append(li[i].quantity.ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append(li[i].hasStockCount.ToString());
                sb.Append("</td>");

                sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
                sb.Append(li[i].diffQuantity.ToString());
                sb.Append("</td>");

                sb.Append("</tr>\n");
            }

            // The footer is written whether or not any records came back: a blank spacer row, then
            // a signature row for the department manager and the asset administrator.
            sb.Append("<tr height=19 style='height:14.25pt'>");
            sb.Append("</tr>\n");

            sb.Append("<tr height=19 style='height:14.25pt'>");

            sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
            sb.Append("</td>");

            sb.Append(" <td class=xl25 style='border: 0.25pt solid'>");
            sb.Append("部门经理 ");
            sb.Append("</td>");

            // The signature row adds up to 1 empty + 1 label + 4 spanned + 1 label + 4 spanned =
            // 11 columns, the same width as the title rows.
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
        #endregion

        #region 冻结、解冻资产（将所有资产的状态修改为资产冻结）
        /// <summary>
        /// 冻结、解冻资产（将所有资产的状态修改为资产冻结）
        /// </summary>
        /// <param name="assetIds">资产ID字符串,逗号隔开</param>
        /// <param name="isFrozen">true:冻结;false:解冻</param>
        /// <returns></returns>
        public MsResult FrozenAssetForStock(string assetIds, bool isFrozen)
        {
            MsResult msResult = new MsResult();
            try
            {
                // A null or empty id list returns "-999" without touching the database.
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // Every element is re-parsed as a long and re-printed, so " 12, 007" becomes
                    // "12,7"; an empty element, as in "12,,3" or a trailing comma, makes
                    // toIdLiteral throw, and the catch below turns that into "-990" before any
                    // update runs.
                    assetIds = string.Join(",", assetIds.Split(',').Select(toIdLiteral));
                    string strSql = string.Empty;
                    // Freezing and unfreezing differ only in the code written to ASM_A1_330; the
                    // state lives on each asset row, not on a count record.
                    if (true == isFrozen)
                    {
                        strSql = " UPDATE ASM_A1 SET ASM_A1_330='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    }
                    else
                    {
                        strSql = " UPDATE ASM_A1 SET ASM_A1_330='051000' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    }

                    // rowCount is the number of rows updated, so zero means none of the ids exists
                    // in ASM_A1; the method then returns "-1" and writes no log entry.
                    int rowCount = DataAccessor.ExecuteNonQuery(strSql);
                    if (rowCount > 0)
                    {
                        // The assets are read back after the update only to name them in the log;
                        // the same normalized id list is reused as the filter.
                        MsQuery msQuery = new MsQuery();
                        msQuery.queryText = " AND ASM_A1_10 IN (" + assetIds + ")";
                        List<MsAsset> assetObjList = new AssetBLL().GetAssetObjList(msQuery);
                        StringBuilder sbAssetInfo = new StringBuilder();
                        // A null list from GetAssetObjList leaves the description empty, and the
                        // log entry is still written.
                        if (null != assetObjList)
                        {
                            foreach (MsAsset msAsset in assetObjList)
                            {
                                // Each asset adds "资产编号:code、资产名称:name，"; for assets A1/Chair and
                                // A2/Desk the trimmed text is
                                // "资产编号:A1、资产名称:Chair，资产编号:A2、资产名称:Desk".
                                sbAssetInfo.Append("资产编号:").Append(msAsset.assetCode).Append("、");
                                sbAssetInfo.Append("资产名称:").Append(msAsset.assetName).Append("，");
                            }
                        }
                        //记录日志
                        List<MsLog> logs = new List<MsLog>();
                        MsLog log = new MsLog();
                        // Both branches use the same operation type and function code; only
                        // detail, logDesc and the result message tell a freeze from an unfreeze.
                        log.logOperaType = "907001";
                        if (isFrozen)
                        {                             
                            log.functionCode = "908001";
                            log.detail = "冻结资产";
                            // TrimEnd removes only the trailing full-width comma left after the
                            // last asset.
                            log.logDesc = "盘点冻结资产： " + sbAssetInfo.ToString().TrimEnd('，');
                            // "1" marks success here and is not the row count, which can be larger
                            // than one.
                            msResult.resultNum = "1";
                            msResult.resultMsg = "冻结成功！";
                        }
                        else
                        {
                            log.functionCode = "908001";
                            log.logDesc = "盘点解冻资产： " + sbAssetInfo.ToString().TrimEnd('，');
                            log.detail = "解冻资产";
                            msResult.resultNum = "1";
                            msResult.resultMsg = "解冻成功！";
                        }
                        logs.Add(log);

                        Callemex.Interface.SysLogInterface bll = new Callemex.Interface.SysLogInterface();
                        if (logs != null && logs.Count > 0)
                        {
                            // Logging runs after the update; if AddOperateLog throws, the catch
                            // reports "-990" although the ASM_A1 update has already been executed.
                            bll.AddOperateLog(logs);
                        }
                        bll = null;
                        logs = null;
                        log = null;

                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "操作失败！";
                    }

                }
                else
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                }
            }
            catch (Exception e)
            {
                // Any exception, including the FormatException from toIdLiteral, becomes "-990"
                // carrying the exception message.
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }
            return msResult;

        }

        /// <summary>
        /// 将资产ID转换为数值文本
        /// </summary>
        private static string toIdLiteral(string id)
        {
            // Accepts surrounding spaces (Trim plus NumberStyles.Integer), an optional sign and
            // digits within long range, and returns invariant-culture digits, so "+0042" becomes
            // "42" and "-5" stays "-5"; null, empty, decimal or out-of-range text throws
            // FormatException naming the id.
            long value;
            if (id == null || !long.TryParse(id.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException("资产ID格式不正确：" + id);
            }
            return value.ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        #region 添加新的盘点单存入ASM_B8（新增库存盘点单，没有数据）

        /// <summary>
        /// 添加新的盘点单
        /// </summary>
        /// <param name="msStock"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        private MsResult addnewStock(MsStock msStock, LoginUser loginUser)
        {
            //返回对象
            MsResult result = new MsResult();
            // Any exception while building or running the statements sets both inum and resultNum
            // to -990.
            try
            {
                //初始化创建SQL语句的对象	
                StringBuilder sb = new StringBuilder();
                List<string> sqlList = new List<string>();

                #region 向ASM_B8添加本次清单
                //获取系统预留字段
                string[] fieldNames = SessionExt.GetSysFieldSQL("ASM_B8");

                //盘点单ID
                int stockId = 0;

                string operUserId = loginUser.UserId;
                string curDateTime = DateLib.GetSysCurDateTime(FormatType.minute);

                // fieldNames[0] follows the fixed column list and fieldNames[1] follows the fixed
                // values, so the two parts from SessionExt.GetSysFieldSQL must line up column for
                // value.
                sb.Append("INSERT INTO ASM_B8 (ASM_B8_10,ASM_B8_30,ASM_B8_40,ASM_B8_50,ASM_B8_60,");
                sb.Append(fieldNames[0]).Append(" )");
                sb.Append(" VALUES (  ");
                // The id is reused as ASM_R8_20 in every relation row below and returned in inum,
                // so the header and its asset rows share it.
                stockId = DataUtils.GetMaxId("ASM_B8", "ASM_B8_10"); //某盘点信息
                sb.Append(stockId.ToString()).Append(",");
                // curDateTime is written to both ASM_B8_30 and ASM_B8_50, so both hold the same
                // minute-precision timestamp.
                sb.Append("'").Append(curDateTime).Append("',");  //序号
                sb.Append(msStock.stockUserId).Append(","); //安排人
                sb.Append("'").Append(curDateTime).Append("',");  //安排时间
                // A null memo becomes empty text, and single quotes are doubled, so a memo O'Brien
                // appears as 'O''Brien' in the statement.
                sb.Append("'").Append((msStock.stockMemo ?? string.Empty).Replace("'", "''")).Append("',");  //备注
                sb.Append(fieldNames[1]).Append(")");

                sqlList.Add(sb.ToString());
                // Empties the builder so the ASM_R8 statements start fresh; sb.Clear below does
                // the same after each relation row.
                sb.Remove(0, sb.ToString().Length);


                #endregion

                #region 向ASM_R8添加资产盘点--资产关系数据

                string assetIds = msStock.assetIds;  //资产数据（多个）

                // With no asset ids, only the ASM_B8 header is inserted.
                if (!string.IsNullOrEmpty(assetIds))
                {
                    string[] assetIDStr = assetIds.Split(',');
                    int count = assetIDStr.Length;
                    String assetId = "";

                    for (int i = 0; i < count; i++)
                    {
                        // toIdLiteral may throw here; statements are only collected in this loop
                        // and executed afterwards, so one bad id means nothing at all is inserted.
                        assetId = toIdLiteral(assetIDStr[i]);
                        sb.Append("INSERT INTO ASM_R8 (ASM_R8_10,ASM_R8_20,ASM_R8_30,ASM_R8_40,ASM_R8_50) VALUES (");
                        sb.Append(assetId).Append(",");
                        sb.Append(stockId.ToString()).Append(",");
                        // Each relation row gets the fixed code '009001' and empty strings for
                        // ASM_R8_40 and ASM_R8_50; for ids "3,8" and stockId 20 the values are
                        // (3,20,'009001','','') and (8,20,'009001','','').
                        sb.Append("'009001','','')");
                        sqlList.Add(sb.ToString());
                        sb.Clear();
                    }
                }
                #endregion

                //执行插入	
                int rowCount = DataAccessor.ExecuteNonQuery(sqlList);
                // Any positive total from the whole statement list counts as success and returns
                // the new id.
                if (rowCount > 0)
                {
                    result.inum = stockId;
                    result.resultNum = stockId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }

                sqlList = null;
                sb = null;
            }
            catch (Exception e)
            {
                result.inum = -990;
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;

        }

        #endregion

        #region  根据资产盘点类型"增加不同范围的资产"存入到ASM_C4中去
        /// <summary>
        /// 根据不同盘点类型存入资产数据到ASM_C4（批量盘点表）
        /// (日常盘点类型，或者从小类型的情况，条件不一样)
        /// </summary> 
        /// <param name="recID">批量盘点单ID</param>
        /// <param name="operType">条件类型，如果为-1则符合条件的全部，不为-1除了清理的全部</param>
        /// <param name="msAstQuery">查询条件数据</param>
        /// <returns></returns>
        private MsResult saveAssetListByType(int recID, String operType, MsQuery msAstQuery)
        {
            //返回对象
            MsResult result = new MsResult();
            try
            {
                // " 1=1 " gives later fragments something to attach to with AND, since
                // dealQueryClause returns either an empty string or text that starts with "AND ".
                string whereSql = " 1=1 ";

                // Only operType "-1" includes assets whose ASM_A1_70 is not '0'; any other value,
                // including null, adds the filter.
                if (operType != "-1")
                {
                    whereSql += " AND ASM_A1_70='0' ";  //资产此时不应该为清理状态
                }

                // Example: queryText "$$category$$=4" with a type other than "-1" gives " 1=1  AND
                // ASM_A1_70='0' AND ASM_A1_80=4".
                whereSql += dealQueryClause(msAstQuery);

                StringBuilder sb = new StringBuilder();

                #region 向ASM_C4表插入盘点清单信息

                //获取系统字段
                string[] fieldNames = SessionExt.GetSysFieldSQL("ASM_C4");

                // INSERT ... SELECT copies one row per matching asset; columns pair with the
                // select list by position, 43 on each side before the system fields, so a column
                // added to one list must go at the same position in the other.
                sb.Append("INSERT INTO ASM_C4 (ASM_C4_10,ASM_C4_20,ASM_C4_30,ASM_C4_40,ASM_C4_50,");
                sb.Append(" ASM_C4_60,ASM_C4_70,ASM_C4_80,ASM_C4_90,ASM_C4_100,");
                sb.Append(" ASM_C4_110,ASM_C4_120,ASM_C4_130,ASM_C4_140,ASM_C4_150,");
                sb.Append(" ASM_C4_160,ASM_C4_170,ASM_C4_180,ASM_C4_190,ASM_C4_200,");
                sb.Append(" ASM_C4_210,ASM_C4_220,ASM_C4_230,ASM_C4_240,ASM_C4_250,");
                sb.Append(" ASM_C4_260,ASM_C4_270,ASM_C4_280,ASM_C4_290,ASM_C4_300,");
                sb.Append(" ASM_C4_310,ASM_C4_320,ASM_C4_330,ASM_C4_360,");
                sb.Append(" ASM_C4_410,ASM_C4_420,ASM_C4_430,ASM_C4_440,ASM_C4_450,ASM_C4_460,ASM_C4_470,ASM_C4_580,ASM_C4_590,");
                sb.Append(fieldNames[0]).Append(" )");
                // recID is a constant in the select list, so every copied row belongs to this
                // batch.
                sb.Append(" SELECT ").Append(recID.ToString()).Append(",ASM_A1.ASM_A1_10 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,");
                sb.Append("ASM_A1.ASM_A1_30 AS ASSETOLDCODE,ASM_A1.ASM_A1_50 AS ASSETNAME,");
                sb.Append("ASM_A1.ASM_A1_60 AS ASSETTYPE,F.BAS_A1_40 AS ASSETTYPENAME,");
                sb.Append("S.DIC_A4_30 AS ASSETCATECODE,S.DIC_A4_40 AS ASSETCATENAME,");
                sb.Append("ASM_A1.ASM_A1_90 AS AMOUNT,");
                sb.Append("ASM_A1.ASM_A1_100 AS USEDEPTID,I.SYS_A2_20 AS USEDEPTNAME,");
                sb.Append("ASM_A1.ASM_A1_110 AS USEUSERID,H.SYS_A1_40 AS USEUSERNAME,");
                sb.Append("ASM_A1.ASM_A1_120 AS ASSETSTATUS,G.BAS_A1_40 AS ASSETSTATUSNAME,");
                sb.Append("ASM_A1.ASM_A1_160 AS ADMINDEPTID,K.SYS_A2_20 AS ADMINDEPTNAME,");
                sb.Append("ASM_A1.ASM_A1_220 AS SERIALNO,ASM_A1.ASM_A1_210 AS MODELNO,");
                sb.Append("ASM_A1.ASM_A1_260 AS ADDRESSID,");
                sb.Append("ASM_A1.ASM_A1_580 AS ADDRESSNAME,ASM_A1.ASM_A1_270 AS ORIWORTH,");
                sb.Append("ASM_A1.ASM_A1_320 AS DIC2,ASM_A1.ASM_A1_290 AS DRAWDT,");
                // Positions 27 to 29 receive the literals '0', '' and '' into ASM_C4_270 to
                // ASM_C4_290 instead of asset fields.
                sb.Append("ASM_A1.ASM_A1_330 AS DIC3,'0','',");
                sb.Append("'',ASM_A1.ASM_A1_540 AS SUPPLYUNITS,");
                sb.Append("ASM_A1.ASM_A1_80 AS ASSETCATEID,ASM_A1.ASM_A1_810 AS PUREWORTH,");
                // Position 34, ASM_C4_360, gets the fixed code '009001', the same code addnewStock
                // writes to ASM_R8_30.
                sb.Append("ASM_A1.ASM_A1_250 AS UNIT,'009001', ");//普通盘点
                sb.Append("ASM_A1.ASM_A1_500,ASM_A1.ASM_A1_510,ASM_A1.ASM_A1_520,");
                sb.Append("ASM_A1.ASM_A1_530,ASM_A1_550,ASM_A1_570,B.BAS_A1_40 AS ADDMODENAME,ASM_A1_370,ASM_A1_590, ");
                sb.Append(fieldNames[1]);
                // The eight opening parentheses are closed one per LEFT JOIN; BAS_A1 is joined
                // three times (F, G, B) for type, status and add-mode names and SYS_A2 twice (I,
                // K) for using and managing departments, and left joins keep assets with no match,
                // giving null names.
                sb.Append(" FROM ((((((((ASM_A1 ");
                sb.Append("LEFT JOIN BAS_A1 F ON ASM_A1.ASM_A1_60=F.BAS_A1_30) ");
                sb.Append("LEFT JOIN BAS_A1 G ON ASM_A1.ASM_A1_120=G.BAS_A1_30) ");
                sb.Append("LEFT JOIN BAS_A1 B ON ASM_A1.ASM_A1_170=B.BAS_A1_30) ");
                sb.Append("LEFT JOIN DIC_A4 S ON ASM_A1.ASM_A1_80=S.DIC_A4_10) ");
                sb.Append("LEFT JOIN DIC_A5 L ON ASM_A1.ASM_A1_260=L.DIC_A5_10) ");
                sb.Append("LEFT JOIN SYS_A1 H ON ASM_A1.ASM_A1_110=H.SYS_A1_10) ");
                sb.Append("LEFT JOIN SYS_A2 I ON ASM_A1.ASM_A1_100=I.SYS_A2_10) ");
                sb.Append("LEFT JOIN SYS_A2 K ON ASM_A1.ASM_A1_160=K.SYS_A2_10) ");
                sb.Append("WHERE ").Append(whereSql).Append(" ORDER BY ASM_A1_10 DESC");

                #endregion

                //执行插入
                int rowCount = DataAccessor.ExecuteNonQuery(sb.ToString());
                // Zero matching assets gives "-1" and "保存失败！", so an empty selection is reported
                // the same way as a failed insert.
                if (rowCount > 0)
                {
                    result.resultNum = recID.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
                sb = null;
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;

        }

        /// <summary>
        /// Adds 31 string-typed columns in place on the caller's table, so amounts and dates are
        /// held as text too; DataColumnCollection.Add throws DuplicateNameException if the table
        /// already has any of these names.
        /// </summary>
        private void initAssetTableColumns(ref DataTable dTable)
        {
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
        /// 将包含域的查询条件转换掉
        /// </summary>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        private string dealQueryClause(MsQuery msAstQuery)
        {
            // Returns either "" or a fragment that begins with "AND ", so callers can append it
            // directly after an existing condition.
            String whereSql = "";
            //保证查询条件不为空
            if (msAstQuery != null && !String.IsNullOrEmpty(msAstQuery.queryText))
            {
                whereSql = msAstQuery.queryText;
                // Placeholder replacement runs only when "$$" appears; otherwise queryText is used
                // as written.
                int index = whereSql.IndexOf("$$");
                if (index != -1)
                {
                    //对查询条件进行转换
                    List<DictLib> ldict = getFieldsDict();
                    int num = ldict.Count;
                    for (int i = 0; i < num; i++)
                    {
                        DictLib dictLib = ldict[i];
                        // Every entry from getFieldsDict is replaced in turn, so "$$assetName$$
                        // LIKE '%pc%'" becomes "ASM_A1_50 LIKE '%pc%'"; a placeholder missing from
                        // the list stays in the SQL unchanged.
                        whereSql = whereSql.Replace(dictLib.dictText, dictLib.dictValue);
                    }
                }
            }
            //自定义查询条件，合并
            if (msAstQuery != null && !String.IsNullOrEmpty(msAstQuery.baseMeno2))
            {
                string userstr = "";
                string tempstr = "";

                // baseMeno2 holds department ids separated by commas; the users of all of them are
                // collected into one IN list on ASM_A1_110.
                string[] deptStr = msAstQuery.baseMeno2.Split(',');
                string dept = "";
                int num = deptStr.Length;
                for (int i = 0; i < num; i++)
                {
                    dept = deptStr[i];
                    tempstr = getUserByDeptId(dept);
                    // Departments with no users add nothing, so no empty entries or doubled commas
                    // enter the list.
                    if (!string.IsNullOrEmpty(tempstr))
                        userstr += string.IsNullOrEmpty(userstr) ? tempstr : ("," + tempstr);
                }
                // When no department yields a user, IN (NULL) is used, which no row satisfies
                // under SQL comparison rules, so the filter selects nothing instead of being
                // dropped.
                if (string.IsNullOrEmpty(userstr))
                    userstr = "NULL";

                // Example: departments "5,7", where 5 has users 11 and 12 and 7 has none, with
                // empty queryText, give "AND ASM_A1_110 IN (11,12) ".
                whereSql += string.IsNullOrEmpty(whereSql) ? "ASM_A1_110 IN (" + userstr + ") " : " AND ASM_A1_110 IN (" + userstr + ") ";
            }
            //如果不为空则增加AND 限制，防止条件为0
            if (!String.IsNullOrEmpty(whereSql))
                whereSql = "AND " + whereSql;
            return whereSql;
        }
        /// <summary>
        /// 通过部门获取该部门下的人员
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string getUserByDeptId(string deptId)
        {
            string result = string.Empty;

            // An empty department id returns "" at once, and dealQueryClause then skips it.
            if (string.IsNullOrEmpty(deptId)) return string.Empty;

            Callemex.Interface.SysCommonInterface sysCommon = new Callemex.Interface.SysCommonInterface();
            List<MsUser> lUsers = new List<MsUser>();
            // The userId values of the returned users are joined with commas, so users 11 and 12
            // give "11,12" and no users give "".
            lUsers = sysCommon.GetUserInfoByTypeId(NameType.DEPT, deptId);

            foreach (var item in lUsers)
            {
                result = result + item.userId + ",";
            }

            result = result.TrimEnd(',');
            return result;
        }

        /// <summary>
        /// Builds a fresh list of 28 entries on each call, mapping $$name$$ placeholders to ASM_A1
        /// columns; dealQueryClause applies them by plain string replacement.
        /// </summary>
        private List<DictLib> getFieldsDict()
        {
            //加载所有查询字段对应
            List<DictLib> ldictLibValue = new List<DictLib>();
            DictLib dictLib = new DictLib("$$assetId$$", "ASM_A1_10");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$assetCode$$", "ASM_A1_20");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$assetName$$", "ASM_A1_50");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$assetTypeNum$$", "ASM_A1_60");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$category$$", "ASM_A1_80");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$useDeptId$$", "ASM_A1_100");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$useUserId$$", "ASM_A1_110");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$addMode$$", "ASM_A1_170");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$assetStatus$$", "ASM_A1_120");
            ldictLibValue.Add(dictLib);

            // $$status$$ and $$assetStatus$$ both map to ASM_A1_120, so either spelling filters on
            // the same column.
            dictLib = new DictLib("$$status$$", "ASM_A1_120");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$addressId$$", "ASM_A1_260");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$supplierId$$", "ASM_A1_300");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$str9$$", "ASM_A1_590");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$str11$$", "ASM_A1_610");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$standard$$", "ASM_A1_210");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$assetOriWorth$$", "ASM_A1_270");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$num0$$", "ASM_A1_800");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$date1$$", "ASM_A1_410");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$date2$$", "ASM_A1_420");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$date3$$", "ASM_A1_430");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$dic3$$", "ASM_A1_330");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$dic2$$", "ASM_A1_320");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$str13$$", "ASM_A1_630");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$str12$$", "ASM_A1_620");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$purchaseDt$$", "ASM_A1_500");
            ldictLibValue.Add(dictLib);

            dictLib = new DictLib("$$str7$$", "ASM_A1_570");
            ldictLibValue.Add(dictLib);
            //是否是扩充卡
            dictLib = new DictLib("$$isExpand$$", "ASM_A1_140");
            ldictLibValue.Add(dictLib);
            
            //是否从小类盘点签批失败
            dictLib = new DictLib("$$isSignature$$", "ASM_A1_150");
            ldictLibValue.Add(dictLib);

            return ldictLibValue;
        }
        #endregion
        #endregion

        #region 批量盘点
        /// <summary>
        /// 根据盘点批次获取下一个盘点次数
        /// </summary>
        /// <param name="batchId">盘点批次</param>
        /// <returns></returns>
        private int GetMaxStockCount(string batchId)
        {
            int maxCount = 0;
            // The batch id is compared as quoted text with single quotes doubled, and null is
            // searched as ''.
            string querySql = "SELECT MAX(ASM_B8_30) AS ASM_B8_30 FROM ASM_B8 WHERE ASM_B8_20='" + (batchId ?? string.Empty).Replace("'", "''") + "'";
            using (DataSet ds = DataAccessor.ExecuteDataSet(querySql))
            {
                // MAX without GROUP BY always returns one row, whose value is DBNull when the
                // batch has no ASM_B8 rows; that counts as 0, so a batch's first count is 1 and a
                // batch whose highest value is 3 gets 4.
                if (ds.Tables[0].Rows[0][0] != DBNull.Value)
                {
                    maxCount = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                }
            }
            return maxCount + 1;
        }


        #region 添加新的批量盘点单存入ASM_C3（批量盘点，没有数据）
        /// <summary>
        /// 添加新的批量盘点单
        /// </summary>
        /// <param name="msStock"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        private MsResult addnewStockBatch(MsStock msStock, LoginUser loginUser)
        {

            //返回对象
            MsResult result = new MsResult();
            try
            {
                //初始化创建SQL语句的对象	
                StringBuilder sb = new StringBuilder();
                List<string> sqlList = new List<string>();

                #region 向ASM_C3添加本次清单
                //获取系统预留字段
                string[] fieldNames = SessionExt.GetSysFieldSQL("ASM_C3");

                //批量盘点单ID
                int batchId = 0;

                string operUserId = loginUser.UserId;
                // Unlike addnewStock, the date is taken at date precision rather than minute
                // precision.
                string curDateTime = DateLib.GetSysCurDateTime(FormatType.date);  //盘点日期

                sb.Append("INSERT INTO ASM_C3 (ASM_C3_10,ASM_C3_20,ASM_C3_30,ASM_C3_40,ASM_C3_50, ");
                sb.Append(fieldNames[0]).Append(" )");
                sb.Append(" VALUES (");
                // The id is written as quoted text and is also the resultNum returned on success.
                batchId = DataUtils.GetMaxId("ASM_C3", "ASM_C3_10"); //某盘点信息
                sb.Append("'").Append(batchId.ToString()).Append("',");
                // Batch number, memo and end date each become '' when null and have single quotes
                // doubled.
                sb.Append("'").Append((msStock.batchNumer ?? string.Empty).Replace("'", "''")).Append("',");
                // ASM_C3_30 records the logged-in user id, not a value taken from msStock.
                sb.Append("'").Append(operUserId).Append("',");
                sb.Append("'").Append((msStock.stockMemo ?? string.Empty).Replace("'","''")).Append("',");
                sb.Append("'").Append((msStock.batchEndDt ?? string.Empty).Replace("'", "''")).Append("',");
                sb.Append(fieldNames[1]).Append(")");

                sqlList.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);


                #endregion

                //执行插入	
                int rowCount = DataAccessor.ExecuteNonQuery(sqlList);
                // Only resultNum carries the new id; inum is not set here, unlike addnewStock.
                if (rowCount > 0)
                {
                    result.resultNum = batchId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }

                sqlList = null;
                sb = null;
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;

        }
        public bool HasExistBatch(string batchNumer)
        {
            bool hasExist = false;
            // Looks the number up in ASM_C3_20, the column addnewStockBatch fills from
            // msStock.batchNumer; null is searched as '' and single quotes are doubled.
            string querySql = "SELECT * FROM ASM_C3 WHERE ASM_C3_20='" + (batchNumer ?? string.Empty).Replace("'", "''") + "'";
            DataSet dsResult = new DataSet();
            dsResult = DataAccessor.ExecuteDataSet(querySql);
            // Returns true when at least one row matches; every column is fetched, but only the
            // row count is used.
            if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
            {
                hasExist = true;
            }
            return hasExist;
        }

        #endregion
        #endregion
    }//end class
}//end namespace
