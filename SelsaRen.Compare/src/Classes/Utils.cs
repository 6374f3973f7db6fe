using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Microsoft.Data.SqlClient;
using SelsaRen.Common.Logging;
using SelsaRen.Common.Scripting;
using SelsaRen.Compare.Reports;

namespace SelsaRen.Compare.Classes
{
    /// <summary>
    /// Paths, encodings, file access and database object scripting shared by the product.
    /// </summary>
    public static class Utils
    {
        #region Fields

        private static readonly Dictionary<int, Encoding> s_encodings = CreateEncodings();

        #endregion

        #region Paths

        /// <summary>
        /// The settings folder, ApplicationData\SelsaRen\Compare. It is worked out on every read, so
        /// a process that changes where ApplicationData points (XDG_CONFIG_HOME under Mono) moves it.
        /// </summary>
        public static string AppDataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SelsaRen", "Compare"); }
        }

        /// <summary>The options file written by Options.Save.</summary>
        public static string OptionsFilename
        {
            get { return Path.Combine(AppDataFolder, "Options.xml"); }
        }

        /// <summary>The list of recently used folders kept by RecentFolders.</summary>
        public static string RecentFoldersFilename
        {
            get { return Path.Combine(AppDataFolder, "RecentFolders.xml"); }
        }

        /// <summary>Where merge scripts go by default: Documents\SelsaRen Compare.</summary>
        public static string DefaultOutputFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SelsaRen Compare"); }
        }

        /// <summary>Where HTML reports go by default: the Reports folder under DefaultOutputFolder.</summary>
        public static string DefaultOutputExportFolder
        {
            get { return Path.Combine(DefaultOutputFolder, "Reports"); }
        }

        /// <summary>
        /// Code page to encoding. Key 1 is the default (the system's default encoding); every other
        /// key is the encoding's own code page, so Options.Encoding can store any listed encoding.
        /// </summary>
        public static Dictionary<int, Encoding> Encodings
        {
            get { return s_encodings; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Creates the settings folder and both default output folders.
        /// </summary>
        public static void InitOutputFolder()
        {
            Directory.CreateDirectory(AppDataFolder);
            Directory.CreateDirectory(DefaultOutputFolder);
            Directory.CreateDirectory(DefaultOutputExportFolder);
        }

        /// <summary>
        /// Builds a merge script file name from Options.MergeFileNameTemplate, replacing the
        /// placeholders as HtmlHelper does, e.g. "Merge_script_20240131_14-05-09.sql".
        /// </summary>
        public static string CreateMergeScriptFilename()
        {
            return Options.Instance.MergeFileNameTemplate
                .Replace(HtmlHelper.LEFT, Comparer.LeftScriptDescriptionShort)
                .Replace(HtmlHelper.RIGHT, Comparer.RightScriptDescriptionShort)
                .Replace(HtmlHelper.DATE, DateTime.Now.ToString("yyyyMMdd"))
                .Replace(HtmlHelper.TIME, DateTime.Now.ToString("HH-mm-ss")) + ".sql";
        }

        /// <summary>
        /// Blank placeholder for the image of a database object class.
        /// </summary>
        public static Bitmap GetObjectImage(SqlObjClass objectClass)
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Reads a whole text file in the encoding chosen in the options (a byte order mark wins).
        /// </summary>
        public static string Read(string path)
        {
            return File.ReadAllText(path, Options.Instance.Encoding);
        }

        /// <summary>
        /// Scripts one database object with a new scripter.
        /// </summary>
        public static string ScriptDatabaseObject(DatabaseDatasource dt)
        {
            Scripting scripting = null;
            return ScriptDatabaseObject(dt, ref scripting);
        }

        /// <summary>
        /// Scripts the object that dt names (ObjectType as a SqlObjClass name, ObjectSchema,
        /// ObjectName) on dt's connection. A null scripting is created here and handed back, so a
        /// caller can reuse it (and its FormatProvider) for the next object. An object that is not
        /// found is logged and gives an empty script, as in the add-in; an unknown ObjectType throws
        /// ArgumentException.
        /// </summary>
        public static string ScriptDatabaseObject(DatabaseDatasource dt, ref Scripting scripting)
        {
            if (scripting == null)
            {
                scripting = new Scripting();
            }

            SetScripterOptions(scripting);
            scripting.Init(new SqlConnection(dt.ConnectionString));
            scripting.FormatProvider.Options.LightLoadingWithoutScript = false;

            SqlObjClass objectClass = (SqlObjClass)Enum.Parse(typeof(SqlObjClass), dt.ObjectType, true);
            scripting.Reload(objectClass);

            string key = $"{objectClass}.{dt.ObjectSchema}.{dt.ObjectName}";
            ISqlObject sqlObject = scripting.Objects[key] as ISqlObject;
            if (sqlObject == null)
            {
                Logger.Info("Cannot find object in scripter: {0}", key);
                return string.Empty;
            }

            string script;
            sqlObject.ScriptCreate(out script);
            return script;
        }

        /// <summary>
        /// Writes text to a file in the encoding chosen in the options, replacing the file.
        /// </summary>
        public static void WriteFile(string path, string content)
        {
            File.WriteAllText(path, content, Options.Instance.Encoding);
        }

        #endregion

        #region Private methods

        private static Dictionary<int, Encoding> CreateEncodings()
        {
            Dictionary<int, Encoding> encodings = new Dictionary<int, Encoding> { { 1, Encoding.Default } };
            foreach (Encoding encoding in new[] { Encoding.Default, Encoding.UTF8, Encoding.Unicode,
                Encoding.BigEndianUnicode, Encoding.UTF32, Encoding.ASCII })
            {
                encodings[encoding.CodePage] = encoding;
            }

            return encodings;
        }

        /// <summary>
        /// The ignore options as Addin.SetScripterOptions sets them.
        /// </summary>
        private static void SetScripterOptions(Scripting scripter)
        {
            Options opts = Options.Instance;
            scripter.FormatProvider.Options.IgnoreANSIOptions = opts.AnsiOptions;
            scripter.FormatProvider.Options.IgnoreAuthorization = opts.Authorization;
            scripter.FormatProvider.Options.IgnoreCollations = opts.Collations;
            scripter.FormatProvider.Options.IgnoreComments = opts.Comments;
            scripter.FormatProvider.Options.IgnoreConstraintNames = opts.ConstraintNames;
            scripter.FormatProvider.Options.IgnoreFileGroups = opts.Filegroups;
            scripter.FormatProvider.Options.IgnoreIndexes = opts.Indexes;
            scripter.FormatProvider.Options.IgnoreLockEscalation = opts.LockEscalation;
            scripter.FormatProvider.Options.IgnorePermissions = opts.Permissions;
            scripter.FormatProvider.Options.IgnoreWithEncryption = opts.WithEncryption;
            scripter.FormatProvider.Options.LoadSystemObjects = true;
        }

        #endregion
    }
}
