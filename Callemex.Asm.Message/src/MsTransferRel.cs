/*
 * Ties assets to a transfer record as a data object derived from MsAssetBase, holding an asset id,
 * a separate asset ids string and the transfer header id. Each property returns "" when its field
 * is null or empty and stores values unchanged.
 */
namespace Callemex.Asm.Message
{
    public class MsTransferRel : MsAssetBase
    {
        /// <summary>
        /// 对应的资产ID
        /// </summary>
        private string _assetId;

        private string _assetIds;

        /// <summary>
        /// assetIds is one string. No splitting or separator is defined here, so callers storing
        /// several ids must agree on the format.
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
        /// assetId and assetIds use separate fields, so setting one leaves the other reading "".
        /// </summary>
        public string assetId
        {
            get
            {
                return !string.IsNullOrEmpty(this._assetId) ? this._assetId : "";
            }
            set
            {
                _assetId = value;
            }
        }

        /// <summary>
        /// 主表id
        /// </summary>
        private string _transferID;
        public string transferID
        {
            get
            {
                return !string.IsNullOrEmpty(this._transferID) ? this._transferID : "";
            }
            set
            {
                _transferID = value;
            }
        }

    }
}
