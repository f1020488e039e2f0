using System.Collections.Generic;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Data;

using System.Windows.Forms;
namespace Callemex.Asm
{
    /// <summary>
    /// 资产变更
    /// </summary>
    public class AssetChangeBLL : BaseBLL
    {
        private IAssetChange assetProcessor = null;

        /// <summary>
        /// The processor is loaded by class name from Callemex.Asm.dll at construction; the cast
        /// throws if the loaded type does not implement IAssetChange.
        /// </summary>
        public AssetChangeBLL()
        {
            string fileName = "Callemex.Asm.dll";
            string className = "Callemex.Asm.AssetChange";

            assetProcessor = (IAssetChange)Factory.CreateObject(fileName, className, ImportComponentType.DotNetDll, null);  
        }

        /// <summary>
        /// After Release every other method dereferences a null processor, so the instance must not
        /// be used again.
        /// </summary>
        public void Release()
        {
            assetProcessor = null;
        }

        #region save
        public MsResult SaveAssetChangeInfo(MsAssetChange msAssetChange)
        {

            MsResult res = new MsResult();
            // A null request is answered with result code "-999" and a message instead of reaching
            // the processor.
            if (null == msAssetChange)
            {
                res.resultNum = "-999";
                res.resultMsg = "操作失败:缺少必要参数!";
                return res;
            }
            res = assetProcessor.SaveAssetChangeInfo(msAssetChange);

            return res;
        }
        #endregion

        #region new_for_web
        /// <summary>
        /// Passes straight through; no null check here, unlike SaveAssetChangeInfo.
        /// </summary>
        public List<string> NewWebAssetChange(MsAssetChange msAssetChange) {
            return assetProcessor.NewWebAssetChange(msAssetChange);
        }
        #endregion

        #region search
        public List<MsAssetChange> GetAssetChangeInfoList(MsQuery msQuery)
        {
            return assetProcessor.GetAssetChangeInfoList(msQuery);
        }
        /// <summary>
        /// 获取资产变更信息(返回实体)
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsAssetChange GetAssetChangeInfoById(MsQuery msQuery) {
            return assetProcessor.GetAssetChangeInfoById(msQuery);
        }
        /// <summary>
        /// 变更审核，查询需要显示的变更记录(不查询总数)
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsAssetChange> GetNoCountMsAssetChangeList(MsQuery msQuery) {
            return assetProcessor.GetNoCountMsAssetChangeList(msQuery);
        }

        #endregion

        #region 批量查询相关信息
        /// <summary>
        /// 批量查询变更资产Ids
        /// </summary>
        /// <param name="changeIds">变更Ids</param>
        /// <returns></returns>
        public string GetAssetChangebyAssetIds(string changeIds)
        {
            string result = "";

            // Null or empty ids return an empty string without calling the processor.
            if (string.IsNullOrEmpty(changeIds))
                return result;

            result = assetProcessor.GetAssetChangebyAssetIds(changeIds);
            return result;
        }

        /// <summary>
        /// 查询变更列表信息
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public List<MsAssetChange> GetAssetChangeInfo(string mainAstId) {
            return assetProcessor.GetAssetChangeInfo(mainAstId);
        }
        #endregion

        /// <summary>
        /// 更新资产变更状态
        /// </summary>
        /// <param name="changeId">资产变更id</param>
        /// <param name="status">状态</param>
        /// <returns>res.resultNum=0：成功返回 res.resultNum!=0 失败</returns>
        public MsResult UpdateAssetChangeStatus(string changeId, string status)
        {
            return assetProcessor.UpdateAssetChangeStatus(changeId, status);
        }

        /// <summary>
        /// 根据资产变更id修改状态(工作流回调)
        /// </summary>
        /// <param name="changeId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string changeId, string workFlowId) {
            return assetProcessor.UpdateAuditStatus(changeId,workFlowId);
        }
        /// <summary>
        /// 根据工作流id删除资产变更
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteAssetChangeByFlowId(string workFlowId) {
            return assetProcessor.DeleteAssetChangeByFlowId(workFlowId);
        }
        /// <summary>
        /// 根据资产变更id删除资产变更
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId) {
            return assetProcessor.DeleteById(recordId);
        }

        /// <summary>
        /// 变更资产发生确认
        /// </summary>
        /// <param name="changeIds"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoByAssetChangeIds(string changeIds) {
            return assetProcessor.GetRelationInfoByAssetChangeIds(changeIds);
        }
		/// <summary>
        /// 变更资产发生
        /// </summary>
        /// <param name="dtChangeRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmChange(DataTable dtChangeRelation) {
            return assetProcessor.ConfirmChange(dtChangeRelation);
        }

        /// <summary>
        /// 验证资产变更状态(1:可审核 0:不可审核)
        /// </summary>
        /// <param name="changeId"></param>
        /// <returns></returns>
        public string ValidateAssetChangeStatus(string changeId) {
            return assetProcessor.ValidateAssetChangeStatus(changeId);
        }

        /// <summary>
        /// 根据变更字典项返回变更类别
        /// </summary>
        /// <param name="dicCode"></param>
        /// <returns></returns>
        public List<MsDict> GetChangeTypeInfoByDictCode(string dicCode)
        {
            return assetProcessor.GetChangeTypeInfoByDictCode(dicCode);
        }
    }


}
