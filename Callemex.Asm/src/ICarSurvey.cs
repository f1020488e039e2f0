using Callemex.Message;
using Callemex.Asm.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆年检信息接口类
    /// </summary>
    public interface ICarSurvey
    {
        /// <summary>
        /// 读取车辆年检信息
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>车辆年检信息！</returns>
        MsCarSurvey GetCarSurveyByID(string str10);

        /// <summary>
        /// 读取车辆年检信息列表（DATASET - 查询车辆年检管理）
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>车辆年检信息列表DATASET！</returns>
        DataSet GetCarSurveyData(MsQuery msQuery);

        /// <summary>
        /// 车辆年检信息修改！
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>修改成功或者失败！</returns>
        MsResult UpCarSurvey(MsCarSurvey ms);

        /// <summary>
        /// 车辆年检信息录入保存！
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>保存成功或者失败！</returns>
        MsResult AddCarSurvey(MsCarSurvey ms);

        /// <summary>
        /// 删除车辆年检信息！
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>保存成功或者失败！</returns>
        MsResult DeleteSurveyById(string njIds);

        /// <summary>
        /// 通过年检车辆
        /// </summary>
        /// <param name="ms">消息订阅者</param>
        /// <returns>保存成功或者失败！</returns>
        MsResult FinishSurvey(string njId);
    }
}
