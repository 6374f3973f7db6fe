// Stand-in for DevExpress XtraEditors (commercial, not available): CheckEdit, TextEdit, SpinEdit and
// ComboBoxEdit as thin subclasses of the WinForms CheckBox, TextBox, NumericUpDown and ComboBox, so
// data bindings by property name ("Checked", "Text", "Value") work as on the WinForms controls.
// Two things that Mono's controls do not do are done here: a bound value follows its source's PropertyChanged, and a pick in a
// DropDownList combo raises TextChanged (so a "Text" binding updated on property change writes back).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Something that supplies editors' styles (a LayoutControl).</summary>
    public interface IStyleController
    {
    }

    /// <summary>A check box editor.</summary>
    public class CheckEdit : CheckBox
    {
        /// <summary>Creates the editor.</summary>
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
            SourceChanges.Follow(this);
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItemCheckEdit Properties { get; }

        /// <summary>The controller supplying the editor's style.</summary>
        public IStyleController StyleController { get; set; }
    }

    /// <summary>A text editor.</summary>
    public class TextEdit : TextBox
    {
        /// <summary>Creates the editor.</summary>
        public TextEdit()
        {
            Properties = new EditorProperties(this);
            SourceChanges.Follow(this);
        }

        /// <summary>The editor's settings.</summary>
        public EditorProperties Properties { get; }

        /// <summary>The controller supplying the editor's style.</summary>
        public IStyleController StyleController { get; set; }

        /// <summary>The edited value (the text).</summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = value?.ToString(); }
        }
    }

    /// <summary>A numeric spin editor.</summary>
    public class SpinEdit : NumericUpDown
    {
        /// <summary>Creates the editor.</summary>
        public SpinEdit()
        {
            Properties = new RepositoryItemSpinEdit(this);
            SourceChanges.Follow(this);
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItemSpinEdit Properties { get; }

        /// <summary>The controller supplying the editor's style.</summary>
        public IStyleController StyleController { get; set; }

        /// <summary>The edited value (the number).</summary>
        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value); }
        }
    }

    /// <summary>A combo box editor.</summary>
    public class ComboBoxEdit : ComboBox
    {
        /// <summary>Creates the editor.</summary>
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
            SourceChanges.Follow(this);
        }

        /// <summary>The editor's settings.</summary>
        public RepositoryItemComboBox Properties { get; }

        /// <summary>The controller supplying the editor's style.</summary>
        public IStyleController StyleController { get; set; }

        /// <summary>The edited value: the selected item, else the text.</summary>
        public object EditValue
        {
            get { return SelectedItem ?? Text; }
            set { Text = value?.ToString(); }
        }

        /// <summary>Raises TextChanged after a pick from the list, as the text changes with it.</summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (DropDownStyle == ComboBoxStyle.DropDownList)
            {
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>The selected item's index; an index past the items is ignored, as while the list is still empty.</summary>
        public override int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (value < Items.Count)
                {
                    base.SelectedIndex = value;
                }
            }
        }
    }

    /// <summary>Re-reads an editor's bound values when their data source raises PropertyChanged (Mono's bindings do not).</summary>
    internal static class SourceChanges
    {
        /// <summary>Follows the source of every binding added to the control.</summary>
        internal static void Follow(Control control)
        {
            control.DataBindings.CollectionChanged += (sender, e) =>
            {
                Binding binding = e.Element as Binding;
                INotifyPropertyChanged source = binding?.DataSource as INotifyPropertyChanged;
                if (e.Action != CollectionChangeAction.Add || source == null)
                {
                    return;
                }
                PropertyChangedEventHandler handler = null;
                handler = (s, args) =>
                {
                    if (control.IsDisposed || binding.Control != control)
                    {
                        source.PropertyChanged -= handler;
                    }
                    else if (binding.IsBinding && args.PropertyName == binding.BindingMemberInfo.BindingField)
                    {
                        binding.ReadValue();
                    }
                };
                source.PropertyChanged += handler;
            };
        }
    }
}
