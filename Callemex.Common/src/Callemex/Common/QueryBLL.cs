using System;
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Common
{
    /// <summary>
    /// 类名：QueryBLL
    /// 描述：常用查询BLL
    /// 创建时间：2012-02-27 10:15
    /// 版本：V1.00
    /// </summary>	
    public class QueryBLL
    {
        /// <summary>
        /// Loaded by class name from Callemex.Common.dll. Every method only forwards to it.
        /// </summary>
        private IQuery processor;

        public QueryBLL()
        {
            String strDLLName = "Callemex.Common.dll";
            String strClassName = "Callemex.Common.Query";
            // The cast throws if the created object does not implement IQuery.
            processor = (IQuery)Factory.CreateObject(strDLLName, strClassName, ImportComponentType.DotNetDll, null);
        }

        #region 成员方法

        /// <summary>
        /// 根据查询表格信息和查询条件，新增
        /// </summary>
        /// <param name="msQueryList"></param>
        public MsResult Add(List<MsCommonQuery> msQueryList)
        {
            return processor.Add(msQueryList);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="msQueryList"></param>
        public MsResult Update(List<MsCommonQuery> msQueryList)
        {
            // The update rules, such as replace or merge, are those of the loaded component.
            return processor.Update(msQueryList);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="templateId"></param>
        public MsResult Delete(string templateId)
        {
            return processor.Delete(templateId);
        }

        /// <summary>
        /// 根据模板编码查询查询条件
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public List<MsCommonQuery> GetQueryByTemplateId(string templateId)
        {
            return processor.GetQueryByTemplateId(templateId);
        }

        /// <summary>
        /// 验证重名模板
        /// </summary>
        /// <param name="mstemplate">模板类型、模板名</param>
        /// <returns></returns>
        public MsResult ValidateRepeatName(MsTemplate mstemplate)
        {
            // Only the result of the loaded component is returned. Nothing is added here.
            return processor.ValidateRepeatName(mstemplate);
        }

        #endregion
    }
}
