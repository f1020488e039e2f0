/*
 * Workflow callbacks for disposal bills that all return null. Only UndoNode does any work: it sets
 * the ASM_B5 status column to a fixed code on the rows whose ASM_B5_60 equals the workflow id.
 */
using System.Linq;
using System.Text;
using Callemex.Interface;
using System.Xml.Linq;
using System.Xml.XPath;
using Callemex.Message;
using System.Data.Common;
using Callemex.Utils;
using System.Text.RegularExpressions;

namespace Callemex.Asm
{
    /// <summary>
    /// 软件许可证处置信息实现
    /// </summary>
    public class ScrapBizInterfaceA : BizInterface
    {
        public XElement DoBeforeNode(string workFlowId) { return null; }
        public XElement DoAfterNode(string workFlowId) { return null; }
        public XElement UndoNode(string workFlowId)
        {
            try
            {
                // A non-numeric id skips the update, and any error from the update is swallowed,
                // so the caller gets null either way.
                if (workFlowId == null || !Regex.IsMatch(workFlowId, @"^\d+$"))
                    return null;
                StringBuilder sb = new StringBuilder();
                sb.Append(" UPDATE ASM_B5 SET ASM_B5_130='109001'  ");
                sb.Append(" WHERE ASM_B5_60=").Append(workFlowId);
                var d = DataAccessor.ExecuteNonQuery(sb.ToString());
            }
            catch { }
            return null;
        }
        public XElement DoException(string workFlowId) { return null; }
    }
}
