/*
 * Saves, replaces, deletes and reads the query conditions kept in DIC_F1 for a template, whose id
 * is column DIC_F1_20, and checks template names in INP_A2 for duplicates. Add builds one INSERT
 * per condition and sends them together. Update calls Add first and only then deletes that
 * template's older rows, using an id read before the insert to tell old rows from new.
 * GetQueryByTemplateId reads rows back with a query type name and a user name joined in. Results
 * use resultNum strings, except ValidateRepeatName, which sets resultBool and inum.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.Common
{
    /// <summary>
    /// 类名：QueryASE
    /// 描述：常用查询BLL
    /// 创建时间：2012-02-27 10:28
    /// 版本：V1.00
    /// </summary>	
    public class QueryASE : IQuery
    {
        /// <summary>
        /// The session user, system field SQL, timestamp and start id are read before the null
        /// check and outside any try. They run even for a null list, and their exceptions reach the
        /// caller. A null list gives resultNum 0, while a non-null empty list is passed on as an
        /// empty batch.
        /// </summary>
        public MsResult Add(List<MsCommonQuery> msQueryList)
        {
            MsResult results = new MsResult();
            LoginUser user = Callemex.Utils.Common.MsLoginUser;
            string[] tSysFieldSQL = SessionExt.GetSysFieldSQL("DIC_F1");
            string sysDatetime = DateLib.GetSysCurDateTime(FormatType.stamp);//以整型为准，方便传输数据
            // Ids are assigned locally from this start value: with a start of 10 and three
            // conditions, the rows get 10, 11 and 12.
            int iId = DataUtils.GetMaxId("DIC_F1", "DIC_F1_10");
            List<string> sqlList = new List<string>();
            if (msQueryList != null)
            {
                StringBuilder strSql = null;
                MsCommonQuery mdQuery = new MsCommonQuery();
                for (int i = 0; i < msQueryList.Count; i++)
                {
                    mdQuery = msQueryList[i];
                    strSql = new StringBuilder();
                    if (i != 0)//增加maxid，以免重复
                    {
                        iId = iId + 1;
                    }
                    strSql.Append("INSERT INTO DIC_F1(DIC_F1_10,DIC_F1_20,DIC_F1_30,DIC_F1_40,DIC_F1_50,DIC_F1_60,");
                    strSql.Append("DIC_F1_70,DIC_F1_80,DIC_F1_90,DIC_F1_100,DIC_F1_110,DIC_F1_120,");
                    // Element 0 of the system field SQL follows a trailing comma in the column
                    // list, and element 1 follows one in the values list. Both must be non-empty
                    // and must name and fill the same columns in the same order.
                    strSql.Append(tSysFieldSQL[0]).Append(" )");
                    strSql.Append(" VALUES (");
                    strSql.Append(iId.ToString()).Append(",");
                    // templateId and the user id go in unquoted, and a templateId that is not a
                    // whole number is written as NULL.
                    strSql.Append("").Append(SqlNumber(mdQuery.templateId)).Append(",");
                    strSql.Append("'").Append(SqlText(mdQuery.controlName)).Append("',");
                    strSql.Append("'").Append(SqlText(mdQuery.controlValue)).Append("',");
                    strSql.Append("'").Append(SqlText(mdQuery.queryType)).Append("',");
                    strSql.Append(user.UserId).Append(",");
                    // The date is the integer-style string from FormatType.stamp, stored as
                    // quoted text.
                    strSql.Append("'").Append(sysDatetime).Append("',");//注意转换格式
                    strSql.Append("'").Append(SqlText(mdQuery.string1)).Append("',");
                    strSql.Append("'").Append(SqlText(mdQuery.string2)).Append("',");
                    strSql.Append("'").Append(SqlText(mdQuery.string3)).Append("',");
                    strSql.Append("'").Append(SqlText(mdQuery.string4)).Append("',");
                    strSql.Append("'").Append(SqlText(mdQuery.string5)).Append("',");
                    strSql.Append(tSysFieldSQL[1]).Append(")");
                    sqlList.Add(strSql.ToString());
                }
                try
                {
                    // All statements go through one ExecuteNonQuery call. Any result above zero
                    // counts as saved, and an exception becomes -990 with its message.
                    int result = DataAccessor.ExecuteNonQuery(sqlList);
                    if (result > 0)
                    {
                        results.resultNum = "1";
                        results.resultMsg = "保存成功！";
                    }
                    else
                    {
                        results.resultNum = "-1";
                        results.resultMsg = "保存失败！";
                    }
                }
                catch (Exception ex)
                {
                    results.resultNum = "-990";
                    results.resultMsg = ex.Message;
                }
            }
            else
            {
                results.resultNum = "0";
                results.resultMsg = "没有查询条件内容!";
            }
            return results;
        }

        /// <summary>
        /// An update inserts the whole list again, then deletes the older stored conditions of the
        /// first item's template. The templateId is taken only from the first item, so all items are
        /// expected to share one template. The returned result is the one from Add.
        /// </summary>
        public MsResult Update(List<MsCommonQuery> msQueryList)
        {
            MsResult results = new MsResult();
            StringBuilder strSql = new StringBuilder();
            // A null or empty list returns resultNum 0 without calling Add.
            if (msQueryList != null && msQueryList.Count > 0)
            {
                // Rows with an id below this value existed before the new rows are added. They are
                // removed only after Add succeeds, so a failed Add keeps the old conditions.
                int firstNewId = DataUtils.GetMaxId("DIC_F1", "DIC_F1_10");
                results = Add(msQueryList);
                if (results.resultNum == "1")
                {
                    try
                    {
                        // The delete's row count is not checked, so a template with no older rows
                        // still returns Add's success. Only an exception here changes the result
                        // to -990, and the newly inserted rows stay.
                        DataAccessor.ExecuteNonQuery("DELETE FROM DIC_F1 WHERE DIC_F1_20 = " + SqlNumber(msQueryList[0].templateId) + " AND DIC_F1_10 < " + firstNewId.ToString());
                    }
                    catch (Exception ex)
                    {
                        results.resultNum = "-990";
                        results.resultMsg = ex.Message;
                    }
                }
            }
            else
            {
                results.resultNum = "0";
                results.resultMsg = "没有查询条件内容！";
            }

            return results;
        }

        /// <summary>
        /// Removes every condition of the template in one statement. resultNum 1 needs at least one
        /// removed row, so a template with no stored conditions returns -1, as does a non-numeric
        /// id, which becomes NULL.
        /// </summary>
        public MsResult Delete(string templateId)
        {
            MsResult results = new MsResult();
            try
            {
                string strSql = string.Empty;
                List<string> sqlList = new List<string>();
                strSql = "DELETE FROM DIC_F1 WHERE DIC_F1_20 = " + SqlNumber(templateId);
                sqlList.Add(strSql);
                int result = DataAccessor.ExecuteNonQuery(strSql);
                if (result > 0)
                {
                    results.resultNum = "1";
                    results.resultMsg = "删除成功！";
                }
                else
                {
                    results.resultNum = "-1";
                    results.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                results.resultNum = "-990";
                results.resultMsg = ex.Message;
            }
            return results;
        }

        /// <summary>
        /// The LEFT JOINs keep conditions whose query type or user is not found, and those names
        /// come back empty. DISTINCT removes only rows identical in every column, so a condition
        /// can repeat if its type code matches several BAS_A1 rows. A non-numeric templateId
        /// becomes NULL and yields an empty list.
        /// </summary>
        public List<MsCommonQuery> GetQueryByTemplateId(string templateId)
        {
            List<MsCommonQuery> reqList = new List<MsCommonQuery>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct DIC_F1.*,A.BAS_A1_40 AS queryTypeName,B.SYS_A1_20 AS userName ");
            strSql.Append(" FROM ((DIC_F1 ");
            strSql.Append(" LEFT JOIN BAS_A1 A ON DIC_F1.DIC_F1_50 = A.BAS_A1_30) "); 
            strSql.Append(" LEFT JOIN SYS_A1 B ON DIC_F1.DIC_F1_60 = B.SYS_A1_10) "); 
            strSql.Append(" WHERE DIC_F1_20=").Append(SqlNumber(templateId));
            MsCommonQuery reqMs = null;
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    reqMs = new MsCommonQuery();
                    // Each column is read with ToString, so a database NULL becomes an empty
                    // string, not null.
                    reqMs.queryId = dr["DIC_F1_10"].ToString();
                    reqMs.templateId = dr["DIC_F1_20"].ToString();
                    reqMs.controlName = dr["DIC_F1_30"].ToString();
                    reqMs.controlValue = dr["DIC_F1_40"].ToString();
                    reqMs.queryType = dr["DIC_F1_50"].ToString();
                    reqMs.createUserId = dr["DIC_F1_60"].ToString();
                    reqMs.createDate = dr["DIC_F1_70"].ToString();
                    reqMs.string1 = dr["DIC_F1_80"].ToString();
                    reqMs.string2 = dr["DIC_F1_90"].ToString();
                    reqMs.string3 = dr["DIC_F1_100"].ToString();
                    reqMs.string4 = dr["DIC_F1_110"].ToString();
                    reqMs.string5 = dr["DIC_F1_120"].ToString();
                    reqMs.createUserName = dr["userName"].ToString();
                    reqMs.queryTypeName = dr["queryTypeName"].ToString();
                    
                    reqList.Add(reqMs);
                }
            }
            return reqList;
        }

        /// <summary>
        /// Counts INP_A2 rows with the same type (INP_A2_40) and name (INP_A2_20). When tempId is
        /// given, the row with that id is left out, so a template being edited does not clash with
        /// itself. A null template or a null scalar returns the MsResult unchanged.
        /// </summary>
        public MsResult ValidateRepeatName(MsTemplate mstemplate)
        {
            MsResult result = new MsResult();
            try
            {
                if (null != mstemplate)
                {
                    string strSql = string.Empty;
                    if (!string.IsNullOrEmpty(mstemplate.tempId))
                    {
                        strSql = " SELECT COUNT(*) as inum FROM INP_A2 WHERE INP_A2_10<>" + SqlNumber(mstemplate.tempId) + " AND INP_A2_40='" + SqlText(mstemplate.tempType) + "' AND INP_A2_20='" + SqlText(mstemplate.tempName) + "'";
                    }
                    else
                    {
                        strSql = " SELECT COUNT(*) as inum FROM INP_A2 WHERE  INP_A2_40='" + SqlText(mstemplate.tempType) + "'  AND INP_A2_20='" + SqlText(mstemplate.tempName) + "' ";
                    }
                    object oinum = DataAccessor.ExecuteScalar(strSql);
                    if (null != oinum)
                    {
                        // An empty scalar counts as zero. Convert.ToInt16 throws on a count above
                        // 32767, which the catch turns into resultBool false and inum -990.
                        int inum = string.IsNullOrEmpty(oinum.ToString()) ? 0 : Convert.ToInt16(oinum.ToString());
                        if (inum > 0)
                        {
                            result.resultBool = false;
                            result.resultMsg = "已存在同名模板！";
                            result.inum = -1;//暂时约定>0表示新增成功后的alarmId，=0表示DB无数据，<0表示比对失败
                        }
                        else
                        {
                            result.resultBool = true;
                            result.resultMsg = "不重名，可以新增！";
                            result.inum = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.resultBool = false;
                result.resultMsg = ex.Message;
                result.inum = -990;
            }
            return result;
        }

        //SQL文本值转义
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //SQL数值校验
        private static string SqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL";
        }
    }
}
