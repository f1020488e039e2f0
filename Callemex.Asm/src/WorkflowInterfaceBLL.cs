/*
 * Forwards workflow requests to an IWorkflowInterface object that the constructor loads by type
 * name from Callemex.Asm.dll through Factory.CreateObject.
 */
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// 逻辑层，提供软件工作流的接口
    /// 提供软件中工作流的相关后台处理功能，例如更新部门流程
    /// </summary>
    public class WorkflowInterfaceBLL:BaseBLL
    {
        IWorkflowInterface processor;

        public WorkflowInterfaceBLL()
        {
            string dllURL = "Callemex.Asm.dll";
            string dllQualifiedName = "Callemex.Asm.WorkflowInterface";

            // The cast throws InvalidCastException if the loaded object does not implement
            // IWorkflowInterface.
            processor = (IWorkflowInterface)Factory.CreateObject(dllURL, dllQualifiedName, ImportComponentType.DotNetDll, null);
        }

        /// <summary>
        /// Pass interface function inside Callemex.Asm.dll
        /// </summary>
        public void UpdateFlowDeptByLoginUser(string workFlowId)
        {
            processor.UpdateFlowDeptByLoginUser(workFlowId);
        }
    }
}
