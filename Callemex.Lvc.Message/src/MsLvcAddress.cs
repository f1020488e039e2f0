
/*
 * Gathers string fields for a location chain running from city through district, area, station,
 * room, device and port, plus account, terminal, address, IP and MAC entries, as each property's
 * summary describes. Each level from str70 to str110 comes as a pair of a code field and a
 * matching Name field, which are set and read independently with nothing keeping them consistent.
 * Every getter turns a null or empty backing value into "", and setters store input unchanged, so
 * no getter returns null.
 */
namespace Callemex.Lvc.Message
{
    /// <summary>
    /// 本模块公共信息
    /// </summary>
    public class MsLvcAddress : MsLvcBase
    {
        /// <summary>
        /// Backing fields start null and change only through the setters; the class declares no
        /// constructor or reset, so a reused instance keeps earlier values until each one is
        /// overwritten.
        /// </summary>
        private string _str10;
        /// <summary>
        /// 城市
        /// </summary>
        public string str10
        {
            get
            {
                // The fallback is applied on every read, not on assignment: after str10 = null the
                // field stays null and str10 returns ""; whitespace such as " " is non-empty and
                // passes through.
                return !string.IsNullOrEmpty(_str10)
                           ? _str10
                           : "";
            }
            set { _str10 = value; }
        }

        private string _str20;
        /// <summary>
        /// 地市
        /// </summary>
        public string str20
        {
            get
            {
                return !string.IsNullOrEmpty(_str20)
                           ? _str20
                           : "";
            }
            set { _str20 = value; }
        }

        /// <summary>
        /// str20Id falls back to "", not "0", so an unset id here reads as "" while an unset id in
        /// MsLowFlitRel reads as "0".
        /// </summary>
        private string _str20Id;
        /// <summary>
        /// 地市
        /// </summary>
        public string str20Id
        {
            get
            {
                return !string.IsNullOrEmpty(_str20Id)
                           ? _str20Id
                           : "";
            }
            set { _str20Id = value; }
        }

        private string _str30;
        /// <summary>
        /// 区县
        /// </summary>
        public string str30
        {
            get
            {
                return !string.IsNullOrEmpty(_str30)
                           ? _str30
                           : "";
            }
            set { _str30 = value; }
        }

        /// <summary>
        /// str40, str50 and str60 hold plain strings; nothing ties them to the location chain or
        /// checks them against a list of values.
        /// </summary>
        private string _str40;
        /// <summary>
        /// 网络类型
        /// </summary>
        public string str40
        {
            get
            {
                return !string.IsNullOrEmpty(_str40)
                           ? _str40
                           : "";
            }
            set { _str40 = value; }
        }

        private string _str50;
        /// <summary>
        /// 接入专业
        /// </summary>
        public string str50
        {
            get
            {
                return !string.IsNullOrEmpty(_str50)
                           ? _str50
                           : "";
            }
            set { _str50 = value; }
        }

        private string _str60;
        /// <summary>
        /// 接入物
        /// </summary>
        public string str60
        {
            get
            {
                return !string.IsNullOrEmpty(_str60)
                           ? _str60
                           : "";
            }
            set { _str60 = value; }
        }

        /// <summary>
        /// isHasChild is text, not bool: nothing restricts its values, and an unset flag reads as
        /// "", which is neither a true nor a false string, so bool.Parse on it throws a
        /// FormatException.
        /// </summary>
        private string _isHasChild;
        /// <summary>
        /// 是否有子节点
        /// </summary>
        public string isHasChild
        {
            get
            {
                return !string.IsNullOrEmpty(_isHasChild)
                           ? _isHasChild
                           : "";
            }
            set { _isHasChild = value; }
        }

        private string _str70;
        /// <summary>
        /// 区域
        /// </summary>
        public string str70
        {
            get
            {
                return !string.IsNullOrEmpty(_str70)
                           ? _str70
                           : "";
            }
            set { _str70 = value; }
        }

        /// <summary>
        /// str70Name is independent of str70: setting one does not touch the other, so an object
        /// can carry a code with an empty name or the reverse; the same holds for the str80, str90,
        /// str100 and str110 pairs below.
        /// </summary>
        private string _str70Name;
        /// <summary>
        /// 区域
        /// </summary>
        public string str70Name
        {
            get
            {
                return !string.IsNullOrEmpty(_str70Name)
                           ? _str70Name
                           : "";
            }
            set { _str70Name = value; }
        }

        private string _str80;
        /// <summary>
        /// 局站
        /// </summary>
        public string str80
        {
            get
            {
                return !string.IsNullOrEmpty(_str80)
                           ? _str80
                           : "";
            }
            set { _str80 = value; }
        }

