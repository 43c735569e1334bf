// Stand-in for the maker's library BLSoft (also referenced as MineRia): replaces its ErrorLog and
// ErrorLogType, writing one dated log file per day (Logs\yyyyMMdd.log under BaseCommonAppPath).
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace BLSoft
{
    public enum ErrorLogType
    {
        Log,
        Error,
        WARNING,
        Network
    }

    public static class ErrorLog
    {
        private const string DateFormat = "yyyyMMdd";
        private static readonly object logLock = new object();

        public static string LogFolder
        {
            get { return Directory.CreateDirectory(Path.Combine(Utilities.BaseCommonAppPath(), "Logs")).FullName; }
        }

        public static string CurrentLogFile
        {
            get { return Path.Combine(LogFolder, DateTime.Now.ToString(DateFormat) + ".log"); }
        }

        public static void Log(string message)
        {
            Log(ErrorLogType.Log, message);
        }

        public static void Log(string source, Exception ex)
        {
            Log(ErrorLogType.Error, string.Format("{0}: {1}", source, ex.Message));
        }

        public static void Log(ErrorLogType type, string message)
        {
            lock (logLock)
            {
                File.AppendAllText(CurrentLogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, type, message, Environment.NewLine));
            }
        }

        /// <summary>
        /// Shows today's log, read-only, in a window of its own.
        /// </summary>
        public static void ShowCurrentLog()
        {
            string text;
            lock (logLock)
            {
                text = File.Exists(CurrentLogFile) ? File.ReadAllText(CurrentLogFile) : string.Empty;
            }
            Form form = new Form();
            form.Text = "Log " + DateTime.Now.ToString("d");
            form.Size = new System.Drawing.Size(700, 450);
            TextBox textBox = new TextBox();
            textBox.Dock = DockStyle.Fill;
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.WordWrap = false;
            textBox.Text = text;
            form.Controls.Add(textBox);
            form.Show();
        }

        public static void ClearCurrentLog()
        {
            lock (logLock)
            {
                File.Delete(CurrentLogFile);
            }
        }

        /// <summary>
        /// Deletes the log files whose day lies before the cutoff's day.
        /// </summary>
        public static void FlushOldLogs(DateTime cutoff)
        {
            lock (logLock)
            {
                foreach (string file in Directory.GetFiles(LogFolder, "*.log"))
                {
                    DateTime day;
                    if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(file), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out day) && day < cutoff.Date)
                    {
                        File.Delete(file);
                    }
                }
            }
        }
    }
}
