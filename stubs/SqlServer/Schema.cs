// Stand-in for SQL Server (no SQL Server can be had on this machine): what the database holds (tables,
// views, their columns with the original T-SQL types, stored procedures), shared by all connections.
using Microsoft.Data.Sqlite;

sealed class Col { public string Name; public SqlType Type; public bool Identity, NotNull, Pk; public string Default; }

sealed class Proc
{
    public string Name;
    public List<(string Name, SqlType Type, List<Tok> Default, bool Output)> Params = new();
    public List<Stmt> Body;

    public static Proc Parse(string text)
    {
        var t = Lexer.Lex(text);
        int p = 2;
        while (p + 1 < t.Count && t[p + 1].Is(".")) p += 2;
        var pr = new Proc { Name = t[p].S };
        p++;
        bool paren = p < t.Count && t[p].Is("(");
        if (paren) p++;
        while (p < t.Count && t[p].K == T.Var)
        {
            string name = t[p++].S;
            if (t[p].Is("AS")) p++;
            var tp = new Parser(t.GetRange(p, t.Count - p));
            var type = tp.TypeAt(); p += tp.Position;
            List<Tok> def = null; bool output = false;
            if (t[p].Is("="))
            {
                p++; def = new List<Tok>();
                if (t[p].Is("-") || t[p].Is("+")) def.Add(t[p++]);
                def.Add(t[p++]);
            }
            while (t[p].Is("OUTPUT") || t[p].Is("OUT") || t[p].Is("READONLY")) { output |= !t[p].Is("READONLY"); p++; }
            pr.Params.Add((name, type, def, output));
            if (t[p].Is(",")) p++;
        }
        if (paren && t[p].Is(")")) p++;
        while (p < t.Count && !t[p].Is("AS")) p++;
        pr.Body = new Parser(t.GetRange(p + 1, t.Count - p - 1)).All();
        return pr;
    }
}

sealed class Snapshot
{
    public Dictionary<string, List<Col>> Tables = new(StringComparer.OrdinalIgnoreCase);   // tables and views
    public HashSet<string> Views = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, string> Procs = new(StringComparer.OrdinalIgnoreCase);        // name -> CREATE text
    public Dictionary<string, int> Ids = new(StringComparer.OrdinalIgnoreCase);

    public Col Column(string table, string col) =>
        table != null && Tables.TryGetValue(table, out var cs) ? cs.FirstOrDefault(c => c.Name.Equals(col, StringComparison.OrdinalIgnoreCase)) : null;
}

static class Schema
{
    public static volatile Snapshot Current = new();
    static readonly Dictionary<string, Proc> parsed = new();

    public const string Meta = "CREATE TABLE IF NOT EXISTS __procs (name TEXT PRIMARY KEY COLLATE NOCASE, text TEXT);" +
        "CREATE TABLE IF NOT EXISTS __identity (tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, type TEXT, PRIMARY KEY (tbl, col));" +
        "CREATE TABLE IF NOT EXISTS __extprops (name TEXT, value TEXT, tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE);";

    // The system procedure that sets a table's or column's extended property (MS_Description), read back through sys.extended_properties.
    const string AddExtendedProperty = "CREATE PROCEDURE sp_addextendedproperty @name nvarchar(128), @value nvarchar(4000) = NULL, @level0type varchar(128) = NULL, @level0name nvarchar(128) = NULL," +
        " @level1type varchar(128) = NULL, @level1name nvarchar(128) = NULL, @level2type varchar(128) = NULL, @level2name nvarchar(128) = NULL" +
        " AS INSERT INTO __extprops (name, value, tbl, col) VALUES (@name, @value, @level1name, @level2name)";

