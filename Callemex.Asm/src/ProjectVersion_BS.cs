/*
 * Reports a fixed version by returning a new MsResult whose pstring is always the same literal.
 */
using Callemex.Message;
using Callemex.Interface;
namespace Callemex.Asm
{
    public class ProjectVersion_BS : IProjectVersion
    {
        public MsResult GetProjectVersion()
        {
            MsResult msResult = new MsResult();

            msResult.pstring = "(EAM v5.0.1)";

            return msResult;
        }
    }
}
