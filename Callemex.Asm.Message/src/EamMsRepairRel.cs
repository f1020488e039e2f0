
/*
 * Holds one split row of a repair request as plain string properties: the asset ids and codes
 * covered, the id of the main repair record, and the department and user the assets had before the
 * repair. Each getter turns a null or empty backing field into "", so readers never get null,
 * while setters store whatever they are given.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 报修分割表
    /// </summary>
    public class EamMsRepairRel
    {
        public EamMsRepairRel() { }

        /// <summary>
        /// The ids are held as one string; the getter neither splits nor checks them, so any
        /// joining format is up to the code that fills it.
        /// </summary>
        public string assetIds
        {
            set { _assetIds = value; }
            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }
        }
        public string assetCodes
        {
            set { _assetCodes = value; }
            get { return !string.IsNullOrEmpty(_assetCodes) ? _assetCodes : ""; }
        }
        /// <summary>
        /// 主表Id
        /// </summary>
        public string repRecId
        {
            // The main-record id is stored as given; nothing here checks that it matches an
            // existing record, and an unset id reads as "".
            set { _repRecId = value; }
            get { return !string.IsNullOrEmpty(_repRecId) ? _repRecId : ""; }
        }
        /// <summary>
        /// 不同 报修前部门ID
        /// </summary>
        public string beforRepDeptId
        {
            set { _beforRepDeptId = value; }
            get { return !string.IsNullOrEmpty(_beforRepDeptId) ? _beforRepDeptId : ""; }
        }
        /// <summary>
        /// 报修前部门名称
        /// </summary>
        public string beforRepDeptName
        {
            set { _beforRepDeptName = value; }
            get { return !string.IsNullOrEmpty(_beforRepDeptName) ? _beforRepDeptName : ""; }
        }
        /// <summary>
        /// 报修前使用人ID
        /// </summary>
        public string beforRepUserId
        {
            set { _beforRepUserId = value; }
            get { return !string.IsNullOrEmpty(_beforRepUserId) ? _beforRepUserId : ""; }
        }
        /// <summary>
        /// 报修前使用人名称
        /// </summary>
        public string beforRepUserName
        {
            set { _beforRepUserName = value; }
            get { return !string.IsNullOrEmpty(_beforRepUserName) ? _beforRepUserName : ""; }
        }

        #region 其他属性
        /// <summary>
        /// Backing fields start as null, and the getters map that null to "", so from outside an
        /// unset field cannot be told apart from one set to "".
        /// </summary>
        private string _assetIds;
        private string _repRecId;//主表ID
        private string _assetCodes;
        private string _beforRepDeptId;
        private string _beforRepDeptName;
        private string _beforRepUserId;
        private string _beforRepUserName;
        #endregion
    }
}
