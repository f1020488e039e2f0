/*
 * Contract with two operations, each taking one string of key ids and answering with an MsResult.
 */
using Callemex.Message;
namespace Callemex.Asm
{
    public interface IAdapter
    {
        MsResult InputAsset(string keyIdArray);
        MsResult InputMove(string keyIdArray);
    }


}
