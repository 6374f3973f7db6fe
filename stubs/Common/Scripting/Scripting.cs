// Stand-in for SelsaRen.Common.Scripting (the maker's SQL Server scripting engine, not available):
// the objects of a database are read from its folder (see MsSQLConnection), one file per object
// named "<Class>.<schema>.<name>.sql" whose text is the object's CREATE script.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.SqlClient;
using SelsaRen.Common.MsSQL.Db;

namespace SelsaRen.Common.Scripting
{
    /// <summary>A scriptable database object.</summary>
    public interface ISqlObject
    {
        /// <summary>The object's schema.</summary>
        string Owner { get; }

        /// <summary>The object's name.</summary>
        string Name { get; }

        /// <summary>Produces the object's CREATE script.</summary>
        void ScriptCreate(out string script);
    }

    /// <summary>Loads the objects of one database and scripts them.</summary>
    public class Scripting
    {
        #region Fields

        private string m_serverName;
        private string m_databaseName;

        #endregion

        #region Public members

        /// <summary>Naming and scripting options.</summary>
        public ScriptFormatProvider FormatProvider { get; } = new ScriptFormatProvider();

        /// <summary>The loaded objects, keyed "Class.schema.name".</summary>
        public ObjectCollection Objects { get; } = new ObjectCollection();

        /// <summary>Takes the server and database from the connection's connection string.</summary>
        public void Init(SqlConnection connection)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connection.ConnectionString);
            m_serverName = builder.DataSource;
            m_databaseName = builder.InitialCatalog;
        }

        /// <summary>(Re)loads all objects of one class from the database.</summary>
        public void Reload(SqlObjClass objectClass)
        {
            Objects.RemoveClass(objectClass);
            string folder = MsSQLConnection.GetDatabaseFolder(m_serverName, m_databaseName);
            string prefix = objectClass + ".";
            foreach (string file in Directory.GetFiles(folder, prefix + "*.sql"))
            {
                // "<schema>.<name>": the schema ends at the first dot (it may be empty).
                string qualified = Path.GetFileNameWithoutExtension(file).Substring(prefix.Length);
                int dot = qualified.IndexOf('.');
                if (dot < 0)
                {
                    continue;
                }
                Objects.Add(objectClass, new SqlObject(qualified.Substring(0, dot), qualified.Substring(dot + 1), file));
            }
        }

        #endregion
    }

    /// <summary>Loaded database objects by key "Class.schema.name" (case-insensitive).</summary>
    public class ObjectCollection
    {
        #region Fields

        private readonly Dictionary<string, ISqlObject> m_objects = new Dictionary<string, ISqlObject>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Public members

        /// <summary>The object with the key "Class.schema.name", or null.</summary>
        public ISqlObject this[string key]
        {
            get
            {
                ISqlObject sqlObject;
                return m_objects.TryGetValue(key, out sqlObject) ? sqlObject : null;
            }
        }

        /// <summary>The keys of the loaded objects.</summary>
        public IEnumerable<string> Keys
        {
            get { return m_objects.Keys; }
        }

        #endregion

        #region Internal methods

        internal void Add(SqlObjClass objectClass, ISqlObject sqlObject)
        {
            m_objects[$"{objectClass}.{sqlObject.Owner}.{sqlObject.Name}"] = sqlObject;
        }

        internal void RemoveClass(SqlObjClass objectClass)
        {
            string prefix = objectClass + ".";
            foreach (string key in new List<string>(m_objects.Keys))
            {
                if (key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    m_objects.Remove(key);
                }
            }
        }

        #endregion
    }

    /// <summary>An object stored as a file in its database folder.</summary>
    internal class SqlObject : ISqlObject
    {
        #region Fields

        private readonly string m_file;

        #endregion

        #region Constructor

        public SqlObject(string owner, string name, string file)
        {
            Owner = owner;
            Name = name;
            m_file = file;
        }

        #endregion

        #region ISqlObject

        public string Owner { get; }

        public string Name { get; }

        public void ScriptCreate(out string script)
        {
            script = File.ReadAllText(m_file);
        }

        #endregion
    }
}
