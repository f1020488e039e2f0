/*
 * Forwards payment and reimbursement operations to an IPay implementation that
 * Factory.CreateObject builds at construction from the type Callemex.Asm.Pay in Callemex.Asm.dll.
 * Every public method passes its argument through unchanged and returns the processor's result.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public class PayBLL
    {
        /// <summary>
        /// Set once by the constructor and cleared by Release; any call made after Release
        /// dereferences null and throws NullReferenceException.
        /// </summary>
        IPay payProcessor = null;
        public PayBLL()
        {
            string executableFile = "Callemex.Asm.dll";
            string typeName = "Callemex.Asm.Pay";
            // The cast throws InvalidCastException when the created object does not implement
            // IPay.
            payProcessor = (IPay)Factory.CreateObject(executableFile, typeName, ImportComponentType.DotNetDll, null);
        }
        /// <summary>
        /// After this, the instance must not be used for further calls; a new PayBLL creates a
        /// fresh processor.
        /// </summary>
        public void Release()
        {
            payProcessor = null;
        }

        public List<MsReimbursement> GetReimbursementPayList(MsQuery msquery)
        {
            return payProcessor.GetReimbursementPayList(msquery);
        }
        public List<MsContract> GetContractPayList(MsQuery msquery)
        {
            return payProcessor.GetContractPayList(msquery);
        }
        public List<MsPayCondition> GetPayConditionByContractId(MsQuery msquery)
        {
            return payProcessor.GetPayConditionByContractId(msquery);
        }
        public MsPayCondition CalculatePayMoney(MsQuery msquery)
        {
            return payProcessor.CalculatePayMoney(msquery);
        }
        public MsResult SaveBaoXiaoInfo(MsReimbursement msBaoXiao)
        {
            return payProcessor.SaveBaoXiaoInfo(msBaoXiao);
        }

        public MsReimbursement GetMsReimbursement(MsQuery msquery) 
        {
            return payProcessor.GetMsReimbursement(msquery);
        }

        public string GetPayConditionIdbyContractId(string contractId) 
        {
            return payProcessor.GetPayConditionIdbyContractId(contractId);
        }

        public DataTable GetFuKuanConditionRelation(MsQuery msquery) 
        {
            return payProcessor.GetFuKuanConditionRelation(msquery);
        }


        /// <summary>
        /// 根据报销单编号，删除报销单信息。
        /// </summary>
        /// <param name="bxId"></param>
        /// <returns></returns>
        public MsResult DeleteBaoXiaoById(string bxId) 
        {
            return payProcessor.DeleteBaoXiaoById(bxId);
        }

        public MsResult ConfirmBaoXiaoById(string bxId) 
        {
            return payProcessor.ConfirmBaoXiaoById(bxId);
        }
    }
}
