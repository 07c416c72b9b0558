// Stand-in for SQL Server (no SQL Server can be had on this machine): listens on 127.0.0.1:PORT for
// TDS clients (System.Data.SqlClient), keeps the data in one SQLite file, and creates that file from
// the T-SQL scripts of the schema folder (loaded in name order, batches split on GO) when it is missing.
//   dotnet run --project stubs/SqlServer -- --port P --data FILE --schema db
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

static class Program
{
    static string dataFile;
    static int nextSpid = 51;

    static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int port = 1433; string schema = "db";
        for (int i = 0; i + 1 < args.Length; i += 2)
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--data": dataFile = Path.GetFullPath(args[i + 1]); break;
                case "--schema": schema = args[i + 1]; break;
            }
        if (dataFile == null) { Console.Error.WriteLine("usage: --port P --data FILE --schema DIR"); return 2; }
        if (!File.Exists(dataFile)) Create(schema);
        using (var s = new Session(dataFile, 0)) Schema.Reload(s.Conn);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"ready on 127.0.0.1:{port}");
        Console.Out.Flush();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Create(string dir)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(dataFile));
        string tmp = dataFile + ".loading";
        foreach (var f in new[] { tmp, tmp + "-wal", tmp + "-shm" }) File.Delete(f);
        int errors = 0;
        using (var s = new Session(tmp, 0))
        {
            Schema.Reload(s.Conn);
            var files = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.sql").OrderBy(x => Path.GetFileName(x), StringComparer.Ordinal) : Enumerable.Empty<string>();
            foreach (var file in files)
                foreach (var batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (string.IsNullOrWhiteSpace(batch)) continue;
                    s.Out = new TdsOut();
                    if (!s.Script(batch, out var error)) { errors++; Console.Error.WriteLine($"{Path.GetFileName(file)}: {error}\n  in batch: {batch.Trim().Split('\n')[0]}"); }
                }
            s.Run("PRAGMA wal_checkpoint(TRUNCATE)");
        }
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        File.Move(tmp, dataFile, true);
        foreach (var f in new[] { tmp + "-wal", tmp + "-shm" }) File.Delete(f);
        if (errors > 0) Console.Error.WriteLine($"schema: {errors} batch(es) failed");
    }

    static void Serve(TcpClient client)
    {
        Session s = null;
        var queue = new System.Collections.Concurrent.BlockingCollection<(byte Type, byte Status, byte[] Data)>();
        try
        {
            using var _ = client;
            client.NoDelay = true;
            var ts = new TdsStream(client.GetStream());
            int spid = Interlocked.Increment(ref nextSpid);
            // The reader runs apart so that an ATTENTION stops the request that is running.
            new Thread(() =>
            {
                try { while (ts.Read() is { } m) { if (m.Type == 0x06) s?.Cancel(); queue.Add(m); } }
                catch (Exception) { }
                queue.CompleteAdding();
            }) { IsBackground = true }.Start();
            foreach (var (type, status, data) in queue.GetConsumingEnumerable())
            {
                var o = s?.Out ?? new TdsOut();
                if (s != null && (status & 0x18) != 0 && type is 0x01 or 0x03 or 0x0E)
                {
                    s.Reset();
                    o.Env(18, Array.Empty<byte>(), Array.Empty<byte>());
                }
                switch (type)
                {
                    case 0x12: ts.Send(4, Prelogin(spid)); continue;
                    case 0x10:
                        {
                            var r = new TdsIn(data);
                            int size = BitConverter.ToInt32(data, 8);
                            r.P = BitConverter.ToUInt16(data, 68);
                            string db = r.Ucs2(BitConverter.ToUInt16(data, 70));
                            // The LOGIN7 user name and password are never read, so any login
                            // succeeds, and the database name is taken without checking that it
                            // exists; SQL Server rejects both.
                            s = new Session(dataFile, spid);
                            if (db != "") s.Database = db;
                            o = s.Out;
                            o.Env(1, s.Database, "master");
                            o.Env(7, TdsOut.Collation, Array.Empty<byte>());
                            o.Env(2, "us_english", "");
                            o.LoginAck();
                            ts.PacketSize = Math.Clamp(size, 512, 32767);
                            o.Env(4, ts.PacketSize.ToString(), "4096");
                            o.Done(0xFD, 0, 0, 0);
                            break;
                        }
                    case 0x01:
                        {
                            var r = new TdsIn(data); r.SkipAllHeaders();
                            s.Batch(r.Ucs2((data.Length - r.P) / 2));
                            break;
                        }
                    case 0x03: s.Rpc(new TdsIn(data)); break;
                    case 0x0E: s.TransactionRequest(new TdsIn(data)); break;
                    case 0x06: s?.Uncancel(); o = new TdsOut(); o.Done(0xFD, TdsOut.Attn, 0, 0); break;
                    default: continue;
                }
                ts.Send(4, o.Finish());
                if (s != null) s.Out = new TdsOut();
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { s?.Dispose(); }
    }

    static byte[] Prelogin(int spid)
    {
        var b = new List<byte>();
        void Opt(byte token, int off, int len) { b.Add(token); b.Add((byte)(off >> 8)); b.Add((byte)off); b.Add((byte)(len >> 8)); b.Add((byte)len); }
        Opt(0, 26, 6); Opt(1, 32, 1); Opt(2, 33, 1); Opt(3, 34, 4); Opt(4, 38, 1); b.Add(0xFF);
        b.AddRange(new byte[] { 10, 0, 0x06, 0x40, 0, 0 });   // version 10.0.1600
        // Every client is told that encryption is not available, so a client that requires
        // encryption cannot connect, while SQL Server can offer it.
        b.Add(2);                                             // ENCRYPT_NOT_SUP
        b.Add(0);
        b.AddRange(BitConverter.GetBytes(spid));
        b.Add(0);
        return b.ToArray();
    }
}
