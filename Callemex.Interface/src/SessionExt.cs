/*
 * Builds the system audit fields for the current login user, either as an XML fragment or as a
 * pair of SQL column and value lists. Both methods take the user from the HTTP session key
 * LogUserInfo when Utils.Common.FrameType is "BS", and from Utils.Common.MsLoginUser otherwise.
 * Both then stamp the current time formatted as yyyy-MM-dd HH:mm.
 */
using System.Text;
using System.Web;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Interface
{
	/// <summary>
    /// 描 述:Session预处理
    /// </summary>
    public class SessionExt
    {
        public static string GetSysFieldXML()
        {
            LoginUser loginUser = null;
            if (Utils.Common.FrameType == "BS")
            {
                loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            }
            else
            {
                loginUser = Utils.Common.MsLoginUser;
            }
            StringBuilder strValues = new StringBuilder();
            // Produces six sibling elements with no enclosing root, so the result must be placed
            // inside another element before it parses as XML.
            strValues.Append("<ORGANID>").Append(loginUser.OrganId).Append("</ORGANID>");
            strValues.Append("<DEPTID>").Append(loginUser.DeptId).Append("</DEPTID>");
            strValues.Append("<POSID>").Append(loginUser.PosId).Append("</POSID>");
            strValues.Append("<CLASSID>").Append(loginUser.ClassId).Append("</CLASSID>");
            strValues.Append("<USERID>").Append(loginUser.UserId).Append("</USERID>");
            strValues.Append("<CREATETIME>").Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Append("</CREATETIME>");

            loginUser = null;
            return strValues.ToString();
        }

        public static string[] GetSysFieldSQL(string sTableName)
        {
            string[] FieldSQL = new string[2];
            StringBuilder strName = new StringBuilder();
            StringBuilder strValue = new StringBuilder();
            // The six column names are the table name followed by the suffixes _9990 to _9995;
            // their order must match the value list built below.
            strName.Append(sTableName).Append("_9990,").Append(sTableName).Append("_9991,")
                .Append(sTableName).Append("_9992,").Append(sTableName).Append("_9993,")
                .Append(sTableName).Append("_9994,").Append(sTableName).Append("_9995");

            LoginUser loginUser = null;
            if (Utils.Common.FrameType == "BS")
            {
                loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            }
            else
            {
                loginUser = Utils.Common.MsLoginUser;
            }

            // Empty IDs become the bare word null, so the value list stays six entries long;
            // UserId is not checked this way.
            string sOrganId = (loginUser.OrganId == "" ? "null" : loginUser.OrganId);
            string sDeptId = (loginUser.DeptId == "" ? "null" : loginUser.DeptId);
            string sPosId = (loginUser.PosId == "" ? "null" : loginUser.PosId);
            string sClassId = (loginUser.ClassId == "" ? "null" : loginUser.ClassId);

            // IDs are appended without quotes and only the time is quoted, e.g. OrganId "", DeptId
            // D1, PosId P1, ClassId "", UserId U1 gives null,D1,P1,null,U1,'<time>'.
            strValue.Append(sOrganId).Append(",").Append(sDeptId).Append(",")
                .Append(sPosId).Append(",").Append(sClassId).Append(",")
                .Append(loginUser.UserId).Append(",'")
                .Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Append("'");

            loginUser = null;
            // Index 0 holds the column list and index 1 the values in the same order.
            FieldSQL[0] = strName.ToString();
            FieldSQL[1] = strValue.ToString();
            return FieldSQL;
        }
    }
}
