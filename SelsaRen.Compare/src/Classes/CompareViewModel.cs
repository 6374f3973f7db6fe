using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.MergeDiff.UI;
using SelsaRen.Common.MergeDiff.UI.Classes.Enums;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.Properties;
using SelsaRen.Compare.Reports;
using static SelsaRen.Compare.Classes.FolderComparer;

namespace SelsaRen.Compare.Classes
{
    /// <summary>
    /// Runs the comparison of the two sides held by Comparer: scripts through the merged session,
    /// folders through a FolderComparer. Shared by the compare tab and the command line.
    /// </summary>
    public class CompareViewModel
    {
        #region Fields

        private readonly MergedSessionUI m_mergedSession;

        #endregion

        /// <summary>
        /// Script comparisons are shown in (and counted by) the given merged session.
        /// </summary>
        public CompareViewModel(MergedSessionUI mergedSession)
        {
            m_mergedSession = mergedSession;
            ComparisonType = ComparisonType.Script;
        }

        #region Properties

        /// <summary>Script (the default) or Folder.</summary>
        public ComparisonType ComparisonType { get; set; }

        /// <summary>The last folder comparison; null until a folder comparison has run.</summary>
        public FolderComparer FolderCompareResults { get; private set; }

        /// <summary>Script: lines only on the right. Folder: files only in the right folder.</summary>
        public int Additional
        {
            get { return ComparisonType == ComparisonType.Folder ? CountFiles(ComparisonResult.InRight) : m_mergedSession.Additional; }
        }

        /// <summary>Script: modified lines. Folder: files that differ.</summary>
        public int Different
        {
            get { return ComparisonType == ComparisonType.Folder ? CountFiles(ComparisonResult.Different) : m_mergedSession.Modified; }
        }

        /// <summary>Script: equal lines. Folder: equal files.</summary>
        public int Equal
        {
            get { return ComparisonType == ComparisonType.Folder ? CountFiles(ComparisonResult.Equal) : m_mergedSession.Equal; }
        }

