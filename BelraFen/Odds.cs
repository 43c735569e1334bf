/*
 * Holds a game's odds for each side, plus the total, as text.
 */
using System.Xml.Serialization;

namespace BelraFen
{
    public class Odds
    {
        public string vOdds { get; set; }
        public string hOdds { get; set; }
        public string total { get; set; }

    }
}
