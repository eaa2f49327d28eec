// Stand-in for Microsoft SQL Server (part of stubs/SqlServer): the TDS 7.4 side. Answers
// PRELOGIN (no encryption), LOGIN7 (any login), SQL batches, RPC (sp_executesql and named
// procedures), transaction-manager requests and attention, on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class Server : IDisposable
    {
        public readonly Engine Engine;
        TcpListener listener;
        Thread acceptThread;
        readonly List<Session> sessions = new List<Session>();
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public Server(string dataDir, int port)
        {
            Engine = new Engine(dataDir);
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            acceptThread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        var s = new Session(this, client, Engine);
                        lock (sessions) sessions.Add(s);
                        new Thread(s.Run) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            acceptThread.Start();
        }

        internal void Ended(Session s) { lock (sessions) sessions.Remove(s); }

        public void Dispose()
        {
            try { listener.Stop(); } catch (Exception) { }
            lock (sessions) foreach (var s in sessions.ToArray()) s.Close();
            Engine.Dispose();
        }
    }

    /// <summary>One client connection.</summary>
    public class Session
    {
        readonly Server server;
        readonly TcpClient client;
        readonly NetworkStream stream;
        public string Catalog = "master";
        public readonly List<string> Savepoints = new List<string>();
        static int savepointCounter;
        public readonly Engine Engine;
        internal TdsWriter Out;

        public Session(Server server, TcpClient client, Engine engine)
        {
            this.server = server; this.client = client; Engine = engine;
            if (client == null) return;
            stream = client.GetStream();
            Out = new TdsWriter(stream);
        }

        public void Close() { try { client.Close(); } catch (Exception) { } }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type; byte status;
                    var msg = ReadMessage(out type, out status);
                    if (msg == null) break;
                    Handle(type, msg);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("session: " + e); }
            finally
            {
                lock (Engine.Lock) while (Savepoints.Count > 0) RollbackTransaction();
                Close();
                server.Ended(this);
            }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            var body = new MemoryStream();
            type = 0; status = 0;
            var header = new byte[8];
            while (true)
            {
                if (!ReadFull(header, 8)) return null;
                type = header[0]; status = header[1];
                int len = (header[2] << 8) | header[3];
                var data = new byte[len - 8];
                if (!ReadFull(data, data.Length)) return null;
                body.Write(data, 0, data.Length);
                if ((status & 1) != 0) return body.ToArray();
            }
        }

        bool ReadFull(byte[] b, int n)
        {
            int off = 0;
            while (off < n)
            {
                int r = stream.Read(b, off, n - off);
                if (r <= 0) return false;
                off += r;
            }
            return true;
        }

        void Handle(byte type, byte[] msg)
        {
            switch (type)
            {
                case 0x12: PreLogin(); return;
                case 0x10: Login(msg); return;
                // Any uncaught error ends the whole batch or RPC here. SQL Server stops only the
                // failing statement for many errors, such as a key violation, and runs the rest of
                // the batch.
                case 0x06: Out.Done(0xFD, 0x20, 0); Out.Flush(); return;
            }
            Engine.Enter();
            try
            {
                try
                {
                    var r = new TdsReader(msg);
                    if (type == 0x01 || type == 0x03 || type == 0x0E) r.SkipAllHeaders();
                    if (type == 0x01) Interpreter.RunBatch(this, r.Chars((msg.Length - r.Pos) / 2));
                    else if (type == 0x03) Rpc(r);
                    else if (type == 0x0E) TransactionRequest(r);
                    else throw new TSqlError(4002, "The incoming tabular data stream (TDS) protocol stream is incorrect.");
                }
                catch (Exception e)
                {
                    Out.Error(e, Catalog);
                    Out.Done(type == 0x03 ? (byte)0xFE : (byte)0xFD, 0x02, 0);
                }
            }
            finally { Engine.Exit(); }
            Out.Flush();
        }

        void PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS.
            var opts = new List<byte[]> { new byte[] { 10, 50, 0x06, 0x40, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
            var ms = new MemoryStream();
            int off = opts.Count * 5 + 1;
            for (int i = 0; i < opts.Count; i++)
            {
                ms.WriteByte((byte)i); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
                ms.WriteByte(0); ms.WriteByte((byte)opts[i].Length);
                off += opts[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (var o in opts) ms.Write(o, 0, o.Length);
            Out.Raw(ms.ToArray());
            Out.Flush();
        }

        void Login(byte[] msg)
        {
            int dbOff = BitConverter.ToUInt16(msg, 68), dbLen = BitConverter.ToUInt16(msg, 70);
            if (dbLen > 0) Catalog = Encoding.Unicode.GetString(msg, dbOff, dbLen * 2);
            Engine.Enter();
            try { Engine.Db(Catalog); }
            finally { Engine.Exit(); }
            Out.EnvChange(1, Catalog, "master");
            Out.EnvChangeBytes(7, TdsWriter.Collation, new byte[0]);
            // Packet size is always 4096, whatever the client asked for in LOGIN7, and Flush
            // splits at the same size. SQL Server agrees to the size the client requests.
            Out.EnvChange(4, "4096", "4096");
            Out.LoginAck();
            Out.Done(0xFD, 0, 0);
            Out.Flush();
        }

        /// <summary>
        /// While any transaction is open, the session holds Engine.Lock, so every other session
        /// waits until it ends. SQL Server instead locks only the rows and pages it touches and
        /// lets other sessions run.
        /// </summary>
        public void BeginTransaction()
        {
            var name = "tds" + Interlocked.Increment(ref savepointCounter);
            Engine.Db(Catalog).Execute("SAVEPOINT " + name);
            Monitor.Enter(Engine.Lock); // the transaction keeps the engine until it ends
            Savepoints.Add(name);
        }

        public void CommitTransaction()
        {
            if (Savepoints.Count == 0) throw new TSqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            var name = Savepoints[Savepoints.Count - 1];
            Savepoints.RemoveAt(Savepoints.Count - 1);
            try { Engine.Db(Catalog).Execute("RELEASE " + name); }
            finally { Monitor.Exit(Engine.Lock); }
        }

        public void RollbackTransaction()
        {
            if (Savepoints.Count == 0) throw new TSqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            // ROLLBACK undoes every open level, as in SQL Server.
            var name = Savepoints[0];
            int levels = Savepoints.Count;
            Savepoints.Clear();
            try
            {
                var db = Engine.Db(Catalog);
                db.Execute("ROLLBACK TO " + name);
                db.Execute("RELEASE " + name);
            }
            finally { for (int i = 0; i < levels; i++) Monitor.Exit(Engine.Lock); }
        }

        void TransactionRequest(TdsReader r)
        {
            int req = r.UShort();
            // The descriptor is just the nesting level plus one. SQL Server hands out its own
            // opaque value for each transaction.
            var descriptor = BitConverter.GetBytes((long)Savepoints.Count + 1);
            switch (req)
            {
                case 5: // begin
                    BeginTransaction();
                    Out.EnvChangeBytes(8, descriptor, new byte[0]);
                    break;
                case 7: // commit
                    CommitTransaction();
                    Out.EnvChangeBytes(9, new byte[0], descriptor);
                    break;
                case 8: // rollback
                    RollbackTransaction();
                    Out.EnvChangeBytes(10, new byte[0], descriptor);
                    break;
                default: break; // isolation and the rest: nothing to do
            }
            Out.Done(0xFD, 0, 0);
        }

        void Rpc(TdsReader r)
        {
            int nameLen = r.UShort();
            string proc;
            if (nameLen == 0xFFFF)
            {
                int id = r.UShort();
                // Only the numbered id of sp_executesql is accepted. SQL Server also takes the
                // other numbered procedures, such as sp_prepare and sp_execute.
                if (id != 10) throw new TSqlError(2812, "Could not find stored procedure id " + id + ".");
                proc = "sp_executesql";
            }
            else proc = r.Chars(nameLen);
            r.UShort(); // option flags
            var args = new List<RpcParam>();
            // Reading stops at a batch separator, so when several RPCs arrive in one message, only
            // the first runs. SQL Server runs each of them.
            while (r.Pos < r.Length && r.Peek != 0xFF && r.Peek != 0x80)
                args.Add(r.Param());
            Interpreter.RunRpc(this, proc, args);
        }
    }

    public class RpcParam
    {
        public string Name;
        public bool Output;
        public SqlType Type;
        public object Value;
    }

    class TdsReader
    {
        readonly byte[] b;
        public int Pos;
        public TdsReader(byte[] b) { this.b = b; }
        public int Length { get { return b.Length; } }
        public byte Peek { get { return b[Pos]; } }
        public byte Byte() { return b[Pos++]; }
        public int UShort() { int v = BitConverter.ToUInt16(b, Pos); Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(b, Pos, r, 0, n); Pos += n; return r; }
        public string Chars(int n) { var s = Encoding.Unicode.GetString(b, Pos, n * 2); Pos += n * 2; return s; }
        public void SkipAllHeaders() { if (b.Length >= 4) { int n = BitConverter.ToInt32(b, 0); if (n >= 4 && n <= b.Length) Pos = n; } }

        byte[] Plp()
        {
            ulong total = (ulong)Long();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = Int();
                if (n == 0) break;
                ms.Write(b, Pos, n); Pos += n;
            }
            return ms.ToArray();
        }

        public RpcParam Param()
        {
            var p = new RpcParam();
            int nl = Byte();
            p.Name = Chars(nl);
            p.Output = (Byte() & 1) != 0;
            byte t = Byte();
            byte[] raw = null; bool isNull = false;
            Encoding enc = TdsWriter.VarcharEncoding;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        int max = Byte();
                        int n = Byte();
                        raw = Bytes(n); isNull = n == 0;
                        p.Type = SqlType.Of(t == 0x26 ? (max == 1 ? "tinyint" : max == 2 ? "smallint" : max == 8 ? "bigint" : "int")
                            : t == 0x68 ? "bit" : t == 0x6D ? (max == 4 ? "real" : "float") : t == 0x6E ? "money" : t == 0x6F ? "datetime" : "uniqueidentifier");
                        if (isNull) break;
                        if (t == 0x26) p.Value = n == 1 ? raw[0] : n == 2 ? BitConverter.ToInt16(raw, 0) : n == 4 ? BitConverter.ToInt32(raw, 0) : BitConverter.ToInt64(raw, 0);
                        else if (t == 0x68) p.Value = (long)raw[0];
                        else if (t == 0x6D) p.Value = n == 4 ? BitConverter.ToSingle(raw, 0) : BitConverter.ToDouble(raw, 0);
                        else if (t == 0x6E) p.Value = (n == 4 ? BitConverter.ToInt32(raw, 0) : ((long)BitConverter.ToInt32(raw, 0) << 32 | BitConverter.ToUInt32(raw, 4))) / 10000.0;
                        else if (t == 0x6F)
                            p.Value = Values.Date(n == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(raw, 0)).AddMinutes(BitConverter.ToUInt16(raw, 2))
                                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(raw, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(raw, 4) * 10 / 3.0)));
                        else p.Value = new Guid(raw).ToString().ToUpperInvariant();
                        break;
                    }
                case 0x6A: case 0x6C:
                    {
                        Byte(); int prec = Byte(), scale = Byte();
                        p.Type = SqlType.Of("decimal(" + prec + "," + scale + ")");
                        int n = Byte();
                        if (n == 0) break;
                        bool pos = Byte() == 1;
                        var mag = Bytes(n - 1);
                        var m = new byte[16]; Array.Copy(mag, m, Math.Min(16, mag.Length));
                        var d = new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !pos, (byte)scale);
                        // The decimal is passed on as a double, so digits beyond double precision
                        // are lost. SQL Server keeps the exact decimal value.
                        p.Value = (double)d;
                        break;
                    }
                case 0x28: case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = t == 0x28 ? 0 : Byte();
                        // date, time, datetime2 and datetimeoffset all become datetime here, and
                        // the offset bytes of a datetimeoffset are never read. SQL Server keeps
                        // each type distinct.
                        p.Type = SqlType.Of("datetime");
                        int n = Byte();
                        if (n == 0) break;
                        raw = Bytes(n);
                        int timeLen = t == 0x28 ? 0 : (scale <= 2 ? 3 : scale <= 4 ? 4 : 5);
                        long ticks = 0;
                        for (int i = timeLen - 1; i >= 0; i--) ticks = ticks * 256 + raw[i];
                        for (int i = scale; i < 7; i++) ticks *= 10;
                        var dt = new DateTime(1, 1, 1);
                        if (t != 0x29) dt = dt.AddDays(raw[timeLen] | raw[timeLen + 1] << 8 | raw[timeLen + 2] << 16);
                        p.Value = Values.Date(dt.AddTicks(ticks));
                        break;
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                    {
                        int max = UShort();
                        bool text = t != 0xA5 && t != 0xAD, unicode = t == 0xE7 || t == 0xEF;
                        if (text) { var coll = Bytes(5); enc = TdsWriter.EncodingOf(coll); }
                        if (max == 0xFFFF) { raw = Plp(); isNull = raw == null; }
                        else { int n = UShort(); isNull = n == 0xFFFF; if (!isNull) raw = Bytes(n); }
                        string name = t == 0xA7 ? "varchar" : t == 0xAF ? "char" : t == 0xE7 ? "nvarchar" : t == 0xEF ? "nchar" : t == 0xA5 ? "varbinary" : "binary";
                        p.Type = SqlType.Of(name + "(" + (max == 0xFFFF ? "max" : (unicode ? max / 2 : max).ToString()) + ")");
                        if (!isNull) p.Value = text ? (object)(unicode ? Encoding.Unicode.GetString(raw) : enc.GetString(raw)) : raw;
                        break;
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        Int();
                        if (t != 0x22) enc = TdsWriter.EncodingOf(Bytes(5));
                        int n = Int();
                        p.Type = SqlType.Of(t == 0x23 ? "text" : t == 0x63 ? "ntext" : "image");
                        if (n == -1) break;
                        raw = Bytes(n);
                        p.Value = t == 0x22 ? (object)raw : t == 0x63 ? Encoding.Unicode.GetString(raw) : enc.GetString(raw);
                        break;
                    }
                case 0x30: p.Type = SqlType.Of("tinyint"); p.Value = (long)Byte(); break;
                case 0x32: p.Type = SqlType.Of("bit"); p.Value = (long)Byte(); break;
                case 0x34: p.Type = SqlType.Of("smallint"); p.Value = (long)(short)UShort(); break;
                case 0x38: p.Type = SqlType.Of("int"); p.Value = (long)Int(); break;
                case 0x7F: p.Type = SqlType.Of("bigint"); p.Value = Long(); break;
                case 0x3E: p.Type = SqlType.Of("float"); p.Value = BitConverter.ToDouble(Bytes(8), 0); break;
                case 0x1F: p.Type = SqlType.Of("int"); break;
                default: throw new TSqlError(8016, "Unsupported parameter type 0x" + t.ToString("X2") + " for " + p.Name + ".");
            }
            if (p.Value is int || p.Value is short || p.Value is byte) p.Value = Convert.ToInt64(p.Value);
            if (p.Value is float) p.Value = (double)(float)p.Value;
            return p;
        }
    }

    /// <summary>Builds TDS tokens and sends them as packets of type 4 (tabular result).</summary>
    class TdsWriter
    {
        // Chinese_PRC_CI_AS: LCID 0x0804, ignore case. Its code page (936) decodes varchar values.
        public static readonly byte[] Collation = { 0x04, 0x08, 0x10, 0x00, 0x00 };
        public static Encoding VarcharEncoding = EncodingOf(Collation);
        readonly Stream stream;
        MemoryStream buf = new MemoryStream();
        public TdsWriter(Stream s) { stream = s; }

        public static Encoding EncodingOf(byte[] coll)
        {
            int lcid = coll[0] | coll[1] << 8 | (coll[2] & 0x0F) << 16;
            try { return Encoding.GetEncoding(new System.Globalization.CultureInfo(lcid).TextInfo.ANSICodePage); }
            catch (Exception) { return Encoding.GetEncoding(1252); }
        }

        public void Raw(byte[] b) { buf.Write(b, 0, b.Length); }
        void B(int v) { buf.WriteByte((byte)v); }
        void U16(int v) { B(v); B(v >> 8); }
        void I32(int v) { Raw(BitConverter.GetBytes(v)); }
        void I64(long v) { Raw(BitConverter.GetBytes(v)); }
        void BVarChar(string s) { B(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        void UsVarChar(string s) { U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

        public void Flush()
        {
            var data = buf.ToArray();
            buf = new MemoryStream();
            const int max = 4096 - 8;
            int off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var pkt = new byte[n + 8];
                pkt[0] = 4; pkt[1] = (byte)(last ? 1 : 0);
                pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
                pkt[6] = id++;
                Array.Copy(data, off, pkt, 8, n);
                stream.Write(pkt, 0, pkt.Length);
                off += n;
            } while (off < data.Length);
            stream.Flush();
        }

        public void EnvChange(int type, string nv, string old)
        {
            var tmp = buf; buf = new MemoryStream();
            B(type); BVarChar(nv); BVarChar(old);
            var body = buf.ToArray(); buf = tmp;
            B(0xE3); U16(body.Length); Raw(body);
        }

        public void EnvChangeBytes(int type, byte[] nv, byte[] old)
        {
            B(0xE3); U16(3 + nv.Length + old.Length); B(type);
            B(nv.Length); Raw(nv); B(old.Length); Raw(old);
        }

        public void LoginAck()
        {
            var name = "Microsoft SQL Server";
            B(0xAD); U16(1 + 4 + 1 + name.Length * 2 + 4);
            // TDS 7.4 is always acknowledged. SQL Server answers with the lower of its own version
            // and the one the client sent.
            B(1); Raw(new byte[] { 0x74, 0, 0, 0x04 }); BVarChar(name);
            Raw(new byte[] { 10, 50, 0x06, 0x40 });
        }

        public void Done(byte token, int status, long count, int command = 0xC1)
        {
            B(token); U16(status); U16(command); I64(count);
        }

        public void Error(Exception e, string server)
        {
            var te = e as TSqlError;
            int number = te != null ? te.Number : 50000;
            string msg = e.Message;
            if (e is SqliteException)
            {
                if (msg.Contains("UNIQUE constraint failed")) { number = 2627; msg = "Violation of PRIMARY KEY or UNIQUE constraint. " + msg; }
                else if (msg.Contains("NOT NULL constraint failed")) { number = 515; msg = "Cannot insert the value NULL into a column. " + msg; }
                else if (msg.Contains("no such column")) { number = 207; msg = "Invalid column name: " + msg; }
                else if (msg.Contains("no such table")) { number = 208; msg = "Invalid object name: " + msg; }
                else number = 102;
            }
            else if (te == null) msg = e.GetType().Name + ": " + e.Message;
            var tmp = buf; buf = new MemoryStream();
            I32(number); B(1); B(te != null ? te.Class : 16); UsVarChar(msg); BVarChar("127.0.0.1"); BVarChar(""); I32(1);
            var body = buf.ToArray(); buf = tmp;
            B(0xAA); U16(body.Length); Raw(body);
        }

        public void ReturnStatus(int v) { B(0x79); I32(v); }

        public void ReturnValue(int ordinal, string name, SqlType t, object v)
        {
            B(0xAC); U16(ordinal); BVarChar(name); B(1); I32(0); U16(0);
            TypeInfo(t); Value(t, v);
        }

        public void ColMetadata(IList<string> names, IList<SqlType> types)
        {
            B(0x81); U16(names.Count);
            for (int i = 0; i < names.Count; i++)
            {
                // Every column is described as nullable, with no other flags. SQL Server sends
                // each column's real nullability, identity and updatability.
                I32(0); U16(1); TypeInfo(types[i]); BVarChar(names[i] ?? "");
            }
        }

        public void Row(IList<SqlType> types, object[] row)
        {
            B(0xD1);
            for (int i = 0; i < types.Count; i++) Value(types[i], row[i]);
        }

        /// <summary>
        /// A binary length above 4000 is sent as a max (PLP) type. SQL Server keeps varbinary up to
        /// 8000 bytes as a sized type.
        /// </summary>
        static bool Max(SqlType t) { return t.Length < 0 || t.Length > 4000 || t.Name == "text" || t.Name == "ntext" || t.Name == "xml" || t.Name == "image"; }

        void TypeInfo(SqlType t)
        {
            switch (t.Name)
            {
                case "bit": B(0x68); B(1); return;
                case "tinyint": B(0x26); B(1); return;
                case "smallint": B(0x26); B(2); return;
                case "int": B(0x26); B(4); return;
                case "bigint": B(0x26); B(8); return;
                case "money": case "smallmoney": B(0x6E); B(8); return;
                case "float": B(0x6D); B(8); return;
                case "real": B(0x6D); B(4); return;
                case "uniqueidentifier": B(0x24); B(16); return;
                case "decimal": case "numeric": B(0x6A); B(17); B(Math.Max(1, Math.Min(38, t.Precision))); B(t.Scale); return;
            }
            // Every date and time type goes out as an 8-byte datetime, losing its own range and
            // precision. SQL Server sends date, time, datetime2 and datetimeoffset in their own
            // formats.
            if (t.IsDate) { B(0x6F); B(8); return; }
            if (t.IsBinary) { B(0xA5); U16(Max(t) ? 0xFFFF : Math.Max(1, t.Length)); return; }
            // Every remaining type, varchar and char included, is sent as nvarchar with the fixed
            // collation. SQL Server sends varchar and char as such, each with its own collation.
            B(0xE7); U16(Max(t) ? 0xFFFF : Math.Max(1, t.Length) * 2); Raw(Collation);
        }

        void Value(SqlType t, object v)
        {
            bool nul = v == null;
            switch (t.Name)
            {
                case "bit": if (nul) B(0); else { B(1); B(Values.ToDouble(v) != 0 ? 1 : 0); } return;
                case "tinyint": if (nul) B(0); else { B(1); B((int)Values.ToLong(v)); } return;
                case "smallint": if (nul) B(0); else { B(2); U16((int)Values.ToLong(v)); } return;
                case "int": if (nul) B(0); else { B(4); I32((int)Values.ToLong(v)); } return;
                case "bigint": if (nul) B(0); else { B(8); I64(Values.ToLong(v)); } return;
                case "money": case "smallmoney":
                    if (nul) { B(0); return; }
                    long m = (long)Math.Round((decimal)Values.ToDouble(v) * 10000m);
                    B(8); I32((int)(m >> 32)); I32((int)(m & 0xFFFFFFFF)); return;
                case "float": if (nul) B(0); else { B(8); Raw(BitConverter.GetBytes(Values.ToDouble(v))); } return;
                case "real": if (nul) B(0); else { B(4); Raw(BitConverter.GetBytes((float)Values.ToDouble(v))); } return;
                case "uniqueidentifier":
                    if (nul) { B(0); return; }
                    B(16); Raw(v is byte[] ? (byte[])v : Guid.Parse(v.ToString()).ToByteArray()); return;
                case "decimal": case "numeric":
                    {
                        if (nul) { B(0); return; }
                        decimal d = Math.Round(v is string ? decimal.Parse((string)v, System.Globalization.CultureInfo.InvariantCulture) : (decimal)Values.ToDouble(v), t.Scale, MidpointRounding.AwayFromZero);
                        decimal scaled = Math.Abs(d);
                        for (int i = 0; i < t.Scale; i++) scaled *= 10;
                        var bits = decimal.GetBits(decimal.Truncate(scaled));
                        B(17); B(d < 0 ? 0 : 1); I32(bits[0]); I32(bits[1]); I32(bits[2]); I32(0);
                        return;
                    }
            }
            if (t.IsDate)
            {
                if (nul) { B(0); return; }
                var dt = Values.ToDate(v);
                var basis = new DateTime(1900, 1, 1);
                int days = (int)Math.Floor((dt - basis).TotalDays);
                var rest = dt - basis.AddDays(days);
                B(8); I32(days); I32((int)Math.Round(rest.TotalMilliseconds * 3 / 10.0));
                return;
            }
            byte[] data = nul ? null : t.IsBinary ? (v is byte[] ? (byte[])v : Encoding.UTF8.GetBytes(Values.ToText(v))) : Encoding.Unicode.GetBytes(Values.ToText(v));
            if (Max(t))
            {
                if (nul) { I64(-1); return; }
                I64(data.Length);
                if (data.Length > 0) { I32(data.Length); Raw(data); }
                I32(0);
                return;
            }
            if (nul) { U16(0xFFFF); return; }
            U16(data.Length); Raw(data);
        }
    }
}
