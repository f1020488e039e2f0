/*
 * Runs the login check chain and returns a LOGINRESULT XML string. AuthenticateLogin first checks
 * the dongle or license file, then optionally runs a pre-check component, always runs the platform
 * password check, optionally runs a post-check component, and finally swaps in a trial notice if
 * one was recorded. The steps share static fields: _verifyError holds the failure XML that checks
 * may overwrite, _verifyInfo (one copy per thread, marked ThreadStatic) holds the platform result,
 * and _dogMsg holds the trial message. A passed platform check stores the user in the web session
 * or a static holder and writes a login log entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.DirectoryServices;
using Callemex.Interface;
using Callemex.Utils;
using System.Web;
using Callemex.Message;
using Callemex.CommonCrypt;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Callemex.SysRight;

namespace Callemex.SysLogin
{
    using Common = Callemex.Utils.Common;
    public class SysAuthenty
    {
        /// <summary>
        /// 验证错误输出结果XMl
        /// </summary>
        private static string _verifyError = @"<LOGINRESULT>
                                                  <LOGINCODE>-999</LOGINCODE> 
                                                  <ERRORDESC>登录验证失败!</ERRORDESC>
                                              </LOGINRESULT>";
        /// <summary>
        /// 验证输出结果XMl
        /// </summary>
        [ThreadStatic]
        private static string _verifyInfo = "";

        /// <summary>
        /// 加密狗输出结果
        /// </summary>
        private static string _dogMsg = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SysAuthenty()
        {
        }

        /// <summary>
        /// 验证登陆
        /// </summary>
        /// <param name="strLoginXML">登录信息</param>
        /// <returns>验证结果XML</returns>
        public static string AuthenticateLogin(string strLoginXML)
        {
            XmlDocument doc = new XmlDocument();
            string PreValidate = "";
            string LastValidate = "";
            // With empty input both flags stay empty, so the pre- and post-checks are skipped. If
            // the XML lacks PREVALIDATE or LASTVALIDATE, the indexer returns null and reading
            // InnerText throws.
            if (!string.IsNullOrEmpty(strLoginXML))
            {
                doc.LoadXml(strLoginXML);
                PreValidate = doc.GetElementsByTagName("PREVALIDATE")[0].InnerText;//获取指定节点值
                LastValidate = doc.GetElementsByTagName("LASTVALIDATE")[0].InnerText;//获取指定节点值
            }

            bool bRes = false;
            //先验证加密狗(不注册正式版加密狗时，按照试用加密)
            bRes=doCryptInfoAuthenty();
            // Licensing is checked before any credential, so a missing or mismatched dongle or
            // license blocks every login with the XML doCryptInfoAuthenty stored.
            if (!bRes)
            {                  
                return _verifyError;
            }

            // Only the exact text "1" enables the pre-check; any other value, including empty,
            // counts as passed.
            if (PreValidate.Equals("1"))//为1时执行
            {
                bRes = dofirstAuthenty(strLoginXML);
            }
            else
            {
                bRes = true;
            }
            if (!bRes)
            {
                return _verifyError;
            }
            //平台密码验证
            bRes = doInnerPlatAuthenty(strLoginXML);
            // On platform failure the platform's own LOGINRESULT is returned instead of the
            // generic error, so its code and description reach the caller.
            if (!bRes) return _verifyInfo;

            if (LastValidate.Equals("1"))//为1时执行
            {
                bRes = dolastAuthenty(strLoginXML);
            }
            else
            {
                bRes = true;
            }
            if (!bRes)
            {
                return _verifyError;
            }

            // _dogMsg is set only for a trial license. In that case the response becomes code 2
            // with the trial text in ERRORDESC; that text already carries its own errorMsg
            // element, so it ends up nested there. The returned XML is also kept in _verifyInfo.
            if (!string.IsNullOrEmpty(_dogMsg))
            {
                return _verifyInfo = @"<LOGINRESULT> <LOGINCODE>2</LOGINCODE> <ERRORDESC>" + _dogMsg + "</ERRORDESC></LOGINRESULT>";//试用授权提示
            }
            return _verifyInfo;
        }

        private static bool dofirstAuthenty(string strLoginXML)//登录前置验证组件
        {
            bool bResult = false;
            object[] oParams = { strLoginXML };
            // Names the SysPreAuthenty type and its AuthenticateLogin method for Reflector,
            // passing the login XML. The returned object is unboxed to bool, so a null or non-bool
            // result throws rather than counting as a failure.
            Callemex.Utils.Reflector re = new Reflector("Callemex.SysLogin.dll", "Callemex.SysLogin.SysPreAuthenty",
                                             "AuthenticateLogin", oParams, Callemex.Utils.ImportComponentType.DLL,
                                             Callemex.Utils.InstanceType.Class, oParams);
            bResult = (bool)re.InvokeMethod();
            re = null;
            return bResult;
        }

        private static bool dolastAuthenty(string strLoginXML)//登录后置验证组件
        {
            bool bResult = false;
            object[] oParams = { strLoginXML };
            Callemex.Utils.Reflector re = new Callemex.Utils.Reflector("Callemex.SysLogin.dll", "Callemex.SysLogin.SysLastAuthenty",
                                             "AuthenticateLogin", oParams, Callemex.Utils.ImportComponentType.DLL,
                                             Callemex.Utils.InstanceType.Class, oParams);
            bResult = (bool)re.InvokeMethod();
            re = null;
            return bResult;
        }

        private static bool doInnerPlatAuthenty(string strLoginXML)//平台验证
        {
            // The returned XML is searched for LOGINRESULT, whose LOGINCODE decides the outcome,
            // and for LOGINUSER, which supplies the user record for the session.
            string stResultXml = LoginValidate.AuthenticateLogin(strLoginXML); //用户密码的验证
            string LogCode = "";
            //解析结果
            XmlDocument doc = new XmlDocument();
            if (!string.IsNullOrEmpty(stResultXml))
            {
                doc.LoadXml(stResultXml);//创建一个XmlDocument对象加载xml文件数据
                XmlNode nodeResult = doc.GetElementsByTagName("LOGINRESULT")[0];//查找一个节点
                XmlNode nodeLoginUser = doc.GetElementsByTagName("LOGINUSER")[0];//查找一个节点
                // Without LOGINRESULT the generic error becomes the result and LogCode stays
                // empty, so the check fails.
                if (null != nodeResult)
                {
                    LogCode = nodeResult.SelectSingleNode("LOGINCODE").InnerText;
                    // Only code "1" triggers writeSession and returns true. Any other code still
                    // has its LOGINRESULT copied into _verifyInfo so the caller sees the reason.
                    if (LogCode == "1")//交互用户写入session
                    {
                        writeSession(nodeLoginUser);
                    }
                    _verifyInfo = nodeResult.OuterXml;
                }
                else
                    _verifyInfo = _verifyError;
            }
            else
            {
                _verifyInfo = _verifyError;
            }
            doc = null;
            if (LogCode == "1") return true;//平台用户密码验证通过
            return false;
        }

        private static void writeSession(XmlNode oLoginUser)//写入session
        {
            //写入session
            LoginUser oLoginUserIns = new LoginUser(oLoginUser.OuterXml);

            //查询用户所属菜单
            string sOperMenuIds = new Callemex.Interface.SysRightInterface().GetOperMenuIdsByUserId(oLoginUserIns.UserId, oLoginUserIns.UserType, oLoginUserIns.OrganId);
            // The menu Id list is attached before the user object is stored, so whatever reads the
            // stored user sees it.
            oLoginUserIns.OperMenuIds = sOperMenuIds;

            // With FrameType "BS" the user goes into the current HTTP session under LogUserInfo,
            // which needs a live HttpContext. Otherwise it is kept in the static
            // Common.MsLoginUser.
            if (Common.FrameType == "BS")
            {
                HttpContext.Current.Session["LogUserInfo"] = oLoginUserIns;
            }
            else
            {
                Common.MsLoginUser = oLoginUserIns;
            }
            // Logging errors are swallowed so a failed log write never turns a passed login into a
            // failure.
            try
            {
                updateSysLog(oLoginUserIns.LoginName, oLoginUserIns.UserName, "登录", oLoginUserIns.PosName);
            }
            catch
            { }

        }

        /// <summary>
        /// 登录成功后记录日志
        /// </summary>
        /// <param name="sLoginName"></param>
        /// <param name="userName"></param>
        /// <param name="logDesc"></param>
        /// <param name="posName"></param>
        private static void updateSysLog(string sLoginName, string userName, string logDesc, string posName)
        {
            try
            {
                List<MsLog> LogList = new List<MsLog>();
                // Builds one entry with the fixed codes 907001 and 908002. For login name admin
                // and user name Admin, logDesc reads admin[Admin]于, then the current time, then "
                // 登录".
                MsLog LogInfo = new MsLog()
                {
                    logOperaType = "907001",
                    loginName = sLoginName,
                    userName = userName,
                    str100 = posName,
                    detail = "登录系统",
                    logDesc = sLoginName + "[" + userName + "]于" + DateLib.GetSysCurDateTime(FormatType.SecondType) + " " + logDesc,
                    functionCode = "908002"
                };
                LogList.Add(LogInfo);
                SysLogInterface sys = new SysLogInterface();
                sys.AddOperateLog(LogList);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取日志参数
        /// </summary>
        /// <returns></returns>
        public static DataTable GetLogParametersFromDB()
        {
            DataTable dt = new DataTable();
            try
            {
                // Reads rows with BAS_A1_20 '934' and BAS_A1_60 '0'. Any failure returns the empty
                // table created above.
                string strSql = "SELECT BAS_A1_30, BAS_A1_40, BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_20='934' AND BAS_A1_60='0' ";
                dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            }
            catch
            { }
            return dt;
        }

        /// <summary>
        /// 获取是否验证页面安全检查标志
        /// </summary>
        /// <returns></returns>
        public static bool GetIsViliIE()
        {
            bool result = false;
            try
            {
                string strSql = @" SELECT  BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_20='040' AND BAS_A1_60='0' AND BAS_A1_30='040113' ";
                object scalar = DataAccessor.ExecuteScalar(strSql);
                // Only a stored value of exactly "1" gives true. A missing row yields a null
                // scalar whose ToString throws, and the catch leaves the result false.
                if (scalar.ToString() == "1")
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch
            { }
            return result;
        }

        /// <summary>
        /// 加密狗验证
        /// </summary>
        /// <returns></returns>
        private static bool doCryptInfoAuthenty()
        {
            SysCryptAuthenty crypt = new SysCryptAuthenty();
            MsResult res = crypt.CryptValidate();         
            // Results "1" (dongle) and "2" (trial license file) both pass. Anything else,
            // including a result whose number was never set, fails and writes its number and
            // message into _verifyError for AuthenticateLogin to return.
            switch (res.resultNum)
            {
                    //授权加密狗验证通过
                case "1":
                    return true;
                    //授权文件验证通过(试用版)
                case "2":
                    _dogMsg = res.resultMsg;
                    return true;
                default:
                    _verifyError = @"<LOGINRESULT> <LOGINCODE>" + res.resultNum + "</LOGINCODE> <ERRORDESC>" + res.resultMsg + "</ERRORDESC></LOGINRESULT>";
                    return false;
            }
        }

        /// <summary>
        /// AD域用户名密码验证
        /// </summary>
        /// <param name="strLoginXML">登录XML</param>
        /// <returns>是否验证通过</returns>
        private static bool doADAuthenty(string strLoginXML)//AD域验证
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                string sLoginName = "";
                string sPassword = "";
                bool bret = false;
                if (!string.IsNullOrEmpty(strLoginXML))
                {
                    doc.LoadXml(strLoginXML);
                    sLoginName = doc.GetElementsByTagName("LOGINNAME")[0].InnerText;//获取指定节点值
                    sPassword = doc.GetElementsByTagName("PASSWORD")[0].InnerText;//获取指定节点值

                    //根据域控服务对应的地址
                    string Access_AD = "SELECT BAS_A1_50 FROM dbo.BAS_A1 WHERE BAS_A1_30='120001'";
                    // The server path is BAS_A1_50 of the row with BAS_A1_30 '120001'. With no
                    // such value, bret stays false and _verifyError is left as it was.
                    object aa = DataAccessor.ExecuteScalar(Access_AD);
                    if (aa != null && !string.IsNullOrEmpty(aa.ToString()))
                    {
                        string serverURl = aa.ToString();
                        // Binding with the supplied name and password makes the search itself test
                        // the credentials; a failed bind throws, and the catch below turns its
                        // message into the error XML.
                        DirectoryEntry dirEntry = new DirectoryEntry(serverURl,
                                         sLoginName, sPassword, AuthenticationTypes.None);//serverURL为域控服务器的地址
                        DirectorySearcher deSearch = new DirectorySearcher();
                        deSearch.SearchRoot = dirEntry;
                        // The login name is escaped so characters such as * or ( cannot change the
                        // filter.
                        deSearch.Filter = "(SAMAccountName=" + EscapeLdapFilter(sLoginName) + ")";
                        deSearch.PropertiesToLoad.Add("cn");
                        SearchResult result = null;
                        //查找用户
                        result = deSearch.FindOne();
                        if (result != null)
                        {
                            // An exact name match with userAccountControl "514" stores the
                            // disabled-user error and leaves bret false, while an exact match with
                            // any other value passes. Equals is case-sensitive, so a found entry
                            // whose name differs only in case fails with _verifyError unchanged.
                            if (result.GetDirectoryEntry().Properties["samaccountName"].Value.ToString().Equals(sLoginName) && result.GetDirectoryEntry().Properties["userAccountControl"].Value.ToString().Equals("514"))
                            {
                                _verifyError = @"<LOGINRESULT> <LOGINCODE>-888</LOGINCODE> <ERRORDESC>此用户已禁用！</ERRORDESC></LOGINRESULT>";
                            }
                            else if (result.GetDirectoryEntry().Properties["samaccountName"].Value.ToString().Equals(sLoginName))
                            {
                                bret = true;
                            }
                        }
                        else
                        {
                            _verifyError = @"<LOGINRESULT> <LOGINCODE>-888</LOGINCODE> <ERRORDESC>AD域用户名或密码不正确！</ERRORDESC></LOGINRESULT>";
                        }
                    }
                }
                if (!bret)
                {
                    return false;
                }

                _verifyError = @"<LOGINRESULT> <LOGINCODE>1</LOGINCODE> <ERRORDESC>AD域用户名密码验证成功！</ERRORDESC></LOGINRESULT>";
                return true;
            }
            catch (Exception ex)
            {
                _verifyError = @"<LOGINRESULT> <LOGINCODE>-888</LOGINCODE> <ERRORDESC>" + ex.Message + "</ERRORDESC></LOGINRESULT>";
                return false;
            }
        }

        /// <summary>
        /// LDAP过滤条件转义
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeLdapFilter(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // Each special character becomes a backslash plus two hex digits; for example a*b
                // becomes a\2ab and (x) becomes \28x\29.
                switch (ch)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(ch); break;
                }
            }
            return sb.ToString();
        }
    }
}
