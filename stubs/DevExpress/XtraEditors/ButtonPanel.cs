// Stand-in for DevExpress.XtraEditors.ButtonPanel (commercial, not available): the owner of a row
// of header buttons and its handler, which tracks the button under the mouse.
namespace DevExpress.XtraEditors.ButtonPanel
{
    /// <summary>Owner of a row of buttons (a dock panel's header).</summary>
    public class ButtonsPanelOwner
    {
        /// <summary>The mouse handler of the buttons.</summary>
        public ButtonsPanelHandler Handler { get; } = new ButtonsPanelHandler();
    }

    /// <summary>Mouse handler of a row of buttons.</summary>
    public class ButtonsPanelHandler
    {
        /// <summary>The button under the mouse, or null.</summary>
        public object HotButton { get; internal set; }
    }
}
