/*
 * Provides a login check that accepts any input: AuthenticateLogin ignores its XML argument and
 * always returns true without reading anything.
 */
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysLogin
{
    /// <summary>
    /// 系统登录验证(不用验证）类 
    /// </summary>
    public class SysLastAuthenty
    {
        #region 验证系统登录
        /// <summary>
        /// 验证系统登录的帐户合法性
        /// </summary>
        /// <param name="strLoginXML">登录信息XML</param>
        /// <returns>始终返回true</returns>
        public static bool AuthenticateLogin(string strLoginXML)
        {
            return true;
        }
        #endregion
    }
}
