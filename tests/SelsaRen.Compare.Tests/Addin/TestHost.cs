using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Compare.Classes;
using AddinClass = SelsaRen.Compare.Addin.Addin;

namespace SelsaRen.Compare.Tests.Addins
{
    /// <summary>
    /// The add-in as the host example runs it: one main window handed over through the Wrapper
    /// stand-in (once per process, as a host does), with an Object Explorer of a server folder made
    /// here. Every message or question is answered here and recorded, never shown.
    /// </summary>
    internal static class TestHost
    {
        #region Fields

        private static AddinClass s_addin;
        private static Form s_window;

        #endregion

        #region Properties

        /// <summary>The add-in, hosted and shown (after Start).</summary>
        public static AddinClass Addin
        {
            get { return s_addin; }
        }

        /// <summary>The host's main window (after Start).</summary>
        public static Form Window
        {
            get { return s_window; }
        }

        /// <summary>The server folder: databases Shop and Archive.</summary>
        public static string Server { get; private set; }

        /// <summary>Texts of the messages and questions asked since Start.</summary>
        public static List<string> Asked { get; } = new List<string>();

        /// <summary>The answer to every question.</summary>
        public static DialogResult Answer { get; set; } = DialogResult.No;

        /// <summary>The host's tabs (add-in windows).</summary>
        public static TabControl Tabs
        {
            get { return (TabControl)Window.Controls["AddinWindows"]; }
        }

        #endregion

        #region Methods

        /// <summary>Hosts the add-in (first call only) and starts answering messages.</summary>
        public static void Start()
        {
            Asked.Clear();
            Answer = DialogResult.No;
            MetroMessage.Answer = XtraMessageBox.Answer = (text, buttons) =>
            {
                Asked.Add(text);
                return buttons == MessageBoxButtons.OK ? DialogResult.OK : Answer;
            };
            if (s_addin != null)
            {
                // A new start: the merge view item unchecked, as Options.MergePanelVisible is.
                s_addin.Menu.Single(i => i.Text == "Merge view").Checked = false;
                return;
            }

            Server = TestEnvironment.NewFolder("srv");
            TestEnvironment.WriteFile(Path.Combine(Server, "Shop", "Table.dbo.Orders.sql"), Scripts.Orders);
            TestEnvironment.WriteFile(Path.Combine(Server, "Archive", "Table.dbo.Orders.sql"), Scripts.ArchivedOrders);
            TestEnvironment.WriteFile(Path.Combine(Server, "Shop", "Procedure.dbo.GetOrder.sql"), "CREATE PROCEDURE [dbo].[GetOrder] AS SELECT 1\n");
            s_window = new Form { Width = 1000, Height = 700 };
            s_addin = new AddinClass();
            s_addin.Connect(s_window, Server);
            s_window.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Stops answering and detaches what the add-in's Initialize hooked onto process-wide state,
        /// so that tests of other areas see no add-in.
        /// </summary>
        public static void Stop()
        {
            MetroMessage.Answer = XtraMessageBox.Answer = null;
            foreach (string name in new[] { "OnInfoMessage", "OnWarningMessage", "OnQuestionMessage" })
            {
                typeof(Messages).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            Options.IsAddin = false;
        }

        /// <summary>The menu item with the text, in the main menu or the Object Explorer menu.</summary>
        public static ToolStripMenuItem MenuItem(string text)
        {
            IEnumerable<ToolStripMenuItem> All(ToolStripItemCollection items) =>
                items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(All(i.DropDownItems)));
            return All(Window.MainMenuStrip.Items).Concat(All(Addin.ObjectExplorer.ContextMenuStrip.Items))
                .First(i => i.Text == text);
        }

        /// <summary>Selects the Object Explorer node at the path below the server ("" for the server).</summary>
        public static void Select(string path)
        {
            TreeNode node = Addin.ObjectExplorer.Nodes[0];
            foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == part);
            }
            Addin.ObjectExplorer.SelectedNode = node;
        }

        /// <summary>
        /// What a menu item does once the licence check is passed: opens (or reuses) the compare
        /// tab on Comparer's scripts (the add-in's private OpenCompareTab). The check itself always
        /// refuses, so this is reached from behind it.
        /// </summary>
        public static CompareControl OpenTab()
        {
            typeof(AddinClass).GetMethod("OpenCompareTab", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Addin, null);
            Application.DoEvents();
            return Tabs.SelectedTab.Controls.OfType<CompareControl>().Single();
        }

        /// <summary>Closes the selected tab with its Close button, answering the question.</summary>
        public static void CloseTab(DialogResult answer)
        {
            Answer = answer;
            Tabs.SelectedTab.Controls.OfType<ToolStrip>().Single().Items["Close"].PerformClick();
            Application.DoEvents();
        }

        #endregion
    }

    /// <summary>Two versions of one table script: one modified line, one line only on the left.</summary>
    internal static class Scripts
    {
        public const string Orders =
            "CREATE TABLE [dbo].[Orders]\n(\n    [Id] INT NOT NULL,\n    [Customer] NVARCHAR(100) NOT NULL,\n    [Note] NVARCHAR(MAX) NULL,\n    [Total] MONEY NOT NULL\n)\n";

        public const string ArchivedOrders =
            "CREATE TABLE [dbo].[Orders]\n(\n    [Id] INT NOT NULL,\n    [Customer] NVARCHAR(50) NOT NULL,\n    [Total] MONEY NOT NULL\n)\n";
    }
}
