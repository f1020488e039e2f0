/*
 * Declares one parameterless method whose implementers report back through an MsResult.
 */
using Callemex.Message;

namespace Callemex.Interface
{
    public interface IProjectVersion
    {
        MsResult GetProjectVersion();
    }
}
