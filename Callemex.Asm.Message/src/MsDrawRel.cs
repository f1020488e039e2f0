/*
 * Links assets to a requisition record as a data object derived from MsAssetBase. It holds the
 * asset ids, the requisition id, the department and person responsible before the requisition, and
 * an application id. Each property returns "" for a null or empty field and stores the given value
 * unchanged. There are no methods and no checks between fields.
 */
namespace Callemex.Asm.Message
{
    public class MsDrawRel : MsAssetBase
    {
        /// <summary>
        /// 对应的资产ID
        /// </summary>
        private string _assetIds;
        /// <summary>
        /// assetIds is a single string. The class neither splits it nor defines a separator, so
        /// callers that put several ids in it must agree on the format.
        /// </summary>
        public string assetIds
        {
            get
            {
                return !string.IsNullOrEmpty(this._assetIds) ? this._assetIds : "";
            }
            set
            {
                _assetIds = value;
            }
        }

        /// <summary>
        /// 领用主表Id
        /// </summary>
        private string _drawRecId;

        public string drawRecId
        {
            get
            {
                return !string.IsNullOrEmpty(this._drawRecId) ? this._drawRecId : "";
            }
            set
            {
                _drawRecId = value;
            }
        }
        /// <summary>
        /// 领用前部门编号
        /// </summary>
        private string _beforDrawDeptId;
        /// <summary>
        /// The beforDraw values are plain data set by the caller. Nothing here copies them from the
        /// asset or checks them against drawRecId.
        /// </summary>
        public string beforDrawDeptId
        {
            get
            {
                return !string.IsNullOrEmpty(this._beforDrawDeptId) ? this._beforDrawDeptId : "";
            }
            set
            {
                _beforDrawDeptId = value;
            }
        }
        /// <summary>
        /// 领用前部门名称
        /// </summary>
        private string _beforDrawDeptName;
        public string beforDrawDeptName
        {
            get
            {
                return !string.IsNullOrEmpty(this._beforDrawDeptName) ? this._beforDrawDeptName : "";
            }
            set
            {
                _beforDrawDeptName = value;
            }
        }

        /// <summary>
        /// 领用前责任人
        /// </summary>
        private string _beforDrawUserId;
        public string beforDrawUserId
        {
            get
            {
                return !string.IsNullOrEmpty(this._beforDrawUserId) ? this._beforDrawUserId : "";
            }
            set
            {
                _beforDrawUserId = value;
            }
        }
        /// <summary>
        /// beforDrawUserName pairs with beforDrawUserId, and the two are set independently.
        /// </summary>
        private string _beforDrawUserName;
        /// <summary>
        /// 领用前责任人
        /// </summary>
        public string beforDrawUserName
        {
            get
            {
                return !string.IsNullOrEmpty(this._beforDrawUserName) ? this._beforDrawUserName : "";
            }
            set
            {
                _beforDrawUserName = value;
            }
        }
        /// <summary>
        /// 申请单编号
        /// </summary>
        private string _applyId;
        public string applyId
        {
            get
            {
                return !string.IsNullOrEmpty(this._applyId) ? this._applyId : "";
            }
            set
            {
                _applyId = value;
            }
        }
    }
}
