/*
 * Describes one configured reader. It holds MySQL connection details, an on/off switch, the update
 * interval, its score feeds, and the times used for expiry and on-air. Instances are kept in
 * AppInstanceList, which serializes to XML under the root element ReaderInstances. The copy
 * constructor builds a new instance from an existing one through the public properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using BLSoft;

namespace BelraFen
{
    public class ReaderInstance
    {
        private string _InstanceName = string.Empty;
        private string _MySQLServer = "localhost";
        private string _MySQLUserid = "Updater";
        private string _MySQLPassword = "<MYSQL_PASSWORD>";
        private string _DatabaseName = "superticker";
        private string _MySQLPort = "3306";
        private bool _Enabled = true;
        /// <summary>
        /// Defaults to one minute between updates.
        /// </summary>
        private TimeSpan _UpdateInterval = new TimeSpan(0, 1, 0);
        private ScoreFeedInfoList _scoreFeedList = new ScoreFeedInfoList();
        private bool _deleteExpiredScores = true;
        /// <summary>
        /// Defaults to noon on the date the instance is constructed. _onairTime below uses the same
        /// default.
        /// </summary>
        private DateTime _expiryTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0);
        private DateTime _onairTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 12, 0, 0);
        /// <summary>
        /// New instances default to the short status format.
        /// </summary>
        private GameStatusFormat _gameStatusFormat = GameStatusFormat.Short;
        public ReaderInstance()
        {
        }

        /// <summary>
        /// Copies each setting through its property. ScoreFeedList is assigned the same list
        /// reference obj holds.
        /// </summary>
        public ReaderInstance(ReaderInstance obj)
        {
            this.InstanceName = obj.InstanceName;
            this.MySQLServer = obj.MySQLServer;
            this.MySQLUserid = obj.MySQLUserid;
            this.MySQLPassword = obj.MySQLPassword;
            this.DatabaseName = obj.DatabaseName;
            this.MySQLPort = obj.MySQLPort;
            this.Enabled = obj.Enabled;
            this.UpdateInterval = obj.UpdateInterval;
            this.ScoreFeedList = obj.ScoreFeedList;
            this.DeleteExpiredScores = obj.DeleteExpiredScores;
            this.ExpiryTime = obj.ExpiryTime;
            this.OnAirTime = obj.OnAirTime;
            this.StatusFormat = obj.StatusFormat;
        }

        public string InstanceName
        {
            get
            {
                return _InstanceName;
            }
            set
            {
                _InstanceName = value;
            }
        }
        public string MySQLServer
        {
            get
            {
                return _MySQLServer;
            }
            set
            {
                _MySQLServer = value;
            }
        }
        public string MySQLUserid
        {
            get
            {
                return _MySQLUserid;
            }
            set
            {

                _MySQLUserid = value;
            }
        }
        public string MySQLPassword
        {
            get
            {
                return _MySQLPassword;
            }
            set
            {
                _MySQLPassword = value;
            }
        }
        public string DatabaseName
        {
            get
            {
                return _DatabaseName;
            }
            set
            {
                _DatabaseName = value;
            }
        }
        public string MySQLPort
        {
            get
            {
                return _MySQLPort;
            }
            set
            {
                _MySQLPort = value;
            }
        }
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        }
        public ScoreFeedInfoList ScoreFeedList
        {
            get
            {
                return _scoreFeedList;
            }
            set
            {
                _scoreFeedList = value;
            }
        }

        /// <summary>
        /// The TimeSpan itself is kept out of the XML. UpdateIntervalString stands in for it under
        /// the same element name.
        /// </summary>
        [XmlIgnore]
        public TimeSpan UpdateInterval
        {
            get
            {
                return _UpdateInterval;
            }
            set
            {
                _UpdateInterval = value;
            }
        }

        /// <summary>
        /// Serialized in TimeSpan.ToString form, for example "00:01:00" for the default. On load,
        /// TimeSpan.Parse throws if the text is not a valid TimeSpan. Browsable(false) hides this
        /// duplicate from property grids.
        /// </summary>
        [XmlElement(ElementName = "UpdateInterval")]
        [Browsable(false)]
        public string UpdateIntervalString
        {
            get
            {
                return this.UpdateInterval.ToString();
            }
            set
            {
                this.UpdateInterval = TimeSpan.Parse(value);
            }
        }

        public bool DeleteExpiredScores
        {
            get
            {
                return _deleteExpiredScores;
            }
            set
            {
                _deleteExpiredScores = value;
            }
        }

        public DateTime ExpiryTime
        {
            get
            {
                return _expiryTime;
            }
            set
            {
                _expiryTime = value;
            }
        }

        public DateTime OnAirTime
        {
            get
            {
                return _onairTime;
            }
            set
            {
                _onairTime = value;
            }
        }

        public GameStatusFormat StatusFormat
        {
            get
            {
                return _gameStatusFormat;
            }
            set
            {
                _gameStatusFormat = value;
            }
        }

    }

    /// <summary>
    /// A list of reader instances that serializes to XML with the root element ReaderInstances.
    /// </summary>
    [XmlRoot("ReaderInstances")]
    public class AppInstanceList : List<ReaderInstance>
    {

    }
}
