/*
 * Maps the internal mail tables to LINQ to SQL entities and exposes all of them through one
 * DataContext. The context looks up its connection string by name in the application configuration
 * when it is constructed, so a missing entry fails at that point with a null reference. Inbox
 * mail, per-recipient index rows, sent mail and drafts each have their own table. A mail reaches
 * its recipients through index rows keyed by mail and recipient. None of the columns set
 * UpdateCheck, so LINQ to SQL compares every column's original value when it updates or deletes a
 * row.
 */
using System;
using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Applications.EMail
{
    /// <summary>
    /// 内部邮件 (表 App_Mail_*)
    /// </summary>
    public class App_MailDataClassesDataContext : DataContext
    {
        /// <summary>
        /// Static and shared by every context, so the attribute mapping is built once rather than
        /// for each new context.
        /// </summary>
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        public App_MailDataClassesDataContext()
            : base(ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString"].ConnectionString, mappingSource)
        {
        }

        /// <summary>
        /// Each table property calls GetTable on every access and gets back the context's own Table
        /// for that type, so all five share this context's change tracking.
        /// </summary>
        public Table<App_Mail_Size> App_Mail_Size { get { return GetTable<App_Mail_Size>(); } }
        public Table<App_Mail_Receive> App_Mail_Receive { get { return GetTable<App_Mail_Receive>(); } }
        public Table<App_Mail_Index> App_Mail_Index { get { return GetTable<App_Mail_Index>(); } }
        public Table<App_Mail_Send> App_Mail_Send { get { return GetTable<App_Mail_Send>(); } }
        public Table<App_Mail_Draft> App_Mail_Draft { get { return GetTable<App_Mail_Draft>(); } }
    }

    /// <summary>
    /// 收件箱邮件: 一封邮件一行, 各收件人经 App_Mail_Index 取得
    /// </summary>
    [Table(Name = "dbo.App_Mail_Receive")]
    public class App_Mail_Receive
    {
        [Column(IsPrimaryKey = true)] public Guid ID { get; set; }
        [Column] public Guid SendMember { get; set; }
        [Column] public string SendMemberOrganize { get; set; }
        [Column] public string InceptMembers { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Body { get; set; }
        [Column] public long Size { get; set; }
        [Column] public DateTime Date { get; set; }
        [Column] public int Exigence { get; set; }
        [Column] public string BeFull { get; set; }
        [Column] public string DeletedByMember { get; set; }
        [Column] public string IsNewMail { get; set; }
        [Column] public bool IsInternetMail { get; set; }
    }

    /// <summary>
    /// 收件索引: 收件人收到的邮件 (IsFull 为邮箱容量不足)
    /// </summary>
    [Table(Name = "dbo.App_Mail_Index")]
    public class App_Mail_Index
    {
        /// <summary>
        /// MailID and InceptMember together form the key, so there is one index row per mail and
        /// recipient, and inserting the same pair twice is rejected.
        /// </summary>
        [Column(IsPrimaryKey = true)] public Guid MailID { get; set; }
        [Column(IsPrimaryKey = true)] public Guid InceptMember { get; set; }
        [Column] public bool IsFull { get; set; }
        [Column] public bool IsNew { get; set; }
    }

    /// <summary>
    /// 发件箱邮件
    /// </summary>
    [Table(Name = "dbo.App_Mail_Send")]
    public class App_Mail_Send
    {
        [Column(IsPrimaryKey = true)] public Guid ID { get; set; }
        [Column] public string Title { get; set; }
        [Column] public Guid SendMember { get; set; }
        [Column] public string InceptMembers { get; set; }
        [Column] public string Body { get; set; }
        [Column] public long Size { get; set; }
        [Column] public DateTime Date { get; set; }
        [Column] public Guid ReceiveID { get; set; }
        [Column] public string IsChecked { get; set; }
        [Column] public string MailAddress { get; set; }
        [Column] public int Exigence { get; set; }
    }

    /// <summary>
    /// 草稿箱邮件
    /// </summary>
    [Table(Name = "dbo.App_Mail_Draft")]
    public class App_Mail_Draft
    {
        [Column(IsPrimaryKey = true)] public Guid ID { get; set; }
        [Column] public string Title { get; set; }
        [Column] public Guid SendMember { get; set; }
        [Column] public string InceptMembers { get; set; }
        [Column] public string Body { get; set; }
        [Column] public long Size { get; set; }
        [Column] public DateTime Date { get; set; }
        [Column] public int Exigence { get; set; }
        [Column] public string MailAddress { get; set; }
    }
}
