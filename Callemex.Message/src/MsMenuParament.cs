/*
 * Holds one parameter attached to a menu: ids and names for the parameter row and its menu, the
 * parameter name, value and description, a validity flag with display name, remarks, two category
 * code/name pairs and three spare strings. It does not derive from MsBase, so menuId is its own
 * property, and that getter returns "" when unset, where MsBase.menuId on other message types
 * returns "0". Each getter maps null or empty to "", and each setter stores the raw value.
 */
namespace Callemex.Message
{
    /// <summary>
    /// PF_MENUPARAMENT表实体类
    /// </summary>
    public class MsMenuParament
    {
        #region Model
        /// <summary>
        /// Backing fields start null; because the getters turn null into "", only direct field
        /// access could observe the null.
        /// </summary>
        private string _menuParamentId;
        private string _menuId;
        private string _menuName;
        private string _paramentName;
        private string _paramentValue;
        private string _paramentDesc;
        private string _valideFlag;
        private string _valideFlagName;
        private string _remark1;
        private string _remark2;
        private string _categoryCode1;
        private string _categoryCode2;
        private string _categoryCodeName1;
        private string _categoryCodeName2;
        private string _str110;
        private string _str120;
        private string _str130;
        /// <summary>
        /// 获取设置实体唯一标识标识
        /// </summary>
        public string menuParamentId
        {
            set { _menuParamentId = value; }
            get { return !string.IsNullOrEmpty(_menuParamentId) ? _menuParamentId : ""; }
        }
        /// <summary>
        /// 菜单ID
        /// </summary>
        public string menuId
        {
            set { _menuId = value; }
            // This defaults to "" here but to "0" on MsBase-derived types, so code that tests for
            // "0" to detect a missing menu will not match on this class.
            get { return !string.IsNullOrEmpty(_menuId) ? _menuId : ""; }
        }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string menuName
        {
            set { _menuName = value; }
            get { return !string.IsNullOrEmpty(_menuName) ? _menuName : ""; }
        }
        /// <summary>
        /// 参数名称
        /// </summary>
        public string paramentName
        {
            set { _paramentName = value; }
            get { return !string.IsNullOrEmpty(_paramentName) ? _paramentName : ""; }
        }
        /// <summary>
        /// 参数值
        /// </summary>
        public string paramentValue
        {
            set { _paramentValue = value; }
            // The value is held as a string; a numeric or boolean parameter must be converted by
            // the caller, and an unset value reads as "" rather than null.
            get { return !string.IsNullOrEmpty(_paramentValue) ? _paramentValue : ""; }
        }
        /// <summary>
        /// 参数名称中文描述
        /// </summary>
        public string paramentDesc
        {
            set { _paramentDesc = value; }
            get { return !string.IsNullOrEmpty(_paramentDesc) ? _paramentDesc : ""; }
        }
        /// <summary>
        /// 有效标识
        /// </summary>
        public string valideFlag
        {
            set { _valideFlag = value; }
            // Kept apart from valideFlagName; setting the flag does not refresh the name, so both
            // must be set together.
            get { return !string.IsNullOrEmpty(_valideFlag) ? _valideFlag : ""; }
        }
        /// <summary>
        /// 有效标识名称
        /// </summary>
        public string valideFlagName
        {
            set { _valideFlagName = value; }
            get { return !string.IsNullOrEmpty(_valideFlagName) ? _valideFlagName : ""; }
        }
        /// <summary>
        /// 备用1
        /// </summary>
        public string remark1
        {
            set { _remark1 = value; }
            get { return !string.IsNullOrEmpty(_remark1) ? _remark1 : ""; }
        }
        /// <summary>
        /// 备用2
        /// </summary>
        public string remark2
        {
            set { _remark2 = value; }
            get { return !string.IsNullOrEmpty(_remark2) ? _remark2 : ""; }
        }
        /// <summary>
        /// 类别键值1
        /// </summary>
        public string categoryCode1
        {
            set { _categoryCode1 = value; }
            // categoryCode1 pairs with categoryCodeName1 and categoryCode2 with categoryCodeName2;
            // the names are plain stored values, not looked up from the codes.
            get { return !string.IsNullOrEmpty(_categoryCode1) ? _categoryCode1 : ""; }
        }
        /// <summary>
        /// 类别键值2
        /// </summary>
        public string categoryCode2
        {
            set { _categoryCode2 = value; }
            get { return !string.IsNullOrEmpty(_categoryCode2) ? _categoryCode2 : ""; }
        }
        /// <summary>
        /// 类别键值名称1
        /// </summary>
        public string categoryCodeName1
        {
            set { _categoryCodeName1 = value; }
            get { return !string.IsNullOrEmpty(_categoryCodeName1) ? _categoryCodeName1 : ""; }
        }
        /// <summary>
        /// 类别名称2
        /// </summary>
        public string categoryCodeName2
        {
            set { _categoryCodeName2 = value; }
            get { return !string.IsNullOrEmpty(_categoryCodeName2) ? _categoryCodeName2 : ""; }
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string str110
        {
            // The three spare strings carry no rule in this class beyond the empty-string getter.
            set { _str110 = value; }
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
        }

        /// <summary>
        /// 备用字段
        /// </summary>
        public string str120
        {
            set { _str120 = value; }
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
        }

        /// <summary>
        /// 备用字段
        /// </summary>
        public string str130
        {
            set { _str130 = value; }
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
        }
        #endregion Model
    }

}
