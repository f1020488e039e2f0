/*
 * Carries a vehicle asset record as plain string properties, plus three extra name strings
 * alongside brand, model and colour. Every getter swaps null or empty for "", so readers never get
 * null and can't tell unset from blank. Values are stored as given: nothing here parses, trims or
 * cross-checks them, so numeric-looking fields such as quantity and unit price accept any text.
 */
namespace Callemex.Asm.Message
{
    public class MsCarColor : MsAssetBase
    {
        #region Fields

        /// <summary>
        /// Backing fields start null; only the setters below change them, and the getters map null
        /// to "".
        /// </summary>
        private string _str10;
        private string _str20;
        private string _str30;
        private string _str40;
        /// <summary>
        /// _str40Name, _str50Name and _str60Name are separate fields; setting str40 leaves
        /// str40Name untouched and vice versa.
        /// </summary>
        private string _str40Name;
        private string _str50;
        private string _str50Name;
        private string _str60;
        private string _str60Name;
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;

        #endregion Fields

        #region Properties

        /// <summary>
        /// 资产编号
        /// </summary>
        public string str10
        {
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }
        /// <summary>
        /// 资产名称
        /// </summary>
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }
        /// <summary>
        /// 车辆配置
        /// </summary>
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        /// <summary>
        /// 品牌
        /// </summary>
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public string str70
        {
            // Quantity is kept as text, so "2" and "two" are both accepted and no arithmetic
            // happens here.
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        /// <summary>
        /// 资产原值
        /// </summary>
        public string str90
        {
            // Original value isn't derived from str70 and str80: with quantity "2" and unit price
            // "100" it stays whatever was last set, not "200".
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        /// <summary>
        /// 供应商
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        /// <summary>
        /// 保修及保险情况
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// Has no summary; its only tie to str40 is the shared name, and the two are read and
        /// written independently.
        /// </summary>
        public string str40Name
        {
            get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; }
            set { _str40Name = value; }
        }
        public string str50Name
        {
            get { return !string.IsNullOrEmpty(_str50Name) ? _str50Name : ""; }
            set { _str50Name = value; }
        }
        public string str60Name
        {
            get { return !string.IsNullOrEmpty(_str60Name) ? _str60Name : ""; }
            set { _str60Name = value; }
        }
        #endregion Properties
    }
}
