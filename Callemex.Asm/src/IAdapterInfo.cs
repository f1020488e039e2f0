/*
 * Contract that AdapterInfoBLL forwards to: MsDict reads by type code or id, saving an MsDict, a
 * DataSet read, and a quantity update with every value passed as a string.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;
using System.Data;
namespace Callemex.Asm
{
    public interface IAdapterInfo
    {
        List<MsDict> GetInterfaceInfoList(string dictTypeCode);
        MsDict GetMsDictById(string dicId);
        MsResult Save(MsDict msDict);
        DataSet GetU89InOutTable();
        MsResult UpdateInputQuantity(string id, string cWhCode, string cInvCode, string iQuantity, string iUnitCost, string updateQuantity);
    }
}
