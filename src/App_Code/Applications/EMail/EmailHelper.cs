/*
 * Works out mailbox quotas, loads mail in batches, expands recipient IDs and builds attachment
 * lists for the mail module, all through static methods that use a LINQ to SQL data context and
 * the in-memory member tree. Free space is the maximum size minus the used size. Each of these is
 * read from the member's size row when one exists. Otherwise the used size is summed across the
 * draft, sent and received mail tables, and the maximum comes from a default row. Attachment
 * strings encode files to keep and files to delete, and each deletion removes a file from disk.
 */
using JALSALIA;
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.IO;

namespace Applications.EMail
{
    /// <summary>
    /// 邮件辅助类
    /// </summary>
    public class MailHelper
    {
        /// <summary>
        /// Root of the member hierarchy XML that GetMemberAddress searches; it is fetched again on
        /// every access and not stored in this class.
        /// </summary>
        private static XElement LocalMemberCache
        {
            get { return JALSALIA.Extensions.Member.Members; }
        }

        /// <summary>
        /// 用户邮箱已用空间(MemID 用户ID)
        /// </summary>
        public static long GetMemberMailBoxUseSize(System.Guid MemID)
        {
            long result = 0;
            App_MailDataClassesDataContext AppMail = new App_MailDataClassesDataContext();
            // A stored size row wins, so the summed query below runs only for members who have no
            // such row.
            App_Mail_Size Mail_Size = AppMail.App_Mail_Size.FirstOrDefault(it => it.MemberID == MemID);
            if (Mail_Size != null) result = Mail_Size.UseSize;
            else
            {
                // Each CASE turns a NULL sum (no rows in that table) into 0, so the single row's
                // value is draft + sent + received sizes. Received mail counts only through index
                // rows where this member is the recipient and isfull is 0.
                string[] SqlString = new string[] {"select",
                                               "(case when total.sendsize is null then 0 else total.sendsize end) + ",
                                               "(case when total.draftsize is null then 0 else total.draftsize end) + ",
                                               "(case when total.receivesize is null then 0 else total.receivesize end) as [value] ",
                                               "from ",
                                               "(select ",
                                               "(select sum(size) from app_mail_draft where sendmember='{0}') as draftsize,",
                                               "(select sum(size) from app_mail_send where sendmember='{0}') as sendsize,",
                                               "(select sum(size) from app_mail_receive where id in (select mailid from app_mail_index where inceptmember = '{0}' and isfull=0)) as receivesize ",
                                               ") as total" };
                // {0} appears three times, and each one is filled with the member's Guid in its
                // string form.
                string sqlstr = string.Format(string.Join("", SqlString), MemID);
                var fortotal = AppMail.ExecuteQuery<long>(sqlstr);
                // The query yields one row, so Sum returns that row's value.
                long total = fortotal.Sum();
                result = total;
            }
            AppMail.Dispose();
            return result;
        }

        /// <summary>
        /// 用户邮箱剩余空间(MemID 用户ID)
        /// </summary>
        public static long GetMemberMailBoxUnuseSize(System.Guid MemID)
        {
            // These are two separate database reads. Example: a maximum of 104857600 and a used
            // size of 110000000 gives -5142400, which is clamped to 0 below.
            long sizefortotal = GetMemberMailBoxMaxSize(MemID) - GetMemberMailBoxUseSize(MemID);
            if (sizefortotal < 0) return 0;
            return sizefortotal;
        }

        /// <summary>
        /// 用户邮箱最大空间（MemID 用户ID）
        /// </summary>
        public static long GetMemberMailBoxMaxSize(System.Guid MemID)
        {
            using (App_MailDataClassesDataContext AppMail = new App_MailDataClassesDataContext())
            {
                App_Mail_Size Mail_Size = AppMail.App_Mail_Size.FirstOrDefault(row => row.MemberID == MemID);
                // Members without a size row fall back to the default maximum.
                if (Mail_Size != null) return Mail_Size.MaxSize;
                else return GetMailBoxDefaultSize();
            }
        }

