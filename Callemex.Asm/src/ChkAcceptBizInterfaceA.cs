/*
 * Provides workflow node hooks for acceptance records in ASM_B21, matched by workflow id in
 * ASM_B21_70. Before a node runs, the ASM_B21_20 department values of all matching rows are passed
 * to WorkFlowInterface as operators. On undo, the matching rows get a fixed ASM_B21_80 value. The
 * other hooks do nothing, and every hook returns null.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Data;
using Callemex.Utils;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// 验收流程节点处理：按验收单部门设置流程操作人，撤销时恢复验收单状态
    /// </summary>
    public class ChkAcceptBizInterfaceA : BizInterface
    {
        public System.Xml.Linq.XElement DoBeforeNode(string workFlowId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ASM_B21_20 AS DEPTID FROM ASM_B21 ");
            // A null workflowId is searched as an empty string, and its quotes are doubled so the
            // id fits inside the literal.
            sb.Append(" WHERE ASM_B21_70='" + (workFlowId ?? string.Empty).Replace("'", "''") + "'");
            DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string deptId = string.Empty;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Departments 5 and 8 build "5,8,", which the trim turns into "5,8". If every
                    // value is blank, only commas remain, the trim leaves "", and no update is
                    // made.
                    deptId += dr["DEPTID"].ToString() + ",";
                }
                deptId = deptId.TrimEnd(',');
                if (!string.IsNullOrEmpty(deptId))
                {
                    WorkFlowInterface wfi = new WorkFlowInterface();
                    wfi.UpdateWorkFlowOperate(workFlowId, "1", deptId);
                }
            }
            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            return null;
        }

        public XElement UndoNode(string workFlowId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" UPDATE ASM_B21 SET ASM_B21_80='121001' ");
            sb.Append(" WHERE ASM_B21_70='" + (workFlowId ?? string.Empty).Replace("'", "''") + "' ");
            DataAccessor.ExecuteNonQuery(sb.ToString());
            return null;
        }

        public XElement DoException(string workFlowId)
        {
            return null;
        }
    }
}
