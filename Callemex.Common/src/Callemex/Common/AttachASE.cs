/*
 * Stores, lists, loads and deletes attachment rows in table ATT_B1 by building SQL text and
 * running it through DataAccessor. Columns ATT_B1_10 to ATT_B1_70 map in order onto recId,
 * attachType, actRecId, folderPath, fileName, keyWord and attachDesc. Write methods report through
 * MsResult: an id or "1" on success, "-1" when no row changed, "-999" for bad input, and "-990"
 * with the exception text on errors. Read methods return MsAttach objects and let exceptions reach
 * the caller. Text values are quoted with single quotes doubled, and record ids must parse as long
 * before they go into SQL unquoted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;

using Callemex.Utils;
using Callemex.Message;
using System.Resources;
using System.Runtime.CompilerServices;

using System.Collections.Concurrent;



namespace Callemex.Common
{
    public class AttachASE : IAttach
    {
        /// <summary>
        /// Inserts when recId is empty and otherwise updates the row whose ATT_B1_10 equals recId;
        /// on success resultNum is the row's id, so an insert where GetMaxId returns 42 yields
        /// "42".
        /// </summary>
        public MsResult SaveAttachData(MsAttach msAttach)
        {
            MsResult msResult = new MsResult();

            if (null == msAttach)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // A non-empty recId must parse as a long because the update puts it unquoted in the
            // WHERE clause; "12" passes, while "12a" is rejected with -999 before any database
            // call.
            long recNo;
            if (!string.IsNullOrEmpty(msAttach.recId) && !long.TryParse(msAttach.recId, out recNo))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                // Fetched before choosing insert or update; the insert writes it as the key, and
                // it is returned as resultNum when recId is empty.
                int attRecId = DataUtils.GetMaxId("ATT_B1", "ATT_B1_10"); 
                
                StringBuilder strSql = new StringBuilder();
                if (string.IsNullOrEmpty(msAttach.recId))
                {
                    strSql.Append("INSERT INTO ATT_B1 (ATT_B1_10,ATT_B1_20,ATT_B1_30,ATT_B1_40,ATT_B1_50,ATT_B1_60,ATT_B1_70) VALUES (");
                    strSql.Append("'").Append(attRecId.ToString()).Append("',");
                    // attachType and actRecId go through EscapeSql, which passes null through, and
                    // Append then writes nothing, giving ''. The four fields below call Replace
                    // directly, so they must not be null; a null there throws and ends in the -990
                    // branch.
                    strSql.Append("'").Append(EscapeSql(msAttach.attachType)).Append("',");
                    strSql.Append("'").Append(EscapeSql(msAttach.actRecId)).Append("',");
                    strSql.Append("'").Append(msAttach.folderPath.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msAttach.fileName.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msAttach.keyWord.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msAttach.attachDesc.Replace("'", "''")).Append("')");
                }
                else
                {
                    strSql.Append("UPDATE ATT_B1 SET ");
                    strSql.Append(" ATT_B1_20='").Append(EscapeSql(msAttach.attachType)).Append("',");
                    strSql.Append(" ATT_B1_30='").Append(EscapeSql(msAttach.actRecId)).Append("',");
                    strSql.Append(" ATT_B1_40='").Append(msAttach.folderPath.Replace("'", "''")).Append("',");
                    strSql.Append(" ATT_B1_50='").Append(msAttach.fileName.Replace("'", "''")).Append("',");
                    strSql.Append(" ATT_B1_60='").Append(msAttach.keyWord.Replace("'", "''")).Append("',");
                    strSql.Append(" ATT_B1_70='").Append(msAttach.attachDesc.Replace("'", "''")).Append("' ");
                    strSql.Append(" WHERE ATT_B1_10=").Append(msAttach.recId);
                }

                int result = DataAccessor.ExecuteNonQuery(strSql.ToString());
                // Zero affected rows, such as an update whose recId matches no row, is reported as
                // -1 rather than as an exception.
                if (result > 0)
                {
                    msResult.resultNum = string.IsNullOrEmpty(msAttach.recId) ? attRecId.ToString() : msAttach.recId;
                    msResult.resultMsg = "上传成功！";

                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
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
        /// Starts from " 1=1 " and appends "AND" plus the caller's queryText after placeholders are
        /// swapped for column names; a null query or empty queryText returns every row. For example
        /// "$$actRecId$$='7'" becomes "SELECT * FROM ATT_B1 WHERE 1=1 AND ATT_B1_30='7'".
        /// </summary>
        public List<MsAttach> GetAttaches(MsAttach msQuery)
        {
            try
            {
                List<MsAttach> modules = new List<MsAttach>();
                string where = " 1=1 ";
                if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
                {
                    string _queryText = msQuery.queryText;

                    // The text is used as-is after substitution, so it must already be a valid SQL
                    // condition; folderPath and fileName have no placeholder and need their raw
                    // column names.
                    _queryText = _queryText.Replace("$$attachType$$", "ATT_B1_20");
                    _queryText = _queryText.Replace("$$actRecId$$", "ATT_B1_30");
                    _queryText = _queryText.Replace("$$keyWord$$", "ATT_B1_60");
                    _queryText = _queryText.Replace("$$attachDesc$$", "ATT_B1_70");

                    where += "AND " + _queryText;
                }

                string strSql = "SELECT * FROM ATT_B1 WHERE" + where;


                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    while (dr.Read())
                    {
                        MsAttach ms = new MsAttach();
                        // A NULL column reads as DBNull, whose ToString gives an empty string, so
                        // no mapped field is ever null.
                        ms.recId = dr["ATT_B1_10"].ToString();
                        ms.attachType = dr["ATT_B1_20"].ToString();
                        ms.actRecId = dr["ATT_B1_30"].ToString();
                        ms.folderPath = dr["ATT_B1_40"].ToString();
                        ms.fileName = dr["ATT_B1_50"].ToString();
                        ms.keyWord = dr["ATT_B1_60"].ToString();
                        ms.attachDesc = dr["ATT_B1_70"].ToString();

                        modules.Add(ms);
                        ms = null;
                    }
                }
                return modules;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null for an empty or non-long id and when no row matches; otherwise maps only
        /// the first row read.
        /// </summary>
        public MsAttach GetAttachObject(string attachRecId)
        {
            try
            {

                MsAttach msAttach = null;
                if (string.IsNullOrEmpty(attachRecId)) return msAttach;
                long recNo;
                if (!long.TryParse(attachRecId, out recNo)) return msAttach;

                string strSql = "SELECT * FROM ATT_B1 WHERE ATT_B1_10=" + attachRecId + " ";


                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    if (dr.Read())
                    {
                        msAttach = new MsAttach();
                        msAttach.recId = dr["ATT_B1_10"].ToString();
                        msAttach.attachType = dr["ATT_B1_20"].ToString();
                        msAttach.actRecId = dr["ATT_B1_30"].ToString();
                        msAttach.folderPath = dr["ATT_B1_40"].ToString();
                        msAttach.fileName = dr["ATT_B1_50"].ToString();
                        msAttach.keyWord = dr["ATT_B1_60"].ToString();
                        msAttach.attachDesc = dr["ATT_B1_70"].ToString();
                    }
                }
                return msAttach;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes one row by numeric id and answers "1" when a row was removed, "-1" when none
        /// matched, "-999" for an empty or non-long id, and "-990" with the exception message on
        /// failure.
        /// </summary>
        public MsResult DeleteAttach(string attachRecId)
        {
            MsResult msResult = new MsResult();

            long recNo;
            if (string.IsNullOrEmpty(attachRecId) || !long.TryParse(attachRecId, out recNo))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                string strSql = "DELETE FROM ATT_B1 WHERE ATT_B1_10= " + attachRecId + " ";

                int result = DataAccessor.ExecuteNonQuery(strSql);
                if (result > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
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
        /// Doubles single quotes so the value stays inside its quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
