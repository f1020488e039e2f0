/*
 * Runs the workflow hooks for the ASM_B2 rows whose ASM_B2_70 equals the workflow id. The
 * before-node hook gathers those rows' ASM_B2_30 values and passes them to
 * WorkFlowInterface.UpdateWorkFlowOperate. The after-node hook reads the same rows joined to
 * ASM_R2 and updates the linked ASM_A1 rows from the first row's fields. It then stamps the ASM_B2
 * rows with a fixed status, the session user and the current time. Undo and exception hooks do
 * nothing, and string values from the data are escaped through SqlText.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Xml.Linq;
using Callemex.Interface;
using System.Text;
using Callemex.Utils;
using Callemex.Message;
using System.Collections.Generic;

namespace Callemex.Asm
{
    public class ApplyBizInterLast : Callemex.Interface.BizInterface
    {
        /// <summary>
        /// Joins the ASM_B2_30 values into one comma list, so rows holding 12 and 15 give "12,15",
        /// and passes it with "0" as the second argument; the return is always null.
        /// </summary>
        public XElement DoBeforeNode(string workFlowId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ASM_B2_30 AS USERID ");
            sb.Append(" FROM ASM_B2  ");
            sb.Append(" WHERE ASM_B2_70='").Append(SqlText(workFlowId)).Append("'");
            DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());

            // Only the first table is read; no matching rows means no workflow call.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string userId = string.Empty;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    userId = userId + dr["USERID"].ToString()+",";
                }

                // Drops the comma left by the last append; if every value was empty, ",," trims to
                // "" and the check below skips the call.
                userId = userId.TrimEnd(',');

                if (!string.IsNullOrEmpty(userId))
                {
                    WorkFlowInterface workFlowInterface = new WorkFlowInterface();

                    workFlowInterface.UpdateWorkFlowOperate(workFlowId, "0",  userId);
                }
            }

            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            string biddingIds = string.Empty;
            string userId = string.Empty;
            string depId = string.Empty;
            
            string cmpId_240 = string.Empty;
            string buyType_250 = string.Empty;
            string vurCont_270 = string.Empty;
            string roomType_260 = string.Empty;

            // The session entry must hold a LoginUser, because its UserId is written into ASM_B2
            // at the end of this method.
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string curDate = DateLib.GetSysCurDateTime(FormatType.second);

            StringBuilder strBud = new StringBuilder();
            strBud.Append(" SELECT ASM_R2_10,ASM_B2_20,ASM_B2_30,ASM_B2_130,ASM_B2_140,ASM_B2_150,ASM_B2_230 ");
            strBud.Append(" FROM ASM_B2 INNER JOIN ASM_R2 on ASM_B2_10=ASM_R2_20 ");
            strBud.Append(" WHERE ASM_B2_70='").Append(SqlText(workFlowId)).Append("'");
            DataSet dsBud = DataAccessor.ExecuteDataSet(strBud.ToString());

            if (dsBud != null && dsBud.Tables[0].Rows.Count > 0)
            {
                // Builds the quoted IN list, so ASM_R2_10 values 7 and 9 become "'7','9'" once the
                // trailing comma is trimmed.
                for (int i = 0; i < dsBud.Tables[0].Rows.Count; i++)
                {
                    biddingIds = biddingIds + "'" + SqlText(dsBud.Tables[0].Rows[i]["ASM_R2_10"].ToString()) + "',";
                }

                // The copied fields come from the first row only; later rows add just their
                // ASM_R2_10 to the list.
                userId = dsBud.Tables[0].Rows[0]["ASM_B2_20"].ToString();
                depId = dsBud.Tables[0].Rows[0]["ASM_B2_30"].ToString();

                cmpId_240 = dsBud.Tables[0].Rows[0]["ASM_B2_140"].ToString();
                buyType_250 = dsBud.Tables[0].Rows[0]["ASM_B2_230"].ToString();

                vurCont_270 = dsBud.Tables[0].Rows[0]["ASM_B2_150"].ToString();
                roomType_260 = dsBud.Tables[0].Rows[0]["ASM_B2_130"].ToString();
                
                biddingIds = biddingIds.TrimEnd(',');
            }

            // With no joined rows ASM_A1 is left alone, but the ASM_B2 update below still runs.
            if (!string.IsNullOrEmpty(biddingIds))
            {
                strBud = new StringBuilder();
                strBud.Append(" UPDATE ASM_A1 SET ASM_A1_120='001002',");
                // Each optional column is set only when its value is neither empty nor "0", and
                // each ends with a comma; the fixed ASM_A1_370 assignment always comes last, so
                // the SET list stays well formed.
                if (!string.IsNullOrEmpty(userId) && !userId.Equals("0"))
                {
                    strBud.Append("  ASM_A1_100='").Append(SqlText(userId)).Append("',");
                }
                if (!string.IsNullOrEmpty(depId) && !depId.Equals("0"))
                {
                    strBud.Append(" ASM_A1_110='").Append(SqlText(depId)).Append("',");
                }

                if (!string.IsNullOrEmpty(roomType_260) && !roomType_260.Equals("0"))
                {
                    strBud.Append(" ASM_A1_510='").Append(SqlText(roomType_260)).Append("',");
                }

                if (!string.IsNullOrEmpty(cmpId_240) && !cmpId_240.Equals("0"))
                {
                    strBud.Append(" ASM_A1_260='").Append(SqlText(cmpId_240)).Append("',");
                }

                if (!string.IsNullOrEmpty(buyType_250) && !buyType_250.Equals("0"))
                {
                    strBud.Append(" ASM_A1_580='").Append(SqlText(buyType_250)).Append("',");
                }


                if (!string.IsNullOrEmpty(vurCont_270) && !vurCont_270.Equals("0"))
                {
                    strBud.Append(" ASM_A1_160='").Append(SqlText(vurCont_270)).Append("' ,");
                }

                strBud.Append(" ASM_A1_370='051000'  WHERE ASM_A1_10 IN (").Append(biddingIds).Append(")");

                DataAccessor.ExecuteNonQuery(strBud.ToString());
            }
            
            

            // The single ASM_B2 statement is run through the list overload of ExecuteNonQuery.
            List<string> strSql = new List<string>();

            StringBuilder strB = new StringBuilder();
            strB.Append(" UPDATE ASM_B2 SET ASM_B2_80='104002',ASM_B2_250=").Append(user.UserId);
            strB.Append(" ,ASM_B2_260='").Append(curDate).Append("'");
            strB.Append(" WHERE ASM_B2_70='").Append(SqlText(workFlowId)).Append("' ");
            strSql.Add(strB.ToString());
            strB.Clear();

            DataAccessor.ExecuteNonQuery(strSql);

            return null;
        }

        /// <summary>
        /// No undo work is done; returns null.
        /// </summary>
        public XElement UndoNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// Exceptions are not handled here; returns null.
        /// </summary>
        public XElement DoException(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, turning "a'b" into
        /// "a''b"; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            return value.Replace("'", "''");
        }
    }
}
