/*
 * Drives the reader's windows end to end from xUnit. It opens FormMDI, pumps the WinForms message
 * loop until startup work finishes, and invokes private menu handlers through reflection, then
 * checks what landed in instances.xml and settings.ini. The constructor points every shared
 * Globals path at a fresh temporary folder and resets the flags each test depends on. Dispose
 * closes any forms still open and deletes that folder. Message boxes are answered by a timer that
 * records their text, because the handlers show them modally and would otherwise block. The
 * remaining tests check schedule parsing, file-name parsing, the schedule file cache and small
 * extension methods without any window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using BLSoft;
using CylaLio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SYVIVO Program Reader: its jobs driven through FormMDI and FormMain, and the rules of its
    /// public classes. instances.xml and settings.ini are pointed at a temporary folder.
    /// </summary>
    public class CylaLioTests : IDisposable
    {
        /// <summary>
        /// Unique for each test, because xUnit constructs the class again for every test, so no
        /// test sees files left by another.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cylalio-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Read from the assembly under test, so status and update messages can be matched without
        /// hard-coding the product name.
        /// </summary>
        private static readonly string Product = typeof(FormMDI).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;

        public CylaLioTests()
        {
            Directory.CreateDirectory(dir);
            // Globals is static state shared by every test, and each field is set here so one
            // test's outcome never depends on what an earlier test left behind.
            Globals.instancesFile = Path.Combine(dir, "instances.xml");
            Globals.SettingsFile = Path.Combine(dir, "settings.ini");
            Globals.exit = false;
            Globals.instances = new List<MultiInstance>();
            Globals.DeleteLogsOlderThan = 10;
            Globals.VerboseLogging = false;
            Globals.UpdateExistingPrograms = true;
            Globals.Version = string.Empty;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Set before each Close, and reset to false by the constructor of the next test.
                Globals.exit = true;
                form.Close();
            }
            // The recursive delete removes instances.xml, settings.ini and any other file a test
            // wrote into the folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs the message loop until the condition holds or 20 seconds pass, sleeping 10 ms
        /// between rounds. The final assert turns a timeout into a test failure rather than a hang.
        /// </summary>
        private static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(until());
        }

        /// <summary>
        /// Reads a non-public instance field of the object's runtime type. A wrong name makes
        /// GetField return null, and the call then fails with NullReferenceException.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Invokes a non-public instance method by name, such as a click handler that takes a
        /// sender and EventArgs.
        /// </summary>
        private static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Answers every message box that opens while the timer runs and records its text.
        /// </summary>
        private Timer Answer(DialogResult result)
        {
            // A WinForms timer ticks on the UI thread, and a modal message box runs its own
            // message loop, so ticks keep firing while the handler under test is blocked in the
            // box.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Joins every private string field of the box with "|", so a test can match
                    // the box's text with Contains.
                    this.messages.Add(string.Join("|", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                    // Setting DialogResult on a modal form closes it, and the call that showed it
                    // returns this result.
                    box.DialogResult = result;
                }
            };
            timer.Start();
            // The caller disposes the timer with using, which stops it once the handlers have
            // returned.
            return timer;
        }

        private static FormMDI StartMdi()
        {
            FormMDI mdi = new FormMDI();
            mdi.Show();
            // Startup counts as finished once at least one child window exists and the status
            // label has text.
            Pump(() => mdi.MdiChildren.Length > 0 && ((ToolStripStatusLabel)Field(mdi, "toolStripStatusLabel1")).Text.Length > 0);
            return mdi;
        }

        private static string[] SavedNames()
        {
            // Reads the file back as an array, so the result reflects what was saved, not the
            // in-memory Globals.instances.
            return XmlHelper.Deserialize<MultiInstance[]>(Globals.instancesFile).Select(i => i.InstanceName).ToArray();
        }

        [Fact]
        public void Start_RestoresInstancesAndPreferencesAndFlushesOldLogs()
        {
            // These stored values differ from the defaults the constructor set. The checked menu
            // item and the rewritten version below therefore prove that startup read settings.ini
            // and then rewrote it.
            Globals.VerboseLogging = true;
            Globals.Version = "0.1";
            Globals.WriteInitPreferences();
            // Turned off again so that a checked menu item can only come from the file.
            Globals.VerboseLogging = false;
            XmlHelper.Serialize(new List<MultiInstance> { new MultiInstance { InstanceName = "North" }, new MultiInstance { InstanceName = "South" } }, Globals.instancesFile, true);
            // Named for a day far older than the ten-day limit set in the constructor, so the
            // startup cleanup must remove it.
            string oldLog = Path.Combine(ErrorLog.LogFolder, "20000101.log");
            File.WriteAllText(oldLog, "old");

            FormMDI mdi = StartMdi();

            Assert.Equal(new[] { "North", "South" }, mdi.MdiChildren.Select(f => f.Text).OrderBy(t => t));
            Assert.Equal(new[] { "North", "South" }, Globals.instances.Select(i => i.InstanceName));
            Assert.True(((Telerik.WinControls.UI.RadMenuItem)Field(mdi, "radMenuItemVerboseLogging")).IsChecked);
            // At startup the stored "0.1" is replaced by the assembly's informational version.
            Assert.Equal(typeof(FormMDI).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, new IniFile(Globals.SettingsFile).ReadValue("Settings", "Version", ""));
            Assert.False(File.Exists(oldLog));
            Assert.Contains(Product, ((ToolStripStatusLabel)Field(mdi, "toolStripStatusLabel1")).Text);
            mdi.Close();
        }

        [Fact]
        public void File_NewDeleteClearCacheAndExit()
        {
            FormMDI mdi = StartMdi();
            // With no instances.xml in the folder, startup creates one default instance.
            Assert.Equal("Instance1", mdi.MdiChildren.Single().Text);
            // The cache lives under the shared common application folder, so a unique name keeps
            // runs apart, and the folder is removed right after.
            string name = "Cache" + Guid.NewGuid().ToString("N");
            Call(mdi, "AddNewInstance", name);
            Assert.Equal(new[] { "Instance1", name }, SavedNames());

            string cacheDir = Directory.CreateDirectory(Path.Combine(Utilities.BaseCommonAppPath(), name, "20240101")).FullName;
            File.WriteAllText(Path.Combine(cacheDir, "SYVIVOScheduleFileInfo.xml"), "<x/>");
            File.WriteAllText(Path.Combine(cacheDir, "keep.xml"), "<x/>");
            // Clearing the cache deletes only files named SYVIVOScheduleFileInfo.xml and leaves
            // other files in the dated folders.
            Call(mdi, "radMenuItemClearDataCache_Click", mdi, EventArgs.Empty);
            Assert.Equal(new[] { "keep.xml" }, Directory.GetFiles(cacheDir).Select(Path.GetFileName));
            Directory.Delete(Path.GetDirectoryName(cacheDir), true);

            using (Answer(DialogResult.No))
            {
                // Answering No leaves both windows open and records exactly one prompt.
                Call(mdi, "radMenuItemDeleteInstance_Click", mdi, EventArgs.Empty);
            }
            Assert.Equal(2, mdi.MdiChildren.Length);
            Assert.Contains("Are you sure you want to delete this instance?", this.messages.Single());
            using (Answer(DialogResult.Yes))
            {
                // Answering Yes deletes the instance of the active window, which is the one just
                // added, and saves the list at once.
                Call(mdi, "radMenuItemDeleteInstance_Click", mdi, EventArgs.Empty);
            }
            Assert.Equal(new[] { "Instance1" }, mdi.MdiChildren.Select(f => f.Text));
            Assert.Equal(new[] { "Instance1" }, SavedNames());

            // Deleted first, so its reappearance shows that exit writes the settings again.
            File.Delete(Globals.SettingsFile);
            Call(mdi, "radMenuItemExit_Click", mdi, EventArgs.Empty);
            Assert.Equal(new[] { "Instance1" }, SavedNames());
            Assert.True(File.Exists(Globals.SettingsFile));
        }

        [Fact]
        public void Preferences_OkWritesTheThreeSettings()
        {
            // Shown non-modally, so the OK button's click runs without blocking the test.
            FormPreferences form = new FormPreferences();
            form.Show();
            ((NumericUpDown)Field(form, "numericUpDownDeleteLogsOlderThan")).Value = 30;
            ((CheckBox)Field(form, "checkBoxVerboseLogging")).Checked = true;
            ((CheckBox)Field(form, "checkBoxUpdateExistingPrograms")).Checked = false;
            ((Button)Field(form, "radButtonOK")).PerformClick();

            IniFile ini = new IniFile(Globals.SettingsFile);
            Assert.Equal(30, ini.ReadValue("Settings", "DeleteLogsOlderThan", 0));
            Assert.True(ini.ReadValue("Settings", "VerboseLogging", false));
            // This key is written with spaces, unlike the other two.
            Assert.False(ini.ReadValue("Settings", "Update Existing Programs", true));
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void Help_VerboseLoggingReleaseNotesAndCheckForUpdates()
        {
            // The updates file lies outside the temporary folder, so its content is saved here and
            // restored in finally.
            string updates = CheckForUpdates.UpdatesFile;
            string saved = File.Exists(updates) ? File.ReadAllText(updates) : null;
            // Lists this product at a far higher version, so the startup check reports an update
            // and turns the status label into a link.
            File.WriteAllText(updates, string.Format("<updates><product name=\"{0}\" version=\"999.0\" installer=\"http://example.invalid/setup.exe\" /></updates>", Product));
            try
            {
                FormMDI mdi = StartMdi();
                ToolStripStatusLabel status = (ToolStripStatusLabel)Field(mdi, "toolStripStatusLabel1");
                Assert.Equal("An update is available for " + Product, status.Text);
                Assert.True(status.IsLink);

                using (Answer(DialogResult.OK))
                {
                    Call(mdi, "radMenuItemReleaseNotes_Click", mdi, EventArgs.Empty);
                    Call(mdi, "radMenuItemCheckForUpdates_Click", mdi, EventArgs.Empty);
                    // A second request while the check still runs is reported by that check.
                    Call(mdi, "radMenuItemCheckForUpdates_Click", mdi, EventArgs.Empty);
                    // The update check reports asynchronously, so the loop runs until both
                    // messages have been answered. The release notes box comes first.
                    Pump(() => this.messages.Count == 2);
                }
                Assert.Contains("Release notes are unavailable.", this.messages[0]);
                Assert.Contains("An update is available for ", this.messages[1]);

                // Written only when the checked state differs from the stored value.
                File.Delete(Globals.SettingsFile);
                // Calling the handler alone leaves the checked state equal to the stored value, so
                // nothing is written and the file stays absent.
                Call(mdi, "radMenuItemVerboseLogging_Click", mdi, EventArgs.Empty);
                Assert.False(File.Exists(Globals.SettingsFile));
                ((ToolStripMenuItem)Field(mdi, "radMenuItemVerboseLogging")).PerformClick();
                Assert.True(new IniFile(Globals.SettingsFile).ReadValue("Settings", "VerboseLogging", false));
                mdi.Close();
            }
            finally
            {
                // Restores the updates file to its earlier content, or removes it if there was
                // none before.
                if (saved == null)
                    File.Delete(updates);
                else
                    File.WriteAllText(updates, saved);
            }
        }

        [Fact]
        public void InstanceWindow_EditsAreSavedAtExitAndComeBack()
        {
            FormMDI mdi = StartMdi();
            FormMain child = (FormMain)mdi.MdiChildren.Single();
            // GetInstance returns the object the window edits. Setting its properties and then
            // raising the change handler mirrors an edit in the property grid, and the handler
            // also renames the window.
            MultiInstance edited = child.GetInstance();
            edited.InstanceName = "Edited";
            edited.SYVIVOFolder = "/srv/syvivo";
            edited.ReadDays = 3;
            edited.UpdateInterval = new TimeSpan(0, 20, 0);
            edited.MySQLServer = "db.example";
            Call(child, "propertyGridInstance_PropertyValueChanged", child, null);
            Assert.Equal("Edited", child.Text);
            mdi.Close();

            // After close, the global list no longer holds the edited object, so the values
            // checked after the restart must come from instances.xml.
            Assert.NotSame(edited, Globals.instances.Single());
            // Cleared again, as the constructor does, before the second start.
            Globals.exit = false;
            mdi = StartMdi();
            MultiInstance back = ((FormMain)mdi.MdiChildren.Single()).GetInstance();
            Assert.Equal(new object[] { "Edited", "/srv/syvivo", 3, new TimeSpan(0, 20, 0), "db.example" }, new object[] { back.InstanceName, back.SYVIVOFolder, back.ReadDays, back.UpdateInterval, back.MySQLServer });
            mdi.Close();
        }

        [Fact]
        public void Schedule_ReadsBlocksIncludingOnePastMidnight()
        {
            // Entry 1 puts a space between date and time and carries every optional child element.
            // Entry 2 uses the T form.
            string xml = "<SCHEDULE><ScheduleIdentification><StnID>ST1</StnID></ScheduleIdentification><ScheduleListing>" +
                "<ScheduleEntry EntryID=\"1\"><BlkTitle>Late</BlkTitle><BlkTime Start=\"2024-03-15 23:30:00\" Duration=\"01:00:00\" />" +
                "<EntryAttrTvListing X=\"1\" /><SchHighlights /><Simulcast /><BrimsUser /><EntryDate /></ScheduleEntry>" +
                "<ScheduleEntry EntryID=\"2\"><BlkTime Start=\"2024-03-16T00:30:00\" Duration=\"00:30:00\" /></ScheduleEntry>" +
                "</ScheduleListing></SCHEDULE>";
            SYVIVOSchedule schedule;
            using (StringReader reader = new StringReader(xml))
            {
                schedule = (SYVIVOSchedule)new XmlSerializer(typeof(SYVIVOSchedule)).Deserialize(reader);
            }
            ScheduleEntry late = schedule.ScheduleListing.ScheduleEntry[0];
            Assert.Equal("ST1", schedule.ScheduleIdentification.StnID);
            Assert.Equal(new DateTime(2024, 3, 15, 23, 30, 0), late.BlkTime.StartTime);
            // EndTime is start plus duration: 23:30 plus 01:00:00 gives 00:30 on the next day.
            Assert.Equal(new DateTime(2024, 3, 16, 0, 30, 0), late.BlkTime.EndTime);
            Assert.NotNull(late.EntryAttrTvListing);
            // A start in the T form is not parsed, and with no start there is no end either.
            Assert.Null(schedule.ScheduleListing.ScheduleEntry[1].BlkTime.StartTime);
            Assert.Null(schedule.ScheduleListing.ScheduleEntry[1].BlkTime.EndTime);
        }

        [Fact]
        public void ScheduleFileVersionInfo_DayAndVersionFromName()
        {
            // A lowercase t between day and time yields both the day and the full version stamp.
            ScheduleFileVersionInfo info = new ScheduleFileVersionInfo("I", "ST1_20240315t143000.xml");
            Assert.Equal(new DateTime(2024, 3, 15), info.Time);
            Assert.Equal(new DateTime(2024, 3, 15, 14, 30, 0), info.Version);

            // An uppercase T still yields the day but no version.
            info = new ScheduleFileVersionInfo("I", "ST1_20240315T143000.xml");
            Assert.Equal(new DateTime(2024, 3, 15), info.Time);
            Assert.Null(info.Version);

            // Month 13 is not a date, so neither value is set.
            info = new ScheduleFileVersionInfo("I", "ST1_20241315.xml");
            Assert.Null(info.Time);
            Assert.Null(info.Version);
        }

        [Fact]
        public void ScheduleFileInfo_KeysAndRoundTrip()
        {
            ScheduleFileInfo info = new ScheduleFileInfo();
            DateTime stamp = new DateTime(2024, 3, 15, 8, 0, 0);
            info.Add("a.xml", stamp);
            info.Add("b.xml", stamp);
            info.Update("a.xml", stamp.AddHours(1));
            // Update changes only existing keys, so an unknown name is not added.
            info.Update("unknown.xml", stamp);
            Assert.False(info.ContainsKey("unknown.xml"));

            string path = Path.Combine(this.dir, "SYVIVOScheduleFileInfo.xml");
            XmlHelper.Serialize(info, path, true);
            ScheduleFileInfo back = XmlHelper.Deserialize<ScheduleFileInfo>(path);
            DateTime value;
            Assert.True(back.TryGet("a.xml", out value));
            Assert.Equal(stamp.AddHours(1), value);

            // Returns true when it removed at least one key, and false when nothing was left to
            // remove.
            Assert.True(back.ClearAllExcept(new List<string> { "a.xml" }));
            Assert.False(back.ClearAllExcept(new List<string> { "a.xml" }));
            Assert.Equal(new[] { "a.xml" }, back.TimeStamp.Keys);
        }

        [Fact]
        public void Extensions_StartOfWeekAndTruncate()
        {
            // 17 March 2024 is a Sunday, so a week starting on Monday begins on 11 March, and the
            // result drops the time of day.
            Assert.Equal(new DateTime(2024, 3, 11), new DateTime(2024, 3, 17, 9, 0, 0).StartOfWeek(DayOfWeek.Monday));
            Assert.Equal(new DateTime(2024, 3, 17), new DateTime(2024, 3, 17, 9, 0, 0).StartOfWeek(DayOfWeek.Sunday));
            // The expected value shows the cut falling back to a word break before the suffix: 12
            // minus 3 leaves "hello wor", which is cut back to "hello".
            Assert.Equal("hello...", "hello world again".Truncate(12, "..."));
            // With no word break in the kept part, only the suffix remains.
            Assert.Equal("..", "abcdefghij".Truncate(5, ".."));
            // The input is trimmed first and returned without a suffix when it fits.
            Assert.Equal("short", " short ".Truncate(10, "..."));
        }

        [Fact]
        public void MultiInstance_UpdateIntervalRoundTripAndFallback()
        {
            MultiInstance instance = new MultiInstance { UpdateInterval = new TimeSpan(1, 30, 0) };
            string path = Path.Combine(this.dir, "one.xml");
            XmlHelper.Serialize(instance, path, true);
            // UpdateInterval is stored through its string form as hh:mm:ss.
            Assert.Contains("<UpdateInterval>01:30:00</UpdateInterval>", File.ReadAllText(path));
            Assert.Equal(new TimeSpan(1, 30, 0), XmlHelper.Deserialize<MultiInstance>(path).UpdateInterval);

            // A string that does not parse makes UpdateInterval fall back to one hour.
            instance.UpdateIntervalString = "not a time";
            Assert.Equal(new TimeSpan(1, 0, 0), instance.UpdateInterval);
        }
    }
}
