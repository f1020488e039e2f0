/*
 * Exposes user, department, position, organization, class, login and data-range services through
 * one class by forwarding each call to SysOrganInterface. Static methods call static members of
 * SysOrganInterface directly and need no instance. Instance methods go through the processor
 * field, which is created once per object; AddNew is the exception and creates a UserBLL per call.
 * No method adds validation, caching or exception handling, so arguments, nulls, return values and
 * exceptions are exactly those of the callee.
 */
using Callemex.Utils;
using System.Collections.Generic;
using Callemex.Message;
using System.Data;
using Callemex.SysOrgan;

namespace Callemex.Interface
{
    /// <summary>
    /// 组织机构接口模块
    /// </summary>
    public class SysCommonInterface
    {

        /// <summary>
        /// Created along with each SysCommonInterface and reused by all of its instance methods;
        /// the static methods never touch it.
        /// </summary>
        private SysOrganInterface processor = new SysOrganInterface();

        /// <summary>
        /// 根据编号串返回名称串
        /// </summary>
        /// <param name="sIdstr"></param>
        /// <param name="eNameType"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string GetNameStrByIdStr(string sIdstr, NameType eNameType, string separator)
        {
            // The three-argument overloads differ only in the type of the second argument
            // (NameType versus string), so the compiler picks the SysOrganInterface member with
            // the same signature.
            return SysOrganInterface.GetNameStrByIdStr(sIdstr, eNameType, separator);
        }

        /// <summary>
        /// 根据编号串返回名称串
        /// 范围设定功能使用，不够全面暂时保留
        /// </summary>
        /// <param name="sIdstr"></param>
        /// <param name="sType"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string GetNameStrByIdStr(string sIdstr, string sType, string separator)
        {
            // The string type is forwarded as is; this class does not map it to or from NameType.
            return SysOrganInterface.GetNameStrByIdStr(sIdstr, sType, separator);
        }

        /// <summary>
        /// 根据编号串返回名称串
        /// 范围设定功能使用
        /// </summary>
        /// <param name="sTableName"></param>
        /// <param name="sIdField"></param>
        /// <param name="sNameField"></param>
        /// <param name="sIdStr"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string GetNameStrByIdStr(string sTableName, string sIdField, string sNameField, string sIdStr, string separator)
        {
            // Lets the caller name the table and its id and name columns explicitly; all five
            // values are forwarded unchanged.
            return SysOrganInterface.GetNameStrByIdStr(sTableName, sIdField, sNameField, sIdStr, separator);
        }

        /// <summary>
        /// 根据范围类型和范围值返回用户Ids
        /// </summary>
        /// <param name="sRangeType"></param>
        /// <param name="sRangeIds"></param>
        /// <param name="sOrganId"></param>
        /// <returns></returns>
        public static string GetUserIdsByRangeType(string sRangeType, string sRangeIds, string sOrganId)
        {
            // Static, so it can be called without an instance; the range type, range ids and organ
            // id pass through unchanged.
            return SysOrganInterface.GetUserIdsByRangeType(sRangeType, sRangeIds, sOrganId);
        }

        /// <summary>
        /// 根据表名和方案编号返回范围设定的SQL读取串(User表只需要tableName即可返回结果，其他表需要加入tabId)
        /// 因为参数问题，特殊表名需要公开到接口服务中
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tabId"></param>
        /// <returns></returns>
        public static string GetPageDataRangeSQL(string tableName, string tabId)
        {
            // Returns whatever SQL text SysOrganInterface builds, so callers that embed it in
            // their own query depend on that text's format.
            return SysOrganInterface.GetPageDataRangeSQL(tableName, tabId);
        }

        /// <summary>
        /// 返回范围类型的中文描述
        /// </summary>
        /// <param name="rangeType"></param>
        /// <returns></returns>
        public static string GetRangeTypeDesc(string rangeType)
        {
            // A static pass-through; an unrecognized rangeType gets whatever SysOrganInterface
            // returns for it.
            return SysOrganInterface.GetRangeTypeDesc(rangeType);
        }

