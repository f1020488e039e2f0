/*
 * Lists image files in the web application's logo folder. The folder path is resolved through the
 * current HTTP request with MapPath, the folder is created when needed, and the files matching the
 * pattern are returned.
 */
using System.Web;
using System.IO;

namespace Callemex.Utils
{
    /// <summary>
    /// 文件操作类
    /// </summary>
    public class FileLib
    {
        private const string DIR_LOGO = @"images/plate_logo";

        /// <summary>
        /// 获取Logo文件夹下的所有图片文件名
        /// </summary>
        /// <param name="pattern">关键字</param>
        /// <returns></returns>
        public static string[] GetLogoImageName(string pattern)
        {
            string _relativelyPath = RequestContext.GetRelativelyPath();
            string _logoPath = HttpContext.Current.Server.MapPath(_relativelyPath + DIR_LOGO);

            if (!File.Exists(_logoPath))//如果文件夹不存在
            {
                Directory.CreateDirectory(_logoPath);//二级文件夹
            }

            // Directory.GetFiles returns full paths matched with wildcards such as *.png,
            // searching only the top folder.
            return Directory.GetFiles(_logoPath, pattern);
        }
    }
}
