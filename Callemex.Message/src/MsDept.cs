/*
 * Holds one department record for message exchange: string properties describing the department,
 * its parent, manager, order and category codes, plus a related user, a related organization and a
 * list of users, on top of the MsBase base type. Every string getter turns a null or empty backing
 * field into "", so string reads never yield null, while the three non-string properties return
 * exactly what was stored. Setters only assign and nothing validates, trims or cross-checks
 * values, so no property depends on another and they can be set in any order.
 */
using System.Collections.Generic;

namespace Callemex.Message
{
    /// <summary>
    /// 部门，与WIP平台的字段名称相一致
    /// </summary>
    public class MsDept : MsBase
    {
        /// <summary>
        /// 部门ID
        /// </summary>
        private string _deptId;

        /// <summary>
        /// 部门ID
        /// </summary>
        public string deptId
        {
            // The getter tests the backing field with string.IsNullOrEmpty. When the field is null
            // or "", it returns "", otherwise the stored string itself. Whitespace is neither null
            // nor empty, so a stored " " comes back as " ", not "".
            get { return !string.IsNullOrEmpty(_deptId) ? _deptId : ""; }
            // The setter stores the value as given, null included, so a write and the next read
            // can differ: after deptId = null, reading deptId returns "".
            set { _deptId = value; }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        private string _deptName;

        /// <summary>
        /// 部门名称
        /// </summary>
        public string deptName
        {
            // Because null and "" both read back as "", a caller cannot tell by reading whether
            // deptName was never set or was set to an empty string.
            get { return !string.IsNullOrEmpty(_deptName) ? _deptName : ""; }
            set { _deptName = value; }
        }

        /// <summary>
        /// 上级部门
        /// </summary>
        private string _upDeptId;

        /// <summary>
        /// 上级部门
        /// </summary>
        public string upDeptId
        {
            // The setter accepts any text. Nothing here checks that upDeptId names another
            // department or that it differs from deptId, so a department may point at itself.
            get { return !string.IsNullOrEmpty(_upDeptId) ? _upDeptId : ""; }
            set { _upDeptId = value; }
        }

        /// <summary>
        /// 级别
        /// </summary>
        private string _deptLevelCode;

        /// <summary>
        /// 级别
        /// </summary>
        public string deptLevelCode
        {
            // The level is kept as text. A caller that needs a number must parse it. An unset
            // level reads as "", which int.Parse rejects with a FormatException, while
            // int.TryParse returns false.
            get { return !string.IsNullOrEmpty(_deptLevelCode) ? _deptLevelCode : ""; }
            set { _deptLevelCode = value; }
        }

        /// <summary>
        /// 部门描述
        /// </summary>
        private string _deptDesc;

        /// <summary>
        /// 部门描述
        /// </summary>
        public string deptDesc
        {
            get { return !string.IsNullOrEmpty(_deptDesc) ? _deptDesc : ""; }
            set { _deptDesc = value; }
        }

        /// <summary>
        /// 部门负责人
        /// </summary>
        private string _deptManagerId;

        /// <summary>
        /// 部门负责人
        /// </summary>
        public string deptManagerId
        {
            get { return !string.IsNullOrEmpty(_deptManagerId) ? _deptManagerId : ""; }
            set { _deptManagerId = value; }
        }

        /// <summary>
        /// 部门负责人名字
        /// </summary>
        private string _deptManagerName;

        /// <summary>
        /// 部门负责人名字
        /// </summary>
        public string deptManagerName
        {
            // deptManagerName is stored apart from deptManagerId. Setting the id does not fill in
            // or clear the name, so the two agree only when callers assign both.
            get { return !string.IsNullOrEmpty(_deptManagerName) ? _deptManagerName : ""; }
            set { _deptManagerName = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        private string _deptOrder;

        /// <summary>
        /// 排序
        /// </summary>
        public string deptOrder
        {
            // The order value is text, so ordinal string comparison sorts "10" before "9" and
            // numeric ordering needs the value parsed first. An unset order reads as "", which
            // sorts ahead of any non-empty value.
            get { return !string.IsNullOrEmpty(_deptOrder) ? _deptOrder : ""; }
            set { _deptOrder = value; }
        }

        /// <summary>
        /// 是否有效
        /// </summary>
        private string _effect;

        /// <summary>
        /// 是否有效
        /// </summary>
        public string effect
        {
            // Any string is accepted for effect, and no fixed set of flag values is enforced here.
            get { return !string.IsNullOrEmpty(_effect) ? _effect : ""; }
            set { _effect = value; }
        }

        /// <summary>
        /// 是否有子部门
        /// </summary>
        private string _isHasChild;

        /// <summary>
        /// 是否有子部门
        /// </summary>
        public string isHasChild
        {
            // isHasChild is not computed from any other property. It keeps whatever was last
            // assigned.
            get { return !string.IsNullOrEmpty(_isHasChild) ? _isHasChild : ""; }
            set { _isHasChild = value; }
        }

        /// <summary>
        /// 部门编号
        /// </summary>
        private string _deptCode;

        /// <summary>
        /// 部门编号
        /// </summary>
        public string deptCode
        {
            get { return !string.IsNullOrEmpty(_deptCode) ? _deptCode : ""; }
            set { _deptCode = value; }
        }

        /// <summary>
        /// 部门简称
        /// </summary>
        private string _deptShortName;

        /// <summary>
        /// 部门简称
        /// </summary>
        public string deptShortName
        {
            get { return !string.IsNullOrEmpty(_deptShortName) ? _deptShortName : ""; }
            set { _deptShortName = value; }
        }

        /// <summary>
        /// 相关的用户对象
        /// </summary>
        private MsUser _relUser;

        /// <summary>
        /// 相关的用户对象
        /// </summary>
        public MsUser relUser
        {
            // Unlike the string properties, relUser has no substitute value. The getter hands back
            // the stored field directly.
            get { return _relUser; }
            set { _relUser = value; }
        }

        /// <summary>
        /// 相关的组织对象
        /// </summary>
        private MsOrgan _relOrgan;

        /// <summary>
        /// 相关的组织对象
        /// </summary>
        public MsOrgan relOrgan
        {
            // relOrgan works the same way as relUser: the getter and setter pass the field through
            // untouched, with no default applied.
            get { return _relOrgan; }
            set { _relOrgan = value; }
        }


        /// <summary>
        /// 相关的用户列表
        /// </summary>
        private List<MsUser> _lstUser;

        /// <summary>
        /// 相关的用户列表
        /// </summary>
        public List<MsUser> lstUser
        {
            // lstUser has no initializer, so it is null until assigned, and calling Add on it
            // before then throws NullReferenceException. The setter keeps the caller's List
            // instance itself, so later additions or removals made through either reference show
            // up in both.
            get { return _lstUser; }
            set { _lstUser = value; }
        }

        /// <summary>
        /// 工序编号
        /// </summary>
        private string _string1;

        /// <summary>
        /// 工序编号
        /// </summary>
        public string string1
        {
            // The numbered string slots follow the same null-to-"" read rule as the named
            // properties. Nothing in this class gives them a meaning or ties one slot to another.
            get { return !string.IsNullOrEmpty(_string1) ? _string1 : ""; }
            set { _string1 = value; }
        }
        /// <summary>
        /// 岗位
        /// </summary>
        private string _string2;

        /// <summary>
        /// 岗位
        /// </summary>
        public string string2
        {
            get { return !string.IsNullOrEmpty(_string2) ? _string2 : ""; }
            set { _string2 = value; }
        }

        /// <summary>
        /// 供应商编码
        /// </summary>
        private string _string3;

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string string3
        {
            get { return !string.IsNullOrEmpty(_string3) ? _string3 : ""; }
            set { _string3 = value; }
        }
        /// <summary>
        /// 供应商名称
        /// </summary>
        private string _string4;

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string string4
        {
            get { return !string.IsNullOrEmpty(_string4) ? _string4 : ""; }
            set { _string4 = value; }
        }

        /// <summary>
        /// 供应商地址
        /// </summary>
        private string _string5;

        /// <summary>
        /// 供应商地址
        /// </summary>
        public string string5
        {
            get { return !string.IsNullOrEmpty(_string5) ? _string5 : ""; }
            set { _string5 = value; }
        }
        /// <summary>
        /// 类型编码
        /// </summary>
        private string _categoryCode1;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string categoryCode1
        {
            // Each categoryCodeN and categoryNameN is a separate property. Setting categoryCode1
            // leaves categoryName1 unchanged, so keeping a code and its name in step is the
            // caller's task.
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
            set { _categoryCode1 = value; }
        }
        /// <summary>
        /// 类型编码
        /// </summary>
        private string _categoryCode2;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string categoryCode2
        {
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
            set { _categoryCode2 = value; }
        }
        /// <summary>
        /// 类型编码
        /// </summary>
        private string _categoryCode3;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string categoryCode3
        {
            get { return !string.IsNullOrEmpty(_categoryCode3) ? _categoryCode3 : ""; }
            set { _categoryCode3 = value; }
        }
        /// <summary>
        /// 类型编码
        /// </summary>
        private string _categoryCode4;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string categoryCode4
        {
            get { return !string.IsNullOrEmpty(_categoryCode4) ? _categoryCode4 : ""; }
            set { _categoryCode4 = value; }
        }
        /// <summary>
        /// 类型编码
        /// </summary>
        private string _categoryCode5;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string categoryCode5
        {
            get { return !string.IsNullOrEmpty(_categoryCode5) ? _categoryCode5 : ""; }
            set { _categoryCode5 = value; }
        }

        /// <summary>
        /// 类型名
        /// </summary>
        private string _categoryName1;

        /// <summary>
        /// 类型名
        /// </summary>
        public string categoryName1
        {
            get { return !string.IsNullOrEmpty(_categoryName1) ? _categoryName1 : ""; }
            set { _categoryName1 = value; }
        }
        /// <summary>
        /// 类型名
        /// </summary>
        private string _categoryName2;

        /// <summary>
        /// 类型名
        /// </summary>
        public string categoryName2
        {
            get { return !string.IsNullOrEmpty(_categoryName2) ? _categoryName2 : ""; }
            set { _categoryName2 = value; }
        }
        /// <summary>
        /// 类型名
        /// </summary>
        private string _categoryName3;

        /// <summary>
        /// 类型名
        /// </summary>
        public string categoryName3
        {
            get { return !string.IsNullOrEmpty(_categoryName3) ? _categoryName3 : ""; }
            set { _categoryName3 = value; }
        }
        /// <summary>
        /// 类型名
        /// </summary>
        private string _categoryName4;

        /// <summary>
        /// 类型名
        /// </summary>
        public string categoryName4
        {
            get { return !string.IsNullOrEmpty(_categoryName4) ? _categoryName4 : ""; }
            set { _categoryName4 = value; }
        }
        /// <summary>
        /// 类型名
        /// </summary>
        private string _categoryName5;

        /// <summary>
        /// 类型名
        /// </summary>
        public string categoryName5
        {
            // As with every string property here, reading categoryName5 before any assignment
            // returns "" rather than null, so members such as Length can be used on it without a
            // null check.
            get { return !string.IsNullOrEmpty(_categoryName5) ? _categoryName5 : ""; }
            set { _categoryName5 = value; }
        }
    }
}
