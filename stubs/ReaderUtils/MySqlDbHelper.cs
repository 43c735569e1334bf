// Stand-in for the maker's library ReaderUtils: replaces MySqlDbHelper, which holds a reader
// instance's MySQL connection details and hands out connections.
using System;
using BLSoft;
using MySql.Data.MySqlClient;

namespace ReaderUtils
{
    public class MySqlDbHelper
    {
        private readonly string connectionString;
        private readonly string instanceName;
        private MySqlConnection connection;

        public MySqlDbHelper(string server, string port, string database, string user, string password, string instanceName)
        {
            this.connectionString = BuildConnectionString(server, port, database, user, password);
            this.instanceName = instanceName;
        }

        /// <summary>
        /// True when the last Connect succeeded.
        /// </summary>
        public bool IsOk { get; private set; }

        internal static string BuildConnectionString(string server, string port, string database, string user, string password)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = server;
            builder["Port"] = port;
            builder.Database = database;
            builder.UserID = user;
            builder.Password = password;
            builder["SslMode"] = "None";
            return builder.ConnectionString;
        }

        /// <summary>
        /// Opens the helper's own connection; a failure is logged and gives false.
        /// </summary>
        public bool Connect()
        {
            this.Disconnect();
            try
            {
                this.connection = new MySqlConnection(this.connectionString);
                this.connection.Open();
                this.IsOk = true;
            }
            catch (Exception ex)
            {
                ErrorLog.Log(string.Format("{0}: {1}", this.instanceName, ex.Message));
                this.Disconnect();
                this.IsOk = false;
            }
            return this.IsOk;
        }

        public void Disconnect()
        {
            if (this.connection != null)
            {
                this.connection.Dispose();
                this.connection = null;
            }
        }

        public void Cleanup()
        {
            this.Disconnect();
            MySqlConnection.ClearAllPools();
        }

        /// <summary>
        /// A new connection (opened when open is true) that the caller disposes; null, after
        /// logging, when it cannot be opened.
        /// </summary>
        public MySqlConnection GetConnection(bool open)
        {
            MySqlConnection newConnection = new MySqlConnection(this.connectionString);
            if (open)
            {
                try
                {
                    newConnection.Open();
                }
                catch (Exception ex)
                {
                    ErrorLog.Log(string.Format("{0}: {1}", this.instanceName, ex.Message));
                    newConnection.Dispose();
                    return null;
                }
            }
            return newConnection;
        }
    }
}
