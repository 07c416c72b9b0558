// Stand-in for SQL Server (no SQL Server can be had on this machine): the TDS 7.4 wire protocol as
// System.Data.SqlClient speaks it: packets, PRELOGIN, LOGIN7, response tokens and RPC parameters.
using System.Numerics;
using System.Text;

sealed class TdsStream
{
    readonly Stream s;
    public int PacketSize = 4096;
    public TdsStream(Stream stream) { s = stream; }

    /// <summary>Reads one message (all packets up to EOM); null at end of stream.</summary>
    public (byte Type, byte Status, byte[] Data)? Read()
    {
        var data = new MemoryStream();
        var h = new byte[8];
        byte type = 0, status = 0, first = 0;
        do
        {
            if (!Fill(h)) return null;
            type = h[0]; status = h[1];
            if (data.Length == 0) first = status;
            int len = (h[2] << 8) | h[3];
            var body = new byte[len - 8];
            if (!Fill(body)) return null;
            data.Write(body);
        } while ((status & 1) == 0);
        return (type, first, data.ToArray());
    }

    bool Fill(byte[] b)
    {
        for (int o = 0; o < b.Length;)
        {
            int n = s.Read(b, o, b.Length - o);
            if (n <= 0) return false;
            o += n;
        }
        return true;
    }

    public void Send(byte type, byte[] data)
    {
        int max = PacketSize - 8, off = 0;
        byte id = 1;
        var buf = new MemoryStream();
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            buf.Write(new byte[] { type, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            buf.Write(data, off, n);
            off += n;
        } while (off < data.Length);
        s.Write(buf.GetBuffer(), 0, (int)buf.Length);
        s.Flush();
    }
}

/// <summary>A response being built: tokens in a buffer, sent when the request is done.</summary>
sealed class TdsOut
{
    /// <summary>
    /// This one collation goes with every string column and with the login's collation change,
    /// while SQL Server sends each column's own collation.
    /// </summary>
    public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS (LCID 0x0804, code page 936)
    readonly MemoryStream m = new();
    readonly BinaryWriter w;
    int lastDone = -1;
    public TdsOut() { w = new BinaryWriter(m, Encoding.Unicode); }

