// Stand-in for the maker's add-in framework (SelsaRen.Common.Extensibility, not available) and the IDE host it runs in:
// the add-in base class, which also plays the host's part on a plain Form (menu, Object Explorer, tabs for add-in windows, theme).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.Extensibility.Enums;
using SelsaRen.Common.Extensibility.Windows;

namespace SelsaRen.Common.Extensibility
{
    /// <summary>Base class of an add-in; Connect hosts it in a main window.</summary>
    public abstract class Wrapper
    {
        #region Fields

        private TabControl m_windows;

        #endregion

        #region Add-in description

        /// <summary>The add-in's product.</summary>
        public abstract SelsaRen.Common.Misc.SelsaRenProductId ProductId { get; }

        /// <summary>Bit mask of the IDEs the add-in supports.</summary>
        public abstract uint ProductSupportedIde { get; }

        /// <summary>The add-in's version.</summary>
        public abstract Version ProductVersion { get; }

        /// <summary>Guid of the add-in's command set.</summary>
        public abstract Guid CmdSetGuid { get; }

        /// <summary>Guid of the add-in.</summary>
        public abstract Guid WrapperGuid { get; }

        /// <summary>Called by the host first: the add-in subscribes to events and prepares itself.</summary>
        public abstract void Initialize();

        /// <summary>Called by the host after Initialize: the add-in fills Menu and NodeMenu.</summary>
        protected abstract void InitializeMenuInternal();

        #endregion

        #region Host

        /// <summary>Raised when the main window is shown.</summary>
        public event Action OnMainWindowShow;

        /// <summary>Raised when the host's theme changes.</summary>
        public event Action<Theme> OnThemeChanged;

        /// <summary>Raised when the host connects to a server (after the main window is shown).</summary>
        public event Action<EFCurrentSession> OnServerConnect;

        /// <summary>Raised when the host disconnects from a server (when the main window closes).</summary>
        public event Action<EFCurrentSession> OnServerDisconnect;

        /// <summary>Whether the add-in wants the server version checked on connecting.</summary>
        public bool NeedMvoCheck { get; set; }

        /// <summary>The host's main window.</summary>
        public Form MainWindow { get; private set; }

        /// <summary>The host's theme.</summary>
        public Theme Theme { get; private set; } = Theme.VisualStudio2013;

        /// <summary>The host IDE.</summary>
        public IDE IDE { get; } = IDE.MSSMS;

        /// <summary>Major version of the host IDE.</summary>
        public int Version { get; } = 18;

        /// <summary>Company name the host keeps settings under.</summary>
        public string CompanyName { get; } = "SelsaRen";

        /// <summary>Items of the add-in's main menu.</summary>
        public List<Item> Menu { get; } = new List<Item>();

        /// <summary>Items of the Object Explorer context menu.</summary>
        public List<Item> NodeMenu { get; } = new List<Item>();

        /// <summary>The host's Object Explorer; null until Connect.</summary>
        public ObjectExplorer ObjectExplorer { get; private set; }

        /// <summary>Creates a window holding the control; Show(true) docks it as a tab of the main window.</summary>
        public AddinWindow NewAddinWindow(string caption, string guid, Control control, WindowDocking docking)
        {
            return new AddinWindow(caption, control, m_windows);
        }

