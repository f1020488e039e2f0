/*
 * Holds one stock-take plan as a flat set of string properties on MsAssetBase, with no behaviour
 * beyond storage. Every getter turns a null or empty backing field into "", so readers never
 * receive null. Every setter stores the value unchanged, including null. No property is linked to
 * another, and none is format-checked: dates, counts and range ids are all plain text that callers
 * fill in and parse.
 */
using System;

namespace Callemex.Asm.Message {
    //盘点计划
    public class MsCheckPlan:MsAssetBase {
        //盘点计划主键
        private string _checkplanId;
        //盘点计划编号
        private string _checkplanCode;
        //开展盘单人Id
        private string _checkplanBy;
        //开始日期
        private string _beginDate;
        //截止日期
        private string _endDate;
        //盘点计划状态
        private string _checkplanStatu;
        //盘点实物范围
        private string _grNumber;
        //盘点部门范围
        private string _deptNumber;
        //经办人Id
        private string _jbrId;
        /// <summary>
        /// _jbrName, _jbrDept and _jbrDeptName sit beside _jbrId but are set separately. Assigning
        /// an id never fills in the matching name, so a caller that changes one must change the
        /// others too.
        /// </summary>
        private string _jbrName;
        private string _jbrDept;
        private string _jbrDeptName;
        //盘点实物方式
        private string _isgrCheck;
        //备注
        private string _remark;
        //预留字段
        private string _str130;
        /// <summary>
        /// These slots have no logic of their own. Like every field here, they start as null and
        /// read back as "" until a caller sets them.
        /// </summary>
        private string _str140;
        private string _str150;
        private string _str160;
        private string _str170;
        private string _str180;
        private string _str190;
        private string _str200;
        //参与部门数
        private string _planNumber;
        //损益审核通过的数量
        private string _planLoseNumber;
        //盘点审核通过的数量
        private string _planWinNumber;
        /// <summary>
        /// _grCheckNumber is a count held as a string, like the three above it. A value such as
        /// "12" is neither parsed nor range-checked, so "abc" is stored and returned just as
        /// readily.
        /// </summary>
        private string _grCheckNumber;

        //自定义类目-资产类别Code
        private string _assetlbCode;
        //自定义类目-资产类别名称
        private string _assetlbName;

        //自定义类目-资产类型Id
        private string _assetTypeId;
        /// <summary>
        /// _assetTypeName pairs with _assetTypeId. As with the category and status pairs, the id
        /// and the name are independent fields and can drift apart if only one is assigned.
        /// </summary>
        private string _assetTypeName;

        //自定义类目-资产状态Code
        private string _assetStatuCode;
        private string _assetStatuName;

        //目标盘点范围Id ，根据盘点方式区分盘点范围为如下 
        //范围为盘点部门的值为：部门主键Id，
        //人员的值为：人员主键Id，
        //地点的值为：地点Id
        private string _checkRange;

        /// <summary>
        /// _checkDeptId and _checkDeptName are separate from _checkRange. The class derives neither
        /// from the range nor from isgrCheck, so the caller must keep them consistent with the
        /// chosen check mode.
        /// </summary>
        private string _checkDeptId;
        private string _checkDeptName;

        public string checkplanId {
            // Returns "" instead of null or empty. After checkplanId = null, reading gives "", so
            // code that tests for a missing id must compare with "" or use IsNullOrEmpty, not test
            // for null.
            get { return !String.IsNullOrEmpty(_checkplanId) ? _checkplanId : ""; }
            set { _checkplanId = value; }
        }

        public string checkplanCode {
            get { return !String.IsNullOrEmpty(_checkplanCode) ? _checkplanCode : ""; }
            set { _checkplanCode = value; }
        }

        public string checkplanBy {
            get { return !String.IsNullOrEmpty(_checkplanBy) ? _checkplanBy : ""; }
            set { _checkplanBy = value; }
        }

        public string beginDate {
            // A date is whatever text was set. No format is enforced and beginDate is never
            // compared with endDate, so an end date earlier than the start passes through
            // unchanged.
            get { return !String.IsNullOrEmpty(_beginDate) ? _beginDate : ""; }
            set { _beginDate = value; }
        }

        public string endDate {
            get { return !String.IsNullOrEmpty(_endDate) ? _endDate : ""; }
            set { _endDate = value; }
        }

        public string checkplanStatu {
            get { return !String.IsNullOrEmpty(_checkplanStatu) ? _checkplanStatu : ""; }
            set { _checkplanStatu = value; }
        }

        public string grNumber {
            get { return !String.IsNullOrEmpty(_grNumber) ? _grNumber : ""; }
            set { _grNumber = value; }
        }

