// Stand-in for the maker's add-in framework (SelsaRen.Common.Extensibility, not available): the host's sessions and Object Explorer nodes.
using SelsaRen.Common.MsSQL.Db;

namespace SelsaRen.Common.Extensibility
{
    /// <summary>A connection of the host's Object Explorer.</summary>
    public class EFCurrentSession
    {
        /// <summary>Creates a session for the given connection.</summary>
        public EFCurrentSession(MsSQLConnectionInfo session)
        {
            Session = session;
        }

        /// <summary>The connection (server folder and database).</summary>
        public MsSQLConnectionInfo Session { get; }
    }

    /// <summary>A connection handed to add-in components.</summary>
    public class Session
    {
        /// <summary>Creates a session for the given connection.</summary>
        public Session(MsSQLConnectionInfo connectionInfo)
        {
            ConnectionInfo = connectionInfo;
        }

        /// <summary>The connection.</summary>
        public MsSQLConnectionInfo ConnectionInfo { get; }
    }

    /// <summary>A node of the host's Object Explorer.</summary>
    public class SQLNode
    {
        /// <summary>Creates a node.</summary>
        public SQLNode(EFCurrentSession session, ServerObjectType objType, string schema, string name)
        {
            Session = session;
            ObjType = objType;
            Schema = schema;
            Name = name;
        }

        /// <summary>The connection the node belongs to.</summary>
        public EFCurrentSession Session { get; }

        /// <summary>What the node is.</summary>
        public ServerObjectType ObjType { get; }

        /// <summary>Schema of an object node, else empty.</summary>
        public string Schema { get; }

        /// <summary>Name of the node's object, database or server.</summary>
        public string Name { get; }
    }
}
