/*
 * Carries one leasing-party record as string fields behind properties: contact details, contract
 * dates, agreement numbers, vehicle attributes and update stamps. Every getter maps a null or
 * empty backing field to "", and every setter stores its value unchanged, so an unfilled object
 * reads "" everywhere. Five *Name properties stand beside str20 and str180 to str220 and are
 * filled independently of their codes. Declaration order does not follow the numbers in the names,
 * which has no effect on behavior.
 */
using System;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 出租方 [09018-03-01 11:34:11]
    /// </summary>  
    public class MsLessee : MsAssetBase
    {
        #region Private Members

        /// <summary>
        /// All fields start null. The constructor assigns nothing, so they are filled only through
        /// the properties.
        /// </summary>
        private String _str10;//出租方ID
        private String _str20; //部门ID
        /// <summary>
        /// Name companion to _str20, set on its own; the class never derives it from the id.
        /// </summary>
        private String _str20Name; //部门 [09090-08-21 15:54:11]
        private String _str30; //单位名称
        private String _str40; //联系人
        private String _str50; //联系电话
        private String _str60; //邮编
        private String _str70; //地址
        private String _str90; //合同编号
        private String _str100; //管户经理
        /// <summary>
        /// Agreement and contract dates are plain strings. No calendar parsing, range check or
        /// start-before-end check happens here.
        /// </summary>
        private String _str110; //付款方协议期初日（日公历）
        private String _str120; //付款方协议期末日（日公历）
        private String _str130; //日期（合同起始）
        private String _str140; //日期（合同终止）
        /// <summary>
        /// Declared out of numeric sequence; declaration order changes nothing about how its
        /// property works.
        /// </summary>
        private String _str80; //备注
        private String _str150; //标识1
        private String _str160; //标识2
        private String _str170; //委托协议号
        private String _str180; //配置名称
        /// <summary>
        /// Each *Name field pairs with the coded field just above it, and this class never keeps
        /// the pair in step.
        /// </summary>
        private String _str180Name;
        private String _str190; //车长
        private String _str190Name;
        private String _str200; //载重
        private String _str200Name;
        private String _str210; //运输资质期限
        private String _str210Name;
        private String _str220; //牌照期满日期
        private String _str220Name;
        private String _str230; //标识3
        /// <summary>
        /// Mileage is held as text. A value such as "12000" comes back as the same string, and an
        /// unset one comes back as "" rather than 0.
        /// </summary>
        private String _str240; //现时里程
        private String _str250; //更新时间
        private String _str260; //更新人
        private String _str270; //更新机构

        #endregion


        #region Public Properties
        /// <summary>
        /// 出租方ID
        /// </summary>
        public String str10
        {
            // Null-or-empty check: "" and null both read as "", while a whitespace-only value is
            // returned as stored.
            get { return (!string.IsNullOrEmpty(_str10)) ? _str10 : ""; }
            // No validation: null, empty or any other text is accepted.
            set { _str10 = value; }
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        public String str20
        {
            get { return (!string.IsNullOrEmpty(_str20)) ? _str20 : ""; }
            set { _str20 = value; }
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public String str30
        {
            get { return (!string.IsNullOrEmpty(_str30)) ? _str30 : ""; }
            set { _str30 = value; }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        public String str40
        {
            get { return (!string.IsNullOrEmpty(_str40)) ? _str40 : ""; }
            set { _str40 = value; }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public String str50
        {
            // Phone text is kept verbatim, with no format check.
            get { return (!string.IsNullOrEmpty(_str50)) ? _str50 : ""; }
            set { _str50 = value; }
        }

        /// <summary>
        /// 邮编
        /// </summary>
        public String str60
        {
            get { return (!string.IsNullOrEmpty(_str60)) ? _str60 : ""; }
            set { _str60 = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public String str70
        {
            get { return (!string.IsNullOrEmpty(_str70)) ? _str70 : ""; }
            set { _str70 = value; }
        }

        /// <summary>
        /// 合同编号
        /// </summary>
        public String str90
        {
            // The contract number is just text; uniqueness is not enforced here.
            get { return (!string.IsNullOrEmpty(_str90)) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// 管户经理
        /// </summary>
        public String str100
        {
            get { return (!string.IsNullOrEmpty(_str100)) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// 付款方协议期初日（日公历）
        /// </summary>
        public String str110
        {
            get { return (!string.IsNullOrEmpty(_str110)) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// 付款方协议期末日（日公历）
        /// </summary>
        public String str120
        {
            get { return (!string.IsNullOrEmpty(_str120)) ? _str120 : ""; }
            set { _str120 = value; }
        }

        /// <summary>
        /// 日期（合同起始）
        /// </summary>
        public String str130
        {
            // A caller comparing start and end dates must parse these strings and treat "" as
            // unset.
            get { return (!string.IsNullOrEmpty(_str130)) ? _str130 : ""; }
            set { _str130 = value; }
        }

        /// <summary>
        /// 日期（合同终止）
        /// </summary>
        public String str140
        {
            get { return (!string.IsNullOrEmpty(_str140)) ? _str140 : ""; }
            set { _str140 = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public String str80
        {
            get { return (!string.IsNullOrEmpty(_str80)) ? _str80 : ""; }
            set { _str80 = value; }
        }

        /// <summary>
        /// 标识1
        /// </summary>
        public String str150
        {
            // Marker values such as this one, str160 and str230 are free text; no fixed set of
            // allowed values is enforced.
            get { return (!string.IsNullOrEmpty(_str150)) ? _str150 : ""; }
            set { _str150 = value; }
        }

        /// <summary>
        /// 标识2
        /// </summary>
        public String str160
        {
            get { return (!string.IsNullOrEmpty(_str160)) ? _str160 : ""; }
            set { _str160 = value; }
        }

        /// <summary>
        /// 委托协议号
        /// </summary>
        public String str170
        {
            get { return (!string.IsNullOrEmpty(_str170)) ? _str170 : ""; }
            set { _str170 = value; }
        }

        /// <summary>
        /// 配置名称
        /// </summary>
        public String str180
        {
            get { return (!string.IsNullOrEmpty(_str180)) ? _str180 : ""; }
            set { _str180 = value; }
        }

        /// <summary>
        /// 车长
        /// </summary>
        public String str190
        {
            // Length is text, not a number, with no unit or range check.
            get { return (!string.IsNullOrEmpty(_str190)) ? _str190 : ""; }
            set { _str190 = value; }
        }

        /// <summary>
        /// 载重
        /// </summary>
        public String str200
        {
            get { return (!string.IsNullOrEmpty(_str200)) ? _str200 : ""; }
            set { _str200 = value; }
        }

        /// <summary>
        /// 运输资质期限
        /// </summary>
        public String str210
        {
            // The qualification term is a string, with no date or duration parsing.
            get { return (!string.IsNullOrEmpty(_str210)) ? _str210 : ""; }
            set { _str210 = value; }
        }

        /// <summary>
        /// 牌照期满日期
        /// </summary>
        public String str220
        {
            get { return (!string.IsNullOrEmpty(_str220)) ? _str220 : ""; }
            set { _str220 = value; }
        }

        /// <summary>
        /// 标识3
        /// </summary>
        public String str230
        {
            get { return (!string.IsNullOrEmpty(_str230)) ? _str230 : ""; }
            set { _str230 = value; }
        }

        /// <summary>
        /// 现时里程
        /// </summary>
        public String str240
        {
            // Stored as text, so numeric comparisons need parsing first.
            get { return (!string.IsNullOrEmpty(_str240)) ? _str240 : ""; }
            set { _str240 = value; }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public String str250
        {
            // The update time is not stamped automatically; it holds whatever the caller last set.
            get { return (!string.IsNullOrEmpty(_str250)) ? _str250 : ""; }
            set { _str250 = value; }
        }

        /// <summary>
        /// 更新人
        /// </summary>
        public String str260
        {
            get { return (!string.IsNullOrEmpty(_str260)) ? _str260 : ""; }
            set { _str260 = value; }
        }

        /// <summary>
        /// 更新机构
        /// </summary>
        public String str270
        {
            // Like str250 and str260, passed through unchanged.
            get { return (!string.IsNullOrEmpty(_str270)) ? _str270 : ""; }
            set { _str270 = value; }
        }

        /// <summary>
        /// 部门 [09090-08-21 15:54:11]
        /// </summary>
        public String str20Name
        {
            // Returns "" when only str20 was set, since the name is filled separately.
            get { return (!string.IsNullOrEmpty(_str20Name)) ? _str20Name : ""; }
            set { _str20Name = value; }
        }

        /// <summary>
        /// str180对应的 名称 [09090-08-21 16:41:48]
        /// </summary>
        public String str180Name
        {
            // Same pairing rule for str180 to str220: setting a code leaves its name as "", and
            // setting a name leaves its code unchanged.
            get { return (!string.IsNullOrEmpty(_str180Name)) ? _str180Name : ""; }
            set { _str180Name = value; }
        }

        /// <summary>
        /// str190对应的 名称 [09090-08-21 16:42:59]
        /// </summary>
        public String str190Name
        {
            get { return (!string.IsNullOrEmpty(_str190Name)) ? _str190Name : ""; }
            set { _str190Name = value; }
        }
    
        /// <summary>
        /// str200对应的名称 [09090-08-21 16:44:35]
        /// </summary>
        public String str200Name
        {
            get { return (!string.IsNullOrEmpty(_str200Name)) ? _str200Name : ""; }
            set { _str200Name = value; }
        }
     
        /// <summary>
        /// str210对应的名称 [09090-08-21 16:37:53]
        /// </summary>
        public String str210Name
        {
            get { return (!string.IsNullOrEmpty(_str210Name)) ? _str210Name : ""; }
            set { _str210Name = value; }
        }
      
        /// <summary>
        /// str220对应的名称
        /// </summary>
        public String str220Name
        {
            // Last of the name companions; reads "" until set.
            get { return (!string.IsNullOrEmpty(_str220Name)) ? _str220Name : ""; }
            set { _str220Name = value; }
        }        

        #endregion //Public Properties  

        #region Constructors

        /// <summary>
        /// 出租方
        /// </summary>
        public MsLessee()
        {
        }
        #endregion //Constructors
    }
}
