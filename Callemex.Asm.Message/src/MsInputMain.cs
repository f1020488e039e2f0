/*
 * Holds one import batch: the uploaded file, a batch tag, the last row index, a total marker, the
 * verification status and text, and the list of imported asset rows. The string properties read
 * null or empty as "" and store values unchanged. astList is returned as stored and can be null.
 */
using System.Collections.Generic;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// 存放导入资产信息
    /// </summary>
    public class MsInputMain : MsAssetBase
    {
        
        private string _upLoadFile;
        public string upLoadFile
        {
            get { return string.IsNullOrEmpty(_upLoadFile) ? "" : _upLoadFile; }
            set { _upLoadFile = value; }
        }      

        private string _batchGuid;
        /// <summary>
        /// 批次标识
        /// </summary>
        public string batchGuid
        {
            get { return string.IsNullOrEmpty(_batchGuid) ? "" : _batchGuid; }
            set { _batchGuid = value; }
        }

        private string _endRowIndex;
        /// <summary>
        /// 最后一行索引
        /// </summary>
        public string endRowIndex
        {
            // The row index is text. int.Parse on an unset value ("") throws FormatException,
            // while int.TryParse returns false.
            get { return string.IsNullOrEmpty(_endRowIndex) ? "" : _endRowIndex; }
            set { _endRowIndex = value; }
        }

        private string _totalSign;
        /// <summary>
        /// 合计标识
        /// </summary>
        public string totalSign
        {
            get { return string.IsNullOrEmpty(_totalSign) ? "" : _totalSign; }
            set { _totalSign = value; }
        }

        private string _checkType;
        /// <summary>
        /// 核验状态
        /// </summary>
        public string checkType
        {
            get { return string.IsNullOrEmpty(_checkType) ? "" : _checkType; }
            set { _checkType = value; }
        }

        private string _checkDesc;
        /// <summary>
        /// 核验说明
        /// </summary>
        public string checkDesc
        {
            get { return string.IsNullOrEmpty(_checkDesc) ? "" : _checkDesc; }
            set { _checkDesc = value; }
        }

        private List<MsInputAst> _astList;
        public List<MsInputAst> astList
        {
            // No list is created by default. Code adding rows must first assign a
            // List<MsInputAst>, or the Add call throws NullReferenceException.
            get { return _astList; }
            set { _astList = value; }
        }

    }
}
