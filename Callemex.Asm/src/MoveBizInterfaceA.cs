/*
 * Handles node events of the asset transfer flow. Before a node, it writes the departments of the
 * transferred assets to the flow log; on rejection, it resets the status of the flow's ASM_B4
 * records. DoAfterNode and DoException return null with no effect.
 */
using System;
using System.Linq;
using System.Text;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产调拨流程接口
    /// </summary>
    public class MoveBizInterfaceA : Callemex.Interface.BizInterface
    {
        /// <summary>
        /// 流程节点前事件
        /// </summary> 
        /// <param name="workFlowId">流程ID</param>
        /// <returns></returns>
        public System.Xml.Linq.XElement DoBeforeNode(string workFlowId)
        {
            //获取所调拨资产的使用部门
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Although this is a LEFT JOIN, the WHERE test on ASM_B4_80 drops link rows that have
            // no matching ASM_B4 record. There is no DISTINCT, so two assets from department 3
            // give "3,3".
            strSql.Append(" SELECT ASM_R4_30 AS DEPTID FROM ASM_R4 LEFT JOIN ASM_B4 ON ASM_R4.ASM_R4_20=ASM_B4.ASM_B4_10 ");
            strSql.Append(" WHERE ASM_B4_80=").Append(FormatFlowId(workFlowId));
            System.Data.DataSet ds = Utils.DataAccessor.ExecuteDataSet(strSql.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string strDeptId = string.Empty;
                foreach (System.Data.DataRow item in ds.Tables[0].Rows)
                {
                    strDeptId = strDeptId + item["DEPTID"].ToString() + ",";
                }

                strDeptId = strDeptId.TrimEnd(',');

                // Only a non-empty list is written, with the flag "1"; a flow without linked rows
                // leaves the log untouched.
                if (!string.IsNullOrEmpty(strDeptId))
                {
                    //回写部门到流程日志
                    Callemex.Interface.WorkFlowInterface bll = new Callemex.Interface.WorkFlowInterface();
                    bll.UpdateWorkFlowOperate(workFlowId, "1", strDeptId);
                }
            }
            return null;
        }

        /// <summary>
        /// 流程节点事件
        /// </summary> 
        /// <param name="workFlowId">流程ID</param>
        /// <returns></returns>
        public System.Xml.Linq.XElement DoAfterNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 撤销处理
        /// </summary> 
        /// <param name="workFlowId">工作流ID</param>
        /// <returns></returns>
        public System.Xml.Linq.XElement UndoNode(string workFlowId)
        {
            // Sets the fixed status value on every ASM_B4 record of the flow, using the
            // reformatted id.
            string strSql = "UPDATE ASM_B4 SET ASM_B4_100='106001' WHERE ASM_B4_80=" + FormatFlowId(workFlowId);
            Utils.DataAccessor.ExecuteNonQuery(strSql);
            return null;
        }

        /// <summary>
        /// 异常情况处理
        /// </summary> 
        /// <param name="workFlowId">工作流ID</param>
        /// <returns></returns>
        public System.Xml.Linq.XElement DoException(string workFlowId)
        {
            return null;
        }

        private static string FormatFlowId(string workFlowId)
        {
            return long.Parse(workFlowId, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture)
                .ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
