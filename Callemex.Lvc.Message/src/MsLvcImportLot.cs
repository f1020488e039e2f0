
/*
 * Describes one import batch, with its id, date, file name and location, data type, description
 * and two spare fields, all as strings. Each getter tests for null or empty first and returns ""
 * in that case, which has the same effect as the getters in the other message classes.
 */
namespace Callemex.Lvc.Message
{
    /// <summary>
    /// 导入批次
    /// </summary>
    public class MsLvcImportLot : MsLvcBase
    {
        private string _lotId;
        /// <summary>
        /// 导入批次编码
        /// </summary>
        public string lotId
        {
            get { return string.IsNullOrEmpty(_lotId) ? "" : _lotId; }
            set { _lotId = value; }
        }

        private string _lotDate;
        /// <summary>
        /// 导入批次日期
        /// </summary>
        public string lotDate
        {
            // lotDate is kept as text and never parsed, so its format is whatever the setter
            // received; an unset date reads as "", which DateTime.Parse rejects with a
            // FormatException.
            get { return string.IsNullOrEmpty(_lotDate) ? "" : _lotDate; }
            set { _lotDate = value; }
        }

        private string _fileName;
        /// <summary>
        /// 文件名
        /// </summary>
        public string fileName
        {
            get { return string.IsNullOrEmpty(_fileName) ? "" : _fileName; }
            set { _fileName = value; }
        }

        private string _fileAddress;
        /// <summary>
        /// 文件地址
        /// </summary>
        public string fileAddress
        {
            // fileAddress is stored as given, with no path or URI check, and is not tied to
            // fileName in code.
            get { return string.IsNullOrEmpty(_fileAddress) ? "" : _fileAddress; }
            set { _fileAddress = value; }
        }

        private string _dataType;
        /// <summary>
        /// 数据类型
        /// </summary>
        public string dataType
        {
            get { return string.IsNullOrEmpty(_dataType) ? "" : _dataType; }
            set { _dataType = value; }
        }

        private string _lotDesc;
        /// <summary>
        /// 批次描述
        /// </summary>
        public string lotDesc
        {
            get { return string.IsNullOrEmpty(_lotDesc) ? "" : _lotDesc; }
            set { _lotDesc = value; }
        }

        /// <summary>
        /// memo1 and memo2 have no meaning assigned in this class; they store and return any
        /// string, with "" for unset.
        /// </summary>
        private string _memo1;
        /// <summary>
        /// 备用字段1
        /// </summary>
        public string memo1
        {
            get { return string.IsNullOrEmpty(_memo1) ? "" : _memo1; }
            set { _memo1 = value; }
        }

        private string _memo2;
        /// <summary>
        /// 备用字段2
        /// </summary>
        public string memo2
        {
            get { return string.IsNullOrEmpty(_memo2) ? "" : _memo2; }
            set { _memo2 = value; }
        }
    }
}