        /// <summary>
        /// 根据用户类型(用户，科室，单位)和用户id(数据库里的用户ID)获取用户信息（可批量)
        /// </summary>
        /// <param name="eNameType">用户类型(用户，科室，单位)</param>
        /// <param name="idString">用户ID(数据库里的用户ID)，多个用逗号隔开表示批量</param>
        /// <returns></returns>
        public List<MsUser> GetUserInfoByTypeId(NameType eNameType, string idString)
        {
            // idString is forwarded as one string, so any splitting of several ids happens in the
            // processor.
            return processor.GetUserInfoByTypeId(eNameType, idString);
        }

        /// <summary>
        /// 通过科室级别获取当前科室下的所有用户信息列表
        /// </summary>
        /// <param name="parentDeptId">科室级别</param>
        /// <returns>用户信息列表</returns>
        public List<MsUser> GetAllUserInfoByParentDeptId(string parentDeptId)
        {
            // parentDeptId is forwarded without a blank check.
            return processor.GetAllUserInfoByParentDeptId(parentDeptId);
        }

        /// <summary>
        /// 通过用户ID获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsUser GetUserInfoById(string userId)
        {
            return processor.GetUserInfoById(userId);
        }

        /// <summary>
        /// The multi-id counterpart of GetMsUserByUserId; the id string is forwarded as is.
        /// </summary>
        public List<MsUser> GetMsUserListByUserId(string userIds)
        {
            return processor.GetMsUserListByUserId(userIds);
        }


        /// <summary>
        /// 获得所有用户信息
        /// </summary>
        /// <returns></returns>
        public List<MsUser> GetAllUserInfo()
        {
            // Returns the processor's list directly, so changes a caller makes to it are not
            // isolated by this class.
            return processor.GetAllUserInfo();
        }

        /// <summary>
        /// 获得无科室用户信息
        /// </summary>
        /// <returns></returns>
        public List<MsUser> GetNoDeptUserInfo()
        {
            return processor.GetNoDeptUserInfo();
        }

        /// <summary>
        /// 根据用户的类型得到该类型的用户列表
        /// </summary>
        /// <param name="categoryCode">用户类型</param>
        /// <returns>用户列表</returns>
        public List<MsUser> GetUserListByCategoryCode(string categoryCode)
        {
            return processor.GetUserListByCategoryCode(categoryCode);
        }

        /// <summary>
        /// 根据用户的类型得到该类型的用户列表
        /// </summary>
        /// <param name="categoryCode">用户类型</param>
        /// <param name="number">用户人数</param>
        /// <returns>用户列表</returns>
        public List<MsUser> GetUserListByCategoryCode(string categoryCode,string number)
        {
            // number is a string, not an int, and reaches the processor without being parsed here.
            return processor.GetUserListByCategoryCode(categoryCode, number);
        }

        /// <summary>
        /// 修改用户密码
        /// 传入用户名及新密码修改
        /// ModifyPassword
        /// </summary>
        /// <param name="loginName">用户登录名</param>
        /// <param name="sNewPwd">新密码</param>
        /// <returns>bool</returns>
        public bool ModifyPassword(string loginName, string sNewPwd)
        {
            // The login name and the new password go to the processor unchanged; this class
            // transforms neither value.
            return processor.ModifyPassword(loginName, sNewPwd);
        }

        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="msUser"></param>
        /// <returns></returns>
        public MsResult AddNew(MsUser msUser)
        {
            // Unlike every other instance method, this one uses a new UserBLL on each call instead
            // of the shared processor.
            UserBLL userBLL = new UserBLL();
            return userBLL.AddNew(msUser);

        }

        /// <summary>
        /// 查询用户
        /// </summary>
        /// <param name="queryMsUser"></param>
        /// <returns></returns>
        public List<MsUser> GetQueryUserInfo(MsUser queryMsUser)
        {
            // GetQueryUserInfo has MsUser and string overloads, so passing a bare null is
            // ambiguous at compile time and needs a cast to pick one.
            return processor.GetQueryUserInfo(queryMsUser);
        }

        /// <summary>
        /// Takes the same MsUser query object as GetQueryUserInfo but forwards it to a different
        /// processor method.
        /// </summary>
        public List<MsUser> GetQueryUserInfoByDeptIdAndPosId(MsUser queryMsUser)
        {
            return processor.GetQueryUserInfoByDeptIdAndPosId(queryMsUser);
        }

