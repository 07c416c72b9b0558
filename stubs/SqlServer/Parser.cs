// Stand-in for SQL Server (no SQL Server can be had on this machine): splits a T-SQL batch or procedure
// body into statements (control flow is run by the Engine, the rest goes to SQLite through the Translator).
sealed class Stmt
{
    public string K;                 // sql, block, if, while, declare, set, option, return, exec, tran, print, raise, try, break, continue, create, nop
    public List<Tok> A = new();      // sql tokens / condition / expression
    public List<Stmt> Body;          // block, try (Body = try, Else.Body = catch)
    public Stmt Then, Else;
    public string Name, Op;          // variable or procedure name, operator / transaction verb
    public List<(string Name, List<Tok> Value, bool Output)> Args;
    public List<(string Name, SqlType Type, List<Tok> Init)> Decls;
}

sealed class Parser
{
    static readonly HashSet<string> Starts = new(StringComparer.OrdinalIgnoreCase)
    { "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "RETURN", "EXEC", "EXECUTE", "WHILE",
      "CREATE", "DROP", "ALTER", "PRINT", "RAISERROR", "TRUNCATE", "COMMIT", "ROLLBACK", "WITH", "BREAK", "CONTINUE", "USE", "THROW", "SAVE", "GOTO", "GRANT" };

    readonly List<Tok> t; int p;
    public Parser(List<Tok> toks) { t = toks; }
    public int Position => p;
    Tok Cur => p < t.Count ? t[p] : null;
    bool At(string w, int o = 0) => p + o < t.Count && t[p + o].Is(w);
    bool IsStart(int i) => i < t.Count && t[i].K == T.Word && Starts.Contains(t[i].S);
    Exception Err(string m) => new SqlFail(102, m);

    public List<Stmt> All()
    {
        var r = new List<Stmt>();
        while (p < t.Count) { if (At(";")) { p++; continue; } r.Add(One()); }
        return r;
    }

    Stmt One()
    {
        while (At(";")) p++;
        var c = Cur ?? throw Err("Incorrect syntax near the end of the batch.");
        var s = new Stmt();
        if (c.K != T.Word) { s.K = "sql"; s.A = Sql(); return s; }
        switch (c.S.ToUpperInvariant())
        {
            case "BEGIN":
                p++;
                // BEGIN DISTRIBUTED TRAN is treated as a plain local begin.
                if (At("TRAN") || At("TRANSACTION") || At("DISTRIBUTED"))
                {
                    while (At("TRAN") || At("TRANSACTION") || At("DISTRIBUTED")) p++;
                    SkipName(); return new Stmt { K = "tran", Op = "begin" };
                }
                if (At("TRY"))
                {
                    p++; s.K = "try"; s.Body = Until("END"); p++; if (At("TRY")) p++;
                    if (!At("BEGIN") || !At("CATCH", 1)) throw Err("Incorrect syntax: BEGIN CATCH expected.");
                    p += 2; s.Else = new Stmt { K = "block", Body = Until("END") }; p++; if (At("CATCH")) p++;
                    return s;
                }
                s.K = "block"; s.Body = Until("END"); p++; return s;
            case "IF":
            case "WHILE":
                p++; s.K = c.S.ToLowerInvariant(); s.A = Expr(); s.Then = One();
                while (At(";")) p++;
                if (s.K == "if" && At("ELSE")) { p++; s.Else = One(); }
                return s;
            case "DECLARE": p++; s.K = "declare"; s.Decls = new(); Declares(s); return s;
            case "SET":
                p++;
                if (Cur?.K == T.Var && p + 1 < t.Count && t[p + 1].K == T.Op)
                { s.K = "set"; s.Name = t[p].S; s.Op = t[p + 1].S; p += 2; s.A = Expr(); return s; }
                s.K = "option"; s.A = Expr(); return s;
            case "RETURN":
                p++; s.K = "return";
                if (Cur != null && !IsStart(p) && !At(";") && !At("END")) s.A = Expr();
                return s;
            case "EXEC": case "EXECUTE": p++; Exec(s); return s;
            case "COMMIT": case "ROLLBACK":
                p++; s.K = "tran"; s.Op = c.S.ToLowerInvariant();
                if (At("TRAN") || At("TRANSACTION") || At("WORK")) p++;
                SkipName(); return s;
            // SAVE TRAN skips the savepoint name and becomes a no-op, so no savepoint exists as it
            // would in SQL Server; the name given to ROLLBACK is skipped as well.
            case "SAVE": p += 2; SkipName(); return new Stmt { K = "nop" };
            case "PRINT": p++; s.K = "print"; s.A = Expr(); return s;
            case "RAISERROR": case "THROW": p++; s.K = "raise"; s.Op = c.S.ToUpperInvariant(); s.A = Expr(); return s;
            case "BREAK": case "CONTINUE": p++; s.K = c.S.ToLowerInvariant(); return s;
            // USE, GRANT and GOTO are read up to the next statement and dropped: the database does
            // not change, no permission is granted and no jump is made, unlike SQL Server.
            case "USE": case "GRANT": case "GOTO": p++; Expr(); return new Stmt { K = "nop" };
            case "CREATE": case "ALTER":
                if (At("PROC", 1) || At("PROCEDURE", 1) || At("VIEW", 1) || At("FUNCTION", 1) || At("TRIGGER", 1))
                { s.K = "create"; s.A = t.GetRange(p, t.Count - p); p = t.Count; return s; }
                break;
        }
        s.K = "sql"; s.A = Sql(); return s;
    }

