// Stand-in for SQL Server (no SQL Server can be had on this machine): one client connection. Runs
// batches, RPC calls and stored procedures statement by statement (control flow here, the rest in
// SQLite), keeps the transaction, and writes results with SQL Server column types.
using Microsoft.Data.Sqlite;
using SQLitePCL;

sealed class Scope
{
    public readonly Dictionary<string, (SqlType Type, object Value)> Vars = new(StringComparer.OrdinalIgnoreCase);
    public bool InProc;
    public long Ret;
}

enum Flow { Next, Break, Continue, Return }

sealed class Result { public List<(string Name, SqlType Type)> Cols; public List<object[]> Rows = new(); public long Changes; }

sealed class Session : IDisposable
{
    public const string Version = "Microsoft SQL Server 2008 (SP3) - 10.0.1600.22 (X64) (SQL Server stand-in on SQLite)";
    public readonly SqliteConnection Conn;
    readonly sqlite3 db;
    public TdsOut Out = new();
    public string Database = "JALSALIAApplication";
    public readonly int Spid;
    public SqlFail LastError;
    int tranCount, depth;
    long tranId, rowCount;
    static long tranSeq;
    bool noCount, fmtOnly, catalogs, browse;

    public Session(string file, int spid)
    {
        Spid = spid;
        Conn = new SqliteConnection($"Data Source={file};Pooling=False");
        Conn.Open();
        db = Conn.Handle;
        Functions.Register(this);
        Run("PRAGMA busy_timeout = 10000; PRAGMA journal_mode = WAL; PRAGMA synchronous = NORMAL;" + Schema.Meta);
    }

    public void Dispose() { try { Conn.Dispose(); } catch { } }

    volatile bool cancelled;
    public void Cancel() { cancelled = true; raw.sqlite3_interrupt(db); }
    public void Uncancel() => cancelled = false;
    void CheckCancel() { if (cancelled) throw new SqlFail(3617, "Operation cancelled by user."); }

    public void Run(string sql) { using var c = Conn.CreateCommand(); c.CommandText = sql; c.ExecuteNonQuery(); }

    // ---------------- requests ----------------

    public void Batch(string text)
    {
        try { RunList(new Parser(Lexer.Lex(text)).All(), new Scope()); }
        catch (Exception e) { Fail(e, 0xFD); }
    }

    /// <summary>Runs a schema script batch; false with the message when it fails.</summary>
    public bool Script(string text, out string error)
    {
        error = null;
        try { RunList(new Parser(Lexer.Lex(text)).All(), new Scope()); return true; }
        catch (Exception e) { error = e is SqlFail ? e.Message : e.ToString(); return false; }
    }

    void Fail(Exception e, byte token)
    {
        var f = e as SqlFail ?? new SqlFail(50000, "SQL Server stand-in: " + e.Message);
        if (f is not SqlFail) Console.Error.WriteLine(e);
        LastError = f;
        Out.Message(f);
        Out.Done(token, TdsOut.Error, 0, 0);
    }

