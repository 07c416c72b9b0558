// Stand-in for SQL Server (no SQL Server can be had on this machine): T-SQL built-in functions that
// SQLite lacks, registered on each SQLite connection.
using System.Globalization;

static class Functions
{
    static object N(object o) => o is DBNull ? null : o;
    static string S(object[] a, int i) => i < a.Length ? SqlType.Text(N(a[i])) : null;
    static long L(object[] a, int i) => (long)(SqlType.Num(N(a[i])) ?? 0);
    static bool Null(object[] a, params int[] idx) => idx.Any(i => i >= a.Length || N(a[i]) == null);
    static DateTime? D(object[] a, int i) => SqlType.TryDate(N(a[i]), out var d) ? d : null;

    public static void Register(Session s)
    {
        var c = s.Conn;
        void F(string name, Func<object[], object> f, bool det = true) => c.CreateFunction(name, (object[] a) => f(a), det);
        F("getdate", a => SqlType.DateText(DateTime.Now), false);
        // datetime columns compare as datetimes (a literal '2026-12-10' matches 2026-12-10 00:00:00.000), as SQL Server converts the literal
        c.CreateCollation("TSQL_DATE", (x, y) => SqlType.TryDate(x, out var p) && SqlType.TryDate(y, out var q) ? p.CompareTo(q) : string.CompareOrdinal(x, y));
        // a value written to a date or number column must convert to its type (241, 245, 8114); '' converts to all but decimal/numeric
        F("tsql_check", a => Null(a, 1) || SqlType.Parse(S(a, 0)) is var t && (t.Name is not ("decimal" or "numeric" or "dec") && S(a, 1).Trim() == "" || t.Store(N(a[1])) != null) ? 1L : 0L);
        F("newid", a => Guid.NewGuid().ToString("D").ToUpperInvariant(), false);
        F("tsql_len", a => Null(a, 0) ? null : (object)(long)S(a, 0).TrimEnd(' ').Length);
        // Non-binary values count two bytes per character here, so varchar 'abc' gives 6 and an
        // int gives twice the length of its text, where SQL Server gives 3 for the varchar and 4
        // for the int.
        F("datalength", a => Null(a, 0) ? null : (object)(long)(N(a[0]) is byte[] b ? b.Length : S(a, 0).Length * 2));
        // A negative length gives an empty string in this stub, while SQL Server raises an error.
        F("tsql_left", a => Null(a, 0, 1) ? null : S(a, 0).Substring(0, (int)Math.Clamp(L(a, 1), 0, S(a, 0).Length)));
        F("tsql_right", a => Null(a, 0, 1) ? null : S(a, 0).Substring(S(a, 0).Length - (int)Math.Clamp(L(a, 1), 0, S(a, 0).Length)));
        F("charindex", a =>
        {
            if (Null(a, 0, 1)) return null;
            int start = a.Length > 2 ? (int)Math.Max(1, L(a, 2)) - 1 : 0;
            string hay = S(a, 1);
            // An empty search string returns the start position here, where SQL Server returns 0.
            return start > hay.Length ? 0L : (long)(hay.IndexOf(S(a, 0), start, StringComparison.OrdinalIgnoreCase) + 1);
        });
        F("tsql_convert", a =>
        {
            var t = SqlType.Parse(S(a, 0)) ?? throw new InvalidOperationException($"Type {S(a, 0)} is not a defined system type.");
            return t.Store(N(a[1]), a.Length > 2 ? (int)L(a, 2) : -1);
        });
        F("year", a => D(a, 0)?.Year is int v ? (long)v : null);
        F("month", a => D(a, 0)?.Month is int v ? (long)v : null);
        F("day", a => D(a, 0)?.Day is int v ? (long)v : null);
        F("datepart", a => D(a, 1) is DateTime d ? Part(S(a, 0), d) : null);
        F("datename", a => D(a, 1) is DateTime d ? (S(a, 0) is "month" or "mm" or "m" ? d.ToString("MMMM", CultureInfo.InvariantCulture) : S(a, 0) is "weekday" or "dw" ? d.DayOfWeek.ToString() : SqlType.Text(Part(S(a, 0), d))) : null);
        F("dateadd", a => Null(a, 1) || D(a, 2) is not DateTime d ? null : SqlType.DateText(Add(S(a, 0), SqlType.Num(N(a[1])) ?? 0, d)));
        F("datediff", a => D(a, 1) is DateTime x && D(a, 2) is DateTime y ? Diff(S(a, 0), x, y) : null);
        F("tsql_ceiling", a => Null(a, 0) ? null : Math.Ceiling(SqlType.Num(N(a[0])) ?? 0) is var v && N(a[0]) is long ? (object)(long)v : v);
        F("tsql_floor", a => Null(a, 0) ? null : Math.Floor(SqlType.Num(N(a[0])) ?? 0) is var v && N(a[0]) is long ? (object)(long)v : v);
        // This stub always returns a double, while SQL Server returns the type of the first
        // argument, so POWER(2, 3) is the int 8 there.
        F("power", a => Null(a, 0, 1) ? null : Math.Pow(SqlType.Num(N(a[0])) ?? 0, SqlType.Num(N(a[1])) ?? 0));
        F("isnumeric", a => SqlType.Num(N(a[0])) != null && !(N(a[0]) is string str && str.Trim().Length is 0 || N(a[0]) is string b && (b.Trim() == "true" || b.Trim() == "false")) ? 1L : 0L);
        F("replicate", a => Null(a, 0, 1) ? null : string.Concat(Enumerable.Repeat(S(a, 0), (int)Math.Max(0, L(a, 1)))));
        F("space", a => Null(a, 0) ? null : new string(' ', (int)Math.Max(0, L(a, 0))));
        F("reverse", a => Null(a, 0) ? null : new string(S(a, 0).Reverse().ToArray()));
        F("ascii", a => Null(a, 0) || S(a, 0).Length == 0 ? null : (object)(long)S(a, 0)[0]);
        F("stuff", a =>
        {
            if (Null(a, 0, 1, 2)) return null;
            string str = S(a, 0); int st = (int)L(a, 1) - 1, len = (int)L(a, 2);
            // A start one past the end appends the insertion here, so STUFF('abc', 4, 0, 'x')
            // gives 'abcx', where SQL Server returns NULL.
            if (st < 0 || st > str.Length) return null;
            return str.Substring(0, st) + (S(a, 3) ?? "") + str.Substring(Math.Min(str.Length, st + len));
        });
        // A number too wide for the length is padded but never replaced by asterisks, as SQL
        // Server does.
        F("tsql_str", a => Null(a, 0) ? null : (SqlType.Num(N(a[0])) ?? 0).ToString("F" + (a.Length > 2 ? L(a, 2) : 0), CultureInfo.InvariantCulture).PadLeft(a.Length > 1 ? (int)L(a, 1) : 10));
        // This stub always returns 'dbo', while SQL Server returns the current user's name.
        F("tsql_user", a => "dbo");
        F("tsql_db", a => s.Database);
        F("object_id", a => Null(a, 0) ? null : Schema.Current.Ids.TryGetValue(Name(S(a, 0)), out var id) ? (object)(long)id : null, false);
        F("object_name", a => Schema.Current.Ids.FirstOrDefault(x => x.Value == L(a, 0)).Key, false);
        F("objectproperty", a =>
        {
            var snap = Schema.Current;
            var name = snap.Ids.FirstOrDefault(x => x.Value == L(a, 0)).Key;
            if (name == null) return null;
            // Unknown property names give 0 in this stub, while SQL Server returns NULL for them.
            return (S(a, 1) ?? "").ToLowerInvariant() switch
            {
                "isusertable" or "istable" => snap.Tables.ContainsKey(name) && !snap.Views.Contains(name) ? 1L : 0L,
                "isview" => snap.Views.Contains(name) ? 1L : 0L,
                "isprocedure" => snap.Procs.ContainsKey(name) ? 1L : 0L,
                _ => 0L
            };
        }, false);
        F("error_message", a => s.LastError?.Message, false);
        // With no recorded error this gives 0, while SQL Server's ERROR_NUMBER gives NULL outside
        // a CATCH block.
        F("error_number", a => (long)(s.LastError?.Number ?? 0), false);
        F("error_severity", a => (long)(s.LastError?.Class ?? 0), false);
        F("error_state", a => (long)(s.LastError?.State ?? 0), false);
        F("serverproperty", a => (S(a, 0) ?? "").ToLowerInvariant() switch
        {
            "productversion" => "10.0.1600.22", "edition" => "Express Edition", "engineedition" => (object)4L, "collation" => "Chinese_PRC_CI_AS",
            "servername" or "machinename" => "SQLSTANDIN", "productlevel" => "RTM", _ => null
        });
        F("tsql_coltype", a =>
        {
            var col = Schema.Current.Column(S(a, 0), S(a, 1));
            if (col == null) return null;
            var t = col.Type;
            int id = t.Name switch
            {
                "int" or "integer" => 56, "bigint" => 127, "smallint" => 52, "tinyint" => 48, "bit" => 104, "float" => 62, "real" => 59, "decimal" => 106, "numeric" => 108,
                "money" => 60, "smallmoney" => 122, "datetime" => 61, "smalldatetime" => 58, "date" => 40, "datetime2" => 42, "time" => 41, "uniqueidentifier" => 36,
                "varchar" => 167, "nvarchar" => 231, "char" => 175, "nchar" => 239, "text" => 35, "ntext" => 99, "varbinary" => 165, "binary" => 173, "image" => 34, "xml" => 241, _ => 231
            };
            bool wide = t.Name is "nvarchar" or "nchar" or "ntext";
            return S(a, 2) switch
            {
                "name" => t.Name == "integer" ? "int" : t.Name,
                "id" => (object)(long)id,
                "len" => t.Kind is Kind.String or Kind.Binary ? (t.Length < 0 ? (t.Name is "text" or "ntext" or "image" ? 16L : -1L) : t.Length * (wide ? 2L : 1L))
                         : t.Kind switch { Kind.Int => t.Size, Kind.Bit => 1L, Kind.Float => t.Size, Kind.Decimal => t.Precision <= 9 ? 5L : t.Precision <= 19 ? 9L : 17L, Kind.Guid => 16L, _ => 8L },
                "chars" => t.Kind is Kind.String or Kind.Binary ? (object)(t.Length < 0 ? (t.Name is "text" or "ntext" or "image" ? 2147483647L : -1L) : (long)t.Length) : null,
                "prec" => (long)(t.Kind switch { Kind.Decimal => t.Precision, Kind.Int => t.Size switch { 1 => 3, 2 => 5, 4 => 10, _ => 19 }, Kind.Float => t.Size == 4 ? 24 : 53, Kind.DateTime => 23, Kind.Bit => 1, _ => 0 }),
                "scale" => (long)(t.Kind == Kind.Decimal ? t.Scale : t.Kind == Kind.DateTime ? 3 : 0),
                "identity" => col.Identity ? 1L : 0L,
                _ => null
            };
        });
    }

