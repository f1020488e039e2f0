/*
 * Describes one user-defined field: its identity, display settings, up to five category code/name
 * pairs, spare strings, and the current value with its display name. Unlike most message types
 * here it does not derive from MsBase, so it has no menuId or data-right members. Every property
 * is a string with the same rule: the getter maps null or empty to "", and the setter stores the
 * raw value. Numbers such as length, width and sequence are therefore held as text and must be
 * parsed by the caller.
 */
namespace Callemex.Message
{
    public class MsCustomField
    {
        #region 私有属性变量
        /// <summary>
        /// Backing fields start as null, and only the matching setters assign them.
        /// </summary>
        private string _fieldId;
        private string _typeCode;
        private string _fieldName;
        private string _englishName;
        private string _fieldType;
        private string _fieldTypeName;
        private string _dropDicType;
        private string _fieldLength;
        private string _fieldWidth;
        private string _isShow;
        private string _sequence;
        private string _string1;
        private string _string2;
        private string _string3;
        private string _string4;
        private string _string5;
        private string _category1;
        private string _category2;
        private string _category3;
        private string _category4;
        private string _category5;
        private string _categoryName1;
        private string _categoryName2;
        private string _categoryName3;
        private string _categoryName4;
        private string _categoryName5;
        private string _fieldValue;
        private string _fieldValueName; 
        #endregion

        /// <summary>
        /// 构造器
        /// </summary>
        public MsCustomField() { }

