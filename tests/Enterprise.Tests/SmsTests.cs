/*
 * Runs the SMS job against the gateway at db.SmsGateway, whose test/sent list shows what it sent
 * and whose test/mo endpoint injects replies. Send.Append queues messages and tasks, and RunJob
 * runs the job once. After a run, sent messages are expected in the sent box, failures in the bad
 * box with the gateway's error, and replies passed to the ITransactSMS type stored with their
 * task. Reply keeps its calls in a static list. Messages queued for later are removed by code at
 * the end of their tests.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Applications.SMS;
using Xunit;

namespace Enterprise.Tests
{
    // 短信: 排队, 短信作业经网关的替身发送和接收, 回复交给其任务的处理类, 按代码撤销
    [Collection("Database")]
    public class SmsTests
    {
        // db/Sms.sql 中他的手机为 13800000002
        private static readonly Guid Admin = new Guid("a0000000-0000-0000-0000-000000000002");
        private readonly Database db;

        // 任务的处理类 (工作流的 WfSms 在 [Workflow] 中测试): 任务的类型全名不在 Enterprise.dll 中, 由 TypeResolve 指到测试程序集
        public class Reply : ITransactSMS
        {
            /// <summary>
            /// Shared across calls and tests, so the reply test clears it before sending replies.
            /// </summary>
            public static readonly List<string> Seen = new List<string>();

            public TaskResult Transact(string enID, string Parameter, string Content)
            {
                Seen.Add(enID + " " + Parameter + " " + Content);
                // Success with Admin as sender; the inbox row for the handled reply is expected to
                // carry State true and this sender.
                return new TaskResult { State = true, Sender = Admin, Receiver = Guid.Empty };
            }
        }

        static SmsTests()
        {
            // Resolves only Reply's full name to this assembly; any other name returns null and is
            // left to other handlers.
            AppDomain.CurrentDomain.TypeResolve += (s, e) => e.Name == typeof(Reply).ToString() ? typeof(Reply).Assembly : null;
        }

        public SmsTests(Database db)
        {
            this.db = db;
        }

        static void RunJob()
        {
            new Applications.SMS.Job().Execute(new Basic_JobSchedulers.JobExecutionContext());
        }

        /// <summary>
        /// Each element is one sent message, with cdkey, phone and addserial attributes and the
        /// text as its value.
        /// </summary>
        XElement[] Sent()
        {
            return XElement.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(db.SmsGateway + "test/sent")).Elements().ToArray();
        }

        [Fact]
        public void AQueuedMessageIsSentByTheJobAndMovedToTheSentBox()
        {
            // The SMS job has to be scheduled for the job-driven tests to mean anything.
            Assert.NotNull(Basic_JobSchedulers.JobSchedulers.GetJob("SMS").NextFireTime);
            // Append returns false for a receiver with no phone number.
            Assert.False(Send.Append(Admin, Guid.NewGuid(), "没有电话的人"));
            Assert.True(Send.Append(Admin, Admin, "会议通知: 明天 9:00 & 三楼"));
            // An explicit number with a send time tomorrow and code "later"; the job leaves it
            // queued, so only "later" is expected to remain in the outbox.
            Send.Append(Admin, Admin, "13800000009", "明天的提醒", DateTime.Now.AddDays(1), "later");
            RunJob();

            // Last match, because the shared gateway keeps messages from earlier runs.
            XElement sms = Sent().Last(s => s.Value.StartsWith("会议通知"));
            Assert.Equal(new[] { "0SDK-EMY-0130-STANDIN", "13800000002", "", "会议通知: 明天 9:00 & 三楼" },
                new[] { sms.Attribute("cdkey").Value, sms.Attribute("phone").Value, sms.Attribute("addserial").Value, sms.Value });
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Assert.Equal(new[] { "later" }, dc.APP_SMS_OutBox.Where(o => o.Code == "later" || o.Content.StartsWith("会议通知")).Select(o => o.Code).ToArray());
                APP_SMS_SendedOutBox done = dc.APP_SMS_SendedOutBox.Single(o => o.Content.StartsWith("会议通知"));
                Assert.Equal(Admin, done.Receiver);
                Assert.InRange(done.SendedDate, DateTime.Now.AddMinutes(-1), DateTime.Now);
            }
            Send.Remove("later");
        }

        [Fact]
        public void AReplyIsHandedToItsTasksTypeAndAnExpiredTaskIsCleared()
        {
            // Append with a handler type returns the task ID, expected to be four digits, which
            // the gateway receives as addserial.
            string taskId = Send.Append(Admin, Admin, "13800000002", "请审批: 请假单", typeof(Reply), "<params/>", DateTime.Now.AddDays(5), "审批");
            // Expired a second ago, so its reply must not reach Reply and the task row must be
            // cleared by the job.
            string expired = Send.Append(Admin, Admin, "13800000002", "过期的审批", typeof(Reply), "<old/>", DateTime.Now.AddSeconds(-1), "过期");
            Assert.InRange(int.Parse(taskId), 1000, 9999);
            RunJob();
            Assert.Equal(taskId, Sent().Last(s => s.Value == "请审批: 请假单").Attribute("addserial").Value);

            Reply.Seen.Clear();
            foreach (string[] mo in new[] { new[] { taskId, "同意" }, new[] { expired, "也同意" } })
            {
                // Each reply names its task through addserial.
                new WebClient().UploadValues(db.SmsGateway + "test/mo", new NameValueCollection { { "phone", "13800000002" }, { "message", mo[1] }, { "addserial", mo[0] } });
            }
            RunJob();

            Assert.Equal(new[] { taskId + " <params/> 同意" }, Reply.Seen);
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                APP_SMS_InBox[] inbox = dc.APP_SMS_InBox.Where(i => i.TaskID == taskId || i.TaskID == expired).ToArray();
                // Ordered by content length, 同意 (2 chars) before 也同意 (3): the live task's reply is
                // stored as handled, with State true and Reply's sender, the expired one with
                // false and an empty sender.
                Assert.Equal(new[] { "13800000002 同意 True " + Admin, "13800000002 也同意 False " + Guid.Empty },
                    inbox.OrderBy(i => i.Content.Length).Select(i => i.SenderTel + " " + i.Content + " " + i.State + " " + i.Sender));
                Assert.Null(dc.APP_SMS_Task.SingleOrDefault(t => t.ID == expired));
                Assert.Equal("审批", dc.APP_SMS_Task.Single(t => t.ID == taskId).Describe);
            }
        }

        [Fact]
        public void MessagesAreRemovedWithTheirTasksByCode()
        {
            DateTime later = DateTime.Now.AddHours(1);
            Send.Append(Admin, Admin, "13800000002", "提醒", later, "task-1");
            // Code TASK-1 differs from task-1 only in case, and Remove gets Task-1; both messages
            // and the task are expected to go, so codes match ignoring case.
            string taskId = Send.Append(Admin, Admin, "13800000002", "审批", later, "TASK-1", typeof(Reply), "<params/>", later, "审批");
            Send.Append(Admin, Admin, "13800000002", "别的提醒", later, "task-2");
            Send.Remove("Task-1");
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Assert.Equal(new[] { "task-2" }, dc.APP_SMS_OutBox.Where(o => o.Code.StartsWith("task-")).Select(o => o.Code).ToArray());
                Assert.Null(dc.APP_SMS_Task.SingleOrDefault(t => t.ID == taskId));
            }
            Send.Remove("task-2");
        }

        [Fact]
        public void TheGatewaysErrorAnswerIsReportedInTheBadBox()
        {
            int before = Sent().Length;
            // No phone number and an unknown receiver: nothing new reaches the sent list, the
            // message leaves the outbox, and the gateway's error text is stored on the bad box
            // row.
            Send.Append(Admin, Guid.NewGuid(), "", "发往没有号码的人");
            RunJob();

            Assert.Equal(before, Sent().Length);
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Assert.False(dc.APP_SMS_OutBox.Any(o => o.Content == "发往没有号码的人"));
                Assert.Equal("手机号码为空或者超过1000个(107)", dc.APP_SMS_BadOutBox.Single(o => o.Content == "发往没有号码的人").Error);
            }
        }
    }
}
