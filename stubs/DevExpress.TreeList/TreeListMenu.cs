// Stand-in for DevExpress XtraTreeList (commercial, not available): the tree list's context menu,
// here a ContextMenuStrip whose Items the caller fills and trims.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Menu
{
    /// <summary>Context menu of a TreeList; Items holds its entries.</summary>
    public class TreeListMenu : ContextMenuStrip
    {
        #region Constructors

        /// <summary>Creates an empty menu for the given tree list.</summary>
        public TreeListMenu(TreeList treeList)
        {
        }

        #endregion

        #region Methods

        /// <summary>Shows the menu at a point given in the control's client coordinates.</summary>
        public void ShowPopup(Control control, Point point)
        {
            Show(control, point);
        }

        #endregion
    }
}
