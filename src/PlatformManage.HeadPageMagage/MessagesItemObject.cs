/*
 * Supplies the home-page "my messages" panel for the member in the session. It reads the member ID
 * from Session["memid"] and selects messages inside their validity window. The list can be
 * narrowed to one message Title. The newest messages are emitted as Datasheet rows whose click
 * opens the message URL.
 */
using System;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using Basic_Messages;

namespace PlatformManage.HeadPageMagage
{
    /// <summary>
    /// 首页栏目: 登录成员的消息 (表 Basic_Messages), 现时有效的, 新的在前
    /// </summary>
    public class MessagesItemObject : IBaseItem
    {
        public string Title
        {
            get { return "MessagesItemObject"; }
        }

        /// <param name="parameter">消息类别 (消息的 Title, 如 电子邮件, 待办任务); 空为全部</param>
        /// <param name="amount">条数</param>
        public XElement GetDataElement(string parameter, int amount)
        {
            // Throws when the session has no memid or its text is not a GUID.
            Guid memid = new Guid(HttpContext.Current.Session["memid"].ToString());
            DateTime now = DateTime.Now;
            XElement xelement = new XElement("Datasheet", new XAttribute("Title", "我的消息"), new XAttribute("Code", Title), new XAttribute("More", ""), new XAttribute("Icon", string.Empty));
            using (Basic_MessagesDataClassesDataContext data = new Basic_MessagesDataClassesDataContext())
            {
                IQueryable<Basic_Message> messages = data.Basic_Message.Where(m => m.UserID == memid && m.ValidTime <= now && m.DisabledTime > now);
                // A null or empty parameter keeps every category; GetListDescribe offers only the
                // empty parameter.
                if (!string.IsNullOrEmpty(parameter))
                    messages = messages.Where(m => m.Title == parameter);
                // Newest ValidTime first: with amount 5, the five most recently valid messages are
                // shown.
                foreach (Basic_Message m in messages.OrderByDescending(m => m.ValidTime).Take(amount))
                {
                    xelement.Add(new XElement("Row",
                        new XAttribute("Caption", m.Caption),
                        new XAttribute("Date", m.ValidTime.ToString()),
                        new XAttribute("Click", "window.open('" + m.URL + "');"),
                        new XAttribute("NewIcon", "")));
                }
            }
            return xelement;
        }

        public XElement GetListDescribe()
        {
            return new XElement("Items", new XAttribute("Title", "消息"),
                new XElement("Item", new XAttribute("Title", "我的消息"), new XAttribute("Parameter", ""), new XAttribute("Source", Title)));
        }
    }
}
