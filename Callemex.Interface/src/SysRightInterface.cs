using System.Collections.Generic;
using Callemex.SysRight;
using Callemex.Message;

namespace Callemex.Interface
{
    /// <summary>
    /// 描 述: 系统权限插件类
    /// </summary>
    public class SysRightInterface
    {
        /// <summary>
        /// Most checks go through this back end; the menu methods below create their own SysRight
        /// object or MenuBLL per call instead.
        /// </summary>
        SystemRightBLL commonRightBLL = new SystemRightBLL();

        public SysRightInterface()
        {

        }

        /// <summary>
        ///  系统菜单操作权限组
        /// </summary>
        /// <param name="loginUser"></param>
        /// <param name="pageUrl"></param>
        /// <returns></returns>
        public List<MsOperateLib> SysMenuDetailRight(LoginUser loginUser, string pageUrl)
        {
            return commonRightBLL.SysMenuDetailRight(loginUser, pageUrl);
            
        }


        /// <summary>
        /// 获取资产数据权限
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <returns></returns>
        public string GetDataPrvForAsset(string userId)
        {
            return commonRightBLL.GetDataPrvForAsset(userId);
        }

        /// <summary>
        /// 获取资产数据的业务级的权限
        /// </summary>
        /// <param name="tableName">数据表</param>
        /// <param name="field">数据权限查询字段</param>
        /// <param name="userId">用户id</param>
        /// <returns></returns>
        public string GetDataPrvForOprateAsset(string tableName, string field, string userId)
        {
            return commonRightBLL.GetDataPrvForOprateAsset(tableName, field, userId);
        }

        /// <summary>
        /// 获取资产数据权限，如果是台账级的权限，只获取台账级权限,如果为业务级权限，获取业务级权限
        /// </summary>
        /// <param name="menuId">菜单id</param>
        /// <param name="orderNum">排序号</param>
        /// <param name="rangType">权限类型</param>
        /// <param name="rangeStep">权限级别</param>
        /// <returns></returns>
        public string GetDataPrvForAsset(string menuId, string orderNum, string rangType, string rangeStep)
        {
            return commonRightBLL.GetDataPrvForAsset(menuId, orderNum, rangType, rangeStep);
        }

        /// <summary>
        /// 获取资产数据权限，如果是台账级的权限，只获取台账级权限,如果为业务级权限，获取业务级权限
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="userId"></param>
        /// <param name="rangType"></param>
        /// <param name="rangeStep"></param>
        /// <returns></returns>
        public string GetDataPrvForAsset(string menuId, string userId, string rangType, string rangeStep,string tableName)
        {
            return commonRightBLL.GetDataPrvForAsset(menuId, userId, rangType, rangeStep,tableName);
        }

        /// <summary>
        /// 获取涉农资产业务权限
        /// </summary>
        /// <param name="tableName">数据表</param>
        /// <param name="field">数据权限查询字段</param>
        /// <param name="menuId">菜单id</param>
        /// <param name="userId">用户id</param>
        /// <param name="rangType"></param>
        /// <param name="rangeStep"></param>
        /// <returns></returns>
        public string GetDataPrvForOprateAsset(string tableName, string field, string menuId, string userId, string rangType, string rangeStep)
        {
            return commonRightBLL.GetDataPrvForOprateAsset(tableName, field, menuId, userId, rangType, rangeStep);
        }

        /// <summary>
        /// 获取系统数据权限信息
        /// </summary>
        /// <returns></returns>
        public List<DictLib> FormatRightInfo()
        {
            return commonRightBLL.FormatRightInfo();
        }

        /// <summary>
        /// Raw data set of right settings, unlike FormatRightInfo, which returns dictionary
        /// entries.
        /// </summary>
        public System.Data.DataSet DataRightDataSet()
        {
            return commonRightBLL.DataRightDataSet();
        }

        /// <summary>
        /// nameType selects which kind of name the returned right string is built for.
        /// </summary>
        public string GetSystemDataRight(LoginUser loginUser, Utils.NameType nameType)
        {
            return commonRightBLL.GetSystemDataRight(loginUser, nameType);
        }

        ///  <summary>
        /// 根据权限参数获取查询语句
        /// </summary>
        /// <param name="loginUser">登录用户基本信息</param>
        /// <param name="pageUrl">页面的URl</param>
        /// <param name="sequence">表的别名</param>
        /// <returns></returns>
        public string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence)
        {
            return commonRightBLL.SysUserDataRightByPageUrl(loginUser, pageUrl, sequence);
        }

