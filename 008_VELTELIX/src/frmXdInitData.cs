/*
 * A Windows Forms wizard that walks through a fixed series of panels to collect import options and
 * file paths, then loads text files into a menu service one line at a time through
 * IiMenuServiceClient. InitUI stacks all eight panels at one spot, and WizardNext and
 * WizardPrevious show one at a time, tracking the step in currentPanel; the second-level menu
 * radio choice decides whether the subcategory step is visited. A second Next click on the last
 * panel calls Finish, which runs the import methods in order according to the checked options.
 * Each import reads its whole file, splits it on newlines, cuts fields by character or by byte
 * through SubStr, and calls one service method per line. Per-line outcomes and errors go through
 * WriteLog, which fills the history box on the last panel and also passes each message to Log.
 */
namespace VELTELIX
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.IO;
    using WXWebService;

    public class frmXdInitData : Form
    {
        private ArrayList panels = new ArrayList();        

        private Panel panelInit;
        private GroupBox groupBox1;
        /// <summary>
        /// The second-level menu pair (this and rdbhaveCuisiness) steers both the wizard route and
        /// Finish; the "have" button starts checked, and as they share groupBox1 exactly one stays
        /// checked.
        /// </summary>
        private RadioButton rdbNoCuisiness;
        private RadioButton rdbhaveCuisiness;
        private Label labe15;
        private Button btnAddMenuBook;
        /// <summary>
        /// Its SelectedValue is the MenuBookId bound in ListMenubooks and is passed to every cook
        /// style, subcategory and product call; if nothing is selected the ToString call throws
        /// inside the per-line try and every line logs an error.
        /// </summary>
        private ComboBox cmbMenuBook;
        private Label label4;
        private RadioButton rdbNspacePrice;
        private Panel panelOthers;
        private GroupBox groupbox6;
        private CheckBox cbRecommand;
        private CheckBox cbCancelReason;
        private CheckBox cbGuestRequest;
        private CheckBox cbATable;
        private Label label14;
        private GroupBox groupBox5;
        private RadioButton rdbHspacePrice;
        private TextBox tbProductPrice;
        private Label label9;
        /// <summary>
        /// Chooses the column layout in DishAdd when second-level menus are on: rbFour reads a
        /// 4-byte dish code, rbTwo (checked at start) a 2-byte one.
        /// </summary>
        private RadioButton rbFour;
        private Panel panelPrice;
        private GroupBox groupBox8;
        /// <summary>
        /// Multiline history box on panelFinish; WriteLog appends every log message here, so the
        /// outcome of each import shows on the last wizard step.
        /// </summary>
        private TextBox txtHistory;
        private Button btnPJEPath;
        /// <summary>
        /// Path of the evaluation level file, read second by EvaluationAdd with its own column
        /// layout.
        /// </summary>
        private TextBox textBox2;
        private Panel panelFinish;
        private Button btnPJPath;
        private GroupBox groupBox7;
        private Label label11;
        private Label label15;
        /// <summary>
        /// Path of the evaluation item file, read first by EvaluationAdd.
        /// </summary>
        private TextBox textBox1;
        private Panel panelEvel;
        private Label label3;
        private Button btnExit;
        private GroupBox groupBox4;
        private RadioButton rbTwo;
        private TextBox tbProduct;
        private Label label8;
        /// <summary>
        /// Status label reused by every import method to hold the path of the file being read, and
        /// by MenuBookAdd for the add result text.
        /// </summary>
        private Label lblFileName;
        private Label label1;
        private GroupBox groupBox2;
        private Label label2;
        private RadioButton rdbNoCookStyle;
        private RadioButton rdbHaveCookStyle;
        private TextBox tbCookStyle;
        private Label label6;
        private Button btnNext;
        private Button btnPreview;
        private RadioButton rdbHaveCSpace;
        private RadioButton rdbNoCSpace;
        private Label label5;
        private Panel panelProduct;
        private Panel panelCuiniss;
        private GroupBox groupBox3;
        private TextBox tbCuinisess;
        private Label label7;
        /// <summary>
        /// The panel now on screen; WizardNext and WizardPrevious pick their branch by comparing
        /// this reference with each panel field, so it must always point to one of the eight
        /// panels.
        /// </summary>
        private Panel currentPanel = null;
        private Panel panelCookStyle;
        /// <summary>
        /// Bound in ListAllDepartment; its SelectedValue is the DepartmentId that MenuBookAdd sends
        /// when creating a menu book.
        /// </summary>
        private ComboBox cbDepartment;
        private Label label10;
        private System.ComponentModel.IContainer components = null;

        public frmXdInitData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the component container that InitializeComponent may fill, then lets the Form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds eight 536x190 panels, each holding one group box of options, plus the shared
        /// Previous, Next and Cancel buttons and the exchange-file label; panels are placed at
        /// scattered points here and moved on top of each other by InitUI.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelInit = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbDepartment = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.rdbNoCuisiness = new System.Windows.Forms.RadioButton();
            this.rdbhaveCuisiness = new System.Windows.Forms.RadioButton();
            this.labe15 = new System.Windows.Forms.Label();
            this.btnAddMenuBook = new System.Windows.Forms.Button();
            this.cmbMenuBook = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rdbNspacePrice = new System.Windows.Forms.RadioButton();
            this.panelOthers = new System.Windows.Forms.Panel();
            this.groupbox6 = new System.Windows.Forms.GroupBox();
            this.cbRecommand = new System.Windows.Forms.CheckBox();
            this.cbCancelReason = new System.Windows.Forms.CheckBox();
            this.cbGuestRequest = new System.Windows.Forms.CheckBox();
            this.cbATable = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rdbHspacePrice = new System.Windows.Forms.RadioButton();
            this.tbProductPrice = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.rbFour = new System.Windows.Forms.RadioButton();
            this.panelPrice = new System.Windows.Forms.Panel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtHistory = new System.Windows.Forms.TextBox();
            this.btnPJEPath = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.panelFinish = new System.Windows.Forms.Panel();
            this.btnPJPath = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panelEvel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbTwo = new System.Windows.Forms.RadioButton();
            this.tbProduct = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbNoCookStyle = new System.Windows.Forms.RadioButton();
            this.rdbHaveCookStyle = new System.Windows.Forms.RadioButton();
            this.tbCookStyle = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.rdbHaveCSpace = new System.Windows.Forms.RadioButton();
            this.rdbNoCSpace = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.panelProduct = new System.Windows.Forms.Panel();
            this.panelCuiniss = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbCuinisess = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelCookStyle = new System.Windows.Forms.Panel();
            this.panelInit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelOthers.SuspendLayout();
            this.groupbox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panelPrice.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.panelFinish.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.panelEvel.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelProduct.SuspendLayout();
            this.panelCuiniss.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelCookStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInit
            // 
            this.panelInit.Controls.Add(this.groupBox1);
            this.panelInit.Location = new System.Drawing.Point(9, 5);
            this.panelInit.Name = "panelInit";
            this.panelInit.Size = new System.Drawing.Size(536, 190);
            this.panelInit.TabIndex = 15;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbDepartment);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.rdbNoCuisiness);
            this.groupBox1.Controls.Add(this.rdbhaveCuisiness);
            this.groupBox1.Controls.Add(this.labe15);
            this.groupBox1.Controls.Add(this.btnAddMenuBook);
            this.groupBox1.Controls.Add(this.cmbMenuBook);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 182);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "向导初始化";
            // 
            // cbDepartment
            // 
            this.cbDepartment.DisplayMember = "DepartmentID";
            this.cbDepartment.FormattingEnabled = true;
            this.cbDepartment.Location = new System.Drawing.Point(140, 46);
            this.cbDepartment.Name = "cbDepartment";
            this.cbDepartment.Size = new System.Drawing.Size(268, 20);
            this.cbDepartment.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(58, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 8;
            this.label10.Text = "部门选择：";
            // 
            // rdbNoCuisiness
            // 
            this.rdbNoCuisiness.AutoSize = true;
            this.rdbNoCuisiness.Location = new System.Drawing.Point(277, 137);
            this.rdbNoCuisiness.Name = "rdbNoCuisiness";
            this.rdbNoCuisiness.Size = new System.Drawing.Size(83, 16);
            this.rdbNoCuisiness.TabIndex = 7;
            this.rdbNoCuisiness.Text = "无二级菜单";
            this.rdbNoCuisiness.UseVisualStyleBackColor = true;
            // 
            // rdbhaveCuisiness
            // 
            this.rdbhaveCuisiness.AutoSize = true;
            this.rdbhaveCuisiness.Checked = true;
            this.rdbhaveCuisiness.Location = new System.Drawing.Point(153, 137);
            this.rdbhaveCuisiness.Name = "rdbhaveCuisiness";
            this.rdbhaveCuisiness.Size = new System.Drawing.Size(83, 16);
            this.rdbhaveCuisiness.TabIndex = 6;
            this.rdbhaveCuisiness.TabStop = true;
            this.rdbhaveCuisiness.Text = "有二级菜单";
            this.rdbhaveCuisiness.UseVisualStyleBackColor = true;
            // 
            // labe15
            // 
            this.labe15.AutoSize = true;
            this.labe15.Location = new System.Drawing.Point(58, 141);
            this.labe15.Name = "labe15";
            this.labe15.Size = new System.Drawing.Size(65, 12);
            this.labe15.TabIndex = 5;
            this.labe15.Text = "二级菜单：";
            // 
            // btnAddMenuBook
            // 
            this.btnAddMenuBook.Location = new System.Drawing.Point(421, 92);
            this.btnAddMenuBook.Name = "btnAddMenuBook";
            this.btnAddMenuBook.Size = new System.Drawing.Size(35, 23);
            this.btnAddMenuBook.TabIndex = 4;
            this.btnAddMenuBook.Text = "..";
            this.btnAddMenuBook.UseVisualStyleBackColor = true;
            this.btnAddMenuBook.Click += new System.EventHandler(this.btnAddMenuBook_Click);
            // 
            // cmbMenuBook
            // 
            this.cmbMenuBook.FormattingEnabled = true;
            this.cmbMenuBook.Location = new System.Drawing.Point(140, 91);
            this.cmbMenuBook.Name = "cmbMenuBook";
            this.cmbMenuBook.Size = new System.Drawing.Size(268, 20);
            this.cmbMenuBook.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(58, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "菜谱选择：";
            // 
            // rdbNspacePrice
            // 
            this.rdbNspacePrice.AutoSize = true;
            this.rdbNspacePrice.Location = new System.Drawing.Point(279, 115);
            this.rdbNspacePrice.Name = "rdbNspacePrice";
            this.rdbNspacePrice.Size = new System.Drawing.Size(59, 16);
            this.rdbNspacePrice.TabIndex = 3;
            this.rdbNspacePrice.Text = "无空格";
            this.rdbNspacePrice.UseVisualStyleBackColor = true;
            // 
            // panelOthers
            // 
            this.panelOthers.Controls.Add(this.groupbox6);
            this.panelOthers.Location = new System.Drawing.Point(553, 387);
            this.panelOthers.Name = "panelOthers";
            this.panelOthers.Size = new System.Drawing.Size(536, 190);
            this.panelOthers.TabIndex = 25;
            // 
            // groupbox6
            // 
            this.groupbox6.Controls.Add(this.cbRecommand);
            this.groupbox6.Controls.Add(this.cbCancelReason);
            this.groupbox6.Controls.Add(this.cbGuestRequest);
            this.groupbox6.Controls.Add(this.cbATable);
            this.groupbox6.Location = new System.Drawing.Point(3, 3);
            this.groupbox6.Name = "groupbox6";
            this.groupbox6.Size = new System.Drawing.Size(530, 182);
            this.groupbox6.TabIndex = 0;
            this.groupbox6.TabStop = false;
            this.groupbox6.Text = "其它项导入";
            // 
            // cbRecommand
            // 
            this.cbRecommand.AutoSize = true;
            this.cbRecommand.Location = new System.Drawing.Point(267, 106);
            this.cbRecommand.Name = "cbRecommand";
            this.cbRecommand.Size = new System.Drawing.Size(120, 16);
            this.cbRecommand.TabIndex = 3;
            this.cbRecommand.Text = "导入推荐菜品信息";
            this.cbRecommand.UseVisualStyleBackColor = true;
            // 
            // cbCancelReason
            // 
            this.cbCancelReason.AutoSize = true;
            this.cbCancelReason.Location = new System.Drawing.Point(58, 106);
            this.cbCancelReason.Name = "cbCancelReason";
            this.cbCancelReason.Size = new System.Drawing.Size(120, 16);
            this.cbCancelReason.TabIndex = 2;
            this.cbCancelReason.Text = "导入退菜理由信息";
            this.cbCancelReason.UseVisualStyleBackColor = true;
            // 
            // cbGuestRequest
            // 
            this.cbGuestRequest.AutoSize = true;
            this.cbGuestRequest.Location = new System.Drawing.Point(267, 50);
            this.cbGuestRequest.Name = "cbGuestRequest";
            this.cbGuestRequest.Size = new System.Drawing.Size(144, 16);
            this.cbGuestRequest.TabIndex = 1;
            this.cbGuestRequest.Text = "导入客户要求（改码）";
            this.cbGuestRequest.UseVisualStyleBackColor = true;
            // 
            // cbATable
            // 
            this.cbATable.AutoSize = true;
            this.cbATable.Location = new System.Drawing.Point(58, 50);
            this.cbATable.Name = "cbATable";
            this.cbATable.Size = new System.Drawing.Size(120, 16);
            this.cbATable.TabIndex = 0;
            this.cbATable.Text = "导入餐位（包房）";
            this.cbATable.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(80, 110);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 5;
            this.label14.Text = "文件形式：";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.rdbNspacePrice);
            this.groupBox5.Controls.Add(this.rdbHspacePrice);
            this.groupBox5.Controls.Add(this.tbProductPrice);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Location = new System.Drawing.Point(3, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(530, 182);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "菜品菜价导入";
            // 
            // rdbHspacePrice
            // 
            this.rdbHspacePrice.AutoSize = true;
            this.rdbHspacePrice.Checked = true;
            this.rdbHspacePrice.Location = new System.Drawing.Point(153, 116);
            this.rdbHspacePrice.Name = "rdbHspacePrice";
            this.rdbHspacePrice.Size = new System.Drawing.Size(59, 16);
            this.rdbHspacePrice.TabIndex = 2;
            this.rdbHspacePrice.TabStop = true;
            this.rdbHspacePrice.Text = "有空格";
            this.rdbHspacePrice.UseVisualStyleBackColor = true;
            // 
            // tbProductPrice
            // 
            this.tbProductPrice.Location = new System.Drawing.Point(155, 41);
            this.tbProductPrice.Name = "tbProductPrice";
            this.tbProductPrice.Size = new System.Drawing.Size(268, 21);
            this.tbProductPrice.TabIndex = 1;
            this.tbProductPrice.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbProductPrice_MouseClick);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(58, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "选择菜价文件：";
            // 
            // rbFour
            // 
            this.rbFour.AutoSize = true;
            this.rbFour.Location = new System.Drawing.Point(277, 109);
            this.rbFour.Name = "rbFour";
            this.rbFour.Size = new System.Drawing.Size(65, 16);
            this.rbFour.TabIndex = 23;
            this.rbFour.Text = "4位类别";
            this.rbFour.UseVisualStyleBackColor = true;
            // 
            // panelPrice
            // 
            this.panelPrice.Controls.Add(this.groupBox5);
            this.panelPrice.Location = new System.Drawing.Point(7, 429);
            this.panelPrice.Name = "panelPrice";
            this.panelPrice.Size = new System.Drawing.Size(536, 190);
            this.panelPrice.TabIndex = 24;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.txtHistory);
            this.groupBox8.Location = new System.Drawing.Point(3, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(530, 182);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "完成";
            // 
            // txtHistory
            // 
            this.txtHistory.Location = new System.Drawing.Point(37, 14);
            this.txtHistory.Multiline = true;
            this.txtHistory.Name = "txtHistory";
            this.txtHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHistory.Size = new System.Drawing.Size(469, 168);
            this.txtHistory.TabIndex = 0;
            // 
            // btnPJEPath
            // 
            this.btnPJEPath.Location = new System.Drawing.Point(425, 104);
            this.btnPJEPath.Name = "btnPJEPath";
            this.btnPJEPath.Size = new System.Drawing.Size(26, 23);
            this.btnPJEPath.TabIndex = 29;
            this.btnPJEPath.Text = "...";
            this.btnPJEPath.UseVisualStyleBackColor = true;
            this.btnPJEPath.Click += new System.EventHandler(this.btnPJEPath_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(141, 106);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(268, 21);
            this.textBox2.TabIndex = 28;
            // 
            // panelFinish
            // 
            this.panelFinish.Controls.Add(this.groupBox8);
            this.panelFinish.Location = new System.Drawing.Point(554, 490);
            this.panelFinish.Name = "panelFinish";
            this.panelFinish.Size = new System.Drawing.Size(536, 190);
            this.panelFinish.TabIndex = 27;
            // 
            // btnPJPath
            // 
            this.btnPJPath.Location = new System.Drawing.Point(425, 45);
            this.btnPJPath.Name = "btnPJPath";
            this.btnPJPath.Size = new System.Drawing.Size(26, 23);
            this.btnPJPath.TabIndex = 27;
            this.btnPJPath.Text = "...";
            this.btnPJPath.UseVisualStyleBackColor = true;
            this.btnPJPath.Click += new System.EventHandler(this.btnPJPath_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnPJEPath);
            this.groupBox7.Controls.Add(this.textBox2);
            this.groupBox7.Controls.Add(this.btnPJPath);
            this.groupBox7.Controls.Add(this.label11);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Controls.Add(this.textBox1);
            this.groupBox7.Location = new System.Drawing.Point(3, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(530, 182);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "点单评价导入";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(46, 115);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 26;
            this.label11.Text = "评价等级文件：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(58, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 25;
            this.label15.Text = "评价项文件：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(144, 47);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(268, 21);
            this.textBox1.TabIndex = 24;
            // 
            // panelEvel
            // 
            this.panelEvel.Controls.Add(this.groupBox7);
            this.panelEvel.Location = new System.Drawing.Point(5, 560);
            this.panelEvel.Name = "panelEvel";
            this.panelEvel.Size = new System.Drawing.Size(536, 190);
            this.panelEvel.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(58, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 24;
            this.label3.Text = "小类编号位数：";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(465, 205);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(57, 35);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "取消";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.rbFour);
            this.groupBox4.Controls.Add(this.rbTwo);
            this.groupBox4.Controls.Add(this.tbProduct);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(530, 182);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "导入菜品";
            // 
            // rbTwo
            // 
            this.rbTwo.AutoSize = true;
            this.rbTwo.Checked = true;
            this.rbTwo.Location = new System.Drawing.Point(184, 108);
            this.rbTwo.Name = "rbTwo";
            this.rbTwo.Size = new System.Drawing.Size(65, 16);
            this.rbTwo.TabIndex = 22;
            this.rbTwo.TabStop = true;
            this.rbTwo.Text = "2位类别";
            this.rbTwo.UseVisualStyleBackColor = true;
            // 
            // tbProduct
            // 
            this.tbProduct.Location = new System.Drawing.Point(184, 42);
            this.tbProduct.Name = "tbProduct";
            this.tbProduct.Size = new System.Drawing.Size(271, 21);
            this.tbProduct.TabIndex = 1;
            this.tbProduct.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbProduct_MouseClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(58, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "选择菜品文件：";
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(70, 208);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(0, 12);
            this.lblFileName.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 208);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "交换文件:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.rdbNoCookStyle);
            this.groupBox2.Controls.Add(this.rdbHaveCookStyle);
            this.groupBox2.Controls.Add(this.tbCookStyle);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(530, 182);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "创建菜品大类";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(78, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "文件形式：";
            // 
            // rdbNoCookStyle
            // 
            this.rdbNoCookStyle.AutoSize = true;
            this.rdbNoCookStyle.Location = new System.Drawing.Point(277, 116);
            this.rdbNoCookStyle.Name = "rdbNoCookStyle";
            this.rdbNoCookStyle.Size = new System.Drawing.Size(59, 16);
            this.rdbNoCookStyle.TabIndex = 3;
            this.rdbNoCookStyle.Text = "无空格";
            this.rdbNoCookStyle.UseVisualStyleBackColor = true;
            // 
            // rdbHaveCookStyle
            // 
            this.rdbHaveCookStyle.AutoSize = true;
            this.rdbHaveCookStyle.Checked = true;
            this.rdbHaveCookStyle.Location = new System.Drawing.Point(153, 116);
            this.rdbHaveCookStyle.Name = "rdbHaveCookStyle";
            this.rdbHaveCookStyle.Size = new System.Drawing.Size(59, 16);
            this.rdbHaveCookStyle.TabIndex = 2;
            this.rdbHaveCookStyle.TabStop = true;
            this.rdbHaveCookStyle.Text = "有空格";
            this.rdbHaveCookStyle.UseVisualStyleBackColor = true;
            // 
            // tbCookStyle
            // 
            this.tbCookStyle.Location = new System.Drawing.Point(153, 47);
            this.tbCookStyle.Name = "tbCookStyle";
            this.tbCookStyle.Size = new System.Drawing.Size(268, 21);
            this.tbCookStyle.TabIndex = 1;
            this.tbCookStyle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbCookStyle_MouseClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(58, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "选择大类文件：";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(402, 205);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(57, 35);
            this.btnNext.TabIndex = 17;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(339, 205);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(57, 35);
            this.btnPreview.TabIndex = 16;
            this.btnPreview.Text = "上一步";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // rdbHaveCSpace
            // 
            this.rdbHaveCSpace.AutoSize = true;
            this.rdbHaveCSpace.Checked = true;
            this.rdbHaveCSpace.Location = new System.Drawing.Point(184, 116);
            this.rdbHaveCSpace.Name = "rdbHaveCSpace";
            this.rdbHaveCSpace.Size = new System.Drawing.Size(59, 16);
            this.rdbHaveCSpace.TabIndex = 2;
            this.rdbHaveCSpace.TabStop = true;
            this.rdbHaveCSpace.Text = "有空格";
            this.rdbHaveCSpace.UseVisualStyleBackColor = true;
            // 
            // rdbNoCSpace
            // 
            this.rdbNoCSpace.AutoSize = true;
            this.rdbNoCSpace.Location = new System.Drawing.Point(277, 115);
            this.rdbNoCSpace.Name = "rdbNoCSpace";
            this.rdbNoCSpace.Size = new System.Drawing.Size(59, 16);
            this.rdbNoCSpace.TabIndex = 3;
            this.rdbNoCSpace.Text = "无空格";
            this.rdbNoCSpace.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(106, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "文件形式：";
            // 
            // panelProduct
            // 
            this.panelProduct.Controls.Add(this.groupBox4);
            this.panelProduct.Location = new System.Drawing.Point(553, 232);
            this.panelProduct.Name = "panelProduct";
            this.panelProduct.Size = new System.Drawing.Size(536, 190);
            this.panelProduct.TabIndex = 23;
            // 
            // panelCuiniss
            // 
            this.panelCuiniss.Controls.Add(this.groupBox3);
            this.panelCuiniss.Location = new System.Drawing.Point(553, 4);
            this.panelCuiniss.Name = "panelCuiniss";
            this.panelCuiniss.Size = new System.Drawing.Size(536, 190);
            this.panelCuiniss.TabIndex = 22;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.rdbNoCSpace);
            this.groupBox3.Controls.Add(this.rdbHaveCSpace);
            this.groupBox3.Controls.Add(this.tbCuinisess);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(530, 182);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "创建菜品小类";
            // 
            // tbCuinisess
            // 
            this.tbCuinisess.Location = new System.Drawing.Point(184, 45);
            this.tbCuinisess.Name = "tbCuinisess";
            this.tbCuinisess.Size = new System.Drawing.Size(271, 21);
            this.tbCuinisess.TabIndex = 1;
            this.tbCuinisess.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tbCuinisess_MouseClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(58, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "选择菜品小类文件：";
            // 
            // panelCookStyle
            // 
            this.panelCookStyle.Controls.Add(this.groupBox2);
            this.panelCookStyle.Location = new System.Drawing.Point(9, 233);
            this.panelCookStyle.Name = "panelCookStyle";
            this.panelCookStyle.Size = new System.Drawing.Size(536, 190);
            this.panelCookStyle.TabIndex = 21;
            // 
            // frmXdInitData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 243);
            this.Controls.Add(this.panelInit);
            this.Controls.Add(this.panelOthers);
            this.Controls.Add(this.panelPrice);
            this.Controls.Add(this.panelFinish);
            this.Controls.Add(this.panelEvel);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.panelProduct);
            this.Controls.Add(this.panelCuiniss);
            this.Controls.Add(this.panelCookStyle);
            this.Name = "frmXdInitData";
            this.Text = "数据导入向导";
            this.Load += new System.EventHandler(this.frmXdInitData_Load);
            this.panelInit.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelOthers.ResumeLayout(false);
            this.groupbox6.ResumeLayout(false);
            this.groupbox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panelPrice.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.panelFinish.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.panelEvel.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panelProduct.ResumeLayout(false);
            this.panelCuiniss.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelCookStyle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Stacks the panels first, then fills the menu book and department lists from the service;
        /// service errors here are not caught locally.
        /// </summary>
        private void frmXdInitData_Load(object sender, EventArgs e)
        {
            InitUI();
            ListMenubooks();
            ListAllDepartment();
        }

        /// <summary>
        /// Creates a menu book for the selected department and, on success, reloads the menu book
        /// list.
        /// </summary>
        private void btnAddMenuBook_Click(object sender, EventArgs e)
        {
            MenuBookAdd();
        }

        /// <summary>
        /// Every mouse click inside the box opens a file dialog, so the path is picked rather than
        /// typed; the three handlers below work the same way for their boxes.
        /// </summary>
        private void tbCookStyle_MouseClick(object sender, MouseEventArgs e)
        {
            ChoosePath(tbCookStyle); 
        }

        private void tbProduct_MouseClick(object sender, MouseEventArgs e)
        {
            ChoosePath(tbProduct);
        }

        private void tbCuinisess_MouseClick(object sender, MouseEventArgs e)
        {
            ChoosePath(tbCuinisess);
        }

        private void tbProductPrice_MouseClick(object sender, MouseEventArgs e)
        {
            ChoosePath(tbProductPrice);
        }

        /// <summary>
        /// The evaluation path boxes use buttons instead of mouse clicks to open the picker.
        /// </summary>
        private void btnPJPath_Click(object sender, EventArgs e)
        {
            ChoosePath(textBox1);
        }

        private void btnPJEPath_Click(object sender, EventArgs e)
        {
            ChoosePath(textBox2);
        }

        /// <summary>
        /// Moves forward one step, then uses the button caption as a small state machine. Trace: on
        /// panelEvel, WizardNext shows panelFinish and sets the caption to the import text; the
        /// first test below sees it and at once changes it to the finish text. A further click on
        /// panelFinish finds no WizardNext branch, sees the finish caption, and runs the import.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            WizardNext();
            if (btnNext.Text == "导入")
            {
                btnNext.Text = "完成";
            }
            else if (btnNext.Text == "完成")
            {
                // Runs all chosen imports synchronously on the UI thread, then hides Previous and
                // Next so the wizard cannot run again, leaving only the exit button with its new
                // caption.
                Finish();
                btnNext.Visible = false;
                btnPreview.Visible = false;
                btnExit.Text = "退出";
            }
        }

        /// <summary>
        /// WizardPrevious also restores the Next caption when leaving panelFinish, so the import
        /// step can be reached again.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            WizardPrevious();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Gives every panel the same size and position so they overlap, shows only panelInit, and
        /// makes it the current step; Previous stays hidden because there is no earlier step.
        /// </summary>
        private void InitUI()
        {
            panelInit.Size = new Size(536, 190);
            panelInit.Location = new Point(12, 12);
            panelCookStyle.Size = new Size(536, 190);
            panelCookStyle.Location = new Point(12, 12);
            panelCuiniss.Size = new Size(536, 190);
            panelCuiniss.Location = new Point(12, 12);
            panelProduct.Size = new Size(536, 190);
            panelProduct.Location = new Point(12, 12);
            panelPrice.Size = new Size(536, 190);
            panelPrice.Location = new Point(12, 12);
            panelOthers.Size = new Size(536, 190);
            panelOthers.Location = new Point(12, 12);
            panelEvel.Size = new Size(536, 190);
            panelEvel.Location = new Point(12, 12);
            panelFinish.Size = new Size(536, 190);
            panelFinish.Location = new Point(12, 12);
            
            // Only one panel is visible at a time; the form's 557x243 client area has room for
            // just one 536x190 panel at (12,12) above the buttons.
            panelInit.Visible = true;
            panelCookStyle.Visible = false;
            panelCuiniss.Visible = false;
            panelProduct.Visible = false;
            panelPrice.Visible = false;
            panelOthers.Visible = false;
            panelEvel.Visible = false;
            panelFinish.Visible = false;
            // Records the panels in step order in the panels list.
            panels.Add(panelInit);
            panels.Add(panelCookStyle);
            panels.Add(panelCuiniss);
            panels.Add(panelProduct);
            panels.Add(panelPrice);
            panels.Add(panelOthers);
            panels.Add(panelEvel);
            panels.Add(panelFinish);
            this.btnPreview.Visible = false;
            this.btnNext.Enabled = true;
            // Seeds the state that WizardNext and WizardPrevious compare against.
            currentPanel = panelInit;

        }
        /// <summary>
        /// Asks the service for all menu books and binds cmbMenuBook, showing Name and using
        /// MenuBookId as the value; MenuBookAdd calls it again after adding a book.
        /// </summary>
        private void ListMenubooks()
        {
            using (IiMenuServiceClient client = new IiMenuServiceClient())
            {
                InvokeResultMenuBooks result = client.WxListAllMenus();

                // When the service reports failure, the combo box keeps whatever it held and
                // nothing is logged.
                if (result.Result)
                {
                    // The binding is set inside a loop over the returned books, so it is applied
                    // once per book, and with zero books the previous binding is left in place.
                    for (int j = 0; j < result.MenuBooks.Count(); j++)
                    {
                        cmbMenuBook.DataSource = result.MenuBooks;
                        cmbMenuBook.DisplayMember = "Name";
                        cmbMenuBook.ValueMember = "MenuBookId";
                    }
                }
            }
        }

        /// <summary>
        /// Loads all departments from the service and binds cbDepartment with Name shown and
        /// DepartmentId as value, which replaces the DisplayMember set in InitializeComponent.
        /// </summary>
        private void ListAllDepartment()
        {
            using (IiMenuServiceClient client = new IiMenuServiceClient())
            {
                viewDepartment[] list = client.WXListAllDepartment();
                // Keeps only entries whose LanguageId is exactly "zh-cn", then applies Distinct,
                // which compares with viewDepartment's own equality.
                List<viewDepartment> list1 = list.Where(x => x.LanguageId=="zh-cn").Distinct().ToList();
                // As in ListMenubooks, the binding runs once per item, and an empty filtered list
                // leaves the combo box unbound.
                for (int j = 0; j < list1.Count(); j++)
                {
                    cbDepartment.DataSource = list1;
                    cbDepartment.DisplayMember = "Name";
                    cbDepartment.ValueMember = "DepartmentId";
                }
            }
        }


        /// <summary>
        /// Advances one step along Init, CookStyle, Cuiniss, Product, Price, Others, Evel, Finish,
        /// hiding every other panel and showing Previous. When rdbNoCuisiness is checked, CookStyle
        /// leads straight to Product and Cuiniss is skipped. On panelFinish no branch matches, so a
        /// call there changes nothing.
        /// </summary>
        private void WizardNext()
        {
            if (currentPanel == panelInit)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = true;
                panelCuiniss.Visible = false;
                panelProduct.Visible = false;
                panelPrice.Visible = false;
                panelOthers.Visible = false;
                panelEvel.Visible = false;
                panelFinish.Visible = false;
                panelCookStyle.Size = new Size(536, 190);
                panelCookStyle.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                currentPanel = panelCookStyle;
            }
            else if (currentPanel == panelCookStyle)
            {
                // The second-level choice is read at the moment Next is pressed, so changing it on
                // panelInit after going back changes the route on the next pass.
                if (rdbNoCuisiness.Checked == true)
                {
                    panelInit.Visible = false;
                    panelCookStyle.Visible = false;
                    panelCuiniss.Visible = false;
                    panelProduct.Visible = true;
                    panelPrice.Visible = false;
                    panelOthers.Visible = false;
                    panelEvel.Visible = false;
                    panelFinish.Visible = false;
                    panelProduct.Size = new Size(536, 190);
                    panelProduct.Location = new Point(12, 12);
                    this.btnPreview.Visible = true;
                    currentPanel = panelProduct;
                }
                else
                {
                    panelInit.Visible = false;
                    panelCookStyle.Visible = false;
                    panelCuiniss.Visible = true;
                    panelProduct.Visible = false;
                    panelPrice.Visible = false;
                    panelOthers.Visible = false;
                    panelEvel.Visible = false;
                    panelFinish.Visible = false;
                    panelCuiniss.Size = new Size(536, 190);
                    panelCuiniss.Location = new Point(12, 12);
                    this.btnPreview.Visible = true;
                    currentPanel = panelCuiniss;
                }

            }
            else if (currentPanel == panelCuiniss)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = false;
                panelCuiniss.Visible = false;
                panelProduct.Visible = true;
                panelPrice.Visible = false;
                panelOthers.Visible = false;
                panelEvel.Visible = false;
                panelFinish.Visible = false;
                panelProduct.Size = new Size(536, 190);
                panelProduct.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                currentPanel = panelProduct;
            }
            else if (currentPanel == panelProduct)
            {
                // Both choices lead to panelPrice; the price step is the same with or without
                // second-level menus.
                if (rdbNoCuisiness.Checked == true)
                {
                    panelInit.Visible = false;
                    panelCookStyle.Visible = false;
                    panelCuiniss.Visible = false;
                    panelProduct.Visible = false;
                    panelPrice.Visible = true;
                    panelOthers.Visible = false;
                    panelEvel.Visible = false;
                    panelFinish.Visible = false;
                    panelPrice.Size = new Size(536, 190);
                    panelPrice.Location = new Point(12, 12);
                    this.btnPreview.Visible = true;
                    currentPanel = panelPrice;
                }
                else
                {
                    panelInit.Visible = false;
                    panelCookStyle.Visible = false;
                    panelCuiniss.Visible = false;
                    panelProduct.Visible = false;
                    panelPrice.Visible = true;
                    panelOthers.Visible = false;
                    panelEvel.Visible = false;
                    panelFinish.Visible = false;
                    panelPrice.Size = new Size(536, 190);
                    panelPrice.Location = new Point(12, 12);
                    this.btnPreview.Visible = true;
                    currentPanel = panelPrice;
                }

            }
            else if (currentPanel == panelPrice)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = false;
                panelCuiniss.Visible = false;
                panelProduct.Visible = false;
                panelPrice.Visible = false;
                panelOthers.Visible = true;
                panelEvel.Visible = false;
                panelFinish.Visible = false;
                panelOthers.Size = new Size(536, 190);
                panelOthers.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                currentPanel = panelOthers;
            }
            else if (currentPanel == panelOthers)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = false;
                panelCuiniss.Visible = false;
                panelProduct.Visible = false;
                panelPrice.Visible = false;
                panelOthers.Visible = false;
                panelEvel.Visible = true;
                panelFinish.Visible = false;
                panelEvel.Size = new Size(536, 190);
                panelEvel.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                currentPanel = panelEvel;
            }
            else if (currentPanel == panelEvel)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = false;
                panelCuiniss.Visible = false;
                panelProduct.Visible = false;
                panelPrice.Visible = false;
                panelOthers.Visible = false;
                panelEvel.Visible = false;
                panelFinish.Visible = true;
                panelFinish.Size = new Size(536, 190);
                panelFinish.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                // Reaching panelFinish sets the import caption, which btnNext_Click replaces
                // straight away with the finish caption.
                currentPanel = panelFinish;
                btnNext.Text = "导入";
            }

        }

        /// <summary>
        /// Mirrors WizardNext backwards; from panelInit no branch matches, which fits Previous
        /// being hidden there.
        /// </summary>
        private void WizardPrevious()
        {
            if (currentPanel == panelCookStyle)
            {
                panelInit.Visible = true;
                panelCookStyle.Visible = false;
                panelCuiniss.Visible = false;
                panelProduct.Visible = false;
                panelPrice.Visible = false;
                panelOthers.Visible = false;
                panelEvel.Visible = false;
                panelFinish.Visible = false;
                panelInit.Size = new Size(536, 190);
                panelInit.Location = new Point(12, 12);
                // Previous is hidden again on the first step, where there is nowhere further back
                // to go.
                this.btnPreview.Visible = false;
                currentPanel = panelInit;

            }
            else if (currentPanel == panelCuiniss)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = true;
                panelCuiniss.Visible = false;
                panelProduct.Visible = false;
                panelPrice.Visible = false;
                panelOthers.Visible = false;
                panelEvel.Visible = false;
                panelFinish.Visible = false;
                panelCookStyle.Size = new Size(536, 190);
                panelCookStyle.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                currentPanel = panelCookStyle;
            }
            else if (currentPanel == panelProduct)
            {
                // Going back from Product returns to CookStyle or Cuiniss by the same second-level
                // choice that WizardNext used, so the route back matches the route forward.
                if (rdbNoCuisiness.Checked == true)
                {
                    panelInit.Visible = false;
                    panelCookStyle.Visible = true;
                    panelCuiniss.Visible = false;
                    panelProduct.Visible = false;
                    panelPrice.Visible = false;
                    panelOthers.Visible = false;
                    panelEvel.Visible = false;
                    panelFinish.Visible = false;
                    panelCookStyle.Size = new Size(536, 190);
                    panelCookStyle.Location = new Point(12, 12);
                    this.btnPreview.Visible = true;
                    currentPanel = panelCookStyle;
                }
                else
                {
                    panelInit.Visible = false;
                    panelCookStyle.Visible = false;
                    panelCuiniss.Visible = true;
                    panelProduct.Visible = false;
                    panelPrice.Visible = false;
                    panelOthers.Visible = false;
                    panelEvel.Visible = false;
                    panelFinish.Visible = false;
                    panelCuiniss.Size = new Size(536, 190);
                    panelCuiniss.Location = new Point(12, 12);
                    this.btnPreview.Visible = true;
                    currentPanel = panelCuiniss;
                }
            }
            else if (currentPanel == panelPrice)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = false;
                panelCuiniss.Visible = false;
                panelProduct.Visible = true;
                panelPrice.Visible = false;
                panelOthers.Visible = false;
                panelEvel.Visible = false;
                panelFinish.Visible = false;
                panelProduct.Size = new Size(536, 190);
                panelProduct.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                currentPanel = panelProduct;
            }
            else if (currentPanel == panelOthers)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = false;
                panelCuiniss.Visible = false;
                panelProduct.Visible = false;
                panelPrice.Visible = true;
                panelOthers.Visible = false;
                panelEvel.Visible = false;
                panelFinish.Visible = false;
                panelPrice.Size = new Size(536, 190);
                panelPrice.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                currentPanel = panelPrice;
            }
            else if (currentPanel == panelEvel)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = false;
                panelCuiniss.Visible = false;
                panelProduct.Visible = false;
                panelPrice.Visible = false;
                panelOthers.Visible = true;
                panelEvel.Visible = false;
                panelFinish.Visible = false;
                panelOthers.Size = new Size(536, 190);
                panelOthers.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                currentPanel = panelOthers;
            }
            else if (currentPanel == panelFinish)
            {
                panelInit.Visible = false;
                panelCookStyle.Visible = false;
                panelCuiniss.Visible = false;
                panelProduct.Visible = false;
                panelPrice.Visible = false;
                panelOthers.Visible = false;
                panelEvel.Visible = true;
                panelFinish.Visible = false;
                panelEvel.Size = new Size(536, 190);
                panelEvel.Location = new Point(12, 12);
                this.btnPreview.Visible = true;
                currentPanel = panelEvel;
                // Restores the Next caption so btnNext_Click neither relabels it nor runs Finish
                // until panelFinish is reached again.
                btnNext.Text = "下一步";
            }

        }

        /// <summary>
        /// Opens a file dialog in the exchange folder and writes the chosen full path into the
        /// given box; on cancel the box keeps its old text.
        /// </summary>
        private void ChoosePath(TextBox txtPath)
        {
            using (OpenFileDialog openFileDlg = new OpenFileDialog())
            {
                openFileDlg.InitialDirectory = Utility.Common.ExchangeFolder;
                if (openFileDlg.ShowDialog() == DialogResult.OK)
                {
                    txtPath.Text = openFileDlg.FileName;
                }
            }
        }

        /// <summary>
        /// Creates a menu book through the service for the selected department and reports the
        /// result in lblFileName.
        /// </summary>
        private void MenuBookAdd()
        {
            try
            {
                using (IiMenuServiceClient client = new IiMenuServiceClient())
                {
                    // With no department selected, SelectedValue is null and ToString throws; the
                    // catch below logs it and nothing is added.
                    InvokeResult result = client.WxMenuAdd(cbDepartment.SelectedValue.ToString());
                    if (result.Result)
                    {
                        lblFileName.Text = "添加菜本成功";
                        // Reloads the combo box so the new book can be chosen right away.
                        ListMenubooks();
                    }
                    else
                        lblFileName.Text = "添加菜本失败";
                }
            }
            catch (Exception e)
            {
                WriteLog("Error:"+e);
            }
        }
        /// <summary>
        /// Imports the top-level categories from the file in tbCookStyle, one service call per
        /// non-blank line. A missing file logs only its path; one bad line logs its error and the
        /// loop moves on.
        /// </summary>
        private void CookStyleAdd()
        {
            StringBuilder sb = new StringBuilder();

            // The path goes through lblFileName, which is then used for the existence check and
            // for opening the file.
            lblFileName.Text = tbCookStyle.Text;
            try
            {
                using (IiMenuServiceClient client = new IiMenuServiceClient())
                {

                    WriteLog(string.Format("文件：{0}", lblFileName.Text));
                    if (File.Exists(lblFileName.Text))
                    {
                        using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                        {

                            // The whole file is read with the system's default ANSI encoding and
                            // cut on '\n'.
                            var x = srPOSMain.ReadToEnd();
                            string[] split = x.Split(new char[] { '\n' });
                            for (int i = 0; i < split.Length; i++)
                            {
                                try
                                {
                                    // Files with CRLF endings leave a '\r' on each piece after
                                    // splitting on '\n'; dropping it keeps it out of the name
                                    // taken by Substring below.
                                    string line = split[i].TrimEnd('\r');
                                    // Whitespace-only lines are skipped, but i still advances, so
                                    // the logged line numbers and the number sent to the service
                                    // match the file's line numbers.
                                    if (String.Compare(line.Trim(), "", false) != 0)
                                    {
                                        string[] splitdata = line.Split(new char[]{' '});
                                        string code, name;
                                        // The layout is chosen per line by whether the trimmed
                                        // line holds a space. "01 Cold" gives code "01" and name
                                        // "Cold"; "01Cold" goes to the else branch and gives code
                                        // "01" and name "Cold" by character position.
                                        if (line.Trim().IndexOf(" ") >= 0)
                                        {                                            
                                            code = splitdata[0].Trim();
                                            name = splitdata[1].Trim();
                                        }
                                        else
                                        {
                                            // A line of fewer than two characters makes Substring
                                            // throw; the per-line catch logs it.
                                            code = line.Substring(0, 2);
                                            name = line.Substring(2);
                                        }
                                        // Sends the selected menu book, the name, the 1-based line
                                        // number as text, and the code; a false result is logged
                                        // as the already-exists message.
                                        var resultCHecck =
                                            client.WxCookstyleAdd(cmbMenuBook.SelectedValue.ToString(), name,
                                                                  (i + 1).ToString(),
                                                                  code);
                                        if (resultCHecck.Result)
                                        {
                                            WriteLog(string.Format("Line {0}:{1} {2} 导入成功！", i + 1, code, name));
                                        }
                                        else
                                        {
                                            WriteLog(string.Format("Line {0}:{1} {2} 导入编码已存在！", i + 1, code, name));
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    WriteLog("Error:" + e);
                                }
                            }
                            srPOSMain.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors outside the per-line loop, such as opening the file or creating the
                // client, end the import and are logged with the run-error prefix.
                WriteLog("运行错误：" + e);
            }
            finally
            {
                WriteLog(sb.ToString());
            }
        }

        /// <summary>
        /// Imports subcategories from the file in tbCuinisess; each line carries a code, a name and
        /// the code of its top-level category, read in the same loop shape as CookStyleAdd.
        /// </summary>
        private void CuinisessAdd()
        {
            StringBuilder sb = new StringBuilder();

            lblFileName.Text = tbCuinisess.Text;
            try
            {
                using (IiMenuServiceClient client = new IiMenuServiceClient())
                {

                    WriteLog(string.Format("文件：{0}", lblFileName.Text));
                    if (File.Exists(lblFileName.Text))
                    {
                        using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                        {

                            var x = srPOSMain.ReadToEnd();
                            string[] split = x.Split(new char[] { '\n' });
                            for (int i = 0; i < split.Length; i++)
                            {
                                try
                                {
                                    // The '\r' is not trimmed here, but each field below is
                                    // trimmed, or taken from a fixed range, so it does not reach
                                    // the service.
                                    string line = split[i];

                                    if (String.Compare(line.Trim(), "", false) != 0)
                                    {
                                        string[] splitdata = line.Split(new char[] { ' ' });
                                        string code, name,codebig;
                                        // Space-separated lines need at least three parts; "11
                                        // Cold 01" gives code "11", name "Cold" and category code
                                        // "01", while fewer parts throw IndexOutOfRangeException,
                                        // caught below.
                                        if (line.Trim().IndexOf(" ") >= 0)
                                        {
                                            code = splitdata[0].Trim();
                                            name = splitdata[1].Trim();
                                            codebig = splitdata[2].Trim();
                                        }
                                        else
                                        {
                                            // Without spaces the fields sit at fixed character
                                            // positions: code at 0-1, name at 2-3, category code
                                            // from 4 on, so "11xx01" gives "11", "xx" and "01".
                                            code = line.Substring(0, 2);
                                            name = line.Substring(2, 2);
                                            codebig = line.Substring(4).Trim();
                                        }
                                        // When the list call reports Result true for this code and
                                        // name, an update call runs first; the add call below runs
                                        // either way, and its result alone sets the log text.
                                        var resultCHecck =
                                            client.WxCuisinesList(
                                                cmbMenuBook.SelectedValue.ToString(), code, name);
                                        if (resultCHecck.Result)
                                        {
                                            var resultcuisesUpdate =
                                                client.WxCuisinesUpdate(
                                                    cmbMenuBook.SelectedValue.ToString(), code, name);
                                        }
                                        // Arguments go in the order menu book, name, code,
                                        // category code, 1-based line number.
                                        var resultCuisses =
                                            client.WxCuisinesAdd(cmbMenuBook.SelectedValue.ToString(),
                                                                 name, code, codebig,                                          
                                                                 (i + 1).ToString());
                                        if (resultCuisses.Result)
                                        {
                                            WriteLog(string.Format("Line {0}:{1} {2} {3}  导入成功！", i + 1, name, code,codebig));
                                        }
                                        else
                                        {
                                            WriteLog(string.Format("Line {0}:{1} {2} {3} 导入编码已存在！", i + 1, name, code, codebig));
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    WriteLog("Error:" + e);
                                }
                            }
                            srPOSMain.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog("运行错误：" + e);
            }
            finally
            {
                WriteLog(sb.ToString());
            }
        }

        /// <summary>
        /// Imports dishes from the file in tbProduct using fixed byte columns cut by SubStr. With
        /// second-level menus it makes one add pass; without them it makes an add pass and then a
        /// second pass over the same file that calls an update by name.
        /// </summary>
        private void DishAdd()
        {
            StringBuilder sb = new StringBuilder();
            
            // The two branches differ in layout and arguments; if neither radio button were
            // checked nothing would run, but the pair starts with one checked.
            if (rdbhaveCuisiness.Checked)
            {
                lblFileName.Text = tbProduct.Text;
                try
                {
                    using (IiMenuServiceClient client = new IiMenuServiceClient())
                    {
                        WriteLog(string.Format("文件：{0}", lblFileName.Text));
                        if (File.Exists(lblFileName.Text))
                        {
                            using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                            {
                                
                                var x = srPOSMain.ReadToEnd();
                                string[] split = x.Split(new char[] { '\n' });
                                for (int i = 0; i < split.Length; i++)
                                {
                                    try
                                    {
                                        // Lines are not trimmed of '\r'; SubStr cuts by byte
                                        // offset, so fields in a double-byte code page take two
                                        // bytes per Chinese character, and a 20-byte name holds
                                        // ten of them.
                                        string line = split[i];

                                        if (line.Trim() != "")
                                        {
                                            string code, cuisiness, name, unit, hightcode, groupcode, groupcodeCN,details,rfue;
                                            // The layout depends on the category width chosen on
                                            // panelProduct.
                                            if (rbFour.Checked)
                                            {
                                                // Four-digit layout in bytes: 0-4 category, 5-8
                                                // code, 9-28 name, 29-37 unit, 38-41 hightcode, 46
                                                // groupcodeCN, 47-91 details. SubStr clamps short
                                                // lines, so a 60-byte line gives details of bytes
                                                // 47-59 only.
                                                cuisiness = SubStr(line, 0, 5);
                                                code = SubStr(line, 5, 4);
                                                name = SubStr(line, 9, 20);
                                                unit = SubStr(line, 29, 9);
                                                hightcode = SubStr(line, 38, 4);
                                                groupcode = SubStr(line, 42, 4);
                                                groupcodeCN = SubStr(line, 46, 1);
                                                details = SubStr(line, 47, 45);
                                                rfue = SubStr(line, 92, 10);
                                                // The second argument is passed empty here; the
                                                // code, category, name, unit, hightcode,
                                                // groupcodeCN, details and 1-based line number
                                                // follow.
                                                var shouldAdd =
                                                    client.WxProductAdd(
                                                        cmbMenuBook.SelectedValue.ToString(), "",
                                                        code, cuisiness, name, unit, hightcode,
                                                        groupcodeCN, details, (i + 1).ToString());
                                                if (shouldAdd.Result)
                                                {
                                                    WriteLog(string.Format("Line {0}:{1} {2} 导入成功！", i + 1, cuisiness, name));
                                                }
                                                else
                                                {
                                                    WriteLog(string.Format(
                                                            "Line {0}:{1} {2} 导入编码已存在",
                                                            i + 1, cuisiness, name));
                                                }
                                            }
                                            else if (rbTwo.Checked)
                                            {
                                                // Two-digit layout: the code is 2 bytes instead of
                                                // 4, so every later field starts two bytes earlier
                                                // than in the four-digit branch, for example name at
                                                // 7 and details at 45.
                                                cuisiness = SubStr(line, 0, 5);
                                                code = SubStr(line, 5, 2);
                                                name = SubStr(line, 7, 20);
                                                unit = SubStr(line, 27, 9);
                                                hightcode = SubStr(line, 36, 4);
                                                groupcode = SubStr(line, 40, 4);
                                                groupcodeCN = SubStr(line, 44, 1);
                                                details = SubStr(line, 45, 45);
                                                rfue = SubStr(line, 90, 10);
                                                var shouldAdd =
                                                    client.WxProductAdd(
                                                        cmbMenuBook.SelectedValue.ToString(), "",
                                                        code, cuisiness, name, unit, hightcode,
                                                        groupcodeCN, details, (i + 1).ToString());
                                                if (shouldAdd.Result)
                                                {
                                                    WriteLog(string.Format("Line {0}:{1} {2} 导入成功！",
                                                    i + 1, cuisiness, name));
                                                }
                                                else
                                                {
                                                    WriteLog(string.Format(
                                                            "Line {0}:{1} {2} 导入编码已存在",
                                                            i + 1, cuisiness, name));
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        WriteLog("Error:" + e);
                                    }
                                }
                                srPOSMain.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteLog("运行错误：" + e);
                }
                finally
                {
                    WriteLog(sb.ToString());
                }

            }
            else if (rdbNoCuisiness.Checked)
            {
                // Without second-level menus the two-digit column layout is always used, whatever
                // rbFour says.
                lblFileName.Text = tbProduct.Text;
                try
                {
                    using (IiMenuServiceClient client = new IiMenuServiceClient())
                    {
                        WriteLog(string.Format("文件：{0}", lblFileName.Text));
                        if (File.Exists(lblFileName.Text))
                        {
                            using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                            {

                                var x = srPOSMain.ReadToEnd();
                                string[] split = x.Split(new char[] { '\n' });
                                for (int i = 0; i < split.Length; i++)
                                {
                                    try
                                    {
                                        string line = split[i];

                                        if (line.Trim() != "")
                                        {
                                            string code, cuisiness, name, unit, hightcode, groupcode, groupcodeCN, details,rfue;

                                            cuisiness = SubStr(line, 0, 5);
                                            // The two bytes at offset 5 go in the second argument
                                            // of the add call, the slot the other branches leave
                                            // empty, while the code slot is passed empty.
                                            string departmentCode = SubStr(line, 5, 2);
                                            name = SubStr(line, 7, 20);
                                            unit = SubStr(line, 27, 9);
                                            hightcode = SubStr(line, 36, 4);
                                            groupcode = SubStr(line, 40, 4);
                                            groupcodeCN = SubStr(line, 44, 1);
                                            details = SubStr(line, 45, 45);
                                            rfue = SubStr(line, 90, 10);
                                        
                                            // Same argument order as the other branches, with
                                            // those two slots swapped, as above.
                                            var shouldAdd =
                                                client.WxProductAdd(
                                                    cmbMenuBook.SelectedValue.ToString(), departmentCode,
                                                    "", cuisiness, name, unit, hightcode,
                                                    groupcodeCN, details, (i + 1).ToString());
                                            if (shouldAdd.Result)
                                            {
                                                WriteLog(string.Format("Line {0}:{1} {2} 导入成功！", i + 1, cuisiness, name));
                                            }
                                            else
                                            {
                                                WriteLog(string.Format(
                                                        "Line {0}:{1} {2} 导入菜品编码已存在",
                                                        i + 1, cuisiness, name));
                                            }


                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        WriteLog("Error:" + e);
                                    }
                                }
                                srPOSMain.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteLog("运行错误：" + e);
                }
                finally
                {
                    WriteLog(sb.ToString());
                }
                // Second pass over the same file after the add pass has finished: each non-blank
                // line is cut with the same columns and sent to the update-by-name call with
                // category, name, unit and hightcode. Its result is not written to the log; only
                // exceptions are.
                try
                {
                    lblFileName.Text = tbProduct.Text;
                    using (IiMenuServiceClient client = new IiMenuServiceClient())
                    {
                        WriteLog(string.Format("文件：{0}{1}", lblFileName.Text,("更新二级编码")));
                        if (File.Exists(lblFileName.Text))
                        {
                            using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                            {

                                var x = srPOSMain.ReadToEnd();
                                string[] split = x.Split(new char[] { '\n' });
                                for (int i = 0; i < split.Length; i++)
                                {
                                    try
                                    {
                                        string line = split[i];

                                        if (line.Trim() != "")
                                        {
                                            string code, cuisiness,cuisinessname, name, unit, hightcode, groupcode, groupcodeCN, details, rfue;

                                            cuisiness = SubStr(line, 0, 5);
                                            cuisinessname = SubStr(line, 5, 2);
                                            name = SubStr(line, 7, 20);
                                            unit = SubStr(line, 27, 9);
                                            hightcode = SubStr(line, 36, 4);
                                            groupcode = SubStr(line, 40, 4);
                                            groupcodeCN = SubStr(line, 44, 1);
                                            details = SubStr(line, 45, 45);
                                            rfue = SubStr(line, 90, 10);
                                            var a=client.WxProductUpdateCodeByName(cuisiness, name, unit,hightcode);


                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        WriteLog("Error:" + e);
                                    }
                                }
                                srPOSMain.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteLog("运行错误：" + e);
                }
                finally
                {
                    WriteLog(sb.ToString());
                }
            }
        }

        /// <summary>
        /// Imports prices from the file in tbProductPrice with fixed byte columns; unlike the dish
        /// imports, no menu book is sent.
        /// </summary>
        private void ProductPriceAdd()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                lblFileName.Text = tbProductPrice.Text;
                using (IiMenuServiceClient client = new IiMenuServiceClient())
                {

                    WriteLog(string.Format("文件：{0}", lblFileName.Text));
                    if (File.Exists(lblFileName.Text))
                    {
                        using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                        {

                            var x = srPOSMain.ReadToEnd();
                            string[] split = x.Split(new char[] { '\n' });
                            for (int i = 0; i < split.Length; i++)
                            {
                                try
                                {
                                    string line = split[i];

                                    if (line.Trim() != "")
                                    {
                                        string code, cuisiness, unit, details;

                                        // Byte columns: 0-4 category, 5-6 code, 7-10 unit, 11-19
                                        // details. For "AAAAABBCCCCDDDDDDDDD" the fields are
                                        // "AAAAA", "BB", "CCCC" and "DDDDDDDDD"; a shorter line
                                        // gives a clamped or empty details field from SubStr.
                                        cuisiness = SubStr(line, 0, 5);
                                        code = SubStr(line, 5, 2);
                                        unit = SubStr(line, 7, 4);
                                        details = SubStr(line, 11, 9);
                                        var resultAdd = client.WxProductPriceAdd(cuisiness, code, unit, details);
                                        if (resultAdd.Result)
                                        {
                                            WriteLog(string.Format("Line {0}:{1} {2} 导入成功！", i + 1, cuisiness, details));
                                        }
                                        else
                                        {
                                            // On failure the service's Message is included, unlike
                                            // the other imports, which log a fixed text.
                                            WriteLog(string.Format("Line {0}:{1} {2} 导入失败:{3}",
                                                                   i + 1, cuisiness, details, resultAdd.Message));
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    WriteLog("Error:" + e);
                                }
                            }
                            srPOSMain.Close();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog("运行错误：" + e);
            }
            finally
            {
                WriteLog(sb.ToString());
            }
        }

        /// <summary>
        /// Replaces the evaluation data with the contents of two files: items from textBox1, then
        /// levels from textBox2, one service call per non-blank line.
        /// </summary>
        private void EvaluationAdd()
        {
            // Both paths must be filled, because the level file is read straight after the item
            // file. An error opening either file is logged, and nothing is cleared or imported.
            if (textBox1.Text != "" && textBox2.Text!="" )
            {

                using (IiMenuServiceClient client = new IiMenuServiceClient())
                {
                    // Clears all rating data before any line is read, once both files have been
                    // opened successfully.
                    try
                    {
                        using (File.OpenRead(textBox1.Text)) { }
                        using (File.OpenRead(textBox2.Text)) { }
                    }
                    catch (Exception e)
                    {
                        WriteLog("运行错误：" + e);
                        return;
                    }
                    client.WxEvaluationClear();
                    using (StreamReader sr = new StreamReader(textBox1.Text, System.Text.Encoding.Default))
                    {

                        var x = sr.ReadToEnd();
                        string[] split = x.Split(new char[] { '\n' });
                        for (int i = 0; i < split.Length; i++)
                        {
                            try
                            {
                                string line = split[i];
                                if (line.Trim() != "")
                                {
                                    string codescope, name;
                                    // Item file layout in bytes: 0-3 code scope, byte 4 is
                                    // skipped, 5-24 name; so "0001 Taste" gives "0001" and
                                    // "Taste".
                                    codescope = SubStr(line, 0, 4);
                                    name = SubStr(line, 5, 20);
                                    var result= client.WxEvaluationAdd( codescope, name);
                                    if (result.Result)
                                    {
                                        WriteLog(string.Format("Line {0}:{1} {2} 更新成功！", i + 1, codescope, name));
                                    }
                                    else
                                    {
                                        WriteLog(string.Format("Line {0}:{1} {2} 更新失败:{3}",i+1, codescope, name, result.Message));
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                WriteLog("Error:" + e);
                            }
                        }
                        sr.Close();
                    }
                    using (StreamReader sr = new StreamReader(textBox2.Text, System.Text.Encoding.Default))
                    {

                        var x = sr.ReadToEnd();
                        string[] split = x.Split(new char[] { '\n' });
                        for (int i = 0; i < split.Length; i++)
                        {
                            try
                            {
                                string line = split[i];
                                if (line.Trim() != "")
                                {
                                    string codescope,code, name;
                                    // Level file layout in bytes: 0-5 code scope, 6-25 name, 26-27
                                    // skipped, 28-31 code; the call takes them as code scope,
                                    // name, code, while the log prints code first.
                                    codescope = SubStr(line, 0, 6);
                                    name = SubStr(line, 6, 20);
                                    code = SubStr(line, 28, 4);
                                    var result = client.WxEvaluationLevelAdd( codescope,name, code);
                                    if (result.Result)
                                    {
                                        WriteLog(string.Format("Line {0}:{1} {2} {3} 更新成功！", i + 1, code, name, codescope));
                                    }
                                    else
                                    {
                                        WriteLog(string.Format("Line {0}:{1} {2} {3} 更新失败！", i + 1, code, name, codescope));
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                WriteLog("Error:" + e);
                            }
                        }
                        sr.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Runs up to four independent imports, each only when its check box is ticked, in the
        /// order guest requests, tables, cancel reasons, recommendations. Each has its own client
        /// and try block, so a failure in one is logged and the next still runs; their file names
        /// are fixed under the exchange folder rather than picked in the wizard.
        /// </summary>
        private void OtherItemsAdd()
        {
            StringBuilder sb = new StringBuilder();
            if (cbGuestRequest.Checked)
            {

                try
                {
                    WriteLog("准备导入客人要求[改码]数据：");
                    using (IiMenuServiceClient client = new IiMenuServiceClient())
                    {
                        // The path is built from the exchange folder and a fixed file name, so
                        // this file must sit in that folder.
                        lblFileName.Text = Path.Combine(Utility.Common.ExchangeFolder, "客户要求表.TXT");
                        WriteLog(string.Format("文件：{0}", lblFileName.Text));
                        if (File.Exists(lblFileName.Text))
                        {
                            using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                            {

                                var x = srPOSMain.ReadToEnd();
                                string[] split = x.Split(new char[] { '\n' });
                                for (int i = 0; i < split.Length; i++)
                                {
                                    try
                                    {
                                        string line = split[i].TrimEnd('\r');
                                        if (line.Trim() != "")
                                        {
                                            // The code is the first three characters and the name
                                            // the rest; a line shorter than three characters makes
                                            // Substring throw, and the catch logs it.
                                            string code = line.Substring(0, 3);
                                            string name = line.Substring(3);
                                            // The third argument is "2" when the code parses to
                                            // 900 or more and "1" otherwise: "905" gives "2",
                                            // "120" gives "1"; a non-numeric code makes
                                            // Int16.Parse throw, and that line is logged as an
                                            // error.
                                            var result = client.WxGuestRequestAdd(code, name, Int16.Parse(code) >= 900 ? "2" : "1");
                                            if(result.Result)
                                                WriteLog(string.Format("Line {0}:{1} {2} 导入成功！", i + 1, code, name));
                                            else
                                                WriteLog(string.Format("Line {0}:{1} {2} 导入已存在编号！", i + 1, code, name));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        WriteLog("Error:" + e);
                                    }
                                }
                                srPOSMain.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteLog("运行错误：" + e);
                }
                finally
                {
                    WriteLog(sb.ToString());
                }
            }
            if (cbATable.Checked)
            {

                try
                {
                    WriteLog("准备导入包房数据：");
                    using (IiMenuServiceClient client = new IiMenuServiceClient())
                    {
                        lblFileName.Text = Path.Combine(Utility.Common.ExchangeFolder, "包房名称表.TXT");
                        WriteLog(string.Format("文件：{0}", lblFileName.Text));
                        if (File.Exists(lblFileName.Text))
                        {
                            using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                            {

                                var x = srPOSMain.ReadToEnd();
                                string[] split = x.Split(new char[] { '\n' });
                                for (int i = 0; i < split.Length; i++)
                                {
                                    try
                                    {
                                        string line = split[i].TrimEnd('\r');
                                        if (line.Trim() != "")
                                        {
                                            // Table codes are the first four characters, the rest
                                            // is the name; shorter lines throw and are logged.
                                            string code = line.Substring(0, 4);
                                            string name = line.Substring(4);
                                            var result = client.WxTableAdd(code, name);
                                            if (result.Result)
                                                WriteLog(string.Format("Line {0}:{1} {2} 导入成功！", i + 1, code, name));
                                            else
                                                WriteLog(string.Format("Line {0}:{1} {2} 导入编号已存在", i + 1, code, name));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        WriteLog("Error:" + e);
                                    }
                                }
                                srPOSMain.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteLog("运行错误：" + e);
                }
                finally
                {
                    WriteLog(sb.ToString());
                }
            }
            if (cbCancelReason.Checked)
            {

                try
                {
                    WriteLog("准备导入退菜原因数据：");
                    using (IiMenuServiceClient client = new IiMenuServiceClient())
                    {
                        lblFileName.Text = Path.Combine(Utility.Common.ExchangeFolder, "退菜理由表.TXT");
                        WriteLog(string.Format("文件：{0}", lblFileName.Text));
                        if (File.Exists(lblFileName.Text))
                        {
                            using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                            {

                                var x = srPOSMain.ReadToEnd();
                                string[] split = x.Split(new char[] { '\n' });
                                for (int i = 0; i < split.Length; i++)
                                {
                                    try
                                    {
                                        string line = split[i].TrimEnd('\r');
                                        if (line.Trim() != "")
                                        {
                                            // Cancel-reason codes are the first two characters,
                                            // the rest is the name.
                                            string code = line.Substring(0, 2);
                                            string name = line.Substring(2);
                                            var result = client.WxCancelReasonAdd(code, name);
                                            if (result.Result)
                                                WriteLog(string.Format("Line {0}:{1} {2} 导入成功！", i + 1, code, name));
                                            else
                                                WriteLog(string.Format("Line {0}:{1} {2} 导入编号已存在", i + 1, code, name));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        WriteLog("Error:" + e);
                                    }
                                }
                                srPOSMain.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteLog("运行错误：" + e);
                }
                finally
                {
                    WriteLog(sb.ToString());
                }
            }
            if (cbRecommand.Checked)
            {

                try
                {
                    WriteLog("准备导入菜品推荐数据：");
                    using (IiMenuServiceClient client = new IiMenuServiceClient())
                    {
                        lblFileName.Text = Path.Combine(Utility.Common.ExchangeFolder, "推荐菜品表.TXT");
                        WriteLog(string.Format("文件：{0}", lblFileName.Text));
                        if (File.Exists(lblFileName.Text))
                        {
                            using (StreamReader srPOSMain = new StreamReader(lblFileName.Text, System.Text.Encoding.Default))
                            {

                                var x = srPOSMain.ReadToEnd();
                                string[] split = x.Split(new char[] { '\n' });
                                for (int i = 0; i < split.Length; i++)
                                {
                                    try
                                    {
                                        string line = split[i];
                                        if (line.Trim() != "")
                                        {
                                            // Unlike the three blocks above, recommendations are
                                            // cut by byte with SubStr: 5-byte code, then up to 30
                                            // bytes of name; the '\r' is not trimmed first.
                                            string code = SubStr(line, 0, 5);
                                            string name = SubStr(line, 5, 30);
                                            var result = client.WxProductRecommendAdd(code, name);
                                            if (result.Result)
                                                WriteLog(string.Format("Line {0}:{1} {2} 导入成功！", i + 1, code, name));
                                            else
                                                WriteLog(string.Format("Line {0}:{1} {2} 已推荐此菜", i + 1, code, name));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        WriteLog("Error:" + e);
                                    }
                                }
                                srPOSMain.Close();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteLog("运行错误：" + e);
                }
                finally
                {
                    WriteLog(sb.ToString());
                }
            }
            
        }

        /// <summary>
        /// Runs the imports in dependency order: top-level categories, then subcategories (only
        /// with second-level menus), dishes, prices, other items, evaluations. Each import checks
        /// File.Exists on its path and only logs the path when the file is absent, so a step left
        /// blank imports nothing.
        /// </summary>
        private void Finish()
        {
            // The second-level choice decides whether CuinisessAdd runs; the rest of the order is
            // the same in both branches.
            if (rdbhaveCuisiness.Checked)
            {
                // Each radio pair shares one group box and starts with one button checked, so the
                // second half of these tests is met as long as the pair is left as built.
                if (tbCookStyle.Text != null && (rdbHaveCookStyle.Checked || rdbNoCookStyle.Checked))
                {
                    CookStyleAdd();
                }
                if (tbCuinisess.Text != null && (rdbHaveCSpace.Checked || rdbNoCSpace.Checked))
                {
                    CuinisessAdd();
                }
                if (tbProduct.Text != null && (rbTwo.Checked || rbFour.Checked))
                {
                    DishAdd();
                }
                if (tbProductPrice.Text != null && (rdbHspacePrice.Checked || rdbNspacePrice.Checked))
                {
                    ProductPriceAdd();
                }
                // OtherItemsAdd tests each check box again itself; this outer test only skips the
                // call when none is ticked.
                if (cbATable.Checked || cbCancelReason.Checked || cbGuestRequest.Checked || cbRecommand.Checked)
                {
                    OtherItemsAdd();
                }
                // EvaluationAdd itself returns without clearing anything unless both paths are
                // filled.
                if (textBox1.Text != null && textBox2.Text != null)
                {
                    EvaluationAdd();
                }
            }
            else if (rdbNoCuisiness.Checked)
            {
                if (tbCookStyle.Text != null && (rdbHaveCookStyle.Checked || rdbNoCookStyle.Checked))
                {
                    CookStyleAdd();
                }
                if (tbProduct.Text != null && (rbTwo.Checked || rbFour.Checked))
                {
                    DishAdd();
                }
                if (tbProductPrice.Text != null && (rdbHspacePrice.Checked || rdbNspacePrice.Checked))
                {
                    ProductPriceAdd();
                }
                if (cbATable.Checked || cbCancelReason.Checked || cbGuestRequest.Checked || cbRecommand.Checked)
                {
                    OtherItemsAdd();
                }
                if (textBox1.Text != "" && textBox2.Text != "")
                {
                    EvaluationAdd();
                }
            }
        }

        /// <summary>
        /// Every message goes to the on-screen history first and then to Log.WriteLog; AppendText
        /// keeps the box scrolled to the newest line.
        /// </summary>
        private void WriteLog(string s)
        {
            txtHistory.AppendText(string.Format("{0}{1}", s, Environment.NewLine));
            Log.WriteLog(s);
        }

        /// <summary>
        /// Adds one line formatted as the time from Utility.Common.GetTime, a space, then the
        /// message.
        /// </summary>
        private static void AppendLog(StringBuilder sb, string s)
        {
            sb.AppendLine(string.Format("{0} {1}", Utility.Common.GetTime, s));
        }
        /// <summary>
        /// Cuts a substring by byte offset and byte count in the default ANSI encoding, which is
        /// how the fixed-width import files are laid out. Out-of-range requests are clamped or give
        /// an empty string instead of throwing.
        /// </summary>
        public string SubStr(string a_SrcStr, int a_StartIndex, int a_Cnt)
        {
            // 取得字符集
            Encoding l_DefEncode = Encoding.Default;

            // 取得每个字符的字节数组
            byte[] l_ByteArr = l_DefEncode.GetBytes(a_SrcStr);

            int l_ResStrLen = a_Cnt;

            // A zero or negative count gives an empty string.
            if (a_Cnt <= 0)               return "";
            // A start at or past the end gives an empty string: for a 7-byte line, start 7 returns
            // "".
            if (a_StartIndex + 1 > l_ByteArr.Length)           return "";
            // Clamps the count to the bytes left: for "ABCDEFG" (7 bytes), start 5 and count 4
            // gives 5+4=9 > 7, so the length becomes 7-5=2 and the result is "FG".
            if (a_StartIndex + a_Cnt > l_ByteArr.Length)       l_ResStrLen = l_ByteArr.Length - a_StartIndex;

            // Decodes the chosen bytes in the same encoding; a cut that lands inside a double-byte
            // character decodes that byte on its own.
            return l_DefEncode.GetString(l_ByteArr, a_StartIndex, l_ResStrLen);

        }
    }
}
