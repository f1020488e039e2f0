using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Common
{
    /// <summary>
    /// Contract for writing and reading operation, authorization and error logs.
    /// </summary>
    public interface ISysLog
    {
        /// <summary>
        /// 增加操作日志
        /// </summary>
        /// <param name="msLog">msLog </param>
        /// <returns>返回结果 </returns>
        MsResult AddOperateLog(MsLog msLog);

        /// <summary>
        /// Batch form of AddOperateLog, returning one result for the whole list.
        /// </summary>
        MsResult AddOperateLog(List<MsLog> lstMslog);
        /// <summary>
        /// 增加授权日志
        /// </summary>
        /// <returns>返回结果 </returns>
        MsResult AddAuthorizeLog(MsLog msLog);

        /// <summary>
        /// 增加出错日志
        /// </summary>
        /// <returns>返回结果 </returns>
        MsResult AddErrorLog(MsLog msLog);

        /// <summary>
        /// Returns log entries used to look up earlier passwords for a login.
        /// </summary>
        List<MsLog> GetBeforThirdPassword(MsLog msQuery);

        List<MsLog> GetMsLogs(MsLog msQuery);

        /// <summary>
        /// Returns the SQL text for the same query instead of running it.
        /// </summary>
        string GetMsLogsSQL(MsLog msQuery);

        /// <summary>
        /// 获取日志对象(授权及出错日志)
        /// </summary>
        /// <param name="logOperaType">operationKind</param>
        /// <param name="logId">logId</param>
        /// <returns></returns>
        MsLog GetLogObject(string logOperaType, string logId);
    }
}
