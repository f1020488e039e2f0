/*
 * Wraps the query-template operations, forwarding add, update, delete and lookup-by-template-Id
 * calls unchanged to a Common.QueryBLL that shares this class's name but lives in another
 * namespace.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Callemex.Utils;
using Callemex.Message;
using Callemex.CustomField;

namespace Callemex.Interface
{
    /// <summary>
    /// 描 述: WEB查询模板接口类
    /// </summary>
    public class QueryBLL
    {
        /// <summary>
        /// Written fully qualified because this class is itself named QueryBLL; one instance is
        /// shared by all four methods.
        /// </summary>
        Callemex.Common.QueryBLL queryBLL = new Common.QueryBLL();

        public QueryBLL()
        {
        }

        public MsResult Add(List<MsCommonQuery> msQueryList)
        {
            return queryBLL.Add(msQueryList);
        }

        public MsResult Update(List<MsCommonQuery> msQueryList)
        {
            return queryBLL.Update(msQueryList);
        }

        public MsResult Delete(string templateId)
        {
            return queryBLL.Delete(templateId);
        }

        /// <summary>
        /// 根据模板Id获取查询条件
        /// </summary>
        /// <param name="templateId">模板Id</param>
        /// <returns>查询条件列表</returns>
        public List<MsCommonQuery> GetQueryByTemplateId(string templateId)
        {
            return queryBLL.GetQueryByTemplateId(templateId);
        }
    }
}
