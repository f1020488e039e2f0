/*
 * Copies departments and people from an LDAP directory into the staging tables OUT_A2 and OUT_A1,
 * logs the outcome, and returns a one-line summary. ExecuteTask reads dictionary entry "120001",
 * whose fields hold the department search root, the user search root and the bind credentials. It
 * then calls GetLDAPDept and then GetLDAPUser. Each of these searches the directory and builds a
 * list in memory. It then empties its staging table, inserts one row per entry with ids that
 * continue from DataUtils.GetMaxId, and writes an operation log through SysLogInterface. Progress
 * timestamps are appended to a local text file by writeStr. The other private helpers look up or
 * create department codes, users, department links and asset links in SYS_A1, SYS_A2, SYS_R1 and
 * related tables, and IniReadValue and IniWriteValue wrap the Windows profile-string API.
 */
namespace Callemex.Asm
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.DirectoryServices;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Callemex.Interface;
    using Callemex.Message;
    using Callemex.Utils;

    public class SysServiceInterface : IDefaultSysService
    {
        /// <summary>
        /// The Ansi marshalling matches the 255-character StringBuilder buffer that IniReadValue
        /// passes in.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// Runs the department sync and then the user sync, and merges their results. Each
        /// sub-result sets inum to 1 only on success, so the total inum is 0, 1 or 2. For example,
        /// if users succeed and departments fail, inum is 1 and the message is the user count text
        /// followed by the department failure text.
        /// </summary>
        public MsResult ExecuteTask()
        {
            MsResult result = new MsResult();
            MsDict configDomainAddressN = this.getConfigDomainAddressN();
            string ldapLink = string.Empty;
            string userLdapLink = string.Empty;
            string userName = string.Empty;
            string pwd = string.Empty;
            // When the dictionary entry is missing, all four values stay empty strings and are
            // passed on unchanged to both directory searches.
            if (null != configDomainAddressN)
            {
                ldapLink = configDomainAddressN.dicValue;
                userLdapLink = configDomainAddressN.string1;
                userName = configDomainAddressN.remark1;
                pwd = configDomainAddressN.remark2;
            }
            configDomainAddressN = null;
            // Both calls catch their own exceptions and return a result, so a failed department
            // sync does not stop the user sync.
            MsResult lDAPDept = this.GetLDAPDept(ldapLink, userName, pwd);
            MsResult lDAPUser = this.GetLDAPUser(userLdapLink, userName, pwd);
            string msg = string.Empty;
            // pstring carries the entry count set by GetLDAPUser on success. On failure only
            // resultMsg is filled, so that text is used instead.
            if (lDAPUser.inum > 0)
            {
                msg = msg + "成功同步 " + lDAPUser.pstring + " 条人员数据！";
            }
            else
            {
                // Line breaks are removed so that the combined message stays on one line.
                msg = msg + lDAPUser.resultMsg.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
            }
            if (lDAPDept.inum > 0)
            {
                msg = msg + " 成功同步 " + lDAPDept.pstring + " 条部门数据！";
            }
            else
            {
                msg = msg + " " + lDAPDept.resultMsg.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
            }
            // Example: with both syncs successful, inum is 1 + 1 = 2 and resultNum is "2".
            result.inum = lDAPUser.inum + lDAPDept.inum;
            result.resultNum = result.inum.ToString();
            result.resultMsg = msg;
            lDAPUser = null;
            lDAPDept = null;
            pwd = null;
            ldapLink = null;
            userLdapLink = null;
            userName = null;
            // Forces a full garbage collection after the references above have been cleared.
            GC.Collect();
            return result;
        }
        /// <summary>
        /// Doubles every single quote so that the value can sit inside a quoted SQL literal or a
        /// DataTable.Select filter; for example O'Hara becomes O''Hara. A null input returns null.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Treats the input as a '|' separated path and matches only its last segment against the
        /// department name column SYS_A2_20. For example, "A|B|C" looks up "C". Returns the
        /// SYS_A2_10 of the first matching row, or "0" when nothing matches. An input with no '|'
        /// is matched whole.
        /// </summary>
        private string getDeptIdByName(DataTable deptTable, string deptLayerName)
        {
            string deptId = string.Empty;
            string[] strArray = deptLayerName.Split(new char[] { '|' });
            string deptName = strArray[strArray.Length - 1];
            DataRow[] rowArray = deptTable.Select("SYS_A2_20 = '" + escapeSql(deptName) + "'");
            if ((rowArray != null) && (rowArray.Length > 0))
            {
                deptId = rowArray[0]["SYS_A2_10"].ToString();
            }
            else
            {
                deptId = "0";
            }
            return deptId;
        }
        /// <summary>
        /// Reads the password text from dictionary entry "906005", or keeps the fallback text when
        /// the entry is missing. Returns that text passed through EncryptLib.MD5Encrypt with
        /// KeyMD5, so callers receive the encrypted form and never the plain text.
        /// </summary>
        private string getNewUserPassword()
        {
            string mycode = string.Empty;
            string password = "DEFAULT_PASSWORD";
            DictionaryInterface intf = new DictionaryInterface();
            MsDict msDictObject = intf.GetMsDictObject("906005");
            if (null != msDictObject)
            {
                password = msDictObject.dicValue;
            }
            mycode = EncryptLib.MD5Encrypt(password, EncryptLib.KeyMD5);
            return mycode;
        }
        /// <summary>
        /// Binds to the address from dictionary entry "120001" with fixed credentials and collects
        /// every entry that has a uid attribute, searching the whole subtree. The login name comes
        /// from the entry's relative name, the email from mail, and the display name from cn. A
        /// final MsUser that has only its userName set is always appended after the directory
        /// entries.
        /// </summary>
        private List<MsUser> getOtherSysUserTable()
        {
            List<MsUser> list = new List<MsUser>();
            string configDomainAddress = this.getConfigDomainAddress();
            DirectoryEntry searchRoot = new DirectoryEntry(configDomainAddress, "LDAP_USER_PLACEHOLDER", "LDAP_PASSWORD_PLACEHOLDER", AuthenticationTypes.None);
            MsUser item = null;
            DirectorySearcher searcher = new DirectorySearcher();
            searcher.SearchRoot = searchRoot;
            searcher.Filter = "(uid=*)";
            searcher.SearchScope = SearchScope.Subtree;
            foreach (SearchResult result in searcher.FindAll())
            {
                item = new MsUser();
                string loginName = result.GetDirectoryEntry().Name.ToString();
                // Strips the attribute prefix from the relative name, so "uid=abc" becomes "abc".
                // A name that has no '=' or starts with '=' is kept whole.
                if (loginName.IndexOf('=') > 0)
                {
                    loginName = loginName.Substring(loginName.IndexOf('=') + 1);
                }
                item.userLgName = loginName;
                item.userEmail = Convert.ToString(result.GetDirectoryEntry().Properties["mail"].Value);
                // Prefers the second cn value. When cn has only one value, the index throws and
                // the first value is used instead.
                try
                {
                    item.userName = result.GetDirectoryEntry().Properties["cn"][1].ToString();
                }
                catch
                {
                    item.userName = result.GetDirectoryEntry().Properties["cn"][0].ToString();
                }
                list.Add(item);
            }
            item = new MsUser();
            item.userName = "系统管理员";
            list.Add(item);
            return list;
        }
        /// <summary>
        /// Reads deptNo and deptName from the view v_gdzc_Dept over the interface connection
        /// string. Failures to open or fill propagate to the caller. A failure while mapping rows
        /// is written to the log file, and the rows mapped so far are returned.
        /// </summary>
        private List<MsDept> getOtherSysDeptTable()
        {
            List<MsDept> list = new List<MsDept>();
            string connString = this.getConnString();
            using (SqlConnection connection = new SqlConnection(connString))
            {
                // A newly built SqlConnection starts Closed, so Open always runs here.
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }
                SqlDataAdapter adapter = new SqlDataAdapter("select * from v_gdzc_Dept", connection);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                // Returns an empty list when the fill produced no table.
                if (((null == dataSet) || dataSet.Equals(string.Empty)) || (dataSet.Tables.Count <= 0))
                {
                    return list;
                }
                try
                {
                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        MsDept item = new MsDept();
                        item.deptCode = row["deptNo"].ToString();
                        item.deptName = row["deptName"].ToString();
                        list.Add(item);
                    }
                }
                catch
                {
                    this.writeStr("读取接口的中间表信息出错！");
                }
            }
            return list;
        }
        /// <summary>
        /// Both arguments are comma-separated id lists pasted directly into IN clauses. Users that
        /// appear in allUsers but not in hasAssetUsers get SYS_A1_90 set to '1', which removes them
        /// from getAllUserInfo. For example, allUsers "1,2,3" with hasAssetUsers "2" flags users 1
        /// and 3. Nothing runs when hasAssetUsers is empty.
        /// </summary>
        private void deleteLeaveUsers(string hasAssetUsers, string allUsers)
        {
            if (!string.IsNullOrEmpty(hasAssetUsers))
            {
                string sqlQuery = "UPDATE SYS_A1 SET SYS_A1_90 = '1' WHERE SYS_A1_10 NOT IN (" + hasAssetUsers + ") AND SYS_A1_10 IN (" + allUsers + ")";
                DataAccessor.ExecuteNonQuery(sqlQuery);
            }
        }
        /// <summary>
        /// Returns, as a comma list with no trailing comma, the ids from userIds that own at least
        /// one ASM_A1 row. This is the format deleteLeaveUsers expects. An empty input returns an
        /// empty string without running a query.
        /// </summary>
        private string getHasAssetUsers(string userIds)
        {
            string assetUserIds = string.Empty;
            if (string.IsNullOrEmpty(userIds))
            {
                return assetUserIds;
            }
            string query = "SELECT DISTINCT ASM_A1_110 FROM ASM_A1 WHERE ASM_A1_110 IN (" + userIds + ")";
            using (IDataReader reader = DataAccessor.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    assetUserIds = assetUserIds + reader["ASM_A1_110"].ToString() + ",";
                }
                assetUserIds = assetUserIds.TrimEnd(new char[] { ',' });
            }
            return assetUserIds;
        }
        /// <summary>
        /// Replaces the user's department link. The delete runs first so the user ends up with a
        /// single SYS_R1 row pointing at deptId. Both statements are sent as one list, and any
        /// exception is swallowed, so a failure leaves no trace.
        /// </summary>
        private void updateUserDeptInfo(string userId, string deptId)
        {
            List<string> list = new List<string>();
            list.Add(" DELETE FROM SYS_R1 WHERE SYS_R1_10 = '" + escapeSql(userId) + "' ");
            list.Add(" INSERT INTO SYS_R1(SYS_R1_10,SYS_R1_20,SYS_R1_30) VALUES('" + escapeSql(userId) + "','" + escapeSql(deptId) + "','0')");
            try
            {
                DataAccessor.ExecuteNonQuery(list);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the trimmed SYS_A2_30 code of an existing department with this name. Otherwise
        /// it derives the next free child code under parentDeptCode through getCurDeptCode.
        /// </summary>
        private string getDeptCodeByName(DataTable deptTable, string deptName, string parentDeptCode)
        {
            string curDeptCode = string.Empty;
            DataRow[] rowArray = deptTable.Select("SYS_A2_20='" + escapeSql(deptName) + "'");
            if (rowArray.Length > 0)
            {
                curDeptCode = rowArray[0]["SYS_A2_30"].ToString().Trim();
            }
            else
            {
                curDeptCode = this.getCurDeptCode(parentDeptCode);
            }
            return curDeptCode;
        }
        /// <summary>
        /// Department codes are hierarchical, and each level appends four digits to its parent's
        /// code. With a parent, it takes the largest code that starts with the parent but is not
        /// equal to it. Without a parent, it takes the largest four-character code. The four digits
        /// just after the parent prefix are then incremented.
        /// </summary>
        private string getCurDeptCode(string parentDeptCode)
        {
            string newDeptCode = string.Empty;
            string sqlQuery = string.Empty;
            if (!string.IsNullOrEmpty(parentDeptCode))
            {
                sqlQuery = "select max(SYS_A2_30) as code from SYS_A2 where SYS_A2_30 <> '" + escapeSql(parentDeptCode) + "' and SYS_A2_30 like '" + escapeSql(parentDeptCode) + "%'";
            }
            else
            {
                sqlQuery = "select max(SYS_A2_30) as code from SYS_A2 where len(SYS_A2_30)=4";
            }
            // An aggregate query returns one row, so the loop body normally runs exactly once.
            using (IDataReader reader = DataAccessor.ExecuteReader(sqlQuery.ToString()))
            {
                while (reader.Read())
                {
                    string maxCode = reader["code"].ToString();
                    // MAX over no matching rows yields NULL, which reads as an empty string, so
                    // the first child gets the suffix "0001".
                    if (string.IsNullOrEmpty(maxCode))
                    {
                        newDeptCode = parentDeptCode + "0001";
                    }
                    else
                    {
                        // Takes only the four digits just after the parent prefix, so a deeper
                        // descendant such as "000100030002" still yields the sibling segment
                        // "0003".
                        maxCode = maxCode.Substring(parentDeptCode.Length, 4);
                        if (!string.IsNullOrEmpty(maxCode))
                        {
                            // Example: parent "0001" with maximum "00010003" gives "0003", then 3
                            // + 1 = 4, formatted as "0004", giving "00010004". A segment of 9999
                            // gives the five-digit "10000".
                            newDeptCode = parentDeptCode + string.Format("{0:0000}", Convert.ToInt32(maxCode) + 1);
                        }
                    }
                }
            }
            // Falls back to the first child code when the reader returned no row.
            if (string.IsNullOrEmpty(newDeptCode))
            {
                newDeptCode = newDeptCode + parentDeptCode + "0001";
            }
            return newDeptCode;
        }
        /// <summary>
        /// Takes a new id from DataUtils.GetMaxId. It inserts the department with SYS_A2_70 '0', so
        /// getAllDeptInfo lists it, and links it to the organization in sys_r5. Both inserts go in
        /// one call, and a failure only writes a line to the log file.
        /// </summary>
        private void addDept(string organId, string deptCode, string deptName)
        {
            string str = DataUtils.GetMaxId("sys_a2", "sys_a2_10").ToString();
            string curDeptCode = deptCode;
            try
            {
                List<string> list = new List<string>();
                list.Add("insert into sys_a2(sys_a2_10,sys_a2_20,sys_a2_30,SYS_A2_70) values('" + str + "','" + escapeSql(deptName) + "','" + escapeSql(curDeptCode) + "','0')");
                list.Add("insert into sys_r5(sys_r5_10,sys_r5_20) values('" + escapeSql(organId) + "','" + str + "')");
                DataAccessor.ExecuteNonQuery(list);
            }
            catch
            {
                this.writeStr("添加部门信息出错！");
            }
        }
        /// <summary>
        /// Inserts the user with its id from GetMaxId, today's date as yyyyMMdd, SYS_A1_80 equal to
        /// the id and SYS_A1_90 '0', which keeps the user visible to getAllUserInfo. It then links
        /// the user to the organization in SYS_R3. Exceptions are swallowed, so the new id is
        /// returned even when the inserts failed.
        /// </summary>
        private string addUser(string organId, MsUser msUser, string deptId, string newUserPwd)
        {
            string str = DataUtils.GetMaxId("SYS_A1", "SYS_A1_10").ToString();
            List<string> list = new List<string>();
            string str2 = DateTime.Now.ToString("yyyyMMdd");
            list.Add("insert into SYS_A1(SYS_A1_10,SYS_A1_20,SYS_A1_30,SYS_A1_40,SYS_A1_50,SYS_A1_60,SYS_A1_80,SYS_A1_90,SYS_A1_180) values('" + str + "','" + escapeSql(msUser.userLgName) + "','" + escapeSql(newUserPwd) + "','" + escapeSql(msUser.userName) + "','" + str2 + "','0','" + str + "','0','" + escapeSql(msUser.userEmail) + "')");
            list.Add("insert into SYS_R3(SYS_R3_10,SYS_R3_20) values('" + str + "','" + escapeSql(organId) + "')");
            try
            {
                DataAccessor.ExecuteNonQuery(list);                
            }
            catch
            {
            }
            return str;
        }
        /// <summary>
        /// Lists users with SYS_A1_90 = 0 and their department id and name through SYS_R1. The left
        /// joins keep users without a department, with null department columns. A user with several
        /// SYS_R1 rows appears once per row. Returns an empty table when the query yields no table.
        /// </summary>
        private DataTable getAllUserInfo()
        {
            DataTable table = new DataTable();
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT SYS_A1_10,SYS_A1_20,SYS_A1_40,SYS_A1_90,SYS_A2_10,SYS_A2_20 ");
            builder.Append(" FROM SYS_A1 lEFT JOIN SYS_R1 ON SYS_A1_10 = SYS_R1_10 ");
            builder.Append(" lEFT JOIN SYS_A2 ON SYS_A2_10 = SYS_R1_20 ");
            builder.Append(" WHERE SYS_A1_90 = 0 ");
            DataSet dataSet = DataAccessor.ExecuteDataSet(builder.ToString());
            if (((null != dataSet) && !dataSet.Equals(string.Empty)) && (dataSet.Tables.Count > 0))
            {
                table = dataSet.Tables[0];
            }
            return table;
        }
        /// <summary>
        /// Lists departments with SYS_A2_70 = 0, joined to their organization through SYS_R5.
        /// SYS_A2_10, SYS_A2_20 and SYS_A2_30 are the columns read by getDeptIdByName and
        /// getDeptCodeByName. Returns an empty table when the query yields no table.
        /// </summary>
        private DataTable getAllDeptInfo()
        {
            DataTable table = new DataTable();
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT SYS_A2_10,SYS_A2_20,SYS_A2_30,SYS_A2_40 ");
            builder.Append(" FROM SYS_A2 lEFT JOIN SYS_R5 ON SYS_A2_10 = SYS_R5_20 ");
            builder.Append(" lEFT JOIN SYS_A4 ON SYS_A4_10 = SYS_R5_10 ");
            builder.Append(" WHERE SYS_A2_70 = 0 ");
            DataSet dataSet = DataAccessor.ExecuteDataSet(builder.ToString());
            if (((null != dataSet) && !dataSet.Equals(string.Empty)) && (dataSet.Tables.Count > 0))
            {
                table = dataSet.Tables[0];
            }
            return table;
        }
        /// <summary>
        /// Returns the ASM_A1_10 ids of assets whose ASM_A1_110 equals userId, as a comma list with
        /// no trailing comma. Returns an empty string for an empty or null userId, or when the user
        /// has no assets.
        /// </summary>
        private string getAssetIdsByUserId(string userId)
        {
            string assetIds = string.Empty;
            if (string.IsNullOrEmpty(userId))
            { return assetIds; }
            string query = "SELECT ASM_A1_10 FROM ASM_A1 WHERE ASM_A1_110 = '" + escapeSql(userId) + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    assetIds = assetIds + reader["ASM_A1_10"].ToString() + ",";
                }
                assetIds = assetIds.TrimEnd(new char[] { ',' });
            }
            return assetIds;
        }
        /// <summary>
        /// Reads every SYS_A4 row and keeps the last one read, so with several rows the result
        /// follows the order the database returns. Returns "1" when the table is empty.
        /// </summary>
        private string getOrganId()
        {
            string organId = "1";
            string sql = "select SYS_A4_10 from SYS_A4";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql.ToString()))
            {
                while (reader.Read())
                {
                    organId = reader["SYS_A4_10"].ToString();
                }
            }
            return organId;
        }
        /// <summary>
        /// Any exception from ConnectionInfo is swallowed, and an empty connection string is
        /// returned instead.
        /// </summary>
        private string getConnString()
        {
            string connString = string.Empty;
            try
            {
                connString = new ConnectionInfo().GetInterfaceConnectionString();
            }
            catch
            {
            }
            return connString;
        }
        /// <summary>
        /// Opens the file in append mode, writes one line and closes it on every call. An I/O error
        /// throws to the caller; inside GetLDAPDept or GetLDAPUser it reaches their catch and ends
        /// that sync with "-990".
        /// </summary>
        private void writeStr(string msg)
        {
            StreamWriter writer = new StreamWriter(@"c:\test.txt", true);
            writer.WriteLine(msg);
            writer.Close();
        }
        /// <summary>
        /// Returns only the dicValue of dictionary entry "120001", or an empty string when the
        /// entry is missing.
        /// </summary>
        private string getConfigDomainAddress()
        {
            string dict = string.Empty;
            DictionaryInterface intf = new DictionaryInterface();
            MsDict dictObject = intf.GetDictObject("120001");
            if (null != dictObject)
            {
                dict = dictObject.dicValue;
            }
            return dict;
        }

        /// <summary>
        /// Returns the whole entry, which may be null. ExecuteTask reads four of its fields.
        /// </summary>
        private MsDict getConfigDomainAddressN()
        {
            string dict = string.Empty;
            DictionaryInterface intf = new DictionaryInterface();
            return intf.GetDictObject("120001");
        }


        /// <summary>
        /// Reads every sydevia-company entry and maps description to deptCode, uid to string2, the
        /// first cn value to deptName and upcode to string3. The list is fully built before OUT_A2
        /// is touched. As a result, a directory error, including a missing description or uid
        /// (which have no fallback), leaves the staging table unchanged and ends in the catch.
        /// </summary>
        private MsResult GetLDAPDept(string ldapLink, string userName, string pwd)
        {
            MsResult result = new MsResult();
            DirectoryEntry entry = new DirectoryEntry(ldapLink, userName, pwd, AuthenticationTypes.None);
            DirectorySearcher searcher = new DirectorySearcher();
            searcher.SearchRoot = entry;
            List<MsDept> list = new List<MsDept>();
            MsDept item = null;
            StringBuilder builder = new StringBuilder();
            SearchResult searchResult = null;
            try
            {
                searcher.Filter = "(objectClass=sydevia-company)";
                searcher.SearchScope = SearchScope.Subtree;
                writeStr(" 查所有部门数量            " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                // The loop bound is the count from this first search, and the entries are read
                // from the collection returned by the second search.
                int total = searcher.FindAll().Count;
                SearchResultCollection results = searcher.FindAll();
                writeStr(" 开始获取部门 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                for (int i = 0; i < total; i++)
                {
                    searchResult = results[i];
                    item = new MsDept();
                    // No fallback: an entry without description throws and aborts the whole
                    // department sync.
                    item.deptCode = searchResult.GetDirectoryEntry().Properties["description"].Value.ToString().Trim();
                    item.string2 = searchResult.GetDirectoryEntry().Properties["uid"].Value.ToString().Trim();
                    try
                    {
                        item.deptName = searchResult.GetDirectoryEntry().Properties["cn"][0].ToString().Trim();//cn 机构层级名称
                    }
                    catch
                    {
                        item.deptName = string.Empty;
                    }
                    try
                    {
                        item.string3 = searchResult.GetDirectoryEntry().Properties["upcode"].Value.ToString().Trim();
                    }
                    catch
                    {
                        item.string3 = string.Empty;
                    }
                    list.Add(item);
                }
                // The directory objects are released before any database work starts.
                entry.Close();
                entry.Dispose();
                searcher.Dispose();
                results.Dispose();

                entry = null;
                searcher = null;
                results = null;
                writeStr(" 部门list组装完成           " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                // Empties the staging table so that it holds only this run's entries. The insert
                // branch runs when the returned count is not negative.
                int rowCount = DataAccessor.ExecuteNonQuery("DELETE FROM OUT_A2");
                if (rowCount >= 0)
                {
                    // Each row takes the next id after GetMaxId's result, and OUT_A2_60 repeats
                    // that id. For example, a maximum of 0 gives ids 1, 2, 3.
                    int maxId = DataUtils.GetMaxId("OUT_A2", "OUT_A2_10");
                    List<string> sqlList = new List<string>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        maxId++;
                        builder.Append(" insert into OUT_A2(OUT_A2_10,OUT_A2_20,OUT_A2_60,OUT_A2_70,OUT_A2_80,OUT_A2_110,OUT_A2_120,OUT_A2_130)");
                        builder.Append(" values('" + maxId + "','" + escapeSql(list[i].deptName) + "','" + maxId + "','0','" + escapeSql(list[i].deptCode) + "', ");
                        builder.Append(" '" + escapeSql(list[i].string2) + "','" + escapeSql(list[i].string3) + "','" + escapeSql(list[i].string4) + "') ");
                        sqlList.Add(builder.ToString());
                        // The builder is cleared after each statement so that every list element
                        // holds exactly one insert.
                        builder.Clear();
                    }
                    writeStr(" 插入部门SQL拼装完成   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                    // rowCount is overwritten twice, by the batch insert and then by the update.
                    rowCount = DataAccessor.ExecuteNonQuery(sqlList);
                    writeStr(" 部门插入成功               " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                    builder.Append(" update sys_a2 set sys_a2_110=out_a2_110,sys_a2_120=out_a2_120 from out_a2 where sys_a2_80=out_a2_80 ");
                    // Copies the LDAP uid and upcode into SYS_A2 rows whose sys_a2_80 matches an
                    // OUT_A2 row's code. Success below therefore depends on this update touching
                    // at least one row, not on the inserts.
                    rowCount = DataAccessor.ExecuteNonQuery(builder.ToString());
                    builder.Clear();
                    writeStr(" 根据机构编码更新LDAP部门编号到资产系统    " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                }
                // On success, the result carries the number of departments read in pstring and
                // inum 1, and an operation log is written. Otherwise resultNum is "-1" and inum is
                // left unset.
                if (rowCount > 0)
                {
                    List<MsLog> logList = new List<MsLog>();
                    MsLog log = new MsLog();
                    log.logOperaType = "907001";
                    log.functionCode = "908012";
                    log.detail = "LDAP部门同步";
                    log.logDesc = "自动从LDAP获取部门成功！";
                    logList.Add(log);
                    SysLogInterface intf = new SysLogInterface();
                    if (logList != null && logList.Count > 0)
                    {
                        intf.AddOperateLog(logList);
                    }
                    logList = null;
                    log = null;
                    intf = null;
                    result.pstring = list.Count.ToString();
                    result.inum = 1;
                    result.resultNum = "1";
                    result.resultMsg = "部门保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "部门保存失败！";
                }
                
            }
            catch (Exception exception)
            {
                // Any directory, database or log-file exception lands here. It is logged with
                // operation type "907002" and returned as "-990", with the message flattened to
                // one line.
                List<MsLog> errorLogs = new List<MsLog>();
                MsLog log = new MsLog();
                log.logOperaType = "907002";
                log.functionCode = "908012";
                log.detail = "LDAP部门同步发生异常";
                log.logDesc = exception.Message.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
                errorLogs.Add(log);
                SysLogInterface intf = new SysLogInterface();
                if (errorLogs != null && errorLogs.Count > 0)
                {
                    intf.AddOperateLog(errorLogs);
                }
                errorLogs = null;
                log = null;
                intf = null;
                result.resultNum = "-990";
                result.resultMsg = exception.Message.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
            }
            finally
            {
                // Clears local references whether the sync succeeded or failed.
                item = null;
                list = null;
                builder = null;
                searchResult = null;
            }
            return result;
        }

        /// <summary>
        /// Reads every sydevia-person entry and loads only the five attributes it maps. Entries
        /// whose subCompany is not an integer are skipped, and a missing subCompany counts as "0".
        /// For example, "12" is kept, "A12" is skipped, and a missing value is stored as "0". The
        /// list is built before OUT_A1 is emptied, so directory errors leave the staging table
        /// unchanged.
        /// </summary>
        private MsResult GetLDAPUser(string ldapLink, string userName, string pwd)
        {
            MsResult result = new MsResult();
            DirectoryEntry entry = new DirectoryEntry(ldapLink, userName, pwd, AuthenticationTypes.None);
            DirectorySearcher searcher = new DirectorySearcher();
            searcher.SearchRoot = entry;
            List<MsUser> list = new List<MsUser>();
            MsUser item = null;
            SearchResult searchResult = null;
            StringBuilder builder = new StringBuilder();

            try
            {
                searcher.Filter = "(objectClass=sydevia-person)";
                searcher.PropertiesToLoad.Add("cn");
                searcher.PropertiesToLoad.Add("subCompany");
                searcher.PropertiesToLoad.Add("uid");
                searcher.PropertiesToLoad.Add("groupReserve1");
                searcher.PropertiesToLoad.Add("company");
                // Both limits are 86400 seconds, which is one day.
                searcher.ServerTimeLimit = TimeSpan.FromSeconds(86400);
                searcher.ClientTimeout = TimeSpan.FromSeconds(86400);
                searcher.SearchScope = SearchScope.Subtree;
                writeStr(" 查所有人员总数量         " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                // As with departments, the loop bound comes from this first search and the entries
                // from the second.
                int total = searcher.FindAll().Count;
                SearchResultCollection srcl = searcher.FindAll();
                writeStr(" 成功获取用户            " + total + "条    " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                for (int i = 0; i < total; i++)
                {
                    searchResult = srcl[i];
                    string subCompany = string.Empty;
                    try
                    {
                        subCompany = searchResult.GetDirectoryEntry().Properties["subCompany"][0].ToString().Trim();
                    }
                    catch
                    {
                        subCompany = string.Empty;
                    }
                    if (string.IsNullOrEmpty(subCompany))
                    {
                        subCompany = "0";
                    }
                    // Convert.ToInt64 throws on non-numeric text or on values beyond the long
                    // range. The catch then skips the entry.
                    bool isNumeric = false;
                    try
                    {
                        Convert.ToInt64(subCompany);
                        isNumeric = true;
                    }
                    catch
                    {
                        isNumeric = false;
                        continue;
                    }
                    if (!isNumeric)
                    {
                        continue;
                    }
                    item = new MsUser();
                    // uid has no fallback, so an entry without it aborts the whole user sync.
                    item.userLgName = searchResult.GetDirectoryEntry().Properties["uid"].Value.ToString().Trim();
                    try
                    {
                        // Removes every space from the first cn value, so "A B" becomes "AB".
                        item.userName = searchResult.GetDirectoryEntry().Properties["cn"][0].ToString().Trim().Replace(" ", "");
                    }
                    catch
                    {
                        item.userName = string.Empty;
                    }
                    try
                    {
                        item.string1 = searchResult.GetDirectoryEntry().Properties["groupReserve1"][0].ToString().Trim();
                    }
                    catch
                    {
                        item.string1 = string.Empty;
                    }
                    try
                    {
                        // string2 holds the validated subCompany text, or "0" when it was missing.
                        item.string2 = subCompany;
                    }
                    catch
                    {
                        item.string2 = string.Empty;
                    }
                    try
                    {
                        item.string3 = searchResult.GetDirectoryEntry().Properties["company"][0].ToString().Trim();
                    }
                    catch
                    {
                        item.string3 = string.Empty;
                    }
                    list.Add(item);
                }
                entry.Close();
                entry.Dispose();
                searcher.Dispose();
                srcl.Dispose();


                entry = null;
                searcher = null;
                srcl = null;
                writeStr(" 用户list 拼装完成          " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                
                // Same staging pattern as departments: empty OUT_A1, then insert one row per kept
                // entry.
                int rowCount = DataAccessor.ExecuteNonQuery("DELETE FROM OUT_A1");
                if (rowCount >= 0)
                {
                    int maxId = DataUtils.GetMaxId("OUT_A1", "OUT_A1_10");
                    List<string> sqlList = new List<string>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        maxId++;
                        builder.Append(" insert into OUT_A1(OUT_A1_10,OUT_A1_20,OUT_A1_30,OUT_A1_40,OUT_A1_50,OUT_A1_80,");
                        builder.Append(" OUT_A1_90,OUT_A1_120,OUT_A1_200,OUT_A1_210,OUT_A1_220,OUT_A1_240)");
                        // Every row gets the same fixed password text, an empty OUT_A1_50,
                        // OUT_A1_80 equal to the id, OUT_A1_90 '0', OUT_A1_120 '910001' and, in
                        // OUT_A1_240, the time at which that row's statement was built.
                        builder.Append(" values('" + maxId + "','" + escapeSql(list[i].userLgName) + "','DEFAULT_PWD_HASH','" + escapeSql(list[i].userName) + "', ");
                        builder.Append(" '','" + maxId + "','0', '910001','" + escapeSql(list[i].string1) + "',");
                        builder.Append(" '" + escapeSql(list[i].string2) + "','" + escapeSql(list[i].string3) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "') ");
                        sqlList.Add(builder.ToString());
                        builder.Clear();
                    }
                    writeStr(" 插入人员SQL拼装完成   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                    // Success is decided by this batch insert's count.
                    rowCount = DataAccessor.ExecuteNonQuery(sqlList);
                    sqlList.Clear();
                    sqlList = null;

                    list.Clear();
                }

                // pstring reports total, the number of directory entries found, including those
                // skipped for a non-numeric subCompany. For example, 100 found with 3 skipped
                // reports 100 while 97 rows are inserted.
                if (rowCount > 0)
                {
                    result.pstring = total.ToString();
                    result.inum = 1;
                    result.resultNum = "1";
                    result.resultMsg = "人员保存成功！";

                    List<MsLog> logs = new List<MsLog>();
                    MsLog log = new MsLog();
                    log.logOperaType = "907001";
                    log.functionCode = "908011";
                    log.detail = "LDAP人员同步";
                    log.logDesc = "自动从LDAP获取人员" + total + "条！";
                    logs.Add(log);
                    SysLogInterface intf = new SysLogInterface();
                    if (logs != null && logs.Count > 0)
                    {
                        intf.AddOperateLog(logs);
                    }
                    logs = null;
                    log = null;
                    intf = null;
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "人员保存失败！";
                }
                // This line is written on both the success and the failure branch.
                writeStr(" 人员全部插入成功                " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));               
            }
            catch (Exception exception)
            {
                // Same error handling as the department sync, under function code "908011".
                List<MsLog> errorLogs = new List<MsLog>();
                MsLog log = new MsLog();
                log.logOperaType = "907002";
                log.functionCode = "908011";
                log.detail = "LDAP人员同步发生异常";
                log.logDesc = exception.Message.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
                errorLogs.Add(log);
                SysLogInterface intf = new SysLogInterface();
                if (errorLogs != null && errorLogs.Count > 0)
                {
                    intf.AddOperateLog(errorLogs);
                }
                errorLogs = null;
                log = null;
                intf = null;
                result.resultNum = "-990";
                result.resultMsg = exception.Message.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
            }
            finally
            {
                builder = null;
                list = null;
                item = null;
                searchResult = null;
            }
            return result;
        }

        /// <summary>
        /// Passes the values straight to the Windows API and ignores its return value.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value, string filepath)
        {
            WritePrivateProfileString(Section, Key, Value, filepath);
        }

        /// <summary>
        /// Reads into a 255-character buffer, so longer values come back truncated. A missing key
        /// returns the empty default. The count returned by the API is not used.
        /// </summary>
        public string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder buffer = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", buffer, 255, filepath);
            return buffer.ToString();
        }

        /// <summary>
        /// Declared without CharSet, so strings are marshalled as the default Ansi, the same as the
        /// read declaration.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
    }
}
