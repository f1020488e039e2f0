/*
 * Hands asset-audit queries for a user to an IAssetAudit implementation loaded at run time and
 * returns its string result unchanged. Every public method calls createObject to get a fresh
 * instance, forwards the userId and keeps nothing between calls, so the methods share no state and
 * can be called in any order. Some methods are static and some are instance members, so callers
 * need an AssetAuditBLL object only for the latter.
 */
using Callemex.Utils;

namespace Callemex.Asm
{
    public  class AssetAuditBLL
    {
        /// <summary>
        /// Asks Factory.CreateObject for the type Callemex.Asm.AssetAudit from Callemex.Asm.dll on
        /// every call; if what comes back does not implement IAssetAudit, the as cast yields null
        /// and the caller's next member call throws a NullReferenceException.
        /// </summary>
        private static IAssetAudit createObject()
        {
            string assemblyPath = "Callemex.Asm.dll";
            string typeName = "Callemex.Asm.AssetAudit";

            return Factory.CreateObject(assemblyPath, typeName) as IAssetAudit ;
        }

        public static string GetAuditInfo(string userId)
        {
            IAssetAudit assetAudit =createObject();
            // The second argument is always the fixed value "6"; only userId comes from the
            // caller.
            return assetAudit.GetAuditInfo(userId, "6");
        }


        /// <summary>
        /// An instance method, unlike GetAuditInfo, though it reads no instance state; it forwards
        /// userId straight to IAssetAudit.GetMaintainInfo.
        /// </summary>
        public string GetMaintainInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetMaintainInfo(userId);
        }



        public string GetDecompoundInfo(string userId)
        {
            IAssetAudit auditAudit = createObject();
            return auditAudit.GetDecompoundInfo(userId);
        }


        public static string GetRepairInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            // The call goes to the interface member named GetRepiarInfo, so the implementation
            // must expose that exact name.
            return assetAudit.GetRepiarInfo(userId);
        }

        public static string GetMoveInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetMoveInfo(userId);
        }


        public static string GetRetireInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetRetireInfo(userId);
        }
      /// <summary>
        /// 购建申请审核登记
      /// </summary>
      /// <param name="userId"></param>
      /// <returns></returns>
        public string GetBuyInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetBuyInfo(userId);
        }
        /// <summary>
        /// 获取资产报废登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetScrapInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetScrapInfo(userId);
        }

        public static string GetBorrowInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetBorrowInfo(userId);
        }

          /// <summary>
        /// 新增领用申请
          /// </summary>
          /// <returns></returns>
        public static string GetNewAddInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetNewAddInfo(userId);
        }
        
        /// <summary>
        /// 维修申请放行
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetWaitRepairInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetWaitRepairInfo(userId);
        }

        /// <summary>
        /// Instance method that forwards userId to GetOutRetairTimeData and returns its string as
        /// is.
        /// </summary>
        public string GetOutRetairTimeData(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetOutRetairTimeData(userId);
        }
        /// <summary>
        /// 车辆保险登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarInsuranceInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetCarInsuranceInfo(userId);
        }
        /// <summary>
        /// 车辆年检登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarSurveyInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetCarSurveyInfo(userId);
        }
        /// <summary>
        /// 车辆出租申请及登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarRentInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            return assetAudit.GetCarRentInfo(userId);
        }
        /// <summary>
        /// 车辆租赁申请及登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarContractInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            // As in every wrapper here, an exception from creating or calling the implementation
            // is not caught and reaches the caller.
            return assetAudit.GetCarContractInfo(userId);
        }
    
    }
}
