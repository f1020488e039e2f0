/*
 * Implements IBudget over two tables: BUY_A1 holds budget headers and BUY_A2 holds their detail
 * rows, linked by BUY_A2_100 = BUY_A1_10. Each method builds SQL text by concatenation, runs it
 * through DataAccessor, and either maps rows to MsBudget or MsBudgetDetail or reports the outcome
 * in an MsResult. In that result, resultNum is the new or updated id or "1", "-1" when no rows
 * were affected, "-999" with the missing-argument message, or "-990" with the exception text. The
 * current user comes from the session key "LogUserInfo", so the write, list and report methods
 * need an HTTP context with a logged-in session. Save methods route to Add or Update by whether
 * the id is empty, and the report methods return DataSets that the Out…Excel methods render as
 * HTML tables into a caller-supplied StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using System.Data;
using System.Web;
using Callemex.Interface;
using Callemex.SysDictionary;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产预算业务层实现
    /// </summary>
    public class BudgetSQL : IBudget
    {
        #region 资产预算台账IBUDGET实现

        /// <summary>
        /// 获取资产预算表列表信息
        /// </summary>
        /// <param name="msQuery">查询条件对象</param>
        /// <param name="isMustFlow">当高级查询时是否以where语句中业务流信息为最重要判断条件</param>
        /// <returns>资产预算信息列表</returns>
        public List<MsBudget> GetBudgetInfoList(MsQuery msQuery,bool isMustFlow)
        {
            // Every exception below is swallowed by the outer catch, so callers get the rows read
            // so far, often none, and never see the error.
            List<MsBudget> budgetList = new List<MsBudget>();
            try
            {
                // Starts as an always-true predicate so that each optional condition can be
                // appended with a leading AND without tracking whether it comes first.
                string where = " 1=1 ";
                SysCommonInterface commonInterface = new SysCommonInterface();
                SysRightInterface rightInterface = new SysRightInterface();
                WorkFlowInterface workFlowInterface = new WorkFlowInterface();
                LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                //任务类型ID
                string tacheType = "041017";
                //是否需要遵循业务流
                string auditFlow = workFlowInterface.WorkFlowTypeValue(tacheType).pstring;
                StringBuilder stbSql = new StringBuilder();
                
                // Selects all twenty header columns plus two derived ones; the reader loop below
                // reads every value by these column names.
                stbSql.Append(" SELECT BUY_A1_10, BUY_A1_20, BUY_A1_30, BUY_A1_40, BUY_A1_50, BUY_A1_60, ");
                stbSql.Append(" BUY_A1_70, BUY_A1_80, BUY_A1_90, BUY_A1_100, BUY_A1_110, BUY_A1_120, BUY_A1_130, ");
                stbSql.Append(" BUY_A1_140, BUY_A1_150, BUY_A1_160, BUY_A1_170, BUY_A1_180, BUY_A1_190, BUY_A1_200, ");
                // Correlated subquery that counts, for each header row, the BUY_A2 rows whose
                // BUY_A2_100 points at its BUY_A1_10; the count ends up in baseMeno1.
                stbSql.Append(" (select count(buy_a2_10) from buy_a2 where buy_a2_100=buy_a1_10) as detailCount ,");
                // The left join keeps headers whose status code has no BAS_A1 row; the select text
                // ends in WHERE, so the where clause must always be appended after it.
                stbSql.Append(" BAS_A1.BAS_A1_30 as stateName FROM BUY_A1 left join BAS_A1 on BAS_A1.BAS_A1_30=BUY_A1.BUY_A1_50 WHERE ");
                // A null msQuery or an empty queryText leaves only 1=1 here, so every header is
                // returned unless the workflow filter below applies.
                if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
                {
                    // queryText is SQL from the caller; only $$budgetState$$ and $$budgetName$$
                    // are rewritten, for example "$$budgetState$$='x'" becomes "BUY_A1_50='x'",
                    // and everything else is used as written.
                    string advQuery = msQuery.queryText;
                    //系统内置条件替换
                    advQuery = advQuery.Replace("$$budgetState$$", "BUY_A1_50");
                    advQuery = advQuery.Replace("$$budgetName$$", "BUY_A1_30");
                    where += " AND " + advQuery;
                }//手录语句替换结束

                //如果是有审核流的 进行相应的查询
                string flowIds = string.Empty;
                // Stays empty unless the workflow type is "2". It is fetched once and reused for
                // each row below, so flow details never need a query per row.
                List<MsWorkFlow> workFlowList = new List<MsWorkFlow>();
                // Only the exact string "2" from WorkFlowTypeValue turns on workflow handling; any
                // other value skips both the flow filter and the per-row flow fields.
                if (auditFlow.Equals("2"))
                {
                    // msQuery must be non-null on this path because checkState is read directly; a
                    // null query ends in the outer catch and yields an empty list.
                    workFlowList = workFlowInterface.GetAuditPrv(user, tacheType, msQuery.checkState);
                    // flowIds is the IN-list text built from the flows returned for this user. It
                    // is used only when isMustFlow is true.
                    flowIds = workFlowInterface.GetAuditFlowId(workFlowList).pstring;
                    // With isMustFlow false, rows are not limited to the user's flows, but rows
                    // whose flow is in workFlowList still get their flow fields below.
                    if (isMustFlow)
                    {
                        where += " AND BUY_A1_100 in (" + flowIds + ") ";
                    }
                }
                    // The where clause is appended only now, after the optional flow condition, so
                    // both end up in one predicate before the ORDER BY.
                    stbSql.Append(where).Append(" order by BUY_A1_10 desc");
                MsBudget msBudget = null;
                // The using block closes the reader even when mapping a row throws.
                using (System.Data.IDataReader dr = DataAccessor.ExecuteReader(stbSql.ToString()))
                {
                    while (dr.Read())
                    {
                        msBudget = new MsBudget();
                        msBudget.budgetId = dr["BUY_A1_10"].ToString();
                        msBudget.budgetType = dr["BUY_A1_20"].ToString();
                        msBudget.budgetName = dr["BUY_A1_30"].ToString();
                        msBudget.budgetDes = dr["BUY_A1_40"].ToString();
                        msBudget.budgetState = dr["BUY_A1_50"].ToString();
                        msBudget.budgetStateName=dr["stateName"].ToString();
                        msBudget.beginTime = dr["BUY_A1_60"].ToString();
                        msBudget.endTime = dr["BUY_A1_70"].ToString();
                        msBudget.madeUser = dr["BUY_A1_80"].ToString();
                        msBudget.madeTime = dr["BUY_A1_90"].ToString();
                        msBudget.workflowId = dr["BUY_A1_100"].ToString();
                        msBudget.memo1 = dr["BUY_A1_110"].ToString();
                        msBudget.memo2 = dr["BUY_A1_120"].ToString();
                        msBudget.memo3 = dr["BUY_A1_130"].ToString();
                        msBudget.memo4 = dr["BUY_A1_140"].ToString();
                        msBudget.memo5 = dr["BUY_A1_150"].ToString();
                        msBudget.typeCode1 = dr["BUY_A1_160"].ToString();
                        msBudget.typeCode2 = dr["BUY_A1_170"].ToString();
                        msBudget.typeCode3 = dr["BUY_A1_180"].ToString();
                        msBudget.typeCode4 = dr["BUY_A1_190"].ToString();
                        msBudget.typeCode5 = dr["BUY_A1_200"].ToString();
                        // The maker's display name is resolved through SysCommonInterface from the
                        // user id stored in BUY_A1_80.
                        msBudget.madeUserName=SysCommonInterface.GetNameStrByIdStr(msBudget.madeUser, NameType.USER, "");
                        // Replaces the stateName value read from the BAS_A1 join with the
                        // DictionaryBLL name for the same status code.
                        msBudget.budgetStateName=new DictionaryBLL().GetNameByCode(msBudget.budgetState);
                        // baseMeno1 carries the detail-row count produced by the detailCount
                        // subquery.
                        msBudget.baseMeno1=dr["detailCount"].ToString();
                        //业务流节点相关信息加载                        
                        if (auditFlow.Equals("2"))
                        {
                            // This per-row guard swallows a failure while loading one budget's
                            // flow, so the row is still added, only without flow fields.
                            try
                            {
                                MsWorkFlow msWorkFlow = new MsWorkFlow();
                                string flowID = dr["BUY_A1_100"].ToString();
                                // An empty value or "-1" means no workflow is attached.
                                // AddNewBudgetInfo and CopyBudget write "-1", and
                                // UpdateAuditStatus later replaces it with a real flow id.
                                if (!string.IsNullOrEmpty(flowID)&&flowID!="-1")
                                {
                                    // Looks the flow up in the list fetched once before the loop,
                                    // not in the database.
                                    msWorkFlow = workFlowInterface.ShowMsWorkFlowById(workFlowList, flowID);

                                    List<MsFlowNode> msFlowNodeList = new List<MsFlowNode>();
                                    msFlowNodeList = msWorkFlow.msFlowNodeList;
                                    // Only the first node supplies the current status, the active
                                    // step name and the step id.
                                    if (msFlowNodeList != null && msFlowNodeList.Count > 0)
                                    {
                                        msBudget.currWfmStatus = msFlowNodeList[0].currWfmStatus;
                                        msBudget.activeTacheName = msFlowNodeList[0].activeTacheName;
                                        msBudget.tacheId = msFlowNodeList[0].tacheId;
                                    }

                                    // These three calls run even when the node list is null or
                                    // empty; their results in that case come from
                                    // WorkFlowInterface.
                                    msBudget.tacheFlag = workFlowInterface.GetTacheFlag(msFlowNodeList, msWorkFlow.flowStatus);
                                    msBudget.categoryCode1 = workFlowInterface.GetCategoryCodeString(msFlowNodeList);
                                    //待处理流程的 处理类型
                                    msBudget.tacheType = workFlowInterface.GetTacheType(msFlowNodeList, msWorkFlow.flowStatus);
                                }
                            }
                            catch
                            {
                            }
                        }
                        // The row is added whether or not its flow details were loaded.
                        budgetList.Add(msBudget);
                        msBudget = null;
                    }
                }
            }
            catch 
            {
            }
            return budgetList;
        }

        /// <summary>
        /// 获取资产预算表详细信息
        /// </summary>
        /// <param name="msQuery">查询条件对象</param>
        /// <returns>资产预算对象</returns>
        public MsBudget GetBudgetInfo(MsQuery msQuery)
        {
            // Uses the same always-true start as the list query; without a queryText this returns
            // whichever BUY_A1 row the database reads first.
            string where = " 1=1 ";
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                // Only $$budgetId$$ is rewritten, to BUY_A1_10; for example "$$budgetId$$='12'"
                // becomes "BUY_A1_10='12'".
                string advQuery = msQuery.queryText;
                //系统内置条件替换
                advQuery = advQuery.Replace("$$budgetId$$", "BUY_A1_10");
                where += " AND " + advQuery;
            }//手录语句替换结束

            // Unlike the list query, this selects no detail count and no workflow fields, and the
            // state name comes only from DictionaryBLL.
            string sqlText = " SELECT BUY_A1_10, BUY_A1_20, BUY_A1_30, BUY_A1_40, BUY_A1_50, BUY_A1_60,  BUY_A1_70, BUY_A1_80, BUY_A1_90, BUY_A1_100, BUY_A1_110, BUY_A1_120, BUY_A1_130,  BUY_A1_140, BUY_A1_150, BUY_A1_160, BUY_A1_170, BUY_A1_180, BUY_A1_190, BUY_A1_200  FROM BUY_A1 WHERE " + where;

            // Stays null when no row matches or when any step throws, because the catch below is
            // empty.
            MsBudget msBudget = null;
            //具体语句查询
            try
            {
                using (System.Data.IDataReader dr = DataAccessor.ExecuteReader(sqlText))
                {
                    //查询出结果

                    if (dr.Read())
                    {
                        // Only the first row read is mapped, and any further matches are ignored.
                        msBudget = new MsBudget();
                        msBudget.budgetId = dr["BUY_A1_10"].ToString();
                        msBudget.budgetType = dr["BUY_A1_20"].ToString();
                        msBudget.budgetName = dr["BUY_A1_30"].ToString();
                        msBudget.budgetDes = dr["BUY_A1_40"].ToString();
                        msBudget.budgetState = dr["BUY_A1_50"].ToString();
                        msBudget.beginTime = dr["BUY_A1_60"].ToString();
                        msBudget.endTime = dr["BUY_A1_70"].ToString();
                        msBudget.madeUser = dr["BUY_A1_80"].ToString();
                        msBudget.madeTime = dr["BUY_A1_90"].ToString();
                        msBudget.workflowId = dr["BUY_A1_100"].ToString();
                        msBudget.memo1 = dr["BUY_A1_110"].ToString();
                        msBudget.memo2 = dr["BUY_A1_120"].ToString();
                        msBudget.memo3 = dr["BUY_A1_130"].ToString();
                        msBudget.memo4 = dr["BUY_A1_140"].ToString();
                        msBudget.memo5 = dr["BUY_A1_150"].ToString();
                        msBudget.typeCode1 = dr["BUY_A1_160"].ToString();
                        msBudget.typeCode2 = dr["BUY_A1_170"].ToString();
                        msBudget.typeCode3 = dr["BUY_A1_180"].ToString();
                        msBudget.typeCode4 = dr["BUY_A1_190"].ToString();
                        msBudget.typeCode5 = dr["BUY_A1_200"].ToString();
                        msBudget.madeUserName= SysCommonInterface.GetNameStrByIdStr(msBudget.madeUser, NameType.USER, "");
                        msBudget.budgetStateName=new DictionaryBLL().GetNameByCode(msBudget.budgetState);
                    }
                }
            }
            catch
            {

            }
            return msBudget;
        }

        /// <summary>
        /// 保存资产预算信息
        /// </summary>
        /// <param name="msBudget">资产预算对象</param>
        /// <returns>操作结果</returns>
        public MsResult SaveBudgetInfo(MsBudget msBudget)
        {
            MsResult msResult = new MsResult();
            // msBudget is dereferenced here, so a null argument throws before AddNewBudgetInfo or
            // UpdateBudgetInfo can return their -999 result.
            string budgetId = msBudget.budgetId;
            //Id为空时添加操作
            if (string.IsNullOrEmpty(budgetId))
            {
                // A null or empty id means a new record; resultNum then carries the key assigned
                // by AddNewBudgetInfo.
                msResult = this.AddNewBudgetInfo(msBudget);
            }
            else//反之
            {
                // A non-empty id updates that row; if no row has that id, UpdateBudgetInfo reports
                // -1.
                msResult = this.UpdateBudgetInfo(msBudget);
            }

            return msResult;
        }


        /// <summary>
        /// 添加新的资产预算
        /// </summary>
        /// <param name="msBudget">预算对象</param>
        /// <returns>操作结果</returns>
        public MsResult AddNewBudgetInfo(MsBudget msBudget)
        {
            // The session is read before the null check. loginUser.UserId becomes the maker, so a
            // missing session throws while the SQL is being built.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            MsResult result = new MsResult();
            //为空时，返回错误的结果
            if (null == msBudget)
            {
                // -999 goes with the missing-parameter message, the same pairing every method here
                // uses for absent input.
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            //定义变量
            int maxId = 0;
            // One timestamp, in DateLib's second-precision format, is used for BUY_A1_90.
            string nowTime = DateLib.GetSysCurDateTime(FormatType.second);
            //定义操作队列
            List<string> opeSqlList = new List<string>();
            StringBuilder stbSql = new StringBuilder();
            // Element 0 is appended to the column list and element 1 to the values list, so the
            // two must match in count and order.
            string[] sessionField = SessionExt.GetSysFieldSQL("BUY_A1");
            stbSql.Append(" INSERT INTO BUY_A1(BUY_A1_10,BUY_A1_20,BUY_A1_30,BUY_A1_40,BUY_A1_50,BUY_A1_60,");
            stbSql.Append(" BUY_A1_70,BUY_A1_80,BUY_A1_90,BUY_A1_100,BUY_A1_110,BUY_A1_120,BUY_A1_130,");
            stbSql.Append(" BUY_A1_140,BUY_A1_150,BUY_A1_160,BUY_A1_170,BUY_A1_180,BUY_A1_190,BUY_A1_200,");
            stbSql.Append(sessionField[0]).Append(" )");
            stbSql.Append(" VALUES (  ");

            //获取当前的最大的Max值
            maxId = DataUtils.GetMaxId("BUY_A1", "BUY_A1_10");
            // The GetMaxId result is used directly as the new key and later returned. It is
            // obtained before, and separately from, the insert batch.
            stbSql.Append("'").Append(maxId.ToString()).Append("',");
            // Each text member has its single quotes doubled so it stays inside its literal. All
            // of these members must be non-null, and because this building is outside the try, a
            // null throws to the caller instead of giving a -990 result.
            stbSql.Append("'").Append(msBudget.budgetType.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.budgetName.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.budgetDes.Replace("'","''")).Append("',");
            stbSql.Append("'").Append(msBudget.budgetState.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.beginTime.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.endTime.Replace("'", "''")).Append("',");
            // Maker and time come from the session and the clock, so madeUser and madeTime on the
            // object are ignored on insert.
            stbSql.Append("'").Append(loginUser.UserId).Append("',");
            stbSql.Append("'").Append(nowTime).Append("',");
            // "-1" in BUY_A1_100 marks a budget with no workflow yet; GetBudgetInfoList skips the
            // flow lookup for such rows.
            stbSql.Append("'").Append("-1").Append("',");
            stbSql.Append("'").Append(msBudget.memo1.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.memo2.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.memo3.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.memo4.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.memo5.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.typeCode1.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.typeCode2.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.typeCode3.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.typeCode4.Replace("'", "''")).Append("',");
            stbSql.Append("'").Append(msBudget.typeCode5.Replace("'", "''")).Append("',");
            // Closes the VALUES list with the system-field values. The comma after BUY_A1_200's
            // value expects sessionField[1] to supply at least one value.
            stbSql.Append(sessionField[1]).Append(")");
            //添加到队列中
            opeSqlList.Add(stbSql.ToString());
            // Empties the builder after its text has been queued; the queued string is unaffected.
            stbSql.Remove(0, stbSql.ToString().Length);

            // The try covers only execution, so database errors become -990 with the exception
            // message.
            try
            {
                //操作数据库
                int result_code = DataAccessor.ExecuteNonQuery(opeSqlList);
                //小于0为不正常结果
                if (result_code > 0)
                {
                    // On success, resultNum is the new key as text; for example, a GetMaxId result
                    // of 57 gives "57".
                    result.resultNum = maxId.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    // A count of zero or less from ExecuteNonQuery is reported as -1.
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            // Nulling these locals only drops this method's references; the caller's object is not
            // changed.
            msBudget = null;
            stbSql = null;
            opeSqlList = null;
            return result;
        }

        /// <summary>
        /// 更新资产预算信息
        /// </summary>
        /// <param name="msBudget">预算对象</param>
        /// <returns>操作结果</returns>
        public MsResult UpdateBudgetInfo(MsBudget msBudget)
        {
            MsResult result = new MsResult();
            if (null == msBudget)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            // A null budgetId becomes an empty string in the WHERE clause, so the update targets
            // BUY_A1_10=''.
            string budgetId = msBudget.budgetId;
            //定义操作队列
            List<string> opeSqlList = new List<string>();
            StringBuilder stbSql = new StringBuilder();
            // Every update overwrites the maker and time with the current user and clock.
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string nowDt = DateLib.GetSysCurDateTime(FormatType.second);
            //拼写更新语句
            stbSql.Append(" UPDATE BUY_A1 SET ");
            // BUY_A1_100 and BUY_A1_10 are never set here, so an attached workflow survives an
            // edit. Every Replace'd member must be non-null, and this building is outside the try.
            stbSql.Append(" BUY_A1_20='").Append(msBudget.budgetType.Replace("'", "''")).Append("',");
            stbSql.Append(" BUY_A1_30='").Append(msBudget.budgetName.Replace("'", "''")).Append("',");
            stbSql.Append(" BUY_A1_40='").Append(msBudget.budgetDes.Replace("'","''")).Append("',");
            stbSql.Append(" BUY_A1_50='").Append(msBudget.budgetState.Replace("'", "''")).Append("',");
            stbSql.Append(" BUY_A1_60='").Append(msBudget.beginTime.Replace("'", "''")).Append("',");
            stbSql.Append(" BUY_A1_70='").Append(msBudget.endTime.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_80='").Append(loginUser.UserId).Append("', ");
            stbSql.Append(" BUY_A1_90='").Append(nowDt).Append("' ,");
            stbSql.Append(" BUY_A1_110='").Append(msBudget.memo1.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_120='").Append(msBudget.memo2.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_130='").Append(msBudget.memo3.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_140='").Append(msBudget.memo4.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_150='").Append(msBudget.memo5.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_160='").Append(msBudget.typeCode1.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_170='").Append(msBudget.typeCode2.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_180='").Append(msBudget.typeCode3.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_190='").Append(msBudget.typeCode4.Replace("'", "''")).Append("' ,");
            stbSql.Append(" BUY_A1_200='").Append(msBudget.typeCode5.Replace("'", "''")).Append("' ");
            stbSql.Append(" WHERE BUY_A1_10='").Append((budgetId ?? "").Replace("'", "''")).Append("'");

            opeSqlList.Add(stbSql.ToString());
            stbSql.Remove(0, stbSql.ToString().Length);
            try
            {
                int resultCode = DataAccessor.ExecuteNonQuery(opeSqlList);
                if (resultCode > 0)
                {
                    // Success returns the caller's id unchanged, not a value read back from the
                    // database.
                    result.resultNum = budgetId;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            stbSql = null;
            opeSqlList = null;
            return result;
        }

        /// <summary>
        /// 删除资产预算以及下属明细
        /// </summary>
        /// <param name="budgetId">预算Id</param>
        /// <returns>操作结果</returns>
        public MsResult DeleteBudget(string budgetId)
        {
            MsResult msResult = new MsResult();
            // Deletes the budget's details (by BUY_A2_100) before its header (by BUY_A1_10) in one
            // ExecuteNonQuery batch, so details are not left pointing at a removed header.
            try
            {
                // Validation sits inside the try; the early return still hands back the -999
                // result normally.
                if (string.IsNullOrEmpty(budgetId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                //操作数据库
                int resultCode = DataAccessor.ExecuteNonQuery(
                    new List<string>() { "delete BUY_A2 where BUY_A2_100='" + budgetId.Replace("'", "''") + "'", "delete BUY_A1 where BUY_A1_10='" + budgetId.Replace("'", "''") + "'" });
                // Any positive result counts as success, and resultNum is "1" rather than the id.
                if (resultCode > 0)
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
        /// 通过预算对应的流程Id删除资产预算以及下属明细
        /// </summary>
        /// <param name="workFlowId">预算对应的流程句柄</param>
        /// <returns>操作结果</returns>
        public MsResult DeleteBudgetByFlowId(string workFlowId)
        {
            MsResult msResult = new MsResult();
            // Checked before the try, unlike in DeleteBudget; the result codes are the same.
            if (string.IsNullOrEmpty(workFlowId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // The detail delete finds the budget through a scalar '=' subquery on BUY_A1_100, so
            // if several headers carry this flow id the database raises an error and the method
            // returns -990. The header delete removes every header with that flow id.
            try
            {
                //操作数据库
                int resultCode = DataAccessor.ExecuteNonQuery(new List<string>() {" delete BUY_A2 where BUY_A2_10 in (select BUY_A2_10 from BUY_A2 where BUY_A2_100=(select BUY_A1_10 from BUY_A1 where BUY_A1_100='" + workFlowId.Replace("'", "''") + "' ))", " delete BUY_A1 where BUY_A1_100='" + workFlowId.Replace("'", "''") + "'" });
                if (resultCode > 0)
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
        /// 将正执行的预算作废失效
        /// </summary>
        /// <param name="budgetId">预算Id</param>
        /// <returns>操作结果</returns>
        public MsResult LoseBudget(string budgetId)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(budgetId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                // Writes the fixed status code '086003' into BUY_A1_50 without checking the
                // current status. CopyBudget writes the same code onto the budget it copies from.
                int resultCode = DataAccessor.ExecuteNonQuery(new List<string>() { "update BUY_A1 set BUY_A1_50='086003' where BUY_A1_10='" + budgetId.Replace("'", "''") + "'" });
                if (resultCode > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "设置失效成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "设置失效失败！";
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
        /// 将预算转为完成
        /// </summary>
        /// <param name="budgetId">预算Id</param>
        /// <returns>操作结果</returns>
        public MsResult FinishBudget(string budgetId)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(budgetId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                // Follows the same pattern as LoseBudget but writes status code '086002'; any
                // existing budget id can be moved to it regardless of its current status.
                int resultCode = DataAccessor.ExecuteNonQuery(new List<string>() { "update BUY_A1 set BUY_A1_50='086002' where BUY_A1_10='" + budgetId.Replace("'", "''") + "'" });
                if (resultCode > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "设置完成成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "设置完成失败！";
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
        /// 复制预算
        /// </summary>
        /// <param name="budgetId">预算Id</param>
        /// <returns>操作结果</returns>
        public MsResult CopyBudget(string budgetId)
        {
            MsResult msResult = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(budgetId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                // The session user becomes the maker of the new header.
                LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                //定义变量
                string nowTime = DateLib.GetSysCurDateTime(FormatType.second);
                //通过系统定义函数来构建
                string[] sessionField = SessionExt.GetSysFieldSQL("BUY_A1");
                //定义操作队列
                List<string> opeSqlList = new List<string>();
                //将原预算设为失效
                opeSqlList.Add("update BUY_A1 set BUY_A1_50='086003' where BUY_A1_10='" + budgetId.Replace("'", "''") + "'");


                //获取Buy_a1的ID
                int maxId_BUY_A1 = DataUtils.GetMaxId("BUY_A1", "BUY_A1_10");

                // Queued after the status update on the source row. The copy keeps the source's
                // text columns but gets the GetMaxId key, status '086001', the current user and
                // time, and '-1' for no workflow. Its system columns are listed by name, and only
                // sessionField[1] supplies their values.
                opeSqlList.Add("insert into BUY_A1(BUY_A1_10,BUY_A1_20,BUY_A1_30,BUY_A1_40,BUY_A1_50,BUY_A1_60,BUY_A1_70,BUY_A1_80, " +
                    "BUY_A1_90,BUY_A1_100,BUY_A1_110,BUY_A1_120,BUY_A1_130,BUY_A1_140, " +
                    "BUY_A1_150, BUY_A1_160, BUY_A1_170, BUY_A1_180, " +
                    "BUY_A1_190, BUY_A1_200, BUY_A1_9990,BUY_A1_9991,BUY_A1_9992,BUY_A1_9993,BUY_A1_9994,BUY_A1_9995) " +
                    "select '" + maxId_BUY_A1 + "',BUY_A1_20,BUY_A1_30,BUY_A1_40,'086001',BUY_A1_60,BUY_A1_70,'" + user.UserId + "','" + nowTime + " ','-1'," +
                    "BUY_A1_110,BUY_A1_120,BUY_A1_130,BUY_A1_140,BUY_A1_150, " +
                    "BUY_A1_160,  BUY_A1_170, BUY_A1_180, BUY_A1_190, BUY_A1_200," + sessionField[1] + " from  BUY_A1 where BUY_A1_10='" + budgetId.Replace("'", "''") + "'");

                //获取复制对象时间
                nowTime = DateLib.GetSysCurDateTime(FormatType.second);

                // This is the first new detail key; copy i gets maxCode + i, so maxCode 40 with
                // three source rows gives keys 40, 41 and 42.
                int maxCode = DataUtils.GetMaxId("BUY_A2", "BUY_A2_10");
                // The count is read now, before the batch runs, and decides how many detail insert
                // statements are queued.
                string countText = DataAccessor.ExecuteScalar("select count(*) from BUY_A2 where BUY_A2_100='" + budgetId.Replace("'", "''") + "'").ToString();

                // A budget with no details gives 0, so only the two header statements run.
                int count = Convert.ToInt32(countText);

                // Reassigned to BUY_A2's system-field values for the detail inserts.
                sessionField = SessionExt.GetSysFieldSQL("BUY_A2");
                // Statement i copies the (i+1)-th source detail in BUY_A2_10 order. It excludes
                // the first i ids with a TOP i subquery and takes TOP 1 of the rest, and for i = 0
                // the subquery excludes nothing. No column list is given, so the selected values
                // must follow BUY_A2's column order, and BUY_A2_100 is set to the new header id.
                for (int i = 0; i < count; i++)
                {
                    opeSqlList.Add("insert into BUY_A2 select top 1 '" + (maxCode + i) + "',BUY_A2_20,BUY_A2_30, " +
                        "BUY_A2_40,BUY_A2_50,BUY_A2_60,BUY_A2_70,BUY_A2_80,BUY_A2_90,'" + maxId_BUY_A1 + "',BUY_A2_110,BUY_A2_120,BUY_A2_130,BUY_A2_140,BUY_A2_150,BUY_A2_160, " +
                        "BUY_A2_170, BUY_A2_180, BUY_A2_190, BUY_A2_200, BUY_A2_210, BUY_A2_220," + sessionField[1] 
                        + " from BUY_A2 where BUY_A2_10 not in " 
                        + "(select top " + i + " BUY_A2_10 from BUY_A2 where BUY_A2_100='" + budgetId.Replace("'", "''") + "' order by BUY_A2_10) and BUY_A2_100='" + budgetId.Replace("'", "''") + "' order by BUY_A2_10 ");
                }
                // The status update, header insert and detail inserts go in one call. Success is
                // any positive result, and resultNum is "1" rather than the new id.
                int resultCode = DataAccessor.ExecuteNonQuery(opeSqlList);
                if (resultCode > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "复制成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "复制失败！";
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
        /// 更新资产预算状态
        /// </summary>
        /// <param name="budgetId">预算Id</param>
        /// <param name="workFlowId">业务流Id</param>
        /// <returns>操作结果</returns>
        public MsResult UpdateAuditStatus(string budgetId, string workFlowId)
        {
            MsResult msResult = new MsResult();
            //定义操作队列
            List<string> opeSqlList = new List<string>();
            StringBuilder stbSql = new StringBuilder();
            // Both ids are required; if either is empty, -999 is returned before any SQL is built.
            if (string.IsNullOrEmpty(budgetId) || string.IsNullOrEmpty(workFlowId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            try
            {
                // The workflow id and status '086004' are written in one statement, so this row
                // never has one changed without the other.
                stbSql.Append("UPDATE BUY_A1 SET BUY_A1_100 = '" + workFlowId.Replace("'", "''") + "',BUY_A1_50='086004'  WHERE BUY_A1_10='" + budgetId.Replace("'", "''") + "'");
                opeSqlList.Add(stbSql.ToString());
                stbSql.Clear();
                //操作数据库
                int resultCode = DataAccessor.ExecuteNonQuery(opeSqlList);
                if (resultCode > 0)
                {
                    // Success returns the budget id, as UpdateBudgetInfo does.
                    msResult.resultNum = budgetId;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        #region 预算明细

        /// <summary>
        /// 根据预算Id获取资产预算项目明细表列表信息
        /// </summary>
        /// <param name="msQuery">查询条件对象</param>
        /// <returns>预算明细列表</returns>
        public List<MsBudgetDetail> GetBudgetDetailInfoList(MsQuery msQuery)
        {
            // The empty catch at the end swallows errors, so callers get the rows read so far.
            List<MsBudgetDetail> budgetDetailList = new List<MsBudgetDetail>();
            try
            {
                string queryText = " 1=1 ";
                // msQuery itself is not null-checked; a null query throws into the catch and
                // yields an empty list. An empty queryText returns every detail row.
                if (!string.IsNullOrEmpty(msQuery.queryText))
                {
                    // Three placeholders map to detail columns: $$budgetId$$ to BUY_A2_100,
                    // $$AssetType$$ to BUY_A2_90 and $$budgetDt$$ to BUY_A2_80. The rest of
                    // queryText is used as written.
                    string advQuery = msQuery.queryText;
                    advQuery = advQuery.Replace("$$budgetId$$", "BUY_A2_100");
                    advQuery = advQuery.Replace("$$AssetType$$", "BUY_A2_90");
                    advQuery = advQuery.Replace("$$budgetDt$$", "BUY_A2_80");
                    queryText += " AND " + advQuery;
                }

                // Joins the parent header for its name and status, and BAS_A1 (alias C) on
                // BUY_A2_30 for the item name. The left joins keep details whose parent or item
                // row is missing.
                string sqlText = " SELECT BUY_A1_30,BUY_A1_50,BUY_A2_10, BUY_A2_20, BUY_A2_30, BUY_A2_40, BUY_A2_50, BUY_A2_60,  BUY_A2_70, BUY_A2_80, BUY_A2_90, BUY_A2_100, BUY_A2_110, BUY_A2_120, BUY_A2_130,  BUY_A2_140, BUY_A2_150, BUY_A2_160, BUY_A2_170, BUY_A2_180, BUY_A2_190, BUY_A2_200,  BUY_A2_210, BUY_A2_220,C.BAS_A1_40 AS bdname from BUY_A2  LEFT JOIN BUY_A1 on BUY_A2.BUY_A2_100=BUY_A1.BUY_A1_10  LEFT JOIN BAS_A1 C ON C.BAS_A1_30=BUY_A2.BUY_A2_30  WHERE " + queryText;

                MsBudgetDetail msBudgetDetail = null;
                //执行查询语句
                using (System.Data.IDataReader dr = DataAccessor.ExecuteReader(sqlText))
                {
                    //查询出结果
                    SysDictionary.DictionaryBLL dicBLL = new SysDictionary.DictionaryBLL();
                    while (dr.Read())
                    {
                        msBudgetDetail = new MsBudgetDetail();
                        msBudgetDetail.bdId = dr["BUY_A2_10"].ToString();
                        msBudgetDetail.bdCode = dr["BUY_A2_20"].ToString();
                        msBudgetDetail.bdBudgetCode = dr["BUY_A2_30"].ToString();
                        msBudgetDetail.bdBudgetCodeName = dr["bdname"].ToString();
                        msBudgetDetail.bdDept = dr["BUY_A2_40"].ToString();
                        msBudgetDetail.EquipmentName = dr["BUY_A2_50"].ToString();
                        msBudgetDetail.bdMoney = dr["BUY_A2_60"].ToString();
                        msBudgetDetail.bdCount = dr["BUY_A2_70"].ToString();
                        // Read in full here and cut to its first seven characters after the
                        // asset-type lookup, so a year-dash-month-dash-day text keeps only
                        // year-dash-month. A non-empty value shorter than seven characters throws
                        // into the outer catch and ends the list at that row.
                        msBudgetDetail.bdDate = dr["BUY_A2_80"].ToString();
                        msBudgetDetail.bdAssetType = dr["BUY_A2_90"].ToString();
                        msBudgetDetail.bdBudgetId = dr["BUY_A2_100"].ToString();
                        msBudgetDetail.bdBudgetIdName = dr["BUY_A1_30"].ToString();
                        msBudgetDetail.bdRemark = dr["BUY_A2_110"].ToString();
                        msBudgetDetail.memo1 = dr["BUY_A2_120"].ToString();
                        msBudgetDetail.memo2 = dr["BUY_A2_130"].ToString();
                        msBudgetDetail.memo3 = dr["BUY_A2_140"].ToString();
                        msBudgetDetail.memo4 = dr["BUY_A2_150"].ToString();
                        msBudgetDetail.memo5 = dr["BUY_A2_160"].ToString();
                        msBudgetDetail.memo6 = dr["BUY_A2_170"].ToString();
                        msBudgetDetail.typeCode1 = dr["BUY_A2_180"].ToString();
                        msBudgetDetail.typeCode2 = dr["BUY_A2_190"].ToString();
                        msBudgetDetail.typeCode3 = dr["BUY_A2_200"].ToString();
                        msBudgetDetail.typeCode4 = dr["BUY_A2_210"].ToString();
                        msBudgetDetail.typeCode5 = dr["BUY_A2_220"].ToString();
                        // baseMeno1 carries the parent budget's status code, read from BUY_A1_50
                        // through the join.
                        msBudgetDetail.baseMeno1 = dr["BUY_A1_50"].ToString();
                        // The department display name is resolved from the id stored in BUY_A2_40.
                        msBudgetDetail.bdDeptName= SysCommonInterface.GetNameStrByIdStr(msBudgetDetail.bdDept, NameType.DEPT, "");
                        // A failed asset-type lookup leaves an empty name instead of dropping the
                        // row.
                        try
                        {
                            msBudgetDetail.bdAssetTypeName = string.IsNullOrEmpty(msBudgetDetail.bdAssetType) ? "" : new AstTypeSQL().GetAstTypeObject(msBudgetDetail.bdAssetType, false).chineseName;
                        }
                        catch
                        {
                            msBudgetDetail.bdAssetTypeName = string.Empty;
                        }
                        //预算时间只保留年月
                        msBudgetDetail.bdDate = string.IsNullOrEmpty(msBudgetDetail.bdDate) ? "" : msBudgetDetail.bdDate.Trim().Substring(0, 7);
                        budgetDetailList.Add(msBudgetDetail);
                        msBudgetDetail = null;
                    }
                }
            }
            catch
            {
            }
            return budgetDetailList;
        }


        /// <summary>
        /// 获取资产预算项目明细表详细信息
        /// </summary>
        /// <param name="msQuery">查询条件对象</param>
        /// <returns>预算明细对象</returns>
        public MsBudgetDetail GetBudgetDetailInfo(MsQuery msQuery)
        {
            // Only $$budgetDetailId$$ is rewritten, to BUY_A2_10; with no queryText, the first
            // detail row read is returned.
            string where = " 1=1 ";
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string advQuery = msQuery.queryText;
                //系统内置条件替换
                advQuery = advQuery.Replace("$$budgetDetailId$$", "BUY_A2_10");
                where += " AND " + advQuery;
            }//手录语句替换结束

            // Uses the same joins as the list query, but the item name is aliased xiangmuName and
            // the parent name budgetName, and the date is kept in full.
            string sqlText = " SELECT BUY_A1_30 AS budgetName,BUY_A2_10, BUY_A2_20, BUY_A2_30, BUY_A2_40, BUY_A2_50, BUY_A2_60,  BUY_A2_70, BUY_A2_80, BUY_A2_90, BUY_A2_100, BUY_A2_110, BUY_A2_120, BUY_A2_130,  BUY_A2_140, BUY_A2_150, BUY_A2_160, BUY_A2_170, BUY_A2_180, BUY_A2_190, BUY_A2_200,   BUY_A2_210, BUY_A2_220,C.BAS_A1_40 AS xiangmuName from BUY_A2  LEFT JOIN BUY_A1 on BUY_A2.BUY_A2_100=BUY_A1.BUY_A1_10  LEFT JOIN BAS_A1 C ON C.BAS_A1_30=BUY_A2_30  WHERE " + where;

            // Null when nothing matches or when any error occurs.
            MsBudgetDetail msBudgetDetail = null;
            //具体语句查询
            try
            {
                using (System.Data.IDataReader dr = DataAccessor.ExecuteReader(sqlText))
                {
                    //查询出结果
                    
                    if (dr.Read())
                    {
                        msBudgetDetail = new MsBudgetDetail();
                        msBudgetDetail.bdId = dr["BUY_A2_10"].ToString();
                        msBudgetDetail.bdCode = dr["BUY_A2_20"].ToString();
                        msBudgetDetail.bdBudgetCode = dr["BUY_A2_30"].ToString();
                        msBudgetDetail.bdBudgetCodeName=dr["xiangmuName"].ToString();
                        msBudgetDetail.bdDept = dr["BUY_A2_40"].ToString();
                        msBudgetDetail.EquipmentName = dr["BUY_A2_50"].ToString();
                        msBudgetDetail.bdMoney = dr["BUY_A2_60"].ToString();
                        msBudgetDetail.bdCount = dr["BUY_A2_70"].ToString();
                        msBudgetDetail.bdDate = dr["BUY_A2_80"].ToString();
                        msBudgetDetail.bdAssetType = dr["BUY_A2_90"].ToString();
                        msBudgetDetail.bdBudgetId = dr["BUY_A2_100"].ToString();
                        msBudgetDetail.bdBudgetIdName = dr["budgetName"].ToString();
                        msBudgetDetail.bdRemark = dr["BUY_A2_110"].ToString();
                        msBudgetDetail.memo1 = dr["BUY_A2_120"].ToString();
                        msBudgetDetail.memo2 = dr["BUY_A2_130"].ToString();
                        msBudgetDetail.memo3 = dr["BUY_A2_140"].ToString();
                        msBudgetDetail.memo4 = dr["BUY_A2_150"].ToString();
                        msBudgetDetail.memo5 = dr["BUY_A2_160"].ToString();
                        msBudgetDetail.memo6 = dr["BUY_A2_170"].ToString();
                        msBudgetDetail.typeCode1 = dr["BUY_A2_180"].ToString();
                        msBudgetDetail.typeCode2 = dr["BUY_A2_190"].ToString();
                        msBudgetDetail.typeCode3 = dr["BUY_A2_200"].ToString();
                        msBudgetDetail.typeCode4 = dr["BUY_A2_210"].ToString();
                        msBudgetDetail.typeCode5 = dr["BUY_A2_220"].ToString();
                        msBudgetDetail.bdDeptName = SysCommonInterface.GetNameStrByIdStr(msBudgetDetail.bdDept, NameType.DEPT, "");
                        DictionaryBLL dicBLL = new DictionaryBLL();
                        try
                        {
                            // As in the list, a failed asset-type lookup gives an empty name.
                            msBudgetDetail.bdAssetTypeName = string.IsNullOrEmpty(msBudgetDetail.bdAssetType) ? "" : new AstTypeSQL().GetAstTypeObject(msBudgetDetail.bdAssetType, false).chineseName;
                        }
                        catch
                        {
                            msBudgetDetail.bdAssetTypeName = string.Empty;
                        }

                    }
                }
            }
            catch
            { 
            }
            return msBudgetDetail;
        }



        /// <summary>
        /// 保存预算明细项目
        /// </summary>
        /// <param name="msBudgetDetail">预算明细项目对象</param>
        /// <returns>操作结果</returns>
        public MsResult SaveBudgetDetailInfo(MsBudgetDetail msBudgetDetail)
        {
            //定义返回对象
            MsResult msResult = new MsResult();
            // msBudgetDetail is dereferenced here, so it must be non-null. A null or empty bdId
            // means insert; anything else means update.
            string bPrjId = msBudgetDetail.bdId;
            //Id为空时添加操作
            if (string.IsNullOrEmpty(bPrjId))
            {
                msResult = this.AddNewBudgetDetailInfo(msBudgetDetail);
            }
            else//反之
            {
                msResult = this.UpdateBudgetDetailInfo(msBudgetDetail);
            }

            return msResult;
        }


        /// <summary>
        /// 添加新的预算明细项目
        /// </summary>
        /// <param name="msBudgetDetail">预算明细项目对象</param>
        /// <returns>操作结果</returns>
        public MsResult AddNewBudgetDetailInfo(MsBudgetDetail msBudgetDetail)
        {
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            //定义返回对象
            MsResult msResult = new MsResult();

            // Unlike AddNewBudgetInfo, the SQL is built inside the try, so a null text member ends
            // as a -990 result carrying the exception message.
            try
            {
                //msBudgetDetail为空时，返回错误的结果
                if (null == msBudgetDetail)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                //定义变量
                int maxId = 0;
                string nowTime = DateLib.GetSysCurDateTime(FormatType.second);

                //定义操作队列
                List<string> opeSqlList = new List<string>();
                StringBuilder stbSql = new StringBuilder();
                // Element 0 adds BUY_A2's system columns to the end of the column list, and
                // element 1 adds their values to the end of the values list.
                string[] sessionField = SessionExt.GetSysFieldSQL("BUY_A2");
                //拼写添加语句
                stbSql.Append(" INSERT INTO BUY_A2(BUY_A2_10,BUY_A2_20,BUY_A2_30,BUY_A2_40,BUY_A2_50,BUY_A2_60,BUY_A2_70,");
                stbSql.Append(" BUY_A2_80,BUY_A2_90,BUY_A2_100,BUY_A2_110,BUY_A2_120,BUY_A2_130,BUY_A2_140,BUY_A2_150,");
                stbSql.Append(" BUY_A2_160,BUY_A2_170,BUY_A2_180,BUY_A2_190,BUY_A2_200,BUY_A2_210,BUY_A2_220,");
                stbSql.Append(sessionField[0]);
                stbSql.Append(" )");
                stbSql.Append(" VALUES (  ");
                //获取当前的最大的Max值
                maxId = DataUtils.GetMaxId("BUY_A2", "BUY_A2_10");
                // The GetMaxId value becomes both the new row's key and the returned resultNum.
                stbSql.Append("'").Append(maxId.ToString()).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.bdCode.Replace("'","''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.bdBudgetCode.Replace("'", "''")).Append("',");
                // Department, asset type and parent budget id may be null and are stored as empty
                // strings; the other text members must be non-null.
                stbSql.Append("'").Append((msBudgetDetail.bdDept ?? "").Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.EquipmentName.Replace("'", "''")).Append("',");
                // Money and count become SQL NULL only for an exact empty string. Any other text,
                // even spaces, is quoted and left for the database to convert.
                stbSql.Append(msBudgetDetail.bdMoney == "" ? "null" : "'" + msBudgetDetail.bdMoney.Replace("'", "''") + "'").Append(",");
                stbSql.Append(msBudgetDetail.bdCount == "" ? "null" : "'" + msBudgetDetail.bdCount.Replace("'", "''") + "'").Append(",");
                // The date is stored as given; GetBudgetDetailInfoList later cuts it to seven
                // characters.
                stbSql.Append("'").Append(msBudgetDetail.bdDate.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append((msBudgetDetail.bdAssetType ?? "").Replace("'", "''")).Append("',");
                // BUY_A2_100 is the link to BUY_A1_10 that the header list count, the deletes and
                // CopyBudget all follow.
                stbSql.Append("'").Append((msBudgetDetail.bdBudgetId ?? "").Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.bdRemark.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.memo1.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.memo2.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.memo3.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.memo4.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.memo5.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.memo6.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.typeCode1.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.typeCode2.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.typeCode3.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.typeCode4.Replace("'", "''")).Append("',");
                stbSql.Append("'").Append(msBudgetDetail.typeCode5.Replace("'", "''")).Append("',");
                stbSql.Append(sessionField[1]).Append(")");
                //添加到队列中
                opeSqlList.Add(stbSql.ToString());
                stbSql.Remove(0, stbSql.ToString().Length);

                //操作数据库
                int result_code = DataAccessor.ExecuteNonQuery(opeSqlList);
                //小于0为不正常结果
                if (result_code > 0)
                {
                    // Success returns the new key as text.
                    msResult.resultNum = maxId.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }

                msBudgetDetail = null;
                stbSql = null;
                opeSqlList = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 更新预算明细项目
        /// </summary>
        /// <param name="msBudgetDetail">预算明细项目对象</param>
        /// <returns>操作结果</returns>
        public MsResult UpdateBudgetDetailInfo(MsBudgetDetail msBudgetDetail)
        {
            //定义返回对象
            MsResult msResult = new MsResult();

            try
            {
                //msBudgetDetail为空时，返回错误的结果
                if (null == msBudgetDetail)
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                // A null bdId becomes an empty string in the WHERE clause below.
                string bPrjId = msBudgetDetail.bdId;
                //定义操作队列
                List<string> opeSqlList = new List<string>();
                StringBuilder stbSql = new StringBuilder();
                //拼写更新语句
                stbSql.Append("UPDATE BUY_A2 SET ");
                // BUY_A2_20 (bdCode) is not in the SET list, so this method never changes the code
                // stored at insert.
                stbSql.Append(" BUY_A2_30='").Append(msBudgetDetail.bdBudgetCode.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_40='").Append((msBudgetDetail.bdDept ?? "").Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_50='").Append(msBudgetDetail.EquipmentName.Replace("'", "''")).Append("',");
                // Money and count follow the same empty-to-NULL rule as the insert.
                stbSql.Append(" BUY_A2_60=").Append(msBudgetDetail.bdMoney == "" ? "null" : "'" + msBudgetDetail.bdMoney.Replace("'", "''") + "'").Append(",");
                stbSql.Append(" BUY_A2_70=").Append(msBudgetDetail.bdCount == "" ? "null" : "'" + msBudgetDetail.bdCount.Replace("'", "''") + "'").Append(",");
                stbSql.Append(" BUY_A2_80='").Append(msBudgetDetail.bdDate.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_90='").Append((msBudgetDetail.bdAssetType ?? "").Replace("'", "''")).Append("',");
                // Unlike the insert, bdBudgetId is not null-coalesced here, so a null parent id
                // throws and returns -990. A different value moves the detail to another budget.
                stbSql.Append(" BUY_A2_100='").Append(msBudgetDetail.bdBudgetId.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_110='").Append(msBudgetDetail.bdRemark.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_120='").Append(msBudgetDetail.memo1.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_130='").Append(msBudgetDetail.memo2.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_140='").Append(msBudgetDetail.memo3.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_150='").Append(msBudgetDetail.memo4.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_160='").Append(msBudgetDetail.memo5.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_170='").Append(msBudgetDetail.memo6.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_180='").Append(msBudgetDetail.typeCode1.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_190='").Append(msBudgetDetail.typeCode2.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_200='").Append(msBudgetDetail.typeCode3.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_210='").Append(msBudgetDetail.typeCode4.Replace("'", "''")).Append("',");
                stbSql.Append(" BUY_A2_220='").Append(msBudgetDetail.typeCode5.Replace("'", "''")).Append("' ");
                stbSql.Append("WHERE BUY_A2_10='").Append((bPrjId ?? "").Replace("'", "''")).Append("'");

                opeSqlList.Add(stbSql.ToString());
                stbSql.Remove(0, stbSql.ToString().Length);

                //操作数据库
                int result_code = DataAccessor.ExecuteNonQuery(opeSqlList);
                //小于0为不正常结果
                if (result_code > 0)
                {
                    // Success returns the caller's detail id.
                    msResult.resultNum = bPrjId;
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
                stbSql = null;
                opeSqlList = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }


            return msResult;
        }
        /// <summary>
        /// 删除预算明细
        /// </summary>
        /// <param name="budgetDetailId">预算明细Id</param>
        /// <returns>操作结果</returns>
        public MsResult DeleteBudgetDetail(string budgetDetailId)
        {
            //定义返回对象
            MsResult msResult = new MsResult();
            // budgetDetailId may hold several comma-separated ids, and ToQuotedIdList turns them
            // into one IN list; for example, "3, 5" deletes the rows with BUY_A2_10 '3' and '5'.
            try
            {
                //预算明细为空时，返回错误的结果
                if (string.IsNullOrEmpty(budgetDetailId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }

                //定义操作队列
                List<string> opeSqlList = new List<string>();

                //拼写删除语句
                string delSql = "delete BUY_A2 where BUY_A2_10 in (" + ToQuotedIdList(budgetDetailId) + ") ";
                //操作数据库
                int resultCode = DataAccessor.ExecuteNonQuery(delSql);
                // Uses the single-statement ExecuteNonQuery; any positive count is success, even
                // when only some of the listed ids existed.
                if (resultCode > 0)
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
        #endregion
        #endregion

        /// <summary>
        /// Returns the deepest asset-type tier as text: the longest DIC_A4_20 length divided by 4
        /// with integer division. For example, a longest code of 12 characters gives "3", matching
        /// the four characters per tier that GetSumBudgetReportData slices.
        /// </summary>
        public string GetMaxAssetTypeLevel()
        {
            string rtStr = "";
            //通过sql语句进行查询  
            string sqlStr = "SELECT MAX(LEN(DIC_A4_20))/4 as MAXLEN FROM DIC_A4";
            rtStr = DataAccessor.ExecuteScalar(sqlStr).ToString();

          
            sqlStr = null;
           
            return rtStr;
        }


        /// <summary>
        /// Builds a per-tier comparison of budgeted and actual assets by category prefix and using
        /// department, stacking the tiers with UNION into one DataSet. queryText must be
        /// "&lt;tiers&gt;$&lt;year&gt;": the first number sets how many prefix lengths are
        /// produced, and the second is matched against the year of ASM_A1_290 and the first four
        /// characters of BUY_A2_80.
        /// </summary>
        public DataSet GetBudgetReportData(MsQuery msQuery)
        {
            SysRightInterface rightInterface = new SysRightInterface();
            string[] strArr = null;
            // queryText is required, because strArr is indexed below without a null check and a
            // missing value throws to the caller.
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                strArr = msQuery.queryText.Split('$');
            }
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            // The returned text is inserted as a WHERE condition, except that "admin" is replaced
            // by 1=1.
            string SqlStr = rightInterface.SysMenuDataRight(user, msQuery.menuId, "1");

            // Both '$' parts must parse as integers, or Convert throws to the caller.
            int stcCount = Convert.ToInt32(strArr[0].ToString().Trim());
            int dateCount = Convert.ToInt32(strArr[1].ToString().Trim());

            // All tier blocks sit inside one derived table, t2, so a single ORDER BY applies to
            // the whole union.
            StringBuilder builder = new StringBuilder("select * from ( ");
            // Tier i uses a category-code prefix of j = 2i characters, so a tier count of 3 yields
            // blocks for prefixes of 2, 4 and 6 characters.
            for (int i = 1; i <= stcCount; i++)
            {
                int j = i * 2;
                // The inner query full-outer-joins budget details with that year's ASM_A1 rows on
                // asset type and department. It groups by the type and department taken from
                // whichever side is present and sums budgeted count and money, actual count, and
                // count times ASM_A1_270. The outer level regroups those sums by code prefix and
                // department name.
                builder.Append("select substring(资产分类编号,1," + j + ") as 分类编号截取,")
                        .Append("(select DIC_A4_40 from DIC_A4 where DIC_A4_30=substring(资产分类编号,1," + j + ")) as 资产分类名称,")
                        .Append("使用部门名称,sum(预算数量) as 预计数量,sum(预算金额) as 预计金额,sum(实际数量) as 实际数量,sum(实际金额) as 实际金额 ")
                        .Append(" from ")
                        .Append(" ( ")
                        .Append("select (select DIC_A4_30 from DIC_A4 where DIC_A4_10=isnull(b.BUY_A2_90,a.ASM_A1_80)) as 资产分类编号,")
                        .Append("(select DIC_A4_40 from DIC_A4 where DIC_A4_10=isnull(b.BUY_A2_90,a.ASM_A1_80)) as 资产分类名称,")
                        .Append("isnull(b.BUY_A2_90,a.ASM_A1_80) as 资产分类ID,")
                        .Append("(select SYS_A2_20 from SYS_A2 where SYS_A2_10=isnull(BUY_A2_40,a.ASM_A1_100)) as 使用部门名称,")
                        .Append("isnull(BUY_A2_40,a.ASM_A1_100) as 使用部门编号,")
                        .Append("sum(BUY_A2_70) as 预算数量,")
                        .Append("sum(BUY_A2_60) as 预算金额,")
                        .Append("sum(a.ASM_A1_90) as 实际数量,")
                        .Append("sum(a.ASM_A1_90*a.ASM_A1_270)  as 实际金额 ")
                        .Append(" from BUY_A2 b ")
                      .Append(" full outer join ")
                      .Append(" (select * from ")
                      .Append(" ASM_A1 where DATEPART(Year,ASM_A1_290)=" + dateCount  + ") as a ")
                      .Append(" on b.BUY_A2_90=a.ASM_A1_80 and b.BUY_A2_40=a.ASM_A1_100 and a.ASM_A1_70=0 and substring(b.BUY_A2_80,1,4)=" + dateCount)
                        .Append(" where 1=1 ")
                        .Append(" and ")
                        .Append(SqlStr == "admin" ? "1=1" : SqlStr).Append(" ")
                        .Append(" group by isnull(b.BUY_A2_90,a.ASM_A1_80),isnull(b.BUY_A2_40,a.ASM_A1_100) ")
                        .Append(" ) as t1 ")
                        .Append(" group by substring(资产分类编号,1," + j + "),使用部门名称 ");
                // UNION rather than UNION ALL, so identical rows from different tiers collapse
                // into one; the last block is followed by nothing.
                if (i != stcCount) { builder.Append(" union "); }

            }

            // Rows are ordered by the first four characters of the prefix, then by those
            // characters joined to the department name, then by the full prefix.
            builder.Append(" ) as t2 order by substring(分类编号截取,1,4),substring(分类编号截取,1,4)+使用部门名称,分类编号截取 ");
            //利用SQL语句返回数据集
            DataSet budgetReport = DataAccessor.ExecuteDataSet(builder.ToString());

            user = null;
            return budgetReport;
        }

        /// <summary>
        /// Appends an HTML table that Excel can open to the caller's builder: a fixed header row,
        /// then one row per row of the first DataTable, using the column aliases from
        /// GetBudgetReportData. It adds closing body and html tags but no opening html tag, and it
        /// never clears sb.
        /// </summary>
        public void OutBudgetReportExcel(ref StringBuilder sb, DataSet dSet)
        {
            #region 拼装header

            //Excel首行
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");

            //列标题
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产分类层级号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产分类</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>使用部门</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预计数量</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预计金额</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>实际数量</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>实际金额</td>");

            sb.Append("</tr>\n");
            #endregion
            // With no tables, only the header row is appended and the closing tags are skipped.
            if (dSet.Tables.Count > 0)
            {
                DataTable dTable = dSet.Tables[0];
                int rowCount = dTable.Rows.Count;
                DataRow dRow;
                for (int r = 0; r < rowCount; r++)
                {
                    dRow = dTable.Rows[r];
                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    // Each value is written with ToString, so a DBNull becomes an empty cell.
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["分类编号截取"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["资产分类名称"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["使用部门名称"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["预计数量"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["预计金额"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["实际数量"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["实际金额"].ToString() + "</td>");
                    sb.Append("</tr>\n");

                }
                #region 关闭表格
                sb.Append("</table>");
                sb.Append("</body>");
                sb.Append("</html>\n");
                #endregion
            }
        }

        /// <summary>
        /// For each category tier, collects actual quantity and money from ASM_A1 (M) and budgeted
        /// amounts from BUY_A2 (N), full-outer-joins the two on the tier prefix, and stacks the
        /// tiers with UNION. queryText uses the same "&lt;tiers&gt;$&lt;year&gt;" form as
        /// GetBudgetReportData.
        /// </summary>
        public DataSet GetSumBudgetReportData(MsQuery msQuery)
        {
            SysRightInterface rightInterface = new SysRightInterface();
            string[] strArr = null;
            // As in GetBudgetReportData, msQuery and its queryText are required; a missing one
            // throws when menuId or strArr is read.
            if (null != msQuery && !string.IsNullOrEmpty(msQuery.queryText))
            {
                strArr = msQuery.queryText.Split('$');
            }
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string SqlStr = rightInterface.SysMenuDataRight(user, msQuery.menuId, "1");
            // Both parts must parse as integers, or Convert throws to the caller.
            int stcCount = Convert.ToInt32(strArr[0].ToString().Trim());
            int dateCount = Convert.ToInt32(strArr[1].ToString().Trim());
            StringBuilder builder = new StringBuilder("select * from ( ");
            for (int i = 1; i <= stcCount; i++)
            {
                // For tier i, j = 2i characters of DIC_A4_30 form categoryCode and k = 4i
                // characters of DIC_A4_20 form categoryTier; for example, i = 2 gives 4 and 8.
                int j = i * 2;
                int k = i * 4;
                // M and N are joined only on categoryTier. isnull takes code, name and tier from
                // whichever side has the row, and the measures from the missing side stay NULL.
                // Only M is filtered by year, asm_a1_70 = 0 and the data-right condition, while N
                // filters only on dic_a4_110.
                builder.Append(" select isnull(M.categoryCode,N.categoryCode) as categoryCode ,isnull(M.categoryName,N.categoryName) as categoryName,M.realQuantity,M.realMoney,N.buyMoney,N.buyQuantity,isnull(M.categoryTier,N.categoryTier) as categoryTier  from(")
                .Append(" select B.categoryCode as categoryCode,B.categoryTier AS categoryTier, B.categoryName as categoryName,sum(B.realQuantity) as realQuantity,sum(B.realMoney) as realMoney from(select (select dic_a4_40 from dic_a4 ")
                .Append(" where dic_a4_20=(SUBSTRING(a.DIC_A4_20,1," + k + "))) as categoryName,A.dic_a4_20,SUBSTRING(a.DIC_A4_20,1," + k + ")as ")
                .Append(" categoryTier,SUBSTRING(DIC_A4_30,1," + j + ") as categoryCode,A.asm_a1_90 as realQuantity,(A.ASM_A1_90*A.ASM_A1_270) as realMoney from")
                .Append(" (select * from asm_a1  left join dic_a4 ")
                .Append(" on dic_a4.dic_a4_10=asm_a1.asm_a1_80 where asm_a1.asm_a1_70=0 and dic_a4.dic_a4_110='0' and DATEPART(Year,asm_a1.ASM_A1_290)=" + dateCount + " ")
                .Append(" and 1=1 " + (SqlStr == "admin" ? "" : " and " + SqlStr) + " ")
                .Append(" )as a where a.dic_a4_20 like(SUBSTRING(a.DIC_A4_20,1," + k + "))+'%'")
                .Append(" ) as B group by B.categoryCode, B.categoryName,b.categoryTier")
                .Append(" ) M")
                .Append(" full outer join")
                .Append(" (select B.categoryName as categoryName ,B.categoryCode as categoryCode,b.categoryTier AS categoryTier,sum(b.buyMoney) as buyMoney,sum(b.buyQuantity) as buyQuantity from(")
                .Append(" select (select dic_a4_40 from dic_a4 where dic_a4_20=(SUBSTRING(a.DIC_A4_20,1," + k + "))) as categoryName,SUBSTRING(DIC_A4_30,1," + j + ") as categoryCode,buy_a2_60")
                .Append(" as buyQuantity,buy_a2_50 buyMoney ,SUBSTRING(a.DIC_A4_20,1," + k + ") AS categoryTier")
                .Append(" from(select * from buy_a2 left join dic_a4 on dic_a4_10=buy_a2_90 ")
                .Append(" where dic_a4_110=0 )as a where A.DIC_A4_110='0' AND a.dic_a4_20 like(SUBSTRING(a.DIC_A4_20,1," + k + "))+'%'")
                .Append(" ) as B group by B.categoryName,b.categoryTier,b.categoryCode")
                .Append(" ) N  ")
                .Append(" on M.categoryTier=N.categoryTier ");

                // UNION between tier blocks, so identical rows collapse into one; the last block
                // is followed by nothing.
                if (i != stcCount)
                {
                    builder.Append(" union ");
                }
            }                                                                                                                 
            // Sorting by categoryTier as text places each longer prefix right after the shorter
            // prefix it begins with.
            builder.Append(" ) as t2 order by categoryTier");
            //利用SQL语句返回数据集
            DataSet budgetReport = DataAccessor.ExecuteDataSet(builder.ToString());

            user = null;
            return budgetReport;
        }

        /// <summary>
        /// Produces the same HTML-table output as OutBudgetReportExcel for GetSumBudgetReportData's
        /// columns. The budgeted header columns are filled from buyQuantity and buyMoney, and the
        /// actual ones from realQuantity and realMoney.
        /// </summary>
        public void OutSumBudgetReportExcel(ref StringBuilder sb, DataSet dSet)
        {
            #region 拼装header

            //Excel首行
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");

            //列标题
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产分类编号</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>资产分类</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预计数量</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预计金额</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>实际数量</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>实际金额</td>");

            sb.Append("</tr>\n");
            #endregion
            // Again, the closing tags are written only when the DataSet has at least one table.
            if (dSet.Tables.Count > 0)
            {
                DataTable dTable = dSet.Tables[0];
                int rowCount = dTable.Rows.Count;
                DataRow dRow;
                for (int r = 0; r < rowCount; r++)
                {
                    dRow = dTable.Rows[r];
                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["categoryCode"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["categoryName"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buyQuantity"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buyMoney"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["realQuantity"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["realMoney"].ToString() + "</td>");
                    sb.Append("</tr>\n");

                }
                #region 关闭表格
                sb.Append("</table>");
                sb.Append("</body>");
                sb.Append("</html>\n");
                #endregion
            }

        }

        /// <summary>
        /// Collects the ids of users in the given department and all its sub-departments into one
        /// comma-separated string; for example, users 11 and 12 give "11,12". Returns an empty
        /// string when no department is found.
        /// </summary>
        private string getAllSubUserByDeptId(string deptId)
        {
            //定义返回的参数
            string userIds = string.Empty;
            //定义过程变量
            string deptIds = string.Empty;
            List<MsDept> deptList = new List<MsDept>();
            SysCommonInterface sysComInterface = new SysCommonInterface();
            deptList = sysComInterface.GetAllSubDeptInfoById(deptId);
            // A null department list leaves deptIds empty, so the user lookup is skipped.
            if (deptList != null)
            {
                foreach (MsDept dept in deptList)
                {
                    deptIds = deptIds + dept.deptId + ",";
                }
                // TrimEnd removes the trailing comma left by the loop.
                deptIds = deptIds.TrimEnd(',');
            }

            if (!string.IsNullOrEmpty(deptIds))
            {
                // All department ids are passed to GetUserInfoByTypeId as one comma-separated
                // string in a single call.
                List<MsUser> users = sysComInterface.GetUserInfoByTypeId(NameType.DEPT, deptIds);
                foreach (MsUser user in users)
                {
                    userIds = userIds + user.userId + ",";
                }
                userIds = userIds.TrimEnd(',');
            }
            return userIds;
        }

        /// <summary>
        /// 获取打印资产预算单的数据
        /// </summary>
        /// <param name="Id">预算明细Id串，以逗号分隔</param>
        /// <returns>预算明细数据集</returns>
        public DataSet GetBudgetDetailById(string Id)
        {
            string printId = string.Empty;
            DataSet printSet = new DataSet();
            // A null or empty id string becomes "0", so the query runs with IN ('0') and
            // ToQuotedIdList never receives null.
            if (string.IsNullOrEmpty(Id))
            {
                printId = "0";
            }
            else
            {
                printId = Id;
            }
            try
            {
                //拼写查询语句
                StringBuilder stbSql = new StringBuilder();
                // Joins each detail to its header, to the header's status and maker names, and to
                // the item, department and asset-type names. The aliases are the column names
                // OutBuggetsExcel reads.
                stbSql.Append(" select A.buy_a1_30 as buggetname,A.buy_a1_40 as buggetshow,B.bas_a1_40 as buggetstatus,A.buy_a1_60 as buggetstarttime,A.buy_a1_70 as buggetendtime,");
                stbSql.Append(" C.sys_a1_40 as buggetmakename,A.buy_a1_90 as maketime,buy_a2_30 ,D.bas_a1_40 as buggetcode,buy_a2_40,E.sys_a2_20 as bgtdeptname,");
                stbSql.Append(" buy_a2_50 as assetname,buy_a2_60 as buggetworth,buy_a2_70 as buggetcount,buy_a2_80 as buggettime,F.dic_a4_40 as bugcategory from buy_a2 ");
                // The left joins keep a detail even when a related row is missing; its name
                // columns are then NULL.
                stbSql.Append(" left join buy_a1 A on A.buy_a1_10=buy_a2_100 ");
                stbSql.Append(" left join bas_a1 B on B.bas_a1_30=A.buy_a1_50");
                stbSql.Append(" left join sys_a1 C on C.sys_a1_10=A.buy_a1_80");
                stbSql.Append(" left join bas_a1 D on D.bas_a1_30=buy_a2_30");
                stbSql.Append(" left join sys_a2 E on E.sys_a2_10=buy_a2_40");
                stbSql.Append(" left join dic_a4 F on F.dic_a4_10=buy_a2_90");
                // Each id is quoted separately by ToQuotedIdList before being placed in the IN
                // list.
                stbSql.Append(" where buy_a2_10 in (").Append(ToQuotedIdList(printId)).Append(")");
                printSet = DataAccessor.ExecuteDataSet(stbSql.ToString());
                
            }
            catch
            {
            }
            // Any error leaves printSet as the empty DataSet created above, because the catch is
            // empty.
            return printSet;
        }

        /// <summary>
        /// Renders GetBudgetDetailById's rows as the same Excel-readable HTML table, with the
        /// header names in the same order as the cells below.
        /// </summary>
        public void OutBuggetsExcel(ref StringBuilder sb, DataSet dSet)
        {
            #region 拼装header
            //Excel首行
            sb.Append("<body link=blue vlink=purple>");
            sb.Append(" <table x:str border=0 cellpadding=0 cellspacing=0 width=780 style='border-collapse:collapse;table-layout:fixed;width:780pt'>\n");
            sb.Append("<tr height=19 style='height:14.25pt'>");
            //列标题
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预算名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预算说明</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预算状态</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预算开始时间</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预算结束时间</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>编制人</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>编制时间</td>");

            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预算项目</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>使用部门</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>设备名称</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预算金额</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>数量</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>预算时间</td>");
            sb.Append(" <td class=xl25 style='border: 0.5pt solid'>设备分类</td>");
            sb.Append("</tr>\n");
            #endregion
            // Each row repeats the header's fields beside one detail's fields, so a budget with
            // several selected details appears on several rows.
            if (dSet.Tables.Count > 0)
            {
                DataTable dTable = dSet.Tables[0];
                int rowCount = dTable.Rows.Count;
                DataRow dRow;
                for (int r = 0; r < rowCount; r++)
                {
                    dRow = dTable.Rows[r];
                    sb.Append("<tr height=19 style='height:14.25pt'>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggetname"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggetshow"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggetstatus"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggetstarttime"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggetendtime"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggetmakename"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["maketime"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggetcode"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["bgtdeptname"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["assetname"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggetworth"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggetcount"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["buggettime"].ToString() + "</td>");
                    sb.Append(" <td class=xl25 style='border: 0.5pt solid'>" + dRow["bugcategory"].ToString() + "</td>");
                    sb.Append("</tr>\n");

                }
                #region 关闭表格
                sb.Append("</table>");
                sb.Append("</body>");
                sb.Append("</html>\n");
                #endregion
            }
        }

        /// <summary>
        /// 将逗号分隔的Id串转为带引号的SQL列表
        /// </summary>
        /// <param name="ids">逗号分隔的Id串</param>
        /// <returns>可用于in语句的列表</returns>
        private static string ToQuotedIdList(string ids)
        {
            // Each comma-separated part is trimmed of spaces, then of surrounding single quotes;
            // any remaining quote is doubled and the part is wrapped in quotes, so " 4,'9' " gives
            // "'4','9'". Empty parts become '' entries, and ids must be non-null because Split is
            // called on it directly.
            List<string> quotedIds = new List<string>();
            foreach (string id in ids.Split(','))
            {
                quotedIds.Add("'" + id.Trim().Trim('\'').Replace("'", "''") + "'");
            }
            return string.Join(",", quotedIds);
        }
    }
}
