/*
 * Hosts a merge and diff session with a navigation bar, a script header and a bottom bar of
 * difference counts, all created by InitializeComponent. SetControls then reaches into the session
 * UI's child controls by name and index to get its three vertical scroll bars, three Scintilla
 * editors, dock panel and merge editor. It must run before SetDockPanelHeight and before any event
 * wiring, since those fields stay null until it does. Wheel, drag and timer handlers make the
 * scroll bar thumbs glow briefly after a scroll. Public commands forward to the session UI or
 * CompareViewModel, then refresh the bottom bar counts, and Finish reports equality.
 */
using SelsaRen.Common.Extensibility.Enums;
using SelsaRen.Common.Logging;
using SelsaRen.Common.MergeDiff.UI;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Classes;
using SelsaRen.Common.UI.Controls;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Compare.Classes;
using static SelsaRen.Compare.Classes.FolderComparer;
using SelsaRen.Compare.Forms;
using SelsaRen.Compare.Properties;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using ScintillaNET;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using VScrollBar = DevExpress.XtraEditors.VScrollBar;


namespace SelsaRen.Compare
{
    public partial class CompareControl : XtraUserControl
    {
        /// <summary>
        /// One wheel notch in Windows message units; OnMouseWheel scrolls once each time _wheelPos
        /// reaches this value in either direction.
        /// </summary>
        int WHEEL_DELTA = 120; //default value
        /// <summary>
        /// Holds wheel delta collected across events until it reaches plus or minus WHEEL_DELTA; it
        /// is reset to zero after each scroll.
        /// </summary>
        private int _wheelPos = 0;
        private DockPanel dockPanel;
        /// <summary>
        /// True while a scroll bar thumb is held down, so that activateThumb leaves the Pressed
        /// state from StartDragThumb alone.
        /// </summary>
        private bool IsMousedown = false;
        private VScrollBar left;
        Scintilla leftPanel;
        private Classes.CompareViewModel m_compareViewModel;

        private VScrollBar merge;
        Scintilla mergePanel;
        private VScrollBar right;
        Scintilla rightPanel;
        TextEditor sqlMerge;
        /// <summary>
        /// Created in SetControls with a 100 ms interval; it puts the thumbs back to Normal once
        /// scrolling has been idle that long.
        /// </summary>
        private DispatcherTimer timer;

        public CompareControl()
        {
            InitializeComponent();

            mergedSessionUI1.MergedTextUI.AllowTextChanges = false;
            m_compareViewModel = new Classes.CompareViewModel(mergedSessionUI1);

            scriptDetailsBoth1.OnCompareLoadedFile += ScriptDetailsBoth1_OnCompareLoadedFile;
            // Assigned with = rather than added with +=, so this handler takes the place of
            // whatever delegate was held before.
            Options.OptionsChanged = UpdateOptions;

            SetControls();

            SetDockPanelHeight();

            dockPanel.MouseClick += DisableDockPanelCaptionBackColor;
            dockPanel.CustomButtonClick += EnableDockPanelCaptionBackColor;

            timer.Tick += timer_Tick;

            left.ValueChanged += activateThumb;
            right.ValueChanged += activateThumb;
            merge.ValueChanged += activateThumb;

            // Wheel events on the three inner editors scroll 3 lines per notch; the two session
            // views below use 6.
            leftPanel.MouseWheel += (s, e) => OnMouseWheel(s, e, 3);
            rightPanel.MouseWheel += (s, e) => OnMouseWheel(s, e, 3);
            mergePanel.MouseWheel += (s, e) => OnMouseWheel(s, e, 3);

            mergedSessionUI1.TextDifferenceUI.MouseWheel += (s, e) => OnMouseWheel(s, e, 6);
            mergedSessionUI1.MergedTextUI.MouseWheel += (s, e) => OnMouseWheel(s, e, 6);

            left.MouseDown += StartDragThumb;
            left.MouseUp += EndDragThumb;

            right.MouseDown += StartDragThumb;
            right.MouseUp += EndDragThumb;

            merge.MouseDown += StartDragThumb;
            merge.MouseUp += EndDragThumb;

            // When either side's current line changes, UpdateScrollBar moves both viewers to the
            // navigation bar's first visible line.
            mergedSessionUI1.TextDifferenceUI.LeftTextViewer.CurrentLineChanged += UpdateScrollBar;
            mergedSessionUI1.TextDifferenceUI.RightTextViewer.CurrentLineChanged += UpdateScrollBar;

            // Applies the current options once at startup, with the same handler that later option
            // changes call.
            UpdateOptions(null, null);
            navigationBarControl1.CompareControl = this;

            SelsaRen.Common.MergeDiff.UI.ColorsForm.OnDefaultColorsRequested += () => Options.GetDefaultColorsCollection();
        }

