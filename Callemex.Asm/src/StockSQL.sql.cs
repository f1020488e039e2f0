/*
 * Records and reconciles a stock-take of assets by building SQL text for DataAccessor against the
 * ASM_* tables. compareAst handles one counted asset: it inserts or increments its ASM_C4 row for
 * the stock record, then compares the counted quantity with the expected one to get a result code.
 * findAst does a lookup only, checking the asset against a list already in memory. Edited asset
 * details are staged in ASM_C2 by saveModifyAstInfo, and updateStockAst later applies them to
 * ASM_A1 through compareChanged. Public methods cover cascading deletes, batch-type checks, XML
 * config export and an HTML table for spreadsheet export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Text;
using System.Linq;
using DevExpress.Web.ASPxGridView.Rendering;
using DevExpress.Web.ASPxGridView;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysLogin;
using Callemex.Asm.Message;
using Callemex.SysDictionary;

namespace Callemex.Asm
{
    public partial class StockSQL : IStock
    {
        #region 内部方法
        // SQL 字符串值转义
        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value can sit between quotes in SQL text. For
            // example, O'Neil becomes O''Neil. A null value comes back as null.
            return value == null ? null : value.Replace("'", "''");
        }
        // 逗号分隔的编号列表转为 SQL IN 列表
        private static string SqlInList(string values)
        {
            // Splits on commas, trims whitespace and any surrounding single quotes from each item,
            // escapes it and re-quotes it. For example, "A1, 'B2'" gives 'A1','B2' and an empty
            // string gives ''. A null list throws from Split.
            return string.Join(",", values.Split(',').Select(v => "'" + SqlEscape(v.Trim().Trim('\'')) + "'").ToArray());
        }
        // 获取资产资料
        private List<MsStockRel> getStockRelList(string stockRecId)
        {
            List<MsStockRel> lstStockRel = new List<MsStockRel>();
            // ASM_C4_10 is the stock record key. Each matching row becomes one MsStockRel holding
            // the asset id, stock type, date and memo, all read as strings.
            string sql = "SELECT * FROM ASM_c4 WHERE ASM_c4_10='" + SqlEscape(stockRecId) + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                MsStockRel msRel;
                while (reader.Read())
                {
                    msRel = new MsStockRel();
                    msRel.assetId = reader["ASM_c4_20"].ToString();
                    msRel.stockRecId = reader["ASM_c4_10"].ToString();
                    msRel.stockType = reader["ASM_c4_360"].ToString();
                    msRel.stockDt = reader["ASM_c4_370"].ToString();
                    msRel.stockMemo = reader["ASM_c4_380"].ToString();
                    lstStockRel.Add(msRel);
                    msRel = null;
                }
            }
            return lstStockRel;
        }
        // 实物与本系统对比
        private List<string> compareAst(string stockRecId, MsStockRel msModifyAst, List<MsStockRel> lstRel)
        {
            // The result always has two items: the stock type code, then the asset id. An asset
            // code with no ASM_A1 row gives "-1" and "-9999" and writes nothing.
            List<string> lstReturn = new List<string>();
            string stockType = string.Empty;
            string assetId = "";
            string assetCountNo = "";
            string assetCode = msModifyAst.assetCode;
            int count = 0;
            // Resolves the scanned asset code to its key (ASTID) and its quantity (ASTCOUNTS,
            // compared against 1 further down).
            string sql = "SELECT ASM_A1_10 ASTID,ASM_A1_90 AS ASTCOUNTS FROM ASM_A1 WHERE ASM_A1_20='" + SqlEscape(assetCode) + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                // Only the first row is read, so if several assets share a code, the first one
                // returned wins.
                if (reader.Read() && null != reader[0])
                {
                    assetId = reader["ASTID"].ToString();
                    assetCountNo = reader["ASTCOUNTS"].ToString();
                }
            }
            sql = "";
            if (!string.IsNullOrEmpty(assetId))
            {
                int batCount = 0;
                string batDesc = null;
                List<string> list;
                #region test
                // Counts this asset's rows in this stock record, grouped by ASM_C4_100. Only the
                // first group is read, so batCount stays 0 when the asset has no row in the
                // record.
                sql = "select count(*),asm_c4_100 from asm_c4 where asm_c4_20=" + assetId + " and asm_c4_10='" + SqlEscape(stockRecId) + "' group by asm_c4_100";

                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    if (reader.Read() && null != reader[0])
                    {
                        batCount = int.Parse(reader[0].ToString());
                        batDesc = reader[1].ToString();
                    }
                }
                sql = "";
                // An asset counted but not yet in the record is inserted with 009003, the same
                // code classified as surplus below. ASM_C4_100 and ASM_C4_340 are left unset by
                // this insert.
                if (batCount == 0)
                {
                    list = new List<string>();
                    sql = @" insert into asm_c4(asm_c4_10,asm_c4_20,asm_c4_30,asm_c4_360,asm_c4_370) "
                        + " values('" + SqlEscape(stockRecId) + "'," + assetId + ",'" + SqlEscape(assetCode) + "','009003','" + SqlEscape(msModifyAst.stockDt) + "')";
                    list.Add(sql);
                    DataAccessor.ExecuteNonQuery(list);
                    sql = "";
                    list = null;
                }
                else
                {
                    // A NULL ASM_C4_100 reads as an empty string. In that case no update is made
                    // and the existing row's values decide the result.
                    if (!string.IsNullOrEmpty(batDesc))
                    {
                        list = new List<string>();
                        // An empty stockCount counts as 0. A non-numeric value throws
                        // FormatException, which this method does not catch.
                        double cCount = double.Parse(string.IsNullOrEmpty(msModifyAst.stockCount) ? "0" : msModifyAst.stockCount);
                        if (double.Parse(assetCountNo) > 1) // 数量大于1
                        {
                            // Multi-quantity assets accumulate scans, with NULL treated as 0. For
                            // example, a stored 2 plus a scan of 3 gives 5. The stock date is also
                            // refreshed.
                            sql = " update ASM_C4 set ASM_C4_340=ISNULL(ASM_C4_340,0)+" + cCount + ", "
                                + "ASM_C4_370='" + SqlEscape(msModifyAst.stockDt) + "'  where ASM_C4_10='" + SqlEscape(stockRecId) + "' and ASM_C4_20=" + assetId;
                            list.Add(sql);
                        }
                        else
                        {
                            // Single-quantity assets are simply marked counted as 1, whatever
                            // cCount is. The stock date is not touched in this branch.
                            sql = " update ASM_C4 set ASM_C4_340=1 where ASM_C4_10='" + SqlEscape(stockRecId) + "' and ASM_C4_20=" + assetId;
                            list.Add(sql);
                        }
                        count = DataAccessor.ExecuteNonQuery(list);
                        list = null;
                    }
                }
                sql = "";
                #endregion
                // Re-reads the expected quantity (ASM_C4_100) and the counted quantity
                // (ASM_C4_340), with NULL as 0, so the classification reflects the write just
                // made.
                sql = "select isnull(ASM_C4_100,0) as astCount,isnull(ASM_C4_340,0) as chcount from ASM_C4 where ASM_C4_10='" + SqlEscape(stockRecId) + "' and ASM_C4_20=" + assetId;
                double chCount = 0;
                double astCount = 0;

                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    if (reader.Read() && null != reader[0])
                    {
                        astCount = double.Parse(reader["astCount"].ToString());
                        chCount = double.Parse(reader["chcount"].ToString());
                    }
                }
                // Example: expected 5 and counted 5 gives 009002; counted 6 gives 009003; counted
                // 3 gives 009001.
                if (chCount == astCount)
                {
                    stockType = "009002"; // 盘平
                }
                else if (chCount > astCount)
                {
                    stockType = "009003"; // 盘盈
                }
                else if (chCount < astCount)
                {
                    stockType = "009001"; // 盘亏
                }
                // Checked last, so it overrides the balanced code when both quantities are 0. A
                // row freshly inserted above has neither column set, so that path returns "-1".
                if (chCount == 0 && astCount == 0)
                {
                    stockType = "-1";
                }
                lstReturn.Add(stockType);
                lstReturn.Add(assetId);
                return lstReturn;
            }
            else
            {
                lstReturn.Add("-1");
                lstReturn.Add("-9999");
                return lstReturn;
            }
        }
        // 资产重新查找
        private List<string> findAst(MsStockRel msModifyAst, List<MsStockRel> lstRel)
        {
            // Read-only counterpart to compareAst. It returns 009002 when the asset is in lstRel,
            // 009003 when it exists in ASM_A1 but not in lstRel, and "-1" with "-9999" for an
            // unknown code.
            List<string> lstReturn = new List<string>();
            string stockType = string.Empty;
            string assetId = "";
            string assetCode = msModifyAst.assetCode;
            string sql = "SELECT ASM_A1_10 ASTID FROM ASM_A1 WHERE ASM_A1_20='" + SqlEscape(assetCode) + "'";

            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    assetId = reader["ASTID"].ToString();
                }
            }
            if (!string.IsNullOrEmpty(assetId))
            {
                // Matching uses string equality on the asset id, so lstRel ids must be formatted
                // exactly as ASM_A1_10 reads back.
                var lstAsts = from data in lstRel where data.assetId == assetId select data;
                foreach (MsStockRel msStAst in lstAsts)
                {
                    stockType = "009002";
                    assetId = msStAst.assetId;
                    break;
                }
                if (stockType == "009002")
                {
                    lstReturn.Add(stockType);
                    lstReturn.Add(assetId);
                    return lstReturn;
                }
                else
                {
                    lstReturn.Add("009003");
                    lstReturn.Add(assetId);
                    return lstReturn;
                }
            }
            else
            {
                lstReturn.Add("-1");
                lstReturn.Add("-9999");
                return lstReturn;
            }
        }
        // 保存盘点时修改设备信息
        private MsResult saveModifyAstInfo(string stockRecId, List<MsModifyAst> lstModAst)
        {
            // Runs before the try block, so a missing HttpContext or session throws to the caller
            // instead of becoming a -990 result.
            LoginUser LogUserInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult msResult = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                // The staged edits for a stock record are replaced as a whole. The delete is
                // queued first so the inserts that follow are the only ASM_C2 rows left for the
                // record. An empty or null list leaves only the delete.
                string deleteSql = "DELETE FROM ASM_C2 WHERE ASM_C2_10='" + SqlEscape(stockRecId) + "'";
                sqlList.Add(deleteSql);
                // By its use below, index 0 holds the system column names and index 1 their
                // values, appended to every insert.
                string[] strSysFiled = SessionExt.GetSysFieldSQL("ASM_C2");
                if (lstModAst != null && lstModAst.Count > 0)
                {
                    int modAstCount = lstModAst.Count;
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < modAstCount; i++)
                    {
                        MsModifyAst msModAst = lstModAst[i];

                        sb.Append("INSERT INTO ASM_C2 (ASM_C2_10,ASM_C2_20,ASM_C2_30,ASM_C2_40,ASM_C2_50,ASM_C2_60,ASM_C2_70,");
                        sb.Append("ASM_C2_80,ASM_C2_90,ASM_C2_100,");
                        sb.Append(strSysFiled[0]).Append(" )");
                        sb.Append(" VALUES (  ");
                        sb.Append("'").Append(SqlEscape(stockRecId)).Append("',");
                        // These fields are escaped inline. Any null field throws
                        // NullReferenceException, which the catch turns into -990.
                        sb.Append("'").Append(msModAst.assetCode.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msModAst.assetName.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msModAst.useDeptName.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msModAst.userLoginName.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msModAst.useUserName.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msModAst.assetOriWorth.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msModAst.statusDesc.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(msModAst.purDt.Replace("'", "''")).Append("',");
                        // ASM_C2_100 starts at '0'. updateStockAst sets it to '1' once the staged
                        // row has been applied.
                        sb.Append("'0',");
                        sb.Append(strSysFiled[1]).Append(")");
                        sqlList.Add(sb.ToString());
                        //清空sb
                        sb.Remove(0, sb.ToString().Length);
                    }
                    sb = null;
                }
                int res = DataAccessor.ExecuteNonQuery(sqlList);
                // All queued statements, the delete included, go to DataAccessor as one list.
                // Success depends only on the value it returns being above zero.
                if (res > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "变更资产数据保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
                sqlList = null;
            }
            catch (Exception ex)
            {
                // Any exception becomes result -990, with the exception message as the text.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        // 更新资产资料
        private MsResult updateStockAst(string stockRecId, string assetIds, string assetCodes)
        {
            MsResult msResult = new MsResult();
            try
            {
                MsQuery msQuery = new MsQuery();
                // The $$...$$ tokens are left as they are in queryText, and the same query is
                // passed to both getPrepareUpdateAsts and getUpdatedAsts.
                string strWhere = "$$stockRecId$$='" + SqlEscape(stockRecId) + "'";
                strWhere += " AND $$assetCode$$ IN (" + SqlInList(assetCodes) + ")";
                msQuery.queryText = strWhere;
                List<MsModifyAst> lstPrepAst = getPrepareUpdateAsts(msQuery);
                List<MsModifyAst> lstAsts = getUpdatedAsts(msQuery);
                if (lstPrepAst != null && lstPrepAst.Count > 0)
                {
                    int prepAstCount = lstPrepAst.Count;
                    MsModifyAst msModAstOri;
                    List<string> compareResult = new List<string>();
                    List<string> sqlList = new List<string>();
                    string msgDesc = "";
                    // Each staged asset is compared with the matching current one. Non-empty
                    // update SQL is queued, and messages are joined with CRLF into msgDesc.
                    for (int index = 0; index < prepAstCount; index++)
                    {
                        msModAstOri = lstPrepAst[index];
                        compareResult = compareChanged(msModAstOri, lstAsts);
                        if (!string.IsNullOrEmpty(compareResult[0])) sqlList.Add(compareResult[0]);
                        if (!string.IsNullOrEmpty(compareResult[1])) msgDesc += string.IsNullOrEmpty(msgDesc) ? compareResult[1] : "\r\n" + compareResult[1];
                    }
                    // 异动过的资产重新同步
                    string chgSql = "UPDATE ASM_C2 SET ASM_C2_100='1' WHERE ASM_C2_20 IN (" + SqlInList(assetCodes) + ")";
                    sqlList.Add(chgSql);
                    // sqlList always contains chgSql at this point, so ExecuteNonQuery always runs
                    // and decides res.
                    int res = 1;
                    if (sqlList.Count > 0)
                        res = DataAccessor.ExecuteNonQuery(sqlList);
                    if (res > 0)
                    {
                        msResult.resultNum = "1";
                        msResult.resultMsg = "更新成功！";
                        // msgDesc is returned on success and failure alike, so the caller can show
                        // the transfer notices either way.
                        msResult.baseMeno1 = msgDesc;
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "操作失败！";
                        msResult.baseMeno1 = msgDesc;
                    }
                }
                else
                {
                    // With nothing staged for these codes, success is reported without running any
                    // SQL.
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                }
                lstPrepAst = null;
                lstAsts = null;
                msQuery = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        // 比较是否异动,异动需要更新设备台帐
        private List<string> compareChanged(MsModifyAst msModAst, List<MsModifyAst> lstOriAst)
        {
            // Returns two items: an UPDATE for ASM_A1, or "" when nothing to write changed, then a
            // notice text, which may be empty.
            List<string> lstChged = new List<string>();
            // The current record is the first one in lstOriAst with the same asset code.
            var lstSonAst = from msAst in lstOriAst where msAst.assetCode == msModAst.assetCode select msAst;
            MsModifyAst msAstParent = null;
            foreach (MsModifyAst msAst in lstSonAst)
            {
                msAstParent = msAst;
                break;
            }
            // 获取原来记录变更
            string sql = "UPDATE ASM_A1 SET ";
            bool changed = false;
            string userId = "";
            // Only the name and the user login name are written back to ASM_A1. Changes to
            // department or user name only produce the notice below.
            if (msModAst.assetName != msAstParent.assetName)
            {
                sql += "ASM_A1_50='" + msModAst.assetName.Replace("'", "''") + "'";
                changed = true;
            }
            if (msModAst.userLoginName != msAstParent.userLoginName)
            {
                if (changed) sql += ",";
                // The login name is turned into a user id. An unknown login yields an empty
                // string, and that is what gets written to ASM_A1_390.
                userId = getUserIdByLoginName(msModAst.userLoginName);
                sql += "ASM_A1_390='" + userId + "'";
                changed = true;
            }

            // Without any change the SQL becomes "", which updateStockAst skips.
            if (changed) sql = sql + " WHERE ASM_A1_10='" + SqlEscape(msModAst.assetId) + "'"; else sql = "";
            string msgDesc = "";
            string msgDept = "";
            // Department and user-name changes are not applied here. The notice tells the user to
            // go through the transfer procedure instead.
            if (msModAst.useDeptName != msAstParent.useDeptName)
            {
                msgDept = " 部门信息由【" + msAstParent.useDeptName + "】变成了【" + msModAst.useDeptName + "】";
            }
            if (msModAst.useUserName != msAstParent.useUserName)
            {
                msgDept += " 人员信息由【" + msAstParent.useUserName + "】变成了【" + msModAst.useUserName + "】";
            }
            if (!string.IsNullOrEmpty(msgDept))
            {
                msgDesc += "【" + msModAst.assetName + "】资产" + msgDept + "请走调拨程序";
            }
            lstChged.Add(sql);
            lstChged.Add(msgDesc);
            return lstChged;
        }
        /// <summary>
        /// 用户登录名称得到用户编号
        /// </summary>
        /// <param name="loginName"></param>
        /// <returns></returns>
        private string getUserIdByLoginName(string loginName)
        {
            // Looks up V_USER by login name and returns the first USERID found, or "" when no row
            // matches.
            string userId = "";
            string sql = "SELECT USERID FROM V_USER WHERE LOGINNAME='" + SqlEscape(loginName) + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                if (reader.Read() && null != reader[0])
                {
                    userId = reader["USERID"].ToString();
                }
            }
            return userId;
        }
        #endregion
        #region 盘点管理
        /// <summary>
        /// 系统读取 盘点的资产单据
        /// </summary>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public MsStock getBatchObject(string batchId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT * FROM ASM_C3 ");
            strSql.Append("  WHERE ASM_C3_10='" + SqlEscape(batchId) + "'");
            MsStock msSt = null;
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (reader.Read())
                {
                }
            }
            return msSt;
        }
        /// <summary>
        /// 根据资产ID查盘点表对应的这个资产数量
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public int getAssetStockNumber(string assetId)
        {
            // A NULL ASM_A1_800 reads as 0. Convert.ToInt32 rounds half to even, so 2.5 becomes 2
            // and 3.5 becomes 4. A missing asset returns 0, and if several rows come back, the
            // last one wins.
            int count = 0;
            string sql = " SELECT ISNULL(ASM_A1_800,0) AS COUNT FROM ASM_A1 WHERE ASM_A1_10='" + SqlEscape(assetId) + "' ";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    Double stockNumber = Convert.ToDouble(reader["COUNT"].ToString());
                    count = Convert.ToInt32(stockNumber);
                }
            }
            return count;
        }
        //判断明细表中的 添加  是否是统一的调拨类型
        public bool GetBatTypeDesc(string batId, string assetId)
        {
            // True only when at least one row exists and every ASM_C4_360 equals 009001, the code
            // compareAst assigns to a shortage. No rows gives false, and exceptions propagate.
            bool retValue = true;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ASM_C4_360 from ASM_C4 where ASM_C4_20 in (").Append(SqlInList(assetId));
            // batId goes through SqlInList but is compared with "=", so a single id becomes one
            // quoted literal.
            strSql.Append(") and ASM_C4_10=").Append(SqlInList(batId));
            DataTable dt = DataAccessor.ExecuteDataSet(strSql.ToString()).Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][0].ToString() != "009001")
                    {
                        retValue = false;
                        break;
                    }
                }
            }
            else
            {
                retValue = false;
            }
            return retValue;
        }
        public bool GetBatTypeAdd(string batId, string assetId)
        {
            // Starts as true, so an empty batId or assetId returns true without querying.
            // Otherwise it is true only if every row is 009003, and any exception gives false.
            bool retValue = true;
            try
            {
                if (!string.IsNullOrEmpty(batId) && !string.IsNullOrEmpty(assetId))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select ASM_C4_360 from ASM_C4 where ASM_C4_20 in (").Append(SqlInList(assetId));
                    strSql.Append(") and ASM_C4_10=").Append(SqlInList(batId));
                    DataTable dt = DataAccessor.ExecuteDataSet(strSql.ToString()).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i][0].ToString() != "009003")
                            {
                                retValue = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        retValue = false;
                    }
                }
            }
            catch
            {
                retValue = false;
            }
            return retValue;
        }
        //获取sql条件（excel导出时）
        public string GetExcelClause()
        {
            // Returns whatever is currently stored in the excelValue field, unchanged.
            return excelValue;
        }
        #region 盘点接口
        /// <summary>
        /// 接口 写配置文件
        /// </summary>
        /// <param name="strConfigFileName">文件名</param>
        /// <param name="fullpathFilename">路劲名</param>
        /// <param name="dicCode"></param>
        /// <param name="parentNode"></param>
        /// <returns>文件名</returns>
        public string WriteXMLFile(string strConfigFileName, string fullpathFilename,
            string dicCode, string parentNode)
        {
            List<string> ListSql = new List<string>();

            try
            {
                Myxml config = new Myxml();

                //文件路径名  
                config.FillPath = fullpathFilename;
                // Any existing file is removed first, so the output holds only the skeleton plus
                // the dictionary entries added below.
                if (System.IO.File.Exists(fullpathFilename))
                {
                    System.IO.File.Delete(fullpathFilename);
                }

                string strSql = "<?xml version='1.0' encoding='utf-8' ?>\r\n<!-- -->\r\n<CONFIG>\r\n<name>\r\n<key>示例集团</key>\r\n</name>\r\n</CONFIG>";

                // The skeleton is written and saved before loadXML, so the insertions below work
                // on the reloaded document.
                config.Create(strSql); config.Save();

                //文件加载
                config.loadXML();

                //获取配置列表
                List<MsStockXml> listXml = GetXmlConfigList(dicCode);

                // Each dictionary entry is inserted under parentNode and saved immediately, so an
                // exception partway through leaves the entries added so far on disk.
                foreach (MsStockXml mgXml in listXml)
                {
                    //新增节点
                    config.Insert(parentNode, mgXml.node, mgXml.value);
                    config.Save();
                }

            }
            catch
            {
                // Rethrows with the original stack. The catch changes nothing about the exception.
                throw;
            }

            // Returns the name passed in, not fullpathFilename.
            return strConfigFileName;

        }

        /// <summary>
        /// 获取配置文件列表
        /// </summary>
        /// <param name="dicCode"></param>
        /// <returns></returns>
        private List<MsStockXml> GetXmlConfigList(string dicCode)
        {
            List<MsStockXml> listXml = new List<MsStockXml>();

            StringBuilder StrSql = new StringBuilder();

            StrSql.Append("SELECT BAS_A1_40,BAS_A1_50 FROM BAS_A1 ");

            StrSql.Append(" WHERE ");
            // Prefix match on the dictionary code: "01" matches "01" and "0102". A % or _ in
            // dicCode acts as a LIKE wildcard, and a null dicCode throws.
            StrSql.Append(" BAS_A1_30 LIKE '" + dicCode.Replace("'", "''") + "%'");

            //查询

            using (IDataReader reader = DataAccessor.ExecuteReader(StrSql.ToString()))
            {
                while (reader.Read())
                {
                    MsStockXml msStkXml = new MsStockXml();

                    msStkXml.node = reader["BAS_A1_40"].ToString();
                    msStkXml.value = reader["BAS_A1_50"].ToString();

                    listXml.Add(msStkXml);
                }
            }

            StrSql = null;

            return listXml;
        }


        /// <summary>
        /// 盘点业务
        /// </summary>
        /// <param name="stockRecId">主记录Id</param>
        /// <param name="msStock">盘点信息</param>
        /// <param name="userId">用户Id</param>
        /// <returns>返回结果id与结果msg</returns>
        public List<string> DealStockInfoWeb(string stockRecId, MsStock msStock, string userId)
        {
            // Returns two items, a code and a message. An empty record id gives -999 without
            // touching the database.
            List<string> lstResult = new List<string>();
            if (string.IsNullOrEmpty(stockRecId))
            {
                lstResult.Add("-999");
                lstResult.Add("保存操作失败:缺少必要参数!");
                return lstResult;
            }
            // The user is stamped on the ASM_B8 record first. dealStockData runs only when that
            // update reports a row, so an unknown record id returns -1 and processes nothing.
            string sql = "UPDATE ASM_B8 SET ASM_B8_80='" + SqlEscape(userId) + "' WHERE ASM_B8_10='" + SqlEscape(stockRecId) + "'";
            int res = DataAccessor.ExecuteNonQuery(sql);
            if (res > 0)
            {
                // 处理盘点数据
                MsResult msResult = dealStockData(stockRecId, msStock);

                lstResult.Clear();
                lstResult.Add(msResult.resultNum);
                lstResult.Add(msResult.resultMsg);
                return lstResult;
            }
            else
            {
                lstResult.Add("-1");
                lstResult.Add("操作失败:服务器忙,请稍后再试!");
                return lstResult;
            }
        }
        #endregion
        /// <summary>
        /// 删除盘点信息
        /// </summary>
        /// <param name="batchIds"></param>
        /// <returns></returns>
        public bool deleteStockByRecID(string batchIds)
        {
            bool blRtn = false;
            if (string.IsNullOrEmpty(batchIds))
            {
                return false;
            }
            StringBuilder strSql = new StringBuilder();
            List<string> ListSql = new List<string>();

            // Must run before the ASM_C4 delete, because its subquery finds the assets through the
            // ASM_C4 rows the next statement removes.
            strSql.Append(" UPDATE ASM_A1 SET ASM_A1_330='051000' WHERE ASM_A1_10 IN ");
            strSql.Append(" (SELECT ASM_C4_20 FROM ASM_C4 WHERE ASM_C4_10 in (" + SqlInList(batchIds) + "))");
            ListSql.Add(strSql.ToString());
            strSql.Clear();

            // After the asset status reset, the detail rows, the stock records themselves and
            // their ASM_R13 links are removed, in that queued order.
            strSql.Append("delete ASM_C4  where ASM_C4_10 in (" + SqlInList(batchIds) + ")");
            ListSql.Add(strSql.ToString());
            strSql.Clear();


            strSql.Append("delete ASM_B8  where ASM_B8_10 in(" + SqlInList(batchIds) + ")");
            ListSql.Add(strSql.ToString());
            strSql.Clear();

            strSql.Append("delete ASM_R13  where ASM_R13_20 in(" + SqlInList(batchIds) + ")");
            ListSql.Add(strSql.ToString());
            strSql.Clear();
            int ret = DataAccessor.ExecuteNonQuery(ListSql);

            // True when DataAccessor reports a positive result for the whole list.
            if (ret > 0)
            {
                blRtn = true;
            }

            strSql = null;
            ListSql = null;

            return blRtn;
        }
        //通过综合批次ID批量删除资产在这个批次下的所有信息
        public bool delStockBatchInUnion(string stockRecId, string unionBatchId)
        {
            bool blRtn = false;
            if (string.IsNullOrEmpty(stockRecId) || string.IsNullOrEmpty(unionBatchId))
            {
                return false;
            }
            List<string> ListSql = new List<string>();
            // Removes only the links between one union batch (asm_r13_10) and the given stock
            // records (asm_r13_20). The records themselves stay. unionBatchId is compared with
            // "=", so it must be a single id.
            string deleteSql = "delete asm_r13 where asm_r13_10=" + SqlInList(unionBatchId) + " and asm_r13_20 in (" + SqlInList(stockRecId) + ")";
            int ret = DataAccessor.ExecuteNonQuery(deleteSql);
            if (ret > 0)
            {
                blRtn = true;
            }
            return blRtn;
        }
        //通过ID批量删除综合批次中的批次信息
        public bool delStockUnionBatch(string unionBatchIds)
        {
            bool blRtn = false;
            if (string.IsNullOrEmpty(unionBatchIds)) return false;
            StringBuilder strSql = new StringBuilder();
            List<string> ListSql = new List<string>();

            // Deletes the union batches and all their ASM_R13 links. The stock records in ASM_B8
            // and ASM_C4 are not touched.
            strSql.Append("delete ASM_C3  where ASM_C3_10 in(" + SqlInList(unionBatchIds) + ")");
            ListSql.Add(strSql.ToString());
            strSql.Clear();

            strSql.Append("delete asm_r13  where ASM_R13_10 in(" + SqlInList(unionBatchIds) + ")");
            ListSql.Add(strSql.ToString());
            strSql.Clear();

            int ret = DataAccessor.ExecuteNonQuery(ListSql);

            if (ret > 0)
            {
                blRtn = true;
            }

            strSql = null;
            ListSql = null;

            return blRtn;
        }
        #endregion

        #region 单独盘点导出表格
        /// <summary>
        /// 单独盘点导出表格
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="assetQuery"></param>
        /// <param name="whereStr"></param>
        public void OutAstsExcelForUnit(ref StringBuilder sb, MsQuery assetQuery, string whereStr)
        {
            // Appends an HTML table that spreadsheet software can open. There are 24 header cells,
            // and each data row below must emit the same 24 in the same order.
            sb.Append("<body link=blue vlink=purple>");
            // x:str asks Excel to read cell values as text, so codes with leading zeros keep them.
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产编号" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "旧资产编号" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产名称" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产类别名称" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产分类名称" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "数量" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "计量单位" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "管理部门名称" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "使用人员" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产状态名称" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "规格型号" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "存放地点" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "原值" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "净值" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "供应商名称" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产盘点状态" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "使用年限" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "资产用途" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "品牌" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "生产厂家" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "购置日期" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "盘点状态" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "盘点时间" + "</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + "盘点说明" + "</td>");
            sb.Append("</tr>\n");
            DataTable dtblAsts = new DataTable();
            dtblAsts = GetStockObjectForUnit(assetQuery, whereStr);
            // Values are inserted as they read from the row. STKTYPEDESC fills both the asset
            // stock status column and the stock status column.
            if (dtblAsts != null && dtblAsts.Rows.Count > 0)
            {
                for (int i = 0; i < dtblAsts.Rows.Count; i++)
                {
                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["ASSETCODE"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["ORIASSETCODE"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["ASSETNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["ASSETTYPENAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["CATEGORYNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["YPCOUNTS"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["unitName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["DEPTNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["USERNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["STATUSDESC"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["STANDARDNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["PLACE"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["ORIWORTH"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["PUREWORTH"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["PROVIDERNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["STKTYPEDESC"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["USEYEAR"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["USETU"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["PINPAI"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["FACTORYNAME"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["INSDT"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["STKTYPEDESC"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["STOCKDT"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dtblAsts.Rows[i]["STOCKMEMO"].ToString() + "</td>");
                    sb.Append("</tr>\n");
                }
                sb.Append("</table>");
                sb.Append("</body>");
                sb.Append("</html>\n");
            }
        }
        #endregion
    }
}
