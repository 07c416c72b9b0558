/*
 * Runs parameterized SELECT queries against a database picked by a named connection string from
 * the application configuration, and returns the rows as an in-memory DataTable. Factory reads
 * that entry's provider name and gets its DbProviderFactory. CreateDbCommand uses the factory to
 * build an unopened connection and a command bound to it. ExecSelelctQuery fills in that command,
 * opens the connection, loads the reader into a table and closes the reader.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using System.Configuration;   



namespace PlatformApplications.PageDesigner
{
    public class Dao
    {
        public Dao()
        {
        }

        /// <summary>
        /// Looking up the factory by the configured provider name lets the same code serve
        /// whichever provider the entry names; an unknown connection string name makes the indexer
        /// return null, so this property access throws.
        /// </summary>
        private static DbProviderFactory Factory(string connStringName)
        {
            string providerName =
                ConfigurationManager.ConnectionStrings[connStringName].ProviderName;
            //ConfigurationManager.ConnectionStrings是从web.config中读出来的配置。

            DbProviderFactory factory =
                DbProviderFactories.GetFactory(providerName);
            return factory;
        }

        /// <summary>
        /// The returned command's connection is created but not opened, so the caller must open it
        /// before executing.
        /// </summary>
        public static DbCommand CreateDbCommand(string connStringName)
        {
            DbProviderFactory factory = Factory(connStringName);
            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString =
                ConfigurationManager.ConnectionStrings[connStringName].ConnectionString;

            DbCommand cmd = factory.CreateCommand();
            cmd.Connection = conn; 
            return cmd;
        }


        /*
         *  ExecSelelctQuery()方法返回满足条件的DataTable, 
         *  并且可以指定名称（参数tableName）。
         *  
         *  注意：客户端可以略过这个输入参数，使用默认的表名称。
         *  
         *  例如：
         *          string sql = "Select * from meterials where name=@Name";
         *          DataTable dataTable= Dao.ExecSelelctQuery(sql,
         *                                                        "connstr",
         *                                                        null,
         *                                                         new OleDbParameter("Name","测试"));
         */
        public static DataTable ExecSelelctQuery(string sql, string connStringName, string tableName, params DbParameter[] prams)  
        {
            DataTable dataTable;
            try
            {
                DbCommand cmd = CreateDbCommand(connStringName);
                cmd.CommandText = sql;//@用@name的形式表示参数
                // The array is null only if a caller passes null explicitly; leaving the
                // parameters out gives an empty array, and the loop adds nothing.
                if (prams != null)
                {

                    foreach (DbParameter parameter in prams)
                    {
                        cmd.Parameters.Add(parameter);
                    }
                }

                // This open is required because CreateDbCommand leaves the connection closed.
                cmd.Connection.Open();
                DbDataReader dr = 
                     cmd.ExecuteReader( CommandBehavior.CloseConnection);
                /*
                 *  加上载入CommandBehavior.CloseConnection标志，
                 *  当数据读取器关闭的时候，数据链会自动被关闭了。
                */


                /*
                 *  参考资料：http://msdn.microsoft.com/zh-cn/library/system.data.oledb.oledbdatareader.aspx
                 *            http://msdn.microsoft.com/zh-cn/library/system.data.oledb.oledbcommand.executenonquery.aspx
                 *            http://msdn.microsoft.com/zh-cn/library/system.data.oledb.oledbdatareader.aspx
                 *            http://msdn.microsoft.com/zh-cn/library/system.data.sqlclient.sqldataadapter.aspx
                */
                if (!string.IsNullOrEmpty(tableName))
                {
                    dataTable = new DataTable(tableName);
                }
                else
                {
                    dataTable = new DataTable();
                }
                // Load reads every remaining row and takes its columns from the reader's schema,
                // so the table stays usable after the connection is closed.
                dataTable.Load(dr);
                dr.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataTable;
        }

    }

}
