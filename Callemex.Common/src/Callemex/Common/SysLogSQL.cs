/*
 * Writes log rows into three tables, LOG_A1, LOG_A2 and LOG_A3, using hand-built SQL text, and
 * reads them back. Each insert takes its key from DataUtils.GetMaxId, stamps the server time from
 * DateLib, and splices in the extra columns and values that SessionExt.GetSysFieldSQL returns. The
 * operation-log inserts also pull the caller's address and a MAC string from the current
 * HttpContext, and the position name from the session's "LogUserInfo" object. The read methods
 * join BAS_A1 twice to add the names for the type and function codes, and the list queries union
 * all three tables into LOG_A1's column layout, newest first by LOG_A1_80. Insert results come
 * back as MsResult: the new key on success, "-1" when no row was written, "-999" for a null
 * argument and "-990" with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Interface;
using System.Web.SessionState;
using System.Web;
using Callemex.Utils;
using Callemex.Message;
using System.Data;
namespace Callemex.Common
{
    /// <summary>
    /// Holds no fields, so every call works only from its arguments, HttpContext.Current and the
    /// database. All values are written as quoted text literals, so any text value passed in must
    /// go through EscapeSql or an equivalent Replace before it is concatenated.
    /// </summary>
    public class SysLogSQL : ISysLog
    {

        /// <summary>
        /// SendARP comes from the Windows IP Helper API. It fills mac with the hardware address
        /// found for dest and sets length to the number of bytes written. getMacAddr_Local passes 0
        /// as the host.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll")]
        private static extern int SendARP(Int32 dest, Int32 host, ref Int64 mac, ref Int32 length);
        /// <summary>
        /// inet_addr comes from Winsock and turns a dotted IPv4 string into a 32-bit address, which
        /// is what SendARP expects as dest.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Ws2_32.dll")]
        private static extern Int32 inet_addr(string ip);

        #region ISysLog 成员

        public MsResult AddOperateLog(MsLog msLog)
        {
            // Writes one LOG_A1 row from msLog, with the login and user names taken from msLog
            // itself. The null check comes before any HttpContext or session access, so a null
            // argument returns "-999" without touching the request.
            MsResult objResult = new MsResult();

            try
            {
                if (null == msLog)
                {
                    objResult.resultNum = "-999";
                    objResult.resultMsg = "操作失败:缺少必要参数!";
                    return objResult;
                }

                // Remote_Addr is the peer address the server sees for this request, and it is
                // stored in LOG_A1_120. Without a current request this line throws, and the method
                // ends with "-990".
                string pageip = HttpContext.Current.Request.ServerVariables.Get("Remote_Addr").ToString();

                // Gives an empty string instead of throwing when the lookup fails, so the MAC
                // column can still be filled.
                string mac = getMacAddr_Local();

                // fields[0] is spliced into the column list and fields[1] into the value list. The
                // fixed lists end with a comma, so the two parts must hold the same number of
                // entries in the same order. An array with fewer than two elements throws and
                // returns "-990".
                string[] fields = SessionExt.GetSysFieldSQL("LOG_A1");
                // If the session has no "LogUserInfo" entry, lginUser is null and the PosName
                // access below throws. That exception is caught and returned as "-990".
                LoginUser lginUser = (LoginUser)(System.Web.HttpContext.Current.Session["LogUserInfo"]);

                int maxId;

                // The value becomes LOG_A1_10 of the new row and, on success, the resultNum handed
                // back to the caller.
                maxId = DataUtils.GetMaxId("LOG_A1", "LOG_A1_10");



                // Columns and values are matched by position only. The tenth value, PosName, lands
                // in LOG_A1_100, the MAC in LOG_A1_110 and the IP in LOG_A1_120, so reordering
                // either list silently shifts data between columns.
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" INSERT INTO LOG_A1 (LOG_A1_10,LOG_A1_20,LOG_A1_30,LOG_A1_40,LOG_A1_50,");
                strSql.Append(" LOG_A1_60,LOG_A1_70,LOG_A1_80,LOG_A1_90,LOG_A1_100,LOG_A1_110,LOG_A1_120,");
                strSql.Append(" LOG_A1_130, LOG_A1_140, LOG_A1_150, LOG_A1_160, LOG_A1_170, ");
                strSql.Append(" LOG_A1_180, LOG_A1_190, LOG_A1_200, LOG_A1_210, LOG_A1_220, ");
                strSql.Append(fields[0]);
                strSql.Append(" ) VALUES (");
                // The key is quoted like every other value, so the column receives it as a text
                // literal.
                strSql.Append("'" + maxId.ToString() + "',");
                // EscapeSql returns null for a null property, and string concatenation turns that
                // null into nothing, so the column gets ''.
                strSql.Append("'" + EscapeSql(msLog.logOperaType) + "',");
                strSql.Append("'" + EscapeSql(msLog.loginName) + "',");
                strSql.Append("'" + EscapeSql(msLog.userName) + "',");
                strSql.Append("'" + EscapeSql(msLog.functionCode) + "',");
                strSql.Append("'" + EscapeSql(msLog.pageUrl) + "',");
                strSql.Append("'" + EscapeSql(msLog.detail) + "',");
                // The timestamp is the server's time in FormatType.second form. GetMsLogs compares
                // this column as text against the caller's range bounds.
                strSql.Append("'" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                strSql.Append("'" + EscapeSql(msLog.logDesc) + "',");
                // This does the same quote doubling as EscapeSql, but inline, so a null PosName
                // throws here instead of becoming ''.
                strSql.Append("'" + lginUser.PosName.Replace("'", "''") + "',");
                strSql.Append("'" + mac + "',");
                strSql.Append("'" + pageip + "',");
                //额外扩展的字段赋值
                strSql.Append("'" + EscapeSql(msLog.str130) + "',");
                strSql.Append("'" + EscapeSql(msLog.str140) + "',");
                strSql.Append("'" + EscapeSql(msLog.str150) + "',");
                strSql.Append("'" + EscapeSql(msLog.str160) + "',");
                strSql.Append("'" + EscapeSql(msLog.str170) + "',");
                strSql.Append("'" + EscapeSql(msLog.str180) + "',");
                strSql.Append("'" + EscapeSql(msLog.str190) + "',");
                strSql.Append("'" + EscapeSql(msLog.str200) + "',");
                strSql.Append("'" + EscapeSql(msLog.str210) + "',");
                strSql.Append("'" + EscapeSql(msLog.str220) + "',");
                strSql.Append(fields[1]);
                strSql.Append(")");

                // ExecuteNonQuery reports the number of affected rows, so any value above zero
                // means the insert took effect.
                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    objResult.resultNum = maxId.ToString();
                    objResult.resultMsg = "新增日志成功！";
                }
                else
                {
                    objResult.resultNum = "-1";
                    objResult.resultMsg = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                // This catches every failure above: missing request or session, a short fields
                // array, or a database error. The caller sees only the exception text.
                objResult.resultNum = "-990";
                objResult.resultMsg = ex.Message;
            }
            return objResult;
        }

        public MsResult AddOperateLog(List<MsLog> lstMslog)
        {
            // Batch form of AddOperateLog that writes one LOG_A1 row per list item. Unlike the
            // single form, it takes the login and user names from the session user instead of from
            // each MsLog, and it tolerates a failed session, address or field lookup. A null or
            // empty list skips the loop and returns the MsResult as constructed.
            MsResult objResult = new MsResult();
            try
            {
                if (lstMslog != null && lstMslog.Count > 0)
                {
                    foreach (var msLog in lstMslog)
                    {
                        StringBuilder strSql = new StringBuilder();
                        // The default object only survives if reading the session throws. If the
                        // entry is simply absent, the cast yields null, and loginUser.LoginName
                        // below throws, which ends the whole batch with "-990".
                        LoginUser loginUser = new LoginUser();
                        try
                        {
                            loginUser = (LoginUser)(System.Web.HttpContext.Current.Session["LogUserInfo"]);
                        }
                        catch { }

                        // Both values start empty. They share one try block, so if the Remote_Addr
                        // lookup throws, the MAC lookup is skipped too and both columns are
                        // written as ''.
                        string pageip = string.Empty, mac = string.Empty;
                        try
                        {
                            pageip = HttpContext.Current.Request.ServerVariables.Get("Remote_Addr").ToString();
                            mac = getMacAddr_Local();
                        }
                        catch { }
                        // A failed lookup leaves fields null. That selects the second INSERT form
                        // below, which has no extra columns.
                        string[] fields = null;
                        try
                        {
                            fields = SessionExt.GetSysFieldSQL("LOG_A1");
                        }
                        catch { }

                        // The key is fetched again for every item, so each row gets its own
                        // LOG_A1_10. Nothing here returns these keys to the caller.
                        var maxId = DataUtils.GetMaxId("LOG_A1", "LOG_A1_10");
                        // Same column order as the single-item overload, with the extra columns
                        // appended after LOG_A1_220.
                        if (null != fields)
                        {
                            strSql.Append(" INSERT INTO LOG_A1 (LOG_A1_10,LOG_A1_20,LOG_A1_30,LOG_A1_40,LOG_A1_50,");
                            strSql.Append(" LOG_A1_60,LOG_A1_70,LOG_A1_80,LOG_A1_90,LOG_A1_100,LOG_A1_110,LOG_A1_120,");
                            strSql.Append(" LOG_A1_130, LOG_A1_140, LOG_A1_150, LOG_A1_160, LOG_A1_170, ");
                            strSql.Append(" LOG_A1_180, LOG_A1_190, LOG_A1_200, LOG_A1_210, LOG_A1_220, ");
                            strSql.Append(fields[0]).Append(" ) ");
                            strSql.Append(" VALUES (");
                            strSql.Append("'" + maxId.ToString() + "',");
                            strSql.Append("'" + EscapeSql(msLog.logOperaType) + "',");
                            // The names come from the session user, so msLog.loginName and
                            // msLog.userName are ignored in the batch form.
                            strSql.Append("'" + loginUser.LoginName.Replace("'", "''") + "',");
                            strSql.Append("'" + loginUser.UserName.Replace("'", "''") + "',");
                            strSql.Append("'" + EscapeSql(msLog.functionCode) + "',");
                            strSql.Append("'" + EscapeSql(msLog.pageUrl) + "',");
                            strSql.Append("'" + EscapeSql(msLog.detail) + "',");
                            strSql.Append("'" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                            strSql.Append("'" + EscapeSql(msLog.logDesc) + "',");
                            strSql.Append("'" + loginUser.PosName.Replace("'", "''") + "',");
                            strSql.Append("'" + mac + "',");
                            strSql.Append("'" + pageip + "',");
                            //额外扩展的字段赋值
                            strSql.Append("'" + EscapeSql(msLog.str130) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str140) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str150) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str160) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str170) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str180) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str190) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str200) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str210) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str220) + "',");

                            strSql.Append(fields[1]).Append(")");
                        }
                        else
                        {
                            // Fallback layout without the configured extra columns. Here the
                            // str220 value closes the value list instead of fields[1].
                            strSql.Append(" INSERT INTO LOG_A1 (LOG_A1_10,LOG_A1_20,LOG_A1_30,LOG_A1_40,LOG_A1_50,");
                            strSql.Append(" LOG_A1_60,LOG_A1_70,LOG_A1_80,LOG_A1_90,LOG_A1_100,LOG_A1_110,LOG_A1_120,");
                            strSql.Append(" LOG_A1_130, LOG_A1_140, LOG_A1_150, LOG_A1_160, LOG_A1_170, ");
                            strSql.Append(" LOG_A1_180, LOG_A1_190, LOG_A1_200, LOG_A1_210, LOG_A1_220 )");
                            strSql.Append(" VALUES (");
                            strSql.Append("'" + maxId.ToString() + "',");
                            strSql.Append("'" + EscapeSql(msLog.logOperaType) + "',");
                            strSql.Append("'" + loginUser.LoginName.Replace("'", "''") + "',");
                            strSql.Append("'" + loginUser.UserName.Replace("'", "''") + "',");
                            strSql.Append("'" + EscapeSql(msLog.functionCode) + "',");
                            strSql.Append("'" + EscapeSql(msLog.pageUrl) + "',");
                            strSql.Append("'" + EscapeSql(msLog.detail) + "',");
                            strSql.Append("'" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                            strSql.Append("'" + EscapeSql(msLog.logDesc) + "',");
                            strSql.Append("'" + loginUser.PosName.Replace("'", "''") + "',");
                            strSql.Append("'" + mac + "',");
                            strSql.Append("'" + pageip + "',");
                            //额外扩展的字段赋值
                            strSql.Append("'" + EscapeSql(msLog.str130) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str140) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str150) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str160) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str170) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str180) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str190) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str200) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str210) + "',");
                            strSql.Append("'" + EscapeSql(msLog.str220) + "')");
                        }

                        var result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                        // Only a successful insert writes to objResult, and nothing resets it.
                        // After one success, resultNum stays "1" even if a later item affects no
                        // rows. With no success at all, resultNum keeps its constructed value.
                        if (result > 0)
                        {
                            objResult.resultNum = "1";
                            objResult.resultMsg = "日志添加成功！";
                        }

                        // Clears this item's references before the loop builds fresh ones for the
                        // next item.
                        strSql = null;
                        loginUser = null;
                        fields = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop at the failing item. Rows already inserted for
                // earlier items stay in the table.
                objResult.resultNum = "-990";
                objResult.resultMsg = ex.Message;
            }
            return objResult;
        }
        /// <summary>     
        /// 取得客户端MAC地址     
        /// </summary>     
        /// <returns>客户端MAC地址</returns>     
        private string getMacAddr_Local()
        {
            // Resolves the request's UserHostAddress to a MAC through ARP and formats it as six
            // dash-separated hex pairs. When the lookup fills nothing, macinfo stays 0 and the
            // result is "00-00-00-00-00-00".
            string macAddress = "";

            try
            {
                string localIP = HttpContext.Current.Request.UserHostAddress;
                string strIP = HttpContext.Current.Request.UserHostAddress.ToString().Trim();
                Int32 ldest = inet_addr(strIP); //目的ip 
                Int32 src = inet_addr("");  //源ip 

                Int64 macinfo = new Int64();
                // In and out parameter: six bytes of buffer on the way in, and the number of bytes
                // written on the way out.
                Int32 len = 6;
                Int32 res = SendARP(ldest, 0, ref macinfo, ref len);
                // The "X" format gives uppercase hex with no leading zeros, so a short value such
                // as 0x1A2B comes out as "1A2B".
                string mac_src = macinfo.ToString("X");

                // Left-pads to exactly 12 hex digits, so "1A2B" becomes "000000001A2B". The loop
                // below then always has six two-character pairs to read.
                while (mac_src.Length < 12)
                {
                    mac_src = mac_src.Insert(0, "0");
                }

                // Only even i values take a pair, at offsets 0, 2, 4, 6, 8 and 10. Each pair is
                // prepended, which reverses the byte order. For "112233445566" the result builds
                // as "-11", then "-22-11", and so on, ending "66-55-44-33-22-11". The last pair,
                // at i == 10, gets no leading dash. The reversal restores wire order because
                // SendARP fills the Int64 byte by byte, and on a little-endian machine the first
                // MAC byte sits in the lowest digits.
                for (int i = 0; i < 11; i++)
                {
                    if (0 == i % 2)
                    {
                        if (i == 10)
                        {
                            macAddress = macAddress.Insert(0, mac_src.Substring(i, 2));
                        }
                        else
                        {
                            macAddress = "-" + macAddress.Insert(0, mac_src.Substring(i, 2));
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as no current request or an unreadable address, gives an empty
                // string instead of an exception. AddOperateLog then stores '' in the MAC column.
                macAddress = string.Empty;
            }

            return macAddress;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside a '...' literal, for example
            // O'Brien becomes O''Brien. A null input stays null, and when concatenated it
            // contributes nothing, so the stored value is ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 添加密码保护日志
        /// </summary>
        /// <param name="msLog"></param>
        /// <returns></returns>
        public MsResult AddAuthorizeLog(MsLog msLog)
        {
            // Writes one LOG_A2 row with six fixed columns and returns the same MsResult codes as
            // AddOperateLog. It does not touch HttpContext or the session directly.
            MsResult objResult = new MsResult();
            try
            {
                if (null == msLog)
                {
                    objResult.resultNum = "-999";
                    objResult.resultMsg = "操作失败:缺少必要参数!";
                    return objResult;
                }
                // Same two-part contract as for LOG_A1: extra column list first, matching values
                // second, each spliced in after a trailing comma.
                string[] fields = SessionExt.GetSysFieldSQL("LOG_A2");
                int maxId;
                maxId = DataUtils.GetMaxId("LOG_A2", "LOG_A2_10");

                StringBuilder strSql = new StringBuilder();
                // Positional mapping: LOG_A2_10 key, 20 type, 30 login name, 40 user name, 50
                // time, 60 description. LOG_A2_50 holds the time, so GetMsLogs maps it onto
                // LOG_A1_80.
                strSql.Append("INSERT INTO LOG_A2 (LOG_A2_10,LOG_A2_20,LOG_A2_30,LOG_A2_40,LOG_A2_50,LOG_A2_60,");
                strSql.Append(fields[0]);
                strSql.Append(" ) VALUES (");
                strSql.Append("'" + maxId.ToString() + "',");
                strSql.Append("'" + EscapeSql(msLog.logOperaType) + "',");
                strSql.Append("'" + EscapeSql(msLog.loginName) + "',");
                strSql.Append("'" + EscapeSql(msLog.userName) + "',");
                strSql.Append("'" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                strSql.Append("'" + EscapeSql(msLog.logDesc) + "',");
                strSql.Append(fields[1]);
                strSql.Append(")");
                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    objResult.resultNum = maxId.ToString();
                    objResult.resultMsg = "新增日志成功！";
                }
                else
                {
                    objResult.resultNum = "-1";
                    objResult.resultMsg = "新增日志失败！";
                }

            }
            catch (Exception ex)
            {
                objResult.resultNum = "-990";
                objResult.resultMsg = ex.Message;
            }
            return objResult;
        }

        /// <summary>
        /// 添加错误日志
        /// </summary>
        ///<param name="msLog"></param>        
        /// <returns></returns>
        public MsResult AddErrorLog(MsLog msLog)
        {
            // Writes one LOG_A3 row whose nine fixed columns mirror LOG_A1_10 to LOG_A1_90 in the
            // same order. There is no position, MAC, address or extension column. The return codes
            // match AddOperateLog.
            MsResult objResult = new MsResult();
            try
            {
                if (null == msLog)
                {
                    objResult.resultNum = "-999";
                    objResult.resultMsg = "操作失败:缺少必要参数!";
                    return objResult;
                }

                string[] fields = SessionExt.GetSysFieldSQL("LOG_A3");
                int maxId;

                maxId = DataUtils.GetMaxId("LOG_A3", "LOG_A3_10");

                StringBuilder strSql = new StringBuilder();
                // LOG_A3_80 receives the timestamp, which is why GetMsLogs filters and sorts
                // LOG_A3 rows on that column.
                strSql.Append("INSERT INTO LOG_A3 (LOG_A3_10,LOG_A3_20,LOG_A3_30,LOG_A3_40,LOG_A3_50,");
                strSql.Append("LOG_A3_60,LOG_A3_70,LOG_A3_80,LOG_A3_90,");
                strSql.Append(fields[0]);
                strSql.Append(" ) VALUES (");
                strSql.Append("'" + maxId.ToString() + "',");
                strSql.Append("'" + EscapeSql(msLog.logOperaType) + "',");
                strSql.Append("'" + EscapeSql(msLog.loginName) + "',");
                strSql.Append("'" + EscapeSql(msLog.userName) + "',");
                strSql.Append("'" + EscapeSql(msLog.functionCode) + "',");
                strSql.Append("'" + EscapeSql(msLog.pageUrl) + "',");
                strSql.Append("'" + EscapeSql(msLog.detail) + "',");
                strSql.Append("'" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
                strSql.Append("'" + EscapeSql(msLog.logDesc) + "',");
                strSql.Append(fields[1]);
                strSql.Append(")");

                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (result > 0)
                {
                    objResult.resultNum = maxId.ToString();
                    objResult.resultMsg = "新增日志成功！";
                }
                else
                {
                    objResult.resultNum = "-1";
                    objResult.resultMsg = "新增日志失败！";
                }

            }
            catch (Exception ex)
            {
                objResult.resultNum = "-990";
                objResult.resultMsg = ex.Message;
            }
            return objResult;
        }

        /// <summary>
        /// 查询密码历史日志
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsLog> GetBeforThirdPassword(MsLog msQuery)
        {
            // Returns the newest LOG_A1 rows for one login with the function code 908006. msQuery
            // is dereferenced without a check, so it must not be null. functionCode is reused as
            // the row count: "5" gives TOP 5, while an empty or non-numeric value such as "abc"
            // falls back to 3.
            List<MsLog> lstLogs = new List<MsLog>();
            string top = msQuery.functionCode;
            if (string.IsNullOrEmpty(msQuery.functionCode)) top = "3";
            int topCount;
            // The parsed number is discarded, and the validated string is what gets spliced after
            // TOP. This check is what keeps arbitrary text out of that position.
            if (!int.TryParse(top, out topCount)) top = "3";

            StringBuilder sbSql = new StringBuilder();
            // TOP n together with ORDER BY ... DESC below yields the n most recent rows, ordered
            // by the text form of the timestamp.
            sbSql.Append(" SELECT TOP ").Append(top).Append(" LOG_A1.*,A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            sbSql.Append(" FROM LOG_A1 left join BAS_A1 A on LOG_A1_20 = A.BAS_A1_30 ");
            sbSql.Append(" left join BAS_A1 B on LOG_A1_50 = B.BAS_A1_30 ");
            //修改密码日志标志
            sbSql.Append(" WHERE LOG_A1_50='908006' and LOG_A1_30='" + EscapeSql(msQuery.loginName) + "' ");
            sbSql.Append(" ORDER BY LOG_A1_80 DESC ");

            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (reader.Read())
                {
                    MsLog item = new MsLog();
                    // Only the first nine LOG_A1 columns and the two joined names are read. The
                    // extension columns stay unset on these items.
                    item.logId = reader["LOG_A1_10"].ToString();
                    item.logOperaType = reader["LOG_A1_20"].ToString();
                    item.logOperaTypeName = reader["logOperaTypeName"].ToString();
                    item.loginName = reader["LOG_A1_30"].ToString();
                    item.userName = reader["LOG_A1_40"].ToString();
                    item.functionCode = reader["LOG_A1_50"].ToString();
                    item.functionCodeName = reader["functionCodeName"].ToString();
                    item.pageUrl = reader["LOG_A1_60"].ToString();
                    item.detail = reader["LOG_A1_70"].ToString();
                    item.recordTime = reader["LOG_A1_80"].ToString();
                    item.logDesc = reader["LOG_A1_90"].ToString();

                    lstLogs.Add(item);
                }

            }

            return lstLogs;
        }

        /// <summary>
        /// 查询MsLogs
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsLog> GetMsLogs(MsLog msQuery)
        {
            // Builds one filter per table, unions the three filtered selects into LOG_A1's layout,
            // and materialises every row as an MsLog. A null msQuery returns every row from all
            // three tables. Several MsLog properties double as filter inputs: recordTime is the
            // lower time bound and pageUrl the upper one.
            List<MsLog> lstLogs = new List<MsLog>();
            // Starting from " 1=1 " lets every optional filter be appended as " and ..." without
            // tracking whether it is the first.
            string where1 = " 1=1 ";
            string where2 = " 1=1 ";
            string where3 = " 1=1 ";

            if (null != msQuery)
            {
                // A type of 907001, 907002 or 907003 keeps its own table's rows and limits the
                // other two branches to rows whose type column is ''. Any other value, including
                // null, adds no type filter to any branch.
                switch (msQuery.logOperaType)
                {
                    case "907001":
                        // logOperaType is not escaped here, but inside this case it can only equal
                        // the case constant.
                        where1 += " and LOG_A1_20 = '" + msQuery.logOperaType + "'";
                        where2 += " and LOG_A2_20 = ''";
                        where3 += " and LOG_A3_20 = ''";
                        break;
                    case "907002":
                        where1 += " and LOG_A1_20 = ''";
                        where2 += " and LOG_A2_20 = '" + msQuery.logOperaType + "'";
                        where3 += " and LOG_A3_20 = ''";
                        break;
                    case "907003":
                        where1 += " and LOG_A1_20 = ''";
                        where2 += " and LOG_A2_20 = ''";
                        where3 += " and LOG_A3_20 = '" + msQuery.logOperaType + "'";
                        break;
                    default:
                        break;
                }
                // LOG_A2 has no function column in the union, since it is selected as '', so this
                // filter applies only to LOG_A1 and LOG_A3. LOG_A2 rows are not excluded by it.
                if (!string.IsNullOrEmpty(msQuery.functionCode))
                {
                    where1 += " and LOG_A1_50 = '" + EscapeSql(msQuery.functionCode) + "'";
                    where3 += " and LOG_A3_50 = '" + EscapeSql(msQuery.functionCode) + "'";
                }
                if (!string.IsNullOrEmpty(msQuery.recordTime))
                {
                    // The time columns are compared as text, so recordTime must use the same
                    // format that the inserts write with FormatType.second.
                    where1 += " and LOG_A1_80 >= '" + EscapeSql(msQuery.recordTime) + "'";
                    where2 += " and LOG_A2_50 >= '" + EscapeSql(msQuery.recordTime) + "'";
                    where3 += " and LOG_A3_80 >= '" + EscapeSql(msQuery.recordTime) + "'";
                }
                // pageUrl is used as the inclusive upper time bound, compared as text like
                // recordTime. It is not applied to LOG_A2, so authorization rows ignore the end of
                // the range.
                if (!string.IsNullOrEmpty(msQuery.pageUrl))
                {
                    where1 += " and LOG_A1_80 <= '" + EscapeSql(msQuery.pageUrl) + "'";
                    where3 += " and LOG_A3_80 <= '" + EscapeSql(msQuery.pageUrl) + "'";
                }
                // A substring match on the description column of all three tables. The value is
                // escaped for quotes only, so % or _ typed by the user still act as LIKE
                // wildcards.
                if (!string.IsNullOrEmpty(msQuery.logDesc))
                {
                    where1 += " and LOG_A1_90 like '%" + EscapeSql(msQuery.logDesc) + "%'";
                    where2 += " and LOG_A2_60 like '%" + EscapeSql(msQuery.logDesc) + "%'";
                    where3 += " and LOG_A3_90 like '%" + EscapeSql(msQuery.logDesc) + "%'";
                }
                // Only LOG_A1 and LOG_A3 have a detail column, so LOG_A2 rows are not narrowed by
                // this filter.
                if (!string.IsNullOrEmpty(msQuery.detail))
                {
                    where1 += " and LOG_A1_70 like '%" + EscapeSql(msQuery.detail) + "%'";
                    where3 += " and LOG_A3_70 like '%" + EscapeSql(msQuery.detail) + "%'";
                }
            }

            StringBuilder sbSql = new StringBuilder();
            // The outer select wraps the union so that one ORDER BY on LOG_A1_80 sorts the rows of
            // all three tables together, newest first by text.
            sbSql.Append(" SELECT * FROM (  ");
            sbSql.Append(" SELECT LOG_A1_10,LOG_A1_20,LOG_A1_30,LOG_A1_40,LOG_A1_50,LOG_A1_60, ");
            sbSql.Append(" LOG_A1_70,LOG_A1_80,LOG_A1_90,LOG_A1_100,LOG_A1_110,LOG_A1_120, ");
            sbSql.Append(" LOG_A1_130,LOG_A1_140,LOG_A1_150,LOG_A1_160,LOG_A1_170,LOG_A1_180,");
            sbSql.Append(" LOG_A1_190,LOG_A1_200,LOG_A1_210,LOG_A1_220,");
            sbSql.Append(" A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            sbSql.Append(" FROM LOG_A1 left join BAS_A1 A on LOG_A1_20 = A.BAS_A1_30  left join BAS_A1 B on LOG_A1_50 = B.BAS_A1_30   ");
            sbSql.Append(" WHERE  ").Append(where1);
            // UNION, unlike UNION ALL, also drops rows that are identical across all 24 columns.
            // Each branch must therefore list exactly 24 columns in matching order: 22 data
            // columns plus the two joined names.
            sbSql.Append(" union   ");
            // The first branch's column names label the combined result, so the aliases here only
            // document the mapping. Position decides where each value lands. LOG_A2_50, the time,
            // lands in LOG_A1_80, and LOG_A2_60 in LOG_A1_90.
            sbSql.Append(" SELECT LOG_A2_10 as LOG_A1_10,LOG_A2_20 as LOG_A1_20,LOG_A2_30 as LOG_A1_30, ");
            sbSql.Append(" LOG_A2_40 as LOG_A1_40,'' as LOG_A1_50,'' as LOG_A1_60,  '' as LOG_A1_70,LOG_A2_50 as LOG_A1_80,  ");
            sbSql.Append(" LOG_A2_60 as LOG_A1_90,'' as LOG_A1_100,'' as LOG_A1_110,'' as LOG_A1_120, ");
            sbSql.Append(" '' as LOG_A1_130,'' as LOG_A1_140,'' as LOG_A1_150,'' as LOG_A1_160,'' as LOG_A1_170,");
            sbSql.Append(" '' as LOG_A1_180,'' as LOG_A1_190,'' as LOG_A1_200,'' as LOG_A1_210, '' as LOG_A1_220,");
            sbSql.Append("  A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            sbSql.Append(" FROM LOG_A2 left join BAS_A1 A on LOG_A2_20 = A.BAS_A1_30  left join BAS_A1 B on LOG_A2_50 = B.BAS_A1_30   ");
            sbSql.Append(" WHERE  ").Append(where2);
            sbSql.Append(" union   ");
            // LOG_A3 supplies the first nine columns directly. Its missing position, address and
            // extension columns are padded with ''.
            sbSql.Append(" SELECT LOG_A3_10 as LOG_A1_10,LOG_A3_20 as LOG_A1_20,LOG_A3_30 as LOG_A1_30, ");
            sbSql.Append(" LOG_A3_40 as LOG_A1_40,LOG_A3_50 as LOG_A1_50,LOG_A3_60 as LOG_A1_60, ");
            sbSql.Append(" LOG_A3_70 as LOG_A1_70,LOG_A3_80 as LOG_A1_80 ,LOG_A3_90 as LOG_A1_90,  ");
            sbSql.Append(" '' as LOG_A1_100,'' as LOG_A1_110,'' as LOG_A1_120, ");
            sbSql.Append(" '' as LOG_A1_130,'' as LOG_A1_140,'' as LOG_A1_150,'' as LOG_A1_160,'' as LOG_A1_170,");
            sbSql.Append(" '' as LOG_A1_180,'' as LOG_A1_190,'' as LOG_A1_200,'' as LOG_A1_210, '' as LOG_A1_220,");
            sbSql.Append(" A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName   ");
            sbSql.Append(" FROM LOG_A3 left join BAS_A1 A on LOG_A3_20 = A.BAS_A1_30  left join BAS_A1 B on LOG_A3_50 = B.BAS_A1_30  ");
            sbSql.Append(" WHERE  ").Append(where3);
            sbSql.Append(" ) TEMPTABLE ORDER BY LOG_A1_80 DESC ");

            // Every row becomes an MsLog. ToString on a database NULL returns an empty string, so
            // unmatched joined names arrive as "".
            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (reader.Read())
                {
                    MsLog item = new MsLog();
                    item.logId = reader["LOG_A1_10"].ToString();
                    item.logOperaType = reader["LOG_A1_20"].ToString();
                    item.logOperaTypeName = reader["logOperaTypeName"].ToString();
                    item.loginName = reader["LOG_A1_30"].ToString();
                    item.userName = reader["LOG_A1_40"].ToString();
                    item.functionCode = reader["LOG_A1_50"].ToString();
                    item.functionCodeName = reader["functionCodeName"].ToString();
                    item.pageUrl = reader["LOG_A1_60"].ToString();
                    item.detail = reader["LOG_A1_70"].ToString();
                    item.recordTime = reader["LOG_A1_80"].ToString();
                    item.logDesc = reader["LOG_A1_90"].ToString();
                    // For LOG_A1 rows, str100, str110 and str120 carry the position name, MAC and
                    // address written by AddOperateLog. For LOG_A2 and LOG_A3 rows they are ''.
                    item.str100 = reader["LOG_A1_100"].ToString();
                    item.str110 = reader["LOG_A1_110"].ToString();
                    item.str120 = reader["LOG_A1_120"].ToString();
                    item.str130 = reader["LOG_A1_130"].ToString();
                    item.str140 = reader["LOG_A1_140"].ToString();
                    item.str150 = reader["LOG_A1_150"].ToString();
                    item.str160 = reader["LOG_A1_160"].ToString();
                    item.str170 = reader["LOG_A1_170"].ToString();
                    item.str180 = reader["LOG_A1_180"].ToString();
                    item.str190 = reader["LOG_A1_190"].ToString();
                    item.str200 = reader["LOG_A1_200"].ToString();
                    item.str210 = reader["LOG_A1_210"].ToString();
                    item.str220 = reader["LOG_A1_220"].ToString();
                    lstLogs.Add(item);
                }

            }

            return lstLogs;
        }


        /// <summary>
        /// 查询MsLogs-
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetMsLogsSQL(MsLog msQuery)
        {
            // Builds the same union as GetMsLogs and returns it as text instead of running it,
            // wrapped in parentheses so it can be embedded as a derived table. The filters match
            // GetMsLogs, except that detail is not applied.
            string where1 = " 1=1 ";
            string where2 = " 1=1 ";
            string where3 = " 1=1 ";

            if (null != msQuery)
            {
                switch (msQuery.logOperaType)
                {
                    case "907001":
                        where1 += " and LOG_A1_20 = '" + msQuery.logOperaType + "'";
                        where2 += " and LOG_A2_20 = ''";
                        where3 += " and LOG_A3_20 = ''";
                        break;
                    case "907002":
                        where1 += " and LOG_A1_20 = ''";
                        where2 += " and LOG_A2_20 = '" + msQuery.logOperaType + "'";
                        where3 += " and LOG_A3_20 = ''";
                        break;
                    case "907003":
                        where1 += " and LOG_A1_20 = ''";
                        where2 += " and LOG_A2_20 = ''";
                        where3 += " and LOG_A3_20 = '" + msQuery.logOperaType + "'";
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(msQuery.functionCode))
                {
                    where1 += " and LOG_A1_50 = '" + EscapeSql(msQuery.functionCode) + "'";
                    where3 += " and LOG_A3_50 = '" + EscapeSql(msQuery.functionCode) + "'";
                }
                if (!string.IsNullOrEmpty(msQuery.recordTime))
                {
                    where1 += " and LOG_A1_80 >= '" + EscapeSql(msQuery.recordTime) + "'";
                    where2 += " and LOG_A2_50 >= '" + EscapeSql(msQuery.recordTime) + "'";
                    where3 += " and LOG_A3_80 >= '" + EscapeSql(msQuery.recordTime) + "'";
                }
                if (!string.IsNullOrEmpty(msQuery.pageUrl))
                {
                    where1 += " and LOG_A1_80 <= '" + EscapeSql(msQuery.pageUrl) + "'";
                    where3 += " and LOG_A3_80 <= '" + EscapeSql(msQuery.pageUrl) + "'";
                }
                if (!string.IsNullOrEmpty(msQuery.logDesc))
                {
                    where1 += " and LOG_A1_90 like '%" + EscapeSql(msQuery.logDesc) + "%'";
                    where2 += " and LOG_A2_60 like '%" + EscapeSql(msQuery.logDesc) + "%'";
                    where3 += " and LOG_A3_90 like '%" + EscapeSql(msQuery.logDesc) + "%'";
                }
            }

            StringBuilder sbSql = new StringBuilder();
            // SQL Server rejects ORDER BY inside a derived table unless TOP is present. TOP 100
            // PERCENT satisfies that rule while keeping every row.
            sbSql.Append(" (SELECT top 100 percent * FROM (  ");
            sbSql.Append(" SELECT top 100 percent LOG_A1_10,LOG_A1_20,LOG_A1_30,LOG_A1_40,LOG_A1_50,LOG_A1_60, ");
            sbSql.Append(" LOG_A1_70,LOG_A1_80,LOG_A1_90,LOG_A1_100,LOG_A1_110,LOG_A1_120, ");
            sbSql.Append(" LOG_A1_130,LOG_A1_140,LOG_A1_150,LOG_A1_160,LOG_A1_170,LOG_A1_180,");
            sbSql.Append(" LOG_A1_190,LOG_A1_200,LOG_A1_210,LOG_A1_220,");
            sbSql.Append(" A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            sbSql.Append(" FROM LOG_A1 left join BAS_A1 A on LOG_A1_20 = A.BAS_A1_30  left join BAS_A1 B on LOG_A1_50 = B.BAS_A1_30   ");
            sbSql.Append(" WHERE  ").Append(where1);
            sbSql.Append(" union   ");
            sbSql.Append(" SELECT LOG_A2_10 as LOG_A1_10,LOG_A2_20 as LOG_A1_20,LOG_A2_30 as LOG_A1_30, ");
            sbSql.Append(" LOG_A2_40 as LOG_A1_40,'' as LOG_A1_50,'' as LOG_A1_60,  '' as LOG_A1_70,LOG_A2_50 as LOG_A1_80,  ");
            sbSql.Append(" LOG_A2_60 as LOG_A1_90,'' as LOG_A1_100,'' as LOG_A1_110,'' as LOG_A1_120, ");
            sbSql.Append(" '' as LOG_A1_130,'' as LOG_A1_140,'' as LOG_A1_150,'' as LOG_A1_160,'' as LOG_A1_170,");
            sbSql.Append(" '' as LOG_A1_180,'' as LOG_A1_190,'' as LOG_A1_200,'' as LOG_A1_210, '' as LOG_A1_220,");
            sbSql.Append("  A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName ");
            sbSql.Append(" FROM LOG_A2 left join BAS_A1 A on LOG_A2_20 = A.BAS_A1_30  left join BAS_A1 B on LOG_A2_50 = B.BAS_A1_30   ");
            sbSql.Append(" WHERE  ").Append(where2);
            sbSql.Append(" union   ");
            sbSql.Append(" SELECT LOG_A3_10 as LOG_A1_10,LOG_A3_20 as LOG_A1_20,LOG_A3_30 as LOG_A1_30, ");
            sbSql.Append(" LOG_A3_40 as LOG_A1_40,LOG_A3_50 as LOG_A1_50,LOG_A3_60 as LOG_A1_60, ");
            sbSql.Append(" LOG_A3_70 as LOG_A1_70,LOG_A3_80 as LOG_A1_80 ,LOG_A3_90 as LOG_A1_90,  ");
            sbSql.Append(" '' as LOG_A1_100,'' as LOG_A1_110,'' as LOG_A1_120, ");
            sbSql.Append(" '' as LOG_A1_130,'' as LOG_A1_140,'' as LOG_A1_150,'' as LOG_A1_160,'' as LOG_A1_170,");
            sbSql.Append(" '' as LOG_A1_180,'' as LOG_A1_190,'' as LOG_A1_200,'' as LOG_A1_210, '' as LOG_A1_220,");
            sbSql.Append(" A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName   ");
            sbSql.Append(" FROM LOG_A3 left join BAS_A1 A on LOG_A3_20 = A.BAS_A1_30  left join BAS_A1 B on LOG_A3_50 = B.BAS_A1_30  ");
            sbSql.Append(" WHERE  ").Append(where3);
            // The closing parenthesis ends the wrapper opened at the start. The text carries no
            // alias, so the embedding query has to supply one.
            sbSql.Append(" ) TEMPTABLE ORDER BY LOG_A1_80 DESC) ");

            return sbSql.ToString();
        }

        /// <summary>
        /// 查看日志详请
        /// </summary>
        /// <param name="logOperaType"></param>
        /// <param name="logId"></param>
        /// <returns></returns>
        public MsLog GetLogObject(string logOperaType, string logId)
        {
            // Selects the table by type code: 907001 reads LOG_A1, 907003 reads LOG_A3, and any
            // other value, including null or empty, reads LOG_A2. If both arguments are empty, an
            // empty MsLog comes back without a query. If only logOperaType is empty, the LOG_A2
            // lookup still runs, for example ("", "12") searches LOG_A2_10 = '12'.
            MsLog item = new MsLog();
            if (string.IsNullOrEmpty(logOperaType) && string.IsNullOrEmpty(logId)) return item;
            StringBuilder sbSql = new StringBuilder();
            if (logOperaType == "907001")
            {
                sbSql.Append(" SELECT LOG_A1.*,A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName FROM LOG_A1 ");
                sbSql.Append(" left join BAS_A1 A on LOG_A1_20 = A.BAS_A1_30 ");
                sbSql.Append(" left join BAS_A1 B on LOG_A1_50 = B.BAS_A1_30 ");
                sbSql.Append(" WHERE LOG_A1_10='").Append(EscapeSql(logId)).Append("'");
            }
            else if (logOperaType == "907003")
            {
                sbSql.Append(" SELECT LOG_A3.*,A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName FROM LOG_A3 ");
                sbSql.Append(" left join BAS_A1 A on LOG_A3_20 = A.BAS_A1_30 ");
                sbSql.Append(" left join BAS_A1 B on LOG_A3_50 = B.BAS_A1_30 ");
                sbSql.Append(" WHERE LOG_A3_10='").Append(EscapeSql(logId)).Append("'");
            }
            else
            {
                sbSql.Append(" SELECT LOG_A2.*,A.BAS_A1_40 as logOperaTypeName,B.BAS_A1_40 as functionCodeName FROM LOG_A2 ");
                sbSql.Append(" left join BAS_A1 A on LOG_A2_20 = A.BAS_A1_30 ");
                sbSql.Append(" left join BAS_A1 B on LOG_A2_50 = B.BAS_A1_30 ");
                sbSql.Append(" WHERE LOG_A2_10='").Append(EscapeSql(logId)).Append("'");
            }

            // When no row matches, the MsLog created at the top is returned with its properties
            // unset.
            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // Only the first row is read, so this relies on the key column identifying a
                // single log entry.
                if (reader.Read())
                {
                    // The same type test that chose the table now chooses the column names. The
                    // two branches must stay in step, or the reader is asked for columns the query
                    // did not return.
                    if (logOperaType == "907001")
                    {
                        // LOG_A1 is the only table with the position, address and extension
                        // columns, so only this branch fills str100 to str220.
                        item.logId = reader["LOG_A1_10"].ToString();
                        item.logOperaType = reader["LOG_A1_20"].ToString();
                        item.logOperaTypeName = reader["logOperaTypeName"].ToString();
                        item.loginName = reader["LOG_A1_30"].ToString();
                        item.userName = reader["LOG_A1_40"].ToString();
                        item.functionCode = reader["LOG_A1_50"].ToString();
                        item.functionCodeName = reader["functionCodeName"].ToString();
                        item.pageUrl = reader["LOG_A1_60"].ToString();
                        item.detail = reader["LOG_A1_70"].ToString();
                        item.recordTime = reader["LOG_A1_80"].ToString();
                        item.logDesc = reader["LOG_A1_90"].ToString();
                        item.str100 = reader["LOG_A1_100"].ToString();
                        item.str110 = reader["LOG_A1_110"].ToString();
                        item.str120 = reader["LOG_A1_120"].ToString();
                        item.str130 = reader["LOG_A1_130"].ToString();
                        item.str140 = reader["LOG_A1_140"].ToString();
                        item.str150 = reader["LOG_A1_150"].ToString();
                        item.str160 = reader["LOG_A1_160"].ToString();
                        item.str170 = reader["LOG_A1_170"].ToString();
                        item.str180 = reader["LOG_A1_180"].ToString();
                        item.str190 = reader["LOG_A1_190"].ToString();
                        item.str200 = reader["LOG_A1_200"].ToString();
                        item.str210 = reader["LOG_A1_210"].ToString();
                        item.str220 = reader["LOG_A1_220"].ToString();
                    }
                    else if (logOperaType == "907003")
                    {
                        item.logId = reader["LOG_A3_10"].ToString();
                        item.logOperaType = reader["LOG_A3_20"].ToString();
                        item.logOperaTypeName = reader["logOperaTypeName"].ToString();
                        item.loginName = reader["LOG_A3_30"].ToString();
                        item.userName = reader["LOG_A3_40"].ToString();
                        item.functionCode = reader["LOG_A3_50"].ToString();
                        item.functionCodeName = reader["functionCodeName"].ToString();
                        item.pageUrl = reader["LOG_A3_60"].ToString();
                        item.detail = reader["LOG_A3_70"].ToString();
                        item.recordTime = reader["LOG_A3_80"].ToString();
                        item.logDesc = reader["LOG_A3_90"].ToString();
                    }
                    else
                    {
                        item.logId = reader["LOG_A2_10"].ToString();
                        item.logOperaType = reader["LOG_A2_20"].ToString();
                        item.logOperaTypeName = reader["logOperaTypeName"].ToString();
                        item.loginName = reader["LOG_A2_30"].ToString();
                        item.userName = reader["LOG_A2_40"].ToString();
                        // LOG_A2 has no function, page or detail columns, so these are set to ""
                        // to match what the union in GetMsLogs returns for the same rows.
                        item.functionCode = "";
                        item.functionCodeName = "";
                        item.pageUrl = "";
                        item.detail = "";
                        // LOG_A2_50 is the time column, written by AddAuthorizeLog, and LOG_A2_60
                        // the description.
                        item.recordTime = reader["LOG_A2_50"].ToString();
                        item.logDesc = reader["LOG_A2_60"].ToString();
                    }
                }
            }

            return item;
        }

        #endregion

    }
}
