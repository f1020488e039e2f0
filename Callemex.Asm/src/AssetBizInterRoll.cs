/*
 * Implements the BizInterface hooks for a workflow id. Every hook returns null, and only UndoNode
 * touches the database.
 */
namespace Callemex.Asm
{
    using Callemex.Interface;
    using Callemex.Utils;
    using System;
    using System.Xml.Linq;

    public class AssetBizInterRoll : BizInterface
    {
        public XElement DoAfterNode(string workFlowId)
        {
            return null;
        }

        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public XElement DoException(string workFlowId)
        {
            return null;
        }

        public XElement UndoNode(string workFlowId)
        {
            // Sets ASM_A3_100 to a fixed code on each ASM_A3 row whose ASM_A3_90 equals the
            // workflow id. A null id becomes empty, and quotes are doubled, so a'b is sent as
            // 'a''b'.
            string sql = "UPDATE ASM_A3 SET ASM_A3_100='132001' where ASM_A3_90='" + (workFlowId ?? string.Empty).Replace("'", "''") + "'";
            DataAccessor.ExecuteNonQuery(sql);
            return null;
        }
    }
}
