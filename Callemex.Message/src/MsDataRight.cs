/*
 * Carries one data-permission record as plain strings, mostly codes paired with display names:
 * type and type name, product line and its name, validity flag and its name, and two category
 * codes with their names. Each backing field sits just above its property. Each setter stores the
 * value as given, and each getter returns "" for null or empty, so no getter here returns null.
 * Nothing parses the values or checks that a code and its name agree; keeping each pair consistent
 * is left to whoever fills the object.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 数据权限
    /// </summary>
    public class MsDataRight : MsBase
    {
        #region 数据权限
        /// <summary>
        /// Starts null; reading dataRightId before any assignment yields "".
        /// </summary>
        private string _dataRightId;

        /// <summary>
        /// ID
        /// </summary>
        public string dataRightId
        {
            get { return !string.IsNullOrEmpty(_dataRightId) ? _dataRightId : ""; }
            set { _dataRightId = value; }
        }
        private string _dataRightCode;

        /// <summary>
        /// 数据权限编码
        /// </summary>
        public string dataRightCode
        {
            get { return !string.IsNullOrEmpty(_dataRightCode) ? _dataRightCode : ""; }
            set { _dataRightCode = value; }
        }
        private string _dataRightCodeName;

        /// <summary>
        /// 数据编码名称
        /// </summary>
        public string dataRightCodeName
        {
            get { return !string.IsNullOrEmpty(_dataRightCodeName) ? _dataRightCodeName : ""; }
            set { _dataRightCodeName = value; }
        }
        /// <summary>
        /// The code and name halves are separate fields. Setting dataRightType leaves
        /// dataRightTypeName unchanged, so an old name can remain beside a new type.
        /// </summary>
        private string _dataRightType;

        /// <summary>
        /// 数据权限类型
        /// </summary>
        public string dataRightType
        {
            get { return !string.IsNullOrEmpty(_dataRightType) ? _dataRightType : ""; }
            set { _dataRightType = value; }
        }
        private string _dataRightTypeName;

        /// <summary>
        /// 数据权限类型名称
        /// </summary>
        public string dataRightTypeName
        {
            get { return !string.IsNullOrEmpty(_dataRightTypeName) ? _dataRightTypeName : ""; }
            set { _dataRightTypeName = value; }
        }
        /// <summary>
        /// Any assigned string comes back as-is. "" is returned both when the result was never set
        /// and when it was set to "".
        /// </summary>
        private string _rightResult;

        /// <summary>
        /// 结果
        /// </summary>
        public string rightResult
        {
            get { return !string.IsNullOrEmpty(_rightResult) ? _rightResult : ""; }
            set { _rightResult = value; }
        }
        /// <summary>
        /// Holds the page identifier as free text. Lookups that match on it compare exact strings,
        /// so case or spacing differences make two values unequal.
        /// </summary>
        private string _selectRightPage;

        /// <summary>
        /// 做数据权限的页面
        /// </summary>
        public string selectRightPage
        {
            get { return !string.IsNullOrEmpty(_selectRightPage) ? _selectRightPage : ""; }
            set { _selectRightPage = value; }
        }
        private string _productLine;

        /// <summary>
        /// 产品大类
        /// </summary>
        public string productLine
        {
            get { return !string.IsNullOrEmpty(_productLine) ? _productLine : ""; }
            set { _productLine = value; }
        }
        private string _productLineName;

        /// <summary>
        /// 产品大类名称
        /// </summary>
        public string productLineName
        {
            get { return !string.IsNullOrEmpty(_productLineName) ? _productLineName : ""; }
            set { _productLineName = value; }
        }
        /// <summary>
        /// Stored as text, not a bool, so any validity test must compare strings. A null flag reads
        /// as "", the same as a flag explicitly set to "".
        /// </summary>
        private string _valideFlag;

        /// <summary>
        /// 有效标示
        /// </summary>
        public string valideFlag
        {
            get { return !string.IsNullOrEmpty(_valideFlag) ? _valideFlag : ""; }
            set { _valideFlag = value; }
        }
        private string _valideFlagName;

        /// <summary>
        /// 有效标示名称
        /// </summary>
        public string valideFlagName
        {
            get { return !string.IsNullOrEmpty(_valideFlagName) ? _valideFlagName : ""; }
            set { _valideFlagName = value; }
        }
        /// <summary>
        /// The order value is a string, so sorting on it compares text: "10" sorts before "9"
        /// unless it is parsed first.
        /// </summary>
        private string _sequence;

        /// <summary>
        /// 顺序
        /// </summary>
        public string sequence
        {
            get { return !string.IsNullOrEmpty(_sequence) ? _sequence : ""; }
            set { _sequence = value; }
        }
        /// <summary>
        /// remark1 and remark2 are independent; setting one does not fill or clear the other.
        /// </summary>
        private string _remark1;

        /// <summary>
        /// 强制类型1
        /// </summary>
        public string remark1
        {
            get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; }
            set { _remark1 = value; }
        }
        private string _remark2;

        /// <summary>
        /// 强制类型名称
        /// </summary>
        public string remark2
        {
            get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; }
            set { _remark2 = value; }
        }
        /// <summary>
        /// categoryCode1 and categoryCode2 are independent fields; nothing here requires the second
        /// to belong to the first.
        /// </summary>
        private string _categoryCode1;

        /// <summary>
        /// 产品种类
        /// </summary>
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }
        private string _categoryCode2;

        /// <summary>
        /// 产品类型
        /// </summary>
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }
        private string _categoryCodeName1;

        /// <summary>
        /// 产品种类名称
        /// </summary>
        public string categoryCodeName1
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName1) ? _categoryCodeName1 : ""; }
            set { _categoryCodeName1 = value; }
        }
        private string _categoryCodeName2;

        /// <summary>
        /// 产品类型名称
        /// </summary>
        public string categoryCodeName2
        {
            get { return !string.IsNullOrEmpty(_categoryCodeName2) ? _categoryCodeName2 : ""; }
            set { _categoryCodeName2 = value; }
        }
        /// <summary>
        /// str130, str140 and str150 follow the same rule as the named properties: a null or empty
        /// value reads as "".
        /// </summary>
        private string _str130;

        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        private string _str140;

        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        private string _str150;

        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }
        #endregion
    }
}
