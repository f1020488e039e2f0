/*
 * Requisition-order calls are forwarded to an IUsed object that the constructor creates through
 * Factory from class Callemex.Asm.Used in Callemex.Asm.dll. Save and delete check their argument
 * first and, when it is missing, return code "-999" with a missing-parameter message instead of
 * calling the processor. The three query methods forward their MsQuery unchecked. Release drops
 * the processor, so it must come after all other calls on an instance.
 */
using System.Collections.Generic;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;


namespace Callemex.Asm
{
    /// <summary>
    /// Wraps an IUsed loaded by name from Callemex.Asm.dll; calls made after Release have no
    /// processor to forward to.
    /// </summary>
    public class UsedBLL
    {


        /// <summary>
        /// Set once by the constructor and cleared only by Release; no method checks it for null
        /// before use.
        /// </summary>
        IUsed assetProcessor;


        public UsedBLL()
        {
            string assemblyPath = "Callemex.Asm.dll";
            string className = "Callemex.Asm.Used";
            // If the created object does not implement IUsed, this cast throws
            // InvalidCastException and construction fails.
            assetProcessor = (IUsed)Factory.CreateObject(
                assemblyPath, className, ImportComponentType.DotNetDll, null);
        }
        public void Release()
        {
            // Any business method called after this dereferences null and throws
            // NullReferenceException.
            assetProcessor = null;
        }

        /// <summary>
        /// 新增/修改领用单
        /// </summary>
        /// <param name="msUsed"></param>
        /// <returns></returns>
        public MsResult SaveUsedInfo(MsUsed msUsed)
        {
            // This default is used only for the missing-argument reply; otherwise the processor's
            // own result replaces it.
            MsResult result = new MsResult();

            if (null == msUsed)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = assetProcessor.SaveUsedInfo(msUsed);
            return result;
        }


        /// <summary>
        /// 获取领用单的资产
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public string GetAstArrayIdsByUsedId(MsQuery msQuery)
        {
            // The query is passed as is, so null or incomplete queries are left to the processor.
            return assetProcessor.GetAstArrayIdsByUsedId(msQuery);
        }

        /// <summary>
        /// 获取领用单的详细信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsUsed GetUsedInfo(MsQuery msQuery)
        {
            return assetProcessor.GetUsedInfo(msQuery);
        }

        /// <summary>
        /// 获取领用单信息列表
        /// 
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsUsed> GetUsedInfoList(MsQuery msQuery)
        {
            return assetProcessor.GetUsedInfoList(msQuery);
        }

        //删除领用单
        public MsResult DeleteUsed(string usedId)
        {
            MsResult result = new MsResult();

            // Both null and "" are rejected here, but a whitespace-only id still reaches the
            // processor.
            if (string.IsNullOrEmpty(usedId))
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            result = assetProcessor.DeleteUsed(usedId);
            return result;
        }

    }
}
