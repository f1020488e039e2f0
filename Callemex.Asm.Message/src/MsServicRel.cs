/*
 * Holds a service order's link to its assets and to the countersigning person and department. Each
 * value is a string property whose getter returns "" for null or empty.
 */
namespace Callemex.Asm.Message
{
    public class MsServicRel: MsAssetBase
    {
        private string _assetIds;
        /// <summary>
        /// 资产IDS（多域通过逗号分隔）
        /// </summary>
        public string AssetIds
        {
            // AssetIds keeps the joined text as one value. No splitting, trimming or duplicate
            // check happens here, so "a,,b" or "a,a" is stored and returned unchanged.
            get { return string.IsNullOrEmpty(_assetIds) ? "" : _assetIds; }
            set { _assetIds = value; }
        }

        private string _sID;
        /// <summary>
        /// 服务单ID
        /// </summary>
        public string SID
        {
            get { return string.IsNullOrEmpty(_sID) ? "" : _sID; }
            set { _sID = value; }
        }

        private string _part;
        /// <summary>
        /// 会签人部门ID
        /// </summary>
        public string Part
        {
            get { return string.IsNullOrEmpty(_part) ? "" : _part; }
            set { _part = value; }
        }

        private string _partName;
        /// <summary>
        /// 会签人部门
        /// </summary>
        public string PartName
        {
            get { return string.IsNullOrEmpty(_partName) ? "" : _partName; }
            set { _partName = value; }
        }

        private string _personID;
        /// <summary>
        /// 会签人ID
        /// </summary>
        public string PersonID
        {
            // The person and department IDs and names have independent setters. Nothing here keeps
            // PersonName matched to PersonID or PartName matched to Part.
            get { return string.IsNullOrEmpty(_personID) ? "" : _personID; }
            set { _personID = value; }
        }

        private string _personName;
        /// <summary>
        /// 会签人名称
        /// </summary>
        public string PersonName
        {
            get { return string.IsNullOrEmpty(_personName) ? "" : _personName; }
            set { _personName = value; }
        }


    }
}
