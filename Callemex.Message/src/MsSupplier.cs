/*
 * Holds one supplier record as plain string data: id, name, type, a lawyer field, address, post
 * code, a contact user, telephone, fax, memo, a delete sign, bank fields, an address type code and
 * numbered slots. It derives from MsBase. Each property declared here returns "" when its backing
 * field is null or empty, and setters store values unchanged. The properties are independent, so
 * setting one never clears or derives another.
 */
namespace Callemex.Message
{
    /// <summary>
    /// Adds only string properties to MsBase. Each one reads its backing field and substitutes ""
    /// for null or empty.
    /// </summary>
    public class MsSupplier : MsBase
    {
        /// <summary>
        /// Named backing fields start as null. Each is written only by its own setter.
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
        private string _addressTypeCode;
        private string _tbankNumber;

        /// <summary>
        /// The numbered slots are str150, then str170 through str300 in steps of ten. This class
        /// has no str160.
        /// </summary>
        private string _str150;
        private string _str170;
        private string _str180;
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
        /// Declared before supplierId, but declaration order has no effect. Each property is read
        /// and written on its own.
        /// </summary>
        public string addressTypeCode
        {
            get { return !string.IsNullOrEmpty(this._addressTypeCode) ? this._addressTypeCode : ""; }
            set { this._addressTypeCode = value; }
        }
        public string supplierId
        {
            get { return !string.IsNullOrEmpty(this._supplierId) ? this._supplierId : ""; }
            set { this._supplierId = value; }
        }
        public string supplierName
        {
            get { return !string.IsNullOrEmpty(this._supplierName) ? this._supplierName : ""; }
            set { this._supplierName = value; }
        }
        public string supplierType
        {
            get { return !string.IsNullOrEmpty(this._supplierType) ? this._supplierType : ""; }
            set { this._supplierType = value; }
        }
        public string lawyer
        {
            get { return !string.IsNullOrEmpty(this._lawyer) ? this._lawyer : ""; }
            set { this._lawyer = value; }
        }
        public string address
        {
            get { return !string.IsNullOrEmpty(this._address) ? this._address : ""; }
            set { this._address = value; }
        }
        /// <summary>
        /// Kept as a string, so any leading zeros are kept. No numeric conversion or format check
        /// happens here.
        /// </summary>
        public string postCode
        {
            get { return !string.IsNullOrEmpty(this._postCode) ? this._postCode : ""; }
            set { this._postCode = value; }
        }
        public string prjContactUser
        {
            get { return !string.IsNullOrEmpty(this._prjContactUser) ? this._prjContactUser : ""; }
            set { this._prjContactUser = value; }
        }
        /// <summary>
        /// Telephone and fax are free text with no format check. Unset values read as "".
        /// </summary>
        public string telephone
        {
            get { return !string.IsNullOrEmpty(this._telephone) ? this._telephone : ""; }
            set { this._telephone = value; }
        }
        public string fax
        {
            get { return !string.IsNullOrEmpty(this._fax) ? this._fax : ""; }
            set { this._fax = value; }
        }
        public string memo
        {
            get { return !string.IsNullOrEmpty(this._memo) ? this._memo : ""; }
            set { this._memo = value; }
        }
        /// <summary>
        /// A string marker, not a boolean. This class only stores it and does not filter or act on
        /// records based on it.
        /// </summary>
        public string delSign
        {
            get { return !string.IsNullOrEmpty(this._delSign) ? this._delSign : ""; }
            set { this._delSign = value; }
        }
        public string tbank
        {
            get { return !string.IsNullOrEmpty(this._tbank) ? this._tbank : ""; }
            set { this._tbank = value; }
        }
        /// <summary>
        /// Stored as text, so long digit runs and leading zeros are kept as given. It is
        /// independent of tbank, so setting one leaves the other as it was.
        /// </summary>
        public string tbankNumber
        {
            get { return !string.IsNullOrEmpty(this._tbankNumber) ? this._tbankNumber : ""; }
            set { this._tbankNumber = value; }
        }

        /// <summary>
        /// Same null-to-empty rule as the named properties. Example: str150 = null reads back as
        /// "", and str150 = "v" reads back as "v".
        /// </summary>
        public string str150
        {
            get { return !string.IsNullOrEmpty(this._str150) ? this._str150 : ""; }
            set { this._str150 = value; }
        }
        public string str170
        {
            get { return !string.IsNullOrEmpty(this._str170) ? this._str170 : ""; }
            set { this._str170 = value; }
        }
        public string str180
        {
            get { return !string.IsNullOrEmpty(this._str180) ? this._str180 : ""; }
            set { this._str180 = value; }
        }
        public string str190
        {
            get { return !string.IsNullOrEmpty(this._str190) ? this._str190 : ""; }
            set { this._str190 = value; }
        }
        public string str200
        {
            get { return !string.IsNullOrEmpty(this._str200) ? this._str200 : ""; }
            set { this._str200 = value; }
        }
        public string str210
        {
            get { return !string.IsNullOrEmpty(this._str210) ? this._str210 : ""; }
            set { this._str210 = value; }
        }
        public string str220
        {
            get { return !string.IsNullOrEmpty(this._str220) ? this._str220 : ""; }
            set { this._str220 = value; }
        }
        public string str230
        {
            get { return !string.IsNullOrEmpty(this._str230) ? this._str230 : ""; }
            set { this._str230 = value; }
        }
        public string str240
        {
            get { return !string.IsNullOrEmpty(this._str240) ? this._str240 : ""; }
            set { this._str240 = value; }
        }
        public string str250
        {
            get { return !string.IsNullOrEmpty(this._str250) ? this._str250 : ""; }
            set { this._str250 = value; }
        }
        public string str260
        {
            get { return !string.IsNullOrEmpty(this._str260) ? this._str260 : ""; }
            set { this._str260 = value; }
        }
        public string str270
        {
            get { return !string.IsNullOrEmpty(this._str270) ? this._str270 : ""; }
            set { this._str270 = value; }
        }
        public string str280
        {
            get { return !string.IsNullOrEmpty(this._str280) ? this._str280 : ""; }
            set { this._str280 = value; }
        }
        public string str290
        {
            get { return !string.IsNullOrEmpty(this._str290) ? this._str290 : ""; }
            set { this._str290 = value; }
        }
        public string str300
        {
            get { return !string.IsNullOrEmpty(this._str300) ? this._str300 : ""; }
            set { this._str300 = value; }
        }
    }
}
