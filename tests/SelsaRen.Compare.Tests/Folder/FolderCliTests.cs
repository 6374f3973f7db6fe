/*
 * Tests folder comparison, reporting and synchronisation through the command line, and
 * FolderComparer directly for the order and results of its entries. MakeFolders builds a fixed
 * left and right tree whose counts the tests check. Tree flattens a folder into sorted relative
 * entries with file contents, so two trees can be compared as arrays. RunIn changes the current
 * directory so that relative paths can be tested. Tests that call FolderComparer or
 * CompareCliProcessor without RunCli call TestEnvironment.Reset first.
 */
using System;
using System.IO;
using System.Linq;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Classes.Cli;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.Properties;
using Xunit;
using static SelsaRen.Compare.Classes.FolderComparer;

namespace SelsaRen.Compare.Tests.Folder
{
    /// <summary>Comparing, reporting and synchronising two folders from the command line.</summary>
    public class FolderCliTests
    {
        #region Helpers

        /// <summary>
        /// Makes root/left and root/right: 3 files only on the left (one in a left-only folder),
        /// 1 only on the right plus an empty right-only folder, 2 changed (one in a subfolder) and
        /// 4 equal ones.
        /// </summary>
        internal static string MakeFolders()
        {
            // Each side gets same.txt, e.txt, sub/eq.txt and sub/deep/d.txt with equal text: the 4
            // equal files.
            string root = TestEnvironment.NewFolder();
            foreach (string side in new[] { "left", "right" })
            {
                TestEnvironment.WriteFile(Path.Combine(root, side, "same.txt"), "same");
                TestEnvironment.WriteFile(Path.Combine(root, side, "e.txt"), "e");
                TestEnvironment.WriteFile(Path.Combine(root, side, "sub", "eq.txt"), "eq");
                TestEnvironment.WriteFile(Path.Combine(root, side, "sub", "deep", "d.txt"), "d");
            }
            // changed.txt and sub/s.txt differ in content and in length, for example 1 byte
            // against 2 for changed.txt.
            TestEnvironment.WriteFile(Path.Combine(root, "left", "changed.txt"), "a");
            TestEnvironment.WriteFile(Path.Combine(root, "right", "changed.txt"), "bb");
            TestEnvironment.WriteFile(Path.Combine(root, "left", "sub", "s.txt"), "s");
            TestEnvironment.WriteFile(Path.Combine(root, "right", "sub", "s.txt"), "s2");
            // onlyleft.txt, sub/l2.txt and onlyleftdir/inner/x.txt are only on the left: the 3
            // missing files. onlyright.txt and the empty onlyrightdir are only on the right.
            TestEnvironment.WriteFile(Path.Combine(root, "left", "onlyleft.txt"), "l");
            TestEnvironment.WriteFile(Path.Combine(root, "left", "sub", "l2.txt"), "l2");
            TestEnvironment.WriteFile(Path.Combine(root, "left", "onlyleftdir", "inner", "x.txt"), "x");
            TestEnvironment.WriteFile(Path.Combine(root, "right", "onlyright.txt"), "r");
            Directory.CreateDirectory(Path.Combine(root, "right", "onlyrightdir"));
            return root;
        }

        /// <summary>Every folder and file below the folder, relative, with file contents.</summary>
        private static string[] Tree(string folder)
        {
            // Strips the folder prefix and keeps the leading separator. Folders get a trailing "/"
            // and files get "=" plus their text. The ordinal sort makes the order independent of
            // culture and of the enumeration order.
            return Directory.GetFileSystemEntries(folder, "*", SearchOption.AllDirectories)
                .Select(p => p.Substring(folder.Length) + (File.Exists(p) ? "=" + File.ReadAllText(p) : "/"))
                .OrderBy(p => p, StringComparer.Ordinal).ToArray();
        }

