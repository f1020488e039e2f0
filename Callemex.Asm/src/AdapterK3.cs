/*
 * Adapter for K3 whose two IAdapter methods each return a new default MsResult without reading
 * keyIdArray, so callers always get a result object back.
 */
using Callemex.Message;
using Callemex.Utils;
using Callemex.SysDictionary;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// K3 接口适配器
    /// </summary>
    public class AdapterK3:IAdapter
    {
        /// <summary>
        /// 资产数据导入
        /// </summary>
        /// <param name="keyIdArray"></param>
        /// <returns></returns>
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
