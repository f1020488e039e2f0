/*
 * Holds the string values that describe one node on an MsBase-derived object, behind properties
 * whose getters return "" whenever the backing field is null or empty and whose setters store the
 * value as given. Code/name pairs such as tacheType and tacheTypeName, or categoryCode1 and
 * categoryCode1Name, are separate fields with no link, so keeping them in step is the caller's
 * task. The later properties use if/else instead of the conditional operator but behave the same
 * way. Five str-numbered properties use new, hiding any inherited member of the same name.
 */
namespace Callemex.Message
{
    /// <summary>
    /// Every string property of a new instance reads "", because the fields start null and each
    /// getter maps null to "".
    /// </summary>
    public class MsFlowNode : MsBase
    {
        /// <summary>
        /// The empty constructor sets nothing, so no property holds a value until it is assigned.
        /// </summary>
        public MsFlowNode()
        { }
        private string _tacheId;
        public string tacheId
        {
            // A stored " " is returned as " ": IsNullOrEmpty does not treat whitespace as empty,
            // so only null and "" become "".
            get { return !string.IsNullOrEmpty(_tacheId) ? _tacheId : ""; }
            set { _tacheId = value; }
        }

        /// <summary>
        /// templateId is stored as given, with no check against any other value.
        /// </summary>
        private string _templateId;
        public string templateId
        {
            get { return !string.IsNullOrEmpty(_templateId) ? _templateId : ""; }
            set { _templateId = value; }
        }

        /// <summary>
        /// tacheStatus reads "" when unset, so an empty status and a missing one look the same to
        /// callers.
        /// </summary>
        private string _tacheStatus;
        public string tacheStatus
        {
            get { return !string.IsNullOrEmpty(_tacheStatus) ? _tacheStatus : ""; }
            set { _tacheStatus = value; }
        }

        private string _tacheType;
        public string tacheType
        {
            get { return !string.IsNullOrEmpty(_tacheType) ? _tacheType : ""; }
            set { _tacheType = value; }
        }

        private string _tacheTypeName;
        public string tacheTypeName
        {
            get { return !string.IsNullOrEmpty(_tacheTypeName) ? _tacheTypeName : ""; }
            set { _tacheTypeName = value; }
        }

        /// <summary>
        /// sequenceCode is kept as text, so comparing two values as strings puts "10" before "9";
        /// an unset value reads "".
        /// </summary>
        private string _sequenceCode;
        public string sequenceCode
        {
            get { return !string.IsNullOrEmpty(_sequenceCode) ? _sequenceCode : ""; }
            set { _sequenceCode = value; }
        }

        private string _tacheName;
        public string tacheName
        {
            get { return !string.IsNullOrEmpty(_tacheName) ? _tacheName : ""; }
            set { _tacheName = value; }
        }

        /// <summary>
        /// dealDate is a plain string with no parsing; an unset value reads "" rather than a date.
        /// </summary>
        private string _dealDate;
        public string dealDate
        {
            get { return !string.IsNullOrEmpty(_dealDate) ? _dealDate : ""; }
            set { _dealDate = value; }
        }

        private string _rightType;
        public string rightType
        {
            get { return !string.IsNullOrEmpty(_rightType) ? _rightType : ""; }
            set { _rightType = value; }
        }

        /// <summary>
        /// rightRange and rightRangeName are independent fields; after rightRange = "x",
        /// rightRangeName still reads "" until it is set too.
        /// </summary>
        private string _rightRange;
        public string rightRange
        {
            get { return !string.IsNullOrEmpty(_rightRange) ? _rightRange : ""; }
            set { _rightRange = value; }
        }

        private string _rightRangeName;
        public string rightRangeName
        {
            get { return !string.IsNullOrEmpty(_rightRangeName) ? _rightRangeName : ""; }
            set { _rightRangeName = value; }
        }

        /// <summary>
        /// auditMode and auditModeName follow the code/name pattern: two fields, no sync, each
        /// empty until set.
        /// </summary>
        private string _auditMode;
        public string auditMode
        {
            get { return !string.IsNullOrEmpty(_auditMode) ? _auditMode : ""; }
            set { _auditMode = value; }
        }

        private string _auditModeName;
        public string auditModeName
        {
            get { return !string.IsNullOrEmpty(_auditModeName) ? _auditModeName : ""; }
            set { _auditModeName = value; }
        }

        /// <summary>
        /// notAuditMode pairs in name with noAuditModeName, but the two share no field and no code,
        /// so each reads "" until set on its own.
        /// </summary>
        private string _notAuditMode;
        public string notAuditMode
        {
            get { return !string.IsNullOrEmpty(_notAuditMode) ? _notAuditMode : ""; }
            set { _notAuditMode = value; }
        }

