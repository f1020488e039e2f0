/*
 * Before a workflow node runs, gathers the user IDs stored in the ASM_B3 rows linked to the
 * workflow and passes them, joined by commas, to WorkFlowInterface.UpdateWorkFlowOperate. The
 * after, undo and exception hooks do no work. Every hook returns null, so callers never receive an
 * XElement from this class.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;
using System.Web;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Asm;
using Callemex.Utils;
using Callemex.SysDictionary;

namespace Callemex.Asm
{
    /// <summary>
    /// 三方领用审批自定义接口
    /// </summary>
    public class BorrowBizInterfaceC : BizInterface
    {
        /// <summary>
        /// 执行前节点
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement DoBeforeNode(string workFlowId)
        {
            long nWorkFlowId;
            // A workflow ID that does not parse as a long ends the hook before any query or
            // update. The parsed value is what goes into the SQL text.
            if (!long.TryParse(workFlowId, out nWorkFlowId))
            {
                return null;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ASM_B3_30 AS USERID ");
            strSql.Append(" FROM ASM_B3  ");
            strSql.Append(" WHERE ASM_B3_80=" + nWorkFlowId);
            DataSet ds = DataAccessor.ExecuteDataSet(strSql.ToString());
            if (null != ds && ds.Tables[0].Rows.Count > 0)
            {
                string strReceiveUserIds = string.Empty;
                // Rows with USERID 101 and 205 build "101,205," here, and TrimEnd then leaves
                // "101,205".
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    strReceiveUserIds += dr["USERID"].ToString() + ",";
                }
                strReceiveUserIds = strReceiveUserIds.TrimEnd(',');
                // If every USERID is empty, the text is only commas and trims to an empty string,
                // so the operators are left unchanged.
                if (!string.IsNullOrEmpty(strReceiveUserIds))
                {
                    // The original string ID is passed on, not the parsed long, together with the
                    // fixed "0" argument.
                    new WorkFlowInterface().UpdateWorkFlowOperate(workFlowId, "0", strReceiveUserIds);
                }
            }
            return null;
        }

        /// <summary>
        /// 执行后节点
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement DoAfterNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 回退审批
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement UndoNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 异常处理
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement DoException(string workFlowId)
        {
            return null;
        }
    }
}
