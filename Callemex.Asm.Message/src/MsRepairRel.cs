/*
 * Holds the link between a repair record and its assets, together with the sending department and
 * person. The values are strings that read back as "" when null or empty and are stored unchanged
 * when set.
 */
namespace Callemex.Asm.Message
{
    public class MsRepairRel : MsAssetBase
    {
        
        private string _assetIds;
        public string assetIds
        {
            // assetIds is one string, so several IDs must be packed into it by the caller. The
            // class does not split, count or check them.
            get { return string.IsNullOrEmpty(_assetIds) ? "" : _assetIds; }
            set { _assetIds = value; }
        }

        private string _repRecId;
        public string repRecId
        {
            get { return string.IsNullOrEmpty(_repRecId) ? "" : _repRecId; }
            set { _repRecId = value; }
        }

        private string _beforRepDeptId;
        /// <summary>
        /// 送修部门
        /// </summary>
        public string beforRepDeptId
        {
            // The department and the person each have an ID property and a name property that are
            // set independently, with no lookup between them.
            get { return string.IsNullOrEmpty(_beforRepDeptId) ? "" : _beforRepDeptId; }
            set { _beforRepDeptId = value; }
        }

        private string _beforRepDeptName;
        /// <summary>
        /// 送修部门名字
        /// </summary>
        public string beforRepDeptName
        {
            get { return string.IsNullOrEmpty(_beforRepDeptName) ? "" : _beforRepDeptName; }
            set { _beforRepDeptName = value; }
        }

        private string _beforRepUserId;
        /// <summary>
        /// 送修人
        /// </summary>
        public string beforRepUserId
        {
            get { return string.IsNullOrEmpty(_beforRepUserId) ? "" : _beforRepUserId; }
            set { _beforRepUserId = value; }
        }

        private string _beforRepUserName;
        /// <summary>
        /// 送修名字
        /// </summary>
        public string beforRepUserName
        {
            get { return string.IsNullOrEmpty(_beforRepUserName) ? "" : _beforRepUserName; }
            set { _beforRepUserName = value; }
        }


    }
}
