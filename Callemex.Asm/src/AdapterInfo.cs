/*
 * Holds an IAdapterInfo processor that is loaded at run time from Callemex.Asm.dll, and passes
 * each call to it unchanged. None of the methods check or change arguments or results, so null or
 * empty input and any failures are handled by the loaded implementation.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using System.Collections.Generic;
using System.Data;
namespace Callemex.Asm
{
    public class AdapterInfoBLL
    {
        private IAdapterInfo processor;
        public AdapterInfoBLL()
        {
            // The cast runs when the object is constructed. An object of another type fails here
            // with InvalidCastException, not later at a call.
            processor = (IAdapterInfo)Factory.CreateObject("Callemex.Asm.dll", "Callemex.Asm.AdapterInfo", ImportComponentType.DotNetDll, null);
        }

        public List<MsDict> GetInterfaceInfoList(string dictTypeCode)
        {
            return processor.GetInterfaceInfoList(dictTypeCode);
        }
        public MsDict GetMsDictById(string dicId)
        {
            return processor.GetMsDictById(dicId);
        }
        public MsResult Save(MsDict msDict)
        {
            return processor.Save(msDict);
        }
        public DataSet GetU89InOutTable()
        {
            return processor.GetU89InOutTable();
        }
        /// <summary>
        /// Quantity and cost values are all passed as strings, so parsing them is left to the
        /// processor.
        /// </summary>
        public MsResult UpdateInputQuantity(string id, string cWhCode, string cInvCode, string iQuantity, string iUnitCost, string updateQuantity)
        {
            return processor.UpdateInputQuantity(id, cWhCode, cInvCode, iQuantity, iUnitCost, updateQuantity);
        }
    }
}
