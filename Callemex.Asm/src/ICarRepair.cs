using System.Data;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆维修管理接口类
    /// </summary>
    public interface ICarRepair
    {
        #region 维修信息

        /// <summary>
        /// 保存维修信息
        /// </summary>
        /// <param name="msRepair"></param>
        /// <returns></returns>
        MsResult SaveCarRepair(MsCarRepair msRepair);

        /// <summary>
        /// 删除维修信息
        /// </summary>
        /// <param name="repairId"></param>
        /// <returns></returns>
        MsResult DeleteCarRepair(string repairId);

        /// <summary>
        /// 通过Id获取维修信息
        /// </summary>
        /// <param name="repairId"></param>
        /// <returns></returns>
        MsCarRepair GetMsCarRepairById(string repairId);

        /// <summary>
        /// 获取维修信息列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataSet GetListOfMsCarRepair(MsQuery msquery);
        /// <summary>
        /// 完成维修
        /// </summary>
        /// <param name="msrepairID"></param>
        /// <returns></returns>
        MsResult CarRepairEnd(string msrepairID);
        #endregion

        #region 领用新件功能

        #region 新领件选配件部分
        /// <summary>
        /// 获取选中的配件列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataTable GetSelectedParts(MsQuery msquery);

        #endregion

        #region 维修耗用件生成出库单功能

        /// <summary>
        /// 获取选中的新件列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataTable GetPartsStoreList(MsQuery msquery);

        /// <summary>
        /// 领用新件退回
        /// </summary>
        /// <param name="outdetailId"></param>
        /// <param name="outId"></param>
        /// <returns></returns>
        MsResult DeleteOutStoreDetail(string outdetailId, string outId);

        #endregion

        #endregion


    }
}
