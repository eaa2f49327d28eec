/*
 * Stand-in for the POS vendor's Windows program "无线点菜服务器" (wireless ordering server), the
 * partner of the bridge 008_VELTELIX. Not the vendor's program: a small window of that title that
 * starts the bridge with its own window handle as the argument, takes the bridge's handshake
 * (message 0x500 whose lParam is the bridge's handle), and answers each command file T{n}.TXT in
 * the exchange folder with R{n}.TXT and message 0x500 with lParam n, in the layout of the 中软
 * dialect the bridge speaks with its default OEM. It keeps simple state: logged-in terminals, the
 * tables (from 包房名称表.TXT in the exchange folder, code 4 bytes + name, plus any table it is
 * sent), which are open, and the dishes ordered, returned and served on each. Table status in its
 * answers: 1 idle, 2 in use.
 *
 *     mono PosServer.exe [EXCHANGE_FOLDER] [BRIDGE_EXE] [--staff WORKNO:PASSWORD ...]
 *
 * --staff adds a member of staff: a login (DL) then needs a work number and password of them
 * (without any, every login is accepted).
 * The folder (default Exchange beside it) is written to the bridge's setting ExchangeFolder before
 * the bridge (default VELTELIX.exe beside it) is started; closing the window closes the bridge.
 */
