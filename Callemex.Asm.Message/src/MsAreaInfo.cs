/*
 * Holds one area record as string properties on MsAssetBase: identifiers and codes, names, a sort
 * key, four remarks, a delete flag, five type code/name pairs and two further strings. Each getter
 * returns "" in place of a null or empty field, and each setter stores its value as given, so no
 * property ever yields null. No value is parsed, checked or linked to another here.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 区域信息表
    /// </summary>
    public class  MsAreaInfo : MsAssetBase
    {
        /// <summary>
        /// Every field is a string and stays null until its setter runs; the getters, not the
        /// fields, supply the "" default.
        /// </summary>
        private string _areaId;
        private string _areaLevelCode;
        private string _areaCode;
        private string _chineseName;
        private string _engName;
        private string _order;
        private string _remark1;
        private string _remark2;
        private string _remark3;
        private string _remark4;
        private string _isDelete;
        private string _typeCode1;
        private string _typeCode2;
        private string _typeCode3;
        private string _typeCode4;
        private string _typeCode5;
        private string _typeCodeName1;
        private string _typeCodeName2;
        private string _typeCodeName3;
        private string _typeCodeName4;
        private string _typeCodeName5;
        private string _int1;
        private string _int2;

        /// <summary>
        /// 编号
        /// </summary>
        public string areaId
        {
            get { return !string.IsNullOrEmpty(_areaId) ? _areaId : ""; }
            set { _areaId = value; }
        }
        /// <summary>
        /// 地区级别英文标识
        /// </summary>
        public string areaLevelCode
        {
            get { return !string.IsNullOrEmpty(_areaLevelCode) ? _areaLevelCode : ""; }
            set { _areaLevelCode = value; }
        }
        /// <summary>
        /// 行政区划编码
        /// </summary>
        public string areaCode
        {
            // Stored as text, so leading zeros survive. Comparing two codes is string comparison,
            // so "0110" and "110" are different values.
            get { return !string.IsNullOrEmpty(_areaCode) ? _areaCode : ""; }
            set { _areaCode = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string chineseName
        {
            get { return !string.IsNullOrEmpty(_chineseName) ? _chineseName : ""; }
            set { _chineseName = value; }
        }
        /// <summary>
        /// 拼音
        /// </summary>
        public string engName
        {
            get { return !string.IsNullOrEmpty(_engName) ? _engName : ""; }
            set { _engName = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public string order
        {
            // The sort key is a string, so ordering records by it with ordinal string comparison
            // puts "10" before "9"; numeric sorting needs a conversion first. An unset key reads
            // as "", which sorts ahead of any non-empty value.
            get { return !string.IsNullOrEmpty(_order) ? _order : ""; }
            set { _order = value; }
        }
        /// <summary>
        /// 备注1
        /// </summary>
        public string remark1
        {
            get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; }
            set { _remark1 = value; }
        }
        /// <summary>
        /// 备注2
        /// </summary>
        public string remark2
        {
            get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; }
            set { _remark2 = value; }
        }
        /// <summary>
        /// 备注3
        /// </summary>
        public string remark3
        {
            get { return !string.IsNullOrEmpty(_remark3) ? _remark3 : ""; }
            set { _remark3 = value; }
        }
        /// <summary>
        /// 备注4
        /// </summary>
        public string remark4
        {
            get { return !string.IsNullOrEmpty(_remark4) ? _remark4 : ""; }
            set { _remark4 = value; }
        }
        /// <summary>
        /// 是否删除
        /// </summary>
        public string isDelete
        {
            // Flag text is not restricted to a set of values here. An unset flag reads as "", so a
            // check for a specific marker treats unset records the same as any other non-matching
            // value.
            get { return !string.IsNullOrEmpty(_isDelete) ? _isDelete : ""; }
            set { _isDelete = value; }
        }
        /// <summary>
        /// 地域类型1
        /// </summary>
        public string typeCode1
        {
            // Codes 1–5 and names 1–5 are stored separately with no link between them. Setting
            // typeCode1 leaves typeCodeName1 unchanged, so callers must set each pair together to
            // keep them matching.
            get { return !string.IsNullOrEmpty(_typeCode1) ? _typeCode1 : ""; }
            set { _typeCode1 = value; }
        }
        /// <summary>
        /// 地域类型2
        /// </summary>
        public string typeCode2
        {
            get { return !string.IsNullOrEmpty(_typeCode2) ? _typeCode2 : ""; }
            set { _typeCode2 = value; }
        }
        /// <summary>
        /// 地域类型3
        /// </summary>
        public string typeCode3
        {
            get { return !string.IsNullOrEmpty(_typeCode3) ? _typeCode3 : ""; }
            set { _typeCode3 = value; }
        }
        /// <summary>
        /// 地域类型4
        /// </summary>
        public string typeCode4
        {
            get { return !string.IsNullOrEmpty(_typeCode4) ? _typeCode4 : ""; }
            set { _typeCode4 = value; }
        }
        /// <summary>
        /// 地域类型5
        /// </summary>
        public string typeCode5
        {
            get { return !string.IsNullOrEmpty(_typeCode5) ? _typeCode5 : ""; }
            set { _typeCode5 = value; }
        }
        /// <summary>
        /// 地域类型1
        /// </summary>
        public string typeCodeName1
        {
            // Read back independently of typeCode1, so a name can be non-empty while its code is
            // "", or the reverse.
            get { return !string.IsNullOrEmpty(_typeCodeName1) ? _typeCodeName1 : ""; }
            set { _typeCodeName1 = value; }
        }
        /// <summary>
        /// 地域类型2
        /// </summary>
        public string typeCodeName2
        {
            get { return !string.IsNullOrEmpty(_typeCodeName2) ? _typeCodeName2 : ""; }
            set { _typeCodeName2 = value; }
        }
        /// <summary>
        /// 地域类型3
        /// </summary>
        public string typeCodeName3
        {
            get { return !string.IsNullOrEmpty(_typeCodeName3) ? _typeCodeName3 : ""; }
            set { _typeCodeName3 = value; }
        }
        /// <summary>
        /// 地域类型4
        /// </summary>
        public string typeCodeName4
        {
            get { return !string.IsNullOrEmpty(_typeCodeName4) ? _typeCodeName4 : ""; }
            set { _typeCodeName4 = value; }
        }
        /// <summary>
        /// 地域类型5
        /// </summary>
        public string typeCodeName5
        {
            get { return !string.IsNullOrEmpty(_typeCodeName5) ? _typeCodeName5 : ""; }
            set { _typeCodeName5 = value; }
        }

        /// <summary>
        /// 开始编号
        /// </summary>
        public string int1
        {
            // Held as text like the rest, with no numeric conversion or range check. Parsing it
            // with int.Parse throws a FormatException while it reads as "".
            get { return !string.IsNullOrEmpty(_int1) ? _int1 : ""; }
            set { _int1 = value; }
        }

        /// <summary>
        /// 注销原因
        /// </summary>
        public string int2
        {
            // Independent of int1; nothing here relates the two or requires either to be set.
            get { return !string.IsNullOrEmpty(_int2) ? _int2 : ""; }
            set { _int2 = value; }
        }
    }
}
