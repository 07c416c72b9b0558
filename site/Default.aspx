<%@ Page Language="C#" Inherits="JALSALIA.MeterialManage.DictList" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        // 用 DictList 绑定数据字典: 物资单据编码前缀
        BindDict(PreCodes, "Stock_PreCode", "入库单");
    }

    protected string YearTable()
    {
        // 用 ProgBuilder 的表格段写出年份列表 (Comm.Other.YearList)
        ProgBuilder.Table table = new ProgBuilder.Table("years");
        ProgBuilder.TableHeadRow head = new ProgBuilder.TableHeadRow();
        ProgBuilder.TableCell th = new ProgBuilder.TableCell();
        th.Segments.Add(new ProgBuilder.Literal("年份"));
        head.Segments.Add(th);
        table.Segments.Add(head);
        foreach (Comm.YearInfo y in Comm.Other.YearList(2))
        {
            ProgBuilder.TableDataRow row = new ProgBuilder.TableDataRow();
            ProgBuilder.TableCell td = new ProgBuilder.TableCell();
            td.Segments.Add(new ProgBuilder.Literal(y.text));
            row.Segments.Add(td);
            table.Segments.Add(row);
        }
        return table.ToString();
    }
</script>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Enterprise platform</title></head>
<body>
    <h1>Enterprise platform is running</h1>
    <form runat="server">
        编码前缀: <asp:DropDownList ID="PreCodes" runat="server" />
    </form>
    <%= YearTable() %>
</body>
</html>
