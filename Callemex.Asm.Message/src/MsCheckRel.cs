/*
 * Holds one asset's inventory-check result on top of MsAssetBase: the check record, its status
 * code, name and description, and who confirmed it and when. Each property reads through to a
 * private string and substitutes an empty string for null or empty. A value set to null therefore
 * reads back as "", and afterwards null and empty cannot be told apart.
 */
namespace Callemex.Asm.Message
{
    public class MsCheckRel : MsAssetBase
    {
        #region private field

        /// <summary>
        /// 固定资产ID
        /// </summary>
        private string _assetId;

        /// <summary>
        /// 资产盘点单号
        /// </summary>
        private string _checkRecId;

        /// <summary>
        /// 资产盘点状态
        /// </summary>
        private string _checkStatus;

        /// <summary>
        /// 状态名称
        /// </summary>
        private string _checkStatusName;

        /// <summary>
        /// 状态描述
        /// </summary>
        private string _checkStatusDesc;

        /// <summary>
        /// 确认人
        /// </summary>
        private string _confirmUserId;

        /// <summary>
        /// 确认人
        /// </summary>
        private string _confirmUserName;

        /// <summary>
        /// 确认日期
        /// </summary>
        private string _confirmDt;

        #endregion

        #region GetSet

        public string assetId
        {
            get { return !string.IsNullOrEmpty(_assetId) ? _assetId : ""; }
            set { _assetId = value; }
        }

        public string checkRecId
        {
            get { return !string.IsNullOrEmpty(_checkRecId) ? _checkRecId : ""; }
            set { _checkRecId = value; }
        }

        public string checkStatus
        {
            // Status code, name and description are three independent fields. Setting the code
            // does not fill in or change the name or the description.
            get { return !string.IsNullOrEmpty(_checkStatus) ? _checkStatus : ""; }
            set { _checkStatus = value; }
        }

        public string checkStatusName
        {
            get { return !string.IsNullOrEmpty(_checkStatusName) ? _checkStatusName : ""; }
            set { _checkStatusName = value; }
        }

        public string checkStatusDesc
        {
            get { return !string.IsNullOrEmpty(_checkStatusDesc) ? _checkStatusDesc : ""; }
            set { _checkStatusDesc = value; }
        }

        public string confirmUserId
        {
            get { return !string.IsNullOrEmpty(_confirmUserId) ? _confirmUserId : ""; }
            set { _confirmUserId = value; }
        }

        public string confirmUserName
        {
            get { return !string.IsNullOrEmpty(_confirmUserName) ? _confirmUserName : ""; }
            set { _confirmUserName = value; }
        }

        public string confirmDt
        {
            // The confirm date is kept as text with no parsing or format check, so a value that is
            // not a date is returned exactly as stored.
            get { return !string.IsNullOrEmpty(_confirmDt) ? _confirmDt : ""; }
            set { _confirmDt = value; }
        }
        #endregion
    }
}
