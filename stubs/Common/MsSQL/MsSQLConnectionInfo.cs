// Stand-in for SelsaRen.Common.MsSQL.Db.MsSQLConnectionInfo (the maker's SQL Server library, not
// available): connection settings, turned into a real connection string by SqlConnectionStringBuilder.
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Data.SqlClient;

namespace SelsaRen.Common.MsSQL.Db
{
    /// <summary>Settings of a SQL Server connection (XML-serialisable).</summary>
    [Serializable]
    public class MsSQLConnectionInfo
    {
        #region Fields

        [field: NonSerialized]
        internal event EventHandler Copied;

        #endregion

        #region Properties

        /// <summary>Server name (with the folder stand-in: the server folder's path).</summary>
        public string ServerName { get; set; } = string.Empty;

        /// <summary>Database name (with the folder stand-in: a subfolder of the server folder).</summary>
        public string DatabaseName { get; set; } = string.Empty;

        /// <summary>True for Windows (integrated) authentication, false for a login and password.</summary>
        public bool TrustedConnection { get; set; } = true;

        /// <summary>Login name, used when <see cref="TrustedConnection"/> is false.</summary>
        public string Login { get; set; } = string.Empty;

        /// <summary>Password, used when <see cref="TrustedConnection"/> is false.</summary>
        public string Password { get; set; } = string.Empty;

        /// <summary>Authentication method; NotSpecified leaves it to <see cref="TrustedConnection"/>.</summary>
        [XmlIgnore]
        public SqlAuthenticationMethod AuthenticationMethod { get; set; } = SqlAuthenticationMethod.NotSpecified;

        /// <summary>AuthenticationMethod by name, as XML files store it (XmlSerializer refuses its obsolete values).</summary>
        [XmlElement("AuthenticationMethod"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string AuthenticationMethodName
        {
            get { return AuthenticationMethod.ToString(); }
            set { AuthenticationMethod = (SqlAuthenticationMethod)Enum.Parse(typeof(SqlAuthenticationMethod), value); }
        }

        /// <summary>The connection string for these settings.</summary>
        public string ConnectionString
        {
            get
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
                {
                    DataSource = ServerName ?? string.Empty,
                    InitialCatalog = DatabaseName ?? string.Empty
                };
                if (AuthenticationMethod != SqlAuthenticationMethod.NotSpecified)
                {
                    builder.Authentication = AuthenticationMethod;
                }
                else
                {
                    builder.IntegratedSecurity = TrustedConnection;
                }
                if (!TrustedConnection)
                {
                    builder.UserID = Login ?? string.Empty;
                    builder.Password = Password ?? string.Empty;
                }
                return builder.ConnectionString;
            }
        }

        #endregion

        #region Public methods

        /// <summary>Copies all connection settings from another instance.</summary>
        public void CopyFrom(MsSQLConnectionInfo other)
        {
            ServerName = other.ServerName;
            DatabaseName = other.DatabaseName;
            TrustedConnection = other.TrustedConnection;
            Login = other.Login;
            Password = other.Password;
            AuthenticationMethod = other.AuthenticationMethod;
            Copied?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
