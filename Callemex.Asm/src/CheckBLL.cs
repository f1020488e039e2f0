/*
 * Business-layer wrapper for inventory checks. Like the other BLL classes, its constructor loads
 * Callemex.Asm.Check from Callemex.Asm.dll through Factory.CreateObject and uses it as ICheck.
 * Most methods forward their arguments unchanged. SaveCheckInfo and DoManualCheck first reject
 * missing input with result "-999", while GetCheckObject and GetCheckAstIds return null or "" for
 * an empty id without calling the processor.
 */
using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Data;

namespace Callemex.Asm
{
    public class CheckBLL : BaseBLL
    {
        private ICheck assetProcessor;
        public CheckBLL()
        {

            string assemblyName = "Callemex.Asm.dll";

            string moduleName = "Callemex.Asm.Check";

            // The cast fails with InvalidCastException if the loaded type does not implement
            // ICheck.
            assetProcessor = (ICheck)Factory.CreateObject(assemblyName, moduleName);
        }
        public void Release()
        {
            // Any call after Release throws NullReferenceException.
            assetProcessor = null;
        }
        /// <summary>
        /// 保存库存盘点记录信息
        /// </summary> 
        /// <param name="msCheck">盘点记录信息</param>
        /// <returns>操作结果</returns>
        public MsResult SaveCheckInfo(MsCheck msCheck)
        {
            MsResult msResult = new MsResult();
            // A null check record never reaches the processor, so the caller gets "-999" and
            // nothing is saved.
            if (null == msCheck)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.SaveCheckInfo(msCheck);
            return msResult;
        }

        /// <summary>
        /// 获取库存盘点记录列表
        /// </summary> 
        /// <param name="msQuery">查询条件</param>
        /// <returns>记录集合</returns>
        public List<MsCheck> GetCheckList(Callemex.Message.MsQuery msQuery)
        {
            return assetProcessor.GetCheckList(msQuery);
        }

        /// <summary>
        /// 获取盘点记录对象
        /// </summary> 
        /// <param name="checkRecId">记录ID</param>
        /// <returns>
        /// 盘点记录对应
        /// </returns>
        public MsCheck GetCheckObject(string checkRecId)
        {
            MsCheck msCheck = null;
            // An empty or null id returns null, the same value a caller may see for a record that
            // is not found.
            if (string.IsNullOrEmpty(checkRecId))
                return msCheck;
            msCheck = assetProcessor.GetCheckObject(checkRecId);
            return msCheck;
        }
        /// <summary>
        /// 获取库存盘点相关资产列表
        /// </summary> 
        /// <param name="msQuery">查询条件</param>
        /// <returns>记录集</returns>
        public DataSet GetCheckAstList(Callemex.Message.MsQuery msQuery)
        {
            return assetProcessor.GetCheckAstList(msQuery);
        }

        /// <summary>
        /// 执行自助盘点操作
        /// </summary> 
        public MsResult DoManualCheck(string checkRecId, string assetIds)
        {
            MsResult msResult = new MsResult();
            // Both the check record id and the asset id list must be non-empty. Either one missing
            // returns "-999" without calling the processor.
            if (string.IsNullOrEmpty(checkRecId) || string.IsNullOrEmpty(assetIds))
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            msResult = assetProcessor.DoManualCheck(checkRecId, assetIds);
            return msResult;
        }

        /// <summary>
        /// 获取二维码查询结果（资产列表）
        /// </summary> 
        public DataSet GetCheckAstsByUser(Callemex.Message.MsQuery msQuery, string pageType)
        {
            return assetProcessor.GetCheckAstsByUser(msQuery, pageType);
        }
        /// <summary>
        /// 执行库存盘点过程中的确认操作
        /// </summary> 
        /// <returns>操作结果</returns>
        public MsResult DoCheckConfirm(List<DictLib> lstKey)
        {
            // The key list is passed through without a null or empty check.
            return assetProcessor.DoCheckConfirm(lstKey);
        }
        /// <summary>
        /// 获取库存盘点资产ID列表
        /// </summary> 
        /// <param name="checkRecId">记录ID</param>
        /// <returns>ID</returns>
        public string GetCheckAstIds(string checkRecId)
        {
            string strResult = "";
            // For a missing id the result is an empty string rather than null, so callers can
            // treat it as an empty id list.
            if (string.IsNullOrEmpty(checkRecId))
                return strResult;
            strResult = assetProcessor.GetCheckAstIds(checkRecId);
            return strResult;
        }
    }
}
