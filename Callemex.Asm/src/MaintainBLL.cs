/*
 * Business layer for maintenance plans. Its constructor creates an IMaintain implementation,
 * Callemex.Asm.Maintain, by reflection and forwards every call to it. Save, delete and finish
 * first reject a null object or an empty id with -999 and skip the call. Query methods pass their
 * MsQuery through unchecked, so handling a null query is left to the implementation.
 */
using System.Collections.Generic;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// 通过反射实现业务层
    /// </summary>
    public class MaintainBLL:BaseBLL
    {
        /// <summary>
        /// Set only by the constructor and cleared by Release. Every public method uses it, so each
        /// one throws once Release has run.
        /// </summary>
        private IMaintain assetProcessor =null;


        public MaintainBLL()
        {
            string assemblyPath = "Callemex.Asm.dll";
            string className = "Callemex.Asm.Maintain";
            assetProcessor = (IMaintain)Factory.CreateObject(assemblyPath, className, ImportComponentType.DotNetDll, null);
        }
        #region 释放资源
        public void Release()
        {
            assetProcessor = null;
        }
        #endregion

      

        /// <summary>
        /// A null plan returns -999; otherwise the implementation's MsResult is returned as is.
        /// </summary>
        public MsResult SaveMaintainInfo(MsMaintain msMaintian)
        {
            MsResult msr = new MsResult();
            if (null == msMaintian)
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }

            msr = assetProcessor.SaveMaintainInfo(msMaintian);

            return msr;
        }

        /// <summary>
        /// 查询家具维护列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsMaintainBind> GetMaintainInfoList(MsQuery msQuery)
        {
            return assetProcessor.GetMaintainInfoList(msQuery);
        }

        /// <summary>
        /// 查询维护计划信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsMaintain GetMaintainInfo(MsQuery msQuery)
        {
            return assetProcessor.GetMaintainInfo(msQuery);
        }

        /// <summary>
        /// 根据维护计划ID获取关联的家具资产ID
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetAstArrayIdsByMaintainId(MsQuery msQuery)
        {
            return assetProcessor.GetAstArrayIdsByMaintainId(msQuery);
        }

        /// <summary>
        /// An empty or null id returns -999 without calling the implementation.
        /// </summary>
        public MsResult DeleteMaintain(string maintainId)
        {
            MsResult msr = new MsResult();

            if (string.IsNullOrEmpty(maintainId))
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }

            msr = assetProcessor.DeleteMaintain(maintainId);
            return msr;

        }

        /// <summary>
        /// Same guard as DeleteMaintain: only a non-empty id reaches FinishMaintainPlan.
        /// </summary>
        public MsResult FinishMaintainPlan(string maintainId)
        {
            MsResult msr = new MsResult();

            if (string.IsNullOrEmpty(maintainId))
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }

            msr = assetProcessor.FinishMaintainPlan(maintainId);
            return msr;

        }

        /// <summary>
        /// Forwards without checking, unlike the write methods.
        /// </summary>
        public MsMaintain GetFactMaintainInfo(MsQuery msQuery)
        {
            return assetProcessor.GetFactMaintainInfo(msQuery);
        }

        /// <summary>
        /// A null object returns -999; otherwise the implementation's MsResult is returned
        /// unchanged.
        /// </summary>
        public MsResult SaveFactMaintainInfo(MsMaintain msMaintian)
        {
            MsResult msr = new MsResult();
            if (null == msMaintian)
            {
                msr.resultNum = "-999";
                msr.resultMsg = "操作失败:缺少必要参数!";
                return msr;
            }

            msr = assetProcessor.SaveFactMaintainInfo(msMaintian);

            return msr;
        }

    }
}
