/*
 * Runs one reader instance in its own window: on a countdown it reads the day's SYVIVO XML promo
 * file and writes spot topics, descriptors and channel links into the MySQL promo tables,
 * reporting status through AgentStatus heartbeats. FormMain_Load copies the RSSinstance settings
 * into the controls and starts bgWorkerLoading, whose completion calls ToggleDBStatus and
 * ToggleEnabledStatus, and those two decide whether timerDatafeed runs. Each tick lowers
 * clockSeconds; at zero, or on the Read Now button, ReadPromos starts bgWorkerDatafeed, which
 * connects and runs ProcessSYVIVOPromos off the UI thread. The worker reports only through
 * m_errMsg, which bgWorkerDatafeed_RunWorkerCompleted shows, sends as a heartbeat and follows by
 * restarting the countdown. On close the instance is either stored back into Globals.instances or
 * removed from it, depending on Globals.exit.
 */
namespace BelmeVex
{

    #region Usings

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;

    using ReaderUtils;

    using BLSoft;

    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    using MySql.Data.MySqlClient;
    #endregion

    public partial class FormMain : RadForm
    {
        /// <summary>
        /// Replaced by ToggleDBStatus: built with the database settings when the connection check
        /// passes, and with the parameterless constructor when it fails; HeartBeat calls go to
        /// whichever object is current.
        /// </summary>
        private AgentStatus agentStatus = new AgentStatus();

        /// <summary>
        /// Static, so every FormMain shares this one lock for the enabled flag.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// Result of the last connection check; ToggleEnabledStatus and the completion handler
        /// start the timer and enable Read Now only while this is true.
        /// </summary>
        private bool dbOK;

        /// <summary>
        /// Recreated by DBInit from the instance settings on load and on each connection test; the
        /// feed worker uses whichever helper is current.
        /// </summary>
        private MySqlDbHelper dbHelper;
        private int defaultTab;

        /// <summary>
        /// Hand-off between the feed worker and the UI thread: ReadPromos sets the success text,
        /// the worker overwrites it on errors, and bgWorkerDatafeed_RunWorkerCompleted shows and
        /// reports whatever it holds.
        /// </summary>
        private string m_errMsg = string.Empty;
        /// <summary>
        /// Seconds left until the next automatic read; set through clockSeconds so the clock text
        /// box follows it.
        /// </summary>
        private int m_clockSeconds = 300;

        /// <summary>
        /// Settings for this window's reader; the parameterless and name constructors start from a
        /// new RSSinstance, the other takes the caller's object.
        /// </summary>
        private RSSinstance MyInstance = new RSSinstance();
        /// <summary>
        /// Start of the current interval; GetTimeToNextUpdateInSeconds adds the interval to its
        /// time of day.
        /// </summary>
        private DateTime lastCheckTime = DateTime.MinValue;
        private List<string> SYVIVOChannelList = new List<string>();
        private bool _enabled = true;
        private string originalInstanceName = string.Empty;
        /// <summary>
        /// Creates the common application data folder if it is absent and keeps the full path of
        /// its parent.
        /// </summary>
        private string dataDir = Directory.CreateDirectory(Application.CommonAppDataPath).Parent.FullName;

        private IContainer components;
        private RadPageView tabControl;
        private RadPageViewPage tabPageRun;
        private RadPageViewPage tabPageSetup;
        private Label label10;
        private ImageList imageListStatus;
        private PictureBox pictureBoxDBStatus;
        private System.Windows.Forms.Timer timerDatafeed;
        private TextBox textBoxStatus;
        private TextBox textBoxClock;
        private BackgroundWorker bgWorkerDatafeed;
        private BackgroundWorker bgWorkerLoading;
        private Panel panelLoading;
        private PictureBox pictureBoxLoading;
        private RadGroupBox radGroupBox2;
        private RadGroupBox radGroupBox1;
        private RadButton buttonReadNow;
        private RadGroupBox radGroupBox3;
        private RadButton buttonTestDBConnect;
        private Label label7;
        private RadTextBox textBoxMysqlDatabase;
        private Label label6;
        private Label label8;
        private Label label4;
        public RadTextBox textBoxMysqlPassword;
        private RadTextBox textBoxMysqlServer;
        public RadTextBox textBoxMysqlUserid;
        private RadGroupBox radGroupBox4;
        private Label label1;
        private RadGroupBox radGroupBox5;
        private RadDateTimePicker timeUpdateInterval;
        private RadLabel radLabel4;
        private RadLabel radLabel2;
        private RadTextBox txtInstanceName;
        private RadButton radButtonPlayPause;
        private ImageList imageListControls;
        private RadButton radButtonGetDBInfo;

        public FormMain()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Keeps the caller's RSSinstance object itself, so settings changed in this window are
        /// changed on that object.
        /// </summary>
        public FormMain(RSSinstance rssInstance)
        {
            this.MyInstance = rssInstance;
            this.InitializeComponent();
            this.Text = this.MyInstance.InstanceName;
            this.txtInstanceName.Text = this.MyInstance.InstanceName;
        }

        /// <summary>
        /// Starts from a new RSSinstance that only has its name set; every other setting is
        /// whatever the RSSinstance constructor gives.
        /// </summary>
        public FormMain(string instanceName)
        {
            this.InitializeComponent();
            this.Text = instanceName;

            this.MyInstance.InstanceName = instanceName;
            this.txtInstanceName.Text = instanceName;
        }

        public int DefaultTab
        {
            set
            {
                this.defaultTab = value;
            }
        }

        /// <summary>
        /// Read and written under the shared lock; only FormMain_Load sets it, from
        /// MyInstance.Enabled, and FormMain_FormClosed writes it back.
        /// </summary>
        private bool enabled
        {
            get
            {
                lock (locker)
                {
                    return this._enabled;
                }
            }
            set
            {
                lock (locker)
                {
                    this._enabled = value;
                }
            }
        }

