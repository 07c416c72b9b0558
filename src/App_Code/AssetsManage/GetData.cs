/*
 * Runs a SQL text through OLE DB, using the connection string registered under the OleDb name, and
 * hands back an open reader. The caller must close that reader, because closing it is what frees
 * the connection.
 */
using System.Configuration;
using System.Data;
using System.Data.OleDb;

/// <summary>
/// 读数据: 每次用自己的连接 (读取器关闭时连接随之关闭), 递归读取时外层的读取器不受影响
/// </summary>
public class GetData
{
    public OleDbDataReader GetDataReader(string sql)
    {
        OleDbConnection conn = new OleDbConnection(ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString(OleDb)"].ConnectionString);
        conn.Open();
        return new OleDbCommand(sql, conn).ExecuteReader(CommandBehavior.CloseConnection);
    }
}
