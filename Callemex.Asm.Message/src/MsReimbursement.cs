/*
 * Holds one reimbursement request as a flat set of string properties layered on the workflow
 * fields of MsAssetBase, plus one MsRCRelation reference. Every string property here uses the same
 * null-or-empty check and returns "" in place of null or empty, while the inherited mainAstId,
 * currWfmStatus and tacheId still default to "0". No property validates, parses or derives
 * anything. Amounts, dates and IDs stay raw strings, and related properties are never kept in step
 * with one another.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// Inheriting from MsAssetBase means one instance carries both the inherited workflow state and
    /// the reimbursement fields below, so reading tacheId here still yields "0" when it was never
    /// set.
    /// </summary>
    public class MsReimbursement : MsAssetBase
    {
        /// <summary>
        /// 申请人名称
        /// </summary>
        private string _str10;
        /// <summary>
        /// Pattern shared by every string property in this class: the getter returns "" when the
        /// field is null or empty, and the setter assigns without checks. Reading therefore never
        /// throws a null reference on string operations, but a caller cannot tell "never set" from
        /// "set to empty".
        /// </summary>
        public string str10
        {
            get { return !string.IsNullOrEmpty(_str10) ? _str10 : ""; }
            set { _str10 = value; }
        }

        /// <summary>
        /// 科室ID
        /// </summary>
        private string _str20;
        /// <summary>
        /// str20, str20Name and str20Code are independent fields. Setting the ID does not fill in
        /// the name or code, so each must be assigned by whoever builds the message.
        /// </summary>
        public string str20
        {
            get { return !string.IsNullOrEmpty(_str20) ? _str20 : ""; }
            set { _str20 = value; }
        }

        /// <summary>
        /// 科室名称
        /// </summary>
        private string _str20Name;
        public string str20Name
        {
            get { return !string.IsNullOrEmpty(_str20Name) ? _str20Name : ""; }
            set { _str20Name = value; }
        }

        /// <summary>
        /// 科室编码
        /// </summary>
        private string _str20Code;
        public string str20Code
        {
            get { return !string.IsNullOrEmpty(_str20Code) ? _str20Code : ""; }
            set { _str20Code = value; }
        }

        /// <summary>
        /// 费用金额
        /// </summary>
        private string _str20Money;
        /// <summary>
        /// The amount is kept as a string, so no numeric format or range is enforced. A value such
        /// as "12.50" or "abc" is stored and returned alike, and any arithmetic must parse it
        /// first.
        /// </summary>
        public string str20Money
        {
            get { return !string.IsNullOrEmpty(_str20Money) ? _str20Money : ""; }
            set { _str20Money = value; }
        }

        /// <summary>
        /// 申请日期
        /// </summary>
        private string _str30;
        /// <summary>
        /// Dates here and in the other date properties are plain strings with no parsing, so their
        /// format is whatever the caller supplies.
        /// </summary>
        public string str30
        {
            get { return !string.IsNullOrEmpty(_str30) ? _str30 : ""; }
            set { _str30 = value; }
        }

        /// <summary>
        /// 费用说明
        /// </summary>
        private string _str40;
        public string str40
        {
            get { return !string.IsNullOrEmpty(_str40) ? _str40 : ""; }
            set { _str40 = value; }
        }

        /// <summary>
        /// 报销流水号
        /// </summary>
        private string _str50;
        /// <summary>
        /// str50 and str50Name are separate backing fields even though they share a summary.
        /// Assigning one leaves the other at "" when read.
        /// </summary>
        public string str50
        {
            get { return !string.IsNullOrEmpty(_str50) ? _str50 : ""; }
            set { _str50 = value; }
        }

        /// <summary>
        /// 报销流水号
        /// </summary>
        private string _str50Name;
        public string str50Name
        {
            get { return !string.IsNullOrEmpty(_str50Name) ? _str50Name : ""; }
            set { _str50Name = value; }
        }

        /// <summary>
        /// 附件名称
        /// </summary>
        private string _str60;
        public string str60
        {
            get { return !string.IsNullOrEmpty(_str60) ? _str60 : ""; }
            set { _str60 = value; }
        }

        /// <summary>
        /// 附件大小
        /// </summary>
        private string _str70;
        /// <summary>
        /// The attachment size is a string, so units and numeric form are not checked. An unset
        /// size reads as "", not "0".
        /// </summary>
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        /// <summary>
        /// 附件路径
        /// </summary>
        private string _str80;
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        /// <summary>
        /// 技术科审批意见
        /// </summary>
        private string _str90;
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        /// <summary>
        /// 技术科处理人
        /// </summary>
        private string _str100;
        /// <summary>
        /// The handler and handling-date properties for each review step are stored separately, so
        /// nothing here ties a date to the person who set it.
        /// </summary>
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        /// <summary>
        /// 技术科处理日期
        /// </summary>
        private string _str110;
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        /// <summary>
        /// 财务科处理意见
        /// </summary>
        private string _str120;
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        /// <summary>
        /// 财务科办理人
        /// </summary>
        private string _str130;
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        /// <summary>
        /// 财务科人员办理日期
        /// </summary>
        private string _str140;
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        /// <summary>
        /// 领取人
        /// </summary>
        private string _str150;
        public string str150
        {
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        /// <summary>
        /// 出纳
        /// </summary>
        private string _str160;
        public string str160
        {
            get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        /// <summary>
        /// 出纳
        /// </summary>
        private string _str160Name;
        /// <summary>
        /// str160Name has its own field apart from str160. Both read as "" until each is assigned.
        /// </summary>
        public string str160Name
        {
            get { return !string.IsNullOrEmpty(_str160Name) ? _str160Name : ""; }
            set { _str160Name = value; }
        }

        /// <summary>
        /// 出纳经办人领取日期
        /// </summary>
        private string _str170;
        public string str170
        {
            get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        /// <summary>
        /// 出纳经办人领取日期
        /// </summary>
        private string _str170Name;
        /// <summary>
        /// Goes by its own field _str170Name. The summary above matches str170's, but the two
        /// values are stored independently.
        /// </summary>
        public string str170Name
        {
            get { return !string.IsNullOrEmpty(_str170Name) ? _str170Name : ""; }
            set { _str170Name = value; }
        }

        /// <summary>
        /// 报销人领取日期
        /// </summary>
        private string _str180;
        public string str180
        {
            get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        /// <summary>
        /// 报销人
        /// </summary>
        private string _str190;
        public string str190
        {
            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        /// <summary>
        /// 报销人
        /// </summary>
        private string _str200;
        public string str200
        {
            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        /// <summary>
        /// 领取锁之前节点
        /// </summary>
        private string _str210;
        /// <summary>
        /// str210 and str220 carry the same summary yet are backed by different fields, so each
        /// keeps its own value.
        /// </summary>
        public string str210
        {
            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }
            set { _str210 = value; }
        }

        /// <summary>
        /// 领取锁之前节点
        /// </summary>
        private string _str220;
        public string str220
        {
            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }
            set { _str220 = value; }
        }

        /// <summary>
        /// 申请人ID
        /// </summary>
        private string _str230;
        /// <summary>
        /// The ID and its Name companion below are set independently. No lookup fills the name from
        /// the ID.
        /// </summary>
        public string str230
        {
            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }
            set { _str230 = value; }
        }

        /// <summary>
        /// 申请人ID
        /// </summary>
        private string _str230Name;
        public string str230Name
        {
            get { return !string.IsNullOrEmpty(_str230Name) ? _str230Name : ""; }
            set { _str230Name = value; }
        }

        /// <summary>
        /// 技术科审批人ID
        /// </summary>
        private string _str240;
        public string str240
        {
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }
            set { _str240 = value; }
        }

        /// <summary>
        /// 技术科审批人ID
        /// </summary>
        private string _str240Name;
        public string str240Name
        {
            get { return !string.IsNullOrEmpty(_str240Name) ? _str240Name : ""; }
            set { _str240Name = value; }
        }
        /// <summary>
        /// 财务科审批人ID
        /// </summary>
        private string _str250;
        public string str250
        {
            get { return !string.IsNullOrEmpty(_str250) ? _str250 : ""; }
            set { _str250 = value; }
        }
        /// <summary>
        /// 财务科审批人ID
        /// </summary>
        private string _str250Name;
        public string str250Name
        {
            get { return !string.IsNullOrEmpty(_str250Name) ? _str250Name : ""; }
            set { _str250Name = value; }
        }
        /// <summary>
        /// 回退属性
        /// </summary>
        private string _str260;
        /// <summary>
        /// The rollback fields str260, str270 and str280 are plain strings. Nothing here requires
        /// them to be set together, and each reads as "" when unset.
        /// </summary>
        public string str260
        {
            get { return !string.IsNullOrEmpty(_str260) ? _str260 : ""; }
            set { _str260 = value; }
        }

        /// <summary>
        /// 回退ID
        /// </summary>
        private string _str270;
        public string str270
        {
            get { return !string.IsNullOrEmpty(_str270) ? _str270 : ""; }
            set { _str270 = value; }
        }

        /// <summary>
        /// 回退原因
        /// </summary>
        private string _str280;
        public string str280
        {
            get { return !string.IsNullOrEmpty(_str280) ? _str280 : ""; }
            set { _str280 = value; }
        }

        /// <summary>
        /// RCRelation(动态属性)
        /// </summary>
        private MsRCRelation _rcRel;
        /// <summary>
        /// Unlike the string properties, this one has no fallback. The getter returns the stored
        /// reference as is, so it is null until assigned and callers must check before using its
        /// members.
        /// </summary>
        public MsRCRelation rcRel
        {
            get { return _rcRel; }
            set { _rcRel = value; }
        }

    }
}
