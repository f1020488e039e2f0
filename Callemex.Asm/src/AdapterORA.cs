/*
 * Implements IAdapter for the asset and move inputs; both methods ignore the given id list and
 * return a new MsResult.
 */
using System.Data.Common;
using Callemex.Message;


namespace Callemex.Asm   // 系统管理的业务实现层
{
    /// <summary>
    /// Oracle资产本别库修改
    /// </summary>
    public class AdapterORA : IAdapter
    {
        public MsResult InputAsset(string keyIdArray)
        {
            return new MsResult();
        }

        public MsResult InputMove(string keyIdArray)
        {
            return new MsResult();
        }
    }
}
