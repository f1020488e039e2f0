using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 班级接口
    /// </summary>
    public interface IClass
    {
        /// <summary>
        /// 获取机构下可用班级列表
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        List<MsClass> GetAllClassByOrganId(string organId);

        /// <summary>
        /// 根据班级ID查询班级
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        MsClass GetClassObj(string classId);

        /// <summary>
        /// 添加班级
        /// </summary>
        /// <param name="msClass"></param>
        /// <returns></returns>
        MsResult AddNew(MsClass msClass);

        /// <summary>
        /// 更新班级
        /// </summary>
        /// <param name="msClass"></param>
        /// <returns></returns>
        MsResult Update(MsClass msClass);

        /// <summary>
        /// 删除班级，级联删除权限授权，班级人员关系
        /// </summary>
        /// <param name="sClassId"></param>
        /// <returns></returns>
        MsResult Delete(string sClassId);

        /// <summary>
        /// 根据班级姓名模糊查询XML 和 下拉列表框使用
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType">1左2右3中间</param>
        /// <returns></returns>
        string GetClassXMLByName(string queryName, string sMatchType);

        /// <summary>
        /// 根据ID批量查询班级信息
        /// </summary>
        /// <param name="sFilterId">1,2,3</param>
        /// <returns></returns>
        string GetClassesXMLByIds(string sFilterId);

        /// <summary>
        /// 查询机构下所有班级信息字符
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="sRange">菜单权限</param>
        /// <param name="sFilterIds">过滤班级ID</param>
        /// <returns></returns>
        string GetAllClassByOrganId(string organId, string sRange, string sFilterIds);
    }
}
