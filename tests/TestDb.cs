/*
 * Opens a new MySQL connection to a local test database for every helper call and runs one
 * parameterized statement on it, disposing both connection and command before returning. The
 * assembly attribute turns off parallel test runs for the whole test assembly, so tests that share
 * static Globals or this database never run at the same time.
 */
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The MariaDB that .ci/run starts and loads with schema.sql, reached with the user it creates.
    /// </summary>
    internal static class TestDb
    {
        public const string Server = "127.0.0.1";
        public const string Port = "3306";
        public const string Database = "superticker";
        public const string User = "reader";
        public const string Password = "reader";

        public static MySqlConnection Open()
        {
            // SSL is off for the local server, and the caller owns the open connection and must
            // dispose it.
            var conn = new MySqlConnection(string.Format("Server={0};Port={1};Database={2};Uid={3};Pwd={4};SslMode=None", Server, Port, Database, User, Password));
            conn.Open();
            return conn;
        }

        public static void Execute(string sql, params object[] args)
        {
            using (var conn = Open())
            using (var cmd = new MySqlCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Arguments bind by position: the first becomes @p0, the second @p1, and so
                    // on, so the SQL must use those names.
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                }

                cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var conn = Open())
            using (var cmd = new MySqlCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                }

                // Returns the first column of the first row, null when there are no rows, and
                // DBNull for a SQL NULL.
                return cmd.ExecuteScalar();
            }
        }
    }
}
