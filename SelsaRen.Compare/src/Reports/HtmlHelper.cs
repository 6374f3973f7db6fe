using SelsaRen.Common.MergeDiff;
using SelsaRen.Compare.Classes;
using System;
using DifferenceReader = SelsaRen.Common.MergeDiff.DifferenceReader;

namespace SelsaRen.Compare.Reports
{
    /// <summary>
    /// Helper singleton class for the html report generation
    /// </summary>
    public class HtmlHelper
    {
        /// <summary>
        /// Represents the difference checkmark image in the html
        /// </summary>
        internal const string DIFFERENT_BASE64 = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAAAYdEVYdFNvZnR3YXJlAHBhaW50Lm5ldCA0LjAuNWWFMmUAAAF9SURBVDhPpZK9S0JhGMW9uDQU9AH9Fdo/0HolyIaoiJaGMEOKkiAIIqitxQYHLdAhMq4XWy4RNQi1FRQkQqVQRK21NxVP57y9t+s1l+yFn/Kcc57jx30DIvIvWop/Qb3Yti3t0LKgdFCQw8Ke2MWiL/wDdPrMBXgaC5z8jlysJ+R6ZVqOdtMIW03LltLpM1ePmWGvwLLkcm2OotRmI3KzPCWn6S2luz5n6vSZAyVVQDAYwARP2vwADyAJ+sE8eATU6TNnqp/B01ASBnfgEzD4CqrgTc/U6Q8AQ697hyJgyQl4B1xy4Uyd/u9l98AMgmHwAhoLnsE46AYd/Na+p6DAY3LyWblanZH7+JC7qOBM3cllVU59mq+AyzArSxNS00u3iahUkpN4H1EzdfpOLsO5xyvA8nFmW6oLozoYkerimJRTG+rSlFObaqZOX+eiXoG6B/Hv5XbuAYEQAvvgHAyCYJPPP5f6GSiAkK9AhzpBHzCaPe3zMfeCrnrMNL4AzkF3qOXEZGEAAAAASUVORK5CYII=";

        /// <summary>
        /// Represents the equality checkmark image in the html
        /// </summary>
        internal const string EQUAL_BASE64 = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAACXBIWXMAAAsTAAALEwEAmpwYAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAADZJREFUeNpi/P//PwMlgImBQkCxASwgYuXKlWT5Izw8nHHgvUCxAYwDHo2jsTAYYoFiAwACDAAksREZCtsq1AAAAABJRU5ErkJggg==";

        /// <summary>
        /// Represents the checkmark image in the html
        /// </summary>
        internal const string CHECKMARK_BASE64 = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAACXBIWXMAAA7DAAAOwwHHb6hkAAAApklEQVQ4jcXSvRGCQBRF4Q8rsBRLkA40J4CMECuB0MyE3BK0BEqhBJPVWfFnYcYZX/j2njN3dh7/nmxJuO67NS4YjkVTLRJE8CasrtivFhQ4RzBs0c5qUPfdCeVkPSBPCr7Bx6IZs0lwc3+YAxM+cRIckKNNwZDVfVfiNAmOWKfgTw3ezVv4IQiSM3ZLYIjvoArh2fBTg9AivrYk/CKIJC0OKfgncwPz+EmsSh+xsAAAAABJRU5ErkJggg==";

        /// <summary>
        /// Represents the additional checkmark image in the html
        /// </summary>
        internal const string ADDITIONAL_BASE64 = " data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAACXBIWXMAAA7DAAAOwwHHb6hkAAAAOElEQVQ4jWNgoBAw4pIoWz79PzK/KzITq1omSl0wDAxgZGDADDBiQVdkJuPAe4E6YYANjCYkOgIAVekMGqnsGEsAAAAASUVORK5CYII=";

        /// <summary>
        /// Represents the missing checkmark image in the html
        /// </summary>
        internal const string MISSING_BASE64 = "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAACXBIWXMAAAsTAAALEwEAmpwYAAAAGXRFWHRTb2Z0d2FyZQBBZG9iZSBJbWFnZVJlYWR5ccllPAAAAK9JREFUeNpi/P//PwMlgImBQsCCTfBmims5kHKBYhC4B8Sz1Ofs7iTWBUpImmH8DqDBHcQasBqI04HYFYgrkMTT0BUyEhOIQJthiu4BvaFMUiBCwwMGZpHkAqBmkJNnQrmdQNsriDYAqBkUcGeAWBCXZkJeCIVqxup0vOkACt4D8R4QA2j7PXIMWA11wVlyk/IqUOIB4t3A8HAhxwBjHGyiDahACgecgchIaXYGCDAA5UQ5W5ieuuwAAAAASUVORK5CYII=";

        /// <summary>
        /// Represents the message for left header in html
        /// </summary>
        internal const string LEFT = "%Left%";

        /// <summary>
        /// Represents the message for right header in html
        /// </summary>
        internal const string RIGHT = "%Right%";

        /// <summary>
        /// Represents the message for date header in html
        /// </summary>
        internal const string DATE = "%Date%";

        /// <summary>
        /// Represents the message for time header in html
        /// </summary>
        internal const string TIME = "%Time%";

