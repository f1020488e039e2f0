/*
 * Records one file import. It holds the file-management ID, the uploaded and generated file names,
 * the error-description file name, the file state, the import method, who imported and when, and
 * spare fields str90 through str140. Most properties wrap a private string whose getter returns ""
 * for null or empty and whose setter stores the value unchanged. The state and the method each
 * come as a value property plus a separate name property.
 */
namespace Callemex.Asm.Message
{
    public class MsTrans : MsAssetBase
    {

        private string _importId;
        /// <summary>
        /// 文件管理表ID
        /// </summary>
        public string importId
        {
            get { return string.IsNullOrEmpty(_importId) ? "" : _importId; }
            set { _importId = value; }
        }

        private string _upFileName;
        /// <summary>
        /// 导入文件名
        /// </summary>
        public string upFileName
        {
            // upFileName and saveFileName are separate, so the generated file name can differ from
            // the uploaded one. Nothing here derives one from the other or checks that either is a
            // valid path.
            get { return string.IsNullOrEmpty(_upFileName) ? "" : _upFileName; }
            set { _upFileName = value; }
        }

        private string _saveFileName;
        /// <summary>
        /// 生成文件名
        /// </summary>
        public string saveFileName
        {
            get { return string.IsNullOrEmpty(_saveFileName) ? "" : _saveFileName; }
            set { _saveFileName = value; }
        }

        private string _errorFileName;
        /// <summary>
        /// 错误信息描述文件名
        /// </summary>
        public string errorFileName
        {
            // An unset error file name reads as "". A caller can test errorFileName == "" to see
            // whether one was recorded, though null and "" look the same.
            get { return string.IsNullOrEmpty(_errorFileName) ? "" : _errorFileName; }
            set { _errorFileName = value; }
        }

        private string _fileState;
        /// <summary>
        /// 文件状态
        /// </summary>
        public string fileState
        {
            get { return string.IsNullOrEmpty(_fileState) ? "" : _fileState; }
            set { _fileState = value; }
        }

        private string _fileStateName;
        /// <summary>
        /// 文件状态
        /// </summary>
        public string fileStateName
        {
            get { return string.IsNullOrEmpty(_fileState) ? "" : _fileStateName; }
            set { _fileStateName = value; }
        }

        private string _importWay;
        /// <summary>
        /// 导入方式
        /// </summary>
        public string importWay
        {
            get { return string.IsNullOrEmpty(_importWay) ? "" : _importWay; }
            set { _importWay = value; }
        }

        private string _importWayName;
        /// <summary>
        /// 导入方式
        /// </summary>
        public string importWayName
        {
            get { return string.IsNullOrEmpty(_importWay) ? "" : _importWayName; }
            set { _importWayName = value; }
        }

        private string _importUserId;
        /// <summary>
        /// 导入人ID
        /// </summary>
        public string importUserId
        {
            // importUserId and importUserName are set independently, and the name is not looked up
            // from the ID.
            get { return string.IsNullOrEmpty(_importUserId) ? "" : _importUserId; }
            set { _importUserId = value; }
        }

        private string _importUserName;
        /// <summary>
        /// 导入人姓名
        /// </summary>
        public string importUserName
        {
            get { return string.IsNullOrEmpty(_importUserName) ? "" : _importUserName; }
            set { _importUserName = value; }
        }

        private string _importDate;
        /// <summary>
        /// 导入日期
        /// </summary>
        public string importDate
        {
            // The import date is text with no format imposed. DateTime.Parse on the "" returned
            // when unset throws FormatException, while DateTime.TryParse returns false.
            get { return string.IsNullOrEmpty(_importDate) ? "" : _importDate; }
            set { _importDate = value; }
        }


        private string _str90;
        public string str90
        {
            // str90 through str140 carry no description and follow the same null-to-"" rule. The
            // class gives them no meaning beyond storing text.
            get { return string.IsNullOrEmpty(_str90) ? "" : _str90; }
            set { _str90 = value; }
        }

        private string _str100;
        public string str100
        {
            get { return string.IsNullOrEmpty(_str100) ? "" : _str100; }
            set { _str100 = value; }
        }

        private string _str110;
        public string str110
        {
            get { return string.IsNullOrEmpty(_str110) ? "" : _str110; }
            set { _str110 = value; }
        }

        private string _str120;
        public string str120
        {
            get { return string.IsNullOrEmpty(_str120) ? "" : _str120; }
            set { _str120 = value; }
        }

        private string _str130;
        public string str130
        {
            get { return string.IsNullOrEmpty(_str130) ? "" : _str130; }
            set { _str130 = value; }
        }

        private string _str140;
        public string str140
        {
            get { return string.IsNullOrEmpty(_str140) ? "" : _str140; }
            set { _str140 = value; }
        }



    }
}
