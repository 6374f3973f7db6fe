using System;

namespace SelsaRen.Compare.Classes.Enums
{
    /// <summary>
    /// Defines the type of comparison that should be made in Diff
    /// </summary>
    [Flags]
    public enum ScriptComparisonType
    {
        /// <summary>
        /// The comparison of scripts, script folders or script files
        /// </summary>
        ScriptFile,
        /// <summary>
        /// Tha comparison of database objects, databases and database schemas
        /// </summary>
        DatabaseObject
    }
}
