namespace CylaLio
{
    /// <summary>
    /// Held by each MultiInstance and saved with it in instances.xml; no member of it is used.
    /// </summary>
    public class ScheduleInfoList
    {
    }
}
