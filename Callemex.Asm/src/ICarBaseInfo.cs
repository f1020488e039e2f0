using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆基本信息维护接口类
    /// </summary>
    public interface ICarBaseInfo
    {
        #region 车型管理
        /// <summary>
        /// 保存车型
        /// </summary>
        /// <param name="msModel"></param>
        /// <returns></returns>
        MsResult SaveCarModel(MsCarModel msModel);

        /// <summary>
        /// 删除车型
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        MsResult DeleteCarModel(MsQuery msquery);

        /// <summary>
        /// 获取车型信息列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataTable GetCarModel(MsQuery msquery);

        /// <summary>
        /// app-获取车辆型号信息
        /// </summary>
        /// <returns></returns>
        MsCarModel GetMsCarModel(MsQuery msquery);


        /// <summary>
        /// 检验车型是否在当前车型中重复
        /// </summary>
        /// <param name="msModel"></param>
        /// <returns></returns>
        MsResult CheckCarModelIsRepeat(MsCarModel msModel);
        #endregion

        #region 颜色管理

        /// <summary>
        /// 保存颜色
        /// </summary>
        /// <param name="msColor"></param>
        /// <returns></returns>
        MsResult SaveCarColor(MsCarColor msColor);

        /// <summary>
        /// 删除颜色
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        MsResult DeleteCarColor(MsQuery msquery);

        /// <summary>
        /// 获取颜色信息列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataTable GetCarColor(MsQuery msquery);

        /// <summary>
        /// app-获取车辆颜色信息
        /// </summary>
        /// <returns></returns>
        MsCarColor GetMsCarColor(MsQuery msquery);

        /// <summary>
        /// 检验颜色是否在当前颜色中重复
        /// </summary>
        /// <param name="msColor"></param>
        /// <returns></returns>
        MsResult CheckCarColorIsRepeat(MsCarColor msColor);

        #endregion

        #region 型号颜色配对管理

        /// <summary>
        /// 获取车型与颜色配对的信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        DataTable GetModelColorPairInfo(MsQuery msquery);

        /// <summary>
        /// 保存车型颜色配对
        /// </summary>
        /// <param name="msr"></param>
        /// <returns></returns>
        MsResult SaveModeColorPair(MsRModelColor msr);

        /// <summary>
        /// 删除车型颜色配对信息
        /// </summary>
        /// <param name="rId"></param>
        /// <returns></returns>
        MsResult DeleteModeColorPair(string rId);

        #endregion 型号颜色配对管理

        #region 维修企业

        /// <summary>
        /// 保存维修企业
        /// </summary>
        /// <param name="msrepair"></param>
        MsResult SaveRepairCompany(MsRepairCompany msrepair);

        /// <summary>
        /// 删除维修企业
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        MsResult DeleteRepairCompany(string companyId);

        /// <summary>
        /// 通过维修企业Id获取信息
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        MsRepairCompany GetMsRepairCompanyById(string companyId);

        /// <summary>
        /// 获取维修企业列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        List<MsRepairCompany> GetListOfRepairCompany(MsQuery msquery);

        /// <summary>
        /// 检查是否重复公司名称
        /// </summary>
        /// <param name="msrepair"></param>
        /// <returns></returns>
        MsResult CheckIsRepeatCompanyName(MsRepairCompany msrepair);

        #endregion

        #region 承租方

        /// <summary>
        /// 保存承租方维护
        /// </summary>
        /// <param name="mslessee"></param>
        /// <returns></returns>
        MsResult SaveMsLessee(MsLessee mslessee);

        /// <summary>
        /// 删除承租方
        /// </summary>
        /// <param name="lesseeId"></param>
        /// <returns></returns>
        MsResult DeleteMsLessee(string lesseeId);

        /// <summary>
        /// 通过Id获取承租方
        /// </summary>
        /// <param name="lesseeId"></param>
        /// <returns></returns>
        MsLessee GetMsLesseeById(string lesseeId);

        /// <summary>
        /// 获取承租方列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        List<MsLessee> GetListOfMsLessee(MsQuery msquery);

        /// <summary>
        /// 检查是否重复承租方名称
        /// </summary>
        /// <param name="mslessee"></param>
        /// <returns></returns>
        MsResult CheckIsRepeatLesseeName(MsLessee mslessee);

        #endregion

        #region 司机

        /// <summary>
        /// 保存司机
        /// </summary>
        /// <param name="msDriver"></param>
        /// <returns></returns>
        MsResult SaveDriver(MsDriver msDriver);

        /// <summary>
        /// 删除司机
        /// </summary>
        /// <param name="driverId"></param>
        /// <returns></returns>
        MsResult DeleteDriver(string driverId);

        /// <summary>
        /// 通过Id获取司机信息
        /// </summary>
        /// <param name="driverId"></param>
        /// <returns></returns>
        MsDriver GetMsDriverById(string driverId);

        /// <summary>
        /// 获取司机信息列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        List<MsDriver> GetListOfMsDriver(MsQuery msquery);

        /// <summary>
        /// 检查是否重复司机身份证号
        /// </summary>
        /// <param name="msDriver"></param>
        /// <returns></returns>
        MsResult CheckIsRepeatDriverIdentityCard(MsDriver msDriver);

        #endregion
    }
}
