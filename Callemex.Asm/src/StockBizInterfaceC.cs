/*
 * After a workflow node completes, finds the ASM_B8 record linked to the workflow, stamps it with
 * today's date, the session user and a fixed status code, and updates every ASM_A1 asset listed
 * for it in ASM_C4. When rows change, it writes an operation log that names the record's batch.
 * The other hooks do no work, and every hook returns null.
 */
using System.Collections.Generic;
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

namespace Callemex.Asm
{
    /// <summary>
    /// 资产盘点自定义接口
    /// </summary>
    public class StockBizInterfaceC : BizInterface
    {
        /// <summary>
        /// 执行前节点
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        /// <summary>
        /// 执行后事件 
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
        public XElement DoAfterNode(string workFlowId)
        {
            long nWorkFlowId;
            // A non-numeric workflow ID skips all work. The parsed value is the one embedded in
            // the queries below.
            if (!long.TryParse(workFlowId, out nWorkFlowId))
            {
                return null;
            }
            try
            {
                StringBuilder strSql = new StringBuilder();
                List<string> sqlStringList = new List<string>();
                IDataReader myReader = DataAccessor.ExecuteReader(" SELECT ASM_B8_10,ASM_B8_30 FROM ASM_B8 WHERE ASM_B8_150= " + nWorkFlowId);
                string strStockID = string.Empty;
                string strBatch = string.Empty;
                if (null != myReader)
                {
                    // If several ASM_B8 rows match, the ID and batch from the last row read are
                    // used. The reader is closed here before the update statements run.
                    while (myReader.Read())
                    {
                        strStockID = myReader["ASM_B8_10"].ToString();
                        strBatch = myReader["ASM_B8_30"].ToString();
                    }
                    myReader.Close();
                    myReader.Dispose();
                }
                // The session must hold a LoginUser under "LogUserInfo". Its UserId is written to
                // ASM_B8_80 without quotes.
                LoginUser msLoginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
                string zxr =msLoginUser.UserId;
                string zxsj = DateLib.GetSysCurDateTime(FormatType.date);
                // Sets the execution date, the executing user and status 148004 on the ASM_B8 row
                // tied to this workflow.
                strSql.Append(" UPDATE ASM_B8 SET ASM_B8_70='" + zxsj + "',ASM_B8_80=" +zxr+ ",");
                strSql.Append(" ASM_B8_140='148004' WHERE ASM_B8_150='" + nWorkFlowId + "'");
                sqlStringList.Add(strSql.ToString());
                strSql.Clear();
                // Each matching asset gets code 051000 and the same date, and ASM_A1_800 goes up
                // by one on every run; a value of 2 becomes 3.
                strSql.Append(" UPDATE ASM_A1 SET ASM_A1_330='051000',ASM_A1_800=ASM_A1_800+1,ASM_A1_440= '" + zxsj + "' ");
                strSql.Append(" WHERE ASM_a1_10 IN ");
                // The assets are those whose ASM_A1_10 appears as ASM_C4_20 in the ASM_C4 rows of
                // the stock record read above.
                strSql.Append(" (SELECT ASM_C4_20 FROM ASM_C4 WHERE ASM_C4_10=" + strStockID + ") ");
                sqlStringList.Add(strSql.ToString());
                strSql.Clear();
                // Both updates go to DataAccessor.ExecuteNonQuery as one list. A log entry is
                // written only when the reported count is positive.
                int eff = DataAccessor.ExecuteNonQuery(sqlStringList);
                if (eff > 0)
                {
                    List<MsLog> logList = new List<MsLog>();
                    MsLog logModel = new MsLog();
                    logModel.logOperaType = "907001";
                    logModel.functionCode = "908001";
                    logModel.logDesc = "盘点完成解冻资产，被解冻的盘点批次为：" + strBatch;
                    logModel.detail = "解冻资产";
                    logList.Add(logModel);
                    SysLogInterface logOper = new SysLogInterface();
                    if (null != logList && logList.Count > 0)
                    {
                        logOper.AddOperateLog(logList);
                    }
                    logOper = null;
                    logList = null;
                    logModel = null;
                }
                strSql = null;
                sqlStringList = null;
            }
            catch
            {
                // Any failure is rethrown unchanged, so the workflow engine sees the original
                // exception.
                throw;
            }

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
