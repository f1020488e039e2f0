/*
 * Holds a workflow template record as settable string properties: template, flow type, edition,
 * flow name and status, template status and rights, two category codes, query text, and start and
 * end times. It also holds a list of MsFlowNode objects and five str slots. The class does no
 * parsing, and each string getter returns an empty string for a null or empty field. Paired code
 * and name fields are set independently; nothing here derives one from the other.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 工作流和模板实体类
    /// </summary>
    public class MsWorkFlow : MsBase
    {
        /// <summary>
        /// Backing fields for the properties below; they start null, which the getters report as
        /// empty strings.
        /// </summary>
        private string _templateId;
        private string _flowTypeCode;
        private string _flowTypeName;
        private string _editionNum;
        private string _flowName;
        private string _flowDesc;
        private string _flowStatus;
        private string _flowStatusName;
        private string _tempStatus;
        private string _tempStatusName;
        private string _tempRightType;
        private string _tempRightRange;
        private string _tempDealDate;
        private string _categoryCode1;
        private string _categoryCode1Name;
        private string _categoryCode2;
        private string _categoryCode2Name;
        private string _queryText;
        private string _rightRangeName;
        private string _flowStartTime;
        private string _flowEndTime;
        private string _str220;
        private string _str230;
        private string _str240;
        private string _str250;
        private string _str260;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MsWorkFlow() { }

        /// <summary>
        /// 获取或设置模板ID
        /// </summary>
        public string templateId
        {
            // An unset or empty value reads as an empty string, so a caller cannot tell a field
            // that was never set from one set to an empty string.
            get { return !string.IsNullOrEmpty(_templateId) ? _templateId : ""; }
            set { _templateId = value; }
        }

        /// <summary>
        /// 获取或设置流程分类标识
        /// </summary>
        public string flowTypeCode
        {
            get { return !string.IsNullOrEmpty(_flowTypeCode) ? _flowTypeCode : ""; }
            set { _flowTypeCode = value; }
        }

        /// <summary>
        /// 获取或设置流程分类名称
        /// </summary>
        public string flowTypeName
        {
            get { return !string.IsNullOrEmpty(_flowTypeName) ? _flowTypeName : ""; }
            set { _flowTypeName = value; }
        }

        /// <summary>
        /// 获取或设置版次号码
        /// </summary>
        public string editionNum
        {
            // The edition number is a string, so comparing editions as numbers is left to callers.
            get { return !string.IsNullOrEmpty(_editionNum) ? _editionNum : ""; }
            set { _editionNum = value; }
        }

        /// <summary>
        /// 获取或设置流程名称
        /// </summary>
        public string flowName
        {
            get { return !string.IsNullOrEmpty(_flowName) ? _flowName : ""; }
            set { _flowName = value; }
        }

        /// <summary>
        /// 获取或设置流程描述
        /// </summary>
        public string flowDesc
        {
            get { return !string.IsNullOrEmpty(_flowDesc) ? _flowDesc : ""; }
            set { _flowDesc = value; }
        }

        /// <summary>
        /// 获取或设置流程状态
        /// </summary>
        public string flowStatus
        {
            // flowStatus and flowStatusName are stored separately; setting the status code does
            // not update the name, so callers must keep the two in step.
            get { return !string.IsNullOrEmpty(_flowStatus) ? _flowStatus : ""; }
            set { _flowStatus = value; }
        }

        /// <summary>
        /// 获取或设置流程状态名称
        /// </summary>
        public string flowStatusName
        {
            get { return !string.IsNullOrEmpty(_flowStatusName) ? _flowStatusName : ""; }
            set { _flowStatusName = value; }
        }

        /// <summary>
        /// 获取或设置模板状态
        /// </summary>
        public string tempStatus
        {
            // Same pairing as flowStatus: tempStatusName is not derived from tempStatus.
            get { return !string.IsNullOrEmpty(_tempStatus) ? _tempStatus : ""; }
            set { _tempStatus = value; }
        }

        /// <summary>
        /// 获取或设置模板状态名称
        /// </summary>
        public string tempStatusName
        {
            get { return !string.IsNullOrEmpty(_tempStatusName) ? _tempStatusName : ""; }
            set { _tempStatusName = value; }
        }

        /// <summary>
        /// 获取或设置模板匹配条件
        /// </summary>
        public string tempRightType
        {
            // tempRightType, tempRightRange and rightRangeName are independent strings; no code
            // here checks that the range name matches the range.
            get { return !string.IsNullOrEmpty(_tempRightType) ? _tempRightType : ""; }
            set { _tempRightType = value; }
        }

        /// <summary>
        /// 获取或设置模板适用范围
        /// </summary>
        public string tempRightRange
        {
            get { return !string.IsNullOrEmpty(_tempRightRange) ? _tempRightRange : ""; }
            set { _tempRightRange = value; }
        }

        /// <summary>
        /// 获取或设置模板使用期限
        /// </summary>
        public string tempDealDate
        {
            // Stored as text; no date parsing or range check happens here.
            get { return !string.IsNullOrEmpty(_tempDealDate) ? _tempDealDate : ""; }
            set { _tempDealDate = value; }
        }

        /// <summary>
        /// 获取或设置业务类型1
        /// </summary>
        public string categoryCode1
        {
            // categoryCode1 and categoryCode2 each have their own name property, which is filled
            // only by whatever code assigns it.
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }

        /// <summary>
        /// 获取或设置业务类型名称1
        /// </summary>
        public string categoryCode1Name
        {
            get { return !string.IsNullOrEmpty(_categoryCode1Name) ? _categoryCode1Name : ""; }
            set { _categoryCode1Name = value; }
        }

        /// <summary>
        /// 获取或设置业务类型2
        /// </summary>
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }

        /// <summary>
        /// 获取或设置业务类型名称2
        /// </summary>
        public string categoryCode2Name
        {
            get { return !string.IsNullOrEmpty(_categoryCode2Name) ? _categoryCode2Name : ""; }
            set { _categoryCode2Name = value; }
        }

        /// <summary>
        /// 获取或设置查询条件
        /// </summary>
        public string queryText
        {
            // The query text is held verbatim; this class neither builds nor interprets it.
            get { return !string.IsNullOrEmpty(_queryText) ? _queryText : ""; }
            set { _queryText = value; }
        }

        /// <summary>
        /// 获取或设置适用范围名称
        /// </summary>
        public string rightRangeName
        {
            get { return !string.IsNullOrEmpty(_rightRangeName) ? _rightRangeName : ""; }
            set { _rightRangeName = value; }
        }

        /// <summary>
        /// 获取或设置流程起始时间
        /// </summary>
        public string flowStartTime
        {
            // Start and end times are plain strings; nothing here checks that either is a valid
            // time or that the end follows the start.
            get { return !string.IsNullOrEmpty(_flowStartTime) ? _flowStartTime : ""; }
            set { _flowStartTime = value; }
        }

        /// <summary>
        /// 获取或设置流程结束时间
        /// </summary>
        public string flowEndTime
        {
            get { return !string.IsNullOrEmpty(_flowEndTime) ? _flowEndTime : ""; }
            set { _flowEndTime = value; }
        }

        /// <summary>
        /// Initialized to an empty list, so msFlowNodeList is non-null until a caller assigns null
        /// through the setter.
        /// </summary>
        private System.Collections.Generic.List<MsFlowNode> _msFlowNodeList = new System.Collections.Generic.List<MsFlowNode>();

        /// <summary>
        /// 获取或设置结点对象列表
        /// </summary>
        public System.Collections.Generic.List<MsFlowNode> msFlowNodeList
        {
            // Returns the list itself, so nodes added by callers are held by this object and seen
            // by every later reader.
            get { return _msFlowNodeList; }
            // Replaces the whole list; this object no longer refers to the old one.
            set { _msFlowNodeList = value; }
        }

        /// <summary>
        /// 获取或设置序列号220
        /// </summary>
        public string str220
        {
            // The str220 to str260 properties are generic string slots with the same empty-string
            // behaviour; this class attaches no meaning to them.
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        /// <summary>
        /// 获取或设置序列号230
        /// </summary>
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        /// <summary>
        /// 获取或设置序列号240
        /// </summary>
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }

        /// <summary>
        /// 获取或设置序列号250
        /// </summary>
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }

        /// <summary>
        /// 获取或设置序列号260
        /// </summary>
        public string str260
        {
            // Last of the spare slots; like the others, it is publicly settable and never read
            // inside this class.
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }
    }
}
