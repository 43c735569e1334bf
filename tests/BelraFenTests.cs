/*
 * Integration tests for a feed reader that turns sports-statistics XML into rows of a MySQL table
 * named score, and for its WinForms window. Parser tests build a one-game scores document from
 * format strings, run XMLParser.ParseScores through a DatabaseAccessor built from TestDb settings,
 * and read columns back with TestDb.Scalar. Window tests put one instance in Globals.instances and
 * open FormMain on it. They reach its private controls by reflection, click buttons, and pump the
 * message loop until the loading panel is hidden and the datafeed worker is idle. Parser state and
 * Globals flags are static and shared by every test, so tests restore them in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BelraFen;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The stats feed reader: XMLParser's rules through ParseScores into table score, and each job
    /// of the window driven under Xvfb.
    /// </summary>
    public class BelraFenTests
    {
        /// <summary>
        /// Team block put into every scores document. The visiting side carries 7 both in its
        /// linescore and in visiting-score, and the home side carries 3, which is why the status
        /// theory expects v_score "7".
        /// </summary>
        private const string Teams =
            "<visiting-team><team-code id='1' code='1'/><team-name alias='vis' name='V'/><team-city city='VC'/><team-info id='1' alias='vis' name='V' location='VC'/><linescore score='7'/><visiting-score type='runs' number='7'/></visiting-team>" +
            "<home-team><team-code id='2' code='2'/><team-name alias='hom' name='H'/><team-city city='HC'/><team-info id='2' alias='hom' name='H' location='HC'/><linescore score='3'/></home-team>";
        /// <summary>
        /// Default extra elements: a regular-season game that is not part of a double-header.
        /// Theory rows replace this block to reach the postseason and double-header status rules.
        /// </summary>
        private const string Regular = "<gametype type='Regular'/><double-header double-header='false'/><double-header-game-number number='0'/>";

        /// <summary>
        /// Builds an instance that points at the test database in the given status format. Enabled
        /// is false, so opening a window on it does not start reading unless the test turns it on.
        /// </summary>
        private static ReaderInstance Instance(GameStatusFormat format = GameStatusFormat.Normal)
        {
            return new ReaderInstance
            {
                MySQLServer = TestDb.Server, MySQLPort = TestDb.Port, DatabaseName = TestDb.Database,
                MySQLUserid = TestDb.User, MySQLPassword = TestDb.Password, StatusFormat = format, Enabled = false
            };
        }

        /// <summary>A scores document of one game (id 900), stamped with the given second.</summary>
        private static XDocument Scores(string list, string game, string state, string extra = Regular, string league = "epl", int second = 0)
        {
            // Format arguments are {0} the list element, {1} the game element, {2} the gamestate
            // attributes, {3} the extra block, {4} the league alias, {5} the second of the
            // document stamp and {6} the team block. The game's own time of 19:05 is what a
            // pre-game row shows as "7:05PM".
            return XDocument.Parse(string.Format(
                "<sports-statistics><sports-scores><date year='2030' month='1' date='1'/><time hour='0' minute='0' second='{5}'/><league alias='{4}'/>" +
                "<{0}><{1}><gamecode code='900'/><date year='2030' month='1' date='5'/><time hour='19' minute='5'/><gamestate {2}/>{6}{3}</{1}></{0}></sports-scores></sports-statistics>",
                list, game, state, extra, league, second, Teams));
        }

        /// <summary>
        /// Each call starts last at DateTime.MinValue, so the timestamp gate never skips the
        /// document and the same document can be parsed again and again.
        /// </summary>
        private static void Parse(XDocument doc, GameStatusFormat format = GameStatusFormat.Normal)
        {
            // ParseScores advances this local value, but the value is dropped after the call, so
            // no gate state carries over between calls.
            DateTime last = DateTime.MinValue;
            XMLParser.ParseScores(new DatabaseAccessor(Instance(format)), doc, ref last);
        }

        /// <summary>
        /// The column name is pasted into the SQL, while the league pattern and id are bound as
        /// parameters. The default "%" matches any league and 900 is the game in Scores. The result
        /// is null when no row exists and DBNull when the row exists but the column is null.
        /// </summary>
        private static object Column(string column, string league = "%", long id = 900)
        {
            return TestDb.Scalar("SELECT " + column + " FROM score WHERE league LIKE @p0 AND datafeed_id = @p1", league, id);
        }

        /// <summary>Empties the status formats, writes format.status when given; with read, loads them.</summary>
        private static void LoadFormats(string formatStatus = null, bool read = true)
        {
            // Clearing the private init flag makes the next ReadStatusFormats load the formats
            // again instead of returning early.
            Type parser = typeof(XMLParser);
            parser.GetField("init", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // The ordinal list and the per-sport dictionaries are emptied so no format from an
            // earlier test survives. Each field is either a list or a dictionary, so only one of
            // the two Clear calls acts.
            foreach (string name in new[] { "listNth", "dictFormatStatus", "dictFormatStatusSoccer", "dictFormatStatusHockey", "dictFormatStatusBaseball" })
            {
                object value = parser.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                (value as IList)?.Clear();
                (value as IDictionary)?.Clear();
            }
            // Called with read false, the method only clears the formats and leaves the file in
            // place, so the program start can read it itself.
            if (formatStatus != null)
            {
                File.WriteAllText("format.status", formatStatus);
            }
            if (read)
            {
                try
                {
                    XMLParser.ReadStatusFormats();
                }
                finally
                {
                    // Removed even when reading throws, so later loads fall back to the built-in
                    // formats.
                    File.Delete("format.status");
                }
            }
        }

        /// <summary>
        /// Looks the field up on the runtime type, public or not. A missing name makes GetField
        /// return null and the GetValue call throw, and a wrong T fails the cast.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// The test runs on the UI thread, so DoEvents is needed for timer ticks and
        /// background-worker completions to run while it waits. The loop gives up after 30 seconds,
        /// and the final assert turns that timeout into a failure rather than a hang.
        /// </summary>
        private static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(until());
        }

        private static bool Idle(FormMain form)
        {
            // The window counts as settled only when both hold: the loading panel is gone and no
            // datafeed pass is running.
            return !Field<Panel>(form, "panelLoading").Visible && !Field<System.ComponentModel.BackgroundWorker>(form, "bgWorkerDatafeed").IsBusy;
        }

        /// <summary>Opens the window on the instance, as Program does, and waits for its loading and first read.</summary>
        private static FormMain Open(ReaderInstance instance)
        {
            // The window works from Globals.instances, so the list is replaced by this single
            // instance; the setup test later reads back exactly one saved entry.
            Globals.instances = new AppInstanceList { instance };
            FormMain form = new FormMain();
            form.Settings(instance);
            form.instance = instance.InstanceName;
            form.Show();
            // Waits for the loading and, for an enabled instance, for the first read to finish
            // before the test touches the window.
            Pump(() => Idle(form));
            return form;
        }

        private static void Close(FormMain form)
        {
            // The exit flag is set before the window closes, and the list is emptied so the next
            // test starts from nothing.
            Globals.exit = true;
            form.Close();
            Globals.instances.Clear();
        }

        /// <summary>Shows the button's page and clicks it.</summary>
        private static void Click(FormMain form, string button)
        {
            Button b = Field<Button>(form, button);
            Control page = b.Parent;
            // Climbs the parents to the enclosing tab page, which must exist or the loop reaches
            // null and throws.
            while (!(page is TabPage))
            {
                page = page.Parent;
            }
            // The page is selected first because PerformClick raises Click only when the button
            // can be selected, and a button on a hidden page cannot.
            Field<TabControl>(form, "tabControl").SelectedTab = (TabPage)page;
            b.PerformClick();
        }

        /// <summary>Runs the action answering its dialogs with Yes or OK (text typed into FormURL); returns their messages.</summary>
        private static List<string> Answer(Action action, string text = null)
        {
            List<string> seen = new List<string>();
            // A WinForms timer ticks on the UI thread, so its ticks keep firing inside the modal
            // loop that the action's dialog starts.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The modal forms are copied with ToList before any button is clicked, because
                // closing a dialog changes Application.OpenForms.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A message box form keeps its text in the private field msgbox_text. Other
                    // dialogs, such as the URL prompt, are recorded by their caption.
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                    foreach (TextBox box in dialog.Controls.OfType<TextBox>())
                    {
                        box.Text = text;
                    }
                    // First throws if a dialog has neither a Yes nor an OK button.
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopped even if the action throws, so no stray timer answers a later test's
                // dialogs. An action that shows no dialog returns an empty list.
                timer.Stop();
            }
            return seen;
        }

        /// <summary>Runs Program.Main; once the window has loaded, reads it with look and closes it.</summary>
        private static T RunProgram<T>(Func<FormMain, T> look)
        {
            T seen = default(T);
            EventHandler idle = null;
            // The handler looks for the first FormMain and waits until it is idle. It unhooks
            // itself before calling look, so look runs once, and closing the form ends the message
            // loop so that Main returns.
            idle = delegate
            {
                FormMain form = Application.OpenForms.OfType<FormMain>().FirstOrDefault();
                if (form != null && Idle(form))
                {
                    Application.Idle -= idle;
                    seen = look(form);
                    form.Close();
                }
            };
            Application.Idle += idle;
            // The entry point is invoked with no arguments, which works only for a Main that takes
            // no parameters. The call blocks until the form closes, and seen then holds what look
            // returned.
            typeof(FormMain).Assembly.EntryPoint.Invoke(null, null);
            return seen;
        }

        private static string LastHeartbeat()
        {
            // Reads the StatusDetail of the heartbeat row with the highest ID. The result is null
            // when the table is empty.
            return (string)TestDb.Scalar("SELECT StatusDetail FROM heartbeat ORDER BY ID DESC LIMIT 1");
        }

        [Fact]
        public void StartOpensTheSavedInstanceWithIniPreferencesAndStatusFormats()
        {
            ReaderInstance saved = Instance();
            saved.InstanceName = "Saved";
            saved.ScoreFeedList.Feeds.Add(new ScoreFeedInfo(false, "NFL", "d", "/tmp/none.xml"));
            // Two instances are saved and the program opens the first one, named Saved. The second
            // is left unnamed.
            BLSoft.XmlHelper.Serialize(new AppInstanceList { saved, Instance() }, Globals.instancesFile, true);
            BLSoft.IniFile ini = new BLSoft.IniFile(Path.Combine(BLSoft.Utilities.BaseCommonAppPath(), Globals.SettingsFile));
            ini.WriteValue("Settings", "DeleteLogsOlderThan", 3);
            ini.WriteValue("Settings", "VerboseLogging", true);
            // Only writes format.status without reading it, so the "FINAL" status later on proves
            // that the program start loaded the file itself.
            LoadFormats("Defaults|Final|FINAL|FIN\n", read: false);
            try
            {
                // Column 3 of the feed grid holds the feed URL.
                string[] seen = RunProgram(form => new[] { form.Text, Field<TextBox>(form, "textBoxMysqlUserid").Text, (string)Field<DataGridView>(form, "radGridView1")[3, 0].Value });
                Assert.Equal(new[] { "Saved", TestDb.User, "/tmp/none.xml" }, seen);
                Assert.Equal(3, Globals.DeleteLogsOlderThan);
                Assert.True(Globals.VerboseLogging);
                Parse(Scores("nfl-scores", "nfl-score", "status='Final' segment-number='4'"));
                Assert.Equal("FINAL", Column("status", "NFL"));
            }
            finally
            {
                // The file may still exist if the start never read it, so it is deleted here
                // before the built-in formats are reloaded.
                File.Delete("format.status");
                LoadFormats();
            }
        }

        [Fact]
        public void ExitSavesTheEditedInstanceAndFeedsForTheNextStart()
        {
            // With no instances file and no default-feeds file, the program makes a default
            // instance named Instance1.
            File.Delete(Globals.instancesFile);
            File.Delete(Globals.DefaultFeedsXml);
            string first = RunProgram(form =>
            {
                string name = form.Text;
                Field<TextBox>(form, "textBoxInstance").Text = "Edited";
                // Index 3 of the default feeds comes back after the restart as the NHL row.
                Field<ComboBox>(form, "drpDwnFeeds").SelectedIndex = 3;
                Click(form, "btnAdd");
                return name;
            });
            Assert.Equal("Instance1", first);
            object[] next = RunProgram(form => new object[] { form.Text, Field<DataGridView>(form, "radGridView1")[0, 0].Value, Field<DataGridView>(form, "radGridView1")[1, 0].Value });
            Assert.Equal(new object[] { "Edited", true, "NHL" }, next);
            // The saved file holds just the edited instance, not a second copy.
            Assert.Single(BLSoft.XmlHelper.Deserialize<AppInstanceList>(Globals.instancesFile));
        }

        [Fact]
        public void SetupPageTestsTheConnectionGetsDbInfoAndKeepsTheTimes()
        {
            ReaderInstance instance = Instance();
            instance.InstanceName = "Setup";
            instance.MySQLUserid = "nobody";
            FormMain form = Open(instance);
            try
            {
                Field<TextBox>(form, "textBoxInstance").Text = "Studio B";
                // Editing the name box renames the live instance and the window title at once.
                Assert.Equal(new[] { "Studio B", "Studio B" }, new[] { form.Text, instance.InstanceName });

                // The user id "nobody" fails to connect, which leaves dbOK false. A successful
                // test afterwards also saves the instance, which is why the file then holds the
                // working user id.
                Assert.Equal(new[] { "Could not connect to database." }, Answer(() => Click(form, "buttonTestDBConnect")));
                Assert.False(Field<bool>(form, "dbOK"));
                Field<TextBox>(form, "textBoxMysqlUserid").Text = TestDb.User;
                Assert.Equal(new[] { "Successful connection to database." }, Answer(() => Click(form, "buttonTestDBConnect")));
                Assert.True(Field<bool>(form, "dbOK"));
                Assert.NotNull(Field<PictureBox>(form, "pictureBoxDBStatus").Image);
                Assert.Equal(TestDb.User, BLSoft.XmlHelper.Deserialize<AppInstanceList>(Globals.instancesFile).Single().MySQLUserid);

                string flow = Path.GetTempFileName();
                File.WriteAllText(flow, "<preferences><preference key='DBLocation' value='db.example'/><preference key='DBName' value='scores'/></preferences>");
                // The text typed into the URL prompt is the path of a preferences file. The
                // DBLocation and DBName keys fill the server and database boxes.
                Answer(() => Click(form, "radButtonGetDBInfo"), flow);
                Assert.Equal(new[] { "db.example", "scores" }, new[] { Field<TextBox>(form, "textBoxMysqlServer").Text, Field<TextBox>(form, "textBoxMysqlDatabase").Text });
                File.WriteAllText(flow, "<preferences/>");
                // A preferences file without those keys gives an error message instead.
                Assert.Contains("Couldn't get attributes from that url", Answer(() => Click(form, "radButtonGetDBInfo"), flow));

                Field<DateTimePicker>(form, "timeOnAir").Value = new DateTime(2030, 1, 1, 6, 30, 0);
                Field<DateTimePicker>(form, "timeExpiry").Value = new DateTime(2030, 1, 1, 4, 15, 0);
                // Only the time of day of each picker reaches the instance.
                Assert.Equal(new[] { new TimeSpan(6, 30, 0), new TimeSpan(4, 15, 0) }, new[] { instance.OnAirTime.TimeOfDay, instance.ExpiryTime.TimeOfDay });

                // The update interval has a floor of one minute, and the countdown restarts from it.
                Field<DateTimePicker>(form, "timeUpdateInterval").Value = new DateTime(2030, 1, 1, 0, 0, 20);
                Assert.Equal(TimeSpan.FromMinutes(1), instance.UpdateInterval);
                // Only the prefix is checked, because the countdown may already be running when
                // the text is read.
                Assert.StartsWith("0:01:0", Field<TextBox>(form, "textBoxClock").Text);

                CheckBox deleteExpired = Field<CheckBox>(form, "checkBoxDeleteExpired");
                System.Windows.Forms.Timer timer = Field<System.Windows.Forms.Timer>(form, "timerDeleteExpired");
                deleteExpired.Checked = false;
                Assert.False(timer.Enabled || instance.DeleteExpiredScores);
                // One row expired long ago and one expires far ahead; only the first should be
                // removed.
                TestDb.Execute("REPLACE INTO score (league, datafeed_id, expires) VALUES ('NFL', 950, '2001-01-01'), ('NFL', 951, '2099-01-01')");
                // The delete timer is sped up to 50 ms so its pass runs within the pump's 30
                // seconds.
                timer.Interval = 50;
                deleteExpired.Checked = true;
                Assert.True(instance.DeleteExpiredScores);
                Pump(() => Column("datafeed_id", "NFL", 950) == null);
                Assert.NotNull(Column("datafeed_id", "NFL", 951));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void FeedsPageListsTheDefaultFeedsAndAddsEditsAndRemovesFeeds()
        {
            // With the defaults file removed, the window writes its built-in list of nine feeds.
            // The dropdown and the file both show that list.
            File.Delete(Globals.DefaultFeedsXml);
            ReaderInstance instance = Instance();
            instance.InstanceName = "Feeds";
            FormMain form = Open(instance);
            try
            {
                ComboBox defaults = Field<ComboBox>(form, "drpDwnFeeds");
                Assert.Equal(9, defaults.Items.Count);
                Assert.Equal(9, BLSoft.XmlHelper.Deserialize<ScoreFeedInfoList>(Globals.DefaultFeedsXml).Feeds.Count);

                defaults.SelectedIndex = 0;
                Click(form, "btnAdd");
                // Indexes 0 and 8 of the defaults are the NFL and Odds feeds, added in that order.
                defaults.SelectedIndex = 8;
                Click(form, "btnAdd");
                ScoreFeedInfo feed = instance.ScoreFeedList.Feeds[1];
                Assert.Equal(new[] { "NFL", "Odds" }, instance.ScoreFeedList.Feeds.Select(f => f.FeedName));

                DataGridView grid = Field<DataGridView>(form, "radGridView1");
                grid.CurrentCell = grid[3, 1];
                grid.BeginEdit(false);
                // The spaces around the path are trimmed, and the trimmed text reaches both the
                // feed object and the grid cell.
                grid.EditingControl.Text = "  /tmp/odds.xml ";
                grid.EndEdit();
                Assert.Equal(new[] { "/tmp/odds.xml", "/tmp/odds.xml" }, new[] { feed.Url, (string)grid[3, 1].Value });

                grid.Rows[1].Selected = true;
                // Removing a feed asks for confirmation first. The instance is then saved with
                // only the NFL feed.
                Assert.Equal(new[] { "Delete Selected URL. Are You Sure?" }, Answer(() => Click(form, "btnRemove")));
                Assert.Equal("NFL", instance.ScoreFeedList.Feeds.Single().FeedName);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Single(BLSoft.XmlHelper.Deserialize<AppInstanceList>(Globals.instancesFile).Single().ScoreFeedList.Feeds);

                BLSoft.XmlHelper.Serialize(new ScoreFeedInfoList { Feeds = { new ScoreFeedInfo(true, "Mine", "", "/tmp/mine.xml") } }, Globals.DefaultFeedsXml, true);
                // Calling the private refill reloads the dropdown from the rewritten defaults
                // file, which now holds only "Mine".
                typeof(FormMain).GetMethod("PopulateDefaultFeedsDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                Assert.Equal(new object[] { "Mine" }, defaults.Items.Cast<object>().ToArray());
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ReadNowReadsEachEnabledFeedIntoScoreAndReportsAFailingOne()
        {
            TestDb.Execute("DELETE FROM score WHERE datafeed_id = 900");
            string dir = Path.Combine(Path.GetTempPath(), "BelraFenRead");
            Directory.CreateDirectory(dir);
            string local = Path.Combine(dir, "nfl.xml");
            Scores("nfl-scores", "nfl-score", "status='Final' segment-number='4'").Save(local);
            // These bytes are served by the local http server for every GET.
            byte[] nhl = System.Text.Encoding.UTF8.GetBytes(Scores("nhl-scores", "nhl-score", "status='Final' segment-number='3'").ToString());

            // The http feed, last written 2030-01-01: a HEAD asking If-Modified-Since then or later is answered 304.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            // Binding to port 0 lets the system pick a free port. The probe is stopped again so
            // that HttpListener can take that port.
            probe.Start();
            string prefix = string.Format("http://localhost:{0}/", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(prefix);
            server.Start();
            int gets = 0, heads = 0;
            // Each GET returns the NHL document. Any other request, the reader's HEAD check, is
            // counted, and a HEAD whose If-Modified-Since is not older than the feed's write time
            // gets 304. An older HEAD gets the StatsLastWriteTimeUtc header instead. Exceptions
            // are swallowed so that Stop, which breaks GetContext, simply ends the loop.
            ThreadPool.QueueUserWorkItem(delegate
            {
                while (server.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = server.GetContext();
                        if (context.Request.HttpMethod == "GET")
                        {
                            Interlocked.Increment(ref gets);
                            context.Response.OutputStream.Write(nhl, 0, nhl.Length);
                        }
                        else
                        {
                            Interlocked.Increment(ref heads);
                            if (DateTime.Parse(context.Request.Headers["If-Modified-Since"] ?? "2000-01-01").Year >= 2030)
                            {
                                context.Response.StatusCode = 304;
                            }
                            else
                            {
                                context.Response.AddHeader("StatsLastWriteTimeUtc", "2030-01-01T00:00:00Z");
                            }
                        }
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            });

            ReaderInstance instance = Instance();
            instance.InstanceName = "Read";
            instance.Enabled = true;
            instance.ScoreFeedList.Feeds.Add(new ScoreFeedInfo(true, "NFL", "", local));
            instance.ScoreFeedList.Feeds.Add(new ScoreFeedInfo(true, "NHL", "", prefix + "feed?file=nhl.xml"));
            // The Broken feed starts disabled, so the first passes succeed; it is enabled later to
            // produce the error.
            instance.ScoreFeedList.Feeds.Add(new ScoreFeedInfo(false, "Broken", "", Path.Combine(dir, "missing.xml")));
            instance.ScoreFeedList.Feeds.Add(new ScoreFeedInfo(true, "Plain", "", prefix + "plain.xml"));
            // Saving read documents is switched on so the test can check the files written under
            // the subfolder named for each feed.
            Globals.SaveXmlFiles = true;
            Globals.SaveXmlFilePath = dir;
            FormMain form = null;
            try
            {
                // Opening an enabled instance reads its feeds once.
                form = Open(instance);
                Assert.Equal(new[] { "Final", "Final" }, new[] { Column("status", "NFL"), Column("status", "NHL") });
                // An http feed with a file parameter is saved under that parameter's name, here
                // the nhl subfolder.
                Assert.Single(Directory.GetFiles(Path.Combine(dir, "nhl")));
                // An http feed with no file parameter is saved under its own name.
                Assert.Single(Directory.GetFiles(Path.Combine(dir, "plain")));
                TextBox status = Field<TextBox>(form, "textBoxStatus");
                Assert.EndsWith("Feeds read successfully.", status.Text);

                // A local path is read on every pass, the unchanged http feed is not fetched again.
                TestDb.Execute("DELETE FROM score WHERE datafeed_id = 900");
                // The rewritten file carries a later second in its stamp, so it passes the
                // timestamp gate and the row deleted above comes back.
                Scores("nfl-scores", "nfl-score", "status='Final' segment-number='4'", second: 5).Save(local);
                Click(form, "buttonReadNow");
                Pump(() => Idle(form));
                Assert.EndsWith("Feeds read successfully.", status.Text);
                Assert.Equal("Feeds read successfully.", LastHeartbeat());
                // The NHL row stays gone because the HEAD got 304 and the document was not
                // fetched. The two GETs counted are the NHL and Plain fetches from the first pass.
                Assert.Equal(new object[] { "Final", null }, new[] { Column("status", "NFL"), Column("status", "NHL") });
                Assert.Equal(2, gets);

                // A feed added while the pass waits on the http feed leaves the pass going on.
                instance.ScoreFeedList.Feeds[2].Enabled = true;
                int checks = heads;
                Click(form, "buttonReadNow");
                // Waiting for a new HEAD proves that the pass is in progress before the feed is
                // added.
                Pump(() => heads > checks);
                Field<ComboBox>(form, "drpDwnFeeds").SelectedIndex = 0;
                Click(form, "btnAdd");
                Pump(() => Idle(form));
                Assert.Contains("Error Loading XML File: '" + Path.Combine(dir, "missing.xml") + "'", status.Text);
                // The heartbeat detail begins with the instance name followed by the error.
                Assert.StartsWith("Read: Error Loading XML File", LastHeartbeat());
            }
            finally
            {
                Globals.SaveXmlFiles = false;
                server.Stop();
                Directory.Delete(dir, true);
                if (form != null)
                {
                    Close(form);
                }
            }
        }

        [Fact]
        public void PlayPauseStopsAndRestartsTheReader()
        {
            ReaderInstance instance = Instance();
            instance.InstanceName = "Play";
            instance.Enabled = true;
            FormMain form = Open(instance);
            try
            {
                // The state is read as Enabled, the play-pause button's image index, whether the
                // datafeed timer runs, and whether Read Now is enabled.
                Func<object[]> state = () => new object[] { instance.Enabled, Field<Button>(form, "radButtonPlayPause").ImageIndex, Field<System.Windows.Forms.Timer>(form, "timerDatafeed").Enabled, Field<Button>(form, "buttonReadNow").Enabled };
                Assert.Equal(new object[] { true, 3, true, true }, state());
                Click(form, "radButtonPlayPause");
                Assert.Equal(new object[] { false, 0, false, false }, state());
                Assert.Equal("Reader Manually Disabled", LastHeartbeat());
                Click(form, "radButtonPlayPause");
                Assert.Equal(new object[] { true, 3, true, true }, state());
                Assert.Equal("Reader Manually Enabled", LastHeartbeat());

                // Paused while a pass runs: its end leaves the reader paused.
                Click(form, "buttonReadNow");
                // Pausing right after Read Now lands while the pass is still running.
                Click(form, "radButtonPlayPause");
                Pump(() => Idle(form));
                Assert.Equal(new object[] { false, 0, false, false }, state());
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void TestDbConnectionKeepsAPausedReaderPaused()
        {
            ReaderInstance instance = Instance();
            instance.InstanceName = "Paused";
            FormMain form = Open(instance);
            try
            {
                // The instance here is disabled, so a successful connection test must neither
                // start the timer nor enable Read Now.
                Assert.Equal(new[] { "Successful connection to database." }, Answer(() => Click(form, "buttonTestDBConnect")));
                Assert.False(Field<System.Windows.Forms.Timer>(form, "timerDatafeed").Enabled);
                Assert.False(Field<Button>(form, "buttonReadNow").Enabled);
            }
            finally
            {
                Close(form);
            }
        }

        [Theory]
        [InlineData("nfl-scores", "nfl-score", "status='Pre-Game'", Regular, "7:05PM", "7:05PM")]
        [InlineData("nfl-scores", "nfl-score", "status='In-Progress' segment-number='2' minutes='12' seconds='7.9'", Regular, "12:07 2nd", "2nd")]
        [InlineData("nfl-scores", "nfl-score", "status='Final' segment-number='5'", Regular, "Final(OT)", "F(OT)")]
        [InlineData("cfb-scores", "cfb-score", "status='Final' segment-number='6'", Regular, "Final(2OT)", "F(2OT)")]
        [InlineData("cfl-scores", "cfl-score", "status='In-Progress' segment-number='3' minutes='0' seconds='0'", Regular, "End 3rd", "3rd")]
        [InlineData("nba-scores", "nba-score", "status='In-Progress' segment-number='5' minutes='3' seconds='0'", Regular, "3:00 OT", "OT")]
        [InlineData("cbk-scores", "cbk-score", "status='Final' segment-number='3'", Regular, "Final(OT)", "F(OT)")]
        [InlineData("nhl-scores", "nhl-score", "status='Final' segment-number='5'", Regular, "Final(SO)", "F(SO)")]
        [InlineData("nhl-scores", "nhl-score", "status='In-Progress' segment-number='5' minutes='4' seconds='10'", "<gametype type='Postseason'/>", "4:10 2OT", "2OT")]
        [InlineData("baseball-mlb-scores", "baseball-mlb-score", "status='In-Progress' segment-number='3' segment-division='Top'", Regular, "Top 3rd", "Top 3rd")]
        [InlineData("baseball-mlb-scores", "baseball-mlb-score", "status='Final' segment-number='11'", Regular, "Final(11)", "F(11)")]
        [InlineData("baseball-mlb-scores", "baseball-mlb-score", "status='Final' segment-number='9'", "<double-header double-header='true'/><double-header-game-number number='2'/>", "Final - Game 2", "F")]
        [InlineData("soccer-ifb-scores", "ifb-score", "status='Pre-Game'", Regular, "7:05PM", "7:05PM")]
        [InlineData("soccer-ifb-scores", "ifb-score", "status='In-Progress' period='2' minutes='91' seconds='0'", Regular, "90'+", "90'+")]
        [InlineData("soccer-ifb-scores", "ifb-score", "status='Half-Over' period='1'", Regular, "Half", "H")]
        [InlineData("soccer-ifb-scores", "ifb-score", "status='Final' period='3'", Regular, "Final(ET)", "F(ET)")]
        public void EachLeaguesStatusIsWrittenInTheInstancesFormat(string list, string game, string state, string extra, string normal, string shortStatus)
        {
            // Built-in formats are restored because another test may have loaded overrides from a
            // file.
            LoadFormats();
            TestDb.Execute("DELETE FROM score WHERE datafeed_id = 900");
            // The same document is parsed in the Normal format and then in the Short format. The
            // second parse updates the one row keyed by league and id, which is what the count of
            // 1 checks.
            Parse(Scores(list, game, state, extra), GameStatusFormat.Normal);
            Assert.Equal(normal, Column("status"));
            Parse(Scores(list, game, state, extra), GameStatusFormat.Short);
            Assert.Equal(shortStatus, Column("status"));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Scalar("SELECT COUNT(*) FROM score WHERE datafeed_id = 900")));
            // A pre-game row stores an empty visiting score, while any other state stores the 7
            // from the team block.
            Assert.Equal(state.Contains("Pre-Game") ? "" : "7", Column("v_score"));
            // The expiry is set to noon on the day after the game's date.
            Assert.Equal(new DateTime(2030, 1, 6, 12, 0, 0), Column("expires"));
        }

        [Fact]
        public void SoccerLeagueOutsideTheListIsSkippedAndNatlIsStoredAsWorldCup()
        {
            LoadFormats();
            TestDb.Execute("DELETE FROM score WHERE datafeed_id = 900");
            // A soccer league alias outside the accepted list writes no row at all.
            Parse(Scores("soccer-ifb-scores", "ifb-score", "status='Final' period='2'", league: "xyz"));
            Assert.Null(Column("status"));
            Parse(Scores("soccer-ifb-scores", "ifb-score", "status='Final' period='2'", league: "natl"));
            // The natl alias is stored under the league NATL_WCUP.
            Assert.Equal("Final", Column("status", "NATL_WCUP"));
        }

        [Fact]
        public void SameScoresDocumentIsReadOnceWhileCheckXMLDateTimeIsOn()
        {
            LoadFormats();
            TestDb.Execute("DELETE FROM score WHERE datafeed_id = 900");
            DatabaseAccessor db = new DatabaseAccessor(Instance());
            XDocument doc = Scores("nfl-scores", "nfl-score", "status='Final' segment-number='4'", second: 7);
            DateTime last = DateTime.MinValue;
            XMLParser.ParseScores(db, doc, ref last);
            // ParseScores sets last to the document stamp: the 7 passed in appears as the seconds.
            Assert.Equal(new DateTime(2030, 1, 1, 0, 0, 7), last);
            TestDb.Execute("UPDATE score SET status = 'X' WHERE datafeed_id = 900");
            // The same stamp does not pass the gate a second time, so the hand-set status X
            // survives.
            XMLParser.ParseScores(db, doc, ref last);
            Assert.Equal("X", Column("status"));
            // Turning the gate off lets the same document through again, and the flag is restored
            // in finally because it is global.
            Globals.CheckXMLDateTime = false;
            try
            {
                XMLParser.ParseScores(db, doc, ref last);
            }
            finally
            {
                Globals.CheckXMLDateTime = true;
            }
            Assert.Equal("Final", Column("status"));
        }

        [Fact]
        public void OddsGiveTheFavouritesSpreadOrPickAndTheMoneyLineForNhlAndMlb()
        {
            TestDb.Execute("DELETE FROM score WHERE datafeed_id BETWEEN 901 AND 904");
            // Each game's current line gives the favourite by fav-id, matched against the
            // team-code ids (1 visiting, 2 home), together with its points, both money lines and
            // the total. The opening line is not used for these columns.
            string game = "<game sport='{0}'><gamecode code='{1}'/><visiting-team><team-code id='1'/></visiting-team><home-team><team-code id='2'/></home-team>" +
                "<lines><line><current-line fav-id='{2}' fav-pts='{3}' away-money='-150' home-money='-120' total='44.5'/><opening-line fav-id='1' fav-pts='9' total='1'/></line></lines></game>";
            XDocument doc = XDocument.Parse("<sports-statistics><sports-odds><date year='2030' month='1' date='1'/><time hour='0' minute='0' second='1'/>" +
                string.Format(game, "NFL", 901, 2, "3.5") + string.Format(game, "NBA", 902, 1, "0") +
                string.Format(game, "NHL", 903, 1, "1.5") + string.Format(game, "MLB", 904, 2, "1.5") + "</sports-odds></sports-statistics>");
            DatabaseAccessor db = new DatabaseAccessor(Instance());
            DateTime last = DateTime.MinValue;
            XMLParser.ParseScores(db, doc, ref last);
            // NFL: the home favourite's 3.5 goes to h_odds, v_odds stays null, and the total 44.5
            // comes from the current line.
            Assert.Equal(new object[] { DBNull.Value, "3.5", "44.5" }, new[] { Column("v_odds", "NFL", 901), Column("h_odds", "NFL", 901), Column("total", "NFL", 901) });
            // A favourite at 0 points is written as PICK on the favourite's side.
            Assert.Equal("PICK", Column("v_odds", "NBA", 902));
            // For NHL, the visiting favourite gets the away money line rather than its points.
            Assert.Equal("-150", Column("v_odds", "NHL", 903));
            // For MLB, the home favourite gets the home money line and the visiting side stays
            // null.
            Assert.Equal(new object[] { DBNull.Value, "-120" }, new[] { Column("v_odds", "MLB", 904), Column("h_odds", "MLB", 904) });
            // Odds are gated by their timestamp even with CheckXMLDateTime off.
            TestDb.Execute("UPDATE score SET total = 'X' WHERE datafeed_id = 901");
            Globals.CheckXMLDateTime = false;
            XMLParser.ParseScores(db, doc, ref last);
            Globals.CheckXMLDateTime = true;
            // The total stays X because last already holds this document's stamp. The odds path
            // keeps its gate even with CheckXMLDateTime off.
            Assert.Equal("X", Column("total", "NFL", 901));
        }

        [Fact]
        public void FormatStatusFileOverridesTheBuiltInFormats()
        {
            TestDb.Execute("DELETE FROM score WHERE datafeed_id = 900");
            // Each file line is a format group followed by its entries. The nth line lists 25
            // ordinals, "#1" through "#25", which replace the built-in ordinal words.
            LoadFormats("Defaults|Final|FINAL|FIN\nBaseball|Top Inning|T<n>|^<n>\nnth|" + string.Join("|", Enumerable.Range(1, 25).Select(i => "#" + i)));
            try
            {
                Parse(Scores("nfl-scores", "nfl-score", "status='In-Progress' segment-number='2' minutes='1' seconds='2'"));
                // The second-quarter ordinal now reads "#2" in place of "2nd".
                Assert.Equal("1:02 #2", Column("status"));
                Parse(Scores("nfl-scores", "nfl-score", "status='Final' segment-number='4'"));
                Assert.Equal("FINAL", Column("status"));
                Parse(Scores("baseball-mlb-scores", "baseball-mlb-score", "status='In-Progress' segment-number='3' segment-division='Top'"), GameStatusFormat.Short);
                // The Short format uses the last entry of the Top Inning line, with <n> set to the
                // inning number 3.
                Assert.Equal("^3", Column("status"));
            }
            finally
            {
                // Reloads the built-in formats, since the file was deleted right after reading.
                LoadFormats();
            }
        }
    }
}
