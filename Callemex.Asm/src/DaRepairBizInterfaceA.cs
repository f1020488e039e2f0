/*
 * Runs workflow node hooks for a repair record. Before a node, it gathers the department IDs
 * linked to the workflow's ASM_B19 rows and writes them to the workflow as a comma-separated list.
 * Undoing a node resets a status column on those rows. Every hook returns null.
 */
using System;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;
using System.Data;
using System.Text;

namespace Callemex.Asm
{
    /// <summary>
    /// 维修服务 - 业务接口_审核
    /// </summary>
    public class DaRepairBizInterfaceA : BizInterface
    {

        public XElement DoBeforeNode(string workFlowId)
        {
            long workFlowNo;
            // A workflow ID that does not parse as a long skips all work, so only a number reaches
            // the SQL text.
            if (!long.TryParse(workFlowId, out workFlowNo))
            {
                return null;
            }

            //如果待处理环节存在机构，则更新工作流的业务机构，解决机构权限问题
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ASM_R19_30 as DEPTID FROM ASM_R19 INNER JOIN ASM_B19 ");
            sb.Append(" ON ASM_B19_10=ASM_R19_20 WHERE ASM_B19_110=").Append(workFlowNo);
            DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                String orgNo = String.Empty;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // For example, rows "10" and "20" build "10,20,", which trimming turns into
                    // "10,20".
                    orgNo += row["DEPTID"].ToString() + ",";
                }
                orgNo = orgNo.TrimEnd(',');
                // If every DEPTID is empty, the list trims to nothing and the workflow is left
                // unchanged.
                if (!string.IsNullOrEmpty(orgNo))
                {
                    WorkFlowInterface wfBiss = new WorkFlowInterface();
                    wfBiss.UpdateWorkFlowOperate(workFlowId, "1", orgNo);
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
            // Any failure in the update is swallowed, so undo still returns null.
            try
            {
                long workFlowNo;
                if (!long.TryParse(workFlowId, out workFlowNo))
                {
                    return null;
                }
                // Every ASM_B19 row carrying this workflow number is updated.
                string sql = " UPDATE ASM_B19 SET ASM_B19_130='112001' WHERE ASM_B19_110=" + workFlowNo;
                DataAccessor.ExecuteNonQuery(sql);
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
