/*
 * Thin business-layer wrapper for vehicle repair orders. The constructor loads
 * Callemex.Asm.CarRepair from Callemex.Asm.dll through Factory.CreateObject and casts it to
 * ICarRepair. Every public method then forwards its arguments unchanged to that instance and
 * returns its result.
 */
using Callemex.Utils;
using Callemex.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆维修单
    /// </summary>
    public class CarRepairBLL : BaseBLL
    {

        private ICarRepair assetProcessor;

        public CarRepairBLL()
        {
            string assemblyName = "Callemex.Asm.dll";

            string moduleName = "Callemex.Asm.CarRepair";

            // The explicit cast throws InvalidCastException if the created object does not
            // implement ICarRepair.
            assetProcessor = (ICarRepair)Factory.CreateObject(assemblyName, moduleName);

        }

        public void Release()
        {
            // After Release, any further call on this instance throws NullReferenceException,
            // because every method dereferences assetProcessor.
            assetProcessor = null;
        }

        /// <summary>
        /// 保存车辆维修单
        /// </summary>
        public MsResult SaveCarRepair(Message.MsCarRepair msRepair)
        {
            return assetProcessor.SaveCarRepair(msRepair);
        }

        /// <summary>
        /// 刪除车辆维修单
        /// </summary>
        public MsResult DeleteCarRepair(string repairId)
        {
            return assetProcessor.DeleteCarRepair(repairId);
        }

        /// <summary>
        /// 获取车辆维修单信息
        /// </summary>
        public Message.MsCarRepair GetMsCarRepairById(string repairId)
        {
            return assetProcessor.GetMsCarRepairById(repairId);
        }

        /// <summary>
        /// 获取车辆维修单列表
        /// </summary>
        public DataSet GetListOfMsCarRepair(MsQuery msquery)
        {
            return assetProcessor.GetListOfMsCarRepair(msquery);
        }

        /// <summary>
        /// 维修完成
        /// </summary>
        public MsResult CarRepairEnd(string msrepairID)
        {
            return assetProcessor.CarRepairEnd(msrepairID);
        }

        /// <summary>
        /// 获取维修领料详细信息
        /// </summary>
        public DataTable GetSelectedParts(MsQuery msquery)
        {
            return assetProcessor.GetSelectedParts(msquery);
        }

        /// <summary>
        /// 获取可领用的支持针零备件
        /// </summary>
        public DataTable GetPartsStoreList(MsQuery msquery)
        {
            return assetProcessor.GetPartsStoreList(msquery);
        }

        /// <summary>
        /// 删除领料信息
        /// </summary>
        public MsResult DeleteOutStoreDetail(string outdetailId, string outId)
        {
            // Both the detail id and its parent outbound record id are forwarded unchanged.
            return assetProcessor.DeleteOutStoreDetail(outdetailId, outId);
        }
    }
}
