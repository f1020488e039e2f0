/*
 * Builds and runs SQL UPDATE and SELECT statements for draw requests (ASM_B2), return records
 * (ASM_B10) and the asset rows (ASM_A1) they change. The save and confirm methods collect one or
 * more statements in a list and stamp them with the session user stored under "LogUserInfo" and a
 * second-precision timestamp. They pass the whole list to DataAccessor.ExecuteNonQuery and report
 * through MsResult: "1" or the record id on a positive count, "-1" otherwise, and "-990" plus the
 * exception message when their try block catches. The validation methods read state codes back and
 * list the records already in the states the confirm paths write. Every numeric id put into SQL
 * goes through FormatId or FormatIdList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;
using System.Web;
using DevExpress.Web.ASPxGridView;
using Callemex.SysDictionary;

namespace Callemex.Asm
{
    /// <summary>
    /// 名称：用品领用数据访问层
    /// 功能：1、领用数据保存
    ///       2、领用确认
    /// </summary>
    public partial class ApplySQL:IApply
    {
        /// <summary>
        /// 领用保存
        /// </summary>
        /// <param name="msDrawInfo"></param>
        /// <returns></returns>
        public MsResult UpdateDrawInfo(MsDraw msDrawInfo)
        {
            // Every path below returns this object. Failures are reported through its fields and
            // do not escape as exceptions.
            MsResult result = new MsResult();
            try
            {
                // Collects each statement built for one save so they all go to
                // DataAccessor.ExecuteNonQuery in a single call. Depending on isCheck, this holds
                // one or two statements.
                List<String> sql = new List<String>();

                //获取登录用户
                LoginUser logiUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                // Read inside the try block. A missing session entry leaves logiUser null, so the
                // first use of logiUser.UserId throws a NullReferenceException, which is caught
                // and reported as "-990".
                string createDt = DateLib.GetSysCurDateTime(FormatType.second);

                StringBuilder strSql = new StringBuilder();
                // With a null request, or an isCheck other than "0", "1" or "2", no statement is
                // added and an empty list is executed. A null isCheck throws inside the try block.
                if (msDrawInfo != null)
                {
                    //申请变更
                    if (msDrawInfo.isCheck.Equals("2"))
                    {
                        // Branch "2" writes state 104002 and stamps ASM_B2_250/ASM_B2_260 with the
                        // user and time. It then also updates the linked asset rows. FormatId
                        // throws for an empty or non-numeric dept, user or record id, which aborts
                        // the save with "-990" before anything runs.
                        strSql.Append(" UPDATE ASM_B2 SET ASM_B2_20=" + FormatId(msDrawInfo.drawDeptId) + ",ASM_B2_30=" + FormatId(msDrawInfo.drawUserId) + ", "); //申请部门，申请人
                        // Each text value has its single quotes doubled so that it stays inside
                        // its SQL string literal, for example O'Neil becomes O''Neil. Any of these
                        // fields being null makes Replace throw, which ends in the catch block.
                        strSql.Append(" ASM_B2_40='" + msDrawInfo.drawDt.Replace("'", "''") + "',ASM_B2_50='" + msDrawInfo.drawMemo.Replace("'", "''") + "',ASM_B2_80='104002' ,");
                        strSql.Append(" ASM_B2_90='" + msDrawInfo.string90.Replace("'", "''") + "',ASM_B2_120='" + msDrawInfo.string120.Replace("'", "''") + "',"); //旧使用人，用品内部供应方式
                        strSql.Append(" ASM_B2_130='" + msDrawInfo.string130.Replace("'", "''") + "',ASM_B2_140='" + msDrawInfo.int140.Replace("'", "''") + "',ASM_B2_150='" + msDrawInfo.int150.Replace("'", "''") + "',"); //供应商，用品品牌，用品型号
                        strSql.Append(" ASM_B2_160='" + msDrawInfo.int160.Replace("'", "''") + "',ASM_B2_170='" + msDrawInfo.int170.Replace("'", "''") + "',");  //XIZE,BIZHONG
                        strSql.Append(" ASM_B2_180='" + msDrawInfo.int180.Replace("'", "''") + "',ASM_B2_190='" + msDrawInfo.category190.Replace("'", "''") + "',ASM_B2_200='" + msDrawInfo.category200.Replace("'", "''") + "',"); //用品分类
                        strSql.Append(" ASM_B2_250='" + logiUser.UserId + "',ASM_B2_260='" + createDt + "',"); //变更人，变更时间
                        strSql.Append(" ASM_B2_230='" + msDrawInfo.string230.Replace("'", "''") + "',ASM_B2_240='" + msDrawInfo.int240.Replace("'", "''") + "',"); //预计申请数量、库存量
                        strSql.Append(" ASM_B2_270='" + msDrawInfo.string270.Replace("'", "''") + "',ASM_B2_280='" + msDrawInfo.string280.Replace("'", "''") + "',"); //最后一次采购入库时间，最后一次入库供应商
                        strSql.Append(" ASM_B2_290='" + msDrawInfo.string290.Replace("'", "''") + "',ASM_B2_300='" + msDrawInfo.string300.Replace("'", "''") + "'"); //入库供应商采购价

                        // The WHERE clause uses only the record id, so at most the one request row
                        // is updated.
                        strSql.Append("  where ASM_B2_10=" + FormatId(msDrawInfo.drawRecId));
                        sql.Add(strSql.ToString());
                        strSql.Clear();

                        // This asset update starts with the fixed columns. Each optional column
                        // fragment below ends with a comma, and the fixed tail on the final line
                        // closes the SET list, so the statement stays well-formed whichever
                        // optional columns are skipped.
                        strSql.Append(" UPDATE ASM_A1 SET  ASM_A1_120='001002' ,");
                        // An optional column is written only when its value is non-empty and not
                        // "0", so the asset keeps its current value otherwise. FormatId above has
                        // already rejected an empty dept or user id, so for these two columns only
                        // "0" actually skips.
                        if (!string.IsNullOrEmpty(msDrawInfo.drawDeptId) && !msDrawInfo.drawDeptId.Equals("0"))  //领用部门
                        {
                            strSql.Append(" ASM_A1_100='" + msDrawInfo.drawDeptId.Replace("'", "''") + "', ");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.drawUserId) && !msDrawInfo.drawUserId.Equals("0")) //领用人
                        {
                            strSql.Append(" ASM_A1_110='" + msDrawInfo.drawUserId.Replace("'", "''") + "', ");
                        }

                        if (!string.IsNullOrEmpty(msDrawInfo.string130) && !msDrawInfo.string130.Equals("0"))  //供应商
                        {
                            strSql.Append(" ASM_A1_510='" + msDrawInfo.string130.Replace("'", "''") + "',");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int140) && !msDrawInfo.int140.Equals("0"))  //用品品牌
                        {
                            strSql.Append(" ASM_A1_260='" + msDrawInfo.int140.Replace("'", "''") + "',");
                        }

                        if (!string.IsNullOrEmpty(msDrawInfo.string230) && !msDrawInfo.string230.Equals("0"))  //供应商资产编码
                        {
                            strSql.Append(" ASM_A1_580='" + msDrawInfo.string230.Replace("'", "''") + "' , ");
                        }
                        if (!string.IsNullOrEmpty(msDrawInfo.int150) && !msDrawInfo.int150.Equals("0"))  //用品型号
                        {
                            strSql.Append("  ASM_A1_160='" + msDrawInfo.int150.Replace("'", "''") + "', ");
                        }
                        // FormatIdList turns an id list such as "3, 5" into "3,5" and throws on
                        // null, empty or non-numeric entries. A null drawRel throws a
                        // NullReferenceException instead. Both cases are caught below.
                        strSql.Append(" ASM_A1_370='051000',ASM_A1_380=NULL  WHERE ASM_A1_10 in (" + FormatIdList(msDrawInfo.drawRel.assetIds) + ") ");
                        sql.Add(strSql.ToString());
                        strSql.Clear();
                    }
                    else if (msDrawInfo.isCheck.Equals("0"))
                    {
                        // Branch "0" updates only the request row. It writes state 104001 and
                        // stamps ASM_B2_210/ASM_B2_220 instead of ASM_B2_250/ASM_B2_260, and no
                        // asset row is touched.
                        strSql.Append(" UPDATE ASM_B2 SET ASM_B2_20=" + FormatId(msDrawInfo.drawDeptId) + ",ASM_B2_30=" + FormatId(msDrawInfo.drawUserId) + ",ASM_B2_40='" + msDrawInfo.drawDt.Replace("'", "''") + "', "); //申请部门，申请人
                        strSql.Append(" ASM_B2_50='" + msDrawInfo.drawMemo.Replace("'", "''") + "',ASM_B2_80='104001' ,");
                        strSql.Append(" ASM_B2_90='" + msDrawInfo.string90.Replace("'", "''") + "',");//旧使用人，用品内部供应方式
                        strSql.Append(" ASM_B2_120='" + msDrawInfo.string120.Replace("'", "''") + "',");//关联类型代码，内容
                        strSql.Append(" ASM_B2_130='" + msDrawInfo.string130.Replace("'", "''") + "',");//供应商，用品品牌，用品型号
                        strSql.Append(" ASM_B2_140='" + msDrawInfo.int140.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B2_150='" + msDrawInfo.int150.Replace("'", "''") + "', ");
                        strSql.Append(" ASM_B2_160='" + msDrawInfo.int160.Replace("'", "''") + "',"); //XIZE
                        strSql.Append(" ASM_B2_170='" + msDrawInfo.int170.Replace("'", "''") + "',"); //BIZHONG
                        strSql.Append(" ASM_B2_180='" + msDrawInfo.int180.Replace("'", "''") + "',"); //DANJIA
                        strSql.Append(" ASM_B2_190='" + msDrawInfo.category190.Replace("'", "''") + "',"); //用品分类
                        strSql.Append(" ASM_B2_200='" + msDrawInfo.category200.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B2_210='" + logiUser.UserId + "', "); // 变更人，变动日期
                        strSql.Append(" ASM_B2_220='" + createDt + "', ");
                        strSql.Append(" ASM_B2_230='" + msDrawInfo.string230.Replace("'", "''") + "', "); //预计申请数量、库存量
                        strSql.Append(" ASM_B2_240='" + msDrawInfo.int240.Replace("'", "''") + "', ");
                        strSql.Append(" ASM_B2_270='" + msDrawInfo.string270.Replace("'", "''") + "', "); //最后一次采购入库时间,最后一次入库供应商
                        strSql.Append(" ASM_B2_280='" + msDrawInfo.string280.Replace("'", "''") + "', "); //入库供应商采购价，最后一次供应商资产编码
                        strSql.Append(" ASM_B2_290='" + msDrawInfo.string290.Replace("'", "''") + "' ,");  //最后一次供应商采购价
                        strSql.Append(" ASM_B2_300='" + msDrawInfo.string300.Replace("'", "''") + "' "); //最后一次入库采购时间    
                        strSql.Append(" where ASM_B2_10=" + FormatId(msDrawInfo.drawRecId));
                        sql.Add(strSql.ToString());
                        strSql.Clear();

                    }
                    else if (msDrawInfo.isCheck.Equals("1"))
                    {
                        //保存申请
                        strSql.Append(" UPDATE ASM_B2 SET ASM_B2_20=" + FormatId(msDrawInfo.drawDeptId) + ",ASM_B2_30=" + FormatId(msDrawInfo.drawUserId) + ",ASM_B2_40='" + msDrawInfo.drawDt.Replace("'", "''") + "', "); //申请部门，申请人
                        // Branch "1" writes the same columns as branch "0" but with state 104003.
                        // ValidateFlitStatus later reports requests in this state or in 104002.
                        strSql.Append(" ASM_B2_50='" + msDrawInfo.drawMemo.Replace("'", "''") + "',ASM_B2_80='104003' ,");
                        strSql.Append(" ASM_B2_90='" + msDrawInfo.string90.Replace("'", "''") + "',");//旧使用人，用品内部供应方式
                        strSql.Append(" ASM_B2_120='" + msDrawInfo.string120.Replace("'", "''") + "',");//关联类型代码，内容
                        strSql.Append(" ASM_B2_130='" + msDrawInfo.string130.Replace("'", "''") + "',");//供应商，用品品牌，用品型号
                        strSql.Append(" ASM_B2_140='" + msDrawInfo.int140.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B2_150='" + msDrawInfo.int150.Replace("'", "''") + "', ");
                        strSql.Append(" ASM_B2_160='" + msDrawInfo.int160.Replace("'", "''") + "',"); //XIZE
                        strSql.Append(" ASM_B2_170='" + msDrawInfo.int170.Replace("'", "''") + "',"); //BIZHONG
                        strSql.Append(" ASM_B2_180='" + msDrawInfo.int180.Replace("'", "''") + "',"); //DANJIA
                        strSql.Append(" ASM_B2_190='" + msDrawInfo.category190.Replace("'", "''") + "',"); //用品分类
                        strSql.Append(" ASM_B2_200='" + msDrawInfo.category200.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B2_210='" + logiUser.UserId + "', "); // 变更人，变动日期
                        strSql.Append(" ASM_B2_220='" + createDt + "', ");
                        strSql.Append(" ASM_B2_230='" + msDrawInfo.string230.Replace("'", "''") + "', "); //预计申请数量、库存量
                        strSql.Append(" ASM_B2_240='" + msDrawInfo.int240.Replace("'", "''") + "', ");
                        strSql.Append(" ASM_B2_270='" + msDrawInfo.string270.Replace("'", "''") + "' ,"); //最后一次采购入库时间,最后一次入库供应商
                        strSql.Append(" ASM_B2_280='" + msDrawInfo.string280.Replace("'", "''") + "' ,"); //入库供应商采购价，最后一次供应商资产编码
                        strSql.Append(" ASM_B2_290='" + msDrawInfo.string290.Replace("'", "''") + "' ,");  //最后一次供应商采购价
                        strSql.Append(" ASM_B2_300='" + msDrawInfo.string300.Replace("'", "''") + "' "); //最后一次入库采购时间
                        strSql.Append(" where ASM_B2_10=" + FormatId(msDrawInfo.drawRecId));
                        sql.Add(strSql.ToString());
                        strSql.Remove(0, strSql.Length);
                    }

                }
                // Any positive affected-row count counts as success. The count covers all
                // statements in the list together.
                int resultNum = DataAccessor.ExecuteNonQuery(sql);
                if (resultNum > 0)
                {
                    result.resultBool = true;
                    // Returns the caller's record id exactly as passed in, not the normalized form
                    // FormatId produced.
                    result.resultNum = msDrawInfo.drawRecId; //申请id
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultBool = false;
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown above, including ArgumentException from FormatId, ends
                // here. The message is passed to the caller as resultMsg.
                result.resultBool = false;
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 功能：资产领用确认
        /// </summary>
        /// <param name="dtApplyRelation">领用申请与资产关系集合</param>
        /// <returns>执行结果</returns>
        public MsResult ConfirmApply(DataTable dtApplyRelation)
        {
            // Builds two statements per relation row: the asset update, then the request state
            // update. All of them are executed together.
            MsResult result = new MsResult();
            List<string> sqlLst = new List<string>();
            StringBuilder strSql = new StringBuilder();
            // These two lines run before the try block, so an exception here, such as one from a
            // missing HttpContext, propagates to the caller instead of becoming "-990".
            LoginUser logiUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string createDt = DateLib.GetSysCurDateTime(FormatType.second);
            try
            {
                // A null or empty table executes nothing and returns the MsResult without setting
                // any field in this method.
                if (dtApplyRelation!=null&&dtApplyRelation.Rows.Count>0)
                {
                    // Each row must provide acceptUseDeptId, acceptUserId, ASM_B2_130, ASM_B2_140,
                    // ASM_B2_230, ASM_B2_150, assetsId and applyId. A missing column throws and
                    // ends in the catch block with nothing executed.
                    for (int j = 0; j < dtApplyRelation.Rows.Count; j++)
                    {
                        //领用资产
                        strSql.Append(" UPDATE ASM_A1 SET  ASM_A1_120='001002' ,");
                        //判断部门
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[j]["acceptUseDeptId"].ToString()) && !dtApplyRelation.Rows[j]["acceptUseDeptId"].ToString().Equals("0"))
                        {
                            // As in UpdateDrawInfo, an empty or "0" value leaves the asset's
                            // current column unchanged. DBNull cells become "" through ToString
                            // and are skipped too.
                            strSql.Append(" ASM_A1_100='" + dtApplyRelation.Rows[j]["acceptUseDeptId"].ToString().Replace("'", "''") + "', ");
                        }
                        //判断使用人
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[j]["acceptUserId"].ToString()) && !dtApplyRelation.Rows[j]["acceptUserId"].ToString().Equals("0"))
                        {
                            strSql.Append(" ASM_A1_110='" + dtApplyRelation.Rows[j]["acceptUserId"].ToString().Replace("'", "''") + "', ");
                        }

                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[j]["ASM_B2_130"].ToString()) && !dtApplyRelation.Rows[j]["ASM_B2_130"].ToString().Equals("0"))  //供应商
                        {
                            strSql.Append(" ASM_A1_510='" + dtApplyRelation.Rows[j]["ASM_B2_130"].ToString().Replace("'", "''") + "' ,");
                        }
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[j]["ASM_B2_140"].ToString()) && !dtApplyRelation.Rows[j]["ASM_B2_140"].ToString().Equals("0"))  //用品品牌
                        {
                            strSql.Append(" ASM_A1_260='" + dtApplyRelation.Rows[j]["ASM_B2_140"].ToString().Replace("'", "''") + "' ,");
                        }
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[j]["ASM_B2_230"].ToString()) && !dtApplyRelation.Rows[j]["ASM_B2_230"].ToString().Equals("0"))  //供应商资产编码
                        {
                            strSql.Append(" ASM_A1_580='" + dtApplyRelation.Rows[j]["ASM_B2_230"].ToString().Replace("'", "''") + "' , ");
                        }
                        if (!string.IsNullOrEmpty(dtApplyRelation.Rows[j]["ASM_B2_150"].ToString()) && !dtApplyRelation.Rows[j]["ASM_B2_150"].ToString().Equals("0"))  //用品型号
                        {
                            strSql.Append(" ASM_A1_160='" + dtApplyRelation.Rows[j]["ASM_B2_150"].ToString().Replace("'", "''") + "', ");
                        }

                        // Each row updates exactly one asset, selected by its own id, unlike
                        // UpdateDrawInfo, which updates a whole id list.
                        strSql.Append(" ASM_A1_370='051000',ASM_A1_380=NULL  WHERE ASM_A1_10 =" + FormatId(dtApplyRelation.Rows[j]["assetsId"].ToString()) + " ");
                        sqlLst.Add(strSql.ToString());
                        strSql.Clear();

                        //修改状态
                        strSql.Append(" UPDATE ASM_B2 SET ASM_B2_80='104002' ,");
                        // Two rows with the same applyId produce two identical state updates for
                        // that request.
                        strSql.Append(" ASM_B2_250=" + logiUser.UserId + ",");
                        strSql.Append(" ASM_B2_260='" + createDt + "'");
                        strSql.Append(" WHERE ASM_B2_10=" + FormatId(dtApplyRelation.Rows[j]["applyId"].ToString()));
                        sqlLst.Add(strSql.ToString());
                        strSql.Clear();

                    }
                    // Only resultNum and resultMsg are set in this method. resultBool is left as
                    // MsResult's default.
                    int resultNum = DataAccessor.ExecuteNonQuery(sqlLst);
                    if (resultNum > 0)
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


            }
            catch (Exception ex)
            {
                // Also reached when FormatId rejects an assetsId or applyId, for example a DBNull
                // cell that became "".
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;

        }
        /// <summary>
        ///验证选择的清单的领用状态
        /// </summary>
        /// <param name="applyIds">领用申请id字符串</param>
        /// <returns>验证结果</returns>
        public string ValidateFlitStatus(string applyIds)
        {
            // The id list is normalized by FormatIdList. This method has no try block, so a
            // malformed list throws an ArgumentException to the caller.
            string sql = "SELECT ASM_B2_10 AS applyId,ASM_B2_60 AS applyCode,ASM_B2_80 as applyState  from ASM_B2  where ASM_B2_10 IN (" + FormatIdList(applyIds) + ")";
            StringBuilder strSql = new StringBuilder();
            string returnStr = string.Empty;
            DataTable dtReturn = DataAccessor.ExecuteDataSet(sql).Tables[0];
            if (dtReturn != null && dtReturn.Rows.Count > 0)
            {
                for (int i = 0; i < dtReturn.Rows.Count; i++)
                {
                    // Only states 104002 and 104003 are collected, which are the states
                    // UpdateDrawInfo's branches "2" and "1" and ConfirmApply write.
                    if (dtReturn.Rows[i]["applyState"].ToString().Equals("104002") || dtReturn.Rows[i]["applyState"].ToString().Equals("104003"))
                    {
                        // Each flagged request code is wrapped in 【】 and followed by 、. For codes
                        // A1 and A2 the builder holds "【A1】、【A2】、".
                        strSql.Append("【").Append(dtReturn.Rows[i]["applyCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(strSql.ToString()))
                {
                    // Cuts at the last 、, which is always the separator appended after the final
                    // code, so "【A1】、【A2】、" becomes "【A1】、【A2】".
                    returnStr = strSql.ToString().Substring(0, strSql.ToString().LastIndexOf('、'));
                }
            }
            // An empty string means none of the given requests is in a flagged state.
            return returnStr;
        }
        /// <summary>
        /// 功能：资产退还确认，根据退还ids获取退还与关系流转情况
        /// </summary>
        /// <param name="returnIds">退还id字符串</param>
        /// <returns>退还与关系流转情况</returns>
        public DataTable GetRelationInfoByReturnIds(string returnIds)
        {
            try
            {
                // Stays null when returnIds is null or empty, and null is returned without running
                // a query.
                DataTable dtReturnRelation = null;
                if (!string.IsNullOrEmpty(returnIds))
                {
                    // The LEFT JOIN yields one row per relation row of each return. A return
                    // without any relation row still appears, with null assetsId, usePersonId and
                    // useDeptId. The aliases match the column names ConfirmReturn reads, so this
                    // result can be passed to it directly.
                    string sql = "  SELECT ASM_R10_10 AS assetsId,ASM_R10_20 AS returnId,  "
                        + " ASM_R10_30 as usePersonId,ASM_R10_40 as useDeptId,ASM_B10_130 as tukuDeptId  "
                        + " from ASM_B10 LEFT JOIN ASM_R10 ON ASM_R10_20=ASM_B10_10   "
                        + " where ASM_B10_10 IN (" + FormatIdList(returnIds) + ")";
                    // The first table of the data set is the only one the query produces.
                    dtReturnRelation = DataAccessor.ExecuteDataSet(sql).Tables[0];
                }
                return dtReturnRelation;
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 功能：资产退还确认
        /// </summary>
        /// <param name="dtReturnRelation">退还关系流转集合</param>
        /// <returns>执行结果</returns>
        public MsResult ConfirmReturn(DataTable dtReturnRelation)
        {
            // Same flow as ConfirmApply, but per row it updates the asset and the return record,
            // and it also sets resultBool.
            MsResult result = new MsResult();
            List<string> sqlLst = new List<string>();
            StringBuilder strSql = new StringBuilder();
            // Read before the try block, so failures here reach the caller directly.
            LoginUser logiUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string createDt = DateLib.GetSysCurDateTime(FormatType.second);
            try
            {
              
                // A null or empty table executes nothing and returns the MsResult without setting
                // any field in this method.
                if (dtReturnRelation!=null&&dtReturnRelation.Rows.Count>0)
                {
                    for (int j = 0; j < dtReturnRelation.Rows.Count; j++)
                    {
                        //退还资产
                        strSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001001', ");
                        // The asset is moved to the tukuDeptId read from the return record and its
                        // user column is cleared.
                        strSql.Append(" ASM_A1_100='" + dtReturnRelation.Rows[j]["tukuDeptId"].ToString().Replace("'", "''") + "', ASM_A1_110=NULL,");
                        // ASM_A1_380 and ASM_A1_390 are cleared, and ASM_A1_370 gets the same
                        // fixed code the draw paths write.
                        strSql.Append(" ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' ");
                        // For a return row with no relation, assetsId is DBNull, which ToString
                        // turns into "". FormatId then throws and the whole batch is reported as
                        // "-990" without executing.
                        strSql.Append(" WHERE ASM_A1_10 =" + FormatId(dtReturnRelation.Rows[j]["assetsId"].ToString()) + " ");
                        sqlLst.Add(strSql.ToString());
                        strSql.Remove(0, strSql.Length);

                        //修改状态
                        strSql.Append(" UPDATE ASM_B10 SET ASM_B10_70='105002',ASM_B10_140='" + logiUser.UserId + "',ASM_B10_120='" + createDt + "' WHERE ASM_B10_10=" +
                            FormatId(dtReturnRelation.Rows[j]["returnId"].ToString()));
                        // State 105002 is the state ValidateReturnStatus flags, and the user and
                        // time go to ASM_B10_140 and ASM_B10_120, which GetReturnInfoListForEdit
                        // reads back.
                        sqlLst.Add(strSql.ToString());
                        strSql.Remove(0, strSql.Length);

                    }
                    // A return linked to several assets updates its own ASM_B10 row once per
                    // asset, each time with the same values.
                    int resultNum = DataAccessor.ExecuteNonQuery(sqlLst);
                    if (resultNum > 0)
                    {
                        result.resultBool = true;
                        result.resultNum = "1";
                        result.resultMsg = "保存成功！";
                    }
                    else
                    {
                        result.resultBool = false;
                        result.resultNum = "-1";
                        result.resultMsg = "保存失败！";
                    }
                }
                

            }
            catch (Exception ex)
            {
                result.resultBool = false;
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        ///验证退还清单的领用状态
        /// </summary>
        /// <param name="returnIds">退还id字符串</param>
        /// <returns>验证结果</returns>
        public string ValidateReturnStatus(string returnIds)
        {
            // Mirrors ValidateFlitStatus for return records. It has no try block, so an id-format
            // error propagates to the caller.
            string sql = "SELECT ASM_B10_10 AS returnId,ASM_B10_60 AS returnCode,ASM_B10_70 as returnState  from ASM_B10  where ASM_B10_10 IN (" + FormatIdList(returnIds) + ")";
            StringBuilder strSql = new StringBuilder();
            string returnStr = string.Empty;
            DataTable dtReturn = DataAccessor.ExecuteDataSet(sql).Tables[0];
            if (dtReturn != null && dtReturn.Rows.Count > 0)
            {
                for (int i = 0; i < dtReturn.Rows.Count; i++)
                {
                    // Returns in state 105002 or 105003 are listed, for example "【R1】、【R2】" after
                    // the final 、 is trimmed.
                    if (dtReturn.Rows[i]["returnState"].ToString().Equals("105002") || dtReturn.Rows[i]["returnState"].ToString().Equals("105003"))
                    {
                        strSql.Append("【").Append(dtReturn.Rows[i]["returnCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(strSql.ToString()))
                {
                    returnStr = strSql.ToString().Substring(0, strSql.ToString().LastIndexOf('、'));
                }
            }
            return returnStr;
        }

        #region 废弃事件
        /// <summary>
        /// 功能：退还保存
        /// </summary>
        /// <param name="msRevert">退还数据</param>
        /// <returns>保存结果</returns>
        private MsResult updateCommonRevert(MsRevert msRevert)
        {
            // Saves a return from an MsRevert object. isCheck "2" updates the assets and the
            // return record, and isCheck "0" updates the return record only.
            MsResult result = new MsResult();
            try
            {
                //事物处理变量
                List<String> sql = new List<String>();

                //获取登录用户
                LoginUser logiUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string createDt = DateLib.GetSysCurDateTime(FormatType.second);

                StringBuilder strSql = new StringBuilder();
                if (msRevert != null)
                {
                    // Branch "2" writes the same asset reset as ConfirmReturn, but for a
                    // comma-separated asset id list, and additionally sets ASM_A1_130 to an empty
                    // string.
                    if (msRevert.isCheck.Equals("2"))
                    {
                        //修改资产

                        strSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001001', ASM_A1_130='', ");
                        // The asset department comes from msRevert.int130, which the statement
                        // below also stores as ASM_B10_130.
                        strSql.Append(" ASM_A1_100='" + msRevert.int130.Replace("'", "''") + "', ASM_A1_110=NULL,");
                        strSql.Append(" ASM_A1_380=NULL,ASM_A1_390=NULL,ASM_A1_370='051000' ");
                        strSql.Append(" WHERE ASM_A1_10 in (" + FormatIdList(msRevert.assetIds) + ") ");
                        sql.Add(strSql.ToString());
                        strSql.Clear();

                        //修改清单
                        strSql.Append(" UPDATE ASM_B10 SET ASM_B10_20='" + msRevert.retUserId.Replace("'", "''") + "',");
                        // A null text field makes Replace throw inside the try block, so nothing
                        // is executed.
                        strSql.Append(" ASM_B10_30='" + msRevert.retDt.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_40='" + msRevert.retMemo.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_50='" + msRevert.retDeptId.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_70='105002' ,");
                        strSql.Append(" ASM_B10_80='" + msRevert.string80.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_90='" + msRevert.string90.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_130='" + msRevert.int130.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_150='" + msRevert.int150.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_160='" + msRevert.int160.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_180='" + msRevert.category180.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_190='" + msRevert.category190.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_140='" + logiUser.UserId + "',");
                        strSql.Append(" ASM_B10_120='" + createDt + "' ");
                        strSql.Append(" WHERE ASM_B10_10=" + FormatId(msRevert.retRecId));
                        sql.Add(strSql.ToString());
                        strSql.Clear();
                    }
                    else if (msRevert.isCheck.Equals("0"))
                    {
                        // Branch "0" writes state 105001 and stamps ASM_B10_200/ASM_B10_210,
                        // leaving ASM_B10_140/ASM_B10_120 unchanged.
                        strSql.Append("  UPDATE ASM_B10 SET ASM_B10_20='" + msRevert.retUserId.Replace("'", "''") + "', ASM_B10_30='" + msRevert.retDt.Replace("'", "''") + "', ASM_B10_40='" + msRevert.retMemo.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_50='" + msRevert.retDeptId.Replace("'", "''") + "', ASM_B10_70='105001', ");
                        strSql.Append(" ASM_B10_80='" + msRevert.string80.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_90='" + msRevert.string90.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_130='" + msRevert.int130.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_150='" + msRevert.int150.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_160='" + msRevert.int160.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_180='" + msRevert.category180.Replace("'", "''") + "',");
                        strSql.Append(" ASM_B10_190='" + msRevert.category190.Replace("'", "''") + "',");
                        strSql.Append("  ASM_B10_200='" + logiUser.UserId + "',"); // 录入修改人，领用改变时间
                        strSql.Append(" ASM_B10_210='" + createDt + "'");
                        strSql.Append(" WHERE ASM_B10_10=" + FormatId(msRevert.retRecId));
                        sql.Add(strSql.ToString());
                        strSql.Remove(0, strSql.Length);
                    }
                }

                // Like UpdateDrawInfo, any positive total count counts as success. resultBool is
                // not set in this method.
                int resultNum = DataAccessor.ExecuteNonQuery(sql);
                if (resultNum > 0)
                {
                    // Echoes the caller's record id as given, not the normalized form.
                    result.resultNum = msRevert.retRecId;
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
        /// 退还编辑
        /// </summary>
        /// <param name="returnId">退还id</param>
        /// <returns>退还对象</returns>
        public List<MsRevert> GetReturnInfoListForEdit(string returnId)
        {
            List<MsRevert> lstRevert = new List<MsRevert>();
            try
            {
                // The LEFT JOINs keep the return row even when a user, department or state lookup
                // is missing. The missing name then reads as "" through ToString. Several matches
                // in a lookup table would repeat the return row.
                string strSql = "  SELECT ASM_B10_10, ASM_B10_20, ASM_B10_30, ASM_B10_40, ASM_B10_50,ASM_B10_130,ASM_B10_80,ASM_B10_120,ASM_B10_210,  "
                                      + "  ASM_B10_140,ASM_B10_150,ASM_B10_160,ASM_B10_170,ASM_B10_180,ASM_B10_190,ASM_B10_200,ASM_B10_120,ASM_B10_230, "
                                      + " ASM_B10_240,ASM_B10_250,ASM_B10_260,  "
                                      + "  U.SYS_A1_40 AS userName, D.SYS_A2_20 AS useDept,T.SYS_A2_20 AS tukuDeptName,   "
                                      + "  B1.BAS_A1_40 AS retStat,ASM_B10_60 AS retRecCode,E.SYS_A1_40 AS modifyUser,F.SYS_A1_40 AS confirmUser   " +
                                      "  from ASM_B10 A   LEFT JOIN SYS_A1 U ON A.ASM_B10_20=U.SYS_A1_10   " +
                                      "  LEFT JOIN SYS_A2 D ON A.ASM_B10_50=D.SYS_A2_10  " +
                                      "  LEFT JOIN SYS_A2 T ON A.ASM_B10_130=T.SYS_A2_10  " +
                                      "  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B10_70  " +
                                      "  LEFT JOIN SYS_A1 E ON A.ASM_B10_200=E.SYS_A1_10   " +
                                      "  LEFT JOIN SYS_A1 F ON A.ASM_B10_140=F.SYS_A1_10   " +
                                      "  WHERE ASM_B10_10=" + FormatId(returnId);
                // A non-numeric returnId makes FormatId throw before the reader opens. The
                // exception is rethrown below.
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    MsRevert msRetu = null;
                    while (dr.Read())
                    {
                        // One MsRevert is built per result row. For a single id this is normally
                        // one row, or an empty list if the id does not exist.
                        msRetu = new MsRevert();
                        msRetu.retRecId = dr["ASM_B10_10"].ToString();
                        msRetu.retUserId = dr["ASM_B10_20"].ToString();
                        msRetu.retUserName = dr["userName"].ToString();
                        msRetu.retDeptId = dr["ASM_B10_50"].ToString();
                        msRetu.retDeptName = dr["useDept"].ToString();
                        msRetu.retDt = dr["ASM_B10_30"].ToString();
                        msRetu.retMemo = dr["ASM_B10_40"].ToString();

                        //IT用品与领用情况新增字段

                        msRetu.int130 = dr["ASM_B10_130"].ToString();
                        // The name of the department stored in ASM_B10_130, which ConfirmReturn
                        // assigns to the returned assets.
                        msRetu.int130Name = dr["tukuDeptName"].ToString();
                        msRetu.retRecCode = dr["retRecCode"].ToString();
                        msRetu.retState = dr["retStat"].ToString();
                        msRetu.string80 = dr["ASM_B10_80"].ToString();
                        // ASM_B10_210 and modifyUser come from the columns stamped by
                        // updateCommonRevert's branch "0".
                        msRetu.modifyDate = dr["ASM_B10_210"].ToString();
                        msRetu.modifyUserName = dr["modifyUser"].ToString();
                        // ASM_B10_120 and ASM_B10_140 hold the time and user stamped by
                        // ConfirmReturn and updateCommonRevert's branch "2". int140Name resolves
                        // that user's name.
                        msRetu.string120 = dr["ASM_B10_120"].ToString();
                        msRetu.int140 = dr["ASM_B10_140"].ToString();
                        msRetu.int140Name = dr["confirmUser"].ToString();
                        msRetu.currWfmId = dr["ASM_B10_170"].ToString();
                        lstRevert.Add(msRetu);
                    }

                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstRevert;
        }

        /// <summary>
        /// Normalizes an id for direct use in SQL: trims it, parses it as a long with an optional
        /// sign under the invariant culture, and prints it back. For example, " 0042 " becomes "42"
        /// and "-7" stays "-7". Null, "", "1.5", "1,2" or a value outside the long range throw an
        /// ArgumentException.
        /// </summary>
        private static string FormatId(string value)
        {
            long id;
            // NumberStyles.AllowLeadingSign alone rejects inner spaces, decimal points and
            // thousands separators. Trim is what allows surrounding whitespace.
            if (value == null || !long.TryParse(value.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out id))
            {
                throw new ArgumentException("编号格式不正确");
            }
            // The invariant culture makes the output plain ASCII digits with an optional minus
            // sign.
            return id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Normalizes a comma-separated id list entry by entry. For example, "3, 05,8" becomes
        /// "3,5,8".
        /// </summary>
        private static string FormatIdList(string values)
        {
            if (values == null)
            {
                throw new ArgumentException("编号格式不正确");
            }
            // An empty string, a doubled comma or a trailing comma, as in "3,5,", yields an empty
            // entry, which FormatId rejects, so the whole list fails.
            return string.Join(",", values.Split(',').Select(v => FormatId(v)).ToArray());
        }
    }

}
