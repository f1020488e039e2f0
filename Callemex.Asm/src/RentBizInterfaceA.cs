/*
 * Workflow hook class whose only working hook is DoAfterNode. It finds every asset linked through
 * ASM_R15 to the ASM_B15 record whose ASM_B15_60 equals the workflow id, and writes a fixed status
 * code into those assets' ASM_A1_120. DoBeforeNode, UndoNode and DoException return null and have
 * no side effects.
 */
using System.Data;
using System.Reflection;          // 操作程序集的命名空间
using System.Xml.Linq;
using System.Text;
using System.Web.SessionState;
using System;

namespace Callemex.Asm
{
    public class RentBizInterfaceA : Callemex.Interface.BizInterface
    {
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public XElement DoAfterNode(string workFlowId)
        {
            // 工作流单号，对应前面  创建工作流实例StartWorkFlow 的返回值 

            // 根据出借记录，查询关联的资产信息
            string assetIds = string.Empty;
            StringBuilder sbsqlQuerayRentAst = new StringBuilder();
            sbsqlQuerayRentAst.Append(" SELECT r.ASM_R15_10");
            sbsqlQuerayRentAst.Append(" FROM ASM_B15 INNER JOIN ASM_R15 r on ASM_B15_10=r.ASM_R15_20 ");
            // Single quotes in the id are doubled so the value stays inside the SQL literal; a
            // null id becomes "" and then matches only rows whose ASM_B15_60 is empty.
            sbsqlQuerayRentAst.Append(" WHERE ASM_B15_60='").Append((workFlowId ?? string.Empty).Replace("'", "''")).Append("'");

            DataSet rsAsts = Callemex.Utils.DataAccessor.ExecuteDataSet(sbsqlQuerayRentAst.ToString());
            if (rsAsts != null && rsAsts.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < rsAsts.Tables[0].Rows.Count; i++)
                {
                    // Each id is followed by a comma, e.g. rows 3, 8 and 12 build "3,8,12,", which
                    // the trim below turns into "3,8,12".
                    assetIds = assetIds + rsAsts.Tables[0].Rows[i]["ASM_R15_10"].ToString() + ",";
                }

                assetIds = assetIds.TrimEnd(',');
            }

            // 根据资产ID更新状态  为出借中
            if (!string.IsNullOrEmpty(assetIds))
            {
                sbsqlQuerayRentAst = new StringBuilder();
                sbsqlQuerayRentAst.Append(" UPDATE ASM_A1 SET ASM_A1_120='").Append("001007").Append("'");
                // The ids go unquoted inside IN (...), so ASM_R15_10 values must be plain numbers;
                // with no linked assets this update is skipped entirely.
                sbsqlQuerayRentAst.Append(" WHERE ASM_A1_10 IN (").Append(assetIds).Append(")");

                Callemex.Utils.DataAccessor.ExecuteNonQuery(sbsqlQuerayRentAst.ToString());
            }


            // Returns null whether or not any asset was updated; the update's result is not read.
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
