/*
 * Represents one dictionary entry as strings: identity, type code, item code, name and value,
 * status and order, two remarks, five category code/name pairs, a selection flag and five spare
 * strings. It derives from MsBase, so it also carries menuId, rangType and dataRightNum, which
 * default to "0", and the ten baseMeno strings. Each property lists set before get but behaves
 * like the others in this namespace: the getter turns a null or empty field into "", and the
 * setter stores the raw value.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 字典实体类
    /// </summary>
    public class MsDict : MsBase
    {
        #region Model
        /// <summary>
        /// All backing fields start null and are written only through their properties.
        /// </summary>
        private string _dicId;
        private string _dicTypeCode;
        private string _engCode;
        private string _dicName;
        private string _dicValue;
        private string _status;
        private string _order;
        private string _remark1;
        private string _remark2;
        private string _categoryCode1;
        private string _categoryCode1Name;
        private string _categoryCode2;
        private string _categoryCode2Name;
        private string _selectedFlag;
        private string _categoryCode3;
        private string _categoryCode3Name;
        private string _categoryCode4;
        private string _categoryCode4Name;
        private string _categoryCode5;
        private string _categoryCode5Name;
        private string _string1;
        private string _string2;
        private string _string3;
        private string _string4;
        private string _string5;
        /// <summary>
        /// 字典ID
        /// </summary>
        public string dicId
        {
            set { _dicId = value; }
            // An entry whose id was never set reads as "", the same as one set to "".
            get { return !string.IsNullOrEmpty(_dicId) ? _dicId : ""; }
        }
        /// <summary>
        /// 字典类型编码
        /// </summary>
        public string dicTypeCode
        {
            set { _dicTypeCode = value; }
            // Holds the type code as given; the class neither validates it nor links it to other
            // entries.
            get { return !string.IsNullOrEmpty(_dicTypeCode) ? _dicTypeCode : ""; }
        }
        /// <summary>
        /// 字典项编码
        /// </summary>
        public string engCode
        {
            set { _engCode = value; }
            get { return !string.IsNullOrEmpty(_engCode) ? _engCode : ""; }
        }
        /// <summary>
        /// 字典项名称
        /// </summary>
        public string dicName
        {
            set { _dicName = value; }
            get { return !string.IsNullOrEmpty(_dicName) ? _dicName : ""; }
        }
        /// <summary>
        /// 字典项值
        /// </summary>
        public string dicValue
        {
            set { _dicValue = value; }
            // Kept apart from dicName and engCode; an entry may hold a value different from both,
            // and no getter falls back from one to another.
            get { return !string.IsNullOrEmpty(_dicValue) ? _dicValue : ""; }
        }
        /// <summary>
        /// 状态(0已注销 1启用)
        /// </summary>
        public string status
        {
            set { _status = value; }
            // Stored as text, so a test for an active entry must compare with the string "1"
            // rather than a number; an unset status reads as "", which matches neither listed
            // value.
            get { return !string.IsNullOrEmpty(_status) ? _status : ""; }
        }
        /// <summary>
        /// 排序号/显示顺序
        /// </summary>
        public string order
        {
            set { _order = value; }
            // Held as a string, so sorting entries by order compares text and "10" sorts before
            // "2"; parse to a number first for display order.
            get { return !string.IsNullOrEmpty(_order) ? _order : ""; }
        }
        /// <summary>
        /// 备用1
        /// </summary>
        public string remark1
        {
            set { _remark1 = value; }
            // The remarks are spare text with no rule applied here.
            get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; }
        }
        /// <summary>
        /// 备用2
        /// </summary>
        public string remark2
        {
            set { _remark2 = value; }
            get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; }
        }
        /// <summary>
        /// 机构编码
        /// </summary>
        public string categoryCode1
        {
            set { _categoryCode1 = value; }
            // Each categoryCodeN has a matching categoryCodeNName; setting one never updates the
            // other, so a caller filling codes must fill the names too to keep them aligned.
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
        }
        /// <summary>
        /// 机构名称
        /// </summary>
        public string categoryCode1Name
        {
            set { _categoryCode1Name = value; }
            get { return !string.IsNullOrEmpty(_categoryCode1Name) ? _categoryCode1Name : ""; }
        }
        /// <summary>
        /// 岗位编码
        /// </summary>
        public string categoryCode2
        {
            set { _categoryCode2 = value; }
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
        }
        /// <summary>
        /// 岗位名称
        /// </summary>
        public string categoryCode2Name
        {
            set { _categoryCode2Name = value; }
            get { return !string.IsNullOrEmpty(_categoryCode2Name) ? _categoryCode2Name : ""; }
        }
        /// <summary>
        /// 是否参与授权
        /// </summary>
        public string selectedFlag
        {
            set { _selectedFlag = value; }
            // A free-form flag; nothing in the class limits its values or ties it to status.
            get { return !string.IsNullOrEmpty(_selectedFlag) ? _selectedFlag : ""; }
        }
        /// <summary>
        /// categoryCode3
        /// </summary>
        public string categoryCode3
        {
            set { _categoryCode3 = value; }
            // Pairs three to five have no fixed meaning in this class, unlike pairs one and two,
            // whose summaries name an organisation and a post.
            get { return !string.IsNullOrEmpty(_categoryCode3) ? _categoryCode3 : ""; }
        }
        /// <summary>
        /// 类别名称3
        /// </summary>
        public string categoryCode3Name
        {
            set { _categoryCode3Name = value; }
            get { return !string.IsNullOrEmpty(_categoryCode3Name) ? _categoryCode3Name : ""; }
        }
        /// <summary>
        /// categoryCode4
        /// </summary>
        public string categoryCode4
        {
            set { _categoryCode4 = value; }
            get { return !string.IsNullOrEmpty(_categoryCode4) ? _categoryCode4 : ""; }
        }
        /// <summary>
        /// 类别名称4
        /// </summary>
        public string categoryCode4Name
        {
            set { _categoryCode4Name = value; }
            get { return !string.IsNullOrEmpty(_categoryCode4Name) ? _categoryCode4Name : ""; }
        }
        /// <summary>
        /// categoryCode5
        /// </summary>
        public string categoryCode5
        {
            set { _categoryCode5 = value; }
            get { return !string.IsNullOrEmpty(_categoryCode5) ? _categoryCode5 : ""; }
        }
        /// <summary>
        /// 类别名称5
        /// </summary>
        public string categoryCode5Name
        {
            set { _categoryCode5Name = value; }
            get { return !string.IsNullOrEmpty(_categoryCode5Name) ? _categoryCode5Name : ""; }
        }
        /// <summary>
        /// string1
        /// </summary>
        public string string1
        {
            set { _string1 = value; }
            // Spare strings one to five follow the same empty-string getter, and this class never
            // reads them.
            get { return !string.IsNullOrEmpty(_string1) ? _string1 : ""; }
        }
        /// <summary>
        /// string2
        /// </summary>
        public string string2
        {
            set { _string2 = value; }
            get { return !string.IsNullOrEmpty(_string2) ? _string2 : ""; }
        }
        /// <summary>
        /// string3
        /// </summary>
        public string string3
        {
            set { _string3 = value; }
            get { return !string.IsNullOrEmpty(_string3) ? _string3 : ""; }
        }
        /// <summary>
        /// string4
        /// </summary>
        public string string4
        {
            set { _string4 = value; }
            get { return !string.IsNullOrEmpty(_string4) ? _string4 : ""; }
        }
        /// <summary>
        /// string5
        /// </summary>
        public string string5
        {
            set { _string5 = value; }
            get { return !string.IsNullOrEmpty(_string5) ? _string5 : ""; }
        }
        #endregion Model
    }

}
