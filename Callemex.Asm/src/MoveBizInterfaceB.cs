/*
 * Workflow hooks for a document row in ASM_B4, each keyed by the workflow id stored in ASM_B4_80.
 * On entering the node, the ASM_B4_20 value from the first matching row is passed to the workflow
 * operator update. On finishing, the linked assets found through ASM_R4 are updated in ASM_A1 from
 * the document's header values, and the document is then stamped with code 106002, the session
 * user and the current date. UndoNode writes 106001 back, and DoException does nothing. All SQL is
 * built as text, so string values go through SqlText and unquoted values through IsNumber.
 */
using System;
using System.Xml.Linq;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;
using Callemex.Interface;
using Callemex.Utils;
using Callemex.Message;

namespace Callemex.Asm
{
    /// <summary>
    /// 部门转移B
    /// </summary>
    public class MoveBizInterfaceB:BizInterface
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断是否为整数ID
        /// </summary>
        private static bool IsNumber(string value)
        {
            long n;
            // Parsed with invariant culture and integer style, so "42" and " -7 " pass, while
            // "4.2", "1,000", empty and null fail; values that pass are appended to SQL without
            // quotes.
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n);
        }

        /// <summary>
        /// 进入流程节点的方法，部门经理接收工作流时执行
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement DoBeforeNode(string workFlowId)
        {
            //更新待审核表
            StringBuilder SQLStr = new StringBuilder();
            SQLStr.Append(" SELECT ASM_B4_20 AS DEPTID FROM ASM_B4 ");
            SQLStr.Append(" WHERE ASM_B4_80='").Append(SqlText(workFlowId)).Append("'");
            DataSet ds = DataAccessor.ExecuteDataSet(SQLStr.ToString());
            // Only the first row is used; when no document matches, the workflow is left
            // unchanged.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                new WorkFlowInterface().UpdateWorkFlowOperate(workFlowId, "1", ds.Tables[0].Rows[0]["DEPTID"].ToString());
            }
            return null;
        }

        /// <summary>
        /// 处理完成，结束该节点时执行
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement DoAfterNode(string workFlowId)
        {
            string assetids = string.Empty;
            string usedeptId = string.Empty;
            string usecatId = string.Empty;
            string useemp = string.Empty;
            string base1 = string.Empty;
            string place = string.Empty;

            // This needs a live HttpContext with a session holding LogUserInfo; the user is first
            // dereferenced in the final ASM_B4 update, after the asset update has already run.
            LoginUser userInfo = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            //更新关联的资产信息
            StringBuilder SQLStr = new StringBuilder();
            SQLStr.Append(" SELECT ASM_R4_10,ASM_B4_20,ASM_B4_30,ASM_B4_40,ASM_B4_50,ASM_B4_130 ");
            SQLStr.Append(" FROM ASM_B4 INNER JOIN ASM_R4 on ASM_B4_10=ASM_R4_20 ");
            SQLStr.Append(" WHERE ASM_B4_80='").Append(SqlText(workFlowId)).Append("'");
            DataSet DS = DataAccessor.ExecuteDataSet(SQLStr.ToString());
            if (DS != null && DS.Tables[0].Rows.Count > 0)
            {
                // The join yields one row per linked asset, and non-numeric ids are skipped, so
                // ids 12, x and 15 give "12,15" once the trailing comma is trimmed.
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string astId = DS.Tables[0].Rows[i]["ASM_R4_10"].ToString();
                    if (IsNumber(astId))
                    {
                        assetids += astId + ",";
                    }
                }
                // Header columns come from ASM_B4 and are read from the first joined row only.
                usedeptId = DS.Tables[0].Rows[0]["ASM_B4_20"].ToString();
                usecatId = DS.Tables[0].Rows[0]["ASM_B4_30"].ToString();
                useemp = DS.Tables[0].Rows[0]["ASM_B4_40"].ToString();
                base1 = DS.Tables[0].Rows[0]["ASM_B4_50"].ToString();
                place = DS.Tables[0].Rows[0]["ASM_B4_130"].ToString();
                assetids = assetids.TrimEnd(',');
            }
            
            //更新关联资产的相关信息
            if (!string.IsNullOrEmpty(assetids))
            {
                SQLStr = new StringBuilder();

                // The 051000 code is always written; each further column is added only when its
                // header value is non-empty and not "0".
                SQLStr.Append(" UPDATE ASM_A1 SET ASM_A1_370='051000' ");
                // Numeric columns must also pass IsNumber because they are written unquoted; a
                // header value of 0 leaves ASM_A1_100 unchanged.
                if (!string.IsNullOrEmpty(usedeptId) && !usedeptId.Equals("0") && IsNumber(usedeptId))
                {
                    SQLStr.Append(" ,ASM_A1_100=").Append(usedeptId);
                }
                if (!string.IsNullOrEmpty(usecatId) && !usecatId.Equals("0") && IsNumber(usecatId))
                {
                    SQLStr.Append(" ,ASM_A1_110=").Append(usecatId);
                }
                if (!string.IsNullOrEmpty(useemp) && !useemp.Equals("0") && IsNumber(useemp))
                {
                    SQLStr.Append(",ASM_A1_260=").Append(useemp);
                }
                // Place is written as quoted text through SqlText, so it need not be numeric.
                if (!string.IsNullOrEmpty(place) && !place.Equals("0"))
                {
                    SQLStr.Append(",ASM_A1_580='").Append(SqlText(place)).Append("'");
                }
                if (!string.IsNullOrEmpty(base1) && !base1.Equals("0") && IsNumber(base1))
                {
                    SQLStr.Append(",ASM_A1_160=").Append(base1);
                }

                // assetids holds only values that passed IsNumber, joined by commas.
                SQLStr.Append(" WHERE ASM_A1_10 IN (").Append(assetids).Append(")");
                DataAccessor.ExecuteNonQuery(SQLStr.ToString());
            }
            //更新单据审核人信息
            List<string> sqlList = new List<string>();
            StringBuilder strSQL = new StringBuilder();

            // This runs whether or not any asset was updated, and it records the current session
            // user.
            strSQL.Append(" UPDATE ASM_B4 SET ASM_B4_100='106002', ");
            strSQL.Append(" ASM_B4_200=").Append(userInfo.UserId).Append(",");
            strSQL.Append(" ASM_B4_250='").Append(DateLib.GetSysCurDateTime(FormatType.date)).Append("'");
            strSQL.Append(" WHERE ASM_B4_80='").Append(SqlText(workFlowId)).Append("' ");
            sqlList.Add(strSQL.ToString());
            strSQL.Clear();

            DataAccessor.ExecuteNonQuery(sqlList);

            return null;
        }

        /// <summary>
        /// 撤办流程时执行，业务单据恢复到待审核状态
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement UndoNode(string workFlowId)
        {
            // Only the status column is reset; the asset changes and the user id and date written
            // by DoAfterNode are left in place.
            string sqlStr = "UPDATE ASM_B4 SET ASM_B4_100='106001' WHERE ASM_B4_80='" + SqlText(workFlowId) + "'";
            DataAccessor.ExecuteNonQuery(sqlStr);
            return null;
        }

        /// <summary>
        /// 其它处理的方法，由业务接口自己实现
        /// </summary>
        /// <param name="workFlowId">工作流ID</param>
        /// <returns></returns>
        public XElement DoException(string workFlowId)
        {
            // Returns null without touching any data.
            return null;
        }
    }
}
