// Stand-in for DevExpress.XtraEditors.Controls (commercial, not available): editor buttons and the
// enums the designers set.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Predefined kinds of editor buttons.</summary>
    public enum ButtonPredefines
    {
        Combo
    }

    /// <summary>How the text box part of an editor may be used.</summary>
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor
    }

    /// <summary>Border styles of editors and galleries.</summary>
    public enum BorderStyles
    {
        Default,
        NoBorder
    }

    /// <summary>A button shown inside an editor.</summary>
    public class EditorButton
    {
        /// <summary>Creates a button of a predefined kind.</summary>
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        /// <summary>The button's kind.</summary>
        public ButtonPredefines Kind { get; }
    }
}
