/*
 * Holds process-wide settings in static fields and moves some of them to and from an INI file in
 * the common application data path. ReadInitPreferences replaces each field's current value with
 * the file's value, and WriteInitPreferences stores only the log retention and verbose logging
 * values. AdminMode and DayStartTime are never written back here. The instances list and
 * instancesFile path are shared state for other code to fill and use.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using BLSoft;

namespace BelmeVex
{
    public class Globals
    {
        public static void ReadInitPreferences()
        {
            var settingsFile = Path.Combine(Utilities.BaseCommonAppPath(), SettingsFile);
            var inif = new IniFile(settingsFile);
            if (inif != null)
            {
                DeleteLogsOlderThan = inif.ReadValueSaveIfMissing("Settings", "DeleteLogsOlderThan", DeleteLogsOlderThan);
                VerboseLogging = inif.ReadValueSaveIfMissing("Settings", "VerboseLogging", VerboseLogging);
                // Unlike the other keys, this one is read through ReadValue, with the current
                // field value as the fallback.
                AdminMode = inif.ReadValue("Settings", "Administrator", AdminMode);
                DayStartTime = inif.ReadValueSaveIfMissing("Settings", "DayStartTime", DayStartTime);
            }
        }

        public static void WriteInitPreferences()
        {
            var settingsFile = Path.Combine(Utilities.BaseCommonAppPath(), SettingsFile);
            var inif = new IniFile(settingsFile);
            if (inif != null)
            {
                inif.WriteValue("Settings", "DeleteLogsOlderThan", DeleteLogsOlderThan);
                inif.WriteValue("Settings", "VerboseLogging", VerboseLogging);
            }
        }

        public static bool exit = false;
        public static string SettingsFile = "settings.ini";
        /// <summary>
        /// CreateDirectory makes sure the common app data folder exists. Its parent is then used,
        /// so instances.xml sits one level above that folder.
        /// </summary>
        private static string dataDir = Directory.CreateDirectory(Application.CommonAppDataPath).Parent.FullName;
        public static string instancesFile = dataDir + "\\instances.xml";
        public static List<RSSinstance> instances = new List<RSSinstance>();
        public static int DeleteLogsOlderThan = 10;
        public static bool VerboseLogging = false;
        public static bool AdminMode = false;
        /// <summary>
        /// Defaults to 05:00, which is 5 hours, 0 minutes and 0 seconds.
        /// </summary>
        public static System.TimeSpan DayStartTime = new System.TimeSpan(5, 0, 0);
    }
}
