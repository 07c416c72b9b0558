/*
 * Static helpers run SQL Server queries and commands through ADO.NET and the SqlHelper application
 * block, most in three overloads: one taking a SqlConnection, one taking a connection string
 * turned into a connection by CreateDataConnection, and one that falls back to the shared
 * ConnectString. CheckDataExists builds on ReadData to test for rows. ExecCommand and
 * ReadDataByStoredProcedure open a closed connection, run inside a transaction and close the
 * connection afterwards. ReadData, ExecCommand and ReadDataByStoredProcedure catch failures, pass
 * the text to Message.Show and return null or false, while ExecuteScalar and DataReader hand
 * straight to SqlHelper without catching.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace Comm
{
    #region Comment Of DBHelper
    /// <summary>
    /// 摘要说明：
    /// DBHelper :
    ///   在项目中有很多地方都会涉及到对数据库的访问操作，为了减少对数据库访问代码的编写，特创该类。
    ///   在ADO.NET中没有像ADO中一样的Execute语句，为了完成方便的语法，需要对“DataSet”和“DataReader”
    ///   进行额外的访问。该类带有数据库访问的相关编码，使用该类可以方便的就行数据库查询操作。    
    /// </summary>
    /// <remarks>
    /// DBHelper.TestConnect()
    ///   访问数据库前检查数据库是否可以访问，返回bool类型
    ///   TestConnect()方法检查默认连接
    ///   TestConnect(strConnection)检查指定的连接   
    /// DBHelper.CreateDataConnection
    ///   根据需要创建数据库访问连接
    ///   CreateDataConnection()创建默认连接
    ///   CreateDataConnection(strConnection)创建指定连接字符串的连接
    ///   CreateDataConnection(strServer,strUser,strDatabase,strPassword)创建指定的连接
    /// DBHelper.ReadData()
    ///   访问一个SQL语句，返回DataSet结果
    ///   ReadData(objConnection,strSql)访问指定连接的SQL语句
    ///   ReadData(strConnection,strSql)建立指定连接，并访问SQL语句
    ///   ReadData(strSql)访问默认连接指定的SQL语句
    /// DBHelper.ExecCommand
    ///   执行SQL语句（删除，增加，修改），返回是否执行成功。
    ///   ExecCommand(objConnection,strSql)
    ///   ExecCommand(strConnection,strSql)
    ///   ExecCommand(strSql)
    /// DBHelper.CheckDataExists
    ///   查看数据是否存在
    ///   CheckDataExists(objConnection,strSql)
    ///   CheckDataExists(strConnection,strsql)  
    ///   CheckDataExists(strSql)
    /// </remarks>
    #endregion


    public class DBHelper
    {
        /// <summary>
        /// Default connection string, read from Config.ConnectString once when the type
        /// initializes; because it is a public static field, assigning it changes the target of
        /// every later call to the overloads that take no connection.
        /// </summary>
        public static string ConnectString = Config.ConnectString;

        public DBHelper()
        {
        }
        /// <summary>
        /// 检查是否可以访问指定连接的数据库
        /// </summary>
        /// <returns>返回数据库连接情况</returns>
        public static bool TestConnect(string ConnectionString)
        {
            // Opening and then closing at once proves the server, database and credentials can be
            // reached; only SqlException maps to false, so other exceptions thrown by Open reach
            // the caller.
            SqlConnection sqlCon = new SqlConnection(ConnectionString);
            try
            {
                sqlCon.Open();
                sqlCon.Close();
                sqlCon = null;
                return (true);
            }
            catch (SqlException)
            {
                return (false);
            }
            finally
            {
                sqlCon = null;
            }

        }

        public static bool TestConnect()
        {
            return TestConnect(ConnectString);
        }
        /// <summary>
        /// 以指定的连接字符串建立一个数据库连接
        /// </summary>
        /// <param name="strConnection">连接数据库字符串</param>
        /// <returns>返回一个数据库连接</returns>
        public static SqlConnection CreateDataConnection(string strConnection)
        {
            SqlConnection sqlCon = new SqlConnection();
            try
            {
                // Assigning ConnectionString only parses the string and makes no server contact,
                // so a wrong server or password shows up later when the connection is opened, not
                // here.
                sqlCon.ConnectionString = strConnection;
            }
            catch (SqlException e)
            {
                sqlCon = null;
                Message.Show(e.Message + e.StackTrace);
            }
            return sqlCon;
        }
        /// <summary>
        /// 以平台默认的连接字符串建立一个数据库连接
        /// </summary>
        /// <returns>返回一个数据库连接</returns>
        public static SqlConnection CreateDataConnection()
        {
            return CreateDataConnection(ConnectString);
        }
        /// <summary>
        /// 以指定连接连接指定数据库
        /// </summary>
        /// <param name="Server">数据库IP</param>
        /// <param name="User">数据库用户</param>
        /// <param name="DataBase">数据库</param>
        /// <param name="PassWord">访问密码</param>
        /// <returns>返回一个数据库连接</returns>
        public static SqlConnection CreateDataConnection(string Server, string User, string DataBase, string PassWord)
        {
            // Values are joined as given, e.g. Server "srv", User "u", DataBase "cat", PassWord
            // "pw" give "Initial Catalog=cat;Data Source=srv;uid=u;pwd=pw".
            string strCon = "Initial Catalog="
                    + DataBase + ";Data Source="
                    + Server + ";uid=" + User + ";pwd=" + PassWord;
            return CreateDataConnection(strCon);
        }
        /// <summary>
        /// 带连接查询
        /// </summary>
        public static DataSet ReadData(SqlConnection objConnection, string strSql)
        {
            DataSet exeReault = new DataSet();
            try
            {
                // Fill opens a closed connection itself for the query, and the Close that follows
                // leaves the connection closed even when the caller passed it in open.
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(strSql, objConnection);
                sqlAdapter.Fill(exeReault);
                objConnection.Close();
            }
            catch (SqlException e)
            {
                // On SqlException the method returns null and appends the SQL text to the shown
                // message, so callers check for null before reading Tables.
                exeReault = null;
                Message.Show(e.Message + e.StackTrace + strSql);
            }
            return exeReault;
        }
        /// <summary>
        /// 带连接查询
        /// </summary>
        public static DataSet ReadData(string Connectstring, string sql)
        {
            return ReadData(CreateDataConnection(Connectstring), sql);
        }
        /// <summary>
        /// 查询
        /// </summary>
        public static DataSet ReadData(string sql)
        {
            return ReadData(ConnectString, sql);
        }

        public static bool ExecCommand(SqlConnection objConnection, string strSql)
        {
            // Becomes true only after Commit succeeds; every other path returns false.
            bool bExec = false;
            try
            {
                if (objConnection.State == ConnectionState.Closed)
                {
                    objConnection.Open();
                }

                SqlTransaction sqlTran = objConnection.BeginTransaction();
                try
                {
                    // Passing the transaction makes SqlHelper run the statement on that
                    // transaction's connection, so its changes stay pending until Commit.
                    SqlHelper.ExecuteNonQuery(sqlTran, CommandType.Text, strSql);
                    sqlTran.Commit();
                    bExec = true;
                }
                catch (SqlException e)
                {
                    // Rolling back undoes every change made by strSql, so a batch of several
                    // statements takes effect completely or not at all.
                    sqlTran.Rollback();
                    bExec = false;
                    Message.Show(e.Message + e.StackTrace + strSql);
                }
                finally
                {
                    // Closes the connection whether or not the statement succeeded, including a
                    // connection the caller handed in open.
                    objConnection.Close();
                }
            }
            catch { }
            // The empty outer catch swallows any other failure, such as Open or BeginTransaction
            // throwing, and the result is false with no message.
            return bExec;
        }

        public static bool ExecCommand(string Connectstring, string strSql)
        {
            return ExecCommand(CreateDataConnection(Connectstring), strSql);
        }
        public static bool ExecCommand(string strSql)
        {
            return ExecCommand(ConnectString, strSql);
        }
        /// <summary>
        /// 检查是否有数据
        /// </summary>
        /// <param name="objConnection">连接</param>
        /// <param name="strSql">SQL语句</param>
        public static bool CheckDataExists(SqlConnection objConnection, string strSql)
        {
            // True only when the query succeeds and its first result table has at least one row; a
            // SELECT matching nothing yields an empty table and false, and a failing query makes
            // ReadData return null, which also gives false. Rows in later result sets of a batch
            // are not checked.
            DataSet exeReault = ReadData(objConnection, strSql);
            if (exeReault != null)
            {
                if (exeReault.Tables.Count > 0)
                {
                    if (exeReault.Tables[0].Rows.Count > 0)
                    {
                        exeReault = null;
                        return (true);
                    }
                }
            }
            exeReault = null;

            return (false);
        }

        public static bool CheckDataExists(string connectstring, string strSql)
        {
            return CheckDataExists(CreateDataConnection(connectstring), strSql);
        }

        public static bool CheckDataExists(string strSql)
        {
            return CheckDataExists(ConnectString, strSql);
        }

        public static DataSet ReadDataByStoredProcedure(SqlConnection objConnection, string SpName, params SqlParameter[] arParams)
        {
            try
            {
                if (objConnection.State == ConnectionState.Closed)
                {
                    objConnection.Open();
                }

                SqlTransaction sqlTran = objConnection.BeginTransaction();

                try
                {
                    DataSet result = new DataSet();
                    // The DataSet returned by ExecuteDataset replaces the empty one created above;
                    // its data is already in memory, so it stays usable after the connection
                    // closes.
                    result = SqlHelper.ExecuteDataset(sqlTran, CommandType.StoredProcedure, SpName, arParams);

                    sqlTran.Commit();
                    // The finally block still runs before this value reaches the caller and closes
                    // the connection.
                    return result;
                }
                catch (Exception ee)
                {
                    // Unlike ExecCommand, any Exception is caught and rolled back here, and
                    // control then falls through to return null.
                    sqlTran.Rollback();
                    Message.Show(ee.Message + ee.StackTrace);
                }

                finally
                {
                    objConnection.Close();
                }

            }
            catch { }
            // Every failure ends here, whether it was caught in the inner block or swallowed by
            // the outer catch.
            return null;
        }

        public static DataSet ReadDataByStoredProcedure(string ConnectString, string SpName, params SqlParameter[] arParams)
        {
            return ReadDataByStoredProcedure(CreateDataConnection(ConnectString), SpName, arParams);
        }

        public static DataSet ReadDataByStoredProcedure(string SpName, params SqlParameter[] arParams)
        {
            return ReadDataByStoredProcedure(ConnectString, SpName, arParams);
        }

        public static object ExecuteScalar(SqlConnection objConnection, CommandType commandType, string CommandText)
        {
            // No catch and no transaction are used here, so errors reach the caller, and opening
            // or closing the connection is left to SqlHelper.
            return SqlHelper.ExecuteScalar(objConnection, commandType, CommandText);
        }

        public static object ExecuteScalar(string ConnectString, CommandType commandType, string CommandText)
        {
            return ExecuteScalar(CreateDataConnection(ConnectString), commandType, CommandText);
        }

        public static object ExecuteScalar(CommandType commandType, string CommandText)
        {
            return ExecuteScalar(ConnectString, commandType, CommandText);
        }

        public static SqlDataReader DataReader(SqlConnection objConnection, CommandType commandType, string CommandText)
        {
            // The reader reads from its connection while it is consumed, so the caller closes the
            // reader when done; exceptions are not caught here.
            return SqlHelper.ExecuteReader(objConnection, commandType, CommandText);
        }

        public static SqlDataReader DataReader(string ConnectString, CommandType commandType, string CommandText)
        {
            return DataReader(CreateDataConnection(ConnectString), commandType, CommandText);
        }

        public static SqlDataReader DataReader(CommandType commandType, string CommandText)
        {
            return DataReader(ConnectString, commandType, CommandText);
        }
    }

}
