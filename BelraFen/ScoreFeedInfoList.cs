/*
 * Wraps a list of feed settings so XML serialization writes each entry as a repeated Feed element.
 */
using System.Collections.Generic;

namespace BelraFen
{
    public class ScoreFeedInfoList
    {
        List<ScoreFeedInfo> _feeds = new List<ScoreFeedInfo>();
        [System.Xml.Serialization.XmlElement("Feed")]
        public List<ScoreFeedInfo> Feeds { get { return _feeds; } set { _feeds = value; } }
    }
}