        /// <summary>
        /// 获得指定用户信息
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<MsUser> GetQueryUserInfo(string strWhere)
        {
            // The string overload forwards caller-built condition text unchanged, so that text
            // must already suit the processor's query.
            return processor.GetQueryUserInfo(strWhere);
        }


        /// <summary>
        /// 获得科室信息
        /// </summary>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfo()
        {
            // GetAllDeptInfo has a parameterless overload plus MsQuery and string overloads;
            // passing null to the one-argument forms likewise needs a cast.
            return processor.GetAllDeptInfo();
        }

        /// <summary>
        /// 获取用户有权限的科室列表
        /// </summary>
        /// <param name="msquery">用户信息</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfo(MsQuery msquery)
        {
            return processor.GetAllDeptInfo(msquery);
        }
        /// <summary>
        /// 获得科室信息
        /// </summary>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfo(string pageUrl)
        {
            return processor.GetAllDeptInfo(pageUrl);
        }

        public List<MsDept> GetAllDeptInfoByLevel(string level)
        {
            // The one-argument level overload. The four-, five- and six-argument forms each add
            // trailing parameters and forward them in the same order.
            return processor.GetAllDeptInfoByLevel(level);
        }

        /// <summary>
        /// 获取指定级别的科室信息
        /// </summary>
        /// <param name="level">1为校级</param>
        /// <param name="isctrlUser">ZeroOrNot</param>
        /// <param name="categoryCode">CTRL_A1_10</param>
        /// <param name="deptName">科室名称</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName)
        {
            // isctrlUser and categoryCode are strings here and are forwarded unparsed.
            return processor.GetAllDeptInfoByLevel(level, isctrlUser, categoryCode, deptName);
        }

        /// <summary>
        /// 获取指定级别的科室信息
        /// </summary>
        /// <param name="level">1为校级</param>
        /// <param name="isctrlUser">ZeroOrNot</param>
        /// <param name="categoryCode">CTRL_A1_10</param>
        /// <param name="deptName">科室名称</param>
        /// <param name="pageUrl">页面标识</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl)
        {
            return processor.GetAllDeptInfoByLevel(level, isctrlUser, categoryCode, deptName, pageUrl);
        }

        /// <summary>
        /// 获取指定级别的科室信息
        /// </summary>
        /// <param name="level">1为校级</param>
        /// <param name="isctrlUser">ZeroOrNot</param>
        /// <param name="categoryCode">CTRL_A1_10</param>
        /// <param name="deptName">科室名称</param>
        /// <param name="pageUrl">页面标识</param>
        /// <param name="curDeptId">当前科室编号</param>
        /// <returns></returns>
        public List<MsDept> GetAllDeptInfoByLevel(string level, string isctrlUser, string categoryCode, string deptName, string pageUrl, string curDeptId)
        {
            // curDeptId is the only addition over the five-argument form.
            return processor.GetAllDeptInfoByLevel(level, isctrlUser, categoryCode, deptName, pageUrl, curDeptId);
        }

        /// <summary>
        /// 获得科室信息
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public MsDept GetDeptInfoById(string deptId)
        {
            // Id and code lookups call separate processor methods, and this wrapper never tries
            // one after the other.
            return processor.GetDeptInfoById(deptId);
        }
        /// <summary>
        /// 根据科室编码得到科室信息
        /// </summary>
        /// <param name="deptCode"></param>
        /// <returns></returns>
        public MsDept GetDeptInfoByCode(string deptCode)
        {
            return processor.GetDeptInfoByCode(deptCode);
        }

        /// <summary>
        /// 根据用户Ids获取用户所属科室信息集合
        /// </summary>
        /// <param name="userIdStr"></param>
        /// <returns></returns>
        public List<MsDept> GetDeptInfoByUserIds(string userIdStr)
        {
            // userIdStr is forwarded as a single string of ids.
            return processor.GetDeptInfoByUserIds(userIdStr);
        }