        /// <summary>
        /// Setting this also writes the clock text box, so it has to be set on the UI thread.
        /// </summary>
        private int clockSeconds
        {
            get
            {
                return m_clockSeconds;
            }
            set
            {
                m_clockSeconds = value;
                // Splits the count with integer division: 3725 gives min 62 and sec 5, then hr 1
                // and min 2, shown as 1:02:05.
                int sec = m_clockSeconds;
                int min = m_clockSeconds / 60;
                sec = sec - (min * 60);
                int hr = min / 60;
                min = min - (hr * 60);
                this.textBoxClock.Text = string.Format("{0}:{1:00}:{2:00}", hr, min, sec);
            }
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Keeps the title as the constructor set it, before any later rename through the name
            // box.
            originalInstanceName = this.Text;

            this.panelLoading.Size = new Size(552, 523);

            // Only the picker's time of day is used, so the interval is placed on today's date;
            // TimeSpan.Hours runs from 0 to 23, so whole days in an interval are dropped.
            this.timeUpdateInterval.Value = new DateTime(
                DateTime.Now.Year,
                DateTime.Now.Month,
                DateTime.Now.Day,
                this.MyInstance.UpdateInterval.Hours,
                this.MyInstance.UpdateInterval.Minutes,
                this.MyInstance.UpdateInterval.Seconds);

            // The countdown for the first automatic read starts from the moment the form loads.
            this.lastCheckTime = DateTime.Now;
            this.clockSeconds = this.GetTimeToNextUpdateInSeconds();

            // MyInstance.Enabled, not this field, is what ToggleEnabledStatus and the timer logic
            // read and change.
            this.enabled = this.MyInstance.Enabled;

            this.txtInstanceName.Text = this.MyInstance.InstanceName;
            this.textBoxMysqlServer.Text = this.MyInstance.MySQLServer;
            this.textBoxMysqlDatabase.Text = this.MyInstance.DatabaseName;
            this.textBoxMysqlUserid.Text = this.MyInstance.MySQLUserid;
            this.textBoxMysqlPassword.Text = this.MyInstance.MySQLPassword;
            this.browseSYVIVOFolder.Value = this.MyInstance.SYVIVOFolder;

            // The connection check runs off the UI thread; bgWorkerLoading_RunWorkerCompleted then
            // sets the status, starts the timer if allowed and hides the loading panel.
            this.bgWorkerLoading.RunWorkerAsync();
        }

        /// <summary>
        /// Stores the picker's time of day as the update interval and restarts the countdown from
        /// now.
        /// </summary>
        private void timeUpdateInterval_ValueChanged(object sender, EventArgs e)
        {
            DateTime? value = this.timeUpdateInterval.Value;

            if (value != null)
            {
                // Intervals under five minutes are raised to 0:05:00; seconds are dropped too, so
                // 0:03:40 becomes 0:05:00 while 0:05:40 is kept.
                if (value.Value.Hour == 0 && value.Value.Minute < 5)
                {
                    this.timeUpdateInterval.Value = new DateTime(
                        DateTime.Now.Year,
                        DateTime.Now.Month,
                        DateTime.Now.Day,
                        value.Value.Hour,
                        5,
                        0);
                    // Re-read so the stored interval comes from the raised value.
                    value = this.timeUpdateInterval.Value;
                }

                this.MyInstance.UpdateInterval = new TimeSpan(value.Value.Hour, value.Value.Minute, value.Value.Second);
            }

            // Runs even when the picker is empty; GetTimeToNextUpdateInSeconds then returns 0 and
            // the next tick starts a read.
            this.lastCheckTime = DateTime.Now;
            this.clockSeconds = this.GetTimeToNextUpdateInSeconds();
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Sent before the instance is stored or removed, through whichever AgentStatus
            // ToggleDBStatus set last.
            this.HeartBeat(false, "Application Closed");

            // Globals.exit is false when a single instance form is closed, which
            // FormMain_FormClosing treats as deleting it. In that case the instance is taken out of
            // the global list instead of being added back.
            if (Globals.exit)
            {
                if (this.dbHelper != null)
                {
                    this.dbHelper.Cleanup();
                }

                // The flag copied back is the one FormMain_Load read; ToggleEnabledStatus changes
                // MyInstance.Enabled but not this field.
                this.MyInstance.Enabled = this.enabled;
                // Stores a new RSSinstance built from this window's settings in the global list.
                Globals.instances.Add(new RSSinstance(this.MyInstance));
            }
            else
            {
                // List.Remove matches by Equals, so which entry is removed depends on how
                // RSSinstance compares.
                Globals.instances.Remove(this.MyInstance);
            }
        }

        public RSSinstance GetInstance()
        {
            return this.MyInstance;
        }

        /// <summary>
        /// Builds a new helper from the current instance settings and, as a first check, opens and
        /// closes a connection; a failed attempt is logged by DBConnect.
        /// </summary>
        private void DBInit()
        {
            this.dbHelper = new MySqlDbHelper(this.MyInstance.MySQLServer, this.MyInstance.MySQLPort, this.MyInstance.DatabaseName, this.MyInstance.MySQLUserid, this.MyInstance.MySQLPassword, this.MyInstance.InstanceName);

            if (this.dbHelper != null)
            {
                if (this.DBConnect())
                {
                    this.DBDisconnect();
                }
            }
        }

