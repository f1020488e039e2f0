/*
 * Saves, updates, lists and deletes usage records kept in the ASM_G4 table, with one ASM_G5 row
 * linking a record to each asset it covers. SaveUsedInfo reads the logged-in user from the web
 * session. It sends records without an id to AddNewUsedInfo and all others to UpdateUsedInfo. Both
 * build literal SQL text, doubling quotes through SqlText, and pass the whole statement list to
 * DataAccessor.ExecuteNonQuery in a single call. The query methods replace $$name$$ placeholders
 * in the caller's query text with column names, add a data-right clause from SysRightInterface,
 * and copy reader columns onto MsUsed objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Interface;
using System.Xml.Linq;
using System.Web;

namespace Callemex.Asm
{
   /// <summary>
   /// Implements IUsed with no fields of its own, so each call builds its own SQL and reads the
   /// session itself.
   /// </summary>
   public class UsedSQL : IUsed
    {
       /// <summary>
       /// 领用信息的保存（后台处理）
       /// </summary>
       /// <param name="msUsed"></param>
       /// <returns></returns>
       public MsResult SaveUsedInfo(MsUsed msUsed)
       {
           // The session entry must hold a LoginUser before this runs; a direct cast is used, so
           // any other type there throws instead of yielding null.
           LoginUser LoginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
           MsResult result = new MsResult();
           string usedId = msUsed.usedId;
           // A null or empty id means a new record; any other value is taken as the key of an
           // existing ASM_G4 row.
           if (string.IsNullOrEmpty(usedId))
           {
               result = AddNewUsedInfo(msUsed, LoginUser);
           }
           else
           {
               result = UpdateUsedInfo(msUsed, LoginUser);
           }
           return result;
       }


       /// <summary>
       /// 领用信息的保存 (新增)
       /// </summary>
       /// <param name="msUsed"></param>
       /// <param name="loginUser"></param>
       /// <returns></returns>
       public MsResult AddNewUsedInfo(MsUsed msUsed, LoginUser loginUser)
       {
           MsResult result = new MsResult();
          
           try
           {
               int maxId = 0;
               string userId = loginUser.UserId;
               // Current time at second precision, written with the user id into ASM_G4_110 and
               // ASM_G4_100.
               string dt = DateLib.GetSysCurDateTime(FormatType.second);
               List<string> sqlList = new List<string>();
               StringBuilder sql = new StringBuilder();

               // Element 0 holds extra column names for the column list and element 1 their
               // matching values for the VALUES list, so both must keep the same order.
               string[] defaultFields = SessionExt.GetSysFieldSQL("ASM_G4");

               CommonCodeInterface objCodeSql = new CommonCodeInterface();
               string newCode = string.Empty;
               //生成一个code
               XElement objRoot = objCodeSql.CreateCode("052104");
               newCode = objCodeSql.ParseCode(objRoot);
               
               sql.Append("INSERT INTO ASM_G4(ASM_G4_10,ASM_G4_20,ASM_G4_40,ASM_G4_50,ASM_G4_60,ASM_G4_70,ASM_G4_80,ASM_G4_90,ASM_G4_100,ASM_G4_110,");
               sql.Append(defaultFields[0] + " )");
               sql.Append(" VALUES (  ");

               
               // The key is fixed before any statement runs and is reused as ASM_G5_20 in every
               // link row, so the record and its links share one id.
               maxId = DataUtils.GetMaxId("ASM_G4", "ASM_G4_10");
               // Values follow the column list order: id, code, type, count, time, user, dept,
               // description, current user, current time. Each Append ends with the opening quote
               // of the next value, so usedType "A" gives the fragment 'A','.
               sql.Append("'").Append(maxId.ToString()).Append("',");
               sql.Append("'").Append(newCode.Trim()).Append("','");
               sql.Append(SqlText(msUsed.usedType)).Append("','");
               sql.Append(SqlText(msUsed.usedCount)).Append("','");
               sql.Append(SqlText(msUsed.regTime)).Append("','");
               sql.Append(SqlText(msUsed.regUser)).Append("','");
               sql.Append(SqlText(msUsed.regDept)).Append("','");
               sql.Append(SqlText(msUsed.usedDes)).Append("','");
               sql.Append(userId).Append("','");
               sql.Append(dt).Append("',");
               sql.Append(defaultFields[1]).Append(")");
               sqlList.Add(sql.ToString());
               // Emptying the builder lets the same instance be reused for each link statement.
               sql.Remove(0, sql.ToString().Length);

               //多资产领用
               MsUsedRel usedRel = msUsed.usedRel;
               // Split always returns at least one element: "12,15" yields two link rows, and an
               // empty string yields one row with an empty asset id.
               string assetIds = (usedRel != null) ? usedRel.assetIds : "";
               string[] assetIdArray = assetIds.Split(',');
               int iCntArray = assetIdArray.Length;
               string assetId = string.Empty;
               for (int i = 0; i < iCntArray; i++)
               {
                   assetId = assetIdArray[i];

                   sql.Append("INSERT INTO ASM_G5(ASM_G5_10,ASM_G5_20) VALUES (");
                   sql.Append("'").Append(SqlText(assetId)).Append("','");
                   sql.Append(maxId.ToString()).Append("')");
                   sqlList.Add(sql.ToString());
                   sql.Remove(0, sql.ToString().Length);
               }
             
               // All statements go to the database in one call. The new id is reported only when
               // the returned count is positive; otherwise "-1" is reported.
               int iResult = DataAccessor.ExecuteNonQuery(sqlList);

             
               if (iResult > 0)
               {
                   result.resultNum = maxId.ToString();
                   result.resultMsg = "保存成功！";
               }
               else
               {
                   result.resultNum = "-1";
                   result.resultMsg = "保存失败！";
               }
           }
           catch (Exception ex)
           {
               // Any exception, such as a missing session user or a failed code lookup, is
               // returned as "-990" with its message instead of being thrown.
               result.resultNum = "-990";
               result.resultMsg = ex.Message;
           }
           return result;

       }


       /// <summary>
       /// 领用信息的保存 (更新)
       /// </summary>
       /// <param name="msUsed"></param>
       /// <param name="loginUser"></param>
       /// <returns></returns>
       public MsResult UpdateUsedInfo(MsUsed msUsed, LoginUser loginUser)
       {
           MsResult result = new MsResult();
           
           try
           {
               string usedId = msUsed.usedId;



               List<string> sqlList = new List<string>();
               StringBuilder sql = new StringBuilder();


               string userId = loginUser.UserId;
               string dt = DateLib.GetSysCurDateTime(FormatType.second);


               // Only columns 40 to 90 are rewritten. The id, code, user/time stamps and the
               // ASM_G5 asset links keep the values written at insert.
               sql.Append("UPDATE ASM_G4 SET ASM_G4_40='").Append(SqlText(msUsed.usedType)).Append("',");
               sql.Append("ASM_G4_50='").Append(SqlText(msUsed.usedCount)).Append("',");
               sql.Append("ASM_G4_60='").Append(SqlText(msUsed.regTime)).Append("',");
               sql.Append("ASM_G4_70='").Append(SqlText(msUsed.regUser)).Append("',");
               sql.Append("ASM_G4_80='").Append(SqlText(msUsed.regDept)).Append("',");
               // Quotes are doubled inline here, which for a non-null value matches what SqlText
               // does.
               sql.Append("ASM_G4_90='").Append(msUsed.usedDes.Replace("'", "''")).Append("' ");
               sql.Append("WHERE ASM_G4_10='").Append(SqlText(usedId)).Append("'");
               sqlList.Add(sql.ToString());
               sql.Remove(0, sql.ToString().Length);


               int iResult = DataAccessor.ExecuteNonQuery(sqlList);



               if (iResult > 0)
               {
                   // On success the existing id is returned, matching what AddNewUsedInfo returns
                   // for a new record.
                   result.resultNum = usedId;
                   result.resultMsg = "保存成功！";
               }
               else
               {
                   result.resultNum = "-1";
                   result.resultMsg = "保存失败！";
               }
           }
           catch (Exception ex)
           {
               result.resultNum = "-990";
               result.resultMsg = ex.Message;
           }
           return result;

       }

       /// <summary>
       /// 通过领用单号查询出领用的资产ID值
       /// </summary>
       /// <param name="msQuery"></param>
       /// <returns></returns>
       public string GetAstArrayIdsByUsedId(MsQuery msQuery)
       {
           SysCommonInterface commCodeSql = new SysCommonInterface();
           SysRightInterface objRight = new SysRightInterface();
           // Starting with " 1=1 " lets each optional condition be appended with " AND " without
           // checking whether it comes first.
           string strQuery = " 1=1 ";
           if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
           {
               string addQuery = msQuery.queryText;
               // The placeholder maps to the link's record column, so "$$usedId$$='7'" becomes
               // "ASM_G5_20='7'".
               addQuery = addQuery.Replace("$$usedId$$", "ASM_G5_20");
               strQuery += " AND " + addQuery;

           }

           LoginUser LoginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
           string deptId = LoginUser.DeptId;//当前登道人所在的部门
           string deptUserIds = getAllSubUserByDeptId(deptId);//此部门下的所有的人员
           // The right clause comes from SysRightInterface for the caller's menuId and is always
           // ANDed into the WHERE clause.
           string strRight = objRight.SysMenuDataRight(LoginUser, msQuery.menuId, "1");//权限取上传的菜单id：msQuery.menuId


           // Each link row is joined to its asset row in ASM_A1, so the returned asset ids are
           // filtered by both the query text and the right clause.
           string sqlString = " SELECT * from ASM_G5 LEFT JOIN ASM_A1 S ON ASM_G5_10 = S.ASM_A1_10 WHERE " + strQuery + " AND " + strRight;
           string strAssetIds = "";
           using (IDataReader reader = DataAccessor.ExecuteReader(sqlString))
           {

               while (reader.Read())
               {
                   // Ids are joined with a trailing comma that is removed below. Rows 3 and 5 give
                   // "3,5"; no rows returns an empty string.
                   strAssetIds = strAssetIds + reader["ASM_G5_10"].ToString()+ ",";
               }
               if (!string.IsNullOrEmpty(strAssetIds))
               {
                   strAssetIds = strAssetIds.Substring(0, strAssetIds.Length - 1);
               }
           }

           return strAssetIds;

       }



       /// <summary>
       /// 领用信息的不分页查询（回写查询）
       /// </summary>
       /// <param name="msQuery"></param>
       /// <returns></returns>
       public MsUsed GetUsedInfo(MsQuery msQuery)
       {
           SysCommonInterface commCodeSql = new SysCommonInterface();
           SysRightInterface objRight = new SysRightInterface();
           string strQuery = " 1=1 ";
           MsUsed recUsed = null;
           try
           {
               if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
               {
                   string addQuery = msQuery.queryText;
                   // The placeholder maps to the record key, so a query such as "$$usedId$$='7'"
                   // selects one ASM_G4 row.
                   addQuery = addQuery.Replace("$$usedId$$", "ASM_G4_10");
                   strQuery += " AND " + addQuery;
               }


               // Unlike the list and asset queries, no data-right clause is added, so any record
               // matched by the query text can be read back.
               string sqlString = " SELECT * from ASM_G4 WHERE " + strQuery;
               using (IDataReader reader = DataAccessor.ExecuteReader(sqlString))
               {
                   // Only the first matching row is read; null is returned when nothing matches.
                   if (reader.Read())
                   {
                       recUsed = new MsUsed();

                       recUsed.usedId = reader["ASM_G4_10"].ToString();
                       recUsed.usedListNumber = reader["ASM_G4_20"].ToString();



                       recUsed.usedType = reader["ASM_G4_40"].ToString();
                       recUsed.usedCount = reader["ASM_G4_50"].ToString();
                       recUsed.regTime = reader["ASM_G4_60"].ToString();
                       recUsed.regUser = reader["ASM_G4_70"].ToString();
                       recUsed.regDept = reader["ASM_G4_80"].ToString();
                       recUsed.usedDes = reader["ASM_G4_90"].ToString();

                       if (!string.IsNullOrEmpty(recUsed.regUser))
                       {
                           // Display names are looked up only for non-empty ids, so an empty user
                           // or dept leaves its name field unset.
                           recUsed.regUserName = (SysCommonInterface.GetNameStrByIdStr(recUsed.regUser, NameType.USER, ""));
                       }
                       if (!string.IsNullOrEmpty(recUsed.regDept))
                       {
                           recUsed.regDeptName = (SysCommonInterface.GetNameStrByIdStr(recUsed.regDept, NameType.DEPT, ""));
                       }
                       

                   }
               }


           }
           catch
           {


           }
           // Errors in the try block are swallowed, so a failure before the object is created also
           // returns null.
           return recUsed;

       }


       /// <summary>
       /// 领用信息的查询（列表显示查询）
       /// </summary>
       /// <param name="msQuery"></param>
       /// <returns></returns>
       public List<MsUsed> GetUsedInfoList(MsQuery msQuery)
       {
           SysCommonInterface commCodeSql = new SysCommonInterface();
           SysRightInterface objRight = new SysRightInterface();
           List<MsUsed> recUsedList = new List<MsUsed>();
           try
           {
               string strQuery = " 1=1 ";
               if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
               {
                   string addQuery = msQuery.queryText;
                   // Each placeholder becomes a real column name; $$AssetName$$ relies on the
                   // ASM_A1 join below.
                   addQuery = addQuery.Replace("$$usedType$$", "ASM_G4_40");
                   addQuery = addQuery.Replace("$$AssetName$$", "ASM_A1_50");

                   addQuery = addQuery.Replace("$$usedDt$$", "ASM_G4_60");
                   addQuery = addQuery.Replace("$$usedCount$$", "ASM_G4_50");
                   strQuery += " AND " + addQuery;

               }

               LoginUser LoginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
               string strRight = objRight.SysMenuDataRight(LoginUser, msQuery.menuId, "1");

               //左联接BAS_A1，主要用于获取领用类型的代码转换。

               string sqlString = " SELECT * ,A1.SYS_A1_40 as regUserName,B1.SYS_A2_20 as regDeptName,A2.SYS_A1_40 as currentUserName from ASM_G4 g4 " +
                   " left join ASM_G5 g5 on g5.ASM_G5_20=g4.ASM_G4_10 " +
                   " left join SYS_A1 A1 on A1.SYS_A1_10 = ASM_G4_70 " +
                   " left join SYS_A2 B1 on B1.SYS_A2_10 = ASM_G4_80 " +
                   " left join SYS_A1 A2 on A2.SYS_A1_10 = ASM_G4_100 " +
                   " left join ASM_A1 on g5.ASM_G5_10 = ASM_A1_10 " +
                   " left join BAS_A1 on BAS_A1_30=g4.ASM_G4_40 " +
                   " WHERE " + strQuery + " AND " + strRight;
               // Results are sorted by record id, highest first.
               sqlString += " order by asm_g4_10 desc";
               MsUsed recUsed = null;
               using (IDataReader reader = DataAccessor.ExecuteReader(sqlString))
               {
                   while (reader.Read())
                   {
                       recUsed = new MsUsed();
                       recUsed.usedId = reader["ASM_G4_10"].ToString();
                   
                       recUsed.usedListNumber = reader["ASM_G4_20"].ToString();



                       // usedType comes from the BAS_A1 row matched on BAS_A1_30, not from the
                       // stored ASM_G4_40. It is empty when no row matches, because a DBNull value
                       // converts to an empty string.
                       recUsed.usedType = reader["BAS_A1_40"].ToString();
                       recUsed.usedCount = reader["ASM_G4_50"].ToString();
                       recUsed.regTime = reader["ASM_G4_60"].ToString();
                       recUsed.regUser = reader["ASM_G4_70"].ToString();
                       recUsed.regDept = reader["ASM_G4_80"].ToString();
                       recUsed.usedDes = reader["ASM_G4_90"].ToString();
                       recUsed.currentUser = reader["ASM_G4_100"].ToString();
                       recUsed.currentTime = reader["ASM_G4_110"].ToString();
                       recUsed.assetName = reader["ASM_A1_50"].ToString();
                       recUsed.assetId = reader["ASM_A1_10"].ToString();
                       recUsed.assetCode = reader["ASM_A1_20"].ToString();

                       recUsed.regUserName = reader["regUserName"].ToString();
                       recUsed.regDeptName = reader["regDeptName"].ToString();
                       recUsed.currentUserName = reader["currentUserName"].ToString();

                       recUsedList.Add(recUsed);
                   }
               }
           }
           catch
           {


           }
           // Errors are swallowed, so callers may receive a list holding only the rows read before
           // the failure.
           return recUsedList;

       }


       /// <summary>
       /// 根据领用ID值删除该领用的关系
       /// </summary>
       /// <param name="usedId"></param>
       /// <returns></returns>
       public MsResult DeleteUsed(string usedId)
       {
           MsResult result = new MsResult();
           if (string.IsNullOrEmpty(usedId))
           {
               // A missing id is rejected with "-999" before any database call.
               result.resultNum = "-999";
               result.resultMsg = "操作失败:缺少必要参数!";
               return result;

           }
           try
           {


               // Link rows are deleted before the record itself, both in one call; success only
               // needs a positive returned count.
               int iResult = DataAccessor.ExecuteNonQuery(new List<string>() { "delete ASM_G5 where ASM_G5_20='" + SqlText(usedId) + "'", "delete ASM_G4 where ASM_G4_10='" + SqlText(usedId) + "'" });

               if (iResult > 0)
               {
                   // Success reports "1" rather than the deleted id.
                   result.resultNum = "1";
                   result.resultMsg = "删除成功！";
               }
               else
               {
                   result.resultNum = "-1";
                   result.resultMsg = "删除失败！";
               }
           }
           catch (Exception ex)
           {
               result.resultNum = "-990";
               result.resultMsg = ex.Message;
           }
           return result;

       }


       /// <summary>
       /// 获得此部门下及下级部门的所有的员工的ID
       /// </summary>
       /// <param name="deptId">根部门ID</param>
       /// <returns></returns>
       private string getAllSubUserByDeptId(string deptId)
       {
           string strRet = string.Empty;
           string strDeptIds = string.Empty;

           List<MsDept> lstDepts = new List<MsDept>();
           SysCommonInterface objComm = new SysCommonInterface();
           // Returns the department and its sub-departments; a null list leaves the id string
           // empty, so the user lookup below is skipped.
           lstDepts = objComm.GetAllSubDeptInfoById(deptId);
           if (lstDepts != null)
           {
               foreach (MsDept recDept in lstDepts)
               {
                   strDeptIds = strDeptIds + recDept.deptId + ",";
               }
               strDeptIds = strDeptIds.TrimEnd(',');
           }

           if (!string.IsNullOrEmpty(strDeptIds))
           {
               // Users of all collected departments are fetched at once. Departments 4 and 9 with
               // users 21 and 22 give "21,22".
               List<MsUser> recUserList = objComm.GetUserInfoByTypeId(NameType.DEPT, strDeptIds);
               foreach (MsUser recUser in recUserList)
               {
                   strRet = strRet + recUser.userId + ",";
               }
               strRet = strRet.TrimEnd(',');
           }
           return strRet;
       }

       /// <summary>
       /// 转义SQL字符串中的单引号
       /// </summary>
       /// <param name="value"></param>
       /// <returns></returns>
       private static string SqlText(string value)
       {
           // Null passes through unchanged; StringBuilder.Append(null) adds nothing, so a null
           // field becomes '' in the SQL. O'Neil becomes O''Neil.
           return value == null ? null : value.Replace("'", "''");
       }

    }
}
