/*
 * Renders one line of text: Indent, Content and a line break; child segments are never rendered,
 * because ToString does not call the base.
 */
namespace ProgBuilder
{
    /// <summary>
    /// 文本段
    /// </summary>
    public class Literal : Segment
    {
        private string _Content;
        
        public Literal()
        {

        }
        public Literal(string Content)
        {
            this.Content = Content;
        }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }


        public override string ToString()
        {
            return Indent + Content + "\r\n";
        }
    }
}
