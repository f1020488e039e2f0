/*
 * Writes, edits and deletes temporary asset rows in ASM_A2 and counts ASM_A1 assets for a filtered
 * list, building every statement as SQL text with embedded single quotes doubled. addOneAssetTemp
 * inserts a row under a key from DataUtils.GetMaxId and, when an image GUID is present, calls
 * saveImageTemp, which moves the attachment bytes into ASM_A2_40 and removes the ATT_A3 row.
 * updateAssetTemp and saveImageTemp both pass their id argument through QuoteIdList, so a
 * comma-separated id string can target several rows at once. Results come back as an MsResult or a
 * two-element string list: a status code or id first (-1 no rows affected, -999 missing input,
 * -990 exception), then a message. GetAssetCount combines data-right and query conditions, keeps
 * the where clause in excelValue, and wraps the dictionary-driven select in a count query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;
namespace Callemex.Asm
{
    public partial class AssetASE : IAsset
    {
        #region 临时资产
        #region 资产新增 MsResult addOneAssetTemp(MsAsset msAst, LoginUser loginUser)
        /// <summary>
        /// 资产新增
        /// </summary>
        /// <param name="msAst">资产信息实体类</param>
        /// <param name="loginUser">登录用户</param>
        /// <returns>成功返回资产Id,失败返回负数和失败原因</returns>
        MsResult addOneAssetTemp(MsAsset msAst, LoginUser loginUser)
        {
            // Filled only after the INSERT runs; on success it may first be replaced by the object
            // saveImageTemp returns.
            MsResult msResult = new MsResult();
            StringBuilder sql = new StringBuilder();
            // Index 0 holds extra column names and index 1 the matching values. Each is appended
            // right after a trailing comma, so both must supply at least one entry, start without
            // a comma and list their items in the same order.
            string[] fieldSql = SessionExt.GetSysFieldSQL("ASM_A2");
            sql.Append("INSERT INTO ASM_A2");//增加或删除字段 ，改动前记得更新字段SQL 方法
            // The column order here (ASM_A2_10 to ASM_A2_940 in steps of 10, plus ASM_A2_35, so 95
            // columns) must match the order of the values appended below one for one.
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
            sql.Append(fieldSql[0]).Append(" )");
            sql.Append(" VALUES (");
            // This number is both the key of the new row and the id handed back in resultNum on
            // success.
            int maxId = DataUtils.GetMaxId("ASM_A2", "ASM_A2_10");
            // Set before the values are appended, so ASM_A2_360 always receives this code whatever
            // the caller passed, and the caller's msAst object keeps the changed value.
            msAst.dic6 = "116001"; //设置未确认
            sql.Append("'").Append(maxId).Append("',");
            // Each value is wrapped in quotes with its single quotes doubled. Apart from imgGuid
            // and updateUserId, which fall back to an empty string, a null field throws
            // NullReferenceException here; this part is outside any try, so the exception reaches
            // the caller.
            sql.Append("'").Append(msAst.assetCode.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.assetOriCode.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.purchaseId.Replace("'", "''")).Append("',");
            // The GUID text is stored in ASM_A2_40 for now; when it is non-empty, saveImageTemp
            // later overwrites the same column with the binary content.
            sql.Append("'").Append((msAst.imgGuid ?? string.Empty).Replace("'", "''")).Append("',");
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
            // ASM_A2_190 and ASM_A2_200 receive the inserting user and the current time;
            // updateAssetTemp never changes these two columns.
            sql.Append("'").Append(loginUser.UserId).Append("',"); //insId
            sql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',"); //insDt
            sql.Append("'").Append(msAst.standard.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.serialNo.Replace("'", "''")).Append("',");
            // On insert ASM_A2_230 takes msAst.updateUserId, whereas updateAssetTemp always writes
            // the logged-in user there.
            sql.Append("'").Append((msAst.updateUserId ?? string.Empty).Replace("'", "''")).Append("',"); //updateUserId 更新人
            sql.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',"); //updateTime 更新时间
            sql.Append("'").Append(msAst.measureUnit.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.addressId.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.assetOriWorth.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.oriWorthDesc.Replace("'", "''")).Append("',"); //原值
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
            sql.Append("'").Append(msAst.memo.Replace("'", "''")).Append("',"); //备注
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

            sql.Append("'").Append(msAst.int0.Replace("'", "''")).Append("',"); //采购id
            // ASM_A2_910 always starts as "0" on insert, whatever msAst.int1 holds;
            // updateAssetTemp later writes int1 into this column.
            sql.Append("'").Append("0").Append("',"); //版本号
            sql.Append("'").Append(msAst.int2.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.int3.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.int4.Replace("'", "''")).Append("',");
            // Follows the trailing comma left by the int4 value, then closes the VALUES list.
            sql.Append(fieldSql[1]).Append(")");
            int result = DataAccessor.ExecuteNonQuery(sql.ToString());
            // Empties the builder after the statement has run.
            sql.Remove(0, sql.ToString().Length);
            // A positive count means the row was written. Zero falls to the else branch with -1; a
            // database exception from ExecuteNonQuery is not caught here.
            if (result > 0)
            {
                try
                {
                    // The image step runs only when a GUID was given; otherwise msResult is still
                    // the fresh object created above.
                    if (!string.IsNullOrEmpty(msAst.imgGuid))
                    {
                        //保存图片  
                        msResult = saveImageTemp(msAst.imgGuid, maxId.ToString());
                    }
                    // These assignments replace the resultNum and resultMsg that saveImageTemp
                    // set, so the caller gets the new id and a success message even when the image
                    // step reported -1 or -990.
                    msResult.resultNum = maxId.ToString();
                    msResult.resultMsg = "保存成功！";
                    msResult.baseMeno1 = msAst.assetCode;
                    msResult.baseMeno2 = msAst.status;
                }
                catch (Exception e)
                {
                    // Reached only by an exception thrown inside this try block. saveImageTemp
                    // catches its own exceptions, so its failures do not end up here.
                    msResult.resultNum = "-990";
                    msResult.resultMsg = e.Message;
                    msResult.baseMeno1 = "0";
                    msResult.baseMeno2 = "0";
                }
            }
            else
            {
                // No row was inserted; the baseMeno fields are set to "0" so callers never see the
                // asset code or status of a failed save.
                msResult.resultNum = "-1";
                msResult.resultMsg = "保存失败！";
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }

            return msResult;
        }
        #endregion

        #region 更改采购明细状态 List<string> updateBuyDetailState(MsAsset msAst)
        /// <summary>
        /// Marks the purchase-detail row linked to msAst.int0, the same value addOneAssetTemp
        /// stores in ASM_A2_900. Returns a status code, then a message. A null msAst throws inside
        /// the try and comes back as -990.
        /// </summary>
        List<string> updateBuyDetailState(MsAsset msAst)
        {
            List<string> res = new List<string>();
            try
            {
                // Without an id the WHERE clause could not single out a row, so the method returns
                // -999 before building any SQL.
                if (string.IsNullOrEmpty(msAst.int0))
                {
                    res.Add("-999");
                    res.Add("缺少必要参数，采购明细状态更新失败！");
                    return res;
                }

                // Writes a fixed code into BUY_B2_40 of every BUY_B2 row whose BUY_B2_10 equals
                // int0.
                string updSql = "UPDATE BUY_B2 SET BUY_B2_40='122005' WHERE BUY_B2_10= '" + msAst.int0.Replace("'", "''") + "'";

                int result = DataAccessor.ExecuteNonQuery(updSql);
                // A positive count means at least one purchase-detail row was found and changed;
                // zero means no row had that id.
                if (result > 0)
                {
                    res.Add("1");
                    res.Add("验收成功！");
                }
                else
                {
                    res.Add("-1");
                    res.Add("更新采购明细状态失败！");
                }
            }
            catch (Exception ex)
            {
                res.Add("-990");
                res.Add(ex.Message);
            }
            return res;
        }
        #endregion

        #region 资产临时表修改 MsResult updateAssetTemp(MsAsset msAst, LoginUser loginUser)
        /// <summary>
        /// Overwrites most ASM_A2 columns of the rows named in msAst.assetId with msAst's values.
        /// Everything runs inside the try, so a null field raises NullReferenceException and the
        /// method returns -990 instead of throwing.
        /// </summary>
        MsResult updateAssetTemp(MsAsset msAst, LoginUser loginUser)
        {
            MsResult msResult = new MsResult();
            StringBuilder sql = new StringBuilder();
            try
            {
                sql.Append("update ASM_A2 set ");
                // Left out of the SET list: ASM_A2_10, ASM_A2_40 (image), ASM_A2_120 (status) and
                // ASM_A2_190/200 (insert user and time). Those keep their stored values.
                sql.Append("ASM_A2_20='" + msAst.assetCode.Replace("'", "''") + "',");
                sql.Append("ASM_A2_30='" + msAst.assetOriCode.Replace("'", "''") + "',");
                sql.Append("ASM_A2_35='" + msAst.purchaseId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_50='" + msAst.assetName.Replace("'", "''") + "',");
                sql.Append("ASM_A2_60='" + msAst.assetTypeNum.Replace("'", "''") + "',");
                sql.Append("ASM_A2_70='" + msAst.effect.Replace("'", "''") + "',");
                sql.Append("ASM_A2_80='" + msAst.category.Replace("'", "''") + "',");
                sql.Append("ASM_A2_90='" + msAst.quantity.Replace("'", "''") + "',");
                sql.Append("ASM_A2_100='" + msAst.useDeptId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_110='" + msAst.useUserId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_130='" + msAst.tempStatus.Replace("'", "''") + "',");
                sql.Append("ASM_A2_140='" + msAst.isExpand.Replace("'", "''") + "',");
                sql.Append("ASM_A2_150='" + msAst.isSignature.Replace("'", "''") + "',");
                sql.Append("ASM_A2_160='" + msAst.adminDeptId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_170='" + msAst.addMode.Replace("'", "''") + "',");
                sql.Append("ASM_A2_180='" + msAst.exitMode.Replace("'", "''") + "',");
                sql.Append("ASM_A2_210='" + msAst.standard.Replace("'", "''") + "',");
                sql.Append("ASM_A2_220='" + msAst.serialNo.Replace("'", "''") + "',");
                // The update user and time always come from the login user and the current clock,
                // not from msAst.
                sql.Append("ASM_A2_230='" + loginUser.UserId + "',");
                sql.Append("ASM_A2_240='" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                sql.Append("ASM_A2_250='" + msAst.measureUnit.Replace("'", "''") + "',");
                sql.Append("ASM_A2_260='" + msAst.addressId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_270='" + msAst.assetOriWorth.Replace("'", "''") + "',");
                sql.Append("ASM_A2_280='" + msAst.oriWorthDesc.Replace("'", "''") + "',");
                sql.Append("ASM_A2_290='" + msAst.insDt.Replace("'", "''") + "',");
                sql.Append("ASM_A2_300='" + msAst.supplierId.Replace("'", "''") + "',");
                sql.Append("ASM_A2_310='" + msAst.auditStatus.Replace("'", "''") + "',");

                sql.Append("ASM_A2_320='" + msAst.dic2.Replace("'", "''") + "',");
                sql.Append("ASM_A2_330='" + msAst.dic3.Replace("'", "''") + "',");
                sql.Append("ASM_A2_340='" + msAst.dic4.Replace("'", "''") + "',");
                sql.Append("ASM_A2_350='" + msAst.dic5.Replace("'", "''") + "',");
                sql.Append("ASM_A2_360='" + msAst.dic6.Replace("'", "''") + "',");
                sql.Append("ASM_A2_370='" + msAst.dic7.Replace("'", "''") + "',");
                sql.Append("ASM_A2_380='" + msAst.dic8.Replace("'", "''") + "',");
                sql.Append("ASM_A2_390='" + msAst.dic9.Replace("'", "''") + "',");

                sql.Append("ASM_A2_400='" + msAst.drawDt.Replace("'", "''") + "',");
                sql.Append("ASM_A2_410='" + msAst.date1.Replace("'", "''") + "',");
                sql.Append("ASM_A2_420='" + msAst.date2.Replace("'", "''") + "',");
                sql.Append("ASM_A2_430='" + msAst.date3.Replace("'", "''") + "',");
                sql.Append("ASM_A2_440='" + msAst.date4.Replace("'", "''") + "',");
                sql.Append("ASM_A2_450='" + msAst.date5.Replace("'", "''") + "',");
                sql.Append("ASM_A2_460='" + msAst.date6.Replace("'", "''") + "',");
                sql.Append("ASM_A2_470='" + msAst.date7.Replace("'", "''") + "',");
                sql.Append("ASM_A2_480='" + msAst.date8.Replace("'", "''") + "',");
                sql.Append("ASM_A2_490='" + msAst.date9.Replace("'", "''") + "',");

                sql.Append("ASM_A2_500='" + msAst.purchaseDt.Replace("'", "''") + "',");
                sql.Append("ASM_A2_510='" + msAst.assetPurpose.Replace("'", "''") + "',");
                sql.Append("ASM_A2_520='" + msAst.brand.Replace("'", "''") + "',");
                sql.Append("ASM_A2_530='" + msAst.factoryName.Replace("'", "''") + "',");
                sql.Append("ASM_A2_540='" + msAst.providerName.Replace("'", "''") + "',");
                sql.Append("ASM_A2_550='" + msAst.depreciationDt.Replace("'", "''") + "',");
                sql.Append("ASM_A2_560='" + msAst.memo.Replace("'", "''") + "',");
                sql.Append("ASM_A2_570='" + msAst.str7.Replace("'", "''") + "',");
                sql.Append("ASM_A2_580='" + msAst.str8.Replace("'", "''") + "',");
                sql.Append("ASM_A2_590='" + msAst.str9.Replace("'", "''") + "',");
                sql.Append("ASM_A2_600='" + msAst.str10.Replace("'", "''") + "',");
                sql.Append("ASM_A2_610='" + msAst.str11.Replace("'", "''") + "',");
                sql.Append("ASM_A2_620='" + msAst.str12.Replace("'", "''") + "',");
                sql.Append("ASM_A2_630='" + msAst.str13.Replace("'", "''") + "',");
                sql.Append("ASM_A2_640='" + msAst.str14.Replace("'", "''") + "',");
                sql.Append("ASM_A2_650='" + msAst.str15.Replace("'", "''") + "',");
                sql.Append("ASM_A2_660='" + msAst.str16.Replace("'", "''") + "',");
                sql.Append("ASM_A2_670='" + msAst.str17.Replace("'", "''") + "',");
                sql.Append("ASM_A2_680='" + msAst.str18.Replace("'", "''") + "',");
                sql.Append("ASM_A2_690='" + msAst.str19.Replace("'", "''") + "',");
                sql.Append("ASM_A2_700='" + msAst.str20.Replace("'", "''") + "',");
                sql.Append("ASM_A2_710='" + msAst.str21.Replace("'", "''") + "',");
                sql.Append("ASM_A2_720='" + msAst.str22.Replace("'", "''") + "',");
                sql.Append("ASM_A2_730='" + msAst.str23.Replace("'", "''") + "',");
                sql.Append("ASM_A2_740='" + msAst.str24.Replace("'", "''") + "',");
                sql.Append("ASM_A2_750='" + msAst.str25.Replace("'", "''") + "',");
                sql.Append("ASM_A2_760='" + msAst.str26.Replace("'", "''") + "',");
                sql.Append("ASM_A2_770='" + msAst.str27.Replace("'", "''") + "',");
                sql.Append("ASM_A2_780='" + msAst.str28.Replace("'", "''") + "',");
                sql.Append("ASM_A2_790='" + msAst.str29.Replace("'", "''") + "',");

                // An empty or null num0 is written as "0". For example, "" becomes ASM_A2_800='0'.
                // The other num fields get no such default.
                string tempNum = string.IsNullOrEmpty(msAst.num0) ? "0" : msAst.num0;
                sql.Append("ASM_A2_800='" + tempNum.Replace("'", "''") + "',");
                sql.Append("ASM_A2_810='" + msAst.num1.Replace("'", "''") + "',");
                sql.Append("ASM_A2_820='" + msAst.num2.Replace("'", "''") + "',");
                sql.Append("ASM_A2_830='" + msAst.num3.Replace("'", "''") + "',");
                sql.Append("ASM_A2_840='" + msAst.num4.Replace("'", "''") + "',");
                sql.Append("ASM_A2_850='" + msAst.num5.Replace("'", "''") + "',");
                sql.Append("ASM_A2_860='" + msAst.num6.Replace("'", "''") + "',");
                sql.Append("ASM_A2_870='" + msAst.num7.Replace("'", "''") + "',");
                sql.Append("ASM_A2_880='" + msAst.num8.Replace("'", "''") + "',");
                sql.Append("ASM_A2_890='" + msAst.num9.Replace("'", "''") + "',");

                // Unlike the insert, ASM_A2_910 here takes int1 from msAst instead of a fixed "0".
                sql.Append("ASM_A2_900='" + msAst.int0.Replace("'", "''") + "',");
                sql.Append("ASM_A2_910='" + msAst.int1.Replace("'", "''") + "',");
                sql.Append("ASM_A2_920='" + msAst.int2.Replace("'", "''") + "',");
                sql.Append("ASM_A2_930='" + msAst.int3.Replace("'", "''") + "',");
                sql.Append("ASM_A2_940='" + msAst.int4.Replace("'", "''") + "'");

                // assetId can list several ids. "12, 15" becomes IN ('12','15'), and every
                // matching row receives the same values.
                sql.Append(" where ASM_A2_10 in (" + QuoteIdList(msAst.assetId) + ")");

                int result = DataAccessor.ExecuteNonQuery(sql.ToString());
                sql.Remove(0, sql.ToString().Length);
                if (result > 0)
                {
                    // Returns the id string exactly as given, so with several ids resultNum holds
                    // the whole comma-separated list.
                    msResult.resultNum = msAst.assetId;
                    msResult.resultMsg = "保存成功！";
                    msResult.baseMeno1 = msAst.assetCode;
                    msResult.baseMeno2 = msAst.status;
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                    msResult.baseMeno1 = "0";
                    msResult.baseMeno2 = "0";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }
            sql = null;
            return msResult;
        }
        #endregion

        #region 验收二次更新验收资产编码 UpdateAssetCodeTemp(string assetId, string assetCode)
        /// <summary>
        /// 验收二次更新验收资产编码
        /// </summary>
        /// <param name="assetId">资产Id</param>
        /// <param name="assetCode">资产编码</param>
        /// <returns>返回状态码</returns>
        List<string> UpdateAssetCodeTemp(string assetId, string assetCode)
        {
            // Changes only ASM_A2_20 of one row. A null assetId is treated as empty, while a null
            // assetCode throws inside the try and is returned as -990.
            List<string> ls = new List<string>();

            try
            {
                StringBuilder sql = new StringBuilder();
                // Compares ASM_A2_10 with a single quoted id, so a comma-separated list here
                // matches no row and yields -1.
                sql.Append("update ASM_A2 set ASM_A2_20 = '" + assetCode.Replace("'", "''") + "' where ASM_A2_10='" + (assetId ?? string.Empty).Replace("'", "''") + "'");
                int result = DataAccessor.ExecuteNonQuery(sql.ToString());
                if (result > 0)
                {
                    // Success returns the asset id itself as the first element, not "1".
                    ls.Add(assetId);
                    ls.Add("保存成功!");
                }
                else
                {
                    ls.Add("-1");
                    ls.Add("保存失败:服务器忙,请稍后再次尝试保存!");
                }
            }
            catch (Exception ex)
            {
                ls.Add("-990");
                ls.Add(ex.Message);
            }
            return ls;
        }
        #endregion

        #region 删除临时资产 List<string> DeleteAssetTemp(string assetId)
        /// <summary>
        /// 删除临时资产
        /// </summary>
        /// <param name="assetId">临时资产Id</param>
        /// <returns>返回保存状态,格式 1:成功,-1:失败,-999 必要信息为空，-990:系统或数据库错误; 列表2返回错误信息</returns>
        public List<string> DeleteAssetTemp(string assetId)
        {
            List<string> ls = new List<string>();
            // An empty or null id returns -999 before any SQL is built, so no DELETE runs without
            // a key.
            if (string.IsNullOrEmpty(assetId))
            {
                ls.Add("-999");
                ls.Add("保存失败,缺少必要参数!");
                return ls;
            }
            try
            {
                // Removes only the row whose ASM_A2_10 equals assetId exactly; unlike
                // updateAssetTemp, a comma-separated list is not split.
                string sql = "DELETE FROM ASM_A2 WHERE ASM_A2_10='" + assetId.Replace("'", "''") + "' ";

                int result = DataAccessor.ExecuteNonQuery(sql);
                if (result > 0)
                {
                    ls.Add("1");
                    ls.Add("删除成功!");
                }
                else
                {
                    ls.Add("-1");
                    ls.Add("删除失败:服务器忙,请稍后再试!");
                }
            }
            catch (Exception ex)
            {

                ls.Add("-990");
                ls.Add(ex.Message);
            }
            return ls;
        }
        #endregion
        #region 保存资产附件 MsResult saveImageTemp(string imgGuid, string assetId)
        /// <summary>
        /// Copies the attachment content into ASM_A2_40 of the rows in assetId, then deletes the
        /// ATT_A3 entry for the attachment. The delete runs only after the bytes have been written,
        /// so the content is never lost between the two steps.
        /// </summary>
        MsResult saveImageTemp(string imgGuid, string assetId)
        {
            MsResult msResult = new MsResult();
            try
            {
                // imgGuid must have the form "guid,length". Without a comma, guidParts[1] throws
                // IndexOutOfRangeException, which the catch below returns as -990.
                string[] guidParts = imgGuid.Split(',');
                string attGuid = guidParts[0];
                string fileLen = guidParts[1];
                // Both parts of imgGuid are handed on unchanged; the content returned is what ends
                // up in ASM_A2_40.
                byte[] content = getImgContent(attGuid, fileLen);
                string strSql = string.Empty;
                int result;
                //保存二进制图片
                strSql = "UPDATE ASM_A2 SET ASM_A2_40=@pContent WHERE ASM_A2_10 in (" + QuoteIdList(assetId) + ") ";
                // The bytes travel as a binary parameter instead of as SQL text, so they need no
                // quoting.
                IDataParameter pContent = DataAccessor.GetDataParameter("pContent", DataType.Binary);
                pContent.Value = content;
                IDataParameter[] param = { pContent };
                // This count is overwritten by the delete below, so whether ASM_A2 changed does
                // not affect the status returned.
                result = DataAccessor.ExecuteNonQuery(strSql, param);

                //更新附件表
                strSql = "DELETE FROM ATT_A3 WHERE ATT_A3_10='" + attGuid.Replace("'", "''") + "'";
                // Success depends only on this DELETE. If no ATT_A3 row had that GUID, the result
                // is -1 even though the image was already written.
                result = DataAccessor.ExecuteNonQuery(strSql);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion

        /// <summary>
        /// Turns a comma-separated id string into a quoted SQL list for an IN clause. Each item is
        /// trimmed and its quotes doubled: " 3,4 " gives '3','4'. Null or empty input gives '', a
        /// single empty id.
        /// </summary>
        private static string QuoteIdList(string ids)
        {
            return string.Join(",", (ids ?? string.Empty).Split(',')
                .Select(s => "'" + s.Trim().Replace("'", "''") + "'"));
        }

        #region 保存第二个附件 List<string> saveAttcheFileTemp(string firstIds, string otherAstIds)
        /// <summary>
        /// Copies every ATT_B1 attachment row whose ATT_B1_30 equals firstIds to each id listed in
        /// otherAstIds. Each copy gets a new key and keeps the other columns. Any exception,
        /// including a null argument, returns -1, not -990.
        /// </summary>
        List<string> saveAttcheFileTemp(string firstIds, string otherAstIds)
        {
            List<string> ls = new List<string>();
            try
            {
                StringBuilder sql = new StringBuilder();
                int result = 0;//判断插入语句是否成功

                // ATT_B1_10 is read but never copied, because every copy gets its own key below.
                string attachSql = "SELECT  ATT_B1_10, ATT_B1_20, ATT_B1_30, ATT_B1_40, ATT_B1_50, ATT_B1_60, ATT_B1_70 FROM ATT_B1 WHERE ATT_B1_30='" + firstIds.Replace("'", "''") + "'";
                DataTable dt = DataAccessor.ExecuteDataSet(attachSql).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Split on commas without trimming, so "7, 8" gives the ids "7" and " 8",
                    // stored with the leading space.
                    string[] ids = otherAstIds.Split(',');
                    //根据【ATT_B1_30】查的【附件基本信表】的信息  dt  b_id是附件明细表的自增ID
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // One INSERT per source row and target id: two attachment rows and three
                        // ids give six inserts, each run on its own.
                        for (int j = 0; j < ids.Length; j++)
                        {
                            // Called inside the loop, after the previous INSERT has run, so each
                            // copy asks for the key again.
                            int maxId = DataUtils.GetMaxId("ATT_B1", "ATT_B1_10");
                            sql.Append("INSERT INTO ATT_B1 (ATT_B1_10,ATT_B1_20,ATT_B1_30,ATT_B1_40,ATT_B1_50,ATT_B1_60,ATT_B1_70) VALUES (");
                            sql.Append("'").Append(maxId.ToString()).Append("',");
                            // ATT_B1_20 and ATT_B1_40 to ATT_B1_70 are copied as text, with quotes
                            // doubled; only ATT_B1_30 is swapped for the target id.
                            sql.Append("'").Append(dt.Rows[i]["ATT_B1_20"].ToString().Replace("'", "''")).Append("',");
                            sql.Append("'").Append(ids[j].Replace("'", "''")).Append("',");
                            sql.Append("'").Append(dt.Rows[i]["ATT_B1_40"].ToString().Replace("'", "''")).Append("',");
                            sql.Append("'").Append(dt.Rows[i]["ATT_B1_50"].ToString().Replace("'", "''")).Append("',");
                            sql.Append("'").Append(dt.Rows[i]["ATT_B1_60"].ToString().Replace("'", "''")).Append("',");
                            sql.Append("'").Append(dt.Rows[i]["ATT_B1_70"].ToString().Replace("'", "''")).Append("')");
                            result = DataAccessor.ExecuteNonQuery(sql.ToString());
                            // Clears the builder so the next iteration starts a new statement.
                            sql.Clear();
                        }
                    }
                }
                // result holds only the count of the last INSERT. When no source rows exist it
                // stays 0, and the method reports -1.
                if (result > 0)
                {

                    ls.Add("1");
                    ls.Add("保存成功!");
                }
                else
                {

                    ls.Add("-1");
                    ls.Add("保存失败:服务器忙,请稍后再试!");
                }
            }
            catch (Exception ex)
            {
                // Exceptions use the same -1 code as "nothing saved", so callers cannot tell the
                // two apart by the code.
                ls.Add("-1");
                ls.Add(ex.Message);
            }
            return ls;
        }
        #endregion
        #endregion

        #region 临时资产列表
        /// <summary>
        /// Returns how many ASM_A1 rows pass the data-right filter, the optional relation filter
        /// and the query conditions. It builds the count from the same column list used for the
        /// select.
        /// </summary>
        public int GetAssetCount(string operType, MsQuery msAstQuery)
        {
            SysRightInterface sysRightI = new SysRightInterface();
            WorkFlowInterface wfI = new WorkFlowInterface();
            DataSet ds = new DataSet();
            // Reads the current login user from shared state instead of taking it as a parameter.
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

            //数据权限条件
            string strWhere = " 1=1 ";
            // For any operType except "15", "99" and "-2", the menu's data-right condition
            // applies. Those three skip it and keep only the ASM_A1_70='0' filter.
            if (operType != "15" && operType != "99" && operType != "-2")
            {
                // The condition comes from the menu in msAstQuery.menuId and is inserted as raw
                // SQL after ASM_A1_70='0'.
                string dataRightCondition = sysRightI.SysMenuDataRight(loginUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(dataRightCondition))
                {
                    strWhere += " AND ASM_A1_70='0'  and " + dataRightCondition;
                }
                else
                {
                    // With no data-right condition returned, the filter narrows the query to
                    // ASM_A1_10 = 0 instead of leaving it open.
                    strWhere += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                strWhere += " AND ASM_A1_70='0' ";
            }

            #region 根据关联域ID获取不相关资产列表
            // A related asset id other than empty or "0" excludes every asset that appears on
            // either side of an ASM_R1 relation, and the asset itself.
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                strWhere = strWhere + " AND ASM_A1_10 NOT IN (SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION "
                                    + " SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1) AND ASM_A1_10<>'"
                                    + msAstQuery.baseMeno3.Replace("'", "''") + "'";
            }
            #endregion
            // Set before dealQueryClause receives msAstQuery.
            msAstQuery.tableName = "ASM_A1";

            // An empty outer filter becomes " 1=1 " so the trailing "where" of the count query
            // below is always followed by a condition.
            if (msAstQuery.baseMeno10 == "")
            {
                msAstQuery.baseMeno10 = " 1=1 ";
            }

            // The extra conditions from dealQueryClause are appended straight after strWhere, so
            // they must begin with their own connector such as AND.
            strWhere += dealQueryClause(msAstQuery);

            // The finished inner where clause is kept in the excelValue field, so it reflects the
            // most recent call.
            excelValue = strWhere;//excel导出用

            /******查询语句转换Begin*****/
            List<string> result = new List<string>();
            List<MsAssetDict> columnLs = new List<MsAssetDict>();
            // Reads the dictionary rows that describe ASM_A1 columns; BuilderSqlString turns them
            // into the SELECT used below.
            columnLs = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");
            string selectSql = BuilderSqlString(columnLs);
            StringBuilder countSql = new StringBuilder();


            string joinSql = " count(*) from (select ";
            // Inserts the count prefix right after the first upper-case "SELECT" (6 characters).
            // "SELECT a,b FROM ASM_A1" becomes "SELECT count(*) from (select  a,b FROM ASM_A1".
            // The select text must contain "SELECT" in capitals.
            selectSql = selectSql.Insert(selectSql.IndexOf("SELECT") + 6, joinSql);
            // strWhere filters the inner select, while baseMeno10 filters the derived table A1all,
            // so baseMeno10 must refer to the column names the inner select produces.
            countSql.Append(selectSql).Append(" where ").Append(strWhere).Append(") as A1all where ").Append(msAstQuery.baseMeno10);

            // The single value from the count query is converted with Convert.ToInt32 on return.
            object count = DataAccessor.ExecuteScalar(countSql.ToString());


            /******查询语句转换End*****/

            return Convert.ToInt32(count);

        }
        #endregion
    }
}
