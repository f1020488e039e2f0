#region 文件信息
//*********************************************************
// 文件名　　：BuyBizInterfaceInnerA.cs
// 文件功能描述　：提供给runtime供应商寻源A节点的业务接口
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
    /// Workflow hook that acts only after the node; the before, undo and exception hooks return
    /// null.
    /// </summary>
    public class BuyBizInterfaceInnerA : BizInterface
    {
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            try
            {
                // The id must be non-empty and all digits, because it is concatenated unquoted
                // into both statements; otherwise null is returned with no update.
                if (string.IsNullOrEmpty(workFlowId) || !workFlowId.All(char.IsDigit)) return null;
                List<string> jbpms = new List<string>();
                // The first statement marks this workflow's BUY_B1 rows with '122003'. The second
                // gives the same code to BUY_B2 rows whose BUY_B2_20 matches the BUY_B1_10 of
                // those rows.
                jbpms.Add(" UPDATE BUY_B1 SET BUY_B1_80='122003' WHERE BUY_B1_60=" + workFlowId);
                jbpms.Add(" UPDATE BUY_B2 SET BUY_B2_40='122003' WHERE BUY_B2_20 IN (SELECT BUY_B1_10 FROM BUY_B1 WHERE BUY_B1_60=" + workFlowId + ")");
                // Both statements go to the data layer in one call, in list order.
                DataAccessor.ExecuteNonQuery(jbpms);
            }
            catch (Exception e)
            {
            }
            // Any exception from the update is caught and dropped, so the caller gets null whether
            // the update ran or failed.
            return null;
        }

        /// <summary>
        /// 撤销当前节点
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement UndoNode(string workFlowId)
        {
            return null;
        }

        public XElement DoException(string workFlowId)
        {
            return null;
        }
    }
}
