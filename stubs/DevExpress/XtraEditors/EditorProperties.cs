// Stand-in for DevExpress.XtraEditors.Repository (commercial, not available): the Properties
// objects of the editors. Settings that have a WinForms counterpart (caption, items, text style,
// limits) are passed on to the editor control; the rest are plain data.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor.</summary>
    public class EditorProperties : ISupportInitialize
    {
        internal EditorProperties(Control owner)
        {
            Owner = owner;
        }

        /// <summary>The editor these settings belong to.</summary>
        protected Control Owner { get; }

        /// <summary>Starts a batch of settings (nothing to defer here).</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings.</summary>
        public void EndInit()
        {
        }
    }

    /// <summary>Settings of an editor with buttons.</summary>
    public class ButtonEditProperties : EditorProperties
    {
        internal ButtonEditProperties(Control owner) : base(owner)
        {
        }

        /// <summary>The editor's buttons.</summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    /// <summary>Settings of a CheckEdit.</summary>
    public class RepositoryItemCheckEdit : EditorProperties
    {
        internal RepositoryItemCheckEdit(Control owner) : base(owner)
        {
        }

        /// <summary>The text beside the check box.</summary>
        public string Caption
        {
            get { return Owner.Text; }
            set { Owner.Text = value; }
        }
    }

    /// <summary>Settings of a SpinEdit.</summary>
    public class RepositoryItemSpinEdit : ButtonEditProperties
    {
        internal RepositoryItemSpinEdit(NumericUpDown owner) : base(owner)
        {
        }

        /// <summary>The smallest value.</summary>
        public decimal MinValue
        {
            get { return ((NumericUpDown)Owner).Minimum; }
            set { ((NumericUpDown)Owner).Minimum = value; }
        }

        /// <summary>The largest value.</summary>
        public decimal MaxValue
        {
            get { return ((NumericUpDown)Owner).Maximum; }
            set { ((NumericUpDown)Owner).Maximum = value; }
        }

        /// <summary>Whether fractional values are allowed.</summary>
        public bool IsFloatValue { get; set; }

        /// <summary>The edit mask.</summary>
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    /// <summary>Settings of a ComboBoxEdit.</summary>
    public class RepositoryItemComboBox : ButtonEditProperties
    {
        internal RepositoryItemComboBox(ComboBox owner) : base(owner)
        {
        }

        /// <summary>The list's items (those of the combo box).</summary>
        public ComboBox.ObjectCollection Items
        {
            get { return ((ComboBox)Owner).Items; }
        }

        /// <summary>Whether typing is allowed; DisableTextEditor allows picking from the list only.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return ((ComboBox)Owner).DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
            set { ((ComboBox)Owner).DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>Mask settings of an editor.</summary>
    public class MaskProperties
    {
        /// <summary>The mask (a .NET format string such as "N00").</summary>
        public string EditMask { get; set; }
    }
}
