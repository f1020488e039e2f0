/*
 * Persists and reads attachment records in the ATT_B1 table by building SQL text and running it
 * through DataAccessor. SaveAttachData inserts when the entity has no recId and updates otherwise,
 * adding audit columns from SessionExt.GetSysFieldSQL on insert only. GetAttaches and
 * GetAttachObject map reader rows back onto MsAttach, and DeleteAttach removes one row by id. The
 * write methods report outcomes through MsResult codes instead of throwing, while the read methods
 * let exceptions reach the caller. String values are embedded inside single quotes after their
 * quotes are doubled, either through EscapeSql or an inline Replace.
 */
using System;
using System.Web;
using System.Text;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.Common
{
    /// <summary>
    /// Implements IAttach against ATT_B1 and keeps no fields, so each call is independent of the
    /// others.
    /// </summary>
    public class AttachSQL : IAttach
    {
        /// <summary>
        /// 保存附件数据
        /// </summary>
        /// <param name="msAttach">附件实体</param>
        /// <returns>保存结果</returns>
        public MsResult SaveAttachData(MsAttach msAttach)
        {
            MsResult msResult = new MsResult();

            // A null entity returns -999 without touching the database.
            if (null == msAttach)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                // Index 0 holds the audit column list and index 1 the matching value list, and
                // both are spliced only into the INSERT.
                string[] objSysField = SessionExt.GetSysFieldSQL("ATT_B1");
                // The next id for ATT_B1_10 comes from DataUtils.GetMaxId and is used only by the
                // insert branch and as the returned id for a new row.
                int attachRecId = DataUtils.GetMaxId("ATT_B1", "ATT_B1_10");
                StringBuilder strSql = new StringBuilder();
                // A null or empty recId means a new record, and any other value targets the
                // existing row whose ATT_B1_10 equals it.
                if (string.IsNullOrEmpty(msAttach.recId))
                {
                    strSql.Append("INSERT INTO ATT_B1 (ATT_B1_10,ATT_B1_20,ATT_B1_30,ATT_B1_40,ATT_B1_50,ATT_B1_60,ATT_B1_70,ATT_B1_80,ATT_B1_90,ATT_B1_100,");
                    strSql.Append(objSysField[0]).Append(") VALUES (");
                    strSql.Append("'").Append(attachRecId.ToString()).Append("',");
                    strSql.Append("'").Append(EscapeSql(msAttach.attachType)).Append("',");
                    strSql.Append("'").Append(EscapeSql(msAttach.actRecId)).Append("',");
                    // folderPath, fileName, keyWord, attachDesc, str80, str90 and str100 call
                    // Replace directly, so each must be non-null; a null one throws, and the catch
                    // turns that into -990.
                    strSql.Append("'").Append(msAttach.folderPath.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msAttach.fileName.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msAttach.keyWord.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msAttach.attachDesc.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msAttach.str80.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msAttach.str90.Replace("'", "''")).Append("',");
                    strSql.Append("'").Append(msAttach.str100.Replace("'", "''")).Append("',");
                    strSql.Append(objSysField[1]).Append(")");
                }
                else
                {
                    strSql.Append("UPDATE ATT_B1 SET ");
                    strSql.Append(" ATT_B1_20='").Append(EscapeSql(msAttach.attachType)).Append("',");
                    strSql.Append(" ATT_B1_30='").Append(EscapeSql(msAttach.actRecId)).Append("',");
                    strSql.Append(" ATT_B1_40='").Append(msAttach.folderPath.Replace("'", "''")).Append("',");
                    strSql.Append(" ATT_B1_50='").Append(msAttach.fileName.Replace("'", "''")).Append("',");
                    strSql.Append(" ATT_B1_60='").Append(msAttach.keyWord.Replace("'", "''")).Append("',");
                    strSql.Append(" ATT_B1_70='").Append(msAttach.attachDesc.Replace("'", "''")).Append("', ");
                    strSql.Append(" ATT_B1_80='").Append(msAttach.str80.Replace("'", "''")).Append("', ");
                    strSql.Append(" ATT_B1_90='").Append(msAttach.str90.Replace("'", "''")).Append("', ");
                    strSql.Append(" ATT_B1_100='").Append(msAttach.str100.Replace("'", "''")).Append("' ");
                    // The WHERE clause limits the update to the row whose id equals recId; when
                    // none matches, zero rows are affected and -1 is returned.
                    strSql.Append(" WHERE ATT_B1_10='").Append(EscapeSql(msAttach.recId)).Append("'");
                }

                int rowsAffected = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (rowsAffected > 0)
                {
                    // On success resultNum carries the record id rather than a status code, e.g. a
                    // new id 57 gives "57" and an update of recId "12" gives "12".
                    msResult.resultNum = string.IsNullOrEmpty(msAttach.recId) ? attachRecId.ToString() : msAttach.recId;
                    msResult.resultMsg = "上传成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                // Any database or building error is reported as -990 with the exception message
                // instead of propagating.
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 取得附件列表
        /// </summary>
        /// <param name="msQuery">查询条件</param>
        /// <returns>附件列表</returns>
        public List<MsAttach> GetAttaches(MsAttach msQuery)
        {
            try
            {
                List<MsAttach> attachList = new List<MsAttach>();
                SysRightInterface sysRight = new SysRightInterface();

                // Starting from 1=1 lets optional conditions be appended with AND whether or not a
                // query text is present.
                string strCondition = " 1=1 ";
                if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
                {
                    // queryText is a caller-written condition that uses $$name$$ placeholders for
                    // column names, e.g. "$$actRecId$$='5'" becomes "ATT_B1_30='5'"; the rest of
                    // the text goes into the WHERE clause as given.
                    string strTemp = msQuery.queryText;
                    strTemp = strTemp.Replace("$$attachType$$", "ATT_B1_20");
                    strTemp = strTemp.Replace("$$actRecId$$", "ATT_B1_30");
                    strTemp = strTemp.Replace("$$keyWord$$", "ATT_B1_60");
                    strTemp = strTemp.Replace("$$attachDesc$$", "ATT_B1_70");
                    strCondition = strCondition + "AND " + strTemp;
                }

                // This needs a web request with a session, and the login user read here is passed
                // to the data-right lookup.
                LoginUser loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                var strMenuRight = string.Empty;
                // Data-right filtering applies only when a menu id other than "0" is given, and an
                // empty right string adds no condition.
                if (null != msQuery && !string.IsNullOrEmpty(msQuery.menuId) && !msQuery.menuId.Equals("0"))
                {
                    strMenuRight = sysRight.SysMenuDataRight(loginInfo, msQuery.menuId, "1"); //附件的 数据权限
                }

                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT ATT_B1_10, ATT_B1_20, ATT_B1_30, ATT_B1_40, ATT_B1_50, ATT_B1_60, ATT_B1_70, ");
                strSql.Append(" ATT_B1_80, ATT_B1_90, ATT_B1_100, U.SYS_A1_40 AS userName,D.SYS_A2_20 AS deptName ");
                strSql.Append(" FROM ATT_B1");
                // LEFT JOINs keep attachments whose ATT_B1_90 or ATT_B1_100 matches no user or
                // department; userName and deptName then come back as DBNull, which ToString turns
                // into empty strings.
                strSql.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ATT_B1_90 ");
                strSql.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ATT_B1_100 ");
                strSql.Append(" WHERE" ).Append(strCondition);
                if (!string.IsNullOrEmpty(strMenuRight))
                {
                    strSql.Append(" AND ").Append(strMenuRight);
                }

                using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
                {
                    while (dr.Read())
                    {
                        var attach = new MsAttach();
                        attach.recId = dr["ATT_B1_10"].ToString();
                        attach.attachType = dr["ATT_B1_20"].ToString();
                        attach.actRecId = dr["ATT_B1_30"].ToString();
                        attach.folderPath = dr["ATT_B1_40"].ToString();
						attach.fileName = dr["ATT_B1_50"].ToString();
						attach.keyWord = dr["ATT_B1_60"].ToString();
						attach.attachDesc = dr["ATT_B1_70"].ToString();
						attach.str80 = dr["ATT_B1_80"].ToString();
						attach.str90 = dr["ATT_B1_90"].ToString();
                        // baseMeno1 and baseMeno2 carry the joined user and department names for
                        // display alongside the raw ids in str90 and str100.
                        attach.baseMeno1 = dr["userName"].ToString();
                        attach.str100 = dr["ATT_B1_100"].ToString();
                        attach.baseMeno2 = dr["deptName"].ToString();
                        if (!string.IsNullOrEmpty(attach.folderPath))
                        {
                            // baseMeno10 gets the text after the last dot of folderPath with a dot
                            // in front, e.g. "docs/a.b.pdf" gives ".pdf"; a path with no dot gives
                            // "." followed by the whole path.
                            attach.baseMeno10 = "." + attach.folderPath.Split('.').Last();
                        }
                        attachList.Add(attach);
                        attach = null;
                    }
                    dr.Close();
                    dr.Dispose();
                }
                return attachList;
            }
            catch (Exception ex)
            {
                // Failures reach the caller as exceptions; no partial or empty list is returned.
                throw ex;
            }
        }

        /// <summary>
        /// 取得附件对象
        /// </summary>
        /// <param name="attachRecId">附件Id</param>
        /// <returns>指定的附件对象</returns>
        public MsAttach GetAttachObject(string attachRecId)
        {
            try
            {
                MsAttach attach = null;
                // A null or empty id returns null without querying.
                if (string.IsNullOrEmpty(attachRecId)) return attach;

                string strSql = "SELECT * FROM ATT_B1 WHERE ATT_B1_10='" + EscapeSql(attachRecId) + "'";
                using (IDataReader idr = DataAccessor.ExecuteReader(strSql))
                {
                    // Only the first matching row is mapped, and only its first seven columns;
                    // when no row matches, null is returned.
                    if (idr.Read())
                    {
                        attach = new MsAttach();
                        attach.recId = idr["ATT_B1_10"].ToString();
                        attach.attachType = idr["ATT_B1_20"].ToString();
                        attach.actRecId = idr["ATT_B1_30"].ToString();
						attach.folderPath = idr["ATT_B1_40"].ToString();
						attach.fileName = idr["ATT_B1_50"].ToString();
						attach.keyWord = idr["ATT_B1_60"].ToString();
						attach.attachDesc = idr["ATT_B1_70"].ToString();
					}
                }
                return attach;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除指定附件
        /// </summary>
        /// <param name="attachRecId">附件Id</param>
        /// <returns>删除结果</returns>
        public MsResult DeleteAttach(string attachRecId)
        {
            MsResult msResult = new MsResult();
            // A null or empty id returns -999 before any SQL is built.
            if (string.IsNullOrEmpty(attachRecId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {
                string strSql = "DELETE FROM ATT_B1 WHERE ATT_B1_10='" + EscapeSql(attachRecId) + "'";

                int rowsAffected = DataAccessor.ExecuteNonQuery(strSql);
                if (rowsAffected > 0)
                {
                    // Here resultNum "1" signals success, unlike SaveAttachData, which returns the
                    // record id.
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null passes
        /// through as null, which StringBuilder.Append and string concatenation both write as
        /// nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
