/*
 * Describes one configured instance: database connection details, an enabled flag, a refresh
 * interval, a day count and a folder path. The parameterless constructor fills defaults, and the
 * copy constructor copies every property from another instance. XML serialization goes through
 * UpdateIntervalString because the TimeSpan property itself is ignored.
 */
namespace BelmeVex
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class RSSinstance
    {
        public RSSinstance()
        {
            this.InstanceName = string.Empty;
            this.MySQLServer = "localhost";
            this.MySQLUserid = "Updater";
            this.MySQLPassword = "YOUR_PASSWORD_HERE";
            this.DatabaseName = "superticker";
            this.MySQLPort = "3306";
            this.Enabled = true;
            this.UpdateInterval = new TimeSpan(1, 0, 0);
            this.ReadDays = 7;
            this.SYVIVOFolder = @"\\fileserver.example\SYVIVO\PlayLists\BC1NEWS\";
        }

        /// <summary>
        /// Copies each of the ten stored properties from obj. A null obj throws a
        /// NullReferenceException on the first line.
        /// </summary>
        public RSSinstance(RSSinstance obj)
        {
            this.InstanceName = obj.InstanceName;
            this.MySQLServer = obj.MySQLServer;
            this.MySQLUserid = obj.MySQLUserid;
            this.MySQLPassword = obj.MySQLPassword;
            this.DatabaseName = obj.DatabaseName;
            this.MySQLPort = obj.MySQLPort;
            this.Enabled = obj.Enabled;
            this.UpdateInterval = obj.UpdateInterval;
            this.ReadDays = obj.ReadDays;
            this.SYVIVOFolder = obj.SYVIVOFolder;
        }

        public string InstanceName { get; set; }

        public string MySQLServer { get; set; }

        public string MySQLUserid { get; set; }

        public string MySQLPassword { get; set; }

        public string DatabaseName { get; set; }

        public string MySQLPort { get; set; }

        public bool Enabled { get; set; }

        public int ReadDays { get; set; }

        public string SYVIVOFolder { get; set; }

        [XmlIgnore]
        public TimeSpan UpdateInterval { get; set; }

        /// <summary>
        /// Hidden from property grids, and written under the element name UpdateInterval in place
        /// of the ignored TimeSpan property.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "UpdateInterval")]
        public string UpdateIntervalString 
        { 
            get 
            { 
                // TimeSpan.ToString uses the constant format, so one hour becomes 01:00:00.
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
                    // Any text TimeSpan.Parse rejects, such as an empty element, falls back to one
                    // hour instead of failing deserialization.
                    UpdateInterval = new TimeSpan(1, 0, 0);
                }
            }
        }
    }
}
