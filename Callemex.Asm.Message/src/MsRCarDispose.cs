/*
 * Holds one row of the 3.33.28 survey module code table as string properties str10 to str100, with
 * extra Name properties for 30, 40 and 50. Each getter returns "" in place of null or empty, so a
 * new instance reads "" everywhere, and setters store values unchanged. MsCarDispose carries an
 * instance of this type in its msrcardispose property.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 3.33.28 调查模块编码对照表
    /// </summary>
    public class MsRCarDispose : MsAssetBase
    {
        private string _str10;
        /// <summary>
        /// Null and "" both read as "". A value such as " " is returned as is because it is not
        /// empty.
        /// </summary>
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
        private string _str30Name;
        public string str30Name
        {
            get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; }
            set { _str30Name = value; }
        }
        private string _str40;
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        private string _str40Name;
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
        /// <summary>
        /// str50Name is the third Name property here, while MsCarDispose has none for str50. Data
        /// copied between the two types therefore has no matching target for this property.
        /// </summary>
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
        /// <summary>
        /// Last property in the class. Assigning null makes it read "" again.
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
    }
}
