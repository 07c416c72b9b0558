/*
 * Exercises platform services against the shared test database: program library changes and their
 * static events, the signed-in user read from a session entry, examine rules walking department,
 * station and personnel rows, and the dictionary cache. Tests in the Database collection get the
 * injected Database fixture, whose connection string AddMember uses to write Basic_Members rows
 * directly. Cached searches the program library's in-memory XML, so each change can be checked
 * right after the call that made it. AttachmentTests writes a file under a dated temp folder and
 * checks that a relative path and an absolute path describe the same attachment.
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
using Applications.Examine;
using Xunit;

namespace Enterprise.Tests
{
    // 平台服务: 程序库, 登录用户, 组织机构 (经考核成员规则), 数据字典缓存
    [Collection("Database")]
    public class PlatformTests
    {
        /// <summary>
        /// Expected ID of the signed-in user's only parent department; also the parent of the test
        /// department and the Manager of the inserted program.
        /// </summary>
        private static readonly Guid Root = new Guid("a0000000-0000-0000-0000-000000000001");
        private readonly Database db;

        public PlatformTests(Database db)
        {
            this.db = db;
        }

        [Fact]
        public void ProgramsAreInsertedUpdatedAndDeletedRaisingTheirEvents()
        {
            // Records events in the order they are raised, so the last assertion checks insert,
            // then update, then delete, and that update sees the old title before the new one,
            // e.g. "update 请假>请假单".
            List<string> seen = new List<string>();
            JALSALIA.Extensions.ProgramLibrary.InsertEventHandler onInsert = (s, e) => seen.Add("insert " + e.Program.Title);
            JALSALIA.Extensions.ProgramLibrary.UpdateEventHandler onUpdate = (s, e) => seen.Add("update " + e.OldProgram.Attribute("Title").Value + ">" + e.Program.Title);
            JALSALIA.Extensions.ProgramLibrary.DeleteEventHandler onDelete = (s, e) => seen.Add("delete " + e.Program.Attribute("Title").Value);
            JALSALIA.Extensions.ProgramLibrary.OnInsert += onInsert;
            JALSALIA.Extensions.ProgramLibrary.OnUpdate += onUpdate;
            JALSALIA.Extensions.ProgramLibrary.OnDelete += onDelete;
            // The handlers are static, so they are detached in finally; otherwise a later test
            // raising these events would still append to this list.
            try
            {
                JALSALIA.ProgramLibrary.Program p = new JALSALIA.ProgramLibrary.Program
                {
                    Code = "leave", Title = "请假", URL = "/workflow/leave.aspx", Sort = "流程表单",
                    FlowSort = "", ProgramSort = "flowpage", Manager = Root.ToString(), Explain = ""
                };
                JALSALIA.Extensions.ProgramLibrary.InsertProgram(p);
                Assert.Equal("请假", Cached("leave").Attribute("Title").Value);
                // Inserting a program whose Sort value is new is expected to add that value to the
                // library's Sort list.
                Assert.Contains("流程表单", JALSALIA.ProgramLibrary.Instance.Sort);

                p.Title = "请假单";
                JALSALIA.Extensions.ProgramLibrary.UpdateProgram(p);
                Assert.Equal("请假单", Cached("leave").Attribute("Title").Value);

                // The same Program object is deleted, and the event reports the title as it stands
                // after the update, not the inserted one.
                JALSALIA.Extensions.ProgramLibrary.DeleteProgram(p);
                Assert.Null(Cached("leave"));
                Assert.Equal(new[] { "insert 请假", "update 请假>请假单", "delete 请假单" }, seen);
            }
            finally
            {
                JALSALIA.Extensions.ProgramLibrary.OnInsert -= onInsert;
                JALSALIA.Extensions.ProgramLibrary.OnUpdate -= onUpdate;
                JALSALIA.Extensions.ProgramLibrary.OnDelete -= onDelete;
            }
        }

        private static System.Xml.Linq.XElement Cached(string code)
        {
            // Returns null when no cached Program has the code, which is how the deletion is
            // checked; every Program element must carry a Code attribute or .Value throws.
            return JALSALIA.Extensions.ProgramLibrary.Programs.Elements("Program").FirstOrDefault(e => e.Attribute("Code").Value == code);
        }

        [Fact]
        public void TheSignedInUserIsTheMemberThatTheSettingNames()
        {
            // The context from Database.Request has a session; HttpContext.Current is reset in
            // finally so later tests don't run inside this request.
            HttpContext context = Database.Request();
            try
            {
                // 如 Global.asax 的 Session_Start
                Guid id = new Guid(ConfigurationManager.AppSettings["OnLineMemberID"]);
                // CurUser is read from this session entry, so it has to be set before the
                // assertions.
                context.Session["OnLineUser"] = new JALSALIA.OnLineUser(id);

                Assert.Equal("系统管理员", BaseData.Organize.User.CurUser.Name);
                Assert.Equal(Root, BaseData.Organize.User.CurUser.GetParentDepts().Single().ID);
                Assert.Contains(BaseData.Organize.User.GetUser(), p => p.ID == id);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void ExamineRulesFindDepartmentPeopleAndLeadersThroughStations()
        {
            // 部门 D: 岗位 正职 (P1), 分管 (P2), 科员 (P3, P1 兼)
            Guid d = Guid.NewGuid(), s1 = Guid.NewGuid(), s2 = Guid.NewGuid(), s3 = Guid.NewGuid();
            Guid p1 = Guid.NewGuid(), p2 = Guid.NewGuid(), p3 = Guid.NewGuid();
            // p1 gets two personnel rows, under s1 and s3, so one person holds two stations in the
            // department.
            AddMember(d, Root, "Dept", "生产部", 2);
            AddMember(s1, d, "Station", "部长", 1);
            AddMember(s2, d, "Station", "分管副总", 2);
            AddMember(s3, d, "Station", "科员", 3);
            AddMember(p1, s1, "Personnel", "张三", 1);
            AddMember(p2, s2, "Personnel", "李四", 1);
            AddMember(p3, s3, "Personnel", "王五", 1);
            AddMember(p1, s3, "Personnel", "张三", 2);

            // Member0 on the department is expected to give each person once, in station order, so
            // p1's second station does not repeat it; Member5 and Member7 started from p3 are
            // expected to give the holders of station order 1 and 2.
            Assert.Equal(new[] { p1, p2, p3 }, new Member0().GetUsers(d));
            Assert.Equal(new[] { p1 }, new Member5().GetUsers(p3));
            Assert.Equal(new[] { p2 }, new Member7().GetUsers(p3));
            // xUnit's Subset takes the superset first, so this checks that p1, p2 and p3 are all
            // among the users Member1 returns.
            Assert.Subset(new HashSet<Guid>(new Member1().GetUsers()), new HashSet<Guid> { p1, p2, p3 });
        }

        private void AddMember(Guid id, Guid parent, string type, string name, int order)
        {
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            {
                // Rows are never deleted; new GUIDs keep the IDs from clashing across runs.
                SqlCommand cmd = new SqlCommand("insert into Basic_Members(ID,ParentID,Type,Name,OrderID) values(@ID,@ParentID,@Type,@Name,@OrderID)", con);
                cmd.Parameters.AddWithValue("@ID", id);
                cmd.Parameters.AddWithValue("@ParentID", parent);
                cmd.Parameters.AddWithValue("@Type", type);
                cmd.Parameters.AddWithValue("@Name", name);
                cmd.Parameters.AddWithValue("@OrderID", order);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void TheDictionaryCacheHoldsRootItemsWithTheirChildren()
        {
            // Single throws unless exactly one root Item has this code; its nested Item elements
            // are the cached children, 12 of them.
            System.Xml.Linq.XElement prefixes = JALSALIA.Extensions.Dictionary.Items.Elements("Item").Single(e => e.Attribute("Code").Value == "Stock_PreCode");
            Assert.Equal(12, prefixes.Elements("Item").Count());
            Assert.Equal("RK", prefixes.Elements("Item").Single(e => e.Attribute("Code").Value == "Stock_InputPreCode").Attribute("Value").Value);
        }
    }

    // Share.IO 经邮件附件: 站点下的相对路径, 大小, 显示地址
    public class AttachmentTests
    {
        [Fact]
        public void AnAttachmentIsDescribedByItsPathUnderTheSite()
        {
            // The returned folder is site-relative, expected to start with /Temp/ and today's date
            // as yyyyMMdd, and to end with a separator, since the file name is appended directly.
            string folder = Share.IO.GetTempRelativePath(Guid.NewGuid().ToString("N"));
            string absolute = Share.IO.GetAbsolutePath(folder) + "note.txt";
            File.WriteAllText(absolute, "hello");

            Applications.EMail.SimpleAttachment byRelative = new Applications.EMail.SimpleAttachment(folder + "note.txt");
            Applications.EMail.SimpleAttachment byAbsolute = new Applications.EMail.SimpleAttachment(absolute);

            Assert.StartsWith("/Temp/" + DateTime.Now.ToString("yyyyMMdd") + "/", folder);
            // "hello" written by WriteAllText is 5 bytes, so Size counts bytes of the file on
            // disk.
            Assert.Equal(5, byRelative.Size);
            Assert.Equal("note.txt", byRelative.Name);
            Assert.Equal(folder + "note.txt", byRelative.DisplayUrl);
            // Built from the absolute path, the attachment still reports the same site-relative
            // path as the one built from it.
            Assert.Equal(folder + "note.txt", byAbsolute.RelativePath);
            Assert.Equal(5, byAbsolute.Size);
        }
    }
}
