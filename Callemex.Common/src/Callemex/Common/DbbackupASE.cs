/*
 * Backs up and restores the application database by copying its file, and logs each backup as a
 * row of BAS_D1. BackupDb copies the live file under bin to a timestamped name in the folder from
 * GetBkpaths, then inserts the log row. GetDbBackupInfo and GetDbBackupInfoById read rows back,
 * joined twice to SYS_A1 for user names. RestoreDb takes such a record, checks it against the same
 * folder and copies the file back over the live one. SaveBakDescription rewrites a row's memo, and
 * values reach SQL through SqlText, SqlNumber or direct concatenation.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Callemex.Utils;
using Callemex.Message;

using Callemex.Interface;

namespace Callemex.Common
{
    public class DbbackupASE:IDbbackup
    {
        /// <summary>
        /// Returns inum 1 only when the copy exists and the log insert reports at least one row. It
        /// returns -1 when either of those fails, and -990 with the exception message for anything
        /// thrown inside the try.
        /// </summary>
        public MsResult BackupDb()
        {
            MsResult results = new MsResult();
            string backupFile = string.Empty;
            // The folder and name lookups run before the try, so an exception from the dictionary
            // reaches the caller instead of becoming a -990 result.
            string backupFolder = GetBkpaths();
            string dbName = GetDbName();
            LoginUser user = Callemex.Utils.Common.MsLoginUser;
            try
            {
                string rootpath = Callemex.Utils.Common.SysRootPath();//项目启动路径
                string srcpaths = rootpath + "bin\\Architecture.mdb";//数据库源地址

                // The name is dbName plus a timestamp to the millisecond. backupFolder is joined by
                // plain concatenation, so it must end with a path separator.
                string filename = dbName + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".mdb";
                backupFile = backupFolder + filename;
                // File.Copy without the overwrite flag throws if the target exists, so a file with
                // the same millisecond name is removed first.
                if (File.Exists(backupFile))
                {
                    File.Delete(backupFile);
                }
                File.Copy(srcpaths, backupFile);
                // The log row is written only after the copy is seen on disk; a copy that fails by
                // throwing goes to the catch instead.
                if (File.Exists(backupFile))
                {
                    StringBuilder strSql = new StringBuilder();
                    // The id from GetMaxId is written as quoted text, like every other value here.
                    // The row records the id, the logging time, the file name, the folder and the
                    // user.
                    int maxid = DataUtils.GetMaxId("BAS_D1", "BAS_D1_10");
                    strSql.Append(" INSERT INTO BAS_D1(BAS_D1_10,BAS_D1_20,BAS_D1_30,BAS_D1_40,BAS_D1_50) VALUES(");
                    strSql.Append(" '" + maxid + "',");
                    // This time is read again here, so it can differ slightly from the one in the
                    // file name. Its yyyy-MM-dd HH:mm:ss form sorts the same as text and as time,
                    // which keeps ORDER BY BAS_D1_20 in time order.
                    strSql.Append(" '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',");
                    strSql.Append(" '" + SqlText(filename) + "',");
                    strSql.Append(" '" + SqlText(backupFolder) + "',");
                    // If no user is logged in, the NullReferenceException here is still inside the
                    // try and ends as a -990 result.
                    strSql.Append(" '" + user.UserId + "')");
                    int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                    strSql.Clear();
                    strSql = null;
                    if (result > 0)
                    {
                        results.inum = 1;
                        results.resultMsg = "备份成功!";
                    }
                    else
                    {
                        results.inum = -1;
                        results.resultMsg = "向BAS_D1表插入备份操作失败!";
                    }
                }
                else
                {
                    results.inum = -1;
                    results.resultMsg = "备份失败!";
                }
                user = null;
            }
            catch (Exception e)
            {
                results.inum = -990;
                results.resultMsg = e.Message;
                return results;
            }
            return results;
        }

        /// <summary>
        /// Returns every log row, newest first by BAS_D1_20, or an empty list when the table is
        /// empty. The LEFT JOINs keep rows whose user ids match nothing in SYS_A1; those names come
        /// back as NULL, and ToString on DBNull gives an empty string.
        /// </summary>
        public List<MsBackup> GetDbBackupInfo()
        {
            string strSql = @"SELECT B.BAS_D1_10,B.BAS_D1_20,B.BAS_D1_30,B.BAS_D1_40,VB.SYS_A1_40 AS BKUNAME, VR.SYS_A1_40 AS REUNAME,B.BAS_D1_70,B.BAS_D1_80,B.BAS_D1_90, B.BAS_D1_100, B.BAS_D1_110, B.BAS_D1_120, B.BAS_D1_130, B.BAS_D1_140 " +
                             " FROM ((BAS_D1 B LEFT JOIN SYS_A1 VB ON B.BAS_D1_50=VB.SYS_A1_10) LEFT JOIN SYS_A1 VR ON B.BAS_D1_60=VR.SYS_A1_10) ORDER BY B.BAS_D1_20 DESC";
            List<MsBackup> list = new List<MsBackup>();
            // The using block disposes the reader even when a column lookup throws; the exception
            // is not caught here and reaches the caller.
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    MsBackup bkup = new MsBackup();
                    bkup.bkId = dr["BAS_D1_10"].ToString();
                    bkup.bkDt = dr["BAS_D1_20"].ToString();
                    bkup.bkfname = dr["BAS_D1_30"].ToString();
                    bkup.bkPaths = dr["BAS_D1_40"].ToString();
                    bkup.bkUsername = dr["BKUNAME"].ToString();
                    bkup.reUserName = dr["REUNAME"].ToString();
                    bkup.reDt = dr["BAS_D1_70"].ToString();
                    bkup.memo = dr["BAS_D1_80"].ToString();
                    bkup.str90 = dr["BAS_D1_90"].ToString();
                    bkup.str100 = dr["BAS_D1_100"].ToString();
                    bkup.str110 = dr["BAS_D1_110"].ToString();
                    bkup.str120 = dr["BAS_D1_120"].ToString();
                    bkup.str130 = dr["BAS_D1_130"].ToString();
                    bkup.str140 = dr["BAS_D1_140"].ToString();
                    list.Add(bkup);
                }
            }
            strSql = null;
            return list;
        }

        /// <summary>
        /// int.Parse throws on a null or non-numeric id outside any try, so callers must pass a
        /// number. When no row matches, a fresh MsBackup with no fields set is returned, not null.
        /// Unlike GetDbBackupInfo, this fills both user ids but not str90 to str140.
        /// </summary>
        public MsBackup GetDbBackupInfoById(string bkid)
        {
            string strSql = @" SELECT B.BAS_D1_10,B.BAS_D1_20,B.BAS_D1_30,B.BAS_D1_40,B.BAS_D1_50,U.SYS_A1_40 AS BKUSERNAME,B.BAS_D1_60, RU.SYS_A1_40 AS RBKUSERNAME,B.BAS_D1_70,B.BAS_D1_80,B.BAS_D1_90,B.BAS_D1_100,B.BAS_D1_110, B.BAS_D1_120,B.BAS_D1_130,B.BAS_D1_140 " +
                                "FROM ((BAS_D1 B  LEFT JOIN SYS_A1 U ON U.SYS_A1_10=B.BAS_D1_50)  LEFT JOIN SYS_A1 RU ON RU.SYS_A1_10=B.BAS_D1_60) WHERE BAS_D1_10=" + int.Parse(bkid);
            MsBackup backup = new MsBackup();
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                if (dr.Read())
                {
                    backup.bkId = bkid;
                    backup.bkfname = dr["BAS_D1_30"].ToString();
                    backup.bkPaths = dr["BAS_D1_40"].ToString();
                    backup.bkDt = dr["BAS_D1_20"].ToString();
                    backup.bkUserId = dr["BAS_D1_50"].ToString();
                    backup.bkUsername = dr["BKUSERNAME"].ToString();

                    backup.reUserId = dr["BAS_D1_60"].ToString();
                    backup.reUserName = dr["RBKUSERNAME"].ToString();
                    backup.reDt = dr["BAS_D1_70"].ToString();
                    backup.memo = dr["BAS_D1_80"].ToString();
                }
            }
            strSql = null;
            return backup;
        }

        /// <summary>
        /// Restores only a record whose folder matches the configured one and whose file name has
        /// no directory part. backPath is built from the same two values, so the check covers the
        /// file that is copied. Failures before the copy return -1 at once, and exceptions give
        /// -999.
        /// </summary>
        public MsResult RestoreDb(MsBackup dbBackup)
        {
            MsResult result = new MsResult();
            try
            {
                string rootPath = Callemex.Utils.Common.SysRootPath();//项目启动路径
                string dbPath = rootPath + "bin\\Architecture.mdb";//数据库目的地址
                string backPath = dbBackup.bkPaths + dbBackup.bkfname;//备份文件地址
                if (!IsInBackupFolder(GetBkpaths(), dbBackup.bkPaths, dbBackup.bkfname))
                {
                    result.inum = -1;
                    result.resultMsg = "数据库恢复失败！";
                    return result;
                }
                if (!File.Exists(backPath))
                {
                    result.inum = -1;
                    result.resultMsg = "数据库恢复失败！";
                    return result;
                }
                // If the live file is missing, nothing is copied and the restore reports failure.
                if (File.Exists(dbPath) && File.Exists(backPath))
                {
                    // The live file is removed first because the copy below does not overwrite an
                    // existing target.
                    File.Delete(dbPath);
                    File.Copy(backPath, dbPath);                    
                }
                // Success means only that a file exists at the live path afterwards; its contents
                // are not compared with the backup.
                if (File.Exists(dbPath))
                {
                    result.inum = 1;
                    result.resultMsg = "数据库恢复成功！";
                }
                else
                {
                    result.inum = -1;
                    result.resultMsg = "数据库恢复失败！";
                }
            }
            catch (Exception ex)
            {
                result.inum = -999;
                result.resultMsg = ex.Message;
                return result;
            }
            
            return result;
        }

        /// <summary>
        /// Reports through resultNum strings, not inum. A null memo throws at Replace and ends as
        /// -990. A non-numeric bkId becomes NULL through SqlNumber, the WHERE matches no row and
        /// the result is -1.
        /// </summary>
        public MsResult SaveBakDescription(MsBackup dbBackup)
        {
            MsResult result = new MsResult();
            try
            {
                if (null == dbBackup)
                {
                    result.resultNum = "-999";
                    result.resultMsg = "操作失败:缺少必要参数!";
                    return result;
                }
                StringBuilder strSql = new StringBuilder();
                // Single quotes in the memo are doubled, so it's becomes it''s and the text stays
                // inside its literal.
                strSql.Append(" UPDATE BAS_D1 SET BAS_D1_80='").Append(dbBackup.memo.Replace("'", "''")).Append("' ");
                strSql.Append(" WHERE BAS_D1_10=").Append(SqlNumber(dbBackup.bkId));
                int iresult = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (iresult > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
                strSql = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        #region 字典
        //备份路径
        private string GetBkpaths()
        {
            // Each lookup makes its own DictionaryInterface and returns the dicValue of one fixed
            // entry. BackupDb stores this folder in each record and RestoreDb compares the record
            // against it, so a record saved under an earlier folder value is refused.
            DictionaryInterface asDict = new DictionaryInterface();
            MsDict objDict = asDict.GetDictObject("040102");
            return objDict.dicValue;
        }
        //数据库名称
        private string GetDbName()
        {
            DictionaryInterface asDict = new DictionaryInterface();
            MsDict objDict = asDict.GetDictObject("040101");
            return objDict.dicValue;
        }

        private string IsIncrementalBackup()
        {
            DictionaryInterface asDict = new DictionaryInterface();
            MsDict objDict = asDict.GetDictObject("040103");
            return objDict.dicValue;
        }
        #endregion

        public string GetDbBackupInfoSQL()
        {
            // Holds the same query as GetDbBackupInfo, wrapped in parentheses with spaces around
            // it; nothing is executed here.
            string strSql = @" (SELECT B.BAS_D1_10,B.BAS_D1_20,B.BAS_D1_30,B.BAS_D1_40,VB.SYS_A1_40 AS BKUNAME, VR.SYS_A1_40 AS REUNAME,B.BAS_D1_70,B.BAS_D1_80,B.BAS_D1_90, B.BAS_D1_100, B.BAS_D1_110, B.BAS_D1_120, B.BAS_D1_130, B.BAS_D1_140 " +
                             " FROM ((BAS_D1 B LEFT JOIN SYS_A1 VB ON B.BAS_D1_50=VB.SYS_A1_10) LEFT JOIN SYS_A1 VR ON B.BAS_D1_60=VR.SYS_A1_10) ORDER BY B.BAS_D1_20 DESC) ";
            return strSql;
        }

        //SQL文本值转义
        private static string SqlText(string value)
        {
            // Doubles each single quote and leaves null as null; the caller supplies the
            // surrounding quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        //SQL数值校验
        private static string SqlNumber(string value)
        {
            long number;
            // Reparses the value as a long and writes it in invariant form, or writes the literal
            // NULL when it does not parse. For example, " 42" gives 42, while "abc" or null gives
            // NULL, so a comparison with it matches no row.
            return long.TryParse(value, out number) ? number.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL";
        }

        //备份文件须位于备份路径下
        private static bool IsInBackupFolder(string folder, string bkPaths, string fileName)
        {
            // Rejects an empty name or one with any directory or drive part, such as ..\x.mdb,
            // because Path.GetFileName of it differs from the whole string.
            if (string.IsNullOrEmpty(fileName) || fileName != Path.GetFileName(fileName))
            {
                return false;
            }
            // An empty folder or path stands for the current directory. Both are made absolute and
            // compared ignoring case, so relative and absolute forms of one folder match. A
            // trailing separator on only one side makes them differ.
            string folderFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            string pathFull = Path.GetFullPath(string.IsNullOrEmpty(bkPaths) ? "." : bkPaths);
            return string.Equals(folderFull, pathFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
