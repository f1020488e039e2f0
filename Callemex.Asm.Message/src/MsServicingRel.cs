/*
 * Adds servicing-related values to MsAssetBase: an asset-id string, a servicing id, and a
 * department id and user id. Each getter returns "" for null or empty, and setters store values
 * unchanged.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
     /// <summary>
     /// 资产维护对象
     /// </summary>
    public class MsServicingRel : MsAssetBase
    {
        #region 成员变量

        private string _assetIds;
        /// <summary>
        /// 资产IDs
        /// </summary>
        public string assetIds
        {
            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }
            set { _assetIds = value; }
        }

        private string _servicId;
        /// <summary>
        /// 维护ID
        /// </summary>
        public string servicId
        {
            get { return !string.IsNullOrEmpty(_servicId) ? _servicId : ""; }
            set { _servicId = value; }
        }

        private string _longDepId;
        /// <summary>
        /// 责任部门
        /// </summary>
        public string longDepId
        {
            // longDepId and servicUserId are independent, so setting one leaves the other reading
            // "".
            get { return !string.IsNullOrEmpty(_longDepId) ? _longDepId : ""; }
            set { _longDepId = value; }
        }

        private string _servicUserId;
        /// <summary>
        /// 责任人
        /// </summary>
        public string servicUserId
        {
            get { return !string.IsNullOrEmpty(_servicUserId) ? _servicUserId : ""; }
            set { _servicUserId = value; }
        }

        #endregion
    }
}
