using System;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.MsSQL.UI.Controls;
using SelsaRen.Common.Scripting;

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

        /// <summary>Name of the database object.</summary>
        public string ObjectName
        {
            get { return txtObjectName.Text; }
            set { txtObjectName.Text = value; }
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
            get { return rbDatabase.Checked ? 1 : 0; }
            set
            {
                rbDatabase.Checked = value == 1;
                rbFile.Checked = value != 1;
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

        private void UpdateMode()
        {
            pnlFile.Visible = rbFile.Checked;
            pnlDatabase.Visible = !rbFile.Checked;
        }

        #endregion
    }
}
