/*
 * Carries one return record for a borrowed asset: its own ID, the borrow record's ID, handler and
 * department, return date and code, state, check flag, assessment fields, category pairs,
 * last-modifier details and an attached borrow-relation object. Every string getter turns null or
 * empty into ""; retRel returns the stored reference, possibly null. The class keeps no link
 * between borRecId and retRel, nor between codes and their Name fields, so callers must set each
 * one they need.
 */
namespace Callemex.Asm.Message
{
    public class MsRet:MsAssetBase
    {
        #region Fields

        /// <summary>
        /// String backing fields start null and read back as "", so an empty read cannot separate
        /// never-set from set-to-blank.
        /// </summary>
        private string _retRecId;
        private string _borRecId;
        private string _retUserId;
        private string _retUserName;
        private string _retDeptId;
        private string _retDeptName;
        private string _retDt;
        private string _retMemo;
        private string _retCode;
        private string _borretState;
        private string _borretStateName;
        private string _isCheck;
        private string _string90;
        private string _string100;
        private string _string110;
        private string _string120;
        private string _string130;
        private string _string140;
        private string _string150;
        private string _string160;
        private string _int170;
        private string _int170Name;
        private string _int180;
        private string _int190;
        private string _int200;
        private string _int210;
        private string _category220;
        private string _category230;
        private string _categoryName220;
        private string _categoryName230;
        private string _modifyUserId;
        private string _modifyUserName;
        private string _modifyDate;
        private MsBorrowRel _retRel;

        #endregion Fields

        #region Properties

