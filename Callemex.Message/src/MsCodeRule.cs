/*
 * Describes one coding rule as string properties, each returning "" when its field is null or
 * empty and storing any assigned value unchanged. Number-like settings such as length,
 * startPosition, endPosition, flowStartPosition and sequenceNum are held as text, so the code that
 * applies a rule must parse them and decide what an empty string means. Several settings come as
 * pairs, such as ruleType with ruleTypeName, and the two halves are separate fields: writing one
 * never changes the other. The class extends MsBase and adds nothing beyond these accessors.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 服装编码规则定义实体类
    /// </summary>
    public class MsCodeRule : MsBase
    {
        /// <summary>
        /// Sets no fields, so every property reads as "" until assigned.
        /// </summary>
        public MsCodeRule()
        { }
        #region Model
        /// <summary>
        /// All backing fields start null; the getters, not these declarations, supply the ""
        /// default.
        /// </summary>
        private string _ruleId;
        private string _codeId;
        private string _ruleType;
        private string _ruleTypeName;
        private string _ruleUnit;
        private string _ruleUnitName;
        private string _ruleContent;
        private string _ruleContentName;
        private string _length;
        private string _format;
        private string _fillStyle;
        private string _fillStyleName;
        private string _fileChar;
        private string _startPosition;
        private string _endPosition;
        private string _flowStartPosition;
        private string _sequenceNum;
        private string _specialFlag1;
        private string _specialFlag2;
        private string _specialFlag3;
        private string _operatComponetName;
        private string _operatClassName;
        private string _memo;
        private string _categoryCode1;
        private string _categoryCode1Name;
        private string _categoryCode2;
        private string _categoryCode2Name;
        private string _beforMaxValue;
        private string _value;
        private string _str240;
        private string _str250;
        private string _str260;
        private string _str270;
        private string _str280;
        /// <summary>
        /// 编码规则主键
        /// </summary>
        public string ruleId
        {
            set { _ruleId = value; }
            // Example: ruleId = null gives ""; ruleId = "R1" gives "R1"; ruleId = " " gives " ",
            // since only null and "" are replaced.
            get { return (!string.IsNullOrEmpty(_ruleId)) ? _ruleId : ""; }
        }
        /// <summary>
        /// sf_code_head表的codeId引用
        /// </summary>
        public string codeId
        {
            set { _codeId = value; }
            // Only the string is kept; nothing in this class checks that it matches an existing
            // row.
            get { return (!string.IsNullOrEmpty(_codeId)) ? _codeId : ""; }
        }
        /// <summary>
        /// 编码类型SP_CODE_RULE_TYPE
        /// </summary>
        public string ruleType
        {
            set { _ruleType = value; }
            // Stored independently of ruleTypeName; a caller that changes ruleType must also
            // update ruleTypeName if the two are to agree.
            get { return (!string.IsNullOrEmpty(_ruleType)) ? _ruleType : ""; }
        }
        public string ruleTypeName
        {
            set { _ruleTypeName = value; }
            // Has its own field, so it is not derived from ruleType and can hold any text.
            get { return (!string.IsNullOrEmpty(_ruleTypeName)) ? _ruleTypeName : ""; }
        }
        /// <summary>
        /// 编码单位SP_CODE_RULE_UNIT
        /// </summary>
        public string ruleUnit
        {
            set { _ruleUnit = value; }
            // Same pairing as ruleType: ruleUnit and ruleUnitName are written separately.
            get { return (!string.IsNullOrEmpty(_ruleUnit)) ? _ruleUnit : ""; }
        }
        public string ruleUnitName
        {
            set { _ruleUnitName = value; }
            get { return (!string.IsNullOrEmpty(_ruleUnitName)) ? _ruleUnitName : ""; }
        }
        /// <summary>
        /// 内容SP_CODE_RULE_CONTENT
        /// </summary>
        public string ruleContent
        {
            set { _ruleContent = value; }
            // Paired with ruleContentName in the same way, with no link in code between the two.
            get { return (!string.IsNullOrEmpty(_ruleContent)) ? _ruleContent : ""; }
        }
        public string ruleContentName
        {
            set { _ruleContentName = value; }
            get { return (!string.IsNullOrEmpty(_ruleContentName)) ? _ruleContentName : ""; }
        }
        /// <summary>
        /// 长度显示
        /// </summary>
        public string length
        {
            set { _length = value; }
            // Kept as text, so "5" and "05" are different strings here; any numeric use or
            // comparison needs the caller to parse the value, and "" must be handled as a case of
            // its own.
            get { return (!string.IsNullOrEmpty(_length)) ? _length : ""; }
        }
        /// <summary>
        /// 格式CODE_RULE_FORMAT
        /// </summary>
        public string format
        {
            set { _format = value; }
            get { return (!string.IsNullOrEmpty(_format)) ? _format : ""; }
        }
        /// <summary>
        /// 填充类型CODE_RULE_FILL_VALUE
        /// </summary>
        public string fillStyle
        {
            set { _fillStyle = value; }
            get { return (!string.IsNullOrEmpty(_fillStyle)) ? _fillStyle : ""; }
        }
        public string fillStyleName
        {
            set { _fillStyleName = value; }
            get { return (!string.IsNullOrEmpty(_fillStyleName)) ? _fillStyleName : ""; }
        }
        /// <summary>
        /// 填充字符
        /// </summary>
        public string fileChar
        {
            set { _fileChar = value; }
            // A whole string with no length check, so several characters or none pass through; an
            // unset value reads as "", which a caller cannot tell apart from an explicit empty
            // setting.
            get { return (!string.IsNullOrEmpty(_fileChar)) ? _fileChar : ""; }
        }
        /// <summary>
        /// 开始位置
        /// </summary>
        public string startPosition
        {
            set { _startPosition = value; }
            // No check ties startPosition to endPosition; a start larger than the end is stored
            // exactly as given.
            get { return (!string.IsNullOrEmpty(_startPosition)) ? _startPosition : ""; }
        }
        /// <summary>
        /// 结束位置
        /// </summary>
        public string endPosition
        {
            set { _endPosition = value; }
            // Text like startPosition; both must be parsed before any position arithmetic.
            get { return (!string.IsNullOrEmpty(_endPosition)) ? _endPosition : ""; }
        }
        /// <summary>
        /// 截断开始位置
        /// </summary>
        public string flowStartPosition
        {
            set { _flowStartPosition = value; }
            // Also plain text with no range check against startPosition or endPosition.
            get { return (!string.IsNullOrEmpty(_flowStartPosition)) ? _flowStartPosition : ""; }
        }
        /// <summary>
        /// 顺序号
        /// </summary>
        public string sequenceNum
        {
            set { _sequenceNum = value; }
            // Ordering by this string is textual: under ordinal comparison "10" comes before "9",
            // so callers that sort rules need to parse it as a number.
            get { return (!string.IsNullOrEmpty(_sequenceNum)) ? _sequenceNum : ""; }
        }
        /// <summary>
        /// 特殊标记1
        /// </summary>
        public string specialFlag1
        {
            set { _specialFlag1 = value; }
            // The three specialFlag properties are independent strings with no fixed set of
            // allowed values enforced here.
            get { return (!string.IsNullOrEmpty(_specialFlag1)) ? _specialFlag1 : ""; }
        }
        /// <summary>
        /// 特殊标记2
        /// </summary>
        public string specialFlag2
        {
            set { _specialFlag2 = value; }
            get { return (!string.IsNullOrEmpty(_specialFlag2)) ? _specialFlag2 : ""; }
        }
        /// <summary>
        /// 特殊标记3
        /// </summary>
        public string specialFlag3
        {
            set { _specialFlag3 = value; }
            get { return (!string.IsNullOrEmpty(_specialFlag3)) ? _specialFlag3 : ""; }
        }
        /// <summary>
        /// 组件名（调用算法用的）
        /// </summary>
        public string operatComponetName
        {
            set { _operatComponetName = value; }
            // Stored as plain text together with operatClassName; nothing in this class loads or
            // validates what they name.
            get { return (!string.IsNullOrEmpty(_operatComponetName)) ? _operatComponetName : ""; }
        }
        public string operatClassName
        {
            set { _operatClassName = value; }
            get { return (!string.IsNullOrEmpty(_operatClassName)) ? _operatClassName : ""; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return (!string.IsNullOrEmpty(_memo)) ? _memo : ""; }
        }
        /// <summary>
        /// 归类代码1
        /// </summary>
        public string categoryCode1
        {
            set { _categoryCode1 = value; }
            // Paired with categoryCode1Name; the two fields are set separately and never
            // synchronised.
            get { return (!string.IsNullOrEmpty(_categoryCode1)) ? _categoryCode1 : ""; }
        }
        public string categoryCode1Name
        {
            set { _categoryCode1Name = value; }
            get { return (!string.IsNullOrEmpty(_categoryCode1Name)) ? _categoryCode1Name : ""; }
        }
        /// <summary>
        /// 归类代码2
        /// </summary>
        public string categoryCode2
        {
            set { _categoryCode2 = value; }
            // Same independent pairing as categoryCode1, here with categoryCode2Name.
            get { return (!string.IsNullOrEmpty(_categoryCode2)) ? _categoryCode2 : ""; }
        }
        public string categoryCode2Name
        {
            set { _categoryCode2Name = value; }
            get { return (!string.IsNullOrEmpty(_categoryCode2Name)) ? _categoryCode2Name : ""; }
        }
        /// <summary>
        /// 特殊规则之前必须补齐，取值1
        /// </summary>
        public string beforMaxValue
        {
            set { _beforMaxValue = value; }
            // Kept as text with no check on its value; unset reads as "".
            get { return (!string.IsNullOrEmpty(_beforMaxValue)) ? _beforMaxValue : ""; }
        }
        /// <summary>
        /// 用于表示计算后的值
        /// </summary>
        public string value
        {
            // Inside this setter, value is the implicit setter parameter, not the property of the
            // same name, so _value receives the assigned string; code in this class that needs the
            // property from inside any setter must write this.value.
            set { _value = value; }
            // Example: after value = "A01", this returns "A01"; before any assignment it returns
            // "".
            get { return (!string.IsNullOrEmpty(_value)) ? _value : ""; }
        }
        /// <summary>
        /// str240 to str280 have no role assigned in this class and follow the same null-to-""
        /// rule.
        /// </summary>
        public string str240
        {
            set { _str240 = value; }
            get { return (!string.IsNullOrEmpty(_str240)) ? _str240 : ""; }
        }
        public string str250
        {
            set { _str250 = value; }
            get { return (!string.IsNullOrEmpty(_str250)) ? _str250 : ""; }
        }
        public string str260
        {
            set { _str260 = value; }
            get { return (!string.IsNullOrEmpty(_str260)) ? _str260 : ""; }
        }
        public string str270
        {
            set { _str270 = value; }
            get { return (!string.IsNullOrEmpty(_str270)) ? _str270 : ""; }
        }
        public string str280
        {
            set { _str280 = value; }
            get { return (!string.IsNullOrEmpty(_str280)) ? _str280 : ""; }
        }
        #endregion Model

    }
}
