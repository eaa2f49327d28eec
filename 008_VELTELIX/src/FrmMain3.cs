/*
 * Runs a main window that works only when another program launches it and passes that program's
 * window handle as the first command-line argument. On load it restores saved settings into the
 * controls and posts message 0x500 to the caller, carrying its own handle. It may then start
 * automatic processing. Commands go out as text files: SendCommand writes T{n}.TXT in the exchange
 * folder, then posts 0x500 with lParam 1 to the caller, or to a window found by its title when no
 * handle was given. A WM_CLOSE message stops automatic mode, sets the stop flag and exits the
 * application.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Newtonsoft.Json;

using WX.Utility;

namespace VELTELIX
{
    public partial class FrmMain3 : Form
    {
        /// <summary>
        /// PostMessage queues the message and returns without waiting for the target window to
        /// process it, so the notifications sent here never block on the caller.
        /// </summary>
        [DllImport("user32.dll ", CharSet = CharSet.Unicode)]
        public static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        #region Field

        private bool _autoLogined;
        /// <summary>
        /// True while automatic sending runs; WndProc checks it on close to turn off timerLoop and
        /// reset the flag image, and InitParameters starts it as false.
        /// </summary>
        private bool _autoSendMode;
        private EnumRunStatus _autoLoginedFlag;
        private EnumRunStatus _autoOpenTableFlag;
        private EnumRunStatus _autoPdaProcessFlag;
        private EnumRunStatus _autoPrintOrderFlag;
        private EnumRunStatus _autoSendOrderFlag;
        private EnumRunStatus _autoSendOrderEvaluationFlag;
        private string _autoPdaProcessReply;
        private string _autoPdaProcessAnswerContent;
        private int _autoProcessSuccessOperationNum;
        private int _autoSendSuccessOrderNum;
        private int _autoTotalNum;
        private int _autoTotalOperationNum;
        private string ReturnFileName;
        private string SendFileName;
        private bool bOpenTableFirst;
        /// <summary>
        /// Number used in the command file name; InitParameters sets it to cbBaseStation's selected
        /// index plus one, so index 0 gives T1.TXT.
        /// </summary>
        private int iIndex;
        private int iWait;
        /// <summary>
        /// Caller's window handle parsed from the first command-line argument; it stays zero when
        /// none was given, and SendCommand then looks the window up by title.
        /// </summary>
        private IntPtr invokeAppHandle;
        /// <summary>
        /// Starts true in InitParameters; while true the Exit button only hides the form to the
        /// tray icon, and WndProc clears it before exiting.
        /// </summary>
        private bool isLocked;
        private bool isSimpleMode;
        private Thread newThread;
        private Thread newThreadRefresh;
        private string oem;
        private string sMachineDeviceNo;
        private string sMachineNo;
        private string _defaultUdid;
        /// <summary>
        /// Cleared in InitParameters and set true when WM_CLOSE arrives, before the form is
        /// disposed.
        /// </summary>
        private bool _threadStop;
        private Reg _xReg;
        private StringBuilder _bridgeSb;

        private IContainer components = null;

        private Label label1;
        private TextBox txtPath;
        private Button btnLoadPath;
        private TextBox txtSend;
        private TextBox txtReturn;
        private Button btnExit;
        private Label lblSupport;
        private GroupBox groupBox1;
        private ComboBox cbBaseStation;
        private Label label3;
        private Label label4;
        private Label label6;
        private Button btnSettings;
        private Label label7;
        private TextBox txtMachineDeviceNo;
        private TextBox txtMachineNo;
        private Label label9;
        private Label label8;
        private GroupBox gbSimulator;
        private Button btnLogin;
        private Button btnCustomSim;
        private Button btnOrder;
        private Button btnOpenDesk;
        private GroupBox groupBox3;
        private Button btnAutoSend;
        private Label lblTotalNum;
        private Label label10;
        private System.Windows.Forms.Timer timerLoop;
        private TextBox txtUserNo;
        private TextBox txtPassword;
        private TabControl tabInfos;
        private TabPage tabTRPage;
        private Label label5;
        private TabPage tabPageLog;
        private TextBox txtHistory;
        private Label label12;
        private Label label11;
        private Label lblSuccessNum;
        private Label label13;
        private PictureBox pbFlag;
        private ImageList imageList1;
        private TextBox txtTableNo;
        private Label label14;
        private CheckBox cbPrintGuestList;
        private CheckBox cbSkipKaiTai;
        private Button btnSend;
        private Label lblColumns;
        private CheckBox cbAutoStart;
        private ComboBox cbOEM;
        private ImageList imageList2;
        private GroupBox groupBox4;
        private TextBox txtCode4;
        private TextBox txtCode3;
        private TextBox txtCode2;
        private TextBox txtCode1;
        private PictureBox pbLock;
        private NotifyIcon xNotifyIcon;
        private CheckBox cbNeedTableOpenFirst;
        private Label lblVersion;
        private Label label16;
        private TrackBar xTrackBar;
        private Label label15;
        private RadioButton rbComplexOrder;
        private RadioButton rbSimpleOrder;
        private Button btnInitData;
        private TextBox txtUdid;
        private Label label17;

        #endregion Field

        #region Property

        /// <summary>
        /// Parses the oem field by enum member name; a null, empty or unmatched value makes
        /// TryParse fail and the property falls back to 中软.
        /// </summary>
        public Params.OEM CurrentOem
        {
            get
            {
                Params.OEM currentOo;
                if (Enum.TryParse(oem, out currentOo))
                {
                    return currentOo;
                }

                return Params.OEM.中软;
            }
        }

        #endregion Property

        /// <summary>
        /// A non-empty OEM setting is copied into the oem field here, so CurrentOem reflects it
        /// even before the Load handler runs.
        /// </summary>
        public FrmMain3()
        {
            InitializeComponent();

            //强制设置OEM商
            if (Properties.Settings.Default.OEM != "")
            {
                var oem = Properties.Settings.Default.OEM;
                this.oem = oem;
            }
        }

        #region Private Method

        private void txtPath_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ChoosePath();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // While locked, exiting only hides the window and shows the tray icon, so the process
            // keeps running for the caller; only the unlocked state ends the application.
            if (isLocked)
            {
                this.Hide();
                xNotifyIcon.Visible = true;
            }
            else
            {
                Application.Exit();
            }
        }

        private void btnLoadPath_Click(object sender, EventArgs e)
        {
            ChoosePath();
        }

        /// <summary>
        /// The order matters: InitParameters disables btnLogin, and only the argument branch below
        /// enables it again, so the form stays unusable when started without a caller handle.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            //修改Title
            try
            {
                if (!string.IsNullOrEmpty(Properties.Settings.Default.ApplicationTitle))
                    Text = Properties.Settings.Default.ApplicationTitle;
            }
            catch (Exception err)
            {
                WriteLog($"修改Title:{err.ToString()}");
            }
            //删除过期日志
            ProcessDeleteExpiredLogFiles();
            //初始化参数
            InitParameters();
            //判断启动参数
            var args = Environment.GetCommandLineArgs();
            // args[0] is the program path, so a length above one means at least one real argument
            // was passed.
            if (args.Length > 1)
            {
                WriteLog($"参数数量：{args.Length}{Environment.NewLine}");
                foreach (var s in args)
                {
                    WriteLog(s);

                    // Each argument is checked, and the warning is shown for one that names the
                    // vshost debugging host.
                    if (s.IndexOf("vshost", StringComparison.Ordinal) >= 0)
                    {
                        MessageBox.Show("本程序不能自己运行，需要接口程序调用！");
                    }
                }

                // The first argument is read as a decimal number, e.g. "132456" becomes handle
                // 132456, and later messages are posted to it.
                invokeAppHandle = (IntPtr)int.Parse(args[1]);
                WriteLog($"调用者句柄：{invokeAppHandle}");

                WriteLog($"自己句柄:{Handle}"); //本程序句柄

                // Sends this form's own Handle as lParam with wParam zero, so the caller learns
                // which window to talk to.
                PostMessage(invokeAppHandle, 0x500, IntPtr.Zero, Handle);
                btnLogin.Enabled = true;

                // Automatic start happens only when a caller handle was given and the AutoStart
                // value restored by InitParameters checked the box.
                if (cbAutoStart.Checked)
                    AutoStart();
            }
            else
            {
                MessageBox.Show("本程序不能自己运行，需要接口程序调用！");
            }
        }

        private void InitParameters()
        {
            isLocked = true;
            _xReg = new Reg();

            // Must be set before iIndex is computed below; with index 0, iIndex becomes 1.
            cbBaseStation.SelectedIndex = 0;

            _threadStop = false;
            lblVersion.Text = $"V {Assembly.GetExecutingAssembly().GetName().Version}";

            gbSimulator.Enabled = Properties.Settings.Default.DisplaySimulator == "1";

            iIndex = cbBaseStation.SelectedIndex + 1;

            txtPath.Text = _xReg.Read("ExchangeFolder");

            // Common.ExchangeFolder mirrors the restored path, while SendCommand builds its file
            // path from txtPath.Text directly.
            Common.ExchangeFolder = txtPath.Text;

            // When Read yields null, fixed defaults fill the fields, e.g. machine device number
            // 0000000001 and user, password and table 001.
            var value = _xReg.Read("MachineDeviceNo") ?? "0000000001";
            txtMachineDeviceNo.Text = value;

            pbFlag.Image = imageList1.Images[1];

            //Machine Info
            value = "";
            value = _xReg.Read("MachineNo") ?? "001";
            txtMachineNo.Text = value;

            value = "";
            value = _xReg.Read("UserNo") ?? "001";
            txtUserNo.Text = value;

            value = "";
            value = _xReg.Read("Password") ?? "001";
            txtPassword.Text = value;

            value = "";
            value = _xReg.Read("TableNo") ?? "001";
            txtTableNo.Text = value;

            //是否自动启动
            value = "";
            value = _xReg.Read("AutoStart");
            // Only the exact string "1" checks the box; null or any other value leaves it
            // unchecked, and the same rule holds for the two flags below.
            if (value == "1")
            {
                cbAutoStart.Checked = true;
            }

            //是否需要先开台
            value = "";
            value = _xReg.Read("OpenTableFirst");
            if (value == "1")
            {
                cbNeedTableOpenFirst.Checked = true;
            }

            //跳过开台错误
            value = "";
            value = _xReg.Read("IgnoreOpenTableError");
            if (value == "1")
            {
                cbSkipKaiTai.Checked = true;
            }

            value = "";
            value = _xReg.Read("Udid");
            txtUdid.Text = value;

            //OEM代码
            if (Properties.Settings.Default.OEM != "")
            {
                // A configured OEM is written back to the store and the combo box is locked, so
                // the user cannot change it; FindString returns -1 when no item matches, which
                // clears the selection before Text is set.
                value = Properties.Settings.Default.OEM;
                _xReg.Write("OEM", value);

                cbOEM.SelectedIndex = cbOEM.FindString(value);
                cbOEM.Enabled = false;
                cbOEM.Text = value;
            }
            else
            {
                value = "";
                value = _xReg.Read("OEM");
                cbOEM.SelectedIndex = cbOEM.FindString(value);
            }

            //技术支持提供商
            if (Properties.Settings.Default.Support != "")
            {
                lblSupport.Text = Properties.Settings.Default.Support;
            }

            //强制订单发送类型
            value = "";
            value = Properties.Settings.Default.SendOrderMode;
            // Only "0" selects the simple order mode; any other value, including empty, selects
            // the complex mode.
            if (value == "0")
                rbSimpleOrder.Checked = true;
            else
                rbComplexOrder.Checked = true;

            _bridgeSb = new StringBuilder();

            // These start disabled; only btnLogin is re-enabled, and only in Load's argument
            // branch.
            btnLogin.Enabled = false;
            btnOpenDesk.Enabled = false;
            btnOrder.Enabled = false;

            btnInitData.Visible = Properties.Settings.Default.DisplayImportButton == "1";

            _autoSendMode = false;
            _autoLogined = false;
            pbLock.Image = imageList2.Images[0];

            //移掉右上角的X按钮
            Win32.RemoveXButton(Handle);
        }

        /// <summary>
        /// Builds a fixed sample order in DC format with no user input and sends it through
        /// SendCommand.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();

            //DC	201	服务器代码(3位)
            //{菜ID}	{菜名}	    {数量}
            //{菜ID}	{菜名}	    {价格} {数量}
            //{菜ID}  {菜名}    {价格} {数量}
            //\Dishes\Dish
            //change to DC format 
            sb.AppendLine("DC   101");
            sb.AppendLine("101                少盐不吃葱        10615001");
            sb.AppendLine("101     3005  1.5   003             2 10615001");
            sb.AppendLine("101     3003  1     热一点          1 10615001");
            sb.AppendLine("101     3002  12.5  001002          0 10615001");

            SendCommand(sb.ToString());
        }

        /// <summary>
        /// Writes the command text to T{iIndex}.TXT in the exchange folder, then notifies the
        /// receiving window; any exception is logged and nothing is posted.
        /// </summary>
        private void SendCommand(string s)
        {
            try
            {
                SendFileName = Path.Combine(txtPath.Text, $"T{iIndex}.TXT");
                File.Delete(SendFileName);
                // The file is written and closed before the message is posted, so the receiver
                // reads complete content; Encoding.Default applies the platform default encoding.
                using (var sw = new StreamWriter(SendFileName, false, Encoding.Default))
                {
                    sw.Write(s);
                    sw.Close();
                }
                WriteSend(s);

                var hWnd = invokeAppHandle;

                // With no caller handle, the window is found by its title alone; a null class name
                // matches a window of any class.
                if (hWnd == IntPtr.Zero)
                {
                    hWnd = FindWindow(null, "无线点菜服务器");
                }

                // lParam 1 is posted here, while the startup handshake in Load carries this form's
                // handle in the same message number.
                if (hWnd != IntPtr.Zero)
                {
                    //mode: 1 	本单为外卖单模式
                    //2	》	补单模式
                    PostMessage(hWnd, 0x500, IntPtr.Zero, (IntPtr)1);
                }
                else
                {
                    WriteReturn("未发现无线点菜服务器！");
                }
            }
            catch (Exception err)
            {
                // Only the exception message is logged, and no notification is sent for a failed
                // write.
                WriteLog(err.Message);
            }
        }

        [DllImport("User32.dll ")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        protected override void WndProc(ref Message m)
        {
            // 0x10 is WM_CLOSE; it ends automatic mode and shuts the application down instead of
            // leaving closing to the default handler.
            if (m.Msg == 0x10)
            {
                //自动发送状态的判断
                if (_autoSendMode)
                {
                    _autoSendMode = false;
                    timerLoop.Enabled = false;
                    pbFlag.Image = imageList1.Images[1];
                }
                _threadStop = true;
                isLocked = false;
                // The stop flag and unlocked state are set before the one-second wait, disposal
                // and exit.
                Thread.Sleep(1000);
                Dispose();
                Close();
                Application.Exit();
            }

            base.WndProc(ref m);
        }

        #endregion Private Method
    }
}
