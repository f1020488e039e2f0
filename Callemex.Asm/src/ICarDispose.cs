using Callemex.Message;
using Callemex.Asm.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆处置信息接口类
    /// </summary>
    public interface ICarDispose
    {
        /// <summary>
        /// 载入车辆处置信息保存
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>保存成功或者失败</returns>
        MsResult SaveCarDispose(MsCarDispose msDispose);

        /// <summary>
        /// 读取车辆处置信息列表（DATASET - 查询车辆处置管理）
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>车辆处置信息列表DATASET</returns>
        DataSet GetCarDisposeData(MsQuery msQuery);

        /// <summary>
        /// 读取车辆订阅车辆处置ID对应的车辆处置信息
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>返回单个处置信息！</returns>
        MsCarDispose GetCarDisposeByID(string str10);

        /// <summary>
        /// 车辆处置信息修改
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>修改成功或者失败！</returns>
        MsResult UpDateCarDispose(MsCarDispose msDispose);

        /// <summary>
        /// 车辆处置信息录入保存
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>保存成功或者失败！</returns>
        MsResult AddCarDispose(MsCarDispose msDispose);

        /// <summary>
        /// 删除车辆处置信息
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>删除成功或者失败！</returns>
        MsResult DeleteDisposeById(string njIds);

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="ms">消息队列</param>
        /// <returns>保存成功或者失败！</returns>
        MsResult CarDisposeEnd(string disposeID);
        
    }
}