    public void Rpc(TdsIn r)
    {
        r.SkipAllHeaders();
        while (!r.End)
        {
            int len = r.U16();
            // Only procedure ID 10 (sp_executesql) is recognised when a call comes by ID. Every
            // other ID becomes a name that no procedure has. SQL Server also runs sp_prepare,
            // sp_execute and the other system procedures it assigns IDs to.
            string name = len == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "unsupported system procedure") : r.Ucs2(len);
            r.U16();
            var ps = new List<(string Name, SqlType Type, object Value, bool Output, bool Default)>();
            while (!r.End && r.Peek != 0xFF)
            {
                string pn = r.Ucs2(r.B());
                byte status = r.B();
                var (t, v) = r.Param();
                ps.Add((pn, t, SqlType.FromWire(v), (status & 1) != 0, (status & 2) != 0));
            }
            if (!r.End) r.B();
            RunRpc(name, ps);
        }
    }

    void RunRpc(string name, List<(string Name, SqlType Type, object Value, bool Output, bool Default)> ps)
    {
        try
        {
            Proc proc;
            var args = new List<(string Name, object Value, bool Default)>();
            if (CleanName(name).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string sql = SqlType.Text(ps.Count > 0 ? ps[0].Value : null) ?? "", decl = ps.Count > 1 ? SqlType.Text(ps[1].Value) : "";
                proc = Schema.Parsed($"CREATE PROCEDURE sp_executesql {decl} AS {sql}");
                for (int i = 2; i < ps.Count; i++) args.Add((ps[i].Name == "" ? null : ps[i].Name, ps[i].Value, ps[i].Default));
            }
            else
            {
                proc = Schema.GetProc(CleanName(name));
                foreach (var p in ps) args.Add((p.Name == "" ? null : p.Name, p.Value, p.Default));
            }
            // SET options set inside a procedure or sp_executesql (SqlClient's SchemaOnly/KeyInfo) revert when it ends
            bool wasFmtOnly = fmtOnly, wasBrowse = browse, wasNoCount = noCount;
            Scope sc;
            try { sc = Call(proc, args); }
            finally { fmtOnly = wasFmtOnly; browse = wasBrowse; noCount = wasNoCount; }
            Out.ReturnStatus((int)sc.Ret);
            for (int i = 0; i < ps.Count; i++)
            {
                if (!ps[i].Output) continue;
                string pn = ps[i].Name != "" ? ps[i].Name : i < proc.Params.Count ? proc.Params[i].Name : null;
                if (pn == null || !sc.Vars.TryGetValue(pn, out var v)) continue;
                Out.ReturnValue(i, ps[i].Name, ps[i].Type, ps[i].Type.Clr(v.Value));
            }
            Out.Done(0xFE, 0, 0, 0);
        }
        catch (Exception e) { Fail(e, 0xFE); }
    }

    public void Reset()
    {
        if (tranCount > 0 && raw.sqlite3_get_autocommit(db) == 0) Run("ROLLBACK");
        tranCount = 0; noCount = false; fmtOnly = false; browse = false;
    }

    /// <summary>Transaction manager request (SqlTransaction): 5 begin, 7 commit, 8 rollback.</summary>
    public void TransactionRequest(TdsIn r)
    {
        r.SkipAllHeaders();
        int type = r.U16();
        try
        {
            if (type == 5) Tran("begin");
            else if (type == 7) { if (tranCount > 0) { tranCount = 1; Tran("commit"); } }
            else if (type == 8) { if (tranCount > 0) Tran("rollback"); }
            Out.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) { Fail(e, 0xFD); }
    }

    void Tran(string op)
    {
        var id = BitConverter.GetBytes(tranId);
        switch (op)
        {
            case "begin":
                if (tranCount++ > 0) return;
                Run("BEGIN");
                tranId = Interlocked.Increment(ref tranSeq);
                Out.Env(8, BitConverter.GetBytes(tranId), Array.Empty<byte>());
                break;
            case "commit":
                if (tranCount == 0) throw new SqlFail(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                if (--tranCount > 0) return;
                if (raw.sqlite3_get_autocommit(db) == 0) Run("COMMIT");
                Out.Env(9, Array.Empty<byte>(), id);
                break;
            default:
                if (tranCount == 0) throw new SqlFail(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                tranCount = 0;
                if (raw.sqlite3_get_autocommit(db) == 0) Run("ROLLBACK");
                Out.Env(10, Array.Empty<byte>(), id);
                break;
        }
    }

    // ---------------- statements ----------------

    Flow RunList(List<Stmt> list, Scope sc)
    {
        foreach (var s in list)
        {
            var f = RunOne(s, sc);
            if (f != Flow.Next) return f;
        }
        return Flow.Next;
    }

    Flow RunOne(Stmt s, Scope sc)
    {
        CheckCancel();
        switch (s.K)
        {
            case "sql": Sql(s.A, sc); break;
            case "create": Create(s.A, sc); break;
            case "block": return RunList(s.Body, sc);
            case "if":
                if (Cond(s.A, sc)) return RunOne(s.Then, sc);
                if (s.Else != null) return RunOne(s.Else, sc);
                break;
            case "while":
                for (int n = 0; Cond(s.A, sc); n++)
                {
                    // SQL Server has no such cap. Here a WHILE whose condition is still true after
                    // about a million passes fails the whole request with error 50000.
                    if (n > 1000000) throw new SqlFail(50000, "WHILE loop ran more than 1000000 times.");
                    var f = RunOne(s.Then, sc);
                    if (f == Flow.Break) break;
                    if (f == Flow.Return) return f;
                }
                break;
            case "declare":
                // DECLARE of a name already in the scope just overwrites its type and value here.
                // SQL Server rejects the batch with error 134, because the variable name has
                // already been declared.
                foreach (var d in s.Decls) sc.Vars[d.Name] = (d.Type, d.Init == null ? null : Coerce(d.Type, Eval(d.Init, sc)));
                break;
            case "set":
                {
                    if (!sc.Vars.TryGetValue(s.Name, out var v)) throw Undeclared(s.Name);
                    var expr = s.A;
                    if (s.Op != "=")
                    {
                        expr = new List<Tok> { new Tok(T.Var, s.Name), new Tok(T.Op, s.Op.Substring(0, 1)), new Tok(T.Op, "(") };
                        expr.AddRange(s.A); expr.Add(new Tok(T.Op, ")"));
                    }
                    sc.Vars[s.Name] = (v.Type, Coerce(v.Type, Eval(expr, sc)));
                    break;
                }
            case "option":
                if (s.A.Count >= 2 && (s.A[1].Is("ON") || s.A[1].Is("OFF")))
                {
                    // Only NOCOUNT, FMTONLY and NO_BROWSETABLE have any effect here. Every other
                    // SET option is accepted and ignored, for example SET DATEFIRST, XACT_ABORT or
                    // ANSI_NULLS, which SQL Server applies to the session. A value other than ON
                    // or OFF is ignored as well.
                    if (s.A[0].Is("NOCOUNT")) noCount = s.A[1].Is("ON");
                    if (s.A[0].Is("FMTONLY")) fmtOnly = s.A[1].Is("ON");
                    if (s.A[0].Is("NO_BROWSETABLE")) browse = s.A[1].Is("ON");
                }
                break;
            case "return":
                sc.Ret = s.A.Count > 0 ? (long)(SqlType.Num(Eval(s.A, sc)) ?? 0) : 0;
                return Flow.Return;
            case "exec": Exec(s, sc); break;
            case "tran": Tran(s.Op); break;
            case "print": Out.Message(new SqlFail(0, SqlType.Text(Eval(s.A, sc)) ?? "") { Class = 0 }, info: true); break;
            case "raise": Raise(s, sc); break;
            case "try":
                try
                {
                    var f = RunList(s.Body, sc);
                    if (f != Flow.Next) return f;
                }
                catch (SqlFail e) { LastError = e; return RunOne(s.Else, sc); }
                break;
            case "break": return Flow.Break;
            case "continue": return Flow.Continue;
        }
        return Flow.Next;
    }

    static SqlFail Undeclared(string name) => new(137, $"Must declare the scalar variable \"{name}\".");

    static object Coerce(SqlType t, object v)
    {
        try { return t.Store(v); }
        catch (FormatException e) { throw new SqlFail(245, e.Message); }
    }

    bool Cond(List<Tok> a, Scope sc)
    {
        var e = new List<Tok> { new(T.Word, "CASE"), new(T.Word, "WHEN"), new(T.Op, "(") };
        e.AddRange(a);
        e.AddRange(new[] { new Tok(T.Op, ")"), new(T.Word, "THEN"), new(T.Num, "1"), new(T.Word, "ELSE"), new(T.Num, "0"), new(T.Word, "END") });
        return SqlType.Num(Eval(e, sc)) == 1;
    }

    object Eval(List<Tok> a, Scope sc)
    {
        if (a.Count == 1 && a[0].K == T.Var) return sc.Vars.TryGetValue(a[0].S, out var v) ? v.Value : throw Undeclared(a[0].S);
        if (a.Count == 1 && a[0].K == T.Str) return a[0].S;
        if (a.Count == 1 && a[0].Is("NULL")) return null;
        var e = new List<Tok> { new(T.Word, "SELECT") };
        e.AddRange(a);
        var tr = new Translator(Schema.Current, n => VarType(n, sc)).Run(e);
        if (tr.Catalog) Catalogs();
        var r = Execute(tr.Sql, sc, null);
        return r?.Rows.Count > 0 ? r.Rows[0][0] : null;
    }

    SqlType VarType(string name, Scope sc) => sc.Vars.TryGetValue(name, out var v) ? v.Type : name.StartsWith("@__") ? SqlType.Parse(name is "@__version" or "@__servername" or "@__language" ? "nvarchar(128)" : "int") : null;

    void Sql(List<Tok> a, Scope sc)
    {
        string verb = a[0].S.ToUpperInvariant();
        if (verb == "WITH") verb = a.FirstOrDefault(x => x.Is("SELECT") || x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE"))?.S.ToUpperInvariant() ?? "SELECT";
        if (verb == "SELECT" && AssignSelect(a, sc)) return;
        if (fmtOnly && verb != "SELECT") return;
        if (verb == "DROP" && a.Count > 2 && (a[1].Is("PROC") || a[1].Is("PROCEDURE")))
        {
            foreach (var n in a.Skip(2).Where(x => x.IsIdent && !x.Is("IF") && !x.Is("EXISTS") && !x.S.Equals("dbo", StringComparison.OrdinalIgnoreCase)))
            {
                if (!Schema.Current.Procs.ContainsKey(n.S) && !a[2].Is("IF")) throw new SqlFail(3701, $"Cannot drop the procedure '{n.S}', because it does not exist or you do not have permission.");
                Exec1("DELETE FROM __procs WHERE name = @n", n.S);
            }
            Schema.Reload(Conn);
            return;
        }
        if (verb == "ALTER" && a.Count > 4 && a[1].Is("TABLE"))
        {
            int add = a.FindIndex(x => x.Is("ADD"));
            // ADD CONSTRAINT, PRIMARY KEY, FOREIGN KEY, UNIQUE and CHECK clauses are dropped
            // without error, so no such constraint is created or enforced, unlike SQL Server. An
            // ALTER TABLE with no ADD, such as ALTER COLUMN or DROP COLUMN, is likewise accepted
            // and does nothing.
            if (add < 0 || a[add + 1].Is("CONSTRAINT") || a[add + 1].Is("PRIMARY") || a[add + 1].Is("FOREIGN") || a[add + 1].Is("UNIQUE") || a[add + 1].Is("CHECK")) return;
            var fake = new List<Tok> { new(T.Word, "CREATE"), new(T.Word, "TABLE"), a[add - 1], new(T.Op, "(") };
            fake.AddRange(a.Skip(add + 1)); fake.Add(new Tok(T.Op, ")"));
            var ct = new Translator(Schema.Current, n => VarType(n, sc)).Run(fake).Sql;
            int o = ct.IndexOf('(');
            foreach (var col in SplitTop(ct.Substring(o + 1, ct.Length - o - 2)))
                Execute($"ALTER TABLE \"{a[add - 1].S}\" ADD COLUMN {col}", sc, null);
            Schema.Reload(Conn);
            return;
        }
        var tr = new Translator(Schema.Current, n => VarType(n, sc)).Run(a);
        if (tr.Catalog) Catalogs();
        var res = Execute(tr.Sql, sc, tr.Hints);
        byte token = sc.InProc ? (byte)0xFF : (byte)0xFD;
        ushort count = noCount ? (ushort)0 : TdsOut.Count;
        if (res?.Cols != null)
        {
            Send(res, token, browse && verb == "SELECT" ? BrowseTable(a) : null);
            rowCount = res.Rows.Count;
            return;
        }
        if (verb is "CREATE" or "DROP" or "ALTER")
        {
            foreach (var (tb, col, type) in tr.Identities)
                Exec1("INSERT OR REPLACE INTO __identity (tbl, col, type) VALUES (@n, @c, @t)", tb, col, type.ToString());
            if (verb == "DROP") Run("DELETE FROM __identity WHERE tbl NOT IN (SELECT name FROM sqlite_master)");
            Schema.Reload(Conn);
        }
        if (verb is "INSERT" or "UPDATE" or "DELETE" or "MERGE")
        {
            rowCount = res?.Changes ?? 0;
            Out.Done(token, count, verb switch { "INSERT" => 0xC3, "DELETE" => 0xC4, _ => 0xC5 }, rowCount);
        }
        else rowCount = 0;
    }

    static IEnumerable<string> SplitTop(string s)
    {
        int d = 0, start = 0;
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] == '(') d++; else if (s[i] == ')') d--;
            else if (s[i] == ',' && d == 0) { yield return s.Substring(start, i - start); start = i + 1; }
        }
        yield return s.Substring(start);
    }

    // SET NO_BROWSETABLE ON (SqlClient's CommandBehavior.KeyInfo): a SELECT from one table tells the client
    // the table and the key its columns come from (TABNAME, COLINFO), which command builders need.
    static string BrowseTable(List<Tok> a)
    {
        int i = a.FindIndex(x => x.Is("FROM")) + 1;
        if (i == 0 || a.Any(x => x.Is("JOIN") || x.Is("UNION")) || a.Skip(i).TakeWhile(x => !x.Is("WHERE") && !x.Is("ORDER") && !x.Is("GROUP")).Any(x => x.Is(","))) return null;
        while (i + 2 < a.Count && a[i + 1].Is(".")) i += 2;
        return i < a.Count && a[i].IsIdent && Schema.Current.Tables.ContainsKey(a[i].S) ? a[i].S : null;
    }

    void Send(Result res, byte token, string table = null)
    {
        Out.ColMeta(res.Cols);
        if (table != null) Out.BrowseInfo(table, res.Cols, Schema.Current.Tables[table]);
        if (!fmtOnly)
            foreach (var row in res.Rows)
            {
                var clr = new object[row.Length];
                for (int i = 0; i < row.Length; i++) clr[i] = res.Cols[i].Type.Clr(row[i]);
                Out.Row(res.Cols, clr);
            }
        Out.Done(token, noCount ? (ushort)0 : TdsOut.Count, 0xC1, fmtOnly ? 0 : res.Rows.Count);
    }

    // SELECT @a = x, @b = y FROM ...: the last row's values go to the variables.
    bool AssignSelect(List<Tok> a, Scope sc)
    {
        int i = 1;
        if (a.Count > 2 && a[1].Is("TOP")) i = a[2].Is("(") ? a.FindIndex(x => x.Is(")")) + 1 : 3;
        if (!(i + 1 < a.Count && a[i].K == T.Var && a[i + 1].Is("="))) return false;
        var t = new List<Tok>(a);
        var vars = new List<string>();
        for (int j = i, d = 0; j < t.Count; j++)
        {
            if (t[j].Is("(")) d++;
            else if (t[j].Is(")")) d--;
            else if (d == 0 && (t[j].Is("FROM") || t[j].Is("WHERE") || t[j].Is("ORDER") || t[j].Is("GROUP") || t[j].Is("UNION"))) break;
            if (d == 0 && (j == i || t[j - 1].Is(",")) && t[j].K == T.Var && j + 1 < t.Count && t[j + 1].Is("="))
            { vars.Add(t[j].S); t.RemoveRange(j, 2); j--; }
        }
        var tr = new Translator(Schema.Current, n => VarType(n, sc)).Run(t);
        if (tr.Catalog) Catalogs();
        var res = Execute(tr.Sql, sc, null);
        if (res?.Rows.Count > 0)
            for (int k = 0; k < vars.Count; k++)
            {
                if (!sc.Vars.TryGetValue(vars[k], out var v)) throw Undeclared(vars[k]);
                sc.Vars[vars[k]] = (v.Type, Coerce(v.Type, res.Rows[^1][k]));
            }
        rowCount = res?.Rows.Count ?? 0;
        return true;
    }

    void Create(List<Tok> a, Scope sc)
    {
        string kind = a[1].S.ToUpperInvariant();
        int p = 2;
        while (p + 1 < a.Count && a[p + 1].Is(".")) p += 2;
        string name = a[p].S;
        bool exists = Schema.Current.Procs.ContainsKey(name) || Schema.Current.Tables.ContainsKey(name);
        if (a[0].Is("CREATE") && exists) throw new SqlFail(2714, $"There is already an object named '{name}' in the database.");
        // Only procedures and views are created here; any other CREATE or ALTER kind fails with
        // error 50000. SQL Server also creates functions, triggers, types and other objects this
        // way.
        if (kind is "PROC" or "PROCEDURE")
        {
            var text = "CREATE PROCEDURE " + string.Join(" ", a.Skip(2).Select(x => x.K == T.Name ? "[" + x.S.Replace("]", "]]") + "]" : x.ToString()));
            Proc.Parse(text);
            Exec1("INSERT OR REPLACE INTO __procs (name, text) VALUES (@n, @c)", name, text);
        }
        else if (kind == "VIEW")
        {
            int @as = a.FindIndex(p, x => x.Is("AS"));
            var tr = new Translator(Schema.Current, n => VarType(n, sc)).Run(a.GetRange(@as + 1, a.Count - @as - 1));
            var cols = Translator.Join(a.GetRange(p + 1, @as - p - 1));
            if (a[0].Is("ALTER")) Run($"DROP VIEW IF EXISTS \"{name}\"");
            Execute($"CREATE VIEW \"{name}\" {cols} AS {tr.Sql}", sc, null);
        }
        else throw new SqlFail(50000, $"CREATE {kind} is not supported by the SQL Server stand-in.");
        Schema.Reload(Conn);
    }

    void Exec(Stmt s, Scope sc)
    {
        if (s.Name == null)
        {
            var sql = SqlType.Text(Eval(s.A, sc)) ?? "";
            RunList(new Parser(Lexer.Lex(sql)).All(), new Scope { InProc = sc.InProc });
            return;
        }
        var vals = s.Args.Select(x => (x.Name, Value: Eval(x.Value, sc), x.Output, Var: x.Value.Count == 1 && x.Value[0].K == T.Var ? x.Value[0].S : null)).ToList();
        Proc proc;
        var args = new List<(string Name, object Value, bool Default)>();
        if (s.Name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            string sql = SqlType.Text(vals.Count > 0 ? vals[0].Value : null) ?? "", decl = vals.Count > 1 && vals[1].Name == null ? SqlType.Text(vals[1].Value) : "";
            proc = Schema.Parsed($"CREATE PROCEDURE sp_executesql {decl} AS {sql}");
            vals = vals.Skip(decl == "" ? 1 : 2).ToList();
        }
        else proc = Schema.GetProc(s.Name);
        foreach (var v in vals) args.Add((v.Name, v.Value, false));
        var psc = Call(proc, args);
        for (int k = 0; k < vals.Count; k++)
        {
            if (!vals[k].Output || vals[k].Var == null) continue;
            string pn = vals[k].Name ?? (k < proc.Params.Count ? proc.Params[k].Name : null);
            if (pn != null && psc.Vars.TryGetValue(pn, out var ov) && sc.Vars.TryGetValue(vals[k].Var, out var cv))
                sc.Vars[vals[k].Var] = (cv.Type, Coerce(cv.Type, ov.Value));
        }
        if (s.Op != null && sc.Vars.TryGetValue(s.Op, out var rv)) sc.Vars[s.Op] = (rv.Type, psc.Ret);
    }

    Scope Call(Proc proc, List<(string Name, object Value, bool Default)> args)
    {
        if (++depth > 32) { depth = 0; throw new SqlFail(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32)."); }
        var temps = TempTables();
        try
        {
            var sc = new Scope { InProc = true };
            foreach (var a in args)
                if (a.Name != null && !proc.Params.Any(x => x.Name.Equals(a.Name, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlFail(8145, $"{a.Name} is not a parameter for procedure {proc.Name}.");
            for (int i = 0; i < proc.Params.Count; i++)
            {
                var prm = proc.Params[i];
                int k = args.FindIndex(x => prm.Name.Equals(x.Name, StringComparison.OrdinalIgnoreCase));
                if (k < 0 && i < args.Count && args[i].Name == null) k = i;
                object v;
                if (k >= 0 && !args[k].Default) v = Coerce(prm.Type, args[k].Value);
                else if (prm.Default != null) v = Coerce(prm.Type, Eval(prm.Default, sc));
                else if (prm.Output && k >= 0) v = null;
                else throw new SqlFail(201, $"Procedure or function '{proc.Name}' expects parameter '{prm.Name}', which was not supplied.");
                sc.Vars[prm.Name] = (prm.Type, v);
            }
            RunList(proc.Body, sc);
            return sc;
        }
        finally
        {
            depth = Math.Max(0, depth - 1);
            // as in SQL Server, the #temp tables a procedure creates are dropped when it ends
            foreach (var n in TempTables().Except(temps)) Run($"DROP TABLE temp.\"{n.Replace("\"", "\"\"")}\"");
        }
    }

    List<string> TempTables()
    {
        var r = new List<string>();
        using var c = Conn.CreateCommand();
        c.CommandText = "SELECT name FROM sqlite_temp_master WHERE type = 'table'";
        using var rd = c.ExecuteReader();
        while (rd.Read()) r.Add(rd.GetString(0));
        return r;
    }

    void Raise(Stmt s, Scope sc)
    {
        var a = s.A;
        if (a.Count == 0) throw LastError ?? new SqlFail(50000, "THROW without an error.");
        int w = a.FindLastIndex(x => x.Is("WITH"));
        if (w > 0 && a[w - 1].Is(")")) a = a.Take(w).ToList();
        if (a[0].Is("(") && a[^1].Is(")")) a = a.Skip(1).Take(a.Count - 2).ToList();
        var args = new List<List<Tok>> { new() };
        for (int i = 0, d = 0; i < a.Count; i++)
        {
            if (a[i].Is("(")) d++; else if (a[i].Is(")")) d--;
            if (d == 0 && a[i].Is(",")) args.Add(new List<Tok>()); else args[^1].Add(a[i]);
        }
        var vals = args.Select(x => Eval(x, sc)).ToList();
        if (s.Op == "THROW")
            throw new SqlFail((int)(SqlType.Num(vals[0]) ?? 50000), SqlType.Text(vals.ElementAtOrDefault(1)) ?? "") { State = (byte)(SqlType.Num(vals.ElementAtOrDefault(2)) ?? 1) };
        // RAISERROR with a message number does not look the number up in sys.messages as SQL
        // Server does. It always raises error 50000 with the text "Error N raised.", so the caller
        // never sees the number it passed.
        string msg = vals[0] is string m ? m : $"Error {SqlType.Text(vals[0])} raised.";
        int next = 3;
        // Each printf-style specifier is swapped for the next argument's plain text, and its
        // flags, width and precision are ignored. For example, RAISERROR('%5d', 10, 1, 7) gives
        // "7", where SQL Server pads it to "    7". An argument that is missing or NULL prints as
        // "(null)".
        msg = System.Text.RegularExpressions.Regex.Replace(msg, @"%[-+ 0#]*\d*(\.\d+)?(I64)?[sdiuxXo]", _ => SqlType.Text(vals.ElementAtOrDefault(next++)) ?? "(null)");
        int sev = (int)(SqlType.Num(vals.ElementAtOrDefault(1)) ?? 16);
        var f = new SqlFail(50000, msg) { Class = (byte)Math.Clamp(sev, 0, 25), State = (byte)(SqlType.Num(vals.ElementAtOrDefault(2)) ?? 1) };
        // Severity 11 and above throws. Outside TRY this aborts the rest of the batch, because
        // Batch catches the exception and ends the request. SQL Server instead sends the error and
        // goes on with the next statement for severities up to 18.
        if (sev >= 11) throw f;
        Out.Message(f, info: true);
    }

    void Catalogs()
    {
        if (catalogs) return;
        Run(Schema.Catalogs);
        catalogs = true;
    }

    static string CleanName(string n)
    {
        var parts = Lexer.Lex(n).Where(x => x.IsIdent).ToList();
        return parts.Count > 0 ? parts[^1].S : n;
    }

    void Exec1(string sql, params object[] vals)
    {
        using var c = Conn.CreateCommand();
        c.CommandText = sql;
        var names = new[] { "@n", "@c", "@t" };
        for (int i = 0; i < vals.Length; i++) c.Parameters.AddWithValue(names[i], vals[i]);
        c.ExecuteNonQuery();
    }

    // ---------------- SQLite ----------------

    Result Execute(string sql, Scope sc, List<SqlType> hints)
    {
        Result last = null;
        string rest = sql;
        while (!string.IsNullOrWhiteSpace(rest))
        {
            CheckCancel();
            int rc = raw.sqlite3_prepare_v2(db, rest, out sqlite3_stmt stmt, out string tail);
            if (rc != raw.SQLITE_OK) throw Error(sql);
            rest = tail;
            if (stmt == null || stmt.IsInvalid) continue;
            try
            {
                Bind(stmt, sc);
                int n = raw.sqlite3_column_count(stmt);
                var res = new Result();
                while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                {
                    var row = new object[n];
                    for (int i = 0; i < n; i++)
                        row[i] = raw.sqlite3_column_type(stmt, i) switch
                        {
                            raw.SQLITE_INTEGER => raw.sqlite3_column_int64(stmt, i),
                            raw.SQLITE_FLOAT => raw.sqlite3_column_double(stmt, i),
                            raw.SQLITE_TEXT => raw.sqlite3_column_text(stmt, i).utf8_to_string(),
                            raw.SQLITE_BLOB => raw.sqlite3_column_blob(stmt, i).ToArray(),
                            _ => null
                        };
                    res.Rows.Add(row);
                }
                if (rc != raw.SQLITE_DONE) throw Error(sql);
                res.Changes = raw.sqlite3_changes(db);
                if (n > 0) res.Cols = Columns(stmt, n, res.Rows, hints);
                last = res;
            }
            finally { raw.sqlite3_finalize(stmt); }
        }
        return last;
    }

    void Bind(sqlite3_stmt stmt, Scope sc)
    {
        int n = raw.sqlite3_bind_parameter_count(stmt);
        for (int i = 1; i <= n; i++)
        {
            string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
            if (name == null) continue;
            object v = name.StartsWith("@__") ? SysVar(name.Substring(3)) : sc.Vars.TryGetValue(name, out var x) ? x.Value : throw Undeclared(name);
            switch (v)
            {
                case null: raw.sqlite3_bind_null(stmt, i); break;
                case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                case byte[] b: raw.sqlite3_bind_blob(stmt, i, b); break;
                default: raw.sqlite3_bind_text(stmt, i, SqlType.Text(v)); break;
            }
        }
    }

    object SysVar(string name) => name switch
    {
        "rowcount" => rowCount,
        "error" => 0L,
        "trancount" => (long)tranCount,
        "version" => Version,
        "spid" => (long)Spid,
        "servername" or "servicename" => "SQLSTANDIN",
        "language" => "us_english",
        "datefirst" => 7L,
        "fetch_status" => -1L,
        "max_precision" => 38L,
        _ => 0L
    };

    List<(string, SqlType)> Columns(sqlite3_stmt stmt, int n, List<object[]> rows, List<SqlType> hints)
    {
        var cols = new List<(string, SqlType)>();
        var snap = Schema.Current;
        for (int i = 0; i < n; i++)
        {
            string name = raw.sqlite3_column_name(stmt, i).utf8_to_string() ?? "";
            string decl = raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
            string origin = raw.sqlite3_column_origin_name(stmt, i).utf8_to_string();
            SqlType t = null;
            if (decl != null)
                t = snap.Column(raw.sqlite3_column_table_name(stmt, i).utf8_to_string(), origin)?.Type ?? SqlType.Parse(decl);
            if (t == null && hints != null && hints.Count == n) t = hints[i];
            t ??= Infer(rows, i);
            if (origin == null && name.IndexOfAny("()*+-/'|@ ".ToCharArray()) >= 0) name = "";
            cols.Add((name, t));
        }
        return cols;
    }

    static SqlType Infer(List<object[]> rows, int i)
    {
        bool real = false, text = false, blob = false, big = false, any = false;
        foreach (var r in rows)
        {
            switch (r[i])
            {
                case long l: any = true; big |= l < int.MinValue || l > int.MaxValue; break;
                case double: any = real = true; break;
                case string: any = text = true; break;
                case byte[]: any = blob = true; break;
            }
        }
        return !any ? SqlType.Int : text ? SqlType.NVarChar : blob ? SqlType.VarBinary : real ? SqlType.Float : big ? SqlType.BigInt : SqlType.Int;
    }

    SqlFail Error(string sql)
    {
        string m = raw.sqlite3_errmsg(db).utf8_to_string() ?? "error";
        Console.Error.WriteLine($"[sql stand-in] {m}\n  in: {sql}");
        string Tail(string prefix) => m.Substring(m.IndexOf(prefix) + prefix.Length).Trim();
        // Every SQLite UNIQUE failure is reported as error 2627, a PRIMARY KEY violation on a
        // constraint named PK_ plus the table name. This holds even when a unique index was
        // violated, for which SQL Server reports error 2601 with the index's own name.
        if (m.Contains("UNIQUE constraint failed:"))
        {
            var tb = Tail("failed:").Split('.')[0];
            return new SqlFail(2627, $"Violation of PRIMARY KEY constraint 'PK_{tb}'. Cannot insert duplicate key in object 'dbo.{tb}'. ({m})");
        }
        if (m.Contains("NOT NULL constraint failed:"))
        {
            var p = Tail("failed:").Split('.');
            return new SqlFail(515, $"Cannot insert the value NULL into column '{p.Last()}', table '{Database}.dbo.{p[0]}'; column does not allow nulls. INSERT fails.");
        }
        if (m.StartsWith("Conversion failed") || m.StartsWith("Error converting"))
            return new SqlFail(m.Contains("date and/or time") ? 241 : m.StartsWith("Error") ? 8114 : 245, m);
        if (m.StartsWith("no such table:")) return new SqlFail(208, $"Invalid object name '{Tail(":").Replace("main.", "")}'.");
        if (m.StartsWith("no such column:")) return new SqlFail(207, $"Invalid column name '{Tail(":")}'.");
        if (m.StartsWith("no such function:")) return new SqlFail(195, $"'{Tail(":")}' is not a recognized built-in function name.");
        if (m.Contains("syntax error")) return new SqlFail(102, $"Incorrect syntax ({m}) in: {sql}");
        return new SqlFail(50000, m);
    }
}
