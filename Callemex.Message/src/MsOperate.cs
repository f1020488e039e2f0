/*
 * Represents one operation definition as string properties over private fields, each getter
 * returning "" when its field is null or empty and each setter storing the value unchanged. Codes
 * such as functionId, operateType and valideFlag sit beside separate name fields that are never
 * derived from them, and the ordering value sequence is text rather than a number. The class
 * extends MsBase and adds only these accessors.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 工序定义实体类
    /// </summary>
    public class MsOperate : MsBase
    {
        /// <summary>
        /// Assigns nothing, so a new instance reads as all "" values.
        /// </summary>
        public MsOperate()
        { }
        #region Model
        /// <summary>
        /// Backing fields start null; the getters turn that into "".
        /// </summary>
        private string _operateId;
        private string _functionId;
        private string _functionName;
        private string _operateName;
        private string _operateType;
        private string _operateTypeName;
        private string _valideFlag;
        private string _valideFlagName;
        private string _sequence;
        private string _remark1;
        private string _remark2;
        private string _categoryCode1;
        private string _categoryCode2;
        private string _categoryCodeName1;
        private string _categoryCodeName2;
        private string _str110;
        private string _str120;
        private string _str130;
        /// <summary>
        /// 工序主键
        /// </summary>
        public string operateId
        {
            set { _operateId = value; }
            // Example: operateId = null gives ""; operateId = "OP1" gives "OP1"; a whitespace-only
            // value is returned unchanged.
            get { return (!string.IsNullOrEmpty(_operateId)) ? _operateId : ""; }
        }
        /// <summary>
        /// 功能键
        /// </summary>
        public string functionId
        {
            set { _functionId = value; }
            // functionId and functionName are separate fields; setting one never updates the
            // other.
            get { return (!string.IsNullOrEmpty(_functionId)) ? _functionId : ""; }
        }
        public string functionName
        {
            set { _functionName = value; }
            get { return (!string.IsNullOrEmpty(_functionName)) ? _functionName : ""; }
        }
        /// <summary>
        /// 工序类型
        /// </summary>
        public string operateType
        {
            set { _operateType = value; }
            // Paired with operateTypeName, which must be kept in step by the caller if they are to
            // agree.
            get { return (!string.IsNullOrEmpty(_operateType)) ? _operateType : ""; }
        }
        public string operateTypeName
        {
            set { _operateTypeName = value; }
            get { return (!string.IsNullOrEmpty(_operateTypeName)) ? _operateTypeName : ""; }
        }
        /// <summary>
        /// 工序名称
        /// </summary>
        public string operateName
        {
            set { _operateName = value; }
            get { return (!string.IsNullOrEmpty(_operateName)) ? _operateName : ""; }
        }
        /// <summary>
        /// 有效标示
        /// </summary>
        public string valideFlag
        {
            set { _valideFlag = value; }
            // A string flag, so any value is stored as is and unset reads as ""; callers compare
            // it as text.
            get { return (!string.IsNullOrEmpty(_valideFlag)) ? _valideFlag : ""; }
        }
        public string valideFlagName
        {
            set { _valideFlagName = value; }
            get { return (!string.IsNullOrEmpty(_valideFlagName)) ? _valideFlagName : ""; }
        }
        /// <summary>
        /// 排序号
        /// </summary>
        public string sequence
        {
            set { _sequence = value; }
            // Sorting by this string is textual, so "10" precedes "2" under ordinal comparison
            // unless a caller parses it.
            get { return (!string.IsNullOrEmpty(_sequence)) ? _sequence : ""; }
        }
        public string remark1
        {
            set { _remark1 = value; }
            get { return (!string.IsNullOrEmpty(_remark1)) ? _remark1 : ""; }
        }
        /// <summary>
        /// 客户端路径
        /// </summary>
        public string remark2
        {
            set { _remark2 = value; }
            // Stored as text with no path checks of any kind.
            get { return (!string.IsNullOrEmpty(_remark2)) ? _remark2 : ""; }
        }
        public string categoryCode1
        {
            set { _categoryCode1 = value; }
            get { return (!string.IsNullOrEmpty(_categoryCode1)) ? _categoryCode1 : ""; }
        }
        public string categoryCode2
        {
            set { _categoryCode2 = value; }
            get { return (!string.IsNullOrEmpty(_categoryCode2)) ? _categoryCode2 : ""; }
        }
        /// <summary>
        /// Paired with categoryCode1; note the name order here is categoryCodeName1, unlike
        /// categoryCode1Name in MsCodeRule, so mapping code that matches property names must use
        /// the exact spelling.
        /// </summary>
        public string categoryCodeName1
        {
            set { _categoryCodeName1 = value; }
            get { return (!string.IsNullOrEmpty(_categoryCodeName1)) ? _categoryCodeName1 : ""; }
        }
        public string categoryCodeName2
        {
            set { _categoryCodeName2 = value; }
            get { return (!string.IsNullOrEmpty(_categoryCodeName2)) ? _categoryCodeName2 : ""; }
        }
        /// <summary>
        /// str110 to str130 have no role assigned in this class and follow the same null-to-""
        /// rule.
        /// </summary>
        public string str110
        {
            set { _str110 = value; }
            get { return (!string.IsNullOrEmpty(_str110)) ? _str110 : ""; }
        }
        public string str120
        {
            set { _str120 = value; }
            get { return (!string.IsNullOrEmpty(_str120)) ? _str120 : ""; }
        }
        public string str130
        {
            set { _str130 = value; }
            get { return (!string.IsNullOrEmpty(_str130)) ? _str130 : ""; }
        }

        #endregion Model
    }
}
