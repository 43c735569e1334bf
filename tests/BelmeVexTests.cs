using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelmeVex;
using BLSoft;
using Telerik.WinControls.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SYVIVO Promo Reader: its jobs driven through FormMDI and FormMain, and the rules of
    /// ProcessSYVIVOPromos against MariaDB. instances.xml and settings.ini live in a temporary folder.
    /// </summary>
    public class BelmeVexTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "belmevex-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> seen = new List<string>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private static readonly string Product = typeof(FormMDI).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
        private Func<Form, DialogResult> answer = f => DialogResult.OK;
        private System.Windows.Forms.Timer dialogTimer;

        public BelmeVexTests()
        {
            Directory.CreateDirectory(this.dir);
            Globals.instancesFile = Path.Combine(this.dir, "instances.xml");
            Globals.SettingsFile = Path.Combine(this.dir, "settings.ini");
            Globals.instances.Clear();
            Globals.exit = false;
            Globals.VerboseLogging = false;
            Globals.DeleteLogsOlderThan = 10;
        }

        public void Dispose()
        {
            Globals.exit = true;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            this.dialogTimer?.Stop();
            Globals.instances.Clear();
            Directory.Delete(this.dir, true);
        }

        private static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(until());
        }

        private static T Get<T>(object o, string name)
        {
            FieldInfo field = o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return (T)(field != null ? field.GetValue(o) : o.GetType().GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o));
        }

        private static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, null);
        }

        private static void Click(object form, string item)
        {
            object control = Get<object>(form, item);
            (control as ToolStripItem)?.PerformClick();
            (control as Button)?.PerformClick();
        }

        /// <summary>
        /// Answers every modal window that opens from now on with this.answer and records its
        /// message (a message box) or its type name.
        /// </summary>
        private void WatchDialogs()
        {
            this.dialogTimer = new System.Windows.Forms.Timer { Interval = 50 };
            this.dialogTimer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !this.answered.Contains(f)).ToList())
                {
                    this.answered.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    this.seen.Add(text != null ? (string)text.GetValue(f) : f.GetType().Name);
                    f.DialogResult = this.answer(f);
                }
            };
            this.dialogTimer.Start();
        }

        private static RSSinstance Instance(string name, string folder = "")
        {
            return new RSSinstance { InstanceName = name, MySQLServer = TestDb.Server, MySQLPort = TestDb.Port, DatabaseName = TestDb.Database, MySQLUserid = TestDb.User, MySQLPassword = TestDb.Password, SYVIVOFolder = folder };
        }

        private FormMDI StartMdi(int instances)
        {
            FormMDI mdi = new FormMDI();
            mdi.Show();
            Pump(() => Application.OpenForms.OfType<FormMain>().Count(f => !Get<Panel>(f, "panelLoading").Visible) == instances);
            return mdi;
        }

        private FormMain StartInstance(RSSinstance instance)
        {
            FormMain form = new FormMain(instance);
            form.Show();
            Pump(() => !Get<Panel>(form, "panelLoading").Visible);
            return form;
        }

        private static int LastBeat()
        {
            return Convert.ToInt32(TestDb.Scalar("SELECT COALESCE(MAX(ID), 0) FROM heartbeat"));
        }

        private static bool Beat(string detail, int after)
        {
            return Convert.ToInt32(TestDb.Scalar("SELECT COUNT(*) FROM heartbeat WHERE StatusDetail=@p0 AND ID>@p1", detail, after)) > 0;
        }

        /// <summary>
        /// Promos H1, H2, H3 and topic 12 "News"; station BC1 is mapped to channel 7. Today's file
        /// in dir: H1 (spot 12) and H2 (spot 77) on BC1, H3 on the unmapped station ZZ9.
        /// </summary>
        private string Seed(bool mapped = true)
        {
            TestDb.Execute("DELETE FROM promo; DELETE FROM promo_topic; DELETE FROM promo_channel; DELETE FROM promo_syvivo_channel_map; DELETE FROM smc_preferences");
            TestDb.Execute("INSERT INTO promo (Identifier, descriptor) VALUES ('H1', 'old'), ('H2', 'old'), ('H3', 'old'); INSERT INTO promo_topic (SpotID, SpotName) VALUES ('12', 'News')");
            if (mapped)
            {
                TestDb.Execute("INSERT INTO promo_syvivo_channel_map VALUES ('BC1', 7)");
            }
            string ev = "<dlevent><dlstart stationid=\"{0}\">18:00</dlstart><spottype>{1}</spottype><dlhnumber>{2}</dlhnumber><dlspname>{3}</dlspname></dlevent>";
            File.WriteAllText(Path.Combine(this.dir, DateTime.Now.ToString("yyMMdd") + ".xml"), "<dlprog><dldate>"
                + string.Format(ev, "BC1", "12", "H1", "Evening News") + string.Format(ev, "BC1", "77", "H2", "Quiz Night") + string.Format(ev, "ZZ9", "12", "H3", "Elsewhere")
                + "</dldate></dlprog>");
            return this.dir;
        }

        private static string Apply(string folder)
        {
            FormMain form = new FormMain(Instance("Rules", folder));
            Call(form, "DBInit");
            Call(form, "ProcessSYVIVOPromos");
            return Get<string>(form, "m_errMsg");
        }

        private static object Promo(string identifier, string column)
        {
            return TestDb.Scalar("SELECT " + column + " FROM promo WHERE Identifier=@p0", identifier);
        }

        [Fact]
        public void Start_OpensSavedInstancesOnce_ReadsPreferences_FlushesOldLogs()
        {
            XmlHelper.Serialize(new List<RSSinstance> { Instance("A"), Instance("B"), Instance("A") }, Globals.instancesFile, true);
            string oldLog = Path.Combine(ErrorLog.LogFolder, "20000101.log");
            File.WriteAllText(oldLog, "old");
            this.WatchDialogs();

            this.StartMdi(2);

            Assert.Equal(new[] { "A", "B" }, Globals.instances.Select(i => i.InstanceName));
            Assert.Contains("DeleteLogsOlderThan=10", File.ReadAllText(Globals.SettingsFile));
            Assert.False(File.Exists(oldLog));
            Assert.Empty(this.seen);
        }

        [Fact]
        public void File_NewDeletePreferencesExit()
        {
            this.WatchDialogs();
            FormMDI mdi = this.StartMdi(1);
            Assert.Equal("Instance1", Application.OpenForms.OfType<FormMain>().Single().Text);

            // Ctrl+N, the name dialog, then delete it again after a Yes.
            this.answer = f => { ((FormInstanceName)f).InstanceName = "Extra"; return DialogResult.OK; };
            Message msg = Message.Create(mdi.Handle, 0x100, (IntPtr)Keys.N, IntPtr.Zero);
            typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mdi, new object[] { msg, Keys.Control | Keys.N });
            Pump(() => Application.OpenForms.OfType<FormMain>().Any(f => f.Text == "Extra"));
            Assert.Contains("<InstanceName>Extra</InstanceName>", File.ReadAllText(Globals.instancesFile));
            this.answer = f => DialogResult.Yes;
            Click(mdi, "radMenuItemDeleteInstance");
            Pump(() => !Application.OpenForms.OfType<FormMain>().Any(f => f.Text == "Extra"));
            Assert.Contains("Are you sure you want to delete this instance?", this.seen);
            Assert.DoesNotContain("Extra", File.ReadAllText(Globals.instancesFile));

            this.answer = f =>
            {
                Get<NumericUpDown>(f, "numericUpDownDeleteLogsOlderThan").Value = 3;
                Click(f, "radButtonOK");
                return DialogResult.OK;
            };
            Click(mdi, "radMenuItemPrefs");
            Pump(() => Globals.DeleteLogsOlderThan == 3);
            Assert.Contains("DeleteLogsOlderThan=3", File.ReadAllText(Globals.SettingsFile));

            int asked = this.seen.Count;
            Click(mdi, "radMenuItemExit");
            Assert.Equal(asked, this.seen.Count);
            Assert.Equal(new[] { "Instance1" }, XmlHelper.Deserialize<RSSinstance[]>(Globals.instancesFile).Select(i => i.InstanceName));
        }

        [Fact]
        public void Help_LogsUpdatesReleaseNotesAbout()
        {
            this.WatchDialogs();
            FormMDI mdi = this.StartMdi(1);
            ErrorLog.Log("a line of today");

            Click(mdi, "radMenuItemReadLog");
            Assert.Contains("a line of today", Application.OpenForms.Cast<Form>().Single(f => f.Text.StartsWith("Log")).Controls[0].Text);
            Click(mdi, "radMenuItemClearLog");
            Assert.False(File.Exists(ErrorLog.CurrentLogFile));

            try
            {
                Click(mdi, "radMenuItemReleaseNotes");
                Click(mdi, "radMenuItemCheckForUpdates");
                Pump(() => this.seen.Count == 2);
                File.WriteAllText(CheckForUpdates.UpdatesFile, "<updates><product name=\"" + Product + "\" version=\"99.0\" installer=\"\" releaseNotes=\"\" /></updates>");
                Click(mdi, "radMenuItemCheckForUpdates");
                Pump(() => this.seen.Count == 3);
                Click(mdi, "radMenuItemAbout");
                Assert.Equal(new[] { "Release notes are unavailable.", Product + " is not in the Check For Updates database", "FormUpdate", "FormAbout" }, this.seen);
            }
            finally
            {
                File.Delete(CheckForUpdates.UpdatesFile);
            }
        }

        [Fact]
        public void Setup_NameTestConnectionGetDbInfo()
        {
            this.WatchDialogs();
            RSSinstance instance = Instance("Setup");
            Globals.instances.Add(instance);
            FormMain form = this.StartInstance(instance);
            Get<RadPageView>(form, "tabControl").SelectedPage = Get<RadPageViewPage>(form, "tabPageSetup");

            Get<RadTextBox>(form, "txtInstanceName").Text = "Renamed";
            Assert.Equal("Renamed", form.Text);
            Assert.Equal("Renamed", instance.InstanceName);

            Get<RadTextBox>(form, "textBoxMysqlPassword").Text = "wrong";
            Click(form, "buttonTestDBConnect");
            Assert.False(Get<bool>(form, "dbOK"));
            Get<RadTextBox>(form, "textBoxMysqlPassword").Text = TestDb.Password;
            Click(form, "buttonTestDBConnect");
            Assert.True(Get<bool>(form, "dbOK"));
            Assert.Equal(new[] { "Could not connect to database.", "Successful connection to database." }, this.seen);
            Assert.Contains("<InstanceName>Renamed</InstanceName>", File.ReadAllText(Globals.instancesFile));

            string flow = Path.Combine(this.dir, "flow.xml");
            File.WriteAllText(flow, "<preferences><preference key=\"DBLocation\" value=\"db.example\" /><preference key=\"DBName\" value=\"ticker2\" /></preferences>");
            this.answer = f => { f.Tag = flow; return DialogResult.OK; };
            Click(form, "radButtonGetDBInfo");
            Assert.Equal("db.example", Get<RadTextBox>(form, "textBoxMysqlServer").Text);
            Assert.Equal("ticker2", Get<RadTextBox>(form, "textBoxMysqlDatabase").Text);
            this.answer = f => { f.Tag = Path.Combine(this.dir, "none.xml"); return DialogResult.OK; };
            Click(form, "radButtonGetDBInfo");
            Assert.Equal("Couldn't get attributes from that url", this.seen.Last());
        }

        [Fact]
        public void Setup_FolderAndIntervalRaisedToFiveMinutes()
        {
            RSSinstance instance = Instance("Folder", "/srv/syvivo/");
            FormMain form = this.StartInstance(instance);
            RadBrowseEditor browse = Get<RadBrowseEditor>(form, "browseSYVIVOFolder");
            Assert.Equal("/srv/syvivo/", browse.Value);

            browse.BrowseEditorElement.Value = this.dir;
            Assert.Equal(this.dir, instance.SYVIVOFolder);

            RadDateTimePicker picker = Get<RadDateTimePicker>(form, "timeUpdateInterval");
            picker.Value = DateTime.Today.AddMinutes(2);
            Assert.Equal(TimeSpan.FromMinutes(5), instance.UpdateInterval);
            Assert.Equal(DateTime.Today.AddMinutes(5), picker.Value);
            Assert.StartsWith("0:05:0", Get<TextBox>(form, "textBoxClock").Text);
        }

        [Fact]
        public void Run_ReadNowAndCountdownApplyTodaysFile()
        {
            string folder = this.Seed();
            FormMain form = this.StartInstance(Instance("Run", folder));
            TextBox status = Get<TextBox>(form, "textBoxStatus");
            int beat = LastBeat();

            Click(form, "buttonReadNow");
            Pump(() => status.Text.EndsWith("SYVIVO Promos Read Successfully."));
            Assert.Equal("Evening News", Promo("H1", "descriptor"));
            Assert.True(Beat("SYVIVO Promos Read Successfully.", beat));

            // The countdown: smc_preferences names a folder without today's file.
            TestDb.Execute("INSERT INTO smc_preferences VALUES ('Super Ticker', 'SYVIVOSpotFileLocation', @p0)", Path.Combine(this.dir, "empty"));
            form.GetType().GetProperty("clockSeconds", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 1);
            Pump(() => status.Text.Contains("Could not find SYVIVO file"));

            TestDb.Execute("DELETE FROM promo_syvivo_channel_map; DELETE FROM smc_preferences");
            Click(form, "buttonReadNow");
            Pump(() => status.Text.EndsWith("Run: No mapped SYVIVO channels found in Super Ticker."));

            // A read that outlasted the interval leaves the countdown below zero: the next tick reads.
            TestDb.Execute("INSERT INTO smc_preferences VALUES ('Super Ticker', 'SYVIVOSpotFileLocation', @p0)", Path.Combine(this.dir, "empty"));
            form.GetType().GetProperty("clockSeconds", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, -5);
            Pump(() => status.Text.Contains("Could not find SYVIVO file"));

            // The database is gone when the read starts.
            form.GetType().GetField("dbHelper", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new ReaderUtils.MySqlDbHelper(TestDb.Server, TestDb.Port, TestDb.Database, TestDb.User, "wrong", "Run"));
            Click(form, "buttonReadNow");
            Pump(() => !status.Text.Contains("Reading"));
            Assert.EndsWith("Run: Error: Could not connect to database.", status.Text);
        }

        [Fact]
        public void PlayPause_TurnsTheReaderOffAndOn()
        {
            RSSinstance instance = Instance("Play");
            FormMain form = this.StartInstance(instance);
            RadButton play = Get<RadButton>(form, "radButtonPlayPause");
            int beat = LastBeat();

            play.PerformClick();
            Assert.False(instance.Enabled);
            Assert.False(Get<System.Windows.Forms.Timer>(form, "timerDatafeed").Enabled);
            Assert.False(Get<RadButton>(form, "buttonReadNow").Enabled);
            Assert.Equal(0, play.ImageIndex);

            play.PerformClick();
            Assert.True(instance.Enabled);
            Assert.True(Get<System.Windows.Forms.Timer>(form, "timerDatafeed").Enabled);
            Assert.Equal(3, play.ImageIndex);
            Assert.True(Beat("Reader Manually Disabled", beat) && Beat("Reader Manually Enabled", beat));

            // Paused while a read runs: the read's end leaves the reader paused.
            Click(form, "buttonReadNow");
            play.PerformClick();
            Pump(() => !Get<System.ComponentModel.BackgroundWorker>(form, "bgWorkerDatafeed").IsBusy);
            Assert.False(Get<System.Windows.Forms.Timer>(form, "timerDatafeed").Enabled);
            Assert.False(Get<RadButton>(form, "buttonReadNow").Enabled);
        }

        [Fact]
        public void Promo_MatchedByOnAirNumber_GetsTopicAndDescriptor()
        {
            Apply(this.Seed());
            Assert.Equal("Evening News", Promo("H1", "descriptor"));
            Assert.Equal(TestDb.Scalar("SELECT ID FROM promo_topic WHERE SpotID='12'"), Promo("H1", "SpotTopicID"));
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM promo_channel WHERE promoID=@p0 AND channelID=7", Promo("H1", "ID")));
        }

        [Fact]
        public void Promo_UnknownSpotType_CreatesSpotTopic()
        {
            Apply(this.Seed());
            Assert.Equal("Spot #77", TestDb.Scalar("SELECT SpotName FROM promo_topic WHERE ID=@p0", Promo("H2", "SpotTopicID")));
        }

        [Fact]
        public void Promo_SecondRun_AddsNoSecondChannelLink()
        {
            string folder = this.Seed();
            Apply(folder);
            Apply(folder);
            Assert.Equal(2L, TestDb.Scalar("SELECT COUNT(*) FROM promo_channel"));
            Assert.Equal(2L, TestDb.Scalar("SELECT COUNT(*) FROM promo_topic"));
        }

        [Fact]
        public void Promo_UnmappedStation_IsSkipped()
        {
            Apply(this.Seed());
            Assert.Equal("old", Promo("H3", "descriptor"));
            Assert.Equal(DBNull.Value, Promo("H3", "SpotTopicID"));
        }

        [Fact]
        public void Promo_MissingFile_GivesErrorStatus()
        {
            this.Seed();
            string missing = Path.Combine(this.dir, "missing");
            Assert.Equal(string.Format("Rules: Error: Could not find SYVIVO file '{0}'", Path.Combine(missing, DateTime.Now.ToString("yyMMdd") + ".xml")), Apply(missing));
        }
    }
}
