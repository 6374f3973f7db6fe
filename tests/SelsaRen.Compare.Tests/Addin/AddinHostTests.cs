using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using SelsaRen.Common.Extensibility.Enums;
using SelsaRen.Common.MergeDiff.UI;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.UI;
using SelsaRen.Compare.Classes;
using Xunit;
using AddinClass = SelsaRen.Compare.Addin.Addin;

namespace SelsaRen.Compare.Tests.Addins
{
    /// <summary>
    /// The add-in in its host: menus, the licence refusal, and what lies behind the check
    /// (the compare tab, Set as left/right, merge view, the close prompt), built directly.
    /// </summary>
    public class AddinHostTests : IDisposable
    {
        public AddinHostTests()
        {
            TestEnvironment.Reset();
            TestHost.Start();
        }

        public void Dispose()
        {
            while (TestHost.Tabs.TabCount > 0)
            {
                TestHost.CloseTab(DialogResult.No);
            }
            TestHost.Stop();
        }

        #region Helpers

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static string Bar(CompareControl tab)
        {
            return string.Join(" ", new[] { "lblMissing", "lblAdditional", "lblDifferent", "lblEqual" }.Select(n => Find<Control>(tab, n).Text));
        }

        private static void Click(CompareControl tab, string button)
        {
            Find<ToolStrip>(tab, "toolStrip1").Items[button].PerformClick();
        }

        private static MergedSessionUI Session(CompareControl tab)
        {
            return Find<MergedSessionUI>(tab, "mergedSessionUI1");
        }

        private static string Merged(CompareControl tab)
        {
            return Session(tab).MergedTextUI.TextViewer.ScintillaCtrl.Text;
        }

        /// <summary>The compare tab in a window, as OpenCompareTab docks it.</summary>
        private static CompareControl NewTab(Form window)
        {
            var tab = new CompareControl { Dock = DockStyle.Fill };
            tab.ApplyTheme(Theme.VisualStudio2013);
            window.Controls.Add(tab);
            window.Show();
            return tab;
        }

        /// <summary>The compare tab with a subclass's access to its key handling.</summary>
        private class KeyedCompareControl : CompareControl
        {
            public bool Press(Keys keys)
            {
                Message message = new Message();
                return ProcessCmdKey(ref message, keys);
            }
        }

        #endregion

