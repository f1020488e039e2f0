/*
 * When a workflow node completes, sets ASM_B8_140 to '148003' on the ASM_B8 rows whose ASM_B8_150
 * equals the workflow id. The other three hooks do nothing and return null.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;
using System.Web;

namespace Callemex.Asm
{
    /// <summary>
    /// 直送入库完成时回写清洗良品仓库（148003）
    /// </summary>
    public class StockBizInterfaceA : BizInterface
    {
        #region BizInterface 成员

        public System.Xml.Linq.XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            // Any exception from parsing or the update is caught and discarded, so the caller
            // always gets null.
            try
            {
                long id;
                // A non-numeric id becomes "-1", so the update targets ASM_B8_150 = -1 rather than
                // throwing.
                string safeId = long.TryParse(workFlowId, out id) ? id.ToString() : "-1";

                StringBuilder sb = new StringBuilder();

                sb.Append(" UPDATE ASM_B8 SET ASM_B8_140='148003'  ");//已完成
                sb.Append(" WHERE ASM_B8_150=").Append(safeId);

                DataAccessor.ExecuteNonQuery(sb.ToString());

                sb = null;
            }
            catch
            {
            }

            return null;
        }

        public System.Xml.Linq.XElement UndoNode(string workFlowId)
        {
            return null;
        }

        public System.Xml.Linq.XElement DoException(string workFlowId)
        {
            return null;
        }

        #endregion
    }
}
