/*
 * Implements the data side of asset disposal slips: a header row in ASM_B5, one ASM_R5 row per
 * linked asset that keeps the asset's prior department and user, and status columns on ASM_A1 that
 * each step rewrites. Every method builds SQL text, runs it through DataAccessor, and maps the
 * rows into MsScrap, MsResult, DataTable or DataSet. Writes are collected into a list of
 * statements and handed to DataAccessor.ExecuteNonQuery in one call, and a positive returned count
 * is treated as success. Slips are inserted with workflow id '-1'; UpdateAuditStatus later stores
 * a workflow id and state, and ConfirmScrap or SetScrapComplete rewrite the linked assets' status
 * columns. GetRelationInfoByScrapIds supplies the asset links for deletion, editing and
 * completion. Caller values go through SqlText, SqlNumber or SqlIdList before being spliced in,
 * while query fragments with $$name$$ placeholders are mapped to column names and appended after
 * WHERE as given.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;
using System.Data;
using System.Globalization;
namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// 信息维护—处置管理—处置单 业务处理类
    /// 功能描述：处置单新增、维护等操作 
    /// </summary>
    public class ScrapASE : IScrap
    {
        #region 资产处置新增/修改操作
        /// <summary>
        /// 处置新增/修改操作
        /// </summary>
        /// <param name="msScrap">处置信息实体</param>
        /// <returns>处理结果</returns>
        public MsResult SaveScrapInfo(MsScrap msScrap, string operType)
        {
            // Public entry for both create and edit. An MsScrap with no scrapRecId is treated as
            // new and goes to saveScrapInfo together with operType; anything else goes to
            // updateScrapInfo, which does not receive operType. resultNum -999 marks missing input
            // here, while the private methods use -1 for a zero row count and -990 for a caught
            // exception.
            MsResult msResult = new MsResult();
            // A null entity is rejected before any database work, so the caller gets -999 and the
            // fixed message instead of an exception.
            if (null == msScrap)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // Routing key: a null or empty scrapRecId means insert. An entity read back through
            // GetScrapInfoObj carries its id, so saving it again updates the same row and does not
            // create a second slip.
            if (string.IsNullOrEmpty(msScrap.scrapRecId))
            {
                msResult = saveScrapInfo(msScrap, operType);
            }
            else
            {
                msResult = updateScrapInfo(msScrap);
            }
            return msResult;
        }

        /// <summary>
        /// 查询获取处置的信息列表
        /// </summary>
        /// <param name="msQuery">查询实体</param>
        /// <returns></returns>
        public List<MsScrap> GetScrapInfoList(MsQuery msQuery)
        {
            // Builds a list query over slip headers from a condition built by the caller.
            // msQuery.queryText is placed verbatim after WHERE, so the caller must supply a
            // non-empty, complete condition. A null msQuery throws here.
            string queryText = msQuery.queryText;
            #region 如果查询条件中含有待处理的字段，替换成对应的字段
            if (!string.IsNullOrEmpty(queryText))
            {
                // Placeholders let the caller write conditions against logical names. For example,
                // "$$scrapState$$='109003'" becomes "ASM_B5_130='109003'". Only these four tokens
                // are mapped; any other $$...$$ text reaches the database unchanged.
                // GetScrapInfoListSQL repeats the same mapping and must be kept in step with this
                // one.
                queryText = queryText.Replace("$$scrapUserId$$", "ASM_B5_50");
                queryText = queryText.Replace("$$scrapDt$$", "ASM_B5_40");
                queryText = queryText.Replace("$$scrapDeptIds$$", "ASM_B5_80");
                queryText = queryText.Replace("$$scrapState$$", "ASM_B5_130");
            }
            #endregion

            StringBuilder sbSql=new StringBuilder();
            // DISTINCT is needed because the joins to ASM_R5 and ASM_A1 yield one row per linked
            // asset. The asset columns are not in the select list, so without DISTINCT a slip with
            // three assets would appear three times. The ASM_A1 join (alias S) adds no selected
            // column and only lets queryText filter on asset fields.
            sbSql.Append(" SELECT distinct ASM_B5.* ,B.BAS_A1_40 AS scrapStateName,U.SYS_A1_40 AS scrapUserName,  ");
            sbSql.Append(" D.SYS_A2_20 AS scrapDeptName,E.SYS_A1_20 AS confirmUser,F.SYS_A1_20 AS updateUser ");
            // Each LEFT JOIN below closes one parenthesis opened here, so the seven '(' must match
            // the seven joins. Adding or removing a join means changing this count too.
            sbSql.Append(" FROM (((((((ASM_B5 ");
            sbSql.Append(" LEFT JOIN ASM_R5 ON ASM_B5.ASM_B5_10 = ASM_R5.ASM_R5_20) ");
            sbSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R5.ASM_R5_10 = S.ASM_A1_10) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON ASM_B5.ASM_B5_130=B.BAS_A1_30) ");
            // The user and department lookups are LEFT JOINs. A slip whose registrant, department,
            // confirmer (ASM_B5_220) or modifier (ASM_B5_290) has no match still appears, with an
            // empty name.
            sbSql.Append(" LEFT JOIN SYS_A1 U ON ASM_B5.ASM_B5_50=U.SYS_A1_10)");
            sbSql.Append(" LEFT JOIN SYS_A2 D ON ASM_B5.ASM_B5_80=D.SYS_A2_10)");
            sbSql.Append(" LEFT JOIN SYS_A1 E ON ASM_B5.ASM_B5_220=E.SYS_A1_10)");
            sbSql.Append(" LEFT JOIN SYS_A1 F ON ASM_B5.ASM_B5_290=F.SYS_A1_10)");
            sbSql.Append(" WHERE ");
            sbSql.Append(queryText);
            // Rows are ordered by the slip code ASM_B5_70, descending, not by the registration
            // date.
            sbSql.Append(" order by ASM_B5_70 desc");

            
            List<MsScrap> seachResult = new List<MsScrap>();
            // The using block disposes the reader even if a column lookup throws. Every column is
            // read with ToString(), so database nulls arrive as empty strings in the MsScrap
            // fields, never as null.
            using (IDataReader rs = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                while (rs.Read())
                {
                    MsScrap searchModel = new MsScrap();
                    searchModel.scrapRecId = rs["ASM_B5_10"].ToString();
                    searchModel.scrapReason = rs["ASM_B5_20"].ToString();
                    searchModel.scrapMemo = rs["ASM_B5_30"].ToString();
                    searchModel.scrapDt = rs["ASM_B5_40"].ToString();
                    searchModel.scrapUserId = rs["ASM_B5_50"].ToString();
                    searchModel.scrapUserName = rs["scrapUserName"].ToString();
                    searchModel.currWfmId = rs["ASM_B5_60"].ToString();
                    searchModel.scrapCode = rs["ASM_B5_70"].ToString();
                    searchModel.scrapDeptId = rs["ASM_B5_80"].ToString();
                    searchModel.scrapDeptName = rs["scrapDeptName"].ToString();
                    searchModel.applyFileName = rs["ASM_B5_90"].ToString();
                    searchModel.applyFileCode = rs["ASM_B5_100"].ToString();
                    searchModel.recordFileName = rs["ASM_B5_110"].ToString();
                    searchModel.scrapStatus = rs["ASM_B5_130"].ToString();
                    searchModel.scrapType = rs["ASM_B5_170"].ToString();
                    searchModel.scrapStatusName = rs["scrapStateName"].ToString();
                    // This list view fills only part of MsScrap: recordFileCode,
                    // string140-string200 and int230-int260 stay unset. Use GetScrapInfoObj or
                    // GetScrapObject when the full record is needed.
                    searchModel.string210 = rs["ASM_B5_210"].ToString();
                    // int220Name and modifyUserName come from SYS_A1_20 here, while
                    // GetScrapInfoObj and GetScrapObject read SYS_A1_40 under the same aliases.
                    // The two paths can therefore show different text for the same user.
                    searchModel.int220Name = rs["confirmUser"].ToString();
                    searchModel.modifyUserName = rs["updateUser"].ToString();
                    searchModel.modifyDate = rs["ASM_B5_300"].ToString();

                    seachResult.Add(searchModel);

                }

            }


            return seachResult;
        }

        /// <summary>
        /// 获取处置记录对象
        /// </summary>
        /// <param name="scrapRecID"></param>      
        /// <returns></returns>
        public MsScrap GetScrapInfoObj(string scrapRecID)
        {
            // Returns null for an empty id or when no header row matches; otherwise it returns a
            // filled MsScrap that includes the workflow fields. Single quotes in the id are
            // doubled so the value stays inside the quoted literal.
            MsScrap result = null;

            if (string.IsNullOrEmpty(scrapRecID))
                return result;
            #region SQL
            StringBuilder sbSql = new StringBuilder();
            // SELECT * plus aliased lookups returns the joined view and table columns alongside
            // ASM_B5's own. The aliases userName, deptName, state, confirmUser and updateUser are
            // what the mapping below reads. Unlike the list query, registrant and department names
            // come from V_USER and V_DEPT rather than SYS_A1 and SYS_A2.
            sbSql.Append("  SELECT *,B.USERNAME as userName,C.DEPTNAME as deptName, B1.BAS_A1_40 as state,E.SYS_A1_40 AS confirmUser,F.SYS_A1_40 AS updateUser FROM ASM_B5 A ");
            sbSql.Append("  LEFT JOIN V_USER B ON A.ASM_B5_50=B.USERID ");
            sbSql.Append("  LEFT JOIN V_DEPT C ON A.ASM_B5_80=C.DEPTID ");
            sbSql.Append("  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B5_130 ");
            sbSql.Append(" LEFT JOIN SYS_A1 E ON ASM_B5_220=E.SYS_A1_10");
            sbSql.Append(" LEFT JOIN SYS_A1 F ON ASM_B5_290=F.SYS_A1_10");
            sbSql.Append("  WHERE ASM_B5_10='").Append(scrapRecID.Replace("'", "''")).Append("'");
#endregion;
            using (IDataReader rs = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // The loop keeps only the last row read. ASM_B5_10 is the slip key used throughout
                // this class, so one row is expected. The workflow lookup below runs once per row
                // read.
                while (rs.Read())
                {
                    result = new MsScrap();
                    result.scrapRecId = rs["ASM_B5_10"].ToString();
                    result.scrapReason = rs["ASM_B5_20"].ToString();
                    result.scrapMemo = rs["ASM_B5_30"].ToString();
                    result.scrapDt = rs["ASM_B5_40"].ToString();
                    result.scrapUserId = rs["ASM_B5_50"].ToString();
                    result.scrapUserName = rs["userName"].ToString();
                    result.currWfmId = rs["ASM_B5_60"].ToString();
                    result.scrapCode = rs["ASM_B5_70"].ToString();
                    result.scrapDeptId = rs["ASM_B5_80"].ToString();
                    result.scrapDeptName=rs["deptName"].ToString();
                    result.applyFileName = rs["ASM_B5_90"].ToString();
                    result.applyFileCode = rs["ASM_B5_100"].ToString();
                    result.recordFileName = rs["ASM_B5_110"].ToString();
                    result.recordFileCode = rs["ASM_B5_120"].ToString();
                    result.scrapStatus = rs["ASM_B5_130"].ToString();
                    result.string140 = rs["ASM_B5_140"].ToString();
                    result.string150 = rs["ASM_B5_150"].ToString();
                    result.string160 = rs["ASM_B5_160"].ToString();
                    result.scrapType = rs["ASM_B5_170"].ToString();
                    result.string180 = rs["ASM_B5_180"].ToString();
                    result.string190 = rs["ASM_B5_190"].ToString();
                    result.string200 = rs["ASM_B5_200"].ToString();
                    result.scrapStatusName = rs["state"].ToString();
                    result.int220 = rs["ASM_B5_220"].ToString();
                    result.int230 = rs["ASM_B5_230"].ToString();
                    result.int240 = rs["ASM_B5_240"].ToString();
                    result.int250 = rs["ASM_B5_250"].ToString();
                    result.int260 = rs["ASM_B5_260"].ToString();
                    result.category270 = rs["ASM_B5_270"].ToString();
                    result.category280 = rs["ASM_B5_280"].ToString();
                    result.string210 = rs["ASM_B5_210"].ToString();
                    result.int220Name = rs["confirmUser"].ToString();
                    result.modifyUserName = rs["updateUser"].ToString();
                    result.modifyDate = rs["ASM_B5_300"].ToString();
                    #region 处置单流程相关
                    // Workflow details are attached inside the row loop. GetAuditPrv returns the
                    // workflows the logged-in user may see for process type 041004, and
                    // WorkFlowTypeValue returns a setting in pstring. The node fields are filled
                    // only when that setting is "2", and Equals is called on pstring directly.
                    LoginUser loginUser = Common.MsLoginUser;
                    string faultTypeId = "041004";  //流程类型 处置
                    WorkFlowInterface workFlowInterface = new WorkFlowInterface();
                    List<MsWorkFlow> msWorkFlow = workFlowInterface.GetAuditPrv(loginUser, faultTypeId, "");
                    MsResult msResult = workFlowInterface.WorkFlowTypeValue(faultTypeId);
                    string values = msResult.pstring;
                    if (values.Equals("2"))  //和自动安装的流程走一样的流程
                    {
                        MsWorkFlow msWorkFlowItem = new MsWorkFlow();
                        string msWorkFlowStringId = rs["ASM_B5_60"].ToString();
                        // ASM_B5_60 holds the slip's workflow id. saveScrapInfo and the mobile
                        // paths insert '-1' and UpdateAuditStatus later replaces it. Only slips
                        // already sent into a workflow get currWfmStatus, step fields and category
                        // codes; the others keep those fields unset.
                        if (!string.IsNullOrEmpty(msWorkFlowStringId) && msWorkFlowStringId != "0" && msWorkFlowStringId != "-1")
                        {
                            //获取具体的流程
                            msWorkFlowItem = workFlowInterface.ShowMsWorkFlowById(msWorkFlow, msWorkFlowStringId);
                            // The first node of the matched workflow supplies the status, the
                            // active step name and the step id. An empty msFlowNodeList makes the
                            // index throw ArgumentOutOfRangeException, and this method has no
                            // catch, so the exception reaches the caller.
                            List<MsFlowNode> listMsFlowNode = msWorkFlowItem.msFlowNodeList;
                            result.currWfmStatus = listMsFlowNode[0].currWfmStatus;
                            result.activeTacheName = listMsFlowNode[0].activeTacheName;
                            result.tacheId = listMsFlowNode[0].tacheId;
                            result.tacheFlag=workFlowInterface.GetTacheFlag(listMsFlowNode, msWorkFlowItem.flowStatus);
                            result.categoryCode1 = workFlowInterface.GetCategoryCodeString(listMsFlowNode);
                            result.tacheType = workFlowInterface.GetTacheType(listMsFlowNode, msWorkFlowItem.flowStatus);
                        }
                    }
                    #endregion;
                }
            }



            return result;
        }


        /// <summary>
        /// 获取处置相关资产id
        /// </summary>
        /// <param name="scrapRecId"></param>
        /// <returns></returns>
        public string GetScrapAstIds(string scrapRecId)
        {
            // Collects the asset ids linked to one slip from ASM_R5 as a comma-separated string.
            // Links to assets 7 and 9 give "7,9"; no links or an empty id give "". The result fits
            // the IN (...) lists and SqlIdList used elsewhere in this class.
            string astIds = "";

            if (string.IsNullOrEmpty(scrapRecId))
                return astIds;

            string sql = "SELECT ASM_R5_10 AS ASTID FROM ASM_R5 WHERE ASM_R5_20='" + scrapRecId.Replace("'", "''") + "'";

            string astId = "";

            using (IDataReader rs = DataAccessor.ExecuteReader(sql))
            {
                while (rs.Read())
                {
                    astId = rs["ASTID"].ToString();
                    // The separator is added only before the second and later ids, so the string
                    // never starts or ends with a comma.
                    astIds += string.IsNullOrEmpty(astIds) ? astId : "," + astId;
                }
            }

            return astIds;
        }

        /// <summary>
        /// 根据资产id集设置处置状态
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public MsResult SetScrapStatus(string assetIds)
        {
            // Writes '001006' into ASM_A1_120 and clears ASM_A1_380 and ASM_A1_390 for every
            // listed asset. The ids pass through SqlIdList first, so a non-numeric entry raises
            // FormatException, which the catch turns into -990 with its message. A positive row
            // count gives 1; no matching asset gives -1.
            MsResult msResult = new MsResult();
            try
            {
                //如果处置成功则清除资产的处置状态
                string sqlUp = "UPDATE ASM_A1 SET ASM_A1_120='001006',ASM_A1_380=NULL,ASM_A1_390=NULL WHERE ASM_A1_10 IN (" + SqlIdList(assetIds) + ")";
                int upNum = DataAccessor.ExecuteNonQuery(sqlUp);

                if (upNum > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "处理成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "处理失败！";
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

        #region 处置管理--处置单列表查询
        /// <summary>
        /// 传入处置ID查看相关处置单的所有信息
        /// </summary>
        /// <param name="msquery">ID处置查询对象，只接收其中的"id含有的查询条件"</param>
        /// <returns>处置查询结果集</returns>
        public List<MsScrap> GetScrapObject(MsQuery msquery)
        {
            // Returns full slip records for a condition built by the caller. Only $$scrapId$$ is
            // mapped, to ASM_B5_10; for example "$$scrapId$$ in (4,5)" becomes "ASM_B5_10 in
            // (4,5)". The condition follows WHERE verbatim and must be non-empty. Any exception is
            // rethrown to the caller instead of producing an empty list.
            List<MsScrap> searchResult = new List<MsScrap>();

            try
            {
                string queryText = msquery.queryText;
                #region 如果查询条件中含有待处理的字段，替换成对应的字段
                if (!string.IsNullOrEmpty(queryText))
                {
                    queryText = queryText.Replace("$$scrapId$$", "ASM_B5_10");
                }
                #endregion
                #region SQL语句
                StringBuilder lsSql = new StringBuilder();
                lsSql.Append(" SELECT *,B.SYS_A1_40 as userName,C.SYS_A2_20 as deptName, B1.BAS_A1_40 as state,");
                // Besides the columns GetScrapInfoObj reads, this query joins BAS_A1 a second time
                // (alias T) on the disposal type ASM_B5_170. Its display text lands in baseMeno1,
                // while scrapType keeps the raw code; the SQL alias scrapType is not the MsScrap
                // property of that name.
                lsSql.Append(" E.SYS_A1_40 AS confirmUser,F.SYS_A1_40 AS updateUser,T.BAS_A1_40 AS scrapType ");
                // The six '(' here pair with the six parenthesised joins below.
                lsSql.Append(" FROM ((((((ASM_B5 A");
                lsSql.Append(" LEFT JOIN SYS_A1 B ON A.ASM_B5_50=B.SYS_A1_10) ");
                lsSql.Append(" LEFT JOIN SYS_A2 C ON A.ASM_B5_80=C.SYS_A2_10) ");
                lsSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=A.ASM_B5_130) ");
                lsSql.Append(" LEFT JOIN BAS_A1 T ON T.BAS_A1_30=A.ASM_B5_170) ");
                lsSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_B5_220=E.SYS_A1_10)");
                lsSql.Append(" LEFT JOIN SYS_A1 F ON A.ASM_B5_290=F.SYS_A1_10)");
                lsSql.Append(" WHERE ").Append(queryText);
#endregion
                MsScrap searchResultModel = null;
                using (IDataReader rs = DataAccessor.ExecuteReader(lsSql.ToString()))
                {
                    while (rs.Read())
                    {
                        // A new model is created for each row, so every matching slip is returned,
                        // unlike GetScrapInfoObj. The query has no ORDER BY, so rows come in
                        // whatever order the database returns them.
                        searchResultModel = new MsScrap();
                        searchResultModel.scrapRecId = rs["ASM_B5_10"].ToString();
                        searchResultModel.scrapReason = rs["ASM_B5_20"].ToString();
                        searchResultModel.scrapMemo = rs["ASM_B5_30"].ToString();
                        searchResultModel.scrapDt = rs["ASM_B5_40"].ToString();
                        searchResultModel.scrapUserId = rs["ASM_B5_50"].ToString();
                        searchResultModel.scrapUserName = rs["userName"].ToString();
                        searchResultModel.currWfmId = rs["ASM_B5_60"].ToString();
                        searchResultModel.scrapCode = rs["ASM_B5_70"].ToString();
                        searchResultModel.scrapDeptId = rs["ASM_B5_80"].ToString();
                        searchResultModel.scrapDeptName = rs["deptName"].ToString();
                        searchResultModel.applyFileName = rs["ASM_B5_90"].ToString();
                        searchResultModel.applyFileCode = rs["ASM_B5_100"].ToString();
                        searchResultModel.recordFileName = rs["ASM_B5_110"].ToString();
                        searchResultModel.recordFileCode = rs["ASM_B5_120"].ToString();
                        searchResultModel.scrapStatus = rs["ASM_B5_130"].ToString();
                        searchResultModel.string140 = rs["ASM_B5_140"].ToString();
                        searchResultModel.string150 = rs["ASM_B5_150"].ToString();
                        searchResultModel.string160 = rs["ASM_B5_160"].ToString();
                        searchResultModel.scrapType = rs["ASM_B5_170"].ToString();
                        searchResultModel.baseMeno1 = rs["scrapType"].ToString();//处置方式汉字
                        searchResultModel.string180 = rs["ASM_B5_180"].ToString();
                        searchResultModel.string190 = rs["ASM_B5_190"].ToString();
                        searchResultModel.string200 = rs["ASM_B5_200"].ToString();
                        searchResultModel.scrapStatusName = rs["state"].ToString();
                        searchResultModel.int220 = rs["ASM_B5_220"].ToString();
                        searchResultModel.int230 = rs["ASM_B5_230"].ToString();
                        searchResultModel.int240 = rs["ASM_B5_240"].ToString();
                        searchResultModel.int250 = rs["ASM_B5_250"].ToString();
                        searchResultModel.int260 = rs["ASM_B5_260"].ToString();
                        searchResultModel.category270 = rs["ASM_B5_270"].ToString();
                        searchResultModel.category280 = rs["ASM_B5_280"].ToString();
                        searchResultModel.string210 = rs["ASM_B5_210"].ToString();
                        searchResultModel.int220Name = rs["confirmUser"].ToString();
                        searchResultModel.modifyUserName = rs["updateUser"].ToString();
                        searchResultModel.modifyDate = rs["ASM_B5_300"].ToString();

                        searchResult.Add(searchResultModel);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return searchResult;
        }
        #endregion--end
        /// <summary>
        /// 变更处置单的状态
        /// </summary>
        /// <param name="scrapId">处置单ID</param>
        /// <param name="status">资产状态</param>
        /// <returns>包含bool收取值的MsResult。true代表变更成功</returns>
        public MsResult UpdateScrapStatus(string scrapId, string status)
        {
            // Writes the given status into ASM_A1_120 of every asset linked to the slip through
            // ASM_R5; the ASM_B5 header row itself is left unchanged. Null arguments are treated
            // as empty strings, so a null scrapId matches no slip and yields -1.
            MsResult msresult = new MsResult();

            try
            {
                #region SQL


                StringBuilder sqlStr = new StringBuilder();
                sqlStr.Append(" update ASM_A1 set ASM_A1_120 = '").Append((status ?? "").Replace("'", "''")).Append("'");
                sqlStr.Append(" where ASM_A1_10 in (select ASM_R5_10 from ASM_B5 inner join ASM_R5 ");
                sqlStr.Append(" ON ASM_B5.ASM_B5_10 = ASM_R5.ASM_R5_20 where ASM_B5_10 = '");
                sqlStr.Append((scrapId ?? "").Replace("'", "''")).Append("') ");
#endregion;
                // On success resultNum echoes the slip id rather than "1", so the caller can read
                // it back. -1 means no linked asset row changed, and -990 carries a database
                // exception message.
                int intResult = DataAccessor.ExecuteNonQuery(sqlStr.ToString());
                if (intResult > 0)
                {
                    msresult.resultNum = scrapId;
                    msresult.resultMsg = "保存成功！";
                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = ex.Message;
            }

            return msresult;
        }
        /// <summary>
        /// 修改处置单状态和流程ID
        /// </summary>
        /// <param name="scrapId">处置单ID</param>
        /// <param name="workFlowId">流程ID</param>
        /// <returns>包含bool收取值的MsResult。true代表变更成功</returns>
        public MsResult UpdateAuditStatus(string scrapId, string workFlowId)
        {
            // Stores the workflow id in ASM_B5_60 and sets the slip state ASM_B5_130 to '109003'
            // in one statement. Once ASM_B5_60 is no longer '-1', '0' or empty, GetScrapInfoObj
            // starts attaching workflow node details. Success echoes scrapId in resultNum.
            MsResult msresult = new MsResult();
            String sqlStr;
            try
            {
                #region SQL
                sqlStr = "UPDATE ASM_B5 SET ASM_B5_60 = '" + (workFlowId ?? "").Replace("'", "''") + "', ASM_B5_130='109003'  WHERE ASM_B5_10='" + (scrapId ?? "").Replace("'", "''") + "'";
                //修改处置单审核状态和流程ID
                int intResult = DataAccessor.ExecuteNonQuery(sqlStr);
                #endregion;
                if (intResult > 0)
                {
                    msresult.resultNum = scrapId;
                    msresult.resultMsg = "保存成功！";

                }
                else
                {
                    msresult.resultNum = "-1";
                    msresult.resultMsg = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                msresult.resultNum = "-990";
                msresult.resultMsg = ex.Message;
            }

            return msresult;
        }
        /// <summary>
        /// 通过流程ID删除数据
        /// </summary>
        /// <param name="workFlowId">处置流程ID</param>
        /// <returns></returns>
        public MsResult DeleteRetireByFlowId(string workFlowId)
        {
            // Removes every slip attached to one workflow id, together with its asset links. It
            // also resets the linked assets' ASM_A1_370, ASM_A1_380 and ASM_A1_130. The flow id is
            // quote-doubled once and reused in all three statements.
            MsResult msResult = new MsResult();

            try
            {
                #region sql
                List<string> listSql = new List<string>();
                string flowId = (workFlowId ?? "").Replace("'", "''");

                // Order matters. The asset reset finds its rows through ASM_R5 joined to ASM_B5,
                // and the ASM_R5 delete finds its rows through ASM_B5. Running either after the
                // ASM_B5 rows are gone would match nothing.
                listSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_130=''  WHERE ASM_A1_10 IN (SELECT ASM_R5_10 FROM ASM_R5 R LEFT JOIN ASM_B5 B ON B.ASM_B5_10=R.ASM_R5_20 WHERE ASM_B5_60 = '" + flowId + "')");

                listSql.Add(" DELETE ASM_R5 WHERE ASM_R5_20 IN (SELECT ASM_B5_10 FROM ASM_B5 WHERE ASM_B5_60 = '" + flowId + "')");

                listSql.Add(" DELETE ASM_B5 WHERE ASM_B5_60 = '" + flowId + "'");
                #endregion;
                // The three statements are passed together. A positive returned count is reported
                // as 1, zero as -1, and an exception as -990.
                int intResult = DataAccessor.ExecuteNonQuery(listSql);

                if (intResult > 0)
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
        /// 通过id删除处置数据
        /// </summary>
        /// <param name="recordId">处置单id</param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            // Deletes a slip through its asset links. For each ASM_R5 row found by
            // GetRelationInfoByScrapIds it sets the asset's ASM_A1_370 to '051000', deletes that
            // link, and deletes the header. A slip with no linked assets produces no statements,
            // so this method leaves its header row in place. inum mirrors resultNum as an int.
            MsResult msResult = new MsResult();
            try
            {
                List<String> listSql = new List<string>();
                // The id goes through SqlIdList inside GetRelationInfoByScrapIds, so a non-numeric
                // recordId raises FormatException, reported as -990. The ids read back from that
                // table are pasted unquoted, as numbers.
                DataTable dtRelation = GetRelationInfoByScrapIds(recordId);
                if (dtRelation!=null&&dtRelation.Rows.Count>0)
                {
                    for (int i = 0; i < dtRelation.Rows.Count; i++)
                    {
                        //能到这里来，说明资产状态只能是闲置、正常、维修。因此恢复都是“退出中”
                        listSql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000'  WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString());
                        //恢复处理状态-否
                        listSql.Add(" DELETE FROM ASM_R5 WHERE ASM_R5_20=" + dtRelation.Rows[i]["scrapRecId"].ToString()
                            + " and ASM_R5_10=" + dtRelation.Rows[i]["assetsId"].ToString());
                        listSql.Add(" DELETE FROM ASM_B5 WHERE ASM_B5_10 =" + dtRelation.Rows[i]["scrapRecId"].ToString());
                    }
                }
                int intResult = DataAccessor.ExecuteNonQuery(listSql);
                if (intResult > 0)
                {
                    msResult.inum = 1;
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 处置新增操作
        /// </summary>
        /// <param name="msScrap">资产处置实体</param>
        /// <returns>处理结果</returns>
        private MsResult saveScrapInfo(MsScrap msScrap, string operType)
        {
            // Creates a slip. It inserts the ASM_B5 header, one ASM_R5 link per asset in
            // msScrap.scrapRel.assetIds, and, depending on scrapCheck, status updates on those
            // assets. All statements go to the database in one ExecuteNonQuery call at the end.
            // The new id is returned in both inum and resultNum.
            MsResult msResult = new MsResult();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                List<string> sqlList = new List<string>();
                LoginUser loginUser = Common.MsLoginUser;
                string curTime = DateLib.GetSysCurDateTime(FormatType.second);
                string userId = loginUser.UserId;
                // The two GetSysFieldSQL fragments for ASM_B5 are used as a pair: element 0 is
                // appended to the column list and element 1 to the VALUES list. Both must stay at
                // the end of their lists so the columns and values line up.
                string[] fieldSys = SessionExt.GetSysFieldSQL("ASM_B5");  //解决创建人等值的接受问题

                string nowScrapStatus = msScrap.scrapCheck;

                //处置单编号生成
                CommonCodeInterface comInterface = new CommonCodeInterface();
                string codeValue = string.Empty;
                // The slip code comes from CreateCode with rule "052016", which returns an
                // XElement that ParseCode turns into the code stored in ASM_B5_70. NewWebScrap and
                // EamNewWebScrap call the same rule id.
                System.Xml.Linq.XElement xElement = comInterface.CreateCode("052016");
                codeValue = comInterface.ParseCode(xElement);

                //2015年6月10日, 增加处置单保存时候暂时存入当前会计月，由动态获取接口获取会计月
                AssetBLL assetBll = new AssetBLL();
                // The current accounting month from AssetBLL overwrites whatever string150 the
                // caller sent, so this value never comes from the client.
                msScrap.string150 = assetBll.GetCurrentAccountDate();
                #region 插入处置单
                // The column and value lists are positional. The 30 named columns here are matched
                // one for one by the 30 values appended below, in this order: 10-120, 130, 210,
                // 220, 290, 300, 140-200, 230-280. Adding a column means inserting its value at
                // the same position.
                sbSql.Append("INSERT INTO ASM_B5 (ASM_B5_10,ASM_B5_20,ASM_B5_30,ASM_B5_40,ASM_B5_50,ASM_B5_60,");
                sbSql.Append(" ASM_B5_70,ASM_B5_80,ASM_B5_90,ASM_B5_100,ASM_B5_110,ASM_B5_120,");
                sbSql.Append(" ASM_B5_130,ASM_B5_210,ASM_B5_220,ASM_B5_290,ASM_B5_300,");
                sbSql.Append(" ASM_B5_140,ASM_B5_150,ASM_B5_160,ASM_B5_170,ASM_B5_180,ASM_B5_190,ASM_B5_200,");
                sbSql.Append(" ASM_B5_230,ASM_B5_240,ASM_B5_250,ASM_B5_260,ASM_B5_270,ASM_B5_280,");
                sbSql.Append(fieldSys[0]).Append(" )");
                sbSql.Append(" VALUES (  ");
                // GetMaxId supplies the key for the new header. The same maxID is written into
                // every ASM_R5 row below and returned to the caller, so it must be fixed before
                // any statement is built.
                int maxID = DataUtils.GetMaxId("ASM_B5", "ASM_B5_10");  //产生处置单id
                sbSql.Append(maxID.ToString()).Append(",");
                sbSql.Append("'").Append(SqlText(msScrap.scrapReason)).Append("',");//处置原因
                sbSql.Append("'").Append(SqlText(msScrap.scrapMemo)).Append("',");//备注
                sbSql.Append("'").Append(SqlText(msScrap.scrapDt)).Append("',");//登记日期
                // SqlNumber only validates; the text is then inserted unquoted, exactly as given.
                // A null or non-numeric user or department id throws FormatException, which the
                // outer catch reports as -990 before anything is written.
                sbSql.Append(SqlNumber(msScrap.scrapUserId)).Append(",");//登记人员
                // New slips start with workflow id '-1', which GetScrapInfoObj treats as having no
                // workflow yet.
                sbSql.Append("'-1','").Append(codeValue).Append("',");//流程ID，编码规则生成编码
                sbSql.Append(SqlNumber(msScrap.scrapDeptId)).Append(",");//登记部门
                sbSql.Append("'").Append(SqlText(msScrap.applyFileName)).Append("',");//申请单文件名称
                sbSql.Append("'").Append(SqlText(msScrap.applyFileCode)).Append("',");//申请单文件存储路径
                sbSql.Append("'").Append(SqlText(msScrap.recordFileName)).Append("',");//处置记录文件名称
                sbSql.Append("'").Append(SqlText(msScrap.recordFileCode)).Append("',");//处置后记录单文件存储路径
                // The state starts at 0 here, not at one of the 1090xx codes. UpdateAuditStatus
                // and the completion methods set the state later.
                sbSql.Append("0,");//处置状态109002：已处置 109003:处置中
                // The confirmation time and confirmer are filled at creation with the current time
                // and the logged-in user. ConfirmScrap overwrites both when the slip is confirmed.
                sbSql.Append("'").Append(curTime).Append("',");//确认时间
                sbSql.Append(loginUser.UserId).Append(",");//确认人id
                sbSql.Append("null,");//处置前资产状态
                sbSql.Append("null,");//新增时候无修改时间修改人员
                sbSql.Append("'").Append(SqlText(msScrap.string140)).Append("',");//处置事由
                sbSql.Append("'").Append(SqlText(msScrap.string150)).Append("',");//会计月
                sbSql.Append("'").Append(SqlText(msScrap.string160)).Append("',");//取得方式 
                sbSql.Append("'").Append(SqlText(msScrap.scrapType)).Append("',");//处置方式
                sbSql.Append("'").Append(SqlText(msScrap.string180)).Append("',");//折旧状态
                sbSql.Append("'").Append(SqlText(msScrap.string190)).Append("',");//会计科目
                sbSql.Append("'").Append(SqlText(msScrap.string200)).Append("',");//财政性资产形成方式
                // Optional numeric fields: an empty string becomes SQL null, and any other value
                // must parse as a number. For example, int230 = "" writes null, "3" writes 3, and
                // "x" throws and aborts the whole save.
                sbSql.Append(string.IsNullOrEmpty(msScrap.int230) ? "null" : SqlNumber(msScrap.int230)).Append(",");//会计科目,长度减1
                sbSql.Append(string.IsNullOrEmpty(msScrap.int240) ? "null" : SqlNumber(msScrap.int240)).Append(",");//会计科目,长度减2
                sbSql.Append(string.IsNullOrEmpty(msScrap.int250) ? "null" : SqlNumber(msScrap.int250)).Append(",");//会计科目三级科目
                sbSql.Append(string.IsNullOrEmpty(msScrap.int260) ? "null" : SqlNumber(msScrap.int260)).Append(",");//会计科目四级科目
                sbSql.Append("'").Append(SqlText(msScrap.category270)).Append("',");//已处理备注，仅保存时候存入N
                sbSql.Append("'").Append(SqlText(msScrap.category280)).Append("',");//处理人备注，仅保存时候存入N
                sbSql.Append(fieldSys[1]).Append(")");
                sqlList.Add(sbSql.ToString());
                // Clearing the builder lets the link inserts below reuse it. Each statement is
                // copied into sqlList with ToString() before the builder is cleared.
                sbSql.Remove(0, sbSql.ToString().Length);
                #endregion

                #region 插入资产关系表
                MsScrapRel scrapRel = msScrap.scrapRel;
                // With no scrapRel the id list is empty. SqlIdList checks each comma-separated id,
                // so one non-numeric id aborts the save with -990.
                string assetIds = scrapRel != null ? SqlIdList(scrapRel.assetIds) : "";
                string oldUseDeptId = string.Empty;
                string oldUserId = string.Empty;
                string sAssetId = string.Empty;
                // GetAssetDeptUserById is read once for all assets. The loop then picks each
                // asset's row with DataTable.Select on ASM_A1_10 and takes ASM_A1_100 and
                // ASM_A1_110 as the department and user before disposal. These are stored in
                // ASM_R5_30 and ASM_R5_40, which the report methods later show as 处置前使用部门 and
                // 处置前使用人员.
                DataSet dsUser = new AssetBLL().GetAssetDeptUserById(assetIds);

                string[] astIdArr = assetIds.Split(',');

                for (int i = 0; i < astIdArr.Length; i++)
                {
                    sAssetId = astIdArr[i];
                    if (dsUser != null && dsUser.Tables.Count > 0)
                    {
                        // Select filters the in-memory table; only the first matching row is used.
                        DataRow[] drArr = dsUser.Tables[0].Select(" ASM_A1_10=" + sAssetId);

                        if (drArr.Length > 0)
                        {
                            oldUseDeptId = drArr[0]["ASM_A1_100"].ToString();
                            oldUserId = drArr[0]["ASM_A1_110"].ToString();
                        }
                    }
                    sbSql.Append("INSERT INTO ASM_R5 (ASM_R5_10,ASM_R5_20,ASM_R5_30,ASM_R5_40) VALUES (");
                    // Ids are written unquoted. An empty element from the split becomes SQL null
                    // rather than a quoted empty string.
                    sbSql.Append(string.IsNullOrEmpty(sAssetId) ? "null" : sAssetId).Append(",");//资产ID
                    sbSql.Append(string.IsNullOrEmpty(maxID.ToString()) ? "null" : maxID.ToString()).Append(",");//处置单ID
                    sbSql.Append(string.IsNullOrEmpty(oldUseDeptId) ? "null" : oldUseDeptId).Append(",");//处置前使用部门
                    sbSql.Append(string.IsNullOrEmpty(oldUserId) ? "null" : oldUserId).Append(")");//处置前使用用户
                    sqlList.Add(sbSql.ToString());
                    sbSql.Remove(0, sbSql.ToString().Length);
                }
                #endregion

                #region 生成资产变化记录表SQL
                string UpdateSql = string.Empty;
                // scrapCheck decides the asset side effects. "1" only sets ASM_A1_370 to '051001'.
                // "2" finalises the assets with ASM_A1_120, the disposal type and the date. Any
                // other value leaves ASM_A1 untouched. A null scrapCheck throws and is reported as
                // -990.
                if (msScrap.scrapCheck.Equals("1"))
                {
                    UpdateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetIds + ")";  //置为处置中
                    sqlList.Add(UpdateSql);
                    UpdateSql.Remove(0, UpdateSql.Length);
                }
                else if (msScrap.scrapCheck.Equals("2"))
                {

                    // Disposal type 004001 writes '001006' to ASM_A1_120; every other type writes
                    // '001005' and also records the logged-in user in ASM_A1_920. Both set
                    // ASM_A1_180 to the type and ASM_A1_400 to the current time, the same pair
                    // that ConfirmScrap and SetScrapComplete write.
                    if (msScrap.scrapType.Equals("004001"))
                    {
                        UpdateSql = "UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001006', ASM_A1_180='" + SqlText(msScrap.scrapType) + "',ASM_A1_400='" + curTime + "'   WHERE ASM_A1_10 IN (" + assetIds + ")";
                        sqlList.Add(UpdateSql);
                        UpdateSql.Remove(0, UpdateSql.Length);
                    }
                    else
                    {
                        UpdateSql = "UPDATE ASM_A1 SET ASM_A1_120='001005',ASM_A1_370='051000',ASM_A1_180='" + SqlText(msScrap.scrapType) + "',ASM_A1_400='" + curTime + "',ASM_A1_920="+loginUser.UserId+"  WHERE ASM_A1_10 IN (" + assetIds + ")";
                        sqlList.Add(UpdateSql);
                        UpdateSql.Remove(0, UpdateSql.Length);

                    }
                    // Only when the caller passes operType "8" and the slip is being finalised are
                    // the ASM_C4 rows keyed by ASM_C4_20 flagged with ASM_C4_1230 = '1'.
                    if (operType == "8")
                    {
                        UpdateSql = "UPDATE ASM_C4 SET ASM_C4_1230='1' WHERE ASM_C4_20 IN (" + assetIds + ")";
                        sqlList.Add(UpdateSql);
                        UpdateSql.Remove(0, UpdateSql.Length);
                    }
                }              
                #endregion

                //实施
                int intResult = DataAccessor.ExecuteNonQuery(sqlList);
                // Success is a positive count from the batched call. A caught exception is
                // reported as -990 with the exception text in resultMsg.
                if (intResult > 0)
                {
                    msResult.resultBool = true;
                    msResult.inum = maxID;
                    msResult.resultNum = maxID.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultBool = false;
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }

            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            return msResult;
        }
        /// <summary>
        /// 根据資產id獲取處置對象
        /// </summary>
        /// <param name="sAstId"></param>
        /// <returns></returns>
        public List<MsScrap> GetScrapListByAstId(string sAstId)
        {

            // Lists the slips an asset has been linked to, through ASM_R5. An empty id returns an
            // empty list without querying. A null or non-numeric id makes SqlNumber throw
            // FormatException, which is not caught here.
            List<MsScrap> listResult = new List<MsScrap>();


            StringBuilder sbSql = new StringBuilder();

            if (sAstId != "")
            {
                sbSql.Append(" SELECT A.*,B.SYS_A1_40 as userName,D.SYS_A2_20 AS deptName,S.BAS_A1_40  AS stateName ");
                sbSql.Append(" FROM (((ASM_B5 A");
                sbSql.Append(" LEFT JOIN SYS_A1 B ON A.ASM_B5_50=B.SYS_A1_10) ");
                sbSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_B5_80=D.SYS_A2_10) ");
                sbSql.Append(" LEFT JOIN BAS_A1 S ON A.ASM_B5_130=S.BAS_A1_30) ");
                sbSql.Append(" WHERE ASM_B5_10 IN");
                // The subquery turns one asset id into the set of slip ids. Because IN is used,
                // each slip is returned once even if the asset was linked to it twice.
                sbSql.Append(" (SELECT ASM_R5_20 FROM ASM_R5 WHERE ASM_R5_10=" + SqlNumber(sAstId) + ") ");
                // The sort is on ASM_B5_30 first; slips with equal ASM_B5_30 text fall back to the
                // higher id first.
                sbSql.Append("  ORDER BY A.ASM_B5_30 DESC,A.ASM_B5_10 DESC");//b5_130资产状态 b5_30处置原因 b5_10处置记录ID b5_110  处置记录文件名称 b5_90申请单文件名称 b5_40 处置日期 b5_50 处置人id 

                MsScrap resultModel;

                using (IDataReader rd = DataAccessor.ExecuteReader(sbSql.ToString()))
                {
                    while (rd.Read())
                    {
                        // Only the header fields listed below are filled. The type, workflow and
                        // accounting-code fields are left unset in these models.
                        resultModel = new MsScrap();
                        resultModel.scrapRecId = rd["ASM_B5_10"].ToString();
                        resultModel.scrapReason = rd["ASM_B5_20"].ToString();
                        resultModel.scrapMemo = rd["ASM_B5_30"].ToString();
                        resultModel.scrapDt = rd["ASM_B5_40"].ToString();
                        resultModel.scrapUserId = rd["ASM_B5_50"].ToString();
                        resultModel.scrapUserName = rd["userName"].ToString();
                        resultModel.currWfmId = rd["ASM_B5_60"].ToString();
                        resultModel.scrapCode = rd["ASM_B5_70"].ToString();
                        resultModel.scrapDeptId = rd["ASM_B5_80"].ToString();
                        resultModel.scrapDeptName = rd["deptName"].ToString();
                        resultModel.applyFileName = rd["ASM_B5_90"].ToString();
                        resultModel.applyFileCode = rd["ASM_B5_100"].ToString();
                        resultModel.recordFileName = rd["ASM_B5_110"].ToString();
                        resultModel.recordFileCode = rd["ASM_B5_120"].ToString();
                        resultModel.scrapStatus = rd["ASM_B5_130"].ToString();
                        resultModel.scrapStatusName = rd["stateName"].ToString();
                        resultModel.string140 = rd["ASM_B5_140"].ToString();
                        resultModel.string150 = rd["ASM_B5_150"].ToString();
                        resultModel.string160 = rd["ASM_B5_160"].ToString();
                        resultModel.string210 = rd["ASM_B5_210"].ToString();

                        listResult.Add(resultModel);
                        resultModel = null;
                    }
                }
            }

            return listResult;

        }

        /// <summary>
        /// 根据id获处置信息
        /// </summary>
        /// <param name="sId"></param>
        /// <returns></returns>
        public MsScrap GetScrapById(string sId)
        {
            // Reads one slip header together with the registrant's name from V_USER. Only the
            // first row is used, and null is returned when none matches. A null id is treated as
            // empty and so matches nothing.
            StringBuilder sbSql = new StringBuilder();
            #region sql
            sbSql.Append("SELECT A.*,B.USERNAME FROM ASM_B5 A LEFT JOIN V_USER B ON A.ASM_B5_50=B.USERID");
            sbSql.Append(" WHERE ASM_B5_10='" + (sId ?? "").Replace("'", "''") + "' ORDER BY A.ASM_B5_30 DESC,A.ASM_B5_10 DESC");
            #endregion;
            MsScrap result = null;
            using (IDataReader rd = DataAccessor.ExecuteReader(sbSql.ToString()))
            {
                // Unlike GetScrapInfoObj, no state name, department name or workflow fields are
                // filled here.
                if (rd.Read())
                {
                    result = new MsScrap();
                    result.scrapRecId = rd["ASM_B5_10"].ToString();
                    result.scrapReason = rd["ASM_B5_20"].ToString();
                    result.scrapMemo = rd["ASM_B5_30"].ToString();
                    result.scrapDt = rd["ASM_B5_40"].ToString();
                    result.scrapUserId = rd["ASM_B5_50"].ToString();
                    result.currWfmId = rd["ASM_B5_60"].ToString();
                    result.scrapCode = rd["ASM_B5_70"].ToString();
                    result.scrapDeptId = rd["ASM_B5_80"].ToString();
                    result.applyFileName = rd["ASM_B5_90"].ToString();
                    result.applyFileCode = rd["ASM_B5_100"].ToString();
                    result.recordFileName = rd["ASM_B5_110"].ToString();
                    result.recordFileCode = rd["ASM_B5_120"].ToString();
                    result.string140 = rd["ASM_B5_140"].ToString();
                    result.string150 = rd["ASM_B5_150"].ToString();
                    result.string160 = rd["ASM_B5_160"].ToString();
                    result.scrapUserName = rd["USERNAME"].ToString();                    
                }
            }

            return result;

        }

        #region 资产处置修改操作
        /// <summary>
        /// 处置修改操作方法
        /// </summary>
        /// <param name="msScrap">处置实体</param>
        /// <returns>处理结果</returns>
        private MsResult updateScrapInfo(MsScrap msScrap)
        {
            // Updates an existing slip's editable header fields. When scrapCheck is "2" and the
            // slip has linked assets, it also finalises those assets. The ASM_R5 links themselves
            // are never rewritten, so a changed asset selection is not stored by this method.
            MsResult msResult = new MsResult();
            try
            {
                List<String> listSql = new List<string>();
                StringBuilder sbSql = new StringBuilder();
                LoginUser loginUser = Common.MsLoginUser;
                string curTime = DateLib.GetSysCurDateTime(FormatType.second);
                // userId holds the slip id, not a user. It is echoed in resultNum and converted
                // with Convert.ToInt32 for inum on success.
                string userId = msScrap.scrapRecId;
                sbSql.Append("update ASM_B5 set ");
                sbSql.Append("ASM_B5_20='" + SqlText(msScrap.scrapReason) + "',");//处置原因
                sbSql.Append("ASM_B5_30='" + SqlText(msScrap.scrapMemo) + "',");//备注
                sbSql.Append("ASM_B5_40='" + SqlText(msScrap.scrapDt) + "',");//处置登记日期
                sbSql.Append("ASM_B5_50=" + SqlNumber(msScrap.scrapUserId) + ",");//处置登记人员
                sbSql.Append("ASM_B5_80=" + SqlNumber(msScrap.scrapDeptId) + ",");//处置登记部门
                sbSql.Append("ASM_B5_90='" + SqlText(msScrap.applyFileName) + "',");//处置申请单文件名称
                sbSql.Append("ASM_B5_100='" + SqlText(msScrap.applyFileCode) + "',");//处置申请单文件存储路径
                sbSql.Append("ASM_B5_110='" + SqlText(msScrap.recordFileName) + "',");//处置记录单文件名称
                sbSql.Append("  ASM_B5_130='0', ");//处置状态109002：已处置 109003:处置中  ,暂时设置为0.到时候update状态的时候会修改的
                // The modifier and modification time are stamped from the logged-in user and the
                // current time on every save.
                sbSql.Append(" ASM_B5_290=" + loginUser.UserId + ",ASM_B5_300='" + curTime + "' ,");//修改人 修改日期
                // The WHERE uses the id unquoted after SqlNumber validation. Columns not listed
                // here, such as the workflow id, code, accounting month and confirmation fields,
                // keep their stored values.
                sbSql.Append("ASM_B5_170='" + SqlText(msScrap.scrapType) + "'  where ASM_B5_10=" + SqlNumber(msScrap.scrapRecId));
                listSql.Add(sbSql.ToString());
                sbSql.Clear();


                // The relation lookup only gates the asset updates: they run when the slip already
                // has links. They target msScrap.scrapRel.assetIds, so scrapRel must be set
                // whenever scrapCheck is "2".
                DataTable dtRelation = GetRelationInfoByScrapIds(msScrap.scrapRecId);
                if (dtRelation != null && dtRelation.Rows.Count > 0)
                {
                    string assetIds = string.Empty;
                    StringBuilder sbTemp = new StringBuilder();
                    for (int i = 0; i < dtRelation.Rows.Count; i++)
                    {
                        sbTemp.Append(dtRelation.Rows[i]["assetsId"].ToString()).Append(",");
                    }
                    if (!string.IsNullOrEmpty(sbTemp.ToString()))
                    {
                        assetIds = sbTemp.ToString().TrimEnd(',');
                    }
                    // These follow the same finalisation rules as saveScrapInfo: 004001 writes
                    // '001006', and other types write '001005' plus ASM_A1_920. scrapCheck values
                    // other than "2" change only the header.
                    if (msScrap.scrapCheck.Equals("2"))
                    {
                        if (msScrap.scrapType.Equals("004001"))
                        {
                            sbSql.Append("UPDATE ASM_A1 SET  ASM_A1_370='051000',ASM_A1_120='001006', ASM_A1_180='" + SqlText(msScrap.scrapType));//更改资产表处理状态
                            sbSql.Append("',ASM_A1_400='" + curTime);//处置日期
                            sbSql.Append("'   WHERE ASM_A1_10 IN (" + SqlIdList(msScrap.scrapRel.assetIds) + ")");
                            listSql.Add(sbSql.ToString());
                            sbSql.Clear();
                        }
                        else
                        {
                            sbSql.Append("UPDATE ASM_A1 SET ASM_A1_120='001005', ASM_A1_370='051000', ASM_A1_180='" + SqlText(msScrap.scrapType));//更改资产表处理状态
                            sbSql.Append("',ASM_A1_400='" + curTime).Append("',ASM_A1_920=" + loginUser.UserId);//修改人
                            sbSql.Append("  WHERE ASM_A1_10 IN (" + SqlIdList(msScrap.scrapRel.assetIds) + ")");
                            listSql.Add(sbSql.ToString());
                            sbSql.Clear();
                        }
                    }
                }

                //实施操作
                int intResult = DataAccessor.ExecuteNonQuery(listSql);
                sbSql.Remove(0, sbSql.ToString().Length);
                if (intResult > 0)
                {
                    msResult.resultBool = true;
                    msResult.inum = Convert.ToInt32(userId);
                    msResult.resultNum = userId;
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultBool = false;
                    msResult.inum = -1;
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
                sbSql = null;
            }
            catch (Exception ex)
            {
                msResult.resultBool = false;
                msResult.inum = -990;
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion
        #region 设置处置单完成
        /// <summary>
        /// 设置处置单完成：完成处置，修改处置单状态，修改资产状态
        /// </summary>
        /// <param name="scrapRecId">处置单据ID</param>
        /// <returns></returns>
        public MsResult SetScrapComplete(string scrapRecId)
        {
            // Sets a slip's state to '109002' and finalises each linked asset according to the
            // slip's disposal type, also clearing ASM_A1_380. An empty id returns -999. Because
            // the header update is added inside the per-asset loop, a slip with no linked assets
            // keeps its state.
            MsResult msResult = new MsResult();
            if (string.IsNullOrEmpty(scrapRecId))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            try
            {

                DataTable dtRelation = GetRelationInfoByScrapIds(scrapRecId);
                List<String> listSql = new List<string>();
                string sql = "";
                string curTime = DateLib.GetSysCurDateTime(FormatType.second);

                if (dtRelation != null && dtRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtRelation.Rows.Count; i++)
                    {
                        // 修改处置状态
                        sql = "UPDATE ASM_B5 SET ASM_B5_130='109002' WHERE ASM_B5_10='" + SqlText(scrapRecId) + "'";
                        listSql.Add(sql);

                        // 根据处置类型更改资产的状态及资产存放地
                        if (dtRelation.Rows[i]["ASM_B5_170"].ToString().Equals("004001")) //报损
                        {
                            // The disposal type comes from the header column ASM_B5_170 joined
                            // into each relation row: 004001 gives '001006', anything else gives
                            // '001005'. Unlike ConfirmScrap, this method writes no ASM_A1_920 and
                            // no confirmer fields.
                            sql = "UPDATE ASM_A1 SET ASM_A1_120='001006',ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_180='" + dtRelation.Rows[i]["ASM_B5_170"].ToString().Replace("'", "''") + "',ASM_A1_400='" + curTime.Replace("'", "''") + "' WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString();
                            listSql.Add(sql);
                        }
                        else
                        {
                            sql = "UPDATE ASM_A1 SET  ASM_A1_120='001005',ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_180='" + dtRelation.Rows[i]["ASM_B5_170"].ToString().Replace("'", "''") + "',ASM_A1_400='" + curTime + "' WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString();
                            listSql.Add(sql);
                        }
                    }
                }

                int intResult = DataAccessor.ExecuteNonQuery(listSql);

                if (intResult > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "设置成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "设置失败！";
                }

                listSql = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion

        #region 微信相关
        /// <summary>
        /// 微信上报手机申请处置操作
        /// </summary>
        /// <param name="msScrap">资产处置实体</param>
        /// <returns>处理结果</returns>
        public List<string> NewWebScrap(MsScrap msScrap,string loginUserId, string loginDeptId)
        {
            // Creates a slip from the mobile reporting path, using user and department ids passed
            // in rather than the session user. It sets state '109001' and checks every asset
            // before anything is written. It returns a two-element list: the new id and a message,
            // or "-1" and an error message.
            List<string> result = new List<string>();
            StringBuilder sbSql = new StringBuilder();
            List<string> sqlList = new List<string>();
            CommonCodeInterface comInterface = new CommonCodeInterface();
            string maxID = string.Empty;
            string codeValue = string.Empty;
            System.Xml.Linq.XElement xElement = comInterface.CreateCode("052016");
            codeValue = comInterface.ParseCode(xElement);

            //2015年6月10日, 增加处置单保存时候暂时存入当前会计月，由动态获取接口获取会计月
            AssetBLL assetBll = new AssetBLL();
            // scrapCheck is forced to "0", so the finalisation branch at the end of this method
            // adds nothing; only the per-asset marking inside the loop applies.
            msScrap.string150 = assetBll.GetCurrentAccountDate();
            msScrap.scrapCheck = "0";

            #region 插入处置单
            // This column list has 29 entries ending with ASM_B5_300 and no session-field
            // fragment. Every value below is a quoted string, ids included. ASM_B5_300 gets
            // DateTime.Now.ToString() in the current culture's format, not the curTime format used
            // by the other methods.
            sbSql.Append("INSERT INTO ASM_B5 (ASM_B5_10,ASM_B5_20,ASM_B5_30,ASM_B5_40,ASM_B5_50,ASM_B5_60,");
            sbSql.Append(" ASM_B5_70,ASM_B5_80,ASM_B5_90,ASM_B5_100,ASM_B5_110,ASM_B5_120,ASM_B5_130,");
            sbSql.Append(" ASM_B5_140,ASM_B5_150,ASM_B5_160,ASM_B5_170,ASM_B5_180,ASM_B5_190,ASM_B5_200,");
            sbSql.Append(" ASM_B5_210,ASM_B5_220,ASM_B5_230,ASM_B5_240,ASM_B5_250,ASM_B5_260,ASM_B5_270,");
            sbSql.Append(" ASM_B5_280,ASM_B5_300)");
            sbSql.Append(" VALUES (  ");
            maxID = DataUtils.GetMaxId("ASM_B5", "ASM_B5_10").ToString();  //产生处置单id
            sbSql.Append("'").Append(maxID).Append("',");
            // Fields are quote-doubled by calling Replace on them directly, so every string field
            // used here must be non-null. A null throws NullReferenceException, which this method
            // does not catch.
            sbSql.Append("'").Append(msScrap.scrapReason.Replace("'","''")).Append("',");//处置原因
            sbSql.Append("'").Append(msScrap.scrapMemo.Replace("'", "''")).Append("',");//备注
            sbSql.Append("'").Append(msScrap.scrapDt.Replace("'", "''")).Append("',");//登记日期
            sbSql.Append("'").Append((loginUserId ?? "").Replace("'", "''")).Append("',");//登记人员
            sbSql.Append("'-1','").Append(codeValue).Append("',");//流程ID，编码规则生成编码
            sbSql.Append("'").Append((loginDeptId ?? "").Replace("'", "''")).Append("',");//登记部门
            sbSql.Append("'").Append(msScrap.applyFileName.Replace("'", "''")).Append("',");//申请单文件名称
            sbSql.Append("'").Append(msScrap.applyFileCode.Replace("'", "''")).Append("',");//申请单文件存储路径
            sbSql.Append("'").Append(msScrap.recordFileName.Replace("'", "''")).Append("',");//处置记录文件名称
            sbSql.Append("'").Append(msScrap.recordFileCode.Replace("'", "''")).Append("',");//处置后记录单文件存储路径
            sbSql.Append("'109001',");//处置状态109002：已处置 109003:处置中
            sbSql.Append("'").Append(msScrap.string140.Replace("'", "''")).Append("',");//处置事由
            sbSql.Append("'").Append(msScrap.string150.Replace("'", "''")).Append("',");//会计月
            sbSql.Append("'").Append(msScrap.string160.Replace("'", "''")).Append("',");//取得方式 
            sbSql.Append("'").Append(msScrap.scrapType.Replace("'", "''")).Append("',");//处置方式
            sbSql.Append("'").Append(msScrap.string180.Replace("'", "''")).Append("',");//折旧状态
            sbSql.Append("'").Append(msScrap.string190.Replace("'", "''")).Append("',");//会计科目
            sbSql.Append("'").Append(msScrap.string200.Replace("'", "''")).Append("',");//财政性资产形成方式
            sbSql.Append("'").Append(msScrap.string210.Replace("'", "''")).Append("',");//确认时间
            sbSql.Append("'").Append(msScrap.int220.Replace("'", "''")).Append("',");//确认人id
            sbSql.Append("'").Append(msScrap.int230.Replace("'", "''")).Append("',");//会计科目,长度减1
            sbSql.Append("'").Append(msScrap.int240.Replace("'", "''")).Append("',");//会计科目,长度减2
            sbSql.Append("'").Append(msScrap.int250.Replace("'", "''")).Append("',");//会计科目三级科目
            sbSql.Append("'").Append(msScrap.int260.Replace("'", "''")).Append("',");//会计科目四级科目
            sbSql.Append("'").Append(msScrap.category270.Replace("'", "''")).Append("',");//已处理备注，仅保存时候存入N
            sbSql.Append("'").Append(msScrap.category280.Replace("'", "''")).Append("',");//处理人备注，仅保存时候存入N
            sbSql.Append("'").Append(DateTime.Now.ToString()).Append("')");
            sqlList.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            #endregion

            #region 插入资产关系表
            MsScrapRel scrapRel = msScrap.scrapRel;
            string assetIds = scrapRel != null ? SqlIdList(scrapRel.assetIds) : "";
            string oldUseDeptId = string.Empty;
            string oldUserId = string.Empty;
            string sAssetId = string.Empty;
            DataSet dsUser = new AssetBLL().GetAssetDeptUserById(assetIds);
            string[] astIdArr = assetIds.Split(',');
            // string210 doubles as a comma-separated list of asset codes aligned by position with
            // the asset ids. An id of "0" means the asset is looked up by the code at the same
            // index. For example, ids "12,0" with codes ",A-7" use asset 12 directly and resolve
            // the second asset from code A-7. string210 must have at least as many entries as
            // there are ids.
            string[] assetCodeArr = msScrap.string210.Split(',');
            string UpdateSql = string.Empty;
            for (int i = 0; i < astIdArr.Length; i++)
            {
                sAssetId = astIdArr[i];
                #region 扫描处置批量处理，AssetId为空时赋值
                // An id of "0" skips the prefetched department and user lookup, because that asset
                // is resolved by code just below.
                if (sAssetId != "0")
                {
                    if (dsUser != null && dsUser.Tables.Count > 0)
                    {
                        DataRow[] drArr = dsUser.Tables[0].Select(" ASM_A1_10=" + sAssetId);

                        if (drArr.Length > 0)
                        {
                            oldUseDeptId = drArr[0]["ASM_A1_100"].ToString();
                            oldUserId = drArr[0]["ASM_A1_110"].ToString();
                        }
                    }
                }
                // The code lookup keeps the last matching asset with asm_a1_70 = 0 and also takes
                // its department and user. If no asset has that code, sAssetId stays "0" and the
                // existence check below rejects the whole batch.
                if (sAssetId == "0" && assetCodeArr[i].ToString() != "")
                {
                    #region SQL语句
                    IDataReader reader = DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + assetCodeArr[i].ToString().Replace("'", "''") + "'");
                    while (reader.Read())
                    {
                        sAssetId = reader["asm_a1_10"].ToString();
                        oldUseDeptId = reader["ASM_A1_100"].ToString();
                        oldUserId = reader["ASM_A1_110"].ToString();
                    }
                    reader.Close();
                    #endregion
                }
                #endregion
                // The link insert is built here but added to sqlList only after the asset passes
                // the checks below.
                sbSql.Append("INSERT INTO ASM_R5 (ASM_R5_10,ASM_R5_20,ASM_R5_30,ASM_R5_40) VALUES (");
                sbSql.Append("'").Append(sAssetId).Append("',");//资产ID
                sbSql.Append("'").Append(maxID).Append("',");//处置单ID
                sbSql.Append("'").Append(oldUseDeptId).Append("',");//处置前使用部门
                sbSql.Append("'").Append(oldUserId).Append("')");//处置前使用用户
                #region 微信上报自动生成处置单需验证资产状态，只能处置闲置、正常、维修中的资产

                // An asset is accepted only if it exists with asm_a1_70 '0' and its ASM_A1_120 is
                // 001001, 001002 or 001003. Each accepted asset gets its link row and ASM_A1_370 =
                // '051001'.
                string assetIdStatus = GetStatusById(sAssetId).ToString();
                if (IsCheckAsset(sAssetId))          //检验资产是否存在
                {
                    if (assetIdStatus == "001001")  //在用
                    {
                        sqlList.Add(sbSql.ToString());
                        UpdateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + sAssetId + ")";  //置为处置中
                        sqlList.Add(UpdateSql);
                        UpdateSql.Remove(0, UpdateSql.Length);
                    }
                    else if (assetIdStatus == "001002")  //闲置
                    {
                        sqlList.Add(sbSql.ToString());
                        UpdateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + sAssetId + ")";  //置为处置中
                        sqlList.Add(UpdateSql);
                        UpdateSql.Remove(0, UpdateSql.Length);
                    }
                    else if (assetIdStatus == "001003")  //维修
                    {
                        sqlList.Add(sbSql.ToString());
                        UpdateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + sAssetId + ")";  //置为处置中
                        sqlList.Add(UpdateSql);
                        UpdateSql.Remove(0, UpdateSql.Length);
                    }
                    else
                    {
                        // Any rejected asset empties the whole statement list, including the
                        // header insert and the links of assets already accepted, and stops the
                        // loop. The empty list then skips the database call and yields "-1", so
                        // the batch is all or nothing.
                        sqlList.Clear();
                        break;
                    }
                }
                else
                {
                    sqlList.Clear();
                    break;
                }
                #endregion
                sbSql.Remove(0, sbSql.ToString().Length);
            }
            #endregion

            #region 生成资产变化记录表SQL
            // With scrapCheck forced to "0" above, neither branch adds statements on this path.
            if (msScrap.scrapCheck.Equals("0"))//资产第一次申请转为处置中
            {
            }
            else if (msScrap.scrapCheck.Equals("2"))  //流程结束资产转处置审核通过
            {
                if (msScrap.scrapType.Equals("004001"))
                {
                    UpdateSql = "UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001006', ASM_A1_180='" + SqlText(msScrap.scrapType) + "',ASM_A1_400='" + DateLib.GetSysCurDateTime(FormatType.second) + "'   WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sqlList.Add(UpdateSql);
                    UpdateSql.Remove(0, UpdateSql.Length);
                }
                else
                {
                    UpdateSql = "UPDATE ASM_A1 SET ASM_A1_120='001005',ASM_A1_370='051000',ASM_A1_180='" + SqlText(msScrap.scrapType) + "',ASM_A1_400='" + DateLib.GetSysCurDateTime(FormatType.second) + "'   WHERE ASM_A1_10 IN (" + assetIds + ")";
                    sqlList.Add(UpdateSql);
                    UpdateSql.Remove(0, UpdateSql.Length);
                }
            }
            #endregion

            //实施
            int intResult = sqlList.Count > 0 ? DataAccessor.ExecuteNonQuery(sqlList) : -1;
            if (intResult > 0)
            {
                result.Add(maxID);
                result.Add("保存成功!");
            }
            else
            {
                result.Add("-1");
                result.Add("操作失败:服务器忙,请稍后再试!"); ;
            }
            return result;
        }

        private bool IsCheckAsset(string assetId)
        {
            // Returns true when at least one ASM_A1 row in the given id list has asm_a1_70 = '0'.
            // For a list such as "3,4", one such asset is enough.
            bool result = true;
            string sql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet dsAsset = DataAccessor.ExecuteDataSet(sql);
            if (dsAsset.Tables[0].Rows.Count > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        private string GetStatusById(string assetId)
        {
            // Returns ASM_A1_120 of the first asset with asm_a1_70 = '0' in the id list, or an
            // empty string when none matches, which the caller's status checks then reject.
            string result = string.Empty;
            string sql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet dsAsset = DataAccessor.ExecuteDataSet(sql);
            if (dsAsset.Tables[0].Rows.Count > 0)
            {
                result = dsAsset.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else
            {
                result = "";
            }
            return result;
        }
        #endregion

        #region 处置（EAM新建处置）
        /// <summary>
        /// 处置新增操作
        /// </summary>
        /// <param name="msScrap">资产处置实体</param>
        /// <returns>处理结果</returns>
        public EamMsResult EamNewWebScrap(EamMsScrap msScrap, string loginUserId, string assetIds)
        {
            // Same flow as NewWebScrap, but the asset ids are passed separately and the registrant
            // and department come from the entity. Assets are not resolved by code, many header
            // fields are written as empty strings, and accepted assets also get ASM_A1_380 =
            // '109003'. On success ResultCode carries the generated slip code instead of the id.
            EamMsResult result = new EamMsResult();
            StringBuilder sbSql = new StringBuilder();
            List<string> sqlList = new List<string>();

            CommonCodeInterface comInterface = new CommonCodeInterface();
            string codeValue = string.Empty;
            System.Xml.Linq.XElement xElement = comInterface.CreateCode("052016");
            codeValue = comInterface.ParseCode(xElement);

            #region 插入处置单
            sbSql.Append("INSERT INTO ASM_B5 (ASM_B5_10,ASM_B5_20,ASM_B5_30,ASM_B5_40,ASM_B5_50,ASM_B5_60,");
            sbSql.Append(" ASM_B5_70,ASM_B5_80,ASM_B5_90,ASM_B5_100,ASM_B5_110,ASM_B5_120,ASM_B5_130,");
            sbSql.Append(" ASM_B5_140,ASM_B5_150,ASM_B5_160,ASM_B5_170,ASM_B5_180,ASM_B5_190,ASM_B5_200,");
            sbSql.Append(" ASM_B5_210,ASM_B5_220,ASM_B5_230,ASM_B5_240,ASM_B5_250,ASM_B5_260,ASM_B5_270,");
            sbSql.Append(" ASM_B5_280,ASM_B5_300)");
            sbSql.Append(" VALUES (  ");
            string maxID = DataUtils.GetMaxId("ASM_B5", "ASM_B5_10").ToString();  //产生处置单id
            sbSql.Append("'").Append(maxID).Append("',");
            // As in NewWebScrap, the entity's strings are dereferenced directly. scrapReason,
            // scrapMemo, scrapDt, scrapUserId, scrapDeptId, the file names, string140, scrapWay,
            // string180-string200, int230 and int240 must all be non-null.
            sbSql.Append("'").Append(msScrap.scrapReason.Replace("'", "''")).Append("',");//处置原因
            sbSql.Append("'").Append(msScrap.scrapMemo.Replace("'", "''")).Append("',");//备注
            sbSql.Append("'").Append(msScrap.scrapDt.Replace("'", "''")).Append("',");//登记日期
            sbSql.Append("'").Append(msScrap.scrapUserId.Replace("'", "''")).Append("',");//登记人员
            sbSql.Append("'-1','").Append(codeValue).Append("',");//流程ID，编码规则生成编码
            sbSql.Append("'").Append(msScrap.scrapDeptId.Replace("'", "''")).Append("',");//登记人员部门
            sbSql.Append("'").Append(msScrap.applyFileName.Replace("'", "''")).Append("',");//申请单文件名称
            sbSql.Append("'").Append(msScrap.applyFileCode.Replace("'", "''")).Append("',");//申请单文件存储路径
            sbSql.Append("'").Append(msScrap.recordFileName.Replace("'", "''")).Append("',");//处置记录文件名称
            sbSql.Append("'").Append("").Append("',");//处置后记录单文件存储路径
            sbSql.Append("'109001',");//处置状态109001：处置中 109002:已处置
            sbSql.Append("'").Append(msScrap.string140.Replace("'", "''")).Append("',");//处置事由
            sbSql.Append("'").Append("").Append("',");//会计月
            sbSql.Append("'").Append("").Append("',");//取得方式 
            sbSql.Append("'").Append(msScrap.scrapWay.Replace("'", "''")).Append("',");//处置方式
            sbSql.Append("'").Append(msScrap.string180.Replace("'", "''")).Append("',");//折旧状态
            sbSql.Append("'").Append(msScrap.string190.Replace("'", "''")).Append("',");//会计科目
            sbSql.Append("'").Append(msScrap.string200.Replace("'", "''")).Append("',");//财政性资产形成方式
            sbSql.Append("'").Append("").Append("',");//确认时间
            sbSql.Append("'").Append("").Append("',");//确认人id
            sbSql.Append("'").Append(msScrap.int230.Replace("'", "''")).Append("',");//会计科目,长度减1
            sbSql.Append("'").Append(msScrap.int240.Replace("'", "''")).Append("',");//会计科目,长度减2
            sbSql.Append("'").Append("").Append("',");//会计科目三级科目
            sbSql.Append("'").Append("").Append("',");//会计科目四级科目
            sbSql.Append("'").Append("").Append("',");//已处理备注，仅保存时候存入N
            sbSql.Append("'").Append("").Append("',");//处理人备注，仅保存时候存入N
            sbSql.Append("'").Append(DateTime.Now.ToString()).Append("')");
            sqlList.Add(sbSql.ToString());
            sbSql.Remove(0, sbSql.ToString().Length);
            #endregion

            #region 插入资产关系表
            // SqlIdList checks the comma-separated ids and throws FormatException on a non-numeric
            // one. This method has no catch, so that exception reaches the caller before any
            // write.
            string assetIdss = SqlIdList(assetIds);
            string oldUseDeptId = string.Empty;
            string oldUserId = string.Empty;
            string sAssetId = string.Empty;
            DataSet dsUser = new AssetBLL().GetAssetDeptUserById(assetIdss);
            string[] astIdArr = assetIdss.Split(',');
            for (int i = 0; i < astIdArr.Length; i++)
            {
                sAssetId = astIdArr[i];
                if (dsUser != null && dsUser.Tables.Count > 0)
                {
                    DataRow[] drArr = dsUser.Tables[0].Select(" ASM_A1_10=" + sAssetId);
                    if (drArr.Length > 0)
                    {
                        oldUseDeptId = drArr[0]["ASM_A1_100"].ToString();
                        oldUserId = drArr[0]["ASM_A1_110"].ToString();
                    }
                }
                sbSql.Append("INSERT INTO ASM_R5 (ASM_R5_10,ASM_R5_20,ASM_R5_30,ASM_R5_40) VALUES (");
                sbSql.Append("'").Append(sAssetId).Append("',");//资产ID
                sbSql.Append("'").Append(maxID).Append("',");//处置单ID
                sbSql.Append("'").Append(oldUseDeptId).Append("',");//处置前使用部门
                sbSql.Append("'").Append(oldUserId).Append("')");//处置前使用用户

                #region 眼镜汇报自动生成处置单需验证资产状态，只能处置闲置、正常、维修中的资产

                // The acceptance rule matches NewWebScrap. A missing asset, or a status other than
                // 001001, 001002 or 001003, clears sqlList and breaks the loop, so nothing is
                // written and ResultNum is -1.
                string assetIdStatus = EamGetStatusById(sAssetId).ToString();
                if (EamIsCheckAsset(sAssetId))          //检验资产是否存在
                {
                    if (assetIdStatus == "001001")  //在用
                    {
                        sqlList.Add(sbSql.ToString());
                        //正常资产，也需要到处置确认操作
                        string UpdateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='109003' WHERE ASM_A1_10 IN (" + sAssetId + ")";  //置为处置中
                        sqlList.Add(UpdateSql);
                        UpdateSql.Remove(0, UpdateSql.Length);
                    }
                    else if (assetIdStatus == "001002")  //闲置
                    {
                        sqlList.Add(sbSql.ToString());
                        //闲置资产，也需要到处置确认操作
                        string UpdateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='109003' WHERE ASM_A1_10 IN (" + sAssetId + ")";  //置为处置中
                        sqlList.Add(UpdateSql);
                        UpdateSql.Remove(0, UpdateSql.Length);
                    }
                    else if (assetIdStatus == "001003")  //维修
                    {
                        sqlList.Add(sbSql.ToString());

                        //维修资产，也需要到处置确认操作
                        string UpdateSql = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='109003' WHERE ASM_A1_10 IN (" + sAssetId + ")";  //置为处置中
                        sqlList.Add(UpdateSql);
                        UpdateSql.Remove(0, UpdateSql.Length);
                    }
                    else
                    {
                        sqlList.Clear();
                        break;
                    }
                }
                else
                {
                    sqlList.Clear();
                    break;
                }
                #endregion
                sbSql.Remove(0, sbSql.ToString().Length);
            }
            #endregion

            //实施
            int intResult = sqlList.Count > 0 ? DataAccessor.ExecuteNonQuery(sqlList) : -1;
            if (intResult > 0)
            {
                result.ResultNum = "1";
                result.ResultMsg = "保存成功";
                result.ResultCode = codeValue;
            }
            else
            {
                result.ResultNum = "-1";
                result.ResultMsg = "操作失败:服务器忙,请稍后再试!"; ;
            }
            return result;
        }

        private bool EamIsCheckAsset(string assetId)
        {
            // Same query and rule as IsCheckAsset: true when any listed id has an ASM_A1 row with
            // asm_a1_70 = '0'.
            bool result = true;
            string sql = string.Format("select * from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet dsAsset = DataAccessor.ExecuteDataSet(sql);
            if (dsAsset.Tables[0].Rows.Count > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        private string EamGetStatusById(string assetId)
        {
            // Same as GetStatusById: the first matching asset's ASM_A1_120, or an empty string.
            string result = string.Empty;
            string sql = string.Format("select asm_a1_120 from asm_a1 where asm_a1_10 in (" + assetId + ") and asm_a1_70='0' ");
            DataSet dsAsset = DataAccessor.ExecuteDataSet(sql);
            if (dsAsset.Tables[0].Rows.Count > 0)
            {
                result = dsAsset.Tables[0].Rows[0]["asm_a1_120"].ToString();
            }
            else
            {
                result = "";
            }
            return result;
        }
        #endregion

        #region 审核处置功能相关

        /// <summary>
        /// 验证处置单中是否含有已处置或处置中的记录，如果有则返回错误提示信息
        /// </summary>
        /// <param name="scrapRecIds">处置单编号集合：“scrapRecIds”</param>
        /// <returns>验证过后的错误提示信息。由、隔开</returns>
        public string ValidateScrapStatus(string scrapRecIds)
        {
            // Reports, by slip code, which of the given slips are already in state 109002 or
            // 109003. For example, slips with codes X (109003), Y (0) and Z (109002) give
            // "【X】、【Z】". An empty string means none matched. The ids are checked by SqlIdList.
            string strSql = "SELECT ASM_B5_10 AS scrapRecId,ASM_B5_70 as scrapCode,ASM_B5_130 as scrapState" +
                "  FROM ASM_B5 WHERE ASM_B5_10 IN (" + SqlIdList(scrapRecIds) + ")";
            StringBuilder sbMessage = new StringBuilder();
            string resultStr = string.Empty;
            DataTable dt = DataAccessor.ExecuteDataSet(strSql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //处置单状态为已处置或处置中
                    if (dt.Rows[i]["scrapState"].ToString().Equals("109002") ||
                        dt.Rows[i]["scrapState"].ToString().Equals("109003"))  
                    {
                        sbMessage.Append("【").Append(dt.Rows[i]["scrapCode"].ToString()).Append("】、");
                    }
                }
                if (!string.IsNullOrEmpty(sbMessage.ToString()))
                {
                    // Cutting at the last 、 drops the separator added after the final code.
                    resultStr = sbMessage.ToString().Substring(0, sbMessage.ToString().LastIndexOf('、'));
                }
            }
            return resultStr;
        }
       
        /// <summary>
        /// 根据处置单ID获取处置单的基础信息
        /// </summary>
        /// <returns>基础信息的集合 type 是DataTable</returns>
        public DataTable GetRelationInfoByScrapIds(string scrapIds)
        {
            // Returns one row per asset link of the given slips. The link columns are aliased as
            // assetsId, scrapRecId, oldUseDeptId and oldUserId, and the header's disposal type and
            // registrant are joined in. DeleteById, updateScrapInfo and SetScrapComplete read
            // these aliases, and ConfirmScrap expects a table of this shape. A non-numeric id
            // throws FormatException from SqlIdList.
            string strSql = "SELECT ASM_R5_10 as assetsId, ASM_R5_20 as scrapRecId, ASM_R5_30 as oldUseDeptId" +
                "   , ASM_R5_40 as oldUserId,ASM_B5_170,ASM_B5_50 FROM (ASM_R5" +
                "  LEFT JOIN ASM_B5 ON ASM_B5.ASM_B5_10=ASM_R5.ASM_R5_20) WHERE " +
                "ASM_R5_20 in (" + SqlIdList(scrapIds) + ")";

            return DataAccessor.ExecuteDataSet(strSql).Tables[0];
        }

        /// <summary>
        /// 确认处置单后，批量处理资产状态并将处置单置为已处置
        /// </summary>
        /// <param name="dtRelation">资产与处置单基础信息</param>
        /// <returns>操作结果</returns>
        public MsResult ConfirmScrap(DataTable dtRelation)
        {
            // Finalises the slips described by a GetRelationInfoByScrapIds table. For each link
            // row it updates the asset and sets the header to '109002', with the logged-in user as
            // confirmer (ASM_B5_220) and the current time (ASM_B5_210). A null or empty table
            // returns an MsResult with no fields set.
            LoginUser loginUser = Common.MsLoginUser;
            MsResult msresult = new MsResult();
            List<string> sqlList = new List<string>();
            //获取格式化日期
            string date = DateLib.GetSysCurDateTime(FormatType.second);
            StringBuilder sbSql = new StringBuilder();
            try
            {
                if (dtRelation != null && dtRelation.Rows.Count > 0)
                {
                    for (int i = 0; i < dtRelation.Rows.Count; i++)
                    {
                        //报损
                        if (dtRelation.Rows[i]["ASM_B5_170"].ToString().Equals("004001"))
                        {
                            // In the 004001 branch, ASM_A1_920 takes the slip's registrant
                            // (ASM_B5_50 from the row), while the other branch uses the logged-in
                            // user. Asset and slip ids are spliced in unquoted.
                            sbSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001006',ASM_A1_920=" 
                                + dtRelation.Rows[i]["ASM_B5_50"].ToString()+ ", ASM_A1_370='051000',ASM_A1_180='" +
                                dtRelation.Rows[i]["ASM_B5_170"].ToString() + "',ASM_A1_400='" + date + "' ");
                            sbSql.Append(" WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString() + " ");
                            sqlList.Add(sbSql.ToString());
                            sbSql.Clear();
                            //修改处置单状态
                            sbSql.Append(" UPDATE ASM_B5 SET ASM_B5_130='109002',ASM_B5_220=" + loginUser.UserId + 
                                ",ASM_B5_210='" + date + "' WHERE ASM_B5_10=" + dtRelation.Rows[i]["scrapRecId"].ToString());
                            sqlList.Add(sbSql.ToString());
                            sbSql.Clear();
                        }
                        else//报废
                        {
                            sbSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001005',ASM_A1_370='051000', ");
                            sbSql.Append(" ASM_A1_920=" + loginUser.UserId + ", ASM_A1_180='" +
                                dtRelation.Rows[i]["ASM_B5_170"].ToString().Replace("'","''") + "',ASM_A1_400='" + date + "'");
                            sbSql.Append(" WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString());
                            sqlList.Add(sbSql.ToString());
                            sbSql.Clear();
                            //修改处置单状态
                            sbSql.Append(" UPDATE ASM_B5 SET ASM_B5_130='109002' ,ASM_B5_220=" + loginUser.UserId
                                + ",ASM_B5_210='" + date + "' WHERE ASM_B5_10=" + dtRelation.Rows[i]["scrapRecId"].ToString());
                            sqlList.Add(sbSql.ToString());
                            sbSql.Clear();
                        }
                    }
                    //数据库操作完成
                    int result = DataAccessor.ExecuteNonQuery(sqlList);
                    if (result > 0)
                    {
                        msresult.resultBool = true;
                        msresult.inum = 1;
                        msresult.resultNum = "1";
                        msresult.resultMsg = "保存成功！";
                    }
                    else
                    {
                        msresult.resultBool = false;
                        msresult.inum = -1;
                        msresult.resultNum = "-1";
                        msresult.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception e)
            {
                msresult.resultBool = false;
                msresult.inum = -990;
                msresult.resultNum = "-990";
                msresult.resultMsg = e.Message;
            }
            return msresult;
        }
        #endregion

        #region 处置审计报表资产报废单 start 
        /// <summary>
        /// 资产处置查询
        /// 报表展现数据集  
        /// </summary>
        /// <returns></returns>
        public DataSet GetRetireDetail(MsQuery msQuery)
        {

            // Returns report rows, one per asset-to-slip link, for assets with ASM_A1_70 = '0'.
            // Besides the list placeholders, it maps $$scrapType$$ to ASM_B5_170 and $$assetType$$
            // to ASM_A1_60. The condition is appended after AND, so it must be non-empty.
            SysCommonInterface scInterface = new SysCommonInterface();
            SysRightInterface srInterface = new SysRightInterface();
            string queryText = msQuery.queryText;

            #region 如果查询条件中含有待处理的字段，替换成对应的字段
            if (!string.IsNullOrEmpty(queryText))
            {
                queryText = queryText.Replace("$$scrapUserId$$", "ASM_B5_50");
                queryText = queryText.Replace("$$scrapDeptIds$$", "ASM_B5_80");
                queryText = queryText.Replace("$$scrapDt$$", "ASM_B5_40");
                queryText = queryText.Replace("$$scrapState$$", "ASM_B5_130");
                queryText = queryText.Replace("$$scrapType$$", "ASM_B5_170");
                queryText = queryText.Replace("$$assetType$$", "ASM_A1_60");
            }

            #endregion
            StringBuilder sbSql = new StringBuilder();

           
            // ID joins the asset id and the slip id; asset 12 on slip 5 gives "12_5". This gives
            // each row a distinct key even when an asset appears on several slips.
            sbSql.Append(" SELECT  CStr(ASM_A1_10)+'_'+CStr(B.ASM_B5_10) AS ID, ");
            sbSql.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B5_70 AS SCRAPCODE,B.ASM_B5_10 as SCRAPID,");
            sbSql.Append(" S2.SYS_A2_20 AS SCRAPDEPTNAME,S1.SYS_A1_40 AS SCRAPUSERNAME,B.ASM_B5_40 AS SCRAPDATE,");
            sbSql.Append(" B.ASM_B5_30 AS SCRAPMEMO,C.BAS_A1_40 AS SCRAPSTATE,FS.BAS_A1_40 AS SCRAPTYPENAME FROM (((((((ASM_A1 A");
            sbSql.Append(" LEFT JOIN ASM_R5 R ON R.ASM_R5_10=A.ASM_A1_10)");
            sbSql.Append(" LEFT JOIN ASM_B5 B ON B.ASM_B5_10 = R.ASM_R5_20)");
            sbSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B5_80 = S2.SYS_A2_10) ");
            sbSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B5_50 = S1.SYS_A1_10) ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B5_130 = C.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN BAS_A1 FS ON B.ASM_B5_170 = FS.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80 = D.DIC_A4_10)");
            // The query starts from ASM_A1 and left-joins the links, so this filter keeps only
            // assets that belong to at least one slip.
            sbSql.Append(" WHERE A.ASM_A1_70='0' AND B.ASM_B5_10 IS NOT NULL  AND ");
            sbSql.Append(queryText);
            sbSql.Append(" ORDER BY B.ASM_B5_40 DESC");

            return DataAccessor.ExecuteDataSet(sbSql.ToString());
        }
        #endregion

        #region 资产报废处置单 start    
        /// <summary>
        /// 资产处置查询
        /// 资产报废处置单
        /// </summary>
        /// <returns></returns>
        public DataSet GetScrapReport(string recordId)
        {
            // Builds the printable DataSet for one or more slips. Table "scrap" holds header
            // fields; "scrapRel" holds each link's asset code and prior user and department;
            // "asset" holds full asset rows from AssetBLL.GetAssetSQL plus the slip id and the
            // prior user and department. A table is added only when it has rows, so consumers must
            // look tables up by name.
            DataSet ds = new DataSet();
            StringBuilder sbSql = new StringBuilder();

            //获取处置记录的ASSETID
            recordId = SqlIdList(recordId);
            // sqlOfAssetId limits the link query to assets actually linked to these slips. The
            // checked id list is reused in every query below.
            String sqlOfAssetId = GetAssetIDForRetire(recordId);


            sbSql.Append("SELECT ");
            sbSql.Append(" B.ASM_B5_70 as 处置单编号,B7.BAS_A1_40 as 处置状态,");
            sbSql.Append(" B.ASM_B5_40 as 登记时间,B.ASM_B5_170 as 处置方式,");
            sbSql.Append(" S1.SYS_A1_40 as 经办人,C4.SYS_A2_20 as 经办部门,");
            sbSql.Append(" B.ASM_B5_20 as 处置原因,B.ASM_B5_110 as 处置结果,");
            sbSql.Append(" B.ASM_B5_30 as 处置备注,B4.SYS_A1_40 as 修改人员,");
            sbSql.Append(" B.ASM_B5_300 as 修改时间,B3.SYS_A1_40 as 录入人员,");
            sbSql.Append(" B.ASM_B5_9995 as 创建时间, C3.SYS_A2_20 as 所属部门,");
            sbSql.Append(" B.ASM_B5_10 AS id ");
            // The eight '(' pair with the eight joins; B1 and B2 are joined but not selected.
            sbSql.Append(" FROM ((((((((ASM_B5 B");
            sbSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 =B.ASM_B5_170) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30 =B.ASM_B5_160) ");
            sbSql.Append(" LEFT JOIN SYS_A1 B3 ON B.ASM_B5_9994 = B3.SYS_A1_10) ");
            sbSql.Append(" LEFT JOIN SYS_A2 C3 ON B.ASM_B5_9991 = C3.SYS_A2_10) ");

            sbSql.Append(" LEFT JOIN SYS_A1 B4 ON B.ASM_B5_290 = B4.SYS_A1_10) ");
            sbSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B5_50 = S1.SYS_A1_10) ");
            sbSql.Append(" LEFT JOIN SYS_A2 C4 ON B.ASM_B5_80 = C4.SYS_A2_10) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B7 ON B7.BAS_A1_30 =B.ASM_B5_130) ");

            sbSql.Append(" WHERE ASM_B5_10 IN (").Append(recordId).Append(")");
            sbSql.Append(";");
            
            DataTable dt1 = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
            sbSql.Clear();

            //资产报废单的资产明细信息

            sbSql.Append(" SELECT U.SYS_A1_40 AS 处置前使用人员,D.SYS_A2_20 as 处置前使用部门,A.ASM_A1_20 as 资产编号,");
            sbSql.Append(" R.ASM_R5_10 AS 资产Id,R.ASM_R5_20 as id ");
            // The three '(' pair with three joins. The prior department and user names come from
            // ASM_R5_30 and ASM_R5_40, the values saved when the slip was created.
            sbSql.Append(" FROM (((ASM_R5 R");
            sbSql.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R5_40 = U.SYS_A1_10) ");
            sbSql.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R5_30 = D.SYS_A2_10) ");
            sbSql.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R5_10) ");

            sbSql.Append(" where ASM_R5_20 in (").Append(recordId).Append(") and ASM_R5_10 in (").Append(sqlOfAssetId);
            sbSql.Append(") ");
            sbSql.Append(";");

            DataTable dt2 = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
            sbSql.Clear();

            //资产报废单存在多条记录，资产也会存在多条

            DataTable dtAsset = null;

            //分割处置记录id
            string[] arrRecordId = recordId.Split(',');

            //创建AssetBLL的对象
            if (arrRecordId.Length > 0)
            {
                // Each slip id is turned into an asset subquery for AssetBLL.GetAssetSQL, so the
                // asset columns are whatever that method selects. The extra id column, added
                // before the first Clone, gives each row of dtAsset its slip id. Later rows are
                // copied by ItemArray, which relies on every dtTemp having the same column order.
                AssetBLL assetBll = new AssetBLL();
                //资产报废单的资产的信息
                for (int i = 0; i < arrRecordId.Length; i++)
                {
                    //获得每条记录的Asset的ID
                    String sqlOfForRetireId = "SELECT ASM_R5_10 FROM ASM_R5 WHERE ASM_R5_20=" + arrRecordId[i];
                    //设置SQL
                    String sqlAll = assetBll.GetAssetSQL(sqlOfForRetireId);
                    DataTable dtTemp = DataAccessor.ExecuteDataSet(sqlAll).Tables[0];
                    DataColumn dc = new DataColumn("id",typeof(string));
                    dtTemp.Columns.Add(dc);
                    if (null == dtAsset)
                    {
                        // Clone copies the schema only; the rows are added below.
                        dtAsset = dtTemp.Clone();
                    }
                    //设置数据
                    foreach (DataRow dr in dtTemp.Rows)
                    {
                        dr["id"] = arrRecordId[i];
                        dtAsset.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }


            if (dt1 != null && dt1.Rows.Count > 0)
            {
                dt1.TableName = "scrap";
                // Copy is used because dt1 still belongs to the DataSet returned by
                // ExecuteDataSet, and a DataTable can belong to only one DataSet; adding it
                // directly would throw ArgumentException.
                ds.Tables.Add(dt1.Copy());
            }

            if (dt2 != null && dt2.Rows.Count > 0)
            {
                dt2.TableName = "scrapRel";
                ds.Tables.Add(dt2.Copy());
            }
            //添加两列
            if (dt2 != null && null != dtAsset)
            {
                // The two prior-owner columns are added after the rows exist, so they start as
                // null and are filled by matching the asset code (资产编号) against dt2. Only the
                // first match is used, so an asset on two slips gets the first link's values.
                DataColumn nameDept = new DataColumn("处置前使用部门",typeof(string));
                dtAsset.Columns.Add(nameDept);
                DataColumn nameUser = new DataColumn("处置前使用人员",typeof(string));
                dtAsset.Columns.Add(nameUser);
                DataRow[] dataRowArray = null;
                for (int i = 0; i < dtAsset.Rows.Count; i++)
                {
                    string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
                    dataRowArray = dt2.Select(" 资产编号='" + assetCode + "'");
                    if (dataRowArray != null && dataRowArray.Length > 0)
                    {
                        dtAsset.Rows[i]["处置前使用部门"] = dataRowArray[0]["处置前使用部门"].ToString();
                        dtAsset.Rows[i]["处置前使用人员"] = dataRowArray[0]["处置前使用人员"].ToString();
                    }
                }
            }
            if (dtAsset != null && dtAsset.Rows.Count > 0)
            {
                dtAsset.TableName = "asset";
                ds.Tables.Add(dtAsset.Copy());
            }
           
            sbSql = null;
            return ds;

        }
        #endregion


        #region 用户设计器
        /// <summary>
        /// 资产处置查询
        /// 资产报废处置单 用户设计
        /// </summary>
        /// <returns></returns>
        public DataSet GetScrapReportForDesign()
        {
            // Supplies sample data for the report designer. It builds the same tables as
            // GetScrapReport from a single ASM_B5 row chosen by TOP 1 with no ORDER BY. No
            // "scrapRel" table is added here, and an empty ASM_B5 yields an empty DataSet.
            DataSet ds = new DataSet();
            StringBuilder sbSql = new StringBuilder();

     
            sbSql.Append("SELECT top 1 ");
            sbSql.Append(" B.ASM_B5_70 as 处置单编号,B7.BAS_A1_40 as 处置状态,");
            sbSql.Append(" B.ASM_B5_40 as 登记时间,B.ASM_B5_170 as 处置方式,");
            sbSql.Append(" S1.SYS_A1_40 as 经办人,C4.SYS_A2_20 as 经办部门,");
            sbSql.Append(" B.ASM_B5_20 as 处置原因,B.ASM_B5_110 as 处置结果,");
            sbSql.Append(" B.ASM_B5_30 as 处置备注,B4.SYS_A1_40 as 修改人员,");
            sbSql.Append(" B.ASM_B5_300 as 修改时间,B3.SYS_A1_40 as 录入人员,");
            sbSql.Append(" B.ASM_B5_9995 as 创建时间, C3.SYS_A2_20 as 所属部门,");
            sbSql.Append(" B.ASM_B5_10 AS id ");
            sbSql.Append(" FROM ((((((((ASM_B5 B");
            sbSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 =B.ASM_B5_170) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30 =B.ASM_B5_160) ");
            sbSql.Append(" LEFT JOIN SYS_A1 B3 ON B.ASM_B5_9994 = B3.SYS_A1_10) ");
            sbSql.Append(" LEFT JOIN SYS_A2 C3 ON B.ASM_B5_9991 = C3.SYS_A2_10) ");

            sbSql.Append(" LEFT JOIN SYS_A1 B4 ON B.ASM_B5_290 = B4.SYS_A1_10) ");
            sbSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B5_50 = S1.SYS_A1_10) ");
            sbSql.Append(" LEFT JOIN SYS_A2 C4 ON B.ASM_B5_80 = C4.SYS_A2_10) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B7 ON B7.BAS_A1_30 =B.ASM_B5_130) ");
            sbSql.Append(";");
            DataTable dt1 = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
            sbSql.Clear();
            string recordId = string.Empty;
            string sqlOfAssetId = string.Empty;
            // The sample slip's id drives everything below. Without a row, recordId stays empty
            // and the empty DataSet is returned.
            if (dt1.Rows.Count > 0)
            {
                recordId = dt1.Rows[0]["id"].ToString();
                //获取处置记录的ASSETID
                sqlOfAssetId = GetAssetIDForRetire(recordId);
            }

            if (!string.IsNullOrEmpty(recordId))
            {
                //资产报废单的资产明细信息

                sbSql.Append(" SELECT U.SYS_A1_40 AS 处置前使用人员,D.SYS_A2_20 as 处置前使用部门,A.ASM_A1_20 as 资产编号,");
                sbSql.Append(" R.ASM_R5_10 AS 资产Id,R.ASM_R5_20 as id ");
                sbSql.Append(" FROM (((ASM_R5 R");
                sbSql.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R5_40 = U.SYS_A1_10) ");
                sbSql.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R5_30 = D.SYS_A2_10) ");
                sbSql.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R5_10) ");

                sbSql.Append(" where ASM_R5_20 in (").Append(recordId).Append(") and ASM_R5_10 in (").Append(sqlOfAssetId);
                sbSql.Append(") ");
                sbSql.Append(";");

                DataTable dt2 = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
                sbSql.Clear();

                //资产报废单存在多条记录，资产也会存在多条

                DataTable dtAsset = null;

                //分割处置记录id
                string[] arrRecordId = recordId.Split(',');

                //创建AssetBLL的对象
                if (arrRecordId.Length > 0)
                {
                    AssetBLL assetBll = new AssetBLL();
                    //资产报废单的资产的信息
                    for (int i = 0; i < arrRecordId.Length; i++)
                    {
                        //获得每条记录的Asset的ID
                        String sqlOfForRetireId = "SELECT ASM_R5_10 FROM ASM_R5 WHERE ASM_R5_20=" + arrRecordId[i];
                        //设置SQL
                        String sqlAll = assetBll.GetAssetSQL(sqlOfForRetireId);
                        DataTable dtTemp = DataAccessor.ExecuteDataSet(sqlAll).Tables[0];
                        DataColumn dc = new DataColumn("id", typeof(string));
                        dtTemp.Columns.Add(dc);
                        if (null == dtAsset)
                        {
                            dtAsset = dtTemp.Clone();
                        }
                        //设置数据
                        foreach (DataRow dr in dtTemp.Rows)
                        {
                            dr["id"] = arrRecordId[i];
                            dtAsset.Rows.Add(dr.ItemArray);
                        }
                        dc = null;
                    }
                }


                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    dt1.TableName = "scrap";
                    ds.Tables.Add(dt1.Copy());
                }

                //添加两列
                if (dt2 != null && null != dtAsset)
                {
                    DataColumn nameDept = new DataColumn("处置前使用部门", typeof(string));
                    dtAsset.Columns.Add(nameDept);
                    DataColumn nameUser = new DataColumn("处置前使用人员", typeof(string));
                    dtAsset.Columns.Add(nameUser);
                    DataRow[] dataRowArray = null;
                    for (int i = 0; i < dtAsset.Rows.Count; i++)
                    {
                        string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
                        dataRowArray = dt2.Select(" 资产编号='" + assetCode + "'");
                        if (dataRowArray != null && dataRowArray.Length > 0)
                        {
                            dtAsset.Rows[i]["处置前使用部门"] = dataRowArray[0]["处置前使用部门"].ToString();
                            dtAsset.Rows[i]["处置前使用人员"] = dataRowArray[0]["处置前使用人员"].ToString();
                        }
                    }
                }
                if (dtAsset != null && dtAsset.Rows.Count > 0)
                {
                    dtAsset.TableName = "asset";
                    ds.Tables.Add(dtAsset.Copy());
                }
                sbSql = null;
            }
            return ds;

        }

        #endregion

        /// <summary>
        /// 获取处置记录对应的资产ID
        /// </summary>
        /// <param name="recordId">处置记录Id</param>
        /// <returns></returns>
        private string GetAssetIDForRetire(string recordId)
        {
            // Returns the ASM_R5_10 values for the given slip ids, comma-joined, for example
            // "7,9". The id list is placed inside IN (...) as passed, so the caller hands in the
            // list already checked by SqlIdList.
            string sql = "select ASM_R5_10 from ASM_R5 where ASM_R5_20 in (" + recordId + ")";

            string astIds = "";

            using (IDataReader rs = DataAccessor.ExecuteReader(sql.ToString()))
            {
                while (rs.Read())
                {
                    astIds += astIds == "" ? rs["ASM_R5_10"].ToString() : "," + rs["ASM_R5_10"].ToString();
                }
            }
            return astIds;
        }

        private static string SqlText(string value)
        {
            // Prepares a text value for a single-quoted literal by doubling its quotes; null
            // becomes empty. For example, a'b becomes a''b. The surrounding quotes are added by
            // the caller.
            return (value ?? "").Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            // Validation only. The value must parse as a decimal in invariant culture with
            // NumberStyles.Float, which allows leading and trailing spaces, a sign, a decimal
            // point and an exponent; it is then returned unchanged for unquoted insertion. " 42",
            // "-1" and "1e3" pass, while "4,2", "" and null throw FormatException.
            decimal number;
            if (!decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("数值格式不正确！");
            }
            return value;
        }

        private static string SqlIdList(string ids)
        {
            // Checks every comma-separated id with SqlNumber and returns the list unchanged. Null
            // or empty input is returned as is, and blank segments are skipped, so "3,,5" passes
            // while "3,x" throws FormatException.
            if (string.IsNullOrEmpty(ids))
                return ids;
            foreach (string id in ids.Split(','))
            {
                if (id.Trim().Length > 0)
                    SqlNumber(id);
            }
            return ids;
        }



        /// <summary>
        /// 获取处置报表详细信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetScrapDetailReport(string assetIds, string retireIds)
        {
            // Returns full asset detail joined with its disposal link and slip header for the
            // given asset ids and slip ids, with the first table named "asset". Both lists go
            // through SqlIdList. The catch swallows every exception, so a failure before the query
            // completes returns the empty DataSet created here.
            StringBuilder sbSql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                sbSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                sbSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                sbSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                sbSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                sbSql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                sbSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                sbSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                sbSql.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                sbSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                sbSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                sbSql.Append(" A.ASM_A1_400 AS 报废日期,ASM_A1_500 AS 使用月限,");
                sbSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                sbSql.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                sbSql.Append(" ASM_A1_450 AS 最后标签打印时间,");
                sbSql.Append(" B5.ASM_B5_70 as 处置单编号,B7.BAS_A1_40 as 处置状态,");
                sbSql.Append(" B5.ASM_B5_170 as 处置方式,B5.ASM_B5_40 as 处置时间,");
                sbSql.Append(" S1.SYS_A1_40 AS 处置前使用人员,s2.SYS_A2_20 as 处置前使用部门,");
                sbSql.Append(" S3.SYS_A1_40 as 经办人员,C4.SYS_A2_20 as 经办部门,");
                sbSql.Append(" B5.ASM_B5_20 as 处置原因,B5.ASM_B5_110 as 处置结果,");
                sbSql.Append(" B5.ASM_B5_30 as 处置备注,B4.SYS_A1_40 as 修改人,");
                sbSql.Append(" B5.ASM_B5_300 as 修改时间,B3.SYS_A1_40 as 录入人员,");
                sbSql.Append("B5.ASM_B5_9995 as 创建时间, c3.SYS_A2_20 as 所属部门 ");
                // The twenty-seven '(' pair with the twenty-seven joins: fifteen lookups on
                // ASM_A1, eight on the link and slip header, and four more on the header.
                sbSql.Append(" FROM (((((((((((((((((((((((((((ASM_A1  A");
                sbSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                sbSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                sbSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                sbSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                sbSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");
                sbSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                sbSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");

                sbSql.Append(" LEFT JOIN ASM_R5 R5 ON A.ASM_A1_10=R5.ASM_R5_10) ");
                sbSql.Append(" LEFT JOIN SYS_A1 S1 ON R5.ASM_R5_40 = S1.SYS_A1_10) ");
                sbSql.Append(" LEFT JOIN SYS_A2 S2 ON R5.ASM_R5_30 = S2.SYS_A2_10) ");
                sbSql.Append(" LEFT JOIN ASM_B5 B5 ON B5.ASM_B5_10=R5.ASM_R5_20) ");
                sbSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 =B5.ASM_B5_170) ");
                sbSql.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30 =B5.ASM_B5_160) ");
                sbSql.Append(" LEFT JOIN SYS_A1 B3 ON B5.ASM_B5_9994 = B3.SYS_A1_10) ");
                sbSql.Append(" LEFT JOIN SYS_A2 C3 ON B5.ASM_B5_9991 = C3.SYS_A2_10) ");

                sbSql.Append(" LEFT JOIN SYS_A1 B4 ON B5.ASM_B5_290 = B4.SYS_A1_10) ");
                sbSql.Append(" LEFT JOIN SYS_A1 S3 ON B5.ASM_B5_50 = S3.SYS_A1_10) ");
                sbSql.Append(" LEFT JOIN SYS_A2 C4 ON B5.ASM_B5_80 = C4.SYS_A2_10) ");
                sbSql.Append(" LEFT JOIN BAS_A1 B7 ON B7.BAS_A1_30 =B5.ASM_B5_130) ");

                // Filtering on both ASM_R5_10 and ASM_R5_20 limits the rows to the requested asset
                // and slip ids, and only assets with asm_a1_70 = '0' are kept.
                sbSql.Append(" where ASM_R5_10 in (").Append(SqlIdList(assetIds));
                sbSql.Append(") and asm_a1_70='0' and ASM_R5_20 in (").Append(SqlIdList(retireIds));
                sbSql.Append(")");

                ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
                // Naming the first table "asset" lets the report bind to the same table name that
                // GetScrapReport uses for its asset rows.
                ds.Tables[0].TableName ="asset";
            }
            catch (Exception)
            {
            }

            return ds;
        }


        /// <summary>
        /// 获取处置报表详细信息--用户设计用
        /// </summary>
        /// <returns></returns>
        public DataSet GetScrapDetailReportForDesign()
        {
            // Designer sample for GetScrapDetailReport. It takes one link row by TOP 1 and then
            // runs the same detail query for that asset and slip. With no links, or on any
            // exception, it returns the empty DataSet.
            StringBuilder sbSql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                //根据处置单的记录Id查找对应的资产Id
                string astId = string.Empty;
                string recordId = string.Empty;
                string eAssetIdSql = "SELECT TOP 1 ASM_R5_10,ASM_R5_20 FROM ASM_R5";

                using (IDataReader rs = DataAccessor.ExecuteReader(eAssetIdSql))
                {
                    while (rs.Read())
                    {
                        // The loop keeps the asset and slip ids of the single TOP 1 row. Both must
                        // be non-empty for the detail query to run.
                        astId = rs["ASM_R5_10"].ToString();
                        recordId = rs["ASM_R5_20"].ToString();
                    }
                    rs.Close();
                }

                if (!string.IsNullOrEmpty(astId) && !string.IsNullOrEmpty(recordId))
                {
                    sbSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                    sbSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                    sbSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                    sbSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                    sbSql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                    sbSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
                    sbSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                    sbSql.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                    sbSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
                    sbSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
                    sbSql.Append(" A.ASM_A1_400 AS 报废日期,ASM_A1_500 AS 使用月限,");
                    sbSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                    sbSql.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                    sbSql.Append(" ASM_A1_450 AS 最后标签打印时间,");
                    sbSql.Append(" B5.ASM_B5_70 as 处置单编号,B7.BAS_A1_40 as 处置状态,");
                    sbSql.Append(" B5.ASM_B5_170 as 处置方式,B5.ASM_B5_40 as 处置时间,");
                    sbSql.Append(" S1.SYS_A1_40 AS 处置前使用人员,s2.SYS_A2_20 as 处置前使用部门,");
                    sbSql.Append(" S3.SYS_A1_40 as 经办人员,C4.SYS_A2_20 as 经办部门,");
                    sbSql.Append(" B5.ASM_B5_20 as 处置原因,B5.ASM_B5_110 as 处置结果,");
                    sbSql.Append(" B5.ASM_B5_30 as 处置备注,B4.SYS_A1_40 as 修改人,");
                    sbSql.Append(" B5.ASM_B5_300 as 修改时间,B3.SYS_A1_40 as 录入人员,");
                    sbSql.Append("B5.ASM_B5_9995 as 创建时间, c3.SYS_A2_20 as 所属部门 ");
                    sbSql.Append(" FROM (((((((((((((((((((((((((((ASM_A1  A");
                    sbSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                    sbSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                    sbSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                    sbSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                    sbSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
                    sbSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                    sbSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");

                    sbSql.Append(" LEFT JOIN ASM_R5 R5 ON A.ASM_A1_10=R5.ASM_R5_10) ");
                    sbSql.Append(" LEFT JOIN SYS_A1 S1 ON R5.ASM_R5_40 = S1.SYS_A1_10) ");
                    sbSql.Append(" LEFT JOIN SYS_A2 S2 ON R5.ASM_R5_30 = S2.SYS_A2_10) ");
                    sbSql.Append(" LEFT JOIN ASM_B5 B5 ON B5.ASM_B5_10=R5.ASM_R5_20) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 =B5.ASM_B5_170) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30 =B5.ASM_B5_160) ");
                    sbSql.Append(" LEFT JOIN SYS_A1 B3 ON B5.ASM_B5_9994 = B3.SYS_A1_10) ");
                    sbSql.Append(" LEFT JOIN SYS_A2 C3 ON B5.ASM_B5_9991 = C3.SYS_A2_10) ");

                    sbSql.Append(" LEFT JOIN SYS_A1 B4 ON B5.ASM_B5_290 = B4.SYS_A1_10) ");
                    sbSql.Append(" LEFT JOIN SYS_A1 S3 ON B5.ASM_B5_50 = S3.SYS_A1_10) ");
                    sbSql.Append(" LEFT JOIN SYS_A2 C4 ON B5.ASM_B5_80 = C4.SYS_A2_10) ");
                    sbSql.Append(" LEFT JOIN BAS_A1 B7 ON B7.BAS_A1_30 =B5.ASM_B5_130) ");

                    sbSql.Append(" where ASM_R5_10 in (").Append(astId);
                    sbSql.Append(") and asm_a1_70='0' and ASM_R5_20 in (").Append(recordId);
                    sbSql.Append(")");

                    ds = DataAccessor.ExecuteDataSet(sbSql.ToString());
                    ds.Tables[0].TableName = "asset";
                }

            }
            catch (Exception)
            {
            }

            return ds;
        }

        
        /// <summary>
        /// 功能描述：获取处置单查询SQL语句
        /// 2015-07-07
        /// </summary>
        /// <returns>返回生成的SQL语句</returns>
        public string GetScrapInfoListSQL(MsQuery msQuery)
        {
            // Returns the GetScrapInfoList query as text wrapped in parentheses instead of running
            // it, with the same four placeholders mapped. The SELECT, joins and ordering mirror
            // that method and must be changed together.
            string result = string.Empty;
            string queryText = msQuery.queryText;
            #region 如果查询条件中含有待处理的字段，替换成对应的字段
            if (!string.IsNullOrEmpty(queryText))
            {
                queryText = queryText.Replace("$$scrapUserId$$", "ASM_B5_50");
                queryText = queryText.Replace("$$scrapDt$$", "ASM_B5_40");
                queryText = queryText.Replace("$$scrapDeptIds$$", "ASM_B5_80");
                queryText = queryText.Replace("$$scrapState$$", "ASM_B5_130");
            }
            #endregion

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" (SELECT distinct ASM_B5.* ,B.BAS_A1_40 AS scrapStateName,U.SYS_A1_40 AS scrapUserName,  ");
            sbSql.Append(" D.SYS_A2_20 AS scrapDeptName,E.SYS_A1_20 AS confirmUser,F.SYS_A1_20 AS updateUser ");
            sbSql.Append(" FROM (((((((ASM_B5 ");
            sbSql.Append(" LEFT JOIN ASM_R5 ON ASM_B5.ASM_B5_10 = ASM_R5.ASM_R5_20) ");
            sbSql.Append(" LEFT JOIN ASM_A1 S ON ASM_R5.ASM_R5_10 = S.ASM_A1_10) ");
            sbSql.Append(" LEFT JOIN BAS_A1 B ON ASM_B5.ASM_B5_130=B.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN SYS_A1 U ON ASM_B5.ASM_B5_50=U.SYS_A1_10)");
            sbSql.Append(" LEFT JOIN SYS_A2 D ON ASM_B5.ASM_B5_80=D.SYS_A2_10)");
            sbSql.Append(" LEFT JOIN SYS_A1 E ON ASM_B5.ASM_B5_220=E.SYS_A1_10)");
            sbSql.Append(" LEFT JOIN SYS_A1 F ON ASM_B5.ASM_B5_290=F.SYS_A1_10)");
            sbSql.Append(" WHERE ");
            sbSql.Append(queryText);
            // This closing parenthesis ends the wrapper opened before SELECT, so the returned text
            // is a parenthesised query that includes its ORDER BY.
            sbSql.Append(" order by ASM_B5_70 desc) ");
            result = sbSql.ToString();
            return result;
        }

         /// <summary>
        /// 功能描述：获取处置明细报表查询SQL语句
        /// 2015-07-07
        /// </summary>
        /// <returns>返回生成的SQL语句</returns>
        public string GetScrapDetailSQL(MsQuery msQuery)
        {
            // Returns the text of a parenthesised detail query with one row per slip-asset link.
            // It starts from ASM_B5 rather than ASM_A1 as GetRetireDetail does, and adds the
            // confirmation time, reason, result and the asset's current user and department. The
            // condition follows AND and must be non-empty.
            string result = string.Empty;

            LoginUser login = Common.MsLoginUser;

            string queryText = msQuery.queryText;
            #region 如果查询条件中含有待处理的字段，替换成对应的字段
            if (!string.IsNullOrEmpty(queryText))
            {
                queryText = queryText.Replace("$$scrapUserId$$", "ASM_B5_50");
                queryText = queryText.Replace("$$scrapDeptIds$$", "ASM_B5_80");
                queryText = queryText.Replace("$$scrapDt$$", "ASM_B5_40");
                queryText = queryText.Replace("$$scrapState$$", "ASM_B5_130");
                queryText = queryText.Replace("$$assetType$$", "ASM_A1_60");
            }
            #endregion

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" (SELECT ");
            // ID joins the asset and slip ids as in GetRetireDetail, for example "12_5".
            sbSql.Append("  CStr(ASM_A1_10)+'_'+CStr(B.ASM_B5_10) AS ID, ");
            sbSql.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
            sbSql.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B5_70 AS SCRAPCODE,B.ASM_B5_10 as SCRAPID,");
            sbSql.Append(" S2.SYS_A2_20 AS SCRAPDEPTNAME,S1.SYS_A1_40 AS SCRAPUSERNAME,B.ASM_B5_40 AS SCRAPDATE,");
            sbSql.Append(" B.ASM_B5_30 AS SCRAPMEMO,C.BAS_A1_40 AS SCRAPSTATE, ");
            sbSql.Append(" B.ASM_B5_210 AS CONFIRMTIME,B.ASM_B5_20 AS SCRAPREASON,B.ASM_B5_110 AS SCRAPRESULT, ");
            sbSql.Append(" SA1.SYS_A1_40 AS UserName, SA2.SYS_A2_20 AS UserDeptName ");
            // The eight '(' pair with the eight joins that follow.
            sbSql.Append(" FROM ((((((((ASM_B5 B");
            sbSql.Append(" LEFT JOIN ASM_R5 R ON B.ASM_B5_10 = R.ASM_R5_20)");
            sbSql.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R5_10=A.ASM_A1_10)");
            sbSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B5_80 = S2.SYS_A2_10) ");
            sbSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B5_50 = S1.SYS_A1_10) ");
            sbSql.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B5_130 = C.BAS_A1_30) ");
            sbSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80 = D.DIC_A4_10)");
            sbSql.Append(" LEFT JOIN SYS_A2 SA2 ON SA2.SYS_A2_10=A.ASM_A1_100 )");
            sbSql.Append(" LEFT JOIN SYS_A1 SA1 ON SA1.SYS_A1_10=A.ASM_A1_110 ) ");
            // ASM_A1 is left-joined, so this condition on A.ASM_A1_70 also drops slips that have
            // no linked asset.
            sbSql.Append(" WHERE A.ASM_A1_70='0' AND ");
            sbSql.Append(queryText);
            sbSql.Append(" ORDER BY B.ASM_B5_40 DESC) ");

            result = sbSql.ToString();

            return result;
        }
    }
}
