// Stand-in for DevExpress XtraTreeList (commercial, not available): the tree list's option objects, enums,
// delegates and event arguments, its hit-test view info, and DisplayCell (test hook: a cell as the handlers decided it).
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;

namespace DevExpress.XtraTreeList
{
    #region Enums

    /// <summary>When a cell editor opens (kept only: the stand-in never edits).</summary>
    public enum TreeListEditorShowMode
    {
        Default,
        MouseDownFocused
    }

    /// <summary>How the focused row is outlined.</summary>
    public enum DrawFocusRectStyle
    {
        CellFocus,
        RowFullFocus
    }

    /// <summary>When the filter panel shows (the stand-in has none).</summary>
    public enum ShowFilterPanelMode
    {
        Default,
        Never
    }

    /// <summary>When editor buttons show in cells (kept only).</summary>
    public enum ShowButtonModeEnum
    {
        Default,
        ShowOnlyInEditor
    }

    #endregion

    #region Options

    /// <summary>Behaviour settings (kept only: cells are never edited).</summary>
    public class TreeListOptionsBehavior
    {
        /// <summary>Whether cells may be edited.</summary>
        public bool Editable { get; set; } = true;

        /// <summary>When an editor opens.</summary>
        public TreeListEditorShowMode EditorShowMode { get; set; }
    }

    /// <summary>Selection settings; MultiSelect, KeepSelectedOnClick and SelectNodesOnRightClick drive mouse selection.</summary>
    public class TreeListOptionsSelection
    {
        /// <summary>Whether the focused cell is painted apart from its row (kept only).</summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        /// <summary>Whether a plain click on a selected node keeps the other selected nodes.</summary>
        public bool KeepSelectedOnClick { get; set; } = true;

        /// <summary>Whether several nodes may be selected (Ctrl and Shift clicks, SelectAll).</summary>
        public bool MultiSelect { get; set; }

        /// <summary>Whether a right click selects the node under the mouse.</summary>
        public bool SelectNodesOnRightClick { get; set; }
    }

    /// <summary>View settings (kept only: columns keep their set widths, no indicator or filter panel is drawn).</summary>
    public class TreeListOptionsView
    {
        /// <summary>Whether columns are stretched to the control's width.</summary>
        public bool AutoWidth { get; set; } = true;

        /// <summary>How the focused row is outlined.</summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        /// <summary>When the filter panel shows.</summary>
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        /// <summary>Whether the row indicator column shows.</summary>
        public bool ShowIndicator { get; set; } = true;
    }

    /// <summary>Find panel settings (kept only).</summary>
    public class TreeListOptionsFind
    {
        /// <summary>Whether the find panel has a Find button.</summary>
        public bool ShowFindButton { get; set; } = true;
    }

    #endregion

    #region Delegates and event arguments

    /// <summary>Handles node events such as AfterExpand and AfterCollapse.</summary>
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    /// <summary>Handles CustomDrawNodeCell.</summary>
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    /// <summary>Handles NodeCellStyle.</summary>
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    /// <summary>Arguments naming one node.</summary>
    public class NodeEventArgs : EventArgs
    {
        /// <summary>Creates arguments for the node.</summary>
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        /// <summary>The node concerned.</summary>
        public TreeListNode Node { get; }
    }

    /// <summary>Arguments of CustomDrawNodeCell: the handler may change the cell text and its image.</summary>
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        /// <summary>Creates arguments for one cell.</summary>
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, TextEditViewInfo editViewInfo, string cellText)
        {
            Node = node;
            Column = column;
            EditViewInfo = editViewInfo;
            CellText = cellText;
        }

        /// <summary>The cell's node.</summary>
        public TreeListNode Node { get; }

        /// <summary>The cell's column.</summary>
        public TreeListColumn Column { get; }

        /// <summary>The cell's view info; its ContextImage is drawn before the text.</summary>
        public TextEditViewInfo EditViewInfo { get; }

        /// <summary>The text drawn in the cell (starts as the formatted field value).</summary>
        public string CellText { get; set; }
    }

    /// <summary>Arguments of NodeCellStyle: the handler may change the cell's appearance.</summary>
    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        /// <summary>Creates arguments for one cell.</summary>
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, CellAppearance appearance)
        {
            Node = node;
            Column = column;
            Appearance = appearance;
        }

        /// <summary>The cell's node.</summary>
        public TreeListNode Node { get; }

        /// <summary>The cell's column.</summary>
        public TreeListColumn Column { get; }

        /// <summary>The cell's appearance.</summary>
        public CellAppearance Appearance { get; }
    }

    /// <summary>Appearance of one cell.</summary>
    public class CellAppearance
    {
        /// <summary>Text colour.</summary>
        public Color ForeColor { get; set; }
    }

    /// <summary>A cell as the NodeCellStyle and CustomDrawNodeCell handlers decided it (what TreeList draws; test hook).</summary>
    public class DisplayCell
    {
        /// <summary>Creates a decided cell.</summary>
        public DisplayCell(string text, Image image, Color foreColor)
        {
            Text = text;
            Image = image;
            ForeColor = foreColor;
        }

        /// <summary>Text drawn in the cell.</summary>
        public string Text { get; }

        /// <summary>Image drawn before the text, or null.</summary>
        public Image Image { get; }

        /// <summary>Text colour.</summary>
        public Color ForeColor { get; }
    }

    #endregion
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>Hit testing over a TreeList's drawn rows.</summary>
    public class TreeListViewInfo
    {
        private readonly TreeList m_treeList;

        internal TreeListViewInfo(TreeList treeList)
        {
            m_treeList = treeList;
        }

        /// <summary>The row drawn at the point (client coordinates), or null over the header or empty space.</summary>
        public RowInfo GetRowInfoByPoint(Point point)
        {
            TreeListNode node = m_treeList.GetNodeAt(point);
            return node == null ? null : new RowInfo(node);
        }
    }

    /// <summary>A drawn row.</summary>
    public class RowInfo
    {
        internal RowInfo(TreeListNode node)
        {
            Node = node;
        }

        /// <summary>The row's node.</summary>
        public TreeListNode Node { get; }
    }
}
