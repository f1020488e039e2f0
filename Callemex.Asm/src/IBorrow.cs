/*
 * Contract for borrow records and their returns: saving, listing with a pageSign, id lookups
 * returned as strings, status and workflow updates, deletes, confirmation, web entry points and
 * report data. GetRelationInfoByBorrowIds returns a DataTable, which is the input type of
 * ConfirmBorrow. ValidateBorrowStatus answers with a string.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;
using System.Data;
namespace Callemex.Asm
{
    public interface IBorrow
    {
        MsResult SaveBorrowInfo(Callemex.Asm.Message.MsBorrow msBor);

        DataSet GetBorrowInfoList(MsQuery msQuery, string pageSign);

        /// <summary>
        /// Besides the record id, it takes a borFlag string and an isAll switch, and returns the
        /// ids as one string.
        /// </summary>
        string GetBorAstIds(string borRecId, string borFlag, bool isAll);

        MsResult SaveRetInfo(Callemex.Asm.Message.MsRet msRet);

        List<MsRet> GetRetInfoList(string borRecId);

        string GetRetAstIds(string retRecId);

        DataSet GetAstBorInfo(string mainAstId);

        string GetRevertAstIds(string revertRecId);

        MsResult UpdateBorrowStatus(string borrowId, string status);

        MsResult UpdateAuditStatus(string flitRecId, string workFlowId);

        MsResult DeleteBorrowByFlowId(string workFlowId);
        MsResult DeleteById(string recordId);

        MsBorrow GetBorrowInfoById(string borrowId);

        System.Data.DataTable GetRelationInfoByBorrowIds(string borRecId);

        MsBorrow GetBorrowInfoByBorRecId(string borRecId);

        MsResult ConfirmBorrow(DataTable dtBorRelation);

        string ValidateBorrowStatus(string borRecIds);
        DataSet GetBorrowDetail(MsQuery msQuery);
        /// <summary>
        /// The web entry points take the logged-in user and department ids, and the return forms
        /// also take an asset id. The Eam forms return EamMsResult; the others return a list of
        /// strings.
        /// </summary>
        List<string> NewWebBorrow(MsBorrow msBor, string loginUserId, string loginDeptId);
        List<string> NewWebBorRet(MsRet msRet, string loginUserId, string loginDeptId, string assetId);
        EamMsResult EamNewWebBorrow(EamMsBorrow msBor, string loginUserId, string loginDeptId);
        EamMsResult EamNewWebBorRet(EamMsRet msRet, string loginUserId, string loginDeptId, string assetId);
        List<MsBorrow> GetBorrowObject(MsQuery msquery);
        /// <summary>
        /// SQL-text methods take the same inputs as their data twins. For example,
        /// GetBorrowInfoListSQL and GetBorrowInfoList both take an MsQuery and a pageSign.
        /// </summary>
        string GetBorrowInfoListSQL(MsQuery msQuery, string pageSign);
        string GetBorrowDetailSQL(MsQuery msQuery);
        string GetBorrowRetDetailSQL(MsQuery msQuery);
        DataSet GetAstBorrowInfo(string assetId);
        string GetRetInfoListSQL(string borRecId);
        DataSet GetBorrowReport(string recordId);
        DataSet GetBorrowReportForDesign();
        DataSet GetBorrowRetReport(string borrowId);
        DataSet GetBorrowRetReportForDesign();
        DataSet GetBorrowDetailReport(string assetIds,string borrowIds);
        DataSet GetBorrowDetailReportForDesign();

    }
}
