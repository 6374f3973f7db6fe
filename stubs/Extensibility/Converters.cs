// Stand-in for the maker's add-in framework (SelsaRen.Common.Extensibility, not available): Object Explorer node kinds and their script classes.
using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.Extensibility
{
    /// <summary>
    /// Kind of an Object Explorer node: All is the server, DB_DATABASES its Databases folder, FOLDER a
    /// database or any other folder, DB_TABLES/DB_VIEWS/DB_STORED_PROCEDURES those object folders;
    /// the others are single objects.
    /// </summary>
    public enum ServerObjectType
    {
        All,
        FOLDER,
        DB_DATABASES,
        DB_TABLES,
        TABLE,
        DB_VIEWS,
        VIEW,
        DB_STORED_PROCEDURES,
        STORED_PROCEDURE,
        FUNCTION,
        TRIGGER,
        USER
    }

    /// <summary>Conversions between Object Explorer nodes and script classes.</summary>
    public static class Converters
    {
        #region Fields

        // Each script class the Object Explorer shows: its folder text, folder kind and object kind.
        internal static readonly (SqlObjClass Class, string Folder, ServerObjectType FolderType, ServerObjectType ObjType)[] Kinds =
        {
            (SqlObjClass.Table, "Tables", ServerObjectType.DB_TABLES, ServerObjectType.TABLE),
            (SqlObjClass.View, "Views", ServerObjectType.DB_VIEWS, ServerObjectType.VIEW),
            (SqlObjClass.Procedure, "Stored Procedures", ServerObjectType.DB_STORED_PROCEDURES, ServerObjectType.STORED_PROCEDURE),
            (SqlObjClass.Function, "Functions", ServerObjectType.FOLDER, ServerObjectType.FUNCTION),
            (SqlObjClass.Trigger, "Triggers", ServerObjectType.FOLDER, ServerObjectType.TRIGGER),
            (SqlObjClass.User, "Users", ServerObjectType.FOLDER, ServerObjectType.USER),
        };

        #endregion

        #region Methods

        /// <summary>Script class of an object node kind; SQLUnknown for servers, databases and folders.</summary>
        public static SqlObjClass ConvertSqlNodeToSqlObjectClass(ServerObjectType type)
        {
            foreach (var kind in Kinds)
            {
                if (kind.ObjType == type)
                {
                    return kind.Class;
                }
            }
            return SqlObjClass.SQLUnknown;
        }

        #endregion
    }
}
