// Stand-in for Microsoft SQL Server (part of stubs/SqlServer): the T-SQL side. Splits batches
// at GO, parses statements, runs the procedural ones (DECLARE, SET, IF/ELSE, WHILE, BEGIN/END,
// RETURN, EXEC, transactions) itself and hands queries to SQLite after translating them.
// Only what the project's code and scripts use; it is not a database product.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    public enum K { Word, Quoted, Var, Num, Str, Op }

    public class Tok
    {
        public K Kind; public string Text; public int Pos;
        public string U { get { return Kind == K.Word ? Text.ToUpperInvariant() : null; } }
        public bool Is(string op) { return (Kind == K.Op || Kind == K.Word) && string.Equals(Text, op, StringComparison.OrdinalIgnoreCase); }
        public bool IsName { get { return Kind == K.Word || Kind == K.Quoted; } }
        public override string ToString() { return Text; }
    }

    /// <summary>Catalogs (one SQLite file each) and the procedures stored in them.</summary>
    public class Engine : IDisposable
    {
        /// <summary>
        /// One lock covers every catalog and connection, so requests run one at a time, and a
        /// transaction holds the lock until it ends. SQL Server runs connections side by side under
        /// row and page locks.
        /// </summary>
        public readonly object Lock = new object();
        int waiting;
        readonly string dir;
        readonly Dictionary<string, SqliteDb> dbs = new Dictionary<string, SqliteDb>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, Procedure> Procs = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);

        public Engine(string dir) { this.dir = dir; Directory.CreateDirectory(dir); }

        public SqliteDb Db(string catalog)
        {
            SqliteDb db;
            if (!dbs.TryGetValue(catalog, out db))
            {
                if (catalog.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new TSqlError(4060, "Cannot open database \"" + catalog + "\".");
                // A catalog that does not exist yet is created as an empty SQLite file on first
                // use, for example by USE. SQL Server answers error 4060 for a database that does
                // not exist.
                db = new SqliteDb(Path.Combine(dir, catalog + ".db"));
                db.Execute("CREATE TABLE IF NOT EXISTS __procedures (name TEXT PRIMARY KEY COLLATE NOCASE, source TEXT)");
                db.Execute("CREATE TABLE IF NOT EXISTS __viewtypes (view TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, type TEXT, PRIMARY KEY (view, col))");
                dbs[catalog] = db;
            }
            return db;
        }

        /// <summary>Runs a T-SQL script (batches separated by GO) in a catalog.</summary>
        public void LoadScript(string catalog, string path)
        {
            lock (Lock)
            {
                var s = new Session(null, null, this) { Catalog = catalog };
                Interpreter.RunBatch(s, File.ReadAllText(path));
            }
        }

        /// <summary>Takes the engine for one request; a connection keeps it until the request ends, or
        /// through a transaction until that ends (Session.BeginTransaction).</summary>
        public void Enter() { Interlocked.Increment(ref waiting); Monitor.Enter(Lock); Interlocked.Decrement(ref waiting); }
        public void Exit() { Monitor.Exit(Lock); }

        /// <summary>Lets the other connections run while this one waits (WAITFOR, or a WHILE pass
        /// while others wait), so that a procedure polling for another program's answer gets it.
        /// Inside a transaction the engine stays taken, as its writes are not yet committed.</summary>
        public void Pause(Session s, int ms)
        {
            if (ms <= 0 && waiting == 0) return;
            if (s.Savepoints.Count > 0 || !Monitor.IsEntered(Lock)) { Thread.Sleep(ms); return; }
            Monitor.Exit(Lock);
            try { Thread.Sleep(Math.Max(ms, 1)); }
            finally { Enter(); }
        }

        public void Dispose()
        {
            lock (Lock) { foreach (var d in dbs.Values) d.Dispose(); dbs.Clear(); }
        }
    }

    class Procedure
    {
        public string Name;
        public List<Declared> Params = new List<Declared>();
        public List<Stmt> Body;
    }

    class Declared
    {
        public string Name; public SqlType Type; public List<Tok> Default; public bool Output;
    }

    class Var { public SqlType Type; public object Value; }

    class Stmt
    {
        public string Kind;
        public List<Tok> T = new List<Tok>();
        public List<Stmt> Body;
        public Stmt Then, Else;
        public string Text;
    }

    enum Flow { Next, Break, Continue, Return }

    /// <summary>Variables and state of one batch or procedure call.</summary>
    class Scope
    {
        public Session S; public Engine E;
        public Dictionary<string, Var> Vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        public long RowCount; public bool NoCount; public bool InProc; public int ReturnValue;
        public SqliteDb Db { get { return E.Db(S.Catalog); } }
        public TdsWriter Out { get { return S.Out; } }
    }

    static class Lexer
    {
        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (i + 1 < s.Length && s[i] == '/' && s[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < s.Length && s[i] == '*' && s[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (depth > 0 && i < s.Length);
                    continue;
                }
                int start = i;
                if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    if (c != '\'') i++;
                    var sb = new StringBuilder();
                    i++;
                    while (true)
                    {
                        if (i >= s.Length) throw new TSqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
                        if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                        sb.Append(s[i++]);
                    }
                    r.Add(new Tok { Kind = K.Str, Text = sb.ToString(), Pos = start });
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    i++;
                    while (i < s.Length) { if (s[i] == close) { if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; } break; } sb.Append(s[i++]); }
                    i++;
                    r.Add(new Tok { Kind = K.Quoted, Text = sb.ToString(), Pos = start });
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    if (c == '0' && i + 1 < s.Length && (s[i + 1] == 'x' || s[i + 1] == 'X')) { i += 2; while (i < s.Length && Uri.IsHexDigit(s[i])) i++; }
                    else
                    {
                        while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                        if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < s.Length && char.IsDigit(s[i])) i++; }
                    }
                    r.Add(new Tok { Kind = K.Num, Text = s.Substring(start, i - start), Pos = start });
                    continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    r.Add(new Tok { Kind = c == '@' ? K.Var : K.Word, Text = s.Substring(start, i - start), Pos = start });
                    continue;
                }
                string op = i + 1 < s.Length ? s.Substring(i, 2) : null;
                if (op == "<>" || op == "!=" || op == "<=" || op == ">=" || op == "!<" || op == "!>" || op == "+=" || op == "-=")
                { r.Add(new Tok { Kind = K.Op, Text = op, Pos = start }); i += 2; continue; }
                r.Add(new Tok { Kind = K.Op, Text = c.ToString(), Pos = start });
                i++;
            }
            return r;
        }
    }

    /// <summary>Splits tokens into statements.</summary>
    class Parser
    {
        static readonly HashSet<string> Starters = new HashSet<string> { "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "WHILE", "RETURN", "EXEC", "EXECUTE", "CREATE", "ALTER", "DROP", "PRINT", "TRUNCATE", "BREAK", "CONTINUE", "RAISERROR", "COMMIT", "ROLLBACK", "USE", "GRANT", "GO", "WAITFOR" };
        readonly List<Tok> t; readonly string src; int p;
        public Parser(string src) { this.src = src; t = Lexer.Lex(src); TSql.StripSchema(t); }

        public List<Stmt> ParseAll()
        {
            var list = new List<Stmt>();
            while (true)
            {
                while (p < t.Count && t[p].Is(";")) p++;
                if (p >= t.Count) return list;
                list.Add(Statement());
            }
        }

        bool At(string w) { return p < t.Count && t[p].Kind == K.Word && t[p].U == w; }

        List<Tok> Range(int a, int b) { return t.GetRange(a, b - a); }

        int End(int i, string kind)
        {
            int start = i, depth = 0, cases = 0; bool seenSet = false, seenSelect = false, seenValues = false;
            for (; i < t.Count; i++)
            {
                var k = t[i];
                if (k.Is("(")) { depth++; continue; }
                if (k.Is(")")) { if (depth == 0) return i; depth--; continue; }
                if (depth > 0) continue;
                if (k.Is(";")) return i;
                if (k.Kind != K.Word) continue;
                var u = k.U;
                if (u == "CASE") { cases++; continue; }
                if (u == "END") { if (cases > 0) { cases--; continue; } return i; }
                if (u == "VALUES") seenValues = true;
                if (cases > 0 || i == start || !Starters.Contains(u)) continue;
                var prev = t[i - 1].U;
                if (u == "SELECT" && (prev == "UNION" || prev == "ALL" || prev == "EXCEPT" || prev == "INTERSECT")) continue;
                if (u == "SELECT" && (kind == "INSERT" || kind == "WITH") && !seenSelect && !seenValues) { seenSelect = true; continue; }
                if (u == "SET" && kind == "UPDATE" && !seenSet) { seenSet = true; continue; }
                return i;
            }
            return t.Count;
        }

        Stmt Statement()
        {
            var k = t[p];
            var st = new Stmt();
            string u = k.Kind == K.Word ? k.U : null;
            if (k.Kind != K.Word) throw new TSqlError(102, "Incorrect syntax near '" + k.Text + "'.");
            switch (u)
            {
                case "BEGIN":
                    if (p + 1 < t.Count && (t[p + 1].U == "TRAN" || t[p + 1].U == "TRANSACTION"))
                    {
                        p += 2; SkipTranName();
                        return new Stmt { Kind = "BEGINTRAN" };
                    }
                    if (p + 1 < t.Count && (t[p + 1].U == "TRY" || t[p + 1].U == "CATCH")) throw new TSqlError(102, "TRY/CATCH is not supported by this stand-in.");
                    p++;
                    st.Kind = "BLOCK"; st.Body = new List<Stmt>();
                    while (true)
                    {
                        while (p < t.Count && t[p].Is(";")) p++;
                        if (p >= t.Count) throw new TSqlError(102, "Incorrect syntax: BEGIN without END.");
                        if (At("END")) { p++; break; }
                        st.Body.Add(Statement());
                    }
                    return st;
                case "IF":
                case "WHILE":
                    {
                        p++;
                        int e = End(p, "COND");
                        st.Kind = u; st.T = Range(p, e); p = e;
                        while (p < t.Count && t[p].Is(";")) p++;
                        st.Then = Statement();
                        int save = p;
                        while (p < t.Count && t[p].Is(";")) p++;
                        if (u == "IF" && At("ELSE")) { p++; st.Else = Statement(); }
                        else p = save;
                        return st;
                    }
                case "RETURN":
                    p++;
                    st.Kind = "RETURN";
                    if (p < t.Count && !t[p].Is(";") && !(t[p].Kind == K.Word && Starters.Contains(t[p].U)))
                    { int e = End(p, "EXPR"); st.T = Range(p, e); p = e; }
                    return st;
                case "BREAK": case "CONTINUE": p++; st.Kind = u; return st;
                case "COMMIT":
                case "ROLLBACK":
                    p++;
                    if (At("TRAN") || At("TRANSACTION") || At("WORK")) { p++; SkipTranName(); }
                    st.Kind = u; return st;
                case "CREATE":
                case "ALTER":
                    {
                        var what = p + 1 < t.Count ? t[p + 1].U : null;
                        if (what == "PROC" || what == "PROCEDURE" || what == "VIEW")
                        {
                            st.Kind = what == "VIEW" ? "VIEW" : "PROC"; st.Text = src.Substring(k.Pos);
                            st.T = Range(p, t.Count); p = t.Count;
                            return st;
                        }
                        if (what == "TABLE")
                        {
                            int i = p + 2;
                            while (i < t.Count && !t[i].Is("(")) i++;
                            // ALTER TABLE changes nothing here: added or dropped columns and
                            // constraints never reach the SQLite table. SQL Server applies them.
                            if (u == "ALTER") { int e2 = End(p + 1, "ALTER"); st.Kind = "NOOP"; p = e2; return st; }
                            i = TSql.Match(t, i) + 1;
                            while (i < t.Count && (t[i].U == "ON" || t[i].U == "TEXTIMAGE_ON")) i += 2;
                            st.Kind = "TABLE"; st.T = Range(p, i); p = i;
                            return st;
                        }
                        int e = End(p + 1, "DDL");
                        // A CREATE UNIQUE INDEX therefore enforces no uniqueness, and CREATE
                        // DATABASE makes no catalog, unlike in SQL Server.
                        st.Kind = "NOOP"; p = e;  // indexes, databases, statistics: nothing to keep
                        return st;
                    }
            }
            if (u == "ELSE" || u == "END") throw new TSqlError(156, "Incorrect syntax near the keyword '" + u + "'.");
            int end = End(p, u);
            st.T = Range(p, end);
            st.Kind = u == "EXECUTE" ? "EXEC" : u;
            p = end;
            return st;
        }

        void SkipTranName() { if (p < t.Count && (t[p].Kind == K.Quoted || t[p].Kind == K.Var || (t[p].Kind == K.Word && !Starters.Contains(t[p].U)))) p++; }
    }

    /// <summary>Translation of T-SQL expressions and queries to SQLite SQL.</summary>
    static class TSql
    {
        static readonly HashSet<string> Keywords = new HashSet<string> { "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "AS", "ON", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "CROSS", "FULL", "GROUP", "BY", "ORDER", "HAVING", "UNION", "ALL", "DISTINCT", "CASE", "WHEN", "THEN", "ELSE", "END", "IS", "IN", "LIKE", "ESCAPE", "BETWEEN", "EXISTS", "INTO", "VALUES", "SET", "UPDATE", "DELETE", "INSERT", "ASC", "DESC", "OVER", "PARTITION", "WITH", "TOP", "EXCEPT", "INTERSECT", "DEFAULT", "PRIMARY", "KEY", "REFERENCES" };
        /// <summary>
        /// RAND maps to SQLite's random(), which takes no argument and returns a signed 64-bit
        /// integer. SQL Server's RAND accepts a seed and returns a float from 0 up to 1.
        /// SCOPE_IDENTITY maps to last_insert_rowid(), which follows the last insert into any rowid
        /// table on the catalog's one connection, shared by every session. SQL Server's
        /// SCOPE_IDENTITY gives only identity values inserted in the current session and scope.
        /// </summary>
        static readonly Dictionary<string, string> Renames = new Dictionary<string, string>
        {
            { "ISNULL", "ifnull" }, { "LEN", "tsql_len" }, { "CHARINDEX", "tsql_charindex" }, { "SUBSTRING", "substr" },
            { "LEFT", "tsql_left" }, { "RIGHT", "tsql_right" }, { "GETDATE", "tsql_getdate" }, { "SYSDATETIME", "tsql_getdate" },
            { "GETUTCDATE", "tsql_getutcdate" }, { "NEWID", "tsql_newid" }, { "SCOPE_IDENTITY", "last_insert_rowid" },
            { "DATALENGTH", "tsql_datalength" }, { "ISNUMERIC", "tsql_isnumeric" }, { "REPLICATE", "tsql_replicate" }, { "FLOOR", "tsql_floor" },
            { "CEILING", "tsql_ceiling" }, { "OBJECT_ID", "tsql_object_id" }, { "COUNT_BIG", "count" }, { "RAND", "random" },
        };
        /// <summary>
        /// These hints are dropped when a query is translated. Requests are serialized by
        /// Engine.Lock and a transaction holds it to its end, so NOLOCK never sees another
        /// connection's uncommitted rows and READPAST finds no locked rows to skip, unlike in SQL
        /// Server.
        /// </summary>
        static readonly HashSet<string> Hints = new HashSet<string> { "NOLOCK", "ROWLOCK", "UPDLOCK", "READPAST", "HOLDLOCK", "TABLOCK", "TABLOCKX", "READUNCOMMITTED", "PAGLOCK", "XLOCK", "INDEX" };

        public static string PlainName(string n)
        {
            var parts = n.Split('.');
            return parts[parts.Length - 1].Trim().TrimStart('[').TrimEnd(']');
        }

        /// <summary>Drops database and schema qualifiers: [db].[dbo].[X], dbo.X and db..X become X.</summary>
        public static void StripSchema(List<Tok> t)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                // Only the dbo schema is removed. A name under another schema reaches SQLite as
                // schema.table, which SQLite reads as an attached database name, so the table is
                // not found where SQL Server would look in that schema.
                if (t[i].IsName && string.Equals(t[i].Text, "dbo", StringComparison.OrdinalIgnoreCase) && t[i + 1].Is("."))
                {
                    int from = i;
                    if (i >= 2 && t[i - 1].Is(".") && t[i - 2].IsName) from = i - 2;
                    t.RemoveRange(from, i + 2 - from);
                    i = from - 1;
                }
                else if (t[i].IsName && t[i + 1].Is(".") && i + 2 < t.Count && t[i + 2].Is(".") && t[i].Pos + t[i].Text.Length <= t[i + 1].Pos)
                {
                    t.RemoveRange(i, 3); i--;
                }
            }
        }

        public static int Match(List<Tok> t, int open)
        {
            int d = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")")) { d--; if (d == 0) return i; }
            }
            throw new TSqlError(102, "Incorrect syntax: missing ')'.");
        }

        static int MatchCase(List<Tok> t, int i, int e)
        {
            int d = 0;
            for (; i < e; i++)
            {
                if (t[i].Is("(")) { i = Match(t, i); continue; }
                if (t[i].Kind != K.Word) continue;
                if (t[i].U == "CASE") d++;
                else if (t[i].U == "END") { d--; if (d == 0) return i; }
            }
            throw new TSqlError(102, "Incorrect syntax: CASE without END.");
        }

        /// <summary>Splits [s,e) at commas outside parentheses.</summary>
        public static List<int[]> Split(List<Tok> t, int s, int e)
        {
            var r = new List<int[]>();
            int d = 0, a = s;
            for (int i = s; i < e; i++)
            {
                if (t[i].Is("(")) d++;
                else if (t[i].Is(")")) d--;
                else if (d == 0 && t[i].Is(",")) { r.Add(new[] { a, i }); a = i + 1; }
            }
            if (e > a) r.Add(new[] { a, e });
            return r;
        }

        public static string Raw(List<Tok> t, int s, int e)
        {
            var sb = new StringBuilder();
            for (int i = s; i < e; i++) sb.Append(t[i].Text);
            return sb.ToString();
        }

        public static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }
        static string Lit(string s) { return "'" + s.Replace("'", "''") + "'"; }

        static string Token(Tok k)
        {
            switch (k.Kind)
            {
                case K.Quoted: return Quote(k.Text);
                case K.Str: return Lit(k.Text);
                case K.Num:
                    if (k.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) { var h = k.Text.Substring(2); return "X'" + (h.Length % 2 == 1 ? "0" + h : h) + "'"; }
                    return k.Text;
                case K.Var:
                    switch (k.Text.ToUpperInvariant())
                    {
                        case "@@ROWCOUNT": return "@__rowcount";
                        case "@@IDENTITY": return "last_insert_rowid()";
                        case "@@TRANCOUNT": return "@__trancount";
                    }
                    return k.Text;
                case K.Word:
                    if (k.U == "CURRENT_TIMESTAMP") return "tsql_getdate()";
                    if (k.Text.StartsWith("#")) return Quote(k.Text);
                    return k.Text;
                default: return k.Text;
            }
        }

        public static string Translate(List<Tok> t) { return Emit(t, 0, t.Count); }

        /// <summary>Translates [s,e); "+" between operands becomes tsql_add (strings concatenate).</summary>
        public static string Emit(List<Tok> t, int s, int e, bool noCollate = false)
        {
            var parts = new List<string>(); var kinds = new List<char>();
            string limit = null;
            int i = s;
            while (i < e)
            {
                var k = t[i];
                string u = k.U;
                if (k.Is("(")) { int c = Match(t, i); parts.Add("(" + Emit(t, i + 1, c) + ")"); kinds.Add('o'); i = c + 1; continue; }
                if (u == "CASE") { int end = MatchCase(t, i, e); parts.Add("CASE " + Emit(t, i + 1, end) + " END"); kinds.Add('o'); i = end + 1; continue; }
                if (k.Kind == K.Word && i + 1 < e && t[i + 1].Is("(") && (!Keywords.Contains(u) || u == "LEFT" || u == "RIGHT"))
                {
                    int c = Match(t, i + 1);
                    parts.Add(Function(t, i, c)); kinds.Add('o'); i = c + 1; continue;
                }
                if (u == "TOP")
                {
                    if (t[i + 1].Is("(")) { int c = Match(t, i + 1); limit = Emit(t, i + 2, c); i = c + 1; }
                    else { limit = Token(t[i + 1]); i += 2; }
                    // TOP n PERCENT becomes LIMIT n, which returns at most n rows rather than n
                    // percent of them. WITH TIES is dropped, so rows tied with the last one are
                    // not added as SQL Server adds them.
                    if (i < e && t[i].U == "PERCENT") i++;
                    if (i + 1 < e && t[i].U == "WITH" && t[i + 1].U == "TIES") i += 2;
                    continue;
                }
                // An explicit COLLATE clause is dropped along with its collation name, so a case-
                // or accent-sensitive collation asked for in a query has no effect here, unlike in
                // SQL Server.
                if (u == "COLLATE") { i += 2; continue; }
                if (u == "WITH" && i + 2 < e && t[i + 1].Is("(") && t[i + 2].Kind == K.Word && Hints.Contains(t[i + 2].U)) { i = Match(t, i + 1) + 1; continue; }
                if (k.Kind == K.Op)
                {
                    if (k.Text == "+" || k.Text == "-") { parts.Add(k.Text); kinds.Add(k.Text[0]); }
                    else if (k.Text == "*" || k.Text == "/" || k.Text == "%") { parts.Add(k.Text); kinds.Add('m'); }
                    else if (k.Text == ".") { parts.Add("."); kinds.Add('g'); }
                    else { parts.Add(k.Text == "!<" ? ">=" : k.Text == "!>" ? "<=" : k.Text); kinds.Add('b'); }
                    i++; continue;
                }
                if (k.Kind == K.Word && Keywords.Contains(u)) { parts.Add(k.Text); kinds.Add('b'); i++; continue; }
                // Literals and variables compare as SQL Server's default collation does.
                parts.Add(Token(k) + ((k.Kind == K.Str || (k.Kind == K.Var && !k.Text.StartsWith("@@"))) && !noCollate ? " COLLATE TSQL" : "")); kinds.Add('o'); i++;
            }
            var sb = new StringBuilder();
            int r = 0;
            while (r < parts.Count)
            {
                if (kinds[r] == 'b') { Append(sb, parts[r]); r++; continue; }
                int runEnd = r;
                while (runEnd < parts.Count && kinds[runEnd] != 'b') runEnd++;
                Append(sb, Run(parts, kinds, r, runEnd));
                r = runEnd;
            }
            if (limit != null) sb.Append(" LIMIT ").Append(limit);
            return sb.ToString();
        }

        static void Append(StringBuilder sb, string s)
        {
            if (sb.Length > 0 && sb[sb.Length - 1] != '(' && s != ")") sb.Append(' ');
            sb.Append(s);
        }

        /// <summary>One run of operands and arithmetic between two boundaries.</summary>
        static string Run(List<string> parts, List<char> kinds, int a, int b)
        {
            var terms = new List<string>(); var ops = new List<char>();
            var cur = new StringBuilder(); bool lastOperand = false;
            for (int i = a; i < b; i++)
            {
                char k = kinds[i];
                if ((k == '+' || k == '-') && lastOperand)
                {
                    terms.Add(cur.ToString()); ops.Add(k); cur.Clear(); lastOperand = false; continue;
                }
                if (k == 'g' || (i > a && kinds[i - 1] == 'g')) cur.Append(parts[i]);
                else { if (cur.Length > 0) cur.Append(' '); cur.Append(parts[i]); }
                lastOperand = k == 'o' || (k == 'm' && parts[i] == "*" && (i + 1 >= b || kinds[i + 1] == 'b'));
                if (k == 'm' && parts[i] == "*" && i > a && kinds[i - 1] == 'g') lastOperand = true;
            }
            terms.Add(cur.ToString());
            if (!ops.Contains('+')) return string.Join(" ", Interleave(terms, ops));
            string acc = terms[0];
            for (int i = 0; i < ops.Count; i++)
                acc = ops[i] == '+' ? "tsql_add(" + acc + ", " + terms[i + 1] + ")" : "(" + acc + " - " + terms[i + 1] + ")";
            return acc;
        }

        static IEnumerable<string> Interleave(List<string> terms, List<char> ops)
        {
            for (int i = 0; i < terms.Count; i++) { if (i > 0) yield return ops[i - 1].ToString(); yield return terms[i]; }
        }

        static string Function(List<Tok> t, int i, int close)
        {
            string u = t[i].U;
            int a = i + 2;
            var args = Split(t, a, close);
            switch (u)
            {
                case "CONVERT":
                    {
                        var sb = new StringBuilder("tsql_convert(").Append(Lit(Raw(t, args[0][0], args[0][1])));
                        for (int j = 1; j < args.Count; j++) sb.Append(", ").Append(Emit(t, args[j][0], args[j][1]));
                        return sb.Append(")").ToString();
                    }
                case "CAST":
                    {
                        int asAt = -1, d = 0;
                        for (int j = a; j < close; j++)
                        {
                            if (t[j].Is("(")) d++; else if (t[j].Is(")")) d--;
                            else if (d == 0 && t[j].U == "AS") asAt = j;
                        }
                        if (asAt < 0) throw new TSqlError(102, "Incorrect syntax near 'CAST'.");
                        return "tsql_convert(" + Lit(Raw(t, asAt + 1, close)) + ", " + Emit(t, a, asAt) + ")";
                    }
                case "DATEADD": case "DATEDIFF": case "DATEPART":
                    {
                        var sb = new StringBuilder("tsql_" + u.ToLowerInvariant() + "(").Append(Lit(Raw(t, args[0][0], args[0][1])));
                        for (int j = 1; j < args.Count; j++) sb.Append(", ").Append(Emit(t, args[j][0], args[j][1]));
                        return sb.Append(")").ToString();
                    }
                case "YEAR": case "MONTH": case "DAY":
                    return "tsql_datepart('" + u.ToLowerInvariant() + "', " + Emit(t, a, close) + ")";
            }
            string name;
            if (!Renames.TryGetValue(u, out name)) name = Token(t[i]);
            return name + "(" + Emit(t, a, close) + ")";
        }

        public class Item { public SqlType Type; public string Name; public bool Unnamed, Star; }

        /// <summary>The items of the SELECT at t[start] (up to stop): their names and, where the
        /// text shows it (CONVERT, CAST, variables, COUNT, literals, aggregates, derived tables),
        /// their declared types; null types are read from SQLite or from the values. Null when
        /// the list has a *.</summary>
        public static List<Item> SelectItems(List<Tok> t, int start, int stop, Scope sc)
        {
            int i = start;
            if (i >= stop || t[i].U != "SELECT") return null;
            i++;
            if (i < stop && (t[i].U == "DISTINCT" || t[i].U == "ALL")) i++;
            if (i < stop && t[i].U == "TOP") i = t[i + 1].Is("(") ? Match(t, i + 1) + 1 : i + 2;
            int end = i, d = 0;
            for (; end < stop; end++)
            {
                if (t[end].Is("(")) d++; else if (t[end].Is(")")) d--;
                else if (d == 0 && t[end].Kind == K.Word && (t[end].U == "FROM" || t[end].U == "INTO" || t[end].U == "WHERE" || t[end].U == "UNION" || t[end].U == "ORDER" || t[end].U == "GROUP")) break;
            }
            var items = new List<Item>();
            foreach (var it in Split(t, i, end))
            {
                int s = it[0], e = it[1], e0 = e, s0 = s;
                string alias = null;
                if (e - s >= 2 && t[e - 2].U == "AS") { alias = t[e - 1].Text; e -= 2; }
                else if (e - s >= 2 && t[e - 1].IsName && t[e - 1].U != "END" && !t[e - 2].Is(".") && (t[e - 2].Kind != K.Op || t[e - 2].Is(")"))) { alias = t[e - 1].Text; e -= 1; }
                if (e - s >= 3 && t[s].IsName && t[s + 1].Is("=")) { alias = t[s].Text; s += 2; }
                if (t[e - 1].Is("*"))
                {
                    // * over a derived table: its items; over tables: SQLite's declared types.
                    var inner = DerivedItems(t, start, stop, e - s == 3 ? t[s].Text : null, sc);
                    if (inner != null) items.AddRange(inner); else items.Add(new Item { Star = true });
                    continue;
                }
                bool plainName = true;
                for (int j = s; j < e; j++) if (!(((j - s) % 2 == 0) ? t[j].IsName : t[j].Is("."))) plainName = false;
                var item = new Item { Name = alias ?? (plainName ? t[e - 1].Text : ""), Unnamed = alias == null && !plainName };
                item.Type = Hint(t, s, e, sc) ?? (plainName ? Derived(t, start, stop, s, e, sc) : Inner(t, s, e, end, stop, sc));
                items.Add(item);
            }
            return items;
        }

        /// <summary>The type of alias.column where alias names a derived table (SELECT ...) AS alias.</summary>
        static SqlType Derived(List<Tok> t, int start, int stop, int s, int e, Scope sc)
        {
            var inner = DerivedItems(t, start, stop, e - s == 3 ? t[s].Text : null, sc);
            var col = t[e - 1].Text;
            var hit = inner == null ? null : inner.FirstOrDefault(x => string.Equals(x.Name, col, StringComparison.OrdinalIgnoreCase));
            return hit == null ? null : hit.Type;
        }

        /// <summary>The items of the derived table (SELECT ...) [AS] alias directly inside t[start, stop).</summary>
        static List<Item> DerivedItems(List<Tok> t, int start, int stop, string alias, Scope sc)
        {
            for (int j = start + 1; j < stop - 1; j++)
            {
                if (!t[j].Is("(")) continue;
                int c = Match(t, j), n = c + 1;
                if (t[j + 1].U != "SELECT") { j = c; continue; }
                if (n < stop && t[n].U == "AS") n++;
                if (n < stop && t[n].IsName && (alias == null || string.Equals(t[n].Text, alias, StringComparison.OrdinalIgnoreCase)))
                    return SelectItems(t, j + 1, c, sc);
                j = c;
            }
            return null;
        }

        /// <summary>The item types for the result columns: by position, or by name where a * stands
        /// for columns of tables. Unnamed expression columns get the empty name, as in SQL Server.</summary>
        public static List<SqlType> Align(List<Item> items, List<string> names)
        {
            if (items == null) return null;
            var r = new List<SqlType>();
            bool star = items.Any(x => x.Star);
            for (int c = 0; c < names.Count; c++)
            {
                if (!star) { if (c < items.Count) { r.Add(items[c].Type); if (items[c].Unnamed) names[c] = ""; } continue; }
                var hit = items.FirstOrDefault(x => !x.Star && string.Equals(x.Name, names[c], StringComparison.OrdinalIgnoreCase));
                r.Add(hit == null ? null : hit.Type);
            }
            return r;
        }

        static readonly HashSet<string> Peel = new HashSet<string> { "SUM", "MIN", "MAX", "AVG", "ISNULL", "COALESCE", "ABS", "ROUND", "NULLIF" };

        /// <summary>The type of an aggregate, ISNULL or CASE item: that of the expression inside,
        /// read as SQLite's declared type of a query with the same FROM.</summary>
        static SqlType Inner(List<Tok> t, int s, int e, int from, int stop, Scope sc)
        {
            string agg = null; bool changed = false;
            while (true)
            {
                while (e - s >= 2 && t[s].Is("(") && Match(t, s) == e - 1) { s++; e--; }
                if (e - s >= 3 && t[s].Kind == K.Word && t[s + 1].Is("(") && Match(t, s + 1) == e - 1 && Peel.Contains(t[s].U))
                {
                    if (agg == null && (t[s].U == "SUM" || t[s].U == "AVG")) agg = t[s].U;
                    var args = Split(t, s + 2, e - 1);
                    s = args[0][0]; e = args[0][1];
                    if (t[s].U == "DISTINCT") s++;
                    changed = true; continue;
                }
                if (t[s].U == "CASE" && MatchCase(t, s, e) == e - 1)
                {
                    int d = 0, th = -1, thenEnd = e - 1;
                    for (int j = s + 1; j < e - 1; j++)
                    {
                        if (t[j].Is("(")) { j = Match(t, j); continue; }
                        if (t[j].U == "CASE") d++;
                        else if (t[j].U == "END") d--;
                        else if (d == 0 && t[j].U == "THEN" && th < 0) th = j;
                        else if (d == 0 && th >= 0 && (t[j].U == "WHEN" || t[j].U == "ELSE")) { thenEnd = j; break; }
                    }
                    if (th < 0) return null;
                    s = th + 1; e = thenEnd; changed = true; continue;
                }
                break;
            }
            if (!changed || e <= s) return null;
            var h = Hint(t, s, e, sc);
            if (h == null)
            {
                try
                {
                    using (var st = sc.Db.Prepare("SELECT " + Emit(t, s, e) + " " + Emit(t, from, stop)))
                        h = SqlType.Parse(st.DeclType(0)) ?? ViewType(sc, t, st.ColumnName(0));
                }
                catch (SqliteException) { return null; }
            }
            if (h == null) return null;
            if (agg != null && h.IsDecimal) h = SqlType.Of(h.Name + "(38," + h.Scale + ")");
            if (agg != null && (h.Name == "tinyint" || h.Name == "smallint" || h.Name == "bit")) h = SqlType.Of("int");
            return h;
        }

        /// <summary>The type recorded at CREATE VIEW for a computed column of a view named in t.</summary>
        public static SqlType ViewType(Scope sc, List<Tok> t, string column)
        {
            foreach (var k in t)
            {
                if (!k.IsName) continue;
                using (var st = sc.Db.Prepare("SELECT type FROM __viewtypes WHERE view = @v AND col = @c"))
                {
                    st.Bind(1, k.Text); st.Bind(2, column);
                    if (st.Step()) return SqlType.Parse((string)st.Column(0));
                }
            }
            return null;
        }

        static SqlType Hint(List<Tok> t, int s, int e, Scope sc)
        {
            while (e - s >= 2 && t[s].Is("(") && Match(t, s) == e - 1) { s++; e--; }
            if (e - s == 1)
            {
                var k = t[s];
                Var v;
                if (k.Kind == K.Var && sc.Vars.TryGetValue(k.Text, out v)) return v.Type;
                // An N'...' literal is typed varchar here too, since the lexer keeps no N prefix.
                // SQL Server types it nvarchar.
                if (k.Kind == K.Str) return SqlType.Of("varchar(" + Math.Max(1, k.Text.Length) + ")");
                if (k.Kind == K.Num) return k.Text.Contains(".") ? SqlType.Of("numeric(" + Math.Min(38, k.Text.Length) + "," + (k.Text.Length - k.Text.IndexOf('.') - 1) + ")") : null;
                return null;
            }
            if (t[s].Kind == K.Word && t[s + 1].Is("(") && Match(t, s + 1) == e - 1)
            {
                switch (t[s].U)
                {
                    case "CONVERT": return Functions.CastType(Raw(t, s + 2, Split(t, s + 2, e - 1)[0][1]));
                    case "CAST":
                        for (int j = e - 2; j > s; j--) if (t[j].U == "AS") return Functions.CastType(Raw(t, j + 1, e - 1));
                        return null;
                    case "COUNT": return SqlType.Of("int");
                    case "COUNT_BIG": case "ROW_NUMBER": return SqlType.Of("bigint");
                    case "GETDATE": case "DATEADD": return SqlType.Of("datetime");
                    case "NEWID": return SqlType.Of("uniqueidentifier");
                    case "DATEDIFF": case "DATEPART": case "LEN": case "CHARINDEX": return SqlType.Of("int");
                }
            }
            if (t[s].U == "ROW_NUMBER") return SqlType.Of("bigint");
            return null;
        }
    }

    /// <summary>Runs parsed statements.</summary>
    public static class Interpreter
    {
        /// <summary>
        /// GO is split out on the server side, in script batches and in sp_executesql text alike.
        /// In SQL Server, GO is only a client tool's separator, and GO inside sp_executesql is a
        /// syntax error. A line such as GO 5 does not match, so it stays in the batch as a
        /// statement that does nothing, instead of repeating the batch.
        /// </summary>
        static readonly Regex Go = new Regex(@"^[ \t]*GO[ \t]*(?:--.*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

        public static void RunBatch(Session s, string text)
        {
            var e = s.Engine;
            foreach (var batch in Go.Split(text))
            {
                if (batch.Trim().Length == 0) continue;
                var sc = new Scope { S = s, E = e };
                RunList(sc, new Parser(batch).ParseAll());
            }
            if (s.Out != null) s.Out.Done(0xFD, 0, 0);
        }

        internal static void RunRpc(Session s, string proc, List<RpcParam> args)
        {
            var sc = new Scope { S = s, E = s.Engine, InProc = true };
            int status = 0;
            var outs = new List<KeyValuePair<int, Var>>();
            if (string.Equals(proc, "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var stmt = args.Count > 0 ? Values.ToText(args[0].Value) : "";
                if (args.Count > 1 && args[1].Value != null)
                {
                    var decl = Lexer.Lex(Values.ToText(args[1].Value));
                    int n = 0;
                    foreach (var part in TSql.Split(decl, 0, decl.Count))
                    {
                        var name = decl[part[0]].Text;
                        int end = part[1];
                        bool output = decl[end - 1].U == "OUTPUT" || decl[end - 1].U == "OUT";
                        if (output) end--;
                        var v = new Var { Type = SqlType.Parse(TSql.Raw(decl, part[0] + 1, end)) };
                        sc.Vars[name] = v;
                        var arg = args.Skip(2).FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)) ?? (2 + n < args.Count ? args[2 + n] : null);
                        if (arg != null) { v.Value = Values.Convert(arg.Value, v.Type); if (arg.Output) outs.Add(new KeyValuePair<int, Var>(args.IndexOf(arg), v)); }
                        n++;
                    }
                }
                foreach (var batch in Go.Split(stmt))
                    if (batch.Trim().Length > 0) RunList(sc, new Parser(batch).ParseAll());
            }
            else
            {
                var callArgs = new List<Arg>();
                for (int i = 0; i < args.Count; i++)
                {
                    var a = args[i];
                    var v = new Var { Type = a.Type, Value = a.Value };
                    callArgs.Add(new Arg { Name = string.IsNullOrEmpty(a.Name) ? null : a.Name, Value = a.Value, Output = a.Output, Target = v });
                    if (a.Output) outs.Add(new KeyValuePair<int, Var>(i, v));
                }
                status = Call(sc, TSql.PlainName(proc), callArgs);
            }
            s.Out.ReturnStatus(status);
            foreach (var o in outs) s.Out.ReturnValue(o.Key, args[o.Key].Name, args[o.Key].Type, Values.Convert(o.Value.Value, args[o.Key].Type));
            s.Out.Done(0xFE, 0, 0);
        }

        class Arg { public string Name; public object Value; public bool Output; public Var Target; }

        static Flow RunList(Scope sc, List<Stmt> list)
        {
            foreach (var st in list)
            {
                var f = Run(sc, st);
                if (f != Flow.Next) return f;
            }
            return Flow.Next;
        }

        static Flow Run(Scope sc, Stmt st)
        {
            switch (st.Kind)
            {
                case "BLOCK": return RunList(sc, st.Body);
                case "IF":
                    if (Truth(sc, st.T)) return Run(sc, st.Then);
                    return st.Else != null ? Run(sc, st.Else) : Flow.Next;
                case "WHILE":
                    for (int guard = 0; Truth(sc, st.T); guard++)
                    {
                        // After a million passes the loop is stopped with error 50000. SQL Server
                        // sets no such limit on WHILE.
                        if (guard > 1000000) throw new TSqlError(50000, "WHILE loop does not end.");
                        var f = Run(sc, st.Then);
                        sc.E.Pause(sc.S, 0);
                        if (f == Flow.Break) break;
                        if (f == Flow.Return) return f;
                    }
                    return Flow.Next;
                case "BREAK": return Flow.Break;
                case "CONTINUE": return Flow.Continue;
                case "RETURN":
                    if (st.T.Count > 0) sc.ReturnValue = (int)Values.ToLong(Eval(sc, st.T, 0, st.T.Count) ?? 0L);
                    return Flow.Return;
                case "DECLARE": Declare(sc, st.T); return Flow.Next;
                case "SET": Set(sc, st.T); return Flow.Next;
                case "SELECT": case "WITH": Select(sc, st.T); return Flow.Next;
                case "INSERT": case "UPDATE": case "DELETE": case "TRUNCATE": Dml(sc, st.T); return Flow.Next;
                case "EXEC": Exec(sc, st.T); return Flow.Next;
                case "PROC": CreateProc(sc, st); return Flow.Next;
                case "VIEW": CreateView(sc, st); return Flow.Next;
                case "TABLE": CreateTable(sc, st.T); return Flow.Next;
                case "DROP": Drop(sc, st.T); return Flow.Next;
                case "BEGINTRAN": sc.S.BeginTransaction(); return Flow.Next;
                case "COMMIT": sc.S.CommitTransaction(); return Flow.Next;
                case "ROLLBACK": sc.S.RollbackTransaction(); return Flow.Next;
                case "WAITFOR":
                    if (st.T.Count < 3 || st.T[1].U != "DELAY") throw new TSqlError(50000, "Only WAITFOR DELAY is supported by this stand-in.");
                    sc.E.Pause(sc.S, (int)TimeSpan.Parse(Values.ToText(Eval(sc, st.T, 2, st.T.Count))).TotalMilliseconds);
                    return Flow.Next;
                // The catalog change belongs to the session and outlasts the batch that made it,
                // even inside EXEC (...) or sp_executesql text. SQL Server restores the previous
                // database when dynamic SQL ends.
                case "USE": sc.S.Catalog = TSql.PlainName(st.T[1].Text); sc.E.Db(sc.S.Catalog); return Flow.Next;
                case "RAISERROR":
                    {
                        var args = TSql.Split(st.T, 2, TSql.Match(st.T, 1));
                        var msg = Values.ToText(Eval(sc, st.T, args[0][0], args[0][1]) ?? "");
                        int sev = args.Count > 1 ? (int)Values.ToLong(Eval(sc, st.T, args[1][0], args[1][1])) : 16;
                        // The state and any substitution arguments are not used, so %d or %s
                        // placeholders stay in the text as written. A severity of 10 or less sends
                        // nothing, where SQL Server sends an informational message. A higher
                        // severity throws and so ends the batch or call, where SQL Server goes on
                        // with the next statement.
                        if (sev > 10) throw new TSqlError(50000, msg) { Class = (byte)sev };
                        return Flow.Next;
                    }
                // PRINT sends nothing to the client here, where SQL Server sends its text as an
                // informational message. GRANT grants nothing.
                default: return Flow.Next; // PRINT, GRANT, indexes and other statements without effect here
            }
        }

        // ---- expressions ------------------------------------------------------------------

        static void Bind(Scope sc, SqliteDb.Statement st)
        {
            var names = st.ParameterNames();
            for (int i = 0; i < names.Count; i++)
            {
                var n = names[i];
                if (n == null) continue;
                // The row count changes only through SELECT, SELECT assignment, DML and procedure
                // calls. SQL Server also sets @@ROWCOUNT after other statements, such as 1 after
                // SET @v = ... and 0 after USE or PRINT.
                if (n == "@__rowcount") { st.Bind(i + 1, sc.RowCount); continue; }
                if (n == "@__trancount") { st.Bind(i + 1, (long)sc.S.Savepoints.Count); continue; }
                Var v;
                if (!sc.Vars.TryGetValue(n, out v)) throw new TSqlError(137, "Must declare the scalar variable \"" + n + "\".");
                st.Bind(i + 1, v.Value);
            }
        }

        static List<object[]> Query(Scope sc, string sql, out List<string> names, out List<string> decl)
        {
            var rows = new List<object[]>();
            using (var st = sc.Db.Prepare(sql))
            {
                Bind(sc, st);
                int n = st.ColumnCount;
                names = new List<string>(); decl = new List<string>();
                for (int i = 0; i < n; i++) { names.Add(st.ColumnName(i)); decl.Add(st.DeclType(i)); }
                while (st.Step())
                {
                    var r = new object[n];
                    for (int i = 0; i < n; i++) r[i] = st.Column(i);
                    rows.Add(r);
                }
            }
            return rows;
        }

        static object Eval(Scope sc, List<Tok> t, int s, int e)
        {
            List<string> n, d;
            var rows = Query(sc, "SELECT " + TSql.Emit(t, s, e), out n, out d);
            return rows.Count > 0 ? rows[0][0] : null;
        }

        static bool Truth(Scope sc, List<Tok> cond)
        {
            List<string> n, d;
            var rows = Query(sc, "SELECT CASE WHEN " + TSql.Emit(cond, 0, cond.Count) + " THEN 1 ELSE 0 END", out n, out d);
            return rows.Count > 0 && Values.ToLong(rows[0][0]) == 1;
        }

        // ---- statements --------------------------------------------------------------------

        static void Declare(Scope sc, List<Tok> t)
        {
            foreach (var part in TSql.Split(t, 1, t.Count))
            {
                int s = part[0], e = part[1];
                var name = t[s].Text;
                int typeStart = s + 1;
                if (t[typeStart].U == "AS") typeStart++;
                if (t[typeStart].U == "TABLE" || t[typeStart].U == "CURSOR") throw new TSqlError(50000, "Table variables and cursors are not supported by this stand-in.");
                int eq = typeStart;
                while (eq < e && !t[eq].Is("=")) eq++;
                var v = new Var { Type = SqlType.Parse(TSql.Raw(t, typeStart, eq)) };
                if (eq < e) v.Value = Values.Convert(Eval(sc, t, eq + 1, e), v.Type);
                sc.Vars[name] = v;
            }
        }

        static Var Lookup(Scope sc, string name)
        {
            Var v;
            if (!sc.Vars.TryGetValue(name, out v)) throw new TSqlError(137, "Must declare the scalar variable \"" + name + "\".");
            return v;
        }

        static void Set(Scope sc, List<Tok> t)
        {
            if (t.Count > 1 && t[1].Kind == K.Var)
            {
                var v = Lookup(sc, t[1].Text);
                var expr = t;
                // Only += and -= are recognized. The lexer does not join *=, /=, %=, &=, |= or ^=
                // into one token, so these compound assignments, which SQL Server accepts, do not
                // work here.
                if (t[2].Text == "+=" || t[2].Text == "-=")
                    expr = new List<Tok> { t[0], t[1], t[2], t[1], new Tok { Kind = K.Op, Text = t[2].Text.Substring(0, 1) }, new Tok { Kind = K.Op, Text = "(" } }
                        .Concat(t.Skip(3)).Concat(new[] { new Tok { Kind = K.Op, Text = ")" } }).ToList();
                v.Value = Values.Convert(Eval(sc, expr, 3, expr.Count), v.Type);
                return;
            }
            // Other SET options, such as XACT_ABORT, ANSI_NULLS or IDENTITY_INSERT, are accepted
            // and ignored. SQL Server applies them.
            if (t.Count > 2 && t[1].U == "NOCOUNT") sc.NoCount = t[2].U == "ON";
        }

        static void Done(Scope sc, long count, string command)
        {
            if (sc.Out == null) return;
            int cmd = command == "INSERT" ? 0xC3 : command == "DELETE" ? 0xC4 : command == "UPDATE" ? 0xC5 : 0xC1;
            sc.Out.Done(sc.InProc ? (byte)0xFF : (byte)0xFD, 0x01 | (!sc.NoCount ? 0x10 : 0), count, cmd);
        }

        static void Select(Scope sc, List<Tok> t)
        {
            int i = 1;
            if (i < t.Count && (t[i].U == "DISTINCT" || t[i].U == "ALL")) i++;
            if (i < t.Count && t[i].U == "TOP") i = t[i + 1].Is("(") ? TSql.Match(t, i + 1) + 1 : i + 2;
            if (i + 1 < t.Count && t[i].Kind == K.Var && t[i + 1].Is("="))
            {
                SelectAssign(sc, t, i);
                return;
            }
            List<string> names, decl;
            // SELECT ... INTO a new table is passed on with its INTO, which SQLite does not
            // accept. It therefore fails here, while SQL Server creates the table.
            var rows = Query(sc, TSql.Translate(t), out names, out decl);
            var items = TSql.SelectItems(t, 0, t.Count, sc);
            var hints = TSql.Align(items, names);
            var types = new List<SqlType>();
            for (int c = 0; c < names.Count; c++)
            {
                var ty = hints != null && c < hints.Count ? hints[c] : null;
                ty = ty ?? SqlType.Parse(decl[c]) ?? TSql.ViewType(sc, t, names[c]);
                if (ty == null)
                {
                    foreach (var r in rows)
                    {
                        if (r[c] == null) continue;
                        var vt = Values.TypeOfValue(r[c]);
                        if (ty == null || vt.Name == "float" || (vt.Name == "bigint" && ty.Name == "int") || vt.Length < 0) ty = vt;
                    }
                    // A column with no declared type, no hint and only NULL values is sent as int.
                    // SQL Server derives the type from the expression itself.
                    ty = ty ?? SqlType.Of("int");
                }
                types.Add(ty);
                if (ty.Name == "bit") foreach (var r in rows) if (r[c] is string) r[c] = Values.Convert(r[c], ty);
            }
            sc.RowCount = rows.Count;
            if (sc.Out == null) return;
            sc.Out.ColMetadata(names, types);
            foreach (var r in rows) sc.Out.Row(types, r);
            Done(sc, rows.Count, "SELECT");
        }

        static void SelectAssign(Scope sc, List<Tok> t, int first)
        {
            int end = first, d = 0;
            for (; end < t.Count; end++)
            {
                if (t[end].Is("(")) d++; else if (t[end].Is(")")) d--;
                else if (d == 0 && t[end].Kind == K.Word && (t[end].U == "FROM" || t[end].U == "WHERE" || t[end].U == "ORDER" || t[end].U == "GROUP" || t[end].U == "UNION")) break;
            }
            var targets = new List<Var>();
            var q = t.GetRange(0, first);
            foreach (var it in TSql.Split(t, first, end))
            {
                if (!t[it[0] + 1].Is("=")) throw new TSqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
                targets.Add(Lookup(sc, t[it[0]].Text));
                if (q.Count > first) q.Add(new Tok { Kind = K.Op, Text = "," });
                q.AddRange(t.GetRange(it[0] + 2, it[1] - it[0] - 2));
            }
            q.AddRange(t.GetRange(end, t.Count - end));
            List<string> names, decl;
            var rows = Query(sc, TSql.Translate(q), out names, out decl);
            foreach (var r in rows)
                for (int c = 0; c < targets.Count; c++) targets[c].Value = Values.Convert(r[c], targets[c].Type);
            sc.RowCount = rows.Count;
        }

        static void Dml(Scope sc, List<Tok> t)
        {
            t = new List<Tok>(t);
            // TRUNCATE becomes a plain DELETE. Where the identity column became INTEGER PRIMARY
            // KEY AUTOINCREMENT, numbering continues past the old values, while SQL Server's
            // TRUNCATE TABLE restarts the identity at its seed.
            if (t[0].U == "TRUNCATE") { t.RemoveRange(0, 2); t.Insert(0, new Tok { Kind = K.Word, Text = "DELETE" }); t.Insert(1, new Tok { Kind = K.Word, Text = "FROM" }); }
            else if (t[0].U == "INSERT" && t[1].U != "INTO") t.Insert(1, new Tok { Kind = K.Word, Text = "INTO" });
            else if (t[0].U == "DELETE" && t[1].U != "FROM") t.Insert(1, new Tok { Kind = K.Word, Text = "FROM" });
            if (t[0].U == "INSERT" && t.Any(x => x.U == "EXEC" || x.U == "EXECUTE")) throw new TSqlError(50000, "INSERT ... EXEC is not supported by this stand-in.");
            // Only UPDATE is rewritten for views. INSERT or DELETE on a view reaches SQLite, which
            // cannot write through a view that has no INSTEAD OF trigger, so it fails where SQL
            // Server changes the base table.
            var sql = (t[0].U == "UPDATE" ? ViewUpdate(sc, t) : null) ?? TSql.Translate(t);
            using (var st = sc.Db.Prepare(sql))
            {
                Bind(sc, st);
                st.Run();
            }
            sc.RowCount = sc.Db.Changes;
            Done(sc, sc.RowCount, t[0].U);
        }

        static readonly HashSet<string> NoAlias = new HashSet<string> { "ON", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "JOIN", "WHERE", "GROUP", "ORDER", "UNION" };

        /// <summary>UPDATE view SET ... [WHERE ...] whose changed columns all come from one base table,
        /// as SQL Server allows: the SQLite UPDATE of that table's rows behind the matching view rows.
        /// Null when the target is no view.</summary>
        static string ViewUpdate(Scope sc, List<Tok> t)
        {
            string viewSql = null;
            using (var q = sc.Db.Prepare("SELECT sql FROM sqlite_master WHERE type = 'view' AND name = @n COLLATE NOCASE"))
            {
                q.Bind(1, t[1].Text);
                if (q.Step()) viewSql = (string)q.Column(0);
            }
            if (viewSql == null || t.Count < 3 || !t[2].Is("SET")) return null;
            var v = Lexer.Lex(viewSql);
            int sel = v.FindIndex(x => x.U == "SELECT"), from = sel, d = 0;
            for (; from < v.Count; from++)
            {
                if (v[from].Is("(")) d++; else if (v[from].Is(")")) d--;
                else if (d == 0 && v[from].U == "FROM") break;
            }
            var cols = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase); // view column: alias, base column
            foreach (var it in TSql.Split(v, sel + 1, from))
            {
                int s = it[0], n = it[1] - s;
                if (n < 3 || !v[s].IsName || !v[s + 1].Is(".") || !v[s + 2].IsName) continue;
                if (n == 3) cols[v[s + 2].Text] = new[] { v[s].Text, v[s + 2].Text };
                else if (n == 4 || (n == 5 && v[s + 3].U == "AS")) cols[v[s + n - 1].Text] = new[] { v[s].Text, v[s + 2].Text };
            }
            var tables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase); // alias: table
            for (int i = from; i + 1 < v.Count; i++)
                if ((v[i].U == "FROM" || v[i].U == "JOIN") && v[i + 1].IsName)
                {
                    int a = i + 2;
                    if (a < v.Count && v[a].U == "AS") a++;
                    tables[a < v.Count && v[a].IsName && !NoAlias.Contains(v[a].U ?? "") ? v[a].Text : v[i + 1].Text] = v[i + 1].Text;
                }
            int where = 3;
            for (d = 0; where < t.Count; where++)
            {
                if (t[where].Is("(")) d++; else if (t[where].Is(")")) d--;
                else if (d == 0 && t[where].U == "WHERE") break;
            }
            string alias = null;
            var set = new List<string>();
            foreach (var it in TSql.Split(t, 3, where))
            {
                string[] col;
                if (!cols.TryGetValue(t[it[0]].Text, out col))
                    throw new TSqlError(4406, "Update or insert of view or function '" + t[1].Text + "' failed because it contains a derived or constant field.");
                if (alias != null && !string.Equals(alias, col[0], StringComparison.OrdinalIgnoreCase))
                    throw new TSqlError(4405, "View or function '" + t[1].Text + "' is not updatable because the modification affects multiple base tables.");
                alias = col[0];
                set.Add(TSql.Quote(col[1]) + " = " + TSql.Emit(t, it[0] + 2, it[1]));
            }
            int at = v[sel].Pos + 6;
            return "UPDATE " + TSql.Quote(tables[alias]) + " SET " + string.Join(", ", set) + " WHERE rowid IN (SELECT __rid FROM ("
                + viewSql.Substring(v[sel].Pos, 6) + " " + TSql.Quote(alias) + ".rowid AS __rid," + viewSql.Substring(at) + ")"
                + (where < t.Count ? " WHERE " + TSql.Emit(t, where + 1, t.Count) : "") + ")";
        }

        static void Exec(Scope sc, List<Tok> t)
        {
            int i = 1;
            string retVar = null;
            if (i + 1 < t.Count && t[i].Kind == K.Var && t[i + 1].Is("=")) { retVar = t[i].Text; i += 2; }
            if (t[i].Is("("))
            {
                var text = Values.ToText(Eval(sc, t, i, t.Count));
                var inner = new Scope { S = sc.S, E = sc.E, InProc = sc.InProc };
                RunList(inner, new Parser(text).ParseAll());
                return;
            }
            var name = t[i].Text;
            i++;
            var args = new List<Arg>();
            foreach (var part in TSql.Split(t, i, t.Count))
            {
                int s = part[0], e = part[1];
                var a = new Arg();
                if (e - s >= 3 && t[s].Kind == K.Var && t[s + 1].Is("=")) { a.Name = t[s].Text; s += 2; }
                if (t[e - 1].U == "OUTPUT" || t[e - 1].U == "OUT") { a.Output = true; e--; }
                if (e - s == 1 && t[s].U == "DEFAULT") continue;
                if (e - s == 1 && t[s].Kind == K.Var && !t[s].Text.StartsWith("@@"))
                {
                    a.Target = Lookup(sc, t[s].Text); a.Value = a.Target.Value;
                }
                else if (e - s == 1 && t[s].Kind == K.Word) a.Value = t[s].U == "NULL" ? null : t[s].Text;
                else a.Value = Eval(sc, t, s, e);
                args.Add(a);
            }
            int status;
            if (string.Equals(name, "sp_executesql", StringComparison.OrdinalIgnoreCase)) throw new TSqlError(50000, "EXEC sp_executesql inside a batch is not supported by this stand-in.");
            status = Call(sc, name, args);
            if (retVar != null) Lookup(sc, retVar).Value = (long)status;
        }

        static Procedure GetProc(Scope sc, string name)
        {
            Procedure p;
            var key = sc.S.Catalog + "." + name;
            if (sc.E.Procs.TryGetValue(key, out p)) return p;
            string src = null;
            using (var st = sc.Db.Prepare("SELECT source FROM __procedures WHERE name = @n"))
            {
                st.Bind(1, name);
                if (st.Step()) src = (string)st.Column(0);
            }
            if (src == null) throw new TSqlError(2812, "Could not find stored procedure '" + name + "'.");
            p = ParseProc(src);
            sc.E.Procs[key] = p;
            return p;
        }

        static int Call(Scope caller, string name, List<Arg> args)
        {
            var p = GetProc(caller, name);
            var sc = new Scope { S = caller.S, E = caller.E, InProc = true, NoCount = caller.NoCount };
            var given = new bool[p.Params.Count];
            for (int i = 0; i < args.Count; i++)
            {
                int idx = args[i].Name == null ? i : p.Params.FindIndex(x => string.Equals(x.Name, args[i].Name, StringComparison.OrdinalIgnoreCase));
                if (idx < 0 || idx >= p.Params.Count) throw new TSqlError(8145, (args[i].Name ?? "Parameter " + (i + 1)) + " is not a parameter for procedure " + name + ".");
                var d = p.Params[idx];
                sc.Vars[d.Name] = new Var { Type = d.Type, Value = Values.Convert(args[i].Value, d.Type) };
                given[idx] = true;
            }
            for (int i = 0; i < p.Params.Count; i++)
            {
                if (given[i]) continue;
                var d = p.Params[i];
                if (d.Default == null) throw new TSqlError(201, "Procedure or function '" + name + "' expects parameter '" + d.Name + "', which was not supplied.");
                sc.Vars[d.Name] = new Var { Type = d.Type, Value = Values.Convert(Eval(sc, d.Default, 0, d.Default.Count), d.Type) };
            }
            RunList(sc, p.Body);
            for (int i = 0; i < args.Count; i++)
            {
                if (!args[i].Output || args[i].Target == null) continue;
                int idx = args[i].Name == null ? i : p.Params.FindIndex(x => string.Equals(x.Name, args[i].Name, StringComparison.OrdinalIgnoreCase));
                args[i].Target.Value = Values.Convert(sc.Vars[p.Params[idx].Name].Value, args[i].Target.Type);
            }
            caller.RowCount = sc.RowCount;
            return sc.ReturnValue;
        }

        static Procedure ParseProc(string src)
        {
            var t = Lexer.Lex(src);
            TSql.StripSchema(t);
            var p = new Procedure { Name = t[2].Text };
            int i = 3;
            if (i < t.Count && t[i].Is(";")) i += 2;
            bool paren = i < t.Count && t[i].Is("(");
            if (paren) i++;
            while (i < t.Count && t[i].Kind == K.Var)
            {
                var d = new Declared { Name = t[i].Text };
                i++;
                if (t[i].U == "AS") i++;
                int ts = i;
                i++;
                if (i < t.Count && t[i].Is("(")) i = TSql.Match(t, i) + 1;
                d.Type = SqlType.Parse(TSql.Raw(t, ts, i));
                if (t[i].U == "VARYING") i++;
                if (t[i].Is("="))
                {
                    int s = ++i;
                    if (t[i].Is("-") || t[i].Is("+")) i++;
                    i++;
                    d.Default = t.GetRange(s, i - s);
                }
                if (t[i].U == "OUTPUT" || t[i].U == "OUT") { d.Output = true; i++; }
                if (t[i].U == "READONLY") i++;
                p.Params.Add(d);
                if (t[i].Is(",")) i++;
            }
            if (paren && t[i].Is(")")) i++;
            if (t[i].U == "WITH") { i++; while (t[i].U != "AS") i++; }
            if (t[i].U != "AS") throw new TSqlError(102, "Incorrect syntax near '" + t[i].Text + "' in procedure " + p.Name + ".");
            p.Body = new Parser(src.Substring(t[i].Pos + 2)).ParseAll();
            return p;
        }

        static void CreateProc(Scope sc, Stmt st)
        {
            var p = ParseProc(st.Text);
            var name = TSql.PlainName(p.Name);
            var src = Regex.Replace(st.Text, @"^\s*ALTER", "CREATE", RegexOptions.IgnoreCase);
            bool alter = st.T[0].U == "ALTER";
            // Names are checked only against other procedures in __procedures. SQL Server also
            // refuses a procedure named like an existing table or view.
            using (var s = sc.Db.Prepare((alter ? "INSERT OR REPLACE" : "INSERT") + " INTO __procedures (name, source) VALUES (@n, @s)"))
            {
                s.Bind(1, name); s.Bind(2, src);
                try { s.Run(); }
                catch (SqliteException) { throw new TSqlError(2714, "There is already an object named '" + name + "' in the database."); }
            }
            sc.E.Procs.Remove(sc.S.Catalog + "." + name);
        }

        static void CreateView(Scope sc, Stmt st)
        {
            var t = st.T;
            int asAt = 3;
            if (t[asAt].Is("(")) asAt = TSql.Match(t, asAt) + 1;
            if (t[asAt].U == "WITH") asAt += 2;
            var name = t[2].Text;
            var cols = t[3].Is("(") ? "(" + string.Join(", ", TSql.Split(t, 4, TSql.Match(t, 3)).Select(c => TSql.Quote(t[c[0]].Text))) + ")" : "";
            if (t[0].U == "ALTER") sc.Db.Execute("DROP VIEW IF EXISTS " + TSql.Quote(name));
            sc.Db.Execute("CREATE VIEW " + TSql.Quote(name) + cols + " AS " + TSql.Emit(t, asAt + 1, t.Count));
            using (var del = sc.Db.Prepare("DELETE FROM __viewtypes WHERE view = @v")) { del.Bind(1, name); del.Run(); }
            var select = t.GetRange(asAt + 1, t.Count - asAt - 1);
            List<SqlType> hints;
            using (var q = sc.Db.Prepare("SELECT * FROM " + TSql.Quote(name)))
                hints = TSql.Align(TSql.SelectItems(select, 0, select.Count, sc), Enumerable.Range(0, q.ColumnCount).Select(q.ColumnName).ToList());
            using (var q = sc.Db.Prepare("SELECT * FROM " + TSql.Quote(name)))
                for (int c = 0; c < q.ColumnCount; c++)
                {
                    var ty = q.DeclType(c) == null && hints != null && c < hints.Count ? hints[c] : null;
                    if (ty == null) continue;
                    using (var ins = sc.Db.Prepare("INSERT OR REPLACE INTO __viewtypes (view, col, type) VALUES (@v, @c, @t)"))
                    {
                        ins.Bind(1, name); ins.Bind(2, q.ColumnName(c)); ins.Bind(3, ty.ToString()); ins.Run();
                    }
                }
        }

        static void Drop(Scope sc, List<Tok> t)
        {
            var what = t[1].U;
            int i = 2;
            bool ifExists = t[i].U == "IF" && t[i + 1].U == "EXISTS";
            if (ifExists) i += 2;
            foreach (var part in TSql.Split(t, i, t.Count))
            {
                var name = TSql.PlainName(t[part[1] - 1].Text);
                if (what == "PROC" || what == "PROCEDURE")
                {
                    using (var s = sc.Db.Prepare("DELETE FROM __procedures WHERE name = @n")) { s.Bind(1, name); s.Run(); }
                    if (sc.Db.Changes == 0 && !ifExists) throw new TSqlError(3701, "Cannot drop the procedure '" + name + "', because it does not exist.");
                    sc.E.Procs.Remove(sc.S.Catalog + "." + name);
                }
                else if (what == "TABLE" || what == "VIEW")
                    sc.Db.Execute("DROP " + what + (ifExists ? " IF EXISTS " : " ") + TSql.Quote(name));
            }
        }

        /// <summary>CREATE TABLE: SQL Server column types are kept as SQLite declared types (the result
        /// metadata reads them back); text columns compare as SQL Server does; IDENTITY columns take
        /// the rowid.</summary>
        static void CreateTable(Scope sc, List<Tok> t)
        {
            int open = 3;
            while (!t[open].Is("(")) open++;
            var name = t[2].Text;
            // A #name table becomes a SQLite TEMP table on the catalog's single connection, which
            // every session shares. It is therefore seen by all connections using that catalog and
            // lasts until the engine closes. In SQL Server, a local temporary table belongs to its
            // session and goes when that session, or the procedure that made it, ends.
            bool temp = name.StartsWith("#");
            int close = TSql.Match(t, open);
            var cols = new List<string[]>(); // name, type, attrs
            var pk = new List<string>(); var uniques = new List<string>();
            string identity = null; var identityIsPk = false;
            var colDefs = new List<Tuple<string, SqlType, bool, string, bool>>(); // name, type, notnull, default, identity
            foreach (var part in TSql.Split(t, open + 1, close))
            {
                int s = part[0], e = part[1];
                if (t[s].U == "CONSTRAINT") s += 2;
                var u = t[s].U;
                if (u == "PRIMARY" || u == "UNIQUE")
                {
                    int p = s;
                    while (!t[p].Is("(")) p++;
                    var list = TSql.Split(t, p + 1, TSql.Match(t, p)).Select(c => t[c[0]].Text).ToList();
                    if (u == "PRIMARY") pk = list; else uniques.Add("UNIQUE (" + string.Join(", ", list.Select(TSql.Quote)) + ")");
                    continue;
                }
                // CHECK and FOREIGN KEY constraints, including the column-level CHECK and
                // REFERENCES clauses below, are read past and never enforced. SQL Server rejects
                // rows that break them.
                if (u == "FOREIGN" || u == "CHECK" || u == "INDEX") continue;
                var col = t[s].Text;
                int i = s + 1, ts = i;
                i++;
                if (i < e && t[i].Is("(")) i = TSql.Match(t, i) + 1;
                var type = SqlType.Parse(TSql.Raw(t, ts, i));
                bool notNull = false, ident = false; string def = null;
                while (i < e)
                {
                    var w = t[i].U;
                    if (w == "NOT" && t[i + 1].U == "NULL") { notNull = true; i += 2; }
                    else if (w == "NULL") i++;
                    else if (w == "IDENTITY") { ident = true; i++; if (i < e && t[i].Is("(")) i = TSql.Match(t, i) + 1; }
                    else if (w == "PRIMARY") { pk = new List<string> { col }; i += 2; }
                    else if (w == "CONSTRAINT") i += 2;
                    else if (w == "DEFAULT")
                    {
                        int ds = ++i;
                        if (t[i].Is("(")) i = TSql.Match(t, i) + 1;
                        else { if (t[i].Is("-")) i++; i++; if (i < e && t[i].Is("(")) i = TSql.Match(t, i) + 1; }
                        def = "(" + TSql.Emit(t, ds, i, true) + ")";
                    }
                    else if (w == "REFERENCES") { i += 2; if (i < e && t[i].Is("(")) i = TSql.Match(t, i) + 1; while (i < e && t[i].U == "ON") i += 3; }
                    else if (w == "CHECK") i = TSql.Match(t, i + 1) + 1;
                    else if (w == "COLLATE") i += 2;
                    else if (w == "UNIQUE") { uniques.Add("UNIQUE (" + TSql.Quote(col) + ")"); i++; }
                    else i++; // CLUSTERED, NONCLUSTERED, ROWGUIDCOL, ASC ...
                }
                // The seed and increment in IDENTITY(seed, increment) were skipped above, so
                // values follow SQLite's rowid numbering rather than the given seed and step as in
                // SQL Server.
                if (ident) identity = col;
                colDefs.Add(Tuple.Create(col, type, notNull, def, ident));
            }
            identityIsPk = identity != null && pk.Count == 1 && string.Equals(pk[0], identity, StringComparison.OrdinalIgnoreCase);
            var sb = new StringBuilder("CREATE " + (temp ? "TEMP " : "") + "TABLE " + TSql.Quote(name) + " (");
            for (int c = 0; c < colDefs.Count; c++)
            {
                var d = colDefs[c];
                if (c > 0) sb.Append(", ");
                sb.Append(TSql.Quote(d.Item1)).Append(' ');
                if (d.Item5 && identityIsPk) { sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT"); continue; }
                sb.Append(d.Item2.ToSqlite());
                if (d.Item2.IsString || d.Item2.IsGuid) sb.Append(" COLLATE TSQL");
                if (d.Item3 && !d.Item5) sb.Append(" NOT NULL");
                if (d.Item4 != null) sb.Append(" DEFAULT ").Append(d.Item4);
            }
            if (pk.Count > 0 && !identityIsPk) sb.Append(", PRIMARY KEY (").Append(string.Join(", ", pk.Select(TSql.Quote))).Append(")");
            foreach (var u in uniques) sb.Append(", ").Append(u);
            sb.Append(")");
            sc.Db.Execute(sb.ToString());
            // In both identity forms, an explicit value inserted into the identity column is kept
            // as given. SQL Server refuses explicit identity values unless IDENTITY_INSERT is ON.
            if (identity != null && !identityIsPk)
                sc.Db.Execute("CREATE TRIGGER " + TSql.Quote(name + "__identity") + " AFTER INSERT ON " + TSql.Quote(name) + " WHEN NEW." + TSql.Quote(identity) + " IS NULL BEGIN UPDATE " + TSql.Quote(name) + " SET " + TSql.Quote(identity) + " = NEW.rowid WHERE rowid = NEW.rowid; END");
        }
    }
}
