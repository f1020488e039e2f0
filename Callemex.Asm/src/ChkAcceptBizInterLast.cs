/*
 * Pushes an acceptance record's values onto every asset listed for it when the flow's last node
 * completes, then marks the record itself. DoAfterNode reads the flow's ASM_B21 records joined to
 * their ASM_R21 asset links. It builds one ASM_A1 update whose optional fields come from the first
 * row, and afterwards sets ASM_B21_80 for the flow. The other hooks return null without side
 * effects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产验收(最后节点触发)
    /// </summary>
   public class ChkAcceptBizInterLast:Callemex.Interface.BizInterface
   {
        /// <summary>
        /// 流程节点前事件
        /// </summary> 
        /// <param name="workFlowId">流程ID</param>
        /// <returns></returns>
        public System.Xml.Linq.XElement DoBeforeNode(string workFlowId)
        {
           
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
            string strUserId = string.Empty;
            string strDeptId = string.Empty;
            string strFunCodeTitle = string.Empty;
            string strFunCode = string.Empty;
            string strManner = string.Empty;
            string strCheckPower = string.Empty;
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Each result row is one asset link, and the ASM_B21 columns repeat on every row; only
            // the first row's values are used below.
            strSql.Append(" SELECT ASM_R21_10,ASM_B21_20,ASM_B21_30,ASM_B21_130,ASM_B21_140,ASM_B21_150,ASM_B21_180 ");
            strSql.Append(" FROM ASM_B21 INNER JOIN ASM_R21 on ASM_B21_10=ASM_R21_20 ");
            strSql.Append(" WHERE ASM_B21_70=").Append(FormatFlowId(workFlowId));
            System.Data.DataSet ds = Utils.DataAccessor.ExecuteDataSet(strSql.ToString());
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                //拼接资产IDS
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Builds "7,8,9," and then trims it to "7,8,9" for the IN list of the update.
                    strAstId = strAstId + ds.Tables[0].Rows[i]["ASM_R21_10"].ToString() + ",";
                }
                
                strFunCodeTitle = ds.Tables[0].Rows[0]["ASM_B21_20"].ToString();
                strFunCode = ds.Tables[0].Rows[0]["ASM_B21_30"].ToString();
                strManner = ds.Tables[0].Rows[0]["ASM_B21_140"].ToString();
                strCheckPower = ds.Tables[0].Rows[0]["ASM_B21_150"].ToString();
                strUserId = ds.Tables[0].Rows[0]["ASM_B21_130"].ToString();
                strDeptId = ds.Tables[0].Rows[0]["ASM_B21_180"].ToString();
                strAstId = strAstId.TrimEnd(',');
            }
            if (!string.IsNullOrEmpty(strAstId))
            {
                strSql = new System.Text.StringBuilder();
                strSql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001002', ");
                //需要对验收人进行条件更新
                if (!string.IsNullOrEmpty(strFunCodeTitle) && !strFunCodeTitle.Equals("0"))
                {
                    // A blank or "0" value leaves that column unchanged. ASM_B21_20 and ASM_B21_30
                    // are written unquoted, and the other fields are written as string literals.
                    strSql.Append(" ASM_A1_100=").Append(strFunCodeTitle).Append(",");
                }
                if (!string.IsNullOrEmpty(strFunCode) && !strFunCode.Equals("0"))
                {
                    strSql.Append(" ASM_A1_110=").Append(strFunCode).Append(",");
                }
                if (!string.IsNullOrEmpty(strUserId) && !strUserId.Equals("0"))
                {
                    strSql.Append(" ASM_A1_510='").Append(strUserId).Append("',");
                }
                if (!string.IsNullOrEmpty(strManner) && !strManner.Equals("0"))
                {
                    strSql.Append(" ASM_A1_260='").Append(strManner).Append("',");
                }
                if (!string.IsNullOrEmpty(strDeptId) && !strDeptId.Equals("0"))
                {
                    strSql.Append(" ASM_A1_580='").Append(strDeptId).Append("',");
                }
                if (!string.IsNullOrEmpty(strCheckPower) && !strCheckPower.Equals("0"))
                {
                    strSql.Append(" ASM_A1_160='").Append(strCheckPower).Append("' ,");
                }
                // Always appended last, so every optional fragment's trailing comma is followed by
                // an assignment and the SET list stays valid even when all optional fields are
                // skipped.
                strSql.Append(" ASM_A1_370='051000'");
                strSql.Append("  WHERE ASM_A1_10 IN (").Append(strAstId).Append(")");
                Utils.DataAccessor.ExecuteNonQuery(strSql.ToString());
            }

            //修改资产验收记录的审核状态
            List<string> sqls = new List<string>();
            System.Text.StringBuilder strUpdate = new System.Text.StringBuilder();
            // Runs even when no asset ids were found, so the record's status changes whether or
            // not any asset was updated.
            strUpdate.Append(" UPDATE ASM_B21 SET ASM_B21_80='121002' ");
            strUpdate.Append(" WHERE ASM_B21_70='").Append(FormatFlowId(workFlowId)).Append("' ");
            sqls.Add(strUpdate.ToString());
            strUpdate.Clear();
            // Sent through the list overload, which here carries a single statement.
            Callemex.Utils.DataAccessor.ExecuteNonQuery(sqls);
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
            // Same canonical form as the other handlers: "-5" stays "-5" and "12a" throws
            // FormatException. The result is also wrapped in quotes in the ASM_B21 update.
            return long.Parse(workFlowId, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture)
                .ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
   }
}
