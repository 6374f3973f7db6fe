// Stand-in for SelsaRen.Common.Scripting (the maker's SQL Server scripting engine, not available):
// object naming and the scripting options. The options are kept here; they shape a script only
// inside the real engine, so with the folder stand-in a script is the stored text.
namespace SelsaRen.Common.Scripting
{
    /// <summary>Formats object names and holds the scripting options.</summary>
    public class ScriptFormatProvider
    {
        #region Public members

        /// <summary>The scripting options.</summary>
        public ScriptOptions Options { get; } = new ScriptOptions();

        /// <summary>Returns "[schema].[name]".</summary>
        public string BuildQualifiedName(string schema, string name)
        {
            return $"[{schema}].[{name}]";
        }

        #endregion
    }

    /// <summary>Options of the scripting engine.</summary>
    public class ScriptOptions
    {
        /// <summary>Load object lists without their scripts.</summary>
        public bool LightLoadingWithoutScript { get; set; }
        /// <summary>Leave out SET ANSI_* options.</summary>
        public bool IgnoreANSIOptions { get; set; }
        /// <summary>Leave out AUTHORIZATION clauses.</summary>
        public bool IgnoreAuthorization { get; set; }
        /// <summary>Leave out COLLATE clauses.</summary>
        public bool IgnoreCollations { get; set; }
        /// <summary>Leave out comments.</summary>
        public bool IgnoreComments { get; set; }
        /// <summary>Leave out constraint names.</summary>
        public bool IgnoreConstraintNames { get; set; }
        /// <summary>Leave out filegroups.</summary>
        public bool IgnoreFileGroups { get; set; }
        /// <summary>Leave out indexes.</summary>
        public bool IgnoreIndexes { get; set; }
        /// <summary>Leave out LOCK_ESCALATION.</summary>
        public bool IgnoreLockEscalation { get; set; }
        /// <summary>Leave out permissions.</summary>
        public bool IgnorePermissions { get; set; }
        /// <summary>Leave out WITH ENCRYPTION.</summary>
        public bool IgnoreWithEncryption { get; set; }
        /// <summary>Load system objects too.</summary>
        public bool LoadSystemObjects { get; set; }
    }
}
