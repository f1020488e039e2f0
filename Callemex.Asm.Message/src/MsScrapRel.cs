/*
 * Adds scrap-related values to MsAssetBase: a scrap record id, an asset-id string, and the
 * department and user before scrapping, each with a name. Every getter returns "" in place of null
 * or empty, and setters store input unchanged.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 资产报废对象类
    /// </summary>
    public class MsScrapRel : MsAssetBase
    {
        #region 成员变量

        private string _scrapRecId;
        /// <summary>
        /// 报废ID
        /// </summary>
        public string scrapRecId
        {
            get { return !string.IsNullOrEmpty(_scrapRecId) ? _scrapRecId : ""; }
            set { _scrapRecId = value; }
        }

        /// <summary>
        /// assetIds is a single string, and no splitting or parsing of it happens here.
        /// </summary>
        private string _assetIds;
        /// <summary>
        /// 资产IDs
        /// </summary>
        public string assetIds
        {
            get { return !string.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }
            set { _assetIds = value; }
        }

        /// <summary>
        /// These four properties fall back to "", unlike useDeptId and useUserId in MsBatchAsset,
        /// which fall back to "0".
        /// </summary>
        private string _beforScrapDeptId;
        /// <summary>
        /// 报废前部门
        /// </summary>
        public string beforScrapDeptId
        {
            get { return !string.IsNullOrEmpty(_beforScrapDeptId) ? _beforScrapDeptId : ""; }
            set { _beforScrapDeptId = value; }
        }

        private string _beforScrapDeptName;
        /// <summary>
        /// 报废前部门名称
        /// </summary>
        public string beforScrapDeptName
        {
            get { return !string.IsNullOrEmpty(_beforScrapDeptName) ? _beforScrapDeptName : ""; }
            set { _beforScrapDeptName = value; }
        }

        private string _beforScrapUserId;
        /// <summary>
        /// 报废前使用人
        /// </summary>
        public string beforScrapUserId
        {
            get { return !string.IsNullOrEmpty(_beforScrapUserId) ? _beforScrapUserId : ""; }
            set { _beforScrapUserId = value; }
        }

        private string _beforScrapUserName;
        /// <summary>
        /// 报废前使用人名称
        /// </summary>
        public string beforScrapUserName
        {
            get { return !string.IsNullOrEmpty(_beforScrapUserName) ? _beforScrapUserName : ""; }
            set { _beforScrapUserName = value; }
        }

        #endregion
    }
}
