/*
 * Updates a workflow's operation record with flag "1" and the department of the logged-in session
 * user.
 */
using Callemex.Message;
using Callemex.Asm;
using Callemex.Interface;
using System.Web;

namespace Callemex.Asm
{
   public class WorkflowInterfaceSQL : IWorkflowInterface 
   {
       #region IWorkflowInterface 成员

       public void UpdateFlowDeptByLoginUser(string workFlowId)
       {
         // Needs a current HTTP request whose session holds a LoginUser under "LogUserInfo";
         // otherwise reading DeptId throws.
         LoginUser _loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
          WorkFlowInterface Interface = new WorkFlowInterface();
          Interface.UpdateWorkFlowOperate(workFlowId, "1",_loginUser.DeptId);
       }

       #endregion
   }
}
