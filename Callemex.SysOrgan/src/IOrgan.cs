using Callemex.Message;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 机构接口类
    /// </summary>
    public interface IOrgan
    {        
        /// <summary>
        /// 获取机构信息
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        MsOrgan GetInfoXML(string organId);

        /// <summary>
        /// 更新机构信息
        /// </summary>
        /// <param name="msOrgan"></param>
        /// <returns></returns>
        MsResult Update(MsOrgan msOrgan);

        /// <summary>
        /// 保存机构信息
        /// </summary>
        /// <param name="msOrg"></param>
        /// <returns></returns>
        MsResult SaveNew(MsOrgan msOrg);

        /// <summary>
        /// 根据机构名称模糊查询列表
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType"></param>
        /// <returns></returns>
        string GetOrganXMLByName(string queryName, string sMatchType);
    }
}
