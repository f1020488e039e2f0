 

/*
 * Holds one reminder-and-dispatch flow record as flat strings. It has sixteen numbered values from
 * str10 to str160, matching Name properties for thirteen of them, and a queryText. Each getter
 * returns "" when its backing field is null or empty, and each setter stores the value unchanged.
 * No member links one field to another, so a value and its Name can disagree if only one is
 * assigned. The class derives from MsBase and adds no methods of its own.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 催派单流转
    /// </summary>
    public class MsFlowRemind:MsBase
    {
        /// <summary>
        /// Example: new MsFlowRemind().str10 is "" because the field starts null. After str10 =
        /// "A", it returns "A".
        /// </summary>
        public string str10
        {
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }
        /// <summary>
        /// str30 is the first value with a Name companion; str10 and str20 have none.
        /// </summary>
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        /// <summary>
        /// Unlike str30 to str60 and str80 to str160, str70 has no matching Name property.
        /// </summary>
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }
        /// <summary>
        /// Values are compared as text wherever they are used. "" stands for both "not set" and
        /// "set to empty", so callers cannot tell those apart.
        /// </summary>
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        /// <summary>
        /// The Name properties are separate fields: assigning str30 does not fill str30Name, so
        /// callers set both when a display name is needed.
        /// </summary>
        public string str30Name
        {
            get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { _str30Name = value; }
        }
        public string str40Name
        {
            get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
            set { _str40Name = value; }
        }
        public string str50Name
        {
            get { return !string.IsNullOrEmpty(_str50Name) ? _str50Name : ""; }
            set { _str50Name = value; }
        }
        public string str60Name
        {
            get { return !string.IsNullOrEmpty(_str60Name) ? _str60Name : ""; }
            set { _str60Name = value; }
        }
        public string str80Name
        {
            get { return !string.IsNullOrEmpty(_str80Name) ? _str80Name : ""; }
            set { _str80Name = value; }
        }
        public string str90Name
        {
            get { return !string.IsNullOrEmpty(_str90Name) ? _str90Name : ""; }
            set { _str90Name = value; }
        }
        /// <summary>
        /// As with every Name property, this returns "" rather than null when unset, so it can be
        /// shown or concatenated without a null check.
        /// </summary>
        public string str100Name
        {
            get { return !string.IsNullOrEmpty(_str100Name) ? _str100Name : ""; }
            set { _str100Name = value; }
        }
        public string str110Name
        {
            get { return !string.IsNullOrEmpty(_str110Name) ? _str110Name : ""; }
            set { _str110Name = value; }
        }
        public string str120Name
        {
            get { return !string.IsNullOrEmpty(_str120Name) ? _str120Name : ""; }
            set { _str120Name = value; }
        }
        public string str130Name
        {
            get { return !string.IsNullOrEmpty(_str130Name) ? _str130Name : ""; }
            set { _str130Name = value; }
        }
        public string str140Name
        {
            get { return !string.IsNullOrEmpty(_str140Name) ? _str140Name : ""; }
            set { _str140Name = value; }
        }
        public string str150Name
        {
            get { return !string.IsNullOrEmpty(_str150Name) ? _str150Name : ""; }
            set { _str150Name = value; }
        }
        public string str160Name
        {
            get { return !string.IsNullOrEmpty(_str160Name) ? _str160Name : ""; }
            set { _str160Name = value; }
        }
        /// <summary>
        /// Follows the same rule. An empty and a never-set query both read as "", so a caller
        /// testing for "no query" can compare with "" alone.
        /// </summary>
        public string queryText
        {
            get { return !string.IsNullOrEmpty(_queryText) ? _queryText : ""; }
            set { _queryText = value; }
        }
        /// <summary>
        /// All thirty backing fields start null by language default; only the getters above convert
        /// that to "".
        /// </summary>
        private string _str10;
        private string _str20;
        private string _str30;
        private string _str40;
        private string _str50;
        private string _str60;
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
        private string _str140;
        private string _str150;
        private string _str160;
        private string _str30Name;
        private string _str40Name;
        private string _str50Name;
        private string _str60Name;
        private string _str80Name;
        private string _str90Name;
        private string _str100Name;
        private string _str110Name;
        private string _str120Name;
        private string _str130Name;
        private string _str140Name;
        private string _str150Name;
        private string _str160Name;
        private string _queryText;
    }
}
