/*
 * Tests the options dialog and the saved settings file. The constructor calls Reset before each
 * test, which deletes the saved file and reloads defaults, so no test sees values left by another.
 * The first test edits dialog controls found by name, accepts with OK, reads the file back with
 * Options.Load, then reopens the dialog and cancels to show that the edits are dropped. The other
 * tests round-trip colours and the size unit, and check that a missing or broken file loads the
 * defaults.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Compare.Forms;
using Xunit;

namespace SelsaRen.Compare.Tests.Ui
{
    /// <summary>The options dialog and the saved settings (in the test's own settings folder).</summary>
    public class OptionsDialogTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this reset runs before every test.
        /// </summary>
        public OptionsDialogTests()
        {
            TestEnvironment.Reset();
        }

        [Fact]
        public void OkSavesTheEditedFolderOptionsAndCancelDropsEdits()
        {
            int changed = 0;
            // The handler counts OptionsChanged events and is removed in finally, so it keeps no
            // reference to this test once the test ends.
            System.EventHandler onChanged = (s, e) => changed++;
            Options.OptionsChanged += onChanged;
            try
            {
                // Setting this on Instance first shows that the dialog reads its starting values
                // from it, as the next assertion checks.
                Options.Instance.IgnoreFileBiggerThan = 7;
                using (OptionsForm form = new OptionsForm(true))
                {
                    form.Show();
                    Assert.Equal(7, Find<NumericUpDown>(form, "nudSize").Value);
                    Find<CheckBox>(form, "chkHiddenFiles").Checked = true;
                    Find<CheckBox>(form, "chkIgnoreBiggerThan").Checked = true;
                    Find<NumericUpDown>(form, "nudSize").Value = 250;
                    ComboBox unit = Find<ComboBox>(form, "cbSizeType");
                    // The item is picked by its text, so this keeps working whatever object type
                    // the combo box holds.
                    unit.SelectedItem = unit.Items.Cast<object>().Single(o => o.ToString() == "GB");
                    // The unit is written through at once, the other editors when validated (on OK).
                    Assert.Equal(FileSizeType.GB, Options.Instance.IgnoreFileBiggerThanSizeType);
                    Find<TextBox>(form, "txtExtensions").Text = "*.tmp;*.log";

                    // Clicking OK validates the editors, which writes them to Options and saves
                    // them. That single save is why changed is 1 afterwards.
                    Find<Button>(form, "btnOk").PerformClick();

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.Equal(1, changed);

                // A new start reads the saved file.
                Options saved = Options.Load();
                // Options.Load reads the file afresh, so these values prove they were written to
                // disk, not just kept in memory.
                Assert.True(saved.CompareHiddenFiles && saved.IgnoreFileBiggerThanChecked);
                Assert.Equal(250, saved.IgnoreFileBiggerThan);
                Assert.Equal(FileSizeType.GB, saved.IgnoreFileBiggerThanSizeType);
                Assert.Equal("*.tmp;*.log", saved.IgnoreFileWithExtension);

                using (OptionsForm form = new OptionsForm(true))
                {
                    form.Show();
                    Find<CheckBox>(form, "chkHiddenFiles").Checked = false;
                    Find<TextBox>(form, "txtExtensions").Text = "*.x";
                    Find<Button>(form, "btnCancel").PerformClick();
                    // Cancel sets DialogResult, and Close then ends the form without validating
                    // the edited editors.
                    form.Close();

                    Assert.Equal(DialogResult.Cancel, form.DialogResult);
                }
                Assert.True(Options.Instance.CompareHiddenFiles);
                Assert.Equal("*.tmp;*.log", Options.Instance.IgnoreFileWithExtension);
                // Cancelling neither writes the edits nor raises OptionsChanged a second time.
                Assert.Equal(1, changed);
            }
            finally
            {
                Options.OptionsChanged -= onChanged;
            }
        }

        [Fact]
        public void SavedColoursAndSizeUnitAreReadBack()
        {
            Options options = Options.Instance;
            options.DifferentDiffColor = Color.FromArgb(1, 2, 3);
            options.AdditionalDiffColor = Color.FromArgb(4, 5, 6);
            options.MissingDiffColor = Color.FromArgb(7, 8, 9);
            options.IgnoreFileBiggerThanSizeType = FileSizeType.KB;

            options.Save();
            Options loaded = Options.Load();

            // Colours are compared as ARGB integers, because Color equality also checks how a
            // colour was made (its name or known-colour state), not just its channel values.
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), loaded.DifferentDiffColor.ToArgb());
            Assert.Equal(Color.FromArgb(4, 5, 6).ToArgb(), loaded.AdditionalDiffColor.ToArgb());
            Assert.Equal(Color.FromArgb(7, 8, 9).ToArgb(), loaded.MissingDiffColor.ToArgb());
            Assert.Equal(FileSizeType.KB, loaded.IgnoreFileBiggerThanSizeType);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("<Options><CompareHiddenFiles>tr")]
        [InlineData("<Options><IgnoreFileBiggerThanSizeType>PB</IgnoreFileBiggerThanSizeType></Options>")]
        public void AMissingOrDamagedFileGivesTheDefaults(string content)
        {
            // Null leaves no file at all, since the constructor's Reset deleted it. The other
            // cases are cut-off XML and a size unit the enum does not have.
            if (content != null)
            {
                TestEnvironment.WriteFile(Utils.OptionsFilename, content);
            }

            Options loaded = Options.Load();

            // The defaults are 100 MB, and the different colour is the navigation colour of the
            // Changed level.
            Assert.Equal(100, loaded.IgnoreFileBiggerThan);
            Assert.Equal(FileSizeType.MB, loaded.IgnoreFileBiggerThanSizeType);
            Assert.Equal(Options.GetDefaultColorsCollection()[Common.MergeDiff.UI.Classes.Enums.DiffLevels.Changed].NavigationScroll.ToArgb(),
                loaded.DifferentDiffColor.ToArgb());
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Find searches all nested controls, and Single throws if a name is missing or used
            // twice.
            return (T)root.Controls.Find(name, true).Single();
        }
    }
}
