/*
 * Holds one asset record as a flat set of string values, with no behaviour beyond defaults applied
 * on read. Every setter stores its value as given, null included. Every getter replaces a null or
 * empty stored value with a fallback, so no property returns null. Most properties fall back to
 * "". The exceptions are category, quantity, assetOriWorth, financeDeptId and the ids useDeptId,
 * useUserId, adminDeptId and addressId, which fall back to "0". A caller that parses those as
 * numbers therefore reads zero instead of failing on an empty string. Unlike the other message
 * classes, this class does not derive from MsAssetBase.
 */
using System;
namespace Callemex.Asm.Message
{
    public class EamMsAsset
    {
        /// <summary>
        /// Backing fields start as null, and only the getters apply the fallbacks. Code inside this
        /// class that reads a field directly can get null where the property would give "" or "0".
        /// </summary>
        private String _assetId;
        private String _assetCode;
        private String _assetOriCode;
        private String _assetName;
        private String _assetTypeNum;
        private String _category;
        /// <summary>
        /// _quantity and _assetOriWorth are strings, not numbers. Nothing checks their format when
        /// they are set, so any text stored here is read back unchanged unless it is null or empty.
        /// </summary>
        private String _quantity;
        private String _useDeptId;
        private String _useUserId;
        private String _status;
        private String _adminDeptId;
        private String _addMode;
        private String _brand;
        private String _standard;
        /// <summary>
        /// _serialNo and _serialNum further down are separate fields with separate properties.
        /// Writing one leaves the other as it was.
        /// </summary>
        private String _serialNo;
        private String _measureUnit;
        private String _assetOriWorth;
        private String _factoryName;
        /// <summary>
        /// Every date field is plain text: _purchaseDt, _drawDt, _insDt and _entryDt here, and
        /// _date8 and _date9 below. None is parsed or checked, so the format is whatever the setter
        /// was given.
        /// </summary>
        private String _purchaseDt;
        private String _drawDt;
        private String _insDt;
        private String _memo;
        private String _addressId;
        private String _entryDt;
        private String _assetPurpose;
        private String _providerName;
        private String _serialNum;
        /// <summary>
        /// _financeDept is exposed through the property financeDeptId, not a property of its own
        /// name, and that getter falls back to "0".
        /// </summary>
        private String _financeDept;
        private String _memo1;
        private String _memo2;
        private String _date8;
        private String _date9;
        /// <summary>
        /// _str11 through _str21 are eleven fields, each behind a property of the matching name
        /// that falls back to "".
        /// </summary>
        private String _str11;
        private String _str12;
        private String _str13;
        private String _str14;
        private String _str15;
        private String _str16;
        private String _str17;
        private String _str18;
        private String _str19;
        private String _str20;
        private String _str21;

        # region 页面使用的字段
        /// <summary>
        /// The fields in this region are not filled from the id fields. Setting useDeptId leaves
        /// useDeptName untouched, so a caller that needs both must set both.
        /// </summary>
        private String _categoryName;
        private String _assetTypeName;
        private String _statusDesc;
        private String _addModeDesc;
        private String _measureUnitDesc;
        private String _depAddressName;
        private String _useUserName;
        private String _useDeptName;
        private String _adminDeptName;
        private String _financeDeptName;

        public string categoryName
        {
            // Example: after categoryName = null or "", the getter returns "". After categoryName
            // = " ", it returns " ", because IsNullOrEmpty counts whitespace as a value.
            get { return !String.IsNullOrEmpty(_categoryName) ? _categoryName : ""; }
            set { this._categoryName = value; }
        }
        public string assetTypeName
        {
            get { return !String.IsNullOrEmpty(_assetTypeName) ? _assetTypeName : ""; }
            set { this._assetTypeName = value; }
        }
        public string statusDesc
        {
            get { return !String.IsNullOrEmpty(_statusDesc) ? _statusDesc : ""; }
            set { this._statusDesc = value; }
        }
        public string addModeDesc
        {
            get { return !String.IsNullOrEmpty(_addModeDesc) ? _addModeDesc : ""; }
            set { this._addModeDesc = value; }
        }
        public string measureUnitDesc
        {
            get { return !String.IsNullOrEmpty(_measureUnitDesc) ? _measureUnitDesc : ""; }
            set { this._measureUnitDesc = value; }
        }
        public string depAddressName
        {
            get { return !String.IsNullOrEmpty(_depAddressName) ? _depAddressName : ""; }
            set { this._depAddressName = value; }
        }
        public string useUserName
        {
            get { return !String.IsNullOrEmpty(_useUserName) ? _useUserName : ""; }
            set { this._useUserName = value; }
        }
        public string useDeptName
        {
            // useDeptName falls back to "" while useDeptId falls back to "0". An unset pair
            // therefore reads as ("0", "") rather than two empty strings.
            get { return !String.IsNullOrEmpty(_useDeptName) ? _useDeptName : ""; }
            set { this._useDeptName = value; }
        }
        public string adminDeptName
        {
            get { return !String.IsNullOrEmpty(_adminDeptName) ? _adminDeptName : ""; }
            set { this._adminDeptName = value; }
        }
        public string financeDeptName
        {
            get { return !String.IsNullOrEmpty(_financeDeptName) ? _financeDeptName : ""; }
            set { this._financeDeptName = value; }
        }
        #endregion

