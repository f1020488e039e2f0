using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Common
{
    /// <summary>
    /// Contract for saved quick queries, which belong to a template.
    /// </summary>
    public interface IQuery
    {
        ///<summary>
        ///保存快捷查询
        ///</summary>
        ///<returns>操作结果</returns>
        MsResult Add(List<MsCommonQuery> msQueryList);

        ///<summary>
        ///修改快捷查询
        ///</summary>
        ///<returns>操作结果</returns>
        MsResult Update(List<MsCommonQuery> msQueryList);

        ///<summary>
        ///删除快捷查询
        ///</summary>
        ///<returns>操作结果</returns>
        MsResult Delete(string queryId);

        ///<summary>
        ///获取快捷查询
        ///</summary>
        ///<param name="templateId">varchar类型 </param>
        ///<returns>快捷查询列表</returns>
        List<MsCommonQuery> GetQueryByTemplateId(string templateId);

        ///<summary>
        ///验证模板存在
        ///</summary>
        ///<param name="mstemplate"></param>
        ///<returns>操作结果</returns>
        MsResult ValidateRepeatName(MsTemplate mstemplate);
    }
}
