#region 文件信息
//*********************************************************
// 文件名　　：BuyBizOutRollBack.cs
// 文件功能描述　：提供给runtime供应商寻源A节点的回退业务接口
//*********************************************************
#endregion
using Callemex.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// Rollback hook whose only work is in UndoNode; the before, after and exception hooks return
    /// null.
    /// </summary>
    public class BuyBizOutRollBack : BizInterface
    {
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 撤销当前节点
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement UndoNode(string workFlowId)
        {
            try
            {
                // Same digit-only check as BuyBizInterfaceInnerA.DoAfterNode, because the id is
                // put into the SQL unquoted.
                if (string.IsNullOrEmpty(workFlowId) || !workFlowId.All(char.IsDigit)) return null;
                List<string> jbpms = new List<string>();
                // Sets BUY_B1_80 and BUY_B2_40 to '122001' for this workflow's rows. These are the
                // same columns and row selection that BuyBizInterfaceInnerA.DoAfterNode sets to
                // '122003'.
                jbpms.Add(" UPDATE BUY_B1 SET BUY_B1_80='122001' WHERE BUY_B1_60=" + workFlowId);
                jbpms.Add(" UPDATE BUY_B2 SET BUY_B2_40='122001' WHERE BUY_B2_20 IN (SELECT BUY_B1_10 FROM BUY_B1 WHERE BUY_B1_60=" + workFlowId + ")");
                // Both statements are passed in one call, with the BUY_B1 statement first.
                DataAccessor.ExecuteNonQuery(jbpms);
            }
            catch (Exception e)
            {
            }

            // Errors are swallowed above, so null is returned whether or not the update ran.
            return null;
        }

        public XElement DoException(string workFlowId)
        {
            return null;
        }
    }
}
