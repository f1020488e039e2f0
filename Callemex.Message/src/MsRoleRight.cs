/*
 * Holds one role's right on one item: the role id, the right code, a right flag, a data range and
 * five typeCode slots, all as strings on top of MsBase. MsDataRightInfo keeps these objects in its
 * msRoleRightList. Each getter returns "" for a null or empty field.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 角色权限操作实体类
    /// </summary>
    public class MsRoleRight : MsBase
    {
        #region 成员变量
        private string _roleId;
        private string _rightCode;
        private string _rightFlag;
        private string _defaultRange;
        private string _typeCode1;
        private string _typeCode2;
        private string _typeCode3;
        private string _typeCode4;
        private string _typeCode5;
        #endregion
        /// <summary>
        /// 空构造器
        /// </summary>
        public MsRoleRight()
        {
        }

        /// <summary>
        /// 角色ID
        /// </summary>
        public string roleId
        {
            get { return !string.IsNullOrEmpty(_roleId) ? _roleId : ""; }
            set { _roleId = value; }
        }
        /// <summary>
        /// 菜单权限
        /// </summary>
        public string rightCode
        {
            get { return !string.IsNullOrEmpty(_rightCode) ? _rightCode : ""; }
            set { _rightCode = value; }
        }
        /// <summary>
        /// 权限状态
        /// </summary>
        public string rightFlag
        {
            // Stored as text, so a check for a granted right has to compare strings, and an unset
            // flag reads as "" rather than any listed state.
            get { return !string.IsNullOrEmpty(_rightFlag) ? _rightFlag : ""; }
            set { _rightFlag = value; }
        }
        /// <summary>
        /// 数据权限范围
        /// </summary>
        public string defaultRange
        {
            // Distinct from the inherited rangType and dataRightNum, which default to "0"; this
            // one defaults to "", so the three are not interchangeable when unset.
            get { return !string.IsNullOrEmpty(_defaultRange) ? _defaultRange : ""; }
            set { _defaultRange = value; }
        }
        /// <summary>
        /// 快捷类型-1
        /// </summary>
        public string typeCode1
        {
            // The five type codes share one rule: raw storage, "" when unset, and no check on
            // content.
            get { return !string.IsNullOrEmpty(_typeCode1) ? _typeCode1 : ""; }
            set { _typeCode1 = value; }
        }
        /// <summary>
        /// 快捷类型-2
        /// </summary>
        public string typeCode2
        {
            get { return !string.IsNullOrEmpty(_typeCode2) ? _typeCode2 : ""; }
            set { _typeCode2 = value; }
        }
        /// <summary>
        /// 快捷类型-3
        /// </summary>
        public string typeCode3
        {
            get { return !string.IsNullOrEmpty(_typeCode3) ? _typeCode3 : ""; }
            set { _typeCode3 = value; }
        }
        /// <summary>
        /// 快捷类型-4
        /// </summary>
        public string typeCode4
        {
            get { return !string.IsNullOrEmpty(_typeCode4) ? _typeCode4 : ""; }
            set { _typeCode4 = value; }
        }
        /// <summary>
        /// 快捷类型-5
        /// </summary>
        public string typeCode5
        {
            get { return !string.IsNullOrEmpty(_typeCode5) ? _typeCode5 : ""; }
            set { _typeCode5 = value; }
        }

    }
}
