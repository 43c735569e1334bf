namespace CylaLio
{
    partial class FormMDI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMDI));
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemNewInstance = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemDeleteInstance = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItem4 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemClearDataCache = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemPrefs = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItemExit = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem2 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem3 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemReadLog = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemClearLog = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemReportBug = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItemContact = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemReleaseNotes = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemCheckForUpdates = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItemAbout = new Telerik.WinControls.UI.RadMenuItem();
            this.radDock = new Telerik.WinControls.UI.Docking.RadDock();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.bgWorkerLoading = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerCheckForUpdates = new System.ComponentModel.BackgroundWorker();
            this.radMenu1 = new Telerik.WinControls.UI.RadMenu();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerDaily = new System.Windows.Forms.Timer(this.components);
            this.radMenuItemVerboseLogging = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.radDock)).BeginInit();
            this.radDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radMenuItem1
            // 
            this.radMenuItem1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItemNewInstance,
            this.radMenuItemDeleteInstance,
            this.radMenuSeparatorItem1,
            this.radMenuItemClearDataCache,
            this.radMenuItemPrefs,
            this.radMenuSeparatorItem4,
            this.radMenuItemExit});
            this.radMenuItem1.Name = "radMenuItem1";
            this.radMenuItem1.Text = "File";
            this.radMenuItem1.Click += new System.EventHandler(this.radMenuItem1_Click);
            // 
            // radMenuItemNewInstance
            // 
            this.radMenuItemNewInstance.HintText = "Ctrl+N";
            this.radMenuItemNewInstance.Name = "radMenuItemNewInstance";
            this.radMenuItemNewInstance.Text = "New Instance";
            this.radMenuItemNewInstance.Click += new System.EventHandler(this.radMenuItemNewInstance_Click);
            // 
            // radMenuItemDeleteInstance
            // 
            this.radMenuItemDeleteInstance.Name = "radMenuItemDeleteInstance";
            this.radMenuItemDeleteInstance.Text = "Delete Instance";
            this.radMenuItemDeleteInstance.Click += new System.EventHandler(this.radMenuItemDeleteInstance_Click);
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem4});
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radMenuItem4
            // 
            this.radMenuItem4.Name = "radMenuItem4";
            this.radMenuItem4.Text = "radMenuItem4";
            // 
            // radMenuItemClearDataCache
            // 
            this.radMenuItemClearDataCache.Name = "radMenuItemClearDataCache";
            this.radMenuItemClearDataCache.Text = "Clear Data Cache ";
            this.radMenuItemClearDataCache.Click += new System.EventHandler(this.radMenuItemClearDataCache_Click);
            // 
            // radMenuItemPrefs
            // 
            this.radMenuItemPrefs.Name = "radMenuItemPrefs";
            this.radMenuItemPrefs.Text = "Preferences";
            this.radMenuItemPrefs.Click += new System.EventHandler(this.radMenuItemPrefs_Click);
            // 
            // radMenuSeparatorItem4
            // 
            this.radMenuSeparatorItem4.Name = "radMenuSeparatorItem4";
            this.radMenuSeparatorItem4.Text = "radMenuSeparatorItem4";
            this.radMenuSeparatorItem4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radMenuItemExit
            // 
            this.radMenuItemExit.HintText = "Alt+F4";
            this.radMenuItemExit.Name = "radMenuItemExit";
            this.radMenuItemExit.Text = "Exit";
            this.radMenuItemExit.Click += new System.EventHandler(this.radMenuItemExit_Click);
            // 
            // radMenuItem2
            // 
            this.radMenuItem2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem3,
            this.radMenuItemVerboseLogging,
            this.radMenuItemReportBug,
            this.radMenuSeparatorItem2,
            this.radMenuItemContact,
            this.radMenuItemReleaseNotes,
            this.radMenuItemCheckForUpdates,
            this.radMenuSeparatorItem3,
            this.radMenuItemAbout});
            this.radMenuItem2.Name = "radMenuItem2";
            this.radMenuItem2.Text = "Help";
            // 
            // radMenuItem3
            // 
            this.radMenuItem3.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItemReadLog,
            this.radMenuItemClearLog});
            this.radMenuItem3.Name = "radMenuItem3";
            this.radMenuItem3.Text = "Logs";
            // 
            // radMenuItemReadLog
            // 
            this.radMenuItemReadLog.Name = "radMenuItemReadLog";
            this.radMenuItemReadLog.Text = "Read Today\'s Log...";
            this.radMenuItemReadLog.Click += new System.EventHandler(this.radMenuItemReadLog_Click);
            // 
            // radMenuItemClearLog
            // 
            this.radMenuItemClearLog.Name = "radMenuItemClearLog";
            this.radMenuItemClearLog.Text = "Clear Today\'s Log...";
            this.radMenuItemClearLog.Click += new System.EventHandler(this.radMenuItemClearLog_Click);
            // 
            // radMenuItemReportBug
            // 
            this.radMenuItemReportBug.Name = "radMenuItemReportBug";
            this.radMenuItemReportBug.Text = "Report a bug...";
            this.radMenuItemReportBug.Click += new System.EventHandler(this.radMenuItemReportBug_Click);
            // 
            // radMenuSeparatorItem2
            // 
            this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Text = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radMenuItemContact
            // 
            this.radMenuItemContact.Name = "radMenuItemContact";
            this.radMenuItemContact.Text = "Contact Elrofen Lake...";
            this.radMenuItemContact.Click += new System.EventHandler(this.radMenuItemContact_Click);
            // 
            // radMenuItemReleaseNotes
            // 
            this.radMenuItemReleaseNotes.Name = "radMenuItemReleaseNotes";
            this.radMenuItemReleaseNotes.Text = "Open Release Notes";
            this.radMenuItemReleaseNotes.Click += new System.EventHandler(this.radMenuItemReleaseNotes_Click);
            // 
            // radMenuItemCheckForUpdates
            // 
            this.radMenuItemCheckForUpdates.Name = "radMenuItemCheckForUpdates";
            this.radMenuItemCheckForUpdates.Text = "Check For Updates";
            this.radMenuItemCheckForUpdates.Click += new System.EventHandler(this.radMenuItemCheckForUpdates_Click);
            // 
            // radMenuSeparatorItem3
            // 
            this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Text = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radMenuItemAbout
            // 
            this.radMenuItemAbout.Name = "radMenuItemAbout";
            this.radMenuItemAbout.Text = "About SYVIVO Program Reader...";
            this.radMenuItemAbout.Click += new System.EventHandler(this.radMenuItemAbout_Click);
            // 
            // radDock
            // 
            this.radDock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radDock.AutoDetectMdiChildren = true;
            this.radDock.Controls.Add(this.documentContainer1);
            this.radDock.DocumentManager.DocumentInsertOrder = Telerik.WinControls.UI.Docking.DockWindowInsertOrder.Next;
            this.radDock.IsCleanUpTarget = true;
            this.radDock.Location = new System.Drawing.Point(0, 25);
            this.radDock.MainDocumentContainer = this.documentContainer1;
            this.radDock.Name = "radDock";
            // 
            // 
            // 
            this.radDock.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.radDock.ShowItemToolTips = false;
            this.radDock.Size = new System.Drawing.Size(558, 554);
            this.radDock.TabIndex = 0;
            this.radDock.TabStop = false;
            // 
            // documentContainer1
            // 
            // 
            // 
            // 
            this.documentContainer1.Name = "documentContainer1";
            // 
            // 
            // 
            this.documentContainer1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            // 
            // bgWorkerLoading
            // 
            this.bgWorkerLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerLoading_DoWork);
            this.bgWorkerLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerLoading_RunWorkerCompleted);
            // 
            // bgWorkerCheckForUpdates
            // 
            this.bgWorkerCheckForUpdates.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerCheckForUpdates_DoWork);
            this.bgWorkerCheckForUpdates.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerCheckForUpdates_RunWorkerCompleted);
            // 
            // radMenu1
            // 
            this.radMenu1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem1,
            this.radMenuItem2});
            this.radMenu1.Location = new System.Drawing.Point(0, 0);
            this.radMenu1.Name = "radMenu1";
            this.radMenu1.Size = new System.Drawing.Size(558, 23);
            this.radMenu1.TabIndex = 3;
            this.radMenu1.Click += new System.EventHandler(this.radMenu1_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 579);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(558, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.MediumBlue;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // timerDaily
            // 
            this.timerDaily.Enabled = true;
            this.timerDaily.Interval = 86400000;
            this.timerDaily.Tick += new System.EventHandler(this.timerDaily_Tick);
            // 
            // radMenuItemVerboseLogging
            // 
            this.radMenuItemVerboseLogging.CheckOnClick = true;
            this.radMenuItemVerboseLogging.IsChecked = true;
            this.radMenuItemVerboseLogging.Name = "radMenuItemVerboseLogging";
            this.radMenuItemVerboseLogging.Text = "Verbose Logging";
            this.radMenuItemVerboseLogging.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.radMenuItemVerboseLogging.Click += new System.EventHandler(this.radMenuItemVerboseLogging_Click);
            // 
            // FormMDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 601);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.radDock);
            this.Controls.Add(this.radMenu1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.Name = "FormMDI";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "SYVIVO Program Reader";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMDI_FormClosed);
            this.Load += new System.EventHandler(this.FormMDI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radDock)).EndInit();
            this.radDock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
