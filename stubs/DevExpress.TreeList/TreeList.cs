// Stand-in for DevExpress XtraTreeList (commercial, not available): a data-bound tree list control that
// builds its tree from a flat list (KeyFieldName/ParentFieldName/RootValue), filters it, and owner-draws
// a column header and rows (tree glyphs, cell images, texts and colours from NodeCellStyle/CustomDrawNodeCell).
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    /// <summary>Tree list bound to a flat list of rows; each row becomes a node whose Id is its list index.</summary>
    public class TreeList : Control, ISupportInitialize
    {
        #region Fields

        private const int INDENT = 18;

        private static readonly Color s_selectedColor = Color.FromArgb(204, 228, 247);

        private readonly System.Windows.Forms.VScrollBar m_scrollBar = new System.Windows.Forms.VScrollBar();
        private readonly Panel m_findPanel = new Panel();
        private readonly TextBox m_findBox = new TextBox();
        private readonly List<TreeListNode> m_nodes = new List<TreeListNode>();
        private readonly List<TreeListNode> m_rows = new List<TreeListNode>();
        private readonly List<TreeListNode> m_selection = new List<TreeListNode>();
        private readonly Dictionary<object, TreeListNode> m_keys = new Dictionary<object, TreeListNode>();
        private object m_dataSource;
        private string m_keyFieldName;
        private string m_parentFieldName;
        private object m_rootValue = 0;
        private string m_activeFilterString;
        private string m_filterField;
        private string m_filterValue;
        private TreeListNode m_focusedNode;
        private int m_topIndex;
        private bool m_initializing;
        private bool m_findVisible;
        private bool m_scrollVisible;
        private bool m_updatingScrollBar;

        internal readonly List<TreeListNode> RootNodes = new List<TreeListNode>();

        #endregion

        #region Constructors

        /// <summary>Creates an empty tree list.</summary>
        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Columns = new TreeListColumnCollection(this);
            ViewInfo = new TreeListViewInfo(this);

            m_scrollBar.Dock = DockStyle.Right;
            m_scrollBar.Visible = false;
            m_scrollBar.ValueChanged += (s, e) =>
            {
                if (!m_updatingScrollBar)
                {
                    TopVisibleNodeIndex = m_scrollBar.Value;
                }
            };
            m_findBox.Dock = DockStyle.Fill;
            m_findBox.TextChanged += (s, e) => ApplyFilter();
            m_findPanel.Dock = DockStyle.Top;
            m_findPanel.Height = m_findBox.PreferredHeight + 4;
            m_findPanel.Padding = new Padding(2);
            m_findPanel.Visible = false;
            m_findPanel.Controls.Add(m_findBox);
            m_findPanel.Controls.Add(new Label { Text = "Find:", Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft });
            // The last added is docked first: the find panel spans the width, the scroll bar sits below it.
            Controls.Add(m_scrollBar);
            Controls.Add(m_findPanel);
        }

        #endregion

        #region Events

        /// <summary>Raised for each cell before it is drawn or measured; the handler sets Appearance.ForeColor.</summary>
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        /// <summary>Raised for each cell before it is drawn or measured; the handler sets CellText and the view info's ContextImage.</summary>
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        /// <summary>Raised after a node is expanded.</summary>
        public event NodeEventHandler AfterExpand;

        /// <summary>Raised after a node is collapsed.</summary>
        public event NodeEventHandler AfterCollapse;

        /// <summary>Raised when the index of the top drawn row changes.</summary>
        public event EventHandler TopVisibleNodeIndexChanged;

        /// <summary>Raised after the nodes have been put in order (each time the tree is built).</summary>
        public event EventHandler EndSorting;

        #endregion

        #region Properties

        /// <summary>The columns.</summary>
        public TreeListColumnCollection Columns { get; }

        /// <summary>Behaviour settings.</summary>
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        /// <summary>Selection settings.</summary>
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        /// <summary>View settings.</summary>
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        /// <summary>Find panel settings.</summary>
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

        /// <summary>When editor buttons show (kept only).</summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        /// <summary>Hit testing over the drawn rows.</summary>
        public TreeListViewInfo ViewInfo { get; }

        /// <summary>The bound list of rows (an IList); setting it rebuilds the tree.</summary>
        public object DataSource
        {
            get => m_dataSource;
            set
            {
                m_dataSource = value;
                Rebuild(false);
            }
        }

        /// <summary>Name of the row property that identifies a row.</summary>
        public string KeyFieldName
        {
            get => m_keyFieldName;
            set
            {
                m_keyFieldName = value;
                Rebuild(false);
            }
        }

        /// <summary>Name of the row property holding the parent row's key.</summary>
        public string ParentFieldName
        {
            get => m_parentFieldName;
            set
            {
                m_parentFieldName = value;
                Rebuild(false);
            }
        }

        /// <summary>Parent value of root rows (rows whose parent is null or matches no key are roots too).</summary>
        public object RootValue
        {
            get => m_rootValue;
            set
            {
                m_rootValue = value;
                Rebuild(false);
            }
        }

        /// <summary>Filter of the form <c>[Field] = value</c> (display texts compared case-insensitively); a hidden row hides its subtree.</summary>
        public string ActiveFilterString
        {
            get => m_activeFilterString;
            set
            {
                m_activeFilterString = value;
                m_filterField = m_filterValue = null;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Match match = Regex.Match(value, @"^\s*\[(?<field>[^\]]+)\]\s*=\s*'?(?<value>[^']*?)'?\s*$");
                    if (!match.Success)
                    {
                        // Any filter other than a single [Field] = value equality throws here, and
                        // a match compares formatted display texts while ignoring case. DevExpress
                        // instead parses its full criteria language, with And, Or, comparison
                        // operators and functions.
                        throw new NotSupportedException("Only filters of the form [Field] = value are supported: " + value);
                    }
                    m_filterField = match.Groups["field"].Value;
                    m_filterValue = match.Groups["value"].Value;
                }
                ApplyFilter();
            }
        }

        /// <summary>The focused node; setting it expands its ancestors, selects it alone and scrolls it into view.</summary>
        public TreeListNode FocusedNode
        {
            get => m_focusedNode;
            set
            {
                for (TreeListNode parent = value?.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    parent.Expand();
                }
                SetFocus(value, true);
            }
        }

        /// <summary>The selected nodes, in the order they were selected.</summary>
        public IReadOnlyList<TreeListNode> Selection => m_selection;

        /// <summary>Index (among drawn rows) of the top row; setting it scrolls.</summary>
        public int TopVisibleNodeIndex
        {
            get => m_topIndex;
            set
            {
                int top = Math.Max(0, Math.Min(value, m_rows.Count - RowsFit));
                if (top != m_topIndex)
                {
                    m_topIndex = top;
                    UpdateScrollBar();
                    Invalidate();
                    TopVisibleNodeIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Whether the find panel shows above the rows.</summary>
        public bool IsFindPanelVisible => m_findVisible;

        private int RowHeight => Math.Max(Font.Height + 4, 20);

        private int HeaderHeight => RowHeight + 2;

        private int RowsTop => (m_findVisible ? m_findPanel.Height : 0) + HeaderHeight;

        private int RowsFit => Math.Max(1, (ClientSize.Height - RowsTop) / RowHeight);

        private int ContentWidth => ClientSize.Width - (m_scrollVisible ? m_scrollBar.Width : 0);

        private IEnumerable<TreeListColumn> ShownColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);

        #endregion

        #region Methods

        /// <summary>The row behind the node Id (its index in the data source list), or null.</summary>
        public object GetRow(int nodeId)
        {
            IList list = m_dataSource as IList;
            return list != null && nodeId >= 0 && nodeId < list.Count ? list[nodeId] : null;
        }

        /// <summary>The first node whose key field equals the key (hidden nodes included), or null.</summary>
        public TreeListNode FindNodeByKeyID(object key)
        {
            return key != null && m_keys.TryGetValue(key, out TreeListNode node) ? node : null;
        }

        /// <summary>The node drawn at the given row index (0 = first row of the expanded tree), or null.</summary>
        public TreeListNode GetNodeByVisibleIndex(int index)
        {
            return index >= 0 && index < m_rows.Count ? m_rows[index] : null;
        }

        /// <summary>Decides a cell as it is drawn: raises NodeCellStyle and CustomDrawNodeCell and returns text, image and colour.</summary>
        public DisplayCell GetDisplayCell(TreeListNode node, TreeListColumn column)
        {
            GetCustomNodeCellStyleEventArgs style = new GetCustomNodeCellStyleEventArgs(node, column, new CellAppearance { ForeColor = ForeColor });
            NodeCellStyle?.Invoke(this, style);
            TextEditViewInfo viewInfo = new TextEditViewInfo { ContextImage = column.ColumnEdit?.ContextImage };
            CustomDrawNodeCellEventArgs draw = new CustomDrawNodeCellEventArgs(node, column, viewInfo, Format(GetValue(GetRow(node.Id), column.FieldName)));
            CustomDrawNodeCell?.Invoke(this, draw);
            return new DisplayCell(draw.CellText ?? string.Empty, viewInfo.ContextImage, style.Appearance.ForeColor);
        }

        /// <summary>Re-reads the rows, keeping expanded, focused and selected nodes by key.</summary>
        public void RefreshDataSource()
        {
            Rebuild(true);
        }

        /// <summary>Fits every shown column to its caption and drawn rows.</summary>
        public void BestFitColumns()
        {
            foreach (TreeListColumn column in ShownColumns.ToList())
            {
                BestFitColumn(column);
            }
        }

        /// <summary>Selects every drawn row (MultiSelect only).</summary>
        public void SelectAll()
        {
            if (OptionsSelection.MultiSelect)
            {
                m_selection.Clear();
                m_selection.AddRange(m_rows);
                Invalidate();
            }
        }

        /// <summary>Clears node check marks; this tree shows no check boxes, so there are none to clear.</summary>
        public void UncheckAll()
        {
        }

        /// <summary>Shows the find box above the rows and focuses it.</summary>
        public void ShowFindPanel()
        {
            m_findVisible = true;
            m_findPanel.Visible = true;
            m_findBox.Focus();
            UpdateScrollBar();
            Invalidate();
        }

        /// <summary>Hides the find box and clears its search.</summary>
        public void HideFindPanel()
        {
            m_findVisible = false;
            m_findPanel.Visible = false;
            m_findBox.Text = string.Empty;
            UpdateScrollBar();
            Invalidate();
        }

        /// <summary>Suspends tree building until EndInit.</summary>
        public void BeginInit()
        {
            m_initializing = true;
        }

        /// <summary>Builds the tree from the settings made since BeginInit.</summary>
        public void EndInit()
        {
            m_initializing = false;
            Rebuild(false);
        }

        internal void BestFitColumn(TreeListColumn column)
        {
            int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, Font).Width + 12;
            bool first = column == ShownColumns.FirstOrDefault();
            foreach (TreeListNode node in m_rows)
            {
                DisplayCell cell = GetDisplayCell(node, column);
                int cellWidth = TextRenderer.MeasureText(cell.Text, Font).Width + 8 + (cell.Image != null ? INDENT : 0) + (first ? (node.Level + 1) * INDENT : 0);
                width = Math.Max(width, cellWidth);
            }
            column.Width = width;
        }

        internal void SetExpanded(TreeListNode node, bool expand)
        {
            if (node.Expanded == expand || (expand && node.ChildNodes.Count == 0))
            {
                return;
            }
            node.Expanded = expand;
            UpdateRows();
            if (expand)
            {
                AfterExpand?.Invoke(this, new NodeEventArgs(node));
            }
            else
            {
                AfterCollapse?.Invoke(this, new NodeEventArgs(node));
            }
        }

        internal TreeListNode GetNodeAt(Point point)
        {
            if (point.Y < RowsTop || point.X < 0 || point.X >= ContentWidth)
            {
                return null;
            }
            return GetNodeByVisibleIndex(m_topIndex + (point.Y - RowsTop) / RowHeight);
        }

        private static object GetValue(object row, string field)
        {
            // Fields are read by reflection on public properties, so rows that expose their fields
            // only through type descriptors, such as DataRowView, give null here. DevExpress reads
            // such rows through the bound list's property descriptors.
            return row == null || string.IsNullOrEmpty(field) ? null : row.GetType().GetProperty(field)?.GetValue(row);
        }

        private static string Format(object value)
        {
            return Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
        }

        /// <summary>Builds one node per row and links them by key; keepState restores expansion, focus and selection by key.</summary>
        private void Rebuild(bool keepState)
        {
            if (m_initializing)
            {
                return;
            }
            HashSet<object> expanded = new HashSet<object>(m_nodes.Where(n => n.Expanded && n.Key != null).Select(n => n.Key));
            List<object> selected = m_selection.Select(n => n.Key).ToList();
            object focused = m_focusedNode?.Key;

            m_nodes.Clear();
            m_keys.Clear();
            RootNodes.Clear();
            m_selection.Clear();
            m_focusedNode = null;
            // Only an IList is read, so a DataTable or any other IListSource leaves the tree empty
            // here. DevExpress binds to those sources as well.
            IList list = m_dataSource as IList;
            for (int i = 0; list != null && i < list.Count; i++)
            {
                TreeListNode node = new TreeListNode(this, i) { Key = GetValue(list[i], m_keyFieldName) };
                m_nodes.Add(node);
                if (node.Key != null && !m_keys.ContainsKey(node.Key))
                {
                    m_keys.Add(node.Key, node);
                }
            }
            foreach (TreeListNode node in m_nodes)
            {
                object parentKey = GetValue(list[node.Id], m_parentFieldName);
                TreeListNode parent = parentKey == null || Equals(parentKey, m_rootValue) ? null : FindNodeByKeyID(parentKey);
                List<TreeListNode> siblings = parent == null || parent == node ? RootNodes : parent.ChildNodes;
                node.ParentNode = siblings == RootNodes ? null : parent;
                node.SiblingIndex = siblings.Count;
                siblings.Add(node);
                node.Expanded = keepState && node.Key != null && expanded.Contains(node.Key);
            }
            if (keepState)
            {
                m_selection.AddRange(selected.Select(FindNodeByKeyID).Where(n => n != null).Distinct());
                m_focusedNode = FindNodeByKeyID(focused);
                ApplyFilter();
            }
            else
            {
                m_topIndex = 0;
                ApplyFilter();
                SetFocus(GetNodeByVisibleIndex(0), true);
            }
            // EndSorting is raised after every build even though the nodes stay in data source
            // order. DevExpress raises it after it has sorted the nodes by the sorted columns.
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Marks which nodes pass the filter and the find text, then rebuilds the drawn rows.</summary>
        private void ApplyFilter()
        {
            string find = m_findVisible ? m_findBox.Text.Trim() : string.Empty;
            List<TreeListColumn> findColumns = ShownColumns.Where(c => c.Width > 0).ToList();
            foreach (TreeListNode node in RootNodes)
            {
                MarkShown(node, true, find, findColumns);
            }
            m_selection.RemoveAll(n => !n.IsShown);
            UpdateRows();
        }

        private bool MarkShown(TreeListNode node, bool parentShown, string find, List<TreeListColumn> findColumns)
        {
            bool passes = parentShown && (m_filterField == null || string.Equals(Format(GetValue(GetRow(node.Id), m_filterField)), m_filterValue, StringComparison.OrdinalIgnoreCase));
            bool childShown = false;
            foreach (TreeListNode child in node.ChildNodes)
            {
                childShown |= MarkShown(child, passes, find, findColumns);
            }
            node.IsShown = passes && (find.Length == 0 || childShown || findColumns.Any(c => GetDisplayCell(node, c).Text.IndexOf(find, StringComparison.OrdinalIgnoreCase) >= 0));
            return node.IsShown;
        }

        /// <summary>Lists the drawn rows (shown nodes under expanded parents) and keeps focus and scrolling valid.</summary>
        private void UpdateRows()
        {
            m_rows.Clear();
            AddRows(RootNodes);
            TreeListNode focus = m_focusedNode;
            while (focus != null && !m_rows.Contains(focus))
            {
                focus = focus.ParentNode;
            }
            m_focusedNode = focus ?? GetNodeByVisibleIndex(0);
            if (m_focusedNode != null && m_selection.Count == 0)
            {
                m_selection.Add(m_focusedNode);
            }
            TopVisibleNodeIndex = m_topIndex;
            UpdateScrollBar();
            Invalidate();
        }

        private void AddRows(List<TreeListNode> nodes)
        {
            foreach (TreeListNode node in nodes.Where(n => n.IsShown))
            {
                m_rows.Add(node);
                if (node.Expanded)
                {
                    AddRows(node.ChildNodes);
                }
            }
        }

        /// <summary>Focuses the node; alone selects only it, otherwise the selection is kept. Scrolls it into view.</summary>
        private void SetFocus(TreeListNode node, bool alone)
        {
            m_focusedNode = node;
            if (alone || !OptionsSelection.MultiSelect)
            {
                m_selection.Clear();
                if (node != null)
                {
                    m_selection.Add(node);
                }
            }
            int index = m_rows.IndexOf(node);
            if (index >= 0 && index < m_topIndex)
            {
                TopVisibleNodeIndex = index;
            }
            else if (index >= m_topIndex + RowsFit)
            {
                TopVisibleNodeIndex = index - RowsFit + 1;
            }
            Invalidate();
        }

        /// <summary>
        /// There is only a vertical scroll bar here, so columns wider than the control are cut off
        /// at its right edge. DevExpress can show a horizontal scroll bar.
        /// </summary>
        private void UpdateScrollBar()
        {
            int fit = RowsFit;
            m_updatingScrollBar = true;
            m_scrollBar.Minimum = 0;
            m_scrollBar.Maximum = Math.Max(0, m_rows.Count - 1);
            m_scrollBar.LargeChange = fit;
            m_scrollBar.SmallChange = 1;
            m_scrollBar.Value = Math.Min(m_topIndex, m_scrollBar.Maximum);
            m_updatingScrollBar = false;
            bool visible = m_rows.Count > fit;
            if (visible != m_scrollVisible)
            {
                m_scrollVisible = visible;
                m_scrollBar.Visible = visible;
            }
        }

        #endregion

        #region Overrides

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            TopVisibleNodeIndex = m_topIndex;
            UpdateScrollBar();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int width = ContentWidth;
            int headerTop = RowsTop - HeaderHeight;
            List<TreeListColumn> columns = ShownColumns.ToList();
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;

            int x = 0;
            foreach (TreeListColumn column in columns.Where(c => c.Width > 0))
            {
                Rectangle header = new Rectangle(x, headerTop, column.Width, HeaderHeight);
                g.FillRectangle(SystemBrushes.Control, header);
                g.DrawRectangle(SystemPens.ControlDark, header.X, header.Y, header.Width - 1, header.Height - 1);
                TextRenderer.DrawText(g, column.Caption, Font, Rectangle.Inflate(header, -4, 0), SystemColors.ControlText, flags);
                x += column.Width;
            }
            if (x < width)
            {
                g.FillRectangle(SystemBrushes.Control, x, headerTop, width - x, HeaderHeight);
            }

            for (int i = m_topIndex; i < m_rows.Count && i <= m_topIndex + RowsFit; i++)
            {
                TreeListNode node = m_rows[i];
                int y = RowsTop + (i - m_topIndex) * RowHeight;
                Rectangle row = new Rectangle(0, y, width, RowHeight);
                if (m_selection.Contains(node))
                {
                    using (SolidBrush brush = new SolidBrush(s_selectedColor))
                    {
                        g.FillRectangle(brush, row);
                    }
                }
                if (node == m_focusedNode && Focused)
                {
                    ControlPaint.DrawFocusRectangle(g, row);
                }
                x = 0;
                foreach (TreeListColumn column in columns)
                {
                    if (column.Width > 0)
                    {
                        DrawCell(g, node, column, new Rectangle(x, y, column.Width, RowHeight), column == columns[0], flags);
                        x += column.Width;
                    }
                }
            }
        }

        private void DrawCell(Graphics g, TreeListNode node, TreeListColumn column, Rectangle bounds, bool treeColumn, TextFormatFlags flags)
        {
            DisplayCell cell = GetDisplayCell(node, column);
            Region clip = g.Clip;
            g.SetClip(bounds);
            int x = bounds.X + 2;
            if (treeColumn)
            {
                x += node.Level * INDENT;
                if (node.FirstNode != null)
                {
                    Rectangle box = new Rectangle(x + 4, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
                    g.FillRectangle(SystemBrushes.Window, box);
                    g.DrawRectangle(SystemPens.ControlDarkDark, box);
                    g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.X + 6, box.Y + 4);
                    if (!node.Expanded)
                    {
                        g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Y + 6);
                    }
                }
                x += INDENT;
            }
            if (cell.Image != null)
            {
                g.DrawImage(cell.Image, new Rectangle(x, bounds.Y + (bounds.Height - 16) / 2, 16, 16));
                x += INDENT;
            }
            TextRenderer.DrawText(g, cell.Text, Font, new Rectangle(x, bounds.Y, bounds.Right - x - 2, bounds.Height), cell.ForeColor, flags);
            g.Clip = clip;
        }

        /// <summary>
        /// A click on the column header does nothing here, because GetNodeAt gives null above
        /// RowsTop. In DevExpress, clicking a header sorts by that column, and dragging a header
        /// edge resizes the column.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            TreeListNode node = GetNodeAt(e.Location);
            if (node != null)
            {
                int glyph = node.Level * INDENT + 2;
                bool onGlyph = e.X >= glyph && e.X < glyph + INDENT && node.FirstNode != null;
                bool multi = OptionsSelection.MultiSelect;
                if (e.Button == MouseButtons.Left && onGlyph)
                {
                    SetExpanded(node, !node.Expanded);
                }
                else if (e.Button == MouseButtons.Left && multi && (ModifierKeys & Keys.Control) != 0)
                {
                    if (!m_selection.Remove(node))
                    {
                        m_selection.Add(node);
                    }
                    SetFocus(node, false);
                }
                else if (e.Button == MouseButtons.Left && multi && (ModifierKeys & Keys.Shift) != 0 && m_focusedNode != null)
                {
                    int from = m_rows.IndexOf(m_focusedNode);
                    int to = m_rows.IndexOf(node);
                    m_selection.Clear();
                    m_selection.AddRange(m_rows.GetRange(Math.Min(from, to), Math.Abs(to - from) + 1));
                    SetFocus(node, false);
                }
                else if (e.Button == MouseButtons.Left || (e.Button == MouseButtons.Right && OptionsSelection.SelectNodesOnRightClick))
                {
                    bool keep = m_selection.Contains(node) && (e.Button == MouseButtons.Right || OptionsSelection.KeepSelectedOnClick);
                    SetFocus(node, !keep);
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            TreeListNode node = GetNodeAt(e.Location);
            if (node != null && e.Button == MouseButtons.Left && e.X >= node.Level * INDENT + 2 + INDENT)
            {
                SetExpanded(node, !node.Expanded);
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            TopVisibleNodeIndex = m_topIndex - e.Delta / 120 * 3;
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int index = m_rows.IndexOf(m_focusedNode);
            // Only the arrow keys, Home, End and Ctrl+A act here. The arrows always select the new
            // node alone, even with Shift in MultiSelect, and PageUp and PageDown do nothing.
            // DevExpress extends the selection with Shift and moves focus by a page with PageUp
            // and PageDown.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    SetFocus(GetNodeByVisibleIndex(Math.Max(0, index - 1)), true);
                    break;
                case Keys.Down:
                    SetFocus(GetNodeByVisibleIndex(Math.Min(m_rows.Count - 1, index + 1)), true);
                    break;
                case Keys.Home:
                    SetFocus(GetNodeByVisibleIndex(0), true);
                    break;
                case Keys.End:
                    SetFocus(GetNodeByVisibleIndex(m_rows.Count - 1), true);
                    break;
                case Keys.Right:
                    m_focusedNode?.Expand();
                    break;
                case Keys.Left:
                    if (m_focusedNode != null && m_focusedNode.Expanded)
                    {
                        m_focusedNode.Collapse();
                    }
                    else if (m_focusedNode?.ParentNode != null)
                    {
                        SetFocus(m_focusedNode.ParentNode, true);
                    }
                    break;
                case Keys.A:
                    if (e.Control)
                    {
                        SelectAll();
                    }
                    break;
            }
            base.OnKeyDown(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion
    }
}
