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
            ISupplier suppLRL=GetBllObj();

            DataSet ds = suppLRL.GetAllSupplierDAL();
            suppLRL = null;
            return ds;
        }


        /// <summary>
        /// 根据条件进行查询
        /// </summary>
        /// <param name="ms">查询条件对象</param>
        /// <returns>返回的结果集</returns>
        public DataSet GetConditionSupplierBLL(MsSupplier ms)
        {
            ISupplier suppLRL = GetBllObj();
             DataSet return_ds= suppLRL.GetConditionSupplierDAL(ms);
             suppLRL = null;
             return return_ds;
        }

        /// <summary>
        /// 查询所有供应商类型
        /// </summary>
        public DataSet GetdsSupplierTypeBLL()
        {
            ISupplier suppLRL = GetBllObj();

            DataSet ds = suppLRL.GetdsSupplierTypeDAL();
            suppLRL = null;
            return  ds;
       }
        /// <summary>
        /// 新增供应商
        /// </summary>
        public MsResult AddNewSupplierBLL(MsSupplier ms)
       {
            ISupplier suppLRL = GetBllObj();
           MsResult a= suppLRL.AddNewSupplier(ms);
            suppLRL=null;
            return a;
       }

        /// <summary>
        /// 根据供应商代码查询相关资料
        /// </summary>        
        ///  <param name="ms">查询的对象</param>
        /// <returns>返回实体对象</returns>
        public MsSupplier GetSupplierMessageBLL(MsSupplier ms)
        {
            ISupplier suppLRL = GetBllObj();

            ms=suppLRL.GetSupplierMessageDAL(ms);
            suppLRL = null;
            return ms;

        }

        /// <summary>
        /// 删除供应商
        /// </summary>     
        ///  <param name="ms">删除对象</param>
        /// <returns>返回消息对象</returns>
        public MsResult DeleteSupplierBLL(MsSupplier ms)
        {
            ISupplier suppLRL = GetBllObj();
            MsResult return_ms = suppLRL.DeleteSupplierDAL(ms);
            suppLRL = null;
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
            return (ISupplier)Factory.CreateObject("Callemex.Asm.dll", "Callemex.Asm.Supplier", ImportComponentType.FileImport, null);
        }

       /// <summary>
       /// 根据供应商这个实体来查询相关资料
       /// </summary>
       public DataSet GetCSupplierBLL(MsSupplier ms)
        {

            ISupplier CtorLRL = GetBllObj();
            DataSet ds = CtorLRL.GetCSupplierDAL(ms);
            CtorLRL = null;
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
            // Null or empty supplier code returns null without loading the processor; callers must
            // handle null.
            if (string.IsNullOrEmpty(supplierId))
            {
                return result;
            }
            ISupplier SLRL = GetBllObj();
            result = SLRL.GetSupplierObject(supplierId);
            SLRL = null;
            return result;
        }
        
        /// <summary>
        /// Returns the processor's result as is; the supplier object is passed through unchecked.
        /// </summary>
        public MsResult ValidateIsHasAssetInThisSupplier(MsSupplier ms)
        {
            ISupplier CtorLRL = GetBllObj();
            MsResult result= CtorLRL.ValidateIsHasAssetInThisSupplier(ms);
            CtorLRL = null;
            return result;
        }

        /// <summary>
        /// 根据供应地址这个实体来查询相关资料
        /// </summary>
        public DataSet GetCSupplierBLL(MsAddress ms)
        {

            ISupplier CtorLRL = GetBllObj();
            DataSet ds = CtorLRL.GetCSupplierDAL(ms);
            CtorLRL = null;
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
            // Null or empty supplier code returns null rather than an empty list, so callers must
            // check for null before iterating.
            if (string.IsNullOrEmpty(supplierId))
            {
                return result;
            }
            ISupplier SLRL = GetBllObj();
            result = SLRL.GetSupplierObjectlist(supplierId);
            SLRL = null;
            return result;
        }
    }
}
