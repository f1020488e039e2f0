using System.Collections.Generic;
using Callemex.Message;
using System.Data;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 用户接口
    /// </summary>
    public interface IUser
    {
        /// <summary>
        /// 根据查询条件查询用户信息
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="effect"></param>
        /// <param name="whereXML"></param>
        /// <returns></returns>
        List<MsUser> GetAllUsersByWhereXML(string organId, string effect, string whereXML);

        /// <summary>
        /// 根据查询条件查询用户信息
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="effect"></param>
        /// <param name="whereXML"></param>
        /// <returns></returns>
        string GetAllUsersByWhereXMLSQL(string organId, string effect, string whereXML);

        /// <summary>
        /// 根据查询条件查询用户信息
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="effect"></param>
        /// <param name="whereXML"></param>
        /// <returns></returns>
        string GetAllUsersByWhereXMLSQLCS(string organId, string effect, string whereXML);

        /// <summary>
        /// 根据条件查询用户（权限过滤）
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="effect"></param>
        /// <param name="menuId"></param>
        /// <param name="whereXML"></param>
        /// <returns></returns>
        List<MsUser> GetAllUsersByWhereXML(string organId, string effect, string menuId, string whereXML);
     
        /// <summary>
        /// 删除用户，若为超级用户则无删除权限，
        /// 若是公司管理员，则具有改公司下除系统管理员的所有权限，
        /// 若不是,则具有，该公司所对应部门下的所有管理权限,
        /// 将该用户从在线用户集合中删除，使其无法登陆
        /// </summary>
        /// <param name="sUserId">被删除的用户id</param>
        /// <returns></returns>
        MsResult Delete(string sUserId);

        /// <summary>
        /// 逻辑删除一个用户
        /// </summary>
        /// <param name="sUserId">用户id</param>
        /// <returns></returns>
        MsResult DeleteSingle(string sUserId);

        /// <summary>
        /// 恢复用户状态
        /// </summary>
        /// <param name="sUserId">用户id</param>
        /// <returns></returns>
        MsResult Resume(string sUserId);

        /// <summary>
        /// 删除用户,若为管理员则无删除权限,若是公司管理员，则具有改公司下除系统管理员的所有权限，若不是,则具有，该公司所对应部门下的所有管理权限
        /// </summary>
        /// <param name="sUserIds">用户id集合,eg:userid1,userid2,userid3</param>
        /// <returns></returns>
        MsResult BatDelete(string sUserIds);

        /// <summary>
        /// 批量修改用户
        /// 1，该用户必须具备修改被修改的用户数据的权限，被修改的用户的数据权限必须小于或等于操作者用户
        /// </summary>
        /// <param name="msUser"></param>
        /// <returns></returns>
        MsResult BatchEdit(MsUser msUser);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="sUserIds"></param>
        /// <returns></returns>
        MsResult BatchDelete(string sUserIds);

        /// <summary>
        /// 检验用户登录名是否被使用
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sULgName"></param>
        /// <returns></returns>
        MsResult CheckLoginNameExist(string sUserId, string sULgName);

        /// <summary>
        /// 新增用户
        /// </summary>
        /// <param name="oUser"></param>
        /// <returns></returns>
        MsResult AddNew(MsUser oUser);

        /// <summary>
        /// 修改用户
        /// </summary>
        /// <param name="oUser"></param>
        /// <returns></returns>
        MsResult Update(MsUser oUser);

        /// <summary>
        /// 批量重置用户密码
        /// 1，该用户必须具备修改被修改的用户数据的权限，被修改的用户的数据权限必须小于或等于操作者用户
        /// 2, 数据权限的划分，首先，所有修改必须是该公司管理员的操作，其次，如果该被操作用户若是本公司人员，则操作者必须是拥有系统管理 权限的人，否则，则操作者必须是拥有该部门或者以上权限的人
        /// </summary>
        /// <param name="sUserIds"></param>
        /// <returns></returns>
        MsResult ResumeDefaultPwd(string sUserIds);

        /// <summary>
        /// 验证用户密码是否正确
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sUserType"></param>
        /// <param name="sOriginPwd"></param>
        /// <returns></returns>
        bool CheckUserPassWord(string sUserId, string sUserType, string sOriginPwd);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sNewPwd"></param>
        /// <returns></returns>
        bool ModifyPwd(string sUserId, string sNewPwd);

        /// <summary>
        /// 修改admin用户密码
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sNewPwd"></param>
        /// <returns></returns>
        bool ModifyAdminPwd(string sUserId, string sNewPwd);

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sUserId"></param>
        /// <returns></returns>
        bool MoveUp(string sUserId);

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sUserId"></param>
        /// <returns></returns>
        bool MoveDown(string sUserId);

        /// <summary>
        /// Checks a password by login name rather than by user id and type.
        /// </summary>
        bool CheckUserPassWord(string loginName, string sOriginPwd);

        /// <summary>
        /// Sets a new password for the given login name.
        /// </summary>
        bool ModifyPassword(string loginName, string sNewPwd);

        /// <summary>
        /// Compares a new password with its repeat for the given login name.
        /// </summary>
        bool CheckedUseNewPwd(string loginName, string sNewPwd, string repeat);

        #region  combine query
        /// <summary>
        /// 返回一个dataset对象用于列表的生成
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="effect"></param>
        /// <param name="menuId"></param>
        /// <param name="whereXML"></param>
        /// <returns></returns>
        DataSet GetUserInfo(string organId, string effect, string menuId, string whereXML);

        /// <summary>
        /// 获取列表信息图片中文
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="effect"></param>
        /// <param name="menuId"></param>
        /// <param name="whereXML"></param>
        /// <returns></returns>
        DataSet GetUserInfoChineseHeader(string organId, string effect, string menuId, string whereXML);
        #endregion

        /// <summary>
        /// 判断人员是否有上传图片
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        bool IsHasImage(string userId);

        /// <summary>
        /// 根据人员ID集合获取人员集合
        /// </summary>
        /// <param name="sUserIds"></param>
        /// <returns></returns>
        string GetUsersXMLByIds(string sUserIds);

        /// <summary>
        /// 根据人员ID，人员类型，获取人员角色IDS
        /// </summary>
        /// <param name="sUserId">人员ID</param>
        /// <param name="sUserType">人员类型</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns></returns>
        string GetRoleIdsByUserId(string sUserId, string sUserType,string sOrganId);

        /// <summary>
        /// 根据人员ID，获取人员角色IDS
        /// </summary>
        /// <param name="msUser"></param>
        /// <returns></returns>
        string GetRoleIdsByUserId(LoginUser msUser);

        /// <summary>
        /// 根据姓名模糊查询人员信息字符
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType"></param>
        /// <returns></returns>
        string GetUserXMLByName(string queryName, string sMatchType);

        /// <summary>
        /// 根据条件动态查询用户
        /// </summary>
        /// <param name="sOrganId"></param>
        /// <param name="sEffect"></param>
        /// <param name="sWhereClause"></param>
        /// <returns></returns>
        string GetAllUsersByWhereSQL(string sOrganId, string sEffect, string sWhereClause);

        /// <summary>
        /// 验证登陆信息
        /// </summary>
        /// <param name="sLoginName"></param>
        /// <param name="sPassWord"></param>
        /// <param name="sEpass"></param>
        /// <returns></returns>
        List<string> VerifyUserLoginInfo(string sLoginName, string sPassWord, string sEpass);

        /// <summary>
        /// 登陆密码失效
        /// </summary>
        bool InefficacyPassword(string loginUserName);
        /// <summary>
        /// 从数据库获取已登陆用户信息
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sUserType"></param>
        /// <returns></returns>
        string GetLoginUserSessionInfo(string sUserId, string sUserType);
    }
}
