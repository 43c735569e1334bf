/*
 * Hosts the main window that holds one child window per instance, keeps the list of open instances
 * saved to an XML file, and shows update status in the status bar. Start-up runs in stages: Load
 * records the running version and starts a background worker that reads preferences and removes
 * old logs, and that worker's completed handler reopens the saved instances (or creates one) and
 * then starts a silent update check on a second worker. The update check's result is passed
 * between threads through a field, and its message goes to the status label, which becomes a
 * download link only when an update is found. A timer repeats the log cleanup and refreshes the
 * status label.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using BLSoft;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using System.IO;
using System.Diagnostics;

namespace CylaLio
{
    public partial class FormMDI : RadForm
    {
        /// <summary>
        /// Written by the update worker on a background thread and read only in its completed
        /// handler, which runs after DoWork has finished.
        /// </summary>
        private bool IsProductUpToDate;
        private bool ShowUpToDateMessageBox;
        /// <summary>
        /// Parsed in Load before any update check can start. GetIsProductUpToDate skips the version
        /// comparison while this is null.
        /// </summary>
        private VersionInfo activeVersionInfo;
        private RadMenuItem radMenuItem1;
        private RadMenuItem radMenuItemNewInstance;
        private RadDock radDock;
        private DocumentContainer documentContainer1;
        private RadMenuItem radMenuItem2;
        private RadMenuItem radMenuItem3;
        private RadMenuItem radMenuItemReportBug;
        private RadMenuItem radMenuItemContact;
        private RadMenuItem radMenuItemAbout;
        private RadMenuItem radMenuItemReadLog;
        private RadMenuItem radMenuItemClearLog;
        private RadMenuSeparatorItem radMenuSeparatorItem1;
        private RadMenuItem radMenuItemExit;
        private System.ComponentModel.BackgroundWorker bgWorkerLoading;
        private System.ComponentModel.BackgroundWorker bgWorkerCheckForUpdates;
        private RadMenuItem radMenuItemDeleteInstance;
        private RadMenuItem radMenuItemCheckForUpdates;
        private RadMenuSeparatorItem radMenuSeparatorItem2;
        private RadMenuItem radMenuItemReleaseNotes;
        private RadMenuSeparatorItem radMenuSeparatorItem3;
        private RadMenuItem radMenuItem4;
        private RadMenuItem radMenuItemPrefs;
        private RadMenuSeparatorItem radMenuSeparatorItem4;
        private RadMenu radMenu1;
        private RadMenuItem radMenuItemClearDataCache;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Timer timerDaily;
        /// <summary>
        /// Set only while the loading handler copies the saved verbose-logging value into the menu
        /// item, so the item's click handler does not write preferences back during that copy.
        /// </summary>
        private bool ignoreEvents = false;
        private RadMenuItem radMenuItemVerboseLogging;

        public FormMDI()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The rest of start-up continues in bgWorkerLoading_RunWorkerCompleted once the
        /// preferences have been read on the worker thread.
        /// </summary>
        private void FormMDI_Load(object sender, EventArgs e)
        {
            this.activeVersionInfo = VersionInfo.Parse(Application.ProductVersion);
            ErrorLog.Log(string.Format("Application Launched - Version {0}", this.activeVersionInfo.ToString()));

            radMenuItemNewInstance.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.N));

            bgWorkerLoading.RunWorkerAsync();
        }


        /// <summary>
        /// The suggested name is based on the current count; for example, with two instances open
        /// the dialog offers "Instance3". The user can edit it before confirming.
        /// </summary>
        private void radMenuItemNewInstance_Click(object sender, EventArgs e)
        {
            FormInstanceName form = new FormInstanceName();
            if (form != null)
            {
                form.InstanceName = string.Format("Instance{0}", Globals.instances.Count + 1);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    AddNewInstance(form.InstanceName);
                }
            }
        }

        /// <summary>
        /// An empty or null name adds nothing. Otherwise the new instance is added to the shared
        /// list and the whole list is written to the instances file before the window is shown, so
        /// the file always includes it.
        /// </summary>
        private void AddNewInstance(string instanceName)
        {
            if (String.IsNullOrEmpty(instanceName))
            {
                return;
            }

            FormMain child = new FormMain(instanceName);
            if (child != null)
            {
                child.DefaultTab = 2;
                child.MdiParent = this;
                Globals.instances.Add(child.GetInstance());
                XmlHelper.Serialize(Globals.instances, Globals.instancesFile, true);

                child.Show();
            }
        }

        /// <summary>
        /// The exit flag is set and the list is cleared before every dock window is closed. The
        /// list as it stands after the windows have closed is then saved, followed by the
        /// preferences.
        /// </summary>
        private void FormMDI_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Globals.exit = true;
            Globals.instances.Clear();
            radDock.CloseAllWindows();

            XmlHelper.Serialize(Globals.instances, Globals.instancesFile, true);
            Globals.WriteInitPreferences();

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
            BLSoft.Utilities.StartProcessContactUs();
        }

        private void radMenuItemReportBug_Click(object sender, EventArgs e)
        {
            BLSoft.Utilities.StartProcessSupport();
        }

        private void radMenuItemAbout_Click(object sender, EventArgs e)
        {
            BLSoft.Utilities.ShowAbout();
        }

        private void radMenuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on the UI thread after preferences have been read. A null result from
        /// deserialization keeps the existing list. newform becomes true only when at least one
        /// saved instance is opened; otherwise a single "Instance1" is created, and that call also
        /// saves the file.
        /// </summary>
        private void bgWorkerLoading_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            bool newform = false;
            if (System.IO.File.Exists(Globals.instancesFile))
            {
                var instancesRead = XmlHelper.Deserialize<MultiInstance[]>(Globals.instancesFile);
                if (instancesRead != null)
                {
                    Globals.instances = instancesRead.ToList();
                }
                foreach (MultiInstance item in Globals.instances)
                {
                    FormMain child = new FormMain(item);
                    if (child != null)
                    {
                        child.DefaultTab = 2;
                        child.MdiParent = this;
                        child.Show();
                        // Each child becomes the active dock window when it is shown, so the
                        // newest window is renamed to its instance name.
                        radDock.ActiveWindow.Name = item.InstanceName;
                    }
                    newform = true;
                }
            }
            if (!newform)
            {
                AddNewInstance("Instance1");
            }
            else
            {
                // When several instances are restored, the first dock window is activated instead
                // of the last one opened.
                radDock.ActiveWindow = radDock.DockWindows[0];
            } 

            ignoreEvents = true;
            this.radMenuItemVerboseLogging.IsChecked = Globals.VerboseLogging;
            ignoreEvents = false;

            // Passing false means only the status label is updated at start-up, with no message
            // box.
            DoCheckForUpdates(false);
        }

        private void tmrLogCleanup_Tick(object sender, EventArgs e)
        {
            this.FlushOldLogs();
        }

        /// <summary>
        /// Only the active window is closed. The list is then saved as it stands after that close.
        /// </summary>
        private void radMenuItemDeleteInstance_Click(object sender, EventArgs e)
        {
            this.radDock.CloseWindow(this.radDock.ActiveWindow);
            XmlHelper.Serialize(Globals.instances, Globals.instancesFile, true);
        }

        /// <summary>
        /// The flag is set before the worker starts so its completed handler can read it.
        /// While a previous check is still running no new one starts; the running check reports
        /// using the latest flag.
        /// </summary>
        private void DoCheckForUpdates(bool showUpToDateMessageBox = false)
        {
            ShowUpToDateMessageBox = showUpToDateMessageBox;
            if (!bgWorkerCheckForUpdates.IsBusy)
                bgWorkerCheckForUpdates.RunWorkerAsync();
        }
        private void radMenuItemCheckForUpdates_Click(object sender, EventArgs e)
        {
            DoCheckForUpdates(true);
        }

        private void radMenuItemReleaseNotes_Click(object sender, EventArgs e)
        {
            // A null or empty URL shows a message instead of starting a process.
            var releaseNotesUrl = CheckForUpdates.GetReleaseNotesURL(Application.ProductName);
            if (!String.IsNullOrEmpty(releaseNotesUrl))
            {
                Process.Start(releaseNotesUrl);
            }
            else
            {
                RadMessageBox.Show(this, "Release notes are unavailable.");
            }
        }

        /// <summary>
        /// The cutoff is now minus DeleteLogsOlderThan days; with a setting of 30, logs older than
        /// 30 days before this moment are removed. Exceptions are logged instead of thrown, so
        /// neither the loading worker nor the timer tick is interrupted.
        /// </summary>
        private void FlushOldLogs()
        {
            try
            {
                ErrorLog.FlushOldLogs(DateTime.Now.AddDays(-Globals.DeleteLogsOlderThan));
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ex.Message);
            }
        }

        /// <summary>
        /// Runs on a worker thread. When the stored version differs from the running one, it is
        /// updated and the preferences are written at once, before the logs are cleaned up.
        /// </summary>
        private void bgWorkerLoading_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Globals.ReadInitPreferences();
            if (Globals.Version != Application.ProductVersion)
            {
                Globals.Version = Application.ProductVersion;
                Globals.WriteInitPreferences();
            }  
            this.FlushOldLogs();
        }

        /// <summary>
        /// Trusts the service's up-to-date answer first. Otherwise, a blank reported version or one
        /// equal to the running version counts as up to date. Any other value is compared: running
        /// 2.1.0 against a reported 2.0.5 gives true, and against 2.2.0 gives false. If either
        /// version cannot be parsed, the result stays false.
        /// </summary>
        private bool GetIsProductUpToDate()
        {
            bool isUpToDate = CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion);
            if (!isUpToDate)
            {
                var currentVersion = CheckForUpdates.GetCurrentVersion(Application.ProductName);
                if (!String.IsNullOrEmpty(currentVersion) && !String.IsNullOrWhiteSpace(currentVersion) && currentVersion != Application.ProductVersion)
                {
                    if (this.activeVersionInfo != null)
                    {
                        var currentVersionInfo = VersionInfo.Parse(currentVersion);
                        if (currentVersionInfo != null)
                        {
                            // if activeVersionInfo is greater than or equal to currentVersionInfo, then there are no newer updates
                            isUpToDate = (this.activeVersionInfo.CompareTo(currentVersionInfo) >= 0);
                        }
                    }
                }
                else
                    isUpToDate = true;
            }
            return isUpToDate;
        }

        /// <summary>
        /// The result is stored in a field instead of e.Result, and the completed handler reads it.
        /// </summary>
        private void bgWorkerCheckForUpdates_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.IsProductUpToDate = this.GetIsProductUpToDate();
        }

        /// <summary>
        /// Chooses one of three messages. When the product is not up to date, the current version
        /// is fetched again on the UI thread to tell an unknown product apart from an available
        /// update. Only the update case makes the label a link, and the message box appears only
        /// for checks started from the menu.
        /// </summary>
        private void bgWorkerCheckForUpdates_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            string message = string.Empty;
            this.toolStripStatusLabel1.IsLink = false;

            if (this.IsProductUpToDate)
            {
                message = Application.ProductName + " is up-to-date";
            }
            else
                if (CheckForUpdates.GetCurrentVersion(Application.ProductName).Length == 0)
                {
                    message = Application.ProductName + " is not in the Check For Updates database";
                }
                else //updates are available
                {
                    this.toolStripStatusLabel1.IsLink = true;
                    message = "An update is available for " + Application.ProductName;
                }

            this.toolStripStatusLabel1.Text = message;
            if (this.ShowUpToDateMessageBox)
            {
                RadMessageBox.Show(this, message);
            }
        }

        private void radMenuItemPrefs_Click(object sender, EventArgs e)
        {
            FormPreferences form = new FormPreferences();
            if (form != null)
            {
                form.ShowDialog();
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

        /// <summary>
        /// Deletes every SYVIVOScheduleFileInfo.xml under each instance's folder, subfolders included.
        /// An error for one instance, such as a missing folder, is logged and the next instance is
        /// still processed.
        /// </summary>
        private void radMenuItemClearDataCache_Click(object sender, EventArgs e)
        {
            foreach (var inst in Globals.instances)
            {
                try
                {

                    // Searches a folder named after the instance under the common application
                    // path.
                    var files = Directory.EnumerateFiles(Path.Combine(Utilities.BaseCommonAppPath(), inst.InstanceName), "SYVIVOScheduleFileInfo.xml", SearchOption.AllDirectories);
                    foreach (var file in files)
                    {
                        File.Delete(file);
                    }

                }
                catch (Exception ex) 
                {
                    ErrorLog.Log("ClearDataCache", ex);
                }
            }
        }

        /// <summary>
        /// Repeats the three status messages synchronously on the UI thread, using only the
        /// service's up-to-date answer and not the version comparison in GetIsProductUpToDate. It
        /// never shows a message box.
        /// </summary>
        private void timerDaily_Tick(object sender, EventArgs e)
        {
            FlushOldLogs();
            toolStripStatusLabel1.IsLink = false;
            if (!CheckForUpdates.IsUpToDate(Application.ProductName, Application.ProductVersion))
            {
                if (CheckForUpdates.GetCurrentVersion(Application.ProductName).Length == 0)
                {
                    toolStripStatusLabel1.Text = Application.ProductName + " is not in the Check For Updates database";
                }
                else //updates are available
                {
                    toolStripStatusLabel1.IsLink = true;
                    toolStripStatusLabel1.Text = "An update is available for " + Application.ProductName;
                }
            }
            else
            {
                toolStripStatusLabel1.Text = Application.ProductName + " is up-to-date";
            }
            
        }

        /// <summary>
        /// The click does nothing unless the label was marked as a link, which happens only when an
        /// update is available. In that case it opens the installer URL, and any failure is shown
        /// in a message box.
        /// </summary>
        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            if (toolStripStatusLabel1.IsLink)
            {
                try
                {
                    System.Diagnostics.Process.Start(CheckForUpdates.GetInstallerURL(Application.ProductName));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("Trouble downloading new build: {0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// Writes preferences only when the menu state actually differs from the stored value and
        /// the click did not come from the loading handler's synchronization.
        /// </summary>
        private void radMenuItemVerboseLogging_Click(object sender, EventArgs e)
        {
            if (!ignoreEvents && Globals.VerboseLogging != radMenuItemVerboseLogging.IsChecked)
            {
                Globals.VerboseLogging = radMenuItemVerboseLogging.IsChecked;
                Globals.WriteInitPreferences();
            }
        }
    }
}
