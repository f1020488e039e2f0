/*
 * Builds an IChkAccept processor through Factory.CreateObject when constructed and sends most
 * public calls straight to it, returning its results unchanged. A few methods do work of their
 * own: the status dropdown list is built locally without the processor, the save call rejects a
 * null record with a -999 result, the asset-id lookup skips the processor for an empty id, and the
 * two asset-card lists get user and department names filled in after the processor returns them.
 * The processor field is the only shared state, so Release must be the last call on an instance.
 */
using System.Data;
using System.Collections.Generic;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 验收异动入口类
    /// </summary>
    public class ChkAcceptBLL : BaseBLL
    {
        /// <summary>
        /// Set once in the constructor and cleared by Release; every delegating method reads it
        /// without a null check, so it must be non-null for as long as the object is used.
        /// </summary>
        private IChkAccept processor;

        /// <summary>
        /// 构造函数 
        /// </summary>
        public ChkAcceptBLL()
        {
            string assemblyName = "Callemex.Asm.dll";
            string typeName = "Callemex.Asm.ChkAccept";
            // The created object is cast directly to IChkAccept, so a type that does not implement
            // the interface throws InvalidCastException here, at construction, rather than at the
            // first business call.
            processor = (IChkAccept)Factory.CreateObject(assemblyName, typeName, ImportComponentType.DotNetDll, null);
        }

        /// <summary>
        /// 释放处理对象
        /// </summary>
        public void Release()
        {
            // After this, every method that calls processor throws NullReferenceException; only
            // GetInsPageQueryStatus and the null or empty-argument paths of SaveCheckAcceptInfo
            // and GetChkAcceptAstIds still work.
            processor = null;
        }

        #region 获取查询下拉框信息
        /// <summary>
        /// 获取验收异动查询页面的状态信息
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetInsPageQueryStatus()
        {
            // A new list is built on every call, so callers may change it freely; insertion order
            // is the dropdown order, with the all-status entry first.
            List<DictLib> ret = new List<DictLib>();
            // Each DictLib pairs display text with a value: 2 stands for all, and 0 and 1 are the
            // two review states listed after it.
            DictLib dict = new DictLib("全部","2");
            ret.Add(dict);
            dict = new DictLib("待审核", "0");
            ret.Add(dict);
            dict = new DictLib("已审核", "1");
            ret.Add(dict);
            return ret;
        }
        #endregion

        #region 获取验收信息列表
        /// <summary>
        /// 获取验收信息列表
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsChkAccept> GetChkAcceptInfoList(MsQuery msQuery)
        {
            return processor.GetChkAcceptInfoList(msQuery);
        }
        #endregion

        #region 获取异动指定的信息
        /// <summary>
        /// 异动指定
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsRevert> GetChkAcceptRevertInfoList(MsQuery msQuery)
        {
            return processor.GetChkAcceptRevertInfoList(msQuery);
        }
        #endregion

        #region 保存验收异动的信息
        /// <summary>
        /// 保存验收异动的信息
        /// </summary>
        /// <param name="MsChkAcceptInfo"></param>
        /// <returns></returns>
        public MsResult SaveCheckAcceptInfo(MsChkAccept MsChkAcceptInfo)
        {
            MsResult msResult = new MsResult();
            // A null record returns a failure result with code -999 and a missing-parameter
            // message, and the processor is not called; no other field is checked here.
            if (null == MsChkAcceptInfo)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            msResult = processor.SaveCheckAcceptInfo(MsChkAcceptInfo);
            return msResult;
        }
        #endregion

        #region 获取验收异动信息中的可异动资产ID
        /// <summary>
        /// 获取验收异动信息中的可异动资产ID
        /// </summary>
        /// <param name="ChkAcceptRecId"></param>
        /// <returns></returns>
        public string GetChkAcceptAstIds(string ChkAcceptRecId)
        {
            string assetIds = "";
            // A null or empty id returns an empty string without touching the processor, so
            // callers must treat an empty result as no assets.
            if (string.IsNullOrEmpty(ChkAcceptRecId))
                return assetIds;

            assetIds = processor.GetChkAcceptAssetIds(ChkAcceptRecId);
            return assetIds;
        }
        #endregion

        #region 资产卡片->验收异动信息
        /// <summary>
        /// 按资产ID获取验收异动信息
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public List<MsChkAccept> GetAstChkAcceptInfo(string mainAstId)
        {
            // A null or empty result from the processor is returned as it is; names are filled
            // only when there is at least one record.
            List<MsChkAccept> msChkAcceptList = processor.GetAstChkAcceptInfo(mainAstId);
            if (msChkAcceptList != null && msChkAcceptList.Count > 0)
            {
                int cnt = msChkAcceptList.Count;
                MsChkAccept msChkAccept;
                for (int i = 0; i < cnt; i++)
                {
                    msChkAccept = msChkAcceptList[i];

                    // Names are looked up one record at a time, two lookups per record, so a list
                    // of 10 records makes 20 GetNameStrByIdStr calls.
                    msChkAccept.chkAcceptUserName = SysCommonInterface.GetNameStrByIdStr(msChkAccept.chkAcceptUserId, NameType.USER, "");
                    msChkAccept.chkAcceptDeptName = SysCommonInterface.GetNameStrByIdStr(msChkAccept.chkAcceptDeptId, NameType.DEPT, "");
                }
            }
            return msChkAcceptList;
        }
        #endregion

        #region 资产卡片->异动指定信息
        /// <summary>
        /// 按资产ID获取异动指定信息
        /// </summary>
        /// <param name="mainAstId"></param>
        /// <returns></returns>
        public List<MsRevert> GetAstRevInfo(string mainAstId)
        {
            // Same pattern as GetAstChkAcceptInfo, applied to revert records: null or empty lists
            // come back unchanged, otherwise each record gets user and department names filled
            // from its ids.
            List<MsRevert> msRevList = processor.GetAstRevInfo(mainAstId);
            if (msRevList != null && msRevList.Count > 0)
            {
                int cnt = msRevList.Count;
                MsRevert msRev;
                for (int i = 0; i < cnt; i++)
                {
                    msRev = msRevList[i];

                    msRev.retUserName = SysCommonInterface.GetNameStrByIdStr(msRev.retUserId, NameType.USER, "");
                    msRev.retDeptName = SysCommonInterface.GetNameStrByIdStr(msRev.retDeptId, NameType.DEPT, "");
                }
            }
            return msRevList;
        }
        #endregion

        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="chkAcceptId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MsResult UpdateChkAcceptStatus(string chkAcceptId, string status)
        {
            // Neither argument is checked here; both go to the processor as given.
            return processor.UpdateChkAcceptStatus(chkAcceptId, status);
        }

        /// <summary>
        /// 修改验收撤销审核状态
        /// </summary>
        /// <param name="chkAcceptId"></param>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult UpdateAuditStatus(string chkAcceptId, string workFlowId)
        {
            // Takes the workflow id alongside the record id, unlike UpdateChkAcceptStatus, which
            // takes a status value.
            return processor.UpdateAuditStatus(chkAcceptId, workFlowId);
        }

        /// <summary>
        /// 根据工作流Id删除验收异动信息
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public MsResult DeleteChkAcceptByFlowId(string workFlowId)
        {
            // Deletes by workflow id, while DeleteById deletes by the record's own id.
            return processor.DeleteChkAcceptByFlowId(workFlowId);
        }

        /// <summary>
        /// 删除验收信息(通过id)
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public MsResult DeleteById(string recordId)
        {
            return processor.DeleteById(recordId);
        }

        #region 获取验收编辑信息
        /// <summary>
        /// 获取验收关联资产信息列表(通过验收Id)
        /// </summary>
        /// <param name="ChkAcceptId"></param>
        /// <returns></returns>
        public DataTable GetRelationInfoBychkAcceptIds(string ChkAcceptId)
        {
            return processor.GetRelationInfoBychkAcceptIds(ChkAcceptId);
        }

        /// <summary>
        /// 修改验收信息
        /// </summary>
        /// <param name="MsChkAcceptInfo"></param>
        /// <returns></returns>
        public MsResult UpdateChkAcceptInfo(MsChkAccept MsChkAcceptInfo)
        {
            // There is no null guard here, unlike SaveCheckAcceptInfo, so a null record reaches
            // the processor.
            return processor.UpdateChkAcceptInfo(MsChkAcceptInfo);
        }

        /// <summary>
        /// 获取验收信息（用于编辑）
        /// </summary>
        /// <param name="ChkAcceptId"></param>
        /// <returns></returns>
        public List<MsChkAccept> GetChkAcceptInfoListForEdit(string ChkAcceptId)
        {
            return processor.GetChkAcceptInfoListForEdit(ChkAcceptId);
        }

        /// <summary>
        /// 确认验收
        /// </summary>
        /// <param name="dtChkAcceptRelation"></param>
        /// <returns></returns>
        public MsResult ConfirmChkAccept(DataTable dtChkAcceptRelation)
        {
            // The DataTable goes to the processor as given, with no check for null or for an empty
            // row set.
            return processor.ConfirmChkAccept(dtChkAcceptRelation);
        }
        #endregion

        #region 验证验收单对应的原单据是否已经被后续单据审核使用
        /// <summary>
        /// 验证验收单对应的原单据是否已经被后续单据审核使用
        /// </summary>
        /// <returns></returns>
        public string ValidateChkAcceptStatus(string chkAcceptIds)
        {
            // The processor's string is returned as is; chkAcceptIds is neither split nor checked
            // here.
            return processor.ValidateChkAcceptStatus(chkAcceptIds);
        }
        #endregion
    }
}
