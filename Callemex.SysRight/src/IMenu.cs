using System;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Utils;
using System.Data;

namespace Callemex.SysRight
{
    /// <summary>
    /// Contract MenuBLL loads by name; an implementation must be public and creatable by
    /// Factory.CreateObject. Most queries return XML as a string, and GetPurviewMenusByLgUser
    /// expects GetUserMenusByUserId and GetAllMenuDicts to return a root whose MENU children carry
    /// MENUNAME and MENUBM elements.
    /// </summary>
    public interface IMenu
    {
        #region 保存操作

        /// <summary>
        /// 增加菜单方法
        /// </summary>
        /// <param name="msMenu">菜单对象</param>
        /// <returns>消息对象</returns>
        MsResult AddNew(MsMenu msMenu);

        /// <summary>
        /// 修改菜单对象方法
        /// </summary>
        /// <param name="msMenu">MsMenu菜单对象</param>
        /// <returns>MsResult操作对象</returns>
        MsResult Update(MsMenu msMenu);

        /// <summary>
        /// 删除菜单对象方法
        /// </summary>
        /// <param name="msMenu">MsMenu菜单对象</param>
        /// <returns>MsResult操作对象</returns>
        MsResult Delete(MsMenu msMenu);

        /// <summary>
        /// 系统菜单对象表
        /// </summary>
        /// <param name="sOrganId">机构Id</param>
        /// <returns>菜单DataTable对象</returns>
        DataTable GetAllMenuTable(string sOrganId);

        /// <summary>
        /// 子菜单对象
        /// </summary>
        /// <param name="sMenuId">父菜单Id</param>
        /// <returns>子菜单列表</returns>
        List<MsMenu> GetSubMenusByUpId(string sMenuId);

        /// <summary>
        /// 保存菜单数据权限
        /// </summary>
        /// <param name="msMenuParament">菜单参数对象</param>
        /// <returns>消息对象</returns>
        MsResult SaveMenuParament(MsMenuParament msMenuParament);

        /// <summary>
        /// 通过ID获取菜单数据权限对象
        /// </summary>
        /// <param name="paramentId">数据权控ID</param>
        /// <returns>菜单参数权限对象</returns>
        MsMenuParament GetMsMenuParamentById(string paramentId);

        /// <summary>
        /// 通过datarightId删除菜单数据权限
        /// </summary>
        /// <param name="paramentId">数据权控ID</param>
        /// <returns>消息对象</returns>
        MsResult DeleteParament(string paramentId);

        /// <summary>
        /// 通过菜单id获取菜单参数列表
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <returns>菜单参数列表</returns>
        List<MsMenuParament> GetParamentListByMenuId(string menuId);

        /// <summary>
        /// 获取所有菜单参数数据方法
        /// </summary>
        /// <returns>菜单参数列表</returns>
        DataSet GetAllParamentData();

        /// <summary>
        /// 获取所有菜单数据方法
        /// </summary>
        /// <returns>菜单列表</returns>
        DataSet GetAllMenuData();

        #endregion

        /// <summary>
        /// 检查保存时明细数据的完整性
        /// </summary>
        /// <param name="msMenu">菜单对象</param>
        /// <returns>字符串</returns>
        string CheckSave(MsMenu msMenu);

        /// <summary>
        /// 获取用户权限菜单
        /// </summary>
        /// <returns>菜单权限XML字符串</returns>
        string GetPurViewMenusXML(LoginUser oLgUser);

        /// <summary>
        /// 根据模块菜单ID查询获取用户拥有的菜单权限
        /// </summary>
        /// <param name="sModMenuId">模块的菜单ID</param>
        /// <param name="sUserId">用户ID</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">组织机构类型</param>
        /// <returns>菜单权限XML字符串</returns>
        string GetPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId);

        /// <summary>
        /// 根据模块菜单ID查询获取用户拥有的菜单权限
        /// </summary>
        /// <param name="sModMenuId">模块的菜单ID</param>
        /// <param name="sUserId">用户ID</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">组织机构类型</param>
        /// <returns>菜单权限XML字符串</returns>
        string GetCSPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId);

        /// <summary>
        /// 获取下拉菜单列表消息
        /// </summary>
        /// <param name="sysParam">1:自动列出下一级,菜单;0:只列第一级菜单</param>
        /// <param name="sFilterId">要过滤的根菜单ID;1:在其中只有页面为“”的菜单;2:只有页面不为空的菜单</param>
        /// <returns>菜单XML字段</returns>
        string GetMenusXMLForDDL(string sysParam, string sFilterId);

        /// <summary>
        /// 获取所有模块XML数据
        /// </summary>
        /// <returns>模块List列表</returns>
        string GetStairMenusXML();

        /// <summary>
        ///  根据菜单获取子菜单菜单列表
        /// </summary>
        /// <param name="sMenuId">菜单ID</param>
        /// <returns>菜单XML消息</returns>
        string GetSubMenus(string sMenuId);

        /// <summary>
        ///  根据菜单Id获取菜单级次结构数据
        /// </summary>
        /// <param name="subMenuId">菜单Id</param>
        /// <returns>菜单级次结构数据</returns>
        string GetNodeLevelStruct(string subMenuId);

        /// <summary>
        /// 检查节点菜单是否有子菜单
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <returns>True:有子菜单;False:无子菜单</returns>
        string CheckIsHasChild(String menuId);
        
        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单权限数据</returns>
        string GetUserMenusByUserId(string sUserId, string sUserType, string sOrganId);

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="msUser">用户对象</param>
        /// <returns>菜单权限数据</returns>
        string GetUserMenusByUserId(LoginUser msUser);

        /// <summary>
        /// 获取用户菜单操作权限数据
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单操作ID</returns>
        string GetOperMenuIdsByUserId(string sUserId, string sUserType, string sOrganId);

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单权限数据</returns>
        string GetUserPurviewMenuXML(string sUserId, string sUserType, string sOrganId);

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="msUser">用户对象</param>
        /// <returns>菜单权限数据</returns>
        string GetUserPurviewMenuXML(LoginUser msUser);

        /// <summary>
        /// 获取菜单详细数据XML通过菜单ID
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <returns>菜单XMl</returns>
        string GetMenuDetailXMLById(string menuId);

        /// <summary>
        /// 获取AppendText方法
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单DATA</returns>
        string GetAllMenuDicts(string sOrganId);
        
        /// <summary>
        /// 权限菜单
        /// </summary>
        /// <returns>权限菜单</returns>
        string GetPurviewMenuId();

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单权限数据</returns>
        List<MsMenuInformation> GetModMenusByUserId(string sUserId, string sUserType, string sOrganId);

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="msUser">用户对象</param>
        /// <returns>菜单权限数据</returns>
        List<MsMenuInformation> GetModMenusByUserId(LoginUser msUser);

        /// <summary>
        ///  根据菜单编码查询一级菜单下所有子菜单
        /// </summary>
        /// <param name="sMenuId">菜单ID</param>
        /// <returns>所有子菜单</returns>
        List<MsMenuInformation> getMenuAllSubById(string sMenuId, string sUserId, string sUserType, string sOrganId);

        /// <summary>
        ///  根据菜单编码查询一级菜单下所有子菜单
        /// </summary>
        /// <param name="sMenuId">菜单ID</param>
        /// <returns>所有子菜单</returns>
        List<MsMenuInformation> getMenuAllSubById(string sMenuId, LoginUser msUser);
    }
}