        /// <summary>
        /// 根据权限参数获取查询语句
        /// </summary>
        /// <param name="loginUser">登录用户基本信息</param>
        /// <param name="pageUrl">页面的URl</param>
        /// <param name="sequence">表的别名</param>
        /// <param name="tableName">表的全称</param>
        /// <returns></returns>
        public string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence, string tableName)
        {
            return commonRightBLL.SysUserDataRightByPageUrl(loginUser, pageUrl, sequence, tableName);
        }

        /// <summary>
        ///  根据职位查询授权的菜单编码字符串，以逗号分隔
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型 020001 企业020002 农户</param> 
        /// <returns>菜单编码,所拥有权限的菜单编码字符串</returns>
        public string GetOperMenuIdsByUserId(string sUserId, string sUserType, string sOrganId)
        {
            Callemex.SysRight.SysRightInterface sysRightInterface = new SysRight.SysRightInterface();
            return sysRightInterface.GetOperMenuIdsByUserId(sUserId,sUserType,sOrganId);
           
        }

        /// <summary>
        /// 根据职位查询授权的菜单的详细信息的XML
        /// </summary>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型 020001 企业020002 农户</param>     
        /// <returns>返回菜单详细信息的XML</returns>
        public string GetUserPurviewMenuXML(string sUserId, string sUserType, string sOrganId)
        {
            Callemex.SysRight.SysRightInterface sysRightInterface = new SysRight.SysRightInterface();
            return sysRightInterface.GetUserPurviewMenuXML(sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 根据菜单编码查询菜单拥有的操作按钮的权限  
        /// </summary>
        /// <param name="sModMenuId">模块菜单编码</param>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型 020001 企业020002 农户</param>      
        /// <returns>菜单的操作按钮，按“,”分离权限操作码</returns> 
        public string GetPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId)
        {
            Callemex.SysRight.SysRightInterface sysRightInterface = new SysRight.SysRightInterface();
            return sysRightInterface.GetPurviewMenuByModMenuId(sModMenuId,sUserId,sUserType,sOrganId);
        }

        /// <summary>
        /// 根据菜单编码查询菜单拥有的操作按钮的权限  
        /// </summary>
        /// <param name="sModMenuId">模块菜单编码</param>
        /// <param name="sUserId">用户Id</param>
        /// <param name="sUserType">用户类型 020001 企业020002 农户</param>      
        /// <returns>菜单的操作按钮，按“,”分离权限操作码</returns>
        public string GetCSPurviewMenuByModMenuId(string sModMenuId, string sUserId, string sUserType, string sOrganId)
        {
            MenuBLL menuBLL = new MenuBLL();
            return menuBLL.GetCSPurviewMenuByModMenuId(sModMenuId, sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 查询单据数据权限
        /// </summary>
        /// <param name="loginUser">用户实体</param>
        /// <param name="menuId">菜单编码</param>
        /// <param name="sequence">单据别名</param>
        /// <returns>数据权限查询语句</returns>
        public string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence)
        {
            return commonRightBLL.SysMenuDataRight(loginUser, menuId, sequence);
        }
        
        /// <summary>
        /// 查询单据数据权限
        /// </summary>
        /// <param name="loginUser">用户实体</param>
        /// <param name="menuId">菜单编码</param>
        /// <param name="sequence">单据别名</param>
        /// <param name="tableName">单据全称</param>
        /// <returns>数据权限查询语句</returns>
        public string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence, string tableName)
        {
            return commonRightBLL.SysMenuDataRight(loginUser, menuId, sequence, tableName);
        }
        
        /// <summary>
        /// 系统菜单操作权限组
        /// </summary>
        /// <param name="loginUser">用户实体</param>
        /// <param name="menuId">菜单编码</param>
        /// <returns>操作权限</returns>
        public List<MsOperateLib> SysMenuOperateRight(LoginUser loginUser, string menuId)
        {
            return commonRightBLL.SysMenuOperateRight(loginUser, menuId);
        }

      
        /// <summary>
        /// 系统表单业务级数据权限
        /// </summary>
        /// <param name="loginUser">用户实体</param>
        /// <param name="functionId">插件Id</param>
        /// <param name="sequence">表别名</param>
        /// <returns>数据权限</returns>
        public string SysUserDataRight(LoginUser loginUser, string functionId, string sequence)
        {
            return commonRightBLL.SysUserDataRight(loginUser, functionId, sequence);
        }
       
        /// <summary>
        /// 系统表单业务级数据权限
        /// </summary>
        /// <param name="loginUser">用户实体</param>
        /// <param name="functionId">插件Id</param>
        /// <param name="sequence">表别名</param>
        /// <param name="tableName">表名称</param>
        /// <returns>数据权限</returns>
        public string SysUserDataRight(LoginUser loginUser, string functionId, string sequence, string tableName)
        {
            return commonRightBLL.SysUserDataRight(loginUser, functionId, sequence, tableName);
        }

        /// <summary>
        /// 系统表单业务级操作权限
        /// </summary>
        /// <param name="loginUser">用户实体</param>
        /// <param name="functionId">插件Id</param>
        /// <returns>业务级操作权限</returns>
        public List<MsOperateLib> UserOperateRight(LoginUser loginUser, string functionId)
        {
            return commonRightBLL.UserOperateRight(loginUser, functionId);
        }
    }
}
