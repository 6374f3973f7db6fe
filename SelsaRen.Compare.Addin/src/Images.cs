using System.Drawing;

namespace SelsaRen.Compare.Addin
{
    /// <summary>
    /// The add-in's menu images, each one a blank 16x16 placeholder.
    /// </summary>
    public static class Images
    {
        #region Properties

        /// <summary>"About..." menu item.</summary>
        public static Image About { get { return Blank(); } }

        /// <summary>"Activate" menu item.</summary>
        public static Image Activate { get { return Blank(); } }

        /// <summary>"Compare scripts" Object Explorer item.</summary>
        public static Image CompareScripts { get { return Blank(); } }

        /// <summary>"Contact us" menu item.</summary>
        public static Image ContactUs { get { return Blank(); } }

        /// <summary>"Get updates..." menu item.</summary>
        public static Image GetUpdates { get { return Blank(); } }

        /// <summary>"Help" menu item.</summary>
        public static Image Help { get { return Blank(); } }

        /// <summary>"Merge view" menu item.</summary>
        public static Image MergeScriptView { get { return Blank(); } }

        /// <summary>"New comparison" menu item.</summary>
        public static Image OpenNewCompareTab { get { return Blank(); } }

        /// <summary>"Options..." menu item.</summary>
        public static Image Options { get { return Blank(); } }

        /// <summary>"Product page" menu item.</summary>
        public static Image ProductPage { get { return Blank(); } }

        /// <summary>"Send logs" menu item.</summary>
        public static Image SendLogs { get { return Blank(); } }

        /// <summary>"Set as right" Object Explorer item.</summary>
        public static Image SetAsDestination { get { return Blank(); } }

        /// <summary>"Set as left" Object Explorer item.</summary>
        public static Image SetAsSource { get { return Blank(); } }

        /// <summary>"Support center" menu item.</summary>
        public static Image SupportCenter { get { return Blank(); } }

        #endregion

        private static Image Blank()
        {
            return new Bitmap(16, 16);
        }
    }
}
