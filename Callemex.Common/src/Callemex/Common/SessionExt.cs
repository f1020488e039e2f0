/*
 * Reads the current login user from the web session when Common.FrameType is "BS" and from
 * Common.MsLoginUser otherwise, then turns its organisation, department, position, class and user
 * ids plus the current time into audit data. GetSysFieldXML returns these as XML elements, while
 * GetSysFieldSQL returns a column list and a matching value list that callers splice into INSERT
 * statements.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Interface
{
    /// <summary>
    /// 功能：SESSION中常用扩展方法
    /// </summary>
    public class SessionExt
    {
        /// <summary>
        /// 全局性的获取SESSION中保存用户LoginUser
        /// </summary>
        /// <returns></returns>
        public static string GetSysFieldXML()
        {
            // A login user must exist in the chosen source before calling, because its properties
            // are read without any fallback.
            LoginUser loginInfo = null;
            if (Callemex.Utils.Common.FrameType == "BS")
            {
                loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            }
            else
            {
                loginInfo = Callemex.Utils.Common.MsLoginUser;
            }

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("<ORGANID>").Append(loginInfo.OrganId).Append("</ORGANID>");
            strBuilder.Append("<DEPTID>").Append(loginInfo.DeptId).Append("</DEPTID>");
            strBuilder.Append("<POSID>").Append(loginInfo.PosId).Append("</POSID>");
            strBuilder.Append("<CLASSID>").Append(loginInfo.ClassId).Append("</CLASSID>");
            strBuilder.Append("<USERID>").Append(loginInfo.UserId).Append("</USERID>");
            // The time is local time to the minute, in the same format GetSysFieldSQL writes.
            strBuilder.Append("<CREATETIME>").Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"))
                .Append("</CREATETIME>");
            loginInfo = null;
            return strBuilder.ToString();
        }

        public static string[] GetSysFieldSQL(string sTableName)
        {
            string[] objSysFieldSQL = new string[2];

            StringBuilder strInsField = new StringBuilder();
            StringBuilder strInsValue = new StringBuilder();

            // Columns are the table name plus the suffixes _9990 to _9995, e.g. ATT_B1 gives
            // ATT_B1_9990 through ATT_B1_9995, in the same order as the six values built below.
            strInsField.Append(sTableName).Append("_9990,").Append(sTableName).Append("_9991,");
            strInsField.Append(sTableName).Append("_9992,").Append(sTableName).Append("_9993,");
            strInsField.Append(sTableName).Append("_9994,").Append(sTableName).Append("_9995");

            // When no login user is found, all five ids stay at 0.
            string organId = "0";
            string deptId = "0";
            string posId = "0";
            string classId = "0";
            string userId = "0";

            LoginUser loginInfo = null;
            if (Callemex.Utils.Common.FrameType == "BS")
            {
                loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            }
            else
            {
                loginInfo = Callemex.Utils.Common.MsLoginUser;
            }

            if (loginInfo != null)
            {
                // An empty id becomes the bare SQL literal null; ids are written without quotes,
                // and only the time value is quoted.
                organId = loginInfo.OrganId == "" ? "null" : loginInfo.OrganId;
                deptId = loginInfo.DeptId == "" ? "null" : loginInfo.DeptId;
                posId = loginInfo.PosId == "" ? "null" : loginInfo.PosId;
                classId = loginInfo.ClassId == "" ? "null" : loginInfo.ClassId;
                userId = loginInfo.UserId == "" ? "null" : loginInfo.UserId;
            }

            strInsValue.Append(organId).Append(",").Append(deptId).Append(",");
            strInsValue.Append(posId).Append(",").Append(classId).Append(",");
            strInsValue.Append(userId).Append(",'").Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Append("'");

            objSysFieldSQL[0] = strInsField.ToString();
            objSysFieldSQL[1] = strInsValue.ToString();

            return objSysFieldSQL;
        }

    }
}
