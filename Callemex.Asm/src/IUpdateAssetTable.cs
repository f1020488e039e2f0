/*
 * Declares builders that return a list of strings for updating asset detail records. The list is
 * chosen by workflow id, asset id, asset-change object, change-order id, or a DataTable together
 * with an int.
 */
using System.Collections.Generic;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Data;

namespace Callemex.Asm
{
    public interface IUpdateAssetTable
    {

        #region "工作流更新ast架构中的固定资产的明细表"
        List<string> UpdateSQLAssetInfoByChangeOrderFlowId(string workFlowId);

        List<string> UpdateSQLAssetInfoByAssetId(string assetId);

        #endregion

        #region IHeavyMoveAsset 成员


        List<string> UpdateSQLAssetInfoByAssetId(MsAssetChange msassetChange, string assetId);

        #endregion

        #region IHeavyMoveAsset 成员


        List<string> UpdateSQLAssetInfoByAssetId(DataTable dtAssetChangeRel, int i);

        #endregion

        #region IHeavyMoveAsset 成员


        List<string> UpdateSQLAssetInfoByAssetId(string assetId, string changeOrderId);

        #endregion
    }
}
