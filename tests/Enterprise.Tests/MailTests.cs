/*
 * Checks internal mail inside a simulated request with a signed-in member. Each test creates new
 * members under Root straight in Basic_Members, signs one in, and saves mail to the "draft",
 * "receive" or "send" box. It then checks the loaded mail, the App_Mail_Index rows, the messages
 * raised for receivers, and each member's used mailbox size. Used size counts body characters plus
 * attachment bytes and does not count the title. Because every member is a new Guid, tests do not
 * see each other's mail.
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
using Applications.EMail;
using Xunit;

namespace Enterprise.Tests
{
    // 内部邮件: 草稿, 发送, 附件, 收发草稿箱的打开/列表/删除, 邮箱容量; 在登录成员的请求中运行
    [Collection("Database")]
    public class MailTests : IDisposable
    {
        private static readonly Guid Root = new Guid("a0000000-0000-0000-0000-000000000001");
        private readonly Database db;

        public MailTests(Database db)
        {
            this.db = db;
        }

        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so the signed-in
        /// context is cleared between tests.
        /// </summary>
        public void Dispose()
        {
            HttpContext.Current = null;
        }

        [Fact]
        public void ADraftIsSavedLoadedAndSavedAgainChargingItsSize()
        {
            Guid a = Person(Root, "赵一"), b = Person(Root, "钱二");
            SignIn(a);
            SimpleMail mail = new SimpleMail(a.ToString(), b.ToString(), "周报", "本周完成三项");
            // SaveTo returns true when the save succeeds; the sender is charged for the draft.
            Assert.True(mail.SaveTo("draft"));

            SimpleMail draft = MailHelper.DraftMailsLoad(new[] { mail.MailID }).Single();
            Assert.Equal(new[] { "周报", "本周完成三项", b.ToString() }, new[] { draft.Title, draft.Body, draft.OriginalTo });
            Assert.Equal("本单位/赵一", draft.From.MemberDeptPath);
            // 6 is the length of the six-character body; the two-character title is not counted.
            Assert.Equal(6, MailHelper.GetMemberMailBoxUseSize(a));

            draft.Body = "本周完成三项, 下周两项";
            Assert.True(draft.SaveTo("draft"));
            Assert.Equal("本周完成三项, 下周两项", SimpleMail.Load(mail.MailID, "draft").Body);
            // Saving the draft again replaces the charge rather than adding to it: the new
            // 12-character body leaves 12, not 6 + 12.
            Assert.Equal(draft.Body.Length, MailHelper.GetMemberMailBoxUseSize(a));
        }

        [Fact]
        public void AMailSentToDepartmentsAndPeopleInThemReachesEachOnceWithAMessage()
        {
            // 销售部 (销售员 李四) 下有 销售二部 (销售员 周五); 发给两个部门和李四
            Guid a = Person(Root, "孙三"), d = Member(Root, "Dept", "销售部"), d2 = Member(d, "Dept", "销售二部");
            Guid p1 = Person(Member(d, "Station", "销售员"), "李四"), p2 = Person(Member(d2, "Station", "销售员"), "周五");
            // The receiver list mixes two department IDs and a person ID, separated by semicolons.
            string to = d + ";" + d2 + ";" + p1;
            SignIn(a);
            SimpleMail draft = new SimpleMail(a.ToString(), to, "开会", "明天开会");
            Assert.True(draft.SaveTo("draft"));

            // 打开草稿, 改正文后发送 (收件箱与发件箱), 删去草稿
            SimpleMail mail = SimpleMail.Load(draft.MailID, "draft");
            mail.Body = "明天上午九点在三楼开会";
            List<string> full = new List<string>();
            // The ref list collects receivers whose mailbox was too full; here it stays empty.
            Assert.True(mail.SaveTo("receive", ref full));
            Assert.True(mail.SaveTo("send"));
            SimpleMail.DeleteDraftMails(new[] { draft.MailID });

            Assert.Empty(full);
            // Departments are expanded, sub-departments included, and a person named twice,
            // directly and through a department, gets exactly one index row.
            Assert.Equal(new[] { p1, p2 }.OrderBy(g => g), Index(mail.MailID).Select(i => i.InceptMember).OrderBy(g => g));
            foreach (Guid p in new[] { p1, p2 })
            {
                Assert.Equal(mail.Body.Length, MailHelper.GetMemberMailBoxUseSize(p));
                // Every receiver gets one "电子邮件" message that links to the receive page for this
                // mail.
                Basic_Messages.Messages.Message m = Basic_Messages.Messages.FindMessages("电子邮件", mail.MailID.ToString(), "", p, null, "开会", null).Single();
                Assert.Equal("/applications/email/MailReceiveContent.aspx?ID=" + mail.MailID, m.URL);
            }
            // The draft was deleted, so the sender is charged only for the sent copy.
            Assert.Equal(mail.Body.Length, MailHelper.GetMemberMailBoxUseSize(a));
            // The sent copy keeps the receiver list exactly as it was entered.
            Assert.Equal(to, SimpleMail.Load(mail.MailID, "send").OriginalTo);
            Assert.True(SimpleMail.Load(mail.MailID, "send").Delete());
            Assert.Equal(0, MailHelper.GetMemberMailBoxUseSize(a));
        }

        [Fact]
        public void AttachmentsAndLinkedImagesAreCopiedWithTheMailAndCounted()
        {
            Guid a = Person(Root, "吴六"), b = Person(Root, "郑七");
            SignIn(a);
            // 页面上传的文件在临时文件夹
            string upload = Share.IO.GetTempRelativePath(Guid.NewGuid().ToString("N"));
            File.WriteAllText(Share.IO.GetAbsolutePath(upload) + "Report.txt", "0123456789");
            File.WriteAllText(Share.IO.GetAbsolutePath(upload + "Img/") + "Logo.png", "PNG");
            string body = "<img src=\"" + upload + "Img/Logo.png\">";

            // The last two arguments are one attachment file and a folder of images the body links
            // to.
            SimpleMail mail = new SimpleMail(a.ToString(), b.ToString(), "附件", body, upload + "Report.txt", upload + "Img/");
            Assert.True(mail.SaveTo("receive"));

            // The receive box is read as the signed-in member, so the receiver has to sign in
            // first.
            SignIn(b);
            SimpleMail received = MailHelper.ReceiveMailsLoad(new[] { mail.MailID }).Single();
            Assert.Equal(new[] { "Report.txt" }, received.Attachments.Select(f => f.Name));
            Assert.Equal(new[] { "Logo.png" }, received.LinkResource.Select(f => f.Name));
            Assert.Equal("0123456789", File.ReadAllText(received.Attachments[0].AbsolutePath));
            // The image link in the body is rewritten to point at the mail's own copy, under
            // "Image/".
            Assert.Contains("Display.ashx?Code=" + received.FilesRelativePath + "Image/Logo.png", received.Body);
            // 13 is the 10-byte attachment plus the 3-byte image, added to the length of the
            // original body.
            Assert.Equal(body.Length + 13, received.Size);
            Assert.Equal(received.Size, MailHelper.GetMemberMailBoxUseSize(b));
        }

        [Fact]
        public void MailsAreOpenedListedAndDeletedInEachBox()
        {
            Guid a = Person(Root, "王八"), b = Person(Root, "冯九"), c = Person(Root, "陈十");
            SignIn(a);
            SimpleMail mail = new SimpleMail(a.ToString(), b + ";" + c, "通知", "放假");
            Assert.True(mail.SaveTo("receive"));
            Assert.True(mail.SaveTo("send"));
            SimpleMail draft = new SimpleMail(a.ToString(), b.ToString(), "草稿", "未写完");
            Assert.True(draft.SaveTo("draft"));

            Assert.Single(MailHelper.SendMailsLoad(new[] { mail.MailID }));
            SimpleMail.DeleteSendMails(new[] { mail.MailID });
            // With the sent copy gone, 3 is what remains: the length of the draft body.
            Assert.Equal(3, MailHelper.GetMemberMailBoxUseSize(a));
            Assert.True(MailHelper.DraftMailsLoad(new[] { draft.MailID }).Single().Delete());
            Assert.Equal(0, MailHelper.GetMemberMailBoxUseSize(a));
            Assert.Empty(MailHelper.SendMailsLoad(new[] { mail.MailID }).Concat(MailHelper.DraftMailsLoad(new[] { draft.MailID })));

            // 乙打开后删除: 丙仍持有该邮件; 丙批量删除后邮件与文件夹都不在了
            SignIn(b);
            // The first receiver's delete removes only that receiver's copy, size and message.
            Assert.True(SimpleMail.Load(mail.MailID, "receive").Delete());
            Assert.Null(SimpleMail.Load(mail.MailID, "receive"));
            Assert.Equal(0, MailHelper.GetMemberMailBoxUseSize(b));
            Assert.Empty(Basic_Messages.Messages.FindMessages("电子邮件", mail.MailID.ToString(), "", b, null, "通知", null));
            SignIn(c);
            Assert.NotNull(SimpleMail.Load(mail.MailID, "receive"));
            SimpleMail.DeleteReceiveMails(new[] { mail.MailID });
            Assert.Null(SimpleMail.Load(mail.MailID, "receive"));
            Assert.Equal(0, MailHelper.GetMemberMailBoxUseSize(c));
            // Once the last receiver deletes, the index rows, the receive row and the attachment
            // folder are all gone.
            Assert.Empty(Index(mail.MailID));
            using (App_MailDataClassesDataContext dc = new App_MailDataClassesDataContext())
            {
                Assert.False(dc.App_Mail_Receive.Any(r => r.ID == mail.MailID));
            }
            Assert.False(Directory.Exists(Share.IO.GetAbsolutePath(Share.IO.GetAccessoryRelativePath(mail.Date, "MailReceive", mail.MailID.ToString()).TrimEnd('/'))));
        }

        [Fact]
        public void TheQuotaIsTheDefaultSizeLessWhatTheMailboxesHold()
        {
            // A member with no size record of their own gets the default maximum.
            Assert.Equal(104857600, MailHelper.GetMailBoxDefaultSize());
            Guid a = Person(Root, "褚一"), b = Person(Root, "卫二");
            Assert.Equal(104857600, MailHelper.GetMemberMailBoxMaxSize(a));
            Assert.Equal(0, MailHelper.GetMemberMailBoxUseSize(a));
            SignIn(a);
            Assert.True(new SimpleMail(a.ToString(), b.ToString(), "草稿", "一二三").SaveTo("draft"));
            SimpleMail sent = new SimpleMail(a.ToString(), b.ToString(), "信", "四五六七");
            Assert.True(sent.SaveTo("receive") && sent.SaveTo("send"));
            // 7 is the 3-character draft plus the 4-character sent copy; the receiver's copy is
            // not charged to the sender.
            Assert.Equal(7, MailHelper.GetMemberMailBoxUseSize(a));
            Assert.Equal(104857600 - 7, MailHelper.GetMemberMailBoxUnuseSize(a));

            // 没有容量记录的成员: 已用空间由各邮箱中的邮件算出
            using (App_MailDataClassesDataContext dc = new App_MailDataClassesDataContext())
            {
                // Deletes the two members' size records, but the Guid.Empty row must stay.
                dc.App_Mail_Size.DeleteAllOnSubmit(dc.App_Mail_Size.Where(s => s.MemberID == a || s.MemberID == b));
                dc.SubmitChanges();
                Assert.True(dc.App_Mail_Size.Any(s => s.MemberID == Guid.Empty));
            }
            // With no size record, used space is worked out again from each box: 7 for the sender
            // and 4 for the receiver.
            Assert.Equal(7, MailHelper.GetMemberMailBoxUseSize(a));
            Assert.Equal(4, MailHelper.GetMemberMailBoxUseSize(b));
        }

        [Fact]
        public void AMailOverTheReceiversQuotaIsRefusedForHim()
        {
            Guid a = Person(Root, "蒋三"), b = Person(Root, "沈四"), c = Person(Root, "韩五");
            SignIn(a);
            using (App_MailDataClassesDataContext dc = new App_MailDataClassesDataContext())
            {
                // Gives one receiver a 10-character maximum.
                dc.App_Mail_Size.InsertOnSubmit(new App_Mail_Size { MemberID = b, MaxSize = 10, UseSize = 0, UnuseSize = 10 });
                dc.SubmitChanges();
            }
            // The body has 13 characters, more than that receiver's 10 but within the other
            // receiver's default.
            SimpleMail mail = new SimpleMail(a.ToString(), b + ";" + c, "大邮件", "这封邮件的正文超过了十个字");
            List<string> full = new List<string>();
            // The save still succeeds; only the receiver who is full is listed in full.
            Assert.True(mail.SaveTo("receive", ref full));

            Assert.Equal(new[] { b.ToString() }, full);
            // The full receiver keeps an index row marked IsFull but is neither charged nor sent a
            // message.
            Assert.True(Index(mail.MailID).Single(i => i.InceptMember == b).IsFull);
            Assert.Equal(0, MailHelper.GetMemberMailBoxUseSize(b));
            Assert.Empty(Basic_Messages.Messages.FindMessages("电子邮件", mail.MailID.ToString(), "", b, null, "大邮件", null));
            Assert.Equal(13, MailHelper.GetMemberMailBoxUseSize(c));
            Assert.Single(Basic_Messages.Messages.FindMessages("电子邮件", mail.MailID.ToString(), "", c, null, "大邮件", null));
        }

        /// <summary>
        /// Reads the index rows for one mail; the tests expect one row per receiver.
        /// </summary>
        private static List<App_Mail_Index> Index(Guid mail)
        {
            using (App_MailDataClassesDataContext dc = new App_MailDataClassesDataContext())
            {
                return dc.App_Mail_Index.Where(i => i.MailID == mail).ToList();
            }
        }

        // 请求中的登录成员, 如 Global.asax 的 Session_Start
        private static void SignIn(Guid member)
        {
            // Database.Request returns a context with a session; the member is stored under
            // OnLineUser and under both ID key spellings.
            HttpContext context = Database.Request();
            context.Session["OnLineUser"] = new JALSALIA.OnLineUser(member);
            context.Session["memid"] = context.Session["MemID"] = member.ToString();
        }

        private Guid Person(Guid parent, string name)
        {
            return Member(parent, "Personnel", name);
        }

        /// <summary>
        /// Inserts the member row with parameters and OrderID 1; type is "Dept", "Station" or
        /// "Personnel", as the tests use it.
        /// </summary>
        private Guid Member(Guid parent, string type, string name)
        {
            Guid id = Guid.NewGuid();
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("insert into Basic_Members(ID,ParentID,Type,Name,OrderID) values(@ID,@ParentID,@Type,@Name,1)", con);
                cmd.Parameters.AddWithValue("@ID", id);
                cmd.Parameters.AddWithValue("@ParentID", parent);
                cmd.Parameters.AddWithValue("@Type", type);
                cmd.Parameters.AddWithValue("@Name", name);
                con.Open();
                cmd.ExecuteNonQuery();
            }
            return id;
        }
    }
}
