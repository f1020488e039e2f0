/*
 * Passes a stocktake XML node name and its value as a pair of strings, each read back as "" when
 * null or empty.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    /// <summary>
    /// 盘点xml数据传递
    /// </summary>
    public class MsStockXml : MsAssetBase
    {
        private string _node;
        private string _value;

        public string node { get { return !string.IsNullOrEmpty(_node) ? _node : ""; } set { _node = value; } }
        /// <summary>
        /// Inside the setter, value is the accessor's implicit parameter rather than this property.
        /// So _value = value stores the incoming text instead of reading the property back.
        /// </summary>
        public string value { get { return !string.IsNullOrEmpty(_value) ? _value : ""; } set { _value = value; } }
    }
}
