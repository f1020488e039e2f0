/*
 * Holds the string fields of one borrow-related message on top of MsAssetBase. Each field has a
 * private backing field and a property whose getter turns null or empty into "" and whose setter
 * stores the value as given.
 */
namespace Callemex.Asm.Message
{
    public class MsBorrowRel : MsAssetBase
    {
        private string _borRecId;
        public string borRecId
        {
            get { return !string.IsNullOrEmpty(_borRecId) ? _borRecId : ""; }
            set { _borRecId = value; }
        }

        private string _retRecId;
        public string retRecId
        {
            get { return !string.IsNullOrEmpty(_retRecId) ? _retRecId : ""; }
            set { _retRecId = value; }
        }

        /// <summary>
        /// assetIds is one plain string. Nothing here splits, trims or checks it, so the format of
        /// several ids is left to the code that writes and reads it.
        /// </summary>
        private string _assetIds;
        public string assetIds
        {
            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }
            set { _assetIds = value; }
        }

        /// <summary>
        /// The id and name properties below each have their own field, and setting one never
        /// changes the other.
        /// </summary>
        private string _beforBorDeptId;
       public string beforBorDeptId
        {
            get { return !string.IsNullOrEmpty(_beforBorDeptId) ? _beforBorDeptId : ""; }
            set { _beforBorDeptId = value; }
        }

        private string _beforBorDeptName;
        public string beforBorDeptName
        {
            get { return !string.IsNullOrEmpty(_beforBorDeptName) ? _beforBorDeptName : ""; }
            set { _beforBorDeptName = value; }
        }

        private string _beforBorUserId;
        public string beforBorUserId
        {
            get { return !string.IsNullOrEmpty(_beforBorUserId) ? _beforBorUserId : ""; }
            set { _beforBorUserId = value; }
        }

        private string _beforBorUserName;
        public string beforBorUserName
        {
            get { return !string.IsNullOrEmpty(_beforBorUserName) ? _beforBorUserName : ""; }
            set { _beforBorUserName = value; }
        }

    }
}
