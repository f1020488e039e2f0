/*
 * Holds one purchase record as a flat set of string fields, covering its IDs, approval-flow
 * details, creator and dates, contact, purchasing and reminder settings, as a message type derived
 * from MsAssetBase. Every property reads back an empty string when its backing field is null or
 * empty, so callers can concatenate or compare values without null checks. Setters store whatever
 * they receive unchanged, with no trimming, parsing or validation, and no property reads or writes
 * any other. Code and label pairs such as str30 and str30Name are kept in separate fields, so each
 * must be set on its own.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    /// <summary>
    /// 购入
    /// </summary>
    public class MsBuy : MsAssetBase
    {
        /// <summary>
        /// Nothing in this class assigns these backing fields, so each starts as null. The
        /// properties below turn that null into an empty string on read, so a newly built instance
        /// reports "" for every member declared here.
        /// </summary>
        private string _str10;        // OID
        private string _str20;        // ＯＩＤ（PK）
        private string _str30;        // 购入申请单ID
        private string _str30Name;
        private string _str40;        // 购入申请单管理号
        private string _str40Name;
        private string _str50;        // 库位地点ID
        private string _str60;        // 购入日区分
        private string _str70;        // 审批流文档
        private string _str70Name;
        private string _str75;        // 文档分类
        private string _str75Name;
        /// <summary>
        /// The creation date-time is kept as text rather than as a DateTime. Its format is whatever
        /// the setter was given, and this class does no conversion or range check.
        /// </summary>
        private string _str80;        // 作成日时
        private string _str80Name;
        private string _str90;        // 作成人
        private string _str90Name;
        private string _str100;        // 作成所属部门
        private string _str100Name;
        /// <summary>
        /// As with the creation time, the approval completion time and its Name companion are
        /// strings that are never converted.
        /// </summary>
        private string _str110;        // 审批流执行完成时间
        private string _str110Name;
        private string _str120;        // 是否停用
        private string _str130;        // 执行状态
        private string _str140;        // 业务类型
        /// <summary>
        /// The selection flag is a string rather than a bool. This class neither checks nor
        /// normalizes it, so any text, including "", can be stored and read back.
        /// </summary>
        private string _isCheck;        // 是否选中
        private string _str150;        // 联系人
        private string _str160;        // 联系人电话
        private string _str170;        // 申请单类型
        private string _str180;        // 修改日时
        private string _str190;        // 修改人
        /// <summary>
        /// The year and serial code is held as one string. This class neither splits it nor builds
        /// it from parts.
        /// </summary>
        private string _str200;        // 年度+流水码
        private string _str210;        // 用户所属人员ID
        private string _str220;        // 接口
        private string _str230;        // 采购部门
        private string _str240;        // 采购类别
        private string _str250;        // 点检结果
        private string _str260;        // 备考
        private string _str270;        // 业务类型
        private string _str280;        // 收藏数量
        private string _str290;        // 纳期提醒频率
        /// <summary>
        /// Like the fields above, these ten are plain strings. Each has its own Name field further
        /// down that is stored independently.
        /// </summary>
        private string _str300;
        private string _str310;
        private string _str320;
        private string _str330;
        private string _str340;
        private string _str350;
        private string _str360;
        private string _str370;
        private string _str380;
        private string _str390;
        private string _str300Name;
        private string _str310Name;
        private string _str320Name;
        private string _str330Name;
        private string _str340Name;
        private string _str350Name;
        private string _str360Name;
        private string _str370Name;
        private string _str380Name;
        private string _str390Name;

        /// <summary>
        /// Each getter tests string.IsNullOrEmpty on its field. After str10 = null it returns "",
        /// and after str10 = "" it also returns "". After str10 = " " it returns the single space
        /// unchanged, because whitespace is not empty. The field itself still holds the null, but
        /// that difference cannot be seen from outside.
        /// </summary>
        public string str10 { get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; } set { _str10 = value; } }
        public string str20 { get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; } set { _str20 = value; } }
        public string str30 { get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; } set { _str30 = value; } }
        /// <summary>
        /// Setting str30 leaves str30Name untouched, and the reverse holds too. No code here keeps
        /// the two in step.
        /// </summary>
        public string str30Name { get { return !string.IsNullOrEmpty(_str30Name) ? _str30Name : ""; } set { _str30Name = value; } }
        public string str40 { get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; } set { _str40 = value; } }
        public string str40Name { get { return !string.IsNullOrEmpty(_str40Name) ? _str40Name : ""; } set { _str40Name = value; } }
        public string str50 { get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; } set { _str50 = value; } }
        public string str60 { get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; } set { _str60 = value; } }
        public string str70 { get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; } set { _str70 = value; } }
        public string str70Name { get { return !string.IsNullOrEmpty(_str70Name) ? _str70Name : ""; } set { _str70Name = value; } }
        public string str75 { get { return !string.IsNullOrEmpty(_str75) ? _str75 : ""; } set { _str75 = value; } }
        public string str75Name { get { return !string.IsNullOrEmpty(_str75Name) ? _str75Name : ""; } set { _str75Name = value; } }
        public string str80 { get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; } set { _str80 = value; } }
        public string str80Name { get { return !string.IsNullOrEmpty(_str80Name) ? _str80Name : ""; } set { _str80Name = value; } }
        public string str90 { get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; } set { _str90 = value; } }
        public string str90Name { get { return !string.IsNullOrEmpty(_str90Name) ? _str90Name : ""; } set { _str90Name = value; } }
        public string str100 { get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; } set { _str100 = value; } }
        public string str100Name { get { return !string.IsNullOrEmpty(_str100Name) ? _str100Name : ""; } set { _str100Name = value; } }
        public string str110 { get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; } set { _str110 = value; } }
        public string str110Name { get { return !string.IsNullOrEmpty(_str110Name) ? _str110Name : ""; } set { _str110Name = value; } }
        public string str120 { get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; } set { _str120 = value; } }
        public string str130 { get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; } set { _str130 = value; } }
        public string str140 { get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; } set { _str140 = value; } }
        public string str150 { get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; } set { _str150 = value; } }
        /// <summary>
        /// The condition is written the other way round from the neighbouring getters, but the
        /// result is identical: null or empty yields "", and anything else is returned as stored.
        /// </summary>
        public string isCheck { get { return string.IsNullOrEmpty(_isCheck) ? "" : _isCheck; } set { _isCheck = value; } }
        public string str160 { get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; } set { _str160 = value; } }
        public string str170 { get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; } set { _str170 = value; } }
        public string str180 { get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; } set { _str180 = value; } }
        public string str190 { get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; } set { _str190 = value; } }
        public string str200 { get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; } set { _str200 = value; } }
        public string str210 { get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; } set { _str210 = value; } }
        public string str220 { get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; } set { _str220 = value; } }
        public string str230 { get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; } set { _str230 = value; } }
        public string str240 { get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; } set { _str240 = value; } }
        public string str250 { get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; } set { _str250 = value; } }
        public string str260 { get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; } set { _str260 = value; } }
        public string str270 { get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; } set { _str270 = value; } }
        public string str280 { get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; } set { _str280 = value; } }
        public string str290 { get { return !string.IsNullOrEmpty(_str290) ? _str290 : ""; } set { _str290 = value; } }
        /// <summary>
        /// The same null-to-empty rule applies here. Because no value is ever returned as null, a
        /// caller cannot tell an unset field from one explicitly set to "".
        /// </summary>
        public string str300 { get { return !string.IsNullOrEmpty(_str300) ? _str300 : ""; } set { _str300 = value; } }
        public string str310 { get { return !string.IsNullOrEmpty(_str310) ? _str310 : ""; } set { _str310 = value; } }
        public string str320 { get { return !string.IsNullOrEmpty(_str320) ? _str320 : ""; } set { _str320 = value; } }
        public string str330 { get { return !string.IsNullOrEmpty(_str330) ? _str330 : ""; } set { _str330 = value; } }
        public string str340 { get { return !string.IsNullOrEmpty(_str340) ? _str340 : ""; } set { _str340 = value; } }
        public string str350 { get { return !string.IsNullOrEmpty(_str350) ? _str350 : ""; } set { _str350 = value; } }
        public string str360 { get { return !string.IsNullOrEmpty(_str360) ? _str360 : ""; } set { _str360 = value; } }
        public string str370 { get { return !string.IsNullOrEmpty(_str370) ? _str370 : ""; } set { _str370 = value; } }
        public string str380 { get { return !string.IsNullOrEmpty(_str380) ? _str380 : ""; } set { _str380 = value; } }
        public string str390 { get { return !string.IsNullOrEmpty(_str390) ? _str390 : ""; } set { _str390 = value; } }
        /// <summary>
        /// The Name properties for str300 through str390 follow the same rule and are independent
        /// of the matching code properties.
        /// </summary>
        public string str300Name { get { return !string.IsNullOrEmpty(_str300Name) ? _str300Name : ""; } set { _str300Name = value; } }
        public string str310Name { get { return !string.IsNullOrEmpty(_str310Name) ? _str310Name : ""; } set { _str310Name = value; } }
        public string str320Name { get { return !string.IsNullOrEmpty(_str320Name) ? _str320Name : ""; } set { _str320Name = value; } }
        public string str330Name { get { return !string.IsNullOrEmpty(_str330Name) ? _str330Name : ""; } set { _str330Name = value; } }
        public string str340Name { get { return !string.IsNullOrEmpty(_str340Name) ? _str340Name : ""; } set { _str340Name = value; } }
        public string str350Name { get { return !string.IsNullOrEmpty(_str350Name) ? _str350Name : ""; } set { _str350Name = value; } }
        public string str360Name { get { return !string.IsNullOrEmpty(_str360Name) ? _str360Name : ""; } set { _str360Name = value; } }
        public string str370Name { get { return !string.IsNullOrEmpty(_str370Name) ? _str370Name : ""; } set { _str370Name = value; } }
        public string str380Name { get { return !string.IsNullOrEmpty(_str380Name) ? _str380Name : ""; } set { _str380Name = value; } }
        public string str390Name { get { return !string.IsNullOrEmpty(_str390Name) ? _str390Name : ""; } set { _str390Name = value; } }
    }
}
