/*
 * Batch edits, history lookup, counting and freeze/unfreeze for rows of the ASM_A1 asset table,
 * all done by building SQL text and running it through DataAccessor. User-supplied values go
 * through SqlText, which doubles single quotes, and id lists go through SqlIdList, which keeps
 * only digits, commas, minus signs and spaces. The methods that write (the batch edit and the
 * freeze toggle) look up the affected assets with GetAssetObjList and, after a write that changes
 * at least one row, pass an operate log built from each asset's code and name to
 * SysLogInterface.AddOperateLog. Results go back as MsResult codes: "1" for success, "-1" when
 * nothing was done, "-999" for missing input and "-990" with the exception message when an
 * exception was caught.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Asm.Message;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using System.Data;
using System.Xml.XPath;

namespace Callemex.Asm
{
    public partial class AssetASE : IAsset
    {
        /// <summary>
        /// Updates the chosen columns on every asset whose id is in the comma-separated assetIds,
        /// setting only the MsAsset fields that are filled in, and logs the change when at least
        /// one row was updated.
        /// </summary>
        public MsResult BatchEditAssetById(MsAsset msAst,string assetIds)
        {
            string[] assetIdArr = assetIds == null ? new string[0] : assetIds.Split(',');
            MsResult msResult = new MsResult();
            // The inputs are checked only after the id array is split, so a null or empty
            // assetIds, or a null msAst, returns "-999" before any query runs.
            if (null == msAst || string.IsNullOrEmpty(assetIds))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            // The filtered id list is built once and used both for the log lookup and for the
            // UPDATE, so the two cover the same set of ids.
            string safeIds = SqlIdList(assetIds);
            MsQuery query = new MsQuery();
            query.queryText = " AND ASM_A1_10 IN (" + safeIds + ")";
            // The assets are read before the UPDATE runs; their codes and names become the log
            // description.
            List<MsAsset> logMsAssetList = GetAssetObjList(query);
            // Each matching branch below adds a "column = 'value'," fragment. For example,
            // assetTypeNum "A01" and status "S" give " ASM_A1_60 = 'A01', ASM_A1_120 = 'S',"
            // before the trailing comma is trimmed.
            string strSql = "";

            //////批量修改资产类别	
            if (!string.IsNullOrEmpty(msAst.assetTypeNum))
            {
                strSql += " ASM_A1_60 = '" + SqlText(msAst.assetTypeNum) + "',";
            }
            //////批量修改地点
            if (msAst.addressId != "0" && !string.IsNullOrEmpty(msAst.addressId))
            {
                strSql += " ASM_A1_260 = '" + SqlText(msAst.addressId) + "'" + ",";
            }
            else if (!string.IsNullOrEmpty(msAst.str8))//如果地点id没有，则更新地点名称
            {
                strSql += " ASM_A1_580 = '" + SqlText(msAst.str8) + "'" + ",";

            }

            //////批量修改责任人
            if (msAst.useUserId != "0" && !string.IsNullOrEmpty(msAst.useUserId))
            {
                strSql += " ASM_A1_110 = '" + SqlText(msAst.useUserId) + "'" + ",";
            }

            //////批量修改使用部门
            if (msAst.useDeptId != "0" && !string.IsNullOrEmpty(msAst.useDeptId))
            {
                strSql += " ASM_A1_100 = '" + SqlText(msAst.useDeptId) + "'" + ",";
            }

            //////批量修改状态
            if (!string.IsNullOrEmpty(msAst.status))
            {
                strSql += " ASM_A1_120 = '" + SqlText(msAst.status) + "'" + ",";
            }

            //////批量修改类型
            if (msAst.category != "0" && !string.IsNullOrEmpty(msAst.category))
            {
                strSql += " ASM_A1_80 = '" + SqlText(msAst.category) + "',";
            }
            if (msAst.adminDeptId != "0" && !string.IsNullOrEmpty(msAst.adminDeptId))
            {
                strSql += " ASM_A1_160 = '" + SqlText(msAst.adminDeptId) + "'" + ",";
            }
            try
            {
                // Removing the final comma leaves a valid SET list; if no field was filled in, the
                // string is empty and the else branch returns "-1".
                strSql = strSql.TrimEnd(',');
                if (!string.IsNullOrEmpty(strSql))
                {
                    string sqlText = "update ASM_A1 set " + strSql + " where ASM_A1_10 in (" + safeIds + ")";
                    int cnt = DataAccessor.ExecuteNonQuery(sqlText);
                    // The log is written only when the database reports changed rows, but success
                    // "1" is returned whenever a SET list existed, even if no row matched.
                    if (cnt > 0)
                    {
                        if (logMsAssetList != null && null != msAst)
                        {
                            StringBuilder sb = new StringBuilder();
                            List<MsLog> logLists = new List<MsLog>();
                            foreach (MsAsset logAsset in logMsAssetList)
                            {
                                // Each asset adds "code、name，" to the description, and the
                                // trailing full-width comma is trimmed after the loop.
                                sb.Append("资产编号：").Append(logAsset.assetCode).Append("、");
                                sb.Append("资产名称：").Append(logAsset.assetName).Append("，");
                            }
                            string logDesc = sb.ToString().TrimEnd('，');
                            // AssembleBatchEditAssetLog receives the joined description and the
                            // edit object; its entries are copied into logLists, which is passed
                            // to AddOperateLog only when it is non-empty.
                            List<MsLog> logList = AssembleBatchEditAssetLog(logDesc, msAst);
                            if (null != logList && logList.Count > 0)
                            {
                                logLists.AddRange(logList);
                            }
                            logList = null;
                            SysLogInterface sysLogIF = new SysLogInterface();
                            if (null != logLists && logLists.Count > 0)
                            {
                                sysLogIF.AddOperateLog(logLists);
                            }
                            logLists = null;
                            sysLogIF = null;
                        }
                    }
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "请输入要批量修改的字段！";
                }

            }
            catch (Exception ex)
            {
                // An exception from the update or the logging is turned into "-990" with the
                // exception text, so callers get a result object rather than an exception.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Returns every ASM_A1 row that matches the query filters, with no paging and no count, as
        /// a DataSet whose column list comes from dictionary rows.
        /// </summary>
        public DataSet GetNoCountAssetList(MsQuery msAstQuery)
        {
            DataSet ds = new DataSet();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string queryClause = " 1=1 ";
            // dealQueryClause is given the table name through the query object, so tableName has
            // to be set before it is called.
            msAstQuery.tableName = "ASM_A1";
            queryClause += this.dealQueryClause(msAstQuery);

            List<string> columnList = new List<string>();
            List<MsAssetDict> mstList = new List<MsAssetDict>();

            // Dictionary rows for ASM_A1 with DIC_B1_120 = '1' decide which columns
            // BuilderSqlString puts in the SELECT part.
            mstList = this.GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");
            string tableSql = this.BuilderSqlString(mstList);

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(tableSql).Append(" where ").Append(queryClause);

            // Rows come out in descending order of ASM_A1_20, which the history query exposes as
            // the asset code.
            sbSql.Append(" ORDER BY ASM_A1_20 DESC");
            ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
            return ds;
        }

        /// <summary>
        /// Builds one list of an asset's movements by joining seven kinds of bill tables, each with
        /// its asset relation table, into one derived table. It filters on assetId and sorts by
        /// date.
        /// </summary>
        public DataSet GetAssetHistoryInfo(string assetId)
        {
            DataSet ds = new DataSet();
            StringBuilder sbSql = new StringBuilder();
            // Every UNION branch yields the same ten columns in the same order: id, name, code,
            // department and user before, department and user after, a fixed Chinese operation
            // label, the date, and the same date again as the sort key.
            sbSql.Append(" SELECT * FROM ( ");
            sbSql.Append(" SELECT ASM_A1.ASM_A1_10 AS assetId, ASM_A1.ASM_A1_50 AS assetName, ASM_A1.ASM_A1_20 AS assetCode,");

            // In each branch the "before" department and user come from the relation row (R table)
            // and the "after" ones from the bill header (B table).
            sbSql.Append(" D1.SYS_A2_20 AS beforDept,  U1.SYS_A1_40 AS beforUser, D2.SYS_A2_20 AS afterDept, U2.SYS_A1_40 AS afterUser, ");
            sbSql.Append(" '领用' AS operateType, ASM_B2.ASM_B2_260 AS operateDate, ASM_B2.ASM_B2_260 AS orderTime    ");
            // Each join is wrapped in its own pair of parentheses, so the opening bracket count
            // after FROM must match the number of joins in that branch.
            sbSql.Append(" FROM  ((((((ASM_B2");
            sbSql.Append(" INNER JOIN  ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20 )");
            sbSql.Append(" INNER JOIN  ASM_A1 ON ASM_A1.ASM_A1_10 = ASM_R2.ASM_R2_10 )");
            sbSql.Append(" LEFT OUTER JOIN  SYS_A2 AS D1 ON D1.SYS_A2_10 = ASM_R2.ASM_R2_30) ");
            sbSql.Append(" LEFT OUTER JOIN  SYS_A1 AS U1 ON U1.SYS_A1_10 = ASM_R2.ASM_R2_40 ) ");
            sbSql.Append(" LEFT OUTER JOIN  SYS_A2 AS D2 ON D2.SYS_A2_10 = ASM_B2.ASM_B2_20 ) ");
            sbSql.Append(" LEFT OUTER JOIN  SYS_A1 AS U2 ON U2.SYS_A1_10 = ASM_B2.ASM_B2_30 ) ");
            // UNION, unlike UNION ALL, removes rows that are identical across all columns, so two
            // matching entries with the same date collapse into one.
            sbSql.Append(" UNION ");
            sbSql.Append(" SELECT ASM_A1_6.ASM_A1_10 AS assetId, ASM_A1_6.ASM_A1_50 AS assetName, ASM_A1_6.ASM_A1_20 AS assetCode,");
            // The return-to-stock branch outputs empty strings for the "after" columns even though
            // D2 and U2 are joined.
            sbSql.Append(" D1.SYS_A2_20 AS beforDept,   U1.SYS_A1_40 AS beforUser, '' AS afterDept, '' AS afterUser, ");
            sbSql.Append(" '退库' AS operateType, ASM_B10.ASM_B10_120 AS operateDate, ASM_B10.ASM_B10_120 AS orderTime  ");
            sbSql.Append(" FROM ((((((ASM_B10");
            sbSql.Append(" INNER JOIN ASM_R10 ON ASM_B10.ASM_B10_10 = ASM_R10.ASM_R10_20 ) ");
            sbSql.Append(" INNER JOIN ASM_A1 AS ASM_A1_6 ON ASM_A1_6.ASM_A1_10 = ASM_R10.ASM_R10_10) ");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D1 ON D1.SYS_A2_10 = ASM_R10.ASM_R10_30 ) ");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U1 ON U1.SYS_A1_10 = ASM_R10.ASM_R10_40 ) ");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D2 ON D2.SYS_A2_10 = ASM_B10.ASM_B10_50 ) ");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U2 ON U2.SYS_A1_10 = ASM_B10.ASM_B10_20 ) ");
            sbSql.Append(" UNION ");
            sbSql.Append(" SELECT ASM_A1_5.ASM_A1_10 AS assetId, ASM_A1_5.ASM_A1_50 AS assetName, ASM_A1_5.ASM_A1_20 AS assetCode, ");
            sbSql.Append(" D1.SYS_A2_20 AS beforDept, U1.SYS_A1_40 AS beforUser, D2.SYS_A2_20 AS afterDept, U2.SYS_A1_40 AS afterUser,");
            sbSql.Append("  '借用' AS operateType, ASM_B3.ASM_B3_180 AS operateDate, ASM_B3.ASM_B3_180 AS orderTime  ");
            sbSql.Append(" FROM ((((((ASM_B3");
            sbSql.Append(" INNER JOIN ASM_R3 ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20) ");
            sbSql.Append(" INNER JOIN ASM_A1 AS ASM_A1_5 ON ASM_A1_5.ASM_A1_10 = ASM_R3.ASM_R3_10)");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D1 ON D1.SYS_A2_10 = ASM_R3.ASM_R3_40 )");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U1 ON U1.SYS_A1_10 = ASM_R3.ASM_R3_50 )");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D2 ON D2.SYS_A2_10 = ASM_B3.ASM_B3_20 )");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U2 ON U2.SYS_A1_10 = ASM_B3.ASM_B3_30 )");
            sbSql.Append(" UNION ");
            sbSql.Append(" SELECT ASM_A1_5.ASM_A1_10 AS assetId, ASM_A1_5.ASM_A1_50 AS assetName, ASM_A1_5.ASM_A1_20 AS assetCode, ");
            // In the give-back branch, before and after are taken the other way round from the
            // borrow branch: "before" is the borrow bill's department and user, and "after" is the
            // relation row's.
            sbSql.Append(" D2.SYS_A2_20 AS beforDept, U2.SYS_A1_40 AS beforUser, D1.SYS_A2_20 AS afterDept, U1.SYS_A1_40 AS afterUser,");
            sbSql.Append(" '归还' AS operateType, ASM_B7.ASM_B7_160 AS operateDate, ASM_B7.ASM_B7_160 AS orderTime ");
            sbSql.Append(" FROM (((((((ASM_B7");
            // Give-back bills are reached through the borrow relation table: ASM_R3_30 links the
            // relation row to the ASM_B7 bill, and ASM_R3_20 links it back to its ASM_B3 borrow
            // bill.
            sbSql.Append(" INNER JOIN ASM_R3 AS ASM_R3_1 ON ASM_B7.ASM_B7_10 = ASM_R3_1.ASM_R3_30 )");
            sbSql.Append(" INNER JOIN ASM_B3 AS ASM_B3_1 ON ASM_B3_1.ASM_B3_10=ASM_R3_1.ASM_R3_20)");
            sbSql.Append(" INNER JOIN ASM_A1 AS ASM_A1_5 ON ASM_A1_5.ASM_A1_10 = ASM_R3_1.ASM_R3_10) ");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D1 ON D1.SYS_A2_10 = ASM_R3_1.ASM_R3_40 )");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U1 ON U1.SYS_A1_10 = ASM_R3_1.ASM_R3_50 )");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D2 ON D2.SYS_A2_10 = ASM_B3_1.ASM_B3_20 )");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U2 ON U2.SYS_A1_10 = ASM_B3_1.ASM_B3_30 )");
            // Only borrow bills with ASM_B3_70 = '1' contribute give-back rows.
            sbSql.Append(" WHERE ASM_B3_1.ASM_B3_70='1'  ");
            sbSql.Append(" UNION ");
            sbSql.Append(" SELECT ASM_A1_3.ASM_A1_10 AS assetId, ASM_A1_3.ASM_A1_50 AS assetName, ASM_A1_3.ASM_A1_20 AS assetCode,");
            sbSql.Append(" D1.SYS_A2_20 AS beforDept,  U1.SYS_A1_40 AS beforUser, D2.SYS_A2_20 AS afterDept, U2.SYS_A1_40 AS afterUser,");
            sbSql.Append("  '调拨' AS operateType,  ASM_B4.ASM_B4_250 AS operateDate, ASM_B4.ASM_B4_250 AS orderTime  ");
            sbSql.Append(" FROM  (((((( ASM_B4");
            sbSql.Append(" INNER JOIN ASM_R4 ON ASM_B4.ASM_B4_10 = ASM_R4.ASM_R4_20) ");
            sbSql.Append(" INNER JOIN ASM_A1 AS ASM_A1_3 ON ASM_A1_3.ASM_A1_10 = ASM_R4.ASM_R4_10)");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D1 ON D1.SYS_A2_10 = ASM_R4.ASM_R4_30)");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U1 ON U1.SYS_A1_10 = ASM_R4.ASM_R4_40)");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D2 ON D2.SYS_A2_10 = ASM_B4.ASM_B4_20) ");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U2 ON U2.SYS_A1_10 = ASM_B4.ASM_B4_30) ");
            sbSql.Append(" UNION ");
            sbSql.Append(" SELECT ASM_A1_1.ASM_A1_10 AS assetId, ASM_A1_1.ASM_A1_50 AS assetName, ASM_A1_1.ASM_A1_20 AS assetCode,");
            sbSql.Append(" D1.SYS_A2_20 AS beforDept,U1.SYS_A1_40 AS beforUser, '' AS afterDept, '' AS afterUser, ");
            sbSql.Append(" '维修' AS operateType, ASM_B11.ASM_B11_320 AS operateDate, ASM_B11.ASM_B11_320 AS orderTime");
            sbSql.Append(" FROM  ((((((ASM_B11 ");
            sbSql.Append(" INNER JOIN ASM_R11 ON ASM_B11.ASM_B11_10 = ASM_R11.ASM_R11_20)");
            sbSql.Append(" INNER JOIN ASM_A1 AS ASM_A1_1 ON ASM_A1_1.ASM_A1_10 = ASM_R11.ASM_R11_10)");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D1 ON D1.SYS_A2_10 = ASM_R11.ASM_R11_30 )");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U1 ON U1.SYS_A1_10 = ASM_R11.ASM_R11_40)");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D2 ON D2.SYS_A2_10 = ASM_B11.ASM_B11_110)");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U2 ON U2.SYS_A1_10 = ASM_B11.ASM_B11_20) ");
            sbSql.Append(" UNION ");
            sbSql.Append(" SELECT ASM_A1_2.ASM_A1_10 AS assetId, ASM_A1_2.ASM_A1_50 AS assetName, ASM_A1_2.ASM_A1_20 AS assetCode,");
            sbSql.Append(" D1.SYS_A2_20 AS beforDept, U1.SYS_A1_40 AS beforUser, '' AS afterDept, '' AS afterUser, ");
            sbSql.Append(" '处置' AS operateType, ASM_B5.ASM_B5_210 AS operateDate, ASM_B5.ASM_B5_210 AS orderTime");
            sbSql.Append(" FROM  ((((((ASM_B5 ");
            sbSql.Append(" INNER JOIN ASM_R5 ON ASM_B5.ASM_B5_10 = ASM_R5.ASM_R5_20)");
            sbSql.Append(" INNER JOIN ASM_A1 AS ASM_A1_2 ON ASM_A1_2.ASM_A1_10 = ASM_R5.ASM_R5_10)");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D1 ON D1.SYS_A2_10 = ASM_R5.ASM_R5_30) ");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U1 ON U1.SYS_A1_10 = ASM_R5.ASM_R5_40)");
            sbSql.Append(" LEFT OUTER JOIN SYS_A2 AS D2 ON D2.SYS_A2_10 = ASM_B5.ASM_B5_80) ");
            sbSql.Append(" LEFT OUTER JOIN SYS_A1 AS U2 ON U2.SYS_A1_10 = ASM_B5.ASM_B5_50) ");
            sbSql.Append(" ) AS assetView ");
            // The id is passed through SqlIdList and placed without quotes; orderTime equals
            // operateDate, so the history is listed from the earliest operation.
            sbSql.Append(" WHERE  assetId=").Append(SqlIdList(assetId)).Append(" order by orderTime");
            ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
            return ds;
        }
		
		

        /// <summary>
        /// Counts ASM_A1 rows that match the data-rights, exclusion and query filters, and returns
        /// the count as a string.
        /// </summary>
        public string GetRealAssetCounts(string operType, MsQuery msAstQuery)
        {
            SysRightInterface sysRightIF = new SysRightInterface();
            WorkFlowInterface workFlowIF = new WorkFlowInterface();
            DataSet ds = new DataSet();
            //获取资产总数
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            string queryClause = " 1=1 ";
            // Operation types "15", "99" and "-2" skip the menu data-rights check and keep only
            // the ASM_A1_70 = '0' filter.
            if (operType != "15" && operType != "99" && operType != "-2")
            {
                string dataRight = sysRightIF.SysMenuDataRight(loginUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(dataRight))
                {
                    queryClause += " AND ASM_A1_70='0'  and " + dataRight;
                }
                else
                {
                    // When the user has no data-rights clause, the filter is narrowed to asset id
                    // 0.
                    queryClause += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                queryClause += " AND ASM_A1_70='0' ";
            }
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                // A non-zero baseMeno3 leaves out every asset that appears on either side of an
                // ASM_R1 pair, as well as the asset with that id itself.
                queryClause += " AND ASM_A1_10 NOT IN (SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION  SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1) AND ASM_A1_10<>" + SqlIdList(msAstQuery.baseMeno3);
            }
            msAstQuery.tableName = "ASM_A1";
            queryClause += this.dealQueryClause(msAstQuery);

            // The assembled where clause is stored in the instance field excelValue, so it stays
            // on the object after this call.
            excelValue = queryClause;

            List<string> columnList = new List<string>();
            List<MsAssetDict> mstList = new List<MsAssetDict>();

            string tableSql = "SELECT COUNT(*) FROM ASM_A1";

            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(tableSql).Append(" where ").Append(queryClause);
            // ExecuteScalar returns the single COUNT(*) value, which is converted to text for the
            // caller.
            object count = DataAccessor.ExecuteScalar(sbSql.ToString());
            return count.ToString();
        }

        /// <summary>
        /// 盘点资产盘库&解冻
        /// </summary>
        public MsResult FrozenAssetForStock(string assetIds, bool isFrozen)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (!string.IsNullOrEmpty(assetIds))
                {
                    string safeIds = SqlIdList(assetIds);
                    string sql = string.Empty;
                    if (isFrozen)
                    {
                        // Freezing writes '051001' to ASM_A1_330; isAllFrozen counts any other
                        // value, NULL or empty string in this column as not frozen.
                        sql = " UPDATE ASM_A1 SET ASM_A1_330='051001' WHERE ASM_A1_10 IN (" + safeIds + ")";
                    }
                    else
                    {
                        sql = " UPDATE ASM_A1 SET ASM_A1_330='051000' WHERE ASM_A1_10 IN (" + safeIds + ")";
                    }
                    int rowCount = DataAccessor.ExecuteNonQuery(sql);
                    // The log and the success message are produced only when the update changed
                    // rows; zero changed rows returns "-1".
                    if (rowCount > 0)
                    {
                        List<MsLog> logList = new List<MsLog>();
                        MsQuery query = new MsQuery();
                        query.queryText = " AND ASM_A1_10 IN (" + safeIds + ")";
                        // The assets are read after the update for the log description; the update
                        // only changes ASM_A1_330, so their codes and names are the same as
                        // before.
                        List<MsAsset> logMsAssetList = GetAssetObjList(query);
                        StringBuilder sb = new StringBuilder(); //资产编码，资产名称
                        if (null != logMsAssetList)
                        {
                            foreach (MsAsset logAsset in logMsAssetList)
                            {
                                sb.Append("资产编号:").Append(logAsset.assetCode).Append("、");
                                sb.Append("资产名称:").Append(logAsset.assetName).Append("，");
                            }
                        }
                        MsLog opLog = new MsLog();
                        // Both branches use the same operation type and function code; only detail
                        // and the message tell freezing and unfreezing apart.
                        opLog.logOperaType = "907001";//操作行为=自定义方法
               
                        if (isFrozen)
                        {
                            opLog.functionCode = "908001";//手工冻结
                            opLog.detail = "手工冻结";
                            opLog.logDesc = sb.ToString().TrimEnd('，');
                            msResult.resultNum = "1";
                            msResult.resultMsg = "冻结成功！";
                        }
                        else
                        {
                            opLog.functionCode = "908001";//手工冻结
                            opLog.detail = "手工解冻";
                            opLog.logDesc = sb.ToString().TrimEnd('，');
                            msResult.resultNum = "1";
                            msResult.resultMsg = "解冻成功！";
                        }
                        logList.Add(opLog);
                        SysLogInterface sysLogIF = new SysLogInterface();
                        if (null != logList && logList.Count > 0)
                        {
                            sysLogIF.AddOperateLog(logList);
                        }
                        sb = null;
                        sysLogIF = null;
                        logList = null;
                        opLog = null;
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "操作失败！";
                    }
                }
                else
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    // Empty assetIds returns "-999" straight away, without touching the database.
                    return msResult;
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 是否资产已经全部冻结
        /// </summary>
        public MsResult isAllFrozen()
        {
            MsResult msResult = new MsResult();
            msResult.resultBool = false;
            try
            {
                // Two statements run in one batch and come back as two tables. The first counts
                // active rows (ASM_A1_70 = 0) whose status is not '001005' and whose ASM_A1_330 is
                // not '051001', NULL or empty. The second fetches at most one active row, which
                // shows whether any active asset exists.
                string sql = " SELECT COUNT(ASM_A1_10) as num FROM ASM_A1 WHERE ASM_A1_70=0 AND ASM_A1_120<>'001005' AND (ASM_A1_330<>'051001'  or ASM_A1_330 IS NULL OR ASM_A1_330='')  SELECT TOP 1 ASM_a1_10 FROM ASM_A1 WHERE  ASM_A1_70=0 ";
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (null != ds && ds.Tables.Count > 0)
                {
                    int execNum = 0;
                    int tableNum = 0;
                    // Any table count other than two leaves resultBool false and resultMsg unset.
                    if (ds.Tables.Count == 2)
                    {
                        execNum = Convert.ToInt32(ds.Tables[0].Rows[0]["num"].ToString());
                        tableNum = ds.Tables[1].Rows.Count;
                        // If, for example, 3 rows are still unfrozen, the message reports 3 and
                        // resultBool stays false. If both numbers are 0 there are no active
                        // assets. If the count is 0 and an active row exists, resultBool becomes
                        // true.
                        if (execNum > 0)
                        {
                            msResult.resultMsg = "还有" + execNum + "条资产没有冻结！";
                        }
                        else if (execNum == 0 && tableNum == 0)
                        {
                            msResult.resultMsg = "数据库资产表中没有有效的资产记录！";
                        }
                        else
                        {
                            msResult.resultBool = true;
                            msResult.resultMsg = "资产已被全部冻结，不可操作！";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves resultBool false and puts the exception message in
                // resultMsg.
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Adds 42 string columns, in a fixed order, to the table passed in. DataTable.Columns.Add
        /// throws on a duplicate name, so calling this twice on the same table fails.
        /// </summary>
        private void initAssetTableColumns(ref DataTable dTable)
        {
            string[] columnNames = new string[]
            {
                "assetId", "assetCode", "assetStatus", "assetName", "charaTypeName", "statusDesc",
                "oriWorth", "deptName", "userName", "insDt", "modelNo", "serialNo",
                "category", "pactNum", "assetType", "currWfmId", "pureWorth", "quantity",
                "ASM_A1_160", "ASM_A1_170", "ASM_A1_180", "ASM_A1_190", "DANWEI", "ASM_A1_290",
                "dic2", "dic3", "ASM_A1_420", "ASM_A1_430", "date4", "ASM_A1_500",
                "ASM_A1_540", "ASM_A1_560", "ASM_A1_590", "ASM_A1_600", "str11_Name", "ASM_A1_630",
                "ASM_A1_640", "ASM_A1_650", "ASM_A1_660", "addressName", "ASM_A1_780", "num3"
            };
            foreach (string columnName in columnNames)
            {
                dTable.Columns.Add(columnName, typeof(string));
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only digits, commas, minus signs and spaces, e.g. "12,a3, 7" becomes "12,3, 7".
        /// Null comes back as null, and input with none of these characters becomes an empty
        /// string.
        /// </summary>
        private static string SqlIdList(string ids)
        {
            if (ids == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in ids)
            {
                if ((c >= '0' && c <= '9') || c == ',' || c == '-' || c == ' ')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
