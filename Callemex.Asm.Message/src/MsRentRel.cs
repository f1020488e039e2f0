/*
 * Links a rentID to assets on top of MsAssetBase, with both a single assetId and a multi-value
 * assetIds string. The two are independent, and every getter returns "" for null or empty.
 */
namespace Callemex.Asm.Message
{
    public class MsRentRel : MsAssetBase
    {
        #region private field

        private string _assetId;

        private string _rentID;

        private string _assetIds;

        #endregion


        #region GetSet


        public string assetIds
        {

            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }

            set { _assetIds = value; }

        }

        public string assetId
        {

            get { return !string.IsNullOrEmpty(_assetId) ? _assetId : ""; }

            set { _assetId = value; }

        }

        public string rentID
        {

            get { return !string.IsNullOrEmpty(_rentID) ? _rentID : ""; }

            set { _rentID = value; }

        }


        #endregion
    }
}
