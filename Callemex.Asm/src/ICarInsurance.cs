using Callemex.Message;
using Callemex.Asm.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆保险信息接口类
    /// </summary>
    public interface ICarInsurance
    {
        /// <summary>
        /// 读取车辆保险信息
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>车辆保险信息！</returns>
        MsCarInsurance GetCarInsuranceByID(string str10);

        /// <summary>
        /// 车辆保险信息修改！
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>修改成功或者失败！</returns>
        MsResult UpCarInsurance(MsCarInsurance ms);

        /// <summary>
        /// 车辆保险信息录入保存！
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>保存成功或者失败！</returns>
        MsResult AddCarInsurance(MsCarInsurance ms);

        /// <summary>
        /// 读取车辆保险信息列表（DATASET - 查询车辆保险管理）
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>车辆保险信息列表的DATASET！</returns>
        DataSet GetCarInsuranceData(MsQuery msQuery);

        /// <summary>
        /// 删除车辆保险信息！
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>删除成功或者失败！</returns>
        MsResult DeleteInsuranceById(string bxIds);

        /// <summary>
        /// 保险完成
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>M保存成功或者失败！</returns>
        MsResult FinishInsurance(string bxId);
    }
}
