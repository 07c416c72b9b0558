// Stand-in for SQL Server (no SQL Server can be had on this machine): SQL Server types, how their
// values are kept in SQLite (datetime as 'yyyy-MM-dd HH:mm:ss.fff' text, Guid as upper-case text,
// bit as 0/1, decimal as a number) and how they are converted.
using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>
/// Parses T-SQL type declarations into a kind with size, precision, scale and length, then converts
/// values between the SQLite stored form (long, double, string, byte[] or null), text, and CLR
/// values for the wire.
/// </summary>
enum Kind { Int, Bit, Float, Decimal, DateTime, Guid, String, Binary }

sealed class SqlType
{
    public Kind Kind;
    public int Size = 4;          // bytes for Int (1,2,4,8) and Float (4,8)
    public byte Precision = 18, Scale;
    public int Length = -1;       // declared length of char/binary types, -1 = max
    public string Name = "int";   // the T-SQL name, lower case, without arguments

    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public static readonly SqlType Int = Parse("int"), BigInt = Parse("bigint"), NVarChar = Parse("nvarchar(max)"),
        Float = Parse("float"), DateTimeT = Parse("datetime"), Bit = Parse("bit"), VarBinary = Parse("varbinary(max)");

    public bool IsText => Kind == Kind.String;

    public static SqlType Parse(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        var m = Regex.Match(decl.Trim().ToLowerInvariant().Replace("[", "").Replace("]", ""),
            @"^([a-z_0-9 ]+?)\s*(?:\(\s*(max|\d+)\s*(?:,\s*(\d+)\s*)?\))?(\s.*)?$");
        if (!m.Success) return null;
        var t = new SqlType { Name = m.Groups[1].Value.Trim() };
        string a1 = m.Groups[2].Value, a2 = m.Groups[3].Value;
        int n1 = a1 == "" || a1 == "max" || a1.Length > 9 ? -1 : int.Parse(a1);
        // A char or binary length above 8000 becomes max here, whereas SQL Server rejects that
        // declaration with an error.
        if (n1 > 8000 && !t.Name.StartsWith("dec") && t.Name != "numeric" && t.Name != "float") n1 = -1;
        switch (t.Name)
        {
            case "int": case "integer": t.Kind = Kind.Int; t.Size = 4; break;
            case "bigint": t.Kind = Kind.Int; t.Size = 8; break;
            case "smallint": t.Kind = Kind.Int; t.Size = 2; break;
            case "tinyint": t.Kind = Kind.Int; t.Size = 1; break;
            case "bit": t.Kind = Kind.Bit; break;
            case "float": t.Kind = Kind.Float; t.Size = n1 > 0 && n1 <= 24 ? 4 : 8; break;
            case "real": t.Kind = Kind.Float; t.Size = 4; break;
            case "double": case "double precision": t.Kind = Kind.Float; t.Size = 8; break;
            case "decimal": case "numeric": case "dec":
                t.Kind = Kind.Decimal; t.Precision = (byte)(n1 > 0 ? n1 : 18); t.Scale = (byte)(a2 == "" ? 0 : int.Parse(a2)); break;
            case "money": t.Kind = Kind.Decimal; t.Precision = 19; t.Scale = 4; break;
            case "smallmoney": t.Kind = Kind.Decimal; t.Precision = 10; t.Scale = 4; break;
            case "datetime": case "smalldatetime": case "date": case "datetime2": case "time": case "datetimeoffset":
                t.Kind = Kind.DateTime; break;
            case "uniqueidentifier": t.Kind = Kind.Guid; break;
            case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "xml": case "sysname":
                t.Kind = Kind.String; t.Length = n1; break;
            case "binary": case "varbinary": case "image": case "timestamp": case "rowversion":
                t.Kind = Kind.Binary; t.Length = n1; break;
            default: return null;
        }
        return t;
    }

    /// <summary>The declaration used in SQLite and in catalogs, e.g. DECIMAL(18,2), NVARCHAR(50).</summary>
    public override string ToString() => Kind switch
    {
        Kind.Decimal when Name is "decimal" or "numeric" => $"{Name.ToUpperInvariant()}({Precision},{Scale})",
        Kind.String or Kind.Binary when Name.Contains("char") || Name.Contains("binary") => $"{Name.ToUpperInvariant()}({(Length < 0 ? "2147483647" : Length.ToString())})",
        _ => Name.ToUpperInvariant()
    };

    public static SqlType FromClr(object v) => v switch
    {
        long l when l >= int.MinValue && l <= int.MaxValue => Int,
        long => BigInt,
        double => Float,
        byte[] => VarBinary,
        _ => NVarChar,
    };

    // ---- values: "store" form is what SQLite holds (long, double, string, byte[] or null) ----

    public static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

    static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyy/MM/dd", "yyyy/M/d", "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy/M/d H:m:s", "yyyy-MM-dd HH:mm:ss.fffffff" };

