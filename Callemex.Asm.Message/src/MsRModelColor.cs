/*
 * Holds one row of the 3.33.26 colour code table as string properties str10 to str110, with Name
 * properties for 40, 50 and 60. Every getter maps a null or empty field to "", so unset properties
 * read "" while setters keep values exactly as given.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 3.33.26 颜色代码对照表
    /// </summary>
    public class MsRModelColor : MsAssetBase
    {
        /// <summary>
        /// Starts out null, and only the str10 getter turns that into "".
        /// </summary>
        private string _str10;
        public string str10
        {
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }
        private string _str20;
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }
        private string _str30;
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        private string _str40;
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        private string _str40Name;
        /// <summary>
        /// Separate from str40. Setting str40 = "R" leaves str40Name reading "" until it is
        /// assigned itself.
        /// </summary>
        public string str40Name
        {
            get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
            set { _str40Name = value; }
        }
        private string _str50;
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        private string _str50Name;
        public string str50Name
        {
            get { return !string.IsNullOrEmpty(_str50Name) ? _str50Name : ""; }
            set { _str50Name = value; }
        }
        private string _str60;
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        private string _str60Name;
        /// <summary>
        /// Last of the three Name properties. Like the others, it falls back to "" on its own.
        /// </summary>
        public string str60Name
        {
            get { return !string.IsNullOrEmpty(_str60Name) ? _str60Name : ""; }
            set { _str60Name = value; }
        }
        private string _str70;
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        private string _str80;
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        private string _str90;
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        private string _str100;
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        private string _str110;
        /// <summary>
        /// Final property. Null or "" both read as "", so a caller cannot tell an unset value from
        /// a cleared one.
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
    }
}
