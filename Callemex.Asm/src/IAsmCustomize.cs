/*
 * Contract for counter and code helpers: GetMaxValue forms keyed by nothing, a type string or a
 * type code; lookups by code or id; an Excel export into a StringBuilder passed by ref; and a
 * check over a Hashtable of ids.
 */
using Callemex.Message;
using System.Text;
namespace Callemex.Asm
{
    public interface IAsmCustomize
    {
        int GetMaxValue();

        int GetMaxValueByDateTime(string tmpType);

        string GetAssetsTypeNameByCode(string assetType);

        int GetMaxValueByTypeCode(string typeCode);

        void OutAstsExcel(ref StringBuilder sb, MsQuery assetQuery, string whereStr);

        string GetCodeById(string assetId);

        string ValidateIsCanOperate(System.Collections.Hashtable htIds);

        //根据类型获取自编码的ID
        int GetMaxValueByBaseString(string tmpType);

    }
}
