/*
 * Holds process-wide settings and shared state as static members. The list of reader instances
 * lives here, along with the path of its XML file. Preferences are loaded from and saved to an INI
 * file in the common application data folder. Embedded XML resources can be loaded and written out
 * to disk.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;
using BLSoft;

namespace BelraFen
{
    public class Globals
    {

        /// <summary>
        /// League codes the program handles. The default string comparer is used, so a lookup must
        /// match the exact case, for example "NFL" and not "nfl".
        /// </summary>
        public static HashSet<String> leagues = new HashSet<string>()
        {
                                           "BUND",
                                           "CBK",
                                           "CFB",
                                           "CFL",
                                           "CHLG",
                                           "EPL",
                                           "LIGA",
                                           "MLB",
                                           "MLS",
                                           "NBA",
                                           "NFL",
                                           "NHL",
                                           "SERI",
                                           "NATL_WCUP"
        };

        /// <summary>
        /// A shared flag other code can set to signal shutdown.
        /// </summary>
        public static bool exit = false;

        public static string SettingsFile = "settings.ini";
        /// <summary>
        /// Application.CommonAppDataPath names a per-application folder. Taking its Parent places
        /// instances.xml one level above that folder.
        /// </summary>
        private static string dataDir = Directory.CreateDirectory(Application.CommonAppDataPath).Parent.FullName;
        public static string instancesFile = dataDir + "\\instances.xml";
        public static AppInstanceList instances = new AppInstanceList();

        // program preferences
        public static int DeleteLogsOlderThan = 10;
        public static bool VerboseLogging = false;
        public static bool CheckXMLDateTime = true;
        public static string DefaultFeedsXml = Utilities.BaseCommonAppPath() + @"\Data\DefaultFeeds.xml";
        public static bool SaveXmlFiles = false;
        public static string SaveXmlFilePath = @"D:\TELRORIA XML\data";

        /// <summary>
        /// Each Globals field's current value is passed as the default, so a missing key keeps it.
        /// The first three keys are also written back to the file when missing. SaveXML and
        /// SaveXMLPath are only read.
        /// </summary>
        public static void ReadInitPreferences()
        {
            string FilePath = Utilities.BaseCommonAppPath() + "\\" + SettingsFile;
            IniFile iniFile = new IniFile(FilePath);
            Globals.DeleteLogsOlderThan = iniFile.ReadValueSaveIfMissing("Settings", "DeleteLogsOlderThan", DeleteLogsOlderThan);
            Globals.VerboseLogging = iniFile.ReadValueSaveIfMissing("Settings", "VerboseLogging", VerboseLogging);
            Globals.CheckXMLDateTime = iniFile.ReadValueSaveIfMissing("XML", "CheckDateTimeTags", CheckXMLDateTime); // key, defaultVal
            Globals.SaveXmlFiles = iniFile.ReadValue("XML", "SaveXML", SaveXmlFiles); // key, defaultVal
            Globals.SaveXmlFilePath = iniFile.ReadValue("XML", "SaveXMLPath", SaveXmlFilePath); // key, defaultVal
        }

        /// <summary>
        /// Only DeleteLogsOlderThan and VerboseLogging are saved. The XML options are never written
        /// here.
        /// </summary>
        public static void WriteInitPreferences()
        {
            IniFile iniFile = new IniFile(Utilities.BaseCommonAppPath() + "\\" + SettingsFile);
            if (iniFile != null)
            {
                iniFile.WriteValue("Settings", "DeleteLogsOlderThan", Globals.DeleteLogsOlderThan);
                iniFile.WriteValue("Settings", "VerboseLogging", Globals.VerboseLogging);
            }
        }

        /// <summary>
        /// A relative path such as "data\file.xml" makes the Uri constructor throw. The catch turns
        /// that into false, as it does for any other unparsable input.
        /// </summary>
        public static bool IsLocalPath(string path)
        {
            // try create Uri using local path syntax
            try
            {
                Uri uri = new Uri(path);
                return uri.IsFile; // true if a local path
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Only the file name part of filename picks the resource. For example, "C:\x\Feeds.xml"
        /// maps to "&lt;AssemblyName&gt;.Resources.Feeds.xml". When that resource exists and
        /// deserializes to a non-null value, it is also saved to filename. Otherwise default(T) is
        /// returned and nothing is written.
        /// </summary>
        public static T LoadXmlFromResources<T>(string filename)
        {
            T result = default(T);
            Assembly assembly = Assembly.GetExecutingAssembly();
            string resourceName = assembly.GetName().Name + ".Resources." + Path.GetFileName(filename);
            using (Stream resourceStream = assembly.GetManifestResourceStream(resourceName))
            {
                if (resourceStream != null)
                {
                    result = XmlHelper.DeserializeFromStream<T>(resourceStream);
                    if (result != null)
                    {
                        // create the output folder if missing
                        string outputDir = Path.GetDirectoryName(filename);
                        if (!Directory.Exists(outputDir))
                        {
                            Directory.CreateDirectory(outputDir);
                        }

                        // Writes the deserialized object to filename, so the file on disk ends up
                        // holding the resource's contents.
                        XmlHelper.Serialize(result, filename, true);
                    }
                }
            }
            return result;
        }
    }
}
