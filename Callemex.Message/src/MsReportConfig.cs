/*
 * Holds string settings on an MsBase-derived object. Most getters turn a null or empty field into
 * "", but labelType and hasTime fall back to "0" and columnCount and hasBorder fall back to "1",
 * so those four never read as empty. Five str-numbered properties use new to hide any inherited
 * members of the same names.
 */
namespace Callemex.Message
{
    public class MsReportConfig : MsBase
    {
        public MsReportConfig() { }

        private string _reportConfigId;
        public string reportConfigId
        {
            get { return !string.IsNullOrEmpty(_reportConfigId) ? _reportConfigId : ""; }
            set { _reportConfigId = value; }
        }
        private string _reportId;
        public string reportId
        {
            get { return !string.IsNullOrEmpty(_reportId) ? _reportId : ""; }
            set { _reportId = value; }
        }
        private string _labelInfo;
        public string labelInfo
        {
            get { return !string.IsNullOrEmpty(_labelInfo) ? _labelInfo : ""; }
            set { _labelInfo = value; }
        }
        private string _labelType;
        /// <summary>
        /// Falls back to "0" rather than "": labelType = null and labelType = "" both read "0", and
        /// labelType = "2" reads "2".
        /// </summary>
        public string labelType
        {
            get { return !string.IsNullOrEmpty(_labelType) ? _labelType : "0"; }
            set { _labelType = value; }
        }
        private string _labelSeqNum;
        public string labelSeqNum
        {
            get { return !string.IsNullOrEmpty(_labelSeqNum) ? _labelSeqNum : ""; }
            set { _labelSeqNum = value; }
        }
        private string _hasTime;
        public string hasTime
        {
            get { return !string.IsNullOrEmpty(_hasTime) ? _hasTime : "0"; }
            set { _hasTime = value; }
        }
        private string _columnCount;
        /// <summary>
        /// An unset or empty columnCount reads "1", so code parsing it as a number gets 1 instead
        /// of meeting ""; a value such as "abc" is still returned as is.
        /// </summary>
        public string columnCount
        {
            get { return !string.IsNullOrEmpty(_columnCount) ? _columnCount : "1"; }
            set { _columnCount = value; }
        }
        private string _hasBorder;
        /// <summary>
        /// hasBorder defaults to "1" only on read; the field itself stays null, so the getter alone
        /// supplies the default.
        /// </summary>
        public string hasBorder
        {
            get { return !string.IsNullOrEmpty(_hasBorder) ? _hasBorder : "1"; }
            set { _hasBorder = value; }
        }
        /// <summary>
        /// rowHeight has no default and reads "" when unset.
        /// </summary>
        private string _rowHeight;
        public string rowHeight
        {
            get { return !string.IsNullOrEmpty(_rowHeight) ? _rowHeight : ""; }
            set { _rowHeight = value; }
        }
        private string _labelValueName;
        public string labelValueName
        {
            get { return !string.IsNullOrEmpty(_labelValueName) ? _labelValueName : ""; }
            set { _labelValueName = value; }
        }
        private string _str110;
        /// <summary>
        /// Hides any inherited str110; a value set here is seen only through an MsReportConfig
        /// reference.
        /// </summary>
        public new string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
        private string _str120;
        public new string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }
        private string _str130;
        public new string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        private string _str140;
        public new string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        private string _str150;
        public new string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

    }
}
