/*
 * Inserts and updates asset rows in table ASM_A1 by building SQL text, and sums quantity and
 * original worth over a query the caller supplies. addnewAsset checks the serial number through
 * IsSerialNoFree and takes a new key from DataUtils.GetMaxId. It may derive the code from a main
 * asset, then inserts the row, generates a code if none was set, saves or copies images and writes
 * an add log. updateAsset runs the same serial check without counting the asset itself, reads the
 * stored row, rewrites most columns, saves the image and writes an edit log comparing old and new.
 * Both report through MsResult: resultNum holds the asset id on success, or -10, -1 or -990 on
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.SysDictionary;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public partial class AssetSQL : IAsset
    {
        SysCommonInterface sysCommonInterface = new SysCommonInterface();
        #region 保存资产
        /// <summary>
        /// Saves a new asset. On success the MsResult has resultNum set to the new key, baseMeno1
        /// to the asset code and baseMeno2 to the status. sqlArray[0] must hold extra column names
        /// and sqlArray[1] their values in the same order. mainAstId, when non-empty, makes the row
        /// an expansion of that asset. Every msAst string that is not null-coalesced below must be
        /// non-null, because Replace is called on it directly.
        /// </summary>
        private MsResult addnewAsset(MsAsset msAst, string userID, string[] sqlArray, string mainAstId)
        {
            // Used twice: in the expansion branch to build the code from the main asset, and after
            // the insert to generate a code when none exists yet.
            CommonCodeInterface commonCodeInterface = new CommonCodeInterface();
            MsResult result = new MsResult();
            // serialNoFree starts true, so an empty str9 skips the duplicate check. str9 is the
            // value stored in ASM_A1_590, the column that IsSerialNoFree searches.
            bool serialNoFree = true;
            if (!string.IsNullOrEmpty(msAst.str9))
            {
                serialNoFree = IsSerialNoFree(msAst.str9, "");
            }
            // A duplicate serial number returns -10 before anything is written, so no key is
            // taken, no link is saved and no code is generated.
            if (!serialNoFree)
            {
                result.resultBool = false;
                result.resultNum = "-10";
                result.resultMsg = "存在相同序列号！";
                result.baseMeno1 = "0";
                result.baseMeno2 = "0";
                return result;
            }
            // The INSERT is built as plain text; values are appended further down in exactly the
            // column order given here.
            StringBuilder tempStr = new StringBuilder();
            tempStr.Append("INSERT INTO ASM_A1");
            // The fixed list names 95 columns: ASM_A1_10, 20, 30, 35 and 40, then 50 through 940
            // in steps of ten. The VALUES list below must match this count and order.
            tempStr.Append("(ASM_A1_10,ASM_A1_20,ASM_A1_30,ASM_A1_35,ASM_A1_40,ASM_A1_50,ASM_A1_60,ASM_A1_70,ASM_A1_80,ASM_A1_90,ASM_A1_100, ");
            tempStr.Append("ASM_A1_110,ASM_A1_120,ASM_A1_130,ASM_A1_140,ASM_A1_150,ASM_A1_160,ASM_A1_170,ASM_A1_180,ASM_A1_190,ASM_A1_200,");
            tempStr.Append("ASM_A1_210,ASM_A1_220,ASM_A1_230,ASM_A1_240,ASM_A1_250,ASM_A1_260,ASM_A1_270,ASM_A1_280,ASM_A1_290,ASM_A1_300,");
            tempStr.Append("ASM_A1_310,ASM_A1_320,ASM_A1_330,ASM_A1_340,ASM_A1_350,ASM_A1_360,ASM_A1_370,ASM_A1_380,ASM_A1_390,ASM_A1_400,");
            tempStr.Append("ASM_A1_410,ASM_A1_420,ASM_A1_430,ASM_A1_440,ASM_A1_450,ASM_A1_460,ASM_A1_470,ASM_A1_480,ASM_A1_490,ASM_A1_500,");
            tempStr.Append("ASM_A1_510,ASM_A1_520,ASM_A1_530,ASM_A1_540,ASM_A1_550,ASM_A1_560,ASM_A1_570,ASM_A1_580,ASM_A1_590,ASM_A1_600,");
            tempStr.Append("ASM_A1_610,ASM_A1_620,ASM_A1_630,ASM_A1_640,ASM_A1_650,ASM_A1_660,ASM_A1_670,ASM_A1_680,ASM_A1_690,ASM_A1_700,");
            tempStr.Append("ASM_A1_710,ASM_A1_720,ASM_A1_730,ASM_A1_740,ASM_A1_750,ASM_A1_760,ASM_A1_770,ASM_A1_780,ASM_A1_790,ASM_A1_800,");
            tempStr.Append("ASM_A1_810,ASM_A1_820,ASM_A1_830,ASM_A1_840,ASM_A1_850,ASM_A1_860,ASM_A1_870,ASM_A1_880,ASM_A1_890,ASM_A1_900,");
            tempStr.Append("ASM_A1_910,ASM_A1_920,ASM_A1_930,ASM_A1_940,");
            // sqlArray[0] closes the column list and must begin with a column name, because the
            // fixed text before it ends in a comma.
            tempStr.Append(sqlArray[0]).Append(" )");
            tempStr.Append(" VALUES (");

            // The value from DataUtils.GetMaxId becomes the new row's key ASM_A1_10. It is also
            // passed to saveSigAstRel and to code generation, so it is fixed before the insert
            // runs.
            int iNextId = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");

            #region 扩容资产相关处理 2008-04-01
            // Runs only when a main asset id is given. It sets the new asset's code from the main
            // asset and records the link between the two.
            if (!string.IsNullOrEmpty(mainAstId))
            {
                // mainAssetObj is only read for its memo, in the branch without a signature.
                MsAsset mainAssetObj = getAssetObject(mainAstId);

                string isSig = string.Empty;
                string tableName = string.Empty;

                XElement xmlRootNode = null;
                //资产为主件时采用独立的资产编码
                if (!string.IsNullOrEmpty(msAst.isSignature))
                {
                    // Signature branch: the code comes from rule 052006, seeded with mainAstId,
                    // and the link is saved with isSig "1".
                    isSig = "1";
                    xmlRootNode = commonCodeInterface.CreateCode("052006", mainAstId, true);
                    msAst.assetCode = commonCodeInterface.ParseCode(xmlRootNode); ;
                }
                else
                {
                    // Non-signature branch: the code comes from rule 052007, seeded with
                    // mainAstId, and the link is saved with isSig "0".
                    isSig = "0";
                    xmlRootNode = commonCodeInterface.CreateCode("052007", mainAstId, true);
                    msAst.assetCode = commonCodeInterface.ParseCode(xmlRootNode); ;

                    //更改原始值
                    StringBuilder memo = new StringBuilder();
                    // Copies the main asset's memo and appends one line. The line gives this
                    // asset's name, its new code, its original worth and the current time, and
                    // ends in CRLF. The result goes into oriWorthDesc, which the insert stores in
                    // ASM_A1_280. Example: memo "A" and asset Pump/C1 worth 500 give "A" followed
                    // by one line about Pump/C1 at 500. The line uses assetCode, so it must come
                    // after the code is set above.
                    memo.Append(mainAssetObj.memo);
                    string memoStr = "资产 [" + msAst.assetName + "/" + msAst.assetCode + "] 原值为" + msAst.assetOriWorth + ",在 [" + DateLib.GetSysCurDateTime(FormatType.standard) + "] 成扩容资产\r\n";
                    memo.Append(memoStr);
                    msAst.oriWorthDesc = memo.ToString();
                }
                // The link between the main asset and the new key is saved before the INSERT
                // statement runs. isSig records which branch produced the code.
                saveSigAstRel(mainAstId, iNextId.ToString(), isSig);
            }
            #endregion

            // On insert, dic6 is always overwritten with 116001 whatever the caller passed; it
            // lands in ASM_A1_360.
            msAst.dic6 = "116001";


            // Each value is wrapped in single quotes with embedded quotes doubled, so O'Brien
            // becomes 'O''Brien'. The key and the two timestamps are appended without doubling.
            tempStr.Append("'").Append(iNextId).Append("',");
            tempStr.Append("'").Append(msAst.assetCode.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.assetOriCode.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.purchaseId.Replace("'", "''")).Append("',");
            // imgGuid, userID and updateUserId are the only fields coalesced from null to empty
            // text. Any other null field throws NullReferenceException here.
            tempStr.Append("'").Append((msAst.imgGuid ?? "").Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.assetName.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.assetTypeNum.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.effect.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.category.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.quantity.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.useDeptId.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.useUserId.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.status.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.tempStatus.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.isExpand.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.isSignature.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.adminDeptId.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.addMode.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.exitMode.Replace("'", "''")).Append("',");
            // ASM_A1_190 gets userID and ASM_A1_200 the current time. Further down, ASM_A1_230
            // gets updateUserId and ASM_A1_240 the time again, so a new row starts with both
            // timestamps set.
            tempStr.Append("'").Append((userID ?? "").Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.standard)).Append("',");
            tempStr.Append("'").Append(msAst.standard.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.serialNo.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append((msAst.updateUserId ?? "").Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.standard)).Append("',");
            tempStr.Append("'").Append(msAst.measureUnit.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.addressId.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.assetOriWorth.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.oriWorthDesc.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.insDt.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.supplierId.Replace("'", "''")).Append("',");
            // auditStatus goes into ASM_A1_310, a column that updateAsset never rewrites.
            tempStr.Append("'").Append(msAst.auditStatus.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.dic2.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.dic3.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.dic4.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.dic5.Replace("'", "''")).Append("',");

            tempStr.Append("'").Append(msAst.dic6.Replace("'", "''")).Append("',");

            tempStr.Append("'").Append(msAst.dic7.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.dic8.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.dic9.Replace("'", "''")).Append("',");
            // drawDt goes into ASM_A1_400, which updateAsset also leaves untouched.
            tempStr.Append("'").Append(msAst.drawDt.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.date1.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.date2.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.date3.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.date4.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.date5.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.date6.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.date7.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.date8.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.date9.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.purchaseDt.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.assetPurpose.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.brand.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.factoryName.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.providerName.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.depreciationDt.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.memo.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str7.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str8.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str9.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str10.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str11.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str12.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str13.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str14.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str15.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str16.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str17.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str18.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str19.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str20.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str21.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str22.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str23.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str24.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str25.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str26.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str27.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str28.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.str29.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num0.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num1.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num2.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num3.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num4.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num5.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num6.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num7.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num8.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.num9.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.int0.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.int1.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.int2.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.int3.Replace("'", "''")).Append("',");
            tempStr.Append("'").Append(msAst.int4.Replace("'", "''")).Append("',");

            // sqlArray[1] supplies the values for the columns named in sqlArray[0]. It must begin
            // with a value because the text before it ends in a comma.
            tempStr.Append(sqlArray[1]).Append(")");

            // The only success test for the insert is a rowCount above zero; zero rows leads to
            // the -1 branch at the end.
            int rowCount = DataAccessor.ExecuteNonQuery(tempStr.ToString());
            tempStr.Remove(0, tempStr.ToString().Length);
            if (rowCount > 0)
            {
                try
                {

                    // No code yet, either because there was no main asset or because the expansion
                    // rule returned empty. Rule 052005 is then seeded with the new key and the
                    // result is written back through UpdateAssetCode.
                    if (string.IsNullOrEmpty(msAst.assetCode))
                    {
                        try
                        {
                            XElement xmlRootNode = null;
                            xmlRootNode = commonCodeInterface.CreateCode("052005", iNextId.ToString(), true);
                            msAst.assetCode = commonCodeInterface.ParseCode(xmlRootNode);

                            // An empty generated code counts as a failure. The row just inserted
                            // is removed with DeleteAsset and -1 is returned, so no asset stays
                            // stored without a code.
                            if (!string.IsNullOrEmpty(msAst.assetCode))
                            {
                                UpdateAssetCode(iNextId.ToString(), msAst.assetCode);
                            }
                            else
                            {
                                {
                                    DeleteAsset(iNextId.ToString());
                                    result.resultBool = false;
                                    result.resultNum = "-1";
                                    result.resultMsg = "保存失败！";
                                    result.baseMeno1 = "0";
                                    result.baseMeno2 = "0";
                                    return result;
                                }
                            }
                        }

                        catch (Exception exs)
                        {
                            // An exception during code generation also deletes the new row, and
                            // reports -990 with the exception message.
                            DeleteAsset(iNextId.ToString());
                            result.resultBool = false;
                            result.resultNum = "-990";
                            result.resultMsg = exs.Message;
                            result.baseMeno1 = "0";
                            result.baseMeno2 = "0";
                            return result;
                        }
                    }

                    // rangType decides how images and attachments are taken. With "5" both are
                    // always copied from copyAstId. With "1" the uploaded image named by imgGuid
                    // is saved, or both are copied from copyAstId when there is none. Any other
                    // value only saves an uploaded image. rangType must be non-null, because
                    // Equals is called on it.
                    if (msAst.rangType.Equals("5"))
                    {
                        if (!string.IsNullOrEmpty(iNextId.ToString()) && !string.IsNullOrEmpty(msAst.copyAstId))
                        {

                            // Each save call replaces result, and the lines after this block set
                            // the success fields regardless. An image or attachment outcome
                            // therefore does not change resultBool.
                            result = saveCopyImage(iNextId.ToString(), msAst.copyAstId);
                            result = saveAttcheFile(iNextId.ToString(), msAst.copyAstId);
                        }
                    }
                    else if (msAst.rangType.Equals("1"))
                    {
                        if (!string.IsNullOrEmpty(msAst.imgGuid))
                        {
                            result = saveImage(msAst.imgGuid, iNextId.ToString());
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(iNextId.ToString()) && !string.IsNullOrEmpty(msAst.copyAstId))
                            {
                                result = saveCopyImage(iNextId.ToString(), msAst.copyAstId);
                                result = saveAttcheFile(iNextId.ToString(), msAst.copyAstId);
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(msAst.imgGuid))
                        {
                            result = saveImage(msAst.imgGuid, iNextId.ToString());
                        }
                    }

                    // On success, resultNum carries the new key, baseMeno1 the final asset code
                    // (generated or from the expansion branch) and baseMeno2 the status.
                    result.resultBool = true;
                    result.resultNum = iNextId.ToString();
                    result.resultMsg = "保存成功！";
                    result.baseMeno1 = msAst.assetCode;
                    result.baseMeno2 = msAst.status;

                    //日志信息保存
                    List<MsLog> logList = AssembleAddAssetLog(msAst);
                    // The add log is built from msAst after code generation, so it carries the
                    // final code. A null or empty list writes nothing.
                    SysLogInterface logInterface = new SysLogInterface();
                    if (logList != null && logList.Count > 0)
                    {
                        logInterface.AddOperateLog(logList);
                    }

                    logList = null;
                    logInterface = null;
                }
                catch (Exception exs)
                {
                    // An exception at this stage reports -990 but keeps the inserted row and its
                    // code. This differs from the code-generation catch, which deletes the row.
                    result.resultBool = false;
                    result.resultNum = "-990";
                    result.resultMsg = exs.Message;
                    result.baseMeno1 = "0";
                    result.baseMeno2 = "0";
                }
            }
            else
            {
                // The insert touched no rows, so -1 is returned with "0" in both memo fields; no
                // code, image or log step runs.
                result.resultBool = false;
                result.resultNum = "-1";
                result.resultMsg = "保存失败！";
                result.baseMeno1 = "0";
                result.baseMeno2 = "0";
            }

            return result;
        }
        #endregion

        #region 修改资产
        /// <summary>
        /// Rewrites the row whose ASM_A1_10 equals msAst.assetId and returns the same MsResult
        /// shape as addnewAsset, with resultNum set to the asset id. Columns ASM_A1_10, 40, 190,
        /// 200, 310 and 400 keep their stored values, as do any extra columns from sqlArray. So
        /// imgGuid's column, the creating user and time, auditStatus and drawDt survive an edit.
        /// </summary>
        private MsResult updateAsset(MsAsset msAst, string userID, string DeptId)
        {
            MsResult result = new MsResult();

            StringBuilder tempStr = new StringBuilder();
            bool serialNoFree = true;
            if (!string.IsNullOrEmpty(msAst.str9))
            {
                // The asset's own id is passed so its current row is not counted. Saving an asset
                // without changing its serial number is therefore not a duplicate.
                serialNoFree = IsSerialNoFree(msAst.str9, msAst.assetId);
            }
            if (!serialNoFree)
            {
                result.resultBool = false;
                result.resultNum = "-10";
                result.resultMsg = "存在相同序列号！";
                result.baseMeno1 = "0";
                result.baseMeno2 = "0";
                return result;
            }


            string assetId = msAst.assetId;

            string useDeptId = !string.IsNullOrEmpty(DeptId) ? DeptId : "";

            string strDt = DateLib.GetSysCurDateTime(FormatType.standard);

            MsAsset assetObj = null;
            if (!string.IsNullOrEmpty(msAst.assetId))
            {
                // The stored row is read before the update so that AssembleEditAssetLog can
                // compare old and new values. With no assetId, assetObj stays null.
                assetObj = GetAssetObject(assetId, eGetAstOper.TABLE);
            }

            // A blank or whitespace-only name is replaced by the asset type's chineseName, or by
            // empty text when the type is not found. The trimmed name is what gets stored, and
            // assetName must be non-null.
            string assetStrName = msAst.assetName.Trim();
            if (string.IsNullOrEmpty(assetStrName))
            {
                AstTypeBLL astTBLL = new AstTypeBLL();
                MsAssetType assetType = null;
                assetType = astTBLL.GetAstTypeObject(msAst.assetTypeNum, false);
                assetStrName = assetType != null ? assetType.chineseName : "";
            }


            // The order of assignments does not matter. Every one except the last ends in a comma,
            // and ASM_A1_940 closes the list before the where clause.
            tempStr.Append("update ASM_A1 set ");
            tempStr.Append("ASM_A1_20='" + msAst.assetCode.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_30='" + msAst.assetOriCode.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_35='" + msAst.purchaseId.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_50='" + assetStrName.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_60='" + msAst.assetTypeNum.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_70='" + msAst.effect.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_80='" + msAst.category.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_90='" + msAst.quantity.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_100='" + msAst.useDeptId.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_110='" + msAst.useUserId.Replace("'", "''") + "',");

            tempStr.Append("ASM_A1_120='" + msAst.status.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_130='" + msAst.tempStatus.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_140='" + msAst.isExpand.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_150='" + msAst.isSignature.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_160='" + msAst.adminDeptId.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_170='" + msAst.addMode.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_180='" + msAst.exitMode.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_210='" + msAst.standard.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_220='" + msAst.serialNo.Replace("'", "''") + "',");
            // ASM_A1_230 and ASM_A1_240 record the editing user and the current time on every
            // update.
            tempStr.Append("ASM_A1_230='" + (userID ?? "").Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_240='" + DateLib.GetSysCurDateTime(FormatType.standard) + "',");
            tempStr.Append("ASM_A1_250='" + msAst.measureUnit.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_260='" + msAst.addressId.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_270='" + msAst.assetOriWorth.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_280='" + msAst.oriWorthDesc.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_290='" + msAst.insDt.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_300='" + msAst.supplierId.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_320='" + msAst.dic2.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_330='" + msAst.dic3.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_340='" + msAst.dic4.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_350='" + msAst.dic5.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_360='" + msAst.dic6.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_370='" + msAst.dic7.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_380='" + msAst.dic8.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_390='" + msAst.dic9.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_410='" + msAst.date1.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_420='" + msAst.date2.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_430='" + msAst.date3.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_440='" + msAst.date4.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_450='" + msAst.date5.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_460='" + msAst.date6.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_470='" + msAst.date7.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_480='" + msAst.date8.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_490='" + msAst.date9.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_500='" + msAst.purchaseDt.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_510='" + msAst.assetPurpose.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_520='" + msAst.brand.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_530='" + msAst.factoryName.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_540='" + msAst.providerName.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_550='" + msAst.depreciationDt.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_560='" + msAst.memo.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_570='" + msAst.str7.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_580='" + msAst.str8.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_590='" + msAst.str9.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_600='" + msAst.str10.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_610='" + msAst.str11.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_620='" + msAst.str12.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_630='" + msAst.str13.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_640='" + msAst.str14.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_650='" + msAst.str15.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_660='" + msAst.str16.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_670='" + msAst.str17.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_680='" + msAst.str18.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_690='" + msAst.str19.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_700='" + msAst.str20.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_710='" + msAst.str21.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_720='" + msAst.str22.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_730='" + msAst.str23.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_740='" + msAst.str24.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_750='" + msAst.str25.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_760='" + msAst.str26.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_770='" + msAst.str27.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_780='" + msAst.str28.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_790='" + msAst.str29.Replace("'", "''") + "',");
            // An empty num0 is stored as "0"; the other num and int fields are written exactly as
            // given.
            string newNum = string.IsNullOrEmpty(msAst.num0) ? "0" : msAst.num0;
            tempStr.Append("ASM_A1_800='" + newNum.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_810='" + msAst.num1.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_820='" + msAst.num2.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_830='" + msAst.num3.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_840='" + msAst.num4.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_850='" + msAst.num5.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_860='" + msAst.num6.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_870='" + msAst.num7.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_880='" + msAst.num8.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_890='" + msAst.num9.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_900='" + msAst.int0.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_910='" + msAst.int1.Replace("'", "''") + "',");

            tempStr.Append("ASM_A1_920='" + msAst.int2.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_930='" + msAst.int3.Replace("'", "''") + "',");
            tempStr.Append("ASM_A1_940='" + msAst.int4.Replace("'", "''") + "'");
            // The where clause uses msAst.assetId with quotes doubled, and a null id is compared
            // as empty text. When no row matches, rowCount is 0 and the -1 branch runs.
            tempStr.Append(" where ASM_A1_10='" + (msAst.assetId ?? "").Replace("'", "''") + "'");
            int rowCount = DataAccessor.ExecuteNonQuery(tempStr.ToString());
            tempStr.Remove(0, tempStr.ToString().Length);
            if (rowCount > 0)
            {
                // saveImage runs with the original imgGuid. Its returned object becomes result,
                // and the success fields are then overwritten below.
                if (!string.IsNullOrEmpty(msAst.imgGuid))
                {
                    result = saveImage(msAst.imgGuid, assetId);
                }
                result.resultBool = true;
                result.resultNum = assetId;
                result.resultMsg = "保存成功！";
                result.baseMeno1 = msAst.assetCode;
                result.baseMeno2 = msAst.status;

                //日志处理
                if ("System.Byte[]".Equals(msAst.imgGuid))
                {
                    // When imgGuid holds the literal text System.Byte[], it is blanked only for
                    // logging, after saveImage has already used it. The edit log therefore never
                    // records that text as an image value.
                    msAst.imgGuid = string.Empty;
                }
                //记录资产修改日志
                List<MsLog> logList = AssembleEditAssetLog(assetObj, msAst);
                // The edit log pairs assetObj, read before the update, with msAst. Nothing is
                // written when the list is null or empty.
                SysLogInterface logInterface = new SysLogInterface();
                if (logList != null && logList.Count > 0)
                {
                    logInterface.AddOperateLog(logList);
                }

                logList = null;
                logInterface = null;
            }
            else
            {
                // No row matched the key, so -1 is returned; no image is saved and no log is
                // written.
                result.resultBool = false;
                result.resultNum = "-1";
                result.resultMsg = "保存失败！";
                result.baseMeno1 = "0";
                result.baseMeno2 = "0";
            }

            tempStr = null;
            return result;
        }
        #endregion


        #region 判断序列号是否存在
        /// <summary>
        /// 判断序列号是否存在
        /// </summary>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        private bool IsSerialNoFree(string serialNo, string assetId)
        {
            // Returns true when no other asset row has this serial number in ASM_A1_590. Rows
            // whose ASM_A1_70 is '1' are not counted, and with a non-empty assetId that asset's
            // own row is skipped. A null serialNo is searched as empty text.
            string sqlSN = "";
            string safeSerialNo = (serialNo ?? "").Replace("'", "''");
            if (string.IsNullOrEmpty(assetId))
            {
                sqlSN = "select count(1) from asm_a1 where asm_a1_590='" + safeSerialNo + "' and asm_a1_70 <>'1'";
            }
            else
            {
                // Example: serial AB'7 with assetId 12 searches for 'AB''7' among rows whose key
                // is not '12'. One match gives a count of 1, and the method returns false.
                sqlSN = "select count(1) from asm_a1 where asm_a1_590='" + safeSerialNo + "' and asm_a1_10 <>'" + assetId.Replace("'", "''") + "' and asm_a1_70 <>'1'";
            }

            // count(1) always yields exactly one row, so ExecuteScalar returns a number. Any count
            // above zero means the serial number is taken.
            int count = Convert.ToInt32(DataAccessor.ExecuteScalar(sqlSN));
            if (count > 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        private static string excelValue = string.Empty;

        /// <summary>
        /// 列表合计：数量与原值（SQL Server 的派生表需要别名）
        /// </summary>
        public System.Data.DataSet GetGirdSumAndCount(string baseSql)
        {
            // Wraps baseSql as derived table t, so baseSql must expose columns named quantity and
            // assetOriWorth. SQL Server rejects an ORDER BY inside a derived table unless TOP or
            // OFFSET is used, so baseSql should not end with one. Example: rows (2, 100) and (3,
            // 50) give 5 and 350.
            string sql = string.Format("select sum(quantity),sum(quantity*assetOriWorth) from ({0}) t", baseSql);
            // The DataSet holds one table with one row of two unnamed columns. When baseSql
            // returns no rows, both sums are NULL.
            return DataAccessor.ExecuteDataSet(sql);
        }
    }
}
