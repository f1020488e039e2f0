// Stands in for the workflow module Callemex.WorkFlow (WorkFlowEngineBLL, WorkFlowManageBLL, WorkFlowOpinionBLL),
// which is not in the repository: only the members Callemex.Interface's WorkFlowInterface calls. Compiled into Callemex.Interface.
// Why a stand-in: everything these members answer lives in the engine's own flow definitions, instances, nodes and
// opinions, held in tables that neither the code nor Database/schema.sql names; the only trace of them here is the
// business-type code callers pass (041xxx), whose dictionary rows carry a name and a link, not a flow type. Writing
// the engine would outgrow all its callers. So no business type has an approval flow: WorkFlowTypeValue answers "0"
// (callers take the approval-flow branch only for "2"), HasWorkFlow says no, lists of flows/opinions are empty,
// UpdateWorkFlowOperate has no flow to update, and requests that need the engine are refused with a message.
// GetAuditFlowId and ShowMsWorkFlowById work for real on the list they are given.
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.WorkFlow
{
    internal static class NoWorkFlow
    {
        internal static MsResult Refuse()
        {
            MsResult result = new MsResult();
            result.resultBool = false;
            result.resultNum = "-1";
            result.resultMsg = "未安装工作流模块，不能进行流程操作！";
            return result;
        }

        internal static MsResult Value(string value)
        {
            MsResult result = new MsResult();
            result.resultBool = true;
            result.pstring = value;
            return result;
        }
    }

    public class WorkFlowOpinionBLL
    {
        public List<MsOpinion> GetOpinionObject(string workFlowId) { return new List<MsOpinion>(); }
    }

    public class WorkFlowManageBLL
    {
        public List<MsWorkFlow> GetTemplateByTypeList(string flowType, LoginUser loginUser) { return new List<MsWorkFlow>(); }

        public MsResult HasWorkFlow(string flowType) { MsResult result = NoWorkFlow.Value("0"); result.resultBool = false; return result; }

        public MsResult WorkFlowTypeValue(string wfmType) { return NoWorkFlow.Value("0"); }

        public void UpdateWorkFlowOperate(string workFlowId, string rightType, string rightRange) { }

        public MsResult DeleteWorkFlowInstance(string workFlowId) { return NoWorkFlow.Refuse(); }
    }

    public class WorkFlowEngineBLL
    {
        public MsResult FlowApplySubmit(LoginUser loginUser, string templateId) { return NoWorkFlow.Refuse(); }

        public MsResult FlowApply(LoginUser loginUser, string workFlowType) { return NoWorkFlow.Refuse(); }

        public MsResult FlowApplyBefor(LoginUser loginUser, string workFlowType) { return NoWorkFlow.Refuse(); }

        public MsResult FlowApplyAfter(string workFlowId) { return NoWorkFlow.Refuse(); }

        public MsResult FlowSubmit(LoginUser loginUser, string workFlowId, string flag) { return NoWorkFlow.Refuse(); }

        public MsResult FlowApplySendEmailRemind(string workflowId) { return NoWorkFlow.Refuse(); }

        /// <summary>The flows the user may audit: none without an engine.</summary>
        public List<MsWorkFlow> GetAuditPrv(LoginUser loginUser, string flowType, string auditStatus) { return new List<MsWorkFlow>(); }

        /// <summary>The ids of the given flows as an SQL id list; "0" (matches no record) when there are none.</summary>
        public MsResult GetAuditFlowId(List<MsWorkFlow> msWorkFlowList)
        {
            List<string> ids = new List<string>();
            if (msWorkFlowList != null)
                foreach (MsWorkFlow flow in msWorkFlowList) ids.Add(flow.templateId);
            return NoWorkFlow.Value(ids.Count > 0 ? string.Join(",", ids.ToArray()) : "0");
        }

        public MsWorkFlow ShowMsWorkFlowById(List<MsWorkFlow> msWorkFlowList, string workFlowId)
        {
            if (msWorkFlowList != null)
                foreach (MsWorkFlow flow in msWorkFlowList)
                    if (flow.templateId == workFlowId) return flow;
            return new MsWorkFlow();
        }
    }
}
