/*
 * Reads and writes stock-taking batches by sending SQL text to DataAccessor. ASM_B8 rows are the
 * batches, ASM_C4 rows are their per-asset lines, ASM_C3 rows are union batches, and ASM_R13 rows
 * link a union batch (ASM_R13_10) to a member batch (ASM_R13_20). The write methods catch
 * exceptions and report through MsResult: the saved id or "1" on success, -1 when no row changed,
 * and -990 with the exception text on an error. The read methods let database errors reach the
 * caller. Several methods take the logged-in user from the web session under "LogUserInfo" and
 * narrow their queries with the string that SysRightInterface.SysMenuDataRight returns.
 * UpdNewStockAllAssets runs once per department: it gathers asset ids, hands them with a new id to
 * UpdNewStockAssets, then records the batch row through addnewStock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Utils;
using System.Data;
using Callemex.Interface;
using System.Web;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm {
    public partial class StockSQL : IStock {

        #region IStock 成员

        /// <summary>
        /// Writes ASM_B8_40 and ASM_B8_60 of the batch whose ASM_B8_10 equals batchId. It returns
        /// batchId when a row changed, -1 when none matched and -990 on an exception. A null
        /// msStock returns the MsResult without this method setting any field.
        /// </summary>
        public MsResult UpdBatchInfo(MsStock msStock)
        {
            MsResult msResult = new MsResult();

            try
            {
                if (msStock != null)
                {
                    
                    // A null stockUserId is written as an empty string, but stockMemo is used as
                    // it stands, so a null memo throws here and comes back as -990 with the
                    // exception message. Doubling single quotes keeps a quote inside a value from
                    // ending the SQL literal.
                    string cmdText = "update asm_b8 set ASM_B8_40='" + (msStock.stockUserId ?? "").Replace("'", "''") + "',ASM_B8_60='" + msStock.stockMemo.Replace("'","''") + "' where ASM_B8_10='" + SqlEscape(msStock.batchId) + "'";
                    int result = DataAccessor.ExecuteNonQuery(cmdText);
                    if (result > 0)
                    {
                        msResult.resultNum = msStock.batchId;
                        msResult.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception err)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = err.Message;
            }

            return msResult;
        }

        /// <summary>
        /// Sums the ASM_C4 lines of one batch (stockId) per asset group and returns one
        /// MsBatchAsset per group. The lines can be narrowed by category ids, using-department ids
        /// and a name fragment taken from msBthAst, which must not be null. Nothing is caught here,
        /// so a database or conversion error reaches the caller.
        /// </summary>
        public List<MsBatchAsset> GetStockInfo(MsBatchAsset msBthAst,string stockId)
        {
            DictionaryInterface dicInfo = new DictionaryInterface();
            SysRightInterface rightInfo = new SysRightInterface();
            LoginUser logUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            string sqlSysRight = " 1=1 ";
          

            string whereCause = " where 1=1 ";
            List<MsBatchAsset> msAssetList = null;

            StringBuilder appSql = new StringBuilder();
            // price, allasset and stork are SUMs over each group, so quantity and hasStockCount
            // hold totals for all lines that share the grouped columns, not per-line values.
            appSql.Append("select c.ASM_C4_10,c.ASM_C4_80,c.ASM_C4_50,c.ASM_C4_90,c.ASM_C4_200,b.BAS_A1_40,c.ASM_C4_120,sum(c.ASM_C4_230) as price ");
            appSql.Append(",sum(c.ASM_C4_100) as allasset,sum(c.ASM_C4_340) as stork,c.ASM_C4_350  from ASM_C4 c ");
            // With the left join, a line without a matching BAS_A1_30 still appears, and its
            // measureUnit is empty.
            appSql.Append("left join BAS_A1 as b on c.ASM_C4_330=b.BAS_A1_30  ");
            
            if (!string.IsNullOrEmpty(msBthAst.categoryId))
            {
                // categoryId and useDeptId are comma-separated id lists passed to SqlInList. The
                // name filter below is a contains match on ASM_C4_50.
                whereCause = whereCause + " and ASM_C4_310 in (" + SqlInList(msBthAst.categoryId) + ")";
            }
            if (!string.IsNullOrEmpty(msBthAst.useDeptId))
            {
                whereCause = whereCause + " and ASM_C4_110 in (" + SqlInList(msBthAst.useDeptId) + ")";
            }
            if (!string.IsNullOrEmpty(msBthAst.assetName))
            {
                whereCause = whereCause + " and ASM_C4_50 like '%" + msBthAst.assetName.Replace("'", "''") + "%'";
            }
            
            // The batch condition is always added, so stockId alone decides which batch is summed
            // when no other filter is set.
            appSql.Append(whereCause).Append(" and c.ASM_C4_10='").Append(SqlEscape(stockId)).Append("'");

            if (!string.IsNullOrEmpty(sqlSysRight))
            {
                if (sqlSysRight == "admin")
                {
                    
                }
                else
                {
                    appSql.Append(" and ").Append(sqlSysRight);
                } 
            }
            // Every selected non-aggregate column is listed here. c.ASM_C4_10 is grouped too, but
            // it has one value because of the batch condition.
            appSql.Append(" group by ASM_C4_80,ASM_C4_50,ASM_C4_90,ASM_C4_10,ASM_C4_200,BAS_A1_40,ASM_C4_120,ASM_C4_350 ");
            using (IDataReader reader = DataAccessor.ExecuteReader(appSql.ToString()))
            {
                msAssetList = new List<MsBatchAsset>();
                while (reader.Read())
                {
                    MsBatchAsset msAsset = new MsBatchAsset();
                    msAsset.batchId = reader["ASM_C4_10"].ToString();
                    msAsset.assetName = reader["ASM_C4_50"].ToString();
                    // A SUM over only NULLs returns DBNull, whose ToString is empty. Both totals
                    // therefore fall back to "0", which keeps Convert.ToDecimal below from failing
                    // on an empty string.
                    if (!string.IsNullOrEmpty(reader["allasset"].ToString()))
                    {
                        msAsset.quantity = reader["allasset"].ToString();
                    }
                    else
                    {
                        msAsset.quantity = "0";
                    }
                    msAsset.assetOriWorth = reader["price"].ToString();
                    msAsset.category = reader["ASM_C4_80"].ToString();
                    msAsset.meno = reader["ASM_C4_350"].ToString();
                    if (!string.IsNullOrEmpty(reader["stork"].ToString()))
                    {
                        msAsset.hasStockCount = reader["stork"].ToString();
                    }
                    else
                    {
                        msAsset.hasStockCount = "0";
                    }
                    msAsset.useDeptName = reader["ASM_C4_120"].ToString();
                    msAsset.standard = reader["ASM_C4_200"].ToString();
                    msAsset.categoryName = reader["ASM_C4_90"].ToString();
                    msAsset.measureUnit = reader["BAS_A1_40"].ToString();

                    // Example: allasset 12 and stork 9 give diffQuantity "3". With no stork
                    // values, the "0" fallback makes it "12".
                    decimal diffQuantity =Convert.ToDecimal(msAsset.quantity) - Convert.ToDecimal(msAsset.hasStockCount);
                    msAsset.diffQuantity = diffQuantity.ToString();

                   
                    msAssetList.Add(msAsset);
                }
            }

            return msAssetList;
        }

        /// <summary>
        /// Returns the detail of one ASM_C4 line, chosen by assetCode (ASM_C4_30), batchId
        /// (ASM_C4_10) or both. Every row read overwrites the same object, so with several matches
        /// the last row read wins. With no filter every line is read; with no match a blank
        /// MsBatchAsset comes back.
        /// </summary>
        public MsBatchAsset GetStockDetail(MsBatchAsset msBthAst)
        {
            MsBatchAsset  msAsset = new MsBatchAsset();
            string sqlWhere = " 1=1 ";
            if (msBthAst != null)
            {
                if (!string.IsNullOrEmpty(msBthAst.assetCode))
                {
                    sqlWhere = sqlWhere + " and ASM_C4_30='" + msBthAst.assetCode.Replace("'", "''") + "' ";
                }
                if (!string.IsNullOrEmpty(msBthAst.batchId))
                {
                    sqlWhere = sqlWhere + " and ASM_C4_10='" + msBthAst.batchId.Replace("'", "''") + "' ";
                }
            }
                    
                    // Coded columns are turned into display text through BAS_A1 by matching
                    // BAS_A1_30: b1 gives isprint from ASM_C4_240, b3 gives the unit from
                    // ASM_C4_330 and b4 gives pandianState from ASM_C4_360.
                    string sqlText = "select ASM_C4_30 as code,ASM_C4_40 as oldcode,ASM_C4_50 as name,ASM_C4_70 as typeName, "
                    + "ASM_C4_90 as categoryName,ASM_C4_100 as counts,ASM_C4_120 as usedept,ASM_C4_140 as useuser, "
                    + "ASM_C4_160 as state,ASM_C4_180 as deptmanager,ASM_C4_190 as shebeicode,ASM_C4_200 as guige, "
                    + "ASM_C4_220 as saveplace,ASM_C4_230 as unitworth,b1.bas_a1_40 as isprint,ASM_C4_250 as yanshouDate, "
                    + "ASM_C4_260 as isfrozen,ASM_C4_270 as jiluState,ASM_C4_280 as hetong,ASM_C4_290 as instorecode, "
                    + "ASM_C4_300 as supplier,ASM_C4_320 as jingzhi,b3.bas_a1_40 as unit,ASM_C4_340 as stockCount, "
                    + "asm_c4_350 as memo, b4.BAS_A1_40 AS pandianState,ASM_C4_370 AS pandianTime, "
                    + "ASM_C4_380 AS pandianDescription,ASM_C4_390 as ruZhangState,ASM_C4_400 as startUseDate, "
                    + "ASM_C4_410 as useMonthlimit,ASM_C4_420 as purpuse,ASM_C4_430 as brand,ASM_C4_440 as factoryName, "
                    + "ASM_C4_450 as fullName,ASM_C4_460 as usedYear,ASM_C4_590  " 
                    + "  from asm_c4 "
                    + " left join bas_a1 b1 on b1.bas_a1_30=asm_c4_240 "
                    + " left join bas_a1 b2 on b2.bas_a1_30=asm_c4_260 "
                    + " left join bas_a1 b3 on b3.bas_a1_30=asm_c4_330 "
                    + " left join bas_a1 b4 on b4.bas_a1_30=asm_c4_360 "
                    + " where " + sqlWhere;
                    using (IDataReader reader = DataAccessor.ExecuteReader(sqlText))
                    {
                        while (reader.Read())
                        {
                            msAsset.assetCode = reader["code"].ToString();
                            msAsset.assetOriCode = reader["oldcode"].ToString();
                            msAsset.assetName = reader["name"].ToString();
                            msAsset.assetTypeCodeName = reader["typeName"].ToString();
                            msAsset.categoryName = reader["categoryName"].ToString();
                            msAsset.quantity = reader["counts"].ToString();
                            msAsset.useDeptName = reader["usedept"].ToString();
                            msAsset.useUserName = reader["useuser"].ToString();
                            msAsset.adminDeptName = reader["deptmanager"].ToString();
                            msAsset.serialNo = reader["shebeicode"].ToString();
                            msAsset.standard = reader["guige"].ToString();
                            msAsset.assetOriWorth = reader["unitworth"].ToString();
                            msAsset.addressName = reader["saveplace"].ToString();
                            msAsset.isPrintLable = reader["isprint"].ToString();
                            msAsset.buyDt = reader["yanshouDate"].ToString();
                            msAsset.isSignAsset = reader["isfrozen"].ToString();
                            msAsset.stockStateName = reader["state"].ToString();
                            msAsset.contract = reader["hetong"].ToString();
                            msAsset.inStoreNum = reader["instorecode"].ToString();
                            msAsset.supplierName = reader["supplier"].ToString();
                            msAsset.sourceValue = reader["jingzhi"].ToString();
                            msAsset.measureUnit = reader["unit"].ToString();
                            msAsset.hasStockCount = reader["stockCount"].ToString();
                            msAsset.meno = reader["memo"].ToString();
                            msAsset.assetPurpose = reader["purpuse"].ToString();
                            msAsset.factoryName = reader["factoryName"].ToString();
                            msAsset.brand = reader["brand"].ToString();
                            msAsset.userMonth = reader["useMonthlimit"].ToString();
                            msAsset.str590 = reader["ASM_C4_590"].ToString();
                        }
                    }

            return msAsset;
        }


        /// <summary>
        /// 操作成功返回合并批次ID,-1:失败
        /// </summary>
        /// <returns></returns>
        public MsResult DelBatch(string stockRecId, string unionBatchId)
        {
            // Result codes: unionBatchId on success, -999 for a missing argument, -1 when no link
            // matched and -990 on an exception.
            MsResult msResult = new MsResult();
            try
            {
                // Both ids are required. Without them no SQL runs.
                if (string.IsNullOrEmpty(stockRecId) || string.IsNullOrEmpty(unionBatchId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                // Removes only the ASM_R13 link that pairs this union batch with this batch. The
                // ASM_B8 batch row itself stays in place.
                string cmdText = "delete asm_r13 where asm_r13_10='" + SqlEscape(unionBatchId) + "' and asm_r13_20='" + SqlEscape(stockRecId) + "'";
                int result = DataAccessor.ExecuteNonQuery(cmdText);
                if (result > 0)
                {
                    //操作成功
                    msResult.resultNum = unionBatchId;
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    //失败
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception err)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = err.Message;
            }
            
            return msResult;
        }

        //检查此盘点批次是否已被合并，若未被合并则返回真
        public bool checkReBatch(string keyIds, string unionBatchId)
        {
            // Starts false but becomes true whenever count stays 0. That includes an empty keyIds,
            // where no query runs at all.
            bool result = false;
            int count = 0;
            if (!string.IsNullOrEmpty(keyIds))
            {
                // Counts how many of the comma-separated batch ids are already linked to
                // unionBatchId. Example: keyIds "3,5" with only 5 linked gives a count of 1, so
                // the method returns false.
                string cmdText = "select count(*) from asm_r13 where asm_r13_10='" + SqlEscape(unionBatchId) + "' and asm_r13_20 in(" + SqlInList(keyIds) + ")";
                // The reader is disposed in the finally block, so it is released even if Read or
                // int.Parse throws. Such an exception still reaches the caller.
                IDataReader dr = DataAccessor.ExecuteReader(cmdText);
                try
                {
                    if (dr.Read())
                    {
                        count = int.Parse(dr[0].ToString());
                    }
                }
                finally
                {
                    if (dr != null) dr.Dispose();
                }
            }
            if (count == 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Links to the union batch every id in keyIds that exists in ASM_B8, by inserting ASM_R13
        /// rows. Ids with no ASM_B8 row are dropped by the INSERT ... SELECT without any error.
        /// resultBool is true when at least one link was inserted.
        /// </summary>
        public MsResult AddNewBatchForUnion(string keyIds, string unionBatchId)
        {
            MsResult msRt = new MsResult();
            // resultBool stays false for an empty keyIds (which also sets no message), when
            // nothing was inserted, and when an exception is caught.
            msRt.resultBool = false;

            try
            {
                if (!string.IsNullOrEmpty(keyIds))
                {
                    // This INSERT does not look for existing links. checkReBatch is the method
                    // that reports whether any of these ids are already linked to unionBatchId.
                    string cmdText = "insert into asm_r13(asm_r13_10,asm_r13_20) select '" + SqlEscape(unionBatchId) + "',asm_b8_10 from asm_b8 where asm_b8_10 in(" + SqlInList(keyIds) + ")";
                    int result = DataAccessor.ExecuteNonQuery(cmdText);
                    if (result > 0)
                    {
                        //操作成功
                        msRt.resultBool = true;
                        msRt.resultMsg = "添加成功！";
                    }
                    else
                    {
                        //失败
                        
                        msRt.resultMsg = "添加失败！";
                    }
                }
            }
            catch (Exception err)
            {
                msRt.resultMsg = err.Message;
            }
            return msRt;
        }

        /// <summary>
        /// Lists the batches linked to unionBatchId through ASM_R13, sorted descending by
        /// ASM_B8_30, with the creator's name taken from V_USER. No data-right filter is applied.
        /// </summary>
        public List<MsStock> GetBatchListByUnion(string unionBatchId)
        {
            List<MsStock> msList = new List<MsStock>();
            // The left joins keep a link whose batch row or user row is missing. The missing
            // columns read as DBNull, and ToString turns them into empty strings.
            string sqlText = "select b.ASM_B8_10 as recId,b.ASM_B8_30 as stockCode,u1.username as stockUser,b.ASM_B8_50 as startDate," 
                + " b.ASM_B8_60 as stockMemo,b.ASM_B8_70 as endDate,u2.username as upLoadUser from asm_r13 left join asm_b8 b on ASM_R13_20=b.asm_b8_10 left join V_USER u1 on u1.userid=asm_b8_40 left join V_USER u2 on u2.userid=asm_b8_80 where asm_r13_10='" + SqlEscape(unionBatchId) +"' order by ASM_B8_30 desc";
            using (IDataReader reader = DataAccessor.ExecuteReader(sqlText))
                    {
                        while (reader.Read())
                        {
                            MsStock msStk = new MsStock();
                            msStk.recId= reader["recId"].ToString();
                            msStk.batchNumer = reader["stockCode"].ToString();
                            msStk.buildUserName = reader["stockUser"].ToString();
                            msStk.buildDt = reader["startDate"].ToString();
                            msStk.stockMemo = reader["stockMemo"].ToString();
                            msStk.batchEndDt = reader["endDate"].ToString();

                            msList.Add(msStk);
                            msStk = null;
                        }
                    }
            return msList;
        }

        /// <summary>
        /// Runs the same query as the overload above, narrowed by the logged-in user's data rights
        /// for msquery.menuId. msquery must not be null, and the session must hold LogUserInfo.
        /// </summary>
        public List<MsStock> GetBatchListByUnion(string unionBatchId, MsQuery msquery)
        {
            List<MsStock> msList = new List<MsStock>();
            string sqlText = "select b.ASM_B8_10 as recId,b.ASM_B8_30 as stockCode,u1.username as stockUser,b.ASM_B8_50 as startDate,"
                + " b.ASM_B8_60 as stockMemo,b.ASM_B8_70 as endDate,u2.username as upLoadUser from asm_r13 left join asm_b8 b on ASM_R13_20=b.asm_b8_10 left join V_USER u1 on u1.userid=asm_b8_40 left join V_USER u2 on u2.userid=asm_b8_80 where asm_r13_10='" + SqlEscape(unionBatchId) + "'";
            LoginUser logUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            SysRightInterface rightInfo = new SysRightInterface();
            // The returned string sets the filter. "admin" or the exact text "( (1 = 1) )" adds
            // nothing; any other text goes inside a subquery; null or empty limits the result to a
            // batch whose id is 0.
            string sqlSysRight = rightInfo.SysMenuDataRight(logUser, msquery.menuId, "1");
            string sqlSysRight1 = string.Empty;
            if (!string.IsNullOrEmpty(sqlSysRight))
            {
                if (sqlSysRight == "admin")
                {
                }
                else
                {
                    if (!sqlSysRight.Equals("( (1 = 1) )")) 
                    {
                        // Keeps only batches that have at least one ASM_C4 line whose ASM_C4_20 is
                        // the ASM_A1_10 of a row with ASM_A1_70=0 that meets the right condition.
                        // The right string must therefore be a condition over ASM_A1 columns.
                        sqlSysRight1 = sqlSysRight1 + " and ASM_B8_10 IN ( SELECT ASM_C4_10 FROM ASM_C4 "
                            + "WHERE ASM_C4_20 IN  (SELECT ASM_A1_10 FROM ASM_A1 WHERE ASM_A1_70=0 AND " + sqlSysRight + ")) ";
                    }
                }
            }
            else
            {
                sqlSysRight1 += " AND ASM_B8_10 = 0";
            }
            sqlText = sqlText + sqlSysRight1 + " order by ASM_B8_30 desc";
            using (IDataReader reader = DataAccessor.ExecuteReader(sqlText))
            {
                while (reader.Read())
                {
                    MsStock msStk = new MsStock();
                    msStk.recId = reader["recId"].ToString();
                    msStk.batchNumer = reader["stockCode"].ToString();
                    msStk.buildUserName = reader["stockUser"].ToString();
                    msStk.buildDt = reader["startDate"].ToString();
                    msStk.stockMemo = reader["stockMemo"].ToString();
                    msStk.batchEndDt = reader["endDate"].ToString();

                    msList.Add(msStk);
                    msStk = null;
                }
            }
            return msList;
        }

        /// <summary>
        /// Lists union batches from ASM_C3 with their creator's name, sorted descending by
        /// ASM_C3_20. The rows are filtered by an optional caller query text and by the user's data
        /// rights for msQuery.menuId.
        /// </summary>
        public List<MsUnionBatch> GetUnionBatchList(MsUnionBatch msUBatch, MsQuery msQuery)
        {
            List<MsUnionBatch> msUnionBatchList = new List<MsUnionBatch>();

            //数据过滤
            string sqlWhere = " 1=1 ";
            if (null != msUBatch)
            {
                String queryText = msUBatch.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    // queryText uses placeholders for column names; for example,
                    // "$$unionBatchId$$=12" becomes "ASM_C3_10=12". Both $$unionBatchName$$ and
                    // $$unionBatchDt$$ become ASM_C3_20. The result is appended to the WHERE
                    // clause as SQL without changes.
                    queryText = queryText.Replace("$$unionBatchId$$", "ASM_C3_10");
                    queryText = queryText.Replace("$$unionBatchName$$", "ASM_C3_20");
                    queryText = queryText.Replace("$$unionBatchDt$$", "ASM_C3_20");

                    sqlWhere = sqlWhere + " AND " + queryText;
                }
            }

            AssetSQL ast = new AssetSQL();

            LoginUser user = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            // A session without LogUserInfo leaves user null, and this line then throws
            // NullReferenceException.
            string deptId = user.DeptId;
            SysRightInterface rightInfo = new SysRightInterface();
            // This call passes "2" and the table name "ASM_C3", and the returned condition is
            // ANDed directly into the WHERE clause. "admin" adds nothing, and an empty result
            // keeps only a union batch whose id is 0.
            string sqlSysRight = rightInfo.SysMenuDataRight(user, msQuery.menuId, "2", "ASM_C3");
            if (!string.IsNullOrEmpty(sqlSysRight))
            {
                if (sqlSysRight == "admin")
                {
                }
                else
                {
                    
                    sqlWhere = sqlWhere + " and " + sqlSysRight;
                }
            }
            else
            {
                sqlWhere += " AND ASM_C3_10 = 0";
            }

            string selectCommandText = "select ASM_C3_10 as uBatchId,ASM_C3_20 as uBatchName,u.username as uBatchUserName,"
                + "ASM_C3_40 as uBatchMemo from asm_c3 left join V_USER u on u.userid=ASM_C3_30 where 1=1 and "+sqlWhere +" order by ASM_C3_20 desc";
            using (IDataReader reader = DataAccessor.ExecuteReader(selectCommandText))
            {
                while (reader.Read())
                {
                    MsUnionBatch msUnionBatch = new MsUnionBatch();

                    msUnionBatch.unionBatchId = reader["uBatchId"].ToString();
                    msUnionBatch.unionBatchName = reader["uBatchName"].ToString();
                    msUnionBatch.unionBatchUserName = reader["uBatchUserName"].ToString();
                    msUnionBatch.unionBatchMemo = reader["uBatchMemo"].ToString();

                    msUnionBatchList.Add(msUnionBatch);
                    msUnionBatch = null;
                }
            }
            user = null;
            return msUnionBatchList;
        }

        /// <summary>
        /// 如果资产部门变更，盘点计划生成的盘点任务的权限数据没有变更，所以执行此方法。
        /// </summary>
        /// <returns></returns>
        public bool UpdNewStockAllAssets()
        {
            // Handles every department id found in ASM_A1_100 of rows with ASM_A1_70=0. It gathers
            // that department's asset ids and passes them with a new ASM_B8 id to
            // UpdNewStockAssets; when that reports resultBool, addnewStock inserts the matching
            // ASM_B8 row. The method returns false at the first failed insert, leaving the
            // departments already done in place, and true otherwise. A department where
            // UpdNewStockAssets fails is skipped and does not change the result.
            StringBuilder appSql = new StringBuilder();
            List<string> cmdTextList = new List<string>();
            // The left join on SYS_A2 supplies the department name, and DISTINCT gives one row per
            // department id and name pair.
            appSql.Append("select distinct ASM_A1_100,SYS_A2_20 as depname");
            appSql.Append(" from ASM_A1 left join SYS_A2 on ASM_A1_100=SYS_A2_10 ");
            appSql.Append(" where  ASM_A1_100 is not null and ASM_A1_100!='' and ASM_A1_70=0");
            cmdTextList.Add(appSql.ToString());
            appSql.Clear();
             
            using (IDataReader reader = DataAccessor.ExecuteReader(cmdTextList[0]))
            {
                while (reader.Read())
                {
                    //当前部门名称(-为空)
                    string depName = reader["depname"].ToString();
                    //查询当前部门下的行权限资产
                    cmdTextList = new List<string>();
                    // The inner query is built from the outer reader's first column while that
                    // reader is still open. The data layer must therefore let a second reader run
                    // at the same time.
                    appSql.Append("select ASM_A1_10 from ASM_A1 where  ASM_A1_100='");
                    appSql.Append(reader[0].ToString()).Append("'").Append(" and ASM_A1_70=0");
                    cmdTextList.Add(appSql.ToString());
                    appSql.Clear();
                    string assetIds = "";
                    using (IDataReader reader1 = DataAccessor.ExecuteReader(cmdTextList[0]))
                    {
                        while (reader1.Read())
                        {
                            // Joins the ids with commas; for example, rows 4, 7 and 9 give
                            // "4,7,9". A department with no matching row gives an empty string.
                            assetIds += assetIds == "" ? reader1[0].ToString() : "," + reader1[0].ToString();
                        }
                    }

                    // This id is taken before anything is written. It is passed both to
                    // UpdNewStockAssets and to the ASM_B8 insert, so both refer to the same batch.
                    int curBatchId = DataUtils.GetMaxId("ASM_B8", "ASM_B8_10");

                    // 调整盘点批次表增加为每个部门生成盘点批次
                    MsResult result = UpdNewStockAssets(curBatchId.ToString(), assetIds);

                    //  为当前部门创建盘点批次
                    if (result.resultBool)
                    {
                        if (!addnewStock(curBatchId, assetIds, depName))
                        {
                            return false;
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Inserts the ASM_B8 row of a generated batch and returns true when the insert reports at
        /// least one row. The row holds the given id, a timestamp with hundredths of a second as
        /// ASM_B8_30, an empty ASM_B8_40, the current time as ASM_B8_50, the department name as
        /// ASM_B8_60, and the common columns from SessionExt.GetSysFieldSQL.
        /// </summary>
        private bool addnewStock(int batchId, string assetIds, string depname)
        {
            List<String> insertComList = new List<string>();
            StringBuilder appSql = new StringBuilder();
            List<string> cmdTextList = new List<string>();
            string[] strSynPubField = SessionExt.GetSysFieldSQL("ASM_B8");
            // GetBatchListByUnion shows ASM_B8_30 as stockCode and sorts on it descending. This
            // fixed-width format makes the text order follow time order.
            string yanzhengKey = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ff");
            appSql.Append("INSERT INTO ASM_B8 (ASM_B8_10,ASM_B8_30,ASM_B8_40,ASM_B8_50,ASM_B8_60,");
            // Element 0 of the system-field array goes into the column list and element 1 into the
            // VALUES list, so the two must match in count and order.
            appSql.Append(strSynPubField[0]).Append(" )");
            appSql.Append(" VALUES (  ");
            appSql.Append("'").Append(batchId.ToString()).Append("',");
            appSql.Append("'").Append(yanzhengKey).Append("',");
            appSql.Append("'").Append("',");
            appSql.Append("'").Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
            // ASM_B8_60 is read back as stockMemo, and UpdBatchInfo can later overwrite this
            // department name.
            appSql.Append("'").Append(depname.Replace("'", "''")).Append("',");
            appSql.Append(strSynPubField[1]).Append(")");


            cmdTextList.Add(appSql.ToString());
            appSql.Remove(0, appSql.ToString().Length);

            int rowCount = Callemex.Utils.DataAccessor.ExecuteNonQuery(cmdTextList);
            cmdTextList = null;
            appSql = null;
            if (rowCount > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates an ASM_C3 union batch and returns the new id on success, -1 when nothing was
        /// inserted and -990 on an exception. The row holds a new id from DataUtils.GetMaxId, the
        /// given name and memo, the session user's id and the common system columns. A null name or
        /// memo, or a missing session user, throws inside the try and so also ends as -990.
        /// </summary>
        public MsResult AddNewUnionBatch(MsUnionBatch msUBatch)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (msUBatch != null)
                {
                    LoginUser user = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                    string[] strSynPubField = SessionExt.GetSysFieldSQL("ASM_C3");
                    int maxId = DataUtils.GetMaxId("ASM_C3", "ASM_C3_10");
                    // user.UserId is written without quotes, so the database reads it as a numeric
                    // literal.
                    string cmdText = "insert into asm_c3(asm_c3_10,asm_c3_20,asm_c3_30,asm_c3_40,"+strSynPubField[0] +") values("+maxId+",'"+msUBatch.unionBatchName.Replace("'","''")+"',"+user.UserId +",'"+msUBatch.unionBatchMemo.Replace("'","''")+"',"+ strSynPubField[1]+")";
                    int result = DataAccessor.ExecuteNonQuery(cmdText);
                    if (result > 0)
                    {
                        //操作成功
                        msResult.resultNum = maxId.ToString();
                        msResult.resultMsg = "保存成功！";
                    }
                    else 
                    {
                        //失败
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception err)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = err.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Changes only the memo (ASM_C3_40) of the union batch; the name stays as it was created.
        /// Unlike AddNewUnionBatch, success is reported as "1" and not as the id.
        /// </summary>
        public MsResult UpdUnionBatch(MsUnionBatch msUBatch)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (msUBatch != null)
                {
                    string cmdText = "update asm_c3 set ASM_C3_40='" + msUBatch.unionBatchMemo.Replace("'","''") + "' where asm_c3_10='" + SqlEscape(msUBatch.unionBatchId) + "'";
                    int result = DataAccessor.ExecuteNonQuery(cmdText);
                    if (result > 0)
                    {
                        //操作成功
                        msResult.resultNum = "1";
                        msResult.resultMsg = "保存成功！";
                    }
                    else
                    {
                        //失败

                        msResult.resultNum = "-1";
                        msResult.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception err)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = err.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 执行批量盘点时检查资产是否可用，如果都不可用，则盘点失败
        /// </summary>
        /// <param name="astIds">资产ID集合</param>
        /// <param name="batchId">盘点批次ID</param>
        /// <returns>1：都可用，-1：都不可用</returns>
        public string CheckStockState(string astIds, string batchId)
        {
            // Reads ASM_C4_360, the column GetStockDetail shows as pandianState, for the listed
            // assets' lines in this batch. The first value equal to either listed code, or empty
            // (NULL reads as empty), ends the loop with -1, so a single such line is enough. No
            // matching line at all leaves "1".
            string result = "1";
            string sqlText = "select ASM_C4_360 from asm_C4 where ASM_C4_20 in(" + SqlInList(astIds) + ") and ASM_C4_10='" + SqlEscape(batchId) + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(sqlText))
            {
                while (reader.Read())
                {
                    string code = reader["ASM_C4_360"].ToString();
                    if (code == "009002" || code == "009003" || code == "")
                    {
                        result = "-1";
                        break;
                    }
                }
            }

            return result;
        }

        public string CheckStockBatchState(string BatchIds)
        {
            MsStock msStock = new MsStock();
            string result = "1";
            // Returns -1 as soon as one listed batch has a non-empty ASM_B8_70, the column read
            // elsewhere as endDate. It returns "1" when no listed batch has one or when no batch
            // matched.
            string sqlText = "select ASM_B8_70 from ASM_B8 where ASM_B8_10 in(" + SqlInList(BatchIds) + ")";
            using (IDataReader reader = DataAccessor.ExecuteReader(sqlText))
            {
                while (reader.Read())
                {
                    string endDate = reader["ASM_B8_70"].ToString();
                    if (!string.IsNullOrEmpty(endDate))
                    {
                        result = "-1";
                        break;
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
