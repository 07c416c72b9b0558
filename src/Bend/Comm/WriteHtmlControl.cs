/*
 * Renders an HTML element as text: the tag, its attributes as key="value" pairs, then either the
 * child segments inside an opening and closing tag pair or, with no children, a self-closing tag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ProgBuilder
{
    /// <summary>
    /// 页面控件段
    /// </summary>
    public class HtmlControl: Segment
    {
        //页面控件标签名
        private string _Tag;
        //Html标签属性列表
        private Dictionary<string, string> _Attributes;

        public HtmlControl()
            : this(string.Empty, new Dictionary<string, string>())
        {

        }

        public HtmlControl(string Tag)
            : this(Tag, new Dictionary<string, string>())
        {

        }

        public HtmlControl(string Tag, Dictionary<string, string> Attributes)
        {
            this.Tag = Tag;
            // The dictionary reference is kept as passed, so attributes that subclasses add later
            // also appear in the caller's dictionary.
            this.Attributes = Attributes;
        }
        /// <summary>
        /// 控件标签名
        /// </summary>
        public virtual string Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        /// <summary>
        /// Html标签属性列表
        /// </summary>
        public Dictionary<string, string> Attributes
        {
            get { return _Attributes; }
            set { _Attributes = value; }
        }

        public override string ToString()
        {
            StringBuilder Result = new StringBuilder();
            // Having children decides the form: a "td" with class "List" and no children renders
            // as Indent + <td class="List" />, while a "td" with one Literal child renders as an
            // opening line, the child's own line one tab deeper, and a closing </td> line.
            if (Segments.Count > 0)
            {
                Result.Append(Indent + "<" + Tag);
                foreach (KeyValuePair<string, string> o in Attributes)
                {
                    Result.Append(" " + o.Key + "=\"" + o.Value + "\"");
                }
                Result.Append(">\r\n");
                Result.Append(base.ToString());
                Result.Append(Indent + "</" + Tag + ">\r\n");
            }
            else
            {
                Result.Append(Indent + "<" + Tag);
                foreach (KeyValuePair<string, string> o in Attributes)
                {
                    Result.Append(" " + o.Key + "=\"" + o.Value + "\"");
                }
                Result.Append(" />\r\n");
            }
            return Result.ToString();
        }
    }
}
