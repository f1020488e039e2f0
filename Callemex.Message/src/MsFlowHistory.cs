/*
 * Carries a group of string values on an MsBase-derived object through properties that never
 * return null: each getter swaps a null or empty backing field for "", and each setter keeps the
 * value unchanged. Nothing here links one property to another or requires any call order.
 */
namespace Callemex.Message
{
    public class MsFlowHistory : MsBase
    {
        /// <summary>
        /// The constructor does no work, so every field starts null and every property reads ""
        /// until set.
        /// </summary>
        public MsFlowHistory()
        { }

        private string _workFlowId;
        public string workFlowId
        {
            get { return !string.IsNullOrEmpty(_workFlowId) ? _workFlowId : ""; }
            set { _workFlowId = value; }
        }

        private string _tacheId;
        public string tacheId
        {
            get { return !string.IsNullOrEmpty(_tacheId) ? _tacheId : ""; }
            set { _tacheId = value; }
        }

        private string _auditUserId;
        public string auditUserId
        {
            get { return !string.IsNullOrEmpty(_auditUserId) ? _auditUserId : ""; }
            set { _auditUserId = value; }
        }

        private string _auditUserName;
        public string auditUserName
        {
            get { return !string.IsNullOrEmpty(_auditUserName) ? _auditUserName : ""; }
            set { _auditUserName = value; }
        }

        /// <summary>
        /// auditTime is a plain string with no parsing or format check; any text set is returned as
        /// is, and an unset value reads "" rather than a default time.
        /// </summary>
        private string _auditTime;
        public string auditTime
        {
            get { return !string.IsNullOrEmpty(_auditTime) ? _auditTime : ""; }
            set { _auditTime = value; }
        }

        private string _auditType;
        public string auditType
        {
            get { return !string.IsNullOrEmpty(_auditType) ? _auditType : ""; }
            set { _auditType = value; }
        }

        /// <summary>
        /// auditType and auditTypeName are stored separately; setting one leaves the other
        /// unchanged, so keeping them matched falls to the caller.
        /// </summary>
        private string _auditTypeName;
        public string auditTypeName
        {
            get { return !string.IsNullOrEmpty(_auditTypeName) ? _auditTypeName : ""; }
            set { _auditTypeName = value; }
        }

        /// <summary>
        /// effectFlag has no default of its own: when unset it reads "", not any flag value.
        /// </summary>
        private string _effectFlag;
        public string effectFlag
        {
            get { return !string.IsNullOrEmpty(_effectFlag) ? _effectFlag : ""; }
            set { _effectFlag = value; }
        }

        private string _str70;
        public string str70
        {
            get { return !string.IsNullOrEmpty(_str70) ? _str70 : ""; }
            set { _str70 = value; }
        }

        private string _str80;
        public string str80
        {
            get { return !string.IsNullOrEmpty(_str80) ? _str80 : ""; }
            set { _str80 = value; }
        }

        private string _str90;
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        private string _str100;
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        private string _str110;
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

    }
}
