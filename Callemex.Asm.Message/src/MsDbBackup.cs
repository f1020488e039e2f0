/*
 * Describes one database backup record: the backup id, time, file name, path, the user who made
 * it, whether it was incremental, a memo and the database name. A second user id, user name and
 * time sit in the re-prefixed fields. Each string property reads null or empty as "" and stores
 * writes as given. Nothing in this class runs a backup or a restore.
 */
namespace Callemex.Asm.Message
{
    /// <summary>
    /// 数据库备份历史表 [11153-04-19 10:48:37]
    /// </summary>
    public class MsDbBackup : MsAssetBase
    {
        public MsDbBackup()
        {
        }

        /// <summary>
        /// Each field is declared next to its property, starts null and reads as "" until set.
        /// </summary>
        private string _reUserId;
        public string reUserId
        {
            get { return (!string.IsNullOrEmpty(_reUserId)) ? _reUserId : ""; }
            set { _reUserId = value; }
        }

        private string _reUserName;
        public string reUserName {
            get { return (!string.IsNullOrEmpty(_reUserName)) ? _reUserName : ""; }
            set { _reUserName = value; }
        }

        private string _reDt;
        public string reDt
        {
            get { return (!string.IsNullOrEmpty(_reDt)) ? _reDt : ""; }
            set { _reDt = value; }
        }

        private string _bkId;
        /// <summary>
        /// 备份Id
        /// </summary> 
        public string bkId
        {
            // The id is plain text; nothing here generates it or checks that it is unique.
            get { return (!string.IsNullOrEmpty(_bkId)) ? _bkId : ""; }
            set { _bkId = value; }
        }

        private string _bkDt;
        /// <summary>
        /// 备份时间
        /// </summary> 
        public string bkDt
        {
            // The backup time is text; no date format is checked.
            get { return (!string.IsNullOrEmpty(_bkDt)) ? _bkDt : ""; }
            set { _bkDt = value; }
        }

        private string _bkfname;
        /// <summary>
        /// 备份文件名称
        /// </summary> 
        public string bkfname
        {
            get { return (!string.IsNullOrEmpty(_bkfname)) ? _bkfname : ""; }
            set { _bkfname = value; }
        }
        private string _bkPaths;
        /// <summary>
        /// 备份路径
        /// </summary> 
        public string bkPaths
        {
            // The path is stored exactly as given, with no joining, normalization or existence
            // check.
            get { return (!string.IsNullOrEmpty(_bkPaths)) ? _bkPaths : ""; }
            set { _bkPaths = value; }
        }

        private string _bkUserId;
        /// <summary>
        /// 备份人Id
        /// </summary> 
        public string bkUserId
        {
            get { return (!string.IsNullOrEmpty(_bkUserId)) ? _bkUserId : ""; }
            set { _bkUserId = value; }
        }

        private string _bkUsername;
        /// <summary>
        /// 备份人
        /// </summary> 
        public string bkUsername
        {
            get { return (!string.IsNullOrEmpty(_bkUsername)) ? _bkUsername : ""; }
            set { _bkUsername = value; }
        }

        private string _bkIsIncrementalBackup;
        /// <summary>
        /// 是否增量备份
        /// </summary> 
        public string bkIsIncrementalBackup
        {
            // A flag held as a string rather than a bool, so callers compare its text; an unset
            // flag reads as "".
            get { return (!string.IsNullOrEmpty(_bkIsIncrementalBackup)) ? _bkIsIncrementalBackup : ""; }
            set { _bkIsIncrementalBackup = value; }
        }
        
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary> 
        public string memo
        {
            get { return (!string.IsNullOrEmpty(_memo)) ? _memo : ""; }
            set { _memo = value; }
        }
        /// <summary>
        /// 数据库名 [110919-05-23 10:56:12]
        /// </summary>
        private string _currentDbName;
        public string currentDbName
        {
            // An unset database name reads as "", so string concatenation with it never sees null.
            get { return (!string.IsNullOrEmpty(_currentDbName)) ? _currentDbName : ""; }
            set { _currentDbName = value; }
        }
    }
}
