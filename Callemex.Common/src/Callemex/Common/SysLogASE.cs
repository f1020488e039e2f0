/*
 * Writes three kinds of log rows (LOG_A1, LOG_A2, LOG_A3) as hand-built SQL INSERT text and reads
 * them back through DataAccessor, returning MsLog objects or MsResult status codes. Each insert
 * takes a key from DataUtils.GetMaxId, appends the extra column/value pair from
 * SessionExt.GetSysFieldSQL, stamps the current time from DateLib, and reports the key on success.
 * The read side merges the three tables into one LOG_A1-shaped column set with UNION, joins BAS_A1
 * twice to turn codes into names, and sorts newest first by the time column. Text values pass
 * through SqlText before being quoted, and date filters pass through SqlDate before being placed
 * between # marks. The class keeps no state of its own; the logged-in user is read from
 * Callemex.Utils.Common.MsLoginUser at call time.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using Callemex.Message;
using Callemex.Interface;
using Callemex.Utils;
 

namespace Callemex.Common
{
    #region 系统日志接口实现类
    /// <summary>
    /// 系统日志接口实现类
    /// </summary>
    public class SysLogASE : ISysLog
    {
        #region 操作类日志
        /// <summary>
        /// 新增操作日志
        /// </summary>
        /// <param name="msLog"></param>
        /// <returns></returns>
        public MsResult AddOperateLog(MsLog msLog)
        {
            // Status codes shared by the insert methods: -999 when the log is null, -1 when the
            // insert affects no row, -990 with the exception text on any failure, and otherwise
            // the new key as a string.
            MsResult msResult = new MsResult();
            try
            {
                // Returns before any session or database access, so a null log never requests a
                // key.
                if (null == msLog)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                // fieldValues[0] is appended right after the trailing comma of the column list and
                // fieldValues[1] right after the trailing comma of the value list, so both must be
                // non-empty and must hold matching column names and values, or the statement is
                // malformed.
                string[] fieldValues = SessionExt.GetSysFieldSQL("LOG_A1");

                // Only PosName is taken from the logged-in user here; loginName and userName come
                // from msLog. A null user or PosName throws and ends as -990.
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                
                // The key is fetched once and used both in the VALUES list and as resultNum, so
                // the caller receives exactly the key that was written.
                int lmaxid = DataUtils.GetMaxId("LOG_A1", "LOG_A1_10");
                
                StringBuilder buider = new StringBuilder();
                // The column order must match the value order below one for one: 22 fixed columns,
                // LOG_A1_10 to LOG_A1_220, then the session-supplied columns.
                buider.Append(" INSERT INTO LOG_A1 (LOG_A1_10,LOG_A1_20,LOG_A1_30,LOG_A1_40,LOG_A1_50,");
                buider.Append(" LOG_A1_60,LOG_A1_70,LOG_A1_80,LOG_A1_90,LOG_A1_100,LOG_A1_110,LOG_A1_120,");
                buider.Append(" LOG_A1_130, LOG_A1_140, LOG_A1_150, LOG_A1_160, LOG_A1_170, ");
                buider.Append(" LOG_A1_180, LOG_A1_190, LOG_A1_200, LOG_A1_210, LOG_A1_220, ");
                buider.Append(fieldValues[0] + " ) VALUES (");

                // Every value, including the numeric key, is written as a quoted string literal.
                buider.Append("'" + lmaxid.ToString() + "',");
                // SqlText doubles single quotes, e.g. O'Brien becomes O''Brien; a null field gives
                // null, which string concatenation turns into an empty literal ''.
                buider.Append("'" + SqlText(msLog.logOperaType) + "',");
                buider.Append("'" + SqlText(msLog.loginName) + "',");
                buider.Append("'" + SqlText(msLog.userName) + "',");
                buider.Append("'" + SqlText(msLog.functionCode) + "',");
                buider.Append("'" + SqlText(msLog.pageUrl) + "',");
                buider.Append("'" + SqlText(msLog.detail) + "',");
                // The current time, at second precision, goes into LOG_A1_80, the column the
                // readers sort and filter on.
                buider.Append("'" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                buider.Append("'" + SqlText(msLog.logDesc) + "',");

                // Escaped inline rather than through SqlText; the same doubling of quotes applies.
                buider.Append("'" + loginUser.PosName.Replace("'", "''") + "',");
                // LOG_A1_110 and LOG_A1_120 are always written empty; msLog.str100 to str120 are
                // not read by this method.
                buider.Append("'" + "" + "',");
                buider.Append("'" + "" + "',");
                // The str130 to str220 properties map to LOG_A1_130 to LOG_A1_220 by their numeric
                // suffix.
                buider.Append("'" + SqlText(msLog.str130) + "',");
                buider.Append("'" + SqlText(msLog.str140) + "',");
                buider.Append("'" + SqlText(msLog.str150) + "',");
                buider.Append("'" + SqlText(msLog.str160) + "',");
                buider.Append("'" + SqlText(msLog.str170) + "',");
                buider.Append("'" + SqlText(msLog.str180) + "',");
                buider.Append("'" + SqlText(msLog.str190) + "',");
                buider.Append("'" + SqlText(msLog.str200) + "',");
                buider.Append("'" + SqlText(msLog.str210) + "',");
                buider.Append("'" + SqlText(msLog.str220) + "',");
                // Closes the VALUES list with the session-supplied value part that pairs with
                // fieldValues[0].
                buider.Append(fieldValues[1] + ")");

                // The statement text runs as built; the returned row count alone decides success.
                int iRet = DataAccessor.ExecuteNonQuery(buider.ToString());

                if (iRet > 0)
                {
                    msResult.resultNum = lmaxid.ToString();
                    msResult.resultMsg = "新增日志成功！";
                }
                else
                {
                    // A zero count without an exception reports -1 and no key.
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                // Any exception from session lookup, key allocation or execution is folded into
                // the result instead of propagating.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }


      

        /// <summary>
        /// 批量新增操作日志
        /// </summary>
        /// <param name="lstMslog"></param>
        /// <returns></returns>
        public MsResult AddOperateLog(List<MsLog> lstMslog)
        {
            // Returns msResult untouched when the list is null or empty. resultNum becomes "1"
            // once any item inserts a row, and later items do not change it unless an exception
            // occurs.
            MsResult msResult = new MsResult();
            try
            {
                if (lstMslog != null && lstMslog.Count > 0)
                {
                    // Each item gets its own key, session field pair and statement, so items are
                    // inserted one by one in list order.
                    foreach (var item in lstMslog)
                    {
                        StringBuilder buider = new StringBuilder();

                        // Re-read for every item; the login and user names written below come from
                        // this user, so item.loginName and item.userName are not used.
                        LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                        string[] fieldValues = SessionExt.GetSysFieldSQL("LOG_A1");

                        // Fetched inside the loop, after the previous item's insert has already
                        // run.
                        int lmaxid = DataUtils.GetMaxId("LOG_A1", "LOG_A1_10");
                        buider.Append(" INSERT INTO LOG_A1 (LOG_A1_10,LOG_A1_20,LOG_A1_30,LOG_A1_40,LOG_A1_50,");
                        buider.Append(" LOG_A1_60,LOG_A1_70,LOG_A1_80,LOG_A1_90,LOG_A1_100,LOG_A1_110,LOG_A1_120,");
                        buider.Append(" LOG_A1_130, LOG_A1_140, LOG_A1_150, LOG_A1_160, LOG_A1_170, ");
                        buider.Append(" LOG_A1_180, LOG_A1_190, LOG_A1_200, LOG_A1_210, LOG_A1_220, ");
                        buider.Append(fieldValues[0] + " ) VALUES (");

                        buider.Append("'" + lmaxid.ToString() + "',");
                        buider.Append("'" + SqlText(item.logOperaType) + "',");
                        // Quotes are escaped inline; a null LoginName or UserName throws and stops
                        // the loop with -990.
                        buider.Append("'" + loginUser.LoginName.Replace("'", "''") + "',");
                        buider.Append("'" + loginUser.UserName.Replace("'", "''") + "',");
                        buider.Append("'" + SqlText(item.functionCode) + "',");
                        buider.Append("'" + SqlText(item.pageUrl) + "',");
                        buider.Append("'" + SqlText(item.detail) + "',");
                        buider.Append("'" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                        buider.Append("'" + SqlText(item.logDesc) + "',");
                        buider.Append("'" + loginUser.PosName.Replace("'", "''") + "',");
                        buider.Append("'" + "" + "',");
                        buider.Append("'" + "" + "',");

                        buider.Append("'" + SqlText(item.str130) + "',");
                        buider.Append("'" + SqlText(item.str140) + "',");
                        buider.Append("'" + SqlText(item.str150) + "',");
                        buider.Append("'" + SqlText(item.str160) + "',");
                        buider.Append("'" + SqlText(item.str170) + "',");
                        buider.Append("'" + SqlText(item.str180) + "',");
                        buider.Append("'" + SqlText(item.str190) + "',");
                        buider.Append("'" + SqlText(item.str200) + "',");
                        buider.Append("'" + SqlText(item.str210) + "',");
                        buider.Append("'" + SqlText(item.str220) + "',");
                        buider.Append(fieldValues[1] + ")");
                        // An exception here stops the loop at this item; later items are not
                        // attempted, and the result carries -990 with the message.
                        int iRet = DataAccessor.ExecuteNonQuery(buider.ToString());
                        if (iRet > 0)
                        {
                            msResult.resultNum = "1";
                            msResult.resultMsg = "日志添加成功！";
                        }
                        buider = null;
                        loginUser = null;
                        fieldValues = null;
                    }
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion

        #region 授权日志
        /// <summary>
        /// 新增授权日志
        /// </summary>
        /// <param name="msLog"></param>
        /// <returns></returns>
        public MsResult AddAuthorizeLog(MsLog msLog)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (null == msLog)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                // LOG_A2 has six fixed columns; as with LOG_A1, fieldValues supplies the extra
                // column/value pair after the trailing commas.
                string[] fieldValues = SessionExt.GetSysFieldSQL("LOG_A2");
              
                // The key for LOG_A2_10, reported back as resultNum on success.
                int lmaxid = DataUtils.GetMaxId("LOG_A2", "LOG_A2_10");

                StringBuilder buider = new StringBuilder();
                buider.Append("INSERT INTO LOG_A2 (LOG_A2_10,LOG_A2_20,LOG_A2_30,LOG_A2_40,LOG_A2_50,LOG_A2_60,");
                buider.Append(fieldValues[0] + " ) VALUES (");
                buider.Append("'" + lmaxid.ToString() + "',");
                buider.Append("'" + SqlText(msLog.logOperaType) + "',");
                buider.Append("'" + SqlText(msLog.loginName) + "',");
                buider.Append("'" + SqlText(msLog.userName) + "',");
                // The timestamp goes into LOG_A2_50, which the readers alias as LOG_A1_80 to sort
                // and filter by time.
                buider.Append("'" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                // No function code, page URL or detail is stored for this kind of log.
                buider.Append("'" + SqlText(msLog.logDesc) + "',");
                buider.Append(fieldValues[1] + ")");

                int iRet = DataAccessor.ExecuteNonQuery(buider.ToString());

                if (iRet > 0)
                {
                    msResult.resultNum = lmaxid.ToString();
                    msResult.resultMsg = "新增日志成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "新增日志失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            
            return msResult;
        }
        #endregion

        #region 异常日志
        /// <summary>
        /// 新增异常日志
        /// </summary>
        /// <param name="msLog"></param>
        /// <returns></returns>
        public MsResult AddErrorLog(MsLog msLog)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (null == msLog)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                // LOG_A3 has nine fixed columns laid out like the first nine of LOG_A1, which lets
                // the readers map them one to one.
                string[] fieldValues = SessionExt.GetSysFieldSQL("LOG_A3");
                
                int lmaxid = DataUtils.GetMaxId("LOG_A3", "LOG_A3_10");

                StringBuilder buider = new StringBuilder();
                buider.Append("INSERT INTO LOG_A3 (LOG_A3_10,LOG_A3_20,LOG_A3_30,LOG_A3_40,LOG_A3_50,");
                buider.Append("LOG_A3_60,LOG_A3_70,LOG_A3_80,LOG_A3_90,");
                buider.Append(fieldValues[0] + " ) VALUES (");
                buider.Append("'" + lmaxid.ToString() + "',");
                buider.Append("'" + SqlText(msLog.logOperaType) + "',");
                buider.Append("'" + SqlText(msLog.loginName) + "',");
                buider.Append("'" + SqlText(msLog.userName) + "',");
                buider.Append("'" + SqlText(msLog.functionCode) + "',");
                buider.Append("'" + SqlText(msLog.pageUrl) + "',");
                buider.Append("'" + SqlText(msLog.detail) + "',");
                // The timestamp goes into LOG_A3_80, the same position as LOG_A1_80.
                buider.Append("'" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                buider.Append("'" + SqlText(msLog.logDesc) + "',");
                buider.Append(fieldValues[1] + ")");

                int iRet = DataAccessor.ExecuteNonQuery(buider.ToString());

                if (iRet > 0)
                {
                    msResult.resultNum = lmaxid.ToString();
                    msResult.resultMsg = "新增日志成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "新增日志失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion


        /// <summary>
        /// 取登录修改前三次密码记录
        /// </summary>
        /// <returns>密码修改日志集合</returns>
        public List<MsLog> GetBeforThirdPassword(MsLog msQuery)
        {
            // Returns the newest LOG_A1 rows for one login whose LOG_A1_50 equals '908006', newest
            // first; msQuery.functionCode carries the row count, not a function code. A null
            // msQuery throws NullReferenceException, since nothing here is caught.
            List<MsLog> lstMsLog = new List<MsLog>();
            string ls_functionCode = msQuery.functionCode;
            // The row count defaults to 3 when it is missing.
            if(string.IsNullOrEmpty(ls_functionCode))
                ls_functionCode="3";
            int topCount;
            // Only text that parses as a non-negative int is kept, and anything else falls back to
            // 3: '5' gives TOP 5, 'abc' or '-2' give TOP 3, and '0' gives TOP 0 and thus an empty
            // list.
            if (!int.TryParse(ls_functionCode, out topCount) || topCount < 0)
                ls_functionCode = "3";
            StringBuilder sBuilder = new StringBuilder();


            // BAS_A1 is joined twice, once per code column, to fetch the display names for the
            // operation type (A) and the function code (B).
            sBuilder.Append(" SELECT TOP " + ls_functionCode + " LOG_A1.*,A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            sBuilder.Append(" FROM LOG_A1 left join BAS_A1 A on LOG_A1_20 = A.BAS_A1_30 ");
            sBuilder.Append(" left join BAS_A1 B on LOG_A1_50 = B.BAS_A1_30 ");
            // Only the login name comes from msQuery; it is quote-escaped before being placed in
            // the literal.
            sBuilder.Append(" WHERE LOG_A1_50='908006' and LOG_A1_30='" + SqlText(msQuery.loginName) + "' ");
            // LOG_A1_80 holds the insert time, so TOP n keeps the n most recent rows.
            sBuilder.Append(" ORDER BY LOG_A1_80 DESC ");
            

            // The using block disposes the reader even if mapping a row throws.
            using (IDataReader reader = DataAccessor.ExecuteReader(sBuilder.ToString()))
            {
                while (reader.Read())
                {
                    MsLog msLog = new MsLog();
                    // NULL columns come back as DBNull, whose ToString is an empty string, so
                    // missing values map to ''.
                    msLog.logId = reader["LOG_A1_10"].ToString();
                    msLog.logOperaType = reader["LOG_A1_20"].ToString();
                    msLog.logOperaTypeName = reader["logOperaTypeName"].ToString();
                    msLog.loginName = reader["LOG_A1_30"].ToString();
                    msLog.userName = reader["LOG_A1_40"].ToString();
                    msLog.functionCode = reader["LOG_A1_50"].ToString();
                    msLog.functionCodeName = reader["functionCodeName"].ToString();
                    msLog.pageUrl = reader["LOG_A1_60"].ToString();
                    msLog.detail = reader["LOG_A1_70"].ToString();
                    msLog.recordTime = reader["LOG_A1_80"].ToString();
                    msLog.logDesc = reader["LOG_A1_90"].ToString();
                    lstMsLog.Add(msLog);
                }
            }
            // Empty when nothing matches; the list itself is never null.
            return lstMsLog;
        }
       
        /// <summary>
        ///  查询日志对象集合
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsLog> GetMsLogs(MsLog msQuery)
        {
            // Builds one WHERE clause per log table from msQuery, runs the three-way UNION and
            // maps every row into an MsLog. A null msQuery applies no filters and returns all rows
            // from the three tables.
            List<MsLog> lstMsLog = new List<MsLog>();
            // Each clause starts as 1=1 so every filter below can be appended uniformly as ' and
            // ...'.
            string selLog1 = " 1=1 ";
            string selLog2 = " 1=1 ";
            string selLog3 = " 1=1 ";
            //类型              
            if (null != msQuery)
            {
                // A recognised type keeps its own table and adds LOG_Ax_20 = '' to the other two,
                // so their rows match only if their type column is empty. Any other value,
                // including null or empty, adds no type filter, and all three tables contribute.
                switch (msQuery.logOperaType)
                {
                    case "907001":
                        //操作日志
                        selLog1 += " and LOG_A1_20 = '" + msQuery.logOperaType + "'";

                        selLog2 += " and LOG_A2_20 = ''";
                        selLog3 += " and LOG_A3_20 = ''";
                        break;
                    case "907002":
                        //授权日志  
                        selLog1 += " and LOG_A1_20 = ''";

                        selLog2 += " and LOG_A2_20 = '" + msQuery.logOperaType + "'";
                        selLog3 += " and LOG_A3_20 = ''";
                        break;
                    case "907003":
                        //异常日志     
                        selLog1 += " and LOG_A1_20 = ''";
                        selLog2 += " and LOG_A2_20 = ''";
                        selLog3 += " and LOG_A3_20 = '" + msQuery.logOperaType + "'";
                        break;
                }
                // LOG_A2 has no function code column, so this filter narrows only LOG_A1 and
                // LOG_A3; LOG_A2 rows are still included.
                if (!string.IsNullOrEmpty(msQuery.functionCode))
                {
                    selLog1 += " and LOG_A1_50 = '" + SqlText(msQuery.functionCode) + "'";
                    selLog3 += " and LOG_A3_50 = '" + SqlText(msQuery.functionCode) + "'";
                }

                // recordTime is the inclusive lower time bound on each table's time column
                // (LOG_A2_50 for the second table).
                if (!string.IsNullOrEmpty(msQuery.recordTime))
                {
                    // SqlDate strips '#' so the value cannot end the #...# date literal early,
                    // e.g. '12#3' becomes '123'.
                    selLog1 += " and LOG_A1_80 >= #" + SqlDate(msQuery.recordTime) + "#";
                    selLog2 += " and LOG_A2_50 >= #" + SqlDate(msQuery.recordTime) + "#";
                    selLog3 += " and LOG_A3_80 >= #" + SqlDate(msQuery.recordTime) + "#";
                }

                // pageUrl is reused as the inclusive upper time bound.
                if (!string.IsNullOrEmpty(msQuery.pageUrl))
                {
                    selLog1 += " and LOG_A1_80 <= #" + SqlDate(msQuery.pageUrl) + "#";
                    selLog2 += " and LOG_A2_50 <= #" + SqlDate(msQuery.pageUrl) + "#";
                    selLog3 += " and LOG_A3_80 <= #" + SqlDate(msQuery.pageUrl) + "#";
                }


                // A substring match on each table's description column.
                if (!string.IsNullOrEmpty(msQuery.logDesc))
                {
                    selLog1 += " and LOG_A1_90 like '%" + SqlText(msQuery.logDesc) + "%'";
                    selLog2 += " and LOG_A2_60 like '%" + SqlText(msQuery.logDesc) + "%'";
                    selLog3 += " and LOG_A3_90 like '%" + SqlText(msQuery.logDesc) + "%'";
                }
                // Detail exists only in LOG_A1 and LOG_A3, so LOG_A2 rows are not narrowed by it.
                if (!string.IsNullOrEmpty(msQuery.detail))
                {
                    selLog1 += " and LOG_A1_70 like '%" + SqlText(msQuery.detail) + "%'";
                    selLog3 += " and LOG_A3_70 like '%" + SqlText(msQuery.detail) + "%'";
                }
            }
 
            StringBuilder sBuilder = new StringBuilder();
            // All three SELECTs must list the same 24 columns in the same order, since UNION pairs
            // columns by position; LOG_A2 and LOG_A3 fill the columns they lack with ''.
            sBuilder.Append(" SELECT * FROM (  ");
            sBuilder.Append(" SELECT LOG_A1_10,LOG_A1_20,LOG_A1_30,LOG_A1_40,LOG_A1_50,LOG_A1_60, ");
            sBuilder.Append(" LOG_A1_70,LOG_A1_80,LOG_A1_90,LOG_A1_100,LOG_A1_110,LOG_A1_120, ");
            sBuilder.Append(" LOG_A1_130,LOG_A1_140,LOG_A1_150,LOG_A1_160,LOG_A1_170,LOG_A1_180,");
            sBuilder.Append(" LOG_A1_190,LOG_A1_200,LOG_A1_210,LOG_A1_220,");
            sBuilder.Append(" A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            // A resolves the type code and B the function code to their BAS_A1_40 names.
            sBuilder.Append(" FROM ((LOG_A1 left join BAS_A1 A on LOG_A1.LOG_A1_20 = A.BAS_A1_30)  left join BAS_A1 B on LOG_A1.LOG_A1_50 = B.BAS_A1_30)   ");
            sBuilder.Append(" WHERE  " + selLog1);
            // UNION without ALL also drops rows that are identical across every selected column.
            sBuilder.Append(" union   ");
            sBuilder.Append(" SELECT LOG_A2_10 as LOG_A1_10,LOG_A2_20 as LOG_A1_20,LOG_A2_30 as LOG_A1_30, ");
            sBuilder.Append(" LOG_A2_40 as LOG_A1_40,'' as LOG_A1_50,'' as LOG_A1_60,  '' as LOG_A1_70,LOG_A2_50 as LOG_A1_80,  ");
            sBuilder.Append(" LOG_A2_60 as LOG_A1_90,'' as LOG_A1_100,'' as LOG_A1_110,'' as LOG_A1_120, ");
            sBuilder.Append(" '' as LOG_A1_130,'' as LOG_A1_140,'' as LOG_A1_150,'' as LOG_A1_160,'' as LOG_A1_170,");
            sBuilder.Append(" '' as LOG_A1_180,'' as LOG_A1_190,'' as LOG_A1_200,'' as LOG_A1_210, '' as LOG_A1_220,");
            sBuilder.Append("  A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            sBuilder.Append(" FROM ((LOG_A2 left join BAS_A1 A on LOG_A2.LOG_A2_20 = A.BAS_A1_30)  left join BAS_A1 B on LOG_A2.LOG_A2_50 = B.BAS_A1_30)   ");
            sBuilder.Append(" WHERE  " + selLog2);
            sBuilder.Append(" union   ");
            sBuilder.Append(" SELECT LOG_A3_10 as LOG_A1_10,LOG_A3_20 as LOG_A1_20,LOG_A3_30 as LOG_A1_30, ");
            sBuilder.Append(" LOG_A3_40 as LOG_A1_40,LOG_A3_50 as LOG_A1_50,LOG_A3_60 as LOG_A1_60, ");
            sBuilder.Append(" LOG_A3_70 as LOG_A1_70,LOG_A3_80 as LOG_A1_80 ,LOG_A3_90 as LOG_A1_90,  ");
            sBuilder.Append(" '' as LOG_A1_100,'' as LOG_A1_110,'' as LOG_A1_120, ");
            sBuilder.Append(" '' as LOG_A1_130,'' as LOG_A1_140,'' as LOG_A1_150,'' as LOG_A1_160,'' as LOG_A1_170,");
            sBuilder.Append(" '' as LOG_A1_180,'' as LOG_A1_190,'' as LOG_A1_200,'' as LOG_A1_210, '' as LOG_A1_220,");
            sBuilder.Append(" A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName   ");
            sBuilder.Append(" FROM ((LOG_A3 left join BAS_A1 A on LOG_A3.LOG_A3_20 = A.BAS_A1_30)  left join BAS_A1 B on LOG_A3.LOG_A3_50 = B.BAS_A1_30)  ");
            sBuilder.Append(" WHERE  " + selLog3);
            // The union is wrapped as TEMPTABLE so one ORDER BY sorts the merged rows newest first
            // by the shared time column.
            sBuilder.Append(" ) TEMPTABLE ORDER BY LOG_A1_80 DESC ");
  
            using (IDataReader reader = DataAccessor.ExecuteReader(sBuilder.ToString()))
            {
                while (reader.Read())
                {
                    // Every column exists in every union branch under its LOG_A1 name, so one
                    // mapping serves rows from all three tables.
                    MsLog msLog = new MsLog();
                    msLog.logId = reader["LOG_A1_10"].ToString();
                    msLog.logOperaType = reader["LOG_A1_20"].ToString();
                    msLog.logOperaTypeName = reader["logOperaTypeName"].ToString();
                    msLog.loginName = reader["LOG_A1_30"].ToString();
                    msLog.userName = reader["LOG_A1_40"].ToString();
                    msLog.functionCode = reader["LOG_A1_50"].ToString();
                    msLog.functionCodeName = reader["functionCodeName"].ToString();
                    msLog.pageUrl = reader["LOG_A1_60"].ToString();
                    msLog.detail = reader["LOG_A1_70"].ToString();
                    msLog.recordTime = reader["LOG_A1_80"].ToString();
                    msLog.logDesc = reader["LOG_A1_90"].ToString();

                    // For LOG_A2 and LOG_A3 rows these extra fields come back as ''.
                    msLog.str100 = reader["LOG_A1_100"].ToString();
                    msLog.str110 = reader["LOG_A1_110"].ToString();
                    msLog.str120 = reader["LOG_A1_120"].ToString();
                    msLog.str130 = reader["LOG_A1_130"].ToString();
                    msLog.str140 = reader["LOG_A1_140"].ToString();
                    msLog.str150 = reader["LOG_A1_150"].ToString();
                    msLog.str160 = reader["LOG_A1_160"].ToString();
                    msLog.str170 = reader["LOG_A1_170"].ToString();
                    msLog.str180 = reader["LOG_A1_180"].ToString();
                    msLog.str190 = reader["LOG_A1_190"].ToString();
                    msLog.str200 = reader["LOG_A1_200"].ToString();
                    msLog.str210 = reader["LOG_A1_210"].ToString();
                    msLog.str220 = reader["LOG_A1_220"].ToString();

                    lstMsLog.Add(msLog);
                }
            }
            // Empty when nothing matches; the list itself is never null.
            return lstMsLog;

        }

        /// <summary>
        /// Returns the same three-table union as GetMsLogs as text, wrapped in parentheses so the
        /// caller can use it as a derived table; nothing is executed here. Unlike GetMsLogs,
        /// msQuery.detail is not applied as a filter.
        /// </summary>
        public string GetMsLogsSQL(MsLog msQuery)
        {
            // The filter construction mirrors GetMsLogs; a change to one set of clauses needs the
            // same change in the other for both to return the same rows.
            string selLog1 = " 1=1 ";
            string selLog2 = " 1=1 ";
            string selLog3 = " 1=1 ";
            //类型              
            if (null != msQuery)
            {
                switch (msQuery.logOperaType)
                {
                    case "907001":
                        //操作日志
                        selLog1 += " and LOG_A1_20 = '" + msQuery.logOperaType + "'";

                        selLog2 += " and LOG_A2_20 = ''";
                        selLog3 += " and LOG_A3_20 = ''";
                        break;
                    case "907002":
                        //授权日志  
                        selLog1 += " and LOG_A1_20 = ''";

                        selLog2 += " and LOG_A2_20 = '" + msQuery.logOperaType + "'";
                        selLog3 += " and LOG_A3_20 = ''";
                        break;
                    case "907003":
                        //异常日志     
                        selLog1 += " and LOG_A1_20 = ''";
                        selLog2 += " and LOG_A2_20 = ''";
                        selLog3 += " and LOG_A3_20 = '" + msQuery.logOperaType + "'";
                        break;
                }
                if (!string.IsNullOrEmpty(msQuery.functionCode))
                {
                    selLog1 += " and LOG_A1_50 = '" + SqlText(msQuery.functionCode) + "'";
                    selLog3 += " and LOG_A3_50 = '" + SqlText(msQuery.functionCode) + "'";
                }

                if (!string.IsNullOrEmpty(msQuery.recordTime))
                {
                    selLog1 += " and LOG_A1_80 >= #" + SqlDate(msQuery.recordTime) + "#";
                    selLog2 += " and LOG_A2_50 >= #" + SqlDate(msQuery.recordTime) + "#";
                    selLog3 += " and LOG_A3_80 >= #" + SqlDate(msQuery.recordTime) + "#";
                }

                if (!string.IsNullOrEmpty(msQuery.pageUrl))
                {
                    selLog1 += " and LOG_A1_80 <= #" + SqlDate(msQuery.pageUrl) + "#";
                    selLog2 += " and LOG_A2_50 <= #" + SqlDate(msQuery.pageUrl) + "#";
                    selLog3 += " and LOG_A3_80 <= #" + SqlDate(msQuery.pageUrl) + "#";
                }


                if (!string.IsNullOrEmpty(msQuery.logDesc))
                {
                    selLog1 += " and LOG_A1_90 like '%" + SqlText(msQuery.logDesc) + "%'";
                    selLog2 += " and LOG_A2_60 like '%" + SqlText(msQuery.logDesc) + "%'";
                    selLog3 += " and LOG_A3_90 like '%" + SqlText(msQuery.logDesc) + "%'";
                }
            }

            StringBuilder sBuilder = new StringBuilder();
            sBuilder.Append(" (SELECT * FROM (  ");
            sBuilder.Append(" SELECT LOG_A1_10,LOG_A1_20,LOG_A1_30,LOG_A1_40,LOG_A1_50,LOG_A1_60, ");
            sBuilder.Append(" LOG_A1_70,LOG_A1_80,LOG_A1_90,LOG_A1_100,LOG_A1_110,LOG_A1_120, ");
            sBuilder.Append(" LOG_A1_130,LOG_A1_140,LOG_A1_150,LOG_A1_160,LOG_A1_170,LOG_A1_180,");
            sBuilder.Append(" LOG_A1_190,LOG_A1_200,LOG_A1_210,LOG_A1_220,");
            sBuilder.Append(" A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            sBuilder.Append(" FROM ((LOG_A1 left join BAS_A1 A on LOG_A1.LOG_A1_20 = A.BAS_A1_30)  left join BAS_A1 B on LOG_A1.LOG_A1_50 = B.BAS_A1_30)   ");
            sBuilder.Append(" WHERE  " + selLog1);
            sBuilder.Append(" union   ");
            sBuilder.Append(" SELECT LOG_A2_10 as LOG_A1_10,LOG_A2_20 as LOG_A1_20,LOG_A2_30 as LOG_A1_30, ");
            sBuilder.Append(" LOG_A2_40 as LOG_A1_40,'' as LOG_A1_50,'' as LOG_A1_60,  '' as LOG_A1_70,LOG_A2_50 as LOG_A1_80,  ");
            sBuilder.Append(" LOG_A2_60 as LOG_A1_90,'' as LOG_A1_100,'' as LOG_A1_110,'' as LOG_A1_120, ");
            sBuilder.Append(" '' as LOG_A1_130,'' as LOG_A1_140,'' as LOG_A1_150,'' as LOG_A1_160,'' as LOG_A1_170,");
            sBuilder.Append(" '' as LOG_A1_180,'' as LOG_A1_190,'' as LOG_A1_200,'' as LOG_A1_210, '' as LOG_A1_220,");
            sBuilder.Append("  A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            sBuilder.Append(" FROM ((LOG_A2 left join BAS_A1 A on LOG_A2.LOG_A2_20 = A.BAS_A1_30)  left join BAS_A1 B on LOG_A2.LOG_A2_50 = B.BAS_A1_30)   ");
            sBuilder.Append(" WHERE  " + selLog2);
            sBuilder.Append(" union   ");
            sBuilder.Append(" SELECT LOG_A3_10 as LOG_A1_10,LOG_A3_20 as LOG_A1_20,LOG_A3_30 as LOG_A1_30, ");
            sBuilder.Append(" LOG_A3_40 as LOG_A1_40,LOG_A3_50 as LOG_A1_50,LOG_A3_60 as LOG_A1_60, ");
            sBuilder.Append(" LOG_A3_70 as LOG_A1_70,LOG_A3_80 as LOG_A1_80 ,LOG_A3_90 as LOG_A1_90,  ");
            sBuilder.Append(" '' as LOG_A1_100,'' as LOG_A1_110,'' as LOG_A1_120, ");
            sBuilder.Append(" '' as LOG_A1_130,'' as LOG_A1_140,'' as LOG_A1_150,'' as LOG_A1_160,'' as LOG_A1_170,");
            sBuilder.Append(" '' as LOG_A1_180,'' as LOG_A1_190,'' as LOG_A1_200,'' as LOG_A1_210, '' as LOG_A1_220,");
            sBuilder.Append(" A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName   ");
            sBuilder.Append(" FROM ((LOG_A3 left join BAS_A1 A on LOG_A3.LOG_A3_20 = A.BAS_A1_30)  left join BAS_A1 B on LOG_A3.LOG_A3_50 = B.BAS_A1_30)  ");
            sBuilder.Append(" WHERE  " + selLog3);
            // The outer parentheses close the wrapper opened at the start, with the ORDER BY kept
            // inside it.
            sBuilder.Append(" ) TEMPTABLE ORDER BY LOG_A1_80 DESC) ");

            return sBuilder.ToString();

        }


        /// <summary>
        /// 查询日志对象
        /// </summary>
        /// <param name="logOperaType">日志类型</param>
        /// <param name="logId">日志Id标识</param>
        /// <returns></returns>
        public MsLog GetLogObject(string logOperaType, string logId)
        {
            // Loads one log by type and key. On missing or unparsable input, or when no row
            // matches, the returned MsLog is freshly constructed with nothing assigned.
            MsLog msLog = new MsLog(); ;
            // Both empty returns early; an empty logId alone also returns at the parse check
            // below.
            if (string.IsNullOrEmpty(logOperaType) && string.IsNullOrEmpty(logId))
                return msLog;
            long idValue;
            // logId must parse as a long before it is concatenated unquoted into the WHERE clause.
            if (!long.TryParse(logId, out idValue))
                return msLog;

            StringBuilder builder = new StringBuilder();

            // 907001 reads LOG_A1, 907003 reads LOG_A3, and any other type, including 907002 or
            // empty, reads LOG_A2.
            if (logOperaType == "907001")
            {
                // Here A joins on the function code and B on the type, the reverse of the other
                // branches, but the aliases in the select list still name each result correctly.
                builder.Append(" SELECT LOG_A1.*, A.BAS_A1_40 AS functionCodeName,B.BAS_A1_40 AS logOperaTypeName FROM ((LOG_A1 ");
                builder.Append(" LEFT JOIN BAS_A1 A ON A.BAS_A1_30 = LOG_A1.LOG_A1_50) ");
                builder.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30 = LOG_A1.LOG_A1_20) ");
                builder.Append(" WHERE LOG_A1_10=" + logId);
            }
            else if (logOperaType == "907003")
            {
                builder.Append(" SELECT LOG_A3.*,A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName FROM ((LOG_A3 ");
                builder.Append(" left join BAS_A1 A on LOG_A3.LOG_A3_20 = A.BAS_A1_30) ");
                builder.Append(" left join BAS_A1 B on LOG_A3.LOG_A3_50 = B.BAS_A1_30) ");
                builder.Append(" WHERE LOG_A3_10=" + logId);
            }
            else
            {
                builder.Append(" SELECT LOG_A2.*,A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName FROM ((LOG_A2 ");
                builder.Append(" left join BAS_A1 A on LOG_A2.LOG_A2_20 = A.BAS_A1_30) ");
                builder.Append(" left join BAS_A1 B on LOG_A2.LOG_A2_50 = B.BAS_A1_30) ");
                builder.Append(" WHERE LOG_A2_10=" + logId);
            }
            using (IDataReader reader = DataAccessor.ExecuteReader(builder.ToString()))
            {
                // Only the first row is read; a key with no row leaves msLog empty.
                if (reader.Read())
                {
                    // This branch must repeat the choice made above, since each branch reads its
                    // own table's column names.
                    if (logOperaType == "907001")
                    {
                        msLog.logId = reader["LOG_A1_10"].ToString();
                        msLog.logOperaType = reader["LOG_A1_20"].ToString();
                        msLog.logOperaTypeName = reader["logOperaTypeName"].ToString();
                        msLog.loginName = reader["LOG_A1_30"].ToString();
                        msLog.userName = reader["LOG_A1_40"].ToString();
                        msLog.functionCode = reader["LOG_A1_50"].ToString();
                        msLog.functionCodeName = reader["functionCodeName"].ToString();
                        msLog.pageUrl = reader["LOG_A1_60"].ToString();
                        msLog.detail = reader["LOG_A1_70"].ToString();
                        msLog.recordTime = reader["LOG_A1_80"].ToString();
                        msLog.logDesc = reader["LOG_A1_90"].ToString();

                        // Only LOG_A1 carries the extra str fields; the other branches leave them
                        // unset.
                        msLog.str100 = reader["LOG_A1_100"].ToString();
                        msLog.str110 = reader["LOG_A1_110"].ToString();
                        msLog.str120 = reader["LOG_A1_120"].ToString();
                        msLog.str130 = reader["LOG_A1_130"].ToString();
                        msLog.str140 = reader["LOG_A1_140"].ToString();
                        msLog.str150 = reader["LOG_A1_150"].ToString();
                        msLog.str160 = reader["LOG_A1_160"].ToString();
                        msLog.str170 = reader["LOG_A1_170"].ToString();
                        msLog.str180 = reader["LOG_A1_180"].ToString();
                        msLog.str190 = reader["LOG_A1_190"].ToString();
                        msLog.str200 = reader["LOG_A1_200"].ToString();
                        msLog.str210 = reader["LOG_A1_210"].ToString();
                        msLog.str220 = reader["LOG_A1_220"].ToString();
                    }
                    else if (logOperaType == "907003")
                    {
                        msLog.logId = reader["LOG_A3_10"].ToString();
                        msLog.logOperaType = reader["LOG_A3_20"].ToString();
                        msLog.logOperaTypeName = reader["logOperaTypeName"].ToString();
                        msLog.loginName = reader["LOG_A3_30"].ToString();
                        msLog.userName = reader["LOG_A3_40"].ToString();
                        msLog.functionCode = reader["LOG_A3_50"].ToString();
                        msLog.functionCodeName = reader["functionCodeName"].ToString();
                        msLog.pageUrl = reader["LOG_A3_60"].ToString();
                        msLog.detail = reader["LOG_A3_70"].ToString();
                        msLog.recordTime = reader["LOG_A3_80"].ToString();
                        msLog.logDesc = reader["LOG_A3_90"].ToString();
                    }
                    else
                    {
                        // LOG_A2 has no function code, page or detail columns, so those fields are
                        // set to ''.
                        msLog.logId = reader["LOG_A2_10"].ToString();
                        msLog.logOperaType = reader["LOG_A2_20"].ToString();
                        msLog.logOperaTypeName = reader["logOperaTypeName"].ToString();
                        msLog.loginName = reader["LOG_A2_30"].ToString();
                        msLog.userName = reader["LOG_A2_40"].ToString();
                        msLog.functionCode = "";
                        msLog.functionCodeName = "";
                        msLog.pageUrl = "";
                        msLog.detail = "";
                        msLog.recordTime = reader["LOG_A2_50"].ToString();
                        msLog.logDesc = reader["LOG_A2_60"].ToString();
                    }
                }
            }
            return msLog;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit between quotes in SQL text, e.g. it's
            // becomes it''s; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 去除SQL日期值中的#号
        /// </summary>
        private static string SqlDate(string value)
        {
            // Removes every '#' so the value can sit between # delimiters, e.g. '12#3' becomes
            // '123'; null stays null.
            return value == null ? null : value.Replace("#", "");
        }
 

    }
    #endregion
}
