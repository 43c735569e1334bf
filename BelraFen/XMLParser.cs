/*
 * Turns sports-statistics XML feed documents into Game and Odds records and passes each one to the
 * DatabaseAccessor. ReadStatusFormats must run first: it fills the shared static template tables
 * and the listNth strings, optionally overridden from a pipe-separated file, and every reader
 * looks entries up by key, so an empty table makes each game throw inside its own catch.
 * ParseScores is the entry point; it compares the feed timestamp with the caller's ref value, then
 * sends scores to one league reader through ReadScores, or odds to ReadOdds. Each league reader
 * projects the game elements, builds a Game with start, on-air and expiry times, team data and
 * status text filled from templates, and calls db.UpdateGame once per game, logging and skipping
 * any game that throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using MySql.Data.Types;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Web;
using BLSoft;

namespace BelraFen
{
    /// <summary>
    /// Holds no instance data; every method is static and works on the same static tables, so
    /// templates loaded once apply to all feeds and leagues processed by the process.
    /// </summary>
    public class XMLParser
    {
		/// <summary>
		/// Guards ReadStatusFormats so the tables are filled only once. It is set before anything
		/// is filled, so a call that throws partway leaves it true and later calls return without
		/// retrying.
		/// </summary>
		private static bool init = false;

        /// <summary>
        /// Strings substituted for the &lt;nth&gt; placeholder, indexed by number minus one, so
        /// listNth[k - 1] serves number k. After ReadStatusFormats it holds NTH_MAX entries, which
        /// makes lookups valid only for numbers 1 through 25.
        /// </summary>
        private static List<string> listNth = new List<string>();
		/// <summary>
		/// Pairs a long and a short display template for one status key. Readers copy formatLong
		/// into game.status and formatShort into game.statusShort, after replacing placeholders
		/// such as &lt;n&gt;, &lt;nth&gt;, &lt;min&gt; and &lt;sec&gt; with plain string Replace
		/// calls.
		/// </summary>
		public class StatusFormat
		{
			public string formatLong = string.Empty;
			public string formatShort = string.Empty;
			public StatusFormat(string formatLong, string formatShort)
			{
				this.formatLong = formatLong;
				this.formatShort = formatShort;
			}
		}

        /// <summary>
        /// Templates shared by all sports, keyed by the fixed text names added in
        /// ReadStatusFormats. The three sport tables that follow hold only sport-specific keys, and
        /// each reader mixes lookups from this table with its own.
        /// </summary>
        private static Dictionary<string, StatusFormat> dictFormatStatus = new Dictionary<string, StatusFormat>();
        private static Dictionary<string, StatusFormat> dictFormatStatusSoccer = new Dictionary<string, StatusFormat>();
        private static Dictionary<string, StatusFormat> dictFormatStatusHockey = new Dictionary<string, StatusFormat>();
        private static Dictionary<string, StatusFormat> dictFormatStatusBaseball = new Dictionary<string, StatusFormat>();

		/// <summary>
		/// A relative path, so File.Exists and File.ReadAllLines resolve it against the process's
		/// current directory; when the file is absent the built-in templates stay in force.
		/// </summary>
		private const string FORMAT_STATUS_FILE = "format.status";
        /// <summary>
        /// Number of &lt;nth&gt; strings generated at startup, and the number of tokens that must
        /// follow "nth" on a format-file nth line.
        /// </summary>
        private const int NTH_MAX = 25;

		public static void ReadStatusFormats()
		{
			// Repeated calls are no-ops, so callers may invoke this before every parse without
			// rebuilding the tables.
			if (init)
			{
				return;
			}
			init = true;

            // Fills listNth from ThIt(1) through ThIt(25) in order, so listNth[0] is the value for
            // 1 and listNth[24] the value for 25.
            for (int i = 0; i < NTH_MAX; i++)
            {
                listNth.Add(BLSoft.Utilities.ThIt(i + 1));
            }

			// Built-in defaults. Keys are fixed text that the readers look up verbatim, so
			// renaming a key here means changing every lookup. Dictionary.Add throws on a
			// duplicate key; the init flag keeps this block from ever running twice.
			dictFormatStatus.Add("Final", new StatusFormat("Final", "F"));
			dictFormatStatus.Add("Halftime", new StatusFormat("Half", "H"));
			dictFormatStatus.Add("Suspended", new StatusFormat("Suspended", "SPD"));
			dictFormatStatus.Add("Postponed", new StatusFormat("Postponed", "PPD"));
			dictFormatStatus.Add("Cancelled", new StatusFormat("Cancelled", "CANC"));
			dictFormatStatus.Add("Delayed", new StatusFormat("Delayed", "DLY"));
			dictFormatStatus.Add("Final Overtime", new StatusFormat("Final(OT)", "F(OT)"));
			// Keys ending in "2, 3, 4,..." serve the second and later overtimes, where <n> becomes
			// the overtime number; a third overtime gives "Final(3OT)" and "F(3OT)" with these
			// defaults.
			dictFormatStatus.Add("Final Overtime 2, 3, 4,...", new StatusFormat("Final(<n>OT)", "F(<n>OT)"));
			dictFormatStatus.Add("Overtime", new StatusFormat("OT", "OT"));
			dictFormatStatus.Add("Overtime 2, 3, 4,...", new StatusFormat("<n>OT", "<n>OT"));
			dictFormatStatus.Add("End of Period", new StatusFormat("End <nth>", "<nth>"));
			// <min> and <sec> receive the game clock parts; a clock of 7:42 in the first period
			// gives the long text "7:42 " followed by listNth[0], and the short text listNth[0]
			// alone.
			dictFormatStatus.Add("In Progress Period", new StatusFormat("<min>:<sec> <nth>", "<nth>"));
			dictFormatStatus.Add("End of Overtime", new StatusFormat("End OT", "OT"));
			dictFormatStatus.Add("End of Overtime 2, 3, 4,...", new StatusFormat("End <n>OT", "<n>OT"));
			dictFormatStatus.Add("In Progress Overtime", new StatusFormat("<min>:<sec> OT", "OT"));
			dictFormatStatus.Add("In Progress Overtime 2, 3, 4,...", new StatusFormat("<min>:<sec> <n>OT", "<n>OT"));
			dictFormatStatus.Add("Period", new StatusFormat("<nth>", "<nth>"));
			// Not a placeholder template but a DateTime custom format string applied to the game
			// start: 19:05 formats as "7:05" followed by the current culture's PM designator. An
			// empty string in either slot makes readers keep the plain "Pregame" text for that
			// slot.
			dictFormatStatus.Add("Game Start Format", new StatusFormat("h:mmtt", "h:mmtt"));
			dictFormatStatusSoccer.Add("Penalty Kicks", new StatusFormat("PK", "PK"));
			dictFormatStatusSoccer.Add("Final Extra Time", new StatusFormat("Final(ET)", "F(ET)"));
			dictFormatStatusSoccer.Add("Final Penalty Kicks", new StatusFormat("Final(PK)", "F(PK)"));
			// The Clock form shows the rounded-up minute of play; the added-time form is used once
			// that minute passes the current period's cap and shows the cap itself, for example
			// "45'+".
			dictFormatStatusSoccer.Add("Clock", new StatusFormat("<min>'", "<min>'"));
			dictFormatStatusSoccer.Add("Clock with Added Time", new StatusFormat("<min>'+", "<min>'+"));
			dictFormatStatusHockey.Add("Shootout", new StatusFormat("SO", "SO"));
			dictFormatStatusHockey.Add("Final Shootout", new StatusFormat("Final(SO)", "F(SO)"));
            // <n> becomes the final inning count for a game that did not end after exactly 9
            // innings; 11 innings gives "Final(11)" and "F(11)".
            dictFormatStatusBaseball.Add("Final Extra Innings", new StatusFormat("Final(<n>)", "F(<n>)"));
			dictFormatStatusBaseball.Add("Top Inning", new StatusFormat("Top <nth>", "Top <nth>"));
			dictFormatStatusBaseball.Add("Bottom Inning", new StatusFormat("Bot <nth>", "Bot <nth>"));
            // Applied with string.Format, so {0} receives the status already built and <n> the
            // game number afterwards. An override must keep {0} and contain no other braces, or
            // string.Format throws for that game.
            dictFormatStatusBaseball.Add("Double Header Suffix", new StatusFormat("{0} - Game <n>", "{0}"));

			// Each line of the optional file overrides or adds one entry: the first token selects
			// the table, the second is the key, the third and fourth are the long and short
			// templates, all separated by '|'.
			if (File.Exists(FORMAT_STATUS_FILE))
			{
				string[] lines = File.ReadAllLines(FORMAT_STATUS_FILE);
				string[] tokens;
				foreach (string line in lines)
				{
					tokens = line.Split('|');
					// Lines whose first token matches no case, including blank lines, are skipped.
					// A matching line with too few tokens throws out of this method, and because
					// init is already true the remaining lines are never read.
					switch (tokens[0])
					{
						case "nth":
                        {
                            // Requires 26 tokens: "nth" followed by the replacements for 1 through
                            // 25, in that order.
                            for (int i = 0; i < NTH_MAX; i++)
                            {
                                listNth[i] = tokens[i + 1];
                            }
						    break;
                        }
						case "Defaults":
                        {
                            // The indexer replaces an existing key or adds a new one, so the file
                            // can change built-in templates and add keys; when the same key
                            // appears twice, the later line wins.
                            dictFormatStatus[tokens[1]] = new StatusFormat(tokens[2], tokens[3]);
						    break;
                        }
						case "Soccer":
                        {
                            dictFormatStatusSoccer[tokens[1]] = new StatusFormat(tokens[2], tokens[3]);
						    break;
                        }
						case "Hockey":
                        {
                            dictFormatStatusHockey[tokens[1]] = new StatusFormat(tokens[2], tokens[3]);
						    break;
                        }
						case "Baseball":
                        {
                            dictFormatStatusBaseball[tokens[1]] = new StatusFormat(tokens[2], tokens[3]);
						    break;
                        }
					}
				}
			}
		}

        /// <summary>
        /// Processes one feed document. lastXmlUpdateTime is the caller's record of the last
        /// processed timestamp and is updated here whenever a document is read, so the caller must
        /// pass the same variable on each call for repeated documents to be skipped. Any exception
        /// is logged and swallowed.
        /// </summary>
        public static void ParseScores(DatabaseAccessor db, XDocument doc, ref DateTime lastXmlUpdateTime)
        {
            if (doc == null)
            {
                return;
            }

            try
            {
                // Documents without a sports-statistics root element are ignored without logging.
                if (doc.Element("sports-statistics") != null)
                {
                    XElement xScores = doc.Element("sports-statistics").Element("sports-scores");
                    if (xScores != null)
                    {
						// read decides whether ReadScores runs; it stays false only when the
						// timestamp check is enabled and finds no change.
						bool read = false;
						// With the global check off, scores are reread on every call; the odds
						// branch below is timestamp-gated whatever this setting says.
						if (Globals.CheckXMLDateTime)
						{
							DateTime currentXmlUpdateTime = DateTime.MinValue;
	                        ReadLastUpdatedDateTime(xScores, ref currentXmlUpdateTime);
							// Any difference counts, including an older timestamp. Example: stored
							// 10:00:00 and document 10:00:05 processes the document and stores
							// 10:00:05; the same document passed again compares equal and is
							// skipped.
							if (DateTime.Compare(currentXmlUpdateTime, lastXmlUpdateTime) != 0)
							{
								lastXmlUpdateTime = currentXmlUpdateTime;
								read = true;
							}
						}
						else
						{
							read = true;
						}
						if (read)
						{
	                        ReadScores(db, xScores);
						}
                    }
                    else
                    {
                        // Only reached when sports-scores is absent, so a document carrying both
                        // sections is treated as scores only.
                        XElement xOdds = doc.Element("sports-statistics").Element("sports-odds");
                        if (xOdds == null)
                        {
                            return;
                        }

                        // Score and odds documents share the one ref value, so feeding both kinds
                        // through the same variable makes each compare against the other's last
                        // timestamp.
                        DateTime currentXmlUpdateTime = DateTime.MinValue;
                        ReadLastUpdatedDateTime(xOdds, ref currentXmlUpdateTime);
						if (DateTime.Compare(currentXmlUpdateTime, lastXmlUpdateTime) != 0)
						{
							lastXmlUpdateTime = currentXmlUpdateTime;
	                        ReadOdds(db, xOdds);
						}
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged; the caller gets no signal that parsing stopped, and
                // lastXmlUpdateTime may already hold the new timestamp.
                ErrorLog.Log(ex.Message);
            }
        }

		/// <summary>
		/// Builds the feed timestamp from the date element's year, month and date attributes and
		/// the time element's hour, minute and second attributes. A missing element leaves its
		/// parts at DateTime.MinValue's, so a document with a date but no time yields midnight of
		/// that date. A missing attribute throws on the int cast and an out-of-range part throws in
		/// the DateTime constructor; either is logged and replaced by DateTime.Now.
		/// </summary>
		private static void ReadLastUpdatedDateTime(XElement xElem, ref DateTime lastUpdated)
		{
			try
			{
				int year = DateTime.MinValue.Year;
				int month = DateTime.MinValue.Month;
				int day = DateTime.MinValue.Day;
				int hour = DateTime.MinValue.Hour;
				int minute = DateTime.MinValue.Minute;
				int second = DateTime.MinValue.Second;
				// Only the element's presence is checked; once it exists, all three of its
				// attributes must be present and numeric.
				if (xElem.Element("date") != null)
				{
					year = (int)xElem.Element("date").Attribute("year");
					month = (int)xElem.Element("date").Attribute("month");
					day = (int)xElem.Element("date").Attribute("date");
				}
				if (xElem.Element("time") != null)
				{
					hour = (int)xElem.Element("time").Attribute("hour");
					minute = (int)xElem.Element("time").Attribute("minute");
					second = (int)xElem.Element("time").Attribute("second");
				}
				lastUpdated = new DateTime(year, month, day, hour, minute, second);
			}
			catch (Exception ex)
			{
				ErrorLog.Log("ReadLastUpdatedDateTime(): " + ex.Message);
				// The current clock time will in practice differ from the stored value, so a
				// document with an unreadable timestamp is still processed by the caller.
				lastUpdated = DateTime.Now;
			}
		}

		/// <summary>
		/// Sends the whole scores element to exactly one league reader: the first child present in
		/// this order wins, so a document with several league elements is read only for the first
		/// one.
		/// </summary>
		private static void ReadScores(DatabaseAccessor db, XElement xScores)
		{
			try
			{
				if (xScores.Element("nfl-scores") != null)
				{
					ReadFootballScores(db, xScores, "NFL");
				}
				else if (xScores.Element("nhl-scores") != null)
				{
					ReadNHLScores(db, xScores);
				}
				else if (xScores.Element("nba-scores") != null)
				{
					ReadBasketballScores(db, xScores, "NBA");
				}
				else if (xScores.Element("baseball-mlb-scores") != null)
				{
					ReadMLBScores(db, xScores);
				}
				else if (xScores.Element("cbk-scores") != null)
				{
                    ReadBasketballScores(db, xScores, "CBK");
				}
				else if (xScores.Element("cfb-scores") != null)
				{
					ReadFootballScores(db, xScores, "CFB");
				}
				else if (xScores.Element("cfl-scores") != null)
				{
					ReadFootballScores(db, xScores, "CFL");
				}
                else if (xScores.Element("soccer-ifb-scores") != null)
				{
					// The league element and its alias attribute are required; a null alias throws
					// on ToUpper and is logged by the catch below.
					string leagueAlias = (string)xScores.Element("league").Attribute("alias");
					leagueAlias = leagueAlias.ToUpper();
					// Maps the feed's NATL alias onto the name used in Globals.leagues; every
					// other alias is used as uppercased.
					if (leagueAlias == "NATL")
					{
						leagueAlias = "NATL_WCUP";
					}
					// Soccer leagues missing from Globals.leagues are dropped without logging.
					if (Globals.leagues.Contains(leagueAlias))
					{
						ReadSoccerScores(db, xScores, leagueAlias);
					}
				}
			}
			catch (Exception ex)
			{
				// Reader methods catch their own errors, so this catch only sees failures from the
				// routing itself, such as the soccer alias lookup.
				ErrorLog.Log("ReadScores(): " + ex.Message);
			}
		}

		/// <summary>
		/// Writes one Game per ifb-score element under the given league. Status comes from the
		/// gamestate period together with the minutes and seconds clock; halftime and penalty-kick
		/// states are settled before any clock text, and finals are relabelled for penalties or
		/// extra time.
		/// </summary>
		private static void ReadSoccerScores(DatabaseAccessor db, XElement xScores, string league)
		{
			try
			{
				// Select is deferred, so these casts run during Count() and again in the foreach.
				// An element lacking gamecode or team-info throws inside Count(), which the outer
				// catch logs, and no game from this document is written. Elements that may be
				// absent are kept as raw XElements and checked later.
				var qGames = xScores.Descendants("ifb-score").Select(item =>
					new // must use anonymous types
					{
						gamecode = (long)item.Element("gamecode").Attribute("code"),
						date = item.Element("date"),
						time = item.Element("time"),
						gamestate = item.Element("gamestate"),

						vteamID = (int)item.Element("visiting-team").Element("team-info").Attribute("id"),
						vtricode = (string)item.Element("visiting-team").Element("team-info").Attribute("alias"),
						vnickname = (string)item.Element("visiting-team").Element("team-info").Attribute("name"),
						vcity = (string)item.Element("visiting-team").Element("team-info").Attribute("location"),
						vrecord = item.Element("visiting-team").Element("record"),
						visitor = item.Element("visiting-team"),

						hteamID = (int)item.Element("home-team").Element("team-info").Attribute("id"),
						htricode = (string)item.Element("home-team").Element("team-info").Attribute("alias"),
						hnickname = (string)item.Element("home-team").Element("team-info").Attribute("name"),
						hcity = (string)item.Element("home-team").Element("team-info").Attribute("location"),
						hrecord = item.Element("home-team").Element("record"),
						home = item.Element("home-team")
					}
				);

				// An empty result returns without touching the database.
				if (qGames.Count() == 0)
				{
					return;
				}

				Game game;
				bool overtime;
				int year, month, day, hour, minute;
				DateTime runDate, gameStart; // Date: 00:00:00, Game Start: Date HH:MM:00 (NCAAB and NBA only have minutes)
				int period;
				foreach (var qg in qGames)
				{
					try
					{
						// A fresh Game per element; overtime is reset here because the variable
						// outlives each iteration.
						game = new Game(league, "soccer");
						overtime = false;
	
						game.datafeedId = qg.gamecode;
						// Fallback used only by the Pregame text when any date or time part fails
						// to parse; gamestart, onairtime and expiry are then left unset.
						gameStart = DateTime.Now;
						// All five parts must parse. The start text puts seconds at 00 and does
						// not pad the hour, so month 3, day 7, hour 9, minute 5 gives "-03-07
						// 9:05:00" after the year.
						if (int.TryParse((string)qg.date.Attribute("year"), out year)
							&& int.TryParse((string)qg.date.Attribute("month"), out month)
							&& int.TryParse((string)qg.date.Attribute("date"), out day)
							&& int.TryParse((string)qg.time.Attribute("hour"), out hour)
							&& int.TryParse((string)qg.time.Attribute("minute"), out minute)
							)
						{
							// Game Start, OnAirTime, Expiry
							game.gamestart = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", year, month, day, hour, minute, 0);
							gameStart = new DateTime(year, month, day, hour, minute, 0);
							runDate = new DateTime(year, month, day);
							// On-air time is the game's calendar date joined to the configured
							// OnAirTime's time of day, whatever hour the game starts.
							game.onairtime = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.Year, runDate.Month, runDate.Day, db.Instance.OnAirTime.Hour, db.Instance.OnAirTime.Minute, db.Instance.OnAirTime.Second);
							// Expiry is the day after the game's date at the configured
							// ExpiryTime; AddDays(1) carries month and year ends correctly.
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.AddDays(1).Year, runDate.AddDays(1).Month, runDate.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}

						// Both
						game.vTeamID = qg.vteamID;
						// The team alias is required; a null alias makes ToUpper throw, and the
						// inner catch skips only this game.
						game.vTeam = qg.vtricode.ToUpper();
						game.vNickname = qg.vnickname;
						// Only the visitor's linescore is checked for a shootout child, and that
						// flag alone selects the penalty-kick statuses later. Records here read
						// wins-ties-losses, unlike football's wins-losses-ties.
						game.vCity = qg.vcity;

						// Visitor
						if (qg.visitor.Element("linescore") != null)
						{
							// Goals
							game.vScore = (string)qg.visitor.Element("linescore").Attribute("score");

							// Shots
							game.vshots = (string)qg.visitor.Element("linescore").Attribute("shots");

							// Shootout
							overtime = (qg.visitor.Element("linescore").Element("shootout") != null);
						}
						// Record
						if (qg.vrecord != null)
						{
							// Record
							game.vRecord = string.Format("{0}-{1}-{2}", (int)qg.vrecord.Attribute("wins"), (int)qg.vrecord.Attribute("ties"), (int)qg.vrecord.Attribute("losses"));
						}

						// Home
						game.hTeamID = qg.hteamID;
						game.hTeam = qg.htricode.ToUpper();
						game.hNickname = qg.hnickname;
						game.hCity = qg.hcity;
						// Set Goals
						if (qg.home.Element("linescore") != null)
						{
							// Score and shots are copied as text; an absent attribute leaves null.
							game.hScore = (string)qg.home.Element("linescore").Attribute("score");

							// Shots
							game.hshots = (string)qg.home.Element("linescore").Attribute("shots");
						}
						// Record
						if (qg.hrecord != null)
						{
							// Record
							game.hRecord = string.Format("{0}-{1}-{2}", (int)qg.hrecord.Attribute("wins"), (int)qg.hrecord.Attribute("ties"), (int)qg.hrecord.Attribute("losses"));
						}

						// Status
						game.state = (string)qg.gamestate.Attribute("status");
						// TryParse writes 0 on failure, so a missing or non-numeric period leaves
						// period at 0, game.period unset, and matches none of the clock cases
						// below.
						period = 0;
						if (int.TryParse((string)qg.gamestate.Attribute("period"), out period))
						{
							game.period = period.ToString();
						}

						// The feed's halftime state is stored as In-Progress with the Halftime
						// text, so consumers see a live game.
						if (game.state == "Half-Over")
						{
							game.state = "In-Progress";
							game.status = dictFormatStatus["Halftime"].formatLong;
							game.statusShort = dictFormatStatus["Halftime"].formatShort;
						}
						else if (game.state == "Pre-Game")
						{
							// Scores are cleared before kickoff whatever the feed sends.
							game.status = game.state = "Pregame";

							// Reset Goals
							game.vScore = game.hScore = string.Empty;
							if (dictFormatStatus["Game Start Format"].formatLong.Length > 0)
							{
								game.status = gameStart.ToString(dictFormatStatus["Game Start Format"].formatLong);
							}
							if (dictFormatStatus["Game Start Format"].formatShort.Length > 0)
							{
								game.statusShort = gameStart.ToString(dictFormatStatus["Game Start Format"].formatShort);
							}
						}
						else
						{
							// States outside the five mapped names, such as In-Progress, start
							// from the raw state text and are refined below.
							game.status = game.state;
							switch (game.state)
							{
								case "Suspended":
								case "Postponed":
								case "Cancelled":
								case "Delayed":
								case "Final":
								{
									game.status = dictFormatStatus[game.state].formatLong;
									game.statusShort = dictFormatStatus[game.state].formatShort;
									break;
								}
							}
						}
						// Expiry for a suspended game is moved to the day after the current date,
						// not the game date, at ExpiryTime.
						if (game.state == "Suspended")
						{
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}
						// The "Half" test matches the built-in Halftime long text and keeps
						// halftime from being replaced by a clock; a format-file override of that
						// template changes which branch runs.
						if (game.state == "In-Progress" && game.status != "Half")
						{
							if (overtime)
							{
								game.status = dictFormatStatusSoccer["Penalty Kicks"].formatLong;
								game.statusShort = dictFormatStatusSoccer["Penalty Kicks"].formatShort;
							}
							else
							{
								int minutes, seconds;
								minutes = seconds = 0;
								int.TryParse((string)qg.gamestate.Attribute("minutes"), out minutes);
								int.TryParse((string)qg.gamestate.Attribute("seconds"), out seconds);
								// Partial minutes round up: 44 minutes 30 seconds shows 45, while
								// exactly 44:00 shows 44. A part that fails to parse counts as 0.
								int min = (seconds > 0) ? minutes + 1 : minutes;
								// Each period caps the shown minute at its regulation end of 45,
								// 90, 105 or 120. Past the cap the added-time form shows the cap:
								// period 2 at 91:10 gives min 92 and "90'+". Periods outside 1 to
								// 4 keep the raw In-Progress text.
								switch (period)
								{
									case 1:
									{
										if (min > 45)
										{
											game.status = dictFormatStatusSoccer["Clock with Added Time"].formatLong.Replace("<min>", "45");
											game.statusShort = dictFormatStatusSoccer["Clock with Added Time"].formatShort.Replace("<min>", "45");
										}
										else
										{
											game.status = dictFormatStatusSoccer["Clock"].formatLong.Replace("<min>", min.ToString());
											game.statusShort = dictFormatStatusSoccer["Clock"].formatShort.Replace("<min>", min.ToString());
										}
										break;
									}
									case 2:
									{
										if (min > 90)
										{
											game.status = dictFormatStatusSoccer["Clock with Added Time"].formatLong.Replace("<min>", "90");
											game.statusShort = dictFormatStatusSoccer["Clock with Added Time"].formatShort.Replace("<min>", "90");
										}
										else
										{
											game.status = dictFormatStatusSoccer["Clock"].formatLong.Replace("<min>", min.ToString());
											game.statusShort = dictFormatStatusSoccer["Clock"].formatShort.Replace("<min>", min.ToString());
										}
										break;
									}
									case 3:
									{
										if (min > 105)
										{
											game.status = dictFormatStatusSoccer["Clock with Added Time"].formatLong.Replace("<min>", "105");
											game.statusShort = dictFormatStatusSoccer["Clock with Added Time"].formatShort.Replace("<min>", "105");
										}
										else
										{
											game.status = dictFormatStatusSoccer["Clock"].formatLong.Replace("<min>", min.ToString());
											game.statusShort = dictFormatStatusSoccer["Clock"].formatShort.Replace("<min>", min.ToString());
										}
										break;
									}
									case 4:
									{
										if (min > 120)
										{
											game.status = dictFormatStatusSoccer["Clock with Added Time"].formatLong.Replace("<min>", "120");
											game.statusShort = dictFormatStatusSoccer["Clock with Added Time"].formatShort.Replace("<min>", "120");
										}
										else
										{
											game.status = dictFormatStatusSoccer["Clock"].formatLong.Replace("<min>", min.ToString());
											game.statusShort = dictFormatStatusSoccer["Clock"].formatShort.Replace("<min>", min.ToString());
										}
										break;
									}
								}
							}
						}
						// Penalty kicks take precedence; without them, a final in period 3 or
						// later gets the extra-time text, while periods 1 and 2 keep the plain
						// Final template.
						if (game.state == "Final")
						{
							if (overtime)
							{
								game.status = dictFormatStatusSoccer["Final Penalty Kicks"].formatLong;
								game.statusShort = dictFormatStatusSoccer["Final Penalty Kicks"].formatShort;
							}
							else if (period > 2)
							{
								game.status = dictFormatStatusSoccer["Final Extra Time"].formatLong;
								game.statusShort = dictFormatStatusSoccer["Final Extra Time"].formatShort;
							}
						}

						// Each game is written on its own; a throw before this point skips only
						// this game and the loop continues.
						db.UpdateGame(game);
					}
					catch (Exception ex)
					{
						ErrorLog.Log(ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex.Message);
			}
		}

		/// <summary>
		/// Shared by NFL, CFB and CFL: the league picks the element name and, for CFL, the team-id
		/// attribute. Segments 1 to 4 are regulation periods, 5 is the first overtime and each
		/// later segment adds one more, which drives the period text, clock statuses and final
		/// text.
		/// </summary>
		private static void ReadFootballScores(DatabaseAccessor db, XElement xScores, string league)
		{
			string gameName = string.Empty;
			// Only the three leagues ReadScores passes are handled; any other value leaves
			// gameName empty.
			switch (league)
			{
				case "NFL":
				{
					gameName = "nfl-score";
					break;
				}
				case "CFL":
				{
					gameName = "cfl-score";
					break;
				}
				case "CFB":
				{
					gameName = "cfb-score";
					break;
				}
			}

			try
			{
				// Team ids come from team-code's "code" attribute for CFL and "id" otherwise; both
				// must be present and integral or the projection throws during Count().
				var qGames = xScores.Descendants(gameName).Select(item =>
					new // must use anonymous types
					{
						gamecode = (long)item.Element("gamecode").Attribute("code"),
						date = item.Element("date"),
						time = item.Element("time"),
						gamestate = item.Element("gamestate"),

						vteamID = (int)item.Element("visiting-team").Element("team-code").Attribute((league == "CFL") ? "code" : "id"),
						vtricode = (string)item.Element("visiting-team").Element("team-name").Attribute("alias"),
						vnickname = (string)item.Element("visiting-team").Element("team-name").Attribute("name"),
						vcity = (string)item.Element("visiting-team").Element("team-city").Attribute("city"),
						vrecord = item.Element("visiting-team").Element("record"),
						visitor = item.Element("visiting-team"),

						hteamID = (int)item.Element("home-team").Element("team-code").Attribute((league == "CFL") ? "code" : "id"),
						htricode = (string)item.Element("home-team").Element("team-name").Attribute("alias"),
						hnickname = (string)item.Element("home-team").Element("team-name").Attribute("name"),
						hcity = (string)item.Element("home-team").Element("team-city").Attribute("city"),
						hrecord = item.Element("home-team").Element("record"),
						home = item.Element("home-team")
					}
				);

				if (qGames.Count() == 0)
				{
					return;
				}

				Game game;
				int year, month, day, hour, minute;
				DateTime runDate, gameStart; // Date: 00:00:00, Game Start: Date HH:MM:00 (NCAAB and NBA only have minutes)
				int possessionId;
				int segment;
				string s;
				foreach (var qg in qGames)
				{
					try
					{
						game = new Game(league, "football");

						game.datafeedId = qg.gamecode;
						// Fallback start used only for the Pregame text when a date or time part
						// fails to parse.
						gameStart = DateTime.Now;
						if (int.TryParse((string)qg.date.Attribute("year"), out year)
							&& int.TryParse((string)qg.date.Attribute("month"), out month)
							&& int.TryParse((string)qg.date.Attribute("date"), out day)
							&& int.TryParse((string)qg.time.Attribute("hour"), out hour)
							&& int.TryParse((string)qg.time.Attribute("minute"), out minute)
							)
						{
							// Game Start, OnAirTime, Expiry
							game.gamestart = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", year, month, day, hour, minute, 0);
							gameStart = new DateTime(year, month, day, hour, minute, 0);
							runDate = new DateTime(year, month, day);
							game.onairtime = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.Year, runDate.Month, runDate.Day, db.Instance.OnAirTime.Hour, db.Instance.OnAirTime.Minute, db.Instance.OnAirTime.Second);
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.AddDays(1).Year, runDate.AddDays(1).Month, runDate.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}

						// Both
						game.vTeamID = qg.vteamID;
						game.vTeam = qg.vtricode.ToUpper();
						game.vNickname = qg.vnickname;
						game.vCity = qg.vcity;

						// Visitor
						if (qg.visitor.Element("linescore") != null)
						{
							// Score
							game.vScore = (string)qg.visitor.Element("linescore").Attribute("score");
						}
						if (qg.visitor.Element("team-rank") != null)
						{
							// Rank
							game.vRank = (string)qg.visitor.Element("team-rank").Attribute("rank");
						}
						// A rank of "0" becomes empty, so only ranked teams show a rank. The
						// records below read wins-losses-ties and need all three attributes
						// whenever the record element exists.
						if (game.vRank == "0")
						{
							game.vRank = string.Empty;
						}
						// Record
						if (qg.vrecord != null)
						{
							game.vRecord = string.Format("{0}-{1}-{2}", (int)qg.vrecord.Attribute("wins"), (int)qg.vrecord.Attribute("losses"), (int)qg.vrecord.Attribute("ties"));
						}

						// Home
						game.hTeamID = qg.hteamID;
						game.hTeam = qg.htricode.ToUpper();
						game.hNickname = qg.hnickname;
						game.hCity = qg.hcity;
						// Set score
						if (qg.home.Element("linescore") != null)
						{
							game.hScore = (string)qg.home.Element("linescore").Attribute("score");
						}
						if (qg.home.Element("team-rank") != null)
						{
							// Rank
							game.hRank = (string)qg.home.Element("team-rank").Attribute("rank");
						}
						if (game.hRank == "0")
						{
							game.hRank = string.Empty;
						}
						// Record
						if (qg.hrecord != null)
						{
							// Record
							game.hRecord = string.Format("{0}-{1}-{2}", (int)qg.hrecord.Attribute("wins"), (int)qg.hrecord.Attribute("losses"), (int)qg.hrecord.Attribute("ties"));
						}

						// Status
						possessionId = -1;
						// vPossession is only assigned when the possession id parses; it is true
						// when that id equals the visitor's id, so any other id, including the
						// home team's, gives false.
						if (int.TryParse((string)qg.gamestate.Attribute("team-possession-id"), out possessionId))
						{
							game.vPossession = (possessionId == game.vTeamID);
						}
						// yardsFromGoal is -1 when the attribute is missing or not numeric.
						if (!int.TryParse((string)qg.gamestate.Attribute("yards-from-goal"), out game.yardsFromGoal))
						{
							game.yardsFromGoal = -1;
						}
						// Distance stays text; the down line below requires it to be non-empty.
						s = (string)qg.gamestate.Attribute("distance");
						// year is reused to hold the down number; the date text was already built.
						// Down 3, distance 7 and yardsFromGoal 25 give Utilities.ThIt(3) followed
						// by " and 7"; down 1, distance 8 and yardsFromGoal 8 give " and Goal".
						if (int.TryParse((string)qg.gamestate.Attribute("down"), out year) && s.Length > 0)
						{
							if (game.yardsFromGoal.ToString() == s)
							{
								s = "Goal";
							}
							game.down = string.Format("{0} and {1}", Utilities.ThIt(year), s);
						}
						segment = 0;
						// A missing or bad segment-number gives 0, which leaves game.period unset
						// and sends later steps to the regulation branches.
						int.TryParse((string)qg.gamestate.Attribute("segment-number"), out segment);
						// Segment 5 is the first overtime; segment 6 becomes overtime 6 - 4 = 2,
						// giving "2OT" with the default template.
						if (segment == 5)
						{
							game.period = dictFormatStatus["Overtime"].formatLong;
						}
						else if (segment > 5)
						{
							year = segment - 4;
							game.period = dictFormatStatus["Overtime 2, 3, 4,..."].formatLong;
							game.period = game.period.Replace("<nth>", listNth[year - 1]);
							game.period = game.period.Replace("<n>", year.ToString());
						}
						else if (segment > 0)
						{
							// Regulation periods use the Period template; segment 3 gives
							// listNth[2].
							game.period = dictFormatStatus["Period"].formatLong;
							game.period = game.period.Replace("<nth>", listNth[segment - 1]);
							game.period = game.period.Replace("<n>", segment.ToString());
						}

						// The status attribute drives every step below; its text becomes
						// game.state, except that Pre-Game is renamed.
						game.state = (string)qg.gamestate.Attribute("status");
						if (game.state == "Pre-Game")
						{
							game.status = game.state = "Pregame";

							// Reset Score
							game.vScore = game.hScore = string.Empty;

							if (dictFormatStatus["Game Start Format"].formatLong.Length > 0)
							{
								game.status = gameStart.ToString(dictFormatStatus["Game Start Format"].formatLong);
							}
							if (dictFormatStatus["Game Start Format"].formatShort.Length > 0)
							{
								game.statusShort = gameStart.ToString(dictFormatStatus["Game Start Format"].formatShort);
							}
						}
						else
						{
							game.status = game.state;
							switch (game.state)
							{
								case "Suspended":
								case "Postponed":
								case "Cancelled":
								case "Delayed":
								case "Final":
								{
									game.status = dictFormatStatus[game.state].formatLong;
									game.statusShort = dictFormatStatus[game.state].formatShort;
									break;
								}
							}
						}
						if (game.state == "Suspended")
						{
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}
						// Only In-Progress games get clock-based statuses; other states keep what
						// the mapping above set.
						if (game.state == "In-Progress")
						{
							// Game clock
							string sMinutes = (string)qg.gamestate.Attribute("minutes");
							string sSeconds = (string)qg.gamestate.Attribute("seconds");
							// Fractional seconds are truncated, not rounded: "12.7" becomes "12".
							if (sSeconds.Contains('.'))
							{
								sSeconds = sSeconds.Substring(0, sSeconds.IndexOf('.'));
							}
							// Both parts must be non-empty and numeric for gameclock to be set.
							// Minutes 3 and seconds "5" give "3:05", and sSeconds becomes "05" for
							// the <sec> placeholder while sMinutes keeps the feed's text.
							if (sMinutes.Length > 0 && sSeconds.Length > 0)
							{
								int nMinutes, nSeconds;
								nMinutes = nSeconds = 0;
								if (int.TryParse(sMinutes, out nMinutes) && int.TryParse(sSeconds, out nSeconds))
								{
									game.gameclock = string.Format("{0}:{1:00}", nMinutes, nSeconds);
									// Add leading zero
									sSeconds = string.Format("{0:00}", nSeconds);
								}
							}

							// A clock at 0:00 shows the Halftime text after the 2nd period and
							// end-of-period text after the others. An empty clock, from missing or
							// unparsable parts, keeps the raw "In-Progress" status.
							if (game.gameclock == "0:00")
							{
								if (segment == 2)
								{
									game.status = dictFormatStatus["Halftime"].formatLong;
									game.statusShort = dictFormatStatus["Halftime"].formatShort;
								}
								else if (segment == 5)
								{
									game.status = dictFormatStatus["End of Overtime"].formatLong;
									game.statusShort = dictFormatStatus["End of Overtime"].formatShort;
								}
								else if (segment > 5)
								{
									// Segment 7 at 0:00 gives overtime 3, so "End 3OT" with the
									// defaults.
									year = segment - 4;

									string sT1 = dictFormatStatus["End of Overtime 2, 3, 4,..."].formatLong;
									string sT2 = dictFormatStatus["End of Overtime 2, 3, 4,..."].formatShort;
									sT1 = sT1.Replace("<n>", year.ToString());
									sT2 = sT2.Replace("<n>", year.ToString());
									sT1 = sT1.Replace("<nth>", listNth[year - 1]);
									sT2 = sT2.Replace("<nth>", listNth[year - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
								else
								{
									string sT1 = dictFormatStatus["End of Period"].formatLong;
									string sT2 = dictFormatStatus["End of Period"].formatShort;
									sT1 = sT1.Replace("<n>", segment.ToString());
									sT2 = sT2.Replace("<n>", segment.ToString());
									sT1 = sT1.Replace("<nth>", listNth[segment - 1]);
									sT2 = sT2.Replace("<nth>", listNth[segment - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
							}
							else if (game.gameclock.Length > 0)
							{
								// A running clock picks the template by segment: 5 uses the
								// single-overtime form with no number, later segments use segment
								// - 4, so segment 6 at 4:12 gives "4:12 2OT".
								if (segment == 5)
								{
									string sT1 = dictFormatStatus["In Progress Overtime"].formatLong;
									string sT2 = dictFormatStatus["In Progress Overtime"].formatShort;
									sT1 = sT1.Replace("<min>", sMinutes);
									sT2 = sT2.Replace("<min>", sMinutes);
									sT1 = sT1.Replace("<sec>", sSeconds);
									sT2 = sT2.Replace("<sec>", sSeconds);
									game.status = sT1;
									game.statusShort = sT2;
								}
								else if (segment > 5)
								{
									year = segment - 4;

									string sT1 = dictFormatStatus["In Progress Overtime 2, 3, 4,..."].formatLong;
									string sT2 = dictFormatStatus["In Progress Overtime 2, 3, 4,..."].formatShort;
									sT1 = sT1.Replace("<min>", sMinutes);
									sT2 = sT2.Replace("<min>", sMinutes);
									sT1 = sT1.Replace("<sec>", sSeconds);
									sT2 = sT2.Replace("<sec>", sSeconds);
									sT1 = sT1.Replace("<n>", year.ToString());
									sT2 = sT2.Replace("<n>", year.ToString());
									sT1 = sT1.Replace("<nth>", listNth[year - 1]);
									sT2 = sT2.Replace("<nth>", listNth[year - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
								else
								{
									// Regulation example: segment 1 at 7:42 gives the long text
									// "7:42 " plus listNth[0] and the short text listNth[0] alone.
									string sT1 = dictFormatStatus["In Progress Period"].formatLong;
									string sT2 = dictFormatStatus["In Progress Period"].formatShort;
									sT1 = sT1.Replace("<min>", sMinutes);
									sT2 = sT2.Replace("<min>", sMinutes);
									sT1 = sT1.Replace("<sec>", sSeconds);
									sT2 = sT2.Replace("<sec>", sSeconds);
									sT1 = sT1.Replace("<n>", segment.ToString());
									sT2 = sT2.Replace("<n>", segment.ToString());
									sT1 = sT1.Replace("<nth>", listNth[segment - 1]);
									sT2 = sT2.Replace("<nth>", listNth[segment - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
							}
						}
						// Only finals past segment 4 change; a regulation final keeps the Final
						// template. Segment 5 gives "Final(OT)" and segment 7 gives "Final(3OT)".
						if (game.state == "Final" && segment > 4)
						{
							if (segment == 5)
							{
								game.status = dictFormatStatus["Final Overtime"].formatLong;
								game.statusShort = dictFormatStatus["Final Overtime"].formatShort;
							}
							else
							{
								year = segment - 4;

								string sT1 = dictFormatStatus["Final Overtime 2, 3, 4,..."].formatLong;
								string sT2 = dictFormatStatus["Final Overtime 2, 3, 4,..."].formatShort;
								sT1 = sT1.Replace("<n>", year.ToString());
								sT2 = sT2.Replace("<n>", year.ToString());
								sT1 = sT1.Replace("<nth>", listNth[year - 1]);
								sT2 = sT2.Replace("<nth>", listNth[year - 1]);

								game.status = sT1;
								game.statusShort = sT2;
							}
						}
						db.UpdateGame(game);
					}
					catch (Exception ex)
					{
						ErrorLog.Log(ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex.Message);
			}
		}

		/// <summary>
		/// Same flow as the football reader, except that regulation length depends on the league
		/// through segmentOffset. Rankings come from a "ranking" element's "ranking" attribute and
		/// records are wins-losses only.
		/// </summary>
		private static void ReadBasketballScores(DatabaseAccessor db, XElement xScores, string league)
		{
			string gameName = string.Empty;
			switch (league)
			{
				case "NBA":
				{
					gameName = "nba-score";
					break;
				}
				case "CBK":
				{
					gameName = "cbk-score";
					break;
				}
			}

			try
			{
				var qGames = xScores.Descendants(gameName).Select(item =>
					new // must use anonymous types
					{
						gamecode = (long)item.Element("gamecode").Attribute("code"),
						date = item.Element("date"),
						time = item.Element("time"),
						gamestate = item.Element("gamestate"),

						vteamID = (int)item.Element("visiting-team").Element("team-code").Attribute("id"),
						vtricode = (string)item.Element("visiting-team").Element("team-name").Attribute("alias"),
						vnickname = (string)item.Element("visiting-team").Element("team-name").Attribute("name"),
						vcity = (string)item.Element("visiting-team").Element("team-city").Attribute("city"),
						vrecord = item.Element("visiting-team").Element("record"),
						visitor = item.Element("visiting-team"),

						hteamID = (int)item.Element("home-team").Element("team-code").Attribute("id"),
						htricode = (string)item.Element("home-team").Element("team-name").Attribute("alias"),
						hnickname = (string)item.Element("home-team").Element("team-name").Attribute("name"),
						hcity = (string)item.Element("home-team").Element("team-city").Attribute("city"),
						hrecord = item.Element("home-team").Element("record"),
						home = item.Element("home-team")
					}
				);

				if (qGames.Count() == 0)
				{
					return;
				}

				Game game;
				int year, month, day, hour, minute;
				DateTime runDate, gameStart; // Date: 00:00:00, Game Start: Date HH:MM:00 (NCAAB and NBA only have minutes)
				int segment, segmentOffset;
				foreach (var qg in qGames)
				{
					try
					{
						game = new Game(league, "basketball");

						game.datafeedId = qg.gamecode;
						gameStart = DateTime.Now;
						if (int.TryParse((string)qg.date.Attribute("year"), out year)
							&& int.TryParse((string)qg.date.Attribute("month"), out month)
							&& int.TryParse((string)qg.date.Attribute("date"), out day)
							&& int.TryParse((string)qg.time.Attribute("hour"), out hour)
							&& int.TryParse((string)qg.time.Attribute("minute"), out minute)
							)
						{
							// Game Start, OnAirTime, Expiry
							game.gamestart = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", year, month, day, hour, minute, 0);
							gameStart = new DateTime(year, month, day, hour, minute, 0);
							runDate = new DateTime(year, month, day);
							game.onairtime = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.Year, runDate.Month, runDate.Day, db.Instance.OnAirTime.Hour, db.Instance.OnAirTime.Minute, db.Instance.OnAirTime.Second);
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.AddDays(1).Year, runDate.AddDays(1).Month, runDate.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}

						// Both
						game.vTeamID = qg.vteamID;
						game.vTeam = qg.vtricode.ToUpper();
						game.vNickname = qg.vnickname;
						game.vCity = qg.vcity;

						// Visitor
						if (qg.visitor.Element("linescore") != null)
						{
							// Score
							game.vScore = (string)qg.visitor.Element("linescore").Attribute("score");
						}
						if (qg.visitor.Element("ranking") != null)
						{
							// Rank
							game.vRank = (string)qg.visitor.Element("ranking").Attribute("ranking");
						}
						if (game.vRank == "0")
						{
							game.vRank = string.Empty;
						}
						// Record
						if (qg.vrecord != null)
						{
							game.vRecord = string.Format("{0}-{1}", (int)qg.vrecord.Attribute("wins"), (int)qg.vrecord.Attribute("losses"));
						}

						// Home
						game.hTeamID = qg.hteamID;
						game.hTeam = qg.htricode.ToUpper();
						game.hNickname = qg.hnickname;
						game.hCity = qg.hcity;
						// Set score
						if (qg.home.Element("linescore") != null)
						{
							game.hScore = (string)qg.home.Element("linescore").Attribute("score");
						}
						if (qg.home.Element("ranking") != null)
						{
							// Rank
							game.hRank = (string)qg.home.Element("ranking").Attribute("ranking");
						}
						if (game.hRank == "0")
						{
							game.hRank = string.Empty;
						}
						// Record
						if (qg.hrecord != null)
						{
							// Record
							game.hRecord = string.Format("{0}-{1}", (int)qg.hrecord.Attribute("wins"), (int)qg.hrecord.Attribute("losses"));
						}

						// Status
						segment = 0;
						// segmentOffset is the count of regulation segments: 2 for CBK, 4 for NBA.
						// The first overtime is segmentOffset + 1 and overtime n is segmentOffset
						// + n, so CBK segment 4 and NBA segment 6 both mean overtime 2.
						segmentOffset = 2;
						int.TryParse((string)qg.gamestate.Attribute("segment-number"), out segment);
						if (league == "NBA")
						{
							segmentOffset = 4;
						}
						if (segment == segmentOffset + 1)
						{
							game.period = dictFormatStatus["Overtime"].formatLong;
						}
						else if (segment > segmentOffset + 1)
						{
							year = segment - segmentOffset;
							game.period = dictFormatStatus["Overtime 2, 3, 4,..."].formatLong;
							game.period = game.period.Replace("<nth>", listNth[year - 1]);
							game.period = game.period.Replace("<n>", year.ToString());
						}
						else if (segment > 0)
						{
							// Regulation segment example: CBK segment 2 gives listNth[1].
							game.period = dictFormatStatus["Period"].formatLong;
							game.period = game.period.Replace("<nth>", listNth[segment - 1]);
							game.period = game.period.Replace("<n>", segment.ToString());
						}

						game.state = (string)qg.gamestate.Attribute("status");
						if (game.state == "Pre-Game")
						{
							game.status = game.state = "Pregame";

							// Reset score
							game.vScore = game.hScore = string.Empty;

							if (dictFormatStatus["Game Start Format"].formatLong.Length > 0)
							{
								game.status = gameStart.ToString(dictFormatStatus["Game Start Format"].formatLong);
							}
							if (dictFormatStatus["Game Start Format"].formatShort.Length > 0)
							{
								game.statusShort = gameStart.ToString(dictFormatStatus["Game Start Format"].formatShort);
							}
						}
						else
						{
							game.status = game.state;
							switch (game.state)
							{
								case "Suspended":
								case "Postponed":
								case "Cancelled":
								case "Delayed":
								case "Final":
								{
									game.status = dictFormatStatus[game.state].formatLong;
									game.statusShort = dictFormatStatus[game.state].formatShort;
									break;
								}
							}
						}
						if (game.state == "Suspended")
						{
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}
						if (game.state == "In-Progress")
						{
							// Game clock
							string sMinutes = (string)qg.gamestate.Attribute("minutes");
							string sSeconds = (string)qg.gamestate.Attribute("seconds");
							if (sSeconds.Contains('.'))
							{
								sSeconds = sSeconds.Substring(0, sSeconds.IndexOf('.'));
							}
							if (sMinutes.Length > 0 && sSeconds.Length > 0)
							{
								int nMinutes, nSeconds;
								nMinutes = nSeconds = 0;
								if (int.TryParse(sMinutes, out nMinutes) && int.TryParse(sSeconds, out nSeconds))
								{
									game.gameclock = string.Format("{0}:{1:00}", nMinutes, nSeconds);
									// Add leading zero
									sSeconds = string.Format("{0:00}", nSeconds);
								}
							}

							if (game.gameclock == "0:00")
							{
								// Halftime is the segment halfway through regulation at 0:00:
								// segment 1 for CBK, segment 2 for NBA. The end of the last
								// regulation segment falls through to the End of Period text.
								if (segment == segmentOffset / 2)
								{
									game.status = dictFormatStatus["Halftime"].formatLong;
									game.statusShort = dictFormatStatus["Halftime"].formatShort;
								}
								else if (segment == segmentOffset + 1)
								{
									game.status = dictFormatStatus["End of Overtime"].formatLong;
									game.statusShort = dictFormatStatus["End of Overtime"].formatShort;
								}
								else if (segment > segmentOffset + 1)
								{
									year = segment - segmentOffset;

									string sT1 = dictFormatStatus["End of Overtime 2, 3, 4,..."].formatLong;
									string sT2 = dictFormatStatus["End of Overtime 2, 3, 4,..."].formatShort;
									sT1 = sT1.Replace("<n>", year.ToString());
									sT2 = sT2.Replace("<n>", year.ToString());
									sT1 = sT1.Replace("<nth>", listNth[year - 1]);
									sT2 = sT2.Replace("<nth>", listNth[year - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
								else
								{
									string sT1 = dictFormatStatus["End of Period"].formatLong;
									string sT2 = dictFormatStatus["End of Period"].formatShort;
									sT1 = sT1.Replace("<n>", segment.ToString());
									sT2 = sT2.Replace("<n>", segment.ToString());
									sT1 = sT1.Replace("<nth>", listNth[segment - 1]);
									sT2 = sT2.Replace("<nth>", listNth[segment - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
							}
							else if (game.gameclock.Length > 0)
							{
								// NBA segment 5 at 2:30 gives "2:30 OT"; NBA segment 7 gives
								// overtime 3.
								if (segment == segmentOffset + 1)
								{
									string sT1 = dictFormatStatus["In Progress Overtime"].formatLong;
									string sT2 = dictFormatStatus["In Progress Overtime"].formatShort;
									sT1 = sT1.Replace("<min>", sMinutes);
									sT2 = sT2.Replace("<min>", sMinutes);
									sT1 = sT1.Replace("<sec>", sSeconds);
									sT2 = sT2.Replace("<sec>", sSeconds);
									game.status = sT1;
									game.statusShort = sT2;
								}
								else if (segment > segmentOffset + 1)
								{
									year = segment - segmentOffset;

									string sT1 = dictFormatStatus["In Progress Overtime 2, 3, 4,..."].formatLong;
									string sT2 = dictFormatStatus["In Progress Overtime 2, 3, 4,..."].formatShort;
									sT1 = sT1.Replace("<min>", sMinutes);
									sT2 = sT2.Replace("<min>", sMinutes);
									sT1 = sT1.Replace("<sec>", sSeconds);
									sT2 = sT2.Replace("<sec>", sSeconds);
									sT1 = sT1.Replace("<n>", year.ToString());
									sT2 = sT2.Replace("<n>", year.ToString());
									sT1 = sT1.Replace("<nth>", listNth[year - 1]);
									sT2 = sT2.Replace("<nth>", listNth[year - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
								else
								{
									string sT1 = dictFormatStatus["In Progress Period"].formatLong;
									string sT2 = dictFormatStatus["In Progress Period"].formatShort;
									sT1 = sT1.Replace("<min>", sMinutes);
									sT2 = sT2.Replace("<min>", sMinutes);
									sT1 = sT1.Replace("<sec>", sSeconds);
									sT2 = sT2.Replace("<sec>", sSeconds);
									sT1 = sT1.Replace("<n>", segment.ToString());
									sT2 = sT2.Replace("<n>", segment.ToString());
									sT1 = sT1.Replace("<nth>", listNth[segment - 1]);
									sT2 = sT2.Replace("<nth>", listNth[segment - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
							}
						}
						// There is no segment guard on the outer test; a regulation final matches
						// neither branch and keeps the Final template.
						if (game.state == "Final")
						{
							if (segment == segmentOffset + 1)
							{
								game.status = dictFormatStatus["Final Overtime"].formatLong;
								game.statusShort = dictFormatStatus["Final Overtime"].formatShort;
							}
							else if (segment > segmentOffset + 1)
							{
								year = segment - segmentOffset;

								string sT1 = dictFormatStatus["Final Overtime 2, 3, 4,..."].formatLong;
								string sT2 = dictFormatStatus["Final Overtime 2, 3, 4,..."].formatShort;
								sT1 = sT1.Replace("<n>", year.ToString());
								sT2 = sT2.Replace("<n>", year.ToString());
								sT1 = sT1.Replace("<nth>", listNth[year - 1]);
								sT2 = sT2.Replace("<nth>", listNth[year - 1]);

								game.status = sT1;
								game.statusShort = sT2;
							}
						}
						db.UpdateGame(game);
					}
					catch (Exception ex)
					{
						ErrorLog.Log(ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex.Message);
			}
		}

		/// <summary>
		/// Writes one MLB Game per baseball-mlb-score element. There is no game clock; status comes
		/// from the inning number and half, with extra-inning and doubleheader text applied to
		/// finals. Each game element must carry double-header and double-header-game-number
		/// elements, because their casts run inside the projection.
		/// </summary>
		private static void ReadMLBScores(DatabaseAccessor db, XElement xScores)
		{
			try
			{
				// xscore keeps the whole game element so runs, hits and errors can be read from
				// its descendants later.
				var qGames = xScores.Descendants("baseball-mlb-score").Select(item =>
					new // must use anonymous types
					{
                        xscore = item,
						gamecode = (long)item.Element("gamecode").Attribute("code"),
						date = item.Element("date"),
						time = item.Element("time"),
						gamestate = item.Element("gamestate"),

						vteamID = (int)item.Element("visiting-team").Element("team-code").Attribute("id"),
						vtricode = (string)item.Element("visiting-team").Element("team-name").Attribute("alias"),
						vnickname = (string)item.Element("visiting-team").Element("team-name").Attribute("name"),
						vcity = (string)item.Element("visiting-team").Element("team-city").Attribute("city"),
						vrecord = item.Element("visiting-team").Element("record"),

						hteamID = (int)item.Element("home-team").Element("team-code").Attribute("id"),
						htricode = (string)item.Element("home-team").Element("team-name").Attribute("alias"),
						hnickname = (string)item.Element("home-team").Element("team-name").Attribute("name"),
						hcity = (string)item.Element("home-team").Element("team-city").Attribute("city"),
						hrecord = item.Element("home-team").Element("record"),

						isDoubleHeader = (bool)item.Element("double-header").Attribute("double-header"),
						doubleHeaderGame = (int)item.Element("double-header-game-number").Attribute("number"),

						currentBatter = item.Element("current-batter"),
						runnersOnBase = item.Element("runners-on-base")
					}
				);

				if (qGames.Count() == 0)
				{
					return;
				}

				Game game;
				int year, month, day, hour, minute;
				DateTime runDate, gameStart; // Date: 00:00:00, Game Start: Date HH:MM:00 (NCAAB and NBA only have minutes)
				bool top;
				int segment;

				foreach (var qg in qGames)
				{
					try
					{
						game = new Game("MLB", "baseball");
						game.datafeedId = qg.gamecode;
						// Doubleheader flags are only assigned for doubleheaders; a game number
						// other than 1 or 2 sets neither.
						if (qg.isDoubleHeader)
						{
							game.doubleHeaderGame1 = (qg.doubleHeaderGame == 1);
							game.doubleHeaderGame2 = (qg.doubleHeaderGame == 2);
						}
						gameStart = DateTime.Now;
						if (int.TryParse((string)qg.date.Attribute("year"), out year)
							&& int.TryParse((string)qg.date.Attribute("month"), out month)
							&& int.TryParse((string)qg.date.Attribute("date"), out day)
							&& int.TryParse((string)qg.time.Attribute("hour"), out hour)
							&& int.TryParse((string)qg.time.Attribute("minute"), out minute)
							)
						{
							// Game Start, OnAirTime, Expiry
							game.gamestart = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", year, month, day, hour, minute, 0);
							gameStart = new DateTime(year, month, day, hour, minute, 0);
							runDate = new DateTime(year, month, day);
							game.onairtime = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.Year, runDate.Month, runDate.Day, db.Instance.OnAirTime.Hour, db.Instance.OnAirTime.Minute, db.Instance.OnAirTime.Second);
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.AddDays(1).Year, runDate.AddDays(1).Month, runDate.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}

						// Both
						game.vTeamID = qg.vteamID;
						game.vTeam = qg.vtricode.ToUpper();
						game.vNickname = qg.vnickname;
						game.vCity = qg.vcity;

						// Visitor
						// Record
						if (qg.vrecord != null)
						{
							// Baseball records read wins-losses.
							game.vRecord = string.Format("{0}-{1}", (int)qg.vrecord.Attribute("wins"), (int)qg.vrecord.Attribute("losses"));
						}

						// Home
						game.hTeamID = qg.hteamID;
						game.hTeam = qg.htricode.ToUpper();
						game.hNickname = qg.hnickname;
						game.hCity = qg.hcity;
						// Record
						if (qg.hrecord != null)
						{
							// Record
							game.hRecord = string.Format("{0}-{1}", (int)qg.hrecord.Attribute("wins"), (int)qg.hrecord.Attribute("losses"));
						}

						// Score elements are matched by their type attribute; unknown types are
						// ignored and a repeated type overwrites the earlier value, so the last in
						// document order wins.
						foreach (XElement xscore in qg.xscore.Descendants("visiting-score"))
						{
							switch ((string)xscore.Attribute("type"))
							{
								case "runs":
								{
									game.vScore = (string)xscore.Attribute("number");
									break;
								}
								case "hits":
								{
									game.vHits = (string)xscore.Attribute("number");
									break;
								}
								case "errors":
								{
									game.vErrors = (string)xscore.Attribute("number");
									break;
								}
							}
						}
						foreach (XElement xscore in qg.xscore.Descendants("home-score"))
						{
							switch ((string)xscore.Attribute("type"))
							{
								case "runs":
								{
									game.hScore = (string)xscore.Attribute("number");
									break;
								}
								case "hits":
								{
									game.hHits = (string)xscore.Attribute("number");
									break;
								}
								case "errors":
								{
									game.hErrors = (string)xscore.Attribute("number");
									break;
								}
							}
						}

						// Current Batter
						if (qg.currentBatter != null)
						{
							// Batter names are copied only when current-batter exists.
							game.currentBatterFirstname = (string)qg.currentBatter.Attribute("first-name");
							game.currentBatterLastname = (string)qg.currentBatter.Attribute("last-name");
						}

						// Outs, Balls, Strikes
						if (qg.gamestate.Attribute("balls") != null)
						{
							// The count is read only when a balls attribute exists; outs and
							// strikes are then copied even if absent, as null.
							game.outs = (string)qg.gamestate.Attribute("outs");
							game.balls = (string)qg.gamestate.Attribute("balls");
							game.strikes = (string)qg.gamestate.Attribute("strikes");
						}

						// Runner On 1st, 2nd And/Or 3rd
						if (qg.runnersOnBase != null)
						{
                            // A base is occupied exactly when its child element exists under
                            // runners-on-base; without that element the runner flags are not
                            // assigned.
                            game.runnerAt1st = (qg.runnersOnBase.Element("first-base") != null);
                            game.runnerAt2nd = (qg.runnersOnBase.Element("second-base") != null);
							game.runnerAt3rd = (qg.runnersOnBase.Element("third-base") != null);
						}

						// Status
						game.period = (string)qg.gamestate.Attribute("segment-number");
						// An inning of "0" is stored as empty; an empty or missing value then
						// parses to segment 0, which skips the inning statuses below.
						if (game.period == "0")
						{
							game.period = string.Empty;
						}

						segment = 0;
						int.TryParse(game.period, out segment);

						// Only the exact text "Top" selects the top half; anything else, including
						// a missing attribute, counts as the bottom.
						top = (((string)qg.gamestate.Attribute("segment-division")) == "Top");

						game.state = (string)qg.gamestate.Attribute("status");
						if (game.state == "Pre-Game")
						{
							game.status = game.state = "Pregame";

							// Reset score
							game.vScore = game.hScore = string.Empty;

							if (dictFormatStatus["Game Start Format"].formatLong.Length > 0)
							{
								game.status = gameStart.ToString(dictFormatStatus["Game Start Format"].formatLong);
							}
							if (dictFormatStatus["Game Start Format"].formatShort.Length > 0)
							{
								game.statusShort = gameStart.ToString(dictFormatStatus["Game Start Format"].formatShort);
							}
						}
						else
						{
							game.status = game.state;
							switch (game.state)
							{
								case "Suspended":
								case "Postponed":
								case "Cancelled":
								case "Delayed":
								case "Final":
								{
									game.status = dictFormatStatus[game.state].formatLong;
									game.statusShort = dictFormatStatus[game.state].formatShort;
									break;
								}
							}
						}
						if (game.state == "Suspended")
						{
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}

						if (game.state == "Final")
						{
							// Get the difference between the expected innings and actual innings played
							if (segment != 9)
							{
								// Any inning count other than 9 uses this template: 11 gives
								// "Final(11)" and "F(11)", and 7 gives "Final(7)".
								string sT1 = dictFormatStatusBaseball["Final Extra Innings"].formatLong;
								string sT2 = dictFormatStatusBaseball["Final Extra Innings"].formatShort;
								sT1 = sT1.Replace("<n>", segment.ToString());
								sT2 = sT2.Replace("<n>", segment.ToString());
								sT1 = sT1.Replace("<nth>", listNth[segment - 1]);
								sT2 = sT2.Replace("<nth>", listNth[segment - 1]);

								game.status = sT1;
								game.statusShort = sT2;
							}
						}
						if (game.state == "In-Progress")
						{
							if (segment > 0)
							{
								// Top of the 3rd gives "Top " plus listNth[2]; the bottom half
								// uses "Bot ".
								if (top)
								{
									string sT1 = dictFormatStatusBaseball["Top Inning"].formatLong;
									string sT2 = dictFormatStatusBaseball["Top Inning"].formatShort;
									sT1 = sT1.Replace("<n>", segment.ToString());
									sT2 = sT2.Replace("<n>", segment.ToString());
									sT1 = sT1.Replace("<nth>", listNth[segment - 1]);
									sT2 = sT2.Replace("<nth>", listNth[segment - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
								else
								{
									string sT1 = dictFormatStatusBaseball["Bottom Inning"].formatLong;
									string sT2 = dictFormatStatusBaseball["Bottom Inning"].formatShort;
									sT1 = sT1.Replace("<n>", segment.ToString());
									sT2 = sT2.Replace("<n>", segment.ToString());
									sT1 = sT1.Replace("<nth>", listNth[segment - 1]);
									sT2 = sT2.Replace("<nth>", listNth[segment - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
							}
						}
						// Runs after the inning step, so the suffix wraps the finished status: an
						// extra-inning second game becomes "Final(10) - Game 2", while the short
						// text stays "F(10)" under the default "{0}" template.
						if (game.state == "Final")
						{
							// Both flags come from one game number, so at most one of these blocks
							// applies.
							if (game.doubleHeaderGame1)
							{
								string sT1 = string.Format(dictFormatStatusBaseball["Double Header Suffix"].formatLong, game.status);
								string sT2 = string.Format(dictFormatStatusBaseball["Double Header Suffix"].formatShort, game.statusShort);
								sT1 = sT1.Replace("<n>", "1");
								sT2 = sT2.Replace("<n>", "1");
								sT1 = sT1.Replace("<nth>", listNth[1 - 1]);
								sT2 = sT2.Replace("<nth>", listNth[1 - 1]);

								game.status = sT1;
								game.statusShort = sT2;
							}
							if (game.doubleHeaderGame2)
							{
								string sT1 = string.Format(dictFormatStatusBaseball["Double Header Suffix"].formatLong, game.status);
								string sT2 = string.Format(dictFormatStatusBaseball["Double Header Suffix"].formatShort, game.statusShort);
								sT1 = sT1.Replace("<n>", "2");
								sT2 = sT2.Replace("<n>", "2");
								sT1 = sT1.Replace("<nth>", listNth[2 - 1]);
								sT2 = sT2.Replace("<nth>", listNth[2 - 1]);

								game.status = sT1;
								game.statusShort = sT2;
							}
						}

						db.UpdateGame(game);
					}
					catch (Exception ex)
					{
						ErrorLog.Log(ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex.Message);
			}
		}

		/// <summary>
		/// Writes one NHL Game per nhl-score element. Period numbering depends on the game type: in
		/// the postseason period 4 is the first overtime and each later period adds one, while in
		/// the regular season period 4 is overtime and 5 is the shootout, which replaces the clock
		/// and final texts.
		/// </summary>
		private static void ReadNHLScores(DatabaseAccessor db, XElement xScores)
		{
			try
			{
				// playoffs is true only for a gametype of "Postseason"; the gametype element must
				// exist or the projection throws.
				var qGames = xScores.Descendants("nhl-score").Select(item =>
					new // must use anonymous types
					{
						gamecode = (long)item.Element("gamecode").Attribute("code"),
						date = item.Element("date"),
						time = item.Element("time"),
						gamestate = item.Element("gamestate"),
						playoffs = ((string)item.Element("gametype").Attribute("type") == "Postseason"),

						vteamID = (int)item.Element("visiting-team").Element("team-code").Attribute("id"),
						vtricode = (string)item.Element("visiting-team").Element("team-name").Attribute("alias"),
						vnickname = (string)item.Element("visiting-team").Element("team-name").Attribute("name"),
						vcity = (string)item.Element("visiting-team").Element("team-city").Attribute("city"),
						vrecord = item.Element("visiting-team").Element("record"),
						visitor = item.Element("visiting-team"),

						hteamID = (int)item.Element("home-team").Element("team-code").Attribute("id"),
						htricode = (string)item.Element("home-team").Element("team-name").Attribute("alias"),
						hnickname = (string)item.Element("home-team").Element("team-name").Attribute("name"),
						hcity = (string)item.Element("home-team").Element("team-city").Attribute("city"),
						hrecord = item.Element("home-team").Element("record"),
						home = item.Element("home-team")
					}
				);

				if (qGames.Count() == 0)
				{
					return;
				}

				Game game;
				string s;
				bool shootout;
				int year, month, day, hour, minute;
				DateTime runDate, gameStart; // Date: 00:00:00, Game Start: Date HH:MM:00 (NHB and NBA only have minutes)
				int period;
				int wins;
				int losses;
				int overtimeLosses;
				int points;
				foreach (var qg in qGames)
				{
					try
					{
						game = new Game("NHL", "hockey");
						// s and shootout are reset per game because they are declared outside the
						// loop.
						s = string.Empty;
						shootout = false;
						game.datafeedId = qg.gamecode;
						gameStart = DateTime.Now;
						if (int.TryParse((string)qg.date.Attribute("year"), out year)
							&& int.TryParse((string)qg.date.Attribute("month"), out month)
							&& int.TryParse((string)qg.date.Attribute("date"), out day)
							&& int.TryParse((string)qg.time.Attribute("hour"), out hour)
							&& int.TryParse((string)qg.time.Attribute("minute"), out minute)
							)
						{
							// Game Start, OnAirTime, Expiry
							game.gamestart = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", year, month, day, hour, minute, 0);
							gameStart = new DateTime(year, month, day, hour, minute, 0);
							runDate = new DateTime(year, month, day);
							game.onairtime = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.Year, runDate.Month, runDate.Day, db.Instance.OnAirTime.Hour, db.Instance.OnAirTime.Minute, db.Instance.OnAirTime.Second);
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", runDate.AddDays(1).Year, runDate.AddDays(1).Month, runDate.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}

						// Both
						game.vTeamID = qg.vteamID;
						game.vTeam = qg.vtricode.ToUpper();
						game.vNickname = qg.vnickname;
						// Power-play text is goals/opportunities, so 2 goals on 5 chances gives
						// "2/5"; both attributes must be present whenever the element is.
						game.vCity = qg.vcity;

						// Visitor
						if (qg.visitor.Element("power-play") != null)
						{
							// Power plays
							game.vpowerplay = string.Format("{0}/{1}", (int)qg.visitor.Element("power-play").Attribute("goals"), (int)qg.visitor.Element("power-play").Attribute("opportunities"));
						}
						if (qg.visitor.Element("linescore") != null)
						{
							// Score
							game.vScore = (string)qg.visitor.Element("linescore").Attribute("score");

							// Shots
							game.vshots = (string)qg.visitor.Element("linescore").Attribute("shots");
						}
						// Record
						if (qg.vrecord != null)
						{
							wins = (int)qg.vrecord.Attribute("wins");
							losses = (int)qg.vrecord.Attribute("losses");
							overtimeLosses = (int)qg.vrecord.Attribute("overtime-losses");
							// Two points per win and one per overtime loss: 40 wins, 30 losses and
							// 12 overtime losses give "40-30-12 92PTS".
							points = wins * 2 + overtimeLosses;
							game.vRecord = string.Format("{0}-{1}-{2} {3}PTS", wins, losses, overtimeLosses, points);
						}

						// Home
						game.hTeamID = qg.hteamID;
						game.hTeam = qg.htricode.ToUpper();
						game.hNickname = qg.hnickname;
						game.hCity = qg.hcity;
						if (qg.home.Element("power-play") != null)
						{
							// Power plays
							game.hpowerplay = string.Format("{0}/{1}", (int)qg.home.Element("power-play").Attribute("goals"), (int)qg.home.Element("power-play").Attribute("opportunities"));
						}
						if (qg.home.Element("linescore") != null)
						{
							// Score
							game.hScore = (string)qg.home.Element("linescore").Attribute("score");

							// Shots
							game.hshots = (string)qg.home.Element("linescore").Attribute("shots");
						}
						// Record
						if (qg.hrecord != null)
						{
							wins = (int)qg.hrecord.Attribute("wins");
							losses = (int)qg.hrecord.Attribute("losses");
							overtimeLosses = (int)qg.hrecord.Attribute("overtime-losses");
							points = wins * 2 + overtimeLosses;
							game.hRecord = string.Format("{0}-{1}-{2} {3}PTS", wins, losses, overtimeLosses, points);
						}

						// Status
						s = (string)qg.gamestate.Attribute("segment-number");
						period = 0;
						// An empty segment-number leaves period 0 and no period text.
						if (s.Length > 0)
						{
							if (int.TryParse(s, out period))
							{
								// Postseason: period 6 gives overtime 6 - 3 = 3, "3OT" with the
								// defaults.
								if (qg.playoffs)
								{
									if (period == 4)
									{
										// Overtime
										game.period = dictFormatStatus["Overtime"].formatLong;
									}
									else if (period > 4)
									{
										// Multi-overtime
										year = period - 3;
										game.period = dictFormatStatus["Overtime 2, 3, 4,..."].formatLong;
										game.period = game.period.Replace("<nth>", listNth[year - 1]);
										game.period = game.period.Replace("<n>", year.ToString());
									}
									else if (period > 0)
									{
										game.period = dictFormatStatus["Period"].formatLong;
										game.period = game.period.Replace("<nth>", listNth[period - 1]);
										game.period = game.period.Replace("<n>", period.ToString());
									}
								}
								else
								{
									// Regular season: period 5 marks the shootout and sets the
									// flag read by the In-Progress and Final steps.
									if (period == 5)
									{
										shootout = true;
										game.period = dictFormatStatusHockey["Shootout"].formatLong;
									}
									else if (period == 4)
									{
										// Overtime
										game.period = dictFormatStatus["Overtime"].formatLong;
									}
									else if (period > 0)
									{
										game.period = dictFormatStatus["Period"].formatLong;
										game.period = game.period.Replace("<nth>", listNth[period - 1]);
										game.period = game.period.Replace("<n>", period.ToString());
									}
								}
							}
						}

						game.state = (string)qg.gamestate.Attribute("status");
						if (game.state == "Pre-Game")
						{
							game.status = game.state = "Pregame";

							// Reset score
							game.vScore = game.hScore = string.Empty;

							if (dictFormatStatus["Game Start Format"].formatLong.Length > 0)
							{
								game.status = gameStart.ToString(dictFormatStatus["Game Start Format"].formatLong);
							}
							if (dictFormatStatus["Game Start Format"].formatShort.Length > 0)
							{
								game.statusShort = gameStart.ToString(dictFormatStatus["Game Start Format"].formatShort);
							}
						}
						else
						{
							game.status = game.state;
							switch (game.state)
							{
								case "Suspended":
								case "Postponed":
								case "Cancelled":
								case "Delayed":
								case "Final":
								{
									game.status = dictFormatStatus[game.state].formatLong;
									game.statusShort = dictFormatStatus[game.state].formatShort;
									break;
								}
							}
						}
						if (game.state == "Suspended")
						{
							game.expiry = string.Format("{0}-{1:00}-{2:00} {3}:{4:00}:{5:00}", DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day, db.Instance.ExpiryTime.Hour, db.Instance.ExpiryTime.Minute, db.Instance.ExpiryTime.Second);
						}
						if (game.state == "In-Progress")
						{
							// A shootout shows the SO text instead of any clock.
							if (shootout == true)
							{
								game.status = dictFormatStatusHockey["Shootout"].formatLong;
								game.statusShort = dictFormatStatusHockey["Shootout"].formatShort;
							}
							else
							{
								// Game clock
								string sMinutes = (string)qg.gamestate.Attribute("minutes");
								string sSeconds = (string)qg.gamestate.Attribute("seconds");
								if (sSeconds.Contains('.'))
								{
									sSeconds = sSeconds.Substring(0, sSeconds.IndexOf('.'));
								}
								if (sMinutes.Length > 0 && sSeconds.Length > 0)
								{
									int nMinutes, nSeconds;
									nMinutes = nSeconds = 0;
									if (int.TryParse(sMinutes, out nMinutes) && int.TryParse(sSeconds, out nSeconds))
									{
										game.gameclock = string.Format("{0}:{1:00}", nMinutes, nSeconds);
										// Add leading zero
										sSeconds = string.Format("{0:00}", nSeconds);
									}
								}

								if (game.gameclock == "0:00")
								{
									// At 0:00, period 4 ends overtime, later periods end overtime
									// period - 3, and periods 1 to 3 get the End of Period text.
									if (period == 4)
									{
										// Overtime
										game.status = dictFormatStatus["End of Overtime"].formatLong;
										game.statusShort = dictFormatStatus["End of Overtime"].formatShort;
									}
									else if (period > 4)
									{
										year = period - 3;

										string sT1 = dictFormatStatus["End of Overtime 2, 3, 4,..."].formatLong;
										string sT2 = dictFormatStatus["End of Overtime 2, 3, 4,..."].formatShort;
										sT1 = sT1.Replace("<n>", year.ToString());
										sT2 = sT2.Replace("<n>", year.ToString());
										sT1 = sT1.Replace("<nth>", listNth[year - 1]);
										sT2 = sT2.Replace("<nth>", listNth[year - 1]);

										game.status = sT1;
										game.statusShort = sT2;
									}
									else
									{
										string sT1 = dictFormatStatus["End of Period"].formatLong;
										string sT2 = dictFormatStatus["End of Period"].formatShort;
										sT1 = sT1.Replace("<n>", period.ToString());
										sT2 = sT2.Replace("<n>", period.ToString());
										sT1 = sT1.Replace("<nth>", listNth[period - 1]);
										sT2 = sT2.Replace("<nth>", listNth[period - 1]);

										game.status = sT1;
										game.statusShort = sT2;
									}
								}
								else if (game.gameclock.Length > 0)
								{
									// Running clock: period 4 at 3:10 gives "3:10 OT"; period 5 in
									// the postseason gives overtime 2.
									if (period == 4)
									{
										string sT1 = dictFormatStatus["In Progress Overtime"].formatLong;
										string sT2 = dictFormatStatus["In Progress Overtime"].formatShort;
										sT1 = sT1.Replace("<min>", sMinutes);
										sT2 = sT2.Replace("<min>", sMinutes);
										sT1 = sT1.Replace("<sec>", sSeconds);
										sT2 = sT2.Replace("<sec>", sSeconds);
										game.status = sT1;
										game.statusShort = sT2;
									}
									else if (period > 4)
									{
										year = period - 3;

										string sT1 = dictFormatStatus["In Progress Overtime 2, 3, 4,..."].formatLong;
										string sT2 = dictFormatStatus["In Progress Overtime 2, 3, 4,..."].formatShort;
										sT1 = sT1.Replace("<min>", sMinutes);
										sT2 = sT2.Replace("<min>", sMinutes);
										sT1 = sT1.Replace("<sec>", sSeconds);
										sT2 = sT2.Replace("<sec>", sSeconds);
										sT1 = sT1.Replace("<n>", year.ToString());
										sT2 = sT2.Replace("<n>", year.ToString());
										sT1 = sT1.Replace("<nth>", listNth[year - 1]);
										sT2 = sT2.Replace("<nth>", listNth[year - 1]);

										game.status = sT1;
										game.statusShort = sT2;
									}
									else
									{
										string sT1 = dictFormatStatus["In Progress Period"].formatLong;
										string sT2 = dictFormatStatus["In Progress Period"].formatShort;
										sT1 = sT1.Replace("<min>", sMinutes);
										sT2 = sT2.Replace("<min>", sMinutes);
										sT1 = sT1.Replace("<sec>", sSeconds);
										sT2 = sT2.Replace("<sec>", sSeconds);
										sT1 = sT1.Replace("<n>", period.ToString());
										sT2 = sT2.Replace("<n>", period.ToString());
										sT1 = sT1.Replace("<nth>", listNth[period - 1]);
										sT2 = sT2.Replace("<nth>", listNth[period - 1]);

										game.status = sT1;
										game.statusShort = sT2;
									}
								}
							}
						}
						// Shootout takes precedence; otherwise only periods past 3 change the
						// text: 4 gives "Final(OT)" and 5 gives "Final(2OT)".
						if (game.state == "Final")
						{
							if (shootout == true)
							{
								game.status = dictFormatStatusHockey["Final Shootout"].formatLong;
								game.statusShort = dictFormatStatusHockey["Final Shootout"].formatShort;
							}
							else if (period > 3)
							{
								if (period == 4)
								{
									// Overtime
									game.status = dictFormatStatus["Final Overtime"].formatLong;
									game.statusShort = dictFormatStatus["Final Overtime"].formatShort;
								}
								else
								{
									// Multi-overtime
									year = period - 3;

									string sT1 = dictFormatStatus["Final Overtime 2, 3, 4,..."].formatLong;
									string sT2 = dictFormatStatus["Final Overtime 2, 3, 4,..."].formatShort;
									sT1 = sT1.Replace("<n>", year.ToString());
									sT2 = sT2.Replace("<n>", year.ToString());
									sT1 = sT1.Replace("<nth>", listNth[year - 1]);
									sT2 = sT2.Replace("<nth>", listNth[year - 1]);

									game.status = sT1;
									game.statusShort = sT2;
								}
							}
						}
						db.UpdateGame(game);
					}
					catch (Exception ex)
					{
						ErrorLog.Log(ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLog.Log(ex.Message);
			}
		}

        /// <summary>
        /// Writes one Odds record per game element, using only that game's first line element. The
        /// favored side receives a money line for NHL and MLB, or the point spread for other sports
        /// with a spread of 0 shown as PICK; the other side is not assigned here.
        /// </summary>
        private static void ReadOdds(DatabaseAccessor db, XElement xGames)
        {
            try
            {

                // Team ids stay strings because they are compared with the fav-id text, not
                // parsed; league comes from the game's sport attribute.
                var qGames = xGames.Descendants("game").Select(item =>
                    new // must use anonymous types
                    {
                        league = (string)item.Attribute("sport"),
                        gamecode = (long)item.Element("gamecode").Attribute("code"),

                        vteamID = (string)item.Element("visiting-team").Element("team-code").Attribute("id"),

                        hteamID = (string)item.Element("home-team").Element("team-code").Attribute("id"),

                        lines = item.Element("lines")
                    }
                );

                if (qGames.Count() == 0)
                {
                    return;
                }

                foreach (var qg in qGames)
                {
                    try
                    {
                        XElement xLine;
                        Odds odds;
                        string s;
                        // At most the first line element is handled: the loop either breaks for
                        // lack of a line or breaks after writing.
                        foreach (XElement xE in qg.lines.Descendants("line"))
                        {
                            // Current or Opening
                            xLine = xE.Element("current-line");
                            // The current line is preferred; the opening line is the fallback.
                            if (xLine == null)
                            {
                                xLine = xE.Element("opening-line");
                            }
                            if (xLine == null)
                            {
                                // A first line with neither child ends processing for this game
                                // with no database write.
                                break;
                            }

                            odds = new Odds();

                            // Get odds and spread
                            odds.total = (string)xLine.Attribute("total"); // Game total
                            // The total is always set; a favorite is recorded only when fav-id is
                            // non-empty and equals one of the two team ids.
                            s = (string)xLine.Attribute("fav-id"); // Favored team
                            if (s.Length > 0)
                            {
                                if (s == qg.vteamID)
                                {
                                    // Visitor is the favored team 
                                    if (qg.league == "NHL" || qg.league == "MLB")
                                    {
                                        odds.vOdds = (string)xLine.Attribute("away-money"); // Visitor money line (NHL & MLB)
                                    }
                                    else
                                    {
                                        odds.vOdds = (string)xLine.Attribute("fav-pts"); // Point spread difference (all others)
                                        // A spread of exactly "0" is shown as PICK.
                                        if (odds.vOdds == "0")
                                        {
                                            odds.vOdds = "PICK";
                                        }
                                    }
                                }
                                else if (s == qg.hteamID)
                                {
                                    // Home is the favored team
                                    if (qg.league == "NHL" || qg.league == "MLB")
                                    {
                                        odds.hOdds = (string)xLine.Attribute("home-money"); // Home money line (NHL & MLB)
                                    }
                                    else
                                    {
                                        odds.hOdds = (string)xLine.Attribute("fav-pts"); // Point spread difference (all others)
                                        if (odds.hOdds == "0")
                                        {
                                            odds.hOdds = "PICK";
                                        }
                                    }
                                }
                            }
                            // UpdateOdds receives the feed's sport text and the game code together
                            // with the built odds.
                            db.UpdateOdds(qg.league, qg.gamecode, odds);
							// No need to go through all the depths if we've already hit a "current-line" or an "opening-line"
							break;
						}
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Log(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ex.Message);
            }
        }
    }
}
