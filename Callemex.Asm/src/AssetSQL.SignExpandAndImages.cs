/*
 * Updates and reads asset rows in ASM_A1 and the main-to-sub links in ASM_R1. buildSign and
 * expandAsset add sub-assets' original values into a main asset, record each link in ASM_R1 with
 * type '1' or '0', re-code each sub-asset and set its value to zero. GetSignExpandCount,
 * getExpSignAsts and ValidateIsContainExpandOrSignature read those links back. Other members
 * render HTML label cells, expand hierarchical codes into name paths, compute the next four-digit
 * code sequence, step between flow nodes, move image bytes from ATT_A3 into ASM_A1, copy
 * attachments and read DIC_B1 field metadata. Literals enter SQL through SqlText and SqlInList,
 * which double single quotes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Asm;
using Callemex.Message;
using Callemex.Interface;
using System.Text;
using System.Xml.Linq;


namespace Callemex.Asm
{
    ///   说明:资产DAO SQL
    ///   创建时间:2012-9-24 10:43:28
    public partial class AssetSQL : IAsset
    {
        #region 扩容//副签

        #region 副签

        /// <summary>
        /// 生成副签切割信息
        /// </summary>
        /// <param name="mainAstId">主资产ID</param>
        /// <param name="keyAstIds">副签扩容ID，逗号分隔</param>
        /// <returns></returns>
        private MsResult buildSign(string mainAstId, string keyAstIds)
        {
            // Works in two passes. The first reads the main asset and every sub-asset, sums their
            // assetOriWorth (empty counts as 0) and appends one line per sub-asset to the main
            // asset's oriWorthDesc, so every value is parsed before anything is written. The
            // second writes the total and description to the main row. It then runs one batch per
            // sub-asset: existing ASM_R1 rows become type '3', a (main, sub, '1') link is
            // inserted, and the sub-asset gets a new code with ASM_A1_270='0' and
            // ASM_A1_150='051001'. Any exception returns -990 with its message.
            MsResult result = new MsResult();
            try
            {
                //主资产信息
                MsAsset mainAst = this.getAssetObject(mainAstId);
                //主资产编码
                string astCode = mainAst.assetCode;
                //原值
                string oriWorth = string.IsNullOrEmpty(mainAst.assetOriWorth) ? "0" : mainAst.assetOriWorth;
                //标题
                string message = oriWorth;
                // Pieces are not trimmed, so ids must be comma-separated without spaces. An empty
                // keyAstIds still yields one empty piece.
                string[] signAstIds = keyAstIds.Split(',');
                int len = signAstIds.Length;
                MsAsset sAst;
                string subSignId = "";
                string subSignOri = "";

                StringBuilder sbScript = new StringBuilder();
                sbScript.Append(mainAst.oriWorthDesc);
                string descTemp = "";
                for (var i = 0; i < len; i++)
                {
                    subSignId = signAstIds[i];

                    sAst = this.getAssetObject(subSignId);
                    subSignOri = string.IsNullOrEmpty(sAst.assetOriWorth) ? "0" : sAst.assetOriWorth;
                    // Example: main "1000" with subs "200" and "300.5" gives 1200, then "1500.5".
                    // A non-numeric value makes double.Parse throw, which lands in the catch
                    // before any update runs.
                    oriWorth = (double.Parse(oriWorth) + double.Parse(subSignOri)).ToString();

                    // Each line holds the sub-asset's name, code and raw value text, plus the
                    // current system time, and ends in CRLF. The value text is blank when empty,
                    // even though it was counted as 0.
                    descTemp = "资产 [" + sAst.assetName + "/" + sAst.assetCode + "] 原值为" + sAst.assetOriWorth + ",在 [" + DateLib.GetSysCurDateTime(FormatType.second) + "] 成副签资产\r\n";
                    sbScript.Append(descTemp);
                    sAst = null;
                }
                List<string> strList = new List<string>();
                string strSql = string.Empty;
                int resultCount = 0;
                //主资产变更原值和原值描述
                strSql = " UPDATE ASM_A1 SET ASM_A1_270='" + oriWorth.Replace("'", "''") + "',ASM_A1_280='" + sbScript.ToString().Replace("'", "''") + "'" +
                         "  WHERE ASM_A1_10='" + SqlText(mainAstId) + "'";
                // Every batch below replaces this count. Split always returns at least one piece,
                // so the success test reflects only the last sub-asset's batch.
                resultCount = DataAccessor.ExecuteNonQuery(strSql);
                CommonCodeInterface codeInterface = new CommonCodeInterface();
                // Within a batch the ASM_R1 UPDATE must precede the INSERT. In the other order,
                // the new (main, sub, '1') row would also match ASM_R1_20 and be set to '3'.
                for (var i = 0; i < len; i++)
                {
                    subSignId = signAstIds[i];
                    //关系表生成副签记录
                    strSql = "UPDATE ASM_R1 SET ASM_R1_30='3' WHERE ASM_R1_20='" + SqlText(subSignId) + "'";
                    strList.Add(strSql);
                    //关系表生成副签记录
                    strSql = "INSERT INTO ASM_R1 (ASM_R1_10,ASM_R1_20,ASM_R1_30) VALUES (";
                    strSql += "'" + SqlText(mainAstId) + "',";
                    strSql += "'" + SqlText(subSignId) + "','1')";
                    strList.Add(strSql);

                    //资产编码
                    XElement codeXElement = codeInterface.CreateCode("052006", mainAstId, true);
                    string newAstCode = codeInterface.ParseCode(codeXElement);
                    //副签设置为报废状态
                    strSql = "UPDATE ASM_A1 SET ASM_A1_20='" + newAstCode.Replace("'", "''") + "', ASM_A1_270='0',ASM_A1_150='051001' WHERE ASM_A1_10='" + SqlText(subSignId) + "'";
                    strList.Add(strSql);
                    // The three statements for one sub-asset go through a single
                    // ExecuteNonQuery(List<string>) call. Clearing the list keeps them out of the
                    // next sub-asset's batch.
                    resultCount = DataAccessor.ExecuteNonQuery(strList);
                    strList.Clear();
                }

                if (resultCount > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        #endregion
        #region 扩容
        /// <summary>
        /// 生成扩容切割信息
        /// </summary>
        /// <param name="mainAstId">主资产ID</param>
        /// <param name="keyAstIds">副签扩容ID，逗号分隔</param>
        /// <returns></returns>
        private MsResult expandAsset(string mainAstId, string keyAstIds)
        {
            // Follows the same two passes and statement order as buildSign, differing only in the
            // values written. The description line ends in 成扩容资产, earlier ASM_R1 rows for the
            // sub-asset become type '2', and the new link has type '0'. The code comes from
            // CreateCode("052007", ...), and the zeroed sub-asset gets ASM_A1_140='051001' instead
            // of ASM_A1_150. getExpSignAsts labels type "0" links as expansion, so this '0' and
            // buildSign's '1' must stay distinct.
            MsResult result = new MsResult();
            try
            {
                //主资产信息
                MsAsset mainAst = this.getAssetObject(mainAstId);
                //主资产编码
                string astCode = mainAst.assetCode;
                //原值
                string oriWorth = string.IsNullOrEmpty(mainAst.assetOriWorth) ? "0" : mainAst.assetOriWorth;
                //标题
                string message = oriWorth;
                string[] expandAstIds = keyAstIds.Split(',');
                int len = expandAstIds.Length;
                MsAsset sAst;
                string subExpandId = "";
                string subExpandOri = "";
                StringBuilder sbScript = new StringBuilder();
                sbScript.Append(mainAst.oriWorthDesc);
                string descTemp = "";
                for (var i = 0; i < len; i++)
                {

                    subExpandId = expandAstIds[i];
                    sAst = this.getAssetObject(subExpandId);
                    subExpandOri = string.IsNullOrEmpty(sAst.assetOriWorth) ? "0" : sAst.assetOriWorth;
                    oriWorth = (double.Parse(oriWorth) + double.Parse(subExpandOri)).ToString();
                    descTemp = "资产 [" + sAst.assetName + "/" + sAst.assetCode + "] 原值为" + sAst.assetOriWorth + ",在 [" + DateLib.GetSysCurDateTime(FormatType.second) + "] 成扩容资产\r\n";
                    sbScript.Append(descTemp);
                }
                List<string> strList = new List<string>();
                string strSql = string.Empty;
                int resultCount = 0;
                //主资产变更原值和原值描述
                strSql = "UPDATE ASM_A1 SET ASM_A1_270='" + oriWorth.Replace("'", "''") + "',ASM_A1_280='" + sbScript.ToString().Replace("'", "''") + "' WHERE ASM_A1_10='" + SqlText(mainAstId) + "'";
                resultCount = DataAccessor.ExecuteNonQuery(strSql);
                CommonCodeInterface codeInterface = new CommonCodeInterface();
                for (var i = 0; i < len; i++)
                {
                    subExpandId = expandAstIds[i];
                    //关系表生成扩容记录
                    strSql = "UPDATE ASM_R1 SET ASM_R1_30='2'  WHERE ASM_R1_20='" + SqlText(subExpandId) + "'";
                    strList.Add(strSql);
                    //关系表生成扩容记录
                    strSql = "INSERT INTO ASM_R1 (ASM_R1_10,ASM_R1_20,ASM_R1_30) VALUES (";
                    strSql += "'" + SqlText(mainAstId) + "',";
                    strSql += "'" + SqlText(subExpandId) + "','0')";
                    strList.Add(strSql);
                    //资产编码
                    XElement codeXElement = codeInterface.CreateCode("052007", mainAstId, true);
                    string newAstCode = codeInterface.ParseCode(codeXElement);
                    //扩容设置为报废状态
                    strSql = "UPDATE ASM_A1 SET ASM_A1_20='" + newAstCode.Replace("'", "''") + "', ASM_A1_270='0',ASM_A1_140='051001' WHERE ASM_A1_10='" + SqlText(subExpandId) + "'";
                    strList.Add(strSql);
                    resultCount = DataAccessor.ExecuteNonQuery(strList);
                    strList.Clear();
                }

                if (resultCount > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Counts links where mainAstId is the main side (ASM_R1_10) and ASM_R1_30 equals isSign.
        /// Pass "0" for expansion links or "1" for sign links, the types the two builders insert.
        /// The inner join to ASM_A1 makes the count 0 when the main asset row is gone, and a null
        /// DataSet also gives 0.
        /// </summary>
        private int GetSignExpandCount(string mainAstId, string isSign)
        {
            int retValue = 0;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT * FROM ASM_A1 INNER JOIN ASM_R1 ON ASM_A1_10=ASM_R1_10 ");
            sbSql.Append(" WHERE ASM_A1_10='").Append(SqlText(mainAstId)).Append("'");
            sbSql.Append(" AND ASM_R1_30='").Append(SqlText(isSign)).Append("'");
            DataSet ds = new DataSet();
            ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                retValue = ds.Tables[0].Rows.Count;
            }
            return retValue;
        }

        #region 获取扩容与副签资产
        /// <summary>
        /// Lists every asset linked to mainAstId, on either side of an ASM_R1 row. When mainAstId
        /// is the main side, the other asset is labelled 扩容资产 for type "0" and 副签资产 for any other
        /// type. When it is the sub side, the main asset is labelled 主资产. Example: rows (10, 11,
        /// '0') and (12, 10, '1') read for 10 give 11 as 扩容资产 and 12 as 主资产. Details come from
        /// GetAssetObject(..., TABLE); a null asset still adds a row, with blank details.
        /// </summary>
        private DataSet getExpSignAsts(string mainAstId)
        {
            DataSet ds = new DataSet();
            DataTable dTable = new DataTable();
            this.initExpSignTable(ref dTable);
            string strSql = "SELECT ASM_R1_10 AS MAINASTID, ASM_R1_20 AS SUBASTID,ASM_R1_30 AS SUBTYPE FROM ASM_R1 WHERE ASM_R1_10='" + SqlText(mainAstId) + "' OR ASM_R1_20='" + SqlText(mainAstId) + "' ORDER BY ASM_R1_20 ASC";
            DataSet tempDataSet = DataAccessor.ExecuteDataSet(strSql);
            if (tempDataSet.Tables.Count > 0)
            {
                DataTable tempDataTable = tempDataSet.Tables[0];
                int count = tempDataTable.Rows.Count;
                DataRow relationRow;
                DataRow newRow;
                Callemex.Asm.Message.MsAsset asset;
                string rowMainAstId = "";
                string subAstId = "";
                string subType = "";
                string expandSign = "";
                for (var i = 0; i < count; i++)
                {
                    relationRow = tempDataTable.Rows[i];
                    newRow = dTable.NewRow();
                    rowMainAstId = relationRow["MAINASTID"].ToString();
                    subAstId = relationRow["SUBASTID"].ToString();
                    subType = relationRow["SUBTYPE"].ToString();
                    if (mainAstId == rowMainAstId)
                    {
                        if (subType == "0") expandSign = "扩容资产"; else expandSign = "副签资产";
                    }
                    else
                    {
                        expandSign = "主资产";
                        subAstId = rowMainAstId;
                    }
                    asset = this.GetAssetObject(subAstId, eGetAstOper.TABLE);
                    newRow["assetId"] = subAstId;
                    newRow["assetCode"] = (null != asset) ? asset.assetCode : "";
                    newRow["assetName"] = (null != asset) ? asset.assetName : "";
                    newRow["categoryName"] = (null != asset) ? asset.categoryName : "";
                    newRow["statusName"] = (null != asset) ? asset.statusDesc : "";
                    newRow["assetOriWorth"] = (null != asset) ? asset.oriWorthDesc : "";
                    newRow["assetTypeName"] = (null != asset) ? asset.assetTypeName : "";
                    newRow["useDeptName"] = (null != asset) ? asset.useDeptName : "";
                    newRow["useUserName"] = (null != asset) ? asset.useUserName : "";
                    newRow["str8"] = (null != asset) ? asset.insDt : "";
                    newRow["expandSign"] = expandSign;
                    dTable.Rows.Add(newRow);
                }
            }
            ds.Tables.Add(dTable);
            return ds;
        }
        /// <summary>
        /// Defines the eleven string columns getExpSignAsts fills. Each name must match a
        /// newRow[...] assignment there.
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
        #region 获取扩容与副签资产

        /// <summary>
        /// 根据资产主键Id 获取副签或扩容的资产
        /// 判断该资产中是否存在副签或扩容的资产
        /// </summary>
        /// <param name="assetIds">产Id，多个Id以逗号分隔</param>
        /// <returns></returns>
        public string ValidateIsContainExpandOrSignature(string assetIds)
        {
            // Returns the comma-joined codes (ASM_A1_20) of the given assets that are the main
            // side of a type 0 or 1 link, or "" when none are. The T-SQL IF EXISTS batch returns
            // its two result sets only when such a link exists; otherwise no table comes back, the
            // Tables.Count == 2 test fails and "" is returned. Exceptions are swallowed and also
            // give "". Example: ids "5,6,7" with only link (6, 9, '1') return asset 6's code.
            string retValue = string.Empty;
            try
            {
                string idList = SqlInList(assetIds);
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" IF EXISTS ( ");
                sbSql.Append(" SELECT ASM_R1_10, ASM_R1_20, ASM_R1_30 FROM ASM_R1 ");
                sbSql.Append("  WHERE ASM_R1_10 IN (" + idList + ") AND ASM_R1_30 IN (0,1) ) ");
                sbSql.Append(" BEGIN");
                sbSql.Append(" SELECT ASM_R1_10, ASM_R1_20, ASM_R1_30 FROM ASM_R1 WHERE ASM_R1_10 IN (" + idList + ") AND ASM_R1_30 IN (0,1) ");
                sbSql.Append(" SELECT ASM_A1_10,ASM_A1_20 FROM ASM_A1 where ASM_A1_10 IN(" + idList + ") ");
                sbSql.Append(" END");
                DataSet ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
                if (ds != null && ds.Tables.Count == 2)
                {
                    DataTable dtSource = ds.Tables[0];
                    DataTable dtAssetInfo = ds.Tables[1];
                    StringBuilder mainIdList = new StringBuilder();
                    // A main asset with several links is listed several times here. The Select
                    // below still returns each row of dtAssetInfo at most once.
                    for (int index = 0; index < dtSource.Rows.Count; index++)
                    {
                        mainIdList.Append(dtSource.Rows[index]["ASM_R1_10"]).Append(",");
                    }
                    if (!string.IsNullOrEmpty(mainIdList.ToString()))
                    {
                        DataRow[] drs = dtAssetInfo.Select(" ASM_A1_10 IN (" + mainIdList.ToString().TrimEnd(',') + ")");
                        if (drs != null && drs.Length > 0)
                        {
                            foreach (DataRow dr in drs)
                            {
                                retValue += dr["ASM_A1_20"].ToString() + ",";
                            }
                            retValue = retValue.TrimEnd(',');
                        }
                    }
                }
            }
            catch
            {

            }
            return retValue;
        }

        #endregion
        #endregion

        #region 导出工作单

        /// <summary>
        /// Renders one label/value pair of table cells for dictionary entry i. The left cell holds
        /// chineseName and the right cell holds GetShowName's text from the first row of ds.
        /// </summary>
        private string GetShowInfo(List<MsAssetDict> msAssetDictList, DataSet ds, int i)
        {
            StringBuilder retValue = new StringBuilder();                
            retValue.Append("<td class=\"pformleft\" width=\"10%\" align=\"right\"><nobr>");
            retValue.Append(msAssetDictList[i].chineseName);
            retValue.Append("</nobr></td>");
            retValue.Append("<td runat=\"server\" class=\"pformrightline\" width=\"40%\">");
            retValue.Append(GetShowName(msAssetDictList[i], ds));
            retValue.Append("</nobr></td>");
           return retValue.ToString();
        }

        /// <summary>
        /// Reads row 0 of ds.Tables[0], so ds needs at least one row and the named column. For
        /// ASM_A1_80, ASM_A1_100, ASM_A1_160 and ASM_A1_260, GetFullName expands the stored id into
        /// a "--"-joined name path. Otherwise the columnDisplayName column is used when set (the
        /// joined name BuilderSqlString adds for related fields), else the engName column. Each
        /// result ends with &amp;nbsp;.
        /// </summary>
        private string GetShowName(MsAssetDict msAssetDict, DataSet ds)
        {
            StringBuilder retValue = new StringBuilder();
            if (msAssetDict.columnName == "ASM_A1_80" || msAssetDict.columnName == "ASM_A1_100"
                || msAssetDict.columnName == "ASM_A1_160" || msAssetDict.columnName == "ASM_A1_260")
            {
                retValue.Append(GetFullName(msAssetDict.columnName, ds.Tables[0].Rows[0][msAssetDict.engName].ToString())).Append("&nbsp;");
                           
            }
            else 
            {

                if (!string.IsNullOrEmpty(msAssetDict.columnDisplayName))
                {
                    retValue.Append(ds.Tables[0].Rows[0][msAssetDict.columnDisplayName].ToString()).Append("&nbsp;");
                }
                else
                {
                    retValue.Append(ds.Tables[0].Rows[0][msAssetDict.engName].ToString()).Append("&nbsp;");

                }

            }
            return retValue.ToString();

        }

        /// <summary>
        /// 取得完整类别名称
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetFullName(string fieldName, string id)
        {
            // Maps each of the four columns to its lookup table and that table's id, code and name
            // columns. ASM_A1_100 and ASM_A1_160 both use V_DEPT, and any other fieldName returns
            // "".
            string retValue = string.Empty;

            switch (fieldName)
            {
                case "ASM_A1_80":                    
                    retValue = GetCategoryNameByCode(id, "DIC_A4", "DIC_A4_10", "DIC_A4_20", "DIC_A4_40");
                    break;
                case "ASM_A1_100":
                    retValue = GetCategoryNameByCode(id, "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");
                    break;
                case "ASM_A1_160":
                    retValue = GetCategoryNameByCode(id, "V_DEPT", "DEPTID", "DEPTCODE", "DEPTNAME");                    
                    break;
                case "ASM_A1_260":
                    retValue = GetCategoryNameByCode(id, "DIC_A5", "DIC_A5_10", "DIC_A5_20", "DIC_A5_40");
                    break;
            }


            return retValue;
        }


        /// <summary>
        /// 将资产类别Id转换为类别名称完整路径
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetCategoryNameByCode(string id, string tableName, string tableId, string codeName, string name)
        {
            // Makes two queries. The first reads the code stored for id. The second treats each
            // four characters of that code as one level and fetches the names of all its prefixes,
            // ordered by code. Example: code "00010002" gives count 2 and prefixes '0001' and
            // '00010002', so the result is the parent's name, "--", then the item's name.
            // Characters beyond the last full group of four are ignored, and a prefix with no row
            // is left out of the path. An id with no code returns "".
            string retValue = string.Empty;
            string categoryCodeList = string.Empty;
            string categoryCode = string.Empty;
            string sql = " select " + codeName + " from " + tableName + " where " + tableId + " = '" + SqlText(id) + "'";

            DataSet codeSet = DataAccessor.ExecuteDataSet(sql);
            if (codeSet != null && codeSet.Tables[0].Rows.Count > 0)
            {
                categoryCode = codeSet.Tables[0].Rows[0][0].ToString();

            }
            if (!string.IsNullOrEmpty(categoryCode))
            {
                int count = categoryCode.Length / 4;
                for (int i = 1; i <= count; i++)
                {
                    categoryCodeList = categoryCodeList + "'" + SqlText(categoryCode.Substring(0, (i * 4))) + "',";
                }
                categoryCodeList = categoryCodeList.TrimEnd(',');
                sql = " select " + name + " from " + tableName + " where " + codeName + " in (" + categoryCodeList + ") order by " + codeName;
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // The separator follows every name but the last, so a single row yields
                        // just that name.
                        if (i == ds.Tables[0].Rows.Count - 1)
                        {
                            retValue = retValue + ds.Tables[0].Rows[i][0].ToString();
                        }
                        else
                        {
                            retValue = retValue + ds.Tables[0].Rows[i][0].ToString() + "--";
                        }
                    }

                }

            }

            return retValue;
        }

        #endregion

        #region 修改资产编码

        /// <summary>
        /// 判断更改的资产编码是否已存在
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        private bool checkCode(MsAsset msAst)
        {
            
            // Returns false when any row with asm_a1_70=0 already has msAst.assetCode, and true
            // otherwise. Rows are not filtered by id, so the asset's own row counts if it still
            // holds that code.
            bool retValue = true;

            string sql = " select ASM_A1_20 from ASM_A1 where ASM_A1_20= '" + SqlText(msAst.assetCode) + "' and asm_a1_70=0 ";
            
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count > 0)
            {
              retValue = false ;
            }

            return retValue;
        }

        /// <summary>
        /// 更新资产编码
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="assetCode"></param>
        /// <returns></returns>
        private  List<string> UpdateAssetCode(string assetId,string assetCode)
        {
            // Returns two items: the assetId and a success message when at least one row was
            // updated, or "0" and a failure message when no row matched. Exceptions from
            // ExecuteNonQuery are not caught here.
            List<string> retValue = new List<string>();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("update ASM_A1 set ASM_A1_20 = '" + assetCode.Replace("'", "''") + "' where ASM_A1_10='" + SqlText(assetId) + "'");
            int appendCount = DataAccessor.ExecuteNonQuery(sbSql.ToString());
            if (appendCount > 0)
            {
                 retValue.Add(assetId);             
                 retValue.Add("保存成功!");
            }
            else
            {
                 retValue.Add("0");
                 retValue.Add("保存失败:服务器忙,请稍后再次尝试保存!");
            }
                
            return retValue;
        }

   

        #endregion

        #region 取得最大顺序号
        /// <summary>
        /// 获得资产最大顺序号
        /// </summary>
        /// <param name="configPrjCode"></param>
        /// <param name="purYear"></param>
        /// <returns></returns>
        private string getMaxOrderNo(string configPrjCode, string purYear)
        {
            
            // Returns the highest existing sequence for configPrjCode plus one, zero-padded to
            // four digits. Rows where ASM_A1_140 or ASM_A1_150 is '1' are skipped; rows with
            // either column NULL are skipped too, since <> is never true for NULL. By default the
            // sequence is the last four characters of ASM_A1_20. For "003002" and "003003" it is
            // the four characters starting at position 6 or 7, counting only codes whose four
            // characters before the last four equal purYear. MAX compares text, which matches
            // numeric order for fixed four-digit values.
            string sql = "SELECT MAX(SUBSTRING(ASM_A1_20,LEN(ASM_A1_20) -3,4)) AS MAXCODE FROM ASM_A1 WHERE ASM_A1_60='" + SqlText(configPrjCode) + "' AND (ASM_A1_140<>'1' AND ASM_A1_150<>'1')";

            if (configPrjCode == "003002")
                sql = "SELECT MAX(SUBSTRING(ASM_A1_20,6,4)) AS MAXCODE FROM ASM_A1 WHERE ASM_A1_60='" + SqlText(configPrjCode) + "'" +
                        "AND SUBSTRING(ASM_A1_20,LEN(ASM_A1_20) -7,4) = '" + SqlText(purYear) + "' AND (ASM_A1_140<>'1' AND ASM_A1_150<>'1')";

            if (configPrjCode == "003003")
                sql = "SELECT MAX(SUBSTRING(ASM_A1_20,7,4)) AS MAXCODE FROM ASM_A1 WHERE ASM_A1_60='" + SqlText(configPrjCode) + "'" +
                        "AND SUBSTRING(ASM_A1_20,LEN(ASM_A1_20) -7,4) = '" + SqlText(purYear) + "' AND (ASM_A1_140<>'1' AND ASM_A1_150<>'1')";
            string maxCode = "";
            string retValue = "";
            IDataReader idr = DataAccessor.ExecuteReader(sql);
            try
            {
                // With no matching rows, MAX returns one row holding DBNull, which is not null.
                // Its ToString() is "", which the check below turns into "0001".
                if (idr.Read() && null != idr[0])
                {
                    maxCode = idr["MAXCODE"].ToString();
                }
            }
            finally { if (idr != null) idr.Dispose(); }
            if (string.IsNullOrEmpty(maxCode))
                retValue = "0001";
            else
            {
                //数据类型兼容，由varchar转为numberic类型计算+1
                int codeTemp = int.Parse(maxCode);
                // Example: "0041" parses to 41 and becomes "0042". A non-numeric value makes
                // int.Parse throw, and 9999 becomes the five-digit "10000".
                retValue = (codeTemp + 1).ToString("0000");
            }

            return retValue;
        }
        #endregion


        #region 获得流程上一节点
        /// <summary>
        /// Reads the dictionary entry for curNodeCode and returns the BAS_A1_30 code of the entry
        /// with the same type (BAS_A1_20) whose order BAS_A1_70 is one step away. The step is one
        /// higher for NORMAL and one lower for any other direction. A null code or one shorter than
        /// six characters returns "" without any lookup, and so does a missing neighbour. Example:
        /// order "3" with NORMAL looks for "4". A non-numeric order makes int.Parse throw.
        /// </summary>
        public string getNextNodeCode(string curNodeCode, eFlowDirect enFlowDirect)
        {
            string retValue = "";
            if (string.IsNullOrEmpty(curNodeCode) || curNodeCode.Length < 6)
                return retValue;

            DictionaryInterface dictInterface = new DictionaryInterface();
            //获取当前节点
            MsDict dictObj = dictInterface.GetDictObject(curNodeCode);
            // When no entry is found, the order falls back to "0" and the type to "", so the query
            // looks for order 1 or -1 under an empty type.
            string curOrder = null != dictObj ? dictObj.order : "0";
            string nextOrder = "";
            string dictKeyCode = null != dictObj ? dictObj.dicTypeCode : "";
            if (enFlowDirect == eFlowDirect.NORMAL)
                nextOrder = (int.Parse(curOrder) + 1).ToString();
            else
                nextOrder = (int.Parse(curOrder) - 1).ToString();

            string sql = "SELECT BAS_A1_30 FLOWNODECODE FROM BAS_A1 WHERE BAS_A1_20='" + dictKeyCode.Replace("'", "''") + "' AND BAS_A1_70='" + nextOrder.Replace("'", "''") + "'";
            IDataReader idr = DataAccessor.ExecuteReader(sql);
            try
            {
                if (idr.Read() && null != idr[0])
                {
                    retValue = idr["FLOWNODECODE"].ToString();
                }
            }
            finally { if (idr != null) idr.Dispose(); }
            dictObj = null;
            dictInterface = null;
            return retValue;
        }
        #endregion

        #region 照片类
        /// <summary>
        /// 保存资产照片
        /// </summary>
        /// <param name="imgGuid"></param>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private MsResult saveImage(string imgGuid, string assetId)
        {
            // imgGuid must have the form "guid,length"; without a comma guidParts[1] throws and
            // -990 is returned. The bytes are read from ATT_A3 by guid, written into ASM_A1_40
            // through a binary parameter, and then the ATT_A3 row is deleted. The delete reassigns
            // iRet, so the result reports only whether the temporary row was removed.
            MsResult result = new MsResult();
            try
            {
                string[] guidParts = imgGuid.Split(',');
                string sGuid = guidParts[0];
                string sLen = guidParts[1];
                byte[] content = this.getImgContent(sGuid, sLen);
                string sSql = "UPDATE ASM_A1 SET ASM_A1_40=@pContent WHERE ASM_A1_10='" + SqlText(assetId) + "'";
                IDataParameter contentParam = DataAccessor.GetDataParameter("pContent", DataType.Binary);
                contentParam.Value = content;
                IDataParameter[] parameters = new IDataParameter[] { contentParam };
                int iRet = DataAccessor.ExecuteNonQuery(sSql, parameters);
                //删除临时图片            
                sSql = "DELETE FROM ATT_A3 WHERE ATT_A3_10='" + SqlText(sGuid) + "'";
                iRet = DataAccessor.ExecuteNonQuery(sSql);

                if (iRet > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        //复制资产时保存图片数据 
        private MsResult saveCopyImage(string newassetId, string copyastId)
        {
            MsResult result = new MsResult();
            // Both ids are required, or -999 is returned before any SQL runs. One UPDATE copies
            // ASM_A1_40 through a subquery. If copyastId has no row, the subquery yields NULL and
            // the target's image becomes NULL. Success means the newassetId row existed.
            if (string.IsNullOrEmpty(newassetId) || string.IsNullOrEmpty(copyastId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            try
            {
                int iRet = 0;
                String sSql = "UPDATE ASM_A1 SET ASM_A1_40=(SELECT ASM_A1_40 FROM ASM_A1 WHERE ASM_A1_10='" + SqlText(copyastId) + "') WHERE ASM_A1_10='" + SqlText(newassetId) + "'";
                iRet = DataAccessor.ExecuteNonQuery(sSql);
                if (iRet > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }


        //复制资产时保存附件数据
        private MsResult saveAttcheFile(string newassetId, string copyastId)
        {
            // Copies every ATT_B1 row attached to copyastId (ATT_B1_30) as a new row for
            // newassetId. Each insert takes a fresh ATT_B1_10 from DataUtils.GetMaxId just before
            // it runs and copies the remaining columns. With no source attachments nothing is
            // inserted, iRet stays 0 and -1 is returned.
            MsResult result = new MsResult();
            try
            {
               
                StringBuilder sbSql = new StringBuilder();
                int iRet = 0;
                String sSql = "SELECT  ATT_B1_10, ATT_B1_20, ATT_B1_30, ATT_B1_40, ATT_B1_50, ATT_B1_60, ATT_B1_70 FROM ATT_B1 WHERE ATT_B1_30='" + SqlText(copyastId) + "'";
                DataTable attchTable = DataAccessor.ExecuteDataSet(sSql).Tables[0];
                if (null != attchTable && attchTable.Rows.Count > 0)
                {
                    for (int i = 0; i < attchTable.Rows.Count; i++)
                    {
                        int attachId = DataUtils.GetMaxId("ATT_B1", "ATT_B1_10");
                        sbSql.Append("INSERT INTO ATT_B1 (ATT_B1_10,ATT_B1_20,ATT_B1_30,ATT_B1_40,ATT_B1_50,ATT_B1_60,ATT_B1_70) VALUES (");
                        sbSql.Append("'").Append(attachId.ToString()).Append("',");
                        sbSql.Append("'").Append(SqlText(attchTable.Rows[i]["ATT_B1_20"].ToString())).Append("',");
                        sbSql.Append("'").Append(SqlText(newassetId)).Append("',");
                        sbSql.Append("'").Append(SqlText(attchTable.Rows[i]["ATT_B1_40"].ToString())).Append("',");
                        sbSql.Append("'").Append(SqlText(attchTable.Rows[i]["ATT_B1_50"].ToString())).Append("',");
                        sbSql.Append("'").Append(SqlText(attchTable.Rows[i]["ATT_B1_60"].ToString())).Append("',");
                        sbSql.Append("'").Append(SqlText(attchTable.Rows[i]["ATT_B1_70"].ToString())).Append("')");
                        iRet = DataAccessor.ExecuteNonQuery(sbSql.ToString());
                        sbSql.Clear();
                    }
                }
                if (iRet > 0)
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
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }

        private byte[] getImgContent(string sGuid, string sFileLen)
        {
            // Allocates exactly sFileLen bytes and fills them from ATT_A3_20, the reader's column
            // 1, starting at offset 0. If no row matches, the buffer stays all zeros. Stored data
            // shorter than sFileLen leaves the tail zero, and longer data is cut at sFileLen. A
            // non-numeric sFileLen makes int.Parse throw.
            int liFileLen = int.Parse(sFileLen);
            byte[] byteContent = new byte[liFileLen];
            long lStart = 0;


            //根据附件Guid取出上传的文件            
            String sqlText = "SELECT ATT_A3_10,ATT_A3_20 FROM ATT_A3 WHERE ATT_A3_10='" + SqlText(sGuid) + "'";

            using (IDataReader dr = DataAccessor.ExecuteReader(sqlText))
            {
                if (dr.Read())
                {
                    lStart = dr.GetBytes(1, 0, byteContent, 0, liFileLen);
                }
            }


            return byteContent;
        }

        #endregion

        /// <summary>
        /// 批量更新资产已打印副签状态
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <returns></returns>
        public MsResult UpdateIsPrintLable(string assetId,string isPrint)
        {
            // Sets ASM_A1_320 to isPrint and adds one to ASM_A1_820 for every listed asset in one
            // statement. A NULL ASM_A1_820 stays NULL, since NULL + 1 is NULL in SQL. On success,
            // resultNum carries the assetId list itself rather than "1".
            MsResult res = new MsResult();
            try
            {            
                StringBuilder strSql = new StringBuilder();              
                strSql.Append("update ASM_A1 set ASM_A1_320 = '" + SqlText(isPrint) + "',ASM_A1_820=ASM_A1_820+1 where ASM_A1_10 in (" + SqlInList(assetId) + ")");                
                int appendCount = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (appendCount > 0)
                {
                    res.resultNum = assetId;
                    res.resultMsg = "保存成功！";

                }
                else
                {
                    res.resultNum = "-1";
                    res.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                res.resultNum = "-990";
                res.resultMsg = ex.Message;
            }
            return res;

        }

        public string GetExcelClause()
        {
            return excelValue;
        }


        public string GetAssetIdByWhere(string strwhere)
        {
            // strwhere is appended verbatim after WHERE. Matching asm_a1_10 values are returned
            // comma-joined, or "0" when none match, so an IN list built from the result always has
            // a value. Exceptions are rethrown to the caller.
            try
            {
                string sql = "select asm_a1_10 from asm_a1 where " + strwhere;
                DataTable dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
                string assetIds = string.Empty;
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        assetIds += string.IsNullOrEmpty(assetIds) ? dr["asm_a1_10"].ToString() : ("," + dr["asm_a1_10"].ToString());
                    }
                }
                else {
                    assetIds = "0";
                }
                return assetIds;
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
        }

        /// <summary>
        /// 获取资产字典
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetAssetFieldDict()
        {   
            // Lists the ASM_A1 fields whose DIC_B1_90 is 1 as DictLib items, with text DIC_B1_50
            // and value DIC_B1_10. That value is the dictionary row id that GetAssetFieldStr and
            // GetFieldNameById accept. The image column ASM_A1_40 is left out.
            string sql="SELECT DIC_B1_10,DIC_B1_30,DIC_B1_50 FROM DIC_B1 WHERE DIC_B1_90=1 AND DIC_B1_20='ASM_A1'";
            List<DictLib> dictList = new List<DictLib>();
            using (IDataReader idr = DataAccessor.ExecuteReader(sql))
            {
                DictLib dict = null;
                while (idr.Read())
                {
                    if(idr["DIC_B1_30"].ToString()!="ASM_A1_40")
                    {//不显示照片
                         dict = new DictLib();
                         dict.dictText = idr["DIC_B1_50"].ToString();
                         dict.dictValue = idr["DIC_B1_10"].ToString();
                         dictList.Add(dict);
                    } 
                }
            }
            return dictList;
        }

        public string GetAssetFieldStr(string fieldIds)
        {
            // Turns dictionary ids into the matching DIC_B1_30 column names, each in single quotes
            // and comma-joined, ready for a SQL IN list. Null or empty input gives "". With no
            // ORDER BY, the names follow database order, not input order.
            string fieldStr = string.Empty;
            if (string.IsNullOrEmpty(fieldIds))
                return string.Empty;
            string sql = "SELECT DIC_B1_30 FROM DIC_B1 WHERE DIC_B1_10 IN (" + SqlInList(fieldIds) + ")";
            StringBuilder strTemp = new StringBuilder();
            using (IDataReader idr = DataAccessor.ExecuteReader(sql)) 
            {
                while (idr.Read()) 
                {
                    strTemp.Append("'").Append(idr["DIC_B1_30"].ToString()).Append("',");
                }
                fieldStr = strTemp.ToString().TrimEnd(',');
            }
            
            return fieldStr;
        }

        public string GetFieldNameById(string fieldIds)
        { 
            // Uses the same lookup as GetAssetFieldStr but returns the DIC_B1_60 names, unquoted
            // and comma-joined.
            string fieldName = string.Empty;
            if (string.IsNullOrEmpty(fieldIds))
                return string.Empty;
            string sql = "SELECT DIC_B1_60,DIC_B1_80,DIC_B1_190 FROM DIC_B1 WHERE DIC_B1_10 IN (" + SqlInList(fieldIds) + ")";            
            StringBuilder strTemp = new StringBuilder();
            using (IDataReader idr = DataAccessor.ExecuteReader(sql))
            {
                while (idr.Read())
                {
                    strTemp.Append(idr["DIC_B1_60"].ToString()).Append(",");
                }
                fieldName = strTemp.ToString().TrimEnd(',');
            }
            
            return fieldName;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal; for example,
            // it's becomes it''s. Null becomes "".
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的Id列表转换为SQL字符串常量列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SqlInList(string ids)
        {
            // Splits on commas, trims each piece, removes one pair of surrounding quotes when
            // present, and re-quotes the piece through SqlText. Example: " 5,'6', 7" becomes
            // "'5','6','7'". Null or empty input gives "''", a single empty literal, so the IN
            // list is never empty.
            StringBuilder sb = new StringBuilder();
            foreach (string item in (ids ?? string.Empty).Split(','))
            {
                string id = item.Trim();
                if (id.Length > 1 && id.StartsWith("'") && id.EndsWith("'"))
                    id = id.Substring(1, id.Length - 2);
                if (sb.Length > 0) sb.Append(",");
                sb.Append("'").Append(SqlText(id)).Append("'");
            }
            return sb.ToString();
        }
    }
}
