/*
 * Queues a deadline reminder text message for a workflow task, and removes a queued message by
 * code. SendSms sends to the receiving user's phone number and asks for delivery two hours before
 * the task is due.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALSALIA.Workflow;
using JALSALIA.Common.HierarchyModel;

namespace JALSALIA.Extensions.Workflow
{
    public static class RemindSms
    {
        //添加短信发送任务
        public static void SendSms(RuntimeEventArgs e, HandcraftTask task)
        {
            // A null task queues nothing.
            if (task == null)
                return ;

            //提前2小时提醒用户
            DateTime timeToSend = task.NeedCompleteTime.AddHours(-2);
            // If the task is due within two hours or is already overdue, the message goes out now;
            // e.g. due 15:00, now 14:00 gives 13:00, which becomes 14:00.
            if (timeToSend < DateTime.Now)
            {
                timeToSend = DateTime.Now;
            }

            StringBuilder sbContent = new StringBuilder();
            // The text reads: the flow instance name, then "will expire at", the due time as
            // yyyy-MM-dd HH:mm, then "please handle it soon".
            sbContent.Append(task.FlowInstance.Name).Append("将于").Append(task.NeedCompleteTime.ToString("yyyy-MM-dd HH:mm")).Append("到期，请尽快处理。");

            string telno = Applications.SMS.Helper.GetTelByMemID(task.ReceiveUser.Id);

            Applications.SMS.Send.Append(task.SendUser.Id, task.ReceiveUser.Id, telno, sbContent.ToString(), timeToSend,task.Id.ToString());
            
        }

        public static void RemoveSms(string code)        
        {
            Applications.SMS.Send.Remove(code);
        }
    }
}
