#region 文件信息
//*********************************************************
// 文件名　　：AssetBizInterA.cs
// 文件功能描述　：资产订购申请单(组织级固定资产申请) 需求部门节点A的业务接口实现类
//*********************************************************
#endregion
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Interface;
using Callemex.Utils;

namespace Callemex.Asm
{
    /// <summary>
    /// Workflow hook that acts only after the node; the before, undo and exception hooks return
    /// null.
    /// </summary>
    public class AssetBizInterA : BizInterface
    {
        public System.Xml.Linq.XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }

        public System.Xml.Linq.XElement DoAfterNode(string workFlowId)
        {
            StringBuilder strSql = new StringBuilder();
            // Sets ASM_A3_100 to the fixed code '132003' on every ASM_A3 row whose ASM_A3_90
            // equals the workflow id. The id is quoted as text with any single quote doubled, and
            // a null id becomes an empty string.
            strSql.Append(" UPDATE ASM_A3 SET ASM_A3_100 = '132003' WHERE ASM_A3_90='").Append((workFlowId ?? string.Empty).Replace("'", "''")).Append("'");
            DataAccessor.ExecuteNonQuery(strSql.ToString());         

            // Null is returned even when no row matched.
            return null;
        }

        /// <summary>
        /// 撤销当前节点
        /// </summary>
        /// <param name="workFlowId"></param>
        /// <returns></returns>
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
