/*
 * Loads an IRFID implementation at runtime through Factory, using a fixed assembly file and class
 * name, and passes each RFID query straight to that object, returning its results unchanged.
 */
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Message;
using System.Data;

namespace Callemex.Asm
{
    public class RFIDBLL : BaseBLL
    {
        private IRFID assetProcessor;

        public RFIDBLL()
        {
            string assemblyPath="Callemex.Asm.dll";
            string className="Callemex.Asm.RFID";
            this.assetProcessor = (IRFID)Factory.CreateObject(assemblyPath, className, ImportComponentType.DotNetDll);
        }

        /// <summary>
        /// Drops the loaded processor, so the query methods cannot be called after this because
        /// they dereference it.
        /// </summary>
        public void Release()
        {
            this.assetProcessor = null;
        }

        public DataSet GetRFIDData(MsQuery msQuery)
        {           
            return this.assetProcessor.GetRFIDData(msQuery);
        }


        public List<string> GetTagData()
        {
           return this.assetProcessor.GetTagData();
        }

        public DataSet GetDetailRFIDData(string assetCode)
        {
            return this.assetProcessor.GetDetailRFIDData(assetCode);
        }
    }
}
