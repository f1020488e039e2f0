/*
 * Links assets to a gift destination by holding a single assetId, an assetIds string and the
 * presentID. Each reads back as "" when unset.
 */
using Callemex.Message;


namespace Callemex.Asm.Message
{
    public class MsPresentRel : MsAssetBase
    {
        private string _assetId;
        private string _presentID;        // 赠送目的地
        private string _assetIds;

        /// <summary>
        /// Nothing is set here, so all three fields start as null until a setter runs.
        /// </summary>
        public MsPresentRel()
        {

        }

        public string assetIds { get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; } set { _assetIds = value; } }
        public string assetId { get { return !string.IsNullOrEmpty(_assetId) ? _assetId : ""; } set { _assetId = value; } }
        public string presentID { get { return !string.IsNullOrEmpty(_presentID) ? _presentID : ""; } set { _presentID = value; } }
    }
}
