/*
 * Runs SQL built as strings against the asset table ASM_A1, its relation table ASM_R1 and the bill
 * header and relation tables, and renders asset rows as HTML fragments. Where a caller's bill
 * number, asset id or status goes into SQL text here, it first passes through EscapeSqlLiteral.
 * Write methods report a code and a message, in an MsResult or a two-item string list: '1' or an
 * id for success, '-1' when nothing was affected, and '-999' or '-990' for missing input or an
 * exception. Save, Delete, GetAllAstIds, GetOutPutAsts and SplitAsset read the current LoginUser
 * from the session key LogUserInfo, so they need an HttpContext with a logged-in session. The view
 * and export methods fetch column metadata, build a SELECT with BuilderSqlString, and then walk
 * the columns in the same order so labels and values line up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Text;
using System.Web;
using Callemex.Interface;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Callemex.Asm
{
    public partial class AssetSQL:IAsset
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value can sit between quotes in SQL text, for
            // example O'Neil becomes O''Neil. A null input returns null, and concatenating null in
            // the callers adds nothing to the text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 删除错误单据
        /// </summary>
        /// <param name="billNum"></param>
        /// <param name="billType"></param>
        /// <returns></returns>
        public MsResult DelErrorBill(string billNum,string billType)
        {
            // Builds a batch of three statements for the chosen bill type and runs it in one
            // ExecuteNonQuery call. For every type the order is the same: reset the linked assets
            // in ASM_A1, delete the bill's relation rows, then delete the bill header rows. The
            // header delete must come last, because the first two statements find their rows
            // through a subquery on the header table by bill number. Deleting the header first
            // would leave those subqueries empty.
            MsResult res = new MsResult();     
            StringBuilder strsql = new StringBuilder();
            int iResult;
            string safeNum = EscapeSqlLiteral(billNum);
            // There is no default case, so an unrecognised or null billType leaves the builder
            // empty, and the empty text is still passed to ExecuteNonQuery.
            switch (billType)
            {
                case "apply":
                    // The apply, revert and borrow cases match the bill number with =, and the
                    // other cases use IN ('...'). With a single literal, both forms select the
                    // same rows.
                    strsql.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001001' WHERE ASM_A1_10 IN(SELECT  ASM_R2_10 FROM asm_r2 WHERE ASM_R2_20 IN  (SELECT ASM_B2_10 FROM  asm_b2 WHERE ASM_B2_60 = '" + safeNum + "'));");
                    strsql.Append("DELETE FROM dbo.ASM_R2 WHERE ASM_R2_20 IN  (SELECT ASM_B2_10 FROM  asm_b2 WHERE ASM_B2_60 = '" + safeNum + "');");
                    strsql.Append("DELETE FROM ASM_B2 WHERE ASM_B2_60 = '" + safeNum + "';");
                    break;
                case "repair":
                    strsql.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001001'  WHERE ASM_A1_10 IN(SELECT  ASM_R11_10 FROM asm_r11 WHERE ASM_R11_20 IN  (SELECT ASM_B11_10 FROM  asm_b11 WHERE ASM_B11_100 IN ('" + safeNum + "')));");
                    strsql.Append("DELETE FROM asm_r11 WHERE ASM_R11_20 IN (SELECT ASM_B11_10 FROM  asm_b11 WHERE ASM_B11_100 IN ('" + safeNum + "'));");
                    strsql.Append("DELETE FROM asm_b11 WHERE ASM_B11_100 IN  ('" + safeNum + "');");
                    break;
                case "move":
                    // move and revert write ASM_A1_120='001002', while apply, repair, borrow and
                    // scrap write '001001'. ASM_A1_370 gets '051000' in every case.
                    strsql.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001002' WHERE ASM_A1_10 IN(SELECT  ASM_R4_10 FROM asm_r4 WHERE ASM_R4_20 IN  (SELECT ASM_B4_10 FROM  asm_b4 WHERE ASM_B4_90 IN ('" + safeNum + "')));");
                    strsql.Append("DELETE FROM asm_r4 WHERE ASM_R4_20 IN (SELECT ASM_B4_10 FROM  asm_b4 WHERE ASM_B4_90 IN ('" + safeNum + "'));");
                    strsql.Append("DELETE FROM ASM_B4 WHERE ASM_B4_90 IN  ('" + safeNum + "');");
                    break;
                case "revert":
                    strsql.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001002' WHERE ASM_A1_10 IN(SELECT  ASM_R10_10 FROM asm_r10 WHERE ASM_R10_20 IN  (SELECT ASM_B10_10 FROM  asm_b10 WHERE ASM_B10_60 = '" + safeNum + "'));");
                    strsql.Append("DELETE FROM dbo.ASM_R10 WHERE ASM_R10_20 IN (SELECT ASM_B10_10 FROM  asm_b10 WHERE ASM_B10_60 = '" + safeNum + "');");
                    strsql.Append("DELETE FROM ASM_B10 WHERE ASM_B10_60 = '" + safeNum + "';");
                    break;
                case "borrow":
                    strsql.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001001' WHERE ASM_A1_10 IN(SELECT  ASM_R3_10 FROM asm_r3 WHERE ASM_R3_20 IN  (SELECT ASM_B3_10 FROM  asm_b3 WHERE ASM_B3_90 = '" + safeNum + "'));");
                    strsql.Append("DELETE FROM dbo.asm_r3 WHERE asm_r3_20 IN (SELECT asm_b3_10 FROM  asm_b3 WHERE ASM_B3_90 = '" + safeNum + "');");
                    strsql.Append("DELETE FROM asm_b3 WHERE ASM_B3_90 = '" + safeNum + "';");
                    break;
                case "scrap":
                    strsql.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001001' WHERE ASM_A1_10 IN(SELECT  ASM_R5_10 FROM asm_r5 WHERE ASM_R5_20 IN  (SELECT ASM_B5_10 FROM  asm_b5 WHERE ASM_B5_70 IN ('" + safeNum + "')));");
                    strsql.Append("DELETE FROM asm_r5 WHERE ASM_R5_20 IN (SELECT ASM_B5_10 FROM  asm_b5 WHERE ASM_B5_70 IN ('" + safeNum + "'));");
                    strsql.Append("DELETE FROM ASM_B5 WHERE ASM_B5_70 IN  ('" + safeNum + "');");
                    break;
                
            }
            
            try
            {
                // Success is judged only by the single count returned for the whole batch being
                // above zero; the statements are not checked one by one.
                iResult = DataAccessor.ExecuteNonQuery(strsql.ToString());
                if (iResult > 0)
                {
                    res.resultBool = true;
                    res.resultNum = "1";
                    res.resultMsg = "方法执行成功";

                }
                else
                {
                    res.resultBool = false;
                    res.resultNum = "-1";
                    res.resultMsg = "操作失败！";

                }
            }
            catch(Exception ex)
            {
                // An exception gives '-999' with the exception text, which callers can tell apart
                // from '-1' for a run that affected nothing.
                res.resultBool = false;
                res.resultNum = "-999";
                res.resultMsg = ex.Message;              
            }

            return res;
        }

        /// <summary>
        /// 获取错误单据
        /// </summary>
        /// <param name="billNum"></param>
        /// <param name="billType"></param>
        /// <returns></returns>
        public List<MsAsset> GetErrorBill(string billNum,string billType)
        {
            // Looks up the header rows of one bill by its number and maps each row onto the
            // generic baseMeno fields of an MsAsset. The mapping is baseMeno10 = id, baseMeno1 =
            // number, baseMeno2 = type label, baseMeno3 = time, baseMeno4 = remark and baseMeno5 =
            // type key. Every branch aliases its columns to the same six names, so one reader loop
            // serves all bill types.
            List<MsAsset> list = new List<MsAsset>();
            try
            {
                string strSql = "";
                string safeNum = EscapeSqlLiteral(billNum);
                switch (billType)
                {
                    case "apply":
                        // The billType literal returned in each branch is the same key that
                        // DelErrorBill switches on, so a row's baseMeno5 can be passed back to
                        // DelErrorBill unchanged.
                        strSql = " select asm_b2_10 as id, asm_b2_60 as billNum,asm_b2_40 as billTime,asm_b2_50 as remark, 'apply' as billType,'领用单' as typeName from ASM_B2 where asm_b2_60='" + safeNum + "'";
                        break;
                    case "repair":
                        strSql = "select asm_b11_10 as id,asm_b11_100 as billNum,asm_b11_30 as billTime,asm_b11_50 as remark,'repair' as billType,'维修单' as typeName  from  ASM_B11 where asm_b11_100='" + safeNum + "'";
                        break;
                    case "move":
                        strSql = "select asm_b4_10 as id,asm_b4_90 as billNum,asm_b4_60 as billTime,asm_b4_70 as remark,'move' as billType,'调拨单' as typeName from  ASM_B4 where asm_b4_90='" + safeNum + "'";
                        break;
                    case "revert":
                        strSql = "select asm_b10_10 as id,asm_b10_60 as billNum,asm_b10_30 as billTime,asm_b10_40 as remark,'revert' as billType,'退库单' as typeName from  ASM_B10 where asm_b10_60='" + safeNum + "'";
                        break;
                    case "borrow":
                        strSql = "select asm_b3_10 as id,asm_b3_90 as billNum,asm_b3_40 as billTime,asm_b3_60 as remark,'borrow' as billType,'借用单' as typeName from  ASM_B3 where asm_b3_90='" + safeNum + "'";
                        break;
                    case "scrap":
                        strSql = "SELECT ASM_B5_10 AS id,ASM_B5_70 AS billNum,ASM_B5_40 AS billTime,ASM_B5_20 AS remark,'scrap' AS billType,'处置单' AS typeName FROM asm_b5 WHERE ASM_B5_70='" + safeNum + "'";
                        break;
                }
                // An unknown billType returns null rather than an empty list, and the catch below
                // also returns null. An empty list therefore means the type was known but no
                // header matched.
                if (string.IsNullOrEmpty(strSql))
                {
                    return null;
                }
                // The using block disposes the reader even if a mapping step throws into the outer
                // catch.
                using (IDataReader odr = DataAccessor.ExecuteReader(strSql))
                {

                    while (odr.Read())
                    {
                        MsAsset msAst = new MsAsset();
                        // Calling ToString on a DBNull column value yields an empty string, so
                        // null columns become "" rather than null.
                        msAst.baseMeno10 = odr["id"].ToString();
                        msAst.baseMeno1 = odr["billNum"].ToString();
                        msAst.baseMeno2 = odr["typeName"].ToString();
                        msAst.baseMeno3 = odr["billTime"].ToString(); 
                        msAst.baseMeno4 = odr["remark"].ToString();
                        msAst.baseMeno5 = odr["billType"].ToString();                        
                        list.Add(msAst);
                    }
                }
            }catch(Exception)
            {
                return null;
            }

            return list;
        }
        /// <summary>
        /// 保存资产信息
        /// </summary>
        /// <param name="msAst">资产对象信息</param>
        /// <param name="mainAstId">主件资产ID</param>
        /// <returns>操作结果</returns>
        public MsResult Save(MsAsset msAst, string mainAstId)
        {
            // Whether to insert or update is decided by msAst.assetId. An empty id inserts through
            // addnewAsset after checkCode passes; any other value updates through updateAsset.
            // mainAstId is used only on the insert path, and a null msAst returns '-999' before
            // the session is read.
            MsResult mr = new MsResult();
            if (null == msAst)
            {
                mr.resultNum = "-999";
                mr.resultMsg = "操作失败:缺少必要参数!";
                return mr;
            }

            // The session user is fetched once and passed to whichever write path runs.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            if (string.IsNullOrEmpty(msAst.assetId))
            {
                // When checkCode returns false, nothing is written and '-999' is returned with the
                // message that this asset code already exists.
                if (checkCode(msAst))
                {
                    mr = addnewAsset(msAst, loginUser, mainAstId);

                }                
                else
                {
                    mr.resultNum = "-999";
                    mr.resultMsg = "已存在此资产编号!";
                }
            }
            else
            {
                mr = updateAsset(msAst, loginUser);               
            }
            return mr;
        }

        /// <summary>
        /// 批量修改资产
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public MsResult SaveModifyBatchAsset(MsAsset msAst, string mainAstId)
        {
            MsResult mr = new MsResult();

            if (null == msAst)
            {
                mr.resultNum = "-999";
                mr.resultMsg = "操作失败:缺少必要参数!";
                return mr;
            }

            return mr;
        }

        /// <summary>
        /// 删除资产信息(把ASM_A1_70置为1,用于还原)
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <returns></returns>
        public MsResult Delete(string assetId)
        {
            // Soft delete in two statements sent together as a list. The first sets ASM_A1_70='1'
            // on the asset and writes the session user's UserId into ASM_A1_230 and the current
            // time into ASM_A1_240. The second updates the asset's ASM_R1 rows. Operation logs are
            // written only when the reported count is above zero.
            MsResult mr = new MsResult();          
            try
            {
                // The empty-id check sits inside the try, but it returns before any session or
                // database access.
                if (string.IsNullOrEmpty(assetId))
                {
                    mr.resultNum = "-999";
                    mr.resultMsg = "操作失败:缺少必要参数!";
                    return mr;
                }

                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string safeId = EscapeSqlLiteral(assetId);

                List<string> sqlTextList = new List<string>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("UPDATE ASM_A1 SET ASM_A1_70='1', ASM_A1_230=" + loginUser.UserId + ",ASM_A1_240='" + DateLib.GetSysCurDateTime() + "' WHERE ASM_A1_10='" + safeId + "' ");
                sqlTextList.Add(strSql.ToString());
                strSql.Clear();

                // The second statement is a T-SQL block. It reads ASM_A1_140 and ASM_A1_150 of the
                // same asset into variables, then sets ASM_R1_30 on rows whose ASM_R1_20 is this
                // asset: '2' when ASM_A1_140 is '051001', otherwise '3' when ASM_A1_150 is
                // '051001'. ASM_A1_140 is tested first, so it wins when both equal '051001'. When
                // neither matches, ASM_R1 is left untouched.
                strSql.Append(" declare @isExpand varchar(10),@isSignature varchar(10) ");
                strSql.Append(" BEGIN");
                strSql.Append(" select @isExpand=ASM_A1_140 from ASM_A1 WHERE ASM_A1_10='").Append(safeId).Append("'");
                strSql.Append(" select @isSignature=ASM_A1_150 from ASM_A1 WHERE ASM_A1_10='").Append(safeId).Append("'");
                strSql.Append(" IF (@isExpand='051001') ");//扩展
                strSql.Append("  UPDATE ASM_R1 SET ASM_R1_30='2' WHERE ASM_R1_20='" + safeId + "' ");
                strSql.Append(" else if(@isSignature='051001') ");//签收
                strSql.Append("  UPDATE ASM_R1 SET ASM_R1_30='3' WHERE ASM_R1_20='" + safeId + "' ");
                strSql.Append(" END");
                sqlTextList.Add(strSql.ToString());
                strSql.Clear();

                // The list overload of ExecuteNonQuery receives both statements; the single count
                // it returns decides the result.
                int iResult = DataAccessor.ExecuteNonQuery(sqlTextList);
                    if (iResult > 0)
                    {
                        // AssembleDeleteAssetLog gets false here and true in DeleteAsset. The flag
                        // is the only difference between the two log calls, and AddOperateLog is
                        // skipped when the list is null or empty.
                        List<MsLog> logList = AssembleDeleteAssetLog(assetId, false);
                        SysLogInterface sysLogInterface = new SysLogInterface();
                        if (logList != null && logList.Count > 0)
                        {
                            sysLogInterface.AddOperateLog(logList);
                        }
                        logList = null;
                        sysLogInterface = null;

                        mr.resultNum = "1";                       
                        mr.resultMsg = "删除成功！";
                    }
                    else
                    {
                        mr.resultNum = "-1";
                        mr.resultMsg = "删除失败！";
                    }
                
            }
            catch (Exception exp)
            {
                // Here '-990' marks an exception and '-999' a missing assetId. DelErrorBill uses
                // '-999' for exceptions.
                mr.resultNum = "-990";
                mr.resultMsg = exp.Message;           
            }
            return mr;
        }

        /// <summary>
        /// 删除资产信息(物理删除,不可还原)
        /// </summary>
        /// <param name="assetId">资产ID</param>
        /// <returns></returns>
        public List<string> DeleteAsset(string assetId)
        {
            // Hard delete that reports through a two-item list [code, message] instead of
            // MsResult: '1' for success, '-1' when nothing was affected, '-999' for an empty id,
            // and '-990' followed by the exception text.
            List<string> ls = new List<string>();

            if (string.IsNullOrEmpty(assetId))
            {
                ls.Add("-999");
                ls.Add("保存失败,缺少必要参数!");
                return ls;
            }
            try
            {
                string safeId = EscapeSqlLiteral(assetId);
                // The two DELETE statements are separated only by spaces and run as one batch. The
                // asset row and all ASM_R1 rows whose ASM_R1_20 is this id are removed together.
                string strsql = "DELETE FROM ASM_A1 WHERE ASM_A1_10='" + safeId + "'  DELETE FROM ASM_R1 WHERE ASM_R1_20='" + safeId + "'";

                int iResult = DataAccessor.ExecuteNonQuery(strsql);
                if (iResult > 0)
                {
                    List<MsLog> logList = AssembleDeleteAssetLog(assetId, true);
                    SysLogInterface sysLogInterface = new SysLogInterface();
                    if (logList != null && logList.Count > 0)
                    {
                        sysLogInterface.AddOperateLog(logList);
                    }
                    logList = null;
                    sysLogInterface = null;

                    ls.Add("1");
                    ls.Add("删除成功!");

                }
                else
                {
                    ls.Add("-1");
                    ls.Add("删除失败:服务器忙,请稍后再试!");
                }
            }
            catch (Exception exp)
            {
                ls.Add("-990");
                ls.Add(exp.Message);
            }

            return ls;
        }


        /// <summary>
        /// 查询资产信息(用于"显示列表"中的查看操作)
        /// </summary>
        /// <returns>返回表格</returns>
        public void GetAssetViewInfo(ref StringBuilder sb, string assetId)
        {
            // Selects one asset's row using the ASM_A1 columns flagged DIC_B1_100='1' and replaces
            // sb with an HTML table that holds two label/value pairs per row. An even k opens a
            // row and an odd k closes it; a final even k is padded with an empty pair. For
            // example, five columns give the rows (0,1), (2,3) and (4, blank). When ds is null, sb
            // is left exactly as the caller passed it.
            DataSet ds = new DataSet();
            List<MsAssetDict> columns = new List<MsAssetDict>();
            //字段信息
            columns = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_100='1'");
            //查询语句
            string strsqlName = BuilderSqlString(columns);

            StringBuilder strSql = new StringBuilder();
            strSql.Append(strsqlName).Append(" where ASM_A1_10='" + EscapeSqlLiteral(assetId) + "' ");
            ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            if (ds != null)
            {
                sb = new StringBuilder();
                sb.Append("<table id=\"viewTable\" class=\"tableborder\" runat=\"server\" ");
                sb.Append(" cellpadding=\"0\" cellspacing=\"0\" width=\"98%\" align=\"center\">");
                for (int k = 0; k < columns.Count; k++)
                {
                    // This test must run before the even/odd split, because it writes the whole
                    // last row by itself. With columns.Count=3, k=2 takes this path and no other
                    // branch opens a row that would be left unclosed.
                    if (k % 2 == 0 && k == (columns.Count - 1))
                    {
                        sb.Append("<tr>");
                        sb.Append(GetShowInfo(columns, ds, k));
                        sb.Append("<td class=\"pformleft\" width=\"10%\" align=\"right\">&nbsp;</td>");
                        sb.Append("<td runat=\"server\" class=\"pformrightline\" width=\"40%\">&nbsp;</td>");
                        sb.Append("</tr>");
                    }
                    else
                    {
                        if (k == 0 || k % 2 == 0)
                        {
                            sb.Append("<tr>");
                            sb.Append(GetShowInfo(columns, ds, k));
                        }
                        else
                        {
                            sb.Append(GetShowInfo(columns, ds, k));
                            sb.Append("</tr>");
                        }
                    }
                }
                sb.Append("</table>");
            }
        }


        /// <summary>
        /// 查询资产信息(用于"资产明细"中的打印卡片操作)
        /// </summary>
        /// <returns>返回表格</returns>
        public void GetPrintCardViewInfo(ref StringBuilder sb, string assetId)
        {
            // Uses the same pairing as GetAssetViewInfo, but with columns flagged DIC_B1_280='1'.
            // Labels are written here from chineseName, and the value text comes from GetShowName.
            DataSet ds = new DataSet();
            List<MsAssetDict> columns = new List<MsAssetDict>();
            //字段信息
            columns = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_280='1'");
            //查询语句
            string strsqlName = BuilderSqlString(columns);

            StringBuilder strSql = new StringBuilder();
            strSql.Append(strsqlName).Append(" where ASM_A1_10='" + EscapeSqlLiteral(assetId) + "' ");
            ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            if (ds != null)
            {
                sb = new StringBuilder();
                sb.Append("<table cellSpacing=\"5\" cellPadding=\"0\" width=\"70%\" align=\"center\"> ");
                for (int k = 0; k < columns.Count; k++)
                {
                    if (k % 2 == 0)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td align=\"left\" width=\"7%\"><nobr><strong>")
                            .Append(columns[k].chineseName).Append(":</strong></td>");
                        sb.Append("<td class=\"td_title_M\" align=\"left\" width=\"40%\">");
                        sb.Append(GetShowName(columns[k], ds));
                        sb.Append("</td>");
                    }
                    else
                    {
                        sb.Append("<td align=\"left\" width=\"5%\"><nobr><strong>")
                            .Append(columns[k].chineseName).Append(":</strong></td>");
                        sb.Append("<td class=\"td_title_M\" width=\"50%\">");
                        sb.Append(GetShowName(columns[k], ds));
                        sb.Append("</td>");
                        sb.Append("</tr>");
                    }
                    // This runs after the even branch has already opened the row and written the
                    // last column's label and value, so it only appends filler cells and closes
                    // the row. With three columns, k=0 opens a row, k=1 closes it, k=2 opens
                    // another and this block closes it.
                    if (k % 2 == 0 && k == (columns.Count - 1))
                    {
                        sb.Append("<td align=\"left\" width=\"5%\">&nbsp;</td>");
                        sb.Append("<td width=\"50%\">&nbsp;</td>");
                        sb.Append("</tr>");
                    }
                }
                sb.Append("</table>");
            }
        }

        /// <summary>
        /// 保存签名信息
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <param name="keyAstIds"></param>
        /// <returns></returns>
        public MsResult SaveSignInfo(string mainAstId, string keyAstIds)
        {
            // An empty mainAstId or keyAstIds returns '-999' without calling buildSign. Otherwise
            // buildSign's result is returned as is, with keyAstIds passed as one string.
            MsResult mr = new MsResult();
            if (string.IsNullOrEmpty(mainAstId) || string.IsNullOrEmpty(keyAstIds))
            {
                mr.resultNum = "-999";
                mr.resultMsg = "操作失败:缺少必要参数!";
                return mr;
            }
            mr = buildSign(mainAstId, keyAstIds);
            return mr;
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <param name="keyAstIds"></param>
        /// <returns></returns>
        public MsResult SaveExpandInfo(string mainAstId, string keyAstIds)
        {
            // Works like SaveSignInfo but delegates to expandAsset. Both ids must be non-empty, or
            // '-999' is returned before expandAsset is called.
            MsResult mr = new MsResult();
            if (string.IsNullOrEmpty(mainAstId) || string.IsNullOrEmpty(keyAstIds))
            {
                mr.resultNum = "-999";
                mr.resultMsg = "操作失败:缺少必要参数!";
                return mr;
            }
            mr = expandAsset(mainAstId, keyAstIds);
            return mr;
        }

        /// <summary>
        /// 获取全部资产IDS
        /// </summary>
        /// <returns></returns>
        public string GetAllAstIds(MsQuery msQuery)
        {

            // Collects the ids of assets whose ASM_A1_160 is in the list returned by
            // getAllSubUserByDeptId for the session user's department, further narrowed by
            // dealQueryClause. The ids are joined with commas in ascending ASM_A1_10 order; rows
            // 3, 7 and 9 give "3,7,9". No matching rows gives an empty string.
            string allAstIds = "";
            string strsql = "";
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string deptId = loginUser.DeptId;
            string subTableUserin = getAllSubUserByDeptId(deptId);

            if (string.IsNullOrEmpty(subTableUserin))
            {
                // An empty list would produce IN (), which T-SQL does not parse, so 0 is used to
                // keep the IN list non-empty.
                subTableUserin = "0";
            }

            // whereStr begins with a space because the SELECT below appends it directly after
            // WHERE with no separator.
            string whereStr = " 1=1 AND ASM_A1_570='0' AND ASM_A1_160 IN (" + subTableUserin + ") ";
            whereStr += dealQueryClause(msQuery);

            strsql = "SELECT ASM_A1_10 AS ASTID FROM ASM_A1 WHERE" + whereStr + " ORDER BY ASM_A1_10 ASC";

            string astId = "";
            using (IDataReader odr = DataAccessor.ExecuteReader(strsql))
            {

                while (odr.Read())
                {
                    astId = odr["ASTID"].ToString();
                    // The first id is added without a separator and each later id with a leading
                    // comma, so the result has no leading or trailing comma.
                    allAstIds += (string.IsNullOrEmpty(allAstIds) ? astId : ("," + astId));
                }
            }
            loginUser = null;
            return allAstIds;
        }


        /// <summary>
        /// 根据主件资产ID查询扩展信息和附属信息
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public DataSet GetExpSignAstsByMain(string mainAstId)
        {
            return getExpSignAsts(mainAstId);

        }

        /// <summary>
        /// 是否有图片
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public bool IsHasImage(string assetId)
        {
            // Returns true only when a row exists and its ASM_A1_40 casts to byte[] with a length
            // above zero. A DBNull or non-binary value makes the cast throw; the empty catch
            // absorbs it and leaves length at 0, so such values count as having no image. An empty
            // assetId returns false without querying.
            bool hasImage = false;
            if (string.IsNullOrEmpty(assetId))
                return hasImage;

            string strSql = "SELECT ASM_A1_10,ASM_A1_40 FROM ASM_A1 WHERE ASM_A1_10='" + EscapeSqlLiteral(assetId) + "'";

            int length = 0;
            using (IDataReader odr = DataAccessor.ExecuteReader(strSql))
            {
                if (odr.Read() && null != odr[0])
                {
                    try
                    {
                        byte[] data = (byte[])odr["ASM_A1_40"];
                        length = data.Length;
                    }
                    catch
                    {
                        //No deal with
                    }
                }
            }

            hasImage = length > 0;
            return hasImage;
        }

        /// <summary>
        /// 获取已绑定附属件IDS
        /// </summary>
        /// <returns></returns>
        public string GetExpSignAstIds()
        {
            // Reads every ASM_R1_20 value in the table with no filter and no ORDER BY, and joins
            // them with commas in reader order. An id that appears in several ASM_R1 rows appears
            // that many times in the result.
            string attcheAstIds = "";
            string tmpAstId = "";
            string strSql = "SELECT ASM_R1_20 AS ASTID FROM ASM_R1";
            using (IDataReader odr = DataAccessor.ExecuteReader(strSql))
            {
                while (odr.Read())
                {
                    tmpAstId = odr["ASTID"].ToString();
                    attcheAstIds += (string.IsNullOrEmpty(attcheAstIds) ? tmpAstId : ("," + tmpAstId));
                }
            }
            return attcheAstIds;
        }


        /// <summary>
        /// 查询资产信息(用于"显示列表"中的导出操作)
        /// </summary>
        /// <returns></returns>
        public DataSet GetOutPutAsts(MsQuery msQuery)
        {
            ////查询对象处理

            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // Builds the export query: the same department IN list and dealQueryClause text as
            // GetAllAstIds, plus ASM_A1_70='0', which leaves out rows that Delete has marked '1'.
            // The wide SELECT left-joins lookup tables so that each code column comes with a
            // readable name. The DataSet is returned as ExecuteDataSet gives it.
            string deptId = loginUser.DeptId;

            string subTableUserin = getAllSubUserByDeptId(deptId);
            if (string.IsNullOrEmpty(subTableUserin))
            {
                subTableUserin = "0";
            }
            string whereStr = " 1=1 AND ASM_A1_70='0' AND ASM_A1_160 IN (" + subTableUserin + ") ";
            whereStr += dealQueryClause(msQuery);
 
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ASM_A1_10 AS ASTID,ASM_A1_20 AS ASTCODE,ASM_A1_30 AS ASTORICODE,ASM_A1_40 AS FLOWNO,ASM_A1_50 AS ASTNAME,");
            strSql.Append("ASM_A1_60 AS CONFIGTYPE,B.BAS_A1_40 AS CONFIGTYPENAME,ASM_A1_70 AS ASTTYPE,C.BAS_A1_40 AS ASTTYPENAME,");
            strSql.Append("ASM_A1_80 AS BIGTYPE,D.DIC_A4_40 AS BIGTYPENAME,ASM_A1_90 AS MIDTYPE,E.DIC_A4_40 AS MIDTYPENAME,");
            strSql.Append("ASM_A1_100 AS SMALLTYPE,F.DIC_A4_40 AS SMALLTYPENAME,ASM_A1_110 AS CHARTYPE,G.DIC_A4_40 AS CHARTYPENAME,");
            // The CASE expressions use the alias = expression form, so the output columns keep the
            // names ASM_A1_140, ASM_A1_150 and ASM_A1_310 but hold text labels. Any value other
            // than '1', NULL included, gets the second label.
            strSql.Append("ASM_A1_120 AS ASTSTATUS,H.BAS_A1_40 AS ASTSTATUSDESC,ASM_A1_140= CASE ASM_A1_140 WHEN '1' THEN '是' ELSE '否' END,");
            strSql.Append("ASM_A1_150= CASE ASM_A1_150 WHEN '1' THEN '是' ELSE '否' END,ASM_A1_160 ADMINDEPTID,Q.DEPTNAME AS ADMINDEPTNAME,");
            strSql.Append("ASM_A1_170 AS ADDMODE,R.BAS_A1_40 AS ADDDESC,ASM_A1_180 AS EXITMODE,I.BAS_A1_40 AS EXITDESC,ASM_A1_190 AS BRAND,");
            strSql.Append("ASM_A1_200 AS STANDARD,ASM_A1_210 AS MODELNO,ASM_A1_220 AS SERIALNO,ASM_A1_230 AS OPERSYS,J.BAS_A1_40 AS OPERSYSNAME,");
            strSql.Append("ASM_A1_240 AS SYSSERIALNO,ASM_A1_250 AS MEASUREUNIT,K.BAS_A1_40 AS MEASUREUNITDESC,ASM_A1_260 AS DEPADDRID,");
            strSql.Append("L.DIC_A5_40 AS ADDRESSNAME,ASM_A1_270 AS ORIWORTH,ASM_A1_280 AS WORTHDESC,ASM_A1_290 AS INSDT,");
            strSql.Append("ASM_A1_300 INSUSERID,M.USERNAME AS INSUSERNAME,ASM_A1_310= CASE ASM_A1_310 WHEN '1' THEN '验收通过' ELSE '验收未通过' END,");
            strSql.Append("ASM_A1_320 AS GUARANTEEYEAR,ASM_A1_330 AS GUARANTEECLAUSE,ASM_A1_340 AS FACTCODE,ASM_A1_350 AS FACTNAME,");
            strSql.Append("ASM_A1_360 AS SUPPLIERID,N.PVD_A1_20 AS SUPPLIERNAME,ASM_A1_370 AS USEYEAR,ASM_A1_380 AS USEDEPTID,");
            strSql.Append("ASM_A1_390 AS USEUSERID,O.USERNAME AS USESUERNAME,O.DEPTNAME AS USEDEPTNAME,ASM_A1_400 AS DRAWDT,ASM_A1_410 AS INTPORTCODE,");
            strSql.Append("ASM_A1_420 AS OUTPORTCODE,ASM_A1_430 AS IPADDRESS,ASM_A1_440 SWITCHPORT,ASM_A1_450 AS CORENAME,");
            strSql.Append("ASM_A1_460 AS MAPADDRESS,ASM_A1_470 AS MEMO,ASM_A1_490 AS OPERUSERID,P.USERNAME AS OPERUSERNAME,");
            strSql.Append("ASM_A1_500 AS ADDDT,ASM_A1_510 AS MODIFYDT,ASM_A1_520 AS MEMO1,ASM_A1_530 AS MEMO2,ASM_A1_540 AS MEMO3,");
            strSql.Append("ASM_A1_550 AS MEMO4,ASM_A1_560 AS MEMO5 ");
            strSql.Append("FROM ASM_A1 ");
            // Every join is LEFT, so an asset whose code finds no lookup row still appears, with
            // NULL in that name column. BAS_A1, DIC_A4 and V_USER are joined several times under
            // different aliases, once for each code column.
            strSql.Append("LEFT JOIN BAS_A1 B ON ASM_A1_60=B.BAS_A1_30 ");
            strSql.Append("LEFT JOIN BAS_A1 C ON ASM_A1_70=C.BAS_A1_30 ");
            strSql.Append("LEFT JOIN DIC_A4 D ON ASM_A1_80=D.DIC_A4_10 ");
            strSql.Append("LEFT JOIN DIC_A4 E ON ASM_A1_90=E.DIC_A4_10 ");
            strSql.Append("LEFT JOIN DIC_A4 F ON ASM_A1_100=F.DIC_A4_10 ");
            strSql.Append("LEFT JOIN DIC_A4 G ON ASM_A1_110=G.DIC_A4_10 ");
            strSql.Append("LEFT JOIN BAS_A1 H ON ASM_A1_120=H.BAS_A1_30 ");
            strSql.Append("LEFT JOIN BAS_A1 R ON ASM_A1_170=R.BAS_A1_30 ");
            strSql.Append("LEFT JOIN BAS_A1 I ON ASM_A1_180=I.BAS_A1_30 ");
            strSql.Append("LEFT JOIN BAS_A1 J ON ASM_A1_230=J.BAS_A1_30 ");
            strSql.Append("LEFT JOIN BAS_A1 K ON ASM_A1_250=K.BAS_A1_30 ");
            strSql.Append("LEFT JOIN DIC_A5 L ON ASM_A1_260=L.DIC_A5_10 ");
            strSql.Append("LEFT JOIN V_USER M ON ASM_A1_300=M.USERID ");
            strSql.Append("LEFT JOIN PVD_A1 N ON ASM_A1_360=N.PVD_A1_10 ");
            strSql.Append("LEFT JOIN V_UDP O ON ASM_A1_390=O.USERID ");
            strSql.Append("LEFT JOIN V_USER P ON ASM_A1_490=P.USERID ");
            strSql.Append("LEFT JOIN V_DEPT Q ON ASM_A1_160=Q.DEPTID ");
            strSql.Append("WHERE ").Append(whereStr).Append(" ORDER BY ASM_A1_10 ASC");

            DataSet ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            loginUser = null;
            strSql = null;
            return ds;
        }

        /// <summary>
        /// 资产作废/待报废还原
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateAssetStatus(string assetId,string status)
        {
            // Writes status into ASM_A1_120 for one asset. On success, resultNum carries the asset
            // id rather than '1'. '-1' means no row matched and '-990' means an exception, with
            // its text in resultMsg.
            MsResult mr = new MsResult();
            try
            {
                #region sql
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ASM_A1 set ASM_A1_120 = '"+EscapeSqlLiteral(status)+"' where ASM_A1_10='"+EscapeSqlLiteral(assetId)+"'");
                #endregion

                int iResult = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (iResult > 0)
                {

                    mr.resultNum = assetId;                    
                    mr.resultMsg = "保存成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                mr.resultNum = "-990";
                mr.resultMsg = ex.Message;
            }
            return mr;
        }

        /// <summary>
        /// 资产拆分
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public MsResult SplitAsset(string assetId)
        {
            // Splits an asset whose quantity is N > 1 into N new assets of quantity 1, then
            // soft-deletes the original through Delete. For each copy it inserts through
            // addnewAsset, uses the returned resultNum as the new id to copy the original's
            // ASM_A1_40 into the new row, and calls saveAttcheFile with the new and original ids.
            // If getAssetObject returns null, the default MsResult is returned untouched.
            MsAsset ast = new MsAsset();
            MsResult mr=new MsResult();
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsOpinion opinion = new MsOpinion();
            WorkFlowInterface workflow = new WorkFlowInterface();


            ast = getAssetObject(assetId);
            if (null != ast)
            {
                // Convert.ToInt32 on a double rounds to the nearest integer, with ties going to
                // the even one: 2.5 gives 2 and 3.6 gives 4. A quantity that does not parse throws
                // here, and this method does not catch it.
                double quantity = Convert.ToDouble(ast.quantity);
                int copyCount = Convert.ToInt32(quantity);
                if (copyCount>1)
                {
                    for (int i = 0; i < copyCount; i++)
                    {
                        // The same ast object is reused for every insert. Only quantity, dic4 and
                        // assetCode are reset, so every copy otherwise carries the original's
                        // field values.
                        ast.quantity = "1";
                        ast.dic4 = "0";
                        ast.assetCode = "";//新资产编码
                        mr = addnewAsset(ast, loginUser, "");                        
                        string sql = "update ASM_A1 set ASM_A1_40=(select ASM_A1_40 from asm_a1 where asm_a1_10='" + EscapeSqlLiteral(assetId) + "') where asm_a1_10='"+mr.resultNum+"'";
                        DataAccessor.ExecuteNonQuery(sql);
                        saveAttcheFile(mr.resultNum, assetId);
                    }
                    // The MsResult returned to the caller comes from the last addnewAsset call;
                    // Delete's result is discarded.
                    Delete(assetId);
                }
                else
                {
                    mr.resultNum = "0";
                    mr.resultMsg = "资产的数量小于或等于1,不需要再拆分!";
                }
            }
            
            return mr;
        }

        /// <summary>
        /// 导出资产信息EXCEL
        /// 原因:解决大数据导出EXCEL
        /// </summary>
        /// <returns></returns>
        public void OutAstsExcel(ref StringBuilder sb, MsQuery msQuery, string operType)
        {


            // Appends to sb, without replacing it, an HTML table that a spreadsheet can open: a
            // header row of chineseName for columns flagged DIC_B1_110='1', then one row per
            // record from GetExcelAssetInfo.
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            //header
            sb.Append("<tr height=19 style='height:14.25pt'>");
            List<MsAssetDict> columns = new List<MsAssetDict>();
            //匹配资产属性
            columns = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_110='1'");
            // The header loop and the data loop both walk columns in index order, and this is what
            // keeps each value under its label.
            for (int k = 0; k < columns.Count; k++)
            {
                // The header cells are written in the same order as columns, so the data cells
                // below line up with them.
                sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");
                sb.Append(columns[k].chineseName);
                sb.Append("</td>");
            }
            sb.Append("</tr>\n");

            //查询语句            
            string strsql = BuilderSqlString(columns);

            DataSet ds = new DataSet();
            
            ds = GetExcelAssetInfo(operType, msQuery, strsql);
            if (ds.Tables.Count > 0)
            {            
                    DataTable dt = ds.Tables[0];
                    int rows = dt.Rows.Count;
                    for (int j = 0; j < rows; j++)            
                    {                
                        DataRow row = dt.Rows[j];                
                        sb.Append("<tr height=19 style='height:14.25pt'>");                
                        for (int t = 0; t < columns.Count; t++)                
                        {                    
                            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>");                    
                            // Each value is read by columnDisplayName when it is set, otherwise by
                            // engName, so the query from BuilderSqlString must return a column
                            // under that name. If it does not, the DataRow indexer throws. Values
                            // are HTML-encoded so that characters such as < or & in the data do
                            // not break the table markup.
                            if (!string.IsNullOrEmpty(columns[t].columnDisplayName))                    
                            {                        
                                sb.Append(HttpUtility.HtmlEncode(row[columns[t].columnDisplayName].ToString()));                    
                            }                    
                            else                    
                            {                        
                                sb.Append(HttpUtility.HtmlEncode(row[columns[t].engName].ToString()));                    
                            }                    
                            sb.Append("</td>");                
                        }                
                        sb.Append("</tr>\n");            
                    }            
                    sb.Append("</table>");            
                    sb.Append("</body>");            
                    sb.Append("</html>\n");        
            }
        }
    }
    
}
