/*
 * Workflow hook that acts only after a node. DoAfterNode finds the ASM_A1 assets linked through
 * ASM_R3 to the ASM_B3 rows whose ASM_B3_80 is the workflow id. It updates each asset's state
 * columns, then stamps those ASM_B3 rows with a status, the session user and the current time. The
 * other hooks do nothing, and every hook returns null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;
using System.Data;
using Callemex.Message;
using System.Web;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产借用的工作流状态变化时，相应改变资产的状态
    /// </summary>
    public class BorrowBizInterfaceB : BizInterface
    {
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// Nothing is updated, not even ASM_B3, when no asset is linked to workFlowId. Otherwise
        /// the session must hold a LoginUser under LogUserInfo, whose UserId goes into ASM_B3_210.
        /// Without an HTTP context or that entry the call throws.
        /// </summary>
        public XElement DoAfterNode(string workFlowId)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT ASM_A1_10,ASM_A1_130 FROM ASM_A1 WHERE ASM_A1_10 IN  ");
            sbSql.Append(" (SELECT ASM_R3_10 FROM ASM_R3 R ");
            sbSql.Append(" INNER JOIN ASM_B3 B ON R.ASM_R3_20=B.ASM_B3_10 where ASM_B3_80='" + workFlowId.Replace("'", "''") + "')");

            DataTable dt = DataAccessor.ExecuteDataSet(sbSql.ToString()).Tables[0];
            sbSql.Clear();
            if (dt != null && dt.Rows.Count > 0)
            {
                List<string> tmpSql = new List<string>();
                Callemex.Message.LoginUser lgUserObj = (Callemex.Message.LoginUser)HttpContext.Current.Session["LogUserInfo"];
                StringBuilder tmpSb = new StringBuilder();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Runs only while ASM_A1_130 is null or empty. It saves the current ASM_A1_120
                    // there before setting ASM_A1_120 to 001003 and ASM_A1_370 to 051000, so a
                    // repeated call keeps the saved value.
                    tmpSb.Append(" if exists (select asm_a1_130 from asm_a1 where asm_a1_10='" + dt.Rows[i]["ASM_A1_10"].ToString() + "' and (asm_a1_130 is null or asm_a1_130=''))");
                    tmpSb.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120, ASM_A1_120='001003',ASM_A1_370='051000' ");
                    tmpSb.Append(" WHERE ASM_A1_10 =" + dt.Rows[i]["ASM_A1_10"].ToString() + " ");
                    tmpSql.Add(tmpSb.ToString());
                    tmpSb.Clear();
                }//for

                tmpSb.Append(" UPDATE ASM_B3 SET ");
                tmpSb.Append(" ASM_B3_100='107002',ASM_B3_210=").Append(lgUserObj.UserId);
                tmpSb.Append(",ASM_B3_180='");
                tmpSb.Append(DateLib.GetSysCurDateTime(FormatType.second)).Append("'");
                tmpSb.Append(" WHERE ASM_B3_80='").Append(workFlowId.Replace("'", "''")).Append("'");
                tmpSql.Add(tmpSb.ToString());
                // Asset updates come first in the list, followed by the ASM_B3 update, and all go
                // to ExecuteNonQuery together.
                DataAccessor.ExecuteNonQuery(tmpSql);
            }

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
