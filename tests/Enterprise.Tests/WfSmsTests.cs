/*
 * Runs an approval flow whose tasks are handled by text message. A two-step flow is built with
 * WorkflowTests.NewFlow, its approval step gets submit events and archiving, and a business table
 * is registered as the master dataset. The first task's Submited handler sends each following task
 * by SMS and queues a reminder. RunJob then sends due messages with no HttpContext, ReplyTo posts
 * the handler's answer to the gateway's test endpoint, and a second RunJob turns that answer into
 * a task submission. Menu reads the phone portal's pending-task title for a member, and Scalar and
 * Person write straight to the database.
 */
using System;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Linq;
using Applications.SMS;
using JALSALIA.Common;
using JALSALIA.Extensions.Workflow;
using JALSALIA.Workflow;
using Xunit;

namespace Enterprise.Tests
{
    // 短信审批: 任务以短信发给承办人, 承办人的回复经短信作业提交任务; 到期提醒; 手机菜单的待办数
    [Collection("Database")]
    public class WfSmsTests
    {
        /// <summary>
        /// The shared fixture supplies the connection string and the base addresses of the SMS
        /// gateway and task service test endpoints.
        /// </summary>
        private readonly Database db;

        public WfSmsTests(Database db)
        {
            this.db = db;
        }

        private string Scalar(string sql, params object[] args)
        {
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                // Each argument binds to @p0, @p1 and so on in order. Convert.ToString turns a
                // null or DBNull result into "", which is what the tests compare against for unset
                // columns.
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                con.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        private Guid Person(string name, string mobile)
        {
            Guid id = Guid.NewGuid();
            // The App_Member_User row carries the mobile number under MoveTel. Messages for the
            // member's tasks go to that number, and ReplyTo looks them up by it.
            Scalar("insert into Basic_Members(ID,ParentID,Type,Name,OrderID) values(@p0,'a0000000-0000-0000-0000-000000000001','Personnel',@p1,1);" +
                "insert into App_Member_User(ID,MoveTel,Tel) values(@p0,@p2,'')", id, name, mobile);
            return id;
        }

        // 短信作业 (如调度时: 没有 HttpContext) 发出到时的短信, 接收回复
        private static void RunJob()
        {
            // Clearing the context first means the job cannot read a session left behind by an
            // earlier sign-in.
            HttpContext.Current = null;
            new Applications.SMS.Job().Execute(new Basic_JobSchedulers.JobExecutionContext());
        }

        // 网关发给这个号码的最后一条短信, 承办人回复它
        private XElement ReplyTo(string mobile, string message)
        {
            // The gateway's record of sent messages is parsed, and the last one sent to this phone
            // is taken. Its addserial is posted back with the reply, tying the reply to that
            // message.
            XElement sms = XElement.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(db.SmsGateway + "test/sent")).Elements().Last(s => s.Attribute("phone").Value == mobile);
            new WebClient().UploadValues(db.SmsGateway + "test/mo", new NameValueCollection { { "phone", mobile }, { "message", message }, { "addserial", sms.Attribute("addserial").Value } });
            return sms;
        }

