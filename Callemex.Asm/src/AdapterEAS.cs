/*
 * Implements IAdapter with InputAsset and InputMove both ignoring their key-id argument and
 * returning a new default MsResult.
 */
using Callemex.Utils;

namespace Callemex.Asm
{
    public class AdapterEAS:IAdapter
    {
        public Callemex.Message.MsResult InputAsset(string keyIdArray)
        {
            return new Callemex.Message.MsResult();
        }
        public Callemex.Message.MsResult InputMove(string keyIdArray)
        {
            return new Callemex.Message.MsResult();
        }
    }
}
