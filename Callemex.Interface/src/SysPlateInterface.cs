using System.Collections.Generic;
using Callemex.Message;
using Callemex.SysPlate;

namespace Callemex.Interface
{
    /// <summary>
    /// 描 述: 平台布局与样式插件类
    /// </summary>
    public class SysPlateInterface
    {
        /// <summary>
        /// Layout and style lookups all go through this one back-end instance.
        /// </summary>
        private PlateBLL plateBLL = new PlateBLL();

        public SysPlateInterface()
        {
        }

        /// <summary>
        /// 获取用户布局
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <returns>布局信息</returns>
        public MsLayOut GetUserLayOut(string userId)
        {
            return plateBLL.GetUserLayOut(userId);
        }

        /// <summary>
        /// 获取系统布局
        /// </summary>
        /// <param name="organId">单位Id</param>
        /// <param name="userId">用户Id</param>
        /// <returns>布局信息</returns>
        public MsLayOut GetLayOutFromSys(string organId, string userId)
        {
            return plateBLL.GetLayOutFromSys(organId, userId);
        }

        /// <summary>
        /// 复制系统布局给用户
        /// </summary>
        /// <param name="organId">单位Id</param>
        /// <param name="loginUser">登录用户实体</param>
        /// <returns>布局信息</returns>
        public MsLayOut CopySysLayOutToUser(string organId, LoginUser loginUser)
        {
            return plateBLL.CopySysLayOutToUser(organId, loginUser);
        }

        /// <summary>
        /// 根据条件获取样式列表
        /// </summary>
        /// <param name="msquery">查询条件</param>
        /// <returns>样式列表</returns>
        public List<MsStyleSet> GetMsStyleSetList(MsQuery msquery)
        {
            return plateBLL.GetMsStyleSetList(msquery);
        }

        /// <summary>
        /// 获取样式列表
        /// </summary>
        /// <returns>样式列表</returns>
        public List<MsStyleSet> GetMsStyleSetList()
        {
            return plateBLL.GetMsStyleSetList();
        }
    }
}
