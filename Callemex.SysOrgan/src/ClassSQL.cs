/*
 * Reads and writes classes kept in sys_a5, plus two link tables: sys_r7 pairs an organ id with a
 * class id, and sys_r8 pairs a user id with a class id. Writers collect several SQL statements
 * into one list and pass it to DataAccessor.ExecuteNonQuery. They report the outcome in an
 * MsResult instead of throwing. Deletion is soft: sys_a5_60 becomes '1', and the list readers keep
 * only rows where it is '0' unless asked otherwise. CheckIds rejects id text that is not a
 * comma-separated integer list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Callemex.Message;
using Callemex.Utils;
using System.Data;

namespace Callemex.SysOrgan
{
    public class ClassSQL : IClass
    {
        #region interface implements...
        /// <summary>
        /// Returns the undeleted classes linked to the organ through sys_r7, ordered by sys_a5_50.
        /// A null or empty organId returns an empty list without querying. The WHERE tests a column
        /// of the left-joined sys_a5, so link rows with no matching class are dropped rather than
        /// returned with empty fields.
        /// </summary>
        public List<MsClass> GetAllClassByOrganId(string organId)
        {
            List<MsClass> classList = new List<MsClass>();
            if (!string.IsNullOrEmpty(organId))
            {
                string strSql = "select a.sys_a5_10 classId,a.sys_a5_20 className from sys_r7 " +
                    " left join sys_a5 a on a.sys_a5_10=sys_r7_20 where a.sys_a5_60='0' and sys_r7_10=" + CheckIds(organId) + " order by a.sys_a5_50";
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    while (dr.Read())
                    {
                        MsClass msClass = new MsClass();
                        msClass.classId = dr["classId"].ToString();
                        msClass.className = dr["className"].ToString();
                        classList.Add(msClass);
                    }
                }
            }

            return classList;
        }

        /// <summary>
        /// Fills an MsClass with the name, description and order of one undeleted class. It then
        /// attaches each user linked through sys_r8 whose sys_a1_90 is '0', using sys_a1_40 as the
        /// user name. An empty classId returns a fresh MsClass with nothing filled. If no class row
        /// matches, the class fields keep their defaults but the user query still runs.
        /// </summary>
        public MsClass GetClassObj(string classId)
        {
            MsClass msClass = new MsClass();
            if (!string.IsNullOrEmpty(classId))
            {
                string strSql = string.Empty;
                strSql = "select sys_a5_20 name,sys_a5_40 classDesc,"
                          + "sys_a5_50 classOrder from sys_a5 "
                          + "where SYS_A5_60='0' and sys_a5_10=" + CheckIds(classId);

                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    // Each row read overwrites the fields, so if several rows matched, the last
                    // one would win.
                    while (dr.Read())
                    {
                        msClass.className = dr["name"].ToString();
                        msClass.classDesc = dr["classDesc"].ToString();
                        msClass.classOrder = dr["classOrder"].ToString();
                    }
                }

                List<MsUser> lstUser = new List<MsUser>();
                strSql = "select sys_r8_10,a1.sys_a1_40 from sys_r8 left join sys_a1 a1 on a1.sys_a1_10=sys_r8_10 where a1.sys_a1_90='0' and sys_r8_20=" + classId;

                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    while (dr.Read())
                    {
                        MsUser msUser = new MsUser();
                        msUser.userId = dr["sys_r8_10"].ToString();
                        msUser.userName = dr["sys_a1_40"].ToString();
                        lstUser.Add(msUser);
                    }
                }

                // lstUser is replaced by a new list, which is empty when no users are linked.
                msClass.lstUser = lstUser;
            }

            return msClass;
        }
        /// <summary>
        /// 添加班级
        /// </summary>
        /// <param name="msClass"></param>
        /// <returns></returns>
        public MsResult AddNew(MsClass msClass)
        {
            // Builds the class insert with sys_a5_60 = '0', followed by its user and organ links,
            // and runs them as one list. On success resultNum carries the new class id as text. A
            // null msClass returns the MsResult untouched. Any exception, including a null
            // className or classDesc failing on Replace, is reported as resultNum "-990" with the
            // exception message.
            MsResult msResult = new MsResult();
            try
            {
                if (msClass != null)
                {
                    List<string> lstSql = new List<string>();
                    StringBuilder builder = new StringBuilder();
                    string sClassOrder = msClass.classOrder;
                    if (string.IsNullOrEmpty(sClassOrder)) // 如果没有排序码，则使用id值
                    {
                        sClassOrder = DataUtils.GetMaxId("sys_a5", "sys_a5_50").ToString();
                    }
                    // The new class id is taken from DataUtils.GetMaxId on sys_a5_10 and reused in
                    // every link row below, so it must be fixed before any statement is built.
                    string sClassId = DataUtils.GetMaxId("sys_a5", "sys_a5_10").ToString();
                    builder.Append("insert into sys_a5(sys_a5_10,sys_a5_20,sys_a5_40,sys_a5_50,sys_a5_60)");
                    builder.Append(" values(");
                    builder.Append(sClassId).Append(",");
                    // Single quotes are doubled so the text stays one SQL string literal; for
                    // example, O'Neil is written as 'O''Neil'.
                    builder.Append("'").Append(msClass.className.Replace("'", "''")).Append("',");
                    builder.Append("'").Append(msClass.classDesc.Replace("'", "''")).Append("',");
                    builder.Append("'").Append(sClassOrder.Replace("'", "''")).Append("',");
                    builder.Append("'0'");
                    builder.Append(")");
                    lstSql.Add(builder.ToString());
                    builder.Remove(0, builder.ToString().Length);

                    MsUser msUser = msClass.relUser; // 班级所属教师信息
                    if (msUser != null && !string.IsNullOrEmpty(msUser.userIds))
                    {
                        // For each user the link delete comes before the insert, so a user linked
                        // to other classes ends up linked only to this new one. With userIds "5,8"
                        // the list gains a delete/insert pair for 5, then one for 8.
                        string[] arrUserId = CheckIds(msUser.userIds).Split(',');
                        foreach (string sUserId in arrUserId)
                        {
                            lstSql.Add("delete from sys_r8 where sys_r8_10 =" + sUserId);
                            builder.Append("insert into sys_r8(sys_r8_10,sys_r8_20)");
                            builder.Append(" values(");
                            builder.Append("'").Append(sUserId).Append("',");
                            builder.Append("'").Append(sClassId).Append("'");
                            builder.Append(")");
                            lstSql.Add(builder.ToString());
                            builder.Remove(0, builder.ToString().Length);
                        }
                    }

                    MsOrgan msOrgan = msClass.relOrgan; // 班级所属学校信息
                    // The organ link is written only when an organ id is given; without it, no
                    // organ-based listing will return the class.
                    if (msOrgan != null && !string.IsNullOrEmpty(msOrgan.organId))
                    {
                        builder.Append("insert into sys_r7(sys_r7_10,sys_r7_20)");
                        builder.Append(" values(");
                        builder.Append("'").Append(CheckIds(msOrgan.organId)).Append("',");
                        builder.Append("'").Append(sClassId).Append("'");
                        builder.Append(")");
                        lstSql.Add(builder.ToString());
                        builder.Remove(0, builder.ToString().Length);
                    }

                    // Only a positive count from ExecuteNonQuery counts as success; a zero count
                    // yields resultNum "-1".
                    int iRes = DataAccessor.ExecuteNonQuery(lstSql);
                    if (iRes > 0)
                    {
                        msResult.resultBool = true;
                        msResult.resultNum = sClassId;
                        msResult.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "保存失败！";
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
        /// Rewrites the name, description and order of an existing class and rebuilds its links.
        /// All sys_r8 rows for the class are removed first, so a null relUser or empty userIds
        /// leaves the class with no users. A null relOrgan leaves its sys_r7 link as it was.
        /// Exceptions are reported as resultNum "-990".
        /// </summary>
        public MsResult Update(MsClass msClass)
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                if (msClass != null)
                {
                    List<string> lstSql = new List<string>();
                    StringBuilder builder = new StringBuilder();
                    string sClassOrder = msClass.classOrder;
                    if (string.IsNullOrEmpty(sClassOrder)) // 如果没有排序码，则使用id值
                    {
                        sClassOrder = DataUtils.GetMaxId("sys_a5", "sys_a5_50").ToString();
                    }
                    builder.Append("update sys_a5 set ");
                    builder.Append(" sys_a5_20='").Append(msClass.className.Replace("'", "''")).Append("',");
                    builder.Append(" sys_a5_40='").Append(msClass.classDesc.Replace("'", "''")).Append("',");
                    builder.Append(" sys_a5_50='").Append(sClassOrder.Replace("'", "''")).Append("'");
                    // The row is matched on sys_a5_10 alone, so a soft-deleted class is rewritten
                    // too.
                    builder.Append(" where sys_a5_10=").Append(CheckIds(msClass.classId));
                    lstSql.Add(builder.ToString());
                    builder.Remove(0, builder.ToString().Length);

                    MsUser msUser = msClass.relUser; // 班级所属教师信息
                    builder.Append("delete from sys_r8 ");
                    builder.Append(" where sys_r8_20 =").Append(msClass.classId);
                    lstSql.Add(builder.ToString());
                    builder.Remove(0, builder.ToString().Length);
                    if (msUser != null && !string.IsNullOrEmpty(msUser.userIds))
                    {
                        // Before re-linking, any links these users have to other classes are
                        // dropped, so each listed user ends up in this class alone. For example,
                        // userIds "5,8" removes every sys_r8 row for users 5 and 8, then inserts
                        // (5, class) and (8, class).
                        builder.Append("delete from sys_r8 where sys_r8_10 in (").Append(CheckIds(msUser.userIds)).Append(")");
                        lstSql.Add(builder.ToString());
                        builder.Remove(0, builder.ToString().Length);
                        string[] arrUserId = msUser.userIds.Split(',');
                        foreach (string sUserId in arrUserId)
                        {
                            builder.Append("insert into sys_r8(sys_r8_10,sys_r8_20)");
                            builder.Append(" values(");
                            builder.Append("'").Append(sUserId).Append("',");
                            builder.Append("'").Append(msClass.classId).Append("'");
                            builder.Append(")");
                            lstSql.Add(builder.ToString());
                            builder.Remove(0, builder.ToString().Length);
                        }
                    }

                    MsOrgan msOrgan = msClass.relOrgan; // 班级所属学校信息
                    if (msOrgan != null && !string.IsNullOrEmpty(msOrgan.organId))
                    {
                        // The old organ link is deleted before the new one is inserted, so this
                        // path leaves exactly one sys_r7 row for the class.
                        builder.Append("delete from sys_r7 where sys_r7_20=").Append(msClass.classId);
                        lstSql.Add(builder.ToString());
                        builder.Remove(0, builder.ToString().Length);
                        builder.Append("insert into sys_r7(sys_r7_10,sys_r7_20)");
                        builder.Append(" values(");
                        builder.Append("'").Append(CheckIds(msOrgan.organId)).Append("',");
                        builder.Append("'").Append(msClass.classId).Append("'");
                        builder.Append(")");
                        lstSql.Add(builder.ToString());
                        builder.Remove(0, builder.ToString().Length);
                    }

                    int iRes = DataAccessor.ExecuteNonQuery(lstSql);
                    if (iRes > 0)
                    {
                        msResult.resultBool = true;
                        msResult.resultNum = msClass.classId;
                        msResult.resultMsg = "更新成功！";
                    }
                    else
                    {
                        msResult.resultBool = false;
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "更新失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Soft-deletes the class by setting sys_a5_60 to '1' and removes all of its user and organ
        /// links. After this, listings that require '0' no longer return it, but GetClassesXMLByIds
        /// still does. Success gives resultNum "1", a zero affected count gives "-1", and an
        /// exception gives "-990".
        /// </summary>
        public MsResult Delete(string sClassId)
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                List<string> lstSql = new List<string>();
                // A malformed id makes CheckIds throw here, before any statement runs, and the
                // catch turns it into resultNum "-990".
                string strSql = "update sys_a5 set sys_a5_60='1' where sys_a5_10=" + CheckIds(sClassId);
                lstSql.Add(strSql);

                strSql = "DELETE FROM SYS_R8 WHERE SYS_R8_20=" + sClassId;
                lstSql.Add(strSql);

                strSql = "DELETE FROM SYS_R7 WHERE SYS_R7_20=" + sClassId;
                lstSql.Add(strSql);

                int iRes = DataAccessor.ExecuteNonQuery(lstSql);
                if (iRes > 0)
                {
                    msResult.resultBool = true;
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultBool = false;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        public string GetClassXMLByName(string queryName, string sMatchType)
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds XML for the classes whose ids appear in sClassIds, ordered by sys_a5_50 and with
        /// no sys_a5_60 filter, so soft-deleted classes are included. Each row becomes a CLASSE
        /// element holding ID and a NAME wrapped in CDATA, so characters in names need no escaping.
        /// When no rows match, only the empty CLASSES wrapper is returned.
        /// </summary>
        public string GetClassesXMLByIds(string sClassIds)
        {
            StringBuilder builder = new StringBuilder();
            StringBuilder builderSql = new StringBuilder();
            builderSql.Append(" SELECT SYS_A5_10 AS CLASSID,SYS_A5_20 AS CLASSNAME FROM SYS_A5 ");
            builderSql.Append(" WHERE SYS_A5_10 IN (").Append(CheckIds(sClassIds)).Append(") ");
            builderSql.Append(" ORDER BY SYS_A5_50 ASC ");
            using (IDataReader dr = DataAccessor.ExecuteReader(builderSql.ToString()))
            {
                builder.Append("<CLASSES>");
                while (dr.Read())
                {
                    builder.Append("<CLASSE>");
                    builder.Append("<ID>").Append(dr["CLASSID"].ToString()).Append("</ID>");
                    builder.Append("<NAME><![CDATA[").Append(dr["CLASSNAME"].ToString()).Append("]]></NAME>");
                    builder.Append("</CLASSE>");
                }
                builder.Append("</CLASSES>");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns the same XML shape as GetClassesXMLByIds, for classes linked to sOrganId in
        /// sys_r7. sRange picks deleted or undeleted classes, and sFilterId lists class ids to
        /// leave out.
        /// </summary>
        public string GetAllClassByOrganId(string sOrganId, string sRange, string sFilterId)
        {
            StringBuilder builder = new StringBuilder();
            string sFilter = string.Empty;
            // With sRange "1" the filter becomes SYS_A5_60='1' and the fixed undeleted condition
            // below is skipped. With "0" the undeleted condition appears twice, which changes
            // nothing. Any other value adds no filter here and leaves only undeleted classes.
            if (sRange == "0" || sRange == "1")
            {
                sFilter = " AND SYS_A5_60='" + sRange + "' ";
            }
            if (!string.IsNullOrEmpty(sFilterId))
            {
                // The branches differ only in assigning versus appending, and both produce the
                // same text. For example, sRange "" with sFilterId "4,7" gives AND SYS_A5_10 NOT
                // IN(4,7).
                if (string.IsNullOrEmpty(sFilter))
                {
                    sFilter = " AND SYS_A5_10 NOT IN(" + CheckIds(sFilterId) + ") ";
                }
                else
                {
                    sFilter += " AND SYS_A5_10 NOT IN(" + CheckIds(sFilterId) + ") ";
                }
            }
            StringBuilder builderSql = new StringBuilder();
            builderSql.Append(" SELECT SYS_A5_10 AS CLASSID,SYS_A5_20 AS CLASSNAME FROM SYS_A5 WHERE SYS_A5_10 IN ");
            builderSql.Append(" (SELECT SYS_R7_20 FROM SYS_R7 WHERE SYS_R7_10=").Append(CheckIds(sOrganId)).Append(")");
            builderSql.Append(sRange == "1" ? " " : " AND SYS_A5_60='0' ").Append(sFilter); // 除非查询已删除的班级，否则必须是未删除的班级
            builderSql.Append(" ORDER BY SYS_A5_50 ASC ");
            using (IDataReader dr = DataAccessor.ExecuteReader(builderSql.ToString()))
            {
                builder.Append("<CLASSES>");
                while (dr.Read())
                {
                    builder.Append("<CLASSE>");
                    builder.Append("<ID>").Append(dr["CLASSID"].ToString()).Append("</ID>");
                    builder.Append("<NAME><![CDATA[").Append(dr["CLASSNAME"].ToString()).Append("]]></NAME>");
                    builder.Append("</CLASSE>");
                }
                builder.Append("</CLASSES>");
            }
            return builder.ToString();
        }
        #endregion

        /// <summary>
        /// Returns ids unchanged when it is null, empty, or a comma-separated list of integers,
        /// each optionally negative and with optional spaces around it, such as " 3, -15 ,7".
        /// Anything else, such as "3;4" or "a", throws ArgumentException. Null and empty pass
        /// through, so callers must handle those cases themselves.
        /// </summary>
        private static string CheckIds(string ids)
        {
            if (!string.IsNullOrEmpty(ids) && !Regex.IsMatch(ids, @"^\s*-?\d+\s*(,\s*-?\d+\s*)*$"))
            {
                throw new ArgumentException("Invalid id list.");
            }
            return ids;
        }
    }
}
