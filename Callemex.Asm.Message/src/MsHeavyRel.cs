
/*
 * Records, for one transfer on top of MsAssetBase, the asset ids involved, the transfer record's
 * key, and the department and user the assets had before the change. String getters return "" for
 * a null or empty field, and setters store values unchanged.
 */
namespace Callemex.Asm.Message
{
    public class MsHeavyRel : MsAssetBase
    {
        public MsHeavyRel() { }

        public string assetIds
        {
            // The ids are held as one string; nothing here splits them or checks them against
            // heavyRecId.
            set { _assetIds = value; }
            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }
        }
        public string heavyRecId
        {
            set { _heavyRecId = value; }
            get { return !string.IsNullOrEmpty(_heavyRecId) ? _heavyRecId : ""; }
        }
        /// <summary>
        /// 变更前部门ID
        /// </summary>
        public string beforHeavyDeptId
        {
            set { _beforHeavyDeptId = value; }
            get { return !string.IsNullOrEmpty(_beforHeavyDeptId) ? _beforHeavyDeptId : ""; }
        }
        /// <summary>
        /// 变更前部门名称
        /// </summary>
        public string beforHeavyDeptName
        {
            set { _beforHeavyDeptName = value; }
            get { return !string.IsNullOrEmpty(_beforHeavyDeptName) ? _beforHeavyDeptName : ""; }
        }
        /// <summary>
        /// 变更前使用人ID
        /// </summary>
        public string beforHeavyUserId
        {
            set { _beforHeavyUserId = value; }
            get { return !string.IsNullOrEmpty(_beforHeavyUserId) ? _beforHeavyUserId : ""; }
        }
        /// <summary>
        /// 变更前使用人名称
        /// </summary>
        public string beforHeavyUserName
        {
            set { _beforHeavyUserName = value; }
            get { return !string.IsNullOrEmpty(_beforHeavyUserName) ? _beforHeavyUserName : ""; }
        }

        #region 变量定义
        /// <summary>
        /// The four before-change fields are set independently; nothing here derives them from the
        /// base class or from each other, and each reads as "" until set.
        /// </summary>
        private string _assetIds;	//资产Id
        private string _heavyRecId;		//转移记录主键
        private string _beforHeavyDeptId;	//变更前部门ID
        private string _beforHeavyDeptName;	//变更前部门名称
        private string _beforHeavyUserId;	//变更前使用人ID
        private string _beforHeavyUserName;	//变更前使用人名称
        #endregion
    }
}