        /// <summary>
        /// 根据IDS取科室信息列表
        /// </summary>
        /// <param name="deptIdString">IDS逗号隔开</param>
        /// <returns></returns>
        public List<MsDept> GetDeptInfoByIds(string deptIdString)
        {
            return processor.GetDeptInfoByIds(deptIdString);
        }

        /// <summary>
        /// 获得科室信息
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public MsDept GetUpDeptById(string deptId)
        {
            return processor.GetUpDeptById(deptId);
        }

        /// <summary>
        /// 根据当前ID取获所有子节点的记录
        /// </summary>
        /// <param name="deptId">节点编号</param>
        /// <returns></returns>
        public List<MsDept> GetAllSubDeptInfoById(string deptId)
        {
            // Returns a list, whereas GetAllSubDeptsById further down returns a string for the
            // same id.
            return processor.GetAllSubDeptInfoById(deptId);
        }





        /// <summary>
        /// 根据用户ID获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsUser GetMsUserByUserId(string userId)
        {
            // GetMsUserByUserId and GetUserInfoById both take a user id and return MsUser but call
            // different processor methods, so their results are not guaranteed to match.
            return processor.GetMsUserByUserId(userId);
        }

        /// <summary>
        /// 根据用户Code获取用户信息
        /// </summary>
        /// <param name="userCode">用户code</param>
        /// <returns>用户信息</returns>
        public MsUser GetMsUserByUserCode(string userCode)
        {
            return processor.GetMsUserByUserCode(userCode);
        }

        /// <summary>
        /// 根据部门名称获得相应的记录
        /// </summary>
        /// <param name="deptName"></param>
        /// <returns></returns>
        public List<MsDept> GetDeptInfoByDeptName(string deptName)
        {
            // deptName is forwarded unchanged; any partial or exact matching is the processor's
            // choice.
            return processor.GetDeptInfoByDeptName(deptName);
        }



        /// <summary>
        /// 依条件查询部门信息
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        public List<MsDept> GetDeptInfoByWhere(string whereClause)
        {
            // whereClause is handed over unchanged, so it must already be valid for the
            // processor's query.
            return processor.GetDeptInfoByWhere(whereClause);
        }



        /// <summary>
        /// 获取所有职务信息
        /// </summary>
        /// <returns></returns>
        public List<MsPosition> GetAllPositionInfo()
        {
            // A parameterless pass-through that returns the processor's list as is.
            return processor.GetAllPositionInfo();
        }

        /// <summary>
        /// 通过职务编号查找某个职务明
        /// </summary>
        /// <param name="positionId"></param>
        /// <returns></returns>
        public MsPosition GetPositionInfoById(string positionId)
        {
            return processor.GetPositionInfoById(positionId);
        }

        /// <summary>
        /// 通过用户ID查找某个用户的职务信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsPosition GetPositionInfoByUserId(string userId)
        {
            return processor.GetPositionInfoByUserId(userId);
        }

        /// <summary>
        /// 根据Ids获取职务信息
        /// </summary>
        /// <param name="posIdString">IDS逗号隔开</param>
        /// <returns></returns>
        public List<MsPosition> GetPositionsInfoByIds(string posIdString)
        {
            // posIdString is forwarded as one string, in the same style as GetDeptInfoByIds.
            return processor.GetPositionsInfoByIds(posIdString);
        }

        /// <summary>
        /// 根据科室编号查询该科室所属的学校的信息
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        public MsOrgan GetOrganByDeptId(string deptId)
        {
            // Organization lookups by department and by user are independent calls; this class
            // does not combine them.
            return processor.GetOrganByDeptId(deptId);
        }

        /// <summary>
        /// 根据用户编号查询该科室所属的学校的信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsOrgan GetOrganByUserId(string userId)
        {
            return processor.GetOrganByUserId(userId);
        }



        /// <summary>
        /// 查询所有的班级编号
        /// </summary>
        /// <returns></returns>
        public List<MsClass> GetAllClassInfo()
        {
            // Class lookups follow the same pattern as the position lookups: all, by id, and by
            // user id.
            return processor.GetAllClassInfo();
        }

        /// <summary>
        /// 通过班级编号查询班级信息
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        public MsClass GetClassInfoById(string classId)
        {
            return processor.GetClassInfoById(classId);
        }

