/*
 * Base for most message types here, giving them a menu id, data-right settings, ten spare baseMeno
 * strings and grid sort and query text. The menuId, rangType and dataRightNum getters return "0"
 * when their field is null or empty. The baseMeno getters return "", and the two grid properties
 * return the field unchanged, so only those two can yield null.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 消息基类
    /// </summary>
    public class MsBase
    {
        private string _menuId;
        /// <summary>
        /// 菜单ID(节点ID)
        /// </summary>
        public string menuId
        {
            // Defaults to "0", not "", so code testing for an unset menu on a derived type must
            // compare with "0"; MsMenuParament, which does not derive from this class, uses ""
            // instead.
            get { return !string.IsNullOrEmpty(_menuId) ? _menuId : "0"; }
            set { _menuId = value; }
        }

        private string _rangType;
        /// <summary>
        /// 数据权限范围(等于：1需要 ；不等于：1不需要 )
        /// </summary>
        public string rangType
        {
            // An unset range reads as "0", which the rule in the summary treats as not needing a
            // range, since only "1" does.
            get { return !string.IsNullOrEmpty(_rangType) ? _rangType : "0"; }
            set { _rangType = value; }
        }

        private string _dataRightNum;
        /// <summary>
        /// 数据权限级别（1:用户级 2:机构级 3:不分机构）
        /// </summary>
        public string dataRightNum
        {
            // The "0" default matches none of the three listed levels, so callers can detect an
            // unset level by comparing with "0".
            get { return !string.IsNullOrEmpty(_dataRightNum) ? _dataRightNum : "0"; }
            set { _dataRightNum = value; }
        }

        private string _baseMeno1;
        public string baseMeno1
        {
            // The ten baseMeno slots follow one rule: raw storage on set, and "" on get when null
            // or empty.
            get { return !string.IsNullOrEmpty(_baseMeno1) ? _baseMeno1 : ""; }
            set { _baseMeno1 = value; }
        }

        private string _baseMeno2;
        public string baseMeno2
        {
            get { return !string.IsNullOrEmpty(_baseMeno2) ? _baseMeno2 : ""; }
            set { _baseMeno2 = value; }
        }

        private string _baseMeno3;
        public string baseMeno3
        {
            get { return !string.IsNullOrEmpty(_baseMeno3) ? _baseMeno3 : ""; }
            set { _baseMeno3 = value; }
        }

        private string _baseMeno4;
        public string baseMeno4
        {
            get { return !string.IsNullOrEmpty(_baseMeno4) ? _baseMeno4 : ""; }
            set { _baseMeno4 = value; }
        }

        private string _baseMeno5;
        public string baseMeno5
        {
            get { return !string.IsNullOrEmpty(_baseMeno5) ? _baseMeno5 : ""; }
            set { _baseMeno5 = value; }
        }

        private string _baseMeno6;
        public string baseMeno6
        {
            get { return !string.IsNullOrEmpty(_baseMeno6) ? _baseMeno6 : ""; }
            set { _baseMeno6 = value; }
        }

        private string _baseMeno7;
        public string baseMeno7
        {
            get { return !string.IsNullOrEmpty(_baseMeno7) ? _baseMeno7 : ""; }
            set { _baseMeno7 = value; }
        }

        private string _baseMeno8;
        public string baseMeno8
        {
            get { return !string.IsNullOrEmpty(_baseMeno8) ? _baseMeno8 : ""; }
            set { _baseMeno8 = value; }
        }

        private string _baseMeno9;
        public string baseMeno9
        {
            get { return !string.IsNullOrEmpty(_baseMeno9) ? _baseMeno9 : ""; }
            set { _baseMeno9 = value; }
        }

        private string _baseMeno10;
        public string baseMeno10
        {
            get { return !string.IsNullOrEmpty(_baseMeno10) ? _baseMeno10 : ""; }
            set { _baseMeno10 = value; }
        }

        private string _gridorder;
        /// <summary>
        /// 界面排序信息
        /// </summary>
        public string gridorder { get { return _gridorder; } set { _gridorder = value; } }

        private string _gridquery;
        /// <summary>
        /// 界面查询条件
        /// </summary>
        public string gridquery
        {
            // There is no empty-string fallback here: an unset query reads as null, so callers
            // must check for null before using it, as with gridorder.
            get { return _gridquery; }
            set { _gridquery = value; }
        }

    }
}
