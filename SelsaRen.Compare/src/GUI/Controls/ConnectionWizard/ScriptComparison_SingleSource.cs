using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using SelsaRen.Common.MsSQL.Db;
using SelsaRen.Common.MsSQL.UI.Controls;
using SelsaRen.Common.Scripting;
using SelsaRen.Compare.Classes.Enums;

namespace SelsaRen.Compare.GUI.Controls.ConnectionWizard
{
    /// <summary>
    /// One side of the new-comparison wizard page: either a script file (path and browse button) or
    /// a database object (connection, object type, schema and name).
    /// </summary>
    public partial class ScriptComparison_SingleSource : UserControl
    {
        public ScriptComparison_SingleSource()
        {
            InitializeComponent();
            cbObjectType.Items.AddRange(Enum.GetNames(typeof(SqlObjClass))
                .Where(name => name != nameof(SqlObjClass.SQLUnknown)).ToArray<object>());
            rbFile.CheckedChanged += (s, e) => UpdateMode();
            btnBrowse.Click += (s, e) => BrowseFile();
            UpdateMode();
        }

        #region Properties

        /// <summary>The connection of the database object.</summary>
        public MsSQLConnectionControl DatabaseConnection
        {
            get { return msSQLConnectionControl1; }
        }

        /// <summary>Caption of this side, e.g. "Left:".</summary>
        public string LabelRight
        {
            get { return lblSide.Text; }
            set { lblSide.Text = value; }
        }

        /// <summary>
        /// Name of the database object. Setting it selects that object in the connection's database,
        /// as a pick from its object list would: the type and schema become those of the one object
        /// of that name there, or empty (the page then takes the project's) when the database cannot
        /// be reached or holds no such object or several.
        /// </summary>
        public string ObjectName
        {
            get { return txtObjectName.Text; }
            set
            {
                txtObjectName.Text = value;
                SelectObject(value);
            }
        }

        /// <summary>Schema of the database object; empty when none is entered.</summary>
        public string ObjectSchema
        {
            get { return txtObjectSchema.Text; }
        }

        /// <summary>Class of the database object as a SqlObjClass name; empty when none is chosen.</summary>
        public string ObjectType
        {
            get { return cbObjectType.SelectedItem as string ?? string.Empty; }
        }

        /// <summary>Path of the script file.</summary>
        public string ScriptPath
        {
            get { return txtScriptPath.Text; }
            set { txtScriptPath.Text = value; }
        }

        /// <summary>0 for a script file, 1 for a database object (ScriptComparisonType values).</summary>
        public int ScriptType
        {
            get { return rbDatabase.Checked ? (int)ScriptComparisonType.DatabaseObject : (int)ScriptComparisonType.ScriptFile; }
            set
            {
                rbDatabase.Checked = value == (int)ScriptComparisonType.DatabaseObject;
                rbFile.Checked = value != (int)ScriptComparisonType.DatabaseObject;
            }
        }

        #endregion

        #region Private methods

        private void BrowseFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "SQL scripts (*.sql)|*.sql|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ScriptPath = dialog.FileName;
                }
            }
        }

        private void SelectObject(string name)
        {
            List<string[]> found = new List<string[]>();
            if (!string.IsNullOrEmpty(name))
            {
                try
                {
                    MsSQLConnectionInfo session = DatabaseConnection.Session;
                    new MsSQLConnection(session).Connect();
                    Scripting scripting = new Scripting();
                    scripting.Init(new SqlConnection(session.ConnectionString));
                    foreach (object objectClass in cbObjectType.Items)
                    {
                        scripting.Reload((SqlObjClass)Enum.Parse(typeof(SqlObjClass), (string)objectClass));
                    }

                    // Keys are "Class.schema.name"; the schema ends at the first dot after the class.
                    found = scripting.Objects.Keys.Select(key => key.Split(new[] { '.' }, 3))
                        .Where(parts => string.Equals(parts[2], name, StringComparison.OrdinalIgnoreCase)).ToList();
                }
                catch (InvalidOperationException)
                {
                    // The database cannot be reached, so there is no object list to pick from.
                }
            }

            cbObjectType.SelectedItem = found.Count == 1 ? found[0][0] : null;
            txtObjectSchema.Text = found.Count == 1 ? found[0][1] : string.Empty;
        }

        private void UpdateMode()
        {
            pnlFile.Visible = rbFile.Checked;
            pnlDatabase.Visible = !rbFile.Checked;
        }

        #endregion
    }
}
