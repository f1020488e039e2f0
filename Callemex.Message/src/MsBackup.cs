/*
 * Holds one backup record as a flat set of string properties, each backed by a private field that
 * starts as null. Every getter passes its field through string.IsNullOrEmpty and returns "" in its
 * place, so callers never receive null, while every setter stores whatever it is given, null
 * included. Times, flags and identifiers such as bkDt, deleteDateTime and bkIsIncrementalBackup
 * are all plain text, so any parsing or checking is left to the code that reads them.
 */
using System.Data.SqlClient;

namespace Callemex.Message
{
    /// <summary>
    /// 备份实体
    /// </summary>
    public class MsBackup : MsBase
    {
        /// <summary>
        /// Assigns nothing, so every field stays null; because each getter maps null to "", a new
        /// instance reads as all empty strings.
        /// </summary>
        public MsBackup()
        { }
        #region Model

        /// <summary>
        /// Backing stores for the properties below; none is given an initial value, so each remains
        /// null until its setter runs.
        /// </summary>
        private string _reUserId;
        private string _reUserName;
        private string _reDt;
        private string _bkId;
        private string _bkDt;
        private string _bkfname;
        private string _bkPaths;
        private string _bkUserId;
        private string _bkUsername;
        private string _componentName;
        private string _className;
        private string _deleteDateTime;
        private string _bkIsIncrementalBackup;
        private string _memo;
        private string _currentDbName;
        private string _isBackupDb;
        private string _remark;
        private string _str90;
        private string _str100;
        private string _str110;
        private string _str120;
        private string _str130;
        private string _str140;

        public string reUserId
        {
            set { _reUserId = value; }
            // Example: after reUserId = null or reUserId = "", this returns ""; after reUserId = "
            // ", it returns " ", because IsNullOrEmpty does not treat whitespace as empty.
            get { return (!string.IsNullOrEmpty(_reUserId)) ? _reUserId : ""; }
        }
        public string reUserName
        {
            set { _reUserName = value; }
            get { return (!string.IsNullOrEmpty(_reUserName)) ? _reUserName : ""; }
        }
        public string reDt
        {
            set { _reDt = value; }
            get { return (!string.IsNullOrEmpty(_reDt)) ? _reDt : ""; }
        }
        /// <summary>
        /// 使用SHARP_uuid和备份部署理由取出的md5加密后的值
        /// </summary>
        public string bkId
        {
            set { _bkId = value; }
            // Since null is never returned, an unset id and an id explicitly set to "" look the
            // same; callers test for "" rather than null.
            get { return (!string.IsNullOrEmpty(_bkId)) ? _bkId : ""; }
        }
        /// <summary>
        /// 备份时间
        /// </summary>
        public string bkDt
        {
            set { _bkDt = value; }
            // Returned exactly as stored, with no date format enforced on set or get, so comparing
            // or sorting bkDt values is textual unless a caller parses them first.
            get { return (!string.IsNullOrEmpty(_bkDt)) ? _bkDt : ""; }
        }
        /// <summary>
        /// 备份文件名
        /// </summary>
        public string bkfname
        {
            set { _bkfname = value; }
            get { return (!string.IsNullOrEmpty(_bkfname)) ? _bkfname : ""; }
        }
        /// <summary>
        /// 备份存放文件夹路径
        /// </summary>
        public string bkPaths
        {
            set { _bkPaths = value; }
            get { return (!string.IsNullOrEmpty(_bkPaths)) ? _bkPaths : ""; }
        }
        /// <summary>
        /// 备份用户
        /// </summary>
        public string bkUserId
        {
            set { _bkUserId = value; }
            get { return (!string.IsNullOrEmpty(_bkUserId)) ? _bkUserId : ""; }
        }
        public string bkUsername
        {
            set { _bkUsername = value; }
            get { return (!string.IsNullOrEmpty(_bkUsername)) ? _bkUsername : ""; }
        }

        public string componentName
        {
            set { _componentName = value; }
            get { return (!string.IsNullOrEmpty(_componentName)) ? _componentName : ""; }
        }
        public string className
        {
            set { _className = value; }
            get { return (!string.IsNullOrEmpty(_className)) ? _className : ""; }
        }
        public string deleteDateTime
        {
            set { _deleteDateTime = value; }
            // Like bkDt, kept as text; an unset value reads as "" instead of a default date.
            get { return (!string.IsNullOrEmpty(_deleteDateTime)) ? _deleteDateTime : ""; }
        }
        public string bkIsIncrementalBackup
        {
            set { _bkIsIncrementalBackup = value; }
            // A string rather than a bool, so any value a caller writes is accepted and read back
            // unchanged, and an unset flag reads as "".
            get { return (!string.IsNullOrEmpty(_bkIsIncrementalBackup)) ? _bkIsIncrementalBackup : ""; }
        }
        /// <summary>
        /// 备用
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return (!string.IsNullOrEmpty(_memo)) ? _memo : ""; }
        }

        public string currentDbName
        {
            set { _currentDbName = value; }
            get { return (!string.IsNullOrEmpty(_currentDbName)) ? _currentDbName : ""; }
        }
        public string isBackupDb
        {
            set { _isBackupDb = value; }
            // Same handling as bkIsIncrementalBackup: free text, with "" standing for unset.
            get { return (!string.IsNullOrEmpty(_isBackupDb)) ? _isBackupDb : ""; }
        }
        public string remark
        {
            set { _remark = value; }
            get { return (!string.IsNullOrEmpty(_remark)) ? _remark : ""; }
        }

        /// <summary>
        /// Nothing in this class gives str90 through str140 a specific role; they follow the same
        /// rule as the named properties, turning null or empty into "".
        /// </summary>
        public string str90
        {
            set { _str90 = value; }
            get { return (!string.IsNullOrEmpty(_str90)) ? _str90 : ""; }
        }
        public string str100
        {
            set { _str100 = value; }
            get { return (!string.IsNullOrEmpty(_str100)) ? _str100 : ""; }
        }
        public string str110
        {
            set { _str110 = value; }
            get { return (!string.IsNullOrEmpty(_str110)) ? _str110 : ""; }
        }
        public string str120
        {
            set { _str120 = value; }
            get { return (!string.IsNullOrEmpty(_str120)) ? _str120 : ""; }
        }
        public string str130
        {
            set { _str130 = value; }
            get { return (!string.IsNullOrEmpty(_str130)) ? _str130 : ""; }
        }
        public string str140
        {
            set { _str140 = value; }
            get { return (!string.IsNullOrEmpty(_str140)) ? _str140 : ""; }
        }
        #endregion Model

    }
}