        /// <summary>
        /// 查找某个用户的班级信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public MsClass GetClassInfoByUserId(string userId)
        {
            return processor.GetClassInfoByUserId(userId);
        }


        /// <summary>
        /// 得到类别列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetCategoryList()
        {
            // Returns a DataSet rather than typed objects, so its table and column names come from
            // the processor.
            return processor.GetCategoryList();
        }

        /// <summary>
        /// 得到管理区的列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetSavePlaceList()
        {
            // Also a DataSet, returned untouched.
            return processor.GetSavePlaceList();
        }

        /// <summary>
        /// 内网用的验证用户登录BLL接口
        /// </summary>
        /// <param name="sLoginName">登录用户名</param>
        /// <param name="sPassWord">登录密码</param>
        /// <param name="sEpass">是否验证密码()</param>
        /// <returns>验证用户登录(验证用户登录是否成功，1：成功，0：不成功。并且返回用户名、用户ID 、用户类型,用户科室所属学校ID,用户科室ID)</returns>
        public List<string> VerifyUserLoginInfo(string sLoginName, string sPassWord, string sEpass)
        {
            // Returns the processor's list of strings unchanged, with element positions defined
            // there; sEpass is a string, not a bool.
            return processor.VerifyUserLoginInfo(sLoginName, sPassWord, sEpass);

        }

        /// <summary>
        /// 检查登录用户密码是否过期
        /// 根据域账号查询用户表，根据用户当前登录日期和密码设置日期比较，
        /// 如果过期返回true，提示密码已经过期不允许登录或返回错误信息
        /// </summary>
        /// <param name="loginUserName">域账号</param>
        /// <returns>bool</returns>
        public bool InefficacyPassword(string loginUserName)
        {
            // The processor's bool is returned as is; no date comparison happens in this class.
            return processor.InefficacyPassword(loginUserName);
        }

        /// <summary>
        /// 内网用的获取登录用户Session接口
        /// </summary>
        /// <param name="sUserId">登录用户ID</param>
        /// <param name="sUserType">登录用户类型</param>
        /// <returns>验证用户登录(验证用户登录是否成功，1：成功，0：不成功。并且返回用户名、用户ID 、用户类型,用户科室所属学校ID,用户科室ID)</returns>
        public string GetLoginUserSessionInfo(string sUserId, string sUserType)
        {
            // Returns the processor's string without parsing it.
            return processor.GetLoginUserSessionInfo(sUserId, sUserType);
        }

