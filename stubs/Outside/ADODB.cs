// Stand-in for ADODB (the ActiveX Data Objects COM library, adodb.dll interop) and ADOX (ADO Extensions,
// msadox.dll interop), which exist only as Windows COM: the members that the report designer's DBCatalog
// and the ScriptBuilder generator (and the handlers it writes: keyset recordsets that update and delete the current row) use, over System.Data.SqlClient (through the System.Data.OleDb
// stand-in, which drops Provider= from the connection string). Enum members keep ADO's numeric values.
#pragma warning disable CS0436
using System;
using System.Data;
using System.Data.OleDb;

namespace ADODB
{
    public enum CursorTypeEnum
    {
        adOpenKeyset = 1,
        adOpenStatic = 3
    }

    public enum AffectEnum
    {
        adAffectCurrent = 1
    }

    public enum LockTypeEnum
    {
        adLockOptimistic = 3
    }

    public enum DataTypeEnum
    {
        adSmallInt = 2,
        adInteger = 3,
        adSingle = 4,
        adDouble = 5,
        adCurrency = 6,
        adDate = 7,
        adBoolean = 11,
        adDecimal = 14,
        adTinyInt = 16,
        adUnsignedTinyInt = 17,
        adUnsignedSmallInt = 18,
        adUnsignedInt = 19,
        adBigInt = 20,
        adUnsignedBigInt = 21,
        adGUID = 72,
        adNumeric = 131,
        adDBDate = 133,
        adDBTime = 134,
        adDBTimeStamp = 135,
        adVarNumeric = 139
    }

    public class Connection
    {
        public string ConnectionString { get; set; }
    }

    public class Field
    {
        internal Field(object value)
        {
            Value = value;
        }

        /// <summary>
        /// Value has no public setter here, while ADO's Field.Value can be assigned; in this stub
        /// fields change only through Recordset.Update.
        /// </summary>
        public object Value { get; private set; }
    }

    public class Fields
    {
        private readonly DataRow row;

        internal Fields(DataRow row)
        {
            this.row = row;
        }

        public Field this[object Index]
        {
            get { return new Field(Index is string ? row[(string)Index] : row[Convert.ToInt32(Index)]); }
        }
    }

    public interface _Recordset
    {
        void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options);
        int RecordCount { get; }
        Fields Fields { get; }
        void Update(object Fields, object Values);
        void Delete(AffectEnum AffectRecords);
        void Close();
    }

    public class RecordsetClass : Recordset, _Recordset
    {
    }

    /// <summary>游标: 打开时读入全部行; 修改、删除当前行时按表的关键字段写回</summary>
    public class Recordset
    {
        private DataTable table;
        private int position;
        private string source, connectionString;

        /// <summary>
        /// CursorType, LockType and Options are ignored and every row is read into memory at once,
        /// whereas ADO uses them to choose the cursor and locking; even adOpenKeyset does not show
        /// later changes made by others here.
        /// </summary>
        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options)
        {
            Connection conn = ActiveConnection as Connection;
            connectionString = conn != null ? conn.ConnectionString : (string)ActiveConnection;
            source = Source.ToString();
            table = new DataTable();
            using (OleDbConnection oleDb = new OleDbConnection(connectionString))
            {
                new OleDbDataAdapter(source, oleDb).Fill(table);
            }
            position = 0;
        }

        public int RecordCount
        {
            get { return Rows().Count; }
        }

        /// <summary>改当前行的字段 (字段名、值为数组或单个) 并写回; 值按列的类型转换, 如 ADO</summary>
        public void Update(object Fields, object Values)
        {
            object[] names = Fields as object[] ?? new[] { Fields }, values = Values as object[] ?? new[] { Values };
            DataRow row = Rows()[position];
            for (int i = 0; i < names.Length; i++)
            {
                DataColumn column = table.Columns[names[i].ToString()];
                object v = values[i];
                if (v == null || v is string && ((string)v).Length == 0 && column.DataType != typeof(string)) v = DBNull.Value;
                else if (v is string && column.DataType == typeof(Guid)) v = new Guid((string)v);
                else if (v is string && column.DataType == typeof(bool)) v = (string)v == "1" || ((string)v).Equals("true", StringComparison.OrdinalIgnoreCase);
                else v = Convert.ChangeType(v, column.DataType, System.Globalization.CultureInfo.InvariantCulture);
                row[column] = v;
            }
            Save();
        }

        /// <summary>
        /// AffectRecords is ignored and the current row is always deleted, while ADO also honours
        /// adAffectGroup and adAffectAll.
        /// </summary>
        public void Delete(AffectEnum AffectRecords)
        {
            Rows()[position].Delete();
            Save();
        }

        private void Save()
        {
            using (OleDbConnection oleDb = new OleDbConnection(connectionString))
            {
                OleDbDataAdapter adapter = new OleDbDataAdapter(source, oleDb);
                OleDbCommandBuilder builder = new OleDbCommandBuilder(adapter);
                builder.ConflictOption = ConflictOption.OverwriteChanges;
                adapter.Update(table);
            }
        }

        public bool EOF
        {
            get { return position >= Rows().Count; }
        }

        public Fields Fields
        {
            get { return new Fields(Rows()[position]); }
        }

        public void Close()
        {
            Rows();
            table = null;
        }

        private DataRowCollection Rows()
        {
            if (table == null) throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            return table.Rows;
        }
    }
}

