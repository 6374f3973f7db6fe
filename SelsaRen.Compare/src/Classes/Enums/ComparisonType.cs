using System;

namespace SelsaRen.Compare.Classes.Enums
{
    /// <summary>
    /// Defines the type of comparison that should be made
    /// </summary>
    [Flags]
    public enum ComparisonType
    {
        /// <summary>
        /// The comparison of scripts
        /// </summary>
        Script,
        /// <summary>
        /// Tha comparison of folders
        /// </summary>
        Folder,
        /// <summary>
        /// Undefined comparison type
        /// </summary>
        None,
        /// <summary>
        /// The comparison of script file and folder
        /// </summary>
        Mixed
    }
}
