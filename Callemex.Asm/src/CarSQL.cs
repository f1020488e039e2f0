/*
 * Stores and reads car records in the ASM_J1 table by building SQL text from MsCarBase fields and
 * running it through DataAccessor. Each field named strN maps to column ASM_J1_N. Writes put text
 * values in quotes after EscapeSql, and put certain columns in unquoted, turning empty input into
 * a literal null. The insert, update and list methods read the logged-in user from the ASP.NET
 * session key "LogUserInfo", so they need a live HttpContext with that entry. Writes and deletes
 * report through MsResult codes, while the two read methods pass exceptions on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Callemex.Message;
using Callemex.Utils;
using System.Data;
using Callemex.Interface;
using System.Data.SqlClient;
using System.Web;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// Implements ICar with one method per operation: insert, update, filtered list, read by id and
    /// batch delete. The class holds no fields, so calls share no state beyond the session and the
    /// database.
    /// </summary>
    public class CarSQL:ICar
    {
        #region 保存数据

        /// <summary>
        /// Builds a single INSERT whose key is taken from DataUtils.GetMaxId before the statement
        /// runs. On success the result carries that key, so a GetMaxId value of 101 comes back as
        /// resultNum "101".
        /// </summary>
        public MsResult AddCarByMessage(MsCarBase msCar)
        {
            StringBuilder sbSql = new StringBuilder();
            List<string> seleteList = new List<string>();
            // The cast gives null when the session has no entry. UserId is read when the values
            // are built, which is outside the try block, so that case ends in an exception and not
            // in an MsResult.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult msresult = new MsResult();
            // Index 0 is added at the end of the column list and index 1 at the end of the values
            // list. The two entries must therefore name and supply the same number of items, in
            // the same order.
            string[] sysfields = SessionExt.GetSysFieldSQL("ASM_J1");
            // The key is read once, here, and is used both as the ASM_J1_10 value and as the
            // returned resultNum. It is not read back from the database after the insert.
            int maxId = Callemex.Utils.DataUtils.GetMaxId("ASM_J1", "ASM_J1_10");
            sbSql.Append("insert into ASM_J1 (");
            // The column order here must match the values order below one for one. Any column
            // added or removed has to be changed in both places.
            sbSql.Append("ASM_J1_10,ASM_J1_20,ASM_J1_30,ASM_J1_35,ASM_J1_40,ASM_J1_50,");
            sbSql.Append("ASM_J1_60,ASM_J1_70,ASM_J1_80,ASM_J1_90,ASM_J1_100,");
            sbSql.Append("ASM_J1_110,ASM_J1_120,ASM_J1_130,ASM_J1_140,ASM_J1_150,");
            sbSql.Append("ASM_J1_160,ASM_J1_170,ASM_J1_180,ASM_J1_190,ASM_J1_200,");
            sbSql.Append("ASM_J1_210,ASM_J1_220,ASM_J1_230,ASM_J1_240,ASM_J1_250,");
            sbSql.Append("ASM_J1_260,ASM_J1_270,ASM_J1_280,ASM_J1_290,ASM_J1_300,");
            sbSql.Append("ASM_J1_310,ASM_J1_320,ASM_J1_330,ASM_J1_340,ASM_J1_350,");
            sbSql.Append("ASM_J1_360,ASM_J1_370,ASM_J1_380,ASM_J1_390,ASM_J1_400,");
            sbSql.Append("ASM_J1_410,ASM_J1_420,ASM_J1_430,ASM_J1_440,ASM_J1_450,");
            // In this statement ASM_J1_470 and ASM_J1_480 receive the session user id and the
            // current time, not msCar fields. ASM_J1_490 and ASM_J1_500 are not in the insert; the
            // update writes them.
            sbSql.Append("ASM_J1_460,ASM_J1_470,ASM_J1_480,");
            sbSql.Append("ASM_J1_510,ASM_J1_520,ASM_J1_530,ASM_J1_540,ASM_J1_550,");
            sbSql.Append("ASM_J1_560,ASM_J1_570,ASM_J1_580,ASM_J1_590,ASM_J1_600,");
            sbSql.Append("ASM_J1_610,ASM_J1_620,ASM_J1_630,ASM_J1_640,ASM_J1_650,");
            sbSql.Append("ASM_J1_660,ASM_J1_670,ASM_J1_680,ASM_J1_690,ASM_J1_700,");
            sbSql.Append("ASM_J1_710,ASM_J1_720,ASM_J1_730,ASM_J1_740,ASM_J1_750,");
            sbSql.Append("ASM_J1_760,ASM_J1_770,ASM_J1_780,ASM_J1_790,ASM_J1_800,");
            sbSql.Append("ASM_J1_810,ASM_J1_820,ASM_J1_830,ASM_J1_840,");
            sbSql.Append(sysfields[0]);
            sbSql.Append(")");
            sbSql.Append("values ( ");
            // The key goes in without quotes, and the trailing "'" opens the quote for str20.
            sbSql.Append(maxId.ToString()).Append(",'");
            // Each text value follows one pattern: it is appended, then "','" closes its quote and
            // opens the next one ("\'" is just a single quote in C#). A null field gives null from
            // EscapeSql, which appends nothing, so the column stores an empty string and not SQL
            // NULL.
            sbSql.Append(EscapeSql(msCar.str20)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str30)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str35)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str40)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str50)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str60)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str70)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str80)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str90)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str100)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str110)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str120)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str130)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str140)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str150)).Append("\','");
            // Ends with "'," and does not open a new quote, because the next three columns are
            // written without quotes.
            sbSql.Append(EscapeSql(msCar.str160)).Append("\',");
            // For these unquoted columns, a null or empty field becomes the SQL keyword null. Any
            // other value is copied as it stands, with no EscapeSql and no quotes. So "12.5" goes
            // in as 12.5, and the text must already be a valid SQL literal.
            sbSql.Append((string.IsNullOrEmpty(msCar.str170)) ? "null" : msCar.str170).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str180)) ? "null" : msCar.str180).Append(",");
            // Ends with ",'" to reopen a quote for the text column str200.
            sbSql.Append((string.IsNullOrEmpty(msCar.str190)) ? "null" : msCar.str190).Append(",'");
            sbSql.Append(EscapeSql(msCar.str200)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str210)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str220)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str230)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str240)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str250)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str260)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str270)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str280)).Append("\',");
            // ASM_J1_290 to ASM_J1_320 follow the same unquoted rule: empty gives null, anything
            // else is written verbatim.
            sbSql.Append((string.IsNullOrEmpty(msCar.str290)) ? "null" : msCar.str290).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str300)) ? "null" : msCar.str300).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str310)) ? "null" : msCar.str310).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str320)) ? "null" : msCar.str320).Append(",'");
            sbSql.Append(EscapeSql(msCar.str330)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str340)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str350)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str360)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str370)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str380)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str390)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str400)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str410)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str420)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str430)).Append("\',");
            // ASM_J1_440 and ASM_J1_450 are unquoted as well. The ",'" after str450 opens the
            // quote for str460.
            sbSql.Append((string.IsNullOrEmpty(msCar.str440)) ? "null" : msCar.str440).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str450)) ? "null" : msCar.str450).Append(",'");
            sbSql.Append(EscapeSql(msCar.str460)).Append("\','");
            // The user id is placed between quotes without passing through EscapeSql. It fills the
            // ASM_J1_470 slot of the column list.
            sbSql.Append(loginUser.UserId).Append("','");
            // The server's local clock, formatted as year-month-day and 24-hour time, is stored as
            // a quoted text literal in ASM_J1_480.
            sbSql.Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("','");
            sbSql.Append(EscapeSql(msCar.str510)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str520)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str530)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str540)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str550)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str560)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str570)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str580)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str590)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str600)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str610)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str620)).Append("\',");
            // ASM_J1_630 to ASM_J1_690 are the last unquoted group, and the ",'" after str690
            // opens the quote for str700.
            sbSql.Append((string.IsNullOrEmpty(msCar.str630)) ? "null" : msCar.str630).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str640)) ? "null" : msCar.str640).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str650)) ? "null" : msCar.str650).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str660)) ? "null" : msCar.str660).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str670)) ? "null" : msCar.str670).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str680)) ? "null" : msCar.str680).Append(",");
            sbSql.Append((string.IsNullOrEmpty(msCar.str690)) ? "null" : msCar.str690).Append(",'");
            sbSql.Append(EscapeSql(msCar.str700)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str710)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str720)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str730)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str740)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str750)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str760)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str770)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str780)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str790)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str800)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str810)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str820)).Append("\','");
            sbSql.Append(EscapeSql(msCar.str830)).Append("\','");
            // The last msCar value closes its quote and adds a comma, so the values from
            // sysfields[1] follow directly before the closing parenthesis.
            sbSql.Append(EscapeSql(msCar.str840)).Append("\',");
            sbSql.Append(sysfields[1]).Append(")");
            // DataAccessor.ExecuteNonQuery takes a list of statements, so the single INSERT is
            // wrapped in a one-element list.
            seleteList.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            int rInt = 0;
            try
            {
                // rInt is the count of affected rows returned by DataAccessor. Any positive count
                // is treated as success.
                rInt = DataAccessor.ExecuteNonQuery(seleteList);
                if (rInt > 0)
                {
                    msresult.resultNum = maxId.ToString();
                    msresult.resultMsg = "保存成功!";
                }
                else
                {
                    // "-1" means the statement ran but affected no rows.
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception ex)
            {
                // An exception from the database gives "-990" and its message here. The update and
                // delete methods use "-999" for the same case, so callers have to check codes per
                // method.
                msresult.resultNum = "-990";
                msresult.resultMsg =ex.Message;
            }
            seleteList = null;
            sbSql = null;
            loginUser = null;
            return msresult;
        }

        #endregion 保存数据

        #region 修改数据
        /// <summary>
        /// Overwrites every listed column of the row whose ASM_J1_10 equals msCar.str10. A partly
        /// filled MsCarBase therefore blanks its missing text columns to '' and sets its missing
        /// unquoted columns to null. The result returns str10 on success.
        /// </summary>
        public MsResult UpCarByMessage(MsCarBase msCar)
        {
            StringBuilder sbSql = new StringBuilder();
            List<string> seleteList = new List<string>();
            // As in the insert, a missing session entry fails when UserId is read, and that
            // happens before the try block.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // Each assignment has the form " column='escaped value'," for text columns. Unquoted
            // columns use the same null-or-verbatim rule as the insert.
            sbSql.Append("update ASM_J1 set ");
            sbSql.Append(" ASM_J1_20=\'").Append(EscapeSql(msCar.str20)).Append("',");
            sbSql.Append(" ASM_J1_30=\'").Append(EscapeSql(msCar.str30)).Append("',");
            sbSql.Append(" ASM_J1_35=\'").Append(EscapeSql(msCar.str35)).Append("',");
            sbSql.Append(" ASM_J1_40=\'").Append(EscapeSql(msCar.str40)).Append("',");
            sbSql.Append(" ASM_J1_50=\'").Append(EscapeSql(msCar.str50)).Append("',");
            sbSql.Append(" ASM_J1_60=\'").Append(EscapeSql(msCar.str60)).Append("',");
            sbSql.Append(" ASM_J1_70=\'").Append(EscapeSql(msCar.str70)).Append("',");
            sbSql.Append(" ASM_J1_80=\'").Append(EscapeSql(msCar.str80)).Append("',");
            sbSql.Append(" ASM_J1_90=\'").Append(EscapeSql(msCar.str90)).Append("',");
            sbSql.Append(" ASM_J1_100=\'").Append(EscapeSql(msCar.str100)).Append("',");
            sbSql.Append(" ASM_J1_110=\'").Append(EscapeSql(msCar.str110)).Append("',");
            sbSql.Append(" ASM_J1_120=\'").Append(EscapeSql(msCar.str120)).Append("',");
            sbSql.Append(" ASM_J1_130=\'").Append(EscapeSql(msCar.str130)).Append("',");
            sbSql.Append(" ASM_J1_140=\'").Append(EscapeSql(msCar.str140)).Append("',");
            sbSql.Append(" ASM_J1_150=\'").Append(EscapeSql(msCar.str150)).Append("',");
            sbSql.Append(" ASM_J1_160=\'").Append(EscapeSql(msCar.str160)).Append("',");
            // An empty str170 gives "ASM_J1_170=null", and "7" gives "ASM_J1_170=7" with no
            // quotes.
            sbSql.Append(" ASM_J1_170=").Append((string.IsNullOrEmpty(msCar.str170)) ? "null" : msCar.str170).Append(",");
            sbSql.Append(" ASM_J1_180=").Append((string.IsNullOrEmpty(msCar.str180)) ? "null" : msCar.str180).Append(",");
            sbSql.Append(" ASM_J1_190=").Append((string.IsNullOrEmpty(msCar.str190)) ? "null" : msCar.str190).Append(",");
            sbSql.Append(" ASM_J1_200=\'").Append(EscapeSql(msCar.str200)).Append("',");
            sbSql.Append(" ASM_J1_210=\'").Append(EscapeSql(msCar.str210)).Append("',");
            sbSql.Append(" ASM_J1_220=\'").Append(EscapeSql(msCar.str220)).Append("',");
            sbSql.Append(" ASM_J1_230=\'").Append(EscapeSql(msCar.str230)).Append("',");
            sbSql.Append(" ASM_J1_240=\'").Append(EscapeSql(msCar.str240)).Append("',");
            sbSql.Append(" ASM_J1_250=\'").Append(EscapeSql(msCar.str250)).Append("',");
            sbSql.Append(" ASM_J1_260=\'").Append(EscapeSql(msCar.str260)).Append("',");
            sbSql.Append(" ASM_J1_270=\'").Append(EscapeSql(msCar.str270)).Append("',");
            sbSql.Append(" ASM_J1_280=\'").Append(EscapeSql(msCar.str280)).Append("',");
            sbSql.Append(" ASM_J1_290=").Append((string.IsNullOrEmpty(msCar.str290)) ? "null" : msCar.str290).Append(",");
            sbSql.Append(" ASM_J1_300=").Append((string.IsNullOrEmpty(msCar.str300)) ? "null" : msCar.str300).Append(",");
            sbSql.Append(" ASM_J1_310=").Append((string.IsNullOrEmpty(msCar.str310)) ? "null" : msCar.str310).Append(",");
            sbSql.Append(" ASM_J1_320=").Append((string.IsNullOrEmpty(msCar.str320)) ? "null" : msCar.str320).Append(",");
            sbSql.Append(" ASM_J1_330=\'").Append(EscapeSql(msCar.str330)).Append("',");
            sbSql.Append(" ASM_J1_340=\'").Append(EscapeSql(msCar.str340)).Append("',");
            sbSql.Append(" ASM_J1_350=\'").Append(EscapeSql(msCar.str350)).Append("',");
            sbSql.Append(" ASM_J1_360=\'").Append(EscapeSql(msCar.str360)).Append("',");
            sbSql.Append(" ASM_J1_370=\'").Append(EscapeSql(msCar.str370)).Append("',");
            sbSql.Append(" ASM_J1_380=\'").Append(EscapeSql(msCar.str380)).Append("',");
            sbSql.Append(" ASM_J1_390=\'").Append(EscapeSql(msCar.str390)).Append("',");
            sbSql.Append(" ASM_J1_400=\'").Append(EscapeSql(msCar.str400)).Append("',");
            sbSql.Append(" ASM_J1_410=\'").Append(EscapeSql(msCar.str410)).Append("',");
            sbSql.Append(" ASM_J1_420=\'").Append(EscapeSql(msCar.str420)).Append("',");
            sbSql.Append(" ASM_J1_430=\'").Append(EscapeSql(msCar.str430)).Append("',");
            sbSql.Append(" ASM_J1_440=").Append((string.IsNullOrEmpty(msCar.str440)) ? "null" : msCar.str440).Append(",");
            sbSql.Append(" ASM_J1_450=").Append((string.IsNullOrEmpty(msCar.str450)) ? "null" : msCar.str450).Append(",");
            sbSql.Append(" ASM_J1_460=\'").Append(EscapeSql(msCar.str460)).Append("',");
            // The update writes the user and time to ASM_J1_490 and ASM_J1_500, while the insert
            // wrote them to 470 and 480. The 470 and 480 values therefore keep whatever the insert
            // stored.
            sbSql.Append(" ASM_J1_490='").Append(loginUser.UserId).Append("',");
            sbSql.Append(" ASM_J1_500='").Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
            sbSql.Append(" ASM_J1_510=\'").Append(EscapeSql(msCar.str510)).Append("',");
            sbSql.Append(" ASM_J1_520=\'").Append(EscapeSql(msCar.str520)).Append("',");
            sbSql.Append(" ASM_J1_530=\'").Append(EscapeSql(msCar.str530)).Append("',");
            sbSql.Append(" ASM_J1_540=\'").Append(EscapeSql(msCar.str540)).Append("',");
            sbSql.Append(" ASM_J1_550=\'").Append(EscapeSql(msCar.str550)).Append("',");
            sbSql.Append(" ASM_J1_560=\'").Append(EscapeSql(msCar.str560)).Append("',");
            sbSql.Append(" ASM_J1_570=\'").Append(EscapeSql(msCar.str570)).Append("',");
            sbSql.Append(" ASM_J1_580=\'").Append(EscapeSql(msCar.str580)).Append("',");
            sbSql.Append(" ASM_J1_590=\'").Append(EscapeSql(msCar.str590)).Append("',");
            sbSql.Append(" ASM_J1_600=\'").Append(EscapeSql(msCar.str600)).Append("',");
            sbSql.Append(" ASM_J1_610=\'").Append(EscapeSql(msCar.str610)).Append("',");
            sbSql.Append(" ASM_J1_620=\'").Append(EscapeSql(msCar.str620)).Append("',");
            sbSql.Append(" ASM_J1_630=").Append((string.IsNullOrEmpty(msCar.str630)) ? "null" : msCar.str630).Append(",");
            sbSql.Append(" ASM_J1_640=").Append((string.IsNullOrEmpty(msCar.str640)) ? "null" : msCar.str640).Append(",");
            sbSql.Append(" ASM_J1_650=").Append((string.IsNullOrEmpty(msCar.str650)) ? "null" : msCar.str650).Append(",");
            sbSql.Append(" ASM_J1_660=").Append((string.IsNullOrEmpty(msCar.str660)) ? "null" : msCar.str660).Append(",");
            sbSql.Append(" ASM_J1_670=").Append((string.IsNullOrEmpty(msCar.str670)) ? "null" : msCar.str670).Append(",");
            sbSql.Append(" ASM_J1_680=").Append((string.IsNullOrEmpty(msCar.str680)) ? "null" : msCar.str680).Append(",");
            sbSql.Append(" ASM_J1_690=").Append((string.IsNullOrEmpty(msCar.str690)) ? "null" : msCar.str690).Append(",");
            sbSql.Append(" ASM_J1_700=\'").Append(EscapeSql(msCar.str700)).Append("',");
            sbSql.Append(" ASM_J1_710=\'").Append(EscapeSql(msCar.str710)).Append("',");
            sbSql.Append(" ASM_J1_720=\'").Append(EscapeSql(msCar.str720)).Append("',");
            sbSql.Append(" ASM_J1_730=\'").Append(EscapeSql(msCar.str730)).Append("',");
            sbSql.Append(" ASM_J1_740=\'").Append(EscapeSql(msCar.str740)).Append("',");
            sbSql.Append(" ASM_J1_750=\'").Append(EscapeSql(msCar.str750)).Append("',");
            sbSql.Append(" ASM_J1_760=\'").Append(EscapeSql(msCar.str760)).Append("',");
            sbSql.Append(" ASM_J1_770=\'").Append(EscapeSql(msCar.str770)).Append("',");
            sbSql.Append(" ASM_J1_780=\'").Append(EscapeSql(msCar.str780)).Append("',");
            sbSql.Append(" ASM_J1_790=\'").Append(EscapeSql(msCar.str790)).Append("',");
            sbSql.Append(" ASM_J1_800=\'").Append(EscapeSql(msCar.str800)).Append("',");
            sbSql.Append(" ASM_J1_810=\'").Append(EscapeSql(msCar.str810)).Append("',");
            sbSql.Append(" ASM_J1_820=\'").Append(EscapeSql(msCar.str820)).Append("',");
            sbSql.Append(" ASM_J1_830=\'").Append(EscapeSql(msCar.str830)).Append("',");
            // The last assignment ends in a quote and a space instead of a comma, so the WHERE
            // clause can follow.
            sbSql.Append(" ASM_J1_840=\'").Append(EscapeSql(msCar.str840)).Append("' ");
            // The key is escaped and quoted. A null str10 becomes ASM_J1_10='', and if no row has
            // that key the count is 0, which gives resultNum "-1".
            sbSql.Append(" where ASM_J1_10=\'").Append(EscapeSql(msCar.str10)).Append("'");

            seleteList.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            MsResult msresult = new MsResult();
            int rInt = 0;
            try
            {
                rInt = DataAccessor.ExecuteNonQuery(seleteList);
                if (rInt > 0)
                {
                    // This line is reached only after a positive row count, so str10 holds the
                    // value the WHERE clause matched on.
                    msresult.resultNum = msCar.str10.ToString();
                    msresult.resultMsg = "保存成功!";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception ex)
            {
                // Exceptions give "-999" here, compared with "-990" in AddCarByMessage.
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            seleteList = null;
            sbSql = null;
            return msresult;
        }

        #endregion 修改数据

        #region 获取数据库数据

        /// <summary>
        /// Returns a DataSet of the cars that pass both the caller's filter and the menu data-right
        /// condition, newest first by ASM_J1_9995. Columns are aliased strN to match MsCarBase
        /// field names, and extra strNname columns carry looked-up display text. Exceptions are
        /// passed to the caller.
        /// </summary>
        public DataSet GetCarData(MsQuery msQuery)
        {
            StringBuilder sbSql = new StringBuilder();
            SysRightInterface sys = new SysRightInterface();
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // The returned text is added after " AND " in the WHERE clause, so it has to be a
            // complete boolean SQL expression.
            string menuDataRight = sys.SysMenuDataRight(loginUser, msQuery.menuId, "1");
            // Always starts with " 1=1 ", so the WHERE clause is valid even when the caller gives
            // no filter.
            string queryText = GetMsQuery(msQuery);
            sbSql.Append(" SELECT ");
            sbSql.Append("ASM_J1.ASM_J1_10 as str10,ASM_J1.ASM_J1_20 as str20,");
            sbSql.Append("ASM_J1.ASM_J1_30 as str30,ASM_J1.ASM_J1_35 as str35,ASM_J1.ASM_J1_40 as str40,");
            sbSql.Append("ASM_J1.ASM_J1_50 as str50,ASM_J1.ASM_J1_60 as str60,");
            sbSql.Append("ASM_J1.ASM_J1_70 as str70,ASM_J1.ASM_J1_80 as str80,");
            sbSql.Append("ASM_J1.ASM_J1_90 as str90,ASM_J1.ASM_J1_100 as str100,");
            sbSql.Append("ASM_J1.ASM_J1_110 as str110,ASM_J1.ASM_J1_120 as str120,");
            sbSql.Append("ASM_J1.ASM_J1_130 as str130,ASM_J1.ASM_J1_140 as str140,");
            sbSql.Append("ASM_J1.ASM_J1_150 as str150,ASM_J1.ASM_J1_160 as str160,");
            sbSql.Append("ASM_J1.ASM_J1_170 as str170,ASM_J1.ASM_J1_180 as str180,");
            sbSql.Append("ASM_J1.ASM_J1_190 as str190,ASM_J1.ASM_J1_200 as str200,");
            sbSql.Append("ASM_J1.ASM_J1_210 as str210,ASM_J1.ASM_J1_220 as str220,");
            sbSql.Append("ASM_J1.ASM_J1_230 as str230,ASM_J1.ASM_J1_240 as str240,");
            sbSql.Append("ASM_J1.ASM_J1_250 as str250,ASM_J1.ASM_J1_260 as str260,");
            sbSql.Append("ASM_J1.ASM_J1_270 as str270,ASM_J1.ASM_J1_280 as str280,");
            sbSql.Append("ASM_J1.ASM_J1_290 as str290,ASM_J1.ASM_J1_300 as str300,");
            sbSql.Append("ASM_J1.ASM_J1_310 as str310,ASM_J1.ASM_J1_320 as str320,");
            sbSql.Append("ASM_J1.ASM_J1_330 as str330,ASM_J1.ASM_J1_340 as str340,");
            sbSql.Append("ASM_J1.ASM_J1_350 as str350,ASM_J1.ASM_J1_360 as str360,");
            sbSql.Append("ASM_J1.ASM_J1_370 as str370,ASM_J1.ASM_J1_380 as str380,");

            sbSql.Append("ASM_J1.ASM_J1_390 as str390,ASM_J1.ASM_J1_400 as str400,");
            sbSql.Append("ASM_J1.ASM_J1_410 as str410,ASM_J1.ASM_J1_420 as str420,");
            sbSql.Append("ASM_J1.ASM_J1_430 as str430,ASM_J1.ASM_J1_440 as str440,");
            sbSql.Append("ASM_J1.ASM_J1_450 as str450,ASM_J1.ASM_J1_460 as str460,");
            sbSql.Append("ASM_J1.ASM_J1_470 as str470,ASM_J1.ASM_J1_480 as str480,");
            sbSql.Append("ASM_J1.ASM_J1_490 as str490,ASM_J1.ASM_J1_500 as str500,");
            sbSql.Append("ASM_J1.ASM_J1_510 as str510,ASM_J1.ASM_J1_520 as str520,");
            sbSql.Append("ASM_J1.ASM_J1_530 as str530,ASM_J1.ASM_J1_540 as str540,");
            sbSql.Append("ASM_J1.ASM_J1_550 as str550,ASM_J1.ASM_J1_560 as str560,");
            sbSql.Append("ASM_J1.ASM_J1_570 as str570,ASM_J1.ASM_J1_580 as str580,");
            sbSql.Append("ASM_J1.ASM_J1_590 as str590,ASM_J1.ASM_J1_600 as str600,");

            sbSql.Append("ASM_J1.ASM_J1_610 as str610,ASM_J1.ASM_J1_620 as str620,");
            sbSql.Append("ASM_J1.ASM_J1_630 as str630,ASM_J1.ASM_J1_640 as str640,");
            sbSql.Append("ASM_J1.ASM_J1_650 as str650,ASM_J1.ASM_J1_660 as str660,");

            sbSql.Append(" ASM_J1.ASM_J1_670 as str670,ASM_J1.ASM_J1_680 as str680,");
            sbSql.Append(" ASM_J1.ASM_J1_690 as str690,ASM_J1.ASM_J1_700 as str700,");
            sbSql.Append(" ASM_J1.ASM_J1_710 as str710,ASM_J1.ASM_J1_720 as str720,");
            sbSql.Append(" ASM_J1.ASM_J1_730 as str730,ASM_J1.ASM_J1_740 as str740,");
            sbSql.Append(" ASM_J1.ASM_J1_750 as str750,ASM_J1.ASM_J1_760 as str760,");
            sbSql.Append(" ASM_J1.ASM_J1_770 as str770,ASM_J1.ASM_J1_780 as str780,");
            sbSql.Append(" ASM_J1.ASM_J1_790 as str790,ASM_J1.ASM_J1_800 as str800,");
            sbSql.Append(" ASM_J1.ASM_J1_810 as str810,ASM_J1.ASM_J1_820 as str820,");
            sbSql.Append(" ASM_J1.ASM_J1_830 as str830,ASM_J1.ASM_J1_840 as str840,");

            // The name columns come from the aliased joins below: SYS_A2 twice, ASM_J19 once and
            // BAS_A1 five times. Each alias is joined on a different ASM_J1 column.
            sbSql.Append("A1.SYS_A2_20 as str30name,A2.SYS_A2_20 as str35name,J.ASM_J19_30 as str40name,");
            sbSql.Append("B1.BAS_A1_40 as str70name,B2.BAS_A1_40 as str80name,B3.BAS_A1_40 as str90name,");
            sbSql.Append("B4.BAS_A1_40 as str200name,B5.BAS_A1_40 as str390name,");
            // Adds every column of the ASM_A1 row that matches ASM_J1_20. When there is no match
            // these columns are NULL.
            sbSql.Append("ASM_A1.* ");
            sbSql.Append(" FROM ASM_J1 ");
            // LEFT JOINs keep cars that have no lookup match. A lookup key that appears in more
            // than one row would repeat the car row once per match.
            sbSql.Append(" LEFT JOIN SYS_A2 A1 ON A1.SYS_A2_10=ASM_J1_30 ");
            sbSql.Append(" LEFT JOIN SYS_A2 A2 ON A2.SYS_A2_10=ASM_J1_35 ");
            sbSql.Append(" LEFT JOIN ASM_J19 J ON J.ASM_J19_10=ASM_J1_40 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_J1_70 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30=ASM_J1_80 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B3 ON B3.BAS_A1_30=ASM_J1_90 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B4 ON B4.BAS_A1_30=ASM_J1_200 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B5 ON B5.BAS_A1_30=ASM_J1_390 ");
            sbSql.Append(" LEFT JOIN ASM_A1 ON ASM_A1_10=ASM_J1_20 ");
            // Example: a filter "AND $$str30$$='5'" becomes " 1=1  AND ASM_J1.ASM_J1_30='5'", and
            // the menu data-right expression is then appended after another AND.
            sbSql.Append(" WHERE  ").Append(queryText).Append(" AND ").Append(menuDataRight);
            // ASM_J1_9995 is not in the select list, but it sorts the rows in descending order.
            sbSql.Append(" ORDER BY ASM_J1_9995 DESC");
            DataSet RDataSet = new DataSet();
            try
            {
                RDataSet = DataAccessor.ExecuteDataSet(sbSql.ToString());
                sbSql.Clear();
                sbSql = null;
            }
            catch (Exception ex)
            {

                // The exception is rethrown, so unlike the write methods this one does not turn
                // failures into an MsResult.
                throw ex;
            }
            return RDataSet;
        }

        #endregion 获取数据库数据

        #region 根据车辆Id 获取单条数据库数据
        /// <summary>
        /// Reads cars by a comma-separated list of numeric ids into one MsCarBase. If several rows
        /// match, each row overwrites the fields, so the last row read wins. If none match, a new
        /// MsCarBase with unset fields is returned.
        /// </summary>
        public MsCarBase GetCarBaseByID(string carstr10)
        {
            StringBuilder sbSql = new StringBuilder();
            List<string> list = new List<string>();
            MsCarBase msCar = new MsCarBase();
            sbSql.Append(" SELECT ");
            sbSql.Append("ASM_J1.ASM_J1_10 as str10,ASM_J1.ASM_J1_20 as str20,");
            sbSql.Append("ASM_J1.ASM_J1_30 as str30,ASM_J1.ASM_J1_35 as str35,ASM_J1.ASM_J1_40 as str40,");
            // Unlike GetCarData, str60 comes from ASM_J13 through the ASM_J16 chain joined below,
            // not from column ASM_J1_60.
            sbSql.Append("ASM_J1.ASM_J1_50 as str50,J13.ASM_J13_20 as str60,");
            sbSql.Append("ASM_J1.ASM_J1_70 as str70,ASM_J1.ASM_J1_80 as str80,");
            sbSql.Append("ASM_J1.ASM_J1_90 as str90,ASM_J1.ASM_J1_100 as str100,");
            sbSql.Append("ASM_J1.ASM_J1_110 as str110,ASM_J1.ASM_J1_120 as str120,");
            sbSql.Append("ASM_J1.ASM_J1_130 as str130,ASM_J1.ASM_J1_140 as str140,");
            sbSql.Append("ASM_J1.ASM_J1_150 as str150,ASM_J1.ASM_J1_160 as str160,");
            sbSql.Append("ASM_J1.ASM_J1_170 as str170,ASM_J1.ASM_J1_180 as str180,");
            sbSql.Append("ASM_J1.ASM_J1_190 as str190,ASM_J1.ASM_J1_200 as str200,");
            sbSql.Append("ASM_J1.ASM_J1_210 as str210,ASM_J1.ASM_J1_220 as str220,");
            sbSql.Append("ASM_J1.ASM_J1_230 as str230,ASM_J1.ASM_J1_240 as str240,");
            sbSql.Append("ASM_J1.ASM_J1_250 as str250,ASM_J1.ASM_J1_260 as str260,");
            sbSql.Append("ASM_J1.ASM_J1_270 as str270,ASM_J1.ASM_J1_280 as str280,");
            sbSql.Append("ASM_J1.ASM_J1_290 as str290,ASM_J1.ASM_J1_300 as str300,");
            sbSql.Append("ASM_J1.ASM_J1_310 as str310,ASM_J1.ASM_J1_320 as str320,");
            // Likewise str340 is taken from ASM_J14 through ASM_J16, not from column ASM_J1_340.
            sbSql.Append("ASM_J1.ASM_J1_330 as str330,J14.ASM_J14_20 as str340,");
            sbSql.Append("ASM_J1.ASM_J1_350 as str350,ASM_J1.ASM_J1_360 as str360,");
            sbSql.Append("ASM_J1.ASM_J1_370 as str370,ASM_J1.ASM_J1_380 as str380,");

            sbSql.Append("ASM_J1.ASM_J1_390 as str390,ASM_J1.ASM_J1_400 as str400,");
            sbSql.Append("ASM_J1.ASM_J1_410 as str410,ASM_J1.ASM_J1_420 as str420,");
            sbSql.Append("ASM_J1.ASM_J1_430 as str430,ASM_J1.ASM_J1_440 as str440,");
            sbSql.Append("ASM_J1.ASM_J1_450 as str450,ASM_J1.ASM_J1_460 as str460,");
            sbSql.Append("ASM_J1.ASM_J1_470 as str470,ASM_J1.ASM_J1_480 as str480,");
            sbSql.Append("ASM_J1.ASM_J1_490 as str490,ASM_J1.ASM_J1_500 as str500,");
            sbSql.Append("ASM_J1.ASM_J1_510 as str510,ASM_J1.ASM_J1_520 as str520,");
            sbSql.Append("ASM_J1.ASM_J1_530 as str530,ASM_J1.ASM_J1_540 as str540,");
            sbSql.Append("ASM_J1.ASM_J1_550 as str550,ASM_J1.ASM_J1_560 as str560,");
            sbSql.Append("ASM_J1.ASM_J1_570 as str570,ASM_J1.ASM_J1_580 as str580,");
            sbSql.Append("ASM_J1.ASM_J1_590 as str590,ASM_J1.ASM_J1_600 as str600,");

            sbSql.Append("ASM_J1.ASM_J1_610 as str610,ASM_J1.ASM_J1_620 as str620,");
            sbSql.Append("ASM_J1.ASM_J1_630 as str630,ASM_J1.ASM_J1_640 as str640,");
            sbSql.Append("ASM_J1.ASM_J1_650 as str650,ASM_J1.ASM_J1_660 as str660,");

            sbSql.Append(" ASM_J1.ASM_J1_670 as str670,ASM_J1.ASM_J1_680 as str680,");
            sbSql.Append(" ASM_J1.ASM_J1_690 as str690,ASM_J1.ASM_J1_700 as str700,");
            sbSql.Append(" ASM_J1.ASM_J1_710 as str710,ASM_J1.ASM_J1_720 as str720,");
            sbSql.Append(" ASM_J1.ASM_J1_730 as str730,ASM_J1.ASM_J1_740 as str740,");
            sbSql.Append(" ASM_J1.ASM_J1_750 as str750,ASM_J1.ASM_J1_760 as str760,");
            sbSql.Append(" ASM_J1.ASM_J1_770 as str770,ASM_J1.ASM_J1_780 as str780,");
            sbSql.Append(" ASM_J1.ASM_J1_790 as str790,ASM_J1.ASM_J1_800 as str800,");
            sbSql.Append(" ASM_J1.ASM_J1_810 as str810,ASM_J1.ASM_J1_820 as str820,");
            sbSql.Append(" ASM_J1.ASM_J1_830 as str830,ASM_J1.ASM_J1_840 as str840,");

            sbSql.Append("A1.SYS_A2_20 as str30name,A2.SYS_A2_20 as str35name,J.ASM_J19_30 as str40name,");
            sbSql.Append("B1.BAS_A1_40 as str70name,B2.BAS_A1_40 as str80name,B3.BAS_A1_40 as str90name,");
            sbSql.Append("B4.BAS_A1_40 as str200name,B5.BAS_A1_40 as str390name,");
            sbSql.Append("ASM_A1.* ");
            sbSql.Append(" FROM ASM_J1 ");
            sbSql.Append(" LEFT JOIN SYS_A2 A1 ON A1.SYS_A2_10=ASM_J1_30 ");
            sbSql.Append(" LEFT JOIN SYS_A2 A2 ON A2.SYS_A2_10=ASM_J1_35 ");
            sbSql.Append(" LEFT JOIN ASM_J19 J ON J.ASM_J19_10=ASM_J1_40 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_J1_70 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30=ASM_J1_80 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B3 ON B3.BAS_A1_30=ASM_J1_90 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B4 ON B4.BAS_A1_30=ASM_J1_200 ");
            sbSql.Append(" LEFT JOIN BAS_A1 B5 ON B5.BAS_A1_30=ASM_J1_390 ");
            sbSql.Append(" LEFT JOIN ASM_A1 ON ASM_A1_10=ASM_J1_20 ");

            // ASM_J1_50 leads to an ASM_J16 row, whose ASM_J16_20 and ASM_J16_30 in turn lead to
            // the ASM_J13 and ASM_J14 rows.
            sbSql.Append(" LEFT JOIN ASM_J16 J16 ON J16.ASM_J16_10=ASM_J1_50");
            sbSql.Append(" LEFT JOIN ASM_J13 J13 ON J13.ASM_J13_10=J16.ASM_J16_20");
            sbSql.Append(" LEFT JOIN ASM_J14 J14 ON J14.ASM_J14_10=J16.ASM_J16_30");

            // Each id piece is parsed with long.Parse, which allows surrounding spaces, so "12,
            // 15" becomes "in (12,15)". An empty piece, text that is not numeric, or a null
            // argument throws here, before the try block.
            sbSql.Append(" where ASM_J1_10 in (").Append(string.Join(",", Array.ConvertAll(carstr10.Split(','), long.Parse))).Append(")");
            // Only list[0] is ever read, so the list works as a holder for one statement.
            list.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            try
            {
                // The using block disposes the reader once the loop ends, including when a read
                // throws.
                using (IDataReader ir = DataAccessor.ExecuteReader(list[0].ToString()))
                {
                    // There is no break after the first row, so each matching row replaces the
                    // values copied from the previous one.
                    while (ir.Read())
                    {
                        // A database NULL gives DBNull, whose ToString is an empty string, so NULL
                        // columns arrive as "".
                        msCar.str10 = ir["str10"].ToString();
                        msCar.str20 = ir["str20"].ToString();
                        msCar.str30 = ir["str30"].ToString();
                        // The name columns read here come from the joins. A missing lookup row
                        // leaves the name empty while the code field keeps its value.
                        msCar.str30Name = ir["str30name"].ToString();
                        msCar.str35 = ir["str35"].ToString();
                        msCar.str35Name = ir["str35name"].ToString();
                        msCar.str40 = ir["str40"].ToString();
                        msCar.str40Name = ir["str40name"].ToString();
                        msCar.str50 = ir["str50"].ToString();
                        msCar.str60 = ir["str60"].ToString();
                        msCar.str70 = ir["str70"].ToString();
                        msCar.str70Name = ir["str70name"].ToString();
                        msCar.str80 = ir["str80"].ToString();
                        msCar.str80Name = ir["str80name"].ToString();
                        msCar.str90 = ir["str90"].ToString();
                        msCar.str90Name = ir["str90name"].ToString();
                        msCar.str100 = ir["str100"].ToString();
                        msCar.str110 = ir["str110"].ToString();
                        msCar.str120 = ir["str120"].ToString();
                        msCar.str130 = ir["str130"].ToString();
                        msCar.str140 = ir["str140"].ToString();
                        msCar.str150 = ir["str150"].ToString();
                        msCar.str160 = ir["str160"].ToString();
                        msCar.str170 = ir["str170"].ToString();
                        msCar.str180 = ir["str180"].ToString();
                        msCar.str190 = ir["str190"].ToString();
                        msCar.str200 = ir["str200"].ToString();

                        msCar.str210 = ir["str210"].ToString();
                        msCar.str220 = ir["str220"].ToString();
                        msCar.str230 = ir["str230"].ToString();
                        msCar.str240 = ir["str240"].ToString();
                        msCar.str250 = ir["str250"].ToString();
                        msCar.str260 = ir["str260"].ToString();
                        msCar.str270 = ir["str270"].ToString();
                        msCar.str280 = ir["str280"].ToString();
                        msCar.str290 = ir["str290"].ToString();
                        msCar.str300 = ir["str300"].ToString();
                        msCar.str310 = ir["str310"].ToString();
                        msCar.str320 = ir["str320"].ToString();
                        msCar.str330 = ir["str330"].ToString();
                        msCar.str340 = ir["str340"].ToString();
                        msCar.str350 = ir["str350"].ToString();
                        msCar.str360 = ir["str360"].ToString();
                        msCar.str370 = ir["str370"].ToString();
                        msCar.str380 = ir["str380"].ToString();
                        msCar.str390 = ir["str390"].ToString();
                        msCar.str390Name = ir["str390name"].ToString();

                        msCar.str400 = ir["str400"].ToString();
                        msCar.str410 = ir["str410"].ToString();
                        msCar.str420 = ir["str420"].ToString();
                        msCar.str430 = ir["str430"].ToString();
                        msCar.str440 = ir["str440"].ToString();
                        msCar.str450 = ir["str450"].ToString();
                        msCar.str460 = ir["str460"].ToString();
                        // The audit columns ASM_J1_470 to ASM_J1_500 are read back here, even
                        // though both write methods fill them from the session and clock instead
                        // of from msCar.
                        msCar.str470 = ir["str470"].ToString();
                        msCar.str480 = ir["str480"].ToString();
                        msCar.str490 = ir["str490"].ToString();
                        msCar.str500 = ir["str500"].ToString();
                        msCar.str510 = ir["str510"].ToString();
                        msCar.str520 = ir["str520"].ToString();
                        msCar.str530 = ir["str530"].ToString();
                        msCar.str540 = ir["str540"].ToString();
                        msCar.str550 = ir["str550"].ToString();
                        msCar.str560 = ir["str560"].ToString();
                        msCar.str570 = ir["str570"].ToString();
                        msCar.str580 = ir["str580"].ToString();
                        msCar.str590 = ir["str590"].ToString();

                        msCar.str600 = ir["str600"].ToString();
                        msCar.str610 = ir["str610"].ToString();
                        msCar.str620 = ir["str620"].ToString();
                        msCar.str630 = ir["str630"].ToString();
                        msCar.str640 = ir["str640"].ToString();
                        msCar.str650 = ir["str650"].ToString();
                        msCar.str660 = ir["str660"].ToString();

                        msCar.str670 = ir["str670"].ToString();
                        msCar.str680 = ir["str680"].ToString();
                        msCar.str690 = ir["str690"].ToString();
                        msCar.str700 = ir["str700"].ToString();
                        msCar.str710 = ir["str710"].ToString();
                        msCar.str720 = ir["str720"].ToString();
                        msCar.str730 = ir["str730"].ToString();
                        msCar.str740 = ir["str740"].ToString();
                        msCar.str750 = ir["str750"].ToString();
                        msCar.str760 = ir["str760"].ToString();
                        msCar.str770 = ir["str770"].ToString();
                        msCar.str780 = ir["str780"].ToString();
                        msCar.str790 = ir["str790"].ToString();
                        msCar.str800 = ir["str800"].ToString();
                        msCar.str810 = ir["str810"].ToString();
                        msCar.str820 = ir["str820"].ToString();
                        msCar.str830 = ir["str830"].ToString();
                        msCar.str840 = ir["str840"].ToString();
                    }
                }
                // The return sits after the using block, so the reader is already closed when
                // msCar leaves the method.
                return msCar;
            }
            catch (Exception ex)
            {

                // Parse errors happen before this try block and reach the caller directly. Reader
                // and database errors are rethrown from here.
                throw ex;
            }
        }

        #endregion 根据车辆Id 获取单条数据库数据

        /// <summary>
        /// 根据carId 批量删除车辆
        /// </summary>
        /// <param name="carIds">车辆Id</param>
        /// <returns></returns>
        public MsResult DeleteCarById(string carIds)
        {
            // Unlike GetCarBaseByID, the id parsing happens inside the try block. A bad id such as
            // "3,x" therefore comes back as "-999" with the parse message instead of an exception.
            MsResult msresult = new MsResult();
            try
            {
                // A null or empty argument skips the database call and gives code "-990".
                if (!string.IsNullOrEmpty(carIds))
                {
                    List<string> mylist = new List<string>();
                    // Example: "3,7" becomes "DELETE FROM ASM_J1 WHERE ASM_J1_10 IN (3,7)".
                    string sqlSelete = "DELETE FROM ASM_J1 WHERE ASM_J1_10 IN (" + string.Join(",", Array.ConvertAll(carIds.Split(','), long.Parse)) + ")";
                    mylist.Add(sqlSelete);
                    int iRow = DataAccessor.ExecuteNonQuery(mylist);
                    mylist = null;
                    if (iRow > 0)
                    {
                        // Success only needs at least one deleted row. If just one of two ids
                        // exists, the result is still "1".
                        msresult.resultNum = "1";
                        msresult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        // "-1" means none of the given ids matched a row.
                        msresult.resultNum = "-1";
                        msresult.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    msresult.resultNum =  "-990";
                    msresult.resultMsg = "缺少删除车辆Id！";
                }
            }
            catch (Exception ex)
            {
                msresult.resultNum = "-999";
                msresult.resultMsg = ex.Message;
            }
            return msresult;
        }

        #region 获取查询条件

        /// <summary>
        /// Builds the filter part of the WHERE clause from msquery.queryText. A null msquery or
        /// empty text gives just " 1=1 ". Otherwise the text is appended after a space, so it must
        /// start with a connector such as AND.
        /// </summary>
        private string GetMsQuery(MsQuery msquery)
        {
            string queryText = " 1=1 ";
            string myqueryText = "";
            if (msquery != null)
            {
                //条件
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    myqueryText = msquery.queryText;
                }
            }
            if (!string.IsNullOrEmpty(myqueryText))
            {
                // Replace works on exact, case-sensitive text, so only these seven placeholders
                // are rewritten and any other $$...$$ token stays as written. Each one becomes a
                // column name qualified with ASM_J1.
                myqueryText = myqueryText.Replace("$$carId$$", "ASM_J1.ASM_J1_10");
                myqueryText = myqueryText.Replace("$$str90$$", "ASM_J1.ASM_J1_90");
                myqueryText = myqueryText.Replace("$$str100$$", "ASM_J1.ASM_J1_100");
                myqueryText = myqueryText.Replace("$$str60$$", "ASM_J1.ASM_J1_60");
                myqueryText = myqueryText.Replace("$$str340$$", "ASM_J1.ASM_J1_340");
                myqueryText = myqueryText.Replace("$$str30$$", "ASM_J1.ASM_J1_30");
                myqueryText = myqueryText.Replace("$$str35$$", "ASM_J1.ASM_J1_35");

                // Example: "AND $$carId$$ IN (1,2)" becomes " 1=1  AND ASM_J1.ASM_J1_10 IN (1,2)".
                queryText = queryText + " " + myqueryText;
            }
            return queryText;
        }

        #endregion 获取查询条件

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so a value stays inside its SQL quotes: "O'Neil" becomes
            // "O''Neil". Null is returned as null, which StringBuilder appends as nothing, so the
            // column ends up as ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
