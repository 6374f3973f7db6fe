using System.Windows.Forms;
using SelsaRen.Activation;
using SelsaRen.Common.UI.Forms;
using SelsaRen.Common.Web;
using SelsaRen.Compare.Classes;

namespace SelsaRen.Compare.Integration
{
    /// <summary>
    /// The add-in's link to activation, updates, log upload and the maker's web pages. None of
    /// these services can be reached here, so each one tells the user so.
    /// </summary>
    public class CompareIntegrator
    {
        #region Fields

        private const string PRODUCT_NAME = "SelsaRen Compare";
        private readonly IWin32Window m_mainWindow;

        #endregion

        #region Constructor

        /// <summary>Messages are shown over the host's main window.</summary>
        public CompareIntegrator(IWin32Window mainWindow)
        {
            m_mainWindow = mainWindow;
        }

        #endregion

        #region Public methods

        /// <summary>Shows the product name and the add-in's version.</summary>
        public void About()
        {
            MetroMessage.Info(m_mainWindow,
                $"{PRODUCT_NAME}\r\nVersion {typeof(CompareIntegrator).Assembly.GetName().Version}");
        }

        /// <summary>Tries to activate the product and tells the user the outcome.</summary>
        public void Activate()
        {
            ActivationManager activation = ActivationManager.Instance();
            if (activation.Activate())
            {
                MetroMessage.Info(m_mainWindow, $"{PRODUCT_NAME} is activated.");
            }
            else
            {
                MetroMessage.Info(m_mainWindow, $"{PRODUCT_NAME} could not be activated. {activation.Reason}");
            }
        }

        /// <summary>Asks the update server for a newer version.</summary>
        public void CheckForUpdates()
        {
            UpdateServer.Check(m_mainWindow);
        }

        /// <summary>Opens the maker's contact page.</summary>
        public void ContactUs()
        {
            WebPages.Open(m_mainWindow, "Contact us");
        }

        /// <summary>Opens the product's help.</summary>
        public void Help()
        {
            WebPages.Open(m_mainWindow, "SelsaRen Compare help");
        }

        /// <summary>
        /// True when the product is activated; otherwise tells the user it is not and returns false.
        /// </summary>
        public bool IsActivationValid()
        {
            ActivationManager activation = ActivationManager.Instance();
            if (activation.IsActivated)
            {
                return true;
            }

            MetroMessage.Info(m_mainWindow, $"{PRODUCT_NAME} is not activated. {activation.Reason}");
            return false;
        }

        /// <summary>Opens the product page.</summary>
        public void ProductPage()
        {
            WebPages.Open(m_mainWindow, "SelsaRen Compare product page");
        }

        /// <summary>Sends the add-in's log file to the maker.</summary>
        public void SendLogs()
        {
            LogUploader.Send(m_mainWindow, CompareLogger.Instance.LogFilePath);
        }

        /// <summary>Opens the maker's support centre.</summary>
        public void SupportCenter()
        {
            WebPages.Open(m_mainWindow, "Support center");
        }

        #endregion
    }
}
