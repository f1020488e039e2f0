/*
 * Holds seven string values as properties, each declared right after the private field it wraps.
 * Reading any of them yields the stored string, or "" when that field is null or empty; writing
 * stores the value unchanged. No property depends on another, so they may be set in any order and
 * any of them may be left unset.
 */
using System.ServiceModel;
using System.Xml.Serialization;

namespace Callemex.Asm.Message
{
    /// <summary>EAM报废传值用Class</summary>
    public class EamMsScrapRel
    {
        #region 参数字段

        /// <summary> 报废登记编码 </summary>
        private string _scrapRecId;

        public string scrapRecId
        {
            // Example: after scrapRecId = null, scrapRecId reads as "", and string.IsNullOrEmpty
            // on the result is true, just as for an object that was never set.
            get { return !string.IsNullOrEmpty(_scrapRecId) ? this._scrapRecId : ""; }
            set { this._scrapRecId = value; }
        }


        /// <summary> 报废缺客资产编码 </summary>
        private string _assetIds;

        public string assetIds
        {
            get { return !string.IsNullOrEmpty(_assetIds) ? this._assetIds : ""; }
            set { this._assetIds = value; }
        }


        /// <summary> 资产编码 </summary>
        private string _assetCodes;

        public string assetCodes
        {
            get { return !string.IsNullOrEmpty(_assetCodes) ? this._assetCodes : ""; }
            set { this._assetCodes = value; }
        }


        /// <summary>报废人部门编码</summary>
        private string _beforScrapDeptId;

        public string beforScrapDeptId 
        {
            get { return !string.IsNullOrEmpty(_beforScrapDeptId) ? this._beforScrapDeptId : ""; }
            set { this._beforScrapDeptId = value; }
        }


        /// <summary>报废人部门名称</summary>
        private string _beforScrapDeptName;

        public string beforScrapDeptName
        {
            get { return !string.IsNullOrEmpty(_beforScrapDeptName) ? this._beforScrapDeptName : ""; }
            set { this._beforScrapDeptName = value; }
        }


        /// <summary>报废人序号</summary>
        private string _beforScrapUserId;

        public string beforScrapUserId
        {
            get { return !string.IsNullOrEmpty(_beforScrapUserId) ? this._beforScrapUserId : ""; }
            set { this._beforScrapUserId = value; }
        }


        /// <summary>报废人名称</summary>
        private string _beforScrapUserName;

        public string beforScrapUserName
        {
            // Like the other getters here, this one hides null, so callers can use Length or other
            // string members on the result without a null check.
            get { return !string.IsNullOrEmpty(_beforScrapUserName) ? this._beforScrapUserName : ""; }
            set { this._beforScrapUserName = value; }
        }
        #endregion
    }
}
