/*
 * Holds one price-inquiry record as a long run of numbered string fields, several with a *Name
 * companion, each behind a property with the same read and write rule. A getter returns "" for a
 * null or empty field and otherwise returns the stored text. A setter keeps whatever it is given,
 * null included. Amounts, quantities, counts and times are all strings, so any arithmetic or date
 * handling happens outside this class after parsing. The constructor sets nothing.
 */
using System;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 询价单 [09018-03-01 17:41:18]
    /// </summary>
    public class MsQueryPrice : MsAssetBase
    {
        #region Private Members

        /// <summary>
        /// Every field starts null. The properties below are the only access path, and they convert
        /// that null to "" on read.
        /// </summary>
        private String _str10; //询价单号
        private String _str20;
        private String _str30; //车型
        private String _str30Name;
        /// <summary>
        /// Displacement is kept as text, so "1.6" and "1.60" stay distinct strings.
        /// </summary>
        private String _str40; //排量
        /// <summary>
        /// Money amounts are strings, so no rounding, currency or sign check applies; "100.50"
        /// reads back exactly as "100.50".
        /// </summary>
        private String _str50; //运费
        private String _str60; //发票金额
        /// <summary>
        /// Quantity is text; a caller multiplying it by an amount must parse both values and handle
        /// "" for unset.
        /// </summary>
        private String _str70; //数量
        private String _str80; //备用字段
        private String _str90; //业务类型
        /// <summary>
        /// Name companion for _str90, stored separately; the code and its name can diverge if only
        /// one is set.
        /// </summary>
        private String _str90Name; //业务类型 名称 [09090-08-19 21:01:25]
        /// <summary>
        /// The unlabelled columns from here on behave exactly like the labelled ones, and nothing
        /// in this class reads or writes them.
        /// </summary>
        private String _str110;
        private String _str120;
        private String _str130;
        private String _str140;
        private String _str150;
        private String _str160;
        private String _str170;
        private String _str180;
        private String _str190;
        private String _str200;
        private String _str210;
        private String _str230;
        private String _str240;
        private String _str250;
        /// <summary>
        /// Declared after _str250 rather than in sequence; placement does not change its property.
        /// </summary>
        private String _str220;
        /// <summary>
        /// A count stored as text. Nothing here increments it, so a caller that counts must parse,
        /// add and set it back, for example reading "3" and setting "4".
        /// </summary>
        private String _str100; //询价单据下载次数 [09090-08-20 20:13:15]
        private String _str260;
        private String _str270;
        private String _str280;
        private String _str290;
        private String _str300;
        private String _str310;
        private String _str320;
        private String _str330;
        private String _str340;
        private String _str350;
        private String _str360;
        private String _str370;
        private String _str380;
        private String _str390;
        private String _str400;
        private String _str410;
        /// <summary>
        /// The update time and its name companion are separate strings, and nothing here stamps
        /// them.
        /// </summary>
        private String _str420; //更新时间 [09090-08-20 20:14:49]
        /// <summary>
        /// Name companion for the update time field; no link to _str420 is maintained.
        /// </summary>
        private String _str420Name;
        /// <summary>
        /// The user code and its display name live in separate fields; the name is never looked up
        /// from the code here.
        /// </summary>
        private String _str430; //更新人 [09090-08-20 20:15:31]
        private String _str430Name; //更新人名称 [09090-08-20 20:16:10]
        private String _str440; //机构名称 [09090-08-20 20:16:35]
        private String _str440Name; //机构名称 名称 [09090-08-20 20:16:57]
        /// <summary>
        /// The same code-plus-name pattern continues through _str470, and each half is written on
        /// its own.
        /// </summary>
        private String _str450; //经办人 [09090-08-20 20:17:12]
        private String _str450Name; //经办人的 名称 [09090-08-20 20:17:29]
        private String _str460; //经办机构 [09090-08-20 20:17:43]
        private String _str460Name; //经办机构名称 [09090-08-20 20:17:59]
        private String _str470; //经办时间 [09090-08-20 20:18:27]
        private String _str470Name;
        /// <summary>
        /// Remark text, followed by further unlabelled spare columns through _str520.
        /// </summary>
        private String _str480; //备注 [09090-08-20 20:23:14]
        private String _str490;
        private String _str500;
        private String _str510;
        private String _str520;
        #endregion


        /// <summary>
        /// 询价单号
        /// </summary>
        public String str10
        {
            // Read rule shared by every property here: null or "" yields "", and any other string,
            // spaces-only included, is returned as stored.
            get { return (!string.IsNullOrEmpty(_str10)) ? _str10 : ""; }
            // Accepts null or empty; both later read back as "".
            set { _str10 = value; }
        }

        public String str20
        {
            // No label in this class; the same normalizing read applies.
            get { return (!string.IsNullOrEmpty(_str20)) ? _str20 : ""; }
            set { _str20 = value; }
        }

        public String str30
        {
            get { return (!string.IsNullOrEmpty(_str30)) ? _str30 : ""; }
            set { _str30 = value; }
        }

        public String str30Name
        {
            // An inquiry whose str30 was set without this name reads "" here.
            get { return (!string.IsNullOrEmpty(_str30Name)) ? _str30Name : ""; }
            set { _str30Name = value; }
        }

        /// <summary>
        /// 排量
        /// </summary>
        public String str40
        {
            // Stored verbatim, with no unit or numeric check.
            get { return (!string.IsNullOrEmpty(_str40)) ? _str40 : ""; }
            set { _str40 = value; }
        }

        /// <summary>
        /// 运费
        /// </summary>
        public String str50
        {
            get { return (!string.IsNullOrEmpty(_str50)) ? _str50 : ""; }
            set { _str50 = value; }
        }

        /// <summary>
        /// 发票金额
        /// </summary>
        public String str60
        {
            // The invoice amount is plain text; this class computes no sum with str50 and no check
            // against str70.
            get { return (!string.IsNullOrEmpty(_str60)) ? _str60 : ""; }
            set { _str60 = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public String str70
        {
            // Quantity reads "" when unset, so int.Parse on it would throw a FormatException; a
            // caller needs a guard first.
            get { return (!string.IsNullOrEmpty(_str70)) ? _str70 : ""; }
            set { _str70 = value; }
        }

        /// <summary>
        /// 备用字段
        /// </summary>
        public String str80
        {
            get { return (!string.IsNullOrEmpty(_str80)) ? _str80 : ""; }
            set { _str80 = value; }
        }

        /// <summary>
        /// 业务类型
        /// </summary>
        public String str90
        {
            // Code string only; str90Name carries its text separately.
            get { return (!string.IsNullOrEmpty(_str90)) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// 业务类型 名称 [09090-08-19 21:01:25]
        /// </summary>
        public String str90Name
        {
            get { return (!string.IsNullOrEmpty(_str90Name)) ? _str90Name : ""; }
            set { _str90Name = value; }
        }

        /// <summary>
        /// Spare property with the same read and write rule and no extra behavior.
        /// </summary>
        public String str110
        {
            get { return (!string.IsNullOrEmpty(_str110)) ? _str110 : ""; }
            set { _str110 = value; }
        }

        public String str120
        {
            get { return (!string.IsNullOrEmpty(_str120)) ? _str120 : ""; }
            set { _str120 = value; }
        }

        public String str130
        {
            get { return (!string.IsNullOrEmpty(_str130)) ? _str130 : ""; }
            set { _str130 = value; }
        }

        public String str140
        {
            get { return (!string.IsNullOrEmpty(_str140)) ? _str140 : ""; }
            set { _str140 = value; }
        }

        public String str150
        {
            get { return (!string.IsNullOrEmpty(_str150)) ? _str150 : ""; }
            set { _str150 = value; }
        }

        public String str160
        {
            get { return (!string.IsNullOrEmpty(_str160)) ? _str160 : ""; }
            set { _str160 = value; }
        }

        public String str170
        {
            get { return (!string.IsNullOrEmpty(_str170)) ? _str170 : ""; }
            set { _str170 = value; }
        }

        public String str180
        {
            get { return (!string.IsNullOrEmpty(_str180)) ? _str180 : ""; }
            set { _str180 = value; }
        }

        public String str190
        {
            get { return (!string.IsNullOrEmpty(_str190)) ? _str190 : ""; }
            set { _str190 = value; }
        }

        public String str200
        {
            get { return (!string.IsNullOrEmpty(_str200)) ? _str200 : ""; }
            set { _str200 = value; }
        }

        public String str210
        {
            get { return (!string.IsNullOrEmpty(_str210)) ? _str210 : ""; }
            set { _str210 = value; }
        }

        public String str230
        {
            get { return (!string.IsNullOrEmpty(_str230)) ? _str230 : ""; }
            set { _str230 = value; }
        }

        public String str240
        {
            get { return (!string.IsNullOrEmpty(_str240)) ? _str240 : ""; }
            set { _str240 = value; }
        }

        public String str250
        {
            get { return (!string.IsNullOrEmpty(_str250)) ? _str250 : ""; }
            set { _str250 = value; }
        }

        /// <summary>
        /// Declared after str250 but otherwise identical in behavior to its neighbours.
        /// </summary>
        public String str220
        {
            get { return (!string.IsNullOrEmpty(_str220)) ? _str220 : ""; }
            set { _str220 = value; }
        }

        /// <summary>
        /// 询价单据下载次数 [09090-08-20 20:13:15]
        /// </summary>
        public String str100
        {
            // Reads "" before any count is set, not "0", so parsing code must treat "" as zero or
            // unset.
            get { return (!string.IsNullOrEmpty(_str100)) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// The further spare properties through str410 follow the same pattern, with nothing else
        /// attached.
        /// </summary>
        public String str260
        {
            get { return (!string.IsNullOrEmpty(_str260)) ? _str260 : ""; }
            set { _str260 = value; }
        }

        public String str270
        {
            get { return (!string.IsNullOrEmpty(_str270)) ? _str270 : ""; }
            set { _str270 = value; }
        }

        public String str280
        {
            get { return (!string.IsNullOrEmpty(_str280)) ? _str280 : ""; }
            set { _str280 = value; }
        }

        public String str290
        {
            get { return (!string.IsNullOrEmpty(_str290)) ? _str290 : ""; }
            set { _str290 = value; }
        }
  
        public String str300
        {
            get { return (!string.IsNullOrEmpty(_str300)) ? _str300 : ""; }
            set { _str300 = value; }
        }

        public String str310
        {
            get { return (!string.IsNullOrEmpty(_str310)) ? _str310 : ""; }
            set { _str310 = value; }
        }

        public String str320
        {
            get { return (!string.IsNullOrEmpty(_str320)) ? _str320 : ""; }
            set { _str320 = value; }
        }

        public String str330
        {
            get { return (!string.IsNullOrEmpty(_str330)) ? _str330 : ""; }
            set { _str330 = value; }
        }

        public String str340
        {
            get { return (!string.IsNullOrEmpty(_str340)) ? _str340 : ""; }
            set { _str340 = value; }
        }

        public String str350
        {
            get { return (!string.IsNullOrEmpty(_str350)) ? _str350 : ""; }
            set { _str350 = value; }
        }

        public String str360
        {
            get { return (!string.IsNullOrEmpty(_str360)) ? _str360 : ""; }
            set { _str360 = value; }
        }

        public String str370
        {
            get { return (!string.IsNullOrEmpty(_str370)) ? _str370 : ""; }
            set { _str370 = value; }
        }

        public String str380
        {
            get { return (!string.IsNullOrEmpty(_str380)) ? _str380 : ""; }
            set { _str380 = value; }
        }

        public String str390
        {
            get { return (!string.IsNullOrEmpty(_str390)) ? _str390 : ""; }
            set { _str390 = value; }
        }

        public String str400
        {
            get { return (!string.IsNullOrEmpty(_str400)) ? _str400 : ""; }
            set { _str400 = value; }
        }

        public String str410
        {
            get { return (!string.IsNullOrEmpty(_str410)) ? _str410 : ""; }
            set { _str410 = value; }
        }

        /// <summary>
        /// 更新时间 [09090-08-20 20:14:49]
        /// </summary>
        public String str420
        {
            // The update time is a string with no format enforced, and it is not set
            // automatically.
            get { return (!string.IsNullOrEmpty(_str420)) ? _str420 : ""; }
            set { _str420 = value; }
        }
        /// <summary>
        /// Companion to str420, written independently of it.
        /// </summary>
        public String str420Name
        {
            get { return (!string.IsNullOrEmpty(_str420Name)) ? _str420Name : ""; }
            set { _str420Name = value; }
        }
        /// <summary>
        /// 更新人 [09090-08-20 20:15:31]
        /// </summary>
        public String str430
        {
            // User code kept as text; the display name lives in str430Name.
            get { return (!string.IsNullOrEmpty(_str430)) ? _str430 : ""; }
            set { _str430 = value; }
        }

        /// <summary>
        /// 更新人名称 [09090-08-20 20:16:10]
        /// </summary>
        public String str430Name
        {
            // Name for the user in str430; it is empty until set, even when str430 has a value.
            get { return (!string.IsNullOrEmpty(_str430Name)) ? _str430Name : ""; }
            set { _str430Name = value; }
        }

        /// <summary>
        ///  机构名称 [09090-08-20 20:16:35]
        /// </summary>
        public String str440
        {
            // Holds the organization value as given; str440Name carries a second, separate string.
            get { return (!string.IsNullOrEmpty(_str440)) ? _str440 : ""; }
            set { _str440 = value; }
        }

        /// <summary>
        /// 机构名称 名称 [09090-08-20 20:16:57]
        /// </summary>
        public String str440Name
        {
            // Pairs with str440, and both fields accept any text.
            get { return (!string.IsNullOrEmpty(_str440Name)) ? _str440Name : ""; }
            set { _str440Name = value; }
        }

        /// <summary>
        /// 经办人 [09090-08-20 20:17:12]
        /// </summary>
        public String str450
        {
            get { return (!string.IsNullOrEmpty(_str450)) ? _str450 : ""; }
            set { _str450 = value; }
        }
        public String str450Name
        {
            // Returns "" until set; setting str450 does not fill it.
            get { return (!string.IsNullOrEmpty(_str450Name)) ? _str450Name : ""; }
            set { _str450Name = value; }
        }

        /// <summary>
        /// 经办机构 [09090-08-20 20:17:43]
        /// </summary>
        public String str460
        {
            get { return (!string.IsNullOrEmpty(_str460)) ? _str460 : ""; }
            set { _str460 = value; }
        }

        /// <summary>
        /// 经办机构 名称 [09090-08-20 20:17:59]
        /// </summary>
        public String str460Name
        {
            // Companion to str460, kept separately.
            get { return (!string.IsNullOrEmpty(_str460Name)) ? _str460Name : ""; }
            set { _str460Name = value; }
        }

        /// <summary>
        /// 经办时间 [09090-08-20 20:18:27]
        /// </summary>
        public String str470
        {
            // Time stored as text, with no parsing.
            get { return (!string.IsNullOrEmpty(_str470)) ? _str470 : ""; }
            set { _str470 = value; }
        }

        public String str470Name
        {
            // Reads "" until assigned, independent of str470.
            get { return (!string.IsNullOrEmpty(_str470Name)) ? _str470Name : ""; }
            set { _str470Name = value; }
        }

        /// <summary>
        /// 备注 [09090-08-20 20:23:14]
        /// </summary>
        public String str480
        {
            // Free text; no length limit is applied here.
            get { return (!string.IsNullOrEmpty(_str480)) ? _str480 : ""; }
            set { _str480 = value; }
        }

        /// <summary>
        /// The trailing spare properties str490 to str520 behave like all the others.
        /// </summary>
        public String str490
        {
            get { return (!string.IsNullOrEmpty(_str490)) ? _str490 : ""; }
            set { _str490 = value; }
        }

        public String str500
        {
            // Spare property; setting and reading it have no side effects.
            get { return (!string.IsNullOrEmpty(_str500)) ? _str500 : ""; }
            set { _str500 = value; }
        }

        public String str510
        {
            get { return (!string.IsNullOrEmpty(_str510)) ? _str510 : ""; }
            set { _str510 = value; }
        }

        public String str520
        {
            // Last property; like the rest, it never returns null.
            get { return (!string.IsNullOrEmpty(_str520)) ? _str520 : ""; }
            set { _str520 = value; }
        }
        #region Constructors

        /// <summary>
        /// 询价单
        /// </summary>
        public MsQueryPrice()
        {
        }
        #endregion //Constructors
    }
}
