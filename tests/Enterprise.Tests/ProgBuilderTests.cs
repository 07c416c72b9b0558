/*
 * Checks the HTML that ProgBuilder segments render. A table nests its head and data rows, cells,
 * links and literals, each child indented one tab deeper than its parent and each line ending in
 * CRLF. A control with no child segments renders as a self-closing tag. OtherTests checks the year
 * list built around a given year.
 */
using System.Collections.Generic;
using Xunit;

namespace Enterprise.Tests
{
    // ProgBuilder 的 HTML 段: 生成器写页面时用它们拼表格
    public class ProgBuilderTests
    {
        [Fact]
        public void TableWritesHeadAndDataRowsWithLinks()
        {
            ProgBuilder.Table table = new ProgBuilder.Table("list");
            ProgBuilder.TableHeadRow head = new ProgBuilder.TableHeadRow();
            ProgBuilder.TableCell th = new ProgBuilder.TableCell();
            th.Segments.Add(new ProgBuilder.Literal("名称"));
            head.Segments.Add(th);
            table.Segments.Add(head);
            ProgBuilder.TableDataRow row = new ProgBuilder.TableDataRow();
            ProgBuilder.TableCell td = new ProgBuilder.TableCell();
            ProgBuilder.Href a = new ProgBuilder.Href(new Dictionary<string, string> { { "href", "Edit.aspx?id=1" } });
            a.Segments.Add(new ProgBuilder.Literal("编辑"));
            td.Segments.Add(a);
            row.Segments.Add(td);
            table.Segments.Add(row);

            string html = table.ToString();

            // The id is repeated as name, followed by the table's fixed layout attributes.
            Assert.StartsWith("<table id=\"list\" name=\"list\" align=\"center\" width=\"95%\" border=\"0\" cellspacing=\"1\" cellpadding=\"1\" class=\"Border\">\r\n", html);
            Assert.Contains("\t<tr class=\"Head\">\r\n\t\t<td>\r\n\t\t\t名称\r\n\t\t</td>\r\n\t</tr>\r\n", html);
            // The link sits three tabs deep, inside table, row and cell, and its text one tab
            // deeper.
            Assert.Contains("\t\t\t<a href=\"Edit.aspx?id=1\">\r\n\t\t\t\t编辑\r\n\t\t\t</a>\r\n", html);
            Assert.EndsWith("</table>\r\n", html);
        }

        [Fact]
        public void ControlWithoutContentClosesItself()
        {
            ProgBuilder.Img img = new ProgBuilder.Img(new Dictionary<string, string> { { "src", "a.gif" } });
            Assert.Equal("<img src=\"a.gif\" />\r\n", img.ToString());
        }
    }

    public class OtherTests
    {
        [Fact]
        public void YearListSpansTheYearsAroundTheGivenOne()
        {
            // Offsets -1 and 2 around 2020 give 2019 to 2022 inclusive; each text is the year
            // followed by 年.
            List<Comm.YearInfo> years = Comm.Other.YearList(2020, -1, 2);
            Assert.Equal(new[] { 2019, 2020, 2021, 2022 }, years.ConvertAll(y => y.value));
            Assert.Equal("2019年", years[0].text);
        }
    }
}
