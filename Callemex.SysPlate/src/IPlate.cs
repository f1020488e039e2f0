using System.Data;
using System.Collections.Generic;

using Callemex.Message;

namespace Callemex.SysPlate
{
    /// <summary>
    /// Contract for home-page portal blocks, organisation default and per-user layouts, and custom
    /// display fields; implementations are selected by callers through this interface.
    /// </summary>
    public interface IPlate
    {
        #region 版块维护
        /// <summary>
        /// 获取版块列表
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="whereXML"></param>
        /// <returns></returns>
        List<MsPlate> GetPlatesByWhere(string organId, string whereXML);

        /// <summary>
        /// 删除版块
        /// </summary>
        /// <param name="keyIdArray"></param>
        /// <returns></returns>
        bool Delete(string keyIdArray);

        /// <summary>
        /// 设置效果--显示或者不显示
        /// </summary>
        /// <param name="keyIdArray"></param>
        /// <param name="effect"></param>
        /// <returns></returns>
        bool SetEffectStatus(string keyIdArray, string effect);

        /// <summary>
        /// 获取版块模型
        /// </summary>
        /// <param name="plateId"></param>
        /// <returns></returns>
        MsPlate GetPlateObject(string plateId);

        /// <summary>
        /// 保存版块
        /// </summary>
        /// <param name="msPlate"></param>
        /// <returns></returns>
        string Save(MsPlate msPlate);

        /// <summary>
        /// 获取所有系统模块信息
        /// </summary>
        /// <returns></returns>
        List<DictLib> GetAllSysPlateDicts();
        #endregion

        #region 模板设置
        /// <summary>
        /// 产品布局列表
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        DataSet GetSysLayOutList(string organId);

        /// <summary>
        /// 是否存在默认版式
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        bool IsExistDefLayOut(string organId);

        /// <summary>
        /// 将版式设置为默认版式
        /// </summary>
        /// <param name="layoutRecId"></param>
        /// <returns></returns>
        List<string> SetDefLayOut(string layoutRecId);

        /// <summary>
        /// 获取系统版块配置模型
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        MsLayOut GetSysLayOutObject(string organId, string userId);

        /// <summary>
        /// 获取系统版块配置模型
        /// </summary>
        /// <param name="layoutRecId"></param>
        /// <returns></returns>
        MsLayOut GetSysLayOutObjById(string layoutRecId);

        /// <summary>
        /// 获取用户的产品模板配置模型
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        MsLayOut GetUserLayOutObject(string userId);

        /// <summary>
        /// 将系统版块配置拷贝到当前用户中
        /// </summary>
        /// <param name="msLayOut"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        bool CopySysLayOutToUser(MsLayOut msLayOut, LoginUser loginUser);

        /// <summary>
        /// 获取当前组织下的所有版块配置
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        List<DictLib> GetAllPlateDicts(string organId);

        /// <summary>
        /// 获取未在布局区的系统版块字典集
        /// </summary>
        /// <param name="layoutRecId"></param>
        /// <param name="organId"></param>
        List<DictLib> GetSysUnSelPlateDicts(string layoutRecId, string organId);

        /// <summary>
        /// 获取未在布局区的版块字典集
        /// </summary>
        /// <param name="msLayOut"></param>
        /// <returns></returns>
        List<DictLib> GetUnSelPlateDict(MsLayOut msLayOut);

        /// <summary>
        /// 在响应的位置添加的版块
        /// </summary>
        /// <param name="msLayOut"></param>
        /// <param name="cellIndex"></param>
        /// <returns></returns>
        List<DictLib> GetSelPlateDict(MsLayOut msLayOut, string cellIndex);

        /// <summary>
        /// 获取用户未在布局区的的版块字典集
        /// </summary>
        /// <param name="msLayOut"></param>
        /// <param name="logninUser"></param>
        List<DictLib> GetUserUnSelPlateDicts(MsLayOut msLayOut, LoginUser logninUser);

        /// <summary>
        /// 保存模板布局
        /// </summary>
        /// <param name="msLayOut"></param>
        /// <returns></returns>
        List<string> SaveLayOut(MsLayOut msLayOut);

        /// <summary>
        /// 删除系统布局
        /// </summary>
        /// <param name="layoutRecId"></param>
        /// <returns></returns>
        List<string> DeleteSysLayOut(string layoutRecId);
        #endregion

        #region 属性设置
        /// <summary>
        /// 删除属性
        /// </summary>
        /// <param name="attributeId"></param>
        /// <returns></returns>
        List<string> DeleteAttribute(string attributeId);

        /// <summary>
        /// 获取用户的版块设置的根层次
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        MsLayOut GetUserLayOut(string userId);

        /// <summary>
        /// 获取当前组织配置的布局模型
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        MsLayOut GetLayOutFromSys(string organId, string userId);

        /// <summary>
        /// 拷贝系统层次到用户
        /// </summary>
        /// <param name="organId"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        MsLayOut CopySysLayOutToUser(string organId, LoginUser loginUser);

        /// <summary>
        /// 获取所有系统自定义字段
        /// </summary>
        /// <returns></returns>
        DataSet GetStyleAttributes();

        /// <summary>
        /// 设置属性的显示状态
        /// </summary>
        /// <param name="attrId"></param>
        /// <param name="curShowStatus"></param>
        /// <returns></returns>
        List<string> SetAttrShowStatus(string attrId, string curShowStatus);

        /// <summary>
        /// 获取属性信息
        /// </summary>
        /// <param name="attrId"></param>
        /// <returns></returns>
        MsStyleAttr GetAttrObject(string attrId);

        /// <summary>
        /// 构建系统属性的编码
        /// </summary>
        /// <returns></returns>
        string BuildAttrTypeCode();

        /// <summary>
        /// 保存自定义字段
        /// </summary>
        /// <param name="msAttr"></param>
        /// <returns></returns>
        List<string> SaveAttribute(MsStyleAttr msAttr);
        #endregion

        #region 版块输出
        /// <summary>
        /// 获取用户下的所有模块集合
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<MsPlate> GetUserLayOutSet(string userId);

        /// <summary>
        /// 获取系统配置下的模块集合
        /// </summary>
        /// <param name="layoutRecId"></param>
        /// <returns></returns>
        List<MsPlate> GetSysLayOutPlates(string layoutRecId);
        #endregion
    }
}
