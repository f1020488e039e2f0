/*
 * Contract for asset change records: saving, listing, reading by query or main asset id, status
 * and workflow updates, deletes and confirmation. GetRelationInfoByAssetChangeIds returns a
 * DataTable, which is the input type of ConfirmChange. ValidateAssetChangeStatus answers with a
 * string.
 */
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;
using System.Data;

namespace Callemex.Asm
{
    public interface IAssetChange
    {
        MsResult SaveAssetChangeInfo(Callemex.Asm.Message.MsAssetChange msAssetChange);
        MsResult ConfirmChange(DataTable dtAssetChangeRel);
        System.Data.DataTable GetRelationInfoByAssetChangeIds(string changeIds);
        List<MsAssetChange> GetAssetChangeInfoList(MsQuery msQuery);
        MsAssetChange GetAssetChangeInfoById(MsQuery msQuery);

        List<MsAssetChange> GetNoCountMsAssetChangeList(MsQuery msQuery);

        string GetAssetChangebyAssetIds(string changeIds);
        List<MsAssetChange> GetAssetChangeInfo(string mainAstId);
        MsResult UpdateAssetChangeStatus(string changeId, string status);
        MsResult UpdateAuditStatus(string changeId, string workFlowId);
        MsResult DeleteAssetChangeByFlowId(string workFlowId);
        MsResult DeleteById(string recordId);
        string ValidateAssetChangeStatus(string changeId);
        List<MsDict> GetChangeTypeInfoByDictCode(string dicCode);
        /// <summary>
        /// Answers with a list of strings instead of an MsResult, like the NewWeb methods of the
        /// other record types.
        /// </summary>
        List<string> NewWebAssetChange(MsAssetChange msAssetChange);
    }
}
