/*
 * Passes menu operations on to an IMenu implementation that is created at runtime from an assembly
 * file name and a type name. Almost every public method hands its arguments straight to that
 * processor and returns its result unchanged. The exception is GetPurviewMenusByLgUser, which has
 * logic of its own. It reads the logged-in user from the web session, chooses a menu XML source by
 * user type, and turns MENU elements into DictLib name/code pairs. The processor field is set once
 * in the constructor and used by every call. A private helper reads the first matching child value
 * from a menu's XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Callemex.Message;
using Callemex.Utils;
using System.Data;
using System.Xml.Linq;
using System.Web;

namespace Callemex.SysRight
{
    /// <summary>
    /// Each new MenuBLL calls Factory.CreateObject again, so every instance holds its own processor
    /// and shares nothing with other instances.
    /// </summary>
    public class MenuBLL
    {
        #region 全局变量

        /// <summary>
        /// Assigned only in the constructor and read by every forwarding method; the class keeps no
        /// other state.
        /// </summary>
        private IMenu processor;

        #endregion

        #region 创建对象
        /// <summary>
        /// The explicit cast to IMenu throws InvalidCastException if the factory returns a non-null
        /// object that does not implement IMenu, so a type mismatch shows up at construction rather
        /// than at a later call.
        /// </summary>
        public MenuBLL()
        {
            // Both the dll file name and the fully qualified type name are fixed strings, so
            // renaming Callemex.SysRight.Menu or its assembly fails only at runtime, when a
            // MenuBLL is constructed.
            string assemblyPath = "Callemex.SysRight.dll";
            string typeName = "Callemex.SysRight.Menu";

            object aprocessor = Factory.CreateObject(assemblyPath, typeName, ImportComponentType.DotNetDll);
            processor = (IMenu)aprocessor;
        }
        #endregion

        #region 业务

        #region 保存操作
        /// <summary>
        /// 增加菜单对象
        /// </summary>
        /// <param name="msMenu">MsMenu菜单对象</param>
        /// <returns>MsResult操作对象</returns>
        public MsResult AddNew(MsMenu msMenu)
        {
            return processor.AddNew(msMenu);
        }

        /// <summary>
        /// 修改菜单对象
        /// </summary>
        /// <param name="msMenu">MsMenu菜单对象</param>
        /// <returns>MsResult操作对象</returns>
        public MsResult Update(MsMenu msMenu)
        {
            return processor.Update(msMenu);
        }

        /// <summary>
        /// 删除菜单对象
        /// </summary>
        /// <param name="msMenu">MsMenu菜单对象</param>
        /// <returns>MsResult操作对象</returns>
        public MsResult Delete(MsMenu msMenu)
        {
            return processor.Delete(msMenu);
        }

        /// <summary>
        /// 检查保存时明细数据的完整性
        /// </summary>
        public string CheckSave(MsMenu msMenu)
        {
            return processor.CheckSave(msMenu);
        }
        #endregion

        /// <summary>
        /// 获取系统所有菜单信息数据
        /// </summary>
        /// <param name="sOrganId">机构Id</param>
        /// <returns>菜单信息DataTable</returns>
        public DataTable GetAllMenuTable(string sOrganId)
        {
            return processor.GetAllMenuTable(sOrganId);
        }

        /// <summary>
        ///  通过菜单id获取对应信息
        /// </summary>
        /// <param name="sMenuId">菜单ID</param>
        /// <returns>菜单信息列表</returns>
        public List<MsMenu> GetSubMenusByUpId(string sMenuId)
        {
            return processor.GetSubMenusByUpId(sMenuId);
        }
        
        /// <summary>
        /// 获取用户权限菜单
        /// </summary>
        public string GetPurViewMenusXML(LoginUser oLgUser)
        {
            // The LoginUser is passed on as received; no fields are read or checked here.
            return processor.GetPurViewMenusXML(oLgUser);
        }

        /// <summary>
        /// 根据模块菜单ID查询获取用户拥有的菜单权限
        /// </summary>
        /// <param name="sModMenuId">模块的菜单ID</param>
        /// <param name="sUserId">用户ID</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">组织机构类型</param>
        public string GetPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId)
        {
            return processor.GetPurviewMenuByModMenuId(sModMenuId, sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 根据模块菜单ID查询获取用户拥有的菜单权限
        /// </summary>
        /// <param name="sModMenuId">模块的菜单ID</param>
        /// <param name="sUserId">用户ID</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">组织机构类型</param>
        public string GetCSPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId)
        {
            return processor.GetCSPurviewMenuByModMenuId(sModMenuId, sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 获取下拉菜单列表消息
        /// </summary>
        /// <param name="sysParam">1:自动列出下一级,菜单;0:只列第一级菜单</param>
        /// <param name="sFilterId">要过滤的根菜单ID;1:在其中只有页面为“”的菜单;2:只有页面不为空的菜单</param>
        /// <returns>菜单XML字段</returns>
        public string GetMenusXMLForDDL(string sysParam, string sFilterId)
        {
            // The sysParam and sFilterId codes are not interpreted in this class; the processor
            // alone decides what "0", "1" or "2" mean.
            return processor.GetMenusXMLForDDL(sysParam, sFilterId);
        }

        /// <summary>
        /// 获取所有模块XML数据
        /// </summary>
        /// <returns>模块List列表</returns>
        public string GetStairMenusXML()
        {
            return processor.GetStairMenusXML();
        }

        /// <summary>
        ///  根据菜单获取子菜单菜单列表
        /// </summary>
        /// <param name="sMenuId">菜单ID</param>
        /// <returns>菜单XML消息</returns>
        public string GetSubMenus(string sMenuId)
        {
            return processor.GetSubMenus(sMenuId);
        }

        /// <summary>
        ///  根据菜单Id获取菜单级次结构数据
        /// </summary>
        /// <param name="subMenuId">菜单Id</param>
        /// <returns>菜单级次结构数据</returns>
        public string GetNodeLevelStruct(string subMenuId)
        {
            return processor.GetNodeLevelStruct(subMenuId);
        }

        /// <summary>
        /// 检查节点菜单是否有子菜单
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <returns>True:有子菜单;False:无子菜单</returns>
        public string CheckIsHasChild(String menuId)
        {
            // The answer comes back as a string, not a bool, exactly as the processor produced it.
            return processor.CheckIsHasChild(menuId);
        }

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单权限数据</returns>
        public string GetUserMenusByUserId(string sUserId, string sUserType, string sOrganId)
        {
            return processor.GetUserMenusByUserId(sUserId,sUserType,sOrganId);
        }

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="msUser">用户对象</param>
        /// <returns>菜单权限数据</returns>
        public string GetUserMenusByUserId(LoginUser msUser)
        {
            return processor.GetUserMenusByUserId(msUser);
        }

        /// <summary>
        /// 获取AppendText方法
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单DATA</returns>
        public string GetAllMenuDicts(string sOrganId)
        {
            return processor.GetAllMenuDicts(sOrganId);
        }

        /// <summary>
        /// 获取菜单详细数据XML通过菜单ID
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <returns>菜单XMl</returns>
        public string GetMenuDetailXMLById(string menuId)
        {
            return processor.GetMenuDetailXMLById(menuId);
        }

        /// <summary>
        /// 权限菜单
        /// </summary>
        /// <returns>权限菜单</returns>
        public string GetPurviewMenuId()
        {
            return processor.GetPurviewMenuId();
        }

        /// <summary>
        /// 获取用户菜单操作权限数据
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单操作ID</returns>
        public string GetOperMenuIdsByUserId(string sUserId, string sUserType, string sOrganId)
        {
            return processor.GetOperMenuIdsByUserId(sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单权限数据</returns>
        public string GetUserPurviewMenuXML(string sUserId, string sUserType, string sOrganId)
        {
            // This overload calls the processor's GetUserMenusByUserId, not its
            // GetUserPurviewMenuXML, so for the same three arguments it returns the same text as
            // this class's GetUserMenusByUserId.
            return processor.GetUserMenusByUserId(sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="msUser">用户对象</param>
        /// <returns>菜单权限数据</returns>
        public string GetUserPurviewMenuXML(LoginUser msUser)
        {
            // As with the three-string overload, this goes to the processor's
            // GetUserMenusByUserId, so its result matches GetUserMenusByUserId(msUser).
            return processor.GetUserMenusByUserId(msUser);
        }

        /// <summary>
        /// 获取用户所有菜单权限数据
        /// </summary>
        /// <returns>菜单权限数据</returns>
        public List<DictLib> GetPurviewMenusByLgUser()
        {
            // Requires a live HttpContext with a LoginUser stored under "LogUserInfo". A missing
            // entry gives null and the next line throws NullReferenceException; an object of
            // another type makes this cast throw InvalidCastException.
            LoginUser logUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string sUserId = logUser.UserId;
            string sUserType = logUser.UserType;
            string sOrganId = logUser.OrganId;
            string sMenuXML = string.Empty;

            // Only user type "0" gets the user-specific menu XML; any other value, including null,
            // falls through to every menu dictionary for the organ. For example, UserType "1" with
            // OrganId "X" calls GetAllMenuDicts("X").
            if(sUserType == "0")
                sMenuXML = this.GetUserPurviewMenuXML(sUserId, sUserType, sOrganId);
            else
                sMenuXML = this.GetAllMenuDicts(sOrganId);

            // XElement.Parse throws ArgumentNullException if the chosen method returned null, and
            // XmlException if the text is not well-formed XML.
            XElement eFunctionList = XElement.Parse(sMenuXML);

            return (from m in eFunctionList.Elements("MENU") select new DictLib(m.Element("MENUNAME").Value.Replace("\\u3000", "　"), m.Element("MENUBM").Value)).ToList();
        }

        /// <summary>
        /// 复制菜单参数方法
        /// </summary>
        /// <param name="msMenuParament">菜单参数对象</param>
        /// <returns>消息对象</returns>
        public MsResult SaveMenuParament(MsMenuParament msMenuParament)
        {
            return processor.SaveMenuParament(msMenuParament);
        }

        /// <summary>
        /// 通过数据权控ID获取菜单数据权限方法
        /// </summary>
        /// <param name="paramentId">数据权控ID</param>
        /// <returns>菜单数据权限</returns>
        public MsMenuParament GetMsMenuParamentById(string paramentId)
        {
            return processor.GetMsMenuParamentById(paramentId);
        }

        /// <summary>
        /// 通过datarightId删除菜单数据权限方法
        /// </summary>
        /// <param name="paramentId">数据权控ID</param>
        /// <returns>消息对象</returns>
        public MsResult DeleteParament(string paramentId)
        {
            return processor.DeleteParament(paramentId);
        }

        /// <summary>
        /// 通过菜单id获取菜单对象
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <returns>菜单参数对象</returns>
        public List<MsMenuParament> GetParamentListByMenuId(string menuId)
        {
            return processor.GetParamentListByMenuId(menuId);
        }

        /// <summary>
        /// 获取所有菜单参数数据方法
        /// </summary>
        /// <returns>消息对象</returns>
        public DataSet GetAllParamentData()
        {
            return processor.GetAllParamentData();
        }

        /// <summary>
        /// 获取所有菜单数据方法
        /// </summary>
        /// <returns>消息对象</returns>
        public DataSet GetAllMenuData()
        {
            return processor.GetAllMenuData();
        }
        #endregion

        #region 模块菜单详细信息列表
        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>菜单权限数据</returns>
        public List<MsMenuInformation> GetModMenusByUserId(string sUserId, string sUserType, string sOrganId)
        {
            // The three-string and LoginUser overloads each go to the processor's matching
            // overload; this class never unpacks a LoginUser into ids itself.
            return processor.GetModMenusByUserId(sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 获取用户菜单权限数据
        /// </summary>
        /// <param name="msUser">用户对象</param>
        /// <returns>菜单权限数据</returns>
        public List<MsMenuInformation> GetModMenusByUserId(LoginUser msUser)
        {
            return processor.GetModMenusByUserId(msUser);
        }

        /// <summary>
        ///  根据菜单编码查询一级菜单下所有子菜单
        /// </summary>
        /// <param name="sMenuId">菜单ID</param>
        /// <returns>所有子菜单</returns>
        public List<MsMenuInformation> getMenuAllSubById(string sMenuId, string sUserId, string sUserType, string sOrganId)
        {
            // sMenuId and the three user strings are forwarded in the same order the processor's
            // signature declares.
            return processor.getMenuAllSubById(sMenuId, sUserId, sUserType, sOrganId);
        }

        /// <summary>
        ///  根据菜单编码查询一级菜单下所有子菜单
        /// </summary>
        /// <param name="sMenuId">菜单ID</param>
        /// <returns>所有子菜单</returns>
        public List<MsMenuInformation> getMenuAllSubById(string sMenuId, LoginUser msUser)
        {
            return processor.getMenuAllSubById(sMenuId, msUser);
        }
        #endregion

        #region 读取菜单xml中的数据
        /// <summary>
        /// 根据菜单xml获取相应元素的值
        /// </summary>
        private string getElementValueByName(MsMenu msMenu, string sElementName)
        {
            // Returned unchanged when the root has no child with the requested name, so callers
            // cannot tell a missing element from an empty one.
            string sValue = "";
            // The menu XML is parsed again on every call; a null or malformed MenuXML throws here
            // before any lookup takes place.
            XElement rootMenuXml = XElement.Parse(msMenu.MenuXML);
            // Elements matches only direct children of the root with exactly this name, not deeper
            // descendants.
            IEnumerable<XElement> element = from eTag in rootMenuXml.Elements(sElementName)
                                            select eTag;
            if (null != element)
            {
                foreach (XElement eFieldNew in element)
                {
                    // XElement.Value joins all descendant text, so a child with nested elements
                    // yields their combined text, not just its own.
                    sValue = eFieldNew.Value;
                    // Stops at the first match: for a root with two MENUNAME children holding "A"
                    // and "B", the result is "A".
                    break;
                }
            }

            return sValue;
        }
        #endregion
    }
}
