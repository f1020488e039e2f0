/*
 * Builds and runs raw SQL for asset draw (ASM_B2) and revert (ASM_B10) requests. The detail
 * queries join each request to its assets through ASM_R2 or ASM_R10, filtered by caller text plus
 * the session user's menu data right. The creation methods share one pattern: a new code from the
 * code service, a new id from GetMaxId, a queued header INSERT, then per asset a link INSERT and a
 * status UPDATE, all run in one ExecuteNonQuery call. IsCheckAsset and GetStatusById gate each
 * asset, and one failing asset empties the batch so nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Interface;
using System.Xml.Linq;
using System.Web;
namespace Callemex.Asm
{
    public partial class ApplySQL : IApply
    {
         
        /// <summary>
        /// 领用申请明细查询
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public System.Data.DataSet GetApplyDetail(MsQuery msQuery)
        {
            try
            {
                SysCommonInterface sysCommon = new SysCommonInterface();
                SysRightInterface sysRight = new SysRightInterface();
                WorkFlowInterface wfInterface = new WorkFlowInterface();

                // Needs a web request with session state holding the logged-in user under
                // LogUserInfo; with no current HttpContext this line throws a
                // NullReferenceException.
                LoginUser loginuser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                // sqlRight is a predicate appended after the caller's filter, which limits the
                // rows to what the user's menu data right allows.
                string sqlRight = sysRight.SysMenuDataRight(loginuser, msQuery.menuId, "1");//获取权限 

                string query = msQuery.queryText;
                //将结果集的列通过别名设成一致的
                if (!string.IsNullOrEmpty(query))
                {
                    // Callers write tokens such as $$drawUserId$$ so one query text serves both
                    // request kinds; here they become the ASM_B2 user, department and date
                    // columns, while GetRevertDetail maps the same roles to ASM_B10 columns.
                    query = query.Replace("$$drawUserId$$", "ASM_B2_30");
                    query = query.Replace("$$drawDeptId$$", "ASM_B2_20");
                    query = query.Replace("$$drawDt$$", "ASM_B2_40");
                }


                StringBuilder sbSql = new StringBuilder();
                // ID joins asset id and request id, for example asset 15 in request 7 gives 15_7,
                // so each asset-request pair has its own key even when a request holds several
                // assets.
                sbSql.Append(" SELECT  cast(ASM_A1_10 AS VARCHAR(10))+'_'+cast(B.ASM_B2_10 AS VARCHAR(10)) AS ID, ");
                sbSql.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
                sbSql.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B2_60 AS APPLYCODE,B.ASM_B2_10 as APPLYID,");
                sbSql.Append(" S2.SYS_A2_20 AS APPLYDEPTNAME,S1.SYS_A1_40 AS APPLYUSERNAME,B.ASM_B2_40 AS APPLYDATE,");
                sbSql.Append(" B.ASM_B2_50 AS APPLYMEMO,C.BAS_A1_40 AS APPLYSTATE FROM ASM_A1 A");
                sbSql.Append(" LEFT JOIN ASM_R2 R ON R.ASM_R2_10=A.ASM_A1_10");
                // Although the request table is right-joined, the A.ASM_A1_70='0' condition below
                // drops any row without a linked asset, because a null column never equals '0'; in
                // effect only requests with at least one such asset appear, one row per asset.
                sbSql.Append(" RIGHT JOIN ASM_B2 B ON B.ASM_B2_10=R.ASM_R2_20");
                sbSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B2_20 = S2.SYS_A2_10 ");
                sbSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B2_30 = S1.SYS_A1_10 ");
                // ASM_B2_80 is the column NewWebApply fills with 104001; its BAS_A1 match supplies
                // the APPLYSTATE text.
                sbSql.Append(" LEFT JOIN BAS_A1 C ON ASM_B2_80 = C.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10");
                sbSql.Append(" WHERE A.ASM_A1_70='0' AND ");
                // queryText sits between two ANDs, so it must be a complete predicate such as 1=1
                // when nothing is to be filtered.
                sbSql.Append(query).Append(" AND ").Append(sqlRight);
                sbSql.Append(" ORDER BY B.ASM_B2_60 DESC");

                return DataAccessor.ExecuteDataSet(sbSql.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 退库申请明细查询
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public System.Data.DataSet GetRevertDetail(MsQuery msQuery)
        {

            try
            {
                SysCommonInterface sysCommon = new SysCommonInterface();
                SysRightInterface sysRight = new SysRightInterface();
                WorkFlowInterface wfInterface = new WorkFlowInterface();

                LoginUser loginuser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string sqlRight = sysRight.SysMenuDataRight(loginuser, msQuery.menuId, "1");//获取权限 

                string query = msQuery.queryText;
                //将结果集的列通过别名设成一致的
                if (!string.IsNullOrEmpty(query))
                {
                    // Same token scheme as GetApplyDetail, mapped to the revert header: ASM_B10_20
                    // holds the returning user and ASM_B10_50 the department, which
                    // NewWebAppRevert fills from the login user and department.
                    query = query.Replace("$$revertUserId$$", "ASM_B10_20");
                    query = query.Replace("$$revertDeptId$$", "ASM_B10_50");
                    query = query.Replace("$$revertDt$$", "ASM_B10_30");
                }


                StringBuilder sbSql = new StringBuilder();
                // Same asset_request key as the draw query, built from ASM_B10_10 instead of
                // ASM_B2_10.
                sbSql.Append(" SELECT  cast(ASM_A1_10 AS VARCHAR(10))+'_'+cast(B.ASM_B10_10 AS VARCHAR(10)) AS ID, ");
                sbSql.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
                sbSql.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B10_60 AS REVERTCODE,B.ASM_B10_10 AS REVERTID,");
                sbSql.Append(" S2.SYS_A2_20 AS REVERTEPTNAME,S1.SYS_A1_40 AS REVERTUSERNAME,B.ASM_B10_30 AS REVERTDATE,");
                sbSql.Append(" B.ASM_B10_40 AS REVERTMEMO,C.BAS_A1_40 AS REVERTSTATE FROM ASM_A1 A");
                sbSql.Append(" LEFT JOIN ASM_R10 R ON R.ASM_R10_10=A.ASM_A1_10");
                sbSql.Append(" RIGHT JOIN ASM_B10 B ON B.ASM_B10_10=R.ASM_R10_20");
                sbSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B10_50 = S2.SYS_A2_10 ");
                sbSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B10_20 = S1.SYS_A1_10 ");
                // ASM_B10_70 holds the 105001 written by NewWebAppRevert, and its BAS_A1 match
                // gives REVERTSTATE.
                sbSql.Append(" LEFT JOIN BAS_A1 C ON ASM_B10_70 = C.BAS_A1_30 ");
                sbSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10");
                sbSql.Append(" WHERE A.ASM_A1_70='0' AND ");
                sbSql.Append(query).Append(" AND ").Append(sqlRight);
                // Unlike the draw query, rows are ordered by revert date, newest first, rather
                // than by code.
                sbSql.Append(" ORDER BY B.ASM_B10_30 DESC");
                
                  return DataAccessor.ExecuteDataSet(sbSql.ToString());
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 资产领用,创建新记录
        /// </summary>
        /// <param name="msDrawInfo">领用基本信息</param>
        /// <param name="loginUserId">登录人ID</param>
        /// <returns></returns>
        public List<string> NewWebApply(MsDraw msDrawInfo, string loginUserId)
        {
            List<string> listRes = new List<string>();
            StringBuilder sbSql = new StringBuilder();
            List<string> listDBStr = new List<string>();
            StringBuilder sbBatchSql = new StringBuilder();
            //创建ASM编码
            CommonCodeInterface codeInterface = new CommonCodeInterface();
            string drawCode = string.Empty;//领用编码
            // The draw code comes from code rule 052009 and is stored in ASM_B2_60, the APPLYCODE
            // column GetApplyDetail sorts on.
            XElement xeSet = codeInterface.CreateCode("052009");
            drawCode = codeInterface.ParseCode(xeSet);

            // Whatever the caller put in string100 is replaced with the current account date,
            // which is then written to ASM_B2_100.
            msDrawInfo.string100 = new AssetBLL().GetCurrentAccountDate();

            // With isCheck forced to 0, the status step after the asset loop takes the empty
            // workflow branch, so the batch ends with the last per-asset update.
            msDrawInfo.isCheck = "0";//可以直接生成流程

            // The value list below must keep the order of these 30 columns. Each caller field is
            // quoted with its own quotes doubled, and every field read with Replace must be
            // non-null, or a NullReferenceException is thrown before anything is queued.
            sbSql.Append("INSERT INTO ASM_B2 (ASM_B2_10,ASM_B2_20,ASM_B2_30,ASM_B2_40,ASM_B2_50,ASM_B2_60,");
            sbSql.Append(" ASM_B2_70,ASM_B2_80,ASM_B2_90,ASM_B2_100,ASM_B2_110,ASM_B2_120,ASM_B2_130,");
            sbSql.Append(" ASM_B2_140,ASM_B2_150,ASM_B2_160,ASM_B2_170,ASM_B2_180,ASM_B2_190,ASM_B2_200,ASM_B2_210,ASM_B2_220,");
            sbSql.Append(" ASM_B2_230,ASM_B2_240,ASM_B2_250,ASM_B2_260,ASM_B2_270,ASM_B2_280,ASM_B2_290,ASM_B2_300");
            sbSql.Append(" ) VALUES (  ");

            // The new id is read before any INSERT runs; it is reused as ASM_R2_20 in every link
            // row and returned as the first string on success.
            int masterId = DataUtils.GetMaxId("ASM_B2", "ASM_B2_10");
            sbSql.Append("'").Append(masterId.ToString().Replace("'", "''")).Append("',");//自动编号
            sbSql.Append("'").Append(msDrawInfo.drawDeptId.Replace("'", "''")).Append("',");//领用部门ID
            sbSql.Append("'").Append(msDrawInfo.drawUserId.Replace("'", "''")).Append("',");//领用人ID
            sbSql.Append("'").Append(msDrawInfo.drawDt.Replace("'", "''")).Append("',");//领用日期
            sbSql.Append("'").Append(msDrawInfo.drawMemo.Replace("'", "''")).Append("',");//备注
            // After the code, the literal -1 fills ASM_B2_70; the next line puts 104001 into
            // ASM_B2_80.
            sbSql.Append("'").Append(drawCode.Replace("'", "''")).Append("','-1',");//编码
            sbSql.Append("'").Append("104001").Append("',");//流程
            sbSql.Append("'").Append(msDrawInfo.string90.Replace("'", "''")).Append("',");//请示人
            sbSql.Append("'").Append(msDrawInfo.string100.Replace("'", "''")).Append("',");//请示日期
            sbSql.Append("'").Append(msDrawInfo.string110.Replace("'", "''")).Append("',");//批准人
            sbSql.Append("'").Append(msDrawInfo.string120.Replace("'", "''")).Append("',");//批准日期
            sbSql.Append("'").Append(msDrawInfo.string130.Replace("'", "''")).Append("',");//领用用途
            sbSql.Append("'").Append(msDrawInfo.int140.Replace("'", "''")).Append("',");//使用场所
            sbSql.Append("'").Append(msDrawInfo.int150.Replace("'", "''")).Append("',");//领用部门
            sbSql.Append("'").Append(msDrawInfo.int160.Replace("'", "''")).Append("',");//领用人
            sbSql.Append("'").Append(msDrawInfo.int170.Replace("'", "''")).Append("',");//存放地点

            sbSql.Append("'").Append(msDrawInfo.int180.Replace("'", "''")).Append("',");//工程编号
            sbSql.Append("'").Append(msDrawInfo.category190.Replace("'", "''")).Append("',");//工程项目
            sbSql.Append("'").Append(msDrawInfo.category200.Replace("'", "''")).Append("',");//承包商
            sbSql.Append("'").Append(loginUserId).Append("',");//登记人ID
            // Registration time is the server's local time in DateTime.ToString form, so its text
            // follows the current culture.
            sbSql.Append("'").Append(System.DateTime.Now.ToString()).Append("',");//登记日期
            sbSql.Append("'").Append(msDrawInfo.string230.Replace("'", "''")).Append("',");//更换方式
            sbSql.Append("'").Append(msDrawInfo.int240.Replace("'", "''")).Append("',");//更换数量
            sbSql.Append("'").Append(msDrawInfo.int250.Replace("'", "''")).Append("',");//更换的配件ID
            sbSql.Append("'").Append(msDrawInfo.string260.Replace("'", "''")).Append("',");//资产编号
            sbSql.Append("'").Append(msDrawInfo.string270.Replace("'", "''")).Append("',");//资产名称
            sbSql.Append("'").Append(msDrawInfo.string280.Replace("'", "''")).Append("',");//规格型号
            sbSql.Append("'").Append(msDrawInfo.string290.Replace("'", "''")).Append("',");//供应商
            sbSql.Append("'").Append(msDrawInfo.string300.Replace("'", "''")).Append("' )");//资产IDS
            listDBStr.Add(sbSql.ToString());
            // Emptying the builder lets the loop reuse it for one link INSERT per asset.
            sbSql.Remove(0, sbSql.ToString().Length);

            //领用关联资产(ASM_R2)
            MsDrawRel msDrawRel = msDrawInfo.drawRel;
            // A missing drawRel is treated as an empty asset list instead of throwing here.
            string assetArray = msDrawRel != null ? msDrawRel.assetIds : "";
            // The loop reads ASM_A1_100 and ASM_A1_110 for each nonzero id from the first table of
            // this DataSet, so those ids need no query of their own.
            System.Data.DataSet dsAsset = new AssetBLL().GetAssetDeptUserById(assetArray);

            string[] assetIds = (assetArray).Split(',');
            string assetId = "";
            string deptKeeperId = string.Empty;
            string keeperId = string.Empty;

            // string300 is read as a comma list parallel to assetIds: entry i is the asset code
            // used when id i is 0. If any id is 0, this list needs at least that many entries, or
            // assetCode[i] throws IndexOutOfRangeException.
            string[] assetCode = msDrawInfo.string300.Split(',');

            for (int i = 0; i < assetIds.Length; i++)
            {
                assetId = assetIds[i];
                // A nonzero id takes department and keeper from the prefetched DataSet; if no row
                // matches, the values from the previous asset stay in place.
                if (assetId != "0")
                {
                    if (null != dsAsset && dsAsset.Tables.Count > 0)
                    {
                        System.Data.DataRow[] drAsset = dsAsset.Tables[0].Select(" ASM_A1_10=" + assetId);
                        if (drAsset.Length > 0)
                        {
                            deptKeeperId = drAsset[0]["ASM_A1_100"].ToString();
                            keeperId = drAsset[0]["ASM_A1_110"].ToString();
                            
                        }
                    }

                }
                else if (assetId == "0" && assetCode[i] != "")
                {
                    // An id of 0 is resolved by asset code (ASM_A1_20) among rows with ASM_A1_70
                    // of 0; the loop keeps the last matching row, and with no match the id stays
                    // 0.
                    System.Data.IDataReader idr = DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + assetCode[i].Replace("'", "''") + "'");
                    while (idr.Read())
                    {
                        assetId = idr["asm_a1_10"].ToString();
                        deptKeeperId = idr["ASM_A1_100"].ToString();
                        keeperId = idr["ASM_A1_110"].ToString();
                    }
                    idr.Close();
                }

                // ASM_R2_10 is the asset and ASM_R2_20 the request id, the pair GetApplyDetail
                // joins on.
                sbSql.Append("INSERT INTO ASM_R2 (ASM_R2_10,ASM_R2_20,ASM_R2_30,ASM_R2_40) VALUES (");
                sbSql.Append("'").Append(assetId).Append("',");//资产ID
                sbSql.Append("'").Append(masterId.ToString()).Append("',");//主表ID
                sbSql.Append("'").Append(deptKeeperId).Append("',");//领用使用人
                sbSql.Append("'").Append(keeperId).Append("')");//保管人

                // The asset must exist with ASM_A1_70 of '0' and have ASM_A1_120 of 001001. The &&
                // matters: GetStatusById does not parse the id itself, so it runs only after
                // IsCheckAsset has confirmed an integer id.
                if (IsCheckAsset(assetId) && GetStatusById(assetId) == "001001")
                {
                    // Each accepted asset queues its link row followed by its own UPDATE setting
                    // ASM_A1_370 to 051001.
                    listDBStr.Add(sbSql.ToString());
                    //更新子表领用状态为审批中
                    sbBatchSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetId + ")");
                    listDBStr.Add(sbBatchSql.ToString());
                    sbBatchSql.Clear();
                }
                else
                {
                    // A rejected asset clears everything queued so far, header included, and ends
                    // the loop. Example: ids 5,9 where asset 9 has another status leave nothing
                    // written, even though 5 passed, and the caller gets -1.
                    listDBStr.Clear();
                    break;
                }
                sbSql.Remove(0, sbSql.ToString().Length);
            }
           
           
            string wfType = "";
            //判断流程状态
            if (wfType != "2")
            {
                if (msDrawInfo.isCheck.Equals("2"))
                {//直接更新状态
                    if (!string.IsNullOrEmpty(assetArray))
                    {

                        // Empty department or user ids become 0, which the checks below skip, so
                        // those asset columns keep their current values.
                        string strDeptId = !string.IsNullOrEmpty(msDrawInfo.drawDeptId) ? msDrawInfo.drawDeptId : "0";
                        string strDrawUserId = !string.IsNullOrEmpty(msDrawInfo.drawUserId) ? msDrawInfo.drawUserId : "0";

                        // This direct path sets ASM_A1_120 to 001002, the status NewWebAppRevert
                        // requires, and fills only the optional columns that are non-empty and not
                        // 0. Each optional assignment ends with a comma so the fixed ASM_A1_370
                        // assignment always closes the SET list.
                        sbBatchSql.Append("UPDATE ASM_A1 SET ASM_A1_120='001002',");
                        if (!string.IsNullOrEmpty(strDeptId) && !strDeptId.Equals("0"))
                        {
                            sbBatchSql.Append(" ASM_A1_100='" + strDeptId + "', ");//部门
                        }
                        if (!string.IsNullOrEmpty(strDrawUserId) && !strDrawUserId.Equals("0"))
                        {
                            sbBatchSql.Append(" ASM_A1_110='" + strDrawUserId + "', ");//领用人
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.string130) && !msDrawInfo.string130.Equals("0"))
                        {
                            sbBatchSql.Append(" ASM_A1_510='" + msDrawInfo.string130.Replace("'", "''") + "', ");//领用用途
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int140) && !msDrawInfo.int140.Equals("0"))
                        {
                            sbBatchSql.Append(" ASM_A1_260='" + msDrawInfo.int140.Replace("'", "''") + "' , ");//使用场所
                        }

                        if (!string.IsNullOrEmpty(msDrawInfo.string230) && !msDrawInfo.string230.Equals("0"))
                        {
                            sbBatchSql.Append(" ASM_A1_580='" + msDrawInfo.string230.Replace("'", "''") + "' , ");//更换方式
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int150) && !msDrawInfo.int150.Equals("0"))
                        {
                            sbBatchSql.Append("ASM_A1_160='" + msDrawInfo.int150.Replace("'", "''") + "',");//领用部门
                        }


                        sbBatchSql.Append("ASM_A1_370='051000' WHERE ASM_A1_10 IN (" + assetArray + ")");

                        listDBStr.Add(sbBatchSql.ToString());
                        sbBatchSql.Clear();
                    }
                }
                else if (msDrawInfo.isCheck.Equals("0"))
                {//通过流程更新
                }
            }
            else if (wfType == "2")
            {//工作流处理完成后的业务数据更新

                sbBatchSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetArray + ")");
                listDBStr.Add(sbBatchSql.ToString());
                sbBatchSql.Clear();
            }

            // All queued statements go to DataAccessor in one call; a list emptied by a rejected
            // asset gives -1 without touching the database.
            int rowCount = listDBStr.Count > 0 ? DataAccessor.ExecuteNonQuery(listDBStr) : -1;
            if (rowCount > 0)
            {
                // On success the result is request id then message; on failure it is -1 then
                // message, so callers test the first entry.
                listRes.Add(masterId.ToString());
                listRes.Add("保存成功!");

            }
            else
            {
                listRes.Add("-1");
                listRes.Add("操作失败:服务器忙,请稍后再试!");
            }
            return listRes;
        }


        /// <summary>
        /// 资产退库，创建新记录
        /// </summary>
        /// <param name="msRevert">退库基本信息</param>
        /// <param name="loginUserId">登录人ID</param>
        /// <param name="loginDeptId">登录部门ID</param>
        /// <returns></returns>
        public List<string> NewWebAppRevert(MsRevert msRevert, string loginUserId, string loginDeptId)
        {
            List<string> listRes = new List<string>();
            List<string> listDBStr = new List<string>();
            StringBuilder sbSql = new StringBuilder();
            int masterId = 0;
            // Forced to 0, so the direct status reset after the loop is not taken in this method.
            msRevert.isCheck = "0";//可以直接生成流程

            //创建ASM编码
            CommonCodeInterface codeInterface = new CommonCodeInterface();
            string retCode = string.Empty;//归还编码
            // Revert codes come from rule 052010 and are stored in ASM_B10_60, the REVERTCODE
            // column.
            XElement xeSet = codeInterface.CreateCode("052010");
            retCode = codeInterface.ParseCode(xeSet);

            // The current account date replaces string100 and is written into ASM_B10_100.
            msRevert.string100 = new AssetBLL().GetCurrentAccountDate();

            // Values follow these 21 columns in order. The returning user and department come from
            // the login arguments, not from msRevert, and every msRevert field read with Replace
            // must be non-null.
            sbSql.Append("INSERT INTO ASM_B10 (ASM_B10_10,ASM_B10_20,ASM_B10_30,ASM_B10_40,ASM_B10_50,ASM_B10_60,");
            sbSql.Append(" ASM_B10_70,ASM_B10_80,ASM_B10_90,ASM_B10_100,ASM_B10_110,ASM_B10_120,ASM_B10_130,");
            sbSql.Append(" ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,ASM_B10_190,ASM_B10_200,ASM_B10_210 ");
            sbSql.Append(" )  VALUES (  ");

            // Read before the batch runs; reused as ASM_R10_20 in each link row and returned first
            // on success.
            masterId = DataUtils.GetMaxId("ASM_B10", "ASM_B10_10");

            sbSql.Append("'").Append(masterId).Append("',");//自动编号
            sbSql.Append("'").Append(loginUserId.Replace("'", "''")).Append("',");//归还人ID
            sbSql.Append("'").Append(msRevert.retDt.Replace("'", "''")).Append("',");//归还日期
            sbSql.Append("'").Append(msRevert.retMemo.Replace("'", "''")).Append("',");//备注
            sbSql.Append("'").Append(loginDeptId.Replace("'", "''")).Append("',");//部门
            sbSql.Append("'").Append(retCode.Replace("'", "''")).Append("',");//退库编码
            sbSql.Append("'").Append("105001").Append("',");//流程
            sbSql.Append("'").Append(msRevert.string80.Replace("'", "''")).Append("',");//请示人
            sbSql.Append("'").Append(msRevert.string90.Replace("'", "''")).Append("',");//请示日期
            sbSql.Append("'").Append(msRevert.string100.Replace("'", "''")).Append("',");//批准人
            sbSql.Append("'").Append(msRevert.string110.Replace("'", "''")).Append("',");//批准日期
            sbSql.Append("'").Append(msRevert.string120.Replace("'", "''")).Append("',");//退库资产ids
            sbSql.Append("'").Append(msRevert.int130.Replace("'", "''")).Append("',");//审批人
            sbSql.Append("'").Append(msRevert.int140.Replace("'", "''")).Append("',");//审批意见
            sbSql.Append("'").Append(msRevert.int150.Replace("'", "''")).Append("',");//审批日期
            sbSql.Append("'").Append(msRevert.int160.Replace("'", "''")).Append("',");//库管
            sbSql.Append("'").Append(msRevert.int170.Replace("'", "''")).Append("',");//落实意见
            sbSql.Append("'").Append(msRevert.category180.Replace("'", "''")).Append("',");//完成情况
            sbSql.Append("'").Append(msRevert.category190.Replace("'", "''")).Append("',");//更换方式
            sbSql.Append("'").Append(loginUserId.Replace("'", "''")).Append("',");//登记人
            sbSql.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");//登记日期

            listDBStr.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);

            string assetId = "";
            string deptKeeperId = string.Empty;
            string keeperId = string.Empty;

            //归还关联资产(ASM_R10)
            MsRentRel msRentRel = msRevert.msRentRel;
            // msRentRel is dereferenced without a null check, so every revert must carry it.
            string assetArray = msRentRel.assetIds;
            System.Data.DataSet dsAsset = new AssetBLL().GetAssetDeptUserById(assetArray);
            // As in NewWebApply, string120 is a comma list of asset codes parallel to the ids,
            // consulted only for ids of 0.
            string assetCodes = msRevert.string120;
            string[] assetCode = assetCodes.Split(',');
            string strSql = string.Empty;
            // With no asset ids the loop is skipped and the header INSERT runs alone, so a revert
            // can be saved without any link rows.
            if (!string.IsNullOrEmpty(assetArray))
            {
                string[] assetArr = (assetArray).Split(',');
                
                for (int i = 0, j = assetArr.Length; i < j; i++)
                {
                    assetId = assetArr[i];
                    if (assetId != "0")
                    {
                        if (null != dsAsset && dsAsset.Tables.Count > 0)
                        {
                            System.Data.DataRow[] drAsset = dsAsset.Tables[0].Select(" ASM_A1_10=" + assetId);
                            if (drAsset.Length > 0)
                            {
                                deptKeeperId = drAsset[0]["ASM_A1_100"].ToString();
                                keeperId = drAsset[0]["ASM_A1_110"].ToString();
                            }
                        }

                    }
                    else if (assetId == "0" && assetCode[i] != "")
                    {
                        // Code lookup as in NewWebApply: the last matching row with ASM_A1_70 of 0
                        // wins, and no match leaves the id at 0.
                        System.Data.IDataReader idr = DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + assetCode[i].Replace("'", "''") + "'");
                        while (idr.Read())
                        {
                            assetId = idr["asm_a1_10"].ToString();
                            deptKeeperId = idr["ASM_A1_100"].ToString();
                            keeperId = idr["ASM_A1_110"].ToString();
                        }
                        idr.Close();
                    }
                    sbSql.Append("INSERT INTO ASM_R10 (ASM_R10_10,ASM_R10_20,ASM_R10_30,ASM_R10_40) VALUES (");
                    sbSql.Append("'").Append(assetId).Append("',");//资产ID
                    sbSql.Append("'").Append(masterId.ToString()).Append("',");//主表ID
                    sbSql.Append("'").Append(deptKeeperId).Append("',");//领用使用人
                    sbSql.Append("'").Append(keeperId).Append("')");//保管人

                    // Only assets whose ASM_A1_120 is 001002, the value the draw direct path
                    // writes, can be reverted; the && again keeps non-integer ids away from
                    // GetStatusById.
                    if (IsCheckAsset(assetId) && GetStatusById(assetId) == "001002")
                    {
                        listDBStr.Add(sbSql.ToString());
                        //更新子表领用状态为审批中
                        strSql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetId + ")";
                        listDBStr.Add(strSql);
                        strSql = "";
                    }
                    else
                    {
                        // One rejected asset drops the whole batch, header included, so the method
                        // returns -1 and writes nothing.
                        listDBStr.Clear();
                        break;
                    }
                    sbSql.Remove(0, sbSql.ToString().Length);
                }
            }
            //判断流程状态
            if (msRevert.isCheck.Equals("2"))
            {//直接更新状态
                // Direct reset for every listed asset: status back to 001001, ASM_A1_130 emptied,
                // columns 100, 110, 380 and 390 set to NULL, and ASM_A1_370 set to 051000.
                strSql = "UPDATE ASM_A1 SET  ASM_A1_120='001001',ASM_A1_130='',"
                    + " ASM_A1_100=NULL,ASM_A1_110=NULL,ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' WHERE ASM_A1_10 IN ("
                    + assetArray + ")";
                listDBStr.Add(strSql);
            }
            else if (msRevert.isCheck.Equals("0"))
            {//通过流程更新
               
               
            }
          
            // An empty batch returns -1 without a database call.
            int rowCount = listDBStr.Count > 0 ? DataAccessor.ExecuteNonQuery(listDBStr) : -1;
            if (rowCount > 0)
            {
                listRes.Add(masterId.ToString());
                listRes.Add("退库成功!");

            }
            else
            {
                listRes.Add("-1");
                listRes.Add("操作失败:服务器忙,请稍后再试!");
            }
            return listRes;
        }

        /// <summary>
        /// 资产是否可以进行领用操作
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private bool IsCheckAsset(string assetId)
        {
            bool exists = true;
            int id;
            // An id that is not an integer, such as 12a or an empty string, is rejected before any
            // query, and only the parsed int is placed in the SQL.
            if (!int.TryParse(assetId, out id))
            {
                return false;
            }
            string strSql = string.Format("select * from asm_a1 where asm_a1_10 in (" + id + ") and asm_a1_70='0' ");
            System.Data.DataSet ds = DataAccessor.ExecuteDataSet(strSql);
            // True only when a row with that id and ASM_A1_70 of '0' exists.
            if (ds.Tables[0].Rows.Count < 1)
            {
                exists = false;
            }
            else
            {
                exists = true;
            }
            return exists;
        }
        /// <summary>
        /// 根据资产ID，判断资产使用状态
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private string GetStatusById(string assetId)
        {
            string status = string.Empty;
            // The id is inserted as given, so callers pass only ids IsCheckAsset has already
            // accepted.
            string strSql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            System.Data.DataSet ds = DataAccessor.ExecuteDataSet(strSql);
            // No matching row yields an empty string, which equals neither status the callers test
            // for, so such an asset is rejected.
            if (ds.Tables[0].Rows.Count < 1)
            {
                status = "";
            }
            else
            {
                status = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            return status;
        }

         //---------------------for efficiency management--------------------------
        /// <summary>
        /// IM领用申请
        /// </summary>
        /// <param name="msDrawInfo">领用基本信息</param>
        /// <param name="assetIds">资产ID</param>
        /// <returns></returns>
        public EamMsResult EamNewWebApply(EamMsDraw msDrawInfo,string assetIds)
        {
            // ResultNum is 1 with the draw code as ResultCode on success, or -1 with the busy
            // message; ResultCode is set only on success.
            EamMsResult result = new EamMsResult();
            StringBuilder sbSql = new StringBuilder();
            List<string> listDBStr = new List<string>();
            StringBuilder sbBatchSql = new StringBuilder();

            CommonCodeInterface codeInterface = new CommonCodeInterface();
            string drawCode = string.Empty;
            // Same code rule as NewWebApply, and the resulting code is what the caller receives as
            // ResultCode.
            XElement xeSet = codeInterface.CreateCode("052009");
            drawCode = codeInterface.ParseCode(xeSet);

            // Same 30-column header as NewWebApply, but many columns are written as empty text,
            // the registrar is 0 and ASM_B2_100 stays empty instead of the account date.
            // drawDeptId fills both ASM_B2_20 and ASM_B2_150, and saveAddressName goes to
            // ASM_B2_230.
            sbSql.Append("INSERT INTO ASM_B2 (ASM_B2_10,ASM_B2_20,ASM_B2_30,ASM_B2_40,ASM_B2_50,ASM_B2_60,");
            sbSql.Append(" ASM_B2_70,ASM_B2_80,ASM_B2_90,ASM_B2_100,ASM_B2_110,ASM_B2_120,ASM_B2_130,");
            sbSql.Append(" ASM_B2_140,ASM_B2_150,ASM_B2_160,ASM_B2_170,ASM_B2_180,ASM_B2_190,ASM_B2_200,ASM_B2_210,ASM_B2_220,");
            sbSql.Append(" ASM_B2_230,ASM_B2_240,ASM_B2_250,ASM_B2_260,ASM_B2_270,ASM_B2_280,ASM_B2_290,ASM_B2_300");
            sbSql.Append(" ) VALUES (  ");

            int masterId = DataUtils.GetMaxId("ASM_B2", "ASM_B2_10");
            sbSql.Append("'").Append(masterId.ToString().Replace("'", "''")).Append("',");//自动编号
            sbSql.Append("'").Append(msDrawInfo.drawDeptId.Replace("'", "''")).Append("',");//领用部门ID
            sbSql.Append("'").Append(msDrawInfo.drawUserId.Replace("'", "''")).Append("',");//领用人ID
            sbSql.Append("'").Append(msDrawInfo.drawDt.Replace("'", "''")).Append("',");//领用日期
            sbSql.Append("'").Append(msDrawInfo.drawMemo.Replace("'", "''")).Append("',");//备注
            sbSql.Append("'").Append(drawCode.Replace("'", "''")).Append("','-1',");//编码
            sbSql.Append("'").Append("104001").Append("',");//流程

            sbSql.Append("'").Append(msDrawInfo.ratifyName.Replace("'", "''")).Append("',");//请示人

            sbSql.Append("'").Append("").Append("',");//请示日期

            sbSql.Append("'").Append("").Append("',");//批准人
            sbSql.Append("'").Append(msDrawInfo.ratifyDt.Replace("'", "''")).Append("',");//批准日期
            sbSql.Append("'").Append(msDrawInfo.assetUse.Replace("'", "''")).Append("',");//领用用途
            sbSql.Append("'").Append(msDrawInfo.saveAddressId.Replace("'", "''")).Append("',");//使用场所
            sbSql.Append("'").Append(msDrawInfo.drawDeptId.Replace("'", "''")).Append("',");//领用部门
            sbSql.Append("'").Append("").Append("',");//领用人
            sbSql.Append("'").Append("").Append("',");//存放地点

            sbSql.Append("'").Append("").Append("',");//工程编号
            sbSql.Append("'").Append("").Append("',");//工程项目
            sbSql.Append("'").Append("").Append("',");//承包商
            sbSql.Append("'").Append("0").Append("',");//登记人ID
            sbSql.Append("'").Append(System.DateTime.Now.ToString()).Append("',");//登记日期
            sbSql.Append("'").Append(msDrawInfo.saveAddressName.Replace("'", "''")).Append("',");///存放地点/使用场所描述
            sbSql.Append("'").Append("").Append("',");//更换的配件ID
            sbSql.Append("'").Append("").Append("',");//资产编号
            sbSql.Append("'").Append("").Append("',");//资产名称
            //--------------资产信息-------------------
            sbSql.Append("'").Append(msDrawInfo.string270.Replace("'", "''")).Append("',");//规格型号
            sbSql.Append("'").Append(msDrawInfo.string280.Replace("'", "''")).Append("',");//资产类别
            sbSql.Append("'").Append(msDrawInfo.string290.Replace("'", "''")).Append("',");//使用年限
            sbSql.Append("'").Append(msDrawInfo.string300.Replace("'", "''")).Append("' )");//资产IDS
            listDBStr.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);

            //领用关联资产(ASM_R2)
            
            System.Data.DataSet dsAsset = new AssetBLL().GetAssetDeptUserById(assetIds);

            // Link rows come from the assetIds argument alone, with no id-0 code lookup, and
            // ASM_R2_30 and ASM_R2_40 are written empty for every asset. assetIds must be
            // non-null.
            string[] assetIdArray = (assetIds).Split(',');
            string assetId = "";
            string deptKeeperId = string.Empty;
            string keeperId = string.Empty;

            for (int i = 0,j= assetIdArray.Length; i < j; i++)
            {
                assetId = assetIdArray[i];
                sbSql.Append("INSERT INTO ASM_R2 (ASM_R2_10,ASM_R2_20,ASM_R2_30,ASM_R2_40) VALUES (");
                sbSql.Append("'").Append(assetId).Append("',");//资产ID
                sbSql.Append("'").Append(masterId.ToString()).Append("',");//主表ID
                sbSql.Append("'").Append(deptKeeperId).Append("',");//领用使用人
                sbSql.Append("'").Append(keeperId).Append("')");//保管人

                // The gate uses the Eam check and status functions, and an asset must report
                // 001001 to be accepted.
                if (EamIsCheckAsset(assetId) && EamGetStatusById(assetId) == "001001")
                {
                    // Besides ASM_A1_370, each accepted asset gets ASM_A1_380 set to 104001, the
                    // same value the header stores in ASM_B2_80.
                    listDBStr.Add(sbSql.ToString());
                    //更新子表领用状态为审批中
                    sbBatchSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='104001' WHERE ASM_A1_10 IN (" + assetId + ")");
                    listDBStr.Add(sbBatchSql.ToString());
                    sbBatchSql.Clear();
                }
                else
                {
                    // A rejected asset clears the batch, header included, so nothing is saved and
                    // ResultNum becomes -1.
                    listDBStr.Clear();
                    break;
                }
                sbSql.Remove(0, sbSql.ToString().Length);
            }


            string wfType = "";
            //判断流程状态
            if (wfType != "2")
            {

                 
            }
            else if (wfType == "2")
            {//工作流处理完成后的业务数据更新
                sbBatchSql.Append("UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='104001'  WHERE ASM_A1_10 IN (" + assetIds + ")");
                listDBStr.Add(sbBatchSql.ToString());
                sbBatchSql.Clear();
            }

            // All statements run in one call; an empty batch skips the database and reports
            // failure.
            int rowCount = listDBStr.Count > 0 ? DataAccessor.ExecuteNonQuery(listDBStr) : -1;
            if (rowCount > 0)
            {
                result.ResultNum = "1";
                result.ResultMsg = "保存成功";
                result.ResultCode = drawCode;


            }
            else
            {
                result.ResultNum = "-1";
                result.ResultMsg = "操作失败:服务器忙,请稍后再试!";
             
            }
            return result;
        }
    }
}