        #region Public methods

        public void ApplyTheme(Theme theme)
        {
            GuiThemes guiThemes;
            // Theme.OfficeBlue and Theme.OfficeDark each get their own skin name; every other
            // value falls to the default skin.
            switch (theme)
            {
                case Theme.OfficeBlue:
                    guiThemes = new GuiThemes("Office 2013");
                    break;
                case Theme.OfficeDark:
                    guiThemes = new GuiThemes("Visual Studio 2013 Dark");
                    break;
                default:
                    guiThemes = new GuiThemes("Visual Studio 2013 Blue");
                    break;
            }

            Theming.ApplyThemes(guiThemes);

            UpdateStatusBar(theme);
        }

        public void AutosizePanels()
        {
            mergedSessionUI1.AutosizePanels();
        }

        public bool CheckScriptEquality()
        {
            // True only when both sides are loaded and there are no additional, missing or
            // modified lines; the Equal count plays no part.
            if (!Comparer.IsEmptyComparison && mergedSessionUI1.Additional == 0 && mergedSessionUI1.Missing == 0 &&
                mergedSessionUI1.Modified == 0)
            {
                return true;
            }

            return false;
        }

        public void CompareFiles(string fileLeft, string fileRight)
        {
            mergedSessionUI1.CompareFiles(fileLeft, fileRight, true);

            // && binds tighter than ||, so the four clauses reduce to: the left side has a
            // datasource or a script, and the right side has a datasource or a script. For
            // example, a left script with a right datasource passes. If either side is blank, the
            // bottom bar keeps its old counts.
            if (!string.IsNullOrWhiteSpace(Comparer.LeftDatasource) &&
                !string.IsNullOrWhiteSpace(Comparer.RightDatasource) ||
                !string.IsNullOrWhiteSpace(Comparer.LeftScript) && !string.IsNullOrWhiteSpace(Comparer.RightScript) ||
                !string.IsNullOrWhiteSpace(Comparer.LeftScript) &&
                !string.IsNullOrWhiteSpace(Comparer.RightDatasource) ||
                !string.IsNullOrWhiteSpace(Comparer.LeftDatasource) && !string.IsNullOrWhiteSpace(Comparer.RightScript))
            {
                bottomBar1.UpdateDiffInfo(mergedSessionUI1.Additional, mergedSessionUI1.Modified,
                    mergedSessionUI1.Missing, mergedSessionUI1.Equal);
            }
        }

        public void CompareStrings()
        {
            // Order matters: the view model compares first, then the counts and header are read
            // from the new result, then Finish reports equality.
            m_compareViewModel.CompareStrings();

            bottomBar1.UpdateDiffInfo(mergedSessionUI1.Additional, mergedSessionUI1.Modified, mergedSessionUI1.Missing,
                mergedSessionUI1.Equal);
            scriptDetailsBoth1.UpdateUI();
            Finish();
        }

