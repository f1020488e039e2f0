/*
 * Workflow node hooks where only the undo hook acts, setting a status column on the ASM_B3 rows
 * tied to the workflow id; all four hooks return null.
 */
using System;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;


namespace Callemex.Asm
{
    public class BorrowBizInterfaceA: BizInterface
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
            // A null id becomes an empty string, and each quote is doubled so the value stays
            // inside the SQL literal: a'b is matched as 'a''b'.
            string strSql = "UPDATE ASM_B3 SET ASM_B3_100='107001' where ASM_B3_80='" + (workFlowId ?? "").Replace("'", "''") + "'";
            DataAccessor.ExecuteNonQuery(strSql);
            return null;
        }

        public XElement DoException(string workFlowId)
        {
            return null;
        }
    }
}
