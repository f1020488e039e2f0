/*
 * Writes single asset records into ASM_A2 and reads counts from ASM_A1, building every statement
 * as text with single quotes doubled inside each literal. Records are created by addOneAssetTemp,
 * which may pass an image to saveImageTemp, and are rewritten by updateAssetTemp.
 * UpdateAssetCodeTemp, DeleteAssetTemp, updateBuyDetailState and saveAttcheFileTemp each run one
 * kind of change and report success as a code and a message. toQuotedIdList turns a
 * comma-separated id string into a quoted IN list for the update and image methods. GetAssetCount
 * builds a filtered count query from the session user's data rights and the query object, and
 * stores its WHERE clause in excelValue.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产卡片模块数据操作类 
    /// </summary>
    public partial class AssetSQL : IAsset
    {
        #region 资产卡片操作

        #region 删除资产
        #endregion

        #region 资产录入及修改
        #endregion

        #region 资产录入及修改调用的方法

        #region 单个资产保存【临时表】
        /// <summary>
        /// Inserts one ASM_A2 row from msAst and returns an MsResult whose resultNum is the new key
        /// on success, "-1" if nothing was inserted, or "-990" if the image step threw. Every
        /// string field of msAst except imgGuid is dereferenced before the try block, so a null
        /// field throws NullReferenceException out to the caller before any SQL runs.
        /// </summary>
        private MsResult addOneAssetTemp(MsAsset msAst, LoginUser loginUser)
        {
            MsResult msr = new MsResult();
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            // Index 0 holds extra column names that go after ASM_A2_940, and index 1 holds their
            // values, which go after the last listed value. Both lists already end with a comma at
            // that point, so each part must start a further list.
            string[] sysFieldValues = SessionExt.GetSysFieldSQL("ASM_A2");
            

            // Values are positional and follow the column order below. Each new column or value
            // must be added at the same position in both lists, or the values shift into the wrong
            // columns.
            strSQL.Append("INSERT INTO ASM_A2");
            strSQL.Append("(ASM_A2_10,ASM_A2_20,ASM_A2_30,ASM_A2_35,ASM_A2_40,ASM_A2_50,ASM_A2_60,ASM_A2_70,ASM_A2_80,ASM_A2_90,ASM_A2_100, ");
            strSQL.Append("ASM_A2_110,ASM_A2_120,ASM_A2_130,ASM_A2_140,ASM_A2_150,ASM_A2_160,ASM_A2_170,ASM_A2_180,ASM_A2_190,ASM_A2_200,");
            strSQL.Append("ASM_A2_210,ASM_A2_220,ASM_A2_230,ASM_A2_240,ASM_A2_250,ASM_A2_260,ASM_A2_270,ASM_A2_280,ASM_A2_290,ASM_A2_300,");
            strSQL.Append("ASM_A2_310,ASM_A2_320,ASM_A2_330,ASM_A2_340,ASM_A2_350,ASM_A2_360,ASM_A2_370,ASM_A2_380,ASM_A2_390,ASM_A2_400,");
            strSQL.Append("ASM_A2_410,ASM_A2_420,ASM_A2_430,ASM_A2_440,ASM_A2_450,ASM_A2_460,ASM_A2_470,ASM_A2_480,ASM_A2_490,ASM_A2_500,");
            strSQL.Append("ASM_A2_510,ASM_A2_520,ASM_A2_530,ASM_A2_540,ASM_A2_550,ASM_A2_560,ASM_A2_570,ASM_A2_580,ASM_A2_590,ASM_A2_600,");
            strSQL.Append("ASM_A2_610,ASM_A2_620,ASM_A2_630,ASM_A2_640,ASM_A2_650,ASM_A2_660,ASM_A2_670,ASM_A2_680,ASM_A2_690,ASM_A2_700,");
            strSQL.Append("ASM_A2_710,ASM_A2_720,ASM_A2_730,ASM_A2_740,ASM_A2_750,ASM_A2_760,ASM_A2_770,ASM_A2_780,ASM_A2_790,ASM_A2_800,");
            strSQL.Append("ASM_A2_810,ASM_A2_820,ASM_A2_830,ASM_A2_840,ASM_A2_850,ASM_A2_860,ASM_A2_870,ASM_A2_880,ASM_A2_890,ASM_A2_900,");
            strSQL.Append("ASM_A2_910,ASM_A2_920,ASM_A2_930,ASM_A2_940,");
            strSQL.Append(sysFieldValues[0]).Append(" )");

            strSQL.Append(" VALUES (");
            // The number returned for ASM_A2_10 is used as the new row's key, as the id passed to
            // saveImageTemp, and as resultNum. It is written as a quoted literal like every other
            // value.
            int maxAssetID = DataUtils.GetMaxId("ASM_A2", "ASM_A2_10");
            // Set before the values are built, so the fixed code is written to the dic6 column
            // (ASM_A2_360). The caller's msAst object also keeps this value after the call.
            msAst.dic6 = "116001";
            strSQL.Append("'").Append(maxAssetID).Append("',");
            // Each text value is escaped by doubling single quotes. For example, O'Brien is
            // written as 'O''Brien'.
            strSQL.Append("'").Append(msAst.assetCode.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.assetOriCode.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.purchaseId.Replace("'", "''")).Append("',");
            // imgGuid is the only field that may be null; null becomes an empty literal. This
            // column (ASM_A2_40) first receives the guid text, and saveImageTemp later overwrites
            // it with binary content.
            strSQL.Append("'").Append((msAst.imgGuid ?? string.Empty).Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.assetName.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.assetTypeNum.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.effect.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.category.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.quantity.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.useDeptId.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.useUserId.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.status.Replace("'", "''")).Append("',");
            //临时表
            strSQL.Append("'").Append(msAst.tempStatus.Replace("'", "''")).Append("',");

            strSQL.Append("'").Append(msAst.isExpand.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.isSignature.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.adminDeptId.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.addMode.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.exitMode.Replace("'", "''")).Append("',");
            // Creator and creation time fill ASM_A2_190 and ASM_A2_200. updateAssetTemp never sets
            // these columns, so they keep their insert-time values.
            strSQL.Append("'").Append(loginUser.UserId).Append("',");
            strSQL.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
            strSQL.Append("'").Append(msAst.standard.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.serialNo.Replace("'", "''")).Append("',");
            // ASM_A2_230 takes msAst.updateUserId here, while updateAssetTemp writes the logged-in
            // user's id into the same column.
            strSQL.Append("'").Append(msAst.updateUserId.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
            strSQL.Append("'").Append(msAst.measureUnit.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.addressId.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.assetOriWorth.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.oriWorthDesc.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.insDt.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.supplierId.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.auditStatus.Replace("'", "''")).Append("',");
            //特殊字段
            strSQL.Append("'").Append(msAst.dic2.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.dic3.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.dic4.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.dic5.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.dic6.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.dic7.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.dic8.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.dic9.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.drawDt.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.date1.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.date2.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.date3.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.date4.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.date5.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.date6.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.date7.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.date8.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.date9.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.purchaseDt.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.assetPurpose.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.brand.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.factoryName.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.providerName.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.depreciationDt.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.memo.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str7.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str8.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str9.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str10.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str11.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str12.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str13.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str14.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str15.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str16.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str17.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str18.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str19.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str20.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str21.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str22.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str23.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str24.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str25.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str26.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str27.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str28.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.str29.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num0.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num1.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num2.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num3.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num4.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num5.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num6.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num7.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num8.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.num9.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.int0.Replace("'", "''")).Append("',");
            // ASM_A2_910 is always inserted as '0', whatever msAst.int1 holds. updateAssetTemp
            // later copies int1 into this column.
            strSQL.Append("'").Append("0").Append("',");
            strSQL.Append("'").Append(msAst.int2.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.int3.Replace("'", "''")).Append("',");
            strSQL.Append("'").Append(msAst.int4.Replace("'", "''")).Append("',");

            //special sql
            strSQL.Append(sysFieldValues[1]).Append(")");

            // rowCount is the number of inserted rows, so any positive value means the INSERT
            // succeeded.
            int rowCount = DataAccessor.ExecuteNonQuery(strSQL.ToString());
            // Empties the builder so it can be reused.
            strSQL.Remove(0, strSQL.ToString().Length);
            if (rowCount > 0)
            {
                // The row already exists at this point, so a "-990" result from this block does
                // not remove it.
                try
                {
                    //保存图片
                    if (!string.IsNullOrEmpty(msAst.imgGuid))
                    {
                        // saveImageTemp expects imgGuid in the form "attachmentId,fileLength". Its
                        // returned MsResult replaces msr, but the assignments that follow
                        // overwrite resultNum and resultMsg.
                        msr = saveImageTemp(msAst.imgGuid, maxAssetID.ToString());
                    }
                    // On this path the caller always gets the new key, the success message, the
                    // asset code in baseMeno1 and the status in baseMeno2.
                    msr.resultNum = maxAssetID.ToString();
                    msr.resultMsg = "保存成功！";
                    msr.baseMeno1 = msAst.assetCode;
                    msr.baseMeno2 = msAst.status;
                }
                catch (Exception ex)
                {
                    // "-990" marks an exception; baseMeno1 and baseMeno2 are set to "0" on every
                    // failure path.
                    msr.resultNum = "-990";
                    msr.resultMsg = ex.Message;
                    msr.baseMeno1 = "0";
                    msr.baseMeno2 = "0";
                }
            }
            else
            {
                // Reached when the INSERT affected no rows.
                msr.resultNum = "-1";
                msr.resultMsg = "保存失败！";
                msr.baseMeno1 = "0";
                msr.baseMeno2 = "0";
            }
            return msr;
        }
        #endregion

        #region 采购明细验收
        //采购明细验收
        private List<string> updateBuyDetailState(MsAsset msAst)
        {
            // Marks the purchase detail whose BUY_B2_10 equals msAst.int0 with a fixed status code
            // in BUY_B2_40. Returns [code, message] with codes "1" (updated), "-1" (no row
            // matched), "-999" (int0 empty) or "-990" (exception message). The same int0 value is
            // stored in ASM_A2_900 by the insert and update methods.
            List<string> rsList = new List<string>();
            try
            {
                // Checking first avoids sending an UPDATE with an empty key; null and empty are
                // treated alike.
                if (string.IsNullOrEmpty(msAst.int0))
                {
                    rsList.Add("-999");
                    rsList.Add("缺少必要参数，采购明细状态更新失败！");
                }
                else
                {
                    string strSql = "UPDATE BUY_B2 SET BUY_B2_40='122005' WHERE BUY_B2_10= '" + msAst.int0.Replace("'", "''") + "'";
                    int rs = DataAccessor.ExecuteNonQuery(strSql);
                    // A positive count means at least one detail row matched the key.
                    if (rs > 0)
                    {
                        rsList.Add("1");
                        rsList.Add("验收成功！");
                    }
                    else
                    {
                        rsList.Add("-1");
                        rsList.Add("更新采购明细状态失败！");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any database exception is caught and its message is returned instead of thrown.
                rsList.Add("-990");
                rsList.Add(ex.Message);
            }
            return rsList;
        }
        #endregion

        #region 保存单个资产【临时表】
        /// <summary>
        /// Overwrites the editable ASM_A2 columns of every row whose key appears in msAst.assetId.
        /// ASM_A2_40 (image), ASM_A2_120, ASM_A2_190 and ASM_A2_200 are left untouched. All
        /// statement building runs inside the try, so a null field on msAst produces a "-990"
        /// result rather than an exception.
        /// </summary>
        private MsResult updateAssetTemp(MsAsset msAst, LoginUser loginUser)
        {
            MsResult msr = new MsResult();
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            try
            {
                strSQL.Append("update ASM_A2 set ");
                // With several ids in assetId, every matched row receives these same values,
                // including this asset code.
                strSQL.Append("ASM_A2_20='" + msAst.assetCode.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_30='" + msAst.assetOriCode.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_35='" + msAst.purchaseId.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_50='" + msAst.assetName.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_60='" + msAst.assetTypeNum.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_70='" + msAst.effect.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_80='" + msAst.category.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_90='" + msAst.quantity.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_100='" + msAst.useDeptId.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_110='" + msAst.useUserId.Replace("'", "''") + "',");
                //临时表
                strSQL.Append("ASM_A2_130='" + msAst.tempStatus.Replace("'", "''") + "',");

                strSQL.Append("ASM_A2_140='" + msAst.isExpand.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_150='" + msAst.isSignature.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_160='" + msAst.adminDeptId.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_170='" + msAst.addMode.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_180='" + msAst.exitMode.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_210='" + msAst.standard.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_220='" + msAst.serialNo.Replace("'", "''") + "',");
                // Records the logged-in user and the current time as the last modifier,
                // overwriting whatever the insert stored in these columns.
                strSQL.Append("ASM_A2_230='" + loginUser.UserId + "',");
                strSQL.Append("ASM_A2_240='" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                strSQL.Append("ASM_A2_250='" + msAst.measureUnit.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_260='" + msAst.addressId.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_270='" + msAst.assetOriWorth.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_280='" + msAst.oriWorthDesc.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_290='" + msAst.insDt.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_300='" + msAst.supplierId.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_310='" + msAst.auditStatus.Replace("'", "''") + "',");
                //特殊字段.
                strSQL.Append("ASM_A2_320='" + msAst.dic2.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_330='" + msAst.dic3.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_340='" + msAst.dic4.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_350='" + msAst.dic5.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_360='" + msAst.dic6.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_370='" + msAst.dic7.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_380='" + msAst.dic8.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_390='" + msAst.dic9.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_400='" + msAst.drawDt.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_410='" + msAst.date1.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_420='" + msAst.date2.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_430='" + msAst.date3.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_440='" + msAst.date4.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_450='" + msAst.date5.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_460='" + msAst.date6.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_470='" + msAst.date7.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_480='" + msAst.date8.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_490='" + msAst.date9.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_500='" + msAst.purchaseDt.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_510='" + msAst.assetPurpose.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_520='" + msAst.brand.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_530='" + msAst.factoryName.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_540='" + msAst.providerName.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_550='" + msAst.depreciationDt.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_560='" + msAst.memo.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_570='" + msAst.str7.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_580='" + msAst.str8.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_590='" + msAst.str9.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_600='" + msAst.str10.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_610='" + msAst.str11.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_620='" + msAst.str12.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_630='" + msAst.str13.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_640='" + msAst.str14.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_650='" + msAst.str15.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_660='" + msAst.str16.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_670='" + msAst.str17.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_680='" + msAst.str18.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_690='" + msAst.str19.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_700='" + msAst.str20.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_710='" + msAst.str21.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_720='" + msAst.str22.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_730='" + msAst.str23.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_740='" + msAst.str24.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_750='" + msAst.str25.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_760='" + msAst.str26.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_770='" + msAst.str27.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_780='" + msAst.str28.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_790='" + msAst.str29.Replace("'", "''") + "',");
                // num0 is the only field given a default: null or empty is written as '0'. Every
                // other null field makes Replace throw.
                string tempnum = string.IsNullOrEmpty(msAst.num0) ? "0" : msAst.num0;
                strSQL.Append("ASM_A2_800='" + tempnum.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_810='" + msAst.num1.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_820='" + msAst.num2.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_830='" + msAst.num3.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_840='" + msAst.num4.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_850='" + msAst.num5.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_860='" + msAst.num6.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_870='" + msAst.num7.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_880='" + msAst.num8.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_890='" + msAst.num9.Replace("'", "''") + "',");
                // The last assignment carries no trailing comma, because the WHERE clause follows
                // it directly.
                strSQL.Append("ASM_A2_900='" + msAst.int0.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_910='" + msAst.int1.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_920='" + msAst.int2.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_930='" + msAst.int3.Replace("'", "''") + "',");
                strSQL.Append("ASM_A2_940='" + msAst.int4.Replace("'", "''") + "'");

                // assetId may list several keys. For example, "12, 15" becomes where ASM_A2_10 in
                // ('12','15').
                string wherestr = " where ASM_A2_10 in (" + toQuotedIdList(msAst.assetId) + ")";
                strSQL.Append(wherestr);
                int rowCount = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                strSQL.Remove(0, strSQL.ToString().Length);
                if (rowCount > 0)
                {
                    // resultNum echoes assetId unchanged, which may be a comma-separated list, and
                    // success only means that at least one row matched.
                    msr.resultNum = msAst.assetId;
                    msr.resultMsg = "保存成功！";
                    msr.baseMeno1 = msAst.assetCode;
                    msr.baseMeno2 = msAst.status;
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "保存失败！";
                    msr.baseMeno1 = "0";
                    msr.baseMeno2 = "0";
                }
            }
            catch (Exception ex)
            {
                // Covers null fields on msAst as well as database errors; the message is the
                // exception's text.
                msr.resultNum = "-990";
                msr.resultMsg = ex.Message;
                msr.baseMeno1 = "0";
                msr.baseMeno2 = "0";
            }
            // The builder was already emptied on the non-throwing path; this line drops the
            // reference.
            strSQL = null;
            return msr;
        }
        #endregion

        #region 更新ASM_A2(zgcard)表的资产编码
        /// <summary>
        /// 更新ASM_A2(zgcard)表的资产编码
        /// </summary>
        /// <param name="assetId">资产内码</param>
        /// <param name="assetCode">资产编码</param>
        /// <returns>返回更新状态</returns>
        private List<string> UpdateAssetCodeTemp(string assetId, string assetCode)
        {
            // On success the first element is the given assetId rather than "1", so callers
            // receive the key back. The other codes are "-1" (no row matched) and "-990"
            // (exception).
            List<string> rsList = new List<string>();
            try
            {
                System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                // A null assetCode throws inside the try and is reported as "-990". A null assetId
                // is compared as an empty literal.
                strSQL.Append("update ASM_A2 set ASM_A2_20 = '" + assetCode.Replace("'", "''") + "' where ASM_A2_10='" + (assetId ?? string.Empty).Replace("'", "''") + "'");
                int rs = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                if (rs > 0)
                {
                    rsList.Add(assetId);
                    rsList.Add("保存成功!");
                }
                else
                {
                    rsList.Add("-1");
                    rsList.Add("保存失败:服务器忙,请稍后再次尝试保存!");
                }
            }
            catch (Exception ex)
            {
                rsList.Add("-990");
                rsList.Add(ex.Message);
            }
            return rsList;
        }
        #endregion

        #region 删除表资产【临时表】的数据
        /// <summary>
        /// Public entry that removes one ASM_A2 row by exact key. Unlike the update methods, a
        /// comma-separated value is treated as a single key, not as a list.
        /// </summary>
        public List<string> DeleteAssetTemp(string assetId)
        {
            List<string> rsList = new List<string>();
            // Null or empty input returns "-999" at once, without touching the database.
            if (string.IsNullOrEmpty(assetId))
            {
                rsList.Add("-999");
                rsList.Add("保存失败,缺少必要参数!");
                return rsList;
            }
            else
            {
                try
                {
                    // Deletes by exact match on ASM_A2_10 with quotes escaped.
                    string strSql = "DELETE FROM ASM_A2 WHERE ASM_A2_10='" + assetId.Replace("'", "''") + "' ";
                    int rs = DataAccessor.ExecuteNonQuery(strSql);
                    // Zero deleted rows is reported as "-1"; a positive count is reported as "1".
                    if (rs > 0)
                    {
                        rsList.Add("1");
                        rsList.Add("删除成功!");
                    }
                    else
                    {
                        rsList.Add("-1");
                        rsList.Add("删除失败:服务器忙,请稍后再试!");
                    }
                }
                catch (Exception ex)
                {
                    rsList.Add("-990");
                    rsList.Add(ex.Message);
                }
                return rsList;
            }
        }
        #endregion

        #region 保存图片【临时表】
        /// <summary>
        /// 保存资产图片
        /// </summary>
        /// <param name="imgGuid">图片关联FileGuid,附件内码</param>
        /// <param name="assetId">资产内码</param>
        /// <returns>返回保存图片状态</returns>
        private MsResult saveImageTemp(string imgGuid,string assetId)
        {
            // Returns "1" or "-1" depending only on whether the ATT_A3 delete removed a row, and
            // "-990" on any exception. The row count of the image UPDATE is replaced before it is
            // checked.
            MsResult msr = new MsResult();
            try
            {
                //获得文件Guid 中的附件内码及文件长度 :FileGuid = attId +","+fileLength
                string[] guidParts = imgGuid.Split(',');
                // Split on the comma. For example, "88,20480" gives attId "88" and fileLength
                // "20480".
                string attId = guidParts[0];
                // An imgGuid without a comma makes this index throw, which returns "-990" before
                // anything is written.
                string fileLength = guidParts[1];
                // The bytes from getImgContent are sent as a binary parameter rather than as text,
                // so no quoting applies to them.
                byte[] byteContent = this.getImgContent(attId,fileLength);
                // assetId goes through toQuotedIdList, so a comma-separated list writes the same
                // image to every listed row.
                string strSql = "UPDATE ASM_A2 SET ASM_A2_40=@pContent WHERE ASM_A2_10 in (" + toQuotedIdList(assetId) + ") ";
                IDataParameter contentParam = DataAccessor.GetDataParameter("pContent", DataType.Binary);
                contentParam.Value = byteContent;
                IDataParameter[] parameters = { contentParam };
                int rowCount = DataAccessor.ExecuteNonQuery(strSql, parameters);
                //保存完图片,删除 表att_a3 与该图片关联的数据
                strSql = "DELETE FROM ATT_A3 WHERE ATT_A3_10='" + attId.Replace("'", "''") + "'";
                // Runs only after the image UPDATE returned without throwing, so a failed copy
                // leaves the ATT_A3 row in place.
                rowCount = DataAccessor.ExecuteNonQuery(strSql);
                if (rowCount >0)
                {
                    msr.resultNum = "1";
                    msr.resultMsg = "保存成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msr.resultNum = "-990";
                msr.resultMsg = ex.Message;
            }
            return msr;
        }

        /// <summary>
        /// Turns "3, 5" into "'3','5'" for use inside IN (...). Each part is trimmed and has its
        /// quotes doubled. Null input becomes a single empty literal, and blank parts such as the
        /// middle of "3,,5" also become empty literals.
        /// </summary>
        private static string toQuotedIdList(string ids)
        {
            // Null is replaced by an empty string before Split, so the method never throws on null
            // input.
            string[] parts = (ids ?? string.Empty).Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "'" + parts[i].Trim().Replace("'", "''") + "'";
            }
            // The parts are rejoined with commas only, with no spaces between them.
            return string.Join(",", parts);
        }
        #endregion

        #region 保存资产附件【临时表】
        /// <summary>
        /// Copies every ATT_B1 attachment record whose ATT_B1_30 equals firstIds to each id in
        /// otherAstIds, giving every copy a fresh ATT_B1_10 key. For example, two source rows and
        /// "7,8" produce four inserts.
        /// </summary>
        private List<string> saveAttcheFileTemp(string firstIds, string otherAstIds)
        {

            List<string> rsList = new List<string>();
            try
            {
                System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
                int rs = 0;
                // Selects the attachment columns that are copied; only ATT_B1_10 and ATT_B1_30 are
                // replaced in the copies.
                string sql = "SELECT  ATT_B1_10, ATT_B1_20, ATT_B1_30, ATT_B1_40, ATT_B1_50, ATT_B1_60, ATT_B1_70 FROM ATT_B1 WHERE ATT_B1_30='" + firstIds.Replace("'", "''") + "'";
                DataTable dtAttc = DataAccessor.ExecuteDataSet(sql).Tables[0];
                if (dtAttc != null && dtAttc.Rows.Count > 0)
                {
                    // The ids are used exactly as split, without trimming. A null otherAstIds
                    // throws here and is reported as "-1".
                    string[] otherIds = otherAstIds.Split(',');
                    for (int i = 0; i < dtAttc.Rows.Count; i++)
                    {
                        for (int j = 0; j < otherIds.Length; j++)
                        {
                            // A key is fetched right before each INSERT and that INSERT runs
                            // before the next fetch. Keeping this order gives each copy its own
                            // key.
                            int maxAttcheFileID = DataUtils.GetMaxId("ATT_B1", "ATT_B1_10");
                            strSQL.Append("INSERT INTO ATT_B1 (ATT_B1_10,ATT_B1_20,ATT_B1_30,ATT_B1_40,ATT_B1_50,ATT_B1_60,ATT_B1_70) VALUES ");
                            strSQL.Append("(");
                            strSQL.Append("'").Append(maxAttcheFileID.ToString()).Append("',");
                            strSQL.Append("'").Append(dtAttc.Rows[i]["ATT_B1_20"].ToString().Replace("'", "''")).Append("',");
                            // The copy's owner column (ATT_B1_30) takes the target id; the other
                            // columns come from the source row.
                            strSQL.Append("'").Append(otherIds[j].Replace("'", "''")).Append("',");
                            strSQL.Append("'").Append(dtAttc.Rows[i]["ATT_B1_40"].ToString().Replace("'", "''")).Append("',");
                            strSQL.Append("'").Append(dtAttc.Rows[i]["ATT_B1_50"].ToString().Replace("'", "''")).Append("',");
                            strSQL.Append("'").Append(dtAttc.Rows[i]["ATT_B1_60"].ToString().Replace("'", "''")).Append("',");
                            strSQL.Append("'").Append(dtAttc.Rows[i]["ATT_B1_70"].ToString().Replace("'", "''")).Append("')");

                            // rs keeps only the count of the most recent insert.
                            rs = DataAccessor.ExecuteNonQuery(strSQL.ToString());
                            strSQL.Clear();
                        }
                    }
                }
                // When no source rows are found, rs stays 0 and the method reports "-1" even
                // though nothing failed.
                if (rs > 0)
                {
                    rsList.Add("1");
                    rsList.Add("保存成功!");
                }
                else
                {
                    rsList.Add("-1");
                    rsList.Add("保存失败:服务器忙,请稍后再试!");
                }

            }
            catch (Exception ex)
            {
                // Exceptions also return "-1", so callers cannot tell them apart from "nothing
                // copied" by code alone; only the message differs.
                rsList.Add("-1");
                rsList.Add(ex.Message);
            }
            return rsList;
        }
        #endregion



        #endregion


        #endregion

        #region 资产信息查询

        #region 获取符合条件的记录数
        /// <summary>
        /// 获取符合条件的记录数,返回数值型数据
        /// </summary>
        /// <param name="operType">操作类型</param>
        /// <param name="msAstQuery">查询条件对象</param>
        /// <returns></returns>
        public int GetAssetCount(string operType, MsQuery msAstQuery)
        {
            //角色所拥有的数据权限
            SysRightInterface sri = new SysRightInterface();
            //工作流服务类
            WorkFlowInterface wfi = new WorkFlowInterface();
            DataSet ds = new DataSet();
            //取得登陆用户session
            LoginUser loguser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            // Starting with " 1=1 " lets every later condition be appended with a leading AND.
            string strWhere = " 1=1 ";
            //1.如果点击【报废申请】按钮,条件取自【报废申请表体-ASM_R1】；2.正常情况下的查询条件如下：
            if (operType != "15" && operType != "99" && operType != "-2")
            {
                // SysMenuDataRight returns a SQL condition limiting the rows visible to this user
                // for the menu. Only a non-empty result is appended, together with ASM_A1_70='0'.
                string deptRight = sri.SysMenuDataRight(loguser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(deptRight))
                {
                    strWhere = strWhere + " AND ASM_A1_70='0'  and " + deptRight;
                }
                else
                {
                    // Without a data-right clause, the count is limited to rows whose ASM_A1_10 is
                    // 0 instead of the unfiltered table.
                    strWhere += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                // operType "15", "99" and "-2" skip the data-right filter and keep only the
                // ASM_A1_70='0' condition.
                strWhere += " AND ASM_A1_70='0' ";
            }

            // A non-empty value other than "0" excludes assets already listed in either ASM_R1_10
            // or ASM_R1_20, and excludes the asset whose key equals baseMeno3.
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                //筛选不在资产表赋值报废单信息
                strWhere = strWhere + " AND ASM_A1_10 NOT IN (" +
                           "SELECT DISTINCT ASM_R1_10 FROM ASM_R1" +
                           " UNION " +
                           " SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1)" +
                           " AND ASM_A1_10<>'" + msAstQuery.baseMeno3.Replace("'", "''") + "'";
            }
            // Set before dealQueryClause so that the clause it builds targets ASM_A1.
            msAstQuery.tableName = "ASM_A1";
            // baseMeno10 is the outer filter applied to the counted subquery. An empty value
            // becomes " 1=1 " so that the trailing "where" stays valid. A null value is not
            // replaced.
            if (msAstQuery.baseMeno10 == "")
            {
                msAstQuery.baseMeno10 = " 1=1 ";
            }
            // The clause from dealQueryClause is concatenated directly, so it must begin with its
            // own " AND ..." or be empty.
            strWhere += dealQueryClause(msAstQuery);
            // Keeps the finished inner WHERE clause in the class field excelValue for other
            // members of AssetSQL to use.
            excelValue = strWhere;
            //initialize the list of columns in special order
            List<string> astColumns = new List<string>();

            //Get Query Columns
            List<MsAssetDict> qDataSource = new List<MsAssetDict>();
            // The dictionary rows flagged DIC_B1_120='1' for ASM_A1 choose the columns that
            // BuilderSqlString puts into the select.
            qDataSource = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");

            //生成SQL语句
            string tmpStrSql = BuilderSqlString(qDataSource);
            // The final text has the form SELECT count(*) from (select cols ... where strWhere) as
            // A1all where baseMeno10.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            string queString = " count(*) from (select ";
            // The offset 6 is the length of "SELECT", so the count prefix goes right after the
            // first uppercase SELECT. The match is case-sensitive and is made at the first
            // occurrence only.
            tmpStrSql = tmpStrSql.Insert(tmpStrSql.IndexOf("SELECT") + 6, queString);
            // The inner query is wrapped as derived table A1all so that baseMeno10 can filter on
            // the selected column names.
            strSql.Append(tmpStrSql).Append(" where ").Append(strWhere).Append(") as A1all where ").Append(msAstQuery.baseMeno10);
            // count(*) always yields a row, so the scalar is converted to an int without a null
            // check.
            return Convert.ToInt32(DataAccessor.ExecuteScalar(strSql.ToString()));
        }

        #endregion

        #endregion
    }
}
