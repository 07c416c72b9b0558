/*
 * Finds, deletes and inserts platform messages stored for users. FindMessages returns Message
 * objects that carry the row ID, and DeleteMessage matches rows on that ID. Inserts create new
 * rows with new IDs and ignore any ID on the message passed in.
 */
using System;
using System.Linq;

namespace Basic_Messages
{
    /// <summary>
    /// 平台消息 (表 Basic_Messages): 发给用户的提示, 如新邮件, 待办任务
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// 一条消息
        /// </summary>
        public class Message
        {
            /// <summary>
            /// Internal, so outside this assembly only messages returned by FindMessages carry a
            /// row ID.
            /// </summary>
            internal Guid ID;
            public string Title { get; set; }
            public string Content { get; set; }
            public string Caption { get; set; }
            public string URL { get; set; }
            public string Type { get; set; }
            public string Code { get; set; }
            public Guid UserID { get; set; }
            public DateTime ValidTime { get; set; }
        }

        /// <summary>
        /// 查找用户的消息: 各字符串条件为 null 时不限
        /// </summary>
        public static Message[] FindMessages(string Title, string Code, string Type, Guid UserID, string URL, string Caption, string Content)
        {
            using (Basic_MessagesDataClassesDataContext dc = new Basic_MessagesDataClassesDataContext())
            {
                // UserID always filters. A null string skips its condition, while an empty string
                // matches only empty values. ToList runs the query before the rows are copied into
                // Message objects.
                return dc.Basic_Message.Where(m => m.UserID == UserID && (Title == null || m.Title == Title) && (Code == null || m.Code == Code)
                        && (Type == null || m.Type == Type) && (URL == null || m.URL == URL) && (Caption == null || m.Caption == Caption)
                        && (Content == null || m.Content == Content)).ToList()
                    .Select(m => new Message { ID = m.ID, Title = m.Title, Content = m.Content, Caption = m.Caption, URL = m.URL, Type = m.Type, Code = m.Code, UserID = m.UserID, ValidTime = m.ValidTime })
                    .ToArray();
            }
        }

        public static void DeleteMessage(Message[] messages)
        {
            Guid[] ids = messages.Select(m => m.ID).ToArray();
            using (Basic_MessagesDataClassesDataContext dc = new Basic_MessagesDataClassesDataContext())
            {
                // Only rows whose ID is in the list are deleted, so an empty array deletes
                // nothing.
                dc.Basic_Message.DeleteAllOnSubmit(dc.Basic_Message.Where(m => ids.Contains(m.ID)));
                dc.SubmitChanges();
            }
        }

        public static void InsertMessage(Message message)
        {
            InsertBatchMessage(new Guid[] { message.UserID }, message);
        }

        /// <summary>
        /// 把同一消息发给多个用户
        /// </summary>
        public static void InsertBatchMessage(Guid[] users, Message message)
        {
            using (Basic_MessagesDataClassesDataContext dc = new Basic_MessagesDataClassesDataContext())
            {
                foreach (Guid user in users)
                {
                    // A user who is not found is still inserted, with an empty UserName.
                    JALSALIA.Members.MemberCommon member = JALSALIA.Members.Instance.GetMember(user);
                    dc.Basic_Message.InsertOnSubmit(new Basic_Message
                    {
                        ID = Guid.NewGuid(), UserID = user, UserName = member == null ? "" : member.Name,
                        Title = message.Title ?? "", Code = message.Code ?? "", Caption = message.Caption ?? "", Content = message.Content ?? "",
                        URL = message.URL ?? "", Type = message.Type ?? "",
                        ValidTime = message.ValidTime == DateTime.MinValue ? DateTime.Now : message.ValidTime, DisabledTime = DateTime.MaxValue.Date
                    });
                }
                // One submit covers all users. A user listed twice gets two rows, and an empty
                // array inserts nothing.
                dc.SubmitChanges();
            }
        }
    }
}
