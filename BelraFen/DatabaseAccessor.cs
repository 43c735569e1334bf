/*
 * Builds a MySQL connection string from a reader instance. UpdateGame and UpdateOdds turn a game
 * or an odds record into column-to-value maps, and Upsert runs each map as one INSERT ... ON
 * DUPLICATE KEY UPDATE on a connection of its own. The two methods write different columns of the
 * same row, so either may run first: the first call creates the row, and later ones change only
 * their own columns. The UPDATE branch is taken only when a unique or primary key of score is
 * duplicated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;

namespace BelraFen
{
    /// <summary>
    /// Writes the games and odds XMLParser reads into table score, one row per league and feed
    /// game id (inserted, or updated when it is there), with the database settings of one reader
    /// instance.
    /// </summary>
    public class DatabaseAccessor
    {
        /// <summary>
        /// Set once in the constructor and read by every Upsert call.
        /// </summary>
        private string connectionString;

        public DatabaseAccessor(ReaderInstance instance)
        {
            this.Instance = instance;
            // Connect Timeout bounds opening to 30 seconds and Default Command Timeout bounds each
            // statement to 60 seconds, while utf8mb4 carries four-byte UTF-8 characters.
            this.connectionString = string.Format(
                "data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60;CharSet=utf8mb4",
                instance.MySQLServer,
                instance.MySQLUserid,
                instance.MySQLPassword,
                instance.DatabaseName,
                instance.MySQLPort);
        }

        /// <summary>
        /// Kept so that UpdateGame can read StatusFormat on each call.
        /// </summary>
        public ReaderInstance Instance { get; private set; }

        public void UpdateGame(Game game)
        {
            // Only status depends on the instance, taking statusShort when StatusFormat is Short
            // and status otherwise; every other column copies one Game field.
            this.Upsert(game.leagueName, game.datafeedId, new Dictionary<string, object>
            {
                { "sport", game.sport },
                { "state", game.state },
                { "status", this.Instance.StatusFormat == GameStatusFormat.Short ? game.statusShort : game.status },
                { "period", game.period },
                { "gameclock", game.gameclock },
                // A date the parser could not read stays empty and is stored as NULL.
                { "gamestart", DateOrNull(game.gamestart) },
                { "onairtime", DateOrNull(game.onairtime) },
                { "expires", DateOrNull(game.expiry) },
                { "v_team_id", game.vTeamID },
                { "v_team", game.vTeam },
                { "v_nickname", game.vNickname },
                { "v_city", game.vCity },
                { "v_score", game.vScore },
                { "v_record", game.vRecord },
                { "v_rank", game.vRank },
                { "v_shots", game.vshots },
                { "v_powerplay", game.vpowerplay },
                { "v_hits", game.vHits },
                { "v_errors", game.vErrors },
                { "h_team_id", game.hTeamID },
                { "h_team", game.hTeam },
                { "h_nickname", game.hNickname },
                { "h_city", game.hCity },
                { "h_score", game.hScore },
                { "h_record", game.hRecord },
                { "h_rank", game.hRank },
                { "h_shots", game.hshots },
                { "h_powerplay", game.hpowerplay },
                { "h_hits", game.hHits },
                { "h_errors", game.hErrors },
                { "v_possession", game.vPossession },
                { "yards_from_goal", game.yardsFromGoal },
                { "down", game.down },
                { "outs", game.outs },
                { "balls", game.balls },
                { "strikes", game.strikes },
                { "batter_firstname", game.currentBatterFirstname },
                { "batter_lastname", game.currentBatterLastname },
                { "runner_1st", game.runnerAt1st },
                { "runner_2nd", game.runnerAt2nd },
                { "runner_3rd", game.runnerAt3rd },
                { "double_header_game1", game.doubleHeaderGame1 },
                { "double_header_game2", game.doubleHeaderGame2 }
            });
        }

        /// <summary>
        /// gamecode goes into datafeed_id, so the odds reach a game's row only when it equals the
        /// datafeedId that UpdateGame used for that game.
        /// </summary>
        public void UpdateOdds(string league, long gamecode, Odds odds)
        {
            this.Upsert(league, gamecode, new Dictionary<string, object>
            {
                { "v_odds", odds.vOdds },
                { "h_odds", odds.hOdds },
                { "total", odds.total }
            });
        }

        private static object DateOrNull(string value)
        {
            // Both null and "" give null, which Upsert then sends as SQL NULL.
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// Inserts the row of league and datafeedId with the given columns, or updates just those
        /// columns when the row is there. The column names are this class's own; every value goes
        /// in as a parameter.
        /// </summary>
        private void Upsert(string league, long datafeedId, Dictionary<string, object> columns)
        {
            // columns must not be empty, or the text ends in ", )" and a bare UPDATE. For the odds
            // keys it reads INSERT INTO score (league, datafeed_id, v_odds, h_odds, total) VALUES
            // (@league, @datafeed_id, @v_odds, @h_odds, @total) ON DUPLICATE KEY UPDATE v_odds =
            // VALUES(v_odds), h_odds = VALUES(h_odds), total = VALUES(total). league and
            // datafeed_id stay out of the update list, so an existing row keeps its key.
            string sql = string.Format(
                "INSERT INTO score (league, datafeed_id, {0}) VALUES (@league, @datafeed_id, {1}) ON DUPLICATE KEY UPDATE {2}",
                string.Join(", ", columns.Keys),
                string.Join(", ", columns.Keys.Select(c => "@" + c)),
                string.Join(", ", columns.Keys.Select(c => c + " = VALUES(" + c + ")")));
            // The using blocks dispose the command and close the connection even when Open or
            // ExecuteNonQuery throws.
            using (MySqlConnection connection = new MySqlConnection(this.connectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@league", league);
                command.Parameters.AddWithValue("@datafeed_id", datafeedId);
                foreach (KeyValuePair<string, object> column in columns)
                {
                    // Placeholders are bound by name, so their order need not match the column
                    // list; DBNull.Value sends SQL NULL in place of a C# null.
                    command.Parameters.AddWithValue("@" + column.Key, column.Value ?? DBNull.Value);
                }
                // Open and execute errors are not caught here and reach the caller of UpdateGame
                // or UpdateOdds.
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
