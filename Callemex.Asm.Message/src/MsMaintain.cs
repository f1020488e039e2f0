/*
 * Carries a maintenance plan on top of MsAssetBase: plan identifiers and state, what is
 * maintained, who is responsible, the time window, who drew it up, remarks, three memo slots, six
 * numbered text slots and one linked MsMaintainRel. Every string property returns "" for null or
 * empty, so readers get no null; maintainRel alone can return null. Times are kept as text, so no
 * ordering between beginTime and endTime is checked.
 */
namespace Callemex.Asm.Message
{
    public class MsMaintain : MsAssetBase
    {
        #region private field

        /// <summary>
        /// Fields are declared in one order and properties in another. The order has no effect on
        /// behaviour, since each property touches only its own field.
        /// </summary>
        private string _maintainId;

        private string _planNumber;

        private string _flowId;

        private string _planType;

        private string _planState;

        private string _maintainProjectType;

        private string _maintainProject;

        private string _maintainContent;

        private string _maintainUser;

        private string _maintainDepartment;

        private string _beginTime;

        private string _endTime;

        private string _madeUser;

        private string _madeTime;

        private string _planRemark;

        private string _memo1;

        private string _memo2;

        private string _memo3;

        /// <summary>
        /// Held by reference: the getter returns the same MsMaintainRel object that was set, or
        /// null if none was.
        /// </summary>
        private MsMaintainRel _maintainRel;

        /// <summary>
        /// 维护人名称
        /// </summary>
        private string _maintainUserName;

        /// <summary>
        /// 维护部门名称
        /// </summary>
        private string _maintainDepartmentName;

        /// <summary>
        /// 实际Id
        /// </summary>
        private string _factMaintainId;

        private string _str190;

        private string _str200;

        private string _str210;

        private string _str220;

        private string _str230;

        private string _str240;


        #endregion
        public MsMaintainRel maintainRel
        {
            get { return _maintainRel; }
            set { _maintainRel = value; }
        }

        public string maintainDepartmentName
        {
            // These name getters use the reversed test (IsNullOrEmpty ? "" : value) but give the
            // same result as the others: "" for null or empty, the stored text otherwise.
            get { return string.IsNullOrEmpty(_maintainDepartmentName) ? "" : _maintainDepartmentName; }
            set { _maintainDepartmentName = value; }
        }
        public string factMaintainId
        {

            // factMaintainId is stored separately from maintainId; setting one does not set the
            // other.
            get { return string.IsNullOrEmpty(_factMaintainId) ? "" : _factMaintainId; }

            set { _factMaintainId = value; }

        }
        public string maintainUserName
        {

            get { return string.IsNullOrEmpty(_maintainUserName) ? "" : _maintainUserName; }

            set { _maintainUserName = value; }

        }

        public string memo3
        {

            get { return !string.IsNullOrEmpty(_memo3) ? _memo3 : ""; }

            set { _memo3 = value; }

        }

        public string memo2
        {

            get { return !string.IsNullOrEmpty(_memo2) ? _memo2 : ""; }

            set { _memo2 = value; }

        }

        public string memo1
        {

            get { return !string.IsNullOrEmpty(_memo1) ? _memo1 : ""; }

            set { _memo1 = value; }

        }

        public string planRemark
        {

            get { return !string.IsNullOrEmpty(_planRemark) ? _planRemark : ""; }

            set { _planRemark = value; }

        }
        public string madeTime
        {

            get { return !string.IsNullOrEmpty(_madeTime) ? _madeTime : ""; }

            set { _madeTime = value; }

        }

        public string madeUser
        {

            get { return !string.IsNullOrEmpty(_madeUser) ? _madeUser : ""; }

            set { _madeUser = value; }

        }
        public string endTime
        {

            // endTime and beginTime are independent strings. An end before the start, or a value
            // that is not a date, is stored and returned as given.
            get { return !string.IsNullOrEmpty(_endTime) ? _endTime : ""; }

            set { _endTime = value; }

        }

        public string beginTime
        {

            get { return !string.IsNullOrEmpty(_beginTime) ? _beginTime : ""; }

            set { _beginTime = value; }

        }

        public string maintainDepartment
        {

            // The department code and maintainDepartmentName are separate fields, and nothing here
            // keeps them matching.
            get { return !string.IsNullOrEmpty(_maintainDepartment) ? _maintainDepartment : ""; }

            set { _maintainDepartment = value; }

        }
        public string maintainUser
        {

            get { return !string.IsNullOrEmpty(_maintainUser) ? _maintainUser : ""; }

            set { _maintainUser = value; }

        }

        public string maintainContent
        {

            get { return !string.IsNullOrEmpty(_maintainContent) ? _maintainContent : ""; }

            set { _maintainContent = value; }

        }

        public string maintainProject
        {

            get { return !string.IsNullOrEmpty(_maintainProject) ? _maintainProject : ""; }

            set { _maintainProject = value; }

        }

        public string maintainProjectType
        {

            get { return !string.IsNullOrEmpty(_maintainProjectType) ? _maintainProjectType : ""; }

            set { _maintainProjectType = value; }

        }

        public string planState
        {

            // planState is free text. No set of allowed states is enforced, so comparisons
            // elsewhere must match the exact stored value.
            get { return !string.IsNullOrEmpty(_planState) ? _planState : ""; }

            set { _planState = value; }

        }


        public string planType
        {

            get { return !string.IsNullOrEmpty(_planType) ? _planType : ""; }

            set { _planType = value; }

        }


        /// <summary>
        /// FlowId is the only property in this class spelled with a capital letter, so anything
        /// matching by exact member name must use that casing.
        /// </summary>
        public string FlowId
        {

            get { return !string.IsNullOrEmpty(_flowId) ? _flowId : ""; }

            set { _flowId = value; }

        }

        public string planNumber
        {

            get { return !string.IsNullOrEmpty(_planNumber) ? _planNumber : ""; }

            set { _planNumber = value; }

        }

        public string maintainId
        {

            get { return !string.IsNullOrEmpty(_maintainId) ? _maintainId : ""; }

            set { _maintainId = value; }

        }

        /// <summary>
        /// str190 to str240 are plain text slots with the same empty-string read rule. Nothing in
        /// the class gives their numbers a meaning.
        /// </summary>
        public string str190
        {

            get { return !string.IsNullOrEmpty(_str190) ? _str190 : ""; }

            set { _str190 = value; }

        }



        public string str200
        {

            get { return !string.IsNullOrEmpty(_str200) ? _str200 : ""; }

            set { _str200 = value; }

        }



        public string str210
        {

            get { return !string.IsNullOrEmpty(_str210) ? _str210 : ""; }

            set { _str210 = value; }

        }



        public string str220
        {

            get { return !string.IsNullOrEmpty(_str220) ? _str220 : ""; }

            set { _str220 = value; }

        }



        public string str230
        {

            get { return !string.IsNullOrEmpty(_str230) ? _str230 : ""; }

            set { _str230 = value; }

        }



        public string str240
        {

            // Worked case: a freshly created MsMaintain returns "" from str240 and from every
            // other string property, while maintainRel is still null.
            get { return !string.IsNullOrEmpty(_str240) ? _str240 : ""; }

            set { _str240 = value; }

        }
    }
}
