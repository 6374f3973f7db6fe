// Stand-in for SelsaRen.Updater (the maker's update and licence-renewal client, not available; its
// update server cannot be reached): the start-up check does nothing visible.
using System.Windows.Forms;
using SelsaRen.Activation;
using SelsaRen.Common.UI;

namespace SelsaRen.Updater
{
    /// <summary>Checks for product updates and licence renewals.</summary>
    public static class ProductUpdater
    {
        /// <summary>The start-up check; the update server cannot be reached, so nothing happens.</summary>
        public static void CheckForUpdatesAndRenewalAtStartup(IWin32Window owner, IUpdaterOptions options, ActivationManager activation)
        {
        }
    }
}
