/*
 * Saves, loads, lists and closes repair records in table ASM_J6, and mirrors each change on the
 * linked vehicle row in ASM_J1, whose key ASM_J1_10 is carried in the repair's str15 field. Every
 * write builds its SQL by string concatenation, queues the statements in a list and passes the
 * whole list to DataAccessor.ExecuteNonQuery, treating a positive return as success. Writes report
 * through MsResult codes: -990 for a missing argument, -1 when the call returns zero or less, and
 * -999 with the exception message when something throws. A save with ischeck "1" parks the
 * vehicle's ASM_J1_90 value in ASM_J1_580, and CarRepairEnd or DeleteCarRepair copies it back, so
 * the save and close/delete paths depend on each other. Read methods return DataSet or DataTable
 * results and rethrow database errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Message;
using System.Data;
using Callemex.Utils;
using Callemex.Asm.Message;
using System.Web;
using System.Xml.Linq;
using Callemex.Interface;
namespace Callemex.Asm
{
    /// <summary>
    /// Holds no fields, so each call works only from its arguments, the current HTTP session and
    /// the database.
    /// </summary>
    public class CarRepairSQL : ICarRepair
    {
        /// <summary>
        /// 保存MSCARREPAIR
        /// </summary>
        /// <param name="msRepair">MSCARREPAIR</param>
        /// <returns></returns>
        public MsResult SaveCarRepair(MsCarRepair msRepair)
        {
            MsResult msresult = new MsResult();
            // A null record stops here with -990, before any session or database access.
            if (null == msRepair)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = "缺少要保存的维修信息！";
            }
            else
            {
                // A non-empty str10 holds an existing ASM_J6_10 key, so that row is updated in
                // place. An empty one means a new row, whose key is allocated inside
                // addMsCarRepair.
                if (!string.IsNullOrEmpty(msRepair.str10))//更新
                {
                    msresult = this.updateMsCarRepair(msRepair);
                }
                else //新增
                {
                    msresult = this.addMsCarRepair(msRepair);
                }
            }
            return msresult;

        }

        /// <summary>
        /// ASM_J6 表的添加
        /// </summary>
        /// <param name="msrepair"></param>
        /// <returns></returns>
        private MsResult addMsCarRepair(MsCarRepair msrepair)
        {
           
            // Inserts one ASM_J6 row and then adjusts the linked ASM_J1 row. On success resultNum
            // carries the new ASM_J6_10 key rather than a row count.
            MsResult msresult = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                List<string> strSqlList = new List<string>();
                /////获取登录用户信息
                LoginUser UserInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                // The user loaded from the session must be present, because a null UserInfo makes
                // the later UserId reads throw, which ends as -999. The time is read once, so the
                // creation stamp ASM_J6_230 and the modification stamp ASM_J6_250 get the same
                // value.
                string currentDateTime = DateLib.GetSysCurDateTime(FormatType.second);
                CommonCodeInterface comcode = new CommonCodeInterface();
                string maxCode = string.Empty;
                // The code generator is asked for a serial under key 052015. ParseCode turns the
                // returned element into the plain text written to ASM_J6_20.
                XElement xel = comcode.CreateCode("052015");
                maxCode = comcode.ParseCode(xel);//切除结尾符的SQL流水ID   
                // strfields[0] is an extra column list and strfields[1] its matching values. Both
                // are spliced in after a trailing comma, so each must be non-empty and hold the
                // same number of entries in the same order.
                string[] strfields = SessionExt.GetSysFieldSQL("ASM_J6");
                // The new key comes from GetMaxId over ASM_J6_10. It is written as an unquoted
                // number and returned in resultNum on success.
                int assetrepairId = DataUtils.GetMaxId("ASM_J6", "ASM_J6_10");

                #region 生成插入SQL脚本
                // The 43 named columns are listed in the exact order in which the values are
                // appended below. Adding or moving a column means editing both sequences together.
                strSql.Append("insert into ASM_J6 (");
                strSql.Append("ASM_J6_10,ASM_J6_15,ASM_J6_20,ASM_J6_30,ASM_J6_40,");
                strSql.Append("ASM_J6_50,ASM_J6_60,ASM_J6_70,ASM_J6_80,ASM_J6_90,");
                strSql.Append("ASM_J6_100,ASM_J6_110,ASM_J6_120,ASM_J6_130,ASM_J6_140,");
                strSql.Append("ASM_J6_150,ASM_J6_160,ASM_J6_170,ASM_J6_180,ASM_J6_190,");
                strSql.Append("ASM_J6_200,ASM_J6_210,ASM_J6_220,ASM_J6_230,ASM_J6_240,");
                strSql.Append("ASM_J6_250,ASM_J6_260,ASM_J6_270,ASM_J6_280,ASM_J6_290,");
                strSql.Append("ASM_J6_300,ASM_J6_310,ASM_J6_320,ASM_J6_330,ASM_J6_340,");
                strSql.Append("ASM_J6_350,ASM_J6_360,ASM_J6_370,ASM_J6_380,ASM_J6_390,");
                strSql.Append("ASM_J6_400,ASM_J6_410,ASM_J6_420,");
                strSql.Append(strfields[0]);
                strSql.Append(")");
                strSql.Append("values ( ");
                // Quoting rule: text fields are wrapped in single quotes. str80, str170 to str190,
                // and str260 and str270 are written bare and become SQL null when empty, so when
                // filled they must hold numeric text.
                strSql.Append(assetrepairId.ToString()).Append(",'");
                strSql.Append(msrepair.str15).Append("','");
                strSql.Append(maxCode).Append("','");
                strSql.Append(msrepair.str30).Append("','");
                strSql.Append(msrepair.str40).Append("',");
                // ischeck sets ASM_J6_50: 089004 when it is "1", otherwise 089001. A null ischeck
                // throws at Equals and is reported as -999.
                if (msrepair.ischeck.Equals("1"))
                {
                    strSql.Append("'089004','");
                }
                else
                {
                    strSql.Append("'089001','");
                } 
                // ASM_J6_60 always starts as -1. updateMsCarRepair never writes this column.
                strSql.Append("-1','");
                // On insert only str70, str90 to str110, and str200 and str210 pass through
                // ClearSpecialChar. The other text fields are copied as given.
                strSql.Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str70, ReplaceType.special)).Append("',");
                strSql.Append(string.IsNullOrEmpty(msrepair.str80) ? "null" : msrepair.str80).Append(",'");
                strSql.Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str90, ReplaceType.special)).Append("','");
                strSql.Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str100, ReplaceType.special)).Append("','");
                strSql.Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str110, ReplaceType.special)).Append("','");
                strSql.Append(msrepair.str120).Append("','");
                strSql.Append(msrepair.str130).Append("','");
                strSql.Append(msrepair.str140).Append("','");
                strSql.Append(msrepair.str150).Append("','");
                strSql.Append(msrepair.str160).Append("',");
                strSql.Append(string.IsNullOrEmpty(msrepair.str170) ? "null" : msrepair.str170).Append(",");
                strSql.Append(string.IsNullOrEmpty(msrepair.str180) ? "null" : msrepair.str180).Append(",");
                strSql.Append(string.IsNullOrEmpty(msrepair.str190) ? "null" : msrepair.str190).Append(",'");
                strSql.Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str200, ReplaceType.special)).Append("','");
                strSql.Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str210, ReplaceType.special)).Append("','");
                // ASM_J6_220/230 and ASM_J6_240/250 both receive the current user and time, so a
                // new row starts with its creator and last editor equal.
                strSql.Append(UserInfo.UserId).Append("','");
                strSql.Append(currentDateTime).Append("','");
                strSql.Append(UserInfo.UserId).Append("','");
                strSql.Append(currentDateTime).Append("',");
                strSql.Append(string.IsNullOrEmpty(msrepair.str260) ? "null" : msrepair.str260).Append(",");
                strSql.Append(string.IsNullOrEmpty(msrepair.str270) ? "null" : msrepair.str270).Append(",'");
                strSql.Append(msrepair.str280).Append("','");
                strSql.Append(msrepair.str290).Append("','");
                strSql.Append(msrepair.str300).Append("','");
                strSql.Append(msrepair.str310).Append("','");
                strSql.Append(msrepair.str320).Append("','");
                strSql.Append(msrepair.str330).Append("','");
                strSql.Append(msrepair.str340).Append("','");
                strSql.Append(msrepair.str350).Append("','");
                strSql.Append(msrepair.str360).Append("','");
                strSql.Append(msrepair.str370).Append("','");
                strSql.Append(msrepair.str380).Append("','");
                strSql.Append(msrepair.str390).Append("','");
                strSql.Append(msrepair.str400).Append("','");
                strSql.Append(msrepair.str410).Append("','");
                strSql.Append(msrepair.str420).Append("',");
                // The value list ends with a comma before strfields[1], which matches the comma
                // after ASM_J6_420 in the column list.
                strSql.Append(strfields[1]).Append(")");

                // The builder is cleared after each statement so it can be reused for the next
                // entry in strSqlList.
                strSqlList.Add(strSql.ToString());
                strSql.Clear();

                // When ischeck is "1", the vehicle's current ASM_J1_90 is saved into ASM_J1_580
                // and ASM_J1_90 is set to 157008. This happens only while ASM_J1_580 is still null
                // or empty, so a second checked save does not overwrite the value parked first.
                if (msrepair.ischeck.Equals("1"))
                {
                    strSql.Append(" if exists (select ASM_J1_580 from ASM_J1 where (ASM_J1_580 is null or ASM_J1_580='') and");
                    strSql.Append(" ASM_J1_10='" + msrepair.str15 + "' )");
                    strSql.Append(" update ASM_J1 set ASM_J1_580=ASM_J1_90,ASM_J1_90='157008' where ASM_J1_10='" + msrepair.str15 + "'");
                    strSqlList.Add(strSql.ToString());
                    strSql.Clear();

                }

                //更新车辆状态
                strSql.Append(" update asm_j1 set asm_j1_700 = '1' where asm_j1_10 ='" + msrepair.str15 + "'");
                // Sets ASM_J1_700 to '1' on every insert. CarRepairEnd and DeleteCarRepair reset
                // it to an empty string.
                strSqlList.Add(strSql.ToString());
                strSql.Clear();

                #endregion

                // The two or three queued statements go to the database in one call. The return
                // value is only tested for being positive.
                int returnnum = DataAccessor.ExecuteNonQuery(strSqlList);

                strSql = null;
                strSqlList = null;
                strfields = null;
                UserInfo = null;
                // On success resultNum is the new key, not the affected row count.
                if (returnnum > 0)
                {
                    msresult.resultNum = assetrepairId.ToString();
                    msresult.resultMsg = "保存成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the session lookup, code generation or the
                // ischeck test, becomes -999 with its message. Nothing is rethrown.
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }

        /// <summary>
        /// ASM_J6 表的修改
        /// </summary>
        /// <param name="msrepair"></param>
        /// <returns></returns>
        private MsResult updateMsCarRepair(MsCarRepair msrepair)
        {
            // Overwrites most columns of the existing row keyed by str10. ASM_J6_20, ASM_J6_60 and
            // the creation stamps ASM_J6_220/230 keep their stored values, while ASM_J6_240/250
            // get the current user and time.
            MsResult msresult = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                List<string> strSqlList = new List<string>();
               
                /////获取登录用户信息
                LoginUser UserInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string currentDateTime = DateLib.GetSysCurDateTime(FormatType.second);

                #region 生成SQL脚本

                // The quoting rules follow addMsCarRepair, except that str170 is quoted and passed
                // through ClearSpecialChar, and str70 is written unchanged.
                strSql.Append("update ASM_J6 set ");
                strSql.Append(" ASM_J6_15='").Append(msrepair.str15).Append("',");
                strSql.Append(" ASM_J6_30='").Append(msrepair.str30).Append("',");
                strSql.Append(" ASM_J6_40='").Append(msrepair.str40).Append("',");
                // ASM_J6_50 is recomputed from ischeck on every update, so a save with ischeck
                // other than "1" writes 089001 whatever status was stored before.
                if (msrepair.ischeck.Equals("1"))
                {
                    strSql.Append(" ASM_J6_50='089004',");
                }
                else
                {
                    strSql.Append(" ASM_J6_50='089001',");
                }            
                strSql.Append(" ASM_J6_70='").Append(msrepair.str70).Append("',");
                strSql.Append(" ASM_J6_80=").Append(string.IsNullOrEmpty(msrepair.str80) ? "null" : msrepair.str80).Append(",");
                strSql.Append(" ASM_J6_90='").Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str90, ReplaceType.special)).Append("',");
                strSql.Append(" ASM_J6_100='").Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str100, ReplaceType.special)).Append("',");
                strSql.Append(" ASM_J6_110='").Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str110, ReplaceType.special)).Append("',");
                strSql.Append(" ASM_J6_120='").Append(msrepair.str120).Append("',");
                strSql.Append(" ASM_J6_130='").Append(msrepair.str130).Append("',");
                strSql.Append(" ASM_J6_140='").Append(msrepair.str140).Append("',"); 
                strSql.Append(" ASM_J6_150='").Append(msrepair.str150).Append("',");
                strSql.Append(" ASM_J6_160='").Append(msrepair.str160).Append("',");                
                strSql.Append(" ASM_J6_170='").Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str170, ReplaceType.special)).Append("',");
                strSql.Append(" ASM_J6_180=").Append(string.IsNullOrEmpty(msrepair.str180) ? "null" : msrepair.str180).Append(",");
                strSql.Append(" ASM_J6_190=").Append(string.IsNullOrEmpty(msrepair.str190) ? "null" : msrepair.str190).Append(",");
                strSql.Append(" ASM_J6_200='").Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str200, ReplaceType.special)).Append("',");
                strSql.Append(" ASM_J6_210='").Append(Callemex.Utils.Common.ClearSpecialChar(msrepair.str210, ReplaceType.special)).Append("',");
                strSql.Append(" ASM_J6_240='").Append(UserInfo.UserId).Append("',");
                strSql.Append(" ASM_J6_250='").Append(currentDateTime).Append("',");
                strSql.Append(" ASM_J6_260=").Append(string.IsNullOrEmpty(msrepair.str260) ? "null" : msrepair.str260).Append(",");
                strSql.Append(" ASM_J6_270=").Append(string.IsNullOrEmpty(msrepair.str270) ? "null" : msrepair.str270).Append(",");
                strSql.Append(" ASM_J6_280='").Append(msrepair.str280).Append("',");
                strSql.Append(" ASM_J6_290='").Append(msrepair.str290).Append("',");
                strSql.Append(" ASM_J6_300='").Append(msrepair.str300).Append("',");
                strSql.Append(" ASM_J6_310='").Append(msrepair.str310).Append("',");
                strSql.Append(" ASM_J6_320='").Append(msrepair.str320).Append("',");
                strSql.Append(" ASM_J6_330='").Append(msrepair.str330).Append("',"); 
                strSql.Append(" ASM_J6_340='").Append(msrepair.str340).Append("',");
                strSql.Append(" ASM_J6_350='").Append(msrepair.str350).Append("',");
                strSql.Append(" ASM_J6_360='").Append(msrepair.str360).Append("',");
                strSql.Append(" ASM_J6_370='").Append(msrepair.str370).Append("',");
                strSql.Append(" ASM_J6_380='").Append(msrepair.str380).Append("',"); 
                strSql.Append(" ASM_J6_390='").Append(msrepair.str390).Append("',");
                strSql.Append(" ASM_J6_400='").Append(msrepair.str400).Append("',");
                strSql.Append(" ASM_J6_410='").Append(msrepair.str410).Append("',");
                strSql.Append(" ASM_J6_420='").Append(msrepair.str420).Append("' ");
                // The key in the WHERE clause is quoted. SaveCarRepair routes here only when str10
                // is non-empty.
                strSql.Append(" where ASM_J6_10='").Append(msrepair.str10).Append("'");
                strSqlList.Add(strSql.ToString());
                strSql.Clear();            

                // This is the same guarded ASM_J1 step as in addMsCarRepair. ASM_J1_700 is not
                // touched on update.
                if (msrepair.ischeck.Equals("1"))
                {
                    strSql.Append(" if exists (select ASM_J1_580 from ASM_J1 where (ASM_J1_580 is null or ASM_J1_580='') and");
                    strSql.Append(" ASM_J1_10='" + msrepair.str15 + "' )");
                    strSql.Append(" update ASM_J1 set ASM_J1_580=ASM_J1_90,ASM_J1_90='157008' where ASM_J1_10='" + msrepair.str15 + "'");
                    strSqlList.Add(strSql.ToString());
                    strSql.Clear();

                }
                #endregion
                int returnnum = DataAccessor.ExecuteNonQuery(strSqlList);
                strSql = null;
                strSqlList = null;
                if (returnnum > 0)
                {
                    // Here resultNum carries the count returned by ExecuteNonQuery, not the record
                    // key as after an insert.
                    msresult.resultNum = returnnum.ToString();
                    msresult.resultMsg = "保存成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }
        /// <summary>
        /// 删除ASM_J6信息
        /// </summary>
        /// <param name="repairId">维修资产ID</param>
        /// <returns></returns>
        public MsResult DeleteCarRepair(string repairId)
        {
            // Loads the record first and branches on its stored ASM_J6_50 value to decide whether
            // the vehicle's parked ASM_J1_90 value must be restored.
            MsResult msresult = new MsResult();
            StringBuilder strSql = new StringBuilder();   
            // This lookup runs before the try block, so an id that long.Parse rejects throws
            // straight to the caller instead of yielding -999. An empty id returns null and
            // reaches the -990 branch below.
            MsCarRepair repair = GetMsCarRepairById(repairId);
            List<string> strSqlList = new List<string>();
            
            #region 生成删除SQL脚本

            try
            {
                // A non-empty id with no matching row leaves repair null. Reading repair.str50
                // then throws, and the catch reports -999.
                if (!string.IsNullOrEmpty(repairId))
                {
                    // Rows with a status other than 089002 or 089001, such as 089004 from a
                    // checked save, may still have a value parked in ASM_J1_580, so the restore
                    // step is queued. CarRepairEnd writes 089002 after restoring, and an unchecked
                    // save writes 089001 without parking anything.
                    if (repair.str50 != "089002" && repair.str50 != "089001")    //完成维修 并且没有取消维修
                    {
                        // repair.str10 is the key read back from the database, not the caller's
                        // string. With a comma list, only the last loaded row's key is used here.
                        strSql.Append("DELETE FROM ASM_J6 WHERE ASM_J6_10 IN (" + repair.str10 + ")");
                        strSqlList.Add(strSql.ToString());
                        strSql.Clear();

                        // Copies ASM_J1_580 back into ASM_J1_90 and empties ASM_J1_580, but only
                        // when something is parked. This undoes the parking step of a checked
                        // save.
                        strSql.Append(" if exists (select ASM_J1_580 from ASM_J1 where (ASM_J1_580 is not null and ASM_J1_580<>'') and");
                        strSql.Append(" ASM_J1_10='" + repair.str15 + "' )");
                        strSql.Append(" update ASM_J1 set ASM_J1_90=ASM_J1_580,asm_J1_580='' where ASM_J1_10='" + repair.str15 + "'");
                        strSqlList.Add(strSql.ToString());
                        strSql.Clear();

                        //更新车辆状态
                        strSql.Append(" update asm_j1 set asm_j1_700 = '' where asm_j1_10 ='" + repair.str15 + "'");
                        strSqlList.Add(strSql.ToString());
                        strSql.Clear();

                    }
                    else
                    {
                        // Both branches delete the row and clear ASM_J1_700; only the restore step
                        // differs.
                        strSql.Append("DELETE FROM ASM_J6 WHERE ASM_J6_10 IN (" + repair.str10 + ")");
                        strSqlList.Add(strSql.ToString());
                        strSql.Clear();
                        strSql.Append(" update asm_j1 set asm_j1_700 = '' where asm_j1_10 ='" + repair.str15 + "'");
                        strSqlList.Add(strSql.ToString());
                        strSql.Clear();
                    }


                    int returnnum = DataAccessor.ExecuteNonQuery(strSqlList);
                    strSql = null;
                    strSqlList = null;
                    if (returnnum > 0)
                    {
                        // A successful delete always reports 1, however many rows were affected.
                        msresult.resultNum = "1";
                        msresult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msresult.resultNum = "-1";
                        msresult.resultMsg = "删除失败！";
                    }
                       
                 }
                else
                {
                    // Reached only for a null or empty id. GetMsCarRepairById has already returned
                    // null for it without querying.
                    msresult.resultNum = "-990";
                    msresult.resultMsg = "缺少要删除的维修资产ID！";
                }

            }
            catch (Exception ex)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            #endregion
            return msresult;
        }
      

        /// <summary>
        /// 获取维修信息
        /// </summary>
        /// <param name="repairId">维修资产ID</param>
        /// <returns></returns>
        public MsCarRepair GetMsCarRepairById(string repairId)
        {
            try
            {
                // Stays null for an empty id or when no row matches, and is returned as null in
                // those cases.
                MsCarRepair mscarrepair = null;
                if (!string.IsNullOrEmpty(repairId))
                {
                    // Each comma-separated part of repairId is parsed with long.Parse and joined
                    // back, so "3,7" becomes IN (3,7). A non-numeric part throws FormatException
                    // before any query runs. ASM_J6_170 is resolved through a left join to ASM_J17
                    // for its name and id.
                    string strSql = " SELECT ASM_J6_10,ASM_J6_15, ASM_J6_20, ASM_J6_30, ASM_J6_40,"
                     + "ASM_J6_50, ASM_J6_60,  ASM_J6_70, ASM_J6_80, ASM_J6_90, ASM_J6_100, ASM_J6_110, "
                     + "ASM_J6_120, ASM_J6_130,  ASM_J6_140, ASM_J6_150, ASM_J6_160, ASM_J6_170, ASM_J6_180, "
                     + "ASM_J6_190, ASM_J6_200,  ASM_J6_210, ASM_J6_220, ASM_J6_230, ASM_J6_240, ASM_J6_250, "
                     + "ASM_J6_260, ASM_J6_270,  ASM_J6_280, ASM_J6_290, ASM_J6_300,"

                     + "ASM_J6_310, ASM_J6_320, ASM_J6_330,"
                     + "ASM_J6_340, ASM_J6_350, ASM_J6_360,"
                     + "ASM_J6_370, ASM_J6_380, ASM_J6_390,"
                     + "ASM_J6_400, ASM_J6_410,ASM_J6_420,"
                     + "ASM_J17.ASM_J17_20 AS CHANGJIA,"
                     + "ASM_J17.ASM_J17_10 AS CHANGJIAId "

                     + "FROM ASM_J6  "
                     + "left join ASM_J17 on ASM_J6.ASM_J6_170 = ASM_J17.ASM_J17_10  "
                     + "WHERE  "
                     + "ASM_J6_10 IN (" + string.Join(",", Array.ConvertAll(repairId.Split(','), long.Parse)) + ")";

                    DataTable dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Each row replaces the previous object, so when several ids match, only
                        // the last row in result order is returned.
                        foreach (DataRow dr in dt.Rows)
                        {
                            mscarrepair = new MsCarRepair();
                            // DBNull columns become empty strings through ToString.
                            mscarrepair.str10 = dr["ASM_J6_10"].ToString();
                            mscarrepair.str15 = dr["ASM_J6_15"].ToString();
                            mscarrepair.str20 = dr["ASM_J6_20"].ToString();
                            mscarrepair.str30 = dr["ASM_J6_30"].ToString();
                            mscarrepair.str40 = dr["ASM_J6_40"].ToString();
                            mscarrepair.str50 = dr["ASM_J6_50"].ToString();
                            mscarrepair.str60 = dr["ASM_J6_60"].ToString();
                            mscarrepair.str70 = dr["ASM_J6_70"].ToString();
                            mscarrepair.str80 = dr["ASM_J6_80"].ToString();
                            mscarrepair.str90 = dr["ASM_J6_90"].ToString();
                            mscarrepair.str100 = dr["ASM_J6_100"].ToString();
                            mscarrepair.str110 = dr["ASM_J6_110"].ToString();
                            mscarrepair.str120 = dr["ASM_J6_120"].ToString();
                            mscarrepair.str130 = dr["ASM_J6_130"].ToString();
                            mscarrepair.str140 = dr["ASM_J6_140"].ToString();
                            mscarrepair.str150 = dr["ASM_J6_150"].ToString();
                            mscarrepair.str160 = dr["ASM_J6_160"].ToString();
                            // str170 takes the joined ASM_J17_10 rather than ASM_J6_170 itself, so
                            // it is empty when no ASM_J17 row matches. str170Name carries
                            // ASM_J17_20.
                            mscarrepair.str170 = dr["CHANGJIAId"].ToString();
                            mscarrepair.str170Name = dr["CHANGJIA"].ToString();
                            mscarrepair.str180 = dr["ASM_J6_180"].ToString();
                            mscarrepair.str190 = dr["ASM_J6_190"].ToString();
                            mscarrepair.str200 = dr["ASM_J6_200"].ToString();
                            mscarrepair.str210 = dr["ASM_J6_210"].ToString();
                            mscarrepair.str220 = dr["ASM_J6_220"].ToString();
                            mscarrepair.str230 = dr["ASM_J6_230"].ToString();
                            mscarrepair.str240 = dr["ASM_J6_240"].ToString();
                            mscarrepair.str250 = dr["ASM_J6_250"].ToString();
                            mscarrepair.str260 = dr["ASM_J6_260"].ToString();
                            mscarrepair.str270 = dr["ASM_J6_270"].ToString();
                            mscarrepair.str280 = dr["ASM_J6_280"].ToString();
                            mscarrepair.str290 = dr["ASM_J6_290"].ToString();
                            mscarrepair.str300 = dr["ASM_J6_300"].ToString();
                            mscarrepair.str310 = dr["ASM_J6_310"].ToString();
                            mscarrepair.str320 = dr["ASM_J6_320"].ToString();
                            mscarrepair.str330 = dr["ASM_J6_330"].ToString();
                            mscarrepair.str340 = dr["ASM_J6_340"].ToString();
                            mscarrepair.str350 = dr["ASM_J6_350"].ToString();
                            mscarrepair.str360 = dr["ASM_J6_360"].ToString();
                            mscarrepair.str370 = dr["ASM_J6_370"].ToString();
                            mscarrepair.str380 = dr["ASM_J6_380"].ToString();
                            mscarrepair.str390 = dr["ASM_J6_390"].ToString();
                            mscarrepair.str400 = dr["ASM_J6_400"].ToString();
                            mscarrepair.str410 = dr["ASM_J6_410"].ToString();
                            mscarrepair.str420 = dr["ASM_J6_420"].ToString();
                        }
                    }
                }
                return mscarrepair;
            }
            catch (Exception ex)
            {
                // Errors are rethrown to the caller, unlike the write methods, which turn them
                // into MsResult codes.
                throw ex;
            }
        }

        /// <summary>
        /// 根据查询条件返回dataset
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataSet GetListOfMsCarRepair(MsQuery msquery)
        {
            // msquery must not be null; it is read outside any try. Its queryText is appended
            // right after " 1=1 ", so it must start with a connector. For example, " and
            // $$chepai$$ like '%A%'" becomes " 1=1  and ASM_J1.ASM_J1_100 like '%A%'".
            StringBuilder Sql = new StringBuilder();
            string queryStr = " 1=1 ";
            if (!string.IsNullOrEmpty(msquery.queryText))
            {
                queryStr += msquery.queryText;
                queryStr = queryStr.Replace("$$bianhao$$", "ASM_J6_20");
                queryStr = queryStr.Replace("$$chepai$$", "ASM_J1.ASM_J1_100");
                queryStr = queryStr.Replace("$$chexing$$", "ASM_J1.ASM_J1_60");
                queryStr = queryStr.Replace("$$RepairStartTime$$", "ASM_J6_130");
                queryStr = queryStr.Replace("$$RepairEndTime$$", "ASM_J6_150");
             
            }
            // The aliases str10 to str420 mirror the MsCarRepair field names. This list also
            // returns ASM_J6_215, which GetMsCarRepairById does not read.
            Sql.Append(" SELECT ");
            Sql.Append("ASM_J6.ASM_J6_10 as str10,ASM_J6.ASM_J6_20 as str20,");
            Sql.Append("ASM_J6.ASM_J6_15 as str15,");
            Sql.Append("ASM_J6.ASM_J6_30 as str30,ASM_J6.ASM_J6_40 as str40,");
            Sql.Append("ASM_J6.ASM_J6_50 as str50,ASM_J6.ASM_J6_60 as str60,");
            Sql.Append("ASM_J6.ASM_J6_70 as str70,ASM_J6.ASM_J6_80 as str80,");
            Sql.Append("ASM_J6.ASM_J6_90 as str90,ASM_J6.ASM_J6_100 as str100,");
            Sql.Append("ASM_J6.ASM_J6_110 as str110,ASM_J6.ASM_J6_120 as str120,");
            Sql.Append("ASM_J6.ASM_J6_130 as str130,ASM_J6.ASM_J6_140 as str140,");
            Sql.Append("ASM_J6.ASM_J6_150 as str150,ASM_J6.ASM_J6_160 as str160,");
            Sql.Append("ASM_J6.ASM_J6_170 as str170,ASM_J6.ASM_J6_180 as str180,");
            Sql.Append("ASM_J6.ASM_J6_190 as str190,ASM_J6.ASM_J6_200 as str200,");
            Sql.Append("ASM_J6.ASM_J6_210 as str210,ASM_J6.ASM_J6_215 as str215,ASM_J6.ASM_J6_220 as str220,");
            Sql.Append("ASM_J6.ASM_J6_230 as str230,ASM_J6.ASM_J6_240 as str240,");
            Sql.Append("ASM_J6.ASM_J6_250 as str250,ASM_J6.ASM_J6_260 as str260,");
            Sql.Append("ASM_J6.ASM_J6_270 as str270,ASM_J6.ASM_J6_280 as str280,");
            Sql.Append("ASM_J6.ASM_J6_290 as str290,ASM_J6.ASM_J6_300 as str300,");
            Sql.Append("ASM_J6.ASM_J6_310 as str310,ASM_J6.ASM_J6_320 as str320,");
            Sql.Append("ASM_J6.ASM_J6_330 as str330,ASM_J6.ASM_J6_340 as str340,");
            Sql.Append("ASM_J6.ASM_J6_350 as str350,ASM_J6.ASM_J6_360 as str360,");
            Sql.Append("ASM_J6.ASM_J6_370 as str370,ASM_J6.ASM_J6_380 as str380,");
            Sql.Append("ASM_J6.ASM_J6_390 as str390,ASM_J6.ASM_J6_400 as str400,");
            Sql.Append("ASM_J6.ASM_J6_410 as str410,ASM_J6.ASM_J6_420 as str420,");
            Sql.Append("ASM_J1.ASM_J1_60 as chexing,ASM_J1.ASM_J1_100 as chepai,");
            Sql.Append("A.BAS_A1_40 as weixiuZT,B.BAS_A1_40 as weixiuType");
            Sql.Append(" FROM ASM_J6 ");
            // Left joins keep repairs that have no matching vehicle or BAS_A1 entry. BAS_A1 is
            // joined twice, matching BAS_A1_30 against ASM_J6_50 for weixiuZT and against
            // ASM_J6_30 for weixiuType.
            Sql.Append(" LEFT JOIN ASM_J1 ON ASM_J6.ASM_J6_15=ASM_J1.ASM_J1_10 ");
            Sql.Append(" LEFT JOIN BAS_A1 A ON ASM_J6.ASM_J6_50=A.BAS_A1_30 ");
            Sql.Append(" LEFT JOIN BAS_A1 B ON ASM_J6.ASM_J6_30=B.BAS_A1_30 ");
            Sql.Append(" WHERE ").Append(queryStr);
            // Rows are sorted by ASM_J6_20, the serial written on insert, in descending order.
            Sql.Append(" ORDER BY ASM_J6_20 DESC ");
            Sql.Append("");
            DataSet ds = new DataSet();
            try
            {
                // Any database error is rethrown, and the clean-up lines below are then skipped.
                ds = DataAccessor.ExecuteDataSet(Sql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            Sql.Clear();
            Sql = null;
            return ds;
        }

        /// <summary>
        /// 维修完成
        /// </summary>
        /// <param name="msrepairID">维修ID</param>
        /// <returns></returns>
        public MsResult CarRepairEnd(string msrepairID)
        {
            // Sets ASM_J6_50 to 089002 and ASM_J6_150 to today's date. It then restores the
            // vehicle's parked ASM_J1_90 value and clears ASM_J1_700.
            MsResult msresult = new MsResult();
            // Loaded outside the try, so an unparsable id throws to the caller. An empty id or no
            // match gives null, and reading str10 below then throws, reported as -999.
            MsCarRepair msrepair = GetMsCarRepairById(msrepairID);
            List<string> strSqlList = new List<string>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(msrepair.str10))
                {
                    // The date comes from the server's local clock in yyyy-MM-dd form. Here the
                    // key is written unquoted, while updateMsCarRepair quotes it.
                    strSql.Append("update ASM_J6 set ASM_J6_50='089002',ASM_J6_150='" + DateTime.Now.ToString("yyyy-MM-dd") + "' where ASM_J6_10 = " + msrepair.str10); 
                    strSqlList.Add(strSql.ToString());
                    strSql.Clear();

                    // This is the same guarded restore as in DeleteCarRepair. Because it empties
                    // ASM_J1_580, a later delete of this 089002 row takes the branch without a
                    // restore.
                    strSql.Append(" if exists (select ASM_J1_580 from ASM_J1 where (ASM_J1_580 is not null and ASM_J1_580<>'') and");
                    strSql.Append(" ASM_J1_10='" + msrepair.str15 + "' )");
                    strSql.Append(" update ASM_J1 set ASM_J1_90=ASM_J1_580,asm_J1_580='' where ASM_J1_10='" + msrepair.str15 + "'");
                    strSqlList.Add(strSql.ToString());
                    strSql.Clear();

                    // Clears the vehicle mark that addMsCarRepair set to '1'.
                    strSql.Append(" update asm_j1 set asm_j1_700 = '' where asm_j1_10 ='" + msrepair.str15 + "'");
                    strSqlList.Add(strSql.ToString()); 
                    strSql.Clear();

                    int returnnum = DataAccessor.ExecuteNonQuery(strSqlList);

                    strSql = null;
                    strSqlList = null;
                    if (returnnum > 0)
                    {
                        // Success reports 1, whatever count ExecuteNonQuery returned.
                        msresult.resultNum = "1";
                        msresult.resultMsg = "操作成功！";
                    }
                    else
                    {
                        msresult.resultNum = "-1";
                        msresult.resultMsg = "操作失败！";
                    }
                }
                else
                {
                    msresult.resultNum = "-990";
                    msresult.resultMsg = "缺少要完成维修的资产ID！";
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }


        /// <summary>
        /// 获取选择的维修领用配件
        /// </summary>
        /// <param name="msquery">查询条件</param>
        /// <returns></returns>
        public DataTable GetSelectedParts(MsQuery msquery)
        {
            // queryText becomes the whole WHERE condition of a subquery on ASM_J6. For example,
            // "$$repairId$$=12" gives ASM_J6_10=12. It must not start with a connector and should
            // match one row, since that row's ASM_J6_215 is compared with = against LVC_R1_20.
            StringBuilder Sql = new StringBuilder();
            string queryText = msquery.queryText; 
            if (!string.IsNullOrEmpty(queryText))
            {
                 // An empty queryText leaves nothing after WHERE in the subquery, so the database
                 // rejects the statement and the exception is rethrown. A null msquery throws at
                 // the read above, outside the try.
                 queryText = queryText.Replace("$$repairId$$", "ASM_J6_10");
            }
            Sql.Append(" SELECT LVC_R1_05 as outOrderDetailId,LVC_R1_10 as wupinId, LVC_R1_20 as outOrderId,");
            Sql.Append(" LVC_R1_330 AS guigexinghao,LVC_R1_320 as pinpai,LVC_R1_40 as unitPrice,LVC_R1_170 as outTime,  ");
            Sql.Append(" convert(decimal(18,0),LVC_R1_30) as shuliang,A1.LVC_A1_20 AS wupinCode,A1.LVC_A1_50 AS wupinName");
            Sql.Append(" FROM LVC_R1 R1");
            // The inner join keeps only detail lines whose item exists in LVC_A1.
            Sql.Append(" INNER JOIN LVC_A1 A1 ON A1.LVC_A1_10=R1.LVC_R1_10");
            Sql.Append(" WHERE LVC_R1_20=").Append("(SELECT ASM_J6_215 FROM ASM_J6 WHERE ").Append(queryText).Append(")");
            Sql.Append(" ORDER BY LVC_R1_05 desc");
            DataTable dt = new DataTable();
            try
            {
                DataSet ds = DataAccessor.ExecuteDataSet(Sql.ToString());
                // When there are no rows, the fresh DataTable created above is returned, with no
                // columns, instead of the empty result table.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// 查询备件库存
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetPartsStoreList(MsQuery msquery)
        {
            try
            {
                // queryText is appended right after " 1=1 ", so it must begin with a connector
                // such as " and ". The two placeholders are replaced by the item name and category
                // columns.
                string strQuery=" 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                     strQuery+= msquery.queryText;
                   //参数替换
                     strQuery = strQuery.Replace("$$LowvalueName$$", "LVC_A1_50");      //名称
                     strQuery = strQuery.Replace("$$CategoryId$$", "LVC_A1_80");   //低值易耗分类
                }
                StringBuilder Sql = new StringBuilder();
                Sql.Append(" SELECT LVC_A1_10 AS assetId,LVC_A1_20 AS assetCode,");
                Sql.Append(" LVC_A1_50 AS assetName,A.lvc_a4_40 as categoryName,");
                // inQuantity sums LVC_d1_460 per item and shows 0 for items that have no LVC_d1
                // rows.
                Sql.Append(" isNULL(sum(convert(decimal(18,0),LVC_d1_460)),0) as inQuantity, ");
                Sql.Append(" LVC_A1_520 as brand ,LVC_A1_210 as standard,"); 
                // danjia is a quantity-weighted average price. Rows priced 10 with quantity 2 and
                // priced 20 with quantity 3 give (20+60)/5 = 16.00. An item with no LVC_d1 rows
                // gets divisor 1 and numerator 0, so 0.00.
                Sql.Append(" convert(decimal(18,2),sum(isnull(lvc_d1_470,0)*isnull(lvc_d1_460,0))/sum(isnull(lvc_d1_460,1))) ");
                Sql.Append(" as danjia  ");
                // storesum is the same numerator, the total stock value: 80.00 in the example
                // above.
                Sql.Append(" ,convert(decimal(18,2),sum(isnull(lvc_d1_470,0)*isnull(lvc_d1_460,0))) as storesum ");
                Sql.Append(" FROM LVC_A1  ");   
                // The left joins keep items that have no stock rows or no category.
                Sql.Append(" left join  lvc_d1 on lvc_d1_20=lvc_a1_10");
                Sql.Append(" left join lvc_a4 A on A.lvc_a4_10=lvc_a1_80");
                Sql.Append(" where ").Append(strQuery);
                // Every selected column that is not aggregated is grouped, so each item yields
                // exactly one row.
                Sql.Append(" group by LVC_A1_10,LVC_A1_50,LVC_A1_20,LVC_A1_210,lvc_a4_40,LVC_A1_520 ");
                DataTable dt = DataAccessor.ExecuteDataSet(Sql.ToString()).Tables[0];
                Sql.Clear();
                Sql = null;
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
      
        /// <summary>
        ///删除领用
        /// </summary>
        /// <param name="outdetailId"></param>
        /// <param name="outId"></param>
        /// <returns></returns>
        public MsResult DeleteOutStoreDetail(string outdetailId,string outId)
        {
            // Removes one issue line from LVC_R1 and deletes its header in LVC_B1 once no lines
            // remain for that header.
            MsResult msresult = new MsResult();
            try
            {
                List<string> list = new List<string>();
                StringBuilder strSql = new StringBuilder();
                // Both ids pass through long.Parse, so a non-numeric or empty id throws
                // FormatException, which is reported as -999.
                strSql.Append(" DELETE FROM LVC_R1 WHERE LVC_R1_05=").Append(long.Parse(outdetailId));
                list.Add(strSql.ToString());
                strSql.Clear();
                // The header check is queued after the line delete, so when the list runs in order
                // it sees the remaining lines only. The header goes only when none are left.
                strSql.Append(" if not exists (SELECT LVC_R1_20 FROM LVC_R1 WHERE LVC_R1_20=").Append(long.Parse(outId)).Append(")");
                strSql.Append(" DELETE FROM LVC_B1 WHERE LVC_B1_10=").Append(long.Parse(outId));
                list.Add(strSql.ToString());
                strSql.Clear();
                int returnnum = DataAccessor.ExecuteNonQuery(list);
                if (returnnum > 0)
                {
                    // Success reports 1, whatever count ExecuteNonQuery returned.
                    msresult.resultNum = "1";
                    msresult.resultMsg = "删除成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }
    }
}
