/*
 * Changes the password of a SQL Server login and keeps the server's EnviromentConfig.ini in step,
 * pausing the UpdateService Windows service while it does so. EditSqlPassword runs these steps in
 * order: record an MD5 hash of the new password in the log, stop the service, run sp_password,
 * write the plain password into the ini, rebuild DataAccessor's connection string, then restart
 * the service; a failure still tries the restart. EditInterfaceSqlPassword only logs and rewrites
 * the interface section of the ini. CheckedUseNewPwd hashes a candidate password the same way and
 * compares it with the hashes in the most recent log entries, so a password is rejected if it was
 * used recently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Callemex.Common
{
    /// <summary>
    /// 数据库的passwrod校验
    /// 
    /// 
    /// </summary>
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Data;
    using System.Web.UI;
    using Callemex.Message;
    using Callemex.Utils;
    using System.ServiceProcess;



    /// <summary>
    /// SQLServer 数据访问实现类
    /// </summary>
    public class SetSqlPasswordSQL : ISetSqlPassword
    {
        #region 修改服务器的数据密码
        //写INI
        //调用kernel32.dll的写ini的接口
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);

        //读INI
        //调用kernel32.dll的读ini的接口
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
                 string key, string def, StringBuilder retVal,
            int size, string filePath);


        /// <summary>
        /// 修改服务器的数据密码
        /// </summary>
        /// <param name="beforPwd"></param>
        /// <param name="sNewPwd"></param>
        /// <param name="loginName"></param>
        /// <returns></returns>
        public MsResult EditSqlPassword(string beforPwd, string sNewPwd, string loginName)
        {
            MsResult msResult = new MsResult();
            // A missing login name is rejected with code "-999" before any hashing, service
            // control or database work.
            if (string.IsNullOrEmpty(loginName))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            try
            {
                // The lowercase hex MD5 is what gets logged. CheckedUseNewPwd builds the same
                // lowercase form, so both sides must use the same algorithm and casing for a
                // match.
                string strMDPWD = FormsAuthentication.HashPasswordForStoringInConfigFile(sNewPwd, "MD5").ToLower();
                // The log entry is written before sp_password runs, so it is recorded even if a
                // later step fails. updateSysLog hides its own errors.
                updateSysLog(loginName, strMDPWD);
                //先停止服务 
                StopService("UpdateService");

                // sp_password takes the old password, the new password and the login name in that
                // order. Each is escaped with SqlText because it sits inside quotes.
                string sql = "exec sp_password '" + SqlText(beforPwd) + "','" + SqlText(sNewPwd) + "','" + SqlText(loginName) + "'";
                int ret = DataAccessor.ExecuteNonQuery(sql);
                // The path comes from the current request, and it is an empty string if it could
                // not be resolved.
                string path = getCondifFilePath();
              
                // The new password is written in plain text under section SQL Server, key
                // PASSWORD, replacing the previous value.
                IniWriteValue("SQL Server", "PASSWORD", sNewPwd, path);
                msResult.resultNum = "1";
                msResult.resultMsg = "修改数据库密码成功！";
                //------------
                Common.FrameType = "BS";
                ConfigLib AppConfig = new ConfigLib(eConfigFileType.SYSTEM);
                // The connection string is rebuilt only after the ini has been rewritten, so it is
                // produced after the new password is stored.
                DataAccessor.ConnectionString = new ConnectionInfo().GetConnectionString();
                //再启动服务
                StartService("UpdateService"); 

            }
            catch(Exception ex)
            {
                // Any failure returns "-990" with the exception message, whichever step threw.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message; 
                // The service is restarted here too, so a failed change does not leave it stopped.
                // Any error from the restart is swallowed so that the original message is kept.
                try
                {
                    //出错时也要重新启动服务
                    StartService("UpdateService");
                }
                catch
                { }
            }
            return msResult;
        }

        /// <summary>
        /// 修改接口程序的数据库密码,要求前台自动推送这个
        /// </summary>
        /// <param name="sNewPwd"></param>
        /// <param name="loginName"></param>
        /// <returns></returns>
        public List<string> EditInterfaceSqlPassword(string sNewPwd, string loginName)
        {
            List<string> msgList = new List<string>(); 
            // The result is a two-item list: index 0 is the code and index 1 is the message, using
            // "-999", "1" or "-1".
            if (string.IsNullOrEmpty(loginName))
            {
                msgList.Add("-999");
                msgList.Add("操作失败:缺少必要参数!");
                return msgList;
            }
            try
            {
                string strMDPWD = FormsAuthentication.HashPasswordForStoringInConfigFile(sNewPwd, "MD5").ToLower();
                // The suffix appended to the login name keeps these log entries apart from those
                // of EditSqlPassword.
                updateSysLog(loginName + "[接口]", strMDPWD);

                string path = getCondifFilePath();
               
                // Only the ini is changed here. No sp_password call is made and no service is
                // stopped or started.
                IniWriteValue("SQL Server Interface", "PASSWORD", sNewPwd, path);
                msgList.Add("1");
                msgList.Add("修改数据库密码成功!"); 
            }
            catch
            {
                // Whatever exception occurs, the caller always gets the same fixed message, not
                // the exception text.
                msgList.Add("-1");
                msgList.Add("操作失败:服务器忙,请稍后再试!");
            }
            return msgList;  
        }

        #endregion

        #region   win 系统服务 开启或关闭
        /// <summary>
        /// 开启系统服务
        /// </summary>
        /// <param name="serviceName"></param>
        public static void StartService(string serviceName)
        {
            // If no service has this name, the method returns without doing anything.
            if (IsServiceExisted(serviceName))
            {
                ServiceController service = new ServiceController(serviceName);
                // A service that is already running or starting is left alone, so calling this
                // twice in a row does not throw.
                if (service.Status == ServiceControllerStatus.Running
                    || service.Status == ServiceControllerStatus.StartPending) return;
                service.Start();
                // The wait is limited to 60 seconds. If the service is not Running by then,
                // WaitForStatus throws a TimeoutException.
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
            }
        }
        /// <summary>
        /// 关闭系统服务
        /// </summary>
        /// <param name="serviceName"></param>
        public static void StopService(string serviceName)
        {
            if (IsServiceExisted(serviceName))
            {
                ServiceController service = new ServiceController(serviceName);
                // Only a Running service is stopped. A service in any other state, such as
                // StopPending, is left as it is.
                if (service.Status == ServiceControllerStatus.Running)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                }
            }
        }
        /// <summary>
        /// 判断服务是否存在 根据名称
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static bool IsServiceExisted(string serviceName)
        {
            // The lookup compares ServiceName exactly against every service returned by
            // GetServices.
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController s in services)
            {
                if (s.ServiceName == serviceName)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 修改密码记录日志
        private void updateSysLog(string sLoginName, string logDesc)
        {

            try
            {
                //保存最近的一条修改 密码的记录,作密码校验用
                Callemex.Message.MsLog msUpdate = new Callemex.Message.MsLog();
                // This operation type is the value getBeforThirdPassword filters LOG_A2_20 on, so
                // the two must stay equal.
                msUpdate.logOperaType = "907003";
                msUpdate.loginName = sLoginName;
                msUpdate.userName = "";
                // logDesc carries the password hash that CheckedUseNewPwd later compares against.
                msUpdate.logDesc = logDesc;
                SysLogBLL bll = new SysLogBLL(); 
                bll.AddAuthorizeLog(msUpdate);
            }
            catch
            { }
        }
        #endregion

        #region 校验新密码是否使用过 ,检查最近三次修改密码的过程
        /// <summary>
        /// 检查密码是否使用错误
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="sNewPwd"></param>
        public bool CheckedUseNewPwd(string loginName, string sNewPwd, string repeat)
        {
          
            bool bFlag = true;
            // The method returns true when the new password is allowed and false when its hash
            // matches a recent entry.
            string strMDPWD = FormsAuthentication.HashPasswordForStoringInConfigFile(sNewPwd, "MD5").ToLower();

            List<MsLog> logdataList = new List<MsLog>();
            Callemex.Message.MsLog msQuery = new Callemex.Message.MsLog();
            msQuery.loginName = loginName;
            // The repeat argument is passed through functionCode and becomes the TOP count in the
            // query. For example, "5" compares against the five most recent changes.
            msQuery.functionCode = repeat; 
           
            logdataList = getBeforThirdPassword(msQuery);
            if (logdataList != null)
            {
                foreach (Callemex.Message.MsLog msPwd in logdataList)
                {
                    // The comparison is an exact string match on the lowercase hash, and the loop
                    // stops at the first match.
                    if (msPwd.logDesc == strMDPWD)
                    {
                        bFlag = false;
                        break;
                    }
                }
            }
            return bFlag;
        }

        /// <summary>
        /// 查询某用户的前 N次记录修改日志
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        private List<Callemex.Message.MsLog> getBeforThirdPassword(Callemex.Message.MsLog msQuery)
        {

            List<Callemex.Message.MsLog> msList = new List<Callemex.Message.MsLog>();
            string topNum = msQuery.functionCode;
            // A null or empty count defaults to the last three changes.
            if (string.IsNullOrEmpty(topNum)) topNum = "3";

            StringBuilder sbCountSql = new StringBuilder();
            // The count goes through SqlNumber, so " 4" becomes TOP 4.
            sbCountSql.Append(" SELECT TOP ").Append(SqlNumber(topNum)).Append(" LOG_A2.*,A.BAS_A1_40 as logOperaTypeName ");
            sbCountSql.Append(" FROM LOG_A2 left join BAS_A1 A on LOG_A2_20 = A.BAS_A1_30 ");
            sbCountSql.Append(" WHERE LOG_A2_20='907003' and LOG_A2_30='").Append(SqlText(msQuery.loginName)).Append("' ");
            // Rows are sorted by LOG_A2_50 newest first, so TOP keeps the most recent changes.
            sbCountSql.Append(" ORDER BY LOG_A2_50 DESC ");


            // The reader is disposed in the finally block even if a column read throws.
            IDataReader dr = DataAccessor.ExecuteReader(sbCountSql.ToString());
            try
            {
                while (dr.Read())
                {
                    Callemex.Message.MsLog msLog = new Callemex.Message.MsLog();
                    msLog.logId = dr["LOG_A2_10"].ToString();
                    msLog.logOperaType = dr["LOG_A2_20"].ToString();
                    msLog.logOperaTypeName = dr["logOperaTypeName"].ToString();
                    msLog.loginName = dr["LOG_A2_30"].ToString();
                    msLog.userName = dr["LOG_A2_40"].ToString();
                    msLog.recordTime = dr["LOG_A2_50"].ToString();
                    msLog.logDesc = dr["LOG_A2_60"].ToString();
                    msList.Add(msLog);
                }
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }
            return msList;
        }
        #endregion

        /// <summary>
        /// 获取当前登录的用户的注册的用户名
        /// </summary>
        /// <returns></returns>
        public string GetSqlLoginName()
        {
            string path = getCondifFilePath();
            // The login name comes from the same ini file and section that EditSqlPassword writes
            // the password to.
            return IniReadValue("SQL Server", "USER ID", path);
        }

        /// <summary>
        /// 获得服务器端的Config配置文件路径
        /// </summary>
        /// <returns></returns>
        private string getCondifFilePath()
        {
            string sPath = string.Empty;
            try
            {
                //获得服务器端的Config配置文件路径
                string relativelyPath = RequestContext.GetRelativelyPath();
                // The ini file is expected in a Config folder under the mapped application path.
                sPath = System.Web.HttpContext.Current.Server.MapPath(relativelyPath) + "\\Config\\EnviromentConfig.ini";
            }
            catch
            { }
            // If mapping the path throws, an empty string is returned and the ini calls receive an
            // empty path.
            return sPath; 
        }

        /// <summary>
        /// 写入ini档
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value, string filepath)
        {
            WritePrivateProfileString(Section, Key, Value, filepath);
        }

        /// <summary>
        /// 读取ini档
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public string IniReadValue(string Section, string Key, string filepath)
        {
            // The buffer holds 255 characters. GetPrivateProfileString cuts off longer values, and
            // a missing key returns the empty default.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubling each single quote lets the value be placed inside a quoted literal. A null
            // value is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 数值参数,非数字时返回NULL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            long number;
            // A value that is null or not an integer is emitted as the unquoted word NULL.
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }

    }
}
