namespace SelsaRen.Compare.Classes.Cli
{
    /// <summary>
    /// Default application status codes
    /// </summary>
    public class CompareReturnCodes
    {
        /// <summary>
        /// File are equal
        /// </summary>
        public const int ScriptsOrFoldersAreEqual = 101;
    }
}
