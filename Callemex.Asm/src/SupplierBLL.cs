/*
 * Each public method gets its own ISupplier from GetBllObj, makes one call on it, drops the local
 * reference and returns the result. Only getSupplierObject and GetSupplierObjectlist check their
 * input, returning null for a null or empty supplier id; the others forward their arguments, null
 * included, unchanged. GetCSupplierBLL is overloaded on MsSupplier and MsAddress, and the compiler
 * picks the overload from the argument's static type.
 */
using System.Collections.Generic;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;
namespace Callemex.Asm
{
    /// <summary>
    /// 供应商业务类
    /// </summary>
    public class SupplierBLL : BaseBLL
    {
        /// <summary>
        /// 查询所有供应商
        /// </summary>
       public DataSet GetAllSupplierBLL()
        {
            ISupplier processor=GetBllObj();

            DataSet ds = processor.GetAllSupplierDAL();
            // Setting processor to null only drops this method's reference; the DataSet is
            // returned exactly as the processor produced it.
            processor = null;
            return ds;
        }


        /// <summary>
        /// 根据条件进行查询
        /// </summary>
        /// <param name="ms">查询条件对象</param>
        /// <returns>返回的结果集</returns>
        public DataSet GetConditionSupplierBLL(MsSupplier ms)
        {
            ISupplier processor = GetBllObj();
             DataSet return_ds= processor.GetConditionSupplierDAL(ms);
             processor = null;
             return return_ds;
        }

        /// <summary>
        /// 查询所有供应商类型
        /// </summary>
        public DataSet GetdsSupplierTypeBLL()
        {
            // Supplier types come from the same kind of per-call processor as every other query.
            ISupplier processor = GetBllObj();

            DataSet ds = processor.GetdsSupplierTypeDAL();
            processor = null;
            return  ds;
       }
        /// <summary>
        /// 新增供应商
        /// </summary>
        public MsResult AddNewSupplierBLL(MsSupplier ms)
       {
            ISupplier processor = GetBllObj();
           MsResult result= processor.AddNewSupplier(ms);
            processor=null;
            return result;
       }

        /// <summary>
        /// 根据供应商代码查询相关资料
        /// </summary>        
        ///  <param name="ms">查询的对象</param>
        /// <returns>返回实体对象</returns>
        public MsSupplier GetSupplierMessageBLL(MsSupplier ms)
        {
            ISupplier processor = GetBllObj();

            // ms is reassigned to the processor's returned object, so the caller gets that object
            // back while its own variable still points to the argument it passed.
            ms=processor.GetSupplierMessageDAL(ms);
            processor = null;
            return ms;

        }

        /// <summary>
        /// 删除供应商
        /// </summary>     
        ///  <param name="ms">删除对象</param>
        /// <returns>返回消息对象</returns>
        public MsResult DeleteSupplierBLL(MsSupplier ms)
        {
            ISupplier processor = GetBllObj();
            // The delete goes straight through; ValidateIsHasAssetInThisSupplier is a separate
            // call and is not made here.
            MsResult return_ms = processor.DeleteSupplierDAL(ms);
            processor = null;
            return return_ms;
        }
        /// <summary>
        /// 获得BLL对象
        /// </summary>       
        /// <returns>返回ISupplier</returns>
        private ISupplier GetBllObj()
        {
            // A fresh instance is loaded from Callemex.Asm.dll on every call, so no state is
            // shared between methods.
            return (ISupplier)Factory.CreateObject("Callemex.Asm.dll", "Callemex.Asm.Supplier", ImportComponentType.DotNetDll, null);
        }

       /// <summary>
       /// 根据供应商这个实体来查询相关资料
       /// </summary>
       public DataSet GetCSupplierBLL(MsSupplier ms)
        {

            ISupplier processor = GetBllObj();
            DataSet ds = processor.GetCSupplierDAL(ms);
            processor = null;
            return ds;
        }

        /// <summary>
        /// 根据供应商代码查询供应商对象
        /// </summary>
        /// <param name="supplierId">供应商代码</param>
        /// <returns>供应商对象</returns>
        public MsSupplier getSupplierObject(string supplierId)
        {
            MsSupplier result = null;
            // A null or empty id returns null without creating a processor, so callers must handle
            // a null supplier.
            if (string.IsNullOrEmpty(supplierId))
            {
                return result;
            }
            ISupplier processor = GetBllObj();
            result = processor.GetSupplierObject(supplierId);
            processor = null;
            return result;
        }
        
        /// <summary>
        /// There is no null check on ms; the processor's MsResult is returned as is.
        /// </summary>
        public MsResult ValidateIsHasAssetInThisSupplier(MsSupplier ms)
        {
            ISupplier processor = GetBllObj();
            MsResult result= processor.ValidateIsHasAssetInThisSupplier(ms);
            processor = null;
            return result;
        }

        /// <summary>
        /// 根据供应地址这个实体来查询相关资料
        /// </summary>
        public DataSet GetCSupplierBLL(MsAddress ms)
        {

            // This overload takes an MsAddress, so the call binds to the processor's MsAddress
            // overload of GetCSupplierDAL.
            ISupplier processor = GetBllObj();
            DataSet ds = processor.GetCSupplierDAL(ms);
            processor = null;
            return ds;
        }
        /// <summary>
        /// 查询供应地址记录集
        /// </summary>
        /// <param name="supplierId">供应商代码</param>
        /// <returns>供应地址记录集</returns>
        public List<MsAddress> GetSupplierObjectlist(string supplierId)
        {
            List<MsAddress> result = null;
            // A missing id returns null, not an empty list, so callers must tell null apart from a
            // supplier with no addresses.
            if (string.IsNullOrEmpty(supplierId))
            {
                return result;
            }
            ISupplier processor = GetBllObj();
            result = processor.GetSupplierObjectlist(supplierId);
            processor = null;
            return result;
        }
    }
}
