/*
 * Holds two string values, unionBatchId and batchId, and extends MsAssetBase. Each setter stores
 * the value as given, and each getter returns an empty string in place of null or empty.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    public class MsUnionBatchRel : MsAssetBase
    {
        private string _unionBatchId;
        private string _batchId;

        /// <summary>
        /// 合并主键
        /// </summary>
        public string unionBatchId
        {
            set { _unionBatchId = value; }
            get { return !string.IsNullOrEmpty(_unionBatchId) ? _unionBatchId : ""; } 
        }

        /// <summary>
        /// 批次主键
        /// </summary>
        public string batchId
        {
            set { _batchId = value; }
            get { return !string.IsNullOrEmpty(_batchId) ? _batchId : ""; } 
        }
    }
}
