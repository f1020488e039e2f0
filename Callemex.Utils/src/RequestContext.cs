/*
 * Derives page names and relative paths for the current web request from the SCRIPT_NAME and
 * APPL_MD_PATH server variables. GetVirsualPath finds the application folder name.
 * GetPageFileNameWithPath strips that name from the script path. GetRelativelyPath turns the
 * remaining folder depth into a ../ prefix, which Common and ConnectionInfo pass to MapPath. Every
 * method reads HttpContext.Current, so outside a request they throw NullReferenceException.
 */
using System;
using System.Web;
namespace Callemex.Utils
{
    /// <summary>
    /// 虚拟路径、相对路径的处理类
    /// </summary>
    public class RequestContext
    {
        /// <summary>
        /// 当前页面在虚拟目录中的文件路径（不含虚拟目录）。
        /// </summary>
        public static string GetPageFileNameWithPath()
        {
            string scriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"].ToString();
            string pageFile = (scriptName == "") ? "" : scriptName.Substring(scriptName.LastIndexOf("/") + 1);
            // Example: /Sample/admin/Register.aspx with virtual path Sample gives pageFile
            // Register.aspx and pagePath /sample/admin, then /admin after the virtual path is
            // removed, and finally admin/Register.aspx.
            string pagePath = scriptName.Substring(0, scriptName.LastIndexOf("/")).ToLower();
            string vpath = GetVirsualPath().ToLower();
            // Matching uses lowercased text and the first occurrence; an empty vpath matches at 0
            // and leaves pagePath unchanged.
            int index = pagePath.IndexOf(vpath);
            if (index > -1)
            {
                pagePath = pagePath.Substring(index + vpath.Length);
            }

            if (pagePath == vpath) pagePath = string.Empty;

            string pageFileWithPath = string.Empty;

            if (pagePath == "")
            {
                pageFileWithPath = pageFile;
            }
            else
            {
                if (pagePath.StartsWith("/"))
                {
                    pageFileWithPath = pagePath.Substring(1) + "/" + pageFile;
                }
            }

            return pageFileWithPath;
        }


        /// <summary>
        /// 返回当前页面名称。
        /// 当前页面为：Register.aspx，则返回：Register.aspx
        /// </summary>
        public static string GetPageFileName()
        {
            string scriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"].ToString();
            return (scriptName == "") ? "" : scriptName.Substring(scriptName.LastIndexOf("/") + 1);
        }

        /// <summary>
        /// 返回虚拟目录。（反回格式为：Sample）。
        /// 当前页面路径为：
        /// http://localhost/Sample/admin/Register.aspx
        /// 则返回Sample
        /// </summary>
        public static string GetVirsualPath()
        {
            // APPL_MD_PATH is an IIS metabase path such as /LM/W3SVC/1/ROOT/Sample; the loop below
            // counts its slashes.
            string appPath = HttpContext.Current.Request.ServerVariables["APPL_MD_PATH"].ToString();
            string appPath2 = appPath;
            int index = appPath2.IndexOf("/") + 1;
            int i = 0;
            while (index > 0)
            {
                i++;
                appPath2 = appPath2.Substring(index);
                index = appPath2.IndexOf("/") + 1;
            }
            string virsualPath = "";
            // More than four slashes means the application sits below ROOT, so the last segment is
            // returned; /LM/W3SVC/1/ROOT alone has four and gives an empty string.
            if (i > 4) virsualPath = (appPath == "") ? "" : appPath.Substring(appPath.LastIndexOf("/") + 1);
            return virsualPath;
        }

        /// <summary>
        /// 获取当前页面到根目录的相对路径，并分析路径中的每一级目录。
        /// </summary>
        /// <returns>返回第N个目录</returns>
        public static string GetRelativelyPath()
        {
            string pathWithoutVPath = GetPageFileNameWithPath();
            string currentPath = "";
            if (!String.IsNullOrEmpty(pathWithoutVPath))
            {
                StringLib strLib = new StringLib(pathWithoutVPath, '/');
                // Appends ../ ItemCount minus 1 times, so an item count of 3 yields ../../; a page
                // at the application root has an empty path and gets an empty prefix.
                for (int i = strLib.ItemCount - 1; i > 0; i--)
                {
                    currentPath += "../";
                }

                strLib = null;
            }
            return currentPath;
        }

        /// <summary>
        /// 根据参数名获取请求路径中的参数值
        /// </summary>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public static string GetParamValueByName(string paramName, string defaultValue)
        {
            // Request.Params searches the query string, form, cookies and server variables; the
            // default applies only when none has the name, and an empty value is returned as it
            // is.
            return HttpContext.Current.Request.Params[paramName] != null ? HttpContext.Current.Request.Params[paramName].ToString() : defaultValue;
        }
    }

}
