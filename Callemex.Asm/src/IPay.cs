/*
 * Declares payment operations for reimbursements and contracts: listing payable items, reading a
 * contract's pay conditions, and computing a pay amount into an MsPayCondition. It also saves,
 * deletes and confirms reimbursement records by id.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public interface IPay
    {
        List<MsReimbursement> GetReimbursementPayList(MsQuery msquery);

        List<MsContract> GetContractPayList(MsQuery msquery);

        /// <summary>
        /// 获取付款方案
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        List<MsPayCondition> GetPayConditionByContractId(MsQuery msquery);


        //计算付款金额

        MsPayCondition CalculatePayMoney(MsQuery msquery);


        //报销申请

        MsResult SaveBaoXiaoInfo(MsReimbursement msBaoXiao);

        //获取报销
        MsReimbursement GetMsReimbursement(MsQuery msquery);

        //通过合同编号获取付款条件

        string GetPayConditionIdbyContractId(string contractId);

        /// <summary>
        /// Returns a DataTable, while the other pay-condition readers return a list or a single id
        /// string.
        /// </summary>
        DataTable GetFuKuanConditionRelation(MsQuery msquery);

        MsResult DeleteBaoXiaoById(string bxId);

        MsResult ConfirmBaoXiaoById(string bxId);
    }
}
