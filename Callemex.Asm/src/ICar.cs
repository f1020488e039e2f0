using Callemex.Message;
using Callemex.Asm.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆基本信息接口类
    /// </summary>
    public interface ICar
    {
        /// <summary>
        /// 读取车辆基本信息列表（DATASET - 查询车辆）
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>返回车辆基本信息列表DATASET！</returns>
        DataSet GetCarData(MsQuery msQuery);

        /// <summary>
        /// 读取车辆基本信息
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>返回单个车辆信息！</returns>
        MsCarBase GetCarBaseByID(string carstr10);

        /// <summary>
        /// 车辆基本信息载入信息修改！
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>修改成功或者失败！</returns>
        MsResult UpCarByMessage(MsCarBase ms);

        /// <summary>
        /// 车辆基本信息载入信息保存！
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>保存成功或者失败！</returns>
        MsResult AddCarByMessage(MsCarBase ms);


        /// <summary>
        /// 删除车辆
        /// </summary>
        /// <param name="carIds"></param>
        /// <returns></returns>
        MsResult DeleteCarById(string carIds);
    }
}
