/*
 * Carries out workflow node hooks where only the undo hook acts: it sets ASM_B8_140 to a fixed
 * code on ASM_B8 rows whose ASM_B8_150 equals the workflow id. Every hook returns null.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Asm
{
    public class StockBizInterfaceB : BizInterface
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
            try
            {
                long workFlowNumber;
                // A non-numeric id skips the update, and only a parsed number is put into the SQL
                // text.
                if (!long.TryParse(workFlowId, out workFlowNumber))
                {
                    return null;
                }

                StringBuilder strbsql = new StringBuilder();
                strbsql.Append(" UPDATE ASM_B8 SET ASM_B8_140='148001'  ");
                strbsql.Append(" WHERE ASM_B8_150=").Append(workFlowNumber);
                DataAccessor.ExecuteNonQuery(strbsql.ToString());
                strbsql = null;

                return null;
            }
            catch
            {
                // Database errors are swallowed, so callers cannot tell a failed undo from a
                // successful one.
                return null;
            }
        }

        public XElement DoException(string workFlowId)
        {
            return null;
        }
    }
}
