// Stand-in for DevExpress XtraEditors (commercial, not available): the vertical scroll bar, a
// WinForms VScrollBar that also carries the view state (normal, thumb hot, thumb pressed).
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>A scroll bar with view information.</summary>
    public interface IScrollBar
    {
        /// <summary>The scroll bar's view state.</summary>
        ScrollBarViewInfo ViewInfo { get; }
    }

    /// <summary>A vertical scroll bar exposing its thumb state.</summary>
    public class VScrollBar : System.Windows.Forms.VScrollBar, IScrollBar
    {
        #region Properties

        /// <summary>The scroll bar's view state.</summary>
        public ScrollBarViewInfo ViewInfo { get; } = new ScrollBarViewInfo();

        #endregion
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>State of a scroll bar's thumb.</summary>
    public enum ScrollBarState
    {
        Normal,
        ThumbHot,
        ThumbPressed
    }

    /// <summary>View information of a scroll bar.</summary>
    public class ScrollBarViewInfo
    {
        /// <summary>The thumb's state.</summary>
        public ScrollBarState State { get; set; }
    }
}
