// Stand-in for SelsaRen.Common.MsSQL.UI.Controls.MsSQLConnectionControl (the maker's SQL Server
// connection editor, not available): plain fields for server, database, Windows authentication,
// login and password.
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.MsSQL.Db;

namespace SelsaRen.Common.MsSQL.UI.Controls
{
    /// <summary>Edits the settings of a SQL Server connection.</summary>
    public class MsSQLConnectionControl : UserControl
    {
        #region Fields

        private readonly MsSQLConnectionInfo m_session = new MsSQLConnectionInfo();
        private readonly TextBox m_server = new TextBox { Name = "txtServer", Dock = DockStyle.Fill };
        private readonly TextBox m_database = new TextBox { Name = "txtDatabase", Dock = DockStyle.Fill };
        private readonly CheckBox m_windowsAuthentication = new CheckBox { Name = "chkWindowsAuthentication", Text = "Windows authentication", AutoSize = true };
        private readonly TextBox m_login = new TextBox { Name = "txtLogin", Dock = DockStyle.Fill };
        private readonly TextBox m_password = new TextBox { Name = "txtPassword", Dock = DockStyle.Fill, UseSystemPasswordChar = true };

        #endregion

        #region Constructor

        /// <summary>Creates the control with empty fields and Windows authentication.</summary>
        public MsSQLConnectionControl()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, "Server:", m_server);
            AddRow(table, "Database:", m_database);
            AddRow(table, string.Empty, m_windowsAuthentication);
            AddRow(table, "Login:", m_login);
            AddRow(table, "Password:", m_password);
            Controls.Add(table);
            Size = new Size(300, 140);

            m_windowsAuthentication.CheckedChanged += (s, e) => m_login.Enabled = m_password.Enabled = !m_windowsAuthentication.Checked;
            m_session.Copied += (s, e) => WriteFields();
            WriteFields();
        }

        #endregion

        #region Public members

        /// <summary>The settings as edited in the fields (a live object: CopyFrom on it updates the fields).</summary>
        public MsSQLConnectionInfo Session
        {
            get
            {
                ReadFields();
                return m_session;
            }
        }

        /// <summary>Fills the fields from a copy of the given settings.</summary>
        public void Initialize(MsSQLConnectionInfo info)
        {
            m_session.CopyFrom(info);
        }

        #endregion

        #region Private methods

        private static void AddRow(TableLayoutPanel table, string caption, Control field)
        {
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // Thin row margins keep the five rows within the height the hosting pages give the control.
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 1, 3, 1) });
            field.Margin = new Padding(3, 1, 3, 1);
            table.Controls.Add(field);
        }

        private void ReadFields()
        {
            m_session.ServerName = m_server.Text;
            m_session.DatabaseName = m_database.Text;
            m_session.TrustedConnection = m_windowsAuthentication.Checked;
            m_session.Login = m_login.Text;
            m_session.Password = m_password.Text;
        }

        private void WriteFields()
        {
            m_server.Text = m_session.ServerName;
            m_database.Text = m_session.DatabaseName;
            m_windowsAuthentication.Checked = m_session.TrustedConnection;
            m_login.Text = m_session.Login;
            m_password.Text = m_session.Password;
            m_login.Enabled = m_password.Enabled = !m_session.TrustedConnection;
        }

        #endregion
    }
}
