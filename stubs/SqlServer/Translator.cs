// Stand-in for SQL Server (no SQL Server can be had on this machine): turns one T-SQL statement into
// SQLite SQL (names, TOP, functions, CONVERT/CAST, string +, hints, CREATE TABLE/INDEX) and guesses the
// SQL Server types of computed result columns.
sealed class Translation
{
    public string Sql;
    public List<SqlType> Hints = new();     // per item of the outer select list (null = unknown)
    public bool Catalog;                     // reads a system catalog
    public List<(string Table, string Col, SqlType Type)> Identities = new(); // CREATE TABLE identity columns
}

sealed class Translator
{
    /// <summary>
    /// COUNT_BIG becomes count, which the type guesses below treat as int, while SQL Server returns
    /// bigint; GETUTCDATE and SYSDATETIME become the same getdate call as GETDATE, while SQL Server
    /// returns UTC time and a datetime2 value respectively.
    /// </summary>
    static readonly HashSet<string> Renamed = new(StringComparer.OrdinalIgnoreCase)
    { "isnull:ifnull", "len:tsql_len", "left:tsql_left", "right:tsql_right", "count_big:count", "getutcdate:getdate", "sysdatetime:getdate", "scope_identity:last_insert_rowid", "ceiling:tsql_ceiling", "floor:tsql_floor", "str:tsql_str", "user_name:tsql_user", "suser_sname:tsql_user", "db_name:tsql_db" };
    static readonly Dictionary<string, string> Rename = Renamed.ToDictionary(x => x.Split(':')[0], x => x.Split(':')[1], StringComparer.OrdinalIgnoreCase);
    static readonly HashSet<string> DatePartFns = new(StringComparer.OrdinalIgnoreCase) { "dateadd", "datediff", "datepart", "datename" };
    static readonly HashSet<string> TextFns = new(StringComparer.OrdinalIgnoreCase)
    { "substring", "substr", "tsql_left", "tsql_right", "ltrim", "rtrim", "trim", "upper", "lower", "replace", "replicate", "space", "stuff", "tsql_str", "newid", "char", "nchar", "datename", "tsql_user", "tsql_db", "reverse" };
    static readonly HashSet<string> IntFns = new(StringComparer.OrdinalIgnoreCase)
    { "count", "tsql_len", "charindex", "datediff", "datepart", "year", "month", "day", "datalength", "object_id", "patindex", "isnumeric", "unicode", "ascii", "sign" };

    readonly Snapshot schema;
    readonly Func<string, SqlType> varType;
    List<Tok> t;
    HashSet<string> tables;
    bool catalog;
    static readonly HashSet<string> CatalogBits = new(StringComparer.OrdinalIgnoreCase) { "is_nullable", "is_identity", "is_computed" }; // bit columns of sys.columns

    public Translator(Snapshot s, Func<string, SqlType> vars) { schema = s; varType = vars; }

    public Translation Run(List<Tok> toks)
    {
        t = new List<Tok>(toks);
        var r = new Translation();
        for (int i = 0; i + 2 < t.Count; i++) // SQL Server has no empty IN list (SQLite takes one)
            if (t[i].Is("IN") && t[i + 1].Is("(") && t[i + 2].Is(")")) throw new SqlFail(102, "Incorrect syntax near ')'.");
        Names(r);
        catalog = r.Catalog;
        tables = new HashSet<string>(t.Where(x => x.IsIdent && schema.Tables.ContainsKey(x.S)).Select(x => x.S), StringComparer.OrdinalIgnoreCase);
        if (t.Count > 2 && t[0].Is("CREATE") && t[1].Is("TABLE")) { r.Sql = CreateTable(r); return r; }
        Statements();
        Functions();
        Top();
        SelectAliases();
        Concat(0, t.Count);
        int sel = t.FindIndex(x => x.Is("SELECT"));
        if (sel >= 0 && t.Take(sel).All(x => !x.Is("INSERT") && !x.Is("(") && !x.Is("UPDATE") && !x.Is("DELETE"))) Hints(sel, r);
        r.Sql = Join(t);
        return r;
    }

