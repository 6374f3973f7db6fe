/*
 * Tests the new-comparison wizard page, made of two single-source controls and a gallery of
 * actions. Each test gets a fresh page with an empty CoreProject and a temp folder. Under srv the
 * folder holds one subfolder per database, each with one script. MetroMessage.Answer is replaced
 * so each message text is recorded and answered OK instead of shown, and Dispose puts it back.
 * SetSide fills a side control as a user would, ValidateDatasources either fills the project from
 * the controls or refuses with a message, and Describe and DescribeControl reduce a side to a file
 * name or a database.type.schema.name string.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using SelsaRen.Common.MsSQL.Db;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.GUI.Controls.ConnectionWizard;
using SelsaRen.Compare.Properties;
using Xunit;

namespace SelsaRen.Compare.Tests.Ui
{
    /// <summary>The new-comparison wizard page: copy and swap, validation into the project, showing a project.</summary>
    public class WizardPageTests : System.IDisposable
    {
        #region Fields

        /// <summary>
        /// Field initialisers run for each test instance, so every test gets its own folder, page,
        /// project and message list.
        /// </summary>
        private readonly string m_folder = TestEnvironment.NewFolder();
        private readonly ScriptComparison_BothSources m_page = new ScriptComparison_BothSources { Project = new CoreProject() };
        private readonly ScriptComparison_SingleSource m_left;
        private readonly ScriptComparison_SingleSource m_right;
        private readonly List<string> m_messages = new List<string>();

        #endregion

        #region Constructor

        public WizardPageTests()
        {
            TestEnvironment.Reset();
            // The two side controls are found by name only after the data sources are set up.
            // Single throws if either name is missing.
            m_page.InitDatasources();
            m_left = (ScriptComparison_SingleSource)m_page.Controls.Find("scriptComparison_SingleSource1", true).Single();
            m_right = (ScriptComparison_SingleSource)m_page.Controls.Find("scriptComparison_SingleSource2", true).Single();
            // A server folder with one database per side, each holding one object.
            TestEnvironment.WriteFile(Path.Combine(m_folder, "srv", "dbL", "View.s1.objL.sql"), "CREATE VIEW s1.objL AS SELECT 1");
            TestEnvironment.WriteFile(Path.Combine(m_folder, "srv", "dbR", "Table.s2.objR.sql"), "CREATE TABLE s2.objR (a int)");
            // Every message is recorded and answered OK, so a test can count them instead of being
            // blocked by a dialog.
            MetroMessage.Answer = (text, buttons) =>
            {
                m_messages.Add(text);
                return DialogResult.OK;
            };
        }

        /// <summary>Messages are shown again after the test.</summary>
        public void Dispose()
        {
            MetroMessage.Answer = null;
        }

        #endregion

        #region Tests

        [Theory]
        [InlineData("file", "file", "CopyRight", "L.sql", "L.sql")]
        [InlineData("object", "file", "CopyRight", "dbL.View.s1.objL", "dbL.View.s1.objL")]
        [InlineData("file", "object", "CopyLeft", "dbR.Table.s2.objR", "dbR.Table.s2.objR")]
        [InlineData("object", "file", "CopyLeft", "R.sql", "R.sql")]
        [InlineData("file", "file", "Swap", "R.sql", "L.sql")]
        [InlineData("object", "object", "Swap", "dbR.Table.s2.objR", "dbL.View.s1.objL")]
        [InlineData("file", "object", "Swap", "dbR.Table.s2.objR", "L.sql")]
        [InlineData("object", "file", "Swap", "R.sql", "dbL.View.s1.objL")]
        public void GalleryButtonsCopyAndSwapTheSides(string left, string right, string action, string expectedLeft, string expectedRight)
        {
            SetSide(m_left, left, "L");
            SetSide(m_right, right, "R");
            // The actions are items of the gallery's first group, picked by their string Value.
            GalleryControlGallery gallery = ((GalleryControl)m_page.Controls.Find("gcActions", true).Single()).Gallery;

            gallery.PerformItemClick(gallery.Groups[0].Items.Single(item => (string)item.Value == action));

            // Validation must pass with no messages, and it leaves the result in the project that
            // is read below.
            Assert.True(m_page.ValidateDatasources(m_page.Project));
            Assert.Empty(m_messages);
            Assert.Equal(expectedLeft, Describe(m_page.Project.LeftScriptComparisonType, m_page.Project.LeftDatasource, m_page.Project.LeftDatabaseDatasource));
            Assert.Equal(expectedRight, Describe(m_page.Project.RightScriptComparisonType, m_page.Project.RightDatasource, m_page.Project.RightDatabaseDatasource));
        }

        [Fact]
        public void SwapKeepsEachObjectsSchemaAndTypeWhenTheDatabaseCannotBeReached()
        {
            // The server is missing, so the controls show no schema or type and the page takes the project's.
            CoreProject project = new CoreProject { LeftScriptComparisonType = ScriptComparisonType.DatabaseObject, RightScriptComparisonType = ScriptComparisonType.DatabaseObject };
            // Clone takes the connection, then the object name, type and schema. The server path
            // points at a folder that is never created.
            project.LeftDatabaseDatasource.Clone(new MsSQLConnectionInfo { ServerName = Path.Combine(m_folder, "none"), DatabaseName = "dbL" }, "objL", "View", "s1");
            project.RightDatabaseDatasource.Clone(new MsSQLConnectionInfo { ServerName = Path.Combine(m_folder, "none"), DatabaseName = "dbR" }, "objR", "Table", "s2");
            m_page.Project = project;
            // UpdateUI loads the project into the controls before the swap, as a loaded project
            // would be.
            m_page.UpdateUI(project);
            GalleryControlGallery gallery = ((GalleryControl)m_page.Controls.Find("gcActions", true).Single()).Gallery;

            gallery.PerformItemClick(gallery.Groups[0].Items.Single(item => (string)item.Value == "Swap"));

            Assert.True(m_page.ValidateDatasources(project));
            // After the swap, each side keeps its own View or Table and schema, taken from the
            // project rather than from the unreachable database.
            Assert.Equal("dbR.Table.s2.objR", Describe(project.LeftScriptComparisonType, project.LeftDatasource, project.LeftDatabaseDatasource));
            Assert.Equal("dbL.View.s1.objL", Describe(project.RightScriptComparisonType, project.RightDatasource, project.RightDatabaseDatasource));
        }

        [Theory]
        [InlineData("missing", "missing", "LeftAndRightFilesDontExist")]
        [InlineData("missing", "file", "LeftFileDoesnotExistOrHasBeenRemoved")]
        [InlineData("file", "missing", "RightFileDoesnotExistOrHasBeenRemoved")]
        [InlineData("unnamed", "file", "ChooseLeftObject")]
        [InlineData("file", "unnamed", "ChooseRightObject")]
        public void ValidationRefusesAnIncompleteSideWithOneMessage(string left, string right, string message)
        {
            SetSide(m_left, left, "L");
            SetSide(m_right, right, "R");

            // Each incomplete case must refuse validation and record exactly one message.
            Assert.False(m_page.ValidateDatasources(m_page.Project));

            // The texts up to their first placeholder.
            Assert.StartsWith(Strings.ResourceManager.GetString(message).Split('{')[0], Assert.Single(m_messages));
        }

        [Theory]
        [InlineData(ScriptComparisonType.ScriptFile, ScriptComparisonType.DatabaseObject)]
        [InlineData(ScriptComparisonType.DatabaseObject, ScriptComparisonType.ScriptFile)]
        public void UpdateUIShowsALoadedProject(ScriptComparisonType left, ScriptComparisonType right)
        {
            CoreProject project = new CoreProject { LeftScriptComparisonType = left, RightScriptComparisonType = right };
            // Both kinds of source are filled on each side, so the test shows that UpdateUI
            // displays the kind the project selects.
            project.LeftDatasource = TestEnvironment.WriteFile(Path.Combine(m_folder, "L.sql"), "select 1");
            project.RightDatasource = TestEnvironment.WriteFile(Path.Combine(m_folder, "R.sql"), "select 2");
            project.LeftDatabaseDatasource.Clone(new MsSQLConnectionInfo { ServerName = Path.Combine(m_folder, "srv"), DatabaseName = "dbL" }, "objL", "View", "s1");
            project.RightDatabaseDatasource.Clone(new MsSQLConnectionInfo { ServerName = Path.Combine(m_folder, "srv"), DatabaseName = "dbR" }, "objR", "Table", "s2");

            m_page.UpdateUI(project);

            // The right control shows the "Right:" label.
            Assert.Equal("Right:", m_right.LabelRight);
            Assert.Equal(left == ScriptComparisonType.ScriptFile ? "L.sql" : "dbL.View.s1.objL", DescribeControl(m_left));
            Assert.Equal(right == ScriptComparisonType.ScriptFile ? "R.sql" : "dbR.Table.s2.objR", DescribeControl(m_right));
        }

        #endregion

        #region Helpers

        /// <summary>Sets a side as a user would: an existing or missing file, or an object (named or not) of its database.</summary>
        private void SetSide(ScriptComparison_SingleSource side, string kind, string suffix)
        {
            // "missing" is a script file whose path does not exist, "unnamed" is a database object
            // with no name, and "object" is a named object.
            side.ScriptType = kind == "file" || kind == "missing" ? (int)ScriptComparisonType.ScriptFile : (int)ScriptComparisonType.DatabaseObject;
            // Every kind other than "file" gets none.sql, which is never written.
            side.ScriptPath = kind == "file" ? TestEnvironment.WriteFile(Path.Combine(m_folder, suffix + ".sql"), "select 1") : Path.Combine(m_folder, "none.sql");
            // Each side's database is dbL or dbR under the srv folder, matching the files written
            // in the constructor.
            side.DatabaseConnection.Initialize(new MsSQLConnectionInfo { ServerName = Path.Combine(m_folder, "srv"), DatabaseName = "db" + suffix });
            side.ObjectName = kind == "object" ? "obj" + suffix : string.Empty;
        }

        private static string Describe(ScriptComparisonType type, string path, DatabaseDatasource db)
        {
            // File sources are described by file name alone, and object sources as
            // database.type.schema.name.
            return type == ScriptComparisonType.ScriptFile ? Path.GetFileName(path) : $"{db.DatabaseName}.{db.ObjectType}.{db.ObjectSchema}.{db.ObjectName}";
        }

        private static string DescribeControl(ScriptComparison_SingleSource side)
        {
            MsSQLConnectionInfo session = side.DatabaseConnection.Session;
            // This gives the same form as Describe, but it reads what the control shows instead of
            // what the project holds.
            return side.ScriptType == (int)ScriptComparisonType.ScriptFile ? Path.GetFileName(side.ScriptPath) : $"{session.DatabaseName}.{side.ObjectType}.{side.ObjectSchema}.{side.ObjectName}";
        }

        #endregion
    }
}
