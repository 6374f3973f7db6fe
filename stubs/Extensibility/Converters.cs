// Stand-in for the maker's add-in framework (SelsaRen.Common.Extensibility, not available): Object Explorer node kinds and their script classes.
using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.Extensibility
{
    /// <summary>Kind of an Object Explorer node: DB_* are folders of a database, the others single items.</summary>
    public enum ServerObjectType
    {
        All,
        SERVER,
        FOLDER,
        DB_DATABASES,
        DATABASE,
        DB_TABLES,
        TABLE,
        DB_VIEWS,
        VIEW,
        DB_STORED_PROCEDURES,
        STORED_PROCEDURE,
        DB_FUNCTIONS,
        FUNCTION,
        DB_TRIGGERS,
        TRIGGER,
        DB_USERS,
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
            (SqlObjClass.Function, "Functions", ServerObjectType.DB_FUNCTIONS, ServerObjectType.FUNCTION),
            (SqlObjClass.Trigger, "Triggers", ServerObjectType.DB_TRIGGERS, ServerObjectType.TRIGGER),
            (SqlObjClass.User, "Users", ServerObjectType.DB_USERS, ServerObjectType.USER),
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
