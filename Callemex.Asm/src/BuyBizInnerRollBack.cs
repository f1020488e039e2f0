/*
 * Workflow node hooks where only undo acts, setting a status code on the workflow's BUY_B1 rows
 * and on the BUY_B2 rows linked to them; every hook returns null.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Asm
{
    public class BuyBizInnerRollBack : BizInterface
    {
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            return null;
        }

        public XElement UndoNode(string workFlowId)
        {
            long flowId;
            // Parsing to long means a non-numeric id updates nothing, and only the parsed number
            // is spliced into the SQL.
            if (!long.TryParse(workFlowId, out flowId))
            {
                return null;
            }
            try
            {
                // BUY_B2 rows are picked by BUY_B2_20 matching BUY_B1_10 of the workflow's BUY_B1
                // rows; any exception from the updates is discarded.
                DataAccessor.ExecuteNonQuery(new List<string>(){
                    " UPDATE BUY_B1 SET BUY_B1_80='122001' WHERE BUY_B1_60="+flowId,
                    " UPDATE BUY_B2 SET BUY_B2_40='122001' WHERE BUY_B2_20 IN (SELECT BUY_B1_10 FROM BUY_B1 WHERE BUY_B1_60="+flowId+")"
                });
            }
            catch
            { 
            }
            return null;
        }

        public XElement DoException(string workFlowId)
        {
            return null;
        }
    }
}
