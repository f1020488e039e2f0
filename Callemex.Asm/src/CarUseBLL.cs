/*
 * Passes car-use calls to an ICarUse object that Factory creates from a type name in
 * Callemex.Asm.dll, and picks update or add when saving.
 */
using System.Data;
using Callemex.Utils;
using Callemex.Message;
using DevExpress.Web.ASPxGridView;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
   public class CarUseBLL : BaseBLL
    {
        ICarUse assetProcessor;
        public CarUseBLL()
        {
            string assemblyPath = "Callemex.Asm.dll";
            string typeName = "Callemex.Asm.CarUse";
            assetProcessor = (ICarUse)Factory.CreateObject(assemblyPath, typeName, ImportComponentType.DotNetDll, null);
        }
        #region 释放资源
        public void Release()
        {
            // After Release, every other method throws NullReferenceException.
            assetProcessor = null;
        }
        #endregion
       public MsResult SaveCaruse(MsCarUse ms)
       {
           // Any str10 other than "", null included, goes to UpCarUse; only an empty string adds a
           // new record.
           if (ms.str10 != "")
           {
               return assetProcessor.UpCarUse(ms);
           }
           else
           {
               return assetProcessor.AddCarUse(ms);
           }
       }

       public MsCarUse GetCarUseByID(string str10)
       {
           return assetProcessor.GetCarUseByID(str10);
       }
       public DataSet GetCarUseData(MsQuery msQuery)
       {
           return assetProcessor.GetCarUseData(msQuery);
       }
    }
}
