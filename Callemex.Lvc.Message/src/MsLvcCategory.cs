/*
 * Carries one category record as plain strings on top of the inherited MsLvcBase fields. Each
 * getter returns "" in place of null or an empty value, so callers can concatenate or compare
 * without null checks. No property parses, validates or converts its text, even where the existing
 * notes describe levels, periods or units.
 */
namespace Callemex.Lvc.Message
{
    public class MsLvcCategory : MsLvcBase
    {
        public MsLvcCategory() { }

        private string _str10;
        /// <summary>
        /// 分类级别
        /// </summary>
        public string str10
        {
            // The level is kept as text, so "2" is not turned into a number, and an unset level
            // reads "" rather than the "0" used by the inherited ID fields.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        private string _str20;
        /// <summary>
        /// 分类编码
        /// </summary>
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        private string _str20Id;
        /// <summary>
        /// ID
        /// </summary>
        public string str20Id
        {
            // str20Id is stored apart from str20, and nothing here keeps the two in step, so
            // setting one leaves the other unchanged.
            get { return !string.IsNullOrEmpty(_str20Id) ? _str20Id : ""; }
            set { _str20Id = value; }
        }

        private string _str30;
        /// <summary>
        /// 分类名称
        /// </summary>
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }

        private string _str40;
        /// <summary>
        ///分类简称 
        /// </summary>
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        private string _str50;
        /// <summary>
        /// 是否需要从地方停车取车
        /// </summary>
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        private string _str60;
        /// <summary>
        /// 是否需要提前计划用车
        /// </summary>
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        private string _str70;
        /// <summary>
        /// 拥有（大）数量单位
        /// </summary>
        public string str70
        {
            // str70 and str80 are independent strings, and this class computes no ratio or
            // conversion between them.
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        private string _str80;
        /// <summary>
        /// 使用（小）数量单位
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        private string _str90;
        /// <summary>
        /// 折旧方法
        /// </summary>
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        private string _str90Name;
        /// <summary>
        /// 折旧方法名称
        /// </summary>
        public string str90Name
        {
            // The getter does not look the name up from str90, so it stays "" until it is assigned
            // directly.
            get { return !string.IsNullOrEmpty(_str90Name) ? _str90Name : ""; }
            set { _str90Name = value; }
        }

        private string _str100;
        /// <summary>
        /// 最短折旧期限
        /// </summary>
        public string str100
        {
            // str100 and str110 are held as text, so any numeric comparison between them is left
            // to the reader of the object; "12" and "abc" are stored alike.
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        private string _str110;
        /// <summary>
        /// 最大折旧期间
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        private string _isHasChild;
        public string isHasChild
        {
            // A string rather than a bool, so any text is accepted, and an unset value reads as ""
            // instead of false.
            get { return !string.IsNullOrEmpty(_isHasChild) ? _isHasChild : "";}
            set { _isHasChild = value; }
        }
    }
}
