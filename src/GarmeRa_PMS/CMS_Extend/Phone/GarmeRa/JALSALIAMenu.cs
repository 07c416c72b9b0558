/*
 * Builds a mobile-portal workflow menu item whose title shows, in parentheses, how many workflow
 * tasks the session's member currently has in the Runed or Suspended status.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALSALIA.Common;
using System.Security.Policy;
using JALSALIA.Workflow;

namespace Phone
{
    //手机门户工作流菜单项，带参数
    public class WorkflowItem : IMenuItem
    {
        public WorkflowItem(string title, string icon, string redirect):base(title,icon,redirect)
        {
            SimpleMemberInfo sm = new SimpleMemberInfo(HttpContext.Current.Session["memid"].ToString());
            int pageSize = 10;
            int currentPage = 1;
            int totalItemsCount;
            // The status flags are combined so both states count; the offset is pageSize *
            // (currentPage - 1) = 0, the first page, and only totalItemsCount from the call is
            // used.
            IEnumerable<Task> Tasks = TaskBuilderFactory.Instance().Builder.GetTasks(sm, TaskStatusType.Runed | TaskStatusType.Suspended, null, null, null, null, null, pageSize * (currentPage - 1), pageSize, out totalItemsCount);
            // The count is appended only when positive, so a title like "审批" becomes "审批(3)",
            // while zero tasks leaves it unchanged.
            if (totalItemsCount > 0)
            {
                Title = Title + "(" + totalItemsCount + ")";
            }
        }
    }
}
