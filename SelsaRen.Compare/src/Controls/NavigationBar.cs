using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using SelsaRen.Common.Logging;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Compare.Properties;

namespace SelsaRen.Compare.Controls
{
    /// <summary>
    /// Toolbar of the compare tab: one button per action of its CompareControl, plus the merge panel
    /// and word wrap toggles, which write straight into the options. Buttons do nothing while no
    /// CompareControl is set.
    /// </summary>
    public partial class NavigationBar : UserControl
    {
        #region Fields

        private CompareControl m_compareControl;

        #endregion

        public NavigationBar()
        {
            InitializeComponent();

            btnRefresh.Click += (s, e) => m_compareControl?.RefreshScriptComparison();
            btnSwap.Click += (s, e) => m_compareControl?.SwapScripts();
            btnPreviousDiff.Click += (s, e) => m_compareControl?.FindPreviousDiff();
            btnNextDiff.Click += (s, e) => m_compareControl?.FindNextDiff();
            btnTakeLeft.Click += (s, e) => m_compareControl?.TakeLeftDiff();
            btnTakeRight.Click += (s, e) => m_compareControl?.TakeRightDiff();
            btnTakeAllLeft.Click += (s, e) => m_compareControl?.TakeAllLeftDiffs();
            btnTakeAllRight.Click += (s, e) => m_compareControl?.TakeAllRightDiffs();
            btnUncheckAll.Click += (s, e) => m_compareControl?.UncheckAllDiffs();
            btnZoomIn.Click += (s, e) => m_compareControl?.Zoom(true);
            btnZoomOut.Click += (s, e) => m_compareControl?.Zoom(false);
            btnZoomReset.Click += (s, e) => m_compareControl?.ResetZoomFactor();
            btnExport.Click += (s, e) => Export();
            btnColors.Click += (s, e) => m_compareControl?.StartColorsForm();
            btnSaveMerge.Click += (s, e) => m_compareControl?.SaveMergedFile();
            // CheckOnClick has already flipped Checked when Click is raised.
            btnMerge.Click += (s, e) => Options.Instance.MergePanelVisible = btnMerge.Checked;
            btnWordWrap.Click += (s, e) => Options.Instance.WordWrap = btnWordWrap.Checked;
        }

        #region Properties

        /// <summary>
        /// The compare tab the buttons act on. Setting it also shows the current merge panel and
        /// word wrap options on the toggles.
        /// </summary>
        public CompareControl CompareControl
        {
            get { return m_compareControl; }
            set
            {
                m_compareControl = value;
                if (value != null)
                {
                    btnMerge.Checked = Options.Instance.MergePanelVisible;
                    btnWordWrap.Checked = Options.Instance.WordWrap;

                    // The merge panel is also toggled from the add-in's menu: keep the toggle in step.
                    Options options = Options.Instance;
                    options.PropertyChanged += Options_PropertyChanged;
                    Disposed += (s, e) => options.PropertyChanged -= Options_PropertyChanged;
                }
            }
        }

        /// <summary>Toggle of the merge panel (Options.MergePanelVisible).</summary>
        public ToolStripButton MergeBtn
        {
            get { return btnMerge; }
        }

        /// <summary>Toggle of word wrap (Options.WordWrap).</summary>
        public ToolStripButton WordWrapButton
        {
            get { return btnWordWrap; }
        }

        #endregion

        #region Private methods

        private void Options_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Options.MergePanelVisible))
            {
                btnMerge.Checked = ((Options)sender).MergePanelVisible;
            }
        }

        /// <summary>
        /// Exports the comparison to HTML and offers to open the report.
        /// </summary>
        private void Export()
        {
            string fileName;
            if (m_compareControl == null || !m_compareControl.ExportComparison(out fileName))
            {
                return;
            }

            if (MetroMessage.Question(this, Strings.AskToOpenHtmlReportInWebBrowser, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    Process.Start(fileName);
                }
                catch (Exception ex)
                {
                    // No program is registered for .html files (common under Mono).
                    Logger.Exception(ex);
                }
            }
        }

        #endregion
    }
}
