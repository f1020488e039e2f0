/*
 * Holds four string Ids on MsAssetBase: an asset, a clear order, and a prior user and department.
 * Each getter returns "" for a null or empty field, and each setter stores its value unchanged.
 * The class does not check that the Ids exist or match each other.
 */
namespace Callemex.Asm.Message.clear
{
    /// <summary>
    /// 资产清理表
    /// </summary>
    public class MsClearRel : MsAssetBase
    {
        private string _assetId;
        private string _clearOrderId;
        private string _beforUserId;
        private string _beforUseDeptId;

        /// <summary>
        /// 资产Id
        /// </summary>
        public string assetId
        {
            get { return !string.IsNullOrEmpty(_assetId) ? _assetId : ""; }
            set { _assetId = value; }
        }
        /// <summary>
        /// 清理单Id
        /// </summary>
        public string clearOrderId
        {
            get { return !string.IsNullOrEmpty(_clearOrderId) ? _clearOrderId : ""; }
            set { _clearOrderId = value; }
        }
        /// <summary>
        /// 清理前使用人
        /// </summary>
        public string beforUserId
        {
            // Set independently of beforUseDeptId; unset reads as "".
            get { return !string.IsNullOrEmpty(_beforUserId) ? _beforUserId : ""; }
            set { _beforUserId = value; }
        }
        /// <summary>
        /// 清理前使用部门
        /// </summary>
        public string beforUseDeptId
        {
            get { return !string.IsNullOrEmpty(_beforUseDeptId) ? _beforUseDeptId : ""; }
            set { _beforUseDeptId = value; }
        }

    }
}
