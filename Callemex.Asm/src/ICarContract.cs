using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆合同信息接口类
    /// </summary>
    public interface ICarContract
    {
        #region 租赁合同

        /// <summary>
        /// 保存车辆租赁合同
        /// </summary>
        /// <param name="msContract"></param>
        /// <returns></returns>
        MsResult SaveContractOfTenancy(MsContractOfTenancy msContract);

        /// <summary>
        /// 删除车辆租赁合同
        /// </summary>
        /// <param name="contractId"></param>
        /// <returns></returns>
        MsResult DeleteContractOfTenancy(string contractId);

        /// <summary>
        /// 获取车辆租赁合同列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataTable GetContractOfTenancy(MsQuery msquery);

        /// <summary>
        /// 通过Id获取车辆租赁合同
        /// </summary>
        /// <param name="contractId"></param>
        /// <returns></returns>
        MsContractOfTenancy GetMsContractOfTenancy(string contractId);

        /// <summary>
        /// 获取租赁车辆列表，限制条件i.CARSTATUS='在租'
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataTable GetCarJoinContractForCarSelect(MsQuery msquery);
        #endregion

        #region 租金费用

        /// <summary>
        /// 保存租金费用
        /// </summary>
        /// <param name="msRent"></param>
        /// <returns></returns>
        MsResult SaveCarRent(MsCarRent msRent);

        /// <summary>
        /// 删除租金费用
        /// </summary>
        /// <param name="rentId"></param>
        /// <returns></returns>
        MsResult DeleteCarRent(string rentId);

        /// <summary>
        /// 获取租金费用列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataTable GetCarRent(MsQuery msquery);

        /// <summary>
        /// 通过Id获取租金费用
        /// </summary>
        /// <param name="rentId"></param>
        /// <returns></returns>
        MsCarRent GetMsCarRent(string rentId);

        #endregion
    }
}
