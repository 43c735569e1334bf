/*
 * Holds one game's live state as read from a score feed: teams, scores, clock, status and
 * sport-specific details for baseball, football-style possession and soccer. Nearly every value is
 * a string, so scores and counts are kept as text, not numbers. Fields are public and set directly
 * by the feed-reading code.
 */
using System;

namespace BelraFen
{
    public class Game
    {

        /// <summary>
        /// Only the league and sport are set here. Every other field starts at its default below
        /// until the reader fills it in.
        /// </summary>
        public Game(string leagueName, string sport)
        {
            this.leagueName = leagueName;
            this.sport = sport;
        }



        public string leagueName = String.Empty;
        public long datafeedId;

        public string vNickname = String.Empty;
        public string hNickname = String.Empty;
        public string vCity = String.Empty;
        public string hCity = String.Empty;
        /// <summary>
        /// Team IDs start at -1, so a value of -1 means no ID has been assigned yet.
        /// </summary>
        public int vTeamID = -1;
        public int hTeamID = -1;
        public string vTeam = String.Empty;
        public string hTeam = String.Empty;

        public string vScore = String.Empty;

        public string hScore = String.Empty;

        public string period = String.Empty;
        public string gameclock = String.Empty;
        public string gamestart = String.Empty;
        /// <summary>
        /// A new game is in the "Pregame" state until the feed reports otherwise.
        /// </summary>
        public string state = "Pregame";
        public string status = String.Empty;
        public string statusShort = String.Empty;
        public string expiry = String.Empty;
        public string onairtime = String.Empty;
        public string sport = String.Empty;
        public string vRecord = String.Empty;
        public string hRecord = String.Empty;
        public string vRank = String.Empty;
        public string hRank = String.Empty;

        // Baseball
        public string outs = String.Empty;
        public string balls = String.Empty;
        public string strikes = String.Empty;
        public string currentBatterLastname = String.Empty;
        public string currentBatterFirstname = String.Empty;
        public string vHits = String.Empty;
        public string hHits = String.Empty;
        public string vErrors = String.Empty;
        public string hErrors = String.Empty;

        /// <summary>
        /// A single game can have both doubleHeaderGame flags false, meaning it is not part of a
        /// doubleheader.
        /// </summary>
        public bool doubleHeaderGame1 = false;
        public bool doubleHeaderGame2 = false;

        /// <summary>
        /// Possession starts with the visiting team. yardsFromGoal starts at -1, meaning no field
        /// position is known.
        /// </summary>
        public bool vPossession = true;
        public int yardsFromGoal = -1;
        public string down = String.Empty;

        // Soccer
        public string vshots = String.Empty;
        public string hshots = String.Empty;
        public string vpowerplay = String.Empty;
        public string hpowerplay = String.Empty;

        /// <summary>
        /// Base runners start empty. Each flag marks one occupied base.
        /// </summary>
        public bool runnerAt1st = false;
        public bool runnerAt2nd = false;
        public bool runnerAt3rd = false;

    }
}
