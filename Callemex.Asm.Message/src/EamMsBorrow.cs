/*
 * Carries one borrow record as a plain message object: header fields for the borrowing unit,
 * borrower, handler, dates, reason and state, plus a list of detail rows. Each string property
 * writes its setter value straight into a private field, and its getter hands back that field
 * unless it is null or empty, in which case it returns "". The detail list is an auto-property
 * without that substitution, so it reads as null until a caller assigns it. No property reads or
 * changes another, so an ID and its matching name agree only if the caller sets both.
 */
using System.Collections.Generic;
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 借用消息体
    /// </summary>
    public class EamMsBorrow
    {
        #region Model
        /// <summary>
        /// Backing fields start as null; the getters below map both null and "" to "", so a reader
        /// sees the same value whether a field was never set or was set empty.
        /// </summary>
        private string _borRecId;
        private string _borDeptId;
        private string _borUserId;
        private string _borDeptName;
        private string _borUserName;
        private string _borDt;
        private string _borReason;
        private string _borMemo;
        private string _retSign;
        private string _borStateName;
        private string _borrowCode;
        private string _predictReturnDt;
        private string _string120;
        private string _string130;
        private string _string140;
        /// <summary>
        /// _int190 and _int200 hold the handling person ID and handling department ID; they are
        /// exposed as handlingPersonId and handlingDeptId, not under their own names, and are
        /// strings like every other field.
        /// </summary>
        private string _int190;
        private string _int200;
        private string _handlingPersonName;
        private string _handlingDeptName;

        #region 属性
        /// <summary>
        /// 借用主表编码
        /// </summary>
        public string borRecId
        {
            set { _borRecId = value; }
            // Only null and "" are replaced: a value of " " is returned unchanged, because
            // string.IsNullOrEmpty does not treat whitespace as empty.
            get { return !string.IsNullOrEmpty(_borRecId) ? _borRecId : ""; }
        }
        /// <summary>
        /// 借用单位
        /// </summary>
        public string borDeptId
        {
            set { _borDeptId = value; }
            get { return !string.IsNullOrEmpty(_borDeptId) ? _borDeptId : ""; }
        }
        /// <summary>
        /// 借用人编码
        /// </summary>
        public string borUserId
        {
            set { _borUserId = value; }
            get { return !string.IsNullOrEmpty(_borUserId) ? _borUserId : ""; }
        }
        /// <summary>
        /// 借用单位名称
        /// </summary>
        public string borDeptName
        {
            set { _borDeptName = value; }
            get { return !string.IsNullOrEmpty(_borDeptName) ? _borDeptName : ""; }
        }
        /// <summary>
        /// 借用人名称
        /// </summary>
        public string borUserName
        {
            set { _borUserName = value; }
            get { return !string.IsNullOrEmpty(_borUserName) ? _borUserName : ""; }
        }
        /// <summary>
        /// 借用时间
        /// </summary>
        public string borDt
        {
            set { _borDt = value; }
            // The borrow time is held as text with no parsing, so any format the sender uses
            // passes through; a setter value of null later reads back as "", not as a missing
            // date.
            get { return !string.IsNullOrEmpty(_borDt) ? _borDt : ""; }
        }
        /// <summary>
        /// 借用理由
        /// </summary>
        public string borReason
        {
            set { _borReason = value; }
            get { return !string.IsNullOrEmpty(_borReason) ? _borReason : ""; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string borMemo
        {
            set { _borMemo = value; }
            get { return !string.IsNullOrEmpty(_borMemo) ? _borMemo : ""; }
        }
        /// <summary>
        /// 归还标志
        /// </summary>
        public string retSign
        {
            set { _retSign = value; }
            // The return flag is kept as free text; nothing here checks it against a fixed set of
            // values.
            get { return !string.IsNullOrEmpty(_retSign) ? _retSign : ""; }
        }
        /// <summary>
        /// 借用明细
        /// </summary>
        public List<EamMsBorrowRel> EamMsBorrowRel { get; set; }
        /// <summary>
        /// 借用单号
        /// </summary>
        public string borrowCode
        {
            set { _borrowCode = value; }
            get { return !string.IsNullOrEmpty(_borrowCode) ? _borrowCode : ""; }
        }
        /// <summary>
        /// 单据状态
        /// </summary>
        public string borStateName
        {
            set { _borStateName = value; }
            get { return !string.IsNullOrEmpty(_borStateName) ? _borStateName : ""; }
        }
        /// <summary>
        /// 预计归还时间
        /// </summary>
        public string predictReturnDt
        {
            set { _predictReturnDt = value; }
            get { return !string.IsNullOrEmpty(_predictReturnDt) ? _predictReturnDt : ""; }
        }
        /// <summary>
        /// 归还时间
        /// </summary>
        public string string120
        {
            set { _string120 = value; }
            get { return !string.IsNullOrEmpty(_string120) ? _string120 : ""; }
        }
        /// <summary>
        /// 操作说明
        /// </summary>
        public string string130
        {
            set { _string130 = value; }
            get { return !string.IsNullOrEmpty(_string130) ? _string130 : ""; }
        }
        /// <summary>
        /// 是否租迁
        /// </summary>
        public string string140
        {
            set { _string140 = value; }
            get { return !string.IsNullOrEmpty(_string140) ? _string140 : ""; }
        }
        /// <summary>
        /// 经办人名称
        /// </summary>
        public string handlingPersonName
        {
            set { _handlingPersonName = value; }
            get { return !string.IsNullOrEmpty(_handlingPersonName) ? _handlingPersonName : ""; }
        }
        /// <summary>
        /// 经办部门名称
        /// </summary>
        public string handlingDeptName
        {
            set { _handlingDeptName = value; }
            get { return !string.IsNullOrEmpty(_handlingDeptName) ? _handlingDeptName : ""; }
        }
        /// <summary>
        /// 经办人
        /// </summary>
        public string handlingPersonId
        {
            // Writes the handling person ID into _int190, so code that looks for a field named
            // after this property will not find it.
            set { _int190 = value; }
            get { return !string.IsNullOrEmpty(_int190) ? _int190 : ""; }
        }
        /// <summary>
        /// 经办部门ID
        /// </summary>
        public string handlingDeptId
        {
            // Same arrangement as handlingPersonId: handlingDeptId reads and writes _int200.
            set { _int200 = value; }
            get { return !string.IsNullOrEmpty(_int200) ? _int200 : ""; }
        }
        #endregion
        #endregion Model
    }
}
