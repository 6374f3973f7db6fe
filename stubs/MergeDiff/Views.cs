// Stand-in for SelsaRen.Common.MergeDiff.UI views (the maker's diff views, not available): the text
// viewer that colours the rows of one side, the side-by-side difference view, the merged text view
// and the navigation bar that marks every difference block.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ScintillaNET;
using SelsaRen.Common.MergeDiff.DifferenceReader;
using SelsaRen.Common.MergeDiff.UI.Classes.Enums;
using SelsaRen.Common.UI.Controls;

namespace SelsaRen.Common.MergeDiff.UI
{
    /// <summary>A text editor showing the rows of one side, coloured by difference, with merge checks.</summary>
    public class TextViewer : TextEditor
    {
        #region Fields

        private IList<ILineWrapper> m_rows;

        #endregion

        #region Constructor

        /// <summary>Creates an empty viewer.</summary>
        public TextViewer()
        {
            ScintillaCtrl.LineBackColor = GetBackColor;
            ScintillaCtrl.LineHighlights = GetHighlights;
        }

        #endregion

        #region Properties

        /// <summary>The merge check at a row (null for none); set by the session.</summary>
        internal Func<int, bool?> CheckAt { get; set; }

        /// <summary>Called with the row whose check was clicked.</summary>
        internal Action<int> CheckClicked { get; set; }

        /// <summary>Called with the row clicked in the text.</summary>
        internal Action<int> RowClicked { get; set; }

        /// <summary>Whether a row belongs to the current block.</summary>
        internal Func<int, bool> IsCurrentRow { get; set; }

        internal override bool HasChecks { get { return CheckAt != null; } }

        #endregion

        #region Methods

        /// <summary>Shows rows, one editor line each (padding rows are empty lines).</summary>
        internal void ShowRows(IList<ILineWrapper> rows)
        {
            m_rows = rows;
            ScintillaCtrl.Text = rows == null ? string.Empty : string.Join("\n", rows.Select(r => r.Text));
            RefreshView();
        }

        /// <summary>Shows plain text.</summary>
        internal void ShowText(string text)
        {
            m_rows = null;
            ScintillaCtrl.Text = text;
            RefreshView();
        }

        internal override string GetLineLabel(int line)
        {
            if (m_rows == null)
            {
                return base.GetLineLabel(line);
            }
            return line < m_rows.Count && m_rows[line].LineNumber > 0 ? m_rows[line].LineNumber.ToString() : string.Empty;
        }

        internal override bool? GetLineCheck(int line)
        {
            return m_rows != null && CheckAt != null ? CheckAt(line) : null;
        }

        internal override void OnLineCheckClicked(int line)
        {
            CheckClicked?.Invoke(line);
        }

        internal override void OnLineClicked(int line)
        {
            RowClicked?.Invoke(line);
        }

        /// <summary>White blended with a colour.</summary>
        internal static Color Tint(Color color, double amount)
        {
            Func<int, int> mix = c => (int)(255 - (255 - c) * amount);
            return Color.FromArgb(mix(color.R), mix(color.G), mix(color.B));
        }

        private static DiffLevels? LevelOf(LineKind kind)
        {
            switch (kind)
            {
                case LineKind.Modified: return DiffLevels.Changed;
                case LineKind.Added: return DiffLevels.Added;
                case LineKind.Deleted: return DiffLevels.Deleted;
                default: return null;
            }
        }

        private Color GetBackColor(int line)
        {
            if (m_rows == null || line >= m_rows.Count || m_rows[line].Kind == LineKind.Equal)
            {
                return Color.Empty;
            }
            bool current = IsCurrentRow != null && IsCurrentRow(line);
            DiffLevels? level = LevelOf(m_rows[line].Kind);
            if (level == null)
            {
                return current ? Color.FromArgb(215, 215, 215) : Color.FromArgb(235, 235, 235);
            }
            return Tint(DiffColorCollection.Instance[level.Value].NavigationScroll, current ? 0.38 : 0.18);
        }

        private IEnumerable<Highlight> GetHighlights(int line)
        {
            if (m_rows == null || line >= m_rows.Count || m_rows[line].Kind != LineKind.Modified)
            {
                return Enumerable.Empty<Highlight>();
            }
            Color color = Tint(DiffColorCollection.Instance[DiffLevels.Changed].NavigationScroll, 0.55);
            return m_rows[line].Differences.Select(d => new Highlight(d.Start, d.Length, color));
        }

        #endregion
    }

    /// <summary>The left and right viewers side by side (pnlAxMetro > splitContainer1).</summary>
    public class TextDifferenceUI : UserControl
    {
        #region Fields

