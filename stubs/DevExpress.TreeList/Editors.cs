// Stand-in for DevExpress XtraEditors / XtraGrid (commercial, not available): the text-edit repository item
// and view info a TreeList cell uses for its context image, and the column filter mode enum.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings of a tree list column; ContextImage is the cell image shown before the text.</summary>
    public class RepositoryItemTextEdit
    {
        /// <summary>Default image shown at the left of each cell of the column.</summary>
        public Image ContextImage { get; set; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>View info of one cell being drawn; a CustomDrawNodeCell handler may replace its ContextImage.</summary>
    public class TextEditViewInfo
    {
        /// <summary>Image drawn at the left of the cell text (starts as the column's ColumnEdit image).</summary>
        public Image ContextImage { get; set; }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>Whether a column filter compares cell values or their display texts.</summary>
    public enum ColumnFilterMode
    {
        Value,
        DisplayText
    }
}
