/*
 * Describes one payment condition as string properties on an MsAssetBase subtype: its ID, payment
 * method, recovery rates, the month and day settings for proportional payment and posting, and
 * payment ratios. Getters return "" for null or empty fields, and setters store input as given.
 * Rates, months and days are therefore never parsed, range-checked or validated here.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    public class MsPayCondition : MsAssetBase
    {
        /// <summary>
        /// Rates, months, days and ratios below are all held as strings. For example, "25" for the
        /// monthly payment day stays text, and a non-numeric value would be stored just as readily.
        /// </summary>
        private string _str10;        // 支付条件id
        private string _str20;        // 支付方式
        private string _str20Name;
        /// <summary>
        /// The recovery rate after delivery is stored as text, so any percent sign or decimal point
        /// is kept exactly as it was set.
        /// </summary>
        private string _str30;        // 纳品后回收率
        private string _str40;        // 支付条件说明
        private string _str50;        // 采购运送条件
        private string _str60;        // 停留
        private string _str70;        // 放味 / 回收率
        private string _str80;        // 放回收率
        private string _str90;        // 支付时间区分
        private string _str100;        // 支付日区分
        private string _str110;        // 月支付日
        private string _str120;        // 比例支付截止月
        private string _str130;        // 比例支付起点月
        private string _str140;        // 比例支付截止日
        private string _str150;        // 比例支付起点日
        /// <summary>
        /// The posting month-day is one string. This class neither splits it into month and day nor
        /// checks it against the calendar.
        /// </summary>
        private string _str160;        // 入账月-日
        private string _str170;        // 支付比例[支付方式]
        private string _str180;        // 支付比例[回收率]
        private string _str190;        // 支付比例[固定资产台账回收情况]
        /// <summary>
        /// These three Name fields sit alongside the ratio fields str170 to str190, but each is
        /// written only through its own property.
        /// </summary>
        private string _str170Name;
        private string _str180Name;
        private string _str190Name;

        /// <summary>
        /// A trace of the getter rule: with _str110 null, str110 returns "". After str110 = "25",
        /// it returns "25".
        /// </summary>
        public string str10 { get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; } set { _str10 = value; } }
        public string str20 { get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; } set { _str20 = value; } }
        public string str20Name { get { return !string.IsNullOrEmpty(_str20Name) ? _str20Name : ""; } set { _str20Name = value; } }
        public string str30 { get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; } set { _str30 = value; } }
        public string str40 { get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; } set { _str40 = value; } }
        public string str50 { get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; } set { _str50 = value; } }
        public string str60 { get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; } set { _str60 = value; } }
        public string str70 { get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; } set { _str70 = value; } }
        public string str80 { get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; } set { _str80 = value; } }
        public string str90 { get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; } set { _str90 = value; } }
        public string str100 { get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; } set { _str100 = value; } }
        public string str110 { get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; } set { _str110 = value; } }
        public string str120 { get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; } set { _str120 = value; } }
        public string str130 { get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; } set { _str130 = value; } }
        public string str140 { get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; } set { _str140 = value; } }
        public string str150 { get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; } set { _str150 = value; } }
        public string str160 { get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; } set { _str160 = value; } }
        public string str170 { get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; } set { _str170 = value; } }
        public string str180 { get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; } set { _str180 = value; } }
        public string str190 { get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; } set { _str190 = value; } }
        public string str170Name { get { return !string.IsNullOrEmpty(_str170Name) ? _str170Name : ""; } set { _str170Name = value; } }
        public string str180Name { get { return !string.IsNullOrEmpty(_str180Name) ? _str180Name : ""; } set { _str180Name = value; } }
        public string str190Name { get { return !string.IsNullOrEmpty(_str190Name) ? _str190Name : ""; } set { _str190Name = value; } }
    }
}
