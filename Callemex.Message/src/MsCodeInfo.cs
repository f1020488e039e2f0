/*
 * Holds one code entry as plain string data: its id, an object code and name, a code name, type,
 * status, validation rule, three special flags, a default value with its name, a memo, two
 * category code/name pairs and five numbered slots. Each property is a separate stored value; none
 * reads or updates another. Each getter declared here returns "" when its backing field is null or
 * empty, so consumers can compare or concatenate the results without null checks.
 */
namespace Callemex.Message
{
    /// <summary>
    /// Derives from MsBase. Each member added here is a string property backed by a private field
    /// that starts as null.
    /// </summary>
    public class MsCodeInfo : MsBase
    {
        /// <summary>
        /// Only the paired setter writes to each field. The paired getter reads it and replaces
        /// null or "" with "".
        /// </summary>
        private string _codeId;
        private string _objCode;
        private string _objCodeName;
        private string _codeName;
        private string _codeType;
        private string _codeTypeName;
        private string _codeStatus;
        private string _codeStatusName;
        private string _validateRule;
        private string _specialFlag1;
        private string _specialFlag2;
        private string _specialFlag3;
        private string _defaultValue;
        private string _defaultValueName;
        private string _memo;
        private string _categoryCode1;
        private string _categoryCode1Name;
        private string _categoryCode2;
        private string _categoryCode2Name;
        private string _str140;
        private string _str150;
        private string _str160;
        private string _str170;
        private string _str180;

        /// <summary>
        /// Leaves every field null, so a fresh instance reads "" from each property declared here.
        /// </summary>
        public MsCodeInfo() { }

        public string codeId
        {
            // Example: with _codeId still null this returns "". After codeId = "A1" it returns
            // "A1". After codeId = "" it returns "" again.
            get { return !string.IsNullOrEmpty(this._codeId) ? this._codeId : ""; }
            set { this._codeId = value; }
        }
        public string objCode
        {
            get { return !string.IsNullOrEmpty(this._objCode) ? this._objCode : ""; }
            set { this._objCode = value; }
        }
        public string objCodeName
        {
            get { return !string.IsNullOrEmpty(this._objCodeName) ? this._objCodeName : ""; }
            set { this._objCodeName = value; }
        }
        public string codeName
        {
            get { return !string.IsNullOrEmpty(this._codeName) ? this._codeName : ""; }
            set { this._codeName = value; }
        }
        public string codeType
        {
            get { return !string.IsNullOrEmpty(this._codeType) ? this._codeType : ""; }
            set { this._codeType = value; }
        }
        public string codeTypeName
        {
            get { return !string.IsNullOrEmpty(this._codeTypeName) ? this._codeTypeName : ""; }
            set { this._codeTypeName = value; }
        }
        /// <summary>
        /// Each code and its name (codeStatus and codeStatusName, for example) are stored
        /// independently. Changing one leaves the other as it was, so callers set both to keep them
        /// matching.
        /// </summary>
        public string codeStatus
        {
            get { return !string.IsNullOrEmpty(this._codeStatus) ? this._codeStatus : ""; }
            set { this._codeStatus = value; }
        }
        public string codeStatusName
        {
            get { return !string.IsNullOrEmpty(this._codeStatusName) ? this._codeStatusName : ""; }
            set { this._codeStatusName = value; }
        }
        /// <summary>
        /// Kept as plain text. The getter does not parse or apply the rule; it returns the stored
        /// string, or "" when the rule is unset.
        /// </summary>
        public string validateRule
        {
            get { return !string.IsNullOrEmpty(this._validateRule) ? this._validateRule : ""; }
            set { this._validateRule = value; }
        }
        /// <summary>
        /// The three special flags are strings, not booleans, so any text is accepted. A flag that
        /// was never set reads as "", the same as one set to "".
        /// </summary>
        public string specialFlag1
        {
            get { return !string.IsNullOrEmpty(this._specialFlag1) ? this._specialFlag1 : ""; }
            set { this._specialFlag1 = value; }
        }
        public string specialFlag2
        {
            get { return !string.IsNullOrEmpty(this._specialFlag2) ? this._specialFlag2 : ""; }
            set { this._specialFlag2 = value; }
        }
        public string specialFlag3
        {
            get { return !string.IsNullOrEmpty(this._specialFlag3) ? this._specialFlag3 : ""; }
            set { this._specialFlag3 = value; }
        }
        /// <summary>
        /// Returned exactly as stored. This class does not apply defaultValue to any other
        /// property.
        /// </summary>
        public string defaultValue
        {
            get { return !string.IsNullOrEmpty(this._defaultValue) ? this._defaultValue : ""; }
            set { this._defaultValue = value; }
        }
        public string defaultValueName
        {
            get { return !string.IsNullOrEmpty(this._defaultValueName) ? this._defaultValueName : ""; }
            set { this._defaultValueName = value; }
        }
        public string memo
        {
            get { return !string.IsNullOrEmpty(this._memo) ? this._memo : ""; }
            set { this._memo = value; }
        }
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(this._categoryCode1) ? this._categoryCode1 : ""; }
            set { this._categoryCode1 = value; }
        }
        public string categoryCode1Name
        {
            get { return !string.IsNullOrEmpty(this._categoryCode1Name) ? this._categoryCode1Name : ""; }
            set { this._categoryCode1Name = value; }
        }
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(this._categoryCode2) ? this._categoryCode2 : ""; }
            set { this._categoryCode2 = value; }
        }
        public string categoryCode2Name
        {
            get { return !string.IsNullOrEmpty(this._categoryCode2Name) ? this._categoryCode2Name : ""; }
            set { this._categoryCode2Name = value; }
        }
        /// <summary>
        /// The numbered slots str140 to str180 use the same null-to-empty getter rule and accept
        /// any text.
        /// </summary>
        public string str140
        {
            get { return !string.IsNullOrEmpty(this._str140) ? this._str140 : ""; }
            set { this._str140 = value; }
        }
        public string str150
        {
            get { return !string.IsNullOrEmpty(this._str150) ? this._str150 : ""; }
            set { this._str150 = value; }
        }
        public string str160
        {
            get { return !string.IsNullOrEmpty(this._str160) ? this._str160 : ""; }
            set { this._str160 = value; }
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
    }
}
