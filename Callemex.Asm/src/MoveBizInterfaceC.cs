/*
 * Before a workflow node runs, the ASM_B4 rows whose ASM_B4_80 equals the numeric workflow id are
 * read, and their ASM_B4_30 user ids are joined into a comma list. That list is passed to
 * WorkFlowInterface.UpdateWorkFlowOperate with "0", so those users become the node's approvers.
 * Every hook returns null, and the after, undo and exception hooks do no work.
 */
using System;
using System.Text;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Message;
using Callemex.SysLogin;
using Callemex.Utils;
using System.Data;
using System.Web;

namespace Callemex.Asm
{
    //资产变更前置动作
    public class MoveBizInterfaceC : BizInterface
    {
        public XElement DoBeforeNode(string workFlowId)
        {
            long flowId;
            // A non-numeric id returns null before any query runs, and only the parsed long goes
            // into the SQL text.
            if (!long.TryParse(workFlowId, out flowId))
            {
                return null;
            }

            //处理取出业务流程表对应表单的指定审批人 
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ASM_B4_30 AS USERID ");
            strSql.Append(" FROM ASM_B4  ");
            strSql.Append(" WHERE ASM_B4_80=" + flowId);
            DataSet dsAppprover = DataAccessor.ExecuteDataSet(strSql.ToString());
            // Each matching row adds one id; for example, rows "12" and "34" build "12,34," and
            // then "12,34" once the trailing comma is trimmed.
            if (dsAppprover != null && dsAppprover.Tables[0].Rows.Count > 0)
            {
                string tmpApprover = string.Empty;
                foreach (DataRow row in dsAppprover.Tables[0].Rows)
                {
                    tmpApprover += row["USERID"].ToString() + ",";
                }
                tmpApprover = tmpApprover.TrimEnd(new char[] { ',' });
                // A single row with an empty USERID builds "," and trims to an empty string, so no
                // workflow update is made.
                if (!string.IsNullOrEmpty(tmpApprover))
                {
                    WorkFlowInterface wfBiz = new WorkFlowInterface();
                    wfBiz.UpdateWorkFlowOperate(workFlowId, "0", tmpApprover);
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
            return null;
        }

        public XElement DoException(string workFlowId)
        {
            return null;
        }


    }
}
