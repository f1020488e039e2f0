using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Common
{
    /// <summary>
    /// Contract for report templates, which are grouped by type.
    /// </summary>
    public interface ITemplates
    {
        ///<summary>
        ///保存模板
        ///</summary>
        ///<returns>操作结果</returns>
        MsResult Add(MsTemplate msTemplate);

        ///<summary>
        ///保存模板
        ///</summary>
        ///<returns>操作结果</returns>
        MsResult Update(MsTemplate msTemplate);

        ///<summary>
        ///删除模板
        ///</summary>
        ///<returns>操作结果</returns>
        MsResult Delete(string templateId);

        ///<summary>
        ///获取模板
        ///</summary>
        ///<returns>操作结果</returns>
        MsTemplate GetTemplateById(string templateId);

        ///<summary>
        ///获取模板列表
        ///</summary>
        ///<returns>操作结果</returns>
        List<MsTemplate> GetTemplateByType(string templateType);
    }
}
