/*
 * Reads and writes position records with hand-built SQL run through DataAccessor: sys_a3 holds
 * positions, sys_r6 links them to organs and sys_r2 links users to positions. Every numeric ID put
 * into SQL first passes through SafeIds, and string values have single quotes doubled before being
 * quoted. Deletion is logical, setting sys_a3_60 to '1', and reads filter on sys_a3_60='0'. Write
 * methods gather statements into a list for one DataAccessor.ExecuteNonQuery call and report via
 * MsResult: a position ID on success, "-1" when no rows changed, "-990" on exception, "-999" for
 * missing input.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// Keeps no state between calls, so each method builds its SQL from its arguments alone.
    /// </summary>
    class PosASE : IPos
    {
        /// <summary>
        /// 获取单个职位的信息
        /// </summary>
        /// <param name="positionId">职位Id</param>
        /// <returns>职位的相关信息</returns>
        public MsPosition GetPosInfo(string positionId)
        {
            // Two queries fill the result: the first reads the position row with its category name
            // joined from BAS_A1, the second collects the users linked to the position through
            // sys_r2. Only the first row of the first query is read.
            try
            {
                MsPosition msPosition = new MsPosition();
                //查询包括员工的信息
                List<MsUser> listUser = new List<MsUser>();
                string sql = " 1=1 and sys_a3_60='0' ";
                if (!string.IsNullOrEmpty(positionId))
                {
                    sql += " and sys_a3_10=" + SafeIds(positionId);
                }

                // categoryName1 aliases BAS_A1_40 from the left join, so a position with no
                // matching category still returns, with an empty category name because
                // DBNull.ToString gives an empty string.
                sql = "select *,bas_a1_40 as categoryName1 from sys_a3 LEFT JOIN BAS_A1 ON sys_a3.sys_a3_130=BAS_A1.BAS_A1_30 where " + sql;
                IDataReader drPosition = DataAccessor.ExecuteReader(sql);
                using (drPosition)
                {
                    // If no row matches, the MsPosition keeps its constructed defaults and the
                    // user query still runs.
                    if (drPosition.Read())
                    {
                        msPosition.posName = drPosition["sys_a3_20"].ToString();
                        msPosition.posCode = drPosition["sys_a3_30"].ToString();
                        msPosition.posDesc = drPosition["sys_a3_40"].ToString();
                        msPosition.posOrder = drPosition["sys_a3_50"].ToString();
                        msPosition.categoryCode1 = drPosition["sys_a3_130"].ToString();//职位类别
                        msPosition.categoryName1 = drPosition["categoryName1"].ToString();//职位类别
                    }
                }
                // Only users whose sys_a1_90 is '0' are listed.
                sql = "select sys_a1_10 as userId,sys_a1_40 as userName from sys_r2 left join sys_a1 on sys_a1.sys_a1_10=sys_r2.sys_r2_10 where sys_a1_90='0' and sys_r2_20=" + SafeIds(positionId);
                // Reassigning drPosition is needed because the first reader was disposed by its
                // using block; the second using disposes the new one.
                drPosition = DataAccessor.ExecuteReader(sql);
                using (drPosition)
                {
                    while (drPosition.Read())
                    {
                        MsUser msUser = new MsUser();
                        msUser.userId = drPosition["userId"].ToString();
                        msUser.userName = drPosition["userName"].ToString();
                        listUser.Add(msUser);
                    }
                }
                // lstUsers is assigned only when at least one user was found; otherwise it stays
                // at whatever MsPosition initialises it to.
                if (listUser.Count > 0)
                {
                    msPosition.lstUsers = listUser;
                }
                return msPosition;
            }
            catch (Exception coreEx)
            {
                // Exceptions are not converted to an MsResult here, unlike the write methods; they
                // propagate to the caller.
                throw (coreEx);
            }
        }

        //  添加新职位
        public MsResult AddNew(MsPosition msPos)
        {
            // Builds every statement first and runs them together, so the position row, its organ
            // link and its user links are sent in one ExecuteNonQuery call; the ID computed below
            // ties them together.
            MsResult msResult = new MsResult();
            try
            {
                if (msPos != null)
                {
                    List<string> lstSql = new List<string>();
                    StringBuilder sbSql = new StringBuilder();
                    string posOrder = msPos.posOrder;
                    if (string.IsNullOrEmpty(posOrder))
                    {
                        // When no order is supplied, the value DataUtils.GetMaxId returns for
                        // sys_a3_50 becomes the sort order.
                        posOrder = DataUtils.GetMaxId("sys_a3", "sys_a3_50").ToString();
                    }
                    // This one value is used as the new sys_a3_10, as the position side of the
                    // sys_r6 and sys_r2 rows, and as resultNum on success, so it must be computed
                    // before any statement is built.
                    int maxNoInt = DataUtils.GetMaxId("sys_a3", "sys_a3_10");
                    sbSql.Append("insert into sys_a3(sys_a3_10,sys_a3_20,sys_a3_30,sys_a3_40,sys_a3_50,sys_a3_60,sys_a3_130)");
                    sbSql.Append(" values(");
                    sbSql.Append(maxNoInt).Append(",");//职位ID
                    // posName, posCode and posDesc are dereferenced without a null check, so a
                    // null field throws NullReferenceException, which the catch turns into "-990";
                    // categoryCode1 alone is coalesced to an empty string.
                    sbSql.Append("'").Append(msPos.posName.Replace("'", "''")).Append("',");//职位名称为字符串需要加单引号
                    sbSql.Append("'").Append(msPos.posCode.Replace("'", "''")).Append("',");//职位编码为字符串需要加单引号
                    sbSql.Append("'").Append(msPos.posDesc.Replace("'", "''")).Append("',");//职位描述为字符串需要加单引号
                    sbSql.Append("'").Append(posOrder.Replace("'", "''")).Append("',");//职位顺序
                    sbSql.Append("'0',");//逻辑删除标志
                    sbSql.Append("'").Append((msPos.categoryCode1 ?? "").Replace("'", "''")).Append("'");//职位类别
                    sbSql.Append(")");
                    lstSql.Add(sbSql.ToString());
                    // Removing the whole content resets the builder so the next statement starts
                    // empty.
                    sbSql.Remove(0, sbSql.ToString().Length);
                    //职位所属机构
                    MsOrgan organObj = msPos.organObj;
                    if (organObj != null)
                    {

                        // SafeIds drops non-numeric parts, so an organ ID such as "abc" becomes
                        // empty and no sys_r6 row is written.
                        string organId = SafeIds(organObj.organId);
                        if (!string.IsNullOrEmpty(organId))
                        {
                            sbSql.Append("insert into sys_r6(sys_r6_10,sys_r6_20) values(");
                            sbSql.Append(organId).Append(",");//机构ID
                            sbSql.Append(maxNoInt);//职位ID
                            sbSql.Append(")");
                            lstSql.Add(sbSql.ToString());
                            sbSql.Remove(0, sbSql.ToString().Length);
                        }
                    }

                    //职位下的用户
                    MsUser UserObj = msPos.userObj;
                    if (UserObj != null)
                    {
                        string userIds = SafeIds(UserObj.userIds);
                        if (!string.IsNullOrEmpty(userIds))
                        {
                            //先把原来的删了后插入
                            string sqlDelR2 = "delete from sys_r2 where sys_r2_10 in(" + userIds + ")";
                            lstSql.Add(sqlDelR2);
                            if (!string.IsNullOrEmpty(userIds))
                            {
                                string[] userIdarry = userIds.Split(',');
                                for (int j = 0; j < userIdarry.Length; j++)
                                {
                                    sbSql.Append("insert into sys_r2(sys_r2_10,sys_r2_20,sys_r2_30) values(");
                                    sbSql.Append(userIdarry[j]).Append(",");//人员ID
                                    sbSql.Append(maxNoInt).Append(",");//职位ID
                                    sbSql.Append("'0'");//默认为主职
                                    sbSql.Append(")");
                                    lstSql.Add(sbSql.ToString());
                                    sbSql.Remove(0, sbSql.ToString().Length);
                                }
                            }
                        }
                    }

                    int rowsAffected = DataAccessor.ExecuteNonQuery(lstSql);
                    // Success depends only on ExecuteNonQuery returning a positive count; when it
                    // does, the caller receives the new position ID as a string.
                    if (rowsAffected > 0)
                    {
                        msResult.resultNum = maxNoInt.ToString();
                        msResult.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "保存失败！";
                    }
                }
                else
                {
                    // A null msPos never reaches the database and is reported as "-999".
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                }
            }
            catch (Exception coreEx)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = coreEx.Message;
            }
            return msResult;

        }
        
        //删除一个职位
        public MsResult Delete(string positionId)
        {
            // resultBool starts false so every failure path, including the catch, reports false
            // unless the statements affect rows.
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                List<string> lstSql = new List<string>();
                // The position row is kept and only flagged with sys_a3_60='1', so reads that
                // filter on '0' stop returning it, while its user links in sys_r2 and organ links
                // in sys_r6 are removed outright.
                string sql = "update sys_a3 set sys_a3_60='1' where sys_a3_10=" + SafeIds(positionId);
                lstSql.Add(sql);
                sql = "DELETE FROM SYS_R2 WHERE SYS_R2_20=" + SafeIds(positionId);
                lstSql.Add(sql);
                sql = "DELETE FROM SYS_R6 WHERE SYS_R6_20=" + SafeIds(positionId);
                lstSql.Add(sql);
                // All three statements go in one call; a positive count returned for the batch is
                // treated as success.
                int rowsAffected = DataAccessor.ExecuteNonQuery(lstSql);
                if (rowsAffected > 0)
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
            catch (Exception coreEx)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = coreEx.Message;
            }
            return msResult;
        }

        //编辑一个职位
        public MsResult Update(MsPosition msPos)
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;

            try
            {
                List<string> lstSql = new List<string>();
                // With an empty posId nothing runs and resultBool stays false. Otherwise every
                // text field except categoryCode1 is dereferenced, so a null name, code,
                // description or order throws and is reported as "-990".
                if (!string.IsNullOrEmpty(msPos.posId))
                {
                    //修改主表内容
                    string sql = "update sys_a3 set sys_a3_20='" + msPos.posName.Replace("'", "''")//职位名称
                        + "', sys_a3_30='" + msPos.posCode.Replace("'", "''")//职位编码
                        + "', sys_a3_40='" + msPos.posDesc.Replace("'", "''")//职位描述
                        + "', sys_a3_50='" + msPos.posOrder.Replace("'", "''")//职位顺序
                        + "', sys_a3_130='" + (msPos.categoryCode1 ?? "").Replace("'", "''")//职位类别
                        + "' where sys_a3_10=" + SafeIds(msPos.posId);//职位ID
                    
                    //更新主表内容
                    lstSql.Add(sql);
                    //处理关联职位与员工的关系
                    MsUser userObj = msPos.userObj;
                    // userIds is computed only when a user object is supplied; a null userObj
                    // leaves existing sys_r2 links untouched.
                    string userIds = userObj != null ? SafeIds(userObj.userIds) : null;
                   
                    //删除原有职位与员工的关系
                    if (userObj != null)
                    {
                        // Supplying a userObj replaces the position's user list: all current links
                        // for this position are removed first, so an object with empty userIds
                        // clears the list.
                        sql = "delete from sys_r2  where sys_r2_20 =" + SafeIds(msPos.posId);
                        lstSql.Add(sql);
                        if (!string.IsNullOrEmpty(userIds))
                        {
                            // The listed users' links to any other position are also removed, so
                            // after the inserts each listed user belongs only to this position.
                            // For posId 4 and userIds "5,8", the batch is the update, the delete
                            // for position 4, the delete for users 5 and 8, then two inserts.
                            sql = "delete from sys_r2 where sys_r2_10 in(" + userIds + ")";
                            lstSql.Add(sql);
                            //处理职位与员工的关系
                            if (!string.IsNullOrEmpty(userIds))
                            {
                                string[] userIdarry = userIds.Split(',');
                                for (int j = 0; j < userIdarry.Length; j++)
                                {
                                    sql = "insert into sys_r2(sys_r2_10,sys_r2_20,sys_r2_30) values("
                                    + userIdarry[j] + ", " //员工ID
                                    + SafeIds(msPos.posId) + ",'0')";
                                    //默认为主职
                                    //插入新数据
                                    lstSql.Add(sql);
                                }
                            }
                        }
                    }
                    int rowsAffected = DataAccessor.ExecuteNonQuery(lstSql);
                    // On success resultNum carries the posId that was passed in, not a newly
                    // generated one.
                    if (rowsAffected > 0)
                    {
                        msResult.resultBool = true;
                        msResult.resultNum = msPos.posId;
                        msResult.resultMsg = "更新成功！";
                    }
                    else
                    {
                        msResult.resultBool = false;
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "更新失败！";
                    }
                    sql = null;
                    lstSql = null;
                    
                }

            }
            catch (Exception coreEx)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = coreEx.Message;
            }
            return msResult;
        }

        //获得机构的职位
        /// <summary>
        ///根据某机构的ID返回所有职位
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sFilterIds">过滤的ID</param>
        /// <returns>职位信息</returns>
        public string GetAllPosByOrganId(string sOrganId, string sFilterIds)
        {
            // Builds the XML by string concatenation; with no matching rows the result is
            // "<POSES></POSES>". Names and codes are wrapped in CDATA, IDs are written raw.
            string sPoses = "<POSES>";
            string sPos = ""; 
            string whereClause = " 1=1 and sys_a3_60='0' ";
            if (!string.IsNullOrEmpty(sOrganId))
            {
                // The organ filter applies to the left-joined sys_r6, so only positions linked to
                // that organ survive the WHERE.
                whereClause += " and sys_r6_10=" + SafeIds(sOrganId);
            }
            if (!string.IsNullOrEmpty(sFilterIds))
            {
                // sFilterIds is reduced by SafeIds before going into NOT IN, e.g. "3,x,7" becomes
                // "not in(3,7)".
                whereClause += " and sys_a3_10 not in(" + SafeIds(sFilterIds) + ")";
            }
            // Results are ordered by sys_a3_50, the same column AddNew fills from posOrder.
            string sql = "select sys_a3_10 as posId,sys_a3_20 as posName,sys_a3_30 as posCode from (sys_a3 left join sys_r6 on sys_r6.sys_r6_20=sys_a3.sys_a3_10) where  " + whereClause + " order by sys_a3_50";
            using (IDataReader sqlReader = DataAccessor.ExecuteReader(sql))
            {
                while (sqlReader.Read())
                {
                    sPos =   "<POS>" + "<POSID>" + sqlReader["posId"].ToString() + "</POSID>"
                    + "<POSNAME><![CDATA[" + sqlReader["posName"].ToString() + "]]></POSNAME>"
                    + "<POSCODE><![CDATA[" + sqlReader["posCode"].ToString() + "]]></POSCODE></POS>";
                    sPoses = sPoses + sPos;
                }
            }
           
            sPoses =sPoses + "</POSES>";
            sPos = null;
            return sPoses;
        }
               
        /// <summary>
        ///根据某机构的ID返回所有职位
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sFilterIds">过滤的ID</param>
        /// <returns>职位信息</returns>
        public string GetAllPosByOrganId(string sOrganId, string sFilterIds,string menuId)
        {
            // Produces XML of the same shape as the two-argument overload: a POSES root with one
            // POS element per position, ordered by sys_a3_50.
            string sPoses = "<POSES>";
            string sPos = "";
            string whereClause = " 1=1 and sys_a3_60='0' ";
            if (!string.IsNullOrEmpty(sOrganId))
            {
                whereClause += " and sys_r6_10=" + SafeIds(sOrganId);
            }
            if (!string.IsNullOrEmpty(sFilterIds))
            {
                whereClause += " and sys_a3_10 not in(" + SafeIds(sFilterIds) + ")";
            }
            string sql = "select sys_a3_10 as posId,sys_a3_20 as posName,sys_a3_30 as posCode from (sys_a3 left join sys_r6 on sys_r6.sys_r6_20=sys_a3.sys_a3_10) where  " + whereClause + " order by sys_a3_50";
            using (IDataReader sqlReader = DataAccessor.ExecuteReader(sql))
            {
                while (sqlReader.Read())
                {
                    sPos = "<POS>" + "<POSID>" + sqlReader["posId"].ToString() + "</POSID>"
                    + "<POSNAME><![CDATA[" + sqlReader["posName"].ToString() + "]]></POSNAME>"
                    + "<POSCODE><![CDATA[" + sqlReader["posCode"].ToString() + "]]></POSCODE></POS>";
                    sPoses = sPoses + sPos;
                }
            }

            sPoses = sPoses + "</POSES>";
            sPos = null;
            return sPoses;
        }

        /// <summary>
        /// 返回所有匹配查询条件的职位，以XML返回结果
        /// </summary>
        public string GetPosXMLByName(string queryName, string sMatchType)
        {
            return string.Empty;
        }

        /// <summary>
        /// 根据职位ID返回所有的职位信息,返回XML格式
        /// </summary>
        /// <param name="sPosIds">职位ID字符串,使用逗号分割</param>
        public string GetPosesXMLByIds(string sPosIds)
        {
            // IDs are reduced by SafeIds before the IN list, so "3,abc,9" queries IN (3,9); the
            // POSES wrapper is written inside the using block, so an empty match still returns
            // "<POSES></POSES>".
            StringBuilder sbXml = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A3_10 AS POSID,SYS_A3_20 AS POSNAME,SYS_A3_30 AS POSCODE FROM SYS_A3 ");
            sbSql.Append(" WHERE SYS_A3_10 IN (").Append(SafeIds(sPosIds)).Append(") ");
            sbSql.Append(" ORDER BY SYS_A3_50 ASC ");
            using (IDataReader sqlReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                sbXml.Append("<POSES>");
                while (sqlReader.Read())
                {
                    sbXml.Append("<POS>");
                    sbXml.Append("<POSID>").Append(sqlReader["POSID"].ToString()).Append("</POSID>");
                    sbXml.Append("<POSNAME><![CDATA[").Append(sqlReader["POSNAME"].ToString()).Append("]]></POSNAME>");
                    sbXml.Append("<POSCODE><![CDATA[").Append(sqlReader["POSCODE"].ToString()).Append("]]></POSCODE>");
                    sbXml.Append("</POS>");
                }
                sbXml.Append("</POSES>");
            }
            return sbXml.ToString();
        }

        /// <summary>
        /// 导出职位清单
        /// </summary>
        public System.Data.DataSet GetExcelPosInfo()
        {
            string sqlStr = string.Empty;
            // Returns every non-deleted position with columns aliased PROID, PRONAME, PROCODE,
            // PRODESC and PROLAYERCODE plus three raw sys_a3 columns; no organ filter is applied.
            sqlStr = " SELECT SYS_A3_10 AS PROID,SYS_A3_20 AS PRONAME,SYS_A3_30 AS PROCODE,SYS_A3_40 AS PRODESC,";
            sqlStr += " SYS_A3_70 AS PROLAYERCODE,SYS_A3_80,SYS_A3_90,SYS_A3_100 FROM SYS_A3 ";
            sqlStr += " WHERE SYS_A3_60='0'";
            return DataAccessor.ExecuteDataSet(sqlStr.ToString());
        }

        /// <summary>
        /// 检查职位名称是否已经存在，同一机构下不能有重复的
        /// </summary>
        /// <param name="sPosId">职位ID</param>
        /// <param name="sPosName">职位名称</param>
        /// <param name="sOrganId">机构ID</param>
        /// <returns>存在标志</returns>
        public bool CheckPosNameExist(string sPosId, string sPosName, string sOrganId)
        {
            // Without an organ ID no query runs and the name is reported as not existing.
            bool hasExist = false;
            if (!string.IsNullOrEmpty(sOrganId))
            {
                string sCurName = "";
                string sql = " select a3.sys_a3_20 from (sys_a3 a3 left join sys_r6 r6 on r6.sys_r6_20=a3.sys_a3_10) where a3.sys_a3_60='0' and r6.sys_r6_10=" + SafeIds(sOrganId);
                // When a position ID is given, that position is excluded, so saving an existing
                // position under its own name does not count as a duplicate.
                string safePosId = SafeIds(sPosId);
                if (!string.IsNullOrEmpty(safePosId))
                {
                    sql += " and a3.sys_a3_10<>" + safePosId;
                }
                using (IDataReader sql_reader = DataAccessor.ExecuteReader(sql))
                {
                    while (sql_reader.Read())
                    {
                        sCurName = sql_reader["sys_a3_20"].ToString();
                        // Both sides are trimmed and compared with case-sensitive ordinal
                        // equality, so " Sales" matches "Sales" but "sales" does not; a null
                        // sPosName throws here and is not caught.
                        if (sPosName.Trim().Equals(sCurName.Trim()))
                        {
                            hasExist = true;
                            break;
                        }
                    }
                }
            }
            return hasExist;
        }

        /// <summary>
        /// 只保留逗号分隔的数字ID
        /// </summary>
        private static string SafeIds(string ids)
        {
            // Null or empty input is returned unchanged. Otherwise each comma-separated piece is
            // trimmed and kept only if it parses as a long, then rewritten from the parsed value:
            // " 12, x,007" becomes "12,7". If no piece parses, the result is an empty string.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            List<string> lstIds = new List<string>();
            foreach (string id in ids.Split(','))
            {
                long value;
                if (long.TryParse(id.Trim(), out value))
                {
                    lstIds.Add(value.ToString());
                }
            }
            return string.Join(",", lstIds.ToArray());
        }

    }
}