        private readonly Panel m_pnlAxMetro = new Panel { Name = "pnlAxMetro", Dock = DockStyle.Fill };
        private readonly SplitContainer m_splitContainer = new SplitContainer { Name = "splitContainer1", Dock = DockStyle.Fill };

        #endregion

        #region Constructor

        /// <summary>Creates the two viewers; their zoom stays equal.</summary>
        public TextDifferenceUI()
        {
            LeftTextViewer.Name = "LeftTextViewer";
            LeftTextViewer.Dock = DockStyle.Fill;
            RightTextViewer.Name = "RightTextViewer";
            RightTextViewer.Dock = DockStyle.Fill;
            m_splitContainer.Panel1.Controls.Add(LeftTextViewer);
            m_splitContainer.Panel2.Controls.Add(RightTextViewer);
            m_pnlAxMetro.Controls.Add(m_splitContainer);
            Controls.Add(m_pnlAxMetro);
            Name = "TextDifferenceUI";
            LeftScintilla.ViewChanged += (s, e) => RightScintilla.Zoom = LeftScintilla.Zoom;
            RightScintilla.ViewChanged += (s, e) => LeftScintilla.Zoom = RightScintilla.Zoom;
        }

        #endregion

        #region Properties

        /// <summary>The left viewer.</summary>
        public TextViewer LeftTextViewer { get; } = new TextViewer();

        /// <summary>The right viewer.</summary>
        public TextViewer RightTextViewer { get; } = new TextViewer();

        /// <summary>The left text view.</summary>
        public Scintilla LeftScintilla { get { return LeftTextViewer.ScintillaCtrl; } }

        /// <summary>The right text view.</summary>
        public Scintilla RightScintilla { get { return RightTextViewer.ScintillaCtrl; } }

        /// <summary>The splitter between the viewers.</summary>
        internal SplitContainer SplitContainer { get { return m_splitContainer; } }

        #endregion
    }

    /// <summary>The merged text view.</summary>
    public class MergedTextUI : UserControl
    {
        /// <summary>Creates the view.</summary>
        public MergedTextUI()
        {
            TextViewer.Name = "TextViewer";
            TextViewer.Dock = DockStyle.Fill;
            Controls.Add(TextViewer);
            Name = "MergedTextUI";
        }

        /// <summary>The viewer holding the merged text.</summary>
        public TextViewer TextViewer { get; } = new TextViewer();

        /// <summary>Whether the user may edit the merged text (the stand-in's view is always read-only).</summary>
        public bool AllowTextChanges { get; set; }
    }

    /// <summary>A bar beside the difference views marking every block; a click scrolls there.</summary>
    public class NavigationScrollBarUI : Control
    {
        #region Fields

        private int m_firstVisibleLineIndex;
        private DifferenceInputOutput m_differences;

        #endregion

        #region Constructor

        /// <summary>Creates the bar.</summary>
        public NavigationScrollBarUI()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.FromArgb(245, 245, 245);
        }

        #endregion

        #region Properties

        /// <summary>First row shown by the difference views.</summary>
        public int FirstVisibleLineIndex
        {
            get { return m_firstVisibleLineIndex; }
            internal set { m_firstVisibleLineIndex = value; Invalidate(); }
        }

        /// <summary>The comparison marked.</summary>
        internal DifferenceInputOutput Differences
        {
            get { return m_differences; }
            set { m_differences = value; Invalidate(); }
        }

        /// <summary>Number of rows the views show at once.</summary>
        internal int VisibleLineCount { get; set; }

        /// <summary>Called with the row to scroll to when the bar is clicked.</summary>
        internal Action<int> LineRequested { get; set; }

        private int RowCount { get { return m_differences == null ? 0 : m_differences.LeftLineList.Count; } }

        #endregion

        #region Methods

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int rows = RowCount;
            if (rows == 0)
            {
                return;
            }
            foreach (DifferenceBlock block in m_differences.Blocks)
            {
                using (Brush brush = new SolidBrush(DiffColorCollection.Instance[block.Level].NavigationScroll))
                {
                    e.Graphics.FillRectangle(brush, 2, RowToY(block.Start, rows), Width - 4, Math.Max(3, RowToY(block.Count, rows)));
                }
            }
            int top = RowToY(m_firstVisibleLineIndex, rows);
            e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, 0, top, Width - 1, Math.Max(4, RowToY(VisibleLineCount, rows)));
        }

        /// <inheritdoc/>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (RowCount > 0 && Height > 0)
            {
                LineRequested?.Invoke(Math.Max(0, e.Y * RowCount / Height - VisibleLineCount / 2));
            }
        }

        private int RowToY(int row, int rows)
        {
            return (int)((long)row * Height / rows);
        }

        #endregion
    }
}