    void SkipName() { if (Cur != null && (Cur.K == T.Name || Cur.K == T.Var || (Cur.K == T.Word && !IsStart(p)))) p++; }

    List<Stmt> Until(string end)
    {
        var r = new List<Stmt>();
        while (true)
        {
            while (At(";")) p++;
            if (Cur == null) throw Err($"Incorrect syntax: {end} expected.");
            if (At(end)) return r;
            r.Add(One());
        }
    }

    // An expression (condition, SET value, ...): up to a statement start at depth 0.
    List<Tok> Expr(bool stopAtComma = false)
    {
        int s = p, depth = 0, cases = 0;
        for (; p < t.Count; p++)
        {
            var k = t[p];
            if (k.Is("(")) depth++;
            else if (k.Is(")")) { if (depth == 0) break; depth--; }
            else if (k.Is("CASE")) cases++;
            else if (k.Is("END") && cases > 0) cases--;
            else if (depth == 0 && cases == 0 && (k.Is(";") || (stopAtComma && k.Is(",")) || (IsStart(p) && !(k.Is("SELECT") && p > s && t[p - 1].Is("(")))))
                break;
        }
        return t.GetRange(s, p - s);
    }

    // A SQL statement: like Expr, but INSERT ... SELECT, UPDATE ... SET, UNION SELECT, CTEs and hints stay in it.
    List<Tok> Sql()
    {
        int s = p, depth = 0, cases = 0;
        string first = t[p].S.ToUpperInvariant();
        bool sawSet = false, sawSelect = false, sawValues = false, cteMain = first != "WITH";
        for (p++; p < t.Count; p++)
        {
            var k = t[p];
            if (k.Is("(")) { depth++; continue; }
            if (k.Is(")")) { depth--; continue; }
            if (k.Is("CASE")) { cases++; continue; }
            if (k.Is("END") && cases > 0) { cases--; continue; }
            if (depth != 0 || cases != 0) continue;
            if (k.Is(";")) break;
            if (k.Is("VALUES")) sawValues = true;
            if (!IsStart(p)) continue;
            var prev = t[p - 1];
            string w = k.S.ToUpperInvariant();
            if (w == "SELECT" && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT"))) continue;
            if (w == "SELECT" && first == "INSERT" && !sawSelect && !sawValues) { sawSelect = true; continue; }
            if (w == "SET" && first == "UPDATE" && !sawSet) { sawSet = true; continue; }
            if ((w == "DELETE" || w == "UPDATE") && prev.Is("ON")) continue;
            if (w == "WITH" && p + 1 < t.Count && t[p + 1].Is("(")) continue;
            if (!cteMain && (w is "SELECT" or "INSERT" or "UPDATE" or "DELETE")) { cteMain = true; first = w; continue; }
            if (first == "CREATE" && w is "SELECT" or "WITH" && prev.Is("AS")) continue;
            break;
        }
        return t.GetRange(s, p - s);
    }

    void Declares(Stmt s)
    {
        while (true)
        {
            var name = Cur?.K == T.Var ? Cur.S : throw Err("Incorrect syntax near 'DECLARE'.");
            p++; if (At("AS")) p++;
            if (At("TABLE") || At("CURSOR")) throw new SqlFail(50000, "DECLARE of table variables and cursors is not supported by the SQL Server stand-in.");
            s.Decls.Add((name, TypeAt(), At("=") ? Take1() : null));
            if (!At(",")) return;
            p++;
        }
        List<Tok> Take1() { p++; return Expr(true); }
    }

    public SqlType TypeAt()
    {
        int s = p; p++;
        if (At("(")) { while (Cur != null && !At(")")) p++; p++; }
        if (At("VARYING")) p++;
        var text = string.Join(" ", t.GetRange(s, p - s).Select(x => x.S));
        return SqlType.Parse(text) ?? throw new SqlFail(2715, $"Column, parameter, or variable: Cannot find data type {t[s].S}.");
    }

    void Exec(Stmt s)
    {
        s.K = "exec";
        if (At("("))
        {
            p++; s.A = Expr(); p++; s.Name = null; return;
        }
        if (Cur?.K == T.Var && At("=", 1)) { s.Op = Cur.S; p += 2; }
        var name = new List<string>();
        while (Cur != null && Cur.IsIdent) { name.Add(Cur.S); p++; if (At(".")) p++; else break; }
        s.Name = name.Count > 0 ? name[^1] : throw Err("Incorrect syntax near 'EXEC'.");
        s.Args = new();
        if (Cur == null || IsStart(p) || At(";")) return;
        while (true)
        {
            string an = null;
            if (Cur?.K == T.Var && At("=", 1)) { an = Cur.S; p += 2; }
            var v = Expr(true);
            bool output = v.Count > 1 && (v[^1].Is("OUTPUT") || v[^1].Is("OUT"));
            if (output) v.RemoveAt(v.Count - 1);
            s.Args.Add((an, v, output));
            if (!At(",")) return;
            p++;
        }
    }
}

/// <summary>An error that goes to the client as an ERROR token.</summary>
sealed class SqlFail : Exception
{
    public int Number; public byte State = 1, Class = 16;
    public SqlFail(int number, string message) : base(message) { Number = number; }
}
