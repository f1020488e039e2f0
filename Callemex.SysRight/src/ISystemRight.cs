using System.Collections;
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysRight
{
    /// <summary>
    /// Callemex.SysRight.ISystemRight系统权限接口
    /// </summary>
    public interface ISystemRight
    {
        #region 业务
        //基本
        #region 菜单数据权限(菜单设置数据权限引用)

        /// <summary>
        /// 系统菜单权限
        /// </summary>
        /// <param name="menuId">菜单类型ID</param>
        /// <param name="sequence">权限种子</param>
        /// <returns>系统菜单权限</returns>
        string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence);

        /// <summary>
        /// 系统菜单权限
        /// </summary>
        /// <param name="menuId">菜单类型ID</param>
        /// <param name="sequence">权限种子</param>
        /// <param name="tableName">表的别名，联表查询时要用到</param>
        /// <returns>系统菜单权限</returns>
        string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence, string tableName);

        #endregion

        #region 菜单操作权限(菜单引用)

        /// <summary>
        /// 一个用户拥有某菜单的所有操作权限,菜单操作的权限种子要和操作绑定(菜单引用)
        /// </summary>
        /// <param name="loginUser">登录用户</param>
        /// <param name="menuId">菜单ID</param>
        /// <returns>系统菜单操作权限</returns>
        List<MsOperateLib> SysMenuOperateRight(LoginUser loginUser, string menuId);

        #endregion

        #region 功能数据权限(功能设置数据权限引用)

        /// <summary>
        /// 系统功能权限
        /// </summary>
        /// <param name="functionId">功能类型ID</param>
        /// <param name="sequence">权限种子</param>
        /// <returns>系统功能权限</returns>
        string SysUserDataRight(LoginUser loginUser, string functionId, string sequence);

        /// <summary>
        /// 系统功能权限
        /// </summary>
        /// <param name="functionId">功能类型ID</param>
        /// <param name="sequence">权限种子</param>
        /// <param name="tableName">表的别名，联表查询时要用到</param>
        /// <returns>系统功能权限</returns>
        string SysUserDataRight(LoginUser loginUser, string functionId, string sequence, string tableName);

        #endregion

        #region 功能操作权限(功能引用)
        /// <summary>
        /// 一个用户拥有某功能的所有操作权限,功能操作的权限种子要和操作绑定(功能引用)
        /// </summary>
        /// <param name="loginUser">用户</param>
        /// <param name="functionId">功能ID</param>
        /// <returns>系统功能操作权限</returns>
        List<MsOperateLib> UserOperateRight(LoginUser loginUser, string functionId);
        #endregion

        #region 页面详细操作权限(细化到页面)

        /// <summary>
        /// 系统功能权限(根据pageUrl)
        /// </summary>
        /// <param name="loginUser">登录用户</param>
        /// <param name="pageUrl">页面全路径路径</param>
        /// <param name="sequence">权限种子</param>
        /// <returns>系统功能权限</returns>
        string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence);

        /// <summary>
        /// 系统功能权限(根据pageUrl)
        /// </summary>
        /// <param name="loginUser">登录用户</param>
        /// <param name="pageUrl">页面全路径路径</param>
        /// <param name="sequence">权限种子</param>
        /// <param name="tableName">表的别名，联表查询时要用到</param>
        /// <returns>系统功能权限</returns>
        string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence, string tableName);

        #endregion

        #region 根据用户查询出资产的状态

        /// <summary>
        /// 根据用户查询出资产的状态
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>状态SQL语句</returns>
        string GetDataPrvForAsset(string userId);

        /// <summary>
        /// 根据用户查询出资产的状态
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="field">字段名</param>
        /// <param name="userId">用户ID</param>
        /// <returns>状态SQL语句</returns>
        string GetDataPrvForOprateAsset(string tableName, string field, string userId);

        /// <summary>
        /// 根据让菜单权控ID获取用户对应的资产状态权
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="rangType">范围类型0机构1用户2角色(菜单多选项)</param>
        /// <param name="rangeStep">范围步长1机构2夫机构子机构(菜单多选项)</param>
        /// <returns>状态SQL语句</returns>
        string GetDataPrvForAsset(string menuId, string userId, string rangType, string rangeStep);

        /// <summary>
        /// 根据让菜单权控ID获取用户对应的资产状态权
        /// </summary>
        /// <param name="menuId">菜单ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="rangType">范围类型0机构1用户2角色(菜单多选项)</param>
        /// <param name="rangeStep">范围步长1机构2夫机构子机构(菜单多选项)</param>
        /// <param name="tableName">表名</param>
        /// <returns>状态SQL语句</returns>
        string GetDataPrvForAsset(string menuId, string userId, string rangType, string rangeStep, string tableName);

        /// <summary>
        /// 根据让菜单权控ID获取用户对应的资产状态权
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="field">字段名</param>
        /// <param name="menuId">菜单ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="rangType">范围类型0机构1用户2角色(菜单多选项)</param>
        /// <param name="rangeStep">范围步长1机构2夫机构子机构(菜单多选项)</param>
        /// <returns>状态SQL语句</returns>
        string GetDataPrvForOprateAsset(string tableName, string field, string menuId, string userId, string rangType, string rangeStep);
        #endregion
        #endregion

        #region 系统管理

        #region 权限分配初始数据获取

        /// <summary>
        /// 权限分配初始数据获取
        /// </summary>
        List<DictLib> FormatRightInfo();

        #endregion

        #region 获取数据权限信息

        /// <summary>
        /// 获取所有权限的对象
        /// </summary>
        /// <returns>DataSet</returns>
        DataSet DataRightDataSet();

        /// <summary>
        /// 菜单或功能数据权限
        /// </summary>
        /// <param name="loginUser">用户对象</param>
        /// <param name="nameType">功能或菜单</param>
        /// <returns>权限对象列表</returns>
        string GetSystemDataRight(LoginUser loginUser, NameType nameType);
        #endregion

        #region 功能管理

        /// <summary>
        /// 保存功能方法
        /// </summary>
        /// <param name="msFunction">功能对象</param>
        /// <returns>消息对象</returns>
        MsResult SaveFunction(MsFunction msFunction);

        /// <summary>
        /// 通过functionId删除方法
        /// </summary>
        /// <param name="functionId">功能id</param>
        /// <returns>消息对象</returns>
        MsResult DeleteFunction(string functionId);

        /// <summary>
        /// 根据功能ID获取功能对象
        /// </summary>
        /// <param name="functionId">功能ID</param>
        /// <returns>功能对象</returns>
        MsFunction GetMsFunctionById(string functionId);

        /// <summary>
        ///检查功能是否有子节点
        /// </summary>
        /// <param name="functionId">功能Id</param>
        /// <returns>True:有子集,False:无子集</returns>
        string CheckIsHasChild(string functionId);

        /// <summary>
        ///功能dataset
        /// </summary>
        /// <returns>功能dataset</returns>
        DataSet FunctionDataSet();

        /// <summary>
        ///下拉框功能dataset
        ///显示有子节点的数据
        /// </summary>
        /// <returns>功能dataset</returns>
        DataSet SelectFunctionDataSet();

        /// <summary>
        /// 功能dataset
        /// </summary>
        /// <param name="TypeNumber">功能类型Number</param>
        /// <returns>功能dataset</returns> 
        DataSet FunctionDataSet(string TypeNumber);

        /// <summary>
        /// 根据pageUrl获取功能ID,上级功能ID和功能类型Number
        /// </summary>
        /// <param name="loginUser">登录功能</param>
        /// <param name="pageUrl">页面Url</param>
        /// <returns>功能操作对象</returns>
        List<MsOperateLib> SysMenuDetailRight(LoginUser loginUser, string pageUrl);

        /// <summary>
        /// 获取系统所有功能
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <param name="functionId">功能ID</param>
        /// <returns>系统角色信息列表</returns>
        List<MsFunction> GetAllFunctionForDDL(string organId, string functionId);

        /// <summary>
        /// 根据ID判断功能名称是否重名
        /// </summary>
        /// <param name="functionId">功能ID</param>
        /// <param name="sFunctionName">功能名称</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>True:重名,False不重名</returns>
        bool CheckFunctionNameExist(string functionId, string sFunctionName, string sOrganId);

        /// <summary>
        /// 根据ID判断功能路径是否重名
        /// </summary>
        /// <param name="functionId">功能ID</param>
        /// <param name="sPagePath">功能路径</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>True:重名,False不重名</returns>
        bool CheckPagePathExist(string functionId, string sPagePath, string sOrganId);

        /// <summary>
        /// 根据一组功能ID获取多功能对象的名称字段
        /// </summary>
        /// <param name="sFunctionIdStr">功能ID逗号隔开的字符对象</param>
        /// <returns>一组功能对象的名称字段</returns>
        string GetFunctionNamesByIdStr(string sFunctionIdStr);

        #endregion

        #region 操作管理

        /// <summary>
        /// 获取所有操作对象
        /// </summary>
        /// <returns>操作对象</returns>
        List<MsOperate> GetAllMsOperateList(string menuId);

        /// <summary>
        /// 获取所有功能对象
        /// </summary>
        /// <returns>功能对象</returns>
        List<MsFunction> GetAllMsFunction();

        /// <summary>
        /// 保存操作对象
        /// </summary>
        /// <returns>消息对象</returns>
        MsResult SaveOperate(MsOperate msOperate);

        /// <summary>
        /// 通过operateId获取对应功能数据权限对象
        /// </summary>
        /// <returns>功能数据权限对象</returns>
        MsOperate GetMsOperateById(string operateId);

        /// <summary>
        /// 根据ID判断操作名称是否重名
        /// </summary>
        /// <param name="operateId">操作名称</param>
        /// <param name="functionId">功能Id</param>
        /// <param name="sOPerateName">操作名称</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>True:重名,False不重名</returns>
        bool CheckOperateNameExist(string operateId, string functionId, string sOPerateName, string sOrganId);

        /// <summary>
        /// 通过operateId删除操作对象
        /// </summary>
        /// <param name="operateId">操作Id</param>
        /// <returns>消息对象</returns>
        MsResult DeleteOperate(string operateId);

        /// <summary>
        /// 通过功能Id获取对应操作列表
        /// </summary>
        /// <returns>操作对象</returns>
        List<MsOperate> GetMsOperateListByFunId(string functionId);

        #endregion

        #region 数据权限

        /// <summary>
        /// 保存数据权限方法
        /// </summary>
        /// <param name="msProductLine">数据权限对象</param>
        /// <returns>消息对象</returns>
        MsResult SaveDataRight(MsDataRight msProductLine);

        /// <summary>
        /// 通过productId获取对应产品数据权限对象
        /// </summary>
        /// <param name="productId">产品ID</param>
        /// <returns>产品数据权限对象</returns>
        MsDataRight GetMsDataRightById(string productId);

        /// <summary>
        /// 通过datarightId删除数据权限组合权控
        /// </summary>
        /// <param name="dataRightId">Id</param>
        /// <returns>消息对象</returns>
        MsResult DeleteDataRight(string dataRightId);

        /// <summary>
        /// 通过产品ID获取对应产品对象
        /// </summary>
        /// <param name="productId">产品ID</param>
        /// <returns>产品数据权限对象列表</returns>
        List<MsDataRight> GetMsDataRightListByProdId(string productId);

        #endregion

        #region 组合权限

        /// <summary>
        /// 组合权限方法
        /// </summary>
        /// <param name="msDataRight">复合权控对象</param>
        /// <returns>消息对象</returns>
        MsResult SaveCombinationRight(MsCombinationRight msDataRight);

        /// <summary>
        /// 通过ID获取组合权限对象
        /// </summary>
        /// <param name="combinationRightId">确认Id</param>
        /// <returns>组合权控对象</returns>
        MsCombinationRight GetMsCombinationRightById(string combinationRightId);

        /// <summary>
        /// 删除组合权限
        /// </summary>
        /// <param name="combinationRightId">Id</param>
        /// <returns>消息对象</returns>
        MsResult DeleteCombinationRight(string combinationRightId);

        /// <summary>
        /// 通过产品Id获取对应的产品对象
        /// </summary>
        /// <param name="productLine">产品ID</param>
        /// <returns>组合权控对象列表</returns>
        List<MsCombinationRight> GetMsCombinationRightListById(string productLine);

        /// <summary>
        /// 获取组合权控数据表
        /// </summary>
        /// <returns>组合权控数据表</returns>
        DataSet GetCombinationRightData();

        /// <summary>
        /// 获取组合权控AppendText方法
        /// </summary>
        /// <returns>组合权控AppendText方法</returns>
        List<DictLib> GetCombinationRightDict();

        /// <summary>
        /// 获取所有组合权限列表
        /// </summary>
        /// <returns>组合权控列表</returns>
        List<MsCombinationRight> GetAllMsCombinationRightList();

        #endregion

        #region 查询带出字段权限

        /// <summary>
        /// 保存查询权限
        /// </summary>
        /// <param name="msDataRight">查询权限</param>
        /// <returns>消息对象</returns>
        MsResult SaveSelectRight(MsSelectRight msDataRight);

        /// <summary>
        /// 通过Id获取查询权限对象
        /// </summary>
        /// <param name="selectRightId">Id</param>
        /// <returns>MsSelectRight查询对象</returns>
        MsSelectRight GetMsSelectRightById(string selectRightId);

        /// <summary>
        /// 通过selectRightId删除查询权控数据权控，删除数据权控做相应修改
        /// </summary>
        /// <param name="selectRightId">Id</param>
        /// <param name="combinationRightId">Id</param>
        /// <returns>消息对象</returns>
        MsResult DeleteSelectRight(string selectRightId, string combinationRightId);

        /// <summary>
        /// 通过产品Id获取查询权控对象
        /// </summary>
        /// <param name="productLine">产品ID</param>
        /// <returns>查询权控列表</returns>
        List<MsSelectRight> GetMsSelectRightListByProdId(string productLine);
        #endregion

        #region 综合权控
        /// <summary>
        /// 通过组合权控ID获取对应的数据权控对象
        /// </summary>
        /// <param name="combinatioinId">组合权限Id</param>
        /// <returns>数据权控列表</returns>
        List<DictLib> GetMsDataRightByCombineId(string combinatioinId);

        /// <summary>
        /// 获取指定pageUrl的功能对象的数据权控
        /// </summary>
        /// <param name="rightCode">权限的code</param>
        /// <param name="combinationRight">数据权控</param>
        /// <returns>权控表达式</returns>
        string GetRightTypeByRightCode(string rightCode, string combinationRight);

        /// <summary>
        /// 获取数据权限的页面地址
        /// </summary>
        /// <param name="dataRightId">数据权限ID</param>
        /// <returns>页面</returns>
        string GetRightPageById(string dataRightId);

        #endregion

        #region 菜单角色权限分配

        /// <summary>
        /// 保存角色菜单权限功能
        /// </summary>
        /// <param name="msRightRelation">菜单角色关系类.</param>
        /// <param name="roleMenuIds">角色Id菜单Id列表.</param>
        /// <returns>消息对象</returns>
        MsResult SaveRoleMenuRightFunction(MsRightRelation msRightRelation, string roleMenuIds);

        /// <summary>
        ///根据角色菜单id获取菜单操作对象
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <param name="menuId">菜单id</param>
        /// <returns>角色菜单关系对象</returns>
        List<MsRightRelation> GetAllOperateListByRoleMenuId(string roleId, string menuId);

        /// <summary>
        ///根据角色菜单id获取菜单操作对象
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <param name="menuId">菜单id</param>
        /// <returns>角色菜单关系对象</returns>
        List<MsRightRelation> GetAllRightListByRoleMenuId(string roleId, string menuId);

        /// <summary>
        ///根据角色菜单id获取菜单操作IDHsahTable
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <returns>角色菜单操作方法IdHsahTable</returns>
        Hashtable GetSetRoleMenuOperateInfo(string roleId);

        /// <summary>
        /// 根据角色菜单id获取菜单操作IDHsahTable
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <returns>角色菜单操作方法IdHsahTable</returns>
        Hashtable GetSetRoleMenuRightInfo(string roleId);
        #endregion

        #region 角色功能操作权限分配

        /// <summary>
        /// 保存角色功能权限功能
        /// </summary>
        /// <param name="msRightRelation">角色操作对象</param>
        /// <returns>消息对象</returns>
        MsResult SaveRoleFunction(MsRightRelation msRightRelation);

        /// <summary>
        /// 根据角色操作id获取菜单操作对象
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <param name="functionId">功能ID</param>
        /// <returns>角色操作关系列表</returns>
        List<MsRightRelation> GetAllOperateListByRoleFunctionId(string roleId, string functionId);

        /// <summary>
        /// 根据角色功能id获取功能操作对象
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <returns>角色操作方法IdList</returns>
        Hashtable GetOperateInfoByRoleId(string roleId);

        /// <summary>
        /// 根据角色功能id获取功能权限对象
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <param name="functionId">功能ID</param>
        /// <returns>角色操作关系列表</returns>
        List<MsRightRelation> GetAllRightListByRoleFunctionId(string roleId, string functionId);

        /// <summary>
        /// 根据角色功能id获取功能操作IDHsahTable
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <returns>角色菜单操作方法IdHsahTable</returns>
        Hashtable GetSetRoleFunctionRightInfo(string roleId);

        #endregion
        #region 菜单调用功能操作权限分配
        #region 菜单默认功能操作权限维护

        /// <summary>
        ///根据菜单Id获取菜单默认功能操作权限.
        /// </summary>
        /// <param name="menuId">菜单Id.</param>
        /// <param name="functionId">菜单拥有功能列表.</param>
        /// <returns>菜单功能关系列表.</returns>
        List<MsRightRelation> GetMenuDefaultOperateByMenuId(string menuId, string functionId);

        /// <summary>
        /// 获取所有菜单默认功能操作权限.
        /// </summary>
        /// <returns>菜单功能关系列表.</returns>
        List<MsRightRelation> GetAllMenuDefaultOperate();

        /// <summary>
        /// 保存菜单默认功能操作权限.
        /// </summary>
        /// <param name="msRightRelation">菜单功能关系对象.</param>
        /// <returns>消息对象</returns>
        MsResult SaveMenuDefaultOperate(MsRightRelation msRightRelation);
        #endregion

        #endregion

        #endregion
    }
}
