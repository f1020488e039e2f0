/*
 * Holds one record of text fields (identifiers, names, address, phone and fax, bank details, a
 * deletion flag and twelve str-prefixed strings) on top of MsAssetBase, with no logic beyond get
 * and set. Every property pairs a private string with a getter and a setter. The getter
 * substitutes "" when the stored value is null or empty, and the setter stores its argument
 * unchanged, null included. Nothing is validated, trimmed or derived, and no property depends on
 * another, so they can be filled in any order.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 往来单位表
    /// </summary>
    public class MsAddress : MsAssetBase
    {
        /// <summary>
        /// Backing fields start as null and keep exactly what was last assigned. Only the getters
        /// below hide null, so code inside this class that reads a field directly still sees null
        /// for an unset value.
        /// </summary>
        private string _supplierId;
        private string _supplierName;
        private string _supplierType;
        private string _lawyer;
        private string _address;
        private string _postCode;
        private string _prjContactUser;
        private string _telephone;
        private string _fax;
        private string _memo;
        private string _delSign;
        private string _tbank;
        private string _tbankNumber;
        private string _addressTypeCode;
        private string _mobilephone;

        private string _quickcode;//助记符
        /// <summary>
        /// 扎记符
        /// </summary>
        public string quickcode
        {
            // Unset, null and "" all read back as "", so a reader cannot tell a never-assigned
            // value from one cleared on purpose. Whitespace is not treated as empty, so " " is
            // returned as " ".
            get { return !string.IsNullOrEmpty(_quickcode) ? _quickcode : ""; }
            set { _quickcode = value; }
        }

        /// <summary>
        /// These twelve fields have no meaning attached in this class. Each is exposed by a
        /// same-named property further down with the same empty-string fallback.
        /// </summary>
        private string _str190;
        private string _str200;
        private string _str210;
        private string _str220;
        private string _str230;
        private string _str240;
        private string _str250;
        private string _str260;
        private string _str270;
        private string _str280;
        private string _str290;
        private string _str300;
        /// <summary>
        /// 手机
        /// </summary>
        public string mobilephone
        {
            // Held as free text with no digit, length or format check, so any string, including
            // one with spaces or dashes, is kept exactly as given.
            get { return !string.IsNullOrEmpty(_mobilephone) ? _mobilephone : ""; }
            set { _mobilephone = value; }
        }
        /// <summary>
        /// 往来单位代码
        /// </summary>
        public string addressTypeCode
        {
            get { return !string.IsNullOrEmpty(_addressTypeCode) ? _addressTypeCode : ""; }
            set { _addressTypeCode = value; }
        }
        /// <summary>
        /// 供应商ID
        /// </summary>
        public string supplierId
        {
            // Example: after supplierId = null, reading supplierId gives ""; after supplierId =
            // "S1" it gives "S1". Callers looking records up by this value need to treat "" as no
            // identifier rather than as a real key.
            get { return !string.IsNullOrEmpty(_supplierId) ? _supplierId : ""; }
            set { _supplierId = value; }
        }
        /// <summary>
        /// 客商名称
        /// </summary>
        public string supplierName
        {
            get { return !string.IsNullOrEmpty(_supplierName) ? _supplierName : ""; }
            set { _supplierName = value; }
        }
        /// <summary>
        /// 供应商分类
        /// </summary>
        public string supplierType
        {
            get { return !string.IsNullOrEmpty(_supplierType) ? _supplierType : ""; }
            set { _supplierType = value; }
        }
        /// <summary>
        /// 法人
        /// </summary>
        public string lawyer
        {
            get { return !string.IsNullOrEmpty(_lawyer) ? _lawyer : ""; }
            set { _lawyer = value; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string address
        {
            get { return !string.IsNullOrEmpty(_address) ? _address : ""; }
            set { _address = value; }
        }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string postCode
        {
            // Kept as a string, so a code with leading zeros such as "010020" is preserved;
            // converting it to a number would drop them.
            get { return !string.IsNullOrEmpty(_postCode) ? _postCode : ""; }
            set { _postCode = value; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string prjContactUser
        {
            get { return !string.IsNullOrEmpty(_prjContactUser) ? _prjContactUser : ""; }
            set { _prjContactUser = value; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public string telephone
        {
            get { return !string.IsNullOrEmpty(_telephone) ? _telephone : ""; }
            set { _telephone = value; }
        }
        /// <summary>
        /// 传真
        /// </summary>
        public string fax
        {
            get { return !string.IsNullOrEmpty(_fax) ? _fax : ""; }
            set { _fax = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get { return !string.IsNullOrEmpty(_memo) ? _memo : ""; }
            set { _memo = value; }
        }
        /// <summary>
        /// 删除标识
        /// </summary>
        public string delSign
        {
            // The flag is plain text with no fixed set of values enforced here. An unset flag
            // reads as "", which will not equal any non-empty marker a caller tests for.
            get { return !string.IsNullOrEmpty(_delSign) ? _delSign : ""; }
            set { _delSign = value; }
        }
        /// <summary>
        /// 开户银行
        /// </summary>
        public string tbank
        {
            get { return !string.IsNullOrEmpty(_tbank) ? _tbank : ""; }
            set { _tbank = value; }
        }
        /// <summary>
        /// 开户银行账号
        /// </summary>
        public string tbankNumber
        {
            // Account text is returned exactly as stored, with leading zeros and separators kept,
            // since no numeric conversion happens; unset reads as "".
            get { return !string.IsNullOrEmpty(_tbankNumber) ? _tbankNumber : ""; }
            set { _tbankNumber = value; }
        }
        /// <summary>
        /// 预留字段1
        /// </summary>
        public string str190
        {
            // Follows the same pattern as the named properties; nothing in this class reads or
            // writes it besides this accessor pair.
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }
        /// <summary>
        /// 预留字段2
        /// </summary>
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }
        /// <summary>
        /// 预留字段3
        /// </summary>
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }
        /// <summary>
        /// 预留字段4
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
        /// <summary>
        /// 预留字段5
        /// </summary>
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }
        /// <summary>
        /// 预留字段6
        /// </summary>
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }
        /// <summary>
        /// 预留字段7
        /// </summary>
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
        /// <summary>
        /// 预留字段8
        /// </summary>
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }
        /// <summary>
        /// 预留字段9
        /// </summary>
        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }
        /// <summary>
        /// 预留字段10
        /// </summary>
        public string str280
        {
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }
        /// <summary>
        /// 预留字段11
        /// </summary>
        public string str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }
        /// <summary>
        /// 预留字段12
        /// </summary>
        public string str300
        {
            // Last of the twelve str-prefixed properties. Adding another means declaring both a
            // backing field above and a property with the same null-to-"" getter, so no property
            // of the class ever yields null.
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }
    }
}
