/*
 * Builds the HTML body and CSS for a folder comparison report as two side-by-side tables: the left
 * lists source entries, the right lists destination entries. Both tables walk the same CmpResult
 * sequence in the same order with the same filter, so row N on each side describes the same
 * compared item. Each row gets a CSS class from GetClassStyle, and WriteContentCss defines those
 * classes with colours taken from Options.
 */
using SelsaRen.Compare.Classes;
using SelsaRen.Common.MergeDiff.UI;
using System.Net;
using System.Text;

namespace SelsaRen.Compare.Reports
{
    /// <summary>
    /// Creates the html report content for the folder comparison
    /// </summary>
    internal class FolderCompareHtmlReport : CompareHtmlReport
    {
        /// <summary>
        /// Html code of a space
        /// </summary>
        public const string SPACE_CODE = "&nbsp;";

        /// <summary>
        /// Folder comparer instance
        /// </summary>
        private FolderComparer m_folderComparer;

        /// <summary>
        /// Constructor
        /// </summary>
        public FolderCompareHtmlReport(FolderComparer folderComparer)
        {
            // Only the reference is kept, so the report shows whatever CmpResult holds when
            // WriteContent runs.
            m_folderComparer = folderComparer;
        }

        /// <summary>
        /// Gets the left editor source
        /// </summary>
        internal override string LeftHeaderSource
        {
            get
            {
                return "Left folder:";
            }
        }
        /// <summary>
        /// Gets the right editor source
        /// </summary>
        internal override string RightHeaderSource
        {
            get
            {
                return "Right folder:";
            }
        }

        /// <summary>
        /// Creates the html content of the report
        /// </summary>
        /// <returns>HTML</returns>
        internal override string WriteContent()
        {
            StringBuilder val = new StringBuilder();
            // Outer wrapper styled by .main; it is closed at the very end, after both panes.
            val.AppendLine("<div class=\"main\">");

            // The id "left" matches the #left rule and the class "linked" matches the .linked rule
            // in WriteContentCss.
            val.AppendLine("<div id=\"left\" class=\"linked\">");
            val.AppendLine("<div class=\"foldersWrap\">");
            val.AppendLine("<table class=\"folders\">");
            val.AppendLine("\t<tr>");
            val.AppendLine("\t\t<th>Name</th>");
            val.AppendLine("\t\t<th>Size</th>");
            val.AppendLine("\t\t<th>Date modified</th>");
            val.AppendLine("\t</tr>");

            // The right-pane loop repeats this loop over the same items with the same filter,
            // which keeps the row counts equal so the two tables line up.
            foreach(var item in m_folderComparer.CmpResult)
            {
                // Only Equal items are dropped, and only when ShowDifferentFilesOnly is set;
                // Different, InLeft and InRight items always get a row.
                if (Options.Instance.ShowDifferentFilesOnly && item.ComparisonResult == FolderComparer.ComparisonResult.Equal) { continue; }

                // AppendFormat adds no line break, so the row's opening tag and its cells share
                // one text line until the AppendLine that closes the row.
                val.AppendFormat("\t<tr class=\"{0}\">", GetClassStyle(item));
                // An InRight item has nothing on the left, so a non-breaking space fills the cell
                // and keeps the row height; real paths are HTML-encoded so characters such as < or
                // & in names cannot break the markup.
                val.AppendFormat("\t\t<td>{0}</td>", item.ComparisonResult == FolderComparer.ComparisonResult.InRight ? SPACE_CODE : WebUtility.HtmlEncode(item.SourcePath));
                // The size cell is blank when the size is null, the item is a directory, or it
                // exists only on the right. For example, a file present only in the right folder
                // yields three blank cells here.
                val.AppendFormat("\t\t<td>{0}</td>", item.SourceSize == null || item.IsDirectory || item.ComparisonResult == FolderComparer.ComparisonResult.InRight ? SPACE_CODE : item.SourceSize);
                // The "F" format writes the full date and time pattern of the current culture.
                val.AppendFormat("\t\t<td>{0}</td>", item.IsDirectory || item.ComparisonResult == FolderComparer.ComparisonResult.InRight ? SPACE_CODE : item.SourceModifiedDate.ToString("F"));
                val.AppendLine("\t</tr>");
            }
            val.AppendLine("</table>");
            val.AppendLine("</div>");
            val.AppendLine("</div>");

            val.AppendLine("<div id=\"right\" class=\"linked\">");
            val.AppendLine("<div class=\"foldersWrap\">");
            val.AppendLine("<table class=\"folders\">");
            val.AppendLine("\t<tr>");
            val.AppendLine("\t\t<th>Name</th>");
            val.AppendLine("\t\t<th>Size</th>");
            val.AppendLine("\t\t<th>Date modified</th>");            
            val.AppendLine("\t</tr>");

            foreach (var item in m_folderComparer.CmpResult)
            {
                if (Options.Instance.ShowDifferentFilesOnly && item.ComparisonResult == FolderComparer.ComparisonResult.Equal) { continue; }

                val.AppendFormat("\t<tr class=\"{0}\">", GetClassStyle(item));
                // Mirrors the left pane: an InLeft item has no destination, so its right-hand
                // cells are blank.
                val.AppendFormat("\t\t<td>{0}</td>", item.ComparisonResult == FolderComparer.ComparisonResult.InLeft ? SPACE_CODE : WebUtility.HtmlEncode(item.DestinationPath));
                val.AppendFormat("\t\t<td>{0}</td>", item.DestinationSize == null || item.IsDirectory || item.ComparisonResult == FolderComparer.ComparisonResult.InLeft ? SPACE_CODE : item.DestinationSize);
                val.AppendFormat("\t\t<td>{0}</td>", item.IsDirectory || item.ComparisonResult == FolderComparer.ComparisonResult.InLeft ? SPACE_CODE : item.DestinationModifiedDate.ToString("F"));                
                val.AppendLine("\t</tr>");
            }
            val.AppendLine("</table>");
            val.AppendLine("</div>");
            val.AppendLine("</div>");

            // Closes the .main wrapper opened at the start.
            val.AppendLine("</div>");

            return val.ToString();
        }