        /// <summary>Script: lines only on the left. Folder: files only in the left folder.</summary>
        public int Missing
        {
            get { return ComparisonType == ComparisonType.Folder ? CountFiles(ComparisonResult.InLeft) : m_mergedSession.Missing; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// True when both sides are loaded and no line is additional, missing or modified; the UI
        /// is then told that the scripts are equal (Messages.Info, silent on the command line).
        /// </summary>
        public bool CheckEquality()
        {
            bool equal = !Comparer.IsEmptyComparison && m_mergedSession.Additional == 0 &&
                m_mergedSession.Missing == 0 && m_mergedSession.Modified == 0;
            if (equal)
            {
                Messages.Info(Strings.EqualScriptsMessage);
            }

            return equal;
        }

        /// <summary>
        /// Compares the scripts (Comparer.LeftScript/RightScript) or, for a folder comparison, the
        /// folders (Comparer.LeftDatasource/RightDatasource, made full paths first) into
        /// FolderCompareResults.
        /// </summary>
        public void Compare()
        {
            if (ComparisonType == ComparisonType.Folder)
            {
                // FolderComparer matches each entry's parent folder (a full path without a trailing
                // separator, as FileInfo gives it) against the root, so the folders take that form
                // here, where the tree's root value and the synchronisation read them too.
                Comparer.LeftDatasource = FullFolderPath(Comparer.LeftDatasource);
                Comparer.RightDatasource = FullFolderPath(Comparer.RightDatasource);
                FolderComparer folderComparer = new FolderComparer(Comparer.LeftDatasource, Comparer.RightDatasource);
                folderComparer.Compare();
                FolderCompareResults = folderComparer;
            }
            else
            {
                CompareStrings();
            }
        }

        /// <summary>
        /// Compares the two scripts in the merged session, in the comparison mode chosen in the
        /// options (line, character or block).
        /// </summary>
        public void CompareStrings()
        {
            // Block mode wins; the command line switches to character mode only by clearing
            // LineComparison, so that also counts as character mode.
            bool blockMode = Options.Instance.BlockMode;
            bool characterMode = !blockMode && (Options.Instance.CharacterMode || !Options.Instance.LineComparison);
            m_mergedSession.CompareStrings(Comparer.LeftScript ?? string.Empty, Comparer.RightScript ?? string.Empty,
                characterMode, blockMode);
        }

        /// <summary>
        /// Writes the HTML report of the current comparison to Options.ExportDirectory under
        /// HtmlHelper.SuggestedFileName (".html" added). False, with an empty fileName, when the
        /// comparison type has no report.
        /// </summary>
        public bool ExportToHTML(out string fileName)
        {
            fileName = string.Empty;
            CompareHtmlReport report = HtmlReportFactory.CreateHtmlReporter(ComparisonType, m_mergedSession, FolderCompareResults);
            if (report == null)
            {
                return false;
            }

            string folder = string.IsNullOrEmpty(Options.Instance.ExportDirectory)
                ? Utils.DefaultOutputExportFolder
                : Options.Instance.ExportDirectory;
            Directory.CreateDirectory(folder);

            string name = HtmlHelper.SuggestedFileName;
            if (!name.EndsWith(".html", StringComparison.OrdinalIgnoreCase))
            {
                name += ".html";
            }

            // A full path, so a separate CSS file lands beside the report.
            string path = Path.GetFullPath(Path.Combine(folder, name));
            report.Title = path;
            File.WriteAllText(path, report.WriteDocument(this));
            fileName = path;
            return true;
        }

        /// <summary>
        /// Compares again; for scripts the merged text is rebuilt as well.
        /// </summary>
        public void Refresh()
        {
            Compare();
            if (ComparisonType == ComparisonType.Script)
            {
                m_mergedSession.MergeScripts();
            }
        }

        /// <summary>
        /// Opens the colours dialog on the current highlight colours and, on OK, stores the chosen
        /// colours in the options and saves them (which also applies them).
        /// </summary>
        public void StartColorsForm()
        {
            Options options = Options.Instance;
            DiffColorCollection colors = new DiffColorCollection();
            colors[DiffLevels.Changed].NavigationScroll = options.DifferentDiffColor;
            colors[DiffLevels.Added].NavigationScroll = options.AdditionalDiffColor;
            colors[DiffLevels.Deleted].NavigationScroll = options.MissingDiffColor;

            using (ColorsForm form = new ColorsForm(colors))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                options.DifferentDiffColor = form.Colors[DiffLevels.Changed].NavigationScroll;
                options.AdditionalDiffColor = form.Colors[DiffLevels.Added].NavigationScroll;
                options.MissingDiffColor = form.Colors[DiffLevels.Deleted].NavigationScroll;
                options.Save();
            }
        }

        /// <summary>
        /// Swaps everything Comparer holds for the two sides and compares again.
        /// </summary>
        public void SwapScripts()
        {
            string datasource = Comparer.LeftDatasource;
            Comparer.LeftDatasource = Comparer.RightDatasource;
            Comparer.RightDatasource = datasource;

            string script = Comparer.LeftScript;
            Comparer.LeftScript = Comparer.RightScript;
            Comparer.RightScript = script;

            string description = Comparer.LeftScriptDescription;
            Comparer.LeftScriptDescription = Comparer.RightScriptDescription;
            Comparer.RightScriptDescription = description;

            System.Drawing.Bitmap image = Comparer.LeftImage;
            Comparer.LeftImage = Comparer.RightImage;
            Comparer.RightImage = image;

            Compare();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The folder as a full path without a trailing separator ("left/" typed in /tmp gives
        /// "/tmp/left"); a root folder keeps its separator, an empty path stays empty.
        /// </summary>
        private static string FullFolderPath(string folder)
        {
            if (string.IsNullOrEmpty(folder))
            {
                return folder;
            }

            string full = Path.GetFullPath(folder);
            string trimmed = full.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return trimmed.Length == 0 || trimmed.EndsWith(Path.VolumeSeparatorChar.ToString()) ? full : trimmed;
        }

        /// <summary>
        /// Counts the files (not folders) of the last folder comparison with the given result.
        /// </summary>
        private int CountFiles(ComparisonResult result)
        {
            if (FolderCompareResults?.CmpResult == null)
            {
                return 0;
            }

            return FolderCompareResults.CmpResult.Count(item => !item.IsDirectory && item.ComparisonResult == result);
        }

        #endregion
    }
}