        /// <summary>
        /// 返还记录id
        /// </summary>
        public string retRecId
        {
            get { return !string.IsNullOrEmpty(_retRecId) ? _retRecId : ""; }
            set { _retRecId = value; }
        }
        /// <summary>
        /// 借阅记录id
        /// </summary>
        public string borRecId
        {
            // Only an ID string is kept here; nothing checks that it matches the borrow record
            // held in retRel.
            get { return !string.IsNullOrEmpty(_borRecId) ? _borRecId : ""; }
            set { _borRecId = value; }
        }
        /// <summary>
        /// 经办人id
        /// </summary>
        public string retUserId
        {
            // Handler ID and name, and department ID and name, are four independent values; a new
            // ID leaves the old name in place.
            get { return !string.IsNullOrEmpty(_retUserId) ? _retUserId : ""; }
            set { _retUserId = value; }
        }
        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string retUserName
        {
            get { return !string.IsNullOrEmpty(_retUserName) ? _retUserName : ""; }
            set { _retUserName = value; }
        }
        /// <summary>
        /// 经办人部门id
        /// </summary>
        public string retDeptId
        {
            get { return !string.IsNullOrEmpty(_retDeptId) ? _retDeptId : ""; }
            set { _retDeptId = value; }
        }
        /// <summary>
        /// 经办人部门姓名
        /// </summary>
        public string retDeptName
        {
            get { return !string.IsNullOrEmpty(_retDeptName) ? _retDeptName : ""; }
            set { _retDeptName = value; }
        }
        /// <summary>
        /// 归还日期
        /// </summary>
        public string retDt
        {
            // Return date is free text with no format check and no comparison against the borrow
            // or modify dates.
            get { return !string.IsNullOrEmpty(_retDt) ? _retDt : ""; }
            set { _retDt = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string retMemo
        {
            get { return !string.IsNullOrEmpty(_retMemo) ? _retMemo : ""; }
            set { _retMemo = value; }
        }
        /// <summary>
        /// 归还操作编码
        /// </summary>
        public string retCode
        {
            // Return code is stored as given; nothing here generates or validates it.
            get { return !string.IsNullOrEmpty(_retCode) ? _retCode : ""; }
            set { _retCode = value; }
        }

        /// <summary>
        /// State code and its name (borretStateName) are separate slots; setting one leaves the
        /// other as it was.
        /// </summary>
        public string borretState
        {
            get { return !string.IsNullOrEmpty(_borretState) ? _borretState : ""; }
            set { _borretState = value; }
        }
        public string borretStateName
        {
            get { return !string.IsNullOrEmpty(_borretStateName) ? _borretStateName : ""; }
            set { _borretStateName = value; }
        }

        /// <summary>
        /// 是否校验
        /// </summary>
        public string isCheck
        {
            // A string rather than a bool, so any text is accepted and an unset value reads ""
            // instead of false.
            get { return !string.IsNullOrEmpty(_isCheck) ? _isCheck : ""; }
            set { _isCheck = value; }
        }
        /// <summary>
        /// 资产状态
        /// </summary>
        public string string90
        {
            // string90 to string160 are plain text slots; string120 to string160 carry no summary
            // but follow the same null-to-"" rule.
            get { return !string.IsNullOrEmpty(_string90) ? _string90 : ""; }
            set { _string90 = value; }
        }
        /// <summary>
        /// 使用情况及借用时长
        /// </summary>
        public string string100
        {
            get { return !string.IsNullOrEmpty(_string100) ? _string100 : ""; }
            set { _string100 = value; }
        }
        /// <summary>
        /// 备注、建议
        /// </summary>
        public string string110
        {
            get { return !string.IsNullOrEmpty(_string110) ? _string110 : ""; }
            set { _string110 = value; }
        }
        public string string120
        {
            get { return !string.IsNullOrEmpty(_string120) ? _string120 : ""; }
            set { _string120 = value; }
        }
        public string string130
        {
            get { return !string.IsNullOrEmpty(_string130) ? _string130 : ""; }
            set { _string130 = value; }
        }
        public string string140
        {
            get { return !string.IsNullOrEmpty(_string140) ? _string140 : ""; }
            set { _string140 = value; }
        }
        public string string150
        {
            get { return !string.IsNullOrEmpty(_string150) ? _string150 : ""; }
            set { _string150 = value; }
        }
        public string string160
        {
            get { return !string.IsNullOrEmpty(_string160) ? _string160 : ""; }
            set { _string160 = value; }
        }
        /// <summary>
        /// 工作质量
        /// </summary>
        public string int170
        {
            // Despite the prefix, int170 to int210 are strings; nothing parses them, so "5" and
            // "good" are both stored unchanged and no range applies.
            get { return !string.IsNullOrEmpty(_int170) ? _int170 : ""; }
            set { _int170 = value; }
        }
        /// <summary>
        /// 工作质量
        /// </summary>
        public string int170Name
        {
            // Shares its summary with int170 but is a separate value; it is not derived from
            // int170.
            get { return !string.IsNullOrEmpty(_int170Name) ? _int170Name : ""; }
            set { _int170Name = value; }
        }
        /// <summary>
        /// 工作态度
        /// </summary>
        public string int180
        {
            // Each assessment field keeps its own value; there is no combined score across int170
            // to int210.
            get { return !string.IsNullOrEmpty(_int180) ? _int180 : ""; }
            set { _int180 = value; }
        }
        /// <summary>
        /// 敬业精神
        /// </summary>
        public string int190
        {
            get { return !string.IsNullOrEmpty(_int190) ? _int190 : ""; }
            set { _int190 = value; }
        }
        /// <summary>
        /// 外勤控制
        /// </summary>
        public string int200
        {
            get { return !string.IsNullOrEmpty(_int200) ? _int200 : ""; }
            set { _int200 = value; }
        }
        /// <summary>
        /// 配合程度
        /// </summary>
        public string int210
        {
            get { return !string.IsNullOrEmpty(_int210) ? _int210 : ""; }
            set { _int210 = value; }
        }
        public string category220
        {
            // category220 and category230 each pair with a categoryName field by name only;
            // neither code nor name is filled from the other.
            get { return !string.IsNullOrEmpty(_category220) ? _category220 : ""; }
            set { _category220 = value; }
        }
        public string categoryName220
        {
            get { return !string.IsNullOrEmpty(_categoryName220) ? _categoryName220 : ""; }
            set { _categoryName220 = value; }
        }
        public string category230
        {
            get { return !string.IsNullOrEmpty(_category230) ? _category230 : ""; }
            set { _category230 = value; }
        }
        public string categoryName230
        {
            get { return !string.IsNullOrEmpty(_categoryName230) ? _categoryName230 : ""; }
            set { _categoryName230 = value; }
        }
        /// <summary>
        /// 修改用户id
        /// </summary>
        public string modifyUserId
        {
            // Modifier ID, name and date are not set automatically when other fields change; they
            // hold whatever a caller last assigned.
            get { return !string.IsNullOrEmpty(_modifyUserId) ? _modifyUserId : ""; }
            set { _modifyUserId = value; }
        }
        /// <summary>
        /// 修改用户姓名
        /// </summary>
        public string modifyUserName
        {
            get { return !string.IsNullOrEmpty(_modifyUserName) ? _modifyUserName : ""; }
            set { _modifyUserName = value; }
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        public string modifyDate
        {
            // Modify date is a string, so no ordering against retDt is enforced.
            get { return !string.IsNullOrEmpty(_modifyDate) ? _modifyDate : ""; }
            set { _modifyDate = value; }
        }
        public MsBorrowRel retRel
        {
            // No null fallback: unlike the strings, this returns null until a relation object is
            // assigned.
            get { return _retRel; }
            set { _retRel = value; }
        }
        #endregion Properties
    }
}
