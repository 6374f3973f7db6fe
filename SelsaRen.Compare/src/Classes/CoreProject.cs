using System.IO;
using System.Xml.Serialization;
using SelsaRen.Compare.Classes.Enums;

namespace SelsaRen.Compare.Classes
{
    /// <summary>
    /// A comparison project (.axcp file): what kind of comparison and where each side comes from.
    /// The file is this class as written by XmlSerializer (root element CoreProject).
    /// </summary>
    public class CoreProject
    {
        #region Fields

        private DatabaseDatasource m_leftDatabaseDatasource = new DatabaseDatasource();
        private DatabaseDatasource m_rightDatabaseDatasource = new DatabaseDatasource();

        #endregion

        #region Properties

        /// <summary>Script or folder comparison.</summary>
        public ComparisonType ComparisonType { get; set; }

        /// <summary>Whether the left side is a script file or a database object.</summary>
        public ScriptComparisonType LeftScriptComparisonType { get; set; }

        /// <summary>Whether the right side is a script file or a database object.</summary>
        public ScriptComparisonType RightScriptComparisonType { get; set; }

        /// <summary>Left file or folder path.</summary>
        public string LeftDatasource { get; set; } = string.Empty;

        /// <summary>Right file or folder path.</summary>
        public string RightDatasource { get; set; } = string.Empty;

        /// <summary>Left database object; never null (a null assignment keeps an empty one).</summary>
        public DatabaseDatasource LeftDatabaseDatasource
        {
            get { return m_leftDatabaseDatasource; }
            set { m_leftDatabaseDatasource = value ?? new DatabaseDatasource(); }
        }

        /// <summary>Right database object; never null (a null assignment keeps an empty one).</summary>
        public DatabaseDatasource RightDatabaseDatasource
        {
            get { return m_rightDatabaseDatasource; }
            set { m_rightDatabaseDatasource = value ?? new DatabaseDatasource(); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads a project file and returns the project it holds (this instance is not changed).
        /// </summary>
        public CoreProject Load(string path)
        {
            using (StreamReader reader = new StreamReader(path))
            {
                return (CoreProject)new XmlSerializer(typeof(CoreProject)).Deserialize(reader);
            }
        }

        #endregion
    }
}