        private string _str80Name;
        /// <summary>
        /// 局站
        /// </summary>
        public string str80Name
        {
            get
            {
                return !string.IsNullOrEmpty(_str80Name)
                           ? _str80Name
                           : "";
            }
            set { _str80Name = value; }
        }

        private string _str90;
        /// <summary>
        /// 机房
        /// </summary>
        public string str90
        {
            get
            {
                return !string.IsNullOrEmpty(_str90)
                           ? _str90
                           : "";
            }
            set { _str90 = value; }
        }

        private string _str90Name;
        /// <summary>
        /// 机房
        /// </summary>
        public string str90Name
        {
            get
            {
                return !string.IsNullOrEmpty(_str90Name)
                           ? _str90Name
                           : "";
            }
            set { _str90Name = value; }
        }

        /// <summary>
        /// An unset device code reads as "", never null, so a caller checking whether a device is
        /// present must test for the empty string.
        /// </summary>
        private string _str100;
        /// <summary>
        /// 设备
        /// </summary>
        public string str100
        {
            get
            {
                return !string.IsNullOrEmpty(_str100)
                           ? _str100
                           : "";
            }
            set { _str100 = value; }
        }

        private string _str100Name;
        /// <summary>
        /// 设备
        /// </summary>
        public string str100Name
        {
            get
            {
                return !string.IsNullOrEmpty(_str100Name)
                           ? _str100Name
                           : "";
            }
            set { _str100Name = value; }
        }

        private string _str110;
        /// <summary>
        /// 端口
        /// </summary>
        public string str110
        {
            get
            {
                return !string.IsNullOrEmpty(_str110)
                           ? _str110
                           : "";
            }
            set { _str110 = value; }
        }

        private string _str110Name;
        /// <summary>
        /// 端口
        /// </summary>
        public string str110Name
        {
            get
            {
                return !string.IsNullOrEmpty(_str110Name)
                           ? _str110Name
                           : "";
            }
            set { _str110Name = value; }
        }

        /// <summary>
        /// str120 is free text; no set of allowed account types is enforced here, so any string is
        /// stored.
        /// </summary>
        private string _str120;
        /// <summary>
        /// 账号类型.est.电路/业务/电话号码
        /// </summary>
        public string str120
        {
            get
            {
                return !string.IsNullOrEmpty(_str120)
                           ? _str120
                           : "";
            }
            set { _str120 = value; }
        }

        /// <summary>
        /// str130 is not linked to str120 in code, so an account value can be set without its type
        /// and still reads back unchanged.
        /// </summary>
        private string _str130;
        /// <summary>
        /// 账号
        /// </summary>
        public string str130
        {
            get
            {
                return !string.IsNullOrEmpty(_str130)
                           ? _str130
                           : "";
            }
            set { _str130 = value; }
        }

        private string _str140;
        /// <summary>
        /// 维护段
        /// </summary>
        public string str140
        {
            get
            {
                return !string.IsNullOrEmpty(_str140)
                           ? _str140
                           : "";
            }
            set { _str140 = value; }
        }

        /// <summary>
        /// str150 carries text only, and an unset value reads as "".
        /// </summary>
        private string _str150;
        /// <summary>
        /// 终端标志
        /// </summary>
        public string str150
        {
            get
            {
                return !string.IsNullOrEmpty(_str150)
                           ? _str150
                           : "";
            }
            set { _str150 = value; }
        }

        /// <summary>
        /// The three address fields str160, str170 and str180 are separate strings with no link
        /// between them, and none is derived from the location fields above.
        /// </summary>
        private string _str160;
        /// <summary>
        /// 常见地址
        /// </summary>
        public string str160
        {
            get
            {
                return !string.IsNullOrEmpty(_str160)
                           ? _str160
                           : "";
            }
            set { _str160 = value; }
        }

        private string _str170;
        /// <summary>
        /// 安装地址
        /// </summary>
        public string str170
        {
            get
            {
                return !string.IsNullOrEmpty(_str170)
                           ? _str170
                           : "";
            }
            set { _str170 = value; }
        }

        private string _str180;
        /// <summary>
        /// 详细地址
        /// </summary>
        public string str180
        {
            get
            {
                return !string.IsNullOrEmpty(_str180)
                           ? _str180
                           : "";
            }
            set { _str180 = value; }
        }

        private string _str190;
        /// <summary>
        /// IP
        /// </summary>
        public string str190
        {
            get
            {
                return !string.IsNullOrEmpty(_str190)
                           ? _str190
                           : "";
            }
            set { _str190 = value; }
        }

        /// <summary>
        /// The MAC is likewise unvalidated text; separators and letter case are kept as set.
        /// </summary>
        private string _str200;
        /// <summary>
        /// MAC
        /// </summary>
        public string str200
        {
            get
            {
                return !string.IsNullOrEmpty(_str200)
                           ? _str200
                           : "";
            }
            set { _str200 = value; }
        }
    }
}