    public static bool TryDate(object v, out DateTime d)
    {
        d = default;
        if (v is string s)
        {
            s = s.Trim();
            if (s == "") { d = new DateTime(1900, 1, 1); return true; }   // '' is 1900-01-01 00:00:00 in SQL Server
            return DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out d)
                || DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d)
                || DateTime.TryParse(s, CultureInfo.GetCultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces, out d);
        }
        if (v is long l) { d = new DateTime(1900, 1, 1).AddDays(l); return true; }
        if (v is double x) { d = new DateTime(1900, 1, 1).AddDays(x); return true; }
        return false;
    }

    public static double? Num(object v)
    {
        switch (v)
        {
            case long l: return l;
            case double d: return d;
            case string s when double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var x): return x;
            case string s when s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase): return 1;
            case string s when s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase): return 0;
            default: return null;
        }
    }

    public static string Text(object v) => v switch
    {
        null => null,
        string s => s,
        long l => l.ToString(Inv),
        double d => d == Math.Floor(d) && Math.Abs(d) < 1e15 ? ((long)d).ToString(Inv) : d.ToString("R", Inv),
        byte[] b => System.Text.Encoding.UTF8.GetString(b),
        _ => Convert.ToString(v, Inv)
    };

    /// <summary>Converts a stored value to this type's stored form (CONVERT/CAST, assignment to a variable).
    /// Throws FormatException when it can not be converted.</summary>
    public object Store(object v, int style = -1)
    {
        if (v == null) return null;
        switch (Kind)
        {
            case Kind.Int:
                {
                    if (v is string s && DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.None, out _) && !s.Trim().All(char.IsDigit))
                        throw new FormatException($"Conversion failed when converting the varchar value '{s}' to data type int.");
                    var n = Num(v) ?? throw new FormatException($"Conversion failed when converting the varchar value '{Text(v)}' to data type {Name}.");
                    // A string such as '1.5' truncates to 1 here, while SQL Server fails that
                    // varchar-to-int conversion. The result is also not range-checked against
                    // Size, where SQL Server raises an arithmetic overflow.
                    return (long)Math.Truncate(n);
                }
            case Kind.Bit: return (Num(v) ?? throw new FormatException($"Conversion failed when converting '{Text(v)}' to data type bit.")) != 0 ? 1L : 0L;
            case Kind.Float: return Num(v) ?? throw new FormatException($"Error converting data type varchar to {Name}.");
            case Kind.Decimal:
                {
                    if (v is long) return v;
                    var n = Num(v) ?? throw new FormatException($"Error converting data type varchar to {Name}.");
                    // Precision is never checked, so a value too wide for it is kept, where SQL
                    // Server raises an arithmetic overflow.
                    n = Math.Round(n, Scale, MidpointRounding.AwayFromZero);
                    return n == Math.Floor(n) && Math.Abs(n) < 9e15 ? (object)(long)n : n;
                }
            case Kind.DateTime:
                // A time value keeps its date part here, unlike SQL Server's time type, which
                // holds only the time of day.
                if (TryDate(v, out var d)) return DateText(Name == "date" ? d.Date : d);
                throw new FormatException("Conversion failed when converting date and/or time from character string.");
            case Kind.Guid:
                if (Guid.TryParse(Text(v), out var g)) return g.ToString("D").ToUpperInvariant();
                throw new FormatException("Conversion failed when converting from a character string to uniqueidentifier.");
            case Kind.String:
                {
                    string s = v is string str && style >= 0 && TryDate(v, out var dt) && str.Contains('-') ? DateStyle(dt, style) : Text(v);
                    return Length > 0 && s.Length > Length ? s.Substring(0, Length) : s;
                }
            default: return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(Text(v));
        }
    }

    public static string DateStyle(DateTime d, int style) => style switch
    {
        120 or 20 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv),
        121 or 21 => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
        23 => d.ToString("yyyy-MM-dd", Inv),
        102 => d.ToString("yyyy.MM.dd", Inv),
        111 => d.ToString("yyyy/MM/dd", Inv),
        112 => d.ToString("yyyyMMdd", Inv),
        108 or 8 => d.ToString("HH:mm:ss", Inv),
        101 => d.ToString("MM/dd/yyyy", Inv),
        126 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv),
        _ => d.ToString("MMM d yyyy h:mmtt", Inv),
    };

    /// <summary>Stored value -> CLR value of this type for the wire (null when it can't be read as one).</summary>
    public object Clr(object v)
    {
        if (v == null) return null;
        try
        {
            switch (Kind)
            {
                case Kind.Int:
                    long l = v is long x ? x : (long)Math.Truncate(Num(v) ?? 0);
                    return Size switch { 1 => (object)(byte)l, 2 => (short)l, 4 => (int)l, _ => l };
                case Kind.Bit: return (Num(v) ?? 0) != 0;
                case Kind.Float: return Size == 4 ? (object)(float)(Num(v) ?? 0) : Num(v) ?? 0;
                case Kind.Decimal:
                    if (v is long dl) return (decimal)dl;
                    if (v is string ds && decimal.TryParse(ds, NumberStyles.Float, Inv, out var dd)) return dd;
                    return Math.Round((decimal)(Num(v) ?? 0), Math.Min((int)Scale, 15));
                case Kind.DateTime: return TryDate(v, out var d) ? d : null;
                case Kind.Guid: return Guid.TryParse(Text(v), out var g) ? g : null;
                case Kind.String: return Text(v);
                default: return v is byte[] b ? b : System.Text.Encoding.UTF8.GetBytes(Text(v));
            }
        }
        catch (OverflowException) { return null; }
    }

    /// <summary>CLR value from the wire (RPC parameter) -> stored value.</summary>
    public static object FromWire(object v) => v switch
    {
        null or DBNull => null,
        bool b => b ? 1L : 0L,
        byte or short or int or long => Convert.ToInt64(v),
        float or double => Convert.ToDouble(v),
        decimal m => m == decimal.Truncate(m) && Math.Abs(m) < 9e15m ? (object)(long)m : (double)m,
        DateTime d => DateText(d),
        Guid g => g.ToString("D").ToUpperInvariant(),
        _ => v
    };
}
