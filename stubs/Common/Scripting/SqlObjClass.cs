// Stand-in for SelsaRen.Common.Scripting (the maker's SQL Server scripting engine, not available):
// the object classes; each name is also the file prefix of an object in a database folder.
namespace SelsaRen.Common.Scripting
{
    /// <summary>Class of a database object; the name prefixes its file "&lt;Class&gt;.&lt;schema&gt;.&lt;name&gt;.sql".</summary>
    public enum SqlObjClass
    {
        /// <summary>Not a scriptable object.</summary>
        SQLUnknown = 0,
        /// <summary>Table.</summary>
        Table,
        /// <summary>View.</summary>
        View,
        /// <summary>Stored procedure.</summary>
        Procedure,
        /// <summary>User-defined function.</summary>
        Function,
        /// <summary>Trigger.</summary>
        Trigger,
        /// <summary>Database user.</summary>
        User,
        /// <summary>Schema.</summary>
        Schema
    }
}
