// Stand-in for the icon set of SelsaRen.Common.UI (the maker's UI library, not available): every
// icon is a blank placeholder bitmap, no art.
using System.Drawing;
using SelsaRen.Common.UI.Classes;

namespace SelsaRen.Common.UI
{
    /// <summary>Named icons of the UI library; each one gives blank 16x16 and 32x32 images.</summary>
    public static class Icons
    {
        #region Icons

        /// <summary>Small database object icon.</summary>
        public static IconInfo Object_Database_Small { get; } = new IconInfo();
        /// <summary>"Different" marker icon.</summary>
        public static IconInfo Operator50 { get; } = new IconInfo();
        /// <summary>"Missing" marker icon.</summary>
        public static IconInfo Missing16 { get; } = new IconInfo();
        /// <summary>"Additional" marker icon.</summary>
        public static IconInfo Additional16 { get; } = new IconInfo();
        /// <summary>"Equal" marker icon.</summary>
        public static IconInfo Equal16 { get; } = new IconInfo();
        /// <summary>Closed folder icon.</summary>
        public static IconInfo FolderClosed { get; } = new IconInfo();
        /// <summary>Open folder icon.</summary>
        public static IconInfo FolderOpenFilled { get; } = new IconInfo();
        /// <summary>File with a remove mark.</summary>
        public static IconInfo ContentFileRemove { get; } = new IconInfo();
        /// <summary>File with a minus mark.</summary>
        public static IconInfo ContentFileMinus { get; } = new IconInfo();
        /// <summary>File with a plus mark.</summary>
        public static IconInfo ContentFilePlus { get; } = new IconInfo();
        /// <summary>File with an invalid mark.</summary>
        public static IconInfo ContentFileInvalid { get; } = new IconInfo();
        /// <summary>Arrow down to the left.</summary>
        public static IconInfo SwapDownLeft { get; } = new IconInfo();
        /// <summary>Arrows both ways.</summary>
        public static IconInfo SwapBothways { get; } = new IconInfo();
        /// <summary>Arrow down to the right.</summary>
        public static IconInfo SwapDownRight { get; } = new IconInfo();

        #endregion
    }
}

namespace SelsaRen.Common.UI.Classes
{
    /// <summary>One icon of <see cref="Icons"/> in its two sizes (blank placeholders).</summary>
    public class IconInfo
    {
        #region Public methods

        /// <summary>Returns a new blank 16x16 bitmap.</summary>
        public Bitmap Small()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>Returns a new blank 32x32 image.</summary>
        public Image Large()
        {
            return new Bitmap(32, 32);
        }

        #endregion
    }
}
