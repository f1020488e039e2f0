/*
 * Returns the project version text in the pstring field of a new MsResult.
 */
using Callemex.Interface;
using Callemex.Message;

namespace Callemex.Asm
{
    public class ProjectVersion_CS : IProjectVersion
    {
        public Callemex.Message.MsResult GetProjectVersion()
        {

            return new Callemex.Message.MsResult { pstring = "(EAM v5.0.1)" };
        }
    }
}
