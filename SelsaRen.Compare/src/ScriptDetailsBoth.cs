using System.IO;
using System.Windows.Forms;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Properties;

namespace SelsaRen.Compare
{
    /// <summary>
    /// Header of the compare tab: the image and description of each side, and a "Load new file"
    /// link per side that loads a script file into that side.
    /// </summary>
    public partial class ScriptDetailsBoth : UserControl
    {
        /// <summary>Raised after a side has been loaded from a file.</summary>
        public delegate void CompareLoadedFile();

        /// <summary>Raised after a side has been loaded from a file.</summary>
        public event CompareLoadedFile OnCompareLoadedFile;

        public ScriptDetailsBoth()
        {
            InitializeComponent();
            lnkLoadLeft.Text = lnkLoadRight.Text = Strings.LoadNewFile;
            lnkLoadLeft.LinkClicked += (s, e) => BrowseFile(true);
            lnkLoadRight.LinkClicked += (s, e) => BrowseFile(false);
            UpdateUI();
        }

        #region Public methods

        /// <summary>
        /// Loads a script file into one side of the comparison (Comparer), shows it and raises
        /// OnCompareLoadedFile.
        /// </summary>
        public void LoadFile(bool left, string path)
        {
            string script = Utils.Read(path);
            if (left)
            {
                Comparer.LeftScript = script;
                Comparer.LeftDatasource = path;
                Comparer.LeftScriptDescription = Path.GetFileName(path);
                Comparer.LeftImage = Resources.EmptyImage;
            }
            else
            {
                Comparer.RightScript = script;
                Comparer.RightDatasource = path;
                Comparer.RightScriptDescription = Path.GetFileName(path);
                Comparer.RightImage = Resources.EmptyImage;
            }

            UpdateUI();
            OnCompareLoadedFile?.Invoke();
        }

        /// <summary>
        /// Shows both sides as Comparer holds them: the datasource when set, otherwise the script
        /// description.
        /// </summary>
        public void UpdateUI()
        {
            picLeft.Image = Comparer.LeftImage;
            picRight.Image = Comparer.RightImage;
            lblLeft.Text = string.IsNullOrEmpty(Comparer.LeftDatasource) ? Comparer.LeftScriptDescription : Comparer.LeftDatasource;
            lblRight.Text = string.IsNullOrEmpty(Comparer.RightDatasource) ? Comparer.RightScriptDescription : Comparer.RightDatasource;
        }

        #endregion

        #region Private methods

        private void BrowseFile(bool left)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "SQL scripts (*.sql)|*.sql|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadFile(left, dialog.FileName);
                }
            }
        }

        #endregion
    }
}
