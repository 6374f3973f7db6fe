// Stand-in for the maker's add-in framework (SelsaRen.Common.Extensibility.Windows, not available): windows an add-in opens in the host.
using System;
using System.Windows.Forms;

namespace SelsaRen.Common.Extensibility.Windows
{
    /// <summary>How an add-in window is docked in the host.</summary>
    public enum WindowDocking
    {
        ToolWindow
    }

    /// <summary>A window of the host.</summary>
    public class Window
    {
        /// <summary>Creates a window with the given caption.</summary>
        protected Window(string caption)
        {
            Caption = caption;
        }

        /// <summary>Raised after any host window has closed.</summary>
        public static event Action<Window> OnClose;

        /// <summary>Caption shown on the window.</summary>
        public string Caption { get; }

        /// <summary>Raises OnClose for the window.</summary>
        protected static void RaiseOnClose(Window window)
        {
            OnClose?.Invoke(window);
        }
    }

    /// <summary>An add-in's window: a tab of the host's main window holding the add-in's control.</summary>
    public class AddinWindow : Window
    {
        #region Fields

        private readonly TabControl m_host;
        private TabPage m_page;

        #endregion

        /// <summary>Creates the window; Show puts it on the host's tabs.</summary>
        internal AddinWindow(string caption, Control control, TabControl host) : base(caption)
        {
            Control = control;
            m_host = host;
        }

        /// <summary>The hosted control.</summary>
        public Control Control { get; }

        #region Methods

        /// <summary>Docks the control as a tab of the main window (if not yet there); activate selects the tab.</summary>
        public void Show(bool activate)
        {
            if (m_page == null)
            {
                m_page = new TabPage(Caption);
                ToolStrip bar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
                bar.Items.Add(new ToolStripButton("Close", null, (s, e) => Close())
                {
                    Name = "Close",
                    Alignment = ToolStripItemAlignment.Right
                });
                Control.Dock = DockStyle.Fill;
                m_page.Controls.Add(Control);
                m_page.Controls.Add(bar);
                Control.BringToFront();
                m_host.TabPages.Add(m_page);
            }
            if (activate)
            {
                m_host.SelectedTab = m_page;
            }
        }

        /// <summary>Closes the tab and raises OnClose; the control is disposed unless a handler hosts it again.</summary>
        public void Close()
        {
            if (m_page == null)
            {
                return;
            }
            m_page.Controls.Remove(Control);
            m_host.TabPages.Remove(m_page);
            m_page.Dispose();
            m_page = null;
            RaiseOnClose(this);
            if (Control.Parent == null)
            {
                Control.Dispose();
            }
        }

        #endregion
    }
}
