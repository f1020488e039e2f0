/*
 * Backs up and restores a SQL Server database through stored procedures, and reads and updates the
 * backup records kept in table BAS_D1. BackupDb reads the backup path and database name from
 * dictionary entries and calls sp_backupdb with the logged-in user's id from the web session.
 * RestoreDb loads the stored record and calls KillProcessByDbName. It then connects to master by
 * replacing the database name inside the connection string, runs sp_RestoreDb, and on success
 * reconnects to stamp who restored and when. GetDbName sets the shared field currentDbName, and
 * that must happen before any connection string is rewritten to master.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Utils;
using Callemex.Message;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Callemex.Interface;
using System.ServiceProcess;


namespace Callemex.Common
{
    /// <summary>
    /// Each outcome is reported through an MsResult message.
    /// </summary>
    public class DbbackupSQL:IDbbackup
    {
        /// <summary>
        /// Holds the database name last read by GetDbName and stays empty until then.
        /// KillProcessByDbName and RestoreDb replace this text in the connection string with
        /// "master", and string.Replace throws on an empty search value, so GetDbName must run
        /// first.
        /// </summary>
        private string currentDbName = "";

        //备份数据库         
        public MsResult BackupDb()
        {  
            // The result message is the only outcome signal here; resultNum is never set by this
            // method.
            MsResult result = new MsResult();           
            string bkpaths = GetBkpaths(); 
            // Besides returning the name, this call stores it in currentDbName.
            string bkdbName = GetDbName();
            int Return=0;
            string rebkpath="";
            string rebkfname="";
            string redatetime="";

            // The session entry is cast directly, and the id is parsed as an int before the try
            // block, so a missing session value or a non-numeric UserId throws to the caller.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            int bkUserId = int.Parse(user.UserId);

            string connString = DataAccessor.ConnectionString;
            SqlConnection connection = new SqlConnection(connString);
            SqlCommand command = connection.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "sp_backupdb";

            SqlParameter para1 = new SqlParameter("@bkpaths", SqlDbType.VarChar, 100);
            para1.Value = bkpaths;
            SqlParameter para2 = new SqlParameter("@bkDBName", SqlDbType.VarChar, 50);
            para2.Value = bkdbName;
            SqlParameter para3 = new SqlParameter("@bkUserId", SqlDbType.Int);
            para3.Value = bkUserId;
            // This and the following parameters keep the default Input direction. The outcome is
            // read from the first result row instead of from them.
            SqlParameter para4 = new SqlParameter("@return", SqlDbType.Int);
            para4.Value = Return;
            SqlParameter para5 = new SqlParameter("@rebkpath", SqlDbType.VarChar, 100);
            para5.Value = rebkpath;
            SqlParameter para6 = new SqlParameter("@rebkfname", SqlDbType.VarChar, 50);
            para6.Value = rebkfname;
            SqlParameter para7 = new SqlParameter("@redatetime", SqlDbType.VarChar, 50);
            para7.Value = redatetime;

            command.Parameters.Add(para1);
            command.Parameters.Add(para2);
            command.Parameters.Add(para3);
            command.Parameters.Add(para4);
            command.Parameters.Add(para5);
            command.Parameters.Add(para6);
            command.Parameters.Add(para7);

            // The connection is opened outside the try, so a failure to connect propagates as an
            // exception rather than becoming a message.
            connection.Open();
            SqlDataReader reader;

            int returnValue = 0;

            try
            {
                reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    if (reader.Read())
                    {                        
                        // Only the first column of the first row counts. If no row comes back,
                        // returnValue stays 0 and falls into the generic failure branch.
                        returnValue = reader.GetInt32(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during execution becomes the message and the method returns at
                // once.
                result.resultMsg = ex.Message;
                return result;
            }
            // Codes map as follows: 1 is success, -2 means the configured backup path is missing
            // (for example "备份路径D:\bk\不存在，备份失败"), and any other value is a failure.
            if (returnValue == 1)
            {
                result.resultMsg = "备份成功";
            }
            else if (returnValue == -2)
            {
                result.resultMsg = string.Format("备份路径{0}不存在，备份失败", bkpaths);
            }
            else
            {
                result.resultMsg = "备份失败";
            }
            reader.Close();
            connection.Close();
            // Removes pooled connections, so later opens create fresh connections to the server.
            SqlConnection.ClearAllPools();

          

            return result;

        }        

        //获取备份信息
        public List<MsBackup> GetDbBackupInfo()
        {
            // The LEFT JOINs keep backup rows whose user ids match no V_USER row, with empty
            // names. Rows come newest-first by BAS_D1_20. DBNull.ToString() yields an empty
            // string, so null columns become "".
            string sql = "SELECT B.BAS_D1_10,B.BAS_D1_20,B.BAS_D1_30,B.BAS_D1_40,VB.USERNAME AS BKUNAME, VR.USERNAME AS REUNAME,B.BAS_D1_70,B.BAS_D1_80,B.BAS_D1_90, B.BAS_D1_100, B.BAS_D1_110, B.BAS_D1_120, B.BAS_D1_130, B.BAS_D1_140  FROM BAS_D1 B LEFT JOIN V_USER VB ON BAS_D1_50=VB.USERID LEFT JOIN V_USER VR ON BAS_D1_60=VR.USERID ORDER BY B.BAS_D1_20 DESC";
            List<MsBackup> backups = new List<MsBackup>();   
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    MsBackup backup = new MsBackup();
                    backup.bkId = reader["BAS_D1_10"].ToString();
                    backup.bkDt = reader["BAS_D1_20"].ToString();
                    backup.bkfname = reader["BAS_D1_30"].ToString();
                    backup.bkPaths = reader["BAS_D1_40"].ToString();
                    backup.bkUsername = reader["BKUNAME"].ToString();
                    backup.reUserName = reader["REUNAME"].ToString();
                    backup.reDt = reader["BAS_D1_70"].ToString();
                    backup.memo = reader["BAS_D1_80"].ToString();
                    backup.str90 = reader["BAS_D1_90"].ToString();
                    backup.str100 = reader["BAS_D1_100"].ToString();
                    backup.str110 = reader["BAS_D1_110"].ToString();
                    backup.str120 = reader["BAS_D1_120"].ToString();
                    backup.str130 = reader["BAS_D1_130"].ToString();
                    backup.str140 = reader["BAS_D1_140"].ToString();
                    backups.Add(backup);
                }
            }
            sql = null;
            return backups;
        }

        public MsBackup GetDbBackupInfoById(string bkid)
        {
            // bkid is parsed to an int before it is concatenated, so only a number reaches the SQL
            // text; a non-numeric id throws FormatException. User names come from SYS_A1 here, not
            // V_USER.
            string sql = " SELECT BAS_D1_10,BAS_D1_20,BAS_D1_30,BAS_D1_40,BAS_D1_50,U.SYS_A1_40 AS BKUSERNAME,BAS_D1_60,RU.SYS_A1_40 AS RBKUSERNAME,BAS_D1_70,BAS_D1_80,BAS_D1_90,BAS_D1_100,BAS_D1_110,BAS_D1_120,BAS_D1_130,BAS_D1_140 FROM BAS_D1  LEFT JOIN SYS_A1 U ON U.SYS_A1_10=BAS_D1_50  LEFT JOIN SYS_A1 RU ON RU.SYS_A1_10=BAS_D1_60 WHERE BAS_D1_10=" +int.Parse(bkid);
            MsBackup backup = new MsBackup();
            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                // If no row matches, an empty MsBackup is returned with even bkId left unset, and
                // RestoreDb then passes its empty file name and path on.
                if(reader.Read())
                {
                    backup.bkId = bkid;
                    backup.bkfname = reader["BAS_D1_30"].ToString();
                    backup.bkPaths = reader["BAS_D1_40"].ToString();
                    backup.bkDt =  reader["BAS_D1_20"].ToString();
                    backup.bkUserId = reader["BAS_D1_50"].ToString();
                    backup.bkUsername = reader["BKUSERNAME"].ToString();
                    backup.reUserId = reader["BAS_D1_60"].ToString();
                    backup.reUserName = reader["RBKUSERNAME"].ToString();
                    backup.reDt = reader["BAS_D1_70"].ToString();
                    backup.memo = reader["BAS_D1_80"].ToString();
                }
            }
            sql = null;
            return backup;
        }

       
        /// <summary>
        /// 还原数据库
        /// </summary>
        public MsResult RestoreDb(MsBackup dbBackup)
        {
            // Clearing pools first drops idle pooled connections that would otherwise still be
            // attached to the database being restored.
            SqlConnection.ClearAllPools();
            MsResult result = new MsResult();
            
            // Passed as an input value only; the restore outcome is read from the result set.
            int Return = 0;
            //按备份记录读取备份文件的路径和文件名
            MsBackup storedBackup = GetDbBackupInfoById(dbBackup.bkId);
            //杀死占用数据库的进程
            KillProcessByDbName();

            string connString = DataAccessor.ConnectionString;
            // For example, with currentDbName "mydb", "Initial Catalog=mydb" becomes "Initial
            // Catalog=master". Every occurrence of the name anywhere in the string is replaced,
            // and KillProcessByDbName has just set the field.
            connString = connString.Replace(currentDbName, "master");

            //执行还原
            SqlConnection connection = new SqlConnection(connString);
            SqlCommand command = connection.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "sp_RestoreDb";

            SqlParameter para1 = new SqlParameter("@bkfname", SqlDbType.VarChar, 50);
            para1.Value = storedBackup.bkfname;
            SqlParameter para2 = new SqlParameter("@bkpaths", SqlDbType.VarChar, 100);
            para2.Value = storedBackup.bkPaths; 
            SqlParameter para3 = new SqlParameter("@redatetime", SqlDbType.VarChar, 20);
            // Uses the current culture's default date format, which must fit in 20 characters.
            para3.Value = DateTime.Now.ToString();
            SqlParameter para4 = new SqlParameter("@bkDBName", SqlDbType.VarChar, 20);
            para4.Value = currentDbName;
            SqlParameter para5 = new SqlParameter("@return", SqlDbType.Int);
            para5.Value = Return;
            
            

            command.Parameters.Add(para1);
            command.Parameters.Add(para2);
            command.Parameters.Add(para3);
            command.Parameters.Add(para4);
            command.Parameters.Add(para5);
            

            connection.Open();
            // Codes 1, -1, 2 and -2 each set a message; any other code leaves resultMsg unset.
            using (SqlDataReader reader = command.ExecuteReader())
            {
                if (reader.HasRows)
                {
                    if (reader.Read())
                    {
                        switch (reader.GetInt32(0))
                        {
                            case 1:
                                result.resultMsg = "恢复成功！";
                               
                                LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                                string sql = "UPDATE BAS_D1 SET BAS_D1_60=@reUserId,BAS_D1_70=@reDt WHERE BAS_D1_10=@bkId";
                                // The master connection is closed and a new one is opened on the
                                // original connection string, so the restore stamp is written into
                                // the restored database itself, after its contents were replaced.
                                connection.Close();
                                connection = null;
                                SqlConnection.ClearAllPools();
                                string connstring=DataAccessor.ConnectionString;
                                connection = new SqlConnection(connstring);
                                connection.Open();
                                SqlCommand sqlcommand = new SqlCommand(sql, connection);
                                sqlcommand.Parameters.AddWithValue("@reUserId", user.UserId);
                                // Stored as text in a fixed format, for example "2000-01-31
                                // 14:05:09", unlike the culture-dependent value sent to the
                                // procedure.
                                sqlcommand.Parameters.AddWithValue("@reDt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                sqlcommand.Parameters.AddWithValue("@bkId", dbBackup.bkId);
                                sqlcommand.ExecuteNonQuery();
                                sqlcommand = null;
                              
                                break;
                            case -1:
                                result.resultMsg = "恢复数据库操作失败!";
                                break;
                            case 2:
                                result.resultMsg = "无法杀死正在访问要恢复数据库的进程.数据库未恢复!";
                                break;
                            case -2:
                                // The path and file name are joined with no separator, so the
                                // message shows a full path only when bkPaths ends with one.
                                result.resultMsg = string.Format("恢复数据库文件{0}不存在!", storedBackup.bkPaths + storedBackup.bkfname);
                                break;

                        }
                    }
                }

            }
            // On success this closes the second connection, because the variable was reassigned
            // inside the switch.
            connection.Close();
            connection = null;
            SqlConnection.ClearAllPools();
            return result;
        }

        //保存备份描述
        public MsResult SaveBakDescription(MsBackup dbBackup)
        {
            MsResult result = new MsResult();

            try
            {
                // A null argument returns code -999 without touching the database.
                if (null == dbBackup)
                {
                    result.resultNum = "-999";
                    result.resultMsg = "操作失败:缺少必要参数!";
                    return result;
                }

                StringBuilder stb = new StringBuilder();
                // Single quotes are doubled so the memo stays inside the SQL literal, so O'Neil
                // becomes O''Neil. A null memo throws and is reported as -990.
                stb.Append(" UPDATE BAS_D1 SET BAS_D1_80='").Append(dbBackup.memo.Replace("'","''")).Append("' ");
                // The id is parsed to an int, so only a number is appended; a non-numeric id also
                // ends in -990.
                stb.Append(" WHERE BAS_D1_10=").Append(int.Parse(dbBackup.bkId));
                int resultNum = DataAccessor.ExecuteNonQuery(stb.ToString());

                // Zero rows updated means no record has that id, which is reported as -1.
                if (resultNum > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
                stb = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }            
            return result;
        }

        /// <summary>
        /// 获取数据备份的路径
        /// </summary>
        private string GetBkpaths()
        {
            // Dictionary code 040102 holds the backup directory passed to sp_backupdb.
            DictionaryInterface dictInterface = new DictionaryInterface();
            MsDict dict = dictInterface.GetDictObject("040102");
            return dict.dicValue;
        }

        /// <summary>
        /// 获取数据库的名字
        /// </summary>
        private string GetDbName()
        {
            // Dictionary code 040101 holds the database name used both as a procedure argument and
            // as the text replaced in connection strings.
            DictionaryInterface dictInterface = new DictionaryInterface();
            MsDict dict = dictInterface.GetDictObject("040101");
            string dbname = dict.dicValue;
            //存储数据库名
            currentDbName = dbname;
            return dbname;
        }
        
        private string IsIncrementalBackup()
        {
            DictionaryInterface dictInterface = new DictionaryInterface();
            // Returns the raw dictionary value for code 040103 as a string.
            MsDict dict = dictInterface.GetDictObject("040103");
            return dict.dicValue;
        }

        /// <summary>
        /// 查询所有占用数据库的进程并杀死
        /// </summary>
        private int KillProcessByDbName()
        {
            int Return=0;
            int rowsAffected=0;

            // This first call sets currentDbName so the Replace below has the name to swap for
            // master.
            GetDbName();

            string connString = DataAccessor.ConnectionString;
            connString = connString.Replace(currentDbName, "master");

            SqlConnection connection = new SqlConnection(connString);
            SqlCommand command = connection.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "sp_KillProcessByDBName";

            SqlParameter para1 = new SqlParameter("@dbname", SqlDbType.NVarChar,260);
            // The dictionary is read a second time for the parameter value.
            para1.Value = GetDbName();
            SqlParameter para2 = new SqlParameter("@Return", SqlDbType.Int);
            // Sent as an input value; the procedure's own outcome is not read back.
            para2.Value = Return;
            
            command.Parameters.Add(para1);
            command.Parameters.Add(para2);
            
            

            connection.Open();

            // Returns the affected-row count reported by ExecuteNonQuery; RestoreDb ignores this
            // value.
            rowsAffected = command.ExecuteNonQuery();

            connection.Close();

            return rowsAffected;

        }



        /// <summary>
        /// 获取数据库备份记录的SQL语句
        /// </summary>
        public string GetDbBackupInfoSQL()
        {
            // The query is wrapped in parentheses and returned as text only, for callers to embed
            // in another statement. It resolves user names through SYS_A1 with nested joins and
            // the same newest-first order as GetDbBackupInfo.
            string strSql = " (SELECT B.BAS_D1_10,B.BAS_D1_20,B.BAS_D1_30,B.BAS_D1_40,VB.SYS_A1_40 AS BKUNAME, VR.SYS_A1_40 AS REUNAME,B.BAS_D1_70,B.BAS_D1_80,B.BAS_D1_90, B.BAS_D1_100, B.BAS_D1_110, B.BAS_D1_120, B.BAS_D1_130, B.BAS_D1_140  FROM ((BAS_D1 B LEFT JOIN SYS_A1 VB ON B.BAS_D1_50=VB.SYS_A1_10) LEFT JOIN SYS_A1 VR ON B.BAS_D1_60=VR.SYS_A1_10) ORDER BY B.BAS_D1_20 DESC) ";

            return strSql;
        }

       
    }
}
