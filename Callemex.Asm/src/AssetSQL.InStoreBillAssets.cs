/*
 * Builds and runs SQL for temporary assets in ASM_A2, in-store bills in ASM_A3, and the link table
 * ASM_R23, which ties an asset id (ASM_R23_10) to a bill id (ASM_R23_20). Every statement is put
 * together by string concatenation. Text values have their quotes doubled, and id lists are
 * filtered down to digits, commas and spaces before they go to DataAccessor. Methods that run SQL
 * themselves return an MsResult: -999 for missing input, -1 when no row was affected, -990 with
 * the exception message when something throws, and an id or "1" on success. SaveBillInStoreAsset
 * chooses between insert and update, and SplitTempAsset turns one multi-quantity asset into
 * single-unit copies, then removes the original through DeleteTempAsset. The current user for
 * audit columns is read from the LogUserInfo session entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Web;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Asm.Message;
namespace Callemex.Asm
{
    /// <summary>
    ///  固定资产主档类
    /// </summary>
    public partial class AssetSQL : IAsset
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal; for example,
            // O'Neil becomes O''Neil. A null stays null, and concatenating null into the SQL text
            // gives an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 只保留ID列表中的数字和逗号
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string SqlIdList(string ids)
        {
            // A null list stays null and, once concatenated, leaves the callers' IN () lists
            // empty.
            if (ids == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in ids)
            {
                // Every other character is dropped, so "7, 8;" becomes "7, 8". Input with no
                // digits, commas or spaces yields an empty string and likewise an empty IN ().
                if (char.IsDigit(c) || c == ',' || c == ' ')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 更新库位信息
        /// </summary>
        /// <param name="msinstore"></param>
        /// <returns></returns>
        private MsResult updateMsInStore(MsInStorage msinstore)
        {
            MsResult msr = new MsResult();
            if (null == msinstore)
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }
            // The user is only dereferenced inside the try below, so a missing LogUserInfo entry
            // ends as a -990 result instead of an exception thrown to the caller.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            List<string> arlist = new List<string>();
            StringBuilder sqlstr = new StringBuilder();
            // One date string is reused for both ASM_A3_60 and ASM_A3_250, so the two stamps
            // always match.
            string syscurdate = DateLib.GetSysCurDateTime(FormatType.date);
            try
            {
                int rowCount = 0;
                if (null != msinstore)
                {
                    sqlstr.Append(" UPDATE ASM_A3 SET ");
                    sqlstr.Append(" ASM_A3_30='" + SqlEscape(msinstore.str30) + "',ASM_A3_40='" + SqlEscape(msinstore.str40) + "'" + ",");
                    // baseMeno1 decides which user column gets filled. When it is not "1", the
                    // current user goes into ASM_A3_50 and ASM_A3_240 is set to null further down;
                    // when it is "1", the reverse happens. Both date columns are stamped either
                    // way. A null baseMeno1 throws here and ends as -990.
                    if (!msinstore.baseMeno1.Equals("1"))
                    {
                        sqlstr.Append(" ASM_A3_50='" + SqlEscape(user.UserId) + "',ASM_A3_60='" + syscurdate + "',");
                    }
                    else
                    {
                        sqlstr.Append(" ASM_A3_50=null,ASM_A3_60='" + syscurdate + "',");
                    }
                    // From str80 onward the fields are escaped with Replace directly, so a null in
                    // any of them throws and the update returns -990 without running.
                    sqlstr.Append(" ASM_A3_70='" + SqlEscape(msinstore.str70) + "' ,ASM_A3_80='" + msinstore.str80.Replace("'", "''") + "',");
                    // isCheck maps to a fixed ASM_A3_100 code, and "1" and "2" give the same code.
                    // Any other non-null value leaves ASM_A3_100 out of the SET, so the stored
                    // value is unchanged.
                    if (msinstore.isCheck.Equals("0"))
                    {
                        sqlstr.Append(" ASM_A3_100='132001',");
                    }
                    else if (msinstore.isCheck.Equals("1"))
                    {
                        sqlstr.Append(" ASM_A3_100='132002',");
                    }
                    else if (msinstore.isCheck.Equals("2"))
                    {
                        sqlstr.Append(" ASM_A3_100='132002',");
                    }
                    sqlstr.Append(" ASM_A3_110='" + msinstore.str110.Replace("'", "''") + "' ,");
                    sqlstr.Append(" ASM_A3_120='" + msinstore.str120.Replace("'", "''") + "'" + ",ASM_A3_130='" + msinstore.str130.Replace("'", "''") + "' ,");
                    sqlstr.Append(" ASM_A3_140='" + msinstore.str140.Replace("'", "''") + "'" + ",ASM_A3_150='" + msinstore.str150.Replace("'", "''") + "' ,");
                    sqlstr.Append(" ASM_A3_160='" + msinstore.str160.Replace("'", "''") + "'" + ",ASM_A3_170='" + msinstore.str170.Replace("'", "''") + "' ,");
                    sqlstr.Append(" ASM_A3_180='" + msinstore.str180.Replace("'", "''") + "',");
                    sqlstr.Append(" ASM_A3_190='" + msinstore.str190.Replace("'", "''") + "'" + ",ASM_A3_200='" + msinstore.str200.Replace("'", "''") + "',");
                    sqlstr.Append(" ASM_A3_210='" + msinstore.str210.Replace("'", "''") + "'" + ",ASM_A3_220='" + msinstore.str220.Replace("'", "''") + "',");
                    sqlstr.Append(" ASM_A3_230='" + msinstore.str230.Replace("'", "''") + "', ");
                    // Mirrors the earlier baseMeno1 branch: with "1", the user goes into
                    // ASM_A3_240, while ASM_A3_50 was already set to null; otherwise ASM_A3_240 is
                    // the one set to null.
                    if (msinstore.baseMeno1.Equals("1"))
                    {
                        sqlstr.Append(" ASM_A3_240='" + SqlEscape(user.UserId) + "',ASM_A3_250='" + syscurdate + "' ");
                    }
                    else
                    {
                        sqlstr.Append(" ASM_A3_240=null,ASM_A3_250='" + syscurdate + "' ");
                    }
                    // Only the row whose ASM_A3_10 equals str10 is updated. When no row matches,
                    // rowCount is 0 and resultNum becomes -1.
                    sqlstr.Append(" where ASM_A3_10='" + SqlEscape(msinstore.str10) + "'");

                }
                rowCount = DataAccessor.ExecuteNonQuery(sqlstr.ToString());
                sqlstr.Clear();
                // On success the bill id str10 is echoed back as resultNum, which callers tell
                // apart from the negative codes.
                if (rowCount > 0)
                {
                    //执行成功
                    msr.resultNum = msinstore.str10.ToString();
                    msr.resultMsg = "更新成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "更新失败！";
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
        /// 删除资产
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public MsResult DeleteTempAsset(string assetId)
        {
            MsResult msr = new MsResult();
            // assetId may be a comma-separated list such as "101,102"; both statements use the
            // same filtered list.
            if (String.IsNullOrEmpty(assetId))
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }
            try
            {
                string ids = SqlIdList(assetId);
                // Both DELETEs go in one batch string separated by a space. Asset rows are matched
                // by ASM_A2_10, and their ASM_R23 links by ASM_R23_10, the column
                // saveBillTempAsset fills with the new asset id.
                string formatsql = "DELETE FROM ASM_A2 WHERE ASM_A2_10 in(" + ids + ")  DELETE FROM ASM_R23 WHERE ASM_R23_10 in (" + ids + ")";

                int rowCount = DataAccessor.ExecuteNonQuery(formatsql);
                if (rowCount > 0)
                {
                    msr.resultNum = "1";
                    msr.resultMsg = "删除成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "删除失败！";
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
        /// 拆分资产
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public MsResult SplitTempAsset(string assetId)
        {
            MsAsset msAst = new MsAsset();
            MsResult msr = new MsResult();
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            MsOpinion MsOp = new MsOpinion(); //审核意见
            WorkFlowInterface iWorkFlow = new WorkFlowInterface();
            // getTempAssetObject loads the stored asset. If it returns null, the method returns a
            // blank MsResult with no code set.
            msAst = getTempAssetObject(assetId);
            if (msAst != null)
            {
                // Parsing through double accepts decimal text such as "3.00". Convert.ToInt32 then
                // rounds to nearest, with ties to even, so "2.5" gives 2 and "3.6" gives 4.
                double dquantity = Convert.ToDouble(msAst.quantity);
                int quantity = Convert.ToInt32(dquantity);
                if (quantity > 1)
                {
                    StringBuilder splitIds = new StringBuilder();
                    bool splitOk = true;
                    // The same msAst object is reused for every copy. Only quantity, dic4 and
                    // assetCode are reset, and every other field is carried over from the
                    // original, so a quantity of 3 produces three single-unit temp assets.
                    for (int i = 0; i < quantity; i++)
                    {
                        //数量置为1
                        msAst.quantity = "1";
                        //状态置为未生成
                        msAst.dic4 = "0";
                        //临时单据号清空
                        msAst.assetCode = "";
                        // addOneAssetTemp's resultNum is taken as the new id. Anything that is not
                        // a positive integer counts as a failed copy and stops the loop.
                        msr = addOneAssetTemp(msAst, user);
                        long newTempId;
                        if (!long.TryParse(msr.resultNum, out newTempId) || newTempId <= 0)
                        {
                            splitOk = false;
                            break;
                        }
                        // Ids are collected as "101,102," so they can be deleted again if a later
                        // copy fails.
                        splitIds.Append(msr.resultNum).Append(",");

                        //拆分资产时附件重共享
                        string updatesql = "update ASM_A2 set ASM_A2_40=(select ASM_A2_40 from asm_a2 where asm_a2_10='" + SqlEscape(assetId) + "') where asm_a2_10='" + SqlEscape(msr.resultNum) + "'";
                        // The copy takes ASM_A2_40 from the original row through a subquery, so
                        // this has to run before the original is deleted below. Its row count is
                        // not checked.
                        DataAccessor.ExecuteNonQuery(updatesql);
                    }
                    //删除以前的临时单据
                    if (splitOk)
                    {
                        // The original is removed only after every copy succeeded. msr keeps the
                        // result of the last addOneAssetTemp, because DeleteTempAsset's own result
                        // is discarded.
                        DeleteTempAsset(assetId);
                    }
                    else if (splitIds.Length > 0)
                    {
                        // After a partial failure, the copies already made are deleted instead.
                        // For example, if the third of three fails, "101,102" is removed and the
                        // original stays; msr then holds the failing add's result.
                        DeleteTempAsset(splitIds.ToString().TrimEnd(','));
                    }
                }
                else
                {
                    // A resultNum of 0 here means there was nothing to split, as opposed to the
                    // negative error codes.
                    msr.resultNum = "0";
                    msr.resultMsg = "资产的数量小于或等于1,不需要再拆分!";
                }
            }
            return msr;
        }

        /// <summary>
        /// 更新入库单中的状态
        /// </summary>
        /// <param name="isStoreId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public MsResult UpdateInStoreStatus(string isStoreId, string state)
        {
            MsResult result = new MsResult();
            try
            {
                if (String.IsNullOrEmpty(isStoreId) || string.IsNullOrEmpty(state))
                {
                    result.resultNum = "-999";
                    result.resultMsg = "操作失败:缺少必要参数!";
                    return result;
                }
                //更新保存单的状态
                StringBuilder sql = new StringBuilder();
                // state is written verbatim into ASM_A3_100, the same column that updateMsInStore
                // sets from isCheck.
                sql.Append("UPDATE ASM_A3 SET ASM_A3_100 = '" + SqlEscape(state) + "' WHERE ASM_A3_10='" + SqlEscape(isStoreId) + "'");
                int rowCount = DataAccessor.ExecuteNonQuery(sql.ToString());
                if (rowCount > 0)
                {
                    // The bill id is returned as resultNum on success.
                    result.resultNum = isStoreId;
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
        /// 删除入库单
        /// </summary>
        /// <param name="inStoreId"></param>
        /// <returns></returns>
        public MsResult DeleteInStore(string inStoreId)
        {
            MsResult msr = new MsResult();
            try
            {
                if (String.IsNullOrEmpty(inStoreId))
                {
                    msr.resultNum = "-999";
                    msr.resultMsg = "操作失败:缺少必要参数!";
                    return msr;
                }
                // inStoreId may list several bill ids, such as "5,6"; the filtered list is shared
                // by all three statements.
                string ids = SqlIdList(inStoreId);
                //删除入库单,入库单的明细及其关联明细资产
                List<string> deleteSqls = new List<string>(); //删除记录的集合
                deleteSqls.Add(" DELETE ASM_A3 WHERE ASM_A3_10 IN (" + ids + ") "); //删除入库单
                // The asset delete finds its rows through ASM_R23, so it has to come before the
                // ASM_R23 delete in this list; with the two swapped, the subquery would find no
                // links and the assets would stay.
                deleteSqls.Add(" DELETE FROM ASM_A2 WHERE ASM_A2_10 IN (SELECT ASM_R23_10 FROM ASM_R23 WHERE ASM_R23_20 IN (" + ids + "))"); //删除入库单中的资产
                deleteSqls.Add(" DELETE FROM ASM_R23 WHERE ASM_R23_20 IN (" + ids + ")"); //入库单与资产的对应关系表
                // All three statements are passed together as one list. rowCount > 0 is treated as
                // success, so deleting only some of the tables still reports success.
                int rowCount = DataAccessor.ExecuteNonQuery(deleteSqls);
                if (rowCount > 0)
                {
                    msr.resultNum = "1";
                    msr.resultMsg = "删除成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "删除失败！";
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
        /// 保存单据入库数据
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        public MsResult SaveBillInStoreAsset(MsAsset msAst)
        {
            MsResult msr = new MsResult();
            if (null == msAst)
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }
            // An empty assetId means a new asset, which is inserted with a fresh id; otherwise the
            // existing row is updated through updateBillTempAsset.
            if (string.IsNullOrEmpty(msAst.assetId))
            {
                //保存资产
                msr = saveBillTempAsset(msAst);
            }
            else
            {
                //更新资产
                msr = updateBillTempAsset(msAst);
            }
            return msr;
        }
        /// <summary>
        /// 保存单据入库数据
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        private MsResult saveBillTempAsset(MsAsset msAst)
        {
            MsResult msr = new MsResult();
            try
            {
                LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                List<string> arlist = new List<string>();
                StringBuilder sqlstr = new StringBuilder();

                // sysFields[0] holds extra column names and sysFields[1] holds the matching values. They are
                // appended at the ends of the column list and the VALUES list, so the two must
                // stay in the same order.
                string[] sysFields = SessionExt.GetSysFieldSQL("ASM_A2");
                sqlstr.Append("INSERT INTO ASM_A2");
                // The column list holds 95 fixed columns, ASM_A2_10 through ASM_A2_940 in steps of
                // 10 plus ASM_A2_35, and the VALUES below must supply them in the same order.
                sqlstr.Append("(ASM_A2_10,ASM_A2_20,ASM_A2_30,ASM_A2_35,ASM_A2_40,ASM_A2_50,ASM_A2_60,ASM_A2_70,ASM_A2_80,ASM_A2_90,ASM_A2_100, ");
                sqlstr.Append("ASM_A2_110,ASM_A2_120,ASM_A2_130,ASM_A2_140,ASM_A2_150,ASM_A2_160,ASM_A2_170,ASM_A2_180,ASM_A2_190,ASM_A2_200,");
                sqlstr.Append("ASM_A2_210,ASM_A2_220,ASM_A2_230,ASM_A2_240,ASM_A2_250,ASM_A2_260,ASM_A2_270,ASM_A2_280,ASM_A2_290,ASM_A2_300,");
                sqlstr.Append("ASM_A2_310,ASM_A2_320,ASM_A2_330,ASM_A2_340,ASM_A2_350,ASM_A2_360,ASM_A2_370,ASM_A2_380,ASM_A2_390,ASM_A2_400,");
                sqlstr.Append("ASM_A2_410,ASM_A2_420,ASM_A2_430,ASM_A2_440,ASM_A2_450,ASM_A2_460,ASM_A2_470,ASM_A2_480,ASM_A2_490,ASM_A2_500,");
                sqlstr.Append("ASM_A2_510,ASM_A2_520,ASM_A2_530,ASM_A2_540,ASM_A2_550,ASM_A2_560,ASM_A2_570,ASM_A2_580,ASM_A2_590,ASM_A2_600,");
                sqlstr.Append("ASM_A2_610,ASM_A2_620,ASM_A2_630,ASM_A2_640,ASM_A2_650,ASM_A2_660,ASM_A2_670,ASM_A2_680,ASM_A2_690,ASM_A2_700,");
                sqlstr.Append("ASM_A2_710,ASM_A2_720,ASM_A2_730,ASM_A2_740,ASM_A2_750,ASM_A2_760,ASM_A2_770,ASM_A2_780,ASM_A2_790,ASM_A2_800,");
                sqlstr.Append("ASM_A2_810,ASM_A2_820,ASM_A2_830,ASM_A2_840,ASM_A2_850,ASM_A2_860,ASM_A2_870,ASM_A2_880,ASM_A2_890,ASM_A2_900,");
                sqlstr.Append("ASM_A2_910,ASM_A2_920,ASM_A2_930,ASM_A2_940,");
                // The fixed list ends with a comma after ASM_A2_940, so sysFields[0] must supply
                // at least one column for the statement to parse; the same holds for sysFields[1]
                // after the last value.
                sqlstr.Append(sysFields[0] + " )");

                sqlstr.Append(" VALUES (");
                // The new id becomes ASM_A2_10. It is reused for the ASM_R23 link row and returned
                // as resultNum.
                int id = DataUtils.GetMaxId("ASM_A2", "ASM_A2_10");
                msAst.dic6 = "116001"; //状态为保存
                // Values map to columns by position: id to ASM_A2_10, assetCode to _20,
                // assetOriCode to _30, purchaseId to _35 and imgGuid to _40, then one column per
                // value in steps of 10. So the session user lands in ASM_A2_190 and dic6 in
                // ASM_A2_360.
                sqlstr.Append("'" + id + "',");
                // Fields escaped with Replace directly must be non-null. A null throws, and the
                // outer catch returns -990 before anything is written.
                sqlstr.Append("'" + msAst.assetCode.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.assetOriCode.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.purchaseId.Replace("'", "''") + "',");
                sqlstr.Append("'" + SqlEscape(msAst.imgGuid) + "',");//附件
                sqlstr.Append("'" + msAst.assetName.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.assetTypeNum.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.effect.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.category.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.quantity.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.useDeptId.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.useUserId.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.status.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.tempStatus.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.isExpand.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.isSignature.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.adminDeptId.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.addMode.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.exitMode.Replace("'", "''") + "',");

                // The creation stamp is the logged-in user plus today's date, in ASM_A2_190 and
                // ASM_A2_200.
                sqlstr.Append("'" + SqlEscape(user.UserId) + "',");
                sqlstr.Append("'" + DateLib.GetSysCurDateTime(FormatType.date) + "',");

                sqlstr.Append("'" + msAst.standard.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.serialNo.Replace("'", "''") + "',");
                // The update stamp takes updateUserId from msAst, not from the session. It goes
                // through SqlEscape, so a null stores an empty value.
                sqlstr.Append("'" + SqlEscape(msAst.updateUserId) + "',");
                sqlstr.Append("'" + DateLib.GetSysCurDateTime(FormatType.date) + "',");
                sqlstr.Append("'" + msAst.measureUnit.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.addressId.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.assetOriWorth.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.oriWorthDesc.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.insDt.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.supplierId.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.auditStatus.Replace("'", "''") + "',");

                sqlstr.Append("'" + msAst.dic2.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.dic3.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.dic4.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.dic5.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.dic6.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.dic7.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.dic8.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.dic9.Replace("'", "''") + "',");

                sqlstr.Append("'" + msAst.drawDt.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.date1.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.date2.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.date3.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.date4.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.date5.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.date6.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.date7.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.date8.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.date9.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.purchaseDt.Replace("'", "''") + "',");

                sqlstr.Append("'" + msAst.assetPurpose.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.brand.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.factoryName.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.providerName.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.depreciationDt.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.memo.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str7.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str8.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str9.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str10.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str11.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str12.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str13.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str14.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str15.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str16.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str17.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str18.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str19.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str20.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str21.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str22.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str23.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str24.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str25.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str26.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str27.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str28.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.str29.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num0.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num1.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num2.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num3.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num4.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num5.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num6.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num7.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num8.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.num9.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.int0.Replace("'", "''") + "',");
                // ASM_A2_910 always receives the literal 0; no msAst field is read for it.
                sqlstr.Append("'" + "0" + "',");
                sqlstr.Append("'" + msAst.int2.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.int3.Replace("'", "''") + "',");
                sqlstr.Append("'" + msAst.int4.Replace("'", "''") + "',");
                sqlstr.Append(sysFields[1] + ")");
                arlist.Add(sqlstr.ToString());
                sqlstr.Clear();
                //---添加单据临时状态的数据
                sqlstr.Append(" insert into asm_r23(asm_r23_10,asm_r23_20) ");
                // The link row ties the new asset id (asm_r23_10) to the bill id taken from
                // baseMeno1 (asm_r23_20). DeleteInStore and DeleteTempAsset use this pair to find
                // the asset's link.
                sqlstr.Append(" values (" + id + ",'" + SqlEscape(msAst.baseMeno1) + "')");
                arlist.Add(sqlstr.ToString());
                sqlstr.Clear();

                // Both inserts are sent together in one list. rowCount > 0 is taken as success.
                int rowCount = DataAccessor.ExecuteNonQuery(arlist);
                arlist = null;
                if (rowCount > 0)
                {
                    try
                    {
                        // Attachments are copied only when imgGuid is set. saveImageTemp's result
                        // is overwritten just below, so only an exception from it changes the
                        // outcome; that is reported as -990 even though both inserts have already
                        // run.
                        if (!string.IsNullOrEmpty(msAst.imgGuid))
                        {
                            //资产附件暂时保存表中
                            msr = saveImageTemp(msAst.imgGuid, id.ToString());
                        }
                        //执行成功
                        msr.resultNum = id.ToString();
                        msr.resultMsg = "保存成功！";
                        // baseMeno1 and baseMeno2 return the asset code and status on success, and
                        // "0" on every failure path.
                        msr.baseMeno1 = msAst.assetCode;
                        msr.baseMeno2 = msAst.status;
                    }
                    catch (Exception ex)
                    {
                        msr.resultNum = "-990";
                        msr.resultMsg = ex.Message;
                        msr.baseMeno1 = "0";
                        msr.baseMeno2 = "0";
                    }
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
                msr.resultNum = "-990";
                msr.resultMsg = ex.Message;
                msr.baseMeno1 = "0";
                msr.baseMeno2 = "0";
            }
            return msr;
        }
    }
}
