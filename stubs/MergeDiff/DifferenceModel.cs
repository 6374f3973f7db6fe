// Stand-in for SelsaRen.Common.MergeDiff (the maker's diff and merge engine, not available): the
// aligned result of comparing two texts. Row i of the left list faces row i of the right list; a
// line present on one side only faces a padding ("null") line. Rows that differ form the blocks
// that a merge takes from the left, the right, both or neither.
using System.Collections.Generic;
using System.Linq;
using SelsaRen.Common.MergeDiff.DifferenceReader;
using SelsaRen.Common.MergeDiff.UI.Classes.Enums;

namespace SelsaRen.Common.MergeDiff.DifferenceReader
{
    /// <summary>What a row of one side is.</summary>
    public enum LineKind
    {
        /// <summary>Same on both sides.</summary>
        Equal,
        /// <summary>Faces a different line on the other side.</summary>
        Modified,
        /// <summary>A right line with no left counterpart.</summary>
        Added,
        /// <summary>A left line with no right counterpart.</summary>
        Deleted,
        /// <summary>Padding facing an added or deleted line.</summary>
        Null
    }

    /// <summary>One row of one side of a comparison.</summary>
    public interface ILineWrapper
    {
        /// <summary>The line's text (empty for a padding line).</summary>
        string Text { get; }

        /// <summary>What the row is.</summary>
        LineKind Kind { get; }

        /// <summary>1-based number of the line in its own text; 0 for a padding line.</summary>
        int LineNumber { get; }

        /// <summary>Whether the row is padding.</summary>
        bool IsNullLine { get; }

        /// <summary>The changed character ranges: the changed characters (character mode) or the whole line.</summary>
        IList<LineDifference> Differences { get; }
    }

    /// <summary>A changed character range of a line (Length 0 marks where the other side has extra characters).</summary>
    public class LineDifference
    {
        /// <summary>Creates a range.</summary>
        public LineDifference(int start, int length)
        {
            Start = start;
            Length = length;
        }

        /// <summary>Index of the first character.</summary>
        public int Start { get; }

        /// <summary>Number of characters.</summary>
        public int Length { get; }
    }

    /// <summary>The row implementation.</summary>
    internal class LineWrapper : ILineWrapper
    {
        public LineWrapper(string text, LineKind kind, int lineNumber, IList<LineDifference> differences)
        {
            Text = text;
            Kind = kind;
            LineNumber = lineNumber;
            Differences = differences;
        }

        public string Text { get; }
        public LineKind Kind { get; }
        public int LineNumber { get; }
        public bool IsNullLine { get { return Kind == LineKind.Null; } }
        public IList<LineDifference> Differences { get; }
    }
}

namespace SelsaRen.Common.MergeDiff
{
    /// <summary>A run of differing rows with the sides the merge takes.</summary>
    public class DifferenceBlock
    {
        internal DifferenceBlock(int start, int count, DiffLevels level)
        {
            Start = start;
            Count = count;
            Level = level;
            TakeLeft = true;
        }

        /// <summary>First row.</summary>
        public int Start { get; }

        /// <summary>Number of rows.</summary>
        public int Count { get; }

        /// <summary>Added (right lines only), Deleted (left lines only) or Changed.</summary>
        public DiffLevels Level { get; }

        /// <summary>Whether the merge takes the left lines (the default).</summary>
        public bool TakeLeft { get; set; }

        /// <summary>Whether the merge takes the right lines (after the left ones when both are taken).</summary>
        public bool TakeRight { get; set; }

        /// <summary>Line of the merged text where the block's lines begin (set by GetMergedText).</summary>
        internal int MergedLine { get; set; }

        /// <summary>Whether a row belongs to the block.</summary>
        public bool Contains(int row)
        {
            return row >= Start && row < Start + Count;
        }
    }

    /// <summary>The aligned left and right rows of a comparison, its blocks and counts.</summary>
    public class DifferenceInputOutput
    {
        internal DifferenceInputOutput(IList<ILineWrapper> left, IList<ILineWrapper> right, IList<DifferenceBlock> blocks, string newLine)
        {
            LeftLineList = left;
            RightLineList = right;
            Blocks = blocks;
            NewLine = newLine;
        }

        /// <summary>The left rows.</summary>
        public IList<ILineWrapper> LeftLineList { get; }

        /// <summary>The right rows.</summary>
        public IList<ILineWrapper> RightLineList { get; }

        /// <summary>The difference blocks in row order.</summary>
        public IList<DifferenceBlock> Blocks { get; }

        /// <summary>The line break of the merged text (the first one found in the left, else the right text).</summary>
        public string NewLine { get; }

        /// <summary>Lines only on the right.</summary>
        public int Additional { get { return RightLineList.Count(l => l.Kind == LineKind.Added); } }

        /// <summary>Lines only on the left.</summary>
        public int Missing { get { return LeftLineList.Count(l => l.Kind == LineKind.Deleted); } }

        /// <summary>Lines that differ on both sides.</summary>
        public int Modified { get { return LeftLineList.Count(l => l.Kind == LineKind.Modified); } }

        /// <summary>Equal lines.</summary>
        public int Equal { get { return LeftLineList.Count(l => l.Kind == LineKind.Equal); } }

        /// <summary>The equal lines plus, for each block, its taken sides' lines (left first).</summary>
        public string GetMergedText()
        {
            var lines = new List<string>();
            int row = 0;
            foreach (DifferenceBlock block in Blocks)
            {
                for (; row < block.Start; row++)
                {
                    lines.Add(LeftLineList[row].Text);
                }
                block.MergedLine = lines.Count;
                for (int i = block.Start; i < block.Start + block.Count; i++)
                {
                    if (block.TakeLeft && !LeftLineList[i].IsNullLine)
                    {
                        lines.Add(LeftLineList[i].Text);
                    }
                }
                for (int i = block.Start; i < block.Start + block.Count; i++)
                {
                    if (block.TakeRight && !RightLineList[i].IsNullLine)
                    {
                        lines.Add(RightLineList[i].Text);
                    }
                }
                row = block.Start + block.Count;
            }
            for (; row < LeftLineList.Count; row++)
            {
                lines.Add(LeftLineList[row].Text);
            }
            return string.Join(NewLine, lines);
        }
    }
}
