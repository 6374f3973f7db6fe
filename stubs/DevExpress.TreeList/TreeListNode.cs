// Stand-in for DevExpress XtraTreeList (commercial, not available): a node of a bound tree list, one per
// row of the data source; navigation skips nodes hidden by the filter or the find panel.
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A tree list node; Id is the index of its row in the data source list.</summary>
    public class TreeListNode
    {
        #region Fields

        private readonly TreeList m_treeList;

        internal readonly List<TreeListNode> ChildNodes = new List<TreeListNode>();
        internal int SiblingIndex;
        internal bool IsShown = true;
        internal object Key;

        #endregion

        #region Constructors

        internal TreeListNode(TreeList treeList, int id)
        {
            m_treeList = treeList;
            Id = id;
        }

        #endregion

        #region Properties

        /// <summary>Index of the node's row in the data source list.</summary>
        public int Id { get; }

        /// <summary>Whether the node's children are shown.</summary>
        public bool Expanded { get; internal set; }

        /// <summary>The parent node, or null for a root node.</summary>
        public TreeListNode ParentNode { get; internal set; }

        /// <summary>The first shown child, or null.</summary>
        public TreeListNode FirstNode => Step(ChildNodes, 0, 1);

        /// <summary>The last shown child, or null.</summary>
        public TreeListNode LastNode => Step(ChildNodes, ChildNodes.Count - 1, -1);

        /// <summary>The next shown sibling, or null.</summary>
        public TreeListNode NextNode => Step(Siblings, SiblingIndex + 1, 1);

        /// <summary>The previous shown sibling, or null.</summary>
        public TreeListNode PrevNode => Step(Siblings, SiblingIndex - 1, -1);

        internal int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        private List<TreeListNode> Siblings => ParentNode == null ? m_treeList.RootNodes : ParentNode.ChildNodes;

        #endregion

        #region Methods

        /// <summary>Shows the children and raises AfterExpand (nothing happens without children or when expanded).</summary>
        public void Expand()
        {
            m_treeList.SetExpanded(this, true);
        }

        /// <summary>Hides the children and raises AfterCollapse (nothing happens when collapsed).</summary>
        public void Collapse()
        {
            m_treeList.SetExpanded(this, false);
        }

        private static TreeListNode Step(List<TreeListNode> nodes, int start, int step)
        {
            for (int i = start; i >= 0 && i < nodes.Count; i += step)
            {
                if (nodes[i].IsShown)
                {
                    return nodes[i];
                }
            }
            return null;
        }

        #endregion
    }
}
