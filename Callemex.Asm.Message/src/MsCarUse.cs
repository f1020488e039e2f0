/*
 * Holds one vehicle repair order as a data class derived from MsAssetBase, with no behavior beyond
 * property access. It carries a nested MsCarBase reference, numbered text fields for order
 * details, times and fees, several ...Name companions that sit beside a numbered field, and a
 * block of str999x fields. Every string property returns "" when its backing field is null or
 * empty and stores whatever the setter receives, so reads never yield null. mscarbase alone
 * returns its field unchanged and can be null. No property parses, validates or derives a value
 * from another.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    /// <summary>
    /// 维修管理
    /// </summary>
    public class MsCarUse : MsAssetBase
    {
        /// <summary>
        /// A nested vehicle object held by reference; it is not created here, so it is null until a
        /// caller assigns one.
        /// </summary>
        private MsCarBase _mscarbase;
        /// <summary>
        /// A plain getter with no coalescing, unlike the string properties, so code that reads
        /// members of mscarbase must null-check it first.
        /// </summary>
        public MsCarBase mscarbase { get { return _mscarbase; } set { _mscarbase = value; } }
        private string _str10;
        /// <summary>
        /// 维修单号
        /// </summary>
        public string str10
        {
            // Example: str10 = null reads back as "", and str10 = "A1" reads back as "A1";
            // whitespace is kept, because IsNullOrEmpty does not treat it as empty.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }
        private string _str20;
        /// <summary>
        /// 车牌号
        /// </summary>
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }
        private string _str30;
        /// <summary>
        /// 轮胎编号
        /// </summary>
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        private string _str40;
        /// <summary>
        /// 属性名称
        /// </summary>
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        private string _str50;
        /// <summary>
        /// 工号
        /// </summary>
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        /// <summary>
        /// str50Name sits beside str50 but is set separately; assigning one neither fills nor
        /// clears the other, and the same holds for every ...Name companion below.
        /// </summary>
        private string _str50Name;
        public string str50Name
        {
            get { return !string.IsNullOrEmpty(_str50Name) ? _str50Name : ""; }
            set { _str50Name = value; }
        }
        private string _str60;
        /// <summary>
        /// 维修厂
        /// </summary>
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        private string _str60Name;
        public string str60Name
        {
            get { return !string.IsNullOrEmpty(_str60Name) ? _str60Name : ""; }
            set { _str60Name = value; }
        }
        private string _str70;
        /// <summary>
        /// 联系人
        /// </summary>
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        private string _str80;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string str80
        {
            // The phone number is kept as text, so leading zeros and separators survive; no format
            // check happens here.
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        private string _str90;
        /// <summary>
        /// 维修类型
        /// </summary>
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        private string _str90Name;
        public string str90Name
        {
            get { return !string.IsNullOrEmpty(_str90Name) ? _str90Name : ""; }
            set { _str90Name = value; }
        }
        private string _str100;
        /// <summary>
        /// 维修内容
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        private string _str110;
        /// <summary>
        /// 申请人
        /// </summary>
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
        private string _str110Name;
        public string str110Name
        {
            get { return !string.IsNullOrEmpty(_str110Name) ? _str110Name : ""; }
            set { _str110Name = value; }
        }
        private string _str120;
        /// <summary>
        /// 局站
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }
        private string _str130;
        /// <summary>
        /// 使用人
        /// </summary>
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        private string _str130Name;
        public string str130Name
        {
            get { return !string.IsNullOrEmpty(_str130Name) ? _str130Name : ""; }
            set { _str130Name = value; }
        }
        private string _str140;
        /// <summary>
        /// 申请时间
        /// </summary>
        public string str140
        {
            // The request time is free text; this class neither stamps it nor compares it with
            // str190, str290 or the other timestamps.
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        private string _str150;
        /// <summary>
        /// 预计耗时
        /// </summary>
        public string str150
        {
            // The estimated duration is text with no unit fixed by the code; the caller's
            // convention decides how it is read.
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }
        private string _str160;
        /// <summary>
        /// 总里程
        /// </summary>
        public string str160
        {
            // The total mileage is stored as text and never parsed, so "012" and "12" stay
            // different strings.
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
        /// <summary>
        /// 状态
        /// </summary>
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }
        private string _str170Name;
        public string str170Name
        {
            get { return !string.IsNullOrEmpty(_str170Name) ? _str170Name : ""; }
            set { _str170Name = value; }
        }
        private string _str180;
        /// <summary>
        /// 完工标志
        /// </summary>
        public string str180
        {
            // The completion flag is a string, not a bool; an unset flag reads as "", which
            // matches neither a completed nor an open value a caller may use.
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }
        private string _str180Name;
        public string str180Name
        {
            get { return !string.IsNullOrEmpty(_str180Name) ? _str180Name : ""; }
            set { _str180Name = value; }
        }
        private string _str190;
        /// <summary>
        /// 完工时间
        /// </summary>
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }
        private string _str190Name;
        public string str190Name
        {
            get { return !string.IsNullOrEmpty(_str190Name) ? _str190Name : ""; }
            set { _str190Name = value; }
        }
        private string _str200;
        /// <summary>
        /// 损坏描述
        /// </summary>
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }
        private string _str200Name;
        public string str200Name
        {
            get { return !string.IsNullOrEmpty(_str200Name) ? _str200Name : ""; }
            set { _str200Name = value; }
        }
        private string _str210;
        /// <summary>
        /// 维修费
        /// </summary>
        public string str210
        {
            // Fees stay as text, so summing str210 and str220 needs parsing first; adding the two
            // strings would join them, for example "100" + "50" gives "10050".
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }
        private string _str220;
        /// <summary>
        /// 保养费
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
        private string _str230;
        /// <summary>
        /// 临时性维修
        /// </summary>
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }
        private string _str240;
        /// <summary>
        /// 重点维修项目
        /// </summary>
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }
        private string _str250;
        /// <summary>
        /// 过往受损历史
        /// </summary>
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
        private string _str260;
        /// <summary>
        /// 车牌信息
        /// </summary>
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }
        private string _str270;
        /// <summary>
        /// 保险名称
        /// </summary>
        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }
        private string _str280;
        /// <summary>
        /// 工作派别
        /// </summary>
        public string str280
        {
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }
        private string _str290;
        /// <summary>
        /// 派单时间
        /// </summary>
        public string str290
        {
            // The dispatch, accept, arrival and end times (str290 to str320) are separate text
            // fields, and their order is not enforced here, so a later stage may hold an
            // earlier-looking value.
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }
        private string _str300;
        /// <summary>
        /// 接单时间
        /// </summary>
        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }
        private string _str310;
        /// <summary>
        /// 到达时间
        /// </summary>
        public string str310
        {
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }
        private string _str320;
        /// <summary>
        /// 到结束工作时间
        /// </summary>
        public string str320
        {
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }
        private string _str330;
        /// <summary>
        /// 预计完工时间
        /// </summary>
        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }
        private string _str340;
        /// <summary>
        /// 机构id
        /// </summary>
        public string str340
        {
            // The organization id and the name in str350 are independent fields; neither is
            // derived from the other.
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }
        private string _str350;
        /// <summary>
        /// 机构名称
        /// </summary>
        public string str350
        {
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }
        /// <summary>
        ///  开始时间
        /// </summary>
        private string _str9990;
        /// <summary>
        /// The start of a time range; like str9991 it is text, and nothing in this class checks
        /// that the range is in order.
        /// </summary>
        public string str9990
        {
            get { return !string.IsNullOrEmpty(_str9990) ? _str9990 : ""; }
            set { _str9990 = value; }
        }
        /// <summary>
        ///  结束时间
        /// </summary>
        private string _str9991;
        public string str9991
        {
            get { return !string.IsNullOrEmpty(_str9991) ? _str9991 : ""; }
            set { _str9991 = value; }
        }
        /// <summary>
        /// str9992 to str9995 carry no summary; they follow the same null-to-empty getter, and this
        /// class gives them no fixed meaning.
        /// </summary>
        private string _str9992;
        public string str9992
        {
            get { return !string.IsNullOrEmpty(_str9992) ? _str9992 : ""; }
            set { _str9992 = value; }
        }
        private string _str9993;
        public string str9993
        {
            get { return !string.IsNullOrEmpty(_str9993) ? _str9993 : ""; }
            set { _str9993 = value; }
        }
        private string _str9994;
        public string str9994
        {
            get { return !string.IsNullOrEmpty(_str9994) ? _str9994 : ""; }
            set { _str9994 = value; }
        }
        private string _str9995;
        public string str9995
        {
            get { return !string.IsNullOrEmpty(_str9995) ? _str9995 : ""; }
            set { _str9995 = value; }
        }
    }
}
