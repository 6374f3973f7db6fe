// Stand-in for DevExpress.Utils (commercial, not available): appearance settings, super tool tips
// and the small enums the designers set. Plain data: nothing here draws.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    #region Enums

    /// <summary>A three-state boolean: default, true or false.</summary>
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>Where an element sits relative to another.</summary>
    public enum Locations
    {
        Default,
        Left
    }

    #endregion

    #region Appearance

    /// <summary>Colours of a control and the flags saying which of them apply.</summary>
    public class AppearanceObject
    {
        /// <summary>Background colour.</summary>
        public Color BackColor { get; set; }

        /// <summary>Foreground (text) colour.</summary>
        public Color ForeColor { get; set; }

        /// <summary>Which of the colours are used.</summary>
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    /// <summary>Flags saying which appearance settings are used.</summary>
    public class AppearanceOptions
    {
        /// <summary>Whether BackColor is used.</summary>
        public bool UseBackColor { get; set; }
    }

    #endregion

    #region Tool tips

    /// <summary>A tool tip made of several items.</summary>
    public class SuperToolTip
    {
        /// <summary>The tool tip's items, in order.</summary>
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
    }

    /// <summary>One text line of a super tool tip.</summary>
    public class ToolTipItem
    {
        /// <summary>The item's text.</summary>
        public string Text { get; set; }
    }

    #endregion
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>How an image is placed in its bounds.</summary>
    public enum ImageLayoutMode
    {
        Default,
        TopLeft
    }
}