    public static void Reload(SqliteConnection c)
    {
        var s = new Snapshot();
        var ident = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (var r = Query(c, "SELECT tbl || '.' || col, type FROM __identity")) while (r.Read()) ident[r.GetString(0)] = r.GetString(1);
        var objs = new List<(string, string)>();
        using (var r = Query(c, "SELECT name, type FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite!_%' ESCAPE '!' AND name NOT LIKE '!_!_%' ESCAPE '!' ORDER BY rowid"))
            while (r.Read()) objs.Add((r.GetString(0), r.GetString(1)));
        int id = 1000;
        foreach (var (name, type) in objs)
        {
            var cols = new List<Col>();
            using (var r = Query(c, $"SELECT name, type, \"notnull\", dflt_value, pk FROM pragma_table_xinfo('{name.Replace("'", "''")}') WHERE hidden <> 1"))
                while (r.Read())
                {
                    var col = new Col { Name = r.GetString(0), NotNull = r.GetInt64(2) != 0, Default = r.IsDBNull(3) ? null : r.GetString(3), Pk = r.GetInt64(4) != 0 };
                    col.Identity = ident.TryGetValue(name + "." + col.Name, out var it);
                    col.Type = SqlType.Parse(col.Identity ? it : r.IsDBNull(1) ? "" : r.GetString(1)) ?? SqlType.NVarChar;
                    cols.Add(col);
                }
            s.Tables[name] = cols;
            if (type == "view") s.Views.Add(name);
            // Ids are dealt out again on every reload in creation order (1002, 1004, ... with
            // procedures after all tables and views), so dropping an object shifts the ids of the
            // ones after it; SQL Server keeps an object's id while it exists.
            s.Ids[name] = id += 2;
        }
        using (var r = Query(c, "SELECT name, text FROM __procs ORDER BY rowid")) while (r.Read()) { s.Procs[r.GetString(0)] = r.GetString(1); s.Ids[r.GetString(0)] = id += 2; }
        Current = s;
    }

    static SqliteDataReader Query(SqliteConnection c, string sql) { var cmd = c.CreateCommand(); cmd.CommandText = sql; return cmd.ExecuteReader(); }

    public static Proc GetProc(string name)
    {
        // This built-in keeps only @name, @value, @level1name and @level2name; the level types and
        // @level0name are ignored, so the property is stored against whatever names come at levels
        // 1 and 2, without SQL Server's checks that those objects exist.
        if (name.Equals("sp_addextendedproperty", StringComparison.OrdinalIgnoreCase)) return Parsed(AddExtendedProperty);
        if (!Current.Procs.TryGetValue(name, out var text))
            throw new SqlFail(2812, $"Could not find stored procedure '{name}'.");
        return Parsed(text);
    }

    public static Proc Parsed(string text)
    {
        lock (parsed)
        {
            if (!parsed.TryGetValue(text, out var p)) parsed[text] = p = Proc.Parse(text);
            return p;
        }
    }

    // Views over the SQLite schema for the catalogs the generators read, made per connection as TEMP views.
    public const string Catalogs = @"
CREATE TEMP VIEW IF NOT EXISTS tsql_objects AS
  SELECT name, object_id(name) AS object_id, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type FROM main.sqlite_master
  WHERE type IN ('table','view') AND name NOT LIKE 'sqlite!_%' ESCAPE '!' AND name NOT LIKE '!_!_%' ESCAPE '!'
  UNION ALL SELECT name, object_id(name), 'P' FROM main.__procs;
CREATE TEMP VIEW IF NOT EXISTS tsql_cols AS
  SELECT o.name AS tbl, o.object_id, p.cid + 1 AS colid, p.name, p.""notnull"" AS nn, p.dflt_value AS dflt, p.pk,
    tsql_coltype(o.name, p.name, 'name') AS tname, tsql_coltype(o.name, p.name, 'id') AS tid, tsql_coltype(o.name, p.name, 'len') AS len,
    tsql_coltype(o.name, p.name, 'prec') AS prec, tsql_coltype(o.name, p.name, 'scale') AS scale, tsql_coltype(o.name, p.name, 'identity') AS isident,
    tsql_coltype(o.name, p.name, 'chars') AS chars
  FROM tsql_objects o JOIN pragma_table_xinfo(o.name) p WHERE o.type IN ('U','V') AND p.hidden <> 1;
CREATE TEMP VIEW IF NOT EXISTS sysobjects AS SELECT name, object_id AS id, type AS xtype, type, 1 AS uid, 0 AS parent_obj, '2000-01-01 00:00:00.000' AS crdate, 0 AS status FROM tsql_objects;
CREATE TEMP VIEW IF NOT EXISTS syscolumns AS SELECT object_id AS id, name, colid, tid AS xtype, tid AS xusertype, tid AS type, len AS length, prec, scale, 1 - nn AS isnullable, tbl FROM tsql_cols;
CREATE TEMP VIEW IF NOT EXISTS systypes AS SELECT name, system_type_id AS xtype, user_type_id AS xusertype, user_type_id AS usertype, max_length AS length FROM sys_types;
CREATE TEMP VIEW IF NOT EXISTS sys_objects AS SELECT name, object_id, type, CASE type WHEN 'U' THEN 'USER_TABLE' WHEN 'V' THEN 'VIEW' ELSE 'SQL_STORED_PROCEDURE' END AS type_desc, 1 AS schema_id, 0 AS parent_object_id, '2000-01-01 00:00:00.000' AS create_date, 0 AS is_ms_shipped FROM tsql_objects;
CREATE TEMP VIEW IF NOT EXISTS sys_tables AS SELECT * FROM sys_objects WHERE type = 'U';
CREATE TEMP VIEW IF NOT EXISTS sys_views AS SELECT * FROM sys_objects WHERE type = 'V';
CREATE TEMP VIEW IF NOT EXISTS sys_procedures AS SELECT * FROM sys_objects WHERE type = 'P';
CREATE TEMP VIEW IF NOT EXISTS sys_all_objects AS SELECT * FROM sys_objects;
CREATE TEMP VIEW IF NOT EXISTS sys_schemas AS SELECT 1 AS schema_id, 'dbo' AS name;
CREATE TEMP VIEW IF NOT EXISTS sys_columns AS SELECT object_id, name, colid AS column_id, tid AS system_type_id, tid AS user_type_id, len AS max_length, prec AS precision, scale, 1 - nn AS is_nullable, isident AS is_identity, 0 AS is_computed FROM tsql_cols;
CREATE TEMP VIEW IF NOT EXISTS sys_identity_columns AS SELECT * FROM sys_columns WHERE is_identity = 1;
CREATE TEMP TABLE IF NOT EXISTS sys_types AS SELECT column1 AS name, column2 AS system_type_id, CASE column1 WHEN 'sysname' THEN 256 ELSE column2 END AS user_type_id, column3 AS max_length, 0 AS precision, 0 AS scale, 1 AS schema_id FROM (VALUES
  ('int',56,4),('bigint',127,8),('smallint',52,2),('tinyint',48,1),('bit',104,1),('float',62,8),('real',59,4),('decimal',106,17),('numeric',108,17),
  ('money',60,8),('smallmoney',122,4),('datetime',61,8),('smalldatetime',58,4),('date',40,3),('datetime2',42,8),('time',41,5),('uniqueidentifier',36,16),('varchar',167,8000),
  ('nvarchar',231,8000),('char',175,8000),('nchar',239,8000),('text',35,16),('ntext',99,16),('varbinary',165,8000),('binary',173,8000),('image',34,16),('xml',241,-1),('sysname',231,256));
CREATE INDEX IF NOT EXISTS temp.sys_types_id ON sys_types (system_type_id); -- sys.columns joined to sys.types: columns outer, in column_id order
CREATE TEMP VIEW IF NOT EXISTS sys_extended_properties AS SELECT 1 AS class, object_id(e.tbl) AS major_id,
  COALESCE((SELECT c.colid FROM tsql_cols c WHERE e.tbl = c.tbl AND e.col = c.name), 0) AS minor_id, e.name, e.value FROM main.__extprops e;
CREATE TEMP VIEW IF NOT EXISTS information_schema_tables AS SELECT tsql_db() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE type WHEN 'U' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM tsql_objects WHERE type IN ('U','V');
CREATE TEMP VIEW IF NOT EXISTS information_schema_views AS SELECT TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME FROM information_schema_tables WHERE TABLE_TYPE = 'VIEW';
CREATE TEMP VIEW IF NOT EXISTS information_schema_columns AS SELECT tsql_db() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, tbl AS TABLE_NAME, name AS COLUMN_NAME, colid AS ORDINAL_POSITION, dflt AS COLUMN_DEFAULT,
  CASE nn WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, tname AS DATA_TYPE, chars AS CHARACTER_MAXIMUM_LENGTH, chars AS CHARACTER_OCTET_LENGTH,
  CASE WHEN tname IN ('decimal','numeric','int','bigint','smallint','tinyint','money','float','real') THEN prec END AS NUMERIC_PRECISION, CASE WHEN tname IN ('decimal','numeric','int','bigint','smallint','tinyint','money') THEN scale END AS NUMERIC_SCALE FROM tsql_cols;
CREATE TEMP VIEW IF NOT EXISTS information_schema_table_constraints AS SELECT DISTINCT tsql_db() AS CONSTRAINT_CATALOG, 'dbo' AS CONSTRAINT_SCHEMA, 'PK_' || tbl AS CONSTRAINT_NAME, tsql_db() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, tbl AS TABLE_NAME, 'PRIMARY KEY' AS CONSTRAINT_TYPE FROM tsql_cols WHERE pk > 0;
CREATE TEMP VIEW IF NOT EXISTS information_schema_key_column_usage AS SELECT tsql_db() AS CONSTRAINT_CATALOG, 'dbo' AS CONSTRAINT_SCHEMA, 'PK_' || tbl AS CONSTRAINT_NAME, tsql_db() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, tbl AS TABLE_NAME, name AS COLUMN_NAME, pk AS ORDINAL_POSITION FROM tsql_cols WHERE pk > 0;
CREATE TEMP VIEW IF NOT EXISTS information_schema_constraint_column_usage AS SELECT * FROM information_schema_key_column_usage;
CREATE TEMP VIEW IF NOT EXISTS information_schema_routines AS SELECT tsql_db() AS ROUTINE_CATALOG, 'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME, 'PROCEDURE' AS ROUTINE_TYPE FROM tsql_objects WHERE type = 'P';
";
}
