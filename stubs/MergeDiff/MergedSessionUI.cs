// Stand-in for SelsaRen.Common.MergeDiff.UI.MergedSessionUI (the maker's compare and merge view, not
// available): compares two texts (DiffPlex, through LineAligner), shows the aligned sides, counts the
// differences and builds the merged text from the sides checked for each block.
// Control tree (the product walks it by name and position):
// MergedSessionUI > pnlMain > [0] pnlDifference > [0] TextDifferenceUI, [1] NavigationScrollBarUI;
// pnlMain > [1] splitter, [2] DockPanel > pnlMergeContainer > MergedTextUI > TextViewer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using ScintillaNET;
using SelsaRen.Common.MergeDiff.Utils;
using Config = SelsaRen.Common.MergeDiff.Configuration.Configuration;

namespace SelsaRen.Common.MergeDiff.UI
{
    /// <summary>Compares two texts side by side and merges them block by block.</summary>
    public class MergedSessionUI : UserControl
    {
        #region Fields

        private readonly Panel m_pnlMain = new Panel { Name = "pnlMain", Dock = DockStyle.Fill };
        private readonly Panel m_pnlDifference = new Panel { Name = "pnlDifference", Dock = DockStyle.Fill };
        private readonly NavigationScrollBarUI m_navigation = new NavigationScrollBarUI { Name = "navigationScrollBarUI", Dock = DockStyle.Right, Width = 14 };
        private readonly Splitter m_splitter = new Splitter { Name = "splitter", Dock = DockStyle.Bottom };
        private readonly DockPanel m_dockPanel = new DockPanel { Name = "dockPanelMerge", Text = "Merged script", Height = 200 };
        private readonly Panel m_pnlMergeContainer = new Panel { Name = "pnlMergeContainer", Dock = DockStyle.Fill };
        private Encoding m_encoding;
        private DifferenceInputOutput m_differences;
        private string m_leftText;
        private string m_rightText;
        private bool m_characterMode;
        private int m_current = -1;

        #endregion

        #region Constructor

        /// <summary>Creates an empty session that follows Configuration.INSTANCE (re-comparing when UseBlocks changes).</summary>
        public MergedSessionUI()
        {
            InitializeComponent();
            FindNextDiffCommand = new DiffCommand(() => MoveCurrent(1));
            FindPrevDiffCommand = new DiffCommand(() => MoveCurrent(-1));
            TextViewer left = TextDifferenceUI.LeftTextViewer;
            TextViewer right = TextDifferenceUI.RightTextViewer;
            left.CheckAt = row => BlockAt(row)?.Start == row ? BlockAt(row).TakeLeft : (bool?)null;
            right.CheckAt = row => BlockAt(row)?.Start == row ? BlockAt(row).TakeRight : (bool?)null;
            left.CheckClicked = row => ToggleBlock(row, true);
            right.CheckClicked = row => ToggleBlock(row, false);
            left.RowClicked = right.RowClicked = SelectBlockAt;
            left.IsCurrentRow = right.IsCurrentRow = row => m_current >= 0 && m_differences.Blocks[m_current].Contains(row);
            left.CurrentLineChanged += Viewer_CurrentLineChanged;
            right.CurrentLineChanged += Viewer_CurrentLineChanged;
            m_navigation.LineRequested = row => left.ShowLines(row, row);
            m_dockPanel.CustomHeaderButtons.Add(new CustomHeaderButton("Save"));
            m_dockPanel.CustomButtonClick += DockPanel_CustomButtonClick;
            Config.INSTANCE.PropertyChanged += Configuration_PropertyChanged;
            DiffColorCollection.ColorsChanged += DiffColorCollection_ColorsChanged;
            ApplyConfiguration();
        }

        #endregion

        #region Properties

        /// <summary>The side-by-side difference view.</summary>
        public TextDifferenceUI TextDifferenceUI { get; } = new TextDifferenceUI();

        /// <summary>The merged text view (inside the merge dock panel).</summary>
        public MergedTextUI MergedTextUI { get; } = new MergedTextUI();

        /// <summary>The aligned result of the last comparison; setting one shows it.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DifferenceInputOutput DifferenceInputOutput
        {
            get { return m_differences; }
            set
            {
                m_leftText = m_rightText = null;
                Show(value);
            }
        }

        /// <summary>An external difference reader; the stand-in compares by itself and only keeps it.</summary>
        public object DifferenceReader { get; set; }

        /// <summary>Encoding for reading compared files and writing the merge script (UTF-8 when null).</summary>
        public Encoding Encoding
        {
            get { return m_encoding ?? new UTF8Encoding(false); }
            set { m_encoding = value; }
        }

        /// <summary>File SaveMergeScript writes to; when empty it asks for one.</summary>
        public string MergeScriptFilename { get; set; }

