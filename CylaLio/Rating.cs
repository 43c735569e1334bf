/*
 * Plain data record for a rating, with an optional hub reference.
 */
namespace CylaLio
{
    class Rating
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public int? HubID { get; set; }

        public string Disclaimer { get; set; }
    }
}
