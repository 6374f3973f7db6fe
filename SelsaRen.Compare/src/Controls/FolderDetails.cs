/*
 * Shows one side of a folder comparison as a DevExpress tree bound to the rows of a
 * FolderComparer. SetDataSource chooses the side: it binds the key, parent, name, size and date
 * columns to either the source or the destination fields, and stores the side in m_scriptType.
 * Selection, navigation, painting and path lookup all read that field later. User expand, collapse
 * and scroll actions are raised as events so a host can repeat them on a paired control.
 * ExpandCollapse and ScrollToNode apply such mirrored changes with their own handlers detached, so
 * the change is not raised again. Right-clicks ask subscribers to supply the context menu.
 */
using SelsaRen.Common.UI;
using SelsaRen.Compare.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static SelsaRen.Compare.Classes.FolderComparer;

namespace SelsaRen.Compare.Controls
{
    public partial class FolderDetails : XtraUserControl
    {
        /// <summary>
        /// Property names of FileSystemComparizonResult that SetDataSource binds to columns and to
        /// the tree's key and parent fields. The Destination names are used for every side other
        /// than Left.
        /// </summary>
        private const string DESTINATION_NAME = "DestinationName";

        private const string DESTINATION_PARENT_PATH = "DestinationParentPath";

        private const string DESTINATION_PATH = "DestinationPath";

        private const string SOURCE_NAME = "SourceName";

        private const string SOURCE_PARENT_PATH = "SourceParentPath";

        private const string SOURCE_PATH = "SourcePath";

        /// <summary>
        /// Side shown by this control. Only SetDataSource assigns it, and until then it holds the
        /// enum's default value.
        /// </summary>
        private ScriptType m_scriptType;

        /// <summary>
        /// Raised after the user expands or collapses a node, with that node's row and true for
        /// expand.
        /// </summary>
        public delegate void ExpandCollapseDelegate(FileSystemComparizonResult fcr, bool isExpand);

        /// <summary>
        /// Subscribers get a fresh menu and return the menu to show, which may be the same instance
        /// or a different one.
        /// </summary>
        public delegate TreeListMenu NodeMenuRequested(FolderDetails fDetails, TreeListMenu menu);

        /// <summary>
        /// The position passed is the tree's TopVisibleNodeIndex.
        /// </summary>
        public delegate void VerticalScrollDelegate(int position);

        public event ExpandCollapseDelegate OnExpandCollapse;

        /// <summary>
        /// Re-raised from the embedded folderSelectionDetails1 control.
        /// </summary>
        public event FolderSelectionDetails.FileLoaded OnFileLoaded;

        public event NodeMenuRequested OnNodeMenuRequested;

        public event VerticalScrollDelegate OnVerticalScroll;

        public FolderDetails()
        {
            InitializeComponent();
            folderSelectionDetails1.OnFileLoaded += FolderSelectionDetails1_OnFileLoaded;
            treeList1.OptionsFind.ShowFindButton = false;

            // Gives the ID column an editor with a context image so CustomDrawNodeCell can swap
            // the icon on each row; the closed folder is only the default.
            RepositoryItemTextEdit textEdit = new RepositoryItemTextEdit();
            textEdit.ContextImage = Icons.FolderClosed.Small();
            tlcID.ColumnEdit = textEdit;

            // AutoWidth is off so the widths set here and in FitColumns are kept. The name,
            // parent-path and visible columns are shrunk to zero width so they stay bound but take
            // no space.
            treeList1.OptionsView.AutoWidth = false;
            tlcID.OptionsColumn.FixedWidth = false;
            tlcName.MinWidth = 0;
            tlcParentPath.MinWidth = 0;
            tlcVisible.MinWidth = 0;
            tlcVisible.Width = 0;
            tlcName.Width = 0;
            tlcParentPath.Width = 0;
        }

        #region Properties

