/*
 * Holds a large set of asset values and range bounds as string properties layered on MsLvcBase.
 * Every value, including amounts, counts and dates, is kept as text and handed back unchanged,
 * with "" standing in for null or empty, so conversion and validation fall to the code that reads
 * the object. Several values come in Start/End pairs that are stored independently, and leaving
 * one side unset yields "" for it. Backing fields are declared together at the top, and each
 * property below reads and writes exactly one of them, so adding a value needs both a field and a
 * property.
 */
namespace Callemex.Lvc.Message
{
    public class MsLvcQuery : MsLvcBase
    {
        /// <summary>
        /// Fields stay null until assigned; only the getters below map that to "", so code inside
        /// this class that reads a field directly can still see null.
        /// </summary>
        private string _userId;
        private string _tableName;
        private string _useIds;
        private string _deptId;
        private string _assetCode;
        private string _assetName;
        private string _assetTypeNum;
        private string _category;
        private string _addMode;
        private string _assetStatus;
        private string _addressId;
        private string _providerDept;
        private string _inDepotNum;
        private string _principalInfo;
        private string _standard;
        private string _assetOriWorthStart;
        private string _assetOriWorthEnd;
        private string _assetCounts;
        private string _assetMoneys;
        private string _foreignMoneyStart;
        private string _foreignMoneyEnd;
        private string _inProDtStart;
        private string _inProDtEnd;
        private string _outProDtStart;
        private string _outProDtEnd;
        private string _startUseDtStart;
        private string _startUseDtEnd;
        private string _isFixupAsset;
        private string _isPrintLabel;
        private string _financeNum;
        private string _financeCode;
        private string _purchaseDt;
        private string _hasUseDt;
        private string _oldCode;
        private string _deptManager;
        private string _shebeiCode;
        private string _savePlace;
        private string _hetong;
        private string _jingWorth;
        private string _units;
        private string _stockCount;
        private string _memo;
        /// <summary>
        /// This field is separate from the _queryText of MsOutputQuery; the two classes do not
        /// share the value.
        /// </summary>
        private string _queryText;
        private string _insDataRangeSign;
        private string _unionBatchId;
        private string _brand;
        private string _purpose;
        private string _xuleihao;
        private string _factoryName;

      

        public string memo
        {
            // A memo of "   " is kept as is, because IsNullOrEmpty does not treat whitespace as
            // empty; only null and "" become "".
            get { return !string.IsNullOrEmpty(_memo) ? _memo : ""; }
            set { _memo = value; }
        }
      
        public string stockCount
        {
            // Held as text, so "10" and "010" are different values here, and any numeric meaning
            // or comparison belongs to the reader.
            get { return !string.IsNullOrEmpty(_stockCount) ? _stockCount : ""; }
            set { _stockCount = value; }
        }
     
        public string units
        {
            get { return !string.IsNullOrEmpty(_units) ? _units : ""; }
            set { _units = value; }
        }
      
        public string jingWorth
        {
            // Stored as text with no rounding or format rule, so "1,000.50" is kept exactly as
            // given.
            get { return !string.IsNullOrEmpty(_jingWorth) ? _jingWorth : ""; }
            set { _jingWorth = value; }
        }
      
        public string hetong
        {
            get { return !string.IsNullOrEmpty(_hetong) ? _hetong : ""; }
            set { _hetong = value; }
        }
    
        public string savePlace
        {
            get { return !string.IsNullOrEmpty(_savePlace) ? _savePlace : ""; }
            set { _savePlace = value; }
        }
     
        public string shebeiCode
        {
            get { return !string.IsNullOrEmpty(_shebeiCode) ? _shebeiCode : ""; }
            set { _shebeiCode = value; }
        }
     
        public string deptManager
        {
            get { return !string.IsNullOrEmpty(_deptManager) ? _deptManager : ""; }
            set { _deptManager = value; }
        }
      
        public string oldCode
        {
            // oldCode is stored separately from assetCode; setting one leaves the other unchanged.
            get { return !string.IsNullOrEmpty(_oldCode) ? _oldCode : ""; }
            set { _oldCode = value; }
        }
        /// <summary>
        /// 批处理部分ID标识
        /// </summary>
        public string unionBatchId
        {
            // Setting null or "" both read back as "", so an unset batch ID and a cleared one look
            // the same.
            get { return !string.IsNullOrEmpty(_unionBatchId) ? _unionBatchId : ""; }
            set { _unionBatchId = value; }
        }

