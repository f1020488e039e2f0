/*
 * Workflow hook that, after a node, sets BUY_B1_80 to 122002 on BUY_B1 rows whose BUY_B1_60 is the
 * workflow id, and BUY_B2_40 to 122002 on their BUY_B2 lines. Every hook returns null.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;
using System.Web;

namespace Callemex.Asm
{
    /// <summary>
    /// 采购时，自外部采购的流程状态改变后维护采购订单状态，同时执行此接口
    /// </summary>
    public class BuyBizInterfaceOuterB : BizInterface
    {
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            // Both updates are sent as one list, and any exception is swallowed, so the hook
            // returns null either way.
            try
            {
                string quotedId = "'" + workFlowId.Replace("'", "''") + "'";
                DataAccessor.ExecuteNonQuery(new List<string>{
                    " UPDATE BUY_B1 SET BUY_B1_80='122002' WHERE BUY_B1_60=" + quotedId,
                    " UPDATE BUY_B2 SET BUY_B2_40='122002' WHERE BUY_B2_20 IN (SELECT BUY_B1_10 FROM BUY_B1 WHERE BUY_B1_60=" + quotedId + ")"
                });
            }
            catch
            {
                //do nothing
            }
            return null;
        }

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
