// Stand-in for SQL Server (no SQL Server can be had on this machine): T-SQL tokenizer.
using System.Text;

enum T { Word, Name, Str, Num, Var, Sys, Op }

sealed class Tok
{
    public T K;
    public string S;      // word/name without brackets, string contents without quotes, operator text
    public Tok(T k, string s) { K = k; S = s; }
    public bool Is(string w) => (K == T.Word || K == T.Op) && string.Equals(S, w, StringComparison.OrdinalIgnoreCase);
    public bool IsIdent => K == T.Word || K == T.Name;
    public override string ToString() => K switch
    {
        T.Str => "'" + S.Replace("'", "''") + "'",
        T.Name => "\"" + S.Replace("\"", "\"\"") + "\"",
        _ => S
    };
}

static class Lexer
{
    public static List<Tok> Lex(string sql)
    {
        var r = new List<Tok>();
        int i = 0, n = sql.Length;
        while (i < n)
        {
            char c = sql[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && sql[i + 1] == '*')
            {
                int depth = 0;
                do
                {
                    if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { depth++; i += 2; }
                    else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { depth--; i += 2; }
                    else i++;
                } while (i < n && depth > 0);
                continue;
            }
            if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    // An unclosed string runs to the end of the input and becomes a string token
                    // here, where SQL Server raises an unclosed quotation mark error.
                    if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                r.Add(new Tok(T.Str, sb.ToString()));
                continue;
            }
            // Double quotes always delimit names in this stub, whatever SET QUOTED_IDENTIFIER
            // says, while SQL Server reads them as strings when it is OFF.
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                r.Add(new Tok(T.Name, sb.ToString()));
                continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
            {
                int s = i;
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X')) { i += 2; while (i < n && Uri.IsHexDigit(sql[i])) i++; }
                else
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    { i += 2; while (i < n && char.IsDigit(sql[i])) i++; }
                }
                r.Add(new Tok(T.Num, sql.Substring(s, i - s)));
                continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
            {
                int s = i; i++;
                if (c == '@' && i < n && sql[i] == '@') i++;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                var w = sql.Substring(s, i - s);
                r.Add(new Tok(w.StartsWith("@@") ? T.Sys : c == '@' ? T.Var : c == '#' ? T.Name : T.Word, w));
                continue;
            }
            string op = i + 1 < n ? sql.Substring(i, 2) : null;
            if (op is "<>" or "<=" or ">=" or "!=" or "!<" or "!>" or "+=" or "-=" or "*=" or "/=" or "||" or "::")
            { r.Add(new Tok(T.Op, op == "!<" ? ">=" : op == "!>" ? "<=" : op)); i += 2; continue; }
            r.Add(new Tok(T.Op, c.ToString())); i++;
        }
        return r;
    }
}
