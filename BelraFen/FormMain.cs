/*
 * Drives one reader instance's window. It edits the instance's feed list, MySQL settings, read
 * interval and score times, and on a schedule reads every enabled XML feed and hands each parsed
 * document to XMLParser.ParseScores with a DatabaseAccessor for the instance. Settings and
 * DefaultTab must be applied before the form loads, because FormMain_Load copies MyInstance into
 * the grid and setup controls. Load then starts bgWorkerLoading to test the database; its
 * completion handler sets dbOK and the enabled state, which decide whether the one-second
 * countdown timer runs. The countdown triggers ReadStatsXmlFeeds, whose worker reports back
 * through m_errMsg and the completion handler, which rearms the timer and sends an agent
 * heartbeat.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;

using MySql.Data.MySqlClient;

using BLSoft;

using ReaderUtils;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace BelraFen
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Static, so every FormMain in the process shares this one lock object.
        /// </summary>
        private static readonly object locker = new object();
        /// <summary>
        /// Starts as the parameterless AgentStatus and is replaced by ToggleDBStatus: with a
        /// database-bound one on success, with a fresh parameterless one on failure.
        /// </summary>
        private ReaderUtils.AgentStatus agentStatus = new ReaderUtils.AgentStatus();
        
        /// <summary>
        /// Written by the feed worker on a background thread and read by its completion handler on
        /// the UI thread. It carries the pass's result text.
        /// </summary>
        private string m_errMsg = string.Empty;
        /// <summary>
        /// Only a start value; FormMain_Load replaces it with the computed time to the next read.
        /// </summary>
        private int m_clockSeconds = 300;
        /// <summary>
        /// Number of seconds until next update. When this value reaches zero restart scanning.
        /// </summary>
        private int clockSeconds
        {
            get 
            {
                return this.m_clockSeconds;
            }
            set
            {
                // The setter writes to textBoxClock, so every assignment must happen on the UI
                // thread.
                this.m_clockSeconds = value;

                // Splits the seconds into h:mm:ss. For 3725: minutes = 62, seconds = 3725 - 3720 =
                // 5, hours = 1, minutes = 62 - 60 = 2, shown as "1:02:05".
                int seconds = this.m_clockSeconds;
                int minutes = this.m_clockSeconds / 60;
                seconds -= minutes * 60;
                int hours = minutes / 60;
                minutes -= hours * 60;

                this.textBoxClock.Text = string.Format("{0}:{1:00}:{2:00}", hours, minutes, seconds);
            }
        }

        /// <summary>
        /// Replaced by Settings. Every handler reads and writes through this reference, so swapping
        /// it after Load leaves the controls showing the old instance.
        /// </summary>
        private ReaderInstance MyInstance = new ReaderInstance();

        /// <summary>
        /// Start of the current countdown. GetTimeToNextUpdateInSeconds adds the interval to this
        /// value's time of day.
        /// </summary>
        private System.DateTime lastCheckTime = System.DateTime.MinValue;

        /// <summary>
        /// Its order must match the drop-down items, because btnAdd_Click indexes it with the
        /// drop-down's SelectedIndex.
        /// </summary>
        private ScoreFeedInfoList defaultFeedList = new ScoreFeedInfoList();

        private bool _enabled = true;
        /// <summary>
        /// Reads and writes go through the static lock, so they are serialized across threads and
        /// across all forms.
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
        /// Holds the window title as it stood before the instance name was copied into
        /// textBoxInstance.
        /// </summary>
        private string originalInstanceName = string.Empty;
        /// <summary>
        /// CreateDirectory makes the common application data folder if it is missing and returns
        /// it; the field keeps the path of that folder's parent.
        /// </summary>
        private string dataDir = 
            System.IO.Directory.CreateDirectory(Application.CommonAppDataPath).Parent.FullName;

        /// <summary>
        /// Set only by ToggleDBStatus. It gates the feed timer, the Read Now button, heartbeats on
        /// enable or disable, and the start of the expiry timer at load.
        /// </summary>
        private bool dbOK = false;
        private MySqlConnection m_dbConn;
        /// <summary>
        /// One command object reused by DBInit and the expiry timer. DBInit rebinds it to each new
        /// connection.
        /// </summary>
        private MySqlCommand m_dbCommand;

        private int defaultTab;
        /// <summary>
        /// Tab index to show on load: 0 for Run, 1 for Feeds, any other value for Setup. It only
        /// takes effect if set before Load.
        /// </summary>
        public int DefaultTab
        {
            set { this.defaultTab = value; }
        }
        
        /// <summary>
        /// Stops re-entry when timeUpdateInterval_ValueChanged assigns the picker's own Value.
        /// </summary>
        private bool ignoreTimeChange = false;

        public FormMain()
        {
            InitializeComponent();
        }

        void FormMain_Load(object sender, EventArgs e)
        {
            // Grid rows are added in feed-list order, so row index equals feed index. The edit,
            // select and remove handlers depend on that.
            foreach (ScoreFeedInfo feed in MyInstance.ScoreFeedList.Feeds)
            {
                this.radGridView1.Rows.Add(new object[]{ 
                    feed.Enabled, feed.FeedName, feed.Description, feed.Url });
            }
            if ( MyInstance.ScoreFeedList.Feeds.Count > 0 )
                this.btnRemove.Enabled = true;

            // Handlers are attached after the initial fill, so adding those rows raises none of
            // them.
            this.radGridView1.CurrentRowChanged += new CurrentRowChangedEventHandler(radGridView1_CurrentRowChanged);
            this.radGridView1.ContextMenuOpening += new ContextMenuOpeningEventHandler(radGridView1_ContextMenuOpening);
            this.radGridView1.CellFormatting += new CellFormattingEventHandler(radGridView1_CellFormatting);
            this.radGridView1.CellEndEdit += new GridViewCellEventHandler(radGridView1_CellEndEdit);

            this.originalInstanceName = this.Text;

            this.panelLoading.Size = new Size(552, 523);

            // Assigning Value raises timeUpdateInterval_ValueChanged. That raises an interval
            // under one minute to 0:01:00 and writes it back to the instance.
            this.timeUpdateInterval.Value = new System.DateTime(
                System.DateTime.Now.Year,
                System.DateTime.Now.Month,
                System.DateTime.Now.Day,
                this.MyInstance.UpdateInterval.Hours,
                this.MyInstance.UpdateInterval.Minutes,
                this.MyInstance.UpdateInterval.Seconds);

            this.PopulateDefaultFeedsDropDown();

            // The countdown starts from now, so the first scheduled read is one interval after
            // load. When the instance is enabled, the loading worker's completion also reads once
            // at once.
            this.lastCheckTime = System.DateTime.Now;
            this.clockSeconds = this.GetTimeToNextUpdateInSeconds();

            this.m_dbConn = new MySqlConnection();
            this.m_dbCommand = new MySqlCommand();

            // Setting the instance text box raises TextChanged, which copies the name into the
            // window title and back into the instance.
            this.textBoxInstance.Text = MyInstance.InstanceName;
            this.textBoxMysqlServer.Text = MyInstance.MySQLServer;
            this.textBoxMysqlDatabase.Text = MyInstance.DatabaseName;
            this.textBoxMysqlUserid.Text = MyInstance.MySQLUserid;
            this.textBoxMysqlPassword.Text = MyInstance.MySQLPassword;
            this.timeOnAir.Value = MyInstance.OnAirTime;
            this.timeExpiry.Value = MyInstance.ExpiryTime;
            // CheckedChanged fires only if the stored value differs from the designer's checked
            // default. When it fires it also sets the expiry timer's Enabled.
            this.checkBoxDeleteExpired.Checked = MyInstance.DeleteExpiredScores;

            switch (this.defaultTab)
            {
                case 0:
                    this.tabControl.SelectedPage = this.pageRun;
                    break;
                case 1:
                    this.tabControl.SelectedPage = this.pageFeeds;
                    break;
                case 2:
                default:
                    this.tabControl.SelectedPage = this.pageSetup;
                    break;
            }

            // Done on the UI thread before the loading worker starts, so the status formats are
            // loaded before any feed pass can run.
            XMLParser.ReadStatusFormats();

            // The database test runs off the UI thread while panelLoading covers the whole client
            // area. The completion handler hides the panel.
            this.bgWorkerLoading.RunWorkerAsync();
        }

        private void PopulateDefaultFeedsDropDown()
        {
            this.drpDwnFeeds.Items.Clear();

            // Tries Globals.DefaultFeedsXml through XmlHelper first and falls back to the embedded
            // resource. If both return null, the earlier defaultFeedList is kept, which at first
            // is empty.
            ScoreFeedInfoList list =
                BLSoft.XmlHelper.Deserialize<ScoreFeedInfoList>(Globals.DefaultFeedsXml);
            if (list == null)
            {
                list = Globals.LoadXmlFromResources<ScoreFeedInfoList>(Globals.DefaultFeedsXml);
            }
            if (list != null)
            {
                this.defaultFeedList = list;
            }

            foreach (ScoreFeedInfo feed in this.defaultFeedList.Feeds)
            {
                // Shows the description, or the feed name when the description is empty. Items go
                // in list order, so item index equals defaultFeedList index.
                this.drpDwnFeeds.Items.Add(
                    string.IsNullOrEmpty(feed.Description) ? feed.FeedName : feed.Description);
            }

            if (this.drpDwnFeeds.Items.Count > 0)
                this.drpDwnFeeds.SelectedIndex = 0;
        }

        private void radGridView1_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement.Value != null)
            {
                // Each cell's tooltip shows its full value, so text cut off by the narrow columns
                // can still be read.
                e.CellElement.ToolTipText = e.CellElement.Value.ToString();
            }
        }

        private void timeUpdateInterval_ValueChanged(object sender, EventArgs e)
        {
            if (this.ignoreTimeChange)
                return;

            // Assigning timeUpdateInterval.Value below raises ValueChanged again. The flag makes
            // that nested call return at once.
            this.ignoreTimeChange = true;

            DateTime v = this.timeUpdateInterval.Value;
            // Any value under one minute becomes hour 0, minute 1, second 0. For example, 0:00:30
            // becomes 0:01:00, matching the "at least 0:01:00" hint on the form.
            if (v.Hour == 0 && v.Minute < 1)
            {
                System.DateTime now = System.DateTime.Now;
                v = new System.DateTime(
                    now.Year,
                    System.DateTime.Now.Month,
                    System.DateTime.Now.Day,
                    v.Hour,
                    1,
                    0);
                this.timeUpdateInterval.Value = v;
            }
            // Only the time-of-day parts are kept, so the interval can be at most 23:59:59.
            this.MyInstance.UpdateInterval = new System.TimeSpan(v.Hour, v.Minute, v.Second);

            // A changed interval restarts the countdown from now rather than from the previous
            // read.
            this.lastCheckTime = System.DateTime.Now;
            this.clockSeconds = this.GetTimeToNextUpdateInSeconds();

            this.ignoreTimeChange = false;
        }

        private void radGridView1_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            // Copies the edited row back into the feed at the same index. Cells 0 to 3 are
            // Enabled, FeedName, Description and Url, the designer's column order.
            if (this.radGridView1.CurrentCell.RowIndex >= 0)
            {
                int index = this.radGridView1.CurrentCell.RowIndex;
                // Rows beyond the feed list have no feed to update and are ignored.
                if (index < 0 || index >= this.MyInstance.ScoreFeedList.Feeds.Count )
                    return;
                this.MyInstance.ScoreFeedList.Feeds[index].Enabled = (bool)this.radGridView1.Rows[index].Cells[0].Value;
                string value = this.radGridView1.Rows[index].Cells[1].Value as string;
                // A null or non-string cell leaves the stored field unchanged. This holds for the
                // name, description and URL cells.
                if (value != null)
                {
                    this.MyInstance.ScoreFeedList.Feeds[index].FeedName = value;
                }
                value = this.radGridView1.Rows[index].Cells[2].Value as string;
                if (value != null)
                {
                    if ((string)this.radGridView1.Rows[index].Cells[2].Value != value)
                        this.radGridView1.Rows[index].Cells[2].Value = value;
                    this.MyInstance.ScoreFeedList.Feeds[index].Description = value;
                }
                value = this.radGridView1.Rows[index].Cells[3].Value as string;
                if (value != null)
                {
                    // The URL is trimmed and the trimmed text is written back to the cell only
                    // when trimming changed it.
                    value = value.Trim();
                    if ((string)this.radGridView1.Rows[index].Cells[3].Value != value)
                        this.radGridView1.Rows[index].Cells[3].Value = value;
                    this.MyInstance.ScoreFeedList.Feeds[index].Url = value;
                }
            }
        }

        void radGridView1_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            GridViewRowInfo row = e.CurrentRow;
            // Remove is enabled only when the current row maps to an existing feed.
            if ( row != null 
                && row.Index >= 0 && row.Index < this.MyInstance.ScoreFeedList.Feeds.Count)
            {
                this.btnRemove.Enabled = true;
                return;
            }
            
            this.btnRemove.Enabled = false;
        }

        void radGridView1_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            // Cancelling here stops the grid's built-in context menu from showing.
            e.Cancel = true;
        }

        void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reports the reader as stopped before the form goes away.
            this.agentStatus.HeartBeat(false, "Application Closed", 0);

            // Only on application exit is the instance put back into Globals.instances, as a new
            // ReaderInstance built from this one. Closing one window on its own is treated as
            // deleting the instance, as FormMain_FormClosing asks.
            if ( Globals.exit )
                Globals.instances.Add(
                    new ReaderInstance(MyInstance));
        }
        public ReaderInstance GetInstance()
        {
            // Returns the live instance object that the form keeps editing, not a snapshot.
            return this.MyInstance;
        }
        public void Settings(ReaderInstance readerInstance)
        {
            this.MyInstance = readerInstance;           
        }
        /// <summary>
        /// Sets the title, the instance name and the text box together. Setting the box raises
        /// TextChanged, which writes the same name again.
        /// </summary>
        public string instance
        {
            set
            {
                this.Text = value;
                this.MyInstance.InstanceName = value;
                this.textBoxInstance.Text = value;
            }
        }

        private void DBInit()
        {
            // Builds the connection string from the instance's stored settings, not from the text
            // boxes. The port is passed as the instance's MySQLPort string.
            string connect = string.Format(
                "data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60;CharSet=utf8mb4",
                this.MyInstance.MySQLServer,
                this.MyInstance.MySQLUserid,
                this.MyInstance.MySQLPassword,
                this.MyInstance.DatabaseName,
                this.MyInstance.MySQLPort);

            // A new connection replaces the old one each time, and the shared command is pointed
            // at it.
            this.m_dbConn = new MySqlConnection(connect);

            this.m_dbCommand.CommandType = CommandType.Text;
            this.m_dbCommand.Connection = this.m_dbConn;
        }
        private bool DBConnect()
        {
            try
            {
                // Open is called only when the connection is not already open, so repeated calls
                // are harmless to an open connection.
                if (this.m_dbConn.State != ConnectionState.Open)
                {
                    this.m_dbConn.Open();
                }
            }
            catch (System.Exception exc)
            {
                // Failures are logged with the instance name and reported only as false, with no
                // exception passed on.
                BLSoft.ErrorLog.Log(string.Format("{0}: {1}", this.MyInstance.InstanceName, exc.Message));

                return false;
            }
            return true;
        }
        public bool DBDisconnect()
        {
            try
            {
                this.m_dbConn.Close();
            }
            catch (System.Exception exc)
            {
                BLSoft.ErrorLog.Log(string.Format("{0}: {1}", this.MyInstance.InstanceName, exc.Message));

                return false;
            }
            return true;
        }

        private void ToggleDBStatus(bool ok)
        {
            this.dbOK = ok;
            // Read Now is always disabled first and comes back only when the connection is good
            // and the instance is enabled.
            this.buttonReadNow.Enabled = false;

            if (ok)
            {
                int port;
                // A port that does not parse as an integer falls back to 3306 for the heartbeat
                // agent.
                if (!int.TryParse(this.MyInstance.MySQLPort, out port))
                    port = 3306;
                this.agentStatus = new AgentStatus(
                    this.MyInstance.MySQLServer,
                    port,
                    this.MyInstance.DatabaseName,
                    this.MyInstance.MySQLUserid,
                    this.MyInstance.MySQLPassword);
                // Image 0 is DBConnected and image 1 is DBNotConnected, in the order the designer
                // adds them.
                this.pictureBoxDBStatus.Image = this.imageListStatus.Images[0];
                if (this.MyInstance.Enabled)
                {
                    this.timerDatafeed.Start();
                    this.buttonReadNow.Enabled = true;
                }
            }
            else
            {
                this.agentStatus = new AgentStatus();
                this.pictureBoxDBStatus.Image = this.imageListStatus.Images[1];
                this.timerDatafeed.Stop();
            }
        }

        private void buttonTestDBConnect_Click(object sender, EventArgs e)
        {
            // Does nothing while a feed pass is running.
            if (this.bgWorkerDatafeed.IsBusy)
                return;

            this.Cursor = Cursors.WaitCursor;
            // Copies the setup boxes into the instance. Only this button commits those boxes, so
            // edited or fetched values are not used until it is clicked.
            this.MyInstance.MySQLServer = this.textBoxMysqlServer.Text;
            this.MyInstance.DatabaseName = this.textBoxMysqlDatabase.Text;
            this.MyInstance.MySQLUserid = this.textBoxMysqlUserid.Text;
            this.MyInstance.MySQLPassword = this.textBoxMysqlPassword.Text;

            this.DBInit();
            if (!this.DBConnect())
            {
                this.ToggleDBStatus(false);
                MessageBox.Show("Could not connect to database.");
            }
            else
            {
                this.ToggleDBStatus(true);
                MessageBox.Show("Successful connection to database.");
                // The test connection is closed again. Later database work opens and closes its
                // own connection.
                this.DBDisconnect();
            }


            // Replaces the first saved instance with the same name by this live instance, then
            // saves the whole list. The save happens whether or not the connection test succeeded.
            for (int i = 0; i < Globals.instances.Count; i++)
            {
                if (Globals.instances[i].InstanceName == MyInstance.InstanceName)
                {
                    Globals.instances[i] =
                        this.GetInstance();
                    break;
                }
            }

            BLSoft.XmlHelper.Serialize<AppInstanceList>(Globals.instances, Globals.instancesFile, true);

            this.Cursor = Cursors.Default;
        }

        private void ReadStatsXmlFeeds()
        {
            // Stopping the timer keeps ticks from starting another read during this pass; the
            // completion handler restarts it.
            this.timerDatafeed.Stop();
            this.buttonReadNow.Enabled = false;

            string readingMsg = "Reading Stats XML Feeds.";
            this.textBoxStatus.Text = string.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), readingMsg);
           
            BLSoft.ErrorLog.Log(string.Format("{0}: {1}", this.MyInstance.InstanceName, readingMsg));
            
            // Set before the worker starts, and only then, so a running pass keeps its message.
            // DoWork overwrites it only when a feed fails, and the completion handler treats only
            // this exact text as success, so both copies of the string must stay identical.
            if (!this.bgWorkerDatafeed.IsBusy)
            {
                this.m_errMsg = "Feeds read successfully.";
                this.bgWorkerDatafeed.RunWorkerAsync();
            }
            else
                this.bgWorkerDatafeed_RunWorkerCompleted(null, null);
        }

        /// <summary>
        /// Runs once a second. When the countdown reaches zero, ReadStatsXmlFeeds stops the timer,
        /// so the read is triggered only once per countdown.
        /// </summary>
        private void timerDatafeed_Tick(object sender, EventArgs e)
        {
            if (this.clockSeconds > 0)
            {
                this.clockSeconds--;
            }
            if (this.clockSeconds == 0)
            {
                this.ReadStatsXmlFeeds();
            }
        }

        private void bgWorkerDatafeed_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Also called directly with null arguments when the worker was still busy. In that
            // case it reports whatever m_errMsg currently holds.
            this.textBoxStatus.Text = string.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), this.m_errMsg);
           
            // Success is exact string equality with the text ReadStatsXmlFeeds sets, so any error
            // text written by DoWork counts as failure.
            bool ok = this.m_errMsg == "Feeds read successfully.";

            if ( ok )
                BLSoft.ErrorLog.Log(string.Format("{0}: {1}", this.MyInstance.InstanceName, this.m_errMsg));

            this.lastCheckTime = System.DateTime.Now;
            this.clockSeconds = this.GetTimeToNextUpdateInSeconds();

            // Passes the minutes until the next read. For example, 301 seconds gives 301 / 60 = 5.
            this.agentStatus.HeartBeat(ok, this.m_errMsg, this.clockSeconds / 60);

            // The timer is rearmed only while the database is known good and the reader is
            // enabled.
            if (this.dbOK && this.MyInstance.Enabled)
            {
                this.timerDatafeed.Start();
                this.buttonReadNow.Enabled = true;
            }
        }

        /// <summary>
        /// Sends a HEAD request with If-Modified-Since set from modifiedTime. Any normal response
        /// counts as modified. A 304 Not Modified counts as unchanged, and every other failure is
        /// rethrown to the caller.
        /// </summary>
        private bool IsResourceModifiedSince(string url, ref DateTime modifiedTime)
        {
            bool modified = false;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                if (request != null)
                {
                    request.Method = "HEAD";
                    request.IfModifiedSince = modifiedTime.ToUniversalTime();
                    var response = request.GetResponse() as HttpWebResponse;
                    if (response != null)
                    {
                        // When the server sends the StatsLastWriteTimeUtc header, its parsed value
                        // replaces modifiedTime through the ref parameter. Otherwise modifiedTime
                        // is left unchanged.
                        string t = response.Headers.Get("StatsLastWriteTimeUtc");
                        if (!string.IsNullOrEmpty(t))
                        {
                            modifiedTime = DateTime.Parse(t);                          
                        }
                        response.Close();
                    }
                    modified = true;
                }
            }
            catch (WebException exc)
            {
                if (exc.Status != WebExceptionStatus.ProtocolError)
                {
                    throw;
                }
                var response = (HttpWebResponse)exc.Response;
                if (response != null && response.StatusCode != HttpStatusCode.NotModified)
                {
                    throw;
                }
                if (response != null)
                    response.Close();
                modified = false;
            }

            // Each check that returns waits half a second before the next feed is touched. A
            // rethrown error skips the wait.
            System.Threading.Thread.Sleep(500);

            return modified;
        }

        /// <summary>
        /// Runs on the worker thread. It must not touch controls, and it reports back only through
        /// m_errMsg and the feeds' LastModified fields.
        /// </summary>
        private void bgWorkerDatafeed_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                DatabaseAccessor db = new DatabaseAccessor(this.MyInstance);
                if (db != null)
                {
                    // A copy is walked, so the grid may add or remove feeds during the pass.
                    foreach (ScoreFeedInfo info in this.MyInstance.ScoreFeedList.Feeds.ToList())
                    {
                        if (info.Enabled)
                        {
                            string url = info.Url;
                            try
                            {
                                System.DateTime previousModified = info.LastModified;
                                System.DateTime previousModifiedXML = info.LastModifiedXML;

                                bool parseXml = true;

                                // Local paths skip the HEAD check and are parsed on every pass.
                                // Remote URLs are parsed only when the server reports a change.
                                bool isLocalPath = Globals.IsLocalPath(url);
                                if ( !isLocalPath)
                                {
                                    // LastModified is updated only when the resource counts as
                                    // modified, so the next request's If-Modified-Since stays at
                                    // the last time a change was seen.
                                    parseXml = this.IsResourceModifiedSince(url, ref previousModified);
                                    if (parseXml)
                                        info.LastModified = previousModified;
                                }
                                if ( parseXml)
                                {
                                    XDocument objXML = XDocument.Load(url);
                                    if (objXML != null)
                                    {                                    
                                        // Archiving applies only to remote feeds, and only when
                                        // Globals.SaveXmlFiles is on.
                                        if ( !isLocalPath && Globals.SaveXmlFiles )
                                        {
                                            // The "file" query parameter, or else the URL's own file
                                            // name, sets both the folder and the extension. For
                                            // example, "?file=scores.xml" saves to
                                            // SaveXmlFilePath\scores\<LastModified stamp>.xml.
                                            string urlQuery = new Uri(url).Query;
                                            string fileName = 
                                                System.Web.HttpUtility.ParseQueryString(urlQuery).Get("file")
                                                ?? System.IO.Path.GetFileName(new Uri(url).AbsolutePath);
                                            var path = System.IO.Path.Combine(Globals.SaveXmlFilePath,
                                                System.IO.Path.GetFileNameWithoutExtension(fileName));
                                            if ( !System.IO.Directory.Exists(path))
                                            {
                                                System.IO.Directory.CreateDirectory(path);
                                            }
                                            // The file name is info.LastModified in the pattern
                                            // yyyy-dd-M--HH-mm-ss, followed by the source file's
                                            // extension.
                                            path = System.IO.Path.Combine(path,
                                                string.Format("{0}{1}", 
                                                info.LastModified.ToString("yyyy-dd-M--HH-mm-ss"),
                                                System.IO.Path.GetExtension(fileName)));
                                            objXML.Save(path);
                                        }

                                        // ParseScores can advance the XML-side timestamp through
                                        // the ref parameter, and the feed keeps the new value for
                                        // the next pass.
                                        XMLParser.ParseScores(db, objXML, ref previousModifiedXML);
                                        if (previousModifiedXML != info.LastModifiedXML)
                                        {
                                            info.LastModifiedXML = previousModifiedXML;
                                        }
      
                                    }
                                }
                            }
                            catch (System.Exception exc)
                            {
                                // One failing feed does not stop the others. If several fail, the
                                // last failure's message is the one the completion handler shows.
                                m_errMsg = string.Format("{0}: Error Loading XML File: '{1}' {2}",
                                    this.MyInstance.InstanceName, url, exc.Message);
                                BLSoft.ErrorLog.Log(BLSoft.ErrorLogType.Network, m_errMsg);
                            }
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                // Errors caught at this level, such as building the DatabaseAccessor, are only
                // logged; m_errMsg keeps the value it had.
                BLSoft.ErrorLog.Log( string.Format("{0}: {1}", this.MyInstance.InstanceName, exc.Message));
            }
        }

        private void buttonReadNow_Click(object sender, EventArgs e)
        {
            this.ReadStatsXmlFeeds();
        }

        private void bgWorkerLoading_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs off the UI thread. The outcome is read only through m_dbConn.State in the
            // completion handler.
            this.DBInit();
            this.DBConnect();

        }

        private void bgWorkerLoading_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // An open connection means the test succeeded. It is closed right after the status is
            // set.
            if ( this.m_dbConn.State == ConnectionState.Open)
            {
                this.ToggleDBStatus(true);
                this.DBDisconnect();
            }
            else
            {
                this.ToggleDBStatus(false);
            }

            // The expiry timer is started here only when the database is good and deletion is
            // turned on.
            if (this.dbOK && MyInstance.DeleteExpiredScores)
            {
                this.timerDeleteExpired.Start();
            }

            // Sets the play or pause image and the timer for the saved enabled state, then reads
            // once at once when enabled.
            this.ToggleEnabledStatus(this.MyInstance.Enabled);
            if ( this.MyInstance.Enabled)
                this.ReadStatsXmlFeeds();

            this.panelLoading.Visible = false;
        }

        private void textBoxInstance_TextChanged(object sender, EventArgs e)
        {
            this.Text = this.textBoxInstance.Text;
            MyInstance.InstanceName = this.textBoxInstance.Text;
        }

        // returns number of seconds until the next scheduled update
        private int GetTimeToNextUpdateInSeconds()
        {
            // Takes the interval's time of day, adds lastCheckTime's time of day, and subtracts
            // now. For example, interval 0:05:00 and last check 10:00:00, computed at 10:00:00,
            // gives 10:05:00, so 300 + 1 = 301 seconds.
            int timeSeconds = 0;
            DateTime? v = this.timeUpdateInterval.Value;
            if ( v != null)
            {
                DateTime timeNow = new DateTime(
                    DateTime.Now.Year,
                    DateTime.Now.Month,
                    DateTime.Now.Day,
                    v.Value.Hour,
                    v.Value.Minute,
                    v.Value.Second);

                timeNow = timeNow.Add(new System.TimeSpan(
                    this.lastCheckTime.Hour, this.lastCheckTime.Minute, this.lastCheckTime.Second));

                System.TimeSpan t = timeNow - System.DateTime.Now;
                // The cast drops the fraction, and the added second keeps a just-started countdown
                // from ending early.
                timeSeconds = (int)t.TotalSeconds + 1;
            }
            return timeSeconds;
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Globals.exit == true )
                return;

            // Closing while the app is not exiting means deleting this instance, so the user must
            // confirm. Answering No cancels the close.
            if (MessageBox.Show("Are you sure you want to delete this instance?", "Delete Instance", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
        }

        private void pageSetup_Click(object sender, EventArgs e)
        {

        }

        private void btnAddTvListingFeed_Click(object sender, EventArgs e)
        {

        }

        private void panelLoading_Paint(object sender, PaintEventArgs e)
        {

        }

        private void radGridView1_Click(object sender, EventArgs e)
        {
        }

        private void radGroupBox5_Click(object sender, EventArgs e)
        {

        }

        private void timeOnAir_ValueChanged(object sender, EventArgs e)
        {
            // Stores the picker's full DateTime, date part included, on the instance.
            this.MyInstance.OnAirTime = this.timeOnAir.Value;
        }

        private void timeExpiry_ValueChanged(object sender, EventArgs e)
        {
            this.MyInstance.ExpiryTime = this.timeExpiry.Value;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Uses the drop-down index directly on defaultFeedList, which works because
            // PopulateDefaultFeedsDropDown fills both in the same order.
            ScoreFeedInfo defaultFeedInfo = this.defaultFeedList.Feeds[this.drpDwnFeeds.SelectedIndex];
            if (defaultFeedInfo != null)
            {
                // The new feed goes to the end of the list and its row to the end of the grid, so
                // row and feed indexes stay equal.
                this.MyInstance.ScoreFeedList.Feeds.Add(new ScoreFeedInfo(defaultFeedInfo));
                this.radGridView1.Rows.Add(new object[] { true, 
                    defaultFeedInfo.FeedName, 
                    defaultFeedInfo.Description, 
                    defaultFeedInfo.Url });
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.radGridView1.SelectedRows.Count() <= 0)
                return;

            DialogResult response = MessageBox.Show("Delete Selected URL. Are You Sure?",
                this.Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2);

            if (response != System.Windows.Forms.DialogResult.Yes)
                return;

            // Indexes are collected first so the selection is not read while rows are being
            // deleted.
            List<int> rowsDelete = new List<int>();
            foreach (GridViewRowInfo row in this.radGridView1.SelectedRows)
            {
                rowsDelete.Add(row.Index);
            }

            foreach (var row in rowsDelete)
            {
                // The feed and the grid row are removed at the same index, one after the other.
                // Afterwards the instances file is saved.
                this.MyInstance.ScoreFeedList.Feeds.RemoveAt(row);
                this.radGridView1.Rows[row].Delete();
            }

            XmlHelper.Serialize<AppInstanceList>(Globals.instances, Globals.instancesFile, true);
        }

        /// <summary>
        /// Runs every 60 seconds on the UI thread. It opens the shared connection, deletes scores
        /// whose expires time has passed, logs any query error and closes the connection again.
        /// </summary>
        private void timerDeleteExpired_Tick(object sender, EventArgs e)
        {
            if (this.DBConnect())
            {
                try
                {
                    this.m_dbCommand.CommandText = "DELETE FROM score WHERE expires < Now()";
                    this.m_dbCommand.ExecuteNonQuery();
                }
                catch (System.Exception exc)
                {
                    BLSoft.ErrorLog.Log(exc.Message);
                }
                this.DBDisconnect();
            }
        }

        private void checkBoxDeleteExpired_CheckedChanged(object sender, EventArgs e)
        {
            // Switches the expiry timer directly, whatever the current database status is.
            this.timerDeleteExpired.Enabled = this.checkBoxDeleteExpired.Checked;
            MyInstance.DeleteExpiredScores = this.checkBoxDeleteExpired.Checked;
        }

        private void pageFeeds_Paint(object sender, PaintEventArgs e)
        {

        }

        private void radButtonPlayPause_Click(object sender, EventArgs e)
        {
            // Flips the instance's saved enabled flag; ToggleEnabledStatus then updates the UI and
            // timers to match.
            ToggleEnabledStatus(!this.MyInstance.Enabled);
        }

        private void ToggleEnabledStatus(bool ok)
        {
            this.MyInstance.Enabled = ok;
            
            if (ok)
            {
                // Image 3 is Pause, shown while running; image 0 is Play, shown while stopped. The
                // index follows the designer's image list order.
                radButtonPlayPause.ImageIndex = 3;
                if (this.dbOK)
                {
                    // The heartbeat is sent only when the database is good, and it reports the
                    // interval in whole minutes.
                    this.agentStatus.HeartBeat(
                        true, "Reader Manually Enabled", (int)this.MyInstance.UpdateInterval.TotalMinutes);
                    this.timerDatafeed.Start();
                    this.buttonReadNow.Enabled = true;
                }
                else
                    this.buttonReadNow.Enabled = false;
            }
            else
            {
                this.buttonReadNow.Enabled = false;
                radButtonPlayPause.ImageIndex = 0;
                if ( dbOK)
                {
                    this.agentStatus.HeartBeat(
                        true, "Reader Manually Disabled", (int)this.MyInstance.UpdateInterval.TotalMinutes);
                }
                this.timerDatafeed.Stop();
                
            }
            
            // Whatever branch ran above, Read Now ends up enabled only when the database is good
            // and the reader is enabled.
            this.buttonReadNow.Enabled = this.dbOK && this.MyInstance.Enabled;
        }

        private void radButtonGetDBInfo_Click(object sender, EventArgs e)
        {
            FormURL urlForm = new FormURL();

            // The dialog passes the entered URL back in its Tag.
            if ( urlForm.ShowDialog() == DialogResult.OK)
            {
                string url = (string)urlForm.Tag;
                FlowConnect conn = new FlowConnect(url);
                if ( conn != null)
                {
                    ICollection<FlowPreferenceItem> items = conn.GetPreferences();
                    string dbLocation = items.GetValue("DBLocation");
                    string dbName = items.GetValue("DBName");
                    // Fills the server and database boxes only when both preferences are
                    // non-empty. Nothing is saved until Test DB Connection copies the boxes into
                    // the instance.
                    if ( dbLocation.Length > 0 && dbName.Length > 0)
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
    }
}
