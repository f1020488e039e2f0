/*
 * Workflow hooks for the asset requisition process, called with a workflow instance id. Before its
 * node runs, DoBeforeNode gathers the using department ids of the matching ASM_B2 rows and passes
 * them to WorkFlowInterface as the node's operators. UndoNode writes a fixed status code into
 * ASM_B2_80 for those rows. Every hook returns null, and DoAfterNode and DoException do nothing.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Utils;
using System.Data;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产领用流程的业务接口
    /// </summary>
    public class ApplyBizInterfaceA : BizInterface
    {
        /// <summary>
        /// 所属节点之前的业务接口
        /// </summary>
        /// <param name="workFlowId">流程实例ID</param>
        /// <returns>null</returns>
        public XElement DoBeforeNode(string workFlowId)
        {
            //获取资产领用流程的使用部门
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT ASM_B2_20 AS DEPTID FROM ASM_B2 ");
            // The workflow id is quote-escaped before being placed inside the literal.
            sbSql.Append(" WHERE ASM_B2_70='").Append(EscapeSql(workFlowId)).Append("' ");
            DataSet dsResult = DataAccessor.ExecuteDataSet(sbSql.ToString());
            if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
            {
                string strGovIdList = string.Empty;
                foreach (DataRow dr in dsResult.Tables[0].Rows)
                {
                    // The department ids are comma-joined. Rows with ids 12 and 15 give "12,15,"
                    // and the trailing comma is trimmed below to "12,15".
                    strGovIdList += dr["DEPTID"].ToString() + ",";
                }
                strGovIdList = strGovIdList.TrimEnd(new char[] { ',' });
                // If every DEPTID is empty, trimming leaves an empty string and the operator
                // update is skipped.
                if (!string.IsNullOrEmpty(strGovIdList))
                {
                    WorkFlowInterface workFlowInterface = new WorkFlowInterface();
                    //更新流程实例中节点的操作人
                    workFlowInterface.UpdateWorkFlowOperate(workFlowId, "1", strGovIdList);
                }
            }
            return null;
        }

        /// <summary>
        /// 所属节点之后的业务接口
        /// </summary>
        /// <param name="workFlowId">流程实例ID</param>
        /// <returns>null</returns>
        public XElement DoAfterNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 撤销操作
        /// </summary>
        /// <param name="workFlowId">流程实例ID</param>
        /// <returns>null</returns>
        public XElement UndoNode(string workFlowId)
        {
            //删除待完成的操作
            StringBuilder sbSql = new StringBuilder();
            // All ASM_B2 rows of the workflow instance get the same status value, and nothing is
            // checked about the statement's outcome.
            sbSql.Append(" UPDATE ASM_B2 SET ASM_B2_80='104001' ");
            sbSql.Append(" WHERE ASM_B2_70='").Append(EscapeSql(workFlowId)).Append("' ");
            DataAccessor.ExecuteNonQuery(sbSql.ToString());

            return null;
        }

        /// <summary>
        /// 异常情况处理
        /// </summary>
        /// <param name="workFlowId">流程实例ID</param>
        /// <returns>null</returns>
        public XElement DoException(string workFlowId)
        {
            return null;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
