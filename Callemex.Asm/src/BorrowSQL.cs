/*
 * Keeps the asset borrow and return records in ASM_B3 (borrow headers), ASM_R3 (one row per
 * borrowed asset), ASM_B7 (return records) and ASM_A1 (assets) by building SQL text and running it
 * through DataAccessor. Saving a borrow inserts the header, one ASM_R3 row per asset with
 * ASM_R3_30 '0', and asset status updates, all in one statement list. A return writes an ASM_B7
 * row, puts its id into the matching ASM_R3_30 values and restores asset status. Once no relation
 * row of the borrow is still at '0', it sets ASM_B3_70 to '1'. Many methods read the logged-in
 * user from the web session, and the workflow setting for type "041003" switches filters, list
 * columns and asset updates. The remaining methods return lists, SQL text that is not executed,
 * and report DataSets whose tables share an id column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Interface;
using Callemex.Message;
using System.Xml.Linq;
namespace Callemex.Asm
{
    /// <summary>
    /// 借用管理(Ext)类
    /// </summary>
    public class BorrowSQL : IBorrow
    {
        #region 借用登记单维护

        /// <summary>
        /// 保存借用登记单信息(ext)
        /// </summary>
        /// <param name="msBor"></param>
        public MsResult SaveBorrowInfo(MsBorrow msBor)
        {
            // Entry point for saving a borrow. A null argument returns resultNum "-999" and
            // touches no data. On the other paths the helpers report the record id in resultNum on
            // success, "-1" when nothing was written and "-990" with the exception message on
            // error.
            MsResult msr = new MsResult();

            if (null == msBor)
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";

                return msr;
            }

            // An empty borRecId means the record has no key yet, so saveBorrow inserts it and
            // draws a new id. Any other value is treated as an existing ASM_B3_10, and
            // updateBorrow rewrites that row in place.
            if (string.IsNullOrEmpty(msBor.borRecId))
            {
                msr = saveBorrow(msBor);
            }
            else
            {
                msr = updateBorrow(msBor);
            }

            return msr;
        }

        /// <summary>
        /// 获取借用维护查询列表信息(ext)
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetBorrowInfoList(MsQuery msQuery, string pageSign)
        {
            // Builds the borrow list grid in two stages. One SQL query returns the ASM_B3 rows,
            // and a loop then copies each row into the table defined by initRetInfoTable, adding
            // names, a return count and a return description. Each row costs a getRetCount query
            // and two name lookups, so the number of database calls grows with the number of
            // borrows listed.
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            SysRightInterface sysRightInterface = new SysRightInterface();

            // The page sends column placeholders in $$...$$ form; for example "$$borUserId$$='3'"
            // becomes "ASM_B3_30='3'". The text is placed straight after WHERE and is followed by
            // " AND ...", so it has to be a complete condition on its own.
            string queryText = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryText))
            {
                queryText = queryText.Replace("$$borUserId$$", "ASM_B3_30");
                queryText = queryText.Replace("$$borDeptId$$", "ASM_B3_20");
                queryText = queryText.Replace("$$borDt$$", "ASM_B3_40");
            }
            // Any pageSign other than BORSEARCH hides borrows whose ASM_B3_70 is '1', which the
            // return paths set once every asset is back. The comparison goes through ToUpper, so
            // "borSearch" also keeps returned borrows in the list.
            queryText += pageSign.ToUpper() != "BORSEARCH" ? " AND ASM_B3_70<>'1' " : ""; //资产借用界面待归还不显示已归还的

            DataSet retDs = new DataSet();
            DataTable retDt = new DataTable();

            // initRetInfoTable must run before the first NewRow call below, because every column
            // the loop writes has to exist in retDt already.
            initRetInfoTable(ref retDt);

            // The user is read from the ASP.NET session key "LogUserInfo". This needs a live
            // request with session state; without one, HttpContext.Current is null and this line
            // throws.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // SysMenuDataRight returns a SQL condition for the user's data rights on this menu.
            // The query uses it only in the branch where workflow audit is off.
            string sDataRightSql = sysRightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1");//取数据权限
            WorkFlowInterface WfInferface = new WorkFlowInterface();
            string listType = "041003";
            // The workflow setting for type "041003" chooses the mode. With "2", rows are limited
            // to the workflow instances this user may audit and the workflow columns are filled.
            // With any other value, the data-right condition is applied instead.
            string auditFlag = WfInferface.WorkFlowTypeValue(listType).pstring;
            StringBuilder sb = new StringBuilder();
            // DISTINCT is needed because the INNER JOIN to ASM_R3 returns one row per borrowed
            // asset, and all selected columns depend only on ASM_B3, so the copies collapse. A
            // borrow with no ASM_R3 rows never appears. BAS_A1 supplies the name for ASM_B3_100,
            // and SYS_A1 the name of the user in ASM_B3_210.
            sb.Append(" SELECT distinct ASM_B3.* ,B.BAS_A1_40 AS borStateName,U.SYS_A1_40 AS confirmUser FROM ASM_B3 ");
            sb.Append(" INNER JOIN ASM_R3 ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20 ");
            sb.Append(" LEFT JOIN ASM_A1 S ON ASM_R3_10 = S.ASM_A1_10 ");
            sb.Append(" LEFT JOIN BAS_A1 B ON ASM_B3_100=B.BAS_A1_30");
            sb.Append(" LEFT JOIN SYS_A1 U ON ASM_B3_210=U.SYS_A1_10");
            sb.Append(" WHERE ");
            List<MsWorkFlow> listWorkFlow = new List<MsWorkFlow>();
            if (auditFlag.Equals("2"))
            {
                string sAuditFlowId = string.Empty;
                // GetAuditPrv returns the workflows this user may see for the requested
                // checkState, and GetAuditFlowId joins their ids for the IN list. listWorkFlow is
                // kept because the row loop later looks up each record's own workflow in it.
                listWorkFlow = WfInferface.GetAuditPrv(loginUser, listType, msQuery.checkState);
                sAuditFlowId = WfInferface.GetAuditFlowId(listWorkFlow).pstring;

                // In audit mode the ASM_B3_80 filter replaces the data-right condition; the two
                // are never combined. ASM_B3_80 holds the workflow id that UpdateAuditStatus
                // stores.
                queryText = queryText + " AND ASM_B3_80 in (" + sAuditFlowId + ") ";

                sb.Append(queryText);
            }
            else
            {
                sb.Append(queryText).Append(" AND ").Append(sDataRightSql);
            }

            // Rows are ordered by ASM_B3_90 descending. That column holds the code from
            // CreateCode("052011") written by the insert paths.
            sb.Append(" order by ASM_B3_90 desc");
            DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
            if (ds.Tables.Count > 0)
            {
                DataTable dTable = ds.Tables[0];
                DataRow dRow;
                DataRow retDtRow;
                int count = dTable.Rows.Count;
                string sBorrowId = "";
                string signTemp = "";
                string sRetCount = "";

                for (int i = 0; i < count; i++)
                {
                    dRow = dTable.Rows[i];

                    retDtRow = retDt.NewRow();

                    // The borrow id is kept in a variable because getRetCount uses it below to
                    // count this borrow's ASM_B7 rows.
                    sBorrowId = dRow["ASM_B3_10"].ToString();
                    retDtRow["borRecId"] = sBorrowId;

                    signTemp = dRow["ASM_B3_70"].ToString();
                    retDtRow["retSign"] = signTemp;

                    retDtRow["borDeptId"] = dRow["ASM_B3_20"].ToString();
                    retDtRow["borUserId"] = dRow["ASM_B3_30"].ToString();
                    // Names are resolved through GetNameStrByIdStr rather than a SQL join, which
                    // means one lookup per row for the department and one for the user.
                    retDtRow["borDeptName"] = SysCommonInterface.GetNameStrByIdStr(dRow["ASM_B3_20"].ToString(),NameType.DEPT, "");
                    retDtRow["borUserName"] = SysCommonInterface.GetNameStrByIdStr(dRow["ASM_B3_30"].ToString(), NameType.USER, ""); ;
                    retDtRow["borDt"] = dRow["ASM_B3_40"].ToString();
                    retDtRow["borReason"] = dRow["ASM_B3_50"].ToString();
                    retDtRow["borMemo"] = dRow["ASM_B3_60"].ToString();
                    retDtRow["borCode"] = dRow["ASM_B3_90"].ToString();

                    // The count of return records and retSign together give retSignDesc. For
                    // example, retSign '0' with a count of 2 yields 未全部归还, and retSign '1' yields
                    // 已归还 whatever the count.
                    sRetCount = getRetCount(sBorrowId);
                    retDtRow["retCount"] = sRetCount;
                    retDtRow["retSignDesc"] = getRetSignDesc(sRetCount, signTemp);
                    retDtRow["operatorUserId"] = dRow["ASM_B3_190"].ToString();
                    retDtRow["operatorDeptId"] = dRow["ASM_B3_200"].ToString();
                    retDtRow["returnDate"] = dRow["ASM_B3_110"].ToString();
                    retDtRow["confirmUser"] = dRow["confirmUser"].ToString();
                    retDtRow["confirmTime"] = dRow["ASM_B3_180"].ToString();
                    retDtRow["borState"] = dRow["ASM_B3_100"].ToString();
                    retDtRow["borStateName"] = dRow["borStateName"].ToString();

                    // The workflow fields are written only under the same flag that made
                    // initRetInfoTable add their columns; writing them otherwise would name
                    // columns the table lacks. Both places read WorkFlowTypeValue separately, so
                    // they agree only while that setting stays the same during the call.
                    if (auditFlag.Equals("2"))
                    {
                        MsWorkFlow thisMswf = new MsWorkFlow();
                        string sWorkFlowId = dRow["ASM_B3_80"].ToString();

                        // ShowMsWorkFlowById picks this record's workflow from listWorkFlow using
                        // the ASM_B3_80 value. Only the first node in its node list supplies the
                        // status, step name and step id.
                        thisMswf = WfInferface.ShowMsWorkFlowById(listWorkFlow, sWorkFlowId);

                        List<MsFlowNode> mfnList = thisMswf.msFlowNodeList;
                        // If the workflow has no nodes, the workflow columns of this row stay
                        // empty and the row is still added.
                        if (mfnList.Count > 0)
                        {
                            retDtRow["currWfmId"] = sWorkFlowId;//当前流程Id
                            retDtRow["currWfmStatus"] = mfnList[0].currWfmStatus;//当前流程状态
                            retDtRow["activeTacheName"] = mfnList[0].activeTacheName;//当前环节名称
                            retDtRow["tacheId"] = mfnList[0].tacheId;//当前环节Id
                            retDtRow["tacheFlag"] = WfInferface.GetTacheFlag(mfnList, thisMswf.flowStatus);//环节状态标志
                            retDtRow["categoryCode1"] = WfInferface.GetCategoryCodeString(mfnList);
                            retDtRow["tacheType"] = WfInferface.GetTacheType(mfnList, thisMswf.flowStatus);
                        }
                    }


                    retDt.Rows.Add(retDtRow);
                }
            }

            // The returned DataSet always holds exactly one table, even when the query found
            // nothing, so callers can read Tables[0] directly.
            retDs.Tables.Add(retDt);
            return retDs;
        }

        /// <summary>
        /// 获取资产借用信息(ext)
        /// </summary>
        /// <param name="borRecId"></param>
        /// <param name="borFlag"></param>
        /// <param name="isAll"></param>
        /// <returns></returns>
        public string GetBorAstIds(string borRecId, string borFlag, bool isAll)
        {
            // Collects the asset ids linked to a record into one comma-separated string. For
            // example, borrow 8 with assets 12, 15 and 20 gives "12,15,20", and an empty borRecId
            // returns "" without running a query.
            string sAstIds = "";

            string sSql = string.Empty;

            if (string.IsNullOrEmpty(borRecId)) return sAstIds;

            // With borFlag "R330" the id is matched against ASM_R3_30, the column that holds the
            // return id once an asset is returned. Any other flag matches ASM_R3_20, the borrow
            // id.
            if (borFlag == "R330")
            {
                sSql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_30='" + borRecId + "'";
            }
            else
            {
                sSql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_20='" + borRecId + "'";            
            }

            // When isAll is false, only unreturned rows are kept. ASM_R3_30 is written as '0' when
            // the relation row is created and is replaced by the return id when the asset comes
            // back.
            if (!isAll)
                sSql += " AND (ASM_R3_30=0 OR ASM_R3_30 IS NULL)";


            string sAstId = "";
            // The reader is disposed by the using block, so the connection it holds is released
            // even if reading fails.
            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
            {
                while (dr.Read())
                {
                    sAstId = dr["ASTID"].ToString();
                    //多个编号用"，"格开
                    sAstIds += string.IsNullOrEmpty(sAstIds) ? sAstId : "," + sAstId;
                }
            }

            return sAstIds;
        }
        #endregion

        #region 归还单

        /// <summary>
        /// 保存归还单信息(ext)
        /// </summary>
        /// <param name="msRet"></param>
        public MsResult SaveRetInfo(MsRet msRet)
        {
            // Null input returns "-999" without any database work. Otherwise the result of
            // saveRetInfo is passed back unchanged, so its "-1" and "-990" codes reach the caller
            // as they are.
            MsResult msr = new MsResult();

            if (null == msRet)
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";

                return msr;
            }

            msr = saveRetInfo(msRet);

            return msr;
        }

        /// <summary>
        /// 根据资产借用登记ID获取归还信息列表(ext)
        /// </summary>
        /// <param name="borRecId"></param>
        /// <returns></returns>
        public List<MsRet> GetRetInfoList(string borRecId)
        {
            // Lists every ASM_B7 return record of a borrow, mapping its columns to MsRet fields.
            // An unknown or empty borrow id yields an empty list, never null.
            List<MsRet> msRetList = new List<MsRet>();

            string sSql = "SELECT * FROM ASM_B7 WHERE ASM_B7_20='" + borRecId + "'";

            MsRet msRet;
            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
            {
                while (dr.Read())
                {
                    msRet = new MsRet();

                    msRet.retRecId = dr["ASM_B7_10"].ToString();
                    msRet.borRecId = dr["ASM_B7_20"].ToString();
                    msRet.retUserId = dr["ASM_B7_30"].ToString();
                    msRet.retDt = dr["ASM_B7_40"].ToString();
                    msRet.retMemo = dr["ASM_B7_50"].ToString();
                    msRet.retCode = dr["ASM_B7_70"].ToString();

                    // The returner's name is looked up per row through GetNameStrByIdStr, so each
                    // return record costs one extra lookup.
                    msRet.retUserName = SysCommonInterface.GetNameStrByIdStr(msRet.retUserId, NameType.USER, "");
                    msRetList.Add(msRet);

                    msRet = null;
                }
            }

            return msRetList;
        }

        /// <summary>
        /// 获取归还单资产Ids(ext)
        /// </summary>
        /// <param name="retRecId"></param>
        /// <returns></returns>
        public string GetRetAstIds(string retRecId)
        {
            // Same result as GetBorAstIds with borFlag "R330": the assets whose relation rows
            // carry this return id in ASM_R3_30, comma-separated. An empty id returns "" without a
            // query.
            string sAstIds = "";

            if (string.IsNullOrEmpty(retRecId)) return sAstIds;

            string sSql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_30='" + retRecId + "'";
            string sAstId = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
            {
                while (dr.Read())
                {
                    sAstId = dr["ASTID"].ToString();
                    //多个编号用"，"格开
                    sAstIds += string.IsNullOrEmpty(sAstIds) ? sAstId : "," + sAstId;
                }
            }
            return sAstIds;
        }

        /// <summary>
        /// 更新单据流程Id(ext)
        /// </summary>
        /// <param name="borrowId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string borrowId, String workFlowId)
        {
            // Stores a workflow instance id in ASM_B3_80. GetBorrowInfoList filters on that column
            // in audit mode, and DeleteBorrowByFlowId deletes by it.
            MsResult result = new MsResult();
            try
            {
                StringBuilder sql = new StringBuilder();
                // Both values have their single quotes doubled so each stays one SQL string
                // literal. A null argument throws on Replace inside the try and comes back as
                // "-990".
                sql.Append("UPDATE ASM_B3 SET ASM_B3_80 = '" + workFlowId.Replace("'", "''") + "' " +
                     "WHERE ASM_B3_10='" + borrowId.Replace("'", "''") + "'");
                int i = DataAccessor.ExecuteNonQuery(sql.ToString());
                if (i > 0)
                {
                    // On success resultNum carries the borrow id, not a row count. When no row
                    // matched, resultNum is "-1".
                    result.resultNum = borrowId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (System.Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #region 单据信息 

        /// <summary>
        /// 借用界面：提交正在维护中的单据信息
        /// </summary>
        /// <param name="borrowId"></param>
        /// <returns></returns>
        public MsBorrow GetBorrowInfoById(string borrowId)
        {
            // Reads one borrow header with the department and user names joined in. Because of the
            // INNER JOIN to ASM_R3, a borrow without asset rows finds no row, and the caller gets
            // a new MsBorrow whose fields were never set.
            MsBorrow msBorrow = new MsBorrow();

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT distinct ASM_B3.*,A.SYS_A2_20 AS borDeptName,B.SYS_A1_40 AS borUserName ");
            strSql.Append(" FROM ASM_B3 INNER JOIN ASM_R3 ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20 ");
            strSql.Append(" LEFT JOIN SYS_A2 A ON ASM_B3_20 = A.SYS_A2_10 ");
            strSql.Append(" LEFT JOIN SYS_A1 B ON ASM_B3_30 = B.SYS_A1_10 ");
            // The id is quoted with doubled single quotes. A null borrowId throws here, outside
            // any try, so the exception reaches the caller.
            strSql.Append(" WHERE ASM_B3_10='").Append(borrowId.Replace("'", "''")).Append("'");

            using (IDataReader dr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // With several distinct rows the loop would overwrite the fields and keep the last
                // row. The selected columns depend only on ASM_B3, so DISTINCT leaves one row per
                // borrow.
                while (dr.Read())
                {
                    msBorrow.borRecId = dr["ASM_B3_10"].ToString();
                    msBorrow.borDeptId = dr["ASM_B3_20"].ToString();
                    msBorrow.borUserId = dr["ASM_B3_30"].ToString();
                    msBorrow.borDt = dr["ASM_B3_40"].ToString();
                    msBorrow.borReason = dr["ASM_B3_50"].ToString();
                    msBorrow.borMemo = dr["ASM_B3_60"].ToString();
                    msBorrow.retSign = dr["ASM_B3_70"].ToString();
                    msBorrow.currWfmId = dr["ASM_B3_80"].ToString();
                    msBorrow.borrowCode = dr["ASM_B3_90"].ToString();
                    msBorrow.borDeptName = dr["borDeptName"].ToString();
                    msBorrow.borUserName = dr["borUserName"].ToString();
                }
            }

            return msBorrow;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 保存借用登记单信息(ext) 
        /// </summary>
        /// <param name="msBor"></param>
        /// <returns></returns>
        private MsResult saveBorrow(MsBorrow msBor)
        {
            // Inserts a new borrow in three parts: the ASM_B3 header, one ASM_R3 row per asset,
            // and the asset status updates. All statements are queued in sSqlList and handed to
            // DataAccessor.ExecuteNonQuery in a single call. isCheck chooses the state code and
            // which audit columns are stamped, and the "041003" workflow setting chooses how
            // ASM_A1 changes.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult msr = new MsResult();

            try
            {
                List<string> sSqlList = new List<string>();

                StringBuilder sqlBuilder = new StringBuilder();
                string sSql = "";

                int iRecId = 0;


                // GetSysFieldSQL returns two fragments that must stay parallel: element 0 is
                // appended to the column list and element 1 to the value list. Both lists end in a
                // comma just before their fragment, so each fragment must be non-empty and hold
                // the same number of items.
                string[] sFieldArr = SessionExt.GetSysFieldSQL("ASM_B3");

                //单据编号
                CommonCodeInterface commCodeInface = new CommonCodeInterface();
                string sBorrowCode = string.Empty;
                // The generated code is written to ASM_B3_90, the column lists sort by. It is
                // produced before any statement runs.
                XElement xele = commCodeInface.CreateCode("052011");//资产借用单据编号
                sBorrowCode = commCodeInface.ParseCode(xele);

                //暂时取得账套日期
                msBor.string150 = new AssetBLL().GetCurrentAccountDate();

                //借用登记单
                sqlBuilder.Append("INSERT INTO ASM_B3 ( ASM_B3_10,ASM_B3_20,ASM_B3_30,ASM_B3_40,ASM_B3_50,ASM_B3_60,");
                // The column list and value list are written in the same order and must be edited
                // together. string150 was just overwritten with AssetBLL's current account date,
                // so any value the caller set there is replaced before it lands in ASM_B3_150.
                sqlBuilder.Append(" ASM_B3_70,ASM_B3_80,ASM_B3_90,");
                sqlBuilder.Append(" ASM_B3_100,ASM_B3_180,ASM_B3_210,ASM_B3_260,ASM_B3_270,");
                sqlBuilder.Append(" ASM_B3_110,ASM_B3_120,ASM_B3_130,");
                sqlBuilder.Append(" ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_190,ASM_B3_200,");
                sqlBuilder.Append(" ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,");
                sqlBuilder.Append(sFieldArr[0]).Append(" )");
                sqlBuilder.Append(" VALUES (  ");
                // The id returned by GetMaxId becomes ASM_B3_10. The same number is later written
                // as ASM_R3_20 on every relation row and returned in resultNum, so the header and
                // its relation rows share it.
                iRecId = DataUtils.GetMaxId("ASM_B3", "ASM_B3_10");
                sqlBuilder.Append("'").Append(iRecId.ToString()).Append("',");
                sqlBuilder.Append("'").Append(msBor.borDeptId).Append("',");
                sqlBuilder.Append("'").Append(msBor.borUserId).Append("',");
                // Free-text values have their single quotes doubled so that a quote inside the
                // text does not end the SQL literal early.
                sqlBuilder.Append("'").Append(msBor.borDt.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.borReason.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.borMemo.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.retSign.Replace("'", "''")).Append("',");
                // ASM_B3_80 starts as '-1' until UpdateAuditStatus stores a workflow id.
                // GetBorrowInfoByBorRecId treats "-1", "0" and "" as having no workflow.
                sqlBuilder.Append("'-1','").Append(sBorrowCode).Append("',");

                //借用审核状态
                if (msBor.isCheck.Equals("0"))
                {
                    // The five values in each branch fill ASM_B3_100, _180, _210, _260 and _270,
                    // in that order. isCheck "0" writes 107001 and "1" writes 107003, and both
                    // stamp the user and time into _260/_270, which are read back as modifyUserId
                    // and modifyDate.
                    sqlBuilder.Append("'").Append("107001").Append("',");
                    sqlBuilder.Append("null,");
                    sqlBuilder.Append("null,");
                    sqlBuilder.Append("'").Append(loginUser.UserId).Append("',");
                    sqlBuilder.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
                }
                else if (msBor.isCheck.Equals("1"))
                {
                    sqlBuilder.Append("'").Append("107003").Append("',");
                    sqlBuilder.Append("null,");
                    sqlBuilder.Append("null,");
                    sqlBuilder.Append("'").Append(loginUser.UserId).Append("',");
                    sqlBuilder.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
                }
                else if (msBor.isCheck.Equals("2"))
                {
                    // isCheck "2" writes 107002 and stamps the time into ASM_B3_180 and the user
                    // into _210, leaving _260/_270 null. Other queries in this class read
                    // _180/_210 as confirmTime and confirmUser.
                    sqlBuilder.Append("'").Append("107002").Append("',");
                    sqlBuilder.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("',");
                    sqlBuilder.Append("'").Append(loginUser.UserId).Append("',");
                    sqlBuilder.Append("null,");
                    sqlBuilder.Append("null,");//审核状态
                }

                // The fields string110 through category250 fill ASM_B3_110 to ASM_B3_250 in
                // column-list order. Moving one list without the other shifts every later value
                // into the wrong column.
                sqlBuilder.Append("'").Append(msBor.string110.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.string120.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.string130.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.string140.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msBor.string150.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msBor.string160.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msBor.string170.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msBor.int190.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msBor.int200.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msBor.int220.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msBor.int230.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msBor.category240.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msBor.category250.Replace("'", "''")).Append("',");
                sqlBuilder.Append(sFieldArr[1]).Append(")");
                sSqlList.Add(sqlBuilder.ToString());
                // Remove empties the builder so that the next queued statement starts from blank
                // text.
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);

                //借用关系                   
                MsBorrowRel mbr = msBor.borRel;
                // assetIds is a comma-separated id list such as "12,15". For each asset,
                // GetAssetDeptUserById returns ASM_A1_100 and ASM_A1_110, which become the lending
                // department and user on the relation row.
                string assetIds = mbr != null ? mbr.assetIds : "";
                string sAssetDeptId = string.Empty;
                string sAssetUserId = string.Empty;
                string sAssetId = string.Empty;
                DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);
                foreach (string assetId in assetIds.Split(','))
                {
                    sAssetId = assetId;
                    if (null != ds && ds.Tables.Count > 0)
                    {
                        // DataTable.Select filters the already loaded result in memory, so no
                        // query runs per asset. The id goes unquoted into the filter expression
                        // and must be numeric for it to parse.
                        DataRow[] drows = ds.Tables[0].Select(" ASM_A1_10=" + assetId);
                        if (drows.Length > 0)
                        {
                            sAssetDeptId = drows[0]["ASM_A1_100"].ToString();
                            sAssetUserId = drows[0]["ASM_A1_110"].ToString();
                        }
                    }
                    // Each relation row links one asset to the new borrow and starts with
                    // ASM_R3_30 '0'. The return paths overwrite that value with the return id, and
                    // their completion check looks for rows still at '0'.
                    sqlBuilder.Append("INSERT INTO ASM_R3 (ASM_R3_10,ASM_R3_20,ASM_R3_30,ASM_R3_40,ASM_R3_50) VALUES (");
                    sqlBuilder.Append("'").Append(sAssetId).Append("',");
                    sqlBuilder.Append("'").Append(iRecId.ToString()).Append("',");
                    sqlBuilder.Append("'0',");//归还单Id
                    sqlBuilder.Append("'").Append(sAssetDeptId).Append("',");//借出方部门
                    sqlBuilder.Append("'").Append(sAssetUserId).Append("')");//借出方人員
                    sSqlList.Add(sqlBuilder.ToString());
                    sqlBuilder.Remove(0, sqlBuilder.ToString().Length);
                }


                // The workflow flag is read again here, independently of the list methods, to
                // decide how the assets change.
                WorkFlowInterface WfInferface = new WorkFlowInterface();
                string listType = "041003";
                string auditFlag = WfInferface.WorkFlowTypeValue(listType).pstring;

                // With audit on, every listed asset gets ASM_A1_370 and ASM_A1_380 set, whatever
                // isCheck is. ASM_A1_120 is not touched on this path.
                if (auditFlag.Equals("2"))
                {
                    //审核流程走到最后一刻才会修改，其他暂时都为已借出
                    sSql = "UPDATE ASM_A1 SET ASM_A1_370='" + "051001" +
                           "',ASM_A1_380='" + "107001" + "' WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sSqlList.Add(sSql);
                }
                else
                {
                    // With audit off, isCheck "0" sets ASM_A1_370 and puts 107003 into ASM_A1_380,
                    // "2" changes ASM_A1_120 asset by asset, and "1" queues no asset update at
                    // all.
                    if (msBor.isCheck.Equals("0"))
                    {
                        //暂存
                        sSql = "UPDATE ASM_A1 SET ASM_A1_370='" + "051001" +
                               "',ASM_A1_380='" + "107003" + "'  WHERE ASM_A1_10 IN (" + assetIds + ")";
                        sSqlList.Add(sSql);
                    }
                    else if (msBor.isCheck.Equals("2"))
                    {
                        //提交
                        if (!string.IsNullOrEmpty(assetIds))
                        {
                            foreach (string assetId in assetIds.Split(','))
                            {
                                // The existence check guards a status copy: ASM_A1_120 is saved
                                // into ASM_A1_130 only while _130 is empty. Submitting twice
                                // therefore keeps the first saved value instead of overwriting it
                                // with 001003, and the return path copies _130 back.
                                sSql = " if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + assetId + "' and (asm_a1_130 is null or asm_a1_130=''))"
                                + " UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='" + "001003" +
                                "',ASM_A1_370='" + "051000" +
                                "',ASM_A1_380=NULL  WHERE ASM_A1_10 =" + assetId;
                                sSqlList.Add(sSql);
                            }
                        }                       

                    }
                }

                // Any positive return is treated as success and reports the new id. A return of 0
                // gives "-1", and an exception at any step gives "-990".
                int i = DataAccessor.ExecuteNonQuery(sSqlList);
                if (i > 0)
                {
                    msr.resultNum = iRecId.ToString();
                    msr.resultMsg = "保存成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "保存失败！";
                }

                mbr = null;
                sqlBuilder = null;
                sSqlList = null;
            }
            catch (Exception exp)
            {
                // Exceptions from any step end up here as "-990" with their message. This includes
                // a missing session user and a null text field whose Replace call fails.
                msr.resultNum = "-990";
                msr.resultMsg = exp.Message;
            }
            return msr;
        }

        /// <summary>
        /// 初始化归还单表头(ext)
        /// </summary>
        /// <param name="dTable"></param>
        private void initRetInfoTable(ref DataTable dTable)
        {
            // Defines the string columns of the list table used by GetBorrowInfoList,
            // getAstBorInfo and GetAstBorrowInfo. Every column a caller writes must be added here
            // first, and dates and counts are stored as text.
            dTable.Columns.Add("borRecId", typeof(string));
            dTable.Columns.Add("retCount", typeof(string));
            dTable.Columns.Add("retSign", typeof(string));            

            dTable.Columns.Add("borDeptId", typeof(string));//借用部门Id
            dTable.Columns.Add("borUserId", typeof(string));//借用人Id
            dTable.Columns.Add("borDeptName", typeof(string));//借用部门
            dTable.Columns.Add("borUserName", typeof(string));//借用人
            dTable.Columns.Add("borDt", typeof(string));//借用时间
            dTable.Columns.Add("borReason", typeof(string));//借用原因
            dTable.Columns.Add("borMemo", typeof(string));//借用说明
            dTable.Columns.Add("borCode", typeof(string));//借用单编号

            dTable.Columns.Add("retSignDesc", typeof(string));
            dTable.Columns.Add("operatorUserId", typeof(string));//经办人员
            dTable.Columns.Add("operatorDeptId", typeof(string));//经办部门   
            dTable.Columns.Add("returnDate", typeof(string));//预计归还日期
            dTable.Columns.Add("borState", typeof(string));
            dTable.Columns.Add("borStateName", typeof(string));
            dTable.Columns.Add("confirmUser", typeof(string));
            dTable.Columns.Add("confirmTime", typeof(string));
            // currWfmId is always added because getAstBorInfo and GetAstBorrowInfo write it
            // whatever the workflow setting is.
            dTable.Columns.Add("currWfmId", typeof(string));
            //增加审核流程
            WorkFlowInterface WfInferface = new WorkFlowInterface();
            string listType = "041003";
            string auditFlag = WfInferface.WorkFlowTypeValue(listType).pstring;
            // The six workflow columns exist only while the "041003" setting is "2". Callers must
            // test the same flag before writing them.
            if (auditFlag.Equals("2"))
            {
                dTable.Columns.Add("currWfmStatus", typeof(string));
                dTable.Columns.Add("activeTacheName", typeof(string));
                dTable.Columns.Add("tacheId", typeof(string));
                dTable.Columns.Add("tacheFlag", typeof(string));
                dTable.Columns.Add("categoryCode1", typeof(string));
                dTable.Columns.Add("tacheType", typeof(string));
            }
        }

        /// <summary>
        /// 归还信息说明(ext)
        /// </summary>
        /// <param name="retCount"></param>
        /// <param name="retSign"></param>
        /// <returns></returns>
        private string getRetSignDesc(string retCount, string retSign)
        {
            // Builds the return description. retSign "1" wins whatever the count; otherwise a
            // positive count of return records means only part has come back. For example ("3",
            // "0") gives 未全部归还 and ("0", "0") gives 未归还. retCount must be an integer string for
            // int.Parse, which getRetCount supplies.
            string sRetSignDesc = "未归还";

            if (retSign == "1")
            {
                sRetSignDesc = "已归还";
            }
            else if (int.Parse(retCount) > 0)
                sRetSignDesc = "未全部归还";
            else
                sRetSignDesc = "未归还";

            return sRetSignDesc;
        }
        
        /// <summary>
        /// 保存归还单信息(ext)
        /// </summary>
        /// <param name="msRet"></param>
        /// <returns></returns>
        private MsResult saveRetInfo(MsRet msRet)
        {
            // Records a return as one batch: the ASM_B7 row, the ASM_R3 rows stamped with its id,
            // and the restored asset statuses. The completion check runs afterwards because it has
            // to see the ASM_R3_30 values the batch just wrote.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult msr = new MsResult();

            try
            {
                List<string> sSqlList = new List<string>();

                StringBuilder sqlBuilder = new StringBuilder();
                string sSql = "";

                int iRecId = 0;

                // The same two-fragment rule applies here as for ASM_B3: element 0 extends the
                // column list and element 1 the value list.
                string[] sFieldArr = SessionExt.GetSysFieldSQL("ASM_B7");

                //单据编号
                CommonCodeInterface commCodeInface = new CommonCodeInterface();
                string sRetCode = string.Empty;
                XElement xele = commCodeInface.CreateCode("052012");//资产归还单据编号
                sRetCode = commCodeInface.ParseCode(xele);


                //暂时取得账套日期
                msRet.string150 = new AssetBLL().GetCurrentAccountDate();


                // string150 has just been set to the account date, so ASM_B7_150 always receives
                // that value and never the caller's.
                iRecId = 0;
                string borRecId = msRet.borRecId;
                // One timestamp is taken and written to both ASM_B7_160 and ASM_B7_250, so both
                // columns carry the same time.
                string timeNow = DateLib.GetSysCurDateTime(FormatType.second);

                //归还单
                sqlBuilder.Append(" INSERT INTO ASM_B7 (ASM_B7_10,ASM_B7_20,ASM_B7_30,ASM_B7_40,ASM_B7_50,ASM_B7_60,");
                sqlBuilder.Append(" ASM_B7_70,ASM_B7_80,ASM_B7_90,ASM_B7_100,ASM_B7_110,ASM_B7_120,ASM_B7_130,ASM_B7_140,");
                sqlBuilder.Append(" ASM_B7_150,ASM_B7_160,ASM_B7_170,ASM_B7_180,ASM_B7_190,ASM_B7_200,ASM_B7_210,");
                sqlBuilder.Append(" ASM_B7_220,ASM_B7_230,ASM_B7_240,ASM_B7_250,");
                sqlBuilder.Append(sFieldArr[0]).Append(" )");
                sqlBuilder.Append(" VALUES (  ");
                // The id from GetMaxId becomes ASM_B7_10. The same id is written into ASM_R3_30
                // below and returned in resultNum.
                iRecId = DataUtils.GetMaxId("ASM_B7", "ASM_B7_10");
                sqlBuilder.Append("'").Append(iRecId.ToString()).Append("',");
                sqlBuilder.Append("'").Append(borRecId).Append("',");
                sqlBuilder.Append("'").Append(msRet.retUserId).Append("',");
                sqlBuilder.Append("'").Append(msRet.retDt).Append("',");
                sqlBuilder.Append("'").Append(msRet.retMemo.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.retDeptId).Append("',");
                sqlBuilder.Append("'").Append(sRetCode).Append("',");
                // borretState goes into ASM_B7_80 as supplied; the web variants write the fixed
                // value 108001 there instead.
                sqlBuilder.Append("'").Append(msRet.borretState.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string90.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string100.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string110.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string120.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string130.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string140.Replace("'", "''")).Append("',");
                sqlBuilder.Append("'").Append(msRet.string150.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(timeNow).Append("',");
                        // The logged-in user is written twice, into ASM_B7_170 and into
                        // ASM_B7_240. The return report reads _240 as the modifying user.
                        sqlBuilder.Append("'").Append(loginUser.UserId).Append("',");
                        sqlBuilder.Append("'").Append(msRet.int180.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msRet.int190.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msRet.int200.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msRet.int210.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msRet.category220.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(msRet.category230.Replace("'", "''")).Append("',");
                        sqlBuilder.Append("'").Append(loginUser.UserId).Append("',");
                        sqlBuilder.Append("'").Append(timeNow).Append("',");
                sqlBuilder.Append(sFieldArr[1]).Append(")");
                sSqlList.Add(sqlBuilder.ToString());
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);


                //借用关系                          
                MsBorrowRel mbr = msRet.retRel;
                // Only the assets listed in retRel are marked returned, so a partial return leaves
                // the borrow's other relation rows at '0'. With no retRel, no relation or asset
                // update is queued and only the ASM_B7 row is written.
                string assetIds = mbr != null ? mbr.assetIds : "";
                DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // The ASM_R3_20 condition keeps the update to this borrow's rows, because the
                    // same asset can also appear in relation rows of other borrows.
                    sSql = "UPDATE ASM_R3 SET ASM_R3_30='" + iRecId.ToString() + "'     WHERE ASM_R3_10 IN (" + assetIds + ") AND ASM_R3_20='" + borRecId + "'";
                    sSqlList.Add(sSql);
                    foreach (string assetId in assetIds.Split(','))
                    {
                        // This reverses the submit step. Where ASM_A1_130 holds a saved status, it
                        // is copied back into ASM_A1_120 and _130 is emptied. Assets whose _130 is
                        // empty keep their current status.
                        sSql = " if not exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + assetId + "' and (asm_a1_130 is null or asm_a1_130=''))"
                            + "  UPDATE ASM_A1 SET ASM_A1_120=ASM_A1_130,ASM_A1_130=''"
                            + "  WHERE ASM_A1_10=" + assetId;
                        sSqlList.Add(sSql);
                    }
                }
                
                
                // If the batch reports no affected rows, the result is "-1" and the completion
                // check below is skipped.
                int i = DataAccessor.ExecuteNonQuery(sSqlList);
                if (i > 0)
                {
                    //修改借用登记单的归还串
                    string retSign = "1";
                    // Any relation row of this borrow still at '0' means at least one asset is
                    // out. The reader returns DBNull, not null, for a database null, so the null
                    // test never fails and any row found sets retSign to '0'.
                    sSql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_20='" + borRecId + "' AND ASM_R3_30='0'";
                    using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
                    {
                        if (dr.Read() && null != dr[0])
                            retSign = "0";
                    }

                    if (retSign == "1")
                    {
                        // Only when no unreturned row remains is the borrow flagged returned. From
                        // then on GetBorrowInfoList hides it except on the BORSEARCH page.
                        sSql = "UPDATE ASM_B3 SET ASM_B3_70='1' WHERE ASM_B3_10='" + borRecId + "'";

                        // The flag update is a separate call after the batch. If it matches no
                        // row, the result is "-1" even though the return rows were already
                        // written.
                        i = DataAccessor.ExecuteNonQuery(sSql);
                        if (i > 0)
                        {
                            msr.resultNum = iRecId.ToString();
                            msr.resultMsg = "保存成功！";
                        }
                        else
                        {
                            msr.resultNum = "-1";
                            msr.resultMsg = "保存失败！";
                        }
                    }
                    else
                    {
                        // A partial return still reports success with the new return id; ASM_B3_70
                        // keeps its earlier value.
                        msr.resultNum = iRecId.ToString();
                        msr.resultMsg = "保存成功！";
                    }
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "保存失败！";
                }

                mbr = null;
                sqlBuilder = null;
                sSqlList = null;
            }
            catch (Exception exp)
            {
                msr.resultNum = "-990";
                msr.resultMsg = exp.Message;
            }
            return msr;
        }


        #endregion

        #region 作废资产


        /// <summary>
        /// 借用界面:更新借用单状态(作废)
        /// </summary>
        /// <param name="borrowId"></param>
        /// <returns></returns>
        public MsResult UpdateBorrowStatus(string borrowId, string status)
        {

            // Writes the given status into ASM_A1_120 for every asset linked to the borrow through
            // ASM_R3, leaving the borrow header unchanged. Success reports the borrow id, and zero
            // matching assets gives "-1".
            MsResult result = new MsResult();

            try
            {
                StringBuilder sql = new StringBuilder();

                sql.Append(" update ASM_A1 set ASM_A1_120 = '").Append(status).Append("'");
                sql.Append(" where ASM_A1_10 in (select ASM_R3_10 from ASM_B3 inner join ASM_R3 ");
                sql.Append(" ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20 where ASM_B3_10 = '");
                // The subquery joins ASM_B3 to ASM_R3, so a borrow with no relation rows updates
                // nothing and returns "-1".
                sql.Append(borrowId).Append("') ");

                int i = DataAccessor.ExecuteNonQuery(sql.ToString());
                if (i > 0)
                {
                    result.resultNum = borrowId;
                    result.resultMsg = "更新成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "更新失败！";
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

        #region 删除资产

        /// <summary>
        /// 删除借用单 -- 根据流程Id
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public  MsResult DeleteBorrowByFlowId(string workFlowId)
        {

            // Deletes every borrow whose ASM_B3_80 equals the workflow id, after resetting its
            // assets' ASM_A1_370 and ASM_A1_380. The order matters: the asset update and the
            // ASM_R3 delete find their rows through ASM_B3, so deleting the header first would
            // leave both matching nothing.
            MsResult result = new MsResult();
            try
            {
                List<string> ssList = new List<string>() {
                    " update ASM_A1 SET ASM_A1_370='" + "051000" + "',ASM_A1_380=NULL" 
                        + " WHERE ASM_A1_10 IN (SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_20 IN "
                        + "  (SELECT ASM_B3_10 FROM ASM_B3 WHERE ASM_B3_80='" + workFlowId + "'))",
                    "DELETE ASM_R3 WHERE ASM_R3_20 IN (SELECT ASM_B3_10 FROM ASM_B3 WHERE ASM_B3_80 = '" + workFlowId + "')",
                    "DELETE ASM_B3 WHERE ASM_B3_80 = '"+ workFlowId + "'"
                    };
                int i = DataAccessor.ExecuteNonQuery(ssList);
                
                if (i > 0)
                {
                    // On success resultNum is the constant "1", not an id, unlike the save
                    // methods.
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除借用单 -- 根据借用单Id
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            // Deletes borrows by id through the relation rows from GetRelationInfoByBorrowIds, so
            // recordId may hold several comma-separated ids. A borrow with no ASM_R3 rows produces
            // no rows there, and its header is not queued for deletion.
            MsResult result = new MsResult();
            try
            {
                List<string> ssList = new List<string>();
                // GetRelationInfoByBorrowIds parses every id as a long, so a non-numeric id throws
                // FormatException, which the catch turns into "-990".
                DataTable dt = this.GetRelationInfoByBorrowIds(recordId);


                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each relation row queues three statements: the asset reset, its own
                        // relation delete and the header delete. For a borrow with three assets,
                        // the same header delete is queued three times and only the first can
                        // match.
                        ssList.Add(" UPDATE ASM_A1 SET ASM_A1_370='" + "051000"
                            + "',ASM_A1_380=NULL"
                            + " WHERE ASM_A1_10=" + dt.Rows[i]["assetsId"].ToString());
                        // The relation delete names both asset and borrow, so relation rows of the
                        // same asset under other borrows stay in place.
                        ssList.Add("DELETE ASM_R3 WHERE ASM_R3_10=" + dt.Rows[i]["assetsId"].ToString()
                            + "  and ASM_R3_20=" + dt.Rows[i]["borRecId"].ToString());

                        ssList.Add("DELETE ASM_B3 WHERE ASM_B3_10 = '" + dt.Rows[i]["borRecId"].ToString() + "'");
                    }
                }


                // The whole list runs in one call after the loop, so the asset and relation
                // statements of every row come before that row's header delete.
                int rel = DataAccessor.ExecuteNonQuery(ssList);
                if (rel > 0)
                {
                    result.resultNum = "1";
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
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

        #region 资产借用已归还的数量

        /// <summary>
        /// 资产借用已归还的数量（EXT）
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public DataSet GetAstBorInfo(string mainAstId)
        {
            // Public entry point that returns getAstBorInfo's list of every borrow the asset has
            // appeared in.
            return getAstBorInfo(mainAstId);
        }


        /// <summary>
        /// 获取查询借用单据信息(Ext)
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        private DataSet getAstBorInfo(string mainAstId)
        {
            // Lists all borrows linked to one asset through ASM_R3, in the table shape of
            // initRetInfoTable. It applies no data-right or returned filter and leaves the
            // workflow columns empty; the confirming user's name comes from the SYS_A1 join on
            // ASM_B3_210.
            DataSet retDs = new DataSet();
            DataTable retDt = new DataTable();
            initRetInfoTable(ref retDt);
            // mainAstId is matched against ASM_R3_10 inside quotes, so a borrow shows once for
            // each distinct ASM_B3 row, however often the asset appears in its relation rows.
            string sSql = "SELECT *,u.sys_a1_40 as confirmUser FROM ASM_B3 left join sys_a1 u on u.sys_a1_10=asm_b3_210 WHERE 1=1 AND ASM_B3_10 IN (SELECT ASM_R3_20 FROM ASM_R3 WHERE ASM_R3_10='" + mainAstId + "')";
            DataSet ds = DataAccessor.ExecuteDataSet(sSql);
            if (ds.Tables.Count > 0)
            {
                DataTable dTable = ds.Tables[0];
                DataRow dRow;
                DataRow retDtRow;
                int count = dTable.Rows.Count;
                string sBorrowId = "";
                string signTemp = "";
                string sRetCount = "";

                for (int i = 0; i < count; i++)
                {
                    dRow = dTable.Rows[i];

                    retDtRow = retDt.NewRow();

                    sBorrowId = dRow["ASM_B3_10"].ToString();
                    retDtRow["borRecId"] = sBorrowId;

                    signTemp = dRow["ASM_B3_70"].ToString();
                    retDtRow["retSign"] = signTemp;

                    retDtRow["borDeptName"] = SysCommonInterface.GetNameStrByIdStr(dRow["ASM_B3_20"].ToString(), NameType.DEPT, "");
                    retDtRow["borUserName"] = SysCommonInterface.GetNameStrByIdStr(dRow["ASM_B3_30"].ToString(), NameType.USER, "");
                    retDtRow["borDt"] = dRow["ASM_B3_40"].ToString();
                    retDtRow["borReason"] = dRow["ASM_B3_50"].ToString();
                    retDtRow["borMemo"] = dRow["ASM_B3_60"].ToString();
                    retDtRow["borCode"] = dRow["ASM_B3_90"].ToString();

                    // One count query runs per borrow row, as in GetBorrowInfoList, and its result
                    // feeds retSignDesc.
                    sRetCount = getRetCount(sBorrowId);
                    retDtRow["retCount"] = sRetCount;
                    retDtRow["retSignDesc"] = getRetSignDesc(sRetCount, signTemp);
                    retDtRow["confirmUser"] = dRow["confirmUser"].ToString();
                    retDtRow["confirmTime"] = dRow["ASM_B3_180"].ToString();
                    retDtRow["operatorUserId"] = dRow["ASM_B3_190"].ToString();
                    retDtRow["operatorDeptId"] = dRow["ASM_B3_200"].ToString();
                    retDtRow["returnDate"] = dRow["ASM_B3_110"].ToString();
                    // currWfmId is copied straight from ASM_B3_80, so unlinked borrows show the
                    // stored placeholder such as "-1".
                    retDtRow["currWfmId"] = dRow["ASM_B3_80"].ToString();

                    retDt.Rows.Add(retDtRow);
                }
            }

            retDs.Tables.Add(retDt);
            return retDs;
        }

        /// <summary>
        /// 获取归还单数量(ext)
        /// </summary>
        /// <param name="borRecId"></param>
        /// <returns></returns>
        public string getRetCount(string borRecId)
        {
            // Counts the ASM_B7 return records whose ASM_B7_20 is this borrow; a borrow returned
            // in two batches gives "2". This is a count of return records, not of returned assets.
            // An empty id returns "0" without a query.
            string sRetCount = "0";

            if (string.IsNullOrEmpty(borRecId)) return sRetCount;

            string sSql = "SELECT COUNT(ASM_B7_10) AS RETCOUNT FROM ASM_B7 WHERE ASM_B7_20='" + borRecId + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
            {
                // COUNT always returns one row, so the value read is a digit string that
                // getRetSignDesc can parse.
                if (dr.Read() && null != dr[0])
                    sRetCount = dr["RETCOUNT"].ToString();
            }
            return sRetCount;
        }

        

        #region 资产归还的涉及到的所有资产Id

        /// <summary>
        /// 获取归还单资产Ids(ext)
        /// </summary>
        /// <param name="revertRecId"></param>
        /// <returns></returns>
        public string GetRevertAstIds(string revertRecId)
        {
            // Collects ASM_R10_10 values of the ASM_R10 rows whose ASM_R10_20 is the given id,
            // comma-separated like the other id collectors. Unlike GetRetAstIds it reads ASM_R10,
            // not ASM_R3, and an empty id returns "".
            string sAstIds = "";

            if (string.IsNullOrEmpty(revertRecId)) return sAstIds;

            string sSql = "SELECT ASM_R10_10 AS ASTID FROM ASM_R10 WHERE ASM_R10_20='" + revertRecId + "'";
            string sAstId = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
            {
                while (dr.Read())
                {
                    sAstId = dr["ASTID"].ToString();
                    //多个编号用"，"格开
                    sAstIds += string.IsNullOrEmpty(sAstIds) ? sAstId : "," + sAstId;
                }
            }
            return sAstIds;
        }
        #endregion

        #endregion

        /// <summary>
        /// 借用中存在的部门或人员
        /// </summary>
        /// <param name="deptId"></param>
        /// <returns></returns>
        private string getAllSubUserByDeptId(string deptId)
        {
            //借用涉及到的部门或人员与数据权限
            string isDeptUser = string.Empty;
            // Builds a comma-separated list of the users in a department's subtree in two steps:
            // first the department ids from GetAllSubDeptInfoById, then the users of those
            // departments. For example, departments 3 and 5 holding users 11 and 12 give "11,12".
            string deptIds = string.Empty;
            List<MsDept> AllSubDeptIds = new List<MsDept>();
            SysCommonInterface mySysCommon = new SysCommonInterface();
            AllSubDeptIds = mySysCommon.GetAllSubDeptInfoById(deptId);
            // A null department list leaves deptIds empty, which skips the user lookup and returns
            // "".
            if (AllSubDeptIds != null)
            {
                foreach (MsDept mu in AllSubDeptIds)
                {
                    deptIds = deptIds + mu.deptId + ",";
                }
                // Each id is appended followed by a comma, so TrimEnd removes only the trailing
                // one; "3,5," becomes "3,5".
                deptIds = deptIds.TrimEnd(',');
            }
            if (!string.IsNullOrEmpty(deptIds))
            {
                List<MsUser> subUsers = mySysCommon.GetUserInfoByTypeId(NameType.DEPT, deptIds);
                foreach (MsUser mu in subUsers)
                {
                    isDeptUser = isDeptUser + mu.userId + ",";
                }
                isDeptUser = isDeptUser.TrimEnd(',');
            }
            return isDeptUser;
        }

        /// <summary>
        /// 根据"借用单Id or 资产Id"取得归还关系列表
        /// </summary>
        /// <param name="borRecId"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByBorrowIds(string borRecId)
        {
            // Returns one row per ASM_R3 relation of the given borrows, with asset, borrow and
            // return ids, the two lending-side ids from ASM_R3_40 and ASM_R3_50, and the borrowing
            // side from ASM_B3. The aliases assetsId and borRecId are the names DeleteById and
            // ConfirmBorrow read, so renaming them breaks those callers.
            string sSql = "SELECT ASM_R3_10 AS assetsId, ASM_R3_20 as borRecId, ASM_R3_30 AS retRecId,"
               + "   ASM_R3_40 borOutUserId, ASM_R3_50 borOutDeptId, ASM_B3_20 as borInDeptId,  "
               + " ASM_B3_30 as borInUserId FROM ASM_R3  "
               + "  left join ASM_B3 on ASM_B3_10=ASM_R3_20 "
               + " WHERE ASM_B3_10 in (" + string.Join(",", borRecId.Split(',').Select(s => long.Parse(s.Trim()))) + ")";
             
            // Every comma-separated id is trimmed and parsed as a long before being joined again,
            // so " 5, 7" becomes "5,7". A non-numeric or empty part throws FormatException before
            // any query runs.
            DataSet ds = DataAccessor.ExecuteDataSet(sSql);

            return ds.Tables[0];
        }

        #region 更新资产借用单


        /// <summary>
        /// 保存借用登记单信息(ext) 
        /// </summary>
        /// <param name="msBor"></param>
        /// <returns></returns>
        private MsResult updateBorrow(MsBorrow msBor)
        {
            // Rewrites an existing borrow header; isCheck chooses the branch. "2" sets state
            // 107002 with the user and time in ASM_B3_210/_180 and also changes each asset's
            // status. "0" and "1" set 107001 or 107003 and stamp ASM_B3_260/_270. Any other
            // isCheck value queues no statement.
            MsResult msr = new MsResult();

            try
            {
                List<string> sSqlList = new List<string>();

                StringBuilder sqlBuilder = new StringBuilder();

                LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                if (null != msBor)
                {
                    //提交时更改归档状态,修改记录详细信息                     
                    if (msBor.isCheck.Equals("2"))
                    {
                        // ASM_B3_150, the account date written at insert, is in none of the SET
                        // lists, so it keeps its original value through every update.
                        sqlBuilder.Append(" UPDATE ASM_B3 SET  ASM_B3_20='" + msBor.borDeptId
                           + "', ASM_B3_30='" + msBor.borUserId + "', ");

                        //--借用登记修改记录从asm_b3_190开始
                        sqlBuilder.Append(" ASM_B3_40='" + msBor.borDt.Replace("'", "''")
                            + "', ASM_B3_50='" + msBor.borReason.Replace("'", "''") + "', ASM_B3_60='"
                            + msBor.borMemo.Replace("'", "''") + "',");

                        sqlBuilder.Append(" ASM_B3_110='" + msBor.string110.Replace("'", "''")
                            + "', ASM_B3_120='" + msBor.string120.Replace("'", "''") + "', ASM_B3_130='"
                            + msBor.string130.Replace("'", "''") + "',");
                        sqlBuilder.Append(" ASM_B3_140='" + msBor.string140.Replace("'", "''")
                            + "', ASM_B3_160='" + msBor.string160.Replace("'", "''") + "', ASM_B3_170='"
                            + msBor.string170.Replace("'", "''") + "',");

                                sqlBuilder.Append(" ASM_B3_190='" + msBor.int190.Replace("'", "''")
                                    + "', ASM_B3_200='" + msBor.int200.Replace("'", "''") + "',");

                                sqlBuilder.Append(" ASM_B3_220='" + msBor.int220.Replace("'", "''")
                                    + "', ASM_B3_230='" + msBor.int230.Replace("'", "''") + "',");

                                sqlBuilder.Append(" ASM_B3_240='" + msBor.category240.Replace("'", "''")
                                    + "', ASM_B3_250='" + msBor.category250.Replace("'", "''")
                                    + "',  ASM_B3_210='" + loginUser.UserId + "',");

                        // The WHERE clause compares ASM_B3_10 with borRecId unquoted, so borRecId
                        // must be a plain number.
                        sqlBuilder.Append(" ASM_B3_180='" + DateLib.GetSysCurDateTime(FormatType.second) + "',ASM_B3_100='" + "107002" +
                            "' where ASM_B3_10=" + msBor.borRecId);

                        sSqlList.Add(sqlBuilder.ToString());
                        sqlBuilder.Clear();

                        //借出
                        string[] assetIds = msBor.borRel.assetIds.Split(',');
                        // borRel must be set when submitting because its assetIds are split here.
                        // The guarded copy into ASM_A1_130 works as in saveBorrow and keeps the
                        // status that was saved first.
                        for (int j = 0; j < assetIds.Length; j++)
                        {
                            sqlBuilder.Append(" if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + assetIds[j] + "' and (asm_a1_130 is null or asm_a1_130=''))");
                                sqlBuilder.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='" + "001003" +
                                "',ASM_A1_370='" + "051000" +
                                "',ASM_A1_380=NULL  WHERE ASM_A1_10 =" + assetIds[j]);
                                sSqlList.Add(sqlBuilder.ToString());
                                sqlBuilder.Clear();
                        }

                    }
                    else if (msBor.isCheck.Equals("0"))
                    {
                        // Saving without submitting writes the same fields as the submit branch
                        // but stamps the modifier columns. It leaves the assets untouched.
                        sqlBuilder.Append(" UPDATE ASM_B3 SET  ASM_B3_20='" + msBor.borDeptId
                           + "', ASM_B3_30='" + msBor.borUserId + "', ");
                        //--借用登记单修改记录从asm_b3_190开始
                        sqlBuilder.Append(" ASM_B3_40='" + msBor.borDt.Replace("'", "''")
                           + "', ASM_B3_50='" + msBor.borReason.Replace("'", "''") + "', ASM_B3_60='"
                           + msBor.borMemo.Replace("'", "''") + "',");

                        sqlBuilder.Append(" ASM_B3_110='" + msBor.string110.Replace("'", "''")
                            + "', ASM_B3_120='" + msBor.string120.Replace("'", "''") + "', ASM_B3_130='"
                            + msBor.string130.Replace("'", "''") + "',");
                        sqlBuilder.Append(" ASM_B3_140='" + msBor.string140.Replace("'", "''")
                            + "', ASM_B3_160='" + msBor.string160.Replace("'", "''") + "', ASM_B3_170='"
                            + msBor.string170.Replace("'", "''") + "',");

                        sqlBuilder.Append(" ASM_B3_190='" + msBor.int190.Replace("'", "''")
                                    + "', ASM_B3_200='" + msBor.int200.Replace("'", "''") + "',");

                        sqlBuilder.Append(" ASM_B3_220='" + msBor.int220.Replace("'", "''")
                                    + "', ASM_B3_230='" + msBor.int230.Replace("'", "''") + "',");

                        sqlBuilder.Append(" ASM_B3_240='" + msBor.category240.Replace("'", "''")
                                    + "', ASM_B3_250='" + msBor.category250.Replace("'", "''")
                                    + "',  ASM_B3_260='" + loginUser.UserId + "',");

                        //修改借用审核状态
                        sqlBuilder.Append("ASM_B3_270='" + DateLib.GetSysCurDateTime(FormatType.second) +
                            "',ASM_B3_100='" + "107001" + "' where ASM_B3_10=" + msBor.borRecId);

                        sSqlList.Add(sqlBuilder.ToString());
                        sqlBuilder.Clear();
                    }
                    else if (msBor.isCheck.Equals("1"))
                    {
                        // isCheck "1" matches "0" except that it writes the state code 107003.
                        sqlBuilder.Append(" UPDATE ASM_B3 SET  ASM_B3_20='" + msBor.borDeptId
                           + "', ASM_B3_30='" + msBor.borUserId + "', ");
                        //--借用登记修改记录从asm_b3_190开始
                        sqlBuilder.Append(" ASM_B3_40='" + msBor.borDt.Replace("'", "''")
                            + "', ASM_B3_50='" + msBor.borReason.Replace("'", "''") + "', ASM_B3_60='"
                            + msBor.borMemo.Replace("'", "''") + "',");

                        sqlBuilder.Append(" ASM_B3_110='" + msBor.string110.Replace("'", "''")
                            + "', ASM_B3_120='" + msBor.string120.Replace("'", "''") + "', ASM_B3_130='"
                            + msBor.string130.Replace("'", "''") + "',");
                        sqlBuilder.Append(" ASM_B3_140='" + msBor.string140.Replace("'", "''")
                            + "', ASM_B3_160='" + msBor.string160.Replace("'", "''") + "', ASM_B3_170='"
                            + msBor.string170.Replace("'", "''") + "',");

                        sqlBuilder.Append(" ASM_B3_190='" + msBor.int190.Replace("'", "''")
                                    + "', ASM_B3_200='" + msBor.int200.Replace("'", "''") + "',");

                        sqlBuilder.Append(" ASM_B3_220='" + msBor.int220.Replace("'", "''")
                                    + "', ASM_B3_230='" + msBor.int230.Replace("'", "''") + "',");

                        sqlBuilder.Append(" ASM_B3_240='" + msBor.category240.Replace("'", "''")
                                    + "', ASM_B3_250='" + msBor.category250.Replace("'", "''")
                                    + "',  ASM_B3_260='" + loginUser.UserId + "',");

                        //修改借用审核状态
                        sqlBuilder.Append("ASM_B3_270='" + DateLib.GetSysCurDateTime(FormatType.second) +
                            "',ASM_B3_100='" + "107003" + "' where ASM_B3_10=" + msBor.borRecId);

                        sSqlList.Add(sqlBuilder.ToString());
                        sqlBuilder.Clear();
                    }

                }


                // All queued statements go to ExecuteNonQuery in one call. Success reports the
                // record's own borRecId rather than a new id.
                int i = DataAccessor.ExecuteNonQuery(sSqlList);
                if (i > 0)
                {
                    msr.resultNum = msBor.borRecId;
                    msr.resultMsg = "更新成功！";
                }
                else
                {
                    msr.resultNum = "-1";
                    msr.resultMsg = "更新失败！";
                }

                sqlBuilder = null;
                sSqlList = null;
            }
            catch (Exception exp)
            {
                // Exceptions are caught here, including a null borRel in the submit branch or a
                // missing session user, and come back as "-990".
                msr.resultNum = "-990";
                msr.resultMsg = exp.Message;
            }
            return msr;
        }


        #endregion

        
        #region 编辑借用信息

        /// <summary>
        /// 获取借用登记编辑页显示信息(Detail)
        /// </summary>
        /// <param name="borRecId"></param>
        /// <returns></returns>
        public MsBorrow GetBorrowInfoByBorRecId(string borRecId)
        {
            // Loads the full header for the edit page, with the names of the borrower and
            // department, the operator (ASM_B3_190/_200), the modifier (_260), the state and the
            // confirming user (_210). borRecId is appended unquoted and must be numeric.
            string sSql = " SELECT ASM_B3_10, ASM_B3_20, ASM_B3_30, ASM_B3_40, ASM_B3_50, ASM_B3_60,"
                        + "ASM_B3_70,ASM_B3_80,ASM_B3_90,ASM_B3_100,  ASM_B3_110, ASM_B3_120,"
                        + "ASM_B3_130,ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_180,  "
                        + "ASM_B3_190,ASM_B3_200,ASM_B3_210,ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,"
                        + "ASM_B3_260, ASM_B3_270,U.SYS_A1_40 AS borUserName, D.SYS_A2_20 AS "
                        + "borDeptName,O.SYS_A1_40 AS operatorUserName, "
                        + "P.SYS_A2_20 AS operatorDeptName,A1.SYS_A1_40 AS "
                        + "modifyUserName,B1.BAS_A1_40 AS borStateName ,E.SYS_A1_40 AS confirmUser " //confirmUser 为确认人
                        + " FROM ASM_B3 "
                        + " LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_B3_30 "
                        + " LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ASM_B3_20 "
                        + " LEFT JOIN SYS_A1 O ON O.SYS_A1_10=ASM_B3_190 "
                        + " LEFT JOIN SYS_A2 P ON P.SYS_A2_10=ASM_B3_200"
                        + " LEFT JOIN SYS_A1 A1 ON A1.SYS_A1_10=ASM_B3_260"
                        + " LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B3_100"
                        + " LEFT JOIN SYS_A1 E ON E.SYS_A1_10=ASM_B3_210"
                        + " WHERE ASM_B3_10=" + borRecId;

            // mbIns stays null unless a row is read, so callers get null for an unknown id and
            // must check for it.
            MsBorrow mbIns = null;

            using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
            {
                while (dr.Read())
                {
                    mbIns = new MsBorrow();
                    mbIns.borRecId = dr["ASM_B3_10"].ToString();
                    mbIns.borDeptId = dr["ASM_B3_20"].ToString();
                    mbIns.borDeptName = dr["borDeptName"].ToString();
                    mbIns.borUserId = dr["ASM_B3_30"].ToString();
                    mbIns.borUserName = dr["borUserName"].ToString();
                    mbIns.borDt = dr["ASM_B3_40"].ToString();
                    mbIns.borReason = dr["ASM_B3_50"].ToString();
                    mbIns.borMemo = dr["ASM_B3_60"].ToString();
                    mbIns.retSign = dr["ASM_B3_70"].ToString();
                    mbIns.currWfmId = dr["ASM_B3_80"].ToString();
                    mbIns.borrowCode = dr["ASM_B3_90"].ToString();
                    // borState keeps the raw code from ASM_B3_100, and borStateName holds its
                    // BAS_A1 text.
                    mbIns.borState = dr["ASM_B3_100"].ToString();
                    mbIns.borStateName = dr["borStateName"].ToString();
                    mbIns.string110 = dr["ASM_B3_110"].ToString();
                    mbIns.string120 = dr["ASM_B3_120"].ToString();
                    mbIns.string130 = dr["ASM_B3_130"].ToString();
                    mbIns.string140 = dr["ASM_B3_140"].ToString();
                    mbIns.string150 = dr["ASM_B3_150"].ToString();
                    mbIns.string160 = dr["ASM_B3_160"].ToString();
                    mbIns.string170 = dr["ASM_B3_170"].ToString();
                    mbIns.string180 = dr["ASM_B3_180"].ToString();
                    mbIns.int190 = dr["ASM_B3_190"].ToString();
                    // int190 and int200 hold the operator user and department ids, and
                    // handlingPersonName and handlingDeptName their joined names.
                    mbIns.handlingPersonName = dr["operatorUserName"].ToString();
                    mbIns.int200 = dr["ASM_B3_200"].ToString();

                    mbIns.handlingDeptName = dr["operatorDeptName"].ToString();
                    // int210 is the confirming user id and int210Name the name joined through
                    // SYS_A1 E.
                    mbIns.int210 = dr["ASM_B3_210"].ToString();
                    mbIns.int210Name = dr["confirmUser"].ToString();
                    mbIns.int220 = dr["ASM_B3_220"].ToString();
                    mbIns.int230 = dr["ASM_B3_230"].ToString();
                    mbIns.category240 = dr["ASM_B3_240"].ToString();
                    mbIns.category250 = dr["ASM_B3_250"].ToString();
                    mbIns.modifyUserId = dr["ASM_B3_260"].ToString();
                    mbIns.modifyUserName = dr["modifyUserName"].ToString();
                    mbIns.modifyDate = dr["ASM_B3_270"].ToString();

                    
                    //增加审核流程
                    LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                    // The workflow lookup sits inside the row loop, but ASM_B3_10 selects at most
                    // one row, so it runs at most once. GetAuditPrv is called with an empty
                    // checkState, unlike the list, which passes the query's state.
                    string listType = "041003";
                    WorkFlowInterface WfInferface = new WorkFlowInterface();
                    List<MsWorkFlow> listWorkFlow = WfInferface.GetAuditPrv(loginUser, listType, "");
                    string auditFlag = WfInferface.WorkFlowTypeValue(listType).pstring;
                    if (auditFlag.Equals("2"))
                    {
                        MsWorkFlow thisMswf = new MsWorkFlow();
                        string paperTypeId = dr["ASM_B3_80"].ToString();
                        // "", "0" and "-1" mean that no workflow instance is stored, so the
                        // workflow fields stay unset. "-1" is the value the insert paths write.
                        if (!string.IsNullOrEmpty(paperTypeId) && paperTypeId != "0" && paperTypeId != "-1")
                        {
                            thisMswf = WfInferface.ShowMsWorkFlowById(listWorkFlow, paperTypeId);
                            List<MsFlowNode> mfnList = thisMswf.msFlowNodeList;
                            if (mfnList.Count > 0)
                            {
                                // As in the list, only the first node supplies status, step name
                                // and step id; the flag and type helpers look at the whole node
                                // list.
                                mbIns.currWfmStatus = mfnList[0].currWfmStatus;
                                mbIns.activeTacheName = mfnList[0].activeTacheName;
                                mbIns.tacheId = mfnList[0].tacheId;
                                mbIns.tacheFlag = WfInferface.GetTacheFlag(mfnList, thisMswf.flowStatus);
                                mbIns.categoryCode1 = WfInferface.GetCategoryCodeString(mfnList);
                                mbIns.tacheType = WfInferface.GetTacheType(mfnList, thisMswf.flowStatus);
                            }
                        }
                    }

                }
                dr.Close();
            }

            return mbIns;
        }

        #endregion

        #region 资产借用确认

        /// <summary>
        /// 资产借用的确认功能 
        /// </summary>
        /// <param name="dtBorRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmBorrow(DataTable dtBorRelation)
        {
            // Confirms borrows from a table with assetsId and borRecId columns, the shape
            // GetRelationInfoByBorrowIds returns. Each row applies the guarded status change to
            // its asset and sets the header to 107002 with the user and time in ASM_B3_210/_180. A
            // null or empty table returns the new MsResult untouched, without any database work.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult local = new MsResult();
            List<string> sqlList = new List<string>();
            StringBuilder builder = new StringBuilder();

            try
            {
                if (dtBorRelation != null && dtBorRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtBorRelation.Rows.Count; i++)
                    {
                        // The same guarded copy as in saveBorrow: ASM_A1_120 is saved into
                        // ASM_A1_130 only while _130 is empty, so confirming twice keeps the first
                        // saved status.
                        builder.Append(" if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + dtBorRelation.Rows[i]["assetsId"].ToString() + "' and (asm_a1_130 is null or asm_a1_130=''))");
                        builder.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='" + "001003" +
                            "',ASM_A1_370='" + "051000" +
                            "',ASM_A1_380=NULL  WHERE ASM_A1_10 =" + dtBorRelation.Rows[i]["assetsId"].ToString()); //借用领用点击确认只将正在借出的资产，状态设置为已借出

                        sqlList.Add(builder.ToString());
                        builder.Clear();
                        // loginUser.UserId and borRecId are placed unquoted, so both must be
                        // numeric. The header update is queued once per asset row, so a borrow
                        // with several assets is updated several times.
                        builder.Append(" UPDATE ASM_B3 SET ASM_B3_100='" + "107002" + "',ASM_B3_210=" + loginUser.UserId + ",ASM_B3_180='" + DateLib.GetSysCurDateTime(FormatType.second) + "' WHERE ASM_B3_10=" + dtBorRelation.Rows[i]["borRecId"].ToString());
                        sqlList.Add(builder.ToString());
                        builder.Clear();
                    }

                    // All statements run in one call after the loop, and any positive count is
                    // reported as success.
                    int icount = DataAccessor.ExecuteNonQuery(sqlList);
                    if (icount > 0)
                    {
                        // This method also sets resultBool, true only on success, next to the
                        // usual resultNum codes.
                        local.resultBool = true;
                        local.resultNum = "1";
                        local.resultMsg = "确认成功！";
                    }
                    else
                    {
                        local.resultBool = false;
                        local.resultNum = "-1";
                        local.resultMsg = "确认失败！";
                    }             
                }
                

            }
            catch (Exception exception)
            {
                local.resultBool = false;
                local.resultNum = "-990";
                local.resultMsg = exception.Message;
            }
            return local;
        }
        #endregion

        /// <summary>
        /// 选择多个借用单时，必须检查借用的状态，如果有已确认的，不能再编辑
        /// </summary>
        /// <param name="borRecIds"></param>
        /// <returns></returns>
        public string ValidateBorrowStatus(string borRecIds)
        {
            // Returns the codes of the listed borrows whose state is 107002 or 107003, each
            // wrapped in 【】 and separated by 、. An empty string means none is in those states.
            // borRecIds is a comma-separated id list placed inside IN (...).
            string sSql = "SELECT ASM_B3_10 AS borRecId,ASM_B3_90 as borCode,ASM_B3_100 as borState "
                + " FROM ASM_B3 WHERE ASM_B3_10 IN (" + borRecIds + ")";

            StringBuilder sStates = new StringBuilder();
            string sCodes = string.Empty;
            // Tables[0] is read straight away, so a failing query throws to the caller; there is
            // no catch in this method.
            DataTable dt = DataAccessor.ExecuteDataSet(sSql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["borState"].ToString().Equals("107002") 
                        || dt.Rows[i]["borState"].ToString().Equals("107003"))
                    {
                        sStates.Append("【").Append(dt.Rows[i]["borCode"].ToString()).Append("】、");

                    }
                }
                if (!string.IsNullOrEmpty(sStates.ToString()))
                {
                    // The builder ends every code with 、, so cutting at the last 、 drops only the
                    // trailing one: "【B1】、【B2】、" becomes "【B1】、【B2】".
                    sCodes = sStates.ToString().Substring(0, sStates.ToString().LastIndexOf('、'));
                }
            }

            return sCodes;
        }

        #region 借用明细统计

        /// <summary>
        /// 借用明细统计
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public DataSet GetBorrowDetail(MsQuery msQuery)
        {
            // Lists one row per borrowed asset. The ID joins asset id and borrow id, so asset 12
            // in borrow 7 gives "12_7", and the key stays unique when an asset appears in several
            // borrows.
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            SysRightInterface sysRightInterface = new SysRightInterface();
            WorkFlowInterface WfInferface = new WorkFlowInterface();

            //登录者权限
            string listType = "041003";//资产借用流程
            string auditFlag = WfInferface.WorkFlowTypeValue(listType).pstring;

            //数据栏位权限
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // The data-right condition is always appended here, unlike GetBorrowInfoList, where
            // audit mode replaces it.
            string sDataRightSql = sysRightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1");//- 数据权限

           
            //用户过滤语句
            string queryText = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryText))
            {
                // This method uses different placeholder names from GetBorrowInfoList, such as
                // $$borrowUserId$$ instead of $$borUserId$$, so each page must send the names its
                // method expects.
                queryText = queryText.Replace("$$borrowUserId$$", "ASM_B3_30");
                queryText = queryText.Replace("$$borrowDeptId$$", "ASM_B3_20");
                queryText = queryText.Replace("$$borrowDt$$", "ASM_B3_40");
            }             
 
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT cast(ASM_A1_10 AS VARCHAR(10))+'_'+cast(B.ASM_B3_10 AS VARCHAR(10)) AS ID, ");
            builder.Append("  ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
            builder.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B3_90 AS BORROWCODE,B.ASM_B3_10 AS BORROWID,");
            builder.Append(" S2.SYS_A2_20 AS BORROWDEPTNAME,S1.SYS_A1_40 AS BORROWUSERNAME,B.ASM_B3_40 AS BORROWDATE,");
            builder.Append(" B.ASM_B3_60 AS BORROWMEMO,C.BAS_A1_40 AS BORROWSTATE FROM ASM_A1 A");
            builder.Append(" LEFT JOIN ASM_R3 R ON R.ASM_R3_10=A.ASM_A1_10");
            // The RIGHT JOIN keeps every borrow, but the WHERE on A.ASM_A1_70 then drops rows
            // without an asset, so only borrows with at least one asset where ASM_A1_70 is '0'
            // remain.
            builder.Append(" RIGHT JOIN ASM_B3 B ON B.ASM_B3_10=R.ASM_R3_20");
            builder.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B3_20 = S2.SYS_A2_10 ");
            builder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B3_30 = S1.SYS_A1_10 ");
            builder.Append(" LEFT JOIN BAS_A1 C ON ASM_B3_100 = C.BAS_A1_30 ");
            builder.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10");
            // queryText sits between two ANDs, so it must be a non-empty, complete condition.
            builder.Append(" WHERE  A.ASM_A1_70='0' AND ");
          
                //添加页面上的查询sql语句
                builder.Append(queryText).Append(" AND ").Append(sDataRightSql);

            // Rows are sorted by borrow date, ASM_B3_40, newest first.
            builder.Append(" ORDER BY B.ASM_B3_40 DESC");

            return DataAccessor.ExecuteDataSet(builder.ToString());
        }

        #endregion

        #region WEB借用中资产

        #region 用于WEB:借用登记

        /// <summary>
        /// 新增借用资产--web
        /// </summary>
        /// <param name="msBor"></param>
        /// <returns></returns>
        public List<string> NewWebBorrow(MsBorrow msBor, string loginUserId, string loginDeptId)
        {
            // Inserts a borrow for the web path: an ASM_B3 header in state 107001, one ASM_R3 row
            // per asset, and an ASM_A1_370 update per asset. Every asset must exist with ASM_A1_70
            // '0' and ASM_A1_120 '001002'; the first asset that fails aborts the save before
            // anything runs. The result is a two-item list: the new id or "-1", then a message.
            List<string> ret = new List<string>();
            List<string> sSqlList = new List<string>();
            StringBuilder sqlBuilder = new StringBuilder();
            string assetIds = ""; 
            string sSql = "";
            int iRecId = 0;

            CommonCodeInterface commCodeInface = new CommonCodeInterface();
            //单据编号
           
            string sBorrowCode = string.Empty;
            // The borrow code is generated before the asset checks, so a save rejected by the
            // check still calls CreateCode.
            XElement xele = commCodeInface.CreateCode("052011");//资产借用单据编号
            sBorrowCode = commCodeInface.ParseCode(xele);

            //暂时取得账套日期
            msBor.string150 = new AssetBLL().GetCurrentAccountDate();
            // isCheck and retSign are set here whatever the caller passed, so the header always
            // starts with retSign '0' and the later branches read isCheck "0".
            msBor.isCheck = "0";
            msBor.retSign = "0";

            //借用登记单
            sqlBuilder.Append("INSERT INTO ASM_B3 ( ASM_B3_10,ASM_B3_20,ASM_B3_30,ASM_B3_40,ASM_B3_50,ASM_B3_60,");
            sqlBuilder.Append(" ASM_B3_70,ASM_B3_80,ASM_B3_90,ASM_B3_100,ASM_B3_110,ASM_B3_120,ASM_B3_130,");
            sqlBuilder.Append(" ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_180,ASM_B3_190,ASM_B3_200,");
            sqlBuilder.Append(" ASM_B3_210,ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,ASM_B3_260,ASM_B3_270 ");
            sqlBuilder.Append(" ) VALUES (  ");
            // There is no SessionExt fragment here, so the column list is closed after ASM_B3_270
            // and the value list after the time value.
            iRecId = DataUtils.GetMaxId("ASM_B3", "ASM_B3_10");
            sqlBuilder.Append("'").Append(iRecId.ToString()).Append("',");
            sqlBuilder.Append("'").Append(msBor.borDeptId).Append("',");
            sqlBuilder.Append("'").Append(msBor.borUserId).Append("',");
            sqlBuilder.Append("'").Append(msBor.borDt.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.borReason.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.borMemo.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.retSign.Replace("'", "''")).Append("',");
            // ASM_B3_80 starts at '-1' and ASM_B3_100 at 107001, the same starting values
            // saveBorrow writes for isCheck "0".
            sqlBuilder.Append("'-1','").Append(sBorrowCode).Append("',");
            sqlBuilder.Append("'").Append("107001").Append("',");
            sqlBuilder.Append("'").Append(msBor.string110.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string120.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string130.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string140.Replace("'", "''")).Append("',");
            // string150 holds the account date set above. string180 goes into ASM_B3_180 and is
            // also split below as a comma list of asset codes.
            sqlBuilder.Append("'").Append(msBor.string150.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string160.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string170.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string180.Replace("'", "''")).Append("',");
            // The login user and department passed in fill ASM_B3_190/_200, the columns other
            // queries join as the operator. The user id fills ASM_B3_260 again.
            sqlBuilder.Append("'").Append(loginUserId.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(loginDeptId.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.int210.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.int220.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.int230.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.category240.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.category250.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(loginUserId).Append("',");
            // DateTime.Now.ToString() uses the server's current culture format, unlike the DateLib
            // timestamps used elsewhere in this class.
            sqlBuilder.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");
            sSqlList.Add(sqlBuilder.ToString());
            sqlBuilder.Remove(0, sqlBuilder.ToString().Length);


            //借用关系                   
            MsBorrowRel mbr = msBor.borRel;
            // With no borRel, assetIds is "", and Split still yields one empty element, which the
            // checks below then reject.
            assetIds = mbr != null ? mbr.assetIds : "";
            string sAssetDeptId = string.Empty;
            string sAssetUserId = string.Empty;
            string sAssetId = string.Empty;
            DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);
            string[] assetIdArr = assetIds.Split(',');
            // assetCodeArr matches assetIdArr by position. An id of "0" means the asset is
            // identified by the code at the same index of string180, so string180 needs an entry
            // at every such index.
            string[] assetCodeArr = msBor.string180.Split(',');
            for (int j = 0; j < assetIdArr.Length; j++)
            {

                sAssetId = assetIdArr[j];
                // The cached lookup from GetAssetDeptUserById is used only for real ids; "0"
                // entries are resolved by code below.
                if (sAssetId != "0")
                {
                    if (null != ds && ds.Tables.Count > 0)
                    {
                        DataRow[] drows = ds.Tables[0].Select(" ASM_A1_10=" + sAssetId);
                        if (drows.Length > 0)
                        {
                            sAssetDeptId = drows[0]["ASM_A1_100"].ToString();
                            sAssetUserId = drows[0]["ASM_A1_110"].ToString();
                        }
                    }
                }

                //资产Id为0时按资产编号取得资产
                if (sAssetId == "0" && assetCodeArr[j].ToString() != "")
                {
                    // The code lookup also requires ASM_A1_70 = 0. If several assets share the
                    // code, the last row read supplies the id and lending fields; if none matches,
                    // sAssetId stays "0".
                    using (IDataReader dr = DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + assetCodeArr[j].ToString().Replace("'", "''") + "'"))
                    {
                        while (dr.Read())
                        {
                            sAssetId = dr["asm_a1_10"].ToString();
                            sAssetDeptId = dr["ASM_A1_100"].ToString();
                            sAssetUserId = dr["ASM_A1_110"].ToString();
                        }
                        dr.Close();
                    }
                }

                sqlBuilder.Append("INSERT INTO ASM_R3 (ASM_R3_10,ASM_R3_20,ASM_R3_30,ASM_R3_40,ASM_R3_50) VALUES (");
                sqlBuilder.Append("'").Append(sAssetId).Append("',");
                sqlBuilder.Append("'").Append(iRecId.ToString()).Append("',");
                sqlBuilder.Append("'0',");//归还单Id
                sqlBuilder.Append("'").Append(sAssetDeptId).Append("',");//借出方部门
                sqlBuilder.Append("'").Append(sAssetUserId).Append("')");//借出方人員

                // Each asset is checked before its statements are queued. When one fails, sSqlList
                // is cleared and the method returns, so no header or relation row is written for
                // any asset.
                if (this.IsCheckAsset(sAssetId) && this.GetStatusById(sAssetId) == "001002") //如果只是单个的话需要判断该资产是否已被借用
                {
                    sSqlList.Add(sqlBuilder.ToString());

                    // Only ASM_A1_370 changes here; ASM_A1_120 keeps its '001002' value.
                    sSql = "UPDATE ASM_A1 SET ASM_A1_370='" + "051001" + "' WHERE ASM_A1_10 IN (" + sAssetId + ")"; //资产借用改变资产状态SQL
                    sSqlList.Add(sSql);

                    sSql = "";
                }
                else
                {
                    sSqlList.Clear();
                    ret.Add("-1");
                    ret.Add("操作失败:资产不存在或状态不可借用!");
                    return ret;
                }
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);
            }

            WorkFlowInterface WfInferface = new WorkFlowInterface();
            string auditFlag = "";
            if (auditFlag.Equals("2"))
            {
                //审核流程走到最后一刻才会修改，其他暂时都为已借出
                sSql = "UPDATE ASM_A1 SET ASM_A1_370='" + "051001" +
                       "' WHERE ASM_A1_10 IN (" + assetIds + ")";
                sSqlList.Add(sSql);
            }
            else
            {
                if (msBor.isCheck.Equals("0"))
                {
                }
                else if (msBor.isCheck.Equals("2"))
                {
                    //提交
                    foreach (string assetId in assetIds.Split(','))
                    {
                        sSql = " if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + assetId + "' and (asm_a1_130 is null or asm_a1_130=''))"
                        + " UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='" + "001003" +
                        "',ASM_A1_370='" + "051000" +
                        "',ASM_A1_380=NULL  WHERE ASM_A1_10 =" + assetId;
                        sSqlList.Add(sSql);
                    }
                }
            }

            // ExecuteNonQuery runs the header, relation and asset statements in one call. Any
            // positive result counts as success.
            int i = DataAccessor.ExecuteNonQuery(sSqlList);
            if (i > 0)
            {
                // Callers read the result by position: item 0 is the id or "-1", and item 1 is the
                // message.
                ret.Add(iRecId.ToString());
                ret.Add("保存成功!");
            }
            else
            {
                ret.Add("-1");
                ret.Add("操作失败:服务器忙,请稍后再试!");
            }

            mbr = null;
            sqlBuilder = null;
            sSqlList = null;

            return ret;
        }

        #endregion

        #region 用于WEB:归还

        /// <summary>
        /// 新增资产归还信息
        /// </summary>
        /// <param name="msRet"></param>
        /// <returns></returns>
        public List<string> NewWebBorRet(MsRet msRet, string loginUserId, string loginDeptId, string assetId)
        {
            // Records a return for the web path. It inserts an ASM_B7 row in state 108001 with the
            // login user as returner and the current time as return date, and stamps the given
            // assets' ASM_R3 rows with its id. Their ASM_A1_120 is set to '001002' and ASM_A1_130
            // cleared, rather than restoring the saved status as saveRetInfo does.
            List<string> ret = new List<string>();
            List<string> sSqlList = new List<string>();
            StringBuilder sqlBuilder = new StringBuilder();
            string sSql = "";

            int iRecId = 0;

            //单据编号
            CommonCodeInterface commCodeInface = new CommonCodeInterface();
            string sRetCode = string.Empty;
            XElement xele = commCodeInface.CreateCode("052012");//资产归还单据编号
            sRetCode = commCodeInface.ParseCode(xele);

            //暂时取得账套日期
            msRet.string150 = new AssetBLL().GetCurrentAccountDate();


            iRecId = 0;
            string borRecId = msRet.borRecId;
            // timeNow is both the return date in ASM_B7_40 and part of the record; the final
            // column gets DateTime.Now in culture format instead.
            string timeNow = DateLib.GetSysCurDateTime(FormatType.second);

            //归还单
            sqlBuilder.Append(" INSERT INTO ASM_B7 (ASM_B7_10,ASM_B7_20,ASM_B7_30,ASM_B7_40,ASM_B7_50,ASM_B7_60,");
            sqlBuilder.Append(" ASM_B7_70,ASM_B7_80,ASM_B7_90,ASM_B7_100,ASM_B7_110,ASM_B7_120,ASM_B7_130,ASM_B7_140,");
            sqlBuilder.Append(" ASM_B7_150,ASM_B7_160,ASM_B7_170,ASM_B7_180,ASM_B7_190,ASM_B7_200,ASM_B7_210,");
            sqlBuilder.Append(" ASM_B7_220,ASM_B7_230,ASM_B7_240,ASM_B7_250 ");
            sqlBuilder.Append(" ) VALUES (  ");
            // The id from GetMaxId becomes ASM_B7_10, is written into ASM_R3_30 below and is
            // returned as item 0.
            iRecId = DataUtils.GetMaxId("ASM_B7", "ASM_B7_10");
            sqlBuilder.Append("'").Append(iRecId.ToString()).Append("',");
            sqlBuilder.Append("'").Append(borRecId).Append("',");
            sqlBuilder.Append("'").Append(loginUserId).Append("',");
            sqlBuilder.Append("'").Append(timeNow).Append("',");
            sqlBuilder.Append("'").Append(msRet.retMemo.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.retDeptId).Append("',");
            sqlBuilder.Append("'").Append(sRetCode).Append("',");
            // ASM_B7_80 gets the fixed value 108001 rather than a value from msRet.
            sqlBuilder.Append("'").Append("108001").Append("',");
            sqlBuilder.Append("'").Append(msRet.string90.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string100.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string110.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string120.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string130.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string140.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string150.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string160.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int170.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int180.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int190.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int200.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.int210.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.category220.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.category230.Replace("'", "''")).Append("',");
            // The login user is written into ASM_B7_240, which the return report reads as the
            // modifying user, and the local time into ASM_B7_250.
            sqlBuilder.Append("'").Append(loginUserId).Append("',");
            sqlBuilder.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");
            sSqlList.Add(sqlBuilder.ToString());
            sqlBuilder.Remove(0, sqlBuilder.ToString().Length);


            //借用关系                          
            MsBorrowRel mbr = msRet.retRel;
            string assetIds = mbr != null ? mbr.assetIds : "";
            DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);
            // The assetId parameter, a comma-separated id list, selects the relation rows and
            // assets to update. When it is empty, only the ASM_B7 row is inserted.
            if (!string.IsNullOrEmpty(assetId))
            {
                // The ASM_R3_20 condition keeps the update to this borrow's relation rows, since
                // the same asset may be linked to other borrows.
                sSql = "UPDATE ASM_R3 SET ASM_R3_30='" + iRecId.ToString() + "'     WHERE ASM_R3_10 IN (" + assetId + ") AND ASM_R3_20='" + borRecId + "'";
                sSqlList.Add(sSql);

                // ASM_A1_120 is set directly and ASM_A1_130 emptied, so any status saved in _130
                // at submit is discarded.
                sSql = "UPDATE ASM_A1 SET ASM_A1_120='" + "001002" + "',ASM_A1_130=''  WHERE ASM_A1_10 IN (" + assetId + ")";
                sSqlList.Add(sSql);
            }
            int i = DataAccessor.ExecuteNonQuery(sSqlList);
            if (i > 0)
            {
                //修改借用登记单的归还串
                string retSign = "1";
                // This is the same completion check as in saveRetInfo: any relation row still at
                // '0' keeps the borrow open, because DBNull is never null.
                sSql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_20='" + borRecId + "' AND ASM_R3_30='0'";
                using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
                {
                    if (dr.Read() && null != dr[0])
                        retSign = "0";
                }

                if (retSign == "1")
                {
                    sSql = "UPDATE ASM_B3 SET ASM_B3_70='1' WHERE ASM_B3_10='" + borRecId + "'";

                    // The flag update runs in its own call. If it matches no row, the result is
                    // "-1" even though the return was saved.
                    i = DataAccessor.ExecuteNonQuery(sSql);
                    if (i > 0)
                    {
                        ret.Add(iRecId.ToString());
                        ret.Add("保存成功!");
                    }
                    else
                    {
                        ret.Add("-1");
                        ret.Add("操作失败:服务器忙,请稍后再试!");
                    }
                }
                else
                {
                    ret.Add(iRecId.ToString());
                    ret.Add("保存成功!");
                }
            }
            else
            {
                // When the batch reports no rows, the completion check is skipped and a busy
                // message is returned.
                ret.Add("-1");
                ret.Add("操作失败:服务器忙,请稍后再试!");
            }

            mbr = null;
            sqlBuilder = null;
            sSqlList = null;

            return ret;
        }

        #region 判断资产是否已存在

        /// <summary>
        /// 判断资产是否存在
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private bool IsCheckAsset(string assetId)
        {
            /*WEB方式借用：
             * 人员、部门只能选择一个，因此要考虑是否款借*/
            bool flag = true;
            // Returns true when at least one asset in the id text exists with ASM_A1_70 '0'. With
            // a single id that means the asset exists; with a list, any one match returns true.
            // string.Format receives no arguments, so the text is used exactly as built.
            string sql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            // Tables[0] is read without a count check, so a failing query throws to the caller.
            if (ds.Tables[0].Rows.Count < 1)
            {
                flag = false;//不存在
            }
            else
            {
                flag = true;//存在				
            }
            return flag;
        }

        #endregion

        #region 获取资产的状态

        /// <summary>
        /// 获取资产的状态
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private string GetStatusById(string assetId)
        {
            string status = string.Empty;
            // Returns ASM_A1_120 of the first matching asset with ASM_A1_70 '0', or "" when none
            // matches. NewWebBorrow compares the result with '001002'.
            string sql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count < 1)
            {
                status = "";//不存在
            }
            else
            {
                status = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();//存在				
            }
            return status;
        }

        #endregion

        #endregion
        #endregion

        #region 借用登记单维护 OFFICE插件版

        /// <summary>
        /// OFFICE插件校验资产是否存在
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private bool EamIsCheckAsset(string assetId)
        {
            /*WEB方式借用：
             * 人员、部门只能选择一个，因此要考虑是否款借*/
            bool flag = true;
            // Same check as IsCheckAsset; EamNewWebBorrow calls it with one id at a time.
            string sql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count < 1)
            {
                flag = false;//不存在
            }
            else
            {
                flag = true;//存在				
            }
            return flag;
        }

        /// <summary>
        /// OFFICE插件状态获取
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        private string EamGetStatusById(string assetId)
        {
            // Same lookup as GetStatusById; EamNewWebBorrow compares the result with '001001'.
            string status = string.Empty;
            string sql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
            if (ds.Tables[0].Rows.Count < 1)
            {
                status = "";//不存在
            }
            else
            {
                status = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();//存在				
            }
            return status;
        }
        #endregion

        #region 借用登记单维护 OFFICE插件版

        /// <summary>
        /// 保存借用登记单信息OFFICE插件版
        /// </summary>
        /// <param name="msBor"></param>
        /// <returns></returns>
        public EamMsResult EamNewWebBorrow(EamMsBorrow msBor, string assetIds, string loginDeptId)
        {
            // Inserts a borrow and returns an EamMsResult, with the asset ids passed as a separate
            // comma-separated argument. Each asset must exist with ASM_A1_70 '0' and status
            // '001001', or nothing is saved. On success ResultNum is "1" and ResultCode carries
            // the generated borrow code rather than the id.
            EamMsResult ret = new EamMsResult();
            List<string> sSqlList = new List<string>();
            StringBuilder sqlBuilder = new StringBuilder();

            string sSql = "";

            int iRecId = 0;

            //单据编号
            CommonCodeInterface commCodeInface = new CommonCodeInterface();
            string sBorrowCode = string.Empty;
            XElement xele = commCodeInface.CreateCode("052011");//资产借用单据编号
            sBorrowCode = commCodeInface.ParseCode(xele);

            //将是否归还全部归还设置为否
            msBor.retSign = "0";

            //借用登记单
            sqlBuilder.Append("INSERT INTO ASM_B3 ( ASM_B3_10,ASM_B3_20,ASM_B3_30,ASM_B3_40,ASM_B3_50,ASM_B3_60,");
            sqlBuilder.Append(" ASM_B3_70,ASM_B3_80,ASM_B3_90,ASM_B3_100,ASM_B3_110,ASM_B3_120,ASM_B3_130,");
            sqlBuilder.Append(" ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_180,ASM_B3_190,ASM_B3_200,");
            sqlBuilder.Append(" ASM_B3_210,ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,ASM_B3_260,ASM_B3_270 ");
            sqlBuilder.Append(" ) VALUES (  ");
            // The id from GetMaxId becomes ASM_B3_10 and the ASM_R3_20 of every relation row; it
            // is not returned to the caller.
            iRecId = DataUtils.GetMaxId("ASM_B3", "ASM_B3_10");
            sqlBuilder.Append("'").Append(iRecId.ToString()).Append("',");
            sqlBuilder.Append("'").Append(msBor.borDeptId).Append("',");
            sqlBuilder.Append("'").Append(msBor.borUserId).Append("',");
            sqlBuilder.Append("'").Append(msBor.borDt.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.borReason.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.borMemo.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.retSign.Replace("'", "''")).Append("',");
            // ASM_B3_80 starts at '-1' and ASM_B3_100 at 107001, the same as the other insert
            // paths.
            sqlBuilder.Append("'-1','").Append(sBorrowCode).Append("',");
            //暂时只考虑下面一种情况
            sqlBuilder.Append("'").Append("107001").Append("',");

            // The columns from ASM_B3_110 to _270 are filled by position: predictReturnDt,
            // string120 to 140, four empty strings for 150 to 180, the handling person and
            // department for 190 and 200, six empty strings for 210 to 260, and then the local
            // time.
            sqlBuilder.Append("'").Append(msBor.predictReturnDt.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string120.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string130.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.string140.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append(msBor.handlingPersonId.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msBor.handlingDeptId.Replace("'", "''")).Append("',"); 
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',"); 
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append("").Append("',");
            sqlBuilder.Append("'").Append(System.DateTime.Now.ToString()).Append("' )");
            sSqlList.Add(sqlBuilder.ToString());
            sqlBuilder.Remove(0, sqlBuilder.ToString().Length);


            //借用关系                   
            string sAssetDeptId = string.Empty;
            string sAssetUserId = string.Empty;
            string sAssetId = string.Empty;
            // The lending department and user of each asset come from this one cached result,
            // filtered per asset below.
            DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);
            string[] AstId = assetIds.Split(',');
            int aAstId = AstId.Length;
            for (int j = 0; j < aAstId; j++)
            {
                sAssetId = AstId[j];
                if (null != ds && ds.Tables.Count > 0)
                {
                    // The id goes unquoted into the DataTable.Select filter and must be numeric.
                    DataRow[] drows = ds.Tables[0].Select(" ASM_A1_10=" + sAssetId);
                    if (drows.Length > 0)
                    {
                        sAssetDeptId = drows[0]["ASM_A1_100"].ToString();
                        sAssetUserId = drows[0]["ASM_A1_110"].ToString();
                    }
                }

                sqlBuilder.Append("INSERT INTO ASM_R3 (ASM_R3_10,ASM_R3_20,ASM_R3_30,ASM_R3_40,ASM_R3_50) VALUES (");
                sqlBuilder.Append("'").Append(sAssetId).Append("',");
                sqlBuilder.Append("'").Append(iRecId.ToString()).Append("',");
                sqlBuilder.Append("'0',");//归还单Id
                sqlBuilder.Append("'").Append(sAssetDeptId).Append("',");//借出方部门
                sqlBuilder.Append("'").Append(sAssetUserId).Append("')");//借出方人員

                // On the first asset that is missing or not at '001001', the queued list is
                // cleared and the method returns before any statement runs.
                if (this.EamIsCheckAsset(sAssetId) && this.EamGetStatusById(sAssetId) == "001001") //如果只是单个的话需要判断该资产是否已被借用
                {
                    sSqlList.Add(sqlBuilder.ToString());

                    // Unlike NewWebBorrow, this update also writes 107003 into ASM_A1_380 next to
                    // ASM_A1_370.
                    sSql = "UPDATE ASM_A1 SET ASM_A1_370='" + "051001" +
                           "',ASM_A1_380='" + "107003" + "' WHERE ASM_A1_10 IN (" + sAssetId + ")"; //资产借用改变资产状态SQL
                    sSqlList.Add(sSql);

                    sSql = "";
                }
                else
                {
                    sSqlList.Clear();
                    ret.ResultNum = "-1";
                    ret.ResultMsg = "操作失败:资产不存在或状态不可借用!";
                    return ret;
                }
                sqlBuilder.Remove(0, sqlBuilder.ToString().Length);

            }

            // All queued statements run in one call only after every asset has passed the check.
            int i = DataAccessor.ExecuteNonQuery(sSqlList);
            if (i > 0)
            {
                ret.ResultNum = "1";
                ret.ResultMsg = "保存成功";
                ret.ResultCode = sBorrowCode;
            }
            else
            {
                ret.ResultNum = "-1";
                ret.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }

            sqlBuilder = null;
            sSqlList = null;

            return ret;
        }

        #endregion

        #region 退还单OFFICE插件版

        /// <summary>
        /// 新增资产归还信息OFFICE插件版
        /// </summary>
        /// <param name="msRet"></param>
        /// <returns></returns>
        public EamMsResult EamNewWebBorRet(EamMsRet msRet, string loginUserId, string loginDeptId, string assetId)
        {
            // Records a return and returns an EamMsResult. It inserts ASM_B7 in state 108001,
            // stamps the listed assets' relation rows, and sets their ASM_A1_120 to '001001' with
            // ASM_A1_130 cleared. Once no relation row of the borrow is still at '0', it flags
            // ASM_B3_70 as '1'.
            EamMsResult ret = new EamMsResult();
            List<string> sSqlList = new List<string>();
            StringBuilder sqlBuilder = new StringBuilder();

            string sSql = "";

            //单据编号
            CommonCodeInterface commCodeInface = new CommonCodeInterface();
            string sRetCode = string.Empty;
            XElement xele = commCodeInface.CreateCode("052012");//资产归还单据编号
            // The return code is generated up front and sent back in ResultCode on every success
            // path.
            sRetCode = commCodeInface.ParseCode(xele);

            int iRecId = 0;
            string borRecId = msRet.borRecId;
            string timeNow = DateLib.GetSysCurDateTime(FormatType.second);

            //归还单
            sqlBuilder.Append(" INSERT INTO ASM_B7 (ASM_B7_10,ASM_B7_20,ASM_B7_30,ASM_B7_40,ASM_B7_50,ASM_B7_60,");
            sqlBuilder.Append(" ASM_B7_70,ASM_B7_80,ASM_B7_90,ASM_B7_100,ASM_B7_110,ASM_B7_120,ASM_B7_130,ASM_B7_140,");
            sqlBuilder.Append(" ASM_B7_150,ASM_B7_160,ASM_B7_170,ASM_B7_180,ASM_B7_190,ASM_B7_200,ASM_B7_210,");
            sqlBuilder.Append(" ASM_B7_220,ASM_B7_230,ASM_B7_240,ASM_B7_250 ");
            sqlBuilder.Append(" ) VALUES (  ");
            // The id from GetMaxId becomes ASM_B7_10 and is written into ASM_R3_30 below.
            iRecId = DataUtils.GetMaxId("ASM_B7", "ASM_B7_10");
            sqlBuilder.Append("'").Append(iRecId.ToString()).Append("',");
            sqlBuilder.Append("'").Append(borRecId).Append("',");
            sqlBuilder.Append("'").Append(loginUserId).Append("',");
            sqlBuilder.Append("'").Append(timeNow).Append("',");
            sqlBuilder.Append("'").Append(msRet.retMemo.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.retDeptId).Append("',");
            sqlBuilder.Append("'").Append(sRetCode).Append("',");
            //暂存
            sqlBuilder.Append("'").Append("108001").Append("',");
            sqlBuilder.Append("'").Append(msRet.string90.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string100.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string110.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string120.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string130.Replace("'", "''")).Append("',");
            sqlBuilder.Append("'").Append(msRet.string140.Replace("'", "''")).Append("',");
            // ASM_B7_150 to _170 and _210 to _230 receive empty strings. The user goes into
            // ASM_B7_240 and the local time into _250.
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
            sSqlList.Add(sqlBuilder.ToString());
            sqlBuilder.Remove(0, sqlBuilder.ToString().Length);


            //借用关系
            if (!string.IsNullOrEmpty(assetId))
            {
                // The ASM_R3_20 condition limits the update to this borrow's relation rows.
                sSql = "UPDATE ASM_R3 SET ASM_R3_30='" + iRecId.ToString() + "'     WHERE ASM_R3_10 IN (" + assetId + ") AND ASM_R3_20='" + borRecId + "'";
                sSqlList.Add(sSql);
                //直接修改资产表，将资产的状态设置为闲置
                sSql = "UPDATE ASM_A1 SET ASM_A1_120='" + "001001" + "',ASM_A1_130=''  WHERE ASM_A1_10 IN (" + assetId + ")";
                // ASM_A1_130 is emptied, so a later submit's guarded copy can save a status again.
                sSqlList.Add(sSql);
            }
            int i = DataAccessor.ExecuteNonQuery(sSqlList);
            if (i > 0)
            {
                //修改借用登记单的归还串
                string retSign = "1";//1：为全部归还
                // Any relation row of the borrow still at '0' keeps it open. The reader never
                // returns null for a column, so finding one row is enough.
                sSql = "SELECT ASM_R3_10 AS ASTID FROM ASM_R3 WHERE ASM_R3_20='" + borRecId + "' AND ASM_R3_30='0'";//为0：该借用单，未归还的ASSETID
                using (IDataReader dr = DataAccessor.ExecuteReader(sSql))
                {
                    if (dr.Read() && null != dr[0])
                        retSign = "0"; //0：为未全部归还
                }

                if (retSign == "1")
                {
                    sSql = "UPDATE ASM_B3 SET ASM_B3_70='1' WHERE ASM_B3_10='" + borRecId + "'";

                    // The flag update is a separate call. If it matches no row, ResultNum is "-1"
                    // although the return itself was stored.
                    i = DataAccessor.ExecuteNonQuery(sSql);
                    if (i > 0)
                    {
                        ret.ResultNum = "1";
                        ret.ResultMsg = "保存成功";
                        ret.ResultCode = sRetCode;
                    }
                    else
                    {
                        ret.ResultNum = "-1";
                        ret.ResultMsg = "操作失败:服务器忙,请稍后再试!";
                    }
                }
                else
                {
                    ret.ResultNum = "1";
                    ret.ResultMsg = "保存成功";
                    ret.ResultCode = sRetCode;
                }
            }
            else
            {
                ret.ResultNum = "-1";
                ret.ResultMsg = "操作失败:服务器忙,请稍后再试!";
            }

            sqlBuilder = null;
            sSqlList = null;

            return ret;
        }
        #endregion

        #region 获取借用登记
        /// <summary>
        /// 获取借用登记
        /// </summary>
        /// <param name="msquery">$$borrowId$$:ASM_B3_10(登记单主键)</param>
        /// <returns></returns>
        public List<MsBorrow> GetBorrowObject(MsQuery msquery)
        {
            // Returns every borrow matching the optional queryText, with $$borrowId$$ standing for
            // ASM_B3_10. With no queryText the condition is just 1=1 and every borrow is returned.
            // Rows are mapped as in GetBorrowInfoByBorRecId, without the workflow fields.
            List<MsBorrow> mBorrow = new List<MsBorrow>();
            try
            {
                string where = " 1=1 ";
                if (!string.IsNullOrEmpty(msquery.queryText))
                {
                    string sWhere = msquery.queryText;
                    sWhere = sWhere.Replace("$$borrowId$$", "ASM_B3_10");
                    where = where + " AND " + sWhere;
                }

                // Each LEFT JOIN closes one of the opening parentheses after FROM, so adding or
                // removing a join means changing that count as well.
                string strSql = " SELECT ASM_B3_10, ASM_B3_20, ASM_B3_30, ASM_B3_40, ASM_B3_50, ASM_B3_60,"
                       + "ASM_B3_70,ASM_B3_80,ASM_B3_90,ASM_B3_100,  ASM_B3_110, ASM_B3_120,"
                       + "ASM_B3_130,ASM_B3_140,ASM_B3_150,ASM_B3_160,ASM_B3_170,ASM_B3_180,  "
                       + "ASM_B3_190,ASM_B3_200,ASM_B3_210,ASM_B3_220,ASM_B3_230,ASM_B3_240,ASM_B3_250,"
                       + "ASM_B3_260, ASM_B3_270,U.SYS_A1_40 AS borUserName, D.SYS_A2_20 AS "
                       + "borDeptName,O.SYS_A1_40 AS operatorUserName, "
                       + "P.SYS_A2_20 AS operatorDeptName,A1.SYS_A1_40 AS "
                       + "modifyUserName,B1.BAS_A1_40 AS borStateName ,E.SYS_A1_40 AS confirmUser " 
                       + " FROM (((((((ASM_B3 " 
                       + " LEFT JOIN SYS_A1 U ON U.SYS_A1_10=ASM_B3.ASM_B3_30 ) "
                       + " LEFT JOIN SYS_A2 D ON D.SYS_A2_10=ASM_B3.ASM_B3_20 ) "
                       + " LEFT JOIN SYS_A1 O ON O.SYS_A1_10=ASM_B3.ASM_B3_190)  "
                       + " LEFT JOIN SYS_A2 P ON P.SYS_A2_10=ASM_B3.ASM_B3_200) "
                       + " LEFT JOIN SYS_A1 A1 ON A1.SYS_A1_10=ASM_B3.ASM_B3_260) "
                       + " LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B3.ASM_B3_100) "
                       + " LEFT JOIN SYS_A1 E ON E.SYS_A1_10=ASM_B3.ASM_B3_210) "
                       + " WHERE " + where;
                MsBorrow mbIns = null;

                using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
                {
                    while (dr.Read())
                    {
                        mbIns = new MsBorrow();
                        mbIns.borRecId = dr["ASM_B3_10"].ToString();
                        mbIns.borDeptId = dr["ASM_B3_20"].ToString();
                        mbIns.borDeptName = dr["borDeptName"].ToString();
                        mbIns.borUserId = dr["ASM_B3_30"].ToString();
                        mbIns.borUserName = dr["borUserName"].ToString();
                        mbIns.borDt = dr["ASM_B3_40"].ToString();
                        mbIns.borReason = dr["ASM_B3_50"].ToString();
                        mbIns.borMemo = dr["ASM_B3_60"].ToString();
                        mbIns.retSign = dr["ASM_B3_70"].ToString();
                        mbIns.currWfmId = dr["ASM_B3_80"].ToString();
                        mbIns.borrowCode = dr["ASM_B3_90"].ToString();
                        mbIns.borState = dr["ASM_B3_100"].ToString();
                        mbIns.borStateName = dr["borStateName"].ToString();
                        mbIns.string110 = dr["ASM_B3_110"].ToString();
                        mbIns.string120 = dr["ASM_B3_120"].ToString();
                        mbIns.string130 = dr["ASM_B3_130"].ToString();
                        mbIns.string140 = dr["ASM_B3_140"].ToString();
                        mbIns.string150 = dr["ASM_B3_150"].ToString();
                        mbIns.string160 = dr["ASM_B3_160"].ToString();
                        mbIns.string170 = dr["ASM_B3_170"].ToString();
                        mbIns.string180 = dr["ASM_B3_180"].ToString();
                        mbIns.int190 = dr["ASM_B3_190"].ToString();
                        mbIns.handlingPersonName = dr["operatorUserName"].ToString();
                        mbIns.int200 = dr["ASM_B3_200"].ToString();
                        mbIns.handlingDeptName = dr["operatorDeptName"].ToString();
                        mbIns.int210 = dr["ASM_B3_210"].ToString();
                        mbIns.int210Name = dr["confirmUser"].ToString();
                        mbIns.int220 = dr["ASM_B3_220"].ToString();
                        mbIns.int230 = dr["ASM_B3_230"].ToString();
                        mbIns.category240 = dr["ASM_B3_240"].ToString();
                        mbIns.category250 = dr["ASM_B3_250"].ToString();
                        mbIns.modifyUserId = dr["ASM_B3_260"].ToString();
                        mbIns.modifyUserName = dr["modifyUserName"].ToString();
                        mbIns.modifyDate = dr["ASM_B3_270"].ToString();
                        // One MsBorrow is added per row, so an empty result gives an empty list,
                        // never null.
                        mBorrow.Add(mbIns);

                    }
                    dr.Close();
                }

            }
            catch (Exception ex)
            {
                // Any exception is rethrown to the caller instead of being turned into a result
                // code.
                throw ex;
            }
            return mBorrow;
        }

        #endregion

        #region 查询信息SQL生成
        /// <summary>
        /// 获取与前台查询对应的借用查询SQL
        /// </summary>
        public string GetBorrowInfoListSQL(MsQuery msQuery, string pageSign)
        {
            // Returns SQL text for the borrow list without running it. The return count comes from
            // a grouped ASM_B7 subquery (GH) instead of one query per row. Unlike
            // GetBorrowInfoList, it joins ASM_R3 with LEFT JOIN, so borrows without asset rows are
            // included, and it adds no data-right or workflow filter.
            string retSql = string.Empty;
            string queryText = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryText))
            {
                queryText = queryText.Replace("$$borUserId$$", "ASM_B3_30");
                queryText = queryText.Replace("$$borDeptId$$", "ASM_B3_20");
                queryText = queryText.Replace("$$borDt$$", "ASM_B3_40");
            }
            // As in GetBorrowInfoList, any pageSign other than BORSEARCH hides borrows already
            // flagged '1'.
            queryText += pageSign.ToUpper() != "BORSEARCH" ? " AND ASM_B3_70<>'1' " : ""; //资产借用界面待归还不显示已归还的


            StringBuilder builder = new StringBuilder();
            builder.Append(" (SELECT distinct ASM_B3_10 AS borRecId,ASM_B3_20 AS borDeptId,ASM_B3_30 AS borUserId,");
            builder.Append(" ASM_B3_40 AS borDt, ASM_B3_50 AS borReason,ASM_B3_60 AS borMemo,");
            builder.Append(" ASM_B3_70 AS retSign,ASM_B3_90 AS borCode, ");
            // A missing GH row gives 0 instead of null, so a borrow with no returns has retCount
            // 0.
            builder.Append(" iif(IsNull(GH.pnumber), 0, GH.pnumber) as retCount,");//连接查询，显示数量
            // retSignDesc repeats getRetSignDesc's rules in SQL: '1' gives 已归还, otherwise a count
            // above 0 gives 未全部归还, and 0 gives 未归还.
            builder.Append(" iif(ASM_B3_70='1','已归还',iif(retCount>0,'未全部归还','未归还')) as retSignDesc,");
            builder.Append(" ASM_B3_100 AS borState,ASM_B3_110 AS returnDate,ASM_B3_180 AS confirmTime,");
            builder.Append(" ASM_B3_190 AS operatorUserId,ASM_B3_200 AS operatorDeptId,");
            builder.Append(" B.BAS_A1_40 AS borStateName,U.SYS_A1_40 AS borUser,");
            builder.Append(" D.SYS_A2_20 AS borDept,JU.SYS_A1_40 AS jbUser,JD.SYS_A2_20 AS jbDept ");
            builder.Append(" FROM ((((((((ASM_B3 ");
            builder.Append(" LEFT JOIN ASM_R3 ON ASM_B3.ASM_B3_10 = ASM_R3.ASM_R3_20) ");
            builder.Append(" LEFT JOIN ASM_A1 S ON ASM_R3.ASM_R3_10 = S.ASM_A1_10) ");
            builder.Append(" LEFT JOIN BAS_A1 B ON ASM_B3.ASM_B3_100=B.BAS_A1_30)");
            builder.Append(" LEFT JOIN SYS_A1 U ON ASM_B3.ASM_B3_30=U.SYS_A1_10)");
            builder.Append(" LEFT JOIN SYS_A2 D ON ASM_B3.ASM_B3_20=D.SYS_A2_10)");
            builder.Append(" LEFT JOIN SYS_A1 JU ON ASM_B3.ASM_B3_190=JU.SYS_A1_10)");
            builder.Append(" LEFT JOIN SYS_A2 JD ON ASM_B3.ASM_B3_200=JD.SYS_A2_10)");
            // GH counts ASM_B7 rows per ASM_B7_20, which is the same number getRetCount returns
            // for each borrow.
            builder.Append(" LEFT JOIN (SELECT  ASM_B7_20,count(ASM_B7_20) AS pnumber from ASM_B7 GROUP  BY ASM_B7_20 ) GH ON ASM_B3.ASM_B3_10=GH.ASM_B7_20) ");
            builder.Append(" WHERE ");
            builder.Append(queryText);
            // The statement comes back wrapped in parentheses, including its ORDER BY.
            builder.Append(" order by ASM_B3_90 desc) ");

            retSql = builder.ToString();
            builder = null;
            return retSql;
        }

        /// <summary>
        /// 获取借用明细SQL
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetBorrowDetailSQL(MsQuery msQuery)
        {
            // Returns SQL text for the per-asset borrow detail without running it. It adds
            // CONFIRMTIME and two more placeholders, $$assetType$$ for ASM_A1_60 and
            // $$borrowState$$ for ASM_B3_100, and builds the ID "asset_borrow" with CStr. No
            // data-right condition is added.
            try
            {
                string retSql = string.Empty;
                //用户过滤语句
                string queryText = msQuery.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$borrowUserId$$", "ASM_B3_30");
                    queryText = queryText.Replace("$$borrowDeptId$$", "ASM_B3_20");
                    queryText = queryText.Replace("$$borrowDt$$", "ASM_B3_40");
                    queryText = queryText.Replace("$$assetType$$", "ASM_A1_60");
                    queryText = queryText.Replace("$$borrowState$$", "ASM_B3_100");
                }

                //SQL拼接
                StringBuilder builder = new StringBuilder();

                builder.Append(" (SELECT ");
                builder.Append("  CStr(ASM_A1_10)+'_'+CStr(B.ASM_B3_10) AS ID,");
                builder.Append("  ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,B.ASM_B3_180 AS CONFIRMTIME,");
                builder.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B3_90 AS BORROWCODE,B.ASM_B3_10 AS BORROWID,");
                builder.Append(" S2.SYS_A2_20 AS BORROWDEPTNAME,S1.SYS_A1_40 AS BORROWUSERNAME,B.ASM_B3_40 AS BORROWDATE,");
                builder.Append(" B.ASM_B3_60 AS BORROWMEMO,C.BAS_A1_40 AS BORROWSTATE ");
                builder.Append(" FROM (((((( ASM_B3 B  ");
                builder.Append(" LEFT JOIN ASM_R3 R ON B.ASM_B3_10=R.ASM_R3_20)");
                builder.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R3_10=A.ASM_A1_10)");
                builder.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B3_20 = S2.SYS_A2_10) ");
                builder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B3_30 = S1.SYS_A1_10) ");
                builder.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B3_100 = C.BAS_A1_30) ");
                builder.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
                // queryText follows "AND", so it must be a non-empty, complete condition.
                builder.Append(" WHERE  A.ASM_A1_70='0' AND ");
                builder.Append(queryText);
                builder.Append(" ORDER BY B.ASM_B3_40 DESC ) ");

                retSql = builder.ToString();
                return retSql;
            }
            catch (Exception exp)
            {

                throw exp;
            }
        }
        /// <summary>
        /// 借用退还明细
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetBorrowRetDetailSQL(MsQuery msQuery)
        {
            // For the same input this builds exactly the same statement as GetBorrowDetailSQL, so
            // the two stay alike only if both are edited together.
            try
            {
                string retSql = string.Empty;
                //用户过滤语句
                string queryText = msQuery.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$borrowUserId$$", "ASM_B3_30");
                    queryText = queryText.Replace("$$borrowDeptId$$", "ASM_B3_20");
                    queryText = queryText.Replace("$$borrowDt$$", "ASM_B3_40");
                    queryText = queryText.Replace("$$assetType$$", "ASM_A1_60");
                    queryText = queryText.Replace("$$borrowState$$", "ASM_B3_100");
                }
                //SQL拼接
                StringBuilder builder = new StringBuilder();
                builder.Append(" (SELECT ");
                builder.Append("  CStr(ASM_A1_10)+'_'+CStr(B.ASM_B3_10) AS ID,");
                builder.Append("  ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,B.ASM_B3_180 AS CONFIRMTIME,");
                builder.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B3_90 AS BORROWCODE,B.ASM_B3_10 AS BORROWID,");
                builder.Append(" S2.SYS_A2_20 AS BORROWDEPTNAME,S1.SYS_A1_40 AS BORROWUSERNAME,B.ASM_B3_40 AS BORROWDATE,");
                builder.Append(" B.ASM_B3_60 AS BORROWMEMO,C.BAS_A1_40 AS BORROWSTATE ");
                builder.Append(" FROM (((((( ASM_B3 B  ");
                builder.Append(" LEFT JOIN ASM_R3 R ON B.ASM_B3_10=R.ASM_R3_20)");
                builder.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R3_10=A.ASM_A1_10)");
                builder.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B3_20 = S2.SYS_A2_10) ");
                builder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B3_30 = S1.SYS_A1_10) ");
                builder.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B3_100 = C.BAS_A1_30) ");
                builder.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10)");
                builder.Append(" WHERE  A.ASM_A1_70='0' AND ");
                builder.Append(queryText);
                builder.Append(" ORDER BY B.ASM_B3_40 DESC ) ");

                retSql = builder.ToString();
                return retSql;
            }
            catch (Exception exp)
            {

                throw exp;
            }
        }

        /// <summary>
        /// 获取查询借用单据信息
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public DataSet GetAstBorrowInfo(string assetId)//ASSETID
        {
            // Works like getAstBorInfo but takes the names from SQL joins (borUser, borDept,
            // confirmUser) instead of per-row lookups. assetId is placed unquoted in the subquery
            // and must be numeric, and borDeptId and borUserId stay empty in the returned rows.
            DataSet retDs = new DataSet();
            DataTable retDt = new DataTable();
            initRetInfoTable(ref retDt);
            // The three LEFT JOINs are each wrapped in parentheses, matching the three opening
            // ones after FROM.
            string sSql = " SELECT *, U.SYS_A1_40 AS borUser,D.SYS_A2_20 AS borDept,CU.SYS_A1_40 AS confirmUser FROM (((ASM_B3 LEFT JOIN SYS_A1 U ON ASM_B3.ASM_B3_30=U.SYS_A1_10) LEFT JOIN SYS_A2 D ON ASM_B3.ASM_B3_20=D.SYS_A2_10) LEFT JOIN SYS_A1 CU ON ASM_B3.ASM_B3_210=CU.SYS_A1_10) WHERE ASM_B3_10 IN  (SELECT ASM_R3_20 FROM ASM_R3 WHERE ASM_R3_10=" + assetId + ")";
            DataSet ds = DataAccessor.ExecuteDataSet(sSql);
            if (ds.Tables.Count > 0)
            {
                DataTable dTable = ds.Tables[0];
                DataRow dRow;
                DataRow retDtRow;
                int count = dTable.Rows.Count;
                string sBorrowId = "";
                string signTemp = "";
                string sRetCount = "";

                for (int i = 0; i < count; i++)
                {
                    dRow = dTable.Rows[i];

                    retDtRow = retDt.NewRow();

                    sBorrowId = dRow["ASM_B3_10"].ToString();
                    retDtRow["borRecId"] = sBorrowId;

                    signTemp = dRow["ASM_B3_70"].ToString();
                    retDtRow["retSign"] = signTemp;

                    retDtRow["borDeptName"] = dRow["borDept"].ToString();
                    retDtRow["borUserName"] = dRow["borUser"].ToString();
                    retDtRow["borDt"] = dRow["ASM_B3_40"].ToString();
                    retDtRow["borReason"] = dRow["ASM_B3_50"].ToString();
                    retDtRow["borMemo"] = dRow["ASM_B3_60"].ToString();
                    retDtRow["borCode"] = dRow["ASM_B3_90"].ToString();

                    // One count query runs per borrow, and its result feeds the description, as in
                    // the other list methods.
                    sRetCount = getRetCount(sBorrowId);
                    retDtRow["retCount"] = sRetCount;
                    retDtRow["retSignDesc"] = getRetSignDesc(sRetCount, signTemp);
                    retDtRow["confirmUser"] = dRow["confirmUser"].ToString();
                    retDtRow["confirmTime"] = dRow["ASM_B3_180"].ToString();
                    retDtRow["operatorUserId"] = dRow["ASM_B3_190"].ToString();
                    retDtRow["operatorDeptId"] = dRow["ASM_B3_200"].ToString();
                    retDtRow["returnDate"] = dRow["ASM_B3_110"].ToString();
                    retDtRow["currWfmId"] = dRow["ASM_B3_80"].ToString();
                    retDtRow["confirmTime"] = dRow["ASM_B3_180"].ToString(); //根据借用单位请求修改字段增加确认时间

                    retDt.Rows.Add(retDtRow);
                }
            }

            // Exactly one table is returned, even when the asset is on no borrow.
            retDs.Tables.Add(retDt);
            return retDs;
        }

        /// <summary>
        /// 归还单查询的SQL
        /// </summary>
        /// <param name="borRecId"></param>
        /// <returns></returns>
        public string GetRetInfoListSQL(string borRecId)
        {
            //列表SQl
            string sSql = " (SELECT *,U.SYS_A1_40 AS retUserName FROM (ASM_B7  LEFT JOIN SYS_A1 U ON ASM_B7.ASM_B7_30=U.SYS_A1_10) WHERE ASM_B7_20=" + borRecId + ") ";

            // Returns, without running it, a parenthesised SELECT of the borrow's ASM_B7 rows with
            // the returner's name. borRecId is placed unquoted and must be numeric.
            return sSql;
        }
        #endregion

        #region 报表
        /// <summary>
        /// 获取资产借用登记报表
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataSet GetBorrowReport(string recordId)
        {
            // Builds the borrow report for recordId, a comma-separated list of borrow ids. The
            // result can hold up to three tables: "borrow" headers, "borrowRel" relation rows with
            // lender names, and "asset" rows. Each carries an id column holding the borrow id, the
            // common key between them. A table is added only when it has rows, so consumers must
            // not assume all three exist.
            DataSet ds = new DataSet();

            StringBuilder builder = new StringBuilder();
            // The asset ids are gathered first because the relation query below filters on them.
            string assetId = GetAssetIdForBorrow(recordId);

            builder.Append("select B.ASM_B3_90 as 单据编号,B.ASM_B3_40 as 登记时间,");
            builder.Append(" D.SYS_A2_20 as 借用部门,U.SYS_A1_40 as 借用人员,");
            builder.Append(" B.ASM_B3_50 as 借用原因,B.ASM_B3_60 as 借用备注,");
            builder.Append(" iif(B.ASM_B3_70='1', '已归还', '未归还') as 是否已归还,b1.BAS_A1_40 as 借用状态,");
            builder.Append(" B.ASM_B3_110 as 预计归还日期,JU.SYS_A1_40 as 经办人员,");
            builder.Append(" JD.SYS_A2_20 as 经办部门,B2.SYS_A1_40 as 录入人员,");
            // ASM_B3_9995, _9994 and _9991 are read as creation time, entering user and
            // department; none of the insert statements in this class write them by name.
            builder.Append(" ASM_B3_9995 as 创建时间, c2.SYS_A2_20 as 所属部门,B.ASM_B3_10 AS id ");
            builder.Append(" FROM (((((((ASM_B3 B");
            builder.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=B.ASM_B3_20)");
            builder.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=B.ASM_B3_30)");
            builder.Append(" LEFT JOIN SYS_A2 JD ON JD.SYS_A2_10=B.ASM_B3_200)");
            builder.Append(" LEFT JOIN SYS_A1 JU ON JU.SYS_A1_10=B.ASM_B3_190)");
            builder.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = B.ASM_B3_100) ");
            builder.Append(" LEFT JOIN SYS_A1 B2 ON B.ASM_B3_9994 = B2.SYS_A1_10) ");
            builder.Append(" LEFT JOIN SYS_A2 c2 ON B.ASM_B3_9991 = c2.SYS_A2_10) ");
            builder.Append(" where asm_b3_10 IN (").Append(recordId).Append(") ");
            builder.Append(";");

            // Tables[0] is read directly; a failing query throws to the caller, since this method
            // has no catch.
            DataTable dtBorrow = DataAccessor.ExecuteDataSet(builder.ToString()).Tables[0];

            builder.Clear();
            builder.Append(" SELECT U.SYS_A1_40 AS 借出方人员,D.SYS_A2_20 as 借出方部门,A.ASM_A1_20 as 资产编号,");
            builder.Append(" R.ASM_R3_10 AS 资产Id,R.ASM_R3_20 as id ");
            builder.Append(" FROM (((ASM_R3  R");
            builder.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R3_50 = U.SYS_A1_10) ");
            builder.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R3_40 = D.SYS_A2_10) ");
            builder.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R3_10) ");
            // The relation query keeps rows whose borrow is in recordId and whose asset is in the
            // gathered list. ASM_R3_20 is returned as id.
            builder.Append(" where ASM_R3_20 IN (").Append(recordId).Append(") and ASM_R3_10 in (").Append(assetId);
            builder.Append(") ");
            builder.Append(";");
            DataTable dtBorrowRel = DataAccessor.ExecuteDataSet(builder.ToString()).Tables[0];

            builder.Clear();
            DataTable dtAsset = null;
            string[] borrowArr = recordId.Split(',');

            if (borrowArr.Length > 0)
            {
                AssetBLL ab = new AssetBLL();
                for (int i = 0; i < borrowArr.Length; i++)
                {
                    // For each borrow, the SELECT of its asset ids is handed to
                    // AssetBLL.GetAssetSQL, which returns the asset query to run. The borrow id is
                    // then written into a new id column.
                    string sSql = "SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_20=" + borrowArr[i];
                    string outSql = ab.GetAssetSQL(sSql);
                    DataTable assetDt = DataAccessor.ExecuteDataSet(outSql).Tables[0];
                    DataColumn dc = new DataColumn("id", typeof(string));
                    assetDt.Columns.Add(dc);
                    if (null == dtAsset)
                    {
                        // The schema of the first batch, including the new id column, is cloned
                        // once. Later batches are added by position through ItemArray, so every
                        // batch must return the same columns in the same order.
                        dtAsset = assetDt.Clone();
                    }
                    foreach (DataRow dr in assetDt.Rows)
                    {
                        dr["id"] = borrowArr[i];
                        // Values are copied through ItemArray because a DataRow cannot be added to
                        // a second table.
                        dtAsset.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }

            if (dtBorrow != null && dtBorrow.Rows.Count > 0)
            {
                dtBorrow.TableName = "borrow";
                // Copy() is needed because dtBorrow still belongs to the DataSet that
                // ExecuteDataSet returned, and a DataTable can belong to only one DataSet.
                ds.Tables.Add(dtBorrow.Copy());
            }

            if (dtBorrowRel != null && dtBorrowRel.Rows.Count > 0)
            {
                dtBorrowRel.TableName = "borrowRel";
                ds.Tables.Add(dtBorrowRel.Copy());
            }

            // Lender names are copied onto the asset rows by matching 资产编号, the asset code alias
            // used in the relation query, so dtAsset must contain a 资产编号 column. When an asset is
            // on several selected borrows, the first relation row found supplies the names.
            if (dtBorrowRel != null && null != dtAsset)
            {
                DataColumn dbDeptId = new DataColumn("借出方部门", typeof(string));
                dtAsset.Columns.Add(dbDeptId);
                DataColumn dbUserId = new DataColumn("借出方人员", typeof(string));
                dtAsset.Columns.Add(dbUserId);
                DataRow[] dr = null;
                for (int i = 0; i < dtAsset.Rows.Count; i++)
                {
                    string str = dtAsset.Rows[i]["资产编号"].ToString();
                    dr = dtBorrowRel.Select(" 资产编号='" + str + "'");
                    if (dr != null && dr.Length > 0)
                    {
                        dtAsset.Rows[i]["借出方部门"] = dr[0]["借出方部门"].ToString();
                        dtAsset.Rows[i]["借出方人员"] = dr[0]["借出方人员"].ToString();
                    }
                }
            }
            // The asset table is added last, after the two lender columns have been filled.
            if (dtAsset != null && dtAsset.Rows.Count > 0)
            {
                dtAsset.TableName = "asset";
                ds.Tables.Add(dtAsset.Copy());
            }
            builder = null;
            return ds;
        }
        /// <summary>
        /// 获取借用登记报表上表头显示
        /// </summary>
        /// <returns></returns>
        public DataSet GetBorrowReportForDesign()
        {
            // Builds the same report shape as GetBorrowReport for one sample borrow, the first row
            // that TOP 1 returns. With no borrows it returns an empty DataSet, and unlike
            // GetBorrowReport it never adds the borrowRel table.
            DataSet ds = new DataSet();

            StringBuilder builder = new StringBuilder();

            builder.Append("select top 1 B.ASM_B3_90 as 单据编号,B.ASM_B3_40 as 登记时间,");
            builder.Append(" D.SYS_A2_20 as 借用部门,U.SYS_A1_40 as 借用人员,");
            builder.Append(" B.ASM_B3_50 as 借用原因,B.ASM_B3_60 as 借用备注,");
            builder.Append(" iif(B.ASM_B3_70='1', '已归还', '未归还') as 是否已归还,b1.BAS_A1_40 as 借用状态,");
            builder.Append(" B.ASM_B3_110 as 预计归还日期,JU.SYS_A1_40 as 经办人员,");
            builder.Append(" JD.SYS_A2_20 as 经办部门,B2.SYS_A1_40 as 录入人员,");
            builder.Append(" ASM_B3_9995 as 创建时间, c2.SYS_A2_20 as 所属部门,B.ASM_B3_10 AS id ");
            builder.Append(" FROM (((((((ASM_B3 B");
            builder.Append(" LEFT JOIN SYS_A2 D ON D.SYS_A2_10=B.ASM_B3_20)");
            builder.Append(" LEFT JOIN SYS_A1 U ON U.SYS_A1_10=B.ASM_B3_30)");
            builder.Append(" LEFT JOIN SYS_A2 JD ON JD.SYS_A2_10=B.ASM_B3_200)");
            builder.Append(" LEFT JOIN SYS_A1 JU ON JU.SYS_A1_10=B.ASM_B3_190)");
            builder.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = B.ASM_B3_100) ");
            builder.Append(" LEFT JOIN SYS_A1 B2 ON B.ASM_B3_9994 = B2.SYS_A1_10) ");
            builder.Append(" LEFT JOIN SYS_A2 c2 ON B.ASM_B3_9991 = c2.SYS_A2_10) ");
            builder.Append(";");

            DataTable dtBorrow = DataAccessor.ExecuteDataSet(builder.ToString()).Tables[0];

            builder.Clear();
            if (dtBorrow.Rows.Count == 0) return ds;
            // The sample borrow's id drives the relation and asset queries below, so every table
            // describes the same borrow.
            string borrowid = dtBorrow.Rows[0]["id"].ToString();
            string assetId = GetAssetIdForBorrow(borrowid);
            builder.Append(" SELECT U.SYS_A1_40 AS 借出方人员,D.SYS_A2_20 as 借出方部门,A.ASM_A1_20 as 资产编号,");
            builder.Append(" R.ASM_R3_10 AS 资产Id,R.ASM_R3_20 as id ");
            builder.Append(" FROM (((ASM_R3  R");
            builder.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R3_50 = U.SYS_A1_10) ");
            builder.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R3_40 = D.SYS_A2_10) ");
            builder.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R3_10) ");
            builder.Append(" where ASM_R3_20 IN (").Append(borrowid).Append(") and ASM_R3_10 in (").Append(assetId);
            builder.Append(") ");
            builder.Append(";");
            DataTable dtBorrowRel = DataAccessor.ExecuteDataSet(builder.ToString()).Tables[0];

            builder.Clear();
            DataTable dtAsset = null;
            // borrowid holds a single id here, so the loop runs once.
            string[] borrowArr = borrowid.Split(',');

            if (borrowArr.Length > 0)
            {
                AssetBLL ab = new AssetBLL();
                for (int i = 0; i < borrowArr.Length; i++)
                {
                    string sSql = "SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_20=" + borrowArr[i];
                    string outSql = ab.GetAssetSQL(sSql);
                    DataTable assetDt = DataAccessor.ExecuteDataSet(outSql).Tables[0];
                    DataColumn dc = new DataColumn("id", typeof(string));
                    assetDt.Columns.Add(dc);
                    if (null == dtAsset)
                    {
                        dtAsset = assetDt.Clone();
                    }
                    foreach (DataRow dr in assetDt.Rows)
                    {
                        dr["id"] = borrowArr[i];
                        dtAsset.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }

            if (dtBorrow != null && dtBorrow.Rows.Count > 0)
            {
                dtBorrow.TableName = "borrow";
                ds.Tables.Add(dtBorrow.Copy());
            }


            // Lender names come from dtBorrowRel, which is used only for this lookup and is not
            // added to the DataSet.
            if (dtBorrowRel != null && null != dtAsset)
            {
                DataColumn dbDeptId = new DataColumn("借出方部门", typeof(string));
                dtAsset.Columns.Add(dbDeptId);
                DataColumn dbUserId = new DataColumn("借出方人员", typeof(string));
                dtAsset.Columns.Add(dbUserId);
                DataRow[] dr = null;
                for (int i = 0; i < dtAsset.Rows.Count; i++)
                {
                    string str = dtAsset.Rows[i]["资产编号"].ToString();
                    dr = dtBorrowRel.Select(" 资产编号='" + str + "'");
                    if (dr != null && dr.Length > 0)
                    {
                        dtAsset.Rows[i]["借出方部门"] = dr[0]["借出方部门"].ToString();
                        dtAsset.Rows[i]["借出方人员"] = dr[0]["借出方人员"].ToString();
                    }
                }
            }
            if (dtAsset != null && dtAsset.Rows.Count > 0)
            {
                dtAsset.TableName = "asset";
                ds.Tables.Add(dtAsset.Copy());
            }
            builder = null;
            return ds;
        }
        /// <summary>
        /// 获取借用单涉及的资产Id
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        private string GetAssetIdForBorrow(string recordId)
        {
            // Returns the ASM_R3_10 asset ids of every relation row whose borrow is in recordId,
            // comma-separated. An asset on two of the listed borrows appears twice, and no row at
            // all gives "".
            string sql = "select ASM_R3_10 from ASM_R3 where ASM_R3_20 in (" + recordId + ")";
            string assetId = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql.ToString()))
            {
                while (dr.Read())
                {
                    assetId += assetId == "" ? dr["ASM_R3_10"].ToString() : "," + dr["ASM_R3_10"].ToString();
                }
            }
            return assetId;
        }

        /// <summary>
        /// 获取资产借用归还登记报表
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataSet GetBorrowRetReport(string recordId)
        {
            // Builds the return report for recordId, a comma-separated list of ASM_B7 ids. It
            // holds a "borReturn" table of return headers and an "asset" table of returned assets
            // with lender names, each with id set to the return id that ASM_R3_30 points to. All
            // tables are added inside the asset check, so returns without asset rows give an empty
            // DataSet, header included.
            DataSet ds = new DataSet();
            StringBuilder builder = new StringBuilder();
            string assetId = GetAssetIdForBorrowInfo(recordId);
            builder.Append(" SELECT  B.ASM_B7_70 as 借用归还单编号,");
            builder.Append(" U.SYS_A1_40 as 归还人,D.SYS_A2_20 as 归还部门,");
            builder.Append(" B.ASM_B7_40 as 归还时间,B.ASM_B7_50 as 归还说明,");
            builder.Append(" S1.SYS_A1_40 as 修改人员,B.ASM_B7_250 as 修改时间,S2.SYS_A1_40 as 录入人员,");
            builder.Append(" B.ASM_B7_9995 as 创建时间, s3.SYS_A2_20 as 所属部门,B.ASM_B7_10 AS id ");
            builder.Append(" FROM (((((ASM_B7 B");
            builder.Append(" LEFT JOIN SYS_A2 D on D.SYS_A2_10=B.ASM_B7_60)");
            builder.Append(" LEFT JOIN SYS_A1 U on U.SYS_A1_10=B.ASM_B7_30)");
            builder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B7_240 = S1.SYS_A1_10) ");
            builder.Append(" LEFT JOIN SYS_A1 S2 ON B.ASM_B7_9994 = S2.SYS_A1_10) ");
            builder.Append(" LEFT JOIN SYS_A2 S3 ON B.ASM_B7_9991 = S3.SYS_A2_10) ");
            builder.Append(" where ASM_B7_10 IN (").Append(recordId).Append(")");
            builder.Append(";");
            DataTable dtBorrowRet = DataAccessor.ExecuteDataSet(builder.ToString()).Tables[0];

            builder.Clear();
            if (!string.IsNullOrEmpty(assetId))
            {
                builder.Append(" SELECT U.SYS_A1_40 AS 借出方人员,D.SYS_A2_20 as 借出方部门,A.ASM_A1_20 as 资产编号,");
                // Here id is ASM_R3_30, the return id, so it matches the ASM_B7_10 that the header
                // table aliases as id.
                builder.Append(" R.ASM_R3_10 AS 资产Id,R.ASM_R3_30 AS id ");
                builder.Append(" FROM (((ASM_R3  R ");
                builder.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R3_50 = U.SYS_A1_10) ");
                builder.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R3_40 = D.SYS_A2_10) ");
                builder.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R3_10) ");
                builder.Append(" where ASM_R3_30 IN (").Append(recordId).Append(") and ASM_R3_10 in (").Append(assetId);
                builder.Append(") ");
                builder.Append(";");
                DataTable dtBorrowRel = DataAccessor.ExecuteDataSet(builder.ToString()).Tables[0];

                DataTable dtAsset = null;
                string[] borrowArr = recordId.Split(',');
                if (borrowArr.Length > 0)
                {
                    AssetBLL ab = new AssetBLL();
                    for (int i = 0; i < borrowArr.Length; i++)
                    {
                        // Assets are chosen by ASM_R3_30, the return that brought them back, not
                        // by borrow.
                        string sSql = "SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_30=" + borrowArr[i];
                        string outSql = ab.GetAssetSQL(sSql);
                        DataTable assetDt = DataAccessor.ExecuteDataSet(outSql).Tables[0];
                        DataColumn dc = new DataColumn("id", typeof(string));
                        assetDt.Columns.Add(dc);
                        if (null == dtAsset)
                        {
                            dtAsset = assetDt.Clone();
                        }
                        foreach (DataRow dr in assetDt.Rows)
                        {
                            dr["id"] = borrowArr[i];
                            dtAsset.Rows.Add(dr.ItemArray);
                        }
                        dc = null;
                    }
                }

                if (dtBorrowRet != null && dtBorrowRet.Rows.Count > 0)
                {
                    dtBorrowRet.TableName = "borReturn";
                    ds.Tables.Add(dtBorrowRet.Copy());
                }

                // dtBorrowRel only feeds this name lookup; unlike GetBorrowReport, it is never
                // added as a table.
                if (dtBorrowRel != null && null != dtAsset)
                {
                    DataColumn dbDeptId = new DataColumn("借出方部门", typeof(string));
                    dtAsset.Columns.Add(dbDeptId);
                    DataColumn dbUserId = new DataColumn("借出方人员", typeof(string));
                    dtAsset.Columns.Add(dbUserId);
                    DataRow[] dr = null;
                    for (int i = 0; i < dtAsset.Rows.Count; i++)
                    {
                        string str = dtAsset.Rows[i]["资产编号"].ToString();
                        dr = dtBorrowRel.Select(" 资产编号='" + str + "'");
                        if (dr != null && dr.Length > 0)
                        {
                            dtAsset.Rows[i]["借出方部门"] = dr[0]["借出方部门"].ToString();
                            dtAsset.Rows[i]["借出方人员"] = dr[0]["借出方人员"].ToString();
                        }
                    }
                }
                if (dtAsset != null && dtAsset.Rows.Count > 0)
                {
                    dtAsset.TableName = "asset";
                    ds.Tables.Add(dtAsset.Copy());
                }
            }
            return ds;
        }


        /// <summary>
        /// 借用归还单报表（设计显示用）
        /// </summary>
        /// <returns></returns>
        public DataSet GetBorrowRetReportForDesign()
        {
            // Builds the same shape as GetBorrowRetReport for one sample return chosen by a fixed
            // ASM_B7_10 condition. When that row is missing, an empty DataSet is returned.
            DataSet ds = new DataSet();
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT top 1 B.ASM_B7_70 as 借用归还单编号,");
            builder.Append(" U.SYS_A1_40 as 归还人,D.SYS_A2_20 as 归还部门,");
            builder.Append(" B.ASM_B7_40 as 归还时间,B.ASM_B7_50 as 归还说明,");
            builder.Append(" S1.SYS_A1_40 as 修改人员,B.ASM_B7_250 as 修改时间,S2.SYS_A1_40 as 录入人员,");
            builder.Append(" B.ASM_B7_9995 as 创建时间, s3.SYS_A2_20 as 所属部门,B.ASM_B7_10 AS id ");
            builder.Append(" FROM (((((ASM_B7 B");
            builder.Append(" LEFT JOIN SYS_A2 D on D.SYS_A2_10=B.ASM_B7_60)");
            builder.Append(" LEFT JOIN SYS_A1 U on U.SYS_A1_10=B.ASM_B7_30)");
            builder.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B7_240 = S1.SYS_A1_10) ");
            builder.Append(" LEFT JOIN SYS_A1 S2 ON B.ASM_B7_9994 = S2.SYS_A1_10) ");
            builder.Append(" LEFT JOIN SYS_A2 S3 ON B.ASM_B7_9991 = S3.SYS_A2_10) ");
            builder.Append(" where b.asm_b7_10=10 ");
            builder.Append(";");
            DataTable dtBorrowRet = DataAccessor.ExecuteDataSet(builder.ToString()).Tables[0];


            builder.Clear();
            if (dtBorrowRet.Rows.Count == 0) return ds;
            string sBorrowRetId = dtBorrowRet.Rows[0]["id"].ToString();
            // Without assets for the sample return, the check below skips everything and the
            // DataSet stays empty, header included.
            string sAssetId = GetAssetIdForBorrowInfo(sBorrowRetId);
            if (!string.IsNullOrEmpty(sAssetId))
            {

                builder.Append(" SELECT U.SYS_A1_40 AS 借出方人员,D.SYS_A2_20 as 借出方部门,A.ASM_A1_20 as 资产编号,");
                builder.Append(" R.ASM_R3_10 AS 资产Id,R.ASM_R3_30 AS id ");
                builder.Append(" FROM (((ASM_R3  R ");
                builder.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R3_50 = U.SYS_A1_10) ");
                builder.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R3_40 = D.SYS_A2_10) ");
                builder.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R3_10) ");
                builder.Append(" where ASM_R3_30 IN (").Append(sBorrowRetId).Append(") and ASM_R3_10 in (").Append(sAssetId);
                builder.Append(") ");
                builder.Append(";");
                DataTable dtBorrowRel = DataAccessor.ExecuteDataSet(builder.ToString()).Tables[0];

                DataTable dtAsset = null;
                string[] borrowArr = sBorrowRetId.Split(',');
                if (borrowArr.Length > 0)
                {
                    AssetBLL ab = new AssetBLL();
                    for (int i = 0; i < borrowArr.Length; i++)
                    {
                        string sSql = "SELECT ASM_R3_10 FROM ASM_R3 WHERE ASM_R3_30=" + borrowArr[i];
                        string outSql = ab.GetAssetSQL(sSql);
                        DataTable assetDt = DataAccessor.ExecuteDataSet(outSql).Tables[0];
                        DataColumn dc = new DataColumn("id", typeof(string));
                        assetDt.Columns.Add(dc);
                        if (null == dtAsset)
                        {
                            dtAsset = assetDt.Clone();
                        }
                        foreach (DataRow dr in assetDt.Rows)
                        {
                            dr["id"] = borrowArr[i];
                            dtAsset.Rows.Add(dr.ItemArray);
                        }
                        dc = null;
                    }
                }

                if (dtBorrowRet != null && dtBorrowRet.Rows.Count > 0)
                {
                    dtBorrowRet.TableName = "borReturn";
                    ds.Tables.Add(dtBorrowRet.Copy());
                }

                if (dtBorrowRel != null && null != dtAsset)
                {
                    DataColumn dbDeptId = new DataColumn("借出方部门", typeof(string));
                    dtAsset.Columns.Add(dbDeptId);
                    DataColumn dbUserId = new DataColumn("借出方人员", typeof(string));
                    dtAsset.Columns.Add(dbUserId);
                    DataRow[] dr = null;
                    for (int i = 0; i < dtAsset.Rows.Count; i++)
                    {
                        string str = dtAsset.Rows[i]["资产编号"].ToString();
                        dr = dtBorrowRel.Select(" 资产编号='" + str + "'");
                        if (dr != null && dr.Length > 0)
                        {
                            dtAsset.Rows[i]["借出方部门"] = dr[0]["借出方部门"].ToString();
                            dtAsset.Rows[i]["借出方人员"] = dr[0]["借出方人员"].ToString();
                        }
                    }
                }
                if (dtAsset != null && dtAsset.Rows.Count > 0)
                {
                    dtAsset.TableName = "asset";
                    ds.Tables.Add(dtAsset.Copy());
                }
            }
            return ds;
        }

        /// <summary>
        /// 获取归还单涉及的资产Id
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        private string GetAssetIdForBorrowInfo(string recordId)
        {
            // Collects the asset ids of relation rows returned under any return id in recordId,
            // comma-separated. It returns "" when there are none, which the return reports test
            // before building their IN lists.
            string sql = "select ASM_R3_10 from ASM_R3 where ASM_R3_30 IN (" + recordId + ")";
            string assetId = "";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql.ToString()))
            {
                while (dr.Read())
                {
                    assetId += assetId == "" ? dr["ASM_R3_10"].ToString() : "," + dr["ASM_R3_10"].ToString();
                }
            }
            return assetId;
        }

        /// <summary>
        /// 获取资产借用资产明细报表
        /// </summary>
        /// <param name="assetIds"></param>
        /// <param name="borrowIds"></param>
        /// <returns></returns>
        public DataSet GetBorrowDetailReport(string assetIds, string borrowIds)
        {
            // Builds one "asset" table with the full asset columns, code names through BAS_A1,
            // DIC_A4 and the user and department tables, and the borrow and lender details for the
            // given lists. Exceptions are swallowed, and the method then returns the DataSet as it
            // stood: the empty one created above if the query failed.
            StringBuilder builder = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                //资产字段含部门、人员、类别,需要进行转换
                builder.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                // Coded asset fields are shown through their joined names, while dates and free
                // text come straight from ASM_A1.
                builder.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                builder.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                builder.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                builder.Append(" M.BAS_A1_40 AS 增加方式,TC.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                builder.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                builder.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                builder.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,"); //去掉单价
                builder.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                builder.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                builder.Append(" A.ASM_A1_400 AS 报废日期,A.ASM_A1_410 AS 启用日期,");
                builder.Append(" A.ASM_A1_500 AS 使用月限,A.ASM_A1_510 AS 资产用途,");
                builder.Append(" A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                builder.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                builder.Append(" A.ASM_A1_450 AS 最后标签打印时间,");

                builder.Append(" S1.SYS_A1_40 AS 借出方人员,S2.SYS_A2_20 as 借出方部门,");
                builder.Append(" D1.SYS_A2_20 as 借用部门,U1.SYS_A1_40 as 借用人员,");
                builder.Append(" B3.ASM_B3_90 as 借用单编号,B1.BAS_A1_40 as 借用状态,");
                builder.Append(" B3.ASM_B3_40 as 借用时间,B3.ASM_B3_50 as 借用原因,");
                builder.Append(" B3.ASM_B3_60 as 借用备注,B3.ASM_B3_70 as 是否已归还,");
                builder.Append(" B3.ASM_B3_110 as 预计归还日期, B2.SYS_A1_40 as 录入人员,");
                builder.Append(" B3.ASM_B3_190 as 经办人员,B3.ASM_B3_200 as 经办部门,");
                builder.Append(" B3.ASM_B3_9995 as 创建时间, C2.SYS_A2_20 as 所属部门 ");

                // There is one opening parenthesis per LEFT JOIN, 25 in all; each join line closes
                // one, so the count must change with the joins.
                builder.Append(" FROM (((((((((((((((((((((((((ASM_A1  A");//资产表
                builder.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");//资产类别
                builder.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");//资产分类
                builder.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");//使用部门 
                builder.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");//使用人
                builder.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");//状态
                builder.Append(" LEFT JOIN SYS_A2 G ON A.ASM_A1_160 = G.SYS_A2_10) ");//来源管理部门
                builder.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");//是否扩容资产
                builder.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                builder.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");//添加方式
                builder.Append(" LEFT JOIN BAS_A1 TC ON A.ASM_A1_180 = TC.BAS_A1_30) ");//退出方式
                builder.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");//新增人
                builder.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");//修改人
                builder.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");//计量单位
                builder.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");//是否打印标签
                builder.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");//是否盘点
                builder.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");//是否占用
                
                // ASM_R3 is joined on the asset id only. Every listed asset paired with every
                // listed borrow yields a row if a relation row links them.
                builder.Append(" LEFT JOIN ASM_R3 R3 ON A.ASM_A1_10=R3.ASM_R3_10) ");
                builder.Append(" LEFT JOIN SYS_A1 S1 ON R3.ASM_R3_50 = S1.SYS_A1_10) ");
                builder.Append(" LEFT JOIN SYS_A2 S2 ON R3.ASM_R3_40 = S2.SYS_A2_10) ");
                builder.Append(" LEFT JOIN ASM_B3 B3 ON B3.ASM_B3_10=R3.ASM_R3_20)  ");
                builder.Append(" LEFT JOIN SYS_A2 D1 ON B3.ASM_B3_20=D1.SYS_A2_10) ");
                builder.Append(" LEFT JOIN SYS_A1 U1 ON B3.ASM_B3_30=U1.SYS_A1_10) ");
                builder.Append(" LEFT JOIN BAS_A1 B1 ON B3.ASM_B3_100=B1.BAS_A1_30 ) ");
                builder.Append(" LEFT JOIN SYS_A1 B2 ON B3.ASM_B3_9994 = B2.SYS_A1_10) ");
                builder.Append(" LEFT JOIN SYS_A2 C2 ON B3.ASM_B3_9991 = C2.SYS_A2_10) ");

                // Filtering on ASM_R3_10 and ASM_R3_20 in the WHERE drops assets without a
                // relation row, so only borrowed assets appear, and only those with ASM_A1_70 '0'.
                builder.Append(" where ASM_R3_10 in (").Append(assetIds).Append(") and asm_a1_70='0' and ASM_R3_20 in (").Append(borrowIds);
                builder.Append(")");
                ds = DataAccessor.ExecuteDataSet(builder.ToString());

                // The table is renamed "asset" so it matches the asset table name used by the
                // other reports.
                ds.Tables[0].TableName = "asset";

            }
            catch (Exception)
            {
            }
            return ds;
        }

        /// <summary>
        /// 获取资产借用资产明细报表设计头(统计借用资产详细)
        /// </summary>
        /// <returns></returns>
        public DataSet GetBorrowDetailReportForDesign()
        {
            // Takes one ASM_R3 row, whatever TOP 1 returns, as sample asset and borrow ids and
            // runs the same query as GetBorrowDetailReport. With no ASM_R3 rows both ids stay
            // empty, the query raises, and the empty catch returns the new empty outDS.
            StringBuilder builder = new StringBuilder();
            DataSet outDS = new DataSet();
            try
            {
                 //取一条借用资产的ID
                string assetIds = string.Empty;
                string borrowIds = string.Empty;
                string sql = "SELECT TOP 1 ASM_R3_10,ASM_R3_20 FROM ASM_R3";
                using (IDataReader dr = DataAccessor.ExecuteReader(sql))
                {
                    while (dr.Read())
                    {
                        // The loop keeps the last row read, and TOP 1 limits that to a single row.
                        assetIds = dr["ASM_R3_10"].ToString();
                        borrowIds = dr["ASM_R3_20"].ToString();
                    }
                    dr.Close();
                }
               
                //资产字段含部门、人员、类别,需要进行转换
                builder.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                builder.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                builder.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                builder.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                builder.Append(" M.BAS_A1_40 AS 增加方式,TC.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                builder.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                builder.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                builder.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,"); //去掉单价
                builder.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                builder.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                builder.Append(" A.ASM_A1_400 AS 报废日期,A.ASM_A1_410 AS 启用日期,");
                builder.Append(" A.ASM_A1_500 AS 使用月限,A.ASM_A1_510 AS 资产用途,");
                builder.Append(" A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                builder.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                builder.Append(" A.ASM_A1_450 AS 最后标签打印时间,");

                builder.Append(" S1.SYS_A1_40 AS 借出方人员,S2.SYS_A2_20 as 借出方部门,");
                builder.Append(" D1.SYS_A2_20 as 借用部门,U1.SYS_A1_40 as 借用人员,");
                builder.Append(" B3.ASM_B3_90 as 借用单编号,B1.BAS_A1_40 as 借用状态,");
                builder.Append(" B3.ASM_B3_40 as 借用时间,B3.ASM_B3_50 as 借用原因,");
                builder.Append(" B3.ASM_B3_60 as 借用备注,B3.ASM_B3_70 as 是否已归还,");
                builder.Append(" B3.ASM_B3_110 as 预计归还日期, B2.SYS_A1_40 as 录入人员,");
                builder.Append(" B3.ASM_B3_190 as 经办人员,B3.ASM_B3_200 as 经办部门,");
                builder.Append(" B3.ASM_B3_9995 as 创建时间, C2.SYS_A2_20 as 所属部门 ");

                builder.Append(" FROM (((((((((((((((((((((((((ASM_A1  A");//资产表
                builder.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");//资产类别
                builder.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");//资产分类
                builder.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");//使用部门 
                builder.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");//使用人
                builder.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");//状态
                builder.Append(" LEFT JOIN SYS_A2 G ON A.ASM_A1_160 = G.SYS_A2_10) ");//来源管理部门
                builder.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");//是否扩容资产
                builder.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                builder.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");//添加方式
                builder.Append(" LEFT JOIN BAS_A1 TC ON A.ASM_A1_180 = TC.BAS_A1_30) ");//退出方式
                builder.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");//新增人
                builder.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");//修改人
                builder.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");//计量单位
                builder.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");//是否打印标签
                builder.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");//是否盘点
                builder.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");//是否占用
                
                builder.Append(" LEFT JOIN ASM_R3 R3 ON A.ASM_A1_10=R3.ASM_R3_10) ");
                builder.Append(" LEFT JOIN SYS_A1 S1 ON R3.ASM_R3_50 = S1.SYS_A1_10) ");
                builder.Append(" LEFT JOIN SYS_A2 S2 ON R3.ASM_R3_40 = S2.SYS_A2_10) ");
                builder.Append(" LEFT JOIN ASM_B3 B3 ON B3.ASM_B3_10=R3.ASM_R3_20)  ");
                builder.Append(" LEFT JOIN SYS_A2 D1 ON B3.ASM_B3_20=D1.SYS_A2_10) ");
                builder.Append(" LEFT JOIN SYS_A1 U1 ON B3.ASM_B3_30=U1.SYS_A1_10) ");
                builder.Append(" LEFT JOIN BAS_A1 B1 ON B3.ASM_B3_100=B1.BAS_A1_30 ) ");
                builder.Append(" LEFT JOIN SYS_A1 B2 ON B3.ASM_B3_9994 = B2.SYS_A1_10) ");
                builder.Append(" LEFT JOIN SYS_A2 C2 ON B3.ASM_B3_9991 = C2.SYS_A2_10) ");

                builder.Append(" where ASM_R3_10 in (").Append(assetIds).Append(") and asm_a1_70='0' and ASM_R3_20 in (").Append(borrowIds);
                builder.Append(")");
                outDS = DataAccessor.ExecuteDataSet(builder.ToString());

                // As in GetBorrowDetailReport, the single result table is named "asset".
                outDS.Tables[0].TableName = "asset";

            }
            catch (Exception)
            {
            }
            return outDS;
        }

        #endregion
    }
}
