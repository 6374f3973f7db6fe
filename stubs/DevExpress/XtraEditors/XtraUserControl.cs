// Stand-in for DevExpress XtraEditors (commercial, not available): XtraUserControl, a UserControl
// with an Appearance object, and XtraMessageBox, which shows a standard MessageBox.
using System;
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
        #region Properties

        /// <summary>Test hook: when set, it answers (text, buttons) instead of showing a box; null by default.</summary>
        public static Func<string, MessageBoxButtons, DialogResult> Answer { get; set; }

        #endregion

        #region Methods

        /// <summary>Shows a message box and returns the button the user chose.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Func<string, MessageBoxButtons, DialogResult> answer = Answer;
            if (answer != null)
            {
                return answer(text, buttons);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        #endregion
    }
}
