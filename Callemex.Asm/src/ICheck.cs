using System.Collections.Generic;
using Callemex.Message;
using System.Data;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产盘点接口
    /// </summary>
    public interface ICheck
    {
        /// <summary>
        /// 保存盘点记录
        /// </summary>
        /// <param name="msCheck"></param>
        /// <returns></returns>
        MsResult SaveCheckInfo(MsCheck msCheck);

        /// <summary>
        /// 获取盘点记录信息列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        List<MsCheck> GetCheckList(MsQuery msQuery);

        /// <summary>
        /// 获取盘点记录对象信息
        /// </summary>
        /// <param name="checkRecId"></param>
        /// <returns></returns>
        MsCheck GetCheckObject(string checkRecId);

        /// <summary>
        /// 获取资产盘点列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        DataSet GetCheckAstList(MsQuery msQuery);

        /// <summary>
        /// 执行手工清点操作
        /// </summary>
        /// <param name="checkRecId"></param>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        MsResult DoManualCheck(string checkRecId, string assetIds);

        /// <summary>
        /// 获取已经清点的资产ID
        /// </summary>
        /// <param name="checkRecId"></param>
        /// <returns></returns>
        string GetCheckAstIds(string checkRecId);

        /// <summary>
        /// 查询不同用户状态下的盘点资产
        /// </summary>
        /// <param name="msQuery"></param>
        /// <param name="pageType"></param>
        /// <returns></returns>
        DataSet GetCheckAstsByUser(MsQuery msQuery, string pageType);

        /// <summary>
        /// 执行盘点确认动作
        /// </summary>
        /// <param name="lstKey"></param>
        /// <returns></returns>
        MsResult DoCheckConfirm(List<DictLib> lstKey);
    }
}
