/*
 * Record for one stock-take line, derived from MsAssetBase, whose text properties return an empty
 * string in place of null. Count and time stay unparsed text, so a line can be filled from a
 * stored list or from a collector file without conversion.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 盘点明细（MsStock.stockRel 的行：盘点单 ASM_C4 / ASM_R8，以及采集器文件 资产编号|日期|时间|数量）
    /// </summary>
    public class MsStockRel : MsAssetBase
    {
        /// <summary>
        /// Setters store values as given, so an empty string set by a caller and an unset field
        /// both read back as an empty string.
        /// </summary>
        private string _assetId, _stockRecId, _stockType, _stockDt, _stockMemo, _assetCode, _assetName, _stockCount;
        /// <summary>资产ID</summary>
        public string assetId { get { return _assetId ?? ""; } set { _assetId = value; } }
        /// <summary>盘点单ID</summary>
        public string stockRecId { get { return _stockRecId ?? ""; } set { _stockRecId = value; } }
        /// <summary>盘点结果</summary>
        public string stockType { get { return _stockType ?? ""; } set { _stockType = value; } }
        /// <summary>盘点时间</summary>
        public string stockDt { get { return _stockDt ?? ""; } set { _stockDt = value; } }
        /// <summary>盘点说明</summary>
        public string stockMemo { get { return _stockMemo ?? ""; } set { _stockMemo = value; } }
        /// <summary>资产编号</summary>
        public string assetCode { get { return _assetCode ?? ""; } set { _assetCode = value; } }
        /// <summary>资产名称</summary>
        public string assetName { get { return _assetName ?? ""; } set { _assetName = value; } }
        /// <summary>盘点数量</summary>
        public string stockCount { get { return _stockCount ?? ""; } set { _stockCount = value; } }
    }
}
