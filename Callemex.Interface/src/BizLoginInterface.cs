namespace Callemex.Interface
{
    /// <summary>
    /// 登录预验证接口
    /// </summary>
    public interface BizLoginInterface
    {
        /// <summary>
        /// 登录预验证，为继承该接口的事件。
        /// </summary>
        /// <param name="logName">登录名</param>
        /// <param name="pwd">未加密密码</param>
        bool DoPreValidate(string logName, string pwd);
    }
}
