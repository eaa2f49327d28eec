namespace VELTELIX
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    partial class FrmMain3
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A plain square of one colour, standing in for the state pictures of the image lists.
        /// </summary>
        private static Bitmap FlagImage(Color color)
        {
            var bitmap = new Bitmap(32, 32);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }

        private static Label NewLabel(string text, int x, int y)
        {
            return new Label { Text = text, Location = new Point(x, y + 3), AutoSize = true };
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = NewLabel("交换目录:", 12, 12);
            this.txtPath = new TextBox();
            this.btnLoadPath = new Button();
            this.groupBox1 = new GroupBox();
            this.label3 = NewLabel("基站:", 10, 20);
            this.cbBaseStation = new ComboBox();
            this.label4 = NewLabel("OEM:", 200, 20);
            this.cbOEM = new ComboBox();
            this.label6 = NewLabel("设备号:", 10, 50);
            this.txtMachineDeviceNo = new TextBox();
            this.label7 = NewLabel("机器号:", 200, 50);
            this.txtMachineNo = new TextBox();
            this.label17 = NewLabel("Udid:", 390, 50);
            this.txtUdid = new TextBox();
            this.label16 = NewLabel("速度:", 10, 80);
            this.xTrackBar = new TrackBar();
            this.rbSimpleOrder = new RadioButton();
            this.rbComplexOrder = new RadioButton();
            this.cbAutoStart = new CheckBox();
            this.cbNeedTableOpenFirst = new CheckBox();
            this.cbSkipKaiTai = new CheckBox();
            this.gbSimulator = new GroupBox();
            this.label8 = NewLabel("工号:", 10, 20);
            this.txtUserNo = new TextBox();
            this.label9 = NewLabel("密码:", 150, 20);
            this.txtPassword = new TextBox();
            this.label14 = NewLabel("台号:", 290, 20);
            this.txtTableNo = new TextBox();
            this.btnLogin = new Button();
            this.btnOpenDesk = new Button();
            this.btnOrder = new Button();
            this.groupBox3 = new GroupBox();
            this.btnAutoSend = new Button();
            this.pbFlag = new PictureBox();
            this.pbLock = new PictureBox();
            this.label10 = NewLabel("总数:", 200, 20);
            this.lblTotalNum = NewLabel("0", 240, 20);
            this.label11 = NewLabel("成功:", 300, 20);
            this.lblSuccessNum = NewLabel("0", 340, 20);
            this.btnInitData = new Button();
            this.btnExit = new Button();
            this.tabInfos = new TabControl();
            this.tabTRPage = new TabPage();
            this.label5 = NewLabel("发送:", 6, 6);
            this.txtSend = new TextBox();
            this.label12 = NewLabel("返回:", 6, 126);
            this.txtReturn = new TextBox();
            this.tabPageLog = new TabPage();
            this.txtHistory = new TextBox();
            this.lblSupport = NewLabel("", 12, 618);
            this.lblVersion = NewLabel("", 520, 618);
            this.imageList1 = new ImageList(this.components);
            this.imageList2 = new ImageList(this.components);
            this.timerLoop = new Timer(this.components);
            this.xNotifyIcon = new NotifyIcon(this.components);

            // imageList1: [0] running, [1] stopped; imageList2: [0] locked.
            this.imageList1.ImageSize = new Size(32, 32);
            this.imageList1.Images.Add(FlagImage(Color.LimeGreen));
            this.imageList1.Images.Add(FlagImage(Color.Gray));
            this.imageList2.ImageSize = new Size(32, 32);
            this.imageList2.Images.Add(FlagImage(Color.Goldenrod));

            this.txtPath.Location = new Point(90, 12);
            this.txtPath.Size = new Size(460, 21);
            this.txtPath.MouseDoubleClick += new MouseEventHandler(this.txtPath_MouseDoubleClick);
            this.btnLoadPath.Text = "...";
            this.btnLoadPath.Location = new Point(560, 10);
            this.btnLoadPath.Size = new Size(60, 25);
            this.btnLoadPath.Click += new EventHandler(this.btnLoadPath_Click);

            this.cbBaseStation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBaseStation.Items.AddRange(new object[] { "基站1", "基站2", "基站3", "基站4", "基站5", "基站6", "基站7", "基站8" });
            this.cbBaseStation.Location = new Point(70, 20);
            this.cbBaseStation.Size = new Size(110, 21);
            this.cbBaseStation.SelectedIndexChanged += new EventHandler(this.cbBaseStation_SelectedIndexChanged);
            this.cbOEM.Items.AddRange(Array.ConvertAll(Enum.GetNames(typeof(Params.OEM)), s => (object)s));
            this.cbOEM.Location = new Point(250, 20);
            this.cbOEM.Size = new Size(150, 21);
            this.cbOEM.SelectedIndexChanged += new EventHandler(this.cbOEM_SelectedIndexChanged);
            this.txtMachineDeviceNo.Location = new Point(70, 50);
            this.txtMachineDeviceNo.Size = new Size(110, 21);
            this.txtMachineDeviceNo.TextChanged += new EventHandler(this.txtMachineDeviceNo_TextChanged);
            this.txtMachineNo.Location = new Point(250, 50);
            this.txtMachineNo.Size = new Size(110, 21);
            this.txtMachineNo.TextChanged += new EventHandler(this.txtMachineNo_TextChanged);
            this.txtUdid.Location = new Point(430, 50);
            this.txtUdid.Size = new Size(160, 21);
            this.txtUdid.TextChanged += new EventHandler(this.txtUdid_TextChanged);
            this.xTrackBar.Minimum = 1;
            this.xTrackBar.Maximum = 10;
            this.xTrackBar.Value = 10;
            this.xTrackBar.Location = new Point(70, 78);
            this.xTrackBar.Size = new Size(130, 45);
            this.rbSimpleOrder.Text = "简单模式";
            this.rbSimpleOrder.Location = new Point(220, 80);
            this.rbSimpleOrder.Size = new Size(90, 24);
            this.rbComplexOrder.Text = "复杂模式";
            this.rbComplexOrder.Location = new Point(320, 80);
            this.rbComplexOrder.Size = new Size(90, 24);
            this.cbAutoStart.Text = "自动启动";
            this.cbAutoStart.Location = new Point(10, 125);
            this.cbAutoStart.Size = new Size(100, 24);
            this.cbAutoStart.CheckedChanged += new EventHandler(this.cbAutoStart_CheckedChanged);
            this.cbNeedTableOpenFirst.Text = "先开台";
            this.cbNeedTableOpenFirst.Location = new Point(120, 125);
            this.cbNeedTableOpenFirst.Size = new Size(100, 24);
            this.cbNeedTableOpenFirst.CheckedChanged += new EventHandler(this.cbNeedTableOpenFirst_CheckedChanged);
            this.cbSkipKaiTai.Text = "跳过开台错误";
            this.cbSkipKaiTai.Location = new Point(230, 125);
            this.cbSkipKaiTai.Size = new Size(130, 24);
            this.cbSkipKaiTai.CheckedChanged += new EventHandler(this.cbSkipKaiTai_CheckedChanged);
            this.groupBox1.Text = "设置";
            this.groupBox1.Location = new Point(12, 42);
            this.groupBox1.Size = new Size(608, 156);
            this.groupBox1.Controls.AddRange(new Control[] {
                this.label3, this.cbBaseStation, this.label4, this.cbOEM, this.label6, this.txtMachineDeviceNo,
                this.label7, this.txtMachineNo, this.label17, this.txtUdid, this.label16, this.xTrackBar,
                this.rbSimpleOrder, this.rbComplexOrder, this.cbAutoStart, this.cbNeedTableOpenFirst, this.cbSkipKaiTai });

            this.txtUserNo.Location = new Point(50, 20);
            this.txtUserNo.Size = new Size(90, 21);
            this.txtUserNo.TextChanged += new EventHandler(this.txtUserNo_TextChanged);
            this.txtPassword.Location = new Point(190, 20);
            this.txtPassword.Size = new Size(90, 21);
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.TextChanged += new EventHandler(this.txtPassword_TextChanged);
            this.txtTableNo.Location = new Point(330, 20);
            this.txtTableNo.Size = new Size(80, 21);
            this.txtTableNo.TextChanged += new EventHandler(this.txtTableNo_TextChanged);
            this.btnLogin.Text = "登录";
            this.btnLogin.Location = new Point(420, 18);
            this.btnLogin.Size = new Size(55, 25);
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click_1);
            this.btnOpenDesk.Text = "开台";
            this.btnOpenDesk.Location = new Point(480, 18);
            this.btnOpenDesk.Size = new Size(55, 25);
            this.btnOpenDesk.Click += new EventHandler(this.btnOpenDesk_Click_1);
            this.btnOrder.Text = "点菜";
            this.btnOrder.Location = new Point(540, 18);
            this.btnOrder.Size = new Size(55, 25);
            this.btnOrder.Click += new EventHandler(this.btnOrder_Click);
            this.gbSimulator.Text = "模拟器";
            this.gbSimulator.Location = new Point(12, 204);
            this.gbSimulator.Size = new Size(608, 52);
            this.gbSimulator.Controls.AddRange(new Control[] {
                this.label8, this.txtUserNo, this.label9, this.txtPassword, this.label14, this.txtTableNo,
                this.btnLogin, this.btnOpenDesk, this.btnOrder });

            this.btnAutoSend.Text = "自动处理";
            this.btnAutoSend.Location = new Point(10, 17);
            this.btnAutoSend.Size = new Size(90, 30);
            this.btnAutoSend.Click += new EventHandler(this.btnAutoSend_Click);
            this.pbFlag.Location = new Point(110, 16);
            this.pbFlag.Size = new Size(32, 32);
            this.pbLock.Location = new Point(150, 16);
            this.pbLock.Size = new Size(32, 32);
            this.btnInitData.Text = "导入数据";
            this.btnInitData.Location = new Point(410, 17);
            this.btnInitData.Size = new Size(90, 30);
            this.btnInitData.Click += new EventHandler(this.btnInitData_Click);
            this.btnExit.Text = "退出";
            this.btnExit.Location = new Point(508, 17);
            this.btnExit.Size = new Size(90, 30);
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            this.groupBox3.Text = "运行";
            this.groupBox3.Location = new Point(12, 262);
            this.groupBox3.Size = new Size(608, 56);
            this.groupBox3.Controls.AddRange(new Control[] {
                this.btnAutoSend, this.pbFlag, this.pbLock, this.label10, this.lblTotalNum, this.label11,
                this.lblSuccessNum, this.btnInitData, this.btnExit });

            this.txtSend.Multiline = true;
            this.txtSend.ScrollBars = ScrollBars.Both;
            this.txtSend.Location = new Point(50, 6);
            this.txtSend.Size = new Size(540, 110);
            this.txtReturn.Multiline = true;
            this.txtReturn.ScrollBars = ScrollBars.Both;
            this.txtReturn.Location = new Point(50, 126);
            this.txtReturn.Size = new Size(540, 136);
            this.tabTRPage.Text = "收发";
            this.tabTRPage.Controls.AddRange(new Control[] { this.label5, this.txtSend, this.label12, this.txtReturn });
            this.txtHistory.Multiline = true;
            this.txtHistory.ScrollBars = ScrollBars.Both;
            this.txtHistory.Dock = DockStyle.Fill;
            this.tabPageLog.Text = "日志";
            this.tabPageLog.Controls.Add(this.txtHistory);
            this.tabInfos.Location = new Point(12, 324);
            this.tabInfos.Size = new Size(608, 290);
            this.tabInfos.TabPages.AddRange(new TabPage[] { this.tabTRPage, this.tabPageLog });

            this.timerLoop.Interval = 1000;
            this.timerLoop.Tick += new EventHandler(this.timerLoop_Tick);
            this.xNotifyIcon.Icon = SystemIcons.Application;
            this.xNotifyIcon.Text = "无线点菜接口";
            this.xNotifyIcon.DoubleClick += new EventHandler(this.xNotifyIcon_DoubleClick);

            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(632, 640);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "无线点菜接口";
            this.Controls.AddRange(new Control[] {
                this.label1, this.txtPath, this.btnLoadPath, this.groupBox1, this.gbSimulator, this.groupBox3,
                this.tabInfos, this.lblSupport, this.lblVersion });
            this.Load += new EventHandler(this.FrmMain_Load);
        }
    }
}
