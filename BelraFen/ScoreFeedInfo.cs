/*
 * Holds one score feed's settings: an enabled flag, name, description and URL, which XmlSerializer
 * writes, plus two timestamps marked XmlIgnore that start at DateTime.MinValue.
 */
using System;

namespace BelraFen
{
    public class ScoreFeedInfo
    {
        DateTime _lastModified = DateTime.MinValue;
        public ScoreFeedInfo() { }
        /// <summary>
        /// Copies only the four settings, so the copy's timestamps stay at DateTime.MinValue;
        /// passing the same object skips the assignments.
        /// </summary>
        public ScoreFeedInfo( ScoreFeedInfo feedInfo ) { if ( this != feedInfo ) { Enabled = feedInfo.Enabled; FeedName = feedInfo.FeedName; Description = feedInfo.Description; Url = feedInfo.Url; } }
        public ScoreFeedInfo( bool enabled, string feedName, string description, string url )
        {
            Enabled = enabled; FeedName = feedName; Description = description; Url = url;
        }
        public bool Enabled { get; set; }
        public string FeedName { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public DateTime LastModified { get { return _lastModified; } set { _lastModified = value; } }
        DateTime _lastModifiedXML = DateTime.MinValue;
        [System.Xml.Serialization.XmlIgnore]
        public DateTime LastModifiedXML { get { return _lastModifiedXML; } set { _lastModifiedXML = value; } }
    }
}