        /// <summary>
        /// 获取登录用户的角色
        /// </summary>
        /// <param name="sUserId">用户ID</param>
        /// <param name="sUserType">用户类型</param>
        /// <param name="sOrganId">登录单位ID</param>
        /// <returns>获取登录用户的角色</returns>
        public string GetRoleIdsByUserId(string sUserId, string sUserType, string sOrganId)
        {
            // Both GetRoleIdsByUserId overloads return the processor's string unchanged.
            return processor.GetRoleIdsByUserId(sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 获取登录用户的角色
        /// </summary>
        /// <param name="loginUser">LoginUser</param>
        /// <returns>获取登录用户的角色</returns>
        public string GetRoleIdsByUserId(Callemex.Message.LoginUser loginUser)
        {
            // Takes a whole LoginUser as an alternative to passing the user id, user type and
            // organ id separately.
            return processor.GetRoleIdsByUserId(loginUser);
        }

        /// <summary>
        /// 获取某个部门及下属同级部门对象集合
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns>部门对象集合</returns>
        public DataSet GetDistrictDeptTableById(string deptId)
        {
            // Both district methods return DataSets straight from the processor.
            return processor.GetDistrictDeptTableById(deptId);
        }

        /// <summary>
        /// 获取某个部门及下属同级部门对象和用户对象集合
        /// </summary>
        /// <param name="deptId">部门ID</param>
        /// <returns>部门对象和用户对象集合</returns>
        public DataSet GetDistrictDeptUserTableById(string deptId)
        {
            return processor.GetDistrictDeptUserTableById(deptId);
        }

        /// <summary>
        /// 获取所有的子级数据
        /// </summary>
        /// <param name="deptId">当前ID</param>
        /// <returns>返回所有的子级数据(','分隔字符串)</returns>
        public string GetAllSubDeptsById(string deptId)
        {
            // The GetAllSubDeptsById and GetAllSubDeptsByIdAndLevel overloads all return a single
            // string built by the processor.
            return processor.GetAllSubDeptsById(deptId);
        }

        /// <summary>
        /// 获取所有的子级数据
        /// </summary>
        /// <param name="deptId">当前ID</param>
        /// <param name="deptName">科室名称</param>
        /// <returns>返回所有的子级数据(','分隔字符串)</returns>
        public string GetAllSubDeptsById(string deptId, string deptName)
        {
            return processor.GetAllSubDeptsById(deptId, deptName);
        }

        /// <summary>
        /// 获取所有的子级数据
        /// </summary>
        /// <param name="deptId">当前ID</param>
        /// <param name="level">科室级别</param>
        /// <returns>返回所有的子级数据(','分隔字符串)</returns>
        public string GetAllSubDeptsByIdAndLevel(string deptId, string level)
        {
            return processor.GetAllSubDeptsByIdAndLevel(deptId, level);
        }

        /// <summary>
        /// 获取所有的子级数据
        /// </summary>
        /// <param name="deptId">当前ID</param>
        /// <param name="level">科室级别</param>
        /// <param name="isctrlUser">是否控制用户范围</param>
        /// <param name="categoryCode">科室类别</param>
        /// <param name="deptName">科室名称</param>
        /// <returns>返回所有的子级数据(','分隔字符串)</returns>
        public string GetAllSubDeptsByIdAndLevel(string deptId, string level, string isctrlUser, string categoryCode, string deptName)
        {
            // Forwards all five arguments in the order received.
            return processor.GetAllSubDeptsByIdAndLevel(deptId, level, isctrlUser, categoryCode, deptName);
        }

        /// <summary>
        ///科室列表(显示下属子级科室信息)
        /// </summary>
        /// <param name="id">科室编号</param>
        /// <param name="level">科室等级</param>
        /// <returns>获取科室列表</returns>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level)
        {
            // These overloads forward two, four or five arguments; each longer form adds deptName,
            // pageUrl and then hidDeptId.
            return processor.GetFistSubDeptInfoByIDInLevel(id, level);
        }

        /// <summary>
        /// 科室列表(显示下属子级科室信息)
        /// </summary>
        /// <param name="id">科室编号</param>
        /// <param name="level">科室等级</param>
        /// <param name="deptName">科室名称</param>
        /// <param name="pageUrl">页面路径</param>
        /// <returns>获取科室列表</returns>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl)
        {
            return processor.GetFistSubDeptInfoByIDInLevel(id, level, deptName, pageUrl);
        }

        /// <summary>
        /// 科室列表(显示下属子级科室信息)
        /// </summary>
        /// <param name="id">科室编号</param>
        /// <param name="level">科室等级</param>
        /// <param name="deptName">科室列表</param>
        /// <param name="pageUrl">页面路径</param>
        /// <param name="hidDeptId">当前科室ID</param>
        /// <returns>获取科室列表</returns>
        public List<MsDept> GetFistSubDeptInfoByIDInLevel(string id, string level, string deptName, string pageUrl, string hidDeptId)
        {
            return processor.GetFistSubDeptInfoByIDInLevel(id, level, deptName, pageUrl, hidDeptId);
        }

        /// <summary>
        /// 科室列表(显示下属子级科室信息)
        /// </summary>
        /// <param name="id">科室编号</param>
        /// <returns>获取科室列表</returns>
        public List<MsDept> GetFistSubDeptInfoById(string id)
        {
            // The single-argument form; the MsQuery overload below passes the query object along
            // with the id.
            return processor.GetFistSubDeptInfoById(id);
        }

        /// <summary>
        /// 科室列表(显示下属子级科室信息)
        /// </summary>
        /// <param name="id">科室编号</param>
        /// <param name="msquery">用户信息</param>
        /// <returns>获取科室列表</returns>
        public List<MsDept> GetFistSubDeptInfoById(string id, MsQuery msquery)
        {
            return processor.GetFistSubDeptInfoById(id, msquery);
        }
    }
}
