/*
 * Carries the chkAcceptId and assetIds strings, plus the department ID and name and the department
 * head's ID and name recorded for the acceptance staff. Each is a string that reads back as ""
 * when unset.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    public class MsChkAcceptRel : MsAssetBase
    {
        /// <summary>
        /// The empty constructor leaves all six fields null, and the getters cover that by
        /// returning "".
        /// </summary>
        public MsChkAcceptRel()
        {

        }

        /// <summary>
        /// assetIds is a single string. Whatever list it may hold is neither split nor checked
        /// here.
        /// </summary>
        private string _assetIds;
        private string _chkAcceptId;
        private string _beforChkAcceptDeptId;        // 验收人员工部门ID
        private string _beforChkAcceptDeptName;      // 验收人员工部门名称
        private string _beforChkAcceptUserId;        // 验收人员工部门负责人ID
        private string _beforChkAcceptUserName;      // 验收人员工部门负责人名称

        public string assetIds { get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; } set { _assetIds = value; } }
        public string chkAcceptId { get { return !string.IsNullOrEmpty(_chkAcceptId) ? _chkAcceptId : ""; } set { _chkAcceptId = value; } }
        public string beforChkAcceptDeptId { get { return !string.IsNullOrEmpty(_beforChkAcceptDeptId) ? _beforChkAcceptDeptId : ""; } set { _beforChkAcceptDeptId = value; } }
        public string beforChkAcceptDeptName { get { return !string.IsNullOrEmpty(_beforChkAcceptDeptName) ? _beforChkAcceptDeptName : ""; } set { _beforChkAcceptDeptName = value; } }
        public string beforChkAcceptUserId { get { return !string.IsNullOrEmpty(_beforChkAcceptUserId) ? _beforChkAcceptUserId : ""; } set { _beforChkAcceptUserId = value; } }
        public string beforChkAcceptUserName { get { return !string.IsNullOrEmpty(_beforChkAcceptUserName) ? _beforChkAcceptUserName : ""; } set { _beforChkAcceptUserName = value; } }
    }
}
