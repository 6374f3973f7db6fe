/*
 * Checks the command line, stores the two folders in Comparer's static datasources and builds one
 * CompareViewModel set to folder comparison. Two FolderDetails trees share that view model through
 * the static fields, and each forwards its expand, collapse and scroll events to the other.
 * Compare runs when the form loads and again whenever either side loads a file. Each run fills
 * both trees from the same FolderCompareResults.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Menu;
using SelsaRen.Common.MergeDiff.UI;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.Controls;

namespace SelsaRen.Compare.Examples
{
    /// <summary>
    /// Two FolderDetails side by side for the folders given on the command line, compared by a
    /// FolderComparer through CompareViewModel as the product does, with each side mirroring the
    /// other's expanding, collapsing and scrolling.
    /// </summary>
    public static class Program
    {
        #region Fields

        private static CompareViewModel s_compareViewModel;
        private static FolderDetails s_left;
        private static FolderDetails s_right;

        #endregion

        #region Methods

        /// <summary>
        /// FolderDetailsExample.exe &lt;left folder&gt; &lt;right folder&gt;
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // One argument, three arguments or a folder that does not exist all end here with exit
            // code 1, before any window opens.
            if (args.Length != 2 || !Directory.Exists(args[0]) || !Directory.Exists(args[1]))
            {
                Console.Error.WriteLine("Usage: FolderDetailsExample.exe <left folder> <right folder> (both must exist)");
                return 1;
            }

            // Compare works on the folders Comparer holds, so these must be set before the form's
            // Load event triggers the first comparison.
            Comparer.LeftDatasource = args[0];
            Comparer.RightDatasource = args[1];
            s_compareViewModel = new CompareViewModel(new MergedSessionUI()) { ComparisonType = ComparisonType.Folder };

            s_left = new FolderDetails { Dock = DockStyle.Fill };
            s_right = new FolderDetails { Dock = DockStyle.Fill };
            // Each side replays the other's expanding, collapsing and scrolling, so the two trees
            // stay in step.
            s_left.OnExpandCollapse += s_right.ExpandCollapse;
            s_right.OnExpandCollapse += s_left.ExpandCollapse;
            s_left.OnVerticalScroll += s_right.ScrollToNode;
            s_right.OnVerticalScroll += s_left.ScrollToNode;
            // A file loaded on either side reruns the whole comparison and refreshes both trees,
            // not just the side that changed.
            s_left.OnFileLoaded += Compare;
            s_right.OnFileLoaded += Compare;
            s_left.OnNodeMenuRequested += NodeMenu;
            s_right.OnNodeMenuRequested += NodeMenu;

            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            panel.Controls.Add(s_left, 0, 0);
            panel.Controls.Add(s_right, 1, 0);

            Form form = new Form { Text = "FolderDetails example", Width = 1200, Height = 700 };
            form.Controls.Add(panel);
            // The first comparison waits for Load, so it runs only once the trees are in the form.
            form.Load += (s, e) => Compare();
            form.Resize += (s, e) => { s_left.FitColumns(); s_right.FitColumns(); };
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// Compares the two folders Comparer holds and shows each side's tree.
        /// </summary>
        private static void Compare()
        {
            s_compareViewModel.Compare();
            // Both sides get the same result set; the ScriptType argument picks which side of each
            // result a tree shows.
            s_left.SetDataSource(s_compareViewModel.FolderCompareResults, ScriptType.Left);
            s_right.SetDataSource(s_compareViewModel.FolderCompareResults, ScriptType.Right);
            s_left.UpdateUI();
            s_right.UpdateUI();
        }

        /// <summary>
        /// The right-click menu; its first item concerns the clicked rows, so FolderDetails drops
        /// it when the click is on empty space.
        /// </summary>
        private static TreeListMenu NodeMenu(FolderDetails folderDetails, TreeListMenu menu)
        {
            // Which tree raised the menu decides the paths shown: the left tree lists SourcePath
            // and the right tree lists DestinationPath.
            menu.Items.Add("Show selected files", null, (s, e) => MessageBox.Show(string.Join(Environment.NewLine,
                folderDetails.SelectedFiles.Select(f => folderDetails == s_left ? f.SourcePath : f.DestinationPath)), "Selected files"));
            menu.Items.Add("Select all", null, (s, e) => folderDetails.SelectAll());
            menu.Items.Add("Next difference", null, (s, e) => folderDetails.NextDifferenceItem());
            menu.Items.Add("Previous difference", null, (s, e) => folderDetails.PrevDifferenceItem());
            menu.Items.Add("Find panel", null, (s, e) => folderDetails.IsFindPanelVisible = !folderDetails.IsFindPanelVisible);
            menu.Items.Add("Fit columns to contents", null, (s, e) => folderDetails.AutoSizeGrid());
            // The same menu instance is returned, with these items added after any it already
            // held.
            return menu;
        }

        #endregion
    }
}
