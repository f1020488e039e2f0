/*
 * Reads and writes groups stored as sys_a5 rows, their user links in sys_r8 and their organ links
 * in sys_r7, mapping them to MsClass and MsUser objects or to small XML strings. Every query is
 * built as a SQL string, with values quoted through QuoteSql or QuoteSqlList, and run through
 * DataAccessor. The write methods queue several statements in a list and pass the list to one
 * ExecuteNonQuery call. They report the outcome in an MsResult whose resultNum is the new id or
 * "1" on success, "-1" when no rows were affected, and "-990" when an exception was caught. Delete
 * only sets sys_a5_60 to '1' and drops the links, and most read methods then keep only rows
 * flagged '0'.
 */
using Callemex.Message;
using Callemex.Utils;
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 分组类
    /// </summary>
    public class ClassASE : IClass 
    {

        /// <summary>
        /// 获取所有分组
        /// </summary>
        /// <param name="organId">机构ID</param>
        /// <returns></returns>
        public List<MsClass> GetAllClassByOrganId(string organId)
        {
            // Stays empty, and no query runs, when organId is null or empty.
            List<MsClass> listRet = new List<MsClass>();
            if (!string.IsNullOrEmpty(organId))
            {
                // The WHERE test on a.sys_a5_60 drops sys_r7 rows that have no matching sys_a5
                // row, so the left join yields only existing groups flagged '0', ordered by
                // sys_a5_50.
                string strSql = "select a.sys_a5_10 classId,a.sys_a5_20 className" +
                    " from sys_r7 " +
                    " left join sys_a5 a on a.sys_a5_10=sys_r7_20" +
                    " where a.sys_a5_60='0' and sys_r7_10=" + QuoteSql(organId) + " order by a.sys_a5_50";

                using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
                {
                    while (reader.Read())
                    {
                        MsClass msClass = new MsClass();
                        msClass.classId = reader["classId"].ToString();
                        msClass.className = reader["className"].ToString();
                        listRet.Add(msClass);
                    }
                }
            }
            return listRet;
        }


        /// <summary>
        /// 获取分组实体
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        public MsClass GetClassObj(string classId)
        {
            // Returned even when classId is empty or matches nothing; then its fields keep their
            // defaults and lstUser is not assigned. classId itself is never copied onto the
            // result.
            MsClass msClass = new MsClass();
            if (!string.IsNullOrEmpty(classId))
            {
                string strSql = "select sys_a5_20 name,sys_a5_40 classDesc,sys_a5_50 classOrder from sys_a5 where SYS_A5_60='0' and sys_a5_10=" + QuoteSql(classId);
                using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
                {
                    // If several rows match, the values from the last row read win.
                    while (reader.Read())
                    {
                        msClass.className = reader["name"].ToString();
                        msClass.classDesc = reader["classDesc"].ToString();
                        msClass.classOrder = reader["classOrder"].ToString();
                    }
                }

                List<MsUser> listUser = new List<MsUser>();
                // The filter on a1.sys_a1_90 also removes sys_r8 rows that have no matching sys_a1
                // row, so only users flagged '0' are listed. lstUser is set to this list even when
                // it is empty.
                strSql = "select sys_r8_10,a1.sys_a1_40 from sys_r8 left join sys_a1 a1 on a1.sys_a1_10=sys_r8_10 where a1.sys_a1_90='0' and sys_r8_20=" + QuoteSql(classId);
                using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
                {
                    while (reader.Read())
                    {
                        MsUser user = new MsUser();
                        user.userId = reader["sys_r8_10"].ToString();
                        user.userName = reader["sys_a1_40"].ToString();
                        listUser.Add(user);
                    }
                }
                msClass.lstUser = listUser;
                 
            }
            return msClass;
        }


        /// <summary>
        /// 保存新分组
        /// </summary>
        /// <param name="msClass"></param>
        /// <returns></returns>
        public MsResult AddNew(MsClass msClass)
        {
            // If msClass is null nothing runs, and this result is returned with its default
            // values.
            MsResult ret = new MsResult();
            try
            {
                if (msClass != null)
                {
                    List<string> listSql = new List<string>();
                    StringBuilder sbSql = new StringBuilder();

                    // An empty order falls back to the value DataUtils.GetMaxId reports for
                    // sys_a5_50.
                    string classOrder = msClass.classOrder;
                    if (string.IsNullOrEmpty(classOrder))
                    {
                        classOrder = DataUtils.GetMaxId("sys_a5", "sys_a5_50").ToString();
                    }

                    // The id is taken before any insert and reused in the sys_r8 and sys_r7 rows
                    // below, so all three kinds of rows point at the same group. It is written
                    // into the SQL unquoted.
                    string newId = DataUtils.GetMaxId("sys_a5", "sys_a5_10").ToString();
                    sbSql.Append("insert into sys_a5(sys_a5_10,sys_a5_20,sys_a5_40,sys_a5_50,sys_a5_60)");
                    sbSql.Append(" values(");
                    sbSql.Append(newId).Append(",");
                    // className and classDesc are used without a null check; a null value here
                    // throws, and the catch returns "-990".
                    sbSql.Append("'").Append(msClass.className.Replace("'", "''")).Append("',");
                    sbSql.Append("'").Append(msClass.classDesc.Replace("'", "''")).Append("',");
                    sbSql.Append("'").Append(classOrder.Replace("'", "''")).Append("',");
                    sbSql.Append("'0'");
                    sbSql.Append(")");
                    listSql.Add(sbSql.ToString());
                    // Clears the builder so it can be reused for the next statement.
                    sbSql.Remove(0, sbSql.ToString().Length);

                    MsUser relUser = msClass.relUser;
                    if (relUser != null && !string.IsNullOrEmpty(relUser.userIds))
                    {
                        // Each comma-separated piece becomes one sys_r8 row and is used as split,
                        // without trimming. For "3,8" two rows, ('3', newId) and ('8', newId), are
                        // queued.
                        string[] userIds = relUser.userIds.Split(',');
                        foreach (string userId in userIds)
                        {
                            sbSql.Append("insert into sys_r8(sys_r8_10,sys_r8_20)");
                            sbSql.Append(" values(");
                            sbSql.Append("'").Append(userId.Replace("'", "''")).Append("',");
                            sbSql.Append("'").Append(newId).Append("'");
                            sbSql.Append(")");
                            listSql.Add(sbSql.ToString());
                            sbSql.Remove(0, sbSql.ToString().Length);
                        }
                    }

                    // At most one sys_r7 row is added, and only when an organId is given.
                    MsOrgan relOrgan = msClass.relOrgan;
                    if (relOrgan != null && !string.IsNullOrEmpty(relOrgan.organId))
                    {
                        sbSql.Append("insert into sys_r7(sys_r7_10,sys_r7_20)");
                        sbSql.Append(" values(");
                        sbSql.Append("'").Append(relOrgan.organId.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(newId).Append("'");
                        sbSql.Append(")");
                        listSql.Add(sbSql.ToString());
                        sbSql.Remove(0, sbSql.ToString().Length);
                    }

                    // All queued statements go to DataAccessor in one call, and any positive count
                    // is treated as success.
                    int nRet = DataAccessor.ExecuteNonQuery(listSql);
                    if (nRet > 0)
                    {
                        // On success resultBool is set and resultNum carries the new id.
                        ret.resultBool = true;
                        ret.resultNum = newId;
                        ret.resultMsg = "保存成功！";
                    }
                    else
                    {
                        ret.resultNum = "-1";
                        ret.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from GetMaxId, the string building or DataAccessor ends here;
                // resultBool is not set in this branch.
                ret.resultNum = "-990";
                ret.resultMsg = ex.Message;
            }

            return ret;
        }


        /// <summary>
        /// 更新分组
        /// </summary>
        /// <param name="msClass"></param>
        /// <returns></returns>
        public MsResult Update(MsClass msClass)
        {
            MsResult ret = new MsResult();
            ret.resultBool = false;
            try
            {
                if (msClass != null)
                {
                    List<string> listSql = new List<string>();
                    StringBuilder sbSql = new StringBuilder();

                    // Same fallback as AddNew: an empty order is replaced by the GetMaxId value
                    // for sys_a5_50.
                    string classOrder = msClass.classOrder;
                    if (string.IsNullOrEmpty(classOrder))
                    {
                        classOrder = DataUtils.GetMaxId("sys_a5", "sys_a5_50").ToString();
                    }

                    sbSql.Append("update sys_a5 set ");
                    sbSql.Append(" sys_a5_20='").Append(msClass.className.Replace("'", "''")).Append("',");
                    sbSql.Append(" sys_a5_40='").Append(msClass.classDesc.Replace("'", "''")).Append("',");
                    sbSql.Append(" sys_a5_50='").Append(classOrder.Replace("'", "''")).Append("'");
                    // The sys_a5_60 flag is neither tested nor changed, so a row already marked
                    // '1' by Delete is still updated.
                    sbSql.Append(" where sys_a5_10=").Append(QuoteSql(msClass.classId));
                    listSql.Add(sbSql.ToString());
                    sbSql.Remove(0, sbSql.ToString().Length);

                    MsUser relUser = msClass.relUser;
                    // Every existing user link of this group is queued for deletion even when
                    // relUser is null, so passing no users clears the group's membership.
                    sbSql.Append("delete from sys_r8 ");
                    sbSql.Append(" where sys_r8_20 =").Append(QuoteSql(msClass.classId));
                    listSql.Add(sbSql.ToString());
                    sbSql.Remove(0, sbSql.ToString().Length);

                    if (relUser != null)
                    {
                        if (!string.IsNullOrEmpty(relUser.userIds))
                        {
                            // Also removes the listed users' links to any other group, so after
                            // this call each listed user belongs only to this group. Example with
                            // userIds "7,9" and classId "12": the links of group 12 are deleted,
                            // then the links of users '7' and '9' are deleted, then ('7','12') and
                            // ('9','12') are inserted.
                            sbSql.Append("delete from sys_r8 where sys_r8_10 in (").Append(QuoteSqlList(relUser.userIds)).Append(")");
                            listSql.Add(sbSql.ToString());
                            sbSql.Remove(0, sbSql.ToString().Length);

                            string[] userIds = relUser.userIds.Split(',');
                            foreach (string userId in userIds)
                            {
                                sbSql.Append("insert into sys_r8(sys_r8_10,sys_r8_20)");
                                sbSql.Append(" values(");
                                sbSql.Append("'").Append(userId.Replace("'", "''")).Append("',");
                                sbSql.Append(QuoteSql(msClass.classId));
                                sbSql.Append(")");
                                listSql.Add(sbSql.ToString());
                                sbSql.Remove(0, sbSql.ToString().Length);
                            }
                        }
                    }

                    MsOrgan relOrgan = msClass.relOrgan;
                    // When no organId is given the existing sys_r7 link is left as it is;
                    // otherwise it is replaced by a delete followed by an insert.
                    if (relOrgan != null && !string.IsNullOrEmpty(relOrgan.organId))
                    {
                        sbSql.Append("delete from sys_r7 where sys_r7_20=").Append(QuoteSql(msClass.classId));
                        listSql.Add(sbSql.ToString());
                        sbSql.Remove(0, sbSql.ToString().Length);

                        sbSql.Append("insert into sys_r7(sys_r7_10,sys_r7_20)");
                        sbSql.Append(" values(");
                        sbSql.Append("'").Append(relOrgan.organId.Replace("'", "''")).Append("',");
                        sbSql.Append(QuoteSql(msClass.classId));
                        sbSql.Append(")");
                        listSql.Add(sbSql.ToString());
                        sbSql.Remove(0, sbSql.ToString().Length);
                    }

                    int nRet = DataAccessor.ExecuteNonQuery(listSql);
                    if (nRet > 0)
                    {
                        // Success reports "1" here rather than an id, unlike AddNew.
                        ret.resultNum = "1";
                        ret.resultBool = true;
                        ret.resultMsg = "更新成功！";
                    }
                    else
                    {
                        ret.resultNum = "-1";
                        ret.resultBool = false;
                        ret.resultMsg = "更新失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                ret.resultNum = "-990";
                ret.resultBool = false;
                ret.resultMsg = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// 删除分组
        /// </summary>
        /// <param name="sClassId"></param>
        /// <returns></returns>
        public MsResult Delete(string sClassId)
        {
            MsResult ret = new MsResult();
            try
            {

                List<string> listSql = new List<string>();
                // The sys_a5 row is kept and only flagged '1', which the readers' '0' filters then
                // exclude. Its sys_r8 user links and sys_r7 organ link are removed outright.
                string strSql = "update sys_a5 set sys_a5_60='1' where sys_a5_10=" + QuoteSql(sClassId);
                listSql.Add(strSql);

                strSql = "DELETE FROM SYS_R8 WHERE SYS_R8_20=" + QuoteSql(sClassId);
                listSql.Add(strSql);

                strSql = "DELETE FROM SYS_R7 WHERE SYS_R7_20=" + QuoteSql(sClassId);
                listSql.Add(strSql);

                // The group is not checked for existence first; success depends on the single
                // count DataAccessor returns for all three statements.
                int nRet = DataAccessor.ExecuteNonQuery(listSql);
                if (nRet > 0)
                {
                    ret.resultBool = true;
                    ret.resultNum = "1";
                    ret.resultMsg = "删除成功！";
                }
                else
                {
                    ret.resultBool = false;
                    ret.resultNum = "-1";
                    ret.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                ret.resultBool = false;
                ret.resultNum = "-990";
                ret.resultMsg = ex.Message;
            }

            return ret;
        }


        /// <summary>
        /// 通过分组名称或分组名称首字母获取分组信息XML
        /// </summary>
        /// <param name="queryName">分组名称或首字母</param>
        /// <param name="sMatchType">0：完全匹配 与 首字符匹配；1：模糊匹配，find in set</param>
        /// <returns></returns>
        public string GetClassXMLByName(string queryName, string sMatchType)
        { 
            return string.Empty;
        }

        /// <summary>
        /// 通过分组ID获取分组XML
        /// </summary>
        /// <param name="sClassIds">以逗号隔开,形如id1,id2</param>
        /// <returns></returns>
        public string GetClassesXMLByIds(string sClassIds)
        {
            StringBuilder sbRet = new StringBuilder();

            StringBuilder sbSql = new StringBuilder();
            // Unlike the other readers, this query has no sys_a5_60 filter, so groups flagged by
            // Delete are still returned.
            sbSql.Append(" SELECT SYS_A5_10 AS CLASSID,SYS_A5_20 AS CLASSNAME FROM SYS_A5 ");
            // QuoteSqlList turns "3, 5" into '3','5'; a null or empty list becomes '' and matches
            // only an empty id.
            sbSql.Append(" WHERE SYS_A5_10 IN (").Append(QuoteSqlList(sClassIds)).Append(") ");
            sbSql.Append(" ORDER BY SYS_A5_50 ASC ");
            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // The root element is written even when no rows match, giving
                // "<CLASSES></CLASSES>". Each row becomes a CLASSE element with its name inside
                // CDATA.
                sbRet.Append("<CLASSES>");
                while (reader.Read())
                {
                    sbRet.Append("<CLASSE>");
                    sbRet.Append("<ID>").Append(reader["CLASSID"].ToString()).Append("</ID>");
                    sbRet.Append("<NAME><![CDATA[").Append(reader["CLASSNAME"].ToString()).Append("]]></NAME>");
                    sbRet.Append("</CLASSE>");
                }
                sbRet.Append("</CLASSES>");
            }

            return sbRet.ToString();
        }


        /// <summary>
        /// Returns the groups linked to sOrganId through sys_r7, in the same CLASSES XML shape as
        /// GetClassesXMLByIds. sRange selects the sys_a5_60 values: "1" lists only groups flagged
        /// '1', while "0" or any other value lists only groups flagged '0'. sFilterId is a
        /// comma-separated list of group ids to leave out.
        /// </summary>
        public string GetAllClassByOrganId(string sOrganId, string sRange, string sFilterId)
        {
            StringBuilder sbRet = new StringBuilder();

            string strConditon = string.Empty;
            // Only "0" or "1" adds a flag filter. Without "1", only groups flagged '0' are listed.
            if (sRange == "0" || sRange == "1")
            {
                strConditon = " AND SYS_A5_60='" + sRange + "' ";
            }

            // Both branches append the same exclusion clause. Example: sRange "1" and sFilterId
            // "4,5" give the tail AND SYS_A5_60='1' AND SYS_A5_10 NOT IN('4','5').
            if (!string.IsNullOrEmpty(sFilterId))
            {
                if (string.IsNullOrEmpty(strConditon))
                {
                    strConditon = " AND SYS_A5_10 NOT IN(" + QuoteSqlList(sFilterId) + ") ";
                }
                else
                {
                    strConditon += " AND SYS_A5_10 NOT IN(" + QuoteSqlList(sFilterId) + ") ";
                }
            }


            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A5_10 AS CLASSID,SYS_A5_20 AS CLASSNAME FROM SYS_A5 WHERE SYS_A5_10 IN ");
            sbSql.Append(" (SELECT SYS_R7_20 FROM SYS_R7 WHERE SYS_R7_10=").Append(QuoteSql(sOrganId)).Append(")");
            // With sRange "1" the default '0' filter is skipped, so it does not contradict the '1'
            // condition in strConditon; with "0" the same test appears twice.
            sbSql.Append(sRange == "1" ? string.Empty : " AND SYS_A5_60='0' ").Append(strConditon);
            sbSql.Append(" ORDER BY SYS_A5_50 ASC ");
            using (IDataReader reader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                sbRet.Append("<CLASSES>");
                while (reader.Read())
                {
                    sbRet.Append("<CLASSE>");
                    sbRet.Append("<ID>").Append(reader["CLASSID"].ToString()).Append("</ID>");
                    sbRet.Append("<NAME><![CDATA[").Append(reader["CLASSNAME"].ToString()).Append("]]></NAME>");
                    sbRet.Append("</CLASSE>");
                }
                sbRet.Append("</CLASSES>");
            }
            return sbRet.ToString();
        }

        /// <summary>
        /// Wraps a value in single quotes and doubles any quote inside it, so O'Neil becomes
        /// 'O''Neil'; null becomes ''.
        /// </summary>
        private static string QuoteSql(string value)
        {
            return "'" + (value == null ? string.Empty : value.Replace("'", "''")) + "'";
        }

        /// <summary>
        /// Splits on commas, trims each piece and quotes it with QuoteSql, so " 1,2 " gives
        /// '1','2'. A null or empty input yields '', and a trailing comma adds an extra '' item.
        /// </summary>
        private static string QuoteSqlList(string values)
        {
            string[] items = (values ?? string.Empty).Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = QuoteSql(items[i].Trim());
            }
            return string.Join(",", items);
        }


    }
}
