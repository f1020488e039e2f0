/*
 * Holds one function record as plain string properties on top of MsBase: identity and parent link,
 * layer and path, name and description, product line, validity and delete flags, sequence,
 * remarks, category code and name pairs, and numbered str slots. Each string getter returns ""
 * when its field is null or empty, and each setter assigns without checks. As a result, no
 * property is derived from another and they may be set in any order. The explicit parameterless
 * constructor does no work, so a new instance reads "" everywhere until filled.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 功能维护表
    /// </summary>
    public class MsFunction : MsBase
    {
        /// <summary>
        /// 功能ID
        /// </summary>
        private string _functionId;

        /// <summary>
        /// 功能ID
        /// </summary>
        public string functionId
        {
            // functionId accepts any text, and duplicates are not detected here. An unset id reads
            // as "".
            get { return !string.IsNullOrEmpty(_functionId) ? _functionId : ""; }
            set { _functionId = value; }
        }

        /// <summary>
        /// 父级功能ID
        /// </summary>
        private string _upFunctionId;

        /// <summary>
        /// 父级功能ID
        /// </summary>
        public string upFunctionId
        {
            // The parent link is only a string. Nothing stops upFunctionId from equalling
            // functionId or forming a loop through other records, so code that follows parents
            // cannot rely on this class to rule out cycles.
            get { return !string.IsNullOrEmpty(_upFunctionId) ? _upFunctionId : ""; }
            set { _upFunctionId = value; }
        }

        /// <summary>
        /// 功能层级
        /// </summary>
        private string _functionLayer;

        /// <summary>
        /// 功能层级
        /// </summary>
        public string functionLayer
        {
            // functionLayer and functionPath are stored values, not computed from upFunctionId.
            // Changing the parent leaves both as they were.
            get { return !string.IsNullOrEmpty(_functionLayer) ? _functionLayer : ""; }
            set { _functionLayer = value; }
        }

        /// <summary>
        /// 功能路径
        /// </summary>
        private string _functionPath;

        /// <summary>
        /// 功能路径
        /// </summary>
        public string functionPath
        {
            get { return !string.IsNullOrEmpty(_functionPath) ? _functionPath : ""; }
            set { _functionPath = value; }
        }

        /// <summary>
        /// 功能名称
        /// </summary>
        private string _functionName;

        /// <summary>
        /// 功能名称
        /// </summary>
        public string functionName
        {
            get { return !string.IsNullOrEmpty(_functionName) ? _functionName : ""; }
            set { _functionName = value; }
        }

        /// <summary>
        /// 功能描述
        /// </summary>
        private string _functionDesc;

        /// <summary>
        /// 功能描述
        /// </summary>
        public string functionDesc
        {
            get { return !string.IsNullOrEmpty(_functionDesc) ? _functionDesc : ""; }
            set { _functionDesc = value; }
        }

        /// <summary>
        /// 功能产品线
        /// </summary>
        private string _productLine;

        /// <summary>
        /// 功能产品线
        /// </summary>
        public string productLine
        {
            // productLine and productLineName are independent: the name is not looked up from the
            // code, so assigning one does not update the other. valideFlag and valideFlagName
            // behave the same way.
            get { return !string.IsNullOrEmpty(_productLine) ? _productLine : ""; }
            set { _productLine = value; }
        }

        /// <summary>
        /// 功能产品线
        /// </summary>
        private string _productLineName;

        /// <summary>
        /// 功能产品线
        /// </summary>
        public string productLineName
        {
            get { return !string.IsNullOrEmpty(_productLineName) ? _productLineName : ""; }
            set { _productLineName = value; }
        }

        /// <summary>
        /// 有效标识
        /// </summary>
        private string _valideFlag;

        /// <summary>
        /// 有效标识
        /// </summary>
        public string valideFlag
        {
            // The flag is free text, and no set of allowed values is enforced. An unset flag reads
            // as "", which differs from any non-empty flag value it is compared with.
            get { return !string.IsNullOrEmpty(_valideFlag) ? _valideFlag : ""; }
            set { _valideFlag = value; }
        }

        /// <summary>
        /// 有效标识 的名称
        /// </summary>
        private string _valideFlagName;

        /// <summary>
        /// 有效标识 的名称
        /// </summary>
        public string valideFlagName
        {
            get { return !string.IsNullOrEmpty(_valideFlagName) ? _valideFlagName : ""; }
            set { _valideFlagName = value; }
        }

        /// <summary>
        /// 排序序列
        /// </summary>
        private string _sequence;

        /// <summary>
        /// 排序序列
        /// </summary>
        public string sequence
        {
            // sequence is text, so ordinal sorting puts "100" before "20" and numeric order needs
            // parsing first. An unset sequence reads as "" and cannot be parsed as a number.
            get { return !string.IsNullOrEmpty(_sequence) ? _sequence : ""; }
            set { _sequence = value; }
        }

        /// <summary>
        /// 是否删除
        /// </summary>
        private string _deleteFlag;

        /// <summary>
        /// 是否删除
        /// </summary>
        public string deleteFlag
        {
            // Setting deleteFlag changes only this field. Nothing in the class hides or removes
            // the record, so any filtering on it happens in code that reads the property.
            get { return !string.IsNullOrEmpty(_deleteFlag) ? _deleteFlag : ""; }
            set { _deleteFlag = value; }
        }

        /// <summary>
        /// 备注一
        /// </summary>
        private string _remark1;

        /// <summary>
        /// 备注一
        /// </summary>
        public string remark1
        {
            get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; }
            set { _remark1 = value; }
        }

        /// <summary>
        /// 备注二
        /// </summary>
        private string _remark2;

        /// <summary>
        /// 备注二
        /// </summary>
        public string remark2
        {
            get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; }
            set { _remark2 = value; }
        }

        /// <summary>
        /// 类型编码-1
        /// </summary>
        private string _categoryCode1;

        /// <summary>
        /// 类型编码-1
        /// </summary>
        public string categoryCode1
        {
            // The category codes and names are four separate properties. categoryCodeName1 is not
            // derived from categoryCode1, nor categoryCodeName2 from categoryCode2.
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }

        /// <summary>
        /// 类型编码-2
        /// </summary>
        private string _categoryCode2;

        /// <summary>
        /// 类型编码-2
        /// </summary>
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }

        /// <summary>
        /// 类型名称-1
        /// </summary>
        private string _categoryCodeName1;

        /// <summary>
        /// 类型名称-1
        /// </summary>
        public string categoryCodeName1
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName1) ? _categoryCodeName1 : ""; }
            set { _categoryCodeName1 = value; }
        }

        /// <summary>
        /// 类型名称-2
        /// </summary>
        private string _categoryCodeName2;

        /// <summary>
        /// 类型名称-2
        /// </summary>
        public string categoryCodeName2
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName2) ? _categoryCodeName2 : ""; }
            set { _categoryCodeName2 = value; }
        }

        /// <summary>
        /// 备注一
        /// </summary>
        private string _str140;

        /// <summary>
        /// 备注一
        /// </summary>
        public string str140
        {
            // str140 through str180 hold uninterpreted text with the same "" fallback. Nothing
            // here gives them a fixed meaning.
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        /// <summary>
        /// 备注二
        /// </summary>
        private string _str150;

        /// <summary>
        /// 备注二
        /// </summary>
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        /// <summary>
        /// 备注三
        /// </summary>
        private string _str160;

        /// <summary>
        /// 备注三
        /// </summary>
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        /// <summary>
        /// 备注四
        /// </summary>
        private string _str170;

        /// <summary>
        /// 备注四
        /// </summary>
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        /// <summary>
        /// 备注五
        /// </summary>
        private string _str180;

        /// <summary>
        /// 备注五
        /// </summary>
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        /// <summary>
        /// The body is empty, so construction sets no field after MsBase's parameterless
        /// constructor runs. Every backing string starts null, and so every property reads "" until
        /// assigned.
        /// </summary>
        public MsFunction()
        { }
    }
}
