// Stand-in for the maker's add-in framework (SelsaRen.Common.Extensibility, not available): the host's theme and IDE kinds.
namespace SelsaRen.Common.Extensibility.Enums
{
    /// <summary>Theme of the host IDE; OfficeBlue and OfficeDark are other names of the same themes.</summary>
    public enum Theme
    {
        Office2013,
        OfficeBlue = Office2013,
        VisualStudio2013Dark,
        OfficeDark = VisualStudio2013Dark,
        VisualStudio2013
    }

    /// <summary>Kind of host IDE.</summary>
    public enum IDE
    {
        VS,
        MSSMS
    }
}
