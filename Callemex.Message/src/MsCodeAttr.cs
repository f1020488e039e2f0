/*
 * Holds one code attribute record as plain data: string values for a code type, a main table with
 * its key and relation fields, an optional related table with its key, value and other-name
 * fields, an attribute name, a flow number, two category code/name pairs and five numbered slots.
 * The properties do not call each other, so callers can set and read them in any order. Each
 * property declared here returns an empty string in place of a null or empty backing field, so
 * reading them never gives null.
 */
namespace Callemex.Message
{
    /// <summary>
    /// Derives from MsBase, so it gets whatever MsBase declares. Every property below is a string
    /// with the same rule: a null or empty backing value reads as "".
    /// </summary>
    public class MsCodeAttr : MsBase
    {
        /// <summary>
        /// Backing fields start as null. Only the matching setter writes each one, so a field holds
        /// the last value given to it, including null.
        /// </summary>
        private string _ruleId;
        private string _codeType;
        private string _codeTypeName;
        private string _mainTableName;
        private string _mainTableKeyField;
        private string _mainTableRelaField;
        private string _hasRelaTable;
        private string _hasRelaTableName;
        private string _relaTableName;
        private string _relaTableKeyField;
        private string _relaTableValueField;
        private string _relaTableOtherName;
        private string _attrName;
        private string _flowNumber;
        private string _flowNumberName;
        private string _categoryCode1;
        private string _categoryCode1Name;
        private string _categoryCode2;
        private string _categoryCode2Name;
        private string _str150;
        private string _str160;
        private string _str170;
        private string _str180;
        private string _str190;

        /// <summary>
        /// Leaves every backing field null, so each property reads as "" until something assigns
        /// it.
        /// </summary>
        public MsCodeAttr() { }

        public string ruleId
        {
            // Example: after ruleId = null or ruleId = "", this getter returns "". After ruleId =
            // " ", the single space comes back unchanged, because IsNullOrEmpty does not treat
            // whitespace as empty.
            get { return !string.IsNullOrEmpty(this._ruleId) ? this._ruleId : ""; }
            // Stores the value as given, with no trimming or null check. The empty-string
            // substitution happens only when reading, so the field itself can still hold null.
            set { this._ruleId = value; }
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
        public string mainTableName
        {
            get { return !string.IsNullOrEmpty(this._mainTableName) ? this._mainTableName : ""; }
            set { this._mainTableName = value; }
        }
        public string mainTableKeyField
        {
            get { return !string.IsNullOrEmpty(this._mainTableKeyField) ? this._mainTableKeyField : ""; }
            set { this._mainTableKeyField = value; }
        }
        public string mainTableRelaField
        {
            get { return !string.IsNullOrEmpty(this._mainTableRelaField) ? this._mainTableRelaField : ""; }
            set { this._mainTableRelaField = value; }
        }
        /// <summary>
        /// Stored as free text, separately from relaTableName and the other related-table values.
        /// Setting this does not fill or clear them, so hasRelaTable can hold a value while
        /// relaTableName still reads "".
        /// </summary>
        public string hasRelaTable
        {
            get { return !string.IsNullOrEmpty(this._hasRelaTable) ? this._hasRelaTable : ""; }
            set { this._hasRelaTable = value; }
        }
        public string hasRelaTableName
        {
            get { return !string.IsNullOrEmpty(this._hasRelaTableName) ? this._hasRelaTableName : ""; }
            set { this._hasRelaTableName = value; }
        }
        public string relaTableName
        {
            get { return !string.IsNullOrEmpty(this._relaTableName) ? this._relaTableName : ""; }
            set { this._relaTableName = value; }
        }
        public string relaTableKeyField
        {
            get { return !string.IsNullOrEmpty(this._relaTableKeyField) ? this._relaTableKeyField : ""; }
            set { this._relaTableKeyField = value; }
        }
        public string relaTableValueField
        {
            get { return !string.IsNullOrEmpty(this._relaTableValueField) ? this._relaTableValueField : ""; }
            set { this._relaTableValueField = value; }
        }
        public string relaTableOtherName
        {
            get { return !string.IsNullOrEmpty(this._relaTableOtherName) ? this._relaTableOtherName : ""; }
            set { this._relaTableOtherName = value; }
        }
        /// <summary>
        /// Reading attrName cannot tell a value that was never set apart from one set to null or
        /// "", because all three return "".
        /// </summary>
        public string attrName
        {
            get { return !string.IsNullOrEmpty(this._attrName) ? this._attrName : ""; }
            set { this._attrName = value; }
        }
        public string flowNumber
        {
            get { return !string.IsNullOrEmpty(this._flowNumber) ? this._flowNumber : ""; }
            set { this._flowNumber = value; }
        }
        public string flowNumberName
        {
            get { return !string.IsNullOrEmpty(this._flowNumberName) ? this._flowNumberName : ""; }
            set { this._flowNumberName = value; }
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
        /// The numbered slots str150 to str190 follow the same null-to-empty rule as the named
        /// properties. Their content is stored and returned without any check.
        /// </summary>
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
        public string str190
        {
            get { return !string.IsNullOrEmpty(this._str190) ? this._str190 : ""; }
            set { this._str190 = value; }
        }
    }
}
