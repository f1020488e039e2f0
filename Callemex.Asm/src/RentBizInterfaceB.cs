using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// 经营租赁提交后按部门设置生成审批流
    /// </summary>
    public class RentBizInterfaceB : BizInterface
    {
        /// <summary>
        /// Gathers the distinct ASM_A1_110 values linked to the workflow key, joins them with
        /// commas, passes them to UpdateWorkFlowOperate as the operators for step "0", and returns
        /// null.
        /// </summary>
        public XElement DoBeforeNode(string workFlowId)
        {
            string userIds = string.Empty;
            StringBuilder sb = new StringBuilder();

            long workFlowKey;
            // A non-numeric id skips the query, so userIds stays empty.
            if (long.TryParse(workFlowId, out workFlowKey))
            {
                sb.Append(" SELECT DISTINCT ASM_A1_110 FROM ASM_B15 ");
                sb.Append(" INNER JOIN ASM_R15 ON ASM_B15_10=ASM_R15_20 ");
                sb.Append(" INNER JOIN ASM_A1 ON ASM_A1_10=ASM_R15_10 ");
                // The parsed long, not the raw string, is appended, so only a number reaches the
                // SQL text.
                sb.Append(" WHERE ASM_B15_60=");
                sb.Append(workFlowKey);
                DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Each row adds its value and a comma, so rows "7" and "9" give "7,9,".
                        userIds += ds.Tables[0].Rows[i]["ASM_A1_110"].ToString() + ",";
                    }
                    // This gives "7,9". With zero rows it stays empty.
                    userIds = userIds.TrimEnd(',');
                }
            }

            Callemex.Interface.WorkFlowInterface wfi = new WorkFlowInterface();
            // This runs even when no ids were found, and then passes an empty string.
            wfi.UpdateWorkFlowOperate(workFlowId, "0", userIds);
            return null;
        }
        /// <summary>
        /// The other hooks do nothing and return null.
        /// </summary>
        public XElement DoAfterNode(string workFlowId)
        {
            return null;
        }
        public XElement UndoNode(string workFlowId)
        {
            return null;
        }
        public XElement DoException(string workFlowId)
        {
            return null;
        }
    }
}
