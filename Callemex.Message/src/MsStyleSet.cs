/*
 * Holds the settings of one style record, mostly as numbered properties str10 to str280 plus a few
 * str…Name companions, each getter returning "" when its field is null or empty and each setter
 * storing the value unchanged. The meaning of each numbered slot is recorded only in the trailing
 * comment next to its backing field, so anyone binding these properties to columns or form fields
 * must use those comments as the key. Unlike MsBackup and the other entities that extend MsBase,
 * this class has no base type. Numbers, dates and percentages are all held as text.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 款式设置实体
    /// </summary>
    public class MsStyleSet
    {
        /// <summary>
        /// Sets nothing, so every property reads as "" until assigned.
        /// </summary>
        public MsStyleSet()
        { }
        #region Model

        /// <summary>
        /// Each field pairs with the public property of the same number; the trailing comments are
        /// the only place the slots are given meaning.
        /// </summary>
        private string _str10;//部门
        private string _str20;//制单人
        private string _str20Name;
        private string _str30;//制单日期
        private string _str30Name;
        private string _str35;//制单日期
        private string _str40;//更改次数
        private string _str50;//款号
        private string _str60;//下单类型
        private string _str60Name;
        private string _str70;//工艺单号
        private string _str80;//订单批次号
        private string _str90;//款式名称
        private string _str100;//设计师
        private string _str110;//季节
        private string _str120;//年份
        private string _str130;//客户
        private string _str140;//品牌
        private string _str150;//面料号
        private string _str160;//面料名
        private string _str170;//面料批染号
        private string _str180;//面料:供应商
        private string _str190;//缩率
        private string _str200;//成分
        private string _str210;//门幅
        private string _str220;//克重
        private string _str230;//纹理
        private string _str240;//损耗%
        private string _str250;//款式图片
        private string _str260;//款式类型
        private string _str260Name;
        private string _str270;//款式类型子类
        private string _str270Name;
        private string _str280;//面料类型
        private string _str280Name;

        public string str10
        {
            set { _str10 = value; }
            // Example: str10 = null gives ""; str10 = "A" gives "A"; str10 = " " gives " ", as
            // only null and "" are replaced.
            get { return (!string.IsNullOrEmpty(_str10)) ? _str10 : ""; }
        }
        public string str20
        {
            set { _str20 = value; }
            get { return (!string.IsNullOrEmpty(_str20)) ? _str20 : ""; }
        }
        /// <summary>
        /// Independent of str20; nothing links the two, so callers must set both.
        /// </summary>
        public string str20Name
        {
            set { _str20Name = value; }
            get { return (!string.IsNullOrEmpty(_str20Name)) ? _str20Name : ""; }
        }
        public string str30
        {
            set { _str30 = value; }
            get { return (!string.IsNullOrEmpty(_str30)) ? _str30 : ""; }
        }
        public string str30Name
        {
            set { _str30Name = value; }
            // Like str20Name, a separate field from str30 with no value derived from it.
            get { return (!string.IsNullOrEmpty(_str30Name)) ? _str30Name : ""; }
        }
        public string str35
        {
            set { _str35 = value; }
            get { return (!string.IsNullOrEmpty(_str35)) ? _str35 : ""; }
        }
        public string str40
        {
            set { _str40 = value; }
            // Held as text, so raising the value means parsing it, adding, and writing back a new
            // string; an unset value reads as "", which does not parse as a number.
            get { return (!string.IsNullOrEmpty(_str40)) ? _str40 : ""; }
        }
        public string str50
        {
            set { _str50 = value; }
            get { return (!string.IsNullOrEmpty(_str50)) ? _str50 : ""; }
        }
        public string str60
        {
            set { _str60 = value; }
            get { return (!string.IsNullOrEmpty(_str60)) ? _str60 : ""; }
        }
        /// <summary>
        /// Paired with str60 only by name; each is written on its own.
        /// </summary>
        public string str60Name
        {
            set { _str60Name = value; }
            get { return (!string.IsNullOrEmpty(_str60Name)) ? _str60Name : ""; }
        }
        public string str70
        {
            set { _str70 = value; }
            get { return (!string.IsNullOrEmpty(_str70)) ? _str70 : ""; }
        }
        public string str80
        {
            set { _str80 = value; }
            get { return (!string.IsNullOrEmpty(_str80)) ? _str80 : ""; }
        }
        public string str90
        {
            set { _str90 = value; }
            get { return (!string.IsNullOrEmpty(_str90)) ? _str90 : ""; }
        }
        public string str100
        {
            set { _str100 = value; }
            get { return (!string.IsNullOrEmpty(_str100)) ? _str100 : ""; }
        }
        public string str110
        {
            set { _str110 = value; }
            get { return (!string.IsNullOrEmpty(_str110)) ? _str110 : ""; }
        }
        public string str120
        {
            set { _str120 = value; }
            get { return (!string.IsNullOrEmpty(_str120)) ? _str120 : ""; }
        }
        public string str130
        {
            set { _str130 = value; }
            get { return (!string.IsNullOrEmpty(_str130)) ? _str130 : ""; }
        }
        public string str140
        {
            set { _str140 = value; }
            get { return (!string.IsNullOrEmpty(_str140)) ? _str140 : ""; }
        }
        public string str150
        {
            set { _str150 = value; }
            // Each of the numbered slots from here on is stored as free text with no format or
            // range check.
            get { return (!string.IsNullOrEmpty(_str150)) ? _str150 : ""; }
        }
        public string str160
        {
            set { _str160 = value; }
            get { return (!string.IsNullOrEmpty(_str160)) ? _str160 : ""; }
        }
        public string str170
        {
            set { _str170 = value; }
            get { return (!string.IsNullOrEmpty(_str170)) ? _str170 : ""; }
        }
        public string str180
        {
            set { _str180 = value; }
            get { return (!string.IsNullOrEmpty(_str180)) ? _str180 : ""; }
        }
        public string str190
        {
            set { _str190 = value; }
            get { return (!string.IsNullOrEmpty(_str190)) ? _str190 : ""; }
        }
        public string str200
        {
            set { _str200 = value; }
            get { return (!string.IsNullOrEmpty(_str200)) ? _str200 : ""; }
        }
        public string str210
        {
            set { _str210 = value; }
            get { return (!string.IsNullOrEmpty(_str210)) ? _str210 : ""; }
        }
        public string str220
        {
            set { _str220 = value; }
            get { return (!string.IsNullOrEmpty(_str220)) ? _str220 : ""; }
        }
        public string str230
        {
            set { _str230 = value; }
            get { return (!string.IsNullOrEmpty(_str230)) ? _str230 : ""; }
        }
        public string str240
        {
            set { _str240 = value; }
            // A percentage kept as text, so "5" and "5%" are both accepted and read back exactly
            // as written.
            get { return (!string.IsNullOrEmpty(_str240)) ? _str240 : ""; }
        }
        public string str250
        {
            set { _str250 = value; }
            // Only a string is kept; this class does not read or check any image.
            get { return (!string.IsNullOrEmpty(_str250)) ? _str250 : ""; }
        }
        public string str260
        {
            set { _str260 = value; }
            get { return (!string.IsNullOrEmpty(_str260)) ? _str260 : ""; }
        }
        /// <summary>
        /// The Name companions for str260, str270 and str280 are separate fields and never computed
        /// from their partners.
        /// </summary>
        public string str260Name
        {
            set { _str260Name = value; }
            get { return (!string.IsNullOrEmpty(_str260Name)) ? _str260Name : ""; }
        }
        public string str270
        {
            set { _str270 = value; }
            get { return (!string.IsNullOrEmpty(_str270)) ? _str270 : ""; }
        }
        public string str270Name
        {
            set { _str270Name = value; }
            get { return (!string.IsNullOrEmpty(_str270Name)) ? _str270Name : ""; }
        }
        public string str280
        {
            set { _str280 = value; }
            get { return (!string.IsNullOrEmpty(_str280)) ? _str280 : ""; }
        }
        public string str280Name
        {
            set { _str280Name = value; }
            get { return (!string.IsNullOrEmpty(_str280Name)) ? _str280Name : ""; }
        }
        #endregion Model

    }
}
