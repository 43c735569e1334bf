/*
 * Maps a schedule document for XmlSerializer: a SCHEDULE root holds an identification header and a
 * listing of entries. Each entry carries block time, status, monitoring IDs, key figures and
 * attributes. Almost every value stays as raw text. Only ScheduleEntryBlkTime turns its start
 * attribute and duration into typed values and derives EndTime from both. Property names double as
 * element and attribute names wherever no attribute overrides them, so they must match the XML
 * exactly, case included.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CylaLio
{
    /// <summary>
    /// Binds the document's SCHEDULE root element to this class.
    /// </summary>
    [XmlRoot("SCHEDULE")]
    public class SYVIVOSchedule
    {
        public ScheduleIdentification ScheduleIdentification { get; set; }
        public ScheduleListing ScheduleListing { get; set; }
    }
    public class ScheduleIdentification
    {
        public string StnID { get; set; }
        public string StnDesc { get; set; }
        public string ProgrammingWeekStart { get; set; }
        public string VersionDate { get; set; }
        public string VersionAuthor { get; set; }
    }
    public class ScheduleListing
    {
        /// <summary>
        /// No wrapper element is used: each ScheduleEntry element directly under ScheduleListing
        /// becomes one list item.
        /// </summary>
        [XmlElement("ScheduleEntry")]
        public List<ScheduleEntry> ScheduleEntry { get; set; }
    }
    /// <summary>
    /// Four identifiers arrive as attributes of the ScheduleEntry element; every other property is
    /// a child element.
    /// </summary>
    public class ScheduleEntry
    {
        [XmlAttribute]
        public string EntryID { get; set; }
        [XmlAttribute]
        public string TapeNo { get; set; }
        [XmlAttribute]
        public string PureSeries { get; set; }
        [XmlAttribute]
        public string CompetitiveGroup { get; set; }
        public string BlkTitle { get; set; }
        public string EpsDesc { get; set; }
        public string ListingNote { get; set; }
        public string InternalNote { get; set; }
        public ScheduleEntryBlkTime BlkTime { get; set; }
        public ScheduleEntryBlkStatus BlkStatus { get; set; }
        public ScheduleEntryMonitoredID MonitoredID { get; set; }
        public ScheduleEntryKeyFigures KeyFigures { get; set; }
        public ScheduleEntryEntryAttr EntryAttr { get; set; }
        public ScheduleEntryEntryAttrTvListing EntryAttrTvListing { get; set; }
        public ScheduleEntrySchHighlights SchHighlights { get; set; }
        public ScheduleEntrySimulcast Simulcast { get; set; }
        public ScheduleEntryBrimsUser BrimsUser { get; set; }
        public ScheduleEntryEntryDate EntryDate { get; set; }
    }
    public class ScheduleEntryBlkTime
    {
        /// <summary>
        /// Raw start text, expected in the form "yyyy-MM-dd HH:mm:ss". It is hidden from property
        /// grids in favour of StartTime.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [XmlAttribute]
        public string Start { get; set; }

        /// <summary>
        /// Parsed again on every read, using the invariant culture and treating the value as local
        /// time. A missing or differently shaped Start, such as one with a "T" separator, returns
        /// null rather than throwing.
        /// </summary>
        [XmlIgnore]
        public DateTime? StartTime
        {
            get
            {
                DateTime? value = null;
                DateTime temp = DateTime.MinValue;
                if (DateTime.TryParseExact(Start, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out temp))
                {
                    value = temp;
                }
                return value;
            }
        }
        /// <summary>
        /// Start plus Duration: a start at 20:00:00 with Duration "00:30:00" ends at 20:30:00. It
        /// is null whenever StartTime is null. If the Duration attribute is absent, Duration stays
        /// zero and EndTime equals StartTime.
        /// </summary>
        [XmlIgnore]
        public DateTime? EndTime
        {
            get
            {
                if (StartTime == null)
                {
                    return null;
                }
                return StartTime.Value.Add(Duration);
            }
        }

        /// <summary>
        /// Skipped by XmlSerializer; its value travels through DurationStr in the Duration
        /// attribute.
        /// </summary>
        [XmlIgnore]
        public TimeSpan Duration { get; set; }
        /// <summary>
        /// The setter has no fallback. TimeSpan.Parse throws on malformed text, and XmlSerializer
        /// then stops reading the whole document.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [XmlAttribute("Duration")]
        public string DurationStr
        {
            get { return Duration.ToString(); }
            set { Duration = TimeSpan.Parse(value); }
        }
    }
    /// <summary>
    /// All three values stay as the attribute text, so Confirmed and Tentative are not read as
    /// booleans here.
    /// </summary>
    public class ScheduleEntryBlkStatus
    {
        [XmlAttribute]
        public string Type { get; set; }
        [XmlAttribute]
        public string Confirmed { get; set; }
        [XmlAttribute]
        public string Tentative { get; set; }
    }
    public class ScheduleEntryMonitoredID
    {
        [XmlAttribute]
        public string RightsID { get; set; }
        [XmlAttribute]
        public string EpsID { get; set; }
        [XmlAttribute]
        public string DistID { get; set; }
        [XmlAttribute]
        public string ContractName { get; set; }
    }
    /// <summary>
    /// Codes and factors are kept as strings, and none of them is converted to a number in this
    /// model.
    /// </summary>
    public class ScheduleEntryKeyFigures
    {
        [XmlAttribute]
        public string LogCode { get; set; }
        [XmlAttribute]
        public string LogCodeSpecialities { get; set; }
        [XmlAttribute]
        public string CanConFctr { get; set; }
        [XmlAttribute]
        public string CNumber { get; set; }
        [XmlAttribute]
        public string Prod1 { get; set; }
        [XmlAttribute]
        public string Prod2 { get; set; }
        [XmlAttribute]
        public string EthnicType { get; set; }
        [XmlAttribute]
        public string Lang1 { get; set; }
        [XmlAttribute]
        public string Lang2 { get; set; }
        [XmlAttribute]
        public string EthnicTarget { get; set; }
        [XmlAttribute]
        public string PgmCategory { get; set; }
    }
    /// <summary>
    /// IsRepeat is left as raw attribute text, so callers compare strings rather than test a bool.
    /// </summary>
    public class ScheduleEntryEntryAttr
    {
        [XmlAttribute]
        public string CC { get; set; }
        [XmlAttribute]
        public string AGVOT { get; set; }
        [XmlAttribute]
        public string IsRepeat { get; set; }
        [XmlAttribute]
        public string EpsSynopsis { get; set; }
    }
}
