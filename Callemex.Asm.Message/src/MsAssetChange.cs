/*
 * Holds one vehicle archive record and a request result as plain data classes with no behavior
 * beyond reading and writing properties. MsAssetChange extends MsAssetBase with many numbered text
 * fields, a confirmation flag and one nested MsAssetChangeRel object. EamMsResult carries a
 * request number, a message and a result code. Every string property pairs a private backing field
 * with a getter that turns null or empty into "", so those properties never return null, while
 * each setter stores exactly what it is given. Only msAssetChangeRel returns its field unchanged
 * and can be null. No member parses, validates or orders its values, so dates, amounts and counts
 * all stay as text.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    /// <summary>
    /// 车辆档案主表
    /// </summary>
    public class MsAssetChange : MsAssetBase
    {
        /// <summary>
        /// The backing field starts as null and can be set back to null, because only the getter
        /// converts on read; the same holds for every _strNNN field in this class.
        /// </summary>
        private string _str10;
        /// <summary>
        /// 车牌号码
        /// </summary>
        public string str10
        {
            // Example: after str10 = null or str10 = "", this returns ""; after str10 = " " it
            // returns the single space unchanged, because string.IsNullOrEmpty does not treat
            // whitespace as empty.
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            // The value is kept exactly as given, with no trimming or check, so a stored null and
            // a stored "" both read back as "" and cannot be told apart from outside.
            set { _str10 = value; }
        }
        private string _str20;
        /// <summary>
        /// 产权号
        /// </summary>
        public string str20
        {
            // Same coalescing rule as str10; each property has its own backing field, so writing
            // one never changes another.
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }
        private string _str30;
        /// <summary>
        /// 车辆识别号
        /// </summary>
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }
        private string _str40;
        /// <summary>
        /// 车门号
        /// </summary>
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }
        private string _str50;
        /// <summary>
        /// 发动机号
        /// </summary>
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }
        private string _str60;
        /// <summary>
        /// 司机姓名
        /// </summary>
        public string str60
        {
            // Held as free text; nothing in this class links the name to any person record or
            // limits its length.
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }
        private string _str70;
        /// <summary>
        /// 车辆来源,数据字典（车辆来源）
        /// </summary>
        public string str70
        {
            // Only the raw value is stored; the dictionary named in the summary is not consulted
            // here, so any string is accepted and returned as is, even one that is not in that
            // dictionary.
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        private string _str80;
        /// <summary>
        /// 票据编号(发票)
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        private string _str90;
        /// <summary>
        /// 车辆品牌
        /// </summary>
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        private string _str100;
        /// <summary>
        /// 车辆类型,数据字典（车辆类型）
        /// </summary>
        public string str100
        {
            // As with str70, the value is not checked against its dictionary in this class.
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        private string _str110;
        /// <summary>
        /// 座位数
        /// </summary>
        public string str110
        {
            // The seat count is kept as text: "5" reads back as "5", and a non-numeric value is
            // stored just as readily, so callers must parse it before any arithmetic.
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
        private string _str120;
        /// <summary>
        /// 新旧程度
        /// </summary>
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }
        private string _str130;
        /// <summary>
        /// 排量,数据字典（汽车排量）
        /// </summary>
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }
        private string _str140;
        /// <summary>
        /// 颜色
        /// </summary>
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        private string _str150;
        /// <summary>
        /// 购买日期
        /// </summary>
        public string str150
        {
            // Dates are strings with no enforced format; code that compares or sorts them must
            // parse them first, because text order matches date order only when every value uses
            // the same zero-padded layout.
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }
        private string _str160;
        /// <summary>
        /// 牌照登载日期
        /// </summary>
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }
        private string _str170;
        /// <summary>
        /// 车辆状态,数据字典（车辆状态）
        /// </summary>
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }
        private string _str180;
        /// <summary>
        /// 变更时间
        /// </summary>
        public string str180
        {
            // The change time is plain text like every other date here; this class neither stamps
            // it nor updates it when other properties change.
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }
        private string _str190;
        /// <summary>
        /// 下次年检时间
        /// </summary>
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }
        private string _str200;
        /// <summary>
        /// 有无保险合同
        /// </summary>
        public string str200
        {
            // A yes/no answer held as a string rather than a bool; an unset value reads as "",
            // which differs from whatever text a caller uses for yes or no.
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }
        private string _str210;
        /// <summary>
        /// 盗抢险条款
        /// </summary>
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }
        private string _str220;
        /// <summary>
        /// 其他条款
        /// </summary>
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }
        private string _str230;
        /// <summary>
        /// 保险到期日
        /// </summary>
        public string str230
        {
            // This field is separate from str300 even though both summaries describe an insurance
            // expiry; the class never copies one into the other.
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }
        private string _str240;
        /// <summary>
        /// 车船税缴费时间
        /// </summary>
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }
        private string _str250;
        /// <summary>
        /// 车船税缴费截止日期
        /// </summary>
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
        private string _str260;
        /// <summary>
        /// 车船税完税凭证号
        /// </summary>
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }
        private string _str270;
        /// <summary>
        /// 车船税缴费凭证号
        /// </summary>
        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }
        private string _str280;
        /// <summary>
        /// 年检费金额
        /// </summary>
        public string str280
        {
            // The amount is stored as text, so a value like "1200.50" keeps its original
            // formatting, and this class applies no rounding, currency or sign check.
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }
        private string _str290;
        /// <summary>
        /// 保险费金额
        /// </summary>
        public string str290
        {
            get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }
            set { _str290 = value; }
        }
        private string _str300;
        /// <summary>
        /// 保险到期时间
        /// </summary>
        public string str300
        {
            get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }
            set { _str300 = value; }
        }
        private string _str310;
        /// <summary>
        /// 上年里程
        /// </summary>
        public string str310
        {
            // The mileage is text; it belongs with str350 (its time), but neither property reads
            // or writes the other.
            get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }
            set { _str310 = value; }
        }
        private string _str320;
        /// <summary>
        /// 维修费金额
        /// </summary>
        public string str320
        {
            get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }
            set { _str320 = value; }
        }
        private string _str330;
        /// <summary>
        /// 保养费金额
        /// </summary>
        public string str330
        {
            get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }
            set { _str330 = value; }
        }
        private string _str340;
        /// <summary>
        /// 轮胎费金额
        /// </summary>
        public string str340
        {
            get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; }
            set { _str340 = value; }
        }
        private string _str350;
        /// <summary>
        /// 上年里程时间
        /// </summary>
        public string str350
        {
            get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; }
            set { _str350 = value; }
        }
        private string _str360;
        /// <summary>
        /// 维修店名称
        /// </summary>
        public string str360
        {
            get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; }
            set { _str360 = value; }
        }
        private string _str370;
        /// <summary>
        /// 保养店名称
        /// </summary>
        public string str370
        {
            get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; }
            set { _str370 = value; }
        }
        private string _str380;
        /// <summary>
        /// 轮胎名称
        /// </summary>
        public string str380
        {
            get { return !string.IsNullOrEmpty(_str380) ? _str380 : ""; }
            set { _str380 = value; }
        }
        private string _str390;
        /// <summary>
        /// 年检路桥金额
        /// </summary>
        public string str390
        {
            get { return !string.IsNullOrEmpty(_str390) ? _str390 : ""; }
            set { _str390 = value; }
        }
        private string _str400;
        /// <summary>
        /// 保险路桥金额
        /// </summary>
        public string str400
        {
            get { return !string.IsNullOrEmpty(_str400) ? _str400 : ""; }
            set { _str400 = value; }
        }
        private string _str410;
        /// <summary>
        /// 维修路桥金额
        /// </summary>
        public string str410
        {
            get { return !string.IsNullOrEmpty(_str410) ? _str410 : ""; }
            set { _str410 = value; }
        }
        private string _str420;
        /// <summary>
        /// 保养路桥金额
        /// </summary>
        public string str420
        {
            get { return !string.IsNullOrEmpty(_str420) ? _str420 : ""; }
            set { _str420 = value; }
        }
        private string _str430;
        /// <summary>
        /// 轮胎路桥金额
        /// </summary>
        public string str430
        {
            get { return !string.IsNullOrEmpty(_str430) ? _str430 : ""; }
            set { _str430 = value; }
        }
        private string _str440;
        /// <summary>
        /// 购买日期
        /// </summary>
        public string str440
        {
            // str440 and str150 have the same summary but are distinct fields; setting one leaves
            // the other unchanged, and the other still reads "" if it was never set.
            get { return !string.IsNullOrEmpty(_str440) ? _str440 : ""; }
            set { _str440 = value; }
        }
        private string _str450;
        /// <summary>
        /// 购买时里程
        /// </summary>
        public string str450
        {
            get { return !string.IsNullOrEmpty(_str450) ? _str450 : ""; }
            set { _str450 = value; }
        }
        private string _str460;
        /// <summary>
        /// 折旧年限(月)
        /// </summary>
        public string str460
        {
            // The month count is kept as text; any depreciation figure built from this, str520 and
            // str500 has to be derived by the caller after parsing, because this class does no
            // arithmetic.
            get { return !string.IsNullOrEmpty(_str460) ? _str460 : ""; }
            set { _str460 = value; }
        }
        private string _str470;
        /// <summary>
        /// 出厂合格证
        /// </summary>
        public string str470
        {
            get { return !string.IsNullOrEmpty(_str470) ? _str470 : ""; }
            set { _str470 = value; }
        }
        private string _str480;
        /// <summary>
        /// 购入方式
        /// </summary>
        public string str480
        {
            get { return !string.IsNullOrEmpty(_str480) ? _str480 : ""; }
            set { _str480 = value; }
        }
        private string _str490;
        /// <summary>
        /// 档案类型
        /// </summary>
        public string str490
        {
            get { return !string.IsNullOrEmpty(_str490) ? _str490 : ""; }
            set { _str490 = value; }
        }
        private string _str500;
        /// <summary>
        /// 购入原值
        /// </summary>
        public string str500
        {
            get { return !string.IsNullOrEmpty(_str500) ? _str500 : ""; }
            set { _str500 = value; }
        }
        private string _str510;
        /// <summary>
        /// 发票号
        /// </summary>
        public string str510
        {
            get { return !string.IsNullOrEmpty(_str510) ? _str510 : ""; }
            set { _str510 = value; }
        }
        private string _str520;
        /// <summary>
        /// 已折旧月数
        /// </summary>
        public string str520
        {
            get { return !string.IsNullOrEmpty(_str520) ? _str520 : ""; }
            set { _str520 = value; }
        }
        private string _str530;
        /// <summary>
        /// 账面价值
        /// </summary>
        public string str530
        {
            // The book value is stored, not derived: it is not recalculated when str500 or str520
            // change.
            get { return !string.IsNullOrEmpty(_str530) ? _str530 : ""; }
            set { _str530 = value; }
        }
        private string _str540;
        /// <summary>
        /// 营运证车辆类型
        /// </summary>
        public string str540
        {
            get { return !string.IsNullOrEmpty(_str540) ? _str540 : ""; }
            set { _str540 = value; }
        }
        private string _str550;
        /// <summary>
        /// 营证证上车辆所有人
        /// </summary>
        public string str550
        {
            get { return !string.IsNullOrEmpty(_str550) ? _str550 : ""; }
            set { _str550 = value; }
        }
        private string _str560;
        /// <summary>
        /// 营运证车辆许可证号
        /// </summary>
        public string str560
        {
            get { return !string.IsNullOrEmpty(_str560) ? _str560 : ""; }
            set { _str560 = value; }
        }
        private string _str570;
        /// <summary>
        /// 营运证车辆发证机关
        /// </summary>
        public string str570
        {
            get { return !string.IsNullOrEmpty(_str570) ? _str570 : ""; }
            set { _str570 = value; }
        }
        private string _str580;
        /// <summary>
        /// 车辆年审时间
        /// </summary>
        public string str580
        {
            get { return !string.IsNullOrEmpty(_str580) ? _str580 : ""; }
            set { _str580 = value; }
        }
        private string _str590;
        /// <summary>
        /// 进厂日期
        /// </summary>
        public string str590
        {
            get { return !string.IsNullOrEmpty(_str590) ? _str590 : ""; }
            set { _str590 = value; }
        }
        private string _str600;
        /// <summary>
        /// 维修里程
        /// </summary>
        public string str600
        {
            get { return !string.IsNullOrEmpty(_str600) ? _str600 : ""; }
            set { _str600 = value; }
        }
        private string _str610;
        /// <summary>
        /// 保养日期
        /// </summary>
        public string str610
        {
            get { return !string.IsNullOrEmpty(_str610) ? _str610 : ""; }
            set { _str610 = value; }
        }
        private string _str620;
        /// <summary>
        /// 保险名称
        /// </summary>
        public string str620
        {
            get { return !string.IsNullOrEmpty(_str620) ? _str620 : ""; }
            set { _str620 = value; }
        }
        private string _str630;
        /// <summary>
        /// 轮胎更换日期
        /// </summary>
        public string str630
        {
            get { return !string.IsNullOrEmpty(_str630) ? _str630 : ""; }
            set { _str630 = value; }
        }
        private string _str640;
        /// <summary>
        /// 类型
        /// </summary>
        public string str640
        {
            get { return !string.IsNullOrEmpty(_str640) ? _str640 : ""; }
            set { _str640 = value; }
        }
        private string _str650;
        /// <summary>
        /// 机构id
        /// </summary>
        public string str650
        {
            // The organization id and str650Name are set independently; assigning the id neither
            // looks up nor clears the name.
            get { return !string.IsNullOrEmpty(_str650) ? _str650 : ""; }
            set { _str650 = value; }
        }
        private string _str650Name;
        /// <summary>
        /// 机构
        /// </summary>
        public string str650Name
        {
            get { return !string.IsNullOrEmpty(_str650Name) ? _str650Name : ""; }
            set { _str650Name = value; }
        }
        private string _str660;
        /// <summary>
        /// 开始时间
        /// </summary>
        public string str660
        {
            // The start time and the end time in str670 are both free text; nothing here requires
            // the end to follow the start, so a range built from them has to be checked by whoever
            // uses it.
            get { return !string.IsNullOrEmpty(_str660) ? _str660 : ""; }
            set { _str660 = value; }
        }
        private string _str670;
        /// <summary>
        /// 结束时间
        /// </summary>
        public string str670
        {
            get { return !string.IsNullOrEmpty(_str670) ? _str670 : ""; }
            set { _str670 = value; }
        }
        private string _str680;
        /// <summary>
        /// 年审路桥金额
        /// </summary>
        public string str680
        {
            get { return !string.IsNullOrEmpty(_str680) ? _str680 : ""; }
            set { _str680 = value; }
        }
        private string _str690;
        /// <summary>
        /// 轮胎更换路桥金额
        /// </summary>
        public string str690 { get { return !string.IsNullOrEmpty(_str690) ? _str690 : ""; } set { _str690 = value; } }
        /// <summary>
        /// The summary matches that of isCheck, but the two are separate fields and neither mirrors
        /// the other.
        /// </summary>
        private string _str700;
        /// <summary>
        /// 是否确认
        /// </summary>
        public string str700 { get { return !string.IsNullOrEmpty(_str700) ? _str700 : ""; } set { _str700 = value; } }
        /// <summary>
        /// 是否确认
        /// </summary>
        private string _isCheck;
        /// <summary>
        /// Same coalescing getter: an unset or empty flag reads as "", so a test for confirmation
        /// should compare against the specific confirmed text rather than test for null.
        /// </summary>
        public string isCheck { get { return !string.IsNullOrEmpty(_isCheck) ? _isCheck : ""; } set { _isCheck = value; } }

        /// <summary>
        /// A related object held by reference; unlike the string fields it gets no default on read.
        /// </summary>
        private MsAssetChangeRel _msAssetChangeRel;
        /// <summary>
        /// Returns the field as is, so this is the only property in MsAssetChange that yields null
        /// until it is set; callers must null-check it before reading its members.
        /// </summary>
        public MsAssetChangeRel msAssetChangeRel { get { return _msAssetChangeRel; } set { _msAssetChangeRel = value; } }
    }

    /// <summary>
    /// A result holder that does not derive from MsAssetBase; all three of its properties follow
    /// the same null-to-empty getter rule.
    /// </summary>
    public class EamMsResult
    {
        /// <summary>
        /// The request number stays null internally until assigned, but ResultNum reads as "" in
        /// that case.
        /// </summary>
        private string _resultNum;
        /// <summary>
        ///请求受理唯一值（EAM或SMT）
        /// </summary>
        public string ResultNum { get { return !string.IsNullOrEmpty(_resultNum) ? _resultNum : ""; } set { _resultNum = value; } }
        /// <summary>
        /// Message text; a result of "" means either no message was set or the message was empty,
        /// and the property cannot tell which.
        /// </summary>
        private string _resultMsg;
        /// <summary>
        ///异常描述信息（EAM或SMT）
        /// </summary>
        public string ResultMsg { get { return !string.IsNullOrEmpty(_resultMsg) ? _resultMsg : ""; } set { _resultMsg = value; } }
        /// <summary>
        /// The code stays a string, so the meanings listed in its summary are applied by whatever
        /// code reads it; an unset code reads as "", which is none of the listed values.
        /// </summary>
        private string _resultCode;
        /// <summary>
        ///返回值（EAM:0失败，1成功。CALLEMEX:0&成功，1失败。默认32为超时）
        /// </summary>
        public string ResultCode { get { return !string.IsNullOrEmpty(_resultCode) ? _resultCode : ""; } set { _resultCode = value; } }
    }
}
