/*
 * Turns a login request XML into a result XML. It reads LOGINNAME, PASSWORD and EPASS, passes them
 * to SysCommonInterface.VerifyUserLoginInfo, and wraps the returned code and description in a
 * LOGINRESULT element. When the code is "1", the user ID and number from that list are used to
 * fetch session XML. Both pieces are then returned together inside a RESULT element; otherwise
 * only LOGINRESULT is returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Web;
using System.Web.Security;
using System.Windows.Forms;
using Callemex.CommonCrypt;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.SysRight;
namespace Callemex.SysLogin
{
    /// <summary>
    /// 登陆验证
    /// </summary>
    public class LoginValidate
    {
        /// <summary>
        /// 登录验证处理 作为外部调用用户登录的入口
        /// </summary>
        /// <param name="strLoginInfoXML">登陆信息XML</param>
        /// <returns>验证结果与登陆用户信息XML</returns>
        public static string AuthenticateLogin(string strLoginInfoXML)
        {
            StringBuilder strbResult = new StringBuilder();
            // Null or empty input never reaches parsing; it gets a fixed -999 failure result
            // instead.
            if (string.IsNullOrEmpty(strLoginInfoXML))
            {
                strbResult.Append("<LOGINRESULT><LOGINCODE>-999</LOGINCODE><ERRORDESC>登录验证失败!</ERRORDESC></LOGINRESULT>");
                return strbResult.ToString();
            }
            //获取用户登录信息
            XElement oElement = XElement.Parse(strLoginInfoXML);
            string strLoginName = oElement.Element("LOGINNAME").Value;
            string strPassword = oElement.Element("PASSWORD").Value;
            string strEPass = oElement.Element("EPASS").Value;
            SysCommonInterface commonInterface = new SysCommonInterface();
            //返回结果集合
            List<string> listResult = commonInterface.VerifyUserLoginInfo(strLoginName, strPassword, strEPass);

            string strUserInfoXML = string.Empty;
            string strUserID = string.Empty;
            string strUserNo = string.Empty;

            StringBuilder strRESULTSESSION = new StringBuilder();
            strRESULTSESSION.Append("<LOGINRESULT>");
            // Indexes 0 and 1 are read whatever the outcome, so the returned list must hold at
            // least two items.
            strRESULTSESSION.Append("<LOGINCODE>").Append(listResult[0]).Append("</LOGINCODE>");
            strRESULTSESSION.Append("<ERRORDESC>").Append(listResult[1]).Append("</ERRORDESC>");
            strRESULTSESSION.Append("</LOGINRESULT>");
            // Only the exact string "1" counts as success; indexes 2 and 3 are then read as the
            // user ID and user number.
            if (listResult[0] == "1")/*验证成功，返回用户登陆信息*/
            {
                strUserID = listResult[2];
                strUserNo = listResult[3];
                strUserInfoXML = commonInterface.GetLoginUserSessionInfo(strUserID, strUserNo);
                // On success the root is RESULT, holding LOGINRESULT followed by the session XML,
                // so callers see a different root element than on failure.
                strbResult.Append("<RESULT>").Append(strRESULTSESSION.ToString()).Append(strUserInfoXML).Append("</RESULT>");
            }
            else/*验证失败，返回错误描述*/
            {
                strbResult.Append(strRESULTSESSION.ToString());
            }
            return strbResult.ToString();
        }
    }
}
