/*
 * Builds a complete HTML comparison page as one string, with subclasses supplying the side labels,
 * the main content and its CSS. WriteDocument calls the private writers in a fixed order: document
 * start and title, CSS, script, closing head, header table, subclass content, footer counts, then
 * the closing script and tags. The CSS is either inlined in a style block or, when the
 * CreateSeparateCssFile option is set, written to a file beside the path held in Title and
 * referenced by a link tag. Header rows and options are read from the static Comparer and
 * Options.Instance.
 */
using System;
using System.IO;
using System.Text;
using SelsaRen.Compare.Classes;

namespace SelsaRen.Compare.Reports
{
    /// <summary>
    /// Represents base class for Schema and File compare html reports
    /// </summary>
    public abstract class CompareHtmlReport
    {
        /// <summary>
        /// Gets or sets report title
        /// </summary>
        public string Title { get; internal set; }

        /// <summary>
        /// Writes document for comparison results
        /// </summary>
        public string WriteDocument(CompareViewModel compareViewModel)
        {
            // Sections are concatenated in document order; WriteStart leaves the head element open
            // so the CSS and script that follow land inside it.
            StringBuilder html = new StringBuilder();
            
            html.AppendLine(WriteStart());
            html.AppendLine(WriteCss());
            html.AppendLine(WriteJavaScript());
            // The head is closed here rather than in WriteStart or WriteHeader because WriteHeader
            // begins by opening the body.
            html.AppendLine("</head>");
            html.AppendLine(WriteHeader());
            html.AppendLine(WriteContent());
            // The footer is the only section that reads the view model; its four counts are shown
            // in a bar fixed to the bottom of the window.
            html.AppendLine(WriteFooter(compareViewModel));
            html.AppendLine(WriteEnd());

            return html.ToString();
        }

        /// <summary>
        /// Gets left header source
        /// </summary>
        internal abstract string LeftHeaderSource { get; }

        /// <summary>
        /// Gets right header source
        /// </summary>
        internal abstract string RightHeaderSource { get; }

        /// <summary>
        /// Writes content specific for schema or file compare report
        /// </summary>
        internal abstract string WriteContent();

        /// <summary>
        /// Inits css specific for schema or file compare report
        /// </summary>
        internal abstract string WriteContentCss();

