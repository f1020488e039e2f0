/*
 * Forwards template add, update, delete and lookups by Id or by type unchanged to
 * Callemex.Common.TemplatesBLL, adding no checks of its own.
 */
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Common;

namespace Callemex.Interface
{
    /// <summary>
    /// Shares its name with the wrapped Common.TemplatesBLL; inside this namespace the short name
    /// means this class, so the field below must name the wrapped type in full.
    /// </summary>
    public  class TemplatesBLL
    {
        /// <summary>
        /// One wrapped instance, created with this object and used by all five methods.
        /// </summary>
        Callemex.Common.TemplatesBLL templatesBLL = new Common.TemplatesBLL();

        public TemplatesBLL()
        {

        }

        /// <summary>
        /// 添加模板信息（模板名称、模板type、模板代码）
        /// </summary>
        /// <param name="msTemplate">模板实体对象</param>
        /// <returns></returns>
        public MsResult Add(MsTemplate msTemplate)
        {
            return templatesBLL.Add(msTemplate);
        }

        /// <summary>
        /// 更新模板代码
        /// </summary>
        /// <param name="msTemplate">模板实体对象</param>
        /// <returns></returns>
        public MsResult Update(MsTemplate msTemplate)
        {
            return templatesBLL.Update(msTemplate);
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateId">模板ID</param>
        /// <returns></returns>
        public MsResult Delete(string templateId)
        {
            return templatesBLL.Delete(templateId);
        }

        /// <summary>
        /// 根据模板ID获取模板信息
        /// </summary>
        /// <param name="templateId">模板ID</param>
        /// <returns>模板实体对象</returns>
        public MsTemplate GetTemplateById(string templateId)
        {
            return templatesBLL.GetTemplateById(templateId);
        }

        /// <summary>
        /// 根据模板类型获取模板信息
        /// </summary>
        /// <param name="templateType">模板类型</param>
        /// <returns>模板实体对象列表</returns>
        public List<MsTemplate> GetTemplateByType( string templateType)
        {
            // The result is a list because several templates may share one type.
            return templatesBLL.GetTemplateByType(templateType);
        }
        
    }
}
