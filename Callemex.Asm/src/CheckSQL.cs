/*
 * Stores and reads stocktake records. Each record is one header row in ASM_B9, plus one ASM_R9 row
 * per asset that links the asset id (ASM_R9_10) to the record id (ASM_R9_20) and holds a check
 * status, a confirming user and a time. Public methods check their arguments and hand off to
 * private helpers that build SQL text by concatenation and run it through DataAccessor. Caller
 * query text has its $$...$$ placeholders swapped for column names and is appended as a WHERE
 * fragment. Saving, confirming and the per-user list read the current LoginUser from the web
 * session key "LogUserInfo". Write methods report through MsResult: -999 for a missing argument,
 * -1 when no row changed, -990 with the exception message, and a success code otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;
using System.Web;



namespace Callemex.Asm
{
    /// <summary>
    /// 盘点接口
    /// </summary>
    public class CheckSQL : ICheck
    {
        /// <summary>
        /// 保存盘点信息
        /// </summary>
        /// <param name="msCheck"></param>
        /// <returns></returns>
        public MsResult SaveCheckInfo(MsCheck msCheck)
        {
            MsResult msr = new MsResult();

            // A null argument returns -999 at once and never touches the database.
            if (null == msCheck)
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }

            // On success addnewCheck puts the new record id, not "1", into resultNum.
            msr = addnewCheck(msCheck);

            return msr;
        }

        /// <summary>
        /// 查询盘点列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsCheck> GetCheckList(MsQuery msQuery)
        {
            List<MsCheck> lstCheck = new List<MsCheck>();

            // The constant true condition lets the optional filter always be joined with AND. With
            // no query text, every ASM_B9 row is listed.
            string whereClause = " 1=1 ";
            string newWhereClause;
            
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                newWhereClause = msQuery.queryText;
                // Only these two placeholders are mapped; the rest of the text goes into the SQL
                // unchanged. For example "$$raiseDt$$>='2020'" becomes "ASM_B9_40>='2020'".
                newWhereClause = newWhereClause.Replace("$$batchNumer$$", "ASM_B9_20");
                newWhereClause = newWhereClause.Replace("$$raiseDt$$", "ASM_B9_40");

                whereClause += "AND " + newWhereClause;
            }

            // Newest records come first, ordered by ASM_B9_40, which holds the raise time written
            // by addnewCheck.
            string sqlQueryCheck = "SELECT * FROM ASM_B9 WHERE" + whereClause + " ORDER BY ASM_B9_40 DESC";

            MsCheck msCk;
            using (IDataReader reader = DataAccessor.ExecuteReader(sqlQueryCheck))
            {
                while (reader.Read())
                { 
                    msCk = new MsCheck();
                    msCk.checkRecId = reader["ASM_B9_10"].ToString();
                    msCk.batchNumber = reader["ASM_B9_20"].ToString();
                    msCk.raiseUserId = reader["ASM_B9_30"].ToString();
                    msCk.raiseDt = reader["ASM_B9_40"].ToString();
                    msCk.checkMemo = reader["ASM_B9_50"].ToString();
                    
                    lstCheck.Add(msCk);
                    msCk = null;
                }
            }

            // 设置其它附加属性
            if (lstCheck.Count > 0)
            {
                // The extra attributes are filled only after the list reader is disposed, so the
                // per-record name lookup and the asset-id query (one more query per record) never
                // run while that reader is open.
                for (int i = 0, len = lstCheck.Count; i < len; i++)
                {
                    msCk = lstCheck[i];
                    setCheckObjExpAttr(ref msCk);
                }
            }

            return lstCheck;
        }

        /// <summary>
        /// 根据盘点ID获取一条盘点信息
        /// </summary>
        /// <param name="checkRecId">盘点记录ID</param>
        /// <returns></returns>
        public MsCheck GetCheckObject(string checkRecId)
        {
            MsCheck msCheck = null;

            // A null or empty id returns null without querying.
            if (string.IsNullOrEmpty(checkRecId))
                return msCheck;

            msCheck = getCheckObject(checkRecId);

            return msCheck;
        }

        /// <summary>
        /// 查询资产盘点明细
        /// </summary>
        /// <param name="msQuery">查询参数集合</param>
        /// <returns></returns>
        public DataSet GetCheckAstList(MsQuery msQuery)
        {
            // Same pattern as GetCheckList, but the placeholders map to ASM_R9 columns:
            // $$checkRecId$$ becomes ASM_R9_20 and $$checkStatus$$ becomes ASM_R9_30.
            string newWhereClause = " 1=1 ";
            string orgWhereClause;
            
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                orgWhereClause = msQuery.queryText;
                orgWhereClause = orgWhereClause.Replace("$$checkRecId$$", "ASM_R9_20");
                orgWhereClause = orgWhereClause.Replace("$$checkStatus$$", "ASM_R9_30");

                newWhereClause += "AND " + orgWhereClause;
            }

            return getCheckAsts(newWhereClause);
        }

        /// <summary>
        /// Marks the listed assets of one record as confirmed (status 007002), stamping the session
        /// user and the current time to the second. assetIds is a comma list, for example "12, 15",
        /// which becomes IN ('12','15').
        /// </summary>
        public MsResult DoManualCheck(string checkRecId, string assetIds)
        {
            MsResult msr = new MsResult();

            if (string.IsNullOrEmpty(checkRecId) || string.IsNullOrEmpty(assetIds))
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }

            try
            {
                string dtNow = DateLib.GetSysCurDateTime(FormatType.second);
                // A missing session or login makes this line throw. The catch below then returns
                // -990 with that message.
                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string userId = loginUser.UserId;
                string strSql = "UPDATE ASM_R9 SET ASM_R9_30='" + "007002"
                    + "',ASM_R9_40='" + userId + "',ASM_R9_50='" + dtNow + "' WHERE ASM_R9_20='"
                    + escapeSql(checkRecId) + "' AND ASM_R9_10 IN (" + toSqlInList(assetIds) + ")";

                int rs = DataAccessor.ExecuteNonQuery(strSql);

                // Any updated row counts as success. If no asset id matches the record, the method
                // returns -1.
                if (rs > 0)
                {
                    msr.resultNum = "1";
                    msr.resultMsg = "操作成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "操作失败！";
                }

                loginUser = null;
            }
            catch (Exception ex)
            {
                msr.resultNum = "-990";
                msr.resultMsg = ex.Message;
            }

            return msr;
        }

        /// <summary>
        /// 查询个人待确认的盘点资产清单
        /// </summary>
        /// <param name="msQuery">查询参数集合</param>
        /// <param name="pageType">页面类型：0：个人页面；1：部门管理员页面</param>
        /// <returns></returns>
        public DataSet GetCheckAstsByUser(MsQuery msQuery, string pageType)
        {
            // This fragment starts with AND because getCheckAstsByUser appends it straight after
            // its own user filter. The result looks like "ASM_B9_30='u1'  AND 1=1 AND
            // ASM_R9_30='007001'".
            string whereClause = " AND 1=1 ";
            string orgWhereClause;
            
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                orgWhereClause = msQuery.queryText;
                orgWhereClause = orgWhereClause.Replace("$$checkStatus$$", "ASM_R9_30");

                whereClause += "AND " + orgWhereClause;
            }
            // This session read is outside any try, so a missing session reaches the caller as an
            // exception instead of an MsResult.
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

            DataSet ds = getCheckAstsByUser(whereClause, pageType, loginUser);
            loginUser = null;

            return ds;
        }

        /// <summary>
        /// Each DictLib pairs an asset id (dictValue) with a record id (dictText). One UPDATE per
        /// pair sets status 007002, the session user and the current time.
        /// </summary>
        public MsResult DoCheckConfirm(List<DictLib> lstKey)
        {
            MsResult msr = new MsResult();

            if (null == lstKey || lstKey.Count == 0)
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }

            try
            {
                int cnt = lstKey.Count;
                List<string> lstSql = new List<string>();
                string strSql = "";
                LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                string userId = loginUser.UserId;
                // One timestamp is taken before the loop, so every pair in the batch gets the same
                // confirmation time.
                string dtNow = DateLib.GetSysCurDateTime(FormatType.second);
                DictLib dict;

                // 批量更新SQL
                for (int i = 0; i < cnt; i++)
                {
                    dict = lstKey[i];

                    strSql = "UPDATE ASM_R9 SET ASM_R9_30='" + "007002"
                        + "',ASM_R9_40='" + userId + "',ASM_R9_50='" + dtNow + "' WHERE ASM_R9_10='"
                        + escapeSql(dict.dictValue) + "' AND ASM_R9_20='" + escapeSql(dict.dictText) + "'";

                    lstSql.Add(strSql);
                }

                // 批量执行SQL语句，检验语句完全成功才提交事务
                int rs = DataAccessor.ExecuteNonQuery(lstSql);

                // The batch counts as confirmed when the list overload of ExecuteNonQuery reports
                // a positive count. A zero count gives -1.
                if (rs > 0)
                {
                    msr.resultNum = "1";
                    msr.resultMsg = "确认成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "操作失败！";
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
        /// 根据条件查询符合条件的资产ID，格式为：1,2,3,4
        /// </summary>
        /// <param name="checkRecId"></param>
        /// <returns></returns>
        public string GetCheckAstIds(string checkRecId)
        {
            // A null or empty id gives an empty string without querying.
            string assetIds = "";
            if (string.IsNullOrEmpty(checkRecId))
                return assetIds;

            assetIds = getCheckAstIds(checkRecId);

            return assetIds;
        }

        #region 私有方法
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSql(string value)
        {
            // Doubles single quotes so a value stays inside one SQL literal; for example O'Neil
            // becomes O''Neil. Null stays null, and concatenation then writes it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的ID串转换为带引号的IN列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string toSqlInList(string ids)
        {
            // ids must not be null, or Split throws. Each piece is trimmed, escaped and quoted, so
            // "1, 2" becomes '1','2'; an empty piece, as in "1,,2", becomes ''.
            string[] arrIds = ids.Split(',');
            for (int i = 0; i < arrIds.Length; i++)
            {
                arrIds[i] = "'" + escapeSql(arrIds[i].Trim()) + "'";
            }
            return string.Join(",", arrIds);
        }

        /// <summary>
        /// 新增盘点记录
        /// </summary>
        /// <param name="msCheck"></param>
        /// <returns></returns>
        private MsResult addnewCheck(MsCheck msCheck)
        {
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult msr = new MsResult();

            try
            {
                StringBuilder sb = new StringBuilder();
                List<string> lstSql = new List<string>();
                // The two entries are used in pairs: entry 0 holds extra column names appended
                // after the five fixed columns, and entry 1 holds their values in the same order.
                string[] arrSysInfo = Callemex.Interface.SessionExt.GetSysFieldSQL("ASM_B9");
                int maxRecId = 0;
                string dtNow = DateLib.GetSysCurDateTime(FormatType.second);

                // 新增盘点记录
                sb.Append("INSERT INTO ASM_B9 (ASM_B9_10,ASM_B9_20,ASM_B9_30,ASM_B9_40,ASM_B9_50,");
                sb.Append(arrSysInfo[0]).Append(" )");
                sb.Append(" VALUES (  ");
                // This id is used as the header key, as ASM_R9_20 in every link row, and as
                // resultNum on success. The header row and all link rows therefore share it.
                maxRecId = DataUtils.GetMaxId("ASM_B9", "ASM_B9_10");
                sb.Append("'").Append(maxRecId.ToString()).Append("',");
                sb.Append("'").Append(escapeSql(msCheck.batchNumber)).Append("',");
                sb.Append("'").Append(escapeSql(msCheck.raiseUserId)).Append("',");
                sb.Append("'").Append(dtNow).Append("',");
                // Unlike the other fields, checkMemo is escaped inline. If it is null this line
                // throws and the save returns -990.
                sb.Append("'").Append(msCheck.checkMemo.Replace("'", "''")).Append("',");
                sb.Append(arrSysInfo[1]).Append(")");

                lstSql.Add(sb.ToString());
                // Empties the builder so it can be reused for the next statement.
                sb.Remove(0, sb.ToString().Length);

                // 新增资产对应关系数据
                string assetIds = msCheck.assetIds;
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // Every piece becomes a link row with status 007001, a NULL confirming user
                    // and an empty time. Pieces are stored as split, without trimming. An empty or
                    // null assetIds saves the header alone.
                    string[] arrAssetIds = assetIds.Split(',');
                    int lenArrAstIds = arrAssetIds.Length;
                    string oneAssetId = "";

                    for (int j = 0; j < lenArrAstIds; j++)
                    {
                        oneAssetId = arrAssetIds[j];

                        sb.Append("INSERT INTO ASM_R9 (ASM_R9_10,ASM_R9_20,ASM_R9_30,ASM_R9_40,ASM_R9_50) VALUES (");
                        sb.Append("'").Append(escapeSql(oneAssetId)).Append("',");
                        sb.Append("'").Append(maxRecId.ToString()).Append("',");
                        sb.Append("'").Append("007001").Append("',NULL,'')");

                        lstSql.Add(sb.ToString());
                        sb.Remove(0, sb.ToString().Length);
                    }
                }

                // 批量执行SQL语句，检验语句完全成功才提交事务
                int rs = DataAccessor.ExecuteNonQuery(lstSql);

                // Success returns the new record id in resultNum, so callers read the created id
                // from there.
                if (rs > 0)
                {
                    msr.resultNum = maxRecId.ToString();
                    msr.resultMsg = "保存成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "保存失败！";
                }

                lstSql = null;
                sb = null;
            }
            catch (Exception ex)
            {
                msr.resultNum = "-990";
                msr.resultMsg = ex.Message;
            }

            return msr;
        }

        /// <summary>
        /// 设置附加属性
        /// </summary>
        /// <param name="msCheck"></param>
        private void setCheckObjExpAttr(ref MsCheck msCheck)
        {
            // Runs a user-name lookup and one ASM_R9 query for each call, then writes the results
            // into raiseUserName and assetIds on the given object.
            string checkRecId = msCheck.checkRecId;
            // 设置用户姓名
            msCheck.raiseUserName = SysCommonInterface.GetNameStrByIdStr(msCheck.raiseUserId,
               NameType.USER, "");

            // 设置盘点资产列表
            string assetIds = getCheckAstIds(checkRecId);
            msCheck.assetIds = assetIds;
        }

        private string getCheckAstIds(string checkRecId)
        {
            // Builds a comma list in reader order; for example link rows for assets 3 and 7 give
            // "3,7", and no rows give "".
            string sql = "SELECT ASM_R9_10 AS ASTID FROM ASM_R9 WHERE ASM_R9_20='" + escapeSql(checkRecId) + "'";

            // 获取原始Key
            string assetIds = "";
            string oneId = "";

            using (IDataReader idr = DataAccessor.ExecuteReader(sql))
            {
                while (idr.Read())
                {
                    oneId = idr["ASTID"].ToString();
                    assetIds += string.IsNullOrEmpty(assetIds) ? oneId : "," + oneId;
                }
            }
            return assetIds;
        }

        private MsCheck getCheckObject(string checkRecId)
        {
            MsCheck msCheck = null;

            string sql = "SELECT * FROM ASM_B9 WHERE ASM_B9_10='" + escapeSql(checkRecId) + "'";

            using (IDataReader reader = DataAccessor.ExecuteReader(sql))
            {
                // Only the first matching row is read. If there is none, the method returns null
                // and skips the extra attributes.
                if (reader.Read() && null != reader[0])
                {
                    msCheck = new MsCheck();
                    msCheck.checkRecId = reader["ASM_B9_10"].ToString();
                    msCheck.batchNumber = reader["ASM_B9_20"].ToString();
                    msCheck.raiseUserId = reader["ASM_B9_30"].ToString();
                    msCheck.raiseDt = reader["ASM_B9_40"].ToString();
                    msCheck.checkMemo = reader["ASM_B9_50"].ToString();
                }
            }

            if (null != msCheck)
            {
                setCheckObjExpAttr(ref msCheck);
            }

            return msCheck;
        }

        /// <summary>
        /// 查询资产盘点明细
        /// </summary>
        /// <param name="whereClause">查询条件,不带由用户信息并且不带WHERE，如 "ASM_A1_20='001'" </param>
        /// <returns></returns>
        private DataSet getCheckAsts(string whereClause)
        {
            // The query starts from ASM_A1 and LEFT JOINs ASM_R9 by asset id. Without a filter on
            // an ASM_R9 column such as ASM_R9_20, it returns every asset, including those in no
            // stocktake.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            initCheckAstTbl(ref dt);

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ASM_A1.ASM_A1_10 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,ASM_A1.ASM_A1_50 AS ASSETNAME,");
            sb.Append("ASM_A1.ASM_A1_120 AS STATUS,ASM_A1.ASM_A1_270 AS ORIWORTH,");
            sb.Append("ASM_A1.ASM_A1_100 AS USEDEPTID,ASM_A1.ASM_A1_110 AS USEUSERID");
            sb.Append(",G.BAS_A1_40 AS STATUSDESC,K.BAS_A1_40 AS CHKSTATUSDESC,J.SYS_A1_40 AS CNFUSERNAME");
            sb.Append(",A.SYS_A1_40 AS USERNAME,B.SYS_A2_20 AS DEPTNAME");
            sb.Append(",ASM_R9.ASM_R9_40 AS CNFUSERID,ASM_R9.ASM_R9_50 AS CONFIRMDT,ASM_R9.ASM_R9_30 AS CHKSTATUS ");
            sb.Append("FROM ASM_A1 LEFT JOIN ASM_R9 ON ASM_A1_10=ASM_R9_10 ");
            // BAS_A1 is joined twice, as G for the asset status description and K for the check
            // status description. SYS_A1 is also joined twice, as J for the confirming user and A
            // for the asset user.
            sb.Append("LEFT JOIN BAS_A1 G ON ASM_A1_120=G.BAS_A1_30 ");
            sb.Append("LEFT JOIN BAS_A1 K ON ASM_R9_30=K.BAS_A1_30 ");
            sb.Append("LEFT JOIN SYS_A1 J ON ASM_R9_40=J.SYS_A1_10 ");
            sb.Append("LEFT JOIN SYS_A1 A ON ASM_A1_110=A.SYS_A1_10 ");
            sb.Append("LEFT JOIN SYS_A2 B ON ASM_A1_100=B.SYS_A2_10 ");
            sb.Append("WHERE ").Append(whereClause);

            DataSet dsAsts = DataAccessor.ExecuteDataSet(sb.ToString());

            sb.Remove(0, sb.ToString().Length);

            // Source rows are copied into a fixed table of string columns; a NULL from the joins
            // becomes an empty string through ToString.
            DataTable dtAst = dsAsts.Tables[0];

            DataRow rowAstSrc, rowAstTo;
            int lenAstDt = dtAst.Rows.Count;

            for (int i = 0; i < lenAstDt; i++)
            {
                rowAstSrc = dtAst.Rows[i];
                rowAstTo = dt.NewRow();

                rowAstTo["assetId"] = rowAstSrc["ASSETID"].ToString();
                rowAstTo["assetCode"] = rowAstSrc["ASSETCODE"].ToString();
                rowAstTo["assetStatus"] = rowAstSrc["STATUS"].ToString();
                rowAstTo["assetName"] = rowAstSrc["ASSETNAME"].ToString();
                rowAstTo["statusDesc"] = rowAstSrc["STATUSDESC"].ToString();
                rowAstTo["assetOriWorth"] = rowAstSrc["ORIWORTH"].ToString();
                rowAstTo["useDeptName"] = rowAstSrc["DEPTNAME"].ToString();
                rowAstTo["useUserName"] = rowAstSrc["USERNAME"].ToString();

                rowAstTo["checkStatus"] = rowAstSrc["CHKSTATUS"].ToString();
                rowAstTo["checkStatusDesc"] = rowAstSrc["CHKSTATUSDESC"].ToString();
                rowAstTo["confirmDt"] = rowAstSrc["CONFIRMDT"].ToString();
                rowAstTo["confirmUserName"] = rowAstSrc["CNFUSERNAME"].ToString();

                dt.Rows.Add(rowAstTo);
            }

            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Defines the 14 string columns of the result table. purId and purCode are never assigned
        /// by getCheckAsts, so they stay empty.
        /// </summary>
        private void initCheckAstTbl(ref DataTable dTable)
        {
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("purId", typeof(string));
            dTable.Columns.Add("purCode", typeof(string));
            dTable.Columns.Add("assetStatus", typeof(string));
            dTable.Columns.Add("checkStatus", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("useDeptName", typeof(string));
            dTable.Columns.Add("useUserName", typeof(string));
            dTable.Columns.Add("statusDesc", typeof(string));
            dTable.Columns.Add("assetOriWorth", typeof(string));
            dTable.Columns.Add("checkStatusDesc", typeof(string));
            dTable.Columns.Add("confirmUserName", typeof(string));
            dTable.Columns.Add("confirmDt", typeof(string));
        }

        /// <summary>
        /// 查询个人待确认的盘点资产清单
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="pageType">页面类型(0:个人页面;1:部门管理员页面)</param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        private DataSet getCheckAstsByUser(string whereClause, string pageType, LoginUser loginUser)
        {
            RepairBLL bll = new RepairBLL();
            Callemex.Interface.SysCommonInterface syscommSql = new Callemex.Interface.SysCommonInterface();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            initUserCheckAstTbl(ref dt);

            string userId = loginUser.UserId;

            // Filters on the record raiser, ASM_B9_30. pageType "0" limits the list to the current
            // user. Any other value covers every user of the login department and its
            // sub-departments.
            string sqlWhere = "ASM_B9_30";

            if (pageType == "0")
                sqlWhere = sqlWhere + "='" + userId + "' ";
            else
            {
                string lstUserId = getAllSubUserByDeptId(loginUser.DeptId);
                if (string.IsNullOrEmpty(lstUserId))
                {
                    // With no users found, the list falls back to "0", so the SQL becomes
                    // "ASM_B9_30 IN (0)" instead of an empty IN list.
                    lstUserId = "0";
                }
                sqlWhere = sqlWhere + " IN (" + lstUserId + ")";
            }


            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT A.ASM_B9_10 AS CHECKRECID,C.ASM_A1_10 AS ASTID,A.ASM_B9_20 AS BATNUMBER,C.ASM_A1_20 AS ASTCODE,");
            sb.Append("C.ASM_A1_50 AS ASTNAME,C.ASM_A1_120 AS STATUS,D.BAS_A1_40 AS STATUSDESC,C.ASM_A1_210 AS MODELNUMBER,");
            sb.Append("C.ASM_A1_220 AS SERIALNO,C.ASM_A1_100 AS DEPTID,E.DEPTNAME,C.ASM_A1_110 as USERID,H.USERNAME as USERNAME,B.ASM_R9_40 AS CONFIRMUSERID,");
            sb.Append("F.USERNAME AS CONFIRMUSERNAME,B.ASM_R9_50 AS CONFIRMDT,A.ASM_B9_30 AS RAISEUSERID,");
            sb.Append("G.USERNAME AS RAISEUSERNAME,A.ASM_B9_40 AS RAISEDT ");
            // The query starts from the record header, so a record with no linked assets still
            // yields one row, with empty asset columns.
            sb.Append("FROM ASM_B9 A LEFT JOIN ASM_R9 B ON A.ASM_B9_10=B.ASM_R9_20 ");
            sb.Append("LEFT JOIN ASM_A1 C ON B.ASM_R9_10=C.ASM_A1_10 ");
            sb.Append("LEFT JOIN BAS_A1 D ON C.ASM_A1_120=D.BAS_A1_30 ");
            sb.Append("LEFT JOIN V_DEPT E ON C.ASM_A1_100=E.DEPTID ");
            sb.Append(" LEFT JOIN V_USER H ON C.ASM_A1_110=H.USERID ");
            sb.Append("LEFT JOIN V_USER F ON B.ASM_R9_40=F.USERID ");
            sb.Append("LEFT JOIN V_USER G ON A.ASM_B9_30=G.USERID ");
            // sqlWhere and whereClause are joined with no separator; whereClause supplies its own
            // leading space and AND.
            sb.Append("WHERE ").Append(sqlWhere).Append(whereClause);

            DataSet dsAsts = DataAccessor.ExecuteDataSet(sb.ToString());

            sb.Remove(0, sb.ToString().Length);

            DataTable dtAst = dsAsts.Tables[0];

            DataRow rowAstSrc, rowAstTo;
            int lenAstDt = dtAst.Rows.Count;

            for (int i = 0; i < lenAstDt; i++)
            {
                rowAstSrc = dtAst.Rows[i];

                rowAstTo = dt.NewRow();
                // rowNo is the 1-based position in the query result.
                rowAstTo["rowNo"] = (i + 1).ToString();
                rowAstTo["checkRecId"] = rowAstSrc["CHECKRECID"].ToString();
                rowAstTo["assetId"] = rowAstSrc["ASTID"].ToString();
                rowAstTo["batchNumber"] = rowAstSrc["BATNUMBER"].ToString();
                rowAstTo["assetCode"] = rowAstSrc["ASTCODE"].ToString();
                rowAstTo["assetName"] = rowAstSrc["ASTNAME"].ToString();
                rowAstTo["serialNo"] = rowAstSrc["SERIALNO"].ToString();
                rowAstTo["modelNumber"] = rowAstSrc["MODELNUMBER"].ToString();
                rowAstTo["statusDesc"] = rowAstSrc["STATUSDESC"].ToString();
                rowAstTo["useDeptName"] = rowAstSrc["DEPTNAME"].ToString();
                rowAstTo["useUserName"] = rowAstSrc["USERNAME"].ToString();
                rowAstTo["confirmUserName"] = rowAstSrc["CONFIRMUSERNAME"].ToString();
                rowAstTo["confirmDt"] = rowAstSrc["CONFIRMDT"].ToString();
                rowAstTo["raiseUserName"] = rowAstSrc["RAISEUSERNAME"].ToString();
                rowAstTo["raiseDt"] = rowAstSrc["RAISEDT"].ToString();

                dt.Rows.Add(rowAstTo);
            }

            dsAsts = null;
            sb = null;

            ds.Tables.Add(dt);
            return ds;

        }

        /// <summary>
        /// 查询部门下所有员工信息
        /// </summary>
        /// <returns></returns>
        private string getAllSubUserByDeptId(string deptId)
        {
            // Collects the ids of the department and its sub-departments as "5,6", then the users
            // of those departments as "u1,u2". The user ids are unquoted and go straight into the
            // caller's IN list. If no department is found, the result is "".
            string users = string.Empty;
            string allDept = string.Empty;
            List<MsDept> lstSubDepts = new List<MsDept>();
            SysCommonInterface syscomm = new SysCommonInterface();
            lstSubDepts = syscomm.GetAllSubDeptInfoById(deptId);
            if (lstSubDepts != null)
            {
                foreach (MsDept dept in lstSubDepts)
                {
                    allDept = allDept + dept.deptId + ",";
                }
                allDept = allDept.TrimEnd(',');
            }

            if (!string.IsNullOrEmpty(allDept))
            {
                List<MsUser> lstSubUsers = syscomm.GetUserInfoByTypeId(NameType.DEPT, allDept);
                foreach (MsUser userInfo in lstSubUsers)
                {
                    users = users + userInfo.userId + ",";
                }
                users = users.TrimEnd(',');
            }


            return users;
        }

        /// <summary>
        /// Defines the 15 string columns, each filled row by row in getCheckAstsByUser.
        /// </summary>
        private void initUserCheckAstTbl(ref System.Data.DataTable dTable)
        {
            dTable.Columns.Add("rowNo", typeof(string));
            dTable.Columns.Add("checkRecId", typeof(string));
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("batchNumber", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("serialNo", typeof(string));
            dTable.Columns.Add("modelNumber", typeof(string));
            dTable.Columns.Add("useDeptName", typeof(string));
            dTable.Columns.Add("useUserName", typeof(string));
            dTable.Columns.Add("statusDesc", typeof(string));
            dTable.Columns.Add("confirmUserName", typeof(string));
            dTable.Columns.Add("confirmDt", typeof(string));
            dTable.Columns.Add("raiseUserName", typeof(string));
            dTable.Columns.Add("raiseDt", typeof(string));
        }
        #endregion
    }
}
