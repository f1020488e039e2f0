using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Interface
{
    /// <summary>
    /// 描 述: 数据库备份插件类
    /// </summary>
    public class DbbackupBLL : BaseBLL
    {
        private DbbackupBLL dbbackupBLL = new DbbackupBLL();

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <returns></returns>
        public string BackupDb()
        {
            return dbbackupBLL.BackupDb();
        }

        /// <summary>
        /// 获取数据库备份 附件
        /// </summary>
        /// <returns></returns>
        public List<MsDbBackup> GetDbBackupInfo()
        {
            return dbbackupBLL.GetDbBackupInfo();
        }

        /// <summary>
        /// 获取数据库备份 附件详情
        /// </summary>
        /// <returns></returns>
        public MsDbBackup GetDbBackupInfoById(string bkid)
        {
            return dbbackupBLL.GetDbBackupInfoById(bkid);
        }

        /// <summary>
        /// 恢复数据库 还原数据库
        /// </summary>
        /// <param name="dbBackup"></param>
        /// <returns></returns>
        public string RestoreDb(MsDbBackup dbBackup)
        {
            return dbbackupBLL.RestoreDb(dbBackup);
        }
    }
}