        /// <summary>
        /// 获取邮箱默认设置的空间大小
        /// </summary>
        public static long GetMailBoxDefaultSize()
        {
            // This value is returned as-is when the lookup below throws, and it seeds the default
            // row when none is found.
            long defaultsize = 104857600;//默认为100M

            using (App_MailDataClassesDataContext DataContext = new App_MailDataClassesDataContext())
            {
                // Any exception from the lookup or the insert is caught and ignored, so the caller
                // still receives a size.
                try
                {
                    // The default quota is kept as an App_Mail_Size row under a fixed member ID.
                    App_Mail_Size DefaultSize = DataContext.App_Mail_Size.FirstOrDefault(row => row.MemberID == JALSALIA.Common.ID.GetIdByString("00000000-0000-0000-0000-000000000000"));
                    if (DefaultSize != null) defaultsize = DefaultSize.MaxSize;
                    else
                    {
                        // When no default row is found, a row keyed by Guid.Empty is inserted with
                        // the built-in size, so later calls can read it from the database.
                        DataContext.App_Mail_Size.InsertOnSubmit(new App_Mail_Size()
                        {
                            MemberID = System.Guid.Empty,
                            MaxSize = defaultsize,
                            UseSize = 0,
                            UnuseSize = 0
                        });
                        DataContext.SubmitChanges();
                    }
                }
                catch (Exception)
                {
                }
            }
            return defaultsize;
        }


        /// <summary>
        /// 批量读取收件箱邮件数据
        /// </summary>
        public static List<SimpleMail> ReceiveMailsLoad(Guid[] ID)
        {
            // IDs for which SimpleMail.Load returns null are skipped, so the result can be shorter
            // than ID; the order follows ID.
            List<SimpleMail> List = new List<SimpleMail>();
            foreach (Guid item in ID)
            {
                // The "receive" argument picks the inbox source; the two methods below differ only
                // in this string.
                SimpleMail Mail = SimpleMail.Load(item, "receive");
                if (Mail!=null)
                {
                    List.Add(Mail);
                }
            }
            return List;
        }

        /// <summary>
        /// 批量读取发件箱邮件数据
        /// </summary>
        public static List<SimpleMail> SendMailsLoad(Guid[] ID)
        {
            List<SimpleMail> List = new List<SimpleMail>();
            foreach (Guid item in ID)
            {
                // Same loop as ReceiveMailsLoad, reading from the "send" source.
                SimpleMail Mail = SimpleMail.Load(item,"send");
                if (Mail != null)
                {
                    List.Add(Mail);
                }
            }
            return List;
        }

        /// <summary>
        /// 批量读取草稿箱邮件数据
        /// </summary>
        public static List<SimpleMail> DraftMailsLoad(Guid[] ID) 
        {
            List<SimpleMail> List = new List<SimpleMail>();
            foreach (Guid item in ID)
            {
                // Same loop as ReceiveMailsLoad, reading from the "draft" source.
                SimpleMail Mail = SimpleMail.Load(item,"draft");
                if (Mail != null)
                {
                    List.Add(Mail);
                }
            }
            return List;
        }
        
