using Callemex.Message;
using Callemex.Utils;
namespace Callemex.SysRight
{
    /// <summary>
    /// Contract RoleBLL loads by name; every member is called through with the caller's arguments
    /// unchanged, so implementations must handle their own null and empty inputs.
    /// </summary>
    public interface IRole
    {
        #region 保存操作
        /// <summary>
        /// 新增角色方法
        /// </summary>
        /// <param name="msRole">角色对象</param>
        /// <returns>消息对象</returns>
        MsResult AddNew(MsRole msRole);

        /// <summary>
        /// 修改角色方法
        /// </summary>
        /// <param name="msRole">角色对象</param>
        /// <returns>消息对象</returns>
        MsResult Update(MsRole msRole);

        /// <summary>
        /// 删除角色方法
        /// </summary>
        /// <param name="msRole">角色对象</param>
        /// <returns>消息对象</returns>
        MsResult Delete(MsRole msRole);
        #endregion

        #region 获取角色对象

        /// <summary>
        /// 获取系统所有角色
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sRoleType">角色类型</param>
        /// <param name="sCurUserId">当前登录机构</param>
        /// <returns>系统角色信息列表</returns>
        string GetRoles(string sOrganId, string sRoleType, string sCurUserId);
        #endregion

        #region 判断角色是否重名

        /// <summary>
        /// 根据ID判断角色名称是否重名
        /// </summary>
        /// <param name="sRoleName">角色名称</param>
        /// <param name="sRoleId">角色Id</param>
        /// <param name="sOrganId">机构Id</param>
        /// <returns>True:重名,False不重名</returns>
        bool CheckRoleNameExist(string sRoleName,string sRoleId,string sOrganId);

        #endregion

        #region 获取角色菜单操作

        /// <summary>
        /// 获取多角色菜单操作信息
        /// </summary>
        /// <param name="roleIdStr">角色IdList Sring</param>
        /// <param name="sUserType">用户类型</param>
        /// <returns>XMl角色菜单操作数据</returns>
        string GetOperMenusByRoleIds(string roleIdStr, string sUserType);

        /// <summary>
        /// 根据ID获取角色对象
        /// </summary>
        /// <param name="sRoleId">角色Id</param>
        /// <returns>XML角色对象</returns>
        string GetRoleXMLById(string sRoleId);

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="roleId">角色ID</param>
        /// <returns>角色对象</returns>
        string CopyAddRole(string roleId);
        #endregion
    }
}
