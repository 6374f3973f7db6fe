// Stand-in for SelsaRen.Common.MergeDiff.Reports (the maker's report helpers, not available): the
// two parts of an HTML report.
namespace SelsaRen.Common.MergeDiff.Reports
{
    /// <summary>The style sheet and the body of an HTML report.</summary>
    public class HtmlStructure
    {
        /// <summary>Creates the structure from its style sheet and body.</summary>
        public HtmlStructure(string css, string html)
        {
            Css = css;
            Html = html;
        }

        /// <summary>The style sheet.</summary>
        public string Css { get; }

        /// <summary>The body.</summary>
        public string Html { get; }
    }
}
