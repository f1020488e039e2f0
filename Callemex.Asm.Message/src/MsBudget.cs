
/*
 * Carries one budget registration record as flat string properties on top of the members inherited
 * from MsAssetBase. These cover identity and code, department, handler and handling department, a
 * time window, a workflow link, state, five extension type codes with display names, the record
 * maker, and five spare memo fields. Every string getter returns "" in place of a null or empty
 * backing field, and every setter stores its value unchanged, so nothing is trimmed, parsed or
 * checked here. Display names such as budgetStateName and the typeCodeNName properties sit beside
 * the ids they describe, but nothing in this class keeps each pair in step.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 预算登记
    /// </summary>
    public class MsBudget : MsAssetBase
    {
        /// <summary>
        /// Leaves every backing field null; each property still reads as "" until it is set.
        /// </summary>
        public MsBudget() { }

        /// <summary>
        /// 预算状态
        /// </summary>
        public string budgetStateName
        {
            // Reads "" rather than null when unset, so callers can compare or concatenate the
            // display state without a null check; it is not derived from budgetState and must be
            // filled separately.
            get { return string.IsNullOrEmpty(_budgetStateName) ? "" : _budgetStateName; }
            set { _budgetStateName = value; }
        }
        public string budgetType
        {
            // The backing field notes two kinds, a budget plan and an annual budget plan, but any
            // string is accepted here, and an unset type reads as "".
            get { return string.IsNullOrEmpty(_budgetType) ? "" : _budgetType; }
            set { _budgetType = value; }
        }
        /// <summary>
        /// 制单人名称
        /// </summary>
        public string madeUserName
        {
            get { return string.IsNullOrEmpty(_madeUserName) ? "" : _madeUserName; }
            set { _madeUserName = value; }
        }
        public string typeCode1
        {
            // The five typeCodeN slots are independent extension fields; setting one does not
            // touch its typeCodeNName partner, which is stored separately.
            get { return string.IsNullOrEmpty(_typeCode1) ? "" : _typeCode1; }
            set { _typeCode1 = value; }
        }
        public string typeCode2
        {
            get { return string.IsNullOrEmpty(_typeCode2) ? "" : _typeCode2; }
            set { _typeCode2 = value; }
        }
        public string typeCode3
        {
            get { return string.IsNullOrEmpty(_typeCode3) ? "" : _typeCode3; }
            set { _typeCode3 = value; }
        }
        public string typeCode4
        {
            get { return string.IsNullOrEmpty(_typeCode4) ? "" : _typeCode4; }
            set { _typeCode4 = value; }
        }
        public string typeCode5
        {
            get { return string.IsNullOrEmpty(_typeCode5) ? "" : _typeCode5; }
            set { _typeCode5 = value; }
        }
        /// <summary>
        /// 扩展字段1
        /// </summary>
        public string typeCode1Name
        {
            // Display name for typeCode1; a caller that changes the code must update this name
            // too, because the getter only echoes what was stored.
            get { return string.IsNullOrEmpty(_typeCode1Name) ? "" : _typeCode1Name; }
            set { _typeCode1Name = value; }
        }
        public string typeCode2Name
        {
            get { return string.IsNullOrEmpty(_typeCode2Name) ? "" : _typeCode2Name; }
            set { _typeCode2Name = value; }
        }
        public string typeCode3Name
        {
            get { return string.IsNullOrEmpty(_typeCode3Name) ? "" : _typeCode3Name; }
            set { _typeCode3Name = value; }
        }
        public string typeCode4Name
        {
            get { return string.IsNullOrEmpty(_typeCode4Name) ? "" : _typeCode4Name; }
            set { _typeCode4Name = value; }
        }
        public string typeCode5Name
        {
            get { return string.IsNullOrEmpty(_typeCode5Name) ? "" : _typeCode5Name; }
            set { _typeCode5Name = value; }
        }
        /// <summary>
        /// 经办部门ID
        /// </summary>
        public string jbrDeptId
        {
            // The handling department id; jbrDeptName below holds its display name, which is
            // stored separately.
            get { return string.IsNullOrEmpty(_jbrDeptId) ? "" : _jbrDeptId; }
            set { _jbrDeptId = value;}
        }
        public string jbrDeptName
        {
            get { return string.IsNullOrEmpty(_jbrDeptName) ? "" : _jbrDeptName; }
            set { _jbrDeptName = value; }
        }
        public string isCheck
        {
            // A string flag for whether the budget has been reviewed; no set of allowed values is
            // defined here, and an unset flag reads as "" rather than as false.
            get { return string.IsNullOrEmpty(_isCheck) ? "" : _isCheck; }
            set { _isCheck = value; }
        }
        public string jbrUserName
        {
            get { return string.IsNullOrEmpty(_jbrUserName) ? "" : _jbrUserName; }
            set { _jbrUserName = value; }
        }
        /// <summary>
        /// 经办人ID
        /// </summary>
        public string jbrUserId
        {
            get { return string.IsNullOrEmpty(_jbrUserId) ? "" : _jbrUserId; }
            set { _jbrUserId = value; }
        }
        public string endTime
        {
            // The end of the purchase-request window is kept as text; nothing parses it or checks
            // it against beginTime, so an end earlier than the beginning is stored as is.
            get { return string.IsNullOrEmpty(_endTime) ? "" : _endTime; }
            set { _endTime = value; }
        }
        public string beginTime
        {
            get { return string.IsNullOrEmpty(_beginTime) ? "" : _beginTime; }
            set { _beginTime = value; }
        }
        public string workflowId
        {
            // Links the budget to a workflow only by id; because of the empty-string fallback, an
            // unlinked budget reports "" rather than null.
            get { return string.IsNullOrEmpty(_workflowId) ? "" : _workflowId; }
            set { _workflowId = value; }
        }
        /// <summary>
        /// 预算状态
        /// </summary>
        public string budgetState
        {
            // The raw state value; budgetStateName holds its readable form.
            get { return string.IsNullOrEmpty(_budgetState) ? "" : _budgetState; }
            set { _budgetState = value; }
        }
        /// <summary>
        /// 预算描述
        /// </summary>
        public string budgetDes
        {
            get { return string.IsNullOrEmpty(_budgetDes) ? "" : _budgetDes; }
            set { _budgetDes = value; }
        }
        /// <summary>
        /// 预算名称
        /// </summary>
        public string budgetName
        {
            get { return string.IsNullOrEmpty(_budgetName) ? "" : _budgetName; }
            set { _budgetName = value; }
        }
        /// <summary>
        /// 预算ID
        /// </summary>
        public string budgetId
        {
            get { return string.IsNullOrEmpty(_budgetId) ? "" : _budgetId; }
            set { _budgetId = value; }
        }
        /// <summary>
        /// 预算编号
        /// </summary>
        public string budgetCode
        {
            get { return string.IsNullOrEmpty(_budgetCode) ? "" : _budgetCode; }
            set { _budgetCode = value; }
        }
        /// <summary>
        /// 预算部门ID
        /// </summary>
        public string budgetDeptId
        {
            get { return string.IsNullOrEmpty(_budgetDeptId) ? "" : _budgetDeptId; }
            set { _budgetDeptId = value; }
        }
        /// <summary>
        /// 预算部门名称
        /// </summary>
        public string budgetDeptName
        {
            get { return string.IsNullOrEmpty(_budgetDeptName) ? "" : _budgetDeptName; }
            set { _budgetDeptName = value; }
        }
        /// <summary>
        /// 制单人
        /// </summary>
        public string madeUser
        {
            get { return string.IsNullOrEmpty(_madeUser) ? "" : _madeUser; }
            set { _madeUser = value; }
        }
        /// <summary>
        /// 制单时间
        /// </summary>
        public string madeTime
        {
            // The making time is a string like the other times, so its format is whatever the
            // writer used.
            get { return string.IsNullOrEmpty(_madeTime) ? "" : _madeTime; }
            set { _madeTime = value; }
        }
        /// <summary>
        /// 备用1
        /// </summary>
        public string memo1
        {
            // memo1 to memo5 are spare fields with no fixed meaning in this class; each reads as
            // "" when unset.
            get { return string.IsNullOrEmpty(_memo1) ? "" : _memo1; }
            set { _memo1 = value; }
        }
        /// <summary>
        /// 备用2
        /// </summary>
        public string memo2
        {
            get { return string.IsNullOrEmpty(_memo2) ? "" : _memo2; }
            set { _memo2 = value; }
        }
        /// <summary>
        /// 备用3
        /// </summary>
        public string memo3
        {
            get { return string.IsNullOrEmpty(_memo3) ? "" : _memo3; }
            set { _memo3 = value; }
        }
        /// <summary>
        /// 备用4
        /// </summary>
        public string memo4
        {
            get { return string.IsNullOrEmpty(_memo4) ? "" : _memo4; }
            set { _memo4 = value; }
        }
        /// <summary>
        /// 备用5
        /// </summary>
        public string memo5
        {
            get { return string.IsNullOrEmpty(_memo5) ? "" : _memo5; }
            set { _memo5 = value; }
        }

         #region -----私有成员----
            /// <summary>
            /// Backing fields are grouped as core budget data, then extension fields, then spare
            /// fields; none has an initializer, so each starts as null and its getter turns that
            /// into "".
            /// </summary>
            private string _budgetId;//预算ID
            private string _budgetCode;//预算编号
            private string _budgetType; //预算类型 分预算计划和年度预算计划
            private string _budgetName;//预算名称
            private string _budgetDeptId;//预算部门ID
            private string _budgetDeptName;//预算部门名称
            private string _budgetDes;//预算描述
            private string _budgetState;//预算状态
            private string _beginTime; //申购开始时间
            private string _endTime; //申购结束时间
            private string _jbrUserId;//经办人ID
            private string _jbrUserName;//经办人姓名
            private string _workflowId;//工作流程ID
            private string _isCheck; //用于判断预算是否被审核过。
            private string _jbrDeptId; //经办部门ID
            private string _jbrDeptName; //经办部门
            //以下为扩展字段
            private string _typeCode1;
            private string _typeCode2;
            private string _typeCode3;
            private string _typeCode4;
            private string _typeCode5;
            private string _madeUserName; 
            private string _budgetStateName;
            private string _typeCode1Name;
            private string _typeCode2Name;
            private string _typeCode3Name;
            private string _typeCode4Name;
            private string _typeCode5Name;
            //以下为备用字段
            private string _madeUser;//制单人
            private string _madeTime;//制单时间
            private string _memo1;
            private string _memo2;
            private string _memo3;
            private string _memo4;
            private string _memo5;
         #endregion

    }
}
