/*
 * Workflow hooks for repair bills. Only UndoNode does any work: when workFlowId parses as a long,
 * it runs one UPDATE that sets ASM_B11_150 to a fixed code on rows whose ASM_B11_120 equals that
 * id. Every hook returns null.
 */
using System.Xml;
using System.Xml.Linq;

using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;



namespace Callemex.Asm
{
    /// <summary>
    /// 维修单的流程策略
    /// </summary>
    public class RepairBizInterfaceA : BizInterface
    {
        #region BizInterface 成员

        /// <summary>
        /// 处理前事件
        /// </summary>
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 处理后事件
        /// </summary>
        public XElement DoAfterNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 回退事件
        /// </summary>
        public System.Xml.Linq.XElement UndoNode(string workFlowId)
        {
            long flowId;
            // Only the parsed number is placed into the SQL, so "42" gives "WHERE ASM_B11_120=42".
            // A non-numeric id returns without touching the database.
            if (!long.TryParse(workFlowId, out flowId))
            {
                return null;
            }

            // null is returned whether the update succeeded, failed, or matched no rows.
            try
            {
                string strSql = " UPDATE ASM_B11 SET ASM_B11_150='089001' WHERE ASM_B11_120=" + flowId;
                DataAccessor.ExecuteNonQuery(strSql);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 异常事件
        /// </summary>
        public System.Xml.Linq.XElement DoException(string workFlowId)
        {
            return null;
        }

        #endregion
    }
}
