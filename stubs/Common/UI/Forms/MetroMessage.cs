// Stand-in for SelsaRen.Common.UI.Forms.MetroMessage (the maker's styled message box, not
// available): a plain MessageBox, with a hook that lets tests answer instead of a user.
using System;
using System.Windows.Forms;

namespace SelsaRen.Common.UI.Forms
{
    /// <summary>Message boxes for information, warnings and questions.</summary>
    public static class MetroMessage
    {
        #region Fields

        private const string CAPTION = "SelsaRen";

        #endregion

        #region Public members

        /// <summary>Test hook: when set, it answers (text, buttons) instead of showing a box; null by default.</summary>
        public static Func<string, MessageBoxButtons, DialogResult> Answer { get; set; }

        /// <summary>Shows an information message with an OK button.</summary>
        public static DialogResult Info(IWin32Window owner, string text)
        {
            return Show(owner, text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Shows a warning with an OK button.</summary>
        public static DialogResult Warning(IWin32Window owner, string text)
        {
            return Show(owner, text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Asks a question with the given buttons and returns the answer.</summary>
        public static DialogResult Question(IWin32Window owner, string text, MessageBoxButtons buttons)
        {
            return Show(owner, text, buttons, MessageBoxIcon.Question);
        }

        #endregion

        #region Private methods

        private static DialogResult Show(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Func<string, MessageBoxButtons, DialogResult> answer = Answer;
            if (answer != null)
            {
                return answer(text, buttons);
            }
            return MessageBox.Show(owner, text, CAPTION, buttons, icon);
        }

        #endregion
    }
}
