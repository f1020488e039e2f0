
/*
 * Holds one report-detail row for report queries as fifteen generic string slots on top of
 * MsAssetBase: str10 to str130 in steps of ten, plus str40Name and str80Name beside str40 and
 * str80. The class gives the slots no meaning of its own; what each carries is decided by the code
 * that fills and reads it. Every getter returns "" for a null or empty slot, and every setter
 * stores the value unchanged.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 报表明细
    /// 日期：2013-08-19
    /// 描述：报表查询模块
    /// </summary>
    public class MsFinBatch:MsAssetBase
    {
        public MsFinBatch() { }

        public string str10
        {
            set { _str10 = value; }
            // Each strN getter falls back to "", so readers can use the value without a null
            // check.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
        }
        public string str20
        {
            set { _str20 = value; }
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
        }
        public string str30
        {
            set { _str30 = value; }
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
        }
        public string str40
        {
            set { _str40 = value; }
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
        }
        public string str40Name
        {
            // This name slot is paired with str40 only by its name; setting str40 does not update
            // it.
            set { _str40Name = value; }
            get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
        }
        public string str50
        {
            set { _str50 = value; }
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
        }
        public string str60
        {
            set { _str60 = value; }
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
        }
        public string str70
        {
            set { _str70 = value; }
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
        }
        public string str80
        {
            set { _str80 = value; }
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
        }
        public string str80Name
        {
            // Pairs with str80 in the same way as str40Name; the two are stored independently.
            set { _str80Name = value; }
            get { return !string.IsNullOrEmpty(_str80Name) ? _str80Name : ""; }
        }
        public string str90
        {
            set { _str90 = value; }
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
        }
        public string str100
        {
            set { _str100 = value; }
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
        }
        public string str110
        {
            set { _str110 = value; }
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
        }
        public string str120
        {
            set { _str120 = value; }
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
        }
        public string str130
        {
            set { _str130 = value; }
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
        }

        #region Private
        /// <summary>
        /// All fifteen backing fields start as null, which the getters report as "", so an
        /// untouched row reads as fifteen empty strings.
        /// </summary>
        private string _str10;
        private string _str20;
        private string _str30;
        private string _str40;
        private string _str40Name;
        private string _str50;
        private string _str60;
        private string _str70;
        private string _str80;
        private string _str80Name;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
        #endregion
    }
}
