// Stand-in for SelsaRen.Common.MsSQL.Db.MsSQLConnection (the maker's SQL Server library) and for
// SQL Server itself, neither available: the server is a folder (its name a path, relative ones
// resolved in the current directory), each database a subfolder. Connect() fails as a refused
// connection would when either folder is missing. A server folder holding a file "unsupported.txt"
// stands for a server of an unsupported version (the file's text names it): a checked connection
// (MvoCheck) to it raises UnsupportedSqlServerException.
using System;
using System.IO;
using SelsaRen.Common.Db;

namespace SelsaRen.Common.MsSQL.Db
{
    /// <summary>A connection to a SQL Server (here: a server folder).</summary>
    public class MsSQLConnection
    {
        #region Fields

        private const string UNSUPPORTED_MARKER = "unsupported.txt";
        private readonly MsSQLConnectionInfo m_info;

        #endregion

        #region Constructor

        /// <summary>Creates a connection for the given settings (not yet connected).</summary>
        public MsSQLConnection(MsSQLConnectionInfo info)
        {
            m_info = info;
        }

        #endregion

        #region Public members

        /// <summary>When true, Connect also checks that the server's version is supported.</summary>
        public bool MvoCheck { get; set; }

        /// <summary>Connects; throws InvalidOperationException when the server or database cannot be reached.</summary>
        public void Connect()
        {
            string serverFolder = GetServerFolder(m_info.ServerName);
            if (serverFolder == null || !Directory.Exists(serverFolder))
            {
                throw new InvalidOperationException(
                    $"Cannot connect to server '{m_info.ServerName}': the server folder '{serverFolder}' does not exist.");
            }
            if (MvoCheck && File.Exists(Path.Combine(serverFolder, UNSUPPORTED_MARKER)))
            {
                string version = File.ReadAllText(Path.Combine(serverFolder, UNSUPPORTED_MARKER)).Trim();
                throw new UnsupportedSqlServerException(m_info.ServerName, version);
            }
            if (!string.IsNullOrEmpty(m_info.DatabaseName) && !Directory.Exists(GetDatabaseFolder(m_info.ServerName, m_info.DatabaseName)))
            {
                throw new InvalidOperationException(
                    $"Cannot open database '{m_info.DatabaseName}' on server '{m_info.ServerName}': the database folder " +
                    $"'{GetDatabaseFolder(m_info.ServerName, m_info.DatabaseName)}' does not exist.");
            }
        }

        #endregion

        #region Internal methods

        /// <summary>The full path of a server's folder, or null for an empty name.</summary>
        internal static string GetServerFolder(string serverName)
        {
            return string.IsNullOrWhiteSpace(serverName) ? null : Path.GetFullPath(serverName);
        }

        /// <summary>The full path of a database's folder.</summary>
        internal static string GetDatabaseFolder(string serverName, string databaseName)
        {
            return Path.Combine(GetServerFolder(serverName) ?? string.Empty, databaseName);
        }

        #endregion
    }
}
