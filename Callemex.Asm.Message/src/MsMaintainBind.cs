/*
 * Binds one asset to one maintenance plan on top of MsAssetBase. It carries both the planned
 * maintenance (project, content, user, department, time window) and what was actually done (the
 * fact* fields), plus creator details and five numbered text slots. Every string property returns
 * "" when its field is null or empty, so the object never yields null. Code and name pairs such as
 * maintainUser and maintainUserName are stored independently; the class neither looks up names nor
 * copies planned values into the fact fields.
 */
namespace Callemex.Asm.Message
{
    public class MsMaintainBind : MsAssetBase
    {
        #region private field

        /// <summary>
        /// Several fields repeat ones in MsMaintain, such as maintainId, planNumber and planState.
        /// The two classes share no code, so whoever builds this object must copy those values
        /// across.
        /// </summary>
        private string _maintainId;

        private string _planNumber;

        private string _planState;

        private string _maintainProject;

        private string _maintainContent;

        private string _maintainUser;

        private string _maintainDepartment;

        private string _beginTime;

        private string _endTime;

        private string _madeUser;

        private string _madeTime;

        private string _planRemark;

        /// <summary>
        /// Asset name, id and code are three separate strings; changing the id does not refresh the
        /// name or the code.
        /// </summary>
        private string _assetName;

        private string _assetId;

        private string _assetCode;

        /// <summary>
        /// The fact* fields start null like all the others, so an actual record that was never
        /// filled reads as "" in every fact property.
        /// </summary>
        private string _factMaintainId;

        private string _factMaintainContent;

        private string _factMaintainUser;

        private string _factMaintainDepartment;

        private string _factMaintainTime;

        /// <summary>
        /// 维护人名称
        /// </summary>
        private string _maintainUserName;

        /// <summary>
        /// 维护部门名称
        /// </summary>
        private string _maintainDepartmentName;

        /// <summary>
        /// 制单人
        /// </summary>
        private string _madeUserName;

        /// <summary>
        /// 维护人名称
        /// </summary>
        private string _factMaintainUserName;

        /// <summary>
        /// 维护部门名称
        /// </summary>
        private string _factMaintainDepartmentName;

       /// <summary>
        /// 附加12
        /// </summary>
        private string _str110;

        /// <summary>
        /// 附加13
        /// </summary>
        private string _str120;

        /// <summary>
        /// 附加14
        /// </summary>
        private string _str130;

        /// <summary>
        /// 附加15
        /// </summary>
        private string _str140;

        /// <summary>
        /// 附加16
        /// </summary>
        private string _str150;
        #endregion

        #region GetSet

        public string assetCode
        {

            // Getters in this class use two equivalent forms. Both return "" for null or empty and
            // the stored text otherwise; for example, assetCode set to "" reads back as "".
            get { return string.IsNullOrEmpty(_assetCode) ? "" : _assetCode; }

            set { _assetCode = value; }

        }

        public string factMaintainDepartment
        {

            get { return string.IsNullOrEmpty(_factMaintainDepartment) ? "" : _factMaintainDepartment; }

            set { _factMaintainDepartment = value; }

        }

        public string factMaintainDepartmentName
        {

            get { return string.IsNullOrEmpty(_factMaintainDepartmentName) ? "" : _factMaintainDepartmentName; }

            set { _factMaintainDepartmentName = value; }

        }

        public string factMaintainUserName
        {

            get { return string.IsNullOrEmpty(_factMaintainUserName) ? "" : _factMaintainUserName; }

            set { _factMaintainUserName = value; }

        }

        /// <summary>
        /// madeUserName pairs with madeUser but is not filled from it.
        /// </summary>
        public string madeUserName
        {

            get { return string.IsNullOrEmpty(_madeUserName) ? "" : _madeUserName; }

            set { _madeUserName = value; }

        }

        /// <summary>
        /// planState is free text with no allowed-value check.
        /// </summary>
        public string planState
        {

            get { return !string.IsNullOrEmpty(_planState) ? _planState : ""; }

            set { _planState = value; }

        }

        public string maintainDepartmentName
        {

            get { return string.IsNullOrEmpty(_maintainDepartmentName) ? "" : _maintainDepartmentName; }

            set { _maintainDepartmentName = value; }

        }

        public string maintainUserName
        {

            get { return string.IsNullOrEmpty(_maintainUserName) ? "" : _maintainUserName; }

            set { _maintainUserName = value; }

        }
        public string factMaintainId
        {

            get { return string.IsNullOrEmpty(_factMaintainId) ? "" : _factMaintainId; }

            set { _factMaintainId = value; }

        }

        /// <summary>
        /// factMaintainTime is a single text value, while the plan has a beginTime and an endTime.
        /// Nothing checks that the actual time falls inside the planned window.
        /// </summary>
        public string factMaintainTime
        {

            get { return string.IsNullOrEmpty(_factMaintainTime) ? "" : _factMaintainTime; }

            set { _factMaintainTime = value; }

        }

        /// <summary>
        /// factMaintainUser and factMaintainUserName are separate; setting the user code leaves the
        /// name as it was.
        /// </summary>
        public string factMaintainUser
        {

            get { return string.IsNullOrEmpty(_factMaintainUser) ? "" : _factMaintainUser; }

            set { _factMaintainUser = value; }

        }

        public string factMaintainContent
        {

            get { return string.IsNullOrEmpty(_factMaintainContent) ? "" : _factMaintainContent; }

            set { _factMaintainContent = value; }

        }


        public string assetName
        {

            get { return string.IsNullOrEmpty(_assetName) ? "" : _assetName; }

            set { _assetName = value; }

        }



        /// <summary>
        /// This class holds a single assetId per object, where MsMoveRel and MsRentRel also offer a
        /// multi-value assetIds string.
        /// </summary>
        public string assetId
        {

            get { return string.IsNullOrEmpty(_assetId) ? "" : _assetId; }

            set { _assetId = value; }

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
        /// <summary>
        /// Plan times are stored as strings without parsing, so their format and order are whatever
        /// the caller supplies.
        /// </summary>
        public string endTime
        {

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

       

        /// <summary>
        /// planNumber and maintainId are separate strings; the class does not derive one from the
        /// other.
        /// </summary>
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
        /// str110 to str150 are five text slots with the same empty-string rule. No code here links
        /// them to the numbered slots of MsMaintain.
        /// </summary>
        public string str110
        {

            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }

            set { _str110 = value; }

        }



        public string str120
        {

            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }

            set { _str120 = value; }

        }



        public string str130
        {

            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }

            set { _str130 = value; }

        }



        public string str140
        {

            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }

            set { _str140 = value; }

        }



        public string str150
        {

            // Worked case: after str150 = null, reading str150 gives "". After str150 = "x",
            // reading it gives "x".
            get { return !string.IsNullOrEmpty(_str150) ? _str150 : ""; }

            set { _str150 = value; }

        }

        #endregion

    }
}
