/*
 * Adds and edits asset rows in ASM_A1 by building SQL text by hand, doubling single quotes in each
 * value so the value stays inside its literal. Adding runs in a fixed order. It takes a new key
 * from GetMaxId and, when a main asset id is given, derives the code from that asset and records
 * the link in ASM_R1. Then it inserts the row, creates a code afterwards if none exists yet
 * (deleting the row if that fails), attaches images or copies them by rangType, and writes an
 * operation log. Editing loads the stored row first, so the log can compare old and new values,
 * then writes one UPDATE keyed on ASM_A1_10. Small helpers look up dictionary names, decide column
 * loading, build a main-code-plus-counter code and write the relation row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Text;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;


namespace Callemex.Asm
{
    public partial class AssetSQL : IAsset
    {
        /// <summary>
        ///新增资产
        /// </summary>
        /// <param name="msAst">资产对象</param>
        /// <param name="loginUser">登录用户</param>
        /// <param name="mainAstId">主资产ID，为空时不是扩容资产</param>
        /// <returns>Ms对象</returns>
        private MsResult addnewAsset(MsAsset msAst, LoginUser loginUser, string mainAstId)
        {
            // One code service serves both code paths: the codes derived from the main asset in
            // the expansion branch, and the code made from the new key after the insert.
            CommonCodeInterface codeInterface = new CommonCodeInterface();
            // The result object may later be replaced by the one returned from an image or
            // attachment helper, so the fields set at the end overwrite whatever that helper put
            // there.
            MsResult msResult = new MsResult();
            StringBuilder sb = new StringBuilder();
            // Both entries are pasted raw into the SQL: the first after the fixed column list and
            // the second after the fixed value list. Each fixed list ends with a comma, so both
            // entries must be non-empty, and their column and value counts must match.
            string[] fieldsStr = SessionExt.GetSysFieldSQL("ASM_A1");

            // The 95 fixed columns here are matched by position to the 95 values appended below,
            // so adding or moving a column means changing both lists in the same place.
            sb.Append("INSERT INTO ASM_A1");
            sb.Append("(ASM_A1_10,ASM_A1_20,ASM_A1_30,ASM_A1_35,ASM_A1_40,ASM_A1_50,ASM_A1_60,ASM_A1_70,ASM_A1_80,ASM_A1_90,ASM_A1_100, ");
            sb.Append("ASM_A1_110,ASM_A1_120,ASM_A1_130,ASM_A1_140,ASM_A1_150,ASM_A1_160,ASM_A1_170,ASM_A1_180,ASM_A1_190,ASM_A1_200,");
            sb.Append("ASM_A1_210,ASM_A1_220,ASM_A1_230,ASM_A1_240,ASM_A1_250,ASM_A1_260,ASM_A1_270,ASM_A1_280,ASM_A1_290,ASM_A1_300,");
            sb.Append("ASM_A1_310,ASM_A1_320,ASM_A1_330,ASM_A1_340,ASM_A1_350,ASM_A1_360,ASM_A1_370,ASM_A1_380,ASM_A1_390,ASM_A1_400,");
            sb.Append("ASM_A1_410,ASM_A1_420,ASM_A1_430,ASM_A1_440,ASM_A1_450,ASM_A1_460,ASM_A1_470,ASM_A1_480,ASM_A1_490,ASM_A1_500,");
            sb.Append("ASM_A1_510,ASM_A1_520,ASM_A1_530,ASM_A1_540,ASM_A1_550,ASM_A1_560,ASM_A1_570,ASM_A1_580,ASM_A1_590,ASM_A1_600,");
            sb.Append("ASM_A1_610,ASM_A1_620,ASM_A1_630,ASM_A1_640,ASM_A1_650,ASM_A1_660,ASM_A1_670,ASM_A1_680,ASM_A1_690,ASM_A1_700,");
            sb.Append("ASM_A1_710,ASM_A1_720,ASM_A1_730,ASM_A1_740,ASM_A1_750,ASM_A1_760,ASM_A1_770,ASM_A1_780,ASM_A1_790,ASM_A1_800,");
            sb.Append("ASM_A1_810,ASM_A1_820,ASM_A1_830,ASM_A1_840,ASM_A1_850,ASM_A1_860,ASM_A1_870,ASM_A1_880,ASM_A1_890,ASM_A1_900,");
            sb.Append("ASM_A1_910,ASM_A1_920,ASM_A1_930,ASM_A1_940,");
            //批次在新增资产时增加字段内容
            sb.Append(fieldsStr[0]).Append(" )");
            sb.Append(" VALUES (");

            // The number is used as-is for the new row's ASM_A1_10, as the child id in the
            // relation row and as the key for later code creation and image saving.
            int maxId = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");

            XElement xeCode = null;
            // Only an expansion add (a non-empty main id) takes its code from the main asset;
            // otherwise assetCode keeps whatever the caller passed and may be filled after the
            // insert.
            if (!string.IsNullOrEmpty(mainAstId))
            {
                #region 是扩容资产 ，根据主资产生成扩容资产编码

                // The main asset object is used only in the else branch below, where its memo
                // becomes the start of the new asset's worth description; there it must not be
                // null.
                MsAsset mainAstObj = this.getAssetObject(mainAstId);

                string sigFlag = string.Empty;//是否为扩容标识,1-是扩容资产，0-非扩容资产

                string astStatus = string.Empty;

                // A non-empty isSignature chooses the flag "1" and one code kind; empty chooses
                // "0" and another. Either way the created code overwrites any caller-supplied
                // assetCode.
                if (!string.IsNullOrEmpty(msAst.isSignature))
                {//标识符不为空代表是扩容资产

                    sigFlag = "1";

                    xeCode = codeInterface.CreateCode("052006", mainAstId, true);

                    msAst.assetCode = codeInterface.ParseCode(xeCode);

                }
                else
                {                                        
                    sigFlag = "0";

                    xeCode = codeInterface.CreateCode("052007", mainAstId, true);

                    msAst.assetCode = codeInterface.ParseCode(xeCode);

                    // The description keeps the main asset's memo and appends one line. For name
                    // "Server", code "X1" and worth "1000", the line reads 资产 [Server/X1]
                    // 原值为1000,在 [current time] 成扩容资产 followed by CRLF.
                    StringBuilder sbOw = new StringBuilder();
                    sbOw.Append(mainAstObj.memo);

                    string expandNote = "资产 [" + msAst.assetName + "/" + msAst.assetCode + "] 原值为" + msAst.assetOriWorth + ",在 [" + DateLib.GetSysCurDateTime(FormatType.second) + "] 成扩容资产\r\n";

                    sbOw.Append(expandNote);

                    msAst.oriWorthDesc = sbOw.ToString();
                }
                //保存扩容资产关系
                List<string> msgList = this.saveSigAstRel(mainAstId, maxId.ToString(), sigFlag);

                #endregion

            }

            // This overrides any dic6 value from the caller, so every new asset starts in this one
            // state.
            msAst.dic6 = "116001";//资产初始状态为在用（116001）

            // Each value is wrapped in quotes with any ' doubled, so an input like Tom's becomes
            // 'Tom''s'. Every property read with .Replace and no ?? fallback must be non-null, or
            // building the statement throws before anything runs.
            sb.Append("'").Append(maxId).Append("',");
            sb.Append("'").Append(msAst.assetCode.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.assetOriCode.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.purchaseId.Replace("'", "''")).Append("',");
            //img 介质编号为GUID
            sb.Append("'").Append((msAst.imgGuid ?? string.Empty).Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.assetName.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.assetTypeNum.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.effect.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.category.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.quantity.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.useDeptId.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.useUserId.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.status.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.tempStatus.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.isExpand.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.isSignature.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.adminDeptId.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.addMode.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.exitMode.Replace("'", "''")).Append("',");
            // The login user's id and the current time fill the two columns between exitMode and
            // standard; a second time value is written again after updateUserId.
            sb.Append("'").Append(loginUser.UserId).Append("',");
            sb.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
            sb.Append("'").Append(msAst.standard.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.serialNo.Replace("'", "''")).Append("',");
            sb.Append("'").Append((msAst.updateUserId ?? string.Empty).Replace("'", "''")).Append("',");
            sb.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
            sb.Append("'").Append(msAst.measureUnit.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.addressId.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.assetOriWorth.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.oriWorthDesc.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.insDt.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.supplierId.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.auditStatus.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.dic2.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.dic3.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.dic4.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.dic5.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.dic6.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.dic7.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.dic8.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.dic9.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.drawDt.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.date1.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.date2.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.date3.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.date4.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.date5.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.date6.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.date7.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.date8.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.date9.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.purchaseDt.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.assetPurpose.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.brand.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.factoryName.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.providerName.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.depreciationDt.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.memo.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str7.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str8.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str9.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str10.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str11.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str12.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str13.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str14.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str15.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str16.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str17.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str18.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str19.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str20.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str21.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str22.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str23.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str24.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str25.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str26.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str27.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str28.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.str29.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num0.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num1.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num2.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num3.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num4.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num5.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num6.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num7.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num8.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.num9.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.int0.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.int1.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.int2.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.int3.Replace("'", "''")).Append("',");
            sb.Append("'").Append(msAst.int4.Replace("'", "''")).Append("',");
            //批次在新增资产时增加字段内容
            sb.Append(fieldsStr[1]).Append(")");

            // A positive affected-row count is the only sign that the row was inserted; zero leads
            // to the -1 result at the end.
            int resultCount = DataAccessor.ExecuteNonQuery(sb.ToString());

            sb.Remove(0, sb.ToString().Length);

            if (resultCount > 0)
            {

                #region  代码 生成

                try
                {
                    // An empty code after the insert means no code came from the main asset or the
                    // caller, so one is created from the new key and written back with
                    // UpdateAssetCode.
                    if (string.IsNullOrEmpty(msAst.assetCode))
                    {
                        try
                        {
                            xeCode = codeInterface.CreateCode("052005", maxId.ToString(), true);

                            msAst.assetCode = codeInterface.ParseCode(xeCode);

                            // If the created code parses to empty, the new row is deleted again
                            // and -1 is returned, so no asset is left without a code.
                            if (!string.IsNullOrEmpty(msAst.assetCode))
                            {
                                this.UpdateAssetCode(maxId.ToString(), msAst.assetCode);
                            }
                            else
                            {
                                this.DeleteAsset(maxId.ToString());

                                msResult.resultNum = "-1";
                                msResult.resultMsg = "保存失败！";
                                msResult.baseMeno1 = "0";
                                msResult.baseMeno2 = "0";
                                return msResult;
                            }

                        }
                        catch (Exception ex)
                        {
                            DeleteAsset(maxId.ToString());
                            msResult.resultNum = "-990";
                            msResult.resultMsg = ex.Message;
                            msResult.baseMeno1 = "0";
                            msResult.baseMeno2 = "0";
                            return msResult;
                        }

                    }

                    // rangType must be non-null because Equals is called on it. "5" only copies
                    // images and attachments from copyAstId; "1" saves the uploaded image, or
                    // copies from copyAstId when there is none; any other value only saves an
                    // uploaded image.
                    if (msAst.rangType.Equals("5"))
                    {
                        //有两种途径进入这个方法
                        //前台固定资产信息界面中的资产复制功能
                        //成功资产验收上(资产收货编号)资产 复制
                        if (!string.IsNullOrEmpty(maxId.ToString()) && !string.IsNullOrEmpty(msAst.copyAstId))
                        {
                            //复制图片
                            msResult = this.saveCopyImage(maxId.ToString(), msAst.copyAstId);
                            //复制附件
                            msResult = this.saveAttcheFile(maxId.ToString(), msAst.copyAstId);
                        }
                    }
                    else if (msAst.rangType.Equals("1"))
                    {
                        //1新增资产
                        if (!string.IsNullOrEmpty(msAst.imgGuid))
                        {
                            msResult = this.saveImage(msAst.imgGuid, maxId.ToString());
                        }
                        else
                        {
                            //当图片为空时，复制源资产的图片和附件
                            if (!string.IsNullOrEmpty(maxId.ToString()) &&
                                    !string.IsNullOrEmpty(msAst.copyAstId))
                            {
                                //复制图片
                                msResult = this.saveCopyImage(maxId.ToString(), msAst.copyAstId);
                                //复制附件
                                msResult = this.saveAttcheFile(maxId.ToString(), msAst.copyAstId);
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(msAst.imgGuid))
                        {
                            msResult = this.saveImage(msAst.imgGuid, maxId.ToString());
                        }
                    }
                    // On success resultNum holds the new key, baseMeno1 holds the final code and
                    // baseMeno2 holds the status; failures use "-1" or "-990" with both memos set
                    // to "0".
                    msResult.resultNum = maxId.ToString();
                    msResult.resultMsg = "保存成功！";
                    msResult.baseMeno1 = msAst.assetCode;
                    msResult.baseMeno2 = msAst.status;
                    //记录日志

                    List<MsLog> msLogList = this.AssembleAddAssetLog(msAst);

                    SysLogInterface logIf = new SysLogInterface();

                    if (msLogList != null && msLogList.Count > 0)
                    {
                        logIf.AddOperateLog(msLogList);
                    }

                    msLogList = null;
                    logIf = null;
                }
                catch (Exception ex)
                {
                    msResult.resultNum = "-990";
                    msResult.resultMsg = ex.Message;
                    msResult.baseMeno1 = "0";
                    msResult.baseMeno2 = "0";
                }

                #endregion
            }
            else
            {
                msResult.resultNum = "-1";
                msResult.resultMsg = "保存失败！";
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }
            return msResult;
        }

        /// <summary>
        /// 获取中文名称
        /// </summary>
        /// <param name="msAssetDictList">资产字典列表</param>
        /// <param name="englishName">英文名称</param>
        /// <returns>中文名称</returns>
        private string getChineseName(List<MsAssetDict> msAssetDictList, string englishName)
        {
            // The search runs in list order and stops at the first entry whose engName or
            // columnDisplayName equals the input. A null list, an empty list or no match all give
            // an empty string.
            string chineseName = string.Empty;
            if (msAssetDictList != null && msAssetDictList.Count > 0)
            {
                for (int i = 0; i < msAssetDictList.Count; i++)
                {
                    if (englishName == msAssetDictList[i].engName
                    || msAssetDictList[i].columnDisplayName == englishName)
                    {
                        chineseName = msAssetDictList[i].chineseName;
                        break;
                    }
                }
            }
            return chineseName;


        }
        /// <summary>
        /// 是否加载列
        /// </summary>
        /// <param name="msAssetDictList">资产字典列表</param>
        /// <param name="englishName">英文名称</param>
        /// <returns>是否加载</returns>
        private bool isLoadColumn(List<MsAssetDict> msAssetDictList, string englishName)
        {
            // The default is true; only an entry flagged isRelationTable "1" whose engName matches
            // turns it false. So a null list, an empty list or unflagged matches all leave the
            // column loaded.
            bool isExists = true;
            if (msAssetDictList != null && msAssetDictList.Count > 0)
            {
                for (int i = 0; i < msAssetDictList.Count; i++)
                {
                    if (msAssetDictList[i].isRelationTable == "1")
                    {
                        if (englishName == msAssetDictList[i].engName)
                        {
                            isExists = false;
                            break;
                        }
                    }
                }
            }
            return isExists;
        }

        /// <summary>
        /// 构建扩容资产编码  资产编码+*+扩容编号（1-n）
        /// </summary>
        /// <param name="mainAstId">主资产ID</param>
        /// <returns>扩容资产编码</returns>
        private string buildSignAstCode(string mainAstId)
        {
            // Returns an empty string when the main asset cannot be loaded.
            string astCode = "";

            // Counts the relation rows under this main id with flag '1', which saveSigAstRel
            // writes for signature-type expansions; rows with flag '0' are not counted.
            string sql = "SELECT COUNT(ASM_R1_20) AS ORDERNO FROM ASM_R1 WHERE ASM_R1_10='" + (mainAstId ?? string.Empty).Replace("'", "''") + "' AND ASM_R1_30='1'";

            string astNoStr = "0";

            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {

                // COUNT always yields one row, so the default "0" is a fallback only if the reader
                // returns nothing.
                if (reader.Read() && null != reader[0])

                    astNoStr = reader["ORDERNO"].ToString();

            } //end using reader


            // The next number is count plus one. With two existing flagged rows and main code
            // A100, the result is A100*3.
            int signAstNo = int.Parse(astNoStr) + 1;

            MsAsset mainAstObj = this.getAssetObject(mainAstId);

            if (null != mainAstObj)
            {
                astCode = mainAstObj.assetCode + "*" + signAstNo.ToString();
            }

            return astCode;
        }

        /// <summary>
        /// 保存主资产与扩容资产关系
        /// </summary>
        /// <param name="mainAstId">主资产ID</param>
        /// <param name="sigAstId">扩容资产ID</param>
        /// <param name="isSign">是否为扩容标识 资产：0 扩容资产：1</param>
        private List<string> saveSigAstRel(string mainAstId, string sigAstId, string isSign)
        {
            // Returns a two-item list: a status ("1" or "-1") followed by its message, based on
            // whether the INSERT affected any row.
            List<string> listres = new List<string>();

            // The three columns hold the main id, the child id and the flag; a null argument is
            // written as an empty string.
            String sql = "INSERT INTO ASM_R1 (ASM_R1_10,ASM_R1_20,ASM_R1_30) VALUES (";
            sql = sql + "'" + (mainAstId ?? string.Empty).Replace("'", "''") + "',";
            sql = sql + "'" + (sigAstId ?? string.Empty).Replace("'", "''") + "','" + (isSign ?? string.Empty).Replace("'", "''") + "')";
            int rowCount = DataAccessor.ExecuteNonQuery(sql);

            if (rowCount > 0)
            {
                listres.Add("1");
                listres.Add("保存成功!");
            }
            else
            {
                listres.Add("-1");
                listres.Add("保存失败!");
            }
            return listres;
        }

        /// <summary>
        /// 编辑资产
        /// </summary>
        /// <param name="msAst">资产对象</param>
        /// <param name="loginUser">登录用户</param>
        /// <returns>Ms对象</returns>
        private MsResult updateAsset(MsAsset msAst, LoginUser loginUser)
        {
            // Editing changes only the row whose ASM_A1_10 equals msAst.assetId, and leaves the
            // insert-only columns untouched: the image id, the login user and time pair,
            // ASM_A1_310 and ASM_A1_400.
            MsResult msResult = new MsResult();
            StringBuilder sb = new StringBuilder();
            string astId = msAst.assetId;
            #region 赋值
            string curDeptId = !string.IsNullOrEmpty(loginUser.DeptId) ? loginUser.DeptId : "";
            string curDate = DateLib.GetSysCurDateTime(FormatType.second);


            //修改前的资产对象
            MsAsset oldAst = null;
            // The stored row is read before the UPDATE runs so the log can compare old and new
            // values; reading it afterwards would show no changes. With an empty id, oldAst stays
            // null.
            if (!string.IsNullOrEmpty(msAst.assetId))
            {
                oldAst = GetAssetObject(astId, eGetAstOper.TABLE);
            }

            //资产名称为空时取类型名称
            string astName = msAst.assetName.Trim();
            if (string.IsNullOrEmpty(astName))
            {
                AstTypeBLL attBll = new AstTypeBLL();
                Callemex.Asm.Message.MsAssetType msAssetTypeObj = null;
                // If the type cannot be found, the name falls back to an empty string.
                msAssetTypeObj = attBll.GetAstTypeObject(msAst.assetTypeNum, false);
                astName = msAssetTypeObj != null ? msAssetTypeObj.chineseName : "";
            }

            #endregion
            sb.Append("update ASM_A1 set ");
            sb.Append("ASM_A1_20='" + msAst.assetCode.Replace("'", "''") + "',");
            sb.Append("ASM_A1_30='" + msAst.assetOriCode.Replace("'", "''") + "',");
            sb.Append("ASM_A1_35='" + msAst.purchaseId.Replace("'", "''") + "',");
            sb.Append("ASM_A1_50='" + (astName ?? string.Empty).Replace("'", "''") + "',");
            sb.Append("ASM_A1_60='" + msAst.assetTypeNum.Replace("'", "''") + "',");
            sb.Append("ASM_A1_70='" + msAst.effect.Replace("'", "''") + "',");
            sb.Append("ASM_A1_80='" + msAst.category.Replace("'", "''") + "',");
            sb.Append("ASM_A1_90='" + msAst.quantity.Replace("'", "''") + "',");
            sb.Append("ASM_A1_100='" + msAst.useDeptId.Replace("'", "''") + "',");
            sb.Append("ASM_A1_110='" + msAst.useUserId.Replace("'", "''") + "',");
            sb.Append("ASM_A1_120='" + msAst.status.Replace("'", "''") + "',");
            sb.Append("ASM_A1_130='" + msAst.tempStatus.Replace("'", "''") + "',");
            sb.Append("ASM_A1_140='" + msAst.isExpand.Replace("'", "''") + "',");
            sb.Append("ASM_A1_150='" + msAst.isSignature.Replace("'", "''") + "',");
            sb.Append("ASM_A1_160='" + msAst.adminDeptId.Replace("'", "''") + "',");
            sb.Append("ASM_A1_170='" + msAst.addMode.Replace("'", "''") + "',");
            sb.Append("ASM_A1_180='" + msAst.exitMode.Replace("'", "''") + "',");
            sb.Append("ASM_A1_210='" + msAst.standard.Replace("'", "''") + "',");
            sb.Append("ASM_A1_220='" + msAst.serialNo.Replace("'", "''") + "',");
            // On edit, ASM_A1_230 gets the login user's id instead of msAst.updateUserId, and
            // ASM_A1_240 gets the current time.
            sb.Append("ASM_A1_230='" + loginUser.UserId + "',");
            sb.Append("ASM_A1_240='" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
            sb.Append("ASM_A1_250='" + msAst.measureUnit.Replace("'", "''") + "',");
            sb.Append("ASM_A1_260='" + msAst.addressId.Replace("'", "''") + "',");
            sb.Append("ASM_A1_270='" + msAst.assetOriWorth.Replace("'", "''") + "',");
            sb.Append("ASM_A1_280='" + msAst.oriWorthDesc.Replace("'", "''") + "',");
            sb.Append("ASM_A1_290='" + msAst.insDt.Replace("'", "''") + "',");
            sb.Append("ASM_A1_300='" + msAst.supplierId.Replace("'", "''") + "',");
            //审核状态不更新在编辑界面
            sb.Append("ASM_A1_320='" + msAst.dic2.Replace("'", "''") + "',");
            sb.Append("ASM_A1_330='" + msAst.dic3.Replace("'", "''") + "',");
            sb.Append("ASM_A1_340='" + msAst.dic4.Replace("'", "''") + "',");
            sb.Append("ASM_A1_350='" + msAst.dic5.Replace("'", "''") + "',");
            sb.Append("ASM_A1_360='" + msAst.dic6.Replace("'", "''") + "',");
            sb.Append("ASM_A1_370='" + msAst.dic7.Replace("'", "''") + "',");
            sb.Append("ASM_A1_380='" + msAst.dic8.Replace("'", "''") + "',");
            sb.Append("ASM_A1_390='" + msAst.dic9.Replace("'", "''") + "',");
            //日期字段不允许修改
            sb.Append("ASM_A1_410='" + msAst.date1.Replace("'", "''") + "',");
            sb.Append("ASM_A1_420='" + msAst.date2.Replace("'", "''") + "',");
            sb.Append("ASM_A1_430='" + msAst.date3.Replace("'", "''") + "',");
            sb.Append("ASM_A1_440='" + msAst.date4.Replace("'", "''") + "',");
            sb.Append("ASM_A1_450='" + msAst.date5.Replace("'", "''") + "',");
            sb.Append("ASM_A1_460='" + msAst.date6.Replace("'", "''") + "',");
            sb.Append("ASM_A1_470='" + msAst.date7.Replace("'", "''") + "',");
            sb.Append("ASM_A1_480='" + msAst.date8.Replace("'", "''") + "',");
            sb.Append("ASM_A1_490='" + msAst.date9.Replace("'", "''") + "',");
            sb.Append("ASM_A1_500='" + msAst.purchaseDt.Replace("'", "''") + "',");
            sb.Append("ASM_A1_510='" + msAst.assetPurpose.Replace("'", "''") + "',");
            sb.Append("ASM_A1_520='" + msAst.brand.Replace("'", "''") + "',");
            sb.Append("ASM_A1_530='" + msAst.factoryName.Replace("'", "''") + "',");
            sb.Append("ASM_A1_540='" + msAst.providerName.Replace("'", "''") + "',");
            sb.Append("ASM_A1_550='" + msAst.depreciationDt.Replace("'", "''") + "',");
            sb.Append("ASM_A1_560='" + msAst.memo.Replace("'", "''") + "',");
            sb.Append("ASM_A1_570='" + msAst.str7.Replace("'", "''") + "',");
            sb.Append("ASM_A1_580='" + msAst.str8.Replace("'", "''") + "',");
            sb.Append("ASM_A1_590='" + msAst.str9.Replace("'", "''") + "',");
            sb.Append("ASM_A1_600='" + msAst.str10.Replace("'", "''") + "',");
            sb.Append("ASM_A1_610='" + msAst.str11.Replace("'", "''") + "',");
            sb.Append("ASM_A1_620='" + msAst.str12.Replace("'", "''") + "',");
            sb.Append("ASM_A1_630='" + msAst.str13.Replace("'", "''") + "',");
            sb.Append("ASM_A1_640='" + msAst.str14.Replace("'", "''") + "',");
            sb.Append("ASM_A1_650='" + msAst.str15.Replace("'", "''") + "',");
            sb.Append("ASM_A1_660='" + msAst.str16.Replace("'", "''") + "',");
            sb.Append("ASM_A1_670='" + msAst.str17.Replace("'", "''") + "',");
            sb.Append("ASM_A1_680='" + msAst.str18.Replace("'", "''") + "',");
            sb.Append("ASM_A1_690='" + msAst.str19.Replace("'", "''") + "',");
            sb.Append("ASM_A1_700='" + msAst.str20.Replace("'", "''") + "',");
            sb.Append("ASM_A1_710='" + msAst.str21.Replace("'", "''") + "',");
            sb.Append("ASM_A1_720='" + msAst.str22.Replace("'", "''") + "',");
            sb.Append("ASM_A1_730='" + msAst.str23.Replace("'", "''") + "',");
            sb.Append("ASM_A1_740='" + msAst.str24.Replace("'", "''") + "',");
            sb.Append("ASM_A1_750='" + msAst.str25.Replace("'", "''") + "',");
            sb.Append("ASM_A1_760='" + msAst.str26.Replace("'", "''") + "',");
            sb.Append("ASM_A1_770='" + msAst.str27.Replace("'", "''") + "',");
            sb.Append("ASM_A1_780='" + msAst.str28.Replace("'", "''") + "',");
            sb.Append("ASM_A1_790='" + msAst.str29.Replace("'", "''") + "',");
            // Only num0 falls back to "0" when empty; the other numeric fields are written exactly
            // as given, including empty strings.
            string num0 = string.IsNullOrEmpty(msAst.num0) ? "0" : msAst.num0;
            sb.Append("ASM_A1_800='" + num0.Replace("'", "''") + "',");
            sb.Append("ASM_A1_810='" + msAst.num1.Replace("'", "''") + "',");
            sb.Append("ASM_A1_820='" + msAst.num2.Replace("'", "''") + "',");
            sb.Append("ASM_A1_830='" + msAst.num3.Replace("'", "''") + "',");
            sb.Append("ASM_A1_840='" + msAst.num4.Replace("'", "''") + "',");
            sb.Append("ASM_A1_850='" + msAst.num5.Replace("'", "''") + "',");
            sb.Append("ASM_A1_860='" + msAst.num6.Replace("'", "''") + "',");
            sb.Append("ASM_A1_870='" + msAst.num7.Replace("'", "''") + "',");
            sb.Append("ASM_A1_880='" + msAst.num8.Replace("'", "''") + "',");
            sb.Append("ASM_A1_890='" + msAst.num9.Replace("'", "''") + "',");
            sb.Append("ASM_A1_900='" + msAst.int0.Replace("'", "''") + "',");
            sb.Append("ASM_A1_910='" + msAst.int1.Replace("'", "''") + "',");
            sb.Append("ASM_A1_920='" + msAst.int2.Replace("'", "''") + "',");
            sb.Append("ASM_A1_930='" + msAst.int3.Replace("'", "''") + "',");//实物比对1为是，0为否
            // The last assignment has no trailing comma because the WHERE clause follows directly.
            sb.Append("ASM_A1_940='" + msAst.int4.Replace("'", "''") + "'");

            sb.Append(" where ASM_A1_10='" + (msAst.assetId ?? string.Empty).Replace("'", "''") + "'");

            // Zero affected rows, for example when no row has this assetId, leads to the -1
            // result.
            int resultCount = DataAccessor.ExecuteNonQuery(sb.ToString());

            sb.Remove(0, sb.ToString().Length);
            #region 是否保存成功
            if (resultCount > 0)
            {
                // When an image id is present, the object returned by saveImage becomes the
                // result, and its four fields are then overwritten below.
                if (!string.IsNullOrEmpty(msAst.imgGuid))
                {
                    msResult = this.saveImage(msAst.imgGuid, astId);
                }
                msResult.resultNum = astId;
                msResult.resultMsg = "保存成功！";
                msResult.baseMeno1 = msAst.assetCode;
                msResult.baseMeno2 = msAst.status;

                //记录日志
                //图片不保存到日志中
                if ("System.Byte[]".Equals(msAst.imgGuid))
                {
                    msAst.imgGuid = string.Empty;
                }
                // Compares the row read before the update with the submitted object; with a null
                // oldAst the comparison depends on how AssembleEditAssetLog handles null.
                List<MsLog> msLogList = this.AssembleEditAssetLog(oldAst, msAst);

                SysLogInterface logIf = new SysLogInterface();

                if (msLogList != null && msLogList.Count > 0)
                {
                    logIf.AddOperateLog(msLogList);
                }
                msLogList = null;
                logIf = null;
            }
            else
            {
                msResult.resultNum = "-1";
                msResult.resultMsg = "保存失败！";
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }
            #endregion



            sb = null;


            return msResult;

        }
    } //end class
} //end namespace
