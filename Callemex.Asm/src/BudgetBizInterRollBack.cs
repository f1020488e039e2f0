/*
 * Implements the workflow callback interface, but only the rollback callback does anything.
 * UndoNode sets column BUY_A1_50 to the fixed code 086001 on every BUY_A1 row whose BUY_A1_100
 * equals the workflow id. The before, after and exception callbacks do no work and return null.
 */
using System;
using System.Text;
using System.Xml.Linq;
using Callemex.Utils;


namespace Callemex.Asm
{
    /// <summary>
    /// 预算申请工作流业务回调接口
    /// 用于处理预算流程回滚相关操作
    /// </summary>
    public class BudgetBizInterRollBack : Callemex.Interface.BizInterface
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
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE BUY_A1 SET BUY_A1_50='").Append("086001").Append("' ");
            // A null id becomes empty text and single quotes are doubled, so the id stays one SQL
            // literal; for example ab'c is written as 'ab''c'.
            sb.Append(" WHERE BUY_A1_100='").Append((workFlowId ?? string.Empty).Replace("'", "''")).Append("' ");

            DataAccessor.ExecuteNonQuery(sb.ToString());

            return null;
        }

        public XElement DoException(string workFlowId)
        {
            return null;
        }
    }
}
