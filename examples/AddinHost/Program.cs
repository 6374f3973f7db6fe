using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaRen.Compare.Examples
{
    /// <summary>
    /// The IDE host's part, and no more: the main window, the add-in, and the hand-over through the
    /// Wrapper stand-in, which shows the add-in's menus and an Object Explorer of the server folder.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Usage: AddinHost.exe [server folder]; the folder holds one subfolder per database and
        /// one file per object, named Class.schema.name.sql (e.g. Shop/Table.dbo.Orders.sql).
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form mainWindow = new Form
            {
                Text = "IDE host - SelsaRen Compare add-in",
                Size = new Size(1200, 760)
            };
            new Addin.Addin().Connect(mainWindow, args.Length > 0 ? args[0] : "(local)");
            Application.Run(mainWindow);
        }
    }
}
