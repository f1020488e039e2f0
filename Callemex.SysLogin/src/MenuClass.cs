/*
 * Turns the sub-menus a user may see under a given menu Id into comma-separated object literals
 * for a zTree tree. GetModMenusByMeunsId fetches the list through MenuBLL. BuildMenusByMeunsid
 * maps each entry's numbered string fields to node properties, running text through JsEscape
 * before splicing it into single-quoted script strings.
 */
using System.Collections.Generic;
using Callemex.Message;
using Callemex.SysRight;
namespace Callemex.SysLogin
{
    /// <summary>
    /// 系统菜单操作
    /// </summary>
    public class MenuClass
    {
        /// <summary>
        /// 根究菜单Id获取改菜单下的子菜单
        /// </summary>
        /// <param name="menuId">菜单Id</param>
        /// <param name="msUser">用户信息</param>
        /// <returns>子菜单集合</returns>
        public List<MsMenuInformation> GetModMenusByMeunsId(string menuId, LoginUser msUser)
        {
            MenuBLL menuBll = new MenuBLL();
            return menuBll.getMenuAllSubById(menuId, msUser);
        }
        /// <summary>
        /// 根据父菜单Id获取父菜单下的子菜单
        /// </summary>
        /// <param name="meunsId">父菜单Id</param>
        /// <param name="loginUser">用户信息</param>
        /// <returns>子菜单以json的字符串返回</returns>
        public string BuildMenusByMeunsid(string meunsId, LoginUser loginUser)
        {
            List<MsMenuInformation> ilMenus = GetModMenusByMeunsId(meunsId, loginUser);
            // A null list yields an empty string, the same result as a list in which no item
            // qualifies.
            if (ilMenus == null) return "";
            int iMenuCount = ilMenus.Count;
            List<string> sEachMenu = new List<string>();
            for (int i = 0; i < iMenuCount; i++)
            {
                //创建子菜单的项的键-值
                string sId = ilMenus[i].str10;//分类Id
                string sName = ilMenus[i].str20;//分类名称
                string spId = ilMenus[i].str30;//分类父级Id
                string sIcon = ilMenus[i].str130;//菜单图片
                string sMenuType = ilMenus[i].str90;//分类菜单类型
                string sFile = ilMenus[i].str110;
                string sIsparrent = "";
                // Type "0" marks a folder node with the folder icon, and every other type is a
                // leaf with the leaf icon, so the icon read from str130 is always replaced.
                if (sMenuType == "0")
                {
                    sIsparrent = "isParent:'true'";
                    sIcon = "./images/left_big_dian_03.gif";//统一显示图片
                }
                else
                {
                    sIsparrent = "isParent:'fales'";
                    sIcon = "./images/left_big_dian_07.gif";
                }
                if (sId != "" && spId != "" && sName != "")
                {
                    string sPath = string.IsNullOrEmpty(sFile) ? "" : sFile;
                    string sEach = string.Empty;
                    if (sMenuType == "0")
                    {
                        // Example: Id "12", parent "1", name "Home", type "0" gives { id: '12',
                        // pId: 1, name: 'Home',
                        // icon:'./images/left_big_dian_03.gif',isParent:'true'}. pId is written
                        // without quotes, unlike id.
                        sEach = "{ id: '" + sId + "', pId: " + spId + ", name: '" + JsEscape(sName) + "', icon:'" + sIcon + "'," + sIsparrent + "}";//制作zTree树状表的字符串
                    }
                    else
                    {
                        sEach = "{ id: '" + sId + "', pId: " + spId + ", name: '" + JsEscape(sName) + "', icon:'" + sIcon + "'," + sIsparrent + ",file:'" + JsEscape(sPath) + "'}";//制作zTree树状表的字符串
                    }
                    sEachMenu.Add(sEach);
                }
            }
            // Nodes are joined with commas and no enclosing brackets.
            return string.Join(",", sEachMenu.ToArray());
        }
        /// <summary>
        /// 转义用于单引号脚本字符串中的文本
        /// </summary>
        private static string JsEscape(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            // The backslash is doubled first so the backslashes added for quotes are not escaped
            // again. Angle brackets, line breaks and the two Unicode line separators become
            // escapes; for example O'Neil becomes O\'Neil.
            return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                .Replace("<", "\\u003c").Replace(">", "\\u003e")
                .Replace("\r", "\\r").Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
        }
    }
}
