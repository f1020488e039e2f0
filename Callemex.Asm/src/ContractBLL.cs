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

        private IContract assetProcessor = null;

        public ContractBLL()
        {
            string dllName = "Callemex.Asm.dll";
            string classNamespace = "Callemex.Asm.Contract";
            assetProcessor = (IContract)Factory.CreateObject(dllName, classNamespace, ImportComponentType.AspNetNamespace);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Release()
        {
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
            MsResult msResult = assetProcessor.SaveContract(mscont);
            return msResult;
        }

        /// <summary>
        /// 删除合同对象
        /// </summary>
        /// <param name="contIds"></param>
        /// <returns></returns>
        public MsResult DeleteContract(string contIds)
        {
            MsResult msResult = assetProcessor.DeleteContract(contIds);
            return msResult;
        }

        /// <summary>
        /// 得到合同记录对象
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsContract GetContractObj(MsQuery msQuery)
        {
            MsContract msCont = assetProcessor.GetContractObj(msQuery);
            return msCont;
        }

        /// <summary>
        /// 改变合同状态
        /// </summary>
        /// <param name="contId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateContractStatus(string contId, string status)
        {
            MsResult msResult = assetProcessor.UpdateContractStatus(contId, status);
            return msResult;
        }

        /// <summary>
        /// 获取所有列表对象
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsContract> GetContractInfoList(MsQuery msQuery, bool isMustFlow)
        {
            List<MsContract> tmpParas = assetProcessor.GetContractInfoList(msQuery, isMustFlow);
            return tmpParas;
        }

        /// <summary>
        /// 根据流程编号回退删除对应流程号数据
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteContractByFlowId(string workFlowId)
        {
            MsResult msResult = assetProcessor.DeleteContractByFlowId(workFlowId);
            return msResult;
        }

        /// <summary>
        /// 验证合同编码是否重复
        /// </summary>
        /// <param name="contId"></param>
        /// <param name="contCode"></param>
        /// <returns></returns>
        public MsResult ValidateContractCodeRepeat(string contId, string contCode)
        {
            MsResult msResult = assetProcessor.ValidateContractCodeRepeat(contId, contCode);
            return msResult;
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
            DataTable retDt = assetProcessor.GetPayConditionInfo(msquery);
            return retDt;
        }

        /// <summary>
        /// 删除付款条件
        /// </summary>
        /// <param name="msquery"></param>
        /// <returns></returns>
        public MsResult DeletePayConditionById(MsQuery msquery)
        {
            MsResult msResult = assetProcessor.DeletePayConditionById(msquery);
            return msResult;
        }

        /// <summary>
        /// 保存付款条件
        /// </summary>
        /// <param name="mscondition"></param>
        /// <returns></returns>
        public MsResult SavePayCondition(MsPayCondition mscondition)
        {
            MsResult msResult = assetProcessor.SavePayCondition(mscondition);
            return msResult;
        }

        /// <summary>
        /// 验证付款比例
        /// </summary>
        /// <param name="mscondition"></param>
        /// <returns></returns>
        public MsResult validatePayRatePass100(MsPayCondition mscondition)
        {
            MsResult msResult = assetProcessor.validatePayRatePass100(mscondition);
            return msResult;
        }

        #endregion
    }
}
