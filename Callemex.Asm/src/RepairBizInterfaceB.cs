using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Callemex.Asm.Message;
using System.Web;
using Callemex.Message;
using Callemex.Utils;
using System.Data;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// Workflow hook for repair requests; only leaving a node has any effect, and the other hooks
    /// return null.
    /// </summary>
    public class RepairBizInterfaceB : BizInterface
    {
        /// <summary>
        /// 进入此节点之前执行业务办理的相关母页接口实现方法，参数为业务流程表（YW_Work）的行号
        /// 返回对应viewkey的业务办理页面的参数xml拼接串
        /// xml格式
        /// <?xml version="1.0" encoding="utf-8" ?>
        /// <parentpagepars childwindow="fa">
        ///  <ShowParentMessage>
        ///    <item key="gh" value="askid" />
        ///  </ShowParentMessage>
        ///  <doworkpars menuid="gh1" allbiztype="all">
        ///  </doworkpars>
        ///  <doworkwindownopars menuid="gh1" allbiztype="all">
        ///  <bizsupportpage>
        ///  </bizsupportpage>
        /// </doworkwindownopars>
        /// </parentpagepars>
        /// </summary>
        /// <param name="workFlowId">业务流程表（YW_Work）的行号</param>
        /// <returns>xml拼接串</returns>
        public XElement DoBeforeNode(string workFlowId)
        {
            return null;
        }
        /// <summary>
        /// 离开节点之后执行业务办理相关母页面关联的执行关联动作接口方法
        /// 返回对应viewkey的业务办理页面的参数xml拼接串
        /// xml格式
        /// <?xml version="1.0" encoding="utf-8" ?>
        /// <parentpagepars childwindow="fa">
        ///  <ShowParentMessage>
        ///    <item key="gh" value="askid" />
        ///  </ShowParentMessage>
        ///  <doworkpars menuid="gh1" allbiztype="all">
        ///  </doworkpars>
        ///  <doworkwindownopars menuid="gh1" allbiztype="all">
        ///  <bizsupportpage>
        ///  </bizsupportpage>
        /// </doworkwindownopars>
        /// </parentpagepars>
        /// </summary>
        /// <param name="workFlowId">业务流程表（YW_Work）的行号</param>
        /// <returns>xml拼接串</returns>
         public XElement DoAfterNode(string workFlowId)
        {
            //业务流程行号
            long flowId = long.Parse(workFlowId);
            //操作人
            LoginUser user = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            //当前办理日期
            string dateTime = DateLib.GetSysCurDateTime(FormatType.second);

            //sql 语句集合
            List<string> list = new List<string>();

            //资产状态=资产移动
            StringBuilder strSql = new StringBuilder();
            // Loads the assets linked through ASM_R11 to the repair request whose flow row is
            // flowId.
            strSql.Append("SELECT ASM_A1_10,ASM_A1_130 FROM ASM_A1 WHERE ASM_A1_10 IN  ");
            strSql.Append(" (SELECT ASM_R11_10 FROM ASM_R11 R ");
            strSql.Append(" INNER JOIN ASM_B11 B ON R.ASM_R11_20=B.ASM_B11_10 where ASM_B11_120=" + flowId + ")");
            DataTable table = DataAccessor.ExecuteDataSet(strSql.ToString()).Tables[0];
            strSql.Clear();
            if (table != null && table.Rows.Count > 0)
            {
                for(int i=0;i<table.Rows.Count;i++){
                //资产当前状态
                string srcState = table.Rows[i]["ASM_A1_130"].ToString();
                //资产原始状态
                if (string.IsNullOrEmpty(srcState)) { 
                       StringBuilder strUp = new StringBuilder();
                       // The current status is moved into ASM_A1_130 before ASM_A1_120 is
                       // overwritten, keeping the old value. The WHERE covers all of the request's
                       // assets, so it is queued only once, for the first qualifying row.
                       strUp.Append(" UPDATE ASM_A1 SET ASM_A1_130=ASM_A1_120,ASM_A1_120='001004', ASM_A1_370='051001' ");
                       strUp.Append(" WHERE ASM_A1_10 IN (select ASM_R11_10 from  ASM_R11 where ASM_R11_20=(  ");
                       strUp.Append(" select ASM_B11_10 FROM ASM_B11 WHERE ASM_B11_120='" + flowId + "' )  )");
                       list.Add(strUp.ToString());
                       break;
                }
              }
            }

            //更新业务流程表中当前办理时间以及业务办理状态
                strSql = new StringBuilder();
                strSql.Append(" UPDATE ASM_B11 SET ASM_B11_150='");
                strSql.Append("089004").Append("'");
                // user comes from the session without a null check; an expired session throws
                // here, before anything is written.
                strSql.Append(",ASM_B11_270=").Append(user.UserId);
                // dateTime uses the HHMMSS format, so the stored handling time depends on what
                // that format produces.
                strSql.Append(",ASM_B11_320='").Append(dateTime).Append("'");
                strSql.Append(" WHERE ASM_B11_120=").Append(flowId);
                list.Add(strSql.ToString());

           
           // Status updates and the request update go in one list call, and the request update is
           // always last.
           DataAccessor.ExecuteNonQuery(list);

             return null;
        }

        /// <summary>
        /// 撤销办理进入此节点执行相关母页接口实现方法，参数为业务流程表（YW_Work）的行号
        /// 返回对应viewkey的业务办理页面的参数xml拼接串
        /// xml格式
        /// <?xml version="1.0" encoding="utf-8" ?>
        /// <parentpagepars childwindow="fa">
        ///  <ShowParentMessage>
        ///    <item key="gh" value="askid" />
        ///  </ShowParentMessage>
        ///  <doworkpars menuid="gh1" allbiztype="all">
        ///  </doworkpars>
        ///  <doworkwindownopars menuid="gh1" allbiztype="all">
        ///  <bizsupportpage>
        ///  </bizsupportpage>
        /// </doworkwindownopars>
        /// </parentpagepars>
        /// </summary>
         /// <param name="workFlowId">业务流程表（YW_Work）的行号</param>
        /// <returns>xml拼接串</returns>
        public XElement UndoNode(string workFlowId)
         {
             return null;
         }

        /// <summary>
         /// 进入到结束节点如果发现业务办理流程有问题调用的执行相关动作方法，参数为业务流程表（YW_Work）的行号
         /// 返回对应viewkey的业务办理页面的参数xml拼接串
         /// xml格式
        /// <?xml version="1.0" encoding="utf-8" ?>
        /// <parentpagepars childwindow="fa">
        ///  <ShowParentMessage>
        ///    <item key="gh" value="askid" />
        ///  </ShowParentMessage>
        ///  <doworkpars menuid="gh1" allbiztype="all">
        ///  </doworkpars>
        ///  <doworkwindownopars menuid="gh1" allbiztype="all">
        ///  <bizsupportpage>
        ///  </bizsupportpage>
        /// </doworkwindownopars>
        /// </parentpagepars>
        /// </summary>
         /// <param name="workFlowId">业务流程表（YW_Work）的行号</param>
         /// <returns>xml拼接串</returns>
        public XElement DoException(string workFlowId)
         {
             return null;
         }

    }
}
