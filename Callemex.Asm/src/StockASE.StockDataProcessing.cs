/*
 * Builds the SQL behind stocktaking: it lists the assets that can be counted, reads one batch
 * header, lists changed assets before and after the change, and writes the counted results back.
 * Every query is built by string concatenation, and most quoted values pass through ToSqlLiteral,
 * which doubles single quotes. dealStockData drives the write path. It loads the stored relation
 * rows with getStockRelList and filters incoming items through GetStockRelForUpd. It hands each
 * item that passes to compareAst and collects UPDATE statements for ASM_A1, ASM_R8 and ASM_C4. It
 * then runs them all in one DataAccessor.ExecuteNonQuery call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Message;
using Callemex.Utils;
using System.Data;
using Callemex.Asm.Message;
using System.Xml.Serialization;
namespace Callemex.Asm
{
    /// <summary>
    /// 仪器设备管理 - 盘点
    /// </summary>
    public partial class StockASE : IStock
    {
        #region 盘点
        /// <summary>
        /// 获得盘点对象
        /// </summary>
        /// <param name="msQuery"></param>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        private DataTable GetStockObject(MsQuery msQuery, string whereStr)
        {
            DataTable dtResult = new DataTable();
            DataSet dsResult = new DataSet();

            // Seeding the predicate with " 1=1 " lets any extra condition be appended as " AND
            // ..." without checking for a first clause; with an empty whereStr the outer filter
            // reduces to 1=1.
            string wherePam = " 1=1 ";
            string queryStr;
            //超级查询中的SQL
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                queryStr = msQuery.queryText;
            }

            //界面Where语句的生成
            if (!string.IsNullOrEmpty(whereStr))
            {
                // whereStr is appended as raw SQL text, so callers must pass a complete predicate
                // over ASM_C4 columns (it ends up inside the subquery on ASM_C4 joined to asm_b8
                // and asm_r13).
                wherePam +=" AND "+whereStr;
            }

            // The statement is a UNION of three branches wrapped in a derived table F and filtered
            // at the end; UNION plus the outer SELECT distinct removes rows that several branches
            // return identically.
            StringBuilder strQuery = new StringBuilder();
            //取资产状态不是已盘的
            strQuery.Append(" SELECT distinct * FROM (");
            // First branch: every column of F is aliased here, and the second and third branches
            // must keep the same column order and count for the UNION to line up.
            strQuery.Append(" (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME,");
            strQuery.Append(" ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,  ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,");
            strQuery.Append(" B.BAS_A1_40 AS ISPRINT, D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,D.BAS_A1_40 AS UNITNAME,");
            strQuery.Append(" ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,");
            strQuery.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,   ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,");
            strQuery.Append(" ASM_C4.ASM_C4_120 AS DEPTNAME,  0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM, ASM_C4.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,");
            // ISNULL turns missing counts into 0 before subtracting, e.g. ASM_C4_340 = 3 and
            // ASM_C4_100 = NULL give YPCOUNTS 0, SPCOUNTS 3, DIFFCOUNTS 3.
            strQuery.Append(" ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS");
            strQuery.Append(" FROM ASM_C4");
            strQuery.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240");
            strQuery.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            strQuery.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            strQuery.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30");
            strQuery.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            // The asm_r13 join is limited to rows whose asm_r13_10 equals msQuery.baseMeno1; the
            // same quoted value recurs in every subquery below.
            strQuery.Append(" left join asm_r13 on asm_r13_20=asm_b8.asm_b8_10 and  asm_r13_10=" + ToSqlLiteral(msQuery.baseMeno1));
            // This branch keeps rows coded '009001' in K, except for assets that already have a
            // row coded '009002' or '009003' linked to the same baseMeno1 through ASM_B8 and
            // ASM_R13.
            strQuery.Append(" WHERE  K.BAS_A1_30='009001'  and ASM_C4_20 not in ");
            strQuery.Append(" (SELECT DISTINCT ASM_C4_20  FROM ASM_C4 ");
            strQuery.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30 ");
            strQuery.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 ");
            strQuery.Append(" LEFT JOIN ASM_R13 ON ASM_R13_20=ASM_C4.ASM_C4_10 ");
            strQuery.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003') and asm_r13_10=" + ToSqlLiteral(msQuery.baseMeno1) + "))");
            // Second branch: instead of reading the stored state it emits fixed values, STOCKTYPE
            // '009002' with description '已盘', both counts 1 and a difference of 0.
            strQuery.Append(" UNION (");
            strQuery.Append(" SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            strQuery.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET,ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            strQuery.Append(" D.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT,  ASM_C4.ASM_C4_20 AS ASSETID,ASM_C4.ASM_C4_30 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,   ASM_C4.ASM_C4_150 AS STATUS,");
            strQuery.Append(" ASM_C4.ASM_C4_160 AS STATUSDESC,ASM_C4.ASM_C4_230 AS ORIWORTH,    ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,   ASM_C4.ASM_C4_120 AS DEPTNAME,");
            strQuery.Append(" 0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,  '009002' AS STOCKTYPE,'已盘' AS STKTYPEDESC,   '' AS STOCKDT, '' AS STOCKMEMO,  1 AS YPCOUNTS,1 AS SPCOUNTS,   0 AS DIFFCOUNTS ");
            strQuery.Append(" FROM ASM_C4");
            strQuery.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            strQuery.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            strQuery.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30 ");
            strQuery.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            strQuery.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            strQuery.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 and asm_r13_10=" + ToSqlLiteral(msQuery.baseMeno1));
            // Rows with an empty ASM_C4_50 are dropped here only in this branch.
            strQuery.Append(" WHERE asm_c4_50 <>'' and");
            strQuery.Append(" asm_c4_20 not in");
            // The NOT IN removes the union of two sets: assets with no '009002'/'009003' row and
            // assets with no '009002'/'009001' row for this baseMeno1. Only assets that appear in
            // both coded sets are left.
            strQuery.Append("((select DISTINCT asm_c4_20 from asm_c4 where ");
            strQuery.Append(" ASM_C4_20 not in (SELECT DISTINCT ASM_C4_20  FROM ASM_C4  ");
            strQuery.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360=BAS_A1.BAS_A1_30  ");
            strQuery.Append(" INNER JOIN ASM_B8  ON ASM_C4_10=ASM_B8.ASM_B8_10 ");
            strQuery.Append(" LEFT JOIN ASM_R13 ON ASM_R13_20=ASM_C4_10 ");
            strQuery.Append(" WHERE (BAS_A1.BAS_A1_30='009002' or BAS_A1.BAS_A1_30='009003') and asm_r13_10="
                + ToSqlLiteral(msQuery.baseMeno1) + " ))");
            strQuery.Append(" union");
            strQuery.Append(" (select DISTINCT asm_c4_20 from asm_c4 where");
            strQuery.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4 ");
            strQuery.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 left join asm_r13 on asm_r13_20=ASM_C4_10 ");
            strQuery.Append(" WHERE  (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10="
                + ToSqlLiteral(msQuery.baseMeno1) + "))))");
            //取已入库没领用的
            strQuery.Append(" UNION (SELECT DISTINCT  ASM_C4.ASM_C4_40 AS ORIASSETCODE,ASM_C4.ASM_C4_70 AS ASSETTYPENAME,  ASM_C4.ASM_C4_90 AS CATEGORYNAME, ASM_C4.ASM_C4_180 AS ADMINDEPTNAME,ASM_C4.ASM_C4_190 AS EQUIPNUMBER,");
            strQuery.Append(" ASM_C4.ASM_C4_200 AS STANDARDNAME,ASM_C4.ASM_C4_220 AS PLACE,B.BAS_A1_40 AS ISPRINT,D.BAS_A1_40 AS ISFIXEDASSET, ASM_C4.ASM_C4_290 AS INPUTNUMBER, ASM_C4.ASM_C4_300 AS PROVIDERNAME,");
            // Unlike the other branches, ASSETCODE comes from ASM_A1.ASM_A1_20 through the join on
            // asset id, so it is NULL when no ASM_A1 row matches.
            strQuery.Append(" D.BAS_A1_40 AS UNITNAME,ASM_C4.ASM_C4_250 AS INSDT, ASM_C4.ASM_C4_20 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,ASM_C4.ASM_C4_50 AS ASSETNAME,  ASM_C4.ASM_C4_150 AS STATUS,ASM_C4.ASM_C4_160 AS STATUSDESC,");
            strQuery.Append(" ASM_C4.ASM_C4_230 AS ORIWORTH,  ASM_C4.ASM_C4_110 AS USEDEPTID,ASM_C4.ASM_C4_130 AS USEUSERID,ASM_C4.ASM_C4_140 AS USERNAME,  ASM_C4.ASM_C4_120 AS DEPTNAME,   0 AS PUREWORTH, ASM_C4.ASM_C4_280 AS PACTNUM,");
            strQuery.Append(" ASM_C4.ASM_C4_360 AS STOCKTYPE,K.BAS_A1_40 AS STKTYPEDESC,  '' AS STOCKDT, '' AS STOCKMEMO,  ISNULL(ASM_C4.ASM_C4_100,0) AS YPCOUNTS,ISNULL(ASM_C4.ASM_C4_340,0) AS SPCOUNTS, ");
            strQuery.Append(" (ISNULL(ASM_C4.ASM_C4_340,0)-ISNULL(ASM_C4.ASM_C4_100,0)) AS DIFFCOUNTS ");
            strQuery.Append(" FROM ASM_C4 ");
            strQuery.Append(" LEFT JOIN ASM_A1  ON ASM_A1.ASM_A1_10=ASM_C4_20  ");
            strQuery.Append(" LEFT JOIN BAS_A1 B ON B.BAS_A1_30=ASM_C4_240 ");
            strQuery.Append(" LEFT JOIN BAS_A1 D ON D.BAS_A1_30=ASM_C4_260 ");
            strQuery.Append(" LEFT JOIN BAS_A1 G ON ASM_C4_150=G.BAS_A1_30  ");
            strQuery.Append(" LEFT JOIN BAS_A1 K ON ASM_C4_360=K.BAS_A1_30 ");
            strQuery.Append(" LEFT JOIN ASM_B8  ON ASM_C4_10=ASM_B8_10 ");
            strQuery.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10 and  asm_r13_10=" + ToSqlLiteral(msQuery.baseMeno1));
            // The ASM_C4_10 = ASM_B8_10 test turns the left join to ASM_B8 into an inner match for
            // this branch.
            strQuery.Append(" WHERE ASM_C4.ASM_C4_10=ASM_B8.ASM_B8_10  AND K.BAS_A1_30 ='009003' AND ");
            strQuery.Append(" ASM_C4_20 NOT IN  (SELECT DISTINCT ASM_C4_20   FROM ASM_C4 ");
            strQuery.Append(" LEFT JOIN  BAS_A1  ON ASM_C4_360 = BAS_A1.BAS_A1_30   INNER JOIN  ASM_B8   ON  ASM_C4_10=ASM_B8.ASM_B8_10 ");
            strQuery.Append(" left join asm_r13 on asm_r13_20=ASM_C4.ASM_C4_10  WHERE (BAS_A1.BAS_A1_30='009002' OR BAS_A1.BAS_A1_30='009001') and asm_r13_10="
                + ToSqlLiteral(msQuery.baseMeno1) + "))) F");
            // The outer filter keeps only assets whose ASM_C4 row belongs to a batch linked in
            // asm_r13 to baseMeno1 and that satisfy wherePam, so whereStr narrows all three
            // branches at once.
            strQuery.Append(" WHERE F.ASSETID IN (");
            strQuery.Append(" select asm_C4_20 as assetid from ASM_C4");
            strQuery.Append(" left join asm_b8 b on b.asm_b8_10=asm_C4_10");
            strQuery.Append(" left join asm_r13 r on r.asm_r13_20=b.asm_b8_10");
            strQuery.Append(" where asm_r13_10 =").Append(ToSqlLiteral(msQuery.baseMeno1));
            strQuery.Append(" and " + wherePam);
            strQuery.Append(")");
            try
            {
                //带条件查询
                dsResult = DataAccessor.ExecuteDataSet(strQuery.ToString(), 3600, 3600);
                // Empties the builder once the text has been sent; only the first table of the
                // returned DataSet is used.
                strQuery.Remove(0, strQuery.ToString().Length);
                dtResult = dsResult.Tables[0];
            }
            catch
            {
                // Any failure in the query or in reading Tables[0] is swallowed, and the caller
                // receives null instead of an empty table.
                dtResult = null;
            }
            return dtResult;
        }

        /// <summary>
        /// 合法的盘点对象给dt(重载含盘点编号条件)
        /// </summary>
        /// <returns></returns>
        private MsStock getStockObjectByID(String stockBatchId)
        {
            MsStock msStock = null;
            // The batch id is quoted by hand; a null id becomes '' and so matches only a row whose
            // key is an empty string. The v_user join supplies the creator's display name, which
            // is NULL when no user matches.
            string sqlStr = "SELECT ASM_B8_10,ASM_B8_30,ASM_B8_40,u.username as buildUserName,ASM_B8_60,ASM_B8_70,ASM_B8_50 FROM ASM_B8 left join v_user u on ASM_B8_40=u.userid WHERE ASM_B8_10='" + (stockBatchId ?? "").Replace("'", "''") + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlStr))
            {
                // Only the first row is read; if the query returns none, msStock stays null and
                // the method returns null.
                if (dr.Read() && null != dr[0])
                {
                    msStock = new MsStock();
                    msStock.recId = dr["ASM_B8_10"].ToString();
                    msStock.batchNumer = dr["ASM_B8_30"].ToString();
                    msStock.buildDt = dr["ASM_B8_50"].ToString();
                    msStock.buildUserId = dr["ASM_B8_40"].ToString();
                    msStock.buildUserName = dr["buildUserName"].ToString();
                    msStock.stockMemo = dr["ASM_B8_60"].ToString();
                    msStock.batchEndDt = dr["ASM_B8_70"].ToString();
                }
            }
            if (null != msStock)
            {
                // setStockObj receives the header by reference and runs only for a found batch.
                setStockObj(ref msStock);
            }
            return msStock;
        }

        /// <summary>
        /// 获得已盘点的资产
        /// </summary>
        /// <returns></returns>
        private DataSet getStockAstForOut(string whereClause)
        {
            StringBuilder strBuff = new StringBuilder();

            strBuff.Append("SELECT * FROM ASM_C4 ");
            // whereClause is inserted unquoted after WHERE, so the caller supplies the whole
            // predicate over ASM_C4 columns.
            strBuff.Append("WHERE ").Append(whereClause);
            return DataAccessor.ExecuteDataSet(strBuff.ToString());
        }

        /// <summary>
        /// 获得待更改的资产
        /// </summary>
        /// <returns></returns>
        private List<MsModifyAst> getPrepareUpdateAsts(MsQuery msQuery)
        {
            // Returns ASM_C2 rows as recorded for the change; an empty list means nothing matched.
            List<MsModifyAst> msAssetList = new List<MsModifyAst>();
            string wherePam = " 1=1 ";
            string queryStr = "";

            //超级查询中的语句
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                queryStr = msQuery.queryText;
                // The query text uses $$…$$ placeholders that become ASM_C2 column names, e.g.
                // "$$stockRecId$$='7'" becomes " 1=1 AND ASM_C2_10='7'".
                queryStr = queryStr.Replace("$$stockRecId$$", "ASM_C2_10");
                queryStr = queryStr.Replace("$$updateStatus$$", "ASM_C2_100");
                queryStr = queryStr.Replace("$$assetCode$$", "ASM_C2_20");
                wherePam += "AND " + queryStr;
            }
            // ASTID comes from a left join on asset code, so it reads as an empty string when no
            // ASM_A1 row has that code.
            string strQuery = "SELECT A.*,B.ASM_A1_10 AS ASTID FROM ASM_C2 A LEFT JOIN ASM_A1 B ON A.ASM_C2_20=B.ASM_A1_20 WHERE " + wherePam;
            MsModifyAst msAsset;
            using (IDataReader dr = DataAccessor.ExecuteReader(strQuery))
            {
                while (dr.Read())
                {
                    msAsset = new MsModifyAst();
                    msAsset.assetCode = dr["ASM_C2_20"].ToString();
                    msAsset.assetName = dr["ASM_C2_30"].ToString();
                    msAsset.useDeptName = dr["ASM_C2_40"].ToString();
                    msAsset.userLoginName = dr["ASM_C2_50"].ToString();
                    msAsset.useUserName = dr["ASM_C2_60"].ToString();
                    msAsset.assetOriWorth = dr["ASM_C2_70"].ToString();
                    msAsset.statusDesc = dr["ASM_C2_80"].ToString();
                    msAsset.purDt = dr["ASM_C2_90"].ToString();
                    msAsset.assetId = dr["ASTID"].ToString();
                    msAssetList.Add(msAsset);
                    msAsset = null;
                }
            }
            return msAssetList;
        }

        /// <summary>
        /// 获得更改的资产
        /// </summary>
        /// <returns></returns>
        private List<MsModifyAst> getUpdatedAsts(MsQuery msQuery)
        {
            // Companion to getPrepareUpdateAsts with the same placeholder filter, but it returns
            // the current ASM_A1 values of the selected assets rather than the values stored in
            // ASM_C2.
            List<MsModifyAst> msAssetList = new List<MsModifyAst>();
            string wherePam = " 1=1 ";
            string queryStr = "";

            //超级查询中的语句
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                queryStr = msQuery.queryText;
                queryStr = queryStr.Replace("$$stockRecId$$", "ASM_C2_10");
                queryStr = queryStr.Replace("$$updateStatus$$", "ASM_C2_100");
                queryStr = queryStr.Replace("$$assetCode$$", "ASM_C2_20");
                wherePam += "AND " + queryStr;
            }
            // The filter picks asset codes from ASM_C2 and everything else is read from ASM_A1,
            // with the department, user and status text joined from V_DEPT, V_USER and BAS_A1. A
            // code listed several times in ASM_C2 still yields one row per ASM_A1 match.
            string strQuery = " SELECT ASM_A1_10 AS ASTID,ASM_A1_20 AS ASTCODE,ASM_A1_50 AS ASTNAME,"
                + "DEPTNAME,LOGINNAME, USERNAME,ASM_A1_270 AS ASTORIWORTH,BAS_A1_40 AS STATUSDESC,ASM_A1_290 AS INSDT "
                + " FROM ASM_A1 LEFT JOIN V_DEPT ON ASM_A1_380=DEPTID "
                + " LEFT JOIN V_USER ON ASM_A1_390=USERID "
                + " LEFT JOIN BAS_A1 ON ASM_A1_120=BAS_A1_30 "
                + " WHERE ASM_A1_20 IN (SELECT ASM_C2_20 FROM ASM_C2 WHERE" + wherePam + ")";
            MsModifyAst msAsset;
            using (IDataReader dr = DataAccessor.ExecuteReader(strQuery))
            {
                while (dr.Read())
                {
                    msAsset = new MsModifyAst();
                    msAsset.assetCode = dr["ASTCODE"].ToString();
                    msAsset.assetName = dr["ASTNAME"].ToString();
                    msAsset.useDeptName = dr["DEPTNAME"].ToString();
                    msAsset.userLoginName = dr["LOGINNAME"].ToString();
                    msAsset.useUserName = dr["USERNAME"].ToString();
                    msAsset.assetOriWorth = dr["ASTORIWORTH"].ToString();
                    msAsset.statusDesc = dr["STATUSDESC"].ToString();
                    msAsset.purDt = dr["INSDT"].ToString();
                    msAsset.assetId = dr["ASTID"].ToString();
                    msAssetList.Add(msAsset);
                    msAsset = null;
                }
            }
            return msAssetList;
        }

        /// <summary>
        /// 处理盘点资产
        /// </summary>
        /// <returns></returns>
        private MsResult dealStockData(string stockId, MsStock msStock)
        {
            // Returns resultNum "1" on success and "-2" on failure; database errors other than the
            // id lookup propagate to the caller.
            MsResult msResult = new MsResult();
            // The stored relations are loaded once and passed to every compareAst call, so updates
            // queued in this run are not reflected in the list.
            List<MsStockRel> msStockRelOldList = getStockRelList(stockId);
            List<MsStockRel> msStockRelList = msStock.stockRel;
            // Starting at 1 means an empty or null stockRel list counts as success without
            // touching the database.
            int dealRs = 1;
            if (msStockRelList != null && msStockRelList.Count > 0)
            {
                int relCount = msStockRelList.Count;
                MsStockRel stockitem;
                List<string> dealList = new List<string>();
                List<string> strSqlList = new List<string>();
                StringBuilder sbRelSql = new StringBuilder();
                string strRelSql = "";
                string tmpResult = "";
                string tmpRecid = "";
                string tmpFlag = "";
                int needUpdCnt = 0;
                int maxAssetId = 0;
                int cntLimit = 0;
                try
                {
                    // Builds the id range handed to compareAst: the largest asset id plus the
                    // largest relation id of this stock.
                    string queryStr = "SELECT MAX(ASM_A1_10) FROM ASM_A1";
                    Object objCount = DataAccessor.ExecuteScalar(queryStr);
                    maxAssetId = Convert.ToInt32(objCount);

                    string maxRelIdSql = String.Format("SELECT MAX(ASM_R8_10) FROM ASM_R8 WHERE ASM_R8_20 = {0}", ToSqlLiteral(stockId));
                    // Example: a max ASM_A1_10 of 500 and a max ASM_R8_10 of 20 for the stock give
                    // cntLimit 520.
                    cntLimit = maxAssetId + Convert.ToInt32(DataAccessor.ExecuteScalar(maxRelIdSql));
                }
                catch
                {
                    // If either lookup fails, the fallback is the asset id read so far, which
                    // stays 0 when the first query failed.
                    cntLimit = maxAssetId;
                }

                for (int relIndex = 0; relIndex < relCount; relIndex++)
                {
                    stockitem = msStockRelList[relIndex];
                    // Items whose stored date already equals the incoming one are skipped
                    // entirely, with no comparison and no statements.
                    bool needUpdate = GetStockRelForUpd(stockId, stockitem);
                    if (needUpdate)
                    {
                        //对比盘点资产和系统资产,包括是否领用的差异
                        dealList = this.compareAst(stockId, stockitem, msStockRelOldList, cntLimit);
                        // Each compared item moves the base up by 1000. Continuing the example,
                        // the first item gets 520 and the second 1520.
                        cntLimit += 1000;

                        // compareAst returns three strings, in order: the result code, the record
                        // id used in the WHERE clauses below, and a flag.
                        tmpResult = dealList[0];
                        tmpRecid = dealList[1];
                        tmpFlag = dealList[2];
                        if (tmpFlag == "T")
                        {
                            // Flag "T" queues an ASM_A1 update whose ASM_A1_800 is the count from
                            // getAssetStockNumber plus one, e.g. 2 becomes 3, together with fixed
                            // codes and the stock date.
                            needUpdCnt = this.getAssetStockNumber(tmpRecid) + 1;
                            sbRelSql.Append("UPDATE ASM_A1 SET ASM_A1_330='051001',ASM_A1_340='034001',ASM_A1_440=" + ToSqlLiteral(stockitem.stockDt) + ",ASM_A1_800=" + needUpdCnt + "  WHERE  ASM_A1_10=" + tmpRecid);
                            strSqlList.Add(sbRelSql.ToString());
                            sbRelSql.Remove(0, sbRelSql.ToString().Length);
                        }
                        // Only result codes '009002' and '009003' write back to the relation row
                        // and the ASM_C4 row; any other code leaves both untouched.
                        if (tmpResult == "009002" || tmpResult == "009003")
                        {
                            // tmpRecid is inserted without quotes, while the stock id and date go
                            // through ToSqlLiteral and the memo is escaped inline.
                            strRelSql = " UPDATE ASM_R8 SET ASM_R8_30='" + tmpResult + "',ASM_R8_40=" +
                                ToSqlLiteral(stockitem.stockDt) + ", ASM_R8_50='" + stockitem.stockMemo.Replace("'", "''") +
                                "' WHERE ASM_R8_10=" + tmpRecid + " AND  ASM_R8_20=" + ToSqlLiteral(stockId);
                            strSqlList.Add(strRelSql);
                            strRelSql.Remove(0, strRelSql.ToString().Length);

                            // The same result, date and memo are mirrored into ASM_C4, keyed by
                            // asset id and stock id.
                            strRelSql = "UPDATE ASM_C4 SET ASM_C4_360='" + tmpResult + "'," + 
                                "ASM_C4_370=" + ToSqlLiteral(stockitem.stockDt) + ",ASM_C4_380='" + stockitem.stockMemo.Replace("'", "''") +
                            "' WHERE ASM_C4_20=" + tmpRecid + " AND ASM_C4_10=" + ToSqlLiteral(stockId);
                            strSqlList.Add(strRelSql);
                            strRelSql.Remove(0, strRelSql.ToString().Length);
                        }
                    }
                    //用完清空对象
                    dealList = null;
                }

                // All queued statements run in one call, and its return value alone decides
                // success; a statement added for one item is not held back if a later item fails
                // to compare.
                dealRs = DataAccessor.ExecuteNonQuery(strSqlList);

                strSqlList = null;
            }
            // Any result above zero counts as success.
            if (dealRs > 0)
            {
                msResult.resultNum = "1";
                msResult.resultMsg = "盘点成功!";
            }
            else
            {
                msResult.resultNum = "-2";
                msResult.resultMsg = "盘点失败!";
            }
            msStockRelOldList = null;
            msStockRelList = null;
            return msResult;
        }

        /// <summary>
        /// 判断盘点关系Model是否需要更新或插入
        /// </summary>
        /// <returns>true for update or false for insert</returns>
        private bool GetStockRelForUpd(string stockId, MsStockRel stockRel)
        {
            // Returns true when the asset has no stock date recorded under this stock, or when the
            // recorded date differs from the incoming one.
            bool needUpdate = false;
            string curStockDt = stockRel.stockDt;
            string assetCode = stockRel.assetCode;
            string oldStockDt = "";
            // The relation is found through the asset code by joining asm_a1, and only the first
            // matching row is read.
            string strSql = " select asm_r8_40 from (asm_r8 left join asm_a1 a on a.asm_a1_10=asm_r8.asm_r8_10) where a.asm_a1_20='" + (assetCode ?? "").Replace("'", "''") + "' and asm_r8_20=" + ToSqlLiteral(stockId);
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                if (dr.Read())
                {
                    oldStockDt = dr[0].ToString();
                }
            }
            if (!string.IsNullOrEmpty(oldStockDt))
            {
                // Both dates are trimmed first, so a stored value that differs from the incoming
                // one only by surrounding spaces counts as unchanged.
                if (!oldStockDt.Trim().Equals(curStockDt.Trim()))
                {
                    needUpdate = true;
                }
            }
            else
            {
                // A missing relation row and an empty stored date are treated the same way, as
                // needing processing.
                needUpdate = true;
            }
            return needUpdate;
        }

        /// <summary>
        /// 获得盘点关系
        /// </summary>
        /// <returns></returns>
        private List<MsStockRel> getStockRelList(string stockId)
        {
            // Reads every relation row of the stock into a list, converting each column to a
            // string; an unknown stock id yields an empty list.
            List<MsStockRel> list = new List<MsStockRel>();
            try
            {
                string strSql = "SELECT ASM_R8_10, ASM_R8_20, ASM_R8_30, ASM_R8_40, ASM_R8_50 "
                    + " FROM ASM_R8 WHERE ASM_R8_20=" + ToSqlLiteral(stockId);
                MsStockRel model;
                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    while (dr.Read())
                    {
                        model = new MsStockRel();
                        model.assetId = dr["ASM_R8_10"].ToString();
                        model.stockRecId = dr["ASM_R8_20"].ToString();
                        model.stockType = dr["ASM_R8_30"].ToString();
                        model.stockDt = dr["ASM_R8_40"].ToString();
                        model.stockMemo = dr["ASM_R8_50"].ToString();
                        list.Add(model);
                        model = null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }

        /// <summary>
        /// 生成SQL字符串常量
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            // Convert.ToString turns null into an empty string, so null becomes '' and a'b becomes
            // 'a''b'. The result always includes the quotes, so callers must not add their own.
            return "'" + Convert.ToString(value).Replace("'", "''") + "'";
        }

        #endregion
    }
}
