/*
 * Tests the command line on two script files: exit codes, the comparison mode, merge output, the
 * HTML report and option dependencies. Left, Right and Same write their file again on each read
 * and return its path. Some tests create a MergedSessionUI and call
 * CompareViewModel.CompareStrings after a run without passing any files, so the session compares
 * the texts that the run left behind.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SelsaRen.Common.MergeDiff.UI;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Properties;
using Xunit;

namespace SelsaRen.Compare.Tests.Cli
{
    /// <summary>The command line on two script files: compare, modes, merge, HTML report.</summary>
    public class ScriptCompareCliTests
    {
        #region Test data

        /// <summary>Row 2 differs ("50" against "80"), row 3 is only on the right.</summary>
        internal const string LeftText = "CREATE TABLE dbo.Orders (\n    Id int NOT NULL,\n    Name nvarchar(50) NULL,\n    Total money\n)\n";
        /// <summary>
        /// Six lines against the five of LeftText.
        /// </summary>
        internal const string RightText = "CREATE TABLE dbo.Orders (\n    Id int NOT NULL,\n    Name nvarchar(80) NULL,\n    Created datetime,\n    Total money\n)\n";

        /// <summary>
        /// xUnit creates a new instance for each test, so each test writes into its own folder.
        /// </summary>
        private readonly string m_folder = TestEnvironment.NewFolder();

        /// <summary>
        /// Each read rewrites the file, so every use finds the original text at the same path.
        /// </summary>
        private string Left { get { return TestEnvironment.WriteFile(Path.Combine(m_folder, "left.sql"), LeftText); } }

        private string Right { get { return TestEnvironment.WriteFile(Path.Combine(m_folder, "right.sql"), RightText); } }

        /// <summary>
        /// Holds LeftText under a different name, for comparisons that must come out equal.
        /// </summary>
        private string Same { get { return TestEnvironment.WriteFile(Path.Combine(m_folder, "same.sql"), LeftText); } }

        #endregion

        #region Jobs

        [Fact]
        public void ComparesTwoScriptFiles()
        {
            var (code, output) = TestEnvironment.RunCli("/ls:" + Left, "/rs:" + Right);

            Assert.Equal(0, code);
            Assert.Contains(CliStrings.ComparisonCompleted, output);
            Assert.Contains(CliStrings.DatasourcesAreNotEqual, output);
        }

        [Theory]
        [InlineData("character", 1, 2)]
        [InlineData("line", -1, 2)]
        [InlineData("block", -1, 1)]
        public void ComparisonModeReachesTheEngine(string mode, int changedLength, int blocks)
        {
            // The run sets the mode; the new session then compares the same two texts under that
            // mode.
            var (code, _) = TestEnvironment.RunCli("/ls:" + Left, "/rs:" + Right, "/cm:" + mode);
            var session = new MergedSessionUI();
            new CompareViewModel(session).CompareStrings();

            Assert.Equal(0, code);
            // Index 2 is the third left line, "    Name nvarchar(50) NULL,".
            var modified = session.DifferenceInputOutput.LeftLineList[2];
            // Character mode marks only "5"; line mode the whole line.
            Assert.Equal(changedLength < 0 ? modified.Text.Length : changedLength, modified.Differences.Sum(d => d.Length));
            // Character and line modes are expected to give two difference blocks, block mode only
            // one.
            Assert.Equal(blocks, session.DifferenceInputOutput.Blocks.Count);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MergeWritesTheLeftSideOfEachDifference(bool withPath)
        {
            string target = Path.Combine(m_folder, "merged.sql");
            // Recorded so that cleanup removes the default folder only when this run created it.
            bool folderExisted = Directory.Exists(Utils.DefaultOutputFolder);
            var (code, output) = withPath
                ? TestEnvironment.RunCli("/ls:" + Left, "/rs:" + Right, "/m", "/mp:" + target)
                : TestEnvironment.RunCli("/ls:" + Left, "/rs:" + Right, "/m");
            if (!withPath)
            {
                // Without /mp the path is read from the output line "Creating Merge script in:
                // <path>.". The \r? allows CRLF line ends, and the group excludes the final dot.
                target = Regex.Match(output, @"^Creating Merge script in: (.+)\.\r?$", RegexOptions.Multiline).Groups[1].Value;
            }

            try
            {
                Assert.Equal(0, code);
                Assert.Contains(CliStrings.MergeScriptSuccessfullyCreated, output);
                // The default target must lie in Utils.DefaultOutputFolder; only its file name
                // comes from the output.
                Assert.Equal(withPath ? Path.Combine(m_folder, "merged.sql") : Path.Combine(Utils.DefaultOutputFolder, Path.GetFileName(target)), target);
                Assert.Equal(LeftText, File.ReadAllText(target));
            }
            finally
            {
                // Runs even when an assertion fails. Directory.Delete without the recursive flag
                // fails on a non-empty folder, so the merged file is deleted first.
                if (File.Exists(target))
                {
                    File.Delete(target);
                }
                if (!folderExisted && Directory.Exists(Utils.DefaultOutputFolder))
                {
                    Directory.Delete(Utils.DefaultOutputFolder);
                }
            }
        }

        [Fact]
        public void HtmlReportHasHeaderRowsAndSeparateCss()
        {
            string report = Path.Combine(m_folder, "report.html");

            // Asks for author, legal text and date in the report; with /sc the stylesheet is
            // expected as a separate file next to the report.
            var (code, output) = TestEnvironment.RunCli("/ls:" + Left, "/rs:" + Right, "/ot:html", "/on:" + report,
                "/oe:author,legal,datetime", "/auth:Me", "/leg:Some legal text", "/sc");

            Assert.Equal(0, code);
            // No unfilled format placeholder may reach the output.
            Assert.DoesNotContain("{", output);
            Assert.Contains(string.Format(CliStrings.ComparisonStarted, Left, Right, "ScriptFile", "ScriptFile"), output);
            Assert.Contains(string.Format(CliStrings.CretingHtmlReport, report), output);
            Assert.Contains(string.Format(CliStrings.HtmlSuccessfullySavedTo, report), output);
            string html = File.ReadAllText(report);
            Assert.Contains(">" + Left + "</td>", html);
            Assert.Contains(">" + Right + "</td>", html);
            Assert.Contains("<td class=\"header\">Me</td>", html);
            Assert.Contains("<td class=\"header\">Some legal text</td>", html);
            Assert.Contains("Date: ", html);
            Assert.Contains("href=\"style_report.css\"", html);
            Assert.True(File.Exists(Path.Combine(m_folder, "style_report.css")));
        }

        #endregion

        #region Rules

        [Theory]
        [InlineData(false, 0)]
        [InlineData(true, 101)]
        public void EqualScriptsExit101OnlyWithRece(bool rece, int expected)
        {
            // Equal sources always print the equal message; the exit code is 101 only with /rece
            // and 0 otherwise.
            var (code, output) = rece
                ? TestEnvironment.RunCli("/ls:" + Left, "/rs:" + Same, "/rece")
                : TestEnvironment.RunCli("/ls:" + Left, "/rs:" + Same);

            Assert.Equal(expected, code);
            Assert.Contains(CliStrings.DatasourcesAreEqual, output);
        }

        [Fact]
        public void MergedTextFollowsTheCheckedSides()
        {
            // The run only prepares the comparison here, so its code is not checked.
            TestEnvironment.RunCli("/ls:" + Left, "/rs:" + Right);
            var session = new MergedSessionUI();
            new CompareViewModel(session).CompareStrings();
            string Merged() => session.MergedTextUI.TextViewer.ScintillaCtrl.Text;

            // Taking the right side keeps the left Name line and inserts the right Name and
            // Created lines after it.
            session.TakeAllRightDifferences();
            Assert.Equal(LeftText.Replace("(50) NULL,\n", "(50) NULL,\n    Name nvarchar(80) NULL,\n    Created datetime,\n"), Merged());
            // With no side taken, both versions of each difference drop out and only the equal
            // lines remain.
            session.TakeNone();
            Assert.Equal("CREATE TABLE dbo.Orders (\n    Id int NOT NULL,\n    Total money\n)\n", Merged());
            // Taking the left side gives exactly LeftText, so each take call replaces the previous
            // choice instead of adding to it.
            session.TakeAllLeftDifferences();
            Assert.Equal(LeftText, Merged());
        }

        [Fact]
        public void ReportRowsAndCountsMatchTheComparison()
        {
            string report = Path.Combine(m_folder, "rows.html");

            var (code, _) = TestEnvironment.RunCli("/ls:" + Left, "/rs:" + Right, "/ot:html", "/on:" + report);

            Assert.Equal(0, code);
            string html = File.ReadAllText(report);
            // There are seven rows per side. On the left, Name is diffline and a null_line holds
            // the place of Created. On the right, both Name and Created are diffline. The trailing
            // newline adds a last equal row on each side.
            string[] classes = Regex.Matches(html, "<td class=\"(line|diffline|null_line)\">").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(new[] { "line", "line", "diffline", "null_line", "line", "line", "line",
                "line", "line", "diffline", "diffline", "line", "line", "line" }, classes);
            // Created is the 1 additional line and Name the 1 different one. The 5 equal rows are
            // CREATE, Id, Total, ")" and the empty last line.
            foreach (string count in new[] { "Missing: (0)", "Additional: (1)", "Different: (1)", "Equal: (5)" })
            {
                Assert.Contains(count, html);
            }
            // Every row opens the spans it closes (files with LF line ends too) and holds its own line only.
            Assert.Equal(Regex.Matches(html, "<span").Count, Regex.Matches(html, "</span>").Count);
            Assert.Contains("<span class=\"s0\">CREATE TABLE dbo.Orders (</span>", html);
            // The four-space indent is written as a space followed by three &nbsp; entities.
            Assert.Contains("<span class=\"s0\"> &nbsp;&nbsp;&nbsp;Total money</span>", html);
            // Placeholder rows are as tall as the others, so both sides stay aligned.
            Assert.Equal(new[] { "18", "18", "18" }, Regex.Matches(html, @"\.(line|diffline|null_line) \{[^}]*height: (\d+)px").Cast<Match>().Select(m => m.Groups[2].Value).ToArray());
        }

        [Theory]
        [InlineData("/leg:x")]
        [InlineData("/auth:x", "/oe:legal,datetime")]
        public void AuthorAndLegalNeedTheirOutputElement(params string[] args)
        {
            // Both rows must be refused with 6: /leg with no output elements, and /auth when the
            // element list lacks author.
            var (code, output) = TestEnvironment.RunCli(new[] { "/ls:" + Left, "/rs:" + Right }.Concat(args).ToArray());

            Assert.Equal(6, code);
            Assert.Contains("missing its dependent switch /output_elements", output);
            Assert.DoesNotContain(CliStrings.ComparisonCompleted, output);
        }

        #endregion
    }
}
