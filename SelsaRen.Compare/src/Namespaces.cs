// These namespaces are named in using directives of the first commit (CompareCliProcessor.cs
// imports SelsaRen.Compare.Views and SelsaRen.Compare.Helpers, Options_Folder.cs imports
// SelsaRen.Compare.Controls.Others) but none of their types is used. A namespace exists only
// through a type declared in it, so each holds one empty marker type.

namespace SelsaRen.Compare.Views
{
    /// <summary>Keeps the namespace in existence for the using directive in CompareCliProcessor.</summary>
    internal static class ViewsNamespace
    {
    }
}

namespace SelsaRen.Compare.Helpers
{
    /// <summary>Keeps the namespace in existence for the using directive in CompareCliProcessor.</summary>
    internal static class HelpersNamespace
    {
    }
}

namespace SelsaRen.Compare.Controls.Others
{
    /// <summary>Keeps the namespace in existence for the using directive in Options_Folder.</summary>
    internal static class OthersNamespace
    {
    }
}
