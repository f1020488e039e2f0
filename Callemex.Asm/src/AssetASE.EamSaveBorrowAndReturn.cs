/*
 * Saves new asset records, borrow and return bills and label-print flags, and rolls bills back,
 * all by building SQL text and passing it to DataAccessor. Saving assets inserts one ASM_A1 row
 * per input under keys counted up from GetMaxId, then generates missing asset codes in a second
 * pass and writes an operation log. A borrow inserts an ASM_B3 header plus one ASM_R3 row per
 * asset with ASM_R3_30 = '0', and sets each asset's ASM_A1_370 to '051001'. A return inserts an
 * ASM_B7 row, stamps the matching R3 rows with its key, and sets the header's ASM_B3_70 to '1'
 * once no R3 row of that borrow is left at '0'. DelErrorBill undoes a bill by its number, and text
 * values are quoted by doubling single quotes, with ToSqlInList turning comma-separated ids into
 * quoted IN lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Asm.Message;
using Callemex.Utils;
using Callemex.Asm;
using Callemex.Interface;
using Callemex.Message;
namespace Callemex.Asm
{
    public partial class AssetASE:IAsset
    {
        #region Eam新增资产寄存
        /// <summary>
        /// Eam保存资产
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public EamMsResult EamSaveAsset(List<EamMsAsset> msAst, string mainAstId)
        {
            EamMsResult result = new EamMsResult();
            // Only a null list is rejected, with "-999". Any other list, including an empty one,
            // goes straight to EamAddnewAsset, and its result is returned unchanged.
            if (null == msAst)
            {
                result.ResultNum = "-999";
                result.ResultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = this.EamAddnewAsset(msAst, mainAstId);
            return result;
        }

        /// <summary>
        /// 保存新资产
        /// </summary>
        /// <param name="msAstList">新资产</param>
        /// <param name="mainAstId">主资产ID</param>
        /// <returns></returns>
        private EamMsResult EamAddnewAsset(List<EamMsAsset> msAstList, string mainAstId)
        {
            // Works in two passes. First it builds one INSERT per asset and runs them all in one
            // ExecuteNonQuery call. Then, only if that call reports a positive count, it walks the
            // same list again to give codes to assets that arrived without one. The second pass
            // relies on nextAssetId replaying the key sequence maxId used in the first, so the
            // list's order must not change between the passes.
            var codeInterface = new CommonCodeInterface();
            EamMsResult result = new EamMsResult();
            List<string> msSqlList = new List<string>();
            StringBuilder sqlStr = new StringBuilder();
            // The system columns and values are computed once, so every row of this batch gets the
            // same login fields and the same minute-precision timestamp.
            string[] sysFieldSql = this.GetSysFieldSQL("ASM_A1");
            int maxId = 1;
            #region 1
            // The first asset is inserted under the value GetMaxId returns, and each further asset
            // under the next integer. nextAssetId keeps that start so the second pass can find
            // each row again. Example: a start of 50 with three assets gives keys 50, 51 and 52.
            maxId = Callemex.Utils.DataUtils.GetMaxId("ASM_A1", "ASM_A1_10"); //基本信息ID
            int nextAssetId = maxId;
            System.Xml.Linq.XElement requestNode = null;
            foreach (EamMsAsset ast in msAstList)
            {
                // The 95 listed columns and the 95 quoted values below are paired purely by
                // position, so adding or removing a column means changing the value at the same
                // place. For example, the constant "0" two values after the name lands in
                // ASM_A1_70, which EamIsCheckAsset later requires to be '0'.
                sqlStr.Append("INSERT INTO ASM_A1");// 
                sqlStr.Append("(ASM_A1_10,ASM_A1_20,ASM_A1_30,ASM_A1_35,ASM_A1_40,ASM_A1_50,ASM_A1_60,ASM_A1_70,ASM_A1_80,ASM_A1_90,ASM_A1_100, ");//
                sqlStr.Append("ASM_A1_110,ASM_A1_120,ASM_A1_130,ASM_A1_140,ASM_A1_150,ASM_A1_160,ASM_A1_170,ASM_A1_180,ASM_A1_190,ASM_A1_200,");//
                sqlStr.Append("ASM_A1_210,ASM_A1_220,ASM_A1_230,ASM_A1_240,ASM_A1_250,ASM_A1_260,ASM_A1_270,ASM_A1_280,ASM_A1_290,ASM_A1_300,");//
                sqlStr.Append("ASM_A1_310,ASM_A1_320,ASM_A1_330,ASM_A1_340,ASM_A1_350,ASM_A1_360,ASM_A1_370,ASM_A1_380,ASM_A1_390,ASM_A1_400,");//
                sqlStr.Append("ASM_A1_410,ASM_A1_420,ASM_A1_430,ASM_A1_440,ASM_A1_450,ASM_A1_460,ASM_A1_470,ASM_A1_480,ASM_A1_490,ASM_A1_500,");//
                sqlStr.Append("ASM_A1_510,ASM_A1_520,ASM_A1_530,ASM_A1_540,ASM_A1_550,ASM_A1_560,ASM_A1_570,ASM_A1_580,ASM_A1_590,ASM_A1_600,");//
                sqlStr.Append("ASM_A1_610,ASM_A1_620,ASM_A1_630,ASM_A1_640,ASM_A1_650,ASM_A1_660,ASM_A1_670,ASM_A1_680,ASM_A1_690,ASM_A1_700,");//
                sqlStr.Append("ASM_A1_710,ASM_A1_720,ASM_A1_730,ASM_A1_740,ASM_A1_750,ASM_A1_760,ASM_A1_770,ASM_A1_780,ASM_A1_790,ASM_A1_800,");//
                sqlStr.Append("ASM_A1_810,ASM_A1_820,ASM_A1_830,ASM_A1_840,ASM_A1_850,ASM_A1_860,ASM_A1_870,ASM_A1_880,ASM_A1_890,ASM_A1_900,");//
                sqlStr.Append("ASM_A1_910,ASM_A1_920,ASM_A1_930,ASM_A1_940,");
                // The system column list follows ASM_A1_940 directly, which is why the line before
                // ends with a comma. Its values are appended after the last quoted value in the
                // same way.
                sqlStr.Append(sysFieldSql[0]).Append(" )");
                sqlStr.Append(" VALUES (");//√
                sqlStr.Append("'").Append(maxId).Append("',");//0.资产主键      
                // Every string property read with Replace must be non-null, because Replace on
                // null throws a NullReferenceException before any SQL runs. Doubling single quotes
                // keeps each value inside its literal. An empty assetCode is stored as '' and
                // filled in by the second pass.
                sqlStr.Append("'").Append(ast.assetCode.Replace("'", "''")).Append("',");//2.资产编号
                sqlStr.Append("'").Append(ast.assetOriCode.Replace("'", "''")).Append("',");//2.资产条码
                sqlStr.Append("'").Append("").Append("',");//2.图片地址
                sqlStr.Append("'").Append("").Append("',");//2.图片名
                sqlStr.Append("'").Append(ast.assetName.Replace("'", "''")).Append("',");//3.资产名称
                sqlStr.Append("'").Append(ast.assetTypeNum.Replace("'", "''")).Append("',");//4.资产类别
                sqlStr.Append("'").Append("0").Append("',");//6.资产来源
                sqlStr.Append("'").Append(ast.category.Replace("'", "''")).Append("',");//6.资产分类
                sqlStr.Append("'").Append(ast.quantity.Replace("'", "''")).Append("',");//8.资产数量
                sqlStr.Append("'").Append(ast.useDeptId.Replace("'", "''")).Append("',");//ID(Callemex_Organization)-所属部门
                sqlStr.Append("'").Append(ast.useUserId.Replace("'", "''")).Append("',");//9.责任人
                // ast.status goes into ASM_A1_120. EamNewWebBorrow requires that column to be
                // '001002' before an asset can be borrowed, and a return sets it back to '001002'.
                sqlStr.Append("'").Append(ast.status.Replace("'", "''")).Append("',");//资产状态
                // ASM_A1_130 starts empty here and is emptied again by EamNewWebBorRet.
                sqlStr.Append("'").Append("").Append("',");//借用人   
                sqlStr.Append("'").Append("").Append("',");//当前存放人
                sqlStr.Append("'").Append("").Append("',");//存放部门
                sqlStr.Append("'").Append(ast.adminDeptId.Replace("'", "''")).Append("',");//11.管理部门
                sqlStr.Append("'").Append(ast.addMode.Replace("'", "''")).Append("',");//12.变动方式
                sqlStr.Append("'").Append("").Append("',");//12.变动原因
                sqlStr.Append("'").Append("0").Append("',");//15.变动前的状态
                // Both the change date here and the registration time below come from DateLib at
                // the moment the SQL is built, not from the input.
                sqlStr.Append("'").Append(DateLib.GetSysCurDateTime()).Append("',");//13.变更日期
                sqlStr.Append("'").Append(ast.standard.Replace("'", "''")).Append("',");//14.型号规格
                sqlStr.Append("'").Append(ast.serialNo.Replace("'", "''")).Append("',");//15.序列号
                sqlStr.Append("'").Append("0").Append("',");//15.申报类型
                sqlStr.Append("'").Append(DateLib.GetSysCurDateTime()).Append("',");//19.登记时间
                sqlStr.Append("'").Append(ast.measureUnit.Replace("'", "''")).Append("',");//计量单位
                sqlStr.Append("'").Append(ast.addressId.Replace("'", "''")).Append("',");//21.存放地点
                sqlStr.Append("'").Append(ast.assetOriWorth.Replace("'", "''")).Append("',");//21.原值
                sqlStr.Append("'").Append("").Append("',");//21.净值
                sqlStr.Append("'").Append(ast.insDt.Replace("'", "''")).Append("',");//21.入库日期
                sqlStr.Append("'").Append("0").Append("',");//21.已折旧
                sqlStr.Append("'").Append("0").Append("',");//21.已计提减值
                sqlStr.Append("'").Append("").Append("',");//21.价值类型
                sqlStr.Append("'").Append("").Append("',");//21.使用方式
                sqlStr.Append("'").Append("").Append("',");//21.折旧剩余月
                sqlStr.Append("'").Append("").Append("',");//21.以前的资产
                sqlStr.Append("'").Append("116001").Append("',");//21.修改次数
                // By position this empty value lands in ASM_A1_370. A borrow sets that column to
                // '051001', and DelErrorBill resets it to '051000'.
                sqlStr.Append("'").Append("").Append("',");//21.预计减值总金额
                sqlStr.Append("'").Append("").Append("',");//21.减值手工调整金额
                sqlStr.Append("'").Append("").Append("',");//21.调整后预计可收回金额
                sqlStr.Append("'").Append(ast.drawDt.Replace("'", "''")).Append("',");//21.领用日期
                sqlStr.Append("'").Append("").Append("',");//21.月折旧额
                sqlStr.Append("'").Append("").Append("',");//21.月计提减值
                sqlStr.Append("'").Append("").Append("',");//21.卡片编号
                sqlStr.Append("'").Append("").Append("',");//21.租赁方式
                sqlStr.Append("'").Append("").Append("',");//21.施工单位
                sqlStr.Append("'").Append(ast.entryDt.Replace("'", "''")).Append("',");//21.录入日期
                sqlStr.Append("'").Append(ast.date8.Replace("'", "''")).Append("',");//21.出厂日期/生产日期
                sqlStr.Append("'").Append(ast.date9.Replace("'", "''")).Append("',");//21.有效日期
                sqlStr.Append("'").Append(ast.purchaseDt.Replace("'", "''")).Append("',");//21.购置日期
                sqlStr.Append("'").Append(ast.assetPurpose.Replace("'", "''")).Append("',");//21.房产用途
                sqlStr.Append("'").Append(ast.brand.Replace("'", "''")).Append("',");//21.商标
                sqlStr.Append("'").Append(ast.factoryName.Replace("'", "''")).Append("',");//21.厂商
                sqlStr.Append("'").Append(ast.providerName.Replace("'", "''")).Append("',");//21.供方
                sqlStr.Append("'").Append("").Append("',");//21.使用程度
                sqlStr.Append("'").Append(ast.memo.Replace("'", "''")).Append("',");//备注
                sqlStr.Append("'").Append("").Append("',");//21.合同名称
                sqlStr.Append("'").Append(ast.depAddressName.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(ast.serialNum).Append("',");
                sqlStr.Append("'").Append("").Append("',");//21.三年保修到期
                // By position str11 lands in ASM_A1_600, the column UpdateIsWriteLable later
                // overwrites.
                sqlStr.Append("'").Append(ast.str11.Replace("'", "''")).Append("',");//21.1
                sqlStr.Append("'").Append(ast.str12.Replace("'", "''")).Append("',");//21.2
                sqlStr.Append("'").Append(ast.str13.Replace("'", "''")).Append("',");//21.3
                sqlStr.Append("'").Append(ast.str14.Replace("'", "''")).Append("',");//21.4
                sqlStr.Append("'").Append(ast.str15.Replace("'", "''")).Append("',");//22.5
                sqlStr.Append("'").Append(ast.str16.Replace("'", "''")).Append("',");//22.5
                sqlStr.Append("'").Append(ast.str17.Replace("'", "''")).Append("',");//22.7
                sqlStr.Append("'").Append(ast.str18.Replace("'", "''")).Append("',");//22.8
                sqlStr.Append("'").Append(ast.str19.Replace("'", "''")).Append("',");//22.9
                sqlStr.Append("'").Append(ast.str20.Replace("'", "''")).Append("',");//22.10
                sqlStr.Append("'").Append("").Append("',");//22.11
                sqlStr.Append("'").Append("").Append("',");//22.12
                sqlStr.Append("'").Append("").Append("',");//22.13
                sqlStr.Append("'").Append("").Append("',");//22.14
                sqlStr.Append("'").Append("").Append("',");//22.15
                sqlStr.Append("'").Append("").Append("',");//22.16
                sqlStr.Append("'").Append("").Append("',");//22.17
                sqlStr.Append("'").Append(ast.memo1.Replace("'", "''")).Append("',");//22.18
                sqlStr.Append("'").Append(ast.memo2.Replace("'", "''")).Append("',");//22.19
                sqlStr.Append("'").Append("0").Append("',");//22.10
                sqlStr.Append("'").Append("0").Append("',");
                sqlStr.Append("'").Append("0").Append("',");//22.21
                sqlStr.Append("'").Append("0").Append("',");
                sqlStr.Append("'").Append("0").Append("',");//22.23
                sqlStr.Append("'").Append("0").Append("',");
                sqlStr.Append("'").Append("0").Append("',");//22.25
                sqlStr.Append("'").Append("0").Append("',");
                sqlStr.Append("'").Append("0").Append("',");//22.27
                sqlStr.Append("'").Append("0").Append("',");
                sqlStr.Append("'").Append("").Append("',");//22.28
                // category is written a second time here, into ASM_A1_900, besides ASM_A1_80.
                sqlStr.Append("'").Append(ast.category.Replace("'", "''")).Append("',");//26.帐册分类
                sqlStr.Append("'").Append("").Append("',");//26.报关监管方式
                sqlStr.Append("'").Append(ast.financeDeptName.Replace("'", "''")).Append("',");//26.报关监管方式
                sqlStr.Append("'").Append("").Append("',");//26.设备二级分类
                sqlStr.Append("'").Append("").Append("',");
                sqlStr.Append(sysFieldSql[1]).Append(")");
                // Advancing maxId after each row keeps keys unique within the batch. After the
                // loop it holds one past the last key used.
                maxId++;
                // Each INSERT is kept as its own string and the builder is emptied, so one
                // StringBuilder serves every asset.
                msSqlList.Add(sqlStr.ToString());
                //清空SQL
                sqlStr.Remove(0, sqlStr.ToString().Length);
            }
            // All inserts go to DataAccessor in one call. Only a positive return counts as
            // success, and the code-generation pass is skipped otherwise.
            var execResult = DataAccessor.ExecuteNonQuery(msSqlList);
            sqlStr.Remove(0, sqlStr.ToString().Length);
            if (execResult > 0)
            {
                try
                {
                    foreach (EamMsAsset ast in msAstList)
                    {
                        // Only assets with an empty code get one generated. Assets that already
                        // have a code are skipped but still advance nextAssetId at the bottom of
                        // the loop, which keeps it equal to the key their row was inserted under.
                        if (string.IsNullOrEmpty(ast.assetCode))//资产编码为空时，增加逻辑
                        {
                            try
                            {
                                // The code is requested with the asset's own key as the second
                                // argument, and the reply node is parsed into a string. The row is
                                // then updated by key through UpdateAssetCode.
                                requestNode = codeInterface.CreateCode("052005", nextAssetId.ToString(), true); //资产编号
                                ast.assetCode = codeInterface.ParseCode(requestNode);
                                if (!string.IsNullOrEmpty(ast.assetCode))
                                {
                                    UpdateAssetCode(nextAssetId.ToString(), ast.assetCode);
                                    //写入[稽核验证]所需日志
                                    var logList = EamAssembleAddAssetLog(ast);
                                    var logInterface = new SysLogInterface();
                                    if (logList != null && logList.Count > 0)
                                    {//允许业务日志不保存
                                        logInterface.AddOperateLog(logList);
                                    }
                                    logList = null;
                                    logInterface = null;
                                }
                                else
                                {
                                    // When no code comes back, only this asset's row is deleted
                                    // and the method stops with "-1". Rows of earlier assets stay
                                    // in the table, and so do the rows of later assets, which are
                                    // still without a code.
                                    DeleteAsset(nextAssetId.ToString());
                                    result.ResultNum = "-1";
                                    result.ResultMsg = "保存失败！";
                                    return result;
                                }
                            }
                            catch (Exception e)
                            {
                                // Any exception while generating the code or writing the log
                                // removes this asset's row and returns "-990" with the exception
                                // message. Rows of other assets in the batch are left as they are.
                                DeleteAsset(nextAssetId.ToString());
                                result.ResultNum = "-990";
                                result.ResultMsg = e.Message;
                                return result;
                            }
                        }
                        nextAssetId++;
                    }
                    //成功时返回
                    result.ResultNum = maxId.ToString();//返回最大的Id(一般为一)
                    result.ResultMsg = "保存成功！";
                   
                }
                catch (Exception ex)
                {
                    // This outer catch handles exceptions raised outside the per-asset try. It
                    // reports "-990" without deleting any row.
                    result.ResultNum = "-990";
                    result.ResultMsg = ex.Message;
                }
            }
            else
            {
                // A non-positive count from the batch insert yields "-1", and no codes are
                // generated.
                result.ResultNum = "-1";
                result.ResultMsg = "保存失败！";
            }
            return result;
            #endregion
        }

        //获取相关插入的SQL字段和值
        private string[] GetSysFieldSQL(string sTableName)
        {
            // Returns a pair meant for appending to an INSERT. Index 0 holds six column names made
            // from the table name with the suffixes _9990 to _9995, and index 1 holds their values
            // in the same order. Example: "ASM_A1" gives
            // "ASM_A1_9990,ASM_A1_9991,...,ASM_A1_9995".
            string[] sSqlItem = new string[2];
            //插入字段
            StringBuilder sqlField = new StringBuilder();
            StringBuilder sqlFieldValue = new StringBuilder();
            sqlField.Append(sTableName).Append("_9990,").Append(sTableName).Append("_9991,");
            sqlField.Append(sTableName).Append("_9992,").Append(sTableName).Append("_9993,");
            sqlField.Append(sTableName).Append("_9994,").Append(sTableName).Append("_9995");
            //取值
            LoginUser lUser = new LoginUser();
            // An empty login field becomes the bare word null, so its column receives SQL NULL.
            // Non-empty ids are appended without quotes, unlike the timestamp.
            string sOrgId = lUser.OrganId == "" ? "null" : lUser.OrganId;
            string sDeptId = lUser.DeptId == "" ? "null" : lUser.DeptId;
            string sPosId = lUser.PosId == "" ? "null" : lUser.PosId;
            string sClassId = lUser.ClassId == "" ? "null" : lUser.ClassId;
            //插入数据
            sqlFieldValue.Append(sOrgId).Append(",").Append(sDeptId).Append(",");
            sqlFieldValue.Append(sPosId).Append(",").Append(sClassId).Append(",");
            // The sixth value is the current local time, formatted as yyyy-MM-dd HH:mm and wrapped
            // in quotes. No comma follows it, so callers close the value list themselves.
            sqlFieldValue.Append(lUser.UserId == "" ? "null" : lUser.UserId).Append(",'").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Append("'");
            lUser = null;
            sSqlItem[0] = sqlField.ToString();
            sSqlItem[1] = sqlFieldValue.ToString();
            return sSqlItem;
        }

        /// <summary>
        /// 组装资产新增日志
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        private List<MsLog> EamAssembleAddAssetLog(EamMsAsset msAst)
        {
            // Builds at most one log entry describing the new asset. Any exception is swallowed
            // and the list is returned as it stands, which is empty, because the entry is added
            // last. A failed lookup therefore never stops the save; it only drops the log.
            var logList = new List<MsLog>();
            try
            {
                // A null asset gives an empty list, which the caller treats as nothing to log.
                if (null != msAst)
                {
                    var assetType = string.Empty;
                    var category = string.Empty;
                    var useDept = string.Empty;
                    var useUser = string.Empty;
                    //查询资产类别
                    var dictInterface = new DictionaryInterface();
                    // Each name lookup runs only when its id is non-empty, so a missing id leaves
                    // that part of the description blank instead of failing.
                    if (!string.IsNullOrEmpty(msAst.assetTypeNum))
                    {
                        assetType = dictInterface.GetDictObject(msAst.assetTypeNum).dicName;//资产类别
                    }
                    if (!string.IsNullOrEmpty(msAst.category))
                    {
                        // Category and department names are resolved through GetFullName with the
                        // ASM_A1 column each value was inserted into, ASM_A1_80 and ASM_A1_100.
                        category = this.GetFullName("ASM_A1_80", msAst.category);//资产分类
                    }
                    if (!string.IsNullOrEmpty(msAst.useDeptId))
                    {
                        useDept = this.GetFullName("ASM_A1_100", msAst.useDeptId);//使用部门
                    }
                    if (!string.IsNullOrEmpty(msAst.useUserId))
                    {
                        useUser = this.sysCommonInterface.GetMsUserByUserId(msAst.useUserId).userName;//使用人员
                    }
                    //组织日志
                    var logFrom = new MsLog();
                    // The operation-type and function codes are fixed strings passed as is into
                    // MsLog.
                    logFrom.logOperaType = "907001";
                    logFrom.functionCode = "908001";//资产新增
                    logFrom.detail = "新增资产";
                    logFrom.logDesc = " 编号 :" + msAst.assetCode +
                        " 、名称：" + msAst.assetName +
                        " 、类别：" + assetType +
                        " 、分类：" + category +
                        " 、使用部门：" + useDept +
                        " 、使用人员：" + useUser;
                    logList.Add(logFrom);
                }
            }
            catch { }
            return logList;
        }
        #endregion



        #region 保存借用
        /// <summary>
        /// 保存借用
        /// </summary>
        /// <param name="msBor"></param>
        /// <param name="assetIds"></param>
        /// <param name="loginDeptId"></param>
        /// <returns></returns>
        public List<string> EamNewWebBorrow(EamMsBorrow msBor, string assetIds, string loginDeptId)
        {
            // Returns a two-item list: the new borrow key and a success message, or "-1" and an
            // error message. Every statement is only collected in SqlList and executed in one call
            // after the loop, so a failed check means no SQL from this method runs.
            List<string> resultList = new List<string>();
            List<string> SqlList = new List<string>();
            StringBuilder sqlStr = new StringBuilder();
            string str_upastatus = "";
            int maxId = 0;
            var commonCodeInterface = new CommonCodeInterface();
            string borCode = string.Empty;
            // A bill code is generated first and stored in ASM_B3_90. DelErrorBill's "borrow" case
            // matches its bill number against that column.
            var requestNode = commonCodeInterface.CreateCode("052011"); //借用
            borCode = commonCodeInterface.ParseCode(requestNode);
            //初始借用'保存'状态为0
            msBor.retSign = "0";
            sqlStr.Append("INSERT INTO ASM_B3 ( ASM_B3_10,ASM_B3_20,ASM_B3_30,ASM_B3_40,ASM_B3_50,ASM_B3_60,");
            sqlStr.Append(" ASM_B3_70,ASM_B3_80,ASM_B3_90,ASM_B3_100,ASM_B3_110,ASM_B3_120,ASM_B3_130,");
            sqlStr.Append(" ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_180,ASM_B3_190,ASM_B3_200,");
            sqlStr.Append(" ASM_B3_210,ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,ASM_B3_260,ASM_B3_270 ");
            sqlStr.Append(" ) VALUES (  ");

            maxId = DataUtils.GetMaxId("ASM_B3", "ASM_B3_10");//借用记录主键
            // This key becomes ASM_B3_10 and is reused as ASM_R3_20 in every relation row, and as
            // the value returned on success.
            sqlStr.Append("'").Append(maxId.ToString()).Append("',");//0.借用记录主键
            // borDeptId and borUserId default to empty when null. The other msBor strings below
            // must be non-null, because Replace is called on them directly.
            sqlStr.Append("'").Append((msBor.borDeptId ?? "").Replace("'", "''")).Append("',");//1.借用部门
            sqlStr.Append("'").Append((msBor.borUserId ?? "").Replace("'", "''")).Append("',"); //1.借用人
            sqlStr.Append("'").Append(msBor.borDt.Replace("'", "''")).Append("',");  //1.借用时间
            sqlStr.Append("'").Append(msBor.borReason.Replace("'", "''")).Append("',");//1.借用原因
            sqlStr.Append("'").Append(msBor.borMemo.Replace("'", "''")).Append("',");  //1.备注
            sqlStr.Append("'").Append(msBor.retSign.Replace("'", "''")).Append("',");//1.是否归还    
            // This line writes two values: the constant '-1' into ASM_B3_80 and the generated code
            // into ASM_B3_90.
            sqlStr.Append("'-1',").Append("'").Append(borCode).Append("',");//1.确认人
            sqlStr.Append("'").Append("107001").Append("',");//单据类
            sqlStr.Append("'").Append(msBor.predictReturnDt.Replace("'", "''")).Append("',");//1.预计归还时间
            sqlStr.Append("'").Append(msBor.string120.Replace("'", "''")).Append("',");//1.计划借用时间
            sqlStr.Append("'").Append(msBor.string130.Replace("'", "''")).Append("',");//1
            sqlStr.Append("'").Append(msBor.string140.Replace("'", "''")).Append("',");  //1	                               
            sqlStr.Append("'").Append("").Append("',");             
            sqlStr.Append("'").Append("").Append("',");
            sqlStr.Append("'").Append("").Append("',");          
            sqlStr.Append("'").Append("").Append("',"); 
            sqlStr.Append("'").Append(msBor.handlingPersonId.Replace("'", "''")).Append("',");  //1 经手人
            sqlStr.Append("'").Append(msBor.handlingDeptName.Replace("'", "''")).Append("',");  //1 经手人部门
            sqlStr.Append("'").Append("").Append("',");  //1	                               
            sqlStr.Append("'").Append("").Append("',");
            sqlStr.Append("'").Append("").Append("',");  //1
            sqlStr.Append("'").Append("").Append("',");  //1
            sqlStr.Append("'").Append("").Append("',");  //1   
            sqlStr.Append("'").Append("").Append("',");
            // The last column gets DateTime.Now in the current culture's default format, unlike
            // the fixed format GetSysFieldSQL uses.
            sqlStr.Append("'").Append(DateTime.Now.ToString()).Append("' )");
            
            //合并SQL
            SqlList.Add(sqlStr.ToString());
            sqlStr.Remove(0, sqlStr.ToString().Length);
            //维护 借用关系子表资产信息
            string useDeptId = string.Empty;
            string useUserId = string.Empty;
            string sAssetId = string.Empty;
            // Department and user of all selected assets are fetched in one call and then matched
            // per id in memory.
            DataSet sDatSet = new AssetBLL().GetAssetDeptUserById(assetIds);
            // assetIds is split on commas and each piece is trimmed before use. An empty string
            // still yields one empty id, which then has to pass the checks below.
            var assetIdArr = assetIds.Split(',');
            var assetCount = assetIdArr.Length;
            for (int j = 0; j < assetCount; j++)
            {
                sAssetId = assetIdArr[j];
                if (sDatSet != null && sDatSet.Tables.Count > 0)
                {
                    // The first in-memory row whose ASM_A1_10 matches the trimmed id supplies the
                    // lending department and user written to ASM_R3_40 and ASM_R3_50.
                    DataRow[] rows = sDatSet.Tables[0].Select(" ASM_A1_10=" + sAssetId.Trim());
                    if (rows.Length > 0)
                    {
                        useDeptId = rows[0]["ASM_A1_100"].ToString();
                        useUserId = rows[0]["ASM_A1_110"].ToString();
                    }
                }
                // Each R3 row links an asset (ASM_R3_10) to the header through ASM_R3_20 and
                // starts with ASM_R3_30 = '0'. EamNewWebBorRet replaces that '0' with its return
                // key and then looks for rows still at '0'.
                sqlStr.Append("INSERT INTO ASM_R3 (ASM_R3_10,ASM_R3_20,ASM_R3_30,ASM_R3_40,ASM_R3_50) VALUES (");
                sqlStr.Append("'").Append(sAssetId.Trim().Replace("'", "''")).Append("',");//0.借用关系表资产ID
                sqlStr.Append("'").Append(maxId.ToString()).Append("',");//0.借用关系表ID 
                sqlStr.Append("'0',");//0.保存状态
                sqlStr.Append("'").Append(useDeptId).Append("',");//0.借出部门   
                sqlStr.Append("'").Append(useUserId).Append("')");//0.借出人
                //借用&&资产未归还
                if (EamIsCheckAsset(sAssetId) && EamGetStatusById(sAssetId) == "001002")
                {
                    // A qualifying asset queues its R3 insert and an update setting its ASM_A1_370
                    // to '051001'. DelErrorBill sets that column back to '051000'.
                    SqlList.Add(sqlStr.ToString());
                    //修改相关资产的状态
                    str_upastatus = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + ToSqlInList(sAssetId) + ")";
                    SqlList.Add(str_upastatus);
                    str_upastatus = "";
                }
                else
                {
                    // One failing asset clears every queued statement, including the header
                    // insert, and returns "-1" at once, so no asset of the request is borrowed.
                    SqlList.Clear();
                    resultList.Add("-1");
                    resultList.Add("操作失败:所选资产不可借用!");
                    return resultList;
                }
                sqlStr.Remove(0, sqlStr.ToString().Length);
            }
            // Header, relation rows and status updates run in one ExecuteNonQuery call. A positive
            // count returns the header key.
            int execResult = DataAccessor.ExecuteNonQuery(SqlList);
            if (execResult > 0)
            {
                resultList.Add(maxId.ToString());
                resultList.Add("保存成功!");
            }
            else
            {
                resultList.Add("-1");
                resultList.Add("操作失败:服务器忙,请稍后再试!");
            }
            sqlStr = null;
            SqlList = null;
            return resultList;
        }
        #endregion

        #region 保存资产归还信息
        /// <summary>
        /// 保存归还
        /// </summary>
        /// <param name="msRet"></param>
        /// <param name="loginUserId"></param>
        /// <param name="loginDeptId"></param>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public List<string> EamNewWebBorRet(EamMsRet msRet, string loginUserId, string loginDeptId, string assetId)
        {
            // Records one return against the borrow named by msRet.borRecId. It returns the new
            // ASM_B7 key with a message, or "-1" with an error. The assetId list decides which R3
            // rows are marked returned. If it is empty, only the ASM_B7 row is written, and the
            // completeness check still runs.
            List<string> resultList = new List<string>();
            var sqlList = new List<string>();
            StringBuilder sqlstr = new StringBuilder();
            string upsql = "";
            // loginUserId is escaped once here and written twice, as ASM_B7_30 and ASM_B7_240.
            loginUserId = (loginUserId ?? "").Replace("'", "''");
            
            var commonCodeInterface = new CommonCodeInterface();
            var retCode = string.Empty;
            var requestNode = commonCodeInterface.CreateCode("052012"); //归还
            retCode = commonCodeInterface.ParseCode(requestNode);

            //新增资产归还实体
            int maxId = 0;
            //归还信息
            string borRecID = (msRet.borRecId ?? "").Replace("'", "''");
            // The return date comes from DateLib when the SQL is built, not from msRet.
            string applyDate = DateLib.GetSysCurDateTime();
            sqlstr.Append(" INSERT INTO ASM_B7 (ASM_B7_10,ASM_B7_20,ASM_B7_30,ASM_B7_40,ASM_B7_50,ASM_B7_60,");
            sqlstr.Append(" ASM_B7_70,ASM_B7_80,ASM_B7_90,ASM_B7_100,ASM_B7_110,ASM_B7_120,ASM_B7_130,ASM_B7_140,");
            sqlstr.Append(" ASM_B7_150,ASM_B7_160,ASM_B7_170,ASM_B7_180,ASM_B7_190,ASM_B7_200,ASM_B7_210,");
            sqlstr.Append(" ASM_B7_220,ASM_B7_230,ASM_B7_240,ASM_B7_250 ");
            sqlstr.Append(" ) VALUES (  ");
            // The return key taken here is written as ASM_B7_10, stamped into ASM_R3_30 below, and
            // returned on success.
            maxId = DataUtils.GetMaxId("ASM_B7", "ASM_B7_10");//归还记录主键
            sqlstr.Append("'").Append(maxId.ToString()).Append("',");//归还记录主键
            // borRecID is the ASM_B3_10 key written by EamNewWebBorrow. Every later statement in
            // this method uses it to reach that borrow's header and relation rows.
            sqlstr.Append("'").Append(borRecID).Append("',");//借用记录Id
            sqlstr.Append("'").Append(loginUserId).Append("',");//归还人
            sqlstr.Append("'").Append(applyDate).Append("',");//归还日期
            // Apart from borRecId and retDeptId, every msRet string read with Replace must be
            // non-null.
            sqlstr.Append("'").Append(msRet.retMemo.Replace("'", "''")).Append("',");//归还备注

            sqlstr.Append("'").Append((msRet.retDeptId ?? "").Replace("'", "''")).Append("',");//归还部门
            sqlstr.Append("'").Append(retCode).Append("',");//单据编号
            sqlstr.Append("'").Append("108001").Append("',");//单据类型单码
            sqlstr.Append("'").Append(msRet.string90.Replace("'", "''")).Append("',");//计划归还时间  
            sqlstr.Append("'").Append(msRet.string100.Replace("'", "''")).Append("',");//资产归还类型
            sqlstr.Append("'").Append(msRet.string110.Replace("'", "''")).Append("',");//归还地点
            sqlstr.Append("'").Append(msRet.string120.Replace("'", "''")).Append("',");//存放部门
            sqlstr.Append("'").Append(msRet.string130.Replace("'", "''")).Append("',");//存放地点
            sqlstr.Append("'").Append(msRet.string140.Replace("'", "''")).Append("',");//存放人
            sqlstr.Append("'").Append("").Append("',");  //24                                
            sqlstr.Append("'").Append("").Append("',");
            sqlstr.Append("'").Append("").Append("',");
            sqlstr.Append("'").Append(msRet.int180.Replace("'", "''")).Append("',");//借用原值
            sqlstr.Append("'").Append(msRet.int190.Replace("'", "''")).Append("',");//借用数量
            sqlstr.Append("'").Append(msRet.int200.Replace("'", "''")).Append("',");//归还数量
            sqlstr.Append("'").Append("").Append("',");//归还使用人
            sqlstr.Append("'").Append("").Append("',");//归还使用部门
            sqlstr.Append("'").Append("").Append("',");  //24
            sqlstr.Append("'").Append(loginUserId).Append("',");//操作人
            sqlstr.Append("'").Append(DateTime.Now.ToString()).Append("' )");//操作时间



            sqlList.Add(sqlstr.ToString());
            sqlstr.Remove(0, sqlstr.ToString().Length);
            if (!string.IsNullOrEmpty(assetId))
            {
                //修改借用关系中子表资产信息
                upsql = "UPDATE ASM_R3 SET ASM_R3_30='" + maxId.ToString() + "'     WHERE ASM_R3_10 IN (" + ToSqlInList(assetId) + ") AND ASM_R3_20='" + borRecID + "'";
                sqlList.Add(upsql);
                //修改资产状态,在用和使用地点
                upsql = "UPDATE ASM_A1 SET ASM_A1_120='001002',ASM_A1_130=''  WHERE ASM_A1_10 IN (" + ToSqlInList(assetId) + ")";
                sqlList.Add(upsql);
            }
            // The insert and both updates run in one call. Only a positive count leads to the
            // completeness check.
            int iexeResult = DataAccessor.ExecuteNonQuery(sqlList);
            if (iexeResult > 0)
            {
                string strResult = "1";//归还标志
                // Looks for any R3 row of this borrow still at '0'. Example: with three assets
                // borrowed and two returned, one row remains, strResult becomes "0" and the header
                // stays open. Returning the third finds none and sets ASM_B3_70 to '1'.
                upsql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_20='" + borRecID + "' AND ASM_R3_30='0'";
                var reader = DataAccessor.ExecuteReader(upsql);
                try
                {
                    // Any row found counts as outstanding, because a database null arrives as
                    // DBNull.Value, which is not null. The reader is disposed in finally even if
                    // Read throws.
                    if (reader.Read() && null != reader[0])
                        strResult = "0";
                }
                finally
                {
                    if (reader != null) reader.Dispose();
                }


                if (strResult == "1")//归还标志更新操作
                {
                    upsql = "UPDATE ASM_B3 SET ASM_B3_70='1' WHERE ASM_B3_10='" + borRecID + "'";
                    // The header update is a separate call after the batch. If it affects no row,
                    // "-1" is reported even though the return row and R3 updates are already
                    // saved.
                    iexeResult = DataAccessor.ExecuteNonQuery(upsql);
                    if (iexeResult > 0)
                    {
                        resultList.Add(maxId.ToString());
                        resultList.Add("保存成功!");
                    }
                    else
                    {
                        resultList.Add("-1");
                        resultList.Add("操作失败:服务器忙,请稍后再试!");
                    }
                }
                else
                {
                    // While assets are still out, the save is reported as successful and the
                    // header is left untouched.
                    resultList.Add(maxId.ToString());
                    resultList.Add("保存成功!");
                }
            }
            else
            {
                resultList.Add("-1");
                resultList.Add("操作失败:服务器忙,请稍后再试!");
            }
            sqlstr = null;
            sqlList = null;
            return resultList;
        }

        #endregion


        #region 判断选定是否为【被借用&&未归还】的资产
        /// <summary>
        /// 验证资产是否借用
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private bool EamIsCheckAsset(string assetId)
        {
            // True when at least one listed id exists in ASM_A1 with ASM_A1_70 = '0'. With a
            // comma-separated list, a single match is enough. New assets get '0' there from
            // EamAddnewAsset.
            bool isCheckAsset = true;
            string str_sql = "select * from asm_a1 where asm_a1_10 in (" + ToSqlInList(assetId) + ") and asm_a1_70='0' ";
            DataSet resultDataSet = DataAccessor.ExecuteDataSet(str_sql);
            if (resultDataSet.Tables[0].Rows.Count > 0)
            {
                isCheckAsset = true;
            }
            else
            {
                isCheckAsset = false;
            }
            return isCheckAsset;
        }
        /// <summary>
        /// 根据资产ID获取资产状态
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private string EamGetStatusById(string assetId)
        {
            // Returns ASM_A1_120 of the first row the query yields with ASM_A1_70 = '0', or an
            // empty string when none matches. An empty result never equals '001002', so a missing
            // asset cannot be borrowed.
            string assetStatus = string.Empty;
            string str_sql = "select asm_a1_120 from asm_a1 where asm_a1_10 in (" + ToSqlInList(assetId) + ") and asm_a1_70='0' ";
            DataSet resultDataSet = DataAccessor.ExecuteDataSet(str_sql);
            if (resultDataSet.Tables[0].Rows.Count > 0)
            {
                assetStatus = resultDataSet.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else
            {
                assetStatus = "";
            }
            return assetStatus;
        }

        /// <summary>
        /// 将逗号分隔的ID转换为SQL IN列表
        /// </summary>
        private static string ToSqlInList(string ids)
        {
            // Splits on commas, trims each piece, doubles single quotes and wraps it in quotes.
            // Example: "12, 13" becomes '12','13'. Null or empty input gives '', so the IN list is
            // never empty.
            var items = (ids ?? "").Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = "'" + items[i].Trim().Replace("'", "''") + "'";
            }
            return string.Join(",", items);
        }
        #endregion
        #region  修改标签打印标志
        /// <summary>
        /// 修改标签打印标志
        /// </summary>
        /// <param name="assetId"></param>
        /// <param name="isPrint"></param>
        /// <returns></returns>
        public MsResult UpdateIsWriteLable(string assetId,string isPrint)
        {
            // Matches on ASM_A1_20, the column the asset code was inserted into, rather than the
            // key ASM_A1_10. The whole assetId string goes into one quoted literal, so a
            // comma-separated list would be compared as a single code. On success assetId is
            // echoed as resultNum.
            var result = new MsResult();
            StringBuilder sqlstr = new StringBuilder();

            sqlstr.Append("update ASM_A1 set ASM_A1_600 = '"+(isPrint ?? "").Replace("'", "''")+"' where ASM_A1_20 in ('"+(assetId ?? "").Replace("'", "''")+"')");
            int execResult = DataAccessor.ExecuteNonQuery(sqlstr.ToString());
            if (execResult > 0)
            {
                result.resultNum = assetId;
                result.resultMsg = "保存成功！";
            }
            else
            {
                result.resultNum = "-1";
                result.resultMsg = "操作失败！";
            }
            return result;
        }
        #endregion

        #region 撤回操作，删掉有关从表数据，恢复资产状态
        /// <summary>
        /// 撤回操作，删掉有关从表数据，恢复资产状态
        /// </summary>
        /// <param name="billNum">单据编码</param>
        /// <param name="billType">单据类型</param>
        /// <returns></returns>
       public MsResult DelErrorBill(string billNum, string billType)
       {
           // Builds one multi-statement batch for the given bill type. It resets the status
           // columns of every asset linked to the bill, deletes the bill's relation rows, and then
           // deletes the bill header, all located through that header's bill-number column. The
           // order matters: the update and the relation delete both find their rows through the
           // header, so it must still exist while they run.
           var result = new MsResult();
           StringBuilder sqlStr = new StringBuilder();
           billNum = (billNum ?? "").Replace("'", "''");
           // A billType that matches no case leaves sqlStr empty, and that empty text is what gets
           // passed to ExecuteNonQuery below.
           switch (billType)
           {
               case "apply":
                   // Every case sets ASM_A1_370 to '051000'. "apply", "repair", "borrow" and
                   // "scrap" set ASM_A1_120 to '001001', while "move" and "revert" set it to
                   // '001002'.
                   sqlStr.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001001' WHERE ASM_A1_10 IN");
                   sqlStr.Append("(SELECT ");
                   sqlStr.Append(" ASM_R2_10 FROM asm_r2 WHERE ASM_R2_20 IN ");
                   sqlStr.Append(" (SELECT ASM_B2_10 FROM  asm_b2 WHERE ASM_B2_60 = '" + billNum + "'));");

                   sqlStr.Append("DELETE FROM dbo.ASM_R2 WHERE ASM_R2_20 IN ");
                   sqlStr.Append(" (SELECT ASM_B2_10 FROM  asm_b2 WHERE ASM_B2_60 = '" + billNum + "');");
                   sqlStr.Append("DELETE FROM ASM_B2 WHERE ASM_B2_60 = '" + billNum + "';");
                   break;
               case "repair":
                   sqlStr.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001001'  WHERE ASM_A1_10 IN");
                   sqlStr.Append("(SELECT ");
                   sqlStr.Append(" ASM_R11_10 FROM asm_r11 WHERE ASM_R11_20 IN ");
                   sqlStr.Append(" (SELECT ASM_B11_10 FROM  asm_b11 WHERE ASM_B11_100 IN ('" + billNum + "')));");

                   sqlStr.Append("DELETE FROM asm_r11 WHERE ASM_R11_20 IN (SELECT ASM_B11_10 FROM  asm_b11 WHERE ASM_B11_100 IN ('" + billNum + "'));");
                   sqlStr.Append("DELETE FROM asm_b11 WHERE ASM_B11_100 IN  ('" + billNum + "');");
                   break;
               case "move":
                   sqlStr.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001002' WHERE ASM_A1_10 IN");
                   sqlStr.Append("(SELECT ");
                   sqlStr.Append(" ASM_R4_10 FROM asm_r4 WHERE ASM_R4_20 IN ");
                   sqlStr.Append(" (SELECT ASM_B4_10 FROM  asm_b4 WHERE ASM_B4_90 IN ('" + billNum + "')));");

                   sqlStr.Append("DELETE FROM asm_r4 WHERE ASM_R4_20 IN (SELECT ASM_B4_10 FROM  asm_b4 WHERE ASM_B4_90 IN ('" + billNum + "'));");
                   sqlStr.Append("DELETE FROM ASM_B4 WHERE ASM_B4_90 IN  ('" + billNum + "');");
                   break;
               case "revert":
                   sqlStr.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001002' WHERE ASM_A1_10 IN");
                   sqlStr.Append("(SELECT ");
                   sqlStr.Append(" ASM_R10_10 FROM asm_r10 WHERE ASM_R10_20 IN ");
                   sqlStr.Append(" (SELECT ASM_B10_10 FROM  asm_b10 WHERE ASM_B10_60 = '" + billNum + "'));");

                   sqlStr.Append("DELETE FROM dbo.ASM_R10 WHERE ASM_R10_20 IN (SELECT ASM_B10_10 FROM  asm_b10 WHERE ASM_B10_60 = '" + billNum + "');");
                   sqlStr.Append("DELETE FROM ASM_B10 WHERE ASM_B10_60 = '" + billNum + "';");
                   break;
               case "borrow":
                   // The borrow case matches ASM_B3_90, the column EamNewWebBorrow fills with the
                   // generated bill code. For borrows, billNum is therefore that code, not the
                   // header key.
                   sqlStr.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001001' WHERE ASM_A1_10 IN");
                   sqlStr.Append("(SELECT ");
                   sqlStr.Append(" ASM_R3_10 FROM asm_r3 WHERE ASM_R3_20 IN ");
                   sqlStr.Append(" (SELECT ASM_B3_10 FROM  asm_b3 WHERE ASM_B3_90 = '" + billNum + "'));");

                   sqlStr.Append("DELETE FROM dbo.asm_r3 WHERE asm_r3_20 IN (SELECT asm_b3_10 FROM  asm_b3 WHERE ASM_B3_90 = '" + billNum + "');");
                   sqlStr.Append("DELETE FROM asm_b3 WHERE ASM_B3_90 = '" + billNum + "';");
                   break;
               case "scrap":
                   sqlStr.Append("UPDATE dbo.ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001001' WHERE ASM_A1_10 IN");
                   sqlStr.Append("(SELECT ");
                   sqlStr.Append(" ASM_R5_10 FROM asm_r5 WHERE ASM_R5_20 IN ");
                   sqlStr.Append(" (SELECT ASM_B5_10 FROM  asm_b5 WHERE ASM_B5_70 IN ('" + billNum + "')));");

                   sqlStr.Append("DELETE FROM asm_r5 WHERE ASM_R5_20 IN (SELECT ASM_B5_10 FROM  asm_b5 WHERE ASM_B5_70 IN ('" + billNum + "'));");
                   sqlStr.Append("DELETE FROM ASM_B5 WHERE ASM_B5_70 IN  ('" + billNum + "');");
                   break;
           }
           try
           {
               // An exception from the batch is reported as "-999" with its message, and a
               // non-positive count as "-1". resultBool is true only on a positive count.
               var execResult = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
               if (execResult > 0)
               {
                   result.resultBool = true;
                   result.resultNum = "1";
                   result.resultMsg = "方法执行成功";
               }
               else
               {
                   result.resultBool = false;
                   result.resultNum = "-1";
                   result.resultMsg = "操作失败！";
               }
           }
           catch(Exception e)
           {
               result.resultBool = false;
               result.resultNum = "-999";
               result.resultMsg = e.Message;
           }
           return result;
       }
        #endregion


    }
}
