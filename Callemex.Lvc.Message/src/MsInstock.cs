
/*
 * Holds one row of low-value consumable in/out stock statistics as plain string properties, with
 * the rest of its members coming from MsLvcBase. Every getter turns a null or empty backing value
 * into an empty string, so readers never get null, while every setter stores what it receives
 * unchanged, including null or whitespace.
 */
namespace Callemex.Lvc.Message
{
    /// <summary>
    /// 低值易耗品出入库统计信息实体维护
    /// </summary>
    public class MsInstock:MsLvcBase
    {
        private string _assetId;
        /// <summary>
        /// 自增ID
        /// </summary>
        public string assetId
        {
            // The fallback happens on read, not on write: assigning null keeps null in _assetId,
            // and the getter turns it into "" each time it is read; a value such as " " is not
            // empty and is returned as is.
            get { return !string.IsNullOrEmpty(_assetId) ? _assetId : ""; }
            set { _assetId = value; }
        }

        private string _inputCount;
        /// <summary>
        /// 入库数量
        /// </summary>
        public string inputCount
        {
            // Counts are kept as text with no parsing or range check, so an unset count reads as
            // "" rather than "0"; a caller doing arithmetic must handle that, since int.Parse("")
            // throws a FormatException.
            get { return !string.IsNullOrEmpty(_inputCount) ? _inputCount : ""; }
            set { _inputCount = value; }
        }

        private string _outputCount;
        /// <summary>
        /// 出库数量
        /// </summary>
        public string outputCount
        {
            get { return !string.IsNullOrEmpty(_outputCount) ? _outputCount : ""; }
            set { _outputCount = value; }
        }

        private string _assetCode;
        /// <summary>
        /// 资产编码
        /// </summary>
        public string assetCode
        {
            get { return !string.IsNullOrEmpty(_assetCode) ? _assetCode : ""; }
            set { _assetCode = value; }
        }

        private string _assetName;
        /// <summary>
        /// 资产名称
        /// </summary>
        public string assetName
        {
            get { return !string.IsNullOrEmpty(_assetName) ? _assetName : ""; }
            set { _assetName = value; }
        }

        private string _category;
        /// <summary>
        /// 资产类别编码
        /// </summary>
        public string category
        {
            get { return !string.IsNullOrEmpty(_category) ? _category : ""; }
            set { _category = value; }
        }

        private string _brand;
        /// <summary>
        /// 资产物料号
        /// </summary>
        public string brand
        {
            get { return !string.IsNullOrEmpty(_brand) ? _brand : ""; }
            set { _brand = value; }
        }

        private string _standard;
        /// <summary>
        /// 资产规格型号
        /// </summary>
        public string standard
        {
            get { return !string.IsNullOrEmpty(_standard) ? _standard : ""; }
            set { _standard = value; }
        }
        private string _categoryName;
        /// <summary>
        /// 资产类别名称
        /// </summary>
        public string categoryName
        {
            get { return !string.IsNullOrEmpty(_categoryName) ? _categoryName : ""; }
            set { _categoryName = value; }
        }

        private string _instock;
        public string instock
        {
            get { return !string.IsNullOrEmpty(_instock) ? _instock : ""; }
            set { _instock = value; }
        }
        
    }
}
