using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 保养使用信息接口类
    /// </summary>
    public interface ICarKeepFit
    {

        /// <summary>
        /// 保存(修改)保养信息
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>保存成功或者失败！</returns>
        MsResult UpCarKeepfit(MsCarKeepfit ms);

        /// <summary>
        /// 保存保养信息
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>保存成功或者失败！</returns>
        MsResult AddCarKeepfit(MsCarKeepfit ms);
    }
}
