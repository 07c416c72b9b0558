/*
 * Covers the portal: home-page widget lists and their data, desktop shortcut templates, removal of
 * member applications when their program is deleted, and round trips through the LINQ to SQL
 * mappings of portal tables. Setup goes straight to the shared database through Execute, Scalar
 * and Save, each with its own connection or DataContext, and results are read back through the
 * platform's APIs. InRequest runs calls that need a signed-in member inside a request whose
 * session holds the configured member ID, clearing HttpContext.Current afterwards. CalendarTests
 * checks weekday numbering and rest-day rules using in-memory XML only.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Xml.Linq;
using Basic_Messages;
using Basic_Shortcut;
using PlatformManage;
using PlatformManage.HeadPageMagage;
using Xunit;

namespace Enterprise.Tests
{
    // 门户: 首页栏目, 桌面快捷图标模板, 成员应用随程序删除, 门户的 LINQ to SQL 映射
    [Collection("Database")]
    public class PortalTests
    {
        /// <summary>
        /// ID of the directory the shipped widget list passes as the InfoItemObject parameter; the
        /// documents test adds a child directory under it.
        /// </summary>
        private const string Notice = "c0000000-0000-0000-0000-000000000001";
        private static readonly Guid Root = new Guid("a0000000-0000-0000-0000-000000000001");
        private static readonly Guid Admin = new Guid("a0000000-0000-0000-0000-000000000002");
        private readonly Database db;

        public PortalTests(Database db)
        {
            this.db = db;
        }

        [Fact]
        public void TheWidgetListNamesEverySourceAndTheShippedWidgetListsItsDirectory()
        {
            XElement list = HeadPageLib.GetListElement();
            // The first Item of each Items group names its source, and the groups are expected in
            // this order.
            Assert.Equal(new[] { "InfoCenterDir", "MessagesItemObject", "InfoItemObject" }, list.Elements("Items").Select(i => i.Elements("Item").First().Attribute("Source").Value));
            Assert.Contains(list.Descendants("Item"), i => i.Attribute("Source").Value == "InfoItemObject" && i.Attribute("Parameter").Value == Notice);

            // The source is passed in lower case while the list names it InfoCenterDir, so the
            // lookup is expected to ignore case; the parameter is a directory title, and the row's
            // Click links to that directory's ID.
            XElement data = HeadPageLib.GetDataElement("infocenterdir", "通知公告", 5);
            Assert.Equal("通知公告", data.Attribute("Title").Value);
            Assert.Contains("/Applications/InfoCenter/Default.aspx?ID=" + Notice + "'", data.Element("Row").Attribute("Click").Value);
        }

        [Fact]
        public void WidgetsShowCurrentDocumentsAndTheSignedInMembersCurrentMessages()
        {
            // A child directory under Notice; the directory XML is expected to show Notice as its
            // parent.
            Execute("insert into App_Info_Directory(ID,ParentID,Title,Taxis) values('c0000000-0000-0000-0000-000000000002','" + Notice + "','公司通知',1)");
            Guid dir = new Guid("c0000000-0000-0000-0000-000000000002");
            // Day offsets from now for publish and disable dates: this one is current, the next
            // expired 30 days ago, and the third is published tomorrow, so only this title is
            // expected among the rows.
            AddDocument(dir, "放假通知", -1, 30);
            AddDocument(dir, "旧通知", -60, -30);
            AddDocument(dir, "明日发布", 1, 30);
            Assert.Equal(Notice, Applications.InfoCenter.Manage.DirectoryXElement.Descendants().Single(d => d.Attribute("Title").Value == "公司通知").Parent.Attribute("ID").Value);
            XElement docs = HeadPageLib.GetDataElement("InfoItemObject", dir.ToString(), 5);
            Assert.Equal(new[] { "放假通知" }, docs.Elements("Row").Select(r => r.Attribute("Caption").Value));

            using (Basic_MessagesDataClassesDataContext dc = new Basic_MessagesDataClassesDataContext())
            {
                // Admin's messages become valid 2 days ago, 1 day ago and tomorrow, plus one for
                // Root; the rows expected are Admin's already-valid ones, latest valid time first
                // (周报, then 请假单), and the second call narrows them to the 待办任务 title.
                foreach (var m in new[] { Tuple.Create(Admin, "待办任务", "请假单", -2), Tuple.Create(Admin, "电子邮件", "周报", -1), Tuple.Create(Admin, "电子邮件", "未到", 1), Tuple.Create(Root, "电子邮件", "别人的", -1) })
                    dc.Basic_Message.InsertOnSubmit(new Basic_Message { ID = Guid.NewGuid(), UserID = m.Item1, UserName = "", Title = m.Item2, Code = "", Caption = m.Item3, Content = "", URL = "/m.aspx", Type = "", ValidTime = DateTime.Now.AddDays(m.Item4), DisabledTime = DateTime.Now.AddDays(30) });
                dc.SubmitChanges();
            }
            // Message rows are for the signed-in member, so these calls run inside a request.
            InRequest(() =>
            {
                Assert.Equal(new[] { "周报", "请假单" }, HeadPageLib.GetDataElement("MessagesItemObject", "", 5).Elements("Row").Select(r => r.Attribute("Caption").Value));
                Assert.Equal(new[] { "请假单" }, HeadPageLib.GetDataElement("MessagesItemObject", "待办任务", 5).Elements("Row").Select(r => r.Attribute("Caption").Value));
            });
        }

        [Fact]
        public void ShortcutTemplatesAreAddedRenamedReorderedAndRemoved()
        {
            Guid mail = Guid.NewGuid(), plan = Guid.NewGuid(), hr = Guid.NewGuid();
            ShortcutTemplate t = ShortcutTemplate.GetShortcutTemplate("办公");
            // Orders 5, 1 and 3 are expected back renumbered by order: 计划 1, 人事 2, 邮件 3; the icon
            // bytes must survive the round trip.
            t.Add(new Shortcut { AppID = mail, Name = "邮件", Order = 5, ICON = new Binary(new byte[] { 1, 2, 3 }) });
            t.Add(new Shortcut { AppID = plan, Name = "计划", Order = 1 });
            t.Add(new Shortcut { AppID = hr, Name = "人事", Order = 3 });
            // Adds stay on the template object until Update, and the template is reloaded so the
            // assertions check what was stored.
            t.Update();
            t = ShortcutTemplate.GetShortcutTemplate("办公");
            Assert.Equal(new[] { "计划1", "人事2", "邮件3" }, t.Shortcuts.Select(s => s.Name + s.Order));
            Assert.Equal(new byte[] { 1, 2, 3 }, t.Shortcuts.Last().ICON.ToArray());

            t.Shortcuts.First().Name = "工作计划";
            // Order 0 moves 邮件 ahead of 工作计划; with 人事 removed, the two are renumbered 1 and 2 on
            // Update.
            t.Shortcuts.Last().Order = 0;
            t.Remove(t.Shortcuts.Single(s => s.AppID == hr));
            t.Update();
            Assert.Equal(new[] { "邮件1", "工作计划2" }, ShortcutTemplate.GetShortcutTemplate("办公").Shortcuts.Select(s => s.Name + s.Order));
            Assert.Contains("办公", ShortcutTemplate.GetNames());

            // A member's own shortcut to the mail app; DeleteApplication is expected to remove it
            // along with the template entry that has the same AppID.
            Execute("insert into Basic_Shortcut(ID,MemberID,AppID) values('" + Guid.NewGuid() + "','" + Admin + "','" + mail + "')");
            Basic_Shortcut.Common.DeleteApplication(mail);
            Assert.Equal(new[] { "工作计划" }, ShortcutTemplate.GetShortcutTemplate("办公").Shortcuts.Select(s => s.Name));
            Assert.Equal(0, Scalar("select count(*) from Basic_Shortcut where AppID='" + mail + "'"));

            ShortcutTemplate.DeleteName("办公");
            Assert.DoesNotContain("办公", ShortcutTemplate.GetNames());
        }

        [Fact]
        public void DeletingAProgramDeletesTheMemberApplicationsThatPointAtIt()
        {
            Style.Init();
            JALSALIA.ProgramLibrary.Program p = new JALSALIA.ProgramLibrary.Program { Code = "notice", Title = "通知", URL = "/notice.aspx", Sort = "", FlowSort = "", ProgramSort = "", Manager = "", Explain = "" };
            JALSALIA.Extensions.ProgramLibrary.InsertProgram(p);
            Guid deptApp = Guid.NewGuid(), ownApp = Guid.NewGuid(), otherApp = Guid.NewGuid();
            // Two applications point at the program, one for Root and one for Admin; the third
            // points at a random program ID and must survive.
            Execute("insert into Basic_MemberApplication(ID,MemberID,ProgramID) values('" + deptApp + "','" + Root + "','" + p.ID + "')");
            Execute("insert into Basic_MemberApplication(ID,MemberID,ProgramID) values('" + ownApp + "','" + Admin + "','" + p.ID + "')");
            Execute("insert into Basic_MemberApplication(ID,MemberID,ProgramID) values('" + otherApp + "','" + Admin + "','" + Guid.NewGuid() + "')");
            List<string> deleted = new List<string>();
            // Records the application ID, plus the parent member's name when the event gives one.
            JALSALIA.Extensions.MemberApplication.DeleteEventHandler onDelete = (s, e) => deleted.Add(e.Application.Attribute("ID").Value + (e.ParentMember == null ? "" : " " + e.ParentMember.Name));
            JALSALIA.Extensions.MemberApplication.OnDelete += onDelete;
            try
            {
                JALSALIA.Extensions.ProgramLibrary.DeleteProgram(p);
            }
            finally
            {
                JALSALIA.Extensions.MemberApplication.OnDelete -= onDelete;
            }
            // Sets make the order of the two events irrelevant; the Root application reports 本单位
            // as parent, Admin's own reports none.
            Assert.Equal(new HashSet<string> { deptApp + " 本单位", ownApp.ToString() }, new HashSet<string>(deleted));
            Assert.Null(JALSALIA.MemberApplication.Instance.GetApplication(deptApp));
            Assert.Null(JALSALIA.MemberApplication.Instance.GetApplication(ownApp));
            // Only otherApp may remain in the cached application XML, so no other member
            // applications can be in the database when this runs.
            Assert.Equal(new[] { otherApp.ToString() }, JALSALIA.Extensions.MemberApplication.Application.Descendants("Application").Select(a => a.Attribute("ID").Value));
        }

        [Fact]
        public void EveryPortalMapWritesAndReadsItsTable()
        {
            Guid id = Guid.NewGuid();
            // Each Save inserts through a fresh DataContext, so a mapping that can't write its
            // table fails at SubmitChanges.
            Save(new PlatformManage.HeadPageMagage.App_Head_ShowSettion { Location = 1, Taxis = 1, Source = "InfoCenterDir", Amount = 5, Parameter = "通知公告" });
            Save(new Basic_Application.Basic_ApplicationTemplate { TID = id, TName = "办公", AppID = id });
            Save(new Basic_Application.Basic_AppTemplateLibrary { AppID = id, DeptID = "", Title = "邮件", Parameter = "", OpenMode = "", IP = "", StyleID = id, Icon = new Binary(new byte[] { 9 }), Index = 1 });
            Save(new Applications.MemberSystem.App_RecentContact { GroupID = id, MemberID = id, ContactID = id, ContactName = "张三", CityCode = "", ContactDate = DateTime.Today });
            Save(new Applications.MemberSystem.App_RecentContact_Group { ID = id, Name = "同事", MemberID = id });
            // id is expected to be filled in by the database on submit, so a positive value shows
            // the generated key is read back.
            Assert.True(Save(new PlatformApplications.WfUserIdea.App_UserIdea { UserID = id, UserIdea = "同意", isshare = true }).id > 0);
            Assert.True(Save(new PlatformApplications.RedHeads.App_RedHead { name = "红头" }).id > 0);
            Assert.True(Save(new Applications.Resources.App_RM_ModifyChange { datetime = DateTime.Today, users = "", detail = "", detail_count = 2, price = 1.2345m, memo = "" }).id > 0);
            Assert.True(Save(new Applications.Resources.App_RM_UseLog { start_datetime = DateTime.Today, users = "", duty_users = "", locality = "", memo = "", vehicle_driver = "", vehicle_mileage_number = 10 }).id > 0);
            // The document whose ID the read log, modify log and purview rows below refer to,
            // placed in the Notice directory.
            AddDocument(new Guid(Notice), "公告", 0, 1, id);
            Save(new Applications.InfoCenter.App_Info_ReadLog { InfoID = id, UserID = id, ReadDate = DateTime.Today, ReadPersonName = "张三" });
            Save(new Applications.InfoCenter.App_Info_ModifyLog { InfoID = id, UserID = id, ModifiedDate = DateTime.Today, ModifiedPersonName = "张三" });
            Save(new Applications.InfoCenter.App_Info_Purview { InfoID = id, MemberID = id });
            using (DataContext dc = new DataContext(db.ConnectionString))
            {
                Applications.InfoCenter.App_Info_Document doc = dc.GetTable<Applications.InfoCenter.App_Info_Document>().Single(d => d.ID == id);
                // The document's associations load through the mappings: its directory's title and
                // one row each of read log, modify log and purview; price must keep all four
                // decimal places of 1.2345.
                Assert.Equal(new object[] { "通知公告", 1, 1, 1, 1.2345m }, new object[] { doc.App_Info_Directory.Title, doc.App_Info_ReadLog.Count, doc.App_Info_ModifyLog.Count, doc.App_Info_Purview.Count,
                    dc.GetTable<Applications.Resources.App_RM_ModifyChange>().Single().price });
                Assert.Equal(new byte[] { 9 }, dc.GetTable<Basic_Application.Basic_AppTemplateLibrary>().Single(a => a.AppID == id).Icon.ToArray());
            }
        }

        /// <summary>
        /// Returns the same instance, so members the database assigns on SubmitChanges can be read
        /// by the caller.
        /// </summary>
        private T Save<T>(T entity) where T : class
        {
            using (DataContext dc = new DataContext(db.ConnectionString))
            {
                dc.GetTable<T>().InsertOnSubmit(entity);
                dc.SubmitChanges();
            }
            return entity;
        }

        private void AddDocument(Guid dir, string title, int published, int disabled, Guid? id = null)
        {
            // published and disabled are day offsets from now for PDate and DisabledDate, e.g. -1
            // and 30 give a document that went live yesterday and lapses in 30 days; id defaults
            // to a new GUID.
            Save(new Applications.InfoCenter.App_Info_Document { ID = id ?? Guid.NewGuid(), DirID = dir, Title = title, Content = "", author = "", promulgator = Admin, Index = "",
                PDate = DateTime.Now.AddDays(published), DisabledDate = DateTime.Now.AddDays(disabled), Source = "", SaveLocus = "", promulgatorName = "", ContentText = "", TextType = "" });
        }

        private void Execute(string sql)
        {
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            {
                con.Open();
                new SqlCommand(sql, con).ExecuteNonQuery();
            }
        }

        private int Scalar(string sql)
        {
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            {
                con.Open();
                // ExecuteScalar returns the count boxed, so it goes through Convert.ToInt32.
                return Convert.ToInt32(new SqlCommand(sql, con).ExecuteScalar());
            }
        }

        // 在一个请求中运行, 会话如 Global.asax 的 Session_Start 以设置所指成员登录 (Mono: 放回 System.Web 换掉的配置系统, 见 PlatformTests)
        private static void InRequest(Action action)
        {
            HttpContext context = Database.Request();
            try
            {
                // The configured member ID string goes into the session before the action runs,
                // since the calls under test read the signed-in member from there.
                context.Session["memid"] = ConfigurationManager.AppSettings["OnLineMemberID"];
                action();
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }

    // 日历: 每周休息日, 调休上班日, 节假日, 以周一为第 0 天
    public class CalendarTests
    {
        [Fact]
        public void HolidayRules()
        {
            // Dates as the text of day elements, each tagged WorkDay or holiday.
            XElement days = XElement.Parse("<days><day type='WorkDay'>2024-02-04</day><day type='holiday'>2024-10-01</day></days>");
            // Rest days are weekday numbers with Monday as 0, tested against the second argument:
            // "6,0" holds 0, so true; "16,0" holds 6 only inside 16, so false, as whole items are
            // matched.
            Assert.True(CalendarUtility.IsHoliDay("6,0", "0"));
            Assert.False(CalendarUtility.IsHoliDay("16,0", "6"));
            Assert.True(new DateTime(2024, 2, 4).IsTempWorkDay(days));
            Assert.False(new DateTime(2024, 10, 1).IsTempWorkDay(days));
            Assert.True(new DateTime(2024, 10, 1).IsTempHoliDay(days));
            // A null day list gives false rather than throwing.
            Assert.False(new DateTime(2024, 2, 4).IsTempHoliDay(null));
            // The three dates are a Sunday, a Monday and a Saturday, giving 6, 0 and 5 with Monday
            // as day 0.
            Assert.Equal(new[] { 6, 0, 5 }, new[] { new DateTime(2024, 2, 4), new DateTime(2024, 2, 5), new DateTime(2024, 2, 10) }.Select(d => d.GetDayOfWeekByMonday()));
        }
    }
}
