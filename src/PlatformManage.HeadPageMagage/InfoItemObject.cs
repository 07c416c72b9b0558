/*
 * Supplies a home-page panel that lists documents from one info-center directory. GetListDescribe
 * offers one choice per directory in Manage.DirectoryXElement, carrying the directory ID as
 * Parameter and this object's Title as Source. GetDataElement later receives that parameter,
 * checks that the directory exists, and builds a Datasheet element. Its Row children open each
 * document's read page in a new window.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Applications.InfoCenter;

namespace PlatformManage.HeadPageMagage
{
    /// <summary>
    /// 首页栏目: 信息中心一个目录下现时有效的文档, 新发布的在前
    /// </summary>
    public class InfoItemObject : IBaseItem
    {
        public string Title
        {
            get { return "InfoItemObject"; }
        }

        /// <param name="parameter">目录 ID</param>
        /// <param name="amount">条数</param>
        public XElement GetDataElement(string parameter, int amount)
        {
            // Compares text, so the parameter must match the ID attribute exactly; no match
            // returns null rather than an empty sheet.
            XElement directory = Manage.DirectoryXElement.Descendants().FirstOrDefault(d => (string)d.Attribute("ID") == parameter);
            if (directory == null)
                return null;
            // Parsed only after a match is found; an ID attribute that is not in GUID format still
            // makes this throw.
            Guid dirID = new Guid(parameter);
            DateTime now = DateTime.Now;
            XElement xelement = new XElement("Datasheet", new XAttribute("Title", directory.Attribute("Title").Value), new XAttribute("Code", parameter), new XAttribute("More", ""), new XAttribute("Icon", string.Empty));
            using (DataClassesDataContext data = new DataClassesDataContext())
            {
                // Keeps documents published at or before now and disabled strictly after now,
                // newest PDate first, and at most amount rows.
                foreach (App_Info_Document d in data.App_Info_Document.Where(d => d.DirID == dirID && d.PDate <= now && d.DisabledDate > now).OrderByDescending(d => d.PDate).Take(amount))
                {
                    xelement.Add(new XElement("Row",
                        new XAttribute("Caption", d.Title),
                        new XAttribute("Date", d.PDate.ToString()),
                        new XAttribute("Click", "window.open('/Applications/InfoCenter/Read.aspx?ID=" + d.ID + "','ReadInfo','fullscreen=0,toolbar=0,location=0,directories=0,status=0,menubar=0,scrollbars=1,resizable=1');"),
                        new XAttribute("NewIcon", "")));
                }
            }
            return xelement;
        }

        /// <summary>
        /// 每个目录一项
        /// </summary>
        public XElement GetListDescribe()
        {
            // Descendants flattens every nested level, so subdirectories are offered alongside
            // their parents.
            return new XElement("Items", new XAttribute("Title", "信息中心"),
                Manage.DirectoryXElement.Descendants().Select(d => new XElement("Item", new XAttribute("Title", d.Attribute("Title").Value), new XAttribute("Parameter", d.Attribute("ID").Value), new XAttribute("Source", Title))));
        }
    }
}
