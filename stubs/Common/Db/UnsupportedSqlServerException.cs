// Stand-in for SelsaRen.Common.Db (the maker's database library, not available): the error a
// connection raises, when checked, for a server version the products do not support.
using System;

namespace SelsaRen.Common.Db
{
    /// <summary>Raised by a checked connection when the server's version is not supported.</summary>
    [Serializable]
    public class UnsupportedSqlServerException : Exception
    {
        #region Constructor

        /// <summary>Creates the error for a server and the version it reported.</summary>
        public UnsupportedSqlServerException(string serverName, string serverVersion)
            : base($"The server '{serverName}' runs an unsupported SQL Server version ({serverVersion}).")
        {
            ServerName = serverName;
            ServerVersion = serverVersion;
        }

        #endregion

        #region Public members

        /// <summary>The server that was refused.</summary>
        public string ServerName { get; }

        /// <summary>The version the server reported.</summary>
        public string ServerVersion { get; }

        /// <summary>The message shown to the user.</summary>
        public string ConstructProductMessage()
        {
            return $"SQL Server '{ServerName}' (version {ServerVersion}) is not supported by this product. " +
                "Please connect to a supported SQL Server version.";
        }

        #endregion
    }
}