        public bool IsFindPanelVisible
        {
            get => treeList1.IsFindPanelVisible;
            set
            {
                // Shows or hides the tree's own find panel; the find button itself is disabled in
                // the constructor.
                if (value == true)
                {
                    treeList1.ShowFindPanel();
                }
                else
                {
                    treeList1.HideFindPanel();
                }
            }
        }

        public List<FileSystemComparizonResult> SelectedFiles
        {
            get
            {
                // Keyed by GetPath, so a file reached twice is listed once. For example, selecting
                // folder A and its file A\a.txt yields A and a.txt, not a.txt twice.
                var results = new Dictionary<string, FileSystemComparizonResult>();
                foreach (TreeListNode node in treeList1.Selection)
                {
                    // Selected nodes whose row is not a FileSystemComparizonResult are ignored.
                    FileSystemComparizonResult result = treeList1.GetRow(node.Id) as FileSystemComparizonResult;
                    if (result == null)
                    {
                        continue;
                    }
                    //Trick to ignore missing items accordingly to pages
                    if (m_scriptType == ScriptType.Left && result.ComparisonResult == ComparisonResult.InRight)
                    {
                        continue;
                    }
                    else if (m_scriptType == ScriptType.Right && result.ComparisonResult == ComparisonResult.InLeft)
                    {
                        continue;
                    }
                    // A selected folder stands for itself and its whole subtree, taken from the
                    // data model's Items rather than from the filtered tree rows.
                    if (result.IsDirectory)
                    {
                        foreach (FileSystemComparizonResult child in GetAllChildItems(result))
                        {
                            //Trick to ignore missing items accordingly to pages
                            if (m_scriptType == ScriptType.Left && child.ComparisonResult == ComparisonResult.InRight)
                            {
                                continue;
                            }
                            else if (m_scriptType == ScriptType.Right && child.ComparisonResult == ComparisonResult.InLeft)
                            {
                                continue;
                            }
                            if (results.ContainsKey(GetPath(child)) == false)
                            {
                                results.Add(GetPath(child), child);
                            }
                        }
                    }
                    else
                    {
                        if (results.ContainsKey(GetPath(result)) == false)
                        {
                            results.Add(GetPath(result), result);
                        }
                    }
                }

                return results.Values.ToList();
            }
        }

        #endregion

        #region Methods

        public void AutoSizeGrid()
        {
            treeList1.BestFitColumns();
        }

        /// <summary>
        /// True only when s equals the RootValue chosen by SetDataSource, that is the left or right
        /// data source of Classes.Comparer. s must not be null because Equals is called on it.
        /// </summary>
        public bool CheckSource(string s)
        {
            if (s.Equals(treeList1.RootValue))
            {
                return true;
            }
            return false;
        }

        public void ExpandCollapse(FileSystemComparizonResult fcr, bool isExpand)
        {
            // Handlers are detached so that applying a change that came from the paired control
            // does not raise OnExpandCollapse back to it.
            treeList1.AfterExpand -= treeList1_AfterExpand;
            treeList1.AfterCollapse -= treeList1_AfterCollapse;

            // Nodes are keyed by the path of the shown side, matching the KeyFieldName set in
            // SetDataSource. If no node has that path, nothing changes.
            TreeListNode selected = treeList1.FindNodeByKeyID(m_scriptType == ScriptType.Left ? fcr.SourcePath : fcr.DestinationPath);
            if (selected != null)
            {
                if (isExpand == true)
                {
                    selected.Expand();
                }
                else
                {
                    selected.Collapse();
                }
            }

            treeList1.AfterExpand += treeList1_AfterExpand;
            treeList1.AfterCollapse += treeList1_AfterCollapse;
        }

