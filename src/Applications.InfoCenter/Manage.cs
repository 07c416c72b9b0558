/*
 * Builds the information-center directory tree as XML from every directory row. Each element is
 * nested under its parent's element, and the root takes any directory whose parent is not found.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Applications.InfoCenter
{
    /// <summary>
    /// 信息中心
    /// </summary>
    public static class Manage
    {
        /// <summary>
        /// 目录树: 根 &lt;Directory Title="信息中心"&gt; 下按上级嵌套的 &lt;Directory ID Title/&gt;, 同级按 Taxis.
        /// 目录的 ParentID 为各级上级目录 ID 依次相连, 其末一个 ID 即上级目录
        /// </summary>
        public static XElement DirectoryXElement
        {
            get
            {
                XElement root = new XElement("Directory", new XAttribute("Title", "信息中心"));
                using (DataClassesDataContext data = new DataClassesDataContext())
                {
                    // Sorting by Taxis first means siblings are appended in Taxis order, so they
                    // appear in that order.
                    App_Info_Directory[] directories = data.App_Info_Directory.OrderBy(d => d.Taxis).ToArray();
                    Dictionary<string, XElement> elements = directories.ToDictionary(d => d.ID.ToString(), d => new XElement("Directory", new XAttribute("ID", d.ID), new XAttribute("Title", d.Title)));
                    foreach (App_Info_Directory d in directories)
                    {
                        XElement parent;
                        // A Guid string is 36 characters long, so the last 36 characters of
                        // ParentID name the direct parent. For example, a 72-character ParentID
                        // yields characters 36 to 71. The value is lowered to match Guid.ToString,
                        // which is lower case. A shorter ParentID such as an empty one, or an ID
                        // with no row, puts the directory at the root.
                        string parentID = d.ParentID.Length >= 36 ? d.ParentID.Substring(d.ParentID.Length - 36).ToLower() : "";
                        (elements.TryGetValue(parentID, out parent) ? parent : root).Add(elements[d.ID.ToString()]);
                    }
                }
                return root;
            }
        }
    }
}