        /// <summary>Hosts the add-in in the main window with an Object Explorer of the server folder.</summary>
        public void Connect(Form mainWindow, string serverFolder)
        {
            MainWindow = mainWindow;
            Initialize();
            InitializeMenuInternal();

            m_windows = new TabControl { Name = "AddinWindows", Dock = DockStyle.Fill };
            ObjectExplorer = new ObjectExplorer(serverFolder);
            ObjectExplorer.ContextMenuStrip = new ContextMenuStrip { Name = "NodeMenu" };
            AddItems(ObjectExplorer.ContextMenuStrip.Items, NodeMenu);
            ObjectExplorer.ContextMenuStrip.Opening += NodeMenu_Opening;

            ToolStripMenuItem addinMenu = new ToolStripMenuItem("Add-in") { Name = "Add-in" };
            AddItems(addinMenu.DropDownItems, Menu);
            addinMenu.DropDownOpening += (s, e) => Menu.ForEach(i => i.QueryStatus());
            MenuStrip menuStrip = new MenuStrip { Name = "MainMenu" };
            menuStrip.Items.Add(addinMenu);
            menuStrip.Items.Add(CreateThemeMenu());
            mainWindow.MainMenuStrip = menuStrip;

            // Index 0 is docked last, so the tabs fill what the menu and the tree leave.
            mainWindow.Controls.AddRange(new Control[] { m_windows, new Splitter(), ObjectExplorer, menuStrip });
            mainWindow.Shown += (s, e) =>
            {
                OnMainWindowShow?.Invoke();
                OnServerConnect?.Invoke(ObjectExplorer.ServerSession);
            };
            mainWindow.FormClosed += (s, e) => OnServerDisconnect?.Invoke(ObjectExplorer.ServerSession);
        }

        #endregion

        #region Menus

        private void NodeMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NodeMenu.ForEach(i => i.QueryStatus());
            e.Cancel = !ObjectExplorer.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Any(i => i.Available);
        }

        private ToolStripMenuItem CreateThemeMenu()
        {
            ToolStripMenuItem themeMenu = new ToolStripMenuItem("Theme") { Name = "Theme" };
            foreach (var (text, theme) in new[] { ("Visual Studio 2013 Blue", Theme.VisualStudio2013), ("Office 2013", Theme.Office2013),
                ("Visual Studio 2013 Dark", Theme.VisualStudio2013Dark) })
            {
                ToolStripMenuItem item = new ToolStripMenuItem(text) { Name = text, Checked = theme == Theme };
                item.Click += (s, e) =>
                {
                    foreach (ToolStripMenuItem other in themeMenu.DropDownItems)
                    {
                        other.Checked = other == item;
                    }
                    Theme = theme;
                    OnThemeChanged?.Invoke(theme);
                };
                themeMenu.DropDownItems.Add(item);
            }
            return themeMenu;
        }

        /// <summary>Adds menu items for the Items; each follows its Item's Checked, Visible and Shortcut.</summary>
        private static void AddItems(ToolStripItemCollection target, List<Item> items)
        {
            foreach (Item item in items)
            {
                if (item == Item.SEPARATOR)
                {
                    target.Add(new ToolStripSeparator());
                    continue;
                }
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text, item.Image) { Name = item.Text };
                if (item.Handler != null)
                {
                    menuItem.Click += (s, e) => item.Handler(item);
                }
                void Update()
                {
                    menuItem.Checked = item.Checked;
                    menuItem.Available = item.Visible;
                    menuItem.ShortcutKeys = ParseShortcut(item.Shortcut);
                    menuItem.ShortcutKeyDisplayString = item.Shortcut;
                }
                Update();
                item.Changed += Update;
                AddItems(menuItem.DropDownItems, item.Items);
                target.Add(menuItem);
            }
        }

        /// <summary>Keys of a shortcut text such as "Ctrl+Shift+Alt+N"; None when it is no valid shortcut.</summary>
        private static Keys ParseShortcut(string text)
        {
            Keys keys = Keys.None;
            foreach (string part in (text ?? "").Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part.Trim().Equals("Ctrl", StringComparison.OrdinalIgnoreCase))
                {
                    keys |= Keys.Control;
                }
                else if (Enum.TryParse(part.Trim(), true, out Keys key))
                {
                    keys |= key;
                }
                else
                {
                    return Keys.None;
                }
            }
            return ToolStripManager.IsValidShortcut(keys) ? keys : Keys.None;
        }

        #endregion
    }
}
