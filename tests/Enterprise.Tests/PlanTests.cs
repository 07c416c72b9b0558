/*
 * Tests the plan module's tasks, cycle tasks and dispose members, and the Context helpers that
 * filter tasks for the signed-in user. Helpers insert rows through the App_Plan data context and
 * load them through singleton factories, while org members and HR tables are written with raw SQL.
 * SignIn puts the person's Guid into Session["memid"] of a request built by Database.Request, and
 * Dispose clears HttpContext.Current afterwards. The factories keep loaded items in Items, so
 * tests drop an item from there before Load to force a read from the database.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Applications.Plan;
using JALSALIA.Common;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class PlanTests : IDisposable
    {
        static readonly DateTime Day = new DateTime(2025, 3, 1);

        // 组织机构由平台维护 (Basic_Members): 部门 > 岗位 > 人员
        static Guid Member(string type, Guid? parent)
        {
            Guid id = Guid.NewGuid();
            Assert.True(Comm.DBHelper.ExecCommand("insert into Basic_Members (ID, ParentID, Type, Name, OrderID) values ('" + id + "', " +
                (parent.HasValue ? "'" + parent + "'" : "null") + ", '" + type + "', '" + type + "', 1)"));
            return id;
        }

        // 在一个已登录的请求里运行 (Session["memid"])
        internal static HttpContext SignIn(Guid person, string query = "")
        {
            HttpContext ctx = Database.Request("?" + query);
            ctx.Session["memid"] = person.ToString();
            return ctx;
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        // 任务由任务管理页面录入 (不在本模块): 经数据访问类写入, 由工厂装载
        static int order;
        /// <summary>
        /// view and manage are member Guids joined with ';'; startDay and endDay are day offsets
        /// from Day.
        /// </summary>
        static Task NewTask(string view, string manage, int startDay, int endDay, Task parent = null)
        {
            Guid id = Guid.NewGuid();
            using (App_PlanDataClassesDataContext db = new App_PlanDataClassesDataContext())
            {
                db.App_Plan_Task.InsertOnSubmit(new App_Plan_Task
                {
                    id = id, parent_task_id = parent == null ? (Guid?)null : parent.Id, create_datetime = Day.AddMinutes(++order),
                    start_datetime = Day.AddDays(startDay), end_datetime = Day.AddDays(endDay), view_members = view, manage_members = manage
                });
                db.SubmitChanges();
            }
            return TaskFactory.Instance().Load(id);
        }

        static Cycle NewCycle(int startDay, int endDay)
        {
            Guid id = Guid.NewGuid();
            using (App_PlanDataClassesDataContext db = new App_PlanDataClassesDataContext())
            {
                db.App_Plan_Cycle.InsertOnSubmit(new App_Plan_Cycle { id = id, start_datetime = Day.AddDays(startDay), end_datetime = Day.AddDays(endDay) });
                db.SubmitChanges();
            }
            return CycleFactory.Instance().Load(id.ToString());
        }

        /// <summary>
        /// Each tuple becomes one dispose member created on ct, and a single Update then saves the
        /// cycle task together with its members.
        /// </summary>
        static CycleTask NewCycleTask(Task task, Cycle cycle, StatusType status, double start, double end, params (Guid member, double work, double complete)[] members)
        {
            CycleTask ct = CycleTaskFactory.Instance().Create(task, cycle);
            ct.Name = "阶段任务";
            ct.Status = status;
            ct.StartScale = start;
            ct.EndScale = end;
            foreach (var m in members)
            {
                CycleTaskDisposeMember dm = CycleTaskDisposeMemberFactory.Instance().Create(ct);
                dm.Member = new SimpleMemberInfo(m.member);
                dm.WorkScale = m.work;
                dm.CompleteScale = m.complete;
            }
            ct.Update();
            return ct;
        }

        /// <summary>
        /// A new context for each query, so the asserts see what is stored rather than tracked
        /// objects.
        /// </summary>
        static App_PlanDataClassesDataContext Db()
        {
            return new App_PlanDataClassesDataContext();
        }

        [Fact]
        public void DisposeMembersAreSavedModifiedLoadedAndRemoved()
        {
            Task task = NewTask("", "", 0, 10);
            Guid person = Guid.NewGuid();
            DisposeMember dm = DisposeMemberFactory.Instance().Create(task);
            dm.Member = new SimpleMemberInfo(person);
            dm.WorkScale = 60;
            dm.Content = "编写方案";
            dm.Update();
            dm.Memo = "按期";
            // The second Update changes the same row; Single below would throw if a second row had
            // been inserted.
            dm.Update();
            App_Plan_Dispose_Member row = Db().App_Plan_Dispose_Member.Single(p => p.id == dm.Id);
            Assert.Equal(new object[] { task.Id, person.ToString(), 60.0, "编写方案", "按期" }, new object[] { row.task_id, row.member, row.work_scale, row.content, row.memo });

            // Dropping the member from the factory cache makes Load build a new object from the
            // row.
            DisposeMemberFactory.Instance().Items.Remove(dm);
            DisposeMember loaded = DisposeMemberFactory.Instance().Load(dm.Id);
            Assert.NotSame(dm, loaded);
            Assert.Equal(new object[] { task, person, 60.0, "按期" }, new object[] { loaded.Task, loaded.Member.Id, loaded.WorkScale, loaded.Memo });
            // Remove deletes the row and also drops the object from the factory's Items.
            loaded.Remove();
            Assert.False(Db().App_Plan_Dispose_Member.Any(p => p.id == dm.Id));
            Assert.DoesNotContain(loaded, DisposeMemberFactory.Instance().Items);
        }

        [Fact]
        public void CycleTaskSavesItsMembersAndCountsCompletionOnlyWhenCompleted()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            CycleTask ct = NewCycleTask(NewTask("", "", 0, 10), NewCycle(0, 5), StatusType.Running, 20, 60, (a, 60, 100), (b, 40, 50));
            Assert.Equal(2, Db().App_Plan_Cycle_Dispose_Member.Count(p => p.cycle_task_id == ct.Id.ToString()));
            // While the cycle task is Running, CompleteScale stays 0 even though members report
            // progress.
            Assert.Equal(0, ct.CompleteScale);

            ct.Status = StatusType.Completed;
            ct.Update();
            // Completed is stored as 2 in the status column.
            Assert.Equal(2, Db().App_Plan_Cycle_Task.Single(p => p.id == ct.Id).status);
            // (60% × 100% + 40% × 50%) × (60 - 20)
            Assert.Equal(32, ct.CompleteScale, 6);

            // Without member b only 60% × 100% × 40 = 24 is left, and this shows without calling
            // Update.
            ct.CycleTaskDisposeMembers.First(m => m.Member.Id == b).Remove();
            Assert.Equal(24, ct.CompleteScale, 6);
        }

        [Fact]
        public void ALoadedCycleTaskKeepsItsNameAndMembers()
        {
            Guid a = Guid.NewGuid();
            CycleTask ct = NewCycleTask(NewTask("", "", 0, 10), NewCycle(0, 5), StatusType.Completed, 0, 50, (a, 100, 80));
            CycleTaskFactory.Instance().Items.Remove(ct);
            // Clearing the cached members too means Load must read them back from the database.
            CycleTaskDisposeMemberFactory.Instance().Items.RemoveAll(m => m.CycleTask == ct);

            CycleTask loaded = CycleTaskFactory.Instance().Load(ct.Id);
            Assert.NotSame(ct, loaded);
            Assert.Equal("阶段任务", loaded.Name);
            // The one member gives 100% × 80% × (50 − 0) = 40.
            Assert.Equal(40, loaded.CompleteScale, 6);
            loaded.Memo = "复核";
            loaded.Update();
            App_Plan_Cycle_Task row = Db().App_Plan_Cycle_Task.Single(p => p.id == ct.Id);
            Assert.Equal(new[] { "阶段任务", "复核" }, new[] { row.name, row.memo });
        }

        // 部门 > 岗位 > 本人; 另一部门 > 他人
        Guid dept, station, me, other;
        Task byDept, byMe, byStation, hidden;

        /// <summary>
        /// byDept is viewable through my department and managed by it, and byMe is viewable by me
        /// directly but managed by the other person. byStation is viewable through my station and
        /// starts on day 60, while hidden is viewable only by the other person and the second
        /// department. The Context helpers then run as the signed-in me.
        /// </summary>
        void Organize()
        {
            dept = Member("Dept", null);
            station = Member("Station", dept);
            me = Member("Personnel", station);
            Guid dept2 = Member("Dept", null);
            other = Member("Personnel", dept2);
            byDept = NewTask(dept + ";" + dept2, dept.ToString(), 0, 9);
            byMe = NewTask(me.ToString(), other.ToString(), -30, 60);
            byStation = NewTask(station.ToString(), "", 60, 69);
            hidden = NewTask(other + ";" + dept2, "", 0, 9);
            SignIn(me);
        }

        [Fact]
        public void GetTasksShowsTheTasksTheUserMayView()
        {
            Organize();
            // hidden is dropped and the rest come back in creation order.
            Assert.Equal(new[] { byDept, byMe, byStation }, Context.GetTasks(new[] { hidden, byStation, byMe, byDept }, null, null, null, null, null));
            Assert.Empty(Context.GetTasks(new[] { hidden }, null, null, null, null, null));
            Assert.Empty(Context.GetTasks(new Task[0], null, null, null, null, null));
        }

        [Fact]
        public void GetTasksFiltersByDatesStatusDisposeMembersAndOverdue()
        {
            Organize();
            Task[] all = { byDept, byMe, byStation, hidden };
            // 开始或结束落在区间内, 或跨过整个区间
            Assert.Equal(new[] { byDept, byMe }, Context.GetTasks(all, Day.AddDays(5), Day.AddDays(20), null, null, null));
            Assert.Equal(new[] { byMe }, Context.GetTasks(all, Day.AddDays(20), Day.AddDays(40), null, null, null));

            // 无阶段任务 = 未执行; 全部完成且完成量 100 = 已完成; 其余 = 执行中
            DisposeMember dm = DisposeMemberFactory.Instance().Create(byDept);
            dm.Member = new SimpleMemberInfo(me);
            dm.WorkScale = 100;
            dm.Update();
            NewCycleTask(byDept, NewCycle(0, 5), StatusType.Completed, 0, 100, (me, 100, 100));
            NewCycleTask(byMe, NewCycle(0, 90), StatusType.Completed, 0, 50, (other, 100, 100));
            NewCycleTask(byMe, NewCycle(0, 5), StatusType.Running, 50, 100, (other, 100, 0));
            // byStation has no cycle task, so it is Ready. byMe still has a Running cycle task,
            // and byDept's single cycle task is Completed with a complete scale of 100.
            Assert.Equal(new[] { byStation }, Context.GetTasks(all, null, null, null, StatusType.Ready, null));
            Assert.Equal(new[] { byMe }, Context.GetTasks(all, null, null, null, StatusType.Running, null));
            Assert.Equal(new[] { byDept }, Context.GetTasks(all, null, null, null, StatusType.Completed, null));

            // 执行人: 处置小组或阶段任务负责人
            Assert.Equal(new[] { byDept }, Context.GetTasks(all, null, null, new[] { new SimpleMemberInfo(me) }, null, null));
            Assert.Equal(new[] { byMe }, Context.GetTasks(all, null, null, new[] { new SimpleMemberInfo(other) }, null, null));

            // 超时: 有阶段结束晚于任务结束
            Assert.Equal(new[] { byMe }, Context.GetTasks(all, null, null, null, null, true));
            Assert.Equal(new[] { byDept, byStation }, Context.GetTasks(all, null, null, null, null, false));
            // In days 60 to 70 only byStation and byMe fall, and neither is Completed.
            Assert.Empty(Context.GetTasks(all, Day.AddDays(60), Day.AddDays(70), null, StatusType.Completed, null));
        }

        [Fact]
        public void GetTopLevelTasksLiftsVisibleSubtasksOfHiddenParents()
        {
            Organize();
            // The child of hidden is visible to me, so it is lifted to the top level. Its own
            // child stays nested, and so does the child of byDept.
            Task child = NewTask(me.ToString(), "", 0, 5, hidden);
            NewTask(me.ToString(), "", 0, 5, child);
            NewTask(me.ToString(), "", 0, 5, byDept);
            Assert.Equal(new[] { byDept, child }, Context.GetTopLevelTasks(new[] { byDept, hidden }, null, null, null, null, null));
            Assert.Empty(Context.GetTopLevelTasks(new Task[0], null, null, null, null, null));
        }

        [Fact]
        public void IsManagerThroughTheUsersDeptsStationsOrSelf()
        {
            Organize();
            // The user comes first, then the user's department and station.
            Assert.Equal(new[] { me, dept, station }, Context.GetAllMembersByUser(me).Select(m => m.ID));
            // byDept is managed by my department, which is in my chain; byMe is managed only by
            // the other person.
            Assert.True(Context.IsManager(byDept, me));
            Assert.False(Context.IsManager(byMe, me));
            Assert.True(Context.IsManager(byMe, other));
        }

        [Fact]
        public void PagesPassTheirRequestValuesOn()
        {
            SignIn(Guid.NewGuid(), "TaskId=7&Title=a b&Cycle=2");
            // Keys match regardless of case, and a missing key gives an empty string.
            Assert.Equal("7", Context.GetRequest("taskid"));
            Assert.Equal("", Context.GetRequest("none"));
            // The named key is left out, again regardless of case, and the other values go into
            // hidden inputs unencoded. The transfer string below keeps every key and encodes the
            // space as +.
            Assert.Equal("<input type=\"hidden\" id=\"TaskId\" name=\"TaskId\" value=\"7\" /><input type=\"hidden\" id=\"Title\" name=\"Title\" value=\"a b\" />",
                Context.CreateTransferField("cycle"));
            Assert.Equal("TaskId=7&Title=a+b&Cycle=2", Context.CreateTransferString(""));
            // Leading and trailing commas are trimmed.
            Assert.Equal("1,2", Context.filterString(",1,2,"));
            // The title is cut to 4 characters and six dots are appended.
            Assert.Equal("计划任务......", Context.SetTitle("计划任务管理", 4));
        }
    }

    /// <summary>
    /// Checks the HR head menu: which buttons a signed-in person sees for an application type,
    /// their order and markup, and the Session cache.
    /// </summary>
    [Collection("Database")]
    public class HrTests : IDisposable
    {
        public void Dispose()
        {
            HttpContext.Current = null;
        }

        // 人事表由人事系统维护: 人员 (t5), 岗位人员 (t7), 部门岗位 (t6), 应用类型 (t10), 按钮 (hr_button)
        static void Exec(string sql)
        {
            Assert.True(Comm.DBHelper.ExecCommand(sql));
        }

        /// <summary>
        /// Returns max(id) as the new button's ID. A null ico is written as SQL null and the title
        /// as an N'' literal.
        /// </summary>
        static int Button(int parent, string types, string members, int taxis, string ico, string url, string title)
        {
            Exec("insert into hr_button (parentid, buttontype, memberid, taxis, ico, url, title) values (" + parent + ", '" + types + "', '" +
                members + "', " + taxis + ", " + (ico == null ? "null" : "'" + ico + "'") + ", '" + url + "', N'" + title + "')");
            return int.Parse(Applications.Hr.function.GetOneData("hr_button", "max(id)", "1=1"));
        }

        [Fact]
        public void GetHeadButtonShowsTheButtonsOfTheUserTypeForTheUsersDeptStationOrSelf()
        {
            Guid me = Guid.NewGuid(), station = Guid.NewGuid(), dept = Guid.NewGuid(), other = Guid.NewGuid();
            Exec("insert into t5 (f1) values ('" + me + "')");
            Exec("insert into t7 (f1, f2) values ('" + station + "', '" + me + "')");
            // f1 holds a prefix, a slash and the department; GetDepart returns the part after the
            // slash.
            Exec("insert into t6 (f1, f2) values ('" + Guid.NewGuid() + "/" + dept + "', '" + station + "')");
            // 按钮类型是应用的 ID; 未知用户类型按 '%-1%' 查找, 故这些 ID 不含 "-1"
            Guid person = new Guid("aaaaaaaa-2222-4333-8444-555555555555"), depart = new Guid("bbbbbbbb-2222-4333-8444-555555555555"), post = new Guid("cccccccc-2222-4333-8444-555555555555");
            Exec("insert into t10 (f1, f5) values ('{" + person + "}', N'人员应用'), ('{" + depart + "}', N'部门应用'), ('{" + post + "}', N'岗位应用')");
            int root = Button(0, "", "", 0, null, "", "根");
            // This button lists me directly in braces. The next one lists my department, and the
            // station button lists my station.
            int file = Button(root, person.ToString(), "{" + me + "}", 2, "i.png", "file.aspx", "档案");
            int leave = Button(root, person + "," + depart, dept.ToString(), 1, null, "leave.aspx", "考勤");
            int duty = Button(root, post.ToString(), station.ToString(), 1, null, "duty.aspx", "岗位职责");
            // This button belongs to a person who is not me, so it never appears in my menu.
            Button(root, person.ToString(), other.ToString(), 0, null, "x.aspx", "他人");
            // A person without a t7 row has no station and gets an empty string.
            Assert.Equal(new[] { dept.ToString(), station.ToString(), "" },
                new[] { Applications.Hr.function.GetDepart(me.ToString()), Applications.Hr.function.GetStation(me.ToString()), Applications.Hr.function.GetStation(other.ToString()) });

            HttpContext ctx = PlanTests.SignIn(me);
            string leaveLi = "<li><a href='#' onclick='openUrl(\"leave.aspx\",\"" + leave + "\")' onfocus='blur();'><span>&nbsp;考勤</span></a></li>";
            // For "3" (person applications) 考勤 comes before 档案 because its taxis is lower. Only 档案
            // has an ico, so only it gets an img.
            Assert.Equal("<div id='right_title' nowrap='true'><ul class='right_title_menu'>" + leaveLi +
                "<li><a href='#' onclick='openUrl(\"file.aspx\", \"" + file + "\")' onfocus='blur();'><span><img src='i.png' class='icon16' align='absmiddle' border='0'>&nbsp;档案</span></a></li></ul></div>",
                Applications.Hr.function.GetHeadButton("3"));
            // "1" matches the department applications, which only 考勤 carries; "2" brings the
            // station button, and "9" matches no type.
            Assert.Equal("<div id='right_title' nowrap='true'><ul class='right_title_menu'>" + leaveLi + "</ul></div>", Applications.Hr.function.GetHeadButton("1"));
            Assert.Contains("岗位职责", Applications.Hr.function.GetHeadButton("2"));
            Assert.DoesNotContain("<li>", Applications.Hr.function.GetHeadButton("9"));

            // 同一类型的栏目存在 Session 里, 不再读库
            string posts = Applications.Hr.function.GetHeadButton("2");
            // A button added after the first "2" call is not shown, because the menu comes from
            // Session["buttonstr"] while Session["utype"] names the same type.
            Button(root, post.ToString(), me.ToString(), 0, null, "new.aspx", "新按钮");
            Assert.Equal(posts, Applications.Hr.function.GetHeadButton("2"));
            Assert.Equal(new object[] { "岗位应用", posts }, new[] { ctx.Session["utype"], ctx.Session["buttonstr"] });
        }
    }
}
