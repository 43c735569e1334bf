/*
 * Reads two timestamps out of a schedule file name when the object is built: a date from the first
 * eight-digit run, and a version from eight digits, a lowercase t and six digits. The version
 * keeps hours, minutes and seconds. Either value is left null when its pattern is missing or the
 * digits do not form a valid date. In that case a warning naming the instance is logged.
 * Exceptions are logged rather than thrown.
 */
using BLSoft;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CylaLio
{
    public class ScheduleFileVersionInfo
    {
        public string Filename { get; private set; }
        /// <summary>
        /// Null when the name has no eight-digit run or those digits are not a valid date.
        /// </summary>
        public DateTime? Time { get; private set; }
        public DateTime? Version { get; private set; }
        /// <summary>
        /// Used only to prefix the warning messages.
        /// </summary>
        private string InstanceName = string.Empty;

        public ScheduleFileVersionInfo(string instanceName, string filename)
        {
            // Assigned before the parsers run, because their warnings include it.
            InstanceName = instanceName;
            Filename = filename;
            Time = GetScheduleFileTime(filename);
            Version = GetScheduleFileVersion(filename);
        }

        private DateTime? GetScheduleFileTime(string filename)
        {
            var dt = new DateTime?();

            try
            {
                // Takes the first eight consecutive digits anywhere in the name, so in a name with
                // only a version stamp it picks up that stamp's date part.
                var filenameDateTimeRegEx = new Regex(@"(\d{4}\d{2}\d{2})");
                var filenameDateTime = filenameDateTimeRegEx.Match(filename);
                if (filenameDateTime != null && filenameDateTime.Success)
                {
                    var lTime = DateTime.MinValue;
                    // Eight digits can still fail here, for example month 13 or day 00, which logs
                    // a warning instead of throwing.
                    if (DateTime.TryParseExact(filenameDateTime.Value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out lTime))
                    {
                        dt = lTime;
                    }
                    else
                    {
                        ErrorLog.Log(ErrorLogType.WARNING, string.Format("{0}: Unable to parse time from filename'{1}'", InstanceName, filename));
                    }
                }
                else
                {
                    ErrorLog.Log(ErrorLogType.WARNING, string.Format("{0}: Unable to match time pattern in filename '{1}'", InstanceName, filename));
                }
            }
            catch(Exception ex)
            {
                // Any exception is logged and the method returns null, so the constructor does not
                // fail.
                ErrorLog.Log("GetScheduleFileTime", ex);
            }

            return dt;
        }

        private DateTime? GetScheduleFileVersion(string filename)
        {
            var dt = new DateTime?();

            try
            {
                // The match is case-sensitive, so an uppercase T between the date and time digits
                // is not found.
                var filenameDateTimeRegEx = new Regex(@"(\d{4}\d{2}\d{2}t\d{2}\d{2}\d{2})");
                var filenameDateTime = filenameDateTimeRegEx.Match(filename);
                if (filenameDateTime != null && filenameDateTime.Success)
                {
                    // Dropping the t leaves fourteen digits parsed as yyyyMMddHHmmss; hour digits
                    // of 25 would fail the parse.
                    var versionDigits = filenameDateTime.Value.Replace("t", string.Empty);
                    var lTime = DateTime.MinValue;
                    // The digits carry no zone, so AssumeLocal marks the result as local time.
                    if (DateTime.TryParseExact(versionDigits, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out lTime))
                    {
                        dt = lTime;
                    }
                    else
                    {
                        ErrorLog.Log(ErrorLogType.WARNING, string.Format("{0}: Unable to parse version from filename '{1}'", InstanceName, filename));
                    }
                }
                else
                {
                    ErrorLog.Log(ErrorLogType.WARNING, string.Format("{0}: Unable to match version pattern in filename '{1}'", InstanceName, filename));
                }
            }
            catch(Exception ex)
            {
                ErrorLog.Log("GetScheduleFileVersion", ex);
            }

            return dt;
        }
    }

}
