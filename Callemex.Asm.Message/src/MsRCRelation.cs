/*
 * Holds two string values for an INV report, str10 and str20. Each reads back as "" when null or
 * empty, and setters store input unchanged.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    /// <summary>
    /// INV报告书
    /// </summary>
    public class MsRCRelation : MsAssetBase
    {
        private string _str10;
        private string _str20;

        public string str10 { get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; } set { _str10 = value; } }
        public string str20 { get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; } set { _str20 = value; } }
    }
}
