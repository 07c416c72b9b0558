/*
 * Base of a tree of code pieces that render themselves as text: each node holds child segments,
 * and ToString joins the children's output, one tab deeper at each level.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ProgBuilder
{
    /// <summary>
    /// 所有可组成代码段的基础
    /// </summary>
    public abstract class Segment
    {
        //缩进
        private string _Indent;
        //本阶段包含的各类代码段
        private List<Segment> _Segments;

        public Segment()
        {
            Segments = new List<Segment>();
        }
        /// <summary>
        /// 缩进
        /// </summary>
        public string Indent
        {
            get { return _Indent; }
            set { _Indent = value; }
        }
        /// <summary>
        /// 段层次内部组成
        /// </summary>
        public virtual List<Segment> Segments
        {
            get { return _Segments; }
            set { _Segments = value; }
        }

        public override string ToString()
        {
            StringBuilder Result = new StringBuilder();
            foreach (Segment s in Segments)
            {
                // Each child's Indent is reset from this node's just before it renders, so depth
                // sets indentation: a root with null Indent gives children "\t" and grandchildren
                // "\t\t".
                s.Indent = this.Indent + "\t";
                Result.Append(s.ToString());
            }
            return Result.ToString();
        }
    }
}
