/*
 * Tests the command line on database objects that are stored as files in a folder tree, and on
 * project files that describe a comparison. The constructor builds a server folder with two
 * databases that hold different Orders tables, plus one view. Orders builds the switches that pick
 * a Table object on each side, and With appends more switches. Each test runs the command line,
 * then checks the exit code, the console output and, where a report is asked for, the HTML header
 * rows. Sides and DatabaseSide build the XML bodies of project files.
 */
using System.IO;
using SelsaRen.Compare.Properties;
using Xunit;

namespace SelsaRen.Compare.Tests.Cli
{
    /// <summary>
    /// The command line on database objects (the server is a folder, each database a subfolder,
    /// each object a file Class.schema.name.sql) and on project files.
    /// </summary>
    public class DatabaseCompareCliTests
    {
        #region Test data

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder tree.
        /// </summary>
        private readonly string m_folder = TestEnvironment.NewFolder();
        /// <summary>
        /// Set in the constructor to the "srv" folder below m_folder; each database is one of its
        /// subfolders.
        /// </summary>
        private readonly string m_server;

        public DatabaseCompareCliTests()
        {
            m_server = Path.Combine(m_folder, "srv");
            // Shop and Shop2 hold the same object file name with LeftText and RightText, so
            // comparing the two always finds differences. Shop also holds a view for the test that
            // compares a script with an object.
            TestEnvironment.WriteFile(Path.Combine(m_server, "Shop", "Table.dbo.Orders.sql"), ScriptCompareCliTests.LeftText);
            TestEnvironment.WriteFile(Path.Combine(m_server, "Shop2", "Table.dbo.Orders.sql"), ScriptCompareCliTests.RightText);
            TestEnvironment.WriteFile(Path.Combine(m_server, "Shop", "View.dbo.V1.sql"), "CREATE VIEW dbo.V1 AS SELECT 1 AS One\n");
        }

        /// <summary>
        /// Both sides use the same server folder and Table objects, and only the right object name
        /// can be changed. For example, Orders("Shop", "Shop2") gives /s1:srv /d1:Shop /t1:Table
        /// /o1:dbo.Orders followed by the same four switches with 2 and Shop2.
        /// </summary>
        private string[] Orders(string database1, string database2, string name2 = "dbo.Orders")
        {
            return new[] { "/s1:" + m_server, "/d1:" + database1, "/t1:Table", "/o1:dbo.Orders",
                "/s2:" + m_server, "/d2:" + database2, "/t2:Table", "/o2:" + name2 };
        }

        /// <summary>
        /// Returns a new array holding args and then more, in order; neither input is changed.
        /// </summary>
        private static string[] With(string[] args, params string[] more)
        {
            string[] all = new string[args.Length + more.Length];
            args.CopyTo(all, 0);
            more.CopyTo(all, args.Length);
            return all;
        }

        #endregion

        #region Jobs

        [Fact]
        public void ComparesTwoDatabaseObjects()
        {
            string report = Path.Combine(m_folder, "objects.html");

            // The right name is given in brackets. The output must report scripting both names as
            // they were given, while both report headers must show the bracketed form.
            var (code, output) = TestEnvironment.RunCli(With(Orders("Shop", "Shop2", "[dbo].[Orders]"), "/ot:html", "/on:" + report));

            Assert.Equal(0, code);
            Assert.Contains(string.Format(CliStrings.ScriptingObject, "dbo.Orders"), output);
            Assert.Contains(string.Format(CliStrings.ScriptingObject, "[dbo].[Orders]"), output);
            Assert.Contains(CliStrings.DatasourcesAreNotEqual, output);
            string html = File.ReadAllText(report);
            Assert.Contains("Left file:</td>\t\t\t\t<td class=\"header\">[dbo].[Orders]</td>", html);
            Assert.Contains("Right file:</td>\t\t\t\t<td class=\"header\">[dbo].[Orders]</td>", html);
        }

