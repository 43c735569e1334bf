namespace BelmeVex
{
    /// <summary>
    /// One row of promo_syvivo_channel_map: the SYVIVO station id and the channel it stands for.
    /// </summary>
    public class SYVIVOChannelMapItem
    {
        public string SYVIVOChannel { get; set; }

        public uint ChannelID { get; set; }
    }
}