        /// <summary>
        /// 自定义字段ID
        /// </summary>
        public string fieldId
        {
            // Returns "" rather than null when unset, so reading it cannot tell an unset id from
            // an id explicitly set to "".
            get { return !string.IsNullOrEmpty(_fieldId) ? _fieldId : ""; }
            set { _fieldId = value; }
        }
        /// <summary>
        /// 自定义类别编码
        /// </summary>
        public string typeCode
        {
            get { return !string.IsNullOrEmpty(_typeCode) ? _typeCode : ""; }
            set { _typeCode = value; }
        }
        /// <summary>
        /// 自定义字段中文名称
        /// </summary>
        public string fieldName
        {
            get { return !string.IsNullOrEmpty(_fieldName) ? _fieldName : ""; }
            set { _fieldName = value; }
        }
        /// <summary>
        /// 自定义字段英文名称
        /// </summary>
        public string englishName
        {
            get { return !string.IsNullOrEmpty(_englishName) ? _englishName : ""; }
            set { _englishName = value; }
        } 
        /// <summary>
        /// 字段显示类型名称
        /// </summary>
        public string fieldTypeName
        {
            get { return !string.IsNullOrEmpty(_fieldTypeName) ? _fieldTypeName : ""; }
            set { _fieldTypeName = value; }
        }
        /// <summary>
        /// 自定义字段显示类型（1：文本框；2：下拉框；3：单选框）
        /// </summary>
        public string fieldType
        {
            // The type is stored as text and is not checked against the listed values; any string,
            // including "4", is kept as given, so tests must be string comparisons such as
            // fieldType == "2".
            get { return !string.IsNullOrEmpty(_fieldType) ? _fieldType : ""; }
            set { _fieldType = value; }
        }
        /// <summary>
        /// 类型为下拉框时对应的数据字典类型编码(从数据字典中读取)
        /// </summary>
        public string dropDicType
        {
            // Stored independently of fieldType; nothing here clears it when fieldType is not a
            // drop-down, so callers decide when to read it.
            get { return !string.IsNullOrEmpty(_dropDicType) ? _dropDicType : ""; }
            set { _dropDicType = value; }
        }
        /// <summary>
        /// 自定义字段长度
        /// </summary>
        public string fieldLength
        {
            // Held as text; int.Parse would throw on the "" the getter returns when unset, so a
            // caller should test for empty first or use int.TryParse.
            get { return !string.IsNullOrEmpty(_fieldLength) ? _fieldLength : ""; }
            set { _fieldLength = value; }
        }
        /// <summary>
        /// 自定义字段显示宽度
        /// </summary>
        public string fieldWidth
        {
            get { return !string.IsNullOrEmpty(_fieldWidth) ? _fieldWidth : ""; }
            set { _fieldWidth = value; }
        }
        /// <summary>
        /// 是否显示  是/否
        /// </summary>
        public string isShow
        {
            // Kept as a free string; the class does not restrict it to the two values the summary
            // names.
            get { return !string.IsNullOrEmpty(_isShow) ? _isShow : ""; }
            set { _isShow = value; }
        }
        /// <summary>
        /// 自定义字段排序
        /// </summary>
        public string sequence
        {
            // Sorting by this text orders it lexically, so "10" comes before "9"; numeric order
            // needs a parse first.
            get { return !string.IsNullOrEmpty(_sequence) ? _sequence : ""; }
            set { _sequence = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string string1
        {
            // The five spare strings share the same null-to-empty getter, and this class assigns
            // them no meaning.
            get { return !string.IsNullOrEmpty(_string1) ? _string1 : ""; }
            set { _string1 = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string string2
        {
            get { return !string.IsNullOrEmpty(_string2) ? _string2 : ""; }
            set { _string2 = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string string3
        {
            get { return !string.IsNullOrEmpty(_string3) ? _string3 : ""; }
            set { _string3 = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string string4
        {
            get { return !string.IsNullOrEmpty(_string4) ? _string4 : ""; }
            set { _string4 = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string string5
        {
            get { return !string.IsNullOrEmpty(_string5) ? _string5 : ""; }
            set { _string5 = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string category1
        {
            // Each categoryN pairs with categoryNameN, but setting one never touches the other, so
            // they stay in step only if the caller sets both.
            get { return !string.IsNullOrEmpty(_category1) ? _category1 : ""; }
            set { _category1 = value; }
        }
        /// <summary>
        /// 备用字段名称
        /// </summary>
        public string categoryName1
        {
            get { return !string.IsNullOrEmpty(_categoryName1) ? _categoryName1 : ""; }
            set { _categoryName1 = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string category2
        {
            get { return !string.IsNullOrEmpty(_category2) ? _category2 : ""; }
            set { _category2 = value; }
        }
        /// <summary>
        /// 备用字段名称
        /// </summary>
        public string categoryName2
        {
            get { return !string.IsNullOrEmpty(_categoryName2) ? _categoryName2 : ""; }
            set { _categoryName2 = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string category3
        {
            get { return !string.IsNullOrEmpty(_category3) ? _category3 : ""; }
            set { _category3 = value; }
        }
        /// <summary>
        /// 备用字段名称
        /// </summary>
        public string categoryName3
        {
            get { return !string.IsNullOrEmpty(_categoryName3) ? _categoryName3 : ""; }
            set { _categoryName3 = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string category4
        {
            get { return !string.IsNullOrEmpty(_category4) ? _category4 : ""; }
            set { _category4 = value; }
        }
        /// <summary>
        /// 备用字段名称
        /// </summary>
        public string categoryName4
        {
            get { return !string.IsNullOrEmpty(_categoryName4) ? _categoryName4 : ""; }
            set { _categoryName4 = value; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string category5
        {
            get { return !string.IsNullOrEmpty(_category5) ? _category5 : ""; }
            set { _category5 = value; }
        }
        /// <summary>
        /// 备用字段名称
        /// </summary>
        public string categoryName5
        {
            get { return !string.IsNullOrEmpty(_categoryName5) ? _categoryName5 : ""; }
            set { _categoryName5 = value; }
        }  
        /// <summary>
        /// 自定义字段的值
        /// </summary>
        public string fieldValue
        {
            // Whatever fieldType says, the value is held as a string; the caller converts it for a
            // typed field.
            get { return !string.IsNullOrEmpty(_fieldValue) ? _fieldValue : ""; }
            set { _fieldValue = value; }
        } 
        /// <summary>
        /// 自定义字段显示类型名称
        /// </summary>
        public string fieldValueName
        {
            // Set separately from fieldValue; changing fieldValue leaves this untouched, so both
            // must be updated together to stay consistent.
            get { return !string.IsNullOrEmpty(_fieldValueName) ? _fieldValueName : ""; }
            set { _fieldValueName = value; }
        } 
    }
}
