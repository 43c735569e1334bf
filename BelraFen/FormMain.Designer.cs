namespace BelraFen
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.label10 = new System.Windows.Forms.Label();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.pictureBoxDBStatus = new System.Windows.Forms.PictureBox();
            this.timerDatafeed = new System.Windows.Forms.Timer(this.components);
            this.bgWorkerDatafeed = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerLoading = new System.ComponentModel.BackgroundWorker();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.panelLoading = new System.Windows.Forms.Panel();
            this.pageSetup = new Telerik.WinControls.UI.RadPageViewPage();
            this.radGroupBox3 = new Telerik.WinControls.UI.RadGroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxMysqlServer = new System.Windows.Forms.TextBox();
            this.radGroupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.timeUpdateInterval = new Telerik.WinControls.UI.RadDateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.radGroupBox6 = new Telerik.WinControls.UI.RadGroupBox();
            this.timeExpiry = new Telerik.WinControls.UI.RadDateTimePicker();
            this.checkBoxDeleteExpired = new System.Windows.Forms.CheckBox();
            this.timeOnAir = new Telerik.WinControls.UI.RadDateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.radGroupBox4 = new Telerik.WinControls.UI.RadGroupBox();
            this.textBoxInstance = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pageFeeds = new Telerik.WinControls.UI.RadPageViewPage();
            this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
            this.pageRun = new Telerik.WinControls.UI.RadPageViewPage();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.buttonReadNow = new Telerik.WinControls.UI.RadButton();
            this.textBoxClock = new System.Windows.Forms.TextBox();
            this.tabControl = new Telerik.WinControls.UI.RadPageView();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.btnRemove = new Telerik.WinControls.UI.RadButton();
            this.drpDwnFeeds = new Telerik.WinControls.UI.RadDropDownList();
            this.timerDeleteExpired = new System.Windows.Forms.Timer(this.components);
            this.radButtonPlayPause = new Telerik.WinControls.UI.RadButton();
            this.imageListControls = new System.Windows.Forms.ImageList(this.components);
            this.buttonTestDBConnect = new Telerik.WinControls.UI.RadButton();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMysqlDatabase = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMysqlPassword = new System.Windows.Forms.TextBox();
            this.textBoxMysqlUserid = new System.Windows.Forms.TextBox();
            this.radButtonGetDBInfo = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.panelLoading.SuspendLayout();
            this.pageSetup.SuspendLayout();
            this.radGroupBox3.SuspendLayout();
            this.radGroupBox5.SuspendLayout();
            this.radGroupBox6.SuspendLayout();
            this.radGroupBox4.SuspendLayout();
            this.pageFeeds.SuspendLayout();
            this.pageRun.SuspendLayout();
            this.radGroupBox2.SuspendLayout();
            this.radGroupBox1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(330, 84);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Status:";
            // 
            // imageListStatus
            // 
            this.imageListStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatus.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStatus.Images.Add("DBConnected", new System.Drawing.Bitmap(16, 16));
            this.imageListStatus.Images.Add("DBNotConnected", new System.Drawing.Bitmap(16, 16));
            // 
            // pictureBoxDBStatus
            // 
            this.pictureBoxDBStatus.Location = new System.Drawing.Point(376, 82);
            this.pictureBoxDBStatus.Name = "pictureBoxDBStatus";
            this.pictureBoxDBStatus.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDBStatus.TabIndex = 11;
            this.pictureBoxDBStatus.TabStop = false;
            // 
            // timerDatafeed
            // 
            this.timerDatafeed.Interval = 1000;
            this.timerDatafeed.Tick += new System.EventHandler(this.timerDatafeed_Tick);
            // 
            // bgWorkerDatafeed
            // 
            this.bgWorkerDatafeed.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerDatafeed_DoWork);
            this.bgWorkerDatafeed.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerDatafeed_RunWorkerCompleted);
            // 
            // bgWorkerLoading
            // 
            this.bgWorkerLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerLoading_DoWork);
            this.bgWorkerLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerLoading_RunWorkerCompleted);
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxLoading.Location = new System.Drawing.Point(244, 229);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxLoading.TabIndex = 0;
            this.pictureBoxLoading.TabStop = false;
            // 
            // panelLoading
            // 
            this.panelLoading.Controls.Add(this.pictureBoxLoading);
            this.panelLoading.Location = new System.Drawing.Point(0, 0);
            this.panelLoading.Name = "panelLoading";
            this.panelLoading.Size = new System.Drawing.Size(552, 523);
            this.panelLoading.TabIndex = 1;
            this.panelLoading.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLoading_Paint);
            // 
            // pageSetup
            // 
            this.pageSetup.Controls.Add(this.radGroupBox6);
            this.pageSetup.Controls.Add(this.radGroupBox5);
            this.pageSetup.Controls.Add(this.radGroupBox3);
            this.pageSetup.Controls.Add(this.radGroupBox4);
            this.pageSetup.Location = new System.Drawing.Point(10, 37);
            this.pageSetup.Name = "pageSetup";
            this.pageSetup.Size = new System.Drawing.Size(531, 475);
            this.pageSetup.Text = "Setup";
            this.pageSetup.Click += new System.EventHandler(this.pageSetup_Click);
            // 
            // radGroupBox3
            // 
            this.radGroupBox3.Controls.Add(this.radButtonGetDBInfo);
            this.radGroupBox3.Controls.Add(this.pictureBoxDBStatus);
            this.radGroupBox3.Controls.Add(this.label10);
            this.radGroupBox3.Controls.Add(this.buttonTestDBConnect);
            this.radGroupBox3.Controls.Add(this.textBoxMysqlPassword);
            this.radGroupBox3.Controls.Add(this.label4);
            this.radGroupBox3.Controls.Add(this.textBoxMysqlUserid);
            this.radGroupBox3.Controls.Add(this.label6);
            this.radGroupBox3.Controls.Add(this.textBoxMysqlDatabase);
            this.radGroupBox3.Controls.Add(this.label7);
            this.radGroupBox3.Controls.Add(this.textBoxMysqlServer);
            this.radGroupBox3.Controls.Add(this.label8);
            this.radGroupBox3.HeaderText = "MySQL Database";
            this.radGroupBox3.Location = new System.Drawing.Point(3, 59);
            this.radGroupBox3.Name = "radGroupBox3";
            this.radGroupBox3.Size = new System.Drawing.Size(525, 132);
            this.radGroupBox3.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Server:";
            // 
            // textBoxMysqlServer
            // 
            this.textBoxMysqlServer.Location = new System.Drawing.Point(110, 21);
            this.textBoxMysqlServer.Name = "textBoxMysqlServer";
            this.textBoxMysqlServer.Size = new System.Drawing.Size(200, 20);
            this.textBoxMysqlServer.TabIndex = 1;
            // 
            // radGroupBox5
            // 
            this.radGroupBox5.Controls.Add(this.label15);
            this.radGroupBox5.Controls.Add(this.timeUpdateInterval);
            this.radGroupBox5.Controls.Add(this.label12);
            this.radGroupBox5.HeaderText = "Update Interval";
            this.radGroupBox5.Location = new System.Drawing.Point(3, 197);
            this.radGroupBox5.Name = "radGroupBox5";
            this.radGroupBox5.Size = new System.Drawing.Size(525, 55);
            this.radGroupBox5.TabIndex = 2;
            this.radGroupBox5.Click += new System.EventHandler(this.radGroupBox5_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(93, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Read feeds every:";
            // 
            // timeUpdateInterval
            // 
            this.timeUpdateInterval.CustomFormat = "H:mm:ss";
            this.timeUpdateInterval.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeUpdateInterval.Location = new System.Drawing.Point(110, 21);
            this.timeUpdateInterval.Name = "timeUpdateInterval";
            this.timeUpdateInterval.ShowUpDown = true;
            this.timeUpdateInterval.Size = new System.Drawing.Size(100, 20);
            this.timeUpdateInterval.TabIndex = 1;
            this.timeUpdateInterval.Value = new System.DateTime(2000, 1, 1, 0, 1, 0, 0);
            this.timeUpdateInterval.ValueChanged += new System.EventHandler(this.timeUpdateInterval_ValueChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(220, 24);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(150, 13);
            this.label15.TabIndex = 2;
            this.label15.Text = "(h:mm:ss, at least 0:01:00)";
            // 
            // radGroupBox6
            // 
            this.radGroupBox6.Controls.Add(this.checkBoxDeleteExpired);
            this.radGroupBox6.Controls.Add(this.timeExpiry);
            this.radGroupBox6.Controls.Add(this.label9);
            this.radGroupBox6.Controls.Add(this.timeOnAir);
            this.radGroupBox6.Controls.Add(this.label3);
            this.radGroupBox6.HeaderText = "Scores";
            this.radGroupBox6.Location = new System.Drawing.Point(3, 258);
            this.radGroupBox6.Name = "radGroupBox6";
            this.radGroupBox6.Size = new System.Drawing.Size(525, 105);
            this.radGroupBox6.TabIndex = 3;
            // 
            // timeExpiry
            // 
            this.timeExpiry.CustomFormat = "HH:mm:ss";
            this.timeExpiry.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeExpiry.Location = new System.Drawing.Point(110, 47);
            this.timeExpiry.Name = "timeExpiry";
            this.timeExpiry.ShowUpDown = true;
            this.timeExpiry.Size = new System.Drawing.Size(100, 20);
            this.timeExpiry.TabIndex = 3;
            this.timeExpiry.Value = new System.DateTime(2000, 1, 1, 12, 0, 0, 0);
            this.timeExpiry.ValueChanged += new System.EventHandler(this.timeExpiry_ValueChanged);
            // 
            // checkBoxDeleteExpired
            // 
            this.checkBoxDeleteExpired.AutoSize = true;
            this.checkBoxDeleteExpired.Checked = true;
            this.checkBoxDeleteExpired.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDeleteExpired.Location = new System.Drawing.Point(13, 76);
            this.checkBoxDeleteExpired.Name = "checkBoxDeleteExpired";
            this.checkBoxDeleteExpired.Size = new System.Drawing.Size(134, 17);
            this.checkBoxDeleteExpired.TabIndex = 4;
            this.checkBoxDeleteExpired.Text = "Delete Expired Scores";
            this.checkBoxDeleteExpired.UseVisualStyleBackColor = true;
            this.checkBoxDeleteExpired.CheckedChanged += new System.EventHandler(this.checkBoxDeleteExpired_CheckedChanged);
            // 
            // timeOnAir
            // 
            this.timeOnAir.CustomFormat = "HH:mm:ss";
            this.timeOnAir.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeOnAir.Location = new System.Drawing.Point(110, 21);
            this.timeOnAir.Name = "timeOnAir";
            this.timeOnAir.ShowUpDown = true;
            this.timeOnAir.Size = new System.Drawing.Size(100, 20);
            this.timeOnAir.TabIndex = 1;
            this.timeOnAir.Value = new System.DateTime(2000, 1, 1, 12, 0, 0, 0);
            this.timeOnAir.ValueChanged += new System.EventHandler(this.timeOnAir_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "On Air Time:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Expiry Time:";
            // 
            // radGroupBox4
            // 
            this.radGroupBox4.Controls.Add(this.textBoxInstance);
            this.radGroupBox4.Controls.Add(this.label1);
            this.radGroupBox4.HeaderText = "Instance";
            this.radGroupBox4.Location = new System.Drawing.Point(3, 3);
            this.radGroupBox4.Name = "radGroupBox4";
            this.radGroupBox4.Size = new System.Drawing.Size(525, 50);
            this.radGroupBox4.TabIndex = 0;
            // 
            // textBoxInstance
            // 
            this.textBoxInstance.Location = new System.Drawing.Point(110, 19);
            this.textBoxInstance.Name = "textBoxInstance";
            this.textBoxInstance.Size = new System.Drawing.Size(200, 20);
            this.textBoxInstance.TabIndex = 1;
            this.textBoxInstance.TextChanged += new System.EventHandler(this.textBoxInstance_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Instance Name:";
            // 
            // pageFeeds
            // 
            this.pageFeeds.Controls.Add(this.drpDwnFeeds);
            this.pageFeeds.Controls.Add(this.btnRemove);
            this.pageFeeds.Controls.Add(this.btnAdd);
            this.pageFeeds.Controls.Add(this.radGridView1);
            this.pageFeeds.Location = new System.Drawing.Point(10, 37);
            this.pageFeeds.Name = "pageFeeds";
            this.pageFeeds.Size = new System.Drawing.Size(531, 475);
            this.pageFeeds.Text = "Feeds";
            this.pageFeeds.Paint += new System.Windows.Forms.PaintEventHandler(this.pageFeeds_Paint);
            // 
            // radGridView1
            // 
            this.radGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            gridViewCheckBoxColumn1.FieldName = "Enabled";
            gridViewCheckBoxColumn1.HeaderText = "Enabled";
            gridViewCheckBoxColumn1.Name = "Enabled";
            gridViewCheckBoxColumn1.Width = 55;
            gridViewTextBoxColumn1.FieldName = "FeedName";
            gridViewTextBoxColumn1.HeaderText = "Feed Name";
            gridViewTextBoxColumn1.Name = "FeedName";
            gridViewTextBoxColumn1.Width = 90;
            gridViewTextBoxColumn2.FieldName = "Description";
            gridViewTextBoxColumn2.HeaderText = "Description";
            gridViewTextBoxColumn2.Name = "Description";
            gridViewTextBoxColumn2.Width = 130;
            gridViewTextBoxColumn3.FieldName = "Url";
            gridViewTextBoxColumn3.HeaderText = "Url";
            gridViewTextBoxColumn3.Name = "Url";
            gridViewTextBoxColumn3.Width = 200;
            this.radGridView1.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3});
            this.radGridView1.Location = new System.Drawing.Point(3, 33);
            // 
            // 
            // 
            this.radGridView1.MasterTemplate.AllowAddNewRow = false;
            this.radGridView1.Name = "radGridView1";
            this.radGridView1.Size = new System.Drawing.Size(525, 439);
            this.radGridView1.TabIndex = 3;
            this.radGridView1.Click += new System.EventHandler(this.radGridView1_Click);
            // 
            // pageRun
            // 
            this.pageRun.Controls.Add(this.radGroupBox2);
            this.pageRun.Controls.Add(this.radGroupBox1);
            this.pageRun.Location = new System.Drawing.Point(10, 37);
            this.pageRun.Name = "pageRun";
            this.pageRun.Size = new System.Drawing.Size(531, 475);
            this.pageRun.Text = "Run";
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radGroupBox2.Controls.Add(this.textBoxStatus);
            this.radGroupBox2.HeaderText = "Status";
            this.radGroupBox2.Location = new System.Drawing.Point(3, 79);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new System.Drawing.Size(525, 393);
            this.radGroupBox2.TabIndex = 1;
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxStatus.Location = new System.Drawing.Point(10, 22);
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxStatus.Size = new System.Drawing.Size(505, 361);
            this.textBoxStatus.TabIndex = 0;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.Controls.Add(this.radButtonPlayPause);
            this.radGroupBox1.Controls.Add(this.textBoxClock);
            this.radGroupBox1.Controls.Add(this.buttonReadNow);
            this.radGroupBox1.HeaderText = "Reader";
            this.radGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(525, 70);
            this.radGroupBox1.TabIndex = 0;
            // 
            // buttonReadNow
            // 
            this.buttonReadNow.Enabled = false;
            this.buttonReadNow.Location = new System.Drawing.Point(60, 25);
            this.buttonReadNow.Name = "buttonReadNow";
            this.buttonReadNow.Size = new System.Drawing.Size(110, 36);
            this.buttonReadNow.TabIndex = 1;
            this.buttonReadNow.Text = "Read Now";
            this.buttonReadNow.Click += new System.EventHandler(this.buttonReadNow_Click);
            // 
            // textBoxClock
            // 
            this.textBoxClock.Location = new System.Drawing.Point(405, 33);
            this.textBoxClock.Name = "textBoxClock";
            this.textBoxClock.ReadOnly = true;
            this.textBoxClock.Size = new System.Drawing.Size(110, 20);
            this.textBoxClock.TabIndex = 2;
            this.textBoxClock.TabStop = false;
            this.textBoxClock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.pageRun);
            this.tabControl.Controls.Add(this.pageFeeds);
            this.tabControl.Controls.Add(this.pageSetup);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedPage = this.pageRun;
            this.tabControl.Size = new System.Drawing.Size(552, 523);
            this.tabControl.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(309, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 24);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(390, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 24);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // drpDwnFeeds
            // 
            this.drpDwnFeeds.Location = new System.Drawing.Point(3, 5);
            this.drpDwnFeeds.Name = "drpDwnFeeds";
            this.drpDwnFeeds.Size = new System.Drawing.Size(300, 20);
            this.drpDwnFeeds.TabIndex = 0;
            // 
            // timerDeleteExpired
            // 
            this.timerDeleteExpired.Interval = 60000;
            this.timerDeleteExpired.Tick += new System.EventHandler(this.timerDeleteExpired_Tick);
            // 
            // radButtonPlayPause
            // 
            this.radButtonPlayPause.ImageIndex = 0;
            this.radButtonPlayPause.ImageList = this.imageListControls;
            this.radButtonPlayPause.Location = new System.Drawing.Point(10, 25);
            this.radButtonPlayPause.Name = "radButtonPlayPause";
            this.radButtonPlayPause.Size = new System.Drawing.Size(40, 36);
            this.radButtonPlayPause.TabIndex = 0;
            this.radButtonPlayPause.Click += new System.EventHandler(this.radButtonPlayPause_Click);
            // 
            // imageListControls
            // 
            this.imageListControls.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListControls.ImageSize = new System.Drawing.Size(24, 24);
            this.imageListControls.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListControls.Images.Add("Play", new System.Drawing.Bitmap(24, 24));
            this.imageListControls.Images.Add("PlayHot", new System.Drawing.Bitmap(24, 24));
            this.imageListControls.Images.Add("PauseHot", new System.Drawing.Bitmap(24, 24));
            this.imageListControls.Images.Add("Pause", new System.Drawing.Bitmap(24, 24));
            // 
            // buttonTestDBConnect
            // 
            this.buttonTestDBConnect.Location = new System.Drawing.Point(330, 19);
            this.buttonTestDBConnect.Name = "buttonTestDBConnect";
            this.buttonTestDBConnect.Size = new System.Drawing.Size(130, 24);
            this.buttonTestDBConnect.TabIndex = 8;
            this.buttonTestDBConnect.Text = "Test DB Connection";
            this.buttonTestDBConnect.Click += new System.EventHandler(this.buttonTestDBConnect_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Database:";
            // 
            // textBoxMysqlDatabase
            // 
            this.textBoxMysqlDatabase.Location = new System.Drawing.Point(110, 47);
            this.textBoxMysqlDatabase.Name = "textBoxMysqlDatabase";
            this.textBoxMysqlDatabase.Size = new System.Drawing.Size(200, 20);
            this.textBoxMysqlDatabase.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "User ID:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password:";
            // 
            // textBoxMysqlPassword
            // 
            this.textBoxMysqlPassword.Location = new System.Drawing.Point(110, 99);
            this.textBoxMysqlPassword.Name = "textBoxMysqlPassword";
            this.textBoxMysqlPassword.PasswordChar = '*';
            this.textBoxMysqlPassword.Size = new System.Drawing.Size(200, 20);
            this.textBoxMysqlPassword.TabIndex = 7;
            // 
            // textBoxMysqlUserid
            // 
            this.textBoxMysqlUserid.Location = new System.Drawing.Point(110, 73);
            this.textBoxMysqlUserid.Name = "textBoxMysqlUserid";
            this.textBoxMysqlUserid.Size = new System.Drawing.Size(200, 20);
            this.textBoxMysqlUserid.TabIndex = 5;
            // 
            // radButtonGetDBInfo
            // 
            this.radButtonGetDBInfo.Location = new System.Drawing.Point(330, 49);
            this.radButtonGetDBInfo.Name = "radButtonGetDBInfo";
            this.radButtonGetDBInfo.Size = new System.Drawing.Size(130, 24);
            this.radButtonGetDBInfo.TabIndex = 9;
            this.radButtonGetDBInfo.Text = "Get DB Info";
            this.radButtonGetDBInfo.Click += new System.EventHandler(this.radButtonGetDBInfo_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 523);
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.tabControl);
            this.Name = "FormMain";
            this.Text = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.panelLoading.ResumeLayout(false);
            this.pageSetup.ResumeLayout(false);
            this.radGroupBox3.ResumeLayout(false);
            this.radGroupBox3.PerformLayout();
            this.radGroupBox5.ResumeLayout(false);
            this.radGroupBox5.PerformLayout();
            this.radGroupBox6.ResumeLayout(false);
            this.radGroupBox6.PerformLayout();
            this.radGroupBox4.ResumeLayout(false);
            this.radGroupBox4.PerformLayout();
            this.pageFeeds.ResumeLayout(false);
            this.pageRun.ResumeLayout(false);
            this.radGroupBox2.ResumeLayout(false);
            this.radGroupBox2.PerformLayout();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ImageList imageListStatus;
        private System.Windows.Forms.PictureBox pictureBoxDBStatus;
        private System.Windows.Forms.Timer timerDatafeed;
        private System.ComponentModel.BackgroundWorker bgWorkerDatafeed;
        private System.ComponentModel.BackgroundWorker bgWorkerLoading;
        private System.Windows.Forms.PictureBox pictureBoxLoading;
        private System.Windows.Forms.Panel panelLoading;
        private Telerik.WinControls.UI.RadPageViewPage pageSetup;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxMysqlServer;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox5;
        private System.Windows.Forms.Label label12;
        private Telerik.WinControls.UI.RadDateTimePicker timeUpdateInterval;
        private System.Windows.Forms.Label label15;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox6;
        private Telerik.WinControls.UI.RadDateTimePicker timeExpiry;
        private System.Windows.Forms.CheckBox checkBoxDeleteExpired;
        private Telerik.WinControls.UI.RadDateTimePicker timeOnAir;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox4;
        private System.Windows.Forms.TextBox textBoxInstance;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadPageViewPage pageFeeds;
        private Telerik.WinControls.UI.RadGridView radGridView1;
        private Telerik.WinControls.UI.RadPageViewPage pageRun;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
        private System.Windows.Forms.TextBox textBoxStatus;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadButton buttonReadNow;
        private System.Windows.Forms.TextBox textBoxClock;
        private Telerik.WinControls.UI.RadPageView tabControl;
        private Telerik.WinControls.UI.RadButton btnAdd;
        private Telerik.WinControls.UI.RadButton btnRemove;
        private Telerik.WinControls.UI.RadDropDownList drpDwnFeeds;
        private System.Windows.Forms.Timer timerDeleteExpired;
        private Telerik.WinControls.UI.RadButton radButtonPlayPause;
        private System.Windows.Forms.ImageList imageListControls;
        private Telerik.WinControls.UI.RadButton buttonTestDBConnect;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxMysqlDatabase;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxMysqlPassword;
        public System.Windows.Forms.TextBox textBoxMysqlUserid;
        private Telerik.WinControls.UI.RadButton radButtonGetDBInfo;
    }
}
