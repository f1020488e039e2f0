/*
 * Carries one data-right rule as strings, plus the list of role-right entries that belong to it,
 * built on MsBase. The string getters turn null or empty into "". The role-right list starts as a
 * new empty list for each instance and is handed out by reference, so adding to msRoleRightList
 * changes this object's own list.
 */
using System.Collections.Generic;

namespace Callemex.Message
{
    /// <summary>
    /// 表PF_DATARIGHT实体
    /// </summary>
    public class MsDataRightInfo : MsBase
    {
        #region 
        private string _dataRightId;
        private string _dataRightName;
        private string _rightGradeNum;
        private string _appRangeNumber;
        private string _categoryCode1;
        private string _categoryCode2;
        /// <summary>
        /// Initialised per instance, so a freshly built object does not return null from
        /// msRoleRightList unless a caller assigns null.
        /// </summary>
        private System.Collections.Generic.List<MsRoleRight> _msRoleRightList = new List<MsRoleRight>();
        private string _str70;
        private string _str80;
        private string _str90;
        private string _str100;
        private string _str110;
        #endregion

        public MsDataRightInfo() { }

        /// <summary>
        /// 数据权限规则对象ID
        /// </summary>
        public string dataRightId
        {
            get { return !string.IsNullOrEmpty(_dataRightId) ? _dataRightId : ""; }
            set { _dataRightId = value; }
        }
        /// <summary>
        /// 数据权限名称
        /// </summary>
        public string dataRightName
        {
            get { return !string.IsNullOrEmpty(_dataRightName) ? _dataRightName : ""; }
            set { _dataRightName = value; }
        }
        /// <summary>
        /// 数据权限级别：1对象级,2机构级(按机构区分)
        /// </summary>
        public string rightGradeNum
        {
            // Stored as text without checking the listed levels. It is separate from the inherited
            // dataRightNum, whose getter defaults to "0", while this one defaults to "".
            get { return !string.IsNullOrEmpty(_rightGradeNum) ? _rightGradeNum : ""; }
            set { _rightGradeNum = value; }
        }
        public string appRangeNumber
        {
            get { return !string.IsNullOrEmpty(_appRangeNumber) ? _appRangeNumber : ""; }
            set { _appRangeNumber = value; }
        }
        public string categoryCode1
        {
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }

        /// <summary>
        /// 角色权限操作对象列表
        /// </summary>
        public List<MsRoleRight> msRoleRightList
        {
            // The conditional returns the field in both branches, so the getter yields the stored
            // list: the same instance on each read, or null if a caller set null. Code that
            // iterates it after such an assignment must check for null.
            get { return _msRoleRightList != null ? _msRoleRightList : null; }
            set { _msRoleRightList = value; }
        }

        /// <summary>
        /// 备用
        /// </summary>
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }
        /// <summary>
        /// 备用
        /// </summary>
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }
    }
}
