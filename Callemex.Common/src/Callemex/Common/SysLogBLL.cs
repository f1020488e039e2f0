/*
 * Acts as a thin front for a log processor that the constructor loads through Factory.CreateObject
 * from Callemex.Common.dll as type Callemex.Common.SysLog and casts to ISysLog. Every public
 * method passes its arguments through unchanged and returns the processor's result, so how null
 * input and failures are handled is left to the processor.
 */
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Common
{
    public class SysLogBLL
    {
        /// <summary>
        /// Set once by the constructor and shared by every call made on this instance.
        /// </summary>
        private ISysLog processor;
        public SysLogBLL()
        {
            string entAssemblyFile = "Callemex.Common.dll";
            string entTypeName = "Callemex.Common.SysLog";
            // Each SysLogBLL instance gets its own processor; if the created object does not
            // implement ISysLog, the cast throws and construction fails.
            processor = (ISysLog)Factory.CreateObject(entAssemblyFile, entTypeName, ImportComponentType.DotNetDll, null);
        }

        /// <summary>
        /// 添加操作日志
        /// </summary>
        /// <param name="msLog">日志信息</param>
        /// <returns>保存操作结果msResult</returns>
        public MsResult AddOperateLog(MsLog msLog)
        {
            return processor.AddOperateLog(msLog);
        }

        /// <summary>
        /// 批量添加操作日志
        /// </summary>
        /// <param name="lstMslog">日志信息List</param>
        /// <returns>保存操作结果msResult</returns>
        public MsResult AddOperateLog(List<MsLog> lstMslog)
        {
            // The list overload hands the whole batch to the processor in a single call.
            return processor.AddOperateLog(lstMslog);
        }

        /// <summary>
        /// 添加用户授权日志
        /// </summary>
        /// <param name="msLog">日志信息</param>
        /// <returns>保存操作结果msResult</returns>
        public MsResult AddAuthorizeLog(MsLog msLog)
        {
            return processor.AddAuthorizeLog(msLog);
        }

        /// <summary>
        /// 添加错误日志
        /// </summary>
        /// <param name="msLog">日志信息</param>
        /// <returns>保存操作结果msResult</returns>
        public MsResult AddErrorLog(MsLog msLog)
        {
            return processor.AddErrorLog(msLog);
        }

        public List<MsLog> GetBeforThirdPassword(MsLog msQuery)
        {
            return processor.GetBeforThirdPassword(msQuery);
        }

        /// <summary>
        /// 字符串构建SQL 查询日志
        /// </summary>
        /// <param name="msQuery">查询条件</param>
        /// <returns>日志列表</returns>
        public List<MsLog> GetMsLogs(MsLog msQuery)
        {
            return processor.GetMsLogs(msQuery);
        }

        /// <summary>
        /// Takes the same query object as GetMsLogs but returns a string from the processor instead
        /// of a list.
        /// </summary>
        public string GetMsLogsSQL(MsLog msQuery)
        {
            return processor.GetMsLogsSQL(msQuery);
        }

        /// <summary>
        /// Both the log type and the id are forwarded so the processor can pick the record to
        /// return.
        /// </summary>
        public MsLog GetLogObject(string logOperaType, string logId)
        {
            return processor.GetLogObject(logOperaType, logId);
        }
    }
}
