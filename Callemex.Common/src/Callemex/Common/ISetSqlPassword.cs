/*
 * Contract for changing the database connection password. The main edit takes the old password,
 * the new password and the login name. Helpers update interface connections, check whether a new
 * password may be used, and read the SQL login name.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Common
{
    public interface ISetSqlPassword
    {
        /// <summary>
        /// 修改数据库连接密码
        /// </summary>
        /// <param name="beforPwd">更改前的数据库密码</param>
        /// <param name="newPwd">更改后的密码</param>
        /// <param name="loginName">系统登录名</param>
        /// <returns>修改结果</returns>
        MsResult EditSqlPassword(string beforPwd, string newPwd, string loginName);

        List<string> EditInterfaceSqlPassword(string sNewPwd, string loginName);

        bool CheckedUseNewPwd(string loginName, string sNewPwd, string repeat);

        string GetSqlLoginName();
    }
}
