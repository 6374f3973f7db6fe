// Stand-ins for the maker's web site, log upload and update server (not available): each says what it would have done.
using System.Windows.Forms;
using SelsaRen.Common.UI.Forms;

namespace SelsaRen.Common.Web
{
    /// <summary>The maker's web pages (help, product page, support centre, contact).</summary>
    public static class WebPages
    {
        /// <summary>Tells the user which page it would have opened; returns that message.</summary>
        public static string Open(IWin32Window owner, string page)
        {
            string message = $"The web page \"{page}\" would open here, but the maker's web site cannot be reached.";
            MetroMessage.Info(owner, message);
            return message;
        }
    }

    /// <summary>Upload of log files to the maker.</summary>
    public static class LogUploader
    {
        /// <summary>Tells the user which log file it would have sent; returns that message.</summary>
        public static string Send(IWin32Window owner, string logFile)
        {
            string message = $"The log file \"{logFile}\" would be sent here, but the maker's log upload cannot be reached.";
            MetroMessage.Info(owner, message);
            return message;
        }
    }

    /// <summary>The maker's update server.</summary>
    public static class UpdateServer
    {
        /// <summary>Tells the user that no update server can be reached; returns that message.</summary>
        public static string Check(IWin32Window owner)
        {
            string message = "No update server can be reached, so updates cannot be checked.";
            MetroMessage.Info(owner, message);
            return message;
        }
    }
}
