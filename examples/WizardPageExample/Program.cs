/*
 * Hosts the new-comparison wizard page in a plain form. Main builds or loads a project and hands
 * it to the page, and an OK button has the page validate its inputs into that project. When
 * validation succeeds, Describe turns both sides of the project into a text summary that is
 * printed to the console and shown in a message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.GUI.Controls.ConnectionWizard;

namespace SelsaRen.Compare.Examples
{
    /// <summary>
    /// Hosts the new-comparison wizard page as the wizard would: the page gets a project, and OK
    /// validates the page into the project and shows what the project now holds.
    /// Start: WizardPageExample.exe [project.axcp]
    /// </summary>
    public static class Program
    {
        #region Public methods

        /// <summary>Shows the page for a new project, or for the project file given.</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // With a path argument the project is loaded from that file; without one a new project
            // is used.
            CoreProject project = args.Length > 0 ? new CoreProject().Load(args[0]) : new CoreProject();

            ScriptComparison_BothSources page = new ScriptComparison_BothSources { Dock = DockStyle.Fill };
            page.Project = project;
            page.InitDatasources();
            // The page is filled from the project only when the project was loaded from a file.
            if (args.Length > 0)
            {
                page.UpdateUI(project);
            }

            Form form = new Form { Text = "New comparison", ClientSize = new System.Drawing.Size(760, 360) };
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                // The project is described only when validation returns true, so the summary
                // reflects what the page wrote into it.
                if (page.ValidateDatasources(project))
                {
                    string summary = Describe(project);
                    Console.WriteLine(summary);
                    MetroMessage.Info(form, summary);
                }
            };
            // The button is added last and is therefore docked first, so the filling page takes
            // the space left above it.
            form.Controls.Add(page);
            form.Controls.Add(ok);
            Application.Run(form);
        }

        #endregion

        #region Private methods

        private static string Describe(CoreProject project)
        {
            StringBuilder text = new StringBuilder("The project now holds:");
            Describe(text, "Left", project.LeftScriptComparisonType, project.LeftDatasource, project.LeftDatabaseDatasource);
            Describe(text, "Right", project.RightScriptComparisonType, project.RightDatasource, project.RightDatabaseDatasource);
            return text.ToString();
        }

        private static void Describe(StringBuilder text, string side, ScriptComparisonType type, string path, DatabaseDatasource db)
        {
            text.AppendLine().Append(side).Append(": ").Append(type).Append(", ");
            // A script-file side shows its path. Any other type shows the database datasource,
            // e.g. "Right: DatabaseObject, server S, database D, object <type> dbo.Orders".
            text.Append(type == ScriptComparisonType.ScriptFile ? path
                : $"server {db.ServerName}, database {db.DatabaseName}, object {db.ObjectType} {db.ObjectSchema}.{db.ObjectName}");
        }

        #endregion
    }
}
