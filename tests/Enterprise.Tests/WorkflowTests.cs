/*
 * Builds, runs and uninstalls workflows through the JALSALIA workflow API against the test
 * database. NewFlow creates a linear flow of handcraft steps, Start opens an instance with its
 * first task, Run executes a task as a given member, and Pending finds a member's single pending
 * task in the same instance. SignIn, NewFlow and Pending are also used by the SMS tests. Install
 * writes a flow design into FlowSerializer.xml, then installs its dataset, buttons, field settings
 * and program entry while a member is signed in. The tests check the resulting Basic_Wf* and
 * Basic_ProgramLibrary rows, task lists, completion, refusals and removal.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Xml.Linq;
using JALSALIA.Common;
using JALSALIA.Extensions.Workflow;
using JALSALIA.Workflow;
using Xunit;

namespace Enterprise.Tests
{
    // 工作流: 安装设计好的流程, 实例的流转 (以登录成员办理第一步), 成员的任务, 卸载, 数据集主键类型
    [Collection("Database")]
    public class WorkflowTests
    {
        /// <summary>
        /// Button ids for the design. Back holds a reference to Save.
        /// </summary>
        private const string Back = "1206d303-c34a-4997-a888-1ca9345c311a", Save = "888591a6-0335-4fc6-88bc-fdf319b3a3bd";
        private readonly Database db;

        public WorkflowTests(Database db)
        {
            this.db = db;
        }

        private string Scalar(string sql, params object[] args)
        {
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                con.Open();
                // Returns "" for a null or DBNull result, as in the Completed checks below.
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        private Guid Person(string name)
        {
            Guid id = Guid.NewGuid();
            // Only a member row is written. These tests need no mobile number.
            Scalar("insert into Basic_Members(ID,ParentID,Type,Name,OrderID) values(@p0,'a0000000-0000-0000-0000-000000000001','Personnel',@p1,1)", id, name);
            return id;
        }

        // 如 Global.asax: 请求中登录的成员 (Mono: 用过 System.Web 后放回测试的配置系统)
        internal static Guid SignIn()
        {
            HttpContext context = Database.Request();
            // Reading the app setting means the returned id is the member that the first task's
            // ReceiveUser resolves to in the submission test.
            context.Session["memid"] = ConfigurationManager.AppSettings["OnLineMemberID"];
            return new Guid((string)context.Session["memid"]);
        }

        // 流程: 第一步由发起人办理, 其后每步的承办人依次给出 (多人时全体都须办理)
        internal static Flow NewFlow(string name, params Guid[][] handlers)
        {
            // Example: NewFlow("x", [a], [b, c]) gives 发起 (MustHandle), 审批2 for a alone
            // (SpecificUser), then 审批3, which b and c must both handle.
            Flow flow = FlowFactory.Instance().Create();
            flow.Name = name;
            HandcraftStep step = (HandcraftStep)flow.CreateStep(HandcraftStepFactory.Instance());
            step.Name = "发起";
            step.Transactor = TransactorType.MustHandle;
            flow.FirstStep = step;
            foreach (Guid[] users in handlers)
            {
                HandcraftStep next = (HandcraftStep)flow.CreateStep(HandcraftStepFactory.Instance());
                // The count already includes the step just created, so the step after 发起 is named
                // 审批2.
                next.Name = "审批" + flow.Steps.Count();
                next.Transactor = users.Length > 1 ? TransactorType.MustHandle : TransactorType.SpecificUser;
                // A two-day limit, so a new task's NeedCompleteTime falls at least two days after
                // it is received.
                next.DisposeTimeSpan = 2;
                next.Handlers.AddRange(users.Select(u => new SimpleMemberInfo(u)));
                step.Nexts.Add(next);
                step = next;
            }
            // Update saves the steps and their links. Until then the flow exists only in memory.
            flow.Update();
            return flow;
        }

        private static HandcraftTask Start(Flow flow)
        {
            FlowInstance instance = flow.CreateInstance(Guid.NewGuid());
            HandcraftTask task = (HandcraftTask)instance.CreateTask(flow.FirstStep);
            // The instance needs its FirstTask set before the task is executed.
            instance.FirstTask = task;
            return task;
        }

        private static void Run(Task task, Guid user, FlowInstanceDisposeType type = FlowInstanceDisposeType.Submit)
        {
            // Name becomes the instance name, and Content becomes the task content that the SMS
            // and comment checks read back.
            task.Execute(new RuntimeContext { CurrentTask = task, CurrentUser = new SimpleMemberInfo(user), DisposeType = type, Name = "请假-张三", Content = "同意" });
        }

        internal static HandcraftTask Pending(Guid user, HandcraftTask previous)
        {
            // Single throws unless the member has exactly one pending task in that instance.
            return HandcraftTaskFactory.Instance().GetTasks(new SimpleMemberInfo(user), TaskStatusType.Pending).Single(t => t.FlowInstance == previous.FlowInstance);
        }

        // 设计文件 FlowSerializer.xml 中的流程, 安装为运行时的流程
        private static Flow Install(string name)
        {
            // The design's id is the given name, and its runtimeid links it to the runtime flow
            // created here. Each name should be used once, since the uninstall test finds its
            // design with Single.
            Flow flow = NewFlow(name, new[] { Guid.NewGuid() });
            XElement design = new XElement("flow", new XAttribute("id", name), new XAttribute("runtimeid", flow.Id),
                new XElement("dataset", new XAttribute("connection", "JALSALIAApplicationConnectionString(OleDb)"), new XAttribute("dataset", "app_assets_type"),
                    new XAttribute("ismaster", "1"), new XAttribute("primarykey", "id")),
                new XElement("step", new XAttribute("runtimeid", flow.FirstStep.Id),
                    new XElement("button", new XAttribute("id", Back), new XElement("reference", new XAttribute("id", Save))),
                    new XElement("button", new XAttribute("id", Save)),
                    new XElement("field", new XAttribute("dataset", "app_assets_type"), new XAttribute("field", "typename"), new XAttribute("status", "1"), new XAttribute("checkstatus", "2"))));
            string path = Share.IO.GetAbsolutePath(Share.IO.GetDatabaseRelativePath("FlowDesigner")) + "FlowSerializer.xml";
            // The design file is created if it is absent. Otherwise the new design is appended to
            // the existing flows.
            XElement doc = File.Exists(path) ? XElement.Load(path) : new XElement("flowcontainer", new XElement("flows"));
            doc.Element("flows").Add(design);
            doc.Save(path);

            SignIn();
            try
            {
                // Installation runs inside a signed-in request, and the finally block clears the
                // context even when an install step throws.
                flow.InstallWfDataSet(design.Elements("dataset"));
                HandcraftStep step = (HandcraftStep)flow.FirstStep;
                step.InstallWfButtonConfig(design.Element("step").Elements("button"));
                step.InstallWfDataFieldConfig(design.Element("step").Elements("field"));
                flow.InstallProgramsLibrary();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return flow;
        }

        [Fact]
        public void ADesignedFlowIsInstalledWithItsButtonsFieldsDataSetAndProgram()
        {
            Flow flow = Install("leave");
            HandcraftStep step = (HandcraftStep)flow.FirstStep;
            // Installing the buttons again in reverse order replaces the earlier rows: there are
            // still two, and Save now has Sequence 0.
            step.InstallWfButtonConfig(new[] { new XElement("button", new XAttribute("id", Save)), new XElement("button", new XAttribute("id", Back)) });

            Assert.Equal("2", Scalar("select count(*) from Basic_WfButtonConfig where StepId=@p0", step.Id));
            Assert.Equal(Save, Scalar("select ButtonId from Basic_WfButtonConfig where StepId=@p0 and Sequence=0", step.Id).ToLower());
            // status 1 and checkstatus 2 become 1 * 10 + 2 = 12.
            Assert.Equal("12", Scalar("select FieldStatus*10+FieldValidateStatus from Basic_WfDataFieldConfig where StepId=@p0 and Field='typename'", step.Id));
            WfDataSet master = flow.GetWfDataSets().Single();
            Assert.True(master.IsMaster);
            Assert.Equal("app_assets_type", Scalar("select DataSet from Basic_WfDataSet where FlowId=@p0", flow.Id));
            Assert.Equal("1", Scalar("select count(*) from Basic_ProgramLibrary where Code=@p0 and URL=@p1 and ProgramSort='flow' and Manager='a0000000-0000-0000-0000-000000000001'",
                flow.Id.ToString(), "/PlatformApplications/WfPage/Default.aspx?flowid=" + flow.Id));
        }

        [Fact]
        public void TheSignedInMemberSubmitsTheFirstTaskAndTheNextStepsHandlerGetsATask()
        {
            Guid approver = Person("李四");
            Flow flow = NewFlow("请假", new[] { approver });
            HandcraftTask first = Start(flow);
            List<string> seen = new List<string>();
            // The events fire in order. While Submitting the task is still Underway, and by
            // Submited its next tasks already exist with their receivers.
            first.Submitting += (s, e) => seen.Add("submitting " + e.Context.CurrentTask.Status);
            first.Submited += (s, e) => seen.Add("submited " + string.Join(",", e.Context.CurrentTask.Nexts.Select(p => ((HandcraftTask)p.Next).ReceiveUser.OriginalName)));

            Guid me = SignIn();
            try
            {
                Run(first, new Guid(HttpContext.Current.Session["memid"].ToString()));
            }
            finally
            {
                HttpContext.Current = null;
            }

            Assert.Equal(new[] { "submitting Underway", "submited 李四" }, seen);
            Assert.Equal(TaskStatusType.Successed, first.Status);
            // The first task's receiver is the member from the app settings.
            Assert.Equal("系统管理员", first.ReceiveUser.OriginalName);
            HandcraftTask next = Pending(approver, first);
            Assert.Equal("审批2", next.Step.Name);
            Assert.Equal(me, next.SendUser.Id);
            Assert.Equal("请假-张三", next.FlowInstance.Name);
            // The next task's deadline is at least the step's two days after it was received.
            Assert.True(next.NeedCompleteTime >= next.ReceiveDatetime.AddDays(2));
            // The next task is listed as pending, while the stored Status column holds the numeric
            // Underway value.
            Assert.Equal(((int)TaskStatusType.Underway).ToString(), Scalar("select Status from Basic_WfTask where Id=@p0", next.Id));
        }

        [Fact]
        public void TheFlowCompletesWhenEveryHandlerOfTheLastStepHasSubmitted()
        {
            Guid p1 = Person("王五"), p2 = Person("赵六");
            Flow flow = NewFlow("报销", new[] { p1, p2 });
            HandcraftTask first = Start(flow);
            int completed = 0;
            first.FlowInstance.Completed += (s, e) => completed++;
            Run(first, p1);

            Run(Pending(p1, first), p1, FlowInstanceDisposeType.Save);
            // Save keeps the task pending and records the 保存 comment.
            Assert.Equal("保存;待处理", Pending(p1, first).GetTaskStatusComment());
            Run(Pending(p1, first), p1);
            // One of the two MustHandle handlers has submitted, so the flow has not completed and
            // Completed is still null.
            Assert.Equal(0, completed);
            Assert.Equal("", Scalar("select Completed from Basic_WfFlowInstance where Id=@p0", first.FlowInstance.Id));
            Run(Pending(p2, first), p2);
            // The second handler's submit completes the flow, and the Completed event fires
            // exactly once.
            Assert.Equal(1, completed);
            Assert.NotEqual("", Scalar("select Completed from Basic_WfFlowInstance where Id=@p0", first.FlowInstance.Id));
        }

        [Fact]
        public void ASubmitByAMemberWhoIsNotTheHandlerIsRefused()
        {
            Guid p1 = Person("钱七"), other = Person("孙八");
            HandcraftTask first = Start(NewFlow("出差", new[] { p1 }));
            Run(first, p1);
            HandcraftTask task = Pending(p1, first);

            // A member who is not the handler is refused, and the task stays Underway. Submitting
            // the already finished first task is refused as well.
            Assert.Throws<InvalidOperationException>(() => Run(task, other));
            Assert.Equal(TaskStatusType.Underway, task.Status);
            Assert.Throws<InvalidOperationException>(() => Run(first, p1));
        }

        [Fact]
        public void AMembersTasksAreListedThroughCoreUtilityNewestFirst()
        {
            Guid p1 = Person("周九");
            SimpleMemberInfo user = new SimpleMemberInfo(p1);
            HandcraftTask a = Start(NewFlow("用车", new[] { p1 }));
            Run(a, p1);
            Run(Pending(p1, a), p1);
            HandcraftTask b = Start(NewFlow("用章", new[] { p1 }));
            Run(b, p1);

            // Newest first: b's pending 审批2, b's 发起, then a's 审批2 and 发起. p1 both started and
            // approved each flow.
            Assert.Equal(new[] { "审批2|待处理", "发起|完成", "审批2|完成", "发起|完成" },
                user.GetTasks().Select(t => t.Name + "|" + t.GetTaskStatusComment()));
            Assert.Equal(Pending(p1, b).Id, user.GetTasks(TaskStatusType.Pending).Single().Id);
            // The last step's default handlers are exactly its configured handler.
            Assert.Equal(new[] { p1 }, ((HandcraftStep)b.Flow.Steps.Last()).GetDefaultHandlers(b, user).Select(u => u.Id));
        }

        [Fact]
        public void UninstallingAFlowRemovesItsDesignMarkConfigsProgramAndRuntime()
        {
            Flow flow = Install("trip");
            Guid id = flow.Id, step = flow.FirstStep.Id;
            HandcraftTask first = Start(flow);

            flow.DeleteFlowDesigntime();
            // The design-time removal runs first, then the runtime removal.
            flow.DeleteFlowRuntime();

            string path = Share.IO.GetAbsolutePath(Share.IO.GetDatabaseRelativePath("FlowDesigner")) + "FlowSerializer.xml";
            // The design stays in the file, but its runtimeid is emptied.
            Assert.Equal("", XElement.Load(path).Descendants("flow").Single(f => f.Attribute("id").Value == "trip").Attribute("runtimeid").Value);
            Assert.All(new[] { "Basic_WfButtonConfig where StepId=@p1", "Basic_WfDataFieldConfig where StepId=@p1", "Basic_WfDataSet where FlowId=@p0",
                "Basic_ProgramLibrary where Code=@p2", "Basic_WfFlow where Id=@p0", "Basic_WfStep where FlowId=@p0", "Basic_WfFlowInstance where FlowId=@p0", "Basic_WfTask where Id=@p3" },
                rows => Assert.Equal("0", Scalar("select count(*) from " + rows, id, step, id.ToString(), first.Id)));
            Assert.Null(FlowFactory.Instance().Load(id));
        }

        [Fact]
        public void ADataSetsPrimaryKeyTypeIsReadThroughOleDb()
        {
            Flow flow = Install("asset");
            WfDataSet master = flow.GetWfDataSets().Single();

            // The key column's type is read through the OleDb connection named in the design.
            Assert.Equal(typeof(decimal), master.PrimaryKeyDataType);
            byte[] key = new byte[16];
            BitConverter.GetBytes(42).CopyTo(key, 0);
            // The first four bytes hold 42 as BitConverter writes it, and the rest stay zero. For
            // a decimal key the conversion is expected to return 42m.
            Assert.Equal(42m, FrameworkUtility.ConvertMasterDataSetPrimaryKeyValue(flow, new Guid(key).ToString()));
        }
    }
}
