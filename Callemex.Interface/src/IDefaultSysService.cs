/*
 * A single-method contract for running a task and returning an MsResult.
 */
using Callemex.Message;
namespace Callemex.Interface
{
    public interface IDefaultSysService
    {
        MsResult ExecuteTask();
    }
}
