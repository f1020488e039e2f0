using Callemex.Message;
using Callemex.Asm.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆使用信息接口类
    /// </summary>
    public interface ICarUse
    {
        /// <summary>
        /// 完成载入车辆使用信息源数据修改！
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>修改成功或者失败！</returns>
        MsResult UpCarUse(MsCarUse ms);


        /// <summary>
        ///载入车辆使用信息录入保存
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>保存成功或者失败</returns>
        MsResult AddCarUse(MsCarUse ms);


        /// <summary>
        /// 读取车辆订阅车辆使用ID对应的车辆车辆使用信息
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>返回单个车辆使用信息！</returns>
        MsCarUse GetCarUseByID(string str10);

        /// <summary>
        /// 读取车辆录入源数据列表及其DATSET（查询车辆录入）
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>车辆使用信息列表DATASET</returns>
        DataSet GetCarUseData(MsQuery msQuery);
    }
}
