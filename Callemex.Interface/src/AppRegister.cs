using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Interface
{
    /// <summary>
	/// 描 述: app注册校验
    /// </summary>
    public class AppRegister
    {
        /// <summary>
        /// Registration check is done entirely by the back end.
        /// </summary>
        Callemex.Common.RegisterBLL regBLL = new Common.RegisterBLL();

        /// <summary>
        /// 验证是否注册
        /// </summary>
        /// <param name="mac">mac物理地址</param>
        /// <returns></returns>
        public MsResult ValidateIsRegister(string mac)
        {
            return regBLL.ValidateIsRegister(mac);
        }
    }
}
