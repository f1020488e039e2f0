/*
 * Gives callers the vehicle-rental contract and rent operations: save, delete, paged list and
 * single lookup. Each one is passed unchanged to an ICarContract object that the constructor loads
 * by assembly file name and class name through Factory. The class adds no checks or logic of its
 * own, so the MsResult, DataTable or message object it returns comes straight from that object.
 */
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 车辆租赁相关业务逻辑层
    /// </summary>
    public class CarContractBLL : BaseBLL
    {
         /// <summary>
         /// Set once by the constructor and cleared by Release; every other method calls through
         /// it.
         /// </summary>
         private ICarContract processor;

         public CarContractBLL()
        {
            
            string fileName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.CarContract";

            // This is a direct cast, so an object that does not implement ICarContract makes the
            // constructor throw.
            this.processor = (ICarContract)Factory.CreateObject(fileName, className, ImportComponentType.DotNetDll);
        }

        public void Release()
        {
            // After this, every forwarding method throws NullReferenceException, since none of
            // them checks processor.
            processor = null;
        }

        /// <summary>
        /// 保存租赁合同基本信息
        /// </summary>
        /// <param name="msContract"></param>
        /// <returns></returns>
        public MsResult SaveContractOfTenancy(MsContractOfTenancy msContract)
        { 
            // Saving, deleting and reading contracts and rent records each make a single call on
            // processor with the argument unchanged.
            return processor.SaveContractOfTenancy(msContract); 
        }

        /// <summary>
        /// 删除租赁合同基本信息
        /// </summary>
        /// <param name="contractId"></param>
        /// <returns></returns>
        public MsResult DeleteContractOfTenancy(string contractId)
        {
            return processor.DeleteContractOfTenancy(contractId);
        }

        /// <summary>
        /// 分页获取租赁合同基本信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetContractOfTenancy(MsQuery msquery)
        {
            return processor.GetContractOfTenancy(msquery);
        }

        /// <summary>
        /// 获取租赁合同基本信息
        /// </summary>
        /// <param name="contractId"></param>
        /// <returns></returns>
        public MsContractOfTenancy GetMsContractOfTenancy(string contractId)
        {
            return processor.GetMsContractOfTenancy(contractId);
        }

        /// <summary>
        /// 用于车辆选择获取车牌号是否在合同期间已经与某个合同的绑定
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetCarJoinContractForCarSelect(MsQuery msquery)
        {
            // The query conditions in msquery are passed through unchanged; this class does not
            // read them.
            return processor.GetCarJoinContractForCarSelect(msquery);
        }

        /// <summary>
        /// 保存租赁信息
        /// </summary>
        /// <param name="msRent"></param>
        /// <returns></returns>
        public MsResult SaveCarRent(MsCarRent msRent)
        { 
            return processor.SaveCarRent(msRent);
        }

        /// <summary>
        /// 删除租赁信息
        /// </summary>
        /// <param name="rentId"></param>
        /// <returns></returns>
        public MsResult DeleteCarRent(string rentId)
        {
            return processor.DeleteCarRent(rentId);
        }

        /// <summary>
        /// 分页获取租赁信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetCarRent(MsQuery msquery)
        {
            return processor.GetCarRent(msquery);
        }

        /// <summary>
        /// 获取租赁信息
        /// </summary>
        /// <param name="rentId"></param>
        /// <returns></returns>
        public MsCarRent GetMsCarRent(string rentId)
        {
            return processor.GetMsCarRent(rentId);
        }
    }
}
