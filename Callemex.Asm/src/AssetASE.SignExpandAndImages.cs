/*
 * Handles several asset operations by building SQL text and running it through DataAccessor:
 * attaching sub-assets to a main asset as sign or expansion entries, listing and checking those
 * relations, resolving category hierarchies into display names, numbering asset codes, stepping
 * through flow nodes, copying images and attachments, and supplying field and id lists for export.
 * Asset ids arrive as comma-separated strings; ToInList turns them into quoted IN lists, and some
 * queries use them unquoted, so those ids must be numeric. Write operations report through
 * MsResult: resultNum "1" on success, "-1" when the last statement touched no rows, and "-990"
 * with the exception message when anything throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Xml.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产系统
    /// </summary>
    public partial class AssetASE : IAsset
    {
        #region 资产管理


        /* 副签和扩容 */

        #region 公用方法

        /// <summary>
        /// 副签
        /// </summary>
        /// <param name="mainAstId">主资产ID</param>
        /// <param name="keyAstIds">副签资产ID</param>
        /// <returns>操作结果</returns>
        private MsResult buildSign(string mainAstId, string keyAstIds)
        {
            // Every path through this method sets resultNum and resultMsg before returning, so
            // callers never get a blank result.
            MsResult result = new MsResult();
            try
            {
                //获取主资产对象
                MsAsset mAsset = getAssetObject(mainAstId);
                string mCode = mAsset.assetCode;//主资产编号

                //主资产原值
                string mWorth = !string.IsNullOrEmpty(mAsset.assetOriWorth) ? mAsset.assetOriWorth : "0";
                // mWorth holds the running total of original worth. An empty worth counts as "0"
                // so the later double.Parse sees a number.
                string oldAssetOriWorthDesc = mWorth;

                //获取out对象，用于拆分副签资产ID
                string[] assets = keyAstIds.Split(',');
                // Each comma-separated piece of keyAstIds is one sub-asset id. For example,
                // "12,15" gives two sub-assets and two passes through each loop below.
                int assetCount = assets.Length;

                //拼接提示信息
                MsAsset sAsset;
                string sId = "";
                string sWorth = "";

                // The description starts from the main asset's existing text, so each sign
                // operation appends lines to the history rather than replacing it.
                System.Text.StringBuilder oriWorthDesc = new System.Text.StringBuilder();
                oriWorthDesc.Append(mAsset.oriWorthDesc);
                string message = "";

                // The first pass only reads and sums. A non-numeric worth makes double.Parse throw
                // here, before any UPDATE runs, so the database is left unchanged and the catch
                // returns "-990".
                for (int j = 0; j < assetCount; j++)
                {
                    sId = assets[j];
                    sAsset = getAssetObject(sId);
                    sWorth = !string.IsNullOrEmpty(sAsset.assetOriWorth) ? sAsset.assetOriWorth : "0";

                    // Worked example: main worth "1000" plus sub-asset worths "250.5" and empty
                    // gives 1000 + 250.5 + 0, so mWorth ends as "1250.5".
                    mWorth = (double.Parse(mWorth) + double.Parse(sWorth)).ToString(); //原值变动
                    // Adds one line per sub-asset, ending in CRLF. It shows the raw stored worth,
                    // which may be empty, and the current system time to the second.
                    message = "资产 [" + sAsset.assetName + "/" + sAsset.assetCode + "] 原值为" + sAsset.assetOriWorth + ",在 [" + DateLib.GetSysCurDateTime(FormatType.second) + "] 成副签资产" + "\r\n";
                    oriWorthDesc.Append(message);
                    sAsset = null;
                }

                // Holds the three statements for one sub-asset at a time. It is cleared after each
                // batch runs.
                System.Collections.Generic.List<string> sqlList = new System.Collections.Generic.List<string>();
                string strSql = string.Empty;
                int ret = 0;

                // 1.修改主资产的副签
                strSql = " UPDATE ASM_A1 SET ASM_A1_270='" + mWorth.Replace("'", "''") + "',ASM_A1_280='" + oriWorthDesc.ToString().Replace("'", "''") + "'  WHERE ASM_A1_10=" + mainAstId;
                ret = DataAccessor.ExecuteNonQuery(strSql);

                //创建资产编码的对象
                CommonCodeInterface comType = new CommonCodeInterface();
                // 2.增加副签关系，并修改副签资产的编码和原值
                for (int i = 0; i < assetCount; i++)
                {
                    // For each sub-asset, this batch first retypes any relation rows where it is
                    // already the sub side, then inserts the new main-to-sub relation, then gives
                    // it a new code and zero worth.
                    sId = assets[i];

                    //修改辅资产类型
                    strSql = "UPDATE ASM_R1 SET ASM_R1_30='3' WHERE ASM_R1_20=" + sId;
                    sqlList.Add(strSql);

                    //增加副签 0:扩充  1:副签
                    strSql = "INSERT INTO ASM_R1 (ASM_R1_10,ASM_R1_20,ASM_R1_30) VALUES (";
                    // The ids are spliced in without quotes, so both mainAstId and each sub-asset
                    // id must be numeric for the INSERT to parse.
                    strSql = strSql + mainAstId + ",";
                    strSql = strSql + sId + ",'1')";
                    sqlList.Add(strSql);

                    // A fresh code is generated inside the loop, from the rule string and the main
                    // asset id, so every sub-asset gets its own code.
                    XElement xResult = comType.CreateCode("052006", mainAstId, true);
                    string strCode = comType.ParseCode(xResult);

                    //修改副资产编码
                    strSql = "UPDATE ASM_A1 SET ASM_A1_20='" + strCode.Replace("'", "''")
                        + "', ASM_A1_270='0',ASM_A1_150='051001' WHERE ASM_A1_10=" + sId;
                    // The sub-asset's worth is set to '0' because its amount has already been
                    // added into the main asset's total above. ASM_A1_150 is set to the value
                    // shown.
                    sqlList.Add(strSql);

                    // 执行
                    ret = DataAccessor.ExecuteNonQuery(sqlList);
                    sqlList.Clear();


                }

                // ret holds only the count from the last sub-asset's batch. With three sub-assets,
                // a zero count on the third reports "-1" even though the main asset and the first
                // two were already written.
                if (ret > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }

            return result;
        }

        /// <summary>
        /// 扩容
        /// </summary>
        /// <param name="mainAstId">主资产Id</param>
        /// <param name="keyAstIds">运用扩容资产Ids</param>
        /// <returns></returns>
        private MsResult expandAsset(string mainAstId, string keyAstIds)
        {
            // Follows the same steps as buildSign, with expansion values instead. Existing
            // relations are retyped to '2', the new relation uses '0', codes use rule "052007",
            // and ASM_A1_140 is set instead of ASM_A1_150.
            MsResult result = new MsResult();
            try
            {

                //获取主资产对象
                MsAsset mAsset = getAssetObject(mainAstId);
                string mCode = mAsset.assetCode;//主资产编号

                //主资产原值
                string mWorth = !string.IsNullOrEmpty(mAsset.assetOriWorth) ? mAsset.assetOriWorth : "0";
                string oldAssetOriWorthDesc = mWorth;

                //获取out对象，用于拆分扩容资产ID
                string[] assets = keyAstIds.Split(',');
                int assetCount = assets.Length;

                //拼接提示信息
                MsAsset sAsset;
                string sId = "";
                string sWorth = "";

                StringBuilder oriWorthDesc = new StringBuilder();
                oriWorthDesc.Append(mAsset.oriWorthDesc);
                string message = "";

                // All worths are summed before any write, so a parse error aborts with no database
                // change. Example: "500" plus "120" gives "620".
                for (int j = 0; j < assetCount; j++)
                {
                    sId = assets[j];
                    sAsset = getAssetObject(sId);
                    sWorth = !string.IsNullOrEmpty(sAsset.assetOriWorth) ? sAsset.assetOriWorth : "0";

                    mWorth = (double.Parse(mWorth) + double.Parse(sWorth)).ToString(); //原值变动

                    // Adds one history line per expansion asset, stamped with the current time, to
                    // the main asset's description.
                    message = "资产 [" + sAsset.assetName + "/" + sAsset.assetCode + "] 原值为" + sAsset.assetOriWorth + ",在 [" + DateLib.GetSysCurDateTime(FormatType.second) + "] 成扩容资产" + "\r\n";
                    oriWorthDesc.Append(message);
                }
                System.Collections.Generic.List<string> sqlList = new System.Collections.Generic.List<string>();
                string strSql = string.Empty;
                int ret = 0;

                // 1.修改主资产的扩容
                strSql = "UPDATE ASM_A1 SET ASM_A1_270='" + mWorth.Replace("'", "''") + "',ASM_A1_280='" + oriWorthDesc.ToString().Replace("'", "''") + "' WHERE ASM_A1_10=" + mainAstId;
                ret = DataAccessor.ExecuteNonQuery(strSql);

                //创建资产编码的对象
                CommonCodeInterface comType = new CommonCodeInterface();
                // 2.增加扩容关系，并修改扩容资产的编码和原值
                for (int i = 0; i < assetCount; i++)
                {
                    // Three statements per expansion asset: retype its existing sub-side
                    // relations, insert the '0' relation under the main asset, and recode the
                    // asset with zero worth.
                    sId = assets[i];

                    //修改辅资产类型为扩容的类型
                    strSql = "UPDATE ASM_R1 SET ASM_R1_30='2'  WHERE ASM_R1_20=" + sId;
                    sqlList.Add(strSql);

                    //增加扩充关系
                    strSql = "INSERT INTO ASM_R1 (ASM_R1_10,ASM_R1_20,ASM_R1_30) VALUES (";
                    strSql = strSql + mainAstId + ",";
                    // The ids are concatenated unquoted, so they must be numeric.
                    strSql = strSql + sId + ",'0')";
                    sqlList.Add(strSql);

                    //使用通用编码，生成卡片编号
                    XElement xResult = comType.CreateCode("052007", mainAstId, true);

                    // Produces the new card code text from the XML that CreateCode returned.
                    string strCode = comType.ParseCode(xResult);

                    //修改副资产编码
                    strSql = "UPDATE ASM_A1 SET ASM_A1_20='" + strCode.Replace("'", "''")
                        + "', ASM_A1_270='0',ASM_A1_140='051001' WHERE ASM_A1_10=" + sId;
                    sqlList.Add(strSql);

                    // 执行
                    ret = DataAccessor.ExecuteNonQuery(sqlList);
                    sqlList.Clear();

                }

                // Only the last batch's row count decides between "1" and "-1".
                if (ret > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }

            return result;
        }

        /// <summary>
        /// Counts the relation rows where mainAstId is the main side and the relation type equals
        /// isSign, joined back to the main asset row. Returns 0 when none match.
        /// </summary>
        private int GetSignExpandCount(string mainAstId, string isSign)
        {
            int iCount = 0;

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(" SELECT * FROM ASM_A1 INNER JOIN ASM_R1 ON ASM_A1_10=ASM_R1_10 ");
            strBuilder.Append(" WHERE ASM_A1_10=").Append(mainAstId);
            // A null isSign becomes an empty type, which matches only rows whose type is ''.
            // mainAstId, on the line above, is inserted unquoted and must be numeric.
            strBuilder.Append(" AND ASM_R1_30='").Append((isSign ?? "").Replace("'", "''")).Append("'");

            DataSet ds = new DataSet();
            ds = DataAccessor.ExecuteDataSet(strBuilder.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                iCount = ds.Tables[0].Rows.Count;
            }

            return iCount;
        }

        /// <summary>
        /// 获取副签信息
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        private DataSet getExpSignAsts(string mainAstId)
        {
            // Always returns a DataSet holding exactly one table with the eleven columns from
            // initExpSignTable, even when there are no relations, so callers can index Tables[0].
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            initExpSignTable(ref dt);

            // Picks up relations in both directions: rows where the asset is the main side and
            // rows where it is someone's sub-asset. The rows are ordered by sub id.
            string sql = "SELECT ASM_R1_10 AS MAINASTID, ASM_R1_20 AS SUBASTID,ASM_R1_30 AS SUBTYPE FROM ASM_R1 WHERE ASM_R1_10=" + mainAstId +
                " OR ASM_R1_20=" + mainAstId + " ORDER BY ASM_R1_20 ASC";
            DataSet relationSet = DataAccessor.ExecuteDataSet(sql);
            if (relationSet.Tables.Count > 0)
            {
                DataTable temDt = relationSet.Tables[0];
                int rowCount = temDt.Rows.Count;
                DataRow temRow, newRow;
                MsAsset temMsAsset;
                string temMId = "";
                string temSId = "";
                string temSType = "";
                string temSign = "";

                for (int i = 0; i < rowCount; i++)
                {
                    temRow = temDt.Rows[i];
                    newRow = dt.NewRow();
                    temMId = temRow["MAINASTID"].ToString();
                    temSId = temRow["SUBASTID"].ToString();
                    temSType = temRow["SUBTYPE"].ToString();
                    // On the main side, the label comes from SUBTYPE: "0" means expansion, and any
                    // other value, including '2' and '3' set by the retyping updates, means sign.
                    // Example: mainAstId "5" with row (5,9,"0") gives asset 9 labelled 扩容资产, while
                    // row (3,5,"1") gives asset 3 labelled 主资产.
                    if (mainAstId == temMId)
                    {
                        if (temSType == "0")
                            temSign = "扩容资产";
                        else temSign = "副签资产";
                    }
                    else
                    {
                        temSign = "主资产";
                        // Swaps in the main id so the row shown describes the other asset, not the
                        // one queried.
                        temSId = temMId;
                    }
                    // Each displayed field falls back to "" when the lookup returns null, so a
                    // missing asset still yields a row with its id and label.
                    temMsAsset = GetAssetObject(temSId, eGetAstOper.TABLE);
                    {
                        newRow["assetId"] = temSId;
                        newRow["assetCode"] = temMsAsset != null ? temMsAsset.assetCode : "";
                        newRow["assetName"] = temMsAsset != null ? temMsAsset.assetName : "";
                        newRow["categoryName"] = temMsAsset != null ? temMsAsset.categoryName : "";
                        newRow["statusName"] = temMsAsset != null ? temMsAsset.statusDesc : "";
                        // The assetOriWorth column is filled from oriWorthDesc.
                        newRow["assetOriWorth"] = temMsAsset != null ? temMsAsset.oriWorthDesc : "";
                        newRow["assetTypeName"] = temMsAsset != null ? temMsAsset.assetTypeName : "";
                        newRow["useDeptName"] = temMsAsset != null ? temMsAsset.useDeptName : "";
                        newRow["useUserName"] = temMsAsset != null ? temMsAsset.useUserName : "";
                        newRow["str8"] = temMsAsset != null ? temMsAsset.insDt : "";
                        newRow["expandSign"] = temSign;

                        dt.Rows.Add(newRow);
                    }
                }
            }

            // The table is added even when empty, which keeps the one-table shape the callers rely
            // on.
            ds.Tables.Add(dt);

            return ds;
        }

        /// <summary>
        /// The column names and order here must match the keys written in getExpSignAsts. Adding a
        /// key there without a column here throws ArgumentException when the row is filled. All
        /// columns hold strings.
        /// </summary>
        private void initExpSignTable(ref DataTable dTable)
        {
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("categoryName", typeof(string));
            dTable.Columns.Add("statusName", typeof(string));
            dTable.Columns.Add("assetOriWorth", typeof(string));
            dTable.Columns.Add("assetTypeName", typeof(string));
            dTable.Columns.Add("useDeptName", typeof(string));
            dTable.Columns.Add("useUserName", typeof(string));
            dTable.Columns.Add("str8", typeof(string));
            dTable.Columns.Add("expandSign", typeof(string));
        }

        #endregion

        /// <summary>
        /// 验证选择资产方式添加的资产中是否有扩容过或者副签的，有则需提示，无则不需提示
        /// </summary>
        /// <param name="assetIds">所选择的资产IDS,格式：‘1’,'2'</param>
        /// <returns></returns>
        public string ValidateIsContainExpandOrSignature(string assetIds)
        {
            // Returns a comma-joined list of asset codes for the given ids that are the main side
            // of an expansion ('0') or sign ('1') relation. Returns "" when none match, and also
            // "" on any exception, because the catch is empty.
            string result = string.Empty;
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append(" SELECT ASM_R1_10, ASM_R1_20, ASM_R1_30 FROM ASM_R1 ");
                // ToInList accepts both 1,2 and '1','2' and always yields a quoted list, so either
                // input format works.
                strSql.Append(" WHERE ASM_R1_10 IN (" + ToInList(assetIds) + ") AND ASM_R1_30 IN (0,1) ");
                DataSet ds = DataAccessor.ExecuteDataSet(strSql.ToString());
                if (ds != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        strSql.Clear();
                        // Fetches codes for all the given ids once, then filters them in memory
                        // against the ids found in relations.
                        strSql.Append(" SELECT ASM_A1_10,ASM_A1_20 FROM ASM_A1 where ASM_A1_10 IN(" + ToInList(assetIds) + ") ");
                        ds = DataAccessor.ExecuteDataSet(strSql.ToString());
                        DataTable dtAst = ds.Tables[0];
                        System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // An asset with several relations appears several times here. The
                            // duplicates do not matter, because Select returns each asset row
                            // once. Example: relations (1,x,0), (1,y,1) and (3,z,0) give "1,1,3",
                            // so only the codes of assets 1 and 3 come back.
                            strBuilder.Append(dt.Rows[i]["ASM_R1_10"]).Append(",");
                        }
                        if (!string.IsNullOrEmpty(strBuilder.ToString()))
                        {
                            DataRow[] drRows = dtAst.Select(" ASM_A1_10 IN (" + strBuilder.ToString().TrimEnd(',') + ")");
                            if (drRows != null && drRows.Length > 0)
                            {
                                foreach (DataRow dRow in drRows)
                                {
                                    result = result + dRow["ASM_A1_20"].ToString() + ",";
                                }
                                result = result.TrimEnd(',');
                            }
                        }
                    }
                }
            }
            catch
            { }
            return result;
        }


        /// <summary>
        /// 将逗号分隔的ID串转换为带引号的IN列表
        /// </summary>
        /// <param name="idList">ID串，格式：1,2 或 '1','2'</param>
        /// <returns>IN列表</returns>
        private static string ToInList(string idList)
        {
            // Trims spaces and surrounding single quotes from each piece, skips empty pieces, and
            // re-quotes each id with inner quotes doubled. Example: "1, '2',,3" becomes
            // "'1','2','3'".
            StringBuilder sb = new StringBuilder();
            foreach (string item in (idList ?? "").Split(','))
            {
                string id = item.Trim().Trim('\'').Trim();
                if (id.Length == 0)
                    continue;
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append("'").Append(id.Replace("'", "''")).Append("'");
            }
            // Returns "NULL" when no id is left, so "IN (NULL)" stays valid SQL and matches no
            // row, instead of "IN ()", which is a syntax error.
            return sb.Length > 0 ? sb.ToString() : "NULL";
        }

        /// <summary>
        /// 拼接查询结果
        /// </summary>
        /// <param name="msAssetDictList"></param>
        /// <param name="ds"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        private string GetShowInfo(List<MsAssetDict> msAssetDictList, DataSet ds, int i)
        {
            // Builds two table cells: the field label from chineseName, then the value from
            // GetShowName. i must be a valid index into msAssetDictList.
            StringBuilder sb = new StringBuilder();
            //获取类型的中文描述
            sb.Append("<td class=\"pformleft\" width=\"10%\" align=\"right\"><nobr>");
            sb.Append(msAssetDictList[i].chineseName);
            sb.Append("</nobr></td>");
            sb.Append("<td runat=\"server\" class=\"pformrightline\" width=\"40%\">");
            sb.Append(GetShowName(msAssetDictList[i], ds));
            sb.Append("</nobr></td>");
            return sb.ToString();
        }

        /// <summary>
        /// 获取字段的显示内容
        /// </summary>
        /// <param name="msAssetDict"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        private string GetShowName(MsAssetDict msAssetDict, DataSet ds)
        {
            // Reads only the first row of the first table, so ds must hold at least one row or the
            // indexer throws.
            StringBuilder sb = new StringBuilder();
            //登记类别，在料类别，资产类别，大分类
            if (msAssetDict.columnName == "ASM_A1_80"
                || msAssetDict.columnName == "ASM_A1_100"
                || msAssetDict.columnName == "ASM_A1_160"
                || msAssetDict.columnName == "ASM_A1_260")
            {
                // These four columns store a category id. GetFullName turns it into a "--" joined
                // path instead of showing the raw id.
                sb.Append(GetFullName(msAssetDict.columnName, ds.Tables[0].Rows[0][msAssetDict.engName].ToString())).Append("&nbsp;");
            }
            else
            {
                //显示列
                if (!string.IsNullOrEmpty(msAssetDict.columnDisplayName))
                {
                    // When a display column is configured, its value is shown instead of the
                    // stored engName value. Each value ends with &nbsp;, so an empty value still
                    // renders a cell.
                    sb.Append(ds.Tables[0].Rows[0][msAssetDict.columnDisplayName].ToString()).Append("&nbsp;");
                }
                else
                {
                    sb.Append(ds.Tables[0].Rows[0][msAssetDict.engName].ToString()).Append("&nbsp;");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 获取分类的完整名称
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="id">分类的唯一标示</param>
        /// <returns>分类完整名称</returns>
        private string GetFullName(string fieldName, string id)
        {
            // Maps each column to its lookup table and its id, code and name columns. ASM_A1_100
            // and ASM_A1_160 use the same table, and any other column yields "".
            string result = string.Empty;
            switch (fieldName)
            {
                // 资产类别           
                case "ASM_A1_80":
                    result = GetCategoryNameByCode(id, "DIC_A4", "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                    break;
                // 在料类别
                case "ASM_A1_100":
                    result = GetCategoryNameByCode(id, "SYS_A2", "SYS_A2_10", "SYS_A2_30", "SYS_A2_20");
                    break;
                // 资产类别，用于固定资产变更，下推资产
                case "ASM_A1_160":
                    result = GetCategoryNameByCode(id, "SYS_A2", "SYS_A2_10", "SYS_A2_30", "SYS_A2_20");
                    break;
                // 大分类,新增，固定资产变更，下推资产
                case "ASM_A1_260":
                    result = GetCategoryNameByCode(id, "DIC_A5", "DIC_A5_10", "DIC_A5_20", "DIC_A5_40");
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取分类的完整名称
        /// </summary>
        /// <param name="id">分类的Code</param>
        /// <param name="tableName">表名</param>
        /// <param name="tableId">ID列</param>
        /// <param name="codeName">Code列</param>
        /// <param name="name">name列</param>
        /// <returns>分类完整名称</returns>
        private string GetCategoryNameByCode(string id, string tableName, string tableId, string codeName, string name)
        {
            // Works in two queries. The first maps the id to its hierarchical code. The second
            // collects the names of every four-character prefix of that code, joined with "--".
            string result = string.Empty;
            string ids = string.Empty;
            string code = string.Empty;

            //通过id获取code
            if (string.IsNullOrEmpty(id))
                return result;
            // id is inserted unquoted, so it must be numeric. Table and column names come only
            // from GetFullName's fixed values.
            string sql = " select " + codeName + " from " + tableName + " where " + tableId + " = " + id;
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                code = ds.Tables[0].Rows[0][0].ToString();
            }

            if (!string.IsNullOrEmpty(code))
            {
                // Each level takes 4 characters. Example: code "000100020003" gives levelNum 3 and
                // prefixes '0001', '00010002' and '000100020003'. A length that is not a multiple
                // of 4 drops the trailing characters, so "0001000" yields only '0001'.
                int levelNum = code.Length / 4;
                for (int i = 1; i <= levelNum; i++)
                {
                    ids = ids + "'" + code.Substring(0, i * 4) + "',";
                }
                ids = ids.TrimEnd(',');

                // Ordering by code puts the names in root-to-leaf order, because a shorter prefix
                // sorts before its extensions. Prefixes with no row are simply left out of the
                // path.
                sql = " select " + name + " from " + tableName + " where " + codeName + " in (" + ids + ") order by " + codeName;
                DataSet nameSet = DataAccessor.ExecuteDataSet(sql);
                if (nameSet != null)
                {
                    for (int i = 0; i < nameSet.Tables[0].Rows.Count; i++)
                    {
                        // The "--" separator goes between names only, so "A--B--C" has no trailing
                        // separator.
                        if (i == nameSet.Tables[0].Rows.Count - 1)
                        {
                            result = result + nameSet.Tables[0].Rows[i][0].ToString();
                        }
                        else
                        {
                            result = result + nameSet.Tables[0].Rows[i][0].ToString() + "--";
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false when another ASM_A1 row already has this asset code with asm_a1_70 equal
        /// to '0', and true otherwise. A null code is checked as ''.
        /// </summary>
        private bool checkCode(MsAsset msAst)
        {
            bool result = true;
            string sql = " select ASM_A1_20 from ASM_A1 where ASM_A1_20= '" + (msAst.assetCode ?? "").Replace("'", "''") + "' and asm_a1_70='0' ";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 修改资产编码
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="assetCode"></param>
        /// <returns></returns>
        private List<string> UpdateAssetCode(string assetId, string assetCode)
        {
            // Returns two items: [assetId, success message] when a row was updated, or ["0",
            // failure message]. Callers tell the cases apart by the first item.
            List<string> actionResult = new List<string>();
            StringBuilder sqlText = new StringBuilder();
            sqlText.Append("update ASM_A1 set ASM_A1_20 = '" + (assetCode ?? "").Replace("'", "''") + "' where ASM_A1_10=" + assetId);

            int res = DataAccessor.ExecuteNonQuery(sqlText.ToString());
            if (res > 0)
            {
                actionResult.Add(assetId);
                actionResult.Add("保存成功!");
            }
            else
            {
                actionResult.Add("0");
                actionResult.Add("保存失败:服务器忙,请稍后再次尝试保存!");
            }
            return actionResult;
        }

        /// <summary>
        /// 获取最大的Code编号
        /// </summary>
        /// <param name="configPrjCode"></param>
        /// <param name="purYear"></param>
        /// <returns></returns>
        private string getMaxOrderNo(string configPrjCode, string purYear)
        {
            // Returns the next four-digit sequence number for a project. It takes the MAX of a
            // four-character slice of the existing codes and excludes rows where ASM_A1_140 or
            // ASM_A1_150 is '1'.
            string sqlText = "SELECT MAX(SUBSTRING(ASM_A1_20,LEN(ASM_A1_20) -3,4)) AS MAXCODE FROM ASM_A1 WHERE ASM_A1_60='" + (configPrjCode ?? "").Replace("'", "''")
                               + "' AND (ASM_A1_140<>'1' AND ASM_A1_150<>'1')";

            // 按项目确定资产编码构成
            if (configPrjCode == "003002")
            {
                // For "003002", the sequence is the 4 characters from position 6 (SQL SUBSTRING is
                // 1-based). Only codes whose 4 characters starting 7 from the end equal purYear
                // are counted.
                sqlText = "SELECT MAX(SUBSTRING(ASM_A1_20,6,4)) AS MAXCODE FROM ASM_A1 WHERE ASM_A1_60='" + configPrjCode
                    + "'AND SUBSTRING(ASM_A1_20,LEN(ASM_A1_20) -7,4) = '" + (purYear ?? "").Replace("'", "''") + "' AND (ASM_A1_140<>'1' AND ASM_A1_150<>'1')";
            }
            else if (configPrjCode == "003003")
            {
                // Same year filter as above, but here the sequence starts at position 7.
                sqlText = "SELECT MAX(SUBSTRING(ASM_A1_20,7,4)) AS MAXCODE FROM ASM_A1 WHERE ASM_A1_60='" + configPrjCode
                   + "'AND SUBSTRING(ASM_A1_20,LEN(ASM_A1_20) -7,4) = '" + (purYear ?? "").Replace("'", "''") + "' AND (ASM_A1_140<>'1' AND ASM_A1_150<>'1')";
            }
            else
                sqlText = "SELECT MAX(SUBSTRING(ASM_A1_20,LEN(ASM_A1_20) -3,4)) AS MAXCODE FROM ASM_A1 WHERE ASM_A1_60='" + (configPrjCode ?? "").Replace("'", "''")
                               + "' AND (ASM_A1_140<>'1' AND ASM_A1_150<>'1')";
            string maxCode = "";
            string newCode = "";

            // 获取指定项目下资产管理的最大编码
             using (IDataReader idrSet = DataAccessor.ExecuteReader(sqlText))
            {
                if (idrSet.Read())
                {
                    // A NULL MAX arrives as DBNull rather than null. Its ToString() is "", so the
                    // empty check below still treats that case as "no codes yet".
                    if (null != idrSet["MAXCODE"])
                    {
                        maxCode = idrSet[ "MAXCODE"].ToString();
                    }
                }
            }

            if (string.IsNullOrEmpty(maxCode))
                newCode = "0001";
            else
            {
                // Example: a max of "0041" gives 42, formatted as "0042". With no codes the result
                // is "0001". int.Parse throws on a non-numeric slice, and "9999" produces "10000",
                // because "0000" only sets the minimum width.
                int newMaxCode = int.Parse(maxCode);
                newCode = (newMaxCode + 1).ToString("0000");
            }

            return newCode;
        }

        /// <summary>
        /// 根据当前节点代码和流向，获取下一节点代码
        /// </summary>
        /// <param name="curNodeCode">当前节点代码</param>
        /// <param name="enFlowDirect">流向方向</param>
        /// <returns>下一节点代码</returns>
        public string getNextNodeCode(string curNodeCode, eFlowDirect enFlowDirect)
        {
            // Returns "" for null input or for codes shorter than 6 characters, without any
            // lookup.
            string nextNodeCode = "";
            if (string.IsNullOrEmpty(curNodeCode) || curNodeCode.Length < 6)
                return nextNodeCode;

            DictionaryInterface msDictIF = new DictionaryInterface();
            MsDict msDict = msDictIF.GetDictObject(curNodeCode);
            // When the code has no dictionary entry, order falls back to "0" and the type to "".
            // int.Parse throws if the stored order is not numeric, and nothing here catches it.
            string order = msDict != null ? msDict.order : "0";
            string dictOrder = "";
            string dictTypeCode = msDict != null ? msDict.dicTypeCode : "";
            // Example: order "3" looks for order "4" in the normal direction and "2" otherwise,
            // within the same dictionary type.
            if (enFlowDirect == eFlowDirect.NORMAL)
                dictOrder = (int.Parse(order) + 1).ToString();
            else
                dictOrder = (int.Parse(order) - 1).ToString();

            // Only the first matching node is read. No match leaves nextNodeCode as "".
            string strSQL = "SELECT BAS_A1_30 FLOWNODECODE FROM BAS_A1 WHERE BAS_A1_20='"
                + dictTypeCode.Replace("'", "''") + "' AND BAS_A1_70='" + dictOrder.Replace("'", "''") + "'";

            using (IDataReader idrSet = DataAccessor.ExecuteReader(strSQL))
                if (idrSet.Read())
                {
                    if (null != idrSet["FLOWNODECODE"])
                    {
                        nextNodeCode = idrSet["FLOWNODECODE"].ToString();
                    }
                }
            msDict = null;
            msDictIF = null;
            return nextNodeCode;
        }
        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="imgGuid"></param>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private MsResult saveImage(string imgGuid, string assetId)
        {
            MsResult result = new MsResult();
            try
            {
                // imgGuid must be "guid,length". A value with no comma throws
                // IndexOutOfRangeException, which the catch reports as "-990".
                string[] arrGuid = imgGuid.Split(',');
                string guid = arrGuid[0];
                string filelen = arrGuid[1];
                byte[] imgcontent = getImgContent(guid, filelen);

                // The image bytes go in as a binary parameter, and the same image is written to
                // every asset listed in assetId.
                string strsql = "UPDATE ASM_A1 SET ASM_A1_40=@pContent WHERE ASM_A1_10 in (" + ToInList(assetId) + ")";
                IDataParameter para_Content = DataAccessor.GetDataParameter("pContent", DataType.Binary);
                para_Content.Value = imgcontent;
                IDataParameter[] para = new IDataParameter[] { para_Content };

                int ret = DataAccessor.ExecuteNonQuery(strsql, para);
                // The staged upload row in ATT_A3 is deleted once copied. The result depends on
                // this delete's count, not on the UPDATE above.
                strsql = "DELETE FROM ATT_A3 WHERE ATT_A3_10='" + guid.Replace("'", "''") + "'";
                ret = DataAccessor.ExecuteNonQuery(strsql);
                if (ret > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }

        /// <summary>
        /// 复制图片
        /// </summary>
        /// <param name="newassetId"></param>
        /// <param name="copyastId"></param>
        /// <returns></returns>
        private MsResult saveCopyImage(string newassetId, string copyastId)
        {
            MsResult result = new MsResult();

            // Both ids are required. Missing either one returns "-999" without touching the
            // database.
            if (string.IsNullOrEmpty(newassetId) || string.IsNullOrEmpty(copyastId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            try
            {
                int ret = 0;
                // Copies the image column from one asset row to another through a subquery. Both
                // ids are unquoted and must be numeric. If the source has no image, the target's
                // image becomes NULL.
                string strsql = "UPDATE ASM_A1 SET ASM_A1_40=(SELECT ASM_A1_40 FROM ASM_A1 WHERE ASM_A1_10=" + copyastId + ") WHERE ASM_A1_10=" + newassetId;

                ret = DataAccessor.ExecuteNonQuery(strsql);
                if (ret > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }


        private MsResult saveAttcheFile(string newassetId, string copyastId)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder stringSql = new StringBuilder();
                int ret = 0;
                // Reads every attachment row linked through ATT_B1_30 to the source asset.
                string strSql = "SELECT  ATT_B1_10, ATT_B1_20, ATT_B1_30, ATT_B1_40, ATT_B1_50, ATT_B1_60, ATT_B1_70 FROM ATT_B1 WHERE ATT_B1_30=" + copyastId;

                DataTable dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A new key from DataUtils.GetMaxId is taken for each row, and that row is
                        // inserted before the next key is fetched.
                        int id = DataUtils.GetMaxId("ATT_B1", "ATT_B1_10");
                        stringSql.Append("INSERT INTO ATT_B1 (ATT_B1_10,ATT_B1_20,ATT_B1_30,ATT_B1_40,ATT_B1_50,ATT_B1_60,ATT_B1_70) VALUES (");
                        stringSql.Append("'").Append(id.ToString()).Append("',");
                        stringSql.Append("'").Append(dt.Rows[i]["ATT_B1_20"].ToString().Replace("'", "''")).Append("',");
                        // Only the owner column changes to the new asset. The other columns are
                        // copied with quotes doubled.
                        stringSql.Append("'").Append(newassetId).Append("',");
                        stringSql.Append("'").Append(dt.Rows[i]["ATT_B1_40"].ToString().Replace("'", "''")).Append("',");
                        stringSql.Append("'").Append(dt.Rows[i]["ATT_B1_50"].ToString().Replace("'", "''")).Append("',");
                        stringSql.Append("'").Append(dt.Rows[i]["ATT_B1_60"].ToString().Replace("'", "''")).Append("',");
                        stringSql.Append("'").Append(dt.Rows[i]["ATT_B1_70"].ToString().Replace("'", "''")).Append("')");
                        ret = DataAccessor.ExecuteNonQuery(stringSql.ToString());
                        stringSql.Clear();
                    }
                }

                // With no attachments ret stays 0, so copying an asset that has none reports "-1".
                // Otherwise only the last insert's count is checked.
                if (ret > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }
        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="sGuid"></param>
        /// <param name="sFileLen"></param>
        /// <returns></returns>
        private byte[] getImgContent(string sGuid, string sFileLen)
        {
            // The buffer is sized from the declared length. int.Parse throws on a non-numeric
            // length.
            int fileLen = int.Parse(sFileLen);
            byte[] content = new byte[fileLen];
            long outbyte = 0;
            string sql = "SELECT ATT_A3_10,ATT_A3_20 FROM ATT_A3 WHERE ATT_A3_10='" + (sGuid ?? "").Replace("'", "''") + "'";
            using (IDataReader idr = DataAccessor.ExecuteReader(sql))
            {
                if (idr.Read())
                {
                    // Copies up to fileLen bytes from ATT_A3_20, the second selected column. If
                    // the row is missing or shorter, the rest of the array stays zero, and the
                    // full-length array is still returned.
                    outbyte = idr.GetBytes(1, 0, content, 0, fileLen);
                }
            }
            return content;
        }

        /// <summary>
        /// 标签打印
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="isPrint"></param>
        /// <returns></returns>
        public MsResult UpdateIsPrintLable(string assetId, string isPrint)
        {
            MsResult result = new MsResult();
            try
            {
                StringBuilder sqlText = new StringBuilder();
                // Sets the print flag and adds 1 to ASM_A1_820 for every listed asset. By SQL
                // rules, a NULL in ASM_A1_820 stays NULL after +1.
                sqlText.Append("update ASM_A1 set ASM_A1_320 = '" + (isPrint ?? "").Replace("'", "''") + "',ASM_A1_820=ASM_A1_820+1 where ASM_A1_10 in (" + ToInList(assetId) + ")");
                int ret = DataAccessor.ExecuteNonQuery(sqlText.ToString());
                if (ret > 0)
                {
                    // On success, resultNum carries the assetId string rather than "1".
                    result.resultNum = assetId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                result.resultNum = "-990";
                result.resultMsg = e.Message;
            }
            return result;
        }
        #region 导出Excel

        /// <summary>
        /// 获取导出Excel中的条件
        /// </summary>
        /// <returns></returns>
        public string GetExcelClause()
        {
            // Returns the excelValue field unchanged.
            return excelValue;
        }

        /// <summary>
        /// 通过条件获取资产Id字符串
        /// </summary>
        /// <param name="strwhere"></param>
        /// <returns></returns>
        public string GetAssetIdByWhere(string strwhere)
        {
            try
            {
                // strwhere is appended as raw SQL after WHERE, so the caller must supply a
                // complete condition.
                string strsql = "select asm_a1_10 from asm_a1 where " + strwhere;
                DataTable dt = DataAccessor.ExecuteDataSet(strsql).Tables[0];
                string assetid = string.Empty;
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        assetid += string.IsNullOrEmpty(assetid) ? dr["asm_a1_10"].ToString() : "," + dr["asm_a1_10"].ToString();
                    }
                }
                else 
                {
                    // Returns "0" rather than "" when nothing matches, so the result is never
                    // empty.
                    assetid = "0";
                }
                return assetid;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public List<DictLib> GetAssetFieldDict()
        {
            // Lists the ASM_A1 fields whose DIC_B1_90 is '1', giving display text from DIC_B1_50
            // and value from DIC_B1_10.
            string strsql = "SELECT DIC_B1_10,DIC_B1_30,DIC_B1_50 FROM DIC_B1 WHERE DIC_B1_90='1' AND DIC_B1_20='ASM_A1'";
            List<DictLib> dictList = new List<DictLib>();
            using (IDataReader idr = DataAccessor.ExecuteReader(strsql))
            {
                DictLib dict = null;
                while (idr.Read())
                {  
                    //过滤掉附件信息
                    if (idr["DIC_B1_30"].ToString() != "ASM_A1_40")
                    {
                        dict = new DictLib();
                        dict.dictText = idr["DIC_B1_50"].ToString();
                        dict.dictValue = idr["DIC_B1_10"].ToString();
                        dictList.Add(dict);
                    }
                }
            }
            return dictList;
        }
        /// <summary>
        /// 获取字段名称
        /// </summary>
        /// <param name="fieldIds"></param>
        /// <returns></returns>
        public string GetAssetFieldStr(string fieldIds)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(fieldIds))
                return string.Empty;

            // Maps field ids to their column names. Example: two ids give
            // "'ASM_A1_20','ASM_A1_30'", in database row order.
            string strsql = "SELECT DIC_B1_30 FROM DIC_B1 WHERE DIC_B1_10 IN (" + ToInList(fieldIds) + ")";
            
             StringBuilder sb = new StringBuilder();
             using (IDataReader idr = DataAccessor.ExecuteReader(strsql))
             {
                 while (idr.Read())
                 {
                     sb.Append("'").Append(idr["DIC_B1_30"].ToString()).Append("',");
                 }
                 result = sb.ToString().TrimEnd(',');
             }
             return result;
            
        }
        /// <summary>
        /// 根据字段ID获取字段名称
        /// </summary>
        /// <param name="fieldIds"></param>
        /// <returns></returns>
        public string GetFieldNameById(string fieldIds)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(fieldIds))
                return string.Empty;

            string strsql = "SELECT DIC_B1_60,DIC_B1_80,DIC_B1_190 FROM DIC_B1 WHERE DIC_B1_10 IN (" + ToInList(fieldIds) + ")";
            StringBuilder sb = new StringBuilder();
            using (IDataReader idr = DataAccessor.ExecuteReader(strsql))
            {
                while (idr.Read())
                {
                    // Only DIC_B1_60 is used; the other two selected columns are not read. The
                    // names come back as an unquoted, comma-separated list.
                    sb.Append(idr["DIC_B1_60"].ToString()).Append(",");
                }
                result = sb.ToString().TrimEnd(',');
            }
            return result;
        }
        /// <summary>
        /// 获取责任人和部门
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public DataSet GetAssetDeptUserById(string assetIds)
        {
            // An empty or null assetIds returns a DataSet with no tables, so callers must check
            // Tables.Count before indexing.
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(assetIds))
            {
                string sql = "SELECT ASM_A1_10,ASM_A1_100,ASM_A1_110 FROM ASM_A1 WHERE ASM_A1_10 IN (" + ToInList(assetIds) + ")";
                ds = DataAccessor.ExecuteDataSet(sql);
            }

            return ds;
        }
        #endregion
        #endregion
    }
}
