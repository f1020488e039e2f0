/*
 * Provides the idle-asset business layer as a thin front over an IIdle processor that the
 * constructor loads by name through Factory. Every public method forwards to that processor. Only
 * SaveIdleInfo, GetIdleAstIds and GetBrowseIdleInfo check their input first, and they answer
 * locally when it is missing. Release drops the processor, so it must be the last call made on an
 * instance.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.Asm
{
   public class IdleBLL : BaseBLL
   {
       /// <summary>
       /// Shared by all methods; it is set once in the constructor and cleared only by Release.
       /// </summary>
       private IIdle assetProcessor = null;
       public IdleBLL() {
          
           string strModule = "Callemex.Asm.dll";
           string strClass = "Callemex.Asm.Idle";
           // Loads the Callemex.Asm.Idle class from Callemex.Asm.dll as a .NET component with no
           // extra arguments and casts it to IIdle, so this class depends only on the interface.
           assetProcessor = (IIdle)Callemex.Utils.Factory.CreateObject(strModule, strClass, ImportComponentType.DotNetDll, null);
              
       }

       #region 类成员释放
       /// <summary>
       /// 释放处理器内存。
       /// </summary>
       public void Release()
       {
           // Any method called afterwards dereferences null and throws NullReferenceException.
           assetProcessor = null;
       }
       #endregion

       #region 保存闲置资产信息
       /// <summary>
       /// 保存闲置资产信息
       /// </summary>
       /// <param name="msIdle"></param>
       /// <returns></returns>
       public MsResult SaveIdleInfo(MsIdle msIdle)
       {
           MsResult ret = new MsResult();
           if (msIdle == null)
           {
               // A null argument returns result code "-999" with an error message and never
               // reaches the processor.
               ret.resultNum = "-999";
               ret.resultMsg = "操作失败:缺少必要参数!";
               return ret;
           }
           ret = assetProcessor.SaveIdleInfo(msIdle);
           return ret;
       } 
       #endregion

       #region 获取闲置资产信息列表
       /// <summary>
       /// 获取闲置资产信息列表
       /// </summary>
       /// <param name="msQuery">查询条件</param>
       /// <returns></returns>
       public List<MsIdle> GetIdleInfoList(Callemex.Message.MsQuery msQuery)
       {
          
           return assetProcessor.GetIdleInfoList(msQuery);
       }
       #endregion

       #region 获取闲置资产Ids集合
       /// <summary>
       /// 获取闲置资产Ids集合
       /// </summary>
       /// <param name="RecId">流程Id</param>
       /// <returns></returns>
       public string GetIdleAstIds(string RecId)
       {
           string ids = "";
           // A null or empty RecId returns an empty string without calling the processor.
           if (string.IsNullOrEmpty(RecId))
               return ids;
          
           ids = assetProcessor.GetIdleAstIds(RecId);
           return ids;
       }
       #endregion

       #region [查看闲置资产申请信息]
       /// <summary>
       /// 查看闲置资产申请信息
       /// </summary>
       /// <param name="idleId">申请记录ID</param>
       /// <returns></returns>
       public MsIdle GetBrowseIdleInfo(string idleId)
       {
           MsIdle msIdle = null;
           // A null or empty idleId yields null without a processor call, so callers must handle a
           // null record.
           if (string.IsNullOrEmpty(idleId))
               return msIdle;
              
           msIdle = assetProcessor.GetBrowseIdleInfo(idleId);
           return msIdle;
       }
       #endregion

       #region[更新闲置状态]
       public MsResult UpdateAuditStatus(string idleRecId, string workFlowId)
       {
          
           // No argument check happens here; both ids go straight to the processor.
           return assetProcessor.UpdateAuditStatus(idleRecId, workFlowId);
       }
       #endregion

       #region 通过闲置记录ID获取关联信息
       /// <summary>
       /// 通过闲置记录ID获取关联信息
       /// </summary>
       /// <param name="idleId"></param>
       /// <returns></returns>
       public DataTable GetRelationInfoByIdleIds(string idleId)
       {
           // This method and the pass-throughs below do no empty check of their own, so null or
           // empty input reaches the processor unchanged.
           return assetProcessor.GetRelationInfoByIdleIds(idleId);
       }
       #endregion

       #region 验证闲置的当前状态是否可以明细
       /// <summary>
       /// 验证闲置的当前状态是否可以明细
       /// </summary>
       /// <param name="idleIds"></param>
       /// <returns></returns>
       public string ValidateIdleStatus(string idleIds)
       {
           return assetProcessor.ValidateIdleStatus(idleIds);
       }
       #endregion

       #region 处理闲置明细＋状态处理
       /// <summary>
       /// 处理闲置明细＋状态处理
       /// </summary>
       /// <param name="dtIdleRelation">明细信息</param>
       /// <returns></returns>
       public MsResult ConfirmIdle(DataTable dtIdleRelation)
       {
           return assetProcessor.ConfirmIdle(dtIdleRelation);
       }
       #endregion
       /// <summary>
       /// 根据闲置ID删除闲置单
       /// </summary>
       /// <param name="idleIds"></param>
       /// <returns></returns>
       public MsResult DeleteByIdleId(string idleIds) {
           return assetProcessor.DeleteByIdleId(idleIds);
       }
       /// <summary>
       /// 根据流程ID删除闲置单
       /// </summary>
       /// <param name="workflowId"></param>
       /// <returns></returns>
       public MsResult DeleteIdleByFlowId(string workflowId)
       {
           return assetProcessor.DeleteIdleByFlowId(workflowId);
       }

       /// <summary>
       /// 根据ID获取闲置单信息
       /// </summary>
       /// <param name="idleId"></param>
       /// <returns></returns>
       public MsIdle GetMsIdleInfobyIdleId(string idleId)
       {
           return assetProcessor.GetMsIdleInfobyIdleId(idleId);
       }

       /// <summary>
       /// 查询资产闲置信息(包含子资产)
       /// </summary>
       /// <param name="mainAstId"></param>
       /// <returns></returns>
       public List<MsIdle> GetAstIdleInfo(string mainAstId)
       { 
           return assetProcessor.GetAstIdleInfo(mainAstId);
       }
    }
}