        /// <summary>Runs the program from the given folder, as a user there would.</summary>
        private static (int Code, string Output) RunIn(string folder, params string[] args)
        {
            // The current directory belongs to the whole process, so the old one is restored in
            // finally.
            string old = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                return TestEnvironment.RunCli(args);
            }
            finally
            {
                Environment.CurrentDirectory = old;
            }
        }

        #endregion

        /// <summary>
        /// Plain relative names, "./" names with trailing slashes, and absolute paths (the null
        /// row) must all give the same counts.
        /// </summary>
        [Theory]
        [InlineData("left", "right")]
        [InlineData("./left/", "right/")]
        [InlineData(null, null)]
        public void CompareCountsOneSidedChangedAndNestedFilesWhateverThePathForm(string left, string right)
        {
            string root = MakeFolders();
            string report = Path.Combine(root, "r.html");

            // Relative paths resolve against root, because RunIn makes it the current directory.
            var (code, output) = RunIn(root, "/lf:" + (left ?? Path.Combine(root, "left")), "/rf:" + (right ?? Path.Combine(root, "right")), "/ot:html", "/on:" + report);

            Assert.Equal(0, code);
            Assert.Contains(string.Format(CliStrings.DatasourcesAreNotEqual, "folders"), output);
            string html = File.ReadAllText(report);
            // Only files are counted: 3 missing, 1 additional (onlyright.txt), 2 different and 4
            // equal; the empty onlyrightdir adds nothing.
            Assert.Contains("Missing: (3)", html);
            Assert.Contains("Additional: (1)", html);
            Assert.Contains("Different: (2)", html);
            Assert.Contains("Equal: (4)", html);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReportWritesBothTreesWithSizesDatesAndRowClasses(bool showDifferentOnly)
        {
            string root = MakeFolders();
            string left = Path.Combine(root, "left"), right = Path.Combine(root, "right");
            string report = Path.Combine(root, "folders.html");

            var (code, _) = TestEnvironment.RunCli(showDifferentOnly
                ? new[] { "/lf:" + left, "/rf:" + right, "/ot:html", "/on:" + report, "/sdo" }
                : new[] { "/lf:" + left, "/rf:" + right, "/ot:html", "/on:" + report });

            Assert.Equal(0, code);
            string html = File.ReadAllText(report);
            // Each cell holds the full path, and sizes appear in bytes, separated by two tabs.
            Assert.Contains("<td>" + Path.Combine(left, "changed.txt") + "</td>\t\t<td>1 B</td>", html);
            Assert.Contains("<td>" + Path.Combine(right, "changed.txt") + "</td>\t\t<td>2 B</td>", html);
            // Dates use the "F" full date and time pattern of the current culture.
            Assert.Contains(File.GetLastWriteTime(Path.Combine(right, "onlyright.txt")).ToString("F"), html);
            Assert.Contains("<td>" + Path.Combine(right, "onlyrightdir") + "</td>", html);
            foreach (string rowClass in new[] { "diff", "inleft", "inright" })
            {
                Assert.Contains("<tr class=\"" + rowClass + "\">", html);
            }
            // /sdo drops equal rows and paths from the report, but the Equal count stays 4.
            Assert.Equal(!showDifferentOnly, html.Contains(Path.Combine(left, "same.txt")));
            Assert.Equal(!showDifferentOnly, html.Contains("<tr class=\"equal\">"));
            Assert.Contains("Equal: (4)", html);
        }

        /// <summary>
        /// big.bin has 20000 bytes, above the 10 KB (10240 bytes) limit. With the limit and both
        /// patterns, everything but same.txt is ignored and the result is 101. Leaving out the
        /// limit or the patterns lets big.bin, work.tmp or old.txt.bak count, and /chf brings in
        /// .dotfile; each of these gives 0. Upper-case patterns still match, but *.tm does not
        /// match work.tmp.
        /// </summary>
        [Theory]
        [InlineData(101, "/ibt:10", "/fst:KB", "/ige:*.tmp;*.bak")]
        [InlineData(0, "/ibt:10", "/fst:KB")]
        [InlineData(0, "/ige:*.tmp;*.bak")]
        [InlineData(0, "/ibt:10", "/fst:KB", "/ige:*.tmp;*.bak", "/chf")]
        [InlineData(101, "/ibt:10", "/fst:KB", "/ige:*.TMP;*.BAK")]
        [InlineData(0, "/ibt:10", "/fst:KB", "/ige:*.tm;*.bak")]
        public void FolderOptionsDecideWhichFilesCount(int expected, params string[] options)
        {
            // Equal but for a 20 KB file, a .tmp and a .bak file, and a dot file (hidden under Mono).
            string root = TestEnvironment.NewFolder();
            string left = Path.Combine(root, "left"), right = Path.Combine(root, "right");
            TestEnvironment.WriteFile(Path.Combine(left, "same.txt"), "same");
            TestEnvironment.WriteFile(Path.Combine(right, "same.txt"), "same");
            TestEnvironment.WriteFile(Path.Combine(left, "big.bin"), new string('x', 20000));
            TestEnvironment.WriteFile(Path.Combine(left, "work.tmp"), "t");
            TestEnvironment.WriteFile(Path.Combine(right, "old.txt.bak"), "b");
            TestEnvironment.WriteFile(Path.Combine(left, ".dotfile"), "h");

            // /rece is always passed, so equal folders give 101.
            var (code, output) = TestEnvironment.RunCli(new[] { "/lf:" + left, "/rf:" + right, "/rece" }.Concat(options).ToArray());

            Assert.Equal(expected, code);
            Assert.Contains(string.Format(expected == 101 ? CliStrings.DatasourcesAreEqual : CliStrings.DatasourcesAreNotEqual, "folders"), output);
        }

        [Fact]
        public void DefaultFileSizeTypeTakesTheSavedUnit()
        {
            string root = TestEnvironment.NewFolder();
            string left = Path.Combine(root, "left"), right = Path.Combine(root, "right");
            TestEnvironment.WriteFile(Path.Combine(left, "big.bin"), new string('x', 20000));
            Directory.CreateDirectory(right);
            // Saves KB as the size unit, reloads Options from the saved state and marks the
            // process as command line before calling the processor directly.
            TestEnvironment.Reset();
            Options.Instance.IgnoreFileBiggerThanSizeType = FileSizeType.KB;
            Options.Instance.Save();
            Options.ReloadInstance();
            Options.IsCli = true;

            // 10 KB, the saved unit: the 20 KB file is ignored and the folders are equal.
            Assert.Equal(101, new CompareCliProcessor().Run(new[] { "/lf:" + left, "/rf:" + right, "/ibt:10", "/fst:dft", "/rece" }));
        }

        [Theory]
        [InlineData("/sr", "left", "right")]
        [InlineData("/sl", "right", "left")]
        public void SyncMakesTheTargetMatchAfterBackingItUp(string sync, string from, string to)
        {
            string root = MakeFolders();
            // Snapshots taken before the sync. Afterwards the target must match the source, the
            // source must be unchanged, and the backup must hold the target's old tree.
            string[] source = Tree(Path.Combine(root, from));
            string[] target = Tree(Path.Combine(root, to));

            // The row decides the direction: /sr copies left to right, /sl right to left.
            // /bp:backup resolves below root.
            var (code, output) = RunIn(root, "/lf:left", "/rf:right", sync, "/bf", "/bp:backup");

            Assert.Equal(0, code);
            // The expected message is built with "hidden files False" and compared without its
            // trailing dots.
            Assert.Contains(string.Format(CliStrings.SyncingFolders, Path.Combine(root, from), Path.Combine(root, to), "hidden files False").TrimEnd('.'), output);
            Assert.Contains(CliStrings.FoldersSuccessfullySynced, output);
            Assert.Equal(source, Tree(Path.Combine(root, to)));
            Assert.Equal(source, Tree(Path.Combine(root, from)));
            Assert.Equal(target, Tree(Path.Combine(root, "backup")));
            // A second run with /rece must find the two folders equal.
            Assert.Equal(101, RunIn(root, "/lf:left", "/rf:right", "/rece").Code);
        }

        /// <summary>
        /// A non-number for /ibt gives 7, and a missing left or right folder gives 9. {0} is a
        /// fresh empty folder, which the first row compares with itself.
        /// </summary>
        [Theory]
        [InlineData(7, "/lf:{0}", "/rf:{0}", "/ibt:ten")]
        [InlineData(9, "/lf:{0}/none", "/rf:{0}")]
        [InlineData(9, "/lf:{0}", "/rf:{0}/none")]
        public void WrongFolderUseIsRefusedWithACode(int expected, params string[] args)
        {
            string folder = TestEnvironment.NewFolder();

            var (code, output) = TestEnvironment.RunCli(args.Select(a => string.Format(a, folder)).ToArray());

            Assert.Equal(expected, code);
            Assert.DoesNotContain(CliStrings.ComparisonCompleted, output);
        }

        [Fact]
        public void ResultsListSubfoldersFirstThenDifferentInLeftInRightEqual()
        {
            string root = MakeFolders();
            TestEnvironment.Reset();

            FolderComparer comparer = new FolderComparer(Path.Combine(root, "left"), Path.Combine(root, "right"));
            comparer.Compare();

            // Within each folder, subfolders come before files, and each group is ordered
            // Different, InLeft, InRight, Equal. A subfolder's entries follow it directly: in sub,
            // the equal subfolder deep comes first, then s.txt, l2.txt and eq.txt.
            Assert.Equal(new[] { "sub", "deep", "d.txt", "s.txt", "l2.txt", "eq.txt", "onlyleftdir", "inner", "x.txt", "onlyrightdir",
                "changed.txt", "onlyleft.txt", "onlyright.txt", "e.txt", "same.txt" },
                comparer.CmpResult.Select(r => Path.GetFileName(r.SourcePath)).ToArray());
            // sub is Different because it holds s.txt and l2.txt. The entries inside a one-sided
            // folder take its side, as inner and x.txt are InLeft.
            Assert.Equal(new[] { ComparisonResult.Different, ComparisonResult.Equal, ComparisonResult.Equal, ComparisonResult.Different, ComparisonResult.InLeft, ComparisonResult.Equal,
                ComparisonResult.InLeft, ComparisonResult.InLeft, ComparisonResult.InLeft, ComparisonResult.InRight,
                ComparisonResult.Different, ComparisonResult.InLeft, ComparisonResult.InRight, ComparisonResult.Equal, ComparisonResult.Equal },
                comparer.CmpResult.Select(r => r.ComparisonResult).ToArray());
        }

        [Theory]
        [InlineData("left")]
        [InlineData("right")]
        public void AFolderWithAOneSidedSubfolderIsDifferent(string side)
        {
            // "a" sorts before "b", which both sides hold.
            string root = TestEnvironment.NewFolder();
            // Only the row's side gets the empty folder a, while b and its file are equal on both
            // sides. x must still be Different.
            Directory.CreateDirectory(Path.Combine(root, side, "x", "a"));
            TestEnvironment.WriteFile(Path.Combine(root, "left", "x", "b", "f.txt"), "f");
            TestEnvironment.WriteFile(Path.Combine(root, "right", "x", "b", "f.txt"), "f");
            TestEnvironment.Reset();

            FolderComparer comparer = new FolderComparer(Path.Combine(root, "left"), Path.Combine(root, "right"));
            comparer.Compare();

            Assert.Equal(ComparisonResult.Different, comparer.CmpResult.Single(r => r.SourceName == "x").ComparisonResult);
        }
    }
}
