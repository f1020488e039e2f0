/*
 * Reads and writes rows of the ASM_J5 table by building SQL text with StringBuilder and passing it
 * to DataAccessor. GetCarKeepfitData turns an optional MsQuery into a WHERE clause through
 * GetMsQuery and returns the matching columns as a DataSet whose columns are aliased str10 to
 * str560. GetCarKeepfitByID loads the rows selected by a comma-separated key list into one
 * MsCarKeepfit. UpCarKeepfit and AddCarKeepfit write every field from str20 to str560 of a model
 * back, as an UPDATE keyed on str10 or as an INSERT under a newly fetched key. Every string value
 * passes through SqlText, and key lists pass through SqlInList; the write methods report their
 * outcome in an MsResult, while the read methods let exceptions reach the caller.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    // 维保项SQL实现
    public class CarKeepFitSQL : ICarKeepFit
    {
        /// <summary>
        /// 按查询条件获取
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetCarKeepfitData(MsQuery msQuery)
        {
            // The list only ever holds one statement, and only index 0 is read back from it.
            StringBuilder sb = new StringBuilder();
            List<string> lstString = new List<string>();

            // The condition is built before the SELECT so that the WHERE appended below is never
            // empty: it always starts with " 1=1 ".
            string querytext = GetMsQuery(msQuery);

            // Each ASM_J5_N column is aliased strN, so consumers of the DataSet see the same names
            // as the MsCarKeepfit fields rather than the table's column names.
            sb.Append(" SELECT ");
            sb.Append("ASM_J5.ASM_J5_10 as str10,ASM_J5.ASM_J5_20 as str20,");
            sb.Append("ASM_J5.ASM_J5_30 as str30,ASM_J5.ASM_J5_40 as str40,");
            sb.Append("ASM_J5.ASM_J5_50 as str50,ASM_J5.ASM_J5_60 as str60,");
            sb.Append("ASM_J5.ASM_J5_70 as str70,ASM_J5.ASM_J5_80 as str80,");
            sb.Append("ASM_J5.ASM_J5_90 as str90,ASM_J5.ASM_J5_100 as str100,");
            sb.Append("ASM_J5.ASM_J5_110 as str110,ASM_J5.ASM_J5_120 as str120,");
            sb.Append("ASM_J5.ASM_J5_130 as str130,ASM_J5.ASM_J5_140 as str140,");
            sb.Append("ASM_J5.ASM_J5_150 as str150,ASM_J5.ASM_J5_160 as str160,");
            sb.Append("ASM_J5.ASM_J5_170 as str170,ASM_J5.ASM_J5_180 as str180,");
            sb.Append("ASM_J5.ASM_J5_190 as str190,ASM_J5.ASM_J5_200 as str200,");
            sb.Append("ASM_J5.ASM_J5_210 as str210,ASM_J5.ASM_J5_220 as str220,");
            sb.Append("ASM_J5.ASM_J5_230 as str230,ASM_J5.ASM_J5_240 as str240,");
            sb.Append("ASM_J5.ASM_J5_250 as str250,ASM_J5.ASM_J5_260 as str260,");
            sb.Append("ASM_J5.ASM_J5_270 as str270,ASM_J5.ASM_J5_280 as str280,");
            sb.Append("ASM_J5.ASM_J5_290 as str290,ASM_J5.ASM_J5_300 as str300,");
            sb.Append("ASM_J5.ASM_J5_310 as str310,ASM_J5.ASM_J5_320 as str320,");
            sb.Append("ASM_J5.ASM_J5_330 as str330,ASM_J5.ASM_J5_340 as str340,");
            sb.Append("ASM_J5.ASM_J5_350 as str350,ASM_J5.ASM_J5_360 as str360,");
            sb.Append("ASM_J5.ASM_J5_370 as str370,ASM_J5.ASM_J5_380 as str380,");
            sb.Append("ASM_J5.ASM_J5_390 as str390,ASM_J5.ASM_J5_400 as str400,");
            sb.Append("ASM_J5.ASM_J5_410 as str410,ASM_J5.ASM_J5_420 as str420,");
            sb.Append("ASM_J5.ASM_J5_430 as str430,ASM_J5.ASM_J5_440 as str440,");
            sb.Append("ASM_J5.ASM_J5_450 as str450,ASM_J5.ASM_J5_460 as str460,");
            sb.Append("ASM_J5.ASM_J5_470 as str470,ASM_J5.ASM_J5_480 as str480,");
            sb.Append("ASM_J5.ASM_J5_490 as str490,ASM_J5.ASM_J5_500 as str500,");
            sb.Append("ASM_J5.ASM_J5_510 as str510,ASM_J5.ASM_J5_520 as str520,");
            sb.Append("ASM_J5.ASM_J5_530 as str530,ASM_J5.ASM_J5_540 as str540,");
            // The last column ends with a space instead of a comma so the FROM clause can follow
            // directly.
            sb.Append("ASM_J5.ASM_J5_550 as str550,ASM_J5.ASM_J5_560 as str560 ");
            sb.Append(" FROM ASM_J5 ");
            // The caller's text comes straight after "1=1", so it must begin with a connector. For
            // example, a queryText of "and ASM_J5_20='x'" produces " WHERE  1=1  and
            // ASM_J5_20='x'", and an empty query produces " WHERE  1=1 ", which selects every row.
            sb.Append(" WHERE ").Append(querytext).Append("");
            lstString.Add(sb.ToString());
            // The builder is cleared only after its text has been copied into the list, so the
            // statement that runs is unaffected.
            sb.Remove(0, sb.ToString().Length);
            // This empty DataSet is replaced by the result of ExecuteDataSet; it is returned only
            // if that call returns it unchanged.
            DataSet ds = new DataSet();
            try
            {
                // The statement runs as plain text; no parameters are passed alongside it.
                ds = DataAccessor.ExecuteDataSet(lstString[0].ToString());
            }
            catch (Exception ex)
            {
                // Errors from the data layer reach the caller as exceptions; this method never
                // returns a partial result.
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// 生成查询条件
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        private string GetMsQuery(MsQuery msquery)
        {
            //缺省条件
            string tempStr = " 1=1 ";
            // The caller's condition stays empty when msquery is null or its queryText is null or
            // empty, and in that case the method returns only the default " 1=1 ".
            string querytext = "";
            if (msquery != null)
            {
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    querytext = msquery.queryText;
                }
            }
            if (!string.IsNullOrEmpty(querytext))
            {
                // Each Replace swaps every occurrence of one $$name$$ placeholder for a column
                // reference. The closing $$ keeps shorter names from matching inside longer ones,
                // so $$str30$$ never touches $$str340$$, and the order of these calls does not
                // matter. Placeholders not listed here stay in the SQL unchanged.
                querytext = querytext.Replace("$$carId$$", "ASM_J1.ASM_J1_10");
                querytext = querytext.Replace("$$str90$$", "ASM_J1.ASM_J1_90");
                querytext = querytext.Replace("$$str100$$", "ASM_J1.ASM_J1_100");
                querytext = querytext.Replace("$$str60$$", "ASM_J1.ASM_J1_60");
                querytext = querytext.Replace("$$str340$$", "ASM_J1.ASM_J1_340");
                querytext = querytext.Replace("$$str30$$", "ASM_J1.ASM_J1_30");
                querytext = querytext.Replace("$$str35$$", "ASM_J1.ASM_J1_35");
                // The default condition and the caller's text are joined with a single space,
                // which gives " 1=1  " followed by the rewritten text.
                tempStr = tempStr + " " + querytext;
            }
            return tempStr;
        }

        /// <summary>
        /// 按主键ID获取维保项信息
        /// </summary>
        /// <param name="str10">维保项ID</param>
        /// <returns>维保项模型</returns>
        public MsCarKeepfit GetCarKeepfitByID(string str10)
        {
            StringBuilder sb = new StringBuilder();
            List<string> lstSql = new List<string>();
            // The model is created up front and returned even when no row matches, so a missing
            // key gives a model with unassigned fields rather than null.
            MsCarKeepfit msModel = new MsCarKeepfit();

            #region Sql

            sb.Append("select ASM_J5.* ");
            sb.Append(" FROM ASM_J5 ");
            // SqlInList quotes each key. For example, str10 "3, 7" becomes "where ASM_J5_10 in
            // ('3','7')", and a null str10 becomes "in ('')".
            sb.Append(" where ASM_J5_10 in (").Append(SqlInList(str10)).Append(")");
            lstSql.Add(sb.ToString());
            sb.Remove(0, sb.ToString().Length);
            try
            {
                // The using block disposes the reader when reading ends, including when an
                // exception leaves the block.
                using (IDataReader isdrsource = DataAccessor.ExecuteReader(lstSql[0].ToString()))
                {
                    // Each row read overwrites every field. When several keys match, the model
                    // keeps the values of the last row read, and with no ORDER BY the database
                    // decides which row that is.
                    while (isdrsource.Read())
                    {
                        // A database NULL arrives as DBNull, whose ToString is an empty string, so
                        // NULL columns load as "" rather than null.
                        msModel.str10 = isdrsource["ASM_J5_10"].ToString();
                        msModel.str20 = isdrsource["ASM_J5_20"].ToString();
                        msModel.str30 = isdrsource["ASM_J5_30"].ToString();
                        msModel.str40 = isdrsource["ASM_J5_40"].ToString();
                        msModel.str50 = isdrsource["ASM_J5_50"].ToString();
                        msModel.str60 = isdrsource["ASM_J5_60"].ToString();
                        msModel.str70 = isdrsource["ASM_J5_70"].ToString();
                        msModel.str80 = isdrsource["ASM_J5_80"].ToString();
                        msModel.str90 = isdrsource["ASM_J5_90"].ToString();
                        msModel.str100 = isdrsource["ASM_J5_100"].ToString();
                        msModel.str110 = isdrsource["ASM_J5_110"].ToString();
                        msModel.str120 = isdrsource["ASM_J5_120"].ToString();
                        msModel.str130 = isdrsource["ASM_J5_130"].ToString();
                        msModel.str140 = isdrsource["ASM_J5_140"].ToString();
                        msModel.str150 = isdrsource["ASM_J5_150"].ToString();
                        msModel.str160 = isdrsource["ASM_J5_160"].ToString();
                        msModel.str170 = isdrsource["ASM_J5_170"].ToString();
                        msModel.str180 = isdrsource["ASM_J5_180"].ToString();
                        msModel.str190 = isdrsource["ASM_J5_190"].ToString();
                        msModel.str200 = isdrsource["ASM_J5_200"].ToString();
                        msModel.str210 = isdrsource["ASM_J5_210"].ToString();
                        msModel.str220 = isdrsource["ASM_J5_220"].ToString();
                        msModel.str230 = isdrsource["ASM_J5_230"].ToString();
                        msModel.str240 = isdrsource["ASM_J5_240"].ToString();
                        msModel.str250 = isdrsource["ASM_J5_250"].ToString();
                        msModel.str260 = isdrsource["ASM_J5_260"].ToString();
                        msModel.str270 = isdrsource["ASM_J5_270"].ToString();
                        msModel.str280 = isdrsource["ASM_J5_280"].ToString();
                        msModel.str290 = isdrsource["ASM_J5_290"].ToString();
                        msModel.str300 = isdrsource["ASM_J5_300"].ToString();
                        msModel.str310 = isdrsource["ASM_J5_310"].ToString();
                        msModel.str320 = isdrsource["ASM_J5_320"].ToString();
                        msModel.str330 = isdrsource["ASM_J5_330"].ToString();
                        msModel.str340 = isdrsource["ASM_J5_340"].ToString();
                        msModel.str350 = isdrsource["ASM_J5_350"].ToString();
                        msModel.str360 = isdrsource["ASM_J5_360"].ToString();
                        msModel.str370 = isdrsource["ASM_J5_370"].ToString();
                        msModel.str380 = isdrsource["ASM_J5_380"].ToString();
                        msModel.str390 = isdrsource["ASM_J5_390"].ToString();
                        msModel.str400 = isdrsource["ASM_J5_400"].ToString();
                        msModel.str410 = isdrsource["ASM_J5_410"].ToString();
                        msModel.str420 = isdrsource["ASM_J5_420"].ToString();
                        msModel.str430 = isdrsource["ASM_J5_430"].ToString();
                        msModel.str440 = isdrsource["ASM_J5_440"].ToString();
                        msModel.str450 = isdrsource["ASM_J5_450"].ToString();
                        msModel.str460 = isdrsource["ASM_J5_460"].ToString();
                        msModel.str470 = isdrsource["ASM_J5_470"].ToString();
                        msModel.str480 = isdrsource["ASM_J5_480"].ToString();
                        msModel.str490 = isdrsource["ASM_J5_490"].ToString();
                        msModel.str500 = isdrsource["ASM_J5_500"].ToString();
                        msModel.str510 = isdrsource["ASM_J5_510"].ToString();
                        msModel.str520 = isdrsource["ASM_J5_520"].ToString();
                        msModel.str530 = isdrsource["ASM_J5_530"].ToString();
                        msModel.str540 = isdrsource["ASM_J5_540"].ToString();
                        msModel.str550 = isdrsource["ASM_J5_550"].ToString();
                        msModel.str560 = isdrsource["ASM_J5_560"].ToString();
                    }
                }

                // The model is returned from inside the try block after the reader has been
                // disposed.
                return msModel;
            }
            catch (Exception ex)
            {
                // Failures while reading are rethrown to the caller, unlike the write methods,
                // which catch them into an MsResult.
                throw ex;
            }
            #endregion
        }

        /// <summary>
        /// 修改维修任务集记录
        /// </summary>
        /// <param name="msModel">维修任务集模型</param>
        /// <returns></returns>
        public MsResult UpCarKeepfit(MsCarKeepfit msModel)
        {
            #region Sql创建

            StringBuilder sbSql = new StringBuilder();
            List<string> lstString = new List<string>();
            // The UPDATE sets every column from ASM_J5_20 to ASM_J5_560 from the model. A field
            // the caller left unset is written too, and it overwrites whatever the row held.
            sbSql.Append("update ASM_J5 set ");
            // Each value is wrapped in single quotes after SqlText doubles any quotes inside it. A
            // null field makes StringBuilder append nothing, so the column is set to '' and not to
            // NULL.
            sbSql.Append(" ASM_J5_20='").Append(SqlText(msModel.str20)).Append("',");
            sbSql.Append(" ASM_J5_30='").Append(SqlText(msModel.str30)).Append("',");
            sbSql.Append(" ASM_J5_40='").Append(SqlText(msModel.str40)).Append("',");
            sbSql.Append(" ASM_J5_50='").Append(SqlText(msModel.str50)).Append("',");
            sbSql.Append(" ASM_J5_60='").Append(SqlText(msModel.str60)).Append("',");
            sbSql.Append(" ASM_J5_70='").Append(SqlText(msModel.str70)).Append("',");
            sbSql.Append(" ASM_J5_80='").Append(SqlText(msModel.str80)).Append("',");
            sbSql.Append(" ASM_J5_90='").Append(SqlText(msModel.str90)).Append("',");
            sbSql.Append(" ASM_J5_100='").Append(SqlText(msModel.str100)).Append("',");
            sbSql.Append(" ASM_J5_110='").Append(SqlText(msModel.str110)).Append("',");
            sbSql.Append(" ASM_J5_120='").Append(SqlText(msModel.str120)).Append("',");
            sbSql.Append(" ASM_J5_130='").Append(SqlText(msModel.str130)).Append("',");
            sbSql.Append(" ASM_J5_140='").Append(SqlText(msModel.str140)).Append("',");
            sbSql.Append(" ASM_J5_150='").Append(SqlText(msModel.str150)).Append("',");
            sbSql.Append(" ASM_J5_160='").Append(SqlText(msModel.str160)).Append("',");
            sbSql.Append(" ASM_J5_170='").Append(SqlText(msModel.str170)).Append("',");
            sbSql.Append(" ASM_J5_180='").Append(SqlText(msModel.str180)).Append("',");
            sbSql.Append(" ASM_J5_190='").Append(SqlText(msModel.str190)).Append("',");
            sbSql.Append(" ASM_J5_200='").Append(SqlText(msModel.str200)).Append("',");
            sbSql.Append(" ASM_J5_210='").Append(SqlText(msModel.str210)).Append("',");
            sbSql.Append(" ASM_J5_220='").Append(SqlText(msModel.str220)).Append("',");
            sbSql.Append(" ASM_J5_230='").Append(SqlText(msModel.str230)).Append("',");
            sbSql.Append(" ASM_J5_240='").Append(SqlText(msModel.str240)).Append("',");
            sbSql.Append(" ASM_J5_250='").Append(SqlText(msModel.str250)).Append("',");
            sbSql.Append(" ASM_J5_260='").Append(SqlText(msModel.str260)).Append("',");
            sbSql.Append(" ASM_J5_270='").Append(SqlText(msModel.str270)).Append("',");
            sbSql.Append(" ASM_J5_280='").Append(SqlText(msModel.str280)).Append("',");
            sbSql.Append(" ASM_J5_290='").Append(SqlText(msModel.str290)).Append("',");
            sbSql.Append(" ASM_J5_300='").Append(SqlText(msModel.str300)).Append("',");
            sbSql.Append(" ASM_J5_310='").Append(SqlText(msModel.str310)).Append("',");
            sbSql.Append(" ASM_J5_320='").Append(SqlText(msModel.str320)).Append("',");
            sbSql.Append(" ASM_J5_330='").Append(SqlText(msModel.str330)).Append("',");
            sbSql.Append(" ASM_J5_340='").Append(SqlText(msModel.str340)).Append("',");
            sbSql.Append(" ASM_J5_350='").Append(SqlText(msModel.str350)).Append("',");
            sbSql.Append(" ASM_J5_360='").Append(SqlText(msModel.str360)).Append("',");
            sbSql.Append(" ASM_J5_370='").Append(SqlText(msModel.str370)).Append("',");
            sbSql.Append(" ASM_J5_380='").Append(SqlText(msModel.str380)).Append("',");
            sbSql.Append(" ASM_J5_390='").Append(SqlText(msModel.str390)).Append("',");
            sbSql.Append(" ASM_J5_400='").Append(SqlText(msModel.str400)).Append("',");
            sbSql.Append(" ASM_J5_410='").Append(SqlText(msModel.str410)).Append("',");
            sbSql.Append(" ASM_J5_420='").Append(SqlText(msModel.str420)).Append("',");
            sbSql.Append(" ASM_J5_430='").Append(SqlText(msModel.str430)).Append("',");
            sbSql.Append(" ASM_J5_440='").Append(SqlText(msModel.str440)).Append("',");
            sbSql.Append(" ASM_J5_450='").Append(SqlText(msModel.str450)).Append("',");
            sbSql.Append(" ASM_J5_460='").Append(SqlText(msModel.str460)).Append("',");
            sbSql.Append(" ASM_J5_470='").Append(SqlText(msModel.str470)).Append("',");
            sbSql.Append(" ASM_J5_480='").Append(SqlText(msModel.str480)).Append("',");
            sbSql.Append(" ASM_J5_490='").Append(SqlText(msModel.str490)).Append("',");
            sbSql.Append(" ASM_J5_500='").Append(SqlText(msModel.str500)).Append("',");
            sbSql.Append(" ASM_J5_510='").Append(SqlText(msModel.str510)).Append("',");
            sbSql.Append(" ASM_J5_520='").Append(SqlText(msModel.str520)).Append("',");
            sbSql.Append(" ASM_J5_530='").Append(SqlText(msModel.str530)).Append("',");
            sbSql.Append(" ASM_J5_540='").Append(SqlText(msModel.str540)).Append("',");
            sbSql.Append(" ASM_J5_550='").Append(SqlText(msModel.str550)).Append("',");
            // The final assignment ends with a space instead of a comma so the WHERE clause
            // follows as valid SQL.
            sbSql.Append(" ASM_J5_560='").Append(SqlText(msModel.str560)).Append("' ");
            // Only the row whose ASM_J5_10 equals the model's str10, compared as quoted text, is
            // changed; ASM_J5_10 itself is never in the SET list.
            sbSql.Append(" where ASM_J5_10='").Append(SqlText(msModel.str10)).Append("'");
            lstString.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);

            #endregion
            // The result is created before the try block so every path below fills in the same
            // object.
            MsResult msResult = new MsResult();

            try
            {
                // ExecuteNonQuery receives the whole list. Its count is compared with zero, and
                // the model is never re-read afterwards.
                int mark = DataAccessor.ExecuteNonQuery(lstString);
                // A positive count means at least one row carried the key. A count of zero means
                // no row matched, and it is reported as "-1" rather than raised as an error.
                if (mark > 0)
                {
                    // On success resultNum echoes the key that was updated.
                    msResult.resultNum = msModel.str10.ToString();
                    msResult.resultMsg = "保存成功!";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception ex)
            {
                // Any exception from the data layer becomes resultNum "-999" with the exception
                // text, so callers must check resultNum instead of catching.
                msResult.resultNum = "-999";
                msResult.resultMsg = ex.Message;
            }
            // Clearing the locals has no effect on the returned result.
            lstString = null;
            sbSql = null;
            return msResult;
        }

        /// <summary>
        /// 保存维修任务集记录
        /// </summary>
        /// <param name="msModel">维修任务集模型</param>
        /// <returns></returns>
        public MsResult AddCarKeepfit(MsCarKeepfit msModel)
        {
            #region Sql创建

            StringBuilder sbSql = new StringBuilder();
            List<string> lstString = new List<string>();
            // The result object is created first so that both the success path and the error path
            // return it.
            MsResult msResult = new MsResult();

            // 获取系统设置的业务字段与公共字段信息
            string[] columnGroup = SessionExt.GetSysFieldSQL("ASM_J5");

            // 生成SQL
            int id = DataUtils.GetMaxId("ASM_J5", "ASM_J5_10");

            // The column list names the 56 fixed columns and ends with a trailing comma before
            // columnGroup[0]. columnGroup must therefore hold a non-empty column list at index 0
            // and a value list with the same number of entries, in the same order, at index 1, or
            // the statement is malformed.
            sbSql.Append("insert into ASM_J5 (");
            sbSql.Append("ASM_J5_10,ASM_J5_20,ASM_J5_30,ASM_J5_40,ASM_J5_50,");
            sbSql.Append("ASM_J5_60,ASM_J5_70,ASM_J5_80,ASM_J5_90,ASM_J5_100,");
            sbSql.Append("ASM_J5_110,ASM_J5_120,ASM_J5_130,ASM_J5_140,ASM_J5_150,");
            sbSql.Append("ASM_J5_160,ASM_J5_170,ASM_J5_180,ASM_J5_190,ASM_J5_200,");
            sbSql.Append("ASM_J5_210,ASM_J5_220,ASM_J5_230,ASM_J5_240,ASM_J5_250,");
            sbSql.Append("ASM_J5_260,ASM_J5_270,ASM_J5_280,ASM_J5_290,ASM_J5_300,");
            sbSql.Append("ASM_J5_310,ASM_J5_320,ASM_J5_330,ASM_J5_340,ASM_J5_350,");
            sbSql.Append("ASM_J5_360,ASM_J5_370,ASM_J5_380,ASM_J5_390,ASM_J5_400,");
            sbSql.Append("ASM_J5_410,ASM_J5_420,ASM_J5_430,ASM_J5_440,ASM_J5_450,");
            sbSql.Append("ASM_J5_460,ASM_J5_470,ASM_J5_480,ASM_J5_490,ASM_J5_500,");
            sbSql.Append("ASM_J5_510,ASM_J5_520,ASM_J5_530,ASM_J5_540,ASM_J5_550,");
            sbSql.Append("ASM_J5_560,");
            sbSql.Append(columnGroup[0]);
            // Only the column list is closed here. The "values" keyword is appended directly after
            // the closing parenthesis, which SQL accepts without a space.
            sbSql.Append(")");

            sbSql.Append("values ( ");
            // The key goes in unquoted as a number, while every later value is quoted text. This
            // fixes the order: the id must be fetched before the statement is built.
            sbSql.Append(id.ToString()).Append(",'");
            // Each Append ends with "','", which closes the current value and opens the next, so
            // the literals alternate with the quotes. A null field becomes '' here, just as in the
            // update.
            sbSql.Append(SqlText(msModel.str20)).Append("','");
            sbSql.Append(SqlText(msModel.str30)).Append("','");
            sbSql.Append(SqlText(msModel.str40)).Append("','");
            sbSql.Append(SqlText(msModel.str50)).Append("','");
            sbSql.Append(SqlText(msModel.str60)).Append("','");
            sbSql.Append(SqlText(msModel.str70)).Append("','");
            sbSql.Append(SqlText(msModel.str80)).Append("','");
            sbSql.Append(SqlText(msModel.str90)).Append("','");
            sbSql.Append(SqlText(msModel.str100)).Append("','");
            sbSql.Append(SqlText(msModel.str110)).Append("','");
            sbSql.Append(SqlText(msModel.str120)).Append("','");
            sbSql.Append(SqlText(msModel.str130)).Append("','");
            sbSql.Append(SqlText(msModel.str140)).Append("','");
            sbSql.Append(SqlText(msModel.str150)).Append("','");
            sbSql.Append(SqlText(msModel.str160)).Append("','");
            sbSql.Append(SqlText(msModel.str170)).Append("','");
            sbSql.Append(SqlText(msModel.str180)).Append("','");
            sbSql.Append(SqlText(msModel.str190)).Append("','");
            sbSql.Append(SqlText(msModel.str200)).Append("','");
            sbSql.Append(SqlText(msModel.str210)).Append("','");
            sbSql.Append(SqlText(msModel.str220)).Append("','");
            sbSql.Append(SqlText(msModel.str230)).Append("','");
            sbSql.Append(SqlText(msModel.str240)).Append("','");
            sbSql.Append(SqlText(msModel.str250)).Append("','");
            sbSql.Append(SqlText(msModel.str260)).Append("','");
            sbSql.Append(SqlText(msModel.str270)).Append("','");
            sbSql.Append(SqlText(msModel.str280)).Append("','");
            sbSql.Append(SqlText(msModel.str290)).Append("','");
            sbSql.Append(SqlText(msModel.str300)).Append("','");
            sbSql.Append(SqlText(msModel.str310)).Append("','");
            sbSql.Append(SqlText(msModel.str320)).Append("','");
            sbSql.Append(SqlText(msModel.str330)).Append("','");
            sbSql.Append(SqlText(msModel.str340)).Append("','");
            sbSql.Append(SqlText(msModel.str350)).Append("','");
            sbSql.Append(SqlText(msModel.str360)).Append("','");
            sbSql.Append(SqlText(msModel.str370)).Append("','");
            sbSql.Append(SqlText(msModel.str380)).Append("','");
            sbSql.Append(SqlText(msModel.str390)).Append("','");
            sbSql.Append(SqlText(msModel.str400)).Append("','");
            sbSql.Append(SqlText(msModel.str410)).Append("','");
            sbSql.Append(SqlText(msModel.str420)).Append("','");
            sbSql.Append(SqlText(msModel.str430)).Append("','");
            sbSql.Append(SqlText(msModel.str440)).Append("','");
            sbSql.Append(SqlText(msModel.str450)).Append("','");
            sbSql.Append(SqlText(msModel.str460)).Append("','");
            sbSql.Append(SqlText(msModel.str470)).Append("','");
            sbSql.Append(SqlText(msModel.str480)).Append("','");
            sbSql.Append(SqlText(msModel.str490)).Append("','");
            sbSql.Append(SqlText(msModel.str500)).Append("','");
            sbSql.Append(SqlText(msModel.str510)).Append("','");
            sbSql.Append(SqlText(msModel.str520)).Append("','");
            sbSql.Append(SqlText(msModel.str530)).Append("','");
            sbSql.Append(SqlText(msModel.str540)).Append("','");
            sbSql.Append(SqlText(msModel.str550)).Append("','");
            // The last model value is followed by a comma, so the values from columnGroup[1]
            // continue the list after it.
            sbSql.Append(SqlText(msModel.str560)).Append("',");
            // The closing parenthesis comes after the system values, which completes the VALUES
            // list that matches the columns added by columnGroup[0].
            sbSql.Append(columnGroup[1]).Append(")");

            lstString.Add(sbSql.ToString());
            // The builder is cleared only after its text has been stored in the list.
            sbSql.Remove(0, sbSql.ToString().Length);

            #endregion
            try
            {
                // The single INSERT in the list runs through ExecuteNonQuery, and its count
                // decides the result below.
                int mark = DataAccessor.ExecuteNonQuery(lstString);
                if (mark > 0)
                {
                    // On success resultNum carries the newly assigned key, which is the only way
                    // the caller learns which ASM_J5_10 the row received.
                    msResult.resultNum = id.ToString();
                    msResult.resultMsg = "保存成功!";
                }
                else
                {
                    // A count of zero is reported as "-1" and a fixed message, the same outcome
                    // that UpCarKeepfit gives.
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are converted into "-999" plus their message and are not rethrown.
                msResult.resultNum = "-999";
                msResult.resultMsg = ex.Message;
            }
            // Clearing these locals does not change what is returned.
            lstString = null;
            sbSql = null;
            return msResult;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each single quote keeps a value inside its quoted literal. For example,
            // it's becomes it''s. A null value stays null, which the callers then append as
            // nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的ID列表转为带引号的SQL值列表
        /// </summary>
        private static string SqlInList(string ids)
        {
            // Each part between commas becomes one quoted, trimmed entry, so spaces around the
            // keys are ignored.
            List<string> items = new List<string>();
            // A null list is treated as empty. Splitting an empty string still yields one empty
            // part, so the result is '' and never an empty IN list, which would be invalid SQL.
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                // Empty parts, as in "3,,7", become '' entries instead of being skipped. For
                // example, "3,,7" yields '3','','7'.
                items.Add("'" + SqlText(part.Trim()) + "'");
            }
            // The entries are joined with commas but without the surrounding parentheses, which
            // the caller adds.
            return string.Join(",", items);
        }
    }
}
