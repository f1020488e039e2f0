/*
 * Inserts, updates and links asset rows in table ASM_A1, building each SQL statement as text and
 * returning an MsResult whose resultNum is the row id on success, "-1" when nothing was written
 * and "-990" when an exception was caught. addnewAsset first links a new extension asset to its
 * main asset and sets its code. It then inserts the row and, if no code exists yet, generates one
 * from the new id, stores it, refreshes the stored maximum code through UpdateMaxID and writes the
 * add log. After that it copies or saves images and attachments. updateAsset rewrites most columns
 * of an existing row and logs the difference against the row as it was before the update. The
 * smaller helpers search the asset field dictionary, build a child code from the main asset's code
 * and replace the main/child relation row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Message;
using System.Data;
using Callemex.Utils;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Asm.Message;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
namespace Callemex.Asm
{
    public partial class AssetASE : IAsset
    {
        #region 新增资产
        /// <summary>
        ///  新增资产
        /// </summary>
        /// <param name="msAst">资产对象</param>
        /// <returns>新增结果</returns>
        private MsResult addnewAsset(MsAsset msAst, LoginUser loginUser, string mainAstId)
        {
            // Flow: optional extension-asset setup, one INSERT, then code generation, logging and
            // image or attachment copying on the new id. Failures of the code step delete the
            // inserted row. Failures of the copy step do not. On success resultNum carries the new
            // id, baseMeno1 the asset code and baseMeno2 the status. On failure both baseMeno
            // fields are "0".
            CommonCodeInterface commBll = new CommonCodeInterface();
            MsResult msResult = new MsResult();
            StringBuilder sbSql = new StringBuilder();
            string[] fileds;
            //获取自定义字段
            fileds = Callemex.Interface.SessionExt.GetSysFieldSQL("ASM_A1");
            // The fixed column list runs ASM_A1_10, 20, 30, 35, then every tenth column from 40 to
            // 940, 95 columns in all. The VALUES part below must append exactly one value per
            // column in this same order, because the statement binds by position.
            sbSql.Append("INSERT INTO ASM_A1");
            sbSql.Append("(ASM_A1_10,ASM_A1_20,ASM_A1_30,ASM_A1_35,ASM_A1_40,ASM_A1_50,ASM_A1_60,ASM_A1_70,ASM_A1_80,ASM_A1_90,ASM_A1_100, ");
            sbSql.Append("ASM_A1_110,ASM_A1_120,ASM_A1_130,ASM_A1_140,ASM_A1_150,ASM_A1_160,ASM_A1_170,ASM_A1_180,ASM_A1_190,ASM_A1_200,");
            sbSql.Append("ASM_A1_210,ASM_A1_220,ASM_A1_230,ASM_A1_240,ASM_A1_250,ASM_A1_260,ASM_A1_270,ASM_A1_280,ASM_A1_290,ASM_A1_300,");
            sbSql.Append("ASM_A1_310,ASM_A1_320,ASM_A1_330,ASM_A1_340,ASM_A1_350,ASM_A1_360,ASM_A1_370,ASM_A1_380,ASM_A1_390,ASM_A1_400,");
            sbSql.Append("ASM_A1_410,ASM_A1_420,ASM_A1_430,ASM_A1_440,ASM_A1_450,ASM_A1_460,ASM_A1_470,ASM_A1_480,ASM_A1_490,ASM_A1_500,");
            sbSql.Append("ASM_A1_510,ASM_A1_520,ASM_A1_530,ASM_A1_540,ASM_A1_550,ASM_A1_560,ASM_A1_570,ASM_A1_580,ASM_A1_590,ASM_A1_600,");
            sbSql.Append("ASM_A1_610,ASM_A1_620,ASM_A1_630,ASM_A1_640,ASM_A1_650,ASM_A1_660,ASM_A1_670,ASM_A1_680,ASM_A1_690,ASM_A1_700,");
            sbSql.Append("ASM_A1_710,ASM_A1_720,ASM_A1_730,ASM_A1_740,ASM_A1_750,ASM_A1_760,ASM_A1_770,ASM_A1_780,ASM_A1_790,ASM_A1_800,");
            sbSql.Append("ASM_A1_810,ASM_A1_820,ASM_A1_830,ASM_A1_840,ASM_A1_850,ASM_A1_860,ASM_A1_870,ASM_A1_880,ASM_A1_890,ASM_A1_900,");
            sbSql.Append("ASM_A1_910,ASM_A1_920,ASM_A1_930,ASM_A1_940,");
            // fileds[0] holds the extra column names for the table's custom fields. fileds[1],
            // appended at the end of VALUES, must supply their values in matching order.
            sbSql.Append(fileds[0]).Append(" )");
            sbSql.Append(" VALUES (");
            // The returned number becomes the new row's key ASM_A1_10. It is also passed to
            // saveSigAstRel and the code rules before the row exists, so it must be taken before
            // the INSERT is built.
            int curID = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");

            XElement xe = null;
            // One timestamp is taken once and written into both the creation and the update time
            // columns, so a new row starts with equal values in each.
            string curDateTime = DateLib.GetSysCurDateTime();
            //扩展资产处理
            if (!string.IsNullOrEmpty(mainAstId))
            {
                // An extension asset is linked to mainAstId. Its code comes from a code rule keyed
                // by the main asset id rather than from the new id, so the empty-code branch after
                // the INSERT does not run for it unless that rule returned nothing.
                MsAsset mainAst = getAssetObject(mainAstId);
                string signFlag = string.Empty;
                string chPrefix = string.Empty;
                // Any non-empty isSignature selects rule "052006" and relation flag "1". An empty
                // one selects rule "052007", flag "0" and the history note below.
                if (!string.IsNullOrEmpty(msAst.isSignature))
                {
                    signFlag = "1";
                    xe = commBll.CreateCode("052006", mainAstId, true);
                    msAst.assetCode = commBll.ParseCode(xe);
                }
                else
                {
                    signFlag = "0";
                    xe = commBll.CreateCode("052007", mainAstId, true);
                    msAst.assetCode = commBll.ParseCode(xe);
                    // The original-value note starts from the main asset's memo and appends one
                    // line with this asset's name, new code, original value and the current time.
                    // It then replaces whatever oriWorthDesc the caller sent.
                    StringBuilder sb = new StringBuilder();
                    sb.Append(mainAst.memo);
                    string tmp = "资产 [" + msAst.assetName + "/" + msAst.assetCode + "] 原值为" + msAst.assetOriWorth + ",在 [" + DateLib.GetSysCurDateTime() + "] 成扩容资产\r\n";
                    sb.Append(tmp);
                    msAst.oriWorthDesc = sb.ToString();
                }
                // The relation row in ASM_R1 is written before the asset row itself is inserted,
                // and its result is not checked. A failed INSERT below leaves this relation in
                // place.
                saveSigAstRel(mainAstId, curID.ToString(), signFlag);
            }
            msAst.dic6 = "116001";//设定默认资产使用状态为闲置中

            // Each value below lines up with the column at the same position in the list above.
            // For example, the 16th value, isSignature, goes to ASM_A1_150.
            sbSql.Append(curID).Append(",");
            // Text values are wrapped in single quotes with any embedded quote doubled. So a name
            // like O'Neil is written as 'O''Neil', the standard SQL form of a quote inside a
            // literal.
            sbSql.Append("'").Append(msAst.assetCode.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.assetOriCode.Replace("'", "''")).Append("',");
            // Numeric columns get the literal 0 when the input string is null or empty. Otherwise
            // they get whatever SqlNumber returns for it.
            sbSql.Append(string.IsNullOrEmpty(msAst.purchaseId) ? "0" : SqlNumber(msAst.purchaseId)).Append(",");
            // "System.Byte[]" is the text a byte array yields from ToString. updateAsset puts it
            // into imgGuid when no image was sent, and here it is stored as an empty string so
            // only a real image id reaches column ASM_A1_40.
            sbSql.Append("'").Append(msAst.imgGuid.Equals("System.Byte[]") ? "" : msAst.imgGuid).Append("',");
            sbSql.Append("'").Append(msAst.assetName.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.assetTypeNum.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.effect.Replace("'", "''")).Append("',");
            sbSql.Append(string.IsNullOrEmpty(msAst.category) ? "0" : SqlNumber(msAst.category)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.quantity) ? "0" : SqlNumber(msAst.quantity)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.useDeptId) ? "0" : SqlNumber(msAst.useDeptId)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.useUserId) ? "0" : SqlNumber(msAst.useUserId)).Append(",");
            sbSql.Append("'").Append(msAst.status.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.tempStatus.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.isExpand.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.isSignature.Replace("'", "''")).Append("',");
            sbSql.Append(string.IsNullOrEmpty(msAst.adminDeptId) ? "0" : SqlNumber(msAst.adminDeptId)).Append(",");
            sbSql.Append("'").Append(msAst.addMode.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.exitMode.Replace("'", "''")).Append("',");
            // The login user id is written unquoted twice, into ASM_A1_190 and, further down,
            // ASM_A1_230. The creating and last-updating user therefore start equal.
            sbSql.Append(loginUser.UserId).Append(",");
            sbSql.Append("'").Append(curDateTime).Append("',");
            sbSql.Append("'").Append(msAst.standard.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.serialNo.Replace("'", "''")).Append("',");
            sbSql.Append(loginUser.UserId).Append(",");
            sbSql.Append("'").Append(curDateTime).Append("',");
            sbSql.Append("'").Append(msAst.measureUnit.Replace("'", "''")).Append("',");
            sbSql.Append(string.IsNullOrEmpty(msAst.addressId) ? "0" : SqlNumber(msAst.addressId)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.assetOriWorth) ? "0" : SqlNumber(msAst.assetOriWorth)).Append(",");
            sbSql.Append("'").Append(msAst.oriWorthDesc.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.insDt.Replace("'", "''")).Append("',");
            sbSql.Append(string.IsNullOrEmpty(msAst.supplierId) ? "0" : SqlNumber(msAst.supplierId)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.auditStatus) ? "0" : SqlNumber(msAst.auditStatus)).Append(",");
            sbSql.Append("'").Append(msAst.dic2.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.dic3.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.dic4.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.dic5.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.dic6.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.dic7.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.dic8.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.dic9.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.drawDt.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.date1.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.date2.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.date3.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.date4.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.date5.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.date6.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.date7.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.date8.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.date9.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.purchaseDt.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.assetPurpose.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.brand.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.factoryName.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.providerName.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.depreciationDt.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.memo.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str7.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str8.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str9.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str10.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str11.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str12.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str13.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str14.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str15.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str16.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str17.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str18.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str19.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str20.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str21.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str22.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str23.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str24.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str25.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str26.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str27.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str28.Replace("'", "''")).Append("',");
            sbSql.Append("'").Append(msAst.str29.Replace("'", "''")).Append("',");
            sbSql.Append(string.IsNullOrEmpty(msAst.num0) ? "0" : SqlNumber(msAst.num0)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.num1) ? "0" : SqlNumber(msAst.num1)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.num2) ? "0" : SqlNumber(msAst.num2)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.num3) ? "0" : SqlNumber(msAst.num3)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.num4) ? "0" : SqlNumber(msAst.num4)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.num5) ? "0" : SqlNumber(msAst.num5)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.num6) ? "0" : SqlNumber(msAst.num6)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.num7) ? "0" : SqlNumber(msAst.num7)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.num8) ? "0" : SqlNumber(msAst.num8)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.num9) ? "0" : SqlNumber(msAst.num9)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.int0) ? "0" : SqlNumber(msAst.int0)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.int1) ? "0" : SqlNumber(msAst.int1)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.int2) ? "0" : SqlNumber(msAst.int2)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.int3) ? "0" : SqlNumber(msAst.int3)).Append(",");
            sbSql.Append(string.IsNullOrEmpty(msAst.int4) ? "0" : SqlNumber(msAst.int4)).Append(",");
            // Closes VALUES with the custom-field values from fileds[1]. They follow int4, which
            // fills ASM_A1_940.
            sbSql.Append(fileds[1]).Append(")");
            // The result is treated as the affected row count. Anything above zero counts as
            // inserted.
            int ret = DataAccessor.ExecuteNonQuery(sbSql.ToString());
            // Empties the builder so the INSERT text is not held while the rest of the method
            // runs.
            sbSql.Remove(0, sbSql.ToString().Length);
            if (ret > 0)
            {
                try
                {
                    // An empty code means no code was set on the extension path, or the rule there
                    // returned nothing. In that case a code is generated from the new row id.
                    if (string.IsNullOrEmpty(msAst.assetCode))
                    {
                        try
                        {
                            // Rule "052005" is keyed by the new row id, which is why code
                            // generation for ordinary assets can only happen after the INSERT.
                            xe = commBll.CreateCode("052005", curID.ToString(), true);
                            msAst.assetCode = commBll.ParseCode(xe);
                            if (!string.IsNullOrEmpty(msAst.assetCode))
                            {
                                // UpdateAssetCode must run before UpdateMaxID, because UpdateMaxID
                                // reads the code of the newest row that has a non-empty code.
                                // Reversing them would store the previous asset's code.
                                // UpdateMaxID's own result is not checked.
                                UpdateAssetCode(curID.ToString(), msAst.assetCode);
                                UpdateMaxID();//更新编码规则的最大值
                                //组装写入操作日志集合
                                List<MsLog> list = AssembleAddAssetLog(msAst);
                                // The add log is written only inside this branch, so an asset
                                // whose code was already set before the INSERT gets no add log
                                // from this method.
                                SysLogInterface logBLL = new SysLogInterface();
                                if (null != list && list.Count > 0)
                                {
                                    //写入操作日志
                                    logBLL.AddOperateLog(list);
                                }
                                list = null;
                                logBLL = null;
                            }
                            else
                            {
                                // An empty generated code undoes the INSERT by deleting the new
                                // row and reports "-1". The ASM_R1 relation row written earlier is
                                // not removed.
                                DeleteAsset(curID.ToString());
                                msResult.resultNum = "-1";
                                msResult.resultMsg = "保存失败！";
                                msResult.baseMeno1 = "0";
                                msResult.baseMeno2 = "0";
                                return msResult;
                            }
                        }
                        catch (Exception e)
                        {
                            // Any exception from code generation, storing, UpdateMaxID or logging
                            // also deletes the new row. The exception message is returned with
                            // "-990".
                            DeleteAsset(curID.ToString());
                            msResult.resultNum = "-990";
                            msResult.resultMsg = e.Message;
                            msResult.baseMeno1 = "0";
                            msResult.baseMeno2 = "0";
                            return msResult;
                        }
                    }

                    // rangType "3" copies the photo and attachments from copyAstId. "2" saves the
                    // uploaded image if imgGuid is set and otherwise copies like "3". Any other
                    // value only saves an uploaded image.
                    if (msAst.rangType.Equals("3"))
                    {//复制新增
                        // curID.ToString() of an int is never empty, so copyAstId alone decides
                        // whether copying happens. The attachment result overwrites the photo
                        // result, and both are overwritten by the success values below.
                        if (!string.IsNullOrEmpty(curID.ToString()) && !string.IsNullOrEmpty(msAst.copyAstId))
                        {
                            //保存照片
                            msResult = saveCopyImage(curID.ToString(), msAst.copyAstId);
                            //保存关联附件
                            msResult = saveAttcheFile(curID.ToString(), msAst.copyAstId);
                        }
                    }
                    else if (msAst.rangType.Equals("2"))
                    {//模板套用新增
                        // When an uploaded image is present in template mode, nothing is copied
                        // from copyAstId, including attachments.
                        if (!string.IsNullOrEmpty(msAst.imgGuid))
                        {
                            msResult = saveImage(msAst.imgGuid, curID.ToString());
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(curID.ToString()) && !string.IsNullOrEmpty(msAst.copyAstId))
                            {
                                //保存照片
                                msResult = saveCopyImage(curID.ToString(), msAst.copyAstId);
                                //保存关联附件
                                msResult = saveAttcheFile(curID.ToString(), msAst.copyAstId);
                            }
                        }
                    }
                    else
                    {
                        // Plain adds save only an uploaded image. With no imgGuid, msResult is
                        // still the fresh object created at the start.
                        if (!string.IsNullOrEmpty(msAst.imgGuid))
                        {
                            msResult = saveImage(msAst.imgGuid, curID.ToString());
                        }
                    }
                    // The success values are set no matter what saveImage, saveCopyImage or
                    // saveAttcheFile returned. Their results only matter if they throw.
                    msResult.resultNum = curID.ToString();
                    msResult.resultMsg = "保存成功！";
                    msResult.baseMeno1 = msAst.assetCode;
                    msResult.baseMeno2 = msAst.status;
                }
                catch (Exception e)
                {
                    // Unlike the inner catch, this one keeps the inserted row. A failed image or
                    // attachment copy returns "-990" while the asset itself stays in ASM_A1.
                    msResult.resultNum = "-990";
                    msResult.resultMsg = e.Message;
                    msResult.baseMeno1 = "0";
                    msResult.baseMeno2 = "0";
                }
            }
            else
            {
                // Reached when the INSERT reported zero rows. No cleanup is done here.
                msResult.resultNum = "-1";
                msResult.resultMsg = "保存失败！";
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }
            return msResult;
        }
        /// <summary>
        /// 更新编码规则中的最大值
        /// </summary>
        /// <returns></returns>
        private MsResult UpdateMaxID()
        {
            MsResult ms = new MsResult();
            string currMaxId = string.Empty;
            try
            {
                // Takes the display code from the row with the highest ASM_A1_10 among rows whose
                // code is not empty. Rows without a code are skipped, so a freshly inserted row
                // only counts once UpdateAssetCode has filled its code.
                Object obj = DataAccessor.ExecuteScalar(
                    "select top 1 asm_a1_20 from asm_a1 where  asm_a1_20 <> ''  order by asm_a1_10 DESC ");
                // If the table has no coded row, ExecuteScalar gives no object. ToString then
                // throws, which the catch turns into "-990".
                currMaxId = obj.ToString().Trim(); //显示编码
                // Stores that code in DIC_D2_220 of the DIC_D2 row whose DIC_D2_20 is 1. The code
                // is written as text, so a value with a single quote would end the literal early.
                int retNum = DataAccessor.ExecuteNonQuery(
                    "update DIC_D2 set DIC_D2_220='" + currMaxId +
                    "' where DIC_D2_20=1   ");

                // Zero affected rows, for example when no DIC_D2 row has DIC_D2_20 = 1, is
                // reported as "-1" rather than as an exception.
                if (retNum > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "更新编码规则的最大值成功！";
                }
                else
                {
                    ms.resultNum = "-1";
                    ms.resultMsg = "更新编码规则的最大值失败！";
                }
            }
            catch (Exception e)
            {
                // The exception message is appended to a fixed failure text instead of being
                // returned alone as in addnewAsset.
                ms.resultNum = "-990";
                ms.resultMsg = "更新编码规则的最大值失败，异常如下：" + e.Message;
            }
            return ms;
        }
        /// <summary>
        /// Returns the chineseName of the first dictionary entry whose engName or columnDisplayName
        /// equals the given name. It returns an empty string for a null or empty list or when
        /// nothing matches.
        /// </summary>
        private string getChineseName(List<MsAssetDict> msAssetDictList, string englishName)
        {
            string chineseName = string.Empty;
            if (msAssetDictList != null && msAssetDictList.Count > 0)
            {
                for (int i = 0; i < msAssetDictList.Count; i++)
                {
                    // The comparison is ordinal and case-sensitive, and the first hit wins. If two
                    // entries match, the later one is never seen.
                    if (englishName == msAssetDictList[i].engName || msAssetDictList[i].columnDisplayName == englishName)
                    {
                        chineseName = msAssetDictList[i].chineseName;
                        break;
                    }
                }
            }
            return chineseName;
        }

        /// <summary>
        /// Returns false only when some entry is marked with isRelationTable "1" and has exactly
        /// this engName. A null list, an empty list or no such entry all give true.
        /// </summary>
        private bool isLoadColumn(List<MsAssetDict> msAssetDictList, string englishName)
        {
            bool flag = true;
            if (msAssetDictList != null && msAssetDictList.Count > 0)
            {
                for (int i = 0; i < msAssetDictList.Count; i++)
                {
                    // Unlike getChineseName, only engName is compared here, never
                    // columnDisplayName.
                    if (msAssetDictList[i].isRelationTable == "1" && englishName == msAssetDictList[i].engName)
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 生成资产附属编码
        /// </summary>
        /// <param name="mainAstId">资产ID</param>
        /// <returns>资产附属编码</returns>
        private string buildSignAstCode(string mainAstId)
        {
            string newAstCode = "";

            // Counts existing ASM_R1 relation rows of this main asset whose ASM_R1_30 is '1', the
            // flag saveSigAstRel writes for assets with isSignature set.
            string sql = "SELECT COUNT(ASM_R1_20) AS ORDERNO FROM ASM_R1 WHERE ASM_R1_10=" + mainAstId + " AND ASM_R1_30='1'";
            string txtOrderNo = "0";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                if (dr.Read() && null != dr[0])
                    txtOrderNo = dr["ORDERNO"].ToString();
            }

            // The next number is the count plus one. The count stays "0" if no row could be read.
            int orderNo = int.Parse(txtOrderNo) + 1;

            // Example: main code "A100" with two flagged children gives "A100*3". If the main
            // asset cannot be loaded, an empty string is returned.
            MsAsset mainAst = getAssetObject(mainAstId);
            if (null != mainAst)
            {
                newAstCode = mainAst.assetCode + "*" + orderNo.ToString();//扩展资产编码规则为主资产编码加*加新增当前资产个数
            }
            return newAstCode;
        }
        #endregion
        #region 保存资产主附属关系
        /// <summary>
        /// 保存资产主附属关系
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <param name="sigAstId"></param>
        /// <param name="isSign"></param>
        /// <returns></returns>
        private List<string> saveSigAstRel(string mainAstId, string sigAstId, string isSign)
        {
            List<string> result = new List<string>();
            List<string> sqlList = new List<string>();
            string sql = string.Empty;

            // Deleting the pair first means saving the same main/child pair again replaces its row
            // and flag instead of adding a duplicate.
            sql = " DELETE FROM ASM_R1 WHERE ASM_R1_10=" + mainAstId + " AND ASM_R1_20=" + sigAstId;
            sqlList.Add(sql);

            // Both ids and the flag are written as quoted text, the same form that
            // buildSignAstCode's count query compares ASM_R1_30 against.
            sql = " INSERT INTO ASM_R1 (ASM_R1_10,ASM_R1_20,ASM_R1_30) VALUES (";
            sql += "'" + mainAstId + "',";
            sql += "'" + sigAstId + "','" + isSign + "')";
            sqlList.Add(sql);

            // Both statements are passed together as one list, and the number returned for the
            // list decides success.
            int reval = DataAccessor.ExecuteNonQuery(sqlList);
            // The result is a two-item list: a code ("1" or "-1") followed by a message.
            // addnewAsset ignores it.
            if (reval > 0)
            {
                result.Add("1");
                result.Add("保存成功!");
            }
            else
            {
                result.Add("-1");
                result.Add("保存失败!");
            }

            return result;
        }
        #endregion 保存资产主附属关系
        #region 修改资产
        /// <summary>
        /// 修改资产
        /// </summary>
        /// <param name="msAst">资产对象</param>
        /// <returns></returns>
        private MsResult updateAsset(MsAsset msAst, LoginUser loginUser)
        {
            MsResult msResult = new MsResult();
            StringBuilder sbSql = new StringBuilder();
            string astId = msAst.assetId;
            string dealBy = !string.IsNullOrEmpty(loginUser.DeptId) ? loginUser.DeptId : "";
            string dealDate = DateLib.GetSysCurDateTime();
            MsAsset msAssetOld = null;
            // The old row is read before anything is written so AssembleEditAssetLog can compare
            // old and new values. It stays null when assetId is empty.
            if (!string.IsNullOrEmpty(msAst.assetId))
            {
                msAssetOld = this.GetAssetObject(astId, eGetAstOper.TABLE);
            }

            // A blank name, including one of only spaces, is replaced by the asset type's
            // chineseName. An empty string is used when the type cannot be found.
            string chName = msAst.assetName.Trim();
            if (string.IsNullOrEmpty(chName))
            {
                AstTypeBLL bll = new AstTypeBLL();
                MsAssetType msAstType = null;
                msAstType = bll.GetAstTypeObject(msAst.assetTypeNum, false);
                chName = null != msAstType ? msAstType.chineseName : "";
            }
            // Only the listed columns change. The key, image column ASM_A1_40, creator and
            // creation time (190, 200), ASM_A1_260, 300, 310, 400 and the custom fields keep their
            // stored values.
            sbSql.Append("update ASM_A1 set ");
            sbSql.Append("ASM_A1_20='" + msAst.assetCode.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_30='" + msAst.assetOriCode.Replace("'", "''") + "',");
            // ASM_A1_35 is set to -990 on every update, whatever the insert stored there.
            sbSql.Append("ASM_A1_35=-990,");//值系统暂未使用
            sbSql.Append("ASM_A1_50='" + chName.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_60='" + msAst.assetTypeNum.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_70='" + msAst.effect.Replace("'", "''") + "',");
            // Unlike the insert, these five numeric fields (category, quantity, use department,
            // use user, original value) are passed to SqlNumber without the empty-to-0 default.
            sbSql.Append("ASM_A1_80=" + SqlNumber(msAst.category) + ",");
            sbSql.Append("ASM_A1_90=" + SqlNumber(msAst.quantity) + ",");
            sbSql.Append("ASM_A1_100=" + SqlNumber(msAst.useDeptId) + ",");
            sbSql.Append("ASM_A1_110=" + SqlNumber(msAst.useUserId) + ",");
            sbSql.Append("ASM_A1_120='" + msAst.status.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_130='" + msAst.tempStatus.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_140='" + msAst.isExpand.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_150='" + msAst.isSignature.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_160='" + msAst.adminDeptId.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_170='" + msAst.addMode.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_180='" + msAst.exitMode.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_210='" + msAst.standard.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_220='" + msAst.serialNo.Replace("'", "''") + "',");
            // The update user and time are refreshed on every save. The creating user and creation
            // time written by addnewAsset are left alone.
            sbSql.Append("ASM_A1_230=" + loginUser.UserId + ",");
            sbSql.Append("ASM_A1_240='" + DateLib.GetSysCurDateTime() + "',");
            sbSql.Append("ASM_A1_250='" + msAst.measureUnit.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_270=" + SqlNumber(msAst.assetOriWorth) + ",");
            sbSql.Append("ASM_A1_280='" + msAst.oriWorthDesc.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_290='" + msAst.insDt.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_320='" + msAst.dic2.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_330='" + msAst.dic3.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_340='" + msAst.dic4.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_350='" + msAst.dic5.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_360='" + msAst.dic6.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_370='" + msAst.dic7.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_380='" + msAst.dic8.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_390='" + msAst.dic9.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_410='" + msAst.date1.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_420='" + msAst.date2.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_430='" + msAst.date3.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_440='" + msAst.date4.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_450='" + msAst.date5.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_460='" + msAst.date6.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_470='" + msAst.date7.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_480='" + msAst.date8.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_490='" + msAst.date9.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_500='" + msAst.purchaseDt.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_510='" + msAst.assetPurpose.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_520='" + msAst.brand.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_530='" + msAst.factoryName.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_540='" + msAst.providerName.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_550='" + msAst.depreciationDt.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_560='" + msAst.memo.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_570='" + msAst.str7.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_580='" + msAst.str8.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_590='" + msAst.str9.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_600='" + msAst.str10.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_610='" + msAst.str11.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_620='" + msAst.str12.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_630='" + msAst.str13.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_640='" + msAst.str14.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_650='" + msAst.str15.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_660='" + msAst.str16.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_670='" + msAst.str17.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_680='" + msAst.str18.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_690='" + msAst.str19.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_700='" + msAst.str20.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_710='" + msAst.str21.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_720='" + msAst.str22.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_730='" + msAst.str23.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_740='" + msAst.str24.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_750='" + msAst.str25.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_760='" + msAst.str26.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_770='" + msAst.str27.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_780='" + msAst.str28.Replace("'", "''") + "',");
            sbSql.Append("ASM_A1_790='" + msAst.str29.Replace("'", "''") + "',");
            // From num0 on, the same empty-to-0 rule as the insert applies to the numeric and
            // integer fields.
            string num0 = string.IsNullOrEmpty(msAst.num0) ? "0" : SqlNumber(msAst.num0);
            sbSql.Append("ASM_A1_800=" + (num0) + ",");
            sbSql.Append("ASM_A1_810=" + (string.IsNullOrEmpty(msAst.num1) ? "0" : SqlNumber(msAst.num1)) + ",");
            sbSql.Append("ASM_A1_820=" + (string.IsNullOrEmpty(msAst.num2) ? "0" : SqlNumber(msAst.num2)) + ",");
            sbSql.Append("ASM_A1_830=" + (string.IsNullOrEmpty(msAst.num3) ? "0" : SqlNumber(msAst.num3)) + ",");
            sbSql.Append("ASM_A1_840=" + (string.IsNullOrEmpty(msAst.num4) ? "0" : SqlNumber(msAst.num4)) + ",");
            sbSql.Append("ASM_A1_850=" + (string.IsNullOrEmpty(msAst.num5) ? "0" : SqlNumber(msAst.num5)) + ",");
            sbSql.Append("ASM_A1_860=" + (string.IsNullOrEmpty(msAst.num6) ? "0" : SqlNumber(msAst.num6)) + ",");
            sbSql.Append("ASM_A1_870=" + (string.IsNullOrEmpty(msAst.num7) ? "0" : SqlNumber(msAst.num7)) + ",");
            sbSql.Append("ASM_A1_880=" + (string.IsNullOrEmpty(msAst.num8) ? "0" : SqlNumber(msAst.num8)) + ",");
            sbSql.Append("ASM_A1_890=" + (string.IsNullOrEmpty(msAst.num9) ? "0" : SqlNumber(msAst.num9)) + ",");
            sbSql.Append("ASM_A1_900=" + (string.IsNullOrEmpty(msAst.int0) ? "0" : SqlNumber(msAst.int0)) + ",");
            sbSql.Append("ASM_A1_910=" + (string.IsNullOrEmpty(msAst.int1) ? "0" : SqlNumber(msAst.int1)) + ",");
            sbSql.Append("ASM_A1_920=" + (string.IsNullOrEmpty(msAst.int2) ? "0" : SqlNumber(msAst.int2)) + ",");
            sbSql.Append("ASM_A1_930=" + (string.IsNullOrEmpty(msAst.int3) ? "0" : SqlNumber(msAst.int3)) + ",");
            sbSql.Append("ASM_A1_940=" + (string.IsNullOrEmpty(msAst.int4) ? "0" : SqlNumber(msAst.int4)));
            // The row is matched on assetId alone. A zero result below covers an id that matches
            // no row.
            sbSql.Append(" where ASM_A1_10=" + msAst.assetId);
            int retNum = DataAccessor.ExecuteNonQuery(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            if (retNum > 0)
            {
                // The image is only saved after the row update succeeds. Its result is overwritten
                // by the success values that follow.
                if (!string.IsNullOrEmpty(msAst.imgGuid))
                {
                    //保存图片
                    msResult = saveImage(msAst.imgGuid, astId);
                }
                msResult.resultNum = astId;
                msResult.resultMsg = "保存成功！";
                msResult.baseMeno1 = msAst.assetCode;
                msResult.baseMeno2 = msAst.status;
                // When no new image was sent, imgGuid gets the placeholder text that addnewAsset
                // maps to an empty image id. This happens before the object is handed to the edit
                // log.
                msAst.imgGuid = !string.IsNullOrEmpty(msAst.imgGuid) ? msAst.imgGuid : "System.Byte[]";
                //组装写入操作日志集合
                List<MsLog> list = AssembleEditAssetLog(msAssetOld, msAst);
                SysLogInterface logBLL = new SysLogInterface();
                if (null != list && list.Count > 0)
                {
                    //写入操作日志
                    logBLL.AddOperateLog(list);
                }
                list = null;
                logBLL = null;
            }
            else
            {
                // Zero rows updated gives "-1". No log is written and no image is saved.
                msResult.resultNum = "-1";
                msResult.resultMsg = "保存失败！";
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }
            sbSql = null;
            return msResult;
        }
        #endregion
    }
}