        /// <summary>Whether AutosizePanels also gives the merge panel half the height.</summary>
        public bool SetMergePanelSize { get; set; }

        /// <summary>Lines only on the right.</summary>
        public int Additional { get { return m_differences?.Additional ?? 0; } }

        /// <summary>Lines only on the left.</summary>
        public int Missing { get { return m_differences?.Missing ?? 0; } }

        /// <summary>Lines that differ on both sides.</summary>
        public int Modified { get { return m_differences?.Modified ?? 0; } }

        /// <summary>Equal lines.</summary>
        public int Equal { get { return m_differences?.Equal ?? 0; } }

        /// <summary>Index of the current block in DifferenceInputOutput.Blocks, or -1.</summary>
        public int CurrentBlockIndex { get { return m_current; } }

        /// <summary>Makes the next block current and scrolls to it.</summary>
        public DiffCommand FindNextDiffCommand { get; }

        /// <summary>Makes the previous block current and scrolls to it.</summary>
        public DiffCommand FindPrevDiffCommand { get; }

        #endregion

        #region Methods

        /// <summary>Compares two files read with Encoding (blocks as Configuration.UseBlocks says).</summary>
        public void CompareFiles(string leftFile, string rightFile, bool characterMode)
        {
            CompareStrings(File.ReadAllText(leftFile, Encoding), File.ReadAllText(rightFile, Encoding), characterMode, Config.INSTANCE.UseBlocks);
        }

        /// <summary>
        /// Compares two texts, shows them and builds the merge. characterMode: modified lines mark
        /// only their changed characters; useBlocks: each run of changed lines is one merge block.
        /// </summary>
        public void CompareStrings(string left, string right, bool characterMode, bool useBlocks)
        {
            Show(LineAligner.Align(left, right, characterMode, useBlocks));
            m_leftText = left;
            m_rightText = right;
            m_characterMode = characterMode;
        }

        /// <summary>Writes the merged text (equal lines plus each block's checked sides) into the merged view.</summary>
        public void MergeScripts()
        {
            MergedTextUI.TextViewer.ShowText(m_differences == null ? string.Empty : m_differences.GetMergedText());
        }

        /// <summary>Saves the merged text to MergeScriptFilename, or to a file the user picks.</summary>
        public void SaveMergeScript()
        {
            string file = MergeScriptFilename;
            if (string.IsNullOrEmpty(file))
            {
                using (var dialog = new SaveFileDialog { Filter = "SQL scripts (*.sql)|*.sql|All files (*.*)|*.*", DefaultExt = "sql" })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    file = dialog.FileName;
                }
            }
            File.WriteAllText(file, MergedTextUI.TextViewer.ScintillaCtrl.Text, Encoding);
        }

        /// <summary>Toggles whether the current block takes its left lines.</summary>
        public void TakeLeftDifference()
        {
            if (m_current >= 0)
            {
                ToggleBlock(m_differences.Blocks[m_current].Start, true);
            }
        }

        /// <summary>Toggles whether the current block takes its right lines.</summary>
        public void TakeRightDifference()
        {
            if (m_current >= 0)
            {
                ToggleBlock(m_differences.Blocks[m_current].Start, false);
            }
        }

        /// <summary>Checks the left side of every block.</summary>
        public void TakeAllLeftDifferences()
        {
            SetAllChecks(b => b.TakeLeft = true);
        }

        /// <summary>Checks the right side of every block.</summary>
        public void TakeAllRightDifferences()
        {
            SetAllChecks(b => b.TakeRight = true);
        }

        /// <summary>Clears both checks of every block.</summary>
        public void TakeNone()
        {
            SetAllChecks(b => b.TakeLeft = b.TakeRight = false);
        }

        /// <summary>Splits the difference views evenly (and the merge panel, when SetMergePanelSize).</summary>
        public void AutosizePanels()
        {
            SplitContainer split = TextDifferenceUI.SplitContainer;
            if (split.Width - split.SplitterWidth >= split.Panel1MinSize + split.Panel2MinSize)
            {
                split.SplitterDistance = (split.Width - split.SplitterWidth) / 2;
            }
            if (SetMergePanelSize)
            {
                m_dockPanel.Height = Height / 2;
            }
        }

        private void Show(DifferenceInputOutput differences)
        {
            m_differences = differences;
            m_current = -1;
            m_navigation.Differences = differences;
            TextDifferenceUI.LeftTextViewer.ShowRows(differences?.LeftLineList);
            TextDifferenceUI.RightTextViewer.ShowRows(differences?.RightLineList);
            MergeScripts();
        }

        private DifferenceBlock BlockAt(int row)
        {
            return m_differences?.Blocks.FirstOrDefault(b => b.Contains(row));
        }

        private void SelectBlockAt(int row)
        {
            DifferenceBlock block = BlockAt(row);
            m_current = block == null ? -1 : m_differences.Blocks.IndexOf(block);
            RefreshViews();
        }

