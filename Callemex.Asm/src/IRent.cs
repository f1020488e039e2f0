/*
 * Declares rental records and their MsRentMessage details: save, list, read, asset-id lookup,
 * workflow audit, status, confirmation and deletion.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using System.Web;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 出租接口
    /// </summary>
    public interface IRent
    {
        /// <summary>
        /// 保存一个Rent
        /// </summary>
        /// <param name="msRent"></param>
        /// <returns></returns>
        MsResult SaveRentInfo(MsRent msRent);

        /// <summary>
        /// 获取出租信息列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        List<MsRent> GetRentInfoList(MsQuery msQuery);

        List<MsRent> GetRentInfo(MsQuery msQuery);

        /// <summary>
        /// 获取出租资产Ids字符串
        /// </summary>
        /// <param name="flitRecId"></param>
        /// <returns></returns>
        string GetRentAssetIds(string flitRecId);

        MsResult UpdateAuditStatus(string rentRecId, string workFlowId);

        /// <summary>
        /// Returns a DataTable for one rent id rather than a single status string.
        /// </summary>
        DataTable GetRentStatus(string rentid);

        /// <summary>
        /// Confirm, delete and the detail writes return List&lt;string&gt; rather than MsResult, so
        /// outcomes come back as plain text entries.
        /// </summary>
        List<string> ConfirmRent(string rentid);

        List<string> DeleteById(string rentid);

        List<string> SaveRentDetailInfo(MsRentMessage MsRentMessage);
        MsRentMessage GetRentDetailInfoList(MsQuery msQuery);

        /// <summary>
        /// A second list reader that returns MsRentMessage, distinct from GetRentInfoList, which
        /// returns MsRent.
        /// </summary>
        List<MsRentMessage> GetRentInfoList1(MsQuery msQuery);

        List<string> DeleteRentDetail(string RentDetailId);
    }
}
