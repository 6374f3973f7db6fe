/*
 * Internal enums that tag explorer entries as a file or folder, and as the left or right side.
 */
namespace SelsaRen.Compare.Classes
{
    internal enum ExplorerFileType
    {
        File,
        Folder
    }

    internal enum ExplorerFileSide
    {
        Left,
        Right
    }
}
