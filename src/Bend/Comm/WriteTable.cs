/*
 * Preset HTML elements: each class fixes its tag name, and the table and row classes also add
 * fixed attributes, so a page is built by nesting rows in a Table and cells in the rows, then
 * calling ToString on the table.
 */
using System.Collections.Generic;

namespace ProgBuilder
{
    /// <summary>
    /// 表格控件
    /// </summary>
    public class Table:HtmlControl
    {

        public Table(string id)
            : base("table") 
        {
            // Each Add throws ArgumentException if the key is already present; every call sets id
            // and name to the same value, e.g. "grid" gives id="grid" name="grid".
            Attributes.Add("id", id);
            Attributes.Add("name", id);
            Attributes.Add("align", "center");
            Attributes.Add("width", "95%");
            Attributes.Add("border", "0");
            Attributes.Add("cellspacing", "1");
            Attributes.Add("cellpadding", "1");
            Attributes.Add("class", "Border");
        }

        public Table(string id, Dictionary<string, string> Attributes)
            : base("table", Attributes)
        {
            // A passed dictionary that already has id, name, align, width, border, cellspacing,
            // cellpadding or class makes this constructor throw, and the dictionary is changed in
            // place.
            this.Attributes.Add("id", id);
            this.Attributes.Add("name", id);
            this.Attributes.Add("align", "center");
            this.Attributes.Add("width", "95%");
            this.Attributes.Add("border", "0");
            this.Attributes.Add("cellspacing", "1");
            this.Attributes.Add("cellpadding", "1");
            this.Attributes.Add("class", "Border");
        }

    }
    /// <summary>
    /// 表格标题行
    /// </summary>
    public class TableHeadRow : HtmlControl
    {
        public TableHeadRow()
            : base("tr") 
        {
            // Head rows are marked by class "Head" and data rows by class "List", and a passed
            // dictionary that already holds "class" makes Add throw.
            Attributes.Add("class", "Head");
        }
        public TableHeadRow(Dictionary<string, string> Attributes)
            : base("tr", Attributes)
        {
            this.Attributes.Add("class", "Head");
        }
    }
    /// <summary>
    /// 表格数据行
    /// </summary>
    public class TableDataRow : HtmlControl
    {
        public TableDataRow()
            : base("tr") 
        {
            Attributes.Add("class", "List");
        }
        public TableDataRow(Dictionary<string, string> Attributes)
            : base("tr", Attributes)
        {
            this.Attributes.Add("class", "List");
        }
    }
    /// <summary>
    /// 单元格
    /// </summary>
    public class TableCell : HtmlControl
    {
        public TableCell()
            : base("td") 
        {

        }
        public TableCell(Dictionary<string, string> Attributes)
            : base("td", Attributes)
        {

        }
    }
    /// <summary>
    /// 超链接
    /// </summary>
    public class Href : HtmlControl
    {
        /// <summary>
        /// An "a" with no children renders self-closing, so link text has to be added as a child
        /// segment such as a Literal.
        /// </summary>
        public Href()
            : base("a") 
        {

        }
        public Href(Dictionary<string, string> Attributes)
            : base("a", Attributes)
        {

        }
    }
    /// <summary>
    /// 图片控件
    /// </summary>
    public class Img : HtmlControl
    {
        public Img()
            : base("img")
        {

        }
        public Img(Dictionary<string, string> Attributes)
            : base("img", Attributes)
        {

        }
    }
    /// <summary>
    /// 按钮控件
    /// </summary>
    public class Button : HtmlControl
    {
        public Button()
            : base("button")
        {

        }
        public Button(Dictionary<string, string> Attributes)
            : base("button", Attributes)
        {

        }
    }




}
