namespace BelmeVex
{
    partial class FormMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new Telerik.WinControls.UI.RadPageView();
            this.tabPageRun = new Telerik.WinControls.UI.RadPageViewPage();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.radButtonPlayPause = new Telerik.WinControls.UI.RadButton();
            this.imageListControls = new System.Windows.Forms.ImageList(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxClock = new System.Windows.Forms.TextBox();
            this.buttonReadNow = new Telerik.WinControls.UI.RadButton();
            this.tabPageSetup = new Telerik.WinControls.UI.RadPageViewPage();
            this.radGroupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.browseSYVIVOFolder = new Telerik.WinControls.UI.RadBrowseEditor();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.timeUpdateInterval = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radGroupBox3 = new Telerik.WinControls.UI.RadGroupBox();
            this.radButtonGetDBInfo = new Telerik.WinControls.UI.RadButton();
            this.pictureBoxDBStatus = new System.Windows.Forms.PictureBox();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.buttonTestDBConnect = new Telerik.WinControls.UI.RadButton();
            this.textBoxMysqlPassword = new Telerik.WinControls.UI.RadTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMysqlUserid = new Telerik.WinControls.UI.RadTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxMysqlDatabase = new Telerik.WinControls.UI.RadTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMysqlServer = new Telerik.WinControls.UI.RadTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.radGroupBox4 = new Telerik.WinControls.UI.RadGroupBox();
            this.txtInstanceName = new Telerik.WinControls.UI.RadTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLoading = new System.Windows.Forms.Panel();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.timerDatafeed = new System.Windows.Forms.Timer(this.components);
            this.bgWorkerDatafeed = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerLoading = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageRun.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).BeginInit();
            this.radGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonPlayPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonReadNow)).BeginInit();
            this.tabPageSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox5)).BeginInit();
            this.radGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browseSYVIVOFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeUpdateInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox3)).BeginInit();
            this.radGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonGetDBInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonTestDBConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMysqlPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMysqlUserid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMysqlDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMysqlServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox4)).BeginInit();
            this.radGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstanceName)).BeginInit();
            this.panelLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageRun);
            this.tabControl.Controls.Add(this.tabPageSetup);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedPage = this.tabPageRun;
            this.tabControl.Size = new System.Drawing.Size(552, 523);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageRun
            // 
            this.tabPageRun.Controls.Add(this.radGroupBox2);
            this.tabPageRun.Controls.Add(this.radGroupBox1);
            this.tabPageRun.Location = new System.Drawing.Point(4, 22);
            this.tabPageRun.Name = "tabPageRun";
            this.tabPageRun.Size = new System.Drawing.Size(544, 497);
            this.tabPageRun.Text = "Run";
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.Controls.Add(this.textBoxStatus);
            this.radGroupBox2.HeaderText = "Status";
            this.radGroupBox2.Location = new System.Drawing.Point(8, 96);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new System.Drawing.Size(528, 392);
            this.radGroupBox2.TabIndex = 1;
            this.radGroupBox2.Text = "Status";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Location = new System.Drawing.Point(10, 22);
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxStatus.Size = new System.Drawing.Size(508, 360);
            this.textBoxStatus.TabIndex = 0;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.Controls.Add(this.radButtonPlayPause);
            this.radGroupBox1.Controls.Add(this.label10);
            this.radGroupBox1.Controls.Add(this.textBoxClock);
            this.radGroupBox1.Controls.Add(this.buttonReadNow);
            this.radGroupBox1.HeaderText = "SYVIVO Promos";
            this.radGroupBox1.Location = new System.Drawing.Point(8, 8);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(528, 80);
            this.radGroupBox1.TabIndex = 0;
            this.radGroupBox1.Text = "SYVIVO Promos";
            // 
            // radButtonPlayPause
            // 
            this.radButtonPlayPause.ImageIndex = 0;
            this.radButtonPlayPause.ImageList = this.imageListControls;
            this.radButtonPlayPause.Location = new System.Drawing.Point(10, 30);
            this.radButtonPlayPause.Name = "radButtonPlayPause";
            this.radButtonPlayPause.Size = new System.Drawing.Size(32, 32);
            this.radButtonPlayPause.TabIndex = 0;
            this.radButtonPlayPause.Click += new System.EventHandler(this.radButtonPlayPause_Click);
            // 
            // imageListControls
            // 
            this.imageListControls.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListControls.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListControls.Images.AddRange(new System.Drawing.Image[] {
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16)});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(56, 40);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Next read in:";
            // 
            // textBoxClock
            // 
            this.textBoxClock.Location = new System.Drawing.Point(140, 37);
            this.textBoxClock.Name = "textBoxClock";
            this.textBoxClock.ReadOnly = true;
            this.textBoxClock.Size = new System.Drawing.Size(80, 20);
            this.textBoxClock.TabIndex = 2;
            this.textBoxClock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonReadNow
            // 
            this.buttonReadNow.Enabled = false;
            this.buttonReadNow.Location = new System.Drawing.Point(408, 34);
            this.buttonReadNow.Name = "buttonReadNow";
            this.buttonReadNow.Size = new System.Drawing.Size(110, 24);
            this.buttonReadNow.TabIndex = 3;
            this.buttonReadNow.Text = "Read Now";
            this.buttonReadNow.Click += new System.EventHandler(this.buttonReadNow_Click);
            // 
            // tabPageSetup
            // 
            this.tabPageSetup.Controls.Add(this.radGroupBox5);
            this.tabPageSetup.Controls.Add(this.radGroupBox3);
            this.tabPageSetup.Controls.Add(this.radGroupBox4);
            this.tabPageSetup.Location = new System.Drawing.Point(4, 22);
            this.tabPageSetup.Name = "tabPageSetup";
            this.tabPageSetup.Size = new System.Drawing.Size(544, 497);
            this.tabPageSetup.Text = "Setup";
            this.tabPageSetup.Click += new System.EventHandler(this.tabPageSetup_Click);
            // 
            // radGroupBox5
            // 
            this.radGroupBox5.Controls.Add(this.browseSYVIVOFolder);
            this.radGroupBox5.Controls.Add(this.radLabel2);
            this.radGroupBox5.Controls.Add(this.timeUpdateInterval);
            this.radGroupBox5.Controls.Add(this.radLabel4);
            this.radGroupBox5.HeaderText = "SYVIVO";
            this.radGroupBox5.Location = new System.Drawing.Point(8, 272);
            this.radGroupBox5.Name = "radGroupBox5";
            this.radGroupBox5.Size = new System.Drawing.Size(528, 90);
            this.radGroupBox5.TabIndex = 2;
            this.radGroupBox5.Text = "SYVIVO";
            // 
            // browseSYVIVOFolder
            // 
            this.browseSYVIVOFolder.DialogType = Telerik.WinControls.UI.BrowseEditorDialogType.FolderBrowseDialog;
            this.browseSYVIVOFolder.Location = new System.Drawing.Point(110, 22);
            this.browseSYVIVOFolder.Name = "browseSYVIVOFolder";
            this.browseSYVIVOFolder.Size = new System.Drawing.Size(408, 20);
            this.browseSYVIVOFolder.TabIndex = 1;
            this.browseSYVIVOFolder.BrowseEditorElement.ValueChanged += new System.EventHandler(this.browseSYVIVOFolder_ValueChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.AutoSize = true;
            this.radLabel2.Location = new System.Drawing.Point(10, 25);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(78, 13);
            this.radLabel2.TabIndex = 0;
            this.radLabel2.Text = "SYVIVO Folder:";
            // 
            // timeUpdateInterval
            // 
            this.timeUpdateInterval.CustomFormat = "HH:mm:ss";
            this.timeUpdateInterval.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeUpdateInterval.Location = new System.Drawing.Point(110, 54);
            this.timeUpdateInterval.Name = "timeUpdateInterval";
            this.timeUpdateInterval.ShowUpDown = true;
            this.timeUpdateInterval.Size = new System.Drawing.Size(90, 20);
            this.timeUpdateInterval.TabIndex = 3;
            this.timeUpdateInterval.ValueChanged += new System.EventHandler(this.timeUpdateInterval_ValueChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.AutoSize = true;
            this.radLabel4.Location = new System.Drawing.Point(10, 57);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(86, 13);
            this.radLabel4.TabIndex = 2;
            this.radLabel4.Text = "Update Interval:";
            // 
            // radGroupBox3
            // 
            this.radGroupBox3.Controls.Add(this.radButtonGetDBInfo);
            this.radGroupBox3.Controls.Add(this.pictureBoxDBStatus);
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
            this.radGroupBox3.Location = new System.Drawing.Point(8, 72);
            this.radGroupBox3.Name = "radGroupBox3";
            this.radGroupBox3.Size = new System.Drawing.Size(528, 192);
            this.radGroupBox3.TabIndex = 1;
            this.radGroupBox3.Text = "MySQL Database";
            // 
            // radButtonGetDBInfo
            // 
            this.radButtonGetDBInfo.Location = new System.Drawing.Point(360, 22);
            this.radButtonGetDBInfo.Name = "radButtonGetDBInfo";
            this.radButtonGetDBInfo.Size = new System.Drawing.Size(158, 24);
            this.radButtonGetDBInfo.TabIndex = 10;
            this.radButtonGetDBInfo.Text = "Get DB Info";
            this.radButtonGetDBInfo.Click += new System.EventHandler(this.radButtonGetDBInfo_Click);
            // 
            // pictureBoxDBStatus
            // 
            this.pictureBoxDBStatus.Location = new System.Drawing.Point(290, 154);
            this.pictureBoxDBStatus.Name = "pictureBoxDBStatus";
            this.pictureBoxDBStatus.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDBStatus.TabIndex = 9;
            this.pictureBoxDBStatus.TabStop = false;
            // 
            // imageListStatus
            // 
            this.imageListStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatus.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListStatus.Images.AddRange(new System.Drawing.Image[] {
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16)});
            // 
            // buttonTestDBConnect
            // 
            this.buttonTestDBConnect.Location = new System.Drawing.Point(110, 150);
            this.buttonTestDBConnect.Name = "buttonTestDBConnect";
            this.buttonTestDBConnect.Size = new System.Drawing.Size(170, 24);
            this.buttonTestDBConnect.TabIndex = 8;
            this.buttonTestDBConnect.Text = "Test DB Connection";
            this.buttonTestDBConnect.Click += new System.EventHandler(this.buttonTestDBConnect_Click);
            // 
            // textBoxMysqlPassword
            // 
            this.textBoxMysqlPassword.Location = new System.Drawing.Point(110, 114);
            this.textBoxMysqlPassword.Name = "textBoxMysqlPassword";
            this.textBoxMysqlPassword.PasswordChar = '*';
            this.textBoxMysqlPassword.Size = new System.Drawing.Size(230, 20);
            this.textBoxMysqlPassword.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password:";
            // 
            // textBoxMysqlUserid
            // 
            this.textBoxMysqlUserid.Location = new System.Drawing.Point(110, 86);
            this.textBoxMysqlUserid.Name = "textBoxMysqlUserid";
            this.textBoxMysqlUserid.Size = new System.Drawing.Size(230, 20);
            this.textBoxMysqlUserid.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "User:";
            // 
            // textBoxMysqlDatabase
            // 
            this.textBoxMysqlDatabase.Location = new System.Drawing.Point(110, 58);
            this.textBoxMysqlDatabase.Name = "textBoxMysqlDatabase";
            this.textBoxMysqlDatabase.Size = new System.Drawing.Size(230, 20);
            this.textBoxMysqlDatabase.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Database:";
            // 
            // textBoxMysqlServer
            // 
            this.textBoxMysqlServer.Location = new System.Drawing.Point(110, 30);
            this.textBoxMysqlServer.Name = "textBoxMysqlServer";
            this.textBoxMysqlServer.Size = new System.Drawing.Size(230, 20);
            this.textBoxMysqlServer.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "MySQL Server:";
            // 
            // radGroupBox4
            // 
            this.radGroupBox4.Controls.Add(this.txtInstanceName);
            this.radGroupBox4.Controls.Add(this.label1);
            this.radGroupBox4.HeaderText = "Instance";
            this.radGroupBox4.Location = new System.Drawing.Point(8, 8);
            this.radGroupBox4.Name = "radGroupBox4";
            this.radGroupBox4.Size = new System.Drawing.Size(528, 56);
            this.radGroupBox4.TabIndex = 0;
            this.radGroupBox4.Text = "Instance";
            // 
            // txtInstanceName
            // 
            this.txtInstanceName.Location = new System.Drawing.Point(110, 22);
            this.txtInstanceName.Name = "txtInstanceName";
            this.txtInstanceName.Size = new System.Drawing.Size(230, 20);
            this.txtInstanceName.TabIndex = 1;
            this.txtInstanceName.TextChanged += new System.EventHandler(this.txtInstanceName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Instance Name:";
            // 
            // panelLoading
            // 
            this.panelLoading.Controls.Add(this.pictureBoxLoading);
            this.panelLoading.Location = new System.Drawing.Point(0, 0);
            this.panelLoading.Name = "panelLoading";
            this.panelLoading.Size = new System.Drawing.Size(552, 523);
            this.panelLoading.TabIndex = 1;
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLoading.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(552, 523);
            this.pictureBoxLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLoading.TabIndex = 0;
            this.pictureBoxLoading.TabStop = false;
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
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 523);
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.tabControl);
            this.Name = "FormMain";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageRun.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).EndInit();
            this.radGroupBox2.ResumeLayout(false);
            this.radGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonPlayPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonReadNow)).EndInit();
            this.tabPageSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox5)).EndInit();
            this.radGroupBox5.ResumeLayout(false);
            this.radGroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browseSYVIVOFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeUpdateInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox3)).EndInit();
            this.radGroupBox3.ResumeLayout(false);
            this.radGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonGetDBInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonTestDBConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMysqlPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMysqlUserid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMysqlDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMysqlServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox4)).EndInit();
            this.radGroupBox4.ResumeLayout(false);
            this.radGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstanceName)).EndInit();
            this.panelLoading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadBrowseEditor browseSYVIVOFolder;
    }
}
