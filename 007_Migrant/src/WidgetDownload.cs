/*
 * Hosts a WinForms panel that runs a Download task against the selected 点菜器 devices. It shows
 * progress and writes a text log as the task runs. Initialize must run first: it stores the task,
 * the monitor and the error callback, fills the device tree and subscribes every monitor event. A
 * click then starts Excute on a pool thread or cancels the running task. _downloadLock and
 * _downloading stop two runs from overlapping, and EndDownload resets the button label and reports
 * any stored error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Migrant
{
    public class WidgetDownload : UserControl
    {
        /// <summary>
        /// Known parse errors go to this logger with the message only.
        /// </summary>
        private static readonly log4net.ILog _Log = log4net.LogManager.GetLogger("WidgetDownload");
        /// <summary>
        /// Unexpected exceptions go to this separate logger with their full ToString, including the
        /// stack trace.
        /// </summary>
        private static readonly log4net.ILog _LogUnknown = log4net.LogManager.GetLogger("WidgetDownload_Unknown");
        /// <summary>
        /// Guards _downloading, which the click handler and the completion callback both read and
        /// write from different threads.
        /// </summary>
        private readonly object _downloadLock = new object();

        /// <summary>
        /// Written by Download on the worker thread and read afterwards by EndDownload. It is reset
        /// to null at the start of each run.
        /// </summary>
        private string _errorMessage;
        private bool _downloading;
        private Download _task;
        private Action<string> _actionError;
        private readonly TreeProcess _treeProcess;
        private bool _showHint;
        private IDownloadMonitor _monitor;

        private IContainer components = null;
        private ImageList images_Tree;
        private TextBox text_UpLog;
        private Label label_点菜器_Number;
        private TreeView tree_点菜机;
        private Button button_Download;
        private Label label_Action;
        private ProgressBar progress;

        public WidgetDownload()
        {
            this.InitializeComponent();
            // TreeProcess calls SetCount back so the selected-device label can be refreshed.
            this._treeProcess = new TreeProcess(tree_点菜机, new Action(this.SetCount));
            // Overrides the designer's ControlText colors that InitializeComponent sets just
            // before.
            this.label_Action.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label_点菜器_Number.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.images_Tree = new ImageList(this.components);
            this.text_UpLog = new TextBox();
            this.label_点菜器_Number = new Label();
            this.tree_点菜机 = new TreeView();
            this.label_Action = new Label();
            this.button_Download = new Button();
            this.progress = new ProgressBar();
            this.SuspendLayout();
            // 
            // images_Tree
            // 
            this.images_Tree.ColorDepth = ColorDepth.Depth8Bit;
            this.images_Tree.ImageSize = new Size(16, 16);
            this.images_Tree.TransparentColor = Color.Transparent;
            // 
            // text_UpLog
            // 
            this.text_UpLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.text_UpLog.Location = new Point(191, 42);
            this.text_UpLog.Multiline = true;
            this.text_UpLog.Name = "text_UpLog";
            this.text_UpLog.Size = new Size(406, 355);
            this.text_UpLog.TabIndex = 36;
            // 
            // label_点菜器_Number
            // 
            this.label_点菜器_Number.AutoSize = true;
            this.label_点菜器_Number.ForeColor = SystemColors.ControlText;
            this.label_点菜器_Number.Location = new Point(3, 13);
            this.label_点菜器_Number.Name = "label_点菜器_Number";
            this.label_点菜器_Number.Size = new Size(101, 12);
            this.label_点菜器_Number.TabIndex = 35;
            this.label_点菜器_Number.Text = "共选择:0台点菜器";
            // 
            // tree_点菜机
            // 
            this.tree_点菜机.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tree_点菜机.CheckBoxes = true;
            this.tree_点菜机.ImageIndex = 0;
            this.tree_点菜机.ImageList = this.images_Tree;
            this.tree_点菜机.Location = new Point(3, 42);
            this.tree_点菜机.Name = "tree_点菜机";
            this.tree_点菜机.SelectedImageIndex = 0;
            this.tree_点菜机.ShowLines = false;
            this.tree_点菜机.ShowPlusMinus = false;
            this.tree_点菜机.Size = new Size(182, 355);
            this.tree_点菜机.TabIndex = 33;
            // 
            // label_Action
            // 
            this.label_Action.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label_Action.AutoSize = true;
            this.label_Action.ForeColor = SystemColors.ControlText;
            this.label_Action.Location = new Point(544, 13);
            this.label_Action.Name = "label_Action";
            this.label_Action.Size = new Size(53, 12);
            this.label_Action.TabIndex = 37;
            this.label_Action.Text = "开始下载";
            // 
            // button_Download
            // 
            this.button_Download.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_Download.FlatAppearance.BorderSize = 0;
            this.button_Download.FlatStyle = FlatStyle.Flat;
            this.button_Download.Image = Properties.Resources.下载默认;
            this.button_Download.Location = new Point(498, 3);
            this.button_Download.Name = "button_Download";
            this.button_Download.Size = new Size(40, 33);
            this.button_Download.TabIndex = 24;
            this.button_Download.UseVisualStyleBackColor = true;
            this.button_Download.Click += new EventHandler(this.ButtonDownloadClick);
            // 
            // progress
            // 
            this.progress.Location = new Point(148, 13);
            this.progress.Name = "progress";
            this.progress.Size = new Size(344, 12);
            this.progress.TabIndex = 38;
            this.progress.Visible = false;
            // 
            // WidgetDownload
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.progress);
            this.Controls.Add(this.label_Action);
            this.Controls.Add(this.text_UpLog);
            this.Controls.Add(this.label_点菜器_Number);
            this.Controls.Add(this.tree_点菜机);
            this.Controls.Add(this.button_Download);
            this.Name = "WidgetDownload";
            this.Size = new Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Must be called once before any click, because ButtonDownloadClick and GetCount both use
        /// _task. Tree setup runs before the handlers are attached.
        /// </summary>
        public void Initialize(bool showHint, IDownloadMonitor monitor, Download task, Action<string> actionError,
            IEnumerable<IAccessing> accessors)
        {
            this._showHint = showHint;
            this._monitor = monitor;
            this._task = task;
            this._actionError = actionError;
            _treeProcess.Initialize(monitor, this._task.Items, accessors);
            this._monitor.OnBegin += new Action(this.OnBegin);
            this._monitor.OnGotText += new Action(this.OnGotText);
            this._monitor.OnGotBits += new Action(this.OnGotBits);
            this._monitor.OnSetPackageNumber += new Action<int>(this.OnSetPackageNumber);
            this._monitor.OnEnd += new Action(this.OnEnd);
            this._monitor.OnCancelled += new Action(this.OnCancelled);
            this._monitor.OnBeginAtAccessor += new Action<int, string, ReturnInfomation>(this.OnBeginAtAccessor);
            this._monitor.OnEndAtAccessor += new Action<int, string, ReturnInfomation>(this.OnEndAtAccessor);
            this._monitor.OnBeginDownloadItem += new Action<int, string, string>(this.OnBeginDownloadItem);
            this._monitor.OnEndDownloadItem += new Action<int, string, string>(this.OnEndDownloadItem);
            this._monitor.OnProcessing += new Action<int, string, string, int, byte[]>(this.OnProcessing);
            this._monitor.OnError += new Action<int, string, string, Exception>(this.OnError);
            this._monitor.OnError4Porperty += new Action<string, Exception>(this.OnError4Porperty);
            this._monitor.OnError4Port += new Action<int, string, Exception>(this.OnError4Port);
            // The order of these images sets their positions in images_Tree. The tree's ImageIndex
            // and SelectedImageIndex of 0 pick the first one.
            Image[] value = new Image[]
			{
				Properties.Resources.推荐菜品,
				Properties.Resources.退菜理由,
				Properties.Resources.餐台,
				Properties.Resources.菜品,
				Properties.Resources.菜品类别,
				Properties.Resources.点菜机,
				Properties.Resources.点菜机未连接,
				Properties.Resources.点菜机以连接,
				Properties.Resources.点菜机正在下载,
				Properties.Resources.做法,
				Properties.Resources.数据项,
				Properties.Resources.套餐
			};
            this.images_Tree.Images.AddRange(value);
        }

        /// <summary>
        /// The one button toggles: a click while a run is active calls Cancel, otherwise it starts
        /// a run.
        /// </summary>
        private void ButtonDownloadClick(object sender, EventArgs e)
        {
            lock (this._downloadLock)
            {
                if (this._downloading)
                {
                    _task.Cancel();
                }
                else
                {
                    this._downloading = true;
                    this.label_Action.Text = "中止下载";
                    // The delegate's BeginInvoke runs Download on a thread-pool thread.
                    // EndDownload is invoked there once Download returns.
                    Action action = new Action(this.Download);
                    action.BeginInvoke(new AsyncCallback(this.EndDownload), null);
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread. Errors are not rethrown: each is logged, sent to _actionError
        /// through the control's BeginInvoke, and kept in _errorMessage for EndDownload.
        /// </summary>
        private void Download()
        {
            try
            {
                _errorMessage = null;
                this._task.Excute();
            }
            catch (ParseTextException ex)
            {
                _Log.Error(ex.Message);
                base.BeginInvoke(this._actionError, new object[]
				{
					ex.Message
				});
                _errorMessage = ex.Message;
            }
            catch (Exception ex2)
            {
                _LogUnknown.Error(ex2.ToString());
                base.BeginInvoke(this._actionError, new object[]
				{
					ex2.Message
				});
                _errorMessage = ex2.Message;
            }
        }

        /// <summary>
        /// This runs on the worker thread, not the UI thread, so the label and the message are
        /// marshalled to the UI thread.
        /// </summary>
        private void EndDownload(IAsyncResult result)
        {
            lock (this._downloadLock)
            {
                // Clearing the flag under the lock means the next click starts a new run instead
                // of cancelling.
                this._downloading = false;
                base.BeginInvoke(new Action(() => this.label_Action.Text = "开始下载"));
            }
            // Shows a message box only when Download caught an exception. The dialog is marshalled
            // to the UI thread.
            if (_errorMessage != null)
                base.BeginInvoke(new Func<string, DialogResult>(MessageBox.Show), new object[] { _errorMessage });
        }

        private void SetCount()
        {
            this.label_点菜器_Number.Text = string.Format("共选择:{0}台点菜器", this.GetCount());
        }

        /// <summary>
        /// Counts the task's accessors whose InAccessing is true, and returns 0 if there are none.
        /// </summary>
        public int GetCount()
        {
            int num = 0;
            foreach (IAccessing current in this._task.Accessors)
            {
                if (current.InAccessing)
                {
                    num++;
                }
            }
            return num;
        }

        private void OnBegin()
        {
            this.text_UpLog.Clear();
            this.Log("开始操作!");
        }

        private void OnGotText()
        {
            this.Log("正在获取数据!");
        }

        private void OnGotBits()
        {
            this.Log("正在解析数据!");
            this.progress.Visible = true;
        }

        /// <summary>
        /// Hints are listed only when showHint was set, and only for items marked Selected. The
        /// progress bar is then hidden again.
        /// </summary>
        private void OnEnd()
        {
            if (this._showHint)
            {
                foreach (IDownloadItem current in this._task.Items)
                {
                    if (current.Selected)
                    {
                        foreach (string current2 in current.GetHints())
                        {
                            this.Log(current2);
                        }
                    }
                }
            }
            this.Log("操作成功!");
            this.progress.Visible = false;
        }

        private void OnCancelled()
        {
            this.Log("操作中断!");
        }

        private void OnBeginAtAccessor(int com, string portName, ReturnInfomation information)
        {
            // Restarts the bar for each device, since every accessor reports its own packages.
            this.progress.Value = 0;
            this.Log(string.Format("{0}/{1}开始下载!", com, portName));
        }

        private void OnEndAtAccessor(int com, string portName, ReturnInfomation information)
        {
            this.Log(string.Format("{0}/{1}完成下载!", com, portName));
        }

        private void OnBeginDownloadItem(int com, string portName, string porpertytName)
        {
            this.Log(string.Format("{0}/{1}开始下载:{2}!", com, portName, porpertytName));
        }

        private void OnEndDownloadItem(int com, string portName, string porpertytName)
        {
            this.Log(string.Format("{0}/{1}完成下载:{2}!", com, portName, porpertytName));
        }

        private void Log(string text)
        {
            this.text_UpLog.AppendText(text);
            this.text_UpLog.AppendText("\r\n");
        }

        private void OnProcessing(int com, string portName, string porpertytName, int complete, byte[] codes)
        {
            // complete must lie within the range set by OnSetPackageNumber. ProgressBar.Value
            // throws ArgumentOutOfRangeException outside Minimum..Maximum.
            this.progress.Value = complete;
        }

        private void OnError(int com, string portName, string porpertytName, Exception error)
        {
            this.Log(error.Message);
        }

        private void OnError4Porperty(string porpertytName, Exception error)
        {
            this.Log(error.Message);
        }

        private void OnError4Port(int com, string portName, Exception error)
        {
            this.Log(error.Message);
        }

        /// <summary>
        /// Sets the range to 0..total, where total is the package count reported by the monitor.
        /// </summary>
        private void OnSetPackageNumber(int total)
        {
            this.progress.Maximum = total;
            this.progress.Minimum = 0;
        }
    }
}
