// Stand-in for ADODB (the ActiveX Data Objects COM library, adodb.dll interop) and ADOX (ADO Extensions,
// msadox.dll interop), which exist only as Windows COM: the members that the report designer's DBCatalog
// and the ScriptBuilder generator use, over System.Data.SqlClient (through the System.Data.OleDb
// stand-in, which drops Provider= from the connection string). Enum members keep ADO's numeric values.
#pragma warning disable CS0436
using System;
using System.Data;
using System.Data.OleDb;

namespace ADODB
{
    public enum CursorTypeEnum
    {
        adOpenStatic = 3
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

    /// <summary>静态游标: 打开时读入全部行</summary>
    public class Recordset
    {
        private DataTable table;
        private int position;

        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options)
        {
            Connection conn = ActiveConnection as Connection;
            string connectionString = conn != null ? conn.ConnectionString : (string)ActiveConnection;
            table = new DataTable();
            using (OleDbConnection oleDb = new OleDbConnection(connectionString))
            {
                new OleDbDataAdapter(Source.ToString(), oleDb).Fill(table);
            }
            position = 0;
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