        [Fact]
        public void ServerDefaultsToTheLocalFolder()
        {
            // The object is placed under a folder named "(local)". With no /s1 or /s2, the server
            // is expected to be that folder, resolved against the current directory.
            TestEnvironment.WriteFile(Path.Combine(m_folder, "(local)", "Shop", "Table.dbo.Orders.sql"), ScriptCompareCliTests.LeftText);
            string oldDirectory = Directory.GetCurrentDirectory();
            // The current directory belongs to the whole process, so it is restored in finally,
            // even when an assertion fails.
            Directory.SetCurrentDirectory(m_folder);
            try
            {
                // The same object on both sides with /rece gives 101 for equal sources.
                var (code, output) = TestEnvironment.RunCli("/d1:Shop", "/t1:Table", "/o1:dbo.Orders", "/d2:Shop", "/t2:Table", "/o2:dbo.Orders", "/rece");

                Assert.Equal(101, code);
                Assert.Contains(CliStrings.DatasourcesAreEqual, output);
            }
            finally
            {
                Directory.SetCurrentDirectory(oldDirectory);
            }
        }

        [Fact]
        public void ComparesAScriptFileWithADatabaseObject()
        {
            string script = TestEnvironment.WriteFile(Path.Combine(m_folder, "a.sql"), "CREATE VIEW dbo.V1 AS SELECT 1 AS One\n");

            // The script text matches the View.dbo.V1 file in Shop, so /rece gives 101.
            var (code, _) = TestEnvironment.RunCli("/ls:" + script, "/s2:" + m_server, "/d2:Shop", "/t2:View", "/o2:dbo.V1", "/rece");

            Assert.Equal(101, code);
        }

        [Theory]
        [InlineData("comments,indexes", true, true, false)]
        [InlineData("ansi,none", false, false, false)]
        public void IgnoreOptionsGoToTheScripterOptions(string values, bool comments, bool indexes, bool ansi)
        {
            // After the run, the test reads the values from Options.Instance, so the run must
            // leave the parsed ignore options there. In the second row ansi is expected to be
            // false even though it appears before none.
            var (code, _) = TestEnvironment.RunCli(With(Orders("Shop", "Shop2"), "/io:" + values));

            Assert.Equal(0, code);
            Assert.Equal(comments, Options.Instance.Comments);
            Assert.Equal(indexes, Options.Instance.Indexes);
            Assert.Equal(ansi, Options.Instance.AnsiOptions);
        }

        [Theory]
        [InlineData("scripts")]
        [InlineData("objects")]
        [InlineData("folders")]
        public void ProjectFileRunsTheComparisonItDescribes(string kind)
        {
            // The same two files serve all three kinds; the folder kind compares their parent
            // folders l and r.
            string left = TestEnvironment.WriteFile(Path.Combine(m_folder, "l", "a.sql"), ScriptCompareCliTests.LeftText);
            string right = TestEnvironment.WriteFile(Path.Combine(m_folder, "r", "a.sql"), ScriptCompareCliTests.RightText);
            string report = Path.Combine(m_folder, kind + ".html");
            string body, started;
            if (kind == "scripts")
            {
                body = Sides("Script", "ScriptFile", left, right);
                started = string.Format(CliStrings.ComparisonStarted, left, right, "ScriptFile", "ScriptFile");
            }
            else if (kind == "folders")
            {
                body = Sides("Folder", "ScriptFile", Path.GetDirectoryName(left), Path.GetDirectoryName(right));
                started = string.Format(CliStrings.ComparisonStarted, Path.GetDirectoryName(left), Path.GetDirectoryName(right), "Folder", "Folder");
            }
            else
            {
                // An object project leaves both datasources empty. It carries the server, database
                // and object in the Left and Right database datasource elements.
                body = Sides("Script", "DatabaseObject", "", "") + DatabaseSide("Left", "Shop") + DatabaseSide("Right", "Shop2");
                started = string.Format(CliStrings.ComparisonStarted, "[dbo].[Orders]", "[dbo].[Orders]", "DatabaseObject", "DatabaseObject");
            }
            // The body is wrapped in CoreProject and saved with the .axcp extension, which the
            // refusal test below requires.
            string project = TestEnvironment.WriteFile(Path.Combine(m_folder, kind + ".axcp"), "<CoreProject>" + body + "</CoreProject>");

            var (code, output) = TestEnvironment.RunCli("/pr:" + project, "/ot:html", "/on:" + report);

            Assert.Equal(0, code);
            Assert.Contains(started, output);
            Assert.Contains(CliStrings.DatasourcesAreNotEqual, output);
            // Header checks apply only to the script and object reports; the folder run is checked
            // through its output alone.
            if (kind != "folders")
            {
                string html = File.ReadAllText(report);
                Assert.Contains("Left file:</td>\t\t\t\t<td class=\"header\">" + (kind == "scripts" ? left : "[dbo].[Orders]") + "</td>", html);
                Assert.Contains("Right file:</td>\t\t\t\t<td class=\"header\">" + (kind == "scripts" ? right : "[dbo].[Orders]") + "</td>", html);
            }
        }

