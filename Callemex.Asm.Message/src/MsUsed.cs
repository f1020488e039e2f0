
/*
 * Describes one asset requisition record on top of MsAssetBase. It holds its id and document
 * number, workflow id, use type, count and description, the registering user and department, the
 * current user and date, spare memo and strN fields, basic asset name, id and code, and one
 * related MsUsedRel. String getters return "" for a null or empty field while setters store values
 * unchanged. The usedRel getter has no such fallback and returns null until a value is assigned.
 */
namespace Callemex.Asm.Message
{
    public class MsUsed : MsAssetBase
    {
        public MsUsed() { }

        public MsUsedRel usedRel
        {
            // A single related object rather than a list; the getter returns the stored reference
            // itself, so changes made through it show on this record.
            set { _usedRel = value; }
            get { return _usedRel; }
        }
        /// <summary>
        /// 资产名称
        /// </summary>
        public string assetName
        {
            // Asset name, id and code are plain strings set independently of usedRel; nothing here
            // checks them against each other.
            get { return string.IsNullOrEmpty(_assetName) ? "" : _assetName; }
            set { _assetName = value; }
        }
        public string assetId
        {
            get { return string.IsNullOrEmpty(_assetId) ? "" : _assetId; }
            set { _assetId = value; }
        }
        public string assetCode
        {
            get { return string.IsNullOrEmpty(_assetCode) ? "" : _assetCode; }
            set { _assetCode = value; }
        }
        /// <summary>
        /// 领用人名称
        /// </summary>
        public string currentUserName
        {
            // Display name for currentUser; it is stored separately, so changing currentUser does
            // not update it.
            get { return string.IsNullOrEmpty(_currentUserName) ? "" : _currentUserName; }
            set { _currentUserName = value; }
        }
        /// <summary>
        /// 领用单位
        /// </summary>
        public string regDeptName
        {
            get { return string.IsNullOrEmpty(_regDeptName) ? "" : _regDeptName; }
            set { _regDeptName = value; }
        }
        /// <summary>
        /// 登记人名称
        /// </summary>
        public string regUserName
        {
            get { return string.IsNullOrEmpty(_regUserName) ? "" : _regUserName; }
            set { _regUserName = value; }
        }

        /// <summary>
        /// 备注信息3
        /// </summary>
        public string memo3
        {
            get { return string.IsNullOrEmpty(_memo3) ? "" : _memo3; }
            set { _memo3 = value; }
        }
        /// <summary>
        /// 备注信息2
        /// </summary>
        public string memo2
        {
            get { return string.IsNullOrEmpty(_memo2) ? "" : _memo2; }
            set { _memo2 = value; }
        }
        /// <summary>
        /// 备注信息1
        /// </summary>
        public string memo1
        {
            get { return string.IsNullOrEmpty(_memo1) ? "" : _memo1; }
            set { _memo1 = value; }
        }
        public string str140
        {
            // str140 and str150 are spare slots with no meaning fixed in this class.
            set { _str140 = value; }
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
        }
        public string str150
        {
            set { _str150 = value; }
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
        }
        /// <summary>
        /// 使用日期
        /// </summary>
        public string currentTime
        {
            // The use date is text; no format, and no ordering against regTime, is enforced.
            get { return string.IsNullOrEmpty(_currentTime) ? "" : _currentTime; }
            set { _currentTime = value; }
        }
        /// <summary>
        /// 领用人ID
        /// </summary>
        public string currentUser
        {
            get { return string.IsNullOrEmpty(_currentUser) ? "" : _currentUser; }
            set { _currentUser = value; }
        }
        /// <summary>
        /// 使用情况
        /// </summary>
        public string usedDes
        {
            get { return string.IsNullOrEmpty(_usedDes) ? "" : _usedDes; }
            set { _usedDes = value; }
        }
        /// <summary>
        /// 领用单位Id
        /// </summary>
        public string regDept
        {
            get { return string.IsNullOrEmpty(_regDept) ? "" : _regDept; }
            set { _regDept = value; }
        }
        /// <summary>
        /// 登记人ID
        /// </summary>
        public string regUser
        {
            get { return string.IsNullOrEmpty(_regUser) ? "" : _regUser; }
            set { _regUser = value; }
        }
        /// <summary>
        /// 登记时间
        /// </summary>
        public string regTime
        {
            get { return string.IsNullOrEmpty(_regTime) ? "" : _regTime; }
            set { _regTime = value; }
        }
        /// <summary>
        /// 使用量
        /// </summary>
        public string usedCount
        {
            // Kept as a string, so a count is neither parsed nor range-checked here; a non-numeric
            // or negative value is stored as given, and an unset count reads as "" rather than 0.
            get { return string.IsNullOrEmpty(_usedCount) ? "" : _usedCount; }
            set { _usedCount = value; }
        }
        /// <summary>
        /// 使用类型
        /// </summary>
        public string usedType
        {
            // Any string is accepted; the backing field lists two kinds, but this setter does not
            // limit values to them.
            get { return string.IsNullOrEmpty(_usedType) ? "" : _usedType; }
            set { _usedType = value; }
        }
        /// <summary>
        /// 工作流ID
        /// </summary>
        public string flowId
        {
            get { return string.IsNullOrEmpty(_flowId) ? "" : _flowId; }
            set { _flowId = value; }
        }
        /// <summary>
        /// 单据号
        /// </summary>
        public string usedListNumber
        {
            get { return string.IsNullOrEmpty(_usedListNumber) ? "" : _usedListNumber; }
            // The document number is stored as given, and its uniqueness is not checked here.
            set { _usedListNumber = value; }
        }
        /// <summary>
        /// 资产领用ID
        /// </summary>
        public string usedId
        {
            // The requisition id; like the other ids, it is never null when read.
            get { return string.IsNullOrEmpty(_usedId) ? "" : _usedId; }
            set { _usedId = value; }
        }


        #region -----变量定义----
        /// <summary>
        /// The backing fields start as null and the getters map that to "", so from outside an
        /// unset id cannot be told apart from one deliberately set to "".
        /// </summary>
        private string _usedId;//:115516498544125         #   资产领用ID
        private string _usedListNumber;//:115516675543625  #   单据号    EAM6A28T09
        private string _flowId;//:115573035600000          #   工作流ID
        private string _usedType;//:（正常|内容质量）       #   使用类型
        private string _usedCount;//:100                 #   使用量
        private string _regTime;//:115516498544125       #   登记时间
        private string _regUser;//:115516498544127       #   登记人ID
        private string _regDept;//:115516498544128       #   领用单位Id
        private string _usedDes;//:使用情况             #   使用情况
        private string _currentUser;//:115444958985100     #   领用人ID
        private string _currentTime;    //                  #使用日期
        private string _memo1;
        private string _memo2;
        private string _memo3;
        private string _str140;
        private string _str150;
        private string _regUserName;//登记人名称
        private string _regDeptName;//领用单位
        private string _currentUserName;//领用人名称
        private string _assetName;//资产名称
        private string _assetId;//资产ID 以下为了取中心库资产的资产基本信息部分数据
        private string _assetCode;//资产CODE
        /// <summary>
        /// Unlike the string fields, this reference has no fallback and stays null until usedRel is
        /// set.
        /// </summary>
        private MsUsedRel _usedRel;
        #endregion
    }
}