        /// <summary>
        /// Css for the different line type
        /// </summary>
        public static string DifflineCss
        {
            get
            {
                // The 18px height matches .line so a changed line and an unchanged line take the
                // same vertical space on both sides.
                return ".diffline {\r\n" +
                    "    float:left;\r\n" +
                    "    background-color:#eee;\r\n" +
                    "    text-align: center;\r\n" +
                    "    vertical-align: center;\r\n" +
                    "    white-space: nowrap;\r\n" +
                    "    overflow: hidden;\r\n" +
                    "    height: 18px;\r\n" +
                    "    clear: left;\r\n" +
                    "}";
            }
        }

        /// <summary>
        /// Css for the left part of the html
        /// </summary>
        public static string LeftCss
        {
            get
            {
                return "#left {\r\n" +
                    "    vertical-align:top;\r\n" +
                    "    width:50%;\r\n" +
                    "    display:inline-block;\r\n" +
                    "    overflow:auto;\r\n" +
                    "    height:100%;\r\n" +
                    "}";
            }
        }

        /// <summary>
        /// Css for the normal line type
        /// </summary>
        public static string LineCss
        {
            get
            {
                return ".line {\r\n" +
                    "    height: 18px;\r\n" +
                    "    clear: left;\r\n" +
                    "}";
            }
        }

        /// <summary>
        /// Css for the main base html
        /// </summary>
        public static string MainCss
        {
            get
            {
                // The top offset follows the header height, so the content area starts just under
                // whatever header rows are shown.
                return ".main {\r\n" +
                    "\ttop: " + HeaderHeight + "px;\r\n" +
                    "\tmargin-left:auto;\r\n" +
                    "\tmargin-right: auto;\r\n" +
                    "\tleft: 8px;\r\n" +
                    "    right: 8px;\r\n" +
                    "    bottom: 37px;\r\n" +
                    "\toverflow: hidden;\r\n" +
                    "\tbackground: #fff;\r\n" +
                    "\twidth: auto;\r\n" +
                    "    position: fixed;\r\n" +
                    "}";
            }
        }

        /// <summary>
        /// Css for the emptyline line type
        /// </summary>
        public static string NullLineCss
        {
            get
            {
                // The striped background marks a placeholder line that has no text on this side.
                // The 18px height matches .line, so both sides stay aligned.
                return ".null_line {\r\n" +
                    "    width: 100%;\r\n" +
                    "    height: 18px;\r\n" +
                    "    background: repeating-linear-gradient(-45deg, #ccc, #ccc 1px, white 1px, white 5px);\r\n" +
                    "    clear: left;\r\n" +
                    "}";
            }
        }

        /// <summary>
        /// Css for the right part of the html
        /// </summary>
        public static string RightCss
        {
            get
            {
                return "#right {\r\n" +
                    "    vertical-align:top;\r\n" +
                    "    width:50%;\r\n" +
                    "    display:inline-block;\r\n" +
                    "    overflow:auto;\r\n" +
                    "    height:100%;\r\n" +
                    "    margin-left: -2px;\r\n" +
                    "}";
            }
        }

        public static string SuggestedFileName
        {
            // This is computed on every read, so the date and time in the name change between
            // calls.
            get => GetFileName();
        }
        /// <summary>
        /// Header height based on the visibilities
        /// </summary>
        private static int HeaderHeight
        {
            get
            {
                // 126px is the base header height; each optional header row adds 28px, so with
                // author, date/time and legal all on the offset is 126 + 3 × 28 = 210.
                int height = 126;

                // In the UI, with the header turned off, only the base height is used; on the
                // command line the optional rows are always counted.
                if (!Options.Instance.HeaderChecked && !Options.IsCli)
                {
                    return height;
                }

                if (Options.Instance.AuthorChecked)
                {
                    height += 28;
                }

                if (Options.Instance.DateTimeChecked)
                {
                    height += 28;
                }

                if (Options.Instance.LegalChecked)
                {
                    height += 28;
                }

                return height;
            }
        }

        /// <summary>
        /// Returns the line tyep based on the source
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static string GetLineClassName(DifferenceReader.ILineWrapper line)
        {
            // Differences are checked before the null-line flag, so a line that has both is shown
            // as a changed line.
            if (line.Differences.Count > 0)
            {
                return "diffline";
            }

            if (line.IsNullLine)
            {
                return "null_line";
            }

            return "line";
        }   
            /// <summary>
            /// Returns the file name with substituted parameter values
            /// </summary>
            /// <returns>File name</returns>
            private static string GetFileName()
        {
            // Each placeholder is replaced wherever it appears in the template; one missing from
            // the template is just skipped. The date uses yyyyMMdd and the time uses hyphens, for
            // example 20240131 and 14-05-09, which avoids characters that Windows does not allow
            // in file names.
            return Options.Instance.ReportFileNameTemplate
                .Replace(LEFT, Comparer.LeftScriptDescriptionShort)
                .Replace(RIGHT, Comparer.RightScriptDescriptionShort)
                .Replace(DATE, DateTime.Now.ToString("yyyyMMdd"))
                .Replace(TIME, DateTime.Now.ToString("HH-mm-ss"));
        }
    }
}
