/*
 * Stores, replaces, deletes and reads the query conditions saved for a template in table DIC_F1,
 * and checks whether a template name is already used in INP_A2. Add turns each condition into one
 * INSERT statement and sends them all in a single ExecuteNonQuery call. Update calls Add first and
 * deletes the template's older rows only after Add reports success. Each method reports its
 * outcome through MsResult codes: "1" means success, "-1" means no rows were affected, "0" means
 * there was no input, and "-990" means an exception occurred. Free text goes through SqlText and
 * numeric ids go through SqlNumber before they are joined into the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;
 

namespace Callemex.Common
{
   /// <summary>
   /// The class holds no state. Every call reads the logged-in user from the web session or uses
   /// only its arguments, so all methods depend on a live HttpContext.
   /// </summary>
   public class QuerySQL : IQuery
    {
        /// <summary>
        /// 新增模板的查询条件
        /// </summary>
        /// <param name="msQueryList"></param>
        /// <returns></returns>
       public MsResult Add(List<MsCommonQuery> msQueryList)
       {
           
           // The session user is needed because its UserId is written to DIC_F1_60 as the creator
           // of every inserted row.
           MsResult ms = new MsResult();
           Callemex.Message.LoginUser loginUser = (Callemex.Message.LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
           // The returned array must have at least two entries. Entry 0 is appended to the column
           // list and entry 1 to the VALUES list, so the two must list their system fields in the
           // same order.
           string[] arrSysField = SessionExt.GetSysFieldSQL("DIC_F1"); 
           //新建一个序号 
           string logtime = DateLib.GetSysCurDateTime(Callemex.Utils.FormatType.standard);
           // Only the first row uses the id returned by GetMaxId. Each later row adds one, so if
           // GetMaxId returns 57 and three conditions are passed, the rows get ids 57, 58 and 59.
           int querytId = Callemex.Utils.DataUtils.GetMaxId("DIC_F1", "DIC_F1_10");

           List<string> sqls = new List<string>();
           // A null list returns code "0" without touching the database. A non-null empty list
           // still reaches ExecuteNonQuery, with no statements in it.
           if (msQueryList != null)
           {
               #region 保存查询区域
               StringBuilder sbInsert = null;
               MsCommonQuery msQuery = new MsCommonQuery();
               // The same logtime string is reused for every row, so all conditions saved in one
               // call share the same creation time in DIC_F1_70.
               for (int i = 0; i < msQueryList.Count; i++)
               {
                   msQuery = msQueryList[i];
                   sbInsert = new StringBuilder();

                   if (i != 0)
                   {
                       querytId++;
                   }

                   //DIC_1F 方案区域查询表
                   //DIC_F1_10  查询ID
                   //DIC_F1_20  模板ID
                   //DIC_F1_30  控件Name
                   //DIC_F1_40  控件Value 
                   //DIC_F1_50  查询类型 20-方案查找 21-资料库查找 22-总控查找
                   //DIC_F1_60  创建人ID
                   //DIC_F1_70  创建时间    
                   sbInsert.Append("INSERT INTO DIC_F1(DIC_F1_10,DIC_F1_20,DIC_F1_30,DIC_F1_40,DIC_F1_50,DIC_F1_60,");
                   sbInsert.Append("DIC_F1_70,DIC_F1_80,DIC_F1_90,DIC_F1_100,DIC_F1_110,DIC_F1_120,");
                   // The column order here must match the value order built below: id, template,
                   // control name, control value, query type, creator, time, string1 to string5,
                   // then the system fields.
                   sbInsert.Append(arrSysField[0]).Append(" )");
                   sbInsert.Append(" VALUES (");
                   sbInsert.Append("").Append(querytId.ToString()).Append(",");
                   // A templateId that is not numeric becomes the literal NULL, so the row is
                   // stored without a template id.
                   sbInsert.Append("").Append(SqlNumber(msQuery.templateId)).Append(",");
                   sbInsert.Append("'").Append(SqlText(msQuery.controlName)).Append("',");
                   // controlValue is escaped inline by doubling single quotes, the same way
                   // SqlText escapes the other text fields.
                   sbInsert.Append("'").Append(msQuery.controlValue.Replace("'", "''")).Append("',");  //处理文字中的单引号的问题
                   sbInsert.Append("'").Append(SqlText(msQuery.queryType)).Append("',");
                   sbInsert.Append("").Append(loginUser.UserId).Append(",");
                   sbInsert.Append("'").Append(logtime).Append("',");
                   //DIC_4 字段内容一般为ＭＳ，用于时间的缺省返回内容
                   sbInsert.Append("'").Append(SqlText(msQuery.string1)).Append("',");
                   sbInsert.Append("'").Append(SqlText(msQuery.string2)).Append("',");
                   sbInsert.Append("'").Append(SqlText(msQuery.string3)).Append("',");
                   sbInsert.Append("'").Append(SqlText(msQuery.string4)).Append("',");
                   sbInsert.Append("'").Append(SqlText(msQuery.string5)).Append("',");
                   sbInsert.Append(arrSysField[1]).Append(")");
                   sqls.Add(sbInsert.ToString());

               }
               try
               {
                   // All the INSERT statements go to one ExecuteNonQuery call. The result code
                   // depends only on whether the returned count is above zero.
                   int ret = DataAccessor.ExecuteNonQuery(sqls);
                   if (ret > 0)
                   {
                       ms.resultNum = "1";
                       ms.resultMsg = "保存成功！";
                   }
                   else
                   {
                       ms.resultNum = "-1";
                       ms.resultMsg = "保存失败！";
                   }
               }
               catch (Exception ex)
               {
                   // Exceptions are not rethrown. The caller gets the exception message in
                   // resultMsg along with code "-990".
                   ms.resultNum = "-990";
                   ms.resultMsg = ex.Message;
               }
               #endregion
           }
           else
           {
               ms.resultNum = "0";
               ms.resultMsg = "没有查询条件内容!"; 
           }
           return ms; 
       }

        /// <summary>
        /// 修改查询条件
        /// </summary>
        /// <param name="msQueryList"></param>
        /// <returns></returns>
       public MsResult Update(List<MsCommonQuery> msQueryList)
       {
           MsResult ms = new MsResult();
           StringBuilder sqlBuilder = new StringBuilder();

           // Unlike Add, Update also treats an empty list as having no input and returns code "0".
           if (msQueryList != null && msQueryList.Count > 0)
           { 
               //先添加，成功后再删除原有条件(编号小于新条件的)
               int firstNewId = Callemex.Utils.DataUtils.GetMaxId("DIC_F1", "DIC_F1_10");
               // firstNewId is read before Add inserts anything. The DELETE below then removes
               // only the template's rows numbered below that value, and the rows Add just
               // inserted are numbered from a GetMaxId call made afterwards. If Add fails, nothing
               // is deleted and the old conditions stay.
               ms = Add(msQueryList);
               if (ms.resultNum == "1")
               {
                   try
                   {
                       // Only the first condition's templateId is used for the DELETE, so every
                       // entry in the list is expected to belong to the same template.
                       DataAccessor.ExecuteNonQuery("DELETE DIC_F1 WHERE DIC_F1_20 = " + SqlNumber(msQueryList[0].templateId) + " AND DIC_F1_10 < " + firstNewId.ToString());
                   }
                   catch (Exception ex)
                   {
                       // If the DELETE throws, the new rows from Add are kept, but the result is
                       // changed to "-990" with the exception message.
                       ms.resultNum = "-990";
                       ms.resultMsg = ex.Message;
                   }
               }
           }
           else
           {
               ms.resultNum = "0";
               ms.resultMsg = "没有查询条件内容！";
           }
           return ms;
       }

       /// <summary>
       /// 根据模板ID删除查询条件
       /// </summary>
       /// <param name="templateId"></param>
       /// <returns></returns>
       public MsResult Delete(string templateId)
       {
           MsResult ms = new MsResult();
           try
           {
               List<string> delSQLs = new List<string>();
               string delSQL = "DELETE DIC_F1 WHERE DIC_F1_20 = " + SqlNumber(templateId);
               // Every condition row of the template is removed in one statement. If the template
               // has no rows, ret is 0 and the result is "-1".
               int ret = DataAccessor.ExecuteNonQuery(delSQL);
               if (ret > 0)
               {
                   ms.resultNum = "1";
                   ms.resultMsg = "删除成功！";
               }
               else
               {
                   ms.resultNum = "-1";
                   ms.resultMsg = "删除失败！";
               }
           }
           catch (Exception ex)
           {
               ms.resultNum = "-990";
               ms.resultMsg = ex.Message;
           }
           return ms;
       }

       /// <summary>
       /// 根据模板ID获得查询条件
       /// </summary>
       /// <param name="templateId"></param>
       /// <returns></returns>
       public List<MsCommonQuery> GetQueryByTemplateId(string templateId)
       {
           List<MsCommonQuery> listQuery = new List<MsCommonQuery>(); 
           StringBuilder sbSql = new StringBuilder();
            //相似度抽取中的ｄｉｃ_3表的字段：
            // DIC_F1_50查询类型包括20-方案查找；21-资料库查找；22-相似度查找；
            //DIC_F1_80   20   抽取ＩＤ
            //DIC_F1_90   20   抽取名称
            //DIC_F1_100  20   抽取版本
            //DIC_F1_110  20   抽取负责人ＩＤ 
           sbSql.Append(" SELECT distinct DIC_F1.*,A.BAS_A1_40 AS queryTypeName,B.SYS_A1_20 AS userName ");
           // DISTINCT together with DIC_F1.* removes rows that are duplicated only because the
           // joins matched more than once.
           sbSql.Append(" FROM DIC_F1 ");
           // BAS_A1 supplies the display name for the query type code in DIC_F1_50. Because this
           // is a LEFT JOIN, an unknown code still returns the row, with an empty queryTypeName.
           sbSql.Append(" LEFT JOIN BAS_A1 A ON DIC_F1.DIC_F1_50 = A.BAS_A1_30 ");
           // SYS_A1 turns the creator id in DIC_F1_60 into a user name. A missing user gives
           // DBNull, which ToString turns into an empty string.
           sbSql.Append(" LEFT JOIN SYS_A1 B ON DIC_F1.DIC_F1_60 = B.SYS_A1_10 ");
           // If templateId is not numeric, the filter becomes DIC_F1_20=NULL. Under standard SQL
           // null comparison that matches no row, so the method returns an empty list.
           sbSql.Append(" WHERE DIC_F1_20=").Append(SqlNumber(templateId)).Append("");  
           MsCommonQuery msQuery = null;
           // The reader is opened before the try block, and the finally block disposes it even if
           // mapping a row throws.
           IDataReader dr = DataAccessor.ExecuteReader(sbSql.ToString());
           try
           {
               while (dr.Read())
               {
                   // A new MsCommonQuery is created for each row, so every list entry is a
                   // separate object.
                   msQuery = new MsCommonQuery();
                   //DIC_F1 表名 ("DIC_F1_10,DIC_F1_20,DIC_F1_30,DIC_F1_40,DIC_F1_50,DIC_F1_60,DIC_F1_70,DIC_F1_80)
                   msQuery.queryId =  dr["DIC_F1_10"].ToString();
                   msQuery.templateId =  dr["DIC_F1_20"].ToString();
                   msQuery.controlName = dr["DIC_F1_30"].ToString();
                   msQuery.controlValue =  dr["DIC_F1_40"].ToString();
                   msQuery.queryType =  dr["DIC_F1_50"].ToString();
                   msQuery.createUserId =  dr["DIC_F1_60"].ToString();
                   msQuery.createDate =  dr["DIC_F1_70"].ToString();
                   msQuery.string1 =  dr["DIC_F1_80"].ToString();
                   msQuery.string2 = dr["DIC_F1_90"].ToString();
                   msQuery.string3 = dr["DIC_F1_100"].ToString();
                   msQuery.string4 = dr["DIC_F1_110"].ToString();
                   msQuery.string5 = dr["DIC_F1_120"].ToString();
                   // userName and queryTypeName are the aliases set in the SELECT above, not
                   // columns of DIC_F1.
                   msQuery.createUserName =  dr["userName"].ToString();
                   msQuery.queryTypeName =  dr["queryTypeName"].ToString();
                   
                   listQuery.Add(msQuery);
               }
           }
           finally
           {
               if (dr != null) dr.Dispose();
           }
           return listQuery;
       }

       /// <summary>
       /// 验证模板名称是否重名
       /// </summary>
       /// <param name="mstemplate"></param>
       /// <returns></returns>
       public MsResult ValidateRepeatName(MsTemplate mstemplate)
       {
           MsResult msr = new MsResult(); 
           try
           {
               // A null template skips the query, and the newly constructed MsResult is returned
               // unchanged.
               if (null != mstemplate)
               {
                   Callemex.Message.LoginUser loginUser = (Callemex.Message.LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                   string sql = string.Empty; 
                   // When tempId is present, the template is being edited. Its own row is excluded
                   // by INP_A2_10<>id, so keeping its current name does not count as a duplicate.
                   if (!string.IsNullOrEmpty(mstemplate.tempId))
                   {
                       // A name counts as a duplicate only for the same type (INP_A2_40) and the
                       // same owner, INP_A2_9994 equal to the session user's id.
                       sql = " SELECT COUNT(*) as inum FROM INP_A2 WHERE INP_A2_10<>" + SqlNumber(mstemplate.tempId) +
                           " AND INP_A2_40='" + SqlText(mstemplate.tempType) + "' AND INP_A2_20='" + SqlText(mstemplate.tempName) + "' AND INP_A2_9994=" + loginUser.UserId;
                   }
                   else
                   {
                       sql = " SELECT COUNT(*) as inum FROM INP_A2 WHERE  INP_A2_40='" + SqlText(mstemplate.tempType) + "'" + 
                           "  AND INP_A2_20='" + SqlText(mstemplate.tempName) + "' AND INP_A2_9994=" + loginUser.UserId;  
                   }
                   object obj = DataAccessor.ExecuteScalar(sql);
                   if (null != obj)
                   {
                       // An empty scalar counts as 0. A count above the Int16 range throws
                       // OverflowException, which the catch turns into -990.
                       int inum = string.IsNullOrEmpty(obj.ToString()) ? 0 : Convert.ToInt16(obj.ToString()); 
                       // The outcome is given three ways: resultBool false, inum -1 and a message
                       // for a duplicate; resultBool true and inum 1 when the name is free.
                       if (inum > 0)
                       {
                           msr.resultBool = false;
                           msr.resultMsg = "已存在同名模板！";
                           msr.inum = -1;
                       }
                       else
                       {
                           msr.resultBool = true;
                           msr.resultMsg = "不重名，可以新增！";
                           msr.inum =  1;
                       }
                   }
               }
           }
           catch (Exception ex)
           {
               msr.resultBool = false;
               msr.resultMsg = ex.Message;
               msr.inum = -990;
           }
         
           return msr;
       }

       /// <summary>
       /// 转义SQL字符串中的单引号
       /// </summary>
       /// <param name="value"></param>
       /// <returns></returns>
       private static string SqlText(string value)
       {
           // Doubling each single quote lets the value be placed inside a quoted SQL literal, so
           // O'Brien becomes O''Brien. A null value is returned as null.
           return value == null ? value : value.Replace("'", "''");
       }

       /// <summary>
       /// 数值参数,非数字时返回NULL
       /// </summary>
       /// <param name="value"></param>
       /// <returns></returns>
       private static string SqlNumber(string value)
       {
           long number;
           // The value is parsed as a long and printed back, so " 42" becomes 42, while null, ""
           // or "abc" become the unquoted word NULL.
           return long.TryParse(value, out number) ? number.ToString() : "NULL";
       }
    }
}
