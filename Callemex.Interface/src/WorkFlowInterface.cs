/*
 * Gives pages one entry point to the approval workflow: reading approval opinions, listing
 * workflow models, applying, submitting and deleting flow instances. Calls are forwarded to three
 * BLL objects held per instance. Opinions go to WorkFlowOpinionBLL, model and instance management
 * go to WorkFlowManageBLL, and the apply and submit steps go to WorkFlowEngineBLL. GetTacheFlag,
 * GetTacheType and GetCategoryCodeString instead compute their result locally from a list of
 * MsFlowNode, and each returns an empty string when the list is null.
 */
using System;
using System.Collections.Generic;
using Callemex.WorkFlow;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Interface
{
    /// <summary>
    /// 描 述: 审批插件类
    /// </summary>
    public class WorkFlowInterface
    {
        /// <summary>
        /// Used only by GetOpinionObject.
        /// </summary>
        WorkFlowOpinionBLL workFlowOpinionBLL = new WorkFlowOpinionBLL();

        /// <summary>
        /// Serves the apply and submit steps, the audit lookups, ShowMsWorkFlowById, GetAuditFlowId
        /// and the email reminder.
        /// </summary>
        WorkFlowEngineBLL workFlowEngineBLL = new WorkFlowEngineBLL();

        /// <summary>
        /// Serves model lookup, HasWorkFlow, WorkFlowTypeValue, operate-right updates and instance
        /// deletion.
        /// </summary>
        WorkFlowManageBLL workFlowManageBLL = new WorkFlowManageBLL();
        /// <summary>
        /// 根据业务Id取得审批意见
        /// </summary>
        /// <param name="workFlowId">业务Id</param>
        /// <returns>审批历史</returns>
        public List<MsOpinion> GetOpinionObject(string workFlowId)
        {
            return workFlowOpinionBLL.GetOpinionObject(workFlowId);
        }

        /// <summary>
        /// 根据工作流类型取得此流类型最新版本工作流模型信息
        /// </summary>
        /// <param name="flowType">工作流类型</param>
        /// <param name="loginUser">登录人实体</param>
        /// <returns>最新版本工作流模型信息列表</returns>
        public List<MsWorkFlow> GetTemplateByTypeList(string flowType, LoginUser loginUser)
        {
            return workFlowManageBLL.GetTemplateByTypeList(flowType, loginUser);
        }

        /// <summary>
        /// 申请提交
        /// </summary>
        /// <param name="loginUser">登录用户实体</param>
        /// <param name="templateId">工作流模型Id</param>
        /// <returns></returns>
        public MsResult FlowApplySubmit(LoginUser loginUser, string templateId)
        {
            return workFlowEngineBLL.FlowApplySubmit(loginUser, templateId);
        }
        /// <summary>
        /// 工作流的申请启动
        /// </summary>
        /// <param name="loginUser">登录人的实体对象</param>
        /// <param name="workFlowType">工作流的类型</param>   
        /// <returns>返回工作流对象的集合</returns>
        public MsResult FlowApply(LoginUser loginUser, string workFlowType)
        {
            return workFlowEngineBLL.FlowApply(loginUser, workFlowType);
        }

        /// <summary>
        /// 工作流的前置方法
        /// </summary>
        /// <param name="loginUser">登录人实体对象</param>
        /// <param name="workFlowType">工作流的类型</param>      
        /// <returns></returns>
        public MsResult FlowApplyBefor(LoginUser loginUser, string workFlowType)
        {
            // FlowApplyBefor, FlowApply and FlowApplyAfter are separate single forwarding calls;
            // this class does not invoke them in sequence.
            return workFlowEngineBLL.FlowApplyBefor(loginUser, workFlowType);
        }

        /// <summary>
        /// 工作流的后置方法
        /// </summary>
        /// <param name="workFlowId">工作流的主键</param>
        /// <returns></returns>
        public MsResult FlowApplyAfter(string workFlowId)
        {
            return workFlowEngineBLL.FlowApplyAfter(workFlowId);
        }

        /// <summary>
        /// 根据用户权限获取需要录入的工作流
        /// </summary>
        /// <param name="loginUser"></param>
        /// <param name="flowType"></param>
        /// <returns></returns>
        public List<MsWorkFlow> GetAuditPrv(LoginUser loginUser, string flowType, string auditStatus)
        {
            return workFlowEngineBLL.GetAuditPrv(loginUser, flowType, auditStatus);
        }

        /// <summary>
        /// 判断某类型代码是否存在工作流
        /// </summary>
        /// <param name="flowType"></param>
        /// <returns></returns>
        public MsResult HasWorkFlow(string flowType)
        {
            return  workFlowManageBLL.HasWorkFlow(flowType);
        }

        /// <summary>
        /// 工作流的类型，用于显示编辑控件
        /// </summary>
        /// <returns></returns>
         public MsResult WorkFlowTypeValue(string wfmType)
         {
             return workFlowManageBLL.WorkFlowTypeValue(wfmType);
         }

        /// <summary>
        /// 工作流的提交
        /// </summary>
        /// <param name="loginUser">登录用户实体对象</param>       
        /// <param name="workFlowId">工作流的主键</param>
        /// <returns></returns>
         public MsResult FlowSubmit(LoginUser loginUser,string workFlowId,string flag)
         {
             return workFlowEngineBLL.FlowSubmit(loginUser, workFlowId, flag);
         }

         /// <summary>
         /// 工作流提交（平铺窗体不显示特定意见按钮）
         /// </summary>
         /// <param name="loginUser"></param>
         /// <param name="workFlowId"></param>
         /// <returns></returns>
         public MsResult FlowSubmit(LoginUser loginUser, string workFlowId)
         {
             // Same as calling FlowSubmit(loginUser, workFlowId, "011001"); the engine receives
             // that fixed flag value.
             return workFlowEngineBLL.FlowSubmit(loginUser, workFlowId,"011001");
         }

        /// <summary>
         /// 根据工作流的ID获取工作流
        /// </summary>
        /// <param name="workFlowId">工作流的ID</param>
        /// <returns></returns>
         public MsWorkFlow ShowMsWorkFlowById(List<MsWorkFlow> msWorkFlowList,string workFlowId)
         {
             // The list and the id both go to the engine, which picks the matching entry; this
             // class does not search the list itself.
             return workFlowEngineBLL.ShowMsWorkFlowById(msWorkFlowList,workFlowId);
         }


         /// <summary>
         /// 得到工作流审核时的workFlowId
         /// </summary>
         /// <param name="msWorkFlowList"></param>
         /// <returns></returns>
         public MsResult GetAuditFlowId(List<MsWorkFlow> msWorkFlowList)
         {
             return workFlowEngineBLL.GetAuditFlowId(msWorkFlowList);
         }

        /// <summary>
         /// 更新工作流主表操作权限类型
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <param name="rightType"></param>
        /// <param name="rightRange"></param>
         public void UpdateWorkFlowOperate(string workFlowId, string rightType, string rightRange)
         { 
              // Returns nothing, so the caller gets no success or failure result from this update.
              workFlowManageBLL.UpdateWorkFlowOperate(workFlowId,rightType,rightRange);
         }

        /// <summary>
         /// 删除工作流实例
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
         public MsResult DeleteWorkFlowInstance(string workFlowId)
         {
             return workFlowManageBLL.DeleteWorkFlowInstance(workFlowId);
         }

         /// <summary>
          /// 返回被选中的环节tacheFlag
        /// </summary>
        /// <param name="msFlowNodeList"></param>
        /// <returns></returns>
         public string GetTacheFlag(List<MsFlowNode> msFlowNodeList,string flowStatus)
         {
             string tacheFlag = string.Empty;
             // A null list or flow status 029006 short-circuits to the empty string without
             // scanning.
             if (msFlowNodeList != null && flowStatus !="029006")   //终审审核通过了不审核
             {
                 for (int i = 0; i < msFlowNodeList.Count; i++)
                 {
                     // A node qualifies when it has a specialTacheFlag and is either the active
                     // tache (activeTacheName equals tacheName) or has currWfmStatus 047004. The
                     // scan keeps list order and the first accepted node wins.
                     if (!string.IsNullOrEmpty(msFlowNodeList[i].specialTacheFlag)
                         && (msFlowNodeList[i].activeTacheName == msFlowNodeList[i].tacheName || msFlowNodeList[i].currWfmStatus == "047004"))
                     {
                         //加签-一加多
                         if (msFlowNodeList[i].tacheType == "048004")
                         {
                             // A 048004 node is accepted only when its currWfmStatus is 047002;
                             // otherwise the scan moves on. A 048004 node that qualified through
                             // status 047004 is therefore always skipped, since its status cannot
                             // also be 047002.
                             if (msFlowNodeList[i].currWfmStatus == "047002")
                             {
                                 tacheFlag = msFlowNodeList[i].specialTacheFlag;
                                 break;
                             }
                         }
                         else  //启动或下一环节
                         {
                             // Example: with nodes [A: type 048004, active, status not 047002; B:
                             // another type, status 047004, flag f2], A is skipped and f2 is
                             // returned.
                             tacheFlag = msFlowNodeList[i].specialTacheFlag;
                             break;
                         }
                     }

                 }              
             }
             // Empty means no node qualified; callers cannot tell this apart from the guarded
             // 029006 or null-list case.
             return tacheFlag;
         }

         /// <summary>
         /// 返回被选中的环节tacheFlag【日常办公PT审核用】
         /// </summary>
         /// <param name="msFlowNodeList"></param>
         /// <returns></returns>
         public string GetTacheFlag(List<MsFlowNode> msFlowNodeList, string flowStatus, bool flag)
         {
             string tacheFlag = string.Empty;
             // Returns empty for a null list or when flag is false. Otherwise it takes the first
             // node passing the same qualification test, with no tacheType rule and no 029006
             // check.
             if (msFlowNodeList != null)
             {
                 if (flag)
                 {
                     for (int i = 0; i < msFlowNodeList.Count; i++)
                     {
                         if (!string.IsNullOrEmpty(msFlowNodeList[i].specialTacheFlag)
                             && (msFlowNodeList[i].activeTacheName == msFlowNodeList[i].tacheName || msFlowNodeList[i].currWfmStatus == "047004"))
                         {
                             tacheFlag = msFlowNodeList[i].specialTacheFlag;
                             break;
                         }

                     }
                 }
             }             
             return tacheFlag;
         }

         /// <summary>
         /// 获取当前节点categeoryCode
         /// </summary>
         /// <param name="msFlowNodeList"></param>
         /// <returns></returns>
         public string GetCategoryCodeString(List<MsFlowNode> msFlowNodeList)
         {
             string categoryCodeString = string.Empty;
             if (msFlowNodeList != null)
             {
                 for (int i = 0; i < msFlowNodeList.Count; i++)
                 {
                     // Appends each node's categoryCode1 followed by a comma; a null code adds
                     // just the comma.
                     categoryCodeString += msFlowNodeList[i].categoryCode1+",";              
                 }
                 // TrimEnd drops every trailing comma, not just one: [A, B] becomes A,B, while [A,
                 // null, null] becomes A. An empty list stays empty.
                 categoryCodeString = categoryCodeString.TrimEnd(',');
             }
             return categoryCodeString;
         }

         /// <summary>
          /// 返回被选中的环节tacheType
        /// </summary>
        /// <param name="msFlowNodeList"></param>
        /// <returns></returns>
         public string GetTacheType(List<MsFlowNode> msFlowNodeList, string flowStatus)
         {
             string tacheType = string.Empty;
             // Uses the same null-list and 029006 guard as GetTacheFlag.
             if (msFlowNodeList != null && flowStatus != "029006")   //终审审核通过了不审核
             {
                 for (int i = 0; i < msFlowNodeList.Count; i++)
                 {
                     //加签-一加多
                     if (msFlowNodeList[i].tacheType == "048004")
                     {
                         // The result can only be 048004 or empty: it is 048004 when any node has
                         // that type, whatever the node's position or status.
                         tacheType = msFlowNodeList[i].tacheType; //记录当前环节是什么类型的环节
                         break;
                     }
                 }
             }
             return tacheType;
         }

         /// <summary>
         /// Forwards the workflow Id to the engine for its email reminder and returns the engine's
         /// result unchanged.
         /// </summary>
         public MsResult FlowApplySendEmailRemind(string workflowId)
         {
             return workFlowEngineBLL.FlowApplySendEmailRemind(workflowId);
         }

    }
}
