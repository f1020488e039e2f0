using System.Xml.Linq;
namespace Callemex.Interface
{
    /// <summary>
    /// Workflow modules implement these hooks; each receives the workflow ID and returns its result
    /// as XML.
    /// </summary>
    public interface BizInterface
    {
        /// <summary>
        /// 前驱事件
        /// </summary>
        XElement DoBeforeNode(string workFlowId);

        /// <summary>
        /// 后驱事件
        /// </summary>
        XElement DoAfterNode(string workFlowId);

        /// <summary>
        /// 撤销事件
        /// </summary>
        XElement UndoNode(string workFlowId);

        /// <summary>
        /// 异常处理
        /// </summary>
        XElement DoException(string workFlowId);
    }
}
