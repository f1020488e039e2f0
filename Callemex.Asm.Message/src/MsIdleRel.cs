/*
 * Holds a group of string values in a message object that derives from MsAssetBase, with one
 * property per value. Each getter turns a null or empty backing field into an empty string, while
 * each setter stores exactly what it is given, so callers reading any property here never get
 * null.
 */
namespace Callemex.Asm.Message
{
    using System.Runtime.CompilerServices;

    public class MsIdleRel : MsAssetBase
    {
        /// <summary>
        /// Backing fields start as null, and the setters neither validate nor trim, so a null
        /// assigned later is kept in the field and only masked when read.
        /// </summary>
        private string _assetIds;
        private string _beforIdleDeptId;
        private string _beforIdleDeptName;
        private string _beforIdleUserId;
        private string _beforIdleUserName;
        private string _idleId;

        public string assetIds
        {
            get
            {
                // Example: after assetIds = null the field holds null and this getter returns "";
                // after assetIds = "A1" it returns "A1".
                return (!string.IsNullOrEmpty(this._assetIds) ? this._assetIds : "");
            }
            set
            {
                this._assetIds = value;
            }
        }

        public string beforIdleDeptId
        {
            get
            {
                return (!string.IsNullOrEmpty(this._beforIdleDeptId) ? this._beforIdleDeptId : "");
            }
            set
            {
                this._beforIdleDeptId = value;
            }
        }

        public string beforIdleDeptName
        {
            get
            {
                return (!string.IsNullOrEmpty(this._beforIdleDeptName) ? this._beforIdleDeptName : "");
            }
            set
            {
                this._beforIdleDeptName = value;
            }
        }

        public string beforIdleUserId
        {
            get
            {
                return (!string.IsNullOrEmpty(this._beforIdleUserId) ? this._beforIdleUserId : "");
            }
            set
            {
                this._beforIdleUserId = value;
            }
        }

        public string beforIdleUserName
        {
            get
            {
                return (!string.IsNullOrEmpty(this._beforIdleUserName) ? this._beforIdleUserName : "");
            }
            set
            {
                this._beforIdleUserName = value;
            }
        }

        public string idleId
        {
            get
            {
                // Because of the same null-to-empty rule, an idleId that was never set reads as ""
                // and looks the same as one set to "".
                return (!string.IsNullOrEmpty(this._idleId) ? this._idleId : "");
            }
            set
            {
                this._idleId = value;
            }
        }
    }
}