        /// <summary>
        /// 根据收件人或抄送人的ID字符串获取邮件收件人列表（绝对到个人）
        /// </summary>
        public static List<MemberAddress> GetMemberAddress(string ID)
        {
            // Example: "a;;b;" splits to ["a","b"], because empty entries from doubled or trailing
            // separators are dropped.
            string[] IDArray = ID.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToArray();
            return GetMemberAddress(IDArray);
        }
        /// <summary>
        /// 根据收件人或抄送人的ID字符串数组获取邮件收件人列表（绝对到个人）
        /// </summary>
        public static List<MemberAddress> GetMemberAddress(string[] IDArray)
        {
            List<MemberAddress> list = new List<MemberAddress>();
            //循环所有接受者
            foreach (var item in IDArray)
            {
                // Takes the first node anywhere in the tree, the root included, whose ID attribute
                // equals the string; an ID with no match adds nobody.
                XElement itemelement = LocalMemberCache.DescendantsAndSelf().FirstOrDefault(it => it.Attribute("ID").Value == item.ToString());
                if (itemelement!=null)
                {
                    //如果是组织机构或者部门，找到该结构下的所有人员名单
                    if (itemelement.Name == ((JALSALIA.Members.MemberType)JALSALIA.Members.MemberType.Instance).ToString() || itemelement.Name == ((JALSALIA.Members.MemberType)JALSALIA.Members.MemberType.Department).ToString() || itemelement.Name == ((JALSALIA.Members.MemberType)JALSALIA.Members.MemberType.Project).ToString() || itemelement.Name == ((JALSALIA.Members.MemberType)JALSALIA.Members.MemberType.Dept).ToString())
                    {
                        // Instance, Department, Project and Dept nodes stand for groups, so every
                        // Personnel node beneath them at any depth becomes a recipient;
                        // CompareXElement removes repeated elements first.
                        var members = itemelement.Descendants(((JALSALIA.Members.MemberType)JALSALIA.Members.MemberType.Personnel).ToString()).Distinct(new CompareXElement());
                        foreach (XElement member in members)
                        {
                            var fordisplay = member.AncestorsAndSelf().Select(it => it.Attribute("Name").Value);

                            MemberAddress recerver = new MemberAddress(new Guid(member.Attribute("ID").Value));
                            // The MemID check keeps each person once across all input IDs, for
                            // example someone listed directly and also through their department.
                            if (!list.Exists(it => it.MemID == recerver.MemID)) list.Add(recerver);
                        }
                    }
                    //如果是人员，可以直接加进去
                    if (itemelement.Name == ((JALSALIA.Members.MemberType)JALSALIA.Members.MemberType.Personnel).ToString())
                    {
                        var fordisplay = itemelement.AncestorsAndSelf().Select(it => it.Attribute("Name").Value);

                        MemberAddress recerver = new MemberAddress(new Guid(itemelement.Attribute("ID").Value));
                        // A Personnel node is added on its own, with the same duplicate check.
                        if (!list.Exists(it => it.MemID == recerver.MemID)) list.Add(recerver);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 获取附件集合(FileList 附件文件的相对路径列表,以竖线分隔,冒号后为要删除的文件)
        /// </summary>
        public static List<SimpleAttachment> GetAttachments(string FileList)
        {
            List<SimpleAttachment> attachements = new List<SimpleAttachment>();
            String PostFileArray = String.Empty ;
            String RemoveFileArray = String.Empty;

            // Example: " a.doc|b.doc:b.doc;" trims to "a.doc|b.doc:b.doc", giving a keep list of
            // "a.doc|b.doc" and a remove list of "b.doc". b.doc is then deleted from disk, and
            // only a.doc is returned.
            FileList = FileList.Trim(new Char[] { ' ', ';' });
            if (!String.IsNullOrEmpty(FileList))
            {
                // A leading ':' means there are no kept files. Prefixing "|" makes the first part
                // non-empty, so the remove list lands in fileitems[1] and is not read as files to
                // add.
                if (FileList.StartsWith(":")) 
                    FileList = "|" + FileList;

                string[] fileitems = FileList.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (fileitems.Length == 1) PostFileArray = fileitems[0];
                // With more than two ':'-separated parts, neither branch matches and the method
                // returns an empty list.
                if (fileitems.Length == 2)
                {
                    PostFileArray = fileitems[0].Trim();
                    RemoveFileArray = fileitems[1].Trim();
                }
                if (!String.IsNullOrEmpty(PostFileArray))
                {
                    //循环所有要添加的文件
                    foreach (string FilePath in PostFileArray.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                    {
                        attachements.Add(new SimpleAttachment(FilePath.Trim()));
                    }
                }
                if (!String.IsNullOrEmpty(RemoveFileArray))
                {
                    //循环所有要删除的文件
                    foreach (string FilePath in RemoveFileArray.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Only files that are also in the keep list can be removed; a remove entry
                        // with no match is ignored, and its file stays on disk.
                        SimpleAttachment attachment = attachements.Find(it => it.RelativePath == FilePath.Trim());
                        if (attachment != null)
                        {
                            // The file is deleted at the attachment's absolute path before the
                            // attachment is dropped from the result.
                            File.Delete(attachment.AbsolutePath);
                            attachements.Remove(attachment);
                        }
                    }
                }
            }
            return attachements;
        }
        /// <summary>
        /// 获取附件集合
        /// </summary>
        public static List<SimpleAttachment> GetAttachmentsByPath(string AttacementsPath)
        {
            // Same as GetLinkResourceByPath: returns every file directly inside the folder.
            return GetLinkResourceByPath(AttacementsPath);
        }
        /// <summary>
        /// 获取资源
        /// </summary>
        public static List<SimpleAttachment> GetLinkResourceByPath(string LinkResourcePath)
        {
            List<SimpleAttachment> LinkResources = new List<SimpleAttachment>();
            if (!String.IsNullOrEmpty(LinkResourcePath))
            {
                //调整路径信息
                if (Share.IO.IsRelativePath(LinkResourcePath))
                {
                    // Relative paths are turned into absolute ones with Share.IO before the
                    // directory check.
                    LinkResourcePath = Share.IO.GetAbsolutePath(LinkResourcePath);
                }
                //读取资源
                if (Directory.Exists(LinkResourcePath))
                {
                    // Only the top level is listed; an empty path or a missing folder gives an
                    // empty list.
                    foreach (string FilePath in Directory.GetFiles(LinkResourcePath, "*", SearchOption.TopDirectoryOnly))
                    {
                        LinkResources.Add(new SimpleAttachment(FilePath));
                    }
                }
            }
            return LinkResources;
        }
    }
}
