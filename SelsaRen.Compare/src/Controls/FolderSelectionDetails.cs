using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SelsaRen.Common.UI;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Properties;

namespace SelsaRen.Compare.Controls
{
    /// <summary>
    /// Header of one side of a folder comparison: that side's folder and a "Load new folder" link,
    /// which offers the recent folders and a folder dialog.
    /// </summary>
    public partial class FolderSelectionDetails : XtraUserControl
    {
        /// <summary>Raised after a folder has been loaded into this side.</summary>
        public delegate void FileLoaded();

        /// <summary>Raised after a folder has been loaded into this side.</summary>
        public event FileLoaded OnFileLoaded;

        public FolderSelectionDetails()
        {
            InitializeComponent();
            lnkLoadFolder.Text = Strings.LoadNewFolder;
            lnkLoadFolder.LinkClicked += (s, e) => ShowLoadMenu();
        }

        #region Properties

        /// <summary>Which side of the comparison this header shows and loads.</summary>
        public ScriptType ScriptType { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Loads a folder into this side (Comparer), saves it to the recent folders, shows it and
        /// raises OnFileLoaded. A folder that no longer exists is reported and nothing changes.
        /// </summary>
        public void LoadFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                MetroMessage.Info(this, string.Format(Strings.FolderDoesnotExistOrHasBeenRemoved, path));
                return;
            }

            if (ScriptType == ScriptType.Left)
            {
                Comparer.LeftDatasource = path;
                Comparer.LeftImage = Icons.FolderClosed.Small();
            }
            else
            {
                Comparer.RightDatasource = path;
                Comparer.RightImage = Icons.FolderClosed.Small();
            }

            Directory.CreateDirectory(Utils.AppDataFolder);
            RecentFolders.Save(path);
            UpdateUI();
            OnFileLoaded?.Invoke();
        }

        /// <summary>Shows this side's folder as Comparer holds it.</summary>
        public void UpdateUI()
        {
            switch (ScriptType)
            {
                case ScriptType.Left:
                    lblFolder.Text = Comparer.LeftDatasource;
                    break;
                case ScriptType.Right:
                    lblFolder.Text = Comparer.RightDatasource;
                    break;
                default:
                    lblFolder.Text = string.Empty;
                    break;
            }
        }

        #endregion

        #region Private methods

        private void BrowseFolder()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = Strings.FolderBrowseDialogDesc;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadFolder(dialog.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Drops down the recent folders (newest first) and a "Browse..." entry under the link.
        /// </summary>
        private void ShowLoadMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            IList<string> recentFolders = RecentFolders.Load();
            menu.Items.Add(recentFolders.Count == 0 ? Strings.NoRecentFolders : Strings.ChooseRecentFolders).Enabled = false;
            foreach (string folder in recentFolders)
            {
                menu.Items.Add(folder, null, (s, e) => LoadFolder(folder));
            }

            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("Browse...", null, (s, e) => BrowseFolder());
            menu.Closed += (s, e) => BeginInvoke(new MethodInvoker(menu.Dispose));
            menu.Show(lnkLoadFolder, 0, lnkLoadFolder.Height);
        }

        #endregion
    }
}
