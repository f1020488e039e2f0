/*
 * Business-layer facade for contracts and payment conditions. The constructor loads an IContract
 * implementation by type name, and every method passes its arguments to that object and returns
 * its result unchanged.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public class ContractBLL : BaseBLL
    {
        #region 构造器定义

        /// <summary>
        /// Set once by the constructor and cleared by Release. Every public method calls through
        /// it, so after Release any call throws NullReferenceException.
        /// </summary>
        private IContract assetProcessor = null;

        public ContractBLL()
        {
            string dllName = "Callemex.Asm.dll";
            string classNamespace = "Callemex.Asm.Contract";
            // Creates Callemex.Asm.Contract from Callemex.Asm.dll through Factory and casts it to
            // IContract. An object not implementing IContract makes the constructor throw
            // InvalidCastException, and a null result is stored as null.
            assetProcessor = (IContract)Factory.CreateObject(dllName, classNamespace, ImportComponentType.DotNetDll);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Release()
        {
            // Only drops the reference: nothing is disposed, and the instance is unusable
            // afterwards.
            assetProcessor = null;
        }

        #endregion

        #region 合同维护模块
        /// <summary>
        /// 保存合同对象
        /// </summary>
        /// <param name="mscont"></param>
        /// <returns></returns>
        public MsResult SaveContract(MsContract mscont)
        {
            // No validation happens in this layer; the result and any exception come straight from
            // the IContract implementation.
            return assetProcessor.SaveContract(mscont);
        }

        /// <summary>
        /// 删除合同对象
        /// </summary>
        /// <param name="contIds"></param>
        /// <returns></returns>
        public MsResult DeleteContract(string contIds)
        {
            // contIds is passed on as one string, and the implementation decides how it is split
            // into ids.
            return assetProcessor.DeleteContract(contIds);
        }

        /// <summary>
        /// 得到合同记录对象
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsContract GetContractObj(MsQuery msQuery)
        {
            return assetProcessor.GetContractObj(msQuery);
        }

        /// <summary>
        /// 改变合同状态
        /// </summary>
        /// <param name="contId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateContractStatus(string contId, string status)
        {
            return assetProcessor.UpdateContractStatus(contId, status);
        }

        /// <summary>
        /// 获取所有列表对象
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsContract> GetContractInfoList(MsQuery msQuery, bool isMustFlow)
        {
            // isMustFlow is forwarded unchanged.
            return assetProcessor.GetContractInfoList(msQuery, isMustFlow);
        }

        /// <summary>
        /// 根据流程编号回退删除对应流程号数据
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteContractByFlowId(string workFlowId)
        {
            return assetProcessor.DeleteContractByFlowId(workFlowId);
        }

        /// <summary>
        /// 验证合同编码是否重复
        /// </summary>
        /// <param name="contId"></param>
        /// <param name="contCode"></param>
        /// <returns></returns>
        public MsResult ValidateContractCodeRepeat(string contId, string contCode)
        {
            return assetProcessor.ValidateContractCodeRepeat(contId, contCode);
        }
        #endregion

        #region 付款条件管理模块
        /// <summary>
        /// 获取付款条件列表
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public DataTable GetPayConditionInfo(MsQuery msquery)
        {
            return assetProcessor.GetPayConditionInfo(msquery);
        }

        /// <summary>
        /// 删除付款条件
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public MsResult DeletePayConditionById(MsQuery msquery)
        {
            return assetProcessor.DeletePayConditionById(msquery);
        }

        /// <summary>
        /// 保存付款条件
        /// </summary>
        /// <param name="mscondition"></param>
        /// <returns></returns>
        public MsResult SavePayCondition(MsPayCondition mscondition)
        {
            return assetProcessor.SavePayCondition(mscondition);
        }

        /// <summary>
        /// 验证付款比例
        /// </summary>
        /// <param name="mscondition"></param>
        /// <returns></returns>
        public MsResult validatePayRatePass100(MsPayCondition mscondition)
        {
            // The lower-case name matches the IContract member it forwards to.
            return assetProcessor.validatePayRatePass100(mscondition);
        }

        #endregion
    }
}
