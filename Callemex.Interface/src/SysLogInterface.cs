using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;


namespace Callemex.Interface
{
    /// <summary>
    /// 描 述: 系统日志插件类
    /// </summary>
    public class SysLogInterface
    {
        /// <summary>
        /// All log writes go through this one back-end processor.
        /// </summary>
        Callemex.Common.SysLogBLL processor = new Common.SysLogBLL();

        /// <summary>
        /// 功能描述：添加操作日志
        /// </summary>
        /// <param name="msLog">日志对象实体</param>
        /// <returns>影响行数</returns>
        public MsResult AddOperateLog(MsLog msLog)
        {
            return processor.AddOperateLog(msLog);
        }

        /// <summary>
        /// 功能描述：添加操作日志
        /// </summary>
        /// <param name="lstmsLog">日志对象实体列表</param>
        /// <returns>影响行数</returns>
        public MsResult AddOperateLog(List<MsLog> lstmsLog)
        {
            return processor.AddOperateLog(lstmsLog);
        }

        /// <summary>
        /// 功能描述：添加授权日志
        /// </summary>
        /// <param name="msLog">日志对象实体</param>
        /// <returns>影响行数</returns>
        public MsResult AddAuthorizeLog(MsLog msLog)
        {
            return processor.AddAuthorizeLog(msLog);
        }

        /// <summary>
        /// 功能描述：添加错误日志
        /// </summary>
        /// <param name="msLog">日志对象实体</param>
        /// <returns>影响行数</returns>
        public MsResult AddErrorLog(MsLog msLog)
        {
            return processor.AddErrorLog(msLog);
        }

        /// <summary>
        /// 功能描述：获取前n次修改的密码
        /// </summary>
        /// <param name="msQuery">日志对象实体</param>
        /// <returns>列表</returns>
        public List<MsLog> GetBeforThirdPassword(MsLog msQuery)
        {
            return processor.GetBeforThirdPassword(msQuery);
        }

    }
}
