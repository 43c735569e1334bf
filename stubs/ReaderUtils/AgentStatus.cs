// Stand-in for the maker's library ReaderUtils: replaces AgentStatus, which reports a reader's
// heartbeats. Built with database details it writes each heartbeat as a row of the heartbeat
// table (see schema.sql); built without, it sends nothing.
using System;
using System.Windows.Forms;
using BLSoft;
using MySql.Data.MySqlClient;

namespace ReaderUtils
{
    public class AgentStatus
    {
        private readonly string connectionString;

        public AgentStatus()
        {
        }

        public AgentStatus(string server, int port, string database, string user, string password)
        {
            this.connectionString = MySqlDbHelper.BuildConnectionString(server, port.ToString(), database, user, password);
        }

        public void HeartBeat(bool status, string statusDetail, int intervalMinutes)
        {
            if (this.connectionString == null)
            {
                return;
            }
            try
            {
                using (MySqlConnection connection = new MySqlConnection(this.connectionString))
                using (MySqlCommand command = new MySqlCommand("INSERT INTO heartbeat (AgentName, Status, StatusDetail, IntervalMinutes, BeatTime) VALUES (@agentName, @status, @statusDetail, @intervalMinutes, @beatTime)", connection))
                {
                    command.Parameters.AddWithValue("@agentName", Application.ProductName);
                    command.Parameters.AddWithValue("@status", status);
                    command.Parameters.AddWithValue("@statusDetail", statusDetail);
                    command.Parameters.AddWithValue("@intervalMinutes", intervalMinutes);
                    command.Parameters.AddWithValue("@beatTime", DateTime.Now);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ErrorLogType.Network, "HeartBeat: " + ex.Message);
            }
        }
    }
}
