using System.Windows.Forms;

namespace SelsaRen.Compare.Controls
{
    /// <summary>
    /// Status bar of the compare tab: the number of missing, additional, different and equal lines.
    /// CompareControl finds the four labels by name to give them their icons.
    /// </summary>
    public partial class BottomBar : UserControl
    {
        public BottomBar()
        {
            InitializeComponent();
            UpdateDiffInfo(0, 0, 0, 0);
        }

        #region Public methods

        /// <summary>
        /// Shows the counts, e.g. "Missing: 3".
        /// </summary>
        public void UpdateDiffInfo(int additional, int modified, int missing, int equal)
        {
            lblMissing.Text = $"Missing: {missing}";
            lblAdditional.Text = $"Additional: {additional}";
            lblDifferent.Text = $"Different: {modified}";
            lblEqual.Text = $"Equal: {equal}";
        }

        #endregion
    }
}