    static string Name(string n)
    {
        var parts = Lexer.Lex(n).Where(x => x.IsIdent).ToList();
        return parts.Count > 0 ? parts[^1].S : n;
    }

    static string Unit(string p) => (p ?? "").ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week", "dw" or "w" or "weekday" => "weekday",
        "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute", "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond",
        var x => x
    };

    /// <summary>
    /// Weekday and week always take Sunday as the first day, whatever SET DATEFIRST says, while SQL
    /// Server honors that setting.
    /// </summary>
    static object Part(string p, DateTime d) => (long)(Unit(p) switch
    {
        "year" => d.Year, "quarter" => (d.Month + 2) / 3, "month" => d.Month, "dayofyear" => d.DayOfYear, "day" => d.Day,
        "week" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday), "weekday" => (int)d.DayOfWeek + 1,
        "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, "millisecond" => d.Millisecond,
        _ => throw new InvalidOperationException($"'{p}' is not a recognized datepart option.")
    });

    static DateTime Add(string p, double n, DateTime d) => Unit(p) switch
    {
        "year" => d.AddYears((int)n), "quarter" => d.AddMonths(3 * (int)n), "month" => d.AddMonths((int)n), "dayofyear" or "day" or "weekday" => d.AddDays((int)n),
        "week" => d.AddDays(7 * (int)n), "hour" => d.AddHours((int)n), "minute" => d.AddMinutes((int)n), "second" => d.AddSeconds((int)n), "millisecond" => d.AddMilliseconds((long)n),
        _ => throw new InvalidOperationException($"'{p}' is not a recognized dateadd option.")
    };

    static object Diff(string p, DateTime a, DateTime b) => Unit(p) switch
    {
        "year" => (long)(b.Year - a.Year),
        "quarter" => (long)((b.Year - a.Year) * 4 + (b.Month + 2) / 3 - (a.Month + 2) / 3),
        "month" => (long)((b.Year - a.Year) * 12 + b.Month - a.Month),
        "day" or "dayofyear" or "weekday" => (long)(b.Date - a.Date).TotalDays,
        "week" => (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7),
        "hour" => (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
        "minute" => (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
        "second" => (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
        "millisecond" => (long)(Trunc(b, TimeSpan.TicksPerMillisecond) - Trunc(a, TimeSpan.TicksPerMillisecond)) / TimeSpan.TicksPerMillisecond,
        _ => throw new InvalidOperationException($"'{p}' is not a recognized datediff option.")
    };

    static long Trunc(DateTime d, long unit) => d.Ticks - d.Ticks % unit;
}
