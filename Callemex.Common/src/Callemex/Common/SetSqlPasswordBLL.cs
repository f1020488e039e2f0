using System;
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Common
{
    /// <summary>
    /// 类名：SetSqlPasswordBLL
    /// 描述：SQL密码修改
    /// 创建时间：2012-01-04 15:03
    /// 版本：V1.00
    /// </summary>
    public class SetSqlPasswordBLL
    {
        /// <summary>
        /// Loaded by class name from Callemex.Common.dll in the constructor. Every method only
        /// forwards to it.
        /// </summary>
        private ISetSqlPassword processor;

        public  SetSqlPasswordBLL()
        {
            String strDLLName = "Callemex.Common.dll";
            String strClassName = "Callemex.Common.SetSqlPassword";
            // The cast throws if the created object does not implement ISetSqlPassword, so
            // construction fails before any method can be called.
            processor = (ISetSqlPassword)Factory.CreateObject(strDLLName, strClassName, ImportComponentType.DotNetDll, null);
        }

        #region 成员方法

        /// <summary>
        /// 修改SQL密码
        /// </summary>
        /// <param name="beforPwd">原密码</param>
        /// <param name="newPwd">新密码</param>
        /// <param name="loginName">SQL用户</param>
        /// <returns>MsResult</returns>
        public MsResult EditSqlPassword(string beforPwd, string newPwd, string loginName)
        {
            // Old password, new password and SQL login are passed through in that order.
            return processor.EditSqlPassword(beforPwd,newPwd,loginName);
        }

        /// <summary>
        /// 采集数据库SQL连接密码修改
        /// </summary>
        /// <returns></returns>
        public List<string> EditInterfaceSqlPassword(string sNewPwd, string loginName)
        {
            // The list returned by the component is passed back unchanged.
            return processor.EditInterfaceSqlPassword(sNewPwd, loginName);
        }
        #endregion

        /// <summary>
        /// 检验新密码是否可以使用
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="sNewPwd"></param>
        /// <param name="repeat"></param>
        public bool CheckedUseNewPwd(string loginName,string sNewPwd,string repeat)
        {
            // The argument order here is loginName, sNewPwd, repeat, the same order the component
            // receives.
            return processor.CheckedUseNewPwd(loginName, sNewPwd, repeat);
        }

        /// <summary>
        /// 获取SQL登录账号
        /// </summary>
        /// <returns></returns>
        public string GetSqlLoginName()
        {
            return processor.GetSqlLoginName();
        }
    }
}
