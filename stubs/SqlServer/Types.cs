// Stand-in for Microsoft SQL Server (part of stubs/SqlServer): SQL Server types, value
// conversions and the T-SQL built-in functions that SQLite lacks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>A declared SQL Server type such as int, decimal(10,2) or nvarchar(max).</summary>
    public class SqlType
    {
        public string Name;          // lower case base name
        public int Length = -1;      // -1: max or none
        public int Precision = 18, Scale;

        public static SqlType Parse(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            var m = Regex.Match(text.Trim(), @"^\[?([A-Za-z_0-9]+)\]?\s*(?:\(\s*(\w+|-1)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.CultureInvariant);
            if (!m.Success) return null;
            var t = new SqlType { Name = m.Groups[1].Value.ToLowerInvariant() };
            if (t.Name == "integer") t.Name = "int";
            if (t.Name == "sysname") { t.Name = "nvarchar"; t.Length = 128; }
            if (t.Name == "timestamp" || t.Name == "rowversion") { t.Name = "varbinary"; t.Length = 8; }
            if (m.Groups[2].Success)
            {
                int n;
                if (int.TryParse(m.Groups[2].Value, out n)) { t.Length = n; t.Precision = n; }
                if (m.Groups[3].Success) t.Scale = int.Parse(m.Groups[3].Value);
                else if (t.IsDecimal) t.Scale = 0;
            }
            else if (t.Name == "char" || t.Name == "nchar" || t.Name == "varchar" || t.Name == "nvarchar" || t.Name == "binary" || t.Name == "varbinary") t.Length = 1;
            if (t.Name == "money" || t.Name == "smallmoney") { t.Precision = 19; t.Scale = 4; }
            return t;
        }

        public static SqlType Of(string text) { return Parse(text); }

        public bool IsInteger { get { return Name == "int" || Name == "bigint" || Name == "smallint" || Name == "tinyint" || Name == "bit"; } }
        public bool IsDecimal { get { return Name == "decimal" || Name == "numeric"; } }
        public bool IsMoney { get { return Name == "money" || Name == "smallmoney"; } }
        public bool IsFloat { get { return Name == "float" || Name == "real"; } }
        public bool IsDate { get { return Name == "datetime" || Name == "smalldatetime" || Name == "date" || Name == "datetime2" || Name == "time" || Name == "datetimeoffset"; } }
        public bool IsString { get { return Name.EndsWith("char") || Name == "text" || Name == "ntext" || Name == "xml"; } }
        public bool IsBinary { get { return Name.EndsWith("binary") || Name == "image"; } }
        public bool IsGuid { get { return Name == "uniqueidentifier"; } }

        public override string ToString()
        {
            if (IsDecimal) return Name + "(" + Precision + "," + Scale + ")";
            if ((IsString || IsBinary) && Name != "text" && Name != "ntext" && Name != "image") return Name + "(" + (Length < 0 ? "max" : Length.ToString()) + ")";
            return Name;
        }

        /// <summary>The type SQLite is told in CREATE TABLE (SQLite rejects "max").</summary>
        public string ToSqlite()
        {
            var s = ToString();
            return s.Replace("(max)", "(-1)");
        }
    }

    /// <summary>Conversions between SQLite values and SQL Server types.</summary>
    public static class Values
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        /// <summary>Stored form of a datetime, rounded to SQL Server's 1/300 second so that a value
        /// read by a client and sent back compares equal.</summary>
        public static string Date(DateTime d)
        {
            var ticks300 = Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
            return d.Date.AddMilliseconds(Math.Round(ticks300 / 0.3)).ToString(DateFormat, Inv);
        }

        public static DateTime ToDate(object o)
        {
            if (o is DateTime) return (DateTime)o;
            if (o is long || o is double) return new DateTime(1900, 1, 1).AddDays(System.Convert.ToDouble(o));
            var s = o.ToString().Trim();
            DateTime d;
            if (DateTime.TryParseExact(s, new[] { DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss" }, Inv, DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
            throw new TSqlError(241, "Conversion failed when converting date and/or time from character string.");
        }

        public static double ToDouble(object o)
        {
            if (o is long) return (long)o;
            if (o is double) return (double)o;
            if (o is byte[]) return 0;
            double d;
            if (double.TryParse(o.ToString().Trim(), NumberStyles.Float, Inv, out d)) return d;
            throw new TSqlError(8114, "Error converting data type varchar to numeric.");
        }

        public static long ToLong(object o)
        {
            if (o is long) return (long)o;
            if (o is double) return (long)Math.Truncate((double)o);
            long l;
            var s = o.ToString().Trim();
            if (long.TryParse(s, NumberStyles.Integer, Inv, out l)) return l;
            // Here "true" and "false" give 1 and 0. SQL Server accepts these strings only for bit
            // and fails when converting them to int.
            if (string.Equals(s, "true", StringComparison.OrdinalIgnoreCase)) return 1;
            if (string.Equals(s, "false", StringComparison.OrdinalIgnoreCase)) return 0;
            throw new TSqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
        }

        public static string ToText(object o)
        {
            // This format keeps up to 12 decimals and never uses scientific notation. SQL Server's
            // default float-to-string style keeps at most six significant digits and switches to
            // scientific notation.
            if (o is double) return ((double)o).ToString("0.############", Inv);
            if (o is long) return ((long)o).ToString(Inv);
            if (o is byte[]) return Encoding.UTF8.GetString((byte[])o);
            return o.ToString();
        }

        /// <summary>Converts a value to the SQLite form stored for type t (CONVERT, CAST, assignment).</summary>
        public static object Convert(object o, SqlType t, int style = 0)
        {
            if (o == null || t == null) return o;
            if (t.Name == "bit")
            {
                if (o is string) { var s = ((string)o).Trim(); return string.Equals(s, "true", StringComparison.OrdinalIgnoreCase) ? 1L : string.Equals(s, "false", StringComparison.OrdinalIgnoreCase) ? 0L : (ToDouble(s) != 0 ? 1L : 0L); }
                return ToDouble(o) != 0 ? 1L : 0L;
            }
            if (t.IsInteger)
            {
                // A string with a decimal point is truncated here, so '1.9' becomes 1. SQL Server
                // fails that conversion to an integer type.
                if (o is string && ((string)o).Contains(".")) return (long)Math.Truncate(ToDouble(o));
                return ToLong(o);
            }
            // Only the scale is applied. A value too large for the declared precision comes back
            // unchanged, where SQL Server raises an arithmetic overflow error.
            if (t.IsDecimal || t.IsMoney) return Math.Round(ToDouble(o), t.Scale, MidpointRounding.AwayFromZero);
            if (t.IsFloat) return ToDouble(o);
            if (t.IsDate)
            {
                if (t.Name == "date") return ToDate(o).ToString("yyyy-MM-dd", Inv) + " 00:00:00.000";
                return Date(ToDate(o));
            }
            if (t.IsGuid)
            {
                if (o is byte[]) return new Guid((byte[])o).ToString().ToUpperInvariant();
                Guid g;
                if (!Guid.TryParse(o.ToString(), out g)) throw new TSqlError(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                return g.ToString().ToUpperInvariant();
            }
            if (t.IsString)
            {
                string s;
                if (o is string && style > 0 && LooksLikeDate((string)o)) s = DateStyle(ToDate(o), style);
                else s = ToText(o);
                if (t.Length > 0 && s.Length > t.Length) s = s.Substring(0, t.Length);
                return s;
            }
            if (t.IsBinary) return o is byte[] ? o : Encoding.UTF8.GetBytes(ToText(o));
            return o;
        }

        static bool LooksLikeDate(string s) { return Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d"); }

        static string DateStyle(DateTime d, int style)
        {
            switch (style)
            {
                case 23: case 126: return style == 23 ? d.ToString("yyyy-MM-dd", Inv) : d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
                case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 21: case 121: return d.ToString(DateFormat, Inv);
                case 102: return d.ToString("yyyy.MM.dd", Inv);
                case 111: return d.ToString("yyyy/MM/dd", Inv);
                case 112: return d.ToString("yyyyMMdd", Inv);
                case 8: case 108: return d.ToString("HH:mm:ss", Inv);
                case 101: return d.ToString("MM/dd/yyyy", Inv);
                case 103: return d.ToString("dd/MM/yyyy", Inv);
                default: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
            }
        }

        /// <summary>SQL Server type of a value whose declared type is unknown.</summary>
        public static SqlType TypeOfValue(object o)
        {
            if (o is long) return SqlType.Of((long)o > int.MaxValue || (long)o < int.MinValue ? "bigint" : "int");
            if (o is double) return SqlType.Of("float");
            if (o is byte[]) return SqlType.Of("varbinary(max)");
            if (o is string && ((string)o).Length > 4000) return SqlType.Of("nvarchar(max)");
            return SqlType.Of("nvarchar(4000)");
        }
    }

    /// <summary>An error that reaches the client as a SqlException.</summary>
    public class TSqlError : Exception
    {
        public int Number; public byte Class = 16;
        public TSqlError(int number, string msg) : base(msg) { Number = number; }
    }

    /// <summary>The T-SQL functions that the translation maps to SQLite functions named tsql_*.</summary>
    static class Functions
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Dictionary<string, Regex> likeCache = new Dictionary<string, Regex>();

        /// <summary>SQL Server's default collation: case-insensitive, trailing spaces ignored.</summary>
        public static int Compare(string a, string b)
        {
            // Ordering is by upper-cased UTF-16 code unit, not by the dictionary order of SQL
            // Server's collation, so punctuation and letters can sort differently than in SQL
            // Server.
            return string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
        }

        public static void Register(SqliteDb db)
        {
            db.Collation("TSQL", Compare);
            db.Function("tsql_getdate", 0, a => Values.Date(DateTime.Now));
            db.Function("tsql_getutcdate", 0, a => Values.Date(DateTime.UtcNow));
            db.Function("tsql_newid", 0, a => Guid.NewGuid().ToString().ToUpperInvariant());
            db.Function("tsql_len", 1, a => a[0] == null ? null : (object)(long)Values.ToText(a[0]).TrimEnd(' ').Length);
            db.Function("tsql_charindex", 2, a => CharIndex(a[0], a[1], 1));
            db.Function("tsql_charindex", 3, a => CharIndex(a[0], a[1], a[2] == null ? 1 : Values.ToLong(a[2])));
            // A negative length gives an empty string here, where SQL Server's LEFT raises an
            // invalid length error.
            db.Function("tsql_left", 2, a => a[0] == null || a[1] == null ? null : Sub(Values.ToText(a[0]), 0, (int)Values.ToLong(a[1])));
            db.Function("tsql_right", 2, a =>
            {
                if (a[0] == null || a[1] == null) return null;
                var s = Values.ToText(a[0]); int n = Math.Min(s.Length, (int)Math.Max(0, Values.ToLong(a[1])));
                return s.Substring(s.Length - n);
            });
            db.Function("tsql_add", 2, a => Add(a[0], a[1]));
            db.Function("tsql_convert", 2, a => Values.Convert(a[1], CastType((string)a[0])));
            db.Function("tsql_convert", 3, a => Values.Convert(a[1], CastType((string)a[0]), a[2] == null ? 0 : (int)Values.ToLong(a[2])));
            db.Function("tsql_dateadd", 3, a => a[1] == null || a[2] == null ? null : Values.Date(DateAdd((string)a[0], Values.ToDouble(a[1]), Values.ToDate(a[2]))));
            db.Function("tsql_datediff", 3, a => a[1] == null || a[2] == null ? null : (object)DateDiff((string)a[0], Values.ToDate(a[1]), Values.ToDate(a[2])));
            db.Function("tsql_datepart", 2, a => a[1] == null ? null : (object)DatePart((string)a[0], Values.ToDate(a[1])));
            // Bytes of a value: strings count as nvarchar, as LINQ to SQL's DATALENGTH(@p) / 2 expects.
            db.Function("tsql_datalength", 1, a => a[0] == null ? null : (object)(a[0] is byte[] ? (long)((byte[])a[0]).Length : a[0] is string ? 2L * ((string)a[0]).Length : 8L));
            // SQL Server's ISNUMERIC also returns 1 for strings such as '$' or a lone '+', which
            // this parse rejects.
            db.Function("tsql_isnumeric", 1, a => { double d; return a[0] != null && double.TryParse(Values.ToText(a[0]), NumberStyles.Float, Inv, out d) ? 1L : 0L; });
            // A negative count gives an empty string here, while SQL Server's REPLICATE returns
            // NULL.
            db.Function("tsql_replicate", 2, a => a[0] == null ? null : new StringBuilder().Insert(0, Values.ToText(a[0]), (int)Math.Max(0, Values.ToLong(a[1]))).ToString());
            // The result here is always a double, while SQL Server's FLOOR and CEILING keep the
            // input's type, so an int stays an int there.
            db.Function("tsql_floor", 1, a => a[0] == null ? null : (object)Math.Floor(Values.ToDouble(a[0])));
            db.Function("tsql_ceiling", 1, a => a[0] == null ? null : (object)Math.Ceiling(Values.ToDouble(a[0])));
            db.Function("like", 2, a => Like(a[1], a[0], null));
            db.Function("like", 3, a => Like(a[1], a[0], a[2] as string));
            db.Function("tsql_object_id", 1, a => ObjectId(db, a[0] as string));
        }

        /// <summary>CAST and CONVERT to a character type without a length mean 30 characters.</summary>
        public static SqlType CastType(string text)
        {
            var t = SqlType.Parse(text);
            if (t != null && (t.IsString || t.IsBinary) && !text.Contains("(")) t.Length = 30;
            return t;
        }

        static object ObjectId(SqliteDb db, string name)
        {
            if (name == null) return null;
            name = TSql.PlainName(name);
            using (var st = db.Prepare("SELECT 1 FROM sqlite_master WHERE name = @n COLLATE NOCASE UNION ALL SELECT 1 FROM __procedures WHERE name = @n COLLATE NOCASE"))
            {
                st.Bind(1, name);
                // Any name that is found gives 1, not the object's own id as in SQL Server, so the
                // returned value cannot tell two objects apart.
                return st.Step() ? (object)1L : null;
            }
        }

        static string Sub(string s, int start, int len)
        {
            if (start >= s.Length || len <= 0) return "";
            return s.Substring(start, Math.Min(len, s.Length - start));
        }

        static object CharIndex(object find, object s, long start)
        {
            if (find == null || s == null) return null;
            var f = Values.ToText(find); var str = Values.ToText(s);
            int from = (int)Math.Max(0, start - 1);
            if (from > str.Length) return 0L;
            return (long)(str.IndexOf(f, from, StringComparison.OrdinalIgnoreCase) + 1);
        }

        /// <summary>T-SQL "+": strings concatenate, numbers add.</summary>
        static object Add(object a, object b)
        {
            if (a == null || b == null) return null;
            bool sa = a is string, sb = b is string;
            if (sa && sb) return (string)a + (string)b;
            if (sa || sb)
            {
                double d;
                var s = (string)(sa ? a : b);
                if (!double.TryParse(s, NumberStyles.Float, Inv, out d))
                {
                    // A date-like string plus a number gives that date moved by that many days, so
                    // '2020-01-01' + 1 gives the next day. SQL Server instead fails converting
                    // such a string to int.
                    if (System.Text.RegularExpressions.Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d")) return Values.Date(Values.ToDate(s).AddDays(Values.ToDouble(sa ? b : a)));
                    throw new TSqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
                }
                if (sa) a = d; else b = d;
            }
            if (a is long && b is long) return (long)a + (long)b;
            return Values.ToDouble(a) + Values.ToDouble(b);
        }

        static object Like(object value, object pattern, string escape)
        {
            if (value == null || pattern == null) return null;
            var p = Values.ToText(pattern);
            var key = p + "\u0001" + escape;
            Regex re;
            lock (likeCache)
            {
                if (!likeCache.TryGetValue(key, out re))
                {
                    var sb = new StringBuilder("^");
                    for (int i = 0; i < p.Length; i++)
                    {
                        char c = p[i];
                        if (escape != null && escape.Length > 0 && c == escape[0] && i + 1 < p.Length) { sb.Append(Regex.Escape(p[++i].ToString())); continue; }
                        if (c == '%') sb.Append(".*");
                        else if (c == '_') sb.Append('.');
                        else if (c == '[')
                        {
                            int close = p.IndexOf(']', i + 1);
                            if (close < 0) { sb.Append(@"\["); continue; }
                            var set = p.Substring(i + 1, close - i - 1);
                            sb.Append('[').Append(set.StartsWith("^") ? "^" + set.Substring(1).Replace("\\", "\\\\") : set.Replace("\\", "\\\\")).Append(']');
                            i = close;
                        }
                        else sb.Append(Regex.Escape(c.ToString()));
                    }
                    re = new Regex(sb.Append(" *$").ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
                    likeCache[key] = re;
                }
            }
            return re.IsMatch(Values.ToText(value)) ? 1L : 0L;
        }

        static string Part(string p)
        {
            switch (p.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: throw new TSqlError(155, "'" + p + "' is not a recognized datepart option.");
            }
        }

        static DateTime DateAdd(string part, double n, DateTime d)
        {
            int i = (int)n;
            switch (Part(part))
            {
                case "year": return d.AddYears(i);
                case "quarter": return d.AddMonths(3 * i);
                case "month": return d.AddMonths(i);
                case "week": return d.AddDays(7 * i);
                case "hour": return d.AddHours(i);
                case "minute": return d.AddMinutes(i);
                case "second": return d.AddSeconds(i);
                case "millisecond": return d.AddMilliseconds(i);
                default: return d.AddDays(i);
            }
        }

        static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (Part(part))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "week": return ((long)(b.Date - a.Date).TotalDays + (int)a.DayOfWeek) / 7;
                case "hour": return (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
                case "minute": return (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
                case "second": return (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
                case "millisecond": return (long)(b - a).TotalMilliseconds;
                default: return (long)(b.Date - a.Date).TotalDays;
            }
        }

        static long Trunc(DateTime d, long unit) { return d.Ticks - d.Ticks % unit; }

        static long DatePart(string part, DateTime d)
        {
            switch (Part(part))
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "week": return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                // Sunday is always 1 here, as under SQL Server's default DATEFIRST of 7; this code
                // never reads a SET DATEFIRST setting, and the week case above likewise always
                // starts weeks on Sunday.
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                case "millisecond": return d.Millisecond;
                default: return d.Day;
            }
        }
    }
}
