/*
 * Handles stock-taking: batch headers in ASM_B8, per-batch asset snapshot rows in ASM_C4, union
 * batches in ASM_C3 and their links to batches in ASM_R13. Every method builds SQL text by
 * concatenation and runs it through DataAccessor. Id-like inputs first pass through SqlIds, which
 * throws unless each comma-separated element is an integer or a quoted word token, and free text
 * has its single quotes doubled. Writers report through MsResult (-1 when nothing was affected,
 * -990 with the exception message, -999 for missing arguments). Readers copy reader columns as
 * strings onto MsStock, MsBatchAsset or MsUnionBatch. In the bulk path, UpdNewStockAllAssets takes
 * a new batch id per department, copies that department's assets with UpdNewStockAssets and then
 * writes the header with addnewStock.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using System.Text;

using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.Utils;

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    public partial class StockASE : IStock
    {
        #region 我的库存盘点
        /// <summary>
        /// 修改批次
        /// </summary>
        public MsResult UpdBatchInfo(MsStock msStock)
        {
            // Sets the batch's user (ASM_B8_40) and memo (ASM_B8_60). A null msStock returns an
            // MsResult with none of its fields set here.
            MsResult msr = new MsResult();

            try
            {
                if (null != msStock)
                {
                    string strSql = string.Empty;

                    // stockUserId and batchId go through SqlIds, so a null or malformed value
                    // throws ArgumentException, which the catch turns into -990. A null memo
                    // becomes empty, and quotes are doubled, so O'Neil is stored from O''Neil.
                    strSql = @"update asm_b8 set ASM_B8_40=" + SqlIds(msStock.stockUserId) + ",ASM_B8_60='" + (msStock.stockMemo ?? string.Empty).Replace("'", "''")
                        + "' where ASM_B8_10=" + SqlIds(msStock.batchId);

                    // The return value is the affected row count; zero means no ASM_B8 row has
                    // that id.
                    int num = DataAccessor.ExecuteNonQuery(strSql);

                    if (num > 0)
                    {
                        // Success echoes the batch id as both int and string. Convert.ToInt32
                        // needs a single integer here, so "12" gives inum 12.
                        msr.inum = Convert.ToInt32(msStock.batchId);
                        msr.resultNum = msStock.batchId;
                        msr.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msr.inum = -1;
                        msr.resultNum = "-1";
                        msr.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including a SqlIds rejection, is returned as -990 with its
                // message instead of being rethrown.
                msr.inum = -990;
                msr.resultNum = "-990";
                msr.resultMsg = ex.Message;
            }

            return msr;
        }

        /// <summary>
        /// Checks an id list before it is spliced into SQL and returns the input unchanged. Each
        /// trimmed element must be an integer with an optional sign, or a single-quoted token whose
        /// inner characters are letters, digits, '-' or '_'. For example, "12, -3,'A_1'" passes,
        /// while "12,abc", "''" and "1;x" throw. Null throws. An empty string splits to one empty
        /// element, which fails the length test and throws.
        /// </summary>
        private static string SqlIds(string ids)
        {
            if (ids == null)
            {
                throw new ArgumentException("参数格式错误");
            }
            foreach (string part in ids.Split(','))
            {
                string s = part.Trim();
                long n;
                // AllowLeadingSign with the invariant culture accepts "+5" and "-5" but no
                // decimals or group separators. Values outside the long range fail this test and
                // fall through to the quoted-token check.
                if (long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out n))
                {
                    continue;
                }
                // A quoted token needs at least three characters, so the quotes enclose at least
                // one character.
                if (s.Length < 3 || s[0] != '\'' || s[s.Length - 1] != '\'')
                {
                    throw new ArgumentException("参数格式错误");
                }
                foreach (char c in s.Substring(1, s.Length - 2))
                {
                    if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c == '-' || c == '_'))
                    {
                        throw new ArgumentException("参数格式错误");
                    }
                }
            }
            // The original string is returned, not the trimmed parts, so spaces around elements
            // reach the SQL as they were.
            return ids;
        }

        /// <summary>
        /// Lists one batch's ASM_C4 snapshot rows, grouped so that rows with the same name,
        /// category, spec, unit, department and memo merge into one line. Original worth
        /// (ASM_C4_230), quantity (ASM_C4_100) and counted stock (ASM_C4_340) are summed within
        /// each group. msBthAst must be non-null because its members are read, and stockId must
        /// pass SqlIds. Nothing here catches, so exceptions reach the caller.
        /// </summary>
        public List<MsBatchAsset> GetStockInfo(MsBatchAsset msBthAst, string stockId)
        {

            DictionaryInterface dicInterface = new DictionaryInterface();
            SysRightInterface sre = new SysRightInterface();

            LoginUser msLoginUser = Common.MsLoginUser;

            // rightWhere is fixed to " 1=1 " here, so the data-right step below appends only "and
            // 1=1".
            string rightWhere = @" 1=1 ";
            // The clause starts with WHERE 1=1 so that every optional filter can begin with " and
            // ".
            string strSql = @" where 1=1 ";

            List<MsBatchAsset> lstBthAset = null;

            StringBuilder sb = new StringBuilder();

            sb.Append("select c.ASM_C4_10,c.ASM_C4_80,c.ASM_C4_50,c.ASM_C4_90,c.ASM_C4_200,b.BAS_A1_40,c.ASM_C4_120,sum(c.ASM_C4_230) as price ");
            sb.Append(",sum(c.ASM_C4_100) as allasset,sum(c.ASM_C4_340) as stork,c.ASM_C4_350  from ASM_C4 c ");
            sb.Append("left join BAS_A1 as b on c.ASM_C4_330=b.BAS_A1_30  ");

            #region ConditionTimp

            if (!string.IsNullOrEmpty(msBthAst.categoryId))
            {
                // A list such as "3,7" becomes "ASM_C4_310 in (3,7)".
                strSql += " and ASM_C4_310 in (" + SqlIds(msBthAst.categoryId) + ")";
            }

            if (!string.IsNullOrEmpty(msBthAst.useDeptId))
            {
                strSql += " and ASM_C4_110 in (" + SqlIds(msBthAst.useDeptId) + ")";
            }

            if (!string.IsNullOrEmpty(msBthAst.assetName))
            {
                // This is a contains match. Quotes are doubled, but % and _ typed by the user
                // still act as LIKE wildcards.
                strSql += " and ASM_C4_50 like '%" + msBthAst.assetName.Replace("'","''") + "%'";
            }

            #endregion

            //数据权限
            sb.Append(strSql);
            // The batch filter always follows the optional filters, so every result row belongs to
            // stockId.
            sb.Append(" and c.ASM_C4_10=").Append(SqlIds(stockId));

            if (!string.IsNullOrEmpty(rightWhere))
            {
                if (rightWhere == "admin")
                {
                }
                else
                {
                    sb.Append(" and ").Append(rightWhere);
                }
            }

            // The GROUP BY holds every non-aggregated select column, which SQL requires. It yields
            // one row per distinct combination within the batch.
            sb.Append(" group by ASM_C4_80,ASM_C4_50,ASM_C4_90,ASM_C4_10,ASM_C4_200,BAS_A1_40,ASM_C4_120,ASM_C4_350 ");

            using (IDataReader dataR = DataAccessor.ExecuteReader(sb.ToString()))
            {
                // The list is created only once the reader is open, so a batch with no rows
                // returns an empty list, not null.
                lstBthAset = new List<MsBatchAsset>();
                while (dataR.Read())
                {
                    MsBatchAsset msBthAset = new MsBatchAsset();

                    msBthAset.batchId = dataR["ASM_C4_10"].ToString();
                    msBthAset.assetName = dataR["ASM_C4_50"].ToString();
                    // SUM over only NULLs returns NULL, and DBNull.ToString gives "". Defaulting
                    // to "0" keeps the decimal conversion below from failing.
                    if(!string.IsNullOrEmpty(dataR["allasset"].ToString()))
                        msBthAset.quantity = dataR["allasset"].ToString();
                    else
                        msBthAset.quantity = "0";

                    msBthAset.assetOriWorth = dataR["price"].ToString();
                    msBthAset.category = dataR["ASM_C4_80"].ToString();
                    msBthAset.meno = dataR["ASM_C4_350"].ToString();
                    if (!string.IsNullOrEmpty(dataR["stork"].ToString()))
                        msBthAset.hasStockCount = dataR["stork"].ToString();
                    else
                        msBthAset.hasStockCount = "0";

                    msBthAset.useDeptName = dataR["ASM_C4_120"].ToString();
                    msBthAset.standard = dataR["ASM_C4_200"].ToString();
                    msBthAset.categoryName = dataR["ASM_C4_90"].ToString();
                    msBthAset.measureUnit = dataR["BAS_A1_40"].ToString();

                    //差异数量
                    decimal diffQuantity = Convert.ToDecimal(msBthAset.quantity) - Convert.ToDecimal(msBthAset.hasStockCount);
                    // The difference is summed quantity minus counted stock, e.g. 10 - 7 gives
                    // "3". It goes negative when more items were counted than recorded, and the
                    // conversion follows the current culture.
                    msBthAset.diffQuantity = diffQuantity.ToString();

                    lstBthAset.Add(msBthAset);
                }
            }

            return lstBthAset;
        }
        /// <summary>
        /// 盘点资产详情
        /// </summary>
        public MsBatchAsset GetStockDetail(MsBatchAsset msBthAst)
        {
            // The result object exists from the start, so when no row matches, an empty
            // MsBatchAsset is returned rather than null.
            MsBatchAsset mBthAst = new MsBatchAsset();

            // Each filter is optional. A null or empty msBthAst leaves just "1=1", which matches
            // every ASM_C4 row.
            string strCon = " 1=1 ";

            if (null != msBthAst)
            {
                if (!string.IsNullOrEmpty(msBthAst.assetId))
                {
                    // assetId and batchId are validated by SqlIds, which throws here because this
                    // method has no catch. assetCode is quote-escaped text.
                    strCon = strCon + " and ASM_C4_20=" + SqlIds(msBthAst.assetId);
                }
                if (!string.IsNullOrEmpty(msBthAst.assetCode))
                {
                    strCon = strCon + " and ASM_C4_30='" + msBthAst.assetCode.Replace("'", "''") + "' ";
                }
                if (!string.IsNullOrEmpty(msBthAst.batchId))
                {
                    strCon = strCon + " and ASM_C4_10=" + SqlIds(msBthAst.batchId);
                }
            }

            // BAS_A1 is joined three times (b1, b3, b4) to turn the codes in ASM_C4_240,
            // ASM_C4_330 and ASM_C4_360 into their BAS_A1_40 text. The nested parentheses group
            // the joins.
            string strSql = @"select ASM_C4_30 as code,ASM_C4_40 as oldcode,ASM_C4_50 as name,ASM_C4_70 as typeName,
                ASM_C4_90 as categoryName,ASM_C4_100 as counts,ASM_C4_120 as usedept,ASM_C4_140 as useuser, 
                ASM_C4_160 as state,ASM_C4_180 as deptmanager,ASM_C4_190 as shebeicode,ASM_C4_200 as guige, 
                ASM_C4_220 as saveplace,ASM_C4_230 as unitworth,ASM_C4_250 as yanshouDate,
                ASM_C4_260 as isfrozen,ASM_C4_270 as jiluState,ASM_C4_280 as hetong,ASM_C4_290 as instorecode,
                ASM_C4_300 as supplier,ASM_C4_320 as jingzhi,ASM_C4_340 as stockCount, 
                asm_c4_350 as pmemo, ASM_C4_370 AS pandianTime, 
                ASM_C4_380 AS pandianDescription,ASM_C4_390 as ruZhangState,ASM_C4_400 as startUseDate,
                ASM_C4_410 as useMonthlimit,ASM_C4_420 as purpuse,ASM_C4_430 as brand,ASM_C4_440 as factoryName,
                ASM_C4_450 as fullName,ASM_C4_460 as usedYear,ASM_C4_470 AS addModeName,ASM_C4_590, b1.bas_a1_40 as isprint,
                b3.bas_a1_40 as unit,b4.BAS_A1_40 AS pandianState  from (((asm_c4 
                left join bas_a1 b1 on b1.bas_a1_30=asm_c4.asm_c4_240) left join bas_a1 b3 on b3.bas_a1_30=asm_c4.asm_c4_330)
                 left join bas_a1 b4 on b4.bas_a1_30=asm_c4.asm_c4_360) where " + strCon;
            using (IDataReader idrReader = DataAccessor.ExecuteReader(strSql))
            {
                // Each row overwrites every field, so when several rows match, the last one read
                // wins.
                while (idrReader.Read())
                {
                    mBthAst.assetCode = idrReader["code"].ToString();
                    mBthAst.assetOriCode = idrReader["oldcode"].ToString();
                    mBthAst.assetName = idrReader["name"].ToString();
                    mBthAst.assetTypeCodeName = idrReader["typeName"].ToString();
                    mBthAst.categoryName = idrReader["categoryName"].ToString();
                    mBthAst.quantity = idrReader["counts"].ToString();
                    mBthAst.useDeptName = idrReader["usedept"].ToString();
                    mBthAst.useUserName = idrReader["useuser"].ToString();
                    mBthAst.adminDeptName = idrReader["deptmanager"].ToString();
                    mBthAst.serialNo = idrReader["shebeicode"].ToString();
                    mBthAst.standard = idrReader["guige"].ToString();
                    mBthAst.assetOriWorth = idrReader["unitworth"].ToString();
                    mBthAst.addressName = idrReader["saveplace"].ToString();
                    mBthAst.isPrintLable = idrReader["isprint"].ToString();
                    mBthAst.buyDt = idrReader["yanshouDate"].ToString();
                    mBthAst.isSignAsset = idrReader["isfrozen"].ToString();
                    mBthAst.stockStateName = idrReader["state"].ToString();
                    mBthAst.contract = idrReader["hetong"].ToString();
                    mBthAst.inStoreNum = idrReader["instorecode"].ToString();
                    mBthAst.supplierName = idrReader["supplier"].ToString();
                    mBthAst.sourceValue = idrReader["jingzhi"].ToString();
                    mBthAst.measureUnit = idrReader["unit"].ToString();
                    mBthAst.hasStockCount = idrReader["stockCount"].ToString();
                    mBthAst.meno = idrReader["pmemo"].ToString();
                    mBthAst.assetPurpose = idrReader["purpuse"].ToString();
                    mBthAst.factoryName = idrReader["factoryName"].ToString();
                    mBthAst.brand = idrReader["brand"].ToString();
                    mBthAst.userMonth = idrReader["useMonthlimit"].ToString();
                    mBthAst.str590 = idrReader["ASM_C4_590"].ToString();
                    mBthAst.addModeName = idrReader["addModeName"].ToString();
                }
            }
            return mBthAst;
        }

        /// <summary>
        /// 删除盘点资产
        /// </summary>
        public MsResult DelBatch(string stockRecId, string unionBatchId)
        {
            // Removes one link between a union batch and a stock batch from ASM_R13. If either
            // argument is empty, -999 is returned before any database call.
            MsResult msr = new MsResult();

            try
            {
                if (string.IsNullOrEmpty(stockRecId)
                    || string.IsNullOrEmpty(unionBatchId))
                {
                    msr.resultNum = "-999";
                    msr.resultMsg = "操作失败:缺少必要参数!";
                    return msr;
                }
                // For example, unionBatchId "5" and stockRecId "12" give "delete asm_r13 where
                // asm_r13_10=5 and asm_r13_20=12".
                string strSql = @"delete asm_r13 where asm_r13_10=" + SqlIds(unionBatchId) + " and asm_r13_20=" + SqlIds(stockRecId);

                int num = DataAccessor.ExecuteNonQuery(strSql);

                if (num > 0)
                {
                    // On success, resultNum carries the union batch id rather than a row count.
                    msr.resultNum = unionBatchId;
                    msr.resultMsg = "删除成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msr.resultNum = "-990";
                msr.resultMsg = ex.Message;
            }

            return msr;
        }

        /// <summary>
        /// 逻辑检查
        /// </summary>
        public bool checkReBatch(string keyIds, string unionBatchId)
        {
            // Returns true when none of the ids in keyIds is already linked to unionBatchId in
            // ASM_R13, so a caller can avoid duplicate links. An empty keyIds skips the query,
            // leaving num at 0 and the result true.
            bool rs = false;
            int num = 0;
            if (!string.IsNullOrEmpty(keyIds))
            {
                // SqlIds runs outside any try block, so malformed ids throw to the caller.
                unionBatchId = SqlIds(unionBatchId);
                keyIds = SqlIds(keyIds);
                string sql = @"select count(*) from asm_r13 where asm_r13_10=" + unionBatchId + 
                    " and asm_r13_20 in(" + keyIds + ")";

                using (IDataReader dataR = DataAccessor.ExecuteReader(sql))
                {
                    if (dataR.Read())
                    {
                        // count(*) is read back as text and parsed. It is the number of requested
                        // ids already linked.
                        num = int.Parse(dataR[0].ToString());

                    }
                }
            }

            if (num == 0)
            {
                rs = true;
            }

            return rs;
        }

        /// <summary>
        /// 保存合并批次
        /// </summary>
        public MsResult AddNewBatchForUnion(string keyIds, string unionBatchId)
        {
            // Links stock batches to a union batch by inserting one ASM_R13 row per id in keyIds
            // that exists in ASM_B8. resultBool stays false for an empty keyIds, a zero row count
            // or an exception.
            MsResult msr = new MsResult();
            msr.resultBool = false;

            try
            {
                if (!string.IsNullOrEmpty(keyIds))
                {
                    // This is an INSERT...SELECT with the union id as a constant column, so keyIds
                    // "3,4", both present in ASM_B8, adds two rows. Ids missing from ASM_B8 add
                    // nothing, and duplicates are not checked here.
                    string strSql = @"insert into asm_r13(asm_r13_10,asm_r13_20) select " + SqlIds(unionBatchId) + ",asm_b8_10 from asm_b8 where asm_b8_10 in(" + SqlIds(keyIds) + ")";

                    int num = DataAccessor.ExecuteNonQuery(strSql);

                    if (num > 0)
                    {
                        msr.resultBool = true;
                        msr.resultMsg = "添加成功！";
                    }
                    else
                    {
                        msr.resultMsg = "添加失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                msr.resultMsg = ex.Message;
            }

            return msr;
        }

        /// <summary>
        /// 查询所有合并批次
        /// </summary>
        public List<MsStock> GetBatchListByUnion(string unionBatchId)
        {
            // Lists the stock batches linked to a union batch, highest batch code (ASM_B8_30)
            // first. The left join means a link whose batch row is gone still yields an entry with
            // empty fields.
            List<MsStock> lstBatch = new List<MsStock>();
            // This is validated before the query and throws on malformed input, since the method
            // has no catch.
            unionBatchId = SqlIds(unionBatchId);

            string strSql = @"select b.ASM_B8_10 as recId,b.ASM_B8_30 as stockCode,u1.username as stockUser, 
                b.ASM_B8_50 as startDate,  b.ASM_B8_60 as stockMemo,b.ASM_B8_70 as endDate,u2.username as upLoadUser
                from asm_r13 left join asm_b8 b on ASM_R13_20=b.asm_b8_10
                left join V_USER u1 on u1.userid=asm_b8_40 left join V_USER u2 on u2.userid=asm_b8_80
                where asm_r13_10=" + unionBatchId + " order by ASM_B8_30 desc";

            using (IDataReader dataR = DataAccessor.ExecuteReader(strSql))
            {
                while (dataR.Read())
                {
                    MsStock msq = new MsStock();

                    // The user and date columns come from V_USER and ASM_B8 as text. A missing
                    // user gives an empty name.
                    msq.recId = dataR["recId"].ToString();
                    msq.batchNumer = dataR["stockCode"].ToString();
                    msq.buildUserName = dataR["stockUser"].ToString();
                    msq.buildDt = dataR["startDate"].ToString();
                    msq.stockMemo = dataR["stockMemo"].ToString();
                    msq.batchEndDt = dataR["endDate"].ToString();
                    lstBatch.Add(msq);

                    msq = null;
                }
            }

            return lstBatch;
        }

        /// <summary>
        /// 查询合并批次数据
        /// </summary>
        public List<MsStock> GetBatchListByUnion(string unionBatchId, MsQuery msquery)
        {
            // Runs the same query and mapping as the single-argument overload.
            List<MsStock> lstBatch = new List<MsStock>();
            unionBatchId = SqlIds(unionBatchId);

            string strSql = @"select b.ASM_B8_10 as recId,b.ASM_B8_30 as stockCode,u1.username as stockUser, 
                b.ASM_B8_50 as startDate,  b.ASM_B8_60 as stockMemo,b.ASM_B8_70 as endDate,u2.username as upLoadUser
                from asm_r13 left join asm_b8 b on ASM_R13_20=b.asm_b8_10 
                left join V_USER u1 on u1.userid=asm_b8_40 left join V_USER u2 on u2.userid=asm_b8_80
                where asm_r13_10=" + unionBatchId + " order by ASM_B8_30 desc";

            using (IDataReader dataR = DataAccessor.ExecuteReader(strSql))
            {
                while (dataR.Read())
                {
                    MsStock msq = new MsStock();

                    msq.recId = dataR["recId"].ToString();
                    msq.batchNumer = dataR["stockCode"].ToString();
                    msq.buildUserName = dataR["stockUser"].ToString();
                    msq.buildDt = dataR["startDate"].ToString();
                    msq.stockMemo = dataR["stockMemo"].ToString();
                    msq.batchEndDt = dataR["endDate"].ToString();
                    lstBatch.Add(msq);

                    msq = null;
                }
            }

            return lstBatch;
        }
        /// <summary>
        /// 我的合并批次
        /// </summary>
        public List<MsUnionBatch> GetUnionBatchList(MsUnionBatch msUBatch, MsQuery msQuery)
        {
            // Lists union batches from ASM_C3 with the creator's name, filtered by a
            // caller-supplied condition and by the user's data rights. The results are sorted by
            // name, descending.
            List<MsUnionBatch> lstBatch = new List<MsUnionBatch>();

            string con = " 1=1 ";

            //查询条件
            if (null != msUBatch)
            {
                string condition = msUBatch.queryText;

                if (!string.IsNullOrEmpty(condition))
                {
                    // queryText is a SQL fragment with $$...$$ placeholders that become column
                    // names. Both unionBatchName and unionBatchDt map to ASM_C3_20, so
                    // "$$unionBatchName$$ like '%a%'" becomes "ASM_C3_20 like '%a%'". The fragment
                    // is appended unchanged apart from that.
                    condition = condition.Replace("$$unionBatchId$$", "ASM_C3_10");

                    condition = condition.Replace("$$unionBatchName$$", "ASM_C3_20");

                    condition = condition.Replace("$$unionBatchDt$$", "ASM_C3_20");

                    con = con + " AND " + condition;
                }
            }


            AssetSQL aset = new AssetSQL();

            // Common.MsLoginUser must be non-null, since its DeptId and other members are read.
            LoginUser loginUser = Common.MsLoginUser;

            // 数据权限
            string deptId = loginUser.DeptId;

            //角色类型
            SysRightInterface sri = new SysRightInterface();

            // msQuery must be non-null. A result of "admin" adds no restriction, and any other
            // non-empty result is appended as a predicate. An empty result adds ASM_C3_10 = 0,
            // which limits the list to a union batch with id 0.
            string rightWhere = sri.SysMenuDataRight(loginUser, msQuery.menuId, "1", "ASM_C3");
            if (!string.IsNullOrEmpty(rightWhere))
            {
                if (rightWhere == "admin")
                {
                }
                else
                {
                    con = con + " and " + rightWhere;
                }
            }
            else
            {
                con += " AND ASM_C3_10 = 0";
            }

            // con already starts with "1=1", so the full clause reads "where 1=1 and 1=1 ...".
            // This is harmless.
            string strSql = @"select ASM_C3_10 as uBatchId,ASM_C3_20 as uBatchName,u.username as uBatchUserName,ASM_C3_40 as uBatchMemo from asm_c3 left join V_USER u on u.userid=ASM_C3_30
                            where 1=1 and " + con + " order by ASM_C3_20 desc";

            using (IDataReader dataR = DataAccessor.ExecuteReader(strSql))
            {
                while (dataR.Read())
                {
                    MsUnionBatch mcb = new MsUnionBatch();

                    mcb.unionBatchId = dataR["uBatchId"].ToString();
                    mcb.unionBatchName = dataR["uBatchName"].ToString();
                    mcb.unionBatchUserName = dataR["uBatchUserName"].ToString();
                    mcb.unionBatchMemo = dataR["uBatchMemo"].ToString();
                    lstBatch.Add(mcb);

                    mcb = null;
                }
            }
            loginUser = null;

            return lstBatch;
        }
        /// <summary>
        /// 将所有有数据有部门的资产，增加新库存
        /// </summary>
        public bool UpdNewStockAllAssets()
        {
            //有数据有部门的资产的部门
            StringBuilder sb = new StringBuilder();

            // For each department that owns assets with ASM_A1_70=0, collects its asset ids,
            // copies them into a new batch and writes that batch's header. The department name is
            // stored as the batch memo. It returns false at the first header insert that affects
            // no rows; earlier departments stay committed. Departments whose asset copy fails are
            // skipped silently.
            List<string> lstsql = new List<string>();

            // The left join keeps departments missing from SYS_A2, and their name comes back
            // empty.
            sb.Append("select distinct ASM_A1_100,SYS_A2_20 as depname");//部门  orgName
            sb.Append(" from ASM_A1 left join SYS_A2 on ASM_A1_100=SYS_A2_10 ");
            sb.Append(" where  ASM_A1_100 is not null and ASM_A1_100!='' and ASM_A1_70=0");
            lstsql.Add(sb.ToString());
            sb.Clear();

            using (IDataReader dataR = DataAccessor.ExecuteReader(lstsql[0]))
            {
                while (dataR.Read())
                {
                    string depname = dataR["depname"].ToString();

                    //根据部门返回资产ID
                    lstsql = new List<string>();
                    sb.Append("select ASM_A1_10 from ASM_A1 where  ASM_A1_100='");
                    // dataR[0] is the department id (ASM_A1_100), placed inside a quoted string
                    // literal.
                    sb.Append(dataR[0].ToString()).Append("'").Append(" and ASM_A1_70=0");
                    lstsql.Add(sb.ToString());
                    sb.Clear();
                    string assetIds = "";
                    using (IDataReader assetReader = DataAccessor.ExecuteReader(lstsql[0]))
                    {
                        while (assetReader.Read())
                        {
                            // This builds a plain comma list, e.g. "101,102,103".
                            // UpdNewStockAssets validates it with SqlIds, and any rejection there
                            // ends as resultBool false.
                            assetIds += assetIds == "" ? assetReader[0].ToString() : "," + assetReader[0].ToString();
                        }
                    }

                    // The same id becomes ASM_C4_10 on the copied rows and ASM_B8_10 on the
                    // header. The assets are written first and the header second.
                    int newBatchId = DataUtils.GetMaxId("ASM_B8", "ASM_B8_10");
                    MsResult msr = UpdNewStockAssets(newBatchId.ToString(), assetIds);
                    // The header is written only after the asset copy reports success, so a
                    // department with no copied rows gets no batch.
                    if (msr.resultBool)
                    {
                        if (!addnewStock(newBatchId, assetIds,depname))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 创建新库存
        /// </summary>
        private bool addnewStock(int batchId, string assetIds,string depname)
        {
            // Inserts an ASM_B8 header: id, a timestamp-based batch code, an empty user
            // (ASM_B8_40), the start time (ASM_B8_50) and the department name as memo (ASM_B8_60).
            // GetSysFieldSQL supplies extra columns in [0] and their values in [1]. The method
            // returns true when at least one row was inserted.
            List<string> strSqlList = new List<string>();

            StringBuilder strSql = new StringBuilder();

            //增加盘点批次
            List<string> lAdd = new List<string>();

            string[] sysFieldSql = Callemex.Interface.SessionExt.GetSysFieldSQL("ASM_B8");

            // The batch code is the current local time to hundredths of a second, in yyyy-MM-dd
            // HH:mm:ss.ff format.
            string logStockCode = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ff");

            strSql.Append("INSERT INTO ASM_B8 (ASM_B8_10,ASM_B8_30,ASM_B8_40,ASM_B8_50,ASM_B8_60,");
            strSql.Append(sysFieldSql[0]).Append(" )");
            strSql.Append(" VALUES (  ");
            // batchId is written as a quoted literal, even though it is an int.
            strSql.Append("'").Append(batchId.ToString()).Append("',");//盘点ID
            strSql.Append("'").Append(logStockCode).Append("',");//盘点批次号
            strSql.Append("'").Append("',");
            strSql.Append("'").Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
            strSql.Append("'").Append(depname.Replace("'", "''")).Append("',");
            strSql.Append(sysFieldSql[1]).Append(")");

            // The statement goes through the list overload of ExecuteNonQuery, whose affected-row
            // total decides the result.
            strSqlList.Add(strSql.ToString()); strSql.Remove(0, strSql.ToString().Length);

            int rowCount = DataAccessor.ExecuteNonQuery(strSqlList);
            strSqlList = null; strSql = null;
            if (rowCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 保存新的合并批次
        /// </summary>
        public MsResult AddNewUnionBatch(MsUnionBatch msUBatch)
        {
            // Creates an ASM_C3 union batch holding the new id, name, creator's user id, memo and
            // system fields, and returns the new id in resultNum. A null msUBatch returns a blank
            // MsResult. A null name or memo makes Replace throw, which is reported as -990.
            MsResult msr = new MsResult();
            try
            {
                if (null != msUBatch)
                {
                    LoginUser loginUser = Common.MsLoginUser;

                    string[] sysFieldSql = Callemex.Interface.SessionExt.GetSysFieldSQL("ASM_C3");
                    int num = DataUtils.GetMaxId("ASM_C3", "ASM_C3_10");

                    // loginUser.UserId is concatenated without quotes, so it must be numeric text
                    // for the SQL to parse.
                    string strSql = @"insert into asm_c3(asm_c3_10,asm_c3_20,asm_c3_30,asm_c3_40," +
                                            sysFieldSql[0] + ") values(" + num + ",'" + msUBatch.unionBatchName.Replace("'", "''")
                                            + "'," + loginUser.UserId + ",'" + msUBatch.unionBatchMemo.Replace("'", "''") + "'," + sysFieldSql[1] + ")";

                    int iNum = DataAccessor.ExecuteNonQuery(strSql);

                    if (iNum > 0)
                    {
                        msr.resultNum = num.ToString();
                        msr.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msr.resultNum = "-1";
                        msr.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                msr.resultNum = "-990";
                msr.resultMsg = ex.Message;
            }

            return msr;
        }
        /// <summary>
        /// 修改合并批次
        /// </summary>
        public MsResult UpdUnionBatch(MsUnionBatch msUBatch)
        {
            // Changes only the memo (ASM_C3_40) of the union batch whose id passes SqlIds. The
            // name stays as it was. A null memo throws and is reported as -990.
            MsResult msr = new MsResult();
            try
            {
                if (null != msUBatch)
                {
                    string strSql = @"update asm_c3 set ASM_C3_40='" + msUBatch.unionBatchMemo.Replace("'", "''")
                        + "' where asm_c3_10=" + SqlIds(msUBatch.unionBatchId);

                    int iNum = DataAccessor.ExecuteNonQuery(strSql);

                    if (iNum > 0)
                    {
                        // Success sets resultNum to "1" rather than to the union batch id.
                        msr.resultNum = "1";
                        msr.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msr.resultNum = "-1";
                        msr.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                msr.resultNum = "-990";
                msr.resultMsg = ex.Message;
            }

            return msr;
        }
        /// <summary>
        /// 检查资产状态
        /// </summary>
        public string CheckStockState(string  astIds, string batchId)
        {
            // Returns "1" unless some ASM_R8 row for the given assets in this batch has a state in
            // ASM_R8_30 equal to one of the two listed codes, or empty; then it returns "-1". When
            // no rows match at all, the result is "1".
            string state = "1";

            string sql = @"select ASM_R8_30 from asm_r8 where ASM_R8_10 in(" + SqlIds(astIds) + ") and ASM_R8_20=" + SqlIds(batchId);
            using (IDataReader idrReader = DataAccessor.ExecuteReader(sql))
            {
                while (idrReader.Read())
                {
                    string stockState = idrReader["ASM_R8_30"].ToString();

                    // A NULL state comes back as "" through DBNull.ToString, so it also counts.
                    // The first such row ends the loop.
                    if (stockState == "009002" || stockState == "009003" || stockState == "")
                    {
                        state = "-1";
                        break;
                    }
                }
            }
            return state;
        }

        /// <summary>
        /// 验证是否结束
        /// </summary>
        public string CheckStockBatchState(string BatchIds)
        {
            // Returns the codes of the given batches that already have an end date (ASM_B8_70),
            // bracketed and joined by "、", e.g. "[B1]、[B3]". An empty string means none of the
            // batches found has ended.
            MsStock stock = new MsStock();
            string str = string.Empty;

            string strSql = @"select ASM_B8_30,ASM_B8_70 from ASM_B8 where ASM_B8_10 in(" + SqlIds(BatchIds) + ")";

            using (IDataReader idrReader = DataAccessor.ExecuteReader(strSql))
            {
                StringBuilder sb = new StringBuilder();
                while (idrReader.Read())
                {
                    string endDt = idrReader["ASM_B8_70"].ToString();
                    string batchCode = idrReader["ASM_B8_30"].ToString();

                    if (!string.IsNullOrEmpty(endDt))
                    {
                        // Only items after the first get a "、" prefix, so the list never begins
                        // with a separator.
                        sb.Append(string.IsNullOrEmpty(sb.ToString()) ? "[" + batchCode + "]" : "、[" + batchCode + "]");
                    }
                }
                idrReader.Close();
                str = sb.ToString().Trim(new char[] { '、' });
            }

            return str;
        }


        /// <summary>
        /// 我的库存增加资产
        /// </summary>
        public MsResult UpdNewStockAssets(string batchId, string assetIds)
        {
            // Copies the ASM_A1 rows for assetIds into ASM_C4 under batchId. Names are looked up
            // from the dictionary tables and the stock state is set to a fixed code. An empty
            // assetIds or batchId returns resultBool false with no message.
            MsResult msr = new MsResult();
            msr.resultBool = false;

            if (string.IsNullOrEmpty(assetIds))
            {
                return msr;
            }

            if (string.IsNullOrEmpty(batchId))
            {
                return msr;
            }

            try
            {
                List<string> strSqlList = new List<string>();

                StringBuilder strSql = new StringBuilder();

                string[] sysFieldSql = Callemex.Interface.SessionExt.GetSysFieldSQL("ASM_C4");

                // Validation happens inside the try block, so a rejection ends up as the exception
                // message in resultMsg.
                batchId = SqlIds(batchId);
                assetIds = SqlIds(assetIds);

                //判断增加的资产是否在本库存里
                int num = -1;
                // Counts how many of the given assets are already in this batch. num starts at -1,
                // so an unread count also blocks the insert.
                string sql = @"select count(*) from asm_c4 where asm_c4_10=" + batchId + " and asm_c4_20 in (" + assetIds + ")";
                using (IDataReader idrReader = DataAccessor.ExecuteReader(sql))
                {
                    if (idrReader.Read())
                    {
                        num = int.Parse(idrReader[0].ToString());
                    }
                }

                // The insert runs only when none of the assets is in the batch yet. A list that
                // overlaps the batch even by one asset inserts nothing.
                if (num == 0)
                {
                    // The ASM_C4 column list and the SELECT list match by position: ASM_C4_20
                    // takes ASM_A1_10, ASM_C4_330 takes the unit, and ASM_C4_360 takes the fixed
                    // state code. A column added to one list must go in the same place in the
                    // other. ASM_C4_340 and ASM_C4_350 are not filled here.
                    strSql.Append(@" INSERT INTO ASM_C4 (ASM_C4_10,ASM_C4_20,ASM_C4_30,ASM_C4_40,ASM_C4_50, ASM_C4_60,ASM_C4_70,ASM_C4_80,ASM_C4_90,ASM_C4_100,ASM_C4_110,ASM_C4_120, ASM_C4_130,ASM_C4_140,ASM_C4_150,ASM_C4_160,ASM_C4_170,ASM_C4_180,ASM_C4_190, ASM_C4_200,ASM_C4_210,ASM_C4_220,ASM_C4_230,ASM_C4_240,ASM_C4_250,ASM_C4_260, ASM_C4_270,ASM_C4_280,ASM_C4_290,ASM_C4_300,ASM_C4_310,ASM_C4_320,ASM_C4_330,  ASM_C4_360,ASM_C4_470,ASM_C4_590, " + sysFieldSql[0] + ")  SELECT " + batchId + ", ASM_A1.ASM_A1_10 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,  ASM_A1.ASM_A1_30 AS ASSETOLDCODE,ASM_A1.ASM_A1_50 AS ASSETNAME,  ASM_A1.ASM_A1_60 AS ASSETTYPE,F.BAS_A1_40 AS ASSETTYPENAME,  S.DIC_A4_30 AS ASSETCATECODE,S.DIC_A4_40 AS ASSETCATENAME,ASM_A1.ASM_A1_90 AS AMOUNT,  ASM_A1.ASM_A1_100 AS USEDEPTID,I.DEPTNAME AS USEDEPTNAME,  ASM_A1.ASM_A1_110 AS USEUSERID,H.USERNAME AS USEUSERNAME,ASM_A1.ASM_A1_120 AS ASSETSTATUS,G.BAS_A1_40 AS ASSETSTATUSNAME,  ASM_A1.ASM_A1_160 AS ADMINDEPTID,K.DEPTNAME AS ADMINDEPTNAME,ASM_A1.ASM_A1_220 AS SERIALNO,ASM_A1.ASM_A1_210 AS MODELNO,  ASM_A1.ASM_A1_260 AS ADDRESSID,L.DIC_A5_40 AS ADDRESSNAME,ASM_A1.ASM_A1_270 AS ORIWORTH,  ASM_A1.ASM_A1_320 AS DIC2,ASM_A1.ASM_A1_290 AS DRAWDT, ASM_A1.ASM_A1_330 AS DIC3,ASM_A1.ASM_A1_660 AS RECORD,ASM_A1.ASM_A1_580 AS CONTRACTCODE, ASM_A1.ASM_A1_590 AS STORAGECODE,P.PVD_A1_20 AS SUPPLYUNITS,  ASM_A1.ASM_A1_80 AS ASSETCATEID,ASM_A1.ASM_A1_800 AS PUREWORTH,ASM_A1.ASM_A1_250 AS UNIT,  '009001' AS STOCKSTATE,B.BAS_A1_40 AS ADDMODENAME,ASM_A1.ASM_A1_590 AS str9, " + sysFieldSql[1] + " FROM ASM_A1  LEFT JOIN BAS_A1 F ON ASM_A1_60=F.BAS_A1_30 LEFT JOIN BAS_A1 G ON ASM_A1_120=G.BAS_A1_30 LEFT JOIN BAS_A1 B ON ASM_A1_170=B.BAS_A1_30  LEFT JOIN DIC_A4 S ON ASM_A1_80=S.DIC_A4_10 LEFT JOIN DIC_A5 L ON ASM_A1_260=L.DIC_A5_10  LEFT JOIN V_USER H ON ASM_A1_110=H.USERID LEFT JOIN V_DEPT I ON ASM_A1_100=I.DEPTID  LEFT JOIN V_DEPT K ON ASM_A1_160=K.DEPTID LEFT JOIN PVD_A1 P ON ASM_A1_300=P.PVD_A1_10  where asm_a1_10 in(" + assetIds + ")");

                    strSqlList.Add(strSql.ToString());


                    // One row is inserted per matching ASM_A1 id. Ids not found in ASM_A1 add
                    // nothing, and if none match, the count is 0 and resultBool stays false.
                    int rnum = DataAccessor.ExecuteNonQuery(strSqlList);
                    if (rnum > 0)
                    {
                        msr.resultBool = true;
                        msr.resultMsg = "增加盘点资产成功！";
                    }
                    else
                    {
                        msr.resultMsg = "插入重复资产，增加盘点资产失败!";
                    }
                }
                else
                {
                    msr.resultMsg = "不存在这个盘点批次！";
                }
            }
            catch (Exception ex)
            {
                msr.resultMsg = ex.Message;

            }
            return msr;
        }

        #endregion

    }
}
