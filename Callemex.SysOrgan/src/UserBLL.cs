/*
 * Presents user-management operations, from filtered lookups and record changes to password
 * handling, login verification and role lookup, each forwarded to an IUser implementation loaded
 * by name at construction. The class holds no state beyond that reference and adds no logic, so
 * behaviour, validation and error reporting all come from the loaded type. Several pairs of
 * methods look alike but call different IUser members, so they are not interchangeable.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 用户管理模块
    /// </summary>
    public class UserBLL
    {
        /// <summary>
        /// The single collaborator, assigned in the constructor; all methods depend on it being a
        /// live IUser.
        /// </summary>
        IUser processor;

        public UserBLL()
        {
            //这是一个通用的方法dll文件名加上实现dll中的接口的类名
            string DllName = "Callemex.SysOrgan.dll";
            // Matched by string at run time; the created object must implement IUser or the cast
            // throws InvalidCastException.
            string ClassName = "Callemex.SysOrgan.User";
            //ImportComponentType为类名是从dll动态加载则设为2,直接调用则设为1
            processor = (IUser)Factory.CreateObject(DllName, ClassName, ImportComponentType.DotNetDll);
        }

     
        /// <summary>
        /// 根据条件XML返回结果
        /// </summary>
        public List<MsUser> GetAllUsersByWhereXML(string organId, string effect, string whereXML)
        {
            // The four-argument overload below inserts a menuId before whereXML; passing arguments
            // positionally in the wrong order still compiles, since all are strings.
            return processor.GetAllUsersByWhereXML(organId, effect,whereXML);
        }

        /// <summary>
        /// 根据条件XML返回结果（不经过用户授权）
        /// </summary>
        public string GetAllUsersByWhereXMLSQL(string organId, string effect, string whereXML)
        {
            // Returns a string rather than a user list; whatever it contains is produced entirely
            // by the implementation.
            return processor.GetAllUsersByWhereXMLSQL(organId, effect, whereXML);
        }

        /// <summary>
        /// 根据过滤人员条件获取过滤后的人员Id的拼接SQL格式
        /// </summary>
        public string GetAllUsersByWhereXMLSQLCS(string organId, string effect, string whereXML)
        {
            return processor.GetAllUsersByWhereXMLSQLCS(organId, effect, whereXML);
        }

        /// <summary>
        /// 根据条件XML返回结果(根据菜单信息确定查询范围)
        /// </summary>
        public List<MsUser> GetAllUsersByWhereXML(string organId, string effect, string menuId, string whereXML)
        {
            return processor.GetAllUsersByWhereXML(organId, effect, menuId, whereXML);
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        public MsResult Delete(string sUserId)
        {
            // Delete and DeleteSingle forward to separate IUser members, so switching between them
            // changes which implementation code runs.
            return processor.Delete(sUserId);
        }
        /// <summary>
        /// 单个删除用户
        /// </summary>
        public MsResult DeleteSingle(string sUserId)
        {
            return processor.DeleteSingle(sUserId);
        }

        /// <summary>
        /// 恢复用户
        /// </summary>
        public MsResult Resume(string sUserId)
        {
            return processor.Resume(sUserId);
        }
        /// <summary>
        /// BatDelete and BatchDelete also reach different IUser members even though both take a
        /// user ID string.
        /// </summary>
        public MsResult BatDelete(string sUserIds)
        {
            return processor.BatDelete(sUserIds);
        }
        public MsResult BatchEdit(MsUser msUser)
        {
            // The whole MsUser is handed over; which of its fields are applied is up to the
            // implementation.
            return processor.BatchEdit(msUser);
        }


        /// <summary>
        /// 批量删除用户
        /// </summary>
        public MsResult BatchDelete(string sUserIds)
        {
            return processor.BatchDelete(sUserIds);
        }

        /// <summary>
        /// 检查用户登录名是否已经存在
        /// </summary>
        /// <param name="sUserId">用户ID</param>
        /// <param name="sULgName">用户需要检查的登录名</param>
        public MsResult CheckLoginNameExist(string sUserId, string sULgName)
        {
            // Returns an MsResult rather than a bool, so callers read its fields for the outcome.
            return processor.CheckLoginNameExist(sUserId, sULgName);
        }
        
        public MsResult AddNew(MsUser oUser)
        {
            return processor.AddNew(oUser);
        }

        public MsResult Update(MsUser oUser)
        {
            return processor.Update(oUser);
        }

        /// <summary>
        /// 恢复默认密码
        /// </summary>
        public MsResult ResumeDefaultPwd(string sUserIds)
        {
            // sUserIds is passed as one string; any splitting is done by the implementation.
            return processor.ResumeDefaultPwd(sUserIds);
        }

        /// <summary>
        /// 检查当前登录用户的密码是否正确
        /// </summary>
        /// <param name="sOriginPwd">上次输入的密码</param>
        public bool CheckUserPassWord(string sUserId,string sUserType,string sOriginPwd)
        {
            // This overload identifies the user by ID and user type; the two-argument overload
            // further down works by login name instead.
            return processor.CheckUserPassWord(sUserId,sUserType,sOriginPwd);
        }

        /// <summary>
        /// 用户修改自己的密码
        /// </summary>
        public bool ModifyPwd(string sUserId,string sNewPwd)
        {
            // ModifyPwd takes a user ID while ModifyPassword below takes a login name; each
            // forwards to its own IUser member.
            return processor.ModifyPwd(sUserId, sNewPwd);
        }

        /// <summary>
        /// 修改系统管理员的密码
        /// </summary>
        public bool ModifyAdminPwd(string sUserId, string sNewPwd)
        {
            return processor.ModifyAdminPwd(sUserId, sNewPwd);
        }

        public bool MoveUp(string sUserId)
        {
            // MoveUp and MoveDown return the implementation's boolean directly.
            return processor.MoveUp(sUserId);
        }

        public bool MoveDown(string sUserId)
        {
            return processor.MoveDown(sUserId);
        }


        /// <summary>
        /// 使用户密码失效
        /// </summary>
        /// <param name="loginUserName">用户名</param>
        public bool InefficacyPassword(string loginUserName)
        {
            return processor.InefficacyPassword(loginUserName);
        }


        /// <summary>
        /// 验证当前登录用户账号密码是否填写正确
        /// </summary>
        /// <param name="sLoginName">用户账号</param>
        /// <param name="sPassWord">用户密码</param>
        /// <param name="sEpass">企业密码</param>
        /// <returns>验证结果集，包括验证结果和常规用户对象</returns>
        public List<string> VerifyUserLoginInfo(string sLoginName, string sPassWord, string sEpass)
        {
            // The list layout is defined by the implementation; this method does not inspect or
            // reorder it.
            return processor.VerifyUserLoginInfo(sLoginName, sPassWord, sEpass);
        }


        /// <summary>
        /// 根据当前用户获取登录用户集SESSION信息
        /// </summary>
        public string GetLoginUserSessionInfo(string sUserId, string sUserType)
        {
            // Takes the same user ID and type pair as the three-argument CheckUserPassWord.
            return processor.GetLoginUserSessionInfo(sUserId, sUserType);
        }

        public string GetInfoXML()
        {
            return "";
        }

        /// <summary>
        /// 核查用户账号密码是否正确
        /// </summary>
        /// <param name="loginName">用户名</param>
        /// <param name="sOriginPwd">用户输入的密码</param>
        public bool CheckUserPassWord(string loginName, string sOriginPwd)
        {
            return processor.CheckUserPassWord(loginName, sOriginPwd);
        }

        /// <summary>
        /// 用户修改密码
        /// </summary>
        /// <param name="loginName">用户名</param>
        /// <param name="sNewPwd">新密码</param>
        public bool ModifyPassword(string loginName, string sNewPwd)
        {
            return processor.ModifyPassword(loginName, sNewPwd);
        }

        /// <summary>
        /// 验证用户新密码是否已使用过
        /// </summary>
        /// <param name="loginName">用户名</param>
        /// <param name="sNewPwd">新密码</param>
        /// <param name="repeat">原密码</param>
        public bool CheckedUseNewPwd(string loginName, string sNewPwd, string repeat)
        {
            // All three strings go through in the order login name, new password, repeat.
            return processor.CheckedUseNewPwd(loginName, sNewPwd, repeat);
        }

        /// <summary>
        /// 导出人员登录权限对应表
        /// </summary>
        public DataSet GetUserInfo(string organId, string effect, string menuId, string whereXML)
        {
            // The two export methods take the same four filter arguments in the same order and
            // return the DataSet unchanged.
            return processor.GetUserInfo(organId, effect, menuId, whereXML);
        }
        /// <summary>
        /// 导出人员对应表（中文表头）
        /// </summary>
        public DataSet GetUserInfoChineseHeader(string organId, string effect, string menuId, string whereXML)
        {
            return processor.GetUserInfoChineseHeader(organId, effect,menuId, whereXML);
        }

        public bool IsHasImage(string userId)
        {
            return processor.IsHasImage(userId);
        }
        /// <summary>
        /// 根据用户ID查找用户，使用XML返回
        /// </summary>
        public string GetUsersXMLByIds(string sUserIds)
        {
            return processor.GetUsersXMLByIds(sUserIds);
        }

        /// <summary>
        /// 返回所有匹配查询条件的管理人员，以XML返回结果
        /// </summary>
        public string GetUserXMLByName(string queryName, string sMatchType)
        {
            return processor.GetUserXMLByName(queryName, sMatchType);
        }

        /// <summary>
        /// 通过机构条件和过滤查询条件返回管理人员SQL
        /// </summary>
        public string GetAllUsersByWhereSQL(string sOrganId, string sEffect, string sWhereClause)
        {
            // sWhereClause is forwarded as text, unlike the XML filters taken by
            // GetAllUsersByWhereXML.
            return processor.GetAllUsersByWhereSQL(sOrganId, sEffect, sWhereClause);
        }

        /// <summary>
        /// 获得某个用户的角色ID列表，用逗号分开
        /// </summary>
        public string GetRoleIdsByUserId(string sUserId,string sUserType,string sOrganId)
        {
            // This overload takes ID, type and organ separately, the next takes a LoginUser
            // object; both return the implementation's string.
            return processor.GetRoleIdsByUserId(sUserId, sUserType, sOrganId);
        }

        /// <summary>
        /// 获得某个用户的角色ID列表，用逗号分开，支持多兼
        /// </summary>
        public string GetRoleIdsByUserId(LoginUser msUser)
        {
            return processor.GetRoleIdsByUserId(msUser);
        }

    }
}
