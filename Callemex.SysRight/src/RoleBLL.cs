using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysRight
{
    /// <summary>
    /// Thin business facade over an IRole implementation; each public method forwards its arguments
    /// unchanged.
    /// </summary>
    public class RoleBLL
    {
        #region 全局变量
        private IRole processor;

        #endregion

        #region 创建对象

        
        /// <summary>
        /// Resolves the role implementation by assembly file name and type name at runtime, so a
        /// rename of Callemex.SysRight.Role or its dll surfaces only when a RoleBLL is constructed.
        /// </summary>
        public RoleBLL()
        {
            string assemblyPath = "Callemex.SysRight.dll";
            string typeName = "Callemex.SysRight.Role";

            object aprocessor = Factory.CreateObject(assemblyPath, typeName, ImportComponentType.DotNetDll);
            // Throws InvalidCastException if the created object does not implement IRole.
            processor = (IRole)aprocessor;
        }

        #endregion
        #region 保存操作
        /// <summary>
        /// 新增角色
        /// </summary>
        /// <param name="msRole">MsRole角色对象</param>
        /// <returns>MsResult操作对象</returns>
        public MsResult AddNew(MsRole msRole)
        {
            return processor.AddNew(msRole);
        }

        /// <summary>
        /// 修改角色
        /// </summary>
        /// <param name="msRole">MsRole角色对象</param>
        /// <returns>MsResult操作对象</returns>
        public MsResult Update(MsRole msRole)
        {
            return processor.Update(msRole);
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="msRole">MsRole角色对象</param>
        /// <returns>MsResult操作对象</returns>
        public MsResult Delete(MsRole msRole)
        {
            return processor.Delete(msRole);
        }
        #endregion
        #region 获取角色对象
        /// <summary>
        /// 获取系统所有角色
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sRoleType">角色类型</param>
        /// <param name="sCurUserId">当前登录机构</param>
        /// <returns>系统角色信息列表</returns>
        public string GetRoles(string sOrganId, string sRoleType, string sCurUserId)
        {
            return processor.GetRoles(sOrganId, sRoleType, sCurUserId);
        }
        #endregion
        #region 判断角色是否重名
        /// <summary>
        /// 根据ID判断角色名称是否重名
        /// </summary>
        /// <param name="sRoleName">角色名称</param>
        /// <param name="sRoleId">角色Id</param>
        /// <param name="sOrganId">机构Id</param>
        /// <returns>True:重名,False不重名</returns>
        public bool CheckRoleNameExist(string sRoleName, string sRoleId, string sOrganId)
        {
            return processor.CheckRoleNameExist(sRoleName, sRoleId, sOrganId);
        }
        #endregion
        #region 获取角色菜单操作
        /// <summary>
        /// 获取多角色菜单操作信息
        /// </summary>
        /// <param name="roleIdStr">角色IdList Sring</param>
        /// <param name="sUserType">用户类型</param>
        /// <returns>XMl角色菜单操作数据</returns>
        public string GetOperMenusByRoleIds(string roleIdStr, string sUserType)
        {
            return processor.GetOperMenusByRoleIds(roleIdStr, sUserType);
        }

        /// <summary>
        /// 根据ID获取角色对象
        /// </summary>
        /// <param name="sRoleId">角色Id</param>
        /// <returns>XML角色对象</returns>
        public string GetRoleXMLById(string sRoleId)
        {
            return processor.GetRoleXMLById(sRoleId);
        }

        /// <summary>
        /// 复制方法
        /// </summary>
        /// <param name="roleId">角色ID</param>
        /// <returns>角色对象</returns>
        public string CopyAddRole(string roleId)
        {
            return processor.CopyAddRole(roleId);
        }
        #endregion
    }
}
