/*
 * Implements ISysCustomize with only a parameterless constructor.
 */
using Callemex.Message;
using System.Data.SqlClient;
using Callemex.Utils;
using Callemex.Common;

namespace Callemex.Asm
{
    public class SysCustomizeSQL : ISysCustomize
    {
        public SysCustomizeSQL()
        { }
    }
}