        /// <summary>
        /// Returns false when there is no helper or when Connect throws; the exception is logged
        /// with the instance name and not rethrown.
        /// </summary>
        private bool DBConnect()
        {
            bool returnValue = false;

            try
            {
                if (this.dbHelper != null)
                {
                    returnValue = this.dbHelper.Connect();
                }
            }
            catch (Exception e)
            {
                ErrorLog.Log(string.Format("{0}: {1}", this.MyInstance.InstanceName, e.Message));
                return false;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true when there is no helper; false only when Disconnect throws, after logging
        /// it.
        /// </summary>
        public bool DBDisconnect()
        {
            try
            {
                if (this.dbHelper != null)
                {
                    this.dbHelper.Disconnect();
                }
            }
            catch (Exception e)
            {
                ErrorLog.Log(string.Format("{0}: {1}", this.MyInstance.InstanceName, e.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies an enable or disable to the instance: sets the play/pause button image index,
        /// sends a heartbeat only while the database is up, and starts or stops the countdown
        /// timer.
        /// </summary>
        private void ToggleEnabledStatus(bool ok)
        {
            this.MyInstance.Enabled = ok;

            if (ok)
            {
                this.radButtonPlayPause.ImageIndex = 3;
                // Enabling without a working database changes only the flag and the image; the
                // timer stays stopped until ToggleDBStatus(true) starts it.
                if (this.dbOK)
                {
                    this.agentStatus.HeartBeat(true, "Reader Manually Enabled", (int)this.MyInstance.UpdateInterval.TotalMinutes);
                    this.timerDatafeed.Start();
                    this.buttonReadNow.Enabled = true;
                }
                else
                {
                    this.buttonReadNow.Enabled = false;
                }
            }
            else
            {
                this.buttonReadNow.Enabled = false;
                this.radButtonPlayPause.ImageIndex = 0;
                if (this.dbOK)
                {
                    this.agentStatus.HeartBeat(true, "Reader Manually Disabled", (int)this.MyInstance.UpdateInterval.TotalMinutes);
                }

                // Disabling stops the timer whatever the database state.
                this.timerDatafeed.Stop();
            }

            // Final rule for Read Now, overriding the branch settings above: it is usable only
            // while the database is up and the instance is enabled.
            this.buttonReadNow.Enabled = this.dbOK && this.MyInstance.Enabled;
        }

        /// <summary>
        /// Records the connection result and rebuilds the heartbeat channel: success creates an
        /// AgentStatus on the same database, failure falls back to the parameterless one and stops
        /// the timer.
        /// </summary>
        private void ToggleDBStatus(bool ok)
        {
            this.dbOK = ok;

            if (ok)
            {
                int port;
                // A missing or non-numeric port falls back to 3306, the usual MySQL port.
                if (!int.TryParse(this.MyInstance.MySQLPort, out port))
                {
                    port = 3306;
                }

                this.agentStatus = new AgentStatus(
                    this.MyInstance.MySQLServer,
                    port,
                    this.MyInstance.DatabaseName,
                    this.MyInstance.MySQLUserid,
                    this.MyInstance.MySQLPassword);

                // Image 0 of the status list marks a good connection and image 1 a failed one.
                this.pictureBoxDBStatus.Image = this.imageListStatus.Images[0];

                // For an enabled instance the countdown restarts from the full interval, so
                // 0:15:00 gives 900 seconds, rather than being measured from lastCheckTime.
                if (this.MyInstance.Enabled)
                {
                    this.agentStatus.HeartBeat(true, "Datafeed Active", (int)this.MyInstance.UpdateInterval.TotalMinutes);
                    this.clockSeconds = (int)this.MyInstance.UpdateInterval.TotalSeconds;
                    this.timerDatafeed.Start();
                }
                else
                {
                    this.agentStatus.HeartBeat(true, "Datafeed Inactive", (int)this.MyInstance.UpdateInterval.TotalMinutes);
                }
            }
            else
            {
                this.agentStatus = new AgentStatus();
                this.pictureBoxDBStatus.Image = this.imageListStatus.Images[1];
                this.timerDatafeed.Stop();
            }

            this.buttonReadNow.Enabled = this.dbOK && this.MyInstance.Enabled;
        }

        /// <summary>
        /// Applies the typed connection settings, tests them and saves all instances to
        /// Globals.instancesFile.
        /// </summary>
        private void buttonTestDBConnect_Click(object sender, EventArgs e)
        {
            // Does nothing while a feed read runs, since DBInit would replace the helper that
            // worker is using.
            if (this.bgWorkerDatafeed.IsBusy)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            // The port is not taken from the form; MySQLPort keeps its stored value.
            this.MyInstance.MySQLServer = this.textBoxMysqlServer.Text;
            this.MyInstance.DatabaseName = this.textBoxMysqlDatabase.Text;
            this.MyInstance.MySQLUserid = this.textBoxMysqlUserid.Text;
            this.MyInstance.MySQLPassword = this.textBoxMysqlPassword.Text;

            // DBInit opens and closes once; the DBConnect below opens again so the result can be
            // reported to the user.
            this.DBInit();

            if (!this.DBConnect())
            {
                this.ToggleDBStatus(false);
                RadMessageBox.Show(this, "Could not connect to database.", Application.ProductName);
            }
            else
            {
                this.ToggleDBStatus(true);
                RadMessageBox.Show(this, "Successful connection to database.", Application.ProductName);
                this.DBDisconnect();
            }

            // Replaces the first list entry whose name matches this instance's current name; with
            // no match the list is saved unchanged.
            for (int i = 0; i < Globals.instances.Count; i++)
            {
                if (Globals.instances[i].InstanceName == this.MyInstance.InstanceName)
                {
                    Globals.instances[i] = this.GetInstance();
                    break;
                }
            }

            // Saves even when the test failed, so the typed settings are kept either way.
            XmlHelper.Serialize(Globals.instances, Globals.instancesFile, true);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts one read: stops the timer, shows and logs the reading message, runs the feed
        /// worker if idle, and restarts the countdown from now.
        /// </summary>
        private void ReadPromos()
        {
            // The timer stays stopped until bgWorkerDatafeed_RunWorkerCompleted restarts it, so
            // ticks cannot start a second read while this one runs.
            this.timerDatafeed.Stop();
            string readingMsg = "Reading SYVIVO Promos ...";
            this.textBoxStatus.Text = DateTime.Now.ToLongTimeString() + string.Format("  {0}", readingMsg);
            ErrorLog.Log(string.Format("{0}: {1}", this.MyInstance.InstanceName, readingMsg));

            if (!this.bgWorkerDatafeed.IsBusy)
            {
                // The success text is set before the worker runs, and only then, so a running
                // worker's message is left alone. ProcessSYVIVOPromos overwrites it only on an
                // error or when verbose logging is on. bgWorkerDatafeed_RunWorkerCompleted checks for
                // this exact string, so change both together.
                this.m_errMsg = "SYVIVO Promos Read Successfully.";
                this.bgWorkerDatafeed.RunWorkerAsync();
            }
            else
            {
                // With a read already running, the completion handler is called directly with null
                // arguments, which shows the current message and may restart the timer; the
                // handler does not use its arguments.
                this.bgWorkerDatafeed_RunWorkerCompleted(null, null);
            }

            // The countdown restarts when the read is requested; the completion handler recomputes
            // it from the same lastCheckTime.
            this.lastCheckTime = DateTime.Now;
            this.clockSeconds = this.GetTimeToNextUpdateInSeconds();
        }

        private void timerDatafeed_Tick(object sender, EventArgs e)
        {
            // The count is not decremented below zero, so a read starts at the tick that reaches
            // zero, or at the next tick when a long read left the count at zero or below.
            if (this.clockSeconds > 0)
            {
                this.clockSeconds = this.clockSeconds - 1;
            }

            if (this.clockSeconds <= 0)
            {
                // ReadPromos stops the timer first, so a count held at zero does not start a
                // read on every tick.
                this.ReadPromos();
            }
        }

        /// <summary>
        /// Runs on the UI thread after the feed worker ends, and also directly from ReadPromos with
        /// null arguments.
        /// </summary>
        private void bgWorkerDatafeed_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.textBoxStatus.Text = DateTime.Now.ToLongTimeString() + string.Format("  {0}", this.m_errMsg);
            // Errors and verbose summaries were logged where they were set; only the plain success
            // text, which was not, is logged here.
            if (this.m_errMsg == "SYVIVO Promos Read Successfully.")
            {
                ErrorLog.Log(string.Format("{0}: {1}", this.MyInstance.InstanceName, this.m_errMsg));
            }

            // The heartbeat status is true for every outcome; the outcome travels in the detail
            // text.
            this.HeartBeat(true, this.m_errMsg);

            this.clockSeconds = this.GetTimeToNextUpdateInSeconds();

            // When the database is down or the instance disabled, the timer stopped by ReadPromos
            // stays stopped and Read Now keeps its state.
            if (this.dbOK && this.MyInstance.Enabled)
            {
                this.timerDatafeed.Start();
                this.buttonReadNow.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on the feed worker thread. It picks the spot file folder, loads today's file, reads
        /// the channel map, clears every promo's spot topic, then, for each event start on a mapped
        /// station, links the promo named by the event to a spot topic, a descriptor and a channel.
        /// Results and errors are reported only through m_errMsg and the error log.
        /// </summary>
        private void ProcessSYVIVOPromos()
        {
            try
            {
                List<string> promosFound = new List<string>();
                List<string> promosNotFound = new List<string>();
                List<SYVIVOChannelMapItem> SYVIVOChannelMaps = new List<SYVIVOChannelMapItem>();

                bool noMappedChannelsFound = false;
                string noMappedChannelsFoundMsg = string.Empty;
                // A null connection skips all the work and leaves m_errMsg as ReadPromos set it,
                // so the success text is shown.
                using (MySqlConnection mySqlConnection = this.dbHelper.GetConnection(true))
                {
                    if (mySqlConnection != null)
                    {
                        using (MySqlCommand dbCommand = new MySqlCommand())
                        {
                            dbCommand.CommandType = CommandType.Text;
                            dbCommand.Connection = mySqlConnection;
                            string SYVIVOSpotFileLocationToUse = string.Empty;
                            // A location stored in the shared preferences table takes priority.
                            // The instance's own SYVIVO folder is used only when that row is missing
                            // or empty.
                            dbCommand.CommandText = "SELECT KeyValue FROM smc_preferences WHERE GroupName='Super Ticker' AND KeyName='SYVIVOSpotFileLocation'";
                            // Only the first row of the preference query is read.
                            using (MySqlDataReader rdr = dbCommand.ExecuteReader())
                            {
                                if (rdr.HasRows && rdr.Read())
                                {
                                    SYVIVOSpotFileLocationToUse = rdr.GetString(0);
                                }
                            }

                            if (string.IsNullOrEmpty(SYVIVOSpotFileLocationToUse))
                            {
                                SYVIVOSpotFileLocationToUse = this.MyInstance.SYVIVOFolder;
                            }

                            // The file name comes from the local date at the time of the read, in
                            // the form GetSYVIVOFile builds.
                            string xmlFilePath = this.GetSYVIVOFile(SYVIVOSpotFileLocationToUse);
                            // A missing file ends the run before the channel map is read or any
                            // promo is changed.
                            if (!File.Exists(xmlFilePath))
                            {
                                this.m_errMsg = string.Format("{0}: Error: {1}", this.MyInstance.InstanceName, string.Format("Could not find SYVIVO file '{0}'", xmlFilePath));
                                ErrorLog.Log(ErrorLogType.Error, this.m_errMsg);
                                return;
                            }

                            if (Globals.VerboseLogging)
                            {
                                ErrorLog.Log(ErrorLogType.Log, string.Format("{0}: Going to read an SYVIVO file located at: {1}", this.MyInstance.InstanceName, xmlFilePath));
                            }

                            // A file that is not well-formed XML throws here and the outer catch
                            // reports the parser's message.
                            XDocument promoFile = System.Xml.Linq.XDocument.Load(xmlFilePath);
                            if (promoFile == null)
                            {
                                this.m_errMsg = string.Format("{0}: Error: {1}", this.MyInstance.InstanceName, string.Format("Unable to load SYVIVO file '{0}'" + xmlFilePath, new object[0]));
                                ErrorLog.Log(ErrorLogType.Error, this.m_errMsg);
                                return;
                            }

                            // Elements on the document yields the root only when it is named
                            // dlprog; the chain then collects dldate children of it and dlevent
                            // children of those. A file with any other shape gives no events, so
                            // the run reaches the summary with zero counts after the clearing
                            // step.
                            IEnumerable<XElement> dlprog = promoFile.Elements("dlprog");
                            if (dlprog == null)
                            {
                                this.m_errMsg = string.Format("{0}: Error: {1}", this.MyInstance.InstanceName, string.Format("No <dlprog> elements found in to the SYVIVO file '{0}'" + xmlFilePath, new object[0]));
                                ErrorLog.Log(ErrorLogType.Error, this.m_errMsg);
                                return;
                            }

                            IEnumerable<XElement> dldate = dlprog.Elements("dldate");
                            if (dldate == null)
                            {
                                this.m_errMsg = string.Format("{0}: Error: {1}", this.MyInstance.InstanceName, string.Format("No <dldate> elements found in to the SYVIVO file '{0}'" + xmlFilePath, new object[0]));
                                ErrorLog.Log(ErrorLogType.Error, this.m_errMsg);
                                return;
                            }

                            IEnumerable<XElement> dlevent = dldate.Elements("dlevent");
                            if (dlevent == null)
                            {
                                this.m_errMsg = string.Format("{0}: Error: {1}", this.MyInstance.InstanceName, string.Format("No <dlevent> elements found in to the SYVIVO file '{0}'" + xmlFilePath, new object[0]));
                                ErrorLog.Log(ErrorLogType.Error, this.m_errMsg);
                                return;
                            }

                            // The map pairs a station name used in the file with a Super Ticker
                            // channel ID; every row is loaded into SYVIVOChannelMaps.
                            dbCommand.CommandText = "SELECT SYVIVOChannelName name, ChannelID chanid FROM promo_syvivo_channel_map";
                            using (MySqlDataReader rdr = dbCommand.ExecuteReader())
                            {
                                if (rdr.HasRows)
                                {
                                    while (rdr.Read())
                                    {
                                        SYVIVOChannelMapItem SYVIVOChannelMap = new SYVIVOChannelMapItem();
                                        SYVIVOChannelMap.SYVIVOChannel = rdr["name"].ToString();
                                        // A null or negative chanid makes Convert.ToUInt32 throw,
                                        // which ends the run in the outer catch.
                                        SYVIVOChannelMap.ChannelID = Convert.ToUInt32(rdr["chanid"]);
                                        if (SYVIVOChannelMap != null)
                                        {
                                            if (Globals.VerboseLogging)
                                            {
                                                ErrorLog.Log(ErrorLogType.Log, string.Format("{0}: Found SYVIVOChannelMapItem (SYVIVOChannel = '{1}', ChannelID = '{2}')", this.MyInstance.InstanceName, SYVIVOChannelMap.SYVIVOChannel, SYVIVOChannelMap.ChannelID));
                                            }

                                            SYVIVOChannelMaps.Add(SYVIVOChannelMap);
                                        }
                                    }
                                }
                                else
                                {
                                    // With no rows the run still goes on, so the clearing step
                                    // below still empties every promo's spot topic.
                                    noMappedChannelsFound = true;
                                    noMappedChannelsFoundMsg = "No mapped SYVIVO channels found in Super Ticker.";
                                }
                            }

                            using (MySqlTransaction tr = mySqlConnection.BeginTransaction())
                            {
                                try
                                {
                                    if (Globals.VerboseLogging)
                                    {
                                        ErrorLog.Log(ErrorLogType.Log, string.Format("{0}: UPDATE promo SET SpotTopicID=NULL", this.MyInstance.InstanceName));
                                    }

                                    // Clears the spot topic of every promo row, committed on its
                                    // own before the file is applied, so promos absent from
                                    // today's file end up without a topic and a later failure does
                                    // not restore them. If the update fails it is rolled back and
                                    // logged, and the run continues.
                                    dbCommand.CommandText = "UPDATE promo SET SpotTopicID=NULL";
                                    dbCommand.Parameters.Clear();
                                    dbCommand.ExecuteNonQuery();
                                    tr.Commit();
                                }
                                catch (Exception ex)
                                {
                                    tr.Rollback();
                                    ErrorLog.Log(ErrorLogType.Error, string.Format("{0}: Error Cleaning All Spot IDs Off Current Promos : {1}", this.MyInstance.InstanceName, ex.Message));
                                }
                            }

                            foreach (XElement dlev in dlevent)
                            {
                                IEnumerable<XElement> dlstarts = dlev.Elements("dlstart");

                                // Only start entries whose stationid matches a mapped SYVIVO channel
                                // are kept. With no mapped channels this list is always empty, so
                                // nothing in the file is applied. An entry without a stationid
                                // attribute throws, and the outer catch ends the whole run.
                                List<XElement> stationDlStarts = dlstarts.Where(dmp => SYVIVOChannelMaps.Any(cl => dmp.Attribute("stationid").Value == cl.SYVIVOChannel)).ToList();
                                foreach (XElement dls in stationDlStarts)
                                {
                                    // The filter above guarantees at least one match, so First
                                    // cannot fail; with duplicate station names in the map, the
                                    // first row read is used.
                                    SYVIVOChannelMapItem curChannel = SYVIVOChannelMaps.Where(c => c.SYVIVOChannel == dls.Attribute("stationid").Value).First();

                                    // The spot, number and name come from the event, not from the
                                    // start entry, so every matched start of one event applies the
                                    // same promo data and differs only in channel.
                                    XElement elSpot = dlev.Element("spottype");
                                    XElement elDlhNumber = dlev.Element("dlhnumber");
                                    XElement elDlspName = dlev.Element("dlspname");

                                    // Events with an empty dlhnumber or spottype are skipped and
                                    // counted nowhere; if either element is absent, reading Value
                                    // throws and the outer catch ends the run.
                                    if (!string.IsNullOrEmpty(elDlhNumber.Value) && !string.IsNullOrEmpty(elSpot.Value))
                                    {
                                        // The promo is found by an Identifier equal to dlhnumber;
                                        // when several rows match only the first read is used, and
                                        // a NULL ID counts as not found.
                                        dbCommand.CommandText = "SELECT ID FROM promo WHERE Identifier=@identifier";
                                        dbCommand.Parameters.Clear();
                                        dbCommand.Parameters.AddWithValue("@identifier", elDlhNumber.Value);
                                        int? thePromoID = null;
                                        using (MySqlDataReader rdr = dbCommand.ExecuteReader())
                                        {
                                            if (rdr.HasRows)
                                            {
                                                if (rdr.Read())
                                                {
                                                    thePromoID = rdr.IsDBNull(0) ? null : (int?)rdr.GetInt32(0);
                                                }
                                            }
                                        }

                                        if (thePromoID != null)
                                        {
                                            if (Globals.VerboseLogging)
                                            {
                                                ErrorLog.Log(ErrorLogType.Log, string.Format("{0}: SYVIVO found a promo ID. Value = {1}", this.MyInstance.InstanceName, thePromoID));
                                            }

                                            // A spot type is shared across promos: its promo_topic
                                            // row is looked up by SpotID and created only when
                                            // absent.
                                            dbCommand.CommandText = "SELECT ID FROM promo_topic WHERE SpotID=@spotID";
                                            dbCommand.Parameters.Clear();
                                            dbCommand.Parameters.AddWithValue("@spotID", elSpot.Value);
                                            int? spotTopicID = null;
                                            using (MySqlDataReader rdr = dbCommand.ExecuteReader())
                                            {
                                                if (rdr.HasRows)
                                                {
                                                    if (rdr.Read())
                                                    {
                                                        spotTopicID = rdr.IsDBNull(0) ? null : (int?)rdr.GetInt32(0);
                                                    }
                                                }
                                            }

                                            if (spotTopicID == null)
                                            {
                                                // Add it
                                                using (MySqlTransaction tr = mySqlConnection.BeginTransaction())
                                                {
                                                    try
                                                    {
                                                        if (Globals.VerboseLogging)
                                                        {
                                                            ErrorLog.Log(ErrorLogType.Log, string.Format("{0}: INSERT INTO promo_topic SpotID='{1}' SpotName='{2}'", this.MyInstance.InstanceName, elSpot.Value, string.Format("Spot #{0}", elSpot.Value)));
                                                        }

                                                        // A new topic is named 'Spot #' plus the spot type,
                                                        // so spot 42 becomes 'Spot #42'; its new ID comes
                                                        // from LastInsertedId.
                                                        dbCommand.CommandText = "INSERT INTO promo_topic (SpotID, SpotName) VALUES (@spotID, @spotName)";
                                                        dbCommand.Parameters.Clear();
                                                        dbCommand.Parameters.AddWithValue("@spotID", elSpot.Value);
                                                        dbCommand.Parameters.AddWithValue("@spotName", string.Format("Spot #{0}", elSpot.Value));
                                                        dbCommand.ExecuteNonQuery();
                                                        spotTopicID = (int)dbCommand.LastInsertedId;
                                                        tr.Commit();

                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        tr.Rollback();
                                                        // A failed insert leaves no topic, which skips the
                                                        // promo update below but not the channel link.
                                                        spotTopicID = null;
                                                        ErrorLog.Log(ErrorLogType.Error, string.Format("{0}: Error inserting promo_topic : {1}", this.MyInstance.InstanceName, ex.Message));
                                                    }
                                                }
                                            }

                                            if (spotTopicID != null)
                                            {
                                                using (MySqlTransaction tr = mySqlConnection.BeginTransaction())
                                                {
                                                    try
                                                    {
                                                        if (Globals.VerboseLogging)
                                                        {
                                                            ErrorLog.Log(ErrorLogType.Log, string.Format("{0}: SYVIVO promo updated ( ID='{1}' spotTopicID='{2}' descriptor='{3}' )", this.MyInstance.InstanceName, thePromoID, spotTopicID, elDlspName.Value));
                                                        }

                                                        // Writes the descriptor from dlspname and the topic
                                                        // ID. A missing dlspname element fails inside this
                                                        // try, which rolls back and logs, and processing
                                                        // moves on. A promo listed in several events ends
                                                        // with the values of the last one processed.
                                                        dbCommand.CommandText = "UPDATE promo SET descriptor=@descriptor, spotTopicID=@spotTopicID WHERE ID=@id";
                                                        dbCommand.Parameters.Clear();
                                                        dbCommand.Parameters.AddWithValue("@descriptor", elDlspName.Value);
                                                        dbCommand.Parameters.AddWithValue("@spotTopicID", spotTopicID);
                                                        dbCommand.Parameters.AddWithValue("@id", thePromoID);
                                                        dbCommand.ExecuteNonQuery();
                                                        tr.Commit();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        tr.Rollback();
                                                        ErrorLog.Log(ErrorLogType.Error, string.Format("{0}: Error updating promo : {1}", this.MyInstance.InstanceName, ex.Message));
                                                    }
                                                }
                                            }

                                            // Links the promo to the channel mapped from this
                                            // start's stationid, inserting the promo_channel row
                                            // only when that pair is absent, so repeated runs add
                                            // no duplicate links.
                                            dbCommand.CommandText = "SELECT ID FROM promo_channel WHERE promoID=@promoID AND channelID=@channelID";
                                            dbCommand.Parameters.Clear();
                                            dbCommand.Parameters.AddWithValue("@promoID", thePromoID);
                                            dbCommand.Parameters.AddWithValue("@channelID", curChannel.ChannelID);
                                            int? thePromoChannelID = null;
                                            using (MySqlDataReader rdr = dbCommand.ExecuteReader())
                                            {
                                                if (rdr.HasRows)
                                                {
                                                    if (rdr.Read())
                                                    {
                                                        thePromoChannelID = rdr.IsDBNull(0) ? null : (int?)rdr.GetInt32(0);
                                                    }
                                                }
                                            }

                                            if (thePromoChannelID == null)
                                            {
                                                // Add it
                                                using (MySqlTransaction tr = mySqlConnection.BeginTransaction())
                                                {
                                                    try
                                                    {
                                                        if (Globals.VerboseLogging)
                                                        {
                                                            ErrorLog.Log(ErrorLogType.Log, string.Format("{0}: INSERT INTO promo_channel promoID='{1}' channelID='{2}'", this.MyInstance.InstanceName, thePromoID, curChannel.ChannelID));
                                                        }

                                                        dbCommand.CommandText = "INSERT INTO promo_channel (promoID, channelID) VALUES ( @promoID, @channelID )";
                                                        dbCommand.Parameters.Clear();
                                                        dbCommand.Parameters.AddWithValue("@promoID", thePromoID);
                                                        dbCommand.Parameters.AddWithValue("@channelID", curChannel.ChannelID);
                                                        dbCommand.ExecuteNonQuery();
                                                        thePromoChannelID = (int)dbCommand.LastInsertedId;
                                                        tr.Commit();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        tr.Rollback();
                                                        thePromoChannelID = null;
                                                        ErrorLog.Log(ErrorLogType.Error, string.Format("{0}: Error inserting promo_channel : {1}", this.MyInstance.InstanceName, ex.Message));
                                                    }
                                                }
                                            }

                                            // Counted once per matched start, so an event matched
                                            // on two stations counts twice.
                                            promosFound.Add(elDlhNumber.Value);
                                        }
                                        else
                                        {
                                            // Number of an event whose dlhnumber matched no promo;
                                            // only the count reaches the summary.
                                            promosNotFound.Add(elDlhNumber.Value);
                                        }
                                    }
                                }
                            }

                            if (promosNotFound.Count > 0)
                            {
                                string promosNotFoundStr = string.Empty;
                                foreach (string pr in promosNotFound)
                                {
                                    promosNotFoundStr = promosNotFoundStr + pr + ", ";
                                }

                                promosNotFoundStr = promosNotFoundStr.Substring(0, promosNotFoundStr.Length - 2);
                            }

                            // Both summaries end in a line break; the failure part is appended
                            // only when some numbers were not found.
                            string foundMsg = string.Format("{0} promos in Super Ticker were enhanced with SYVIVO spot and description information.\r\n", promosFound.Count);
                            string failureMsg = string.Format("{0} promos were in the file but did not have matching ON-AIR #s in Super Ticker. Check the logs for more details.\r\n", promosNotFound.Count);
                            // With channels mapped and verbose logging off, m_errMsg keeps the
                            // plain success text from ReadPromos, which the completion handler
                            // shows and logs. With verbose logging on, the detailed text carries
                            // the instance name and counts, so it no longer equals that string and
                            // the completion handler does not log it a second time.
                            if (!noMappedChannelsFound)
                            {
                                string log = promosNotFound.Count > 0 ? foundMsg+failureMsg : foundMsg;
                                if (Globals.VerboseLogging)
                                {
                                    this.m_errMsg = string.Format("{0}: SYVIVO Promos Read Successfully.\r\n {1}", this.MyInstance.InstanceName, log);
                                    ErrorLog.Log(ErrorLogType.Log, this.m_errMsg);
                                }
                            }
                            else
                            {
                                // Reported through m_errMsg when the map is empty, although the
                                // run otherwise completed.
                                this.m_errMsg = string.Format("{0}: {1}", this.MyInstance.InstanceName, noMappedChannelsFoundMsg);
                                ErrorLog.Log(ErrorLogType.Log, this.m_errMsg);
                            }
                        } // end dbCommand
                    }
                } // end MySqlConnection
            }
            catch (Exception e)
            {
                // Any exception not caught by an inner transaction block ends the run here;
                // changes already committed, including the clearing step, stay in place.
                this.m_errMsg = string.Format("{0}: Error: {1}", this.MyInstance.InstanceName, e.Message);
                ErrorLog.Log(ErrorLogType.Error, this.m_errMsg);
            }
        }

        /// <summary>
        /// Builds the path of today's file as yyMMdd.xml, joined to folder with Path.Combine.
        /// </summary>
        internal string GetSYVIVOFile(string folder)
        {
            DateTime rightNow = DateTime.Now;
            // Substring(2, 2) takes the last two digits of the four-digit year; month and day are
            // zero-padded by the 00 format.
            string theFileWeNeed = string.Format("{0}{1:00}{2:00}.xml", rightNow.Year.ToString().Substring(2, 2), rightNow.Month, rightNow.Day);
            return Path.Combine(folder, theFileWeNeed);
        }

        /// <summary>
        /// Runs off the UI thread: connects, processes and disconnects, or records a connection
        /// failure for the completion handler.
        /// </summary>
        private void bgWorkerDatafeed_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.DBConnect())
            {
                this.ProcessSYVIVOPromos();
                this.DBDisconnect();
            }
            else
            {
                // Without a connection nothing in the database is changed, and this message
                // replaces the success text.
                this.m_errMsg = string.Format("{0}: Error: {1}", this.MyInstance.InstanceName, "Could not connect to database.");
            }
        }

        private void buttonReadNow_Click(object sender, EventArgs e)
        {
            this.ReadPromos();
        }

        /// <summary>
        /// DBInit opens and closes a connection as a test, then DBConnect opens again;
        /// bgWorkerLoading_RunWorkerCompleted reads the result through dbHelper.IsOk and closes it.
        /// </summary>
        private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            this.DBInit();
            this.DBConnect();
        }

        private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On success the disconnect comes after the launch heartbeat; on failure no disconnect
            // is made.
            if (this.dbHelper.IsOk)
            {
                this.ToggleDBStatus(true);

                this.HeartBeat(true, "Application Launched");

                this.DBDisconnect();
            }
            else
            {
                this.ToggleDBStatus(false);
            }

            // Runs after ToggleDBStatus so dbOK is already set; it applies the stored enabled
            // flag, which also sends an enable or disable heartbeat when the database is up.
            this.ToggleEnabledStatus(this.MyInstance.Enabled);

            // The loading panel covers the form until the connection check has finished.
            this.panelLoading.Visible = false;
        }

        /// <summary>
        /// Sends nothing only when agentStatus is null; the interval goes as whole minutes,
        /// truncated, so 0:05:30 is sent as 5.
        /// </summary>
        private void HeartBeat(bool status, string statusDetail)
        {
            if (this.agentStatus != null)
            {
                this.agentStatus.HeartBeat(status, statusDetail, (int)this.MyInstance.UpdateInterval.TotalMinutes);
            }
        }

        /// <summary>
        /// Seconds from now until lastCheckTime plus the picker interval. With an interval of
        /// 0:05:00 and lastCheckTime 14:30:10, nextTime is today 00:05:00 plus 14:30:10, which is
        /// 14:35:10; at 14:30:10.4 the difference is 299.6 seconds, giving 299 + 1 = 300. Returns 0
        /// when the picker is empty.
        /// </summary>
        private int GetTimeToNextUpdateInSeconds()
        {
            int returnValue = 0;

            DateTime? value = this.timeUpdateInterval.Value;
            if (value != null)
            {
                DateTime nextTime = new DateTime(
                    DateTime.Now.Year,
                    DateTime.Now.Month,
                    DateTime.Now.Day,
                    value.Value.Hour,
                    value.Value.Minute,
                    value.Value.Second);
                // Adding the time of day of lastCheckTime lets the result roll past midnight:
                // 23:58:00 plus 0:05:00 gives 00:03:00 of the next day.
                nextTime = nextTime.Add(new TimeSpan(this.lastCheckTime.Hour, this.lastCheckTime.Minute, this.lastCheckTime.Second));
                TimeSpan ts = nextTime - DateTime.Now;
                // The extra second keeps the countdown from reaching 0 a tick early because of the
                // truncated fraction. A result that is already past gives zero or a negative
                // count, and timerDatafeed_Tick then reads on its next tick.
                returnValue = (int)ts.TotalSeconds + 1;
            }

            return returnValue;
        }

        /// <summary>
        /// Globals.exit false means the user is closing this one window, which deletes the
        /// instance; answering No cancels the close, so FormMain_FormClosed does not run.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Globals.exit)
            {
                if (MessageBox.Show("Are you sure you want to delete this instance?", "Delete Instance", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        private void tabPageSetup_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The folder is taken only when the sender is the browse editor element; it is kept on the
        /// instance and goes into Globals.instances with it on close or through the connection
        /// test.
        /// </summary>
        private void browseSYVIVOFolder_ValueChanged(object sender, EventArgs e)
        {
            RadBrowseEditorElement rbe = sender as RadBrowseEditorElement;
            if (rbe != null)
            {
                this.MyInstance.SYVIVOFolder = rbe.Value;
            }
        }

        /// <summary>
        /// Renames the window and the instance as the user types; buttonTestDBConnect_Click finds
        /// the stored entry by this name, so a rename changes which entry it matches.
        /// </summary>
        private void txtInstanceName_TextChanged(object sender, EventArgs e)
        {
            this.Text = this.txtInstanceName.Text;
            this.MyInstance.InstanceName = this.txtInstanceName.Text;
        }

        /// <summary>
        /// Flips the instance's enabled flag; ToggleEnabledStatus handles the timer, heartbeat and
        /// buttons.
        /// </summary>
        private void radButtonPlayPause_Click(object sender, EventArgs e)
        {
            this.ToggleEnabledStatus(!this.MyInstance.Enabled);
        }

        /// <summary>
        /// Asks for a URL, reads DBLocation and DBName from the preferences FlowConnect returns,
        /// and fills the server and database boxes only when both are non-empty; the instance keeps
        /// its old values until the connection test applies the boxes.
        /// </summary>
        private void radButtonGetDBInfo_Click(object sender, EventArgs e)
        {
            FormURL getURLForm = new FormURL();

            if (getURLForm.ShowDialog() == DialogResult.OK)
            {
                // FormURL hands the URL back through its Tag.
                string url = (string)getURLForm.Tag;
                FlowConnect fc = new FlowConnect(url);

                if (fc != null)
                {
                    var prefs = fc.GetPreferences();
                    string dbLocation = prefs.GetValue("DBLocation");
                    string dbName = prefs.GetValue("DBName");

                    if (0 < dbLocation.Length && 0 < dbName.Length)
                    {
                        this.textBoxMysqlServer.Text = dbLocation;
                        this.textBoxMysqlDatabase.Text = dbName;
                    }
                    else
                    {
                        RadMessageBox.Show(this, "Couldn't get attributes from that url");
                    }
                }
                else
                {
                    RadMessageBox.Show(this, "Couldn't get attributes from that url");
                }
            }
        }

        /// <summary>
        /// Disposes the designer-made components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
