/*
 * Declares RFID queries: a data set filtered by MsQuery, the list of tag strings, and per-asset
 * detail data keyed by asset code.
 */
using System.Collections.Generic;
using System.Data;
using Callemex.Message;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// RFID接口类
    /// </summary>
    public interface IRFID
    {
        /// <summary>
        /// 获取dataset数据集（combo）
        /// </summary>
        DataSet GetRFIDData(MsQuery msQuery);

        /// <summary>
        /// 获取tag数据集（combo）
        /// </summary>
        List<string> GetTagData();

        DataSet GetDetailRFIDData(string assetCode);
    }
}
