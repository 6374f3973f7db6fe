// Stand-in for the IDE host's Object Explorer (SQL Server Management Studio, not available): a tree of a server folder.
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Common.MsSQL.Db;

namespace SelsaRen.Common.Extensibility
{
    /// <summary>Object Explorer of the host: server folder, its database subfolders and their object files (Class.schema.name.sql).</summary>
    public class ObjectExplorer : TreeView
    {
        /// <summary>Builds the tree of the given server folder.</summary>
        internal ObjectExplorer(string serverFolder)
        {
            Name = "ObjectExplorer";
            Dock = DockStyle.Left;
            Width = 260;
            HideSelection = false;
            ServerSession = new EFCurrentSession(new MsSQLConnectionInfo { ServerName = serverFolder });

            TreeNode root = AddNode(Nodes, serverFolder, new SQLNode(ServerSession, ServerObjectType.All, "", serverFolder));
            TreeNode databases = AddNode(root.Nodes, "Databases", new SQLNode(ServerSession, ServerObjectType.DB_DATABASES, "", "Databases"));
            if (Directory.Exists(serverFolder))
            {
                foreach (string dir in Directory.GetDirectories(serverFolder).OrderBy(d => d))
                {
                    AddDatabase(databases, serverFolder, Path.GetFileName(dir));
                }
            }
            root.Expand();
            databases.Expand();
        }

        #region Properties

        /// <summary>The node selected in the tree, or null.</summary>
        public SQLNode SelectedSQLNode
        {
            get { return SelectedNode?.Tag as SQLNode; }
        }

        /// <summary>Kind of the selected node; All when nothing is selected.</summary>
        public ServerObjectType SelectedNodeType
        {
            get { return SelectedSQLNode?.ObjType ?? ServerObjectType.All; }
        }

        /// <summary>Session of the server (no database).</summary>
        internal EFCurrentSession ServerSession { get; }

        #endregion

        #region Methods

        /// <summary>Selects the node under the mouse on a right click, so the context menu works on it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SelectedNode = GetNodeAt(e.Location) ?? SelectedNode;
            }
            base.OnMouseDown(e);
        }

        private static void AddDatabase(TreeNode databases, string serverFolder, string database)
        {
            EFCurrentSession session = new EFCurrentSession(
                new MsSQLConnectionInfo { ServerName = serverFolder, DatabaseName = database });
            TreeNode dbNode = AddNode(databases.Nodes, database, new SQLNode(session, ServerObjectType.FOLDER, "", database));

            // File names without ".sql", split into class, schema and name (the name may hold dots).
            string[][] objects = Directory.GetFiles(Path.Combine(serverFolder, database), "*.sql")
                .Select(f => Path.GetFileNameWithoutExtension(f).Split(new[] { '.' }, 3))
                .Where(p => p.Length == 3)
                .OrderBy(p => p[1] + "." + p[2])
                .ToArray();
            foreach (var kind in Converters.Kinds)
            {
                TreeNode folder = null;
                foreach (string[] p in objects.Where(p => string.Equals(p[0], kind.Class.ToString(), System.StringComparison.OrdinalIgnoreCase)))
                {
                    folder = folder ?? AddNode(dbNode.Nodes, kind.Folder, new SQLNode(session, kind.FolderType, "", kind.Folder));
                    AddNode(folder.Nodes, p[1] + "." + p[2], new SQLNode(session, kind.ObjType, p[1], p[2]));
                }
            }
        }

        private static TreeNode AddNode(TreeNodeCollection nodes, string text, SQLNode node)
        {
            TreeNode treeNode = nodes.Add(text);
            treeNode.Tag = node;
            return treeNode;
        }

        #endregion
    }
}
