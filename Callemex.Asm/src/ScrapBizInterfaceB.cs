/*
 * Workflow hooks for document scrapping, of which only the after-node hook has any effect. It
 * updates the ASM_B5 document with a fixed status, the session user and the current time. It then
 * updates the assets linked to that document with a code chosen by the document's ASM_B5_170
 * value. Both statements are sent to DataAccessor together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Text;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;
using System.Web;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 单据报废
    /// </summary>
    public class ScrapBizInterfaceB : BizInterface
    {
         public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            long workFlowNo;
            // Re-formatting the parsed long keeps the id numeric before it goes into the SQL; for
            // example, " 0042" becomes "42", and "12a" returns null without touching the database.
            if (!long.TryParse(workFlowId, out workFlowNo))
            {
                return null;
            }
            workFlowId = workFlowNo.ToString();

            List<string> trans = new List<string>();

            // Needs an HTTP request whose session holds the logged-in user under this key; the
            // user id is appended unquoted.
            LoginUser curUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string curDate = DateLib.GetSysCurDateTime(FormatType.second);

            StringBuilder sql = new StringBuilder();
            sql.Append(" UPDATE ASM_B5 SET ASM_B5_130='109002',ASM_B5_220=")
                .Append(curUser.UserId);
            sql.Append(" ,ASM_B5_210='").Append(curDate).Append("'");
            sql.Append(" WHERE ASM_B5_60=").Append(workFlowId);
            trans.Add(sql.ToString());

            sql.Clear();

            // The update above is only queued, so this reads the stored ASM_B5_170 value, which
            // then picks the branch below.
            string result = DataAccessor.ExecuteScalar("SELECT ASM_B5_170 FROM ASM_B5 WHERE ASM_B5_60=" + workFlowId).ToString();

            // Both branches copy the value into ASM_A1_180 and set ASM_A1_370 alike; only
            // ASM_A1_120 differs, 001006 here versus 001005.
            if (result.Equals("004001"))
            {
                sql.Append(" UPDATE ASM_A1 SET ASM_A1_370='051000',ASM_A1_120='001006',ASM_A1_180='")
                .Append(result).Append("',ASM_A1_400='").Append(curDate).Append("' ");

                // Limits the update to assets linked through ASM_R5 to documents with this
                // workflow number.
                sql.Append(" WHERE ASM_A1_10 IN (SELECT ASM_A1_10 FROM ASM_B5 ");
                sql.Append(" INNER JOIN ASM_R5 ON ASM_B5_10=ASM_R5_20 ");
                sql.Append(" INNER JOIN ASM_A1 ON ASM_A1_10=ASM_R5_10 ");
                sql.Append(" WHERE ASM_B5_60=").Append(workFlowId).Append(") ");
                trans.Add(sql.ToString());

                sql.Clear();
            }
            else
            {

                sql.Append(" UPDATE ASM_A1 SET ASM_A1_120='001005',ASM_A1_370='051000', ");
                sql.Append(" ASM_A1_180='").Append(result.Replace("'", "''"))
                    .Append("',ASM_A1_400='").Append(curDate).Append("' ");

                sql.Append(" WHERE ASM_A1_10 IN (SELECT ASM_A1_10 FROM ASM_B5 ");
                sql.Append(" INNER JOIN ASM_R5 ON ASM_B5_10=ASM_R5_20 ");
                sql.Append(" INNER JOIN ASM_A1 ON ASM_A1_10=ASM_R5_10 ");
                sql.Append(" WHERE ASM_B5_60=").Append(workFlowId).Append(") ");
                trans.Add(sql.ToString());

                sql.Clear();

            }

            // Passes both statements in one call, with the document update first and the asset
            // update second.
            DataAccessor.ExecuteNonQuery(trans);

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
