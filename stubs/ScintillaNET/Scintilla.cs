// Stand-in for ScintillaNET (the Scintilla editor control, not available here): a read-only text
// view drawn line by line in a fixed-pitch font, with the members the product reads (text, lines,
// characters, styles, tab width, wrapping, zoom). There is no lexer, so every character has style 0.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>How long lines are shown.</summary>
    public enum WrapMode
    {
        None,
        Word
    }

    /// <summary>A read-only text view with line backgrounds and character highlights.</summary>
    public class Scintilla : Control
    {
        #region Fields

        private const int TextPadding = 4;
        private const int MinZoom = -10;
        private const int MaxZoom = 20;

        private readonly HScrollBar m_hScrollBar = new HScrollBar { Dock = DockStyle.Bottom, Visible = false };
        private readonly StringFormat m_format;
        private string m_text = string.Empty;
        private List<int> m_lineStarts = new List<int> { 0 };
        private int m_maxColumns;
        private int m_firstLine;
        private int m_zoom;
        private int m_tabWidth = 4;
        private WrapMode m_wrapMode;
        private Font m_font;
        private string m_fontKey;
        private float m_charWidth;
        private int m_lineHeight;
        private int m_findStart = -1;
        private int m_findLength;

        #endregion

        #region Constructor

        /// <summary>Creates an empty view.</summary>
        public Scintilla()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            m_format = (StringFormat)StringFormat.GenericTypographic.Clone();
            m_format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            Lines = new LineCollection(this);
            Styles = new StyleCollection(33);
            m_hScrollBar.ValueChanged += (s, e) => Invalidate();
            Controls.Add(m_hScrollBar);
        }

        #endregion

        #region Events

        /// <summary>Raised when the text, the first visible line, the zoom, the wrapping or the size changes.</summary>
        internal event EventHandler ViewChanged;

        #endregion

        #region Properties

        /// <summary>The whole text.</summary>
        public override string Text
        {
            get { return m_text; }
            set
            {
                m_text = value ?? string.Empty;
                m_findStart = -1;
                SplitLines();
                m_firstLine = Math.Min(m_firstLine, Lines.Count - 1);
                OnTextChanged(EventArgs.Empty);
                UpdateView();
            }
        }

        /// <summary>Number of characters in the text.</summary>
        public int TextLength { get { return m_text.Length; } }

        /// <summary>The lines of the text.</summary>
        public LineCollection Lines { get; }

        /// <summary>The styles; style 0 is the text's, 32 the default (background) style.</summary>
        public StyleCollection Styles { get; }

        /// <summary>Columns per tab character.</summary>
        public int TabWidth
        {
            get { return m_tabWidth; }
            set
            {
                if (Math.Max(1, value) != m_tabWidth)
                {
                    m_tabWidth = Math.Max(1, value);
                    SplitLines();
                    UpdateView();
                }
            }
        }

        /// <summary>Whether long lines wrap at word boundaries.</summary>
        public WrapMode WrapMode
        {
            get { return m_wrapMode; }
            set
            {
                if (value != m_wrapMode)
                {
                    m_wrapMode = value;
                    UpdateView();
                }
            }
        }

        /// <summary>Points added to the font size (0 = no magnification).</summary>
        public int Zoom
        {
            get { return m_zoom; }
            set
            {
                value = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                if (value != m_zoom)
                {
                    m_zoom = value;
                    UpdateView();
                }
            }
        }

        /// <summary>Index of the top line shown.</summary>
        internal int FirstVisibleLine
        {
            get { return m_firstLine; }
            set
            {
                value = Math.Max(0, Math.Min(Lines.Count - 1, value));
                if (value != m_firstLine)
                {
                    m_firstLine = value;
                    UpdateView();
                }
            }
        }

        /// <summary>Number of whole rows that fit the view.</summary>
        internal int LinesOnScreen
        {
            get { EnsureMetrics(); return Math.Max(1, TextArea.Height / m_lineHeight); }
        }

        /// <summary>Background of a line (Color.Empty for none).</summary>
        internal Func<int, Color> LineBackColor { get; set; }

        /// <summary>Character ranges of a line to highlight.</summary>
        internal Func<int, IEnumerable<Highlight>> LineHighlights { get; set; }

        private Rectangle TextArea
        {
            get
            {
                int bar = m_hScrollBar.Visible ? m_hScrollBar.Height : 0;
                return new Rectangle(0, 0, ClientSize.Width, Math.Max(0, ClientSize.Height - bar));
            }
        }

        private int Columns
        {
            get { return Math.Max(1, (int)((TextArea.Width - 2 * TextPadding) / m_charWidth)); }
        }

        #endregion

        #region Methods

        /// <summary>The character at a position, or 0 outside the text.</summary>
        public int GetCharAt(int position)
        {
            return position >= 0 && position < m_text.Length ? m_text[position] : 0;
        }

        /// <summary>The style at a position: always 0, there is no lexer.</summary>
        public int GetStyleAt(int position)
        {
            return 0;
        }

        /// <summary>Increases the zoom by one point.</summary>
        public void ZoomIn()
        {
            Zoom++;
        }

        /// <summary>Decreases the zoom by one point.</summary>
        public void ZoomOut()
        {
            Zoom--;
        }

        /// <summary>The text of a line without its line break.</summary>
        internal string GetLineText(int line)
        {
            return m_text.Substring(Lines[line].Position, Lines[line].EndPosition - Lines[line].Position).TrimEnd('\r', '\n');
        }

        /// <summary>The line that holds a position.</summary>
        internal int LineFromPosition(int position)
        {
            int index = m_lineStarts.BinarySearch(position);
            return index >= 0 ? index : ~index - 1;
        }

        /// <summary>Each visible line with its bounds in the view.</summary>
        internal List<KeyValuePair<int, Rectangle>> GetVisibleLines()
        {
            EnsureMetrics();
            var result = new List<KeyValuePair<int, Rectangle>>();
            Rectangle area = TextArea;
            for (int line = m_firstLine, y = 0; line < Lines.Count && y < area.Height; line++)
            {
                int height = GetRowStarts(GetDisplay(line, out _)).Count * m_lineHeight;
                result.Add(new KeyValuePair<int, Rectangle>(line, new Rectangle(0, y, area.Width, height)));
                y += height;
            }
            return result;
        }

        /// <summary>The line at a point of the view, or -1.</summary>
        internal int LineFromPoint(int y)
        {
            foreach (KeyValuePair<int, Rectangle> pair in GetVisibleLines())
            {
                if (y >= pair.Value.Top && y < pair.Value.Bottom)
                {
                    return pair.Key;
                }
            }
            return -1;
        }

        /// <summary>Finds the next occurrence (any case, wrapping round), highlights it and scrolls to it.</summary>
        internal bool FindNext(string what)
        {
            if (string.IsNullOrEmpty(what))
            {
                return false;
            }
            int index = m_text.IndexOf(what, m_findStart + 1, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                index = m_text.IndexOf(what, StringComparison.OrdinalIgnoreCase);
            }
            m_findStart = index;
            m_findLength = what.Length;
            if (index >= 0)
            {
                int line = LineFromPosition(index);
                if (line < m_firstLine || line >= m_firstLine + LinesOnScreen)
                {
                    FirstVisibleLine = line - 2;
                }
            }
            Invalidate();
            return index >= 0;
        }

        /// <inheritdoc/>
        protected override bool IsInputKey(Keys keyData)
        {
            return (keyData & Keys.KeyCode) >= Keys.PageUp && (keyData & Keys.KeyCode) <= Keys.Down || base.IsInputKey(keyData);
        }

        /// <inheritdoc/>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Up: FirstVisibleLine--; break;
                case Keys.Down: FirstVisibleLine++; break;
                case Keys.PageUp: FirstVisibleLine -= LinesOnScreen; break;
                case Keys.PageDown: FirstVisibleLine += LinesOnScreen; break;
                case Keys.Home: FirstVisibleLine = 0; break;
                case Keys.End: FirstVisibleLine = Lines.Count - 1; break;
            }
        }

        /// <inheritdoc/>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        /// <summary>Raises MouseWheel, then scrolls three lines per notch.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            FirstVisibleLine -= e.Delta / 120 * 3;
        }

        /// <inheritdoc/>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateView();
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureMetrics();
            Graphics g = e.Graphics;
            g.Clear(Styles[32].BackColor);
            int left = TextPadding - (m_wrapMode == WrapMode.None ? m_hScrollBar.Value : 0);
            using (Brush fore = new SolidBrush(Styles[0].ForeColor))
            {
                foreach (KeyValuePair<int, Rectangle> pair in GetVisibleLines())
                {
                    int line = pair.Key;
                    string display = GetDisplay(line, out int[] map);
                    List<int> rows = GetRowStarts(display);
                    Color back = LineBackColor != null ? LineBackColor(line) : Color.Empty;
                    if (!back.IsEmpty)
                    {
                        using (Brush brush = new SolidBrush(back))
                        {
                            g.FillRectangle(brush, pair.Value);
                        }
                    }
                    var highlights = new List<Highlight>();
                    if (LineHighlights != null)
                    {
                        highlights.AddRange(LineHighlights(line));
                    }
                    int position = Lines[line].Position;
                    if (m_findStart >= position && m_findStart < Lines[line].EndPosition)
                    {
                        highlights.Add(new Highlight(m_findStart - position, m_findLength, Color.Orange));
                    }
                    foreach (Highlight highlight in highlights)
                    {
                        FillRange(g, highlight, map, rows, display.Length, left, pair.Value.Top);
                    }
                    for (int row = 0; row < rows.Count; row++)
                    {
                        int end = row + 1 < rows.Count ? rows[row + 1] : display.Length;
                        g.DrawString(display.Substring(rows[row], end - rows[row]), m_font, fore, left, pair.Value.Top + row * m_lineHeight, m_format);
                    }
                }
            }
        }

        /// <summary>Fills a highlighted character range row by row; an empty range is a thin bar.</summary>
        private void FillRange(Graphics g, Highlight highlight, int[] map, List<int> rows, int length, int left, int top)
        {
            int startChar = Math.Max(0, Math.Min(highlight.Start, map.Length - 1));
            int start = map[startChar];
            int end = map[Math.Min(map.Length - 1, startChar + Math.Max(0, highlight.Length))];
            using (Brush brush = new SolidBrush(highlight.Color))
            {
                for (int row = 0; row < rows.Count; row++)
                {
                    int rowEnd = row + 1 < rows.Count ? rows[row + 1] : length + 1;
                    int from = Math.Max(start, rows[row]);
                    int to = Math.Min(end, rowEnd);
                    if (from < to || start == end && start >= rows[row] && start < rowEnd)
                    {
                        float x = left + (from - rows[row]) * m_charWidth;
                        float width = from < to ? (to - from) * m_charWidth : 2;
                        g.FillRectangle(brush, x, top + row * m_lineHeight, width, m_lineHeight);
                    }
                }
            }
        }

        /// <summary>A line with its tabs expanded; map gives each character's column (one more for the line end).</summary>
        private string GetDisplay(int line, out int[] map)
        {
            string text = GetLineText(line);
            var display = new StringBuilder(text.Length);
            map = new int[text.Length + 1];
            for (int i = 0; i < text.Length; i++)
            {
                map[i] = display.Length;
                if (text[i] == '\t')
                {
                    display.Append(' ', m_tabWidth - display.Length % m_tabWidth);
                }
                else
                {
                    display.Append(text[i]);
                }
            }
            map[text.Length] = display.Length;
            return display.ToString();
        }

        /// <summary>The first column of each row a line takes: one row, or several when wrapping.</summary>
        private List<int> GetRowStarts(string display)
        {
            var rows = new List<int> { 0 };
            if (m_wrapMode == WrapMode.None)
            {
                return rows;
            }
            int columns = Columns;
            int start = 0;
            while (display.Length - start > columns)
            {
                int space = display.LastIndexOf(' ', start + columns - 1, columns);
                start = space > start ? space + 1 : start + columns;
                rows.Add(start);
            }
            return rows;
        }

        /// <summary>Finds the line starts (CRLF, CR or LF end a line) and the widest line.</summary>
        private void SplitLines()
        {
            m_lineStarts = new List<int> { 0 };
            m_maxColumns = 0;
            int column = 0;
            for (int i = 0; i < m_text.Length; i++)
            {
                char c = m_text[i];
                if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < m_text.Length && m_text[i + 1] == '\n')
                    {
                        i++;
                    }
                    m_lineStarts.Add(i + 1);
                    column = 0;
                }
                else
                {
                    column += c == '\t' ? m_tabWidth - column % m_tabWidth : 1;
                    m_maxColumns = Math.Max(m_maxColumns, column);
                }
            }
        }

        /// <summary>Makes the font of style 0 at the current zoom and measures it.</summary>
        private void EnsureMetrics()
        {
            Style style = Styles[0];
            string key = style.Font + "|" + style.Size + "|" + style.Bold + "|" + style.Italic + "|" + m_zoom;
            if (key == m_fontKey)
            {
                return;
            }
            FontStyle fontStyle = (style.Bold ? FontStyle.Bold : FontStyle.Regular) | (style.Italic ? FontStyle.Italic : FontStyle.Regular);
            m_font?.Dispose();
            m_font = new Font(style.Font, Math.Max(2, style.Size + m_zoom), fontStyle);
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                m_charWidth = g.MeasureString(new string('M', 20), m_font, PointF.Empty, m_format).Width / 20f;
            }
            m_lineHeight = m_font.Height;
            m_fontKey = key;
        }

        /// <summary>Updates the horizontal scroll bar, repaints and raises ViewChanged.</summary>
        private void UpdateView()
        {
            EnsureMetrics();
            int width = (int)(m_maxColumns * m_charWidth) + 2 * TextPadding;
            bool scroll = m_wrapMode == WrapMode.None && width > ClientSize.Width && ClientSize.Width > 0;
            m_hScrollBar.Visible = scroll;
            if (scroll)
            {
                m_hScrollBar.Maximum = width;
                m_hScrollBar.LargeChange = ClientSize.Width;
                m_hScrollBar.SmallChange = (int)Math.Ceiling(m_charWidth);
            }
            else
            {
                m_hScrollBar.Value = 0;
            }
            Invalidate();
            ViewChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_font?.Dispose();
                m_format.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Nested types

        /// <summary>The lines of a Scintilla.</summary>
        public class LineCollection
        {
            private readonly Scintilla m_owner;

            internal LineCollection(Scintilla owner)
            {
                m_owner = owner;
            }

            /// <summary>Number of lines (an empty text has one).</summary>
            public int Count { get { return m_owner.m_lineStarts.Count; } }

            /// <summary>The line at an index.</summary>
            public Line this[int index] { get { return new Line(m_owner, index); } }
        }

        /// <summary>One line of a Scintilla.</summary>
        public class Line
        {
            private readonly Scintilla m_owner;
            private readonly int m_index;

            internal Line(Scintilla owner, int index)
            {
                m_owner = owner;
                m_index = index;
            }

            /// <summary>Position of the line's first character.</summary>
            public int Position { get { return m_owner.m_lineStarts[m_index]; } }

            /// <summary>Position just past the line's end-of-line characters: the next line's start, or the text end.</summary>
            public int EndPosition
            {
                get
                {
                    return m_index + 1 >= m_owner.m_lineStarts.Count ? m_owner.m_text.Length : m_owner.m_lineStarts[m_index + 1];
                }
            }
        }

        #endregion
    }

    /// <summary>A coloured character range of a line.</summary>
    internal struct Highlight
    {
        public Highlight(int start, int length, Color color)
        {
            Start = start;
            Length = length;
            Color = color;
        }

        public int Start { get; }
        public int Length { get; }
        public Color Color { get; }
    }

    /// <summary>The styles of a Scintilla; an index past the end reads the last style.</summary>
    public class StyleCollection
    {
        private readonly Style[] m_styles;

        internal StyleCollection(int count)
        {
            m_styles = new Style[count];
            for (int i = 0; i < count; i++)
            {
                m_styles[i] = new Style();
            }
        }

        /// <summary>Number of styles.</summary>
        public int Count { get { return m_styles.Length; } }

        /// <summary>The style at an index, clamped to the collection.</summary>
        public Style this[int index] { get { return m_styles[Math.Max(0, Math.Min(Count - 1, index))]; } }
    }

    /// <summary>How text of one style looks.</summary>
    public class Style
    {
        private static readonly string s_defaultFont = FontFamily.GenericMonospace.Name;

        /// <summary>Background colour.</summary>
        public Color BackColor { get; set; } = Color.White;

        /// <summary>Text colour.</summary>
        public Color ForeColor { get; set; } = Color.Black;

        /// <summary>Font family name.</summary>
        public string Font { get; set; } = s_defaultFont;

        /// <summary>Font size in points.</summary>
        public int Size { get; set; } = 10;

        /// <summary>Whether the text is italic.</summary>
        public bool Italic { get; set; }

        /// <summary>Whether the text is bold.</summary>
        public bool Bold { get; set; }
    }
}
