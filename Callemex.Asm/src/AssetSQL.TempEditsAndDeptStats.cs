/*
 * Builds SQL text and runs it through DataAccessor for the asset module. It covers five jobs:
 * overwriting ASM_A2 rows in full or field by field across many ids, deleting in-store bills and
 * their linked rows by workflow number, listing ASM_A1 assets as a fixed-column table, and
 * computing department and category statistics. Every id list goes through toSqlInList, and every
 * embedded string value has its single quotes doubled. Write methods report through MsResult: an
 * id or "1" on success, "-1" when no row was affected, "-999" for missing input, and "-990" with
 * the exception message when the call throws. The department statistics are used in order:
 * GetDeptDataTable builds numbered rows, GetDeptTotal sums the four-character codes, and
 * GetAllDeptData appends that sum as the last row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产的SQLSERVER数据访问实现类
    /// </summary>
    public partial class AssetSQL : IAsset
    {
        #region 私有方法

        /// <summary>
        /// 把逗号分隔的编号列表转换为带引号的IN列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string toSqlInList(string ids)
        {
            // Each element is trimmed and quoted again, so callers may pass bare ids or already
            // quoted ones and get the same literal. For example, "a, 'b''c'" gives "'a','b''c'":
            // the second element loses its outer quotes, its doubled quote is collapsed to one,
            // and it is then escaped once.
            List<string> items = new List<string>();
            // A comma always separates elements, even inside quotes. An empty string yields one
            // element and so the list "''". A null argument throws here, which is why every caller
            // checks for empty input first.
            foreach (string part in ids.Split(','))
            {
                string item = part.Trim();
                // The length test stops a lone "'" from being treated as a quoted value. It is
                // escaped instead and becomes "''''".
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    // Collapsing doubled quotes before the general escape below keeps a pre-quoted
                    // value from being escaped twice.
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                items.Add("'" + item.Replace("'", "''") + "'");
            }
            // Returns something like "'1','2'", which callers place inside IN ( ... ).
            return string.Join(",", items.ToArray());
        }

        #region 保存入库单资产
        /// <summary>
        /// 保存入库单资产
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        private MsResult updateBillTempAsset(MsAsset msAst)
        {
            // Overwrites every listed ASM_A2 column for all rows whose ASM_A2_10 is in
            // msAst.assetId. Each property is dereferenced with Replace, so a single null property
            // throws inside the try and the call returns "-990". Only num0 gets a default.
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            // This runs before the try block. Without a current HTTP context the exception reaches
            // the caller instead of becoming "-990". A session without LogUserInfo leaves
            // loginUser null, and the later UserId access then fails inside the try.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            try
            {
                // One UPDATE statement is assembled. Each assignment ends with a comma except the
                // last, so the column list can be extended only by keeping that comma pattern.
                strSql.Append("update ASM_A2 set ");
                strSql.Append("ASM_A2_20='" + msAst.assetCode.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_30='" + msAst.assetOriCode.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_35='" + msAst.purchaseId.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_50='" + msAst.assetName.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_60='" + msAst.assetTypeNum.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_70='" + msAst.effect.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_80='" + msAst.category.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_90='" + msAst.quantity.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_100='" + msAst.useDeptId.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_110='" + msAst.useUserId.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_130='" + msAst.tempStatus.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_140='" + msAst.isExpand.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_150='" + msAst.isSignature.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_160='" + msAst.adminDeptId.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_170='" + msAst.addMode.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_180='" + msAst.exitMode.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_210='" + msAst.standard.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_220='" + msAst.serialNo.Replace("'", "''") + "',");
                // The editor column takes the session user, not any value from msAst. This value
                // is inserted without quote doubling.
                strSql.Append("ASM_A2_230='" + loginUser.UserId + "',");
                // The edit date comes from DateLib in date-only format, not from the caller.
                strSql.Append("ASM_A2_240='" + DateLib.GetSysCurDateTime(FormatType.date) + "',");
                strSql.Append("ASM_A2_250='" + msAst.measureUnit.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_260='" + msAst.addressId.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_270='" + msAst.assetOriWorth.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_280='" + msAst.oriWorthDesc.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_290='" + msAst.insDt.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_300='" + msAst.supplierId.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_310='" + msAst.auditStatus.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_320='" + msAst.dic2.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_330='" + msAst.dic3.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_340='" + msAst.dic4.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_350='" + msAst.dic5.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_360='" + msAst.dic6.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_370='" + msAst.dic7.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_380='" + msAst.dic8.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_390='" + msAst.dic9.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_400='" + msAst.drawDt.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_410='" + msAst.date1.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_420='" + msAst.date2.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_430='" + msAst.date3.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_440='" + msAst.date4.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_450='" + msAst.date5.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_460='" + msAst.date6.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_470='" + msAst.date7.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_480='" + msAst.date8.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_490='" + msAst.date9.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_500='" + msAst.purchaseDt.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_510='" + msAst.assetPurpose.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_520='" + msAst.brand.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_530='" + msAst.factoryName.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_540='" + msAst.providerName.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_550='" + msAst.depreciationDt.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_560='" + msAst.memo.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_570='" + msAst.str7.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_580='" + msAst.str8.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_590='" + msAst.str9.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_600='" + msAst.str10.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_610='" + msAst.str11.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_620='" + msAst.str12.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_630='" + msAst.str13.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_640='" + msAst.str14.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_650='" + msAst.str15.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_660='" + msAst.str16.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_670='" + msAst.str17.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_680='" + msAst.str18.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_690='" + msAst.str19.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_700='" + msAst.str20.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_710='" + msAst.str21.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_720='" + msAst.str22.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_730='" + msAst.str23.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_740='" + msAst.str24.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_750='" + msAst.str25.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_760='" + msAst.str26.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_770='" + msAst.str27.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_780='" + msAst.str28.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_790='" + msAst.str29.Replace("'", "''") + "',");

                // Only num0 is defaulted: a null or empty value is written as '0'. The other
                // fields are written exactly as given, so an empty string stores ''.
                strSql.Append("ASM_A2_800='" + (string.IsNullOrEmpty(msAst.num0) ? "0" : msAst.num0).Replace("'", "''") + "',");
                strSql.Append("ASM_A2_810='" + msAst.num1.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_820='" + msAst.num2.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_830='" + msAst.num3.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_840='" + msAst.num4.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_850='" + msAst.num5.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_860='" + msAst.num6.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_870='" + msAst.num7.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_880='" + msAst.num8.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_890='" + msAst.num9.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_900='" + msAst.int0.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_910='" + msAst.int1.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_920='" + msAst.int2.Replace("'", "''") + "',");
                strSql.Append("ASM_A2_930='" + msAst.int3.Replace("'", "''") + "',");
                // This last assignment has no trailing comma because the WHERE clause follows
                // directly.
                strSql.Append("ASM_A2_940='" + msAst.int4.Replace("'", "''") + "'");
                // assetId may hold several comma-separated ids. Every matching row receives the
                // same values.
                strSql.Append(" where ASM_A2_10 in (" + toSqlInList(msAst.assetId) + ")");

                // The result is the affected-row count. Any positive count counts as success, even
                // if fewer rows matched than ids were given.
                Int32 result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                // This clears the builder, which is not used again before it is set to null.
                strSql.Remove(0, strSql.ToString().Length);
                if (result > 0)
                {
                    // On success resultNum echoes the assetId text, which may be a list. baseMeno2
                    // carries msAst.status back to the caller although this statement does not
                    // write that column.
                    msResult.resultNum = msAst.assetId;
                    msResult.resultMsg = "保存成功！";
                    msResult.baseMeno1 = msAst.assetCode;//记录资产编码
                    msResult.baseMeno2 = msAst.status;  //记录资产状态
                }
                else
                {
                    // "-1" means the statement ran but matched no row. This differs from "-990",
                    // which means it threw.
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                    msResult.baseMeno1 = "0";
                    msResult.baseMeno2 = "0";
                }
            }
            catch (Exception e)
            {
                // The exception text is passed through unchanged as the message.
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }
            strSql = null;
            return msResult;
        }
        #endregion

        #endregion

        #region 暂存资产的接口方法（临时）

        #region 批量修改暂存资产
        /// <summary>
        /// 批量修改暂存资产
        /// </summary>
        /// <param name="assetIds"></param>
        /// <param name="msAst"></param>
        /// <returns></returns>
        public MsResult BatchEditTempAssetById(MsAsset msAst, string assetIds)
        {
            // Unlike updateBillTempAsset, only fields the caller filled in are written, and all
            // other columns keep their values.
            MsResult msg = new MsResult();
            if (msAst == null || String.IsNullOrEmpty(assetIds))
            {
                msg.resultNum = "-999";
                msg.resultMsg = "操作失败:缺少必要参数!";
                return msg;
            }
            // setValue collects "column = 'value'," fragments. The trailing comma is removed
            // before execution.
            string setValue = "";
            if (!String.IsNullOrEmpty(msAst.assetTypeNum))
            {
                setValue = setValue + " ASM_A2_60 = '" + msAst.assetTypeNum.Replace("'", "''") + "',";
            }
            // addressId and str8 are alternatives. str8 is written only when addressId is "0",
            // null or empty. For example, addressId "0" with str8 "X" sets ASM_A2_580 = 'X', while
            // addressId "12" with str8 "X" sets only ASM_A2_260.
            if (msAst.addressId != "0" && !String.IsNullOrEmpty(msAst.addressId))
            {
                setValue = setValue + " ASM_A2_260 = '" + msAst.addressId.Replace("'", "''") + "',";
            }
            else if (!string.IsNullOrEmpty(msAst.str8))
            {
                setValue = setValue + " ASM_A2_580 = '" + msAst.str8.Replace("'", "''") + "',";
            }
            // useUserId and useDeptId are compared only with "0". Null and empty values pass this
            // check and are written as '' through the null coalescing, clearing the column, so "0"
            // is the only way to leave them unchanged.
            if (msAst.useUserId != "0")
            {
                setValue = setValue + " ASM_A2_110 = '" + (msAst.useUserId ?? "").Replace("'", "''") + "',";
            }
            if (msAst.useDeptId != "0")
            {
                setValue = setValue + " ASM_A2_100 = '" + (msAst.useDeptId ?? "").Replace("'", "''") + "',";
            }
            // status goes to ASM_A2_120, a column the full save in updateBillTempAsset never sets.
            if (!String.IsNullOrEmpty(msAst.status))
            {
                setValue = setValue + " ASM_A2_120 = '" + msAst.status.Replace("'", "''") + "',";
            }
            // category and adminDeptId are skipped when they are "0" or empty, like addressId.
            if (msAst.category != "0" && !String.IsNullOrEmpty(msAst.category))
            {
                setValue = setValue + " ASM_A2_80 = '" + msAst.category.Replace("'", "''") + "',";
            }
            if (msAst.adminDeptId != "0" && !String.IsNullOrEmpty(msAst.adminDeptId))
            {
                setValue = setValue + " ASM_A2_160 = '" + msAst.adminDeptId.Replace("'", "''") + "',";
            }

            try
            {
                // TrimEnd removes the final comma. For example, " ASM_A2_60 = 'x', ASM_A2_120 =
                // 'y'," becomes valid SET text.
                setValue = setValue.TrimEnd(',');
                // When no field was selected, no SQL runs. resultNum is the same "-1" as a
                // zero-row update, so only the message tells the two apart.
                if (!string.IsNullOrEmpty(setValue))
                {
                    string sqlText = "update ASM_A2 set " + setValue + " where ASM_A2_10 in (" + toSqlInList(assetIds) + ")";
                    Int32 result = DataAccessor.ExecuteNonQuery(sqlText);
                    if (result > 0)
                    {
                        // Success returns "1", not the ids, unlike the full save.
                        msg.resultNum = "1";
                        msg.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msg.resultNum = "-1";
                        msg.resultMsg = "保存失败！";

                    }
                }
                else
                {
                    msg.resultNum = "-1";
                    msg.resultMsg = "请输入要批量修改的字段！";
                }
            }
            catch (Exception e)
            {
                msg.resultNum = "-990";
                msg.resultMsg = e.Message;
            }
            return msg;
        }
        #endregion

        #endregion

        #region 净残资产接口

        #region 根据流程编号删除入库单信息
        /// <summary>
        /// 根据流程编号删除入库单信息
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteInStoreByFlowId(string workFlowId)
        {
            // Removes in-store bills matched by workflow number together with their linked ASM_R23
            // rows and the ASM_A2 rows those links point to.
            MsResult msg = new MsResult();
            if (String.IsNullOrEmpty(workFlowId))
            {
                msg.resultNum = "-999";
                msg.resultMsg = "操作失败:缺少必要参数!";
                return msg;
            }
            try
            {
                // workFlowId may be a comma-separated list, so several workflows can be deleted in
                // one call.
                string flowIdList = toSqlInList(workFlowId);
                List<string> lstSql = new List<string>();
                // The order matters. ASM_A2 rows are found through ASM_R23 and ASM_A3, then
                // ASM_R23 rows through ASM_A3, and ASM_A3 rows go last. Deleting a parent table
                // first would empty the subqueries and leave the child rows in place.
                lstSql.Add(" DELETE FROM ASM_A2 WHERE ASM_A2_10  IN (SELECT ASM_R23_10 FROM ASM_R23 " +
                    "WHERE ASM_R23_20  IN (SELECT ASM_A3_10 FROM ASM_A3 WHERE ASM_A3_90 IN ("+ flowIdList +")))");
                lstSql.Add(" DELETE FROM ASM_R23 WHERE ASM_R23_20 IN (SELECT ASM_A3_10 FROM ASM_A3 WHERE ASM_A3_90 IN ("+ flowIdList +"))");
                lstSql.Add(" DELETE ASM_A3 WHERE ASM_A3_90 IN (" + flowIdList + ") ");

                // The list of statements is passed in one call. Any positive count is treated as
                // success.
                Int32 result = DataAccessor.ExecuteNonQuery(lstSql);
                if (result > 0)
                {
                    msg.resultNum = "1";
                    msg.resultMsg = "删除成功！";
                }
                else
                {
                    msg.resultNum = "-1";
                    msg.resultMsg = "删除失败！";

                }
            }
            catch (Exception e)
            {
                msg.resultNum = "-990";
                msg.resultMsg = e.Message;
            }
            return msg;
        }

        #endregion

        #region 更新入库申请单单的流程编号
        /// <summary>
        /// 更新入库申请单单的流程编号
        /// </summary>
        /// <param name="instoreId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateInStoreWorkflowId(string instoreId, string workFlowId)
        {
            // Sets ASM_A3_90 on one bill. DeleteInStoreByFlowId later matches on this same column.
            MsResult msg = new MsResult();
            if (String.IsNullOrEmpty(instoreId) || String.IsNullOrEmpty(workFlowId))
            {
                msg.resultNum = "-999";
                msg.resultMsg = "操作失败:缺少必要参数!";
                return msg;
            }
            try
            {
                StringBuilder strSql = new StringBuilder();
                // instoreId is used as a single literal with "=", not as an IN list. A
                // comma-separated value therefore matches only an id that literally contains that
                // text.
                strSql.Append("UPDATE ASM_A3 SET ASM_A3_90 = '" + workFlowId.Replace("'", "''") + "' WHERE ASM_A3_10='" + instoreId.Replace("'", "''") + "'");
                Int32 result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    // On success resultNum returns the instore id.
                    msg.resultNum = instoreId;
                    msg.resultMsg = "保存成功！";
                }
                else
                {
                    msg.resultNum = "-1";
                    msg.resultMsg = "保存失败！";

                }
            }
            catch (Exception e)
            {
                msg.resultNum = "-990";
                msg.resultMsg = e.Message;
            }
            return msg;
        }
        #endregion

        #region 净残资产查询
        /// <summary>
        /// 净残资产查询函数
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetAssetAstList(MsQuery msQuery)
        {
            //定义构造SQL语句的查询条件
            string whereClause = "1=1 and asm_a1_70=0 and asm_a1_120 not in (001005)";
            // The base filter is always applied. Extra conditions are added only when queryText
            // has content.
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                // dealQueryClause output is appended with no separator, so the text it returns has
                // to supply its own leading space and connective.
                whereClause += dealQueryClause(msQuery);
            }
            // Stores the final clause in the instance field excelValue, replacing whatever an
            // earlier query left there.
            excelValue = whereClause;
            return getStockAsts(whereClause);
        }
        /// <summary>
        /// 净残资产列表形式数据视图的构造
        /// </summary>
        /// <returns></returns>
        private DataSet getStockAsts(string whereClause)
        {
            // Runs the join and copies the selected aliases into a fresh string-typed table. That
            // table is returned as the only table of a new DataSet.
            DataSet dSet = new DataSet();
            DataTable dt = new DataTable();
            // The columns must exist before any row is built, because the assignments below
            // address them by name.
            initStockAstTbl(ref dt);
            StringBuilder strSql = new StringBuilder();
            // Every lookup is a LEFT JOIN, so an asset with a missing type, department, user or
            // mode still appears, with that name coming back empty.
            strSql.Append(" SELECT ASM_A1_10 AS assetId,ASM_A1_20 AS assetCode,ASM_A1_50 AS assetName,B.BAS_A1_40 AS assetType,");
            strSql.Append("C.DIC_A4_40 AS category,D.DEPTNAME AS useDeptName,E.USERNAME AS useUserName,");
            strSql.Append("F.BAS_A1_40 AS assetstatus,G.DEPTNAME AS adminDeptName,M.BAS_A1_40 AS addMode, ");
            // CONVERT style 120 cut to seven characters keeps only the year and month, in the form
            // yyyy-mm.
            strSql.Append("Q.BAS_A1_40 AS exitMode,CONVERT(varchar(7),ASM_A1_200,120) AS addnewDt,ASM_A1_220 AS serialNo, ");
            strSql.Append(" ASM_A1_270 AS assetOriWorth ");
            strSql.Append(" FROM ASM_A1  ");
            strSql.Append(" LEFT JOIN BAS_A1 B ON ASM_A1_60 = B.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN DIC_A4 C ON ASM_A1_80 = C.DIC_A4_10 ");
            strSql.Append(" LEFT JOIN V_DEPT D ON ASM_A1_100 = D.DEPTID ");
            strSql.Append(" LEFT JOIN V_USER E ON ASM_A1_110 = E.USERID ");
            strSql.Append(" LEFT JOIN BAS_A1 F ON ASM_A1_120 = F.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN V_DEPT G ON ASM_A1_160 = G.DEPTID ");
            strSql.Append(" LEFT JOIN BAS_A1 M ON ASM_A1_170 = M.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1_180 = Q.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN V_USER NU ON ASM_A1_190 = NU.USERID ");
            strSql.Append("  LEFT JOIN V_USER EU ON ASM_A1_230 = EU.USERID ");//修改者
            strSql.Append(" LEFT JOIN BAS_A1 N ON ASM_A1_250 = N.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN DIC_A5 I ON ASM_A1_260 = I.DIC_A5_10  ");
            strSql.Append(" LEFT JOIN BAS_A1 P ON ASM_A1_360 = P.BAS_A1_30  ");
            // whereClause is inserted verbatim after WHERE.
            strSql.Append(" WHERE ").Append(whereClause);
            DataSet ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            // The uppercase names used below match the mixed-case SQL aliases because DataRow
            // column lookup by name ignores case.
            DataTable tempDt = ds.Tables[0];
            DataRow tempRow;
            DataRow dRow;
            int rowCount = tempDt.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                tempRow = tempDt.Rows[i];
                dRow = dt.NewRow();
                // ToString turns a DBNull from an unmatched join into "", so every cell in the
                // copy is a string.
                dRow["assetId"] = tempRow["ASSETID"].ToString();
                dRow["assetCode"] = tempRow["ASSETCODE"].ToString();
                dRow["assetStatus"] = tempRow["ASSETSTATUS"].ToString();
                dRow["assetName"] = tempRow["ASSETNAME"].ToString();
                dRow["assetOriWorth"] = tempRow["ASSETORIWORTH"].ToString();
                dRow["assetType"] = tempRow["ASSETTYPE"].ToString();
                dRow["category"] = tempRow["CATEGORY"].ToString();
                dRow["useDeptName"] = tempRow["USEDEPTNAME"].ToString();
                dRow["useUserName"] = tempRow["USEUSERNAME"].ToString();
                dRow["adminDeptName"] = tempRow["ADMINDEPTNAME"].ToString();
                dRow["addMode"] = tempRow["ADDMODE"].ToString();
                dRow["exitMode"] = tempRow["EXITMODE"].ToString();
                dRow["addnewDt"] = tempRow["ADDNEWDT"].ToString();
                dRow["serialNo"] = tempRow["SERIALNO"].ToString();
                dt.Rows.Add(dRow);
            }
            ds = null;
            strSql = null;
            dSet.Tables.Add(dt);
            return dSet;
        }
        /// <summary>
        /// 初始化净残的资产列表形式的表
        /// </summary>
        /// <param name="dTable"></param>
        private void initStockAstTbl(ref DataTable dTable)
        {
            // All columns are strings, so assetOriWorth sorts as text, not as a number, wherever
            // this table is ordered.
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("assetStatus", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("assetOriWorth", typeof(string));
            dTable.Columns.Add("assetType", typeof(string));
            dTable.Columns.Add("category", typeof(string));
            dTable.Columns.Add("useDeptName", typeof(string));
            dTable.Columns.Add("useUserName", typeof(string));
            dTable.Columns.Add("adminDeptName", typeof(string));
            dTable.Columns.Add("addMode", typeof(string));
            dTable.Columns.Add("exitMode", typeof(string));
            dTable.Columns.Add("addnewDt", typeof(string));
            dTable.Columns.Add("serialNo", typeof(string));
        }

        #endregion

        #region 部门分部统计

        #region 获取部门最大级别
        /// <summary>
        /// 获取部门最大级别
        /// </summary>
        /// <returns></returns>
        public int GetMaxDeptLevel()
        {
            // Department codes in SYS_A2_30 grow by four characters per level, so the longest code
            // divided by 4 is the depth. For example, length 12 gives 3, and length 10 gives 2
            // because the remainder is dropped.
            int level = 0;
            // 过滤掉删除的部门
            string sql = "SELECT MAX(LEN(SYS_A2_30))/4 as MAXLEVEL FROM SYS_A2 WHERE SYS_A2_70='0' ";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                try
                {
                    // An empty table makes MAX return NULL, whose text is "", and Convert.ToInt16
                    // fails on it. The empty catch swallows this and any other read error, so 0
                    // comes back. An exception from ExecuteReader itself is outside the try and
                    // reaches the caller.
                    if (dr.Read())
                    {
                        level = Convert.ToInt16(dr["MAXLEVEL"].ToString());
                    }
                }
                catch
                {
                }
            }

            return level;
        }
        #endregion

        /// <summary>
        /// 按部门统计资产数量、原值和净值
        /// </summary>
        /// <returns></returns>
        public DataTable GetDeptDataTable(string level)
        {
            // level  0 为所有级别 1为一级部门  2为二级部门   3为三级部门  4为四级部门
            string levelFilter = "";
            // A non-numeric level throws FormatException from int.Parse, which is not caught.
            // Level "3" builds " where  LEN(V2.SYS_A2_30)=4  or LEN(V2.SYS_A2_30)=8 or
            // LEN(V2.SYS_A2_30)=12". Empty or "0" adds no filter.
            if (!string.IsNullOrEmpty(level) && int.Parse(level) > 0)
            {
                levelFilter += " where ";
                int intMaxLevel = int.Parse(level);
                for (int i = 1; i <= intMaxLevel; i++)
                {
                    if (i == 1)
                    {
                        levelFilter += " LEN(V2.SYS_A2_30)=4 ";
                    }
                    else
                    {
                        levelFilter += " or LEN(V2.SYS_A2_30)=" + (4 * i);
                    }
                }
            }
            // statusFilter goes into all eight inner selects below. The query credits each asset
            // to every ancestor department by taking the first 4, 8, 12 and 16 characters of its
            // department code. The len(...)<> tests drop prefixes that collapse to a shorter code,
            // so an asset in department "00010002" counts under "0001" and "00010002" exactly once
            // each. Rows whose BAS_A1_80 is not '1' multiply worth by quantity asm_a1_90. Rows
            // where it is '1' sum the stored values, and the outer select adds both halves per
            // code.
            string statusFilter = " and asm_a1_120 not in ('001005')";
            //如果表中不设置原值原值是单价 ,则SQL语句中counts =count(*)
            //SQL语句取得数据的标准统一
            //左外连接+关联部门表（为了不漏掉数据）+部门不是撤消+资产类别 不是固定资产（001001）+
            //二级部门----to 四级部门
            string sqlText = "SELECT V3.DEPTCODE,V3.DEPTNAME,SUM(V3.COUNTS) AS COUNTS,SUM(V3.WORTH) AS WORTH, SUM(V3.NETWORTH) AS NETWORTH FROM("
                          + " SELECT V1.DEPTCODE, V2.SYS_A2_20 AS DEPTNAME,V1.COUNTS,V1.WORTH,V1.NETWORTH FROM ("
                          + " select left(v.SYS_A2_30,4) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_90*a.asm_a1_270) as worth,sum(a.asm_a1_90*a.asm_a1_810) as networth"
                          + " from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (IsNull(b.BAS_A1_80,'0') <> '1') "
                          + statusFilter + " group by left(v.SYS_A2_30,4)"
                          + " union select left(v.SYS_A2_30,8) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_90*a.asm_a1_270) as worth,sum(a.asm_a1_90*a.asm_a1_810) as networth"
                          + " from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (IsNull(b.BAS_A1_80,'0') <> '1') and len(left(v.SYS_A2_30,8))<>4"
                          + statusFilter + " group by left(v.SYS_A2_30,8) "
                          + " union select left(v.SYS_A2_30,12) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_90*a.asm_a1_270) as worth,sum(a.asm_a1_90*a.asm_a1_810) as networth"
                          + " from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (IsNull(b.BAS_A1_80,'0') <> '1') "
                          + " and len(left(v.SYS_A2_30,12))<>4" + statusFilter + " and len(left(v.SYS_A2_30,12))<>8 group by left(v.SYS_A2_30,12) "
                          + " union select left(v.SYS_A2_30,16) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_90*a.asm_a1_270) as worth,sum(a.asm_a1_90*a.asm_a1_810) as networth"
                          + " from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (IsNull(b.BAS_A1_80,'0') <> '1') "
                          + " and len(left(v.SYS_A2_30,16))<>4" + statusFilter + " and len(left(v.SYS_A2_30,16))<>8 and len(left(v.SYS_A2_30,16))<>12 group by left(v.SYS_A2_30,16)"
                          + " ) AS V1 LEFT JOIN SYS_A2 V2 ON V2.SYS_A2_30=V1.deptcode" + levelFilter
                    //属于固定资产（001001）
                          + " UNION "
                          + " SELECT V1.DEPTCODE, V2.SYS_A2_20 AS DEPTNAME,V1.COUNTS,V1.WORTH,V1.NETWORTH FROM("
                          + " select left(v.SYS_A2_30,4) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_270) as worth,sum(a.asm_a1_810) as networth"
                          + " from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (IsNull(b.BAS_A1_80,'0') = '1') "
                          + " " + statusFilter + " group by left(v.SYS_A2_30,4) "
                          + " union select left(v.SYS_A2_30,8) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_270) as worth,sum(a.asm_a1_810) as networth"
                          + " from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (IsNull(b.BAS_A1_80,'0') = '1')  and len(left(v.SYS_A2_30,8))<>4"
                          + statusFilter + " group by left(v.SYS_A2_30,8) "
                          + " union select left(SYS_A2_30,12) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_270) as worth,sum(a.asm_a1_810) as networth"
                          + " from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (IsNull(b.BAS_A1_80,'0') = '1') "
                          + " and len(left(v.SYS_A2_30,12))<>4" + statusFilter + " and len(left(v.SYS_A2_30,12))<>8 group by left(v.SYS_A2_30,12) "
                          + " union select left(v.SYS_A2_30,16) as deptcode,sum(a.asm_a1_90) as counts,sum(a.asm_a1_270) as worth,sum(a.asm_a1_810) as networth"
                          + " from ((SYS_A2 v left join asm_a1 as a on a.asm_a1_100=v.SYS_A2_10) left join bas_a1 as b on b.bas_a1_30=a.asm_a1_250) where a.asm_a1_70='0' and (IsNull(b.BAS_A1_80,'0') = '1') "
                          + " and len(left(v.SYS_A2_30,16))<>4" + statusFilter + " and len(left(v.SYS_A2_30,16))<>8 and len(left(v.SYS_A2_30,16))<>12 group by left(v.SYS_A2_30,16)"
                          + " ) AS V1 LEFT JOIN SYS_A2 V2 ON V2.SYS_A2_30=V1.DEPTCODE" + levelFilter
                          + " ) V3 GROUP BY V3.DEPTCODE,V3.DEPTNAME ORDER BY DEPTCODE";

            // All columns hold text. Captions give display headers, and ORDER is filled with a
            // running number in the read loop.
            DataTable dtTemp = new DataTable();
            dtTemp.Columns.Add("ORDER", typeof(string));
            dtTemp.Columns.Add("DEPTCODE", typeof(string));
            dtTemp.Columns.Add("DEPTNAME", typeof(string));
            dtTemp.Columns.Add("COUNTS", typeof(string));
            dtTemp.Columns.Add("WORTH", typeof(string));
            dtTemp.Columns.Add("NETWORTH", typeof(string));
            dtTemp.Columns["ORDER"].Caption = "序号";
            dtTemp.Columns["DEPTCODE"].Caption = "部门编号";
            dtTemp.Columns["DEPTNAME"].Caption = "部门名称";
            dtTemp.Columns["COUNTS"].Caption = "数量";
            dtTemp.Columns["WORTH"].Caption = "原值";
            dtTemp.Columns["NETWORTH"].Caption = "净值";

            string worthText = "0";
            string netWorthText = "0";
            // The reader is disposed in the finally block below. A failure inside ExecuteReader
            // happens before the try and leaves nothing to dispose.
            IDataReader dr = DataAccessor.ExecuteReader(sqlText);
            int count;
            DataRow tempRow;
            try
            {
                count = 0;
                while (dr.Read())
                {
                    // Rows with an empty or "0" count are skipped without consuming a number, so
                    // ORDER stays contiguous.
                    if (string.IsNullOrEmpty(dr["COUNTS"].ToString()) || dr["COUNTS"].ToString() == "0")
                        continue;
                    count++;
                    tempRow = dtTemp.NewRow();
                    tempRow["ORDER"] = count.ToString();
                    tempRow["DEPTCODE"] = dr["DEPTCODE"].ToString();
                    tempRow["DEPTNAME"] = dr["DEPTNAME"].ToString();
                    tempRow["COUNTS"] = dr["COUNTS"].ToString();
                    // An empty worth becomes "0". "{0:n}" then adds group separators and two
                    // decimals under the current culture, for example 1234567.5 becomes
                    // "1,234,567.50" in en-US, and the result is stored as text.
                    worthText = (string.Empty != dr["WORTH"].ToString()) ? dr["WORTH"].ToString() : "0";
                    netWorthText = (string.Empty != dr["NETWORTH"].ToString()) ? dr["NETWORTH"].ToString() : "0";
                    tempRow["WORTH"] = string.Format("{0:n}", double.Parse(worthText));
                    tempRow["NETWORTH"] = string.Format("{0:n}", double.Parse(netWorthText));
                    dtTemp.Rows.Add(tempRow);
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
            // The SQL orders rows by DEPTCODE, so each department comes just before its own deeper
            // codes.
            return dtTemp;
        }
        #region 统计合计数量和金额
        /// <summary>
        /// 统计合计数量和金额
        /// </summary>
        /// <param name="dTable"></param>
        /// <returns></returns>
        public List<string> GetDeptTotal(DataTable dTable)
        {
            // Only four-character codes are summed, because every deeper row is already included
            // in its top-level ancestor. For example, rows "0001" with 5 and "00010002" with 3
            // give a total of 5, not 8.
            List<string> lstAllCountAndWorth = new List<string>();
            double countAll = 0.00;
            double worthAll = 0.00;
            double netWorthAll = 0.00;
            for (int i = 0; i < dTable.Rows.Count; i++)
            {
                DataRow dRow = dTable.Rows[i];
                if (dRow["DEPTCODE"].ToString().Length == 4)
                {
                    // The lowercase names match the uppercase columns because lookup ignores case.
                    // double.Parse accepts the group separators written by GetDeptDataTable when
                    // the same culture is in effect for both calls.
                    countAll += double.Parse(dRow["counts"].ToString());
                    worthAll += double.Parse(dRow["worth"].ToString());
                    netWorthAll += double.Parse(dRow["networth"].ToString());
                }
            }
            // The count is formatted like the money values, so 5 becomes "5.00". The list order is
            // count, worth, net worth.
            lstAllCountAndWorth.Add(string.Format("{0:n}", countAll));
            lstAllCountAndWorth.Add(string.Format("{0:n}", worthAll));
            lstAllCountAndWorth.Add(string.Format("{0:n}", netWorthAll));
            return lstAllCountAndWorth;
        }
        #endregion
        #region 把合计数据插入到倒数第一行
        /// <summary>
        /// 把合计数据插入到倒数第一行
        /// </summary>
        /// <param name="dTable"></param>
        /// <param name="lstAllCountAndWorth"></param>
        /// <returns></returns>
        public DataTable GetAllDeptData(DataTable dTable, List<string> lstAllCountAndWorth)
        {
            // The list must come from GetDeptTotal, with its three values in that order. A shorter
            // list throws ArgumentOutOfRangeException. An empty or null table gets no total row.
            if (dTable != null && dTable.Rows.Count > 0)
            {
                DataRow dRow = dTable.NewRow();
                // "order" reaches the ORDER column because column lookup ignores case.
                dRow["order"] = "";
                dRow["DEPTCODE"] = "";
                dRow["DEPTNAME"] = "合计";
                dRow["COUNTS"] = lstAllCountAndWorth[0];
                dRow["WORTH"] = lstAllCountAndWorth[1].ToString();
                dRow["NETWORTH"] = lstAllCountAndWorth[2].ToString();
                // The row is added to the caller's own table, which is also returned, so the
                // argument itself is changed.
                dTable.Rows.Add(dRow);
            }
            return dTable;
        }
        #endregion
        #endregion

        #region 按类型统计
        #region 获取资产类别级别
        /// <summary>
        /// 获取资产类别级别
        /// </summary>
        /// <returns></returns>
        public int GetMaxCategoryGrade()
        {
            // Category codes in dic_a4_20 are divided into four-character levels, as department
            // codes are. Only rows with dic_a4_110 = '0' are measured.
            try
            {
                int nMaxLevel = 0;
                string sql = "select max(len(dic_a4_20)) from dic_a4 where dic_a4_110='0' ";
                object maxLength = DataAccessor.ExecuteScalar(sql);
                // Only a null reference counts as no result and yields 0. Any other value whose
                // text is not an integer, including empty text, makes Convert.ToInt16 throw.
                if (null != maxLength)
                {
                    // For example, a longest code of 12 characters gives 3. Integer division drops
                    // any remainder, so 10 gives 2.
                    nMaxLevel = Convert.ToInt16(maxLength.ToString()) / 4;
                }
                return nMaxLevel;
            }
            catch (Exception e)
            {
                // Every exception goes back to the caller, so unlike GetMaxDeptLevel this method
                // has no silent fallback to 0.
                throw e;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
