/*
 * Reads and writes asset borrow and return records by building SQL text and running it through
 * DataAccessor: borrow headers in ASM_B3, one ASM_R3 link row per borrowed asset, return batches
 * in ASM_B7, and asset rows in ASM_A1. A borrow save inserts the header and its links and may
 * change the assets. A return save inserts a batch, stamps its key into ASM_R3_30 of the returned
 * links, and sets ASM_B3_70 to '1' once no link of that borrow still holds 0 there. Readers fill
 * the initRetInfoTable schema, MsBorrow/MsRet objects, subquery text or report DataSets. Writers
 * answer with a key, or with a -1, -990 or -999 code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Asm.Message;
using System.DirectoryServices;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产借还管理ASE
    /// </summary>
    public class BorrowASE : IBorrow
    {
        #region 借用相关
        /// <summary>
        /// 保存借用信息
        /// </summary>
        /// <param name="msBor"></param>
        /// <returns></returns>
        public MsResult SaveBorrowInfo(MsBorrow msBor)
        {
            MsResult msResult = new MsResult();
            // A null argument never reaches the private savers. The result carries -999 and the
            // missing-parameter message, so callers can tell a bad call apart from a database
            // failure (-990) or a write that changed nothing (-1).
            if (null == msBor)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // An empty borRecId means a new borrow, so saveBorrow inserts it and allocates its
            // key. Any non-empty id goes to updateBorrow, which rewrites the existing ASM_B3 row
            // whose ASM_B3_10 equals that id, so the id must be an existing numeric key.
            if (string.IsNullOrEmpty(msBor.borRecId))
            {
                msResult = saveBorrow(msBor);
            }
            else
            {
                msResult = updateBorrow(msBor);
            }

            return msResult;
        }

        /// <summary>
        /// 获取借用信息列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetBorrowInfoList(MsQuery msQuery, string pageSign)
        {
            // msQuery.queryText is a WHERE fragment written with $$name$$ placeholders. Each known
            // placeholder is swapped for its ASM_B3 column, e.g. "$$borUserId$$=7" becomes
            // "ASM_B3_30=7". Placeholders not listed here stay in the text unchanged and reach the
            // database as written.
            string queryString = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryString))
            {
                queryString = queryString.Replace("$$borUserId$$", "ASM_B3_30");//借用人
                queryString = queryString.Replace("$$borDeptId$$", "ASM_B3_20");//借用部门
                queryString = queryString.Replace("$$borDt$$", "ASM_B3_40");//借用时间
                queryString = queryString.Replace("$$borState$$", "ASM_B3_100");//借用状态
            }
            // pageSign is compared after ToUpper, so "borSearch" and "BORSEARCH" both list every
            // borrow. Any other page gets " AND ASM_B3_70<>'1' " appended after the caller's
            // condition and sees only borrows not yet flagged fully returned. The caller's
            // fragment must therefore be a complete condition that the AND can follow.
            queryString += pageSign.ToUpper() != "BORSEARCH" ? " AND ASM_B3_70<>'1' " : "";
            DataSet returnDataSet = new DataSet();
            DataTable retTable = new DataTable();
            // The output schema is built before any row is created, because retTable.NewRow below
            // needs the columns. The table is returned inside the DataSet even when the query
            // finds nothing, so callers always get exactly one table.
            initRetInfoTable(ref retTable);

            StringBuilder builder = new StringBuilder();

            // DISTINCT collapses the duplicates that the ASM_R3 and ASM_A1 joins produce: a borrow
            // linked to three assets would otherwise come back three times. The asset joins exist
            // so the caller's condition can filter on asset columns through alias S. Each LEFT
            // JOIN closes one of the parentheses opened after FROM, so adding a join needs one
            // more opening parenthesis there.
            builder.Append(" SELECT distinct ASM_B3.* ,B.BAS_A1_40 AS borStateName, ");
            builder.Append(" U.SYS_A1_40 AS borUser,D.SYS_A2_20 AS borDept,JU.SYS_A1_40 AS jbUser,JD.SYS_A2_20 AS jbDept ");
            builder.Append(" FROM (((((((ASM_B3 ");
            builder.Append(" LEFT JOIN ASM_R3 ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20) ");
            builder.Append(" LEFT JOIN ASM_A1 S ON ASM_R3.ASM_R3_10 = S.ASM_A1_10) ");
            builder.Append(" LEFT JOIN BAS_A1 B ON ASM_B3.ASM_B3_100=B.BAS_A1_30)");
            builder.Append(" LEFT JOIN SYS_A1 U ON ASM_B3.ASM_B3_30=U.SYS_A1_10)");
            builder.Append(" LEFT JOIN SYS_A2 D ON ASM_B3.ASM_B3_20=D.SYS_A2_10)");
            builder.Append(" LEFT JOIN SYS_A1 JU ON ASM_B3.ASM_B3_190=JU.SYS_A1_10)");
            builder.Append(" LEFT JOIN SYS_A2 JD ON ASM_B3.ASM_B3_200=JD.SYS_A2_10)");
            builder.Append(" WHERE ");
            builder.Append(queryString);
            // Sorted descending on ASM_B3_90, the column where the save methods store the
            // generated borrow code.
            builder.Append(" order by ASM_B3_90 desc");

            DataSet ds = DataAccessor.ExecuteDataSet(builder.ToString());

            // Each source row is copied field by field into the fixed schema. Every value goes
            // through ToString, so a database null becomes an empty string rather than DBNull in
            // the output.
            if (ds.Tables.Count > 0)
            {
                DataTable sourceTable = ds.Tables[0];
                DataRow sourceRow, newRow;
                int count = sourceTable.Rows.Count;

                string borRecId = "", retSign = "", retCount = "";
                for (int i = 0; i < count; i++)
                {
                    sourceRow = sourceTable.Rows[i];
                    newRow = retTable.NewRow();
                    borRecId = sourceRow["ASM_B3_10"].ToString();
                    newRow["borRecId"] = borRecId;
                    retSign = sourceRow["ASM_B3_70"].ToString();
                    newRow["retSign"] = retSign;
                    newRow["borDeptId"] = sourceRow["ASM_B3_20"].ToString();
                    newRow["borUserId"] = sourceRow["ASM_B3_30"].ToString();
                    newRow["borDeptName"] = sourceRow["borDept"].ToString();
                    newRow["borUserName"] = sourceRow["borUser"].ToString();
                    newRow["borDt"] = sourceRow["ASM_B3_40"].ToString();
                    newRow["borReason"] = sourceRow["ASM_B3_50"].ToString();
                    newRow["borMemo"] = sourceRow["ASM_B3_60"].ToString();
                    newRow["borCode"] = sourceRow["ASM_B3_90"].ToString();
                    // retCount costs one extra COUNT query per row through getRetCount, and the
                    // description is derived from it by getRetSignDesc. For example, ASM_B3_70 =
                    // '0' with two ASM_B7 rows for this borrow gives 未全部归还.
                    retCount = getRetCount(borRecId);
                    newRow["retCount"] = retCount;
                    newRow["retSignDesc"] = getRetSignDesc(retCount, retSign);
                    newRow["operatorUserId"] = sourceRow["ASM_B3_190"].ToString();
                    newRow["operatorDeptId"] = sourceRow["ASM_B3_200"].ToString();
                    newRow["returnDate"] = sourceRow["ASM_B3_110"].ToString();
                    newRow["borState"] = sourceRow["ASM_B3_100"].ToString();
                    newRow["borStateName"] = sourceRow["borStateName"].ToString();
                    newRow["confirmTime"] = sourceRow["ASM_B3_180"].ToString();
                    retTable.Rows.Add(newRow);
                }
            }
            // The DataSet wraps a table that is never attached anywhere else, so adding it needs
            // no Copy.
            returnDataSet.Tables.Add(retTable);

            return returnDataSet;
        }

        /// <summary>
        /// 根据借用单号 得到资产id
        /// </summary>
        /// <param name="borRecId">借用单号</param>
        /// <param name="isAll">是否全部包含:true-所有 false-未全部归还</param>
        /// <returns></returns>
        public string GetBorAstIds(string borRecId, string borFlag, bool isAll)
        {
            string astIds = "";
            try
            {
                string sql = string.Empty;
                // An empty id returns the empty list before any SQL is built.
                if (string.IsNullOrEmpty(borRecId))
                    return astIds;
                // borFlag "R330" selects links by ASM_R3_30, the column where the return savers
                // stamp their batch key, instead of by ASM_R3_20, the borrow key. In that case the
                // borRecId argument is matched as a return-batch key. Either value is placed
                // unquoted, so it must be numeric text.
                if (borFlag == "R330")
                {
                    //点击归还按钮 传值是R330 借用建档页面归还
                    sql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_30=" + borRecId;
                }
                else
                {
                    //列表页归还
                    sql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_20=" + borRecId;
                }
                // With isAll false, only links whose ASM_R3_30 is 0 or null remain, i.e. assets
                // not yet stamped with a return batch. All borrow savers insert every link with 0
                // there.
                if (!isAll)
                    sql += " AND (ASM_R3_30=0 OR ASM_R3_30 IS null)";


                string tempAstId = "";
                using (IDataReader read = DataAccessor.ExecuteReader(sql))
                {
                    // Ids are joined with commas in reader order, e.g. rows 12 and 15 give
                    // "12,15"; no rows gives the empty string. The result fits directly inside an
                    // IN (...) clause elsewhere.
                    while (read.Read())
                    {
                        tempAstId = read["ASTID"].ToString();
                        astIds += string.IsNullOrEmpty(astIds) ? tempAstId : "," + tempAstId;
                    }
                }

                return astIds;
            }
            catch (Exception ex)
            {
                // Any exception, from the query or from the reader, propagates to the caller;
                // nothing is caught silently here.
                throw ex;
            }
        }
        #endregion

        #region 归还相关
        /// <summary>
        /// 保存归还信息
        /// </summary>
        /// <param name="msRet"></param>
        /// <returns></returns>
        public MsResult SaveRetInfo(MsRet msRet)
        {
            MsResult msResult = new MsResult();
            // Same guard as SaveBorrowInfo. A non-null MsRet always goes to saveRetInfo, which
            // inserts a new ASM_B7 row each time.
            if (null == msRet)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            msResult = saveRetInfo(msRet);

            return msResult;
        }

        /// <summary>
        /// 得到归还批次信息
        /// </summary>
        /// <param name="borRecId"></param>
        /// <returns></returns>
        public List<MsRet> GetRetInfoList(string borRecId)
        {
            List<MsRet> msRetList = new List<MsRet>();

            // Lists every return batch whose ASM_B7_20 equals borRecId, with the returner's name
            // joined from SYS_A1 on ASM_B7_30. borRecId is placed unquoted, so it must be numeric
            // text. An id with no batches returns an empty list, never null.
            string strSql = "SELECT *,U.SYS_A1_40 AS retUserName FROM (ASM_B7  LEFT JOIN SYS_A1 U ON ASM_B7.ASM_B7_30=U.SYS_A1_10) WHERE ASM_B7_20=" + borRecId;
            MsRet msRet;
            using (IDataReader read = DataAccessor.ExecuteReader(strSql))
            {
                while (read.Read())
                {
                    msRet = new MsRet();
                    // ASM_B7_70 is where the return savers store the code generated by CreateCode,
                    // exposed here as retCode.
                    msRet.retRecId = read["ASM_B7_10"].ToString();
                    msRet.borRecId = read["ASM_B7_20"].ToString();
                    msRet.retUserId = read["ASM_B7_30"].ToString();
                    msRet.retDt = read["ASM_B7_40"].ToString();
                    msRet.retMemo = read["ASM_B7_50"].ToString();
                    msRet.retCode = read["ASM_B7_70"].ToString();
                    msRet.retUserName = read["retUserName"].ToString();
                    msRetList.Add(msRet);
                    // Clearing the local only drops this reference; the list keeps the object just
                    // added.
                    msRet = null;
                }
            }
            return msRetList;
        }

        /// <summary>
        /// 根据归还批次 得到不同次归还的资产id
        /// </summary>
        /// <param name="retRecId"></param>
        /// <returns></returns>
        public string GetRetAstIds(string retRecId)
        {
            string astIds = "";
            // An empty batch key returns the empty list without a query.
            if (string.IsNullOrEmpty(retRecId))
                return astIds;

            // Lists the assets stamped with this return batch, i.e. links whose ASM_R3_30 equals
            // retRecId. Unlike GetBorAstIds, the key is compared as quoted text.
            string sql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_30='" + retRecId + "'";

            string tempAstId = "";
            using (IDataReader read = DataAccessor.ExecuteReader(sql))
            {
                while (read.Read())
                {
                    tempAstId = read["ASTID"].ToString();
                    // Same comma join as GetBorAstIds, e.g. "3,9".
                    astIds += string.IsNullOrEmpty(astIds) ? tempAstId : "," + tempAstId;
                }
            }
            return astIds;
        }
        #endregion

        #region 工作流相关
        /// <summary>
        /// 借用更新工作流ID
        /// </summary>
        /// <param name="borrowId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string borrowId, String workFlowId)
        {
            MsResult returnDT = new MsResult();
            try
            {
                StringBuilder sqlBuilder = new StringBuilder();
                // Writes workFlowId into ASM_B3_80 of the borrow whose ASM_B3_10 is borrowId.
                // GetBorrowInfoByBorRecId later reads that column as currWfmId, and
                // DeleteBorrowByFlowId finds borrows by it. Both values are embedded in quotes.
                sqlBuilder.Append("UPDATE ASM_B3 SET ASM_B3_80 = '" + workFlowId + "' WHERE ASM_B3_10='" + borrowId + "'");
                int count = DataAccessor.ExecuteNonQuery(sqlBuilder.ToString());
                // Success is judged by the affected-row count. A borrow id that matches nothing
                // yields -1, and on success resultNum echoes borrowId.
                if (count > 0)
                {
                    returnDT.resultNum = borrowId.ToString();
                    returnDT.resultMsg = "保存成功！";
                }
                else
                {
                    returnDT.resultNum = "-1";
                    returnDT.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                // An exception becomes -990 with its message, so this method reports database
                // errors through the result rather than by throwing.
                returnDT.resultNum = "-990";
                returnDT.resultMsg = ex.Message;
            }
            return returnDT;
        }

        /// <summary>
        /// 根据ID得到借用单对象
        /// </summary>
        /// <param name="borrowId">借用ID</param>
        /// <returns>借用单对象</returns>
        public MsBorrow GetBorrowInfoById(string borrowId)
        {
            MsBorrow msBorrow = new MsBorrow();
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT distinct ASM_B3.*,A.SYS_A2_20 AS borDeptName,B.SYS_A1_40 AS borUserName ");
            // The INNER JOIN to ASM_R3 means a borrow with no linked assets matches nothing, and
            // the method returns a new MsBorrow with every field left at its default. The ASM_R3
            // columns are not selected, so DISTINCT reduces a borrow with several links to one
            // row.
            sqlBuilder.Append(" FROM ASM_B3 INNER JOIN ASM_R3 ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20 ");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 A ON ASM_B3_20 = A.SYS_A2_10 ");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 B ON ASM_B3_30 = B.SYS_A1_10 ");
            // borrowId is appended unquoted, so it must be numeric text.
            sqlBuilder.Append(" WHERE ASM_B3_10=").Append(borrowId);
            using (IDataReader reader = DataAccessor.ExecuteReader(sqlBuilder.ToString()))
            {
                // If several rows did come back, each would overwrite the same fields; the object
                // holds the last one read.
                while (reader.Read())
                {
                    msBorrow.borRecId = reader["ASM_B3_10"].ToString();
                    msBorrow.borDeptId = reader["ASM_B3_20"].ToString();
                    msBorrow.borUserId = reader["ASM_B3_30"].ToString();
                    msBorrow.borDt = reader["ASM_B3_40"].ToString();
                    msBorrow.borReason = reader["ASM_B3_50"].ToString();
                    msBorrow.borMemo = reader["ASM_B3_60"].ToString();
                    msBorrow.retSign = reader["ASM_B3_70"].ToString();
                    msBorrow.currWfmId = reader["ASM_B3_80"].ToString();
                    msBorrow.borrowCode = reader["ASM_B3_90"].ToString();
                    msBorrow.borDeptName = reader["borDeptName"].ToString();
                    msBorrow.borUserName = reader["borUserName"].ToString();
                }
            }
            return msBorrow;
        }
        #endregion

        /// <summary>
        /// 保存借用信息
        /// </summary>
        /// <param name="msBor"></param>
        /// <returns></returns>
        private MsResult saveBorrow(MsBorrow msBor)
        {
            // The login user from Callemex.Utils.Common supplies the id written into ASM_B3_210 at
            // insert.
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            MsResult retResult = new MsResult();

            try
            {
                List<string> sqlList = new List<string>();
                StringBuilder sqlBuilder = new StringBuilder();
                string updateSql = "";
                int borrowId = 0;

                //得到资产表的系统级字段并赋值
                string[] sqlArrayForSys = SessionExt.GetSysFieldSQL("ASM_B3");
                // One timestamp from DateLib is taken up front and written into ASM_B3_180, so the
                // stored time is the moment the statements were built, not when they ran.
                string strCurrentDt = DateLib.GetSysCurDateTime(FormatType.second);

                //借用回归单号
                Callemex.Interface.CommonCodeInterface asBase = new CommonCodeInterface();
                string borrowCode = string.Empty;
                // The borrow code comes from CommonCodeInterface and is requested before any SQL
                // runs. It lands in ASM_B3_90, the column that the list query sorts on.
                XElement element = asBase.CreateCode("052011");
                borrowCode = asBase.ParseCode(element);
                // string150 is overwritten with AssetBLL().GetCurrentAccountDate() before the
                // insert, so any value the caller put there is discarded.
                msBor.string150 = new AssetBLL().GetCurrentAccountDate();
                // The column list and the values below must stay in the same order: 27 named
                // columns, then the system columns from sqlArrayForSys[0], matched one to one by
                // the values and sqlArrayForSys[1]. Adding a column means adding its value at the
                // same position.
                sqlBuilder.Append("INSERT INTO ASM_B3 ( ASM_B3_10,ASM_B3_20,ASM_B3_30,ASM_B3_40,ASM_B3_50,ASM_B3_60,");
                sqlBuilder.Append(" ASM_B3_70,ASM_B3_80,ASM_B3_90,");
                sqlBuilder.Append(" ASM_B3_100,ASM_B3_180,ASM_B3_210,ASM_B3_260,ASM_B3_270,");
                sqlBuilder.Append(" ASM_B3_110,ASM_B3_120,ASM_B3_130,");
                sqlBuilder.Append(" ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_190,ASM_B3_200,");
                sqlBuilder.Append(" ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,");
                // GetSysFieldSQL must return two comma-separated lists, [0] of column names and
                // [1] of matching values. Neither may start with a comma, because each is appended
                // right after a trailing comma.
                sqlBuilder.Append(sqlArrayForSys[0]);
                sqlBuilder.Append(" )");
                sqlBuilder.Append(" VALUES (  ");

                // The new key comes from DataUtils.GetMaxId on ASM_B3_10 before anything is
                // written. The same number is used in every ASM_R3 insert below, so the header and
                // its links share it.
                borrowId = DataUtils.GetMaxId("ASM_B3", "ASM_B3_10");

                sqlBuilder.Append(borrowId.ToString()).Append(",");
                sqlBuilder.Append(msBor.borDeptId).Append(",");
                sqlBuilder.Append(msBor.borUserId).Append(",");
                // Text fields are wrapped in quotes with single quotes doubled, e.g. it's becomes
                // 'it''s'. borDeptId and borUserId above go in unquoted, so they must hold digits.
                // A null text field throws at Replace inside the try and comes back as -990 with
                // the exception message.
                sqlBuilder.Append("'").Append(msBor.borDt.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.borReason.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.borMemo.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.retSign.Replace("'", "''")).Append("',");
                // '-1' goes into ASM_B3_80, the workflow column that UpdateAuditStatus fills
                // later; GetBorrowInfoByBorRecId treats -1 as no workflow. The generated code
                // follows in ASM_B3_90.
                sqlBuilder.Append("'-1','").Append(borrowCode);
                sqlBuilder.Append("',");
                // ASM_B3_100 starts at 0 here; updateBorrow and ConfirmBorrow later replace it.
                sqlBuilder.Append("0 ,");
                // ASM_B3_180 and ASM_B3_210 start with the insert time and the login user.
                // ConfirmBorrow and updateBorrow's isCheck "2" branch overwrite this same pair,
                // and the readers expose them as confirmTime and confirmUser.
                sqlBuilder.Append("'").Append(strCurrentDt).Append("',");
                sqlBuilder.Append(loginUser.UserId).Append(",");
                // ASM_B3_260 and ASM_B3_270 stay null at insert. updateBorrow's isCheck "1" branch
                // fills them with the modifying user and time.
                sqlBuilder.Append("null,");
                sqlBuilder.Append("null,");
                sqlBuilder.Append("'").Append(msBor.string110.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.string120.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.string130.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.string140.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.string150.Replace("'", "''")).Append("',");  //当前账套年月
                sqlBuilder.Append("'").Append(msBor.string160.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.string170.Replace("'", "''")).Append("',");

                // Empty numeric fields default to 0, so these unquoted slots always receive a
                // value, e.g. int190 = "" writes 0. A non-empty value is written as is and must be
                // numeric.
                sqlBuilder.Append(string.IsNullOrEmpty(msBor.int190) ? "0" : msBor.int190).Append(",");
                sqlBuilder.Append(string.IsNullOrEmpty(msBor.int200) ? "0" : msBor.int200).Append(",");
                sqlBuilder.Append(string.IsNullOrEmpty(msBor.int220) ? "0" : msBor.int220).Append(",");
                sqlBuilder.Append(string.IsNullOrEmpty(msBor.int230) ? "0" : msBor.int230).Append(",");
                sqlBuilder.Append("'").Append(msBor.category240.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.category250.Replace("'", "''")).Append("',");
                // The matching system values close the VALUES list; their count must equal the
                // columns added by sqlArrayForSys[0].
                sqlBuilder.Append(sqlArrayForSys[1]);
                sqlBuilder.Append(")");
                sqlList.Add(sqlBuilder.ToString());
                // Remove(0, Length) empties the builder so that it can be reused for each link
                // statement.
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);



                //更新资产数据
                MsBorrowRel msBorrowRel = msBor.borRel;
                // assetIds is a comma-separated id list such as "3,9". It is used whole inside IN
                // (...) clauses and split for the per-asset inserts.
                string assetIds = (null != msBorrowRel) ? msBorrowRel.assetIds : "";


                string strOutDeptId = string.Empty;
                string strOutUserId = string.Empty;
                string tempAstId = string.Empty;

                // One lookup fetches ASM_A1_100 and ASM_A1_110 for all listed assets. Each asset's
                // row is then found in memory with DataTable.Select, avoiding a query per asset.
                DataSet deptUserInfo = new AssetBLL().GetAssetDeptUserById(assetIds);

                string[] astArray = assetIds.Split(',');
                int count = astArray.Length;
                for (int i = 0; i < count; i++)
                {
                    tempAstId = astArray[i];

                    if (deptUserInfo != null && deptUserInfo.Tables.Count > 0)
                    {
                        // The id is placed unquoted in a DataTable filter expression, so each id
                        // must be numeric. When no row matches, strOutDeptId and strOutUserId keep
                        // the values they already hold.
                        DataRow[] rows = deptUserInfo.Tables[0].Select(" ASM_A1_10=" + tempAstId);
                        if (rows.Length > 0)
                        {
                            strOutDeptId = rows[0]["ASM_A1_100"].ToString();
                            strOutUserId = rows[0]["ASM_A1_110"].ToString();
                        }
                    }

                    // Each link row records the asset in ASM_R3_10 and this borrow in ASM_R3_20.
                    // It stores 0 in ASM_R3_30, the value the return savers look for when deciding
                    // whether any asset is still out. The asset's ASM_A1_100 and ASM_A1_110 are
                    // copied into ASM_R3_40 and ASM_R3_50, which the reports show as the lending
                    // dept and person.
                    sqlBuilder.Append("INSERT INTO ASM_R3 (ASM_R3_10,ASM_R3_20,ASM_R3_30,ASM_R3_40,ASM_R3_50) VALUES (");
                    sqlBuilder.Append(tempAstId).Append(",");
                    sqlBuilder.Append(borrowId.ToString()).Append(",");
                    sqlBuilder.Append("0,");
                    // An empty dept or user becomes SQL null rather than an empty unquoted slot.
                    sqlBuilder.Append(string.IsNullOrEmpty(strOutDeptId) ? "null" : strOutDeptId).Append(",");
                    sqlBuilder.Append(string.IsNullOrEmpty(strOutUserId) ? "null" : strOutUserId).Append(")");
                    sqlList.Add(sqlBuilder.ToString());
                    sqlBuilder.Remove(0, sqlBuilder.ToString().Length);
                }

                // isCheck selects how ASM_A1 changes. "1" only sets ASM_A1_370 to '051001'. "2"
                // also saves ASM_A1_120 into ASM_A1_130 and sets new codes. Any other value leaves
                // ASM_A1 untouched. isCheck must not be null, since Equals is called on it.
                if (msBor.isCheck.Equals("1"))
                {
                    updateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sqlList.Add(updateSql);
                }
                else if (msBor.isCheck.Equals("2"))
                {
                    if (!string.IsNullOrEmpty(assetIds)) {
                      // Copying ASM_A1_120 into ASM_A1_130 keeps the prior value. The return
                      // savers later clear ASM_A1_130 when they set ASM_A1_120 back, and
                      // updateBorrow treats an empty ASM_A1_130 as the sign that this copy has not
                      // yet been made.
                      updateSql = "UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001003',ASM_A1_370='051000' " +
              "WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sqlList.Add(updateSql);
                    }
                }

                // The header, then the links, then the asset update go to one ExecuteNonQuery
                // call. Any positive total counts as success, and the new key is returned in both
                // inum and resultNum.
                int num = DataAccessor.ExecuteNonQuery(sqlList);
                if (num > 0)
                {
                    retResult.resultBool = true;
                    retResult.inum = borrowId;
                    retResult.resultNum = borrowId.ToString();
                    retResult.resultMsg = "保存成功！";
                }
                else
                {
                    retResult.resultBool = false;
                    retResult.inum = -1;
                    retResult.resultNum = "-1";
                    retResult.resultMsg = "保存失败！";
                }

                // The locals are released only after the result has been filled; the result does
                // not depend on them.
                msBorrowRel = null;
                sqlBuilder = null;
                sqlList = null;
            }
            catch (Exception ex)
            {
                // Any exception, including a null text field reaching Replace, yields -990 and the
                // exception message instead of propagating.
                retResult.resultBool = false;
                retResult.inum = -990;
                retResult.resultNum = "-990";
                retResult.resultMsg = ex.Message;
            }


            return retResult;
        }

        /// <summary>
        /// 设置返回的借用列表信息
        /// </summary>
        /// <param name="dTable"></param>
        private void initRetInfoTable(ref DataTable dTable)
        {
            // Nineteen string columns form the shared shape of the lists from GetBorrowInfoList,
            // getAstBorInfo and GetAstBorrowInfo. Each caller fills only some of them and leaves
            // the rest DBNull. Callers index these columns by name, so renaming one breaks every
            // reader of those tables.
            dTable.Columns.Add("borRecId", typeof(string));
            dTable.Columns.Add("retCount", typeof(string));
            dTable.Columns.Add("retSign", typeof(string));
            dTable.Columns.Add("borDeptId", typeof(string));
            dTable.Columns.Add("borUserId", typeof(string));
            dTable.Columns.Add("borDeptName", typeof(string));
            dTable.Columns.Add("borUserName", typeof(string));
            dTable.Columns.Add("borDt", typeof(string));
            dTable.Columns.Add("borReason", typeof(string));
            dTable.Columns.Add("borMemo", typeof(string));
            dTable.Columns.Add("borCode", typeof(string));
            dTable.Columns.Add("retSignDesc", typeof(string));
            dTable.Columns.Add("operatorUserId", typeof(string));
            dTable.Columns.Add("operatorDeptId", typeof(string));
            dTable.Columns.Add("returnDate", typeof(string));
            dTable.Columns.Add("borState", typeof(string));
            dTable.Columns.Add("borStateName", typeof(string));
            dTable.Columns.Add("confirmTime", typeof(string));
            dTable.Columns.Add("currWfmId", typeof(string));
        }

        /// <summary>
        /// 得到归还标志的显示语句
        /// </summary>
        /// <param name="retCount"></param>
        /// <param name="retSign"></param>
        /// <returns></returns>
        private string getRetSignDesc(string retCount, string retSign)
        {
            // retSign '1' wins regardless of the count. Otherwise a positive count gives 未全部归还 and
            // zero gives 未归还; e.g. retSign "0" with retCount "3" gives 未全部归还. retCount must parse
            // as an integer, and getRetCount supplies either "0" or a COUNT result.
            string retDesc = "未归还";
            if (retSign == "1")
            {
                retDesc = "已归还";
            }
            else if (int.Parse(retCount) > 0)
                retDesc = "未全部归还";
            else
                retDesc = "未归还";

            return retDesc;
        }

        /// <summary>
        /// 保存归还信息
        /// </summary>
        /// <param name="msRet"></param>
        /// <returns></returns>
        private MsResult saveRetInfo(MsRet msRet)
        {
            // The login user is written twice into the batch, into ASM_B7_170 and into ASM_B7_240.
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            MsResult retResult = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                StringBuilder sqlBuilder = new StringBuilder();
                string updateSql = "";

                //得到资产表的系统级字段并赋值
                string[] sqlArrayForSys = SessionExt.GetSysFieldSQL("ASM_B7");

                //归还单号
                Callemex.Interface.CommonCodeInterface asBase = new CommonCodeInterface();
                string borrowCode = string.Empty;
                XElement element = asBase.CreateCode("052012");
                borrowCode = asBase.ParseCode(element);
                // As in saveBorrow, string150 is replaced by the current account date from
                // AssetBLL, so the caller's value is ignored.
                msRet.string150 = new AssetBLL().GetCurrentAccountDate();
                int retId = 0;
                // borRecId becomes ASM_B7_20, which ties the batch to its borrow. It is also used
                // unquoted in the link and completion queries, so it must be numeric text.
                string borrowId = msRet.borRecId;
                string strCurrentDt = DateLib.GetSysCurDateTime(FormatType.second);

                // 25 named columns followed by the system columns. The values below follow this
                // exact order, so a new column must be added at the same position on both sides.
                sqlBuilder.Append(" INSERT INTO ASM_B7 (ASM_B7_10,ASM_B7_20,ASM_B7_30,ASM_B7_40,ASM_B7_50,ASM_B7_60,");
                sqlBuilder.Append(" ASM_B7_70,ASM_B7_80,ASM_B7_90,ASM_B7_100,ASM_B7_110,ASM_B7_120,ASM_B7_130,ASM_B7_140,");
                sqlBuilder.Append(" ASM_B7_150,ASM_B7_160,ASM_B7_170,ASM_B7_180,ASM_B7_190,ASM_B7_200,ASM_B7_210,");
                sqlBuilder.Append(" ASM_B7_220,ASM_B7_230,ASM_B7_240,ASM_B7_250,");
                // The same two-list contract with GetSysFieldSQL as in saveBorrow: column names
                // here, values at the end, with no leading commas.
                sqlBuilder.Append(sqlArrayForSys[0]);
                sqlBuilder.Append(" )");
                sqlBuilder.Append(" VALUES (  ");

                // The batch key is taken before anything is written. It is reused to stamp
                // ASM_R3_30, and it is returned on success.
                retId = DataUtils.GetMaxId("ASM_B7", "ASM_B7_10");

                sqlBuilder.Append(retId.ToString()).Append(",");
                // retUserId goes into ASM_B7_30, the column the readers join to SYS_A1 for the
                // returner's name, and is unquoted, so it must be numeric.
                sqlBuilder.Append(borrowId).Append(",");
                sqlBuilder.Append(msRet.retUserId).Append(",");
                sqlBuilder.Append("'").Append(msRet.retDt).Append("',");
                sqlBuilder.Append("'").Append(msRet.retMemo.Replace("'", "''")).Append("',");
                // ASM_B7_60 is written as 0 here; the web return savers write a department id into
                // the same column.
                sqlBuilder.Append("0,");
                sqlBuilder.Append("'").Append(borrowCode);
                sqlBuilder.Append("',");
                // borretState fills ASM_B7_80 as quoted text. Like the string fields after it, a
                // null value throws at Replace and ends in -990.
                sqlBuilder.Append("'").Append(msRet.borretState.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string90.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string100.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string110.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string120.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string130.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string140.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string150.Replace("'", "''")).Append("',");//当前账套年月

                // ASM_B7_160 and ASM_B7_170 get the save time and the login user. ASM_B7_240 and
                // ASM_B7_250 get the same pair further down, and the return report shows the
                // second pair as modifier and modify time.
                sqlBuilder.Append("'").Append(strCurrentDt).Append("',");
                sqlBuilder.Append(loginUser.UserId).Append(",");


                // Empty numeric fields become 0 so the unquoted slots are never blank, e.g. int180
                // = "" writes 0.
                string int180 = string.IsNullOrEmpty(msRet.int180) ? "0" : msRet.int180;
                string int190 = string.IsNullOrEmpty(msRet.int190) ? "0" : msRet.int190;
                string int200 = string.IsNullOrEmpty(msRet.int200) ? "0" : msRet.int200;
                string int210 = string.IsNullOrEmpty(msRet.int210) ? "0" : msRet.int210;
                sqlBuilder.Append(int180).Append(",");
                sqlBuilder.Append(int190).Append(",");
                sqlBuilder.Append(int200).Append(",");
                sqlBuilder.Append(int210).Append(",");

                sqlBuilder.Append("'").Append(msRet.category220.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.category230.Replace("'", "''")).Append("',");
                sqlBuilder.Append(loginUser.UserId).Append(",");
                sqlBuilder.Append("'").Append(strCurrentDt).Append("',");
                sqlBuilder.Append(sqlArrayForSys[1]);
                sqlBuilder.Append(")");
                sqlList.Add(sqlBuilder.ToString());
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);


                MsBorrowRel msBorrowRel = msRet.retRel;
                // The returned assets come from retRel; with no retRel the list is empty.
                string assetIds = (null != msBorrowRel) ? msBorrowRel.assetIds : "";
                DataSet deptUserInfo = new AssetBLL().GetAssetDeptUserById(assetIds);

                // With no assets only the ASM_B7 row is inserted, and no link or asset row
                // changes. The completion check below still runs.
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // retId is stamped into ASM_R3_30 only for links of this borrow (ASM_R3_20 =
                    // borrowId), so an asset that also appears in another borrow keeps that other
                    // link untouched.
                    updateSql = "UPDATE ASM_R3 SET ASM_R3_30=" + retId.ToString() +
                               "   WHERE ASM_R3_10 IN (" + assetIds + ") AND ASM_R3_20=" + borrowId;
                    sqlList.Add(updateSql);


                    // Sets ASM_A1_120 to '001001' and empties ASM_A1_130, undoing the copy
                    // saveBorrow makes when isCheck is "2". The empty ASM_A1_130 also lets
                    // updateBorrow copy the status again on a later borrow.
                    updateSql = "UPDATE ASM_A1 SET ASM_A1_120='001001',ASM_A1_130=''  " +
                                "WHERE ASM_A1_10 IN (" + assetIds + ") ";
                    sqlList.Add(updateSql);
                }

                // The batch counts as saved if any statement affected rows; only then is the
                // completion check run.
                int num = DataAccessor.ExecuteNonQuery(sqlList);
                if (num > 0)
                {
                    //归还整批资产时更新借用单的是否归还
                    string retSign = "1";
                    // Looks for any link of this borrow that still holds 0 in ASM_R3_30. For a
                    // borrow of assets 3 and 9 where only 3 has been returned, the query finds 9
                    // and retSign stays "0". A link whose ASM_R3_30 is null does not match = 0.
                    updateSql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_20=" + borrowId + " AND ASM_R3_30=0 ";
                    using (IDataReader read = DataAccessor.ExecuteReader(updateSql))
                    {
                    if (read.Read() && null != read[0])
                        retSign = "0";
                    }
                    // Only when no open link is found does ASM_B3_70 become '1', the flag
                    // GetBorrowInfoList filters on and getRetSignDesc reads. If this flag update
                    // changes no row, the result is -1 even though the batch rows were already
                    // written.
                    if (retSign == "1")
                    {
                        updateSql = "UPDATE ASM_B3 SET ASM_B3_70='1' WHERE ASM_B3_10=" + borrowId;
                        num = DataAccessor.ExecuteNonQuery(updateSql);
                        if (num > 0)
                        {
                            retResult.inum = retId;
                            retResult.resultNum = retId.ToString();
                            retResult.resultMsg = "保存成功！";
                        }
                        else
                        {
                            retResult.inum = -1;
                            retResult.resultNum = "-1";
                            retResult.resultMsg = "保存失败！";
                        }
                    }
                    else
                    {
                        // Partial return: the batch key is the result and the borrow stays open,
                        // with ASM_B3_70 unchanged.
                        retResult.inum = retId;
                        retResult.resultNum = retId.ToString();
                        retResult.resultMsg = "保存成功！";
                    }
                }
                else
                {
                    retResult.inum = -1;
                    retResult.resultNum = "-1";
                    retResult.resultMsg = "保存失败！";
                }

                msBorrowRel = null;
                sqlBuilder = null;
                sqlList = null;
            }
            catch (Exception ex)
            {
                retResult.inum = -990;
                retResult.resultNum = "-990";
                retResult.resultMsg = ex.Message;
            }
            return retResult;
        }

        /// <summary>
        /// 借用更改状态
        /// </summary>
        /// <param name="borrowId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateBorrowStatus(string borrowId, String status)
        {
            MsResult returnDT = new MsResult();
            try
            {
                StringBuilder sqlBuilder = new StringBuilder();
                // Sets ASM_A1_120 to the given status on every asset linked to the borrow through
                // ASM_R3. The subquery joins ASM_B3 to ASM_R3, so a borrow with no links updates
                // nothing and the result is -1. Both values are quoted.
                sqlBuilder.Append(" update ASM_A1 set ASM_A1_120 = '").Append(status).Append("'");
                sqlBuilder.Append(" where ASM_A1_10 in (select ASM_R3_10 from ASM_B3 inner join ASM_R3 ");
                sqlBuilder.Append(" ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20 where ASM_B3_10 = '");
                sqlBuilder.Append(borrowId).Append("') ");

                int count = DataAccessor.ExecuteNonQuery(sqlBuilder.ToString());
                if (count > 0)
                {
                    returnDT.resultNum = borrowId;
                    returnDT.resultMsg = "更新成功！";
                }
                else
                {
                    returnDT.resultNum = "-1";
                    returnDT.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                returnDT.resultNum = "-990";
                returnDT.resultMsg = ex.Message;
            }
            return returnDT;
        }

        /// <summary>
        /// 根据工作流ID删除借用信息
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteBorrowByFlowId(string workFlowId)
        {
            MsResult returnDT = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                // Three statements keyed on ASM_B3_80, in a fixed order. The asset reset comes
                // first because it finds its assets through ASM_R3 and ASM_B3; the links are
                // deleted next, then the headers. Deleting first would leave the asset update with
                // nothing to match.
                sqlList.Add(" update ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL WHERE ASM_A1_10 IN (SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_20 IN   (SELECT ASM_B3_10 FROM ASM_B3 WHERE ASM_B3_80='" + workFlowId + "'))");
                sqlList.Add("DELETE ASM_R3 WHERE ASM_R3_20 IN (SELECT ASM_B3_10 FROM ASM_B3 WHERE ASM_B3_80 = '" + workFlowId + "')");
                sqlList.Add("DELETE ASM_B3 WHERE ASM_B3_80 = '" + workFlowId + "'");
                int count = DataAccessor.ExecuteNonQuery(sqlList);
                // resultNum is "1" rather than a key, because the statements may touch any number
                // of borrows carrying that workflow id.
                if (count > 0)
                {
                    returnDT.resultNum = "1";
                    returnDT.resultMsg = "删除成功！";
                }
                else
                {
                    returnDT.resultNum = "-1";
                    returnDT.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                returnDT.resultNum = "-990";
                returnDT.resultMsg = ex.Message;
            }

            return returnDT;
        }

        /// <summary>
        /// 删除单据方法
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            MsResult returnDT = new MsResult();
            try
            {
                List<string> strSql = new List<string>();
                // recordId may be a comma list of borrow keys, since GetRelationInfoByBorrowIds
                // places it inside IN (...). A borrow with no ASM_R3 rows produces no row here, so
                // nothing is queued for it.
                DataTable borRelationInfo = GetRelationInfoByBorrowIds(recordId);
                if (borRelationInfo != null && borRelationInfo.Rows.Count > 0)
                {
                    for (int i = 0; i < borRelationInfo.Rows.Count; i++)
                    {
                        // Each link queues three statements: reset its asset's ASM_A1_370, delete
                        // that link, delete its borrow. For a borrow with two assets the header
                        // DELETE is queued twice; the second affects no row.
                        strSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000' WHERE ASM_A1_10=" + borRelationInfo.Rows[i]["assetsId"].ToString());
                        strSql.Add(" DELETE FROM ASM_R3 WHERE ASM_R3_10=" + borRelationInfo.Rows[i]["assetsId"].ToString() + "  and ASM_R3_20=" + borRelationInfo.Rows[i]["borRecId"].ToString());
                        strSql.Add(" DELETE FROM ASM_B3 WHERE ASM_B3_10 = " + borRelationInfo.Rows[i]["borRecId"].ToString());
                    }
                }
                // Success means at least one statement changed a row. It is reported as 1 in both
                // inum and resultNum, not as a count.
                int num = DataAccessor.ExecuteNonQuery(strSql);
                if (num > 0)
                {
                    returnDT.inum = 1;
                    returnDT.resultNum = "1";
                    returnDT.resultMsg = "删除成功！";
                }
                else
                {
                    returnDT.inum = -1;
                    returnDT.resultNum = "-1";
                    returnDT.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                returnDT.inum = -990;
                returnDT.resultNum = "-990";
                returnDT.resultMsg = ex.Message;
            }
            return returnDT;
        }

        /// <summary>
        /// 获取资产借还历史
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public DataSet GetAstBorInfo(string mainAstId)
        {
            // Public entry point; the work is done by getAstBorInfo.
            return getAstBorInfo(mainAstId);
        }

        /// <summary>
        /// 获取资产借还历史
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        private DataSet getAstBorInfo(string mainAstId)
        {
            DataSet returnDataSet = new DataSet();
            DataTable retTable = new DataTable();
            initRetInfoTable(ref retTable);

            string strSql = "SELECT * FROM ASM_B3 WHERE 1=1 ";
            // Selects every borrow that has a link to mainAstId, returned or not, so the result is
            // the asset's whole borrow history. The id is compared as quoted text.
            strSql += " AND ASM_B3_10 IN (SELECT ASM_R3_20 FROM ASM_R3 WHERE ASM_R3_10='" + mainAstId + "')";
            DataSet ds = DataAccessor.ExecuteDataSet(strSql);
            if (ds.Tables.Count > 0)
            {
                DataTable sourceTable = ds.Tables[0];
                DataRow sourceRow, newRow;
                int count = sourceTable.Rows.Count;

                string borRecId = "", retSign = "", retCount = "";
                for (int i = 0; i < count; i++)
                {
                    sourceRow = sourceTable.Rows[i];
                    newRow = retTable.NewRow();
                    borRecId = sourceRow["ASM_B3_10"].ToString();
                    newRow["borRecId"] = borRecId;
                    retSign = sourceRow["ASM_B3_70"].ToString();
                    newRow["retSign"] = retSign;
                    // Department and user names are resolved per row through
                    // SysCommonInterface.GetNameStrByIdStr instead of joins. Together with
                    // getRetCount, each row costs three extra lookups.
                    newRow["borDeptName"] = SysCommonInterface.GetNameStrByIdStr(sourceRow["ASM_B3_20"].ToString(), NameType.DEPT, "");
                    newRow["borUserName"] = SysCommonInterface.GetNameStrByIdStr(sourceRow["ASM_B3_30"].ToString(), NameType.USER, "");
                    newRow["borDt"] = sourceRow["ASM_B3_40"].ToString();
                    newRow["borReason"] = sourceRow["ASM_B3_50"].ToString();
                    newRow["borMemo"] = sourceRow["ASM_B3_60"].ToString();
                    newRow["borCode"] = sourceRow["ASM_B3_90"].ToString();
                    newRow["operatorUserId"] = sourceRow["ASM_B3_190"].ToString();
                    newRow["operatorDeptId"] = sourceRow["ASM_B3_200"].ToString();

                    retCount = getRetCount(borRecId);
                    newRow["retCount"] = retCount;
                    newRow["retSignDesc"] = getRetSignDesc(retCount, retSign);
                    newRow["returnDate"] = sourceRow["ASM_B3_110"].ToString();
                    // Unlike GetBorrowInfoList, this fills currWfmId and leaves borState,
                    // borStateName, confirmTime and the two ids empty.
                    newRow["currWfmId"] = sourceRow["ASM_B3_80"].ToString();
                    retTable.Rows.Add(newRow);
                }
            }
            returnDataSet.Tables.Add(retTable);

            return returnDataSet;
        }

        /// <summary>
        /// 得到借用单的归还次数
        /// </summary>
        /// <param name="borRecId">借用单Id</param>
        /// <returns></returns>
        public string getRetCount(string borRecId)
        {
            string retCount = "0";
            if (string.IsNullOrEmpty(borRecId))
                return retCount;

            // Counts the ASM_B7 rows of the borrow. Each return save adds one, so three partial
            // returns give "3". The key is placed unquoted and must be numeric.
            string sql = "SELECT COUNT(ASM_B7_10) AS RETCOUNT FROM ASM_B7 WHERE ASM_B7_20=" + borRecId;

            using (IDataReader read = DataAccessor.ExecuteReader(sql))
            {
                // A row always comes back from COUNT, so the usual result is the reader's text for
                // that number; the "0" fallback covers an empty id or no row.
                if (read.Read() && null != read[0])
                    return read["RETCOUNT"].ToString();
            }
            return retCount;
        }

        /// <summary>
        /// 根据归还批次 得到不同次归还的资产id
        /// </summary>
        /// <param name="revertRecId"></param>
        /// <returns></returns>
        public string GetRevertAstIds(string revertRecId)
        {
            string astIds = "";
            if (string.IsNullOrEmpty(revertRecId))
                return astIds;

            // Same comma join as GetRetAstIds, but over ASM_R10, with ASM_R10_20 matched as quoted
            // text.
            string sql = "SELECT ASM_R10_10 AS ASTID FROM ASM_R10 WHERE ASM_R10_20='" + revertRecId + "'";

            string tempAstId = "";
            using (IDataReader read = DataAccessor.ExecuteReader(sql))
            {
                while (read.Read())
                {
                    tempAstId = read["ASTID"].ToString();
                    astIds += string.IsNullOrEmpty(astIds) ? tempAstId : "," + tempAstId;
                }
            }
            return astIds;
        }

        /// <summary>
        ///根据传入部门id，获取此部门及其所有子部门的人员
        /// </summary>
        /// <param name="deptId"></param>
        private string getAllSubUserByDeptId(string deptId)
        {
            string retVal = string.Empty;
            string deptIds = string.Empty;
            List<MsDept> depts = new List<MsDept>();

            SysCommonInterface ws = new SysCommonInterface();

            //获取当前登录用户所属部门及其所有子部门
            depts = ws.GetAllSubDeptInfoById(deptId);
            // Department ids of deptId and its sub-departments are joined with commas and the
            // trailing comma is trimmed, e.g. departments 4 and 7 give "4,7". A null or empty
            // department list skips the user lookup and returns the empty string.
            if (depts != null)
            {
                foreach (MsDept dept in depts)
                {
                    deptIds = deptIds + dept.deptId + ",";
                }
                deptIds = deptIds.TrimEnd(',');
            }

            if (!string.IsNullOrEmpty(deptIds))
            {
                // Users of all those departments are fetched in one call and joined the same way.
                List<MsUser> users = ws.GetUserInfoByTypeId(NameType.DEPT, deptIds);
                foreach (MsUser user in users)
                {
                    retVal = retVal + user.userId + ",";
                }
                retVal = retVal.TrimEnd(',');
            }
            return retVal;
        }

        /// <summary>
        /// 根据归还Id查询更新资产所需字段
        /// </summary>
        /// <param name="borRecId"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByBorrowIds(string borRecId)
        {
            // Returns one row per ASM_R3 link of the listed borrows, under aliases such as
            // assetsId and borRecId. DeleteById reads those alias names, and ConfirmBorrow reads
            // the same two names from its table argument. borRecId may be a comma list, e.g.
            // "5,6". Tables[0] is taken directly, so the query must produce a table.
            string strSql = "SELECT ASM_R3_10 AS assetsId, ASM_R3_20 AS borRecId, ASM_R3_30 AS retRecId,    ASM_R3_40 AS borOutUserId, ASM_R3_50 AS borOutDeptId, ASM_B3_20 AS borInDeptId,   ASM_B3_30 AS borInUserId FROM (ASM_R3   left join ASM_B3 on ASM_B3.ASM_B3_10=ASM_R3.ASM_R3_20)  WHERE ASM_B3_10 in (" + borRecId + ")";
            return DataAccessor.ExecuteDataSet(strSql).Tables[0];
        }

        /// <summary>
        /// 更新借用单数据
        /// </summary>
        /// <param name="msBor">借用单数据</param>
        /// <returns></returns>
        private MsResult updateBorrow(MsBorrow msBor)
        {
            MsResult returnDT = new MsResult();
            try
            {
                List<string> sqlList = new List<string>();
                StringBuilder sqlBuilder = new StringBuilder();
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                string strCurrentDt = DateLib.GetSysCurDateTime(FormatType.second);
                if (null != msBor)
                {
                    // Empty numeric fields default to 0 because they are written unquoted into the
                    // SET lists.
                    string int190 = string.IsNullOrEmpty(msBor.int190) ? "0" : msBor.int190;
                    string int200 = string.IsNullOrEmpty(msBor.int200) ? "0" : msBor.int200;
                    string int220 = string.IsNullOrEmpty(msBor.int220) ? "0" : msBor.int220;
                    string int230 = string.IsNullOrEmpty(msBor.int230) ? "0" : msBor.int230;

                    // isCheck "2" rewrites the header, sets ASM_B3_100 to '107002' and records the
                    // confirming user and time in ASM_B3_210/ASM_B3_180, the same columns
                    // ConfirmBorrow sets. isCheck "1" rewrites the header with modifier user and
                    // time and resets ASM_B3_100 to '0'. Any other value queues nothing.
                    if (msBor.isCheck.Equals("2"))
                    {
                        // borDeptId and borUserId go in unquoted and must be numeric; the text
                        // fields that follow have single quotes doubled.
                        sqlBuilder.Append(" UPDATE ASM_B3 SET  ASM_B3_20=").Append(msBor.borDeptId).Append(", ASM_B3_30=").Append(msBor.borUserId).Append(", ");
                        sqlBuilder.Append(" ASM_B3_40='").Append(msBor.borDt.Replace("'", "''")).Append("', ASM_B3_50='").Append(msBor.borReason.Replace("'", "''")).Append("', ");
                        sqlBuilder.Append(" ASM_B3_60='").Append(msBor.borMemo.Replace("'", "''")).Append("',ASM_B3_110='").Append(msBor.string110.Replace("'", "''")).Append("', ");
                        sqlBuilder.Append(" ASM_B3_120='").Append(msBor.string120.Replace("'", "''")).Append("', ASM_B3_130='").Append(msBor.string130.Replace("'", "''")).Append("',");
                        sqlBuilder.Append(" ASM_B3_140='").Append(msBor.string140.Replace("'", "''")).Append("', ASM_B3_160='").Append(msBor.string160.Replace("'", "''"));
                        sqlBuilder.Append("', ASM_B3_170='").Append(msBor.string170.Replace("'", "''")).Append("',");

                        sqlBuilder.Append(" ASM_B3_190=").Append(int190).Append(", ASM_B3_200=").Append(int200).Append(",");
                        sqlBuilder.Append(" ASM_B3_220=").Append(int220).Append(", ASM_B3_230=").Append(int230).Append(",");
                        sqlBuilder.Append(" ASM_B3_240='").Append(msBor.category240.Replace("'", "''")).Append("', ASM_B3_250='").Append(msBor.category250.Replace("'", "''"));
                        sqlBuilder.Append("',  ASM_B3_210='").Append(loginUser.UserId).Append("',");

                        // ASM_B3_150 is absent from both UPDATEs, so the account date stored at
                        // insert is kept. The row is chosen by borRecId, unquoted.
                        sqlBuilder.Append(" ASM_B3_180='"+ strCurrentDt + "',ASM_B3_100='107002' where ASM_B3_10=" + msBor.borRecId);

                        sqlList.Add(sqlBuilder.ToString());
                        sqlBuilder.Clear();

                        // Reads the current ASM_A1_130 of every linked asset before deciding which
                        // ones to change. borRel must be non-null here, and its assetIds go
                        // straight into IN (...).
                        DataTable retBorrowDataTable = DataAccessor.ExecuteDataSet("select ASM_A1_10, ASM_A1_130 from ASM_A1 WHERE ASM_A1_10 in (" + msBor.borRel.assetIds + ")").Tables[0];
                        if (retBorrowDataTable != null && retBorrowDataTable.Rows.Count > 0)
                        {
                            foreach (DataRow row in retBorrowDataTable.Rows)
                            {
                                //判断资产是否已更新过借用状态
                                if (string.IsNullOrEmpty(row["ASM_A1_130"].ToString()))  //判断状态是否为在库 更改为借用状态
                                {
                                    sqlBuilder.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,");
                                    sqlBuilder.Append(" ASM_A1_120='001003',ASM_A1_370='051000'  ");
                                    sqlBuilder.Append(" WHERE ASM_A1_10=" + row["ASM_A1_10"].ToString() + " ");
                                    sqlList.Add(sqlBuilder.ToString());
                                    sqlBuilder.Clear();
                                }
                            }
                        }
                    }
                    else if (msBor.isCheck.Equals("1"))
                    {
                        //更新借用信息
                        sqlBuilder.Append(" UPDATE ASM_B3 SET  ASM_B3_20=").Append(msBor.borDeptId).Append(", ASM_B3_30=").Append(msBor.borUserId).Append(", ");
                        // Same field list as the isCheck "2" branch; only the audit columns and
                        // the ASM_B3_100 value differ.
                        sqlBuilder.Append(" ASM_B3_40='").Append(msBor.borDt.Replace("'", "''")).Append("', ASM_B3_50='").Append(msBor.borReason.Replace("'", "''")).Append("', ASM_B3_60='").Append(msBor.borMemo.Replace("'", "''")).Append("',");
                        sqlBuilder.Append(" ASM_B3_110='").Append(msBor.string110.Replace("'", "''")).Append("', ASM_B3_120='").Append(msBor.string120.Replace("'", "''")).Append("', ASM_B3_130='").Append(msBor.string130.Replace("'", "''")).Append("',");
                        sqlBuilder.Append(" ASM_B3_140='").Append(msBor.string140.Replace("'", "''")).Append("', ASM_B3_160='").Append(msBor.string160.Replace("'", "''")).Append("', ASM_B3_170='").Append(msBor.string170.Replace("'", "''")).Append("',");

                        sqlBuilder.Append(" ASM_B3_190=").Append(int190).Append(", ASM_B3_200=").Append(int200).Append(",");
                        sqlBuilder.Append(" ASM_B3_220=").Append(int220).Append(", ASM_B3_230=").Append(int230).Append(",");
                        sqlBuilder.Append(" ASM_B3_240='").Append(msBor.category240.Replace("'", "''")).Append("', ASM_B3_250='").Append(msBor.category250.Replace("'", "''"));

                        // The modifier's id is written into ASM_B3_260 as quoted text.
                        // GetBorrowInfoByBorRecId joins that column to SYS_A1 for modifyUserName.
                        sqlBuilder.Append("',  ASM_B3_260='").Append(loginUser.UserId).Append("',");

                        sqlBuilder.Append("ASM_B3_270='" + strCurrentDt + "',ASM_B3_100='0' where ASM_B3_10=" + msBor.borRecId);

                        sqlList.Add(sqlBuilder.ToString());
                        sqlBuilder.Clear();
                    }
                }

                // The queued statements run in one call; the header update alone is enough for
                // success.
                int resultNum = DataAccessor.ExecuteNonQuery(sqlList);
                if (resultNum > 0)
                {
                    returnDT.resultBool = true;
                    // inum comes from Convert.ToInt32 on the id, so a non-numeric borRecId throws
                    // here and lands in the catch as -990.
                    returnDT.inum = Convert.ToInt32(msBor.borRecId);
                    returnDT.resultNum = msBor.borRecId;
                    returnDT.resultMsg = "更新成功！";
                }
                else
                {
                    returnDT.resultBool = false;
                    returnDT.inum = -1;
                    returnDT.resultNum = "-1";
                    returnDT.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                returnDT.resultBool = false;
                returnDT.inum = -990;
                returnDT.resultNum = "-990";
                returnDT.resultMsg = ex.Message;
            }
            return returnDT;
        }

        /// <summary>
        /// 通过id得到借还单详细信息.
        /// </summary>
        /// <param name="borRecId">借还id</param>
        /// <returns>借还单详细信息</returns>
        public MsBorrow GetBorrowInfoByBorRecId(string borRecId)
        {
            string strSql, s_currWfmId = string.Empty;
            // Selects every header column plus seven lookups: borrower and dept (ASM_B3_30/20),
            // handling person and dept (190/200), modifier (260), state name (100 through
            // BAS_A1_30) and confirming user (210). borRecId is unquoted.
            strSql = " SELECT ASM_B3_10, ASM_B3_20, ASM_B3_30, ASM_B3_40, ASM_B3_50, ASM_B3_60," +   //6
                      "ASM_B3_70,ASM_B3_80,ASM_B3_90,ASM_B3_100,  " +
                      "ASM_B3_110, ASM_B3_120,ASM_B3_130,ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_180,  " + //18
                      "ASM_B3_190,ASM_B3_200,ASM_B3_210,ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,ASM_B3_260, " +
                      "ASM_B3_270,U.SYS_A1_40 AS borUserName, D.SYS_A2_20 AS borDeptName,O.SYS_A1_40 AS operatorUserName, " +
                      "P.SYS_A2_20 AS operatorDeptName,A1.SYS_A1_40 AS modifyUserName,B1.BAS_A1_40 AS borStateName ,E.SYS_A1_40 AS confirmUser" +
                      "  FROM ASM_B3  " +
                      "LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_B3_30  " +
                      "LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ASM_B3_20  " +
                      "LEFT JOIN SYS_A1 O ON O.SYS_A1_10=ASM_B3_190  " +
                      "LEFT JOIN SYS_A2 P ON P.SYS_A2_10=ASM_B3_200 " +
                      "LEFT JOIN SYS_A1 A1 ON A1.SYS_A1_10=ASM_B3_260 " +
                      "LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B3_100 " +
                      "LEFT JOIN SYS_A1 E ON E.SYS_A1_10=ASM_B3_210" +
                      " WHERE ASM_B3_10=" + borRecId;
            // msBorrow stays null when no row matches, so callers must check for null.
            // GetBorrowInfoById, in contrast, always returns an object.
            MsBorrow msBorrow = null;
            using (IDataReader read = DataAccessor.ExecuteReader(strSql))
            {
                while (read.Read())
                {
                    // A new object is created per row; with one matching key there is one row, and
                    // the last row read would win.
                    msBorrow = new MsBorrow();
                    msBorrow.borRecId = read["ASM_B3_10"].ToString();
                    msBorrow.borDeptId = read["ASM_B3_20"].ToString();
                    msBorrow.borDeptName = read["borDeptName"].ToString();
                    msBorrow.borUserId = read["ASM_B3_30"].ToString();
                    msBorrow.borUserName = read["borUserName"].ToString();
                    msBorrow.borDt = read["ASM_B3_40"].ToString();
                    msBorrow.borReason = read["ASM_B3_50"].ToString();
                    msBorrow.borMemo = read["ASM_B3_60"].ToString();
                    msBorrow.retSign = read["ASM_B3_70"].ToString();
                    msBorrow.currWfmId = read["ASM_B3_80"].ToString();
                    msBorrow.borrowCode = read["ASM_B3_90"].ToString();
                    msBorrow.borState = read["ASM_B3_100"].ToString();
                    msBorrow.borStateName = read["borStateName"].ToString();
                    msBorrow.string110 = read["ASM_B3_110"].ToString();
                    msBorrow.string120 = read["ASM_B3_120"].ToString();
                    msBorrow.string130 = read["ASM_B3_130"].ToString();
                    msBorrow.string140 = read["ASM_B3_140"].ToString();
                    msBorrow.string150 = read["ASM_B3_150"].ToString();
                    msBorrow.string160 = read["ASM_B3_160"].ToString();
                    msBorrow.string170 = read["ASM_B3_170"].ToString();
                    msBorrow.string180 = read["ASM_B3_180"].ToString();
                    msBorrow.int190 = read["ASM_B3_190"].ToString();
                    msBorrow.handlingPersonName = read["operatorUserName"].ToString();
                    msBorrow.int200 = read["ASM_B3_200"].ToString();
                    msBorrow.handlingDeptName = read["operatorDeptName"].ToString();
                    msBorrow.int210 = read["ASM_B3_210"].ToString();
                    msBorrow.int210Name = read["confirmUser"].ToString();
                    msBorrow.int220 = read["ASM_B3_220"].ToString();
                    msBorrow.int230 = read["ASM_B3_230"].ToString();
                    msBorrow.category240 = read["ASM_B3_240"].ToString();
                    msBorrow.category250 = read["ASM_B3_250"].ToString();
                    msBorrow.modifyUserId = read["ASM_B3_260"].ToString();
                    msBorrow.modifyUserName = read["modifyUserName"].ToString();
                    msBorrow.modifyDate = read["ASM_B3_270"].ToString();
                    //工作流处理
                    LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                    // For each row, the login user's workflow rights for function '041003' are
                    // loaded through WorkFlowInterface. The flow details are attached only when
                    // WorkFlowTypeValue for that function reports "2".
                    string wfFuncId = "041003";
                    WorkFlowInterface wf = new WorkFlowInterface();
                    List<MsWorkFlow> msWorkFlowList = new List<MsWorkFlow>();//显示可以进行审批的流程（已审批和符合条件过滤的流程）
                    msWorkFlowList = wf.GetAuditPrv(loginUser, wfFuncId, "");
                    string workType = wf.WorkFlowTypeValue(wfFuncId).pstring;
                    if (workType.Equals("2"))
                    {
                        //新工作流处理
                        MsWorkFlow msWorkFlow = new MsWorkFlow();
                        //get流程id
                        s_currWfmId = read["ASM_B3_80"].ToString();
                        // Workflow ids that are empty, "0" or "-1" are skipped. The borrow savers
                        // write "-1" at insert, so a borrow never passed through UpdateAuditStatus
                        // gets no flow fields.
                        if (!string.IsNullOrEmpty(s_currWfmId) && s_currWfmId != "0" && s_currWfmId != "-1")
                        {
                            //step2:根据工作流Id获取节点关系列表,并设置当前活动节点.
                            msWorkFlow = wf.ShowMsWorkFlowById(msWorkFlowList, s_currWfmId);
                            //得到流程节点列表中活动节点的信息,用于处理联合查和修改
                            List<MsFlowNode> msFlowNode = msWorkFlow.msFlowNodeList;
                            // Status, active step name and step id are taken from the first node
                            // of msFlowNodeList, so ShowMsWorkFlowById is expected to return at
                            // least one node for a stored workflow id.
                            msBorrow.currWfmStatus = msFlowNode[0].currWfmStatus;
                            msBorrow.activeTacheName = msFlowNode[0].activeTacheName;
                            msBorrow.tacheId = msFlowNode[0].tacheId;
                            //得到，获取资产状态转换标志,可用作判断业务逻辑是否严密
                            msBorrow.tacheFlag = wf.GetTacheFlag(msFlowNode, msWorkFlow.flowStatus);
                            //得到流程设置时设置的关联分类相关信息
                            msBorrow.categoryCode1 = wf.GetCategoryCodeString(msFlowNode);
                            //获取分到的类型,1.新填,2.编辑,3.读取,4.其他都是空
                            msBorrow.tacheType = wf.GetTacheType(msFlowNode, msWorkFlow.flowStatus);
                        }
                    }
                }
                // The reader is closed explicitly before the using block also disposes it.
                read.Close();
            }
            return msBorrow;
        }

        /// <summary>
        /// 一键确认借用操作
        /// </summary>
        /// <param name="dtBorRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmBorrow(DataTable dtBorRelation)
        {
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            MsResult returnDT = new MsResult();
            List<string> strSql = new List<string>();
            StringBuilder sqlBuilder = new StringBuilder();
            string strCurrentDt = DateLib.GetSysCurDateTime(FormatType.second);
            try
            {
                // Each row of dtBorRelation, which has the assetsId and borRecId columns that
                // GetRelationInfoByBorrowIds returns, queues two statements. The asset's
                // ASM_A1_120 is copied into ASM_A1_130 and replaced by '001003', and its borrow
                // gets ASM_B3_100 '107002' plus the confirming user and time.
                if (dtBorRelation != null && dtBorRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtBorRelation.Rows.Count; i++)
                    {
                        sqlBuilder.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,");
                        sqlBuilder.Append(" ASM_A1_120='001003',ASM_A1_370='051000'  ");
                        sqlBuilder.Append(" WHERE ASM_A1_10=" + dtBorRelation.Rows[i]["assetsId"].ToString() + " ");
                        strSql.Add(sqlBuilder.ToString());
                        sqlBuilder.Clear();

                        // A borrow with several assets receives this same header update once per
                        // asset; every copy writes the same values.
                        sqlBuilder.Append(" UPDATE ASM_B3 SET ASM_B3_100='107002',ASM_B3_210=" + loginUser.UserId + ",ASM_B3_180='" + strCurrentDt + "' WHERE ASM_B3_10=" + dtBorRelation.Rows[i]["borRecId"].ToString());
                        strSql.Add(sqlBuilder.ToString());
                        sqlBuilder.Clear();
                    }
                    // All statements run in one call. A null or empty table skips everything and
                    // returns an MsResult with no fields set.
                    int count = DataAccessor.ExecuteNonQuery(strSql);
                    if (count > 0)
                    {
                        returnDT.resultBool = true;
                        returnDT.inum = 1;
                        returnDT.resultNum = "1";
                        returnDT.resultMsg = "确认成功！";
                    }
                    else
                    {
                        returnDT.resultBool = false;
                        returnDT.inum = -1;
                        returnDT.resultNum = "-1";
                        returnDT.resultMsg = "确认失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                returnDT.resultBool = false;
                returnDT.inum = -990;
                returnDT.resultNum = "-990";
                returnDT.resultMsg = ex.Message;
            }
            return returnDT;
        }


        /// <summary>
        /// 验证借用单是否可以修改为未归还，是否已存在归还单。
        /// </summary>
        /// <param name="borRecIds"></param>
        /// <returns></returns>
        public string ValidateBorrowStatus(string borRecIds)
        {
            // Returns the borrow codes of every listed borrow whose ASM_B3_100 is '107002' or
            // '107003', each wrapped in 【】 and joined by 、. An empty result means none is in those
            // states.
            string sqlStr = "SELECT ASM_B3_10 AS borRecId,ASM_B3_90 as borCode,ASM_B3_100 as borState " +
                            " FROM ASM_B3 WHERE ASM_B3_10 IN (" + borRecIds + ")";
            StringBuilder sbStr = new StringBuilder();
            string retStr = string.Empty;
            DataTable dtTemp = DataAccessor.ExecuteDataSet(sqlStr).Tables[0];
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    if (dtTemp.Rows[i]["borState"].ToString().Equals("107002") ||
                        dtTemp.Rows[i]["borState"].ToString().Equals("107003"))
                    {
                        sbStr.Append("【").Append(dtTemp.Rows[i]["borCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(sbStr.ToString()))
                {
                    // The trailing 、 is cut at its last index; e.g. codes X and Y build 【X】、【Y】、,
                    // which becomes 【X】、【Y】.
                    retStr = sbStr.ToString().Substring(0, sbStr.ToString().LastIndexOf('、'));
                }
            }
            return retStr;
        }

        #region 借用统计
        /// <summary>
        /// 借用统计
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetBorrowDetail(MsQuery msQuery)
        {
            DataSet returnValue = new DataSet();
            try
            {
                string condition = msQuery.queryText;
                //Query Condition
                if (!string.IsNullOrEmpty(condition))
                {
                    // Placeholder names differ from GetBorrowInfoList: $$borrowUserId$$ and so on.
                    // $$assetType$$ maps to an ASM_A1 column, which the asset join below makes
                    // available.
                    condition = condition.Replace("$$borrowUserId$$", "ASM_B3_30");
                    condition = condition.Replace("$$borrowDeptId$$", "ASM_B3_20");
                    condition = condition.Replace("$$borrowDt$$", "ASM_B3_40");
                    condition = condition.Replace("$$assetType$$", "ASM_A1_60");
                    condition = condition.Replace("$$borrowState$$", "ASM_B3_100");
                }

                StringBuilder strSql = new StringBuilder();

                strSql.Append("SELECT ");
                // ID concatenates the asset and borrow keys, e.g. asset 12 in borrow 5 gives
                // "12_5". Each asset-borrow pair therefore gets its own key, since one borrow
                // spans several rows.
                strSql.Append("  CStr(ASM_A1_10)+'_'+CStr(B.ASM_B3_10) AS ID,");
                strSql.Append("  ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,B.ASM_B3_180 AS CONFIRMTIME,");
                strSql.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B3_90 AS BORROWCODE,B.ASM_B3_10 AS BORROWID,");
                strSql.Append(" S2.SYS_A2_20 AS BORROWDEPTNAME,S1.SYS_A1_40 AS BORROWUSERNAME,B.ASM_B3_40 AS BORROWDATE,");
                strSql.Append(" B.ASM_B3_60 AS BORROWMEMO,C.BAS_A1_40 AS BORROWSTATE ");
             
                strSql.Append(" FROM (((((( ASM_B3 B  ");
                strSql.Append(" LEFT JOIN ASM_R3 R ON B.ASM_B3_10=R.ASM_R3_20)");
                strSql.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R3_10=A.ASM_A1_10)");
                strSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B3_20 = S2.SYS_A2_10) ");
                strSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B3_30 = S1.SYS_A1_10) ");
                strSql.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B3_100 = C.BAS_A1_30) ");
                strSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
                
                // A.ASM_A1_70='0' sits in WHERE, so borrows without a matching ASM_A1 row drop out
                // even though the join is LEFT. The caller's condition follows AND and must not be
                // empty.
                strSql.Append(" WHERE  A.ASM_A1_70='0' AND ");
                strSql.Append(condition);
                strSql.Append(" ORDER BY B.ASM_B3_40 DESC");
                returnValue = DataAccessor.ExecuteDataSet(strSql.ToString());
            }
            catch (Exception ex)
            {
                // Errors propagate to the caller instead of being folded into a result.
                throw ex;
            }
            return returnValue;
        }
        #endregion

        #region 云产品WEB

        /// <summary>
        /// Web version of saveBorrow that returns a two-item list, [new key, message] or ["-1",
        /// error text]. Every value, ids included, is written quoted. The handling person and
        /// department come from loginUserId and loginDeptId, and there is no try, so exceptions
        /// reach the caller.
        /// </summary>
        public List<string> NewWebBorrow(MsBorrow msBor, string loginUserId, string loginDeptId)
        {
            List<string> list = new List<string>();
            List<string> sqlList = new List<string>();
            StringBuilder sqlBuilder = new StringBuilder();
            string updateSql = "";
            int borrowId = 0;

            //借用回归单号
            Callemex.Interface.CommonCodeInterface asBase = new CommonCodeInterface();
            string borrowCode = string.Empty;
            XElement element = asBase.CreateCode("052011");
            borrowCode = asBase.ParseCode(element);

            // string150 is replaced by the current account date from AssetBLL, as in saveBorrow.
            msBor.string150 = new AssetBLL().GetCurrentAccountDate();
            // isCheck and retSign are set to "0" before use, so the stored ASM_B3_70 is always '0'
            // here.
            msBor.isCheck = "0";
            msBor.retSign = "0";
            // 27 columns without system fields, matched one to one by the values below. string180
            // lands in ASM_B3_180 and is also split further down as the list of asset codes.
            sqlBuilder.Append("INSERT INTO ASM_B3 ( ASM_B3_10,ASM_B3_20,ASM_B3_30,ASM_B3_40,ASM_B3_50,ASM_B3_60,");
            sqlBuilder.Append(" ASM_B3_70,ASM_B3_80,ASM_B3_90,ASM_B3_100,ASM_B3_110,ASM_B3_120,ASM_B3_130,");
            sqlBuilder.Append(" ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_180,ASM_B3_190,ASM_B3_200,");
            sqlBuilder.Append(" ASM_B3_210,ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,ASM_B3_260,ASM_B3_270 ");
            sqlBuilder.Append(" ) VALUES (  ");

            borrowId = DataUtils.GetMaxId("ASM_B3", "ASM_B3_10");

            sqlBuilder.Append("'").Append(borrowId.ToString()).Append("',");
            sqlBuilder.Append("'").Append(msBor.borDeptId).Append("',");
            sqlBuilder.Append("'").Append(msBor.borUserId).Append("',");
            sqlBuilder.Append("'").Append(msBor.borDt.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.borReason.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.borMemo.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.retSign.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'-1','").Append(borrowCode).Append("',");
            // New web borrows start with ASM_B3_100 '107001', whereas saveBorrow writes 0.
            sqlBuilder.Append("'").Append("107001").Append("',");
            sqlBuilder.Append("'").Append(msBor.string110.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string120.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string130.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string140.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string150.Replace("'", "''")).Append("',");  //当前账套年月
            sqlBuilder.Append("'").Append(msBor.string160.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string170.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string180.Replace("'", "''")).Append("',");

            // ASM_B3_190 and ASM_B3_200 receive the login user and department, the columns the
            // readers show as the handling person and department.
            sqlBuilder.Append("'").Append(loginUserId.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(loginDeptId.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.int210.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.int220.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.int230.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.category240.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.category250.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(loginUserId).Append("',");
            // ASM_B3_270 takes DateTime.Now.ToString(), whose format follows the server culture,
            // unlike the DateLib timestamp used elsewhere.
            sqlBuilder.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");
            sqlList.Add(sqlBuilder.ToString());
            sqlBuilder.Remove(0, sqlBuilder.ToString().Length);



            //更新资产数据
            MsBorrowRel msBorrowRel = msBor.borRel;
            string assetIds = (null != msBorrowRel) ? msBorrowRel.assetIds : "";

            string strOutDeptId = string.Empty;
            string strOutUserId = string.Empty;
            string tempAstId = string.Empty;

            // One prefetch of ASM_A1_100/110 for all listed ids, then in-memory Select per asset,
            // as in saveBorrow.
            DataSet deptUserInfo = new AssetBLL().GetAssetDeptUserById(assetIds);
            //过滤借用资产
            string borrowIds = assetIds;
            string[] astArray = borrowIds.Split(',');

            // string180 is split in parallel with assetIds: position i of each list describes the
            // same asset. For example, assetIds "4,0" with codes ",C9" makes the second asset be
            // looked up by code C9.
            string[] astArrayCode = msBor.string180.Split(',');
            int count = astArray.Length;

            for (int i = 0; i < count; i++)
            {
                tempAstId = astArray[i];
                // Ids of "0" are skipped in the prefetched table, because they have no asset row
                // to match.
                if (tempAstId != "0")
                {
                    if (deptUserInfo != null && deptUserInfo.Tables.Count > 0)
                    {
                        DataRow[] rows = deptUserInfo.Tables[0].Select(" ASM_A1_10=" + tempAstId);
                        if (rows.Length > 0)
                        {
                            strOutDeptId = rows[0]["ASM_A1_100"].ToString();
                            strOutUserId = rows[0]["ASM_A1_110"].ToString();
                        }
                    }
                }
                //借用类型是二维码的情况，有资产编号 没有资产Id的情况需要重新获取
                if (tempAstId == "0" && astArrayCode[i].ToString() != "")
                {
                    //根据资产编号查询ID
                    IDataReader read_asset = DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + astArrayCode[i].ToString().Replace("'", "''") + "'");
                    // A "0" id with a non-empty code is resolved by ASM_A1_20 among rows with
                    // ASM_A1_70 = 0. If several rows match, the last one read wins; if none match,
                    // the id stays "0" and the check below rejects it.
                    while (read_asset.Read())
                    {
                        tempAstId = read_asset["asm_a1_10"].ToString();//重新获取到的资产id
                        strOutDeptId = read_asset["ASM_A1_100"].ToString();
                        strOutUserId = read_asset["ASM_A1_110"].ToString();
                    }
                    // This reader is not inside a using block, so it is closed explicitly.
                    read_asset.Close();
                }



                // The link insert is only built here; it is queued only after the asset passes the
                // check below.
                sqlBuilder.Append("INSERT INTO ASM_R3 (ASM_R3_10,ASM_R3_20,ASM_R3_30,ASM_R3_40,ASM_R3_50) VALUES (");
                sqlBuilder.Append("'").Append(tempAstId).Append("',");
                sqlBuilder.Append("'").Append(borrowId.ToString()).Append("',");
                sqlBuilder.Append("'0',");
                sqlBuilder.Append("'").Append(strOutDeptId).Append("',");
                sqlBuilder.Append("'").Append(strOutUserId).Append("')");

                // Each asset must exist with ASM_A1_70 '0' and have ASM_A1_120 '001002'. The first
                // one that fails clears the queued statements and returns "-1" with the
                // not-borrowable message, so nothing at all is written for the request.
                if (IsCheckAsset(tempAstId) && GetStatusById(tempAstId) == "001002")
                {
                    sqlList.Add(sqlBuilder.ToString());


                    // Passing assets get only ASM_A1_370 = '051001'; their ASM_A1_120 is left as
                    // it was.
                    updateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + tempAstId + ")";
                    sqlList.Add(updateSql);
                    updateSql = "";
                }
                else
                {
                    sqlList.Clear();
                    list.Add("-1");
                    list.Add("操作失败:资产不存在或状态不可借用!");
                    return list;
                }
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);
            }

            WorkFlowInterface wf = new WorkFlowInterface();

            string workFlowId = "";
            if (workFlowId.Equals("2"))
            {
                updateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";
                sqlList.Add(updateSql);
            }
            else
            {
                //未设置工作流
                if (msBor.isCheck.Equals("0"))
                {
                }
                else if (msBor.isCheck.Equals("2"))
                {
                  if (!string.IsNullOrEmpty(assetIds))
                  {
                    updateSql = "UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001003',ASM_A1_370='051000' " +
            "WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sqlList.Add(updateSql);
                  }
                }
            }

            //目前借用Web端会导入条码和资产编码无法获取到资产ID的情况
            int num = DataAccessor.ExecuteNonQuery(sqlList);
            // The batch holds the header, one link per asset and one asset update each. On success
            // the key is the first list item and the message the second.
            if (num > 0)
            {
                list.Add(borrowId.ToString());
                list.Add("保存成功!");
            }
            else
            {
                list.Add("-1");
                list.Add("操作失败:服务器忙,请稍后再试!");
            }

            msBorrowRel = null;
            sqlBuilder = null;
            sqlList = null;
            return list;
        }

        /// <summary>
        /// Web counterpart of saveRetInfo. The returner is loginUserId and the return time is the
        /// server time. Only the assets in the assetId argument are stamped and updated; the list
        /// in msRet.retRel is only passed to the prefetch. Returns [key, message] or ["-1", error].
        /// </summary>
        public List<string> NewWebBorRet(MsRet msRet, string loginUserId, string loginDeptId,string assetId)
        {
            List<string> list = new List<string>();
            List<string> sqlList = new List<string>();
            StringBuilder sqlBuilder = new StringBuilder();
            string updateSql = "";

            //归还单号
            Callemex.Interface.CommonCodeInterface asBase = new CommonCodeInterface();
            string borrowCode = string.Empty;
            XElement element = asBase.CreateCode("052012");
            borrowCode = asBase.ParseCode(element);
            // string150 is replaced by the current account date before the insert.
            msRet.string150 = new AssetBLL().GetCurrentAccountDate();
            int retId = 0;
            string borrowId = msRet.borRecId;
            string strCurrentDt = DateLib.GetSysCurDateTime(FormatType.second);

            // 25 columns without system fields, matched one to one by the values below.
            sqlBuilder.Append(" INSERT INTO ASM_B7 (ASM_B7_10,ASM_B7_20,ASM_B7_30,ASM_B7_40,ASM_B7_50,ASM_B7_60,");
            sqlBuilder.Append(" ASM_B7_70,ASM_B7_80,ASM_B7_90,ASM_B7_100,ASM_B7_110,ASM_B7_120,ASM_B7_130,ASM_B7_140,");
            sqlBuilder.Append(" ASM_B7_150,ASM_B7_160,ASM_B7_170,ASM_B7_180,ASM_B7_190,ASM_B7_200,ASM_B7_210,");
            sqlBuilder.Append(" ASM_B7_220,ASM_B7_230,ASM_B7_240,ASM_B7_250 ");
            sqlBuilder.Append(" ) VALUES (  ");

            retId = DataUtils.GetMaxId("ASM_B7", "ASM_B7_10");

            sqlBuilder.Append("'").Append(retId.ToString()).Append("',");
            sqlBuilder.Append("'").Append(borrowId).Append("',");
            sqlBuilder.Append("'").Append(loginUserId).Append("',");
            sqlBuilder.Append("'").Append(strCurrentDt).Append("',");
            sqlBuilder.Append("'").Append(msRet.retMemo.Replace("'", "''")).Append("',");
            // ASM_B7_60 receives retDeptId, the column the return report joins to SYS_A2 as the
            // return department; saveRetInfo writes 0 there.
            sqlBuilder.Append("'").Append(msRet.retDeptId).Append("',");
            sqlBuilder.Append("'").Append(borrowCode);
            sqlBuilder.Append("',");
            // New web batches get ASM_B7_80 '108001' instead of the caller's state.
            sqlBuilder.Append("'").Append("108001").Append("',");
            sqlBuilder.Append("'").Append(msRet.string90.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string100.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string110.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string120.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string130.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string140.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string150.Replace("'", "''")).Append("',");//当前账套年月
            sqlBuilder.Append("'").Append(msRet.string160.Replace("'", "''")).Append("',");

            // The numeric fields are written as quoted, escaped text with no empty-to-0 default. A
            // null value throws, and with no try the exception reaches the caller.
            sqlBuilder.Append("'").Append(msRet.int170.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int180.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int190.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int200.Replace("'", "''")).Append("',");

            sqlBuilder.Append("'").Append(msRet.int210.Replace("'", "''")).Append("',");

            sqlBuilder.Append("'").Append(msRet.category220.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.category230.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(loginUserId).Append("',");
            sqlBuilder.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");
            sqlList.Add(sqlBuilder.ToString());
            sqlBuilder.Remove(0, sqlBuilder.ToString().Length);


            MsBorrowRel msBorrowRel = msRet.retRel;
            string assetIds = (null != msBorrowRel) ? msBorrowRel.assetIds : "";
            DataSet deptUserInfo = new AssetBLL().GetAssetDeptUserById(assetIds);

            // With an empty assetId only the batch row is inserted; the completion check still
            // runs.
            if (!string.IsNullOrEmpty(assetId))
            {
                // ASM_R3_30 and ASM_R3_20 are compared and set as quoted text here, unlike the
                // unquoted form in saveRetInfo.
                updateSql = "UPDATE ASM_R3 SET ASM_R3_30='" + retId.ToString() +
                           "'     WHERE ASM_R3_10 IN (" + assetId + ") AND ASM_R3_20='" + borrowId + "'";
                sqlList.Add(updateSql);


                //归还时则更新资产状态为：已归还
                updateSql = "UPDATE ASM_A1 SET ASM_A1_120='001002',ASM_A1_130=''  " +
                            "WHERE ASM_A1_10 IN (" + assetId + ")";
                // The statement just built sets ASM_A1_120 to '001002', the value NewWebBorrow
                // requires before lending, while saveRetInfo writes '001001'.
                sqlList.Add(updateSql);
            }

            int num = DataAccessor.ExecuteNonQuery(sqlList);
            if (num > 0)
            {
                //更新借用单的是否归还
                string retSign = "1";
                // Same completion test as saveRetInfo: any link of the borrow still at '0' keeps
                // the borrow open.
                string selsql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_20='" + borrowId + "' AND ASM_R3_30='0'";
                using (IDataReader read = DataAccessor.ExecuteReader(selsql))
                {
                if (read.Read() && null != read[0])
                    retSign = "0";
                }
                // Only a fully returned borrow gets ASM_B3_70 = '1'. A failed flag update reports
                // "-1" even though the batch rows are already written.
                if (retSign == "1")
                {
                    updateSql = "UPDATE ASM_B3 SET ASM_B3_70='1' WHERE ASM_B3_10='" + borrowId + "'";
                    num = DataAccessor.ExecuteNonQuery(updateSql);
                    if (num > 0)
                    {
                        list.Add(retId.ToString());
                        list.Add("保存成功!");
                    }
                    else
                    {
                        list.Add("-1");
                        list.Add("操作失败:服务器忙,请稍后再试!");
                    }
                }
                else
                {
                    list.Add(retId.ToString());
                    list.Add("保存成功!");
                }
            }
            else
            {
                list.Add("-1");
                list.Add("操作失败:服务器忙,请稍后再试!");
            }

            msBorrowRel = null;
            sqlBuilder = null;
            sqlList = null;
            return list;
        }

        private bool IsCheckAsset(string assetId)
        {
            bool returnValue = true;
            // assetId goes into IN (...), so a comma list also works. The result is true when at
            // least one listed asset exists with ASM_A1_70 = '0'.
            string sql = string.Format(@"select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");

            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count >= 1)
            {
                returnValue = true;
            }
            else
            {
                returnValue = false;

            }
            return returnValue;
        }
        private string GetStatusById(string assetId)
        {
            string id = string.Empty;
            // Returns ASM_A1_120 of the first matching row, or "" when none matches. With several
            // ids, the row order decides which status is seen.
            string sql = string.Format(@"select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (!(ds.Tables[0].Rows.Count < 1))
            {
                id = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else { id = ""; }
            return id;
        }

        #endregion

        #region 云产品EAM WEB

        /// <summary>
        /// EAM variant of NewWebBorrow. It takes the asset list as an argument and returns
        /// EamMsResult with the generated borrow code in ResultCode instead of the key. It does not
        /// resolve codes for "0" ids, writes empty strings into many columns, and requires
        /// ASM_A1_120 '001001'.
        /// </summary>
        public EamMsResult EamNewWebBorrow(EamMsBorrow msBor, string assetIds, string loginDeptId)
        {
            EamMsResult msRet = new EamMsResult();
            List<string> sqlList = new List<string>();
            StringBuilder sqlBuilder = new StringBuilder();
            string updateSql = "";
            int borrowId = 0;

            //借用回归单号
            Callemex.Interface.CommonCodeInterface asBase = new CommonCodeInterface();
            string borrowCode = string.Empty;
            XElement element = asBase.CreateCode("052011");
            borrowCode = asBase.ParseCode(element);
            
            // retSign is fixed at "0" before it is written into ASM_B3_70.
            msBor.retSign = "0";
            sqlBuilder.Append("INSERT INTO ASM_B3 ( ASM_B3_10,ASM_B3_20,ASM_B3_30,ASM_B3_40,ASM_B3_50,ASM_B3_60,");
            sqlBuilder.Append(" ASM_B3_70,ASM_B3_80,ASM_B3_90,ASM_B3_100,ASM_B3_110,ASM_B3_120,ASM_B3_130,");
            sqlBuilder.Append(" ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_180,ASM_B3_190,ASM_B3_200,");
            sqlBuilder.Append(" ASM_B3_210,ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,ASM_B3_260,ASM_B3_270 ");
            sqlBuilder.Append(" ) VALUES (  ");

            borrowId = DataUtils.GetMaxId("ASM_B3", "ASM_B3_10");

            sqlBuilder.Append("'").Append(borrowId.ToString()).Append("',");
            sqlBuilder.Append("'").Append(msBor.borDeptId).Append("',");
            sqlBuilder.Append("'").Append(msBor.borUserId).Append("',");
            sqlBuilder.Append("'").Append(msBor.borDt.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.borReason.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.borMemo.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.retSign.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'-1','").Append(borrowCode).Append("',");
            sqlBuilder.Append("'").Append("107001").Append("',");
          // ASM_B3_110 takes predictReturnDt, shown by the borrow report as 预计归还日期. ASM_B3_150
          // through ASM_B3_180 are written as empty strings.
          sqlBuilder.Append("'").Append(msBor.predictReturnDt.Replace("'", "''")).Append("',");
          sqlBuilder.Append("'").Append(msBor.string120.Replace("'", "''")).Append("',");
          sqlBuilder.Append("'").Append(msBor.string130.Replace("'", "''")).Append("',");
          sqlBuilder.Append("'").Append(msBor.string140.Replace("'", "''")).Append("',");
          sqlBuilder.Append("'").Append("").Append("',");
          sqlBuilder.Append("'").Append("").Append("',");
          sqlBuilder.Append("'").Append("").Append("',");
          sqlBuilder.Append("'").Append("").Append("',");
          // The handling person and department go into ASM_B3_190 and ASM_B3_200. ASM_B3_210
          // through ASM_B3_260 are empty, so the confirm-user lookup finds nothing.
          sqlBuilder.Append("'").Append(msBor.handlingPersonId.Replace("'", "''")).Append("',");
          sqlBuilder.Append("'").Append(msBor.handlingDeptId.Replace("'", "''")).Append("',");
          sqlBuilder.Append("'").Append("").Append("',");

            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            // ASM_B3_270 closes the row with DateTime.Now in the server's culture format.
            sqlBuilder.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");
            sqlList.Add(sqlBuilder.ToString());
            sqlBuilder.Remove(0, sqlBuilder.ToString().Length);



            //更新资产数据
            string strOutDeptId = string.Empty;
            string strOutUserId = string.Empty;
            string tempAstId = string.Empty;

            // The lender prefetch works as in saveBorrow; assetIds must be a numeric comma list
            // because each id is used in a Select filter.
            DataSet deptUserInfo = new AssetBLL().GetAssetDeptUserById(assetIds);
            string[] astArray = assetIds.Split(',');

            
            int count = astArray.Length;

            for (int i = 0; i < count; i++)
            {
                tempAstId = astArray[i];
                

                if (deptUserInfo != null && deptUserInfo.Tables.Count > 0)
                {
                    DataRow[] rows = deptUserInfo.Tables[0].Select(" ASM_A1_10=" + tempAstId);
                    if (rows.Length > 0)
                    {
                        strOutDeptId = rows[0]["ASM_A1_100"].ToString();
                        strOutUserId = rows[0]["ASM_A1_110"].ToString();
                    }
                }

                // Link rows use quoted values throughout, with '0' in ASM_R3_30 for the completion
                // check of the return savers.
                sqlBuilder.Append("INSERT INTO ASM_R3 (ASM_R3_10,ASM_R3_20,ASM_R3_30,ASM_R3_40,ASM_R3_50) VALUES (");
                sqlBuilder.Append("'").Append(tempAstId).Append("',");
                sqlBuilder.Append("'").Append(borrowId.ToString()).Append("',");
                sqlBuilder.Append("'0',");
                sqlBuilder.Append("'").Append(strOutDeptId).Append("',");
                sqlBuilder.Append("'").Append(strOutUserId).Append("')");

                // Requires ASM_A1_120 '001001', the value saveRetInfo and EamNewWebBorRet restore,
                // rather than NewWebBorrow's '001002'. The first failing asset discards the whole
                // batch.
                if (EamIsCheckAsset(tempAstId) && EamGetStatusById(tempAstId) == "001001")
                {
                    sqlList.Add(sqlBuilder.ToString());

                  //二维码借用通过后 资产状态不产生变化
                    updateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='107003' WHERE ASM_A1_10 IN (" + tempAstId + ")";
                    // The queued update changes only ASM_A1_370 and ASM_A1_380;
                    // DeleteBorrowByFlowId is the path in this class that clears ASM_A1_380 again.
                    sqlList.Add(updateSql);
                    updateSql = "";
                }
                else
                {
                    sqlList.Clear();
                    msRet.ResultNum = "-1";
                    msRet.ResultMsg = "操作失败:资产不存在或状态不可借用!";
                    return msRet;
                }
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);
            }

        // Header, links and asset updates run in one call; any positive count means success.
        int num = DataAccessor.ExecuteNonQuery(sqlList);
            if (num > 0)
            {
                msRet.ResultNum = "1";
                msRet.ResultMsg = "保存成功";
                // ResultCode carries the borrow code from CreateCode, not the numeric key.
                msRet.ResultCode = borrowCode;
            }
            else
            {
                msRet.ResultNum = "-1";
                msRet.ResultMsg ="操作失败:服务器忙,请稍后再试!";
            }

            
            sqlBuilder = null;
            sqlList = null;
            return msRet;
        }

        /// <summary>
        /// EAM counterpart of NewWebBorRet. It inserts the batch, stamps the assets named in
        /// assetId, restores their status, and closes the borrow when no link is left open. The
        /// result carries the return code in ResultCode. loginDeptId is not written, and there is
        /// no try.
        /// </summary>
        public EamMsResult EamNewWebBorRet(EamMsRet msRet, string loginUserId, string loginDeptId, string assetId)
        {
            EamMsResult retResult = new EamMsResult();
            List<string> sqlList = new List<string>();
            StringBuilder sqlBuilder = new StringBuilder();
            string updateSql = "";

            //归还单号
            Callemex.Interface.CommonCodeInterface asBase = new CommonCodeInterface();
            string borrowCode = string.Empty;
            XElement element = asBase.CreateCode("052012");
            borrowCode = asBase.ParseCode(element);
            
            int retId = 0;
            string borrowId = msRet.borRecId;
            string strCurrentDt = DateLib.GetSysCurDateTime(FormatType.second);

            sqlBuilder.Append(" INSERT INTO ASM_B7 (ASM_B7_10,ASM_B7_20,ASM_B7_30,ASM_B7_40,ASM_B7_50,ASM_B7_60,");
            sqlBuilder.Append(" ASM_B7_70,ASM_B7_80,ASM_B7_90,ASM_B7_100,ASM_B7_110,ASM_B7_120,ASM_B7_130,ASM_B7_140,");
            sqlBuilder.Append(" ASM_B7_150,ASM_B7_160,ASM_B7_170,ASM_B7_180,ASM_B7_190,ASM_B7_200,ASM_B7_210,");
            sqlBuilder.Append(" ASM_B7_220,ASM_B7_230,ASM_B7_240,ASM_B7_250 ");
            sqlBuilder.Append(" ) VALUES (  ");

            retId = DataUtils.GetMaxId("ASM_B7", "ASM_B7_10");

            // 25 values in column order; ASM_B7_150 through ASM_B7_170 and ASM_B7_210 through
            // ASM_B7_230 are written as empty strings.
            sqlBuilder.Append("'").Append(retId.ToString()).Append("',");
            sqlBuilder.Append("'").Append(borrowId).Append("',");
            sqlBuilder.Append("'").Append(loginUserId).Append("',");
            sqlBuilder.Append("'").Append(strCurrentDt).Append("',");
            sqlBuilder.Append("'").Append(msRet.retMemo.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.retDeptId).Append("',");
            sqlBuilder.Append("'").Append(borrowCode);
            sqlBuilder.Append("',");
            // As in NewWebBorRet, new batches get ASM_B7_80 '108001'.
            sqlBuilder.Append("'").Append("108001").Append("',");
            sqlBuilder.Append("'").Append(msRet.string90.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string100.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string110.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string120.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string130.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string140.Replace("'", "''")).Append("',");
            
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append(msRet.int180.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int190.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int200.Replace("'", "''")).Append("',");

            sqlBuilder.Append("'").Append("").Append("',");

            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append(loginUserId).Append("',");
            sqlBuilder.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");
            sqlList.Add(sqlBuilder.ToString());
            sqlBuilder.Remove(0, sqlBuilder.ToString().Length);


            if (!string.IsNullOrEmpty(assetId))
            {
                // Only links of this borrow are stamped, with both keys compared as quoted text.
                updateSql = "UPDATE ASM_R3 SET ASM_R3_30='" + retId.ToString() +
                           "'     WHERE ASM_R3_10 IN (" + assetId + ") AND ASM_R3_20='" + borrowId + "'";
                sqlList.Add(updateSql);


                // Restores ASM_A1_120 to '001001', the value EamNewWebBorrow requires, so a
                // returned asset can be borrowed again through that path. ASM_A1_130 is cleared as
                // in the other return savers.
                updateSql = "UPDATE ASM_A1 SET ASM_A1_120='001001',ASM_A1_130=''  " +
                            "WHERE ASM_A1_10 IN (" + assetId + ")";
                sqlList.Add(updateSql);
            }

            // The completion check runs only when the batch statements changed rows.
            int num = DataAccessor.ExecuteNonQuery(sqlList);
            if (num > 0)
            {
                //更新借用单的是否归还
                string retSign = "1";
                // Any link still at '0' means part of the borrow is still out.
                string selsql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_20='" + borrowId + "' AND ASM_R3_30='0'";
                using (IDataReader read = DataAccessor.ExecuteReader(selsql))
                {
                    if (read.Read() && null != read[0])
                        retSign = "0";
                }
                if (retSign == "1")
                {
                    updateSql = "UPDATE ASM_B3 SET ASM_B3_70='1' WHERE ASM_B3_10='" + borrowId + "'";
                    num = DataAccessor.ExecuteNonQuery(updateSql);
                    if (num > 0)
                    {
                        retResult.ResultNum = "1" ;
                        retResult.ResultMsg = "保存成功";
                        // ResultCode carries the return code generated for this batch.
                        retResult.ResultCode = borrowCode;
                    }
                    else
                    {
                        retResult.ResultNum = "-1";
                        retResult.ResultMsg = "操作失败:服务器忙,请稍后再试!";
                    }
                }
                else
                {
                    retResult.ResultNum = "1";
                    retResult.ResultMsg = "保存成功";
                    retResult.ResultCode = borrowCode; 
                }
            }
            else
            {
                retResult.ResultNum = "-1";
                retResult.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }

            sqlBuilder = null;
            sqlList = null;
            return retResult;
        }

        private bool EamIsCheckAsset(string assetId)
        {
            bool returnValue = true;
            // Same existence test as IsCheckAsset: true when any listed id exists with ASM_A1_70 =
            // '0'.
            string sql = string.Format(@"select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");

            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count >= 1)
            {
                returnValue = true;
            }
            else
            {
                returnValue = false;

            }
            return returnValue;
        }
        private string EamGetStatusById(string assetId)
        {
            string id = string.Empty;
            // Same as GetStatusById: the first matching row's ASM_A1_120, or "".
            string sql = string.Format(@"select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (!(ds.Tables[0].Rows.Count < 1))
            {
                id = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else { id = ""; }
            return id;
        }
        #endregion

        /// <summary>
        /// 借用单据查找列表:为云产品提供.不附带资产相关信息
        /// </summary>
        /// <param name="msquery">查询参数</param>
        /// <returns>返回借用单列表</returns>
        public List<MsBorrow> GetBorrowObject(MsQuery msquery)
        {
            List<MsBorrow> msListBorrow = new List<MsBorrow>();
            try
            {
                // Starts from 1=1 so the caller's fragment can always be appended after AND, and
                // an empty queryText lists every borrow.
                string sqlCondition = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    string strSql = msquery.queryText;
                    // Only $$borrowId$$ is mapped here; other placeholders pass through unchanged.
                    strSql = strSql.Replace("$$borrowId$$", "ASM_B3_10");
                    sqlCondition += " AND " + strSql;
                }
                // Same column and join set as GetBorrowInfoByBorRecId, but every join is wrapped
                // in the nested parentheses that the other list queries use.
                string sqlStr = " SELECT ASM_B3_10, ASM_B3_20, ASM_B3_30, ASM_B3_40, ASM_B3_50, ASM_B3_60," +   //6
                                "ASM_B3_70, ASM_B3_80,ASM_B3_90,ASM_B3_100, " +
                                "ASM_B3_110, ASM_B3_120,ASM_B3_130,ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_180,  " + //18
                                "ASM_B3_190,ASM_B3_200,ASM_B3_210,ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,ASM_B3_260, " +
                                "ASM_B3_270,U.SYS_A1_40 AS borUserName, D.SYS_A2_20 AS borDeptName,O.SYS_A1_40 AS operatorUserName, " +
                                "P.SYS_A2_20 AS operatorDeptName,A1.SYS_A1_40 AS modifyUserName,B1.BAS_A1_40 AS borStateName , E.SYS_A1_40 AS confirmUser" +
                                "  FROM (((((((ASM_B3  " +
                                "LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_B3.ASM_B3_30 ) " +
                                "LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ASM_B3.ASM_B3_20 ) " +
                                "LEFT JOIN SYS_A1 O ON O.SYS_A1_10=ASM_B3.ASM_B3_190)  " +
                                "LEFT JOIN SYS_A2 P ON P.SYS_A2_10=ASM_B3.ASM_B3_200) " +
                                "LEFT JOIN SYS_A1 A1 ON A1.SYS_A1_10=ASM_B3.ASM_B3_260) " +
                                "LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B3.ASM_B3_100) " +
                                "LEFT JOIN SYS_A1 E ON E.SYS_A1_10=ASM_B3.ASM_B3_210) " +
                                " WHERE " + sqlCondition;
                // Each row becomes its own MsBorrow. No workflow lookups are done here, so the
                // tache fields stay unset.
                MsBorrow msBorrow = null;
                using (IDataReader read = DataAccessor.ExecuteReader(sqlStr))
                {
                    while (read.Read())
                    {
                        msBorrow = new MsBorrow();
                        msBorrow.borRecId = read["ASM_B3_10"].ToString();
                        msBorrow.borDeptId = read["ASM_B3_20"].ToString();
                        msBorrow.borDeptName = read["borDeptName"].ToString();
                        msBorrow.borUserId = read["ASM_B3_30"].ToString();
                        msBorrow.borUserName = read["borUserName"].ToString();
                        msBorrow.borDt = read["ASM_B3_40"].ToString();
                        msBorrow.borReason = read["ASM_B3_50"].ToString();
                        msBorrow.borMemo = read["ASM_B3_60"].ToString();
                        msBorrow.retSign = read["ASM_B3_70"].ToString();
                        msBorrow.currWfmId = read["ASM_B3_80"].ToString();
                        msBorrow.borrowCode = read["ASM_B3_90"].ToString();
                        msBorrow.borState = read["ASM_B3_100"].ToString();
                        msBorrow.borStateName = read["borStateName"].ToString();
                        msBorrow.string110 = read["ASM_B3_110"].ToString();
                        msBorrow.string120 = read["ASM_B3_120"].ToString();
                        msBorrow.string130 = read["ASM_B3_130"].ToString();
                        msBorrow.string140 = read["ASM_B3_140"].ToString();
                        msBorrow.string150 = read["ASM_B3_150"].ToString();
                        msBorrow.string160 = read["ASM_B3_160"].ToString();
                        msBorrow.string170 = read["ASM_B3_170"].ToString();
                        msBorrow.string180 = read["ASM_B3_180"].ToString();
                        msBorrow.int190 = read["ASM_B3_190"].ToString();
                        msBorrow.handlingPersonName = read["operatorUserName"].ToString();
                        msBorrow.int200 = read["ASM_B3_200"].ToString();
                        msBorrow.handlingDeptName = read["operatorDeptName"].ToString();
                        msBorrow.int210 = read["ASM_B3_210"].ToString();
                        msBorrow.int210Name = read["confirmUser"].ToString();
                        msBorrow.int220 = read["ASM_B3_220"].ToString();
                        msBorrow.int230 = read["ASM_B3_230"].ToString();
                        msBorrow.category240 = read["ASM_B3_240"].ToString();
                        msBorrow.category250 = read["ASM_B3_250"].ToString();
                        msBorrow.modifyUserId = read["ASM_B3_260"].ToString();
                        msBorrow.modifyUserName = read["modifyUserName"].ToString();
                        msBorrow.modifyDate = read["ASM_B3_270"].ToString();
                        msListBorrow.Add(msBorrow);
                    }
                    read.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors propagate to the caller.
                throw ex;
            }
            return msListBorrow;
        }

        #region 借用统计
        /// <summary>
        /// 借用统计
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetBorrowInfoListSQL(MsQuery msQuery, string pageSign)
        {
            // Returns, without running it, a parenthesized SELECT that callers can embed as a
            // subquery. retCount and retSignDesc are computed in SQL through the GH join instead
            // of per-row getRetCount calls.
            string strSql = string.Empty;

            string queryString = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryString))
            {
                queryString = queryString.Replace("$$borUserId$$", "ASM_B3_30");//借用人
                queryString = queryString.Replace("$$borDeptId$$", "ASM_B3_20");//借用部门
                // Only three placeholders are mapped; unlike GetBorrowInfoList, $$borState$$ is
                // left as written.
                queryString = queryString.Replace("$$borDt$$", "ASM_B3_40");//借用时间
            }
            // Same page rule as GetBorrowInfoList: any page other than BORSEARCH adds AND
            // ASM_B3_70<>'1'.
            queryString += pageSign.ToUpper() != "BORSEARCH" ? " AND ASM_B3_70<>'1' " : "";

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(" (SELECT distinct ASM_B3_10 AS borRecId,ASM_B3_20 AS borDeptId,ASM_B3_30 AS borUserId,");
            strBuilder.Append(" ASM_B3_40 AS borDt, ASM_B3_50 AS borReason,ASM_B3_60 AS borMemo,");
            strBuilder.Append(" ASM_B3_70 AS retSign,ASM_B3_90 AS borCode, ");
            // iif(IsNull(...)) turns borrows with no ASM_B7 rows into 0. The next expression uses
            // retCount: '1' gives 已归还, a count above 0 gives 未全部归还, anything else 未归还, matching
            // getRetSignDesc.
            strBuilder.Append(" iif(IsNull(GH.pnumber), 0, GH.pnumber) as retCount,");
            strBuilder.Append(" iif(ASM_B3_70='1','已归还',iif(retCount>0,'未全部归还','未归还')) as retSignDesc,");
            strBuilder.Append(" ASM_B3_100 AS borState,ASM_B3_110 AS returnDate,ASM_B3_180 AS confirmTime,");
            strBuilder.Append(" ASM_B3_190 AS operatorUserId,ASM_B3_200 AS operatorDeptId,");
            strBuilder.Append(" B.BAS_A1_40 AS borStateName,U.SYS_A1_40 AS borUser,");
            strBuilder.Append(" D.SYS_A2_20 AS borDept,JU.SYS_A1_40 AS jbUser,JD.SYS_A2_20 AS jbDept ");
     
            strBuilder.Append(" FROM ((((((((ASM_B3 ");
            strBuilder.Append(" LEFT JOIN ASM_R3 ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20) ");
            strBuilder.Append(" LEFT JOIN ASM_A1 S ON ASM_R3.ASM_R3_10 = S.ASM_A1_10) ");
            strBuilder.Append(" LEFT JOIN BAS_A1 B ON ASM_B3.ASM_B3_100=B.BAS_A1_30)");
            strBuilder.Append(" LEFT JOIN SYS_A1 U ON ASM_B3.ASM_B3_30=U.SYS_A1_10)");
            strBuilder.Append(" LEFT JOIN SYS_A2 D ON ASM_B3.ASM_B3_20=D.SYS_A2_10)");
            strBuilder.Append(" LEFT JOIN SYS_A1 JU ON ASM_B3.ASM_B3_190=JU.SYS_A1_10)");
            strBuilder.Append(" LEFT JOIN SYS_A2 JD ON ASM_B3.ASM_B3_200=JD.SYS_A2_10)");
            // GH counts ASM_B7 rows per borrow key, so each borrow joins at most one GH row, e.g.
            // pnumber 2 after two return batches.
            strBuilder.Append(" LEFT JOIN (SELECT  ASM_B7_20,count(ASM_B7_20) AS pnumber from ASM_B7 GROUP  BY ASM_B7_20 ) GH ON ASM_B3.ASM_B3_10=GH.ASM_B7_20) ");
            strBuilder.Append(" WHERE ");
            strBuilder.Append(queryString);
            // The ORDER BY sits inside the closing parenthesis, as part of the returned subquery.
            strBuilder.Append(" order by ASM_B3_90 desc) ");
            strSql = strBuilder.ToString();
            strBuilder = null;
            return strSql;
        }

        /// <summary>
        /// 借用统计
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetBorrowDetailSQL(MsQuery msQuery)
        {
            try
            {
                string strSql = string.Empty;
                string condition = msQuery.queryText;
                //Query Condition
                if (!string.IsNullOrEmpty(condition))
                {
                    condition = condition.Replace("$$borrowUserId$$", "ASM_B3_30");
                    condition = condition.Replace("$$borrowDeptId$$", "ASM_B3_20");
                    condition = condition.Replace("$$borrowDt$$", "ASM_B3_40");
                    condition = condition.Replace("$$assetType$$", "ASM_A1_60");
                    condition = condition.Replace("$$borrowState$$", "ASM_B3_100");
                }

                StringBuilder strBuilder = new StringBuilder();

                // Same query as GetBorrowDetail, wrapped in parentheses and with an extra
                // borrowTime alias of ASM_B3_40, returned as text.
                strBuilder.Append(" (SELECT ");
                strBuilder.Append("  CStr(ASM_A1_10)+'_'+CStr(B.ASM_B3_10) AS ID,");
                strBuilder.Append("  ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,B.ASM_B3_180 AS CONFIRMTIME,");
                strBuilder.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B3_90 AS BORROWCODE,B.ASM_B3_10 AS BORROWID,");
                strBuilder.Append(" S2.SYS_A2_20 AS BORROWDEPTNAME,S1.SYS_A1_40 AS BORROWUSERNAME,B.ASM_B3_40 AS BORROWDATE,");
                strBuilder.Append(" B.ASM_B3_60 AS BORROWMEMO,C.BAS_A1_40 AS BORROWSTATE,B.ASM_B3_40 AS borrowTime ");
                
                strBuilder.Append(" FROM (((((( ASM_B3 B  ");
                strBuilder.Append(" LEFT JOIN ASM_R3 R ON B.ASM_B3_10=R.ASM_R3_20)");
                strBuilder.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R3_10=A.ASM_A1_10)");
                strBuilder.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B3_20 = S2.SYS_A2_10) ");
                strBuilder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B3_30 = S1.SYS_A1_10) ");
                strBuilder.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B3_100 = C.BAS_A1_30) ");
                strBuilder.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
                
                // As in GetBorrowDetail, the asset filter in WHERE drops rows without an ASM_A1
                // match, and the caller's condition must not be empty.
                strBuilder.Append(" WHERE  A.ASM_A1_70='0' AND ");
                strBuilder.Append(condition);
                strBuilder.Append(" ORDER BY B.ASM_B3_40 DESC ) ");
                strSql = strBuilder.ToString();
                return strSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 借用统计
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetBorrowRetDetailSQL(MsQuery msQuery)
        {
            try
            {
                string strSql = string.Empty;
                string condition = msQuery.queryText;
                //Query Condition
                if (!string.IsNullOrEmpty(condition))
                {
                    condition = condition.Replace("$$borrowUserId$$", "ASM_B3_30");
                    condition = condition.Replace("$$borrowDeptId$$", "ASM_B3_20");
                    condition = condition.Replace("$$borrowDt$$", "ASM_B3_40");
                    condition = condition.Replace("$$assetType$$", "ASM_A1_60");
                    condition = condition.Replace("$$borrowState$$", "ASM_B3_100");
                }

                StringBuilder strBuilder = new StringBuilder();

                // Extends the detail query with the return batch of each link, giving returner
                // name, return time and return memo.
                strBuilder.Append(" (SELECT ");
                strBuilder.Append("  CStr(ASM_A1_10)+'_'+CStr(B.ASM_B3_10) AS ID,");
                strBuilder.Append("  ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,B.ASM_B3_180 AS CONFIRMTIME,");
                strBuilder.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B3_90 AS BORROWCODE,B.ASM_B3_10 AS BORROWID,");
                strBuilder.Append(" S2.SYS_A2_20 AS BORROWDEPTNAME,S1.SYS_A1_40 AS BORROWUSERNAME,B.ASM_B3_40 AS BORROWDATE,");
                strBuilder.Append(" B.ASM_B3_60 AS BORROWMEMO,C.BAS_A1_40 AS BORROWSTATE,B.ASM_B3_40 AS borrowTime,RE.SYS_A1_40 AS reUserName, GH.ASM_B7_40 AS reTime,GH.ASM_B7_50 AS reRemark ");

                strBuilder.Append(" FROM (((((((( ASM_B3 B  ");
                strBuilder.Append(" LEFT JOIN ASM_R3 R ON B.ASM_B3_10=R.ASM_R3_20)");
                strBuilder.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R3_10=A.ASM_A1_10)");
                strBuilder.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B3_20 = S2.SYS_A2_10) ");
                strBuilder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B3_30 = S1.SYS_A1_10) ");
                strBuilder.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B3_100 = C.BAS_A1_30) ");
                strBuilder.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
                // GH groups ASM_B7 by all five selected columns, so each return batch is one GH
                // row. The join matches a link to the batch whose key sits in its ASM_R3_30,
                // giving return data for returned assets and nulls for assets still out.
                strBuilder.Append(" LEFT JOIN (SELECT  ASM_B7_10,ASM_B7_20,ASM_B7_30,ASM_B7_40,ASM_B7_50,count(ASM_B7_20) AS pnumber from ASM_B7 GROUP  BY ASM_B7_10,ASM_B7_20,ASM_B7_30,ASM_B7_40,ASM_B7_50 ) GH ON R.ASM_R3_20=GH.ASM_B7_20 and R.ASM_R3_30=GH.ASM_B7_10) ");
                // The returner's name comes from ASM_B7_30, the same column the return savers fill
                // with the returning user.
                strBuilder.Append(" LEFT JOIN SYS_A1 RE ON GH.ASM_B7_30=RE.SYS_A1_10)");
                strBuilder.Append(" WHERE  A.ASM_A1_70='0' AND ");
                strBuilder.Append(condition);
                strBuilder.Append(" ORDER BY B.ASM_B3_40 DESC ) ");
                strSql = strBuilder.ToString();
                return strSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// 获取资产借用历史
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public DataSet GetAstBorrowInfo(string assetId)
        {
            DataSet returnDataSet = new DataSet();
            DataTable retTable = new DataTable();
            initRetInfoTable(ref retTable);

            // Same history as getAstBorInfo, but names come from joins instead of per-row lookups,
            // and assetId is unquoted here, so it must be numeric.
            string strSql = " SELECT *, U.SYS_A1_40 AS borUser,D.SYS_A2_20 AS borDept FROM ((ASM_B3 LEFT JOIN SYS_A1 U ON ASM_B3.ASM_B3_30=U.SYS_A1_10) " +
              "LEFT JOIN SYS_A2 D ON ASM_B3.ASM_B3_20=D.SYS_A2_10) WHERE ASM_B3_10 IN " +
              " (SELECT ASM_R3_20 FROM ASM_R3 WHERE ASM_R3_10=" + assetId + ")";
            DataSet ds = DataAccessor.ExecuteDataSet(strSql);
            if (ds.Tables.Count > 0)
            {
                DataTable sourceTable = ds.Tables[0];
                DataRow sourceRow, newRow;
                int count = sourceTable.Rows.Count;

                string borRecId = "", retSign = "", retCount = "";
                for (int i = 0; i < count; i++)
                {
                    sourceRow = sourceTable.Rows[i];
                    newRow = retTable.NewRow();
                    borRecId = sourceRow["ASM_B3_10"].ToString();
                    newRow["borRecId"] = borRecId;
                    retSign = sourceRow["ASM_B3_70"].ToString();
                    newRow["retSign"] = retSign;
                    newRow["borDeptName"] = sourceRow["borDept"].ToString();
                    newRow["borUserName"] = sourceRow["borUser"].ToString();
                    newRow["borDt"] = sourceRow["ASM_B3_40"].ToString();
                    newRow["borReason"] = sourceRow["ASM_B3_50"].ToString();
                    newRow["borMemo"] = sourceRow["ASM_B3_60"].ToString();
                    newRow["borCode"] = sourceRow["ASM_B3_90"].ToString();
                    // Each row still costs one getRetCount query to build retCount and
                    // retSignDesc.
                    retCount = getRetCount(borRecId);
                    newRow["retCount"] = retCount;
                    newRow["retSignDesc"] = getRetSignDesc(retCount, retSign);
                    newRow["operatorUserId"] = sourceRow["ASM_B3_190"].ToString();
                    newRow["operatorDeptId"] = sourceRow["ASM_B3_200"].ToString();
                    newRow["returnDate"] = sourceRow["ASM_B3_110"].ToString();
                    // currWfmId and confirmTime are filled; borState and borStateName are left
                    // empty.
                    newRow["currWfmId"] = sourceRow["ASM_B3_80"].ToString();
                    newRow["confirmTime"] = sourceRow["ASM_B3_180"].ToString();
                    retTable.Rows.Add(newRow);
                }
            }
            returnDataSet.Tables.Add(retTable);
            return returnDataSet;
        }

        /// <summary>
        /// 借用统计
        /// </summary>
        /// <param name="borRecId"></param>
        /// <returns></returns>
        public string GetRetInfoListSQL(string borRecId)
        {
            // Parenthesized subquery form of GetRetInfoList; borRecId is unquoted and must be
            // numeric.
            string strSql = " (SELECT *,U.SYS_A1_40 AS retUserName FROM (ASM_B7  " +
                            "LEFT JOIN SYS_A1 U ON ASM_B7.ASM_B7_30=U.SYS_A1_10) WHERE ASM_B7_20=" + borRecId + ") ";
            return strSql;
        }
        #endregion

        #region 报表bs
        #region 借用iReport报表
        /// <summary>
        /// Builds the print DataSet for one or more borrows, with recordId allowed as a comma list.
        /// Table borrow holds the headers, borrowRel the links with lender names, and asset the
        /// asset rows tagged with their borrow key in id and enriched with the lender columns.
        /// Tables with no rows are left out.
        /// </summary>
        public DataSet GetBorrowReport(string recordId)
        {
            DataSet returnDataSet = new DataSet();

            StringBuilder sqlBuilder = new StringBuilder();

            // Collects the ids of all assets linked to the listed borrows; the link query below
            // filters on them.
            string assetIds = GetAssetIdForBorrow(recordId);

            #region 借用信息
            sqlBuilder.Append("select B.ASM_B3_90 as 单据编号,B.ASM_B3_40 as 登记时间,");
            sqlBuilder.Append(" D.SYS_A2_20 as 借用部门,U.SYS_A1_40 as 借用人员,");
            sqlBuilder.Append(" B.ASM_B3_50 as 借用原因,B.ASM_B3_60 as 借用备注,");
            // The returned flag here has only two values, unlike the three-way description from
            // getRetSignDesc.
            sqlBuilder.Append(" iif(B.ASM_B3_70='1', '已归还', '未归还') as 是否已归还,b1.BAS_A1_40 as 借用状态,");
            sqlBuilder.Append(" B.ASM_B3_110 as 预计归还日期,JU.SYS_A1_40 as 经办人员,");
            sqlBuilder.Append(" JD.SYS_A2_20 as 经办部门,B2.SYS_A1_40 as 录入人员,");
            sqlBuilder.Append(" ASM_B3_9995 as 创建时间, c2.SYS_A2_20 as 所属部门,B.ASM_B3_10 AS id ");
            sqlBuilder.Append(" FROM (((((((ASM_B3 B");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=B.ASM_B3_20)");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=B.ASM_B3_30)");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 JD ON JD.SYS_A2_10=B.ASM_B3_200)");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 JU ON JU.SYS_A1_10=B.ASM_B3_190)");
            sqlBuilder.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = B.ASM_B3_100) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 B2 ON B.ASM_B3_9994 = B2.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 c2 ON B.ASM_B3_9991 = c2.SYS_A2_10) ");
            // The header query closes with ";" after the IN list; recordId goes in unquoted.
            sqlBuilder.Append(" where asm_b3_10 IN (").Append(recordId).Append(") ");
            sqlBuilder.Append(";");
            DataTable borInfo = DataAccessor.ExecuteDataSet(sqlBuilder.ToString()).Tables[0];
            #endregion 

            sqlBuilder.Clear();

            #region 借用资产关系
            sqlBuilder.Append(" SELECT U.SYS_A1_40 AS 借出方人员,D.SYS_A2_20 as 借出方部门,A.ASM_A1_20 as 资产编号,");
            // id is ASM_R3_20 here, so each link row carries the borrow key that the borrow table
            // exposes as id.
            sqlBuilder.Append(" R.ASM_R3_10 AS 资产Id,R.ASM_R3_20 as id ");
            sqlBuilder.Append(" FROM (((ASM_R3  R");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R3_50 = U.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R3_40 = D.SYS_A2_10) ");
            sqlBuilder.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R3_10) ");
            sqlBuilder.Append(" where ASM_R3_20 IN (").Append(recordId).Append(") and ASM_R3_10 in (").Append(assetIds);
            sqlBuilder.Append(") ");
            sqlBuilder.Append(";");
            DataTable borRelInfo = DataAccessor.ExecuteDataSet(sqlBuilder.ToString()).Tables[0];
            #endregion

            sqlBuilder.Clear();

            #region 借用资产信息
            DataTable assetInfo = null;
            // Each borrow key gets its own asset query, built by AssetBLL.GetAssetSQL around a
            // sub-select of that borrow's linked asset ids.
            string[] recordIds = recordId.Split(',');
            if (recordIds.Length > 0)
            {
                AssetBLL asBall = new AssetBLL();
                for (int i = 0; i < recordIds.Length; i++)
                {
                    string strAstIds = "SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_20=" + recordIds[i];
                    string strSql = asBall.GetAssetSQL(strAstIds);
                    DataTable tempTable = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                    DataColumn dc = new DataColumn("id", typeof(string));
                    tempTable.Columns.Add(dc);

                    if (null == assetInfo)
                    {
                        // Clone copies the first result's columns, including the added id column,
                        // but no rows; rows from every borrow are then added into it.
                        assetInfo = tempTable.Clone();
                    }

                    foreach (DataRow dr in tempTable.Rows)
                    {
                        // Writing id into the source row before copying ItemArray tags each asset
                        // with the borrow it came from. An asset linked to borrows 5 and 6 appears
                        // twice, once with id 5 and once with id 6.
                        dr["id"] = recordIds[i];
                        assetInfo.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }
            #endregion
            if (borInfo != null && borInfo.Rows.Count > 0)
            {
                borInfo.TableName = "borrow";
                // Copy is used because a DataTable can belong to only one DataSet, and borInfo
                // still belongs to the set that ExecuteDataSet returned.
                returnDataSet.Tables.Add(borInfo.Copy());
            }

            if (borRelInfo != null && borRelInfo.Rows.Count > 0)
            {
                borRelInfo.TableName = "borrowRel";
                returnDataSet.Tables.Add(borRelInfo.Copy());
            }


            // The lender columns are added to assetInfo and filled by matching 资产编号 against
            // borrowRel, so GetAssetSQL must return a column of that name. The first matching link
            // wins when a code occurs in several borrows.
            if (borRelInfo != null && null != assetInfo)
            {
                #region 资产借出方人员部门
                DataColumn dc1 = new DataColumn("借出方部门", typeof(string));
                assetInfo.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("借出方人员", typeof(string));
                assetInfo.Columns.Add(dc2);
                DataRow[] rows = null;
                for (int i = 0; i < assetInfo.Rows.Count; i++)
                {
                    string code = assetInfo.Rows[i]["资产编号"].ToString();
                    // The code is placed in quotes inside a DataTable filter expression, so the
                    // comparison is textual.
                    rows = borRelInfo.Select(" 资产编号='" + code + "'");
                    if (rows != null && rows.Length > 0)
                    {
                        assetInfo.Rows[i]["借出方部门"] = rows[0]["借出方部门"].ToString();
                        assetInfo.Rows[i]["借出方人员"] = rows[0]["借出方人员"].ToString();
                    }
                }
                #endregion
            }

            // The asset table is added last, after its lender columns are filled, so the copy
            // includes them.
            if (assetInfo != null && assetInfo.Rows.Count > 0)
            {
                assetInfo.TableName = "asset";
                returnDataSet.Tables.Add(assetInfo.Copy());
            }
            sqlBuilder = null;
            return returnDataSet;
        }
        /// <summary>
        /// 报表打印并显示设计样式：借用
        /// </summary>
        /// <returns></returns>
        public DataSet GetBorrowReportForDesign()
        {
            // Design-time sample: builds the same tables as GetBorrowReport for the first borrow
            // that an unconditioned TOP 1 query returns. The link table feeds the lender columns
            // but is not added to the set.
            DataSet returnDataSet = new DataSet();

            StringBuilder sqlBuilder = new StringBuilder();

            #region 借用信息
            // TOP 1 without ORDER BY takes whichever row the database returns first.
            sqlBuilder.Append("select top 1 B.ASM_B3_90 as 单据编号,B.ASM_B3_40 as 登记时间,");
            sqlBuilder.Append(" D.SYS_A2_20 as 借用部门,U.SYS_A1_40 as 借用人员,");
            sqlBuilder.Append(" B.ASM_B3_50 as 借用原因,B.ASM_B3_60 as 借用备注,");
            sqlBuilder.Append(" iif(B.ASM_B3_70='1', '已归还', '未归还') as 是否已归还,b1.BAS_A1_40 as 借用状态,");
            sqlBuilder.Append(" B.ASM_B3_110 as 预计归还日期,JU.SYS_A1_40 as 经办人员,");
            sqlBuilder.Append(" JD.SYS_A2_20 as 经办部门,B2.SYS_A1_40 as 录入人员,");
            sqlBuilder.Append(" ASM_B3_9995 as 创建时间, c2.SYS_A2_20 as 所属部门,B.ASM_B3_10 AS id ");
            sqlBuilder.Append(" FROM (((((((ASM_B3 B");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=B.ASM_B3_20)");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=B.ASM_B3_30)");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 JD ON JD.SYS_A2_10=B.ASM_B3_200)");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 JU ON JU.SYS_A1_10=B.ASM_B3_190)");
            sqlBuilder.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = B.ASM_B3_100) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 B2 ON B.ASM_B3_9994 = B2.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 c2 ON B.ASM_B3_9991 = c2.SYS_A2_10) ");
            sqlBuilder.Append(";");
            DataTable borInfo = DataAccessor.ExecuteDataSet(sqlBuilder.ToString()).Tables[0];
            #endregion 
            sqlBuilder.Clear();
            string recordId = string.Empty;
            string assetIds = string.Empty;
          // With no borrows at all, recordId stays empty, every later step is skipped, and the
          // DataSet comes back with no tables.
          if(borInfo.Rows.Count > 0){
            recordId=borInfo.Rows[0]["id"].ToString();
            assetIds = GetAssetIdForBorrow(recordId);
           }
            // Everything below uses the single sampled key; the split yields one element.
            if (!string.IsNullOrEmpty(recordId)) {
            #region 借用资产关系
            sqlBuilder.Append(" SELECT U.SYS_A1_40 AS 借出方人员,D.SYS_A2_20 as 借出方部门,A.ASM_A1_20 as 资产编号,");
            sqlBuilder.Append(" R.ASM_R3_10 AS 资产Id,R.ASM_R3_20 as id ");
            sqlBuilder.Append(" FROM (((ASM_R3  R");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R3_50 = U.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R3_40 = D.SYS_A2_10) ");
            sqlBuilder.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R3_10) ");
            sqlBuilder.Append(" where ASM_R3_20 IN (").Append(recordId).Append(") and ASM_R3_10 in (").Append(assetIds);
            sqlBuilder.Append(") ");
            sqlBuilder.Append(";");
            DataTable borRelInfo = DataAccessor.ExecuteDataSet(sqlBuilder.ToString()).Tables[0];
            #endregion

            sqlBuilder.Clear();

            #region 借用资产信息
            DataTable assetInfo = null;
            string[] recordIds = recordId.Split(',');
            if (recordIds.Length > 0)
            {
                AssetBLL asBall = new AssetBLL();
                for (int i = 0; i < recordIds.Length; i++)
                {
                    string strAstIds = "SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_20=" + recordIds[i];
                    string strSql = asBall.GetAssetSQL(strAstIds);
                    DataTable tempTable = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                    DataColumn dc = new DataColumn("id", typeof(string));
                    tempTable.Columns.Add(dc);

                    if (null == assetInfo)
                    {
                        assetInfo = tempTable.Clone();
                    }

                    foreach (DataRow dr in tempTable.Rows)
                    {
                        dr["id"] = recordIds[i];
                        assetInfo.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }
            #endregion
            if (borInfo != null && borInfo.Rows.Count > 0)
            {
                borInfo.TableName = "borrow";
                returnDataSet.Tables.Add(borInfo.Copy());
            }


            // The lender columns are matched by asset code exactly as in GetBorrowReport.
            if (borRelInfo != null && null != assetInfo)
            {
                #region 资产借出方人员部门
                DataColumn dc1 = new DataColumn("借出方部门", typeof(string));
                assetInfo.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("借出方人员", typeof(string));
                assetInfo.Columns.Add(dc2);
                DataRow[] rows = null;
                for (int i = 0; i < assetInfo.Rows.Count; i++)
                {
                    string code = assetInfo.Rows[i]["资产编号"].ToString();
                    rows = borRelInfo.Select(" 资产编号='" + code + "'");
                    if (rows != null && rows.Length > 0)
                    {
                        assetInfo.Rows[i]["借出方部门"] = rows[0]["借出方部门"].ToString();
                        assetInfo.Rows[i]["借出方人员"] = rows[0]["借出方人员"].ToString();
                    }
                }
                #endregion
            }

            if (assetInfo != null && assetInfo.Rows.Count > 0)
            {
                assetInfo.TableName = "asset";
                returnDataSet.Tables.Add(assetInfo.Copy());
            }
          }
            sqlBuilder = null;
            return returnDataSet;
        }
        /// <summary>
        /// 根据登记Id获取关联资产ids
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        private string GetAssetIdForBorrow(string recordId)
        {
            // recordId goes into IN (...), so a comma list of borrow keys works; the result is a
            // comma list of their linked asset ids, or "" if none.
            string sql = "select ASM_R3_10 from ASM_R3 where ASM_R3_20 in (" + recordId + ")";
            string assetIds = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql.ToString()))
            {
                while (reader.Read())
                {
                    // Same join rule as GetBorAstIds: no comma before the first id.
                    assetIds += assetIds == "" ? reader["ASM_R3_10"].ToString() : "," + reader["ASM_R3_10"].ToString();
                }
            }
            return assetIds;
        }
        #endregion

        #region 归还 报表
        /// <summary>
        /// Print set for return batches, with recordId allowed as a comma list of ASM_B7 keys.
        /// borReturn holds the batches with returner, return dept, modifier and creator names; link
        /// rows selected by ASM_R3_30 fill the lender columns of the asset table but are not added
        /// themselves.
        /// </summary>
        public DataSet GetBorrowRetReport(string recordId)
        {
            DataSet returnDataSet = new DataSet();

            StringBuilder sqlBuilder = new StringBuilder();

            // Collects the assets stamped with any of the listed batches through ASM_R3_30.
            string assetIds = GetAssetIdForBorrowInfo(recordId);
            #region 归还信息
            sqlBuilder.Append(" SELECT  B.ASM_B7_70 as 借用归还单编号,");
            sqlBuilder.Append(" U.SYS_A1_40 as 归还人,D.SYS_A2_20 as 归还部门,");
            sqlBuilder.Append(" B.ASM_B7_40 as 归还时间,B.ASM_B7_50 as 归还说明,");
            sqlBuilder.Append(" S1.SYS_A1_40 as 修改人员,B.ASM_B7_250 as 修改时间,S2.SYS_A1_40 as 录入人员,");
            sqlBuilder.Append(" B.ASM_B7_9995 as 创建时间, s3.SYS_A2_20 as 所属部门,B.ASM_B7_10 AS id ");
            sqlBuilder.Append(" FROM (((((ASM_B7 B");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 D on D.SYS_A2_10=B.ASM_B7_60)");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 U on U.SYS_A1_10=B.ASM_B7_30)");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B7_240 = S1.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 S2 ON B.ASM_B7_9994 = S2.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 S3 ON B.ASM_B7_9991 = S3.SYS_A2_10) ");
            // Batches are selected by ASM_B7_10, unquoted.
            sqlBuilder.Append(" where ASM_B7_10 IN (").Append(recordId).Append(")");
            sqlBuilder.Append(";");
            DataTable borRetInfo = DataAccessor.ExecuteDataSet(sqlBuilder.ToString()).Tables[0];
            #endregion 

            sqlBuilder.Clear();
            // A batch with no stamped assets skips the link and asset queries, leaving only
            // borReturn in the set.
            if (!string.IsNullOrEmpty(assetIds))
            {

            
            #region 归还资产关系
            sqlBuilder.Append(" SELECT U.SYS_A1_40 AS 借出方人员,D.SYS_A2_20 as 借出方部门,A.ASM_A1_20 as 资产编号,");
            // id is ASM_R3_30 here, so each link carries the batch key that borReturn exposes as
            // id.
            sqlBuilder.Append(" R.ASM_R3_10 AS 资产Id,R.ASM_R3_30 AS id ");
            sqlBuilder.Append(" FROM (((ASM_R3  R ");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R3_50 = U.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R3_40 = D.SYS_A2_10) ");
            sqlBuilder.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R3_10) ");
            sqlBuilder.Append(" where ASM_R3_30 IN (").Append(recordId).Append(") and ASM_R3_10 in (").Append(assetIds);
            sqlBuilder.Append(") ");
            sqlBuilder.Append(";");
            DataTable borRelInfo = DataAccessor.ExecuteDataSet(sqlBuilder.ToString()).Tables[0];
            #endregion

            #region  归还资产信息
            DataTable assetInfo = null;
            string[] recordIds = recordId.Split(',');
            if (recordIds.Length > 0)
            {
                AssetBLL asBall = new AssetBLL();
                for (int i = 0; i < recordIds.Length; i++)
                {
                    // Per batch key, the asset query is built over the links stamped with that
                    // batch.
                    string strAstIds = "SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_30=" + recordIds[i];
                    string strSql = asBall.GetAssetSQL(strAstIds);
                    DataTable tempTable = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                    DataColumn dc = new DataColumn("id", typeof(string));
                    tempTable.Columns.Add(dc);

                    if (null == assetInfo)
                    {
                        assetInfo = tempTable.Clone();
                    }

                    foreach (DataRow dr in tempTable.Rows)
                    {
                        dr["id"] = recordIds[i];
                        assetInfo.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }
            #endregion
            // borReturn is added only when the header query returned rows; Copy detaches it from
            // its source set.
            if (borRetInfo != null && borRetInfo.Rows.Count > 0)
            {
                borRetInfo.TableName = "borReturn";
                returnDataSet.Tables.Add(borRetInfo.Copy());
            }


            // The lender columns are matched by asset code, as in the borrow report.
            if (borRelInfo != null && null != assetInfo)
            {
                #region 资产借出方人员部门
                DataColumn dc1 = new DataColumn("借出方部门", typeof(string));
                assetInfo.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("借出方人员", typeof(string));
                assetInfo.Columns.Add(dc2);
                DataRow[] rows = null;
                for (int i = 0; i < assetInfo.Rows.Count; i++)
                {
                    string code = assetInfo.Rows[i]["资产编号"].ToString();
                    rows = borRelInfo.Select(" 资产编号='" + code + "'");
                    if (rows != null && rows.Length > 0)
                    {
                        assetInfo.Rows[i]["借出方部门"] = rows[0]["借出方部门"].ToString();
                        assetInfo.Rows[i]["借出方人员"] = rows[0]["借出方人员"].ToString();
                    }
                }
                #endregion
            }

            if (assetInfo != null && assetInfo.Rows.Count > 0)
            {
                assetInfo.TableName = "asset";
                returnDataSet.Tables.Add(assetInfo.Copy());
            }
          }
            return returnDataSet;
        }
    /// <summary>
    /// 报表打印并显示设计样式：归还
    /// </summary>
    /// <returns></returns>
        public DataSet GetBorrowRetReportForDesign()
        {
            DataSet returnDataSet = new DataSet();

            StringBuilder sqlBuilder = new StringBuilder();

            #region 归还信息
            // Design-time sample of GetBorrowRetReport built from the first batch that TOP 1
            // returns.
            sqlBuilder.Append(" SELECT top 1 B.ASM_B7_70 as 借用归还单编号,");
            sqlBuilder.Append(" U.SYS_A1_40 as 归还人,D.SYS_A2_20 as 归还部门,");
            sqlBuilder.Append(" B.ASM_B7_40 as 归还时间,B.ASM_B7_50 as 归还说明,");
            sqlBuilder.Append(" S1.SYS_A1_40 as 修改人员,B.ASM_B7_250 as 修改时间,S2.SYS_A1_40 as 录入人员,");
            sqlBuilder.Append(" B.ASM_B7_9995 as 创建时间, s3.SYS_A2_20 as 所属部门,B.ASM_B7_10 AS id ");
            sqlBuilder.Append(" FROM (((((ASM_B7 B");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 D on D.SYS_A2_10=B.ASM_B7_60)");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 U on U.SYS_A1_10=B.ASM_B7_30)");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B7_240 = S1.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 S2 ON B.ASM_B7_9994 = S2.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 S3 ON B.ASM_B7_9991 = S3.SYS_A2_10) ");
            sqlBuilder.Append(" ;");
            DataTable borRetInfo = DataAccessor.ExecuteDataSet(sqlBuilder.ToString()).Tables[0];
            #endregion 

            sqlBuilder.Clear();
            string assetIds = string.Empty;
            string s_recordId = string.Empty;
          // With no batches, or a batch with no stamped assets, assetIds stays empty and the
          // DataSet comes back with no tables.
          if(borRetInfo.Rows.Count > 0){
            s_recordId=borRetInfo.Rows[0]["id"].ToString();
            assetIds = GetAssetIdForBorrowInfo(s_recordId);
          }
          // Everything below uses the single sampled batch key.
          if (!string.IsNullOrEmpty(assetIds)) {
            #region 归还资产关系
            sqlBuilder.Append(" SELECT U.SYS_A1_40 AS 借出方人员,D.SYS_A2_20 as 借出方部门,A.ASM_A1_20 as 资产编号,");
            sqlBuilder.Append(" R.ASM_R3_10 AS 资产Id,R.ASM_R3_30 AS id ");
            sqlBuilder.Append(" FROM (((ASM_R3  R ");
            sqlBuilder.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R3_50 = U.SYS_A1_10) ");
            sqlBuilder.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R3_40 = D.SYS_A2_10) ");
            sqlBuilder.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R3_10) ");
            sqlBuilder.Append(" where ASM_R3_30 IN (").Append(s_recordId).Append(") and ASM_R3_10 in (").Append(assetIds);
            sqlBuilder.Append(") ");
            sqlBuilder.Append(";");
            DataTable borRelInfo = DataAccessor.ExecuteDataSet(sqlBuilder.ToString()).Tables[0];
            #endregion

            sqlBuilder.Clear();

            #region  归还资产信息
            DataTable assetInfo = null;
            string[] recordIds = s_recordId.Split(',');
            if (recordIds.Length > 0)
            {
                AssetBLL asBall = new AssetBLL();
                for (int i = 0; i < recordIds.Length; i++)
                {
                    // One asset query for the sampled batch, built by GetAssetSQL over its stamped
                    // links.
                    string strAstIds = "SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_30=" + recordIds[i];
                    string strSql = asBall.GetAssetSQL(strAstIds);
                    DataTable tempTable = DataAccessor.ExecuteDataSet(strSql).Tables[0];
                    DataColumn dc = new DataColumn("id", typeof(string));
                    tempTable.Columns.Add(dc);

                    if (null == assetInfo)
                    {
                        assetInfo = tempTable.Clone();
                    }

                    foreach (DataRow dr in tempTable.Rows)
                    {
                        dr["id"] = recordIds[i];
                        assetInfo.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }
            #endregion
            if (borRetInfo != null && borRetInfo.Rows.Count > 0)
            {
                borRetInfo.TableName = "borReturn";
                returnDataSet.Tables.Add(borRetInfo.Copy());
            }


            if (borRelInfo != null && null != assetInfo)
            {
                #region 资产借出方人员部门
                DataColumn dc1 = new DataColumn("借出方部门", typeof(string));
                assetInfo.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("借出方人员", typeof(string));
                assetInfo.Columns.Add(dc2);
                DataRow[] rows = null;
                for (int i = 0; i < assetInfo.Rows.Count; i++)
                {
                    string code = assetInfo.Rows[i]["资产编号"].ToString();
                    rows = borRelInfo.Select(" 资产编号='" + code + "'");
                    if (rows != null && rows.Length > 0)
                    {
                        assetInfo.Rows[i]["借出方部门"] = rows[0]["借出方部门"].ToString();
                        assetInfo.Rows[i]["借出方人员"] = rows[0]["借出方人员"].ToString();
                    }
                }
                #endregion
            }

            if (assetInfo != null && assetInfo.Rows.Count > 0)
            {
                assetInfo.TableName = "asset";
                returnDataSet.Tables.Add(assetInfo.Copy());
            }
            }
            return returnDataSet;
        }
        /// <summary>
        /// 根据归还登记Id获取关联资产ids
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        private string GetAssetIdForBorrowInfo(string recordId)
        {
            // Comma list of the asset ids stamped with any of the listed return batches, or "" if
            // none.
            string sql = "select ASM_R3_10 from ASM_R3 where ASM_R3_30 IN (" + recordId + ")";
            string assetIds = "";
            using (IDataReader reader = DataAccessor.ExecuteReader(sql.ToString()))
            {
                while (reader.Read())
                {
                    assetIds += assetIds == "" ? reader["ASM_R3_10"].ToString() : "," + reader["ASM_R3_10"].ToString();
                }
            }
            return assetIds;
        }

        #endregion

        #region 借用统计报表
        /// <summary>
        /// 借用明细统计查询 用于报表打印
        /// </summary>
        /// <param name="assetIds">资产Ids</param>
        /// <param name="borrowIds">借用Ids</param>
        /// <returns>借用统计查询 用于报表打印</returns>
        public DataSet GetBorrowDetailReport(string assetIds, string borrowIds)
        {
            // Flat print table named asset: one row per ASM_R3 link whose asset is in assetIds and
            // whose borrow is in borrowIds, with asset descriptors resolved through BAS_A1, DIC_A4
            // and SYS lookups and the borrow header fields. Both arguments are comma lists placed
            // unquoted inside IN (...).
            StringBuilder sqlBuilder = new StringBuilder();
            DataSet retDataSet = new DataSet();
            try
            {
                // The aliases are the column captions the report uses, so renaming one changes the
                // printed layout.
                sqlBuilder.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                sqlBuilder.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                sqlBuilder.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                sqlBuilder.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                sqlBuilder.Append(" M.BAS_A1_40 AS 增加方式,TC.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                sqlBuilder.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                sqlBuilder.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                sqlBuilder.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                sqlBuilder.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                sqlBuilder.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                sqlBuilder.Append(" A.ASM_A1_400 AS 报废日期,A.ASM_A1_410 AS 启用日期,");
                sqlBuilder.Append(" A.ASM_A1_500 AS 使用月限,A.ASM_A1_510 AS 资产用途,");
                sqlBuilder.Append(" A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                sqlBuilder.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                sqlBuilder.Append(" A.ASM_A1_450 AS 最后标签打印时间,");
                sqlBuilder.Append(" S1.SYS_A1_40 AS 借出方人员,S2.SYS_A2_20 as 借出方部门,");
                sqlBuilder.Append(" D1.SYS_A2_20 as 借用部门,U1.SYS_A1_40 as 借用人员,");
                sqlBuilder.Append(" B3.ASM_B3_90 as 借用单编号,B1.BAS_A1_40 as 借用状态,");
                sqlBuilder.Append(" B3.ASM_B3_40 as 借用时间,B3.ASM_B3_50 as 借用原因,");
                sqlBuilder.Append(" B3.ASM_B3_60 as 借用备注,B3.ASM_B3_70 as 是否已归还,");
                sqlBuilder.Append(" B3.ASM_B3_110 as 预计归还日期, B2.SYS_A1_40 as 录入人员,");
                sqlBuilder.Append(" B3.ASM_B3_190 as 经办人员,B3.ASM_B3_200 as 经办部门,");
                sqlBuilder.Append(" B3.ASM_B3_9995 as 创建时间, C2.SYS_A2_20 as 所属部门 ");
                // One opening parenthesis stands for each LEFT JOIN below, since each join closes
                // one; adding a join needs one more here.
                sqlBuilder.Append(" FROM (((((((((((((((((((((((((ASM_A1  A");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 G ON A.ASM_A1_160 = G.SYS_A2_10) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 TC ON A.ASM_A1_180 = TC.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                // From here the asset is tied to its links; the lender names come from ASM_R3_50
                // (person) and ASM_R3_40 (dept).
                sqlBuilder.Append(" LEFT JOIN ASM_R3 R3 ON A.ASM_A1_10=R3.ASM_R3_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 S1 ON R3.ASM_R3_50 = S1.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 S2 ON R3.ASM_R3_40 = S2.SYS_A2_10) ");
                //借用判断条件
                sqlBuilder.Append(" LEFT JOIN ASM_B3 B3 ON B3.ASM_B3_10=R3.ASM_R3_20)  ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 D1 ON B3.ASM_B3_20=D1.SYS_A2_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 U1 ON B3.ASM_B3_30=U1.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 B1 ON B3.ASM_B3_100=B1.BAS_A1_30 ) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 B2 ON B3.ASM_B3_9994 = B2.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 C2 ON B3.ASM_B3_9991 = C2.SYS_A2_10) ");
                // The filter on ASM_R3 columns in WHERE keeps only assets that have a link into
                // one of the listed borrows.
                sqlBuilder.Append(" where ASM_R3_10 in (").Append(assetIds).Append(") and asm_a1_70='0' and ASM_R3_20 in (").Append(borrowIds);
                sqlBuilder.Append(")");
                retDataSet = DataAccessor.ExecuteDataSet(sqlBuilder.ToString());
                // Any failure is caught with an empty catch, so the caller receives an empty
                // DataSet, or the result without its table renamed, instead of an exception.
                retDataSet.Tables[0].TableName = "asset";
            }
            catch (Exception)
            {
            }
            return retDataSet;
        }
        /// <summary>
        /// 打印显示样式
        /// </summary>
        /// <returns></returns>
        public DataSet GetBorrowDetailReportForDesign()
        {
            StringBuilder sqlBuilder = new StringBuilder();
            DataSet retDataSet = new DataSet();
            try
            {
                string assetIds = string.Empty;
                string borrowIds = string.Empty;
                // Takes a single link row as sample data; TOP 1 without ORDER BY picks whichever
                // link the database returns first.
                string strAstIds = "SELECT TOP 1 ASM_R3_10,ASM_R3_20 FROM ASM_R3";
                using (IDataReader read = DataAccessor.ExecuteReader(strAstIds))
                {
                    // With no link rows both id strings stay empty and go into the IN lists as
                    // they are.
                    while (read.Read())
                    {
                        assetIds = read["ASM_R3_10"].ToString();
                        borrowIds = read["ASM_R3_20"].ToString();
                    }
                    read.Close();
                }
                sqlBuilder.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                sqlBuilder.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                sqlBuilder.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                sqlBuilder.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                sqlBuilder.Append(" M.BAS_A1_40 AS 增加方式,TC.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                sqlBuilder.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                sqlBuilder.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                sqlBuilder.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                sqlBuilder.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                sqlBuilder.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                sqlBuilder.Append(" A.ASM_A1_400 AS 报废日期,A.ASM_A1_410 AS 启用日期,");
                sqlBuilder.Append(" A.ASM_A1_500 AS 使用月限,A.ASM_A1_510 AS 资产用途,");
                sqlBuilder.Append(" A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                sqlBuilder.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");

                sqlBuilder.Append(" A.ASM_A1_450 AS 最后标签打印时间,");
                sqlBuilder.Append(" S1.SYS_A1_40 AS 借出方人员,S2.SYS_A2_20 as 借出方部门,");
                sqlBuilder.Append(" D1.SYS_A2_20 as 借用部门,U1.SYS_A1_40 as 借用人员,");
                sqlBuilder.Append(" B3.ASM_B3_90 as 借用单编号,B1.BAS_A1_40 as 借用状态,");
                sqlBuilder.Append(" B3.ASM_B3_40 as 借用时间,B3.ASM_B3_50 as 借用原因,");
                sqlBuilder.Append(" B3.ASM_B3_60 as 借用备注,B3.ASM_B3_70 as 是否已归还,");
                sqlBuilder.Append(" B3.ASM_B3_110 as 预计归还日期, B2.SYS_A1_40 as 录入人员,");
                sqlBuilder.Append(" B3.ASM_B3_190 as 经办人员,B3.ASM_B3_200 as 经办部门,");
                sqlBuilder.Append(" B3.ASM_B3_9995 as 创建时间, C2.SYS_A2_20 as 所属部门 ");

                sqlBuilder.Append(" FROM (((((((((((((((((((((((((ASM_A1  A");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 G ON A.ASM_A1_160 = G.SYS_A2_10) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 TC ON A.ASM_A1_180 = TC.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                sqlBuilder.Append(" LEFT JOIN ASM_R3 R3 ON A.ASM_A1_10=R3.ASM_R3_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 S1 ON R3.ASM_R3_50 = S1.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 S2 ON R3.ASM_R3_40 = S2.SYS_A2_10) ");
                //借用判断条件
                sqlBuilder.Append(" LEFT JOIN ASM_B3 B3 ON B3.ASM_B3_10=R3.ASM_R3_20)  ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 D1 ON B3.ASM_B3_20=D1.SYS_A2_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 U1 ON B3.ASM_B3_30=U1.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN BAS_A1 B1 ON B3.ASM_B3_100=B1.BAS_A1_30 ) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A1 B2 ON B3.ASM_B3_9994 = B2.SYS_A1_10) ");
                sqlBuilder.Append(" LEFT JOIN SYS_A2 C2 ON B3.ASM_B3_9991 = C2.SYS_A2_10) ");

                // The sampled asset and borrow keys feed the same filter that
                // GetBorrowDetailReport uses.
                sqlBuilder.Append(" where ASM_R3_10 in (").Append(assetIds).Append(") and asm_a1_70='0' and ASM_R3_20 in (").Append(borrowIds);
                sqlBuilder.Append(")");
                retDataSet = DataAccessor.ExecuteDataSet(sqlBuilder.ToString());
                retDataSet.Tables[0].TableName = "asset";
            }
            catch (Exception)
            {
            }
            return retDataSet;
        }
        #endregion
        #endregion 报表bs
    }
}
