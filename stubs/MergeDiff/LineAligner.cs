// Stand-in for SelsaRen.Common.MergeDiff.Utils (the maker's diff engine, not available): compares
// two texts line by line with DiffPlex and aligns them into facing rows.
using System.Collections.Generic;
using DiffPlex;
using DiffPlex.Chunkers;
using DiffPlex.Model;
using SelsaRen.Common.MergeDiff.DifferenceReader;
using SelsaRen.Common.MergeDiff.UI.Classes.Enums;

namespace SelsaRen.Common.MergeDiff.Utils
{
    /// <summary>Aligns the lines of two texts into facing rows.</summary>
    public static class LineAligner
    {
        #region Methods

        /// <summary>
        /// Compares left with right. A changed run pairs its lines as modified rows (the surplus faces
        /// padding); characterMode marks only the changed characters of modified rows, otherwise
        /// whole lines; useBlocks makes each changed run one merge block, otherwise each row is one.
        /// </summary>
        public static DifferenceInputOutput Align(string left, string right, bool characterMode, bool useBlocks)
        {
            left = left ?? string.Empty;
            right = right ?? string.Empty;
            DiffResult diff = Differ.Instance.CreateDiffs(left, right, false, false, LineChunker.Instance);
            IReadOnlyList<string> a = diff.PiecesOld;
            IReadOnlyList<string> b = diff.PiecesNew;
            var leftRows = new List<ILineWrapper>();
            var rightRows = new List<ILineWrapper>();
            int ia = 0;
            int ib = 0;
            foreach (DiffBlock block in diff.DiffBlocks)
            {
                for (; ia < block.DeleteStartA; ia++, ib++)
                {
                    AddRow(leftRows, a, ia, LineKind.Equal, null);
                    AddRow(rightRows, b, ib, LineKind.Equal, null);
                }
                int paired = System.Math.Min(block.DeleteCountA, block.InsertCountB);
                for (int k = 0; k < paired; k++, ia++, ib++)
                {
                    var leftChanges = new List<LineDifference>();
                    var rightChanges = new List<LineDifference>();
                    if (characterMode)
                    {
                        FindChangedCharacters(a[ia], b[ib], leftChanges, rightChanges);
                    }
                    AddRow(leftRows, a, ia, LineKind.Modified, leftChanges);
                    AddRow(rightRows, b, ib, LineKind.Modified, rightChanges);
                }
                for (int k = paired; k < block.DeleteCountA; k++, ia++)
                {
                    AddRow(leftRows, a, ia, LineKind.Deleted, null);
                    AddRow(rightRows, null, 0, LineKind.Null, null);
                }
                for (int k = paired; k < block.InsertCountB; k++, ib++)
                {
                    AddRow(leftRows, null, 0, LineKind.Null, null);
                    AddRow(rightRows, b, ib, LineKind.Added, null);
                }
            }
            for (; ia < a.Count; ia++, ib++)
            {
                AddRow(leftRows, a, ia, LineKind.Equal, null);
                AddRow(rightRows, b, ib, LineKind.Equal, null);
            }
            return new DifferenceInputOutput(leftRows, rightRows, FindBlocks(leftRows, rightRows, useBlocks), FindNewLine(left) ?? FindNewLine(right) ?? System.Environment.NewLine);
        }

        /// <summary>Adds a row; a changed row without given ranges gets its whole line as one range.</summary>
        private static void AddRow(List<ILineWrapper> rows, IReadOnlyList<string> lines, int index, LineKind kind, List<LineDifference> changes)
        {
            string text = lines == null ? string.Empty : lines[index];
            var differences = new List<LineDifference>();
            if (kind == LineKind.Modified || kind == LineKind.Added || kind == LineKind.Deleted)
            {
                if (changes != null && changes.Count > 0)
                {
                    differences = changes;
                }
                else
                {
                    differences.Add(new LineDifference(0, text.Length));
                }
            }
            rows.Add(new LineWrapper(text, kind, lines == null ? 0 : index + 1, differences));
        }

        /// <summary>The changed characters of a modified pair, by a DiffPlex character diff.</summary>
        private static void FindChangedCharacters(string left, string right, List<LineDifference> leftChanges,
            List<LineDifference> rightChanges)
        {
            DiffResult diff = Differ.Instance.CreateDiffs(left, right, false, false, CharacterChunker.Instance);
            foreach (DiffBlock block in diff.DiffBlocks)
            {
                leftChanges.Add(new LineDifference(block.DeleteStartA, block.DeleteCountA));
                rightChanges.Add(new LineDifference(block.InsertStartB, block.InsertCountB));
            }
        }

        /// <summary>The merge blocks: each changed run (useBlocks) or each changed row.</summary>
        private static List<DifferenceBlock> FindBlocks(List<ILineWrapper> left, List<ILineWrapper> right, bool useBlocks)
        {
            var blocks = new List<DifferenceBlock>();
            int row = 0;
            while (row < left.Count)
            {
                if (left[row].Kind == LineKind.Equal)
                {
                    row++;
                    continue;
                }
                int start = row;
                bool hasLeft = false;
                bool hasRight = false;
                do
                {
                    hasLeft |= !left[row].IsNullLine;
                    hasRight |= !right[row].IsNullLine;
                    row++;
                }
                while (useBlocks && row < left.Count && left[row].Kind != LineKind.Equal);
                DiffLevels level = !hasLeft ? DiffLevels.Added : !hasRight ? DiffLevels.Deleted : DiffLevels.Changed;
                blocks.Add(new DifferenceBlock(start, row - start, level));
            }
            return blocks;
        }

        /// <summary>The first line break of a text, or null.</summary>
        private static string FindNewLine(string text)
        {
            int index = text.IndexOfAny(new[] { '\r', '\n' });
            if (index < 0)
            {
                return null;
            }
            if (text[index] == '\n')
            {
                return "\n";
            }
            return index + 1 < text.Length && text[index + 1] == '\n' ? "\r\n" : "\r";
        }

        #endregion
    }
}
