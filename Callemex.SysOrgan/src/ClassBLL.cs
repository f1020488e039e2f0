using Callemex.Message;
using Callemex.Utils;
using System.Collections.Generic;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 班级业务逻辑层
    /// </summary>
    public class ClassBLL
    {
        /// <summary>
        /// Every call on this class is forwarded to this object; it is set once in the constructor.
        /// </summary>
        private IClass assetProcessor;

        /// <summary>
        /// 构造
        /// </summary>
        public ClassBLL()
        {
            string assemblyName = "Callemex.SysOrgan.dll";
            string controlClass = "Callemex.SysOrgan.Class";

            // The implementation is loaded by assembly file and type name at run time. The type
            // must implement IClass or the cast throws when the object is constructed.
            assetProcessor = (IClass)Factory.CreateObject(assemblyName, controlClass, ImportComponentType.DotNetDll, null);
        }

        /// <summary>
        /// 根据班级ID查询班级
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        public MsClass GetClassObj(string classId)
        {
            return this.assetProcessor.GetClassObj(classId);
        }

        /// <summary>
        /// 获取机构下所有班级
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        public List<MsClass> GetAllClassByOrganId(string organId)
        {
            return this.assetProcessor.GetAllClassByOrganId(organId);
        }       

        /// <summary>
        /// 添加班级
        /// </summary>
        /// <param name="msClass"></param>
        /// <returns></returns>
        public MsResult AddNew(MsClass msClass)
        {
            return this.assetProcessor.AddNew(msClass);
        }

        /// <summary>
        /// 更新班级
        /// </summary>
        /// <param name="msClass"></param>
        /// <returns></returns>
        public MsResult Update(MsClass msClass)
        {
            return this.assetProcessor.Update(msClass);
        }

        /// <summary>
        /// 删除班级(同时删除角色授权，部门关系)
        /// </summary>
        /// <param name="sClassId"></param>
        /// <returns></returns>
        public MsResult Delete(string sClassId)
        {
            // Any removal of related rows beyond the class itself happens in the loaded
            // implementation, not here.
            return this.assetProcessor.Delete(sClassId);
        }

        /// <summary>
        /// 根据班级姓名模糊查询XML 和 下拉列表框使用
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType">1左2右3中间</param>
        /// <returns></returns>
        public string GetClassXMLByName(string queryName, string sMatchType)
        {
            return this.assetProcessor.GetClassXMLByName(queryName, sMatchType);
        }

        /// <summary>
        /// 根据ID批量查询班级信息
        /// </summary>
        /// <param name="sFilterId">1,2,3</param>
        /// <returns></returns>
        public string GetClassesXMLByIds(string sFilterId)
        {
            // sFilterId is a comma separated id list such as "1,2,3" and is passed through
            // unchanged.
            return this.assetProcessor.GetClassesXMLByIds(sFilterId);
        }

        /// <summary>
        /// 查询机构下所有班级信息字符
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="sRange">菜单权限</param>
        /// <param name="sFilterIds">过滤班级ID</param>
        /// <returns></returns>
        public string GetAllClassByOrganId(string organId, string sRange, string sFilterIds)
        {
            // This overload returns a string, while the one-argument overload returns a list.
            return this.assetProcessor.GetAllClassByOrganId(organId, sRange, sFilterIds);
        }
    }
}