        private string _noAuditModeName;
        public string noAuditModeName
        {
            get { return !string.IsNullOrEmpty(_noAuditModeName) ? _noAuditModeName : ""; }
            set { _noAuditModeName = value; }
        }

        /// <summary>
        /// Each of the four category codes and its Name property are stored apart; nothing fills a
        /// name from its code.
        /// </summary>
        private string _categoryCode1;
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }

        private string _categoryCode1Name;
        public string categoryCode1Name
        {
            get { return !string.IsNullOrEmpty(_categoryCode1Name) ? _categoryCode1Name : ""; }
            set { _categoryCode1Name = value; }
        }

        private string _categoryCode2;
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }

        private string _categoryCode2Name;
        public string categoryCode2Name
        {
            get { return !string.IsNullOrEmpty(_categoryCode2Name) ? _categoryCode2Name : ""; }
            set { _categoryCode2Name = value; }
        }

        private string _categoryCode3;
        public string categoryCode3
        {
            get { return !string.IsNullOrEmpty(_categoryCode3) ? _categoryCode3 : ""; }
            set { _categoryCode3 = value; }
        }

        private string _categoryCode3Name;
        public string categoryCode3Name
        {
            get { return !string.IsNullOrEmpty(_categoryCode3Name) ? _categoryCode3Name : ""; }
            set { _categoryCode3Name = value; }
        }

        private string _categoryCode4;
        public string categoryCode4
        {
            get { return !string.IsNullOrEmpty(_categoryCode4) ? _categoryCode4 : ""; }
            set { _categoryCode4 = value; }
        }

        private string _categoryCode4Name;
        public string categoryCode4Name
        {
            get { return !string.IsNullOrEmpty(_categoryCode4Name) ? _categoryCode4Name : ""; }
            set { _categoryCode4Name = value; }
        }

        private string _rightRangeRule;
        public string rightRangeRule
        {
            get { return !string.IsNullOrEmpty(_rightRangeRule) ? _rightRangeRule : ""; }
            set { _rightRangeRule = value; }
        }

        private string _rightRangeRuleName;
        public string rightRangeRuleName
        {
            get { return !string.IsNullOrEmpty(_rightRangeRuleName) ? _rightRangeRuleName : ""; }
            set { _rightRangeRuleName = value; }
        }

        /// <summary>
        /// selectExceMan and selectExceManName are kept apart; neither getter falls back to the
        /// other when empty.
        /// </summary>
        private string _selectExceMan;
        public string selectExceMan
        {
            get { return !string.IsNullOrEmpty(_selectExceMan) ? _selectExceMan : ""; }
            set { _selectExceMan = value; }
        }

        private string _selectExceManName;
        public string selectExceManName
        {
            get { return !string.IsNullOrEmpty(_selectExceManName) ? _selectExceManName : ""; }
            set { _selectExceManName = value; }
        }

        /// <summary>
        /// isBranchFlow is a string, not a bool; unset it reads "", so a test against any
        /// particular flag text does not match an unset node.
        /// </summary>
        private string _isBranchFlow;
        public string isBranchFlow
        {
            get { return !string.IsNullOrEmpty(_isBranchFlow) ? _isBranchFlow : ""; }
            set { _isBranchFlow = value; }
        }

        private string _specialTacheFlag;
        public string specialTacheFlag
        {
            get { return !string.IsNullOrEmpty(_specialTacheFlag) ? _specialTacheFlag : ""; }
            set { _specialTacheFlag = value; }
        }

        /// <summary>
        /// operatComponetName and operatClassName are stored and returned as given; this class does
        /// nothing with them beyond holding them.
        /// </summary>
        private string _operatComponetName;
        public string operatComponetName
        {
            get { return !string.IsNullOrEmpty(_operatComponetName) ? _operatComponetName : ""; }
            set { _operatComponetName = value; }
        }

        private string _operatClassName;
        public string operatClassName
        {
            get { return !string.IsNullOrEmpty(_operatClassName) ? _operatClassName : ""; }
            set { _operatClassName = value; }
        }

        private string _flowTypeDic;
        public string flowTypeDic
        {
            get { return !string.IsNullOrEmpty(_flowTypeDic) ? _flowTypeDic : ""; }
            set { _flowTypeDic = value; }
        }

        /// <summary>
        /// flowName, like flowTypeDic, is only held here and read by no code in this class.
        /// </summary>
        private string _flowName;        
        public string flowName
        {
            get { return !string.IsNullOrEmpty(_flowName) ? _flowName : ""; }
            set { _flowName = value; }
        }

        /// <summary>
        /// 检索标准
        /// </summary>
        private string _queryText;
        /// <summary>
        /// A queryText set to null or "" reads back as "", the same as never set.
        /// </summary>
        public string queryText
        {
            get
            {
                return !string.IsNullOrEmpty(_queryText) ? _queryText : "";
            }
            set
            {
                _queryText = value;
            }
        }

        private string _operatRightType;
        /// <summary>
        /// 操作权限类型
        /// </summary>
        public string operatRightType
        {
            // Same rule as above in if/else form: a null or empty _operatRightType gives "", any
            // other value is returned unchanged.
            get
            {
                if (!string.IsNullOrEmpty(_operatRightType))
                    return _operatRightType;
                else
                    return "";
            }
            set { _operatRightType = value; }
        }

        private string _operatRightRange;
        /// <summary>
        /// 操作权限范围
        /// </summary>
        public string operatRightRange
        {
            get
            {
                if (!string.IsNullOrEmpty(_operatRightRange))
                    return _operatRightRange;
                else
                    return "";
            }
            set { _operatRightRange = value; }
        }

        private string _tacheStartTime;
        /// <summary>
        /// 环节开始时间
        /// </summary>
        public string tacheStartTime
        {
            // tacheStartTime and tacheEndTime are free text: nothing here checks that they parse
            // or that the start comes before the end.
            get
            {
                if (!string.IsNullOrEmpty(_tacheStartTime))
                    return _tacheStartTime;
                else
                    return "";
            }
            set { _tacheStartTime = value; }
        }

        private string _tacheEndTime;
        /// <summary>
        /// 环节结束时间
        /// </summary>
        public string tacheEndTime
        {
            get
            {
                if (!string.IsNullOrEmpty(_tacheEndTime))
                    return _tacheEndTime;
                else
                    return "";
            }
            set { _tacheEndTime = value; }
        }

        /// <summary>
        /// nextTacheId holds only a string; no reference to another MsFlowNode object is kept here.
        /// </summary>
        private string _nextTacheId;
        /// <summary>
        /// 下一环节ID
        /// </summary>
        public string nextTacheId
        {
            get
            {
                if (!string.IsNullOrEmpty(_nextTacheId))
                    return _nextTacheId;
                else
                    return "";
            }
            set { _nextTacheId = value; }
        }
        /// <summary>
        /// currWfmStatus has no default value of its own: an unset status reads "", not any status
        /// code.
        /// </summary>
        private string _currWfmStatus;
        /// <summary>
        /// 当前表单状态
        /// </summary>
        public string currWfmStatus
        {
            get
            {
                if (!string.IsNullOrEmpty(_currWfmStatus))
                    return _currWfmStatus;
                else
                    return "";
            }
            set { _currWfmStatus = value; }
        }

        /// <summary>
        /// 环节名称
        /// </summary>
        private string _activeTacheName;
        /// <summary>
        /// activeTacheName is a separate field from tacheName; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string activeTacheName
        {
            get
            {
                if (!string.IsNullOrEmpty(_activeTacheName))
                    return _activeTacheName;
                else
                    return "";
            }
            set { _activeTacheName = value; }
        }

        private string _str340;
        /// <summary>
        /// The new modifier hides any inherited str340: if one exists, code holding this object as
        /// MsBase reads that member, not _str340, so the value seen depends on the reference type.
        /// </summary>
        public new string str340
        {
            get
            {
                if (!string.IsNullOrEmpty(_str340))
                    return _str340;
                else
                    return "";
            }
            set { _str340 = value; }
        }
        private string _str350;
        /// <summary>
        /// Same hiding rule as str340: a value set through an MsFlowNode reference lives only in
        /// _str350.
        /// </summary>
        public new string str350
        {
            get
            {
                if (!string.IsNullOrEmpty(_str350))
                    return _str350;
                else
                    return "";
            }
            set { _str350 = value; }
        }
        private string _str360;
        public new string str360
        {
            get
            {
                if (!string.IsNullOrEmpty(_str360))
                    return _str360;
                else
                    return "";
            }
            set { _str360 = value; }
        }
        private string _str370;
        public new string str370
        {
            get
            {
                if (!string.IsNullOrEmpty(_str370))
                    return _str370;
                else
                    return "";
            }
            set { _str370 = value; }
        }
        private string _str380;
        /// <summary>
        /// str380 follows the same hiding rule; an unset _str380 reads "" here even if an inherited
        /// str380 holds a value.
        /// </summary>
        public new string str380
        {
            get
            {
                if (!string.IsNullOrEmpty(_str380))
                    return _str380;
                else
                    return "";
            }
            set { _str380 = value; }
        }

    }
}
