/*
 * Links an import template to an asset dictionary entry and records the import column name and a
 * custom name for it. Each value is a string that reads back as "" when null or empty.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 模板,字典关系信息
    /// </summary>
    public class MsInputTempRel:MsAssetBase
    {
               
        private string _tempId;
        /// <summary>
        /// 模板ID
        /// </summary>
        public string tempId
        {
            get { return string.IsNullOrEmpty(_tempId) ? "" : _tempId; }
            set { _tempId = value; }
        }

        private string _assetDictId;
        /// <summary>
        /// 字典ID
        /// </summary>
        public string assetDictId
        {
            get { return string.IsNullOrEmpty(_assetDictId) ? "" : _assetDictId; }
            set { _assetDictId = value; }
        }   

        private string _inputColmnName;
        /// <summary>
        /// 导入列名
        /// </summary>
        public string inputColmnName
        {
            get { return string.IsNullOrEmpty(_inputColmnName) ? "" : _inputColmnName; }
            set { _inputColmnName = value; }
        }

        private string _inputColmnCustomName;
        /// <summary>
        /// 导入列自定义名
        /// </summary>
        public string inputColmnCustomName
        {
            // The custom name and the column name are stored separately. Nothing here falls back
            // from one to the other, so an unset custom name simply reads as "".
            get { return string.IsNullOrEmpty(_inputColmnCustomName) ? "" : _inputColmnCustomName; }
            set { _inputColmnCustomName = value; }
        }


    }
}
