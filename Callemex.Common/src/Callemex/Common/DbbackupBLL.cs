using System;
using System.Collections.Generic;
using System.Data.Common;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Common
{
    /// <summary>
    /// 类名：DbbackupBLL
    /// 描述：数据库备份恢复
    /// 创建时间：2012-01-17 16:07
    /// 版本：V1.00
    /// </summary>	
    public class DbbackupBLL : BaseBLL
    {
        /// <summary>
        /// Loaded by class name from Callemex.Common.dll. Every method only forwards to it.
        /// </summary>
        private IDbbackup processor;

        public DbbackupBLL()
        {
            String strDLLName = "Callemex.Common.dll";
            String strClassName = "Callemex.Common.Dbbackup";
            // The cast throws if the created object does not implement IDbbackup.
            processor = (IDbbackup)Factory.CreateObject(strDLLName, strClassName, ImportComponentType.DotNetDll, null);
        }

        #region 成员方法

        //释放
        public void Release()
        {
            // After Release, any further call on this instance throws NullReferenceException.
            this.processor = null;
        }

        /// <summary>
        /// 数据库备份
        /// </summary>
        /// <returns></returns>
        public MsResult BackupDb()
        {
            return processor.BackupDb();
        }

        /// <summary>
        /// 获得备份信息列表
        /// </summary>
        /// <returns></returns>
        public List<MsBackup> GetDbBackupInfo()
        {
            return processor.GetDbBackupInfo();
        }

        /// <summary>
        /// 根据编号获得备份信息
        /// </summary>
        /// <returns></returns>
        public MsBackup GetDbBackupInfoById(string bkid)
        {
            return processor.GetDbBackupInfoById(bkid);
        }

        /// <summary>
        /// 数据库恢复
        /// </summary>
        /// <returns></returns>
        public MsResult RestoreDb(MsBackup dbBackup)
        {
            // Path checks and file replacement are done in the component. This class adds no check
            // of its own.
            return processor.RestoreDb(dbBackup);
        }

        /// <summary>
        /// 保存备份说明
        /// </summary>
        /// <param name="dbBackup"></param>
        /// <returns></returns>
        public MsResult SaveBakDescription(MsBackup dbBackup)
        {
            return processor.SaveBakDescription(dbBackup);
        }

        public string GetDbBackupInfoSQL()
        {

            // Returns SQL text for the caller to embed, not data.
            return processor.GetDbBackupInfoSQL();
        }

        #endregion
    }
}