namespace PosServer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Win32;

    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var home = AppDomain.CurrentDomain.BaseDirectory;
            var staff = new Dictionary<string, string>();
            var rest = new List<string>();
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--staff" && i + 1 < args.Length)
                {
                    var s = args[++i].Split(':');
                    staff[s[0]] = s[1];
                }
                else rest.Add(args[i]);
            }
            var folder = Path.GetFullPath(rest.Count > 0 ? rest[0] : Path.Combine(home, "Exchange"));
            var bridge = rest.Count > 1 ? rest[1] : Path.Combine(home, "VELTELIX.exe");
            Application.Run(new ServerForm(folder, bridge, staff));
        }
    }

    /// <summary>The window of the POS program: the bridge's partner for messages 0x500.</summary>
    public class ServerForm : Form
    {
        [DllImport("user32.dll ")]
        private static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        private const int WM_CLOSE = 0x10;
        private const int WM_BRIDGE = 0x500;

        private readonly string _folder;
        private readonly string _bridgePath;
        private readonly Pos _pos;
        private readonly TextBox _log;
        private IntPtr _bridge;

        public ServerForm(string folder, string bridgePath, Dictionary<string, string> staff)
        {
            _folder = folder;
            _bridgePath = bridgePath;
            Directory.CreateDirectory(folder);
            _pos = new Pos(Path.Combine(folder, "包房名称表.TXT")) { Staff = staff };
            Text = "无线点菜服务器";
            Width = 640;
            Height = 400;
            _log = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            Controls.Add(_log);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Log("交换目录：" + _folder);
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\WX"))
                key.SetValue("ExchangeFolder", _folder);
            var bridge = Process.Start(new ProcessStartInfo(_bridgePath, Handle.ToInt64().ToString()) { UseShellExecute = false });
            Log("启动接口程序 " + _bridgePath + " pid " + bridge.Id + " 句柄参数 " + Handle.ToInt64());
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_bridge != IntPtr.Zero)
                PostMessage(_bridge, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            base.OnFormClosed(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg != WM_BRIDGE)
            {
                base.WndProc(ref m);
                return;
            }

            // Commands come with lParam 1 (the bridge's mode); anything else is the handshake.
            if (m.LParam.ToInt64() > 8)
            {
                _bridge = m.LParam;
                Log("握手：接口程序句柄 " + _bridge.ToInt64());
                return;
            }

            for (var n = 1; n <= 8; n++)
            {
                var command = Path.Combine(_folder, "T" + n + ".TXT");
                if (!File.Exists(command)) continue;
                var lines = File.ReadAllLines(command, Encoding.Default);
                File.Delete(command);
                var reply = _pos.Answer(lines);
                File.WriteAllText(Path.Combine(_folder, "R" + n + ".TXT"), reply, Encoding.Default);
                Log("T" + n + ": " + string.Join(" / ", lines) + Environment.NewLine + "R" + n + ": " + reply.Replace(Environment.NewLine, " / "));
                PostMessage(_bridge, WM_BRIDGE, IntPtr.Zero, (IntPtr)n);
            }
        }

        private void Log(string text)
        {
            Console.WriteLine(text);
            _log.AppendText(DateTime.Now.ToString("HH:mm:ss ") + text + Environment.NewLine);
        }
    }

    /// <summary>The POS state and its answers to the bridge's commands.</summary>
    public class Pos
    {
        private class Dish
        {
            public string No, Name;
            public decimal Num, Price, Served;
        }

        private class Table
        {
            public string Name;
            public bool Open;
            public int Guests;
            public DateTime OpenTime;
            public string Remark = "";
            public readonly List<Dish> Dishes = new List<Dish>();
        }

        private readonly SortedDictionary<string, Table> _tables = new SortedDictionary<string, Table>();
        private readonly HashSet<string> _loggedIn = new HashSet<string>();

        /// <summary>Staff: work number → password; when empty, every login is accepted.</summary>
        public Dictionary<string, string> Staff = new Dictionary<string, string>();

        public Pos(string tableFile)
        {
            if (!File.Exists(tableFile)) return;
            foreach (var line in File.ReadAllLines(tableFile, Encoding.Default).Where(l => l.Trim() != ""))
                _tables[Field(line, 0, 4)] = new Table { Name = Field(line, 4, 40) };
        }

        /// <summary>The reply file for a command file: its first line, then the result lines.</summary>
        public string Answer(string[] command)
        {
            var head = command.Length > 0 ? command[0].TrimEnd() : "";
            var flag = head.Length >= 4 ? head.Substring(0, 4).Trim() : head.Trim();
            var pda = head.Length > 5 ? head.Substring(5).Trim().Split(' ')[0] : "";
            var data = command.Skip(1).Where(l => l.Trim() != "").ToArray();
            var first = data.Length > 0 ? Tokens(data[0]) : new string[0];
            var table = first.Length > 0 ? Find(first[0]) : null;
            var sb = new StringBuilder();
            sb.AppendLine(head);

            switch (flag)
            {
                case "DL":
                    // device, employee, password
                    string password;
                    if (first.Length >= 2 && Staff.Count > 0 && !(Staff.TryGetValue(first[1], out password) && password == (first.Length > 2 ? first[2] : "")))
                        sb.AppendLine("0 工号或密码错误");
                    else if (first.Length >= 2)
                    {
                        _loggedIn.Add(pda);
                        sb.AppendLine("1 登录成功 " + first[1]);
                    }
                    else sb.AppendLine("0 工号不能为空");
                    break;

                case "XGMM":
                    sb.AppendLine(_loggedIn.Contains(pda) ? "1 修改密码成功" : "0 未登录");
                    break;

                case "KT":
                    // table, guests, employee
                    if (table == null) sb.AppendLine("开台失败：缺少台号");
                    else if (table.Open) sb.AppendLine("开台失败：" + first[0] + "已开台");
                    else
                    {
                        OpenTable(table, first.Length > 1 ? ToInt(first[1]) : 0);
                        sb.AppendLine("开台成功");
                    }
                    break;

                case "DC":
                    // header: table(7) blank(10) remark(12) blank(4) time(8); dishes: table, dish, quantity, ...
                    if (table == null) { sb.AppendLine("点菜失败：缺少台号"); break; }
                    if (!table.Open) OpenTable(table, 0);
                    table.Remark = Field(data[0], 19, 12);
                    var failed = new StringBuilder();
                    var count = 0;
                    foreach (var line in data.Skip(1))
                    {
                        var t = Tokens(line);
                        decimal num;
                        if (t.Length < 3 || !decimal.TryParse(t[2], NumberStyles.Number, CultureInfo.InvariantCulture, out num) || num <= 0)
                            failed.AppendLine("失败菜品：" + (t.Length > 1 ? t[1] : "?") + " 数量错误");
                        else
                        {
                            Order(table, t[1], t[1], num, 0);
                            count++;
                        }
                    }
                    sb.AppendLine(count > 0 ? "点菜成功 " + count + "个菜" : "点菜失败：没有可点的菜");
                    sb.Append(failed);
                    break;

                case "JC":
                    // table(7) dish(5) unit(4) name(14) quantity(4) price(4) 0 remark(12), in bytes
                    if (table == null) { sb.AppendLine("临时菜点菜失败：缺少台号"); break; }
                    foreach (var line in data)
                    {
                        var num = ToDecimal(Field(line, 34, 4));
                        var name = Field(line, 19, 14).Replace(" ", "");
                        if (num <= 0 || name == "") { sb.AppendLine("临时菜点菜失败：" + Field(line, 8, 5) + "菜名或数量错误"); return sb.ToString(); }
                        if (!table.Open) OpenTable(table, 0);
                        Order(table, Field(line, 8, 5), name, num, ToDecimal(Field(line, 39, 4)));
                    }
                    sb.AppendLine("临时菜点菜成功");
                    break;

                case "TC":
                    // table, dish, quantity, unit, reason
                    {
                        var dish = first.Length >= 3 && table != null ? table.Dishes.FirstOrDefault(d => d.No == first[1] && d.Num > 0) : null;
                        var num = first.Length >= 3 ? ToDecimal(first[2]) : 0;
                        if (dish == null) sb.AppendLine("退菜失败：该台没有点此菜");
                        else if (num <= 0 || num > dish.Num) sb.AppendLine("退菜失败：退菜数量大于已点数量");
                        else
                        {
                            dish.Num -= num;
                            sb.AppendLine("退菜成功");
                        }
                    }
                    break;

                case "ZZCC":
                    if (table == null || !table.Open) sb.AppendLine("催菜失败：没有开台");
                    else if (!table.Dishes.Any(d => d.Num > d.Served)) sb.AppendLine("催菜失败：没有未上的菜");
                    else sb.AppendLine("整桌催菜成功");
                    break;

                case "GT":
                    // table, dish
                    {
                        var dish = first.Length >= 2 && table != null ? table.Dishes.FirstOrDefault(d => d.No == first[1] && d.Num > d.Served) : null;
                        if (dish == null) sb.AppendLine("划菜失败：该台没有未上的此菜");
                        else
                        {
                            dish.Served = dish.Num;
                            sb.AppendLine("划菜成功");
                        }
                    }
                    break;

                case "THKX":
                    if (table == null) sb.AppendLine("查询失败：缺少台号");
                    else if (!table.Open) sb.AppendLine(first[0] + " 1 空闲");
                    else sb.AppendLine(first[0] + " 2 " + table.Guests + "人 " + table.Dishes.Count(d => d.Num > 0) + "个菜");
                    break;

                case "KXHZ":
                    sb.AppendLine("空闲餐台：" + string.Join(" ", _tables.Where(t => !t.Value.Open).Select(t => t.Key)));
                    break;

                case "ZTCX":
                    // one "table status name" line a table, then a closing line
                    foreach (var t in _tables)
                        sb.AppendLine(t.Key + " " + (t.Value.Open ? "2" : "1") + " " + (t.Value.Name ?? t.Key).Replace(" ", ""));
                    sb.AppendLine("结束");
                    break;

                case "ZDCX":
                    // header lines, then one "dish name quantity/amount" line a dish, then a closing line
                    if (table == null || !table.Open)
                    {
                        sb.AppendLine((first.Length > 0 ? first[0] : "") + " 没有开台");
                        break;
                    }
                    var dishes = table.Dishes.Where(d => d.Num > 0).ToList();
                    sb.AppendLine(first[0] + " 人数:" + table.Guests);
                    sb.AppendLine("开台时间:" + table.OpenTime.ToString("HHmm"));
                    sb.AppendLine("菜品数:" + dishes.Count);
                    sb.AppendLine("合计:" + dishes.Sum(d => d.Num * d.Price).ToString("0.00", CultureInfo.InvariantCulture));
                    sb.AppendLine("备注:" + table.Remark.Replace(":", ""));
                    foreach (var d in dishes)
                        sb.AppendLine(d.No + " " + d.Name.Replace(" ", "") + " " + d.Num.ToString("0.##", CultureInfo.InvariantCulture) + "/" +
                                      (d.Num * d.Price).ToString("0.00", CultureInfo.InvariantCulture));
                    sb.AppendLine("结束");
                    break;

                case "DYDC":
                case "DJZD":
                    sb.AppendLine(table != null && table.Open ? "打印成功" : "打印失败：没有开台");
                    break;

                case "PJ":
                    sb.AppendLine("评价已收到");
                    break;

                default:
                    sb.AppendLine("失败：未知指令" + flag);
                    break;
            }

            return sb.ToString();
        }

        private Table Find(string code)
        {
            Table table;
            if (!_tables.TryGetValue(code, out table))
                _tables[code] = table = new Table { Name = code };
            return table;
        }

        private static void OpenTable(Table table, int guests)
        {
            table.Open = true;
            table.Guests = guests;
            table.OpenTime = DateTime.Now;
            table.Remark = "";
            table.Dishes.Clear();
        }

        private static void Order(Table table, string no, string name, decimal num, decimal price)
        {
            table.Dishes.Add(new Dish { No = no, Name = name, Num = num, Price = price });
        }

        private static string[] Tokens(string line)
        {
            return line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>A fixed column counted in bytes of the ANSI code page, as the bridge writes it.</summary>
        private static string Field(string line, int start, int width)
        {
            var bytes = Encoding.Default.GetBytes(line);
            if (start >= bytes.Length) return "";
            return Encoding.Default.GetString(bytes, start, Math.Min(width, bytes.Length - start)).Trim();
        }

        private static int ToInt(string s)
        {
            int value;
            return int.TryParse(s, out value) ? value : 0;
        }

        private static decimal ToDecimal(string s)
        {
            decimal value;
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