        public string deptNumber {
            get { return !String.IsNullOrEmpty(_deptNumber) ? _deptNumber : ""; }
            set { _deptNumber = value; }
        }

        public string jbrId {
            get { return !String.IsNullOrEmpty(_jbrId) ? _jbrId : ""; }
            set { _jbrId = value; }
        }

        public string jbrName {
            get { return !String.IsNullOrEmpty(_jbrName) ? _jbrName : ""; }
            set { _jbrName = value; }
        }

        public string jbrDept {
            get { return !String.IsNullOrEmpty(_jbrDept) ? _jbrDept : ""; }
            set { _jbrDept = value; }
        }

        public string jbrDeptName {
            get { return !String.IsNullOrEmpty(_jbrDeptName) ? _jbrDeptName : ""; }
            set { _jbrDeptName = value; }
        }

        public string isgrCheck {
            // isgrCheck decides how checkRange is read, yet both are plain strings with no list of
            // allowed values here. An unknown mode value is stored and returned as is.
            get { return !String.IsNullOrEmpty(_isgrCheck) ? _isgrCheck : ""; }
            set { _isgrCheck = value; }
        }

        public string remark {
            get { return !String.IsNullOrEmpty(_remark) ? _remark : ""; }
            set { _remark = value; }
        }

        public string str130 {
            // Whitespace is not treated as empty: setting " " makes this getter return " ",
            // because only null and "" fall back to "".
            get { return !String.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        public string str140 {
            get { return !String.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }

        public string str150 {
            get { return !String.IsNullOrEmpty(_str150) ? _str150 : ""; }
            set { _str150 = value; }
        }

        public string str160 {
            get { return !String.IsNullOrEmpty(_str160) ? _str160 : ""; }
            set { _str160 = value; }
        }

        public string str170 {
            get { return !String.IsNullOrEmpty(_str170) ? _str170 : ""; }
            set { _str170 = value; }
        }

        public string str180 {
            get { return !String.IsNullOrEmpty(_str180) ? _str180 : ""; }
            set { _str180 = value; }
        }

        public string str190 {
            get { return !String.IsNullOrEmpty(_str190) ? _str190 : ""; }
            set { _str190 = value; }
        }

        public string str200 {
            get { return !String.IsNullOrEmpty(_str200) ? _str200 : ""; }
            set { _str200 = value; }
        }

        public string planNumber {
            // planNumber, planLoseNumber and planWinNumber hold counts as text. Summing them means
            // the caller must parse them, and an unset count reads as "", not "0".
            get { return !String.IsNullOrEmpty(_planNumber) ? _planNumber : ""; }
            set { _planNumber = value; }
        }

        public string planLoseNumber {
            get { return !String.IsNullOrEmpty(_planLoseNumber) ? _planLoseNumber : ""; }
            set { _planLoseNumber = value; }
        }

        public string planWinNumber {
            get { return !String.IsNullOrEmpty(_planWinNumber) ? _planWinNumber : ""; }
            set { _planWinNumber = value; }
        }

        public string grCheckNumber {
            get { return !String.IsNullOrEmpty(_grCheckNumber) ? _grCheckNumber : ""; }
            set { _grCheckNumber = value; }
        }

        public string assetlbCode {
            get { return !String.IsNullOrEmpty(_assetlbCode) ? _assetlbCode : ""; }
            set { _assetlbCode = value; }
        }

        public string assetlbName {
            get { return !String.IsNullOrEmpty(_assetlbName) ? _assetlbName : ""; }
            set { _assetlbName = value; }
        }

        public string assetTypeId {
            get { return !String.IsNullOrEmpty(_assetTypeId) ? _assetTypeId : ""; }
            set { _assetTypeId = value; }
        }

        public string assetTypeName {
            get { return !String.IsNullOrEmpty(_assetTypeName) ? _assetTypeName : ""; }
            set { _assetTypeName = value; }
        }

        public string assetStatuCode {
            get { return !String.IsNullOrEmpty(_assetStatuCode) ? _assetStatuCode : ""; }
            set { _assetStatuCode = value; }
        }

        public string assetStatuName {
            get { return !String.IsNullOrEmpty(_assetStatuName) ? _assetStatuName : ""; }
            set { _assetStatuName = value; }
        }

        public string checkRange {
            get { return !String.IsNullOrEmpty(_checkRange) ? _checkRange : ""; }
            set { _checkRange = value; }
        }

        public string checkDeptId {
            get { return !String.IsNullOrEmpty(_checkDeptId) ? _checkDeptId : ""; }
            set { _checkDeptId = value; }
        }

        public string checkDeptName {
            get { return !String.IsNullOrEmpty(_checkDeptName) ? _checkDeptName : ""; }
            set { _checkDeptName = value; }
        }
    }
}
