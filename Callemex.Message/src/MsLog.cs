/*
 * Carries one log entry as a flat set of string properties on top of MsBase. Every getter declared
 * here maps a null or empty backing field to "", while setters store the value unchanged. As a
 * result, a property that was never set and one set to null or "" read the same. No field is
 * computed from another: the operation type and its name, and the function code and its name, are
 * stored separately and must be filled independently.
 */
namespace Callemex.Message
{
    /// <summary>
    /// 日志
    /// </summary>
    public class MsLog : MsBase
    {
        public string logId { get { return !string.IsNullOrEmpty(_logId) ? _logId : ""; } set { _logId = value; } }//主键id
        private string _logId;
        public string logOperaType { get { return !string.IsNullOrEmpty(_logOperaType) ? _logOperaType : ""; } set { _logOperaType = value; } }//操作类型
        private string _logOperaType;
        /// <summary>
        /// Not derived from logOperaType, so a caller that sets only the code gets "" here.
        /// </summary>
        public string logOperaTypeName { get { return !string.IsNullOrEmpty(_logOperaTypeName) ? _logOperaTypeName : ""; } set { _logOperaTypeName = value; } }//操作类型名称
        private string _logOperaTypeName;
        public string loginName { get { return !string.IsNullOrEmpty(_loginName) ? _loginName : ""; } set { _loginName = value; } }//登录名
        private string _loginName;
        /// <summary>
        /// Stored as given and not looked up from loginName.
        /// </summary>
        public string userName { get { return !string.IsNullOrEmpty(_userName) ? _userName : ""; } set { _userName = value; } }
        private string _userName;
        public string functionCode { get { return !string.IsNullOrEmpty(_functionCode) ? _functionCode : ""; } set { _functionCode = value; } }
        private string _functionCode;
        /// <summary>
        /// Independent of functionCode, like the other name fields here.
        /// </summary>
        public string functionCodeName { get { return !string.IsNullOrEmpty(_functionCodeName) ? _functionCodeName : ""; } set { _functionCodeName = value; } }
        private string _functionCodeName;
        public string pageUrl { get { return !string.IsNullOrEmpty(_pageUrl) ? _pageUrl : ""; } set { _pageUrl = value; } }
        private string _pageUrl;

        public string detail { get { return !string.IsNullOrEmpty(_detail) ? _detail : ""; } set { _detail = value; } }
        private string _detail;
        /// <summary>
        /// Kept as text with no format check, so any assigned string, in whatever date layout, is
        /// returned as is. A whitespace-only value is not treated as empty and comes back
        /// unchanged.
        /// </summary>
        public string recordTime { get { return !string.IsNullOrEmpty(_recordTime) ? _recordTime : ""; } set { _recordTime = value; } }
        private string _recordTime;
        public string logDesc { get { return !string.IsNullOrEmpty(_logDesc) ? _logDesc : ""; } set { _logDesc = value; } }//描述
        private string _logDesc; 
        
        /// <summary>
        /// str100 through str220 are thirteen independent slots with identical behaviour. Nothing
        /// in this class gives them meaning, so their use is set by whatever fills and reads them.
        /// </summary>
        public string str100 { get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; } set { _str100 = value; } }
        private string _str100;
        public string str110 { get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; } set { _str110 = value; } }
        private string _str110;
        public string str120 { get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; } set { _str120 = value; } }
        private string _str120;
        public string str130 { get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; } set { _str130 = value; } }
        private string _str130;
        public string str140 { get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; } set { _str140 = value; } }
        private string _str140;
        public string str150 { get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; } set { _str150 = value; } }
        private string _str150;
        public string str160 { get { return !string.IsNullOrEmpty(_str160) ? _str160 : ""; } set { _str160 = value; } }
        private string _str160;
        public string str170 { get { return !string.IsNullOrEmpty(_str170) ? _str170 : ""; } set { _str170 = value; } }
        private string _str170;
        public string str180 { get { return !string.IsNullOrEmpty(_str180) ? _str180 : ""; } set { _str180 = value; } }
        private string _str180;
        public string str190 { get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; } set { _str190 = value; } }
        private string _str190;
        public string str200 { get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; } set { _str200 = value; } }
        private string _str200;
        public string str210 { get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; } set { _str210 = value; } }
        private string _str210;
        public string str220 { get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; } set { _str220 = value; } }
        private string _str220;
    }
}
