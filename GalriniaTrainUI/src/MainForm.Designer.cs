namespace Galrinia.Train.UI
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.bwGetRandCodeImage = new System.ComponentModel.BackgroundWorker();
            this.bwRandCodeString = new System.ComponentModel.BackgroundWorker();
            this.bwCheckRandCode = new System.ComponentModel.BackgroundWorker();
            this.bwLogin12306 = new System.ComponentModel.BackgroundWorker();
            this.bwInit = new System.ComponentModel.BackgroundWorker();
            this.bwStartService = new System.ComponentModel.BackgroundWorker();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.timerClock = new System.Windows.Forms.Timer(this.components);
            this.bwConfirmOrder = new System.ComponentModel.BackgroundWorker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelSeat = new System.Windows.Forms.Label();
            this.pbLoading = new System.Windows.Forms.PictureBox();
            this.labelPassenger = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gbSeat = new System.Windows.Forms.GroupBox();
            this.clbSeat = new System.Windows.Forms.CheckedListBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.nudTick = new System.Windows.Forms.NumericUpDown();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.pnlRandCode = new System.Windows.Forms.Panel();
            this.lblOrderTip = new System.Windows.Forms.Label();
            this.pbOrderRandCodeImage = new System.Windows.Forms.PictureBox();
            this.txtOrderRandCodeString = new System.Windows.Forms.TextBox();
            this.gbPassenger = new System.Windows.Forms.GroupBox();
            this.clbPassenger = new System.Windows.Forms.CheckedListBox();
            this.gbTrain = new System.Windows.Forms.GroupBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lnkInvert = new System.Windows.Forms.LinkLabel();
            this.lnkAll = new System.Windows.Forms.LinkLabel();
            this.lnkAddTrain = new System.Windows.Forms.LinkLabel();
            this.clbTrain = new System.Windows.Forms.CheckedListBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtOut = new Galrinia.Train.Controls.Editors.ColorTextBox(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.textboxClear = new System.Windows.Forms.ToolStripMenuItem();
            this.gbLogin12306 = new System.Windows.Forms.GroupBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pbRandCodeImage = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtRandCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            this.gbSeat.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTick)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.pnlRandCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrderRandCodeImage)).BeginInit();
            this.gbPassenger.SuspendLayout();
            this.gbTrain.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.gbLogin12306.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRandCodeImage)).BeginInit();
            this.SuspendLayout();
            // 
            // bwGetRandCodeImage
            // 
            this.bwGetRandCodeImage.WorkerReportsProgress = true;
            this.bwGetRandCodeImage.WorkerSupportsCancellation = true;
            this.bwGetRandCodeImage.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwGetRandCodeImage_DoWork);
            this.bwGetRandCodeImage.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwGetRandCodeImage_RunWorkerCompleted);
            // 
            // bwRandCodeString
            // 
            this.bwRandCodeString.WorkerReportsProgress = true;
            this.bwRandCodeString.WorkerSupportsCancellation = true;
            this.bwRandCodeString.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRandCodeString_DoWork);
            this.bwRandCodeString.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRandCodeString_RunWorkerCompleted);
            // 
            // bwCheckRandCode
            // 
            this.bwCheckRandCode.WorkerReportsProgress = true;
            this.bwCheckRandCode.WorkerSupportsCancellation = true;
            this.bwCheckRandCode.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCheckRandCode_DoWork);
            this.bwCheckRandCode.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCheckRandCode_RunWorkerCompleted);
            // 
            // bwLogin12306
            // 
            this.bwLogin12306.WorkerReportsProgress = true;
            this.bwLogin12306.WorkerSupportsCancellation = true;
            this.bwLogin12306.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLogin12306_DoWork);
            this.bwLogin12306.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLogin12306_RunWorkerCompleted);
            // 
            // bwInit
            // 
            this.bwInit.WorkerReportsProgress = true;
            this.bwInit.WorkerSupportsCancellation = true;
            this.bwInit.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwInit_DoWork);
            this.bwInit.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwInit_RunWorkerCompleted);
            // 
            // bwStartService
            // 
            this.bwStartService.WorkerReportsProgress = true;
            this.bwStartService.WorkerSupportsCancellation = true;
            this.bwStartService.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwStartService_DoWork);
            this.bwStartService.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwStartService_RunWorkerCompleted);
            // 
            // timer
            // 
            this.timer.Interval = 5000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // timerClock
            // 
            this.timerClock.Interval = 6000;
            this.timerClock.Tick += new System.EventHandler(this.timerClock_Tick);
            // 
            // bwConfirmOrder
            // 
            this.bwConfirmOrder.WorkerReportsProgress = true;
            this.bwConfirmOrder.WorkerSupportsCancellation = true;
            this.bwConfirmOrder.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwConfirmOrder_DoWork);
            this.bwConfirmOrder.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwConfirmOrder_RunWorkerCompleted);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.linkLabel1);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBox2.Location = new System.Drawing.Point(10, 146);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(212, 301);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "订票功略";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(41, 283);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(167, 12);
            this.linkLabel1.TabIndex = 3;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://weibo.com/feihongtech";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(43, 268);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(167, 12);
            this.label17.TabIndex = 2;
            this.label17.Text = "飞鸿网络出品 2015.01.15更新";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(5, 173);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 12);
            this.label16.TabIndex = 1;
            this.label16.Text = "注意:";
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(2, 222);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(201, 38);
            this.label15.TabIndex = 0;
            this.label15.Text = "2、如果您有什么建议或问题，可访问我们的官网或关注官方微博与我们联系";
            // 
            // label13
            // 
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Location = new System.Drawing.Point(5, 120);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(201, 39);
            this.label13.TabIndex = 0;
            this.label13.Text = "第五步：点击“开始自动订票”，我们会自动查询并提交订单，您只需要在提示时输入验证码即可";
            // 
            // label14
            // 
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(2, 190);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(201, 30);
            this.label14.TabIndex = 0;
            this.label14.Text = "1、本插件没有支付功能，请抢到票的用户到12306官网支付";
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(5, 90);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(201, 25);
            this.label12.TabIndex = 0;
            this.label12.Text = "第四步：点击车次里的“选择车次”，从弹出框中查找并选择相应车次";
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(5, 69);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(201, 20);
            this.label11.TabIndex = 0;
            this.label11.Text = "第三步：选择想要的席别";
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(5, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(201, 31);
            this.label5.TabIndex = 0;
            this.label5.Text = "第二步：从常用联系人中选择乘客（最多选5人）";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(5, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(201, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "第一步：使用12306帐号登录";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelSeat);
            this.groupBox1.Controls.Add(this.pbLoading);
            this.groupBox1.Controls.Add(this.labelPassenger);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.gbSeat);
            this.groupBox1.Controls.Add(this.groupBox9);
            this.groupBox1.Controls.Add(this.groupBox8);
            this.groupBox1.Controls.Add(this.gbPassenger);
            this.groupBox1.Controls.Add(this.gbTrain);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBox1.Location = new System.Drawing.Point(238, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(648, 443);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "抢票配置";
            // 
            // labelSeat
            // 
            this.labelSeat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSeat.Location = new System.Drawing.Point(460, 134);
            this.labelSeat.Name = "labelSeat";
            this.labelSeat.Size = new System.Drawing.Size(183, 36);
            this.labelSeat.TabIndex = 12;
            // 
            // pbLoading
            // 
            this.pbLoading.Enabled = false;
            this.pbLoading.Image = global::Galrinia.Train.UI.Properties.Resources.loadinggif;
            this.pbLoading.Location = new System.Drawing.Point(9, 368);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new System.Drawing.Size(87, 64);
            this.pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLoading.TabIndex = 2;
            this.pbLoading.TabStop = false;
            this.pbLoading.Visible = false;
            // 
            // labelPassenger
            // 
            this.labelPassenger.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPassenger.Location = new System.Drawing.Point(460, 51);
            this.labelPassenger.Name = "labelPassenger";
            this.labelPassenger.Size = new System.Drawing.Size(181, 49);
            this.labelPassenger.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(460, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 10;
            this.label9.Text = "请选择席别";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(460, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "请选择乘客";
            // 
            // gbSeat
            // 
            this.gbSeat.Controls.Add(this.clbSeat);
            this.gbSeat.Font = new System.Drawing.Font("宋体", 9F);
            this.gbSeat.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.gbSeat.Location = new System.Drawing.Point(12, 109);
            this.gbSeat.Name = "gbSeat";
            this.gbSeat.Size = new System.Drawing.Size(442, 62);
            this.gbSeat.TabIndex = 3;
            this.gbSeat.TabStop = false;
            this.gbSeat.Text = "席别";
            // 
            // clbSeat
            // 
            this.clbSeat.AllowDrop = true;
            this.clbSeat.BackColor = System.Drawing.Color.White;
            this.clbSeat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.clbSeat.CheckOnClick = true;
            this.clbSeat.ColumnWidth = 85;
            this.clbSeat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbSeat.Font = new System.Drawing.Font("宋体", 9F);
            this.clbSeat.FormattingEnabled = true;
            this.clbSeat.Location = new System.Drawing.Point(3, 17);
            this.clbSeat.MultiColumn = true;
            this.clbSeat.Name = "clbSeat";
            this.clbSeat.Size = new System.Drawing.Size(436, 42);
            this.clbSeat.TabIndex = 0;
            this.clbSeat.SelectedIndexChanged += new System.EventHandler(this.clbSeat_SelectedIndexChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.btnStop);
            this.groupBox9.Controls.Add(this.btnStart);
            this.groupBox9.Controls.Add(this.label8);
            this.groupBox9.Controls.Add(this.label6);
            this.groupBox9.Controls.Add(this.nudTick);
            this.groupBox9.Location = new System.Drawing.Point(160, 360);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(486, 43);
            this.groupBox9.TabIndex = 6;
            this.groupBox9.TabStop = false;
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStop.Location = new System.Drawing.Point(343, 13);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(111, 23);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "停止自动订票(F6)";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStart.Location = new System.Drawing.Point(188, 13);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(111, 23);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "开始自动订票(F5)";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(7, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 4;
            this.label8.Text = "刷新间隔";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(127, 17);
            this.label6.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "(毫秒)";
            // 
            // nudTick
            // 
            this.nudTick.BackColor = System.Drawing.Color.White;
            this.nudTick.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudTick.Location = new System.Drawing.Point(66, 15);
            this.nudTick.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.nudTick.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudTick.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTick.Name = "nudTick";
            this.nudTick.Size = new System.Drawing.Size(58, 21);
            this.nudTick.TabIndex = 5;
            this.nudTick.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pnlRandCode);
            this.groupBox8.Location = new System.Drawing.Point(204, 398);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(440, 43);
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Visible = false;
            // 
            // pnlRandCode
            // 
            this.pnlRandCode.Controls.Add(this.lblOrderTip);
            this.pnlRandCode.Controls.Add(this.pbOrderRandCodeImage);
            this.pnlRandCode.Controls.Add(this.txtOrderRandCodeString);
            this.pnlRandCode.Location = new System.Drawing.Point(3, 11);
            this.pnlRandCode.Name = "pnlRandCode";
            this.pnlRandCode.Size = new System.Drawing.Size(428, 29);
            this.pnlRandCode.TabIndex = 0;
            this.pnlRandCode.Visible = false;
            // 
            // lblOrderTip
            // 
            this.lblOrderTip.AutoSize = true;
            this.lblOrderTip.ForeColor = System.Drawing.Color.Red;
            this.lblOrderTip.Location = new System.Drawing.Point(182, 8);
            this.lblOrderTip.Name = "lblOrderTip";
            this.lblOrderTip.Size = new System.Drawing.Size(125, 12);
            this.lblOrderTip.TabIndex = 1;
            this.lblOrderTip.Text = "请填写提交订单验证码";
            // 
            // pbOrderRandCodeImage
            // 
            this.pbOrderRandCodeImage.BackColor = System.Drawing.Color.Transparent;
            this.pbOrderRandCodeImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOrderRandCodeImage.ErrorImage = global::Galrinia.Train.UI.Properties.Resources.myloading;
            this.pbOrderRandCodeImage.Image = global::Galrinia.Train.UI.Properties.Resources.myloading;
            this.pbOrderRandCodeImage.InitialImage = global::Galrinia.Train.UI.Properties.Resources.myloading;
            this.pbOrderRandCodeImage.Location = new System.Drawing.Point(98, 1);
            this.pbOrderRandCodeImage.Name = "pbOrderRandCodeImage";
            this.pbOrderRandCodeImage.Size = new System.Drawing.Size(78, 26);
            this.pbOrderRandCodeImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbOrderRandCodeImage.TabIndex = 5;
            this.pbOrderRandCodeImage.TabStop = false;
            // 
            // txtOrderRandCodeString
            // 
            this.txtOrderRandCodeString.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtOrderRandCodeString.Location = new System.Drawing.Point(14, 4);
            this.txtOrderRandCodeString.Name = "txtOrderRandCodeString";
            this.txtOrderRandCodeString.Size = new System.Drawing.Size(78, 21);
            this.txtOrderRandCodeString.TabIndex = 0;
            this.txtOrderRandCodeString.TextChanged += new System.EventHandler(this.txtOrderRandCodeString_TextChanged);
            // 
            // gbPassenger
            // 
            this.gbPassenger.Controls.Add(this.clbPassenger);
            this.gbPassenger.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.gbPassenger.Location = new System.Drawing.Point(14, 15);
            this.gbPassenger.Name = "gbPassenger";
            this.gbPassenger.Size = new System.Drawing.Size(440, 89);
            this.gbPassenger.TabIndex = 4;
            this.gbPassenger.TabStop = false;
            this.gbPassenger.Text = "常用联系人";
            // 
            // clbPassenger
            // 
            this.clbPassenger.BackColor = System.Drawing.Color.White;
            this.clbPassenger.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clbPassenger.CheckOnClick = true;
            this.clbPassenger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbPassenger.FormattingEnabled = true;
            this.clbPassenger.Location = new System.Drawing.Point(3, 17);
            this.clbPassenger.Name = "clbPassenger";
            this.clbPassenger.Size = new System.Drawing.Size(434, 69);
            this.clbPassenger.TabIndex = 0;
            this.clbPassenger.SelectedIndexChanged += new System.EventHandler(this.clbPassenger_SelectedIndexChanged);
            // 
            // gbTrain
            // 
            this.gbTrain.Controls.Add(this.labelDate);
            this.gbTrain.Controls.Add(this.label10);
            this.gbTrain.Controls.Add(this.lnkInvert);
            this.gbTrain.Controls.Add(this.lnkAll);
            this.gbTrain.Controls.Add(this.lnkAddTrain);
            this.gbTrain.Controls.Add(this.clbTrain);
            this.gbTrain.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.gbTrain.Location = new System.Drawing.Point(6, 179);
            this.gbTrain.Name = "gbTrain";
            this.gbTrain.Size = new System.Drawing.Size(638, 180);
            this.gbTrain.TabIndex = 5;
            this.gbTrain.TabStop = false;
            this.gbTrain.Text = "车次信息";
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(69, 17);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(0, 12);
            this.labelDate.TabIndex = 13;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(6, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 12;
            this.label10.Text = "出发日期：";
            // 
            // lnkInvert
            // 
            this.lnkInvert.AutoSize = true;
            this.lnkInvert.Location = new System.Drawing.Point(508, 0);
            this.lnkInvert.Name = "lnkInvert";
            this.lnkInvert.Size = new System.Drawing.Size(29, 12);
            this.lnkInvert.TabIndex = 11;
            this.lnkInvert.TabStop = true;
            this.lnkInvert.Text = "反选";
            this.lnkInvert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInvert_LinkClicked);
            // 
            // lnkAll
            // 
            this.lnkAll.AutoSize = true;
            this.lnkAll.Location = new System.Drawing.Point(473, 0);
            this.lnkAll.Name = "lnkAll";
            this.lnkAll.Size = new System.Drawing.Size(29, 12);
            this.lnkAll.TabIndex = 10;
            this.lnkAll.TabStop = true;
            this.lnkAll.Text = "全选";
            this.lnkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAll_LinkClicked);
            // 
            // lnkAddTrain
            // 
            this.lnkAddTrain.AutoSize = true;
            this.lnkAddTrain.Location = new System.Drawing.Point(543, 0);
            this.lnkAddTrain.Name = "lnkAddTrain";
            this.lnkAddTrain.Size = new System.Drawing.Size(53, 12);
            this.lnkAddTrain.TabIndex = 0;
            this.lnkAddTrain.TabStop = true;
            this.lnkAddTrain.Text = "添加车次";
            this.lnkAddTrain.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddTrain_LinkClicked);
            // 
            // clbTrain
            // 
            this.clbTrain.BackColor = System.Drawing.Color.White;
            this.clbTrain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clbTrain.CheckOnClick = true;
            this.clbTrain.FormattingEnabled = true;
            this.clbTrain.Location = new System.Drawing.Point(3, 30);
            this.clbTrain.Name = "clbTrain";
            this.clbTrain.Size = new System.Drawing.Size(642, 146);
            this.clbTrain.TabIndex = 1;
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.GhostWhite;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lblUser,
            this.lblStatusText,
            this.lblTip});
            this.statusStrip.Location = new System.Drawing.Point(0, 625);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(894, 22);
            this.statusStrip.TabIndex = 5;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStatusLabel1.Image = global::Galrinia.Train.UI.Properties.Resources.carpng;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(16, 17);
            // 
            // lblUser
            // 
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(65, 17);
            this.lblUser.Text = "--未登录--";
            // 
            // lblStatusText
            // 
            this.lblStatusText.Name = "lblStatusText";
            this.lblStatusText.Size = new System.Drawing.Size(65, 17);
            this.lblStatusText.Text = "--未登录--";
            // 
            // lblTip
            // 
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 17);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtOut);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBox3.Location = new System.Drawing.Point(10, 448);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(876, 174);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "运行信息";
            // 
            // txtOut
            // 
            this.txtOut.BackColor = System.Drawing.Color.Black;
            this.txtOut.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOut.ContextMenuStrip = this.contextMenuStrip;
            this.txtOut.ForeColor = System.Drawing.Color.White;
            this.txtOut.Location = new System.Drawing.Point(3, 20);
            this.txtOut.Name = "txtOut";
            this.txtOut.ReadOnly = true;
            this.txtOut.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtOut.Size = new System.Drawing.Size(870, 151);
            this.txtOut.TabIndex = 0;
            this.txtOut.Text = "";
            this.txtOut.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtOut_LinkClicked);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textboxClear});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(95, 26);
            // 
            // textboxClear
            // 
            this.textboxClear.Name = "textboxClear";
            this.textboxClear.Size = new System.Drawing.Size(94, 22);
            this.textboxClear.Text = "清空";
            this.textboxClear.Click += new System.EventHandler(this.textboxClear_Click);
            // 
            // gbLogin12306
            // 
            this.gbLogin12306.Controls.Add(this.txtUserName);
            this.gbLogin12306.Controls.Add(this.label1);
            this.gbLogin12306.Controls.Add(this.pbRandCodeImage);
            this.gbLogin12306.Controls.Add(this.label2);
            this.gbLogin12306.Controls.Add(this.btnLogin);
            this.gbLogin12306.Controls.Add(this.txtPassword);
            this.gbLogin12306.Controls.Add(this.txtRandCode);
            this.gbLogin12306.Controls.Add(this.label3);
            this.gbLogin12306.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.gbLogin12306.Location = new System.Drawing.Point(9, 4);
            this.gbLogin12306.Name = "gbLogin12306";
            this.gbLogin12306.Size = new System.Drawing.Size(213, 138);
            this.gbLogin12306.TabIndex = 0;
            this.gbLogin12306.TabStop = false;
            this.gbLogin12306.Text = "12306帐号";
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.Color.White;
            this.txtUserName.Location = new System.Drawing.Point(59, 20);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(144, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(6, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "登录名:";
            // 
            // pbRandCodeImage
            // 
            this.pbRandCodeImage.BackColor = System.Drawing.Color.White;
            this.pbRandCodeImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbRandCodeImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbRandCodeImage.ErrorImage = global::Galrinia.Train.UI.Properties.Resources.myloading;
            this.pbRandCodeImage.Image = global::Galrinia.Train.UI.Properties.Resources.myloading;
            this.pbRandCodeImage.InitialImage = global::Galrinia.Train.UI.Properties.Resources.myloading;
            this.pbRandCodeImage.Location = new System.Drawing.Point(125, 73);
            this.pbRandCodeImage.Name = "pbRandCodeImage";
            this.pbRandCodeImage.Size = new System.Drawing.Size(78, 26);
            this.pbRandCodeImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbRandCodeImage.TabIndex = 3;
            this.pbRandCodeImage.TabStop = false;
            this.pbRandCodeImage.Click += new System.EventHandler(this.pbRandCodeImage_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(18, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "密码:";
            // 
            // btnLogin
            // 
            this.btnLogin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnLogin.Location = new System.Drawing.Point(69, 105);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 6;
            this.btnLogin.Text = "登录(F3)";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.Location = new System.Drawing.Point(59, 48);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(144, 21);
            this.txtPassword.TabIndex = 3;
            // 
            // txtRandCode
            // 
            this.txtRandCode.BackColor = System.Drawing.Color.White;
            this.txtRandCode.Location = new System.Drawing.Point(59, 76);
            this.txtRandCode.Name = "txtRandCode";
            this.txtRandCode.Size = new System.Drawing.Size(60, 21);
            this.txtRandCode.TabIndex = 5;
            this.txtRandCode.TextChanged += new System.EventHandler(this.txtRandCode_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(6, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "验证码:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(894, 647);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbLogin12306);
            this.EnableNotifyIcon = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "飞鸿火车票";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            this.gbSeat.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTick)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.pnlRandCode.ResumeLayout(false);
            this.pnlRandCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrderRandCodeImage)).EndInit();
            this.gbPassenger.ResumeLayout(false);
            this.gbTrain.ResumeLayout(false);
            this.gbTrain.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.gbLogin12306.ResumeLayout(false);
            this.gbLogin12306.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRandCodeImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRandCode;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.PictureBox pbRandCodeImage;
        private System.Windows.Forms.GroupBox gbLogin12306;
        private System.ComponentModel.BackgroundWorker bwGetRandCodeImage;
        private System.ComponentModel.BackgroundWorker bwRandCodeString;
        private System.Windows.Forms.GroupBox groupBox3;
        private Galrinia.Train.Controls.Editors.ColorTextBox txtOut;
        private System.ComponentModel.BackgroundWorker bwCheckRandCode;
        private System.ComponentModel.BackgroundWorker bwLogin12306;
        private System.ComponentModel.BackgroundWorker bwInit;
        private System.Windows.Forms.GroupBox gbPassenger;
        private System.Windows.Forms.CheckedListBox clbPassenger;
        private System.Windows.Forms.GroupBox gbTrain;
        private System.Windows.Forms.NumericUpDown nudTick;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gbSeat;
        private System.Windows.Forms.CheckedListBox clbSeat;
        private System.Windows.Forms.PictureBox pbOrderRandCodeImage;
        private System.Windows.Forms.TextBox txtOrderRandCodeString;
        private System.Windows.Forms.LinkLabel lnkAddTrain;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.ComponentModel.BackgroundWorker bwStartService;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label lblOrderTip;
        private System.Windows.Forms.Panel pnlRandCode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatusText;
        private System.Windows.Forms.ToolStripStatusLabel lblTip;
        private System.Windows.Forms.ToolStripStatusLabel lblUser;
        private System.Windows.Forms.PictureBox pbLoading;
        private System.Windows.Forms.LinkLabel lnkInvert;
        private System.Windows.Forms.LinkLabel lnkAll;
        private System.Windows.Forms.Timer timerClock;
        private System.ComponentModel.BackgroundWorker bwConfirmOrder;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelSeat;
        private System.Windows.Forms.Label labelPassenger;
        private System.Windows.Forms.CheckedListBox clbTrain;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem textboxClear;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
