/*
 * Holds a template ID, a dictionary ID and a column name as strings on top of the inherited
 * MsLvcBase fields, and each getter returns "" for null or empty.
 */
namespace Callemex.Lvc.Message
{
    public class MsLvcInputTempRel : MsLvcBase
    {
        public MsLvcInputTempRel() { }

        private string _tempId;
        /// <summary>
        /// 导入模板ID
        /// </summary>
        public string tempId
        {
            get { return !string.IsNullOrEmpty(_tempId) ? _tempId : ""; }
            set { _tempId = value; }
        }

        private string _assetDictId;
        /// <summary>
        /// 资产字典ID
        /// </summary>
        public string assetDictId
        {
            get { return !string.IsNullOrEmpty(_assetDictId) ? _assetDictId : ""; }
            set { _assetDictId = value; }
        }

        private string _inputColmnName;
        /// <summary>
        /// 导入模板中列名称
        /// </summary>
        public string inputColmnName
        {
            // The column name is kept exactly as set, with no trimming or case folding, so " Name"
            // and "Name" are distinct values.
            get { return !string.IsNullOrEmpty(_inputColmnName) ? _inputColmnName : ""; }
            set { _inputColmnName = value; }
        }
    }
}
