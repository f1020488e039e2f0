/*
 * These members of the partial AssetASE class maintain in-store bills (ASM_A3), the assets on them
 * (ASM_A2) and the link rows between the two (ASM_R23). Each one builds SQL text and runs it
 * through DataAccessor.ExecuteNonQuery, or through getStockAsts for the query. Results come back
 * in MsResult with shared codes: "-999" for missing arguments, "-1" when the returned count is not
 * positive, and "-990" with the exception message. Success returns "1" or an id.
 * SaveBillInStoreAsset sends a blank assetId to the insert path and any other assetId to the
 * update path. Every comma-separated id argument passes through toQuotedIdList before it reaches
 * an IN clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;
using AsmMessage = Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产入单对象
    /// </summary>
    public partial class AssetASE : IAsset
    {
        /// <summary>
        /// 删除入库单信息
        /// </summary>
        /// <param name="inStoreId">入库单Id</param>
        /// <returns></returns>
        public MsResult DeleteInStore(string inStoreId)
        {
            // The result starts empty. Every path below sets resultNum and resultMsg before
            // returning, so callers can always branch on resultNum.
            var result = new MsResult();
            try
            {
                // The argument check runs before any SQL is built, so a null or empty id never
                // reaches the database and returns "-999" at once.
                if (string.IsNullOrEmpty(inStoreId))
                {
                    result.resultNum = "-999";
                    result.resultMsg = "操作失败:缺少必要参数!";
                    return result;
                }

                // For example, "12, 'A3',,7" becomes "'12','A3','7'". The list is built once and
                // reused by all three statements, so they all act on the same bills.
                var inStoreList = toQuotedIdList(inStoreId);
                // The ASM_A2 delete finds its rows through ASM_R23, where ASM_R23_20 holds the
                // bill id and ASM_R23_10 the asset id (see the insert in saveBillTempAsset). It
                // must therefore run before the ASM_R23 delete, or it would match nothing. The
                // bill rows in ASM_A3 can go first because no later statement reads them.
                var cnt = DataAccessor.ExecuteNonQuery(new List<string>
                {
                     " DELETE ASM_A3 WHERE ASM_A3_10 IN (" + inStoreList + ") ",
                     " DELETE FROM ASM_A2 WHERE ASM_A2_10 IN (SELECT ASM_R23_10 FROM ASM_R23 WHERE ASM_R23_20 IN (" + inStoreList + "))",
                     " DELETE FROM ASM_R23 WHERE ASM_R23_20 IN (" + inStoreList + ")"
                });
                // Success means only that DataAccessor returned a positive count for the statement
                // list. How that count is made up across the three statements is decided inside
                // DataAccessor.
                if (cnt > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";

                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including database errors, are not rethrown. The caller sees only
                // "-990" and the exception message.
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 保存资产码单信息
        /// </summary>
        /// <param name="msAst">入库单资产信息</param>
        /// <returns></returns>
        public MsResult SaveBillInStoreAsset(AsmMessage.MsAsset msAst)
        {
            // A null request is refused here, before the insert or update paths dereference any
            // field.
            var result = new MsResult();
            if (null == msAst)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            // An empty assetId means a new asset row. Any other value is passed to the update
            // path, which accepts a comma-separated list of existing ASM_A2_10 ids.
            if (string.IsNullOrEmpty(msAst.assetId))
            {
                result = saveBillTempAsset(msAst);
            }
            else
            {
                result = updateBillTempAsset(msAst);
            }
            return result;
        }

        /// <summary>
        /// 保存资产码单信息
        /// </summary>
        /// <param name="msAst">入库单资产信息</param>
        /// <returns></returns>
        private MsResult saveBillTempAsset(AsmMessage.MsAsset msAst)
        {
            // On success, resultNum carries the new ASM_A2_10 id and baseMeno1/baseMeno2 echo the
            // asset code and status. Every failure path sets both to "0".
            var result = new MsResult();
            try
            {
                // The logged-in user's id is written as ASM_A2_190, next to the creation time in
                // ASM_A2_200.
                var login = Utils.Common.MsLoginUser;
                // Two statements are collected here (the ASM_A2 insert, then the ASM_R23 link row)
                // and handed to DataAccessor in a single call.
                List<string> tempSql = new List<string>();
                StringBuilder sql = new StringBuilder();
                // Element 0 supplies extra column names and element 1 their matching values. Both
                // are appended after text that ends with a comma, so each part has to supply at
                // least one column or value.
                var sysFields = SessionExt.GetSysFieldSQL("ASM_A2");
       
                sql.Append("INSERT INTO ASM_A2");
                // The column list and the VALUES list must stay in the same order and have the
                // same length: 95 named columns here against 95 appended values below, plus the
                // sysFields pair. Adding a column means adding its value at the same position.
                sql.Append("(ASM_A2_10,ASM_A2_20,ASM_A2_30,ASM_A2_35,ASM_A2_40,ASM_A2_50,ASM_A2_60,ASM_A2_70,ASM_A2_80,ASM_A2_90,ASM_A2_100, ");
                sql.Append("ASM_A2_110,ASM_A2_120,ASM_A2_130,ASM_A2_140,ASM_A2_150,ASM_A2_160,ASM_A2_170,ASM_A2_180,ASM_A2_190,ASM_A2_200,");
                sql.Append("ASM_A2_210,ASM_A2_220,ASM_A2_230,ASM_A2_240,ASM_A2_250,ASM_A2_260,ASM_A2_270,ASM_A2_280,ASM_A2_290,ASM_A2_300,");
                sql.Append("ASM_A2_310,ASM_A2_320,ASM_A2_330,ASM_A2_340,ASM_A2_350,ASM_A2_360,ASM_A2_370,ASM_A2_380,ASM_A2_390,ASM_A2_400,");
                sql.Append("ASM_A2_410,ASM_A2_420,ASM_A2_430,ASM_A2_440,ASM_A2_450,ASM_A2_460,ASM_A2_470,ASM_A2_480,ASM_A2_490,ASM_A2_500,");
                sql.Append("ASM_A2_510,ASM_A2_520,ASM_A2_530,ASM_A2_540,ASM_A2_550,ASM_A2_560,ASM_A2_570,ASM_A2_580,ASM_A2_590,ASM_A2_600,");
                sql.Append("ASM_A2_610,ASM_A2_620,ASM_A2_630,ASM_A2_640,ASM_A2_650,ASM_A2_660,ASM_A2_670,ASM_A2_680,ASM_A2_690,ASM_A2_700,");
                sql.Append("ASM_A2_710,ASM_A2_720,ASM_A2_730,ASM_A2_740,ASM_A2_750,ASM_A2_760,ASM_A2_770,ASM_A2_780,ASM_A2_790,ASM_A2_800,");
                sql.Append("ASM_A2_810,ASM_A2_820,ASM_A2_830,ASM_A2_840,ASM_A2_850,ASM_A2_860,ASM_A2_870,ASM_A2_880,ASM_A2_890,ASM_A2_900,");
                sql.Append("ASM_A2_910,ASM_A2_920,ASM_A2_930,ASM_A2_940,");
                sql.Append(sysFields[0]).Append(" )");
                sql.Append(" VALUES (");
                // The id returned here is used three times: as ASM_A2_10, as asm_r23_10 in the
                // link row, and as resultNum on success.
                var cid = DataUtils.GetMaxId("ASM_A2", "ASM_A2_10");
                // This overwrites any dic6 the caller sent before it is written to ASM_A2_360.
                // Because msAst is the caller's object, the caller also sees the new value after
                // the call.
                msAst.dic6 = "116001"; //报废方式数据字典
                sql.Append("'").Append(cid).Append("',");
                // Every text value is quoted with inner single quotes doubled, so O'Neil becomes
                // 'O''Neil'. Only imgGuid and updateUserId are null-coalesced. Any other null
                // field throws on Replace, and the outer catch turns that into "-990".
                sql.Append("'").Append(msAst.assetCode.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.assetOriCode.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.purchaseId.Replace("'", "''")).Append("',");
                sql.Append("'").Append((msAst.imgGuid ?? "").Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.assetName.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.assetTypeNum.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.effect.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.category.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.quantity.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.useDeptId.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.useUserId.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.status.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.tempStatus.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.isExpand.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.isSignature.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.adminDeptId.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.addMode.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.exitMode.Replace("'", "''")).Append("',");
                // Positions 190 and 200 take the current user and time. Position 230 takes the
                // caller's updateUserId, and position 240 takes the time again.
                sql.Append("'").Append(login.UserId).Append("',");
                sql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
                sql.Append("'").Append(msAst.standard.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.serialNo.Replace("'", "''")).Append("',");
                sql.Append("'").Append((msAst.updateUserId ?? "").Replace("'", "''")).Append("',");
                sql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
                sql.Append("'").Append(msAst.measureUnit.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.addressId.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.assetOriWorth.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.oriWorthDesc.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.insDt.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.supplierId.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.auditStatus.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.dic2.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.dic3.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.dic4.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.dic5.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.dic6.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.dic7.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.dic8.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.dic9.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.drawDt.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.date1.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.date2.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.date3.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.date4.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.date5.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.date6.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.date7.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.date8.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.date9.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.purchaseDt.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.assetPurpose.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.brand.Replace("'", "''")).Append("',");
           
                sql.Append("'").Append(msAst.factoryName.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.providerName.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.depreciationDt.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.memo.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str7.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str8.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str9.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str10.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str11.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str12.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str13.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str14.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str15.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str16.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str17.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str18.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str19.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str20.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str21.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str22.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str23.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str24.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str25.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str26.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str27.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str28.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.str29.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num0.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num1.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num2.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num3.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num4.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num5.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num6.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num7.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num8.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.num9.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.int0.Replace("'", "''")).Append("',");
                // ASM_A2_910 is always inserted as "0" and msAst.int1 is ignored here. The update
                // path does write int1 into this same column.
                sql.Append("'").Append("0").Append("',");
                sql.Append("'").Append(msAst.int2.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.int3.Replace("'", "''")).Append("',");
                sql.Append("'").Append(msAst.int4.Replace("'", "''")).Append("',");
                // sysFields[1] closes the VALUES list, matching the sysFields[0] columns added
                // above.
                sql.Append(sysFields[1]).Append(")");
                tempSql.Add(sql.ToString());
                sql.Clear();
                // The link row pairs the new asset id (unquoted) with the bill id taken from
                // baseMeno1. This is the link that DeleteInStore and DeleteInStoreByFlowId later
                // follow to find the assets of a bill.
                sql.Append(" insert into asm_r23(asm_r23_10,asm_r23_20) ");
                sql.Append(" values (");
                sql.Append(cid).Append(",").Append(toQuotedIdList(msAst.baseMeno1)).Append(")");

                tempSql.Add(sql.ToString());
                sql.Clear();

                // The count decides between success and "-1"; the list is not used after this
                // call.
                int cnt = DataAccessor.ExecuteNonQuery(tempSql);
                tempSql = null;
                if (cnt > 0)
                {
                    // Image saving has its own try. If it fails, the rows are already written, but
                    // the caller still gets "-990" with the image error and "0" in both baseMeno
                    // fields.
                    try
                    {
                        //保存资产图片
                        if (!string.IsNullOrEmpty(msAst.imgGuid))
                        {
                            // saveImageTemp's result replaces the local one. Its resultNum and
                            // resultMsg are then overwritten with the save outcome, while any
                            // other fields it set are kept.
                            result = saveImageTemp(msAst.imgGuid, cid.ToString());
                        }
                        // On success, resultNum is the new asset id rather than "1", so callers
                        // can tell it apart from the error codes, which are all negative.
                        result.resultNum = cid.ToString();
                        result.resultMsg = "保存成功！";
                        result.baseMeno1 = msAst.assetCode;
                        result.baseMeno2 = msAst.status;
                    }
                    catch (Exception imgEx)
                    {
                        result.resultNum = "-990";
                        result.resultMsg = imgEx.Message;
                        result.baseMeno1 = "0";
                        result.baseMeno2 = "0";
                    }
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                    result.baseMeno1 = "0";
                    result.baseMeno2 = "0";
                }

            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
                result.baseMeno1 = "0";
                result.baseMeno2 = "0";
            }

            return result;
        }

        /// <summary>
        /// 更新资产码单信息
        /// </summary>
        /// <param name="msAst">入库单资产信息</param>
        /// <returns></returns>
        private MsResult updateBillTempAsset(AsmMessage.MsAsset msAst)
        {
            // On success, resultNum echoes the assetId argument as given, which may be a
            // comma-separated list. The baseMeno fields follow the same convention as the insert
            // path.
            var result = new MsResult();
            StringBuilder sql = new StringBuilder();

            // The current user and time go into ASM_A2_230 and ASM_A2_240 as the last-update
            // stamp. The creator columns 190 and 200 are left untouched.
            var login = Utils.Common.MsLoginUser;
      
            try
            {
                // The SET list leaves out ASM_A2_40 (image), ASM_A2_120 (status) and the creator
                // columns, so those keep their stored values. Every column that is listed is
                // overwritten, even when the new value is empty.
                sql.Append("update ASM_A2 set ");
                sql.Append("ASM_A2_20='"+ msAst.assetCode.Replace("'", "''") + "',");
                sql.Append("ASM_A2_30='"+ msAst.assetOriCode.Replace("'", "''") + "',");
                sql.Append("ASM_A2_35='"+ msAst.purchaseId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_50='"+ msAst.assetName.Replace("'", "''") + "',");
                sql.Append("ASM_A2_60='"+ msAst.assetTypeNum.Replace("'", "''") + "',");
                sql.Append("ASM_A2_70='"+ msAst.effect.Replace("'", "''") + "',");
                sql.Append("ASM_A2_80='"+ msAst.category.Replace("'", "''") + "',");
                sql.Append("ASM_A2_90='"+ msAst.quantity.Replace("'", "''") + "',");
                sql.Append("ASM_A2_100='"+ msAst.useDeptId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_110='"+ msAst.useUserId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_130='"+ msAst.tempStatus.Replace("'", "''") + "',");
                sql.Append("ASM_A2_140='"+ msAst.isExpand.Replace("'", "''") + "',");
                sql.Append("ASM_A2_150='"+ msAst.isSignature.Replace("'", "''") + "',");
                sql.Append("ASM_A2_160='"+ msAst.adminDeptId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_170='"+ msAst.addMode.Replace("'", "''") + "',");
                sql.Append("ASM_A2_180='"+ msAst.exitMode.Replace("'", "''") + "',");
                sql.Append("ASM_A2_210='"+ msAst.standard.Replace("'", "''") + "',");
                sql.Append("ASM_A2_220='"+ msAst.serialNo.Replace("'", "''") + "',");
                sql.Append("ASM_A2_230='"+ login.UserId + "',");
                sql.Append("ASM_A2_240='"+ DateLib.GetSysCurDateTime(FormatType.second) + "',");
                sql.Append("ASM_A2_250='"+ msAst.measureUnit.Replace("'", "''") + "',");
                sql.Append("ASM_A2_260='"+ msAst.addressId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_270='"+ msAst.assetOriWorth.Replace("'", "''") + "',");
                sql.Append("ASM_A2_280='"+ msAst.oriWorthDesc.Replace("'", "''") + "',");
                sql.Append("ASM_A2_290='"+ msAst.insDt.Replace("'", "''") + "',");
                sql.Append("ASM_A2_300='"+ msAst.supplierId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_310='"+ msAst.auditStatus.Replace("'", "''") + "',");
                sql.Append("ASM_A2_320='"+ msAst.dic2.Replace("'", "''") + "',");
                sql.Append("ASM_A2_330='"+ msAst.dic3.Replace("'", "''") + "',");
                sql.Append("ASM_A2_340='"+ msAst.dic4.Replace("'", "''") + "',");
                sql.Append("ASM_A2_350='"+ msAst.dic5.Replace("'", "''") + "',");
                sql.Append("ASM_A2_360='"+ msAst.dic6.Replace("'", "''") + "',");
                sql.Append("ASM_A2_370='"+ msAst.dic7.Replace("'", "''") + "',");
                sql.Append("ASM_A2_380='"+ msAst.dic8.Replace("'", "''") + "',");
                sql.Append("ASM_A2_390='"+ msAst.dic9.Replace("'", "''") + "',");
                sql.Append("ASM_A2_400='"+ msAst.drawDt.Replace("'", "''") + "',");
                sql.Append("ASM_A2_410='"+ msAst.date1.Replace("'", "''") + "',");
                sql.Append("ASM_A2_420='"+ msAst.date2.Replace("'", "''") + "',");
                sql.Append("ASM_A2_430='"+ msAst.date3.Replace("'", "''") + "',");
                sql.Append("ASM_A2_440='"+ msAst.date4.Replace("'", "''") + "',");
                sql.Append("ASM_A2_450='"+ msAst.date5.Replace("'", "''") + "',");
                sql.Append("ASM_A2_460='"+ msAst.date6.Replace("'", "''") + "',");
                sql.Append("ASM_A2_470='"+ msAst.date7.Replace("'", "''") + "',");
                sql.Append("ASM_A2_480='"+ msAst.date8.Replace("'", "''") + "',");
                sql.Append("ASM_A2_490='"+ msAst.date9.Replace("'", "''") + "',");
                sql.Append("ASM_A2_500='"+ msAst.purchaseDt.Replace("'", "''") + "',");
                sql.Append("ASM_A2_510='"+ msAst.assetPurpose.Replace("'", "''") + "',");
                sql.Append("ASM_A2_520='"+ msAst.brand.Replace("'", "''") + "',");
                sql.Append("ASM_A2_530='"+ msAst.factoryName.Replace("'", "''") + "',");
                sql.Append("ASM_A2_540='"+ msAst.providerName.Replace("'", "''") + "',");
                sql.Append("ASM_A2_550='"+ msAst.depreciationDt.Replace("'", "''") + "',");
                sql.Append("ASM_A2_560='"+ msAst.memo.Replace("'", "''") + "',");
                sql.Append("ASM_A2_570='"+ msAst.str7.Replace("'", "''") + "',");
                sql.Append("ASM_A2_580='"+ msAst.str8.Replace("'", "''") + "',");
                sql.Append("ASM_A2_590='"+ msAst.str9.Replace("'", "''") + "',");
                sql.Append("ASM_A2_600='"+ msAst.str10.Replace("'", "''") + "',");
                sql.Append("ASM_A2_610='"+ msAst.str11.Replace("'", "''") + "',");
                sql.Append("ASM_A2_620='"+ msAst.str12.Replace("'", "''") + "',");
                sql.Append("ASM_A2_630='"+ msAst.str13.Replace("'", "''") + "',");
                sql.Append("ASM_A2_640='"+ msAst.str14.Replace("'", "''") + "',");
                sql.Append("ASM_A2_650='"+ msAst.str15.Replace("'", "''") + "',");
                sql.Append("ASM_A2_660='"+ msAst.str16.Replace("'", "''") + "',");
                sql.Append("ASM_A2_670='"+ msAst.str17.Replace("'", "''") + "',");
                sql.Append("ASM_A2_680='"+ msAst.str18.Replace("'", "''") + "',");
                sql.Append("ASM_A2_690='"+ msAst.str19.Replace("'", "''") + "',");
                sql.Append("ASM_A2_700='"+ msAst.str20.Replace("'", "''") + "',");
                sql.Append("ASM_A2_710='"+ msAst.str21.Replace("'", "''") + "',");
                sql.Append("ASM_A2_720='"+ msAst.str22.Replace("'", "''") + "',");
                sql.Append("ASM_A2_730='"+ msAst.str23.Replace("'", "''") + "',");
                sql.Append("ASM_A2_740='"+ msAst.str24.Replace("'", "''") + "',");
                sql.Append("ASM_A2_750='"+ msAst.str25.Replace("'", "''") + "',");
                sql.Append("ASM_A2_760='"+ msAst.str26.Replace("'", "''") + "',");
                sql.Append("ASM_A2_770='"+ msAst.str27.Replace("'", "''") + "',");
                sql.Append("ASM_A2_780='"+ msAst.str28.Replace("'", "''") + "',");
                sql.Append("ASM_A2_790='"+ msAst.str29.Replace("'", "''") + "',");
                // Only num0 is defaulted: a null or empty value becomes "0". Every other field
                // still has to be non-null, or Replace throws and "-990" is returned.
                string num0 = string.IsNullOrEmpty(msAst.num0) ? "0" : msAst.num0;
                sql.Append("ASM_A2_800='" + num0.Replace("'", "''") + "',");
                sql.Append("ASM_A2_810='"+ msAst.num1.Replace("'", "''") + "',");
                sql.Append("ASM_A2_820='"+ msAst.num2.Replace("'", "''") + "',");
                sql.Append("ASM_A2_830='"+ msAst.num3.Replace("'", "''") + "',");
                sql.Append("ASM_A2_840='"+ msAst.num4.Replace("'", "''") + "',");
                sql.Append("ASM_A2_850='"+ msAst.num5.Replace("'", "''") + "',");
                sql.Append("ASM_A2_860='"+ msAst.num6.Replace("'", "''") + "',");
                sql.Append("ASM_A2_870='"+ msAst.num7.Replace("'", "''") + "',");
                sql.Append("ASM_A2_880='"+ msAst.num8.Replace("'", "''") + "',");
                sql.Append("ASM_A2_890='"+ msAst.num9.Replace("'", "''") + "',");
                sql.Append("ASM_A2_900='"+ msAst.int0.Replace("'", "''") + "',");
                sql.Append("ASM_A2_910='"+ msAst.int1.Replace("'", "''") + "',");
                sql.Append("ASM_A2_920='"+ msAst.int2.Replace("'", "''") + "',");
                sql.Append("ASM_A2_930='"+ msAst.int3.Replace("'", "''") + "',");
                // The last assignment has no trailing comma because the WHERE clause follows
                // directly.
                sql.Append("ASM_A2_940='"+ msAst.int4.Replace("'", "''") + "'");
                // When assetId lists several ids, all of those rows receive the same values.
                sql.Append(" where ASM_A2_10 in (" + toQuotedIdList(msAst.assetId) + ")");
                // This is a single statement, so the count is the number of ASM_A2 rows the WHERE
                // clause matched and changed.
                int cnt = DataAccessor.ExecuteNonQuery(sql.ToString());
                sql.Remove(0, sql.ToString().Length);
                if (cnt > 0)
                {
                    result.resultNum = msAst.assetId;
                    result.resultMsg = "保存成功！";
                    result.baseMeno1 = msAst.assetCode;
                    result.baseMeno2 = msAst.status;
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                    result.baseMeno1 = "0";
                    result.baseMeno2 = "0";
                }

            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
                result.baseMeno1 = "0";
                result.baseMeno2 = "0";
            }
            sql = null;
            return result;
        }

        /// <summary>
        /// 批量修改资产码单信息
        /// </summary>
        /// <param name="msAst">资产修改请求信息</param>
        /// <param name="assetIds">资产Id</param>
        /// <returns></returns>
        public MsResult BatchEditTempAssetById(AsmMessage.MsAsset msAst, string assetIds)
        {
             // Only the fields the caller filled in are changed, and they are applied to every id
             // in assetIds. Fields that are left out keep their stored values.
             var result = new MsResult();

            if (null == msAst || string.IsNullOrEmpty(assetIds))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // Fragments are collected as "col = 'value'," and the trailing comma is trimmed before
            // use.
            string updFields = "";

            #region 生成要修改字段
            // The fields use different "not set" markers. assetTypeNum and status are skipped only
            // when null or empty. addressId, category and adminDeptId are skipped when "0" or
            // empty. useUserId and useDeptId are skipped only when exactly "0", so null or empty
            // clears those columns to ''.
            if (!string.IsNullOrEmpty(msAst.assetTypeNum))
            {
                updFields += string.Format(" ASM_A2_60 = '{0}',", msAst.assetTypeNum.Replace("'", "''"));
            }
            // The address and str8 are mutually exclusive. ASM_A2_580 is written only when
            // addressId is "0" or empty. For example, addressId "0" with str8 "B2" yields "
            // ASM_A2_580 = 'B2',".
            if (msAst.addressId != "0" && !string.IsNullOrEmpty(msAst.addressId))
            {
                updFields += string.Format(" ASM_A2_260 = '{0}',", msAst.addressId.Replace("'", "''"));
            }
            else if (!string.IsNullOrEmpty(msAst.str8))
            {
                updFields += string.Format(" ASM_A2_580 = '{0}',", msAst.str8.Replace("'", "''"));
            }
            // A null useUserId is not "0", so it passes this test and, through ?? "", writes an
            // empty string.
            if (msAst.useUserId != "0")
            {
                updFields += string.Format(" ASM_A2_110 = '{0}',", (msAst.useUserId ?? "").Replace("'", "''"));
            }
            if (msAst.useDeptId != "0")
            {
                updFields += string.Format(" ASM_A2_100 = '{0}',", (msAst.useDeptId ?? "").Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(msAst.status))
            {
                updFields += string.Format(" ASM_A2_120 = '{0}',", msAst.status.Replace("'", "''"));
            }

            if (msAst.category != "0" && !string.IsNullOrEmpty(msAst.category))
            {
                updFields += string.Format(" ASM_A2_80 = '{0}',", msAst.category.Replace("'", "''"));
            }
            if (msAst.adminDeptId != "0" && !string.IsNullOrEmpty(msAst.adminDeptId))
            {
                updFields += string.Format(" ASM_A2_160 = '{0}',", msAst.adminDeptId.Replace("'", "''"));
            }
            #endregion
            try
            {
                // For example, addressId "0", str8 "B2", useUserId "0", useDeptId "0" and
                // everything else empty gives " ASM_A2_580 = 'B2'," which is trimmed to "
                // ASM_A2_580 = 'B2'".
                updFields = updFields.TrimEnd(',');
                // If no field qualified, no SQL runs. The caller gets "-1" with a prompt to enter
                // fields, which is distinct from the "-1" returned when no rows match.
                if (!string.IsNullOrEmpty(updFields))
                {
                    // Every listed id receives the same SET clause in this single statement.
                    var sql = "update ASM_A2 set " + updFields + "" +
                              " where ASM_A2_10 in (" + toQuotedIdList(assetIds) + ")";
                    var cnt = DataAccessor.ExecuteNonQuery(sql);

                    if (cnt > 0)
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
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "请输入要批量修改的字段！";
                    
                }

            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除入库单信息，关联工作流Id
        /// </summary>
        /// <param name="workFlowId">工作流Id</param>
        /// <returns></returns>
        public MsResult DeleteInStoreByFlowId(string workFlowId)
        {
            // This removes the same three kinds of rows as DeleteInStore, but finds the bills
            // through their workflow id in ASM_A3_90 instead of their bill id.
            var result = new MsResult();

            if (string.IsNullOrEmpty(workFlowId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            try
            {
                // Several workflow ids can be passed comma-separated, and each is quoted the same
                // way as the bill ids.
                var flowList = toQuotedIdList(workFlowId);
                // The order matters. The first two statements find their bills through ASM_A3's
                // ASM_A3_90, and the ASM_A2 delete also reads ASM_R23. ASM_A2 is therefore cleared
                // first, ASM_R23 second and ASM_A3 last. Reversing the order would leave the asset
                // and link rows behind.
                var cnt = DataAccessor.ExecuteNonQuery(new List<string>
                {
                     " DELETE FROM ASM_A2 WHERE ASM_A2_10 " +
                     " IN (SELECT ASM_R23_10 FROM ASM_R23 WHERE ASM_R23_20 " +
                     " IN (SELECT ASM_A3_10 FROM ASM_A3 WHERE ASM_A3_90 IN (" + flowList + ")))",
               
                     " DELETE FROM ASM_R23 WHERE ASM_R23_20 IN (SELECT ASM_A3_10 FROM ASM_A3 WHERE ASM_A3_90 IN (" + flowList + "))",
                     
                     " DELETE ASM_A3 WHERE ASM_A3_90 IN (" + flowList + ") "
                });
                // As in DeleteInStore, success rests on the single count returned for the whole
                // statement list.
                if (cnt > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 更新入库单关联的工作流Id
        /// </summary>
        /// <param name="instoreId">入库单号</param>
        /// <param name="workFlowId">工作流Id</param>
        /// <returns></returns>
        public MsResult UpdateInStoreWorkflowId(string instoreId, string workFlowId)
        {
            var result = new MsResult();

            // Both arguments are required. An empty workflow id is refused rather than stored.
            if (string.IsNullOrEmpty(instoreId) || string.IsNullOrEmpty(workFlowId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }

            try
            {
                StringBuilder sql = new StringBuilder();
                // The bill is matched with "=" rather than IN, so instoreId is treated as one id.
                // Both values are embedded with their single quotes doubled.
                sql.Append("UPDATE ASM_A3 SET ASM_A3_90 = '" + workFlowId.Replace("'", "''") + "' WHERE ASM_A3_10='" + instoreId.Replace("'", "''") + "'");

                int cnt = DataAccessor.ExecuteNonQuery(sql.ToString());
                if (cnt > 0)
                {
                    // On success, resultNum echoes the bill id instead of a count.
                    result.resultNum = instoreId;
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

        /// <summary>
        /// Builds a WHERE clause from fixed base conditions plus whatever dealQueryClause produces
        /// when msQuery has non-empty queryText. Its output is appended directly after the base
        /// text, so it must carry its own leading connector. The finished clause is stored in the
        /// shared excelValue field before getStockAsts runs it and its DataSet is returned, so that
        /// field always holds the filter of the latest call.
        /// </summary>
        public DataSet GetAssetAstList(MsQuery msQuery)
        {
            var ds = new DataSet();
            string whereSql = "1=1 and asm_a1_70=0 and asm_a1_120 not in (001005)";
            if ((msQuery != null) && !string.IsNullOrEmpty(msQuery.queryText))
            {
                whereSql += dealQueryClause(msQuery);
            }
            excelValue = whereSql;
            ds = getStockAsts(whereSql);
            return ds;
        }

        /// <summary>
        /// 将逗号分隔的Id列表转换为带引号的SQL列表
        /// </summary>
        private static string toQuotedIdList(string ids)
        {
            // Null or empty input gives an empty string, so callers get no quoted ids at all.
            if (string.IsNullOrEmpty(ids))
            {
                return "";
            }
            // Each piece is trimmed of spaces and then of outer single quotes, so input that is
            // already quoted is not wrapped twice ("'5'" stays '5'). Empty pieces are dropped, and
            // inner quotes are doubled, so ab'c becomes 'ab''c'.
            return string.Join(",", ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim().Trim('\''))
                .Where(s => s.Length > 0)
                .Select(s => "'" + s.Replace("'", "''") + "'"));
        }
    }
}
