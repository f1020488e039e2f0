/*
 * Workflow hooks for scrap bills. Only DoAfterNode acts: for a numeric workFlowId, it sets
 * ASM_A1_120 to a fixed code on every asset linked to that flow's ASM_B5 rows through ASM_R5. It
 * also stamps ASM_B5_40 of those rows with the current system time. Both statements are passed
 * together in one list to DataAccessor.ExecuteNonQuery, and every hook returns null.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 报废单的流程策略
    /// </summary>
    public class ScrapBizInterfaceC : BizInterface
    {
        #region BizInterface 成员

        /// <summary>
        /// 处理前事件
        /// </summary>
        public System.Xml.Linq.XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 处理后事件
        /// </summary>
        public System.Xml.Linq.XElement DoAfterNode(string workFlowId)
        {
            string strFieldA = string.Empty;
            string strFieldB = string.Empty;
            string strSql = string.Empty;

            long flowId;
            // Parsing guards the concatenated SQL. "42" becomes "WHERE ASM_B5_60=42", and a
            // non-numeric id returns null with nothing run.
            if (!long.TryParse(workFlowId, out flowId))
            {
                return null;
            }

            List<string> listSql = new List<string>();

            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001005' ");  //更改使用状态->已报废 
            // The subquery joins ASM_B5 to ASM_R5 on ASM_B5_10=ASM_R5_20, then to ASM_A1 on
            // ASM_R5_10. It selects the ASM_A1_10 keys that the outer UPDATE matches.
            sbSql.Append(" WHERE ASM_A1_10 IN (SELECT ASM_A1_10 FROM ASM_B5 ");
            sbSql.Append(" INNER JOIN ASM_R5 ON ASM_B5_10=ASM_R5_20 ");
            sbSql.Append(" INNER JOIN ASM_A1 ON ASM_A1_10=ASM_R5_10 ");
            sbSql.Append(" WHERE ASM_B5_60=").Append(flowId).Append(") ");
            listSql.Add(sbSql.ToString());
             
            sbSql = new StringBuilder();
            sbSql.Append(" UPDATE ASM_B5 SET ASM_B5_40='");
            // The time comes from DateLib at second precision and is written as a quoted string
            // literal.
            sbSql.Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("'");
            sbSql.Append(" WHERE ASM_B5_60=").Append(flowId);
            listSql.Add(sbSql.ToString());

            // This hook has no try/catch, so a database exception reaches the workflow caller.
            DataAccessor.ExecuteNonQuery(listSql);
            return null;
        }

        /// <summary>
        /// 回退事件
        /// </summary>
        public System.Xml.Linq.XElement UndoNode(string workFlowId)
        {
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
