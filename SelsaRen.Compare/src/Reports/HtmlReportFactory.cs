using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Classes.Enums;
using SelsaRen.Common.MergeDiff.UI;

namespace SelsaRen.Compare.Reports
{
    /// <summary>
    /// Factory for generating <see cref="CompareHtmlReport"/> object based on the compared type
    /// </summary>
    internal class HtmlReportFactory
    {
        /// <summary>
        /// Creates an instance of CompareHtmlReport based on comparison type
        /// </summary>
        /// <param name="comparisonType">Type of the comparison</param>
        /// <param name="mergedSession">Comparison results</param>
        /// <returns>Instance of CompareHtmlReport, null if type is not supported</returns>
        internal static CompareHtmlReport CreateHtmlReporter(ComparisonType comparisonType, MergedSessionUI mergedSession, FolderComparer folderComparer)
        {
            switch (comparisonType)
            {
                // A script comparison uses the merged session, and a folder comparison uses the
                // folder comparer; the argument not needed for a type is ignored.
                case ComparisonType.Script:
                    return new FileCompareHtmlReport(mergedSession);

                case ComparisonType.Folder:
                    return new FolderCompareHtmlReport(folderComparer);

                // A mixed comparison has no report, so callers must handle a null result.
                case ComparisonType.Mixed:                
                default:
                    return null;
            }
        }
    }
}
