/*
 * Hosts each instance as a docked FormMain child, restores the instances from
 * Globals.instancesFile at start, and rewrites that file after each add or delete and again at
 * close. At Load a worker reads preferences and prunes old logs. Its completion handler runs back
 * on the UI thread and opens one child per saved name, or a default one if none opened. It then
 * starts a daily prune timer and a silent update check. Closing the form sets Globals.exit,
 * empties Globals.instances, closes every dock window and saves. Update results pass from the
 * worker thread to the UI thread through two fields, and the menu command differs from the startup
 * check only in whether it reports a current or unknown product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.IO;
using BLSoft;
using Telerik.WinControls.UI.Docking;
using System.Threading;
using System.ComponentModel;

namespace BelmeVex
{
    /// <summary>
    /// MDI host. Each instance is a FormMain child docked in radDock, and Globals.instances holds
    /// the instances that are saved to Globals.instancesFile.
    /// </summary>
    public class FormMDI : RadForm
    {
        private Telerik.WinControls.UI.RadMenuItem radMenuItem1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemNewInstance;
        /// <summary>
        /// AutoDetectMdiChildren is set in InitializeComponent, so each form given this form as
        /// MdiParent appears here as a document window. ActiveWindow and DockWindows below refer to
        /// these windows.
        /// </summary>
        private Telerik.WinControls.UI.Docking.RadDock radDock;
        private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem2;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem3;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemReportBug;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemContact;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemAbout;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemReadLog;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemClearLog;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemExit;
        private System.ComponentModel.BackgroundWorker bgWorkerLoading;
        private System.ComponentModel.BackgroundWorker bgWorkerCheckForUpdates;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemDeleteInstance;
        private RadMenuItem radMenuItemCheckForUpdates;
        private RadMenuSeparatorItem radMenuSeparatorItem2;
        private RadMenuItem radMenuItemReleaseNotes;
        private RadMenuSeparatorItem radMenuSeparatorItem3;
        /// <summary>
        /// The Tick handler and Interval are set only when loading completes, so the timer stays
        /// idle until the instances have been restored.
        /// </summary>
        private System.Windows.Forms.Timer tmrLogCleanup;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Written on the update worker thread and read only in that worker's completion handler.
        /// It stays false until a check has finished.
        /// </summary>
        private bool IsProductUpToDate;
        /// <summary>
        /// True only for the Help menu command and false for the check after loading. It controls
        /// only the up-to-date and unknown-product messages, not the update dialog.
        /// </summary>
        private bool ShowUpToDateMessageBox;
        private RadMenuItem radMenuItem4;
        private RadMenuItem radMenuItemPrefs;
        private RadMenuSeparatorItem radMenuSeparatorItem4;
        private Telerik.WinControls.UI.RadMenu radMenu1;

        /// <summary>
        /// IsMdiContainer is set here, which lets the children assign MdiParent to this form.
        /// radDock sits at y 25, below the 23-pixel menu, and is anchored on all four sides, so it
        /// grows with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMDI));
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemNewInstance = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemDeleteInstance = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItem4 = new Telerik.WinControls.UI.RadMenuItem();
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
            this.tmrLogCleanup = new System.Windows.Forms.Timer(this.components);
            this.radMenu1 = new Telerik.WinControls.UI.RadMenu();
            ((System.ComponentModel.ISupportInitialize)(this.radDock)).BeginInit();
            this.radDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // radMenuItem1
            // 
            this.radMenuItem1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItemNewInstance,
            this.radMenuItemDeleteInstance,
            this.radMenuSeparatorItem1,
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
            this.radMenuItemContact.Text = "Contact Northwind Media...";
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
            this.radMenuItemAbout.Text = "About SYVIVO Promo Reader...";
            this.radMenuItemAbout.Click += new System.EventHandler(this.radMenuItemAbout_Click);
            // 
            // radDock
            // 
            this.radDock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radDock.AutoDetectMdiChildren = true;
            this.radDock.Controls.Add(this.documentContainer1);
            this.radDock.DocumentManager.DocumentInsertOrder = Telerik.WinControls.UI.Docking.DockWindowInsertOrder.ToBack;
            this.radDock.IsCleanUpTarget = true;
            this.radDock.Location = new System.Drawing.Point(0, 25);
            this.radDock.MainDocumentContainer = this.documentContainer1;
            this.radDock.Name = "radDock";
            // 
            // 
            // 
            this.radDock.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.radDock.ShowItemToolTips = false;
            this.radDock.Size = new System.Drawing.Size(558, 551);
            this.radDock.TabIndex = 0;
            this.radDock.TabStop = false;
            this.radDock.Text = "radDock";
            // 
            // documentContainer1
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
            this.radMenu1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.radMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem1,
            this.radMenuItem2});
            this.radMenu1.Location = new System.Drawing.Point(0, 0);
            this.radMenu1.Name = "radMenu1";
            this.radMenu1.Size = new System.Drawing.Size(558, 23);
            this.radMenu1.TabIndex = 3;
            this.radMenu1.Text = "radMenu1";
            // 
            // FormMDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 577);
            this.Controls.Add(this.radDock);
            this.Controls.Add(this.radMenu1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "FormMDI";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "SYVIVO Promo Reader";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMDI_FormClosed);
            this.Load += new System.EventHandler(this.FormMDI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radDock)).EndInit();
            this.radDock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }

        public FormMDI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding the shortcut here is what makes Ctrl+N open the new-instance dialog. The HintText
        /// set in InitializeComponent only displays the keys.
        /// </summary>
        private void FormMDI_Load(object sender, EventArgs e)
        {
            ErrorLog.Log("Application Launched");
            //Global Shortcuts
            radMenuItemNewInstance.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.N));

            // Preferences and log pruning run off the UI thread. The instances are restored only
            // when this worker completes.
            bgWorkerLoading.RunWorkerAsync();
        }

        private void radMenuItemNewInstance_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves both the list and the file untouched.
            FormInstanceName forminstancename = new FormInstanceName();
            if (forminstancename != null)
            {
                // The suggested name is one past the current count, so with two instances open it
                // is "Instance3".
                forminstancename.InstanceName = string.Format("Instance{0}", Globals.instances.Count + 1);
                if (forminstancename.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // AddNewInstance does not compare the name with existing ones, so a repeated
                    // name is added to the list and the file. On the next launch, only its first
                    // entry is restored.
                    AddNewInstance(forminstancename.InstanceName);
                }
            }
        }

        private void AddNewInstance(string instanceName)
        {
            // A null or empty name opens nothing and writes nothing to the file.
            if (string.IsNullOrEmpty(instanceName))
                return;
            // Used both by the dialog and as the restore fallback. Unlike the restore path, which
            // builds the form from a saved record, this builds it from a name alone.
            FormMain frm = new FormMain(instanceName);
            if (frm != null)
            {
                frm.DefaultTab = 2;
                // MdiParent is assigned before Show, so the form opens as a docked document rather
                // than a top-level window.
                frm.MdiParent = this;
                // The stored record comes from the new form's GetInstance, not from the name
                // passed in.
                Globals.instances.Add(frm.GetInstance());
                // The file is rewritten on every add, before the form is shown.
                XmlHelper.Serialize(Globals.instances, Globals.instancesFile, true);
                frm.Show();
            }
        }

        private void FormMDI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // close all current docked windows and exit correctly.
            this.Cursor = Cursors.WaitCursor;
            // Order matters here. The exit flag is set and the list emptied before the windows
            // close, and the file is written only after every window has closed.
            Globals.exit = true;
            Globals.instances.Clear();
            radDock.CloseAllWindows();

            XmlHelper.Serialize(Globals.instances, Globals.instancesFile, true);

            this.Cursor = Cursors.Default;
        }

        private void radMenuItemReadLog_Click(object sender, EventArgs e)
        {
            ErrorLog.ShowCurrentLog();
        }

        private void radMenuItemClearLog_Click(object sender, EventArgs e)
        {
            ErrorLog.ClearCurrentLog();
        }

        private void radMenuItemContact_Click(object sender, EventArgs e)
        {
            // The address is handed to the shell, which opens it in the default browser. The
            // Report a bug item below works the same way.
            Process.Start("http://northwindmedia.example/Company/Contact-Us");
        }

        private void radMenuItemReportBug_Click(object sender, EventArgs e)
        {
            Process.Start("http://support.northwindmedia.example");
        }

        private void radMenuItemAbout_Click(object sender, EventArgs e)
        {
            FormAbout frm = new FormAbout();
            frm.ShowDialog();
        }

        private void radMenuItemExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, so exiting from the menu goes through the same save path as
            // Alt+F4 or the title bar.
            this.Close();
        }

        private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // read xml file
            bool showFirstInstance = false;
            if (File.Exists(Globals.instancesFile))
            {
                // The worker was started from the UI thread, so this completion handler runs on it
                // and can create forms.
                foreach (RSSinstance instance in XmlHelper.Deserialize<RSSinstance[]>(Globals.instancesFile))
                {
                    // Names act as keys. A name already in the list is skipped, so a name repeated
                    // in the file opens once.
                    if (Globals.instances.Find(x => x.InstanceName == instance.InstanceName) == null)
                    {
                        // The list stores the form's own GetInstance result rather than the
                        // deserialized record. Here the form is shown before it is added, while
                        // AddNewInstance adds first.
                        FormMain newFrm = new FormMain(instance);
                        if (newFrm != null)
                        {
                            newFrm.DefaultTab = 2;
                            newFrm.MdiParent = this;
                            newFrm.Show();
                            Globals.instances.Add(newFrm.GetInstance());
                            // This relies on the child just shown being the active dock window.
                            radDock.ActiveWindow.Name = instance.InstanceName;
                        }
                        // Set for each name opened, so one restored instance is enough to skip the
                        // default. A file holding A, B, A opens A and B, leaves the list as [A,
                        // B], and ends with the first dock window active.
                        showFirstInstance = true;
                    }
                }
            }
            // A missing file, an empty list or only repeated names all fall back to a default
            // "Instance1".
            if (!showFirstInstance)
            {
                AddNewInstance("Instance1");
            }
            else
            {
                // Each restored form became active as it was shown, so without this step the last
                // one would end up in front.
                radDock.ActiveWindow = radDock.DockWindows[0];
            }
            // The worker starts only from Load, so this handler is attached once per launch.
            tmrLogCleanup.Tick += new EventHandler(tmrLogCleanup_Tick);
            // One day is 86,400,000 ms, which fits in an int. Pruning then repeats every 24 hours
            // of uptime, on top of the prune done during loading.
            tmrLogCleanup.Interval = (int)new TimeSpan(1, 0, 0, 0).TotalMilliseconds;
            tmrLogCleanup.Start();
            // This check is silent. A message appears only when an update exists.
            DoCheckForUpdates(showUpToDateMessageBox: false);
        }

        /// <summary>
        /// A Windows Forms timer, so later prunes run on the UI thread, while the first prune ran
        /// on the loading worker.
        /// </summary>
        private void tmrLogCleanup_Tick(object sender, EventArgs e)
        {
            FlushOldLogs();
        }

        private void radMenuItemDeleteInstance_Click(object sender, EventArgs e)
        {
            // This method does not itself change Globals.instances. The list written next reflects
            // whatever closing the child did to it.
            radDock.CloseWindow(radDock.ActiveWindow);
            // The file is written from Globals.instances as it stands after the close.
            XmlHelper.Serialize(Globals.instances, Globals.instancesFile, true);
        }

        private void DoCheckForUpdates(bool showUpToDateMessageBox = false)
        {
            // The flag is set even when a check is already running. That request is dropped, but
            // the running check reports using the latest flag.
            ShowUpToDateMessageBox = showUpToDateMessageBox;
            // RunWorkerAsync throws InvalidOperationException while the worker is busy. The check
            // lets a second request during a running check pass quietly.
            if (!bgWorkerCheckForUpdates.IsBusy)
                bgWorkerCheckForUpdates.RunWorkerAsync();
        }

        private void radMenuItemCheckForUpdates_Click(object sender, EventArgs e)
        {
            DoCheckForUpdates(showUpToDateMessageBox: true);
        }

        private void radMenuItemReleaseNotes_Click(object sender, EventArgs e)
        {
            // The address is fetched on the UI thread, unlike the update check, which runs on a
            // worker. A null or empty result shows a message instead of starting a process.
            string url = CheckForUpdates.GetReleaseNotesURL(Application.ProductName);
            if (!String.IsNullOrEmpty(url))
            {
                Process.Start(url);
            }
            else
            {
                RadMessageBox.Show(this, "Release notes are unavailable.");
            }
        }

        private void FlushOldLogs()
        {
            // log files that are older than the number of days Globals.DeleteLogsOlderThan parameter will be deleted
            try
            {
                // The cutoff is now minus DeleteLogsOlderThan days, so a value of 7 removes logs
                // older than a week. Errors are only logged, so a failed prune stops neither
                // loading nor the timer.
                ErrorLog.FlushOldLogs(DateTime.Now.AddDays(-Globals.DeleteLogsOlderThan));
            }
            catch (Exception exc)
            {
                // Only the message text is recorded, not the stack trace.
                ErrorLog.Log(exc.Message);
            }
        }

        private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preferences are read first, because FlushOldLogs uses Globals.DeleteLogsOlderThan.
            Globals.ReadInitPreferences();

            FlushOldLogs();
        }

        private void bgWorkerCheckForUpdates_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread. The result reaches the UI-thread completion handler
            // through this field.
            IsProductUpToDate = CheckForUpdates.IsUpToDate(Application.ProductName, System.Windows.Forms.Application.ProductVersion);
        }

        private void bgWorkerCheckForUpdates_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The branch is chosen from the field alone. If IsUpToDate threw, e.Error is set and
            // the field keeps its previous value, which is false on a first check.
            if (IsProductUpToDate == true)
            {
                if (ShowUpToDateMessageBox)
                {
                    RadMessageBox.Show(this, String.Format("{0} is up to date!", Application.ProductName));
                }
            }
            else
            {
                // Get latest version available (if any) from server;
                string currentVersion = CheckForUpdates.GetCurrentVersion(Application.ProductName);
                // An empty version means the server does not know the product. The update dialog
                // opens only when a version comes back.
                if (currentVersion.Length == 0)
                {
                    if (ShowUpToDateMessageBox)
                    {
                        RadMessageBox.Show(this, String.Format("{0} is not in the Check For Updates database", Application.ProductName));
                    }
                }
                else
                {
                    // The update dialog opens for silent and manual checks alike, because
                    // ShowUpToDateMessageBox gates only the two informational messages.
                    FormUpdate frm = new FormUpdate();
                    if (frm != null)
                    {
                        frm.ShowDialog();
                    }
                }
            }
        }

        private void radMenuItemPrefs_Click(object sender, EventArgs e)
        {
            // Shown modally, so the host's menus are blocked until the dialog closes.
            FormPreferences frm = new FormPreferences();
            if (frm != null)
            {
                frm.ShowDialog();
            }
        }

        private void radMenuItem5_Click(object sender, EventArgs e)
        {
        }

        private void radMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void radMenu1_Click(object sender, EventArgs e)
        {

        }
    }
}