        private void ToggleBlock(int row, bool left)
        {
            DifferenceBlock block = BlockAt(row);
            if (block == null)
            {
                return;
            }
            if (left)
            {
                block.TakeLeft = !block.TakeLeft;
            }
            else
            {
                block.TakeRight = !block.TakeRight;
            }
            m_current = m_differences.Blocks.IndexOf(block);
            MergeScripts();
            RefreshViews();
        }

        private void SetAllChecks(Action<DifferenceBlock> set)
        {
            if (m_differences == null)
            {
                return;
            }
            foreach (DifferenceBlock block in m_differences.Blocks)
            {
                set(block);
            }
            MergeScripts();
            RefreshViews();
        }

        private void MoveCurrent(int step)
        {
            int count = m_differences?.Blocks.Count ?? 0;
            if (count == 0)
            {
                return;
            }
            m_current = m_current < 0 ? (step > 0 ? 0 : count - 1) : Math.Max(0, Math.Min(count - 1, m_current + step));
            DifferenceBlock block = m_differences.Blocks[m_current];
            MergeScripts();
            TextDifferenceUI.LeftTextViewer.ShowLines(Math.Max(0, block.Start - 3), block.Start + block.Count - 1);
            TextDifferenceUI.RightTextViewer.ShowLines(Math.Max(0, block.Start - 3), block.Start + block.Count - 1);
            MergedTextUI.TextViewer.ShowLines(Math.Max(0, block.MergedLine - 3), block.MergedLine);
            RefreshViews();
        }

        private void RefreshViews()
        {
            TextDifferenceUI.LeftTextViewer.RefreshView();
            TextDifferenceUI.RightTextViewer.RefreshView();
            m_navigation.Invalidate();
        }

        private void ApplyConfiguration()
        {
            Config configuration = Config.INSTANCE;
            m_dockPanel.Visibility = configuration.IsMergePanelVisible ? DockVisibility.Visible : DockVisibility.Hidden;
            m_splitter.Visible = configuration.IsMergePanelVisible;
            foreach (TextViewer viewer in new[] { TextDifferenceUI.LeftTextViewer, TextDifferenceUI.RightTextViewer, MergedTextUI.TextViewer })
            {
                viewer.ScintillaCtrl.WrapMode = configuration.WordWrap ? WrapMode.Word : WrapMode.None;
                viewer.FindEnabled = configuration.FindEnabled;
            }
        }

        private void Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Config.UseBlocks) && m_leftText != null)
            {
                CompareStrings(m_leftText, m_rightText, m_characterMode, Config.INSTANCE.UseBlocks);
            }
            ApplyConfiguration();
        }

        private void DiffColorCollection_ColorsChanged(object sender, EventArgs e)
        {
            RefreshViews();
        }

        /// <summary>Keeps both difference views and the navigation bar on the same first row.</summary>
        private void Viewer_CurrentLineChanged(object sender, EventArgs e)
        {
            TextViewer viewer = (TextViewer)sender;
            m_navigation.VisibleLineCount = viewer.ScintillaCtrl.LinesOnScreen;
            m_navigation.FirstVisibleLineIndex = viewer.FirstVisibleLine;
            TextViewer other = viewer == TextDifferenceUI.LeftTextViewer ? TextDifferenceUI.RightTextViewer : TextDifferenceUI.LeftTextViewer;
            other.ShowLines(viewer.FirstVisibleLine, viewer.FirstVisibleLine);
        }

        private void DockPanel_CustomButtonClick(object sender, ButtonEventArgs e)
        {
            if (e.Button.Properties.Caption == "Save")
            {
                SaveMergeScript();
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Config.INSTANCE.PropertyChanged -= Configuration_PropertyChanged;
                DiffColorCollection.ColorsChanged -= DiffColorCollection_ColorsChanged;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            TextDifferenceUI.Dock = DockStyle.Fill;
            MergedTextUI.Dock = DockStyle.Fill;
            m_dockPanel.Dock = DockingStyle.Bottom;
            m_pnlDifference.Controls.Add(TextDifferenceUI);
            m_pnlDifference.Controls.Add(m_navigation);
            m_pnlMergeContainer.Controls.Add(MergedTextUI);
            m_dockPanel.Controls.Add(m_pnlMergeContainer);
            m_pnlMain.Controls.Add(m_pnlDifference);
            m_pnlMain.Controls.Add(m_splitter);
            m_pnlMain.Controls.Add(m_dockPanel);
            Controls.Add(m_pnlMain);
            Name = "MergedSessionUI";
            Size = new Size(800, 500);
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>A session command.</summary>
    public class DiffCommand
    {
        private readonly Action m_action;

        internal DiffCommand(Action action)
        {
            m_action = action;
        }

        /// <summary>Runs the command.</summary>
        public void Execute()
        {
            m_action();
        }
    }
}
