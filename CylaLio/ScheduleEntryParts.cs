namespace CylaLio
{
    /// <summary>
    /// Child elements of ScheduleEntry that SYVIVOSchedule names but whose values nothing reads.
    /// XmlSerializer reads each element into an empty object and skips its attributes and children.
    /// </summary>
    public class ScheduleEntryEntryAttrTvListing
    {
    }
    public class ScheduleEntrySchHighlights
    {
    }
    public class ScheduleEntrySimulcast
    {
    }
    public class ScheduleEntryBrimsUser
    {
    }
    public class ScheduleEntryEntryDate
    {
    }
}