namespace ADOX
{
    /// <summary>数据库目录: 表、列及列的属性 (说明取自 MS_Description 扩展属性)</summary>
    public class Catalog
    {
        public object ActiveConnection { get; set; }

        public Tables Tables
        {
            get { return new Tables(this); }
        }
    }

    public class Tables
    {
        private readonly Catalog catalog;

        internal Tables(Catalog catalog)
        {
            this.catalog = catalog;
        }

        public Table this[object Item]
        {
            // Any name yields a Table without a check that it exists, while ADOX raises an error
            // for an unknown item. Here an unknown table or column only gives a DBNull
            // description.
            get { return new Table(catalog, Item.ToString()); }
        }
    }

    public class Table
    {
        internal Table(Catalog catalog, string name)
        {
            Columns = new Columns(catalog, name);
        }

        public Columns Columns { get; private set; }
    }

    public class Columns
    {
        private readonly Catalog catalog;
        private readonly string table;

        internal Columns(Catalog catalog, string table)
        {
            this.catalog = catalog;
            this.table = table;
        }

        public Column this[object Item]
        {
            get { return new Column(catalog, table, Item.ToString()); }
        }
    }

    public class Column
    {
        internal Column(Catalog catalog, string table, string name)
        {
            Properties = new Properties(catalog, table, name);
        }

        public Properties Properties { get; private set; }
    }

    public class Properties
    {
        private readonly Catalog catalog;
        private readonly string table, column;

        internal Properties(Catalog catalog, string table, string column)
        {
            this.catalog = catalog;
            this.table = table;
            this.column = column;
        }

        public Property this[object Item]
        {
            get
            {
                // Only Description is supported; other provider properties that ADOX exposes throw
                // here.
                if (!string.Equals(Item.ToString(), "Description", StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal.");
                ADODB.Recordset rs = new ADODB.Recordset();
                rs.Open("select p.value from sys.tables t, sys.columns c, sys.extended_properties p where p.major_id=t.object_id and p.minor_id=c.column_id and t.object_id=c.object_id and p.name='MS_Description' and t.name='" +
                        table.Replace("'", "''") + "' and c.name='" + column.Replace("'", "''") + "'",
                        catalog.ActiveConnection, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, 0);
                Property p = new Property(rs.EOF ? DBNull.Value : rs.Fields[0].Value);
                rs.Close();
                return p;
            }
        }
    }

    public class Property
    {
        internal Property(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }
}