        [Fact]
        public void Host_ShowsTheMenusWithShortcuts_FollowsTheTheme_AndLogsUnderTheSettingsFolder()
        {
            Assert.Equal(new[] { "New comparison", "Merge view", "", "Options...", "", "Resources" },
                ((ToolStripMenuItem)TestHost.Window.MainMenuStrip.Items["Add-in"]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(new[] { "Help", "Send logs", "Support center", "Product page", "", "About...", "Contact us", "", "Activate", "Get updates..." },
                TestHost.MenuItem("Resources").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(Keys.Control | Keys.Alt | Keys.N, TestHost.MenuItem("New comparison").ShortcutKeys);
            Assert.Equal(Keys.Control | Keys.Alt | Keys.M, TestHost.MenuItem("Merge view").ShortcutKeys);
            Assert.Equal(new[] { "Set as left", "Set as right" },
                TestHost.MenuItem("Compare scripts").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

            // The log folder is <LocalApplicationData>/SelsaRen/SelsaRenAddinsLogs on every system.
            Assert.Equal(Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "SelsaRen", "SelsaRenAddinsLogs", "MSSMS18.log"),
                CompareLogger.Instance.LogFilePath);

            Comparer.LeftScript = Scripts.Orders;
            CompareControl tab = TestHost.OpenTab();
            TestHost.MenuItem("Office 2013").PerformClick();
            Assert.Equal("Office 2013", Theming.AppliedTheme);
            Assert.Equal(Color.FromArgb(0, 122, 204), Find<Control>(tab, "bottomBar1").BackColor);
            TestHost.MenuItem("Visual Studio 2013 Blue").PerformClick();
            Assert.Equal("Visual Studio 2013 Blue", Theming.AppliedTheme);
            Assert.Equal(Color.FromArgb(27, 41, 62), Find<Control>(tab, "bottomBar1").BackColor);
        }

        [Theory]
        [InlineData("New comparison")]
        [InlineData("Options...")]
        [InlineData("Set as left")]
        [InlineData("Set as right")]
        [InlineData("About...")]
        [InlineData("Send logs")]
        [InlineData("Get updates...")]
        public void ItemBehindTheLicenceCheck_SaysNotActivated_AndOpensNothing(string item)
        {
            TestHost.Select("Databases/Shop/Tables/dbo.Orders");
            int forms = Application.OpenForms.Count;

            TestHost.MenuItem(item).PerformClick();

            Assert.Single(TestHost.Asked);
            Assert.Contains("is not activated", TestHost.Asked[0]);
            Assert.Equal(0, TestHost.Tabs.TabCount);
            Assert.Equal(forms, Application.OpenForms.Count);
            Assert.Equal(string.Empty, Comparer.LeftScript);
        }

        [Fact]
        public void CompareTab_ShowsBothSidesAndCounts_AndEveryToolbarButtonWorks()
        {
            string left = TestEnvironment.WriteFile(Path.Combine(TestEnvironment.NewFolder(), "Orders.sql"), Scripts.Orders);
            string right = TestEnvironment.WriteFile(Path.Combine(TestEnvironment.NewFolder(), "Orders.sql"), Scripts.ArchivedOrders);
            using (var window = new Form())
            {
                CompareControl tab = NewTab(window);
                var details = Find<ScriptDetailsBoth>(tab, "scriptDetailsBoth1");
                details.LoadFile(true, left);
                details.LoadFile(false, right);
                MergedSessionUI session = Session(tab);

                Assert.Equal("Missing: 1 Additional: 0 Different: 1 Equal: 6", Bar(tab));
                Assert.Equal(left, Find<Control>(tab, "lblLeft").Text);
                Assert.Equal(right, Find<Control>(tab, "lblRight").Text);
                Assert.Equal(Scripts.Orders.Split('\n'), session.TextDifferenceUI.LeftScintilla.Text.Split('\n'));
                Assert.Equal(8, session.TextDifferenceUI.RightScintilla.Text.Split('\n').Length);
                Assert.True(session.DifferenceInputOutput.RightLineList[4].IsNullLine);
                Assert.Equal(2, session.DifferenceInputOutput.Blocks.Count);

                Click(tab, "btnNextDiff");
                Click(tab, "btnNextDiff");
                Assert.Equal(1, session.CurrentBlockIndex);
                Click(tab, "btnPreviousDiff");
                Assert.Equal(0, session.CurrentBlockIndex);

                // The merge takes the left side by default; Right adds the right line of the current block.
                Assert.Equal(Scripts.Orders, Merged(tab));
                Click(tab, "btnTakeRight");
                Assert.Contains("NVARCHAR(100) NOT NULL,\n    [Customer] NVARCHAR(50)", Merged(tab));
                Click(tab, "btnTakeLeft");
                Assert.DoesNotContain("NVARCHAR(100)", Merged(tab));

                Click(tab, "btnMerge");
                Assert.True(Options.Instance.MergePanelVisible);
                Assert.Equal(DockVisibility.Visible, Find<DockPanel>(tab, "dockPanelMerge").Visibility);
                Click(tab, "btnUncheckAll");
                Assert.DoesNotContain("[Customer]", Merged(tab));
                Assert.DoesNotContain("[Note]", Merged(tab));
                Click(tab, "btnTakeAllRight");
                Assert.Equal(Scripts.ArchivedOrders, Merged(tab));
                Click(tab, "btnTakeAllLeft");
                Assert.Contains("NVARCHAR(100) NOT NULL,\n    [Customer] NVARCHAR(50)", Merged(tab));

                Click(tab, "btnZoomIn");
                Click(tab, "btnZoomIn");
                Click(tab, "btnZoomOut");
                Assert.Equal(1, session.TextDifferenceUI.LeftScintilla.Zoom);
                Click(tab, "btnZoomReset");
                Assert.Equal(0, session.TextDifferenceUI.LeftScintilla.Zoom);

                Click(tab, "btnWordWrap");
                Assert.True(Options.Instance.WordWrap);
                Assert.Equal(ScintillaNET.WrapMode.Word, session.TextDifferenceUI.LeftScintilla.WrapMode);

                // Swap exchanges the sides: the left-only line becomes right-only.
                Click(tab, "btnSwap");
                Assert.Equal("Missing: 0 Additional: 1 Different: 1 Equal: 6", Bar(tab));
                Assert.Equal(right, Find<Control>(tab, "lblLeft").Text);

                // Refresh reads both files again.
                File.WriteAllText(left, Scripts.ArchivedOrders);
                Click(tab, "btnRefresh");
                Assert.Equal("Missing: 0 Additional: 0 Different: 0 Equal: 7", Bar(tab));
                Assert.True(Options.Instance.MergePanelVisible);

                Options.Instance.ExportDirectory = TestEnvironment.NewFolder();
                Click(tab, "btnExport");
                Assert.Single(Directory.GetFiles(Options.Instance.ExportDirectory, "*.html"));
                Assert.Contains("report", TestHost.Asked.Last());

                session.MergeScriptFilename = Path.Combine(Options.Instance.ExportDirectory, "merge.sql");
                Click(tab, "btnSaveMerge");
                Assert.Equal(Merged(tab), File.ReadAllText(session.MergeScriptFilename));
            }
        }

        [Fact]
        public void CompareTab_HotKeysDoWhatTheirButtonsDo_UnlessSwitchedOff()
        {
            Comparer.LeftScript = Scripts.Orders;
            Comparer.RightScript = Scripts.ArchivedOrders;
            using (var window = new Form())
            {
                var tab = new KeyedCompareControl { Dock = DockStyle.Fill };
                window.Controls.Add(tab);
                window.Show();
                tab.CompareStrings();
                MergedSessionUI session = Session(tab);
                const Keys CtrlAlt = Keys.Control | Keys.Alt;

                Assert.True(tab.Press(CtrlAlt | Keys.D));
                Assert.True(tab.Press(CtrlAlt | Keys.D));
                Assert.Equal(1, session.CurrentBlockIndex);
                Assert.True(tab.Press(CtrlAlt | Keys.P));
                Assert.Equal(0, session.CurrentBlockIndex);
                Assert.True(tab.Press(CtrlAlt | Keys.T));
                Assert.Contains("NVARCHAR(100) NOT NULL,\n    [Customer] NVARCHAR(50)", Merged(tab));
                Assert.True(tab.Press(CtrlAlt | Keys.F));
                Assert.True(Options.Instance.FindEnabled);

                Comparer.RightScript = Scripts.Orders;
                Assert.True(tab.Press(CtrlAlt | Keys.R));
                Assert.Empty(session.DifferenceInputOutput.Blocks);
                Assert.Equal(-1, session.CurrentBlockIndex);

                Options.Instance.NextDiffShortcutChecked = false;
                Assert.False(tab.Press(CtrlAlt | Keys.D));
            }
        }

        [Fact]
        public void SetAsLeftAndRight_ScriptTheSelectedObject_AndTheTabComparesBothSides()
        {
            MethodInfo loadObject = typeof(AddinClass).GetMethod("LoadObject", BindingFlags.NonPublic | BindingFlags.Instance);
            object[] args = new object[4];

            TestHost.Select("Databases/Shop");
            Assert.False((bool)loadObject.Invoke(TestHost.Addin, args));

            // What OefSetAsLeft and OefSetAsRight do behind their licence check.
            TestHost.Select("Databases/Shop/Tables/dbo.Orders");
            Assert.True((bool)loadObject.Invoke(TestHost.Addin, args));
            Assert.Equal(new object[] { null, Scripts.Orders, "[dbo].[Orders]", SqlObjClass.Table }, args);
            Comparer.LeftScript = (string)args[1];
            Comparer.LeftScriptDescription = (string)args[2];
            CompareControl tab = TestHost.OpenTab();
            Assert.Equal("[dbo].[Orders]", Find<Control>(tab, "lblLeft").Text);

            TestHost.Select("Databases/Archive/Tables/dbo.Orders");
            Assert.True((bool)loadObject.Invoke(TestHost.Addin, args));
            Comparer.RightScript = (string)args[1];
            Comparer.RightScriptDescription = (string)args[2];
            Assert.Same(tab, TestHost.OpenTab());
            Assert.Equal(1, TestHost.Tabs.TabCount);
            Assert.Equal("Missing: 1 Additional: 0 Different: 1 Equal: 6", Bar(tab));
        }

        [Fact]
        public void MergeView_RefusesWhileBothScriptsAreEmpty_ThenTogglesTheMergePanel()
        {
            ToolStripMenuItem mergeView = TestHost.MenuItem("Merge view");
            CompareControl tab = TestHost.OpenTab();
            mergeView.PerformClick();
            Assert.Equal("Merge file is empty, cannot create empty merge file.", TestHost.Asked.Single());
            Assert.False(mergeView.Checked);

            Comparer.LeftScript = Scripts.Orders;
            Comparer.RightScript = Scripts.ArchivedOrders;
            TestHost.OpenTab();
            mergeView.PerformClick();
            Assert.True(mergeView.Checked);
            Assert.True(Options.Instance.MergePanelVisible);
            Assert.Equal(DockVisibility.Visible, Find<DockPanel>(tab, "dockPanelMerge").Visibility);
            Assert.True(Find<Controls.NavigationBar>(tab, "navigationBarControl1").MergeBtn.Checked);
            Assert.Equal(Scripts.Orders, Merged(tab));

            mergeView.PerformClick();
            Assert.False(Options.Instance.MergePanelVisible);
            Assert.Equal(DockVisibility.Hidden, Find<DockPanel>(tab, "dockPanelMerge").Visibility);
        }

        [Fact]
        public void ClosingTheTab_AsksToSave_CancelKeepsIt_YesSaves_NoDiscards()
        {
            Comparer.LeftScript = Scripts.Orders;
            Comparer.RightScript = Scripts.ArchivedOrders;
            CompareControl tab = TestHost.OpenTab();
            TestHost.MenuItem("Merge view").PerformClick();
            string file = Session(tab).MergeScriptFilename = Path.Combine(TestEnvironment.NewFolder(), "merge.sql");

            TestHost.CloseTab(DialogResult.Cancel);
            Assert.Equal("Save merged script file before closing?", TestHost.Asked.Last());
            Assert.Same(tab, TestHost.Tabs.SelectedTab.Controls.OfType<CompareControl>().Single());
            Assert.Equal(Scripts.Orders, Comparer.LeftScript);

            TestHost.CloseTab(DialogResult.Yes);
            Assert.Equal(0, TestHost.Tabs.TabCount);
            Assert.Equal(Scripts.Orders, File.ReadAllText(file));
            Assert.Null(Comparer.LeftScript);

            File.Delete(file);
            Comparer.LeftScript = Scripts.Orders;
            Session(TestHost.OpenTab()).MergeScriptFilename = file;
            TestHost.CloseTab(DialogResult.No);
            Assert.Equal(0, TestHost.Tabs.TabCount);
            Assert.False(File.Exists(file));
            Assert.Null(Comparer.LeftScript);
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("Databases", false)]
        [InlineData("Databases/Shop", false)]
        [InlineData("Databases/Shop/Tables", false)]
        [InlineData("Databases/Shop/Tables/dbo.Orders", true)]
        [InlineData("Databases/Shop/Stored Procedures/dbo.GetOrder", true)]
        public void ObjectExplorerMenu_ShowsCompareScriptsOnObjectsOnly(string node, bool visible)
        {
            TestHost.Select(node);
            ContextMenuStrip menu = TestHost.Addin.ObjectExplorer.ContextMenuStrip;
            menu.Show(TestHost.Addin.ObjectExplorer, Point.Empty);
            Assert.Equal(visible, menu.Visible);
            Assert.Equal(visible, TestHost.Addin.NodeMenu.Single().Visible);
            menu.Close();
        }

        [Theory]
        [InlineData(Keys.Control | Keys.Alt | Keys.D, "Ctrl+Alt+D", true, true)]
        [InlineData(Keys.Control | Keys.Shift | Keys.Alt | Keys.D, "Ctrl+Alt+D", true, false)]
        [InlineData(Keys.Control | Keys.D1, "Ctrl+D1", true, true)]
        [InlineData(Keys.Control | Keys.Alt | Keys.D, "", true, false)]
        [InlineData(Keys.Shift | Keys.S, "Shift+S", false, true)]
        public void HotKeyManager_NeedsCtrlOrAlt_AndMatchesExactlyTheShortcut(Keys keys, string shortcut, bool valid, bool match)
        {
            Assert.Equal(valid, keys.IsValidHotKey());
            Assert.Equal(match, keys.IsHotKeyMatch(shortcut));
        }

        [Theory]
        [InlineData(true, false, true, Keys.S, "Ctrl+Shift+S")]
        [InlineData(false, true, false, Keys.D7, "Alt+D7")]
        [InlineData(true, false, false, Keys.ControlKey, "")]
        [InlineData(true, false, false, Keys.F5, "")]
        public void HotKeyManager_WritesLetterAndDigitShortcutsOnly(bool ctrl, bool alt, bool shift, Keys key, string text)
        {
            Assert.Equal(text, HotKeyManager.KeyCombinationToString(ctrl, alt, shift, key));
        }

        [Theory]
        [InlineData("a.sql", "", "b.sql", "", false)]
        [InlineData("", "x", "", "y", false)]
        [InlineData("", "", "", "y", true)]
        [InlineData("a.sql", "", null, null, true)]
        public void Comparer_IsEmptyWhenEitherSideHasNothing(string leftSource, string leftScript, string rightSource, string rightScript, bool empty)
        {
            Comparer.LeftDatasource = leftSource;
            Comparer.LeftScript = leftScript;
            Comparer.RightDatasource = rightSource;
            Comparer.RightScript = rightScript;
            Assert.Equal(empty, Comparer.IsEmptyComparison);
        }
    }
}
