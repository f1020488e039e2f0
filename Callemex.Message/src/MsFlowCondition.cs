/*
 * Models one flow condition as string properties, each returning "" when its backing field is null
 * or empty and storing any assigned value as is. A condition is described by codes such as
 * conditionType, conditionRange, operatorChar and connectChar, each stored beside a separate
 * display name that is never derived from the code. Because operands, operators and connectors are
 * plain text, whatever evaluates a condition must parse and check them itself; this class only
 * holds them. It extends MsBase and adds no behaviour beyond the accessors.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 流转条件实体类
    /// </summary>
    public class MsFlowCondition : MsBase
    {
        /// <summary>
        /// Leaves all fields null, so every property reads as "" until set.
        /// </summary>
        public MsFlowCondition()
        { }
        #region Model
        /// <summary>
        /// Every backing field starts null; the "" default comes only from the getters.
        /// </summary>
        private string _conditionId;
        private string _flowPathId;
        private string _conditionType;
        private string _conditionTypeName;
        private string _conditionRange;
        private string _conditionRangeName;
        private string _conditionBefor;
        private string _conditionBeforName;
        private string _conditionContentId;
        private string _conditionContentName;
        private string _operatorChar;
        private string _operatorCharName;
        private string _conditionValue;
        private string _conditionRageFlag;
        private string _conditionAfter;
        private string _conditionAfterName;
        private string _connectChar;
        private string _connectCharName;
        private string _sequenceId;
        private string _memo1;
        private string _memo2;
        private string _str150;
        private string _str160;
        private string _str170;
        public string conditionId
        {
            set { _conditionId = value; }
            // Example: conditionId = null or "" reads back as ""; "C7" reads back as "C7".
            get { return (!string.IsNullOrEmpty(_conditionId)) ? _conditionId : ""; }
        }
        /// <summary>
        /// 引用sf_flow_path表主键
        /// </summary>
        public string flowPathId
        {
            set { _flowPathId = value; }
            // Held as a string only; nothing here checks that a matching row exists.
            get { return (!string.IsNullOrEmpty(_flowPathId)) ? _flowPathId : ""; }
        }
        /// <summary>
        /// 条件类别：CONDITION_TYPE
        /// </summary>
        public string conditionType
        {
            set { _conditionType = value; }
            // Independent of conditionTypeName; updating one leaves the other as it was.
            get { return (!string.IsNullOrEmpty(_conditionType)) ? _conditionType : ""; }
        }
        public string conditionTypeName
        {
            set { _conditionTypeName = value; }
            get { return (!string.IsNullOrEmpty(_conditionTypeName)) ? _conditionTypeName : ""; }
        }
        /// <summary>
        /// 条件范围：CONDITION_RANGE
        /// </summary>
        public string conditionRange
        {
            set { _conditionRange = value; }
            // Paired with conditionRangeName in the same independent way.
            get { return (!string.IsNullOrEmpty(_conditionRange)) ? _conditionRange : ""; }
        }
        public string conditionRangeName
        {
            set { _conditionRangeName = value; }
            get { return (!string.IsNullOrEmpty(_conditionRangeName)) ? _conditionRangeName : ""; }
        }
        /// <summary>
        /// 前置类别：CONDITION_BEFOR
        /// </summary>
        public string conditionBefor
        {
            set { _conditionBefor = value; }
            // conditionBefor and conditionBeforName are separate fields; neither is computed from
            // the other.
            get { return (!string.IsNullOrEmpty(_conditionBefor)) ? _conditionBefor : ""; }
        }
        public string conditionBeforName
        {
            set { _conditionBeforName = value; }
            get { return (!string.IsNullOrEmpty(_conditionBeforName)) ? _conditionBeforName : ""; }
        }
        /// <summary>
        /// 条件项：引用当前表或每个sf_flow_path表主键
        /// </summary>
        public string conditionContentId
        {
            set { _conditionContentId = value; }
            // Stores the referenced key as text only; no lookup happens in this class.
            get { return (!string.IsNullOrEmpty(_conditionContentId)) ? _conditionContentId : ""; }
        }
        public string conditionContentName
        {
            set { _conditionContentName = value; }
            get { return (!string.IsNullOrEmpty(_conditionContentName)) ? _conditionContentName : ""; }
        }
        /// <summary>
        /// 运算符：OPERATOR_CHAR
        /// </summary>
        public string operatorChar
        {
            set { _operatorChar = value; }
            // Any string is accepted; no fixed set of operators is enforced here.
            get { return (!string.IsNullOrEmpty(_operatorChar)) ? _operatorChar : ""; }
        }
        public string operatorCharName
        {
            set { _operatorCharName = value; }
            get { return (!string.IsNullOrEmpty(_operatorCharName)) ? _operatorCharName : ""; }
        }
        /// <summary>
        /// 条件值
        /// </summary>
        public string conditionValue
        {
            set { _conditionValue = value; }
            // Only stored, not compared, so "3" and "3.0" stay distinct strings; numeric meaning
            // depends on the code that evaluates the condition.
            get { return (!string.IsNullOrEmpty(_conditionValue)) ? _conditionValue : ""; }
        }
        /// <summary>
        /// 使用范围F：CONDITION_RAGE_FLAG
        /// </summary>
        public string conditionRageFlag
        {
            set { _conditionRageFlag = value; }
            // A string, not a bool or enum, so unset reads as "" and any text may be written.
            get { return (!string.IsNullOrEmpty(_conditionRageFlag)) ? _conditionRageFlag : ""; }
        }
        /// <summary>
        /// 后置类别：CONDITION_AFTER
        /// </summary>
        public string conditionAfter
        {
            set { _conditionAfter = value; }
            // Paired with conditionAfterName; the two are set separately.
            get { return (!string.IsNullOrEmpty(_conditionAfter)) ? _conditionAfter : ""; }
        }
        public string conditionAfterName
        {
            set { _conditionAfterName = value; }
            get { return (!string.IsNullOrEmpty(_conditionAfterName)) ? _conditionAfterName : ""; }
        }
        /// <summary>
        /// 连接符CONNECT_CHAR
        /// </summary>
        public string connectChar
        {
            set { _connectChar = value; }
            // Like operatorChar, accepted without checking against a set of allowed symbols.
            get { return (!string.IsNullOrEmpty(_connectChar)) ? _connectChar : ""; }
        }
        public string connectCharName
        {
            set { _connectCharName = value; }
            get { return (!string.IsNullOrEmpty(_connectCharName)) ? _connectCharName : ""; }
        }
        /// <summary>
        /// 序列号：种类选择为0或17或22时，存放ID名字
        /// </summary>
        public string sequenceId
        {
            set { _sequenceId = value; }
            // Holds whatever text is assigned; this class applies no rule that ties it to
            // conditionType.
            get { return (!string.IsNullOrEmpty(_sequenceId)) ? _sequenceId : ""; }
        }
        /// <summary>
        /// 序列类型
        /// </summary>
        public string memo1
        {
            set { _memo1 = value; }
            // memo1 and memo2 are free text fields with the same null-to-"" handling as the rest.
            get { return (!string.IsNullOrEmpty(_memo1)) ? _memo1 : ""; }
        }
        /// <summary>
        /// 序列名称
        /// </summary>
        public string memo2
        {
            set { _memo2 = value; }
            get { return (!string.IsNullOrEmpty(_memo2)) ? _memo2 : ""; }
        }
        /// <summary>
        /// str150 to str170 have no role given in this class and behave like the other properties.
        /// </summary>
        public string str150
        {
            set { _str150 = value; }
            get { return (!string.IsNullOrEmpty(_str150)) ? _str150 : ""; }
        }
        public string str160
        {
            set { _str160 = value; }
            get { return (!string.IsNullOrEmpty(_str160)) ? _str160 : ""; }
        }
        public string str170
        {
            set { _str170 = value; }
            get { return (!string.IsNullOrEmpty(_str170)) ? _str170 : ""; }
        }
        #endregion Model
    }
}
