/*
 * Runs a folder comparison and checks how FolderDetails shows each side of it as a tree. Show
 * builds the fixture folders, resets the shared Comparer and Options state, compares left against
 * right through CompareViewModel and binds the same results to a left and a right FolderDetails.
 * The helpers read the control's inner TreeList directly: Rows walks visible rows, Cell reads a
 * drawn cell by column caption, and Node finds a row by its full path key. Every test starts from
 * Show, so each one gets freshly compared folders and default settings apart from the
 * different-only flag.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using SelsaRen.Common.MergeDiff.UI;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.Controls;
using Xunit;
using static SelsaRen.Compare.Classes.FolderComparer;

namespace SelsaRen.Compare.Tests.Folder
{
    /// <summary>One side of a folder comparison as a tree (FolderDetails), on the folders FolderCliTests makes.</summary>
    public class FolderDetailsTests
    {
        #region Helpers

        /// <summary>Compares left and right as the product does and shows each side in a FolderDetails.</summary>
        private static (FolderDetails Left, FolderDetails Right, string Root) Show(bool showDifferentOnly = false)
        {
            string root = FolderCliTests.MakeFolders();
            // Reset reloads Options.Instance from defaults, so the different-only flag must be set
            // after it or it would be lost.
            TestEnvironment.Reset();
            Options.Instance.ShowDifferentFilesOnly = showDifferentOnly;
            Comparer.LeftDatasource = Path.Combine(root, "left");
            Comparer.RightDatasource = Path.Combine(root, "right");
            // Compare reads the Comparer data sources set just above, so they must be in place
            // before this call.
            CompareViewModel model = new CompareViewModel(new MergedSessionUI()) { ComparisonType = ComparisonType.Folder };
            model.Compare();
            FolderDetails left = new FolderDetails();
            FolderDetails right = new FolderDetails();
            // Both controls get the same result set, and the ScriptType tells each control which
            // side of each result to draw.
            left.SetDataSource(model.FolderCompareResults, ScriptType.Left);
            right.SetDataSource(model.FolderCompareResults, ScriptType.Right);
            return (left, right, root);
        }

        /// <summary>
        /// Single throws if the control holds no TreeList or more than one, so a change in the
        /// control's layout fails here first.
        /// </summary>
        private static TreeList Tree(FolderDetails details) => details.Controls.OfType<TreeList>().Single();

        private static List<TreeListNode> Rows(FolderDetails details)
        {
            var rows = new List<TreeListNode>();
            // GetNodeByVisibleIndex returns null past the last drawn row, which ends the loop.
            // Children of collapsed folders are not visible, so they are not counted: with sub
            // collapsed, the left side gives eight rows.
            for (int i = 0; Tree(details).GetNodeByVisibleIndex(i) != null; i++)
            {
                rows.Add(Tree(details).GetNodeByVisibleIndex(i));
            }
            return rows;
        }

        private static DisplayCell Cell(FolderDetails details, TreeListNode node, string caption)
        {
            // First throws if no column has this caption, so a renamed column fails the test
            // instead of reading the wrong cell.
            return Tree(details).GetDisplayCell(node, Tree(details).Columns.First(c => c.Caption == caption));
        }

        /// <summary>The shown names of the drawn rows.</summary>
        private static string[] Names(FolderDetails details) => Rows(details).Select(n => Cell(details, n, "Name").Text).ToArray();

        private static TreeListNode Node(FolderDetails details, string root, string side, string name)
        {
            // The key is the full path under one side, for example root/left/sub/deep/d.txt. A row
            // missing on this side is still found by the other side's path, as when the right
            // control looks up onlyleft.txt under "left".
            return Tree(details).FindNodeByKeyID(Path.Combine(root, side, name));
        }

        private static string FocusedName(FolderDetails details)
        {
            // The focused node's row is a FileSystemComparizonResult, and only the file name of
            // its SourcePath is returned.
            return Path.GetFileName(((FileSystemComparizonResult)Tree(details).GetRow(Tree(details).FocusedNode.Id)).SourcePath);
        }

        #endregion

        [Fact]
        public void EachSideShowsItsTreeWithNamesSizesDatesAndColours()
        {
            var (left, right, root) = Show();

            // Rows missing on a side stay as blank rows, so both sides line up.
            Assert.Equal(new[] { "sub", "onlyleftdir", "", "changed.txt", "onlyleft.txt", "", "e.txt", "same.txt" }, Names(left));
            Assert.Equal(new[] { "sub", "", "onlyrightdir", "changed.txt", "", "onlyright.txt", "e.txt", "same.txt" }, Names(right));
            TreeListNode sub = Node(left, root, "left", "sub");
            // Expanding sub inserts its children right after it, which pushes onlyleftdir from
            // index 1 to index 5.
            sub.Expand();
            Assert.Equal(new[] { "sub", "deep", "s.txt", "l2.txt", "eq.txt", "onlyleftdir" }, Names(left).Take(6));
            // Row 2 is s.txt, so this checks that it hangs under sub. The next line shows that
            // deep (row 1) holds d.txt even though deep itself stays collapsed.
            Assert.Same(sub, Rows(left)[2].ParentNode);
            Assert.Same(Rows(left)[1], Node(left, root, "left", "sub/deep/d.txt").ParentNode);

            TreeListNode changed = Node(left, root, "left", "changed.txt");
            Assert.Equal("1 B", Cell(left, changed, "Size").Text);
            Assert.Equal("2 B", Cell(right, Node(right, root, "right", "changed.txt"), "Size").Text);
            Assert.NotEqual("", Cell(left, changed, "Modified date").Text);
            Assert.NotNull(Cell(left, changed, "Name").Image);
            // Folder rows draw neither a size nor a date.
            Assert.Equal("", Cell(left, sub, "Size").Text + Cell(left, sub, "Modified date").Text);
            TreeListNode onlyLeftOnRight = Node(right, root, "left", "onlyleft.txt");
            // The blank row on the right for a left-only file has no size and no date either.
            Assert.Equal("", Cell(right, onlyLeftOnRight, "Size").Text + Cell(right, onlyLeftOnRight, "Modified date").Text);

            // Changed files use the different colour. A left-only row uses the missing colour on
            // both sides, and a right-only row on the right uses the additional colour.
            Assert.Equal(Options.Instance.DifferentDiffColor, Cell(left, changed, "Name").ForeColor);
            Assert.Equal(Options.Instance.MissingDiffColor, Cell(left, Node(left, root, "left", "onlyleft.txt"), "Name").ForeColor);
            Assert.Equal(Options.Instance.MissingDiffColor, Cell(right, onlyLeftOnRight, "Name").ForeColor);
            Assert.Equal(Options.Instance.AdditionalDiffColor, Cell(right, Node(right, root, "right", "onlyright.txt"), "Name").ForeColor);
        }

        [Fact]
        public void ShowDifferentFilesOnlyHidesEqualRows()
        {
            var (left, _, root) = Show(showDifferentOnly: true);
            Node(left, root, "left", "sub").Expand();

            // Compared with the full list, deep, eq.txt, e.txt and same.txt are not drawn, while
            // the blank rows for one-sided entries stay.
            Assert.Equal(new[] { "sub", "s.txt", "l2.txt", "onlyleftdir", "", "changed.txt", "onlyleft.txt", "" }, Names(left));
        }

        [Fact]
        public void NextAndPreviousDifferenceSkipEqualRowsWithoutWrapping()
        {
            var (left, _, root) = Show();

            // Sub was never expanded here, yet the first difference reached is s.txt inside it.
            // After that the steps go to l2.txt and back again.
            left.NextDifferenceItem();
            Assert.Equal("s.txt", FocusedName(left));
            left.NextDifferenceItem();
            Assert.Equal("l2.txt", FocusedName(left));
            left.PrevDifferenceItem();
            Assert.Equal("s.txt", FocusedName(left));

            Tree(left).FocusedNode = Node(left, root, "left", "same.txt");
            // same.txt is the last row, so stepping forward leaves the focus where it is rather
            // than wrapping to the top. Stepping back then skips the equal e.txt.
            left.NextDifferenceItem();
            Assert.Equal("same.txt", FocusedName(left));
            left.PrevDifferenceItem();
            Assert.Equal("onlyright.txt", FocusedName(left));
        }

        [Fact]
        public void SelectedFilesExpandFoldersOnceAndLeaveOutRowsMissingOnThisSide()
        {
            var (left, right, root) = Show();

            Tree(left).FocusedNode = Node(left, root, "left", "onlyleftdir");
            // Selecting a folder gives the folder itself, then its contents recursively.
            Assert.Equal(new[] { "onlyleftdir", "inner", "x.txt" }, left.SelectedFiles.Select(f => Path.GetFileName(f.SourcePath)));
            Tree(right).FocusedNode = Node(right, root, "left", "onlyleftdir");
            // On the right, onlyleftdir is only a blank row, so selecting it gives nothing.
            Assert.Empty(right.SelectedFiles);

            // With sub expanded, its rows are selected both directly and through sub.
            Node(left, root, "left", "sub").Expand();
            left.SelectAll();
            List<FileSystemComparizonResult> all = left.SelectedFiles;
            // The 13 results include the expanded sub rows twice, once directly and once through
            // sub. No InRight result appears, because rows missing on the left are left out.
            Assert.Equal(13, all.Count);
            Assert.DoesNotContain(all, f => f.ComparisonResult == ComparisonResult.InRight);
        }

        [Fact]
        public void ExpandCollapseAndScrollAreMirroredOnTheOtherSide()
        {
            var (left, right, root) = Show();
            // Expand and collapse are wired both ways, but scrolling is wired only from left to
            // right.
            left.OnExpandCollapse += right.ExpandCollapse;
            right.OnExpandCollapse += left.ExpandCollapse;
            left.OnVerticalScroll += right.ScrollToNode;
            // Room for three rows, so the eight rows can scroll.
            left.Height = right.Height = 120;

            Node(left, root, "left", "onlyleftdir").Expand();
            // The right control's blank row for onlyleftdir is keyed by the left path, which is
            // why it is looked up under "left".
            Assert.True(Node(right, root, "left", "onlyleftdir").Expanded);
            Node(right, root, "right", "sub").Expand();
            Assert.True(Node(left, root, "left", "sub").Expanded);
            Node(left, root, "left", "sub").Collapse();
            Assert.False(Node(right, root, "right", "sub").Expanded);
            // After the mirrored expand and collapse, both sides draw the same number of rows.
            Assert.Equal(Names(left).Length, Names(right).Length);

            // Setting the top row on the left raises the scroll event, which scrolls the right
            // tree to the same index.
            Tree(left).TopVisibleNodeIndex = 3;
            Assert.Equal(3, Tree(right).TopVisibleNodeIndex);
        }

        [Fact]
        public void LoadNewFolderSetsTheSideAndKeepsRecentFoldersNewestFirstWithoutDuplicates()
        {
            var (_, right, root) = Show();
            // Deleting the recent-folders file makes the list start empty, so only the three loads
            // below count.
            File.Delete(Utils.RecentFoldersFilename);
            int loaded = 0;
            right.OnFileLoaded += () => loaded++;
            FolderSelectionDetails header = right.Controls.OfType<FolderSelectionDetails>().Single();
            string other = TestEnvironment.NewFolder();

            header.LoadFolder(other);
            // Loading on the right control's header replaces the right data source and shows the
            // path in a label.
            Assert.Equal(other, Comparer.RightDatasource);
            Assert.Contains(header.Controls.OfType<Label>(), l => l.Text == other);
            header.LoadFolder(Path.Combine(root, "right"));
            header.LoadFolder(other);

            // Each of the three loads raises OnFileLoaded once.
            Assert.Equal(3, loaded);
            // After loading other, then root/right, then other again, the saved list holds just
            // two entries, root/right first and other second, so the repeated folder is stored
            // only once.
            Assert.Equal(new[] { Path.Combine(root, "right"), other }, RecentFolders.Load());
        }
    }
}
