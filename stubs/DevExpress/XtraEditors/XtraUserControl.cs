// Stand-in for DevExpress XtraEditors (commercial, not available): XtraUserControl, a UserControl
// with an Appearance object, and XtraMessageBox, which shows a standard MessageBox.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>A user control with DevExpress appearance settings (kept as plain data).</summary>
    public class XtraUserControl : UserControl
    {
        #region Properties

        /// <summary>The control's appearance settings.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        #endregion
    }

    /// <summary>Message box of the DevExpress suite; shows the standard WinForms message box.</summary>
    public static class XtraMessageBox
    {
        #region Methods

        /// <summary>Shows a message box and returns the button the user chose.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        #endregion
    }
}