        // 手机门户的工作流菜单项: 以此成员登录时的标题
        private static string Menu(Guid member)
        {
            WorkflowTests.SignIn();
            try
            {
                // SignIn fills memid from the app settings, so it is overwritten here to make the
                // title count this member's tasks. The finally block clears the context even if
                // the menu item throws.
                HttpContext.Current.Session["memid"] = member.ToString();
                return new Phone.WorkflowItem("待办", "flow.png", "/Phone/Workflow.aspx").Title;
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void ATaskSentBySmsIsSubmittedByTheReplyAndTheFlowCompletesByTheNextOne()
        {
            Guid a = Person("吴一", "13900000001"), b = Person("郑二", "13900000002");
            // NewFlow builds 发起 and then one step for each handler list, so b starts the flow, a
            // approves, and b handles the last step. ElementAt(1) is a's step.
            Flow flow = WorkflowTests.NewFlow("请假", new[] { a }, new[] { b });
            HandcraftStep approve = (HandcraftStep)flow.Steps.ElementAt(1);
            approve.OnSubmitBeforeEvent = "OnSubmitBefore";
            approve.OnSubmitAfterEvent = "OnSubmitAfter";
            // The two event names come back as the form paths posted to the task service (checked
            // below), and NeedChoose adds the archive post.
            approve.Archive = ArchiveType.NeedChoose;
            flow.Update();
            // 流程的业务表 (主数据集), 记录以实例标识为主键
            Scalar("create table wf_leave (id uniqueidentifier primary key, days int, flow_completed int, flow_completedatetime datetime)");
            flow.InstallWfDataSet(new[] { new XElement("dataset", new XAttribute("connection", "JALSALIAApplicationConnectionString(OleDb)"),
                new XAttribute("dataset", "wf_leave"), new XAttribute("ismaster", "1"), new XAttribute("primarykey", "id")) });
            FlowInstance instance = flow.CreateInstance(Guid.NewGuid());
            // The business row uses the instance id as its key, so completing the flow can find
            // and mark it.
            Scalar("insert into wf_leave(id,days) values(@p0,3)", instance.Id);
            HandcraftTask first = (HandcraftTask)instance.CreateTask(flow.FirstStep);
            instance.FirstTask = first;

            // 办理页的做法: 提交后, 后续任务以短信发给承办人, 并在到期前提醒
            first.Submited += (s, e) =>
            {
                foreach (HandcraftTask next in e.Context.CurrentTask.Nexts.Select(p => p.Next).OfType<HandcraftTask>())
                {
                    new WfSms().SendSms(e, next);
                    RemindSms.SendSms(e, next);
                }
            };
            // b submits the first task, which creates a's pending task and fires the handler
            // above.
            first.Execute(new RuntimeContext { CurrentTask = first, CurrentUser = new SimpleMemberInfo(b), Name = "请假-郑二", Content = "请假三天" });
            HandcraftTask task = WorkflowTests.Pending(a, first);
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                APP_SMS_OutBox remind = dc.APP_SMS_OutBox.Single(o => o.Code == task.Id.ToString());
                // The reminder is keyed by the task id and scheduled two hours before
                // NeedCompleteTime, give or take one second.
                Assert.InRange(remind.SendDate, task.NeedCompleteTime.AddHours(-2).AddSeconds(-1), task.NeedCompleteTime.AddHours(-2).AddSeconds(1));
                Assert.Equal("请假-郑二将于" + task.NeedCompleteTime.ToString("yyyy-MM-dd HH:mm") + "到期，请尽快处理。", remind.Content);
            }
            Assert.Equal("待办(1)", Menu(a));

            RunJob();
            // The first run sends a's message, whose text is the context Name and Content joined
            // by "-". The reply is posted, and the second run submits the task with it.
            Assert.Equal("请假-郑二-请假三天", ReplyTo("13900000001", "同意，准假").Value);
            RunJob();

            Assert.Equal(TaskStatusType.Successed, task.Status);
            Assert.Equal("同意，准假", task.Comment);
            HandcraftTask last = WorkflowTests.Pending(b, first);
            Assert.Equal("同意，准假", last.Comment);
            // a's menu title has no count once the task is done, and b's shows the new final task.
            Assert.Equal(new[] { "待办", "待办(1)" }, new[] { Menu(a), Menu(b) });
            // The final task leaves b a 待办任务 message coded with its id.
            Assert.Equal("1", Scalar("select count(*) from Basic_Messages where Code=@p0 and UserID=@p1 and Title=@p2", last.Id.ToString(), b, "待办任务"));
            XElement[] forms = XElement.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(db.TaskServiceEngine + "test/forms")).Elements()
                .Where(f => f.Elements().Any(x => (string)x.Attribute("name") == "taskid" && x.Value == task.Id.ToString())).ToArray();
            // Submitting posted three forms for the task, in this order, and each carried the
            // reply as its content.
            Assert.Equal(new[] { "/OnSubmitBefore", "/OnSubmitAfter", "/ArchiveExternalDocument" }, forms.Select(f => (string)f.Attribute("path")));
            Assert.All(forms, f => Assert.Equal("同意，准假", f.Elements().Single(x => (string)x.Attribute("name") == "content").Value));
            // 任务已办, 撤销它的到期提醒
            RemindSms.RemoveSms(task.Id.ToString());
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Assert.False(dc.APP_SMS_OutBox.Any(o => o.Code == task.Id.ToString()));
            }

            // 最后一步也以短信办理: 流程完成, 留言删除, 业务记录标为完成
            new WfSms().SendSms(new RuntimeEventArgs(new RuntimeContext()), last);
            RunJob();
            ReplyTo("13900000002", "已复核");
            RunJob();
            Assert.Equal("已复核", last.Comment);
            Assert.NotEqual("", Scalar("select Completed from Basic_WfFlowInstance where Id=@p0", instance.Id));
            // Completing the flow deletes the final task's message and sets both completion
            // columns on the business row.
            Assert.Equal("0", Scalar("select count(*) from Basic_Messages where Code=@p0", last.Id.ToString()));
            Assert.Equal("1", Scalar("select flow_completed from wf_leave where id=@p0", instance.Id));
            Assert.NotEqual("", Scalar("select flow_completedatetime from wf_leave where id=@p0", instance.Id));
        }
    }
}
