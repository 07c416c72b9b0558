/*
 * Builds a comma-separated list of an asset type id followed by the ids below it in the
 * app_assets_type parent tree. GetSubTypeId seeds the list with the given id, then appends each
 * child row and calls AppendSubTypeIds, which repeats the same lookup on the shared StringBuilder,
 * so ids come out depth-first.
 */
using System.Text;
using System.Data.OleDb;

/// <summary>
/// AssiteType 的摘要说明
/// </summary>
public class AssetsType
{
    public AssetsType()
    {
    }
    /// <summary>
    ///获取当前节点下的所有字节点
    /// </summary>
    /// <param name="id">节点的id</param>
    /// <returns></returns>
    public string GetSubTypeId(string id)
    {
        StringBuilder Text = new StringBuilder();
        long parentId;
        // A non-numeric id is returned as given, without querying.
        if (!long.TryParse(id, out parentId))
        {
            return id;
        }
        OleDbDataReader reader = new GetData().GetDataReader("select id from app_assets_type where parentid=" + parentId);
        Text.Append(id);
        if (!reader.HasRows)
        {
            reader.Close();
            reader.Dispose();
            Conn.Close();
            return Text.ToString();
        }

        while (reader.Read())
        {
            Text.Append("," + reader["id"].ToString());
            // Each child is written before its own descendants: for id 5 with children 7 and 9,
            // and 12 under 7, the result is "5,7,12,9".
            AppendSubTypeIds(reader["id"].ToString(), ref Text);
        }
        reader.Close();
        reader.Dispose();
        Conn.Close();
        return Text.ToString();
    }
    private void AppendSubTypeIds(string id, ref StringBuilder Text)
    {
        long parentId;
        // A child id that fails to parse adds nothing below it.
        if (!long.TryParse(id, out parentId))
        {
            return;
        }
        OleDbDataReader reader = new GetData().GetDataReader("select id from app_assets_type where parentid=" + parentId);
        if (!reader.HasRows)
        {
            reader.Close();
            reader.Dispose();
            Conn.Close();
            return;
        }
        while (reader.Read())
        {
            Text.Append("," + reader["id"].ToString());
            AppendSubTypeIds(reader["id"].ToString(), ref Text);
        }
        reader.Close();
        reader.Dispose();
        Conn.Close();
    }
}