        public void FitColumns()
        {
            tlcSize.BestFit();
            tlcModifiedData.BestFit();
            // The ID column takes the remaining width less 10 pixels. For example, with a tree 679
            // wide, size 80 and date 120, ID becomes 469.
            tlcID.Width = treeList1.Width - tlcSize.Width - tlcModifiedData.Width - 10;
        }
        /// <summary>
        /// Walks forward in tree order from the focused node, including children of collapsed
        /// nodes, and focuses the first row whose result is not Equal. If there is no such row or
        /// no focused node, focus stays where it is.
        /// </summary>
        public void NextDifferenceItem()
        {
            for (TreeListNode node = NextNode(treeList1.FocusedNode); node != null; node = NextNode(node))
            {
                FileSystemComparizonResult result = treeList1.GetRow(node.Id) as FileSystemComparizonResult;
                if (result != null && result.ComparisonResult != ComparisonResult.Equal)
                {
                    treeList1.FocusedNode = node;
                    return;
                }
            }
        }
        /// <summary>
        /// Same search as NextDifferenceItem, but backward in tree order using PrevNode.
        /// </summary>
        public void PrevDifferenceItem()
        {
            for (TreeListNode node = PrevNode(treeList1.FocusedNode); node != null; node = PrevNode(node))
            {
                FileSystemComparizonResult result = treeList1.GetRow(node.Id) as FileSystemComparizonResult;
                if (result != null && result.ComparisonResult != ComparisonResult.Equal)
                {
                    treeList1.FocusedNode = node;
                    return;
                }
            }
        }

        public void RefreshGrid()
        {
            treeList1.RefreshDataSource();
        }

        public void ScrollToNode(int node)
        {
            // Sets the top row without raising OnVerticalScroll, so scroll positions mirrored
            // between two controls do not echo back and forth.
            treeList1.TopVisibleNodeIndexChanged -= treeList1_TopVisibleNodeIndexChanged;
            treeList1.TopVisibleNodeIndex = node;
            treeList1.TopVisibleNodeIndexChanged += treeList1_TopVisibleNodeIndexChanged;
        }

        public void SelectAll()
        {
            treeList1.SelectAll();
        }

        public void SetDataSource(FolderComparer FolderCompareResults, ScriptType scriptType)
        {
            // Left binds every column and field to the Source properties; Right or None binds them
            // to the Destination ones.
            tlcName.FieldName = scriptType == ScriptType.Left ? SOURCE_PATH : DESTINATION_PATH;
            tlcSize.FieldName = scriptType == ScriptType.Left ? nameof(FolderComparer.FileSystemComparizonResult.SourceSize) : nameof(FolderComparer.FileSystemComparizonResult.DestinationSize);
            tlcModifiedData.FieldName = scriptType == ScriptType.Left ? nameof(FolderComparer.FileSystemComparizonResult.SourceModifiedDate) : nameof(FolderComparer.FileSystemComparizonResult.DestinationModifiedDate);
            tlcID.FieldName = scriptType == ScriptType.Left ? SOURCE_NAME : DESTINATION_NAME;
            tlcParentPath.FieldName = scriptType == ScriptType.Left ? SOURCE_PARENT_PATH : DESTINATION_PARENT_PATH;
            // Rows whose parent path equals this value become top-level nodes. Key and parent
            // fields are set before DataSource so the hierarchy is built from the right side's
            // paths.
            treeList1.RootValue = scriptType == ScriptType.Left ? Classes.Comparer.LeftDatasource : Classes.Comparer.RightDatasource;
            treeList1.KeyFieldName = scriptType == ScriptType.Left ? SOURCE_PATH : DESTINATION_PATH;
            treeList1.ParentFieldName = scriptType == ScriptType.Left ? SOURCE_PARENT_PATH : DESTINATION_PARENT_PATH;
            treeList1.DataSource = FolderCompareResults.CmpResult;
            // Rows whose Visible is false are hidden by this filter, which matches against the
            // column's display text.
            treeList1.Columns["Visible"].FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            treeList1.ActiveFilterString = "[Visible] = true";
            // The side is stored for the painting and selection code and passed to the header
            // control. FitColumns comes last so BestFit measures the loaded rows.
            folderSelectionDetails1.ScriptType = m_scriptType = scriptType;
            FitColumns();
        }

        public void UpdateUI()
        {
            folderSelectionDetails1.UpdateUI();
        }

        #endregion

