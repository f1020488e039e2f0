/*
 * Represents one style-attribute configuration entry: id, type, description, title, value, an
 * editable flag, a control type and a label-display flag, plus spare strings str90 to str140. It
 * can be created empty, or with its eight main values in one constructor call. Either way, each
 * getter returns "" for a field that is null or empty, so readers never receive null. The flags
 * are strings, so their meaning comes from whatever text callers store and compare.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 风格属性配置表
    /// </summary>
    public class MsStyleAttr
    {

        public string attrId
        {
            get { return !string.IsNullOrEmpty(_attrId) ? _attrId : ""; }
            set { _attrId = value; }
        }

        public string attrType
        {
            get { return !string.IsNullOrEmpty(_attrType) ? _attrType : ""; }
            set { _attrType = value; }
        }

        public string attrDesc
        {
            get { return !string.IsNullOrEmpty(_attrDesc) ? _attrDesc : ""; }
            set { _attrDesc = value; }
        }

        public string title
        {
            get { return !string.IsNullOrEmpty(_title) ? _title : ""; }
            set { _title = value; }
        }
 

        /// <summary>
        /// setValue is kept as text whatever the control type is; no conversion happens based on
        /// ctrlType.
        /// </summary>
        public string setValue
        {
            get { return !string.IsNullOrEmpty(_setValue) ? _setValue : ""; }
            set { _setValue = value; }
        }

        /// <summary>
        /// 可编辑标识
        /// </summary>
        public string editSign
        {
            // Stored as text, not a bool; an unset flag reads as "", the same as one set to "".
            get { return !string.IsNullOrEmpty(_editSign) ? _editSign : ""; }
            set { _editSign = value; }
        }

        public string ctrlType
        {
            get { return !string.IsNullOrEmpty(_ctrlType) ? _ctrlType : ""; }
            set { _ctrlType = value; }
        }

        /// <summary>
        /// 标签显示标识
        /// </summary>
        public string showSign
        {
            get { return !string.IsNullOrEmpty(_showSign) ? _showSign : ""; }
            set { _showSign = value; }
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
        /// <summary>
        /// Leaves every field null; each property then reads as "" until it is set.
        /// </summary>
        public MsStyleAttr() { }

        /// <summary>
        /// Writes the eight arguments straight to the backing fields. A null argument is stored and
        /// later read back as "". The str90 to str140 fields are not covered and stay null, so they
        /// also read as "".
        /// </summary>
        public MsStyleAttr(string AttrId,string AttrType,string AttrDesc,string Title,string SetValue,string EditSign,string CtrlType,string ShowSign)
        {
            // Argument order matters: since every parameter is a string, swapping AttrType and
            // AttrDesc at a call site still compiles but stores each value in the other's field.
            _attrId = AttrId;
            _attrType = AttrType;
            _attrDesc = AttrDesc;
            _title = Title;
            _setValue = SetValue;
            _editSign = EditSign;
            _ctrlType = CtrlType;
            _showSign = ShowSign;
        }

        /// <summary>
        /// These fields are shared by the eight-argument constructor and the properties above.
        /// </summary>
        private string _attrId;
        private string _attrType;
        private string _attrDesc;
        private string _title;
        private string _setValue;
        private string _editSign;
        private string _ctrlType;
        private string _showSign;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
        private string _str140;
    }
}
