// Stand-in for SelsaRen.Common.MergeDiff.UI.ColorsForm (the maker's colour dialog, not available):
// edits the colour of each difference level; "Defaults" asks OnDefaultColorsRequested for them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.MergeDiff.UI.Classes.Enums;

namespace SelsaRen.Common.MergeDiff.UI
{
    /// <summary>Dialog that edits difference colours; read Colors after OK.</summary>
    public class ColorsForm : Form
    {
        #region Fields

        private readonly Dictionary<DiffLevels, Button> m_swatches = new Dictionary<DiffLevels, Button>();

        #endregion

        #region Constructor

        /// <summary>Creates the dialog showing a copy of colors.</summary>
        public ColorsForm(DiffColorCollection colors)
        {
            Colors.CopyFrom(colors);
            Text = "Difference colours";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 150);
            int y = 12;
            foreach (DiffLevels level in Enum.GetValues(typeof(DiffLevels)))
            {
                Controls.Add(new Label { Text = level + " lines", Location = new Point(12, y + 4), AutoSize = true });
                var swatch = new Button { Name = "btn" + level, Location = new Point(150, y), Size = new Size(130, 24), FlatStyle = FlatStyle.Flat };
                swatch.Click += (s, e) => PickColor(level);
                m_swatches[level] = swatch;
                Controls.Add(swatch);
                y += 30;
            }
            var defaults = new Button { Name = "btnDefaults", Text = "Defaults", Location = new Point(12, y + 8), Size = new Size(80, 26) };
            defaults.Click += (s, e) => ResetToDefaults();
            var ok = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(118, y + 8), Size = new Size(80, 26) };
            var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(204, y + 8), Size = new Size(80, 26) };
            Controls.AddRange(new Control[] { defaults, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            UpdateSwatches();
        }

        #endregion

        #region Events

        /// <summary>Asked for the default colours when "Defaults" is clicked.</summary>
        public static event Func<DiffColorCollection> OnDefaultColorsRequested;

        #endregion

        #region Properties

        /// <summary>The edited colours.</summary>
        public DiffColorCollection Colors { get; } = new DiffColorCollection();

        #endregion

        #region Methods

        private void PickColor(DiffLevels level)
        {
            using (var dialog = new ColorDialog { Color = Colors[level].NavigationScroll, FullOpen = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Colors[level].NavigationScroll = dialog.Color;
                    UpdateSwatches();
                }
            }
        }

        private void ResetToDefaults()
        {
            DiffColorCollection defaults = OnDefaultColorsRequested?.Invoke();
            if (defaults != null)
            {
                Colors.CopyFrom(defaults);
                UpdateSwatches();
            }
        }

        private void UpdateSwatches()
        {
            foreach (KeyValuePair<DiffLevels, Button> pair in m_swatches)
            {
                Color color = Colors[pair.Key].NavigationScroll;
                pair.Value.BackColor = color;
                pair.Value.Text = string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
                pair.Value.ForeColor = color.GetBrightness() < 0.5 ? Color.White : Color.Black;
            }
        }

        #endregion
    }
}
