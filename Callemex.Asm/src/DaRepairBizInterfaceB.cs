/*
 * When a workflow node completes, finds the ASM_A1 rows linked through ASM_R19 to the ASM_B19 rows
 * whose ASM_B19_110 equals the workflow id, and queues one update per row whose ASM_A1_130 is
 * empty. It then queues an update of those ASM_B19 rows with a fixed code, the session user's id
 * and the current time, and runs every queued statement in one call. The other three hooks do
 * nothing and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;
using System.Data;

namespace Callemex.Asm
{
    /// <summary>
    /// 服务订单接口
    /// </summary>
    public class DaRepairBizInterfaceB : BizInterface
    {
        #region BizInterface 成员

        public System.Xml.Linq.XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public System.Xml.Linq.XElement DoAfterNode(string workFlowId)
        {
            long id;
            // A non-numeric id becomes "-1" and a numeric one is normalised, so "0042" is used as
            // 42.
            string safeId = long.TryParse(workFlowId, out id) ? id.ToString() : "-1";

            //获取单据信息
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ASM_A1_10,ASM_A1_130 FROM ASM_A1 WHERE ASM_A1_10 IN  ");
            sb.Append(" (SELECT ASM_R19_10 FROM ASM_R19 R ");
            sb.Append(" INNER JOIN ASM_B19 B ON R.ASM_R19_20=B.ASM_B19_10 where ASM_B19_110=" + safeId + ")");
            DataTable dt = DataAccessor.ExecuteDataSet(sb.ToString()).Tables[0];
            // Needs an HTTP session holding the login user under "LogUserInfo"; its UserId goes
            // into the ASM_B19 update.
            LoginUser lu = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            string curSysDateTime = DateLib.GetSysCurDateTime(FormatType.time);
            
            sb.Clear();
            //添加执行Sql
            List<string> listExecSql = new List<string>();
            StringBuilder sbItem = null;
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string str130 = dt.Rows[i]["ASM_A1_130"].ToString();
                    // Only rows with an empty ASM_A1_130 are updated, so a repeat run keeps the
                    // value saved there earlier.
                    if (string.IsNullOrEmpty(str130))
                    {
                        // Single quotes are doubled because the id is placed inside a quoted SQL
                        // literal.
                        string orderId = dt.Rows[i]["ASM_A1_10"].ToString().Replace("'", "''");
                        sbItem = new StringBuilder();
                        // SQL evaluates every right-hand side against the row before the update,
                        // so ASM_A1_130 receives the old ASM_A1_120 before it is overwritten.
                        sbItem.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001012', ASM_A1_370='051001' ");
                        sbItem.Append(" WHERE ASM_A1_10='" + orderId + "'");
                        listExecSql.Add(sbItem.ToString());
                    }
                }
            }

            // Queued after the order updates and added even when the query returned no rows.
            sbItem = new StringBuilder();
            sbItem.Append(" UPDATE ASM_B19 SET ASM_B19_130='");
            sbItem.Append("112004").Append("'");
            sbItem.Append(",ASM_B19_220=").Append(lu.UserId);
            sbItem.Append(",ASM_B19_280='").Append(curSysDateTime).Append("'");
            sbItem.Append(" WHERE ASM_B19_110=").Append(safeId);
            listExecSql.Add(sbItem.ToString());

            //批量执行增加的执行语句
            DataAccessor.ExecuteNonQuery(listExecSql);

            return null;
        }

        public System.Xml.Linq.XElement UndoNode(string workFlowId)
        {
            return null;
        }

        public System.Xml.Linq.XElement DoException(string workFlowId)
        {
            return null;
        }

        #endregion
    }
}
