// Stand-in for Microsoft SQL Server (part of stubs/SqlServer): the SQLite store under it.
// Binds the native libsqlite3 directly; values are null, long, double, string or byte[].
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SqlServerStandIn
{
    public delegate void SqliteFunc(IntPtr ctx, int argc, IntPtr argv);
    public delegate int SqliteCompare(IntPtr arg, int len1, IntPtr s1, int len2, IntPtr s2);

    static class Native
    {
        const string Lib = "libsqlite3.so.0";
        [DllImport(Lib)] public static extern int sqlite3_open_v2(byte[] filename, out IntPtr db, int flags, IntPtr vfs);
        [DllImport(Lib)] public static extern int sqlite3_close_v2(IntPtr db);
        [DllImport(Lib)] public static extern IntPtr sqlite3_errmsg16(IntPtr db);
        [DllImport(Lib)] public static extern int sqlite3_prepare16_v2(IntPtr db, [MarshalAs(UnmanagedType.LPWStr)] string sql, int nBytes, out IntPtr stmt, out IntPtr tail);
        [DllImport(Lib)] public static extern int sqlite3_step(IntPtr stmt);
        [DllImport(Lib)] public static extern int sqlite3_finalize(IntPtr stmt);
        [DllImport(Lib)] public static extern int sqlite3_changes(IntPtr db);
        [DllImport(Lib)] public static extern long sqlite3_last_insert_rowid(IntPtr db);
        [DllImport(Lib)] public static extern int sqlite3_bind_parameter_count(IntPtr stmt);
        [DllImport(Lib)] public static extern IntPtr sqlite3_bind_parameter_name(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_bind_null(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_bind_int64(IntPtr stmt, int i, long v);
        [DllImport(Lib)] public static extern int sqlite3_bind_double(IntPtr stmt, int i, double v);
        [DllImport(Lib)] public static extern int sqlite3_bind_text16(IntPtr stmt, int i, [MarshalAs(UnmanagedType.LPWStr)] string v, int n, IntPtr destructor);
        [DllImport(Lib)] public static extern int sqlite3_bind_blob(IntPtr stmt, int i, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] public static extern int sqlite3_column_count(IntPtr stmt);
        [DllImport(Lib)] public static extern IntPtr sqlite3_column_name16(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern IntPtr sqlite3_column_decltype16(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_column_type(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern long sqlite3_column_int64(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern double sqlite3_column_double(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern IntPtr sqlite3_column_text16(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern IntPtr sqlite3_column_blob(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_column_bytes(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_column_bytes16(IntPtr stmt, int i);
        [DllImport(Lib)] public static extern int sqlite3_create_function_v2(IntPtr db, byte[] name, int nArg, int enc, IntPtr app, SqliteFunc f, IntPtr step, IntPtr final, IntPtr destroy);
        [DllImport(Lib)] public static extern int sqlite3_create_collation16(IntPtr db, [MarshalAs(UnmanagedType.LPWStr)] string name, int enc, IntPtr arg, SqliteCompare cmp);
        [DllImport(Lib)] public static extern int sqlite3_value_type(IntPtr v);
        [DllImport(Lib)] public static extern long sqlite3_value_int64(IntPtr v);
        [DllImport(Lib)] public static extern double sqlite3_value_double(IntPtr v);
        [DllImport(Lib)] public static extern IntPtr sqlite3_value_text16(IntPtr v);
        [DllImport(Lib)] public static extern int sqlite3_value_bytes16(IntPtr v);
        [DllImport(Lib)] public static extern IntPtr sqlite3_value_blob(IntPtr v);
        [DllImport(Lib)] public static extern int sqlite3_value_bytes(IntPtr v);
        [DllImport(Lib)] public static extern void sqlite3_result_null(IntPtr ctx);
        [DllImport(Lib)] public static extern void sqlite3_result_int64(IntPtr ctx, long v);
        [DllImport(Lib)] public static extern void sqlite3_result_double(IntPtr ctx, double v);
        [DllImport(Lib)] public static extern void sqlite3_result_text16(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string v, int n, IntPtr destructor);
        [DllImport(Lib)] public static extern void sqlite3_result_blob(IntPtr ctx, byte[] v, int n, IntPtr destructor);
        [DllImport(Lib)] public static extern void sqlite3_result_error16(IntPtr ctx, [MarshalAs(UnmanagedType.LPWStr)] string msg, int n);
    }

    public class SqliteException : Exception
    {
        public SqliteException(string msg) : base(msg) { }
    }

    /// <summary>One SQLite database file (one catalog).</summary>
    public class SqliteDb : IDisposable
    {
        static readonly IntPtr Transient = new IntPtr(-1);
        static readonly List<Delegate> keepAlive = new List<Delegate>();
        public IntPtr Handle;

        public SqliteDb(string path)
        {
            // READWRITE | CREATE | FULLMUTEX
            int rc = Native.sqlite3_open_v2(Encoding.UTF8.GetBytes(path + "\0"), out Handle, 0x2 | 0x4 | 0x10000, IntPtr.Zero);
            if (rc != 0) throw new SqliteException("cannot open " + path);
            Functions.Register(this);
            // Synchronous writes are off and the rollback journal lives in memory, so a crash or
            // power loss can lose or corrupt writes that were already committed. SQL Server keeps
            // a committed transaction through a crash.
            Execute("PRAGMA synchronous=OFF");
            Execute("PRAGMA journal_mode=MEMORY");
        }

        public string Error { get { return Marshal.PtrToStringUni(Native.sqlite3_errmsg16(Handle)); } }
        public int Changes { get { return Native.sqlite3_changes(Handle); } }
        public long LastInsertRowId { get { return Native.sqlite3_last_insert_rowid(Handle); } }

        public void Function(string name, int nArg, Func<object[], object> f)
        {
            SqliteFunc cb = (ctx, argc, argv) =>
            {
                try
                {
                    var args = new object[argc];
                    for (int i = 0; i < argc; i++) args[i] = ValueOf(Marshal.ReadIntPtr(argv, i * IntPtr.Size));
                    Result(ctx, f(args));
                }
                catch (Exception e) { Native.sqlite3_result_error16(ctx, e.Message, -1); }
            };
            lock (keepAlive) keepAlive.Add(cb);
            // SQLITE_UTF8 | SQLITE_DETERMINISTIC is not claimed: GETDATE and NEWID vary.
            Native.sqlite3_create_function_v2(Handle, Encoding.UTF8.GetBytes(name + "\0"), nArg, 1, IntPtr.Zero, cb, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        public void Collation(string name, Comparison<string> cmp)
        {
            SqliteCompare cb = (arg, l1, s1, l2, s2) => cmp(Marshal.PtrToStringUni(s1, l1 / 2), Marshal.PtrToStringUni(s2, l2 / 2));
            lock (keepAlive) keepAlive.Add(cb);
            Native.sqlite3_create_collation16(Handle, name, 2, IntPtr.Zero, cb);
        }

        static object ValueOf(IntPtr v)
        {
            switch (Native.sqlite3_value_type(v))
            {
                case 1: return Native.sqlite3_value_int64(v);
                case 2: return Native.sqlite3_value_double(v);
                case 3: return Marshal.PtrToStringUni(Native.sqlite3_value_text16(v), Native.sqlite3_value_bytes16(v) / 2);
                case 4:
                    var b = new byte[Native.sqlite3_value_bytes(v)];
                    if (b.Length > 0) Marshal.Copy(Native.sqlite3_value_blob(v), b, 0, b.Length);
                    return b;
                default: return null;
            }
        }

        static void Result(IntPtr ctx, object o)
        {
            if (o == null) Native.sqlite3_result_null(ctx);
            else if (o is long) Native.sqlite3_result_int64(ctx, (long)o);
            else if (o is double) Native.sqlite3_result_double(ctx, (double)o);
            else if (o is byte[]) Native.sqlite3_result_blob(ctx, (byte[])o, ((byte[])o).Length, Transient);
            else { var s = o.ToString(); Native.sqlite3_result_text16(ctx, s, s.Length * 2, Transient); }
        }

        public void Execute(string sql)
        {
            using (var st = Prepare(sql)) st.Run();
        }

        public Statement Prepare(string sql)
        {
            IntPtr stmt, tail;
            if (Native.sqlite3_prepare16_v2(Handle, sql, -1, out stmt, out tail) != 0)
                throw new SqliteException(Error);
            return new Statement(this, stmt);
        }

        public void Dispose()
        {
            if (Handle != IntPtr.Zero) Native.sqlite3_close_v2(Handle);
            Handle = IntPtr.Zero;
        }

        public class Statement : IDisposable
        {
            readonly SqliteDb db;
            IntPtr stmt;
            public Statement(SqliteDb db, IntPtr stmt) { this.db = db; this.stmt = stmt; }

            public List<string> ParameterNames()
            {
                var names = new List<string>();
                int n = Native.sqlite3_bind_parameter_count(stmt);
                for (int i = 1; i <= n; i++) names.Add(Marshal.PtrToStringAnsi(Native.sqlite3_bind_parameter_name(stmt, i)));
                return names;
            }

            /// <summary>
            /// Only long, double and byte[] are passed to SQLite as typed values. Any other value,
            /// such as an int, a decimal or a DateTime, reaches SQLite as its ToString() text, and
            /// Result does the same for function results. SQL Server would receive such a value
            /// with its own type.
            /// </summary>
            public void Bind(int i, object o)
            {
                if (o == null) Native.sqlite3_bind_null(stmt, i);
                else if (o is long) Native.sqlite3_bind_int64(stmt, i, (long)o);
                else if (o is double) Native.sqlite3_bind_double(stmt, i, (double)o);
                else if (o is byte[]) Native.sqlite3_bind_blob(stmt, i, (byte[])o, ((byte[])o).Length, Transient);
                else { var s = o.ToString(); Native.sqlite3_bind_text16(stmt, i, s, s.Length * 2, Transient); }
            }

            public int ColumnCount { get { return Native.sqlite3_column_count(stmt); } }
            public string ColumnName(int i) { return Marshal.PtrToStringUni(Native.sqlite3_column_name16(stmt, i)); }
            public string DeclType(int i)
            {
                var p = Native.sqlite3_column_decltype16(stmt, i);
                return p == IntPtr.Zero ? null : Marshal.PtrToStringUni(p);
            }

            /// <summary>Steps once; true when a row is ready.</summary>
            public bool Step()
            {
                int rc = Native.sqlite3_step(stmt);
                if (rc == 100) return true;
                if (rc == 101) return false;
                throw new SqliteException(db.Error);
            }

            public void Run() { while (Step()) { } }

            public object Column(int i)
            {
                switch (Native.sqlite3_column_type(stmt, i))
                {
                    case 1: return Native.sqlite3_column_int64(stmt, i);
                    case 2: return Native.sqlite3_column_double(stmt, i);
                    case 3:
                        var p = Native.sqlite3_column_text16(stmt, i);
                        return Marshal.PtrToStringUni(p, Native.sqlite3_column_bytes16(stmt, i) / 2);
                    case 4:
                        var b = new byte[Native.sqlite3_column_bytes(stmt, i)];
                        if (b.Length > 0) Marshal.Copy(Native.sqlite3_column_blob(stmt, i), b, 0, b.Length);
                        return b;
                    default: return null;
                }
            }

            public void Dispose()
            {
                if (stmt != IntPtr.Zero) Native.sqlite3_finalize(stmt);
                stmt = IntPtr.Zero;
            }
        }
    }
}
