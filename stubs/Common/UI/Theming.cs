// Stand-in for the theming and small helpers of SelsaRen.Common.UI (the maker's UI library, not
// available): the applied theme is only recorded; the interfaces carry what the product implements.
using System;
using System.Drawing;

namespace SelsaRen.Common.UI
{
    /// <summary>Something that names a UI theme (skin), e.g. "Office 2013".</summary>
    public interface IThemeOptions
    {
        /// <summary>The theme (skin) name.</summary>
        string Theme { get; set; }
    }

    /// <summary>Options the product updater works with.</summary>
    public interface IUpdaterOptions
    {
    }

    /// <summary>Work shown by a progress overlay.</summary>
    public interface IProgressInfo
    {
    }

    /// <summary>Receiver of progress updates.</summary>
    public interface IProgressUpdate
    {
    }

    /// <summary>Saved window layouts (kept in the XML options file; nothing is stored here yet).</summary>
    [Serializable]
    public class Layouts
    {
    }

    /// <summary>Applies UI themes; this stand-in records the last applied theme name.</summary>
    public static class Theming
    {
        #region Fields

        private static string m_appliedTheme;

        #endregion

        #region Public members

        /// <summary>The theme name last passed to <see cref="ApplyThemes"/>, or null.</summary>
        public static string AppliedTheme
        {
            get { return m_appliedTheme; }
        }

        /// <summary>Applies (records) the theme named by the options.</summary>
        public static void ApplyThemes(IThemeOptions options)
        {
            m_appliedTheme = options.Theme;
        }

        /// <summary>The theme a fresh installation uses.</summary>
        public static string GetDefaultTheme()
        {
            return "Visual Studio 2013 Blue";
        }

        #endregion
    }

    /// <summary>Scales pixel sizes for the screen's DPI.</summary>
    public static class HighDpi
    {
        #region Fields

        private static float m_scale;

        #endregion

        #region Public methods

        /// <summary>Scales a size given at 96 DPI to the current screen DPI.</summary>
        public static int GetSizeDpiScaled(int size)
        {
            if (m_scale == 0)
            {
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    m_scale = graphics.DpiX / 96f;
                }
            }
            return (int)Math.Round(size * m_scale);
        }

        #endregion
    }
}
