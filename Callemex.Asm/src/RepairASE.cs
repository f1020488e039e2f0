/*
 * Manages two kinds of repair records in the database: ordinary repair registrations in ASM_B11,
 * tied to assets through link rows in ASM_R11, and heavy repairs (大修) in ASM_B19, tied through
 * ASM_R19, while keeping the status columns of the linked ASM_A1 asset rows in step. Write methods
 * collect several SQL strings in a list and pass the whole list to one
 * DataAccessor.ExecuteNonQuery call. They report through MsResult codes: the record id or "1" on
 * success, "-1" when the returned count is not positive, "-990" with the exception text, and
 * "-999" for a missing argument. Read methods map each reader column into MsRepairReg or
 * MsHeavyRepair with ToString, and several accept caller condition text whose $$name$$ tokens are
 * swapped for column names before it is appended to WHERE. Helpers that join linked asset ids into
 * comma lists feed the IN (...) clauses of later updates, so links must be read before the
 * statements that delete them run.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Xml.Linq;

using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Interface;

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// No fields are declared, so every call builds its own SQL and opens its own readers, and
    /// nothing carries over between calls; the current user always comes from Common.MsLoginUser
    /// and the clock from DateLib or DateTime.Now.
    /// </summary>
    public class RepairASE : IRepair
    {
        #region 获取字符串方式的资产名称
        /// <summary>
        /// 获取字符串方式的资产名称
        /// </summary>
        /// <param name="assetIds"></param>
        /// <param name="enSeparator"></param>
        /// <returns></returns>
        public string GetAstNamesByIds(string assetIds, eSeparator enSeparator)
        {
            // Builds one display string of asset names for the ids in assetIds; a null or empty
            // list returns "" before any query runs.
            string sResult = "";
            if (string.IsNullOrEmpty(assetIds)) return sResult;
            // A single space is the default separator, and every enum value except
            // eSeparator.COMMA keeps it.
            string separatorChar = " ";
            if (enSeparator == Message.eSeparator.COMMA)
                separatorChar = ",";
            // assetIds goes straight into IN (...), so it must already be a comma list of numeric
            // ids such as "3,7"; there is no ORDER BY, so names come back in whatever order the
            // database returns.
            string sqlStr = "SELECT ASM_A1_50 AS ASTNAME FROM ASM_A1 WHERE ASM_A1_10 IN (" + assetIds + ")";
            string assetName = "";
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlStr))
            {
                while (idr.Read())
                {
                    assetName = idr["ASTNAME"].ToString();
                    // The separator is added only once sResult is non-empty: rows "Desk" and
                    // "Chair" with COMMA give "Desk,Chair". If the first name is empty, sResult
                    // stays empty and the next name is also added with no leading separator.
                    sResult += string.IsNullOrEmpty(sResult) ? assetName : separatorChar + assetName;
                }
            }
            return sResult;
        }
        #endregion

        #region 保存维修登记数据
        /// <summary>
        /// 保存维修登记数据
        /// </summary>
        /// <param name="msRepairReg"></param>
        /// <returns></returns>
        public MsResult SaveRepairRegInfo(MsRepairReg msRepairReg)
        {
            // The result object is created first so that the early return below still hands back a
            // populated MsResult.
            MsResult msResult = new MsResult();
            // A null registration is rejected with "-999" and its message, and the database is not
            // touched.
            if (null == msRepairReg)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // An empty regRecId selects the insert path, which assigns a new id and a generated
            // registration code. Any non-empty value is treated as an existing ASM_B11_10, and
            // that row is rewritten in place, so callers must leave the id empty when creating.
            if (string.IsNullOrEmpty(msRepairReg.regRecId))
            {
                msResult = this.saveRepairRegInfo(msRepairReg);
            }
            else
            {
                msResult = this.updateRepairRegInfo(msRepairReg);
            }
            return msResult;
        }
        #endregion

        #region 设置修复
        /// <summary>
        /// 设置修复
        /// </summary>
        /// <param name="regRecId"></param>
        /// <returns></returns>
        public MsResult SetRepairComplete(string regRecId)
        {
            MsResult ms = new MsResult();
            // Unlike the save path, this method sets inum as well as resultNum on every outcome,
            // so callers can test either one.
            if (string.IsNullOrEmpty(regRecId))
            {
                ms.inum = -999;
                ms.resultNum = "-999";
                ms.resultMsg = "操作失败:缺少必要参数!";
                return ms;
            }

            try
            {
                List<string> sqlArr = new List<string>();
                string sqlStr = "";

                //修改维修表的完成时间，将状态修改为已修复
                string endDt = DateLib.GetSysCurDateTime(FormatType.second);
                // One timestamp at second precision becomes the completion time in ASM_B11_40.
                // regRecId is written unquoted, so it must be a numeric id. The code '089002'
                // written to ASM_B11_150 is one of the three that ValidateRepairStatus reports.
                sqlStr = "UPDATE ASM_B11 SET ASM_B11_40='" + endDt + "',ASM_B11_150='089002' WHERE ASM_B11_10=" + regRecId;
                sqlArr.Add(sqlStr);

                // 假如是已经完成资产的数据,首先取出其资产Id
                string assetIds = GetRepairRegAstIds(regRecId);
                // GetRepairRegAstIds has just read the links, before anything in sqlArr has run.
                // With no linked assets, the list becomes "0", so the IN (...) clause below stays
                // valid SQL instead of having empty parentheses.
                if (string.IsNullOrEmpty(assetIds))
                {
                    assetIds = "0";
                }
                // ASM_A1_120 is restored from the value that saveRepairRegInfo's isCheck "2" path
                // saved in ASM_A1_130, and then 130 is cleared. Example: an asset with 120='X'
                // registered that way holds 130='X', 120='001004'; after completion it holds
                // 120='X', 130=''. For an asset whose 130 is empty, that empty value is what gets
                // copied into 120.
                sqlStr = "UPDATE ASM_A1 SET ASM_A1_120=ASM_A1_130,ASM_A1_130='',ASM_A1_370='051000' WHERE ASM_A1_10 IN (" + assetIds + ")";
                sqlArr.Add(sqlStr);

                // Both statements go to DataAccessor in one call; any positive returned count
                // means success, and zero or less becomes "-1".
                int res = DataAccessor.ExecuteNonQuery(sqlArr);
                if (res > 0)
                {
                    ms.inum = 1;
                    ms.resultNum = "1";
                    ms.resultMsg = "设置成功！";
                }
                else
                {
                    ms.inum = -1;
                    ms.resultNum = "-1";
                    ms.resultMsg = "设置失败！";
                }

                sqlArr = null;
            }
            catch (Exception ex)
            {
                // Errors from the link lookup or from the batch become "-990" with the exception
                // text instead of propagating.
                ms.inum = -990;
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }

            return ms;
        }
        #endregion

        #region 查询维修登记表数据
        /// <summary>
        /// 查询维修登记表数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRepairReg> GetRepairRegInfoList(MsQuery msQuery)
        {
            // Returns every repair registration that matches the optional condition in
            // msQuery.queryText, sorted by registration code descending; an empty list means
            // nothing matched.
            List<MsRepairReg> list = new List<MsRepairReg>();
            try
            {
                // " 1=1 " gives WHERE a body even when there is no condition, and lets the
                // caller's text always be joined with AND.
                string whereClause = " 1=1 ";
                if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
                {
                    // queryText is raw SQL condition text, and the tokens are replaced by plain
                    // string substitution, so "$$repairUserId$$=5" becomes "ASM_B11_20=5". Any
                    // other text, including real column names, passes through unchanged.
                    string inSQL = msQuery.queryText;
                    inSQL = inSQL.Replace("$$repairUserId$$", "ASM_B11_20");
                    inSQL = inSQL.Replace("$$repairDeptIds$$", "ASM_B11_110");
                    inSQL = inSQL.Replace("$$repairDt$$", "ASM_B11_30");
                    inSQL = inSQL.Replace("$$repairState$$", "ASM_B11_150");
                    whereClause += " AND " + inSQL;
                }

                StringBuilder sqlStr = new StringBuilder();
                // DISTINCT is needed because the ASM_R11 and ASM_A1 joins give one row per linked
                // asset; without it, a repair with three assets would be listed three times. The
                // asset alias S adds no output columns, but it lets queryText filter on asset
                // fields.
                sqlStr.Append(" SELECT distinct  ASM_B11.*,U.SYS_A1_40 AS regUserName,B.BAS_A1_40 AS repairState, ");
                sqlStr.Append(" D.SYS_A2_20 AS jingbanDept,MD.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 as confirmPerson ");
                // The seven opening brackets pair with the seven joins below, so adding or
                // removing a join means changing this count too.
                sqlStr.Append(" FROM (((((((ASM_B11 ");
                sqlStr.Append(" LEFT JOIN ASM_R11 ON ASM_B11.ASM_B11_10 = ASM_R11.ASM_R11_20)  ");
                sqlStr.Append(" LEFT JOIN ASM_A1 S ON ASM_R11.ASM_R11_10 = S.ASM_A1_10) ");
                // SYS_A1 is joined three times under different aliases: U for ASM_B11_20, MD for
                // ASM_B11_300 and CR for ASM_B11_270. Each one supplies its own SYS_A1_40 as a
                // separate name column.
                sqlStr.Append(" LEFT JOIN SYS_A1 U ON ASM_B11.ASM_B11_20 = U.SYS_A1_10)  ");
                sqlStr.Append(" LEFT JOIN SYS_A2 D ON ASM_B11.ASM_B11_110 = D.SYS_A2_10)  ");
                sqlStr.Append(" LEFT JOIN SYS_A1 MD ON ASM_B11.ASM_B11_300 = MD.SYS_A1_10)  ");
                sqlStr.Append(" LEFT JOIN SYS_A1 CR ON ASM_B11.ASM_B11_270 = CR.SYS_A1_10)  ");
                // The code in ASM_B11_150 is looked up by BAS_A1_30, and its BAS_A1_40 text is
                // returned as repairState.
                sqlStr.Append(" LEFT JOIN BAS_A1 B ON ASM_B11.ASM_B11_150=B.BAS_A1_30)");
                sqlStr.Append(" WHERE ");
                sqlStr.Append(whereClause);
                // Sorting is on the registration code column ASM_B11_100, not on the date or the
                // id.
                sqlStr.Append(" order by ASM_B11_100 desc");
                MsRepairReg msRepairReg;

                using (IDataReader dr = DataAccessor.ExecuteReader(sqlStr.ToString()))
                {
                    while (dr.Read())
                    {
                        msRepairReg = new MsRepairReg();
                        // Every column goes through ToString, so database NULLs arrive as empty
                        // strings and never as null, and numeric columns arrive in their text
                        // form.
                        msRepairReg.regRecId = dr["ASM_B11_10"].ToString();
                        msRepairReg.regUserId = dr["ASM_B11_20"].ToString();
                        msRepairReg.regUserName = dr["regUserName"].ToString();
                        msRepairReg.regDt = dr["ASM_B11_30"].ToString();
                        msRepairReg.regEndDt = dr["ASM_B11_40"].ToString();
                        msRepairReg.regDesc = dr["ASM_B11_50"].ToString();
                        msRepairReg.companyName = dr["ASM_B11_60"].ToString();
                        msRepairReg.compUserName = dr["ASM_B11_70"].ToString();
                        msRepairReg.compContactWay = dr["ASM_B11_80"].ToString();
                        msRepairReg.compAddress = dr["ASM_B11_90"].ToString();
                        msRepairReg.regCode = dr["ASM_B11_100"].ToString();
                        msRepairReg.regDeptId = dr["ASM_B11_110"].ToString();
                        msRepairReg.regDeptName = dr["jingbanDept"].ToString();
                        msRepairReg.currWfmId = dr["ASM_B11_120"].ToString();
                        msRepairReg.regCharge = dr["ASM_B11_130"].ToString();
                        msRepairReg.regStateCode = dr["ASM_B11_150"].ToString();
                        msRepairReg.regStateName = dr["repairState"].ToString();
                        // Each numbered field (string180, int230, category280, str320 and so on)
                        // holds the text of the ASM_B11 column with the same number.
                        msRepairReg.string180 = dr["ASM_B11_180"].ToString();
                        msRepairReg.string190 = dr["ASM_B11_190"].ToString();
                        msRepairReg.string210 = dr["ASM_B11_210"].ToString();
                        msRepairReg.string220 = dr["ASM_B11_220"].ToString();
                        msRepairReg.int230 = dr["ASM_B11_230"].ToString();
                        msRepairReg.int240 = dr["ASM_B11_240"].ToString();
                        msRepairReg.int250 = dr["ASM_B11_250"].ToString();
                        msRepairReg.int260 = dr["ASM_B11_260"].ToString();
                        msRepairReg.int270 = dr["ASM_B11_270"].ToString();
                        // int270Name is the CR join's name for the user id stored in int270.
                        msRepairReg.int270Name = dr["confirmPerson"].ToString();
                        msRepairReg.category280 = dr["ASM_B11_280"].ToString();
                        msRepairReg.category290 = dr["ASM_B11_290"].ToString();
                        msRepairReg.modifyUserId = dr["ASM_B11_300"].ToString();
                        msRepairReg.modifyUserName = dr["modifyPerson"].ToString();
                        msRepairReg.modifyDate = dr["ASM_B11_310"].ToString();
                        msRepairReg.str320 = dr["ASM_B11_320"].ToString();
                        msRepairReg.str330 = dr["ASM_B11_330"].ToString();
                        msRepairReg.str340 = dr["ASM_B11_340"].ToString();
                        msRepairReg.str350 = dr["ASM_B11_350"].ToString();
                        msRepairReg.str360 = dr["ASM_B11_360"].ToString();
                        msRepairReg.str370 = dr["ASM_B11_370"].ToString();
                        msRepairReg.str380 = dr["ASM_B11_380"].ToString();
                        msRepairReg.str390 = dr["ASM_B11_390"].ToString();
                        msRepairReg.str400 = dr["ASM_B11_400"].ToString();
                        list.Add(msRepairReg);
                    }//end while
                }//end using
            }
            catch (Exception ferr)
            {
                // Errors are rethrown rather than wrapped in an MsResult, so callers of this read
                // must handle exceptions themselves.
                throw ferr;
            }
            return list;
        }
        #endregion

        #region 查询资产的id 拼接字符串
        /// <summary>
        /// 根据维修概要id查询资产Id
        /// </summary>
        /// <param name="regRecId"></param>
        /// <returns></returns>
        public string GetRepairRegAstIds(string regRecId)
        {
            // Returns the ids of the assets linked to one repair as a comma list such as "12,15",
            // or "" when the id is empty or nothing is linked. SetRepairComplete and
            // updateRepairRegInfo put the result straight into IN (...).
            string rStr = "";
            if (string.IsNullOrEmpty(regRecId)) return rStr;
            // regRecId is unquoted here, so it must be numeric; there is no ORDER BY, so the id
            // order follows the database.
            string sqlStr = " SELECT ASM_R11_10 AS ASTID FROM ASM_R11 WHERE ASM_R11_20=" + regRecId;
            string sAstId = "";
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlStr))
            {
                while (idr.Read())
                {
                    sAstId = idr["ASTID"].ToString();
                    // The comma is added in front of each id except the first, so there is never a
                    // trailing separator to trim.
                    rStr += string.IsNullOrEmpty(rStr) ? sAstId : "," + sAstId;
                }
            }
            return rStr;
        }
        #endregion

        #region 根据资产Id查询维修List
        /// <summary>
        /// 根据资产Id查询维修List
        /// </summary>
        /// <param name="sAstId"></param>
        /// <returns></returns>
        public List<MsRepairReg> GetRepairRegListByAstId(string sAstId)
        {
            // Lists every repair that includes one asset, newest registration date first, with
            // ties broken by descending id.
            List<MsRepairReg> list = new List<MsRepairReg>();
            try
            {
                // An empty id returns an empty list without touching the database.
                if (sAstId != "")
                {
                    StringBuilder sqlStr = new StringBuilder();
                    sqlStr.Append(" SELECT A.*,B.SYS_A1_40 AS userName,D.SYS_A2_20 AS deptName, ");
                    sqlStr.Append(" S.BAS_A1_40 AS stateName ");
                    sqlStr.Append(" FROM (((ASM_B11 A ");
                    sqlStr.Append(" LEFT JOIN SYS_A1 B ON A.ASM_B11_20=B.SYS_A1_10)");
                    sqlStr.Append(" LEFT JOIN SYS_A2 D ON A.ASM_B11_110 = D.SYS_A2_10)  ");
                    sqlStr.Append(" LEFT JOIN BAS_A1 S ON A.ASM_B11_150=S.BAS_A1_30) ");
                    sqlStr.Append(" WHERE A.ASM_B11_10 IN ");
                    // The subquery collects every repair id linked to the asset, so the outer
                    // query returns one row per repair even when that repair covers several
                    // assets.
                    sqlStr.Append(" (SELECT ASM_R11_20 FROM ASM_R11 WHERE ASM_R11_10=" + sAstId + ") ");
                    sqlStr.Append(" ORDER BY A.ASM_B11_30 DESC,A.ASM_B11_10 DESC ");
                    MsRepairReg objRegRepair;
                    using (IDataReader dr = DataAccessor.ExecuteReader(sqlStr.ToString()))
                    {
                        while (dr.Read())
                        {
                            objRegRepair = new MsRepairReg();
                            // Only a subset of fields is filled here. The numbered fields other
                            // than str320, and the modifier and confirmer names, stay at their
                            // defaults. regActualCharge is filled here, although
                            // GetRepairRegInfoList does not read it.
                            objRegRepair.regRecId = dr["ASM_B11_10"].ToString();
                            objRegRepair.regUserId = dr["ASM_B11_20"].ToString();
                            objRegRepair.regUserName = dr["userName"].ToString();
                            objRegRepair.regDt = dr["ASM_B11_30"].ToString();
                            objRegRepair.regEndDt = dr["ASM_B11_40"].ToString();
                            objRegRepair.regDesc = dr["ASM_B11_50"].ToString();
                            objRegRepair.companyName = dr["ASM_B11_60"].ToString();
                            objRegRepair.compUserName = dr["ASM_B11_70"].ToString();
                            objRegRepair.compContactWay = dr["ASM_B11_80"].ToString();
                            objRegRepair.compAddress = dr["ASM_B11_90"].ToString();
                            objRegRepair.regCode = dr["ASM_B11_100"].ToString();
                            objRegRepair.regDeptId = dr["ASM_B11_110"].ToString();
                            objRegRepair.regDeptName = dr["deptName"].ToString();
                            objRegRepair.currWfmId = dr["ASM_B11_120"].ToString();
                            objRegRepair.regCharge = dr["ASM_B11_130"].ToString();
                            objRegRepair.regActualCharge = dr["ASM_B11_140"].ToString();
                            objRegRepair.regStateCode = dr["ASM_B11_150"].ToString();
                            objRegRepair.regStateName = dr["stateName"].ToString();
                            objRegRepair.str320 = dr["ASM_B11_320"].ToString();
                            list.Add(objRegRepair);

                            objRegRepair = null;
                        }
                        dr.Close();
                    }

                    sqlStr = null;
                }
            }
            catch (Exception ferr)
            {
                // As in GetRepairRegInfoList, errors propagate to the caller.
                throw ferr;
            }
            return list;
        }
        #endregion

        #region 根据Id获取维修明细
        /// <summary>
        /// 根据Id获取维修明细
        /// </summary>
        /// <param name="sId"></param>
        /// <returns></returns>
        public MsRepairReg GetRepRegById(string sId)
        {
            // Reads one repair by id and takes the user name from the V_USER view instead of
            // SYS_A1.
            string sqlStr = "SELECT A.*,B.USERNAME FROM ASM_B11 A LEFT JOIN V_USER B ON A.ASM_B11_20=B.USERID";
            // sId is placed inside quotes in the WHERE clause.
            sqlStr += " WHERE ASM_B11_10='" + sId + "' ORDER BY A.ASM_B11_30 DESC,A.ASM_B11_10 DESC";
            // mr stays null when no row matches, which is how callers can tell the record is
            // missing.
            MsRepairReg mr = null;
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlStr))
            {
                // Only the first row is mapped. The department name, status name and numbered
                // extension fields are not read by this method.
                if (idr.Read())
                {
                    mr = new MsRepairReg();
                    mr.regRecId = idr["ASM_B11_10"].ToString();
                    mr.regUserId = idr["ASM_B11_20"].ToString();
                    mr.regDt = idr["ASM_B11_30"].ToString();
                    mr.regEndDt = idr["ASM_B11_40"].ToString();
                    mr.regDesc = idr["ASM_B11_50"].ToString();
                    mr.companyName = idr["ASM_B11_60"].ToString();
                    mr.compUserName = idr["ASM_B11_70"].ToString();
                    mr.compContactWay = idr["ASM_B11_80"].ToString();
                    mr.compAddress = idr["ASM_B11_90"].ToString();
                    mr.regCode = idr["ASM_B11_100"].ToString();
                    mr.regDeptId = idr["ASM_B11_110"].ToString();
                    mr.currWfmId = idr["ASM_B11_120"].ToString();
                    mr.regCharge = idr["ASM_B11_130"].ToString();
                    mr.regUserName = idr["USERNAME"].ToString();
                }
            }
            return mr;
        }
        #endregion

        #region 更新维修状态
        /// <summary>
        /// 更新维修状态
        /// </summary>
        /// <param name="scrapId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateRepairStatus(string scrapId, string status)
        {
            // Sets ASM_A1_120 on every asset linked to one repair; the scrapId value is matched
            // against the repair id ASM_B11_10.
            MsResult ms = new MsResult(); StringBuilder updateSql = new StringBuilder();
            try
            {
                updateSql.Append(" update ASM_A1 set ASM_A1_120 = '" + status + "'");
                // The inner join to ASM_B11 means only the links of an existing repair row are
                // used.
                updateSql.Append(" where ASM_A1_10 in (select ASM_R11_10 from ASM_B11 inner join ASM_R11 ");
                updateSql.Append(" ON ASM_B11.ASM_B11_10 = ASM_R11.ASM_R11_20 where ASM_B11_10 = '" + scrapId + "') ");
                int iCount = DataAccessor.ExecuteNonQuery(updateSql.ToString());
                if (iCount > 0)
                {
                    // On success, resultNum carries the repair id instead of "1", so callers
                    // should test for "-1" and "-990" rather than for "1".
                    ms.resultNum = scrapId;
                    ms.resultMsg = "保存成功！";
                }
                else
                {
                    ms.resultNum = "-1";    // 更新失败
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
        #endregion

        #region 更新工作流Id
        /// <summary>
        /// 更新工作流Id
        /// </summary>
        /// <param name="idleRecId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string idleRecId, string workFlowId)
        {
            // Stores a workflow id in ASM_B11_120 for the repair whose id is idleRecId.
            // saveRepairRegInfo writes '-1' there at creation, and DeleteRepairByFlowId later
            // finds the repair by this value.
            MsResult ms = new MsResult(); StringBuilder updateSql = new StringBuilder();
            try
            {
                updateSql.Append("UPDATE ASM_B11 SET ASM_B11_120 = '" + workFlowId + "' WHERE ASM_B11_10='" + idleRecId + "'");
                int iCount = DataAccessor.ExecuteNonQuery(updateSql.ToString());
                if (iCount > 0)
                {
                    // As in UpdateRepairStatus, success returns the record id in resultNum.
                    ms.resultNum = idleRecId;
                    ms.resultMsg = "保存成功！";
                }
                else
                {
                    ms.resultNum = "-1";    // 更新失败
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
        #endregion

        #region 根据审核流程Id删除维修登记
        /// <summary>
        /// 根据审核流程Id删除维修登记
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteRepairByFlowId(string workFlowId)
        {
            // Removes every repair registered under one workflow id, together with its asset
            // links, and resets the linked assets.
            MsResult ms = new MsResult();
            try
            {
                List<string> sqlArr = new List<string>();
                // The order matters. The asset reset finds assets through the ASM_R11 links, and
                // the link delete finds repairs through ASM_B11, so each statement must run before
                // the table it reads from is cleared. The reset sets ASM_A1_370 to '051000',
                // empties ASM_A1_130 and sets ASM_A1_380 to NULL; ASM_A1_120 is not changed.
                sqlArr.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_130='',ASM_A1_380=NULL " +
                " WHERE ASM_A1_10 IN (SELECT ASM_R11_10 FROM ASM_R11 WHERE ASM_R11_20=(SELECT ASM_B11_10 FROM ASM_B11 WHERE ASM_B11_120='" + workFlowId + "'))");
                sqlArr.Add(" DELETE ASM_R11 WHERE ASM_R11_20 IN (SELECT ASM_B11_10 FROM ASM_B11 WHERE ASM_B11_120 = '" + workFlowId + "')");
                sqlArr.Add(" DELETE ASM_B11 WHERE ASM_B11_120 = '" + workFlowId + "'");

                int res = DataAccessor.ExecuteNonQuery(sqlArr);

                // A positive count reports "1"; unlike UpdateAuditStatus, no id is returned.
                if (res > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "删除成功！";
                }
                else
                {
                    ms.resultNum = "-1";    // 删除失败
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
        #endregion

        #region 删除维修
        /// <summary>
        /// 删除维修
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            // Deletes one or more repairs with their links and resets their assets. recordId may
            // be a comma list, because the helper below reads with IN (...).
            MsResult ms = new MsResult();
            try
            {
                List<string> sqlArr = new List<string>();

                // Each row pairs one asset with one repair, under the aliases assetsId and
                // repairIds.
                DataTable dt = GetRepairRegAstIdsRelationDt(recordId);
                // A null or empty recordId, or a repair with no links, gives no rows and leaves
                // sqlArr empty. The outcome then depends on what DataAccessor returns for an empty
                // list, and only a positive count reports success.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Each link produces three statements: reset the asset, delete that link, and
                    // delete the repair header. The header DELETE is repeated for every asset of
                    // the same repair, and after the first run it matches no row.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The reset sets ASM_A1_370 to '051000' and empties ASM_A1_130, but leaves
                        // ASM_A1_120 unchanged.
                        sqlArr.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_130='' where ASM_A1_10=" + dt.Rows[i]["assetsId"].ToString());
                        sqlArr.Add(" DELETE FROM ASM_R11 WHERE ASM_R11_20=" + dt.Rows[i]["repairIds"].ToString() + " and ASM_R11_10=" + dt.Rows[i]["assetsId"].ToString());
                        sqlArr.Add(" DELETE FROM ASM_B11 WHERE ASM_B11_10 = " + dt.Rows[i]["repairIds"].ToString());
                    }
                }

                int res = DataAccessor.ExecuteNonQuery(sqlArr);

                if (res > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "删除成功！";
                }
                else
                {
                    ms.resultNum = "-1";    // 删除失败
                    ms.resultMsg = "删除失败！";
                }
                sqlArr = null;
            }
            catch (Exception ex)
            {
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }

            return ms;
        }
        #endregion

        #region 查询部门下所有人
        /// <summary>
        /// Collects the user ids of a department and all its sub-departments as a comma list; for
        /// example, departments 3 and 4 holding users 10, 11 and 12 give "10,11,12". When no
        /// departments come back, the result is "".
        /// </summary>
        private string getAllSubUserByDeptId(string deptId)
        {
            string result = string.Empty;
            string deptIds = string.Empty;
            List<MsDept> deptList = new List<MsDept>();
            SysCommonInterface commonF = new SysCommonInterface();
            deptList = commonF.GetAllSubDeptInfoById(deptId);
            if (deptList != null)
            {
                foreach (MsDept dept in deptList)
                {
                    // Each id gets a trailing comma, which TrimEnd removes after the loop.
                    deptIds = deptIds + dept.deptId + ",";
                }
                deptIds = deptIds.TrimEnd(new char[] { ',' });
            }
            if (!string.IsNullOrEmpty(deptIds))
            {
                // Users are fetched for the whole department list in one call, with NameType.DEPT
                // as the type, and their ids are joined the same way.
                List<MsUser> userList = commonF.GetUserInfoByTypeId(NameType.DEPT, deptIds);
                foreach (MsUser ms in userList)
                {
                    result = result + ms.userId + ",";
                }
                result = result.TrimEnd(new char[] { ',' });
            }
            return result;
        }
        #endregion

        #region 根据维修登记id获取资产id
        /// <summary>
        /// 根据维修登记id获取资产id
        /// </summary>
        /// <param name="regRecId"></param>
        /// <returns></returns>
        public string GetRepairAssetsID(string regRecId)
        {
            // Works like GetRepairRegAstIds, but the id is quoted and the result falls back to "0"
            // when nothing is linked, so it can go straight into IN (...).
            string rStr = "";
            if (string.IsNullOrEmpty(regRecId)) return rStr;
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("  SELECT ASM_R11_10 as ASTIDS FROM ASM_R11 A ");
            // The WHERE on B.ASM_B11_10 drops link rows with no matching repair, so this LEFT JOIN
            // only returns links of an existing repair.
            sqlStr.Append("  LEFT JOIN ASM_B11 B ON A.ASM_R11_20=B.ASM_B11_10 ");
            sqlStr.Append("  WHERE B.ASM_B11_10='" + regRecId + "'");

            using (IDataReader idr = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idr.Read())
                {
                    rStr += string.IsNullOrEmpty(rStr) ? idr["ASTIDS"].ToString() : "," + idr["ASTIDS"].ToString();
                }
            }
            if (string.IsNullOrEmpty(rStr))
            {
                rStr = "0";
            }
            return rStr;
        }
        #endregion

        #region SQL文本转义
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal: "O'Neil" becomes
        /// "O''Neil". A null input returns null, and StringBuilder.Append of a null string appends
        /// nothing, so a null field is stored as ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 插入维修登记
        /// <summary>
        /// 插入维修登记
        /// </summary>
        /// <param name="msReapirReg"></param>
        /// <returns></returns>
        private MsResult saveRepairRegInfo(MsRepairReg msReapirReg)
        {
            // One timestamp is used for both ASM_B11_320 and ASM_B11_310, so the two columns match
            // exactly.
            string createDt = DateLib.GetSysCurDateTime(FormatType.second);
            // The logged-in user's id is written unquoted into ASM_B11_270 and ASM_B11_300.
            LoginUser userInfo = Common.MsLoginUser;
            MsResult result = new MsResult();

            try
            {
                List<string> sqlArr = new List<string>();
                StringBuilder sqlStr = new StringBuilder();
                int iMaxId = 0;

                // ffds[0] is appended to the column list and ffds[1] to the values list, so the
                // two must name and fill the same columns in the same order.
                string[] ffds = SessionExt.GetSysFieldSQL("ASM_B11");

                //登记失败如果没有编号  得到系统编号
                CommonCodeInterface commonF = new CommonCodeInterface();
                //"052014" 维修登记时产生的
                string RepairCode_5number = string.Empty;
                // Each insert draws a new registration code from rule "052014"; the code is stored
                // in ASM_B11_100 and returned in baseMeno1.
                XElement xel = commonF.CreateCode("052014");
                RepairCode_5number = commonF.ParseCode(xel);

                // Whatever the caller put in string200 is replaced by the current account date
                // before it is stored.
                msReapirReg.string200 = new AssetBLL().GetCurrentAccountDate();
                // The column list is not in numeric order (270, 320, 300 and 310 come before 160),
                // and the VALUES below follow exactly this order, so moving a column here means
                // moving its value too.
                sqlStr.Append(" INSERT INTO ASM_B11  (ASM_B11_10,ASM_B11_20,ASM_B11_30,ASM_B11_40,ASM_B11_50,");
                sqlStr.Append(" ASM_B11_60,ASM_B11_70,ASM_B11_80,ASM_B11_90,ASM_B11_100,ASM_B11_110,ASM_B11_120,");
                sqlStr.Append(" ASM_B11_130,ASM_B11_140,");
                sqlStr.Append(" ASM_B11_150,ASM_B11_270,ASM_B11_320,ASM_B11_300,ASM_B11_310,");
                sqlStr.Append(" ASM_B11_160,ASM_B11_170,ASM_B11_180,ASM_B11_190,");
                sqlStr.Append(" ASM_B11_200,ASM_B11_210,ASM_B11_220,ASM_B11_230,ASM_B11_240,ASM_B11_250,ASM_B11_260,");
                sqlStr.Append(" ASM_B11_280,ASM_B11_290,");
                sqlStr.Append(ffds[0]).Append(" )");
                sqlStr.Append(" VALUES (  ");

                // iMaxId becomes the new ASM_B11_10, the ASM_R11_20 of every link row, and the id
                // returned on success.
                iMaxId = DataUtils.GetMaxId("ASM_B11", "ASM_B11_10");
                sqlStr.Append(iMaxId.ToString()).Append(",");
                // An empty id becomes SQL null; otherwise the id is written unquoted and must be
                // numeric.
                sqlStr.Append(string.IsNullOrEmpty(msReapirReg.regUserId) ? "null" : msReapirReg.regUserId).Append(",");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regDt)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regEndDt)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regDesc)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.companyName)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.compUserName)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.compContactWay)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.compAddress)).Append("',");
                sqlStr.Append("'").Append(RepairCode_5number).Append("',"); ;
                sqlStr.Append(string.IsNullOrEmpty(msReapirReg.regDeptId) ? "null" : msReapirReg.regDeptId).Append(",");
                // '-1' is the starting workflow id in ASM_B11_120, which UpdateAuditStatus
                // replaces later.
                sqlStr.Append("'-1',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regCharge)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regActualCharge)).Append("',");
                // ASM_B11_150 starts at 0, and updateRepairRegInfo writes '0' again on every edit.
                sqlStr.Append("0,");
                // ASM_B11_270 and ASM_B11_300 both receive the creator, and ASM_B11_320 and
                // ASM_B11_310 both receive createDt.
                sqlStr.Append(userInfo.UserId).Append(",");
                sqlStr.Append("'").Append(createDt).Append("',");
                sqlStr.Append(userInfo.UserId).Append(",");
                sqlStr.Append("'").Append(createDt).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regActualUserId)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regActualContact)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.string180)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.string190)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.string200)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.string210)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.string220)).Append("',");
                // int230 to int260 are inserted unquoted, or as null when empty.
                sqlStr.Append(string.IsNullOrEmpty(msReapirReg.int230) ? "null" : msReapirReg.int230).Append(",");
                sqlStr.Append(string.IsNullOrEmpty(msReapirReg.int240) ? "null" : msReapirReg.int240).Append(",");
                sqlStr.Append(string.IsNullOrEmpty(msReapirReg.int250) ? "null" : msReapirReg.int250).Append(",");
                sqlStr.Append(string.IsNullOrEmpty(msReapirReg.int260) ? "null" : msReapirReg.int260).Append(",");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.category280)).Append("',");
                sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.category290)).Append("',");
                sqlStr.Append(ffds[1]).Append(")");

                sqlArr.Add(sqlStr.ToString());
                // Clearing the builder lets the loop below reuse it for one link statement at a
                // time.
                sqlStr.Remove(0, sqlStr.ToString().Length);

                //维修登记时的资产list
                MsRepairRel repRel = msReapirReg.repRel;
                // With no repRel the list is "". Split still returns one empty element, so the
                // loop runs once, and the null fallback for the asset id below turns that element
                // into a null.
                string assetIds = repRel != null ? repRel.assetIds : "";
                string deptId = string.Empty;
                string userId = string.Empty;
                string assetsId = string.Empty;
                // Department and user for all the assets are fetched in one call before the loop,
                // so each link records who held its asset at registration.
                DataSet da = new AssetBLL().GetAssetDeptUserById(assetIds);
                string[] assets = assetIds.Split(new char[] { ',' });
                int lAn = assets.Length;
                for (int i = 0; i < lAn; i++)
                {
                    assetsId = assets[i];
                    if (da != null && da.Tables.Count > 0)
                    {
                        // DataTable.Select filters the in-memory result by asset id, and the id is
                        // unquoted in the filter expression.
                        DataRow[] drr = da.Tables[0].Select(" ASM_A1_10=" + assetsId);
                        if (drr.Length > 0)
                        {
                            // deptId and userId are declared outside the loop, so when an asset
                            // has no matching row, its link gets the previous asset's values.
                            deptId = drr[0]["ASM_A1_100"].ToString();
                            userId = drr[0]["ASM_A1_110"].ToString();
                        }
                    }
                    sqlStr.Append("INSERT INTO ASM_R11 (ASM_R11_10,ASM_R11_20,ASM_R11_30,ASM_R11_40) VALUES (");
                    sqlStr.Append(string.IsNullOrEmpty(assetsId) ? "null" : assetsId).Append(",");
                    // iMaxId.ToString() is never empty, so this always writes the number.
                    sqlStr.Append(string.IsNullOrEmpty(iMaxId.ToString()) ? "null" : iMaxId.ToString()).Append(",");
                    sqlStr.Append(string.IsNullOrEmpty(deptId) ? "null" : deptId).Append(",");
                    sqlStr.Append(string.IsNullOrEmpty(userId) ? "null" : userId).Append(")");
                    sqlArr.Add(sqlStr.ToString());
                    sqlStr.Remove(0, sqlStr.ToString().Length);
                }
                string sqlUpSTR;
                // Asset rows change only when assets were given. isCheck "1" sets ASM_A1_370 to
                // '051001'. isCheck "2" also saves the current ASM_A1_120 in ASM_A1_130 and sets
                // 120 to '001004'. Any other value, such as "0", leaves the assets untouched.
                if (!string.IsNullOrEmpty(assetIds))
                {
                    if (msReapirReg.isCheck.Equals("1"))
                    {
                        sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                        sqlArr.Add(sqlUpSTR);
                    }
                    else if (msReapirReg.isCheck.Equals("2"))
                    {
                        // In SQL, the right-hand ASM_A1_120 here is its value before this UPDATE,
                        // so 130 receives the old status and not '001004'; SetRepairComplete later
                        // copies that value back.
                        sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001004',ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                        sqlArr.Add(sqlUpSTR);
                    }
                }

                // All statements go in one call, and only a positive count counts as success.
                int res = DataAccessor.ExecuteNonQuery(sqlArr);
                if (res > 0)
                {
                    result.resultBool = true;
                    // On success, the new id is returned in both inum and resultNum, and baseMeno1
                    // carries the registration code.
                    result.inum = iMaxId;
                    result.resultNum = iMaxId.ToString();
                    result.resultMsg = "保存成功！";
                    result.baseMeno1 = RepairCode_5number;
                }
                else
                {
                    result.resultBool = false;
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
                repRel = null;
                sqlStr = null;
                sqlArr = null;
            }
            catch (Exception ex)
            {
                // Any thrown error, including one from code generation or the asset lookup, gives
                // "-990" with resultBool false.
                result.resultBool = false;
                result.inum = -990;
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }
        #endregion

        #region 更新维修登记
        /// <summary>
        /// 更新维修登记
        /// </summary>
        /// <param name="msRepairReg"></param>
        /// <returns></returns>
        private MsResult updateRepairRegInfo(MsRepairReg msRepairReg)
        {
            // Rewrites an existing registration and, depending on isCheck, updates its linked
            // assets; the set of linked assets itself does not change.
            MsResult result = new MsResult();

            try
            {
                List<string> sqlArr = new List<string>();
                StringBuilder sqlStr = new StringBuilder();
                LoginUser userInfo = Common.MsLoginUser;
                // createDt goes only into ASM_B11_320; ASM_B11_300 and ASM_B11_310 are not touched
                // by an update.
                String createDt = DateLib.GetSysCurDateTime(FormatType.second);
                string recordid = msRepairReg.regRecId; ;
                //更新维修登记单编号
                sqlStr.Append("update ASM_B11 set ");
                // regUserId and regDeptId are quoted here, so an empty value is stored as ''
                // rather than null as the insert does.
                sqlStr.Append("ASM_B11_20='" + EscapeSqlText(msRepairReg.regUserId) + "',");
                sqlStr.Append("ASM_B11_30='" + EscapeSqlText(msRepairReg.regDt) + "',");
                sqlStr.Append("ASM_B11_40='" + EscapeSqlText(msRepairReg.regEndDt) + "',");
                sqlStr.Append("ASM_B11_50='" + EscapeSqlText(msRepairReg.regDesc) + "',");
                sqlStr.Append("ASM_B11_60='" + EscapeSqlText(msRepairReg.companyName) + "',");
                sqlStr.Append("ASM_B11_70='" + EscapeSqlText(msRepairReg.compUserName) + "',");
                sqlStr.Append("ASM_B11_80='" + EscapeSqlText(msRepairReg.compContactWay) + "',");
                sqlStr.Append("ASM_B11_90='" + EscapeSqlText(msRepairReg.compAddress) + "',");
                sqlStr.Append("ASM_B11_110='" + EscapeSqlText(msRepairReg.regDeptId) + "',");
                sqlStr.Append("ASM_B11_130='" + EscapeSqlText(msRepairReg.regCharge) + "',");
                // Every update resets ASM_B11_150 to '0', writes the current user into
                // ASM_B11_270, and writes the time into ASM_B11_320.
                sqlStr.Append("ASM_B11_150='0', ASM_B11_270=" + userInfo.UserId + ",ASM_B11_320='" + createDt +"',");
                sqlStr.Append("ASM_B11_160='" + EscapeSqlText(msRepairReg.regActualUserId) + "',");
                sqlStr.Append("ASM_B11_170='" + EscapeSqlText(msRepairReg.regActualContact) + "',");
                sqlStr.Append("ASM_B11_180='" + EscapeSqlText(msRepairReg.string180) + "',");
                sqlStr.Append("ASM_B11_190='" + EscapeSqlText(msRepairReg.string190) + "',");
                sqlStr.Append("ASM_B11_200='" + EscapeSqlText(msRepairReg.string200) + "',");
                sqlStr.Append("ASM_B11_210='" + EscapeSqlText(msRepairReg.string210) + "',");
                sqlStr.Append("ASM_B11_220='" + EscapeSqlText(msRepairReg.string220) + "',");
                // Empty numeric fields become SQL null, and the others go in unquoted.
                string int230=string.IsNullOrEmpty(msRepairReg.int230)?"null":msRepairReg.int230;
                string int240=string.IsNullOrEmpty(msRepairReg.int240)?"null":msRepairReg.int240;
                string int250=string.IsNullOrEmpty(msRepairReg.int250)?"null":msRepairReg.int250;
                string int260=string.IsNullOrEmpty(msRepairReg.int260)?"null":msRepairReg.int260;
                sqlStr.Append("ASM_B11_230=" + int230 + ",");
                sqlStr.Append("ASM_B11_240=" + int240 + ",");
                sqlStr.Append("ASM_B11_250=" + int250 + ",");
                sqlStr.Append("ASM_B11_260=" + int260 + ",");

                sqlStr.Append("ASM_B11_280='" + EscapeSqlText(msRepairReg.category280) + "',");
                sqlStr.Append("ASM_B11_290='" + EscapeSqlText(msRepairReg.category290) + "' ");
                // regRecId is unquoted here, so it must be numeric; on success it is also
                // converted with Convert.ToInt32 for inum.
                sqlStr.Append(" where ASM_B11_10=" + msRepairReg.regRecId);
                sqlArr.Add(sqlStr.ToString());
                sqlStr.Clear();
                // The linked asset ids come from the database, not from msRepairReg.repRel, so
                // editing a registration never adds or removes assets.
                string assetIds = GetRepairRegAstIds(recordid);
                if (!string.IsNullOrEmpty(assetIds))
                {
              
                    // isCheck "2" sets ASM_A1_120 to '001004' directly, without saving the old
                    // value in ASM_A1_130 as the insert does; isCheck "1" touches only ASM_A1_370.
                    if (msRepairReg.isCheck.Equals("2"))
                    {
                        sqlStr.Append("UPDATE ASM_A1 SET ASM_A1_120='001004',ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")");
                        sqlArr.Add(sqlStr.ToString());
                        sqlStr.Clear();
                    }
                    else if (msRepairReg.isCheck.Equals("1"))
                    {
                        sqlStr.Append("UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")");
                        sqlArr.Add(sqlStr.ToString());
                        sqlStr.Clear();
                    }
                }

                // On success, the existing id is returned in both inum and resultNum.
                int res = DataAccessor.ExecuteNonQuery(sqlArr);
                sqlStr.Remove(0, sqlStr.ToString().Length);
                if (res > 0)
                {
                    result.resultBool = true;
                    result.inum = Convert.ToInt32(recordid);
                    result.resultNum = recordid;
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultBool = false;
                    result.inum = -1;
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
                }
                sqlStr = null;
            }
            catch (Exception ex)
            {
                result.resultBool = false;
                result.inum = -990;
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #region 查看维修信息
        /// <summary>
        /// 查看维修信息
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public MsRepairReg GetRegRepairObject(MsQuery msquery)
        {
            // Returns null when queryText is empty, without running a query.
            MsRepairReg regRep = null;
            if (string.IsNullOrEmpty(msquery.queryText))
            {
                return regRep;
            }
            string str = msquery.queryText;
            if (!string.IsNullOrEmpty(str))
            {
                // Only $$repairId$$ is substituted, so "$$repairId$$=12" becomes "ASM_B11_10=12";
                // the rest of the text is used as the WHERE clause exactly as given.
                str = str.Replace("$$repairId$$", "ASM_B11_10");
            };
            regRep = getRegRepairObject(str);
            return regRep;
        }
        #endregion

        #region 查看维修信息
        /// <summary>
        /// 查看维修信息
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        private MsRepairReg getRegRepairObject(string whereClause)
        {
            // Builds one detailed registration from a complete WHERE clause supplied by
            // GetRegRepairObject.
            StringBuilder sqlStr = new StringBuilder();
            // SELECT * returns every ASM_B11 column alongside the named lookups, so columns such
            // as ASM_B11_160 can be read by name below.
            sqlStr.Append("  SELECT *,B1.BAS_A1_40 AS state,B.SYS_A1_40 as userName,");
            sqlStr.Append(" C.SYS_A2_20 as deptName,E.SYS_A1_40 AS updateUser,F.SYS_A1_40 AS confirmUser ");
            // The five opening brackets match the five joins.
            sqlStr.Append(" FROM (((((ASM_B11 A ");
            sqlStr.Append("  LEFT JOIN SYS_A1 B ON A.ASM_B11_20=B.SYS_A1_10 )");
            sqlStr.Append("  LEFT JOIN SYS_A2 C ON A.ASM_B11_110=C.SYS_A2_10) ");
            sqlStr.Append("  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=A.ASM_B11_150) ");
            sqlStr.Append("  LEFT JOIN SYS_A1 E ON E.SYS_A1_10=A.ASM_B11_300) ");
            sqlStr.Append("  LEFT JOIN SYS_A1 F ON F.SYS_A1_10=A.ASM_B11_270) ");
            sqlStr.Append("  WHERE ").Append(whereClause);

            MsRepairReg mr = null;
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                // The loop keeps overwriting mr, so if the clause matches several rows, the last
                // row read is returned; with no match, the result is null.
                while (idr.Read())
                {
                    mr = new MsRepairReg();
                    mr.regRecId = idr["ASM_B11_10"].ToString();
                    mr.regUserId = idr["ASM_B11_20"].ToString();
                    mr.regUserName = idr["userName"].ToString();
                    mr.regDt = idr["ASM_B11_30"].ToString();
                    mr.regEndDt = idr["ASM_B11_40"].ToString();
                    mr.regDesc = idr["ASM_B11_50"].ToString();
                    mr.companyName = idr["ASM_B11_60"].ToString();
                    mr.compUserName = idr["ASM_B11_70"].ToString();
                    mr.compContactWay = idr["ASM_B11_80"].ToString();
                    mr.compAddress = idr["ASM_B11_90"].ToString();
                    mr.regCode = idr["ASM_B11_100"].ToString();
                    mr.regDeptId = idr["ASM_B11_110"].ToString();
                    mr.regDeptName = idr["deptName"].ToString();
                    mr.currWfmId = idr["ASM_B11_120"].ToString();
                    mr.regCharge = idr["ASM_B11_130"].ToString();
                    mr.regActualCharge = idr["ASM_B11_140"].ToString();
                    mr.regStateCode = idr["ASM_B11_150"].ToString();
                    mr.regStateName = idr["state"].ToString();
                    mr.regActualUserId = idr["ASM_B11_160"].ToString();
                    mr.regActualContact = idr["ASM_B11_170"].ToString();
                    mr.string180 = idr["ASM_B11_180"].ToString();
                    mr.string190 = idr["ASM_B11_190"].ToString();
                    mr.string200 = idr["ASM_B11_200"].ToString();
                    mr.string210 = idr["ASM_B11_210"].ToString();
                    mr.string220 = idr["ASM_B11_220"].ToString();
                    mr.int230 = idr["ASM_B11_230"].ToString();
                    mr.int240 = idr["ASM_B11_240"].ToString();
                    mr.int250 = idr["ASM_B11_250"].ToString();
                    mr.int260 = idr["ASM_B11_260"].ToString();
                    mr.int270 = idr["ASM_B11_270"].ToString();
                    mr.category280 = idr["ASM_B11_280"].ToString();
                    mr.category290 = idr["ASM_B11_290"].ToString();
                    mr.modifyDate = idr["ASM_B11_310"].ToString();
                    mr.modifyUserName = idr["updateUser"].ToString();
                    mr.str320 = idr["ASM_B11_320"].ToString();
                    mr.int270Name = idr["confirmUser"].ToString();
                }
            }
            return mr;
        }
        #endregion

        #region 获取分类码
        /// <summary>
        /// 获取分类码
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private String GetStuesType(string type)
        {
            // Returns the BAS_A1_40 text for one code: the last row read if several match, or ""
            // when none does.
            string result = string.Empty;
            StringBuilder sqlstr = new StringBuilder();
            sqlstr.Append(" select bas_a1_40 from bas_a1");
            sqlstr.Append(" where bas_a1_30 =").Append("'").Append(type).Append("'");
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlstr.ToString()))
            {
                while (idr.Read())
                {
                    result = idr["bas_a1_40"].ToString();
                }
                return result;
            }
        }
        #endregion

        #region 校验维修单状态
        /// <summary>
        /// Returns the registration codes of those repairs in repairIds whose ASM_B11_150 is
        /// '089002', '089003' or '089004', formatted for a message; "" means none are in those
        /// states. '089002' is written by SetRepairComplete and '089004' by ConfirmRepair.
        /// </summary>
        public string ValidateRepairStatus(string repairIds)
        {
            // repairIds is a comma list of numeric ids placed inside IN (...).
            string sql = "SELECT ASM_B11_10 AS repairId,ASM_B11_100 AS repairCode,ASM_B11_150 as repairState " +
                " from ASM_B11  where ASM_B11_10 IN (" + repairIds + ")";

            StringBuilder rstr = new StringBuilder();
            string istr = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["repairState"].ToString().Equals("089002")
                        || dt.Rows[i]["repairState"].ToString().Equals("089003")
                        || dt.Rows[i]["repairState"].ToString().Equals("089004"))
                    {
                        // Each match is wrapped in 【】 and followed by 、, so repairs R1 and R3 give
                        // "【R1】、【R3】、" before trimming.
                        rstr.Append("【").Append(dt.Rows[i]["repairCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(rstr.ToString()))
                {
                    // Cutting at the last 、 removes only the trailing separator, which gives
                    // "【R1】、【R3】".
                    istr = rstr.ToString().Substring(0, rstr.ToString().LastIndexOf('、'));
                }
            }
            return istr;
        }
        #endregion

        #region 确认维修
        /// <summary>
        /// 确认维修是更改状态
        /// </summary>
        /// <param name="dtRepair"></param>
        /// <returns></returns>
        public MsResult ConfirmRepair(DataTable dtRepair)
        {
            // Confirms repairs row by row from a table with columns assetsId and repairIds, which
            // is the shape GetRepairRegAstIdsRelationDt returns. A null or empty table returns a
            // default MsResult without touching the database.
            MsResult result = new MsResult();
            List<string> sqlArr = new List<string>();
            StringBuilder sqlStr = new StringBuilder();
            LoginUser userinfo = Common.MsLoginUser;

            try
            {
                if (dtRepair != null && dtRepair.Rows.Count > 0)
                {
                    for (int i = 0; i < dtRepair.Rows.Count; i++)
                    {
                        // For each row, the asset's current ASM_A1_120 is saved in ASM_A1_130 (SQL
                        // reads the value from before the update), and then 120 becomes '001004';
                        // 370 and 380 are set in the same statement.
                        sqlStr.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001004', ");
                        sqlStr.Append(" ASM_A1_370='051001',ASM_A1_380='089004' WHERE ASM_A1_10 IN ("+ dtRepair.Rows[i]["assetsId"].ToString() + ") ");
                        sqlArr.Add(sqlStr.ToString());
                        sqlStr.Remove(0, sqlStr.Length);

                        // The repair gets state '089004', the confirming user and a timestamp. A
                        // repair with several assets is updated once per asset row, with the same
                        // values each time.
                        sqlStr.Append(" UPDATE ASM_B11 SET ASM_B11_150='089004',");
                        sqlStr.Append(" ASM_B11_270=" + userinfo.UserId + ",");
                        // The clock is read again for every row rather than once for the whole
                        // call.
                        sqlStr.Append(" ASM_B11_320='" + DateLib.GetSysCurDateTime(FormatType.second) + "' ");
                        sqlStr.Append(" WHERE ASM_B11_10=" + dtRepair.Rows[i]["repairIds"].ToString());
                        sqlArr.Add(sqlStr.ToString());
                        sqlStr.Remove(0, sqlStr.Length);
                    }

                    // All rows go to the database in one call; a positive count sets resultBool to
                    // true and resultNum to "1".
                    int res = DataAccessor.ExecuteNonQuery(sqlArr);

                    if (res > 0)
                    {
                        result.resultBool = true;
                        result.resultNum = "1";
                        result.resultMsg = "确认成功！";
                    }
                    else
                    {
                        result.resultBool = false;
                        result.resultNum = "-1";
                        result.resultMsg = "确认失败！";
                    }

                }
            }
            catch (Exception ex)
            {
                result.resultBool = false;
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }
        #endregion

        #region 页面获取资产和维修关联数据
        /// <summary>
        /// 检查是否需要资产操作方法
        /// </summary>
        /// <param name="repairIds"></param>
        /// <returns></returns>
        public DataTable GetRepairRegAstIdsRelationDt(string repairIds)
        {
            // Returns the link rows for one or more repairs, or null when repairIds is empty.
            DataTable result = null;
            if (!string.IsNullOrEmpty(repairIds))
            {
                // DeleteById and ConfirmRepair read the aliases assetsId and repairIds, so
                // renaming them breaks both methods.
                string sqlstr = "SELECT ASM_R11_10 AS assetsId,ASM_R11_20 as repairIds, " +
                "  ASM_R11_30 as beforRepDeptId,ASM_R11_40 as beforRepUserId  from ASM_R11 " +
                " where ASM_R11_20 IN (" + repairIds + ")";
                result = DataAccessor.ExecuteDataSet(sqlstr).Tables[0];
            }
            return result;
        }
        #endregion

        #region 添加大修信息
        /// <summary>
        /// 添加大修信息
        /// </summary>
        /// <param name="msHeavyRepair"></param>
        /// <returns></returns>
        public MsResult SaveHeavyRepairInfo(MsHeavyRepair msHeavyRepair)
        {
            // Uses the same dispatch as SaveRepairRegInfo: an empty heavyRecId inserts, and any
            // other value updates that ASM_B19 row.
            MsResult msResult = new MsResult();
            if (null == msHeavyRepair)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            if (string.IsNullOrEmpty(msHeavyRepair.heavyRecId))
            {
                msResult = this.saveNewHeavyRepairInfo(msHeavyRepair);
            }
            else
            {
                msResult = this.updateHeavyRepairInfo(msHeavyRepair);
            }
            return msResult;
        }
        #endregion

        #region 新建大修登记
        /// <summary>
        /// 新建大修登记
        /// </summary>
        /// <param name="msHeavyRepair"></param>
        /// <returns></returns>
        private MsResult saveNewHeavyRepairInfo(MsHeavyRepair msHeavyRepair)
        {
            // One timestamp and the logged-in user fill whichever audit columns the chosen isCheck
            // branch writes.
            LoginUser userInfo = Common.MsLoginUser;
            string createDt = DateLib.GetSysCurDateTime(FormatType.second);
            MsResult result = new MsResult();
            try
            {
                List<string> sqlArr = new List<string>();
                StringBuilder sqlStr = new StringBuilder();
                int iMaxId = 0;

                // As for ASM_B11, ffds[0] extends the column list and ffds[1] the values, in
                // matching order.
                string[] ffds = SessionExt.GetSysFieldSQL("ASM_B19");

                //登记失败如果没有编号  得到系统编号
                CommonCodeInterface commonF = new CommonCodeInterface();
                //"052017" 大修维修时产生的
                string RepairCode_5number = string.Empty;
                // Heavy repairs draw their code from rule "052017", and the code is stored in
                // ASM_B19_120.
                XElement xel = commonF.CreateCode("052017");
                RepairCode_5number = commonF.ParseCode(xel);

                // The caller's string150 is replaced by the current account date.
                msHeavyRepair.string150 = new AssetBLL().GetCurrentAccountDate();
                // Columns 130, 220, 280, 260 and 270 come right after 120, so each isCheck block
                // below fills them as one group of five values.
                sqlStr.Append("INSERT INTO ASM_B19 (ASM_B19_10,ASM_B19_20,ASM_B19_30,ASM_B19_40,ASM_B19_50,");
                sqlStr.Append("ASM_B19_60,ASM_B19_70,ASM_B19_80,ASM_B19_90,ASM_B19_100,ASM_B19_110,ASM_B19_120,");
                sqlStr.Append("ASM_B19_130,ASM_B19_220,ASM_B19_280,ASM_B19_260,ASM_B19_270,");
                sqlStr.Append(" ASM_B19_140,ASM_B19_150,ASM_B19_160,ASM_B19_170,ASM_B19_180,ASM_B19_190,");
                sqlStr.Append("ASM_B19_200,ASM_B19_210,ASM_B19_230,ASM_B19_240,ASM_B19_250,");
                sqlStr.Append(ffds[0]).Append(" )");
                sqlStr.Append(" VALUES (  ");
                // Unlike the ordinary insert, the new id is written below as a quoted literal.
                iMaxId = DataUtils.GetMaxId("ASM_B19", "ASM_B19_10");
                //newid
                sqlStr.Append("'").Append(iMaxId.ToString()).Append("',");
                // Every text field below is passed through Replace, so a null field throws and the
                // save returns "-990"; callers must supply non-null strings, even if they are
                // empty.
                sqlStr.Append("'").Append(msHeavyRepair.heavyUserId).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.heavyDt.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.heavyEndDt.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.heavyDesc.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.heavyContent.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.companyName.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.heavyCharge.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.heavyMemo.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.heavyDeptId.Replace("'", "''")).Append("',");
                // '-1' is the starting workflow id in ASM_B19_110, which
                // UpdateHeavyRepairAuditStatus replaces later.
                sqlStr.Append("'-1',");
                sqlStr.Append("'").Append(RepairCode_5number.Replace("'", "''")).Append("',");

                // isCheck must be "0", "1" or "2". Each branch writes exactly the five values for
                // 130, 220, 280, 260 and 270. With any other value those five are missing, the
                // value count no longer matches the columns, and the database rejects the insert.
                if (msHeavyRepair.isCheck.Equals("0"))
                {
                    // For "0" and "1", the user and time go to 260 and 270 while 220 and 280 stay
                    // null; "2" does the reverse. The state code is different in each branch.
                    sqlStr.Append("'").Append("112001").Append("',");
                    sqlStr.Append("null,");
                    sqlStr.Append("null,");
                    sqlStr.Append("'").Append(userInfo.UserId).Append("',");
                    sqlStr.Append("'").Append(createDt).Append("',");
                }
                if (msHeavyRepair.isCheck.Equals("1"))
                {
                    sqlStr.Append("'").Append("112003").Append("',");
                    sqlStr.Append("null,");
                    sqlStr.Append("null,");
                    sqlStr.Append("'").Append(userInfo.UserId).Append("',");
                    sqlStr.Append("'").Append(createDt).Append("',");
                }
                // isCheck "2" stores the user in ASM_B19_220, which the list query shows as
                // confirmPerson, and the time in ASM_B19_280.
                if (msHeavyRepair.isCheck.Equals("2"))
                {
                    sqlStr.Append("'").Append("112004").Append("',");
                    sqlStr.Append("'").Append(userInfo.UserId).Append("',");
                    sqlStr.Append("'").Append(createDt).Append("',");
                    sqlStr.Append("null,");
                    sqlStr.Append("null,");

                }
                sqlStr.Append("'").Append(msHeavyRepair.string140.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.string150.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.string160.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.string170.Replace("'", "''")).Append("',");
                // int180 to int210 are stored as quoted text, not as unquoted numbers.
                sqlStr.Append("'").Append(msHeavyRepair.int180.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.int190.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.int200.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.int210.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.category230.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.category240.Replace("'", "''")).Append("',");
                sqlStr.Append("'").Append(msHeavyRepair.changeParts.Replace("'", "''")).Append("',");
                sqlStr.Append(ffds[1]).Append(")");
                sqlArr.Add(sqlStr.ToString());
                sqlStr.Remove(0, sqlStr.ToString().Length);
                //大修资产list
                MsHeavyRel heavyRel = msHeavyRepair.heavyRel;
                // Asset links follow the same pattern as in saveRepairRegInfo but go to ASM_R19,
                // and every value is quoted, so an empty value is stored as '' rather than null.
                string assetIds = heavyRel != null ? heavyRel.assetIds : "";
                string deptId = string.Empty;
                string userId = string.Empty;
                string assetsId = string.Empty;
                DataSet da = new AssetBLL().GetAssetDeptUserById(assetIds);
                string[] assets = assetIds.Split(new char[] { ',' });
                int lAn = assets.Length;
                for (int i = 0; i < lAn; i++)
                {
                    assetsId = assets[i];
                    if (da != null && da.Tables.Count > 0)
                    {
                        DataRow[] drr = da.Tables[0].Select(" ASM_A1_10=" + assetsId);
                        // deptId and userId carry over from the previous asset when no row
                        // matches, because they are declared outside the loop.
                        if (drr.Length > 0)
                        {
                            deptId = drr[0]["ASM_A1_100"].ToString();
                            userId = drr[0]["ASM_A1_110"].ToString();
                        }
                    }
                    
                    sqlStr.Append("INSERT INTO ASM_R19 (ASM_R19_10,ASM_R19_20,ASM_R19_30,ASM_R19_40) VALUES (");
                    sqlStr.Append("'").Append(assetsId).Append("',");
                    sqlStr.Append("'").Append(iMaxId.ToString()).Append("',");
                    sqlStr.Append("'").Append(deptId).Append("',");
                    sqlStr.Append("'").Append(userId).Append("')");
                    sqlArr.Add(sqlStr.ToString());
                    sqlStr.Remove(0, sqlStr.ToString().Length);
                }
                // The value configured for workflow type "041014" decides how the assets are
                // marked.
                WorkFlowInterface workInf = new WorkFlowInterface();
                string WorkFlowTypeDAX = "041014";
                string isFlow = workInf.WorkFlowTypeValue(WorkFlowTypeDAX).pstring;
                string sqlUpSTR;
                // When that value is "2", assets get ASM_A1_380='112003' whatever isCheck is.
                // Otherwise, isCheck "0" sets '112001'; "2" saves ASM_A1_120 in ASM_A1_130 and
                // sets 120 to '001012' and 380 to '112004'; "1" adds no asset update.
                if (isFlow.Equals("2"))
                {
                    sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='112003' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sqlArr.Add(sqlUpSTR);
                }
                else
                {
                    if (msHeavyRepair.isCheck.Equals("0"))
                    {
                        sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='112001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                        sqlArr.Add(sqlUpSTR);
                    }
                    if (msHeavyRepair.isCheck.Equals("2"))
                    {
                        sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001012',ASM_A1_370='051001',ASM_A1_380='112004' WHERE ASM_A1_10 IN (" + assetIds + ")";
                        sqlArr.Add(sqlUpSTR);
                    }
                }
                // Success sets only resultNum, to the new id; inum and resultBool keep their
                // defaults.
                int res = DataAccessor.ExecuteNonQuery(sqlArr);
                if (res > 0)
                {
                    result.resultNum = iMaxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
                heavyRel = null;
                sqlStr = null;
                sqlArr = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }
        #endregion

        #region 更新大修登记
        /// <summary>
        /// 更新大修登记
        /// </summary>
        /// <param name="msHeavyRepair"></param>
        /// <returns></returns>
        private MsResult updateHeavyRepairInfo(MsHeavyRepair msHeavyRepair)
        {
            // Rewrites an existing heavy repair. The workflow setting and isCheck together decide
            // its state columns and the asset update.
            MsResult result = new MsResult();
            try
            {
                List<string> sqlArr = new List<string>();
                StringBuilder sqlStr = new StringBuilder();
                LoginUser userInfo = Common.MsLoginUser;
                String createDt = DateLib.GetSysCurDateTime(FormatType.second);
                WorkFlowInterface workInf = new WorkFlowInterface();
                //获取大修工作流是否开启
                string WorkFlowTypeDAX = "041014";
                // The workflow value is read before any SQL is built, because it controls both the
                // ASM_B19 state and the asset update.
                string isFlow = workInf.WorkFlowTypeValue(WorkFlowTypeDAX).pstring;
                string recordid = msHeavyRepair.heavyRecId; ;
                //更新大修登记
                sqlStr.Append("update ASM_B19 set ");
                // Only the fields listed here change; string150, string160, int180 to int220,
                // category230 and category240 keep their stored values.
                sqlStr.Append("ASM_B19_20='" + msHeavyRepair.heavyUserId + "',");
                sqlStr.Append("ASM_B19_30='" + msHeavyRepair.heavyDt.Replace("'", "''") + "',");
                sqlStr.Append("ASM_B19_40='" + msHeavyRepair.heavyEndDt.Replace("'", "''") + "',");
                sqlStr.Append("ASM_B19_50='" + msHeavyRepair.heavyDesc.Replace("'", "''") + "',");
                sqlStr.Append("ASM_B19_60='" + msHeavyRepair.heavyContent.Replace("'", "''") + "',");
                sqlStr.Append("ASM_B19_70='" + msHeavyRepair.companyName.Replace("'", "''") + "',");
                sqlStr.Append("ASM_B19_80='" + msHeavyRepair.heavyCharge.Replace("'", "''") + "',");
                sqlStr.Append("ASM_B19_90='" + msHeavyRepair.heavyMemo.Replace("'", "''") + "',");
                sqlStr.Append("ASM_B19_100='" + msHeavyRepair.heavyDeptId + "',");
                sqlStr.Append("ASM_B19_140='" + msHeavyRepair.string140.Replace("'", "''") + "',");

                sqlStr.Append("ASM_B19_170='" + msHeavyRepair.string170.Replace("'", "''") + "',");

                sqlStr.Append("ASM_B19_250='" + msHeavyRepair.changeParts.Replace("'", "''") + "',");
                // The branches mirror the insert. Workflow "2" stamps 260 and 270 and sets state
                // '112003'. isCheck "0" does the same with '112001'. isCheck "2" sets '112004' and
                // stamps 220 and 280. With isCheck "1" and workflow off, nothing is appended after
                // ASM_B19_250.
                if (isFlow.Equals("2"))
                {
                    sqlStr.Append("ASM_B19_260='" + userInfo.UserId + "',");
                    sqlStr.Append("ASM_B19_270='" + createDt + "',");
                    sqlStr.Append("ASM_B19_130='112003' ");
                }
                else
                {
                    if (msHeavyRepair.isCheck.Equals("0"))
                    {
                        sqlStr.Append("ASM_B19_260='" + userInfo.UserId + "',");
                        sqlStr.Append("ASM_B19_270='" + createDt + "',");
                        sqlStr.Append("ASM_B19_130='112001' ");
                    }
                    else if (msHeavyRepair.isCheck.Equals("2"))
                    {
                        sqlStr.Append("ASM_B19_130='112004',ASM_B19_220='" + userInfo.UserId + "',ASM_B19_280='" + createDt + "' ");
                    }
                }

                // That last case leaves a trailing comma, which is removed here:
                // "...ASM_B19_250='x'," becomes "...ASM_B19_250='x'" before WHERE is added.
                if (sqlStr[sqlStr.Length - 1] == ',') sqlStr.Remove(sqlStr.Length - 1, 1);
                // heavyRecId is unquoted in this WHERE, so it must be numeric.
                sqlStr.Append(" where ASM_B19_10=" + msHeavyRepair.heavyRecId);
                sqlArr.Add(sqlStr.ToString());
                sqlStr.Clear();
                //获得关联的资产
                string assetIds = GetHeavyRepairAssetsID(msHeavyRepair.heavyRecId);
                // The asset ids just read come from the stored links, so editing never changes
                // which assets belong to the repair; the list is "" when none are linked.
                if (isFlow.Equals("2"))
                {
                    sqlStr.Append(" UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='112003" +
                        "' where ASM_A1_10 IN (" + assetIds + ")");
                }
                else
                {
                    if (msHeavyRepair.isCheck.Equals("0"))
                    {
                        sqlStr.Append(" UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='112001' where ASM_A1_10 IN (" + assetIds + ")");
                    }
                    else if (msHeavyRepair.isCheck.Equals("2"))
                    {
                        sqlStr.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001012',ASM_A1_370='051001',ASM_A1_380='112004'  where ASM_A1_10 IN (" + assetIds + ")");
                    }
                }
                // No asset statement is built for isCheck "1" with workflow off, so in that case
                // only the ASM_B19 update runs.
                if (sqlStr.Length > 0)
                {
                    sqlArr.Add(sqlStr.ToString());
                }
                sqlStr.Clear();

                int res = DataAccessor.ExecuteNonQuery(sqlArr);
                sqlStr.Remove(0, sqlStr.ToString().Length);
                if (res > 0)
                {
                    result.resultNum = recordid;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
                sqlStr = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;

        }
        #endregion

        #region 查询大修登记
        /// <summary>
        /// 查询大修登记
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsHeavyRepair> GetHeavyRepairInfoList(MsQuery msQuery)
        {
            // Lists the heavy repairs visible to the current user, with workflow details attached
            // when workflow type "041014" is set to "2".
            SysCommonInterface sysCommonF = new SysCommonInterface();
            SysRightInterface sysRightF = new SysRightInterface();
            List<MsHeavyRepair> list = new List<MsHeavyRepair>();
            string whereClause = " 1=1 ";
            // These tokens differ from the ordinary list: $$heavyUserId$$, $$scrapDeptIds$$ and
            // $$scrapDt$$ map to the ASM_B19 user, department and date columns.
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string inSQL = msQuery.queryText;
                inSQL = inSQL.Replace("$$heavyUserId$$", "ASM_B19_20");
                inSQL = inSQL.Replace("$$scrapDeptIds$$", "ASM_B19_100");
                inSQL = inSQL.Replace("$$scrapDt$$", "ASM_B19_30");
                whereClause += " AND " + inSQL;
            }

            // sysdata is condition text from SysMenuDataRight for msQuery.menuId, and it is
            // applied only when workflow is off.
            LoginUser loginUser = Common.MsLoginUser;
            //根据角色来获取权限数据
            string sysdata = sysRightF.SysMenuDataRight(loginUser, msQuery.menuId, "1");
            WorkFlowInterface workInf = new WorkFlowInterface();
            string WorkFlowTypeDAX = "041014";
            List<MsWorkFlow> workFlowList = new List<MsWorkFlow>();
            string isFlow = workInf.WorkFlowTypeValue(WorkFlowTypeDAX).pstring;


            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append(" SELECT distinct ASM_B19.*,BAS_A1_40 AS heavyRepairState,U.SYS_A1_40 AS jingbanPerson,  ");
            sqlStr.Append(" D.SYS_A2_20 AS jingbanDept,MD.SYS_A1_40 AS confirmPerson,CR.SYS_A1_40 AS modifyPerson ");
            sqlStr.Append(" FROM ASM_B19 ");
            // The INNER JOIN on ASM_R19 drops heavy repairs with no linked asset, and DISTINCT
            // collapses the extra rows from repairs with several assets.
            sqlStr.Append(" INNER JOIN ASM_R19 ON ASM_B19_10 = ASM_R19_20 ");
            sqlStr.Append(" LEFT JOIN ASM_A1 ON ASM_A1_10 = ASM_R19_10 ");
            sqlStr.Append(" LEFT JOIN BAS_A1 ON BAS_A1_30=ASM_B19_130 ");
            sqlStr.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_B19_20 ");
            sqlStr.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ASM_B19_100 ");
            // MD on ASM_B19_220 supplies confirmPerson, and CR on ASM_B19_260 supplies
            // modifyPerson.
            sqlStr.Append(" LEFT JOIN SYS_A1 MD ON MD.SYS_A1_10=ASM_B19_220 ");
            sqlStr.Append(" LEFT JOIN SYS_A1 CR ON CR.SYS_A1_10=ASM_B19_260 ");
            sqlStr.Append(" WHERE ");
            // With workflow on, rows are limited to the workflow ids the user may audit for
            // msQuery.checkState, and the menu data-right condition is not added.
            if (isFlow.Equals("2"))
            { //联系工作流查询
                string flowIds = string.Empty;
                // workFlowList is loaded once here and reused for every row in the loop below.
                workFlowList = workInf.GetAuditPrv(loginUser, WorkFlowTypeDAX, msQuery.checkState);
                flowIds = workInf.GetAuditFlowId(workFlowList).pstring;
                whereClause = whereClause + " AND ASM_B19_110 in (" + flowIds + ") ";
                sqlStr.Append(whereClause);
            }
            else
            {
                sqlStr.Append(whereClause).Append(" AND ").Append(sysdata);
            }
            // Highest id first.
            sqlStr.Append(" order by ASM_B19_10 desc");

            MsHeavyRepair msHeavyRep;
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (dr.Read())
                {
                    msHeavyRep = new MsHeavyRepair();
                    msHeavyRep.heavyRecId = dr["ASM_B19_10"].ToString();
                    msHeavyRep.heavyUserId = dr["ASM_B19_20"].ToString();
                    msHeavyRep.heavyUserName = dr["jingbanPerson"].ToString();
                    msHeavyRep.heavyDt = dr["ASM_B19_30"].ToString();
                    msHeavyRep.heavyEndDt = dr["ASM_B19_40"].ToString();
                    msHeavyRep.heavyDesc = dr["ASM_B19_50"].ToString();
                    msHeavyRep.heavyContent = dr["ASM_B19_60"].ToString();
                    msHeavyRep.companyName = dr["ASM_B19_70"].ToString();
                    msHeavyRep.heavyCharge = dr["ASM_B19_80"].ToString();
                    msHeavyRep.heavyMemo = dr["ASM_B19_90"].ToString();
                    msHeavyRep.heavyDeptId = dr["ASM_B19_100"].ToString();
                    msHeavyRep.heavyDeptName = dr["jingbanDept"].ToString();
                    msHeavyRep.currWfmId = dr["ASM_B19_110"].ToString();
                    msHeavyRep.heavyCord = dr["ASM_B19_120"].ToString();
                    msHeavyRep.string130 = dr["ASM_B19_130"].ToString();
                    msHeavyRep.string140 = dr["ASM_B19_140"].ToString();
                    msHeavyRep.heavyRepairStateName = dr["heavyRepairState"].ToString();
                    msHeavyRep.string150 = dr["ASM_B19_150"].ToString();
                    msHeavyRep.string160 = dr["ASM_B19_160"].ToString();
                    msHeavyRep.string170 = dr["ASM_B19_170"].ToString();
                    msHeavyRep.int180 = dr["ASM_B19_180"].ToString();
                    msHeavyRep.int190 = dr["ASM_B19_190"].ToString();
                    msHeavyRep.int200 = dr["ASM_B19_200"].ToString();
                    msHeavyRep.int210 = dr["ASM_B19_210"].ToString();
                    msHeavyRep.int220 = dr["ASM_B19_220"].ToString();
                    msHeavyRep.int220Name = dr["confirmPerson"].ToString();
                    msHeavyRep.category230 = dr["ASM_B19_230"].ToString();
                    msHeavyRep.category240 = dr["ASM_B19_240"].ToString();
                    msHeavyRep.changeParts = dr["ASM_B19_250"].ToString();
                    msHeavyRep.modifyUserId = dr["ASM_B19_260"].ToString();
                    msHeavyRep.modifyUserName = dr["modifyPerson"].ToString();
                    msHeavyRep.modifyDate = dr["ASM_B19_270"].ToString();
                    msHeavyRep.str280 = dr["ASM_B19_280"].ToString();
                    msHeavyRep.str290 = dr["ASM_B19_290"].ToString();
                    msHeavyRep.str300 = dr["ASM_B19_300"].ToString();
                    msHeavyRep.str310 = dr["ASM_B19_310"].ToString();
                    msHeavyRep.str320 = dr["ASM_B19_320"].ToString();
                    msHeavyRep.str330 = dr["ASM_B19_330"].ToString();
                    msHeavyRep.str340 = dr["ASM_B19_340"].ToString();
                    msHeavyRep.str350 = dr["ASM_B19_350"].ToString();
                    msHeavyRep.str360 = dr["ASM_B19_360"].ToString();
                    msHeavyRep.str370 = dr["ASM_B19_370"].ToString();
                    // Rows with an empty or "0" workflow id get no workflow details; the others
                    // take status, step name and step id from the first node of their flow.
                    if (isFlow.Equals("2"))
                    {
                        MsWorkFlow workFlow = new MsWorkFlow();
                        string currwfm = dr["ASM_B19_110"].ToString();
                        if (!string.IsNullOrEmpty(currwfm) && currwfm != "0")
                        {
                            workFlow = workInf.ShowMsWorkFlowById(workFlowList, currwfm);
                            List<MsFlowNode> msFlowNodeList = new List<MsFlowNode>();
                            msFlowNodeList = workFlow.msFlowNodeList;
                            if (msFlowNodeList != null && msFlowNodeList.Count > 0)
                            {
                                msHeavyRep.currWfmStatus = msFlowNodeList[0].currWfmStatus;
                                msHeavyRep.activeTacheName = msFlowNodeList[0].activeTacheName;
                                msHeavyRep.tacheId = msFlowNodeList[0].tacheId;
                                msHeavyRep.tacheFlag = workInf.GetTacheFlag(msFlowNodeList, workFlow.flowStatus);
                                msHeavyRep.categoryCode1 = workInf.GetCategoryCodeString(msFlowNodeList);
                                msHeavyRep.tacheType = workInf.GetTacheType(msFlowNodeList, workFlow.flowStatus);
                            }
                        }
                    }
                    list.Add(msHeavyRep);
                }
            }
            return list;
        }
        #endregion

        #region 更改状态大修
        /// <summary>
        /// 更改状态大修
        /// </summary>
        /// <param name="regRecId"></param>
        /// <returns></returns>
        public MsResult SetHeavyComplete(string regRecId)
        {
            // Marks a heavy repair as finished, restores its assets, and adds the repair charge to
            // each asset's ASM_A1_270.
            MsResult ms = new MsResult();
            if (string.IsNullOrEmpty(regRecId))
            {
                ms.resultNum = "-999";
                ms.resultMsg = "操作失败:缺少必要参数!";
                return ms;
            }
            try
            {
                List<string> sqlArr = new List<string>();
                string sqlStr = "";

                //修改大修表的完成时间，将状态修改为已修复
                string endDt = DateLib.GetSysCurDateTime(FormatType.second);
                // The state becomes '112002', one of the codes ValidateHeavyRepairStatus reports,
                // and the end time becomes the current time. Here the id is quoted.
                sqlStr = "UPDATE ASM_B19 SET ASM_B19_40='" + endDt + "',ASM_B19_130='112002' WHERE ASM_B19_10='" + regRecId + "'";
                sqlArr.Add(sqlStr);

                // 假如是已经完成资产的数据,首先取出其资产Id
                string assetIds = GetHeavyIds(regRecId);
                // GetHeavyIds has read the links before the batch runs. An empty result becomes
                // "0" so that IN (...) stays valid.
                if (string.IsNullOrEmpty(assetIds))
                {
                    assetIds = "0";
                }
                // This is the same restore as in SetRepairComplete, plus ASM_A1_380 cleared to
                // NULL.
                sqlStr = "UPDATE ASM_A1 SET ASM_A1_120=ASM_A1_130,ASM_A1_130='',ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (" + assetIds + ")";
                sqlArr.Add(sqlStr);

                //大修完成时修改资产原值
                sqlStr = "select asm_b19_80 from asm_b19 where asm_b19_10='" + regRecId + "'";
                // The charge is read right away, outside the batch, so it is the stored ASM_B19_80
                // from before any statement here runs.
                object obj = DataAccessor.ExecuteScalar(sqlStr);
                if (!string.IsNullOrEmpty(obj.ToString()))
                {
                    // A charge that cannot be converted leaves addedWorth at 0, so the update
                    // still runs but adds nothing.
                    decimal addedWorth = new decimal(0);
                    try
                    {
                        addedWorth = Convert.ToDecimal(obj);
                    }
                    catch
                    {
                    }

                    // Every linked asset gets the full charge: a charge of 1000 over two assets
                    // raises each asset's ASM_A1_270 by 1000. The amount is written inside quotes,
                    // so the database converts the text when it adds.
                    sqlStr = "UPDATE ASM_A1 SET ASM_A1_270=ASM_A1_270+'" + addedWorth + "' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sqlArr.Add(sqlStr);
                }

                int res = DataAccessor.ExecuteNonQuery(sqlArr);

                if (res > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "设置成功！";
                }
                else
                {
                    ms.resultNum = "-1";
                    ms.resultMsg = "设置失败！";
                }
                sqlArr = null;
            }
            catch (Exception ex)
            {
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }
        #endregion

        #region 获取资产Ids
        /// <summary>
        /// 获取资产Ids
        /// </summary>
        /// <param name="regRecId"></param>
        /// <returns></returns>
        public string GetHeavyIds(string regRecId)
        {
            // The ASM_R19 counterpart of GetRepairRegAstIds, with a quoted id. It returns "" when
            // nothing is linked, and SetHeavyComplete turns that into "0".
            string rStr = "";
            if (string.IsNullOrEmpty(regRecId)) return rStr;
            string sqlStr = " SELECT ASM_R19_10 AS ASTID FROM ASM_R19 WHERE ASM_R19_20='" + regRecId + "'";
            string sAstId = "";
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlStr))
            {
                while (idr.Read())
                {
                    sAstId = idr["ASTID"].ToString();
                    rStr += string.IsNullOrEmpty(rStr) ? sAstId : "," + sAstId;
                }
            }
            return rStr;
        }
        #endregion

        #region 删除大修记录
        /// <summary>
        /// 删除大修记录
        /// </summary>
        /// <param name="heavyRecId"></param>
        /// <returns></returns>
        public MsResult DeleteHeavyRepair(string heavyRecId)
        {
            // Deletes one heavy repair and its links and resets its assets. The helper puts
            // heavyRecId unquoted after "=", so it must be a single numeric id.
            MsResult ms = new MsResult();
            try
            {
                List<string> sqlArr = new List<string>();

                DataTable dt = GetHeavyRepairIdAndAssetsId(heavyRecId);
                // With no links, the list stays empty, and only a positive count from DataAccessor
                // reports success.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Only ASM_A1_370 and ASM_A1_380 are reset; ASM_A1_120 and ASM_A1_130 keep
                        // whatever an isCheck "2" save or a confirmation left there.
                        sqlArr.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL where ASM_A1_10=" + dt.Rows[i]["assetsId"].ToString());
                        sqlArr.Add(" DELETE ASM_R19  WHERE ASM_R19_20='" + dt.Rows[i]["heavyRepId"].ToString() + "' and ASM_R19_10='" + dt.Rows[i]["assetsId"].ToString() + "'");
                        // This runs once per asset of the repair, and after the first run it
                        // matches no row.
                        sqlArr.Add(" DELETE ASM_B19  WHERE ASM_B19_10='" + dt.Rows[i]["heavyRepId"].ToString() + "'");
                    }
                }

                int res = DataAccessor.ExecuteNonQuery(sqlArr);
                if (res > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "删除成功！";
                }
                else
                {
                    ms.resultNum = "-1";    // 删除失败
                    ms.resultMsg = "删除失败！";
                }
                sqlArr = null;
            }
            catch (Exception ex)
            {
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }
        #endregion

        #region 根据审核流程Id删除大修登记
        /// <summary>
        /// 根据审核流程Id删除大修登记
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteHeavyRepairByFlowId(string workFlowId)
        {
            // The heavy-repair counterpart of DeleteRepairByFlowId, keyed on ASM_B19_110.
            MsResult ms = new MsResult();
            try
            {
                List<string> sqlArr = new List<string>();
                // The same order rule applies: reset the assets through the links, delete the
                // links through ASM_B19, and then delete the ASM_B19 rows.
                sqlArr.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_130='',ASM_A1_380=NULL   " +
                " WHERE ASM_A1_10 IN (SELECT ASM_R19_10 FROM ASM_R19 WHERE ASM_R19_20=(SELECT ASM_B19_10 FROM ASM_B19 WHERE ASM_B19_110='" + workFlowId + "'))");
                sqlArr.Add(" DELETE ASM_R19 WHERE ASM_R19_20 IN (SELECT ASM_B19_10 FROM ASM_B19 WHERE ASM_B19_110 = '" + workFlowId + "')");
                sqlArr.Add(" DELETE ASM_B19 WHERE ASM_B19_110 = '" + workFlowId + "'");

                int res = DataAccessor.ExecuteNonQuery(sqlArr);

                if (res > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "删除成功！";
                }
                else
                {
                    ms.resultNum = "-1";    // 删除失败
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
        #endregion

        #region 查看大修信息
        /// <summary>
        /// 查看大修信息
        /// </summary>
        /// <param name="heavyRecId"></param>
        /// <returns></returns>
        public MsHeavyRepair GetHeavyRepairObject(string heavyRecId)
        {
            // An empty id returns null without running a query.
            MsHeavyRepair heavyRep = null;
            if (string.IsNullOrEmpty(heavyRecId)) return heavyRep;
            heavyRep = getHeavyRepairObject(heavyRecId);
            return heavyRep;
        }
        #endregion

        #region 查看大修信息
        /// <summary>
        /// Loads one heavy repair, with names from the V_USER and V_DEPT views and, when workflow
        /// is on, its current workflow step.
        /// </summary>
        private MsHeavyRepair getHeavyRepairObject(string heavyRecId)
        {
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("  SELECT *,B.USERNAME as userName,C.DEPTNAME as deptName, " +
            " E.SYS_A1_40 AS updateUser,F.SYS_A1_40 AS confirmUser,S.BAS_A1_40 AS orderState FROM ASM_B19 A");
            sqlStr.Append("  LEFT JOIN V_USER B ON A.ASM_B19_20=B.USERID ");
            sqlStr.Append("  LEFT JOIN V_DEPT C ON A.ASM_B19_100=C.DEPTID ");
            sqlStr.Append("  LEFT JOIN SYS_A1 E ON A.ASM_B19_260=E.SYS_A1_10");
            sqlStr.Append("  LEFT JOIN SYS_A1 F ON A.ASM_B19_220=F.SYS_A1_10");
            sqlStr.Append("  LEFT JOIN BAS_A1 S ON A.ASM_B19_130=S.BAS_A1_30 ");
            // heavyRecId is quoted here.
            sqlStr.Append("  WHERE ASM_B19_10='").Append(heavyRecId).Append("'");
            MsHeavyRepair mRepair = null;
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                // The last row read wins, and no row gives null.
                while (idr.Read())
                {
                    mRepair = new MsHeavyRepair();
                    mRepair.heavyRecId = idr["ASM_B19_10"].ToString();
                    mRepair.heavyUserId = idr["ASM_B19_20"].ToString();
                    mRepair.heavyUserName = idr["userName"].ToString();
                    mRepair.heavyDt = idr["ASM_B19_30"].ToString();
                    mRepair.heavyEndDt = idr["ASM_B19_40"].ToString();
                    mRepair.heavyDesc = idr["ASM_B19_50"].ToString();
                    mRepair.heavyContent = idr["ASM_B19_60"].ToString();
                    mRepair.companyName = idr["ASM_B19_70"].ToString();
                    mRepair.heavyCharge = idr["ASM_B19_80"].ToString();
                    mRepair.heavyMemo = idr["ASM_B19_90"].ToString();
                    mRepair.heavyDeptId = idr["ASM_B19_100"].ToString();
                    mRepair.heavyDeptName = idr["deptName"].ToString();
                    mRepair.currWfmId = idr["ASM_B19_110"].ToString();
                    mRepair.heavyCord = idr["ASM_B19_120"].ToString();
                    mRepair.string130 = idr["ASM_B19_130"].ToString();
                    mRepair.heavyRepairStateName = idr["orderState"].ToString();
                    mRepair.string140 = idr["ASM_B19_140"].ToString();
                    mRepair.string150 = idr["ASM_B19_150"].ToString();
                    mRepair.string160 = idr["ASM_B19_160"].ToString();
                    mRepair.string170 = idr["ASM_B19_170"].ToString();
                    mRepair.int180 = idr["ASM_B19_180"].ToString();
                    mRepair.int190 = idr["ASM_B19_190"].ToString();
                    mRepair.int200 = idr["ASM_B19_200"].ToString();
                    mRepair.int210 = idr["ASM_B19_210"].ToString();
                    mRepair.int220 = idr["ASM_B19_220"].ToString();
                    mRepair.category230 = idr["ASM_B19_230"].ToString();
                    mRepair.category240 = idr["ASM_B19_240"].ToString();
                    mRepair.changeParts = idr["ASM_B19_250"].ToString();
                    mRepair.modifyDate = idr["ASM_B19_270"].ToString();
                    mRepair.str280 = idr["ASM_B19_280"].ToString();
                    mRepair.modifyUserName = idr["updateUser"].ToString();
                    mRepair.int220Name = idr["confirmUser"].ToString();
                    LoginUser loginUser = Common.MsLoginUser;
                    string WorkFlowTypeDAX = "041014";
                    WorkFlowInterface workInf = new WorkFlowInterface();

                    // The workflow list and setting are fetched inside the row loop, once for each
                    // row read; for a single id that means one fetch.
                    List<MsWorkFlow> workFlowList = workInf.GetAuditPrv(loginUser, WorkFlowTypeDAX, "");
                    string isFlow = workInf.WorkFlowTypeValue(WorkFlowTypeDAX).pstring;
                    if (isFlow.Equals("2"))
                    {
                        MsWorkFlow workFlow = new MsWorkFlow();
                        string currwfm = idr["ASM_B19_110"].ToString();
                        // Besides empty and "0", the '-1' written at creation is also skipped, so
                        // a repair not yet given a workflow id gets no workflow details.
                        if (!string.IsNullOrEmpty(currwfm) && currwfm != "0" && currwfm != "-1")
                        {
                            workFlow = workInf.ShowMsWorkFlowById(workFlowList, currwfm);
                            List<MsFlowNode> msFlowNodeList = new List<MsFlowNode>();
                            msFlowNodeList = workFlow.msFlowNodeList;
                            if (msFlowNodeList != null && msFlowNodeList.Count > 0)
                            {
                                mRepair.currWfmStatus = msFlowNodeList[0].currWfmStatus;
                                mRepair.activeTacheName = msFlowNodeList[0].activeTacheName;
                                mRepair.tacheId = msFlowNodeList[0].tacheId;
                                mRepair.tacheFlag = workInf.GetTacheFlag(msFlowNodeList, workFlow.flowStatus);
                                mRepair.categoryCode1 = workInf.GetCategoryCodeString(msFlowNodeList);
                                mRepair.tacheType = workInf.GetTacheType(msFlowNodeList, workFlow.flowStatus);
                            }
                        }
                    }
                }
            }
            return mRepair;
        }
        #endregion
        #region 获取大修记录关联的AstIds
        /// <summary>
        /// 获取大修记录关联的AstIds
        /// </summary>
        /// <param name="heavyRecId"></param>
        /// <returns></returns>
        public string GetHeavyRepairAssetsID(string heavyRecId)
        {
            // Returns the linked asset ids of one heavy repair as a comma list, or "" when none;
            // updateHeavyRepairInfo puts the result into IN (...).
            string rStr = "";
            if (string.IsNullOrEmpty(heavyRecId)) return rStr;
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("  SELECT ASM_R19_10 as ASTIDS FROM ASM_R19 A ");
            sqlStr.Append("  LEFT JOIN ASM_B19 B ON A.ASM_R19_20=B.ASM_B19_10 ");
            sqlStr.Append("  WHERE B.ASM_B19_10='").Append(heavyRecId).Append("'");
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlStr.ToString()))
            {
                while (idr.Read())
                {
                    // Each id gets a trailing comma, and TrimEnd removes the last one: ids 4 and 9
                    // give "4,9," and then "4,9".
                    rStr += idr["ASTIDS"].ToString() + ",";
                }
            }
            return rStr.TrimEnd(new char[] { ',' });
        }
        #endregion

        #region 根据资产Id查询大修List
        /// <summary>
        /// Lists the heavy repairs of one asset, newest date first; an empty id returns an empty
        /// list. The asset id is quoted inside the subquery.
        /// </summary>
        public List<MsHeavyRepair> GetHeavyRepairListByAstId(string sAstId)
        {
            List<MsHeavyRepair> list = new List<MsHeavyRepair>();
            if (sAstId != "")
            {
                string sqlStr = "SELECT A.*,B.USERNAME FROM ASM_B19 A LEFT JOIN V_USER B ON A.ASM_B19_20=B.USERID";
                sqlStr += " WHERE ASM_B19_10 IN (SELECT ASM_R19_20 FROM ASM_R19 WHERE ASM_R19_10='" + sAstId + "') ORDER BY A.ASM_B19_30 DESC,A.ASM_B19_10 DESC";
                MsHeavyRepair objRegRepair;
                using (IDataReader dr = DataAccessor.ExecuteReader(sqlStr))
                {
                    while (dr.Read())
                    {
                        objRegRepair = new MsHeavyRepair();
                        // Fields after category240, such as changeParts and the modifier, are not
                        // read here.
                        objRegRepair.heavyRecId = dr["ASM_B19_10"].ToString();
                        objRegRepair.heavyUserId = dr["ASM_B19_20"].ToString();
                        objRegRepair.heavyUserName = dr["USERNAME"].ToString();
                        objRegRepair.heavyDt = dr["ASM_B19_30"].ToString();
                        objRegRepair.heavyEndDt = dr["ASM_B19_40"].ToString();
                        objRegRepair.heavyDesc = dr["ASM_B19_50"].ToString();
                        objRegRepair.heavyContent = dr["ASM_B19_60"].ToString();
                        objRegRepair.companyName = dr["ASM_B19_70"].ToString();
                        objRegRepair.heavyCharge = dr["ASM_B19_80"].ToString();
                        objRegRepair.heavyMemo = dr["ASM_B19_90"].ToString();
                        objRegRepair.heavyDeptId = dr["ASM_B19_100"].ToString();
                        objRegRepair.currWfmId = dr["ASM_B19_110"].ToString();
                        objRegRepair.heavyCord = dr["ASM_B19_120"].ToString();
                        objRegRepair.string130 = dr["ASM_B19_130"].ToString();
                        objRegRepair.string140 = dr["ASM_B19_140"].ToString();
                        objRegRepair.string150 = dr["ASM_B19_150"].ToString();
                        objRegRepair.string160 = dr["ASM_B19_160"].ToString();
                        objRegRepair.string170 = dr["ASM_B19_170"].ToString();
                        objRegRepair.int180 = dr["ASM_B19_180"].ToString();
                        objRegRepair.int190 = dr["ASM_B19_190"].ToString();
                        objRegRepair.int200 = dr["ASM_B19_200"].ToString();
                        objRegRepair.int210 = dr["ASM_B19_210"].ToString();
                        objRegRepair.int220 = dr["ASM_B19_220"].ToString();
                        objRegRepair.category230 = dr["ASM_B19_230"].ToString();
                        objRegRepair.category240 = dr["ASM_B19_240"].ToString();
                        list.Add(objRegRepair);

                        objRegRepair = null;
                    }
                }
            }
            return list;
        }
        #endregion

        #region 获取大修表的数据集
        /// <summary>
        /// Returns the link rows of one heavy repair under the aliases assetsId and heavyRepId,
        /// which DeleteHeavyRepair reads. The id is unquoted after "=", so it must be a single
        /// number.
        /// </summary>
        public DataTable GetHeavyRepairIdAndAssetsId(string havRepairId)
        {
            string sqlstr = "select ASM_R19_10 as assetsId, ASM_R19_20 as heavyRepId from ASM_R19 WHERE ASM_R19_20=" + havRepairId;
            return DataAccessor.ExecuteDataSet(sqlstr).Tables[0];
        }


        #endregion


        #region 更新大修工作流Id
        /// <summary>
        /// 更新工作流Id
        /// </summary>
        /// <param name="idleRecId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateHeavyRepairAuditStatus(string idleRecId, string workFlowId)
        {
            // Stores the workflow id that GetHeavyRepairInfoList filters on and
            // DeleteHeavyRepairByFlowId matches; success returns idleRecId in resultNum.
            MsResult ms = new MsResult(); StringBuilder updateSql = new StringBuilder();
            try
            {
                updateSql.Append("UPDATE ASM_B19 SET ASM_B19_110 = '" + workFlowId + "' WHERE ASM_B19_10='" + idleRecId + "'");
                int iCount = DataAccessor.ExecuteNonQuery(updateSql.ToString());
                if (iCount > 0)
                {
                    ms.resultNum = idleRecId;
                    ms.resultMsg = "保存成功！";
                }
                else
                {
                    ms.resultNum = "-1";    // 更新失败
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
        #endregion

        #region 删除大修
        /// <summary>
        /// 删除大修
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteByHeavyRepairId(string recordId)
        {
            // Works like DeleteHeavyRepair, but recordId may be a comma list, because this helper
            // uses IN (...) and names the repair column heavyRepairIds.
            MsResult ms = new MsResult();
            try
            {
                List<string> sqlArr = new List<string>();

                DataTable dt = GetHeavyRepairRegAstIdsRelationDt(recordId);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // For each link: reset ASM_A1_370 and ASM_A1_380, delete the link, and
                        // delete the header. Repeated header deletes for the same repair match
                        // nothing.
                        sqlArr.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL where ASM_A1_10=" + dt.Rows[i]["assetsId"].ToString());
                        sqlArr.Add(" DELETE ASM_R19 WHERE ASM_R19_20='" + dt.Rows[i]["heavyRepairIds"].ToString() + "' and ASM_R19_10='" + dt.Rows[i]["assetsId"].ToString() + "' ");
                        sqlArr.Add(" DELETE ASM_B19 WHERE ASM_B19_10 = '" + dt.Rows[i]["heavyRepairIds"].ToString() + "'");
                    }
                }

                int res = DataAccessor.ExecuteNonQuery(sqlArr);
                if (res > 0)
                {
                    ms.resultNum = "1";
                    ms.resultMsg = "删除成功！";
                }
                else
                {
                    ms.resultNum = "-1";    // 删除失败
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
        /// Returns the ASM_R19 links for one or more heavy repairs, or null for an empty argument.
        /// ConfirmHeavyRepair and DeleteByHeavyRepairId read its assetsId and heavyRepairIds
        /// aliases.
        /// </summary>
        public DataTable GetHeavyRepairRegAstIdsRelationDt(string repairIds)
        {
            DataTable result = null;
            if (!string.IsNullOrEmpty(repairIds))
            {
                string sqlstr = "SELECT ASM_R19_10 AS assetsId,ASM_R19_20 as heavyRepairIds, "
                    + "  ASM_R19_30 as beforRepDeptId,ASM_R19_40 as beforRepUserId  from ASM_R19 "
                    + " where ASM_R19_20 IN (" + repairIds + ")";
                result = DataAccessor.ExecuteDataSet(sqlstr).Tables[0];
            }
            return result;
        }

        #endregion

        /// <summary>
        /// The heavy-repair version of ValidateRepairStatus: it collects the codes of repairs in
        /// state '112002', '112003' or '112004', so codes X and Y give "【X】、【Y】". '112002' is
        /// written by SetHeavyComplete, '112003' by the isCheck "1" insert and the workflow-on
        /// paths, and '112004' by isCheck "2" and ConfirmHeavyRepair.
        /// </summary>
        public string ValidateHeavyRepairStatus(string repairIds)
        {
            string sql = "SELECT ASM_B19_10 AS heavyrepairId,ASM_B19_120 AS heavyRepairCode,ASM_B19_130 as heavyRepairState " +
                " from ASM_B19  where ASM_B19_10 IN (" + repairIds + ")";

            StringBuilder rstr = new StringBuilder();
            string istr = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["heavyRepairState"].ToString().Equals("112002")
                    || dt.Rows[i]["heavyRepairState"].ToString().Equals("112003")
                    || dt.Rows[i]["heavyRepairState"].ToString().Equals("112004"))
                    {
                        rstr.Append("【").Append(dt.Rows[i]["heavyRepairCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(rstr.ToString()))
                {
                    istr = rstr.ToString().Substring(0, rstr.ToString().LastIndexOf('、'));
                }
            }
            return istr;
        }

        #region 确认大修
        /// <summary>
        /// 确认大修是更改状态
        /// </summary>
        /// <param name="dtRepair"></param>
        /// <returns></returns>
        public MsResult ConfirmHeavyRepair(DataTable dtRepair)
        {
            // Takes rows shaped like the output of GetHeavyRepairRegAstIdsRelationDt; a null or
            // empty table returns a default MsResult.
            MsResult result = new MsResult();
            List<string> sqlArr = new List<string>();
            StringBuilder sqlStr = new StringBuilder();
            LoginUser userinfo = Common.MsLoginUser;

            try
            {
                if (dtRepair != null && dtRepair.Rows.Count > 0)
                {
                    for (int i = 0; i < dtRepair.Rows.Count; i++)
                    {
                        // Saves ASM_A1_120 in ASM_A1_130 before setting it to '001012';
                        // SetHeavyComplete later copies that value back.
                        sqlStr.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001012', ");
                        sqlStr.Append(" ASM_A1_370='051001',ASM_A1_380='112004' WHERE ASM_A1_10 IN (" + dtRepair.Rows[i]["assetsId"].ToString() + ") ");
                        sqlArr.Add(sqlStr.ToString());
                        sqlStr.Remove(0, sqlStr.Length);

                        // The repair gets state '112004', the confirming user in ASM_B19_220 and
                        // the time in ASM_B19_280, the same columns the isCheck "2" insert fills.
                        sqlStr.Append(" UPDATE ASM_B19 SET ASM_B19_130='112004',");
                        sqlStr.Append("ASM_B19_220='" + userinfo.UserId + "',");
                        sqlStr.Append("ASM_B19_280='" + DateLib.GetSysCurDateTime(FormatType.second) + "' ");
                        sqlStr.Append("WHERE ASM_B19_10=" + dtRepair.Rows[i]["heavyRepairIds"].ToString());
                        sqlArr.Add(sqlStr.ToString());
                        sqlStr.Remove(0, sqlStr.Length);
                    }

                    // All rows go to the database in one call; this method never sets resultBool.
                    int res = DataAccessor.ExecuteNonQuery(sqlArr);

                    if (res > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "确认成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "确认失败！";
                    }

                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }

            return result;
        }
        #endregion

        #region 获取维修汇总表
        /// <summary>
        /// 获取维修汇总表，资产与维修数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetRepairDetail(MsQuery msQuery)
        {
            // Returns one row per asset–repair pair for a summary grid, filtered by queryText
            // after token substitution.
            string repairSql = msQuery.queryText;
            if (!string.IsNullOrEmpty(repairSql))
            {
                repairSql = repairSql.Replace("$$repairUserId$$", "ASM_B11_20");
                repairSql = repairSql.Replace("$$repairDeptIds$$", "ASM_B11_110");
                repairSql = repairSql.Replace("$$repairDt$$", "ASM_B11_30");
                repairSql = repairSql.Replace("$$repairState$$", "ASM_B11_150");
                // $$assetType$$ maps to the asset column ASM_A1_60, so the condition can filter on
                // assets as well as repairs.
                repairSql = repairSql.Replace("$$assetType$$", "ASM_A1_60");
            }
            StringBuilder sqlstr = new StringBuilder();
            sqlstr.Append(" SELECT   ");
            // ID joins both keys with CStr, so asset 25 in repair 7 gives "25_7", which is unique
            // for each pair.
            sqlstr.Append(" CStr(ASM_A1_10)+'_'+CStr(B.ASM_B11_10) AS ID,");
            sqlstr.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
            sqlstr.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B11_100 AS REPAIRCODE,B.ASM_B11_10 as REPAIRID,");
            sqlstr.Append(" S2.SYS_A2_20 AS REPAIRDEPTNAME,S1.SYS_A1_40 AS REPAIRUSERNAME,B.ASM_B11_30 AS REPAIRDATE,");
            sqlstr.Append(" B.ASM_B11_50 AS REPAIRMEMO,C.BAS_A1_40 AS REPAIRSTATE,ASM_B11_320 AS CONFIRMTIME ");
            sqlstr.Append(" FROM ((((((ASM_B11 B ");
            sqlstr.Append(" LEFT JOIN ASM_R11 R ON B.ASM_B11_10=R.ASM_R11_20)");
            sqlstr.Append(" LEFT JOIN ASM_A1 A ON  R.ASM_R11_10=A.ASM_A1_10 )");
            sqlstr.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B11_110 = S2.SYS_A2_10) " );
            sqlstr.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B11_20 = S1.SYS_A1_10) " );
            sqlstr.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B11_150 = C.BAS_A1_30) ");
            sqlstr.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
            // The ASM_A1_70='0' test on the left-joined asset excludes repairs with no linked
            // asset, because their asset columns are NULL.
            sqlstr.Append(" WHERE A.ASM_A1_70='0' AND ");
            // An empty condition falls back to 1=1.
            sqlstr.Append(string.IsNullOrEmpty(repairSql) ? " 1=1 " : repairSql);
            sqlstr.Append(" ORDER BY B.ASM_B11_30 DESC");
            return DataAccessor.ExecuteDataSet(sqlstr.ToString());
        }
        #endregion

        #region 获取大修汇总表
        /// <summary>
        /// 获取大修汇总表，资产与大修数据
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetHeavyDetail(MsQuery msQuery)
        {
            // Returns heavy-repair summary rows per asset, limited by queryText and by the user's
            // menu data-right condition.
            SysCommonInterface sysCommonF = new SysCommonInterface();
            SysRightInterface sysRightF = new SysRightInterface();
            WorkFlowInterface workInf = new WorkFlowInterface();
            LoginUser loginUser = Common.MsLoginUser;
            //根据角色来获取权限数据
            string sysdata = sysRightF.SysMenuDataRight(loginUser, msQuery.menuId, "1");
            string heavySql = msQuery.queryText;
            if (!string.IsNullOrEmpty(heavySql))
            {
                heavySql = heavySql.Replace("$$heavyUserId$$", "ASM_B19_20");
                // The department token here is $$heavyDeptId$$, not the $$scrapDeptIds$$ used by
                // GetHeavyRepairInfoList.
                heavySql = heavySql.Replace("$$heavyDeptId$$", "ASM_B19_100");
                heavySql = heavySql.Replace("$$heavyDt$$", "ASM_B19_30");
            }
            StringBuilder sqlstr = new StringBuilder();
            // ID is built with cast(... AS VARCHAR(10)) instead of CStr, which gives the same
            // "asset_repair" form, for example "25_7".
            sqlstr.Append(" SELECT  cast(ASM_A1_10 AS VARCHAR(10))+'_'+cast(B.ASM_B19_10 AS VARCHAR(10)) AS ID, ");
            sqlstr.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B19_120 AS HEAVEYCODE,B.ASM_B19_10 as HEAVYID,");
            sqlstr.Append(" S2.SYS_A2_20 AS HEAVEYDEPTNAME,S1.SYS_A1_40 AS HEAVEYUSERNAME,B.ASM_B19_30 AS HEAVEYDATE,");
            sqlstr.Append(" B.ASM_B19_90 AS HEAVEYMEMO,C.BAS_A1_40 AS HEAVEYSTATE FROM ASM_A1 A");
            sqlstr.Append(" LEFT JOIN ASM_R19 R ON R.ASM_R19_10=A.ASM_A1_10");
            // The RIGHT JOIN keeps every ASM_B19 row, but the ASM_A1_70 filter below still removes
            // repairs without an asset.
            sqlstr.Append(" RIGHT JOIN ASM_B19 B ON B.ASM_B19_10=R.ASM_R19_20");
            sqlstr.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B19_100 = S2.SYS_A2_10 ");
            sqlstr.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B19_20 = S1.SYS_A1_10 ");
            sqlstr.Append(" LEFT JOIN BAS_A1 C ON ASM_B19_130 = C.BAS_A1_30 ");
            sqlstr.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10");
            sqlstr.Append(" WHERE A.ASM_A1_70='0' AND ");
            // queryText is appended with no 1=1 fallback, so callers must supply a condition here.
            sqlstr.Append(heavySql).Append(" AND ").Append(sysdata);
            sqlstr.Append(" ORDER BY B.ASM_B19_30 DESC");
            return DataAccessor.ExecuteDataSet(sqlstr.ToString());
        }
        #endregion

        #region 批量维修登记（最新）
        /// <summary>
        /// 批量维修登记（最新）
        /// </summary>
        /// <param name="msReapirReg"></param>
        /// <param name="UserId"></param>
        /// <param name="loginDeptId"></param>
        /// <returns></returns>
        public List<string> NewWebRepair(MsRepairReg msReapirReg, string UserId, string loginDeptId)
        {
            // Success returns [new id, message, registration code], and failure returns ["-1",
            // message]. There is no try/catch, so database errors reach the caller.
            List<string> returnVal = new List<string>();

            List<string> sqlArr = new List<string>();
            StringBuilder sqlStr = new StringBuilder();
            int iMaxId = 0;

            //登记失败如果没有编号  得到系统编号
            CommonCodeInterface commonF = new CommonCodeInterface();
            string RepairCode_5number = string.Empty;
            XElement xel = commonF.CreateCode("052014");
            RepairCode_5number = commonF.ParseCode(xel);

            // string200 is overwritten with the current account date, and isCheck is then forced
            // to "0" whatever the caller sent.
            msReapirReg.string200 = new AssetBLL().GetCurrentAccountDate();
            //保存
            msReapirReg.isCheck = "0";

            // Here all 31 columns from 10 to 310 are listed in numeric order with no ffds
            // extension, and the values below follow that order.
            sqlStr.Append("INSERT INTO ASM_B11  (ASM_B11_10,ASM_B11_20,ASM_B11_30,ASM_B11_40,ASM_B11_50,");
            sqlStr.Append("ASM_B11_60,ASM_B11_70,ASM_B11_80,ASM_B11_90,ASM_B11_100,ASM_B11_110,ASM_B11_120,");
            sqlStr.Append("ASM_B11_130,ASM_B11_140,ASM_B11_150,ASM_B11_160,ASM_B11_170,ASM_B11_180,ASM_B11_190,");
            sqlStr.Append("ASM_B11_200,ASM_B11_210,ASM_B11_220,ASM_B11_230,ASM_B11_240,ASM_B11_250,ASM_B11_260,");
            sqlStr.Append("ASM_B11_270,ASM_B11_280,ASM_B11_290,ASM_B11_300,ASM_B11_310 ");
            sqlStr.Append(" ) VALUES (  ");
            iMaxId = DataUtils.GetMaxId("ASM_B11", "ASM_B11_10");
            sqlStr.Append("'").Append(iMaxId.ToString()).Append("',");
            // The registering user and department come from the UserId and loginDeptId parameters,
            // not from Common.MsLoginUser.
            sqlStr.Append("'").Append(UserId).Append("',");
            sqlStr.Append("'").Append(msReapirReg.regDt.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.regEndDt.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.regDesc.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.companyName.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.compUserName.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.compContactWay.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.compAddress.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(RepairCode_5number).Append("',");
            sqlStr.Append("'").Append(loginDeptId).Append("',");
            sqlStr.Append("'-1',");
            sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regCharge)).Append("',");
            sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regActualCharge)).Append("',");
            // The starting state written to ASM_B11_150 here is '089001', not the 0 used by
            // saveRepairRegInfo.
            sqlStr.Append("'").Append("089001").Append("',");
            sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regActualUserId)).Append("',");
            sqlStr.Append("'").Append(EscapeSqlText(msReapirReg.regActualContact)).Append("',");
            // These fields go through Replace directly, so each one must be non-null or the call
            // throws.
            sqlStr.Append("'").Append(msReapirReg.string180.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.string190.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.string200.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.string210.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.string220.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.int230.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.int240.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.int250.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.int260.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.int270.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.category280.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.category290.Replace("'", "''")).Append("',");
            // UserId also fills ASM_B11_300, and ASM_B11_310 gets the current local time as
            // DateTime.Now.ToString() text.
            sqlStr.Append("'").Append(UserId).Append("',");
            sqlStr.Append("'").Append(System.DateTime.Now.ToString()).Append("')");
            sqlArr.Add(sqlStr.ToString());
            sqlStr.Remove(0, sqlStr.ToString().Length);

            //维修登记时的资产list
            MsRepairRel repRel = msReapirReg.repRel;
            string assetIds = repRel != null ? repRel.assetIds : "";

            string deptId = string.Empty;
            string userId = string.Empty;
            string assetsId = string.Empty;

            //保存前获取部门、领用人
            DataSet da = new AssetBLL().GetAssetDeptUserById(assetIds);
            string[] assets = assetIds.Split(new char[] { ',' });
            // string220 is split in step with assetIds: for each asset id of "0", the entry at the
            // same position is an asset code used to find the asset. It must have at least as many
            // comma entries as assetIds.
            string[] includeChild = msReapirReg.string220.Split(new char[] { ',' });
            int lAn = assets.Length;
            for (int i = 0; i < lAn; i++)
            {
                assetsId = assets[i];
                // Ids other than "0" take their department and user from the lookup made before
                // the loop; "0" entries are resolved below.
                if (assetsId != "0")
                {
                    if (da != null && da.Tables.Count > 0)
                    {
                        DataRow[] drr = da.Tables[0].Select(" ASM_A1_10=" + assetsId);
                        if (drr.Length > 0)
                        {
                            deptId = drr[0]["ASM_A1_100"].ToString();
                            userId = drr[0]["ASM_A1_110"].ToString();
                        }
                    }
                    
                }
                // Example: assetIds "5,0" with string220 ",A-100" keeps 5 and resolves the second
                // entry by ASM_A1_20 = 'A-100' among rows with ASM_A1_70=0. If several rows match,
                // the last one read wins; if none does, assetsId stays "0".
                if (assetsId == "0" && includeChild[i].ToString() != "")
                {
                    IDataReader idr10 = DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='"+EscapeSqlText(includeChild[i].ToString())+"'");
                    while (idr10.Read())
                    {
                        assetsId = idr10["asm_a1_10"].ToString();
                        deptId = idr10["ASM_A1_100"].ToString();
                        userId = idr10["ASM_A1_110"].ToString();
                    }
                    idr10.Close();
                }
                // The link statement is built first, but it is added to the batch only if the
                // asset passes the checks below.
                sqlStr.Append("INSERT INTO ASM_R11 (ASM_R11_10,ASM_R11_20,ASM_R11_30,ASM_R11_40) VALUES (");
                sqlStr.Append("'").Append(assetsId).Append("',");
                sqlStr.Append("'").Append(iMaxId.ToString()).Append("',");
                sqlStr.Append("'").Append(deptId).Append("',");
                sqlStr.Append("'").Append(userId).Append("')");
                // This is the asset's current ASM_A1_120, or "" when no row with that id has
                // ASM_A1_70='0'.
                string adsd = GetStatusById(assetsId).ToString();
                
                // Each asset must exist with ASM_A1_70='0' and must not already have status
                // '001004' or '001006'. One failing asset clears the whole batch, including the
                // ASM_B11 insert, and stops the loop, so nothing is saved.
                if (IsCheckAsset(assetsId) == true)
                {
                    if (adsd != "001004" && adsd != "001006")
                    {
                        sqlArr.Add(sqlStr.ToString());

                        // An asset that passes gets ASM_A1_370='051001' immediately after its link
                        // insert.
                        string sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetsId + ")";
                        sqlArr.Add(sqlUpSTR);
                        sqlUpSTR = "";
                    }
                    else 
                    {
                        sqlArr.Clear();
                        break;
                    }
                }
                else 
                {
                    sqlArr.Clear(); 
                    break;
                }
                sqlStr.Remove(0, sqlStr.ToString().Length);
            }
            WorkFlowInterface workInf = new WorkFlowInterface();
            string isFlow = "";
            if (!string.IsNullOrEmpty(assetIds))
            {
                if (isFlow.Equals("2"))
                {
                    string sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sqlArr.Add(sqlUpSTR);
                }
                else
                {
                    if (msReapirReg.isCheck.Equals("0"))
                    {
                    }
                    else if (msReapirReg.isCheck.Equals("2"))
                    {
                        string sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001004',ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                        sqlArr.Add(sqlUpSTR);
                    }
                }
            }

            // A cleared batch skips the database entirely and gives -1, which produces the failure
            // reply.
            int res = sqlArr.Count > 0 ? DataAccessor.ExecuteNonQuery(sqlArr) : -1;
            if (res > 0)
            {
                // The order of the list is fixed: id, message, registration code.
                returnVal.Add(iMaxId.ToString());
                returnVal.Add("保存成功!");
                returnVal.Add(RepairCode_5number);
            }
            else
            {
                returnVal.Add("-1");
                returnVal.Add("操作失败:服务器忙,请稍后再试!");
            }

            repRel = null;
            sqlStr = null;
            sqlArr = null;
            return returnVal;
        }
        #endregion
        #region 是否是单一资产
        /// <summary>
        /// Returns true when at least one ASM_A1 row in the id list has ASM_A1_70='0'.
        /// string.Format has no format items here and just returns the text.
        /// </summary>
        private Boolean IsCheckAsset(String assetId)
        {
            bool iStr = true;

            string sqlStr = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");

            DataSet idr = DataAccessor.ExecuteDataSet(sqlStr);
            // For a list such as "5,6", one qualifying asset is enough.
            if (idr.Tables[0].Rows.Count >= 1)
            {
                iStr = true;
            }
            else
            {
                iStr = false;
            }
            return iStr;
        }
        /// <summary>
        /// Returns ASM_A1_120 of the first qualifying row, or "" when no such row exists.
        /// </summary>
        private String GetStatusById(String assetId)
        {
            String iStr=string.Empty;
            string sqlStr = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId +") and asm_a1_70='0' ");

            DataSet idr = DataAccessor.ExecuteDataSet(sqlStr);
            if (idr.Tables[0].Rows.Count >= 1)
            {
                iStr =idr.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else
            {
                iStr = "";
            }
            return iStr;
        }
        #endregion

        #region 批量IMP维修登记（最新）
        /// <summary>
        /// 批量IMP维修登记（最新）
        /// </summary>
        /// <param name="msReapirReg"></param>
        /// <param name="UserId"></param>
        /// <param name="assetIds"></param>
        /// <returns></returns>        
        public EamMsResult EamNewWebRepair(EamMsRepairReg msReapirReg, string UserId,string assetIds)
        {
            // Registers a repair for the assets in the assetIds parameter and reports through
            // EamMsResult; there is no try/catch, so errors propagate.
            EamMsResult result = new EamMsResult();
            List<string> sqlArr = new List<string>();
            StringBuilder sqlStr = new StringBuilder();
            int iMaxId = 0;

            //登记失败如果没有编号  得到系统编号
            CommonCodeInterface commonF = new CommonCodeInterface();
            string RepairCode_5number = string.Empty;
            XElement xel = commonF.CreateCode("052014");
            RepairCode_5number = commonF.ParseCode(xel);
            sqlStr.Append("INSERT INTO ASM_B11  (ASM_B11_10,ASM_B11_20,ASM_B11_30,ASM_B11_40,ASM_B11_50,");
            sqlStr.Append("ASM_B11_60,ASM_B11_70,ASM_B11_80,ASM_B11_90,ASM_B11_100,ASM_B11_110,ASM_B11_120,");
            sqlStr.Append("ASM_B11_130,ASM_B11_140,ASM_B11_150,ASM_B11_160,ASM_B11_170,ASM_B11_180,ASM_B11_190,");
            sqlStr.Append("ASM_B11_200,ASM_B11_210,ASM_B11_220,ASM_B11_230,ASM_B11_240,ASM_B11_250,ASM_B11_260,");
            sqlStr.Append("ASM_B11_270,ASM_B11_280,ASM_B11_290,ASM_B11_300,ASM_B11_310 ");
            sqlStr.Append(" ) VALUES (  ");
            iMaxId = DataUtils.GetMaxId("ASM_B11", "ASM_B11_10");
            sqlStr.Append("'").Append(iMaxId.ToString()).Append("',");
            // All values are quoted, and the text fields pass through Replace, so they must be
            // non-null.
            sqlStr.Append("'").Append(msReapirReg.regUserId.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.regDt.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.regEndDt.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.regDesc.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.companyName.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.compUserName.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.compContactWay.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.compAddress.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(RepairCode_5number).Append("',");
            // The department comes from msReapirReg.regDeptId here, while UserId fills ASM_B11_160
            // and ASM_B11_300.
            sqlStr.Append("'").Append(msReapirReg.regDeptId.Replace("'", "''")).Append("',");
            sqlStr.Append("'-1',");
            sqlStr.Append("'").Append(msReapirReg.regCharge).Append("',");
            sqlStr.Append("'").Append(msReapirReg.regActualCharge).Append("',");
            sqlStr.Append("'").Append("089001").Append("',");
            sqlStr.Append("'").Append(UserId).Append("',");
            sqlStr.Append("'").Append(msReapirReg.regActualContact).Append("',");
            // failurecause, repairmethod and replaceparts fill ASM_B11_180, ASM_B11_190 and
            // ASM_B11_210.
            sqlStr.Append("'").Append(msReapirReg.failurecause.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.repairmethod.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append("2014-04-01").Append("',");
            sqlStr.Append("'").Append(msReapirReg.replaceparts.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append("2014-04-10").Append("',");
            sqlStr.Append("'").Append(msReapirReg.int230.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.int240.Replace("'", "''")).Append("',");
            sqlStr.Append("'").Append(msReapirReg.int250.Replace("'", "''")).Append("',");
            // ASM_B11_260 to ASM_B11_290 get fixed values here, not fields of msReapirReg.
            sqlStr.Append("'").Append("1").Append("',");
            sqlStr.Append("'").Append("0").Append("',");
            sqlStr.Append("'").Append("0").Append("',");
            sqlStr.Append("'").Append("0").Append("',");
            sqlStr.Append("'").Append(UserId).Append("',");
            sqlStr.Append("'").Append(System.DateTime.Now.ToString()).Append("')");
            sqlArr.Add(sqlStr.ToString());
            sqlStr.Remove(0, sqlStr.ToString().Length);
                     
            //保存前获取部门、领用人
            string deptId = string.Empty;
            string userId = string.Empty;          
            string assetsId = string.Empty;
            DataSet da = new AssetBLL().GetAssetDeptUserById(assetIds);

            // Unlike NewWebRepair, there is no lookup by code for "0" entries, so every entry must
            // be a real asset id.
            string[] assets = assetIds.Split(new char[] { ',' });
            int lAn = assets.Length;
            for (int i = 0; i < lAn; i++)
            {
                assetsId = assets[i];
                if (da != null && da.Tables.Count > 0)
                {
                    DataRow[] drr = da.Tables[0].Select(" ASM_A1_10=" + assetsId);
                    if (drr.Length > 0)
                    {
                        deptId = drr[0]["ASM_A1_100"].ToString();
                        userId = drr[0]["ASM_A1_110"].ToString();
                    }
                }
                sqlStr.Append("INSERT INTO ASM_R11 (ASM_R11_10,ASM_R11_20,ASM_R11_30,ASM_R11_40) VALUES (");
                sqlStr.Append("'").Append(assetsId).Append("',");
                sqlStr.Append("'").Append(iMaxId.ToString()).Append("',");
                sqlStr.Append("'").Append(deptId).Append("',");
                sqlStr.Append("'").Append(userId).Append("')");
                string adsd = EamGetStatusById(assetsId).ToString();
                // This is the same all-or-nothing check as in NewWebRepair: a missing asset, or
                // one already in status '001004' or '001006', clears the batch and stops the loop.
                if (EamIsCheckAsset(assetsId) == true)
                {
                    if (adsd != "001004" && adsd != "001006")
                    {
                      sqlArr.Add(sqlStr.ToString());

                        // Here ASM_A1_380 is also set, to '089001', the same code written to
                        // ASM_B11_150 above.
                        string sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='089001' WHERE ASM_A1_10 IN (" + assetsId + ")";
                        sqlArr.Add(sqlUpSTR);
                        sqlUpSTR = "";
                    }
                    else
                    {
                        sqlArr.Clear();
                        break;
                    }
                }
                else
                {
                    sqlArr.Clear();
                    break;
                }
                sqlStr.Remove(0, sqlStr.ToString().Length);
            }
            WorkFlowInterface workInf = new WorkFlowInterface();
            string isFlow="";
            if (!string.IsNullOrEmpty(assetIds))
            {
                if (isFlow.Equals("2"))
                {
                    string sqlUpSTR = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sqlArr.Add(sqlUpSTR);
                }
                else
                {
                }
            }

            // An emptied batch gives -1 without calling the database.
            int res = sqlArr.Count > 0 ? DataAccessor.ExecuteNonQuery(sqlArr) : -1;
            if (res > 0)
            {
                // On success ResultNum is "1" rather than the new id, and the registration code
                // goes to ResultCode.
                result.ResultNum ="1";
                result.ResultMsg ="保存成功";
                result.ResultCode = RepairCode_5number;
                
            }
            else
            {
                result.ResultNum = "-1";
                result.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }

            sqlStr = null;
            sqlArr = null;
            return result;
        }
        #endregion
        #region 是否是单一资产
        /// <summary>
        /// A separate copy of the IsCheckAsset test, used by EamNewWebRepair.
        /// </summary>
        private Boolean EamIsCheckAsset(String assetId)
        {
            bool iStr = true;

            string sqlStr = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");

            DataSet idr = DataAccessor.ExecuteDataSet(sqlStr);
            if (idr.Tables[0].Rows.Count >= 1)
            {
                iStr = true;
            }
            else
            {
                iStr = false;
            }
            return iStr;
        }
        /// <summary>
        /// A copy of GetStatusById, used by EamNewWebRepair.
        /// </summary>
        private String EamGetStatusById(String assetId)
        {
            String iStr = string.Empty;
            string sqlStr = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");

            DataSet idr = DataAccessor.ExecuteDataSet(sqlStr);
            if (idr.Tables[0].Rows.Count >= 1)
            {
                iStr = idr.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else
            {
                iStr = "";
            }
            return iStr;
        }
        #endregion
        #region 根据维修Id获取维修汇总报表数据
        /// <summary>
        /// 根据维修Id获取维修汇总报表数据
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataSet GetRepairReport(string recordId)
        {
            // Builds a report for one or more repairs, with recordId as a comma list. It holds
            // table "repair" with the headers, "repairRel" with each asset's holder before repair,
            // and "asset" with the current asset rows plus the pre-repair columns. Each table is
            // added only when it has rows, so consumers must look tables up by name.
            DataSet ds = new DataSet();
            StringBuilder sqlstr = new StringBuilder();
            // These are all the asset ids of the given repairs, used to limit the pre-repair
            // query.
            string assetIds = GetAssetIdForRepair(recordId);
            ///维修汇总表
            sqlstr.Append(" SELECT B.ASM_B11_100 as 维修单编号,B1.BAS_A1_40 as 维修状态,");
            // The Chinese aliases are the column names consumers see, and 资产编号 is the key later
            // used to match asset rows.
            sqlstr.Append(" D.SYS_A2_20 as 经办部门,U.SYS_A1_40 as 经办人,");
            sqlstr.Append(" B.ASM_B11_30 as 登记时间,B.ASM_B11_40 as 维修完成时间,");
            sqlstr.Append(" B.ASM_B11_60 as 送修单位,B.ASM_B11_70 as 单位联系人,");
            sqlstr.Append(" B.ASM_B11_80 as 单位联系方式,B.ASM_B11_90 as 单位地址,");
            sqlstr.Append(" B.ASM_B11_130 as 维修费用,B.ASM_B11_180 as 故障原因,");
            sqlstr.Append(" B.ASM_B11_190 as 维修方法,B.ASM_B11_210 as 更换配件,");
            sqlstr.Append(" B.ASM_B11_50 as 维修备注,S1.SYS_A1_40 as 修改人,");
            sqlstr.Append(" B.ASM_B11_310 as 修改时间,S2.SYS_A1_40 as 登记人员,");
            // The aliases label ASM_B11_9995 as the creation time, and ASM_B11_9994 and
            // ASM_B11_9991 are joined to SYS_A1 and SYS_A2 for the registering person and
            // department.
            sqlstr.Append(" B.ASM_B11_9995 as 创建时间, S3.SYS_A2_20 as 登记部门, B.ASM_B11_10 AS id ");
            sqlstr.Append(" FROM ((((((ASM_B11 B ");
            sqlstr.Append(" LEFT JOIN SYS_A2 D on D.SYS_A2_10=B.ASM_B11_110)");
            sqlstr.Append(" LEFT JOIN SYS_A1 U on U.SYS_A1_10=B.ASM_B11_20) ");
            sqlstr.Append(" LEFT JOIN SYS_A1 S1 ON S1.SYS_A1_10=B.ASM_B11_300) ");
            sqlstr.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B.ASM_B11_150) ");
            sqlstr.Append(" LEFT JOIN SYS_A1 S2 ON B.ASM_B11_9994 = S2.SYS_A1_10) ");
            sqlstr.Append(" LEFT JOIN SYS_A2 S3 ON B.ASM_B11_9991 = S3.SYS_A2_10) ");
            sqlstr.Append("where asm_b11_10 IN (").Append(recordId).Append(")");
            sqlstr.Append(";");
            DataTable dtFixReport = DataAccessor.ExecuteDataSet(sqlstr.ToString()).Tables[0];

            sqlstr.Clear();
            ///维修前资产数据
            sqlstr.Append(" SELECT SYS_A1_40 AS 维修前使用人,SYS_A2_20 as 维修前使用部门,ASM_A1_20 as 资产编号,");
            // ASM_R11_30 and ASM_R11_40, stored when each link was created, give the department
            // and user the asset had before the repair.
            sqlstr.Append(" R.ASM_R11_10 AS 资产Id,R.ASM_R11_20 AS id ");
            sqlstr.Append(" FROM (((ASM_R11 R");
            sqlstr.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R11_40 = U.SYS_A1_10) ");
            sqlstr.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R11_30 = D.SYS_A2_10) ");
            sqlstr.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R11_10) ");
            sqlstr.Append(" where ASM_R11_20 IN (").Append(recordId).Append(") and ASM_R11_10 in (").Append(assetIds);
            sqlstr.Append(") ");
            sqlstr.Append(";");
            DataTable dtBeforeFix = DataAccessor.ExecuteDataSet(sqlstr.ToString()).Tables[0];

            sqlstr.Clear();
            //维修后资产数据
            DataTable past = null;
            // Current asset data is fetched per repair id so that each row can carry the repair it
            // belongs to: recordId "7,9" yields the asset rows of 7 tagged "7", then those of 9
            // tagged "9".
            string[] arr = recordId.Split(new char[] { ',' });
            if (arr.Length > 0)
            {
                AssetBLL assetBll = new AssetBLL();
                for (int i = 0; i < arr.Length; i++)
                {
                    string brendIdStr = "SELECT ASM_R11_10 FROM ASM_R11 WHERE ASM_R11_20=" + arr[i];
                    // AssetBLL.GetAssetSQL builds the asset query from the subquery text that
                    // selects the linked asset ids.
                    string assetStr = assetBll.GetAssetSQL(brendIdStr);
                    DataTable dt = DataAccessor.ExecuteDataSet(assetStr).Tables[0];
                    DataColumn dColumn = new DataColumn("id", typeof(string));
                    dt.Columns.Add(dColumn);
                    if (null == past)
                    {
                        // The schema of the first result, including the added id column, becomes
                        // the shape of past. Later results are appended by ItemArray, so they must
                        // have the same columns in the same order.
                        past = dt.Clone();
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["id"] = arr[i];
                        past.Rows.Add(dr.ItemArray);
                    }
                    dColumn = null;
                }
            }
            if (null != dtFixReport && dtFixReport.Rows.Count > 0)
            {
                dtFixReport.TableName = "repair";
                ds.Tables.Add(dtFixReport.Copy());
            }
            if (null != dtBeforeFix && dtBeforeFix.Rows.Count > 0)
            {
                dtBeforeFix.TableName = "repairRel";
                ds.Tables.Add(dtBeforeFix.Copy());
            }
            // The pre-repair department and user are copied onto each asset row by asset code
            // 资产编号, which the asset query must expose. When the same code appears in two repairs,
            // the first match in dtBeforeFix is used for both rows.
            if (null != dtBeforeFix && null != past)
            {
                DataColumn dc1 = new DataColumn("维修前使用部门", typeof(string));
                past.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("维修前使用人", typeof(string));
                past.Columns.Add(dc2);
                DataRow[] drr = null;
                for (int i = 0; i < past.Rows.Count; i++)
                {
                    string astCode = past.Rows[i]["资产编号"].ToString();
                    drr = dtBeforeFix.Select(" 资产编号='" + astCode + "'");
                    if (null != drr && drr.Length > 0)
                    {
                        past.Rows[i]["维修前使用部门"] = drr[0]["维修前使用部门"].ToString();
                        past.Rows[i]["维修前使用人"] = drr[0]["维修前使用人"].ToString();
                    }
                }
            }
            if (null != past && past.Rows.Count > 0)
            {
                past.TableName = "asset";
                // Copy() adds a separate copy of each table to the DataSet.
                ds.Tables.Add(past.Copy());
            }

            sqlstr = null;
            return ds;
        }
        #endregion

        #region 获取维修汇总报表设计数据显示
        /// <summary>
        /// 获取维修汇总报表设计数据显示
        /// </summary>
        /// <returns></returns>
        public DataSet GetRepairReportForDesign()
        {
            // Provides sample data for report design, in the same three-table shape as
            // GetRepairReport, built from whichever single repair TOP 1 returns, with no WHERE or
            // ORDER BY.
            DataSet ds = new DataSet();
            StringBuilder sqlstr = new StringBuilder();
            ///维修汇总表
            sqlstr.Append(" SELECT top 1 B.ASM_B11_100 as 维修单编号,B1.BAS_A1_40 as 维修状态,");
            sqlstr.Append(" D.SYS_A2_20 as 经办部门,U.SYS_A1_40 as 经办人,");
            sqlstr.Append(" B.ASM_B11_30 as 登记时间,B.ASM_B11_40 as 维修完成时间,");
            sqlstr.Append(" B.ASM_B11_60 as 送修单位,B.ASM_B11_70 as 单位联系人,");
            sqlstr.Append(" B.ASM_B11_80 as 单位联系方式,B.ASM_B11_90 as 单位地址,");
            sqlstr.Append(" B.ASM_B11_130 as 维修费用,B.ASM_B11_180 as 故障原因,");
            sqlstr.Append(" B.ASM_B11_190 as 维修方法,B.ASM_B11_210 as 更换配件,");
            sqlstr.Append(" B.ASM_B11_50 as 维修备注,S1.SYS_A1_40 as 修改人,");
            sqlstr.Append(" B.ASM_B11_310 as 修改时间,S2.SYS_A1_40 as 登记人员,");
            sqlstr.Append(" B.ASM_B11_9995 as 创建时间, S3.SYS_A2_20 as 登记部门, B.ASM_B11_10 AS id ");
            sqlstr.Append(" FROM ((((((ASM_B11 B ");
            sqlstr.Append(" LEFT JOIN SYS_A2 D on D.SYS_A2_10=B.ASM_B11_110)");
            sqlstr.Append(" LEFT JOIN SYS_A1 U on U.SYS_A1_10=B.ASM_B11_20) ");
            sqlstr.Append(" LEFT JOIN SYS_A1 S1 ON S1.SYS_A1_10=B.ASM_B11_300) ");
            sqlstr.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B.ASM_B11_150) ");
            sqlstr.Append(" LEFT JOIN SYS_A1 S2 ON B.ASM_B11_9994 = S2.SYS_A1_10) ");
            sqlstr.Append(" LEFT JOIN SYS_A2 S3 ON B.ASM_B11_9991 = S3.SYS_A2_10) ");
            sqlstr.Append(";");
            DataTable dtFixReport = DataAccessor.ExecuteDataSet(sqlstr.ToString()).Tables[0];

            sqlstr.Clear();
            string tempRepairId = string.Empty;
            string tempAssetId = string.Empty;
            // When there are no repairs at all, tempRepairId stays empty and an empty DataSet is
            // returned.
            if (dtFixReport.Rows.Count > 0)
            {
                tempRepairId = dtFixReport.Rows[0]["id"].ToString();
                tempAssetId = GetAssetIdForRepair(tempRepairId);
            }
            if (!string.IsNullOrEmpty(tempRepairId))
            {
                ///维修前资产数据
                sqlstr.Append(" SELECT SYS_A1_40 AS 维修前使用人,SYS_A2_20 as 维修前使用部门,ASM_A1_20 as 资产编号,");
                sqlstr.Append(" R.ASM_R11_10 AS 资产Id,R.ASM_R11_20 AS id ");
                sqlstr.Append(" FROM (((ASM_R11 R");
                sqlstr.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R11_40 = U.SYS_A1_10) ");
                sqlstr.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R11_30 = D.SYS_A2_10) ");
                sqlstr.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R11_10) ");
                sqlstr.Append(" where ASM_R11_20 IN (").Append(tempRepairId).Append(") and ASM_R11_10 in (").Append(tempAssetId);
                sqlstr.Append(") ");
                sqlstr.Append(";");
                DataTable dtBeforeFix = DataAccessor.ExecuteDataSet(sqlstr.ToString()).Tables[0];

                sqlstr.Clear();
                //维修后资产数据
                DataTable past = null;
                string[] arr = tempRepairId.Split(new char[] { ',' });
                if (arr.Length > 0)
                {
                    AssetBLL assetBll = new AssetBLL();
                    for (int i = 0; i < arr.Length; i++)
                    {
                        string brendIdStr = "SELECT ASM_R11_10 FROM ASM_R11 WHERE ASM_R11_20=" + arr[i];
                        string assetStr = assetBll.GetAssetSQL(brendIdStr);
                        DataTable dt = DataAccessor.ExecuteDataSet(assetStr).Tables[0];
                        DataColumn dColumn = new DataColumn("id", typeof(string));
                        dt.Columns.Add(dColumn);
                        if (null == past)
                        {
                            past = dt.Clone();
                        }
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr["id"] = arr[i];
                            past.Rows.Add(dr.ItemArray);
                        }
                        dColumn = null;
                    }
                }
                if (null != dtFixReport && dtFixReport.Rows.Count > 0)
                {
                    dtFixReport.TableName = "repair";
                    ds.Tables.Add(dtFixReport.Copy());
                }
                // Unlike in GetRepairReport, the pre-repair table is not added to the DataSet
                // here; its values only reach the "asset" table.
                if (null != dtBeforeFix && null != past)
                {
                    DataColumn dc1 = new DataColumn("维修前使用部门", typeof(string));
                    past.Columns.Add(dc1);
                    DataColumn dc2 = new DataColumn("维修前使用人", typeof(string));
                    past.Columns.Add(dc2);
                    DataRow[] drr = null;
                    for (int i = 0; i < past.Rows.Count; i++)
                    {
                        string astCode = past.Rows[i]["资产编号"].ToString();
                        drr = dtBeforeFix.Select(" 资产编号='" + astCode + "'");
                        if (null != drr && drr.Length > 0)
                        {
                            past.Rows[i]["维修前使用部门"] = drr[0]["维修前使用部门"].ToString();
                            past.Rows[i]["维修前使用人"] = drr[0]["维修前使用人"].ToString();
                        }
                    }
                }
                if (null != past && past.Rows.Count > 0)
                {
                    past.TableName = "asset";
                    ds.Tables.Add(past.Copy());
                }
                sqlstr = null;
            }
            return ds;
        }
        #endregion

        #region 根据维修明细Id获取资产Ids
        /// <summary>
        /// 根据维修明细Id获取资产Ids
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        private string GetAssetIdForRepair(string recordId)
        {
            // Returns a comma list of the asset ids linked to any repair in recordId, or "" when
            // none; the ids sit unquoted in IN (...).
            string sqlstr = "select ASM_R11_10 from ASM_R11 where ASM_R11_20 IN (" + recordId + ")";
            string rassetId = "";
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlstr.ToString()))
            {
                while (idr.Read())
                {
                    rassetId += rassetId == "" ? idr["ASM_R11_10"].ToString() : "," + idr["ASM_R11_10"].ToString();
                }
            }
            return rassetId;
        }
        #endregion

        #region 获取对应的资产详情数据
        /// <summary>
        /// 获取对应的资产详情数据
        /// </summary>
        /// <param name="assetIds"></param>
        /// <param name="reportIds"></param>
        /// <returns></returns>
        public DataSet GetRepairDetailReport(string assetIds, string reportIds)
        {
            // Returns one table, "asset", with one row per asset–repair link, restricted to both
            // the given asset ids and repair ids, combining asset details with repair details.
            StringBuilder sqlstr = new StringBuilder();
            DataSet ds = new DataSet();

            //资产信息
            try
            {
                sqlstr.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                sqlstr.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                sqlstr.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                sqlstr.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                sqlstr.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                sqlstr.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                sqlstr.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                sqlstr.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                sqlstr.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                sqlstr.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 报废日期,");
                sqlstr.Append(" A.ASM_A1_410 AS 启用日期,A.ASM_A1_500 AS 使用月限,");
                sqlstr.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                sqlstr.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                sqlstr.Append(" A.ASM_A1_450 AS 最后标签打印时间,");
                sqlstr.Append(" B11.ASM_B11_100 as 维修单编号,B1.BAS_A1_40 as 维修状态, ");
                sqlstr.Append(" S6.SYS_A2_20 as 经办部门, U.SYS_A1_40 as 经办人员,");
                sqlstr.Append(" S1.SYS_A1_40 AS 维修前使用人,S2.SYS_A2_20 as 维修前使用部门,");
                sqlstr.Append(" B11.ASM_B11_30 as 登记时间,B11.ASM_B11_40 as 维修完成时间,");
                sqlstr.Append(" B11.ASM_B11_60 as 送修单位,B11.ASM_B11_70 as 单位联系人,");
                sqlstr.Append(" B11.ASM_B11_80 as 单位联系方式,B11.ASM_B11_90 as 单位地址,");
                sqlstr.Append(" B11.ASM_B11_130 as 维修费用,B11.ASM_B11_50 as 维修说明,");
                sqlstr.Append(" B11.ASM_B11_180 as 故障原因,B11.ASM_B11_190 as 维修方法,");
                sqlstr.Append(" B11.ASM_B11_210 as 更换配件,S4.SYS_A1_40 as 修改人,");
                sqlstr.Append(" S5.SYS_A1_40 as 登记人员,S6.SYS_A2_20 as 登记部门, ");
                sqlstr.Append(" B11.ASM_B11_310 as 修改时间,ASM_B11_9995 as 创建时间 ");
                // There are twenty-five opening brackets, one for each join below.
                sqlstr.Append(" FROM (((((((((((((((((((((((((ASM_A1  A");
                sqlstr.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                sqlstr.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                sqlstr.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                sqlstr.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                sqlstr.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                sqlstr.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                sqlstr.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                sqlstr.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                sqlstr.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
                sqlstr.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                sqlstr.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                sqlstr.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                sqlstr.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                sqlstr.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                sqlstr.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                // The ASM_R11 join repeats an asset once per repair, and the WHERE on ASM_R11_20
                // keeps only the requested repairs.
                sqlstr.Append(" LEFT JOIN ASM_R11 R11 ON A.ASM_A1_10=R11.ASM_R11_10) ");
                sqlstr.Append(" LEFT JOIN SYS_A1 S1 ON R11.ASM_R11_40 = S1.SYS_A1_10) ");
                sqlstr.Append(" LEFT JOIN SYS_A2 S2 ON R11.ASM_R11_30 = S2.SYS_A2_10) ");
                sqlstr.Append(" LEFT JOIN ASM_B11 B11 ON B11.ASM_B11_10=R11.ASM_R11_20)  ");
                sqlstr.Append(" LEFT JOIN SYS_A2 S3 ON S3.SYS_A2_10=B11.ASM_B11_110)  ");
                sqlstr.Append(" LEFT JOIN SYS_A1 U  ON  U.SYS_A1_10=B11.ASM_B11_20)  ");
                sqlstr.Append(" LEFT JOIN SYS_A1 S4 ON S4.SYS_A1_10=B11.ASM_B11_300)  ");
                sqlstr.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B11.ASM_B11_150)   ");
                sqlstr.Append(" LEFT JOIN SYS_A1 S5 ON B11.ASM_B11_9994 = S5.SYS_A1_10) ");
                sqlstr.Append(" LEFT JOIN SYS_A2 S6 ON B11.ASM_B11_9991 = S6.SYS_A2_10)  ");
                sqlstr.Append(" where ASM_R11_10 in (").Append(assetIds);
                sqlstr.Append(") and asm_a1_70='0' and ASM_R11_20 in (").Append(reportIds);
                sqlstr.Append(")");
                ds = DataAccessor.ExecuteDataSet(sqlstr.ToString());
                ds.Tables[0].TableName = "asset";
            }
            catch (Exception ferr)
            {
                // Errors propagate to the caller.
                throw ferr;
            }

            return ds;
        }
        #endregion

        #region 获取报表明细设计数据显示
        /// <summary>
        /// 获取报表明细设计数据显示
        /// </summary>
        /// <returns></returns>
        public DataSet GetRepairDetailReportForDesign()
        {
            // Sample data for design time: one link from ASM_R11, picked by TOP 1, drives the same
            // query as GetRepairDetailReport.
            StringBuilder sqlstr = new StringBuilder();
            DataSet ds = new DataSet();

            //资产信息
            try
            {
                string tempAssetId = string.Empty; string tempRepId = string.Empty;
                string sql = "SELECT TOP 1 ASM_R11_10,ASM_R11_20 FROM ASM_R11";
                using (IDataReader idr = DataAccessor.ExecuteReader(sql))
                {
                    while (idr.Read())
                    {
                        tempAssetId = idr["ASM_R11_10"].ToString();
                        tempRepId = idr["ASM_R11_20"].ToString();
                    }
                    idr.Close();
                }
                // With no links, the DataSet comes back with no tables.
                if (!string.IsNullOrEmpty(tempAssetId) && !string.IsNullOrEmpty(tempRepId))
                {

                    sqlstr.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                    sqlstr.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                    sqlstr.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                    sqlstr.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                    sqlstr.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                    sqlstr.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                    sqlstr.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                    sqlstr.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                    sqlstr.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                    sqlstr.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 报废日期,");
                    sqlstr.Append(" A.ASM_A1_410 AS 启用日期,A.ASM_A1_500 AS 使用月限,");
                    sqlstr.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                    sqlstr.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                    sqlstr.Append(" A.ASM_A1_450 AS 最后标签打印时间,");
                    sqlstr.Append(" B11.ASM_B11_100 as 维修单编号,B1.BAS_A1_40 as 维修状态, ");
                    sqlstr.Append(" S6.SYS_A2_20 as 经办部门, U.SYS_A1_40 as 经办人员,");
                    sqlstr.Append(" S1.SYS_A1_40 AS 维修前使用人,S2.SYS_A2_20 as 维修前使用部门,");
                    sqlstr.Append(" B11.ASM_B11_30 as 登记时间,B11.ASM_B11_40 as 维修完成时间,");
                    sqlstr.Append(" B11.ASM_B11_60 as 送修单位,B11.ASM_B11_70 as 单位联系人,");
                    sqlstr.Append(" B11.ASM_B11_80 as 单位联系方式,B11.ASM_B11_90 as 单位地址,");
                    sqlstr.Append(" B11.ASM_B11_130 as 维修费用,B11.ASM_B11_50 as 维修说明,");
                    sqlstr.Append(" B11.ASM_B11_180 as 故障原因,B11.ASM_B11_190 as 维修方法,");
                    sqlstr.Append(" B11.ASM_B11_210 as 更换配件,S4.SYS_A1_40 as 修改人,");
                    sqlstr.Append(" S5.SYS_A1_40 as 登记人员,S6.SYS_A2_20 as 登记部门, ");
                    sqlstr.Append(" B11.ASM_B11_310 as 修改时间,ASM_B11_9995 as 创建时间 ");
                    sqlstr.Append(" FROM (((((((((((((((((((((((((ASM_A1  A");
                    sqlstr.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                    sqlstr.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                    sqlstr.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                    sqlstr.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                    sqlstr.Append(" LEFT JOIN ASM_R11 R11 ON A.ASM_A1_10=R11.ASM_R11_10) ");
                    sqlstr.Append(" LEFT JOIN SYS_A1 S1 ON R11.ASM_R11_40 = S1.SYS_A1_10) ");
                    sqlstr.Append(" LEFT JOIN SYS_A2 S2 ON R11.ASM_R11_30 = S2.SYS_A2_10) ");
                    sqlstr.Append(" LEFT JOIN ASM_B11 B11 ON B11.ASM_B11_10=R11.ASM_R11_20)  ");
                    sqlstr.Append(" LEFT JOIN SYS_A2 S3 ON S3.SYS_A2_10=B11.ASM_B11_110)  ");
                    sqlstr.Append(" LEFT JOIN SYS_A1 U  ON  U.SYS_A1_10=B11.ASM_B11_20)  ");
                    sqlstr.Append(" LEFT JOIN SYS_A1 S4 ON S4.SYS_A1_10=B11.ASM_B11_300)  ");
                    sqlstr.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=B11.ASM_B11_150)   ");
                    sqlstr.Append(" LEFT JOIN SYS_A1 S5 ON B11.ASM_B11_9994 = S5.SYS_A1_10) ");
                    sqlstr.Append(" LEFT JOIN SYS_A2 S6 ON B11.ASM_B11_9991 = S6.SYS_A2_10)  ");
                    sqlstr.Append(" where ASM_R11_10 in (").Append(tempAssetId);
                    sqlstr.Append(") and asm_a1_70='0' and ASM_R11_20 in (").Append(tempRepId);
                    sqlstr.Append(")");
                    ds = DataAccessor.ExecuteDataSet(sqlstr.ToString());
                    ds.Tables[0].TableName = "asset";
                }
            }
            catch (Exception ferr)
            {
                throw ferr;
            }

            return ds;
        }
        #endregion

        #region 我的资产报修-获取资产报修记录
        /// <summary>
        /// 获取资产报修记录
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRepairDetailSQL(MsQuery msQuery)
        {
            // Returns the summary query text wrapped in parentheses instead of running it, with
            // the ORDER BY inside the parentheses.
            String rstr = string.Empty;
            string repairSql = msQuery.queryText;
            if (!string.IsNullOrEmpty(repairSql))
            {
                repairSql = repairSql.Replace("$$repairUserId$$", "ASM_B11_20");
                repairSql = repairSql.Replace("$$repairDeptIds$$", "ASM_B11_110");
                repairSql = repairSql.Replace("$$repairDt$$", "ASM_B11_30");
                repairSql = repairSql.Replace("$$repairState$$", "ASM_B11_150");
                repairSql = repairSql.Replace("$$assetType$$", "ASM_A1_60");
            }
            StringBuilder sqlstr = new StringBuilder();
            sqlstr.Append(" (SELECT   ");
            sqlstr.Append("  CStr(A.ASM_A1_10)+'_'+CStr(B.ASM_B11_10) AS ID,");
            sqlstr.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
            sqlstr.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B11_100 AS REPAIRCODE,B.ASM_B11_10 as REPAIRID,");
            sqlstr.Append(" S2.SYS_A2_20 AS REPAIRDEPTNAME,S1.SYS_A1_40 AS REPAIRUSERNAME,B.ASM_B11_30 AS REPAIRDATE,B.ASM_B11_40 AS REPAIRcompleted,");
            sqlstr.Append(" B.ASM_B11_50 AS REPAIRMEMO,C.BAS_A1_40 AS REPAIRSTATE,ASM_B11_320 AS CONFIRMTIME, ");
            // Adds the asset's current holder and department (ASM_A1_110 and ASM_A1_100) next to
            // the repair's own user and department.
            sqlstr.Append(" SA1.SYS_A1_40 AS UserName, SA2.SYS_A2_20 AS UserDeptName ");
            sqlstr.Append(" FROM ((((((((ASM_B11 B ");
            sqlstr.Append(" LEFT JOIN ASM_R11 R ON B.ASM_B11_10=R.ASM_R11_20)");
            sqlstr.Append(" LEFT JOIN ASM_A1 A ON  R.ASM_R11_10=A.ASM_A1_10 )");
            sqlstr.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B11_110 = S2.SYS_A2_10) ");
            sqlstr.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B11_20 = S1.SYS_A1_10) ");
            sqlstr.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B11_150 = C.BAS_A1_30) ");
            sqlstr.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
            sqlstr.Append(" LEFT JOIN SYS_A2 SA2 ON SA2.SYS_A2_10=A.ASM_A1_100 )");
            sqlstr.Append(" LEFT JOIN SYS_A1 SA1 ON SA1.SYS_A1_10=A.ASM_A1_110 ) ");
            sqlstr.Append(" WHERE A.ASM_A1_70='0' AND ");
            // There is no 1=1 fallback here, so queryText must contain a condition.
            sqlstr.Append(repairSql);
            sqlstr.Append(" ORDER BY B.ASM_B11_30 DESC) ");
            rstr = sqlstr.ToString();
            return rstr;
        }
        #endregion

        #region 获取维修登记查询语句
        /// <summary>
        /// 获取维修登记查询语句
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetRepairRegInfoListSQL(MsQuery msQuery)
        {
            // Returns the text of the GetRepairRegInfoList query in parentheses without executing
            // it. The two copies are built separately, so changing one does not change the other.
            string sqlstr = string.Empty;
            try
            {
                string whereClause = " 1=1 ";
                if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
                {
                    string inSQL = msQuery.queryText;
                    inSQL = inSQL.Replace("$$repairUserId$$", "ASM_B11_20");
                    inSQL = inSQL.Replace("$$repairDeptIds$$", "ASM_B11_110");
                    inSQL = inSQL.Replace("$$repairDt$$", "ASM_B11_30");
                    inSQL = inSQL.Replace("$$repairState$$", "ASM_B11_150");
                    whereClause += " AND " + inSQL;
                }

                StringBuilder sqlStr = new StringBuilder();
                sqlStr.Append(" (SELECT distinct  ASM_B11.*,U.SYS_A1_40 AS regUserName,B.BAS_A1_40 AS repairState, ");
                sqlStr.Append(" D.SYS_A2_20 AS jingbanDept,MD.SYS_A1_40 AS modifyPerson,CR.SYS_A1_40 as confirmPerson ");
                sqlStr.Append(" FROM (((((((ASM_B11 ");
                sqlStr.Append(" LEFT JOIN ASM_R11 ON ASM_B11.ASM_B11_10 = ASM_R11.ASM_R11_20)  ");
                sqlStr.Append(" LEFT JOIN ASM_A1 S ON ASM_R11.ASM_R11_10 = S.ASM_A1_10) ");
                sqlStr.Append(" LEFT JOIN SYS_A1 U ON ASM_B11.ASM_B11_20 = U.SYS_A1_10)  ");
                sqlStr.Append(" LEFT JOIN SYS_A2 D ON ASM_B11.ASM_B11_110 = D.SYS_A2_10)  ");
                sqlStr.Append(" LEFT JOIN SYS_A1 MD ON ASM_B11.ASM_B11_300 = MD.SYS_A1_10)  ");
                sqlStr.Append(" LEFT JOIN SYS_A1 CR ON ASM_B11.ASM_B11_270 = CR.SYS_A1_10)  ");
                sqlStr.Append(" LEFT JOIN BAS_A1 B ON ASM_B11.ASM_B11_150=B.BAS_A1_30)");
                sqlStr.Append(" WHERE ");
                sqlStr.Append(whereClause);
                sqlStr.Append("  order by ASM_B11_100 desc) ");
                sqlstr = sqlStr.ToString();
            }
            catch (Exception ferr)
            {
                throw ferr;
            }
            return sqlstr;
        }
        #endregion

    }
}
