// Stand-in for the loading overlay of SelsaRen.Common.UI (the maker's UI library, not available):
// a small borderless "working" window shown while the caller works, closed again by StopProgress.
using System;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Extensibility.Enums;

namespace SelsaRen.Common.UI
{
    /// <summary>A small "working" window shown while a long operation runs.</summary>
    public class OverlayProgressBar : Form
    {
        #region Fields

        private static OverlayProgressBar m_current;
        private static Theme m_theme = Theme.VisualStudio2013;

        #endregion

        #region Constructor

        /// <summary>Creates the window in the colours of the current <see cref="Theme"/>.</summary>
        public OverlayProgressBar()
        {
            bool dark = m_theme == Theme.VisualStudio2013Dark;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(240, 56);
            Text = string.Empty;
            BackColor = dark ? Color.FromArgb(45, 45, 48) : SystemColors.Control;
            ForeColor = dark ? Color.White : SystemColors.ControlText;
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 16 });
            Controls.Add(new Label { Text = "Working...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        #endregion

        #region Static members

        /// <summary>Theme of the windows shown from now on.</summary>
        public static Theme Theme
        {
            get { return m_theme; }
            set { m_theme = value; }
        }

        /// <summary>Shows the "working" window (replacing one already shown); topMost keeps it above other windows.</summary>
        public static void ShowProgress(bool topMost)
        {
            StopProgress();
            m_current = new OverlayProgressBar { TopMost = topMost };
            m_current.Show();
            m_current.Refresh();
        }

        /// <summary>Closes the "working" window, if one is shown.</summary>
        public static void StopProgress()
        {
            OverlayProgressBar bar = m_current;
            m_current = null;
            if (bar == null || bar.IsDisposed)
            {
                return;
            }
            if (bar.InvokeRequired)
            {
                bar.Invoke(new Action(bar.Close));
            }
            else
            {
                bar.Close();
            }
        }

        #endregion
    }
}