        #region Utils
        private void FolderSelectionDetails1_OnFileLoaded()
        {
            OnFileLoaded?.Invoke();
        }
        /// <summary>
        /// Returns the item itself first, then its descendants depth-first; a file gives a one-item
        /// list. Recursion depth follows folder nesting.
        /// </summary>
        private List<FileSystemComparizonResult> GetAllChildItems(FileSystemComparizonResult fcr)
        {
            List<FileSystemComparizonResult> list = new List<FileSystemComparizonResult>();
            if (!fcr.IsDirectory)
            {
                list.Add(fcr);
                return list;
            }

            list.Add(fcr);
            foreach (var item in fcr.Items)
            {
                list.AddRange(GetAllChildItems(item));
            }

            return list;
        }

        /// <summary>
        /// Key used for de-duplication in SelectedFiles; any side other than Left uses
        /// DestinationPath.
        /// </summary>
        private string GetPath(FileSystemComparizonResult fcr)
        {
            if (m_scriptType == ScriptType.Left)
            {
                return fcr.SourcePath;
            }
            else
            {
                return fcr.DestinationPath;
            }
        }

        /// <summary>
        /// Pre-order successor: first child, else next sibling, else the next sibling of the
        /// nearest ancestor that has one. For example, with A holding A1 and A2 and B after A, the
        /// successor of A2 is B; after the last node it is null.
        /// </summary>
        private TreeListNode NextNode(TreeListNode currentNode)
        {
            if (currentNode == null)
            {
                return null;
            }
            if (currentNode.FirstNode != null)
            {
                return currentNode.FirstNode;
            }
            if (currentNode.NextNode != null)
            {
                return currentNode.NextNode;
            }

            // Climbs until it finds an ancestor with a following sibling or runs out of ancestors.
            TreeListNode parentNode = currentNode.ParentNode;
            while (parentNode != null && parentNode.NextNode == null)
            {
                parentNode = parentNode.ParentNode;
            }
            if ((parentNode == null) || (parentNode.NextNode == null))
            {
                return null;
            }
            return parentNode.NextNode;
        }
        /// <summary>
        /// Pre-order predecessor: the deepest last descendant of the previous sibling, else the
        /// parent. For the first root node this is null.
        /// </summary>
        private TreeListNode PrevNode(TreeListNode currentNode)
        {
            if (currentNode == null)
            {
                return null;
            }
            if (currentNode.PrevNode != null)
            {
                TreeListNode previousNode = currentNode.PrevNode;
                while (previousNode.LastNode != null)
                {
                    previousNode = previousNode.LastNode;
                }

                return previousNode;
            }
            return currentNode.ParentNode;
        }

        #endregion

        #region Events

        private void treeList1_AfterCollapse(object sender, NodeEventArgs e)
        {
            // Nothing is raised without subscribers or when the node's row is not a comparison
            // result.
            if (OnExpandCollapse != null)
            {
                FileSystemComparizonResult result = treeList1.GetRow(e.Node.Id) as FileSystemComparizonResult;
                if (result != null)
                {
                    OnExpandCollapse(result, false);
                }
            }
        }

