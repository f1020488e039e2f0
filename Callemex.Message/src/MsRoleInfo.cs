/*
 * Holds a role record as plain settable strings plus a list of MsRoleRight entries, with no
 * parsing or checks; string getters return an empty string for a null or empty field.
 */
using System.Collections.Generic;

namespace Callemex.Message
{
    /// <summary>
    /// MsRoleInfo 的类说明
    /// 角色对象描述类
    /// </summary>
    public class MsRoleInfo : MsBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsRoleInfo() { }
        #endregion
        #region 各个属性信息
        private string _roleId;
        /// <summary>
        /// 获取 roleId
        /// </summary>
        public string roleId
        {
            get { return !string.IsNullOrEmpty(_roleId) ? _roleId : ""; }
            set { _roleId = value; }
        }

        private string _roleName;
        /// <summary>
        /// 获取 roleName
        /// </summary>
        public string roleName
        {
            get { return !string.IsNullOrEmpty(_roleName) ? _roleName : ""; }
            set { _roleName = value; }
        }

        private string _roleDesc;
        /// <summary>
        /// 获取 roleDesc
        /// </summary>
        public string roleDesc
        {
            get { return !string.IsNullOrEmpty(_roleDesc) ? _roleDesc : ""; }
            set { _roleDesc = value; }
        }

        private string _roleRange;
        /// <summary>
        /// 获取 roleRange
        /// </summary>
        public string roleRange
        {
            // roleRange, rangeFlag, roleFlag and deleteFlag are free text here. No set of allowed
            // values is enforced, so any flag encoding is up to callers.
            get { return !string.IsNullOrEmpty(_roleRange) ? _roleRange : ""; }
            set { _roleRange = value; }
        }

        private string _rangeFlag;
        /// <summary>
        /// 获取 rangeFlag
        /// </summary>
        public string rangeFlag
        {
            get { return !string.IsNullOrEmpty(_rangeFlag) ? _rangeFlag : ""; }
            set { _rangeFlag = value; }
        }

        private string _roleFlag;
        /// <summary>
        /// 获取 roleFlag
        /// </summary>
        public string roleFlag
        {
            get { return !string.IsNullOrEmpty(_roleFlag) ? _roleFlag : ""; }
            set { _roleFlag = value; }
        }

        private string _deleteFlag;
        /// <summary>
        /// 获取 deleteFlag
        /// </summary>
        public string deleteFlag
        {
            get { return !string.IsNullOrEmpty(_deleteFlag) ? _deleteFlag : ""; }
            set { _deleteFlag = value; }
        }

        /// <summary>
        /// Starts as an empty list, so callers can add to it at once without assigning one first.
        /// </summary>
        private List<MsRoleRight> _msRoleRightList = new List<MsRoleRight>();

        /// <summary>
        /// 获取 RoleRightList
        /// </summary>
        public List<MsRoleRight> msRoleRightList
        {
            // The conditional returns the field unchanged, so assigning null through the setter
            // makes the getter return null rather than an empty list. The getter hands out the
            // list itself, so changes made by callers are seen by every later reader.
            get { return _msRoleRightList != null ? _msRoleRightList : null; }
            set { _msRoleRightList = value; }
            
        }

        #endregion
    }
}
