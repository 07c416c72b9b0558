// Stand-in for System.Data.OleDb with the SQL Server provider (sqloledb), which Mono leaves unimplemented
// (NotImplementedException): the classes and members the platform calls, handing the work to
// System.Data.SqlClient: Provider= is dropped from the connection string, positional ? parameters are
// bound as @p0, @p1, ... and SqlException comes out as OleDbException. Compiled into Enterprise.dll so
// that its types take precedence over System.Data's (warning CS0436, kept quiet here and at the callers).
#pragma warning disable CS0436
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>参数类型 (OLE DB 的 DBTYPE 值)</summary>
    public enum OleDbType
    {
        Integer = 3,
        Double = 5,
        DBTimeStamp = 135,
        VarChar = 200
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OleDbConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// This property is read-only here, while the real builder's Provider can also be set.
        /// </summary>
        public string Provider
        {
            get { object v; return TryGetValue("Provider", out v) ? (string)v : ""; }
        }
    }

    // DbProviderFactories 为 providerName Enterprise.OleDb 给出的工厂 (site/Web.config 的 system.data 中登记), PageDesigner.Dao 用它
    public sealed class OleDbFactory : DbProviderFactory
    {
        public static readonly OleDbFactory Instance = new OleDbFactory();
        /// <summary>
        /// Only connections and commands are built here. CreateParameter, CreateDataAdapter,
        /// CreateCommandBuilder and the rest fall back to DbProviderFactory, which returns null,
        /// where the real OleDbFactory returns OleDb objects.
        /// </summary>
        public override DbConnection CreateConnection() { return new OleDbConnection(); }
        public override DbCommand CreateCommand() { return new OleDbCommand(); }
    }

    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString = "";
        internal readonly SqlConnection Sql = new SqlConnection();

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                Sql.ConnectionString = Regex.Replace(connectionString, @"(^|;)\s*Provider\s*=[^;]*", "", RegexOptions.IgnoreCase).TrimStart(';');
            }
        }

        public override string Database { get { return Sql.Database; } }
        public override string DataSource { get { return Sql.DataSource; } }
        public override string ServerVersion { get { return Sql.ServerVersion; } }
        public override ConnectionState State { get { return Sql.State; } }
        public override void ChangeDatabase(string databaseName) { Sql.ChangeDatabase(databaseName); }
        public override void Close() { Sql.Close(); }

        public override void Open()
        {
            OleDbCommand.Translate<object>(() => { Sql.Open(); return null; });
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // This returns a SqlTransaction rather than an OleDbTransaction. Run relies on that,
            // since it hands the command's Transaction to SqlCommand only when it is a
            // SqlTransaction.
            return Sql.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand(null, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Sql.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        private string commandText = "";
        private int commandTimeout = 30;
        private CommandType commandType = CommandType.Text;
        private UpdateRowSource updatedRowSource = UpdateRowSource.Both;

        public OleDbCommand() { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }
        public override int CommandTimeout { get { return commandTimeout; } set { commandTimeout = value; } }
        public override CommandType CommandType { get { return commandType; } set { commandType = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return updatedRowSource; } set { updatedRowSource = value; } }
        public override bool DesignTimeVisible { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbParameterCollection Parameters { get { return parameters; } }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OleDbConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }
        /// <summary>
        /// Cancel and Prepare do nothing here, while the real command cancels a running command and
        /// prepares it at the data source.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        public override int ExecuteNonQuery()
        {
            return Run(c => c.ExecuteNonQuery(), true);
        }

        public override object ExecuteScalar()
        {
            return Run(c => c.ExecuteScalar(), true);
        }

        public new OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            // Output and return-value parameters are not copied back after ExecuteReader, because
            // readOutput is false. The real command fills them once the reader is closed.
            return Run(c => new OleDbDataReader(c.ExecuteReader(behavior)), false);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        internal static T Translate<T>(Func<T> run)
        {
            try
            {
                return run();
            }
            catch (SqlException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        // 位置参数 ? 依次换成 @p0, @p1, ... (跳过字符串、[名称]、"名称" 与注释); 文本里没有 ? 时按参数名传
        private T Run<T>(Func<SqlCommand, T> run, bool readOutput)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = Connection == null ? null : Connection.Sql;
            cmd.Transaction = Transaction as SqlTransaction;
            cmd.CommandType = CommandType;
            cmd.CommandTimeout = CommandTimeout;
            StringBuilder text = new StringBuilder();
            int n = 0;
            string s = CommandText;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                string end = c == '\'' ? "'" : c == '"' ? "\"" : c == '[' ? "]" : c == '-' && i + 1 < s.Length && s[i + 1] == '-' ? "\n" : c == '/' && i + 1 < s.Length && s[i + 1] == '*' ? "*/" : null;
                if (end != null && CommandType == CommandType.Text)
                {
                    int j = s.IndexOf(end, i + 1);
                    j = j < 0 ? s.Length : j + end.Length;
                    text.Append(s, i, j - i);
                    i = j - 1;
                }
                else if (c == '?' && CommandType == CommandType.Text)
                {
                    text.Append("@p" + n++);
                }
                else
                {
                    text.Append(c);
                }
            }
            cmd.CommandText = text.ToString();
            List<SqlParameter> bound = new List<SqlParameter>();
            for (int i = 0; i < parameters.Count; i++)
            {
                OleDbParameter p = (OleDbParameter)parameters[i];
                // When the text has no "?", parameters are bound by name. That always happens for
                // stored procedures, because "?" is replaced only for CommandType.Text. The real
                // OleDb provider ignores names and binds by position, so order matters there and
                // names matter here.
                string name = n > 0 ? "@p" + i : p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                SqlParameter sp = p.ToSql(name);
                bound.Add(sp);
                cmd.Parameters.Add(sp);
            }
            T result = Translate(() => run(cmd));
            for (int i = 0; readOutput && i < bound.Count; i++)
            {
                if (bound[i].Direction != ParameterDirection.Input) ((OleDbParameter)parameters[i]).Value = bound[i].Value;
            }
            return result;
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        private OleDbType? oleDbType;
        private DbType? dbType;
        private string parameterName = "";
        private string sourceColumn = "";
        private ParameterDirection direction = ParameterDirection.Input;
        private DataRowVersion sourceVersion = DataRowVersion.Current;

        public OleDbParameter() { }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public OleDbType OleDbType
        {
            // With no type set, these getters give VarChar and String without looking at Value,
            // while the real parameter infers its type from Value. Setting OleDbType does not
            // change DbType, or the reverse, unlike the real class, and ToSql prefers OleDbType.
            get { return oleDbType.GetValueOrDefault(OleDbType.VarChar); }
            set { oleDbType = value; }
        }

        public override DbType DbType { get { return dbType.GetValueOrDefault(DbType.String); } set { dbType = value; } }
        public override void ResetDbType() { dbType = null; oleDbType = null; }
        public override ParameterDirection Direction { get { return direction; } set { direction = value; } }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return parameterName; } set { parameterName = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get { return sourceColumn; } set { sourceColumn = value ?? ""; } }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get { return sourceVersion; } set { sourceVersion = value; } }
        public override object Value { get; set; }

        internal SqlParameter ToSql(string name)
        {
            SqlParameter p = new SqlParameter(name, Value ?? DBNull.Value);
            p.Direction = Direction;
            if (oleDbType.HasValue)
            {
                switch (oleDbType.Value)
                {
                    case OleDbType.Integer: p.SqlDbType = SqlDbType.Int; break;
                    case OleDbType.Double: p.SqlDbType = SqlDbType.Float; break;
                    case OleDbType.DBTimeStamp: p.SqlDbType = SqlDbType.DateTime; break;
                    case OleDbType.VarChar: p.SqlDbType = SqlDbType.VarChar; break;
                }
            }
            else if (dbType.HasValue)
            {
                p.DbType = dbType.Value;
            }
            if (Size > 0) p.Size = Size;
            return p;
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value)
        {
            items.Add(value);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(parameterName, value));
        }

        public override int Count { get { return items.Count; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override object SyncRoot { get { return items; } }
        public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
        public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { items.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OleDbParameter)value; }
    }

    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqlDataReader r;

        internal OleDbDataReader(SqlDataReader reader)
        {
            r = reader;
        }

        public override object this[int ordinal] { get { return r[ordinal]; } }
        public override object this[string name] { get { return r[name]; } }
        public override int Depth { get { return r.Depth; } }
        public override int FieldCount { get { return r.FieldCount; } }
        public override bool HasRows { get { return r.HasRows; } }
        public override bool IsClosed { get { return r.IsClosed; } }
        public override int RecordsAffected { get { return r.RecordsAffected; } }
        public override void Close() { r.Close(); }
        public override DataTable GetSchemaTable() { return r.GetSchemaTable(); }
        public override bool GetBoolean(int ordinal) { return r.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return r.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return r.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return r.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return r.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return r.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return r.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return r.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return r.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return r.GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return r.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return r.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return r.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return r.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return r.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return r.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return r.GetName(ordinal); }
        public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
        public override string GetString(int ordinal) { return r.GetString(ordinal); }
        public override object GetValue(int ordinal) { return r.GetValue(ordinal); }
        public override int GetValues(object[] values) { return r.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return r.IsDBNull(ordinal); }
        public override bool NextResult() { return OleDbCommand.Translate(() => r.NextResult()); }
        public override bool Read() { return OleDbCommand.Translate(() => r.Read()); }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        /// <summary>
        /// RowUpdating is internal, and there is no RowUpdated event, while the real adapter
        /// exposes both publicly. Only the command builder hooks RowUpdating here.
        /// </summary>
        internal event EventHandler<RowUpdatingEventArgs> RowUpdating;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) : this(new OleDbCommand(selectCommandText, selectConnection)) { }

        public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new OleDbCommand InsertCommand { get { return (OleDbCommand)base.InsertCommand; } set { base.InsertCommand = value; } }

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            if (RowUpdating != null) RowUpdating(this, value);
        }
    }

    public sealed class OleDbCommandBuilder : DbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            DataAdapter = adapter;
        }

        // 参数类型由值决定 (SqlClient 按值推断)
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
        protected override string GetParameterName(int parameterOrdinal) { return "p" + parameterOrdinal; }
        protected override string GetParameterName(string parameterName) { return parameterName; }
        protected override string GetParameterPlaceholder(int parameterOrdinal) { return "?"; }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            if (adapter == DataAdapter)
                ((OleDbDataAdapter)adapter).RowUpdating -= Updating;
            else
                ((OleDbDataAdapter)adapter).RowUpdating += Updating;
        }

        private void Updating(object sender, RowUpdatingEventArgs e)
        {
            RowUpdatingHandler(e);
        }
    }
}
