// Stand-in for DevExpress.XtraBars.Docking (commercial, not available): DockPanel is a Panel with a
// caption header that shows its custom header buttons, tracks the one under the mouse and raises
// CustomButtonClick when one is clicked; Visibility shows or hides it, Dock docks it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Where a dock panel is docked (values match DockStyle; Float is not docked).</summary>
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    /// <summary>Whether a dock panel is shown.</summary>
    public enum DockVisibility
    {
        Visible,
        Hidden
    }

    /// <summary>A panel with a caption header and header buttons.</summary>
    public class DockPanel : Panel
    {
        #region Fields

        private DockVisibility m_visibility = DockVisibility.Visible;

        #endregion

        #region Constructor

        /// <summary>Creates the panel; its content lies below the header.</summary>
        public DockPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(0, HeaderHeight, 0, 0);
        }

        #endregion

        #region Events

        /// <summary>Raised when a header button is clicked.</summary>
        public event ButtonEventHandler CustomButtonClick;

        #endregion

        #region Properties

        /// <summary>The buttons shown in the header, left to right.</summary>
        public CustomHeaderButtonCollection CustomHeaderButtons { get; } = new CustomHeaderButtonCollection();

        /// <summary>Whether the panel is shown.</summary>
        public DockVisibility Visibility
        {
            get { return m_visibility; }
            set
            {
                m_visibility = value;
                Visible = value == DockVisibility.Visible;
            }
        }

        /// <summary>Where the panel is docked; Float means not docked.</summary>
        public new DockingStyle Dock
        {
            get { return (DockingStyle)base.Dock; }
            set { base.Dock = (DockStyle)value; }
        }

        private int HeaderHeight
        {
            get { return Font.Height + 8; }
        }

        #endregion

        #region Methods

        /// <summary>Clicks a header button, as a mouse click on it does.</summary>
        public void PerformButtonClick(CustomHeaderButton button)
        {
            CustomButtonClick?.Invoke(this, new ButtonEventArgs(button));
        }

        /// <inheritdoc/>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Padding = new Padding(Padding.Left, HeaderHeight, Padding.Right, Padding.Bottom);
        }

        /// <inheritdoc/>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle header = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, header);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, header.Width - 8, header.Height), SystemColors.ActiveCaptionText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            foreach (KeyValuePair<CustomHeaderButton, Rectangle> pair in GetButtonBounds())
            {
                bool hot = pair.Key.Equals(CustomHeaderButtons.Owner.Handler.HotButton);
                e.Graphics.FillRectangle(hot ? SystemBrushes.Highlight : SystemBrushes.Control, pair.Value);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, pair.Value);
                TextRenderer.DrawText(e.Graphics, pair.Key.Properties.Caption, Font, pair.Value, hot ? SystemColors.HighlightText : SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        /// <inheritdoc/>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SetHotButton(GetButtonAt(e.Location));
        }

        /// <inheritdoc/>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHotButton(null);
        }

        /// <summary>Raises MouseClick, then CustomButtonClick when the click hit a header button.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            CustomHeaderButton button = GetButtonAt(e.Location);
            if (button != null)
            {
                PerformButtonClick(button);
            }
        }

        private void SetHotButton(CustomHeaderButton button)
        {
            ButtonsPanelHandler handler = CustomHeaderButtons.Owner.Handler;
            if (handler.HotButton != button)
            {
                handler.HotButton = button;
                Invalidate(new Rectangle(0, 0, ClientSize.Width, HeaderHeight));
            }
        }

        private CustomHeaderButton GetButtonAt(Point point)
        {
            foreach (KeyValuePair<CustomHeaderButton, Rectangle> pair in GetButtonBounds())
            {
                if (pair.Value.Contains(point))
                {
                    return pair.Key;
                }
            }
            return null;
        }

        /// <summary>The header buttons with their bounds, packed against the header's right edge.</summary>
        private IEnumerable<KeyValuePair<CustomHeaderButton, Rectangle>> GetButtonBounds()
        {
            int right = ClientSize.Width - 2;
            for (int i = CustomHeaderButtons.Count - 1; i >= 0; i--)
            {
                CustomHeaderButton button = CustomHeaderButtons[i];
                int width = TextRenderer.MeasureText(button.Properties.Caption ?? string.Empty, Font).Width + 10;
                right -= width;
                yield return new KeyValuePair<CustomHeaderButton, Rectangle>(button, new Rectangle(right, 2, width, HeaderHeight - 4));
                right -= 2;
            }
        }

        #endregion
    }

    /// <summary>A button in a dock panel's header.</summary>
    public class CustomHeaderButton
    {
        /// <summary>Creates a button with a caption.</summary>
        public CustomHeaderButton(string caption)
        {
            Properties.Caption = caption;
        }

        /// <summary>The button's settings.</summary>
        public ButtonProperties Properties { get; } = new ButtonProperties();
    }

    /// <summary>Settings of a header button.</summary>
    public class ButtonProperties
    {
        /// <summary>The button's caption.</summary>
        public string Caption { get; set; }
    }

    /// <summary>The header buttons of a dock panel.</summary>
    public class CustomHeaderButtonCollection : Collection<CustomHeaderButton>
    {
        /// <summary>The owner of the buttons, whose handler knows the button under the mouse.</summary>
        public ButtonsPanelOwner Owner { get; } = new ButtonsPanelOwner();
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>Handles a header button click.</summary>
    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);

    /// <summary>Data of a header button click.</summary>
    public class ButtonEventArgs : EventArgs
    {
        /// <summary>Creates the data for a button.</summary>
        public ButtonEventArgs(Docking.CustomHeaderButton button)
        {
            Button = button;
        }

        /// <summary>The clicked button.</summary>
        public Docking.CustomHeaderButton Button { get; }
    }
}
