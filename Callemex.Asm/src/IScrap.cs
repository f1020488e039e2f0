/*
 * Declares the scrap operations: saving and listing scrap registrations, status and workflow-audit
 * updates, deletion by record or workflow id, confirmation, and reports. Writes return MsResult,
 * and reads return MsScrap objects, lists, DataTable or DataSet. Two members return query text
 * built from an MsQuery. The DataTable from GetRelationInfoByScrapIds is the same type
 * ConfirmScrap takes.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;
using System.Windows.Forms;
using System.Data.Odbc;

namespace Callemex.Asm
{
   public interface IScrap
    {
       /// <summary>
       /// 保存保存报废登记的信息
       /// </summary>
       /// <param name="msScrap"></param>
       /// <param name="operType"></param>
       /// <returns></returns>
        MsResult SaveScrapInfo(MsScrap msScrap, string operType);

        /// <summary>
        /// 取得报废登记的列表信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        List<MsScrap> GetScrapInfoList(MsQuery msQuery);

        /// <summary>
        /// Returns one MsScrap for a single record id, whereas GetScrapObject takes an MsQuery and
        /// returns a list.
        /// </summary>
        MsScrap GetScrapInfoObj(string scrapRecID);
        /// <summary>
        /// 取得报废中的固定资产ID
        /// </summary>
        /// <returns></returns>
        string GetScrapAstIds(string scrapRecId);

        /// <summary>
        /// 变更报废中的资产状态
        /// </summary>
        /// <returns></returns>
        MsResult SetScrapStatus(string assetIds);
        #region "IRetire 成员"

        List<MsScrap> GetScrapObject(MsQuery msquery);

        MsResult UpdateScrapStatus(string scrapId, string status);

        MsResult UpdateAuditStatus(string flitRecId, string workFlowId);

        MsResult DeleteRetireByFlowId(string workFlowId); 

          MsResult DeleteById(string recordId);

          List<MsScrap> GetScrapListByAstId(string sAstId);

          MsScrap GetScrapById(string sId);

          MsResult SetScrapComplete(string scrapRecId);
        #endregion


        #region IScrap 成员

          /// <summary>
          /// Besides the scrap data it needs the login user id and department id, and it returns a
          /// list of strings rather than an MsResult.
          /// </summary>
          List<string> NewWebScrap(MsScrap msScrap, string loginUserId,string loginDeptId);
          #endregion

          #region IScrap 成员


          /// <summary>
          /// Eam-typed form of NewWebScrap with the same user and department arguments, reporting
          /// through EamMsResult.
          /// </summary>
          EamMsResult EamNewWebScrap(EamMsScrap msScrap, string loginUserId, string loginDeptId);

          #endregion

          #region IScrap 成员

          /// <summary>
          /// Takes the record ids in one string and reports the outcome as a string, not as an
          /// MsResult.
          /// </summary>
          string ValidateScrapStatus(string scrapRecIds);

          #endregion

          #region IScrap 成员

          DataTable GetRelationInfoByScrapIds(string scrapIds);

          MsResult ConfirmScrap(DataTable dtRelation);

          #endregion

          #region IScrap 成员


          DataSet GetRetireDetail(MsQuery msQuery);

          #endregion

          #region IScrap 成员


          DataSet GetScrapReport(string recordId);

          DataSet GetScrapReportForDesign();

          DataSet GetScrapDetailReport(string assetIds, string retireIds);

          DataSet GetScrapDetailReportForDesign();

          #endregion

          #region 取得报废登记的sql
          /// <summary>
          ///   取得报废登记的sql，如果报表明细查看权限受限制时拼出此权限控制条件sql
          /// </summary>
          /// <returns></returns>
          string GetScrapInfoListSQL(MsQuery msQuery);
          #endregion

          #region 取得报废明细的sql

          string GetScrapDetailSQL(MsQuery msQuery);
          #endregion
    }
}