        public string assetId
        {
            // assetId falls back to "" rather than "0". To find an unset assetId, test for "", not
            // "0".
            get { return !String.IsNullOrEmpty(_assetId) ? _assetId : ""; }
            set { this._assetId = value; }
        }
        public string assetCode
        {
            get { return !String.IsNullOrEmpty(_assetCode) ? _assetCode : ""; }
            set { this._assetCode = value; }
        }
        public string assetOriCode
        {
            get { return !String.IsNullOrEmpty(_assetOriCode) ? _assetOriCode : ""; }
            set { this._assetOriCode = value; }
        }
        public string assetName
        {
            get { return !String.IsNullOrEmpty(_assetName) ? _assetName : ""; }
            set { this._assetName = value; }
        }
        public string assetTypeNum
        {
            get { return !String.IsNullOrEmpty(_assetTypeNum) ? _assetTypeNum : ""; }
            set { this._assetTypeNum = value; }
        }
        public string category
        {
            // Example: with _category null or "", this returns "0"; with _category "3", it returns
            // "3". Because the fallback is "0", a category never set cannot be told apart from one
            // set to "0".
            get { return !String.IsNullOrEmpty(_category) ? _category : "0"; }
            set { this._category = value; }
        }
        public string quantity
        {
            // quantity is text. int.Parse(quantity) on an unset record parses the fallback "0" and
            // yields 0 rather than throwing on "". A stored non-numeric value still fails at the
            // caller's parse.
            get { return !String.IsNullOrEmpty(_quantity) ? _quantity : "0"; }
            set { this._quantity = value; }
        }
        public string useDeptId
        {
            // useDeptId and useUserId both fall back to "0". Example: a record with only useUserId
            // = "12" reads useDeptId as "0" and useUserId as "12".
            get { return !String.IsNullOrEmpty(_useDeptId) ? _useDeptId : "0"; }
            set { this._useDeptId = value; }
        }
        public string useUserId
        {
            get { return !String.IsNullOrEmpty(_useUserId) ? _useUserId : "0"; }
            set { this._useUserId = value; }
        }
        public string status
        {
            // status falls back to "", unlike the neighbouring ids that give "0". Code looking for
            // an unset status must compare against "".
            get { return !String.IsNullOrEmpty(_status) ? _status : ""; }
            set { this._status = value; }
        }
        public string adminDeptId
        {
            // adminDeptId follows the id rule, falling back to "0", whereas adminDeptName in the
            // display region falls back to "".
            get { return !String.IsNullOrEmpty(_adminDeptId) ? _adminDeptId : "0"; }
            set { this._adminDeptId = value; }
        }
        public string addMode
        {
            get { return !String.IsNullOrEmpty(_addMode) ? _addMode : ""; }
            set { this._addMode = value; }
        }
        public string standard
        {
            get { return !String.IsNullOrEmpty(_standard) ? _standard : ""; }
            set { this._standard = value; }
        }
        public string serialNo
        {
            get { return !String.IsNullOrEmpty(_serialNo) ? _serialNo : ""; }
            set { this._serialNo = value; }
        }
        public string measureUnit
        {
            get { return !String.IsNullOrEmpty(_measureUnit) ? _measureUnit : ""; }
            set { this._measureUnit = value; }
        }
        public string addressId
        {
            // addressId falls back to "0", so an unset address reads as the id "0" instead of an
            // empty string.
            get { return !String.IsNullOrEmpty(_addressId) ? _addressId : "0"; }
            set { this._addressId = value; }
        }
        public string assetOriWorth
        {
            // Example: decimal.Parse(assetOriWorth) on an unset record reads the fallback "0" and
            // gives 0. No range or format check happens here, so a negative or malformed stored
            // value passes through unchanged.
            get { return !String.IsNullOrEmpty(_assetOriWorth) ? _assetOriWorth : "0"; }
            set { this._assetOriWorth = value; }
        }
        public string insDt
        {
            // insDt, drawDt, entryDt and purchaseDt fall back to "" rather than a default date. A
            // caller that parses them must handle "" itself, because DateTime.Parse throws on it.
            get { return !String.IsNullOrEmpty(_insDt) ? _insDt : ""; }
            set { this._insDt = value; }
        }
        public string drawDt
        {
            get { return !String.IsNullOrEmpty(_drawDt) ? _drawDt : ""; }
            set { this._drawDt = value; }
        }
        public string entryDt
        {
            get { return !String.IsNullOrEmpty(_entryDt) ? _entryDt : ""; }
            set { this._entryDt = value; }
        }
        public string purchaseDt
        {
            get { return !String.IsNullOrEmpty(_purchaseDt) ? _purchaseDt : ""; }
            set { this._purchaseDt = value; }
        }
        public string assetPurpose
        {
            get { return !String.IsNullOrEmpty(_assetPurpose) ? _assetPurpose : ""; }
            set { this._assetPurpose = value; }
        }
        public string brand
        {
            get { return !String.IsNullOrEmpty(_brand) ? _brand : ""; }
            set { this._brand = value; }
        }
        public string factoryName
        {
            get { return !String.IsNullOrEmpty(_factoryName) ? _factoryName : ""; }
            set { this._factoryName = value; }
        }
        public string providerName
        {
            get { return !String.IsNullOrEmpty(_providerName) ? _providerName : ""; }
            set { this._providerName = value; }
        }
        public string memo
        {
            get { return !String.IsNullOrEmpty(_memo) ? _memo : ""; }
            set { this._memo = value; }
        }
        public string serialNum
        {
            // serialNum is read from _serialNum only; serialNo above is read from _serialNo. Both
            // fall back to "" independently.
            get { return !String.IsNullOrEmpty(_serialNum) ? _serialNum : ""; }
            set { this._serialNum = value; }
        }
        public string memo1
        {
            get { return !String.IsNullOrEmpty(_memo1) ? _memo1 : ""; }
            set { this._memo1 = value; }
        }
        public string memo2
        {
            get { return !String.IsNullOrEmpty(_memo2) ? _memo2 : ""; }
            set { this._memo2 = value; }
        }
        public string financeDeptId
        {
            // The getter reads _financeDept, whose name lacks the Id suffix. A rename of either
            // the field or the property must keep the two in step, or the property will point at
            // the wrong storage.
            get { return !String.IsNullOrEmpty(_financeDept) ? _financeDept : "0"; }
            set { this._financeDept = value; }
        }
        public string date8
        {
            // date8 and date9 fall back to "" like the other date-like values, not to "0".
            get { return !String.IsNullOrEmpty(_date8) ? _date8 : ""; }
            set { this._date8 = value; }
        }
        public string date9
        {
            get { return !String.IsNullOrEmpty(_date9) ? _date9 : ""; }
            set { this._date9 = value; }
        }
        public string str11
        {
            get { return !String.IsNullOrEmpty(_str11) ? _str11 : ""; }
            set { this._str11 = value; }
        }
        public string str12
        {
            get { return !String.IsNullOrEmpty(_str12) ? _str12 : ""; }
            set { this._str12 = value; }
        }
        public string str13
        {
            get { return !String.IsNullOrEmpty(_str13) ? _str13 : ""; }
            set { this._str13 = value; }
        }
        public string str14
        {
            get { return !String.IsNullOrEmpty(_str14) ? _str14 : ""; }
            set { this._str14 = value; }
        }
        public string str15
        {
            get { return !String.IsNullOrEmpty(_str15) ? _str15 : ""; }
            set { this._str15 = value; }
        }
        public string str16
        {
            get { return !String.IsNullOrEmpty(_str16) ? _str16 : ""; }
            set { this._str16 = value; }
        }
        public string str17
        {
            get { return !String.IsNullOrEmpty(_str17) ? _str17 : ""; }
            set { this._str17 = value; }
        }
        public string str18
        {
            get { return !String.IsNullOrEmpty(_str18) ? _str18 : ""; }
            set { this._str18 = value; }
        }
        public string str19
        {
            get { return !String.IsNullOrEmpty(_str19) ? _str19 : ""; }
            set { this._str19 = value; }
        }
        public string str20
        {
            get { return !String.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { this._str20 = value; }
        }

        public string str21
        {
            // Like str11 to str20, str21 falls back to "". All eleven str properties read as empty
            // text when unset.
            get { return !String.IsNullOrEmpty(_str21) ? _str21 : ""; }
            set { this._str21 = value; }
        }
    }
}
