// Stand-in for DevExpress.XtraLayout (commercial, not available): LayoutControl is a Panel that keeps
// the designer's locations and sizes of its child controls; the layout items are plain data.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout
{
    /// <summary>A container whose child controls stay where the designer put them.</summary>
    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        #region Properties

        /// <summary>Whether the user may rearrange the layout.</summary>
        public bool AllowCustomization { get; set; }

        /// <summary>View options.</summary>
        public LayoutOptionsView OptionsView { get; } = new LayoutOptionsView();

        /// <summary>The root group of layout items.</summary>
        public LayoutControlGroup Root { get; set; }

        #endregion

        #region ISupportInitialize

        /// <summary>Starts initialization (nothing to defer).</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends initialization.</summary>
        public void EndInit()
        {
        }

        #endregion
    }

    /// <summary>View options of a LayoutControl.</summary>
    public class LayoutOptionsView
    {
        /// <summary>Whether the parent's auto-scale factor is used.</summary>
        public bool UseParentAutoScaleFactor { get; set; }
    }

    /// <summary>An element of a layout.</summary>
    public class BaseLayoutItem : ISupportInitialize
    {
        #region Properties

        /// <summary>The item's location.</summary>
        public Point Location { get; set; }

        /// <summary>The item's name.</summary>
        public string Name { get; set; }

        /// <summary>The item's size.</summary>
        public Size Size { get; set; }

        /// <summary>The size of the item's text label.</summary>
        public Size TextSize { get; set; }

        /// <summary>Whether the item's text label is shown.</summary>
        public bool TextVisible { get; set; }

        #endregion

        #region ISupportInitialize

        /// <summary>Starts initialization (nothing to defer).</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends initialization.</summary>
        public void EndInit()
        {
        }

        #endregion
    }

    /// <summary>A group of layout items.</summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        /// <summary>Whether indents apply without borders.</summary>
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        /// <summary>Whether the group's borders are drawn.</summary>
        public bool GroupBordersVisible { get; set; }

        /// <summary>The group's items.</summary>
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
    }

    /// <summary>A layout item holding a control.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        /// <summary>The control the item holds.</summary>
        public Control Control { get; set; }
    }

    /// <summary>An empty layout item.</summary>
    public class EmptySpaceItem : BaseLayoutItem
    {
        /// <summary>Whether the item is highlighted under the mouse.</summary>
        public bool AllowHotTrack { get; set; }
    }
}
