/*
 * Declares the operations for purchase requests, their detail lines, provider price inquiries and
 * the confirm and complete steps. Records are addressed by string ids, and lists are filtered
 * through MsQuery. Writes report back through MsResult, and workflow ids tie a request to an audit
 * flow.
 */
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// Having no access modifier, this interface is internal to its assembly.
    /// </summary>
    interface IBuy
    {
        //采购申请
        MsBuy GetBuyInfo(MsQuery msQuery);

        MsResult UpdateBuyStatus(string buyId, string status);

        MsResult UpdateAuditStatus(string buyId, string workflowId);

        MsBuyDetail GetBuyNameObject(string id);

        MsResult SaveBuyInfo(MsBuy msBuy);

        /// <summary>
        /// Unlike GetBuySelectInfoList, this list also takes isMustFlow and flowType beside the
        /// query.
        /// </summary>
        List<MsBuy> GetBuyInfoList(MsQuery msQuery,bool isMustFlow,string flowType);

        List<MsBuy> GetBuySelectInfoList(MsQuery msQuery);

        MsResult DeleteBuy(string buyId);

        //采购清单
        List<MsBuyDetail> GetBuyDetailInfoList(MsQuery msQuery);

        MsResult DeleteBuyDetail(string buyDetailId);

        MsBuyDetail GetBuyDetailInfo(MsQuery msQuery);

        MsResult SaveBuyDetailInfo(MsBuyDetail msBuyDetail);

        MsResult DeleteBuyByFlowId(string workFlowId);

        //采购设置完成
        MsResult SetBuyConfirm(string buyId);

        MsResult SetBuyComplete(string buyId);
        
        //询价

        List<MsQueryPrice> GetProviderInfoList(MsQuery msAstQuery);

        List<MsQueryPrice> GetProviderInfoListbyBuyId(string buyId);

        MsResult DeleteQueryPriceInfo(string queryId);

        bool validateIsCheckAccept(string queryId);

        MsQueryPrice GetQueryPriceInfo(MsQuery msQuery);

        MsResult SaveQueryPriceInfo(MsQueryPrice msqueryPrice);

        List<string> GetQueryPriceIdChkAcceptIdbyBuyDetailId(string buyDetailId);

        /// <summary>
        /// This check returns bool rather than MsResult, so callers get no message text back.
        /// </summary>
        bool ValidateIsHaveTuiJianCompany(string buyDetailId, string queryPriceId);

        MsResult checkQueryPriceProviderInfo(string buyId);

        //采购申请类别
        string GetCategoryTypeForBuyOrder(string buyId);
    }
}
