using System.Windows.Forms;

namespace SelsaRen.Compare.Forms
{
    /// <summary>
    /// The options dialog. OK saves Options.Instance to disk and closes with DialogResult.OK; Cancel
    /// or closing the window reloads the options from disk (dropping the edits) and closes with
    /// DialogResult.Cancel.
    /// </summary>
    public partial class OptionsForm : Form
    {
        /// <summary>
        /// isAddin: true when an IDE host opens the dialog (the add-in), which then stays centred on
        /// the host window and out of the taskbar; false for the stand-alone application.
        /// </summary>
        public OptionsForm(bool isAddin)
        {
            InitializeComponent();
            ShowInTaskbar = !isAddin;
            StartPosition = isAddin ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            btnOk.Click += (s, e) => SaveAndClose();
        }

        #region Protected methods

        /// <summary>
        /// Anything but OK (Cancel, the close box, Escape) discards the edits.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogResult != DialogResult.OK)
            {
                Options.ReloadInstance();
            }
        }

        #endregion

        #region Private methods

        private void SaveAndClose()
        {
            // Bound editors write back on validation; the one still focused has not been validated.
            ValidateChildren();
            Options.Instance.Save();
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
