/*
 * Declares contract save, delete, lookup and listing, a code-uniqueness check and workflow-linked
 * deletion. It also covers the pay-condition records attached to a contract. With no access
 * modifier, the interface is internal.
 */
using System.Collections.Generic;
using Callemex.Message;
using System.Data;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 工程合同
    /// </summary>
    interface IContract
    {
        MsResult SaveContract(MsContract mscont);

        MsResult DeleteContract(string contIds);

        MsContract GetContractObj(MsQuery msQuery);

        MsResult UpdateContractStatus(string contId, string status);

        List<MsContract> GetContractInfoList(MsQuery msQuery, bool isMustFlow);

        MsResult DeleteContractByFlowId(string workFlowId);

        MsResult ValidateContractCodeRepeat(string contId, string contCode);

        #region 合同付款方式模块

        DataTable GetPayConditionInfo(MsQuery msquery);

        MsResult DeletePayConditionById(MsQuery msquery);

        MsResult SavePayCondition(MsPayCondition mscondition);

        /// <summary>
        /// Takes a whole MsPayCondition, so a candidate can be checked before SavePayCondition
        /// stores it.
        /// </summary>
        MsResult validatePayRatePass100(MsPayCondition mscondition);

        #endregion
    }
}
