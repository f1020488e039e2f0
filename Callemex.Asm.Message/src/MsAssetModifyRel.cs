/*
 * Holds one asset ID paired with one modification-record ID, each exposed as a string property
 * that never returns null.
 */
namespace Callemex.Asm.Message
{
    public class MsAssetModifyRel : MsAssetBase
    {
        #region Fields

        private string _assetID;
        private string _modifyID;

        #endregion Fields

        #region Properties

        /// <summary>
        /// 资产ID
        /// </summary>
        public string assetID
        {
            // Null and empty both read back as "", so an unset ID can't be told from a blank one.
            get { return !string.IsNullOrEmpty(_assetID) ? _assetID : ""; }
            set { _assetID = value; }
        }
        /// <summary>
        /// 修改记录表ID
        /// </summary>
        public string modifyID
        {
            get { return !string.IsNullOrEmpty(_modifyID) ? _modifyID : ""; }
            set { _modifyID = value; }
        }

        #endregion Properties
    }
}
