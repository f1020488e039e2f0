using System.Collections;
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysRight
{
    /// <summary>
    /// Business-layer facade for access control. Every public member forwards its arguments
    /// unchanged to the loaded ISystemRight processor and returns its result as is, so all checks,
    /// defaults and empty or null handling live in that component.
    /// </summary>
    public class SystemRightBLL
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so every call on one instance goes to
        /// the same processor object.
        /// </summary>
        private ISystemRight processor;

        /// <summary>
        /// Binding happens per instance at construction time, so a load failure appears when the
        /// facade is created, not on the first permission query.
        /// </summary>
        public SystemRightBLL()
        {
            // The file name and type name must match the deployed component. They are passed by
            // name only, so a rename on either side is not caught by the compiler and fails only
            // at run time.
            string strAssemblyName = "Callemex.SysRight.dll";
            // Must be the namespace-qualified name of a class that implements ISystemRight.
            // Otherwise the cast below throws InvalidCastException.
            string strTypeName = "Callemex.SysRight.SystemRight";

            // The explicit cast ties the loaded type to the ISystemRight contract. Any member
            // added to this facade must also exist on that interface, or the build breaks here
            // rather than at the call.
            processor = (ISystemRight)Callemex.Utils.Factory.CreateObject(strAssemblyName, strTypeName, ImportComponentType.DotNetDll);
        }
        #region 1、菜单权限
        #region 菜单数据权限
        /// <summary>
        /// 根据用户菜单权限信息获取菜单数据权限
        /// 用于菜单权限拼接的数据权限where字符串
        /// columnString格式：tableName_columnCode
        /// </summary>
        /// <param name="menuId">菜单Id</param>
        /// <param name="sequence">权限类型sign字符串</param>
        /// <returns></returns>
        public string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence)
        {
            // The result is a where-clause fragment that callers append to their own queries. Per
            // the summary, its column references take the form tableName_columnCode, so the
            // caller's query has to expose columns under those names.
            return processor.SysMenuDataRight(loginUser, menuId, sequence);
        }
        /// <summary>
        /// 根据用户菜单权限信息获取菜单数据权限
        /// 用于菜单权限拼接的数据权限where字符串
        /// columnString格式：tableName_columnCode
        /// </summary>
        /// <param name="menuId">菜单Id</param>
        /// <param name="sequence">权限类型sign字符串</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public string SysMenuDataRight(LoginUser loginUser, string menuId, string sequence, string tableName)
        {
            // Same as the three-argument overload, but tableName is passed on so the processor can
            // build the condition against that specific table.
            return processor.SysMenuDataRight(loginUser, menuId, sequence, tableName);
        }
        #endregion
        #region 菜单按钮权限
        /// <summary>
        /// 根据菜单Id获取用户当前菜单操作数组
        /// </summary>
        /// <param name="loginUser"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public List<MsOperateLib> SysMenuOperateRight(LoginUser loginUser, string menuId)
        {
            // Returns the operation list the user holds on this menu. Callers build button
            // visibility from it, so an entry missing here hides that action.
            return processor.SysMenuOperateRight(loginUser, menuId);
        }
        #endregion
        #region 获取菜单Table权限
        /// <summary>
        /// 获取菜单Table权限
        /// </summary>
        /// <param name="loginUser"></param>
        /// <param name="pageUrl"></param>
        /// <returns></returns>
        public List<MsOperateLib> SysMenuDetailRight(LoginUser loginUser, string pageUrl)
        {
            // Looks up the menu by page URL rather than menu id, so the URL string has to match
            // the one registered for the menu.
            return processor.SysMenuDetailRight(loginUser, pageUrl);
        } 
        #endregion
        #endregion
        #region 2、功能权限
        #region  功能数据权限
        /// <summary>
        /// 根据用户功能级别权限获取数据权限：例如任务、工作流菜单
        /// 更新数据权限
        /// columnString格式：tableName_columnCode
        /// </summary>
        /// <param name="functionId">数据级别权限Id</param>
        /// <param name="sequence">获取权限键</param>
        /// <returns>外协单号+menu76+4;内要分支+menu66+6</returns>
        public string SysUserDataRight(LoginUser loginUser, string functionId, string sequence)
        {
            // Function-level counterpart of SysMenuDataRight. Per the documented return example,
            // the result is a semicolon-separated list of items joined with plus signs, not a
            // finished where clause.
            return processor.SysUserDataRight(loginUser, functionId, sequence);
        }
        /// <summary>
        /// 根据用户功能级别权限获取数据权限：例如任务、工作流菜单
        /// 更新数据权限
        /// columnString格式：tableName_columnCode
        /// </summary>
        /// <param name="functionId">数据级别权限Id</param>
        /// <param name="sequence">获取权限键</param>
        /// <param name="tableName">表名</param>
        /// <returns>外协单号+menu76+4;内要分支+menu66+6</returns>
        public string SysUserDataRight(LoginUser loginUser, string functionId, string sequence, string tableName)
        {
           // Overload that also passes tableName, so the produced entries refer to that table.
           return processor.SysUserDataRight(loginUser, functionId, sequence, tableName);
        }
        #endregion
        #region 功能按钮权限
        /// <summary>
        /// 获得用户功能按钮权限数组
        /// </summary>
        /// <param name="loginUser"></param>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public List<MsOperateLib> UserOperateRight(LoginUser loginUser, string functionId)
        {
            return processor.UserOperateRight(loginUser, functionId);
        }
        #endregion
        #region  功能数据权限
        /// <summary>
        /// 根据用户功能级别权限获取数据权限
        /// columnString格式：tableName_columnCode
        /// </summary>
        /// <param name="pageUrl">数据级别权限页面URL</param>
        /// <param name="sequence">获取权限键</param>
        /// <returns>外协单号+menu76+4;内要分支+menu66+6</returns>
        public string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence)
        {
            // Keyed by page URL instead of function id. The URL must match the stored page path
            // exactly for the right set to be found.
            return processor.SysUserDataRightByPageUrl(loginUser, pageUrl, sequence);
        }
        /// <summary>
        /// 根据用户功能级别权限获取数据权限
        /// columnString格式：tableName_columnCode
        /// </summary>
        /// <param name="pageUrl">数据级别权限页面URL</param>
        /// <param name="sequence">获取权限键</param>
        /// <param name="tableName">表名数组列表</param>
        /// <returns>外协单号+menu76+4;内要分支+menu66+6</returns>
        public string SysUserDataRightByPageUrl(LoginUser loginUser, string pageUrl, string sequence, string tableName)
        {
            // tableName is documented as a table-name list but typed as a single string, so any
            // several-table form is whatever delimited text the processor accepts.
            return processor.SysUserDataRightByPageUrl(loginUser, pageUrl, sequence, tableName);
        }
        #endregion
        #endregion
        #region 机构数据权限
        /// <summary>
        /// 获取资产数据权限where语句
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetDataPrvForAsset(string userId)
        {
            // Returns the asset where statement for the given user id only, without menu or range
            // information.
            return processor.GetDataPrvForAsset(userId);
        }
        /// <summary>
        /// 获取资产任务数据权限where语句
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetDataPrvForOprateAsset(string tableName,string field, string userId)
        {
            // field names the column in tableName that the organisation restriction is applied to.
            return processor.GetDataPrvForOprateAsset(tableName, field, userId);
        }
        /// <summary>
        /// 获取采购单单据or生产任务单资产数据权限语句
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="orderNum"></param>
        /// <returns></returns>
        public string GetDataPrvForAsset( string menuId, string orderNum, string rangType, string rangStep)
        {
            // The second argument is named orderNum here but sits in the position the
            // five-argument overload uses for userId. Callers must pass arguments in this
            // positional order.
            return processor.GetDataPrvForAsset(menuId, orderNum, rangType, rangStep);
        }
        /// <summary>
        /// 获取采购单单据or生产任务单资产数据权限语句
        /// </summary>
        /// <param name="menuId"></param>
        /// <param name="userId"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string GetDataPrvForAsset(string menuId, string userId, string rangType, string rangeStep, string tableName)
        {
            // Differs from the four-argument overload only by tableName, which lets the processor
            // qualify the condition for that table.
            return processor.GetDataPrvForAsset(menuId, userId, rangType, rangeStep, tableName);
        }
        /// <summary>
        /// 获取资产任务数据权限where语句
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetDataPrvForOprateAsset(string tableName, string field, string menuId, string userId, string rangType, string rangeStep)
        {
            // Argument order differs from the three-argument overload: tableName and field come
            // first, then menuId, userId and the two range values.
            return processor.GetDataPrvForOprateAsset(tableName, field, menuId, userId, rangType, rangeStep);
        }
        #endregion

        #region 当前用户拥有的权限策略数据
        /// <summary>
        /// 缓存格式化数据
        /// </summary>
        /// <returns></returns>
        public List<DictLib> FormatRightInfo()
        {
            // Returns the formatted right data as a dictionary list used for caching, as the
            // summary states.
            return processor.FormatRightInfo();
        }
        /// <summary>
        /// 格式化权限数据(分类：菜单/功能/角色)
        /// </summary>
        /// <returns></returns>
        public DataSet DataRightDataSet()
        {
            // The DataSet groups the right data by menu, function and role, as the summary states.
            return processor.DataRightDataSet();
        }
        #endregion
        #region 获取不同类型菜单登陆、首页信息
        /// <summary>
        /// 获取不同类型菜单登陆、首页信息
        /// </summary>
        /// <param name="nameType"> 类型空/菜单/功能系统名称</param>
        /// <returns></returns>
        public string GetSystemDataRight(LoginUser loginUser, NameType nameType)
        {
            // nameType selects between an empty value, a menu or a function system name, and the
            // resulting login or home-page information depends on it.
            return processor.GetSystemDataRight(loginUser, nameType);
        }
        #endregion

        #region 功能
        #region 数据维护
        /// <summary>
        /// 保存功能
        /// </summary>
        /// <param name="msFunction"></param>
        /// <returns></returns>
       public  MsResult SaveFunction(MsFunction msFunction)
        {
            // Success or failure is reported through the returned MsResult, so callers must
            // inspect it rather than expect an exception.
            return processor.SaveFunction(msFunction);
        }
        /// <summary>
        /// 删除功能
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public MsResult DeleteFunction(string functionId)
        {
            // Deletion result is likewise returned in MsResult. Whether child functions block it
            // is decided by the processor. CheckIsHasChild lets callers test this first.
            return processor.DeleteFunction(functionId);
        }
        /// <summary>
        /// 根据ID获取功能信息
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public MsFunction GetMsFunctionById(string functionId)
        {
            return processor.GetMsFunctionById(functionId);
        }
        /// <summary>
        /// 检查是否包含子功能项
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public string CheckIsHasChild(string functionId)
        {
            // Returns a string rather than a bool, so callers compare against whatever value the
            // processor emits.
            return processor.CheckIsHasChild(functionId);
        }
        #endregion
        #region 查询菜单
        /// <summary>
        /// 获取功能数据
        /// </summary>
        /// <returns></returns>
        public DataSet FunctionDataSet()
        {
            return processor.FunctionDataSet();
        }
        /// <summary>
        /// 按TypeNumber获取功能数据
        /// </summary>
        /// <returns></returns>
        public DataSet FunctionDataSet(string TypeNumber)
        {
            return processor.FunctionDataSet(TypeNumber);
        }
        /// <summary>
        /// 查询菜单DataSet
        /// </summary>
        /// <returns></returns>
        public DataSet SelectFunctionDataSet()
        {
            return processor.SelectFunctionDataSet();
        }
        /// <summary>
        /// 下拉列表功能菜单
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public List<MsFunction> GetAllFunctionForDDL(string organId, string functionId)
        {
            return processor.GetAllFunctionForDDL(organId, functionId);
        }
        /// <summary>
        /// 验证菜单名称是否已存在
        /// </summary>
        /// <param name="functionId"></param>
        /// <param name="sFunctionName"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public bool CheckFunctionNameExist(string functionId, string sFunctionName, string sOrganId)
        {
            // functionId is passed along with the name, presumably so an existing record can be
            // excluded when it is edited. The check is scoped to sOrganId.
            return processor.CheckFunctionNameExist(functionId, sFunctionName, sOrganId);
        }
        /// <summary>
        /// 验证菜单路径是否已存在
        /// </summary>
        /// <param name="functionId"></param>
        /// <param name="sPagePath"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public bool CheckPagePathExist(string functionId, string sPagePath, string sOrganId)
        {
            // Path uniqueness is checked per organisation. It matters because page URLs are used
            // as lookup keys by the ByPageUrl methods.
            return processor.CheckPagePathExist(functionId, sPagePath, sOrganId);
        }
        /// <summary>
        /// 获取菜单名称
        /// </summary>
        /// <param name="sFunctionIdStr"></param>
        /// <returns></returns>
        public string GetFunctionNamesByIdStr(string sFunctionIdStr)
        {
            return processor.GetFunctionNamesByIdStr(sFunctionIdStr);
        }
        #endregion
        #endregion
        #region 按钮Operate部分

        /// <summary>
        /// 获取所有菜单按钮
        /// </summary>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public List<MsOperate> GetAllMsOperateList(string menuId)
        {
            return processor.GetAllMsOperateList(menuId);
        }
        /// <summary>
        /// 获取所有菜单信息
        /// </summary>
        /// <returns></returns>
        public List<MsFunction> GetAllMsFunction()
        {
            return processor.GetAllMsFunction();
        }
        /// <summary>
        /// 保存Operate
        /// </summary>
        /// <param name="msOperate"></param>
        /// <returns></returns>
        public  MsResult SaveOperate(MsOperate msOperate)
        {
            return processor.SaveOperate(msOperate);
        }
        /// <summary>
        /// 通过ID获取operate数据
        /// </summary>
        /// <param name="operateId"></param>
        /// <returns></returns>
        public MsOperate GetMsOperateById(string operateId)
        {
            return processor.GetMsOperateById(operateId);
        }
        /// <summary>
        /// 验证同一菜单中菜单按钮名称是否已存在
        /// </summary>
        /// <param name="functionId"></param>
        /// <param name="sOrganId"></param>
        /// <param name="sOPerateName"></param>
        /// <returns></returns>
        public bool CheckOperateNameExist(string operateId, string functionId, string sOPerateName, string sOrganId)
        {
            // Name uniqueness is scoped to one function within one organisation. operateId
            // identifies the record being edited.
            return processor.CheckOperateNameExist(operateId, functionId, sOPerateName, sOrganId);
        }
        /// <summary>
        /// 删除菜单按钮
        /// </summary>
        /// <param name="operateId"></param>
        /// <returns></returns>
        public MsResult DeleteOperate(string operateId)
        {
            return processor.DeleteOperate(operateId);
        }
        /// <summary>
        /// 根据菜单ID获取菜单权限信息
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public List<MsOperate> GetMsOperateListByFunId(string functionId)
        {
            return processor.GetMsOperateListByFunId(functionId);
        }
        #endregion
        #region 数据权限DataRight部分
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="msProductLine"></param>
        /// <returns></returns>
        public MsResult SaveDataRight(MsDataRight msProductLine)
        {
            return processor.SaveDataRight(msProductLine);
        }
        /// <summary>
        /// 得到产品数据权限
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public MsDataRight GetMsDataRightById(string productId)
        {
            return processor.GetMsDataRightById(productId);
        }
        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <param name="dataRightId"></param>
        /// <returns></returns>
        public MsResult DeleteDataRight(string dataRightId)
        {
            return processor.DeleteDataRight(dataRightId);
        }
        /// <summary>
        /// 根据产品类型读取数据权限
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public List<MsDataRight> GetMsDataRightListByProdId(string productId)
        {
            return processor.GetMsDataRightListByProdId(productId);
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="msDataRight"></param>
        /// <returns></returns>
        public MsResult SaveCombinationRight(MsCombinationRight msDataRight)
        {
            return processor.SaveCombinationRight(msDataRight);
        }
        /// <summary>
        /// 得到产品数据权限
        /// </summary>
        /// <param name="combinationRightId"></param>
        /// <returns></returns>
        public MsCombinationRight GetMsCombinationRightById(string combinationRightId)
        {
            return processor.GetMsCombinationRightById(combinationRightId);
        }
        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <param name="combinationRightId"></param>
        /// <returns></returns>
        public MsResult DeleteCombinationRight(string combinationRightId)
        {
            return processor.DeleteCombinationRight(combinationRightId);
        }
        /// <summary>
        /// 根据产品类型读取数据权限
        /// </summary>
        /// <param name="productLine"></param>
        /// <returns></returns>
        public List<MsCombinationRight> GetMsCombinationRightListById(string productLine)
        {
          return processor.GetMsCombinationRightListById(productLine);
        }
        /// <summary>
        /// 查询出组合数据权限
        /// </summary>
        /// <returns></returns>
        public DataSet GetCombinationRightData()
        {
          return processor.GetCombinationRightData();
        }
        /// <summary>
        /// 查询出组合权限
        /// </summary>
        /// <returns></returns>
        public List<DictLib>  GetCombinationRightDict()
        {
            return processor.GetCombinationRightDict();
        }
        /// <summary>
        /// 查询出所有组合权限
        /// </summary>
        /// <returns></returns>
        public  List<MsCombinationRight>  GetAllMsCombinationRightList()
        {
            return processor.GetAllMsCombinationRightList();
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="msDataRight"></param>
        /// <returns></returns>
        public MsResult SaveSelectRight(MsSelectRight msDataRight)
        {
            return processor.SaveSelectRight(msDataRight);
        }
        /// <summary>
        /// 得到产品数据权限
        /// </summary>
        /// <param name="selectRightId"></param>
        /// <returns></returns>
        public MsSelectRight GetMsSelectRightById(string selectRightId)
        {
            return processor.GetMsSelectRightById(selectRightId);
        }
        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <param name="selectRightId"></param>
        /// <param name="combinationRightId"></param>
        /// <returns></returns>
        public MsResult DeleteSelectRight(string selectRightId, string combinationRightId)
        {
            // Needs both ids, so a select right is removed in the context of its combination
            // right.
            return processor.DeleteSelectRight(selectRightId,combinationRightId);
        }
        /// <summary>
        /// 根据产品类型读取数据权限
        /// </summary>
        /// <param name="productLine"></param>
        /// <returns></returns>
        public List<MsSelectRight> GetMsSelectRightListByProdId(string productLine)
        {
            return processor.GetMsSelectRightListByProdId(productLine);
        }
        /// <summary>
        /// Returns the data rights belonging to one combination right as dictionary entries. The
        /// parameter name is spelled as shown.
        /// </summary>
        public List<DictLib> GetMsDataRightByCombineId(string combinatioinId)
        {
            return processor.GetMsDataRightByCombineId(combinatioinId);
        }

        /// <summary>
        /// 根据编号获得菜单类型
        /// </summary>
        /// <param name="rightCode"></param>
        /// <param name="combinationRight"></param>
        /// <returns></returns>
        public string GetRightTypeByRightCode(string rightCode, string combinationRight)
        {
            return processor.GetRightTypeByRightCode(rightCode, combinationRight);
        }
        /// <summary>
        /// 根据数据权限类型编号获得菜单路径
        /// </summary>
        /// <param name="dataRightId"></param>
        /// <returns></returns>
        public string GetRightPageById(string dataRightId)
        {
            return processor.GetRightPageById(dataRightId);
        }
        #endregion 数据权限DataRight部分

        #region 角色权限
        /// <summary>
        /// 角色菜单操作保存
        /// </summary>
        /// <param name="msRightRelation"></param>
        /// <returns></returns>
        public MsResult SaveRoleMenuRightFunction(MsRightRelation msRightRelation, string roleMenuIds)
        {
            // roleMenuIds travels as one string alongside the relation object. Its delimiter
            // format is defined by the processor.
            return processor.SaveRoleMenuRightFunction(msRightRelation,roleMenuIds);
        }
        /// <summary>
        /// 得到菜单的所有菜单按钮Operate
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public  List<MsRightRelation> GetAllOperateListByRoleMenuId(string roleId, string menuId)
        {
            return processor.GetAllOperateListByRoleMenuId(roleId, menuId);
        }
        /// <summary>
        /// 得到菜单的所有菜单权限关系表Right
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="menuId"></param>
        /// <returns></returns>
        public  List<MsRightRelation> GetAllRightListByRoleMenuId(string roleId, string menuId)
        {
            return  processor.GetAllRightListByRoleMenuId(roleId, menuId);
        }
        /// <summary>
        /// 获取角色菜单菜单按钮权限信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public Hashtable GetSetRoleMenuOperateInfo( string roleId)
        {
            return processor.GetSetRoleMenuOperateInfo(roleId);
        }
        /// <summary>
        /// 获取角色菜单菜单数据权限信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public  Hashtable GetSetRoleMenuRightInfo(string roleId)
        {
            return processor.GetSetRoleMenuRightInfo(roleId);
        }
        /// <summary>
        /// 角色功能保存
        /// </summary>
        /// <param name="msRightRelation"></param>
        /// <returns></returns>
        public MsResult SaveRoleFunction(MsRightRelation msRightRelation)
        {
            return processor.SaveRoleFunction(msRightRelation);
        }
        /// <summary>
        /// 得到菜单所有操作权限
        /// </summary>
        /// <param name="functionId"></param>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public List<MsRightRelation> GetAllOperateListByRoleFunctionId(string roleId, string functionId)
        {
            return processor.GetAllOperateListByRoleFunctionId(roleId, functionId);
        }
        /// <summary>
        /// 获取角色功能权限信息--菜单按钮
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public Hashtable GetOperateInfoByRoleId(string roleId)
        {
            return processor.GetOperateInfoByRoleId(roleId);
        }
        /// <summary>
        /// 得到菜单的所有菜单权限关系表Right
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public  List<MsRightRelation> GetAllRightListByRoleFunctionId(string roleId, string functionId)
        {
            return processor.GetAllRightListByRoleFunctionId(roleId, functionId);
        }
        /// <summary>
        /// 获取角色功能数据权限信息
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public Hashtable GetSetRoleFunctionRightInfo(string roleId)
        {
            return processor.GetSetRoleFunctionRightInfo(roleId);
        }
        /// <summary>
        /// Returns the default operations configured for a menu, selected by both menu id and
        /// function id.
        /// </summary>
        public  List<MsRightRelation> GetMenuDefaultOperateByMenuId(string menuId, string functionId)
        {
            return processor.GetMenuDefaultOperateByMenuId(menuId,functionId);
        }

        /// <summary>
        /// Returns the default operations of every menu in one call.
        /// </summary>
        public List<MsRightRelation> GetAllMenuDefaultOperate()
        {
            return processor.GetAllMenuDefaultOperate();
        }

        /// <summary>
        /// Stores a menu's default operation. The outcome is reported in MsResult, as with the
        /// other save methods.
        /// </summary>
        public MsResult SaveMenuDefaultOperate(MsRightRelation msRightRelation)
        {
            return processor.SaveMenuDefaultOperate(msRightRelation);
        }

        #endregion 角色权限
    }
}
