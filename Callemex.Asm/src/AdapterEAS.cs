using Callemex.Utils;

namespace Callemex.Asm
{
    public class AdapterEAS:IAdapter
    {
        public Callemex.Message.MsResult InputAsset(string keyIdArray)
        {
            Callemex.Message.MsResult rstResult = new Callemex.Message.MsResult();

            

            return rstResult;
        }
        public Callemex.Message.MsResult InputMove(string keyIdArray)
        {
            Callemex.Message.MsResult rstResult = new Callemex.Message.MsResult();

            

            return rstResult;
        }
    }
}
