/*
 * Keeps member applications in step with the program library: the static constructor subscribes to
 * its update and delete events, and the delete handler removes each application tied to the
 * deleted program, then raises the member-application delete event. Init is empty, but calling it
 * runs the static constructor, which must happen before any library event fires or nothing is
 * subscribed. Updates are ignored.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Xml.Linq;
using JALSALIA.Members;
using JALSALIA.Extensions;
using JALSALIA.MemberApplication;
using JALSALIA.EventLog;

namespace PlatformManage {
    public static class Style {
        static Style() {
            ProgramLibrary.OnUpdate += new ProgramLibrary.UpdateEventHandler(ProgramLibrary_OnUpdate);
            ProgramLibrary.OnDelete += new ProgramLibrary.DeleteEventHandler(ProgramLibrary_OnDelete);
        }
        public static void Init() {
            
        }
        public static void ProgramLibrary_OnDelete(object sender, ProgramLibrary.DeleteEventArgs e) {
            string ProgramID = e.Program.Attribute("ID").Value;
            //根据程序类型删除相应的程序
            IEnumerable<XElement> tmpItemList = JALSALIA.Extensions.MemberApplication.Application.Descendants("Application").Where(Item => ((string)Item.Attribute("ProgramID")).Equals(ProgramID));
            //逐一删除相关程序
            foreach (XElement Item in tmpItemList) {
                JALSALIA.MemberApplication.Application tmpApplication = JALSALIA.MemberApplication.Instance.GetApplication(new Guid(Item.Attribute("ID").Value));
                // The XML snapshot is taken before Delete so the event still carries the removed
                // application's data.
                XElement tmpElement = tmpApplication.ToXElement();
                tmpApplication.Delete();
                string[] tmpMemberType = System.Enum.GetNames(typeof(MemberType));
                //获取客户端上一级
                XElement tmpClientNode = (from x in Item.Ancestors() where tmpMemberType.Contains(x.Name.LocalName) select x).FirstOrDefault();
                MemberCommon tmpParentMember = null;
                // A Personnel owner leaves the parent member null in the event.
                if (tmpClientNode.Name != XName.Get("Personnel")) {
                    tmpParentMember = JALSALIA.Members.Instance.GetMember(new Guid(tmpClientNode.Attribute("ID").Value));
                }
                MemberApplication.OnDeleteEventHandler(new MemberApplication.DeleteEventArgs(tmpParentMember, tmpElement));
            }
            
        }
        public static void ProgramLibrary_OnUpdate(object sender, ProgramLibrary.UpdateEventArgs e) {
        }
    }

}
