// Stand-in for SelsaRen.Common.UI.Controls.TextEditor (the maker's editor control, not available):
// a Scintilla view with a line-number margin, a find bar and a DevExpress vertical scroll bar.
// Control tree (the product walks it by name and position):
// TextEditor > pnlEditor > tlpMain > [0] pnlFind, [1] margin, [2] Scintilla, [3] "VScrollBar".
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ScintillaNET;
using VScrollBar = DevExpress.XtraEditors.VScrollBar;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>A read-only text view with line numbers, a find bar and a scroll bar.</summary>
    public class TextEditor : UserControl
    {
        #region Fields

        private readonly Panel m_pnlEditor = new Panel();
        private readonly TableLayoutPanel m_tlpMain = new TableLayoutPanel();
        private readonly Panel m_pnlFind = new Panel();
        private readonly TextBox m_txtFind = new TextBox();
        private readonly Button m_btnFindNext = new Button();
        private readonly LineMargin m_margin;
        private readonly Scintilla m_scintilla = new Scintilla();
        private readonly VScrollBar m_vScrollBar = new VScrollBar();
        private int m_lastFirstLine;
        private bool m_updatingScrollBar;
        private bool m_findEnabled;

        #endregion

        #region Constructor

        /// <summary>Creates the editor.</summary>
        public TextEditor()
        {
            m_margin = new LineMargin(this);
            InitializeComponent();
            m_scintilla.ViewChanged += Scintilla_ViewChanged;
            m_scintilla.MouseDown += (s, e) => OnLineClicked(m_scintilla.LineFromPoint(e.Y));
            m_vScrollBar.ValueChanged += (s, e) =>
            {
                if (!m_updatingScrollBar)
                {
                    m_scintilla.FirstVisibleLine = m_vScrollBar.Value;
                }
            };
            m_btnFindNext.Click += (s, e) => m_scintilla.FindNext(m_txtFind.Text);
            m_txtFind.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    m_scintilla.FindNext(m_txtFind.Text);
                    e.SuppressKeyPress = true;
                }
            };
        }

        #endregion

        #region Events

        /// <summary>Raised when the first visible line changes.</summary>
        public event EventHandler CurrentLineChanged;

        #endregion

        #region Properties

        /// <summary>The text view.</summary>
        public Scintilla ScintillaCtrl { get { return m_scintilla; } }

        /// <summary>Index of the first visible line.</summary>
        public int FirstVisibleLine { get { return m_scintilla.FirstVisibleLine; } }

        /// <summary>Whether the find bar is shown.</summary>
        public bool FindEnabled
        {
            get { return m_findEnabled; }
            set { m_findEnabled = value; m_pnlFind.Visible = value; }
        }

        #endregion

        #region Methods

        /// <summary>Scrolls so that line first is the top line (the lines up to last follow below it).</summary>
        public void ShowLines(int first, int last)
        {
            m_scintilla.FirstVisibleLine = first;
        }

        /// <summary>The margin label of a line.</summary>
        internal virtual string GetLineLabel(int line)
        {
            return (line + 1).ToString();
        }

        /// <summary>Whether the margin has room for merge checks.</summary>
        internal virtual bool HasChecks { get { return false; } }

        /// <summary>The merge check shown in the margin beside a line, or null for none.</summary>
        internal virtual bool? GetLineCheck(int line)
        {
            return null;
        }

        /// <summary>Called when the margin check of a line is clicked.</summary>
        internal virtual void OnLineCheckClicked(int line)
        {
        }

        /// <summary>Called when a line of the text (or -1 below the text) is clicked.</summary>
        internal virtual void OnLineClicked(int line)
        {
        }

        /// <summary>Repaints the text and the margin.</summary>
        internal void RefreshView()
        {
            UpdateMarginWidth();
            m_scintilla.Invalidate();
            m_margin.Invalidate();
        }

        private void Scintilla_ViewChanged(object sender, EventArgs e)
        {
            int lines = m_scintilla.Lines.Count;
            int page = m_scintilla.LinesOnScreen;
            m_updatingScrollBar = true;
            m_vScrollBar.Minimum = 0;
            m_vScrollBar.LargeChange = page;
            m_vScrollBar.Maximum = Math.Max(0, lines - 1 + page - 1);
            m_vScrollBar.Value = Math.Min(m_scintilla.FirstVisibleLine, m_vScrollBar.Maximum);
            m_updatingScrollBar = false;
            UpdateMarginWidth();
            m_margin.Invalidate();
            if (m_lastFirstLine != m_scintilla.FirstVisibleLine)
            {
                m_lastFirstLine = m_scintilla.FirstVisibleLine;
                CurrentLineChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void UpdateMarginWidth()
        {
            int digits = Math.Max(3, m_scintilla.Lines.Count.ToString().Length);
            int width = TextRenderer.MeasureText(new string('9', digits), Font).Width + 6 + (HasChecks ? 16 : 0);
            if ((int)m_tlpMain.ColumnStyles[0].Width != width)
            {
                m_tlpMain.ColumnStyles[0].Width = width;
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            m_txtFind.Name = "txtFind";
            m_txtFind.Location = new Point(2, 3);
            m_txtFind.Width = 200;
            m_btnFindNext.Name = "btnFindNext";
            m_btnFindNext.Text = "Find next";
            m_btnFindNext.Location = new Point(206, 1);
            m_btnFindNext.Size = new Size(80, 24);
            m_pnlFind.Name = "pnlFind";
            m_pnlFind.Height = 28;
            m_pnlFind.Dock = DockStyle.Fill;
            m_pnlFind.Margin = new Padding(0);
            m_pnlFind.Visible = false;
            m_pnlFind.Controls.Add(m_txtFind);
            m_pnlFind.Controls.Add(m_btnFindNext);
            m_margin.Name = "pnlMargin";
            m_margin.Dock = DockStyle.Fill;
            m_margin.Margin = new Padding(0);
            m_scintilla.Name = "scintilla";
            m_scintilla.Dock = DockStyle.Fill;
            m_scintilla.Margin = new Padding(0);
            m_vScrollBar.Name = "VScrollBar";
            m_vScrollBar.Dock = DockStyle.Fill;
            m_vScrollBar.Margin = new Padding(0);
            m_tlpMain.Name = "tlpMain";
            m_tlpMain.Dock = DockStyle.Fill;
            m_tlpMain.Margin = new Padding(0);
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.RowCount = 2;
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, SystemInformation.VerticalScrollBarWidth));
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            m_tlpMain.Controls.Add(m_pnlFind, 0, 0);
            m_tlpMain.SetColumnSpan(m_pnlFind, 3);
            m_tlpMain.Controls.Add(m_margin, 0, 1);
            m_tlpMain.Controls.Add(m_scintilla, 1, 1);
            m_tlpMain.Controls.Add(m_vScrollBar, 2, 1);
            m_pnlEditor.Name = "pnlEditor";
            m_pnlEditor.Dock = DockStyle.Fill;
            m_pnlEditor.Controls.Add(m_tlpMain);
            Controls.Add(m_pnlEditor);
            Name = "TextEditor";
            Size = new Size(300, 200);
            ResumeLayout(false);
        }

        #endregion

        #region Nested types

        /// <summary>The margin: line labels and merge checks beside the visible lines.</summary>
        private class LineMargin : Control
        {
            private readonly TextEditor m_editor;

            public LineMargin(TextEditor editor)
            {
                m_editor = editor;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
                BackColor = Color.FromArgb(240, 240, 240);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                foreach (KeyValuePair<int, Rectangle> pair in m_editor.m_scintilla.GetVisibleLines())
                {
                    Rectangle row = new Rectangle(0, pair.Value.Top, Width - 3, Font.Height + 2);
                    TextRenderer.DrawText(e.Graphics, m_editor.GetLineLabel(pair.Key), Font, row, Color.Gray,
                        TextFormatFlags.Right | TextFormatFlags.Top);
                    bool? check = m_editor.GetLineCheck(pair.Key);
                    if (check.HasValue)
                    {
                        ControlPaint.DrawCheckBox(e.Graphics, 2, pair.Value.Top + 1, 12, 12, check.Value ? ButtonState.Checked : ButtonState.Normal);
                    }
                }
                e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 0, Width - 1, Height);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                int line = m_editor.m_scintilla.LineFromPoint(e.Y);
                if (line >= 0 && e.X < 16 && m_editor.GetLineCheck(line).HasValue)
                {
                    m_editor.OnLineCheckClicked(line);
                }
            }
        }

        #endregion
    }
}
