/*
 * Holds the theme name for IThemeOptions, starting as a fixed dark theme name unless the
 * constructor or setter supplies another.
 */
using SelsaRen.Common.UI;

namespace SelsaRen.Compare.Classes
{
    public class GuiThemes : IThemeOptions
    {
        private string m_theme = "Visual Studio 2013 Dark";

        public GuiThemes()
        {

        }
        public GuiThemes(string theme)
        {
            m_theme = theme;
        }

        public string Theme
        {
            get { return m_theme; }
            set { m_theme = value; }
        }
    }
}
