/*
 * Holds string values and a list of MsPosition objects on an MsBase-derived object. Each string
 * property returns "" when its field is null or empty and stores any set value unchanged, so
 * string readers never get null. lstPos is the exception: its getter returns the field as is, so
 * it is null until a list is assigned, and the setter keeps the caller's list reference, so
 * changes made through either side are seen by both.
 */
using System.Collections.Generic;

namespace Callemex.Message
{
    /// <summary>
    /// Code and name properties, such as categoryCode1 and categoryName1, are separate fields;
    /// nothing here fills one from the other.
    /// </summary>
    public class MsOrgan : MsBase
    {
        /// <summary>
        /// organId, organCode and organBM are three independent fields; setting one does not change
        /// the others.
        /// </summary>
        private string _organId;
        public string organId
        {
            get { return !string.IsNullOrEmpty(_organId) ? _organId : ""; }
            set { _organId = value; }
        }

        private string _organName;
        /// <summary>
        /// 机构名称
        /// </summary>
        public string organName
        {
            get { return !string.IsNullOrEmpty(_organName) ? _organName : ""; }
            set { _organName = value; }
        }

        private string _organCode;
        public string organCode
        {
            get { return !string.IsNullOrEmpty(_organCode) ? _organCode : ""; }
            set { _organCode = value; }
        }

        private string _organBM;
        /// <summary>
        /// 机构编码
        /// </summary>
        public string organBM
        {
            get { return !string.IsNullOrEmpty(_organBM) ? _organBM : ""; }
            set { _organBM = value; }
        }

        private string _organDesc;
        public string organDesc
        {
            get { return !string.IsNullOrEmpty(_organDesc) ? _organDesc : ""; }
            set { _organDesc = value; }
        }

        /// <summary>
        /// organOrder is a string, so comparing values as strings puts "10" before "9"; numeric
        /// ordering needs a conversion, and an unset value reads "".
        /// </summary>
        private string _organOrder;
        public string organOrder
        {
            get { return !string.IsNullOrEmpty(_organOrder) ? _organOrder : ""; }
            set { _organOrder = value; }
        }

        /// <summary>
        /// organEffect has no default flag value: when unset it reads "", so a check against a
        /// specific flag string does not match an unset organ.
        /// </summary>
        private string _organEffect;
        /// <summary>
        /// 机构生效标志
        /// </summary>
        public string organEffect
        {
            get { return !string.IsNullOrEmpty(_organEffect) ? _organEffect : ""; }
            set { _organEffect = value; }
        }

        private string _organShortName;
        /// <summary>
        /// 机构简称
        /// </summary>
        public string organShortName
        {
            get { return !string.IsNullOrEmpty(_organShortName) ? _organShortName : ""; }
            set { _organShortName = value; }
        }

        private string _string1;
        /// <summary>
        /// The string1 to string5 properties follow the same rule: after string1 = null it reads
        /// "", after string1 = "a" it reads "a".
        /// </summary>
        public string string1
        {
            get { return !string.IsNullOrEmpty(_string1) ? _string1 : ""; }
            set { _string1 = value; }
        }

        private string _string2;
        public string string2
        {
            get { return !string.IsNullOrEmpty(_string2) ? _string2 : ""; }
            set { _string2 = value; }
        }

        private string _string3;
        public string string3
        {
            get { return !string.IsNullOrEmpty(_string3) ? _string3 : ""; }
            set { _string3 = value; }
        }

        private string _string4;
        public string string4
        {
            get { return !string.IsNullOrEmpty(_string4) ? _string4 : ""; }
            set { _string4 = value; }
        }

        private string _string5;
        public string string5
        {
            get { return !string.IsNullOrEmpty(_string5) ? _string5 : ""; }
            set { _string5 = value; }
        }

        /// <summary>
        /// categoryCode1 reads "" when unset, the same as when set to "".
        /// </summary>
        private string _categoryCode1;
        /// <summary>
        /// 机构类型
        /// </summary>
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }

        private string _categoryCode2;
        /// <summary>
        /// 机构级别
        /// </summary>
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }

        private string _categoryCode3;
        public string categoryCode3
        {
            get { return !string.IsNullOrEmpty(_categoryCode3) ? _categoryCode3 : ""; }
            set { _categoryCode3 = value; }
        }

        private string _categoryCode4;
        public string categoryCode4
        {
            get { return !string.IsNullOrEmpty(_categoryCode4) ? _categoryCode4 : ""; }
            set { _categoryCode4 = value; }
        }

        private string _categoryCode5;
        public string categoryCode5
        {
            get { return !string.IsNullOrEmpty(_categoryCode5) ? _categoryCode5 : ""; }
            set { _categoryCode5 = value; }
        }

        private string _categoryName1;
        public string categoryName1
        {
            get { return !string.IsNullOrEmpty(_categoryName1) ? _categoryName1 : ""; }
            set { _categoryName1 = value; }
        }

        private string _categoryName2;
        public string categoryName2
        {
            get { return !string.IsNullOrEmpty(_categoryName2) ? _categoryName2 : ""; }
            set { _categoryName2 = value; }
        }

        private string _categoryName3;
        public string categoryName3
        {
            get { return !string.IsNullOrEmpty(_categoryName3) ? _categoryName3 : ""; }
            set { _categoryName3 = value; }
        }

        private string _categoryName4;
        public string categoryName4
        {
            get { return !string.IsNullOrEmpty(_categoryName4) ? _categoryName4 : ""; }
            set { _categoryName4 = value; }
        }

        private string _categoryName5;
        public string categoryName5
        {
            get { return !string.IsNullOrEmpty(_categoryName5) ? _categoryName5 : ""; }
            set { _categoryName5 = value; }
        }

        /// <summary>
        /// Unlike the string fields, _lstPos is not replaced with an empty value on read.
        /// </summary>
        private List<MsPosition> _lstPos;
        /// <summary>
        /// 机构下的岗位列表
        /// </summary>
        public List<MsPosition> lstPos
        {
            // Returns null when no list was set, so callers iterating it need a null check first;
            // an assigned empty list comes back as that same empty list.
            get { return _lstPos; }
            // Stores the reference given, so a later Add on the caller's list also shows up in
            // lstPos.
            set { _lstPos = value; }
        }
    }
}