        private void treeList1_AfterExpand(object sender, NodeEventArgs e)
        {
            if (OnExpandCollapse != null)
            {
                FileSystemComparizonResult result = treeList1.GetRow(e.Node.Id) as FileSystemComparizonResult;
                if (result != null)
                {
                    OnExpandCollapse(result, true);
                }
            }
        }

        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TextEditViewInfo viewInfo = e.EditViewInfo as TextEditViewInfo;
            // Only the ID column gets icons. Files get an icon for Different, InLeft or InRight,
            // and any other result, Equal included, gets the invalid-file icon. Folders show open
            // or closed by expansion state.
            if (viewInfo != null && e.Column == tlcID)
            {
                FileSystemComparizonResult fcr = treeList1.GetRow(e.Node.Id) as FileSystemComparizonResult;
                if (fcr != null)
                {
                    //Trick to ignore missing items accordingly to pages
                    if (m_scriptType == ScriptType.Left && fcr.ComparisonResult == ComparisonResult.InRight)
                    {
                        viewInfo.ContextImage = Properties.Resources.EmptyImage;
                    }
                    else if (m_scriptType == ScriptType.Right && fcr.ComparisonResult == ComparisonResult.InLeft)
                    {
                        viewInfo.ContextImage = Properties.Resources.EmptyImage;
                    }

                    else if (fcr.IsDirectory == false)
                    {
                        if (fcr.ComparisonResult == ComparisonResult.Different)
                        {
                            viewInfo.ContextImage = Icons.ContentFileRemove.Small();
                        }
                        else if (fcr.ComparisonResult == ComparisonResult.InLeft)
                        {
                            viewInfo.ContextImage = Icons.ContentFileMinus.Small();
                        }
                        else if (fcr.ComparisonResult == ComparisonResult.InRight)
                        {
                            viewInfo.ContextImage = Icons.ContentFilePlus.Small();
                        }
                        else
                        {
                            viewInfo.ContextImage = Icons.ContentFileInvalid.Small();
                        }
                    }
                    else
                    {
                        viewInfo.ContextImage = e.Node.Expanded == true ? Icons.FolderOpenFilled.Small() : Icons.FolderClosed.Small();
                    }
                }
                else
                {
                    // Rows that are not comparison results are drawn without an icon.
                    viewInfo.ContextImage = Properties.Resources.EmptyImage;
                }
            }

            // Size and date cells are blanked for folders and for rows that exist only on the
            // other side.
            if (e.Column == tlcSize || e.Column == tlcModifiedData)
            {
                FileSystemComparizonResult fcr = treeList1.GetRow(e.Node.Id) as FileSystemComparizonResult;
                if (fcr != null)
                {
                    if (fcr.IsDirectory == true || ((m_scriptType == ScriptType.Left && fcr.ComparisonResult == ComparisonResult.InRight) || (m_scriptType == ScriptType.Right && fcr.ComparisonResult == ComparisonResult.InLeft)))
                    {
                        e.CellText = string.Empty;
                    }
                }
            }
        }

        private void treeList1_EndSorting(object sender, EventArgs e)
        {

        }

        private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Negative node ids and a control with no side set keep the default style.
            if (e.Node.Id < 0 || m_scriptType == ScriptType.None)
            {
                return;
            }

            FileSystemComparizonResult result = treeList1.GetRow(e.Node.Id) as FileSystemComparizonResult;
            // Text colour comes from Options.Instance by result: Different, InLeft as missing,
            // InRight as additional; Equal keeps the default colour.
            if (result.ComparisonResult == ComparisonResult.Different)
            {
                e.Appearance.ForeColor = Options.Instance.DifferentDiffColor;
                return;
            }
            else if (result.ComparisonResult == ComparisonResult.InLeft)
            {
                e.Appearance.ForeColor = Options.Instance.MissingDiffColor;
                return;
            }
            else if (result.ComparisonResult == ComparisonResult.InRight)
            {
                e.Appearance.ForeColor = Options.Instance.AdditionalDiffColor;
                return;
            }
        }

        private void treeList1_TopVisibleNodeIndexChanged(object sender, EventArgs e)
        {
            if (OnVerticalScroll != null)
            {
                OnVerticalScroll(treeList1.TopVisibleNodeIndex);
            }
        }
        private void treeList1_MouseDown(Object sender, MouseEventArgs e)
        {
            // A new menu is built on every mouse press, but it is shown only for the right button.
            TreeListMenu menu = new TreeListMenu(treeList1);
            if (e.Button == MouseButtons.Right)
            {
                menu = OnNodeMenuRequested?.Invoke(this, menu);

                // When the click hits no row, the menu's first item is dropped and all checked
                // nodes are unchecked before the menu is shown.
                if ((sender as TreeList).ViewInfo.GetRowInfoByPoint(e.Location) == null)
                {
                    menu.Items.RemoveAt(0);
                    treeList1.UncheckAll();
                }

                menu.ShowPopup(this, e.Location);
            }
        }

        #endregion
    }
}
