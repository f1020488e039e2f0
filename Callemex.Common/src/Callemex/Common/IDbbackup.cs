/*
 * Contract for database backups: create and restore them, list backup records, fetch one by id and
 * edit its description.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Common
{
    public interface IDbbackup
    {
        MsResult BackupDb();

        List<MsBackup> GetDbBackupInfo();

        MsBackup GetDbBackupInfoById(string bkid);

        MsResult RestoreDb(MsBackup dbBackup);

        MsResult SaveBakDescription(MsBackup dbBackup);

        string GetDbBackupInfoSQL();

    }
}
