// Stand-in for Microsoft.ApplicationBlocks.Data.SqlHelper (Data Access Application Block),
// which no package registry serves: only the members that the platform calls, over System.Data.SqlClient.
using System;
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper() { }

        private static SqlCommand PrepareCommand(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            SqlCommand command = new SqlCommand(commandText, connection, transaction);
            command.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (SqlParameter p in commandParameters)
                {
                    if (p == null) continue;
                    // 输入参数的 null 以 DBNull 送出
                    if ((p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput) && p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                    command.Parameters.Add(p);
                }
            }
            return command;
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(transaction, commandType, commandText, null);
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // This stub does not check the transaction first: a null transaction ends in a
            // NullReferenceException here. The Data Access Application Block's SqlHelper instead
            // throws ArgumentNullException, and throws ArgumentException when the transaction's
            // connection is already gone after a commit or rollback.
            SqlCommand command = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandParameters);
            int result = command.ExecuteNonQuery();
            command.Parameters.Clear();
            return result;
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlCommand command = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandParameters);
            DataSet ds = new DataSet();
            new SqlDataAdapter(command).Fill(ds);
            command.Parameters.Clear();
            return ds;
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand command = PrepareCommand(connection, null, commandType, commandText, null);
                DataSet ds = new DataSet();
                new SqlDataAdapter(command).Fill(ds);
                return ds;
            }
        }

        public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText)
        {
            bool mustClose = connection.State != ConnectionState.Open;
            try
            {
                return PrepareCommand(connection, null, commandType, commandText, null).ExecuteScalar();
            }
            finally
            {
                if (mustClose) connection.Close();
            }
        }

        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText)
        {
            bool mustClose = connection.State != ConnectionState.Open;
            SqlCommand command = PrepareCommand(connection, null, commandType, commandText, null);
            // 连接由本方法打开时, 读取器关闭时一并关闭连接
            return mustClose ? command.ExecuteReader(CommandBehavior.CloseConnection) : command.ExecuteReader();
        }
    }
}
