/*
 * Gives access to two OLE DB databases, each in two ways. Shared static connections are opened and
 * closed through paired methods that skip the call when the connection is already in the wanted
 * state. Callers must pair Open with Close themselves. The Execute methods instead create, open
 * and dispose their own connection per call and return the affected row count.
 */
using System.Data;
using System.Configuration;
using System.Data.OleDb;

public class Conn
{

    public static OleDbConnection conn = new OleDbConnection(ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString(OleDb)"].ToString());
    /// <summary>
    /// This string gets the sqloledb provider prepended, so its configured entry is expected to
    /// name no provider.
    /// </summary>
    public static OleDbConnection connJalsalia = new OleDbConnection("provider=sqloledb;" + ConfigurationManager.ConnectionStrings["JALSALIAConnectionString"].ToString());


    public Conn()
    {

    }


    public static void Open()
    {
        // Returning early avoids the InvalidOperationException that Open throws on an already open
        // connection.
        if (conn.State == ConnectionState.Open) return;
        conn.Open();
    }
    public static void Close()
    {
        if (conn.State == ConnectionState.Closed) return;
        conn.Close();
    }

    public static void OpenJalsalia()
    {
        if (connJalsalia.State == ConnectionState.Open) return;
        connJalsalia.Open();
    }
    public static void CloseJalsalia()
    {
        if (connJalsalia.State == ConnectionState.Closed) return;
        connJalsalia.Close();
    }


    public static int ExecuteSql(string SqlStr)
    {

        // Leaving the using block closes this connection even if ExecuteNonQuery throws, and the
        // shared conn is never touched.
        using (OleDbConnection localConn = new OleDbConnection(ConfigurationManager.ConnectionStrings["JALSALIAApplicationConnectionString(OleDb)"].ToString()))
        {
            localConn.Open();
            OleDbCommand objCommand = new OleDbCommand(SqlStr, localConn);
            int eff = objCommand.ExecuteNonQuery();
            return eff;
        }
    }
    public static int ExecuteSqlJalsalia(string SqlStr)
    {
        using (OleDbConnection localConn = new OleDbConnection("provider=sqloledb;" + ConfigurationManager.ConnectionStrings["JALSALIAConnectionString"].ToString()))
        {
            localConn.Open();
            OleDbCommand objCommand = new OleDbCommand(SqlStr, localConn);
            int eff = objCommand.ExecuteNonQuery();
            return eff;
        }
    }
}
