using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// Thin facade over an IAssetAudit loaded by name at run time; every method builds a fresh
    /// instance and returns the JSON text it produces unchanged.
    /// </summary>
    public  class AssetAuditBLL
    {
        private static IAssetAudit createObject()
        {
            string assemblyPath = "Callemex.Asm.dll";
            string typeName = "Callemex.Asm.AssetAudit";

            // The "as" cast yields null when the loaded type does not implement IAssetAudit, so
            // callers then fail with a NullReferenceException on first use.
            IAssetAudit result = Factory.CreateObject(assemblyPath, typeName) as IAssetAudit ;

            return result;
        }

        public static string GetAuditInfo(string userId)
        {
            IAssetAudit assetAudit =createObject();
            // The second argument is fixed at "6" here, so this list is always requested with that
            // value; the other getters pass only the user id.
            string dt = assetAudit.GetAuditInfo(userId, "6");
            return dt;
        }


        /// <summary>
        /// Unlike most getters here this one is an instance method, so callers need an
        /// AssetAuditBLL object to reach it.
        /// </summary>
        public string GetMaintainInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetMaintainInfo(userId);
            return tabJson;
        }



        public string GetDecompoundInfo(string userId)
        {
            IAssetAudit auditAudit = createObject();
            string tabJson = auditAudit.GetDecompoundInfo(userId);
            return tabJson;
        }


        public static string GetRepairInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            // The interface member is spelled GetRepiarInfo, and this call must keep that spelling
            // to compile.
            string tabJson = assetAudit.GetRepiarInfo(userId);
            return tabJson;
        }

        public static string GetMoveInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetMoveInfo(userId);
            return tabJson;
        }


        public static string GetRetireInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetRetireInfo(userId);
            return tabJson;
        }
      /// <summary>
        /// 购建申请审核登记
      /// </summary>
      /// <param name="userId"></param>
      /// <returns></returns>
        public string GetBuyInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetBuyInfo(userId);
            return tabJson;
        }
        /// <summary>
        /// 获取资产报废登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetScrapInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetScrapInfo(userId);
            return tabJson;
        }

        public static string GetBorrowInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetBorrowInfo(userId);
            return tabJson;
        }

          /// <summary>
        /// 新增领用申请
          /// </summary>
          /// <returns></returns>
        public static string GetNewAddInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetNewAddInfo(userId);
            return tabJson;
        }
        
        /// <summary>
        /// 维修申请放行
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetWaitRepairInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetWaitRepairInfo(userId);
            return tabJson;
        }

        public string GetOutRetairTimeData(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetOutRetairTimeData(userId);
            return tabJson;
        }
        /// <summary>
        /// 车辆保险登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarInsuranceInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetCarInsuranceInfo(userId);
            return tabJson;
        }
        /// <summary>
        /// 车辆年检登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarSurveyInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetCarSurveyInfo(userId);
            return tabJson;
        }
        /// <summary>
        /// 车辆出租申请及登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarRentInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetCarRentInfo(userId);
            return tabJson;
        }
        /// <summary>
        /// 车辆租赁申请及登记
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string GetCarContractInfo(string userId)
        {
            IAssetAudit assetAudit = createObject();
            string tabJson = assetAudit.GetCarContractInfo(userId);
            return tabJson;
        }
    
    }
}
