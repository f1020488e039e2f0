/*
 * Implements the position operations of IPos with hand-built SQL against the sys_a3 position
 * table, the sys_r6 organization–position link table and the sys_r2 user–position link table.
 * Reads use DataAccessor readers or a DataSet and return either MsPosition objects or XML strings.
 * Writes collect several statements in a list, pass the list to DataAccessor.ExecuteNonQuery in
 * one call, and report the outcome through MsResult codes. Ids go through ToSqlIds and free text
 * through ToSqlText or a quote-doubling Replace before being concatenated. A row with
 * sys_a3_60='0' is live, Delete sets it to '1', and most queries keep only '0' rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using Callemex.Interface;
using System.Web;

namespace Callemex.SysOrgan
{
    public class PosSQL : IPos
    {
        #region 成员方法
        /// <summary>
        /// Fills an MsPosition in two reads. The first row of the position query supplies the
        /// fields, and a second query collects the live users linked through sys_r2. The three LEFT
        /// JOINs on BAS_A1 turn the codes in SYS_A3_130/140/150 into display names, so a code with
        /// no BAS_A1 match still returns the position, with an empty name, since DBNull.ToString()
        /// gives "".
        /// </summary>
        public MsPosition GetPosInfo(string positionId)
        {
            try
            {
                MsPosition msPosition = new MsPosition();
                List<MsUser> userList = new List<MsUser>();
                string sql;

                // '1=1' lets further conditions be appended with " and ...". When positionId is
                // null or empty no id filter is added, and whichever row comes back first fills
                // the object.
                string sWhereClause = " 1=1 and sys_a3_60='0' ";
                if (!String.IsNullOrEmpty(positionId))
                {
                    sWhereClause += " and sys_a3_10=" + ToSqlIds(positionId);
                }

                sql = @"select *,B1.BAS_A1_40 AS categoryName1,B2.BAS_A1_40 AS categoryName2,B3.BAS_A1_40 AS categoryName3 
                            from sys_a3  
                         LEFT JOIN BAS_A1 B1 ON SYS_A3_130 = B1.BAS_A1_30
                         LEFT JOIN BAS_A1 B2 ON SYS_A3_140 = B2.BAS_A1_30
                         LEFT JOIN BAS_A1 B3 ON SYS_A3_150 = B3.BAS_A1_30
                         where " + sWhereClause;

                using (IDataReader dataReader = DataAccessor.ExecuteReader(sql))
                {
                    // Only one row is read. If none matches, the fields are left unset and the
                    // object is still returned.
                    if (dataReader.Read())
                    {
                        msPosition.posName = dataReader["sys_a3_20"].ToString();
                        msPosition.posCode = dataReader["sys_a3_30"].ToString();
                        msPosition.posDesc = dataReader["sys_a3_40"].ToString();
                        msPosition.posOrder = dataReader["sys_a3_50"].ToString();
                        msPosition.string1 = dataReader["SYS_A3_80"].ToString();
                        msPosition.string2 = dataReader["SYS_A3_90"].ToString();
                        msPosition.string3 = dataReader["SYS_A3_100"].ToString();
                        msPosition.categoryCode1 = dataReader["SYS_A3_130"].ToString();
                        msPosition.categoryCode2 = dataReader["SYS_A3_140"].ToString();
                        msPosition.categoryCode3 = dataReader["SYS_A3_150"].ToString();
                        msPosition.categoryName1 = dataReader["categoryName1"].ToString();
                        msPosition.categoryName2 = dataReader["categoryName2"].ToString();
                        msPosition.categoryName3 = dataReader["categoryName3"].ToString();
                    }
                }
                // The left join to sys_a1 plus sys_a1_90='0' also drops link rows whose user is
                // missing, because the join leaves sys_a1_90 null and null='0' is not true.
                sql = @"select a1.sys_a1_10 userId,a1.sys_a1_40 userName from sys_r2 left join sys_a1 a1 on a1.sys_a1_10=sys_r2_10 where a1.sys_a1_90='0' and sys_r2_20=" + ToSqlIds(positionId);
                using (IDataReader dataReader = DataAccessor.ExecuteReader(sql))
                {
                    while (dataReader.Read())
                    {
                        MsUser MsUser = new MsUser();

                        MsUser.userId = dataReader["userId"].ToString();
                        MsUser.userName = dataReader["userName"].ToString();
                        userList.Add(MsUser);

                    }
                }
                // lstUsers is assigned only when at least one user was found; otherwise it keeps
                // whatever value MsPosition gives it.
                if (userList.Count > 0)
                {
                    msPosition.lstUsers = userList;
                }
                return msPosition;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Builds one insert for sys_a3, an optional sys_r6 link and optional sys_r2 user links,
        /// all keyed by the same new posId, and sends them as one list. resultNum carries the new
        /// id on success, "-1" when the batch reports no affected rows and "-999" for a null msPos.
        /// It carries "-990", with the exception message, for any thrown error, such as a null
        /// posName or a non-numeric posOrder reaching int.Parse.
        /// </summary>
        public MsResult AddNew(MsPosition msPos)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (msPos != null)
                {
                    List<string> lstSql = new List<string>();
                    StringBuilder sbSql = new StringBuilder();

                    //插入岗位信息
                    string sOrder = msPos.posOrder;
                    // When no order is given, the sort value comes from DataUtils.GetMaxId over
                    // sys_a3_50, which is the column that GetAllPosByOrganId and GetPosesXMLByIds
                    // sort by.
                    if (String.IsNullOrEmpty(sOrder))
                    {
                        sOrder = DataUtils.GetMaxId("sys_a3", "sys_a3_50").ToString();
                    }

                    // The id is taken before any statement runs. It is reused by the link inserts
                    // and returned in resultNum, so every statement in the batch refers to the
                    // same position.
                    int posId = DataUtils.GetMaxId("sys_a3", "sys_a3_10");
                    sbSql.Append("insert into sys_a3(sys_a3_10,sys_a3_20,sys_a3_30,sys_a3_40,sys_a3_50,sys_a3_60");
                    sbSql.Append(",SYS_A3_80,SYS_A3_90,SYS_A3_100,SYS_A3_130,SYS_A3_140,SYS_A3_150) ");
                    sbSql.Append(" values(");
                    sbSql.Append(posId).Append(",");
                    sbSql.Append("'").Append(msPos.posName.Replace("'", "''")).Append("',");
                    sbSql.Append("'").Append(msPos.posCode.Replace("'", "''")).Append("',");
                    sbSql.Append("'").Append(msPos.posDesc.Replace("'", "''")).Append("',");
                    // int.Parse makes the order a bare number in the statement. Text such as "a1"
                    // throws FormatException, which the catch turns into resultNum "-990".
                    sbSql.Append(int.Parse(sOrder)).Append(",");
                     //非过时
                    sbSql.Append("'0',");
                    // ToSqlText returns null for null input, and StringBuilder.Append of a null
                    // string adds nothing, so a missing value is stored as ''.
                    sbSql.Append("'").Append(ToSqlText(msPos.string1)).Append("',");
                    sbSql.Append("'").Append(ToSqlText(msPos.string2)).Append("',");
                    sbSql.Append("'").Append(ToSqlText(msPos.string3)).Append("',");
                    sbSql.Append("'").Append(ToSqlText(msPos.categoryCode1)).Append("',");
                    sbSql.Append("'").Append(ToSqlText(msPos.categoryCode2)).Append("',");
                    sbSql.Append("'").Append(ToSqlText(msPos.categoryCode3)).Append("'");
                    sbSql.Append(")");

                    lstSql.Add(sbSql.ToString());

                    // Clearing the builder lets it hold the next statement; without this the next
                    // statement would start with the text of the previous one.
                    sbSql.Remove(0, sbSql.ToString().Length);

                    //更新岗位机构关系表
                    MsOrgan msOrgan = msPos.organObj;
                    if (null != msOrgan)
                    {
                        // ToSqlIds keeps only digits and commas, so an organId with neither
                        // becomes empty and no sys_r6 row is written.
                        string organId = ToSqlIds(msOrgan.organId);
                        if (!String.IsNullOrEmpty(organId))
                        {
                            sbSql.Append("insert into sys_r6(sys_r6_10,sys_r6_20) values(");
                            sbSql.Append(organId).Append(",");
                            sbSql.Append(posId);
                            sbSql.Append(")");

                            lstSql.Add(sbSql.ToString());

                            sbSql.Remove(0, sbSql.ToString().Length);
                        }
                    }
                    //人员岗位关系表
                    MsUser msUser = msPos.userObj;
                    if (null != msUser)
                    {
                        string userIds = ToSqlIds(msUser.userIds);
                        if (!String.IsNullOrEmpty(userIds))
                        {
                            //删除原有的记录
                            string sql = "delete from sys_r2 where sys_r2_10 in(" + userIds + ")";
                            // Removing the listed users' existing sys_r2 rows first leaves each of
                            // them linked to this new position only. This delete must stay ahead
                            // of the inserts in lstSql.
                            lstSql.Add(sql);
                            if (!String.IsNullOrEmpty(userIds))
                            {
                                // Each comma-separated id gets its own insert with sys_r2_30 '0'.
                                // For userIds "5,7" this adds (5, posId, '0') and (7, posId, '0').
                                string[] userIdArray = userIds.Split(',');
                                for (int i = 0; i < userIdArray.Length; i++)
                                {
                                    sbSql.Append("insert into sys_r2(sys_r2_10,sys_r2_20,sys_r2_30) values(");
                                    sbSql.Append(userIdArray[i]).Append(",");
                                    sbSql.Append(posId).Append(",");
                                    sbSql.Append("'0'");
                                    sbSql.Append(")");
                                    lstSql.Add(sbSql.ToString());

                                    sbSql.Remove(0, sbSql.ToString().Length);
                                }
                            }
                        }
                    }
                    int result = DataAccessor.ExecuteNonQuery(lstSql);
                    // Success is judged only by result > 0, the single value
                    // DataAccessor.ExecuteNonQuery returns for the whole list.
                    if (result > 0)
                    {
                        msResult.resultNum = posId.ToString();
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
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                }
            }
            catch (System.Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Removes a position softly: sys_a3 keeps the row with sys_a3_60 set to '1', while its
        /// sys_r2 user links and sys_r6 organization link are deleted outright. On every path
        /// resultBool, resultNum and resultMsg are all set: "1" for success, "-1" when the batch
        /// reports no affected rows and "-990" on an exception.
        /// </summary>
        public MsResult Delete(string positionId)
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                List<string> lstSql = new List<string>();
                //删除岗位
                string sql = "update sys_a3 set sys_a3_60='1' where sys_a3_10=" + ToSqlIds(positionId);
                lstSql.Add(sql);

                //删除人员岗位关系
                sql = "DELETE FROM SYS_R2 WHERE SYS_R2_20=" + ToSqlIds(positionId);
                lstSql.Add(sql);

                //删除岗位机构关系表
                sql = "DELETE FROM SYS_R6 WHERE SYS_R6_20=" + ToSqlIds(positionId);
                lstSql.Add(sql);

                int result = DataAccessor.ExecuteNonQuery(lstSql);
                if (result > 0)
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
            catch (System.Exception ex)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Does nothing unless posId is non-empty; in that case resultBool stays false and
        /// resultNum and resultMsg are never assigned. Otherwise it rewrites every listed column of
        /// the sys_a3 row, so callers must send the full position. A null posName, posCode,
        /// posDesc, posOrder or string1–3 throws and yields "-990", while null category codes
        /// become ''.
        /// </summary>
        public MsResult Update(MsPosition msPos)
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                List<string> lstSql = new List<string>();
                if (!String.IsNullOrEmpty(msPos.posId))
                {
                    //更新岗位基本信息
                    string sql = "update sys_a3 set sys_a3_20='" + msPos.posName.Replace("'", "''") + "'"
                        + ", sys_a3_30='" + msPos.posCode.Replace("'", "''") + "'"
                        + ", sys_a3_40='" + msPos.posDesc.Replace("'", "''") + "'"
                        + ", sys_a3_50='" + msPos.posOrder.Replace("'", "''") + "'"
                        + ", sys_a3_80='" + msPos.string1.Replace("'", "''") + "'"
                        + ", sys_a3_90='" + msPos.string2.Replace("'", "''") + "'"
                        + ", sys_a3_100='" + msPos.string3.Replace("'", "''") + "'"
                        + ", sys_a3_130='" + ToSqlText(msPos.categoryCode1) + "'"
                        + ", sys_a3_140='" + ToSqlText(msPos.categoryCode2) + "'"
                        + ", sys_a3_150='" + ToSqlText(msPos.categoryCode3) + "'"
                        + " where sys_a3_10=" + ToSqlIds(msPos.posId);
                    lstSql.Add(sql);

                    //更新岗位关联人员信息
                    if (null != msPos.userObj)
                    {
                        // A present userObj replaces the position's user list. All of the
                        // position's sys_r2 rows go first, then the listed users' other links are
                        // removed and one row per user is inserted. For userIds "5,7" and posId
                        // "3", the batch deletes sys_r2_20=3, deletes sys_r2_10 in(5,7) and
                        // inserts (5, 3, '0') and (7, 3, '0'). An empty userIds leaves the
                        // position with no users.
                        MsUser msUser = msPos.userObj;
                        string userIds = ToSqlIds(msUser.userIds);
                        //删除原有的记录
                        sql = "delete from sys_r2  where sys_r2_20 =" + ToSqlIds(msPos.posId);
                        lstSql.Add(sql);

                        if (!String.IsNullOrEmpty(userIds))
                        {
                            //删除原有的记录
                            sql = "delete from sys_r2 where sys_r2_10 in(" + userIds + ")";
                            // This delete runs in the same batch as the statements below.
                            lstSql.Add(sql);
                            if (!String.IsNullOrEmpty(userIds))
                            {
                                string[] userIdArray = userIds.Split(',');
                                for (int i = 0; i < userIdArray.Length; i++)
                                {

                                    sql = "insert into sys_r2(sys_r2_10,sys_r2_20,sys_r2_30) values(" + userIdArray[i]
                                        + ", " + ToSqlIds(msPos.posId) + ",'0')";
                                    lstSql.Add(sql);
                                }
                            }
                        }
                    }
                    int result = DataAccessor.ExecuteNonQuery(lstSql);
                    if (result > 0)
                    {
                        msResult.resultBool = true;
                        // On success resultNum echoes the caller's posId rather than a new id.
                        msResult.resultNum = msPos.posId;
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
            catch (System.Exception ex)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Returns live positions as one XML string ordered by sys_a3_50, optionally limited to one
        /// organization through sys_r6 and excluding the ids in sFilterIds. Each row becomes a POS
        /// element with POSID as plain text and POSNAME and POSCODE wrapped in CDATA. With no rows
        /// the result is "&lt;POSES&gt;&lt;/POSES&gt;".
        /// </summary>
        public string GetAllPosByOrganId(string sOrganId, string sFilterIds)
        {
            string sPoses = "<POSES>";
            string sPos = "";
            string sWhereClause = " 1=1 and sys_a3_60='0' ";

            if (!String.IsNullOrEmpty(sOrganId))
            {
                sWhereClause += " and r.sys_r6_10=" + ToSqlIds(sOrganId);
            }

            if (!String.IsNullOrEmpty(sFilterIds))
            {
                // For sFilterIds "2,4" this adds "and sys_a3_10 not in(2,4)". Because ToSqlIds
                // keeps only digits and commas, "2, 4" also becomes "2,4".
                sWhereClause += " and sys_a3_10 not in(" + ToSqlIds(sFilterIds) + ")";
            }

            string sql = "select sys_a3_10 posId,sys_a3_20 posName,sys_a3_30 posCode from sys_a3 left join sys_r6 r on sys_r6_20=sys_a3_10 where "
                + sWhereClause + " order by sys_a3_50";

            using (IDataReader dataReader = DataAccessor.ExecuteReader(sql))
            {
                while (dataReader.Read())
                {
                    sPos = "<POS><POSID>" + dataReader["posId"].ToString()
                        + "</POSID><POSNAME><![CDATA[" + dataReader["posName"].ToString()
                        + "]]></POSNAME><POSCODE><![CDATA[" + dataReader["posCode"].ToString() + "]]></POSCODE></POS>";

                    sPoses = sPoses + sPos;
                }
            }
            sPoses = sPoses + "</POSES>";
            sPos = null;
            return sPoses;
        }

        /// <summary>
        /// 查询机构下岗位信息字符
        /// </summary>
        /// <param name="sOrganId">机构ID</param>
        /// <param name="sFilterIds">过滤岗位ID</param>
        /// <param name="menuId">菜单权限</param>
        /// <returns></returns>
        public string GetAllPosByOrganId(string sOrganId, string sFilterIds, string menuId)
        {
            // Applies the same organization and exclusion filters as the two-argument overload. It
            // then narrows the result with a condition that SysRightInterface.SysMenuDataRight
            // returns for the logged-in user, menuId, "2" and table SYS_A3.
            string sPoses = "<POSES>";
            string sPos = "";
            string sWhereClause = " 1=1 and sys_a3_60='0' ";

            if (!String.IsNullOrEmpty(sOrganId))
            {
                sWhereClause += " and r.sys_r6_10=" + ToSqlIds(sOrganId);
            }

            if (!String.IsNullOrEmpty(sFilterIds))
            {
                sWhereClause += " and sys_a3_10 not in(" + ToSqlIds(sFilterIds) + ")";
            }

            //岗位权限
            Callemex.Interface.SysRightInterface sysright = new SysRightInterface();
            // The login user is read from the "LogUserInfo" session entry, so this overload needs
            // a current HTTP request with session state. Outside one, HttpContext.Current is null
            // and the access throws NullReferenceException.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string sPosIds = sysright.SysMenuDataRight(loginUser, menuId, "2", "SYS_A3");

            // The returned value is appended as a raw SQL condition after "and". An empty result
            // adds no restriction, so every position passing the other filters is listed.
            if (!String.IsNullOrEmpty(sPosIds))
            {
                sWhereClause += " and " + sPosIds;
            }
            string sql = "select sys_a3_10 posId,sys_a3_20 posName,sys_a3_30 posCode from sys_a3 left join sys_r6 r on sys_r6_20=sys_a3_10 where "
                + sWhereClause + " order by sys_a3_50";

            using (IDataReader dataReader = DataAccessor.ExecuteReader(sql))
            {
                while (dataReader.Read())
                {
                    sPos = "<POS><POSID>" + dataReader["posId"].ToString()
                        + "</POSID><POSNAME><![CDATA[" + dataReader["posName"].ToString()
                        + "]]></POSNAME><POSCODE><![CDATA[" + dataReader["posCode"].ToString() + "]]></POSCODE></POS>";

                    sPoses = sPoses + sPos;
                }
            }
            sPoses = sPoses + "</POSES>";
            sPos = null;
            return sPoses;
        }

        /// <summary>
        /// 根据名称模糊查询岗位
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType">1左，2右，3中间</param>
        /// <returns></returns>
        public string GetPosXMLByName(string queryName, string sMatchType)
        {
            return string.Empty;
        }

        /// <summary>
        /// 根据岗位集合ID查询岗位字符集合
        /// </summary>
        /// <param name="sPosIds">岗位集合ID</param>
        /// <returns></returns>
        public string GetPosesXMLByIds(string sPosIds)
        {
            // Looks up the given ids in sys_a3 and emits the same POS element layout as
            // GetAllPosByOrganId, ordered by sys_a3_50. This query has no sys_a3_60 condition, so
            // a requested id is returned whatever its deletion flag.
            StringBuilder sbResult = new StringBuilder();
            // The result holds a single POSES element with the list of positions.

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT SYS_A3_10 AS POSID,SYS_A3_20 AS POSNAME,SYS_A3_30 AS POSCODE FROM SYS_A3 ");
            sbSql.Append(" WHERE SYS_A3_10 IN (").Append(ToSqlIds(sPosIds)).Append(") ");
            sbSql.Append(" ORDER BY SYS_A3_50 ASC ");

            using (IDataReader dataReader = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                sbResult.Append("<POSES>");
                while (dataReader.Read())
                {
                    sbResult.Append("<POS>");
                    sbResult.Append("<POSID>").Append(dataReader["POSID"].ToString()).Append("</POSID>");
                    sbResult.Append("<POSNAME><![CDATA[").Append(dataReader["POSNAME"].ToString()).Append("]]></POSNAME>");
                    sbResult.Append("<POSCODE><![CDATA[").Append(dataReader["POSCODE"].ToString()).Append("]]></POSCODE>");
                    sbResult.Append("</POS>");
                }
                sbResult.Append("</POSES>");
            }
            return sbResult.ToString();
        }

        /// <summary>
        /// 获取岗位列表生成Excel
        /// </summary>
        /// <returns></returns>
        public DataSet GetExcelPosInfo()
        {
            DataSet table = new DataSet();
            string sql = string.Empty;       

            // Returns one DataSet of every live position, with PRO* aliases for the main columns
            // and the raw SYS_A3_80/90/100 columns. There is no ORDER BY, so the database decides
            // row order.
            sql = " SELECT SYS_A3_10 AS PROID,SYS_A3_20 AS PRONAME,SYS_A3_30 AS PROCODE,SYS_A3_40 AS PRODESC,";
            sql += " SYS_A3_70 AS PROLAYERCODE,SYS_A3_80,SYS_A3_90,SYS_A3_100 FROM SYS_A3 ";
            sql += " WHERE SYS_A3_60='0'";
            
            table = DataAccessor.ExecuteDataSet(sql.ToString());
            return table;
        }

        /// <summary>
        /// 验证岗位名称在单位下是否已经存在
        /// </summary>
        /// <param name="sPosId">岗位ID,为空为新增动作</param>
        /// <param name="sPosName">岗位名称</param>
        /// <param name="sOrganId">单位ID</param>
        /// <returns></returns>
        public bool CheckPosNameExist(string sPosId, string sPosName, string sOrganId)
        {
            // Loads the names of live positions linked to the organization through sys_r6 and
            // compares each, trimmed, with the trimmed sPosName, stopping at the first match. The
            // comparison is case-sensitive, so " Clerk " matches a stored "Clerk" but "clerk" does
            // not. An empty sOrganId skips the query and returns false.
            bool bResult = false;
            if (!string.IsNullOrEmpty(sOrganId))
            {
                string posName = "";
                string sql = " select sys_a3_20 from sys_a3 left join sys_r6 r6 on r6.sys_r6_20=sys_a3_10 where sys_a3_60='0' and r6.sys_r6_10=" + ToSqlIds(sOrganId);
                string sSelfId = ToSqlIds(sPosId);
                // When sPosId yields digits, that position is left out of the query, so an edit
                // that keeps its own name is not reported as a clash.
                if (!string.IsNullOrEmpty(sSelfId))
                {
                    sql += " and sys_a3_10<>" + sSelfId;
                }

                using (IDataReader dataReader = DataAccessor.ExecuteReader(sql))
                {
                    while (dataReader.Read())
                    {
                        posName = dataReader["sys_a3_20"].ToString();
                        if (sPosName.Trim().Equals(posName.Trim()))
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }
            return bResult;
        }

        #endregion

        /// <summary>
        /// ID集合只保留数字和逗号
        /// </summary>
        /// <param name="ids">1,2,3</param>
        /// <returns></returns>
        private static string ToSqlIds(string ids)
        {
            // Keeps only '0'–'9' and ',' and drops every other character; null returns null and an
            // empty string returns empty. For "1, 2;3" the result is "1,23", because the space and
            // semicolon are removed rather than treated as separators.
            if (ids == null)
            {
                return null;
            }
            StringBuilder sbIds = new StringBuilder();
            foreach (char c in ids)
            {
                if ((c >= '0' && c <= '9') || c == ',')
                {
                    sbIds.Append(c);
                }
            }
            return sbIds.ToString();
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string ToSqlText(string text)
        {
            // Doubles each single quote so the text can sit inside a '...' SQL literal, so O'Neil
            // becomes O''Neil. Null returns null, which the callers' Append or string
            // concatenation writes as nothing.
            if (text == null)
            {
                return null;
            }
            return text.Replace("'", "''");
        }
    }
}
