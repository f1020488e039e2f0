/*
 * Holds target-person information: a list of MsUser plus thirteen numbered strings, str10 to
 * str130, with no base class. The string properties read as "" when their field is null or empty.
 * The list property has no default, so it returns null until a list is assigned, and it returns
 * the same list object that was stored.
 */
using System.Collections.Generic;
 
namespace Callemex.Message
{
    /// <summary>
    /// 目标人信息
    /// </summary>
    public class MsRTarget
    {
        /// <summary>
        /// Starts null, and nothing in this class creates it, so callers must assign a list before
        /// adding users through the getter.
        /// </summary>
        List<MsUser> _listmsuser;
        public List<MsUser> listmsuser
        {
            // Hands back the stored list itself, so changes made through this getter are seen by
            // every holder of that list object.
            get { return _listmsuser; }
            set { _listmsuser = value; } 
        }

        /// <summary>
        /// Example: str10 = "" and str10 = null both read back as "", while str10 = "x" reads back
        /// as "x".
        /// </summary>
        public string str10
        {
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }

        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// str120 and str130 behave like the other numbered fields; the class gives them no special
        /// handling.
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        /// <summary>
        /// All thirteen string backing fields start null by language default.
        /// </summary>
        private string _str10;
        private string _str20;
        private string _str30;
        private string _str40;
        private string _str50;
        private string _str60;
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
 
    }
}
