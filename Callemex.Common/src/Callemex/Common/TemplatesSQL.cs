/*
 * Stores message templates as rows of INP_A2 using SQL strings built by hand and run through
 * DataAccessor. Add and Update stamp each row with the user from the LogUserInfo session entry and
 * a timestamp from DateLib. The reads join SYS_A1 for the creator's name, and the read by type
 * also joins BAS_A1 for the type name. Writes report through MsResult: resultNum holds an id or
 * "1" on success, "-1" when no row changed, and "-990" with the exception text when the statement
 * throws. Every free-text field passes through EscapeSql before it goes inside quotes.
 */
using System;
using System.Web;
using System.Text;
using System.Data;
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;

namespace Callemex.Common
{
    /// <summary>
    /// Keeps no state between calls: each method builds, runs and drops its own SQL, so the methods
    /// may be called in any order.
    /// </summary>
    public class TemplatesSQL : ITemplates
    {
        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="msTemplate">模板对象</param>
        /// <returns>保存结果</returns>
        public MsResult Add(MsTemplate msTemplate)
        {
            MsResult msResult = new MsResult();
            LoginUser loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // GetSysFieldSQL returns a pair. Element 0 is appended to the column list and element
            // 1 to the VALUES list, so the two must name the same columns in the same order.
            string[] objSysField = SessionExt.GetSysFieldSQL("INP_A2");
            // The id from DataUtils.GetMaxId becomes the new key INP_A2_10 and, on success, the
            // resultNum returned to the caller.
            int templateId = DataUtils.GetMaxId("INP_A2", "INP_A2_10");
            // The timestamp is written back into the caller's msTemplate, so after the call that
            // object holds the createDate that was stored.
            msTemplate.createDate = DateLib.GetSysCurDateTime(FormatType.second);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO INP_A2(INP_A2_10,INP_A2_20,INP_A2_30,INP_A2_40,INP_A2_50,INP_A2_60,");
            strSql.Append(objSysField[0]).Append(" )");
            strSql.Append(" VALUES (");
            strSql.Append("'").Append(templateId).Append("',");
            strSql.Append("'").Append(EscapeSql(msTemplate.tempName)).Append("',");
            strSql.Append("'").Append(EscapeSql(msTemplate.tempDesc)).Append("',");
            strSql.Append("'").Append(EscapeSql(msTemplate.tempType)).Append("',");
            strSql.Append("'").Append(loginInfo.UserId).Append("',");
            strSql.Append("'").Append(msTemplate.createDate).Append("',");
            // Element 1 is followed by no quote or comma, so it must carry its own literals; the
            // closing parenthesis comes straight after it.
            strSql.Append(objSysField[1]).Append(")");

            try
            {
                int rowsAffected = DataAccessor.ExecuteNonQuery(strSql.ToString());
                // Zero rows affected is reported as "-1" and not as an exception, so callers must
                // check resultNum rather than rely on the catch.
                if (rowsAffected > 0)
                {
                    msResult.resultNum = templateId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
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
        /// 更新模板
        /// </summary>
        /// <param name="msTemplate">模板对象</param>
        /// <returns>更新结果</returns>
        public MsResult Update(MsTemplate msTemplate)
        {
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                LoginUser loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                // Update overwrites INP_A2_50 and INP_A2_60 with the current user and time, so
                // after an update the row no longer shows who created it or when.
                string createDate = DateLib.GetSysCurDateTime(FormatType.second);

                strSql.Append("UPDATE INP_A2 SET ");
                strSql.Append("INP_A2_20='" + EscapeSql(msTemplate.tempName) + "',");
                strSql.Append("INP_A2_30='" + EscapeSql(msTemplate.tempDesc) + "',");
                strSql.Append("INP_A2_40='" + EscapeSql(msTemplate.tempType) + "',");
                strSql.Append("INP_A2_50='" + loginInfo.UserId + "',");
                strSql.Append("INP_A2_60='" + createDate + "'");
				// The match on INP_A2_10 is textual; a tempId that finds no row gives "-1", not an
				// exception.
				strSql.Append(" WHERE INP_A2_10='" + EscapeSql(msTemplate.tempId) + "'");

                int rowsAffected = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (rowsAffected > 0)
                {
                    // Success returns the caller's tempId, while Delete returns "1".
                    msResult.resultNum = msTemplate.tempId;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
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
        /// 删除指定模板
        /// </summary>
        /// <param name="templateId">模板Id</param>
        /// <returns>删除结果</returns>
        public MsResult Delete(string templateId)
        {
            MsResult msResult = new MsResult();

            try
            {
                // An id with no row deletes nothing, so the result is "-1".
                string strSql = "DELETE INP_A2 WHERE INP_A2_10 = '" + EscapeSql(templateId) + "'";

                int rowsAffected = DataAccessor.ExecuteNonQuery(strSql);
                if (rowsAffected > 0)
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
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }


        /// <summary>
        /// 取得指定模板
        /// </summary>
        /// <param name="templateId">模板Id</param>
        /// <returns>指定的模板对象</returns>
        public MsTemplate GetTemplateById(string templateId)
        {
            // Starts as an empty template, so an id with no row returns this blank object and
            // never null.
            MsTemplate template = new MsTemplate();

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct INP_A2.*,A.SYS_A1_40 AS userName ");
            strSql.Append(" FROM INP_A2 ");
            strSql.Append(" LEFT JOIN SYS_A1 A ON INP_A2.INP_A2_50 = A.SYS_A1_10 ");
            strSql.Append(" WHERE INP_A2_10='").Append(EscapeSql(templateId)).Append("'");

            // There is no try here: a database error reaches the caller, while the write methods
            // turn errors into MsResult.
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // If several rows come back, each one overwrites the fields and the last one wins.
                while (dr.Read())
                {
                    template.tempId = dr["INP_A2_10"].ToString();
                    template.tempName = dr["INP_A2_20"].ToString();
                    template.tempDesc = dr["INP_A2_30"].ToString();
                    template.tempType = dr["INP_A2_40"].ToString();
                    template.createUserId = dr["INP_A2_50"].ToString();
                    template.createDate = dr["INP_A2_60"].ToString();
                    // The left join gives DBNull when the creator has no SYS_A1 row, and its
                    // ToString yields an empty name.
                    template.createUserName = dr["userName"].ToString();
                }
            }
            return template;
        }

        /// <summary>
        /// 取得指定模类型
        /// </summary>
        /// <param name="templateType">模板类型</param>
        /// <returns>模板对象列表</returns>
        public List<MsTemplate> GetTemplateByType(string templateType)
        {
            List<MsTemplate> templateList = new List<MsTemplate>();
            LoginUser loginInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct INP_A2.*,A.BAS_A1_40 AS tempTypeName,B.SYS_A1_40 AS userName ");
            strSql.Append(" FROM INP_A2 ");
            strSql.Append(" LEFT JOIN BAS_A1 A ON INP_A2.INP_A2_40 = A.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON INP_A2.INP_A2_50 = B.SYS_A1_10 ");
            strSql.Append(" WHERE INP_A2_40='").Append(EscapeSql(templateType)).Append("'");
            // Without a session user the filter is left off and every template of the type is
            // returned. With a session user, only rows whose INP_A2_9994 holds that user's id are
            // returned.
            if (null != loginInfo)
            {
                strSql.Append(" AND INP_A2_9994 ='").Append(loginInfo.UserId).Append("'");
            }

            MsTemplate msTemplate = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    // A new object is made for each row, because each one is stored in the list.
                    msTemplate = new MsTemplate();
                    msTemplate.tempId = dr["INP_A2_10"].ToString();
                    msTemplate.tempName = dr["INP_A2_20"].ToString();
                    msTemplate.tempDesc = dr["INP_A2_30"].ToString();
                    msTemplate.tempType = dr["INP_A2_40"].ToString();
                    msTemplate.createUserId = dr["INP_A2_50"].ToString();
                    msTemplate.createDate = dr["INP_A2_60"].ToString();
                    msTemplate.tempTypeName = dr["tempTypeName"].ToString();
                    msTemplate.createUserName = dr["userName"].ToString();

                    templateList.Add(msTemplate);
                }
            }
            loginInfo = null;
            strSql.Clear();
            strSql = null;
            return templateList;
        }

        /// <summary>
        /// Doubles each single quote, so it's becomes it''s and stays inside the surrounding
        /// literal. Null is returned as null, which StringBuilder.Append and string concatenation
        /// both treat as empty, giving ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