    public void B(byte b) => w.Write(b);
    public void U16(int v) => w.Write((ushort)v);
    public void I32(int v) => w.Write(v);
    public void I64(long v) => w.Write(v);
    public void Bytes(byte[] b) => w.Write(b);
    public void BVarChar(string s) { s ??= ""; B((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { s ??= ""; U16(s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    public const ushort More = 1, Error = 2, Count = 0x10, Attn = 0x20;
    public void Done(byte token, ushort status, ushort cmd, long count)
    {
        if (token != 0xFF) lastDone = (int)m.Position + 1; else lastDone = -1;
        B(token); U16(status | More); U16(cmd); I64(count);
    }

    public void Message(SqlFail f, bool info = false)
    {
        var body = new TdsOut();
        body.I32(f.Number); body.B(f.State); body.B(info ? (byte)0 : f.Class);
        body.UsVarChar(f.Message); body.BVarChar("SQLSTANDIN"); body.BVarChar(""); body.I32(1);
        var b = body.m.ToArray();
        B(info ? (byte)0xAB : (byte)0xAA); U16(b.Length); Bytes(b);
    }

    public void Env(byte type, byte[] nv, byte[] ov)
    {
        B(0xE3); U16(3 + nv.Length + ov.Length); B(type); B((byte)nv.Length); Bytes(nv); B((byte)ov.Length); Bytes(ov);
    }
    public void Env(byte type, string nv, string ov)
    {
        var n = Encoding.Unicode.GetBytes(nv); var o = Encoding.Unicode.GetBytes(ov);
        B(0xE3); U16(3 + n.Length + o.Length); B(type); B((byte)nv.Length); Bytes(n); B((byte)ov.Length); Bytes(o);
    }

    public void LoginAck()
    {
        var prog = "Microsoft SQL Server";
        B(0xAD); U16(1 + 4 + 1 + prog.Length * 2 + 4);
        B(1); Bytes(new byte[] { 0x74, 0, 0, 4 }); BVarChar(prog); Bytes(new byte[] { 10, 0, 0x06, 0x40 }); // 10.0.1600
    }

    public void ColMeta(IList<(string Name, SqlType Type)> cols)
    {
        B(0x81); U16(cols.Count);
        // Every column goes out with user type 0 and flags 0x09, which mark it nullable even when
        // the column is NOT NULL.
        foreach (var (name, type) in cols) { I32(0); U16(0x09); TypeInfo(type); BVarChar(name); }
    }

    public void BrowseInfo(string table, IList<(string Name, SqlType Type)> cols, List<Col> baseCols)
    {
        B(0xA4); U16(3 + table.Length * 2); B(1); UsVarChar(table);
        B(0xA5); U16(cols.Count * 3);
        for (int i = 0; i < cols.Count; i++)
        {
            var c = baseCols.FirstOrDefault(x => x.Name.Equals(cols[i].Name, StringComparison.OrdinalIgnoreCase));
            B((byte)(i + 1)); B((byte)(c == null ? 0 : 1)); B((byte)(c == null ? 0x04 : c.Pk ? 0x08 : 0)); // expression / key
        }
    }

    public void TypeInfo(SqlType t)
    {
        switch (t.Kind)
        {
            case Kind.Int: B(0x26); B((byte)t.Size); break;
            case Kind.Bit: B(0x68); B(1); break;
            case Kind.Float: B(0x6D); B((byte)t.Size); break;
            case Kind.Decimal: B(0x6A); B(17); B(t.Precision); B(t.Scale); break;
            case Kind.DateTime: B(0x6F); B(8); break;
            case Kind.Guid: B(0x24); B(16); break;
            // Every string column is declared as nvarchar(max) with its value sent in chunks, so
            // varchar columns and declared lengths are not described as SQL Server would describe
            // them.
            case Kind.String: B(0xE7); U16(0xFFFF); Bytes(Collation); break;
            // Every other kind, binary included, is declared varbinary(max).
            default: B(0xA5); U16(0xFFFF); break;
        }
    }

    public void Row(IList<(string Name, SqlType Type)> cols, object[] clr)
    {
        B(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, clr[i]);
    }

    public void Value(SqlType t, object v)
    {
        if (v == null)
        {
            if (t.Kind is Kind.String or Kind.Binary) I64(-1); else B(0);
            return;
        }
        switch (t.Kind)
        {
            case Kind.Int:
                B((byte)t.Size);
                switch (t.Size) { case 1: B((byte)v); break; case 2: w.Write((short)v); break; case 4: I32((int)v); break; default: I64((long)v); break; }
                break;
            case Kind.Bit: B(1); B((bool)v ? (byte)1 : (byte)0); break;
            case Kind.Float: B((byte)t.Size); if (t.Size == 4) w.Write((float)v); else w.Write((double)v); break;
            case Kind.Decimal:
                {
                    var d = Math.Round((decimal)v, Math.Min((int)t.Scale, 28), MidpointRounding.AwayFromZero);
                    int[] bits = decimal.GetBits(Math.Abs(d)); int e = (bits[3] >> 16) & 0xFF;
                    var bi = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                    bi = t.Scale >= e ? bi * BigInteger.Pow(10, t.Scale - e) : bi / BigInteger.Pow(10, e - t.Scale);
                    var bytes = bi.ToByteArray();
                    var buf = new byte[16];
                    Array.Copy(bytes, buf, Math.Min(16, bytes.Length));
                    B(17); B(d >= 0 ? (byte)1 : (byte)0); Bytes(buf);
                    break;
                }
            case Kind.DateTime:
                {
                    var d = (DateTime)v;
                    int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                    long t300 = (long)Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0);
                    if (t300 >= 25920000) { days++; t300 = 0; }
                    B(8); I32(days); I32((int)t300);
                    break;
                }
            case Kind.Guid: B(16); Bytes(((Guid)v).ToByteArray()); break;
            default:
                {
                    var b = v is string s ? Encoding.Unicode.GetBytes(s) : (byte[])v;
                    I64(b.Length);
                    for (int o = 0; o < b.Length; o += 8000) { int n = Math.Min(8000, b.Length - o); I32(n); w.Write(b, o, n); }
                    I32(0);
                    break;
                }
        }
    }

    public void ReturnStatus(int v) { B(0x79); I32(v); }

    public void ReturnValue(int ordinal, string name, SqlType t, object clr)
    {
        B(0xAC); U16(ordinal); BVarChar(name); B(1); I32(0); U16(0x09); TypeInfo(t); Value(t, clr);
    }

    /// <summary>The response: the last DONE loses its MORE bit, or a final DONE is added.</summary>
    public byte[] Finish()
    {
        w.Flush();
        var b = m.ToArray();
        if (lastDone >= 0 && lastDone + 12 == b.Length) { b[lastDone] &= 0xFE; return b; }
        var r = new byte[b.Length + 13];
        b.CopyTo(r, 0); r[b.Length] = 0xFD;
        return r;
    }

    public bool Empty => m.Length == 0;
}

/// <summary>Reads the request payloads: LOGIN7, RPC parameters.</summary>
sealed class TdsIn
{
    readonly byte[] d; public int P;
    public TdsIn(byte[] data, int pos = 0) { d = data; P = pos; }
    public bool End => P >= d.Length;
    public byte Peek => d[P];
    public byte B() => d[P++];
    public ushort U16() { var v = BitConverter.ToUInt16(d, P); P += 2; return v; }
    public int I32() { var v = BitConverter.ToInt32(d, P); P += 4; return v; }
    public long I64() { var v = BitConverter.ToInt64(d, P); P += 8; return v; }
    public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(d, P, r, 0, n); P += n; return r; }
    public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(d, P, chars * 2); P += chars * 2; return s; }
    public void SkipAllHeaders() { if (d.Length >= 4) { int n = BitConverter.ToInt32(d, 0); if (n >= 4 && n <= d.Length) P = n; } }

    /// <summary>TYPE_INFO then the value: returns the SQL type and the CLR value.</summary>
    public (SqlType, object) Param()
    {
        byte id = B();
        switch (id)
        {
            case 0x1F: return (SqlType.Int, null);
            case 0x30: return (SqlType.Parse("tinyint"), (object)B());
            case 0x32: return (SqlType.Bit, B() != 0);
            case 0x34: return (SqlType.Parse("smallint"), (short)U16());
            case 0x38: return (SqlType.Int, I32());
            case 0x7F: return (SqlType.BigInt, I64());
            case 0x3B: { var v = BitConverter.ToSingle(d, P); P += 4; return (SqlType.Parse("real"), (double)v); }
            case 0x3E: { var v = BitConverter.ToDouble(d, P); P += 8; return (SqlType.Float, v); }
            case 0x3D: return (SqlType.DateTimeT, DateTime8());
            case 0x3A: return (SqlType.DateTimeT, DateTime4());
            case 0x3C: return (SqlType.Parse("money"), Money8());
            case 0x7A: return (SqlType.Parse("smallmoney"), (decimal)I32() / 10000m);
            case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                {
                    byte max = B(), len = B();
                    if (len == 0) return (ByteLenType(id, max), null);
                    switch (id)
                    {
                        case 0x24: return (SqlType.Parse("uniqueidentifier"), new Guid(Bytes(16)));
                        case 0x26: return (ByteLenType(id, max), len switch { 1 => B(), 2 => (short)U16(), 4 => I32(), _ => (object)I64() });
                        case 0x68: return (SqlType.Bit, B() != 0);
                        case 0x6D: if (len == 4) { var f = BitConverter.ToSingle(d, P); P += 4; return (SqlType.Parse("real"), (double)f); } else { var f = BitConverter.ToDouble(d, P); P += 8; return (SqlType.Float, f); }
                        case 0x6E: return (SqlType.Parse("money"), len == 4 ? (decimal)I32() / 10000m : Money8());
                        default: return (SqlType.DateTimeT, len == 4 ? DateTime4() : DateTime8());
                    }
                }
            case 0x6A: case 0x6C:
                {
                    B(); byte prec = B(), scale = B(), len = B();
                    var t = SqlType.Parse($"decimal({prec},{scale})");
                    if (len == 0) return (t, null);
                    bool pos = B() == 1;
                    var mag = new BigInteger(Bytes(len - 1).Concat(new byte[] { 0 }).ToArray());
                    var v = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                    return (t, pos ? v : -v);
                }
            case 0x28: { byte len = B(); if (len == 0) return (SqlType.Parse("date"), null); var b = Bytes(3); return (SqlType.Parse("date"), new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16)); }
            case 0x29: case 0x2A: case 0x2B:
                {
                    byte scale = B(), len = B();
                    var t = SqlType.Parse(id == 0x29 ? "time" : "datetime2");
                    if (len == 0) return (t, null);
                    int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    var tb = Bytes(tlen).Concat(new byte[8 - tlen]).ToArray();
                    long ticks = BitConverter.ToInt64(tb, 0) * (long)Math.Pow(10, 7 - scale);
                    var date = new DateTime(1, 1, 1);
                    if (id != 0x29) { var b = Bytes(3); date = date.AddDays(b[0] | b[1] << 8 | b[2] << 16); }
                    // For datetimeoffset the two offset bytes are skipped and the value comes back
                    // typed as datetime2, holding the UTC time the client sent, without the offset
                    // that SQL Server would keep.
                    if (id == 0x2B) P += 2;
                    return (t, date.AddTicks(ticks));
                }
            case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                {
                    int max = U16();
                    byte[] coll = id is 0xA7 or 0xAF or 0xE7 or 0xEF ? Bytes(5) : null;
                    bool binary = id is 0xA5 or 0xAD, unicode = id is 0xE7 or 0xEF;
                    var t = SqlType.Parse((binary ? "varbinary" : unicode ? "nvarchar" : "varchar") + (max == 0xFFFF ? "(max)" : $"({(unicode ? max / 2 : max)})"));
                    byte[] b;
                    if (max == 0xFFFF) b = Plp();
                    else { int len = U16(); b = len == 0xFFFF ? null : Bytes(len); }
                    return (t, b == null ? null : binary ? b : unicode ? Encoding.Unicode.GetString(b) : Ansi(coll).GetString(b));
                }
            case 0x22: case 0x23: case 0x63:
                {
                    I32(); byte[] coll = id != 0x22 ? Bytes(5) : null;
                    int len = I32();
                    var b = len < 0 ? null : Bytes(len);
                    var t = SqlType.Parse(id == 0x22 ? "image" : id == 0x23 ? "text" : "ntext");
                    return (t, b == null ? null : id == 0x22 ? b : id == 0x63 ? Encoding.Unicode.GetString(b) : Ansi(coll).GetString(b));
                }
            case 0xF1: { if (B() != 0) throw new SqlFail(50000, "XML schema collections are not supported."); var b = Plp(); return (SqlType.Parse("xml"), b == null ? null : Encoding.Unicode.GetString(b)); }
            // Other types, table-valued parameters and sql_variant among them, fail with error
            // 50000, though SQL Server accepts them.
            default: throw new SqlFail(50000, $"The SQL Server stand-in does not read parameters of TDS type 0x{id:X2}.");
        }
    }

    static SqlType ByteLenType(byte id, byte max) => id switch
    {
        0x24 => SqlType.Parse("uniqueidentifier"),
        0x26 => max switch { 1 => SqlType.Parse("tinyint"), 2 => SqlType.Parse("smallint"), 8 => SqlType.BigInt, _ => SqlType.Int },
        0x68 => SqlType.Bit,
        0x6D => max == 4 ? SqlType.Parse("real") : SqlType.Float,
        0x6E => SqlType.Parse("money"),
        _ => SqlType.DateTimeT
    };

    byte[] Plp()
    {
        long total = I64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }

    DateTime DateTime8() { int days = I32(); uint t = (uint)I32(); return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(t * 100000.0 / 3)); }
    DateTime DateTime4() { int days = U16(); int mins = U16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
    decimal Money8() { long hi = (uint)I32(), lo = (uint)I32(); return (decimal)((hi << 32) | lo) / 10000m; }

    static Encoding Ansi(byte[] coll)
    {
        int lcid = coll == null ? 0 : (coll[0] | coll[1] << 8 | (coll[2] & 0x0F) << 16);
        // Only Chinese, Japanese and Korean LCIDs get their own code page; every other collation
        // is decoded as 1252, whereas SQL Server uses the code page of that collation (1251 for a
        // Cyrillic one, for instance).
        int cp = (lcid & 0x3FF) == 0x04 ? ((lcid & 0xFFFF) is 0x0404 or 0x0C04 or 0x1404 ? 950 : 936) : (lcid & 0x3FF) == 0x11 ? 932 : (lcid & 0x3FF) == 0x12 ? 949 : 1252;
        return Encoding.GetEncoding(cp);
    }
}
