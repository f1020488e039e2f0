/*
 * Holds one asset record as a set of string properties, each backed by its own private field and
 * read through a getter that substitutes a fixed fallback when the stored value is null or empty.
 * Setters store whatever they receive, with no checks, so the fallback applies only when a value
 * is read. No getter looks at any field but its own, so properties can be set in any order and
 * setting one never changes another. Most properties fall back to "". The category, quantity,
 * use-department, use-user, admin-department, address and original-worth properties fall back to
 * "0", and recordStatus falls back to "-1".
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// Derives from MsBase. Every property declared here is a string, including counts, prices,
    /// dates and flags, so this class converts nothing to numbers or dates and callers must parse
    /// as needed.
    /// </summary>
    public class MsBatchAsset : MsBase
    {
        /// <summary>
        /// Backing fields start as null. A new instance still reads batchId as "" because the
        /// getter substitutes the fallback, even though _batchId itself stays null until it is
        /// assigned.
        /// </summary>
        private string _batchId;
        /// <summary>
        /// 批次ID
        /// </summary>
        public string batchId
        {
            // string.IsNullOrEmpty treats null and "" alike, so assigning either one reads back as
            // "". A whitespace value such as " " is not empty, so it is returned unchanged rather
            // than replaced.
            get { return !string.IsNullOrEmpty(_batchId) ? _batchId : ""; }
            // The value, null included, is stored exactly as given, with no trimming or length
            // limit. The fallback is decided later, on each read.
            set { _batchId = value; }
        }

        private string _assetId;
        /// <summary>
        /// 资产ID
        /// </summary>
        public string assetId
        {
            // Because the getter never returns null, a caller checking for a missing assetId has
            // to compare with "" or use string.IsNullOrEmpty; a test for null is never true
            // through the property.
            get { return !string.IsNullOrEmpty(_assetId) ? _assetId : ""; }
            set { _assetId = value; }
        }

        private string _assetCode;
        /// <summary>
        /// 资产编码
        /// </summary>
        public string assetCode
        {
            // assetCode and assetOriCode have separate backing fields. For example, setting
            // assetCode = "A-1" leaves assetOriCode reading "" until it is assigned too.
            get { return !string.IsNullOrEmpty(_assetCode) ? _assetCode : ""; }
            set { _assetCode = value; }
        }

        private string _assetOriCode;
        /// <summary>
        /// 资产原编码
        /// </summary>
        public string assetOriCode
        {
            get { return !string.IsNullOrEmpty(_assetOriCode) ? _assetOriCode : ""; }
            set { _assetOriCode = value; }
        }

        private string _assetName;
        /// <summary>
        /// 资产名称
        /// </summary>
        public string assetName
        {
            // This falls back to "" like most text properties here. Unlike the department, user
            // and address names further down, an unset assetName reads as blank text rather than
            // "0".
            get { return !string.IsNullOrEmpty(_assetName) ? _assetName : ""; }
            set { _assetName = value; }
        }

        private string _assetTypeCode;
        /// <summary>
        /// 资产类别编码
        /// </summary>
        public string assetTypeCode
        {
            // assetTypeCode and assetTypeCodeName are stored independently. Nothing here keeps the
            // name in step with the code, so each has to be set separately.
            get { return !string.IsNullOrEmpty(_assetTypeCode) ? _assetTypeCode : ""; }
            set { _assetTypeCode = value; }
        }

        private string _assetTypeCodeName;
        /// <summary>
        /// 资产类别编码名
        /// </summary>
        public string assetTypeCodeName
        {
            get { return !string.IsNullOrEmpty(_assetTypeCodeName) ? _assetTypeCodeName : ""; }
            set { _assetTypeCodeName = value; }
        }

        private string _category;
        /// <summary>
        /// 台账分类
        /// </summary>
        public string category
        {
            // This falls back to "0", while categoryId further down falls back to "". On a new
            // instance category reads "0" and categoryId reads "", so the two need different
            // checks to detect an unset value.
            get { return !string.IsNullOrEmpty(_category) ? _category : "0"; }
            set { _category = value; }
        }

        private string _categoryName;
        /// <summary>
        /// 台账分类名
        /// </summary>
        public string categoryName
        {
            // This name property falls back to "0", the same text as its code property category.
            // An unset categoryName therefore reads as the string "0", not as blank.
            get { return !string.IsNullOrEmpty(_categoryName) ? _categoryName : "0"; }
            set { _categoryName = value; }
        }

        private string _quantity;
        /// <summary>
        /// 数量
        /// </summary>
        public string quantity
        {
            // Because the fallback is "0", int.Parse on an unset quantity gives 0 instead of the
            // FormatException that parsing "" would throw. A stored "0" and an unset value read
            // the same through the getter.
            get { return !string.IsNullOrEmpty(_quantity) ? _quantity : "0"; }
            set { _quantity = value; }
        }

        private string _useDeptId;
        /// <summary>
        /// 使用部门ID
        /// </summary>
        public string useDeptId
        {
            // The use-department and use-user ids and names all fall back to "0". For example,
            // after useDeptId = "12" with useDeptName left unset, the pair reads "12" and "0".
            get { return !string.IsNullOrEmpty(_useDeptId) ? _useDeptId : "0"; }
            set { _useDeptId = value; }
        }

        private string _useDeptName;
        /// <summary>
        /// 使用部门名称
        /// </summary>
        public string useDeptName
        {
            get { return !string.IsNullOrEmpty(_useDeptName) ? _useDeptName : "0"; }
            set { _useDeptName = value; }
        }

        private string _useUserId;
        /// <summary>
        /// 使用人ID
        /// </summary>
        public string useUserId
        {
            // useUserId and useUserName are independent fields. Assigning one leaves the other at
            // its "0" fallback until it is set.
            get { return !string.IsNullOrEmpty(_useUserId) ? _useUserId : "0"; }
            set { _useUserId = value; }
        }

        private string _useUserName;
        /// <summary>
        /// 使用人名称
        /// </summary>
        public string useUserName
        {
            get { return !string.IsNullOrEmpty(_useUserName) ? _useUserName : "0"; }
            set { _useUserName = value; }
        }

        private string _status;
        /// <summary>
        /// 资产状态
        /// </summary>
        public string status
        {
            // This falls back to "", even though the department and user properties around it fall
            // back to "0". An unset check therefore has to use the fallback of each property.
            get { return !string.IsNullOrEmpty(_status) ? _status : ""; }
            set { _status = value; }
        }

        private string _statusName;
        /// <summary>
        /// 资产状态名称
        /// </summary>
        public string statusName
        {
            // statusName is kept apart from status. Setting status does not fill statusName, which
            // reads "" until it is assigned.
            get { return !string.IsNullOrEmpty(_statusName) ? _statusName : ""; }
            set { _statusName = value; }
        }

        private string _adminDeptId;
        /// <summary>
        /// 管理部门ID
        /// </summary>
        public string adminDeptId
        {
            // The admin-department pair shares the "0" fallback of the use-department pair. The
            // two pairs have their own backing fields, so setting adminDeptId = "5" leaves
            // useDeptId unchanged.
            get { return !string.IsNullOrEmpty(_adminDeptId) ? _adminDeptId : "0"; }
            set { _adminDeptId = value; }
        }

        private string _adminDeptName;
        /// <summary>
        /// 管理部门名称
        /// </summary>
        public string adminDeptName
        {
            get { return !string.IsNullOrEmpty(_adminDeptName) ? _adminDeptName : "0"; }
            set { _adminDeptName = value; }
        }

        private string _addMode;
        /// <summary>
        /// 取得方式
        /// </summary>
        public string addMode
        {
            // addMode and addModeName are stored independently. Setting addMode = "1" leaves
            // addModeName reading "" until it is set as well.
            get { return !string.IsNullOrEmpty(_addMode) ? _addMode : ""; }
            set { _addMode = value; }
        }

        private string _addModeName;
        /// <summary>
        /// 增加方式名称
        /// </summary>
        public string addModeName
        {
            get { return !string.IsNullOrEmpty(_addModeName) ? _addModeName : ""; }
            set { _addModeName = value; }
        }

        private string _exitMode;
        /// <summary>
        /// 退出方式
        /// </summary>
        public string exitMode
        {
            // exitMode and exitModeName follow the same rule as addMode and addModeName: each
            // falls back to "" and neither is derived from the other.
            get { return !string.IsNullOrEmpty(_exitMode) ? _exitMode : ""; }
            set { _exitMode = value; }
        }

        private string _exitModeName;
        /// <summary>
        /// 退出方式名称
        /// </summary>
        public string exitModeName
        {
            get { return !string.IsNullOrEmpty(_exitModeName) ? _exitModeName : ""; }
            set { _exitModeName = value; }
        }

        private string _standard;
        /// <summary>
        /// 规格
        /// </summary>
        public string standard
        {
            get { return !string.IsNullOrEmpty(_standard) ? _standard : ""; }
            set { _standard = value; }
        }

        private string _serialNo;
        /// <summary>
        /// 序列号
        /// </summary>
        public string serialNo
        {
            // The serial number is held as text and returned exactly as set. No format or
            // uniqueness check happens here, and an unset value reads "".
            get { return !string.IsNullOrEmpty(_serialNo) ? _serialNo : ""; }
            set { _serialNo = value; }
        }

        private string _addressId;
        /// <summary>
        /// 地点ID
        /// </summary>
        public string addressId
        {
            // addressId and addressName fall back to "0", like the department and user pairs. An
            // unset location therefore reads "0" for both the id and the name.
            get { return !string.IsNullOrEmpty(_addressId) ? _addressId : "0"; }
            set { _addressId = value; }
        }

        private string _addressName;
        /// <summary>
        /// 地点名称
        /// </summary>
        public string addressName
        {
            get { return !string.IsNullOrEmpty(_addressName) ? _addressName : "0"; }
            set { _addressName = value; }
        }

        private string _assetOriWorth;
        /// <summary>
        /// 资产原价
        /// </summary>
        public string assetOriWorth
        {
            // With the "0" fallback, decimal.Parse on an unset value gives 0. Any number
            // formatting is kept exactly as assigned, so "1200.50" reads back as "1200.50" and is
            // never rounded here.
            get { return !string.IsNullOrEmpty(_assetOriWorth) ? _assetOriWorth : "0"; }
            set { _assetOriWorth = value; }
        }

        private string _isEdit;
        /// <summary>
        /// 批量变更操作(yes/no)，用于处理该资产是否是允许修改
        /// </summary>
        public string isEdit
        {
            // An unset isEdit reads as "", which compares unequal to both "yes" and "no". Any
            // other string is also accepted and returned as stored.
            get { return !string.IsNullOrEmpty(_isEdit) ? _isEdit : ""; }
            set { _isEdit = value; }
        }

        private string _buyDt;
        /// <summary>
        /// 购买日期
        /// </summary>
        public string buyDt
        {
            // Dates are held as text with a "" fallback, so DateTime.Parse on an unset buyDt
            // throws FormatException. A string.IsNullOrEmpty check has to come before parsing.
            get { return !string.IsNullOrEmpty(_buyDt) ? _buyDt : ""; }
            set { _buyDt = value; }
        }

        private string _isSignAsset;
        /// <summary>
        /// 是否已签收资产
        /// </summary>
        public string isSignAsset
        {
            // isSignAsset accepts any string and falls back to "". An unset value is distinct from
            // any flag value a caller might store.
            get { return !string.IsNullOrEmpty(_isSignAsset) ? _isSignAsset : ""; }
            set { _isSignAsset = value; }
        }

        private string _recordStatus;
        /// <summary>
        /// 状态标记
        /// </summary>
        public string recordStatus
        {
            // This is the only property here whose fallback is "-1", so a new instance reads
            // recordStatus as "-1". A stored "-1" cannot be told apart from an unset value through
            // the getter.
            get { return !string.IsNullOrEmpty(_recordStatus) ? _recordStatus : "-1"; }
            set { _recordStatus = value; }
        }

        private string _contract;
        /// <summary>
        /// 合同号
        /// </summary>
        public string contract
        {
            // The contract number falls back to "" and is returned exactly as assigned.
            get { return !string.IsNullOrEmpty(_contract) ? _contract : ""; }
            set { _contract = value; }
        }

        private string _defaultField;
        /// <summary>
        /// 资产新增 基本信息
        /// </summary>
        public string defaultField
        {
            // defaultField is a single string. This class does not parse or split it, so any
            // structure inside it is handled elsewhere.
            get { return !string.IsNullOrEmpty(_defaultField) ? _defaultField : ""; }
            set { _defaultField = value; }
        }
        private string _supplierName;
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string supplierName
        {
            // supplierName falls back to "". Unlike the department and address names, which read
            // "0" when unset, an unset supplierName reads blank.
            get { return !string.IsNullOrEmpty(_supplierName) ? _supplierName : ""; }
            set { _supplierName = value; }
        }
        private string _categoryId;
        /// <summary>
        /// 所属分类Id
        /// </summary>
        public string categoryId
        {
            // categoryId has a backing field separate from category and categoryName, and falls
            // back to "" rather than "0". Assigning one never fills the others.
            get { return !string.IsNullOrEmpty(_categoryId) ? _categoryId : ""; }
            set { _categoryId = value; }
        }
        private string _sourceValue;
        /// <summary>
        /// 资产来源 名称 0购入   1接受捐赠  2调拨调入  3自建
        /// 资产来源 名称 Values1获取方式 Values2 '0购入   1接受捐赠  2调拨调入  3自建
        /// </summary>
        public string sourceValue
        {
            // This is free text with no check against the listed codes. Any string is accepted,
            // and an unset value reads "" rather than one of those codes.
            get { return !string.IsNullOrEmpty(_sourceValue) ? _sourceValue : ""; }
            set { _sourceValue = value; }
        }
        private string _measureUnit;
        /// <summary>
        /// 计量单位
        /// </summary>
        public string measureUnit
        {
            get { return !string.IsNullOrEmpty(_measureUnit) ? _measureUnit : ""; }
            set { _measureUnit = value; }
        }
        private string _hasStockCount;
        /// <summary>
        /// 已盘点数量
        /// </summary>
        public string hasStockCount
        {
            // Unlike quantity, hasStockCount and diffQuantity fall back to "", so numeric parsing
            // of an unset value throws where quantity would give 0. No relation among quantity,
            // hasStockCount and diffQuantity is computed or enforced here.
            get { return !string.IsNullOrEmpty(_hasStockCount) ? _hasStockCount : ""; }
            set { _hasStockCount = value; }
        }
        private string _diffQuantity;
        /// <summary>
        /// 盘点数量
        /// </summary>
        public string diffQuantity
        {
            // diffQuantity is stored as given. It is not worked out from quantity or
            // hasStockCount: with quantity "3" and hasStockCount "2", diffQuantity still reads ""
            // until it is assigned.
            get { return !string.IsNullOrEmpty(_diffQuantity) ? _diffQuantity : ""; }
            set { _diffQuantity = value; }
        }


        private string _stockRemark;
        /// <summary>
        /// 盘点备注
        /// </summary>
        public string stockRemark
        {
            // stockRemark, stockDate and stockType each have their own field with a "" fallback.
            // Setting one leaves the others unset.
            get { return !string.IsNullOrEmpty(_stockRemark) ? _stockRemark : ""; }
            set { _stockRemark = value; }
        }

        private string _stockDate;
        /// <summary>
        /// 盘点日期
        /// </summary>
        public string stockDate
        {
            // The date is held as text exactly as assigned. Its format is not checked, so "" on
            // read means only that nothing non-empty was stored.
            get { return !string.IsNullOrEmpty(_stockDate) ? _stockDate : ""; }
            set { _stockDate = value; }
        }

        private string _stockType;
        /// <summary>
        /// 盘点操作标识
        /// </summary>
        public string stockType
        {
            get { return !string.IsNullOrEmpty(_stockType) ? _stockType : ""; }
            set { _stockType = value; }
        }

        private string _isPrintLable;
        /// <summary>
        /// 是否已经打印资产标签
        /// </summary>
        public string isPrintLable
        {
            // isPrintLable is a text flag with a "" fallback. Any value assigned is returned
            // unchanged.
            get { return !string.IsNullOrEmpty(_isPrintLable) ? _isPrintLable : ""; }
            set { _isPrintLable = value; }
        }

        private string _inStoreNum;
        /// <summary>
        /// 入库单号
        /// </summary>
        public string inStoreNum
        {
            // The in-store number is returned exactly as set, or "" when unset.
            get { return !string.IsNullOrEmpty(_inStoreNum) ? _inStoreNum : ""; }
            set { _inStoreNum = value; }
        }
        private string _meno;
        /// <summary>
        /// 备注
        /// </summary>
        public string meno
        {
            // meno falls back to "" and is stored without trimming, so leading or trailing spaces
            // survive a round trip.
            get { return !string.IsNullOrEmpty(_meno) ? _meno : ""; }
            set { _meno = value; }
        }
        private string _stockState;
        /// <summary>
        /// 盘点状态
        /// </summary>
        public string stockState
        {
            // stockState and stockStateName are stored independently. Setting the state does not
            // fill its name.
            get { return !string.IsNullOrEmpty(_stockState) ? _stockState : ""; }
            set { _stockState = value; }
        }
        private string _stockStateName;
        /// <summary>
        /// 盘点状态名称
        /// </summary>
        public string stockStateName
        {
            get { return !string.IsNullOrEmpty(_stockStateName) ? _stockStateName : ""; }
            set { _stockStateName = value; }
        }
        private string _inAccountState;
        /// <summary>
        /// 是否入账
        /// </summary>
        public string inAccountState
        {
            // inAccountState falls back to "". No particular values are checked, so any string
            // round-trips unchanged.
            get { return !string.IsNullOrEmpty(_inAccountState) ? _inAccountState : ""; }
            set { _inAccountState = value; }
        }

        private string _startUseDate;
        /// <summary>
        /// 启用日期
        /// </summary>
        public string startUseDate
        {
            // startUseDate and userMonth are independent strings. userMonth is not worked out from
            // startUseDate here, so each has to be set on its own.
            get { return !string.IsNullOrEmpty(_startUseDate) ? _startUseDate : ""; }
            set { _startUseDate = value; }
        }

        private string _userMonth;
        /// <summary>
        /// 使用月份
        /// </summary>
        public string userMonth
        {
            get { return !string.IsNullOrEmpty(_userMonth) ? _userMonth : ""; }
            set { _userMonth = value; }
        }

        private string _assetPurpose;
        /// <summary>
        /// 资产用途
        /// </summary>
        public string assetPurpose
        {
            // assetPurpose, brand and factoryName are plain text properties that fall back to "".
            get { return !string.IsNullOrEmpty(_assetPurpose) ? _assetPurpose : ""; }
            set { _assetPurpose = value; }
        }

        private string _brand;
        /// <summary>
        /// 品牌
        /// </summary>
        public string brand
        {
            get { return !string.IsNullOrEmpty(_brand) ? _brand : ""; }
            set { _brand = value; }
        }

        private string _factoryName;
        /// <summary>
        /// 生产厂家
        /// </summary>
        public string factoryName
        {
            get { return !string.IsNullOrEmpty(_factoryName) ? _factoryName : ""; }
            set { _factoryName = value; }
        }

        private string _str450;
        /// <summary>
        /// 扩展字段450
        /// </summary>
        public string str450
        {
            // The extension properties str450 through str1240 all share this pattern: each has its
            // own backing field, reads "" when null or empty, and stores assigned values
            // unchanged. The number in a name brings no length limit or ordering here.
            get { return !string.IsNullOrEmpty(_str450) ? _str450 : ""; }
            set { _str450 = value; }
        }

        private string _str460;
        /// <summary>
        /// 扩展字段460
        /// </summary>
        public string str460
        {
            get { return !string.IsNullOrEmpty(_str460) ? _str460 : ""; }
            set { _str460 = value; }
        }

        private string _str470;
        /// <summary>
        /// 扩展字段470
        /// </summary>
        public string str470
        {
            get { return !string.IsNullOrEmpty(_str470) ? _str470 : ""; }
            set { _str470 = value; }
        }

        private string _str480;
        /// <summary>
        /// 扩展字段480
        /// </summary>
        public string str480
        {
            get { return !string.IsNullOrEmpty(_str480) ? _str480 : ""; }
            set { _str480 = value; }
        }

        private string _str490;
        /// <summary>
        /// 扩展字段490
        /// </summary>
        public string str490
        {
            get { return !string.IsNullOrEmpty(_str490) ? _str490 : ""; }
            set { _str490 = value; }
        }

        private string _str500;
        /// <summary>
        /// 扩展字段500
        /// </summary>
        public string str500
        {
            // As with every extension property, assigning null or "" to str500 gives the same
            // result on read: "".
            get { return !string.IsNullOrEmpty(_str500) ? _str500 : ""; }
            set { _str500 = value; }
        }

        private string _str510;
        /// <summary>
        /// 扩展字段510
        /// </summary>
        public string str510
        {
            get { return !string.IsNullOrEmpty(_str510) ? _str510 : ""; }
            set { _str510 = value; }
        }

        private string _str520;
        /// <summary>
        /// 扩展字段520
        /// </summary>
        public string str520
        {
            get { return !string.IsNullOrEmpty(_str520) ? _str520 : ""; }
            set { _str520 = value; }
        }

        private string _str530;
        /// <summary>
        /// 扩展字段530
        /// </summary>
        public string str530
        {
            get { return !string.IsNullOrEmpty(_str530) ? _str530 : ""; }
            set { _str530 = value; }
        }

        private string _str540;
        /// <summary>
        /// 扩展字段540
        /// </summary>
        public string str540
        {
            get { return !string.IsNullOrEmpty(_str540) ? _str540 : ""; }
            set { _str540 = value; }
        }

        private string _str550;
        /// <summary>
        /// 扩展字段550
        /// </summary>
        public string str550
        {
            get { return !string.IsNullOrEmpty(_str550) ? _str550 : ""; }
            set { _str550 = value; }
        }

        private string _str580;
        /// <summary>
        /// 扩展字段580
        /// </summary>
        public string str580
        {
            // str580 behaves like its neighbours: a value such as "x" set here is returned as "x",
            // and no other property sees it.
            get { return !string.IsNullOrEmpty(_str580) ? _str580 : ""; }
            set { _str580 = value; }
        }

        private string _str590;
        /// <summary>
        /// 扩展字段590
        /// </summary>
        public string str590
        {
            get { return !string.IsNullOrEmpty(_str590) ? _str590 : ""; }
            set { _str590 = value; }
        }

        private string _str600;
        /// <summary>
        /// 扩展字段600
        /// </summary>
        public string str600
        {
            get { return !string.IsNullOrEmpty(_str600) ? _str600 : ""; }
            set { _str600 = value; }
        }

        private string _str610;
        /// <summary>
        /// 扩展字段610
        /// </summary>
        public string str610
        {
            get { return !string.IsNullOrEmpty(_str610) ? _str610 : ""; }
            set { _str610 = value; }
        }

        private string _str620;
        /// <summary>
        /// 扩展字段620
        /// </summary>
        public string str620
        {
            get { return !string.IsNullOrEmpty(_str620) ? _str620 : ""; }
            set { _str620 = value; }
        }

        private string _str630;
        /// <summary>
        /// 扩展字段630
        /// </summary>
        public string str630
        {
            get { return !string.IsNullOrEmpty(_str630) ? _str630 : ""; }
            set { _str630 = value; }
        }

        private string _str640;
        /// <summary>
        /// 扩展字段640
        /// </summary>
        public string str640
        {
            // A whitespace value such as "  " assigned to str640 is not empty for
            // string.IsNullOrEmpty, so it is returned as is rather than replaced with "".
            get { return !string.IsNullOrEmpty(_str640) ? _str640 : ""; }
            set { _str640 = value; }
        }

        private string _str650;
        /// <summary>
        /// 扩展字段650
        /// </summary>
        public string str650
        {
            get { return !string.IsNullOrEmpty(_str650) ? _str650 : ""; }
            set { _str650 = value; }
        }

        private string _str660;
        /// <summary>
        /// 扩展字段660
        /// </summary>
        public string str660
        {
            get { return !string.IsNullOrEmpty(_str660) ? _str660 : ""; }
            set { _str660 = value; }
        }

        private string _str670;
        /// <summary>
        /// 扩展字段670
        /// </summary>
        public string str670
        {
            get { return !string.IsNullOrEmpty(_str670) ? _str670 : ""; }
            set { _str670 = value; }
        }

        private string _str680;
        /// <summary>
        /// 扩展字段680
        /// </summary>
        public string str680
        {
            get { return !string.IsNullOrEmpty(_str680) ? _str680 : ""; }
            set { _str680 = value; }
        }

        private string _str690;
        /// <summary>
        /// 扩展字段690
        /// </summary>
        public string str690
        {
            get { return !string.IsNullOrEmpty(_str690) ? _str690 : ""; }
            set { _str690 = value; }
        }

        private string _str700;
        /// <summary>
        /// 扩展字段700
        /// </summary>
        public string str700
        {
            get { return !string.IsNullOrEmpty(_str700) ? _str700 : ""; }
            set { _str700 = value; }
        }

        private string _str710;
        /// <summary>
        /// 扩展字段710
        /// </summary>
        public string str710
        {
            get { return !string.IsNullOrEmpty(_str710) ? _str710 : ""; }
            set { _str710 = value; }
        }

        private string _str720;
        /// <summary>
        /// 扩展字段720
        /// </summary>
        public string str720
        {
            get { return !string.IsNullOrEmpty(_str720) ? _str720 : ""; }
            set { _str720 = value; }
        }

        private string _str730;
        /// <summary>
        /// 扩展字段730
        /// </summary>
        public string str730
        {
            get { return !string.IsNullOrEmpty(_str730) ? _str730 : ""; }
            set { _str730 = value; }
        }

        private string _str740;
        /// <summary>
        /// 扩展字段740
        /// </summary>
        public string str740
        {
            // str740 stores null exactly as given, so the private field can hold null while the
            // property reads "".
            get { return !string.IsNullOrEmpty(_str740) ? _str740 : ""; }
            set { _str740 = value; }
        }

        private string _str750;
        /// <summary>
        /// 扩展字段750
        /// </summary>
        public string str750
        {
            get { return !string.IsNullOrEmpty(_str750) ? _str750 : ""; }
            set { _str750 = value; }
        }

        private string _str760;
        /// <summary>
        /// 扩展字段760
        /// </summary>
        public string str760
        {
            get { return !string.IsNullOrEmpty(_str760) ? _str760 : ""; }
            set { _str760 = value; }
        }

        private string _str770;
        /// <summary>
        /// 扩展字段770
        /// </summary>
        public string str770
        {
            get { return !string.IsNullOrEmpty(_str770) ? _str770 : ""; }
            set { _str770 = value; }
        }

        private string _str780;
        /// <summary>
        /// 扩展字段780
        /// </summary>
        public string str780
        {
            get { return !string.IsNullOrEmpty(_str780) ? _str780 : ""; }
            set { _str780 = value; }
        }

        private string _str790;
        /// <summary>
        /// 扩展字段790
        /// </summary>
        public string str790
        {
            get { return !string.IsNullOrEmpty(_str790) ? _str790 : ""; }
            set { _str790 = value; }
        }

        private string _str800;
        /// <summary>
        /// 扩展字段800
        /// </summary>
        public string str800
        {
            get { return !string.IsNullOrEmpty(_str800) ? _str800 : ""; }
            set { _str800 = value; }
        }

        private string _str810;
        /// <summary>
        /// 扩展字段810
        /// </summary>
        public string str810
        {
            get { return !string.IsNullOrEmpty(_str810) ? _str810 : ""; }
            set { _str810 = value; }
        }

        private string _str820;
        /// <summary>
        /// 扩展字段820
        /// </summary>
        public string str820
        {
            get { return !string.IsNullOrEmpty(_str820) ? _str820 : ""; }
            set { _str820 = value; }
        }

        private string _str830;
        /// <summary>
        /// 扩展字段830
        /// </summary>
        public string str830
        {
            get { return !string.IsNullOrEmpty(_str830) ? _str830 : ""; }
            set { _str830 = value; }
        }

        private string _str840;
        /// <summary>
        /// 扩展字段840
        /// </summary>
        public string str840
        {
            // Reads of str840 never return null, so string methods such as Trim can be called on
            // the result without a null check.
            get { return !string.IsNullOrEmpty(_str840) ? _str840 : ""; }
            set { _str840 = value; }
        }

        private string _str850;
        /// <summary>
        /// 扩展字段850
        /// </summary>
        public string str850
        {
            get { return !string.IsNullOrEmpty(_str850) ? _str850 : ""; }
            set { _str850 = value; }
        }

        private string _str860;
        /// <summary>
        /// 扩展字段860
        /// </summary>
        public string str860
        {
            get { return !string.IsNullOrEmpty(_str860) ? _str860 : ""; }
            set { _str860 = value; }
        }

        private string _str870;
        /// <summary>
        /// 扩展字段870
        /// </summary>
        public string str870
        {
            get { return !string.IsNullOrEmpty(_str870) ? _str870 : ""; }
            set { _str870 = value; }
        }

        private string _str880;
        /// <summary>
        /// 扩展字段880
        /// </summary>
        public string str880
        {
            get { return !string.IsNullOrEmpty(_str880) ? _str880 : ""; }
            set { _str880 = value; }
        }

        private string _str890;
        /// <summary>
        /// 扩展字段890
        /// </summary>
        public string str890
        {
            get { return !string.IsNullOrEmpty(_str890) ? _str890 : ""; }
            set { _str890 = value; }
        }

        private string _str900;
        /// <summary>
        /// 扩展字段900
        /// </summary>
        public string str900
        {
            get { return !string.IsNullOrEmpty(_str900) ? _str900 : ""; }
            set { _str900 = value; }
        }

        private string _str910;
        /// <summary>
        /// 扩展字段910
        /// </summary>
        public string str910
        {
            get { return !string.IsNullOrEmpty(_str910) ? _str910 : ""; }
            set { _str910 = value; }
        }

        private string _str920;
        /// <summary>
        /// 扩展字段920
        /// </summary>
        public string str920
        {
            get { return !string.IsNullOrEmpty(_str920) ? _str920 : ""; }
            set { _str920 = value; }
        }

        private string _str930;
        /// <summary>
        /// 扩展字段930
        /// </summary>
        public string str930
        {
            get { return !string.IsNullOrEmpty(_str930) ? _str930 : ""; }
            set { _str930 = value; }
        }

        private string _str940;
        /// <summary>
        /// 扩展字段940
        /// </summary>
        public string str940
        {
            // str940 has no link to any other extension property; each one is read and written on
            // its own.
            get { return !string.IsNullOrEmpty(_str940) ? _str940 : ""; }
            set { _str940 = value; }
        }

        private string _str950;
        /// <summary>
        /// 扩展字段950
        /// </summary>
        public string str950
        {
            get { return !string.IsNullOrEmpty(_str950) ? _str950 : ""; }
            set { _str950 = value; }
        }

        private string _str960;
        /// <summary>
        /// 扩展字段960
        /// </summary>
        public string str960
        {
            get { return !string.IsNullOrEmpty(_str960) ? _str960 : ""; }
            set { _str960 = value; }
        }

        private string _str970;
        /// <summary>
        /// 扩展字段970
        /// </summary>
        public string str970
        {
            get { return !string.IsNullOrEmpty(_str970) ? _str970 : ""; }
            set { _str970 = value; }
        }

        private string _str970Name;
        /// <summary>
        /// 扩展字段970
        /// </summary>
        public string str970Name
        {
            // str970Name has a backing field of its own, so assigning str970 does not fill it.
            // Both read "" until each one is set.
            get { return !string.IsNullOrEmpty(_str970Name) ? _str970Name : ""; }
            set { _str970Name = value; }
        }

        private string _str980;
        /// <summary>
        /// 扩展字段980
        /// </summary>
        public string str980
        {
            get { return !string.IsNullOrEmpty(_str980) ? _str980 : ""; }
            set { _str980 = value; }
        }

        private string _str980Name;
        /// <summary>
        /// 扩展字段980
        /// </summary>
        public string str980Name
        {
            // str980Name is stored apart from str980. For example, setting str980 = "7" leaves
            // str980Name reading "".
            get { return !string.IsNullOrEmpty(_str980Name) ? _str980Name : ""; }
            set { _str980Name = value; }
        }

        private string _str990;
        /// <summary>
        /// 扩展字段990
        /// </summary>
        public string str990
        {
            get { return !string.IsNullOrEmpty(_str990) ? _str990 : ""; }
            set { _str990 = value; }
        }

        private string _str990Name;
        /// <summary>
        /// 扩展字段990
        /// </summary>
        public string str990Name
        {
            // str990Name is independent of str990 in the same way, with the same "" fallback.
            get { return !string.IsNullOrEmpty(_str990Name) ? _str990Name : ""; }
            set { _str990Name = value; }
        }

        private string _str1000;
        /// <summary>
        /// 扩展字段1000
        /// </summary>
        public string str1000
        {
            // str1000 and the extension properties after it continue the same pattern, with a ""
            // fallback and storage without checks.
            get { return !string.IsNullOrEmpty(_str1000) ? _str1000 : ""; }
            set { _str1000 = value; }
        }

        private string _str1010;
        /// <summary>
        /// 扩展字段1010
        /// </summary>
        public string str1010
        {
            get { return !string.IsNullOrEmpty(_str1010) ? _str1010 : ""; }
            set { _str1010 = value; }
        }

        private string _str1020;
        /// <summary>
        /// 扩展字段1020
        /// </summary>
        public string str1020
        {
            get { return !string.IsNullOrEmpty(_str1020) ? _str1020 : ""; }
            set { _str1020 = value; }
        }

        private string _str1030;
        /// <summary>
        /// 扩展字段1030
        /// </summary>
        public string str1030
        {
            get { return !string.IsNullOrEmpty(_str1030) ? _str1030 : ""; }
            set { _str1030 = value; }
        }

        private string _str1040;
        /// <summary>
        /// 扩展字段1040
        /// </summary>
        public string str1040
        {
            get { return !string.IsNullOrEmpty(_str1040) ? _str1040 : ""; }
            set { _str1040 = value; }
        }

        private string _str1050;
        /// <summary>
        /// 扩展字段1050
        /// </summary>
        public string str1050
        {
            get { return !string.IsNullOrEmpty(_str1050) ? _str1050 : ""; }
            set { _str1050 = value; }
        }

        private string _str1060;
        /// <summary>
        /// 扩展字段1060
        /// </summary>
        public string str1060
        {
            get { return !string.IsNullOrEmpty(_str1060) ? _str1060 : ""; }
            set { _str1060 = value; }
        }

        private string _str1070;
        /// <summary>
        /// 扩展字段1070
        /// </summary>
        public string str1070
        {
            get { return !string.IsNullOrEmpty(_str1070) ? _str1070 : ""; }
            set { _str1070 = value; }
        }

        private string _str1080;
        /// <summary>
        /// 扩展字段1080
        /// </summary>
        public string str1080
        {
            get { return !string.IsNullOrEmpty(_str1080) ? _str1080 : ""; }
            set { _str1080 = value; }
        }

        private string _str1090;
        /// <summary>
        /// 扩展字段1090
        /// </summary>
        public string str1090
        {
            get { return !string.IsNullOrEmpty(_str1090) ? _str1090 : ""; }
            set { _str1090 = value; }
        }

        private string _str1100;
        /// <summary>
        /// 扩展字段1100
        /// </summary>
        public string str1100
        {
            // Assigning str1100 repeatedly keeps only the latest value; earlier values are
            // overwritten with no history kept.
            get { return !string.IsNullOrEmpty(_str1100) ? _str1100 : ""; }
            set { _str1100 = value; }
        }

        private string _str1110;
        /// <summary>
        /// 扩展字段1110
        /// </summary>
        public string str1110
        {
            get { return !string.IsNullOrEmpty(_str1110) ? _str1110 : ""; }
            set { _str1110 = value; }
        }

        private string _str1120;
        /// <summary>
        /// 扩展字段1120
        /// </summary>
        public string str1120
        {
            get { return !string.IsNullOrEmpty(_str1120) ? _str1120 : ""; }
            set { _str1120 = value; }
        }

        private string _str1130;
        /// <summary>
        /// 扩展字段1130
        /// </summary>
        public string str1130
        {
            get { return !string.IsNullOrEmpty(_str1130) ? _str1130 : ""; }
            set { _str1130 = value; }
        }

        private string _str1140;
        /// <summary>
        /// 扩展字段1140
        /// </summary>
        public string str1140
        {
            get { return !string.IsNullOrEmpty(_str1140) ? _str1140 : ""; }
            set { _str1140 = value; }
        }

        private string _str1150;
        /// <summary>
        /// 扩展字段1150
        /// </summary>
        public string str1150
        {
            get { return !string.IsNullOrEmpty(_str1150) ? _str1150 : ""; }
            set { _str1150 = value; }
        }

        private string _str1160;
        /// <summary>
        /// 扩展字段1160
        /// </summary>
        public string str1160
        {
            get { return !string.IsNullOrEmpty(_str1160) ? _str1160 : ""; }
            set { _str1160 = value; }
        }

        private string _str1170;
        /// <summary>
        /// 扩展字段1170
        /// </summary>
        public string str1170
        {
            get { return !string.IsNullOrEmpty(_str1170) ? _str1170 : ""; }
            set { _str1170 = value; }
        }

        private string _str1180;
        /// <summary>
        /// 扩展字段1180
        /// </summary>
        public string str1180
        {
            get { return !string.IsNullOrEmpty(_str1180) ? _str1180 : ""; }
            set { _str1180 = value; }
        }

        private string _str1190;
        /// <summary>
        /// 扩展字段1190
        /// </summary>
        public string str1190
        {
            get { return !string.IsNullOrEmpty(_str1190) ? _str1190 : ""; }
            set { _str1190 = value; }
        }

        private string _str1200;
        /// <summary>
        /// 扩展字段1200
        /// </summary>
        public string str1200
        {
            // str1200 reads back exactly what was last assigned, unless that was null or "", in
            // which case it reads "".
            get { return !string.IsNullOrEmpty(_str1200) ? _str1200 : ""; }
            set { _str1200 = value; }
        }

        private string _str1210;
        /// <summary>
        /// 扩展字段1210
        /// </summary>
        public string str1210
        {
            get { return !string.IsNullOrEmpty(_str1210) ? _str1210 : ""; }
            set { _str1210 = value; }
        }

        private string _str1220;
        /// <summary>
        /// 扩展字段1220
        /// </summary>
        public string str1220
        {
            get { return !string.IsNullOrEmpty(_str1220) ? _str1220 : ""; }
            set { _str1220 = value; }
        }

        private string _str1230;
        /// <summary>
        /// 扩展字段1230
        /// </summary>
        public string str1230
        {
            get { return !string.IsNullOrEmpty(_str1230) ? _str1230 : ""; }
            set { _str1230 = value; }
        }

        private string _str1240;
        /// <summary>
        /// 扩展字段1240
        /// </summary>
        public string str1240
        {
            get { return !string.IsNullOrEmpty(_str1240) ? _str1240 : ""; }
            // Only the getter substitutes "", so inspecting _str1240 directly can still show null,
            // unlike reading str1240.
            set { _str1240 = value; }
        }
    }
}
