/*
 * Holds one mail message in memory and moves it between three database-backed boxes (receive,
 * send, draft) and a per-mail directory of attachment and inline-image files. A mail is built from
 * address strings by the constructors, or reloaded through Load. Load picks a per-box loader by
 * box code; the loader reads the row for the session member and re-reads attachments and images
 * from the mail's file directory. SaveTo writes the mail into a box. For "receive" it delivers to
 * local recipients through one receive row plus one index row per recipient; for "send" and
 * "draft" it inserts or updates a single row owned by the sender. Each save path copies files
 * through GetSaveBody and adjusts the per-member used-size counters, and Delete and the static
 * bulk-delete methods undo rows, directories, short messages and size counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using JALSALIA.Extensions;

namespace Applications.EMail
{
    /// <summary>
    /// 表示一个邮件对象
    /// </summary>
    public class SimpleMail
    {
        
        #region 属性

        /// <summary>
        /// 获取或设置发件人
        /// </summary>
        public MemberAddress From { get { return _From; } set { _From = value; } }
        /// <summary>
        /// 获取收件人的列表
        /// </summary>
        public List<MemberAddress> To { get { return _To; } set { _To = value; } }
        /// <summary>
        /// 获取或设置邮件的标题
        /// </summary>
        public string Title { get { return _Title; } set { _Title = value; } }
        /// <summary>
        /// 获取原始的收件人字符串
        /// </summary>
        public string OriginalTo { get { return _OriginalTo; } set { _OriginalTo = value; } }
        /// <summary>
        /// 获取或设置邮件的正文内容
        /// </summary>
        public string Body { get { return _Body; } set { _Body = value; } }
        /// <summary>
        /// 获取或设置邮件ID
        /// </summary>
        public Guid MailID { get { return _MailID; } set { _MailID = value; } }
        /// <summary>
        /// 获取或设置邮件的大小
        /// </summary>
        public long Size { get { return _Size; } set { _Size = value; } }
        /// <summary>
        /// 获取或设置邮件的发送时间
        /// </summary>
        public DateTime Date { get { return _Date; } set { _Date = value; } }
        /// <summary>
        /// 获取或设置邮件超过邮箱容量限制的用户列表,以分号分隔
        /// </summary>
        public string BeFull { get { return _BeFull; } set { _BeFull = value; } }
        /// <summary>
        /// 邮件箱盒编码
        /// </summary>
        public string BoxCode { get { return _BoxCode; } private set { _BoxCode = value; } }
        /// <summary>
        /// 邮件文件存储的相对路径, 附件存放于该目录下, 文本引用资源存放于其下的Image目录
        /// </summary>
        public string FilesRelativePath { get { return _FilesRelativePath; } set { _FilesRelativePath = value; } }
        /// <summary>
        /// 获取或设置邮件的附件列表 一般仅作读取
        /// </summary>
        public List<SimpleAttachment> Attachments { get { return _Attachments; } set { _Attachments = value; } }
        /// <summary>
        /// 获取或设置邮件的文本内部引用资源(图片)列表 一般仅作读取
        /// </summary>
        public List<SimpleAttachment> LinkResource { get { return _LinkResource; } set { _LinkResource = value; } }
        
        #endregion

        #region 声明

        /// <summary>
        /// Starts null for the default constructor; the receive and draft log entries fall back to
        /// a fixed user name when it is still null.
        /// </summary>
        private MemberAddress _From = null;
        /// <summary>
        /// The lists start empty so the loaders can AddRange into them directly; setting one to
        /// null through its property makes those calls and the Sum calls throw.
        /// </summary>
        private List<MemberAddress> _To = new List<MemberAddress>();
        private string _Title = string.Empty;
        private string _OriginalTo = string.Empty;
        private string _Body = string.Empty;
        private Guid _MailID = Guid.Empty;
        /// <summary>
        /// Set by init and the loaders. When an existing send or draft row is saved again, SaveTo
        /// subtracts this value from the sender's used size before adding the new size.
        /// </summary>
        private long _Size = 0;
        /// <summary>
        /// Defaults to construction time. The save branches build the box directory from it, so a
        /// loaded mail keeps its stored date and reuses its existing directory.
        /// </summary>
        private DateTime _Date = DateTime.Now;
        private string _BeFull = string.Empty;
        /// <summary>
        /// Only the loaders set this. A mail from a constructor keeps the empty string, so Delete
        /// matches none of its branches and returns false.
        /// </summary>
        private string _BoxCode = string.Empty;
        /// <summary>
        /// Every file operation is relative to this value, so each save branch sets it to the
        /// target box directory before GetSaveBody runs.
        /// </summary>
        private string _FilesRelativePath = string.Empty;
        private List<SimpleAttachment> _Attachments = new List<SimpleAttachment>();
        private List<SimpleAttachment> _LinkResource = new List<SimpleAttachment>();

        #endregion

        #region 构造

        /// <summary>
        /// 默认的构造函数
        /// </summary>
        public SimpleMail() { }
        /// <summary>
        /// 创建一个邮件实例
        /// </summary>
        /// <param name="From">发件人 X@邮件服务器域名</param>
        /// <param name="To">收件人 X@邮件服务器域名;</param>
        /// <param name="Title">标题</param>
        /// <param name="Body">邮件内容</param>
        public SimpleMail(string From, string To, string Title, string Body)
        {
            init(From, To, Title, Body);
        }
        /// <summary>
        /// 创建一个邮件实例
        /// </summary>
        /// <param name="From">发件人 X@邮件服务器域名</param>
        /// <param name="To">收件人 X@邮件服务器域名;</param>
        /// <param name="Title">标题</param>
        /// <param name="Body">邮件内容</param>
        /// <param name="FileList">附件列表</param>
        /// <param name="LinkResource">引用资源列表</param>
        public SimpleMail(string From, string To, string Title, string Body, string FileList, string LinkResource)
        {
            // init must run first because the temporary path below is derived from the MailID that
            // init creates.
            init(From, To, Title, Body);
            // Both list arguments are optional; a null or empty string skips reading that list.
            if (!string.IsNullOrEmpty(FileList))
            {
                _Attachments.AddRange(MailHelper.GetAttachments(FileList));
            }
            if (!string.IsNullOrEmpty(LinkResource))
            {
                _LinkResource.AddRange(MailHelper.GetLinkResourceByPath(LinkResource));
            }
            // Adds every attachment and linked resource size to the body length set by init. For
            // example, a 200-character body with a 1000 attachment and a 500 image gives 1700.
            _Size += this.LinkResource.Sum(it => it.Size) + Attachments.Sum(it => it.Size);
            // A newly composed mail starts with a temporary path keyed by its MailID. SaveTo
            // replaces this with a box path before any files are copied.
            _FilesRelativePath = Share.IO.GetTempRelativePath(MailID.ToString());
        }
        /// <summary>
        /// 初始化基础参数
        /// </summary>
        /// <param name="From">发件人 X@邮件服务器域名</param>
        /// <param name="To">收件人 X@邮件服务器域名;</param>
        /// <param name="Title">标题</param>
        /// <param name="Body">邮件内容</param>
        private void init(string From, string To, string Title, string Body) 
        {
            MemberAddress _From = new MemberAddress(From);
            this._From = _From;
            // Recipients are parsed from the address string, while OriginalTo keeps the raw string
            // so that send and draft rows can store it unchanged.
            this._To = MailHelper.GetMemberAddress(To);
            // A null or empty title is replaced by a fixed default title.
            if (string.IsNullOrEmpty(Title))
                this._Title = "无标题邮件";
            else
                this._Title = Title;
            this._Body = Body;
            // Size starts as the body's character count; a null Body throws here.
            this._Size = this.Body.Length;
            this._Date = DateTime.Now;
            // Each instance gets a fresh ID. Send replaces it again at delivery time.
            this._MailID = Guid.NewGuid();
            this._OriginalTo = To;
        }

        #endregion

        #region 方法
        
        /// <summary>
        /// 根据邮件中已有附件获取正文
        /// </summary>
        /// <param name="Body">替换前的邮件正文</param>
        /// <returns>替换后的邮件正文</returns>
        private string GetSaveBody(string Body)
        {
            // Copies attachments into the directory named by FilesRelativePath and inline
            // resources into its Image subdirectory, then returns a copy of the body with inline
            // references rewritten to served URLs. The Body property itself is left unchanged.
            string AbsoluteFilePath = Share.IO.GetAbsolutePath(FilesRelativePath);
            string DisplayPath = string.Empty;
            // Lists the files already in the target directory, so that ones no longer in
            // Attachments can be removed when a stored mail is saved again.
            List<SimpleAttachment> TempAttachments = MailHelper.GetAttachmentsByPath(FilesRelativePath);

            //判断已删除附件 移除删除的文件
            foreach (var item in TempAttachments)
            {
                // Paths are compared case-insensitively. A file in the directory that has no
                // matching attachment entry is deleted from disk.
                SimpleAttachment attachment = Attachments.FirstOrDefault(it => it.AbsolutePath.ToLower() == item.AbsolutePath.ToLower());
                if (attachment == null)
                {
                    System.IO.File.Delete(item.AbsolutePath);
                }
            }
            //保存文件
            if (Attachments.Count > 0)
            {
                // The directory is created only when there is at least one attachment.
                if (!System.IO.Directory.Exists(AbsoluteFilePath))
                {
                    System.IO.Directory.CreateDirectory(AbsoluteFilePath);
                }
                //保存附件列表 - 处理附件
                foreach (var item in Attachments)
                {
                    var attachment = item as SimpleAttachment;
                    if (System.IO.File.Exists(attachment.AbsolutePath))
                    {
                        // The absolute path is joined directly to the name, so it must end with a
                        // separator. A file that already sits at its target (for example on a
                        // re-save) is not copied onto itself.
                        if (attachment.AbsolutePath.ToLower() != (AbsoluteFilePath + attachment.Name).ToLower())
                        {
                            // The overwrite flag lets a re-save replace the copy made by an
                            // earlier save.
                            System.IO.File.Copy(attachment.AbsolutePath, AbsoluteFilePath + attachment.Name, true);
                        }
                    }
                }
            }
            // Inline resources are kept apart in an Image subdirectory, which the loaders read
            // back separately.
            if (LinkResource.Count > 0)
            {
                if (!System.IO.Directory.Exists(AbsoluteFilePath + "Image"))
                {
                    System.IO.Directory.CreateDirectory(AbsoluteFilePath + "Image");
                }
                //保存文本引用资源 - 处理文本引用资源
                foreach (var item in LinkResource)
                {
                    var resource = item as SimpleAttachment;
                    if (System.IO.File.Exists(resource.AbsolutePath))
                    {
                        // For a relative path "R/" and a resource "a.png", the URL query becomes
                        // Code=R/Image/a.png.
                        DisplayPath = "/PublicFunction/FileManage/Display.ashx?Code=" + FilesRelativePath + "Image/" + resource.Name;
                        if (resource.AbsolutePath.ToLower() != (AbsoluteFilePath + "Image/" + resource.Name).ToLower())
                        {
                            System.IO.File.Copy(resource.AbsolutePath, AbsoluteFilePath + "Image/" + resource.Name, true);
                        }
                        // Every occurrence of the resource's old display URL in the body is
                        // replaced. It is matched literally (escaped) and case-insensitively. A
                        // resource whose source file is missing leaves the body untouched.
                        Body = System.Text.RegularExpressions.Regex.Replace(Body, System.Text.RegularExpressions.Regex.Escape(resource.DisplayUrl), DisplayPath, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                }
            }
            return Body;
        }
        /// <summary>
        /// 删除文件存储目录
        /// </summary>
        private void DeleteFiles()
        {
            // Removes the whole mail directory recursively, including Image. Nothing happens if it
            // does not exist; for a loaded mail the path is its box directory.
            if (System.IO.Directory.Exists(Share.IO.GetAbsolutePath(FilesRelativePath)))
            {
                System.IO.Directory.Delete(Share.IO.GetAbsolutePath(FilesRelativePath), true);
            }
        }
        /// <summary>
        /// 加载已收到的邮件
        /// </summary>
        /// <param name="ID">邮件ID</param>
        /// <returns>邮件信息</returns>
        private static SimpleMail LoadReceive(Guid ID)
        {
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                // The join requires an index row that links this mail to the session member;
                // without one the result is empty and the method returns null.
                var obj = from a in context.App_Mail_Receive
                          from b in context.App_Mail_Index.Where<App_Mail_Index>(it => it.MailID == a.ID && it.InceptMember == new Guid(System.Web.HttpContext.Current.Session["MemID"].ToString()) && it.MailID == ID)
                          select a;
                App_Mail_Receive receive = obj.FirstOrDefault<App_Mail_Receive>();

                if (receive != null)
                {
                    SimpleMail mail = new SimpleMail();
                    mail.MailID = receive.ID;
                    mail.From = new MemberAddress(receive.SendMember);
                    // InceptMembers is the semicolon-separated ID list written by Send. OriginalTo
                    // is not restored here, unlike in the send and draft loaders.
                    mail.To.AddRange(MailHelper.GetMemberAddress(receive.InceptMembers));
                    mail.Title = receive.Title;
                    mail.Body = receive.Body;
                    mail.Size = receive.Size;
                    mail.Date = receive.Date;
                    mail.BeFull = receive.BeFull;
                    // The directory path is rebuilt from the stored date, the box folder name and
                    // the ID.
                    mail.FilesRelativePath = Share.IO.GetAccessoryRelativePath(mail.Date, "MailReceive", mail.MailID.ToString());
                    // Inline resources are read from the Image subdirectory and attachments from
                    // the directory itself, the same layout GetSaveBody writes.
                    mail.LinkResource.AddRange(MailHelper.GetLinkResourceByPath(mail.FilesRelativePath + "Image/"));
                    mail.Attachments.AddRange(MailHelper.GetAttachmentsByPath(mail.FilesRelativePath));
                    // Setting the box code here is what lets Delete act on the loaded mail.
                    mail.BoxCode = "receive";
                    return mail;
                }
            }
            return null;
        }
        /// <summary>
        /// 加载发送的邮件
        /// </summary>
        /// <param name="ID">邮件ID</param>
        /// <returns>邮件</returns>
        private static SimpleMail LoadSend(Guid ID)
        {
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                // The session must hold a member ID in GUID form; a missing value throws.
                Guid MemID = new Guid(System.Web.HttpContext.Current.Session["MemID"].ToString());
                // Only a row sent by the session member is returned, so another member's ID yields
                // null.
                App_Mail_Send send = context.App_Mail_Send.FirstOrDefault<App_Mail_Send>(it => it.ID == ID && it.SendMember == MemID);
                if (send != null)
                {
                    SimpleMail mail = new SimpleMail();
                    mail.MailID = send.ID;
                    mail.From = new MemberAddress(send.SendMember);
                    mail.To.AddRange(MailHelper.GetMemberAddress(send.InceptMembers));
                    // Restoring the raw recipient string lets a later SaveTo write the same
                    // InceptMembers value back.
                    mail.OriginalTo = send.InceptMembers;
                    mail.Title = send.Title;
                    mail.Body = send.Body;
                    mail.Size = send.Size;
                    mail.Date = send.Date;
                    mail.FilesRelativePath = Share.IO.GetAccessoryRelativePath(mail.Date, "MailSend", mail.MailID.ToString());
                    mail.LinkResource.AddRange(MailHelper.GetLinkResourceByPath(mail.FilesRelativePath + "Image/"));
                    mail.Attachments.AddRange(MailHelper.GetAttachmentsByPath(mail.FilesRelativePath));
                    mail.BoxCode = "send";
                    return mail;
                }
            }
            return null;
        }
        /// <summary>
        /// 加载草稿箱的邮件
        /// </summary>
        /// <param name="ID">邮件ID</param>
        /// <returns>邮件</returns>
        private static SimpleMail LoadDraft(Guid ID)
        {
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                Guid MemID = new Guid(System.Web.HttpContext.Current.Session["MemID"].ToString());
                // Drafts are filtered by the same sender ownership rule as sent mail.
                App_Mail_Draft draft = context.App_Mail_Draft.FirstOrDefault<App_Mail_Draft>(it => it.ID == ID && it.SendMember == MemID);
                if (draft != null)
                {
                    SimpleMail mail = new SimpleMail();
                    mail.MailID = draft.ID;
                    mail.From = new MemberAddress(draft.SendMember);
                    mail.To.AddRange(MailHelper.GetMemberAddress(draft.InceptMembers));
                    mail.OriginalTo = draft.InceptMembers;
                    mail.Title = draft.Title;
                    mail.Body = draft.Body;
                    mail.Size = draft.Size;
                    mail.Date = draft.Date;
                    // Draft files live under the MailDraft folder; SaveTo("draft") builds the same
                    // path from the same date and ID.
                    mail.FilesRelativePath = Share.IO.GetAccessoryRelativePath(mail.Date, "MailDraft", mail.MailID.ToString());
                    mail.LinkResource.AddRange(MailHelper.GetLinkResourceByPath(mail.FilesRelativePath + "Image/"));
                    mail.Attachments.AddRange(MailHelper.GetAttachmentsByPath(mail.FilesRelativePath));
                    mail.BoxCode = "draft";
                    return mail;
                }
            }
            return null;
        }
        /// <summary>
        /// 删除邮件关联的短消息
        /// </summary>
        private void DeleteMessage()
        {
            // Looks up the short messages that WriteMessage recorded for this mail, matching the
            // fixed title, this mail's ID, the session member and the mail title, and deletes
            // them.
            Basic_Messages.Messages.Message[] messages = Basic_Messages.Messages.FindMessages("电子邮件", MailID.ToString(), "", new Guid(System.Web.HttpContext.Current.Session["MemID"].ToString()), null, Title, null);
            Basic_Messages.Messages.DeleteMessage(messages);
        }
        /// <summary>
        /// 向接收者的消息表中添加一条消息记录
        /// </summary>
        /// <param name="IDArray">收件者的ID列表</param>
        private void WriteMessage(Guid[] IDArray)
        {
            // One message template is inserted for all recipients in a single batch call.
            Basic_Messages.Messages.Message _mes = new Basic_Messages.Messages.Message();
            _mes.Title = "电子邮件";
            _mes.Content = string.Empty;
            // Reads the first element, so IDArray must be non-empty; Send calls this only when at
            // least one recipient remains.
            _mes.UserID = IDArray[0];
            _mes.ValidTime = this.Date;
            _mes.Caption = this.Title;
            // The link opens the receive view for this MailID, which is the ID of the receive row
            // Send just created.
            _mes.URL = "/applications/email/MailReceiveContent.aspx?ID=" + this.MailID.ToString();
            _mes.Type = "";
            // The mail ID stored here is the same string that DeleteMessage and DeleteReceiveMails
            // pass when searching for messages to remove.
            _mes.Code = MailID.ToString();
            Basic_Messages.Messages.InsertBatchMessage(IDArray, _mes);
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="BoxCode">保存箱盒编码</param>
        private void WriteLog(string BoxCode)
        {
            // Uses the request's remote address, or the machine name when there is no HTTP
            // context.
            string ClientIP = System.Web.HttpContext.Current == null ? System.Environment.MachineName : System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            // The codes are matched case-insensitively; any other code writes no log.
            if (BoxCode.ToLower() == "receive")
            {
                JALSALIA.EventLog.Log log = new JALSALIA.EventLog.Log();
                log.Computer = ClientIP;
                // The receive log lists every recipient name, including non-local ones, joined
                // with " ; ".
                log.Data = "邮件" + Title + "成功保存到用户" + string.Join(" ; ", this.To.Select<MemberAddress, string>(it => it.Name).ToArray()) + "的收件箱";
                log.Level = EventLogEntryType.Information;
                log.Opcode = "保存收件箱";
                log.TimeCreated = DateTime.Now;
                log.Title = "电子邮件";
                log.UserName = From == null ? "系统" : From.Name;
                JALSALIA.Extensions.EventLog.InsertLog(log);
            }
            if (BoxCode.ToLower() == "send")
            {
                JALSALIA.EventLog.Log log = new JALSALIA.EventLog.Log();
                log.Computer = ClientIP;
                // The send branch reads From.Name directly, so From must be set before saving to
                // the send box.
                log.Data = "邮件" + Title + "成功保存到用户" + From.Name + "的发件箱";
                log.Level = EventLogEntryType.Information;
                log.Opcode = "保存发件箱";
                log.TimeCreated = DateTime.Now;
                log.Title = "电子邮件";
                log.UserName = From.Name;
                JALSALIA.Extensions.EventLog.InsertLog(log);
            }
            if (BoxCode.ToLower() == "draft")
            {
                JALSALIA.EventLog.Log log = new JALSALIA.EventLog.Log();
                log.Computer = ClientIP;
                log.Data = "邮件" + Title + "成功保存到用户" + From.Name + "的邮箱";
                log.Level = EventLogEntryType.Information;
                log.Opcode = "保存草稿箱";
                log.TimeCreated = DateTime.Now;
                log.Title = "电子邮件";
                log.UserName = From == null ? "系统" : From.Name;
                JALSALIA.Extensions.EventLog.InsertLog(log);
            }
        }
        /// <summary>
        /// 发送该邮件
        /// </summary>
        /// <returns>真为发送成功  假为部分用户未收到邮件或发送失败</returns>
        private bool Send()
        {
            // The list of recipients whose box is full is discarded; only the overall result is
            // returned.
            List<string> list = new List<string>();
            return Send(ref list);
        }
        /// <summary>
        /// 发送该邮件
        /// </summary>
        /// <param name="list">发送失败的用户列表</param>
        /// <returns>真为发送成功  假为部分用户未收到邮件或发送失败</returns>
        private bool Send(ref List<string> list)
        {
            bool re = true;
            // With no local recipients the method writes nothing and still reports success.
            if (To.Count(it => it.IsLocalMember) == 0)
            {
                return re;
            }
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                List<string> BeFulls = new List<string>();//容量不足的接收成员列表
                // Delivery gets a new ID, date and receive directory. This keeps the receive row
                // apart from any send or draft row saved under the previous ID, and a later SaveTo
                // on this instance uses the new ID.
                MailID = Guid.NewGuid();
                Date = DateTime.Now;
                FilesRelativePath = Share.IO.GetAccessoryRelativePath(DateTime.Now, "MailReceive", MailID.ToString());
                App_Mail_Receive mailReceive = new App_Mail_Receive();
                mailReceive.ID = MailID;
                mailReceive.SendMember = From.MemID;
                // When the sender's ID is empty, the sender's number is appended to the department
                // path after a semicolon.
                mailReceive.SendMemberOrganize = From.MemID == Guid.Empty ? From.MemberDeptPath + ";" + From.Number : From.MemberDeptPath;
                // Stores the IDs of all recipients, including non-local ones. Delete later
                // compares its count with DeletedByMember.
                mailReceive.InceptMembers = string.Join(";", this.To.Select(it => it.MemID.ToString()).ToArray());
                mailReceive.Title = this.Title;
                // Files are copied into the new receive directory before the size is computed.
                mailReceive.Body = GetSaveBody(this.Body);
                // For example, a 300-character body plus a 2000 attachment and a 700 image gives a
                // size of 3000.
                mailReceive.Size = this.Body.Length + Attachments.Sum(it => it.Size) + LinkResource.Sum(it => it.Size);
                mailReceive.Date = this.Date;
                mailReceive.Exigence = 3;
                mailReceive.BeFull = this.BeFull;
                mailReceive.DeletedByMember = string.Empty;
                mailReceive.IsNewMail = string.Empty;
                mailReceive.IsInternetMail = false;

                foreach (var item in this.To.Where<MemberAddress>(it => it.IsLocalMember))
                {
                    // A recipient is marked full when the mail exceeds their unused box space; a
                    // size of 3000 against 2500 unused is full. The index row is still written,
                    // with IsFull set.
                    bool IsFull = mailReceive.Size > item.BoxUnuseSize;//标记容量不足
                    if (IsFull)
                    {
                        // Each full member is recorded only once, even if the same address is
                        // listed twice.
                        if (!BeFulls.Contains(item.MemID.ToString()))
                        {
                            BeFulls.Add(item.MemID.ToString());
                        }
                    }
                    context.App_Mail_Index.InsertOnSubmit(new App_Mail_Index
                    {
                        MailID = mailReceive.ID,
                        InceptMember = item.MemID,
                        IsFull = IsFull,
                        IsNew = true
                    });
                }
                // The full-member list computed here replaces the value copied from this.BeFull
                // above.
                mailReceive.BeFull = BeFulls.Count == 0 ? string.Empty : string.Join(";", BeFulls.ToArray());
                context.App_Mail_Receive.InsertOnSubmit(mailReceive);
                try
                {
                    // One SubmitChanges inserts the receive row and all index rows together.
                    context.SubmitChanges();
                    
                    // Only local recipients that are not full have their used size increased and
                    // receive a notice.
                    List<string> SyncMembers = this.To.Where(it => it.IsLocalMember).Select(it => it.MemID.ToString()).ToList();

                    foreach (var item in BeFulls)
                    {
                        SyncMembers.Remove(item);
                    }
                    if (SyncMembers.Count > 0)
                    {
                        AddSyncSize(SyncMembers.Select(it => new Guid(it)).ToArray(), mailReceive.Size);
                        WriteMessage(SyncMembers.Select(it => new Guid(it)).ToArray());
                    }

                    // Full recipients are reported to the caller only after the submit succeeds.
                    list.AddRange(BeFulls);
                    WriteLog("receive");
                }
                catch (Exception ex)
                {
                    // Any failure during submit or the follow-up steps makes the result false.
                    re = false;
                }
            }
            return re;
        }
        /// <summary>
        /// 把文件添加到POST方法构造的HTTP请求中
        /// </summary>
        /// <param name="client"></param>
        /// <param name="file"></param>
        private void AppendFile(JALSALIA.Extensions.Workflow.SimpleWebClient client, string file)
        {
            // Reads the whole file into memory and adds it to the client's request as one form
            // field with a generic binary content type; a missing file adds nothing.
            string path = Share.IO.GetAbsolutePath(file);
            if (System.IO.File.Exists(path))
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(path);

                System.IO.FileStream fs = new System.IO.FileStream(fi.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                string contentType = "application/octet-stream";
                byte[] buffer = new byte[fs.Length];
                fs.Read(buffer, 0, Convert.ToInt32(fs.Length));
                client.CreateFieldData(fi.Name, fi.FullName, contentType, buffer);
                fs.Close();
            }
        }
        /// <summary>
        /// 减少同步的邮箱大小
        /// </summary>
        /// <param name="MemID">指定件人集合</param>
        /// <param name="Size">邮件大小</param>
        private static void DeleteSyncSize(Guid[] MemID, long Size)
        {
            // For each given member that has a size row, the used size drops by Size with a floor
            // of zero, and unused is recomputed as max minus used, also floored. For example, used
            // 300 minus 500 gives 0, so max 1000 gives 1000 unused. Submit failures are ignored.
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                IQueryable<App_Mail_Size> list
                    = context.App_Mail_Size.Where<App_Mail_Size>(it => MemID.Contains(it.MemberID));

                foreach (var item in list)
                {
                    item.UseSize = (item.UseSize - Size) < 0 ? 0 : item.UseSize - Size;
                    item.UnuseSize = item.MaxSize - item.UseSize < 0 ? 0 : item.MaxSize - item.UseSize;
                }
                try { context.SubmitChanges(); }
                catch { }
            }
        }
        /// <summary>
        /// 增加同步的邮箱大小
        /// </summary>
        /// <param name="MemID">指定件人集合</param>
        /// <param name="Size">邮件大小</param>
        public static void AddSyncSize(Guid[] MemID, long Size)
        {
            // For each given member that has a size row, used grows by Size and unused becomes max
            // minus used, floored at zero. For example, max 1000, used 900 and Size 300 give used
            // 1200 and unused 0. Members without a size row are skipped, and submit failures are
            // ignored.
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                IQueryable<App_Mail_Size> list
                    = context.App_Mail_Size.Where<App_Mail_Size>(it => MemID.Contains(it.MemberID));

                foreach (var item in list)
                {
                    item.UseSize += Size;
                    item.UnuseSize = item.MaxSize - item.UseSize < 0 ? 0 : item.MaxSize - item.UseSize;
                }
                try { context.SubmitChanges(); }
                catch { }
            }
        }
        /// <summary>
        /// 批量删除已收邮件
        /// </summary>
        /// <param name="id">邮件ID数组</param>
        public static void DeleteReceiveMails(Guid[] id)
        {
            // Only mails in the ID list that have an index row for the session member are
            // selected; other IDs are ignored.
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                Guid MemID = new Guid(System.Web.HttpContext.Current.Session["MemID"].ToString());
                IQueryable<App_Mail_Receive> list
                    = context.App_Mail_Receive.Where<App_Mail_Receive>(it => id.Contains(it.ID) && context.App_Mail_Index.Any(x => x.MailID == it.ID && x.InceptMember == MemID));
                long Size = 0;
                List<string> InceptMembers;
                List<string> DeletedByMembers;
                foreach (var item in list)
                {
                    // Both lists are semicolon-separated ID strings; empty entries are dropped so
                    // that an empty column counts as zero.
                    InceptMembers = item.InceptMembers.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                    DeletedByMembers = item.DeletedByMember.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                    // The session member is added to the deleted list only once, so repeated
                    // deletes do not inflate the count.
                    if (!DeletedByMembers.Contains(MemID.ToString()))
                        DeletedByMembers.Add(MemID.ToString());
                    item.DeletedByMember = string.Join(";", DeletedByMembers.ToArray());

                    // Removing this member's index row hides the mail from their box even while
                    // other recipients still keep it.
                    App_Mail_Index master = context.App_Mail_Index.Where<App_Mail_Index>(it => it.InceptMember == MemID && it.MailID == item.ID).FirstOrDefault<App_Mail_Index>();
                    if (master != null)
                    {
                        context.App_Mail_Index.DeleteOnSubmit(master);
                    }
                    // When every recipient has deleted the mail, the row and its file directory
                    // are removed; with 3 recipients this happens on the third delete. The
                    // directory is deleted right away, before SubmitChanges runs.
                    bool IsCompletedDelete = (InceptMembers.Count == DeletedByMembers.Count);
                    if (IsCompletedDelete)
                    {
                        context.App_Mail_Receive.DeleteOnSubmit(item);

                        //删除文件
                        string file = Share.IO.GetAccessoryRelativePath(item.Date, "MailReceive", item.ID.ToString());
                        file = Share.IO.GetAbsolutePath(file);
                        if (System.IO.Directory.Exists(file))
                        {
                            System.IO.Directory.Delete(file, true);
                        }
                    }
                    // A mail listed in BeFull never counted against this member's box, so its size
                    // is not subtracted.
                    if (!item.BeFull.Contains(MemID.ToString()))
                    {
                        Size += item.Size;
                    }
                    //删除短消息
                    Basic_Messages.Messages.Message[] messages = Basic_Messages.Messages.FindMessages("电子邮件", item.ID.ToString(), "", MemID, null, item.Title, null);
                    Basic_Messages.Messages.DeleteMessage(messages);
                }
                try
                {
                    // One submit covers all selected mails, and the used size is reduced only when
                    // the submit succeeds.
                    context.SubmitChanges();
                    DeleteSyncSize(new Guid[] { MemID }, Size);
                }
                catch (Exception) { ; }
            }
        }
        /// <summary>
        /// 批量删除发送的邮件
        /// </summary>
        /// <param name="id">邮件ID数组</param>
        public static void DeleteSendMails(Guid[] id)
        {
            // Only sent rows owned by the session member are deleted. Each file directory is
            // removed during the loop, before the submit.
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                Guid MemID = new Guid(System.Web.HttpContext.Current.Session["MemID"].ToString());
                IQueryable<App_Mail_Send> list
                    = context.App_Mail_Send.Where<App_Mail_Send>(it => id.Contains(it.ID) && it.SendMember == MemID);
                long Size = 0;
                foreach (var item in list)
                {
                    context.App_Mail_Send.DeleteOnSubmit(item);
                    //删除文件
                    string file = Share.IO.GetAccessoryRelativePath(item.Date, "MailSend", item.ID.ToString());
                    file = Share.IO.GetAbsolutePath(file);
                    if (System.IO.Directory.Exists(file))
                    {
                        System.IO.Directory.Delete(file, true);
                    }
                    // Sizes are added up so the sender's used size is reduced once after the
                    // submit.
                    Size += item.Size;
                }
                try
                {
                    context.SubmitChanges();
                    DeleteSyncSize(new Guid[] { MemID }, Size);
                }
                catch (Exception) { ; }
            }
        }
        /// <summary>
        /// 批量删除草稿箱的邮件
        /// </summary>
        /// <param name="id">邮件ID数组</param>
        public static void DeleteDraftMails(Guid[] id)
        {
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                // Follows the same steps as the sent-mail batch, using the draft table and the
                // MailDraft folder.
                Guid MemID = new Guid(System.Web.HttpContext.Current.Session["MemID"].ToString());
                IQueryable<App_Mail_Draft> list
                    = context.App_Mail_Draft.Where<App_Mail_Draft>(it => id.Contains(it.ID) && it.SendMember == MemID);
                long Size = 0;
                foreach (var item in list)
                {
                    context.App_Mail_Draft.DeleteOnSubmit(item);
                    //删除文件
                    string file = Share.IO.GetAccessoryRelativePath(item.Date, "MailDraft", item.ID.ToString());
                    file = Share.IO.GetAbsolutePath(file);
                    if (System.IO.Directory.Exists(file))
                    {
                        System.IO.Directory.Delete(file, true);
                    }
                    Size += item.Size;
                }
                try
                {
                    context.SubmitChanges();
                    DeleteSyncSize(new Guid[] { MemID }, Size);
                }
                catch (Exception) { ; }
            }
        }
        /// <summary>
        /// 加载邮件
        /// </summary>
        /// <param name="ID">邮件ID</param>
        /// <param name="BoxCode">邮件箱盒编码</param>
        /// <returns>邮件</returns>
        public static SimpleMail Load(Guid ID, string BoxCode)
        {
            // The box code is matched case-insensitively; an unknown code returns null and a null
            // code throws.
            if (BoxCode.ToLower() == "receive")
                return LoadReceive(ID);
            else if (BoxCode.ToLower() == "send")
                return LoadSend(ID);
            else if (BoxCode.ToLower() == "draft")
                return LoadDraft(ID);
            else
                return null;
        }
        /// <summary>
        /// 保存邮件到指定类型的邮件夹中
        /// </summary>
        /// <param name="BoxCode">保存箱盒编码</param>
        public bool SaveTo(string BoxCode)
        {
            // Discards the list of full recipients that the receive path would report.
            List<string> list = new List<string>();
            return SaveTo(BoxCode, ref list);
        }
        /// <summary>
        /// 保存邮件到指定类型的邮件夹中(同时发送时用)
        /// </summary>
        /// <param name="BoxCode">保存箱盒编码</param>
        /// <param name="list">返回发送失败的用户列表</param>
        public bool SaveTo(string BoxCode, ref List<string> list)
        {
            // The three box branches are separate checks, but the codes exclude each other, so at
            // most one runs.
            bool Success = false;
            Guid newGuid = Guid.NewGuid();
            if (BoxCode.ToLower() == "receive")
            {
                // Send replaces this path and the MailID with new ones before it copies any files.
                FilesRelativePath = Share.IO.GetAccessoryRelativePath(Date, "MailReceive", MailID.ToString());
                Success = Send(ref list);
            }
            if (BoxCode.ToLower() == "send")
            {
                FilesRelativePath = Share.IO.GetAccessoryRelativePath(Date, "MailSend", MailID.ToString());
                using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
                {
                    // The row is looked up by ID alone to decide between updating and inserting.
                    App_Mail_Send send = context.App_Mail_Send.FirstOrDefault<App_Mail_Send>(it => it.ID == MailID);
                    if (send != null)
                    {

                        // The previous size is taken off before the new size is added back after
                        // the submit. A mail loaded at 1000 and saved again at 1200 ends up
                        // contributing 1200. This relies on Size still holding the stored value,
                        // as it does after Load.
                        DeleteSyncSize(new Guid[] { this.From.MemID }, Size);

                        send.ID = MailID;
                        send.Title = Title;
                        send.SendMember = From.MemID;
                        send.InceptMembers = OriginalTo;
                        // Copies files into the send directory and drops files whose attachments
                        // were removed since the last save.
                        send.Body = GetSaveBody(Body);
                        // The size is recomputed from the current body and files rather than taken
                        // from the Size property.
                        send.Size = this.Body.Length + this.Attachments.Sum(it => it.Size) + this.LinkResource.Sum(it => it.Size);
                        send.Date = Date;
                        send.ReceiveID = MailID;
                        send.IsChecked = string.Empty;
                        send.MailAddress = string.Empty;
                        send.Exigence = 3;
                    }
                    else
                    {
                        send = new App_Mail_Send();
                        send.ID = MailID;
                        send.Title = Title;
                        send.SendMember = From.MemID;
                        send.InceptMembers = OriginalTo;
                        send.Body = GetSaveBody(Body);
                        send.Size = this.Body.Length + this.Attachments.Sum(it => it.Size) + this.LinkResource.Sum(it => it.Size);
                        send.Date = Date;
                        send.ReceiveID = MailID;
                        send.IsChecked = string.Empty;
                        send.MailAddress = string.Empty;
                        send.Exigence = 3;
                        context.App_Mail_Send.InsertOnSubmit(send);
                    }
                    try
                    {
                        // The log entry and the size increase happen only after a successful
                        // submit. The earlier DeleteSyncSize call used its own context and has
                        // already been submitted at this point.
                        context.SubmitChanges();
                        WriteLog("send");
                        AddSyncSize(new Guid[] { this.From.MemID }, send.Size);
                        Success = true;
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            if (BoxCode.ToLower() == "draft")
            {
                // Mirrors the send branch against the draft table and the MailDraft directory.
                FilesRelativePath = Share.IO.GetAccessoryRelativePath(Date, "MailDraft", MailID.ToString());
                using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
                {
                    App_Mail_Draft draft = context.App_Mail_Draft.FirstOrDefault<App_Mail_Draft>(it => it.ID == MailID);
                    if (draft != null)
                    {
                        // The same subtract-then-add rule applies, so re-saving a draft does not
                        // count its size twice.
                        DeleteSyncSize(new Guid[] { this.From.MemID }, Size);

                        draft.ID = MailID;
                        draft.Title = Title;
                        draft.SendMember = From.MemID;
                        draft.InceptMembers = OriginalTo;
                        draft.Body = GetSaveBody(Body);
                        draft.Size = this.Body.Length + this.Attachments.Sum(it => it.Size) + this.LinkResource.Sum(it => it.Size);
                        draft.Date = Date;
                        draft.Exigence = 3;
                        draft.MailAddress = string.Empty;
                    }
                    else
                    {
                        draft = new App_Mail_Draft();
                        draft.ID = MailID;
                        draft.Title = Title;
                        draft.SendMember = From.MemID;
                        draft.InceptMembers = OriginalTo;
                        draft.Body = GetSaveBody(Body);
                        draft.Size = this.Body.Length + this.Attachments.Sum(it => it.Size) + this.LinkResource.Sum(it => it.Size);
                        draft.Date = Date;
                        draft.Exigence = 3;
                        draft.MailAddress = string.Empty;
                        context.App_Mail_Draft.InsertOnSubmit(draft);
                    }
                    try
                    {
                        // A failed submit leaves Success false and skips both the log entry and
                        // the size increase.
                        context.SubmitChanges();
                        WriteLog("draft");
                        AddSyncSize(new Guid[] { this.From.MemID }, draft.Size);
                        Success = true;
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            return Success;
        }
        /// <summary>
        /// 删除邮件
        /// </summary>
        /// <returns>真为删除成功 假为未成功</returns>
        public bool Delete()
        {
            bool re = false;
            using (App_MailDataClassesDataContext context = new App_MailDataClassesDataContext())
            {
                // Every branch filters by the session member, so only mail that member owns or
                // received is affected.
                Guid MemberID = new Guid(System.Web.HttpContext.Current.Session["MemID"].ToString());
                if (BoxCode.ToLower() == "receive")
                {
                    // Confirms that the member still has an index row for this mail before
                    // changing anything.
                    App_Mail_Receive mail_receive
                        = (from a in context.App_Mail_Index
                           from b in context.App_Mail_Receive
                           where a.MailID == b.ID && a.InceptMember == MemberID && a.MailID == this.MailID
                           select b)
                        .FirstOrDefault<App_Mail_Receive>();
                    //移除索引 若只有一个收件人则索引也消失
                    if (mail_receive != null)
                    {
                        // Removes this member's index row and records them in DeletedByMember only
                        // once.
                        App_Mail_Index index = context.App_Mail_Index.FirstOrDefault<App_Mail_Index>(it => it.InceptMember == MemberID && it.MailID == this.MailID);
                        if (index != null)
                        {
                            context.App_Mail_Index.DeleteOnSubmit(index);
                            List<string> DeletedMemlist = mail_receive.DeletedByMember.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                            if (!DeletedMemlist.Contains(MemberID.ToString()))
                                DeletedMemlist.Add(MemberID.ToString());
                            mail_receive.DeletedByMember = string.Join(";", DeletedMemlist.ToArray());
                        }
                        // The recipient count comes from the loaded To list. When it equals the
                        // number of deleting members, the receive row itself is deleted.
                        bool ArrayDelete = (this.To.Count == mail_receive.DeletedByMember.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length);
                        if (ArrayDelete)
                        {
                            context.App_Mail_Receive.DeleteOnSubmit(mail_receive);
                            // The directory is removed immediately, before the database submit.
                            DeleteFiles();
                        }
                        try
                        {
                            // Notices are deleted before the submit, so they are gone even if the
                            // submit later fails.
                            DeleteMessage();
                            context.SubmitChanges();
                            // A member in BeFull never had the size counted, so zero is subtracted
                            // for them.
                            DeleteSyncSize(new Guid[] { MemberID }, mail_receive.BeFull.Contains(MemberID.ToString()) ? 0 : mail_receive.Size);
                            re = true; ;
                        }
                        catch (Exception ex) { ; }
                    }
                }
                if (BoxCode.ToLower() == "send")
                {
                    App_Mail_Send send = context.App_Mail_Send.FirstOrDefault<App_Mail_Send>(it => it.ID == MailID && it.SendMember == MemberID);
                    if (send != null)
                    {
                        context.App_Mail_Send.DeleteOnSubmit(send);
                        // Sent and draft rows have a single owner, so the row and its directory
                        // are removed at once.
                        DeleteFiles();
                        try
                        {
                            context.SubmitChanges();
                            DeleteSyncSize(new Guid[] { MemberID }, send.Size);
                            re = true;
                        }
                        catch (Exception ex) { ; }
                    }
                }
                if (BoxCode.ToLower() == "draft")
                {
                    App_Mail_Draft draft = context.App_Mail_Draft.FirstOrDefault<App_Mail_Draft>(it => it.ID == MailID && it.SendMember == MemberID);
                    if (draft != null)
                    {
                        context.App_Mail_Draft.DeleteOnSubmit(draft);
                        DeleteFiles();
                        try
                        {
                            context.SubmitChanges();
                            // The draft's stored size is released from the owner's used space
                            // after the submit succeeds.
                            DeleteSyncSize(new Guid[] { MemberID }, draft.Size);
                            re = true;
                        }
                        catch (Exception ex) { ; }
                    }
                }
            }
            return re;
        }

        #endregion

    }
}
