// Stand-in for SelsaRen.Common.UI.Controls.GroupTitle and ControlsHelper (the maker's UI library,
// not available): a group heading (optional image, title, a line beneath) and a design-mode test.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>A heading for a group of options: an optional image and a title over a line.</summary>
    public class GroupTitle : UserControl
    {
        #region Fields

        private const int SPACING = 8;
        private string m_title = string.Empty;
        private Image m_image;

        #endregion

        #region Constructor

        /// <summary>Creates an empty heading.</summary>
        public GroupTitle()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region Properties

        /// <summary>The heading text.</summary>
        public string Title
        {
            get { return m_title; }
            set { m_title = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>An image drawn before the text, or null.</summary>
        public Image Image
        {
            get { return m_image; }
            set { m_image = value; Invalidate(); }
        }

        /// <summary>Adds space above the heading.</summary>
        [DefaultValue(false)]
        public bool TopSpacing
        {
            get { return Padding.Top > 0; }
            set { Padding = new Padding(Padding.Left, value ? SPACING : 0, Padding.Right, Padding.Bottom); }
        }

        /// <summary>Adds space below the line.</summary>
        [DefaultValue(false)]
        public bool BottomSpacing
        {
            get { return Padding.Bottom > 0; }
            set { Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value ? SPACING : 0); }
        }

        #endregion

        #region Overrides

        /// <inheritdoc />
        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Math.Max(proposedSize.Width, 1), Padding.Vertical + ContentHeight() + 3);
        }

        /// <inheritdoc />
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Padding.Left;
            if (m_image != null)
            {
                e.Graphics.DrawImage(m_image, x, Padding.Top);
                x += m_image.Width + 4;
            }
            TextRenderer.DrawText(e.Graphics, m_title, Font, new Point(x, Padding.Top), ForeColor);
            int lineY = Padding.Top + ContentHeight() + 1;
            e.Graphics.DrawLine(SystemPens.ControlDark, Padding.Left, lineY, Width - Padding.Right, lineY);
        }

        #endregion

        #region Private methods

        private int ContentHeight()
        {
            return Math.Max(Font.Height, m_image?.Height ?? 0);
        }

        #endregion
    }

    /// <summary>Helpers for controls.</summary>
    public static class ControlsHelper
    {
        /// <summary>True when the control (or a parent) is hosted by a designer.</summary>
        public static bool IsInDesignMode(Control control)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return true;
            }
            for (Control c = control; c != null; c = c.Parent)
            {
                if (c.Site != null && c.Site.DesignMode)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
