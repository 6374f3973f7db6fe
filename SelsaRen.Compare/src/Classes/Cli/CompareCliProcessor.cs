/*
 * Runs one command-line comparison of two scripts, database objects or folders, and can then write
 * an HTML report, a merge script or a folder sync. The base processor gets its switch set from
 * CreateSwitches and validates it in InitializeAndValidateOptions, then calls Process. Process
 * fills the shared Comparer sources in SetConnection, writes the chosen flags into the shared
 * Options.Instance in SetComparisonOptions, runs the view model's Compare, and picks the exit code
 * from the equality result. Input errors end the run as a CliException with a numeric code: 6 for
 * a missing dependent switch, 7 for a bad value, 9 for a bad path, 11 for an unsupported server.
 */
using SelsaRen.Common.Cli;
using SelsaRen.Common.Logging;
using SelsaRen.Common.MergeDiff;
using SelsaRen.Common.MergeDiff.UI;
using SelsaRen.Common.Scripting;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.Properties;
using SelsaRen.Compare.Reports;
using Microsoft.Data.SqlClient;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace SelsaRen.Compare.Classes.Cli
{
    /// <summary>
    ///     Class which processes command line switches for SelsaRenCompare.com
    /// </summary>
    public class CompareCliProcessor : CliProcessor
    {
        #region Constructors

        /// <summary>
        /// Builds the merge session with console output sent to TextWriter.Null, so anything the
        /// session writes to Console.Out while it is built never reaches the command-line output.
        /// The original writer is then put back, and the view model is built on that same session,
        /// so merge and report code read the same comparison state.
        /// </summary>
        public CompareCliProcessor()
            : base()
        {
            TextWriter oldWriter = Console.Out;
            Console.SetOut(TextWriter.Null);
            m_mergedSession = new MergedSessionUI();
            Console.SetOut(oldWriter);
            m_compareViewModel = new CompareViewModel(m_mergedSession);
        }

        #endregion

        #region Variables

        /// <summary>
        /// Set by CreateSwitches; every other method reads switches through this typed field rather
        /// than through the collection the base class passes in.
        /// </summary>
        private CliSwitches m_cliSwitches;
        private CompareViewModel m_compareViewModel;
        /// <summary>
        /// Shared by the view model, the merge step and the HTML reporter, so the diff they use is
        /// the one the last Compare produced.
        /// </summary>
        private MergedSessionUI m_mergedSession;
        /// <summary>
        /// Set only when the project switch is applied; SourceKind reads it only on that path.
        /// </summary>
        private CoreProject m_project;

        #endregion

        #region Methods

        /// <summary>
        /// Stores the new switch set in m_cliSwitches before returning it, because validation and
        /// processing read the typed field, so this must run before them.
        /// </summary>
        protected override CliSwitchCollection CreateSwitches()
        {
            m_cliSwitches = new CliSwitches();
            return m_cliSwitches;
        }

        /// <summary>
        /// Runs the switch set's own incompatible and required checks first, then three dependency
        /// rules: the author text needs the output elements switch to include Author, the legal
        /// text needs it to include Legal, and a file size unit needs the ignore bigger than
        /// switch. Each broken rule throws CliException code 6, naming the applied switch first and
        /// the switch it depends on second.
        /// </summary>
        protected override void InitializeAndValidateOptions(CliSwitchCollection switches)
        {
            //Call custom validation method
            m_cliSwitches.CheckIcompatibleAndRequiredSwitches();
            // Template for the dependency errors; the first placeholder takes the applied switch
            // and the second the one it needs.
            string switchMissingErr = "Switch /{0} is missing its dependent switch /{1}. Type SelsaRenCompare.com /? for help";
            //If outputelement switch is not applied and author/legal switches are applied throw exception
            if (!m_cliSwitches.OutputElements.IsApplied || !m_cliSwitches.OutputElements.HasValueOf(CliSwitches.OutputElementsEnum.Author))
            {
                if (m_cliSwitches.Author.IsApplied)
                {
                    throw new CliException(6, string.Format(switchMissingErr, m_cliSwitches.Author.FullName, m_cliSwitches.OutputElements.FullName));
                }
            }
            if (!m_cliSwitches.OutputElements.IsApplied || !m_cliSwitches.OutputElements.HasValueOf(CliSwitches.OutputElementsEnum.Legal))
            {
                if (m_cliSwitches.Legal.IsApplied)
                {
                    throw new CliException(6, string.Format(switchMissingErr, m_cliSwitches.Legal.FullName, m_cliSwitches.OutputElements.FullName));
                }
            }
            // A size unit given alone would have no size limit to apply to, so it is rejected here
            // before any options are written.
            if (!m_cliSwitches.IgnoreBiggerThan.IsApplied)
            {
                if (m_cliSwitches.IgnoreFileSizeType.IsApplied)
                    throw new CliException(6, string.Format(switchMissingErr, m_cliSwitches.IgnoreFileSizeType.FullName, m_cliSwitches.IgnoreBiggerThan.FullName));
            }
        }

        /// <summary>
        ///     Writes return codes output
        /// </summary>
        protected override void OnWriteReturnCodes()
        {
            // Prints the base return codes first and then this tool's own codes, at the console
            // width.
            base.OnWriteReturnCodes();
            new CliOutputHelper(this).PrintReturnCodes(CliSwitch.ConsoleWidth);
        }

        /// <summary>
        ///     Performs command line processing.
        /// </summary>
        protected override int Process()
        {

            // When the only applied switch is the HTML help export, nothing is compared and the
            // exit code is 0.
            if (m_cliSwitches.IsOnlyHtmlToHelpApplied())
                return 0;

            WriteLine(" ");
            // SetConnection must run before SetComparisonOptions: it sets the view model's
            // ComparisonType, which decides whether script or folder options are written next, and
            // it loads m_project, which SourceKind reads on the next line.
            SetConnection();
            SetComparisonOptions();
            WriteLine(string.Format(CliStrings.ComparisonStarted, Comparer.LeftDatasource, Comparer.RightDatasource, SourceKind(true), SourceKind(false)));
            // Wall-clock time around Compare only.
            DateTime startTime = DateTime.Now;
            // Only this call is timed, so the reported seconds leave out connecting, scripting and
            // option setup. For example, a start of 12:00:01.2 and an end of 12:00:03.7 report
            // 2.5.
            m_compareViewModel.Compare();
            DateTime endTime = DateTime.Now;
            WriteLine(string.Format(CliStrings.ComparisonCompleted, (endTime - startTime).TotalSeconds));
            // Equality is worked out once and used for both the printed message and the exit code.
            bool areEqual = CheckDatasourceEquality();
            if (areEqual)
            {
                WriteLine(string.Format(CliStrings.DatasourcesAreEqual, m_compareViewModel.ComparisonType == Enums.ComparisonType.Script ? "scripts" : "folders"));
            }
            else
            {
                WriteLine(string.Format(CliStrings.DatasourcesAreNotEqual, m_compareViewModel.ComparisonType == Enums.ComparisonType.Script ? "scripts" : "folders"));
            }
            WriteLine(" ");
            // The output type value is lowercased before the check, so HTML or Html also produce
            // the report; any other value skips it.
            if (m_cliSwitches.OutputType.IsApplied && m_cliSwitches.OutputType.Value.ToString().ToLower() == "html")
            {
                ExportToHtml();
            }
            WriteLine(" ");
            // Equal sources return ERR_CMP_EQUALS only when asked for by the switch, otherwise 0,
            // and no merge or sync is tried because there is nothing to apply.
            if (areEqual)
            {
                if (m_cliSwitches.ReturnErrorCodeOnEqual.IsApplied)
                    return (int)ErrCode.ERR_CMP_EQUALS;
                else
                    return 0;
            }
            else
            {
                // A merge failure rethrows out of here and ends Process with that exception; a
                // sync failure is caught inside and does not change the exit code.
                CheckMergeAndSync();
            }
            // Sync failures are caught and logged inside CheckMergeAndSync, so this path returns 0
            // unless a merge failed.
            return 0;
        }

        /// <summary>
        ///     Checks if name has [] parentheses and it removes them. (gets only name without parentheses)
        /// </summary>
        /// <param name="name">Name of object</param>
        /// <returns>Object's name string</returns>
        private string CheckAndModifyObjectName(string name)
        {
            // Removes one pair of matching outer delimiters only: "[dbo]" gives dbo and "'Orders'"
            // gives Orders, while "[dbo\"" has mismatched ends and is returned unchanged.
            if ((name.StartsWith("[") && name.EndsWith("]")) ||
                (name.StartsWith("\"") && name.EndsWith("\"")) ||
                (name.StartsWith("'") && name.EndsWith("'")))
                return name.Substring(1, name.Length - 2);
            else
                return name;
        }

        /// <summary>
        /// Script comparisons defer to the view model; folder comparisons are equal only when every
        /// result entry is Equal, so an empty result list counts as equal.
        /// </summary>
        private bool CheckDatasourceEquality()
        {
            if (m_compareViewModel.ComparisonType == Enums.ComparisonType.Script)
                return m_compareViewModel.CheckEquality();
            else
            {
               return FilesAreEqual(m_compareViewModel.FolderCompareResults.CmpResult);
            }
        }

        /// <summary>
        ///     Checks if merge or synchronization is set and performs that operation
        /// </summary>
        private void CheckMergeAndSync()
        {
            // Merging applies only to script comparisons, and syncing and backup only to folder
            // comparisons; the other switches of each pair are ignored.
            if (m_compareViewModel.ComparisonType == Enums.ComparisonType.Script)
            {
                if (m_cliSwitches.Merge.IsApplied)
                {
                    // With no merge path switch, the default output folder is created if it is
                    // missing, and the suggested merge file name is joined to its full path.
                    string mergedFilePath = null;
                    //If /outputmerge is not applied,use the default folder and suggested filename
                    if (m_cliSwitches.MergePath.IsApplied)
                        mergedFilePath = m_cliSwitches.MergePath.StringValue;
                    else
                        mergedFilePath = Path.Combine(Directory.CreateDirectory(Utils.DefaultOutputFolder).FullName, Utils.CreateMergeScriptFilename());
                    try
                    {
                        WriteLine(string.Format(CliStrings.CreatingMergeScript, mergedFilePath));
                        // The merged text is read from the session's text viewer control after
                        // MergeScripts, so the file holds what that viewer would show.
                        m_mergedSession.MergeScripts();
                        File.WriteAllText(mergedFilePath, m_mergedSession.MergedTextUI.TextViewer.ScintillaCtrl.Text);
                        WriteLine(string.Format(CliStrings.MergeScriptSuccessfullyCreated, mergedFilePath));
                    }
                    catch (Exception ex)
                    {
                        // A failed merge is logged and passed on, so its message is printed and
                        // the exit code reports the error.
                        Logger.Exception(ex);
                        throw;
                    }
                }
            }
            else
            {
                //If sync/outputbackup is set then perform sync and if syncback is true backup will be created at right, otherwise at left
                if (m_cliSwitches.BackupFolder.IsApplied)
                {
                    // The backup is made before any copy, so it holds the target folder as it was
                    // before the sync: the right folder when syncing to the right, otherwise the
                    // left folder. This happens even when neither sync switch is applied.
                    string folderToBackup;
                    if (m_cliSwitches.SyncRight.IsApplied)
                        folderToBackup = m_cliSwitches.RightFolder.StringValue;
                    else
                        folderToBackup = m_cliSwitches.LeftFolder.StringValue;
                    WriteLine(string.Format(CliStrings.CreatingFolderBackup, folderToBackup));
                    // Copies the chosen folder into the backup path switch value.
                    FolderSynchronizer.CreateBackupDirectory(folderToBackup, m_cliSwitches.BackupPath.StringValue);
                    WriteLine(string.Format(CliStrings.BackupFolderSuccessfullyCreated, m_cliSwitches.BackupPath.StringValue));
                    WriteLine(" ");
                }
                // Sync left is checked first, so if both sync switches were applied only the left
                // sync runs.
                if (m_cliSwitches.SyncLeft.IsApplied)
                {
                    try
                    {
                        // The source is named first: right to left here, with the folder options
                        // the comparison used.
                        WriteLine(string.Format(CliStrings.SyncingFolders, Comparer.RightDatasource, Comparer.LeftDatasource, FolderOptionsText()));
                        var diff = m_compareViewModel.FolderCompareResults.CmpResult;

                        if (diff.Any(f => f.ComparisonResult == FolderComparer.ComparisonResult.Different))
                        {
                            // The fourth argument, false here and true in the right sync, is the
                            // only argument that differs between the two sync directions.
                            FolderSynchronizer.Copy(diff, Comparer.LeftDatasource, Comparer.RightDatasource, false, true, true);
                            // Compare runs again after copying so the view model's results
                            // describe the folders after the sync.
                            m_compareViewModel.Compare();
                        }
                        else
                        {
                            FolderSynchronizer.Copy(diff, Comparer.LeftDatasource, Comparer.RightDatasource, false, true, true);
                            m_compareViewModel.Compare();
                        }
                        WriteLine(CliStrings.FoldersSuccessfullySynced);
                    }
                    catch (Exception ex)
                    {
                        // The error is logged at Info level and not rethrown, so a failed sync
                        // still lets Process return 0 and skips the success message.
                        Logger.Info("Error synchronizing files from right to left: {0}", ex.Message);
                    }
                }
                else if (m_cliSwitches.SyncRight.IsApplied)
                {
                    try
                    {
                        WriteLine(string.Format(CliStrings.SyncingFolders, Comparer.LeftDatasource, Comparer.RightDatasource, FolderOptionsText()));
                        var diff = m_compareViewModel.FolderCompareResults.CmpResult;

                        // When every entry is already Equal, the method returns at once: nothing
                        // is copied and no success line is printed.
                        if (FilesAreEqual(diff))
                            return;

                        if (diff.Any(f => f.ComparisonResult == FolderComparer.ComparisonResult.Different))
                        {
                            FolderSynchronizer.Copy(diff, Comparer.LeftDatasource, Comparer.RightDatasource, true, true, true);
                            m_compareViewModel.Compare();
                        }
                        else
                        {
                            FolderSynchronizer.Copy(diff, Comparer.LeftDatasource, Comparer.RightDatasource, true, true, true);
                            m_compareViewModel.Compare();
                        }
                        WriteLine(CliStrings.FoldersSuccessfullySynced);
                    }
                    catch (Exception ex)
                    {
                        // As with the left sync, the error is only logged and the run still exits
                        // with 0.
                        Logger.Info("Error synchronizing files from left to right: {0}", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        ///     Exports result to HTML.
        /// </summary>
        private void ExportToHtml()
        {
            // Output options must be in Options.Instance before the reporter is created and writes
            // its document.
            SetOutputOptions();
            string filename;
            //If /outputfile is not applied, use suggested filename
            if (m_cliSwitches.OutputName.IsApplied)
            {
                filename = m_cliSwitches.OutputName.StringValue;
            }
            else
            {
                // A relative name, whether given or suggested, is resolved against the process's
                // working directory when the StreamWriter opens it.
                filename = HtmlHelper.SuggestedFileName;
            }
            WriteLine(string.Format(CliStrings.CretingHtmlReport, filename));
            // The outer try covers opening the file, where a denied path prints a message; the
            // inner try covers building and writing the report, where errors are only logged.
            try
            {
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    try
                    {
                        // The factory picks the report type from the comparison type and gets both
                        // the merge session and the folder results, so one call serves script and
                        // folder runs.
                        CompareHtmlReport cmpReport = HtmlReportFactory.CreateHtmlReporter(m_compareViewModel.ComparisonType, m_mergedSession, m_compareViewModel.FolderCompareResults);
                        cmpReport.Title = filename;
                        sw.WriteLine(cmpReport.WriteDocument(m_compareViewModel));
                        WriteLine(string.Format(CliStrings.HtmlSuccessfullySavedTo, filename));
                    }
                    catch (Exception ex)
                    {
                        // A report failure is logged without a console message, so the file may be
                        // left empty or partly written and the run continues to its exit code.
                        Logger.Exception(ex);
                    }
                    finally
                    {
                        // Flushes and closes before the using block disposes the writer, so
                        // buffered text reaches the file even when the report failed.
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Printed when the file cannot be opened for writing, before anything is written.
                WriteLine(string.Format(Strings.AccessToThePathIsDenied, filename));
                Logger.Exception(ex);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        /// <summary>
        ///     Names the kind of one side for the started line: Folder, or the ScriptComparisonType
        ///     of a script side (from the project, or DatabaseObject when its database switch is applied).
        /// </summary>
        private string SourceKind(bool left)
        {
            // Folder runs always print Folder; script runs print the side's script comparison
            // type. For example, a run with the second database switch and no project prints
            // ScriptFile for the left and DatabaseObject for the right.
            if (m_compareViewModel.ComparisonType == Enums.ComparisonType.Folder)
                return Enums.ComparisonType.Folder.ToString();
            if (m_cliSwitches.Project.IsApplied)
                return (left ? m_project.LeftScriptComparisonType : m_project.RightScriptComparisonType).ToString();
            return ((left ? m_cliSwitches.Database1 : m_cliSwitches.Database2).IsApplied ? Enums.ScriptComparisonType.DatabaseObject : Enums.ScriptComparisonType.ScriptFile).ToString();
        }

        /// <summary>
        ///     The folder options the comparison used, in one line for the syncing message.
        /// </summary>
        private static string FolderOptionsText()
        {
            // Reads the options as they stand after SetComparisonOptions. With the size and
            // extension filters unchecked, the last two parts read "ignore bigger than off, ignore
            // off".
            Options options = Options.Instance;
            return string.Format("hidden files {0}, different files only {1}, ignore bigger than {2}, ignore {3}",
                options.CompareHiddenFiles, options.ShowDifferentFilesOnly,
                options.IgnoreFileBiggerThanChecked ? options.IgnoreFileBiggerThan + " " + options.IgnoreFileBiggerThanSizeType : "off",
                options.IgnoreFileWithExtensionChecked ? options.IgnoreFileWithExtension : "off");
        }

        /// <summary>
        /// All returns true for an empty list, so an empty comparison result counts as equal
        /// folders.
        /// </summary>
        private bool FilesAreEqual(List<FolderComparer.FileSystemComparizonResult> files)
        {
            return files.All(f => f.ComparisonResult == FolderComparer.ComparisonResult.Equal);
        }

        /// <summary>
        ///     Sets ignore options etc.
        /// </summary>
        private void SetComparisonOptions()
        {
            // Script runs set only the comparison mode; folder runs set only the folder filters.
            // Flags the run does not touch keep whatever Options.Instance already held.
            if (m_compareViewModel.ComparisonType == Enums.ComparisonType.Script)
            {
                //If /comparisonMode is applied check which one it is (character, line or block) and set it, otherwise it is set to default 'line'.
                if (m_cliSwitches.ComparisonMode.IsApplied)
                {
                    // Each mode flag is set true only when its value was given, so any combination
                    // of character, line and block can be turned on. Without the switch all three
                    // keep their stored values.
                    if (m_cliSwitches.ComparisonMode.HasValueOf(CliSwitches.ComparisonModeEnum.Line))
                        Options.Instance.LineComparison = true;
                    else
                        Options.Instance.LineComparison = false;
                    Options.Instance.CharacterMode = m_cliSwitches.ComparisonMode.HasValueOf(CliSwitches.ComparisonModeEnum.Character);
                    Options.Instance.BlockMode = m_cliSwitches.ComparisonMode.HasValueOf(CliSwitches.ComparisonModeEnum.Block);
                }
            }
            else
            {
                // Hidden files and different files only are always written, true or false, so an
                // earlier stored setting never carries into a command-line folder run.
                if (m_cliSwitches.CompareHiddenFiles.IsApplied)
                {
                    Options.Instance.CompareHiddenFiles = true;
                }
                else
                {
                    Options.Instance.CompareHiddenFiles = false;
                }
                if (m_cliSwitches.ShowDiffOnly.IsApplied)
                {
                    Options.Instance.ShowDifferentFilesOnly = true;
                }
                else
                {
                    Options.Instance.ShowDifferentFilesOnly = false;
                }
                if (m_cliSwitches.IgnoreBiggerThan.IsApplied)
                {
                    Options.Instance.IgnoreFileBiggerThanChecked = true;
                    long result;
                    // Only a whole number in long range is accepted: "1024" gives 1024, while
                    // "10kb" or "1.5" throws CliException code 7. Without the switch the stored
                    // size filter is left as it was.
                    if (long.TryParse(m_cliSwitches.IgnoreBiggerThan.StringValue, out result))
                    {
                        Options.Instance.IgnoreFileBiggerThan = result;
                    }
                    else
                    {
                        throw new CliException(7, string.Format(CliStrings.ValueOfSwitchNeedsToBeNumber, m_cliSwitches.IgnoreBiggerThan.AppliedName));
                    }
                }

                if (m_cliSwitches.IgnoreFileSizeType.IsApplied)
                {
                    FileSizeType fileSizeType;
                    // Parsing ignores case. Enum.TryParse also accepts a numeric string, even one
                    // that matches no named value. Default keeps the unit of the current app setting.
                    if (Enum.TryParse(m_cliSwitches.IgnoreFileSizeType.Value.ToString(), true, out fileSizeType))
                    {
                        // Default leaves the stored unit in place, so the size given above is read
                        // in whatever unit the app setting already holds.
                        if (fileSizeType != FileSizeType.Default)
                            Options.Instance.IgnoreFileBiggerThanSizeType = fileSizeType;
                    }
                    else
                    {
                        // Builds the list of allowed names for the error message, sorted
                        // alphabetically and joined with ", ".
                        string fileSizeTypeString = Enum.GetNames(typeof(FileSizeType)).OrderBy(s => s).Aggregate((start, next) => start + ", " + next);
                        throw new CliException(7, string.Format(CliStrings.ValueOfSwitchNeedsToBeEnum, m_cliSwitches.IgnoreFileSizeType.AppliedName, fileSizeTypeString));
                    }
                }

                if (m_cliSwitches.IgnoreExtension.IsApplied)
                {
                    // Applied only when the switch is given; without it the stored extension
                    // filter keeps its previous state.
                    Options.Instance.IgnoreFileWithExtensionChecked = true;
                    Options.Instance.IgnoreFileWithExtension = m_cliSwitches.IgnoreExtension.StringValue;
                }
            }
        }

        /// <summary>
        ///     Sets left and right scripts
        /// </summary>
        private void SetConnection()
        {
            // Holds the scripting instance that ScriptDatabaseObject may set. It is shared by both
            // database sides, and its format provider, when there is one, builds their qualified
            // names.
            Common.Scripting.Scripting scripting = null;
            //If /project swich is applied, select scripting or db object comparison and set it.
            if (m_cliSwitches.Project.IsApplied)
            {
                //Check if extension is not .axcp
                if (Path.GetExtension(m_cliSwitches.Project.StringValue) != ".axcp")
                {
                    // The extension test is an exact ordinal string match, so "compare.AXCP" is
                    // rejected as well as any other extension.
                    throw new CliException(9, string.Format(CliStrings.InvalidExtension, m_cliSwitches.Project.StringValue));
                }
                //Check if file is existing
                if (!File.Exists(m_cliSwitches.Project.StringValue))
                {
                    throw new CliException(9, string.Format(Strings.ProjectFileDoesnotExistOrHasBeenRemoved, m_cliSwitches.Project.StringValue));
                }
                // A loaded project decides the comparison type and both sources by itself; the
                // separate script, database and folder switches are not read on this path.
                m_project = new CoreProject().Load(m_cliSwitches.Project.StringValue);
                if (m_project.ComparisonType == Enums.ComparisonType.Script)
                {
                    m_compareViewModel.ComparisonType = Enums.ComparisonType.Script;
                    if (m_project.LeftScriptComparisonType == Enums.ScriptComparisonType.ScriptFile)
                        Comparer.LeftScript = Utils.Read(m_project.LeftDatasource);
                    else
                    {
                        // Each database side is checked for server support before it is scripted,
                        // so an unsupported server ends the run with code 11 before any scripting
                        // is done.
                        CheckMvo(m_project.LeftDatabaseDatasource);
                        Comparer.LeftScript = Utils.ScriptDatabaseObject(m_project.LeftDatabaseDatasource);
                    }
                    if (m_project.RightScriptComparisonType == Enums.ScriptComparisonType.ScriptFile)
                        Comparer.RightScript = Utils.Read(m_project.RightDatasource);
                    else
                    {
                        CheckMvo(m_project.RightDatabaseDatasource);
                        Comparer.RightScript = Utils.ScriptDatabaseObject(m_project.RightDatabaseDatasource);
                    }
                    // A file side is labeled by its path and a database side by its schema and
                    // object name passed through a new format provider.
                    Comparer.LeftDatasource = m_project.LeftScriptComparisonType == Enums.ScriptComparisonType.ScriptFile ? m_project.LeftDatasource : new ScriptFormatProvider().BuildQualifiedName(m_project.LeftDatabaseDatasource.ObjectSchema, m_project.LeftDatabaseDatasource.ObjectName);
                    Comparer.RightDatasource = m_project.RightScriptComparisonType == Enums.ScriptComparisonType.ScriptFile ? m_project.RightDatasource : new ScriptFormatProvider().BuildQualifiedName(m_project.RightDatabaseDatasource.ObjectSchema, m_project.RightDatabaseDatasource.ObjectName);
                }
                else
                {
                    // For folder projects only the two paths are set; their existence is not
                    // checked here, unlike the folder switches below.
                    m_compareViewModel.ComparisonType = Enums.ComparisonType.Folder;
                    Comparer.LeftDatasource = m_project.LeftDatasource;
                    Comparer.RightDatasource = m_project.RightDatasource;
                }
            }
            else
            {
                //if left script isn't applied, check Database1 and set database object comparison if applied
                if (m_cliSwitches.LeftScript.IsApplied)
                {
                    //First check if file exists
                    if (!File.Exists(m_cliSwitches.LeftScript.StringValue))
                    {
                        throw new CliException(9, string.Format(Strings.LeftFileDoesnotExistOrHasBeenRemoved, m_cliSwitches.LeftScript.StringValue));
                    }
                    // Script file sides are read fully into memory; the path itself becomes the
                    // label printed in messages.
                    Comparer.LeftScript = Utils.Read(m_cliSwitches.LeftScript.StringValue);
                    Comparer.LeftDatasource = m_cliSwitches.LeftScript.StringValue;
                }

                if (m_cliSwitches.RightScript.IsApplied)
                {
                    //First check if file exists
                    if (!File.Exists(m_cliSwitches.RightScript.StringValue))
                    {
                        throw new CliException(9, string.Format(Strings.RightFileDoesnotExistOrHasBeenRemoved, m_cliSwitches.RightScript.StringValue));
                    }
                    Comparer.RightScript = Utils.Read(m_cliSwitches.RightScript.StringValue);
                    Comparer.RightDatasource = m_cliSwitches.RightScript.StringValue;
                }

                // A database side overrides a script file given for the same side, because it is
                // handled after the file and assigns the same LeftScript and LeftDatasource.
                if (m_cliSwitches.Database1.IsApplied)
                {
                    DatabaseDatasource dt = new DatabaseDatasource();
                    if (m_cliSwitches.Server1.IsApplied)
                        dt.ServerName = m_cliSwitches.Server1.StringValue;
                    else
                        dt.ServerName = "(local)";
                    dt.DatabaseName = m_cliSwitches.Database1.StringValue;
                    // A user switch turns off the trusted connection and uses login and password.
                    // Active Directory password mode is set only when the AD, user and password
                    // switches are all applied; AD alone selects integrated mode, and with none of
                    // these the datasource keeps its own defaults.
                    if (m_cliSwitches.User1.IsApplied)
                    {
                        dt.TrustedConnection = false;
                        dt.Login = m_cliSwitches.User1.StringValue;
                        dt.Password = m_cliSwitches.Password1.StringValue;
                        if (m_cliSwitches.ActiveDirectory1.IsApplied && m_cliSwitches.User1.IsApplied && m_cliSwitches.Password1.IsApplied)
                            dt.AuthenticationMethod = SqlAuthenticationMethod.ActiveDirectoryPassword;
                    }
                    else if (m_cliSwitches.ActiveDirectory1.IsApplied)
                        dt.AuthenticationMethod = SqlAuthenticationMethod.ActiveDirectoryIntegrated;
                    dt.ObjectType = m_cliSwitches.ObjectType1.StringValue;
                    //Check if object name has separator string where schema and table names are separated
                    if (!m_cliSwitches.ObjectName1.StringValue.Contains("."))
                    {
                        throw new CliException(7, string.Format(CliStrings.InvalidObjectName, "/" + m_cliSwitches.ObjectName1.AppliedName));
                    }
                    // Only the first two dot parts are used: "dbo.Orders" gives schema dbo and
                    // object Orders, "[dbo].[Orders]" gives the same after the brackets are
                    // removed, and in "a.b.c" the part c is dropped.
                    string[] objectName = m_cliSwitches.ObjectName1.StringValue.Split('.');
                    dt.ObjectSchema = CheckAndModifyObjectName(objectName[0]);
                    dt.ObjectName = CheckAndModifyObjectName(objectName[1]);
                    // Ignore options go into Options.Instance before scripting so they apply to
                    // the generated script; running this again for the second side sets the same
                    // values.
                    SetIgnoreOptions();
                    CheckMvo(dt);
                    WriteLine(string.Format(CliStrings.ScriptingObject, m_cliSwitches.ObjectName1.StringValue));
                    Comparer.LeftScript = Utils.ScriptDatabaseObject(dt, ref scripting);
                    // Uses the format provider of the scripting instance the call set, or a new
                    // ScriptFormatProvider when it stayed null.
                    Comparer.LeftDatasource = (scripting?.FormatProvider ?? new ScriptFormatProvider()).BuildQualifiedName(dt.ObjectSchema, dt.ObjectName);
                }

                if (m_cliSwitches.Database2.IsApplied)
                {
                    DatabaseDatasource dt = new DatabaseDatasource();
                    if (m_cliSwitches.Server2.IsApplied)
                        dt.ServerName = m_cliSwitches.Server2.StringValue;
                    else
                        dt.ServerName = "(local)";
                    dt.DatabaseName = m_cliSwitches.Database2.StringValue;
                    if (m_cliSwitches.User2.IsApplied)
                    {
                        dt.TrustedConnection = false;
                        dt.Login = m_cliSwitches.User2.StringValue;
                        dt.Password = m_cliSwitches.Password2.StringValue;
                        if (m_cliSwitches.ActiveDirectory2.IsApplied && m_cliSwitches.User2.IsApplied && m_cliSwitches.Password2.IsApplied)
                            dt.AuthenticationMethod = SqlAuthenticationMethod.ActiveDirectoryPassword;
                    }
                    else if (m_cliSwitches.ActiveDirectory2.IsApplied)
                        dt.AuthenticationMethod = SqlAuthenticationMethod.ActiveDirectoryIntegrated;
                    dt.ObjectType = m_cliSwitches.ObjectType2.StringValue;
                    //Check if object name has separator string where schema and table names are separated
                    if (!m_cliSwitches.ObjectName2.StringValue.Contains("."))
                    {
                        throw new CliException(7, string.Format(CliStrings.InvalidObjectName, "/" + m_cliSwitches.ObjectName2.AppliedName));
                    }
                    string[] objectName = m_cliSwitches.ObjectName2.StringValue.Split('.');
                    dt.ObjectSchema = CheckAndModifyObjectName(objectName[0]);
                    dt.ObjectName = CheckAndModifyObjectName(objectName[1]);
                    SetIgnoreOptions();
                    CheckMvo(dt);
                    WriteLine(string.Format(CliStrings.ScriptingObject, m_cliSwitches.ObjectName2.StringValue));
                    // Receives the same scripting variable the left side may have set, so both
                    // sides can share one instance and its format provider.
                    Comparer.RightScript = Utils.ScriptDatabaseObject(dt, ref scripting);
                    Comparer.RightDatasource = (scripting?.FormatProvider ?? new ScriptFormatProvider()).BuildQualifiedName(dt.ObjectSchema, dt.ObjectName);
                }
                // Only the left folder switch sets the comparison type to Folder; the right folder
                // switch only checks its path and sets the right source.
                if (m_cliSwitches.LeftFolder.IsApplied)
                {
                    m_compareViewModel.ComparisonType = Enums.ComparisonType.Folder;
                    if (!Directory.Exists(m_cliSwitches.LeftFolder.StringValue))
                    {
                        throw new CliException(9, string.Format(Strings.LeftFolderDoesntExist, m_cliSwitches.LeftFolder.StringValue));
                    }
                    Comparer.LeftDatasource = m_cliSwitches.LeftFolder.StringValue;
                }
                if (m_cliSwitches.RightFolder.IsApplied)
                {
                    if (!Directory.Exists(m_cliSwitches.RightFolder.StringValue))
                    {
                        throw new CliException(9, string.Format(Strings.RightFolderDoesntExist, m_cliSwitches.RightFolder.StringValue));
                    }
                    Comparer.RightDatasource = m_cliSwitches.RightFolder.StringValue;
                }
            }
        }

        /// <summary>
        /// Connects with the MvoCheck flag set, so an unsupported server fails before any
        /// scripting. Only UnsupportedSqlServerException becomes CliException code 11; other
        /// connection errors pass out unchanged.
        /// </summary>
        void CheckMvo(DatabaseDatasource dt)
        {
            try
            {
                Common.MsSQL.Db.MsSQLConnection cnn = new Common.MsSQL.Db.MsSQLConnection(dt);
                cnn.MvoCheck = true;
                cnn.Connect();
            }
            catch (Common.Db.UnsupportedSqlServerException ex)
            {
                throw new CliException(11, ex.ConstructProductMessage());
            }
        }

        /// <summary>
        ///     Sets ignore options for scripting
        /// </summary>
        private void SetIgnoreOptions()
        {
            //If /ignsrc is applied check which scripting options are applied
            if (m_cliSwitches.IgnoreScriptingOptions.IsApplied)
            {
                // Each listed value only turns its flag on; a flag not listed keeps its stored
                // value, so these switches add to the saved ignore settings rather than replacing
                // them.
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.Ansi))
                    Options.Instance.AnsiOptions = true;
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.Authorization))
                    Options.Instance.Authorization = true;
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.Collations))
                    Options.Instance.Collations = true;
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.Comments))
                    Options.Instance.Comments = true;
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.ConstraintNames))
                    Options.Instance.ConstraintNames = true;
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.Filegroups))
                    Options.Instance.Filegroups = true;
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.Indexes))
                    Options.Instance.Indexes = true;
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.LockEscalation))
                    Options.Instance.LockEscalation = true;
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.Permissions))
                    Options.Instance.Permissions = true;
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.WithEncryption))
                    Options.Instance.WithEncryption = true;
                // None is checked after all the others, so it wins: if None and Comments are both
                // given, Comments ends false along with every other flag.
                if (m_cliSwitches.IgnoreScriptingOptions.HasValueOf(CliSwitches.IgnoreScriptingOptionsEnum.None))
                {
                    Options.Instance.AnsiOptions = false;
                    Options.Instance.Authorization = false;
                    Options.Instance.Collations = false;
                    Options.Instance.Comments = false;
                    Options.Instance.ConstraintNames = false;
                    Options.Instance.Filegroups = false;
                    Options.Instance.Indexes = false;
                    Options.Instance.LockEscalation = false;
                    Options.Instance.Permissions = false;
                    Options.Instance.WithEncryption = false;
                }
            }
        }

        /// <summary>
        ///     Sets output options to HTML
        /// </summary>
        private void SetOutputOptions()
        {
            // The separate CSS switch is looked up by its name string, and the flag is always
            // written, true or false.
            Options.Instance.CreateSeparateCssFile = m_cliSwitches["separate_css"].IsApplied;
            if (m_cliSwitches.OutputElements.IsApplied)
            {
                // None counts as every element here, so it turns on the author, legal and date and
                // time checks together. These checks are only ever set true, so elements not named
                // keep their stored state.
                if (m_cliSwitches.OutputElements.HasValueOf(CliSwitches.OutputElementsEnum.Author) || m_cliSwitches.OutputElements.HasValueOf(CliSwitches.OutputElementsEnum.None))
                {
                    Options.Instance.AuthorChecked = true;
                    //check if author is applied and set author string
                    if (m_cliSwitches.Author.IsApplied)
                        Options.Instance.Author = m_cliSwitches.Author.StringValue;
                }
                if (m_cliSwitches.OutputElements.HasValueOf(CliSwitches.OutputElementsEnum.Legal) || m_cliSwitches.OutputElements.HasValueOf(CliSwitches.OutputElementsEnum.None))
                {
                    Options.Instance.LegalChecked = true;
                    //check if legal is applied and set legal string
                    if (m_cliSwitches.Legal.IsApplied)
                        Options.Instance.Legal = m_cliSwitches.Legal.StringValue;
                }
                // Date and time has no text switch; only its check is turned on.
                if (m_cliSwitches.OutputElements.HasValueOf(CliSwitches.OutputElementsEnum.DateTime) || m_cliSwitches.OutputElements.HasValueOf(CliSwitches.OutputElementsEnum.None))
                {
                    Options.Instance.DateTimeChecked = true;
                }
            }
        }

        #endregion
    }
}
