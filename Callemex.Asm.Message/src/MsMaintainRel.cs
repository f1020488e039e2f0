/*
 * Pairs a string of asset ids with a maintenance record id on top of MsAssetBase; both getters
 * return "" in place of null or empty, and setters store the raw value.
 */
namespace Callemex.Asm.Message
{
    public class MsMaintainRel : MsAssetBase
    {
        private string _assetIds;
        public string assetIds
        {
            get { return (string.IsNullOrEmpty(_assetIds)) ? "" : _assetIds; }
            set { _assetIds = value; }
        }

        private string _maintainRecId;
        public string maintainRecId
        {
            get { return (string.IsNullOrEmpty(_maintainRecId)) ? "" : _maintainRecId; }
            set { _maintainRecId = value; }
        }
    }
}
