/*
 * Holds process-wide static state and path helpers shared by web and desktop hosts. FrameType
 * chooses the host. When it equals "BS", paths come from the current HttpContext and the login
 * user comes from session state. Otherwise paths come from the executable's startup folder and the
 * user comes from MsLoginUser. Both static fields are shared by every caller in the process, so
 * FrameType must be set before any path or user lookup runs. ConnectionInfo also reads FrameType
 * to locate its configuration file.
 */
using System;
using System.Web;
using System.Runtime.InteropServices;
using Callemex.Message;

namespace Callemex.Utils
{
    public class Common
    {
        /// <summary>
        /// Login user for the non-"BS" host; GetLoginUser returns it only when FrameType is not
        /// exactly "BS".
        /// </summary>
        private static LoginUser _MsLoginUser = null;
        /// <summary>
        /// Compared exactly against "BS", so an empty string or any other value, including
        /// lowercase "bs", takes the desktop branch everywhere.
        /// </summary>
        private static string _FrameType = string.Empty;

        /// <summary>
        /// MS框架下的登陆用户
        /// </summary>
        public static LoginUser MsLoginUser
        {
            get { return _MsLoginUser; }
            set { _MsLoginUser = value; }
        }

        /// <summary>
        /// 框架类型
        /// </summary>
        public static string FrameType
        {
            get { return _FrameType; }
            set { _FrameType = value; }
        }

        /// <summary>
        /// 释放Com组件
        /// </summary>
        /// <param name="ComObj"></param>
        public static void ReleaseComObject(object ComObj)
        {
            // Decrements the reference count of the runtime callable wrapper; Marshal throws if
            // ComObj is not a COM object.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(ComObj);
        }

        /// <summary>
        /// 获取单位标识信息
        /// </summary>
        /// <returns></returns>
        public static string GetPduIdentify()
        {
            string sIdentify = string.Empty;
            ConfigLib objcfg = new ConfigLib();
            //取得PduCode
            string sPduCode = objcfg.GetAttribute(eNodeType.PDUCODE);
            //取得PduNumber
            string sPduNumber = objcfg.GetAttribute(eNodeType.PDUNUMBER);

            // If either setting is missing, both are replaced, so a lone PDUCODE is never paired
            // with the default number.
            if (string.IsNullOrEmpty(sPduCode) || string.IsNullOrEmpty(sPduNumber))
            {
                sPduCode = "MOA";
                sPduNumber = "1";
            }

            // Values go inside CDATA sections so characters such as < or & need no escaping; the
            // defaults give
            // <IDENTIFY><PDUCODE><![CDATA[MOA]]></PDUCODE><REGNUMBER><![CDATA[1]]></REGNUMBER></IDENTIFY>.
            sIdentify = "<IDENTIFY><PDUCODE><![CDATA[" + sPduCode +
                "]]></PDUCODE><REGNUMBER><![CDATA[" + sPduNumber + "]]></REGNUMBER></IDENTIFY>";
            return sIdentify;
        }


        /// <summary>
        /// 取得Bin目录
        /// </summary>
        /// <returns></returns>
        public static string GetBinFolderPath()
        {
            string path = string.Empty;

            if (_FrameType == "BS")
            {
                // GetRelativelyPath returns one "../" per folder level of the current page, so
                // MapPath resolves bin from the application root instead of from the page's own
                // folder.
                string sCurrentPath = RequestContext.GetRelativelyPath();
                //取得宿主程序路径
                path = HttpContext.Current.Server.MapPath(sCurrentPath + "bin") + "\\";
            }
            else
            {
                // When SysRootPath has cut at bin, it already ends with a separator, so bin\ is
                // appended directly.
                path = SysRootPath() + "bin\\";
            }

            return path;
        }

        /// <summary>
        /// 取得项目工程路径
        /// </summary>
        /// <returns></returns>
        public static string SysCommonRootPath()
        {
            string path = string.Empty;

            if (_FrameType == "BS")
            {
                string sCurrentPath = RequestContext.GetRelativelyPath();
                //取得宿主程序路径
                path = HttpContext.Current.Server.MapPath(sCurrentPath);
            }
            else
            {
                path = SysRootPath();
            }

            return path;
        }

        /// <summary>
        /// 取得根路径
        /// </summary>
        /// <returns></returns>
        public static string SysRootPath()
        {
            string path = string.Empty;

            string sBinPath = System.Windows.Forms.Application.StartupPath;
            // Cuts at the last "bin" occurrence, case-sensitively; for example C:\App\bin\Debug
            // becomes C:\App\. A match at index 0 counts as no match, and any folder name that
            // merely contains bin also triggers the cut.
            if (sBinPath.LastIndexOf("bin") > 0)
            {
                path = sBinPath.Substring(0, sBinPath.LastIndexOf("bin"));
            }
            else
            {
                path = sBinPath;
            }

            return path;
        }

        /// <summary>
        /// 获取当前登陆用户的登陆信息
        /// </summary>
        /// <returns></returns>
        public static LoginUser GetLoginUser()
        {
            LoginUser logUser = null;

            if (_FrameType == "BS")
            {
                // Null when the session has no LogUserInfo entry; an entry of another type makes
                // the cast throw InvalidCastException.
                logUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            }
            else
            {
                logUser = _MsLoginUser;
            }

            return logUser;
        }

        /// <summary>
        /// 去除HTML字符串的一些特殊的字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ClearSpecialChar(string str, ReplaceType repType)
        {
            string strRep = string.Empty;
            // An unlisted ReplaceType falls to default and returns an empty string, not the input;
            // a null str throws in every listed case.
            switch (repType)
            {
                case ReplaceType.point://单引号
                    strRep = str.Replace("'", "''");
                    break;
                case ReplaceType.enter://回车
                    strRep = str.Replace("\r\n", "").Replace("\n", "").Replace("\r", "");
                    break;
                case ReplaceType.comma://逗号
                    strRep = str.Replace(",", "");
                    break;
                case ReplaceType.empty://空格
                    strRep = str.Trim();
                    break;
                case ReplaceType.special://特殊字符
                    // Trim runs before escaping and also removes edge line breaks; for example "
                    // it's\r\n" becomes "it''s".
                    strRep = str.Trim().Replace("'", "''").Replace("\r\n", "").Replace("\n", "").Replace("\r", "");
                    break;
                case ReplaceType.replaceAll://所有特殊字符
                    // Also drops commas and vertical bars and swaps # for the full-width ＃, so
                    // "a|b#1,2" becomes "ab＃12".
                    strRep = str.Trim().Replace("'", "''").Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Replace(",", "").Replace("|","").Replace("#","＃");
                    break;
                default:
                    break;
            }

            return strRep;
        }

    }

}
