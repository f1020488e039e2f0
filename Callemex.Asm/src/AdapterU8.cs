/*
 * Exports asset master data and asset transfer documents from the ASM tables into the Inventory,
 * TransVouch and TransVouchs tables of a second database. Both public methods follow the same
 * path: they read source rows through DataAccessor, take starting ids from GetMaxId, build literal
 * INSERT statements with values passed through EscapeSql, and hand the whole batch to
 * ExecuteCmdText. ExecuteCmdText runs the batch in one transaction on the connection from
 * getConnString. Results come back as an MsResult code and message: "1" success, "-1" batch
 * failed, "-999" missing keys, "-990" exception text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Callemex.Utils;

namespace Callemex.Asm
{
    public class AdapterU8 : IAdapter
    {
        /// <summary>
        /// 向U8输出资产基础信息
        /// </summary>
        /// <param name="keyIdArray">主键集合</param>
        /// <returns>查询结果</returns>
        public Callemex.Message.MsResult InputAsset(string keyIdArray)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                // A null or empty key string stops here, before any database access.
                if (string.IsNullOrEmpty(keyIdArray))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "缺少参数，保存失败";
                    return msResult;
                }

                // Every INSERT is collected here first and nothing is written until ExecuteCmdText
                // runs them all. The keys are parsed with long.Parse, so "3, 7" becomes IN (3,7),
                // but "3,,7" or a non-numeric key throws FormatException, which the catch turns
                // into "-990".
                List<string> lstCmdText = new List<string>();
                // Only the listed assets whose ASM_A1_70 is '0' are exported.
                string sql = "SELECT ASM_A1_20,ASM_A1_50,ASM_A1_210,ASM_A1_250 FROM ASM_A1 WHERE ASM_A1_70 = '0' AND ASM_A1_10 IN ("
                    + string.Join(",", Array.ConvertAll(keyIdArray.Split(','), long.Parse)) + ")";
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                // If the query returns no DataSet or no table, no result code is set here and
                // msResult is returned as constructed.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Ids are handed out from the target's current maximum plus one: with a
                    // maximum I_id of 41, three rows get 42, 43 and 44.
                    int i = GetMaxId("Inventory", "I_id");
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each column value passes through EscapeSql, so a name like O'Brien is
                        // written as O''Brien inside the literal.
                        lstCmdText.Add("INSERT INTO Inventory(I_id,cInvCode,cInvName,cInvStd,cComUnitCode) VALUES('" + i
                            + "','" + EscapeSql(dr["ASM_A1_20"]) + "','" + EscapeSql(dr["ASM_A1_50"]) + "','" +
                            EscapeSql(dr["ASM_A1_210"]) + "','" + EscapeSql(dr["ASM_A1_250"]) + "')");
                        i++;
                    }

                    // When no source row matches, the list is empty, the transaction commits
                    // nothing and the result is still "1".
                    bool isSucceed = ExecuteCmdText(lstCmdText);
                    if (isSucceed)
                    {
                        msResult.resultNum = "1";
                        msResult.resultMsg = "资产信息添加成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "添加资产信息时出现错误！";
                    }
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 向U8输出资产调拔信息
        /// </summary>
        /// <param name="keyIdArray">主键集合</param>
        /// <returns>查询结果</returns>
        public Callemex.Message.MsResult InputMove(string keyIdArray)
        {
            Callemex.Message.MsResult msResult = new Callemex.Message.MsResult();
            try
            {
                if (string.IsNullOrEmpty(keyIdArray))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "缺少参数，操作失败！";
                    return msResult;
                }

                List<string> lstCmdText = new List<string>();
                // Keys are split, trimmed and stripped of surrounding quotes, then re-quoted, so
                // the input "A, 'B',," becomes 'A','B'. Empty entries are dropped.
                string keyFilter = string.Join(",", keyIdArray.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(k => "'" + EscapeSql(k.Trim().Trim('\'')) + "'").ToArray());
                // Ordering by ASM_B4_10 keeps all rows of one transfer adjacent, which the
                // strBeforeId comparison below depends on to write each header only once.
                string sql = "SELECT ASM_B4.*,ASM_R4_30,ASM_R4_40,ASM_A1_20 FROM ASM_B4 INNER JOIN ASM_R4 ON ASM_B4_10 = ASM_R4_20 INNER JOIN ASM_A1 ON ASM_A1_10 = ASM_R4_10 WHERE ASM_B4_10 IN (" + keyFilter + ") ORDER BY ASM_B4_10";
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Headers and detail lines keep separate counters that start above the current
                    // maxima of their own tables.
                    int iId = GetMaxId("TransVouch", "ID");
                    int iSubId = GetMaxId("TransVouchs", "autoID");
                    string strBeforeId = string.Empty;
                    DataRow[] rows = null;

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Only the first row of each key writes anything. With keys 5,5,7 and
                        // starting ids 10 and 20, key 5 gets header 10 with details 20 and 21, and
                        // key 7 gets header 11 with detail 22.
                        if (strBeforeId != dr["ASM_B4_10"].ToString())
                        {
                            lstCmdText.Add("INSERT INTO TransVouch(ID,cTVCode,dnmaketime,cOWhCode,cODepCode,cIDepCode) VALUES('" + iId + "','" +
                                EscapeSql(dr["ASM_B4_90"]) + "','" + EscapeSql(dr["ASM_B4_60"]) + "','" + EscapeSql(dr["ASM_B4_40"])
                                + "','" + EscapeSql(dr["ASM_R4_30"]) + "','" + EscapeSql(dr["ASM_B4_20"]) + "')");
                            // All rows of the current transfer are fetched from the in-memory
                            // table, giving one TransVouchs line per joined asset. The header
                            // row's ASM_B4_90 is reused as cTVCode on every line.
                            rows = ds.Tables[0].Select("ASM_B4_10 = " + dr["ASM_B4_10"].ToString());
                            foreach (DataRow subRow in rows)
                            {
                                lstCmdText.Add("INSERT INTO TransVouchs(autoID,ID,cTVCode,cBarCode) VALUES('" + iSubId + "','" +
                                    iId + "','" + EscapeSql(dr["ASM_B4_90"]) + "','" + EscapeSql(subRow["ASM_A1_20"]) + "')");
                                iSubId++;
                            }
                            iId++;
                        }
                        // Remembering the last key makes the following rows of the same transfer
                        // skip the block above.
                        strBeforeId = dr["ASM_B4_10"].ToString();
                    }

                    bool isSucceed = ExecuteCmdText(lstCmdText);
                    if (isSucceed)
                    {
                        msResult.resultNum = "1";
                        msResult.resultMsg = "添加调拔信息成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "添加调拔信息时出现错误！";
                    }
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 执行SQl集合
        /// </summary>
        /// <param name="cmdTextList">SQL集合</param>
        private bool ExecuteCmdText(List<string> cmdTextList)
        {
            // Returns true only if every statement ran and the commit succeeded.
            bool isSucceed = false;

            using (SqlConnection conn = new SqlConnection(getConnString()))
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }

                // All statements share this one transaction, so the batch is written either
                // completely or not at all.
                SqlTransaction cmdTran = conn.BeginTransaction();
                using (SqlCommand cmd = conn.CreateCommand())
                {
                    try
                    {
                        cmd.Connection = conn;
                        cmd.Transaction = cmdTran;
                        // Statements run in list order, so in InputMove each header is inserted
                        // before its detail lines.
                        foreach (string str in cmdTextList)
                        {
                            cmd.CommandText = str;
                            cmd.ExecuteNonQuery();
                        }
                        // Any failing statement jumps to the catch, which rolls back and leaves
                        // isSucceed false. Failures in Open or BeginTransaction are not caught
                        // here and surface in the caller's catch.
                        cmdTran.Commit();
                        isSucceed = true;
                    }
                    catch
                    {
                        cmdTran.Rollback();
                    }
                }
            }
            return isSucceed;
        }

        /// <summary>
        /// Returns the next id for a table as MAX(key) + 1, on its own connection, separately from
        /// the insert transaction.
        /// </summary>
        private int GetMaxId(string sTableName, string sPrimaryKey)
        {
            int iIndex = 1;
            using (SqlConnection sqlConn = new SqlConnection(getConnString()))
            {
                if (sqlConn.State == ConnectionState.Closed)
                {
                    sqlConn.Open();
                }

                // ISNULL makes an empty table yield 0, so the first id handed out is 1.
                string strSql = "SELECT ISNULL(MAX(" + sPrimaryKey + "),'0') AS MAXID FROM " + sTableName;
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(strSql, sqlConn);
                DataSet ds = new DataSet();
                sqlAdapter.Fill(ds);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Convert.ToInt32 means the key column's maximum must fit in an int.
                    iIndex = Convert.ToInt32(ds.Tables[0].Rows[0]["MAXID"]) + 1;
                }
            }
            return iIndex;
        }

        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        /// <returns>连接字符串</returns>
        private string getConnString()
        {
            // A new ConnectionInfo is built on every call, so each connection in this class reads
            // the interface connection string afresh.
            string connString = string.Empty;
            ConnectionInfo connInfo = new ConnectionInfo();
            connString = connInfo.GetInterfaceConnectionString();
            return connString;
        }

        /// <summary>
        /// Null becomes an empty string. Otherwise each single quote is doubled so the value can
        /// sit inside a quoted SQL literal. A DBNull column value also becomes an empty string
        /// through ToString.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
