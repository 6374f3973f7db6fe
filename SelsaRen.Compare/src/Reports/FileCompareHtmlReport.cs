/*
 * Renders a two-sided text comparison as HTML tables that keep the editors' syntax colours. The
 * constructor stores the merged session and immediately runs ExportHtml, which turns the editors'
 * style table into CSS classes and then walks the left and right line lists, emitting one table
 * row per line with characters wrapped in spans named after their style number. The result is
 * cached as an HtmlStructure and handed to the base report through WriteContent and
 * WriteContentCss, so later changes to the editors do not alter an existing report.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using SelsaRen.Common.MergeDiff.DifferenceReader;
using SelsaRen.Common.MergeDiff.Reports;
using SelsaRen.Common.MergeDiff.UI;
using ScintillaNET;

namespace SelsaRen.Compare.Reports
{
    /// <summary>
    /// Represents file compare specific html report
    /// </summary>
    public class FileCompareHtmlReport : CompareHtmlReport
    {
        /// <summary>
        /// Source of both editors and both line lists; read only inside ExportHtml.
        /// </summary>
        private readonly MergedSessionUI m_mergedSessionUI;
        /// <summary>
        /// CSS and markup produced once in the constructor and returned unchanged by the content
        /// overrides.
        /// </summary>
        private readonly HtmlStructure m_structure;

        /// <summary>
        /// Creates new instance of FileCompareHtmlReport 
        /// </summary>
        public FileCompareHtmlReport(MergedSessionUI mergedSessionUI)
        {
            m_mergedSessionUI = mergedSessionUI;
            // Must follow the assignment above, since ExportHtml reads m_mergedSessionUI.
            m_structure = ExportHtml();
        }

        /// <summary>
        /// Gets left header source
        /// </summary>
        internal override string LeftHeaderSource { get { return "Left file:"; } }

        /// <summary>
        /// Gets right header source
        /// </summary>
        internal override string RightHeaderSource { get { return "Right file:"; } }

        /// <summary>
        /// Gets specified color as html color
        /// </summary>
        private static string ColorToHtml(Color c)
        {
            // Alpha is dropped; for example R=255, G=128, B=0 gives "#FF8000".
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        /// <summary>
        /// Generates report in HTML format
        /// </summary>
        public HtmlStructure ExportHtml()
        {
            StringBuilder css = new StringBuilder();
            StringBuilder div = new StringBuilder();

            var leftScintillaLength = m_mergedSessionUI.TextDifferenceUI.LeftScintilla.TextLength;
            var rightScintillaLength = m_mergedSessionUI.TextDifferenceUI.RightScintilla.TextLength;
            // The editor with the shorter text supplies tab width, wrap mode and style
            // definitions; on equal length the right editor is used.
            Scintilla baseScintilla = leftScintillaLength < rightScintillaLength
                ? m_mergedSessionUI.TextDifferenceUI.LeftScintilla
                : m_mergedSessionUI.TextDifferenceUI.RightScintilla;
            
            int numChars = baseScintilla.TextLength;

            // Create a bitmap of the visible style definitions
            bool[] stylesUsed = new bool[baseScintilla.Styles.Count + 1];
            for (int i = 0; i < stylesUsed.Length; i++)
            {
                stylesUsed[i] = true;
            }

            // Determine the tab width
            int tabWidth = baseScintilla.TabWidth;

            css.AppendLine("body {");
            // Style 32 is Scintilla's default style, so its background becomes the page
            // background.
            css.AppendFormat("background-color: {0};", ColorToHtml(baseScintilla.Styles[32].BackColor));
            // Without wrapping in the editor, lines are kept unwrapped in the HTML too.
            if (baseScintilla.WrapMode == WrapMode.None)
                css.AppendLine("white-space: nowrap;");
            css.AppendLine("}");
            css.AppendLine();

            for (int i = 0; i < stylesUsed.Length; i++)
            {
                if (stylesUsed[i])
                {
                    var style = baseScintilla.Styles[i];

                    // Class names are "s" plus the style index, matching the spans emitted per
                    // character later, for example style 5 becomes span.s5.
                    css.AppendFormat("span.s{0} {{", i);
                    css.AppendLine("font-family: \"" + style.Font + "\";");
                    css.AppendFormat("font-size: {0}pt;", style.Size);

                    if (style.Italic)
                        css.AppendLine("font-style: italic;");
                    if (style.Bold)
                        css.AppendLine("font-weight: bold;");
                    // Colours are written only when set and not transparent; #DCDCDC is rendered
                    // as black and #FFFFFF as blue.
                    if (!style.ForeColor.IsEmpty && style.ForeColor != Color.Transparent)
                        css.AppendFormat("color: {0};", ColorToHtml(style.ForeColor).Replace("DCDCDC", "000000").Replace("FFFFFF", "0000FF"));
                    css.AppendLine("}");
                    css.AppendLine();
                }
            }

            // Shared line, diff-line, null-line, layout and side CSS from HtmlHelper is prepended
            // to the per-style rules.
            css.AppendLine($@"{HtmlHelper.LineCss}

 {HtmlHelper.DifflineCss}

 {HtmlHelper.NullLineCss}

 {HtmlHelper.MainCss}

 {HtmlHelper.LeftCss}

 {HtmlHelper.RightCss}

{css}
");
            div.AppendLine("<div class=\"main\">");

            // Index 0 is rendered into the div with id left and index 1 into the div with id
            // right; both get class "linked" so the base report's scripts keep them scrolled
            // together.
            var lines = new List<IList<ILineWrapper>>();
            lines.Add(m_mergedSessionUI.DifferenceInputOutput.LeftLineList);
            lines.Add(m_mergedSessionUI.DifferenceInputOutput.RightLineList);

            for (int lineListIndex = 0; lineListIndex < lines.Count; lineListIndex++)
            {
                if (lineListIndex == 0)
                {
                    // Per-character text and styles come from the editor of the side being
                    // rendered, not from the one chosen for the CSS.
                    baseScintilla = m_mergedSessionUI.TextDifferenceUI.LeftScintilla;
                    div.AppendLine("\t<div id=\"left\" class=\"linked\">");
                }
                else
                {
                    baseScintilla = m_mergedSessionUI.TextDifferenceUI.RightScintilla;
                    div.AppendLine("\t<div id=\"right\" class=\"linked\">");
                }
                div.AppendLine("\t<table>");

                var currentLines = lines[lineListIndex];

                // Create the variables to use while creating the HTML
                char ch = '\0';
                char chPrev = '\0';
                // A value of -1 means no span is open; it is reset after each row so spans never
                // cross table cells.
                int styleCurrent = -1;

                for (var i = 0; i < currentLines.Count; i++)
                {
                    div.AppendLine("\t\t<tr>");
                    div.AppendLine($"\t\t<td>{i + 1}</td>");
                    // The cell class comes from HtmlHelper for this line wrapper, which is how
                    // changed, missing and equal lines get different backgrounds.
                    div.AppendLine($"\t\t<td class=\"{HtmlHelper.GetLineClassName(currentLines[i])}\">");
                    
                    // Entry i of the line list is paired with editor line i, so the list must not
                    // hold more entries than that editor has lines.
                    int start = baseScintilla.Lines[i].Position;
                    int end = baseScintilla.Lines[i].EndPosition;
                    
                    // EndPosition lies just past the line's end-of-line characters, so the range
                    // ends before the next line's first character.
                    for (int cIndex = 0; cIndex < (end - start); cIndex++)
                    {
                        // numChars is reused here as the absolute document position of the current
                        // character.
                        numChars = start + cIndex;
                        chPrev = ch;
                        ch = (char)baseScintilla.GetCharAt(numChars);

                        // Line feeds produce no output; the row and cell tags already separate
                        // lines.
                        if (ch != '\n')
                        {
                            // Get the style for the current character
                            int styleNext = baseScintilla.GetStyleAt(numChars);

                            // Check if the style is different from the previous
                            if (styleNext != styleCurrent)
                            {
                                // If a <span> tag is open, close it
                                if (styleCurrent != -1)
                                    div.Append("</span>");

                                // Create a new <span> tag with the class attribute set to the style number
                                div.Append(string.Format("<span class=\"s{0}\">", styleNext));

                                styleCurrent = styleNext;
                            }

                            // Append the character
                            switch (ch)
                            {
                                case (char)0:
                                    break;
                                // A single space stays literal so the browser can break there;
                                // each further space in a run becomes a non-breaking space, so "a
                                // b" renders as "a &nbsp;&nbsp;b".
                                case ' ':
                                    // Special handling for consecutive spaces
                                    if (chPrev == ' ')
                                        div.Append("&nbsp;");
                                    else
                                        div.Append(ch);
                                    break;
                                case '\t':
                                    // Each tab expands to tabWidth pairs of "&nbsp; ", for example
                                    // four pairs when the tab width is 4.
                                    for (int i2 = 0; i2 < tabWidth; i2++)
                                        div.Append("&nbsp; ");
                                    break;
                                case '\r':
                                    // When the guard holds and the next character is a line feed,
                                    // cIndex is advanced past it; the open span is then closed and
                                    // the style reset at the carriage return.
                                    if (ch == '\r' && cIndex < (numChars - 1) && baseScintilla.GetCharAt(numChars + 1) == 10)
                                        cIndex++;

                                    if (styleCurrent != -1)
                                        div.Append("</span>");

                                    styleCurrent = -1;
                                    break;
                                case '\n':
                                    div.Append("</span>");
                                    break;
                                // Markup-significant characters are written as entities so source
                                // text cannot alter the report's HTML.
                                case '<':
                                    div.Append("&lt;");
                                    break;
                                case '>':
                                    div.Append("&gt;");
                                    break;
                                case '&':
                                    div.Append("&amp;");
                                    break;
                                case '\"':
                                    div.Append("&quot;");
                                    break;
                                case '\'':
                                    div.Append("&#39;");
                                    break;
                                default:
                                    div.Append(ch);
                                    break;
                            }
                        }
                    }

                    // Closes any span still open at the end of the line before the cell ends.
                    if (styleCurrent != -1)
                        div.AppendLine("</span>");
                    styleCurrent = -1;

                    div.AppendLine("\t\t</td>");
                    div.AppendLine("\t\t</tr>");
                }
                div.AppendLine("\t</table>");
                div.AppendLine("\t</div>");
            }
            div.AppendLine();

            div.AppendLine("</div>");

            // The generated CSS and markup are returned together for the constructor to cache.
            return new HtmlStructure(css.ToString(), div.ToString());
        }

        internal override string WriteContent()
        {
            // Returns the markup cached at construction; nothing is regenerated per call.
            return m_structure.Html;
        }

        internal override string WriteContentCss()
        {
            // Returns the cached CSS, which the base report places between its header and footer
            // rules.
            return m_structure.Css;
        }
    }
}
