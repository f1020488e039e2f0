#region 文件信息
//*********************************************************
// 文件名　　：ApplyBizInterfaceB.cs
// 文件功能描述　：办公用品申请单(组织级物品申请) 需求部门节点A的业务接口实现类
//*********************************************************
#endregion
using Callemex.Interface;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// Workflow hook whose only effect is in DoBeforeNode; the after, undo and exception hooks do
    /// nothing and return null.
    /// </summary>
    public class ApplyBizInterfaceB : BizInterface
    {
        public XElement DoBeforeNode(string workFlowId)
        {
            // Only a non-empty id made wholly of digits goes on, because it is appended to the SQL
            // unquoted as a number; anything else returns null with no query.
            if (string.IsNullOrEmpty(workFlowId) || !workFlowId.All(char.IsDigit)) return null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ASM_B2_20 AS DEPTID FROM ASM_B2 ");
            strSql.Append(" WHERE ASM_B2_70=").Append(workFlowId);
            DataSet ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            // Rows are read from the first table only, and no rows means no workflow update.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string deptIds = string.Empty;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    deptIds += dr["DEPTID"].ToString() + ",";
                }
                // Department ids are joined with commas: DEPTID values 12 and 34 give "12,34," and
                // then "12,34". If every value is blank, the result is empty and the update is
                // skipped.
                deptIds = deptIds.TrimEnd(',');
                if (!string.IsNullOrEmpty(deptIds))
                {

                    WorkFlowInterface wf = new WorkFlowInterface();
                    // Hands the workflow id, the fixed flag "1" and the joined department list to
                    // the workflow layer.
                    wf.UpdateWorkFlowOperate(workFlowId, "1", deptIds);
                }
            }
            // Null is returned whether or not an update was made.
            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 撤销当前节点
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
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
