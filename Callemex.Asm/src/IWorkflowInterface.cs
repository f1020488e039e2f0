using Callemex.Message;
namespace Callemex.Asm
{
    /// <summary>
    /// 工作流的所有的业务逻辑操作
    /// </summary>
   public interface IWorkflowInterface
    {
        /// <summary>
        /// 按当前用户ID更新工作流中的部门编码(条件为：工作流中的部门ID为null的),并加上其默认工作流操作员
        /// </summary>
        /// <param name="workFlowId"></param>
        void UpdateFlowDeptByLoginUser(string workFlowId);
    }
}
