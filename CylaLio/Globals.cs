/*
 * Holds process-wide settings in static fields, loaded from and saved to an INI file under the
 * common application data path, and defines MultiInstance, one database connection with its update
 * schedule. ReadInitPreferences should run before the fields are used, or they keep the defaults
 * set here. WriteInitPreferences saves only some of them. The static instances list and the
 * instancesFile path are left for other code to fill and store. MultiInstance is shaped for
 * XmlSerializer, with its TimeSpan carried through a string property.
 */
using BLSoft;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CylaLio
{
    public class Globals
    {
        public static bool exit = false;
        public static string SettingsFile = "settings.ini";
        /// <summary>
        /// Creating the directory makes sure CommonAppDataPath exists. Taking its Parent drops the
        /// product-version folder that WinForms appends, so instances.xml sits in a folder shared
        /// across versions. This runs once, when Globals is first touched.
        /// </summary>
        static string dataDir = System.IO.Directory.CreateDirectory(System.Windows.Forms.Application.CommonAppDataPath).Parent.FullName;
        public static string instancesFile = System.IO.Path.Combine(dataDir, "instances.xml");
        public static List<MultiInstance> instances = new List<MultiInstance>();

        public static int DeleteLogsOlderThan = 10;
        public static bool VerboseLogging = false;
        public static bool AdminMode = false;
        /// <summary>
        /// Defaults to five in the morning.
        /// </summary>
        public static System.TimeSpan DayStartTime = new System.TimeSpan(5, 0, 0);
        public static bool UpdateExistingPrograms = true;
        public static string Version = string.Empty;
        public static bool DeleteExistingPrograms = false;

        public static void ReadInitPreferences()
        {
            IniFile ini = new IniFile(System.IO.Path.Combine(Utilities.BaseCommonAppPath(), SettingsFile));
            if (ini != null)
            {
                DeleteLogsOlderThan = ini.ReadValueSaveIfMissing("Settings", "DeleteLogsOlderThan", DeleteLogsOlderThan);
                VerboseLogging = ini.ReadValueSaveIfMissing("Settings", "VerboseLogging", VerboseLogging);
                // Administrator and Version use ReadValue rather than ReadValueSaveIfMissing.
                // WriteInitPreferences never writes Administrator, so it only changes when the
                // file is edited.
                AdminMode = ini.ReadValue("Settings", "Administrator", AdminMode);
                DayStartTime = ini.ReadValueSaveIfMissing("Settings", "DayStartTime", DayStartTime);
                UpdateExistingPrograms = ini.ReadValueSaveIfMissing("Settings", "Update Existing Programs", UpdateExistingPrograms);
                Version = ini.ReadValue("Settings", "Version", Version);
            }
        }

        /// <summary>
        /// Saves four settings. DayStartTime, Administrator and DeleteExistingPrograms are not
        /// written here.
        /// </summary>
        public static void WriteInitPreferences()
        {
            IniFile ini = new IniFile(System.IO.Path.Combine(Utilities.BaseCommonAppPath(), SettingsFile));
            if (ini != null)
            {
                ini.WriteValue("Settings", "DeleteLogsOlderThan", DeleteLogsOlderThan);
                ini.WriteValue("Settings", "VerboseLogging", VerboseLogging);
                ini.WriteValue("Settings", "Update Existing Programs", UpdateExistingPrograms);
                ini.WriteValue("Settings", "Version", Version);
            }
        }
    }

    public class MultiInstance
    {
        /// <summary>
        /// Defaults give an enabled instance with a one-hour update interval that reads seven days.
        /// </summary>
        public MultiInstance()
        {
            InstanceName = string.Empty;
            FlowURL = "localhost/chameleon";
            MySQLServer = "localhost";
            MySQLUserid = "Updater";
            MySQLPassword = "<password>";
            DatabaseName = "superticker";
            MySQLPort = "3306";
            Enabled = true;
            UpdateInterval = new TimeSpan(1, 0, 0);
            ReadDays = 7;
            SYVIVOFolder = string.Empty;
            ScheduleInfoList = new ScheduleInfoList();
        }

        /// <summary>
        /// Assigns each of the twelve properties from obj; a null obj throws
        /// NullReferenceException.
        /// </summary>
        public MultiInstance(MultiInstance obj)
        {
            InstanceName = obj.InstanceName;
            FlowURL = obj.FlowURL;
            MySQLServer = obj.MySQLServer;
            MySQLUserid = obj.MySQLUserid;
            MySQLPassword = obj.MySQLPassword;
            DatabaseName = obj.DatabaseName;
            MySQLPort = obj.MySQLPort;
            Enabled = obj.Enabled;
            UpdateInterval = obj.UpdateInterval;
            ReadDays = obj.ReadDays;
            SYVIVOFolder = obj.SYVIVOFolder;
            ScheduleInfoList = obj.ScheduleInfoList;
        }

        public string InstanceName { get; set; }
        public string FlowURL { get; set; }
        public string MySQLServer { get; set; }
        public string MySQLUserid { get; set; }
        public string MySQLPassword { get; set; }
        public string DatabaseName { get; set; }
        public string MySQLPort { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// XmlSerializer cannot write a TimeSpan usefully, so this property is skipped and
        /// UpdateIntervalString carries its value in the same "UpdateInterval" element.
        /// </summary>
        [XmlIgnore]
        public TimeSpan UpdateInterval { get; set; }
        public int ReadDays { get; set; }
        public string SYVIVOFolder { get; set; }

        public ScheduleInfoList ScheduleInfoList { get; set; }

        /// <summary>
        /// Hidden from property grids. The getter writes the constant format, so one hour becomes
        /// "01:00:00". The setter parses it back, and any text TimeSpan.Parse rejects, such as
        /// "abc", quietly becomes one hour instead of failing the whole deserialization.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [XmlElement(ElementName = "UpdateInterval")]
        public string UpdateIntervalString
        {
            get
            {
                return UpdateInterval.ToString();
            }
            set
            {
                try
                {
                    UpdateInterval = TimeSpan.Parse(value);
                }
                catch
                {
                    UpdateInterval = new TimeSpan(1, 0, 0);
                }
            }
        }
    }
}
