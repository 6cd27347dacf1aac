/*
 * Two plain data holders for database connection settings: server, database, credentials and port.
 * SqlConnectionDetails also carries an IP and is marked serializable.
 */
using System;

namespace DatabaseConnector
{
    [Serializable]
    public class SqlConnectionDetails
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Defaults to true when an instance is created without setting it.
        /// </summary>
        public bool SearchInstanceName { get; set; } = true;
        public string IP { get; set; }
        public string Port { get; set; }
    }

    public class DatabaseConnectionInformation
    {
        public string ServerName { get; set; }
        public string InstanceName { get; set; }
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Port { get; set; }
        public bool CreateServerName { get; set; }
    }
}
