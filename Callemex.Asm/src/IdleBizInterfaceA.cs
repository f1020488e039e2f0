/*
 * Handles node events of the asset idle flow. DoBeforeNode gathers the distinct ASM_A1_110 values
 * of the assets linked to the flow's ASM_B14 record and writes them to the flow log through
 * WorkFlowInterface. DoAfterNode sets ASM_A1_120 on the linked assets, but only on those whose
 * ASM_A1_110 matches the session user. The remaining hooks return null.
 */
using System;
using System.Text;
using System.Web;
using Callemex.Message;
using System.Linq;
using Callemex.Utils;


namespace Callemex.Asm
{
    /// <summary>
    /// 资产闲置流程接口
    /// </summary>
    public class IdleBizInterfaceA : Callemex.Interface.BizInterface
    {
        /// <summary>
        /// 流程节点前事件
        /// </summary> 
        /// <param name="workFlowId">流程ID</param>
        /// <returns></returns>
        public System.Xml.Linq.XElement DoBeforeNode(string workFlowId)
        {
            string strAstId = string.Empty;
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // DISTINCT keeps each value once even when several linked assets share it. For
            // example, two assets with 3 and one with 5 give "3,5", in whatever order the database
            // returns them.
            strSql.Append(" SELECT DISTINCT ASM_A1_110 FROM ASM_B14 ");
            strSql.Append(" INNER JOIN ASM_R14 ON ASM_B14_10=ASM_R14_20 ");
            strSql.Append(" INNER JOIN ASM_A1 ON ASM_A1_10=ASM_R14_10 ");
            strSql.Append(" WHERE ASM_B14_60=").Append(FormatFlowId(workFlowId));
            System.Data.DataSet ds = Utils.DataAccessor.ExecuteDataSet(strSql.ToString());
            if (ds != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    strAstId = strAstId + ds.Tables[0].Rows[i]["ASM_A1_110"].ToString() + ",";
                }
                strAstId = strAstId.TrimEnd(',');
            }
            //回写资产使用人到流程日志
            new Callemex.Interface.WorkFlowInterface().UpdateWorkFlowOperate(workFlowId, "0", strAstId);
            return null;
        }


        /// <summary>
        /// 流程节点事件
        /// </summary> 
        /// <param name="workFlowId">流程ID</param>
        /// <returns></returns>
        public System.Xml.Linq.XElement DoAfterNode(string workFlowId)
        {
            string strAstId = string.Empty;
            //流程实例审核人信息
            Callemex.Message.LoginUser LogUserInfo = (Callemex.Message.LoginUser)HttpContext.Current.Session["LogUserInfo"];

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append(" SELECT ASM_R14_10,ASM_B14_20,ASM_B14_30 ");
            strSql.Append(" FROM ASM_B14 INNER JOIN ASM_R14 on ASM_B14_10=ASM_R14_20 ");
            strSql.Append(" WHERE ASM_B14_60=").Append(FormatFlowId(workFlowId));
            System.Data.DataSet ds = Utils.DataAccessor.ExecuteDataSet(strSql.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    strAstId = strAstId + ds.Tables[0].Rows[i]["ASM_R14_10"].ToString() + ",";
                }
                strAstId = strAstId.TrimEnd(',');
            }
            // The session user read above is dereferenced only inside this branch, so the session
            // must hold a LoginUser whenever the flow has linked assets.
            if (!string.IsNullOrEmpty(strAstId))
            {
                strSql = new System.Text.StringBuilder();
                strSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001001'");
                // Restricts the update to assets whose ASM_A1_110 equals the current user. If
                // assets 5 and 6 are linked but only 5 matches, only 5 changes.
                strSql.Append(" WHERE ASM_A1_110=").Append(LogUserInfo.UserId);
                strSql.Append(" AND ASM_A1_10 IN (").Append(strAstId).Append(")");
                Utils.DataAccessor.ExecuteNonQuery(strSql.ToString());
            }
            return null;
        }

        /// <summary>
        /// 撤销处理
        /// </summary> 
        /// <param name="workFlowId">工作流ID</param>
        /// <returns></returns>
        public System.Xml.Linq.XElement UndoNode(string workFlowId)
        {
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
            // Reprints the parsed id so only a plain integer reaches the SQL; non-numeric input
            // throws before any query runs.
            return long.Parse(workFlowId, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture)
                .ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