        public bool ExportComparison(out string fileName)
        {
            // fileName stays empty unless ExportToHTML sets it. An exception is logged and the
            // method falls through to return false.
            fileName = string.Empty;
            if (!SelsaRen.Compare.Classes.Comparer.IsEmptyComparison)
            {
                try
                {
                    return m_compareViewModel.ExportToHTML(out fileName);
                }
                catch (Exception ex)
                {
                    Logger.Exception(ex);
                }
            }
            else
            {
                XtraMessageBox.Show(this, Strings.BothSidesNeedToBeLoaded, "SelsaRen Compare",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return false;
        }

        public void FindNextDiff()
        {
            mergedSessionUI1.FindNextDiffCommand.Execute();
        }

        public void FindPreviousDiff()
        {
            mergedSessionUI1.FindPrevDiffCommand.Execute();
        }

        public void RefreshScriptComparison()
        {
            // A datasource with an extension, such as a.sql, is treated as a file path and read
            // again from disk. A datasource without one keeps the script text it already has.
            if (Path.HasExtension(Comparer.LeftDatasource))
            {
                Comparer.LeftScript = Utils.Read(Comparer.LeftDatasource);
            }

            if (Path.HasExtension(Comparer.RightDatasource))
            {
                Comparer.RightScript = Utils.Read(Comparer.RightDatasource);
            }

            // Refresh can change the merge button, so its state is saved and restored afterwards,
            // and also written into the options.
            var mergeState = navigationBarControl1.MergeBtn.Checked;

            m_compareViewModel.Refresh();

            Options.Instance.MergePanelVisible = navigationBarControl1.MergeBtn.Checked = mergeState;
            bottomBar1.UpdateDiffInfo(mergedSessionUI1.Additional, mergedSessionUI1.Modified, mergedSessionUI1.Missing, mergedSessionUI1.Equal);

            Finish();
        }

        public void ResetRecentFileDropdowns()
        {
        }

        public void SaveMergedFile()
        {
            mergedSessionUI1.SaveMergeScript();
        }

        public void StartColorsForm()
        {
            m_compareViewModel.StartColorsForm();
        }

        public void SwapScripts()
        {
            m_compareViewModel.SwapScripts();
            bottomBar1.UpdateDiffInfo(mergedSessionUI1.Additional, mergedSessionUI1.Modified, mergedSessionUI1.Missing, mergedSessionUI1.Equal);
            scriptDetailsBoth1.UpdateUI();
        }

        public void TakeAllLeftDiffs()
        {
            // The bulk take and uncheck commands do nothing while the merge panel is hidden. The
            // hotkeys in ProcessCmdKey call the session UI without this check.
            if (Options.Instance.MergePanelVisible)
            {
                mergedSessionUI1.TakeAllLeftDifferences();
            }
        }

        public void TakeAllRightDiffs()
        {
            if (Options.Instance.MergePanelVisible)
            {
                mergedSessionUI1.TakeAllRightDifferences();
            }
        }

        public void TakeLeftDiff()
        {
            mergedSessionUI1.TakeLeftDifference();
        }

        public void TakeRightDiff()
        {
            mergedSessionUI1.TakeRightDifference();
        }

        public void UncheckAllDiffs()
        {
            if (Options.Instance.MergePanelVisible)
            {
                mergedSessionUI1.TakeNone();
            }
        }

        public void UpdateStatusBar(Theme theme)
        {
            // The two Office themes use one status bar color and every other theme uses a darker
            // one; the label icons are reloaded either way.
            if (theme == Theme.OfficeBlue || theme == Theme.OfficeDark)
            {
                bottomBar1.BackColor = Color.FromArgb(255, 0, 122, 204);
            }
            else
            {
                bottomBar1.BackColor = Color.FromArgb(255, 27, 41, 62);
            }

            UpdateIcons();
        }

        public void Zoom(bool isZoomIn)
        {
            // Only the left Scintilla editor's zoom is changed here.
            if (isZoomIn)
            {
                mergedSessionUI1.TextDifferenceUI.LeftScintilla.ZoomIn();
            }
            else
            {
                mergedSessionUI1.TextDifferenceUI.LeftScintilla.ZoomOut();
            }
        }

        #endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The first hotkey that matches decides the outcome. If its shortcut is switched off,
            // none of the later branches are tried and the key goes to base.ProcessCmdKey.
            if (keyData.IsValidHotKey())
            {
                if (keyData.IsHotKeyMatch(Options.Instance.PrevDiffHotKey))
                {
                    if (Options.Instance.PrevDiffShortcutChecked)
                    {
                        mergedSessionUI1.FindPrevDiffCommand.Execute();
                        return true;
                    }
                }
                else if (keyData.IsHotKeyMatch(Options.Instance.NextDiffHotKey))
                {
                    if (Options.Instance.NextDiffShortcutChecked)
                    {
                        mergedSessionUI1.FindNextDiffCommand.Execute();
                        return true;
                    }
                }
                else if (keyData.IsHotKeyMatch(Options.Instance.RefreshHotKey))
                {
                    if (Options.Instance.RefreshShortcutChecked)
                    {
                        // Shows the progress overlay with a single step, then compares the scripts
                        // already held in memory. Unlike RefreshScriptComparison, it does not read
                        // the files again.
                        OverlayProgressInfo.Instance.ProgressSteps =
                            new System.Collections.Generic.List<string> { Strings.RefreshingDataSources };
                        OverlayProgressBar.ShowProgress(true);
                        mergedSessionUI1.CompareStrings(Comparer.LeftScript, Comparer.RightScript, false, false);
                        OverlayProgressBar.StopProgress();
                        return true;
                    }
                }
                else if (keyData.IsHotKeyMatch(Options.Instance.CheckSourceDiffHotKey))
                {
                    if (Options.Instance.CheckSourceDiffShortcutChecked)
                    {
                        mergedSessionUI1.TakeAllLeftDifferences();
                        return true;
                    }
                }
                else if (keyData.IsHotKeyMatch(Options.Instance.CheckTargetDiffHotKey))
                {
                    if (Options.Instance.CheckTargetDiffShortcutChecked)
                    {
                        mergedSessionUI1.TakeAllRightDifferences();
                        return true;
                    }
                }
                else if (keyData.IsHotKeyMatch(Options.Instance.SearchHotKey))
                {
                    if (Options.Instance.SearchShortcutChecked)
                    {
                        // Toggles the find feature on or off each time the search hotkey is
                        // pressed.
                        Options.Instance.FindEnabled = !Options.Instance.FindEnabled;
                        return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        internal void ResetZoomFactor()
        {
            // In Scintilla, a zoom of 0 is the unzoomed text size.
            mergedSessionUI1.TextDifferenceUI.LeftScintilla.Zoom = 0;
        }

        private void activateThumb(object s, EventArgs e)
        {
            // Runs for programmatic and wheel scrolls as well as user ones. Unless a thumb is
            // being dragged, all three thumbs turn Hot. Stopping and starting the timer restarts
            // its 100 ms interval, so the glow lasts until scrolling pauses.
            if (!IsMousedown)
            {
                (left as IScrollBar).ViewInfo.State = DevExpress.XtraEditors.ViewInfo.ScrollBarState.ThumbHot;
                (right as IScrollBar).ViewInfo.State = DevExpress.XtraEditors.ViewInfo.ScrollBarState.ThumbHot;
                (merge as IScrollBar).ViewInfo.State = DevExpress.XtraEditors.ViewInfo.ScrollBarState.ThumbHot;
                timer.Stop();
                timer.Start();
            }
        }

        private void DisableDockPanelCaptionBackColor(object sender, MouseEventArgs e)
        {
            // The Save header button is found by its caption, so a change to that caption stops
            // this handler from matching it.
            var saveButton = dockPanel.CustomHeaderButtons.FirstOrDefault(o => o.Properties.Caption == "Save");

            var hotButton = dockPanel.CustomHeaderButtons.Owner.Handler.HotButton;

            // When the click lands on the Save button, focus is cleared and the UI thread blocks
            // for 100 ms.
            if (hotButton != null && hotButton.Equals(saveButton))
            {
                ActiveControl = null;                
                Thread.Sleep(100);
            }
        }

        private void EnableDockPanelCaptionBackColor(object sender, ButtonEventArgs e)
        {
            // After a Save click on a docked panel, focus goes to the left editor first, and then
            // the merge editor becomes the active control. A floating panel is left alone.
            if (e.Button.Properties.Caption == "Save")
            {
                if(dockPanel.Dock != DockingStyle.Float)
                {
                    leftPanel.Focus();
                    ActiveControl = mergePanel;
                }
                
            }
        }

        private void EndDragThumb(object sender, MouseEventArgs e)
        {
            (sender as IScrollBar).ViewInfo.State = DevExpress.XtraEditors.ViewInfo.ScrollBarState.Normal;
            IsMousedown = false;
        }

        private void Finish()
        {
            // Script comparisons let the view model check equality. Folder comparisons show a
            // message when every result is Equal, and All also returns true for an empty result
            // list. Other comparison types do nothing here.
            switch (m_compareViewModel.ComparisonType)
            {
                case Classes.Enums.ComparisonType.Script:
                    m_compareViewModel.CheckEquality();
                    break;
                case Classes.Enums.ComparisonType.Folder:
                    if (m_compareViewModel.FolderCompareResults.CmpResult.All(
                        c => c.ComparisonResult == ComparisonResult.Equal))
                    {
                        MetroMessage.Info(this, "Compared folders are equal");
                    }

                    break;
            }
        }

        private void OnMouseWheel(object sender, MouseEventArgs e, int lines)
        {
            // Example: with a high-resolution wheel giving deltas of 60, the first event leaves
            // _wheelPos at 60 and the second reaches 120 and scrolls. A positive delta, meaning
            // wheel up, scrolls by -lines. Each event scrolls at most once, and the reset drops
            // any remainder beyond the threshold.
            _wheelPos += e.Delta;
            if (_wheelPos >= WHEEL_DELTA)
            {
                ScrollLine(-lines);
                _wheelPos = 0;
            }
            if (_wheelPos <= -WHEEL_DELTA)
            {
                ScrollLine(lines);
                _wheelPos = 0;
            }
            // Repaints the whole control after every wheel event, whether or not it scrolled.
            Refresh();
        }

        private void ScriptDetailsBoth1_OnCompareLoadedFile()
        {
            // A file loaded through the header triggers a full compare, then the merge script is
            // rebuilt from the new result.
            CompareStrings();
            mergedSessionUI1.MergeScripts();            
        }

        private void ScrollLine(int numLines)
        {
            // Moves only the left scroll bar, clamped to its range. With Value 10, SmallChange 1
            // and numLines -3, it gives 7. With Value 1 it stops at Minimum rather than going to
            // -2.
            left.Value = Math.Max(left.Minimum,
                Math.Min(left.Maximum, left.Value + left.SmallChange * numLines));
        }

        private void SetControls()
        {
            // Each lookup takes the first control named VScrollBar and the third child of tlpMain.
            // Find(...)[0] throws IndexOutOfRangeException if the session UI has no such control.
            merge = mergedSessionUI1.MergedTextUI.TextViewer.Controls.Find("VScrollBar", true)[0] as VScrollBar;
            left = mergedSessionUI1.TextDifferenceUI.LeftTextViewer.Controls.Find("VScrollBar", true)[0] as VScrollBar;
            right = mergedSessionUI1.TextDifferenceUI.RightTextViewer.Controls.Find("VScrollBar", true)[0] as VScrollBar;
            mergePanel = mergedSessionUI1.MergedTextUI.TextViewer.Controls.Find("tlpMain", true)[0].Controls[2] as Scintilla;
            rightPanel = mergedSessionUI1.TextDifferenceUI.RightTextViewer.Controls.Find("tlpMain", true)[0].Controls[2] as Scintilla;
            leftPanel = mergedSessionUI1.TextDifferenceUI.LeftTextViewer.Controls.Find("tlpMain", true)[0].Controls[2] as Scintilla;
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(100);
            // The dock panel and the merge TextEditor are found by walking up a fixed number of
            // parents; the as casts give null if the nesting is different.
            dockPanel = mergedSessionUI1.MergedTextUI.Parent.Parent as DockPanel;
            sqlMerge = mergedSessionUI1.MergedTextUI.TextViewer.ScintillaCtrl.Parent.Parent.Parent as TextEditor;

            var splitContainer = mergedSessionUI1.TextDifferenceUI.Controls["pnlAxMetro"].Controls["splitContainer1"] as
                SplitContainer;
            // Both halves of the side-by-side splitter keep at least 100 pixels, scaled for the
            // current DPI.
            splitContainer.Panel1MinSize = splitContainer.Panel2MinSize = HighDpi.GetSizeDpiScaled(100);

            (right.Parent as TableLayoutPanel).AutoScroll = (merge.Parent as TableLayoutPanel).AutoScroll =
                (left.Parent as TableLayoutPanel).AutoScroll = true;
        }

        private void SetDockPanelHeight()
        {
            // The panel is made visible for a moment so that its new size, half the session
            // height, takes effect; its saved visibility is then put back.
            var savedVisibility = dockPanel.Visibility;
            dockPanel.Visibility = DockVisibility.Visible;
            dockPanel.Size = new Size(mergedSessionUI1.TextDifferenceUI.Width, mergedSessionUI1.Height / 2);
            dockPanel.Visibility = savedVisibility;
            // Pins the merge scroll bar to the right edge of the merge editor, inside the margins
            // of the text viewer and merged UI, and makes it as tall as the editor minus the
            // viewer's bottom margin.
            merge.Location = new Point(sqlMerge.Right - merge.Width - mergedSessionUI1.MergedTextUI.TextViewer.Margin.Right - mergedSessionUI1.MergedTextUI.Margin.Right, 0);
            merge.Height = sqlMerge.Height - mergedSessionUI1.MergedTextUI.TextViewer.Margin.Bottom;
        }

        private void StartDragThumb(object sender, MouseEventArgs e)
        {
            (sender as IScrollBar).ViewInfo.State = DevExpress.XtraEditors.ViewInfo.ScrollBarState.ThumbPressed;
            IsMousedown = true;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            (sender as DispatcherTimer).Stop();
            (left as IScrollBar).ViewInfo.State = DevExpress.XtraEditors.ViewInfo.ScrollBarState.Normal;
            (right as IScrollBar).ViewInfo.State = DevExpress.XtraEditors.ViewInfo.ScrollBarState.Normal;
            (merge as IScrollBar).ViewInfo.State = DevExpress.XtraEditors.ViewInfo.ScrollBarState.Normal;
            left.Refresh();
            right.Refresh();
            merge.Refresh();
        }

        private void UpdateIcons()
        {
            bottomBar1.ForeColor = Color.White;

            // The labels are found by name anywhere in the bottom bar; a missing name throws when
            // [0] is indexed.
            var lblMissing = bottomBar1.Controls.Find("lblMissing", true)[0] as LabelControl;
            var lblAdditional = bottomBar1.Controls.Find("lblAdditional", true)[0] as LabelControl;
            var lblDifferent = bottomBar1.Controls.Find("lblDifferent", true)[0] as LabelControl;
            var lblEqual = bottomBar1.Controls.Find("lblEqual", true)[0] as LabelControl;

            lblDifferent.ImageOptions.Image = Icons.Operator50.Small();
            lblMissing.ImageOptions.Image = Icons.Missing16.Small();
            lblAdditional.ImageOptions.Image = Icons.Additional16.Small();
            lblEqual.ImageOptions.Image = Icons.Equal16.Small();
        }

        private void UpdateOptions(object sender, EventArgs e)
        {
            // Changes made while the control is hidden are not applied here.
            if(!Visible)
            {
                return;
            }
            navigationBarControl1.WordWrapButton.Checked = Options.Instance.WordWrap;
            mergedSessionUI1.Encoding = Options.Instance.Encoding;
        }

        private void UpdateScrollBar(object s, EventArgs e)
        {
            // Reads the first visible line from the session UI's navigation scroll bar at a fixed
            // child path. Showing that same line in both viewers keeps the left and right sides
            // aligned.
            var index = (this.mergedSessionUI1.Controls[0].Controls[0].Controls[1] as NavigationScrollBarUI).FirstVisibleLineIndex;

            mergedSessionUI1.TextDifferenceUI.LeftTextViewer.ShowLines(index, index);
            mergedSessionUI1.TextDifferenceUI.RightTextViewer.ShowLines(index, index);
        }
    }
}