        /// <summary>
        /// Creates the css content of the report
        /// </summary>
        /// <returns>CSS</returns>
        internal override string WriteContentCss()
        {
            StringBuilder sb = new StringBuilder();
            // The class names defined here must match the strings returned by GetClassStyle, or
            // rows lose their highlight; .equal is left transparent.
            sb.AppendLine(".equal {\r\n" +
            "    background-color:transparent;\r\n" +
            "}\r\n" +

            "\r\n.diff {");
            // The colour value is inserted between the selector opened above and the closing brace
            // appended below.
            sb.AppendFormat("background-color: {0};", Options.Instance.DifferentColorAsHtml);
            sb.AppendLine("}" +

            "\r\n\r\n.inleft {");
            // Items found only in the left folder use the missing colour.
            sb.AppendFormat("background-color: {0};", Options.Instance.MissingColorAsHtml);
            sb.AppendLine("}" +

            "\r\n\r\n.inright {");
            // Items found only in the right folder use the deleted colour.
            sb.AppendFormat("background-color: {0};", Options.Instance.DeletedColorAsHtml);
            // Layout: .main is fixed from 200px below the top to 28px above the bottom, and each
            // .linked pane is a 49%-wide inline block, so the two panes sit next to each other.
            sb.AppendLine("}" +

            "\r\n\r\n" +
                ".main {\r\n" +
                "\ttop: 200px;\r\n" +
                "\tmargin-left:auto;\r\n" +
                "\tmargin-right: auto;\r\n" +
                "\tbottom: 28px;\r\n" +
                "\toverflow: auto;\r\n" +
                "\tbackground: #fff;\r\n" +
                "\twidth: 100%;\r\n" +
                "    position: fixed;\r\n" +
                "}" +

                "\r\n\r\n" +
                ".linked {\r\n" +
                "    right:15px;\r\n" +
                "    width:49%;\r\n" +
                "    height:95%;\r\n" +
                "    vertical-align:top;\r\n" +
                "    display:inline-block;\r\n" +
                "    overflow:auto;\r\n" +
                "}" +

                "\r\n#left {\r\n" +
                "    margin-right: 5px;\r\n" +
                "}\r\n" +

                "\r\n#right {\r\n" +
                "    position: absolute;\r\n" +
                "}\r\n" +

                "\r\n" +
                ".folders td {\r\n" +
                "\tpadding:5px 5px;\r\n" +
                "\twhite-space: nowrap;\r\n" +
                "}\r\n" +

                "\r\n.folders th {\r\n" +
                "\twhite-space: nowrap;\r\n" +
                "}\r\n" +

                "\r\n" +
                ".foldersWrap {\r\n" +
                "\toverflow-x: auto;\r\n" +
                "}");

            return sb.ToString();
        }

        /// <summary>
        /// Gives the highlighting of a specific line type
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private object GetClassStyle(FolderComparer.FileSystemComparizonResult item)
        {
            // Maps each comparison result to the CSS class name used as the row's class attribute.
            switch (item.ComparisonResult)
            {
                case FolderComparer.ComparisonResult.Equal:
                    return "equal";

                case FolderComparer.ComparisonResult.Different:
                    return "diff";

                case FolderComparer.ComparisonResult.InLeft:
                    return "inleft";

                case FolderComparer.ComparisonResult.InRight:
                    return "inright";
            }

            // Any other result yields an empty class attribute, so the row gets no highlight.
            return string.Empty;
        }
    }
}
