/*
 * Holds a record of numbered string slots. str10 through str150 go in steps of ten, followed by a
 * separate run str9990 through str9995, plus name fields for str20, str30 and str40. It does not
 * derive from MsBase. The numbered properties return "" in place of null or empty, while the three
 * name properties return their fields unchanged and can be null. The class stores values only and
 * has no other behavior.
 */
namespace Callemex.Message
{
    /// <summary>
    /// Declares no constructor, so the default one leaves every field null.
    /// </summary>
    public class MsRTemplate
    {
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
        private string _str140;
        private string _str150;
        /// <summary>
        /// The name fields go with str20, str30 and str40 only by their names. Setting a slot does
        /// not set its name field, and setting a name field does not set the slot.
        /// </summary>
        private string _str20name;
        private string _str30name;
        private string _str40name;

        /// <summary>
        /// A second run of six slots, numbered separately from str10 to str150. They use the same
        /// guarded getters.
        /// </summary>
        private string _str9990;
        private string _str9991;
        private string _str9992;
        private string _str9993;
        private string _str9994;
        private string _str9995;

        /// <summary>
        /// Unguarded getter: this returns null when the name field was never set. The other two
        /// name properties behave the same way, unlike the guarded slot properties.
        /// </summary>
        public string str40name
        {
            get { return _str40name; }
            set { _str40name = value; }
        }
        public string str30name
        {
            get { return _str30name; }
            set { _str30name = value; }
        }
        public string str20name
        {
            get { return _str20name; }
            set { _str20name = value; }
        }

        public string str10
        {
            // Example: a fresh instance returns "" here. After str10 = "t" it returns "t", and
            // after str10 = null it returns "" again.
            get { return !string.IsNullOrEmpty(this._str10) ? this._str10 : ""; }
            set { this._str10 = value; }
        }
        public string str20
        {
            get { return !string.IsNullOrEmpty(this._str20) ? this._str20 : ""; }
            set { this._str20 = value; }
        }
        public string str30
        {
            get { return !string.IsNullOrEmpty(this._str30) ? this._str30 : ""; }
            set { this._str30 = value; }
        }
        public string str40
        {
            get { return !string.IsNullOrEmpty(this._str40) ? this._str40 : ""; }
            set { this._str40 = value; }
        }
        public string str50
        {
            get { return !string.IsNullOrEmpty(this._str50) ? this._str50 : ""; }
            set { this._str50 = value; }
        }
        public string str60
        {
            get { return !string.IsNullOrEmpty(this._str60) ? this._str60 : ""; }
            set { this._str60 = value; }
        }
        public string str70
        {
            get { return !string.IsNullOrEmpty(this._str70) ? this._str70 : ""; }
            set { this._str70 = value; }
        }
        public string str80
        {
            get { return !string.IsNullOrEmpty(this._str80) ? this._str80 : ""; }
            set { this._str80 = value; }
        }
        public string str90
        {
            get { return !string.IsNullOrEmpty(this._str90) ? this._str90 : ""; }
            set { this._str90 = value; }
        }
        public string str100
        {
            get { return !string.IsNullOrEmpty(this._str100) ? this._str100 : ""; }
            set { this._str100 = value; }
        }
        public string str110
        {
            get { return !string.IsNullOrEmpty(this._str110) ? this._str110 : ""; }
            set { this._str110 = value; }
        }
        public string str120
        {
            get { return !string.IsNullOrEmpty(this._str120) ? this._str120 : ""; }
            set { this._str120 = value; }
        }
        public string str130
        {
            get { return !string.IsNullOrEmpty(this._str130) ? this._str130 : ""; }
            set { this._str130 = value; }
        }
        public string str140
        {
            get { return !string.IsNullOrEmpty(this._str140) ? this._str140 : ""; }
            set { this._str140 = value; }
        }
        public string str150
        {
            get { return !string.IsNullOrEmpty(this._str150) ? this._str150 : ""; }
            set { this._str150 = value; }
        }


        /// <summary>
        /// Same null-to-empty rule as str10 to str150. The value is stored and returned without any
        /// check.
        /// </summary>
        public string str9990
        {
            get { return !string.IsNullOrEmpty(this._str9990) ? this._str9990 : ""; }
            set { this._str9990 = value; }
        }
        public string str9991
        {
            get { return !string.IsNullOrEmpty(this._str9991) ? this._str9991 : ""; }
            set { this._str9991 = value; }
        }
        public string str9992
        {
            get { return !string.IsNullOrEmpty(this._str9992) ? this._str9992 : ""; }
            set { this._str9992 = value; }
        }
        public string str9993
        {
            get { return !string.IsNullOrEmpty(this._str9993) ? this._str9993 : ""; }
            set { this._str9993 = value; }
        }
        public string str9994
        {
            get { return !string.IsNullOrEmpty(this._str9994) ? this._str9994 : ""; }
            set { this._str9994 = value; }
        }
        public string str9995
        {
            get { return !string.IsNullOrEmpty(this._str9995) ? this._str9995 : ""; }
            set { this._str9995 = value; }
        }

    }
}
