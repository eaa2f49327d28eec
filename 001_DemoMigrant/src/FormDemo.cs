using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;
using Migrant;
using Migrant.Blocks;

namespace Demo_Migrant
{
    /// <summary>
    /// The simulator's window: one accessor per receiver answered by the DemoInvoker, their status
    /// and log, the download page and the block's commands with their editable example replies.
    /// </summary>
    public class FormDemo : Form, IMonitorSwitch
    {
        private static readonly ILog _Log = LogManager.GetLogger("Demo");

        private readonly bool _isDebug;
        private readonly Block _block;
        private readonly RuntimeData _runtime;
        private readonly DemoInvoker _invoker = new DemoInvoker();
        private readonly Download _task;
        private readonly List<Accessor> _accessors = new List<Accessor>();
        private readonly List<IDisposable> _interceptors = new List<IDisposable>();
        private bool _started;
        private bool _logDownload = true;

        private TabControl tab_Pages;
        private Button button_Start;
        private Button button_Stop;
        private CheckBox check_LogDownload;
        private TextBox text_Information;
        private ListBox list_Receivers;
        private TextBox text_Log;
        private ListBox list_Commands;
        private TextBox text_Request;
        private TextBox text_Respond;

        public FormDemo(bool isDebug, Block block, RuntimeData runtime)
        {
            _isDebug = isDebug;
            _block = block;
            _runtime = runtime;
            _task = new Download(block.DownloadItems);
            InitializeComponent();

            var errors = new StringBuilder();
            foreach (var meta in Runtime.GetAccessorMetas(errors, runtime))
                _accessors.Add(new Accessor(runtime.酒店名称, meta, _invoker, block, _task, _task));
            _task.Accessors = _accessors.ToArray();

            var information = new StringBuilder();
            information.AppendFormat("版本:{0}\r\n", block.Version);
            Runtime.ShowAccessorInformations(information, _accessors, runtime);
            information.Append(errors);
            text_Information.Text = information.ToString();

            foreach (var accessor in _accessors)
            {
                list_Receivers.Items.Add(Describe(accessor.Com, "未连接"));
                _interceptors.Add(new Status2AccessEventInterceptor(accessor, ShowLog));
                _interceptors.Add(new StatesEventInterceptor(accessor,
                    com => ShowState(com, "已连接"), com => ShowState(com, "未连接"),
                    com => ShowState(com, "已连接"), com => ShowState(com, "正在下载")));
            }
            _interceptors.Add(new LogEventInterceptor(_task, this, ShowLog));

            var widget = TabPageTools.AddPage<WidgetDownload>(tab_Pages, "page_Download", "下载");
            widget.Initialize(isDebug, _task, _task, ShowError, _accessors.ToArray());

            foreach (var parser in block.CommandItems)
            {
                var example = (ICommandExample)parser;
                try
                {
                    example.GetExample();
                }
                catch (Exception ex)
                {
                    _Log.Info(ex.Message);
                }
                list_Commands.Items.Add(example);
            }
            _invoker.OnRequseted += OnRequseted;
        }

        private void InitializeComponent()
        {
            tab_Pages = new TabControl { Dock = DockStyle.Fill };
            button_Start = new Button { Text = "启动", Location = new Point(8, 8), Size = new Size(80, 28) };
            button_Stop = new Button { Text = "停止", Location = new Point(96, 8), Size = new Size(80, 28), Enabled = false };
            check_LogDownload = new CheckBox { Text = "记录下载", Location = new Point(192, 12), Checked = true, AutoSize = true };
            text_Information = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(8, 44), Size = new Size(300, 150) };
            list_Receivers = new ListBox { Name = "list_Receivers", Location = new Point(316, 44), Size = new Size(300, 150) };
            text_Log = new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                Location = new Point(8, 202), Size = new Size(608, 250),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            button_Start.Click += (sender, e) => Start();
            button_Stop.Click += (sender, e) => Stop();
            check_LogDownload.CheckedChanged += (sender, e) => _logDownload = check_LogDownload.Checked;

            var page_Run = new TabPage { Name = "page_Run", Text = "运行" };
            page_Run.Controls.AddRange(new Control[] { button_Start, button_Stop, check_LogDownload, text_Information, list_Receivers, text_Log });

            list_Commands = new ListBox { Dock = DockStyle.Left, Width = 160 };
            text_Request = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Top, Height = 200 };
            text_Respond = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            list_Commands.SelectedIndexChanged += (sender, e) => ShowCommand();
            text_Respond.TextChanged += (sender, e) =>
            {
                var example = list_Commands.SelectedItem as ICommandExample;
                if (example != null) example.Respond = text_Respond.Text;
            };
            var page_Commands = new TabPage { Name = "page_Commands", Text = "命令" };
            page_Commands.Controls.Add(text_Respond);
            page_Commands.Controls.Add(text_Request);
            page_Commands.Controls.Add(list_Commands);

            tab_Pages.Controls.Add(page_Run);
            tab_Pages.Controls.Add(page_Commands);
            Controls.Add(tab_Pages);
            ClientSize = new Size(640, 500);
            Text = "点菜宝模拟器";
            // The receivers start with the window; 停止 and 启动 stop and restart them.
            Shown += (sender, e) => Start();
            FormClosing += (sender, e) => Stop();
        }

        public bool IsOpen
        {
            get { return _logDownload; }
        }

        private void Start()
        {
            if (_started) return;
            foreach (var accessor in _accessors) accessor.Start();
            _started = true;
            button_Start.Enabled = false;
            button_Stop.Enabled = true;
        }

        private void Stop()
        {
            if (!_started) return;
            foreach (var accessor in _accessors) accessor.Stop();
            _started = false;
            button_Start.Enabled = true;
            button_Stop.Enabled = false;
        }

        private static string Describe(byte com, string state)
        {
            return string.Format("接收器{0}:{1}", com, state);
        }

        /// <summary>
        /// Accessor events come from their own threads, so the window is changed on its own.
        /// </summary>
        private void OnUi(Action action)
        {
            if (IsDisposed) return;
            if (InvokeRequired) BeginInvoke(action);
            else action();
        }

        private void ShowState(byte com, string state)
        {
            OnUi(() =>
            {
                var index = _accessors.FindIndex(a => a.Com == com);
                if (index >= 0) list_Receivers.Items[index] = Describe(com, state);
            });
        }

        private void ShowLog(string message)
        {
            _Log.Info(message);
            OnUi(() =>
            {
                if (text_Log.TextLength > 60000) text_Log.Clear();
                text_Log.AppendText(message + "\r\n");
            });
        }

        private void ShowError(string message)
        {
            ShowLog(message);
        }

        private void OnRequseted(ICommandExample example, string text)
        {
            ShowLog(string.Format("<Request> {0}\r\n{1}", example == null ? string.Empty : example.Name, text));
            OnUi(() => { if (ReferenceEquals(list_Commands.SelectedItem, example)) text_Request.Text = text; });
        }

        private void ShowCommand()
        {
            var example = list_Commands.SelectedItem as ICommandExample;
            if (example == null) return;
            text_Request.Text = string.IsNullOrEmpty(example.Requset) ? example.RequsetExample : example.Requset;
            text_Respond.Text = example.Respond;
        }
    }
}
