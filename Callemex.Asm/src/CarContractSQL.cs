/*
 * Reads and writes tenancy contracts (ASM_J9) and their rent records (ASM_J11) by building T-SQL
 * text and handing it to DataAccessor. Each save entry point goes to an add or an update,
 * depending on whether the id in str10 is empty. An add takes its new key from DataUtils.GetMaxId
 * and stamps audit columns with the session's LoginUser and the DateLib clock. Statements that
 * must go together are collected in a list and passed in a single ExecuteNonQuery call. The
 * contract status in ASM_J9_30 follows its rent records: adding a rent moves it from '170001' to
 * '170002', and deleting the last rent moves it back. Write methods report failure through
 * MsResult codes (-990 missing input, -1 nothing affected, -999 exception), while read methods
 * return DataTables or filled message objects and pass exceptions on to the caller.
 */
using System;
using Callemex.Interface;
using System.Data;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;
using System.Text;

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// Keeps no instance state, so each call stands alone. Every write path except updateCarRent
    /// and DeleteCarRent casts HttpContext.Current.Session["LogUserInfo"] to LoginUser, so it needs
    /// a web request whose session holds a logged-in user. Without one, the session lookup or
    /// user.UserId throws, and the method's catch turns that into a -999 result.
    /// </summary>
    public class CarContractSQL:ICarContract
    {
        /// <summary>
        /// Doubles every single quote, so the value can sit inside the '...' literal that the
        /// caller writes around it. For example, O'Neil becomes O''Neil. A null input stays null,
        /// and StringBuilder.Append(null) adds nothing, so the column gets the empty literal ''.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Produces a complete SQL token, quotes included, for columns that may be empty. Null or
        /// "" yields the bare word null. Otherwise the value is quoted with its inner quotes
        /// doubled, so "12" yields '12'. Because of this, callers put no quotes of their own around
        /// a SqlNum value.
        /// </summary>
        private static string SqlNum(string value)
        {
            return string.IsNullOrEmpty(value) ? "null" : "'" + value.Replace("'", "''") + "'";
        }
        /// <summary>
        /// Turns a comma-separated id string into a quoted IN-list body. The input must not be
        /// null, because Split is called on it directly. Empty items stay as empty literals, so
        /// "1,,2" gives '1','','2'.
        /// </summary>
        private static string SqlIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // Trims spaces, then strips quotes the caller may already have added, then escapes
                // and re-quotes. Tracing " 'a'" gives "'a'", then "a", then "'a'". So "3, 'a',7"
                // becomes '3','a','7'.
                parts[i] = "'" + parts[i].Trim().Trim('\'').Replace("'", "''") + "'";
            }
            return string.Join(",", parts);
        }
        #region 执行出租合同接口
        /// <summary>
        /// 保存合同信息
        /// </summary>
        /// <param name="msContract"></param>
        /// <returns>成功：MsResult.resultNum返回合同的唯一Id；失败：MsResult.resultNum返回错误编号，并将错误描述记住MsResult.resultMsg中</returns>
        public Callemex.Message.MsResult SaveContractOfTenancy(MsContractOfTenancy msContract)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();

            // A null message is rejected with -990 before any database work is done.
            if (msContract == null)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = "缺少要保存的司机信息！";
            }
            else
            {
                // A non-empty str10 is taken as the key of an existing ASM_J9 row, so the contract
                // is updated. Otherwise a new row and a new id are created.
                if (!string.IsNullOrEmpty(msContract.str10))
                {
                    msResult = updateContractOfTenancy(msContract);
                }
                else
                {
                    msResult = addContractOfTenancy(msContract);
                }
            }
            return msResult;
        }
        /// <summary>
        /// 新增出租合同信息
        /// </summary>
        /// <param name="msContract">出租合同信息</param>
        /// <returns></returns>
        private Callemex.Message.MsResult addContractOfTenancy(MsContractOfTenancy msContract)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                StringBuilder stb_Sql = new StringBuilder();
                List<string> contractBuilder = new List<string>();
                // The logged-in user supplies both creator and modifier ids. curDate supplies both
                // the creation and modification times, so a new row starts with the two pairs
                // equal.
                LoginUser user = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                string curDate = DateLib.GetSysCurDateTime(Utils.FormatType.second);   // 系统当前时间
                //生成合同编号
                CommonCodeInterface commonInterface = new CommonCodeInterface();
                string contractCode = string.Empty; //合同编码
                // CreateCode returns an XML element and ParseCode turns it into the contract code
                // string. That string is stored in ASM_J9_20 and also returned to the caller in
                // baseMeno1.
                System.Xml.Linq.XElement xml = commonInterface.CreateCode("052023");
                contractCode = commonInterface.ParseCode(xml);
                //获取合同除了sta_id、reg_dat、mod_id、mod_dat字段外的字段及字段类型
                string[] sysFields = SessionExt.GetSysFieldSQL("ASM_J9");
                //获取最新的合同编码ID
                int maxId = DataUtils.GetMaxId("ASM_J9", "ASM_J9_10");
                //生成插入合同信息SQL语句
                stb_Sql.Append("insert into ASM_J9 (");
                // The column names here and the values appended below are matched purely by
                // position. Adding, removing or reordering a column means changing both lists in
                // step, or values land in the wrong columns.
                stb_Sql.Append("ASM_J9_10,ASM_J9_20,ASM_J9_30,ASM_J9_40,ASM_J9_50,");
                stb_Sql.Append("ASM_J9_60,ASM_J9_70,ASM_J9_80,ASM_J9_90,ASM_J9_100,");
                stb_Sql.Append("ASM_J9_105,ASM_J9_110,ASM_J9_120,ASM_J9_130,ASM_J9_140,");
                stb_Sql.Append("ASM_J9_150,ASM_J9_160,ASM_J9_170,ASM_J9_180,ASM_J9_190,");
                stb_Sql.Append("ASM_J9_200,ASM_J9_210,ASM_J9_220,ASM_J9_230,ASM_J9_240,");
                stb_Sql.Append("ASM_J9_250,ASM_J9_260,ASM_J9_270,ASM_J9_280,ASM_J9_290,");
                stb_Sql.Append("ASM_J9_300,ASM_J9_310,ASM_J9_320,ASM_J9_330,ASM_J9_340,");
                stb_Sql.Append("ASM_J9_350,ASM_J9_360,ASM_J9_370,ASM_J9_380,ASM_J9_390,");
                stb_Sql.Append("ASM_J9_400,ASM_J9_410,ASM_J9_420,ASM_J9_430,ASM_J9_440,");
                stb_Sql.Append("ASM_J9_450,ASM_J9_460,");
                // Index 0 of the session system-field pair is appended to the column list and
                // index 1 closes the values list (see the last values line). The two must describe
                // the same columns in the same order.
                stb_Sql.Append(sysFields[0]);
                stb_Sql.Append(")");
                stb_Sql.Append("values ( ");
                // The new id goes in unquoted as a number. The generated contract code that
                // follows is quoted.
                stb_Sql.Append(maxId.ToString()).Append(",'");
                stb_Sql.Append(contractCode).Append("','");
                // Every new contract starts with ASM_J9_30 = '170001'. addCarRent only advances a
                // contract whose status is exactly this value.
                stb_Sql.Append("170001").Append("','");  // 合同状态
                stb_Sql.Append(SqlStr(msContract.str40)).Append("',");
                // SqlNum columns have no surrounding quotes in the template. An empty str50
                // becomes SQL null here, while a value such as 7 becomes '7'.
                stb_Sql.Append(SqlNum(msContract.str50)).Append(",'");
                // These free-text columns go through Common.ClearSpecialChar with
                // ReplaceType.special instead of SqlStr, and the template supplies the surrounding
                // quotes.
                stb_Sql.Append(Common.ClearSpecialChar(msContract.str60, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msContract.str70, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msContract.str80, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(SqlNum(msContract.str90)).Append(",");
                stb_Sql.Append(SqlNum(msContract.str100)).Append(",");
                stb_Sql.Append(SqlNum(msContract.str105)).Append(",'");
                // A null or empty SqlStr value is written as '' rather than as SQL null.
                stb_Sql.Append(SqlStr(msContract.str110)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str120)).Append("',");
                stb_Sql.Append(SqlNum(msContract.str130)).Append(",");
                stb_Sql.Append(SqlNum(msContract.str140)).Append(",");
                stb_Sql.Append(SqlNum(msContract.str150)).Append(",");
                stb_Sql.Append(SqlNum(msContract.str160)).Append(",'");
                stb_Sql.Append(Common.ClearSpecialChar(msContract.str170, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msContract.str180, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msContract.str190, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msContract.str200, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str210)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str220)).Append("','");
                // ASM_J9_230 is always written as '-1' on insert. The update statement never
                // changes it.
                stb_Sql.Append("-1','");
                stb_Sql.Append(Common.ClearSpecialChar(msContract.str240, Utils.ReplaceType.special)).Append("','");
                // These four values fill ASM_J9_250 through ASM_J9_280 in the order user, time,
                // user, time. Only the 270/280 pair is refreshed by updateContractOfTenancy, so
                // 250/260 keep the creator and creation time.
                stb_Sql.Append(user.UserId).Append("','");
                stb_Sql.Append(curDate).Append("','");
                stb_Sql.Append(user.UserId).Append("','");
                stb_Sql.Append(curDate).Append("',");
                stb_Sql.Append(SqlNum(msContract.str290)).Append(",");
                stb_Sql.Append(SqlNum(msContract.str300)).Append(",");
                stb_Sql.Append(SqlNum(msContract.str310)).Append(",'");
                stb_Sql.Append(SqlStr(msContract.str320)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str330)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str340)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str350)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str360)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str370)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str380)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str390)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str400)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str410)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str420)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str430)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str440)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str450)).Append("','");
                stb_Sql.Append(SqlStr(msContract.str460)).Append("',");
                stb_Sql.Append(sysFields[1]).Append(")");
                // The contract insert is the first statement in the list, so it comes before the
                // driver-link inserts that use maxId as their contract key.
                contractBuilder.Add(stb_Sql.ToString());
                stb_Sql.Clear();
                // 保存出租合同司机信息
                if (!string.IsNullOrEmpty(msContract.msrcontractdriver.str20))
                {
                    // The driver field is a comma-separated id list, in the same format
                    // GetMsContractOfTenancy builds. With maxId 31 and "5,8", two rows are queued:
                    // (31,5) and (31,8). Each id is appended as written, without quotes or
                    // trimming.
                    string[] teams = msContract.msrcontractdriver.str20.Split(','); // 司机ID存储分割字符串
                    for (int i = 0; i < teams.Length; i++)
                    {
                        stb_Sql.Append(" INSERT INTO ASM_J12(ASM_J12_10,ASM_J12_20)");
                        stb_Sql.Append(" VALUES (").Append(maxId.ToString()).Append(",").Append(teams[i]).Append(")");
                        contractBuilder.Add(stb_Sql.ToString());
                        stb_Sql.Clear();
                    }
                }
                // When a car id is present, that car's ASM_J1_90 is set to '157001' in the same
                // batch as the contract.
                if (!string.IsNullOrEmpty(msContract.str90)) // 需要修改车辆状态
                {
                    stb_Sql.Append(" UPDATE ASM_J1 SET ASM_J1_90='157001' WHERE ASM_J1_10=").Append(msContract.str90);
                    contractBuilder.Add(stb_Sql.ToString());
                    stb_Sql.Clear();
                }
                // All queued statements go in one call, and any positive return counts as success.
                // On that result the method reports the new id rather than a row count.
                int num = DataAccessor.ExecuteNonQuery(contractBuilder);
                stb_Sql = null;
                contractBuilder = null;
                sysFields = null;
                if (num > 0)
                {
                    // resultNum carries the new ASM_J9_10 key and baseMeno1 carries the generated
                    // code, so the caller can show both without reading the row back.
                    msResult.resultNum = maxId.ToString();
                    msResult.baseMeno1 = contractCode;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                // Any exception, including a missing session user, becomes -999 with the
                // exception's message. Nothing is rethrown.
                msResult.resultNum = "-999";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 修改合同信息
        /// </summary>
        /// <param name="msContract"></param>
        /// <returns></returns>
        private Callemex.Message.MsResult updateContractOfTenancy(MsContractOfTenancy msContract)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                // If baseMeno1 holds a change code, InsertContractChangeHistory runs next and its
                // INSERT…SELECT executes at once. The snapshot therefore copies the row as it was
                // before the update below runs.
                StringBuilder stb_Sql = new StringBuilder();
                // 如果是变更，插入合同变更历史，变更编码放在baseMeno1里
                if (!string.IsNullOrEmpty(msContract.baseMeno1))
                {
                    // 插入合同变更历史表
                    msResult = InsertContractChangeHistory(msContract);
                }
                // 修改出租合同信息
                List<string> contractBuilder = new List<string>();
                // The update's modifier columns come from the session user and the current time,
                // just as in addContractOfTenancy.
                LoginUser user = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                string curDate = DateLib.GetSysCurDateTime(Utils.FormatType.second);   // 系统当前时间
                // Every editable column is rewritten from the message, including the status
                // ASM_J9_30. ASM_J9_20, 230, 250 and 260 are left out, so the contract code, the
                // fixed -1 and the creator fields keep their inserted values.
                stb_Sql.Append("update ASM_J9 set ");
                stb_Sql.Append(" ASM_J9_30='").Append(msContract.str30).Append("',");
                stb_Sql.Append(" ASM_J9_40='").Append(msContract.str40).Append("',");
                // Numeric-style columns are written bare. An empty value becomes null, and 12 is
                // written as 12 without quotes, unlike the quoted form SqlNum gives on insert.
                stb_Sql.Append(" ASM_J9_50=").Append(string.IsNullOrEmpty(msContract.str50) ? "null" : msContract.str50).Append(",");
                stb_Sql.Append(" ASM_J9_60='").Append(Common.ClearSpecialChar(msContract.str60, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J9_70='").Append(Common.ClearSpecialChar(msContract.str70, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J9_80='").Append(Common.ClearSpecialChar(msContract.str80, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J9_90=").Append(string.IsNullOrEmpty(msContract.str90) ? "null" : msContract.str90).Append(",");
                stb_Sql.Append(" ASM_J9_100=").Append(string.IsNullOrEmpty(msContract.str100) ? "null" : msContract.str100).Append(",");
                stb_Sql.Append(" ASM_J9_105=").Append(string.IsNullOrEmpty(msContract.str105) ? "null" : msContract.str105).Append(",");
                stb_Sql.Append(" ASM_J9_110='").Append(msContract.str110).Append("',");
                stb_Sql.Append(" ASM_J9_120='").Append(msContract.str120).Append("',");
                stb_Sql.Append(" ASM_J9_130=").Append(string.IsNullOrEmpty(msContract.str130) ? "null" : msContract.str130).Append(",");
                stb_Sql.Append(" ASM_J9_140=").Append(string.IsNullOrEmpty(msContract.str140) ? "null" : msContract.str140).Append(",");
                stb_Sql.Append(" ASM_J9_150=").Append(string.IsNullOrEmpty(msContract.str150) ? "null" : msContract.str150).Append(",");
                stb_Sql.Append(" ASM_J9_160=").Append(string.IsNullOrEmpty(msContract.str160) ? "null" : msContract.str160).Append(",");
                stb_Sql.Append(" ASM_J9_170='").Append(Common.ClearSpecialChar(msContract.str170, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J9_180='").Append(Common.ClearSpecialChar(msContract.str180, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J9_190='").Append(Common.ClearSpecialChar(msContract.str190, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J9_200='").Append(Common.ClearSpecialChar(msContract.str200, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J9_210='").Append(msContract.str210).Append("',");
                stb_Sql.Append(" ASM_J9_220='").Append(msContract.str220).Append("',");
                stb_Sql.Append(" ASM_J9_240='").Append(Common.ClearSpecialChar(msContract.str240, Utils.ReplaceType.special)).Append("',");
                // Only the modifier id and modification time (270/280) are refreshed. The creator
                // pair stays as it was inserted.
                stb_Sql.Append(" ASM_J9_270='").Append(user.UserId).Append("',");
                stb_Sql.Append(" ASM_J9_280='").Append(curDate).Append("',");
                stb_Sql.Append(" ASM_J9_290=").Append(string.IsNullOrEmpty(msContract.str290) ? "null" : msContract.str290).Append(",");
                stb_Sql.Append(" ASM_J9_300=").Append(string.IsNullOrEmpty(msContract.str300) ? "null" : msContract.str300).Append(",");
                stb_Sql.Append(" ASM_J9_310=").Append(string.IsNullOrEmpty(msContract.str310) ? "null" : msContract.str310).Append(",");
                stb_Sql.Append(" ASM_J9_320='").Append(msContract.str320).Append("',");
                stb_Sql.Append(" ASM_J9_330='").Append(msContract.str330).Append("',");
                stb_Sql.Append(" ASM_J9_340='").Append(msContract.str340).Append("',");
                stb_Sql.Append(" ASM_J9_350='").Append(msContract.str350).Append("',");
                stb_Sql.Append(" ASM_J9_360='").Append(msContract.str360).Append("',");
                stb_Sql.Append(" ASM_J9_370='").Append(msContract.str370).Append("',");
                stb_Sql.Append(" ASM_J9_380='").Append(msContract.str380).Append("',");
                stb_Sql.Append(" ASM_J9_390='").Append(msContract.str390).Append("',");
                stb_Sql.Append(" ASM_J9_400='").Append(msContract.str400).Append("',");
                stb_Sql.Append(" ASM_J9_410='").Append(msContract.str410).Append("',");
                stb_Sql.Append(" ASM_J9_420='").Append(msContract.str420).Append("',");
                stb_Sql.Append(" ASM_J9_430='").Append(msContract.str430).Append("',");
                stb_Sql.Append(" ASM_J9_440='").Append(msContract.str440).Append("',");
                stb_Sql.Append(" ASM_J9_450='").Append(msContract.str450).Append("',");
                stb_Sql.Append(" ASM_J9_460='").Append(msContract.str460).Append("' ");
                // The row is matched on str10, the key that sent this call to the update branch in
                // SaveContractOfTenancy.
                stb_Sql.Append(" where ASM_J9_10='").Append(msContract.str10).Append("'");
                contractBuilder.Add(stb_Sql.ToString());
                stb_Sql.Clear();
                // 保存出租合同司机信息
                stb_Sql.Append(" DELETE FROM ASM_J12 WHERE ASM_J12_10=").Append(msContract.str10);
                // All driver links for the contract are deleted before the re-inserts, so the
                // saved list replaces the old one rather than adding to it. An empty driver field
                // therefore leaves the contract with no drivers.
                contractBuilder.Add(stb_Sql.ToString());
                stb_Sql.Clear();
                if (!string.IsNullOrEmpty(msContract.msrcontractdriver.str20))
                {
                    string[] teams = msContract.msrcontractdriver.str20.Split(',');
                    for (int i = 0; i < teams.Length; i++)
                    {
                        stb_Sql.Append(" INSERT INTO ASM_J12(ASM_J12_10,ASM_J12_20)");
                        // On update the existing contract key str10 takes the place that maxId has
                        // on insert.
                        stb_Sql.Append(" VALUES (").Append(msContract.str10).Append(",").Append(teams[i]).Append(")");
                        contractBuilder.Add(stb_Sql.ToString());
                        stb_Sql.Clear();
                    }
                }
                // As on insert, naming a car queues the ASM_J1_90 = '157001' update in the same
                // batch.
                if (!string.IsNullOrEmpty(msContract.str90)) // 需要修改车辆状态
                {
                    stb_Sql.Append(" UPDATE ASM_J1 SET ASM_J1_90='157001' WHERE ASM_J1_10=").Append(msContract.str90);
                    contractBuilder.Add(stb_Sql.ToString());
                    stb_Sql.Clear();
                }
                int num = DataAccessor.ExecuteNonQuery(contractBuilder);
                stb_Sql = null;
                contractBuilder = null;
                if (num > 0)
                {
                    // On success the existing id is returned. baseMeno1 is not set here, unlike
                    // the add path.
                    msResult.resultNum = msContract.str10;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 添加合同更历史
        /// </summary>
        /// <param name="msContract"></param>
        /// <returns></returns>
        private Callemex.Message.MsResult InsertContractChangeHistory(MsContractOfTenancy msContract)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                StringBuilder stb_Sql = new StringBuilder();
                // The snapshot row gets its own key from GetMaxId on ASM_J20, separate from the
                // contract's key.
                string[] sysFields = SessionExt.GetSysFieldSQL("ASM_J20");
                int maxId = DataUtils.GetMaxId("ASM_J20", "ASM_J20_10");
                LoginUser user = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                string curDate = DateLib.GetSysCurDateTime(Utils.FormatType.second);   // 系统当前时间
                // 添加合同变更历史表
                stb_Sql.Append(" insert into ASM_J20 (");
                // The columns map by position. ASM_J20_10 takes maxId, ASM_J20_20…460 take
                // ASM_J9_20…460, and 470/480/490 take the change code, user id and time. ASM_J9_10
                // itself is not copied.
                stb_Sql.Append(" ASM_J20_10, ASM_J20_20, ASM_J20_30, ASM_J20_40, ASM_J20_50, ASM_J20_60, ");
                stb_Sql.Append(" ASM_J20_70, ASM_J20_80, ASM_J20_90, ASM_J20_100, ASM_J20_105,ASM_J20_110, ");
                stb_Sql.Append(" ASM_J20_120, ASM_J20_130, ASM_J20_140, ASM_J20_150, ASM_J20_160,ASM_J20_170,");
                stb_Sql.Append(" ASM_J20_180, ASM_J20_190, ASM_J20_200, ASM_J20_210, ASM_J20_220,ASM_J20_230,");
                stb_Sql.Append(" ASM_J20_240, ASM_J20_250, ASM_J20_260, ASM_J20_270, ASM_J20_280, ASM_J20_290, ");
                stb_Sql.Append(" ASM_J20_300, ASM_J20_310, ASM_J20_320, ASM_J20_330, ASM_J20_340, ASM_J20_350, ");
                stb_Sql.Append(" ASM_J20_360, ASM_J20_370, ASM_J20_380, ASM_J20_390, ASM_J20_400, ASM_J20_410,");
                stb_Sql.Append(" ASM_J20_420, ASM_J20_430, ASM_J20_440, ASM_J20_450, ASM_J20_460, ASM_J20_470, ");
                stb_Sql.Append(" ASM_J20_480, ASM_J20_490,").Append(sysFields[0]).Append(")");
                stb_Sql.Append(" select ").Append(maxId).Append(",");
                stb_Sql.Append(" ASM_J9_20, ASM_J9_30, ASM_J9_40, ASM_J9_50, ASM_J9_60, ASM_J9_70, ASM_J9_80,");
                stb_Sql.Append(" ASM_J9_90, ASM_J9_100, ASM_J9_105, ASM_J9_110, ASM_J9_120, ASM_J9_130, ASM_J9_140,");
                stb_Sql.Append(" ASM_J9_150, ASM_J9_160, ASM_J9_170, ASM_J9_180, ASM_J9_190, ASM_J9_200, ASM_J9_210, ");
                stb_Sql.Append(" ASM_J9_220, ASM_J9_230, ASM_J9_240, ASM_J9_250, ASM_J9_260, ASM_J9_270, ASM_J9_280,");
                stb_Sql.Append(" ASM_J9_290, ASM_J9_300, ASM_J9_310, ASM_J9_320, ASM_J9_330, ASM_J9_340, ASM_J9_350,");
                stb_Sql.Append(" ASM_J9_360, ASM_J9_370, ASM_J9_380, ASM_J9_390, ASM_J9_400, ASM_J9_410, ASM_J9_420,");
                stb_Sql.Append(" ASM_J9_430, ASM_J9_440, ASM_J9_450, ASM_J9_460, ");
                // The change code from baseMeno1 is stored quoted in ASM_J20_470.
                stb_Sql.Append(" '").Append(msContract.baseMeno1).Append("',");
                stb_Sql.Append(" '").Append(user.UserId).Append("',");
                stb_Sql.Append(" '").Append(curDate).Append("',");
                // The SELECT reads from ASM_J9 filtered on str10, so exactly the current row is
                // copied. If no row matches, nothing is inserted, num is 0, and the result is -1.
                stb_Sql.Append(sysFields[1]).Append(" from ASM_J9 WHERE ASM_J9_10=").Append(msContract.str10);
                // Runs on its own at once, outside the statement list the update builds. That is
                // why the snapshot sees the pre-update values.
                int num = DataAccessor.ExecuteNonQuery(stb_Sql.ToString());
                stb_Sql.Clear();
                stb_Sql = null;
                sysFields = null;
                user = null;
                if (num > 0)
                {
                    // On success resultNum holds the number of rows copied, normally 1, not an id.
                    msResult.resultNum = num.ToString();    // 新增记录数
                    msResult.resultMsg = "合同历史添加成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "合同历史添加失败！";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 根据合同Id删除合同信息
        /// </summary>
        /// <param name="contractId"></param>
        /// <returns></returns>
        public Callemex.Message.MsResult DeleteContractOfTenancy(string contractId)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                if (!string.IsNullOrEmpty(contractId))
                {
                    List<string> listSql = new List<string>();
                    // "3,4" becomes '3','4', so each IN clause below compares against quoted ids.
                    contractId = SqlIdList(contractId);
                    // 先删除出租合同附件
                    string sqlStr = "DELETE FROM ASM_J10 WHERE ASM_J10_20 in (" + contractId + ")";
                    // Rows in ASM_J10, ASM_J11 and ASM_J12 that point at the contracts are queued
                    // before the master delete. This way no child row is left referring to a
                    // removed contract.
                    listSql.Add(sqlStr);
                    // 再删除出租合同收款记录
                    sqlStr = "DELETE FROM ASM_J11 WHERE ASM_J11_20 in (" + contractId + ")";
                    listSql.Add(sqlStr);
                    // 先删除出租合同司机Reflect
                    sqlStr = "DELETE FROM ASM_J12 WHERE ASM_J12_10 in (" + contractId + ")";
                    listSql.Add(sqlStr);
                    // 再删除出租合同Master
                    sqlStr = "DELETE FROM ASM_J9 WHERE ASM_J9_10 in (" + contractId + ")";
                    listSql.Add(sqlStr);
                    // All four deletes go in one call. Any positive return counts as success.
                    int num = DataAccessor.ExecuteNonQuery(listSql);
                    listSql.Clear();
                    listSql = null;
                    if (num > 0)
                    {
                        // resultNum is the fixed "1" however many contracts or child rows were
                        // removed.
                        msResult.resultNum = "1";   // 删除的记录数
                        msResult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    // An empty or null id is rejected with -990 before any SQL is built.
                    msResult.resultNum = "-990";    //缺少Id
                    msResult.resultMsg = "缺少要删除的合同的Id！";
                }

            }
            catch (Exception e)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 根据条件获取出租合同信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetContractOfTenancy(MsQuery msquery)
        {
            try
            {
                DataTable dtContract = null;
                // The base condition " 1=1 " lets the caller's text start with " and …". For
                // example, " and $$str20$$ like '%A%'" becomes " 1=1  and ASM_J9_20 like '%A%'".
                string queryText = " 1=1 "; //查询条件
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    queryText += msquery.queryText;
                    // Each $$name$$ placeholder is replaced with its column name. Text outside the
                    // placeholders goes into the WHERE clause as given.
                    queryText = queryText.Replace("$$str20$$", "ASM_J9_20");   // 合同编号
                    queryText = queryText.Replace("$$str30$$", "ASM_J9_30");    //合同状态
                    queryText = queryText.Replace("$$str40$$", "ASM_J9_40");   // 客户名称
                    queryText = queryText.Replace("$$str110$$", "ASM_J9_110");   // 合同开始时间
                    queryText = queryText.Replace("$$str120$$", "ASM_J9_120");   // 合同结束时间
                    queryText = queryText.Replace("$$chepai$$", "ASM_J1_100");   // 车辆牌照
                    queryText = queryText.Replace("$$model$$", "ASM_J1_60");   // 车辆型号
                }

                //查询出租合同表SQL语句
                string selectSql = " SELECT ASM_J9_10, ASM_J9_20, ASM_J9_30, ASM_J9_40, ASM_J9_50, ASM_J9_60, ASM_J9_70, "
                                + " ASM_J9_80, ASM_J9_90, ASM_J9_100, ASM_J9_105, ASM_J9_110, ASM_J9_120, ASM_J9_130, "
                                + " ASM_J9_140, ASM_J9_150, ASM_J9_160, ASM_J9_170, ASM_J9_180, ASM_J9_190, ASM_J9_200, "
                                + " ASM_J9_210, ASM_J9_220, ASM_J9_230, ASM_J9_240, ASM_J9_250, ASM_J9_260, ASM_J9_270, "
                                + " ASM_J9_280, ASM_J9_290, ASM_J9_300, ASM_J9_310, ASM_J9_320, ASM_J9_330, ASM_J9_340, "
                                + " ASM_J9_350, ASM_J9_360, ASM_J9_370, ASM_J9_380, ASM_J9_390, ASM_J9_400, ASM_J9_410, "
                                + " ASM_J9_420, ASM_J9_430, ASM_J9_440, ASM_J9_450, ASM_J9_460, ASM_J1_100,ASM_J1_60, "
                                + " ASM_J1_340,A1.BAS_A1_40 AS str30Name,J18.ASM_J18_30 AS str50Name "  //车辆的车牌、型号、颜色
                                + " FROM ASM_J9 J9 "
                                + " INNER JOIN ASM_J1 J1 ON J1.ASM_J1_10=J9.ASM_J9_90 "
                                + " INNER JOIN BAS_A1 A1 ON A1.BAS_A1_30=J9.ASM_J9_30 "
                                + " INNER JOIN ASM_J18 J18 ON J18.ASM_J18_10=J9.ASM_J9_50 "
                                + " WHERE " + queryText;
                // Because all three joins are inner, a contract with no matching ASM_J1, BAS_A1 or
                // ASM_J18 row is left out of the list. Only the first table of the result set is
                // returned.
                dtContract = DataAccessor.ExecuteDataSet(selectSql).Tables[0];
                return dtContract;
            }
            catch (Exception e)
            {
                // Errors reach the caller as exceptions, not as MsResult codes.
                throw e;
            }
        }
        /// <summary>
        /// 根据合同Id获合同信息
        /// </summary>
        /// <param name="contractId">合同Id</param>
        /// <returns></returns>
        public MsContractOfTenancy GetMsContractOfTenancy(string contractId)
        {
            try
            {
                // Stays null when contractId is empty, in which case neither query runs.
                MsContractOfTenancy msContract = null;
                if (!string.IsNullOrEmpty(contractId))
                {
                    // 查询合同主要信息
                    string selectSql = " SELECT ASM_J9_10, ASM_J9_20, ASM_J9_30, ASM_J9_40, ASM_J9_50, ASM_J9_60, ASM_J9_70, "
                                + " ASM_J9_80, ASM_J9_90, ASM_J9_100, ASM_J9_105, ASM_J9_110, ASM_J9_120, ASM_J9_130, "
                                + " ASM_J9_140, ASM_J9_150, ASM_J9_160, ASM_J9_170, ASM_J9_180, ASM_J9_190, ASM_J9_200, "
                                + " ASM_J9_210, ASM_J9_220, ASM_J9_230, ASM_J9_240, ASM_J9_250, ASM_J9_260, ASM_J9_270, "
                                + " ASM_J9_280, ASM_J9_290, ASM_J9_300, ASM_J9_310, ASM_J9_320, ASM_J9_330, ASM_J9_340, "
                                + " ASM_J9_350, ASM_J9_360, ASM_J9_370, ASM_J9_380, ASM_J9_390, ASM_J9_400, ASM_J9_410, "
                                + " ASM_J9_420, ASM_J9_430, ASM_J9_440, ASM_J9_450, ASM_J9_460,J18.ASM_J18_30 AS str50Name, "
                                + "  J1.ASM_J1_100+' '+J1.ASM_J1_60+' '+J1.ASM_J1_340 AS carInfo "
                                + " FROM ASM_J9 "
                                + " LEFT JOIN ASM_J18 J18 ON J18.ASM_J18_10=ASM_J9_50"
                                + " LEFT JOIN ASM_J1 J1 ON J1.ASM_J1_10=ASM_J9_90"
                                + " WHERE ASM_J9_10=" + contractId;
                    // The LEFT JOINs keep the contract even without a car or ASM_J18 match. With
                    // no car row, the concatenated carInfo is NULL under SQL Server's default null
                    // handling and reads back as an empty string.
                    DataTable dt = DataAccessor.ExecuteDataSet(selectSql).Tables[0];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // If several rows were returned, each one overwrites msContract, so the
                        // last row wins.
                        foreach (DataRow dr in dt.Rows)
                        {
                            msContract = new MsContractOfTenancy();
                            msContract.str10 = dr["ASM_J9_10"].ToString();
                            msContract.str20 = dr["ASM_J9_20"].ToString();
                            msContract.str30 = dr["ASM_J9_30"].ToString();
                            msContract.str40 = dr["ASM_J9_40"].ToString();
                            msContract.str50 = dr["ASM_J9_50"].ToString();
                            msContract.str50Name = dr["str50Name"].ToString();
                            msContract.str60 = dr["ASM_J9_60"].ToString();
                            msContract.str70 = dr["ASM_J9_70"].ToString();
                            msContract.str80 = dr["ASM_J9_80"].ToString();
                            msContract.str90 = dr["ASM_J9_90"].ToString();
                            msContract.str90Info = dr["carInfo"].ToString();
                            msContract.str100 = dr["ASM_J9_100"].ToString();
                            msContract.str105 = dr["ASM_J9_105"].ToString();
                            msContract.str110 = dr["ASM_J9_110"].ToString();
                            msContract.str120 = dr["ASM_J9_120"].ToString();
                            msContract.str130 = dr["ASM_J9_130"].ToString();
                            msContract.str140 = dr["ASM_J9_140"].ToString();
                            msContract.str150 = dr["ASM_J9_150"].ToString();
                            msContract.str160 = dr["ASM_J9_160"].ToString();
                            msContract.str170 = dr["ASM_J9_170"].ToString();
                            msContract.str180 = dr["ASM_J9_180"].ToString();
                            msContract.str190 = dr["ASM_J9_190"].ToString();
                            msContract.str200 = dr["ASM_J9_200"].ToString();
                            msContract.str210 = dr["ASM_J9_210"].ToString();
                            msContract.str220 = dr["ASM_J9_220"].ToString();
                            msContract.str230 = dr["ASM_J9_230"].ToString();
                            msContract.str240 = dr["ASM_J9_240"].ToString();
                            msContract.str250 = dr["ASM_J9_250"].ToString();
                            msContract.str260 = dr["ASM_J9_260"].ToString();
                            msContract.str270 = dr["ASM_J9_270"].ToString();
                            msContract.str280 = dr["ASM_J9_280"].ToString();
                            msContract.str290 = dr["ASM_J9_290"].ToString();
                            msContract.str300 = dr["ASM_J9_300"].ToString();
                            msContract.str310 = dr["ASM_J9_310"].ToString();
                            msContract.str320 = dr["ASM_J9_320"].ToString();
                            msContract.str330 = dr["ASM_J9_330"].ToString();
                            msContract.str340 = dr["ASM_J9_340"].ToString();
                            msContract.str350 = dr["ASM_J9_350"].ToString();
                            msContract.str360 = dr["ASM_J9_360"].ToString();
                            msContract.str370 = dr["ASM_J9_370"].ToString();
                            msContract.str380 = dr["ASM_J9_380"].ToString();
                            msContract.str390 = dr["ASM_J9_390"].ToString();
                            msContract.str400 = dr["ASM_J9_400"].ToString();
                            msContract.str410 = dr["ASM_J9_410"].ToString();
                            msContract.str420 = dr["ASM_J9_420"].ToString();
                            msContract.str430 = dr["ASM_J9_430"].ToString();
                            msContract.str440 = dr["ASM_J9_440"].ToString();
                            msContract.str450 = dr["ASM_J9_450"].ToString();
                            msContract.str460 = dr["ASM_J9_460"].ToString();
                        }
                    }
                    else
                    {
                        // If no contract row is found, an empty object is still returned, so the
                        // driver list below has something to attach to.
                        msContract = new MsContractOfTenancy();
                    }
                    // 查询合同对应的司机
                    selectSql = " SELECT ASM_J12_10,ASM_J12_20,ASM_J19_30 FROM ASM_J12 INNER JOIN ASM_J19 ON ASM_J19_10=ASM_J12_20 WHERE ASM_J12_10=" + contractId;
                    // The inner join keeps only links whose driver exists in ASM_J19, which
                    // supplies the name in ASM_J19_30.
                    IDataReader reader = DataAccessor.ExecuteReader(selectSql);
                    try
                    {
                        string driverList = string.Empty;
                        string driverNames = string.Empty;
                        while (reader.Read())
                        {
                            // The ids and names are built as parallel comma lists. Rows (5,A) and
                            // (8,B) give "5,8" and "A,B", and the id list is the format the save
                            // methods split on commas.
                            driverList += string.IsNullOrEmpty(driverList) ? reader["ASM_J12_20"].ToString() : "," + reader["ASM_J12_20"].ToString();
                            driverNames += string.IsNullOrEmpty(driverNames) ? reader["ASM_J19_30"].ToString() : "," + reader["ASM_J19_30"].ToString();
                        }
                        MsRContractDriver msDriver = new MsRContractDriver();
                        msDriver.str20 = driverList;
                        msDriver.str30Name = driverNames;
                        msContract.msrcontractdriver = msDriver;
                        // The reader is closed on the normal path. The finally block disposes it
                        // again so it is also released when Read or a field access throws.
                        reader.Close();
                        reader.Dispose();
                    }
                    finally
                    {
                        if (reader != null) reader.Dispose();
                    }
                }
                return msContract;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 根据条件获取车辆信息和合同信息（选择状态=157001时不可用的车辆）
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetCarJoinContractForCarSelect(MsQuery msquery)
        {
            StringBuilder stb_Sql = new StringBuilder();
            SysRightInterface msinter = new SysRightInterface();
            LoginUser user = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string dataScope = msinter.SysMenuDataRight(user, msquery.menuId, "1");
            // queryText filters cars in ASM_J1, while queryRent filters which contracts count as
            // occupying a car. Each starts as " 1=1 " so fragments can begin with " and".
            string queryText = " 1=1 ";
            string queryRent = " 1=1 ";
            if (!string.IsNullOrEmpty(msquery.queryText))
            {
                queryText += msquery.queryText;
                queryText = queryText.Replace("$$carNumber$$", "ASM_J1_100");   // 车辆牌照
                queryText = queryText.Replace("$$carState$$", "ASM_J1_90");   // 车辆状态
                queryText = queryText.Replace("$$model$$", "ASM_J1_60");   // 车辆型号
                queryText = queryText.Replace("$$color$$", "ASM_J1_340");   // 车辆颜色
            }
            // baseMeno1 carries the rental-window condition. For example, " and
            // $$outcardate$$<='x'" becomes " 1=1  and ASM_J9_110<='x'" inside the subquery.
            if (!string.IsNullOrEmpty(msquery.baseMeno1))
            {
                queryRent += msquery.baseMeno1;
                queryRent = queryRent.Replace("$$outcardate$$", "ASM_J9_110");   // 实际出车时间
                queryRent = queryRent.Replace("$$returncardate$$", "ASM_J9_120");//实际还车时间
            }
            stb_Sql.Append(" SELECT ");
            // Each column is aliased strNNN after its ASM_J1 suffix, so ASM_J1_100 comes back as
            // str100.
            stb_Sql.Append("ASM_J1.ASM_J1_10 as str10,ASM_J1.ASM_J1_20 as str20,");
            stb_Sql.Append("ASM_J1.ASM_J1_30 as str30,ASM_J1.ASM_J1_35 as str35,ASM_J1.ASM_J1_40 as str40,");
            stb_Sql.Append("ASM_J1.ASM_J1_50 as str50,ASM_J1.ASM_J1_60 as str60,");
            stb_Sql.Append("ASM_J1.ASM_J1_70 as str70,ASM_J1.ASM_J1_80 as str80,");
            stb_Sql.Append("ASM_J1.ASM_J1_90 as str90,ASM_J1.ASM_J1_100 as str100,");
            stb_Sql.Append("ASM_J1.ASM_J1_110 as str110,ASM_J1.ASM_J1_120 as str120,");
            stb_Sql.Append("ASM_J1.ASM_J1_130 as str130,ASM_J1.ASM_J1_140 as str140,");
            stb_Sql.Append("ASM_J1.ASM_J1_150 as str150,ASM_J1.ASM_J1_160 as str160,");
            stb_Sql.Append("ASM_J1.ASM_J1_170 as str170,ASM_J1.ASM_J1_180 as str180,");
            stb_Sql.Append("ASM_J1.ASM_J1_190 as str190,ASM_J1.ASM_J1_200 as str200,");
            stb_Sql.Append("ASM_J1.ASM_J1_210 as str210,ASM_J1.ASM_J1_220 as str220,");
            stb_Sql.Append("ASM_J1.ASM_J1_230 as str230,ASM_J1.ASM_J1_240 as str240,");
            stb_Sql.Append("ASM_J1.ASM_J1_250 as str250,ASM_J1.ASM_J1_260 as str260,");
            stb_Sql.Append("ASM_J1.ASM_J1_270 as str270,ASM_J1.ASM_J1_280 as str280,");
            stb_Sql.Append("ASM_J1.ASM_J1_290 as str290,ASM_J1.ASM_J1_300 as str300,");
            stb_Sql.Append("ASM_J1.ASM_J1_310 as str310,ASM_J1.ASM_J1_320 as str320,");
            stb_Sql.Append("ASM_J1.ASM_J1_330 as str330,ASM_J1.ASM_J1_340 as str340,");
            stb_Sql.Append("ASM_J1.ASM_J1_350 as str350,ASM_J1.ASM_J1_360 as str360,");
            stb_Sql.Append("ASM_J1.ASM_J1_370 as str370,ASM_J1.ASM_J1_380 as str380,");
            stb_Sql.Append("ASM_J1.ASM_J1_390 as str390,ASM_J1.ASM_J1_400 as str400,");
            stb_Sql.Append("ASM_J1.ASM_J1_410 as str410,ASM_J1.ASM_J1_420 as str420,");
            stb_Sql.Append("ASM_J1.ASM_J1_430 as str430,ASM_J1.ASM_J1_440 as str440,");
            stb_Sql.Append("ASM_J1.ASM_J1_450 as str450,ASM_J1.ASM_J1_460 as str460,");
            stb_Sql.Append("ASM_J1.ASM_J1_470 as str470,ASM_J1.ASM_J1_480 as str480,");
            stb_Sql.Append("ASM_J1.ASM_J1_490 as str490,ASM_J1.ASM_J1_500 as str500,");
            stb_Sql.Append("ASM_J1.ASM_J1_510 as str510,ASM_J1.ASM_J1_520 as str520,");
            stb_Sql.Append("ASM_J1.ASM_J1_530 as str530,ASM_J1.ASM_J1_540 as str540,");
            stb_Sql.Append("ASM_J1.ASM_J1_550 as str550,ASM_J1.ASM_J1_560 as str560,");
            stb_Sql.Append("ASM_J1.ASM_J1_570 as str570,ASM_J1.ASM_J1_580 as str580,");
            stb_Sql.Append("ASM_J1.ASM_J1_590 as str590,ASM_J1.ASM_J1_600 as str600,");
            stb_Sql.Append("ASM_J1.ASM_J1_610 as str610,ASM_J1.ASM_J1_620 as str620,");
            stb_Sql.Append("ASM_J1.ASM_J1_630 as str630,ASM_J1.ASM_J1_640 as str640,");
            stb_Sql.Append("ASM_J1.ASM_J1_650 as str650,ASM_J1.ASM_J1_660 as str660,");
            stb_Sql.Append(" ASM_J1.ASM_J1_670 as str670,ASM_J1.ASM_J1_680 as str680,");
            stb_Sql.Append(" ASM_J1.ASM_J1_690 as str690,ASM_J1.ASM_J1_700 as str700,");
            stb_Sql.Append(" ASM_J1.ASM_J1_710 as str710,ASM_J1.ASM_J1_720 as str720,");
            stb_Sql.Append(" ASM_J1.ASM_J1_730 as str730,ASM_J1.ASM_J1_740 as str740,");
            stb_Sql.Append(" ASM_J1.ASM_J1_750 as str750,ASM_J1.ASM_J1_760 as str760,");
            stb_Sql.Append(" ASM_J1.ASM_J1_770 as str770,ASM_J1.ASM_J1_780 as str780,");
            stb_Sql.Append(" ASM_J1.ASM_J1_790 as str790,ASM_J1.ASM_J1_800 as str800,");
            stb_Sql.Append(" ASM_J1.ASM_J1_810 as str810,ASM_J1.ASM_J1_820 as str820,");
            stb_Sql.Append(" ASM_J1.ASM_J1_830 as str830,ASM_J1.ASM_J1_840 as str840,");
            // The lookup joins add display names alongside the code columns they resolve, for
            // example str90name for the ASM_J1_90 value.
            stb_Sql.Append("A1.SYS_A2_20 as str30name,A2.SYS_A2_20 as str35name,J.ASM_J19_30 as str40name,");
            stb_Sql.Append("B1.BAS_A1_40 as str70name,B2.BAS_A1_40 as str80name,B3.BAS_A1_40 as str90name,");
            stb_Sql.Append("B4.BAS_A1_40 as str200name,B5.BAS_A1_40 as str390name,");
            stb_Sql.Append("ASM_A1_10,ASM_A1_20,ASM_A1_50 ");
            stb_Sql.Append(" FROM ASM_J1 ");
            // All joins are LEFT, so a car without a lookup match is still listed with a null
            // name.
            stb_Sql.Append(" LEFT JOIN SYS_A2 A1 ON A1.SYS_A2_10=ASM_J1_30 ");
            stb_Sql.Append(" LEFT JOIN SYS_A2 A2 ON A2.SYS_A2_10=ASM_J1_35 ");
            stb_Sql.Append(" LEFT JOIN ASM_J19 J ON J.ASM_J19_10=ASM_J1_40 ");
            stb_Sql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_J1_70 ");
            stb_Sql.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30=ASM_J1_80 ");
            stb_Sql.Append(" LEFT JOIN BAS_A1 B3 ON B3.BAS_A1_30=ASM_J1_90 ");
            stb_Sql.Append(" LEFT JOIN BAS_A1 B4 ON B4.BAS_A1_30=ASM_J1_200 ");
            stb_Sql.Append(" LEFT JOIN BAS_A1 B5 ON B5.BAS_A1_30=ASM_J1_390 ");
            stb_Sql.Append(" LEFT JOIN ASM_A1 ON ASM_A1_10=ASM_J1_20 ");
            stb_Sql.Append(" WHERE ").Append(queryText);
            // A car is dropped if any contract matching queryRent has it in ASM_J9_90. With no
            // baseMeno1 the condition is just 1=1, so every car named by any contract is excluded.
            stb_Sql.Append(" and ").Append("ASM_J1_10 NOT IN ( SELECT ASM_J9_90 FROM ASM_J9 WHERE ASM_J9_90 IS NOT NULL AND (")
                .Append(queryRent).Append("))");
            DataTable dtCarContact = new DataTable();
            try
            {
                // Only the first table is returned. An exception is rethrown rather than yielding
                // an empty table.
                dtCarContact = DataAccessor.ExecuteDataSet(stb_Sql.ToString()).Tables[0];
                stb_Sql.Clear();
                stb_Sql = null;
            }
            catch (Exception e)
            {
                throw e;
            }
            return dtCarContact;
        }
        #endregion


        #region 车辆出租单接口
        /// <summary>
        /// Routes like SaveContractOfTenancy: null gives -990, a non-empty str10 updates ASM_J11,
        /// and otherwise a new rent row is inserted.
        /// </summary>
        public MsResult SaveCarRent(MsCarRent msRent)
        {
            MsResult msResult = new MsResult();
            if (msRent == null)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = "缺少要保存的司机信息！";
            }
            else
            {
                if (!string.IsNullOrEmpty(msRent.str10))
                {
                    msResult = updateCarRent(msRent);
                }
                else
                {
                    msResult = addCarRent(msRent);
                }
            }
            return msResult;
        }
        private MsResult addCarRent(MsCarRent msRent)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder stb_Sql = new StringBuilder();
                List<string> listSql = new List<string>();
                //获取车辆流水账除了sta_id、reg_dat、mod_id、mod_dat字段外的字段及字段类型
                string[] sysFields = SessionExt.GetSysFieldSQL("ASM_J11");
                //获取最新的车辆流水账Id
                int maxId = DataUtils.GetMaxId("ASM_J11", "ASM_J11_10");
                //生成插入车辆流水账信息SQL语句
                stb_Sql.Append("insert into ASM_J11 (");
                // As with the contract insert, the columns and the values below are matched only
                // by position, and sysFields[0] and sysFields[1] must correspond.
                stb_Sql.Append("ASM_J11_10,ASM_J11_20,ASM_J11_30,ASM_J11_40,ASM_J11_50,");
                stb_Sql.Append("ASM_J11_60,ASM_J11_70,ASM_J11_80,ASM_J11_90,ASM_J11_100,");
                stb_Sql.Append("ASM_J11_110,ASM_J11_120,ASM_J11_130,ASM_J11_140,ASM_J11_150,");
                stb_Sql.Append("ASM_J11_160,ASM_J11_170,ASM_J11_180,ASM_J11_190,ASM_J11_200,");
                stb_Sql.Append("ASM_J11_210,ASM_J11_220,ASM_J11_230,ASM_J11_240,ASM_J11_250,");
                stb_Sql.Append("ASM_J11_260,ASM_J11_270,ASM_J11_280,ASM_J11_290,ASM_J11_300,");
                stb_Sql.Append("ASM_J11_310,ASM_J11_320,ASM_J11_330,ASM_J11_340,ASM_J11_350,");
                stb_Sql.Append("ASM_J11_360,ASM_J11_370,ASM_J11_380,ASM_J11_390,");
                stb_Sql.Append(sysFields[0]).Append(")");
                stb_Sql.Append("values ( ");
                // Only the id is unquoted. Every other value, even numeric ones, is written as a
                // quoted string, and empty input becomes '' rather than null.
                stb_Sql.Append(maxId.ToString()).Append(",'");
                // str20 is the contract key. The status batch below looks up ASM_J9_10 with this
                // same value.
                stb_Sql.Append(SqlStr(msRent.str20)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msRent.str30, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str40)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str50)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str60)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str70)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msRent.str80, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str90)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str100)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str110)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str120)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str130)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str140)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str150)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str160)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str170)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str180)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msRent.str190, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msRent.str200, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msRent.str210, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str220)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str230)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str240)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str250)).Append("','");
                stb_Sql.Append(Common.ClearSpecialChar(msRent.str260, Utils.ReplaceType.special)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str270)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str280)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str290)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str300)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str310)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str320)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str330)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str340)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str350)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str360)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str370)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str380)).Append("','");
                stb_Sql.Append(SqlStr(msRent.str390)).Append("',");
                stb_Sql.Append(sysFields[1]).Append(")");
                listSql.Add(stb_Sql.ToString());
                stb_Sql.Clear();
                // 修改合同状态
                stb_Sql.Append(" declare @contractstate varchar(10) ");
                // The T-SQL batch reads the contract's status into a variable and changes it only
                // if it is '170001'. A contract at '170001' becomes '170002', and any other status
                // is left alone, so a second rent makes no change.
                stb_Sql.Append(" select @contractstate=ASM_J9_30 from ASM_J9 where ASM_J9_10='").Append(SqlStr(msRent.str20)).Append("'");
                stb_Sql.Append(" if @contractstate='170001' ");
                stb_Sql.Append(" update ASM_J9 set ASM_J9_30='170002' where  ASM_J9_10='").Append(SqlStr(msRent.str20)).Append("'");
                listSql.Add(stb_Sql.ToString());
                // The rent insert comes before the status batch in the list, and both go in one
                // call.
                int num = DataAccessor.ExecuteNonQuery(listSql);
                stb_Sql = null;
                listSql = null;
                sysFields = null;
                if (num > 0)
                {
                    // On success resultNum is the new ASM_J11_10 key.
                    msResult.resultNum = maxId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }
        private MsResult updateCarRent(MsCarRent msRent)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder stb_Sql = new StringBuilder();
                List<string> listSql = new List<string>();
                //生成修改车辆流水账信息SQL语句
                stb_Sql.Append("update ASM_J11 set ");
                // Every column except the key is rewritten from the message, with the same
                // escaping choice per column as the insert.
                stb_Sql.Append(" ASM_J11_20='").Append(SqlStr(msRent.str20)).Append("',");
                stb_Sql.Append(" ASM_J11_30='").Append(Common.ClearSpecialChar(msRent.str30, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J11_40='").Append(SqlStr(msRent.str40)).Append("',");
                stb_Sql.Append(" ASM_J11_50='").Append(SqlStr(msRent.str50)).Append("',");
                stb_Sql.Append(" ASM_J11_60='").Append(SqlStr(msRent.str60)).Append("',");
                stb_Sql.Append(" ASM_J11_70='").Append(SqlStr(msRent.str70)).Append("',");
                stb_Sql.Append(" ASM_J11_80='").Append(Common.ClearSpecialChar(msRent.str80, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J11_90='").Append(SqlStr(msRent.str90)).Append("',");
                stb_Sql.Append(" ASM_J11_100='").Append(SqlStr(msRent.str100)).Append("',");
                stb_Sql.Append(" ASM_J11_110='").Append(SqlStr(msRent.str110)).Append("',");
                stb_Sql.Append(" ASM_J11_120='").Append(SqlStr(msRent.str120)).Append("',");
                stb_Sql.Append(" ASM_J11_130='").Append(SqlStr(msRent.str130)).Append("',");
                stb_Sql.Append(" ASM_J11_140='").Append(SqlStr(msRent.str140)).Append("',");
                stb_Sql.Append(" ASM_J11_150='").Append(SqlStr(msRent.str150)).Append("',");
                stb_Sql.Append(" ASM_J11_160='").Append(SqlStr(msRent.str160)).Append("',");
                stb_Sql.Append(" ASM_J11_170='").Append(SqlStr(msRent.str170)).Append("',");
                stb_Sql.Append(" ASM_J11_180='").Append(SqlStr(msRent.str180)).Append("',");
                stb_Sql.Append(" ASM_J11_190='").Append(Common.ClearSpecialChar(msRent.str190, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J11_200='").Append(Common.ClearSpecialChar(msRent.str200, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J11_210='").Append(Common.ClearSpecialChar(msRent.str210, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J11_220='").Append(SqlStr(msRent.str220)).Append("',");
                stb_Sql.Append(" ASM_J11_230='").Append(SqlStr(msRent.str230)).Append("',");
                stb_Sql.Append(" ASM_J11_240='").Append(SqlStr(msRent.str240)).Append("',");
                stb_Sql.Append(" ASM_J11_250='").Append(SqlStr(msRent.str250)).Append("',");
                stb_Sql.Append(" ASM_J11_260='").Append(Common.ClearSpecialChar(msRent.str260, Utils.ReplaceType.special)).Append("',");
                stb_Sql.Append(" ASM_J11_270='").Append(SqlStr(msRent.str270)).Append("',");
                stb_Sql.Append(" ASM_J11_280='").Append(SqlStr(msRent.str280)).Append("',");
                stb_Sql.Append(" ASM_J11_290='").Append(SqlStr(msRent.str290)).Append("',");
                stb_Sql.Append(" ASM_J11_300='").Append(SqlStr(msRent.str300)).Append("',");
                stb_Sql.Append(" ASM_J11_310='").Append(SqlStr(msRent.str310)).Append("',");
                stb_Sql.Append(" ASM_J11_320='").Append(SqlStr(msRent.str320)).Append("',");
                stb_Sql.Append(" ASM_J11_330='").Append(SqlStr(msRent.str330)).Append("',");
                stb_Sql.Append(" ASM_J11_340='").Append(SqlStr(msRent.str340)).Append("',");
                stb_Sql.Append(" ASM_J11_350='").Append(SqlStr(msRent.str350)).Append("',");
                stb_Sql.Append(" ASM_J11_360='").Append(SqlStr(msRent.str360)).Append("',");
                stb_Sql.Append(" ASM_J11_370='").Append(SqlStr(msRent.str370)).Append("',");
                stb_Sql.Append(" ASM_J11_380='").Append(SqlStr(msRent.str380)).Append("',");
                stb_Sql.Append(" ASM_J11_390='").Append(SqlStr(msRent.str390)).Append("' ");
                // The row is matched on str10 as a quoted literal.
                stb_Sql.Append(" where ASM_J11_10='").Append(SqlStr(msRent.str10)).Append("'");
                listSql.Add(stb_Sql.ToString());
                stb_Sql.Clear();
                int num = DataAccessor.ExecuteNonQuery(listSql);
                stb_Sql = null;
                listSql = null;
                if (num > 0)
                {
                    // Unlike addCarRent, success returns the affected row count, so callers
                    // already hold the id in str10.
                    msResult.resultNum = num.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }
        public MsResult DeleteCarRent(string rentId)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (!string.IsNullOrEmpty(rentId))
                {
                    List<string> listSql = new List<string>();
                    StringBuilder stb_Sql = new StringBuilder();
                    // The delete is queued first so that it runs before the per-contract status
                    // checks in the same batch.
                    stb_Sql.Append("DELETE FROM ASM_J11 WHERE ASM_J11_10 in (" + rentId + ")");
                    listSql.Add(stb_Sql.ToString());
                    stb_Sql.Clear();   //还车时删除一个合同下最后一条车辆流水账，合同还应该改成”进行中“。
                    // This SELECT runs at once, before the queued DELETE, so it can still see the
                    // rows and learn their contracts. DISTINCT makes each contract checked only
                    // once.
                    DataTable dtRent = DataAccessor.ExecuteDataSet("SELECT DISTINCT ASM_J11_20 FROM ASM_J11 WHERE ASM_J11_10 in (" + SqlIdList(rentId) + ")").Tables[0];
                    string[] rents = new string[dtRent.Rows.Count];
                    for (int i = 0; i < rents.Length; i++)
                    {
                        // The contract ids are escaped because they are placed inside quoted
                        // literals below.
                        rents[i] = SqlStr(dtRent.Rows[i]["ASM_J11_20"].ToString());
                    }
                    for (int i = 0; i < rents.Length; i++)
                    {
                        // Say contract 42 has rent rows 7 and 9. Deleting "7" leaves row 9, so the
                        // status stays unchanged. Deleting "7,9" leaves none, so a status of
                        // '170002' goes back to '170001'.
                        stb_Sql.Append("declare @contractstate varchar(10)");
                        stb_Sql.Append(" select @contractstate=asm_J9_30 from asm_J9 where asm_J9_10='").Append(rents[i]).Append("'");
                        stb_Sql.Append(" if not exists (select ASM_J11_10 FROM ASM_J11 WHERE ASM_J11_20='")
                            .Append(rents[i]).Append("') and @contractstate='170002'");
                        stb_Sql.Append(" update ASM_J9 set ASM_J9_30='170001' where  ASM_J9_10='").Append(rents[i]).Append("'");
                        listSql.Add(stb_Sql.ToString());
                        stb_Sql.Clear();
                    }
                    // Statements run in list order, so the not-exists test sees the table after
                    // the delete.
                    int num = DataAccessor.ExecuteNonQuery(listSql);
                    stb_Sql.Clear();
                    listSql.Clear();
                    listSql = null;
                    if (num > 0)
                    {
                        // resultNum is the fixed "1" regardless of how many rows were removed.
                        msResult.resultNum = "1";   // 删除的记录数
                        msResult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    // An empty id is rejected with -990 before any SQL is built or run.
                    msResult.resultNum = "-990";    //缺少Id
                    msResult.resultMsg = "缺少要删除的合同的Id！";
                }

            }
            catch (Exception e)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }
        public DataTable GetCarRent(MsQuery msquery)
        {
            try
            {
                DataTable dtRent = null;
                // Uses the same " 1=1 " base and placeholder names as GetContractOfTenancy, but
                // the selected rows come from ASM_J11.
                string queryText = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    queryText += msquery.queryText;
                    queryText = queryText.Replace("$$str20$$", "ASM_J9_20");   // 合同编号
                    queryText = queryText.Replace("$$str30$$", "ASM_J9_30");//合同状态
                    queryText = queryText.Replace("$$str40$$", "ASM_J9_40");   // 客户名称
                    queryText = queryText.Replace("$$str110$$", "ASM_J9_110");   // 合同开始时间
                    queryText = queryText.Replace("$$str120$$", "ASM_J9_120");   // 合同结束时间
                    queryText = queryText.Replace("$$chepai$$", "ASM_J1_100");   // 车辆牌照
                    queryText = queryText.Replace("$$model$$", "ASM_J1_60");   // 车辆型号
                }
                string selectSql = " SELECT ASM_J11_10, ASM_J11_20, ASM_J11_30, ASM_J11_40, ASM_J11_50, ASM_J11_60, "
                                + " ASM_J11_70, ASM_J11_80, ASM_J11_90, ASM_J11_100, ASM_J11_110, ASM_J11_120, "
                                + " ASM_J11_130, ASM_J11_140, ASM_J11_150, ASM_J11_160, ASM_J11_170, ASM_J11_180, "
                                + " ASM_J11_190, ASM_J11_200, ASM_J11_210, ASM_J11_220, ASM_J11_230, ASM_J11_240, "
                                + " ASM_J11_250, ASM_J11_260, ASM_J11_270, ASM_J11_280, ASM_J11_290, ASM_J11_300, "
                                + " ASM_J11_310, ASM_J11_320, ASM_J11_330, ASM_J11_340, ASM_J11_350, ASM_J11_360, "
                                + " ASM_J11_370, ASM_J11_380, ASM_J11_390,J9.ASM_J9_20 AS contractCode "
                                + " FROM ASM_J11  "
                                + " LEFT JOIN ASM_J9 J9 ON J9.ASM_J9_10=ASM_J11_20 "
                                + " WHERE " + queryText;
                // The LEFT JOIN keeps rent rows even when no contract matches. Their contractCode
                // is then null.
                dtRent = DataAccessor.ExecuteDataSet(selectSql).Tables[0];
                return dtRent;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public MsCarRent GetMsCarRent(string rentId)
        {
            try
            {
                // Returns null both for an empty id and for an id with no row, unlike
                // GetMsContractOfTenancy, which returns an empty object when no row is found.
                MsCarRent msRent = null;
                // 查询出租单主要信息
                if (!string.IsNullOrEmpty(rentId))
                {
                    string selectSql = " SELECT ASM_J11_10, ASM_J11_20, ASM_J11_30, ASM_J11_40, ASM_J11_50, ASM_J11_60, "
                                + " ASM_J11_70, ASM_J11_80, ASM_J11_90, ASM_J11_100, ASM_J11_110, ASM_J11_120, "
                                + " ASM_J11_130, ASM_J11_140, ASM_J11_150, ASM_J11_160, ASM_J11_170, ASM_J11_180, "
                                + " ASM_J11_190, ASM_J11_200, ASM_J11_210, ASM_J11_220, ASM_J11_230, ASM_J11_240, "
                                + " ASM_J11_250, ASM_J11_260, ASM_J11_270, ASM_J11_280, ASM_J11_290, ASM_J11_300, "
                                + " ASM_J11_310, ASM_J11_320, ASM_J11_330, ASM_J11_340, ASM_J11_350, ASM_J11_360, "
                                + " ASM_J11_370, ASM_J11_380, ASM_J11_390 "
                                + " FROM ASM_J11  WHERE ASM_J11_10=" + rentId;
                    DataTable dt = DataAccessor.ExecuteDataSet(selectSql).Tables[0];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Each returned row replaces msRent, so with several matches the last row
                        // wins.
                        foreach (DataRow dr in dt.Rows)
                        {
                            msRent = new MsCarRent();
                            msRent.str10 = dr["ASM_J11_10"].ToString();
                            msRent.str20 = dr["ASM_J11_20"].ToString();
                            msRent.str30 = dr["ASM_J11_30"].ToString();
                            msRent.str40 = dr["ASM_J11_40"].ToString();
                            msRent.str50 = dr["ASM_J11_50"].ToString();
                            msRent.str60 = dr["ASM_J11_60"].ToString();
                            msRent.str70 = dr["ASM_J11_70"].ToString();
                            msRent.str80 = dr["ASM_J11_80"].ToString();
                            msRent.str90 = dr["ASM_J11_90"].ToString();
                            msRent.str100 = dr["ASM_J11_100"].ToString();
                            msRent.str110 = dr["ASM_J11_110"].ToString();
                            msRent.str120 = dr["ASM_J11_120"].ToString();
                            msRent.str130 = dr["ASM_J11_130"].ToString();
                            msRent.str140 = dr["ASM_J11_140"].ToString();
                            msRent.str150 = dr["ASM_J11_150"].ToString();
                            msRent.str160 = dr["ASM_J11_160"].ToString();
                            msRent.str170 = dr["ASM_J11_170"].ToString();
                            msRent.str180 = dr["ASM_J11_180"].ToString();
                            msRent.str190 = dr["ASM_J11_190"].ToString();
                            msRent.str200 = dr["ASM_J11_200"].ToString();
                            msRent.str210 = dr["ASM_J11_210"].ToString();
                            msRent.str220 = dr["ASM_J11_220"].ToString();
                            msRent.str230 = dr["ASM_J11_230"].ToString();
                            msRent.str240 = dr["ASM_J11_240"].ToString();
                            msRent.str250 = dr["ASM_J11_250"].ToString();
                            msRent.str260 = dr["ASM_J11_260"].ToString();
                            msRent.str270 = dr["ASM_J11_270"].ToString();
                            msRent.str280 = dr["ASM_J11_280"].ToString();
                            msRent.str290 = dr["ASM_J11_290"].ToString();
                            msRent.str300 = dr["ASM_J11_300"].ToString();
                            msRent.str310 = dr["ASM_J11_310"].ToString();
                            msRent.str320 = dr["ASM_J11_320"].ToString();
                            msRent.str330 = dr["ASM_J11_330"].ToString();
                            msRent.str340 = dr["ASM_J11_340"].ToString();
                            msRent.str350 = dr["ASM_J11_350"].ToString();
                            msRent.str360 = dr["ASM_J11_360"].ToString();
                            msRent.str370 = dr["ASM_J11_370"].ToString();
                            msRent.str380 = dr["ASM_J11_380"].ToString();
                            msRent.str390 = dr["ASM_J11_390"].ToString();
                        }
                    }
                }
                return msRent;
            }
            catch (Exception e)
            {
                // Errors reach the caller as exceptions rather than as MsResult codes.
                throw e;
            }
        }
        #endregion

    }
}
