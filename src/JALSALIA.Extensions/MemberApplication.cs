/*
 * Exposes the member tree with each member's applications attached as child elements, and a static
 * delete event that other code raises through OnDeleteEventHandler.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using JALSALIA.Members;

namespace JALSALIA.Extensions
{
    /// <summary>
    /// 成员应用 XML 和删除事件
    /// </summary>
    public static class MemberApplication
    {
        public static event DeleteEventHandler OnDelete;

        public delegate void DeleteEventHandler(object sender, DeleteEventArgs e);

        public class DeleteEventArgs : EventArgs
        {
            public DeleteEventArgs(MemberCommon parentMember, XElement application)
            {
                ParentMember = parentMember;
                Application = application;
            }
            /// <summary>应用所属的成员 (人员自己的应用为 null)</summary>
            public MemberCommon ParentMember { get; private set; }
            public XElement Application { get; private set; }
        }

        public static void OnDeleteEventHandler(DeleteEventArgs e)
        {
            // Handlers always receive a null sender; with no subscribers nothing happens.
            if (OnDelete != null) OnDelete(null, e);
        }

        /// <summary>
        /// 成员树 (同 Member.Members, 元素名为成员类型), 各成员下是它的应用 &lt;Application ID MemberID ProgramID/&gt;
        /// </summary>
        public static XElement Application
        {
            get
            {
                // A fresh tree on each get, so the elements added below never show up in a later
                // result.
                XElement members = Member.Members;
                foreach (global::JALSALIA.MemberApplication.Application application in global::JALSALIA.MemberApplication.Instance.GetApplications())
                {
                    string memberID = application.MemberID.ToString();
                    // DescendantsAndSelf includes the root department; the first element whose ID
                    // attribute text equals the Guid string gets the entry, and an application
                    // whose member is not in the tree is dropped.
                    XElement member = members.DescendantsAndSelf().FirstOrDefault(m => (string)m.Attribute("ID") == memberID);
                    if (member != null)
                        member.Add(application.ToXElement());
                }
                return members;
            }
        }
    }
}