        #endregion

        #region Rules

        /// <summary>
        /// The plain, bracketed, double-quoted and single-quoted forms all split into dbo and
        /// Orders, find the same object as the left side and give 101. A name without a schema part
        /// is refused with 7.
        /// </summary>
        [Theory]
        [InlineData("dbo.Orders", 101)]
        [InlineData("[dbo].[Orders]", 101)]
        [InlineData("\"dbo\".\"Orders\"", 101)]
        [InlineData("'dbo'.'Orders'", 101)]
        [InlineData("[dbo'.Orders", 0)]
        [InlineData("Orders", 7)]
        public void ObjectNameSplitsIntoSchemaAndName(string name, int expected)
        {
            var (code, output) = TestEnvironment.RunCli(With(Orders("Shop", "Shop", name), "/rece"));

            // A mismatched delimiter stays part of the schema, so no object is found and the
            // empty script differs.
            Assert.Equal(expected, code);
            // The invalid-name message for /o2 must appear exactly in the row that gives 7.
            Assert.Equal(expected == 7, output.Contains(string.Format(CliStrings.InvalidObjectName, "/o2")));
        }

        [Theory]
        [InlineData("nosuch", "Shop")]
        [InlineData("srv", "NoDb")]
        public void MissingServerOrDatabaseIsRefusedAsAFailedConnection(string server, string database)
        {
            // Only the left side is wrong: either the server folder does not exist, or srv exists
            // but has no NoDb subfolder.
            var (code, output) = TestEnvironment.RunCli("/s1:" + Path.Combine(m_folder, server), "/d1:" + database, "/t1:Table", "/o1:dbo.Orders",
                "/s2:" + m_server, "/d2:Shop", "/t2:Table", "/o2:dbo.Orders");

            Assert.NotEqual(0, code);
            // The output must name what is missing: the database when the server exists, otherwise
            // the server folder.
            Assert.Contains(server == "srv" ? database : server, output);
            Assert.DoesNotContain(CliStrings.ComparisonCompleted, output);
        }

        [Theory]
        [InlineData("missing.sql", "/ls:{0}missing.sql", "/rs:{0}right.sql")]
        [InlineData("missing.sql", "/ls:{0}right.sql", "/rs:{0}missing.sql")]
        [InlineData("right.sql", "/pr:{0}right.sql")]
        [InlineData("missing.axcp", "/pr:{0}missing.axcp")]
        public void MissingFilesAndWrongProjectExtensionExit9(string named, params string[] args)
        {
            // right.sql always exists, so in the first two rows the missing file is the only
            // error. The third row passes that existing file as a project with the wrong
            // extension.
            TestEnvironment.WriteFile(Path.Combine(m_folder, "right.sql"), ScriptCompareCliTests.RightText);
            for (int i = 0; i < args.Length; i++)
            {
                // Fills {0} in place with the folder plus a separator, so "/ls:{0}missing.sql"
                // becomes the full path switch.
                args[i] = string.Format(args[i], m_folder + Path.DirectorySeparatorChar);
            }

            var (code, output) = TestEnvironment.RunCli(args);

            Assert.Equal(9, code);
            // The output must name the offending file.
            Assert.Contains(named, output);
        }

        #endregion

        #region Project files

        /// <summary>
        /// Returns the comparison type, both side types and both datasources as project elements,
        /// with the same side type on each side.
        /// </summary>
        private static string Sides(string comparison, string sideType, string left, string right)
        {
            return $"<ComparisonType>{comparison}</ComparisonType><LeftScriptComparisonType>{sideType}</LeftScriptComparisonType>" +
                $"<RightScriptComparisonType>{sideType}</RightScriptComparisonType><LeftDatasource>{left}</LeftDatasource>" +
                $"<RightDatasource>{right}</RightDatasource>";
        }

        /// <summary>
        /// Returns one side's database element, using m_server, the given database and the Table
        /// object Orders in schema dbo.
        /// </summary>
        private string DatabaseSide(string side, string database)
        {
            return $"<{side}DatabaseDatasource><ServerName>{m_server}</ServerName><DatabaseName>{database}</DatabaseName>" +
                $"<ObjectName>Orders</ObjectName><ObjectSchema>dbo</ObjectSchema><ObjectType>Table</ObjectType></{side}DatabaseDatasource>";
        }

        #endregion
    }
}
