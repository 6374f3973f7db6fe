/*
 * Compares two directory trees, a source and a destination, and produces both a tree of results
 * and a flat list ordered for display. Compare builds a root entry for the two paths and walks it
 * recursively. At each level it merges the sorted file lists and then the sorted folder lists by
 * case-insensitive name, pairing same-named entries and marking unmatched ones as present only on
 * the left (source) or the right (destination). Paired files count as equal when their sizes match
 * and their hashes agree, and filters from the shared Options instance can drop files before they
 * are compared. Any difference found below a folder is carried up into that folder's result, and
 * GetOrderedCmpResult then rearranges the flat list so each folder is followed by its contents.
 */
using SelsaRen.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace SelsaRen.Compare.Classes
{
    /// <summary>
    /// Holds the two root paths and, after Compare, the ordered results. CmpResult stays null until
    /// Compare runs, so GetOrderedCmpResult must not be called before it.
    /// </summary>
    public class FolderComparer
    {
        /// <summary>
        /// Flat list of every file and folder result below the roots; the root entry itself is
        /// never added. Compare fills it with the unordered walk output and then replaces it with
        /// the ordered copy.
        /// </summary>
        public List<FileSystemComparizonResult> CmpResult { get; private set; }
        public string DestinationPath { get; set; }
        public string SourcePath { get; set; }

        public FolderComparer(string source, string destination)
        {
            SourcePath = source;
            DestinationPath = destination;
        }

        /// <summary>
        /// InLeft means present only under the source path and InRight only under the destination
        /// path. A folder becomes Different when anything inside it differs or exists on one side
        /// only.
        /// </summary>
        public enum ComparisonResult
        {
            Equal,
            Different,
            InLeft,
            InRight,
        }

        /// <summary>
        /// One compared file or folder. For a folder, Items holds its child results, so the entries
        /// form a tree alongside the flat CmpResult list. For an entry on one side only, the caller
        /// passes the same existing path as both names, so SourcePath and DestinationPath then
        /// point at the same item.
        /// </summary>
        public class FileSystemComparizonResult
        {
            public List<FileSystemComparizonResult> Items = new List<FileSystemComparizonResult>();
            /// <summary>
            /// Size, date and parent folder are read from disk only for a side that exists. For the
            /// missing side, the parent path comes from the caller's parent folder instead, because
            /// the passed path belongs to the other tree. Folders get no size or date.
            /// </summary>
            public FileSystemComparizonResult(string sName, string dName, bool isDirectory, string sParentPath = null, string dParentPath = null, ComparisonResult cResult = ComparisonResult.Equal)
            {
                if (!string.IsNullOrEmpty(sName))
                {
                    SourcePath = sName;
                    if (cResult != ComparisonResult.InRight)
                    {
                        if (!isDirectory)
                        {
                            FileInfo fi = new FileInfo(sName);
                            SourceSize = GetFormattedFileSize(fi.Length);
                            SourceModifiedDate = fi.LastWriteTime;
                            SourceParentPath = fi.DirectoryName;
                        }
                        else
                        {
                            SourceParentPath = Path.GetDirectoryName(sName);
                        }
                    }
                    else
                    {
                        // For an InRight entry sName is really the destination path, so its folder
                        // on disk is not in the source tree. The parent folder's source path is
                        // used instead, so the entry still groups under its source-side parent.
                        SourceParentPath = sParentPath;
                    }
                }
                if (!string.IsNullOrEmpty(dName))
                {
                    DestinationPath = dName;
                    if (cResult != ComparisonResult.InLeft)
                    {
                        if (!isDirectory)
                        {
                            FileInfo fi = new FileInfo(dName);
                            DestinationSize = GetFormattedFileSize(fi.Length);
                            DestinationModifiedDate = fi.LastWriteTime;
                            DestinationParentPath = fi.DirectoryName;
                        }
                        else
                        {
                            DestinationParentPath = Path.GetDirectoryName(dName);
                        }
                    }
                    else
                    {
                        DestinationParentPath = dParentPath;
                    }
                }

                ComparisonResult = cResult;

                IsDirectory = isDirectory;
            }

            public ComparisonResult ComparisonResult { get; set; }
            public DateTime DestinationModifiedDate { get; set; }

            /// <summary>
            /// Empty for InLeft entries, because DestinationPath then holds the source file's path.
            /// </summary>
            public string DestinationName
            {
                get
                {
                    if (ComparisonResult != ComparisonResult.InLeft)
                    {
                        return Path.GetFileName(DestinationPath);
                    }
                    return string.Empty;
                }
            }
            public string DestinationParentPath { get; set; }
            public string DestinationPath { get; set; }
            public string DestinationSize { get; set; }
            public bool IsDirectory { get; internal set; }
            public DateTime SourceModifiedDate { get; set; }

            /// <summary>
            /// Empty for InRight entries, because SourcePath then holds the destination file's
            /// path.
            /// </summary>
            public string SourceName
            {
                get
                {
                    if (ComparisonResult != ComparisonResult.InRight)
                    {
                        return Path.GetFileName(SourcePath);
                    }
                    return string.Empty;
                }
            }
            public string SourceParentPath { get; set; }
            public string SourcePath { get; set; }
            public string SourceSize { get; set; }
            /// <summary>
            /// Read from the shared Options instance on every access, so changing the option
            /// changes what existing results report. When it is on, only Equal entries are hidden.
            /// </summary>
            public bool Visible => !Options.Instance.ShowDifferentFilesOnly || ComparisonResult != ComparisonResult.Equal;

            public override string ToString()
            {
                return $"{SourcePath}/{DestinationPath}";
            }

            /// <summary>
            /// Divides by 1024 until the value is below 1024 or the unit reaches TB, then prints at
            /// most two decimals. For example, 1536 bytes gives "1.5 KB", 1048576 gives "1 MB" and
            /// 0 gives "0 B". Anything of 1024 TB or more stays in TB.
            /// </summary>
            private string GetFormattedFileSize(double sizeInBytes)
            {
                string[] sizes = { "B", "KB", "MB", "GB", "TB" };
                int counter = 0;
                while (sizeInBytes >= 1024 && counter < sizes.Length - 1)
                {
                    counter++;
                    sizeInBytes /= 1024;
                }
                return $"{sizeInBytes:0.##} {sizes[counter]}";
            }
        }

        /// <summary>
        /// Runs a full comparison and replaces CmpResult. The root is built as an Equal folder
        /// pair. The walk computes the root's own result, but that result is not kept, since only
        /// its descendants reach the list.
        /// </summary>
        public void Compare()
        {
            var root = new FileSystemComparizonResult(SourcePath, DestinationPath, true);

            CmpResult = new List<FileSystemComparizonResult>();
            Compare(root, CmpResult);
            CmpResult = GetOrderedCmpResult();
        }

        //Function puts subfolders first, then Different files, then InLeft, then InRight, then Equal as we want to show it in a grid/tree
        public List<FileSystemComparizonResult> GetOrderedCmpResult()
        {
            // Only entries whose SourceParentPath string exactly equals SourcePath count as top
            // level, with no path normalisation. Source-side files get that value from
            // FileInfo.DirectoryName, so the match depends on SourcePath being written the same
            // way that property returns it.
            List<FileSystemComparizonResult> DifferentLeft = CmpResult.Where(x => x.ComparisonResult == ComparisonResult.Different && x.IsDirectory == false && x.SourceParentPath == SourcePath).ToList();
            List<FileSystemComparizonResult> EqualLeft = CmpResult.Where(x => x.ComparisonResult == ComparisonResult.Equal && x.IsDirectory == false && x.SourceParentPath == SourcePath).ToList();
            List<FileSystemComparizonResult> InLeftLeft = CmpResult.Where(x => x.ComparisonResult == ComparisonResult.InLeft && x.IsDirectory == false && x.SourceParentPath == SourcePath).ToList();
            List<FileSystemComparizonResult> InRightLeft = CmpResult.Where(x => x.ComparisonResult == ComparisonResult.InRight && x.IsDirectory == false && x.SourceParentPath == SourcePath).ToList();

            // Top-level folders of any result. Their contents are reached later through their
            // Items during recursion, not through this filter.
            List<FileSystemComparizonResult> subfolders = CmpResult.Where(x => x.IsDirectory && x.SourceParentPath == SourcePath).ToList();

            List<FileSystemComparizonResult> orderedResult = new List<FileSystemComparizonResult>();

            // Folders and everything below them go in first, so the top-level files come after the
            // whole folder tree.
            GetSortedListByRecursion(subfolders, ref orderedResult);

            orderedResult.AddRange(DifferentLeft);
            orderedResult.AddRange(InLeftLeft);
            orderedResult.AddRange(InRightLeft);
            orderedResult.AddRange(EqualLeft);

            return orderedResult;
        }

        /// <summary>
        /// Sizes are compared first, so files of different length are reported Different without
        /// being read. When the sizes match, both files are hashed in full with the default
        /// algorithm from HashAlgorithm.Create, and the hex strings of the two digests are
        /// compared.
        /// </summary>
        private static bool CompareFileHashes(string fileName1, string fileName2)
        {
            if (CompareFileSizes(fileName1, fileName2))
            {
                HashAlgorithm hash = HashAlgorithm.Create();
                byte[] fileHash1, fileHash2;

                // Read files with read sharing
                using (FileStream fs1 = new FileStream(fileName1, FileMode.Open, FileAccess.Read))
                    using (FileStream fs2 = new FileStream(fileName2, FileMode.Open, FileAccess.Read))
                    {
                        fileHash1 = hash.ComputeHash(fs1);
                        fileHash2 = hash.ComputeHash(fs2);
                    }

                return (BitConverter.ToString(fileHash1) == BitConverter.ToString(fileHash2));
            }
            else
            {
                return false;
            }
        }

        private static bool CompareFileSizes(string fileName1, string fileName2)
        {
            bool sizesEqual = true;
            FileInfo fi1 = new FileInfo(fileName1);
            FileInfo fi2 = new FileInfo(fileName2);

            if (fi1.Length != fi2.Length)
            {
                sizesEqual = false;
            }
            return sizesEqual;
        }

        /// <summary>
        /// Fills result and parentFolder.Items with the children of one folder pair, files first
        /// and then folders, and recurses into every child folder. The parent's ComparisonResult is
        /// updated as children are found, so after the call it sums up the whole subtree. A
        /// non-folder entry returns at once.
        /// </summary>
        private void Compare(FileSystemComparizonResult parentFolder, List<FileSystemComparizonResult> result)
        {
            if (parentFolder.IsDirectory == false)
            {
                return;
            }

            // Skip folders with no permissions
            try
            {
                // If either side's listing cannot be read, the folder gets no children and
                // keeps the result it was created with.
                Directory.GetFileSystemEntries(parentFolder.SourcePath);
                // A one-sided folder carries the same path on both sides, so for such a folder
                // this probe reads the same folder twice.
                Directory.GetFileSystemEntries(parentFolder.DestinationPath);
            }
            catch (Exception)
            {
                return;
            }

            // A side is listed only when its path is set and the folder exists on that side. For
            // an InRight folder, SourcePath holds the destination path, so listing it would report
            // destination files as source files; the InLeft check on the next line does the same
            // for the destination side. Both lists are sorted so the merge below can walk them in
            // step.
            string[] sFiles = string.IsNullOrEmpty(parentFolder.SourcePath) || parentFolder.ComparisonResult == ComparisonResult.InRight ? new string[] { } : Directory.EnumerateFiles(parentFolder.SourcePath).OrderBy(s => s).ToArray();
            string[] dFiles = string.IsNullOrEmpty(parentFolder.DestinationPath) || parentFolder.ComparisonResult == ComparisonResult.InLeft ? new string[] { } : Directory.EnumerateFiles(parentFolder.DestinationPath).OrderBy(s => s).ToArray();
            int sIndex = 0;
            int dIndex = 0;
            // This is a merge of two sorted name lists, advancing whichever side has the smaller
            // name. A file that fails the options is skipped together with its same-named file
            // on the other side, so it appears on neither side.
            while (sIndex < sFiles.Count() && dIndex < dFiles.Count())
            {
                // A negative value means the source name sorts first, zero means the same name
                // ignoring case, and a positive value means the destination name sorts first. For
                // example, with source a.txt and c.txt and destination b.txt: a.txt becomes
                // InLeft, b.txt becomes InRight, and c.txt falls through to the tail loop.
                int nameOrder = String.Compare(Path.GetFileName(sFiles[sIndex]), Path.GetFileName(dFiles[dIndex]), true);
                if (nameOrder <= 0 && !FitsAllIndividualOptions(sFiles[sIndex]))
                {
                    sIndex++;
                    if (nameOrder == 0) dIndex++;
                    continue;
                }
                if (nameOrder >= 0 && !FitsAllIndividualOptions(dFiles[dIndex]))
                {
                    dIndex++;
                    if (nameOrder == 0) sIndex++;
                    continue;
                }
                if (nameOrder == 0)
                {
                    // Same name on both sides, so the contents are compared. Only a Different
                    // result changes the parent, so an Equal file never resets a parent already
                    // marked Different.
                    var comparisonResult = CompareFileHashes(sFiles[sIndex], dFiles[dIndex]) ? ComparisonResult.Equal : ComparisonResult.Different;
                    var tempRes = new FileSystemComparizonResult(sFiles[sIndex], dFiles[dIndex], false, parentFolder.SourcePath, parentFolder.DestinationPath, comparisonResult);
                    result.Add(tempRes);
                    parentFolder.Items.Add(tempRes);
                    if (comparisonResult != ComparisonResult.Equal)
                    {
                        parentFolder.ComparisonResult = comparisonResult;
                    }

                    sIndex++;
                    dIndex++;
                }
                else if (nameOrder > 0)
                {
                    // The destination name is smaller, so it has no partner among the remaining
                    // source files. The parent is set to Different outright because this loop runs
                    // only when both sides are listed, so the parent is always a matched pair and
                    // never InLeft or InRight here.
                    var tempRes = new FileSystemComparizonResult(dFiles[dIndex], dFiles[dIndex], false, parentFolder.SourcePath, parentFolder.DestinationPath, ComparisonResult.InRight);
                    result.Add(tempRes);
                    parentFolder.Items.Add(tempRes);
                    parentFolder.ComparisonResult = ComparisonResult.Different;
                    dIndex++;
                }
                else if (nameOrder < 0)
                {
                    var tempRes = new FileSystemComparizonResult(sFiles[sIndex], sFiles[sIndex], false, parentFolder.SourcePath, parentFolder.DestinationPath, ComparisonResult.InLeft);
                    result.Add(tempRes);
                    parentFolder.Items.Add(tempRes);
                    parentFolder.ComparisonResult = ComparisonResult.Different;
                    sIndex++;
                }
            }
            // Source files left after the destination list runs out are InLeft. Unlike the merge
            // loop, this changes the parent only while it is Equal, so an InLeft parent keeps its
            // one-sided result instead of becoming Different.
            while (sIndex < sFiles.Count())
            {
                if (!FitsAllIndividualOptions(sFiles[sIndex]))
                {
                    sIndex++;
                    continue;
                }
                var tempRes = new FileSystemComparizonResult(sFiles[sIndex], sFiles[sIndex], false, parentFolder.SourcePath, parentFolder.DestinationPath, ComparisonResult.InLeft);
                result.Add(tempRes);
                parentFolder.Items.Add(tempRes);
                if (parentFolder.ComparisonResult == ComparisonResult.Equal)
                {
                    parentFolder.ComparisonResult = ComparisonResult.Different;
                }
                sIndex++;
            }

            // Destination files left over are InRight. The same Equal-only check keeps an InRight
            // parent InRight.
            while (dIndex < dFiles.Count())
            {
                if (!FitsAllIndividualOptions(dFiles[dIndex]))
                {
                    dIndex++;
                    continue;
                }
                var tempRes = new FileSystemComparizonResult(dFiles[dIndex], dFiles[dIndex], false, parentFolder.SourcePath, parentFolder.DestinationPath, ComparisonResult.InRight);
                result.Add(tempRes);
                parentFolder.Items.Add(tempRes);
                if (parentFolder.ComparisonResult == ComparisonResult.Equal)
                {
                    parentFolder.ComparisonResult = ComparisonResult.Different;
                }
                dIndex++;
            }


            // Folders are merged the same way, but without the option filters. The checks read the
            // parent's result after the file pass. That pass can only move a matched parent from
            // Equal to Different, so a one-sided folder still lists only its own side.
            string[] sFolders = string.IsNullOrEmpty(parentFolder.SourcePath) || parentFolder.ComparisonResult == ComparisonResult.InRight ? new string[] { } : Directory.EnumerateDirectories(parentFolder.SourcePath).OrderBy(s => s).ToArray();
            string[] dFolders = string.IsNullOrEmpty(parentFolder.DestinationPath) || parentFolder.ComparisonResult == ComparisonResult.InLeft ? new string[] { } : Directory.EnumerateDirectories(parentFolder.DestinationPath).OrderBy(s => s).ToArray();
            sIndex = 0;
            dIndex = 0;
            while (sIndex < sFolders.Count() && dIndex < dFolders.Count())
            {
                int nameOrder = String.Compare(Path.GetFileName(sFolders[sIndex]), Path.GetFileName(dFolders[dIndex]), true);
                if (nameOrder == 0)
                {
                    var tempRes = new FileSystemComparizonResult(sFolders[sIndex], dFolders[dIndex], true, parentFolder.SourcePath, parentFolder.DestinationPath, ComparisonResult.Equal);
                    result.Add(tempRes);
                    parentFolder.Items.Add(tempRes);
                    // The child is compared before its result is read, so a difference anywhere
                    // deeper reaches this parent. A matched child can end only as Equal or
                    // Different.
                    Compare(tempRes, result);
                    if (tempRes.ComparisonResult != ComparisonResult.Equal)
                    {
                        parentFolder.ComparisonResult = tempRes.ComparisonResult;
                    }
                    sIndex++;
                    dIndex++;
                }
                else if (nameOrder > 0)
                {
                    // A folder found only in the destination is still walked, so all of its
                    // contents are listed below it as InRight entries.
                    var tempRes = new FileSystemComparizonResult(dFolders[dIndex], dFolders[dIndex], true, parentFolder.SourcePath, parentFolder.DestinationPath, ComparisonResult.InRight);
                    result.Add(tempRes);
                    parentFolder.Items.Add(tempRes);
                    Compare(tempRes, result);
                    parentFolder.ComparisonResult = ComparisonResult.Different;
                    dIndex++;
                }
                else if (nameOrder < 0)
                {
                    var tempRes = new FileSystemComparizonResult(sFolders[sIndex], sFolders[sIndex], true, parentFolder.SourcePath, parentFolder.DestinationPath, ComparisonResult.InLeft);
                    parentFolder.Items.Add(tempRes);
                    result.Add(tempRes);
                    Compare(tempRes, result);
                    parentFolder.ComparisonResult = ComparisonResult.Different;
                    sIndex++;
                }
            }
            while (sIndex < sFolders.Count())
            {
                var tempRes = new FileSystemComparizonResult(sFolders[sIndex], sFolders[sIndex], true, parentFolder.SourcePath, parentFolder.DestinationPath, ComparisonResult.InLeft);
                parentFolder.Items.Add(tempRes);
                result.Add(tempRes);
                Compare(tempRes, result);
                if (parentFolder.ComparisonResult == ComparisonResult.Equal)
                {
                    parentFolder.ComparisonResult = ComparisonResult.Different;
                }
                sIndex++;
            }
            while (dIndex < dFolders.Count())
            {
                var tempRes = new FileSystemComparizonResult(dFolders[dIndex], dFolders[dIndex], true, parentFolder.SourcePath, parentFolder.DestinationPath, ComparisonResult.InRight);
                result.Add(tempRes);
                parentFolder.Items.Add(tempRes);
                Compare(tempRes, result);
                if (parentFolder.ComparisonResult == ComparisonResult.Equal)
                {
                    parentFolder.ComparisonResult = ComparisonResult.Different;
                }
                dIndex++;
            }
        }

        /// <summary>
        /// Applies the Options filters to one file. It drops hidden files unless hidden files are
        /// compared, drops names that match any ignore mask, and drops files over the size limit
        /// when that limit is enabled. Any exception while reading the file or the options is
        /// logged, and the file is treated as filtered out, so it is skipped instead of stopping
        /// the walk.
        /// </summary>
        private bool FitsAllIndividualOptions(string fileName)
        {
            try
            {
                FileInfo fi = new FileInfo(fileName);

                if ((fi.Attributes & FileAttributes.Hidden) > 0 && !Options.Instance.CompareHiddenFiles)
                {
                    return false;
                }
                if (Options.Instance.IgnoreFileWithExtensionChecked)
                {
                    if (FitsOneOfMultipleMasks(Path.GetFileName(fileName), Options.Instance.IgnoreFileWithExtension))
                    {
                        return false;
                    }
                }
                if (Options.Instance.IgnoreFileBiggerThanChecked)
                {
                    if (!FitsSizeLimitation(fi))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                return false;
            }

            return true;
        }

        private bool FitsMask(string sFileName, string sFileMask)
        {
            // The dot is escaped first so that the dots added for * and ? are not escaped. For
            // example, "*.txt" becomes "^.*[.]txt$". The pattern is anchored and ignores case, so
            // it matches "A.TXT" but not "a.txt.bak" or "a.txtx".
            Regex mask = new Regex("^" + sFileMask.Replace(".", "[.]").Replace("*", ".*").Replace("?", ".") + "$", RegexOptions.IgnoreCase);
            return mask.IsMatch(sFileName);
        }

        /// <summary>
        /// Splits the mask text on line breaks, commas, bars, spaces and semicolons, drops empty
        /// pieces, and reports a match if any piece matches. For example, "*.tmp; *.log" yields
        /// *.tmp and *.log. Text made only of separators yields no masks and so matches nothing.
        /// </summary>
        private bool FitsOneOfMultipleMasks(string fileName, string fileMasks)
        {
            var masks = fileMasks.Split(new[] { "\r\n", "\n", ",", "|", " ", ";" }, StringSplitOptions.RemoveEmptyEntries);
            return masks.Any(fileMask => FitsMask(fileName, fileMask));
        }

        private bool FitsSizeLimitation(FileInfo fi)
        {
            // The integer value of the unit enum is used as the power of 1024. If it is 2, a limit
            // of 5 becomes 5 x 1048576 = 5242880 bytes. A limit of zero or less means no limit,
            // and a file exactly at the limit is kept.
            double size = Options.Instance.IgnoreFileBiggerThan * Math.Pow(1024, (int)Options.Instance.IgnoreFileBiggerThanSizeType);
            return size <= 0 || fi.Length <= size;
        }

        /// <summary>
        /// Appends each folder and then its subtree to orderedList: first the folder itself, then
        /// its child folders recursively, then any of its children not yet added, which are its
        /// files. LINQ sorting is stable, so within one result group entries keep their name order,
        /// and inside Items files stay ahead of folders.
        /// </summary>
        private void GetSortedListByRecursion(List<FileSystemComparizonResult> subfolders, ref List<FileSystemComparizonResult> orderedList)
        {
            // These keys give the order Different, InLeft, InRight, Equal. Different sorts first
            // by the descending key; false sorting before true then pushes Equal after the
            // one-sided results, and the InRight key puts InLeft ahead of InRight.
            subfolders = subfolders.OrderByDescending(x => x.ComparisonResult == ComparisonResult.Different).ThenBy(x => x.ComparisonResult == ComparisonResult.Equal).ThenBy(x => x.ComparisonResult == ComparisonResult.InRight).ThenBy(x => x.ComparisonResult == ComparisonResult.InLeft).ToList();

            foreach (var item in subfolders)
            {
                orderedList.Add(item);
                // Items is replaced with a sorted copy, so the tree itself ends up in the same
                // group order, not only the flat list.
                item.Items = item.Items.OrderByDescending(x => x.ComparisonResult == ComparisonResult.Different).ThenBy(x => x.ComparisonResult == ComparisonResult.Equal).ThenBy(x => x.ComparisonResult == ComparisonResult.InRight).ThenBy(x => x.ComparisonResult == ComparisonResult.InLeft).ToList();

                if (item.Items.Any(x => x.IsDirectory))
                {
                    // Picks the child folders whose full path starts with their recorded parent
                    // path on either side. The recursion adds them and their contents before this
                    // folder's files.
                    var itemsSubFolders = item.Items.Where(x => x.IsDirectory && (Path.GetFullPath(x.SourcePath).StartsWith(Path.GetFullPath(x.SourceParentPath)) || Path.GetFullPath(x.DestinationPath).StartsWith(Path.GetFullPath(x.DestinationParentPath)))).ToList();
                    GetSortedListByRecursion(itemsSubFolders, ref orderedList);
                }

                // The Contains check skips children already added by the recursion, so each entry
                // appears once. This adds the folder's files, plus any child folder the filter
                // above left out.
                foreach (var child in item.Items)
                {
                    if (!orderedList.Contains(child))
                    {
                        orderedList.Add(child);
                    }
                }
            }
        }
    }
}
