using System.Collections.Generic;
using System.Web;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    ///功能描述：房屋管理业务逻辑类
    /// </summary>
    public class HouseManagementBLL : BaseBLL
    {
        #region 属性区
        /// <summary>
        /// Every call in this class goes through this proxy; after Release it is null and any
        /// further call throws a NullReferenceException.
        /// </summary>
        private IHouseManagement assetProcessor = null;
        #endregion
        #region 框架生成区，请不要修改此区任何代码。
        /// <summary>
        /// The processor is created as a Remoting object, so every method is a server call and can
        /// fail with a remoting exception.
        /// </summary>
        public HouseManagementBLL()
        {
            string dllName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.HouseManagement";
            assetProcessor = (IHouseManagement)Factory.CreateObject(dllName, className, ImportComponentType.DotNetDll);
        }
        /// <summary>
        /// 释放对象
        /// </summary>
        public void Release()
        {
            // Only the reference is dropped, and the instance cannot be used again afterwards.
            assetProcessor = null;
        }
        /// <summary>
        /// 保存房屋基本信息
        /// </summary>
        /// <param name="mshousemessage"></param>
        /// <returns></returns>
        public MsResult SaveHouseInfo(MsHouseMessage mshousemessage)
        {
            // Unlike RepairBLL, no method in this class checks its arguments; null or empty values
            // reach the server as they are.
            return assetProcessor.SaveHouseInfo(mshousemessage);
        }
        /// <summary>
        /// 获取房屋对象
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsHouseMessage> GethousemessageInfoList(MsQuery msQuery)
        {
            return assetProcessor.GethousemessageInfoList(msQuery);
        }
        /// <summary>
        /// 获取相关信息
        /// </summary>
        /// <param name="flitIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByhousemessageIds(string flitIds)
        {
            // flitIds is passed on unchanged; any splitting of the ids is done on the server.
            return assetProcessor.GetRelationInfoByhousemessageIds(flitIds);
        }
        /// <summary>
        /// 获取房屋信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsHouseMessage> GethousemessageInforEdit(MsQuery msQuery)
        {
            return assetProcessor.GethousemessageInforEdit(msQuery);
        }
        /// <summary>
        /// 根据ID删除房屋信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            return assetProcessor.DeleteById(recordId);
        }
        /// <summary>
        /// 保存土地基本信息
        /// </summary>
        /// <param name="MsLandUse"></param>
        /// <returns></returns>
        public MsResult SavelandInfo(MsLandUse MsLandUse)
        {
            return assetProcessor.SavelandInfo(MsLandUse);
        }
        /// <summary>
        /// 获取土地基本信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsLandUse> GetlandInfoList(MsQuery msQuery)
        {
            return assetProcessor.GetlandInfoList(msQuery);
        }
        /// <summary>
        /// 获取相关信息
        /// </summary>
        /// <param name="flitIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoBylandIds(string flitIds)
        {
            return assetProcessor.GetRelationInfoBylandIds(flitIds);
        }
        /// <summary>
        /// 获取土地信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsLandUse> GetlandInforEdit(MsQuery msQuery)
        {
            return assetProcessor.GetlandInforEdit(msQuery);
        }
        /// <summary>
        /// 根据ID删除土地信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteLandById(string recordId)
        {
            return assetProcessor.DeleteLandById(recordId);
        }

        /// <summary>
        /// 保存房产基本信息
        /// </summary>
        /// <param name="MsHouseProperty"></param>
        /// <returns></returns>
        public MsResult SavepropertyInfo(MsHouseProperty MsHouseProperty)
        {
            return assetProcessor.SavepropertyInfo(MsHouseProperty);
        }
        /// <summary>
        /// 获取房产基本信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsHouseProperty> GetpropertyInfoList(MsQuery msQuery)
        {
            return assetProcessor.GetpropertyInfoList(msQuery);
        }
        /// <summary>
        /// 获取相关信息
        /// </summary>
        /// <param name="flitIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoBypropertyIds(string flitIds)
        {
            return assetProcessor.GetRelationInfoBypropertyIds(flitIds);
        }
        /// <summary>
        /// 获取房产信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsHouseProperty> GetpropertyInforEdit(MsQuery msQuery)
        {
            return assetProcessor.GetpropertyInforEdit(msQuery);
        }
        /// <summary>
        /// 根据ID删除房产信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeletepropertyById(string recordId)
        {
            return assetProcessor.DeletepropertyById(recordId);
        }

        /// <summary>
        /// 获取房屋名称
        /// </summary>
        /// <param name="bgdetailid"></param>
        /// <returns></returns>
        public string GetHouseNameById(string bgdetailid)
        {
            return assetProcessor.GetHouseNameById(bgdetailid);
        }
        /// <summary>
        /// 获取土地名称
        /// </summary>
        /// <param name="bgdetailid"></param>
        /// <returns></returns>
        public string GetLandNameById(string bgdetailid)
        {
            return assetProcessor.GetLandNameById(bgdetailid);
        }

        #endregion
    }
}
