/*
 * Stores and reads template rows in table INP_A2, with INP_A2_10 as the numeric id and INP_A2_20,
 * INP_A2_30 and INP_A2_40 holding tempName, tempDesc and tempType. Add and Update also stamp
 * INP_A2_50 with the current login user's id and INP_A2_60 with the current time. The two readers
 * join SYS_A1 on that user id to return a user name. Writes report through MsResult, while the
 * readers return objects and let exceptions reach the caller. Text is quoted through SqlText and
 * ids through SqlNumber.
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
   public class TemplatesASE : ITemplates
    {
       /// <summary>
       /// 新增一个模板
       /// </summary>
       /// <param name="msTemplate"></param>
       /// <returns></returns>
       public MsResult Add(MsTemplate msTemplate)
       {
           MsResult ms = new MsResult();
           // The INSERT is built before the try, so a failure while getting the user, the system
           // fields or the id propagates as an exception instead of becoming -990.
           Callemex.Message.LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
           string[] arrSysField = SessionExt.GetSysFieldSQL("INP_A2"); 
            //INP_A2 ( 模板表
            //INP_A2_10  模板ＩＤ
            //INP_A2_20  模板名称
            //INP_A2_25  模板ＴＹＰＥ
            //INP_A2_30  评期
            //INP_A2_40  方案性质
            //INP_A2_50  创建人ID
            //INP_A2_60  创建时间
           int templateId = Callemex.Utils.DataUtils.GetMaxId("INP_A2", "INP_A2_10");
           // Overwrites createDate on the caller's object, so after the call it holds the same
           // timestamp written to INP_A2_60.
           msTemplate.createDate = DateLib.GetSysCurDateTime(Callemex.Utils.FormatType.standard);
           StringBuilder sbInsert = new StringBuilder();
           sbInsert.Append("INSERT INTO INP_A2(INP_A2_10,INP_A2_20,INP_A2_30,INP_A2_40,INP_A2_50,INP_A2_60,");
           // The first GetSysFieldSQL element joins the column list and the second joins the
           // values list, so they must match in count and order.
           sbInsert.Append(arrSysField[0]).Append(" )");
           sbInsert.Append(" VALUES (");
           sbInsert.Append(templateId).Append(",");
           sbInsert.Append("'").Append(SqlText(msTemplate.tempName)).Append("',");
           sbInsert.Append("'").Append(SqlText(msTemplate.tempDesc)).Append("',");
           sbInsert.Append("'").Append(SqlText(msTemplate.tempType)).Append("',");
           sbInsert.Append( loginUser.UserId).Append(",");
           sbInsert.Append("'").Append(msTemplate.createDate).Append("',");
           sbInsert.Append(arrSysField[1]).Append(")");
           try
           {
               int ret = DataAccessor.ExecuteNonQuery(sbInsert.ToString());
               if (ret > 0)
               {
                   // On success resultNum carries the new template id; zero affected rows gives
                   // -1.
                   ms.resultNum = templateId.ToString();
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
               ms.resultNum = "-990";
               ms.resultMsg = ex.Message;
           }
           return ms;
       }

       /// <summary>
       /// 修改一个模板名称
       /// </summary>
       /// <param name="msTemplate"></param>
       /// <returns></returns>
       public MsResult Update(MsTemplate msTemplate)
       {
           MsResult ms = new MsResult();
           StringBuilder sqlBuilder = new StringBuilder();
           try
           {
               Callemex.Message.LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
               string time = DateLib.GetSysCurDateTime(Callemex.Utils.FormatType.standard);
               // Every listed column is rewritten, including the user and time columns below.
               sqlBuilder.Append("UPDATE INP_A2 SET ");
               sqlBuilder.Append("INP_A2_20='" + SqlText(msTemplate.tempName) + "',");
               sqlBuilder.Append("INP_A2_30='" + SqlText(msTemplate.tempDesc) + "',");
               sqlBuilder.Append("INP_A2_40='" + SqlText(msTemplate.tempType) + "',");
               // After an update, the user and time columns hold the last editor and edit time,
               // not the creator and creation time.
               sqlBuilder.Append("INP_A2_50='" + loginUser.UserId + "',");
               sqlBuilder.Append("INP_A2_60='" + time + "'");
               // A non-numeric tempId becomes NULL, and "= NULL" matches no row, so the call
               // returns -1 instead of failing.
               sqlBuilder.Append(" WHERE INP_A2_10=" + SqlNumber(msTemplate.tempId)); 
               int ret = DataAccessor.ExecuteNonQuery(sqlBuilder.ToString());
               if (ret > 0)
               {
                   ms.resultNum = msTemplate.tempId;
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
               ms.resultNum = "-990";
               ms.resultMsg = ex.Message;
           }
           return ms;
       }

       /// <summary>
       /// 根据ID删除一个模板
       /// </summary>
       /// <param name="templateId"></param>
       /// <returns></returns>
       public MsResult Delete(string templateId)
       {
           MsResult ms = new MsResult();
           try
           {
               string delSQL = string.Empty;
               List<string> delSQLs = new List<string>();
               // A non-numeric templateId becomes NULL, so no row matches, nothing is removed and
               // the result is -1.
               delSQL = "DELETE FROM INP_A2 WHERE INP_A2_10 = " + SqlNumber(templateId);
               delSQLs.Add(delSQL); 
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
       /// 根据ID查询一个模板信息
       /// </summary>
       /// <param name="templateId"></param>
       /// <returns></returns>
       public MsTemplate GetTemplateById(string templateId)
       {
           // Returns an empty MsTemplate, never null, when no row matches; if several rows came
           // back, the loop keeps the last one.
           MsTemplate msTemplate = new MsTemplate(); 
           StringBuilder inputSql = new StringBuilder();
           inputSql.Append(" SELECT distinct INP_A2.*,A.SYS_A1_40 AS userName ");
           inputSql.Append(" FROM (INP_A2 ");
           // The LEFT JOIN keeps the template when its creator id has no SYS_A1 row; userName then
           // reads as an empty string.
           inputSql.Append(" LEFT JOIN SYS_A1 A ON INP_A2.INP_A2_50 = A.SYS_A1_10) ");
           inputSql.Append(" WHERE INP_A2_10=").Append(SqlNumber(templateId)); 
           
           // ExecuteReader runs outside the try, so a query failure throws before the finally;
           // once opened, the reader is disposed on every path.
           IDataReader dr = DataAccessor.ExecuteReader(inputSql.ToString());
           try
           {
               while (dr.Read())
               {
                   msTemplate.tempId =  dr["INP_A2_10"].ToString();
                   msTemplate.tempName =  dr["INP_A2_20"].ToString();
                   msTemplate.tempDesc = dr["INP_A2_30"].ToString();
                   msTemplate.tempType = dr["INP_A2_40"].ToString();
                   msTemplate.createUserId =  dr["INP_A2_50"].ToString();
                   msTemplate.createDate =  dr["INP_A2_60"].ToString();
                   msTemplate.createUserName = dr["userName"].ToString();
               }
           }
           finally
           {
               if (dr != null) dr.Dispose();
           }
           return msTemplate;
       }

       /// <summary>
       /// 根据模板类型获得模板列表
       /// </summary>
       /// <param name="templateType"></param>
       /// <returns></returns>
       public List<MsTemplate> GetTemplateByType(string templateType)
       {

           // Returns one MsTemplate per row whose INP_A2_40 equals templateType, or an empty list.
           // The type name comes from BAS_A1 rows whose BAS_A1_30 equals that type, and DISTINCT
           // folds rows the joins duplicate identically.
           List<MsTemplate> listInput = new List<MsTemplate>();
           StringBuilder sqlBuilder = new StringBuilder();
           sqlBuilder.Append(" SELECT distinct INP_A2.*,A.BAS_A1_40 AS tempTypeName,B.SYS_A1_40 AS userName ");
           sqlBuilder.Append(" FROM ((INP_A2 ");
           sqlBuilder.Append(" LEFT JOIN BAS_A1 A ON INP_A2.INP_A2_40 = A.BAS_A1_30) ");
           sqlBuilder.Append(" LEFT JOIN SYS_A1 B ON INP_A2.INP_A2_50 = B.SYS_A1_10) ");
           sqlBuilder.Append(" WHERE INP_A2_40='").Append(SqlText(templateType)).Append("'");
           MsTemplate msTemplate =null;
           IDataReader dr = DataAccessor.ExecuteReader(sqlBuilder.ToString());
           try
           {
               while (dr.Read())
               {
                   msTemplate = new MsTemplate();
                   msTemplate.tempId = dr["INP_A2_10"].ToString();
                   msTemplate.tempName = dr["INP_A2_20"].ToString();
                   msTemplate.tempDesc = dr["INP_A2_30"].ToString();
                   msTemplate.tempType = dr["INP_A2_40"].ToString();
                   msTemplate.createUserId = dr["INP_A2_50"].ToString();
                   msTemplate.createDate = dr["INP_A2_60"].ToString();
                   msTemplate.tempTypeName = dr["tempTypeName"].ToString();
                   msTemplate.createUserName = dr["userName"].ToString();
                   listInput.Add(msTemplate);
               }
           }
           finally
           {
               if (dr != null) dr.Dispose();
           }
           return listInput;
       }

       /// <summary>
       /// 转义SQL字符串中的单引号
       /// </summary>
       /// <param name="value"></param>
       /// <returns></returns>
       private static string SqlText(string value)
       {
           // null passes through, and Append writes nothing for it, so the quoted column gets ''.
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
           // Default long parsing accepts surrounding spaces and a sign, so " 12 " gives "12",
           // while null, "" or "12a" gives NULL, which matches no row in the WHERE clauses above.
           return long.TryParse(value, out number) ? number.ToString() : "NULL";
       }
    }
}