        /// <summary>
        /// Writes CSS styles
        /// </summary>
        private string WriteCss()
        {
            // The same rule text is built in both modes; only the wrapping differs, a style
            // element inline or nothing when the text becomes a file.
            StringBuilder html = new StringBuilder();

            if (!Options.Instance.CreateSeparateCssFile)
            {
                html.AppendLine("<style>");
            }

            html.AppendLine(@"

@media(min-width:0px) {
    .main {
    width: 99%;
    }
}

body {
    font-family: Segoe UI;
    color: #000000;
    font-size: 9pt;
    background-color: #ffffff;
    overflow: hidden;
}

a {
    text-decoration:  none;
    color:  #020280;
}");
            html.AppendLine(@".title {
    width: 100%;
    background-color: #48698E;
    color: #ffffff;
    text-align: center;
    padding: 10px 0px;
    font-size: 16pt;
}

.header {
    font-size: 12pt;
}

div.header {
    background-color: #f5f5f5;
    color: #000000;
    width:100%;
    height:auto;
}

table.header {
    padding: 5pt;
}

td.header {
    padding-left: 20px;
}");

            // Subclass CSS sits between the shared title and header rules and the footer rules, so
            // the footer rules come later in the cascade than any matching selector it defines.
            html.AppendLine(WriteContentCss());

            html.AppendLine(@".footer {
	top: auto;
	bottom: 0;
	height: 30px;
	margin: 0;
	color: black;
	position:fixed;
	width:100%
}

.footerhelper {
    display: inline-block;
}

.bottomBarItem {
    margin-left:5px;
    vertical-align:middle;
	margin-right:10px;
	font-size:13px;
}

img {
    vertical-align:middle;
}
");
            // In inline mode the style element is closed and returned here; the file branch below
            // runs only when a separate CSS file is requested.
            if (!Options.Instance.CreateSeparateCssFile)
            {
                html.AppendLine("</style>");
                return html.ToString();
            }

            // Title is treated as a file path: for Title "reports/diff.html" the name is "diff",
            // the file "style_diff.css" is written into "reports", and the link uses the bare file
            // name, so it resolves relative to the report.
            string name = Path.GetFileNameWithoutExtension(Title);
            string cssFile = string.Format("style_{0}.css", name);
            Utils.WriteFile(Path.Combine(Path.GetDirectoryName(Title), cssFile), html.ToString());

            // In this mode the caller receives only the link tag, which WriteDocument places in
            // the head where the style block would otherwise go.
            return string.Format("<link rel=\"stylesheet\" type=\"text/css\" href=\"{0}\"/>", cssFile);
        }

        /// <summary>
        /// Writes end of html report
        /// </summary>
        private string WriteEnd()
        {
            StringBuilder html = new StringBuilder();
            // This script is emitted last so the elements with class "linked" already exist; it
            // applies the scrollSync plugin for vertical sync and copies horizontal scroll
            // position from whichever panel scrolls to all of them.
            html.AppendLine(@"<script type=""text/javascript"">
        $('.linked').scrollSync();

		$('.linked').scroll(function(){
			$('.linked').scrollLeft($(this).scrollLeft());
            })
    </script>
");
            html.AppendLine("</body>");
            html.AppendLine("</html>");

            return html.ToString();
        }

        /// <summary>
        /// Writes footer (with counts of objects and corresponding images)
        /// </summary>
        private string WriteFooter(CompareViewModel compareViewModel)
        {
            // Placeholders alternate between an image source from HtmlHelper and the matching
            // count, in the order missing, additional, different, equal.
            return
                string.Format(
@"
<p>
    <div class=""footer"">
        <div class=""footerhelper"">
            <img src=""{0}""/>
            <span class=""bottomBarItem"">Missing: ({1})</span>
            <img src=""{2}""/>
            <span class=""bottomBarItem"">Additional: ({3})</span>
            <img src=""{4}""/>
            <span class=""bottomBarItem"">Different: ({5})</span>
            <img src=""{6}""/>
            <span class=""bottomBarItem"">Equal: ({7})</span>
        </div>
    </div>
</p>
",
                HtmlHelper.MISSING_BASE64,
                compareViewModel.Missing,
                HtmlHelper.ADDITIONAL_BASE64,
                compareViewModel.Additional,
                HtmlHelper.DIFFERENT_BASE64,
                compareViewModel.Different,
                HtmlHelper.EQUAL_BASE64,
                compareViewModel.Equal
                );
        }

        /// <summary>
        /// Writes header
        /// </summary>
        private string WriteHeader()
        {
            StringBuilder html = new StringBuilder();
            // The body is opened here and stays open until WriteEnd closes it after the content
            // and footer.
            html.AppendLine("<body>");
            html.AppendLine("\t<div class=\"title\">Comparison report</div>");
            html.AppendLine("\t<div class=\"header\" style=\"margin:0px\">");
            html.AppendLine("\t\t<table class=\"header\">");

            html.AppendLine("\t\t\t<tr>");
            html.AppendFormat("\t\t\t\t<td>{0}</td>", LeftHeaderSource);
            // Shows the left data source, falling back to the left script description when the
            // data source is null or empty; the right row below follows the same rule.
            html.AppendFormat("\t\t\t\t<td class=\"header\">{0}</td>", 
                string.IsNullOrEmpty(Comparer.LeftDatasource)
                    ? Comparer.LeftScriptDescription
                    : Comparer.LeftDatasource);
            html.AppendLine("\t\t\t</tr>");

            html.AppendLine("\t\t\t<tr>");
            html.AppendFormat("\t\t\t\t<td>{0}</td>", RightHeaderSource);
            html.AppendFormat("\t\t\t\t<td class=\"header\">{0}</td>", 
                string.IsNullOrEmpty(Comparer.RightDatasource)
                    ? Comparer.RightScriptDescription
                    : Comparer.RightDatasource);
            html.AppendLine("\t\t\t</tr>");

            // Author, date and legal rows are each added only when their option flag is set, so
            // the table has between two and five rows.
            if (Options.Instance.AuthorChecked)
            {
                html.AppendLine("\t\t\t<tr>");
                html.AppendLine("\t\t\t\t<td>Author: </td>");
                html.AppendFormat("\t\t\t\t<td class=\"header\">{0}</td>", Options.Instance.Author);
                html.AppendLine("\t\t\t</tr>");
            }

            if (Options.Instance.DateTimeChecked)
            {
                html.AppendLine("\t\t\t<tr>");
                html.AppendLine("\t\t\t\t<td>Date: </td>");
                // The "G" format gives the current culture's general date and long time, taken
                // when the report is generated.
                html.AppendFormat("\t\t\t\t<td class=\"header\">{0}</td>", DateTime.Now.ToString("G"));
                html.AppendLine("\t\t\t</tr>");
            }

            if (Options.Instance.LegalChecked)
            {
                html.AppendLine("\t\t\t<tr>");
                html.AppendLine("\t\t\t\t<td>Legal: </td>");
                html.AppendFormat("\t\t\t\t<td class=\"header\">{0}</td>", Options.Instance.Legal);
                html.AppendLine("\t\t\t</tr>");
            }

            html.AppendLine("\t\t</table>");
            html.AppendLine("\t</div>");

            return html.ToString();
        }

        /// <summary>
        /// Writes java script
        /// </summary>
        private string WriteJavaScript()
        {
            // Loads jQuery from the public jQuery CDN and defines scrollSync: when a hovered panel
            // scrolls, its fraction of scrollable height is applied to the others, for example
            // scrollTop 50 of a 200 pixel range gives 0.25, which becomes 100 on a panel with a
            // 400 pixel range.
            return @"<script src=""https://code.jquery.com/jquery-1.11.3.min.js"" type=""text/javascript""></script>
<script>

(function($) {
    $.fn.scrollSync = function() {
                    var $this = $(this);
        $this.on('scroll', function(e) {
                        var $sender = $(e.currentTarget);
                        if ($sender.is(':hover')) {
                            var percentage = this.scrollTop / (this.scrollHeight - this.offsetHeight);
                $this.not($sender).each(function(i, other) {
                                other.scrollTop = percentage * (other.scrollHeight - other.offsetHeight);
                            });
                        }
                    });
                };
            })(jQuery);
</script>";
        }

        /// <summary>
        /// Writes start of html document
        /// </summary>
        private string WriteStart()
        {
            StringBuilder html = new StringBuilder();
            html.AppendLine(@"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"" ""http://www.w3.org/TR/html4/loose.dtd"">");
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            // The page title is the Title path's file name without extension, for example "diff"
            // for "reports/diff.html".
            html.AppendFormat("<title>{0}</title>", Path.GetFileNameWithoutExtension(Title));
            return html.ToString();
        }
    }
}
