/*
 * Stores one handling opinion recorded on a workflow: the record and workflow ids, the node, the
 * result and its name, the opinion text, the time, and the handling user, department and
 * organisation as id/name pairs. It also holds three category codes, the active node name and five
 * numbered str slots, and derives from MsBase. All values are strings whose getters return "" for
 * a null or empty field. insTime in particular is text, so any date parsing or comparison happens
 * outside this class.
 */
namespace Callemex.Message
{
    /// <summary>
    /// WF_OPINION表实体类
    /// </summary>
    public class MsOpinion : MsBase
    {
        #region 变量定义
        private string _recId;
        private string _workFlowId;
        private string _tacheId;
        private string _insResult;
        private string _insResultName;
        /// <summary>
        /// The text behind opinionDesc is kept in this field; the property and field names differ,
        /// so search for opinionDesc when tracing reads and writes.
        /// </summary>
        private string _desc;
        private string _insTime;
        private string _insUserId;
        private string _insUserName;
        private string _insDeptId;
        private string _insDeptName;
        private string _insOrgId;
        private string _insOrgName;
        private string _categoryCode1;
        private string _categoryCode2;
        private string _categoryCode3;
        private string _activeTacheName;

        private string _str160;
        private string _str170;
        private string _str180;
        private string _str190;
        private string _str200;
        #endregion

        /// <summary>
        /// 构造器
        /// </summary>
        public MsOpinion() { }

        public string recId
        {
            get { return !string.IsNullOrEmpty(_recId) ? _recId : ""; }
            set { _recId = value; }
        }
        public string workFlowId
        {
            get { return !string.IsNullOrEmpty(_workFlowId) ? _workFlowId : ""; }
            set { _workFlowId = value; }
        }
        /// <summary>
        /// 节点ID
        /// </summary>
        public string tacheId
        {
            get { return !string.IsNullOrEmpty(_tacheId) ? _tacheId : ""; }
            set { _tacheId = value; }
        }
        /// <summary>
        /// 处理结果
        /// </summary>
        public string insResult
        {
            // Result code and result name are independent strings; updating one does not change
            // the other.
            get { return !string.IsNullOrEmpty(_insResult) ? _insResult : ""; }
            set { _insResult = value; }
        }
        /// <summary>
        /// 处理人签章类型
        /// </summary>
        public string insResultName
        {
            get { return !string.IsNullOrEmpty(_insResultName) ? _insResultName : ""; }
            set { _insResultName = value; }
        }
        /// <summary>
        /// 意见内容
        /// </summary>
        public string opinionDesc
        {
            // Backed by _desc; an unset opinion reads as "", so callers cannot tell an empty
            // comment from one never supplied.
            get { return !string.IsNullOrEmpty(_desc) ? _desc : ""; }
            set { _desc = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string insTime
        {
            // Because the time is a string, ordering opinions by it compares text, which matches
            // time order only if each value uses the same fixed-width format.
            get { return !string.IsNullOrEmpty(_insTime) ? _insTime : ""; }
            set { _insTime = value; }
        }
        /// <summary>
        /// 处理人ID
        /// </summary>
        public string insUserId
        {
            // User, department and organisation ids each have a separate name property; setting an
            // id never updates its name.
            get { return !string.IsNullOrEmpty(_insUserId) ? _insUserId : ""; }
            set { _insUserId = value; }
        }
        /// <summary>
        /// 处理人姓名称
        /// </summary>
        public string insUserName
        {
            get { return !string.IsNullOrEmpty(_insUserName) ? _insUserName : ""; }
            set { _insUserName = value; }
        }
        /// <summary>
        /// 处理人部门ID
        /// </summary>
        public string insDeptId
        {
            get { return !string.IsNullOrEmpty(_insDeptId) ? _insDeptId : ""; }
            set { _insDeptId = value; }
        }
        /// <summary>
        /// 处理人部门名称
        /// </summary>
        public string insDeptName
        {
            get { return !string.IsNullOrEmpty(_insDeptName) ? _insDeptName : ""; }
            set { _insDeptName = value; }
        }
        /// <summary>
        /// 处理人机构ID
        /// </summary>
        public string insOrgId
        {
            get { return !string.IsNullOrEmpty(_insOrgId) ? _insOrgId : ""; }
            set { _insOrgId = value; }
        }
        /// <summary>
        /// 处理人机构名称
        /// </summary>
        public string insOrgName
        {
            get { return !string.IsNullOrEmpty(_insOrgName) ? _insOrgName : ""; }
            set { _insOrgName = value; }
        }
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }
        public string categoryCode3
        {
            get { return !string.IsNullOrEmpty(_categoryCode3) ? _categoryCode3 : ""; }
            set { _categoryCode3 = value; }
        }
        /// <summary>
        /// 节点名称
        /// </summary>
        public string activeTacheName
        {
            // Stored on its own and not derived from tacheId.
            get { return !string.IsNullOrEmpty(_activeTacheName) ? _activeTacheName : ""; }
            set { _activeTacheName = value; }
        }

        /// <summary>
        /// 传回对接节点用户，格式：ID|姓名 多个对接节点用#进行分隔
        /// </summary>
        public string str160
        {
            // The combined text is kept as one string and this class splits nothing; a reader must
            // split on # for each node and then on | for id and name, so those characters cannot
            // appear inside an id or name without confusing the split.
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        /// <summary>
        /// 外来系统主键ID
        /// </summary>
        public string str170
        {
            // The two outside-system values are held apart from recId, and nothing here maps one
            // to the other.
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }
        /// <summary>
        /// 外来系统唯一标识
        /// </summary>
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }
        /// <summary>
        /// 手机短信发送时间
        /// </summary>
        public string str190
        {
            // Held as text like insTime, with the same caution about comparing times stored as
            // strings.
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }
        /// <summary>
        /// 统一值班中心置换目标节点
        /// </summary>
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }
    }
}
