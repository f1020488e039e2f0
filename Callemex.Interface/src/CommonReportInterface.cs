/*
 * Fetches generic report data and report configuration by forwarding to CommonReportBLL. Each
 * method creates a fresh CommonReportBLL for its own call, so no BLL state is shared between calls
 * or between instances. The GetCommonReport overloads add inputs step by step: first an operation
 * type with a header-total hashtable, then a caller-built DataTable, then a header prefix text.
 */
using Callemex.CommonReport;

namespace Callemex.Interface
{
    /// <summary>
    /// 描 述: 通用报表类
    /// </summary>
    public class CommonReportInterface
    {
        /// <summary>
        /// The class holds no fields, so there is nothing to initialise here.
        /// </summary>
        public CommonReportInterface()
        {
        }

        /// <summary>
        /// 获取通用报表信息
        /// </summary>
        /// <param name="operateType">包名+存储过程名字或者视图名字</param>
        /// <param name="hash">表头合计hash</param>
        /// <returns>通用报表</returns>
        public CommonReport.CommonReport GetCommonReport(string operateType, System.Collections.Hashtable hash)
        {
            // A new BLL per call keeps this method independent of earlier calls; the same pattern
            // repeats in every method below.
            CommonReportBLL commonReportBLL = new CommonReportBLL();
            return commonReportBLL.GetCommonReport(operateType, hash);
        }

        /// <summary>
        /// 获取通用报表信息
        /// </summary>
        /// <param name="operateType">报表操作类型</param>
        /// <param name="table">通过参数生成的表，与存储过程中查询的一致</param>
        /// <param name="hash">表头合计hash</param>
        /// <returns>通用报表</returns>
        public CommonReport.CommonReport GetCommonReport(string operateType, System.Data.DataTable table, System.Collections.Hashtable hash)
        {
            CommonReportBLL commonReportBLL = new CommonReportBLL();
            return commonReportBLL.GetCommonReport(operateType, table, hash);
        }

        /// <summary>
        /// 获取通用报表信息
        /// </summary>
        /// <param name="operateType">报表操作类型</param>
        /// <param name="table">通过参数生成的表，与存储过程中查询的一致</param>
        /// <param name="hash">表头合计hash</param>
        /// <param name="headText">表头前缀text</param>
        /// <returns>通用报表</returns>
        public CommonReport.CommonReport GetCommonReport(string operateType, System.Data.DataTable table, System.Collections.Hashtable hash, string headText)
        {
            CommonReportBLL commonReportBLL = new CommonReportBLL();
            return commonReportBLL.GetCommonReport(operateType, table, hash, headText);
        }

        /// <summary>
        /// 获取通用报表配置信息
        /// </summary>
        /// <param name="operateType">报表操作类型</param>
        /// <returns>配置信息</returns>
        public Message.MsCommonReport GetMsCommonReport(string operateType)
        {
            // Returns the report configuration message object rather than a built report, for
            // callers that only need the settings.
            CommonReportBLL commonReportBLL = new CommonReportBLL();
            return commonReportBLL.GetMsCommonReport(operateType);
        }

        /// <summary>
        /// 获取报表头
        /// </summary>
        /// <param name="operateType">报表操作类型</param>
        /// <returns>报表头</returns>
        public string GetReportHeader(string operateType)
        {
            CommonReportBLL commonReportBLL = new CommonReportBLL();
            // Returns only the header string, without building the report body.
            return commonReportBLL.GetReportHeader(operateType);
        }
    }
}
