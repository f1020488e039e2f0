/*
 * Contract for saving the chosen encryption mode, reading a dictionary type's flagged default
 * value, and reporting the current encryption setting.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.CommonCrypt
{
    /// <summary>
    /// 功能：通用加密服务
    /// </summary>
    public interface ICommonCrypt
    {
        List<string> SaveCrypt(MsCommonCrypt msCommonCrypt);
        string GetDefaultValueByType(string dicType);

        /// <summary>
        /// 获取当前系统的加密类型，用于前台界面提交加密验证使用。
        /// </summary>
        /// <returns></returns>
        List<string> VerificationCryptType();
    } 
}
