/*
 * Applies a list of folder comparison results to disk in one direction, copying files, creating
 * empty folders and deleting one-sided entries. The list is walked flat: an item's Items are only
 * counted, never visited. Entries that exist on one side only are rebased onto the other root with
 * MakeRelativePath, so their paths must share a leading segment with the matching root, or an
 * ArgumentException is thrown. The single-file Copy and Delete helpers clear Hidden and ReadOnly
 * first so the file system call can proceed. DeleteDirectory removes a tree bottom-up, and
 * CreateBackupDirectory mirrors a whole tree, logging any failure.
 */
using static SelsaRen.Compare.Classes.FolderComparer;
using System;
using System.Collections.Generic;
using System.IO;
using SelsaRen.Common.Logging;

namespace SelsaRen.Compare.Classes
{
    public static class FolderSynchronizer
    {
        /// <summary>
        /// Directories are handled only for deletion and for creating empty folders; files inside
        /// are created by the file copy, which creates missing parent folders. Equal or Different
        /// files are copied only when overwrite is set, and one-sided files on the target side are
        /// deleted only in syncMode.
        /// </summary>
        public static void Copy(List<FileSystemComparizonResult> files, string sourcePath, string destPath, bool leftToRight, bool syncMode = false, bool overwrite = false)
        {
            foreach (var item in files)
            {
                if (item.IsDirectory)
                {
                    // leftToRight treats sourcePath as the origin and destPath as the target; the
                    // else branch swaps both the roots and which one-sided result is copied or
                    // removed.
                    if (leftToRight)
                    {
                        if ((item.ComparisonResult == ComparisonResult.InRight) && Directory.Exists(item.SourcePath))
                        {
                            DeleteDirectory(item.SourcePath);
                        }
                        else
                        {
                            // Only empty one-sided folders are created here, because folders that
                            // hold files are created by the file copy. For example, with
                            // sourcePath "C:\L", destPath "C:\R" and item "C:\L\x\empty", the
                            // relative path is "x\empty\" and the new folder is "C:\R\x\empty\".
                            if (item.Items.Count == 0 && item.ComparisonResult == ComparisonResult.InLeft) //empty folder
                            {
                                var relativePath = item.SourcePath.MakeRelativePath(sourcePath);
                                var newDir = Path.Combine(destPath, relativePath);
                                if (!Directory.Exists(newDir))
                                {
                                    Directory.CreateDirectory(newDir);
                                }
                            }
                        }
                    }
                    else //sync right to left
                    {
                        if ((item.ComparisonResult == ComparisonResult.InLeft) && Directory.Exists(item.DestinationPath))
                        {
                            DeleteDirectory(item.DestinationPath);
                        }
                        else
                        {
                            // Mirror of the left-to-right empty-folder case, rebasing from
                            // destPath onto sourcePath.
                            if (item.Items.Count == 0 && item.ComparisonResult == ComparisonResult.InRight) //empty folder
                            {
                                var relativePath = item.DestinationPath.MakeRelativePath(destPath);
                                var newDir = Path.Combine(sourcePath, relativePath);
                                if (!Directory.Exists(newDir))
                                {
                                    Directory.CreateDirectory(newDir);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (leftToRight)
                    {
                        // Files present on both sides are replaced only when overwrite is set;
                        // without it, Equal and Different files are left alone.
                        if ((item.ComparisonResult == ComparisonResult.Different) || (item.ComparisonResult == ComparisonResult.Equal))
                        {
                            if (overwrite)
                            {
                                Copy(item.SourcePath, item.DestinationPath);
                            }
                        }
                        else if (item.ComparisonResult == ComparisonResult.InLeft)
                        {

                            // The file's own folder is rebased rather than the file path, and the
                            // name is appended afterwards. For example, "C:\L\x\f.txt" under
                            // "C:\L" gives "x\", then "C:\R\x\", then "C:\R\x\f.txt"; Copy creates
                            // "C:\R\x" if it is missing.
                            var relativePath = Path.GetDirectoryName(item.SourcePath).MakeRelativePath(sourcePath);
                            var newDest = Path.Combine(destPath, relativePath);
                            Copy(item.SourcePath, Path.Combine(newDest, Path.GetFileName(item.SourcePath)));
                        }
                        else if (item.ComparisonResult == ComparisonResult.InRight)
                        {
                            // Without syncMode a target-only file is kept, so the operation only
                            // adds or replaces.
                            if (syncMode)
                            {
                                Delete(item.DestinationPath);
                            }
                        }
                    }
                    else //sync right to left
                    {
                        if ((item.ComparisonResult == ComparisonResult.Different) || (item.ComparisonResult == ComparisonResult.Equal))
                        {
                            if (overwrite)
                            {
                                Copy(item.DestinationPath, item.SourcePath);
                            }
                        }
                        else if (item.ComparisonResult == ComparisonResult.InRight)
                        {
                            // Same rebasing as the left-to-right case, with the right root as
                            // origin and the left root as target.
                            var relativePath = Path.GetDirectoryName(item.DestinationPath).MakeRelativePath(destPath);
                            var newDest = Path.Combine(sourcePath, relativePath);
                            Copy(item.DestinationPath, Path.Combine(newDest, Path.GetFileName(item.DestinationPath)));
                        }
                        else if (item.ComparisonResult == ComparisonResult.InLeft)
                        {
                            if (syncMode)
                            {
                                Delete(item.SourcePath);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Overwrites an existing destination while keeping its Hidden and ReadOnly flags;
        /// otherwise creates the parent folder first so the copy does not fail on a missing path.
        /// </summary>
        public static void Copy(string sourcePath, string destinationPath)
        {
            if (File.Exists(destinationPath))
            {
                var Hidden = false;
                var Readonly = false;
                var destInfo = new FileInfo(destinationPath);

                // File.Copy with overwrite fails on a read-only destination, so the flags are
                // cleared first and remembered for restoring.
                if ((destInfo.Attributes & FileAttributes.Hidden) > 0)
                {
                    destInfo.Attributes = destInfo.Attributes & ~FileAttributes.Hidden; //remove this attribute
                    Hidden = true;
                }
                if ((destInfo.Attributes & FileAttributes.ReadOnly) > 0)
                {
                    destInfo.Attributes = destInfo.Attributes & ~FileAttributes.ReadOnly; //remove this attribute
                    Readonly = true;
                }

                File.Copy(sourcePath, destinationPath, true);

                // A fresh FileInfo reads the attributes of the newly copied file, so the
                // remembered flags are added onto whatever the copy produced.
                destInfo = new FileInfo(destinationPath);
                if (Hidden)
                {
                    destInfo.Attributes = destInfo.Attributes | FileAttributes.Hidden; //add back previous attribute
                }
                if (Readonly)
                {
                    destInfo.Attributes = destInfo.Attributes | FileAttributes.ReadOnly; //add back previous attribute
                }
            }
            else
            {
                var dir = Path.GetDirectoryName(destinationPath);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.Copy(sourcePath, destinationPath, true);
            }
        }
        /// <summary>
        /// Copies every folder first, then every file, so each file's parent already exists. For
        /// example, "C:\src\a\b.txt" with SourcePath "C:\src" becomes "a\b.txt" under
        /// DestinationPath, and existing files are overwritten.
        /// </summary>
        public static void CreateBackupDirectory(string SourcePath, string DestinationPath)
        {
            try
            {
                //Now Create all directories 
                if (!Directory.Exists(DestinationPath))
                {
                    Directory.CreateDirectory(DestinationPath);
                }
                // Only the leading SourcePath is rebased, so a name that contains the folder's
                // path (e.g. "left/leftover.txt") keeps its own text.
                foreach (string dirPath in Directory.GetDirectories(SourcePath, "*", SearchOption.AllDirectories))
                    Directory.CreateDirectory(Path.Combine(DestinationPath, dirPath.Substring(SourcePath.Length).TrimStart(Path.DirectorySeparatorChar)));

                //Copy all the files 
                foreach (string newPath in Directory.GetFiles(SourcePath, "*.*", SearchOption.AllDirectories))
                    File.Copy(newPath, Path.Combine(DestinationPath, newPath.Substring(SourcePath.Length).TrimStart(Path.DirectorySeparatorChar)), true);

            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a failure partway leaves a partial
                // backup and callers get no signal.
                Logger.Exception(ex);
            }
        }
        /// <summary>
        /// A missing path is ignored. Hidden and ReadOnly are cleared because File.Delete refuses a
        /// read-only file.
        /// </summary>
        public static void Delete(string path)
        {
            if (File.Exists(path))
            {
                FileInfo file = new FileInfo(path);
                if ((file.Attributes & FileAttributes.Hidden) > 0)
                {
                    file.Attributes = file.Attributes & ~FileAttributes.Hidden; //remove this attribute
                }
                if ((file.Attributes & FileAttributes.ReadOnly) > 0)
                {
                    file.Attributes = file.Attributes & ~FileAttributes.ReadOnly; //remove this attribute
                }
                File.Delete(path);
            }
        }
        /// <summary>
        /// Splits both paths on the separator and finds their longest common leading run of
        /// segments, compared ordinal and case-insensitive. It then returns every segment of
        /// absPath after that run, each followed by a separator. For example, "C:\a\b\c" relative
        /// to "C:\a" gives "b\c\". Segments of relTo past the common run add nothing to the result.
        /// </summary>
        public static string MakeRelativePath(this string absPath, string relTo)
        {
            string[] absDirs = absPath.Split(Path.DirectorySeparatorChar);
            string[] relDirs = relTo.Split(Path.DirectorySeparatorChar);

            // Get the shortest of the two paths 
            int len = absDirs.Length < relDirs.Length ? absDirs.Length : relDirs.Length;

            // Use to determine where in the loop we exited 
            int lastCommonRoot = -1;
            int index;

            // Find common root 
            for (index = 0; index < len; index++)
            {
                // The first mismatch ends the prefix. lastCommonRoot keeps the index of the last
                // matching segment, and the rest of the loop depends on it.
                if (0 != string.Compare(absDirs[index], relDirs[index], StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }

                lastCommonRoot = index;
            }

            // If we didn't find a common prefix then throw 
            if (lastCommonRoot == -1)
            {
                // Reached when even the first segment differs, such as two different drive
                // letters.
                throw new ArgumentException("The path of the two files doesn't have any common base.");
            }

            // Build up the relative path 
            var relativePath = new System.Text.StringBuilder();

            // Add on the remaining folders
            for (index = lastCommonRoot + 1; index <= absDirs.Length - 1; index++)
            {
                // Each segment gets a trailing separator, so the result always ends with one
                // unless it is empty; an empty result means absPath ends at the common run.
                relativePath.Append(absDirs[index]);
                relativePath.Append(Path.DirectorySeparatorChar);
            }

            return relativePath.ToString();
        }
        /// <summary>
        /// Deletes a tree bottom-up: files first, then each subfolder recursively, then the
        /// now-empty folder itself. The target must exist, because GetFiles throws for a missing
        /// folder.
        /// </summary>
        public static void DeleteDirectory(string target_dir)
        {
            string[] files = Directory.GetFiles(target_dir);
            string[] dirs = Directory.GetDirectories(target_dir);

            foreach (string file in files)
            {
                // Resetting to Normal clears ReadOnly and Hidden so File.Delete can remove the
                // file.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            foreach (string dir in dirs)
            {
                DeleteDirectory(dir);
            }

            // Non-recursive delete works only because the loops above have already emptied the
            // folder.
            Directory.Delete(target_dir, false);
        }
    }
}
