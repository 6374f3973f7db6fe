/*
 * Static state shared across the app describing the two sides of a comparison. Each side holds a
 * datasource path (a file or folder), a script, a description and an icon. The short descriptions
 * turn the datasource path into a display name by checking the disk on each read. Nothing here
 * runs a comparison; callers set the properties and read them back.
 */
using System.Drawing;
using System.IO;
using SelsaRen.Common.UI;

namespace SelsaRen.Compare.Classes
{
    public class Comparer
    {
        /// <summary>
        /// A side counts as empty only when both its datasource and its script are null or empty,
        /// so one blank side is enough to make the whole comparison empty.
        /// </summary>
        public static bool IsEmptyComparison { get { return (string.IsNullOrEmpty(LeftDatasource) && string.IsNullOrEmpty(LeftScript)) || (string.IsNullOrEmpty(RightDatasource) && string.IsNullOrEmpty(RightScript)); } }
        public static string LeftDatasource { get { return s_leftDatasource; } set { s_leftDatasource = value; } }

        //Used to get images of both the script and the datasource (folder or file)
        public static Bitmap LeftImage { get { return s_leftImage; } set { s_leftImage = value;} }
        public static string LeftScript { get { return s_leftScript; } set { s_leftScript = value; } }
        public static string LeftScriptDescription { get { return s_leftScriptDescription; } set { s_leftScriptDescription = value; } }
        /// <summary>
        /// Checked in order on every read: an existing file gives its name without extension
        /// ("C:\data\db.sqlite" gives "db"), an existing folder gives its last segment
        /// ("C:\data\proj" gives "proj"), and anything else, including an empty or missing path, is
        /// returned unchanged.
        /// </summary>
        public static string LeftScriptDescriptionShort {
            get {
                if (File.Exists(s_leftDatasource))
                {
                    return Path.GetFileNameWithoutExtension(s_leftDatasource);
                }
                else if (Directory.Exists(s_leftDatasource))
                {
                    return new DirectoryInfo(s_leftDatasource).Name;
                }
                return s_leftDatasource;
            }
        }

        public static string RightDatasource { get { return s_rightDatasource; } set { s_rightDatasource = value; } }

        //Used to get images of both the script and the datasource (folder or file)
        public static Bitmap RightImage { get { return s_rightImage; } set { s_rightImage = value; } }
        public static string RightScript { get { return s_rightScript; } set { s_rightScript = value; } }
        public static string RightScriptDescription { get { return s_rightScriptDescription; } set { s_rightScriptDescription = value; } }
        /// <summary>
        /// Same rules as the left side, applied to the right datasource.
        /// </summary>
        public static string RightScriptDescriptionShort
        {
            get
            {
                if (File.Exists(s_rightDatasource))
                {
                    return Path.GetFileNameWithoutExtension(s_rightDatasource);
                }
                else if (Directory.Exists(s_rightDatasource))
                {
                    return new DirectoryInfo(s_rightDatasource).Name;
                }
                return s_rightDatasource;
            }
        }
        #region Variables
        /// <summary>
        /// Strings start empty rather than null, so the properties return empty strings until set,
        /// and both images start as the small database icon.
        /// </summary>
        static string s_leftDatasource = string.Empty;
        static Bitmap s_leftImage = Icons.Object_Database_Small.Small();
        static string s_leftScript = string.Empty;
        static string s_leftScriptDescription = string.Empty;
        static string s_rightDatasource = string.Empty;
        static Bitmap s_rightImage = Icons.Object_Database_Small.Small();
        static string s_rightScript = string.Empty;
        static string s_rightScriptDescription = string.Empty;
        #endregion
    }

}
