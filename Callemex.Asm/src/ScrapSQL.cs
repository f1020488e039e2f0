/*
 * Stores and reads scrap records in ASM_B5, links them to assets through ASM_R5, and updates the
 * matching asset cards in ASM_A1, all by building SQL text and running it through DataAccessor.
 * Write paths collect their statements into one list and hand it to DataAccessor.ExecuteNonQuery;
 * the returned count sets the MsResult, and exceptions are caught and reported as resultNum
 * "-990". Many methods cast the session entry "LogUserInfo" to LoginUser, so they need a live HTTP
 * request with that entry set. The value of workflow type "041004" decides two things: whether
 * reads attach workflow node data, and which asset status a save writes. Comma-separated ID lists
 * pass through ToIdList and most text values through quote doubling before they are spliced into
 * SQL. The report methods return DataSets with tables named "scrap", "scrapRel" and "asset".
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
  /// <summary>
  /// 报废数据处理接口实现
  /// </summary>
  public class ScrapSQL : IScrap
  {
    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    /// <param name="value">原始值</param>
    /// <returns>转义后的值</returns>
    private static string EscapeSql(string value)
    {
      // Doubles every single quote so the value can sit inside a '...' literal, e.g. a'b becomes
      // a''b. Null passes through as null, and StringBuilder.Append or string concatenation then
      // adds nothing for it.
      return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// 规范化以逗号分隔的数字ID序列
    /// </summary>
    /// <param name="ids">ID序列</param>
    /// <returns>规范化后的ID序列</returns>
    private static string ToIdList(string ids)
    {
      // Null or empty input is returned unchanged rather than validated, so callers get back
      // exactly what they passed in that case.
      if (string.IsNullOrEmpty(ids)) return ids;
      // Splitting keeps empty parts, so input such as "1,,2" or a trailing comma produces an empty
      // element that fails the parse below.
      string[] parts = ids.Split(',');
      for (int i = 0; i < parts.Length; i++)
      {
        long n;
        // Each part is trimmed and must parse as a 64-bit integer in invariant culture, and a
        // leading minus sign is accepted. For example, " 12, 007,-3" passes and becomes "12,7,-3".
        if (!long.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
        {
          // One bad part rejects the whole list, so callers never receive a partly converted
          // string. Callers inside a try block report this as -990 with the message; the others
          // let it propagate.
          throw new ArgumentException("ID序列格式不正确", "ids");
        }
        // Writing the parsed value back drops whitespace and leading zeros, so each element holds
        // only digits and an optional sign.
        parts[i] = n.ToString(CultureInfo.InvariantCulture);
      }
      // Order and duplicates are kept as given: "3,3" stays "3,3".
      return string.Join(",", parts);
    }

    #region 保存
    /// <summary>
    /// 保存报废信息
    /// </summary>
    /// <param name="msScrap">报废实体</param>
    /// <returns>报废结果</returns>
    public MsResult SaveScrapInfo(MsScrap msScrap, string operType)
    {
      MsResult msr = new MsResult();
      // A null entity returns -999 with the missing-parameter message before any session or
      // database access.
      if (null == msScrap)
      {
        msr.resultNum = "-999";
        msr.resultMsg = "操作失败:缺少必要参数!";
        return msr;
      }

      // An empty scrapRecId takes the insert path, which allocates a new id from
      // DataUtils.GetMaxId. Any other value takes the update path, keyed on that id.
      if (string.IsNullOrEmpty(msScrap.scrapRecId))
      {
        //录入报废记录
        msr = saveScrapInfo(msScrap);
      }
      else
      {
        //修改报废记录
        msr = updateScrapInfo(msScrap);
      }
      return msr;
    }
    #endregion

    /// <summary>
    /// 获取待审批报废信息列表
    /// </summary>
    /// <param name="msQuery">查询条件</param>
    /// <returns>报废信息列表</returns>
    public List<MsScrap> GetScrapInfoList(MsQuery msQuery)
    {
      SysCommonInterface sysCommon = new SysCommonInterface();
      WorkFlowInterface wfBLL = new WorkFlowInterface();
      SysRightInterface rightBLL = new SysRightInterface();

      // Workflow type code passed to WorkFlowInterface. The same literal is used again in
      // GetScrapInfoObj and saveScrapInfo, so all three must change together.
      string scrapWorkFlowType = "041004";
      // The returned pstring picks the filter mode used below. With "2" the list is restricted to
      // workflow ids the user may audit; with any other value the menu data-right clause is used
      // instead.
      string approvalState = wfBLL.WorkFlowTypeValue(scrapWorkFlowType).pstring;
      // Casts the session entry directly. Without an HTTP context or a LoginUser under
      // "LogUserInfo", this throws before any query runs.
      LoginUser lu = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

      // Data-right SQL for the menu in msQuery.menuId. It is appended after AND only in the
      // non-workflow branch.
      string rightSql = rightBLL.SysMenuDataRight(lu, msQuery.menuId, "1");

      string queryText = msQuery.queryText;
      // Caller filters use $$name$$ placeholders, which are rewritten to ASM_B5 columns. For
      // example, "$$scrapDt$$ >= '2020-01-01'" becomes "ASM_B5_40 >= '2020-01-01'". A null or
      // empty filter skips the rewrite.
      if (!string.IsNullOrEmpty(queryText))
      {
        queryText = queryText.Replace("$$scrapUserId$$", "ASM_B5_50");
        queryText = queryText.Replace("$$scrapDt$$", "ASM_B5_40");
        queryText = queryText.Replace("$$scrapDeptIds$$", "ASM_B5_80");
        queryText = queryText.Replace("$$scrapState$$", "ASM_B5_130");
        queryText = queryText.Replace("$$scrapType$$", "ASM_B5_170");
      }

      StringBuilder sb = new StringBuilder();
      // Display names come from joins: status and type names from BAS_A1 via ASM_B5_130 and
      // ASM_B5_170, handler from SYS_A1 via ASM_B5_50, department from SYS_A2 via ASM_B5_80, and
      // confirmer and updater via ASM_B5_220 and ASM_B5_290.
      sb.Append(" SELECT distinct ASM_B5.* ,B.BAS_A1_40 AS scrapStateName,U.SYS_A1_40 AS scrapUserName,  ");
      sb.Append(" D.SYS_A2_20 AS scrapDeptName,E.SYS_A1_20 AS confirmUser,F.SYS_A1_20 AS updateUser,FS.BAS_A1_40 AS scrapTypeName ");
      // The INNER JOIN to ASM_R5 drops records that have no linked asset. It also yields one row
      // per linked asset, which the DISTINCT above collapses back to one row per record.
      sb.Append(" FROM ASM_B5  INNER JOIN ASM_R5 ON ASM_B5.ASM_B5_10 = ASM_R5.ASM_R5_20  ");
      sb.Append(" LEFT JOIN ASM_A1 S ON ASM_R5_10 = S.ASM_A1_10 ");
      sb.Append(" LEFT JOIN BAS_A1 B ON ASM_B5_130=B.BAS_A1_30 ");
      sb.Append(" LEFT JOIN BAS_A1 FS ON ASM_B5_170=FS.BAS_A1_30 ");
      sb.Append(" LEFT JOIN SYS_A1 U ON ASM_B5_50=U.SYS_A1_10");
      sb.Append(" LEFT JOIN SYS_A2 D ON ASM_B5_80=D.SYS_A2_10");
      sb.Append(" LEFT JOIN SYS_A1 E ON ASM_B5_220=E.SYS_A1_10");
      sb.Append(" LEFT JOIN SYS_A1 F ON ASM_B5_290=F.SYS_A1_10");
      // queryText is appended right after WHERE, so the caller's filter must begin with a
      // condition, not with AND.
      sb.Append(" WHERE ");
      List<MsWorkFlow> wfList = new List<MsWorkFlow>();
      if (approvalState.Equals("2"))
      {

        string flowIds = string.Empty;//工作流
        //获取当前工作流
        wfList = wfBLL.GetAuditPrv(lu, scrapWorkFlowType, msQuery.checkState);
        flowIds = wfBLL.GetAuditFlowId(wfList).pstring;

        // Keeps records whose current workflow id ASM_B5_60 is auditable, or still '-1' as a fresh
        // insert writes it. For example, flowIds "5,9" adds AND (ASM_B5_60 in (5,9) OR
        // ASM_B5_60='-1').
        queryText = queryText + " AND (ASM_B5_60 in (" + flowIds + ") OR ASM_B5_60='-1' ) ";
        sb.Append(queryText);
      }
      else
      {
        sb.Append(queryText).Append(" AND ").Append(rightSql);
      }

      // Ordered by the scrap code ASM_B5_70 as a descending sort of the column's values.
      sb.Append(" order by ASM_B5_70 desc");

      List<MsScrap> scrapList = new List<MsScrap>();
      //打开数据流
      MsScrap retObj = null;
      // The reader is disposed when the using block ends, after every row is mapped. Each column
      // goes through ToString, so a DBNull value becomes an empty string.
      using (IDataReader dr = DataAccessor.ExecuteReader(sb.ToString()))
      {
        while (dr.Read())
        {
          //回收来源
          string retireSrc = string.Empty;
          retObj = new MsScrap();
          retObj.scrapRecId = dr["ASM_B5_10"].ToString();
          retObj.scrapReason = dr["ASM_B5_20"].ToString();
          retObj.scrapMemo = dr["ASM_B5_30"].ToString();
          retObj.scrapDt = dr["ASM_B5_40"].ToString();
          retObj.scrapUserId = dr["ASM_B5_50"].ToString();
          retObj.scrapUserName = dr["scrapUserName"].ToString();
          retObj.currWfmId = dr["ASM_B5_60"].ToString();
          retObj.scrapCode = dr["ASM_B5_70"].ToString();
          retObj.scrapDeptId = dr["ASM_B5_80"].ToString();
          retObj.scrapDeptName = dr["scrapDeptName"].ToString();
          retObj.applyFileName = dr["ASM_B5_90"].ToString();
          retObj.applyFileCode = dr["ASM_B5_100"].ToString();
          retObj.recordFileName = dr["ASM_B5_110"].ToString();
          retObj.scrapStatus = dr["ASM_B5_130"].ToString();
          retObj.scrapType = dr["ASM_B5_170"].ToString();
          // baseMeno1 receives the type display name and int220Name the confirmer name, following
          // the aliases defined in the SELECT.
          retObj.baseMeno1 = dr["scrapTypeName"].ToString();
          retObj.scrapStatusName = dr["scrapStateName"].ToString();
          retObj.string210 = dr["ASM_B5_210"].ToString();
          retObj.int220Name = dr["confirmUser"].ToString();
          retObj.modifyUserName = dr["updateUser"].ToString();
          retObj.modifyDate = dr["ASM_B5_300"].ToString();

          // Workflow details are only filled when the workflow mode was active for the query.
          // Otherwise these fields keep their MsScrap defaults.
          if (approvalState.Equals("2"))
          {
            MsWorkFlow wm = new MsWorkFlow();
            string wfId = dr["ASM_B5_60"].ToString();
            // An empty id, "0" or "-1" has no workflow instance to look up, so those rows skip the
            // enrichment.
            if (!string.IsNullOrEmpty(wfId) && wfId != "0" && wfId != "-1")
            {
              // The lookup searches the list fetched before the loop. Only the first flow node
              // supplies the status, active node name and node id; the flag, category and type
              // helpers receive the whole node list.
              wm = wfBLL.ShowMsWorkFlowById(wfList, wfId);
              List<MsFlowNode> msfn = wm.msFlowNodeList;
              if (msfn != null && msfn.Count > 0)
              {
                retObj.currWfmStatus = msfn[0].currWfmStatus;
                retObj.activeTacheName = msfn[0].activeTacheName;
                retObj.tacheId = msfn[0].tacheId;
                retObj.tacheFlag = wfBLL.GetTacheFlag(msfn, wm.flowStatus);
                retObj.categoryCode1 = wfBLL.GetCategoryCodeString(msfn);
                retObj.tacheType = wfBLL.GetTacheType(msfn, wm.flowStatus);
              }
            }
          }

          scrapList.Add(retObj);
        }
      }

      return scrapList;
    }

    /// <summary>
    /// 根据ID获取报废记录
    /// </summary>
    /// <param name="scrapRecID">报废ID</param>
    /// <returns>业务对象</returns>
    public MsScrap GetScrapInfoObj(string scrapRecID)
    {
      MsScrap msScrap = null;
      // An empty id returns null without querying.
      if (string.IsNullOrEmpty(scrapRecID)) return msScrap;

      StringBuilder sb = new StringBuilder();
      // Unlike the list query, user and department names come from V_USER and V_DEPT, while the
      // confirmer and updater names come from SYS_A1 column 40.
      sb.Append("  SELECT *,B.USERNAME as userName,C.DEPTNAME as deptName, B1.BAS_A1_40 as state,E.SYS_A1_40 AS confirmUser,F.SYS_A1_40 AS updateUser FROM ASM_B5 A ");
      sb.Append("  LEFT JOIN V_USER B ON A.ASM_B5_50=B.USERID ");
      sb.Append("  LEFT JOIN V_DEPT C ON A.ASM_B5_80=C.DEPTID ");
      sb.Append("  LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30=ASM_B5_130 ");
      sb.Append(" LEFT JOIN SYS_A1 E ON ASM_B5_220=E.SYS_A1_10");
      sb.Append(" LEFT JOIN SYS_A1 F ON ASM_B5_290=F.SYS_A1_10");
      // The id is quote-escaped and compared as a string literal, not normalised through ToIdList.
      sb.Append("  WHERE ASM_B5_10='").Append(EscapeSql(scrapRecID)).Append("'");
      //打开数据流
      using (IDataReader dr = DataAccessor.ExecuteReader(sb.ToString()))
      {
        // If several rows match, each one overwrites msScrap and the last row wins. No match
        // leaves the result null.
        while (dr.Read())
        {
          msScrap = new MsScrap();
          msScrap.scrapRecId = dr["ASM_B5_10"].ToString();
          msScrap.scrapReason = dr["ASM_B5_20"].ToString();
          msScrap.scrapMemo = dr["ASM_B5_30"].ToString();
          msScrap.scrapDt = dr["ASM_B5_40"].ToString();
          msScrap.scrapUserId = dr["ASM_B5_50"].ToString();
          msScrap.scrapUserName = dr["userName"].ToString();
          msScrap.currWfmId = dr["ASM_B5_60"].ToString();
          msScrap.scrapCode = dr["ASM_B5_70"].ToString();
          msScrap.scrapDeptId = dr["ASM_B5_80"].ToString();
          msScrap.scrapDeptName = dr["deptName"].ToString();
          msScrap.applyFileName = dr["ASM_B5_90"].ToString();
          msScrap.applyFileCode = dr["ASM_B5_100"].ToString();
          msScrap.recordFileName = dr["ASM_B5_110"].ToString();
          msScrap.recordFileCode = dr["ASM_B5_120"].ToString();
          msScrap.scrapStatus = dr["ASM_B5_130"].ToString();
          msScrap.string140 = dr["ASM_B5_140"].ToString();
          msScrap.string150 = dr["ASM_B5_150"].ToString();
          msScrap.string160 = dr["ASM_B5_160"].ToString();
          msScrap.scrapType = dr["ASM_B5_170"].ToString();
          msScrap.string180 = dr["ASM_B5_180"].ToString();
          msScrap.string190 = dr["ASM_B5_190"].ToString();
          msScrap.string200 = dr["ASM_B5_200"].ToString();
          msScrap.scrapStatusName = dr["state"].ToString();
          msScrap.int220 = dr["ASM_B5_220"].ToString();
          msScrap.int230 = dr["ASM_B5_230"].ToString();
          msScrap.int240 = dr["ASM_B5_240"].ToString();
          msScrap.int250 = dr["ASM_B5_250"].ToString();
          msScrap.int260 = dr["ASM_B5_260"].ToString();
          msScrap.category270 = dr["ASM_B5_270"].ToString();
          msScrap.category280 = dr["ASM_B5_280"].ToString();
          msScrap.string210 = dr["ASM_B5_210"].ToString();
          msScrap.int220Name = dr["confirmUser"].ToString();
          msScrap.modifyUserName = dr["updateUser"].ToString();
          msScrap.modifyDate = dr["ASM_B5_300"].ToString();

          // The session user, workflow list and type value are fetched again for every row read.
          // GetAuditPrv is given an empty checkState here, unlike the list method.
          LoginUser lu = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
          string scrapWorkFlowType = "041004";
          WorkFlowInterface wfBLL = new WorkFlowInterface();
          List<MsWorkFlow> wfList = wfBLL.GetAuditPrv(lu, scrapWorkFlowType, "");
          string approvalState = wfBLL.WorkFlowTypeValue(scrapWorkFlowType).pstring;
          // Same enrichment as in GetScrapInfoList, applied only when the type value is "2" and
          // the workflow id is a real one.
          if (approvalState.Equals("2"))
          {
            MsWorkFlow wm = new MsWorkFlow();
            string wfId = dr["ASM_B5_60"].ToString();
            if (!string.IsNullOrEmpty(wfId) && wfId != "0" && wfId != "-1")
            {
              wm = wfBLL.ShowMsWorkFlowById(wfList, wfId);
              List<MsFlowNode> msfn = wm.msFlowNodeList;
              if (msfn != null && msfn.Count > 0)
              {
                msScrap.currWfmStatus = msfn[0].currWfmStatus;
                msScrap.activeTacheName = msfn[0].activeTacheName;
                msScrap.tacheId = msfn[0].tacheId;
                msScrap.tacheFlag = wfBLL.GetTacheFlag(msfn, wm.flowStatus);
                msScrap.categoryCode1 = wfBLL.GetCategoryCodeString(msfn);
                msScrap.tacheType = wfBLL.GetTacheType(msfn, wm.flowStatus);
              }
            }
          }
        }
      }

      return msScrap;
    }

    /// <summary>
    /// 获取资产ID
    /// </summary>
    /// <param name="scrapRecId"></param>
    /// <returns></returns>
    public string GetScrapAstIds(string scrapRecId)
    {
      string retStr = "";
      // An empty id returns "" without querying.
      if (string.IsNullOrEmpty(scrapRecId)) return retStr;

      // Reads every asset id linked through ASM_R5 to this record.
      string sql = "SELECT ASM_R5_10 AS ASTID FROM ASM_R5 WHERE ASM_R5_20='" + EscapeSql(scrapRecId) + "'";

      string tmp = "";
      //打开数据流
      using (IDataReader dr = DataAccessor.ExecuteReader(sql))
      {
        while (dr.Read())
        {
          tmp = dr["ASTID"].ToString();
          // Builds a comma list with no leading or trailing comma. For example, rows 4 and 8 give
          // "4,8", and no rows give "".
          retStr += string.IsNullOrEmpty(retStr) ? tmp : "," + tmp;
        }
      }

      return retStr;
    }

    /// <summary>
    /// 设置资产报废状态
    /// </summary>
    /// <param name="assetIds">多个资产Id</param>
    /// <returns>设置结果</returns>
    public MsResult SetScrapStatus(string assetIds)
    {
      MsResult msr = new MsResult();
      try
      {
        // ToIdList runs inside the try block, so a malformed list comes back as -990 with its
        // exception text. For valid ids, ASM_A1_120 is set to '001006' and ASM_A1_380 and
        // ASM_A1_390 are cleared.
        string sql = "UPDATE ASM_A1 SET ASM_A1_120='001006',ASM_A1_380=NULL,ASM_A1_390=NULL WHERE ASM_A1_10 IN (" + ToIdList(assetIds) + ")";
        int retCount = DataAccessor.ExecuteNonQuery(sql);
        // Success means at least one asset row changed. Ids that match no row return -1.
        if (retCount > 0)
        {
          msr.resultNum = "1";
          msr.resultMsg = "处理成功！";
        }
        else
        {
          msr.resultNum = "-1";
          msr.resultMsg = "处理失败！";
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
    /// 获取报废信息
    /// </summary>
    /// <param name="msquery">查询条件</param>
    /// <returns>报废信息</returns>
    public List<MsScrap> GetScrapObject(MsQuery msquery)
    {
      List<MsScrap> scrapList = new List<MsScrap>();
      MsScrap scrap = null;
      string queryText = msquery.queryText;
      // Only $$scrapId$$ is rewritten, to ASM_B5_10. The whole condition is evaluated against
      // ASM_R5 inside the subquery, so it must only use columns visible there.
      if (!string.IsNullOrEmpty(queryText))
      {
        queryText = queryText.Replace("$$scrapId$$", "ASM_B5_10");
      }

      // TOP 1 picks a single link row, so at most one record comes back even when the filter
      // matches links of several records. No ORDER BY is given, so the database chooses which one.
      string sql = "SELECT * FROM ASM_B5 WHERE ASM_B5_10=(SELECT top 1 ASM_R5_20 FROM ASM_R5 WHERE " + queryText + ")";

      using (IDataReader dr = DataAccessor.ExecuteReader(sql))
      {
        // The result is a list of zero or one element, and only the first eight ASM_B5 columns are
        // mapped.
        if (dr.Read() && null != dr[0])
        {
          scrap = new MsScrap();
          scrap.scrapRecId = dr["ASM_B5_10"].ToString();
          scrap.scrapReason = dr["ASM_B5_20"].ToString();
          scrap.scrapMemo = dr["ASM_B5_30"].ToString();
          scrap.scrapDt = dr["ASM_B5_40"].ToString();
          scrap.scrapUserId = dr["ASM_B5_50"].ToString();
          scrap.currWfmId = dr["ASM_B5_60"].ToString();
          scrap.scrapCode = dr["ASM_B5_70"].ToString();
          scrap.scrapDeptId = dr["ASM_B5_80"].ToString();
          scrapList.Add(scrap);
        }
      }
      return scrapList;
    }

    /// <summary>
    /// 根据报废ID修改资产状态
    /// </summary>
    /// <param name="scrapId">报废ID</param>
    /// <param name="status">状态值</param>
    /// <returns>合理标签操作结果</returns>
    public MsResult UpdateScrapStatus(string scrapId, string status)
    {
      MsResult msr = new MsResult();
      try
      {
        StringBuilder strSql = new StringBuilder();
        // Sets ASM_A1_120 to the given status on every asset linked through ASM_R5 to this scrap
        // record. Both values are quote-escaped string literals.
        strSql.Append(" update ASM_A1 set ASM_A1_120 = '").Append(EscapeSql(status)).Append("'");
        strSql.Append(" where ASM_A1_10 in (select ASM_R5_10 from ASM_B5 inner join ASM_R5 ");
        strSql.Append(" ON ASM_B5.ASM_B5_10 = ASM_R5.ASM_R5_20 where ASM_B5_10 = '");
        strSql.Append(EscapeSql(scrapId)).Append("') ");
        //执行sql语句
        int retResult = DataAccessor.ExecuteNonQuery(strSql.ToString());
        if (retResult > 0)
        {
          // On success resultNum carries the scrap id itself instead of "1", so callers tell
          // success apart from the -1 and -990 codes.
          msr.resultNum = scrapId;
          msr.resultMsg = "保存成功！";
        }
        else
        {
          msr.resultNum = "-1";
          msr.resultMsg = "保存失败！";
        }
      }
      catch (Exception ex)
      {
        msr.resultNum = "-990";
        msr.resultMsg = ex.Message;
      }

      return msr;
    }

    #region 更新状态
    /// <summary>
    /// 根据所属于工作流id进行判断流程审核是否通过实现资产报废
    /// </summary>
    /// <param name="scrapId">报废ID</param>
    /// <param name="workFlowId">工作流程ID</param>
    /// <returns>报废结果</returns>
    public MsResult UpdateAuditStatus(string scrapId, string workFlowId)
    {
      MsResult msr = new MsResult();
      try
      {
        StringBuilder strSql = new StringBuilder();
        // A single statement stores the workflow instance in ASM_B5_60 and sets ASM_B5_130 to
        // '109003'. Only the ASM_B5 row changes; asset cards are left as they are.
        strSql.Append("UPDATE ASM_B5 SET ASM_B5_60 = '" + EscapeSql(workFlowId) + "', ASM_B5_130='109003'  WHERE ASM_B5_10='" + EscapeSql(scrapId) + "'");
        //执行sql语句
        int retResult = DataAccessor.ExecuteNonQuery(strSql.ToString());
        if (retResult > 0)
        {
          msr.resultNum = scrapId;
          msr.resultMsg = "保存成功！";
        }
        else
        {
          msr.resultNum = "-1";
          msr.resultMsg = "保存失败！";
        }
      }
      catch (Exception ex)
      {
        msr.resultNum = "-990";
        msr.resultMsg = ex.Message;
      }

      return msr;
    }

    #endregion

    #region 工作流删除
    /// <summary>
    /// 根据工作流Id删除一个报废清单
    /// </summary>
    /// <param name="workFlowId">工作流Id</param>
    /// <returns>删除结果</returns>
    public MsResult DeleteRetireByFlowId(string workFlowId)
    {
      MsResult msr = new MsResult();
      try
      {
        // Order matters: asset cards are reset first, then links deleted, then records deleted.
        // The first two statements find their rows through ASM_B5_60, so running the ASM_B5 delete
        // earlier would leave them nothing to match.
        int result = DataAccessor.ExecuteNonQuery(new List<string>() { 
          " UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_130=''  WHERE ASM_A1_10 IN (SELECT ASM_R5_10 FROM ASM_R5 R LEFT JOIN ASM_B5 B ON B.ASM_B5_10=R.ASM_R5_20 WHERE ASM_B5_60 = '"+EscapeSql(workFlowId)+"')",
          " DELETE ASM_R5 WHERE ASM_R5_20 IN (SELECT ASM_B5_10 FROM ASM_B5 WHERE ASM_B5_60 = '"+EscapeSql(workFlowId)+"')",
          " DELETE ASM_B5 WHERE ASM_B5_60 = '"+EscapeSql(workFlowId)+"'",
        });
        // result is whatever DataAccessor.ExecuteNonQuery returns for the batch. Zero is reported
        // as a failed delete.
        if (result > 0)
        {
          msr.resultNum = "1";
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
    #endregion

    #region 删除
    /// <summary>
    /// 根据id删除一个报废清单
    /// </summary>
    /// <param name="recordId">报废商业Id</param>
    /// <returns>删除结果</returns>
    public MsResult DeleteById(string recordId)
    {
      MsResult msr = new MsResult();
      try
      {
        List<string> sql = new List<string>();
        // recordId may be a comma list. GetRelationInfoByScrapIds validates it with ToIdList, and
        // bad input ends in the catch as -990.
        DataTable dtRelation = GetRelationInfoByScrapIds(recordId);
        if (dtRelation != null && dtRelation.Rows.Count > 0)
        {
          for (int i = 0; i < dtRelation.Rows.Count; i++)
          {
            // For each linked asset this resets ASM_A1_370 and ASM_A1_380, removes that one link,
            // and deletes the record. A record with several assets gets the same ASM_B5 delete
            // several times, and the later ones match nothing.
            sql.Add(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL  WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString());
            sql.Add(" DELETE ASM_R5 WHERE ASM_R5_20='" + dtRelation.Rows[i]["scrapRecId"].ToString() + "' and ASM_R5_10='" + dtRelation.Rows[i]["assetsId"].ToString() + "' ");
            sql.Add(" DELETE ASM_B5 WHERE ASM_B5_10 = '" + dtRelation.Rows[i]["scrapRecId"].ToString() + "'");
          }
        }

        // A record with no ASM_R5 links yields an empty statement list, so not even its ASM_B5 row
        // is deleted on this path.
        int retCount = DataAccessor.ExecuteNonQuery(sql);
        if (retCount > 0)
        {
          msr.resultNum = "1";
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
    #endregion

    #region 录入报废数据
    /// <summary>
    /// 录入报废数据
    /// </summary>
    /// <param name="msScrap">实体集合对象</param>
    /// <returns>合理标签操作结果</returns>
    private MsResult saveScrapInfo(MsScrap msScrap)
    {
      MsResult msr = new MsResult();
      try
      {
        StringBuilder strSql = new StringBuilder();
        List<string> sqlList = new List<string>();

        // The session user supplies the audit user id below, and a missing session throws into the
        // catch as -990.
        LoginUser lu = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
        // times holds the current date in FormatType.date form. It is reused for the audit columns
        // and the asset update fields in this batch.
        string times = DateLib.GetSysCurDateTime(FormatType.date);
        string userId = lu.UserId;
        //插入全局默认值:系统字段
        string[] fild = SessionExt.GetSysFieldSQL("ASM_B5");
        string flag = msScrap.scrapCheck;

        #region 维护报废编码
        CommonCodeInterface cc = new CommonCodeInterface();
        string retiCode = string.Empty;
        // A new scrap code is generated through CommonCodeInterface for "052016" and stored in
        // ASM_B5_70. It is created before the insert, even when the save later fails.
        XElement xElement = cc.CreateCode("052016");
        retiCode = cc.ParseCode(xElement);
        #endregion

        // string150 is overwritten with the current account date from AssetBLL, so any value the
        // caller set is ignored.
        msScrap.string150 = new AssetBLL().GetCurrentAccountDate();

        #region 拼接IT报废录入语句
        // The column order here must match the value order appended below one to one. That
        // includes the five columns 130, 210, 220, 290 and 300 that the scrapCheck branch fills.
        strSql.Append("INSERT INTO ASM_B5 (ASM_B5_10,ASM_B5_20,ASM_B5_30,ASM_B5_40,ASM_B5_50,ASM_B5_60,");
        strSql.Append(" ASM_B5_70,ASM_B5_80,ASM_B5_90,ASM_B5_100,ASM_B5_110,ASM_B5_120,");
        strSql.Append(" ASM_B5_130,ASM_B5_210,ASM_B5_220,ASM_B5_290,ASM_B5_300,");
        strSql.Append(" ASM_B5_140,ASM_B5_150,ASM_B5_160,ASM_B5_170,ASM_B5_180,ASM_B5_190,ASM_B5_200,");
        strSql.Append(" ASM_B5_230,ASM_B5_240,ASM_B5_250,ASM_B5_260,ASM_B5_270,ASM_B5_280,");
        strSql.Append(fild[0]).Append(" )");
        strSql.Append(" VALUES (  ");
        // Id for the new record. The same value is written into every ASM_R5 link and returned as
        // resultNum.
        int id = DataUtils.GetMaxId("ASM_B5", "ASM_B5_10");

        strSql.Append("'").Append(id.ToString()).Append("',");

        // Free-text fields double their quotes with Replace. A null field throws
        // NullReferenceException here, which the catch reports as -990.
        strSql.Append("'").Append(msScrap.scrapReason.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.scrapMemo.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.scrapDt.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(EscapeSql(msScrap.scrapUserId)).Append("',");
        // ASM_B5_60 starts as '-1', the value the read methods skip for workflow lookup, followed
        // by the generated code for ASM_B5_70.
        strSql.Append("'-1','").Append(retiCode).Append("',");
        strSql.Append("'").Append(EscapeSql(msScrap.scrapDeptId)).Append("',");
        strSql.Append("'").Append(msScrap.applyFileName.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.applyFileCode.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.recordFileName.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.recordFileCode.Replace("'", "''")).Append("',");
        // scrapCheck fills ASM_B5_130, 210, 220, 290 and 300. With "0" or "1" the user and date go
        // into 290 and 300 as modifier. With "2" the date goes into 210 and the user into 220 as
        // confirmer. For example, "2" gives '109002','<date>','<userId>',null,null.
        if (msScrap.scrapCheck.Equals("0"))
        {
          strSql.Append("'109001',");
          strSql.Append("null,");
          strSql.Append("null,");
          strSql.Append("'").Append(lu.UserId).Append("',");
          strSql.Append("'").Append(times).Append("',");
        }
        else if (msScrap.scrapCheck.Equals("1"))
        {
          strSql.Append("'109003',");
          strSql.Append("null,");
          strSql.Append("null,");
          strSql.Append("'").Append(lu.UserId).Append("',");
          strSql.Append("'").Append(times).Append("',");
        }
        else if (msScrap.scrapCheck.Equals("2"))
        {
          strSql.Append("'109002',");
          strSql.Append("'").Append(times).Append("',");
          strSql.Append("'").Append(lu.UserId).Append("',");
          strSql.Append("null,");
          strSql.Append("null,");
        }
        strSql.Append("'").Append(msScrap.string140.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.string150.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.string160.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.scrapType.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.string180.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.string190.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.string200.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.int230.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.int240.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.int250.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.int260.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.category270.Replace("'", "''")).Append("',");
        strSql.Append("'").Append(msScrap.category280.Replace("'", "''")).Append("',");
        strSql.Append(fild[1]).Append(")");
        sqlList.Add(strSql.ToString());
        strSql.Remove(0, strSql.ToString().Length);
        #endregion

        #region 拼接IT报废关联语句

        // Asset ids come from scrapRel.assetIds normalised by ToIdList. Without scrapRel the list
        // is "", which then splits into a single empty id.
        MsScrapRel retiRel = msScrap.scrapRel;
        string scrapIds = retiRel != null ? ToIdList(retiRel.assetIds) : "";

        string deptId = string.Empty;
        string userIds = string.Empty;
        string despFile = string.Empty;

        // One lookup returns the current department (ASM_A1_100) and user (ASM_A1_110) for all
        // assets at once. They are picked per asset in memory below.
        DataSet ds = new AssetBLL().GetAssetDeptUserById(scrapIds);

        //循环插入关联
        string[] astIds = scrapIds.Split(',');
        // Each asset id becomes one ASM_R5 row holding its department and user from before the
        // scrap. For example, ids "4,8" give two inserts, both pointing at the new record id.
        for (int i = 0; i < astIds.Length; i++)
        {
          despFile = astIds[i];
          if (ds != null && ds.Tables.Count > 0)
          {
            // DataTable.Select matches the numeric id. When no row matches, deptId and userIds
            // keep the values from the previous asset.
            DataRow[] drs = ds.Tables[0].Select(" ASM_A1_10=" + despFile);
            if (drs.Length > 0)
            {
              deptId = drs[0]["ASM_A1_100"].ToString();
              userIds = drs[0]["ASM_A1_110"].ToString();
            }
          }

          strSql.Append("INSERT INTO ASM_R5 (ASM_R5_10,ASM_R5_20,ASM_R5_30,ASM_R5_40) VALUES (");
          strSql.Append("'").Append(despFile).Append("',");
          strSql.Append("'").Append(id.ToString()).Append("',");
          strSql.Append("'").Append(deptId).Append("',");
          strSql.Append("'").Append(userIds).Append("')");
          sqlList.Add(strSql.ToString());
          // Empties the builder so the next link insert starts from scratch.
          strSql.Remove(0, strSql.ToString().Length);
        }
        #endregion

        #region 拼接报废资产卡片修改语句

        string upStatus = string.Empty;

        WorkFlowInterface wfBLL = new WorkFlowInterface();
        string scrapWorkFlowType = "041004";
        // When the workflow value is "2", assets are marked ASM_A1_370 '051001' and ASM_A1_380
        // '109003' whatever scrapCheck says. Otherwise scrapCheck decides below.
        string approvalState = wfBLL.WorkFlowTypeValue(scrapWorkFlowType).pstring;
        if (approvalState.Equals("2"))
        {
          upStatus = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='109003' WHERE ASM_A1_10 IN (" + scrapIds + ")";
          sqlList.Add(upStatus);
          upStatus.Remove(0, upStatus.Length);
        }
        else
        {
          // Outside the workflow mode, "0" marks assets with '051001' and '109001', "2" finalises
          // them, and "1" adds no asset update at all.
          if (msScrap.scrapCheck.Equals("0"))//未提交
          {
            upStatus = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='109001' WHERE ASM_A1_10 IN (" + scrapIds + ")";
            sqlList.Add(upStatus);
            upStatus.Remove(0, upStatus.Length);
          }
          else if (msScrap.scrapCheck.Equals("2"))//提交
          {
            // Type "004001" sets ASM_A1_120 to '001006'. Other types set '001005' and also record
            // the current user in ASM_A1_920. Both clear ASM_A1_380 and store the type and date.
            if (msScrap.scrapType.Equals("004001"))
            {
              upStatus = "UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_120='001006', ASM_A1_180='" + msScrap.scrapType + "',ASM_A1_400='" + times + "'   WHERE ASM_A1_10 IN (" + scrapIds + ")";
              sqlList.Add(upStatus);
              upStatus.Remove(0, upStatus.Length);
            }
            else
            {
              upStatus = "UPDATE ASM_A1 SET ASM_A1_120='001005',ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_180='" + msScrap.scrapType + "',ASM_A1_400='" + times + "',ASM_A1_920=" + lu.UserId + "  WHERE ASM_A1_10 IN (" + scrapIds + ")";
              sqlList.Add(upStatus);
              upStatus.Remove(0, upStatus.Length);
            }
          }
        }

        #endregion
        // The whole batch is passed in one call: the record insert first, then the links, then the
        // asset update.
        int result = DataAccessor.ExecuteNonQuery(sqlList);
        if (result > 0)
        {
          // Success returns the newly allocated record id as resultNum.
          msr.resultNum = id.ToString();
          msr.resultMsg = "保存成功！";
        }
        else
        {
          msr.resultNum = "-1";
          msr.resultMsg = "保存失败！";
        }
      }
      catch (Exception ex)
      {
        msr.resultNum = "-990";
        msr.resultMsg = ex.Message;
      }
      return msr;
    }
    #endregion

    #region 通过资产ID查询报废情况
    /// <summary>
    /// 通过资产ID查询报废情况
    /// </summary>
    /// <param name="sAstId"></param>
    /// <returns></returns>
    public List<Callemex.Asm.Message.MsScrap> GetScrapListByAstId(string sAstId)
    {
      List<Callemex.Asm.Message.MsScrap> msList = new List<Callemex.Asm.Message.MsScrap>();
      // Only an exact empty string short-circuits. The id is escaped and matched against
      // ASM_R5_10, which finds every record the asset belongs to.
      if (sAstId != "")
      {
        string sql = "SELECT A.*,B.USERNAME FROM ASM_B5 A LEFT JOIN V_USER B ON A.ASM_B5_50=B.USERID";
        // Newest by ASM_B5_30, then by id, both descending. This list maps more columns than
        // GetScrapObject but no status or workflow fields.
        sql = sql + " WHERE ASM_B5_10 IN (SELECT ASM_R5_20 FROM ASM_R5 WHERE ASM_R5_10='" + EscapeSql(sAstId) + "') ORDER BY A.ASM_B5_30 DESC,A.ASM_B5_10 DESC";

        Callemex.Asm.Message.MsScrap ms = null;
        using (IDataReader dr = DataAccessor.ExecuteReader(sql))
        {
          while (dr.Read())
          {
            ms = new Callemex.Asm.Message.MsScrap();
            ms.scrapRecId = dr["ASM_B5_10"].ToString();
            ms.scrapReason = dr["ASM_B5_20"].ToString();
            ms.scrapMemo = dr["ASM_B5_30"].ToString();
            ms.scrapDt = dr["ASM_B5_40"].ToString();
            ms.scrapUserId = dr["ASM_B5_50"].ToString();
            ms.currWfmId = dr["ASM_B5_60"].ToString();
            ms.scrapCode = dr["ASM_B5_70"].ToString();
            ms.scrapDeptId = dr["ASM_B5_80"].ToString();
            ms.applyFileName = dr["ASM_B5_90"].ToString();
            ms.applyFileCode = dr["ASM_B5_100"].ToString();
            ms.recordFileName = dr["ASM_B5_110"].ToString();
            ms.recordFileCode = dr["ASM_B5_120"].ToString();
            ms.string140 = dr["ASM_B5_140"].ToString();
            ms.string150 = dr["ASM_B5_150"].ToString();
            ms.string160 = dr["ASM_B5_160"].ToString();
            ms.scrapUserName = dr["USERNAME"].ToString();
            msList.Add(ms);
            ms = null;
          }
        }
      }
      return msList;
    }
    #endregion

    #region 通过ID查询报废情况
    /// <summary>
    /// 通过ID查询报废情况
    /// </summary>
    /// <param name="sId"></param>
    /// <returns></returns>
    public Callemex.Asm.Message.MsScrap GetScrapById(string sId)
    {
      string sql = "SELECT A.*,B.USERNAME FROM ASM_B5 A LEFT JOIN V_USER B ON A.ASM_B5_50=B.USERID";
      // Only the first row is read, so null means no record has this id.
      sql = sql + " WHERE ASM_B5_10='" + EscapeSql(sId) + "' ORDER BY A.ASM_B5_30 DESC,A.ASM_B5_10 DESC";

      Callemex.Asm.Message.MsScrap ms = null;
      using (IDataReader dr = DataAccessor.ExecuteReader(sql))
      {
        if (dr.Read())
        {
          ms = new Callemex.Asm.Message.MsScrap();
          ms.scrapRecId = dr["ASM_B5_10"].ToString();
          ms.scrapReason = dr["ASM_B5_20"].ToString();
          ms.scrapMemo = dr["ASM_B5_30"].ToString();
          ms.scrapDt = dr["ASM_B5_40"].ToString();
          ms.scrapUserId = dr["ASM_B5_50"].ToString();
          ms.currWfmId = dr["ASM_B5_60"].ToString();
          ms.scrapCode = dr["ASM_B5_70"].ToString();
          ms.scrapDeptId = dr["ASM_B5_80"].ToString();
          ms.applyFileName = dr["ASM_B5_90"].ToString();
          ms.applyFileCode = dr["ASM_B5_100"].ToString();
          ms.recordFileName = dr["ASM_B5_110"].ToString();
          ms.recordFileCode = dr["ASM_B5_120"].ToString();
          ms.string140 = dr["ASM_B5_140"].ToString();
          ms.string150 = dr["ASM_B5_150"].ToString();
          ms.string160 = dr["ASM_B5_160"].ToString();
          ms.scrapUserName = dr["USERNAME"].ToString();
        }
      }
      return ms;
    }
    #endregion

    #region  修改报废数据
    /// <summary>
    /// 修改报废数据
    /// </summary>
    /// <param name="msScrap">实体集合对象</param>
    /// <returns>合理标签操作结果</returns>
    private MsResult updateScrapInfo(MsScrap msScrap)
    {
      MsResult msr = new MsResult();
      try
      {
        List<string> sqlList = new List<string>();
        StringBuilder strSql = new StringBuilder();
        LoginUser lu = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
        string times = DateLib.GetSysCurDateTime(FormatType.date);
        // id is the existing record id and is returned unchanged as resultNum on success.
        string id = msScrap.scrapRecId;

        #region 修改报废信息
        strSql.Append("update ASM_B5 set ");
        // Only these columns, the status and audit columns and ASM_B5_170 are updated. Code,
        // workflow id, record file code and the remaining string and int fields keep their stored
        // values.
        strSql.Append("ASM_B5_20='" + msScrap.scrapReason.Replace("'", "''") + "',");
        strSql.Append("ASM_B5_30='" + msScrap.scrapMemo.Replace("'", "''") + "',");
        strSql.Append("ASM_B5_40='" + msScrap.scrapDt.Replace("'", "''") + "',");
        strSql.Append("ASM_B5_50='" + EscapeSql(msScrap.scrapUserId) + "',");
        strSql.Append("ASM_B5_80='" + EscapeSql(msScrap.scrapDeptId) + "',");
        strSql.Append("ASM_B5_90='" + msScrap.applyFileName.Replace("'", "''") + "',");
        strSql.Append("ASM_B5_100='" + msScrap.applyFileCode.Replace("'", "''") + "',");
        strSql.Append("ASM_B5_110='" + msScrap.recordFileName.Replace("'", "''") + "',");

        // Same status mapping as the insert. "0" and "1" stamp the modifier into 290 and 300,
        // while "2" stamps the confirmer into 220 and the time into 210.
        if (msScrap.scrapCheck.Equals("0"))
        {
          strSql.Append("  ASM_B5_130='109001', ");
          strSql.Append(" ASM_B5_290='" + lu.UserId + "',ASM_B5_300='" + times + "' ,");
        }
        else if (msScrap.scrapCheck.Equals("1"))
        {
          strSql.Append("  ASM_B5_130='109003', ");
          strSql.Append(" ASM_B5_290='" + lu.UserId + "',ASM_B5_300='" + times + "' ,");
        }
        else if (msScrap.scrapCheck.Equals("2"))
        {
          strSql.Append("  ASM_B5_130='109002', ");
          strSql.Append(" ASM_B5_220='" + lu.UserId + "',ASM_B5_210='" + times + "' ,");
        }
        // The WHERE compares ASM_B5_10 with the numeric form from ToIdList, so a non-numeric id
        // throws and is reported as -990.
        strSql.Append("ASM_B5_170='" + msScrap.scrapType.Replace("'", "''") + "'  where ASM_B5_10=" + ToIdList(msScrap.scrapRecId));
        sqlList.Add(strSql.ToString());
        strSql.Clear();
        #endregion

        #region 修改报废资产状态
        // Asset cards change only when the record has stored links and scrapCheck is "2". Other
        // scrapCheck values update the record alone.
        DataTable dtRelation = GetRelationInfoByScrapIds(msScrap.scrapRecId);
        if (dtRelation != null && dtRelation.Rows.Count > 0)
        {
          string reviertIds = string.Empty;
          StringBuilder reviertId = new StringBuilder();
          for (int i = 0; i < dtRelation.Rows.Count; i++)
          {
            reviertId.Append(dtRelation.Rows[i]["assetsId"].ToString()).Append(",");
          }
          if (!string.IsNullOrEmpty(reviertId.ToString()))
          {
            reviertIds = reviertId.ToString().TrimEnd(',');
          }

          if (msScrap.scrapCheck.Equals("2"))
          {
            if (msScrap.scrapType.Equals("004001"))
            {
              strSql.Append("UPDATE ASM_A1 SET  ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_120='001006', ");
              strSql.Append(" ASM_A1_180='" + msScrap.scrapType.Replace("'", "''") + " ',ASM_A1_400='" + times + "'");
              // The asset list here comes from msScrap.scrapRel.assetIds, not from the stored
              // links just read. A null scrapRel throws into the catch as -990.
              strSql.Append("  WHERE ASM_A1_10 IN (" + ToIdList(msScrap.scrapRel.assetIds) + ")");
              sqlList.Add(strSql.ToString());
              strSql.Clear();
            }
            else
            {
              strSql.Append("UPDATE ASM_A1 SET ASM_A1_120='001005', ASM_A1_370='051000',ASM_A1_380=NULL, ASM_A1_180='" + msScrap.scrapType.Replace("'", "''"));
              strSql.Append("',ASM_A1_400='" + times).Append("',ASM_A1_920=" + lu.UserId);
              // Same split as on insert: non-"004001" types set '001005' and record the current
              // user in ASM_A1_920.
              strSql.Append("  WHERE ASM_A1_10 IN (" + ToIdList(msScrap.scrapRel.assetIds) + ")");
              sqlList.Add(strSql.ToString());
              strSql.Clear();
            }
          }
        }
        #endregion

        // The record update and any asset update run together in one list call.
        int result = DataAccessor.ExecuteNonQuery(sqlList);
        strSql.Remove(0, strSql.ToString().Length);
        if (result > 0)
        {
          msr.resultNum = id;
          msr.resultMsg = "保存成功！";
        }
        else
        {
          msr.resultNum = "-1";
          msr.resultMsg = "保存失败！";
        }
        strSql = null;
      }
      catch (Exception ex)
      {
        msr.resultNum = "-990";
        msr.resultMsg = ex.Message;
      }
      return msr;
    }
    #endregion

    #region 标记为报废已完成
    /// <summary>
    /// 标记为报废已完成
    /// </summary>
    /// <param name="scrapRecId"></param>
    /// <returns></returns>
    public MsResult SetScrapComplete(string scrapRecId)
    {
      MsResult msr = new MsResult();
      // An empty id returns -999 before any query.
      if (string.IsNullOrEmpty(scrapRecId))
      {
        msr.resultNum = "-999";
        msr.resultMsg = "操作失败:缺少必要参数!";
        return msr;
      }

      try
      {
        // Link rows carry ASM_B5_170, so each asset is finalised according to its own record's
        // type.
        DataTable dtRelation = GetRelationInfoByScrapIds(scrapRecId);
        List<string> strSql = new List<string>();
        string sqlTemp = "";
        string times = DateLib.GetSysCurDateTime(FormatType.date);
        if (dtRelation != null && dtRelation.Rows.Count > 0)
        {
          for (int i = 0; i < dtRelation.Rows.Count; i++)
          {
            // The record status update is added once per linked asset, and the repeats write the
            // same value.
            sqlTemp = "UPDATE ASM_B5 SET ASM_B5_130='109002' WHERE ASM_B5_10='" + EscapeSql(scrapRecId) + "'";
            strSql.Add(sqlTemp);
            // Type "004001" assets get ASM_A1_120 '001006' and others '001005'. Both reset
            // ASM_A1_370 and ASM_A1_380 and store the type and date.
            if (dtRelation.Rows[i]["ASM_B5_170"].ToString().Equals("004001"))
            {
              sqlTemp = "UPDATE ASM_A1 SET ASM_A1_120='001006',ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_180='" + dtRelation.Rows[i]["ASM_B5_170"].ToString().Replace("'", "''") + "',ASM_A1_400='" + times.Replace("'", "''") + "' WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString();
              strSql.Add(sqlTemp);
            }
            else
            {
              sqlTemp = "UPDATE ASM_A1 SET  ASM_A1_120='001005',ASM_A1_370='051000',ASM_A1_380=NULL,ASM_A1_180='" + dtRelation.Rows[i]["ASM_B5_170"].ToString().Replace("'", "''") + "',ASM_A1_400='" + times + "' WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString();
              strSql.Add(sqlTemp);
            }
          }
        }
        // A record with no links produces an empty list, so not even its status is changed on this
        // path.
        int retValue = DataAccessor.ExecuteNonQuery(strSql);

        if (retValue > 0)
        {
          msr.resultNum = "1";
          msr.resultMsg = "设置成功！";
        }
        else
        {
          msr.resultNum = "-1";
          msr.resultMsg = "设置失败！";
        }

        strSql = null;
      }
      catch (Exception ex)
      {
        msr.resultNum = "-990";
        msr.resultMsg = ex.Message;
      }

      return msr;
    }
    #endregion

    #region 成品盘点录入报废数据
    /// <summary>
    /// 成品盘点录入报废数据
    /// </summary>
    /// <param name="msScrap">实体集合对象</param>
    /// <returns>合理标签操作结果</returns>
    public List<string> NewWebScrap(MsScrap msScrap, string loginUserId, string loginDeptId)
    {
      // Returns [id, message] on success or ["-1", message] on failure. The user and department
      // come from the parameters, not the session. No try block surrounds the work, so exceptions
      // reach the caller.
      List<string> strRet = new List<string>();
      StringBuilder strSql = new StringBuilder();
      List<string> sqlList = new List<string>();
      #region 维护报废编码
      CommonCodeInterface cc = new CommonCodeInterface();
      string retiCode = string.Empty;
      XElement xElement = cc.CreateCode("052016");
      retiCode = cc.ParseCode(xElement);
      #endregion
      // As in saveScrapInfo, the account date from AssetBLL replaces whatever the caller put in
      // string150.
      msScrap.string150 = new AssetBLL().GetCurrentAccountDate();

      #region 拼接IT报废录入语句
      // scrapCheck is forced to "0" and the status column is written as '109001'. With this value
      // the asset card block further down adds no statement.
      msScrap.scrapCheck = "0";
      strSql.Append("INSERT INTO ASM_B5 (ASM_B5_10,ASM_B5_20,ASM_B5_30,ASM_B5_40,ASM_B5_50,ASM_B5_60,");
      strSql.Append(" ASM_B5_70,ASM_B5_80,ASM_B5_90,ASM_B5_100,ASM_B5_110,ASM_B5_120,ASM_B5_130,");
      strSql.Append(" ASM_B5_140,ASM_B5_150,ASM_B5_160,ASM_B5_170,ASM_B5_180,ASM_B5_190,ASM_B5_200,");
      strSql.Append(" ASM_B5_210,ASM_B5_220,ASM_B5_230,ASM_B5_240,ASM_B5_250,ASM_B5_260,ASM_B5_270,");
      // No SessionExt system fields are inserted here. ASM_B5_300 receives DateTime.Now.ToString()
      // in the server culture's format instead of the DateLib date.
      strSql.Append(" ASM_B5_280,ASM_B5_300)");
      strSql.Append(" VALUES (  ");
      int id = DataUtils.GetMaxId("ASM_B5", "ASM_B5_10");

      strSql.Append("'").Append(id.ToString()).Append("',");
      strSql.Append("'").Append(msScrap.scrapReason.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.scrapMemo.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.scrapDt.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(EscapeSql(loginUserId)).Append("',");
      // As on the other insert path, the workflow id starts at '-1' and the generated code fills
      // ASM_B5_70.
      strSql.Append("'-1','").Append(retiCode).Append("',");
      strSql.Append("'").Append(EscapeSql(loginDeptId)).Append("',");
      strSql.Append("'").Append(msScrap.applyFileName.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.applyFileCode.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.recordFileName.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.recordFileCode.Replace("'", "''")).Append("',");
      strSql.Append("'109001',");
      strSql.Append("'").Append(msScrap.string140.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.string150.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.string160.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.scrapType.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.string180.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.string190.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.string200.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.string210.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.int220.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.int230.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.int240.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.int250.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.int260.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.category270.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.category280.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(DateTime.Now.ToString()).Append("')");
      sqlList.Add(strSql.ToString());
      strSql.Remove(0, strSql.ToString().Length);
      #endregion

      #region 拼接IT报废关联语句

      MsScrapRel retiRel = msScrap.scrapRel;
      // A malformed id list throws ArgumentException out of this method.
      string assetIds = retiRel != null ? ToIdList(retiRel.assetIds) : "";

      string deptId = string.Empty;
      string userIds = string.Empty;
      string assetId = string.Empty;

      DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);
      // Codes in string210 are indexed in step with the ids, so string210 needs at least as many
      // comma parts as there are ids. An id of 0 means the asset is found by its code instead.
      string[] assetIdsTemp = assetIds.Split(',');
      string[] assetCodesTemp = msScrap.string210.Split(',');
      string tempStr = string.Empty;
      //循环插入关联
      for (int i = 0; i < assetIdsTemp.Length; i++)
      {
        assetId = assetIdsTemp[i];
        #region 成品盘点
        // A real id takes its department and user from the bulk lookup.
        if (assetId != "0")
        {
          if (ds != null && ds.Tables.Count > 0)
          {
            DataRow[] drs = ds.Tables[0].Select(" ASM_A1_10=" + assetId);
            if (drs.Length > 0)
            {
              deptId = drs[0]["ASM_A1_100"].ToString();
              userIds = drs[0]["ASM_A1_110"].ToString();
            }
          }
        }
        #endregion
        #region 监造
        // An id of "0" with a non-empty code queries ASM_A1 by code (ASM_A1_20) among rows with
        // asm_a1_70=0. The last matching row supplies assetId, department and user.
        if (assetId == "0" && assetCodesTemp[i].ToString() != "")
        {
          IDataReader dr = DataAccessor.ExecuteReader("select asm_a1_10,asm_a1_100,asm_a1_110 from asm_a1 where asm_a1_70=0 and asm_a1_20='" + EscapeSql(assetCodesTemp[i].ToString()) + "'");
          while (dr.Read())
          {
            assetId = dr["asm_a1_10"].ToString();
            deptId = dr["ASM_A1_100"].ToString();
            userIds = dr["ASM_A1_110"].ToString();
          }
          // This reader is not in a using block, so it is closed explicitly before the next query.
          dr.Close();
        }
        #endregion

        strSql.Append("INSERT INTO ASM_R5 (ASM_R5_10,ASM_R5_20,ASM_R5_30,ASM_R5_40) VALUES (");
        strSql.Append("'").Append(assetId).Append("',");
        strSql.Append("'").Append(id.ToString()).Append("',");
        strSql.Append("'").Append(deptId).Append("',");
        strSql.Append("'").Append(userIds).Append("')");

        // The asset's ASM_A1_120 status and the asm_a1_70='0' check decide whether this link may
        // be saved. GetStatusById returns "" when no row matches.
        tempStr = GetStatusById(assetId).ToString();
        if (IsCheckAsset(assetId))
        {
          // Only statuses '001001', '001002' and '001003' accept the link and mark ASM_A1_370
          // '051001'. Any other status, such as '001006', empties the whole list, including the
          // ASM_B5 insert, and stops the loop, so nothing is saved.
          if (tempStr == "001001")
          {
            sqlList.Add(strSql.ToString());
            tempStr = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetId + ")";
            sqlList.Add(tempStr);
            tempStr.Remove(0, tempStr.Length);
          }
          else if (tempStr == "001002")
          {
            sqlList.Add(strSql.ToString());
            tempStr = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetId + ")";
            sqlList.Add(tempStr);
            tempStr.Remove(0, tempStr.Length);
          }
          else if (tempStr == "001003")
          {
            sqlList.Add(strSql.ToString());
            tempStr = "UPDATE ASM_A1 SET ASM_A1_370='051001' WHERE ASM_A1_10 IN (" + assetId + ")";
            sqlList.Add(tempStr);
            tempStr.Remove(0, tempStr.Length);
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
        // The builder is cleared only after the status checks, because the link insert text is
        // appended to sqlList inside them.
        strSql.Remove(0, strSql.ToString().Length);
      }
      #endregion

      #region 拼接报废资产卡片修改语句
      if (msScrap.scrapCheck.Equals("0"))//未提交
      {
      }
      else if (msScrap.scrapCheck.Equals("2"))//提交
      {
        if (msScrap.scrapType.Equals("004001"))
        {
          tempStr = "UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001006', ASM_A1_180='" + msScrap.scrapType + "',ASM_A1_400='" + DateLib.GetSysCurDateTime(FormatType.date) + "'   WHERE ASM_A1_10 IN (" + assetIds + ")";
          sqlList.Add(tempStr);
          tempStr.Remove(0, tempStr.Length);
        }
        else
        {
          tempStr = "UPDATE ASM_A1 SET ASM_A1_120='001005',ASM_A1_370='051000',ASM_A1_180='" + msScrap.scrapType + "',ASM_A1_400='" + DateLib.GetSysCurDateTime(FormatType.date) + "'   WHERE ASM_A1_10 IN (" + assetIds + ")";
          sqlList.Add(tempStr);
          tempStr.Remove(0, tempStr.Length);
        }
      }

      #endregion
      // An empty list, left after a rejection, is not executed and counts as -1, which produces
      // the failure message.
      int result = sqlList.Count > 0 ? DataAccessor.ExecuteNonQuery(sqlList) : -1;
      if (result > 0)
      {
        strRet.Add(id.ToString());
        strRet.Add("保存成功!");
      }
      else
      {
        strRet.Add("-1");
        strRet.Add("操作失败:服务器忙,请稍后再试!");
      }

      return strRet;
    }

    /// <summary>
    /// Returns true when at least one listed id exists with asm_a1_70 '0'. The id goes through
    /// ToIdList, so a non-numeric value throws.
    /// </summary>
    private bool IsCheckAsset(string assetId)
    {
      bool ret = true;
      string sql = "select * from asm_a1 where asm_a1_10 in (" + ToIdList(assetId) + ") and asm_a1_70='0' ";
      DataSet ds = DataAccessor.ExecuteDataSet(sql);
      if (ds.Tables[0].Rows.Count >= 1)
      {
        ret = true;
      }
      else
      {
        ret = false;
      }
      return ret;
    }

    /// <summary>
    /// Returns ASM_A1_120 of the first matching row with asm_a1_70 '0', or "" when there is none.
    /// </summary>
    private string GetStatusById(string assetId)
    {
      string ret = string.Empty;
      string sql = "select asm_a1_120 from asm_a1 where asm_a1_10 in (" + ToIdList(assetId) + ") and asm_a1_70='0' ";
      DataSet ds = DataAccessor.ExecuteDataSet(sql);
      if (ds.Tables[0].Rows.Count >= 1)
      {
        ret = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
      }
      else
      {
        ret = "";
      }

      return ret;
    }
    #endregion

    #region eam本机处理
    /// <summary>
    /// 成品盘点录入报废数据
    /// </summary>
    /// <param name="msScrap">实体集合对象</param>
    /// <returns>合理标签操作结果</returns>
    public EamMsResult EamNewWebScrap(EamMsScrap msScrap, string loginUserId, string assetIds)
    {
      // Same flow as NewWebScrap for EamMsScrap, but the caller passes the id list directly.
      // Accepted links also mark ASM_A1_380 '109003', and the result carries the generated code.
      EamMsResult result = new EamMsResult();
      StringBuilder strSql = new StringBuilder();
      List<string> sqlList = new List<string>();
      #region 维护报废编码
      CommonCodeInterface cc = new CommonCodeInterface();
      string retiCode = string.Empty;
      XElement xElement = cc.CreateCode("052016");
      retiCode = cc.ParseCode(xElement);
      #endregion

      #region 拼接IT报废录入语句
      strSql.Append("INSERT INTO ASM_B5 (ASM_B5_10,ASM_B5_20,ASM_B5_30,ASM_B5_40,ASM_B5_50,ASM_B5_60,");
      strSql.Append(" ASM_B5_70,ASM_B5_80,ASM_B5_90,ASM_B5_100,ASM_B5_110,ASM_B5_120,ASM_B5_130,");
      strSql.Append(" ASM_B5_140,ASM_B5_150,ASM_B5_160,ASM_B5_170,ASM_B5_180,ASM_B5_190,ASM_B5_200,");
      strSql.Append(" ASM_B5_210,ASM_B5_220,ASM_B5_230,ASM_B5_240,ASM_B5_250,ASM_B5_260,ASM_B5_270,");
      strSql.Append(" ASM_B5_280,ASM_B5_300)");
      strSql.Append(" VALUES (  ");
      int id = DataUtils.GetMaxId("ASM_B5", "ASM_B5_10");

      strSql.Append("'").Append(id.ToString()).Append("',");
      strSql.Append("'").Append(msScrap.scrapReason.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.scrapMemo.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.scrapDt.Replace("'", "''")).Append("',");
      // Here scrapUserId and scrapDeptId come from the entity and only have their quotes doubled.
      strSql.Append("'").Append(msScrap.scrapUserId.Replace("'", "''")).Append("',");
      strSql.Append("'-1','").Append(retiCode).Append("',");
      strSql.Append("'").Append(msScrap.scrapDeptId.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.applyFileName.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.applyFileCode.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.recordFileName.Replace("'", "''")).Append("',");
      // Columns not supplied by EamMsScrap are written as empty strings: ASM_B5_120, 150, 160,
      // 210, 220 and 250 to 280.
      strSql.Append("'").Append("").Append("',");
      strSql.Append("'109001',");
      strSql.Append("'").Append(msScrap.string140.Replace("'", "''")).Append("',");
      strSql.Append("'").Append("").Append("',");
      strSql.Append("'").Append("").Append("',");
      // scrapWay fills ASM_B5_170, the column the other methods read and write as scrapType.
      strSql.Append("'").Append(msScrap.scrapWay.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.string180.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.string190.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.string200.Replace("'", "''")).Append("',");
      strSql.Append("'").Append("").Append("',");
      strSql.Append("'").Append("").Append("',");
      strSql.Append("'").Append(msScrap.int230.Replace("'", "''")).Append("',");
      strSql.Append("'").Append(msScrap.int240.Replace("'", "''")).Append("',");
      strSql.Append("'").Append("").Append("',");
      strSql.Append("'").Append("").Append("',");
      strSql.Append("'").Append("").Append("',");
      strSql.Append("'").Append("").Append("',");
      strSql.Append("'").Append(DateTime.Now.ToString()).Append("')");
      sqlList.Add(strSql.ToString());
      strSql.Remove(0, strSql.ToString().Length);
      #endregion

      #region 拼接IT报废关联语句

      string deptId = string.Empty;
      string userIds = string.Empty;
      string assetId = string.Empty;

      // The list is normalised here, so a malformed id throws out of the method, and an empty list
      // splits into a single empty id.
      assetIds = ToIdList(assetIds);
      DataSet ds = new AssetBLL().GetAssetDeptUserById(assetIds);

      //循环插入关联
      string[] assetIdsTemp = assetIds.Split(',');
      string tempStr = string.Empty;
      for (int i = 0; i < assetIdsTemp.Length; i++)
      {
        assetId = assetIdsTemp[i];
        if (ds != null && ds.Tables.Count > 0)
        {
          // Department and user come from the bulk lookup. With no match they keep the previous
          // asset's values.
          DataRow[] drs = ds.Tables[0].Select(" ASM_A1_10=" + assetId);
          if (drs.Length > 0)
          {
            deptId = drs[0]["ASM_A1_100"].ToString();
            userIds = drs[0]["ASM_A1_110"].ToString();
          }
        }
        strSql.Append("INSERT INTO ASM_R5 (ASM_R5_10,ASM_R5_20,ASM_R5_30,ASM_R5_40) VALUES (");
        strSql.Append("'").Append(assetId).Append("',");
        strSql.Append("'").Append(id.ToString()).Append("',");
        strSql.Append("'").Append(deptId).Append("',");
        strSql.Append("'").Append(userIds).Append("')");

        tempStr = EamGetStatusById(assetId).ToString();
        if (EamIsCheckAsset(assetId))
        {
          // Same accepted statuses as NewWebScrap. Any other status, or an asset failing
          // EamIsCheckAsset, empties the list and aborts the save.
          if (tempStr == "001001")
          {
            sqlList.Add(strSql.ToString());
            tempStr = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='109003' WHERE ASM_A1_10 IN (" + assetId + ")";
            sqlList.Add(tempStr);
            tempStr.Remove(0, tempStr.Length);
          }
          else if (tempStr == "001002")
          {
            sqlList.Add(strSql.ToString());
            tempStr = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='109003' WHERE ASM_A1_10 IN (" + assetId + ")";
            sqlList.Add(tempStr);
            tempStr.Remove(0, tempStr.Length);
          }
          else if (tempStr == "001003")
          {
            sqlList.Add(strSql.ToString());
            tempStr = "UPDATE ASM_A1 SET ASM_A1_370='051001',ASM_A1_380='109003' WHERE ASM_A1_10 IN (" + assetId + ")";
            sqlList.Add(tempStr);
            tempStr.Remove(0, tempStr.Length);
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
        strSql.Remove(0, strSql.ToString().Length);
      }
      #endregion

      // Nothing is executed when the list is empty, and the result is then the failure message.
      int resultTemp = sqlList.Count > 0 ? DataAccessor.ExecuteNonQuery(sqlList) : -1;
      if (resultTemp > 0)
      {
        result.ResultNum = "1";
        result.ResultMsg = "保存成功";
        // On success ResultCode returns the generated scrap code instead of the record id.
        result.ResultCode = retiCode;
      }
      else
      {
        result.ResultNum = "-1";
        result.ResultMsg = "操作失败:服务器忙,请稍后再试!";
      }

      return result;
    }

    /// <summary>
    /// Same existence check as IsCheckAsset, used by the Eam path.
    /// </summary>
    private bool EamIsCheckAsset(string assetId)
    {
      bool ret = true;
      string sql = "select * from asm_a1 where asm_a1_10 in (" + ToIdList(assetId) + ") and asm_a1_70='0' ";
      DataSet ds = DataAccessor.ExecuteDataSet(sql);
      if (ds.Tables[0].Rows.Count >= 1)
      {
        ret = true;
      }
      else
      {
        ret = false;
      }
      return ret;
    }

    /// <summary>
    /// Same status read as GetStatusById, used by the Eam path.
    /// </summary>
    private string EamGetStatusById(string assetId)
    {
      string ret = string.Empty;
      string sql = "select asm_a1_120 from asm_a1 where asm_a1_10 in (" + ToIdList(assetId) + ") and asm_a1_70='0' ";
      DataSet ds = DataAccessor.ExecuteDataSet(sql);
      if (ds.Tables[0].Rows.Count >= 1)
      {
        ret = ds.Tables[0].Rows[0]["asm_a1_120"].ToString();
      }
      else
      {
        ret = "";
      }

      return ret;
    } 
    #endregion

    #region 验证资产处置状态
    /// <summary>
    /// 验证资产处置状态
    /// </summary>
    /// <param name="scrapRecIds">处置记录Id序列</param>
    /// <returns>验证结果</returns>
    public string ValidateScrapStatus(string scrapRecIds)
    {
      // Reads the code and state of each listed record, with ids validated by ToIdList.
      string sql = "SELECT ASM_B5_10 AS scrapRecId,ASM_B5_70 as scrapCode,ASM_B5_130 as scrapState  FROM ASM_B5 WHERE ASM_B5_10 IN (" + ToIdList(scrapRecIds) + ")";
      StringBuilder sb = new StringBuilder();
      string rerName = string.Empty;
      DataTable dtTemp = DataAccessor.ExecuteDataSet(sql).Tables[0];
      if (dtTemp != null && dtTemp.Rows.Count > 0)
      {
        for (int i = 0; i < dtTemp.Rows.Count; i++)
        {
          // Only records in state '109002' or '109003' are reported. For example, codes A1 and B2
          // in those states give "【A1】、【B2】", and the result is "" when none match.
          if (dtTemp.Rows[i]["scrapState"].ToString().Equals("109002") || dtTemp.Rows[i]["scrapState"].ToString().Equals("109003"))
          {
            sb.Append("【").Append(dtTemp.Rows[i]["scrapCode"].ToString()).Append("】、");
          }
        }
        if (!string.IsNullOrEmpty(sb.ToString()))
        {
          // Cuts at the last '、' to drop the trailing separator.
          rerName = sb.ToString().Substring(0, sb.ToString().LastIndexOf('、'));
        }
      }
      return rerName;
    }
    #endregion

    #region 根据处置记录Id获取资产处置关联信息
    /// <summary>
    /// 根据处置记录Id获取资产处置关联信息
    /// </summary>
    /// <param name="scrapIds">处置记录Id序列</param>
    /// <returns>资产处置关联信息</returns>
    public DataTable GetRelationInfoByScrapIds(string scrapIds)
    {
      // One row per asset link, with aliases assetsId, scrapRecId, oldUseDeptId and oldUserId plus
      // the record's ASM_B5_170 and ASM_B5_50. DeleteById, updateScrapInfo and SetScrapComplete
      // read these names, and ConfirmScrap expects the same columns. Malformed ids throw from
      // ToIdList.
      string sql = "SELECT ASM_R5_10 as assetsId, ASM_R5_20 as scrapRecId, ASM_R5_30 as oldUseDeptId,   ASM_R5_40 as oldUserId,ASM_B5_170,ASM_B5_50 FROM ASM_R5  LEFT JOIN ASM_B5 ON ASM_B5_10=ASM_R5_20 WHERE ASM_R5_20 in (" + ToIdList(scrapIds) + ")";
      return DataAccessor.ExecuteDataSet(sql).Tables[0];
    }
    #endregion

    /// <summary>
    /// 确认报废
    /// </summary>
    /// <param name="dtRelation"></param>
    /// <returns></returns>
    public MsResult ConfirmScrap(DataTable dtRelation)
    {
      // The session user is read outside the try block, so a missing session throws to the caller
      // instead of returning -990.
      LoginUser lu = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];      
      MsResult msr = new MsResult();
      List<string> sql = new List<string>();
      string times = DateLib.GetSysCurDateTime(FormatType.date);
      StringBuilder sb = new StringBuilder();
      try
      {
        // A null or empty table skips all work and returns an MsResult whose fields were never
        // set.
        if (dtRelation != null && dtRelation.Rows.Count > 0)
        {
          for (int i = 0; i < dtRelation.Rows.Count; i++)
          {
            // For type "004001", ASM_A1_920 takes the record's handler (ASM_B5_50); for other
            // types the current user goes there. In both cases the record becomes '109002' with
            // the current user as confirmer in 220 and the time in 210.
            if (dtRelation.Rows[i]["ASM_B5_170"].ToString().Equals("004001"))
            {
              #region BEGIN 更新资产状态
              sb.Append(" UPDATE ASM_A1 SET ASM_A1_120='001006',ASM_A1_370='051000',ASM_A1_380=NULL,");
              sb.Append(" ASM_A1_920='" + dtRelation.Rows[i]["ASM_B5_50"].ToString().Replace("'", "''") + "', ");
              sb.Append(" ASM_A1_180='" + dtRelation.Rows[i]["ASM_B5_170"].ToString().Replace("'", "''") + "',");
              sb.Append(" ASM_A1_400='" + times + "' ");
              sb.Append(" WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString() + " ");
              sql.Add(sb.ToString());
              sb.Clear();
              #endregion BEGIN END

              #region BEGIN 更新报废记录状态
              sb.Append(" UPDATE ASM_B5 SET ASM_B5_130='109002',ASM_B5_220='" + lu.UserId.ToString() + "',ASM_B5_210='" + times + "' ");
              sb.Append(" WHERE ASM_B5_10='" + dtRelation.Rows[i]["scrapRecId"].ToString() + "' ");
              sql.Add(sb.ToString());
              sb.Clear();
              #endregion BEGIN END
            }
            else
            {
              #region BEGIN 更新资产状态
              sb.Append(" UPDATE ASM_A1 SET ASM_A1_120='001005',ASM_A1_370='051000',ASM_A1_380=NULL, ");
              sb.Append(" ASM_A1_920='" + lu.UserId.ToString() + "', ");
              sb.Append(" ASM_A1_180='" + dtRelation.Rows[i]["ASM_B5_170"].ToString().Replace("'", "''") + "',");
              sb.Append(" ASM_A1_400='" + times + "'");
              sb.Append(" WHERE ASM_A1_10=" + dtRelation.Rows[i]["assetsId"].ToString() + " ");
              sql.Add(sb.ToString());
              sb.Clear();
              #endregion BEGIN END

              #region BEGIN 更新报废记录状态
              sb.Append(" UPDATE ASM_B5 SET ASM_B5_130='109002' ,ASM_B5_220='" + lu.UserId.ToString() + "',ASM_B5_210='" + times + "' ");
              sb.Append(" WHERE ASM_B5_10='" + dtRelation.Rows[i]["scrapRecId"].ToString() + "' ");
              sql.Add(sb.ToString());
              sb.Clear();
              #endregion BEGIN END
            }
          }

          // All asset and record updates run as one list after the loop.
          int retValue = DataAccessor.ExecuteNonQuery(sql);

          if (retValue > 0)
          {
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

    #region 获取报废处置明细
    /// <summary>
    /// 获取报废处置明细
    /// </summary>
    /// <param name="msQuery">查询条件</param>
    /// <returns>报废处置明细数据集</returns>
    public DataSet GetRetireDetail(MsQuery msQuery)
    {
      SysCommonInterface sysCommon = new SysCommonInterface();
      SysRightInterface rightBLL = new SysRightInterface();
      WorkFlowInterface wfBLL = new WorkFlowInterface();

      LoginUser lu = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];

      // Data-right clause for the menu, always appended after the caller's filter.
      string rightSql = rightBLL.SysMenuDataRight(lu, msQuery.menuId, "1");//权限控制SQL

      string queryText = msQuery.queryText;
      if (!string.IsNullOrEmpty(queryText))
      {
        queryText = queryText.Replace("$$scrapUserId$$", "ASM_B5_50");
        queryText = queryText.Replace("$$scrapDeptId$$", "ASM_B5_80");
        queryText = queryText.Replace("$$scrapDt$$", "ASM_B5_40");
        queryText = queryText.Replace("$$scrapState$$", "ASM_B5_130");
        // $$scrapDeptId$$ is the singular form here, while GetScrapInfoList rewrites
        // $$scrapDeptIds$$. Both map to ASM_B5_80.
        queryText = queryText.Replace("$$scrapType$$", "ASM_B5_170");
      }
      StringBuilder sbSql = new StringBuilder();
      // ID joins the asset id and record id with '_'. For example, asset 7 in record 12 gives
      // "7_12", one key per asset-record pair.
      sbSql.Append(" SELECT  cast(ASM_A1_10 AS VARCHAR(10))+'_'+cast(B.ASM_B5_10 AS VARCHAR(10)) AS ID, ");
      sbSql.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B5_70 AS SCRAPCODE,B.ASM_B5_10 as REVERTID,");
      sbSql.Append(" S2.SYS_A2_20 AS SCRAPDEPTNAME,S1.SYS_A1_40 AS SCRAPUSERNAME,B.ASM_B5_40 AS SCRAPDATE,");
      sbSql.Append(" B.ASM_B5_30 AS SCRAPMEMO,C.BAS_A1_40 AS SCRAPSTATE,FS.BAS_A1_40 AS SCRAPTYPENAME FROM ASM_A1 A");
      sbSql.Append(" LEFT JOIN ASM_R5 R ON R.ASM_R5_10=A.ASM_A1_10");
      // The RIGHT JOIN keeps records without assets at first, but the WHERE test A.ASM_A1_70='0'
      // removes those rows again.
      sbSql.Append(" RIGHT JOIN ASM_B5 B ON B.ASM_B5_10 = R.ASM_R5_20");
      sbSql.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B5_80 = S2.SYS_A2_10 ");
      sbSql.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B5_50 = S1.SYS_A1_10 ");
      sbSql.Append(" LEFT JOIN BAS_A1 C ON ASM_B5_130 = C.BAS_A1_30 ");
      sbSql.Append(" LEFT JOIN BAS_A1 FS ON ASM_B5_170 = FS.BAS_A1_30 ");
      sbSql.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80 = D.DIC_A4_10");
      sbSql.Append(" WHERE A.ASM_A1_70='0' AND ");
      // The caller's filter sits between two ANDs, so it must be a bare condition.
      sbSql.Append(queryText).Append(" AND ").Append(rightSql);
      sbSql.Append(" ORDER BY B.ASM_B5_40 DESC");
      return DataAccessor.ExecuteDataSet(sbSql.ToString());
    }
    #endregion

    #region 导出报废处置清单
    /// <summary>
    /// 导出报废处置清单
    /// </summary>
    /// <param name="recordId">报废处置清单ID</param>
    /// <returns>报废处置清单</returns>
    public DataSet GetScrapReport(string recordId)
    {
      DataSet ds = new DataSet();
      StringBuilder sbSql = new StringBuilder();

      // recordId is normalised once and reused unchanged in the queries below, and a malformed
      // value throws out of the method.
      recordId = ToIdList(recordId);
      // Comma list of every asset id linked to these records, used to limit the relation query.
      string assetId = GetAssetIDForRetire(recordId);

      #region 处置信息
      sbSql.Append("SELECT ");
      sbSql.Append(" B.ASM_B5_70 as 处置单编号,B7.BAS_A1_40 as 处置状态,");
      sbSql.Append(" B.ASM_B5_40 as 登记时间,B.ASM_B5_170 as 处置方式,");
      sbSql.Append(" S1.SYS_A1_40 as 经办人,C4.SYS_A2_20 as 经办部门,");
      sbSql.Append(" B.ASM_B5_20 as 处置原因,B.ASM_B5_110 as 处置结果,");
      sbSql.Append(" B.ASM_B5_30 as 处置备注,B4.SYS_A1_40 as 修改人员,");
      sbSql.Append(" B.ASM_B5_300 as 修改时间,B3.SYS_A1_40 as 录入人员,");
      // Columns carry Chinese report captions. The report layout and the Select calls on 资产编号
      // below depend on these exact names.
      sbSql.Append(" B.ASM_B5_9995 as 创建时间, C3.SYS_A2_20 as 所属部门,");
      sbSql.Append(" B.ASM_B5_10 AS id ");//报废清单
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
      DataTable dtScrapInfo = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
      #endregion

      #region 使用关系信息
      sbSql.Clear();
      sbSql.Append(" SELECT U.SYS_A1_40 AS 处置前使用人员,D.SYS_A2_20 as 处置前使用部门,A.ASM_A1_20 as 资产编号,");
      sbSql.Append(" R.ASM_R5_10 AS 资产Id,R.ASM_R5_20 as id ");
      sbSql.Append(" FROM (((ASM_R5 R");
      sbSql.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R5_40 = U.SYS_A1_10) ");
      sbSql.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R5_30 = D.SYS_A2_10) ");
      sbSql.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R5_10) ");
      // Relation rows give the department and user from before the scrap, stored on each link,
      // keyed by the 资产编号 column.
      sbSql.Append(" where ASM_R5_20 in (").Append(recordId).Append(") and ASM_R5_10 in (").Append(assetId);
      sbSql.Append(") ");
      sbSql.Append(";");
      DataTable dtRetireRelation = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
      #endregion

      sbSql.Clear();

      #region 资产信息
      DataTable dtAsset = null;

      // For each record id, the asset rows come from AssetBLL.GetAssetSQL wrapped around a
      // subquery of that record's asset ids. Each row is tagged with an id column holding the
      // record id.
      string[] strIds = recordId.Split(',');
      if (strIds.Length > 0)
      {
        AssetBLL asset = new AssetBLL();

        for (int i = 0; i < strIds.Length; i++)
        {
          string strSql = "SELECT ASM_R5_10 FROM ASM_R5 WHERE ASM_R5_20=" + strIds[i];

          string sql = asset.GetAssetSQL(strSql);

          DataTable dtTemp = DataAccessor.ExecuteDataSet(sql).Tables[0];
          DataColumn id = new DataColumn("id", typeof(string));
          dtTemp.Columns.Add(id);
          if (null == dtAsset)
          {
            // The first result's schema, including the added id column, becomes the combined
            // table. Later rows are copied by ItemArray, so every per-record query must return the
            // same columns in the same order.
            dtAsset = dtTemp.Clone();
          }
          foreach (DataRow row in dtTemp.Rows)
          {
            row["id"] = strIds[i];
            dtAsset.Rows.Add(row.ItemArray);
          }
          id = null;
        }
      }
      #endregion

      #region 添加处置信息
      // Tables are added only when they have rows, so consumers must allow for a missing "scrap",
      // "scrapRel" or "asset" table.
      if (null != dtScrapInfo && dtScrapInfo.Rows.Count > 0)
      {
        dtScrapInfo.TableName = "scrap";
        // Copy is needed because the table still belongs to the DataSet that ExecuteDataSet
        // returned, and a table cannot belong to two DataSets.
        ds.Tables.Add(dtScrapInfo.Copy());
      }
      #endregion

      #region 添加使用关系
      if (null != dtRetireRelation && dtRetireRelation.Rows.Count > 0)
      {
        dtRetireRelation.TableName = "scrapRel";
        ds.Tables.Add(dtRetireRelation.Copy());
      }
      #endregion

      #region 添加使用人信息
      // Copies the department and user from before the scrap onto each asset row by matching 资产编号.
      // When an asset code matches several links, the first one wins.
      if (null != dtRetireRelation && null != dtAsset)
      {
        DataColumn deptCol = new DataColumn("处置前使用部门", typeof(string));
        dtAsset.Columns.Add(deptCol);
        DataColumn userCol = new DataColumn("处置前使用人员", typeof(string));
        dtAsset.Columns.Add(userCol);
        DataRow[] drTemp = null;
        for (int i = 0; i < dtAsset.Rows.Count; i++)
        {
          string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
          drTemp = dtRetireRelation.Select(" 资产编号='" + assetCode + "'");
          if (drTemp != null && drTemp.Length > 0)
          {
            dtAsset.Rows[i]["处置前使用部门"] = drTemp[0]["处置前使用部门"].ToString();
            dtAsset.Rows[i]["处置前使用人员"] = drTemp[0]["处置前使用人员"].ToString();
          }
        }
      }
      #endregion
      #region 添加资产信息
      if (null != dtAsset && dtAsset.Rows.Count > 0)
      {
        dtAsset.TableName = "asset";
        ds.Tables.Add(dtAsset.Copy());
      }
      #endregion

      sbSql = null;

      return ds;
    }
    #endregion

    #region 给报表设计提供报废处置清单
    /// <summary>
    /// 给报表设计提供报废处置清单
    /// </summary>
    /// <returns>报废处置清单</returns>
    public DataSet GetScrapReportForDesign()
    {
      // Sample data for report design: one scrap record chosen by TOP 1 without ORDER BY, plus its
      // assets. The table names match GetScrapReport, but no scrapRel table is added.
      DataSet ds = new DataSet();
      StringBuilder sbSql = new StringBuilder();

      #region 处置信息
      sbSql.Append("SELECT top 1 ");
      sbSql.Append(" B.ASM_B5_70 as 处置单编号,B7.BAS_A1_40 as 处置状态,");
      sbSql.Append(" B.ASM_B5_40 as 登记时间,B.ASM_B5_170 as 处置方式,");
      sbSql.Append(" S1.SYS_A1_40 as 经办人,C4.SYS_A2_20 as 经办部门,");
      sbSql.Append(" B.ASM_B5_20 as 处置原因,B.ASM_B5_110 as 处置结果,");
      sbSql.Append(" B.ASM_B5_30 as 处置备注,B4.SYS_A1_40 as 修改人员,");
      sbSql.Append(" B.ASM_B5_300 as 修改时间,B3.SYS_A1_40 as 录入人员,");
      sbSql.Append(" B.ASM_B5_9995 as 创建时间, C3.SYS_A2_20 as 所属部门,");
      sbSql.Append(" B.ASM_B5_10 AS id ");//报废清单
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
      DataTable dtScrapInfo = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
      #endregion

      #region 使用关系信息
      sbSql.Clear();
      // When there is no scrap record at all, an empty DataSet is returned before any further
      // query.
      if (dtScrapInfo.Rows.Count == 0) return ds;
      string id = dtScrapInfo.Rows[0]["id"].ToString();
      string assetId = GetAssetIDForRetire(id);
      sbSql.Append(" SELECT U.SYS_A1_40 AS 处置前使用人员,D.SYS_A2_20 as 处置前使用部门,A.ASM_A1_20 as 资产编号,");
      sbSql.Append(" R.ASM_R5_10 AS 资产Id,R.ASM_R5_20 as id ");
      sbSql.Append(" FROM (((ASM_R5 R");
      sbSql.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R5_40 = U.SYS_A1_10) ");
      sbSql.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R5_30 = D.SYS_A2_10) ");
      sbSql.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R5_10) ");
      sbSql.Append(" where ASM_R5_20 in (").Append(id).Append(") and ASM_R5_10 in (").Append(assetId);
      sbSql.Append(") ");
      sbSql.Append(";");
      DataTable dtRetireRelation = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
      #endregion

      sbSql.Clear();

      #region 资产信息
      DataTable dtAsset = null;

      // The id comes from a single record, so this loop runs once.
      string[] strIds = id.Split(',');
      if (strIds.Length > 0)
      {
        AssetBLL asset = new AssetBLL();

        for (int i = 0; i < strIds.Length; i++)
        {
          string strSql = "SELECT ASM_R5_10 FROM ASM_R5 WHERE ASM_R5_20=" + strIds[i];

          string sql = asset.GetAssetSQL(strSql);

          DataTable dtTemp = DataAccessor.ExecuteDataSet(sql).Tables[0];
          DataColumn ids = new DataColumn("id", typeof(string));
          dtTemp.Columns.Add(ids);
          if (null == dtAsset)
          {
            dtAsset = dtTemp.Clone();
          }
          foreach (DataRow row in dtTemp.Rows)
          {
            row["id"] = strIds[i];
            dtAsset.Rows.Add(row.ItemArray);
          }
          ids = null;
        }
      }
      #endregion

      #region 添加处置信息
      if (null != dtScrapInfo && dtScrapInfo.Rows.Count > 0)
      {
        dtScrapInfo.TableName = "scrap";
        ds.Tables.Add(dtScrapInfo.Copy());
      }
      #endregion

      #region 添加使用人信息
      // Same fill of department and user from before the scrap as in GetScrapReport, using the
      // relation table, which here is never added to the DataSet.
      if (null != dtRetireRelation && null != dtAsset)
      {
        DataColumn deptCol = new DataColumn("处置前使用部门", typeof(string));
        dtAsset.Columns.Add(deptCol);
        DataColumn userCol = new DataColumn("处置前使用人员", typeof(string));
        dtAsset.Columns.Add(userCol);
        DataRow[] drTemp = null;
        for (int i = 0; i < dtAsset.Rows.Count; i++)
        {
          string assetCode = dtAsset.Rows[i]["资产编号"].ToString();
          drTemp = dtRetireRelation.Select(" 资产编号='" + assetCode + "'");
          if (drTemp != null && drTemp.Length > 0)
          {
            dtAsset.Rows[i]["处置前使用部门"] = drTemp[0]["处置前使用部门"].ToString();
            dtAsset.Rows[i]["处置前使用人员"] = drTemp[0]["处置前使用人员"].ToString();
          }
        }
      }
      #endregion
      #region 添加资产信息
      if (null != dtAsset && dtAsset.Rows.Count > 0)
      {
        dtAsset.TableName = "asset";
        ds.Tables.Add(dtAsset.Copy());
      }
      #endregion

      sbSql = null;

      return ds;
    }
    #endregion

    #region 获取处置清单中资产ID
    /// <summary>
    /// 获取处置清单中资产ID
    /// </summary>
    /// <param name="recordId">处置清单ID</param>
    /// <returns>资产ID</returns>
    private string GetAssetIDForRetire(string recordId)
    {
      // The record ids are validated by ToIdList before they reach the IN list.
      string assetSQL = "select ASM_R5_10 from ASM_R5 where ASM_R5_20 in (" + ToIdList(recordId) + ")";
      string strasm_1 = "";
      using (IDataReader dr = DataAccessor.ExecuteReader(assetSQL.ToString()))
      {
        while (dr.Read())
        {
          // Builds a comma list without a trailing comma. For example, links 4, 8 and 9 give
          // "4,8,9", and no links give "".
          strasm_1 += strasm_1 == "" ? dr["ASM_R5_10"].ToString() : "," + dr["ASM_R5_10"].ToString();
        }
      }
      return strasm_1;
    }
    #endregion

    #region GetScrapDetailReport
    /// <summary>
    /// GetScrapDetailReport
    /// </summary>
    /// <param name="assetIds"></param>
    /// <param name="retireIds"></param>
    /// <returns></returns>
    public System.Data.DataSet GetScrapDetailReport(string assetIds,string retireIds)
    {
      StringBuilder strSql = new StringBuilder();
      DataSet ds = new DataSet();

      try
      {
        strSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
        strSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
        strSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
        strSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
        strSql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
        strSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
        strSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
        strSql.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
        strSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
        strSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
        strSql.Append(" A.ASM_A1_400 AS 报废日期,ASM_A1_500 AS 使用月限,");
        strSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
        strSql.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
        strSql.Append(" ASM_A1_450 AS 最后标签打印时间,");
        strSql.Append(" B5.ASM_B5_70 as 处置单编号,B7.BAS_A1_40 as 处置状态,");
        strSql.Append(" B5.ASM_B5_170 as 处置方式,B5.ASM_B5_40 as 处置时间,");
        strSql.Append(" S1.SYS_A1_40 AS 处置前使用人员,s2.SYS_A2_20 as 处置前使用部门,");//处置前
        strSql.Append(" S3.SYS_A1_40 as 经办人员,C4.SYS_A2_20 as 经办部门,");//经办
        strSql.Append(" B5.ASM_B5_20 as 处置原因,B5.ASM_B5_110 as 处置结果,");
        strSql.Append(" B5.ASM_B5_30 as 处置备注,B4.SYS_A1_40 as 修改人,");
        strSql.Append(" B5.ASM_B5_300 as 修改时间,B3.SYS_A1_40 as 录入人员,");
        strSql.Append("B5.ASM_B5_9995 as 创建时间, c3.SYS_A2_20 as 所属部门 ");

        // Each LEFT JOIN below closes one of the opening parentheses after FROM, so adding or
        // removing a join needs a matching parenthesis change.
        strSql.Append(" FROM (((((((((((((((((((((((((((ASM_A1  A");

        strSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
        strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");

        strSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");

        strSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");

        strSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");

        // ASM_R5 is joined per asset, so an asset linked to several records yields one row per
        // link. The WHERE keeps only links to the listed retireIds.
        strSql.Append(" LEFT JOIN ASM_R5 R5 ON A.ASM_A1_10=R5.ASM_R5_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 S1 ON R5.ASM_R5_40 = S1.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A2 S2 ON R5.ASM_R5_30 = S2.SYS_A2_10) ");
        //报废清单字段
        strSql.Append(" LEFT JOIN ASM_B5 B5 ON B5.ASM_B5_10=R5.ASM_R5_20) ");
        strSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 =B5.ASM_B5_170) ");
        strSql.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30 =B5.ASM_B5_160) ");
        strSql.Append(" LEFT JOIN SYS_A1 B3 ON B5.ASM_B5_9994 = B3.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A2 C3 ON B5.ASM_B5_9991 = C3.SYS_A2_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 B4 ON B5.ASM_B5_290 = B4.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 S3 ON B5.ASM_B5_50 = S3.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A2 C4 ON B5.ASM_B5_80 = C4.SYS_A2_10) ");
        strSql.Append(" LEFT JOIN BAS_A1 B7 ON B7.BAS_A1_30 =B5.ASM_B5_130) ");
        // Both lists are normalised. A malformed list throws inside the try block, and the empty
        // catch then returns the empty DataSet created above.
        strSql.Append(" where ASM_R5_10 in (").Append(ToIdList(assetIds));
        strSql.Append(") and asm_a1_70='0' and ASM_R5_20 in (").Append(ToIdList(retireIds));
        strSql.Append(")");

        ds = DataAccessor.ExecuteDataSet(strSql.ToString());

        // The single result table is renamed "asset" for the report.
        ds.Tables[0].TableName = "asset";
      }
      catch (Exception)
      {
      }

      return ds;
    }
    #endregion

    #region GetScrapDetailReportForDesign
    /// <summary>
    /// 给报表设计提供报废处置明细
    /// </summary>
    /// <returns></returns>
    public DataSet GetScrapDetailReportForDesign()
    {
      StringBuilder strSql = new StringBuilder();
      DataSet ds = new DataSet();

      try
      {
        string assetId = string.Empty;
        string revertId = string.Empty;
        // Takes any one link row as sample data. With no links, both ids stay empty, the query
        // below fails, and the catch returns the empty DataSet.
        string sqlTemp = "SELECT TOP 1 ASM_R5_10,ASM_R5_20 FROM ASM_R5";
        using (IDataReader dr = DataAccessor.ExecuteReader(sqlTemp))
        {
          while (dr.Read())
          {
            assetId = dr["ASM_R5_10"].ToString();
            revertId = dr["ASM_R5_20"].ToString();
          }
          dr.Close();
        }

        strSql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
        strSql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
        strSql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
        strSql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
        strSql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
        strSql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,A.ASM_A1_220 AS 设备编号,");
        strSql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
        strSql.Append(" A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
        strSql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");
        strSql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,");
        strSql.Append(" A.ASM_A1_400 AS 报废日期,ASM_A1_500 AS 使用月限,");
        strSql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
        strSql.Append(" A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
        strSql.Append(" ASM_A1_450 AS 最后标签打印时间,");
        strSql.Append(" B5.ASM_B5_70 as 处置单编号,B7.BAS_A1_40 as 处置状态,");
        strSql.Append(" B5.ASM_B5_170 as 处置方式,B5.ASM_B5_40 as 处置时间,");
        strSql.Append(" S1.SYS_A1_40 AS 处置前使用人员,s2.SYS_A2_20 as 处置前使用部门,");//处置前
        strSql.Append(" S3.SYS_A1_40 as 经办人员,C4.SYS_A2_20 as 经办部门,");//经办
        strSql.Append(" B5.ASM_B5_20 as 处置原因,B5.ASM_B5_110 as 处置结果,");
        strSql.Append(" B5.ASM_B5_30 as 处置备注,B4.SYS_A1_40 as 修改人,");
        strSql.Append(" B5.ASM_B5_300 as 修改时间,B3.SYS_A1_40 as 录入人员,");
        strSql.Append("B5.ASM_B5_9995 as 创建时间, c3.SYS_A2_20 as 所属部门 ");
                                                                      
        strSql.Append(" FROM (((((((((((((((((((((((((((ASM_A1  A");

        strSql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
        strSql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");

        strSql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");

        strSql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10) ");
                                                                     
        strSql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
        strSql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                                                                     
        strSql.Append(" LEFT JOIN ASM_R5 R5 ON A.ASM_A1_10=R5.ASM_R5_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 S1 ON R5.ASM_R5_40 = S1.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A2 S2 ON R5.ASM_R5_30 = S2.SYS_A2_10) ");
        //报废清单字段
        strSql.Append(" LEFT JOIN ASM_B5 B5 ON B5.ASM_B5_10=R5.ASM_R5_20) ");
        strSql.Append(" LEFT JOIN BAS_A1 B1 ON B1.BAS_A1_30 =B5.ASM_B5_170) ");
        strSql.Append(" LEFT JOIN BAS_A1 B2 ON B2.BAS_A1_30 =B5.ASM_B5_160) ");
        strSql.Append(" LEFT JOIN SYS_A1 B3 ON B5.ASM_B5_9994 = B3.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A2 C3 ON B5.ASM_B5_9991 = C3.SYS_A2_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 B4 ON B5.ASM_B5_290 = B4.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A1 S3 ON B5.ASM_B5_50 = S3.SYS_A1_10) ");
        strSql.Append(" LEFT JOIN SYS_A2 C4 ON B5.ASM_B5_80 = C4.SYS_A2_10) ");
        strSql.Append(" LEFT JOIN BAS_A1 B7 ON B7.BAS_A1_30 =B5.ASM_B5_130) ");
        strSql.Append(" where ASM_R5_10 in (").Append(assetId);
        strSql.Append(") and asm_a1_70='0' and ASM_R5_20 in (").Append(revertId);
        strSql.Append(")");

        ds = DataAccessor.ExecuteDataSet(strSql.ToString());

        ds.Tables[0].TableName = "asset";
      }
      catch (Exception)
      {
      }

      return ds;
    } 
    #endregion

    #region GetScrapInfoListSQL
    /// <summary>
    /// GetScrapInfoListSQL
    /// </summary>
    /// <param name="msQuery"></param>
    /// <returns></returns>
    public string GetScrapInfoListSQL(MsQuery msQuery)
    {
      string retStr = string.Empty;

      // Only four placeholders are rewritten here; $$scrapType$$ is left as it is.
      string queryText = msQuery.queryText;
      if (!string.IsNullOrEmpty(queryText))
      {
        queryText = queryText.Replace("$$scrapUserId$$", "ASM_B5_50");
        queryText = queryText.Replace("$$scrapDt$$", "ASM_B5_40");
        queryText = queryText.Replace("$$scrapDeptIds$$", "ASM_B5_80");
        queryText = queryText.Replace("$$scrapState$$", "ASM_B5_130");
      }

      StringBuilder sb = new StringBuilder();
      // Returns the list query wrapped in parentheses without running it. It uses a LEFT JOIN to
      // ASM_R5, so records without assets are included, and it applies no workflow or data-right
      // filter.
      sb.Append(" (SELECT distinct ASM_B5.* ,B.BAS_A1_40 AS scrapStateName,U.SYS_A1_40 AS scrapUserName,  ");
      sb.Append(" D.SYS_A2_20 AS scrapDeptName,E.SYS_A1_20 AS confirmUser,F.SYS_A1_20 AS updateUser ");

      sb.Append(" FROM (((((((ASM_B5 ");
      sb.Append(" LEFT JOIN ASM_R5 ON ASM_B5.ASM_B5_10 = ASM_R5.ASM_R5_20) ");
      sb.Append(" LEFT JOIN ASM_A1 S ON ASM_R5.ASM_R5_10 = S.ASM_A1_10) ");
      sb.Append(" LEFT JOIN BAS_A1 B ON ASM_B5.ASM_B5_130=B.BAS_A1_30) ");
      sb.Append(" LEFT JOIN SYS_A1 U ON ASM_B5.ASM_B5_50=U.SYS_A1_10)");
      sb.Append(" LEFT JOIN SYS_A2 D ON ASM_B5.ASM_B5_80=D.SYS_A2_10)");
      sb.Append(" LEFT JOIN SYS_A1 E ON ASM_B5.ASM_B5_220=E.SYS_A1_10)");
      sb.Append(" LEFT JOIN SYS_A1 F ON ASM_B5.ASM_B5_290=F.SYS_A1_10)");

      sb.Append(" WHERE ");
      sb.Append(queryText);
      sb.Append(" order by ASM_B5_70 desc) ");

      retStr = sb.ToString();
      return retStr;
    }
    #endregion

    #region GetScrapDetailSQL
    /// <summary>
    /// GetScrapDetailSQL
    /// </summary>
    /// <param name="msQuery"></param>
    /// <returns></returns>
    public string GetScrapDetailSQL(MsQuery msQuery)
    {
      string retStr = string.Empty;
      LoginUser lu = Utils.Common.MsLoginUser;

      string queryText = msQuery.queryText;
      if (!string.IsNullOrEmpty(queryText))
      {
        queryText = queryText.Replace("$$scrapUserId$$", "ASM_B5_50");
        queryText = queryText.Replace("$$scrapDeptId$$", "ASM_B5_80");
        queryText = queryText.Replace("$$scrapDt$$", "ASM_B5_40");
        queryText = queryText.Replace("$$scrapState$$", "ASM_B5_130");
        // $$assetType$$ maps to the asset column ASM_A1_60, so detail filters can also test asset
        // fields.
        queryText = queryText.Replace("$$assetType$$", "ASM_A1_60");

      }

      StringBuilder sb = new StringBuilder();
      sb.Append(" (SELECT ");
      // ID is built with CStr and '+'. For example, asset 7 in record 12 gives "7_12", the same
      // key format as GetRetireDetail.
      sb.Append("  CStr(ASM_A1_10)+'_'+CStr(B.ASM_B5_10) AS ID, ");
      sb.Append(" ASM_A1_10 AS ASSETID,ASM_A1_20 AS ASSETCODE,ASM_A1_50 AS ASSETNAME,");
      sb.Append(" D.DIC_A4_40 AS ASSETCATEGORY,B.ASM_B5_70 AS SCRAPCODE,B.ASM_B5_10 as SCRAPID,");
      sb.Append(" S2.SYS_A2_20 AS SCRAPDEPTNAME,S1.SYS_A1_40 AS SCRAPUSERNAME,B.ASM_B5_40 AS SCRAPDATE,");
      sb.Append(" B.ASM_B5_30 AS SCRAPMEMO,C.BAS_A1_40 AS SCRAPSTATE, ");
      sb.Append(" B.ASM_B5_210 AS CONFIRMTIME,B.ASM_B5_20 AS SCRAPREASON,B.ASM_B5_110 AS SCRAPRESULT ");

      sb.Append(" FROM ((((((ASM_B5 B");
      sb.Append(" LEFT JOIN ASM_R5 R ON B.ASM_B5_10 = R.ASM_R5_20)");
      sb.Append(" LEFT JOIN ASM_A1 A ON R.ASM_R5_10=A.ASM_A1_10)");
      sb.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B5_80 = S2.SYS_A2_10) ");
      sb.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B5_50 = S1.SYS_A1_10) ");
      sb.Append(" LEFT JOIN BAS_A1 C ON B.ASM_B5_130 = C.BAS_A1_30) ");
      sb.Append(" LEFT JOIN DIC_A4 D ON A.ASM_A1_80 = D.DIC_A4_10)");

      // Rows whose asset is missing or has asm_a1_70 other than '0' are excluded, so the LEFT
      // JOINs to ASM_R5 and ASM_A1 act like inner joins in the result.
      sb.Append(" WHERE A.ASM_A1_70='0' AND ");
      sb.Append(queryText);
      sb.Append(" ORDER BY B.ASM_B5_40 DESC) ");
      retStr = sb.ToString();

      return retStr;
    } 
    #endregion
  }
}