    public static string Join(IEnumerable<Tok> toks) => string.Join(" ", toks.Select(x => x.K == T.Num && x.S.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? "X'" + x.S.Substring(2) + "'" : x.ToString()));

    int Close(int open) // index of the ')' matching t[open] == '('
    {
        for (int d = 0, i = open; i < t.Count; i++)
        {
            if (t[i].Is("(")) d++;
            else if (t[i].Is(")") && --d == 0) return i;
        }
        throw new SqlFail(102, "Incorrect syntax: missing ')'.");
    }

    void Names(Translation r)
    {
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            bool dot = i + 1 < t.Count && t[i + 1].Is(".");
            // Database qualifiers are dropped rather than resolved, so db..t and db.dbo.t name the
            // same single table t whatever the database, unlike SQL Server.
            if (k.IsIdent && dot && i + 2 < t.Count && t[i + 2].Is(".")) { t.RemoveRange(i, 3); i--; continue; }      // db..name
            if (k.IsIdent && dot && i + 3 < t.Count && t[i + 2].IsIdent && t[i + 2].S.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 3].Is("."))
            { t.RemoveRange(i, 2); i--; continue; }                                                                         // db.dbo.name
            if (k.IsIdent && dot && k.S.Equals("dbo", StringComparison.OrdinalIgnoreCase)) { t.RemoveRange(i, 2); i--; continue; }
            if (k.IsIdent && dot && i + 2 < t.Count && (k.S.Equals("sys", StringComparison.OrdinalIgnoreCase) || k.S.Equals("information_schema", StringComparison.OrdinalIgnoreCase)))
            {
                string n = (k.S.ToLowerInvariant() == "sys" ? "sys_" : "information_schema_") + t[i + 2].S.ToLowerInvariant();
                if (n == "sys_syscolumns" || n == "sys_sysobjects") n = n.Substring(4);
                t.RemoveRange(i, 3); t.Insert(i, new Tok(T.Name, n)); r.Catalog = true; continue;
            }
            if (k.K == T.Word && (k.Is("sysobjects") || k.Is("syscolumns") || k.Is("systypes"))) { t[i] = new Tok(T.Name, k.S.ToLowerInvariant()); r.Catalog = true; }
            if (k.K == T.Sys)
            {
                // Both @@IDENTITY and SCOPE_IDENTITY end up as last_insert_rowid(), so the SQL
                // Server difference between them (scope, inserts made by triggers) is not kept.
                if (k.S.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) { t[i] = new Tok(T.Word, "last_insert_rowid"); t.InsertRange(i + 1, new[] { new Tok(T.Op, "("), new Tok(T.Op, ")") }); }
                else t[i] = new Tok(T.Var, "@__" + k.S.Substring(2).ToLowerInvariant());
            }
        }
    }

    void Statements()
    {
        if (t.Count < 2) return;
        if (t[0].Is("INSERT") && !t[1].Is("INTO")) t.Insert(1, new Tok(T.Word, "INTO"));
        if (t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, new Tok(T.Word, "FROM"));
        if (t[0].Is("TRUNCATE")) { t.RemoveRange(0, 2); t.InsertRange(0, new[] { new Tok(T.Word, "DELETE"), new Tok(T.Word, "FROM") }); }
        if (t[0].Is("CREATE"))
        {
            // Clustered and nonclustered indexes are both created as plain SQLite indexes.
            t.RemoveAll(x => x.Is("CLUSTERED") || x.Is("NONCLUSTERED"));
            int idx = t.FindIndex(x => x.Is("INDEX"));
            if (idx > 0 && idx + 3 < t.Count && t[idx + 2].Is("ON"))
            {
                t[idx + 1] = new Tok(T.Name, t[idx + 3].S + "_" + t[idx + 1].S);
                // IF NOT EXISTS makes a repeated CREATE INDEX succeed silently where SQL Server
                // raises an error, and everything after the key list (INCLUDE, a filter WHERE,
                // WITH options) is dropped, so a filtered index covers all rows.
                t.Insert(idx + 1, new Tok(T.Word, "IF NOT EXISTS"));
                int close = Close(t.FindIndex(idx, x => x.Is("(")));
                t.RemoveRange(close + 1, t.Count - close - 1);
            }
        }
        if (t[0].Is("DROP") && t[1].Is("INDEX") && t.Count >= 5 && t[3].Is("."))   // DROP INDEX table.name
        { var n = new Tok(T.Name, t[2].S + "_" + t[4].S); t.RemoveRange(2, 3); t.Insert(2, n); }
        if (t[0].Is("DROP") && t[1].Is("INDEX") && t.Count >= 5 && t[3].Is("ON"))    // DROP INDEX name ON table
        { var n = new Tok(T.Name, t[4].S + "_" + t[2].S); t.RemoveRange(2, 3); t.Insert(2, n); }
        for (int i = 0; i < t.Count - 1; i++)   // table hints: WITH (NOLOCK), (NOLOCK)
        {
            // Table hints are removed and have no effect on locking, unlike SQL Server.
            if (t[i].Is("(") && t[i + 1].K == T.Word && t[i + 1].S.ToUpperInvariant() is "NOLOCK" or "ROWLOCK" or "UPDLOCK" or "READPAST" or "HOLDLOCK" or "TABLOCK" or "TABLOCKX" or "XLOCK" or "READUNCOMMITTED" or "PAGLOCK")
            {
                int c = Close(i), s = i > 0 && t[i - 1].Is("WITH") ? i - 1 : i;
                t.RemoveRange(s, c - s + 1); i = s - 1;
            }
        }
    }

    void Functions()
    {
        for (int i = t.Count - 2; i >= 0; i--)
        {
            if (t[i].K != T.Word || !t[i + 1].Is("(")) continue;
            string f = t[i].S;
            if (Rename.TryGetValue(f, out var to)) t[i] = new Tok(T.Word, to);
            if (DatePartFns.Contains(f) && i + 2 < t.Count && t[i + 2].IsIdent) t[i + 2] = new Tok(T.Str, t[i + 2].S.ToLowerInvariant());
            if (f.Equals("CONVERT", StringComparison.OrdinalIgnoreCase))
            {
                int c = i + 2;
                for (int d = 0; c < t.Count && !(d == 0 && t[c].Is(",")); c++) { if (t[c].Is("(")) d++; else if (t[c].Is(")")) d--; }
                var type = string.Join("", t.GetRange(i + 2, c - i - 2).Select(x => x.S));
                t.RemoveRange(i, c - i);
                t.InsertRange(i, new[] { new Tok(T.Word, "tsql_convert"), new Tok(T.Op, "("), new Tok(T.Str, type) });
            }
            else if (f.Equals("CAST", StringComparison.OrdinalIgnoreCase))
            {
                int c = Close(i + 1), a = -1;
                for (int j = i + 2, d = 0; j < c; j++)
                {
                    if (t[j].Is("(")) d++; else if (t[j].Is(")")) d--; else if (d == 0 && t[j].Is("AS")) a = j;
                }
                if (a < 0) continue;
                var type = string.Join("", t.GetRange(a + 1, c - a - 1).Select(x => x.S));
                t.RemoveRange(a, c - a);
                t[i] = new Tok(T.Word, "tsql_convert");
                t.InsertRange(i + 2, new[] { new Tok(T.Str, type), new Tok(T.Op, ",") });
            }
        }
    }

    void Top()
    {
        for (int i = t.Count - 1; i > 0; i--)
        {
            if (!t[i].Is("TOP")) continue;
            int s = i, e = i + 1;
            List<Tok> limit;
            if (t[e].Is("(")) { int c = Close(e); limit = t.GetRange(e, c - e + 1); e = c + 1; }
            else { limit = new List<Tok> { t[e] }; e++; }
            bool percent = e < t.Count && t[e].Is("PERCENT");
            if (percent) e++;
            if (e + 1 < t.Count && t[e].Is("WITH") && t[e + 1].Is("TIES")) e += 2;
            t.RemoveRange(s, e - s);
            // TOP n PERCENT and TOP in UPDATE, DELETE or INSERT are removed with no LIMIT, so they
            // act on all rows, and WITH TIES is dropped; SQL Server limits the rows in these
            // cases.
            if (percent || !(t[s - 1].Is("SELECT") || t[s - 1].Is("DISTINCT") || t[s - 1].Is("ALL"))) continue;
            int end = s;
            for (int d = 0; end < t.Count; end++)
            {
                if (t[end].Is("(")) d++;
                else if (t[end].Is(")")) { if (d == 0) break; d--; }
                else if (d == 0 && (t[end].Is(";") || t[end].Is("UNION"))) break;
            }
            t.Insert(end, new Tok(T.Word, "LIMIT"));
            t.InsertRange(end + 1, limit);
        }
    }

    // Select list items of the form  alias = expr  become  expr AS alias.
    void SelectAliases()
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("SELECT")) continue;
            foreach (var (s, e) in Items(i).ToList())
            {
                if (e - s >= 3 && (t[s].IsIdent || t[s].K == T.Str) && t[s + 1].Is("="))
                {
                    var alias = new Tok(T.Name, t[s].S);
                    t.Insert(e, new Tok(T.Word, "AS")); t.Insert(e + 1, alias);
                    t.RemoveRange(s, 2);
                }
            }
        }
    }

    // (start, end) of each item of the select list that follows t[sel] == SELECT, last item first.
    IEnumerable<(int, int)> Items(int sel)
    {
        int s = sel + 1;
        while (s < t.Count && (t[s].Is("DISTINCT") || t[s].Is("ALL"))) s++;
        var r = new List<(int, int)>();
        int i = s;
        for (int d = 0; i < t.Count; i++)
        {
            var k = t[i];
            if (k.Is("(")) d++;
            else if (k.Is(")")) { if (d == 0) break; d--; }
            else if (d == 0 && (k.Is(",") || k.Is("FROM") || k.Is("INTO") || k.Is("WHERE") || k.Is("UNION") || k.Is("ORDER") || k.Is("GROUP") || k.Is("LIMIT") || k.Is(";") || k.Is("HAVING")))
            {
                r.Add((s, i));
                if (!k.Is(",")) return Enumerable.Reverse(r);
                s = i + 1;
            }
        }
        r.Add((s, i));
        return Enumerable.Reverse(r);
    }

    SqlType ColType(int i) // type of the column named by t[i] (maybe alias.col), or of a variable
    {
        if (t[i].K == T.Var) return varType(t[i].S);
        if (!t[i].IsIdent) return null;
        foreach (var tb in tables)
            if (schema.Tables.TryGetValue(tb, out var cols))
                foreach (var c in cols) if (c.Name.Equals(t[i].S, StringComparison.OrdinalIgnoreCase)) return c.Type;
        if (catalog && CatalogBits.Contains(t[i].S)) return SqlType.Bit;
        for (int j = 0; j < t.Count - 1; j++)   // an alias defined in a subquery:  expr AS name
        {
            if (!t[j].Is("AS") || !t[j + 1].S.Equals(t[i].S, StringComparison.OrdinalIgnoreCase) || j + 1 == i) continue;
            int s = j - 1;
            for (int d = 0; s >= 0; s--)
            {
                if (t[s].Is(")")) d++;
                else if (t[s].Is("(")) { if (d == 0) break; d--; }
                else if (d == 0 && (t[s].Is(",") || t[s].Is("SELECT") || t[s].Is("DISTINCT"))) break;
            }
            if (s < i && i < j) continue;   // sum(x) AS x: the outer alias of an expression over the inner column
            return s + 1 < j && s + 1 != i ? Hint(s + 1, j) : null;
        }
        return null;
    }

    bool Texty(int s, int e) // does t[s..e) hold a string value?
    {
        for (int i = s; i < e; i++)
        {
            var k = t[i];
            if (k.K == T.Str && !(i > 0 && t[i - 1].Is("(") && i > 1 && t[i - 2].Is("tsql_convert"))) return true;
            if (k.Is("||")) return true;
            if (k.K == T.Word && i + 1 < e && t[i + 1].Is("("))
            {
                if (TextFns.Contains(k.S)) return true;
                if (k.Is("tsql_convert") && SqlType.Parse(t[i + 2].S)?.IsText == true) return true;
                if (IntFns.Contains(k.S) || k.Is("tsql_convert")) { i = Close(i + 1); continue; }
            }
            if ((k.IsIdent || k.K == T.Var) && !(i + 1 < e && t[i + 1].Is(".")) && ColType(i)?.IsText == true) return true;
        }
        return false;
    }

    // '+' between strings becomes '||': in each chain of '+' at one depth, if any operand is a string.
    void Concat(int s, int e)
    {
        var pluses = new List<int>();
        int opStart = s;
        bool text = false;
        for (int i = s; i <= e; i++)
        {
            bool end = i == e || t[i].Is(",") || t[i].K == T.Word && (t[i].S.ToUpperInvariant() is "AND" or "OR" or "WHEN" or "THEN" or "ELSE" or "END" or "FROM" or "WHERE" or "AS" or "SELECT" or "ON" or "SET" or "LIKE" or "IN" or "BETWEEN" or "CASE" or "ORDER" or "BY" or "GROUP" or "VALUES" or "NOT" or "IS")
                || t[i].K == T.Op && t[i].S is "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=" or "*" or "/" or "-" or "%";
            if (i < e && t[i].Is("("))
            {
                int c = Close(i);
                Concat(i + 1, c);
                i = c; continue;
            }
            if (i < e && t[i].Is("+")) { pluses.Add(i); text |= Texty(opStart, i); opStart = i + 1; continue; }
            if (end)
            {
                if (pluses.Count > 0 && (text || Texty(opStart, i))) foreach (var p in pluses) t[p] = new Tok(T.Op, "||");
                pluses.Clear(); text = false; opStart = i + 1;
            }
        }
    }

    void Hints(int sel, Translation r)
    {
        foreach (var (s0, e0) in Items(sel).Reverse())
        {
            int s = s0, e = e0;
            if (e - s >= 3 && t[e - 2].Is("AS")) e -= 2;
            else if (e - s >= 2 && t[e - 1].IsIdent && (t[e - 2].IsIdent || t[e - 2].Is(")") || t[e - 2].K is T.Str or T.Num || t[e - 2].Is("END"))) e -= 1;
            r.Hints.Add(e <= s ? null : Hint(s, e));
        }
    }

    SqlType Hint(int s, int e)
    {
        var k = t[s];
        bool call = e - s > 2 && t[s + 1].Is("(") && Close(s + 1) == e - 1;
        if (e - s == 1 && k.K == T.Var) return varType(k.S);
        if (e - s == 1 && k.K == T.Str) return SqlType.NVarChar;
        // A literal such as 1.50 is typed decimal(18,2) here, while SQL Server gives it the
        // precision of its digits, decimal(3,2).
        if (e - s == 1 && k.K == T.Num) return k.S.Contains('.') ? SqlType.Parse($"decimal(18,{k.S.Length - k.S.IndexOf('.') - 1})") : SqlType.Int;
        if (e - s == 1 || (e - s == 3 && t[s + 1].Is("."))) return ColType(e - 1);
        if (k.Is("(") && t[s + 1].Is("SELECT") && Close(s) == e - 1) return Hint(s + 2, SubqueryFrom(s + 2, e - 1));
        if (k.Is("(") && Close(s) == e - 1) return Hint(s + 1, e - 1);
        if (!call) return k.Is("CASE") ? null : Texty(s, e) ? SqlType.NVarChar : Arith(s, e);
        string f = k.S.ToLowerInvariant();
        if (f == "tsql_convert") return SqlType.Parse(t[s + 2].S);
        if (f is "getdate" or "dateadd") return SqlType.DateTimeT;
        if (f == "newid") return SqlType.Parse("uniqueidentifier");
        if (f == "last_insert_rowid") return SqlType.Parse("numeric(38,0)");
        if (f is "row_number" or "rank" or "dense_rank") return SqlType.BigInt;
        if (IntFns.Contains(f)) return SqlType.Int;
        if (TextFns.Contains(f)) return SqlType.NVarChar;
        if (f is "sum" or "avg" or "min" or "max" or "ifnull" or "coalesce" or "abs" or "round")
        {
            for (int i = s + 2; i < e - 1; i++)
            {
                if (t[i].Is("DISTINCT") || t[i].Is("(")) continue;
                if (t[i].IsIdent && i + 1 < e && t[i + 1].Is(".")) { i++; continue; }
                if (t[i].K == T.Var || (t[i].IsIdent && !(i + 1 < e && t[i + 1].Is("(")) && !(i + 1 < e && t[i + 1].Is("."))))
                {
                    var ct = ColType(i);
                    if (ct == null) return null;
                    if (f == "sum" && ct.Kind == Kind.Decimal) return SqlType.Parse($"decimal(38,{ct.Scale})");
                    if (f is "sum" or "avg" && ct.Kind == Kind.Int && ct.Size < 4) return SqlType.Int;
                    return ct;
                }
                if (t[i].IsIdent && i + 1 < e && t[i + 1].Is("(")) return Hint(i, Close(i + 1) + 1);
                break;
            }
        }
        return null;
    }

    // Arithmetic: float if a float is in it, else decimal if a decimal is in it, else unknown.
    SqlType Arith(int s, int e)
    {
        SqlType r = null;
        for (int i = s; i < e; i++)
        {
            SqlType x = t[i].Is("tsql_convert") && i + 2 < e ? SqlType.Parse(t[i + 2].S)
                : (t[i].IsIdent || t[i].K == T.Var) && !(i + 1 < e && (t[i + 1].Is(".") || t[i + 1].Is("("))) ? ColType(i) : null;
            if (t[i].Is("tsql_convert")) i = Close(i + 1);
            if (x?.Kind == Kind.Float) return x;
            if (x?.Kind == Kind.Decimal) r = SqlType.Parse($"decimal(38,{Math.Max(x.Scale, r?.Scale ?? 0)})");
            if (x?.Kind == Kind.Int && x.Size == 8 && r == null) r = SqlType.BigInt;
        }
        return r;
    }

    int SubqueryFrom(int s, int e) // end of a scalar subquery's select item: its FROM at depth 0, or e
    {
        for (int d = 0; s < e; s++)
        {
            if (t[s].Is("(")) d++;
            else if (t[s].Is(")")) d--;
            else if (d == 0 && t[s].Is("FROM")) break;
        }
        return s;
    }

    // ---- CREATE TABLE ----
    string CreateTable(Translation r)
    {
        int open = t.FindIndex(x => x.Is("("));
        string name = t[open - 1].S;
        bool temp = name.StartsWith("#");
        var items = new List<List<Tok>>();
        int close = Close(open), start = open + 1;
        for (int i = open + 1, d = 0; i <= close; i++)
        {
            if (t[i].Is("(")) d++;
            else if (t[i].Is(")") && d > 0) d--;
            else if (d == 0 && (t[i].Is(",") || i == close)) { items.Add(t.GetRange(start, i - start)); start = i + 1; }
        }
        var cols = new List<string>();
        var cons = new List<(string Kind, List<string> Cols)>();
        string identity = null;
        foreach (var it in items)
        {
            if (it.Count == 0) continue;
            int p = 0;
            if (it[0].Is("CONSTRAINT")) p = 2;
            if (it[p].Is("PRIMARY") || it[p].Is("UNIQUE"))
            {
                int o = it.FindIndex(x => x.Is("("));
                var c = new List<string>();
                for (int j = o + 1; j < it.Count && !it[j].Is(")"); j++) if (it[j].IsIdent && !it[j].Is("ASC") && !it[j].Is("DESC")) c.Add(it[j].S);
                cons.Add((it[p].Is("PRIMARY") ? "PRIMARY KEY" : "UNIQUE", c));
                continue;
            }
            if (it[p].Is("FOREIGN") || it[p].Is("CHECK") || it[p].Is("INDEX")) continue;
            var colName = it[0].S;
            if (it.Count > 2 && it[1].Is("AS"))     // computed column: name AS (expr), typed by its CAST/CONVERT
            {
                var sel = new Translator(schema, varType).Run(new[] { new Tok(T.Word, "SELECT") }.Concat(it.Skip(2).Where(x => !x.Is("PERSISTED"))).ToList());
                // The column is always VIRTUAL, even when declared PERSISTED; with no type guess
                // it falls back to decimal(38,8).
                cols.Add($"\"{colName}\" {sel.Hints.FirstOrDefault() ?? SqlType.Parse("decimal(38,8)")} GENERATED ALWAYS AS ({sel.Sql.Substring(7)}) VIRTUAL");
                continue;
            }
            SqlType type;
            var sub = new Parser(it.GetRange(1, it.Count - 1));
            type = sub.TypeAt();
            int q = 1 + sub.Position;
            bool ident = false, notNull = false, pk = false, unique = false;
            string def = null;
            for (int j = q; j < it.Count; j++)
            {
                var k = it[j];
                // The IDENTITY(seed, increment) arguments are skipped, and the column always
                // becomes the rowid primary key, so values follow SQLite AUTOINCREMENT rather than
                // the declared seed and step.
                if (k.Is("IDENTITY")) { ident = true; if (j + 1 < it.Count && it[j + 1].Is("(")) while (!it[j].Is(")")) j++; }
                else if (k.Is("NOT") && j + 1 < it.Count && it[j + 1].Is("NULL")) { notNull = true; j++; }
                else if (k.Is("CONSTRAINT") || k.Is("COLLATE")) j++;
                else if (k.Is("PRIMARY")) { pk = true; j++; }
                else if (k.Is("UNIQUE")) unique = true;
                else if (k.Is("DEFAULT"))
                {
                    int ds = j + 1, de = ds + 1;
                    if (it[ds].Is("(") || (de < it.Count && it[de].Is("(")))
                    {
                        int o = it[ds].Is("(") ? ds : de;
                        for (int d = 0, m = o; m < it.Count; m++) { if (it[m].Is("(")) d++; else if (it[m].Is(")") && --d == 0) { de = m + 1; break; } }
                    }
                    else if (it[ds].Is("-")) de = ds + 2;
                    var tr = new Translator(schema, varType).Run(it.GetRange(ds, de - ds));
                    def = tr.Sql; j = de - 1;
                }
                else if (k.Is("REFERENCES") || k.Is("CHECK") || k.Is("AS")) break;
            }
            if (ident)
            {
                identity = colName;
                r.Identities.Add((name, colName, type));
                cols.Add($"\"{colName}\" INTEGER PRIMARY KEY AUTOINCREMENT");
                continue;
            }
            var sb = new System.Text.StringBuilder($"\"{colName}\" {type}");
            if (type.Kind is Kind.String or Kind.Guid) sb.Append(" COLLATE NOCASE");
            if (type.Kind == Kind.DateTime) sb.Append(" COLLATE TSQL_DATE");
            if (notNull) sb.Append(" NOT NULL");
            if (def != null) sb.Append(" DEFAULT (").Append(def).Append(')');
            if (pk) sb.Append(" PRIMARY KEY"); else if (unique) sb.Append(" UNIQUE");
            if (type.Kind is not (Kind.Guid or Kind.String or Kind.Binary)) sb.Append($" CHECK (tsql_check('{type}', \"{colName}\"))");
            cols.Add(sb.ToString());
        }
        foreach (var (kind, c) in cons)
        {
            if (c.Count == 1 && c[0].Equals(identity, StringComparison.OrdinalIgnoreCase)) continue;
            cols.Add($"{(kind == "PRIMARY KEY" && identity != null ? "UNIQUE" : kind)} ({string.Join(", ", c.Select(x => "\"" + x + "\""))})");
        }
        return $"CREATE {(temp ? "TEMP " : "")}TABLE \"{name}\" ({string.Join(", ", cols)})";
    }
}
