/*
 * Runs a SQL text against a connection string and returns the rows as a DataView; Instance builds
 * a new object on the platform connection string at every access.
 */
using System.Data;
using System.Data.SqlClient;

namespace JALSALIA.Extensions
{
    /// <summary>
    /// 按 SQL 取结果视图
    /// </summary>
    public class DBCommon
    {
        private readonly string _ConnectionString;

        public DBCommon(string connectionString)
        {
            _ConnectionString = connectionString;
        }

        /// <summary>
        /// 平台数据库
        /// </summary>
        public static DBCommon Instance
        {
            get { return new DBCommon(Comm.Config.JALSALIAApplicationConnectString); }
        }

        public DataView GetResultViewBySql(string sql)
        {
            DataTable table = new DataTable();
            using (SqlDataAdapter da = new SqlDataAdapter(sql, _ConnectionString))
            {
                // Fill opens and closes the connection itself, and the adapter is disposed
                // afterward.
                da.Fill(table);
            }
            return table.DefaultView;
        }
    }
}