        /// <summary>
        /// 件数
        /// </summary>
        public string assetCounts
        {
            // assetCounts and assetMoneys are separate strings, and nothing here totals,
            // multiplies or checks them against each other.
            get { return !string.IsNullOrEmpty(_assetCounts) ? _assetCounts : ""; }
            set { _assetCounts = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public string assetMoneys
        {
            get { return !string.IsNullOrEmpty(_assetMoneys) ? _assetMoneys : ""; }
            set { _assetMoneys = value; }
        }
        public string userId
        {
            get { return !string.IsNullOrEmpty(_userId) ? _userId : ""; }
            set { _userId = value; }
        }
        /// <summary>
        /// 相关单位ID
        /// </summary>
        public string useIds
        {
            // Holds a single string, and this class does no splitting or parsing of its contents.
            get { return !string.IsNullOrEmpty(_useIds) ? _useIds : ""; }
            set { _useIds = value; }
        }
        /// <summary>
        /// 管理部门
        /// </summary>
        public string deptId
        {
            get { return !string.IsNullOrEmpty(_deptId) ? _deptId : ""; }
            set { _deptId = value; }
        }
        /// <summary>
        /// 资产编码
        /// </summary>
        public string assetCode
        {
            get { return !string.IsNullOrEmpty(_assetCode) ? _assetCode : ""; }
            set { _assetCode = value; }
        }
        /// <summary>
        /// 资产名称
        /// </summary>
        public string assetName
        {
            get { return !string.IsNullOrEmpty(_assetName) ? _assetName : ""; }
            set { _assetName = value; }
        }
        /// <summary>
        /// 资产分类
        /// </summary>
        public string assetTypeNum
        {
            get { return !string.IsNullOrEmpty(_assetTypeNum) ? _assetTypeNum : ""; }
            set { _assetTypeNum = value; }
        }
        /// <summary>
        /// 资产种类
        /// </summary>
        public string category
        {
            // category is distinct from the inherited categoryCode1 and from assetTypeNum; setting
            // one does not change the others.
            get { return !string.IsNullOrEmpty(_category) ? _category : "" ; }
            set { _category = value; }
        }

        /// <summary>
        /// 增加方式
        /// </summary>
        public string addMode
        {
            get { return !string.IsNullOrEmpty(_addMode) ? _addMode : ""; }
            set { _addMode = value; }
        }
        /// <summary>
        /// 资产状态
        /// </summary>
        public string assetStatus
        {
            // Unlike the inherited currWfmStatus, which falls back to "0", an unset assetStatus
            // reads as "".
            get { return !string.IsNullOrEmpty(_assetStatus) ? _assetStatus : ""; }
            set { _assetStatus = value; }
        }

        /// <summary>
        /// 放置地址ID
        /// </summary>
        public string addressId
        {
            get { return !string.IsNullOrEmpty(_addressId) ? _addressId : ""; }
            set { _addressId = value; }
        }
        /// <summary>
        /// 供应商
        /// </summary>
        public string providerDept
        {
            get { return !string.IsNullOrEmpty(_providerDept) ? _providerDept : ""; }
            set { _providerDept = value; }
        }

        /// <summary>
        /// 入库单号
        /// </summary>
        public string inDepotNum
        {
            // Kept as text, so leading zeros such as "0012" survive unchanged.
            get { return !string.IsNullOrEmpty(_inDepotNum) ? _inDepotNum : ""; }
            set { _inDepotNum = value; }
        }

        /// <summary>
        ///责任人信息
        /// </summary>
        public string principalInfo
        {
            get { return !string.IsNullOrEmpty(_principalInfo) ? _principalInfo : ""; }
            set { _principalInfo = value; }
        }
        
        /// <summary>
        /// 型号
        /// </summary>
        public string standard
        {
            get { return !string.IsNullOrEmpty(_standard) ? _standard : ""; }
            set { _standard = value; }
        }
        /// <summary>
        /// 资产原值（开始）
        /// </summary>
        public string assetOriWorthStart
        {
            // The start and end bounds are independent: nothing checks that start is at most end
            // or that both are numbers, so Start = "500" with End = "100" is stored without
            // complaint.
            get { return !string.IsNullOrEmpty(_assetOriWorthStart) ? _assetOriWorthStart : ""; }
            set { _assetOriWorthStart = value; }
        }
        /// <summary>
        /// 资产原值（结束）
        /// </summary>
        public string assetOriWorthEnd
        {
            get { return !string.IsNullOrEmpty(_assetOriWorthEnd) ? _assetOriWorthEnd : ""; }
            set { _assetOriWorthEnd = value; }
        }
        /// <summary>
        /// 资产外币（开始）
        /// </summary>
        public string foreignMoneyStart
        {
            // One bound may be left unset: with foreignMoneyStart = "10" and no end,
            // foreignMoneyEnd reads "", and deciding whether that means an open range is left to
            // the reader.
            get { return !string.IsNullOrEmpty(_foreignMoneyStart) ? _foreignMoneyStart : ""; }
            set { _foreignMoneyStart = value; }
        }
        /// <summary>
        /// 资产外币（结束）
        /// </summary>
        public string foreignMoneyEnd
        {
            get { return !string.IsNullOrEmpty(_foreignMoneyEnd) ? _foreignMoneyEnd : ""; }
            set { _foreignMoneyEnd = value; }
        }
        /// <summary>
        /// 入库日期（开始）
        /// </summary>
        public string inProDtStart
        {
            // Dates are plain strings with no format enforced or checked, and both bounds keep
            // whatever text was set.
            get { return !string.IsNullOrEmpty(_inProDtStart) ? _inProDtStart : ""; }
            set { _inProDtStart = value; }
        }

        /// <summary>
        /// 入库日期（结束）
        /// </summary>
        public string inProDtEnd
        {
            get { return !string.IsNullOrEmpty(_inProDtEnd) ? _inProDtEnd : ""; }
            set { _inProDtEnd = value; }
        }
        /// <summary>
        /// 出库日期（开始）
        /// </summary>
        public string outProDtStart
        {
            // These bounds are kept apart from the inProDt pair above; setting one pair never
            // fills the other.
            get { return !string.IsNullOrEmpty(_outProDtStart) ? _outProDtStart : ""; }
            set { _outProDtStart = value; }
        }
        /// <summary>
        /// 出库日期（结束）
        /// </summary>
        public string outProDtEnd
        {
            get { return !string.IsNullOrEmpty(_outProDtEnd) ? _outProDtEnd : ""; }
            set { _outProDtEnd = value; }
        }
        /// <summary>
        /// 启用日期（开始）
        /// </summary>
        public string startUseDtStart
        {
            // As with the other pairs, an end earlier than its start is not detected here.
            get { return !string.IsNullOrEmpty(_startUseDtStart) ? _startUseDtStart : ""; }
            set { _startUseDtStart = value; }
        }
        /// <summary>
        /// 启用日期（结束）
        /// </summary>
        public string startUseDtEnd
        {
            get { return !string.IsNullOrEmpty(_startUseDtEnd) ? _startUseDtEnd : ""; }
            set { _startUseDtEnd = value; }
        }
        /// <summary>
        /// 是否固定资产
        /// </summary>
        public string isFixupAsset
        {
            // A string flag rather than a bool: any text is accepted, and an unset value reads as
            // "" rather than false.
            get { return !string.IsNullOrEmpty(_isFixupAsset) ? _isFixupAsset : ""; }
            set { _isFixupAsset = value; }
        }
        /// <summary>
        /// 是否打印标签
        /// </summary>
        public string isPrintLabel
        {
            get { return !string.IsNullOrEmpty(_isPrintLabel) ? _isPrintLabel : ""; }
            set { _isPrintLabel = value; }
        }
        /// <summary>
        /// 财务号
        /// </summary>
        public string financeNum
        {
            // financeNum and financeCode are stored independently, and neither is derived from the
            // other.
            get { return !string.IsNullOrEmpty(_financeNum) ? _financeNum : ""; }
            set { _financeNum = value; }
        }
        /// <summary>
        /// 财务编码
        /// </summary>
        public string financeCode
        {
            get { return !string.IsNullOrEmpty(_financeCode) ? _financeCode : ""; }
            set { _financeCode = value; }
        }
        /// <summary>
        /// 采购日期
        /// </summary>
        public string purchaseDt
        {
            // Unlike the range pairs, purchaseDt and hasUseDt are single values with no Start or
            // End counterpart.
            get { return !string.IsNullOrEmpty(_purchaseDt) ? _purchaseDt : ""; }
            set { _purchaseDt = value; }
        }
        /// <summary>
        /// 使用日期
        /// </summary>
        public string hasUseDt
        {
            get { return !string.IsNullOrEmpty(_hasUseDt) ? _hasUseDt : ""; }
            set { _hasUseDt = value; }
        }


        /// <summary>
        /// brand, purpose, xuleihao and factoryName follow the same rule as the rest: null and ""
        /// map to "", and other text is stored unchanged.
        /// </summary>
        public string brand
        {
            get { return !string.IsNullOrEmpty(_brand) ? _brand : ""; }
            set { _brand = value; }
        }
    
        public string purpose
        {
            get { return !string.IsNullOrEmpty(_purpose) ? _purpose : ""; }
            set { _purpose = value; }
        }
      
        public string xuleihao
        {
            get { return !string.IsNullOrEmpty(_xuleihao) ? _xuleihao : ""; }
            set { _xuleihao = value; }
        }
      
        public string factoryName
        {
            get { return !string.IsNullOrEmpty(_factoryName) ? _factoryName : ""; }
            set { _factoryName = value; }
        }




        /// <summary>
        /// 查询文本
        /// </summary>
        public string queryText {
            // Any text set here is returned verbatim apart from the null or empty case; this class
            // adds no quoting or escaping.
            get { return !string.IsNullOrEmpty(_queryText) ? _queryText : ""; }
            set { _queryText = value; }
        }

        /// <summary>
        /// 控制数据处理数据范围标记
        /// </summary>
        public string insDataRangeSign {
            // Stored as free text with no set of allowed values enforced, so an unrecognised
            // marker is kept as given.
            get { return !string.IsNullOrEmpty(_insDataRangeSign) ? _insDataRangeSign : ""; }
            set { _insDataRangeSign = value; }
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string tableName
        {
            // The table name is returned exactly as set, and nothing here checks it against a list
            // of known tables.
            get { return !string.IsNullOrEmpty(_tableName) ? _tableName : ""; }
            set { _tableName = value; }
        }
    }
}
