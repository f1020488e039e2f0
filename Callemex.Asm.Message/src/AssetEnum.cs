/*
 * Maps an inspection-status code to a fixed Chinese description, or to an empty string for empty
 * input or any unlisted status.
 */
using Callemex.Message;
using System;

namespace Callemex.Asm.Message
{
    public class AssetEnum : MsAssetBase
    {
        #region GetAstInsStatusDesc
        public string GetAstInsStatusDesc(string insStatus)
        {
            string Desc = "";
            if (string.IsNullOrEmpty(insStatus)) return Desc;
            // Enum.Parse is case-sensitive and throws on text that is neither a member name nor a
            // number.
            switch (Enum.Parse(typeof(eAstInsStatus), insStatus) as eAstInsStatus?)
            {
                case eAstInsStatus.UNINSPECT:
                    Desc = "验收未通过";
                    break;
                case eAstInsStatus.INSPECTED:
                    Desc = "验收通过";
                    break;
                default:
                    break;
            }
            return Desc;
        }
        #endregion
    }
}
