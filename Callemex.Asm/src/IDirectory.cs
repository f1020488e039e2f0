using System.Collections.Generic;
using System.Data;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 采购目录接口
    /// </summary>
    public interface IDirectory
    {
        /// <summary>
        /// 获取所有采购目录列表（DAL）
        /// </summary>
        /// <param name="ms">目录对象</param>
        /// <returns>目录类列表</returns>
        DataSet GetConditionDirectoryDAL(MsNameList ms);

        /// <summary>
        /// 删除采购目录
        /// </summary>
        /// <param name="ms">目录对象</param>
        /// <returns></returns>
        MsResult DeleteDirectoryDAL(MsNameList ms);

        /// <summary>
        /// 获取采购目录信息（DAL）
        /// </summary>
        /// <param name="ms">目录对象</param>
        /// <returns></returns>
        MsNameList GetDirectoryMessageDAL(MsNameList ms);

        /// <summary>
        /// 获取存放地点，部门，的信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        List<string> GetMsPNameRel(string Id);

        /// <summary>
        /// 保存采购目录配置
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        MsResult AddNewDirectory(MsNameList ms, string type);

        /// <summary>
        /// 获取采购目录（用于添加）（目录dataset）
        /// </summary>
        /// <param name="ms">目录对象</param>
        /// <returns></returns>
        DataSet GetCDirectoryDAL(MsNameList ms);

        /// <summary>
        /// 获得采购目录的明细
        /// </summary>
        /// <param name="directoryId"></param>
        /// <returns></returns>
        List<MsNameList> GetDirectoryObjectlist(string directoryId);

        /// <summary>
        /// 获取采购目录供应商列表（DAL）
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        DataSet GetProviderName(string Id);

        /// <summary>
        /// 获取采购目录供应商信息（DAL）
        /// </summary>
        /// <param name="ms">目录对象</param>
        /// <returns>目录类列表</returns>
        DataSet GetConditionDirectoryProviderDAL(MsNameList ms);

        /// <summary>
        /// 删除采购目录中的供应商记录
        /// </summary>
        /// <param name="providerId"></param>
        /// <param name="directoryId"></param>
        /// <returns></returns>
        MsResult DeleteProviderById(string providerId, string directoryId);

        /// <summary>
        /// 拷贝采购明细到采购申请
        /// </summary>
        /// <param name="directoryId"></param>
        /// <param name="buyId"></param>
        /// <returns></returns>
        MsResult CopyMingluToBuyDetailTab(string directoryId, string buyId);
    }
}
