/*
 * Holds one row of the 3.33.27 repair module code table as string properties str10 to str220 in
 * steps of ten, with Name properties only for 130 through 170. Each property wraps its own private
 * field, and its getter returns "" when that field is null or empty. A new instance therefore
 * reads "" from every property even though all fields start null. Setters apply no checks, so any
 * string, including null or whitespace, is stored as given.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 3.33.27 维修模块编码对照表
    /// </summary>
    public class MsRepairCompany : MsAssetBase
    {
        /// <summary>
        /// Backing field for str10. It remains null until assigned and keeps null if null is
        /// assigned.
        /// </summary>
        private string _str10;
        /// <summary>
        /// string.IsNullOrEmpty makes null and "" read identically as "". A value such as " " is
        /// not empty and is returned unchanged, without trimming.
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
        private string _str40;
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        private string _str50;
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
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
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        private string _str110;
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
        private string _str120;
        /// <summary>
        /// Part of the run from str10 to str120 that has no Name partner. Each of these is plain
        /// string storage with the "" fallback.
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }
        private string _str130;
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        private string _str130Name;
        /// <summary>
        /// Begins the five Name properties, for str130 to str170. Each has its own storage, so
        /// setting str130 = "7" leaves str130Name reading "".
        /// </summary>
        public string str130Name
        {
            get { return !string.IsNullOrEmpty(_str130Name) ? _str130Name : ""; }
            set { _str130Name = value; }
        }
        private string _str140;
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        private string _str140Name;
        public string str140Name
        {
            get { return !string.IsNullOrEmpty(_str140Name) ? _str140Name : ""; }
            set { _str140Name = value; }
        }
        private string _str150;
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }
        private string _str150Name;
        /// <summary>
        /// Same rule as the other Name properties: null or "" stored here reads as "", and nothing
        /// ties it to str150.
        /// </summary>
        public string str150Name
        {
            get { return !string.IsNullOrEmpty(_str150Name) ? _str150Name : ""; }
            set { _str150Name = value; }
        }
        private string _str160;
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        private string _str160Name;
        public string str160Name
        {
            get { return !string.IsNullOrEmpty(_str160Name) ? _str160Name : ""; }
            set { _str160Name = value; }
        }
        private string _str170;
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }
        private string _str170Name;
        /// <summary>
        /// Last Name property in the class. The numbered properties after it, str180 to str220,
        /// have no Name partner.
        /// </summary>
        public string str170Name
        {
            get { return !string.IsNullOrEmpty(_str170Name) ? _str170Name : ""; }
            set { _str170Name = value; }
        }
        private string _str180;
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }
        private string _str190;
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }
        private string _str200;
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }
        private string _str210;
        /// <summary>
        /// Setting this to null after it held text makes it read "" again. The earlier value is not
        /// kept.
        /// </summary>
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }
        private string _str220;
        /// <summary>
        /// Final property. Like every other one here, it returns "" when unset, so callers never
        /// receive null from it.
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
    }
}
