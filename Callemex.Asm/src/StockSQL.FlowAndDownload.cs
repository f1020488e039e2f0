/*
 * Builds SQL text by string concatenation and runs it through DataAccessor to read and change
 * stock-count data. The tables involved are ASM_B8 (batch headers), ASM_C4 (count detail rows),
 * ASM_R13 (rows that link batches to a scope value) and DIC_B1 (column dictionary). String values
 * are quoted through EscapeSqlLiteral, and comma-separated id lists go through QuoteIdList. Each
 * reader turns msQuery.queryText into a filter by swapping its $$name$$ placeholders for real
 * column names. The List<MsAssetDict> that QueryDownFiledMs returns is the input
 * GetStockAstForDownLoad takes to build its column list. Failures come back as MsResult codes, a
 * null or empty table, or an empty list, except in GetStockList.
 */
namespace Callemex.Asm
{
    using Callemex.Asm.Message;
    using Callemex.Message;
    using Callemex.Utils;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    public partial class StockSQL : IStock
    {
        /// <summary>
        /// Returns the count rows for one scope, where msQuery.baseMeno1 is matched against
        /// asm_r13_10 in every branch. On any failure it returns null instead of throwing. The
        /// three union branches are wrapped as derived table F, and F is then limited to asset ids
        /// that pass mainWhere.
        /// </summary>
        private DataTable GetStockObjectForUnit(MsQuery msQuery, string whereStr)
        {
            var dt = new DataTable();
            var ds = new DataSet();
             
            // The " 1=1 " seed lets every later filter be added with a plain AND, so an empty
            // filter still gives valid SQL.
            string mainWhere = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                // The user text is joined to any caller filter with "and". Example: whereStr "A"
                // and queryText "$$stockStatus$$='x'" give "A and STOCKSTATUS='x'".
                whereStr = (string.IsNullOrEmpty(whereStr) ? "" : whereStr + " and ") + msQuery.queryText.Replace("$$stockStatus$$", "STOCKSTATUS").Replace("$$stockType$$", "STOCKTYPE");
            }

            if (!string.IsNullOrEmpty(whereStr))
            {
                // Continuing that example, mainWhere becomes " 1=1  AND A and STOCKSTATUS='x'".
                mainWhere = mainWhere + " AND " + whereStr;
            }
            StringBuilder sb = new StringBuilder();
            // The outer DISTINCT * removes any row that is repeated in full across the unioned
            // branches.
            sb.Append(" SELECT distinct * FROM (");
            /*条件:仓库与资产单位相同,而且在本单位明细能找到该资产*/
            sb.Append(" (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,");
            sb.Append(" ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,  ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,");
            sb.Append(" B.BAS_A1_40 AS ISPRINT, D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,E.BAS_A1_40 AS UNITNAME,");
            sb.Append(" ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,");
            sb.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,   ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,");
            sb.Append(" ASM_C4.ASM_C4_120 AS DEPTNAME,  0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM, ASM_C4.ASM_C4_360 AS STOCKSTATUS,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,");
            // DIFFCOUNTS is ASM_C4_340 minus ASM_C4_100, with nulls read as 0. For example, 3 and
            // null give 3 - 0 = 3.
            sb.Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS, ");
            sb.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME, ");
            sb.Append(" ASM_C4.ASM_C4_990 AS STOCKTYPE ");
            sb.Append(" FROM ASM_C4 ");
            sb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240");
            sb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sb.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sb.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30");
            sb.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=asm_b8.asm_b8_10");
            // First branch: keeps in-scope rows whose ASM_C4_360 joins K at code '009001'. An
            // asset is dropped if any in-scope row for it carries '009002' or '009003'.
            sb.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10  and  asm_r13_10='" + EscapeSqlLiteral(msQuery.baseMeno1) + "'");
            sb.Append(" AND  K.BAS_A1_30='009001'  and ASM_C4_20 not in ");
            sb.Append(" (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30    INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sb.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10='" + EscapeSqlLiteral(msQuery.baseMeno1) + "'").Append("))");

            /*条件:仓库与资产单位相同,而且资产明细库存状态为无或在借或报废.需新增一条无或在借或报废的记录*/
            sb.Append(" UNION (");
            sb.Append(" SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            sb.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            sb.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT,  ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,   ASM_C4.ASM_C4_150 AS STATUS,");
            sb.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,    ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,   ASM_C4.ASM_C4_120 AS DEPTNAME,");
            // Second branch: status, description and counts are fixed constants here, so every row
            // from this branch reports STOCKSTATUS '009002', 1 and 1 for the counts, and 0
            // difference, whatever the stored values are.
            sb.Append(" 0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,  '009002' AS STOCKSTATUS,'已盘' AS STKTYPEDESC,   '' AS STOCKDT, '' AS STOCKMEMO,  1 AS YPCOUNTS,1 AS SPCOUNTS,   0 AS DIFFCOUNTS,    ");
            sb.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME, ");
            sb.Append("  ASM_C4.ASM_C4_990 AS STOCKTYPE ");
            sb.Append(" FROM ASM_C4 ");
            sb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            sb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sb.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sb.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            sb.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sb.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and asm_r13_10='" + EscapeSqlLiteral(msQuery.baseMeno1) + "'");
            // Rows with an empty ASM_C4_50 are left out of this branch only.
            sb.Append(" and  asm_c4_50 <>'' and");
            // The NOT IN below drops an asset if it has no in-scope '009002'/'009003' row or has
            // no in-scope '009002'/'009001' row. So an asset stays only when it has rows in both
            // groups.
            sb.Append(" asm_c4_20 not in");
            sb.Append("((select DISTINCT asm_c4_20 from asm_c4 where ");
            sb.Append(" ASM_C4_20 not in (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  ");
            sb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30  ");
            sb.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            sb.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003')and asm_r13_10='" + EscapeSqlLiteral(msQuery.baseMeno1) + "'").Append(" ))");
            sb.Append(" union");
            sb.Append(" (select DISTINCT asm_c4_20 from asm_c4 where");
            sb.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4  ");
            sb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 ");
            // The four closing parentheses end the second NOT IN subquery, the union of the two id
            // sets, the outer NOT IN list and the second branch.
            sb.Append(" WHERE  (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10='" + EscapeSqlLiteral(msQuery.baseMeno1) + "'").Append("))))");

            /*条件:仓库与流水单位相同,而且在资产明细找不到该数据,新增一条无记录*/
            sb.Append(" UNION (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            sb.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            // Unlike the other branches, ASSETCODE here comes from ASM_A1.ASM_A1_20 through the
            // join on ASM_C4_20, not from ASM_C4_30.
            sb.Append(" E.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,ASM_C4.ASM_C4_160 AS STATUSDESC,");
            sb.Append(" ASM_C4.ASM_C4_230 AS ORIWORTH,  ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,  ASM_C4.ASM_C4_120 AS DEPTNAME,   0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,");
            sb.Append(" ASM_C4.ASM_C4_360 AS STOCKSTATUS,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,  ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, ");
            sb.Append(" (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS ,     ");
            sb.Append(" ASM_C4.ASM_C4_320 AS JINGVALUE,ASM_C4.ASM_C4_410 AS USEYEAR,ASM_C4.ASM_C4_420 AS USETU,ASM_C4.ASM_C4_430 AS PINPAI,ASM_C4.ASM_C4_440 AS FACTORYNAME, ");
            sb.Append(" ASM_C4.ASM_C4_990 AS STOCKTYPE ");
            sb.Append(" FROM ASM_C4 ");
            sb.Append(" LEFT JOIN ASM_A1  ON ASM_A1.ASM_A1_10=ASM_C4_20  ");
            sb.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            sb.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            sb.Append(" LEFT JOIN BAS_A1 E ON E.BAS_A1_30=ASM_C4_330 ");
            sb.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30  ");
            sb.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            sb.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10");
            sb.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10 and  asm_r13_10='" + EscapeSqlLiteral(msQuery.baseMeno1) + "'");
            // Third branch: keeps in-scope '009003' rows whose asset has no in-scope '009002' or
            // '009001' row.
            sb.Append(" AND K.BAS_A1_30 ='009003' AND ");
            sb.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM  ASM_C4  ");
            sb.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 ");
            sb.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10  WHERE (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10='" + EscapeSqlLiteral(msQuery.baseMeno1) + "'");
            // Closes the third branch and the union, and names the combined result F so the final
            // filter can use its ASSETID alias.
            sb.Append("))) F");
            sb.Append(" WHERE F.ASSETID IN (");
            // The caller's filter is applied in this inner select over asm_C4 rows in the same
            // scope, and F keeps only the asset ids it returns.
            sb.Append("select asm_C4_20 as assetid from asm_C4");
            sb.Append(" left join asm_b8 b on b.asm_b8_10=asm_C4_10");
            sb.Append(" left join asm_r13 r on r.asm_r13_20=b.asm_b8_10");
            sb.Append(" where asm_r13_10 ='").Append(EscapeSqlLiteral(msQuery.baseMeno1)).Append("'");
            sb.Append(" and " + mainWhere);
            sb.Append(")");

            try
            {
                ds = Callemex.Utils.DataAccessor.ExecuteDataSet(sb.ToString(), 3600, 3600);
                // Empties the builder once the query has run.
                sb.Remove(0, sb.ToString().Length);

                dt = ds.Tables[0];
            }
            catch
            {
                dt = null;
            }
            return dt;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and string concatenation then adds nothing for it.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated id string into a quoted SQL IN list. Example: "a, 'b' ,c'd"
        /// becomes "'a','b','c''d'". An empty string gives "''", and a null string throws on Split.
        /// </summary>
        private static string QuoteIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // An item that is already wrapped in quotes is unwrapped and un-doubled first, so
                // it is not quoted twice.
                if (part.Length >= 2 && part[0] == '\'' && part[part.Length - 1] == '\'')
                {
                    part = part.Substring(1, part.Length - 2).Replace("''", "'");
                }
                parts[i] = "'" + EscapeSqlLiteral(part) + "'";
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Writes workFlowId into ASM_B8_150 and sets ASM_B8_140 to '148003' on the one batch row
        /// whose ASM_B8_10 is batchId.
        /// </summary>
        public MsResult UpdateAuditStatus(string batchId, string workFlowId)
        {
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("UPDATE ASM_B8 SET ASM_B8_150 = '" + EscapeSqlLiteral(workFlowId) + "',ASM_B8_140='148003' WHERE ASM_B8_10='" + EscapeSqlLiteral(batchId) + "'");
                int result = Callemex.Utils.DataAccessor.ExecuteNonQuery(sb.ToString());

                // On success resultNum carries batchId back. "-1" means no row matched, and "-990"
                // carries the exception message.
                if (result > 0)
                {
                    msResult.resultNum = batchId;
                    msResult.resultMsg = "提交成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "提交失败！";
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
        /// Removes one or more batches, with recId as a comma-separated id list, and their detail
        /// and link rows. The statements are handed to DataAccessor as a single list.
        /// </summary>
        public MsResult DeleteFlowByStockId(string recId)
        {
            MsResult msResult = new MsResult();
            try
            {
                List<string> sqLists = new List<string>();
                StringBuilder sb = new StringBuilder();
                // The list is quoted once and reused in all four statements, so they all act on
                // the same set of ids.
                string idList = QuoteIdList(recId);

                // This update must run before the ASM_C4 delete, because its subquery finds the
                // assets through ASM_C4 rows. After the delete it would match nothing.
                sb.Append(" UPDATE ASM_A1 SET ASM_A1_330='051000' WHERE ASM_A1_10 IN ");
                sb.Append(" (SELECT ASM_C4_20 FROM ASM_C4 WHERE ASM_C4_10 in (" + idList + "))");
                sqLists.Add(sb.ToString());
                sb.Clear();

                sb.Append("delete ASM_C4  where ASM_C4_10 in (" + idList + ")");
                sqLists.Add(sb.ToString());
                sb.Clear();

                sb.Append("delete ASM_B8  where ASM_B8_10 in(" + idList + ")");
                sqLists.Add(sb.ToString());
                sb.Clear();

                sb.Append("delete ASM_R13  where ASM_R13_20 in(" + idList + ")");
                sqLists.Add(sb.ToString());
                sb.Clear();

                int  result = Callemex.Utils.DataAccessor.ExecuteNonQuery(sqLists);

                // Any positive count from the list run is reported as "1". A null recId throws
                // inside QuoteIdList and is reported as "-990".
                if (result>0)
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
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// Reads DIC_B1 dictionary rows for one table. showFiled names a column that must equal
        /// '1', and orderFiled is the ORDER BY text. Both are inserted as given, while only
        /// tableName is escaped. On any error the empty table created here is returned.
        /// </summary>
        public DataTable QueryDownFiled(string tableName, string showFiled, string orderFiled)
        {
            DataTable dt = new DataTable();
            try
            {
                string cmdText = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140, DIC_B1_150, DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210, DIC_B1_220, DIC_B1_230,  DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280 FROM DIC_B1  WHERE DIC_B1_20='" + EscapeSqlLiteral(tableName) + "' AND " + showFiled + "='1' ORDER BY " + orderFiled;
                dt = Callemex.Utils.DataAccessor.ExecuteDataSet(cmdText).Tables[0];
            }
            catch
            { }
            return dt;
        }

        /// <summary>
        /// Runs the same dictionary query as QueryDownFiled and maps each row to an MsAssetDict by
        /// column position, DIC_B1_10 through DIC_B1_250, with every value kept as a string.
        /// </summary>
        public List<MsAssetDict> QueryDownFiledMs(string tableName, string showFiled, string orderFiled)
        {
            List<MsAssetDict> lstMsAssetDict = new List<MsAssetDict>();
            try
            {
                string cmdText = " SELECT DIC_B1_10, DIC_B1_20, DIC_B1_30, DIC_B1_40, DIC_B1_50, DIC_B1_60, DIC_B1_70, DIC_B1_80, DIC_B1_90, DIC_B1_100, DIC_B1_110, DIC_B1_120, DIC_B1_130, DIC_B1_140, DIC_B1_150, DIC_B1_160, DIC_B1_170, DIC_B1_180, DIC_B1_190, DIC_B1_200, DIC_B1_210, DIC_B1_220, DIC_B1_230,  DIC_B1_240, DIC_B1_250, DIC_B1_260, DIC_B1_270, DIC_B1_280 FROM DIC_B1  WHERE DIC_B1_20='" + EscapeSqlLiteral(tableName) + "' AND " + showFiled + "='1' ORDER BY " + orderFiled;
                DataSet dsMs = Callemex.Utils.DataAccessor.ExecuteDataSet(cmdText);
                if (dsMs!=null)
                {
                    // If a row fails partway, the catch returns the items already added, so the
                    // list can be shorter than the result set.
                    for (int i = 0; i < dsMs.Tables[0].Rows.Count; i++)
                    {
                        MsAssetDict msAssetDict = new MsAssetDict();
                        msAssetDict.assetDictId = dsMs.Tables[0].Rows[i]["DIC_B1_10"].ToString();
                        msAssetDict.tableName = dsMs.Tables[0].Rows[i]["DIC_B1_20"].ToString();
                        msAssetDict.columnName = dsMs.Tables[0].Rows[i]["DIC_B1_30"].ToString();
                        msAssetDict.initChineseName = dsMs.Tables[0].Rows[i]["DIC_B1_40"].ToString();
                        msAssetDict.chineseName = dsMs.Tables[0].Rows[i]["DIC_B1_50"].ToString();
                        msAssetDict.engName = dsMs.Tables[0].Rows[i]["DIC_B1_60"].ToString();
                        msAssetDict.columnType = dsMs.Tables[0].Rows[i]["DIC_B1_70"].ToString();
                        msAssetDict.columnDisplayName = dsMs.Tables[0].Rows[i]["DIC_B1_80"].ToString();
                        msAssetDict.isView = dsMs.Tables[0].Rows[i]["DIC_B1_90"].ToString();
                        msAssetDict.isViewControl = dsMs.Tables[0].Rows[i]["DIC_B1_100"].ToString();
                        msAssetDict.isOutput = dsMs.Tables[0].Rows[i]["DIC_B1_110"].ToString();
                        msAssetDict.isListView = dsMs.Tables[0].Rows[i]["DIC_B1_120"].ToString();
                        msAssetDict.sequence = dsMs.Tables[0].Rows[i]["DIC_B1_130"].ToString();
                        msAssetDict.importChineseName = dsMs.Tables[0].Rows[i]["DIC_B1_140"].ToString();
                        msAssetDict.importIsEffect = dsMs.Tables[0].Rows[i]["DIC_B1_150"].ToString();
                        msAssetDict.importSequence = dsMs.Tables[0].Rows[i]["DIC_B1_160"].ToString();
                        msAssetDict.tempTableName = dsMs.Tables[0].Rows[i]["DIC_B1_170"].ToString();
                        msAssetDict.tempTableColumnName = dsMs.Tables[0].Rows[i]["DIC_B1_180"].ToString();
                        msAssetDict.isRelationTable = dsMs.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                        msAssetDict.relationTableName = dsMs.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                        msAssetDict.relationFieldId = dsMs.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                        msAssetDict.relationFieldName = dsMs.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                        msAssetDict.relationTableByname = dsMs.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                        msAssetDict.isDisplay = dsMs.Tables[0].Rows[i]["DIC_B1_240"].ToString();
                        msAssetDict.displayWidth = dsMs.Tables[0].Rows[i]["DIC_B1_250"].ToString();
                        lstMsAssetDict.Add(msAssetDict);
                    }
                }
            }
            catch 
            { }
            return lstMsAssetDict;
        }

        /// <summary>
        /// Builds the column list and joins from the dictionary entries, adds the $$stockRecId$$
        /// filter on ASM_C4_10, and returns the matching ASM_C4 rows. On failure it returns an
        /// empty table.
        /// </summary>
        public DataTable GetStockAstForDownLoad(List<MsAssetDict> lstDict , MsQuery msquery)
        {
            DataTable dt = new DataTable();
         
            try
            {
                string mainWhere = " 1=1 ";
                string sql = BuilderSqlString(lstDict);
                if (msquery != null && !string.IsNullOrEmpty(msquery.queryText))
                {
                    string queryText = msquery.queryText;
                    queryText = queryText.Replace("$$stockRecId$$", "ASM_C4_10");
                    mainWhere = mainWhere + "AND " + queryText;
                }

                // BuilderSqlString ends with a space, so "where" joins to give "... where 1=1 AND
                // ...".
                sql = sql + "where" + mainWhere;

                dt = Callemex.Utils.DataAccessor.ExecuteDataSet(sql).Tables[0];
            }
            catch
            { }
            return dt;
        }

        /// <summary>
        /// Builds " SELECT ... FROM ASM_C4 " plus one LEFT JOIN for each entry whose
        /// isRelationTable is "1". An empty list leaves the select list empty, so the query fails
        /// and the caller returns its empty table.
        /// </summary>
        private string BuilderSqlString(List<MsAssetDict> msAssetDictList)
        {
            StringBuilder joinStr = new StringBuilder();
            StringBuilder sqlStr = new StringBuilder();
            string selectStr = string.Empty;
            string joinStrTemp = string.Empty;

            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                selectStr = selectStr + msAssetDictList[i].columnName + ",";
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    // A related entry adds two output columns: its raw column and the looked-up
                    // field under columnDisplayName. Example: ASM_C4_150 joined as G on BAS_A1_30
                    // adds "ASM_C4_150,G.BAS_A1_40 AS STATUSDESC".
                    selectStr = selectStr + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].columnDisplayName + ",";
                    // Each join uses the entry's relationTableByname as its alias, and that alias
                    // is what the select text above refers to.
                    joinStrTemp = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + "";
                    joinStr.Append(joinStrTemp).Append(" ");
                }
          
            }

            // Removes the trailing comma left by the loop.
            selectStr = selectStr.TrimEnd(',');
  
            sqlStr.Append(" SELECT ").Append(selectStr).Append(" FROM ASM_C4 ");
            sqlStr.Append(joinStr.ToString()).Append(" ");

            return sqlStr.ToString();
        }

        /// <summary>
        /// Lists batch headers, newest code first, with both user ids resolved through SYS_A1.
        /// There is no catch here, so database errors reach the caller.
        /// </summary>
        public List<MsStock> GetStockList(MsQuery msQuery)
        {
            List<MsStock> lstMsStock = new List<MsStock>();
            string mainWhere = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                // $$batchNumer$$ maps to ASM_B8_20 and $$buildDt$$ to ASM_B8_50 before the text is
                // added to the WHERE clause.
                queryText = queryText.Replace("$$batchNumer$$", "ASM_B8_20");
                queryText = queryText.Replace("$$buildDt$$", "ASM_B8_50");
                mainWhere = mainWhere + "AND " + queryText;
            }
            string sql = " select ASM_B8_10 as recId,ASM_B8_30 as stockCode,u1.SYS_A1_40 as stockUser,ASM_B8_50 as startDate, ASM_B8_60 as stockMemo,ASM_B8_70 as endDate,u2.SYS_A1_40 as upLoadUser from ((asm_b8 left join SYS_A1 u1 on u1.SYS_A1_10=asm_b8.asm_b8_40) left join SYS_A1 u2 on u2.SYS_A1_10=asm_b8.asm_b8_80) where 1=1 and " + mainWhere + "  order by ASM_B8_30 desc";

                MsStock msStock;
                using (IDataReader idr = Callemex.Utils.DataAccessor.ExecuteReader(sql))
                {
                    while (idr.Read())
                    {
                        msStock = new MsStock();
                        msStock.recId = idr["recId"].ToString();
                        msStock.batchNumer = idr["stockCode"].ToString();
                        msStock.buildUserName = idr["stockUser"].ToString();
                        msStock.buildDt = idr["startDate"].ToString();
                        msStock.stockMemo = idr["stockMemo"].ToString();
                        msStock.batchEndDt = idr["endDate"].ToString();

                        lstMsStock.Add(msStock);
                        msStock = null;
                    }
                }
                MsStock setMsStock = null;
                if (lstMsStock.Count > 0)
                {
                    // After the reader is closed, each built item is passed by reference to
                    // setStockObj in turn.
                    for (int i = 0, count = lstMsStock.Count; i < count; i++)
                    {
                        setMsStock = lstMsStock[i];
                        setStockObj(ref setMsStock);
                    }
                }

            return lstMsStock;
        }

        /// <summary>
        /// Returns the same batch query as GetStockList, placeholders and filter included, wrapped
        /// in parentheses and not run, so a caller can embed it as a subquery.
        /// </summary>
        public string GetStockListSQL(MsQuery msQuery)
        {
            string mainWhere = " 1=1 ";
            if (msQuery != null&& !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryText = msQuery.queryText;
                queryText = queryText.Replace("$$batchNumer$$", "ASM_B8_20");
                queryText = queryText.Replace("$$buildDt$$", "ASM_B8_50");
                mainWhere = mainWhere + "AND " + queryText;
            }
            string sql = " (select ASM_B8_10 as recId,ASM_B8_30 as stockCode,u1.SYS_A1_40 as stockUser,ASM_B8_50 as startDate, ASM_B8_60 as stockMemo,ASM_B8_70 as endDate,u2.SYS_A1_40 as upLoadUser from ((asm_b8 left join SYS_A1 u1 on u1.SYS_A1_10=asm_b8.asm_b8_40) left join SYS_A1 u2 on u2.SYS_A1_10=asm_b8.asm_b8_80) where 1=1 and " + mainWhere + "  order by ASM_B8_30 desc) ";
            return sql;
        }
    }
}
