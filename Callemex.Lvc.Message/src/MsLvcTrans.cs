/*
 * Describes one file import as string properties on MsLvcBase, covering the file names involved,
 * the import state and way, the importing user and time, and six numbered spare slots. Values are
 * stored as set, and nothing is parsed or validated. Codes and their display names are held in
 * separate pairs, and the setters of each pair are independent, so the caller fills both.
 */
namespace Callemex.Lvc.Message
{
    public class MsLvcTrans : MsLvcBase
    {
        public MsLvcTrans() { }

        private string _importId;
        /// <summary>
        /// 导入ID
        /// </summary>
        public string importId
        {
            // An unset importId reads as "", not "0" as the inherited mainAstId and tacheId do, so
            // a test for a missing ID must differ by property.
            get { return !string.IsNullOrEmpty(_importId) ? _importId : ""; }
            set { _importId = value; }
        }

        private string _upFileName;
        /// <summary>
        ///  上传的文件名称
        /// </summary>
        public string upFileName
        {
            // upFileName and saveFileName are kept apart; this class does not derive the saved
            // name from the uploaded one, so both must be set.
            get { return !string.IsNullOrEmpty(_upFileName) ? _upFileName : ""; }
            set { _upFileName = value; }
        }

        private string _saveFileName;
        /// <summary>
        /// 保存的文件名称
        /// </summary>
        public string saveFileName
        {
            get { return !string.IsNullOrEmpty(_saveFileName) ? _saveFileName : ""; }
            set { _saveFileName = value; }
        }

        private string _errorFileName;
        /// <summary>
        /// 导入错误文件名称
        /// </summary>
        public string errorFileName
        {
            // Reads "" until assigned, so an empty value shows that no error file name was
            // recorded on this object.
            get { return !string.IsNullOrEmpty(_errorFileName) ? _errorFileName : ""; }
            set { _errorFileName = value; }
        }

        private string _fileState;
        /// <summary>
        /// 资产导入状态
        /// </summary>
        public string fileState
        {
            // Any text is accepted as the state, and no list of valid states is checked here.
            get { return !string.IsNullOrEmpty(_fileState) ? _fileState : ""; }
            set { _fileState = value; }
        }

        private string _fileStateName;
        /// <summary>
        /// 资产状态中文名
        /// </summary>
        public string fileStateName
        {
            get { return !string.IsNullOrEmpty(_fileState) ? _fileStateName : ""; }
            set { _fileStateName = value; }
        }

        private string _importWay;
        /// <summary>
        /// 导入方式
        /// 字典EXPORT_WAY:导出方式
        /// AST_IMPORT:实物资产导入
        ///FIN_IMPORT:财物资产导入
        ///暂估资产导入
        ///INVENTORY_IMPORT:盘盈资产导入
        /// </summary>
        public string importWay
        {
            // The listed codes are not enforced: a value outside that dictionary is stored and
            // returned unchanged.
            get { return !string.IsNullOrEmpty(_importWay) ? _importWay : ""; }
            set { _importWay = value; }
        }

        private string _importWayName;
        /// <summary>
        /// 导入方式中文名
        /// </summary>
        public string importWayName
        {
            get { return !string.IsNullOrEmpty(_importWay) ? _importWayName : ""; }
            set { _importWayName = value; }
        }

        private string _importUserId;
        /// <summary>
        /// 导入人ID
        /// </summary>
        public string importUserId
        {
            // importUserId and importUserName are set separately, and nothing here looks the name
            // up from the ID.
            get { return !string.IsNullOrEmpty(_importUserId) ? _importUserId : ""; }
            set { _importUserId = value; }
        }

        private string _importUserName;
        /// <summary>
        /// 导入人名称
        /// </summary>
        public string importUserName
        {
            get { return !string.IsNullOrEmpty(_importUserName) ? _importUserName : ""; }
            set { _importUserName = value; }
        }

        private string _importDate;
        /// <summary>
        /// 导入时间
        /// </summary>
        public string importDate
        {
            // The import time is a string with no format enforced or checked.
            get { return !string.IsNullOrEmpty(_importDate) ? _importDate : ""; }
            set { _importDate = value; }
        }

        #region 备用字段
        /// <summary>
        /// str90 through str140 share names with some MsLvcCategory properties but are separate
        /// members of a sibling class, so values do not carry over between the two types.
        /// </summary>
        private string _str90;
        public string str90
        {
            get { return !string.IsNullOrEmpty(_str90) ? _str90 : ""; }
            set { _str90 = value; }
        }

        private string _str100;
        public string str100
        {
            get { return !string.IsNullOrEmpty(_str100) ? _str100 : ""; }
            set { _str100 = value; }
        }

        private string _str110;
        public string str110
        {
            get { return !string.IsNullOrEmpty(_str110) ? _str110 : ""; }
            set { _str110 = value; }
        }

        private string _str120;
        public string str120
        {
            get { return !string.IsNullOrEmpty(_str120) ? _str120 : ""; }
            set { _str120 = value; }
        }

        private string _str130;
        public string str130
        {
            get { return !string.IsNullOrEmpty(_str130) ? _str130 : ""; }
            set { _str130 = value; }
        }

        private string _str140;
        public string str140
        {
            get { return !string.IsNullOrEmpty(_str140) ? _str140 : ""; }
            set { _str140 = value; }
        }
        #endregion
    }
}
