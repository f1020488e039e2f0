/*
 * Declares periodic maintenance plans: saving planned and actual records, listing bound entries,
 * reading the asset ids tied to a plan, deleting, and finishing a plan. With no access modifier it
 * is internal.
 */
using System.Collections.Generic;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 定期维护计划
    /// </summary>
    interface IMaintain
    {
        MsResult SaveMaintainInfo(MsMaintain msMaintian);

        List<MsMaintainBind> GetMaintainInfoList(MsQuery msQuery);

        MsMaintain GetMaintainInfo(MsQuery msQuery);

        MsMaintain GetFactMaintainInfo(MsQuery msQuery);

        /// <summary>
        /// 获取绑定资产
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        string GetAstArrayIdsByMaintainId(MsQuery msQuery);

        MsResult DeleteMaintain(string maintainId);

        MsResult SaveFactMaintainInfo(MsMaintain msMaintian);

        MsResult FinishMaintainPlan(string maintainId);
    }
}
