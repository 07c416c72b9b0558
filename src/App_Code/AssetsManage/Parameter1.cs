/*
 * Builds a comma-separated list holding a parameter id and all of its descendant ids by following
 * parentid links in app_assets_parameter, and renders option markup for a parameter's data type.
 * GetSubParameterId checks the id and starts the list. AppendSubParameterIds then recurses once
 * per child row, and each level opens its own reader.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Text;

public class Parameter1
{
	public Parameter1()
	{
	}
//获取参数下所有子参数
    public string GetSubParameterId(string id)
    {
        StringBuilder Text = new StringBuilder();
        long parentId;
        // A non-numeric id returns an empty string before any query runs, and the parsed number,
        // not the raw text, goes into the SQL.
        if (!long.TryParse(id, out parentId))
            return string.Empty;
        OleDbDataReader dr = new GetData().GetDataReader("select id from app_assets_parameter where parentid=" + parentId);
        // The root id comes first even when it has no children; e.g. id "5" with children 7 and 9,
        // where 9 has child 12, gives "5,7,9,12".
        Text.Append(id);
        if (!dr.HasRows)
        {
            dr.Close();
            dr.Dispose();
            Conn.Close();
            return Text.ToString();
        }
        while (dr.Read())
        {
            Text.Append("," + dr["id"].ToString());
            // Recursing inside the read loop makes the list depth-first: a child's whole subtree
            // follows it before its next sibling.
            AppendSubParameterIds(dr["id"].ToString(), ref Text);
        }
        dr.Close();
        dr.Dispose();
        Conn.Close();
        return Text.ToString();
    }
    //查找参数的子参数
    private void AppendSubParameterIds(string id, ref StringBuilder Text)
    {
        OleDbDataReader dr = new GetData().GetDataReader("select id from app_assets_parameter where parentid=" + id);
        if (!dr.HasRows)
        {
            dr.Close();
            dr.Dispose();
            Conn.Close();
            return;
        }
        while (dr.Read())
        {
            Text.Append("," + dr["id"].ToString());
            AppendSubParameterIds(dr["id"].ToString(), ref Text);
        }
        dr.Close();
        dr.Dispose();
        Conn.Close();
    }
//获取参数类型
    public string GetDataTypeString(string DefaultValue)
    {
        string[] data = { "字符型", "数值型", "日期型", "枚举型" };
        string[] dataValue = { "0", "1", "2", "3" };
        StringBuilder Text = new StringBuilder();
        Text.Append("<option value=''>==请选择==</option>");
        for (int i = 0; i < data.Length; i++)
        {
            // Only an exact match with one of the value strings "0" to "3" marks an option
            // selected; otherwise the leading prompt option is shown first.
            if (dataValue[i] == DefaultValue)
                Text.Append("<option value='" + dataValue[i] + "' selected>" + data[i] + "</option>");
            else
                Text.Append("<option value='" + dataValue[i] + "'>" + data[i] + "</option>");
        }
        return Text.ToString();
    }
}
