/*
 * Reads, edits and creates rows of the ASM_J4 table by building SQL text and handing it to
 * DataAccessor. GetCarUseData turns a caller's filter into a WHERE clause through GetMsQuery and
 * returns a DataSet. GetCarUseByID fills one MsCarUse from the rows whose ASM_J4_10 is in a
 * comma-separated list. UpCarUse and AddCarUse write every field of an MsCarUse as a single UPDATE
 * or INSERT and report the outcome as an MsResult instead of throwing. Values are spliced into the
 * SQL text, and apostrophes are doubled only by SqlText, which SqlNumber and SqlIdList also use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// Implements ICarUse with no fields, so each call builds its own builder and command list, and
    /// instances share no state.
    /// </summary>
    public class CarUseSQL : ICarUse
    {
        /// <summary>
        /// 获得车辆使用信息列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetCarUseData(MsQuery msQuery)
        {
            List<string> msCommandList = new List<string>();
            StringBuilder preParamBuilder = new StringBuilder();
            List<string> msCommandListCount = new List<string>();
            // Built first so the WHERE clause is ready when the SELECT text below reaches it; with
            // a null query or an empty queryText it is just " 1=1 ".
            string msQueryText = GetMsQuery(msQuery);
            

            #region 主表语句
            // Each ASM_J4 column is aliased to strNN without the table prefix, so the DataSet's
            // column names follow the MsCarUse field names; ASM_J4_350 is not selected here,
            // although GetCarUseByID reads it.
            preParamBuilder.Append(" SELECT ");
            preParamBuilder.Append("ASM_J4.ASM_J4_10 as str10,ASM_J4.ASM_J4_20 as str20,");
            preParamBuilder.Append("ASM_J4.ASM_J4_30 as str30,ASM_J4.ASM_J4_40 as str40,");
            preParamBuilder.Append("ASM_J4.ASM_J4_50 as str50,ASM_J4.ASM_J4_60 as str60,");
            preParamBuilder.Append("ASM_J4.ASM_J4_70 as str70,ASM_J4.ASM_J4_80 as str80,");
            preParamBuilder.Append("ASM_J4.ASM_J4_90 as str90,ASM_J4.ASM_J4_100 as str100,");
            preParamBuilder.Append("ASM_J4.ASM_J4_110 as str110,ASM_J4.ASM_J4_120 as str120,");
            preParamBuilder.Append("ASM_J4.ASM_J4_130 as str130,ASM_J4.ASM_J4_140 as str140,");
            preParamBuilder.Append("ASM_J4.ASM_J4_150 as str150,ASM_J4.ASM_J4_160 as str160,");
            preParamBuilder.Append("ASM_J4.ASM_J4_170 as str170,ASM_J4.ASM_J4_180 as str180,");
            preParamBuilder.Append("ASM_J4.ASM_J4_190 as str190,ASM_J4.ASM_J4_200 as str200,");
            preParamBuilder.Append("ASM_J4.ASM_J4_210 as str210,ASM_J4.ASM_J4_220 as str220,");
            preParamBuilder.Append("ASM_J4.ASM_J4_230 as str230,ASM_J4.ASM_J4_240 as str240,");
            preParamBuilder.Append("ASM_J4.ASM_J4_250 as str250,ASM_J4.ASM_J4_260 as str260,");
            preParamBuilder.Append("ASM_J4.ASM_J4_270 as str270,ASM_J4.ASM_J4_280 as str280,");
            preParamBuilder.Append("ASM_J4.ASM_J4_290 as str290,ASM_J4.ASM_J4_300 as str300,");
            preParamBuilder.Append("ASM_J4.ASM_J4_310 as str310,ASM_J4.ASM_J4_320 as str320,");
            preParamBuilder.Append("ASM_J4.ASM_J4_330 as str330,ASM_J4.ASM_J4_340 as str340, ");
            // The three name columns come from lookups: SYS_A1_20 for the code in ASM_J4_90, and
            // BAS_A1_40 from two separate aliases of BAS_A1 for the codes in ASM_J4_50 and
            // ASM_J4_60.
            preParamBuilder.Append("SYS_A1.SYS_A1_20 as str90name,B1.BAS_A1_40 as str50name, ");
            preParamBuilder.Append("B2.BAS_A1_40 as str60name ");
            preParamBuilder.Append(" FROM ASM_J4 ");
            // LEFT JOINs keep an ASM_J4 row even when a code has no match, leaving that name
            // column null; if a code matches several lookup rows, the ASM_J4 row appears once per
            // match.
            preParamBuilder.Append(" LEFT JOIN SYS_A1 ON SYS_A1_10=ASM_J4.ASM_J4_90 ");
            preParamBuilder.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_J4.ASM_J4_50 ");
            preParamBuilder.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30=ASM_J4.ASM_J4_60 ");
            // Apart from placeholder substitution, the filter text is appended as given, so
            // whatever the caller put in queryText becomes part of the statement.
            preParamBuilder.Append(" WHERE ").Append(msQueryText).Append("");
            msCommandList.Add(preParamBuilder.ToString());
            preParamBuilder.Remove(0, preParamBuilder.ToString().Length);
            #endregion

            DataSet dsReturn = new DataSet();
            try
            {
                // Exceptions from the database call are rethrown to the caller, unlike UpCarUse
                // and AddCarUse, which turn failures into a result code.
                dsReturn = DataAccessor.ExecuteDataSet(msCommandList[0].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            return dsReturn;
        }
        /// <summary>
        /// 生成sql查询语句
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        private string GetMsQuery(MsQuery msquery)
        {
            // "1=1" keeps "WHERE" valid when no filter is given, and it lets caller text start
            // with a connective such as "and".
            string querySql = " 1=1 ";
            string queryFiled = "";
            if (msquery != null)
            {
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    queryFiled = msquery.queryText;
                }
            }
            // Placeholders of the form $$name$$ are swapped for qualified column names; each
            // Replace covers every occurrence, and tokens not listed pass through unchanged.
            if (!string.IsNullOrEmpty(queryFiled))
            {
                queryFiled = queryFiled.Replace("$$carId$$", "ASM_J1.ASM_J1_10");
                queryFiled = queryFiled.Replace("$$str90$$", "ASM_J1.ASM_J1_90");
                queryFiled = queryFiled.Replace("$$str100$$", "ASM_J1.ASM_J1_100");
                queryFiled = queryFiled.Replace("$$str60$$", "ASM_J1.ASM_J1_60");
                queryFiled = queryFiled.Replace("$$str340$$", "ASM_J1.ASM_J1_340");
                queryFiled = queryFiled.Replace("$$str30$$", "ASM_J1.ASM_J1_30");
                queryFiled = queryFiled.Replace("$$str35$$", "ASM_J1.ASM_J1_35");
                // Only a single space separates " 1=1 " from the caller's text, so queryText must
                // begin with its own AND or OR; for example, queryText "and $$str90$$='A'" yields
                // " 1=1  and ASM_J1.ASM_J1_90='A'".
                querySql = querySql +" " +queryFiled;
            }
            return querySql;
        }
        /// <summary>
        /// 根据str10ID获得车辆使用信息
        /// </summary>
        /// <param name="str10"></param>
        /// <returns></returns>
        public MsCarUse GetCarUseByID(string str10)
        {
            StringBuilder preParamBuilder = new StringBuilder();
            List<string> msCommandList = new List<string>();
            MsCarUse msModel = new MsCarUse();
            #region 主表语句
            // ASM_J4.* returns the raw ASM_J4_NN names, which the reader loop below looks up by
            // name, plus the three lookup names aliased as in GetCarUseData.
            preParamBuilder.Append("select ASM_J4.*, ");
            preParamBuilder.Append("SYS_A1.SYS_A1_20 as str90name,B1.BAS_A1_40 as str50name, ");
            preParamBuilder.Append("B2.BAS_A1_40 as str60name ");
            preParamBuilder.Append(" FROM ASM_J4 ");
            preParamBuilder.Append(" LEFT JOIN SYS_A1 ON SYS_A1_10=ASM_J4.ASM_J4_90 ");
            preParamBuilder.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_J4.ASM_J4_50 ");
            preParamBuilder.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30=ASM_J4.ASM_J4_60 ");
            // str10 may hold one id or several separated by commas; SqlIdList quotes each one, so
            // "5,7" becomes IN ('5','7').
            preParamBuilder.Append(" where ASM_J4_10 in (").Append(SqlIdList(str10)).Append(")");
            msCommandList.Add(preParamBuilder.ToString());
            preParamBuilder.Remove(0, preParamBuilder.ToString().Length);
            #endregion
            try
            {
                using (IDataReader dr =DataAccessor.ExecuteReader(msCommandList[0].ToString()))
                {
                    // Every matching row overwrites the same model, so with several ids the result
                    // holds the last row read; with no match, the empty MsCarUse created above is
                    // returned unchanged. DBNull values become empty strings through ToString.
                    while (dr.Read())
                    {
                        msModel.str10 = dr["ASM_J4_10"].ToString();
                        msModel.str20 = dr["ASM_J4_20"].ToString();
                        msModel.str30 = dr["ASM_J4_30"].ToString();
                        msModel.str40 = dr["ASM_J4_40"].ToString();
                        msModel.str50 = dr["ASM_J4_50"].ToString();
                        msModel.str60 = dr["ASM_J4_60"].ToString();
                        msModel.str50Name = dr["str50name"].ToString();
                        msModel.str60Name = dr["str60name"].ToString();
                        msModel.str70 = dr["ASM_J4_70"].ToString();
                        msModel.str80 = dr["ASM_J4_80"].ToString();
                        msModel.str90 = dr["ASM_J4_90"].ToString();
                        msModel.str90Name = dr["str90name"].ToString();
                        msModel.str100 = dr["ASM_J4_100"].ToString();
                        msModel.str110 = dr["ASM_J4_110"].ToString();
                        msModel.str120 = dr["ASM_J4_120"].ToString();
                        msModel.str130 = dr["ASM_J4_130"].ToString();
                        msModel.str140 = dr["ASM_J4_140"].ToString();
                        msModel.str150 = dr["ASM_J4_150"].ToString();
                        msModel.str160 = dr["ASM_J4_160"].ToString();
                        msModel.str170 = dr["ASM_J4_170"].ToString();
                        msModel.str180 = dr["ASM_J4_180"].ToString();
                        msModel.str190 = dr["ASM_J4_190"].ToString();
                        msModel.str200 = dr["ASM_J4_200"].ToString();
                        msModel.str210 = dr["ASM_J4_210"].ToString();
                        msModel.str220 = dr["ASM_J4_220"].ToString();
                        msModel.str230 = dr["ASM_J4_230"].ToString();
                        msModel.str240 = dr["ASM_J4_240"].ToString();
                        msModel.str250 = dr["ASM_J4_250"].ToString();
                        msModel.str260 = dr["ASM_J4_260"].ToString();
                        msModel.str270 = dr["ASM_J4_270"].ToString();
                        msModel.str280 = dr["ASM_J4_280"].ToString();
                        msModel.str290 = dr["ASM_J4_290"].ToString();
                        msModel.str300 = dr["ASM_J4_300"].ToString();
                        msModel.str310 = dr["ASM_J4_310"].ToString();
                        msModel.str320 = dr["ASM_J4_320"].ToString();
                        msModel.str330 = dr["ASM_J4_330"].ToString();
                        msModel.str340 = dr["ASM_J4_340"].ToString();
                        msModel.str350 = dr["ASM_J4_350"].ToString();
                    }
                }
                return msModel;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 修改车辆使用信息
        /// </summary>
        /// <param name="msModel"></param>
        /// <returns></returns>
        public MsResult UpCarUse(MsCarUse msModel)
        {
            List<string> msCommandList = new List<string>();
            StringBuilder preParamBuilder = new StringBuilder();
            List<string> sql = new List<string>();
            
                #region 主表zhu
                // ASM_J4_10 is not in the SET list; it only selects the row in the WHERE clause,
                // so the key never changes here.
                preParamBuilder.Append("update ASM_J4 set ");
                preParamBuilder.Append(" ASM_J4_20='").Append(SqlText(msModel.str20)).Append("',");
                preParamBuilder.Append(" ASM_J4_30='").Append(SqlText(msModel.str30)).Append("',");
                preParamBuilder.Append(" ASM_J4_40='").Append(SqlText(msModel.str40)).Append("',");
                preParamBuilder.Append(" ASM_J4_50='").Append(SqlText(msModel.str50)).Append("',");
                preParamBuilder.Append(" ASM_J4_60='").Append(SqlText(msModel.str60)).Append("',");
                // ASM_J4_70, 210, 220 and 230 go through SqlNumber without surrounding quotes; all
                // other fields are quoted text after SqlText doubles any apostrophe, and a null
                // field becomes ''.
                preParamBuilder.Append(" ASM_J4_70=").Append(SqlNumber(msModel.str70)).Append(",");
                preParamBuilder.Append(" ASM_J4_80='").Append(SqlText(msModel.str80)).Append("',");
                preParamBuilder.Append(" ASM_J4_90='").Append(SqlText(msModel.str90)).Append("',");
                preParamBuilder.Append(" ASM_J4_100='").Append(SqlText(msModel.str100)).Append("',");
                preParamBuilder.Append(" ASM_J4_110='").Append(SqlText(msModel.str110)).Append("',");
                preParamBuilder.Append(" ASM_J4_120='").Append(SqlText(msModel.str120)).Append("',");
                preParamBuilder.Append(" ASM_J4_130='").Append(SqlText(msModel.str130)).Append("',");
                preParamBuilder.Append(" ASM_J4_140='").Append(SqlText(msModel.str140)).Append("',");
                preParamBuilder.Append(" ASM_J4_150='").Append(SqlText(msModel.str150)).Append("',");
                preParamBuilder.Append(" ASM_J4_160='").Append(SqlText(msModel.str160)).Append("',");
                preParamBuilder.Append(" ASM_J4_170='").Append(SqlText(msModel.str170)).Append("',");
                preParamBuilder.Append(" ASM_J4_180='").Append(SqlText(msModel.str180)).Append("',");
                preParamBuilder.Append(" ASM_J4_190='").Append(SqlText(msModel.str190)).Append("',");
                preParamBuilder.Append(" ASM_J4_200='").Append(SqlText(msModel.str200)).Append("',");
                preParamBuilder.Append(" ASM_J4_210=").Append(SqlNumber(msModel.str210)).Append(",");
                preParamBuilder.Append(" ASM_J4_220=").Append(SqlNumber(msModel.str220)).Append(",");
                preParamBuilder.Append(" ASM_J4_230=").Append(SqlNumber(msModel.str230)).Append(",");
                preParamBuilder.Append(" ASM_J4_240='").Append(SqlText(msModel.str240)).Append("',");
                preParamBuilder.Append(" ASM_J4_250='").Append(SqlText(msModel.str250)).Append("',");
                preParamBuilder.Append(" ASM_J4_260='").Append(SqlText(msModel.str260)).Append("',");
                preParamBuilder.Append(" ASM_J4_270='").Append(SqlText(msModel.str270)).Append("',");
                preParamBuilder.Append(" ASM_J4_280='").Append(SqlText(msModel.str280)).Append("',");
                preParamBuilder.Append(" ASM_J4_290='").Append(SqlText(msModel.str290)).Append("',");
                preParamBuilder.Append(" ASM_J4_300='").Append(SqlText(msModel.str300)).Append("',");
                preParamBuilder.Append(" ASM_J4_310='").Append(SqlText(msModel.str310)).Append("',");
                preParamBuilder.Append(" ASM_J4_320='").Append(SqlText(msModel.str320)).Append("',");
                preParamBuilder.Append(" ASM_J4_330='").Append(SqlText(msModel.str330)).Append("',");
                preParamBuilder.Append(" ASM_J4_340='").Append(SqlText(msModel.str340)).Append("',");
                preParamBuilder.Append(" ASM_J4_350='").Append(SqlText(msModel.str350)).Append("' ");
                preParamBuilder.Append(" where ASM_J4_10='").Append(SqlText(msModel.str10)).Append("'");
                msCommandList.Add(preParamBuilder.ToString());
                preParamBuilder.Remove(0, preParamBuilder.ToString().Length);
                #endregion

                MsResult msReturn = new MsResult();
                try
                {
                    // The returned count is treated as rows affected; zero means no row had this
                    // ASM_J4_10, and it is reported with the same "-1" result as a failure.
                    int count = DataAccessor.ExecuteNonQuery(msCommandList);
                    if (count > 0)
                    {
                        // On success the caller gets back the key it sent, not a new one.
                        msReturn.resultNum = msModel.str10.ToString();
                        msReturn.resultMsg = "保存成功!";
                    }
                    else
                    {
                        msReturn.resultNum = "-1";
                        msReturn.resultMsg = "操作失败:服务器忙,请稍后再试!";
                    }
                }
                catch
                {
                    // Any exception is swallowed here, so callers see only resultNum "-1" and
                    // cannot tell a database error from a missing row.
                    msReturn.resultNum = "-1";
                    msReturn.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
                msCommandList = null;
                preParamBuilder = null;
                return msReturn;
            
        }
        /// <summary>
        /// 新增车辆使用信息
        /// </summary>
        /// <returns></returns>
        public MsResult AddCarUse(MsCarUse msModel)
        {
            List<string> msCommandList = new List<string>();
            StringBuilder preParamBuilder = new StringBuilder();
            List<string> sql = new List<string>();
            MsResult msReturn = new MsResult();
            // Two entries are used: [0] is appended to the column list and [1] to the values list,
            // so they must hold matching column names and values in the same order.
            string[] sysFields = SessionExt.GetSysFieldSQL("ASM_J4");
            // The new row's key comes from DataUtils.GetMaxId in a separate call before the INSERT
            // runs, and on success it is also what the caller receives in resultNum.
            int maxid = DataUtils.GetMaxId("ASM_J4", "ASM_J4_10");
            #region 主表
            preParamBuilder.Append("insert into ASM_J4 (");
            preParamBuilder.Append("ASM_J4_10,ASM_J4_20,ASM_J4_30,ASM_J4_40,ASM_J4_50,");
            preParamBuilder.Append("ASM_J4_60,ASM_J4_70,ASM_J4_80,ASM_J4_90,ASM_J4_100,");
            preParamBuilder.Append("ASM_J4_110,ASM_J4_120,ASM_J4_130,ASM_J4_140,ASM_J4_150,");
            preParamBuilder.Append("ASM_J4_160,ASM_J4_170,ASM_J4_180,ASM_J4_190,ASM_J4_200,");
            preParamBuilder.Append("ASM_J4_210,ASM_J4_220,ASM_J4_230,ASM_J4_240,ASM_J4_250,");
            preParamBuilder.Append("ASM_J4_260,ASM_J4_270,ASM_J4_280,ASM_J4_290,ASM_J4_300,");
            preParamBuilder.Append("ASM_J4_310,ASM_J4_320,ASM_J4_330,ASM_J4_340,ASM_J4_350,");
            // The comma after ASM_J4_350 is already written, so sysFields[0] must be non-empty and
            // must not start with a comma, or the column list breaks.
            preParamBuilder.Append(sysFields[0]);
            preParamBuilder.Append(")");
            preParamBuilder.Append("values ( ");
            // The key is written as a bare number, whereas UpCarUse's WHERE clause quotes
            // ASM_J4_10.
            preParamBuilder.Append(maxid.ToString()).Append(",'");
            preParamBuilder.Append(SqlText(msModel.str20)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str30)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str40)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str50)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str60)).Append("',");
            // The same four fields as in UpCarUse use SqlNumber: for example, "" becomes 0, "12.5"
            // stays 12.5 and "abc" becomes 'abc'.
            preParamBuilder.Append(SqlNumber(msModel.str70)).Append(",'");
            preParamBuilder.Append(SqlText(msModel.str80)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str90)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str100)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str110)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str120)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str130)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str140)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str150)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str160)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str170)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str180)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str190)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str200)).Append("',");
            preParamBuilder.Append(SqlNumber(msModel.str210)).Append(",");
            preParamBuilder.Append(SqlNumber(msModel.str220)).Append(",");
            preParamBuilder.Append(SqlNumber(msModel.str230)).Append(",'");
            preParamBuilder.Append(SqlText(msModel.str240)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str250)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str260)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str270)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str280)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str290)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str300)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str310)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str320)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str330)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str340)).Append("','");
            preParamBuilder.Append(SqlText(msModel.str350)).Append("',");
            // As with the column list, a comma already precedes sysFields[1], and it must supply
            // one value for each column named in sysFields[0].
            preParamBuilder.Append(sysFields[1]).Append(")");
            msCommandList.Add(preParamBuilder.ToString());
            preParamBuilder.Remove(0, preParamBuilder.ToString().Length);

            #endregion
            try
            {
                int count = DataAccessor.ExecuteNonQuery(msCommandList);
                if (count > 0)
                {
                    // On success resultNum carries the generated key as text, in the form
                    // GetCarUseByID accepts.
                    msReturn.resultNum = maxid.ToString();
                    msReturn.resultMsg = "保存成功!";
                }
                else
                {
                    msReturn.resultNum = "-1";
                    msReturn.resultMsg = "操作失败:服务器忙,请稍后再试!";
                }
            }
            catch
            {
                // Failures are swallowed as in UpCarUse, and the key taken from GetMaxId is then
                // not returned.
                msReturn.resultNum = "-1";
                msReturn.resultMsg = "操作失败:服务器忙,请稍后再试!";
            }
            msCommandList = null;
            preParamBuilder = null;
            return msReturn;
             
        }

        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each apostrophe keeps the value inside its surrounding quotes: "O'Neil"
            // becomes "O''Neil". Null passes through, and StringBuilder.Append then adds nothing,
            // so callers write ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 数值字段:空为0,非数值按转义后的字符串处理
        /// </summary>
        private static string SqlNumber(string value)
        {
            // An empty string maps to 0, while null skips this branch and falls through to the
            // quoted form, producing ''.
            if (value == "")
            {
                return "0";
            }
            decimal number;
            // Parsing uses the invariant culture with NumberStyles.Float, which accepts a sign, a
            // decimal point, an exponent and surrounding spaces but not thousands separators;
            // "1e3" and " 12 " pass, while "1,000" fails and is quoted.
            if (value != null && decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                // The original text, not the parsed decimal, is written, so the database receives
                // exactly what the caller sent.
                return value;
            }
            // Anything that does not parse is quoted as text, which leaves it to the database to
            // convert or reject the value for a numeric column.
            return "'" + SqlText(value) + "'";
        }

        /// <summary>
        /// 生成逗号分隔的ID列表
        /// </summary>
        private static string SqlIdList(string ids)
        {
            // A null list is treated as empty, which yields one empty part and so IN ('').
            string[] parts = (ids ?? "").Split(',');
            for (int k = 0; k < parts.Length; k++)
            {
                // Each part is trimmed of spaces and then of apostrophes before quoting, so " 5"
                // and "'5'" both become '5'; apostrophes inside an id are doubled.
                parts[k] = "'" + SqlText(parts[k].Trim().Trim('\'')) + "'";
            }
            // Example: "3, '4',5" splits into "3", " '4'" and "5", and comes out as "'3','4','5'".
            return string.Join(",", parts);
        }


    }
}
