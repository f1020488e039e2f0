/*
 * Saves and removes asset return records (ASM_B10 header, ASM_R10 asset links) and distribution
 * records (ASM_B2 header, ASM_R2 asset links), and updates the matching ASM_A1 asset rows in step.
 * Each write method builds a list of SQL statements in a fixed order: header insert or delete,
 * then one link row per asset, then the asset status update. It passes the whole list to
 * DataAccessor.ExecuteNonQuery in one call and maps a positive count to success and any exception
 * to resultNum "-990" with the message. The read methods join headers and links with SYS_A1,
 * SYS_A2, DIC_A5 and BAS_A1 lookups to fill MsRevert and MsDraw objects or a DataTable. Text
 * values are embedded after single quotes are doubled, and ID lists pass SafeIdList's character
 * check before going into IN clauses. The save paths need a LoginUser in the HTTP session under
 * "LogUserInfo".
 */
#region using
using System;
using System.Collections.Generic;
using System.Text;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.Message;
using System.Data;
using System.Xml.Linq;
using System.Web;
using System.Data.SqlClient;
#endregion
namespace Callemex.Asm
{
    public partial class ApplySQL:IApply
    {
        /// <summary>
        /// 根据退还申请ID删除
        /// </summary>
        /// <param name="revertId"></param>
        /// <returns></returns>
        public MsResult DeleteByRetId(string revertId)
        {
            // Deletes a return and undoes its marks on the assets. Each ASM_A1 row linked to the
            // return gets ASM_A1_370 set back to '051000' and ASM_A1_380 cleared, which reverses
            // what saveCommonRevert writes when isCheck is "0". The call returns "1" on a positive
            // affected count, "-1" otherwise and "-990" on an exception.
            MsResult msResult = new MsResult();

            try
            {
                List<string> sqlList = new List<string>();
                // GetRelationInfoByReturnIds supplies one row per linked asset, with assetsId and
                // returnId columns. If it returns null or no rows, an empty statement list is
                // passed on, and the outcome then rests on the count ExecuteNonQuery gives for it.
                DataTable dt = GetRelationInfoByReturnIds(revertId);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each linked asset adds three statements. The header delete is repeated
                        // for every row, so a return with three assets queues three identical
                        // ASM_B10 deletes. The asset ID is appended without quotes, so it must be
                        // numeric for the UPDATE to parse.
                        sqlList.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10=" + dt.Rows[i]["assetsId"].ToString());
                        sqlList.Add(" DELETE FROM ASM_R10 WHERE ASM_R10_10='" + dt.Rows[i]["assetsId"].ToString() + "' and ASM_R10_20='" + dt.Rows[i]["returnId"].ToString() + "' ");
                        sqlList.Add(" DELETE FROM ASM_B10 WHERE ASM_B10_10 = '" + dt.Rows[i]["returnId"].ToString() + "'");
                    }
                }
                // Success is judged only by a positive count from ExecuteNonQuery over the whole
                // list. resultNum is a string code here, not a record ID.
                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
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
        /// 根据流程ID删除退还申请
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteRevertByFlowId(string workFlowId)
        {
            // Deletes every return whose ASM_B10_170 equals the given workflow ID and releases its
            // assets. The three statements reach the assets through ASM_R10 and ASM_B10, so they
            // must run in the listed order. The asset update runs first because it looks up
            // ASM_R10 and ASM_B10. The link delete needs ASM_B10 to find its return IDs. The
            // header delete comes last.
            MsResult msResult = new MsResult();

            try
            {
                List<string> sqlList = new List<string>();
                // The asset reset uses the same values as DeleteByRetId: ASM_A1_370 = '051000' and
                // ASM_A1_380 = NULL.
                sqlList.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R10_10 FROM ASM_R10 WHERE ASM_R10_20=(SELECT ASM_B10_10 FROM ASM_B10 WHERE ASM_B10_170='" + EscapeSql(workFlowId) + "') )");
                sqlList.Add("DELETE ASM_R10 WHERE ASM_R10_20 IN (SELECT ASM_B10_10 FROM ASM_B10 WHERE ASM_B10_170 = '" + EscapeSql(workFlowId) + "')");
                sqlList.Add("DELETE ASM_B10 WHERE ASM_B10_170 = '" + EscapeSql(workFlowId) + "'");
                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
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
        #region 保存退还信息和发放信息
        /// <summary>
        /// 保存退用信息
        /// </summary>
        /// <param name="msRevert"></param>
        /// <returns></returns>
        private MsResult saveCommonRevert(MsRevert msRevert)
        {
            // Inserts one ASM_B10 return header, one ASM_R10 row per asset in msRevert.assetIds,
            // and an ASM_A1 update chosen by isCheck, all in one ExecuteNonQuery call. On success
            // resultNum holds the new return ID. Any exception, including a missing session user
            // or a null text field, ends in resultNum "-990".
            MsResult msResult = new MsResult();
            try
            {
                // If the session has no "LogUserInfo" entry, luser is null and the later
                // luser.UserId access throws. The catch block turns that into a "-990" result.
                LoginUser luser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string currTime = DateLib.GetSysCurDateTime(FormatType.second);
                List<string> sqlList = new List<string>();
                StringBuilder sb = new StringBuilder();

                int bRecID = 0;
                //获取系统添加的审计字段
                string[] sysField = SessionExt.GetSysFieldSQL("ASM_B10");
                CommonCodeInterface ccInterface = new CommonCodeInterface();
                string code = string.Empty;
                // The document number is generated from code type "052010" and stored in
                // ASM_B10_60, which GetAstRevInfo reads back as retRecCode.
                XElement xele = ccInterface.CreateCode("052010");
                code = ccInterface.ParseCode(xele);
                // Whatever the caller put in string100 is replaced by the current account date,
                // which is then written to ASM_B10_100.
                msRevert.string100 = new AssetBLL().GetCurrentAccountDate();
                /******** Begin:修改退還單信息,退回用户添加到退还单中 ********/
                //保存退还单主表内容
                sb.Append("INSERT INTO ASM_B10 (ASM_B10_10,ASM_B10_20,ASM_B10_30,ASM_B10_40,ASM_B10_50,ASM_B10_60,");
                sb.Append(" ASM_B10_70,ASM_B10_80,ASM_B10_90,ASM_B10_100,ASM_B10_110,ASM_B10_120,ASM_B10_130,");
                sb.Append(" ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,ASM_B10_190,ASM_B10_200,ASM_B10_210,");
                sb.Append(sysField[0]).Append(" )");
                sb.Append(" VALUES (  ");
                // bRecID is used three ways: as the header key ASM_B10_10, as ASM_R10_20 in every
                // link row, and as resultNum on success. All three must agree for GetAstRevInfo's
                // join to find the links.
                bRecID = DataUtils.GetMaxId("ASM_B10", "ASM_B10_10");
                sb.Append("'").Append(bRecID).Append("',");
                // Values are positional, so their order must match the column list. The sequence
                // is ID, 20 retUserId, 30 retDt, 40 retMemo, 50 retDeptId, 60 code, 70 status, 80
                // to 190 from the string, int and category fields, 200 the session user and 210
                // the current time. That is 21 values for 21 columns. Calling Replace on a null
                // field throws.
                sb.Append("'").Append(msRevert.retUserId.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.retDt.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.retMemo.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.retDeptId.Replace("'", "''")).Append("',");
                sb.Append("'").Append(code.Replace("'", "''")).Append("',");
                // isCheck "0" writes '105001' into ASM_B10_70 and isCheck "2" writes '105002'. The
                // same isCheck values later choose the asset update at the end of the method.
                if (msRevert.isCheck.Equals("0"))
                {
                    sb.Append("'").Append("105001").Append("',");
                }
                else if (msRevert.isCheck.Equals("2"))
                {
                    sb.Append("'").Append("105002").Append("',");
                }
                sb.Append("'").Append(msRevert.string80.Replace("'", "''")).Append("',");//退库部门
                sb.Append("'").Append(msRevert.string90.Replace("'", "''")).Append("',");//退库人
                sb.Append("'").Append(msRevert.string100.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.string110.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.string120.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.int130.Replace("'", "''")).Append("',");//接收部门
                sb.Append("'").Append(msRevert.int140.Replace("'", "''")).Append("',");//接收人
                sb.Append("'").Append(msRevert.int150.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.int160.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.int170.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.category180.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msRevert.category190.Replace("'", "''")).Append("',");
                sb.Append("'").Append(luser.UserId.Replace("'", "''")).Append("',");
                sb.Append("'").Append(currTime).Append("',");
                sb.Append(sysField[1]).Append(")");
                sqlList.Add(sb.ToString());
                // The builder is emptied so the same StringBuilder can build each link insert.
                sb.Remove(0, sb.ToString().Length);
                //单位记录ID和退还单ID
                string assetID = "";
                string currDept = string.Empty;
                string currUser = string.Empty;

                // SafeIdList throws ArgumentException for any character other than digits, comma,
                // minus, single quote or whitespace. That exception is caught below and returned
                // as "-990" with the message.
                string astIds = SafeIdList(msRevert.assetIds);
                AssetBLL amAsset = new AssetBLL();
                // The asset lookup runs before the emptiness check, so it is also called with a
                // null or empty ID list.
                DataSet ds = amAsset.GetAssetDeptUserById(astIds);
                if (!string.IsNullOrEmpty(astIds))
                {
                    // A list such as "12,15" gives one link insert per element, here for assets 12
                    // and 15.
                    string[] IDs = astIds.Split(',');
                    int IDsCount = IDs.Length;
                    for (int j = 0; j < IDsCount; j++)
                    {
                        assetID = IDs[j];
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            // DataTable.Select filters the in-memory result by asset ID. The
                            // matched row's ASM_A1_100 and ASM_A1_110 are the department and user
                            // holding the asset before the return. They are stored in ASM_R10_30
                            // and ASM_R10_40, which GetAstRevInfo joins to show the pre-return
                            // names.
                            DataRow[] row = ds.Tables[0].Select(" ASM_A1_10=" + assetID);
                            if (row.Length > 0)
                            {
                                currDept = row[0]["ASM_A1_100"].ToString();
                                currUser = row[0]["ASM_A1_110"].ToString();
                            }
                        }
                        assetID = IDs[j];
                        sb.Append("INSERT INTO ASM_R10 (ASM_R10_10,ASM_R10_20,ASM_R10_30,ASM_R10_40) VALUES (");
                        sb.Append("'").Append(assetID).Append("',");
                        sb.Append("'").Append(bRecID.ToString()).Append("',");
                        sb.Append("'").Append(currDept).Append("',");
                        sb.Append("'").Append(currUser).Append("')");
                        sqlList.Add(sb.ToString());
                        sb.Remove(0, sb.ToString().Length);
                    }
                }
                string consql = string.Empty;
                // isCheck "2" completes the return at once. The asset gets ASM_A1_120 = '001001',
                // ASM_A1_100 becomes the receiving department int130, and the user, ASM_A1_130,
                // ASM_A1_380 and ASM_A1_390 are cleared. ASM_A1_370 goes to '051000'.
                if (msRevert.isCheck.Equals("2"))
                {
                    consql = "UPDATE ASM_A1 SET  ASM_A1_120='001001',ASM_A1_130='', ASM_A1_100='" + msRevert.int130.Replace("'", "''") + "',ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' WHERE ASM_A1_10 IN (" + astIds + ")";
                }
                else if (msRevert.isCheck.Equals("0"))
                {
                    // isCheck "0" only marks the assets. ASM_A1_370 becomes '051001' and
                    // ASM_A1_380 gets '105001', the same code written to the header's ASM_B10_70.
                    // The delete methods reverse exactly these two columns.
                    consql = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='105001' WHERE ASM_A1_10 IN (" + SafeIdList(msRevert.assetIds) + ")";
                }
                sqlList.Add(consql);
                /******** End:修改退還單信息,退回用户添加到退还单中 ********/
                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultBool = true;
                    msResult.resultNum = bRecID.ToString();
                    msResult.resultMsg = "退库成功！";
                }
                else
                {
                    msResult.resultBool = false;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "退库失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;

        }
        /// <summary>
        /// 保存发放信息
        /// </summary>
        /// <param name="msDrawInfo"></param>
        /// <returns></returns>
        private MsResult saveDrawInfo(MsDraw msDrawInfo)
        {
            // Inserts one ASM_B2 distribution header, one ASM_R2 row per asset in
            // drawRel.assetIds, and, depending on the workflow type and isCheck, an ASM_A1 update.
            // On success resultNum returns the new distribution ID. Exceptions end in "-990" with
            // the message.
            MsResult msResult = new MsResult();
            try
            {
            
                string currTime = DateLib.GetSysCurDateTime(FormatType.second);
                LoginUser luser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
              
                StringBuilder sb = new StringBuilder();
                List<string> sqlList = new List<string>();
                StringBuilder sbASM_A1 = new StringBuilder();
                //获取系统添加的审计字段
                string[] sysField = SessionExt.GetSysFieldSQL("ASM_B2");
                CommonCodeInterface ccInterface = new CommonCodeInterface();
                string code = string.Empty;
                // The document number comes from code type "052009" and is stored in ASM_B2_60.
                // GetApplyInfoListForEdit reads it back as drawCode.
                XElement xele = ccInterface.CreateCode("052009");
                code = ccInterface.ParseCode(xele);
                // The caller's string100 is replaced by the current account date before it is
                // written to ASM_B2_100.
                msDrawInfo.string100 = new AssetBLL().GetCurrentAccountDate();
                /********  Begin:保存发放主表数据 ********/
                sb.Append("INSERT INTO ASM_B2 (ASM_B2_10,ASM_B2_20,ASM_B2_30,ASM_B2_40,ASM_B2_50,ASM_B2_60,ASM_B2_70,");
                sb.Append(" ASM_B2_80,ASM_B2_210,ASM_B2_220,ASM_B2_250,ASM_B2_260,");
                sb.Append(" ASM_B2_90,ASM_B2_100,ASM_B2_110,ASM_B2_120,ASM_B2_130,");
                sb.Append(" ASM_B2_140,ASM_B2_150,ASM_B2_160,ASM_B2_170,ASM_B2_180,ASM_B2_190,ASM_B2_200,");
                sb.Append(" ASM_B2_230,ASM_B2_240,ASM_B2_270,ASM_B2_280,ASM_B2_290,ASM_B2_300,");
                sb.Append(sysField[0]).Append(" )");
                sb.Append(" VALUES (  ");
                // drawID is used as the header key ASM_B2_10, as ASM_R2_20 in each link row, and
                // as resultNum on success.
                int drawID = DataUtils.GetMaxId("ASM_B2", "ASM_B2_10");
                sb.Append("'").Append(drawID.ToString().Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.drawDeptId.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.drawUserId.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.drawDt.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.drawMemo.Replace("'", "''")).Append("',");
                // ASM_B2_70 is always written as '-1'. GetApplyInfoListForEdit reads this column
                // as the workflow ID and skips workflow lookup when it is "-1".
                sb.Append("'").Append(code.Replace("'", "''")).Append("','-1',");
                // isCheck "0" and "1" put the session user and time in ASM_B2_210 and ASM_B2_220
                // and leave ASM_B2_250 and ASM_B2_260 null. isCheck "2" does the reverse. The read
                // method labels 210 and 220 as modifier and 250 and 260 as confirmer. The status
                // codes written are "0" → '104001', "1" → '104003' and "2" → '104002'.
                if (msDrawInfo.isCheck.Equals("0"))
                {
                    sb.Append("'").Append("104001").Append("',");//保存、保存并提交
                    sb.Append("'").Append(luser.UserId).Append("',");
                    sb.Append("'").Append(currTime).Append("',");
                    sb.Append("null,");
                    sb.Append("null,");
                }
                else if (msDrawInfo.isCheck.Equals("1"))
                {
                    sb.Append("'").Append("104003").Append("',");//保存、保存并退回
                    sb.Append("'").Append(luser.UserId).Append("',");
                    sb.Append("'").Append(currTime).Append("',");
                    sb.Append("null,");
                    sb.Append("null,");
                }
                else if (msDrawInfo.isCheck.Equals("2"))
                {
                    sb.Append("'").Append("104002").Append("',");//保存、保存并提交
                    sb.Append("null,");
                    sb.Append("null,");
                    sb.Append("'").Append(luser.UserId).Append("',");
                    sb.Append("'").Append(currTime).Append("',");
                }
                // From here on the values follow the column list. They are 90, 100, 110, 120 and
                // 130, then int140 to int180 for 140 to 180, category190 and category200, then
                // 230, 240, 270, 280, 290 and 300.
                sb.Append("'").Append(msDrawInfo.string90.Replace("'", "''")).Append("',");

                sb.Append("'").Append(msDrawInfo.string100.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.string110.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.string120.Replace("'", "''")).Append("',");//审批日期
                sb.Append("'").Append(msDrawInfo.string130.Replace("'", "''")).Append("',");//资产用途
                sb.Append("'").Append(msDrawInfo.int140.Replace("'", "''")).Append("',");//存放地
                sb.Append("'").Append(msDrawInfo.int150.Replace("'", "''")).Append("',");//管理部门
                sb.Append("'").Append(msDrawInfo.int160.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.int170.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.int180.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.category190.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.category200.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.string230.Replace("'", "''")).Append("',");//备注
                sb.Append("'").Append(msDrawInfo.int240.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.string270.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.string280.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.string290.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msDrawInfo.string300.Replace("'", "''")).Append("',");
                sb.Append(sysField[1]).Append(")");
                sqlList.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);
                /********  End:保存发放主表数据 ********/
                MsDrawRel drawRel = msDrawInfo.drawRel;
                // A missing drawRel is treated as an empty ID list. A non-empty list still passes
                // the character check, which throws on anything but digits, comma, minus, quote or
                // whitespace.
                string assetId = SafeIdList(drawRel != null ? drawRel.assetIds : "");
                AssetBLL amAssets = new AssetBLL();
                DataSet ds = amAssets.GetAssetDeptUserById(assetId);
                string[] assetIDs = assetId.Split(',');
                string assetID = "";
                string currDept = string.Empty;
                string currUser = string.Empty;
                #region 保存发放关系表数据
                for (int i = 0; i < assetIDs.Length; i++)
                {
                    assetID = assetIDs[i];
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // The holder before the distribution, taken from ASM_A1_100 and
                        // ASM_A1_110, is saved in ASM_R2_30 and ASM_R2_40 for each asset.
                        DataRow[] row = ds.Tables[0].Select(" ASM_A1_10=" + assetID);
                        if (row.Length > 0)
                        {
                            currDept = row[0]["ASM_A1_100"].ToString();
                            currUser = row[0]["ASM_A1_110"].ToString();
                        }
                    }
                    /********  Begin:保存发放关系表数据 ********/
                    sb.Append("INSERT INTO ASM_R2 (ASM_R2_10,ASM_R2_20,ASM_R2_30,ASM_R2_40) VALUES (");
                    sb.Append("'").Append(assetID).Append("',");
                    sb.Append("'").Append(drawID.ToString()).Append("',");
                    sb.Append("'").Append(currDept).Append("',");
                    sb.Append("'").Append(currUser).Append("')");
                    sqlList.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                    /********  End:保存发放关系表数据 ********/
                }
                #endregion
                // The workflow type of flow "041007" decides how assets change. Type "2" always
                // marks them pending with ASM_A1_370 = '051001' and ASM_A1_380 = '104001'. Any
                // other type applies isCheck: "2" assigns the assets directly, "0" marks them
                // pending the same way, and "1" leaves ASM_A1 untouched.
                WorkFlowInterface wfInterface = new WorkFlowInterface();
                string fid = "041007";
                string wfType = wfInterface.WorkFlowTypeValue(fid).pstring;
                if (wfType != "2")
                {
                    if (msDrawInfo.isCheck.Equals("2"))
                    {
                        /********  Begin:如果没有关联过工作流，那么修改相应固定资产状态 ********/
                        if (!string.IsNullOrEmpty(assetId))
                        {
                            // An empty department or user becomes "0", and "0" is then skipped, so
                            // only real values overwrite the asset. Example: drawDeptId "7" with
                            // drawUserId "" sets ASM_A1_100 = '7' and leaves ASM_A1_110 as it was.
                            string fstDeptId = !string.IsNullOrEmpty(msDrawInfo.drawDeptId) ? msDrawInfo.drawDeptId : "0";
                            string fstUserId = !string.IsNullOrEmpty(msDrawInfo.drawUserId) ? msDrawInfo.drawUserId : "0";
                            // Every optional assignment ends with a comma, and the fixed tail
                            // closes the SET list. The statement is therefore well formed
                            // whichever of the purpose (ASM_A1_510), location (ASM_A1_260), remark
                            // (ASM_A1_580) and managing department (ASM_A1_160) assignments are
                            // skipped.
                            sbASM_A1.Append("UPDATE ASM_A1 SET ASM_A1_120='001002',");
                            if (!string.IsNullOrEmpty(fstDeptId) && !fstDeptId.Equals("0"))
                            {
                                sbASM_A1.Append(" ASM_A1_100='" + fstDeptId.Replace("'", "''") + "', ");
                            }
                            if (!string.IsNullOrEmpty(fstUserId) && !fstUserId.Equals("0"))
                            {
                                sbASM_A1.Append(" ASM_A1_110='" + fstUserId.Replace("'", "''") + "', ");
                            }
                            if (!string.IsNullOrEmpty(msDrawInfo.string130) && !msDrawInfo.string130.Equals("0"))
                            {
                                sbASM_A1.Append(" ASM_A1_510='" + msDrawInfo.string130.Replace("'", "''") + "', ");
                            }
                            if (!string.IsNullOrEmpty(msDrawInfo.int140) && !msDrawInfo.int140.Equals("0"))
                            {
                                sbASM_A1.Append(" ASM_A1_260='" + msDrawInfo.int140.Replace("'", "''") + "' , ");
                            }
                            if (!string.IsNullOrEmpty(msDrawInfo.string230) && !msDrawInfo.string230.Equals("0"))
                            {
                                sbASM_A1.Append(" ASM_A1_580='" + msDrawInfo.string230.Replace("'", "''") + "' , ");
                            }
                            if (!string.IsNullOrEmpty(msDrawInfo.int150) && !msDrawInfo.int150.Equals("0"))
                            {
                                sbASM_A1.Append("ASM_A1_160='" + msDrawInfo.int150.Replace("'", "''") +"',");
                            }
                            // A directly assigned asset ends with ASM_A1_370 = '051000' and
                            // ASM_A1_380 cleared, the same state the return deletes restore.
                            sbASM_A1.Append("ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (" + assetId + ")");
                            sqlList.Add(sbASM_A1.ToString());
                            sbASM_A1.Clear();
                        }
                    }
                    else if (msDrawInfo.isCheck.Equals("0"))//只保存该数据
                    {
                            sbASM_A1.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='104001' WHERE ASM_A1_10 IN (" + assetId + ")");
                            sqlList.Add(sbASM_A1.ToString());
                            sbASM_A1.Clear();
                    }
                }
                else if (wfType == "2")
                {
                    sbASM_A1.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='104001'  WHERE ASM_A1_10 IN (" + assetId + ")");
                    sqlList.Add(sbASM_A1.ToString());
                    sbASM_A1.Clear();
                }
                // The header, link rows and any asset update run as one list. A positive count
                // returns drawID as resultNum.
                int result = DataAccessor.ExecuteNonQuery(sqlList);
                if (result > 0)
                {
                    msResult.resultBool = true;
                    msResult.resultNum = drawID.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultBool = false;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion
        #region 获取退还和发放相关信息
        /// <summary>
        /// 获取退还信息
        /// </summary>
        /// <returns></returns>
        public List<MsRevert> GetAstRevInfo(string mainAstId)
        {
            // Returns every return record that links to the given asset, with display names joined
            // in. Alias A is the receiving department from ASM_B10_130, D is the return department
            // from ASM_B10_50 and U is the returning user from ASM_B10_20. B and C are the
            // pre-return department and user from the link row. Unlike the save and delete
            // methods, exceptions go on to the caller.
            try
            {
                // The asset filter is applied twice, once in the IN subquery and once on
                // ASM_R10_10. This keeps the joined link row to the given asset's own row, so B
                // and C show that asset's previous holder. DISTINCT removes duplicate result rows.
                string sSql = " SELECT distinct ASM_B10.*,A.SYS_A2_20 AS receDeptName, B.SYS_A2_20 AS receBeforDeptName,C.SYS_A1_40 AS receBeforeUserName , U.SYS_A1_40 AS userName,D.SYS_A2_20 AS deptName  FROM ASM_B10 INNER JOIN ASM_R10 ON ASM_B10.ASM_B10_10=ASM_R10.ASM_R10_20 " +
                              " LEFT JOIN SYS_A2 A ON ASM_B10.ASM_B10_130=A.SYS_A2_10  LEFT JOIN SYS_A2 D ON ASM_B10.ASM_B10_50=D.SYS_A2_10  LEFT JOIN SYS_A1 U ON ASM_B10.ASM_B10_20=U.SYS_A1_10  LEFT JOIN SYS_A2 B ON ASM_R10.ASM_R10_30=B.SYS_A2_10  LEFT JOIN SYS_A1 C ON ASM_R10.ASM_R10_40=C.SYS_A1_10  WHERE 1=1 AND ASM_B10_10 IN (SELECT ASM_R10_20 FROM ASM_R10  WHERE ASM_R10_10='" +
                              EscapeSql(mainAstId) + "') and ASM_R10_10='" + EscapeSql(mainAstId) + "'";
                List<MsRevert> revList = new List<MsRevert>();
                MsRevert revert;
                using (IDataReader reader = DataAccessor.ExecuteReader(sSql))
                {
                    while (reader.Read())
                    {
                        revert = new MsRevert();
                        revert.retRecId = reader["ASM_B10_10"].ToString();//退还单ID
                        revert.retUserId = reader["ASM_B10_20"].ToString();//退还人id
                        revert.retDeptName = reader["deptName"].ToString();//退还部门
                        revert.retUserName = reader["userName"].ToString();//退还人name
                        revert.retDt = reader["ASM_B10_30"].ToString();//退还日期
                        revert.retMemo = reader["ASM_B10_40"].ToString();//退还备注
                        revert.retDeptId = reader["ASM_B10_50"].ToString();//退还部门Id
                        revert.retRecCode = reader["ASM_B10_60"].ToString();//单据编号

                        // On this read path string80, string90 and string100 hold joined display
                        // names. saveCommonRevert writes those same properties as raw values into
                        // ASM_B10_80, ASM_B10_90 and ASM_B10_100 (string100 being the account
                        // date), so the meaning of these properties depends on which method filled
                        // them.
                        revert.int130 = reader["ASM_B10_130"].ToString();// 当前使用部门
                        revert.string80 = reader["receDeptName"].ToString();// 当前使用部门
                        revert.int140 = reader["ASM_B10_140"].ToString();// 当前使用人
                        revert.string90 = reader["receBeforeUserName"].ToString();// 当前使用人
                        revert.int150 = reader["ASM_B10_150"].ToString();// 退回前使用部门
                        revert.string100 = reader["receBeforDeptName"].ToString();// 退回前使用部门
                        revList.Add(revert);
                    }
                }
                return revList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// 根据申领单号获取发放关联的相关信息
        /// </summary>
        /// <param name="flitIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByApplyIds(string flitIds)
        {
            // Returns one row per distribution and asset link for the given distribution IDs. A
            // null or empty list returns null without querying. Because of the LEFT JOIN, a
            // distribution with no links still yields one row with a null assetsId. Non-numeric
            // IDs make SafeIdList throw, and the exception reaches the caller.
            try
            {
                DataTable dt = null;
                if (!string.IsNullOrEmpty(flitIds))
                {
                    string sql = "SELECT ASM_R2_10 AS assetsId,ASM_R2_20 AS applyId,  ASM_B2_20 as acceptUseDeptId ,ASM_B2_30 as acceptUserId,ASM_B2_130,ASM_B2_140,ASM_B2_150,ASM_B2_230   from ASM_B2 LEFT JOIN ASM_R2 ON ASM_R2_20=ASM_B2_10   where ASM_B2_10 IN (" + SafeIdList(flitIds) + ")";
                    dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion
        #region 获取流程申请数据需要的表格字段
        /// <summary>
        /// 根据申领ID获取申领数据
        /// </summary>
        /// <param name="drawId"></param>
        /// <returns></returns>
        public List<MsDraw> GetApplyInfoListForEdit(string drawId)
        {
            // Loads the distribution headers for a comma-separated ID list, with joined names for
            // the receiving department and user, location, managing department, state, confirmer
            // and modifier. For workflow type "2" it also fills the current workflow step fields.
            try
            {
                List<MsDraw> msDrawList = new List<MsDraw>();
                string sql = "  select ASM_B2_10, ASM_B2_20, ASM_B2_30,C.SYS_A2_20 AS acceptDeptName,"
                          + "  A.SYS_A1_40 AS acceptUserName, ASM_B2_40, ASM_B2_50, ASM_B2_60, "
                          + "   ASM_B2_70, ASM_B2_80, ASM_B2_90, ASM_B2_100, ASM_B2_110, "
                          + "  ASM_B2_90 AS pizhunren, ASM_B2_120 AS pizhunDate,ASM_B2_130 AS zcyongtu, "
                          + "   ASM_B2_140 AS saveAddressId,D.DIC_A5_40 AS saveAddress, ASM_B2_150 AS manageDeptId,  "
                          + "   M.SYS_A2_20 AS manageDeptName,B1.BAS_A1_40 AS drawStateName,ASM_B2_60 AS drawCode, "
                          + "   ASM_B2_160, ASM_B2_170, ASM_B2_180, ASM_B2_190, ASM_B2_200, ASM_B2_210,  "
                          + "   ASM_B2_220, ASM_B2_230, ASM_B2_240, ASM_B2_250, ASM_B2_260, ASM_B2_270,   "
                          + "   ASM_B2_280, ASM_B2_290, ASM_B2_300 ,E.SYS_A1_40 AS confirmUser,F.SYS_A1_40 AS updateUser  "
                          + "   from ASM_B2 B left join SYS_A1 A ON A.SYS_A1_10=B.ASM_B2_30  "
                          + "   LEFT JOIN SYS_A2 C ON C.SYS_A2_10=B.ASM_B2_20  "
                          + "   LEFT JOIN DIC_A5 D ON D.DIC_A5_10=B.ASM_B2_140 "
                          + " LEFT JOIN SYS_A2 M ON M.SYS_A2_10=B.ASM_B2_150 "
                          + "  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B2_80  "
                          + "  LEFT JOIN SYS_A1 E ON E.SYS_A1_10=ASM_B2_250   "
                          + "  LEFT JOIN SYS_A1 F ON F.SYS_A1_10=ASM_B2_210   "
                          + "  WHERE ASM_B2_10 in (" + SafeIdList(drawId) + ")";
                using (IDataReader reader = DataAccessor.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        MsDraw msDraw = new MsDraw();
                        msDraw.drawRecId = reader["ASM_B2_10"].ToString();
                        msDraw.drawDeptId = reader["ASM_B2_20"].ToString();
                        msDraw.drawDeptName = reader["acceptDeptName"].ToString();
                        msDraw.drawUserId = reader["ASM_B2_30"].ToString();
                        msDraw.drawUserName = reader["acceptUserName"].ToString();
                        msDraw.drawDt = reader["ASM_B2_40"].ToString();
                        msDraw.drawMemo = reader["ASM_B2_50"].ToString();
                        msDraw.drawCode = reader["ASM_B2_60"].ToString();

                        // ASM_B2_70 holds the workflow ID. saveDrawInfo writes '-1' here, and the
                        // check further down treats that as having no workflow.
                        msDraw.currWfmId = reader["ASM_B2_70"].ToString();// 工作流id
                        msDraw.drawState = reader["ASM_B2_80"].ToString();// 发放状态
                        msDraw.string90 = reader["ASM_B2_90"].ToString();// 审核人
                        msDraw.string100 = reader["ASM_B2_100"].ToString();// 会计期间
                        msDraw.string110 = reader["ASM_B2_110"].ToString();// 账簿
                        msDraw.string120 = reader["pizhunDate"].ToString();// 审批日期
                        msDraw.string130 = reader["zcyongtu"].ToString();// 资产用途
                        msDraw.int140 = reader["saveAddressId"].ToString();// 存放地
                        msDraw.saveAddressName = reader["saveAddress"].ToString();// 存放地
                        msDraw.int150 = reader["manageDeptId"].ToString();// 管理部门
                        msDraw.manageDeptName = reader["manageDeptName"].ToString();// 管理部门
                        msDraw.drawStateName = reader["drawStateName"].ToString();
                        msDraw.drawCode = reader["drawCode"].ToString();
                        msDraw.int160 = reader["ASM_B2_160"].ToString();//确认状态（1/0/-1）
                        msDraw.int170 = reader["ASM_B2_170"].ToString();// 单据状态(详见编码)
                        msDraw.int180 = reader["ASM_B2_180"].ToString();//单据类型
                        msDraw.category190 = reader["ASM_B2_190"].ToString();// 添加IP
                        msDraw.category200 = reader["ASM_B2_200"].ToString();// 添加MAC
                        msDraw.modifyUserId = reader["ASM_B2_210"].ToString();//修改人ID
                        msDraw.modifyDate = reader["ASM_B2_220"].ToString();// 修改日期时间
                        msDraw.modifyUserName = reader["updateUser"].ToString();//修改人名称

                        msDraw.string230 = reader["ASM_B2_230"].ToString();//备注备用
                        msDraw.int240 = reader["ASM_B2_240"].ToString();// 确认标识
                        msDraw.int250 = reader["ASM_B2_250"].ToString();//确认人
                        msDraw.int250Name = reader["confirmUser"].ToString();//确认人名称
                        msDraw.string260 = reader["ASM_B2_260"].ToString();//确认日期
                        msDraw.string270 = reader["ASM_B2_270"].ToString();// 字段备用
                        msDraw.string280 = reader["ASM_B2_280"].ToString();// 字段备用
                        msDraw.string290 = reader["ASM_B2_290"].ToString();// 字段备用
                        msDraw.string300 = reader["ASM_B2_300"].ToString();// 字段备用
                        // The session user, the permitted workflow list and the workflow type are
                        // fetched again for every row read. With no session user, the cast gives
                        // null before GetAuditPrv is called.
                        LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                        String fstId = "041007";
                        WorkFlowInterface wfInterface = new WorkFlowInterface();
                        List<MsWorkFlow> wfList = new List<MsWorkFlow>();
                        wfList = wfInterface.GetAuditPrv(loginUser, fstId, "");//获取当前权限下可用的流程信息
                        //获取该层级的流程类型 判断是否是业务决定状态流程
                        string wfType = wfInterface.WorkFlowTypeValue(fstId).pstring;
                        // Workflow details are only looked up when flow "041007" is type "2" and
                        // the row's workflow ID is not empty, "0" or "-1". Otherwise the step
                        // fields keep their defaults.
                        if (wfType.Equals("2"))
                        {
                            MsWorkFlow msWorkFlow = new MsWorkFlow();
                            String wfId = reader["ASM_B2_70"].ToString();
                            if (!string.IsNullOrEmpty(wfId) && wfId != "0" && wfId != "-1")
                            {
                                // The workflow is found within the list the current user is
                                // allowed to audit. Its first node supplies the status, active
                                // step name and step ID. The step flag, category code string and
                                // step type are worked out from the whole node list and the flow
                                // status.
                                msWorkFlow = wfInterface.ShowMsWorkFlowById(wfList, wfId);
                                //当流程中步骤到限定程度，可以知道，接下来的操作，用于分权判断
                                List<MsFlowNode> nodeList = new List<MsFlowNode>();
                                nodeList = msWorkFlow.msFlowNodeList;
                                if (nodeList != null && nodeList.Count > 0)
                                {
                                    msDraw.currWfmStatus = nodeList[0].currWfmStatus;
                                    msDraw.activeTacheName = nodeList[0].activeTacheName;
                                    msDraw.tacheId = nodeList[0].tacheId;
                                    msDraw.tacheFlag = wfInterface.GetTacheFlag(nodeList, msWorkFlow.flowStatus);
                                    msDraw.categoryCode1 = wfInterface.GetCategoryCodeString(nodeList);
                                    msDraw.tacheType = wfInterface.GetTacheType(nodeList, msWorkFlow.flowStatus);
                                }
                            }
                        }
                        msDrawList.Add(msDraw);
                    }
                }
                return msDrawList;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // A null value stays null. Otherwise each single quote is doubled, so "O'Neil" becomes
            // "O''Neil" and fits inside a quoted SQL literal.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 校验ID列表，仅允许数字、负号、逗号、单引号和空白
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SafeIdList(string ids)
        {
            // A null or empty input is returned unchanged. Callers then test it, as
            // saveCommonRevert does, or pass it on, as GetRelationInfoByApplyIds avoids by
            // checking first.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            // Every character is checked and the input is returned as is, without trimming or
            // reformatting. "3, 17,-1" passes unchanged, while "3;x" throws ArgumentException with
            // a format message.
            foreach (char c in ids)
            {
                if ((c < '0' || c > '9') && c != ',' && c != '-' && c != '\'' && !char.IsWhiteSpace(c))
                {
                    throw new ArgumentException("ID列表格式不正确");
                }
            }
            return ids;
        }

    }
}
