/*
 * Builds XML for a head-page widget from the widget library file. GetListDescribe lists every
 * widget entry by its Name. GetDataElement takes one named widget of this type and turns its
 * semicolon-separated directory IDs into Row elements, looked up in the InfoCenter directory tree.
 * Html reads a fixed html.htm from the folder named by Title. Both XML methods reload the widget
 * file on each call and return null when it is missing.
 */
using Applications.InfoCenter;
using System;
using System.Linq;
using System.Web;
using System.Xml.Linq;
namespace PlatformManage.HeadPageMagage
{
    public class InfoCenterDir : IBaseItem
    {
        //栏目样式库
        string widget_path = Share.IO.GetAbsolutePath("/database/widgets/widgets.xml");

        public InfoCenterDir()
        {
        }
    #region IBaseItem 成员
        /// <summary>
        /// 返回标题名称
        /// </summary>
        public string Title
        {
            get { return "InfoCenterDir"; }
        }
        /// <summary>
        /// 取得标题下的数据XElement
        /// </summary>
        /// <param name="amount">数量</param>
        /// <param name="parameter">栏目名称</param>
        public XElement GetDataElement(string parameter, int amount)
        {
            XElement xelement = null;
            if (System.IO.File.Exists(widget_path))
            {
                XElement shareXElement = XElement.Load(widget_path);
                // Every widget element must carry Name and type attributes, because their Value is
                // read directly. The type is compared, ignoring case, with the full type name
                // "PlatformManage.HeadPageMagage.InfoCenterDir".
                var ie = shareXElement.Descendants("widget").FirstOrDefault(it => it.Attribute("Name").Value == parameter && it.Attribute("type").Value.ToLower() == this.GetType().ToString().ToLower());
                if (ie != null)
                {
                    // Title and Code both take the widget name, and More and Icon are left empty.
                    xelement = new XElement("Datasheet", new XAttribute("Title", ie.Attribute("Name").Value), new XAttribute("Code", ie.Attribute("Name").Value), new XAttribute("More", ""), new XAttribute("Icon", string.Empty));
                    XElement directoryXElement = global::Applications.InfoCenter.Manage.DirectoryXElement;
                    // The widget needs a param child. For example, "12;;34" yields "12" and "34",
                    // since empty entries are dropped.
                    string[] dirs = ie.Element("param").Value.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < dirs.Length; i++)
                    {
                        string item = dirs[i];
                        // DescendantsAndSelf also tests the tree's root. Only elements that have
                        // an ID attribute are compared, so nodes without one are skipped rather
                        // than throwing.
                        var ssd = directoryXElement.DescendantsAndSelf().FirstOrDefault(it => it.Attribute("ID") != null && it.Attribute("ID").Value == item);
                        if (ssd != null)
                        {
                            // Caption is the parent's Title when the node has a parent, and its
                            // own Title only for the root. Date is always today, not a value
                            // stored with the directory.
                            var xssd = new XElement("Row",
                            new XAttribute("Caption", ssd.Parent != null ? ssd.Parent.Attribute("Title").Value : ssd.Attribute("Title").Value),
                            new XAttribute("Date", DateTime.Today.ToString()),
                            new XAttribute("Click", "window.open('/Applications/InfoCenter/Default.aspx?ID=" + item + "','ReadInfo','fullscreen=0,toolbar=0,location=0,directories=0,status=0,menubar=0,scrollbars=1,resizable=1');"),
                            new XAttribute("NewIcon", ""));
                            xelement.Add(xssd);
                        }
                    }
                }
            }
            // Null when the file is missing or no widget matches. It is a Datasheet with no Row
            // children when none of the listed IDs is found.
            return xelement;
        }

        /// <summary>
        /// 取得条目描述XElement
        /// </summary>
        public XElement GetListDescribe()
        {
            XElement xelement = null;
            if (System.IO.File.Exists(widget_path))
            {
                XElement shareXElement = XElement.Load(widget_path);
                xelement = new XElement("Items", new XAttribute("Title", ""));
                foreach (var s in shareXElement.Descendants("widget"))
                {
                    // Parameter holds the widget name, the same value GetDataElement matches
                    // against the Name attribute.
                    XElement item = new XElement("Item", new XAttribute("Title", s.Attribute("Name").Value), new XAttribute("Parameter", s.Attribute("Name").Value), new XAttribute("Source", this.Title));
                    xelement.Add(item);
                }
                return xelement;
            }
            else
                return xelement;
        }
        /// <summary>
        /// 返回显示的Html
        /// </summary>
        public string Html
        {
            get
            {
                // Needs a live HttpContext. With Title fixed, this maps
                // "/PlatformManage/HeadPageMagage/InfoCenterDir/html.htm".
                string htmlpath = HttpContext.Current.Server.MapPath("/PlatformManage/HeadPageMagage/" + Title + "/html.htm");
                if (System.IO.File.Exists(htmlpath))
                {
                    string html = System.IO.File.ReadAllText(htmlpath);
                    return html;
                }
                else
                    return string.Empty;
            }
        }
    #endregion
    }
}
