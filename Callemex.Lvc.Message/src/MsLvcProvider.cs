/*
 * Stores a set of numbered string values for a MsLvcProvider record. Each private field is exposed
 * by a property whose getter returns "" when the field is null or empty and whose setter stores
 * the value as given. The numbered properties run from str10 to str300 in steps of ten, except
 * that no str160 exists. There is also one str30Name, stored apart from str30.
 */
namespace Callemex.Lvc.Message
{
    public class MsLvcProvider : MsLvcBase
    {
        #region 供应商档案
        /// <summary>
        /// All fields start null. Only reads through the properties below replace that null with
        /// "".
        /// </summary>
        private string _str10, _str20, _str30, _str30Name, _str40, _str50, _str60, _str70, _str80, _str90;
        private string _str100, _str110, _str120, _str130, _str140, _str150, _str170, _str180, _str190, _str200;
        private string _str210, _str220, _str230, _str240, _str250, _str260, _str270, _str280, _str290, _str300;
        /// <summary>
        /// Worked example for every property in this class: after str10 = null or str10 = "" the
        /// getter returns "", and after str10 = "P01" it returns "P01".
        /// </summary>
        public string str10
        {
            get
            {
                // string.IsNullOrEmpty does not treat whitespace as empty, so " " is returned
                // unchanged rather than as "".
                return (!string.IsNullOrEmpty(this._str10)) ? (this._str10) : ("");
            }
            set { this._str10 = value; }
        }
        public string str20
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str20)) ? (this._str20) : ("");
            }
            set { this._str20 = value; }
        }
        public string str30
        {
            get
            {
                // Clearing str30 does not clear str30Name. The two are backed by separate fields.
                return (!string.IsNullOrEmpty(this._str30)) ? (this._str30) : ("");
            }
            set { this._str30 = value; }
        }
        public string str30Name
        {
            get
            {
                // Reads as "" until assigned a non-empty value, independently of what str30 holds.
                return (!string.IsNullOrEmpty(this._str30Name)) ? (this._str30Name) : ("");
            }
            set { this._str30Name = value; }
        }
        public string str40
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str40)) ? (this._str40) : ("");
            }
            set { this._str40 = value; }
        }
        public string str50
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str50)) ? (this._str50) : ("");
            }
            set { this._str50 = value; }
        }
        public string str60
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str60)) ? (this._str60) : ("");
            }
            set { this._str60 = value; }
        }
        public string str70
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str70)) ? (this._str70) : ("");
            }
            set { this._str70 = value; }
        }
        public string str80
        {
            get
            {
                // Because the getter never yields null, callers can use str80 in comparisons or
                // concatenation without a null check.
                return (!string.IsNullOrEmpty(this._str80)) ? (this._str80) : ("");
            }
            set { this._str80 = value; }
        }
        public string str90
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str90)) ? (this._str90) : ("");
            }
            set { this._str90 = value; }
        }
        public string str100
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str100)) ? (this._str100) : ("");
            }
            set { this._str100 = value; }
        }
        public string str110
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str110)) ? (this._str110) : ("");
            }
            set { this._str110 = value; }
        }
        public string str120
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str120)) ? (this._str120) : ("");
            }
            set { this._str120 = value; }
        }
        public string str130
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str130)) ? (this._str130) : ("");
            }
            set { this._str130 = value; }
        }
        public string str140
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str140)) ? (this._str140) : ("");
            }
            set { this._str140 = value; }
        }
        public string str150
        {
            get
            {
                // str150 is followed directly by str170, so any code that steps through these
                // names by tens will find no str160 here.
                return (!string.IsNullOrEmpty(this._str150)) ? (this._str150) : ("");
            }
            set { this._str150 = value; }
        }
        public string str170
        {
            get
            {
                // Same "" fallback as the rest. The skipped number before it does not change how
                // it is stored or read.
                return (!string.IsNullOrEmpty(this._str170)) ? (this._str170) : ("");
            }
            set { this._str170 = value; }
        }
        public string str180
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str180)) ? (this._str180) : ("");
            }
            set { this._str180 = value; }
        }
        public string str190
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str190)) ? (this._str190) : ("");
            }
            set { this._str190 = value; }
        }
        public string str200
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str200)) ? (this._str200) : ("");
            }
            set { this._str200 = value; }
        }
        public string str210
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str210)) ? (this._str210) : ("");
            }
            set { this._str210 = value; }
        }
        public string str220
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str220)) ? (this._str220) : ("");
            }
            set { this._str220 = value; }
        }
        public string str230
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str230)) ? (this._str230) : ("");
            }
            set { this._str230 = value; }
        }
        public string str240
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str240)) ? (this._str240) : ("");
            }
            set { this._str240 = value; }
        }
        public string str250
        {
            get
            {
                // An assigned "" and an unassigned value look identical on read, so this getter
                // cannot tell whether str250 was ever set.
                return (!string.IsNullOrEmpty(this._str250)) ? (this._str250) : ("");
            }
            set { this._str250 = value; }
        }
        public string str260
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str260)) ? (this._str260) : ("");
            }
            set { this._str260 = value; }
        }
        public string str270
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str270)) ? (this._str270) : ("");
            }
            set { this._str270 = value; }
        }
        public string str280
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str280)) ? (this._str280) : ("");
            }
            set { this._str280 = value; }
        }
        public string str290
        {
            get
            {
                return (!string.IsNullOrEmpty(this._str290)) ? (this._str290) : ("");
            }
            set { this._str290 = value; }
        }
        public string str300
        {
            get
            {
                // Last property in the class. It keeps the same rule: null or "" reads as "", and
                // any other value is returned exactly as stored.
                return (!string.IsNullOrEmpty(this._str300)) ? (this._str300) : ("");
            }
            set { this._str300 = value; }
        }
        #endregion   
    }
}
