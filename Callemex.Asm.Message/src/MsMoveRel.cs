/*
 * Carries a flit record key, a string of asset identifiers, and the department and user (each by
 * id and name) recorded before the flit, on top of MsAssetBase. Each getter returns "" in place of
 * null or empty, and setters store values unchanged.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 移动信息表
    /// </summary>
    public class MsMoveRel : MsAssetBase
    {
        /// <summary>
        /// 调拨申请单主键
        /// </summary>
        private string _flitRecId;

        /// <summary>
        /// 固定资产ID集合
        /// </summary>
        private string _assetIds;

         /// <summary>
        /// 所属部门
        /// </summary>
        private string _beforFlitDeptId;

        /// <summary>
        /// 所属部门
        /// </summary>
        private string _beforFlitDeptName;

        /// <summary>
        /// 使用人
        /// </summary>
        private string _beforFlitUserId;

         /// <summary>
        /// 使用人
        /// </summary>
        private string _beforFlitUserName;

         public string flitRecId
        {
            
            get { return !string.IsNullOrEmpty(_flitRecId) ? _flitRecId : ""; }

            set { _flitRecId = value; }

        }

        public string assetIds
        {
            
            // assetIds holds several identifiers in one string; no splitting, counting or
            // duplicate check happens here.
            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }

            set { _assetIds = value; }

        }

        public string beforFlitDeptId
        {
            
            // Department id and name are separate fields, as are user id and name. None is derived
            // from another, so callers must set both halves of each pair.
            get { return !string.IsNullOrEmpty(_beforFlitDeptId) ? _beforFlitDeptId : ""; }

            set { _beforFlitDeptId = value; }

        }

         public string beforFlitDeptName
        {
            
            get { return !string.IsNullOrEmpty(_beforFlitDeptName) ? _beforFlitDeptName : ""; }

            set { _beforFlitDeptName = value; }

        }

         public string beforFlitUserId
        {
            
            get { return !string.IsNullOrEmpty(_beforFlitUserId) ? _beforFlitUserId : ""; }

            set { _beforFlitUserId = value; }

        }

         public string beforFlitUserName
        {
            
            // Reading beforFlitUserName before it is set gives "", the same as an explicitly empty
            // name.
            get { return !string.IsNullOrEmpty(_beforFlitUserName) ? _beforFlitUserName : ""; }

            set { _beforFlitUserName = value; }

        }
    }
}
